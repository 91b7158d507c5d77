/*
 * Declares the batch completion delegate and an interface exposing a single Complete event of that
 * type.
 */
namespace PelraRel.Physics.Batch
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IBatchEvents
    {
        event CompleteEventHandler Complete;
    }
}
