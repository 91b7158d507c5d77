namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the real time power versus time results.
    /// </summary>
    public interface IRealTimeSAEvents5 : IRealTimeSAEvents4
    {
        event NewRealTimePowerVsTimeDataEventHandler NewRealTimePowerVsTimeData;
    }
}
