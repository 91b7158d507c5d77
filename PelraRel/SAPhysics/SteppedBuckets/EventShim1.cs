using PelraRel.Physics;

namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// The EventShim1 allows to mask the output buffer index argument from the calling side.
    /// </summary>
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// Each shim fills only one of these two fields, depending on which constructor was used,
        /// and the other stays null.
        /// </summary>
        private CompleteEventHandler m_CompleteEvent;
        private NewDataEventHandler m_NewDataEvent;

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
            // Valid only for shims built from a complete handler; on a new-data shim this field is
            // null and the call throws.
            m_CompleteEvent(sender, outputs);
        }

        /// <summary>
        /// Create an EventShim that can call an output buffered event with the buffer index
        /// masked from the calling side.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);

            // Binds to CompleteEventShim, the method that matches the field this constructor
            // filled.
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        /// <summary>
        /// Constructor for the shim for shim creation as the event being added is added with a +=.
        /// </summary>
        private EventShim1(NewDataEventHandler newDataEvent)
        {
            m_NewDataEvent += newDataEvent;
        }

        /// <summary>
        ///  Will transfer data from the physics library to a separate process though an event
        /// </summary>
        /// <param name="sender">void*, from native library. Should be the GCHandle of the
        /// physics library.</param>
        /// <param name="outputs"></param>
        public void NewDataEventShim(object sender, object outputs)
        {
            // Valid only for shims built from a new-data handler; on a complete shim this field is
            // null and the call throws.
            m_NewDataEvent(sender, outputs);
        }

        /// <summary>
        /// Create an EventShim that can call an output buffered event with the buffer index
        /// masked from the calling side.
        /// </summary>
        public static NewDataEventHandler Create(NewDataEventHandler target)
        {
            // The argument type decides which overload, and so which private constructor, runs.
            EventShim1 shim = new EventShim1(target);

            return new NewDataEventHandler(shim.NewDataEventShim);
        }      

    }
}
