/*
 * Input wiring choices; Differential is zero and the acquisition default.
 */
namespace PelraRel.SAPhysics.AudioAcquisition
{
    public enum InputChannelConfig
    {
        Differential,
        PseudoDifferential,
        Balanced
    }
}
