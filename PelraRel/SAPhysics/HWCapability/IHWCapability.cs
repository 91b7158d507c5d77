/*
 * Declares a completion delegate and Guid-keyed add and remove calls for complete handlers on
 * hardware capability algorithms.
 */
namespace PelraRel.SAPhysics.HWCapability
{
    using System;

    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IHWCapabilityEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
