/*
 * Declares a completion delegate and Guid-keyed add and remove calls for complete handlers on
 * version information algorithms.
 */
namespace PelraRel.SAPhysics.VersionInformation
{
    using System;

    public delegate void CompleteHandler(object sender, object e);

    public interface IVersionInformationEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteHandler d, Guid guid);
    }
}
