namespace PelraRel.SAPhysics.CRFSPlay
{
    /// <summary>
    /// Adaptor between the algorithm's Complete event and the client's handler: the algorithm
    /// fires the shim's CompleteEventShim, which hands the event on to the target unchanged.
    /// </summary>
    public class EventShim1 : PelraRel.Physics.PhysicsResultShim1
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
        /// Returns a handler bound to a new shim that forwards to target.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }
    }
}
