/*
 * Alignment completion result: an untyped Data payload, assigned through setData.
 */
namespace PelraRel.SAPhysics.Alignment
{
    public interface ICompleteEventArgs
    {
        object Data { get; }

        void setData(object args);
    }
}
