/*
 * Declares a completion delegate and Guid-keyed add and remove calls for complete handlers on
 * frequency count algorithms.
 */
namespace PelraRel.SAPhysics.FrequencyCount
{
    using System;

    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IFrequencyCountEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
