/*
 * Audio output selector; AudioOutput1 is zero and the generator default.
 */
namespace PelraRel.SAPhysics.AudioGenerator
{
    public enum OutputChannel
    {
        AudioOutput1,
        AudioOutput2
    }
}
