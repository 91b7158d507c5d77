/*
 * Operations on alignment data; Read is the default command in IAlignmentDataParams.
 */
namespace PelraRel.SAPhysics.AlignmentData
{
    public enum CommandType
    {
        Modify,
        DefaultData,
        Read,
        Store,
        Get,
        BeginBatch,
        EndBatch,
        RestoreAlignData,
        StoreDBOnly
    }
}
