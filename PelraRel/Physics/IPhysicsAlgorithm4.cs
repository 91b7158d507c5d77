using System;

namespace PelraRel.Physics
{
    /// <summary>
    /// This interface adds the abort notifications to IPhysicsAlgorithm3: clients register a
    /// handler for the AbortComplete event of the request with the given Guid.
    /// </summary>
    public interface IPhysicsAlgorithm4 : IPhysicsAlgorithm3
    {
        /// <summary>
        /// Adds a client callback for the AbortComplete event.
        /// </summary>
        void AddAbortCompleteHandler(AbortCompleteEventHandler handler, Guid guid);

        /// <summary>
        /// Removes a client callback for the AbortComplete event.
        /// </summary>
        void RemoveAbortCompleteHandler(AbortCompleteEventHandler handler, Guid guid);
    }
}
