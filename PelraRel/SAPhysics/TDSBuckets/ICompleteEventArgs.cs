namespace PelraRel.SAPhysics.TDSBuckets
{
    /// <summary>
    /// Results of a finished TDSBuckets request: the detector data of its last new data
    /// (INewDataEventArgs1). The completion adds no value of its own.
    /// </summary>
    public interface ICompleteEventArgs : INewDataEventArgs1
    {
    }
}
