/*
 * Detector modes; the upper-case members are aliases sharing values with Peak, Rosenfell or
 * Sample.
 */
namespace Antic
{
    public enum Detector
    {
        Peak,
        Pit,
        Sample,
        Rosenfell,
        Average,
        NORMAL = Rosenfell, POSNEG = Peak, REAL = Sample, AUTO = Peak, // names AnticPhysicsPlatform maps to
    }
}
