namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// Version step between INewDataEventArgs5 (float data) and INewDataEventArgs7 (background
    /// buckets); the new data carry no value of their own for it.
    /// </summary>
    public interface INewDataEventArgs6 : INewDataEventArgs5
    {
    }
}
