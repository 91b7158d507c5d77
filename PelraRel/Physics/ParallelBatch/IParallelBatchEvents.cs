namespace PelraRel.Physics.ParallelBatch
{
    /// <summary>
    /// Interface exposed for parallel batching. The only event on this is the Complete event, which is
    /// fired when the acquisition has been completed.
    /// </summary>
    public interface IParallelBatchEvents
    {
        /// <summary>
        /// The complete event is fired when the acquisition has been completed and will include outputs
        /// </summary>
        event CompleteEventHandler Complete;
    }
}
