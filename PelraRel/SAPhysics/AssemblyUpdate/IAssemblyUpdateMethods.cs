/*
 * Declares a completion delegate and Guid-keyed add and remove calls for assembly update complete
 * handlers.
 */
namespace PelraRel.SAPhysics.AssemblyUpdate
{
    using System;

    public delegate void CompleteHandler(object sender, object e);

    public interface IAssemblyUpdateEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteHandler d, Guid guid);
    }
}
