using PelraRel.Physics;

namespace PelraRel.SAPhysics.ResourceLock
{
    /// <summary>
    /// Class to convert result data sent to algorithm level events to result data that can be sent to higher levels in the architecture.
    /// </summary>
    public class ResourceLockShim : PhysicsResultShim
    {
        /// <summary>
        /// Create a shim that points to the event handler given.  Intended for use for user level eventing when
        /// specialized eventing is required.
        /// </summary>
        /// <param name="target">Target event method that the shim will forward results to.</param>
        /// <returns>Shimmed event handler.</returns>
        static public CompleteEventHandler Create(CompleteEventHandler target)
        {
            // Wraps the caller's handler so algorithm-level complete results are forwarded to it
            // as CompleteEventArgs.
            return EventShim1.Create(target);
        }
        
        /// <summary>
        /// Create a shim that points to the event handler given.  Intended for use for user level eventing when
        /// specialized eventing is required.
        /// </summary>
        /// <param name="target">Target event method that the shim will forward results to.</param>
        /// <returns>Shimmed event handler.</returns>
        static public PollingEventHandler Create(PollingEventHandler target)
        {
            // Same as the complete overload, for the polling results.
            return EventShim1.Create(target);
        }
    }
}
