namespace PelraRel.SAPhysics.SweptAcquisition
{
    using PelraRel.SAPhysics.SweptBuckets;

    /// <summary>
    /// The results of a finished swept acquisition: its new data and the swept buckets complete
    /// values (ICompleteEventArgs12) seen through the SweptAcquisition wrapper.
    /// </summary>
    public interface ISweptAcquisitionEventArgs : ISweptAcquisitionNewDataEventArgs, ICompleteEventArgs12
    {
    }
}
