/*
 * Describes one updatable target: an untyped hardware handle plus description, revision, hardware
 * ID revision and specifier strings.
 */
namespace PelraRel.SAPhysics.AssemblyUpdate
{
    public interface ITargetAssembly
    {
        object TargetHw { get; set; }

        string TargetDescription { get; set; }

        string TargetRevision { get; set; }

        string TargetHardwareIdRev { get; set; }

        string TargetSpecifier { get; set; }
    }
}
