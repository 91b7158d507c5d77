/*
 * Wraps a Complete handler by returning the delegate that EventShim1.Create builds for it.
 */
using PelraRel.Physics;

namespace PelraRel.SAPhysics.LogicalHardwareAccess
{
    public class LogicalHardwareAccessShim : PhysicsResultShim
    {

        #region override methods
        public static CompleteEventHandler Create(CompleteEventHandler target) {return (EventShim1.Create(target));}
        #endregion
    }
}
