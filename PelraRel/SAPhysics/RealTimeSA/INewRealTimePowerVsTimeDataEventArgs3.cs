namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Version step after INewRealTimePowerVsTimeDataEventArgs2; no key of its own.
    /// </summary>
    public interface INewRealTimePowerVsTimeDataEventArgs3 : INewRealTimePowerVsTimeDataEventArgs2
    {
    }
}
