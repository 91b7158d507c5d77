namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of version 17 (the 64-bit point count) to INewDataEventArgs4.
    /// </summary>
    public interface INewDataEventArgs5 : INewDataEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17
    {
    }
}
