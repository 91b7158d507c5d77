/*
 * Builds a forwarding CompleteEventHandler: Create wraps the target in a shim whose constructor is
 * private and returns a delegate bound to that shim, which keeps the shim alive.
 */
namespace PelraRel.SAPhysics.ExternalMixing
{
    public class MixerSetupShim1 : Physics.PhysicsResultShim1
    {
        private CompleteEventHandler m_CompleteEvent;

        private MixerSetupShim1(CompleteEventHandler CompleteHandler)
        {
            // Adding to the still-null field simply stores the handler.
            m_CompleteEvent += CompleteHandler;
        }


        //Just delegate it to the wrapped event
        public void CompleteEventShim(object sender, object outputs)
        {
            m_CompleteEvent.Invoke(sender, outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            MixerSetupShim1 newShim = new MixerSetupShim1(target);

            return new CompleteEventHandler(newShim.CompleteEventShim);
        }
    }
}
