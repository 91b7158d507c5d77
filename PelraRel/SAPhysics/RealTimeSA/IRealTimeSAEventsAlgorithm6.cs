/*
 * Extends the algorithm side with one add/remove pair for streaming handlers, keyed by the Guid of
 * each request's parameters.
 */
namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the streaming handlers.
    /// </summary>
    public interface IRealTimeSAEventsAlgorithm6 : IRealTimeSAEventsAlgorithm5
    {
        void AddStreamingEventHandler(StreamingEventHandler d, Guid guid);
        void RemoveStreamingEventHandler(StreamingEventHandler d, Guid guid);
    }
}
