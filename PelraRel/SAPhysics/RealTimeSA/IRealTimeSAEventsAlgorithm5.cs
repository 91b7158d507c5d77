namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the real time power versus time handlers and the chunks of that data.
    /// </summary>
    public interface IRealTimeSAEventsAlgorithm5 : IRealTimeSAEventsAlgorithm4
    {
        void AddNewRealTimePowerVsTimeDataEventHandler(NewRealTimePowerVsTimeDataEventHandler d, Guid guid);
        void RemoveNewRealTimePowerVsTimeDataEventHandler(NewRealTimePowerVsTimeDataEventHandler d, Guid guid);
        byte[] GetRealTimePvTDataChunk();
    }
}
