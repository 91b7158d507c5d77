namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of version 18 to ICompleteEventArgs5.
    /// </summary>
    public interface ICompleteEventArgs6 : ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18
    {
    }
}
