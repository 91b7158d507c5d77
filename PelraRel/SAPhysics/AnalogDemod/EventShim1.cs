/*
 * Wraps a completion callback in a private shim object and returns a delegate bound to that
 * object's forwarding method.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AnalogDemod
{
    public class EventShim1 : PhysicsResultShim1
    {
        private CompleteEventHandler m_CompleteEvent;
        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        /// <summary>
        /// Each call builds a new proxy, so two results for the same target compare unequal as
        /// delegates.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 proxy = new EventShim1(target);
            return proxy.CompleteEventShim;
        }
    }

}
