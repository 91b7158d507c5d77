/*
 * Wraps a CompleteEventHandler in a PhysicsResultShim1 subclass; Create returns a delegate bound
 * to the new shim, and CompleteEventShim hands sender and outputs unchanged to the wrapped
 * handler.
 */
using PelraRel.Physics;
using IPCLibrary;

namespace PelraRel.SAPhysics.AlignmentData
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
            // No null check: a null target makes each call throw NullReferenceException.
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }
    }
}
