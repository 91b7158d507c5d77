/*
 * Lets each request add and remove its power versus time handler by the Guid of its parameters, as
 * with the other events.
 */
namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the power versus time handlers.
    /// </summary>
    public interface IRealTimeSAEventsAlgorithm3 : IRealTimeSAEventsAlgorithm2
    {
        void AddNewPowerVsTimeDataEventHandler(NewPowerVsTimeDataEventHandler d, Guid guid);
        void RemoveNewPowerVsTimeDataEventHandler(NewPowerVsTimeDataEventHandler d, Guid guid);
    }
}
