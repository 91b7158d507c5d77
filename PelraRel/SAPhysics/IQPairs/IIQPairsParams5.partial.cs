namespace PelraRel.SAPhysics.IQPairs
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// IzParams interface for IQPairs
    /// </summary>
    public interface IIQPairsParams5 : IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams
    {
        #region SECTION NOT FOUND
        /// <summary>
        /// Specifies locking narrowband or broadband external reference.
        /// </summary>
        [RequestInitString("ExternalReferenceLockBWType.Narrow")]
        ExternalReferenceLockBWType ExternalReferenceLockBWType { get; set; }

        /// <summary>
        /// Normally true.  If false, indicates a measurement for which the first-stage IF should be the same whether or not
        /// the low-band switch is closed or not.
        /// </summary>
        [RequestInitString("false")]
        bool LowBandSwitchBypass { get; set; }

        /// <summary>
        /// Usually false indicating that mechanical attenuator should be used if installed and path is appropriate to use it.
        /// If true, indicates that the measurement should bypass the mechanical attenuator if one is installed even if its path usually warrants the use of it.
        /// </summary>
        [RequestInitString("false")]
        bool MechanicalAttenuatorBypass { get; set; }
        #endregion

        #region DEEP CAPTURE Control
        /// <summary>
        /// Deep Capture ID, which will be used in DML for data management purposes
        /// Capture ID and Capture Name are used for deep capture only, and will not be used if no deep capture specified.
        /// This CaptureID will be used in DML for data management purposes.
        /// </summary>
        [RequestCategoryAttribute("DeepCapture"), RequestInitString("System.Guid.Empty")]
        System.Guid CaptureID { get; set; }

        /// <summary>
        /// Deep Capture Name, which will be used in DML for data management purposes
        /// Capture ID and Capture Name are used for deep capture only, and will not be used if no deep capture specified.
        /// This CaptureName will be used in DML for data management purposes.
        /// </summary>
        [RequestCategoryAttribute("DeepCapture"), RequestInitString("\"\"")]
        string CaptureName { get; set; }

        /// <summary>
        /// Deep Capture Flag.  If True, then the IQ Data will be directed to DML.  Otherwise, it will not.
        /// </summary>
        [RequestCategoryAttribute("DeepCapture"), RequestInitString("false")]
        bool DeepCapture { get; set; }
        #endregion

        #region Azor
        /// <summary>
        /// Azor !
        /// </summary>
        [RequestInitString("false")]
        bool ArbitrarySampleRate { get; set; }

        /// <summary>
        /// If true, this activates the relative broadband BPS PowerLevelTrigger triggering mode.  This triggering mode checks for peaks
        /// that exceed the peak hold value at any given time, and initiates the measurement when that happens.
        /// </summary>
        [RequestInitString("false")]
        bool RelativeWBBurstTrigger { get; set; }

        /// <summary>
        /// Rate at which a peak hold correction decays, after the correction mode has been invoked.
        /// </summary>
        [RequestInitString("0.1")]
        double RelativeWBBurstTriggerPeakHoldTime { get; set; }
        #endregion

        #region Acme
        /// <summary>
        /// Whether or not to optimize YTF control to reduce phase noise for frequencies below 351 MHz
        /// </summary>
        [RequestInitString("false")]
        bool YtfLowNoise { get; set; }
        #endregion

        #region Power Accumulation
        /// <summary>
        /// Specifies is mode to use for power accumulation:
        /// off = not used, 
        /// FFT = FFT, 
        /// IQPairs = IQ Pairs.
        /// </summary>
        [RequestInitString("AccumulationModeEnum.Off")]
        AccumulationModeEnum AccumulationMode { get; set; }

        /// <summary>
        /// Specifies the number of power accumulation waveforms to make.
        /// </summary>
        [RequestInitString("1")]
        int AccumulationCount { get; set; }

        /// <summary>
        /// Specifies the period between power accumulation waveforms to make. Power accumulation may be subject to DDS rounding.
        /// </summary>
        [RequestInitString("1")]
        int AccumulationPeriod { get; set; }
        #endregion

        #region Special Agent Bit Pack
        /// <summary>
        /// Indicate whether a bit stream of packing is of interest.
        /// </summary>
        [RequestInitString("CaptureBitPackingEnum.None")]
        CaptureBitPackingEnum CaptureBitPacking { get; set; }
        #endregion
    }
}
