/*
 * Wraps a burst-count completion handler by passing it to EventShim1.Create and returning that
 * result.
 */
namespace PelraRel.SAPhysics.FastBurstCount 
{
    public class EventShim :
        PelraRel.Physics.PhysicsResultShim
    {
        public static CompleteEventHandler Create(CompleteEventHandler target) { return EventShim1.Create(target); }
    }
}
