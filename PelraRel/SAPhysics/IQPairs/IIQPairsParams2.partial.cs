namespace PelraRel.SAPhysics.IQPairs
{
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams2 : IIQPairsParams1, IIQPairsParams
    {
        #region Flood Set 3
        /// <summary>
        /// Specifies the CW tuning decisions based on external on external signal power level. 
        /// elements of dimension four. 
        /// </summary>
        [RequestInitString("new HWAccListIQInfo [0];")]
        HWAccListIQInfo[] HWAccListIQConfig { get; set; }

        /// <summary>
        /// Selects gate hold off time method to use. Auto calculates hold off based on the desired or measured power level at the input connector.
        /// Auto recommended for most instrument applications.
        /// </summary>
        [RequestInitString("GateHoldOffMode.Auto")]
        GateHoldOffMode GateHoldOffMode { get; set; }

        /// <summary>
        /// Gate hold off time. Used if hold off mode or the calculated hold off time exceed the maximum allowable hold off time.
        /// </summary>
        double GateHoldOff { get; set; }

        /// <summary>
        /// Gate Recovery Method to use. 
        /// Auto calculates recovery time based on the desired or measured power level at the input connector. Auto recommended for most instrument applications.
        /// </summary>
        [RequestInitString("GateRecoveryMode.Auto")]
        GateRecoveryMode GateRecoveryMode { get; set; }

        /// <summary>
        /// Gate recovery time after gate turns off. Used when recovery mode is "Fixed" or the calculated recovery time exceed the maximum allowable recovery time.
        /// </summary>
        [RequestInitString("0")]
        double GateRecovery { get; set; }

        /// <summary>Desired time delay between the gate trigger source and the start of the main acquisition.</summary>
        [RequestInitString("0.0")]
        double GateDelay { get; set; }

        /// <summary>Time-duration of the acquisition.</summary>
        [RequestInitString("0.0")]
        double GateDuration { get; set; }

        /// <summary>
        /// External gate level. Analog control voltage that opens and closes the gate.
        /// </summary>
        [RequestInitString("5.0")]
        double GateLevel { get; set; }

        /// <summary>Specifies external gate control method. Determines how the external gate input control voltage is used to activate acquisition processing.</summary>
        [RequestInitString("GateMethod.None")]
        GateMethod GateMethod { get; set; }

        /// <summary>
        /// Selects which slope of the external gate input voltage is used to trigger acquisition.
        /// </summary>
        [RequestInitString("GateSlope.Positive")]
        GateSlope GateSlope { get; set; }

        /// <summary>
        /// Selects the source of the external gate input.
        /// </summary>
        [RequestInitString("GateSource.ExtRear")]
        GateSource GateSource { get; set; }

        /// <summary>
        /// Selects either "Edge" (start gate immediately after external trigger) or "Delayed Edge" (Apply delay before starting gate)
        /// </summary>
        [RequestInitString("GateType.Edge")]
        GateType GateType { get; set; }
        #endregion
    }
}
