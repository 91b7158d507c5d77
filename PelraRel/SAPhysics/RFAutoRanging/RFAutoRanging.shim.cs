namespace PelraRel.SAPhysics.RFAutoRanging
{
    /// <summary>
    /// Shim class for making events with no args
    /// </summary>
    public class RFAutoRangingShim : PelraRel.Physics.PhysicsResultShim
    {
        /// <summary>
        /// Create a shim with the CompleteEventHandler signature
        /// </summary>
        /// <param name="target">Shim target</param>
        public static new CompleteEventHandler Create(CompleteEventHandler target)
        {
            // All of the work is handed to EventShim1.Create, and its result is returned as is.
            return PelraRel.SAPhysics.RFAutoRanging.EventShim1.Create(target);
        }
    }
}
