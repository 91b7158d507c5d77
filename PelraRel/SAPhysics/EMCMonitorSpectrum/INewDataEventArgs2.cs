namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of versions 10 and 11 to the monitor spectrum data of INewDataEventArgs; no key is read for it.
    /// </summary>
    public interface INewDataEventArgs2 : INewDataEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11
    {
    }
}
