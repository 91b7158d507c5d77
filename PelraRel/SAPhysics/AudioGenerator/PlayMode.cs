/*
 * Generator play modes; Off is zero, so default(PlayMode) is Off.
 */
namespace PelraRel.SAPhysics.AudioGenerator
{
    public enum PlayMode
    {
        Off,
        Play,
        SimStart,
        SimContinue
    }
}
