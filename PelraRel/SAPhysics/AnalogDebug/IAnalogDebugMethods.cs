/*
 * Declares a completion delegate and Guid-keyed add and remove calls for analog debug complete
 * handlers.
 */
namespace PelraRel.SAPhysics.AnalogDebug
{
    using System;

    public delegate void CompleteHandler(object sender, object e);

    public interface IAnalogDebugEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteHandler d, Guid guid);
    }
}
