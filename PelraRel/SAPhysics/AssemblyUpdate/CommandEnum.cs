/*
 * Assembly update commands; GetTargetAssemblies aliases FindTargets, and both are zero.
 */
namespace PelraRel.SAPhysics.AssemblyUpdate
{
    public enum CommandEnum
    {
        FindTargets,
        UpdateTarget,
        GetTargetAssemblies = FindTargets // the program's name
    }
}
