/*
 * Create stores the target CompleteEventHandler in a new shim instance and hands back a delegate
 * to that instance's CompleteEventShim, which relays every call unchanged to the stored target.
 */
namespace PelraRel.Physics.Batch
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
            // A null target leaves this field null, so invoking it throws.
            m_CompleteEvent(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 es = new EventShim1(target);
            return new CompleteEventHandler(es.CompleteEventShim);
        }
    }
}
