namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The handler called when a RealTimeSA request reports new real time power versus time data.
    /// </summary>
    public delegate void NewRealTimePowerVsTimeDataEventHandler(object sender, object outputs);
}
