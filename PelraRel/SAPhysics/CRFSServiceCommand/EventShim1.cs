/*
 * Wraps a completion handler in a shim so Create can hand back a new CompleteEventHandler that
 * forwards every call to the wrapped one.
 */
namespace PelraRel.SAPhysics.CRFSServiceCommand
{
    public class EventShim1 : Physics.PhysicsResultShim1
    {
        private CompleteEventHandler m_CompleteEvent;

        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }


        //Just delegate it to the wrapped event
        public void CompleteEventShim(object sender, object outputs)
        {
            // If Create was given null, the field stays null and this call throws.
            m_CompleteEvent.Invoke(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 newShim = new EventShim1(target);

            return new CompleteEventHandler(newShim.CompleteEventShim);
        }

    }
}
