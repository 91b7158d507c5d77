namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the real time power versus time handlers.
    /// </summary>
    public interface IRealTimeSAEventsAlgorithm5 : IRealTimeSAEventsAlgorithm3
    {
        void AddNewRealTimePowerVsTimeDataEventHandler(NewRealTimePowerVsTimeDataEventHandler d, Guid guid);
        void RemoveNewRealTimePowerVsTimeDataEventHandler(NewRealTimePowerVsTimeDataEventHandler d, Guid guid);
    }
}
