/*
 * Output wiring choices; Differential is zero and the generator default.
 */
namespace PelraRel.SAPhysics.AudioGenerator
{
    public enum OutputConfig
    {
        Differential,
        PseudoDifferential,
        BalancedOutput
    }
}
