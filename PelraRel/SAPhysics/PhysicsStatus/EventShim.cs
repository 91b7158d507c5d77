using System;

namespace PelraRel.SAPhysics.PhysicsStatus
{
    /// <summary>
    /// Shim for this namespace's Complete handler; the work is done by EventShim1.
    /// </summary>
    public class EventShim : PelraRel.Physics.PhysicsResultShim
    {
        /// <summary>
        /// Returns the EventHandler created by the shim.
        /// </summary>
        /// <param name="target">A CompleteEventHandler to which the captured events will be forwarded.</param>
        /// <returns>A CompleteEventHandler method that can be used as an EventHandler.</returns>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return EventShim1.Create(target);
        }
    }
}
