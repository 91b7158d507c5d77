/*
 * Signals completion of an audio generation request through Complete.
 */
namespace PelraRel.SAPhysics.AudioGenerator
{
    public interface IAudioGeneratorEvents
    {
        event CompleteEventHandler Complete;
    }
}
