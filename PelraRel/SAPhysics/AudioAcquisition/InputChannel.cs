/*
 * Audio input selector; AudioInput1 is zero and the acquisition default.
 */
namespace PelraRel.SAPhysics.AudioAcquisition
{
    public enum InputChannel
    {
        AudioInput1,
        AudioInput2
    }
}
