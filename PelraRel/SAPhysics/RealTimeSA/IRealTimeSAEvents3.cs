namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// Adds the power versus time results.
    /// </summary>
    public interface IRealTimeSAEvents3 : IRealTimeSAEvents2
    {
        event NewPowerVsTimeDataEventHandler NewPowerVsTimeData;
    }
}
