/*
 * Extends both earlier physics-status event contracts with adding and removing a physics-debug
 * handler, keyed by Guid.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
    public interface IPhysicsStatusEventsAlgorithm3 : IPhysicsStatusEventsAlgorithm2, IPhysicsStatusEventsAlgorithm
    {
        void AddPhysicsDebugEventHandler(EventHandler d, Guid guid);

        void RemovePhysicsDebugEventHandler(EventHandler d, Guid guid);
    }
}
