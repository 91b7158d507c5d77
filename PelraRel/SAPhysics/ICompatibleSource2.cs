/*
 * Adds a read-only options string to the compatible source description.
 */
namespace PelraRel.SAPhysics
{
    public interface ICompatibleSource2 : ICompatibleSource
    {
        string Options { get; }
    }
}
