/*
 * Wraps a completion handler in an adapter object and returns a new delegate bound to the
 * adapter's forwarding method, which invokes the wrapped target.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.CRFSSelfTest
{
    public class EventShim1 : PhysicsResultShim1
    {
        CompleteEventHandler m_CompleteEvent;

        /// <summary>
        /// Private, so instances come only from Create.
        /// </summary>
        EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 eventShim = new EventShim1(target);
            return new CompleteEventHandler(eventShim.CompleteEventShim);
        }
    }
}
