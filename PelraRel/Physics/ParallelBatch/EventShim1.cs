/*
 * Wraps a CompleteEventHandler: Create stores the target in a new private instance and returns
 * that instance's CompleteEventShim, which forwards sender and outputs unchanged.
 */
namespace PelraRel.Physics.ParallelBatch
{
    public class EventShim1 : PhysicsResultShim1
    {
        CompleteEventHandler m_CompleteEvent;
        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);
            // Each call returns a delegate bound to its own shim object.
            return shim.CompleteEventShim;
        }
    }
}
