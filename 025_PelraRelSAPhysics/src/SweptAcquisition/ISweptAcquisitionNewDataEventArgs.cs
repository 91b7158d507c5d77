namespace PelraRel.SAPhysics.SweptAcquisition
{
    using PelraRel.SAPhysics.SweptBuckets;

    /// <summary>
    /// The new data of a swept acquisition: the swept buckets new data (INewDataEventArgs8) seen
    /// through the SweptAcquisition wrapper.
    /// </summary>
    public interface ISweptAcquisitionNewDataEventArgs : INewDataEventArgs8
    {
    }
}
