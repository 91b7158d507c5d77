namespace PelraRel.SAPhysics.IQPairsStream
{
    using PelraRel.Physics;

    /// <summary>
    /// IQPairsStreamEvents can be inherited by Measurements to define DML or EVM tables
    /// </summary>
    [PartialClassBaseName("PelraRel.SAPhysics.PhysicsFixedTunedAcquisitionAlgorithm")]
    public interface IIQPairsStreamEvents
    {
        /// <summary>
        /// Fired when the instrument is waiting for a trigger.
        /// </summary>
        event WaitForTriggerEventHandler WaitForTrigger;

        /// <summary>
        /// Fired when an external trigger has been detected.  Boutique use, not typically used by DML collectors.
        /// </summary>
        event System.EventHandler Triggered;

        /// <summary>
        /// Fired when an acquisition has completed and acquired data is available via the Values property.
        /// </summary>
        event CompleteEventHandler Complete;

        /// <summary>
        /// Fired when new data is available
        /// </summary>
        event NewDataEventHandler NewData;
    }
}
