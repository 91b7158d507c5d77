/*
 * Signals completion of an alignment data request through Complete.
 */
namespace PelraRel.SAPhysics.AlignmentData
{
    public interface IAlignmentDataEvents
    {
        event CompleteEventHandler Complete;
    }
}
