using System;
using System.Threading;

namespace PelraRel.Physics
{
    /// <summary>
    /// Represents an object that is given to an IPhysicsAlgorithm to handle cancellation and
    /// abort during execution.
    /// </summary>
    public interface IPhysicsAbortHandler
    {
        /// <summary>
        /// Called to determine whether to abort. If it returns true, the algorithm being
        /// executed should abort ASAP.
        /// </summary>
        bool doAbort(Guid whoToAbort);

        /// <summary>
        /// Aborts execution forcibly
        /// </summary>
        void forceAbort();

        /// <summary>
        /// Begin execution
        /// </summary>
        bool setExecutingGuid(Guid whoIsExecuting);

        /// <summary>
        /// Unlike doAbort, takes no Guid, so it reports a pending abort without naming a target.
        /// </summary>
        bool abortRequested();

        /// <summary>
        /// Shared AutoResetEvent to allow external triggering of abort conditions
        /// </summary>
        /// <param name="abortState">Output parameter flag to indicate whether 
        /// the event is now in abort state.</param>
        /// <returns>AutoResetEvent managed by IPhysicsAbortHandler</returns>
        AutoResetEvent getAbortEvent(ref bool abortState);

        /// <summary>
        /// Release the AbortEvent handle
        /// </summary>
        void releaseAbortEvent();

        /// <summary>
        /// Shared AutoResetEventHandle to allow unmanaged, external access to trigger abort conditions
        /// </summary>
        /// <param name="abortState">Output parameter flag to indicate whether 
        /// the event is now in abort state.</param>
        /// <returns>AutoResetEventHandle managed by IPhysicsAbortHandler</returns>
        IntPtr getAbortEventHandle(ref bool abortState);

        /// <summary>
        /// Release the AbortEvent handle
        /// </summary>
        void releaseAbortEventHandle();
    }
}
