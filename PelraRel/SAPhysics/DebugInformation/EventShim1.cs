using PelraRel.Physics;

namespace PelraRel.SAPhysics.DebugInformation
{
    /// <summary>
    /// The EventShim1 allows to mask the output buffer index argument from the calling side.
    /// </summary>
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// Holds only the handler given at construction; invoking it with none throws.
        /// </summary>
        private CompleteEventHandler m_CompleteEvent;

        /// <summary>
        /// Constructor for the shim for shim creation as the event being added is added with a +=.
        /// </summary>
        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }

        /// <summary>
        ///  Will transfer data from the physics library to a separate process though an event
        /// </summary>
        /// <param name="sender">void*, from native library. Should be the GCHandle of the
        /// physics library.</param>
        /// <param name="outputs"></param>
        public void CompleteEventShim(object sender, object outputs)
        {
            // Passes sender and outputs through unchanged to the stored handler.
            m_CompleteEvent(sender, outputs);
        }

        /// <summary>
        /// Create an EventShim that can call an output buffered event with the buffer index
        /// masked from the calling side.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);

            // The returned delegate is bound to a new shim, so each call to Create wraps a
            // separate handler.
            return new CompleteEventHandler(shim.CompleteEventShim);
        }
    }
}
