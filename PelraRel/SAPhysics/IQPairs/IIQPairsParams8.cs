namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams8 : IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region PreFilter
        /// <summary>
        /// Doesn't apply when measuring CW power.  Specifies whether to use the RF preselector.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector"), RequestInitString("false")]
        bool UseRFPreselector { get; set; }
        #endregion

        #region Gronk
        /// <summary>
        /// Selects whether the preselector band is locked to a user defined value.  This interacts with RFPresel_PreselectFreq to control the preselector band.
        /// This parameter determines whether or not to use RFPresel_PreselectFreq when dynamic preselection is active.  If set to None, dynamic preselection will occur (when this parameter is active),
        /// - The RFIU chooses all preselector settings to maximize performance.
        /// - The UserDefined setting uses RFPresel_PreselectFreq instead, as long as RFPresel_PreselectFreq is not Unknown.
        /// - If RFPresel_PreselectFreq is Unknown, the setting will be changed to None before being applied.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector"), RequestInitString("RFPresel_BandLockEnum.None")]
        RFPresel_BandLockEnum RFPresel_BandLock { get; set; }

        /// <summary>
        /// Select the Calibration Path type.  Indicate how the calibration signal should be injected, if at all.
        /// - Preselector: The calibration tone uses the rear-panel Extra IF Input and routes through the preselector
        /// - Attenuator: The calibration tone uses the rear-panel Extra IF Input and routes into the IF stage
        /// - Front: The calibration tone is injected at the front-panel RF input, but requires a switch closure on the rear panel switched connector for operation.
        /// - False: Indicates that there is no measurement on the instrument, and the unit will remain in externally mixed state. This is used to decouple computer resources from mixer testing in systems with a Windows Computer, such as FPS or PXA.
        /// CalPath is only available if your proximity computer has proximity instrument control.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector"), RequestInitString("RFPresel_CalPathEnum.Off")]
        RFPresel_CalPathEnum RFPresel_CalPath { get; set; }

        /// <summary> 
        /// Specifies the preselector's notch filter center frequency
        /// </summary>        
        [RequestCategoryAttribute("RF Preselector"), RequestInitString("50.0e6")]
        double RFPresel_FilterTuningFrequency { get; set; }

        /// <summary>
        /// Only applies for P33XX instruments.
        /// Tunes the RFIU's DDS to the specified frequency.
        /// </summary>
        [RequestCategoryAttribute("RF Preselector"), RequestInitString("30.0e6")]
        double RFPresel_DDSFrequency { get; set; }
        #endregion
    }
}
