using System.Diagnostics.CodeAnalysis;

namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// Wraps the complete and polling event handlers provided by the contract in an adaptor layer.
    /// 
    /// The adaptor layer is agnostic to the input and output parameters. It adds
    /// a layer of indirection between the event source and the target handler, so the
    /// handling of the parameters can change without rebuilding the core product.
    /// </summary>
    public class EventShim1: Physics.PhysicsResultShim1
    {
        // Basic event handler provided by the contract.
        CompleteEventHandler m_CompleteEvent;
        /// <summary>
        /// Only one of the two handler fields is ever set per instance, because each private
        /// constructor fills just its own; the other stays null.
        /// </summary>
        PollingEventHandler m_PollingEvent;

        #region Complete
        /// <summary>
        /// Constructor is private to remove the possibility that the object is created via new.
        /// </summary>
        /// <param name="completeEvent">Standard eventhandler provided by the contract.</param>
        private EventShim1(CompleteEventHandler completeEvent) { m_CompleteEvent += completeEvent; }

        /// <summary>
        /// Provide an entry point that forwards the event to the target handler.
        /// </summary>
        /// <param name="sender">Contract-provided "this" pointer.</param>
        /// <param name="outputs">Holder of the event data parameter provided on the event firing.</param>
        public void CompleteEventShim(object sender, object outputs) { m_CompleteEvent(sender, outputs); }

        /// <summary>
        /// Event handler converter
        /// </summary>
        /// <param name="target">The CompleteEventHandler to connect</param>
        /// <returns>A CompleteEventHandler that forwards to the target.</returns>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            // Each call builds a new shim, so two Create calls on the same target return delegates
            // with different targets, and removing one with the other will not match.
            EventShim1 es = new EventShim1(target);
            // The returned delegate is bound to the shim instance, which keeps both the shim and
            // the original target alive for as long as the delegate is held.
            return new CompleteEventHandler(es.CompleteEventShim);
        }
        #endregion


        #region Polling
        /// <summary>
        /// Constructor is private to remove the possibility that the object is created via new.
        /// </summary>
        /// <param name="pollingEvent">Standard eventhandler provided by the contract.</param>
        private EventShim1(PollingEventHandler pollingEvent) { m_PollingEvent += pollingEvent; }

        /// <summary>
        /// Provide an entry point that forwards the event to the target handler.
        /// </summary>
        /// <param name="sender">Contract-provided "this" pointer.</param>
        /// <param name="outputs">Holder of the event data parameter provided on the event firing.</param>
        public void PollingEventShim(object sender, object outputs) { m_PollingEvent(sender, outputs); }

        /// <summary>
        /// Event handler converter
        /// </summary>
        /// <param name="target">The PollingEventHandler to connect</param>
        /// <returns>A PollingEventHandler that forwards to the target.</returns>
        public static PollingEventHandler Create(PollingEventHandler target)
        {
            // The private constructors are picked by overload resolution on the delegate type, so
            // this call reaches the polling constructor and leaves the complete handler null.
            EventShim1 es = new EventShim1(target);
            // Invoking the result calls PollingEventShim, which calls the stored handler directly;
            // a null target passed to Create is only noticed here, when the event fires.
            return new PollingEventHandler(es.PollingEventShim);
        }
        #endregion

    }
}
