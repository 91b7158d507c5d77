/*
 * Result listing target assemblies in an untyped ArrayList and echoing the executed command.
 */
namespace PelraRel.SAPhysics.AssemblyUpdate
{
    using System.Collections;

    public interface ICompleteEventArgs
    {
        ArrayList TargetAssemblies { get; set; }

        CommandEnum CommandExecuted { get; set; }
    }
}
