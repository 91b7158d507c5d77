/*
 * Signals completion of an analog demodulation request through Complete.
 */
namespace PelraRel.SAPhysics.AnalogDemod
{
    public interface IAnalogDemodEvents
    {
        event CompleteEventHandler Complete;
    }
}
