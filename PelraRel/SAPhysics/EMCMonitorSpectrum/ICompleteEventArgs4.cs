namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of versions 13 to 16 to ICompleteEventArgs3.
    /// </summary>
    public interface ICompleteEventArgs4 : ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16
    {
    }
}
