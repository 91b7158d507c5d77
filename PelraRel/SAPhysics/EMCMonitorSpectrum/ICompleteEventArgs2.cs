namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of versions 10 and 11 to ICompleteEventArgs.
    /// </summary>
    public interface ICompleteEventArgs2 : ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11
    {
    }
}
