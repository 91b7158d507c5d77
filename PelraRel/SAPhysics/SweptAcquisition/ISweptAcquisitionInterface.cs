namespace PelraRel.SAPhysics.SweptAcquisition
{
    using PelraRel.SAPhysics.SweptBuckets;

    /// <summary>
    /// The settings of a swept acquisition: every swept buckets parameter up to
    /// ISweptBucketsParams21, forwarded by SweptAcquisitionParameters.
    /// </summary>
    public interface ISweptAcquisitionInterface : ISweptBucketsParams21
    {
    }
}
