namespace PelraRel.SAPhysics.ListSequence
{
    using PelraRel.Physics;

    /// <summary>
    /// Interface to be applied to every MeasurementOutput Event in the implementation of ListSequenceEvents.
    /// </summary>
    /// <remarks>This should be in the framework not abstract the SAPhysics stuff.</remarks>
    public interface ICompleteEventArgs
    {
        /// <summary>Get the Acquisitions for all of the List Sequence steps.</summary>
        AcquisitionResults[] Acquisitions { get; }

        /// <summary>Set the Acquisitions for the list sequence</summary>
        /// <param name="arg">Acquisitions</param>
        void SetAcquisitions(AcquisitionResults[] arg);

        /// <summary>Get the ActualIFType</summary>
        IFTypes ActualIFType { get; }

        /// <summary>Set the ActualIFType</summary>
        /// <param name="arg">The ActualIFType</param>
        void SetActualIFType(IFTypes arg);

        /// <summary>
        /// Get the Actual PreFilter Bw, this was the Actual IFBw measured when the PreFilter was Compiled
        /// </summary>
        double ActualPreFilterBW { get; }

        /// <summary>Set ActualPreFilterBW</summary>
        /// <param name="arg">The ActualPreFilterBW</param>
        void SetActualPreFilterBW(double arg);

        /// <summary>ADCOverRange</summary>
        bool ADCOverRange { get; }

        /// <summary>Set AdcOverRange</summary>
        /// <param name="arg">AdcOverRange</param>
        void SetADCOverRange(bool arg);

        /// <summary>Aux Trigger Delay</summary>
        double AuxTriggerDelay { get; }

        /// <summary>Set AuxTriggerDelay</summary>
        /// <param name="arg">The AuxTriggerDelay</param>
        void SetAuxTriggerDelay(double arg);

        /// <summary>Get whether Mechanical attenuator was used</summary>
        bool MechanicalAttenuatorBypassUsed { get; }

        /// <summary>Set the Mechaical attenuator used flag</summary>
        /// <param name="arg">value</param>
        void SetMechanicalAttenuatorBypassUsed(bool arg);
    }

    /// <summary>
    /// Interface for CompleteEventArgs
    /// </summary>
    public interface ICompleteEventArgs2 : PelraRel.SAPhysics.ListSequence.ICompleteEventArgs
    {
        /// <summary>Check to see whether external switch box is used.</summary>        
        bool ExternalSwitchBoxUsed { get; }

        /// <summary>
        /// Set whether external switch is used.
        /// value = true, if external switch box is used.
        /// value = false. otherwise.
        /// </summary>
        /// <param name="arg">Iter</param>
        void SetExternalSwitchBoxUsed(bool arg);
    }
}
