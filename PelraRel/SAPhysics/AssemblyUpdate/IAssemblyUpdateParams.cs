/*
 * Assembly update request: the command, defaulting to FindTargets; a data file name, empty by
 * default; and a target assembly initialised as new TargetAssembly().
 */
namespace PelraRel.SAPhysics.AssemblyUpdate
{
    using PelraRel.Physics;

    public interface IAssemblyUpdateParams
    {
        [RequestInitString("CommandEnum.FindTargets")]
        CommandEnum Command { get; set; }

        [RequestInitString("\"\"")]
        string DataFileName { get; set; }

        [RequestInitString("new TargetAssembly()")]
        TargetAssembly TargetLocation { get; set; }
    }
}
