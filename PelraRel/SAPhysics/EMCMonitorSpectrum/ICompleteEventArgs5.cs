namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of version 17 (the 64-bit point count) to ICompleteEventArgs4.
    /// </summary>
    public interface ICompleteEventArgs5 : ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17
    {
    }
}
