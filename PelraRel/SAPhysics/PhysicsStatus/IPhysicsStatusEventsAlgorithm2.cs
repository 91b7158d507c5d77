using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.PhysicsStatus
{
    /// <summary>
    /// Adds the connection, hardware status and measurement events to the status events.
    /// </summary>
    public interface IPhysicsStatusEventsAlgorithm2 : IPhysicsStatusEventsAlgorithm
    {
        void AddConnectionEventHandler(EventHandler d, Guid guid);

        void RemoveConnectionEventHandler(EventHandler d, Guid guid);

        void AddHardwareStatusEventHandler(EventHandler d, Guid guid);

        void RemoveHardwareStatusEventHandler(EventHandler d, Guid guid);

        void AddMeasurementEventHandler(EventHandler d, Guid guid);

        void RemoveMeasurementEventHandler(EventHandler d, Guid guid);
    }
}
