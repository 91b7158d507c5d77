using PelraRel.Physics ;

namespace PelraRel.SAPhysics.CompatibleSources
{
    /// <summary>
    /// The <c>EventShim</c> class is used in the calling code to marshal
    /// the event handler delegate from the Request to the Algorithm if
    /// the algorithm is a remote object or an inprocess object.
    /// </summary>
    public class EventShim : PhysicsResultShim
    {
        /// <summary>
        /// Wraps the handler so the same delegate can be passed whether the algorithm runs in this
        /// process or remotely.
        /// </summary>
        public static PelraRel.SAPhysics.CompatibleSources.CompleteEventHandler Create(
            PelraRel.SAPhysics.CompatibleSources.CompleteEventHandler target )
        {
            return EventShim1.Create( target );
        }
    }
}
