namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams23 : IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Flood Set 18
        /// <summary>
        /// Select Software Filter that is applied to IQ data when measuring CW Power.
        /// </summary>
        [RequestInitString("SoftwareFirFilterType.None")]
        SoftwareFirFilterType SoftwareFilterSelect { get; set; }

        /// <summary>
        /// Select  A and B instrument Input Port Path Configuration.
        /// </summary>
        [RequestInitString("TRPortPathSelection.HighPowerAttenuationEnable")]
        TRPortPathSelection TRPortPathSelect { get; set; }
        #endregion

        #region Q 1.6
        /// <summary>
        /// Specifies whether to dodge spurs or not.
        /// This property must be set to true in order for dodgeSpursResults to be populated into the 
        /// IQPairsResults().
        /// </summary>
        [RequestInitString("false")]
        bool DodgeSpurs { get; set; }
        #endregion

        #region Flood Set 19
        /// <summary>
        /// The trigger hysteresis in percent of the ADC full scale input range.  MANUAL MODE ONLY!
        /// Can be changed in the middle of an existing acquisition and will affect the rearmament of the search trigger for current
        /// and future acquisitions as soon as the change is sent!
        /// Set to -1 to use default optimized for trigger source/slope (5% of ADC range for rising digital trigger, 20% for all others)
        /// </summary>
        [RequestCategoryAttribute("Segmented Capture"), RequestInitString("-1.0")]
        double SegmentTriggerHysteresis { get; set; }
        #endregion
    }
}
