/*
 * Adds a read-only SaveState flag on top of ICompatibleSource2.
 */
namespace PelraRel.SAPhysics
{
    public interface ICompatibleSource3 : ICompatibleSource, ICompatibleSource2
    {
        bool SaveState { get; }
    }
}
