namespace PelraRel.SAPhysics.ListSequence
{
    using PelraRel.Physics;

    /// <summary>
    /// ListSequenceEvents can be inherited by Measurements to define DML or EVM tables
    /// </summary>
    [PartialClassBaseName("PhysicsDataAcquisitionMeasurementAlgorithm")]
    public interface IListSequenceEvents
    {
        /// <summary>
        /// Fired When ListSequence Acquisition is to Wait for trigger
        /// </summary>
        event WaitForTriggerEventHandler WaitForTrigger;

        /// <summary>
        /// Fired Triggered during ListSquence
        /// </summary>
        event System.EventHandler Triggered;

        /// <summary>
        /// Fired to indicate that List Sequence data is available.
        /// </summary>
        event CompleteEventHandler Complete;
    }

    /// <summary>
    /// The interface containing the Event subscribed to by the Framework.
    /// </summary>        
    [PartialClassBaseName("PhysicsDataAcquisitionMeasurementAlgorithm")]
    public interface IListSequenceEvents2 : PelraRel.SAPhysics.ListSequence.IListSequenceEvents
    {
        /// <summary>
        /// Fired to indicate that the LIST data has been acquired and the instrument resources prepared
        /// </summary>
        event System.EventHandler SequencePrepared;
    }

    /// <summary>
    /// The interface containing the Event subscribed to by the Framework.
    /// </summary>        
    [PartialClassBaseName("PhysicsDataAcquisitionMeasurementAlgorithm")]
    public interface IListSequenceEvents3 : PelraRel.SAPhysics.ListSequence.IListSequenceEvents2, PelraRel.SAPhysics.ListSequence.IListSequenceEvents
    {
        /// <summary>
        /// Fired after each acquisition
        /// </summary>
        event PelraRel.SAPhysics.ListSequence.AcquisitionCompleteEventHandler AcquisitionComplete;
    }
}
