namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// Events of a SteppedBuckets request: NewData for each block of a sweep, Complete when the
    /// sweep is done.
    /// </summary>
    public interface ISteppedBucketsEvents
    {
        event CompleteEventHandler Complete;

        event NewDataEventHandler NewData;
    }
}
