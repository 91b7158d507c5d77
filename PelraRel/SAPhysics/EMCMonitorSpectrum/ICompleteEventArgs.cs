namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Results of a finished EMC monitor spectrum acquisition: the IQPairs results up to version 9. The monitor spectrum adds no value of its own, so no key is read for it.
    /// </summary>
    public interface ICompleteEventArgs : PelraRel.SAPhysics.IQPairs.ICompleteEventArgs, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9
    {
    }
}
