/*
 * Reports completion of an assembly update command via Complete.
 */
namespace PelraRel.SAPhysics.AssemblyUpdate
{
    public interface IAssemblyUpdateEvents
    {
        event CompleteHandler Complete;
    }
}
