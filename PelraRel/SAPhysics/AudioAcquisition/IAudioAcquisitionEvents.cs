/*
 * Signals completion of an audio acquisition through Complete.
 */
namespace PelraRel.SAPhysics.AudioAcquisition
{
    public interface IAudioAcquisitionEvents
    {
        event CompleteEventHandler Complete;
    }
}
