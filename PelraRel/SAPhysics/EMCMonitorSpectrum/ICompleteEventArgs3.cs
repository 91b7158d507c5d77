namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of version 12 to ICompleteEventArgs2.
    /// </summary>
    public interface ICompleteEventArgs3 : ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12
    {
    }
}
