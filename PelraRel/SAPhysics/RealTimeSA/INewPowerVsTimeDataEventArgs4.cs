namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Version step after INewPowerVsTimeDataEventArgs3; no key of its own.
    /// </summary>
    public interface INewPowerVsTimeDataEventArgs4 : INewPowerVsTimeDataEventArgs3
    {
    }
}
