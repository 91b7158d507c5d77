/*
 * Wraps a completion callback in a forwarding object, and the caller registers the shim's handler
 * instead; outputs pass through unchanged, with no chunk reassembly.
 */
using PelraRel.SAPhysics.ProbeSetup;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ProbeSetup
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

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 es = new EventShim1(target);
            // The returned delegate targets the shim instance, so the shim lives as long as the
            // delegate is held.
            return new CompleteEventHandler(es.CompleteEventShim);
        }
    }
}
