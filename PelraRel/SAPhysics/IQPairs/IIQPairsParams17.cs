namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams17 : IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region DSG Diagnostics Set 6A, Diagnostics 6, IFPC Diagnostics 2
        /// <summary>
        /// Signal conditioning IF offset above the 400 MHz IF or below the platform max IF/2
        /// </summary>
        [RequestInitString("0")]
        int IFGainOffset { get; set; }
        #endregion

        #region DN998
        // If base Measurement, this is dummy property for backward compatibility
        // If drived Measuremnt, this is a dummy property for backwards compatibility
        // Derived Measurement should overriden this dummy property with actual one.
        /// <summary>
        /// Get/set the trigger output index for PXI Trigger lines 3-7. Must define which line to set with index, and is have to be used combineaiowith PielnePXITriggerOut
        /// PXITrig index: 3-7 ==> Setting index to 99 turns output off
        /// </summary>
        [RequestInitString("0")]
        int PxiTriggerOutputIndex { get; set; }

        /// <summary>
        /// Set the trigger output for PXI  triggers 3-7 
        /// </summary>
        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType PxiTriggerOutput { get; set; }

        /// <summary>
        /// Set the trigger output polarity for PXI  triggers 3-7 
        /// </summary>
        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity PxiTriggerOutputPolarity { get; set; }
        #endregion
    }
}
