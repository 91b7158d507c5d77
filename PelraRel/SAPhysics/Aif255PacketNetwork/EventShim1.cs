/*
 * Wraps a caller's completion handler in a private shim instance and returns a delegate bound to
 * the shim's forwarding method.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
    public class EventShim1 : PhysicsResultShim1
    {
        private CompleteEventHandler m_CompleteEvent;
        
        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }
        
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            // The shim is reachable only through the returned delegate, which keeps it alive while
            // that delegate is held.
            var eventShim = new EventShim1(target);
            return eventShim.CompleteEventShim;
        }
        
        public void CompleteEventShim(object sender, object outputs)
        {
            // A null target leaves the field null, so invoking the returned delegate then throws
            // NullReferenceException.
            m_CompleteEvent(sender, outputs);
        }
    }
}
