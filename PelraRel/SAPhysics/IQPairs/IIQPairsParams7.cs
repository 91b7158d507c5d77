namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams7 : IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region Hardbop
        /// <summary>
        /// Hardbop Control parametrics
        /// </summary>
        [RequestCategoryAttribute("Hardbop"), RequestInitString("null"), Equality(false)]
        FeldsparHardbopControl HardbopControl { get; set; }
        #endregion

        #region CPE Ski pass-through for change in measurement pass-through
        /// <summary>
        /// Specifies the time in seconds before the gate turns on to mask glitches after the gate turns on.
        /// The time in seconds before the gate turns on to mask after the gate turns on. 
        /// This property is calculated based on the gate hold off time and the gate glitch mask high time.
        /// </summary>
        [RequestInitString("0.0")]
        double GateGlitchMaskHigh { get; set; }

        /// <summary>
        /// Specifies the time in seconds before the gate turns off to mask glitches after the gate turns off.
        /// The time in seconds before the gate turns off to mask after the gate turns off. This property is calculated based on the gate recovery time and the gate glitch mask low time.
        /// </summary>
        [RequestInitString("0.0")]
        double GateGlitchMaskLow { get; set; }
        #endregion
    }
}
