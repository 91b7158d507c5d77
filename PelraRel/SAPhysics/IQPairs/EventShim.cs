/*
 * Static factories hand a completion handler and an index to EventShim2.Create, with the index
 * defaulting to zero, and build a new FeldsparHardbopControl.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.IQPairs
{
    public class EventShim : PhysicsResultShim
    {
        /// <summary>
        /// Passes index 0, so Create(h) and Create(h, 0) give the same result.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return EventShim2.Create(target, 0);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target, Int32 index)
        {
            return EventShim2.Create(target, index);
        }

        /// <summary>
        /// Returns a new instance on each call.
        /// </summary>
        public static FeldsparHardbopControl CreateHardbopControl()
        {
            return new FeldsparHardbopControl();
        }
    }
}
