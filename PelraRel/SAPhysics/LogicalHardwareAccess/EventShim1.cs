using PelraRel.Physics;

namespace PelraRel.SAPhysics.LogicalHardwareAccess
{
    /// <summary>
    /// Event shim class to marshal event to server from physics host
    /// </summary>
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// Holds the single target passed to Create; no public way exists to add or remove further
        /// handlers afterwards.
        /// </summary>
        private CompleteEventHandler m_CompleteEvent; //COMPLETE
        private EventShim1(CompleteEventHandler completeEvent)
        {            
            m_CompleteEvent += completeEvent;
        }

        //FireCompleteEvent listen - a Complete event has arrived
        //event shims to relay physics host events into the server
        public void CompleteEventShim(object sender, object outputs)
        {
            // Invoked without a null check, so the shim relies on Create having been given a
            // non-null target.
            m_CompleteEvent(sender, outputs);
        }

        //create new instance
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            // The constructor is private, so Create is the only way to build a shim.
            EventShim1 shim = new EventShim1(target);
            // The caller receives a delegate bound to the shim instance rather than the target
            // itself, and the shim stays alive as long as that delegate does.
            return new CompleteEventHandler(shim.CompleteEventShim);
        }
    }
}
