/*
 * Waveform kind for one AFGenParams entry; Level is zero.
 */
namespace PelraRel.SAPhysics.AudioGenerator
{
    public enum AfGenType
    {
        Level,
        Arb,
        File,
        Sin,
        Square,
        Triangle
    }
}
