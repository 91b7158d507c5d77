/*
 * Demodulation state; Running and Stopped alias ON and OFF, values 0 and 1.
 */
namespace PelraRel.SAPhysics.AnalogDemod
{
    public enum DemodState
    {
        ON,
        OFF,
        CONT,
        Running = ON, Stopped = OFF, // names SweptBucketsPolicy/SignalPathRole use
    }
}
