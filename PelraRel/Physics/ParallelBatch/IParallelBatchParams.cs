using System.Collections;

namespace PelraRel.Physics.ParallelBatch
{
    /// <summary>
    /// Has the same shape as IBatchParams but sits in the ParallelBatch namespace.
    /// </summary>
    public interface IParallelBatchParams
    {
        /// <summary>
        ///An Arraylist of Requests to be performed and executes in collecting order.
        /// </summary>
        ArrayList Requests
        { get; }
    }
}
