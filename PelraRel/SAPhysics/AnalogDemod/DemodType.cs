/*
 * Demodulation kinds AM, FM and PM; AM is zero and the request default.
 */
namespace PelraRel.SAPhysics.AnalogDemod
{
    public enum DemodType
    {
        AM,
        FM,
        PM
    }
}
