/*
 * Declares how callers register and unregister RF auto-ranging completion callbacks, each paired
 * with a Guid.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.RFAutoRanging;

namespace PelraRel.SAPhysics.RFAutoRanging
{
    public interface IRFAutoRangingEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
