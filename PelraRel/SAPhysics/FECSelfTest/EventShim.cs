/*
 * Offers a static factory that hands a Complete handler to EventShim1.Create and returns whatever
 * that produces.
 */
namespace PelraRel.SAPhysics.FECSelfTest
{
    public class EventShim : PelraRel.Physics.PhysicsResultShim
    {
        #region OnCompleteHandler Members

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return EventShim1.Create(target);
        }
        #endregion

        public EventShim()
        {
        }
    }
}
