/*
 * Reports completion of an analog debug command via Complete.
 */
namespace PelraRel.SAPhysics.AnalogDebug
{
    public interface IAnalogDebugEvents
    {
        event CompleteHandler Complete;
    }
}
