/*
 * Provides two Create overloads that pass either a completion handler or a new-data handler to the
 * matching EventShim1.Create and return its result. The delegate type of the argument selects the
 * overload.
 */
namespace PelraRel.SAPhysics.PowerAcquisition 
{
    public class EventShim :
        PelraRel.Physics.PhysicsResultShim
    {
        public static CompleteEventHandler Create(CompleteEventHandler target) { return EventShim1.Create(target); }
        public static NewDataEventHandler Create(NewDataEventHandler target) { return EventShim1.Create(target); }
    }
}
