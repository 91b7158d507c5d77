namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Adds the IQPairs results of versions 12 and 13 to INewDataEventArgs2.
    /// </summary>
    public interface INewDataEventArgs3 : INewDataEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13
    {
    }
}
