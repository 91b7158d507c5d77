using System.Collections;

namespace PelraRel.Physics.Batch
{
    /// <summary>
    /// Requests is an untyped ArrayList, so each item is cast when it is read.
    /// </summary>
    public interface IBatchParams
    {
        /// <summary>
        ///An Arraylist of Requests to be performed and executes in collecting order.
        /// </summary>
        ArrayList Requests
        { get; }
    }
}
