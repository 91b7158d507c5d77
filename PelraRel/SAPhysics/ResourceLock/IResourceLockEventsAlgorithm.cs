using System;

namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// The outputs payload is passed as plain object, so handlers must cast it to the type the lock
    /// driver supplies.
    /// </summary>
    public delegate void CompleteEventHandler(object sender, object outputs);

    /// <summary>
    /// Each add or remove call pairs a handler with a Guid, so a removal is expected to pass the
    /// same Guid used when adding.
    /// </summary>
    public interface IResourceLockEventsAlgorithm
    {
        /// <summary>
        /// Public method to allow FrontEnd register a CompleteEventHandler to be called after the Lock driver completes.
        /// </summary>
        /// <param name="d">CompleteEventHandler.</param>
        /// <param name="guid">Unique guid number.</param>
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        /// <summary>
        /// Remove target CompleteEventHandler.
        /// </summary>
        /// <param name="d">CompleteEventHandler.</param>
        /// <param name="guid">Unique guid number.</param>
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);

        /// <summary>
        /// Public method to allow FrontEnd register a PollingEventHandler to be called while the Lock driver in progress.
        /// </summary>
        /// <param name="d">PollingEventHandler.</param>
        /// <param name="guid">Unique guid number.</param>
        void AddPollingEventHandler(PollingEventHandler d, Guid guid);

        /// <summary>
        /// Remove target PollingEventHandler.
        /// </summary>
        /// <param name="d">PollingEventHandler.</param>
        /// <param name="guid">Unique guid number.</param>
        void RemovePollingEventHandler(PollingEventHandler d, Guid guid);
    }

    /// <summary>
    /// Uses the same signature as CompleteEventHandler, but it is a separate type, so one cannot be
    /// assigned to the other without wrapping.
    /// </summary>
    public delegate void PollingEventHandler(object sender, object outputs);
}
