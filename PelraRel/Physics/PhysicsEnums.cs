namespace PelraRel.Physics
{
    using System;


    /// <summary>
    ///   ADCAutoRangeMode
    /// </summary>
    public enum ADCAutoRangeMode
    {
        /// <summary>
        /// Auto-Ranging disabled
        /// </summary>
        None = 0,
        /// <summary>
        /// Performs a single pass of auto-ranging
        /// </summary>
        Fixed = 1,
        /// <summary>
        /// Automatically tracks the input power level and adjusts the range during pauses in data capture
        /// </summary>
        Auto = 2,
        /// <summary>
        /// Tracks the peak input and adjust range to avoid overload
        /// but also to prevent overly low power level.
	    /// </summary>
        AutoPeak = 3,
        /// <summary>
        /// Like auto-peak except this mode also does not reduce the range level.
        /// </summary>
        AutoPeakLock = 4,
        ADCAUTO_OFF = None, ADCAUTO_ON = Auto, Normal = Auto, // SigAcq names (SacqIQConfig, SigAcqBaseConfigs)
    };

    /// <summary>
    /// ADCDitherMode
    /// </summary>
    public enum ADCDitherMode
    {
        /// <summary>
        /// Disables the internal ADC dithering.
        /// </summary>
        Off = 0,
        /// <summary>
        /// Enables the internal ADC dithering.
        /// </summary>
        On = 1,
        /// <summary>
        /// sets ADC dithering to On or Off based on the configuration state.
        /// </summary>
        Auto = 2,
        /// <summary>
        /// Internal dithering is turned on at maximum amplitude.
        /// </summary>
        High = 3,
        /// <summary>
        /// Dithering on at a quarter of the full dither level.
        /// </summary>
        OnByQuarter,
        ADCDitherOn = On,
        ADCDitherAutomatic = Auto, // the program's name
        DitherOff = Off, // ResBwSwitchingGain
        Enabled = On, DITHER_ON = On, DITHER_HIGH = High, Low = OnByQuarter, // AIF signal routes
        ADCDitherMode_Off = Off, ForceOff = Off, Normal = On, // compensator names
    };


    /// <summary>
    ///  AccumulationModeEnum
    /// </summary>
    public enum AccumulationModeEnum
    {
        /// <summary>
        /// Without explicit values, these numbers may be stored or passed to the instrument, so a
        /// reorder would change their meaning.
        /// </summary>
        Off = 0, 
        VectorAverage = 1, 
        Histogram = 2, 
        VectorHistogram = 3,
        AccumulationModeNone = Off, // SacqIQConfig
    };

    /// <summary>
    /// AcquisitionType
    /// </summary>
    public enum AcquisitionType : int
    {
        /// <summary>
        /// The type is explicitly int; members are listed in numeric order.
        /// </summary>
        GeneralFft = 0,        
        Swept = 1,        
        EmcTimeDomain = 2, 
        EmcMonitorSpectrum = 3,
        TdsBuckets = 4,
        AcquisitionType_Swept = Swept, TDSWEPT_SPECTRUM = TdsBuckets, TDSWEPT_SPECTROGRAM = EmcTimeDomain, // compensator names
        Zero = 5, Zerospan = Zero, Zoom = 6, Realtime = 7, AcquisitionType_Sweptcw = 8, AcquisitionType_FFTcw = 9, // zero span, zoom, realtime and CW acquisitions of the noise compensators; nothing above means them, values chosen
        FFTCoupledCalculated = GeneralFft, Time = Zero, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// AnalogOutType
    /// </summary>
    public enum AnalogOutType
    {
        /// <summary>
        /// No output
        /// </summary>
        Off = 0,
        /// <summary>
        /// IF output with a center frequency of 160 MHz with a 100 MHz channel bandwidth. 
        /// </summary>
        SVideo = 1,
        /// <summary>
        ///  Linear demodulated signal voltage as a function of swept frequency
        /// </summary>
        LinVideo = 2,
        /// <summary>
        /// Log demodulated signal amplitude as a function of swept frequency input to the spectrum analyzer. 
	    /// Sweep speed is faster than signal generators with leveled power. 
        /// </summary>
        LogVideo = 3,
        /// <summary>
        /// (AM/FM) The analog demodulator circuitry is used and configured for AM or FM
        /// </summary>
        ADemod = 4,
        /// <summary>
        ///  IF output with a center frequency of 60 MHz with an 80 MHz channel bandwidth for older X-Series spectrum analyzer models. 
        /// </summary>
        SVideoCompatibility = 5,
        Demod = ADemod,
        outputNormallySwept = SVideo, // SacqToronadoBucketGenerator names
        POS_PEAK = LinVideo, // forces linear scaling (ToronadoVideoOut)
        NEG_PEAK = LogVideo, // forces log scaling
        Pos_IF = 6, // IF outputs and fast-span/zero-span video outputs: nothing else means them
        Neg_IF = 7,
        outputSweptZeroSpan = 8,
        outputSweptFastspan = 9,
        outputRealtimeFastspan = 10,
        DefaultSetting = Off, // SigAcqBaseConfigs default
        Video = SVideo, Video1 = LinVideo, Video2 = LogVideo, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// AnalogOutZeroSpanState
    /// </summary>
    public enum AnalogOutZeroSpanState
    {
        /// <summary>
        /// Numbered by position after Off; a new member added in the middle would renumber the ones
        /// that follow it.
        /// </summary>
        Off = 0,
        ClearThenOn,
        On,
        chopNone = Off, // SacqToronadoBucketGenerator names
        chopZero = ClearThenOn, // video out cleaned, then on
        chopBlank = On,
        Auto = Off, // the default state (ToronadoAnalogDemodControl)
        Default = Off, // SigAcqBaseConfigs
    };

    /// <summary>
    /// AttenRangeType
    /// </summary>
    public enum AttenRangeType
    {
        /// <summary>
        /// Custom is 0, Reference 1, All 2 and Bypass 3, all from their position.
        /// </summary>
        Custom = 0, Reference, All, Bypass,
        Dynamic = Custom, // ranging over start/stop/step values (comb calibration tables)
    };

    /// <summary>
    /// AutoManual
    /// </summary>
    public enum AutoManual
    {
        Manual = 0, Auto,
        MANUAL = Manual, // ResBwSwitchingGain
    };

    /// <summary>
    /// AutoRangingMode
    /// </summary>
    public enum AutoRangingMode
    {
        /// <summary>
        /// Use MPA (ADC) ranging for the dynamic range measurements.
        /// </summary>
        InternalMpaDynamicRange = 0,
        /// <summary>
        /// Use front-end attenuation ranging for the dynamic range measurements.
        /// </summary>
        DirectDynamicRange = 1,
        /// <summary>
        /// This member has no summary, unlike the two before it; its value is 2.
        /// </summary>
        InternalMpaWcdmaAclr = 2,
        Auto_SignalSwitchBox = InternalMpaDynamicRange, Maximum = DirectDynamicRange, Manual = 3, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// AutoSweepTimeRule
    /// </summary>
    public enum AutoSweepTimeRule
    {
        Normal = 0, Off,
        Fast = 2, // SweptBucketsPolicy; nothing above means it
        Accuracy = 3, // auto sweep time for accuracy (CPAAnalyzerManager); nothing above means it, value chosen
    };

    /// <summary>
    /// AuxIFOutType
    /// </summary>
    public enum AuxIFOutType
    {
        /// <summary>
        /// No signal is routed to the rear panel IF Output connector. 
        /// </summary>
        Off = 0,
        /// <summary>
        /// The selected front end IF is routed to the rear panel IF Output connector.
        /// </summary>
        IFOut,
        /// <summary>
        /// Implicit values carry on from IFOut = 1, so LogVideoOut is 2 and ArbIFOut is 3.
        /// </summary>
        LogVideoOut,
        ArbIFOut,
        /// <summary>
        /// The IF (4-7 GHz) is routed to the rear panel IF Output connector. 
        /// </summary>
        HighFreqIFOut,
        /// <summary>
        /// Its value is 5, from its position after HighFreqIFOut = 4.
        /// </summary>
        IF1GHzOut2,
        Disable = Off, // SacqIQConfig
        Normal = IFOut, LOG = LogVideoOut, Minimum = ArbIFOut, // IFMuxSignalRoute (Minimum: the arbitrary IF, which needs the VCO bias)
        Detected = 6, // detected (log video) aux output; code chosen
        InvalidAuxIFOutType = -1, // none chosen yet (FESignalRouteConfig); value chosen
        CFlexIfBw = 7, // aux IF out with the flexible IF bandwidth (SignalPathRole); nothing above means it
    };

    /// <summary>
    /// QUAVIRIXSourceALCLoopBandwidth
    /// </summary>
    public enum QUAVIRIXSourceALCLoopBandwidth
    {
        /// <summary>
        /// This is the only member, so any ALC loop bandwidth setting holds 0.
        /// </summary>
        TBD = 0,
    };

    /// <summary>
    /// QUAVIRIXSourceArbFileAction
    /// </summary>
    public enum QUAVIRIXSourceArbFileAction
    {
        Write = 0, Delete, DeleteAll, Diagnostics,
    };

    /// <summary>
    /// QUAVIRIXSourceCarrierSignalRouting
    /// </summary>
    public enum QUAVIRIXSourceCarrierSignalRouting
    {
        SetLo = 0, SetHi, SetFromBBG,
    };

    /// <summary>
    /// QUAVIRIXSourceCommonState
    /// </summary>
    public enum QUAVIRIXSourceCommonState
    {
        OFF = 0, ON,
    };

    /// <summary>
    /// QUAVIRIXSourceCompletionCriteria
    /// </summary>
    public enum QUAVIRIXSourceCompletionCriteria
    {
        Setup = 0, Armed, PlaybackComplete,
    };

    /// <summary>
    /// QUAVIRIXSourceInputMode
    /// </summary>
    public enum QUAVIRIXSourceInputMode
    {
        Arb = 0, NoiseFeldspar, None, ProcessorIn1, Shared,
    };

    /// <summary>
    /// QUAVIRIXSourceMarkerRouting
    /// </summary>
    public enum QUAVIRIXSourceMarkerRouting
    {
        /// <summary>
        /// Zero means no marker is routed; M1 to M4 take values 1 to 4.
        /// </summary>
        None = 0,
        M1,
        M2,
        M3,
        M4,
        /// <summary>
        /// Unspecified is -1, so it falls outside the 0 to 4 range that M1 to M4 and None cover.
        /// </summary>
        Unspecified = -1,
    };

    /// <summary>
    /// QUAVIRIXSourceOutputMode
    /// </summary>
    public enum QUAVIRIXSourceOutputMode
    {
        Dac = 0, Off, ProcessorOut, Sum,
    };

    /// <summary>
    /// QUAVIRIXSourceRequestType
    /// </summary>
    public enum QUAVIRIXSourceRequestType
    {
        ConfigureArbMemory = 0,
        SetupTimeStepsandGlobalControl,
        SendServiceCommand,
        SWTrigger,
        AbortPlayback,
    };

    /// <summary>
    /// QUAVIRIXSourceServiceCommand
    /// </summary>
    public enum QUAVIRIXSourceServiceCommand
    {

        /// <summary>
        /// Numbering starts at 4, so values 0 to 3 are not assigned. Each later member counts up by
        /// one, so GetCalArraySize is 5 and SetExternalSwitchboxTempCorOn is 35.
        /// </summary>
        GetCalFileMap = 4,
        GetCalArraySize,
        ReadABUSRaw,
        ReadABUSScaled,
        SetIdataInput,
        SetQdataInput,
        SetFeldsparIGain,
        SetFeldsparQGain,
        SetIdacGain,
        SetQdacGain,
        SetIOffset,
        SetQOffset,
        SetVirtualGain,
        SetTargetRmsAtSpitfire,
        SetFrequencyOffset,
        SetImbalance,
        ClearCalOverrides,
        GetIdataInput,
        GetQdataInput,
        GetFeldsparIGain,
        GetFeldsparQGain,
        GetIdacGain,
        GetQdacGain,
        GetIOffset,
        GetQOffset,
        GetTargetRmsAtSpitfire,
        GetImbalance,
        WriteDataToSrcEeprom,
        ReadDataFromSrcEeprom,
        ReloadSourceCalibrationDatafromDatabase,
        ClearCacheCalData,
        /// <summary>
        /// Adding a member in the middle of this list would shift every command code after it.
        /// </summary>
        SetExternalSwitchboxTempCorOn
    };

    /// <summary>
    /// QUAVIRIXSourceTriggerType
    /// </summary>
    public enum QUAVIRIXSourceTriggerType
    {
        /// <summary>
        /// The values run from None = 0 to SegmentSingle = 7 and SegmentContinuouse = 8, by
        /// position.
        /// </summary>
        None = 0, SingleNoRetrigger, SingleBufferedTrigger, SingleRestart, ContinuousFreeRun, ContinuousTriggerAndRun, ContinuousResetAndRun, SegmentSingle, SegmentContinuouse
    };

    /// <summary>
    /// CalibrationType
    /// </summary>
    public enum CalibrationType
    {
        /// <summary>
        /// Scalar is 0 and Vector is 1.
        /// </summary>
        Scalar = 0, Vector,
    }

    /// <summary>
    /// CaptureBitPackingEnum
    /// </summary>
    public enum CaptureBitPackingEnum
    {
        /// <summary>
        /// IQ data is not compressed.
        /// </summary>
        None = 0,
        /// <summary>
        /// Pack IQ as 16 bit signed data format before transferring to host.
        /// </summary>
        Pack32Bits,
        /// <summary>
        /// Pack IQ as 32 bit float  data before transferring to host.
        /// </summary>
        Pack64Bits,
        /// <summary>
        /// Determine bit packing based on model
        /// </summary>
        Auto,
        CaptureBitPacking_PackMSB = None, // SacqIQConfig default: no packing, as the IQ pairs request
    };

    /// <summary>
    /// CaptureType
    /// </summary>
    public enum CaptureType
    {
        /// <summary>
        /// The values 0 to 2 follow declaration order.
        /// </summary>
        IQPairs = 0,
        PowerAccumulation,
        PhaseMagnitude
    };

    /// <summary>
    /// ChannelFilterShapeEnum
    /// </summary>
    public enum ChannelFilterShapeEnum
    {
        /// <summary>
        /// By position, Custom is 6, Rectangular is 8 and EtsiLmrAcp is 10.
        /// </summary>
        None = 0,
        RaisedCosine,
        RootCosine,
        ShortNyquist,
        RootShortNyquist,
        Gaussian,
        Custom,
        Shared,
        Rectangular,
        ZeroSpanChannelFilter,
        EtsiLmrAcp,
        ChannelFilter_Off = None, // SacqIQConfig
    };

    /// <summary>
    /// ChannelFilterTapMode
    /// </summary>
    public enum ChannelFilterTapMode
    {
        /// <summary>
        /// These have explicit values, so reordering the lines does not change them.
        /// </summary>
        Real = 0,
        Complex = 1
    };

    /// <summary>
    /// CommandType
    /// </summary>
    public enum CommandType
    {
        /// <summary>
        /// The values 0 to 5 follow declaration order.
        /// </summary>
        SaveCorrectionSetup = 0,
        MeasureCorrection,
        DeleteCorrectionStates,
        DeleteCorrectionSet,
        ListCorrections,
        IdentifyCalibrator
    }

    /// <summary>
    /// CompatibleSourcesRequestType
    /// </summary>
    public enum CompatibleSourcesRequestType
    {
        /// <summary>
        /// By position, ReleaseAll is 7.
        /// </summary>
        CompatibleSourcesList = 0, ScanInterfaces, ValidateVisaAddress, ScanInternal, ScanUSBDevices, ScanGpibDevices, ScanLanDevices, ReleaseAll,
        GetList = CompatibleSourcesList, ValidateAddress = ValidateVisaAddress, ScanInternalSources = ScanInternal,
        ScanUSB = ScanUSBDevices, ScanGpib = ScanGpibDevices, ScanLan = ScanLanDevices,
    }

    /// <summary>
    /// DemodType
    /// </summary>
    public enum DemodType
    {
        /// <summary>
        /// AM is 0, FM 1 and PM 2.
        /// </summary>
        AM = 0,
        FM,
        PM
    };

    /// <summary>
    /// DetectorMode
    /// </summary>
    public enum DetectorMode
    {
        /// <summary>
        /// By position, QuasiPeak is 6 and CcEmiAverage is 11.
        /// </summary>
        Average = 0,
        Peak,
        Pit,
        Sample,
        RosenFell,
        MaxMin,
        QuasiPeak,
        RmsAvg,
        EmiAvg,
        CcEmiPeak,
        CcEmiPit,
        CcEmiAverage,
        /// <summary>
        /// The program's names for the same detectors: the normal detector is RosenFell, the
        /// positive detector is Peak.
        /// </summary>
        Normal = RosenFell,
        Positive = Peak,
        /// <summary>
        /// The swept buckets policy's names: the negative detector is Pit, the EMI detectors are
        /// QPAverage (QuasiPeak), EmiRMSAverage (RmsAvg), EmiAverage (EmiAvg), and the
        /// EmiPositive/EmiPit/EmiParametricAverage trio the CcEmi ones.
        /// </summary>
        Negative = Pit,
        QPAverage = QuasiPeak,
        EmiRMSAverage = RmsAvg,
        EmiAverage = EmiAvg,
        EmiPositive = CcEmiPeak,
        EmiPit = CcEmiPit,
        EmiParametricAverage = CcEmiAverage,
        /// <summary>
        /// Plain RMS (power average) detector, apart from the EMI RMS-average one.
        /// </summary>
        RMS = 12,
        Detector_RMS = RmsAvg, // the CISPR RMS-average detector (CISPRRules)
        Qpd = QuasiPeak,
        MaxPeak = Peak, MinPeak = Pit, AutoPeak = RosenFell, DetectionMean = Average, SAMPLE = Sample, DETECTOR_POS_PEAK = Peak, DETECTOR_AVG_SAMPLE = Sample, DETECTOR_NEG_PEAK = Pit, DETECTOR_PEAK_SPL_PTP = RosenFell, DETECTOR_AVG_LINEAR = Average, DETECTOR_AVG_POWER = RMS, DETECTOR_RMS = RmsAvg, MAX_AVG_DETECT = QuasiPeak, MIN_AVG_DETECT = EmiAvg, // the digital IF and interpolator names (SigAcq)
        None = -1, ExtendedMaxPeak = 1000, ExtendedMinPeak = 1001, DETECTOR_AVG_SAMPLE_2 = 1002, DETECTOR_NEG_PEAK_2 = 1003, DETECTOR_AVG_NEGPEAK = 1004, // detectors nothing else means (SigAcq); values chosen
        DetectorMode_Normal = Normal, NORMAL = Normal, AVERAGE = Average, POSITIVE_PEAK = Peak, NEGATIVE_PEAK = Pit, UNDEFINED = None, // noise correction names
        PeakNegative = QuasiPeak, // RFPreselNoiseCorrectionCompensator applies its QPD offset for it
        PEAKED_SAMPLE = 1005, REAL = 1006, NEGATIVE_PEAKVBW = 1007, WIDE_PEAK = 1008, // NoiseCorrectionCompensatorBase detectors nothing else means; values chosen
    };

    /// <summary>
    /// DigIFType
    /// </summary>
    public enum DigIFType
    {
        /// <summary>
        /// NBAND is 0 and WBAND is 1.
        /// </summary>
        NBAND = 0,
        WBAND
    };

    /// <summary>
    /// DirectSourceControlRequestType
    /// </summary>
    public enum DirectSourceControlRequestType
    {
        /// <summary>
        /// The values 0 to 9 follow declaration order; RfOuptutOn is 5.
        /// </summary>
        SetupCW = 0, SetupStepSweep, SetupListSweep, Step, Retrace, RfOuptutOn, RfOutputOff, Preset, TestConnection, SetupComb,
    }

    /// <summary>
    /// EMIDetector
    /// </summary>
    public enum EMIDetector
    {
        /// <summary>
        /// QPD is 0 and PwrAvg is 7, by position.
        /// </summary>
        QPD = 0, EMIAvg, RMSAvg, Peak, Pit, Sample, VoltAvg, PwrAvg,
    };

    /// <summary>
    /// This enum has no summary. Its three values are set explicitly.
    /// </summary>
    public enum EMIRBWTypes
    {
        /// <summary>
        /// The value 0 is the default for an uninitialised field of this type.
        /// </summary>
        Gaussian6dB = 0,
        Gaussian3dB = 1,
        Tukey6dB = 2,
    }

    /// <summary>
    /// EmiBand
    /// </summary>
    public enum EmiBand
    {
        /// <summary>
        /// EMI_BAND_A is 0 and EMI_BAND_E is 4.
        /// </summary>
        EMI_BAND_A = 0, EMI_BAND_B, EMI_BAND_C, EMI_BAND_D, EMI_BAND_E,
        CDPulsed, CDMicroPulsed, // the pulsed band C/D settings the digital IF names
        Invalid = -1, // no EMI band set (SigAcqBaseConfigs); value chosen
        EmiA = EMI_BAND_A, EmiB = EMI_BAND_B, EmiC = EMI_BAND_C, EmiD = EMI_BAND_D, EmiE = EMI_BAND_E, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// ExtTrigOutGate
    /// </summary>
    public enum ExtTrigOutGate
    {
        /// <summary>
        /// None is 0, GateArm 1 and GateTrig 2.
        /// </summary>
        None = 0, GateArm, GateTrig,
        SHARED_CC_XTO_NONE = None, // SharedTriggerManager names
        SHARED_CC_XTO_ARM = GateArm,
        SHARED_CC_XTO_TRIG = GateTrig,
    };

    /// <summary>
    /// ExternalCombCalibrationCorrectionStatus
    /// </summary>
    [Flags]
    public enum ExternalCombCalibrationCorrectionStatus : ulong
    {
        /// <summary>
        /// The status is okay and the calibration measurement should is in synch.
        /// </summary>
        StatusOkay = 0x0,

        /// <summary>
        /// There is a problem with the low noise configuration state the measurement was made with.
        /// </summary>
        UnknownState = 0x2,

        /// <summary>
        /// The port use to measure and use the calibration is not the same.
        /// </summary>
        PortMismatch = 0x4,

        /// <summary>
        /// The frequency used to measure and use the calibration is not the same.
        /// </summary>
        FrequencyMismatch = 0x8,

        /// <summary>
        /// The internal IF used to measure and use the calibration is not the same.
        /// </summary>
        IFTypeMismatch = 0x10,

        /// <summary>
        /// The local oscillator mode used to measure and use the calibration is not the same.
        /// </summary>
        LOModeMismatch = 0x20,

        /// <summary>
        /// The internal preamp configuration used to measure and use the calibration is not the same.
        /// </summary>
        PreAmpModeMismatch = 0x40,

        /// <summary>
        /// The DC coupled configuration used to measure and use the calibration is not the same.
        /// </summary>
        DCCoupledMismatch = 0x80,

        /// <summary>
        /// The Hardware Switch Bypass used to measure and use the calibration is not the same.
        /// </summary>
        LowBandSwitchBypassMismatch = 0x100,

        /// <summary>
        /// The mechanical attenuator values used to measure and use the calibration is not the same.
        /// </summary>
        MechanicalAttenuatorMismatch = 0x200,

        /// <summary>
        /// The electrical attenuator value used to measure and use the calibration is not the same.
        /// </summary>
        ElectricalAttenuatorMismatch = 0x400,

        /// <summary>
        /// The 2nd input attenuation value used to measure and use the calibration is not the same.
        /// </summary>
        SecondInputAttenuatorMismatch = 0x800,

        /// <summary>
        /// The IF attenuation value used to measure and use the calibration is not the same.
        /// </summary>
        IFAttenuatorMismatch = 0x1000,

        /// <summary>
        /// Image Shift configuration used to measure and use the calibration is not the same.
        /// </summary>
        ImageShiftTypeMismatch = 0x2000,
        Good = StatusOkay, InvalidPortSelection = PortMismatch, InvalidFrequencyPoint = FrequencyMismatch, InvalidIFType = IFTypeMismatch, InvalidLOMode = LOModeMismatch, InvalidPreAmpMode = PreAmpModeMismatch, // ExternalCombCalibration* names
        MissmatchDCCoupling = DCCoupledMismatch, MissmatchLowBandSwitchBypass = LowBandSwitchBypassMismatch, MismatchImageShiftType = ImageShiftTypeMismatch,
        InvalidMechAttenRange = MechanicalAttenuatorMismatch, InvalidElecAttenRange = ElectricalAttenuatorMismatch, InvalidSecondInputAttenRange = SecondInputAttenuatorMismatch, InvalidIFAttenRange = IFAttenuatorMismatch,
        MismatchImageShiftFrequency = 0x4000, // the image shift frequency differs; nothing above means it (next free bit)
    };

    /// <summary>
    /// ExternalReferenceLockBWType
    /// </summary>
    public enum ExternalReferenceLockBWType
    {
        /// <summary>
        /// Narrow is 0, Wide 1 and XWide 2.
        /// </summary>
        Narrow = 0, Wide, XWide,
        Low = Narrow, Medium = Wide, High = XWide, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// ExternalSignalInput
    /// </summary>
    public enum ExternalSignalInput
    {
        /// <summary>
        /// Selects no front end analog input.
        /// </summary>
        RFInputOutputOff = -1,
        /// <summary>
        /// RF input 0 is selected as the analog input.
        /// </summary>
        RFInputOutput0 = 0,

        /// <summary>
        /// RF input 1 is selected as the analog input.
        /// </summary>
        RFInputOutput1,

        /// <summary>
        /// RF input 2 is selected as the analog input.
        /// </summary>
        RFInputOutput2,

        /// <summary>
        /// RF input 3 is selected as the analog input.
        /// </summary>
        RFInputOutput3,

        /// <summary>
        /// RF input 4 is selected as the analog input.
        /// </summary>
        RFInputOutput4,

        /// <summary>
        /// RF input 5 is selected as the analog input.
        /// </summary>
        RFInputOutput5,

        /// <summary>
        /// RF input 6 is selected as the analog input.
        /// </summary>
        RFInputOutput6,

        /// <summary>
        /// RF input 7 is selected as the analog input.
        /// </summary>
        RFInputOutput7,
        ExtMixer = 8, // the external mixer on the external RX input switch (CompensatorConfiguration); nothing above means it
    };

    /// <summary>
    /// ExternalSwitchBoxPreampLevel
    /// </summary>
    public enum ExternalSwitchBoxPreampLevel
    {
        /// <summary>
        /// The values are explicit and not contiguous, so a cast from an arbitrary int may land on
        /// a name that is not defined.
        /// </summary>
        Off = 0,
        Mid = 25,
        Full = 50,
        Max = 99,
    };

    /// <summary>
    /// ExternalSwitchBoxTddMode
    /// </summary>
    public enum ExternalSwitchBoxTddMode
    {
        /// <summary>
        /// Fdd is 0 and TddRx is 3.
        /// </summary>
        Fdd = 0, Tdd, TddTx, TddRx,
    };

    /// <summary>
    /// FpgaCapability
    /// </summary>
    [Flags]
    public enum FpgaCapability
    {
        /// <summary>
        /// A flags enum: combine with |. NotApplicable = 0 means no bits are set, so a
        /// HasFlag(NotApplicable) test is always true.
        /// </summary>
        NotApplicable = 0x00000000,
        FullTDSEngine = 0x00000001,
        /// <summary>
        /// Both engine bits set gives 0x3.
        /// </summary>
        EnhancedChirpEngine = 0x00000002,
        FMTTriggerMode2 = 0x00000004, // capability named by its string (SystemDelayCompensator)
    };

    /// <summary>
    /// FreqConversionMode
    /// </summary>
    public enum FreqConversionMode
    {
        /// <summary>
        /// Auto is 0 and PreferDoubleAcquisition is 3.
        /// </summary>
        Auto = 0, PreferHighSide, PreferLowSide, PreferDoubleAcquisition,
    };

    /// <summary>
    /// FrequencyCountAccuracy
    /// </summary>
    public enum FrequencyCountAccuracy
    {
        /// <summary>
        /// Normal is 0 and HighAccuracy is 1.
        /// </summary>
        Normal = 0, HighAccuracy,
        FreqCountAccuracyHigh = HighAccuracy,
    };

    /// <summary>
    /// FrequencyReferenceLockStatus
    /// </summary>
    public enum FrequencyReferenceLockStatus
    {
        /// <summary>
        /// Each locked and unlocked pair takes consecutive values: 0 and 1, 2 and 3, 4 and 5.
        /// </summary>
        FreqRefLocked = 0, FreqRefUnLocked, RefOsc100MHzLocked, RefOsc100MHzUnlocked, SecondLO4800MHzLocked, SecondLO4800MHzUnlocked,
        Locked = FreqRefLocked, Unlocked = FreqRefUnLocked,
        Ref100MHzLocked = RefOsc100MHzLocked, Ref100MHzUnlocked = RefOsc100MHzUnlocked,
        // The 100 MHz reference is a VCXO; "inclusive lock range" is its in-lock report at start-up.
        VcxoLocked = RefOsc100MHzLocked, VcxoUnlocked = RefOsc100MHzUnlocked, InculusiveLockRange = RefOsc100MHzLocked,
        SecondLOLocked = SecondLO4800MHzLocked, SecondLOUnlocked = SecondLO4800MHzUnlocked, SecondLOUnLocked = SecondLO4800MHzUnlocked,
        LockLatched = SecondLO4800MHzLocked,
        Unknown = 6, // lock state not known yet (GenovaFrequencyReferenceCube at init); nothing above means it, value chosen
        None = Unknown, // no status read yet (PhysicsStatusManager)
        FreerunningWithLockedMemory = 7, // reference lost, oscillator holds the last locked tune (PhysicsStatusManager); value chosen
    };

    /// <summary>
    /// FrequencyReferenceType
    /// </summary>
    public enum FrequencyReferenceType
    {
        /// <summary>
        /// The values 0 to 3 follow declaration order.
        /// </summary>
        InternalFrequencyReference = 0, ExternalFrequencyReference, AutoExternalFrequencyReference, ExternalPulseFrequencyReference,
        Internal = InternalFrequencyReference, InternalRef = InternalFrequencyReference, InternalReference = InternalFrequencyReference,
        // No external reference detected: the internal timebase is in use.
        NoFrequencyReference = InternalFrequencyReference,
        External = ExternalFrequencyReference, ExternalRF = ExternalFrequencyReference, ExternalRFReference = ExternalFrequencyReference, ExternalReference = ExternalFrequencyReference,
        ExternalPPS = ExternalPulseFrequencyReference, ExternalPRef = ExternalPulseFrequencyReference, ExternalPulseReference = ExternalPulseFrequencyReference,
        Comb = 4, WaveGuide = 5, // comb and waveguide references (SignalPathRole); nothing above means them
        InternalRefFromOutputConnector = InternalFrequencyReference, // the program's name: internal reference, also given out on the connector
    };

    /// <summary>
    /// GateCompensationMode
    /// </summary>
    public enum GateCompensationMode
    {
        /// <summary>
        /// Off is 0, Settling 1 and GDelay 2.
        /// </summary>
        Off = 0, Settling, GDelay,
        InputGateSetting = Off, AverageLineWidth = 3, Peak2PeakMatching = 4, // SweptBucketsPolicy: use the gate as given (no compensation); the two matching methods nothing above means
    };

    /// <summary>
    /// GateHoldOffMode
    /// </summary>
    public enum GateHoldOffMode
    {
        /// <summary>
        /// Auto is 0, which is the default for an uninitialised field.
        /// </summary>
        Auto = 0, Manual,
    };

    /// <summary>
    /// GateMethod
    /// </summary>
    public enum GateMethod
    {
        /// <summary>
        /// The indentation has no effect; LO is 1 and Video is 2.
        /// </summary>
        None = 0,
            LO,
            Video,
        Trigger, Untriggered, Software, Sample, Source, External, Internal, Both, ChirpGate, // the LO segment and digitizer gating the HADS objects name
        gateControlATC = LO, // gated-LO sweep: no sweep-end check, no capture timeout (SacqToronadoBucketGenerator)
        INTERNAL_GATE = Internal,
        GateMethodPulse = Internal, // internally timed gate pulse (SacqToronadoFreqCountGenerator)
        Disabled = None, VideoDemod = Video, // SigAcq names (ToronadoGate, SacqToronadoIQGenerator)
        FreeRun = None, // names SweptBucketsPolicy/SignalPathRole use
        none = None, Softgate = Software, // Synthesizer, VCOSynthesizer
        Backup = 100, Analog, TG, ShortGateSegment2, Latching, BandPass, // LO gate methods of the synthesizers that nothing above means; values chosen
        Gated = LO, // the gated-LO sweep SweptBucketsPolicy names
        SSM = 1200, SingleSweep = SSM, // single sweep mode of the synthesizer gate (SignalPathRole, CrusherPretuneDAC); nothing above means it
    };

    /// <summary>
    /// GateRecoveryMode
    /// </summary>
    public enum GateRecoveryMode
    {
        /// <summary>
        /// Auto is 0 and Manual is 1.
        /// </summary>
        Auto = 0, Manual,
    };

    /// <summary>
    /// GateSlope
    /// </summary>
    public enum GateSlope
    {
        /// <summary>
        /// Positive is 0 and Negative is 1.
        /// </summary>
        Positive = 0, Negative,
    };

    /// <summary>
    /// GateSource
    /// </summary>
    public enum GateSource
    {
        /// <summary>
        /// By position, PxiTrig0 is 14, PxiTrig7 21 and ProtocolEvent2 28.
        /// </summary>
        None = 0, Line, Video, ExtFront, ExtRear, RFBurst, Period, TV, CPU, WBBurst, QUAVIRIXSource, ProtocolChanDetection, ProtocolFrameDataAligned, ProtocolEvent, PxiTrig0, PxiTrig1, PxiTrig2, PxiTrig3, PxiTrig4, PxiTrig5, PxiTrig6, PxiTrig7, ProtocolEventPusch, ProtocolEventPucch, ProtocolEventPrach, ProtocolEventSRS, ProtocolEventBadCRC, ProtocolEvent1, ProtocolEvent2,
        GateSourceTrigger = CPU, // gate started by software once the trigger is verified (SacqToronadoFreqCountGenerator)
        OutputA = None, Disabled = None, CpuControl = CPU, Frame = Period, BurstCarrier = RFBurst, External1 = ExtFront, External2 = ExtRear, Magnitude = Video, // SigAcq names (SacqGateConfig, ToronadoGate)
        ASGen = 1000, DebugPortJ3j4 = 1001, DebugPortJ3 = 1002, DebugPortJ2 = 1003, DebugPortJ1 = 1004, DebugPortJ0 = 1005, BlockingTrigInDPort4 = 1006, BlockingTrigInDPort3 = 1007, WBBurstTrig = 1008, // gate sources nothing else means (ToronadoGate); values chosen, DebugPortJ3j4..WBBurstTrig consecutive as ToronadoGate needs
        FRAME_TRIGGER = Frame, // SAAifSignalRouteLite
        ZspanGate = 1100, // zero-span gate (SAAifSignalRouteEconUW); value chosen
        Internal = CPU, // the internally (CPU) timed gate (SweptBucketsPolicy)
        Immediate = None, // no gating: the program sets it as the base setting
    };

    /// <summary>
    /// GateType 
    /// </summary>
    public enum GateType
    {
        /// <summary>
        /// A controlled slice of time that waits for a selected edge and starts gated events after a specified delay.
        /// </summary>
        Edge = 0,
        /// <summary>
        /// Specifies a controlled slice of time that can start on a selected edge and stop on an adjacent one.
        /// </summary>
        Level,
        Fractional, SAcq, Pulse, // gate types the HADS LO segments name
        Internal = Level, // internal gate: level gating (ToronadoGate)
        EdgeTriggered = Edge, LevelTriggered = Level, // VCOSynthesizer
        Positive = 100, Negative, Backup, Ungated, Trigger, Straddle, Standard, NoType, Gate, // gate types the synthesizers and SweptBucketsPolicy name that nothing above means; values chosen
    };

    /// <summary>
    /// IFAttenRangeType
    /// </summary>
    public enum IFAttenRangeType
    {
        /// <summary>
        /// Custom is 0 and All is 4.
        /// </summary>
        Custom = 0, Default, HighGain, LowGain, All,
        Dynamic = Custom, // ranging over start/stop/step values (comb calibration tables)
    };

    /// <summary>
    /// IFMuxInput
    /// </summary>
    public enum IFMuxInput
    {
        /// <summary>
        /// InternalSaFe is 0, ExternalMixerIF 1 and IFMuxInOff 2.
        /// </summary>
        InternalSaFe = 0, ExternalMixerIF, IFMuxInOff,
        Normal = InternalSaFe, LinearInput = InternalSaFe, SwitchPath = InternalSaFe, // the internal front end IF (IFMuxSignalRoute, SAFecSignalRoute*)
        AltIn = ExternalMixerIF, // the alternate (external mixer) input
        DirectIn = 3, NoiseInput = 4, T_RFIO = 5, HighSpeedIFFilter = 6, // mux inputs nothing above means; codes chosen
        InvalidIFMuxInput = -1, // none chosen yet (FESignalRouteConfig); value chosen
    };

    /// <summary>
    /// IFMuxOutput	
    /// </summary>
    public enum IFMuxOutput
    {
        /// <summary>
        /// NarrowBandOut is 0, WideBandOut 1 and IFMuxOutOff 2.
        /// </summary>
        NarrowBandOut = 0, WideBandOut, IFMuxOutOff,
        NormalNominalIF = NarrowBandOut, AlternateWBIF = WideBandOut, // IFMuxSignalRoute
        Minimum = 3, // the alternate narrow IF output; code chosen
        InvalidIFMuxOutput = -1, // none chosen yet (FESignalRouteConfig); value chosen
    };

    /// <summary>
    /// IFMuxRFBurstTrigOut
    /// </summary>
    public enum IFMuxRFBurstTrigOut
    {
        /// <summary>
        /// Off is 0 and Reserved is 3.
        /// </summary>
        Off = 0, Trig1, Trig2, Reserved,
        IF = Trig1, Log = Trig2, // the RF burst trigger taken from the IF or the log detector (IFMuxSignalRoute); chosen
    };

    /// <summary>
    /// IFTypes
    /// </summary>
    public enum IFTypes
    {
        /// <summary>
        /// By position, DIF10MHz is 4 and DirectIF is 8.
        /// </summary>
        AutoIF = 0, NarrowBandIF, WideBandIF, MediumBandIF, DIF10MHz, DIF25MHz, AuxiliaryWideBandIF, ExternalWideBandIF, DirectIF,
        Zero, Unknown, SAW, If250, If250Low, If10p7, If322p4, If322p15, // IF paths the flatness cal files key on
        Wideband65, IFCoarse, ClassicNarrow, Vid, UWB160RL, UWB320RL, OneGHzWideIFLowSideBand, IFVideo, IFNarrow, IFFull, LogPWR, RF_7TO12GHZ, // IF paths the gain compensators key on
        aif, AlternateNarrow, Analog, AuxHi, AuxWB, AuxWBand, BasebandEMC, BW100kHz, BW1MHz, BW3MHz, BW7MHz, BW7MHzCustomRBW, Dif10FM, DIF40, Dif40, DifferentialEMC, DIRECT, Direct, Div40, DualIF, DualWide_High, DualWide_Low, External321MHzRef, ExternalIF, FOURHUNDRED_AND_TWENTYONEMHZ24BIT_IF, FOURHUNDRED_AND_TWENTYONEMHZ_IF, FRA, Hi, HighestIF, hz300, IF1, IF_1_2K, IF_1_Bypass, IF_461, IF_A, IF_HRPSA00, IF_HRPSA08, IF_HRPSA30, IF_HRPSAToronadoIQ, IFDirect, IFEmc, IFWide, ILF1, ILF2, ILF3, ILF6, ILF7, ILF8, IQ, IQHC, Lo, LowNoiseNarrow, Medium, MedLow, MidBand, Narrow, NarrowBand, NarrowbandIF, NarrowLow, NarrowLow_BWExt, NarrowLow_BWExt_Bypass, NarrowLow_Bypass, NOM_BW, None, Normal, NORMAL, Primary, SecondWide, SED, SlaveBurstFFTMb, SpectralAnalysisBypass, Standard, StandardNarrow, SuperNarrow, SweptIF, SweptLNB, TDS, UnConfigured, VideoOut, WB, WBIF, Wide, WideBand, WideLow, WideLow_BWExt, WideLow_Bypass, WideNarrow, WindowingHi, Zero20M, Zero300MDirect, Zero40KDirect, ZeroSpan, ZSPAN_0, // IF paths the HADS hardware objects name
        RF_1TO6GHZ, // ADC capture IF types of SacqToronadoAdcGenerator; nothing else means them
        RF_1TO6GHZ_1X,
        RF_1TO6GHZ_EXT,
        BASEBAND_NARROW,
        BASEBAND_WIDE,
        LuMax50, // the high-speed IF filter / direct conversion path (SAFecSignalRoute); nothing else means it
        // RF preselector LO nulling IF paths (RFPreselLONullingValue): the 2.1 and 2.2 GHz IFs with their 1.2 MHz
        // and 182 kHz filters, the 21.4 MHz and 321.4 MHz IFs and a variable IF; nothing else means them.
        IF_2_1e9_1_2Mhz, IF_2_1e9_182Khz, IF_2pt2e9_1_2Mhz, IF_2pt2e9_182Khz, IF_21pt4e6, IF_321pt4e6, Variable,
        StandardWide, ArbitrateStandardWide, ExtendedWide, ALLPurpose, NB, NB_EX, WB_DD, FlexIFBW, MB, BC21, FC21, CENTER_IF, SignalID, // IF types SignalPathRole/AnticPhysicsPlatform/PreviewSweepParameters name; nothing above means them (AnticPhysicsPlatform keys a dictionary on them, so they stay distinct)
    };

    /// <summary>
    /// IMLONullingMode
    /// </summary>
    public enum IMLONullingMode
    {
        /// <summary>
        /// Off is 0 and LO is 3.
        /// </summary>
        Off = 0, Auto, IM, LO,
    };

    /// <summary>
    /// IQStreamingState
    /// </summary>
    public enum IQStreamingState
    {
        /// <summary>
        /// Off is 0, IQStreaming 1 and TestPattern 2.
        /// </summary>
        Off = 0, IQStreaming, TestPattern,
        Disabled = Off, // SacqIQConfig
    };

    /// <summary>
    /// ImageProtectMode
    /// </summary>
    public enum ImageProtectMode
    {
        /// <summary>
        /// The values 0 to 4 follow declaration order.
        /// </summary>
        Off = 0,
        ImageShift, 
        LOShift,
        EnhancedImageShift, 
        EnhancedLOShift,
        NotEnabled = Off, SinglePeakPreservAutoIF = LOShift, MultiPeakProgAutoIF = EnhancedLOShift, PreselectedPeakPreservAutoIF = ImageShift, EnhancedMultiPeakProgAutoIF = EnhancedImageShift, // SoftwarePreselectionConfig: the image-shifting modes are the *ImageShift ones, the multi-peak (enhanced) modes the Enhanced* ones
        OFF = Off, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// ImageProtectedTraceMode
    /// </summary>
    [Flags]
    public enum ImageProtectedTraceMode
    {
        /// <summary>
        /// These bits can be combined, for example ClearWrite | Average = 0x09. There is no zero
        /// member, so a value of 0 has no name.
        /// </summary>
        ClearWrite = 0x01, 
        MaxHold = 0x02,
        MinHold = 0x04,
        Average = 0x08,
        Normal = 0x10, Positive = 0x20, Negative = 0x40, Sample = 0x80, // detector traces the program (CPAAnalyzerManager) keys client buffers by; nothing above means them, values chosen
    };

    /// <summary>
    /// ImageShiftFrequency
    /// </summary>
    public enum ImageShiftFrequency
    {

        /// <summary>
        /// The values 0 to 4 are explicit.
        /// </summary>
        None = 0,
        FirstIF = 1,
        ThreeTwentyTwoPtFive = 2,
        NineNineTwoTwoPtFive = 3,
        Custom = 4,
        /// <summary>
        /// Shifts the HADS preselection and sweep segments name: the alternate mixer input
        /// and 4825.0 MHz.
        /// </summary>
        AlternateMixerInput,
        FourEightTwoFiveZero,
        OffsetNone = None, Default = None, // FESignalRouteConfig, VWCarrierHopRam
        Plus3225MHzSide = ThreeTwentyTwoPtFive, ImageShift_3_225GHz = ThreeTwentyTwoPtFive, Shift300MHz = ThreeTwentyTwoPtFive, // the 322.5 MHz shift (IFMux/MoMux/SAFec routes)
        ImageShift_99_225GHz = NineNineTwoTwoPtFive, // the 992.25 MHz shift (MoMuxSignalRoute)
        Minus3225MHzSide = 1100, Alternate6225MHz = 1101, Image3 = Alternate6225MHz, // shifts nothing above means (IFMux/VW routes); values chosen
        none = None, ImageShiftOffDefault = None, // names of no image shift
        IFFrequency = Custom, // shift by a given frequency (ExternalCombCalibrationStateComparer)
        Set322MHz = ThreeTwentyTwoPtFive, // as UserSweepTypeEnum.Set322MHz
        Set25MHz = 7, SetSweep0 = 8, // the 25 MHz and 0 Hz image shift sweeps of FreqRespCompensator; nothing above means them
        IF = FirstIF, LO = AlternateMixerInput, // HWCapabilitiesContainer: the IF and LO image shift types
        Scarlet = 1110, MoMux = 1111, // the Scarlet and MoMux image shift types of HWCapabilitiesContainer; nothing above means them, values chosen
        CGCWidth = 1121, TwiceCGCWidth = 1122, ThreeTimesCGCWidth = 1123, // shifts of one, two and three CGC widths: the 1XGC/2XGC/3XGC wideband rows of LowNoiseSAGainCompensator; nothing above means them, values chosen
        NO_SHIFT = None, // names SweptBucketsPolicy/SignalPathRole use
        YTO_A = 1130, YTO_C = 1131, YTO_D = 1132, // the YTO band A/C/D factor tables of DDSSynthesizer; nothing above means them, values chosen
        _322_5_MHz = ThreeTwentyTwoPtFive, _992_25_MHz = NineNineTwoTwoPtFive, _485_MHz = AlternateMixerInput, // VDubbyaMultiplier: its shift->mixer state switch pairs these as SoftwarePreselectionConfig pairs ThreeTwentyTwoPtFive/NineNineTwoTwoPtFive/AlternateMixerInput
        Auto = 1102, BEST_SETTING = 1103, COMB_MOD = 1104, // Roles image shift choices nothing above means; values chosen
    }
    ;

    /// <summary>
    /// LISNPEarth
    /// </summary>
    public enum LISNPEarth
    {
        /// <summary>
        /// GRO is 0 and FLO is 1.
        /// </summary>
        GRO = 0, FLO,
        EMI_FILTER = GRO, // RFPreselInputControl: earth through the EMI filter
        NONE = 2, // not set (SignalPathConfiguration); value chosen
    };

    /// <summary>
    /// LISNTransceiverMode
    /// </summary>
    public enum LISNTransceiverMode
    {
        /// <summary>
        /// Normal is 0 and High_Z is 1.
        /// </summary>
        Normal = 0, High_Z,
        CM_INJECTION = Normal, CM_MEASUREMENT = High_Z, // RFPreselInputControl names
        None = 2, // not set (SignalPathConfiguration); value chosen
    };

    /// <summary>
    /// LISNType
    /// </summary>
    public enum LISNType
    {
        /// <summary>
        /// OFF is 0 and ENV216 is 6.
        /// </summary>
        OFF = 0, TWOP, FOURP, ESH3Z5, ESH2Z5, ENV4200, ENV216,
        NONE = OFF, IEEE_L1_L2 = TWOP, // RFPreselInputControl names: no LISN, the two-line LISN
        None = OFF, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// LISNUserPortDirection
    /// </summary>
    public enum LISNUserPortDirection
    {
        /// <summary>
        /// Input is 0 and Output is 1.
        /// </summary>
        Input = 0, Output,
        ELECTRICAL = Output, // RFPreselInputControl: the port drives the LISN lines
        Uninitialized = -1, // not set (SignalPathConfiguration); value chosen
    };

    /// <summary>
    /// LOMode
    /// </summary>
    public enum LOMode
    {
        /// <summary>
        /// No values are given, so SLN is 0 and DLM is 12; the default value of a field of this
        /// type is SLN.
        /// </summary>
        SLN, SLW, DLN, DLW, SLM, LNW, FLL, WBM, WBW, XO, CIA, SLO, DLM,
        Ultra, UltraA, Fast, Res, I, X, Value, DdsSrN, DdsSrC, DdsSrV, DdsSrW, DdsSrB, DdsSrX, // LO modes the HADS synthesizers name
        Fundamental, YTFSingle, YTFMulti, Normal = SLN, PResel = YTFMulti + 2, NormalPhaseNoise, DerivedLoFast, NormalNoDither, External, FixedYIG, LNPLL, LockNone, Tek, WCB,
        DefaultLOMode = SLN,
        CW = Normal, // fixed (continuous wave) tune of one LO frequency, as the LO alignments tune (Alignment): the synthesizer's normal (narrow) single loop
        CW_MODE = CW, // DoubleVCOSynthesizerCubeRev1
        // LO modes of the synthesizer families (Wallaby VCO, Crusher, DDS, YTO, double VCO) that nothing above means; values chosen, from 100.
        // The VCO synthesizer's loop modes are the request's single/dual loop modes under the loop controller's names (it
        // takes the request's mode into its segments): narrow = SE, wide = AF (single loop) / CF (dual loop).
        SingleLoopSE = SLN, SingleLoopAF = SLW, DualLoopSE = DLN, DualLoopCF = DLW,
        SSB = 104, Dual, Micro, // VCOSynthesizer, VCOSynthLODataAcqSegment
        Wide = SLW, Mid = SLM, SlowLock = Micro + 3, FastLock, // CrusherVCOSynthesizer loop modes: the request's single loop modes it offers (SLW,SLN,SLM; Normal = SLN), and its transition modes
        Narrow, NarrowHighSensitivity, NarrowExtended, NarrowExtendedHighSensitivity, WidebandUHF, WidebandUHFHighSensitivity, // Synthesizer.DualLoop
        SWEPT_MODE, FFT_MODE, GA_MODE, // YTOSynthLOFreqInfo
        YIG, FullSweep, FullSweepNoACQS, FractionalN, FractionalNTimeout, Fixed, FixedTimeout, SubSweep, SubSweepNoACQS, MixedNormal, MixedExternal, // DDS synthesizers
        UpConvert, DownConvert, LowSide, HighSide, // double-VCO synthesizers
        WBPLLN, // DDS wideband PLL narrow (DDSSynthesizerRev0); chosen after HighSide
        JumpToFastBand0, JumpToFastBand1, MMW_BloomingtonJumpToFastBand0, MMW_BloomingtonJumpToFastBand1, EMC_BAND_Switch_Harmonic, EMC_YTF_Harmonic, EMITGHarmonicAugust2015, TG_Harmonic_IF_19to26GHz, TG_Harmonic_IF_26to50GHz, r_LockMode, // LO modes SweptBucketsPolicy/PreviewSweepParameters name; nothing above means them
        ForceLO = SingleLoopAF, // the program's IQ capture name: one fixed LO tune, the loop mode the VCO synthesizer's own fixed Tune(centerFrequency) uses
    };
        
    /// <summary>
    /// NoiseCorrectionCapability
    /// </summary>
    public enum NoiseCorrectionCapability
    {
        /// <summary>
        /// The values 0 and 1 are explicit.
        /// </summary>
        NoNoiseCorrectionAvailable = 0,
        MaxAttenuation = 1
    };

    /// <summary>
    /// OffLowMedHigh
    /// </summary>
    public enum OffLowMedHigh
    {
        /// <summary>
        /// Feature is turned off.
        /// </summary>
        Off = 0,
        /// <summary>
        /// Feature is turned to a low level.
        /// </summary>
        Low,
        /// <summary>
        /// Feature is turned to a middle level. Default for this feature.
        /// </summary>
        Med,
        /// <summary>
        /// Feature is turned up to a high level.
        /// </summary>
        High,
    };

    /// <summary>
    /// OnOff
    /// </summary>
    public enum OnOff
    {
        /// <summary>
        /// This type has three states, not two: Auto is 2.
        /// </summary>
        Off = 0,
        On,
        Auto,
    };

    /// <summary>
    /// OutputDataTypeEnum
    /// </summary>
    public enum OutputDataTypeEnum
    {
        /// <summary>
        /// IQ is 0 and MagSquared is 3.
        /// </summary>
        IQ = 0, Polar, Log, MagSquared
    };

    /// <summary>
    /// Off is 0, DefaultFrequency 1 and UserFrequency 2.
    /// </summary>
    public enum ParkLOMode
    {
        Off = 0, DefaultFrequency, UserFrequency,
        PRLONormalLO = Off, PRLOCenter = DefaultFrequency, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// PeriodTrigSyncSource
    /// </summary>
    public enum PeriodTrigSyncSource
    {
        /// <summary>
        /// By position, PxiTrig0 is 8, PxiTrig7 15 and QUAVIRIXSource 16. These numbers differ from the
        /// ones GateSource uses for the same names.
        /// </summary>
        None = 0, ExtFront, ExtRear, RFBurst, Video, WBBurst, Ext3, Ext4, PxiTrig0, PxiTrig1, PxiTrig2, PxiTrig3, PxiTrig4, PxiTrig5, PxiTrig6, PxiTrig7, QUAVIRIXSource,
        External1 = ExtFront, External2 = ExtRear, ExternalTrigger1 = ExtFront, ExternalTrigger2 = ExtRear, BurstCarrier = RFBurst, AnalogIfTrigger = RFBurst, RFBURST = RFBurst, Magnitude = Video, VIDEO = Video, CardTrig2_Line0 = PxiTrig0, CardTrig2_Line7 = PxiTrig7, // SigAcq names (ToronadoGate, DifTrigger*, ToronadoWideBandIQCreator)
        CurrentCardCage = 1000, LineSync = 1001, LINE = LineSync, LimScalerTrig0 = 1002, LimScalerTrig1 = 1003, LimScalerTrig2 = 1004, LimScalerTrig3 = 1005, LimScalerTrig4 = 1006, LimScalerTrig5 = 1007, LimScalerTrig6 = 1008, LimScalerTrig7 = 1009, PT1000US = 1010, MSEC = 1011, IFEXTERN = 1012, IF = 1013, ANALOGVIDEO = 1014, // sync sources nothing else means (SigAcq); values chosen, LimScalerTrig0..7 consecutive as ToronadoGate needs
        FRAME_TRIGGER = 1100, Zspan = 1101, // frame / zero-span sync (SAAifSignalRouteLite/EconUW); nothing above means them; values chosen
        PERIOD_TRIG_SYNC_SOURCE_NONE = None, // HADS_API SigAcqTriggerParms
    };

    /// <summary>
    /// IntegrationBandwidth is 0 and RootRaisedCosineWeighted is 1.
    /// </summary>
    public enum PowerChannelFilterType
    {

        IntegrationBandwidth = 0, RootRaisedCosineWeighted

    }

    /// <summary>
    /// RmsAverage is 0 and Peak is 1.
    /// </summary>
    public enum PowerDetectorType
    {
        RmsAverage = 0, Peak
    };

    /// <summary>
    /// HardwareFFT is 0 and SoftwareFFT is 2.
    /// </summary>
    public enum PowerMeasurementMethod
    {
        HardwareFFT = 0, PowerAccumulation, SoftwareFFT,
        RRC, // root-raised-cosine channel filtering of the IQ capture (SacqPowerConfig)
    }

    /// <summary>
    /// powerRequestFunction
    /// </summary>
    public enum PowerRequestFunction
    {
        /// <summary>
        /// BandPower is 0 and OccupiedBandwidth is 5.
        /// </summary>
        BandPower = 0, BandDensity, PeakPower, PeakFrequency, XdBBandwidth, OccupiedBandwidth,
        PowerSummedChannelPowerBandwidth1 = BandPower, // BoxCarChannelFilterWeights: channel power summed over the bandwidth
        PowerMinusOne = 6, // edge-weighted power functions of BoxCarChannelFilterWeights; nothing else means them
        SignalTransformSingle = 7,
    }

    /// <summary>
    /// powerResolutionBandwidthMode
    /// </summary>
    public enum PowerResolutionBandwidthMode
    {

        /// <summary>
        /// BestSpeed is 0, Narrowest 1 and Explicit 2.
        /// </summary>
        BestSpeed = 0, Narrowest, Explicit

    }

    /// <summary>
    /// PreAmpMode
    /// </summary>
    public enum PreAmpMode
    {
        /// <summary>
        /// Turn off the internal preamp.
        /// </summary>
        Off = 0,
        /// <summary>
        /// Enable internal preamp standard mode.
        /// </summary>
        Low,
        /// <summary>
        /// Enable internal preamp extended mode.
        /// </summary>
        Full,
        /// <summary>
        /// Enable internal preamp standard mode with low noise front-end.
        /// </summary>
        LowNoise,
        /// <summary>
        /// Enable internal preamp standard mode with low noise front-end.
        /// </summary>
        LowNoiseAndFrontEnd,
        /// <summary>
        /// Configuration of clipped preamp bypass with mixer bypass to improve noise floor for high throughput uses.
        /// </summary>   
        MaxGain,
        Enabled = Full, NCP = Off, // PAASwitchingGain: preamp route on / no preamp
        LOBand = Low, // Synthesizer: the preamp that covers the low band only (standard mode)
        PreampBypass = Off, NoPreAmp = Off, LowNoisePreampBypass_FrontEndPreampBypass = Off, // FESignalRouteConfig, BandPathHashKey, SAFecSignalRoute
        SingleFrontEndPreamp = Low, ILow_Band = Low, ILow_and_Med_Band = Full,
        LowNoisePreamp_FrontEndPreampBypass = LowNoise, LowNoisePreamp_FrontEndPreamp = LowNoiseAndFrontEnd, RFPreAmpOnlyToOutput = MaxGain,
        SingleLowNoisePreamp = 1100, // low-noise preamp straight to the output, main preamp bypassed (SAFecSignalRoute); value chosen
        High = Full, HighLowNoise = LowNoiseAndFrontEnd, LowNoiseAndHighGain = LowNoiseAndFrontEnd, HighByPassSwitch = 1101, Auto = 1102, UltraBroadband = 1103, DoubleLow = 1104, // CompensatorConfiguration/SignalPathRole: High = the full-range preamp, HighLowNoise/LowNoiseAndHighGain = low-noise plus preamp; the others new, values chosen
        None = Off, // no preamp (SignalPathRole)
        On = Full, // RadiatedAmplitudeAlgorithmRev4: preamp on (the full-range preamp, as Enabled)
    };

    /// <summary>
    /// Gaussian is 0, FlatTop 1 and Custom 2.
    /// </summary>
    public enum RBWType
    {
        Gaussian = 0, FlatTop, Custom,
        RBW_Standard = Gaussian, // NoiseCorrectionCompensatorParams default
        GAUSSIAN = Gaussian, // SAAifSignalRoute
        EMC = 1100, EXCL_MARKER = 1101, // EMC and marker-excluded filter shapes (SAAifSignalRoute); nothing above means them; values chosen
        RBW_Gaussian = Gaussian, // names SweptBucketsPolicy/SignalPathRole use
        RBW_Blackman = 1102, RBW_Hanning = 1103, // window RBW shapes (AnalogDemodRole); nothing above means them, values chosen
    }

    /// <summary>
    /// Invalid is 0, so a field of this type that was never set reads as invalid.
    /// </summary>
    public enum RFPreselFilterSeries
    {
        RFPreselFilterInvalid = 0x0,
        RfPreselFilter0Series,
        RfPreselFilter100Series,
        RfPreselFilter200Series,
        None = RFPreselFilterInvalid, Y = RfPreselFilter200Series, X = RfPreselFilter100Series, UEP_Old = RfPreselFilter0Series, // HWCapabilitiesContainer (COND2xx / COND1xx / COND0-99 filters)
        Band = RfPreselFilter0Series, Band_Rev2 = RfPreselFilter100Series, Band_Rev3 = RfPreselFilter200Series, // SweptBucketsPolicy: the first, second and third filter series
    }

    /// <summary>
    /// None is -1, so the default value 0 of a field of this type is ConductedThru20_2M, not None.
    /// </summary>
    public enum RFPresel_BandLockEnum
    {
        None = -1,
        NoPreselFilterPath = None, // no RF preselector filter path (flatness keys)
        RFPresel_UnDefined = None, INVALID = None, NotActive = None, Undefined = None, // "no band lock" as RFPreselectorRev1/Rev2/Rev3 and ConductedFilterControlRev3 name it
        ConductedThru20_2M = 0,
        ConductedThru2M_30M = 1,
        ConductedFreq20_150K = 2,
        ConductedFreq150K_1M = 3,
        ConductedFreq1M_2M = 4,
        ConductedFreq2M_5M = 5,
        ConductedFreq5M_8M = 6,
        ConductedFreq8M_11M = 7,
        ConductedFreq11M_14M = 8,
        ConductedFreq14M_17M = 9,
        ConductedFreq17M_20M = 10,
        ConductedFreq20M_24M = 11,
        ConductedFreq24M_28M = 12,
        RadiatedFreq10M_30M = 13,
        RadiatedFreq30M_70M = 14,
        RadiatedFreq70M_150M = 15,
        RadiatedFreq150M_300M = 16,
        RadiatedFreq300M_600M = 17,
        RadiatedFreq600M_1000M = 18,
        RadiatedFreq1G_2G = 19,
        RadiatedFreq2G_3G7 = 20,
        RadiatedThru30M_3G6 = 21,
        InputThru20_3G6 = 22,
        BWInt1 = RadiatedThru30M_3G6, // RadiatedAmplitudeAlgorithmRev4: the radiated through path the filter paths are measured against
        FROM_WIDEBAND_INPUT = InputThru20_3G6, // the preselector input-thru path (RF1/RF2 input thru flatness in RFPreselFreqRespCompensator)
        ConductedFreq20_40K = 23,
        ConductedFreq2M_3M = 24,
        ConductedFreq3M_5M = 25,
        ConductedFreq00_150K_Rev2 = 26,
        ConductedFreq150K_12M_Rev2 = 27,
        ConductedFreq12M_30M_Rev2 = 28,
        RadiatedFreq30M_52M_Rev2 = 29,
        RadiatedFreq52M_75M_Rev2 = 30,
        RadiatedFreq75M_120M_Rev2 = 31,
        RadiatedFreq120M_165M_Rev2 = 32,
        RadiatedFreq165M_210M_Rev2 = 33,
        RadiatedFreq210M_255M_Rev2 = 34,
        RadiatedFreq255M_300M_Rev2 = 35,
        RadiatedFreq300M_475M_Rev2 = 36,
        RadiatedFreq475M_650M_Rev2 = 37,
        RadiatedFreq650M_825M_Rev2 = 38,
        RadiatedFreq825M_1000M_Rev2 = 39,
        RadiatedFreq1G_1G6_Rev2 = 40,
        RadiatedFreq1G6_2G5_Rev2 = 41,
        RadiatedFreq2G5_3G6_Rev2 = 42,
        ConductedFreq00_150K_Rev3 = 43,
        ConductedFreq150K_30M_Rev3 = 44,
        RadiatedFreq30M_52M_Rev3 = 45,
        RadiatedFreq52M_75M_Rev3 = 46,
        RadiatedFreq75M_120M_Rev3 = 47,
        RadiatedFreq120M_165M_Rev3 = 48,
        RadiatedFreq165M_210M_Rev3 = 49,
        RadiatedFreq210M_255M_Rev3 = 50,
        RadiatedFreq255M_300M_Rev3 = 51,
        RadiatedFreq300M_475M_Rev3 = 52,
        RadiatedFreq475M_650M_Rev3 = 53,
        RadiatedFreq650M_825M_Rev3 = 54,
        RadiatedFreq825M_1000M_Rev3 = 55,
        RadiatedFreq1G_1G7_Rev3 = 56,
        RadiatedFreq1G7_2G9_Rev3 = 57,
        RadiatedNotchFilterFreq1G7_2G4_Rev3 = 58,
        RadiatedFreq2G9_3G6_Rev3 = 59,
        RadiatedWidebandFreq30M_300M_Rev3 = 60,
        RadiatedWidebandFreq300M_650M_Rev3 = 61,
        RadiatedWidebandFreq650M_1000M_Rev3 = 62,
        /// <summary>
        /// The value 99 leaves a gap after 62, so numbers from 63 to 98 have no name.
        /// </summary>
        Bypass00_30M_Rev3 = 99,
        B315M, B433M, B868M, B915M, B24G, B59G, B178G, B358G, // the radiated band filters RadiatedFilterControl selects
        // The names the RF preselector revisions (HADS) give these bands. Aliases come after the
        // names above: RFPreselectorBand sorts a band as conducted/radiated/bypass by its first name.
        Band0 = 0, Band1 = 1, Band2 = 2, Band3 = 3, Band4 = 4, Band5 = 5, Band6 = 6, Band7 = 7, Band8 = 8, Band9 = 9, Band10 = 10, // RFPreselector, ConductedFilterControl: band by number
        Band11 = 11, Band12 = 12, Band13 = 13, Band14 = 14, Band15 = 15, Band16 = 16, Band17 = 17, Band18 = 18, Band19 = 19, Band20 = 20, Band21 = 21,
        Thru = InputThru20_3G6, RFPresel_Through = InputThru20_3G6,
        Band5A = ConductedFreq2M_3M, Band5B = ConductedFreq3M_5M, // ConductedFilterControlRev1: Band5 split at 3 MHz
        RFPresel_Conducted_20k_150k = ConductedFreq20_150K, RFPresel_Conducted_150k_1M = ConductedFreq150K_1M, RFPresel_Conducted_1M_2M = ConductedFreq1M_2M, // RFPreselectorRev1
        RFPresel_Conducted_2M_3M = ConductedFreq2M_3M, RFPresel_Conducted_3M_5M = ConductedFreq3M_5M, RFPresel_Conducted_5M_8M = ConductedFreq5M_8M,
        RFPresel_Conducted_8M_30M = ConductedFreq8M_11M, // Rev1's last conducted filter (RFPreselFilterBandConsts.ConductedFreq8M_11M)
        RFPresel_Radiated_10M_30M = RadiatedFreq10M_30M, RFPresel_Radiated_30M_70M = RadiatedFreq30M_70M, RFPresel_Radiated_70M_150M = RadiatedFreq70M_150M,
        RFPresel_Radiated_150M_300M = RadiatedFreq150M_300M, RFPresel_Radiated_300M_600M = RadiatedFreq300M_600M, RFPresel_Radiated_600M_1G = RadiatedFreq600M_1000M,
        RFPresel_Radiated_1G_2G = RadiatedFreq1G_2G, RFPresel_Radiated_2G_3G7 = RadiatedFreq2G_3G7,
        F0Hi = RadiatedFreq10M_30M, F1Hi = RadiatedFreq30M_70M, F2Hi = RadiatedFreq70M_150M, F3Hi = RadiatedFreq150M_300M, F4Hi = RadiatedFreq300M_600M, // RadiatedFilterControlRev1, in band order
        F5Hi = RadiatedFreq600M_1000M, F6Hi = RadiatedFreq1G_2G, F7Hi = RadiatedFreq2G_3G7, F8Hi = RadiatedThru30M_3G6,
        MWB = ConductedFreq150K_1M, MHzB = RadiatedFreq30M_70M, // RFPreselOverloadRev1: the 150 kHz and 30 MHz bands
        RFPreselFilter1 = ConductedFreq00_150K_Rev2, RFPreselFilter2 = ConductedFreq150K_12M_Rev2, RFPreselFilter3 = ConductedFreq12M_30M_Rev2, // RFPreselFilterControl: the 17 Rev2 filters in order
        RFPreselFilter4 = RadiatedFreq30M_52M_Rev2, RFPreselFilter5 = RadiatedFreq52M_75M_Rev2, RFPreselFilter6 = RadiatedFreq75M_120M_Rev2, RFPreselFilter7 = RadiatedFreq120M_165M_Rev2,
        RFPreselFilter8 = RadiatedFreq165M_210M_Rev2, RFPreselFilter9 = RadiatedFreq210M_255M_Rev2, RFPreselFilter10 = RadiatedFreq255M_300M_Rev2, RFPreselFilter11 = RadiatedFreq300M_475M_Rev2,
        RFPreselFilter12 = RadiatedFreq475M_650M_Rev2, RFPreselFilter13 = RadiatedFreq650M_825M_Rev2, RFPreselFilter14 = RadiatedFreq825M_1000M_Rev2, RFPreselFilter15 = RadiatedFreq1G_1G6_Rev2,
        RFPreselFilter16 = RadiatedFreq1G6_2G5_Rev2, RFPreselFilter17 = RadiatedFreq2G5_3G6_Rev2,
        None_RFP = None, LOCK_NONE = None, RFPM_BL_NONE = None, BAND_ERROR = None,
        COND_BAND_LOCK_9K_N_150K = ConductedFreq00_150K_Rev2, // RFPreselectorRev2 band locks: the Rev2 filter that covers each range
        COND_BAND_LOCK_150K_N_500K = ConductedFreq150K_12M_Rev2, COND_BAND_LOCK_500K_N_1200K = ConductedFreq150K_12M_Rev2, COND_BAND_LOCK_1200K_N_3000K = ConductedFreq150K_12M_Rev2,
        COND_BAND_LOCK_3000K_N_5200K = ConductedFreq150K_12M_Rev2, COND_BAND_LOCK_5200k_N_7500K = ConductedFreq150K_12M_Rev2, COND_BAND_LOCK_7500K_N_12000K = ConductedFreq150K_12M_Rev2,
        COND_BAND_LOCK_12000K_N_30000K = ConductedFreq12M_30M_Rev2,
        RAD_BAND_LOCK_30000K_N_52000K = RadiatedFreq30M_52M_Rev2, RAD_BAND_LOCK_52000K_N_75000K = RadiatedFreq52M_75M_Rev2, RAD_BAND_LOCK_75M_N_120M = RadiatedFreq75M_120M_Rev2,
        RAD_BAND_LOCK_120M_N_165M = RadiatedFreq120M_165M_Rev2, RAD_BAND_LOCK_165M_N_210M = RadiatedFreq165M_210M_Rev2, RAD_BAND_LOCK_210M_N_255M = RadiatedFreq210M_255M_Rev2,
        RAD_BAND_LOCK_255M_N_300M = RadiatedFreq255M_300M_Rev2, RAD_BAND_LOCK_300M_N_650M = RadiatedFreq300M_475M_Rev2, RAD_BAND_LOCK_650M_N_825M = RadiatedFreq650M_825M_Rev2,
        BAND_0 = 0, BAND_1 = 1, BAND_2 = 2, BAND_3 = 3, BAND_4 = 4, BAND_5 = 5, BAND_6 = 6, BAND_7 = 7, BAND_8 = 8, BAND_9 = 9, BAND_10 = 10, BAND_11 = 11, BAND_12 = 12, // RFPreselOverload: band by number
        BAND_13 = 13, BAND_14 = 14, BAND_15 = 15, BAND_16 = 16, BAND_17 = 17, BAND_18 = 18, BAND_19 = 19, BAND_20 = 20, BAND_21 = 21, BAND_22 = 22, BAND_23 = 23, BAND_24 = 24, BAND_25 = 25,
        Band_0 = InputThru20_3G6, // RFPreselectorRev3: Band_0 is the through path, Band_1..Band_20 the Rev3 filters in order
        Band_1 = ConductedFreq00_150K_Rev3, Band_2 = ConductedFreq150K_30M_Rev3, Band_3 = RadiatedFreq30M_52M_Rev3, Band_4 = RadiatedFreq52M_75M_Rev3, Band_5 = RadiatedFreq75M_120M_Rev3,
        Band_6 = RadiatedFreq120M_165M_Rev3, Band_7 = RadiatedFreq165M_210M_Rev3, Band_8 = RadiatedFreq210M_255M_Rev3, Band_9 = RadiatedFreq255M_300M_Rev3, Band_10 = RadiatedFreq300M_475M_Rev3,
        Band_11 = RadiatedFreq475M_650M_Rev3, Band_12 = RadiatedFreq650M_825M_Rev3, Band_13 = RadiatedFreq825M_1000M_Rev3, Band_14 = RadiatedFreq1G_1G7_Rev3, Band_15 = RadiatedFreq1G7_2G9_Rev3,
        Band_16 = RadiatedNotchFilterFreq1G7_2G4_Rev3, Band_17 = RadiatedFreq2G9_3G6_Rev3, Band_18 = RadiatedWidebandFreq30M_300M_Rev3, Band_19 = RadiatedWidebandFreq300M_650M_Rev3, Band_20 = RadiatedWidebandFreq650M_1000M_Rev3,
        PreselON = RadiatedFreq2G9_3G6_Rev3, // Rev3 zero span: the top radiated filter (chosen)
        LowPass = ConductedFreq00_150K_Rev3, Preselected = ConductedFreq150K_30M_Rev3, Bypass = Bypass00_30M_Rev3, // ConductedFilterControlRev3
        Band2_8to3_2GHz = RadiatedFreq30M_52M_Rev3, Band3_1to3_4GHz = RadiatedFreq52M_75M_Rev3, Band3_3to3_8GHz = RadiatedFreq75M_120M_Rev3, // RadiatedFilterControlRev3: the 18 Rev3 radiated filters by latch code 1..18
        Band3_7to4_2GHz = RadiatedFreq120M_165M_Rev3, Band4_1to4_6GHz = RadiatedFreq165M_210M_Rev3, Band4_5to5_5GHz = RadiatedFreq210M_255M_Rev3, Band5_2to6_0GHz = RadiatedFreq255M_300M_Rev3,
        Band5_8to6_6GHz = RadiatedFreq300M_475M_Rev3, Band6_4to7_4GHz = RadiatedFreq475M_650M_Rev3, Band7_2to8_0GHz = RadiatedFreq650M_825M_Rev3, Band7_6to8_4GHz = RadiatedFreq825M_1000M_Rev3,
        Band8_0to8_8GHz = RadiatedFreq1G_1G7_Rev3, Band8_5to9_0GHz = RadiatedFreq1G7_2G9_Rev3, Band9_0to9_5GHz = RadiatedNotchFilterFreq1G7_2G4_Rev3, Band9_3to10_0GHz = RadiatedFreq2G9_3G6_Rev3,
        Band9_8to10_6GHz = RadiatedWidebandFreq30M_300M_Rev3, Band10_4to11_0GHz = RadiatedWidebandFreq300M_650M_Rev3, Band3_3to3_9GHz = RadiatedWidebandFreq650M_1000M_Rev3,
        BypassLowBand = 108, // ConductedFilterControl's low-path bypass (low filter latch code 2); nothing above means it
        BYPASS_BAND_LOCK_1555M_N_2400M = 109, // RFPreselectorRev2's through (bypass) band lock for 1555-2400 MHz; nothing above means it
        // The cellular/UWB band locks of the band path hash keys (BandPathHashKey), in the order the keys
        // list them; nothing above means them. Values chosen, from 200 (names with "Bypass" sort as bypass bands).
        Band_LTE10_0 = 200, Band_Cell850 = 201, Band_LTE12 = 202, Band_PCS19 = 203, Band_LTE2_B_25 = 204, Band_LTE3_B_1800 = 205,
        Band_LTE30Widea_2B_25B = 206, Band_LTE351721 = 207, Band_LTEB95_7_850_Dup = 208, Band_100MHz = 209, Band_LTE_U_100M_2A = 210, Band_LTE_U_1100MHz_3 = 211,
        Band_LTE12_NonContiguous = 212, UWB_RFP_RFPBypass_4 = 213, UWB_900mHz_1 = 214, UWB_1100mHz_2 = 215, UWB_1900mHz_3 = 216, UWB_RFBypass_4 = 217,
        UWB_RFP_2mHz_1 = 218, UWB_RFP_900mHz_2 = 219, UWB_RFP_1100mHz_3 = 220, UWB_2mHz_0 = 221, Band_2500mHz = 222, Band_LTE12_NonContiguous1 = 223,
        Band_DualBand2_Cell_GSM = 224, Band_DualBand2_PCS_GSM = 225, Band_422022222 = 226, Band_800mHz = 227, UWB_RFP_2mHz_A0 = 228, UWB_RFP_900mHz_A1 = 229,
        UWB_RFP_1100mHz_A2 = 230, UWB_RFP_RFPBypass_A3 = 231, UWB_2mHz_8 = 232, UWB_900mHz_9 = 233, UWB_1100mHz_10 = 234, UWB_RFBypass_11 = 235,
        Band2C = 236, Band0C = 237, Band1C = 238, Band3C = 239, Band4C = 240, Band5C = 241,
        Band_2000mHz = 242, Band_2100mHz = 243, Band6C = 244, Band7C = 245, Band8C = 246, Band9C = 247,
        Band10C = 248, Band11C = 249, Band12C = 250, Band13C = 251, Band14C = 252, Band15C = 253,
        Band16C = 254, Low_Band_LTE10_0_A = 255, Low_Cell850_1_A = 256, Low_PGSM900Pat_2_A = 257, Low_LTE30Wide_2B_25B_A = 258, Low_LTE351721_3_A = 259,
        Low_LTEB95_7_850_Dup_4_A = 260, Low_PCS19_5_A = 261, Band_PGSM900Pat = 262,
        Low = None, // no preselector filter path: FreqRespCompensator sets it with RfPreselected false
        eLockBand0 = Band0, eLockBand1 = Band1, eLockBand2 = Band2, eLockBand3 = Band3, eLockBand4 = Band4, eLockBand5 = Band5, eLockBand6 = Band6, // RFPreselLONullingValue: band lock by number
        eLockBand7 = Band7, eLockBand8 = Band8, eLockBand9 = Band9, eLockBand10 = Band10, eLockBand11 = Band11, eLockBand12 = Band12, eLockBand13 = Band13,
        // RFPreselLONullingValue's duty-cycled locks of bands 0-5: they share their band's LO nulling filter but are
        // distinct locks; nothing above means them. Values chosen, from 300.
        eLockDutyBand0 = 300, eLockDutyBand1 = 301, eLockDutyBand2 = 302, eLockDutyBand3 = 303, eLockDutyBand4 = 304, eLockDutyBand5 = 305,
        Rfp_NoLock = None, notBanded = None, RFPresel_NEGATIVEONE_Mask = None, Auto = None, Band1_direct_conversion = 321, Band2_direct_conversion = 322, Band3_direct_conversion = 323, Band4_direct_conversion = 324, Band5_direct_conversion = 325, Band6_direct_conversion = 326, Band7_direct_conversion = 327, Band8_direct_conversion = 328, Band9_direct_conversion = 329, Band10_direct_conversion = 330, Band11_direct_conversion = 331, Band12_direct_conversion = 332, Band13_direct_conversion = 333, Band14_direct_conversion = 334, Band15_direct_conversion = 335, Band16_direct_conversion = 336, Band17_direct_conversion = 337, Band18_direct_conversion = 338, Band19_direct_conversion = 339, Band20_direct_conversion = 340, Band3PlusB4 = 341, // Roles: no band lock (-1); the direct conversion bands and Band3PlusB4 nothing above means, values chosen
    }
    ;

    /// <summary>
    /// CalDDS is 0 and WideBandSynthesizer is 3.
    /// </summary>
    public enum RFPresel_CalPathEnum
    {
        CalDDS = 0,
        CalNoiseSource,
        Off,
        WideBandSynthesizer,
        // The names the RF preselector revisions (HADS) give these routes: the cal switch opened
        // (DDS side) or closed (noise source), no cal signal (input through the filter), the WB synthesizer.
        Bypass = CalDDS, NoiseSource = CalNoiseSource, ToCalSignalSwitch = Off, // RFPreselector
        RFPresel_InputThrough = Off, // RFPreselectorRev1
        OpenPath = CalDDS, CalSignal = CalNoiseSource, ThroughFilter = Off, // RFPreselectorRev2
        InternalWB = WideBandSynthesizer, // RFPreselectorRev3
        RFPMCalPathRoutetoNoSigGen = CalDDS, RFPMCalPathRoutetoWBSG = WideBandSynthesizer, RFPMCalPathRoutetoOtherBand = Off, // RFPreselectorRev4 (DDS on / WB synthesizer on / both off)
        ExternalSource = 4, ExternalMixer = 5, // RFPreselectorRev3 external cal sources; nothing above means them
        Ant = Off, RFPresel_CalPathNum_Mask = -1, // Roles: the antenna input goes through the filter; no cal path set yet (-1, chosen)
        Path1 = WideBandSynthesizer, // RadiatedAmplitudeAlgorithmRev4: the cal path of its calibrator, the WB synthesizer
    };

    /// <summary>
    /// Normal is 0 and WBTDSAndNotchFilter is 3.
    /// </summary>
    public enum RFPresel_Filter_Selection
    {
        Normal = 0,
        NotchFilter,
        WBTDSFilter,
        WBTDSAndNotchFilter,
        /// <summary>The filter the preselector chooses by itself: the normal selection.</summary>
        Auto = Normal,
        Through = Normal, // RFPreselector's default
        HADS_1_706_40 = Normal, // RFPreselectorRev3 filter sets: plain bands,
        HADS_0_30_7_23 = NotchFilter, // plus the 1.7-2.4 GHz notch filter (Band_16),
        HADS_3_0_30_0_1000 = WBTDSFilter, // wideband 30 MHz-1 GHz filters (Band_18..20),
        HADS_0_30_300_1000 = WBTDSAndNotchFilter, // both
        StrongSignal = 4, getBandLock = 5, // Roles: strong-signal filter and the filter taken from the band lock; nothing above means them
    }

    /// <summary>
    /// The values 0 to 6 are explicit; Invalid is the last one, not 0.
    /// </summary>
    public enum RFPresel_OptionEnum
    {
        RFPreselOption526 = 0,
        RFPreselOption513_514 = 1,
        RFPreselOption508 = 2,
        RFPreselOption507 = 3,
        RFPreselOption506 = 4,
        RFPreselOption503_504 = 5,
        RFPreselOption_Invalid = 6,
        AP526_36 = RFPreselOption526, AP513 = RFPreselOption513_514, AP508 = RFPreselOption508, AP507 = RFPreselOption507, AP506 = RFPreselOption506, AP503_04 = RFPreselOption503_504, Not_Set = RFPreselOption_Invalid, // VCOSynthesizer names
    }

    /// <summary>
    /// Internal is 0 and External is 1.
    /// </summary>
    public enum ReferenceSetting
    {
        Internal = 0, External,
    }

    /// <summary>
    /// Narrow is 0 and Wide is 1.
    /// </summary>
    public enum SWPreselectedBandwidth
    {
        Narrow = 0, Wide,
        Measurement = Narrow, WideBw = Wide, // names SweptBucketsPolicy/SignalPathRole use
    }

    /// <summary>
    /// Lin is 0 and Log is 1.
    /// </summary>
    public enum ScaleType
    {
        Lin = 0, Log,
        LIN = Lin,
        LOG = Log,
        dBm = Log, // SigAcqBaseConfigs
    }

    /// <summary>
    /// Off is 0, Trig1 1 and Trig2 2.
    /// </summary>
    public enum SharedCardCageTrigger
    {
        Off = 0, Trig1, Trig2,
        SHARED_CC_SCC_NONE = Off, // SharedTriggerManager names
        SHARED_CC_SCC_TRIG1 = Trig1,
        SHARED_CC_SCC_TRIG2 = Trig2,
        None = Off, CCT_None = Off, CardTrig1 = Trig1, CardTrig2 = Trig2, CUBE_DEBUG_PORT_J3 = 1000, // SigAcq names (DifTrigger, SacqTriggerConfig, ToronadoGate); CUBE_DEBUG_PORT_J3: value chosen
    }

    /// <summary>
    /// SignalInput
    /// </summary>
    public enum SignalInput
    {
        /// <summary>
        /// The main front end RF input is selected as the analog input.
        /// 300 Hz to 3.9 GHz for opt 503, 10 MHz to 7.1 GHz for opt 507 or 526.
        /// </summary>
        FpMainRf = 0,
        Primary = FpMainRf, // the primary (main) RF input, as the flatness cal files name it
        /// <summary>
        /// Connect internal 50 MHz CW reference arm frequency.
        /// </summary>
        Fp50MHzCW,
        /// <summary>
        /// Connect internal 322.5 MHz reference frequency.
        /// </summary>
        Fp322pt5MHzCOMB,
        /// <summary>
        /// Connect an internal 4800 MHz CW source for preselector center.
        /// </summary>
        Fp4800MHzCW,
        /// <summary>
        /// Front view: Opens the main signal path at the external input so that additional components may be inserted or removed.
        /// </summary>
        FpExternalIF,
        /// <summary>
        /// Front view: Input connector for option 503 and 507. Allows the preselector to be bypassed
        /// </summary>
        FpUnPreSelected,
        /// <summary>
        /// Front view: Connect internal 50 MHz CW reference frequency.
        /// </summary>
        ECal50MHzCW,
        /// <summary>
        /// Front view: Connect internal 4800 MHz comb reference arm.
        /// </summary>
        Fp4800MHzComb,
        /// <summary>
        /// Front view: Noise source connector on option 507 in the N8971 and N8972. 
        /// </summary>
        FpWideBandNoiseSource,
        /// <summary>
        /// Front view: Connect internal 22.5 MHz reference comb frequency.
        /// </summary>
        Fp22pt5MHzCOMB,
        /// <summary>
        /// Rear view: Rear panel input.
        /// </summary>
        RfInput1,
        /// <summary>
        /// The values are set by position: RfInput1 is 10, so this one is 11. The value of every
        /// later member depends on this order.
        /// </summary>
        RFInputOutput1,
        RFInputOutput2,
        FpSecondaryRf,
        /// <summary>
        /// Front view: Main signal path for option 503.
        /// </summary>
        FpMainRfPort2,
        RFHalfDuplex1,
        RFHalfDuplex2,
        Loopback_1,
        Loopback_2,
        RFInputOutput3,
        RFInputOutput4,
        RFHalfDuplex3,
        RFHalfDuplex4,
        RFHalfDuplex5,
        RFHalfDuplex6,
        IFInputOutput1,
        IFInputOutput2,

            /// <summary>
            /// The indentation has no effect; ExternalCal follows IFInputOutput2 = 26 in sequence.
            /// </summary>
            ExternalCal,
            /// <summary>
            /// Base Band IQ Measurement path for subsystem.
            /// </summary>
            BasebandIQ,

            DpHalfDuplex1,
            DpHalfDuplex2,
            DpHalfDuplex3,
            DpHalfDuplex4,
            DpHalfDuplex5,
            DpHalfDuplex6,
        /// <summary>
        /// Counting on by position, DpHalfDuplex6 is 34 and this is 35.
        /// </summary>
        FpRFPreselWideBandSynthesizer,
        RFInputOutput5,
        RFInputOutput6,
        RFInputOutput7,
        RFInputOutput8,
        RFInputOutput9,
        RFInputOutput10,
        RFInputOutput11,
        RFInputOutput12,
        RFInputOutput13,
        RFInputOutput14,
        RFInputOutput15,
            RFInputOutput16,
            IFInputOutput3,
        IFInputOutput4,
        /// <summary>
        /// By position, IFInputOutput4 is 50 and CalDivideByN is 51.
        /// </summary>
        CalDivideByN,
        /// <summary>
        /// The IF taken from the IF output (the sweep segments' default IF source).
        /// </summary>
        fromIFOut,
        PreSelectorRF2Input = FpMainRfPort2, IF_Rear = FpMainRfPort2, RFInput2 = FpMainRfPort2, // RF input 2 as RFPreselector, RFPreselectorRev3 and RFPreselectorRev4 name it
        RFIO1 = RFInputOutput1, RFIO2 = RFInputOutput2, // RFIOControl receiver inputs
        RFOutN = fromIFOut + 1, // RFIOControl's receiver input from the RF Out (N) path; nothing above means it
        InvalidSignalInput = -1, // no input chosen yet (FESignalRoute default); value chosen
        UserInput = FpMainRf, // the user (main RF) input (front-end signal routes)
        ElectronicCal = ECal50MHzCW, ECalInput = ECal50MHzCW, ExternalCalibrator = ExternalCal, Noise = FpWideBandNoiseSource, // SAFecSignalRoute(Economy)
        RF50MHzCWCal = Fp50MHzCW, IF22pt5MHzCWCal = Fp22pt5MHzCOMB, // SAAifSignalRouteCube cal inputs
        // Inputs the 024 front-end/AIF signal routes name that nothing above means; values chosen, from 2000.
        IF50MHzCWCal = 2000, Cal, CalAmplitude, CalFlatness, Phasenoise, FilterShape, FirstFrequency, SecondFrequency, FourthFrequency, CWAccuracy,
        RFCalInput, RFCalFieldInput, RFCalPermInput, RFCalStatorInput, LowBandClose, RFCalBypassedInputs, ECalDiskInput, IFGRoutedInput, WBIP1Input,
        AnalogRFBypassInput, AnalogRFInput, AnalogIFInput, TurboHarmonicUpconvLowFreqsInput,
        RF = FpMainRf, SignalInput_RF = FpMainRf, LowPort = FpMainRf, ExternalUSBMixer = FpMainRf, TwoPortExtMixerIF = FpMainRf, // the main RF input, where the external USB preamp sits (noise correction compensators)
        RF2 = FpMainRfPort2, SecondInput = FpMainRfPort2, // RF input 2 (FreqRespCompensator, SAGainCompensator, ExternalCombCalibrationStateComparer)
        AmptdRef = RFOutN + 1, LPFIn, SecondaryLPFIn, // down-converter inputs of FreqRespCompensator; nothing above means them
        AllMechAttenCalPath, TwoPortAutoOffsetRFIF = AllMechAttenCalPath, // the full-band mech atten cal path of the noise correction compensators; nothing above means it
        NormalRFInput_50ohm = FpMainRf, SECONDINPUT_50OHM = FpMainRfPort2, // HWCapabilitiesContainer: the 50 ohm RF inputs
        VWFrontEndBypass = 300, VWFrontEndAndMechAttenPorchBypass = 301, FirstExtendedPath = 302, LastExtendedPath = 303, // special paths HWCapabilitiesContainer keeps out of its input list (ranges); nothing above means them, values chosen
        LowBandDirectPath = 310, DIGITALIF = 311, REFERENCEPLANE = 312, Tracking_YIG_Filter_Bypassed = 313, MW_PreampHighBand_Attenuator_Nx_To_Ny = 314, MW_PreampHighBand_Attenuator_N26_To_N40 = 315, Ny_PreselectorBypassWithBypassSwitches = 316, Ny_PreselectorBypass = 317, AVOIDANCE_MODE = 318, // more such paths
        PreamplifierBypass = 319, Mixing3rdHarmonicPreselectorBypass = 320, PreampMinus20dBAttenuator = 321, Tracking_YIG_Filter_Preselector_Bypassed = 322, PreampMinus10dBAttenuator = 323, // paths offered only with some hardware
        RF_INPUT = FpMainRf, RF_INPUT_2 = FpMainRfPort2, Unknown = InvalidSignalInput, ExternalMixing = FpExternalIF, // names SweptBucketsPolicy/SignalPathRole use
        Frontend = FpMainRf, Mixer = ExternalMixing, RFInput1 = RfInput1, // Synthesizer, CCFM
        HW_Upconverter_Input = 2100, CAL_OUT = 2101, ECALInput_Channel_1 = 2102, ECALInput_Channel_2 = 2103, ECALInput_Channel_3 = 2104, ECALInput_Channel_4 = 2105, ECALInput_Channel_5 = 2106, ECALInput_Channel_6 = 2107, ECALCombined_Channel_2 = 2108, // inputs SignalPathRole switches on; nothing above means them, values chosen
    };

    /// <summary>
    /// A flags enum with Auto = 0, so HasFlag(Auto) is always true; compare with == to test for
    /// Auto.
    /// </summary>
    [Flags]
    public enum SignalPathOptimizationMode
        {
            /// <summary>
            /// Automatically optimize the signal path based on the current measurement state.
            /// </summary>
            Auto = 0x0,
            /// <summary>
            /// Locked configuration describes the current configuration state as the desired state and attempts
            /// to maintain that state for all down stream measuring and leveling operations.
            /// </summary>
            Normal = 0x01,
            /// <summary>
            /// Current configuration maintains confidence against spurs above an acceptable level.
            /// </summary>
            ImageProtect = 0x02,
            /// <summary>
            /// Attenuator, preamp, and YTF are setup to allow for optimum sensitivity
            /// </summary>
            SpectralMask = 0x04,
            /// <summary>
            ///  Raises the attenuation and lowers the preamp gain to prevent the effect of large signals mixing into significant band and phase noise at the measurement point. 
            /// </summary>
            PhaseNoise = 0x08,
            /// <summary>
            /// Measures the RF down to 0 Hz by only using the higher LO band. 
            /// </summary>
            SingleHighSide = 0x10,
            /// <summary>
            /// Measures the RF down to 0 Hz by only using the lowest LO too band.
            /// </summary>
            SingleLowSide = 0x20,
            /// <summary>
            /// Optimizes the signal path for best RF dynamic range in the N9030A. 
            /// </summary>
            PAvt = 0x40,
            /// <summary>
            /// The bits from 0x01 to 0x200 do not overlap, so any combination can be stored.
            /// </summary>
            SpectralMeasurements = 0x080,

            /// <summary>
            /// 0x100 and 0x200 are separate bits, so both can be set at once.
            /// </summary>
            DodgeSpurLeft = 0x100,
            DodgeSpurRight = 0x200,
        };

    /// <summary>
    /// None is 0 and Filter75Hz is 3.
    /// </summary>
    public enum SoftwareFirFilterType
    {
        None = 0, Filter1Hz, Filter10Hz, Filter75Hz,
        MWider, Wider, Narrow, Full, // the IQ result filter widths (SacqIQResult)
        SoftwareFir_Off = None, // SacqIQConfig
    };

    /// <summary>
    /// Linear is 0 and Logarithmic is 1.
    /// </summary>
    public enum SourceFrequencySweepType
    {
        Linear = 0, Logarithmic,
    };

    /// <summary>
    /// None is 0 and Comb is 4.
    /// </summary>
    public enum SourceSetupType
    {
        None = 0, CW, StepSweep, ListSweep, Comb,
    };

    /// <summary>
    /// Bus is 0, Ext1 1 and Ext2 2.
    /// </summary>
    public enum SourceTriggerSource
    {
        Bus = 0, Ext1, Ext2,
        TGSourceTriggerSource = Bus, // trigger from the tracking generator source over the bus
        InternalSourceTrigger = 3, // source triggered internally (software gate arm); nothing else means it
        Internal = Bus, Local = Bus, TRIG_SWP = Bus, External1 = Ext1, External2 = Ext2, // SigAcq names (ToronadoGate, SacqGateConfig, SacqTriggerConfig)
        Trigger1 = Ext1, Trigger2 = Ext2, // names SweptBucketsPolicy/SignalPathRole use
        None = -1, // no TG trigger source (SweptBucketsPolicy); value chosen
        Immediate = Bus, // the program's default TG trigger source
        Video = 4, // TG triggered by the video signal (CPAAnalyzer); nothing above means it, value chosen
    };

    /// <summary>
    /// None is 0 and ExternalSync is 2.
    /// </summary>
    public enum SyncConfig
    {
        None = 0, InternalSync, ExternalSync,
        NoSyncRoute = None, // SacqTriggerConfig
    }

    /// <summary>
    /// None is 0 and ExternalChassis is 2.
    /// </summary>
    public enum SyncRouteGroup
    {
        None = 0, InternalChassis, ExternalChassis,
    }

    /// <summary>
    /// Both is 2, a third value and not a combination of flags.
    /// </summary>
    public enum TDSEngine
    {
        TDSEngine0 = 0,
        TDSEngine1,
        Both
    };

    /// <summary>
    /// TRPortPathSelection
    /// </summary>
    public enum TRPortPathSelection
    {
        /// <summary>
        /// The enabled path is 0, so it is the default for an uninitialised field.
        /// </summary>
        HighPowerAttenuationEnable = 0,
        HighPowerAttenuationBypass
    };

    /// <summary>
    /// EntireFrame is 0 and FieldTwo is 2.
    /// </summary>
    public enum TVTriggerField
    {

        EntireFrame = 0, FieldOne, FieldTwo,
        Field1 = FieldOne, // SacqTriggerConfig
    }

    /// <summary>
    /// SpectrumAnalyzer is 0 and ExternalVideoInput is 1.
    /// </summary>
    public enum TVTriggerSource
    {

        SpectrumAnalyzer = 0, ExternalVideoInput,
        Luma = SpectrumAnalyzer, // SacqTriggerConfig
    }

    /// <summary>
    /// NTSC_M is 0 and SECAM_I is 8.
    /// </summary>
    public enum TVTriggerStandard
    {

        NTSC_M = 0, NTSC_Japan, NTSC_443, PAL_M, PAL_N, PAL_NCombin, PAL_BDGHI, PAL_60, SECAM_I,
        PAL = PAL_BDGHI, // SacqTriggerConfig
    }

    /// <summary>
    /// PerStart is 0 and PerBlock is 2.
    /// </summary>
    public enum TriggerModeEnum
    {
        PerStart = 0, PerCapture, PerBlock,
        Normal = PerStart, // SacqTriggerConfig
    };

    /// <summary>
    /// Positive is 0 and Negative is 1.
    /// </summary>
    public enum TriggerOutPolarity
    {
        Positive = 0, Negative,
        TRIGGER_OUT_POLO_NORMAL = Positive, // 024 trigger out routers' names
        TRIGGER_OUT_POLO_INVERTED = Negative,
        Normal = Positive, Reinverted = Negative, // names SweptBucketsPolicy/SignalPathRole use
    };

    /// <summary>
    /// By position, Off is 10 and ReceiverSyncTrig is 18.
    /// </summary>
    public enum TriggerOutType
    {
        Sweeping = 0, Measuring, MainTrigger, GateTrigger, Gate, SourcePointTrigger,
        SourcePatternTrigger, OddEvenTracePoint, SquaredUpVideo, Programmable, Off,
        CountSweep,
        ReceiverMainChannelTrigger,
        ReceiverMainChannelRun,
        ReceiverMainChannelIdle,
        ReceiverOtherChannelTrigger,
        ReceiverOtherChannelRun,
        ReceiverOtherChannelIdle,
        ReceiverSyncTrig,
        NoTrigger = Off, // ToronadoTriggerOutRouter/TriggerOutManager names
        TRIG_OUT_INVALID = Off, // no trigger out
        MinTrigger = Sweeping, // first value; muxed to the internal sweep signal
        IntSweep = Measuring, // internal sweep running
        CpuOut = Programmable, // driven directly by the CPU
        ExtArm = MainTrigger, // follows the sweep trigger input
        GateTrigIn = GateTrigger,
        FirstBucket = OddEvenTracePoint, // bucket LSB
        MaxMagnitudeTrigger = SquaredUpVideo, // magnitude trigger
        eMinimumStartStop = CountSweep,
        None = Off, GATE = Gate, // SigAcq names (PAASwitchingGain, ResBwSwitchingGain)
        AttenuatorSettling = 1000, AfterCalculationsSettling = 1001, TuneComplete = 1002, ZERO_SPAN_SEGMENT_GATE = 1003, // alignment trigger-out settings nothing else means (IFBWswitchingGain, PAASwitchingGain, ResBwSwitchingGain); values chosen, the trigger-out router leaves them disabled
        GateLengthNegative = Gate, // the gate signal; SweptBucketsPolicy sets its polarity (Reinverted) apart
        DigitalIf = 1100, // digital IF trigger out (CPAAnalyzerManager); nothing above means it, value chosen
    }

    public enum TriggerOutput
    {
        /// <summary>
        /// Select Trigger 1 as the trigger out signal
        /// </summary>
        Trigger1Output = 0,
        /// <summary>
        /// Select Trigger 2 as the trigger out signal
        /// </summary>
        Trigger2Output,
        /// <summary>
        /// Select Trigger 3 as the trigger out signal
        /// </summary>
        Trigger3Output,
        /// <summary>
        /// Select Trigger 4 as the trigger out signal
        /// </summary>
        Trigger4Output,
        /// <summary>
        /// Select PXI as the trigger out signal
        /// </summary>
        PxiTriggerOutput
    };

    /// <summary>
    /// FreeRun is 0, TriggerIn 1 and TriggerOut 2.
    /// </summary>
    public enum TriggerSetting
    {
        FreeRun = 0, TriggerIn, TriggerOut,
    };

    /// <summary>
    /// Positive is 0 and Negative is 1.
    /// </summary>
    public enum TriggerSlope
    {
        Positive = 0, Negative,
        Slope_Positive = Positive, Slope_Negative = Negative, // SacqTriggerConfig
    };
}
