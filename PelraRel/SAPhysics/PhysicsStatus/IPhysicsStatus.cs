/*
 * Declares a completion delegate and Guid-keyed add and remove calls for complete handlers on
 * physics status algorithms.
 */
namespace PelraRel.SAPhysics.PhysicsStatus
{
    using System;

    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IPhysicsStatusEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
