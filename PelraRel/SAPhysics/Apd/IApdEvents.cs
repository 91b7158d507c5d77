/*
 * Events raised during an APD acquisition: new persistence data, waiting for a trigger, being
 * triggered, and completion.
 */
namespace PelraRel.SAPhysics.Apd
{
    using System;
    using PelraRel.Physics;

    [PartialClassBaseName("PelraRel.SAPhysics.PhysicsFixedTunedAcquisitionAlgorithm")]
    public interface IApdEvents
    {
        /// <summary>
        /// NewPersistenceData is routed through the custom transparent proxy member named
        /// InvokeNewPersistenceDataCompressed.
        /// </summary>
        [CustomTransparentProxy("InvokeNewPersistenceDataCompressed")]
        event NewPersistenceDataEventHandler NewPersistenceData;
        event WaitForTriggerEventHandler WaitForTrigger;
        event EventHandler Triggered;
        event CompleteEventHandler Complete;
    }
}
