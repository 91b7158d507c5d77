/*
 * Standalone interface, not derived from ITargetAssembly, that carries an update format string.
 */
namespace PelraRel.SAPhysics.AssemblyUpdate
{
    public interface ITargetAssembly2
    {
        string UpdateFormat { get; set; }
    }
}
