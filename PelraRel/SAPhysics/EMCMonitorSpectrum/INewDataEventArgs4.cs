namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of versions 14 to 16 to INewDataEventArgs3.
    /// </summary>
    public interface INewDataEventArgs4 : INewDataEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16
    {
    }
}
