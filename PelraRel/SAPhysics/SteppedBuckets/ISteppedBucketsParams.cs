#define RequestAPIVersion36_12
#define _36_12__client
#define RequestAPIForServer

namespace PelraRel.SAPhysics.SteppedBuckets
{
    using PelraRel.Physics;
    using PelraRel.SAPhysics;
    using System;
    using PelraRel.SAPhysics.DataMarshalling;
    using PelraRel.Physics.DataSource;
    using PelraRel.SAPhysics.PowerRanging;
    using PelraRel.SAPhysics.ExternalMixing;
    using PelraRel.SAPhysics.SweptBuckets;
    using PelraRel.SAPhysics.IQPairs;
    using DataFormat = PelraRel.SAPhysics.SweptBuckets.DataFormat;
    using System.Collections.Generic;

    /// <summary>
    /// This is the SteppedBuckets parameter block. It contains all parameters which
    /// describe the data acquisition. These are the combined parameters of include
    /// parameters and the ones defined with this class.
    /// </summary>
    public interface ISteppedBucketsParams
    {
        /// <summary>
        /// AS-SYS-530 + AS-HW-411: Defines the data source location. 
        /// The data source can be File or Memory.
        /// Default: File
        /// </summary>
        [RequestInitString(@"LocationType.File")]
        [RequestCategory(@"Data Source")]
        LocationType DataSourceLocationType { get; set;}

        /// <summary>
        /// AS-SYS-535: The name is set as the default file name to search for in the program.
        /// The supported file format is CSV.
        /// Format types are Float or Float_Pairs.
        /// Default: "SteppedBuckets.csv"
        /// </summary>
        [RequestInitString(@"""SteppedBuckets.csv""")]
        [RequestCategory(@"Data Source")]
        String DataSourceLocation { get; set;}

        /// <summary>
        /// Type of simulation.
        /// </summary>
        [RequestInitString(@"SimulationType.Noise")]
        [RequestCategory(@"Data Source")]
        SimulationType DataSourceSimulationType { get; set;}

        /// <summary>
        /// Center frequency in Hz.
        /// Default: 50e6 Hz
        /// </summary>
        [RequestInitString(@"50e6")]
        [RequestCategory(@"Front-End")]
        double CenterFrequency { get; set;}

        /// <summary>
        /// Frequency span in Hz.
        /// Default: 1.0e6 Hz
        /// </summary>
        [RequestInitString(@"1000000.0")]
        [RequestCategory(@"Front-End")]
        double Span { get; set;}

        /// <summary>
        /// Selects the signal input.
        /// Default: SignalInput.FpMainRf
        /// </summary>
        [RequestInitString(@"SignalInput.FpMainRf")]
        [RequestCategory(@"Front-End")]
        SignalInput SignalInput { get; set;}

        /// <summary>
        /// Selects DC coupling of the input.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Front-End")]
        Boolean DCCoupled { get; set;}

        /// <summary>
        /// Defines the FrontEndSetup to use.
        /// </summary>
        [RequestInitString(@"null")]
        [RequestCategory(@"PowerRanging")]
        IFrontEndSetup FrontEndSetup { get; set;}

        /// <summary>
        /// Bandwidth of the IF path in Hz.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Front-End")]
        double IFPathBandwidth { get; set;}

        /// <summary>
        /// GN-IQPR-410 = ExternalRefSetting, AS-SYS-540: Selects the type of frequency reference used, SA or external.
        /// Default set: Internal frequency reference
        /// </summary>
        [RequestInitString(@"FrequencyReferenceType.InternalFrequencyReference")]
        [RequestCategory(@"Frequency Reference")]
        FrequencyReferenceType FrequencyReferenceSource { get; set;}

        /// <summary>
        /// External Reference Frequency in Hz
        /// GN-IQPR-400 = ExternalFrequencyReference, AS-SYS-550: Selects the reference frequency used when setting the reference frequency to external. 
        /// Default: 10.0e+6Hz.
        /// </summary>
        [RequestInitString(@"10000000.0")]
        [RequestCategory(@"Frequency Reference")]
        double ExternalReferenceFrequency { get; set;}

        /// <summary>
        /// AS-SYS-380: Defines the bandwidth for frequency locking using an external reference frequency.
        /// Default: Narrow
        /// Narrow: a narrow loop bandwidth is used for locking the frequency to the reference.
        /// Wide: a wide loop bandwidth is used for locking the frequency to the reference.
        /// </summary>
        [RequestInitString(@"ExternalReferenceLockBWType.Narrow")]
        [RequestCategory(@"Frequency Reference")]
        ExternalReferenceLockBWType ExternalReferenceLockBWType { get; set;}

        /// <summary>
        /// GN-IQPR-420 = ResolutionBandwidth, AS-SYS-60: Sets the resolution bandwidth (RBW) to the specified value.
        /// ResolutionBW represents the desired RBW.
        /// </summary>
        [RequestInitString(@"1000000.0")]
        [RequestCategory(@"Filtering and Detection")]
        double ResolutionBW { get; set;}

        /// <summary>
        /// AS-SYS-50: Selects the shape of the resolution bandwidth filters. The traditional Gaussian shape, the flat-top shape, or the pulsed flat-top shape which is designed for pulsed RF measurements.
        /// Default: Gaussian
        /// </summary>
        [RequestInitString(@"RBWType.Gaussian")]
        [RequestCategory(@"Filtering and Detection")]
        RBWType RBWType { get; set;}

        /// <summary>
        /// GN-IQPR-430, AS-SYS-560 = SweepTimeSec: If AutoSweepTime = Off, defines the desired total sweep time that the application will attempt to achieve.
        /// Default: 1.0e-3 sec
        /// </summary>
        [RequestInitString(@"1.0e-3")]
        [RequestCategory(@"Filtering and Detection")]
        double SweepTime { get; set;}

        /// <summary>
        /// AS-SYS-130: Selects the rule for the automatic sweep time.
        /// Default: AutoSweepTimeRule.Off
        /// </summary>
        [RequestInitString(@"AutoSweepTimeRule.Off")]
        [RequestCategory(@"Filtering and Detection")]
        AutoSweepTimeRule AutoSweepTime { get; set;}

        /// <summary>
        /// Sets the amount of detectors.
        /// Default: 1.
        /// </summary>
        [RequestInitString(@"1")]
        [RequestCategory(@"Filtering and Detection")]
        Int32 NumDetectors { get; set;}

        /// <summary>
        /// GN-IQPR-460 = Detector, AS-SYS-70: Selects the detector(s) to use when generating the trace data. This selects the method by which the individual time domain measurements are converted to trace points. If multiple detectors are enabled, then the measured data are sent to multiple traces.
        /// Default: RosenFell for all.
        /// </summary>
        [RequestInitString(@"PelraRel.Physics.DetectorMode.RosenFell")]
        [RequestCategory(@"Filtering and Detection")]
        DetectorMode DetectorMode1 { get; set;}

        /// <summary>
        /// GN-IQPR-460 = Detector, AS-SYS-70: Selects the detector(s) to use when generating the trace data. This selects the method by which the individual time domain measurements are converted to trace points. If multiple detectors are enabled, then the measured data are sent to multiple traces.
        /// Default: RosenFell for all.
        /// </summary>
        [RequestInitString(@"PelraRel.Physics.DetectorMode.RosenFell")]
        [RequestCategory(@"Filtering and Detection")]
        DetectorMode DetectorMode2 { get; set;}

        /// <summary>
        /// GN-IQPR-460 = Detector, AS-SYS-70: Selects the detector(s) to use when generating the trace data. This selects the method by which the individual time domain measurements are converted to trace points. If multiple detectors are enabled, then the measured data are sent to multiple traces.
        /// Default: RosenFell for all.
        /// </summary>
        [RequestInitString(@"PelraRel.Physics.DetectorMode.RosenFell")]
        [RequestCategory(@"Filtering and Detection")]
        DetectorMode DetectorMode3 { get; set;}

        /// <summary>
        /// SA-SYS-480, AS-SYS-500 = VideoBandwidth: Desired video bandwidth for each detector.
        /// Default: 1.0e6 Hz for each detector.
        /// </summary>
        [RequestInitString(@"1000000.0")]
        [RequestCategory(@"Filtering and Detection")]
        double VideoBW1 { get; set;}

        /// <summary>
        /// SA-SYS-480, AS-SYS-500 = VideoBandwidth: Desired video bandwidth for each detector.
        /// Default: 1.0e6 Hz for each detector.
        /// </summary>
        [RequestInitString(@"1000000.0")]
        [RequestCategory(@"Filtering and Detection")]
        double VideoBW2 { get; set;}

        /// <summary>
        /// SA-SYS-480, AS-SYS-500 = VideoBandwidth: Desired video bandwidth for each detector.
        /// Default: 1.0e6 Hz for each detector.
        /// </summary>
        [RequestInitString(@"1000000.0")]
        [RequestCategory(@"Filtering and Detection")]
        double VideoBW3 { get; set;}

        /// <summary>
        /// AS-SYS-510: Sets the method in which the individual time domain measurements are averaged when the VBW is less than the sample rate.
        /// Default: LogPowerAverage for all.
        /// </summary>
        [RequestInitString(@"VBWAverageType.LogPowerAverage")]
        [RequestCategory(@"Filtering and Detection")]
        VBWAverageType VBWAverageType1 { get; set;}

        /// <summary>
        /// AS-SYS-510: Sets the method in which the individual time domain measurements are averaged when the VBW is less than the sample rate.
        /// Default: LogPowerAverage for all.
        /// </summary>
        [RequestInitString(@"VBWAverageType.LogPowerAverage")]
        [RequestCategory(@"Filtering and Detection")]
        VBWAverageType VBWAverageType2 { get; set;}

        /// <summary>
        /// AS-SYS-510: Sets the method in which the individual time domain measurements are averaged when the VBW is less than the sample rate.
        /// Default: LogPowerAverage for all.
        /// </summary>
        [RequestInitString(@"VBWAverageType.LogPowerAverage")]
        [RequestCategory(@"Filtering and Detection")]
        VBWAverageType VBWAverageType3 { get; set;}

        /// <summary>
        /// State of SweepAccuracyMode. This flag enables a non-equidistant order of the buckets within one LO step which provides better amplitude flatness across the display at the expense of needing a little bit more measuring time.
        /// Default: true
        /// </summary>
        [RequestInitString(@"true")]
        [RequestCategory(@"Filtering and Detection")]
        Boolean SweepAccuracyMode { get; set;}

        /// <summary>
        /// GN-IQPR-570, AS-SYS-45: Control of noise floor correction.
        /// When NoiseCorrectionOn is set to True, noise floor correction is enabled.
        /// When NoiseCorrectionOn is set to False, noise floor correction is disabled.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Filtering and Detection")]
        Boolean NoiseCorrectionOn { get; set;}

        /// <summary>
        /// GN-IQPR-570: Control of noise floor correction limit: This limit should define a limiter to avoid overcorrection.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Filtering and Detection")]
        Double NoiseCorrectionLimit { get; set;}

        /// <summary>
        /// Requests the noise factor buckets.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Filtering and Detection")]
        Boolean NoiseFactorBucketsRequested { get; set;}

        /// <summary>
        /// GN-RCCF-170 = SetDataAmount: This method sets the number of samples taken in a data acquisition.
        /// A value of -1 signifies that the maximum amount of data will be acquired.
        /// Default: 1001
        /// </summary>
        [RequestInitString(@"1001")]
        [RequestCategory(@"Data Acquisition")]
        Int32 DataAmount { get; set;}

        /// <summary>
        /// GN-DMFR-80: Describes the returned data object format desired.
        /// Default: Float
        /// </summary>
        [RequestInitString(@"DataFormat.Float")]
        [RequestCategory(@"Data Acquisition")]
        DataFormat DataFormat { get; set;}

        /// <summary>
        /// HW-463: This interface should be used to specify how the sampled input data is marshalled into the corrected data buffers.
        /// </summary>
        [RequestInitString(@"new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject()")]
        [RequestCategory(@"Data Acquisition")]
        [Equality(false)]
        DataMarshallingObject DataMarshallingObject { get; set;}

        /// <summary>
        /// SA-SYS-520: When set to 0.0 doesn't make any difference.
        /// When set to a positive value, it is used to check how much time has passed from the previous sweep.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Data Acquisition")]
        Double UpdateInterval { get; set;}

        /// <summary>
        /// GN-RCCF‐130: Describes the number of samples offset from the start of the data to return.
        /// An DataOffset of 0 returns data starting with the first sample or bucket of the measured data. 
        /// </summary>
        [RequestInitString(@"0")]
        [RequestCategory(@"Data Acquisition")]
        Int32 DataOffset { get; set;}

        /// <summary>
        /// Identifier of the sweep.
        /// Default: Guid.Empty
        /// </summary>
        [RequestInitString(@"System.Guid.Empty")]
        [RequestCategory(@"Data Acquisition")]
        [Equality(false)]
        System.Guid SweepIdentifier { get; set;}

        /// <summary>
        /// SA-SYS-570 ,GN-RCCF-210:  Describes the source of the vertical trigger, and allow the sampling to be initiated based on the specified source.
        /// Default: TriggerSource.Free
        /// </summary>
        [RequestInitString(@"TriggerSource.Free")]
        [RequestCategory(@"Trigger Setup")]
        TriggerSource TriggerSource { get; set;}

        /// <summary>
        /// SA-SYS-580 ,GN-RCCF-250 Sets the trigger level of a video trigger. Defines the amplitude of the (video) input, which has to be exceeded or deceeded, depending on the selected slope.
        /// Default: 0.5
        /// </summary>
        [RequestInitString(@"0.5")]
        [RequestCategory(@"Trigger Setup")]
        Double TriggerLevel { get; set;}

        /// <summary>
        /// SA-SYS-600,GN-RCCF-90: Describes the delay in seconds between trigger and taking of data.
        /// Default: 0.0 sec
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double TriggerDelay { get; set;}

        /// <summary>
        /// AS-SYS-610: Configures the trigger on the polarity of the input signal. Positive/Rising edge of trigger, Negative/Falling edge of trigger.
        /// Default: TriggerSlope.Positive
        /// </summary>
        [RequestInitString(@"TriggerSlope.Positive")]
        [RequestCategory(@"Trigger Setup")]
        TriggerSlope TriggerSlope { get; set;}

        /// <summary>
        /// AS-SYS-620: The maximum time between sweeps when the trigger is set to auto.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double AutoTriggerTime { get; set;}

        /// <summary>
        /// AS-SYS-640, GN-RCCF-100: Trigger holdoff time in seconds. Triggers received during this interval are ignored.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double TriggerHoldoff { get; set;}

        /// <summary>
        /// Defines the period of the frame trigger in seconds. GN-IQPR-375 = FrameTriggerPeriod, AS-SYS-536 = PeriodicTriggerFramePeriod: This command is used to specify the period (in seconds) between repetitive frame trigger events.
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double FrameTrigPeriod { get; set;}

        /// <summary>
        /// AS-SYS-644 = FrameTriggerSyncSource: Describes the synchronization source for periodic trigger events in "periodic" trigger mode.
        /// Default: PeriodTrigSyncSource.None
        /// </summary>
        [RequestInitString(@"PelraRel.Physics.PeriodTrigSyncSource.None")]
        [RequestCategory(@"Trigger Setup")]
        PeriodTrigSyncSource FrameTrigSync { get; set;}

        /// <summary>
        /// Force Sync will force the frame trigger periodically to be synced to an external signal.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Trigger Setup")]
        Boolean ForceFrameTrigSync { get; set;}

        /// <summary>
        /// Trigger glitch mask high.
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double TriggerGlitchMaskHigh { get; set;}

        /// <summary>
        /// Trigger glitch mask low.
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double TriggerGlitchMaskLow { get; set;}

        /// <summary>
        /// Frame trigger synchronization glitch mask high.
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double FrameTrigSyncGlitchMaskHigh { get; set;}

        /// <summary>
        /// Frame trigger synchronization glitch mask low.
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double FrameTrigSyncGlitchMaskLow { get; set;}

        /// <summary>
        /// GN-RCCF-700, GN-RCCF-400: Describes whether the gate is enabled, True to enable, False to disable.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Gate Setup")]
        Boolean GateEnable { get; set;}

        /// <summary>
        /// AS-SYS-635, GN-RCCF-410: Describes the desired source of the gate trigger for the data acquisition process.
        /// Default: GateSource.None
        /// </summary>
        [RequestInitString(@"GateSource.None")]
        [RequestCategory(@"Gate Setup")]
        GateSource GateSource { get; set;}

        /// <summary>
        /// GN-RCCF-420: Level of the gate input at which the gate triggers.
        /// Default: 0.5
        /// </summary>
        [RequestInitString(@"0.5")]
        [RequestCategory(@"Gate Setup")]
        Double GateLevel { get; set;}

        /// <summary>
        /// GN-RCCF-460: SA-SYS-690: Time in seconds between gate trigger and start of taking data.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Gate Setup")]
        Double GateDelay { get; set;}

        /// <summary>
        /// SA-SYS-710,GN-RCCF-450: Describes the gate length in Seconds.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Gate Setup")]
        Double GateLength { get; set;}

        /// <summary>
        /// GN-RCCF-440: Describes the slope on which to activate the gate, rising or falling edge.
        /// Default: GateSlope.Positive 
        /// </summary>
        [RequestInitString(@"GateSlope.Positive")]
        [RequestCategory(@"Gate Setup")]
        GateSlope GateSlope { get; set;}
    } //endinterface ISteppedBucketsParams

    /// <summary>
    /// This is the SteppedBuckets parameter block. It contains all parameters which
    /// describe the data acquisition. These are the combined parameters of include
    /// parameters and the ones defined with this class.
    /// </summary>
    public interface ISteppedBucketsParams1 : ISteppedBucketsParams
    {
        /// <summary>
        /// AS-SYS-231: Defines whether the local oscillator (LO) shall be dithered.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Frequency Conversion")]
        Boolean LODither { get; set;}

        /// <summary>
        /// AS-SYS-230: Selects the spectral sense of the frequency conversion for swept spectrum analysis operation.
        /// Default: Auto.
        /// </summary>
        [RequestInitString(@"PelraRel.Physics.FreqConversionMode.Auto")]
        [RequestCategory(@"Frequency Conversion")]
        FreqConversionMode FreqConversion { get; set;}
    } //endinterface ISteppedBucketsParams1

    /// <summary>
    /// This is the SteppedBuckets parameter block. It contains all parameters which
    /// describe the data acquisition. These are the combined parameters of include
    /// parameters and the ones defined with this class.
    /// </summary>
    public interface ISteppedBucketsParams2 : ISteppedBucketsParams1, ISteppedBucketsParams
    {
        /// <summary>
        /// AS-SYS-557: Configures the trigger signals output port.
        /// Default: TriggerOutType.Off
        /// </summary>
        [RequestInitString(@"TriggerOutType.Off")]
        TriggerOutType Trigger1Output { get; set;}

        /// <summary>
        /// AS-SYS-647: Configures the trigger signals output polarity to be regular or inverted (i.e. negative) When this option is selected and the output is configured as gate, the polarity is important. - If this option was not selected, the - default gate polarity is active high. - If this option is selected, the gate polarity is active low.
        /// </summary>
        [RequestInitString(@"TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger1OutputPolarity { get; set;}

        /// <summary>
        /// GN-RCCF-600 = GateHoldOffMode, AS-SYS-685: Describes whether GateHoldoff is to be used as Auto or Manual.
        /// Default: GateHoldOffMode.Auto
        /// </summary>
        [RequestInitString(@"GateHoldOffMode.Auto")]
        GateHoldOffMode GateHoldOffMode { get; set;}

        /// <summary>
        /// GN-RCCF-490 = GateHoldOff, AS-SYS-690: Gate hold off time.
        /// Default: 0.
        /// </summary>
        [RequestInitString(@"0.0")]
        Double GateHoldOff { get; set;}
    } //endinterface ISteppedBucketsParams2

    /// <summary>
    /// This is the SteppedBuckets parameter block. It contains all parameters which
    /// describe the data acquisition. These are the combined parameters of include
    /// parameters and the ones defined with this class.
    /// </summary>
    public interface ISteppedBucketsParams3 : ISteppedBucketsParams2, ISteppedBucketsParams1, ISteppedBucketsParams
    {
        /// <summary>
        /// AS-SYS-250, GN-IQPR-330 = IfFilterTypeMode: Describes the IF path to be used.
        /// Default: IFTypes.AutoIF
        /// </summary>
        [RequestInitString(@"IFTypes.AutoIF")]
        [RequestCategory(@"Front-End")]
        IFTypes IFType { get; set;}

        /// <summary>
        /// AS-SYS-170, GN-IQPR-60 = ElectronicAttenuationBypass: This method is used to bypass the electronic attenuator. Set ElecAttenBypass to True to bypass, set to false to use it.
        /// Default: True
        /// </summary>
        [RequestInitString(@"true")]
        [RequestCategory(@"Front-End")]
        Boolean ElecAttenBypass { get; set;}

        /// <summary>
        /// GN-IQPR-50, AS-SYS-160 (part of): Sets the electronic attenuation value in dB. Valid only if ElecAttenBypass is false.
        /// Default 0.0 dB
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Front-End")]
        Double ElecAttenuation { get; set;}

        /// <summary>
        /// AS-SYS-450: Sets/Returns the attenuation value corresponding to a gain value of 1.0 in the IF section.
        /// Default: 0.0 dB
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Front-End")]
        Double IFGain { get; set;}

        /// <summary>
        /// GN-IQPR-340 = IFGainOffsetParameter, AS-SYS-460 : Sets/Returns the attenuation value corresponding to additional gain in the IF signal path. The total gain in the IF signal path is the sum of this and the IFGain properties.
        /// Default: 0.0 dB
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Front-End")]
        Double IFGainOffset { get; set;}

        /// <summary>
        /// GN-IQPR-120, AS-SYS-180: This method can be used to configure the analyzer to bypass the LowBandSwitch. Set LowBandSwitchBypass to True to bypass the low band switch, set it to false to use it normally in the RF path.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Front-End")]
        Boolean LowBandSwitchBypass { get; set;}

        /// <summary>
        /// AS-SYS-190: This method is used to set the mechanical attenuation.
        /// Default: 10.0 dB
        /// </summary>
        [RequestInitString(@"10.0")]
        [RequestCategory(@"Front-End")]
        Double MechanicalAttenuation { get; set;}

        /// <summary>
        /// SA-SYS-61: Sets amount of attenuation in front of second input.
        /// Default: 20.0 dB.
        /// </summary>
        [RequestInitString(@"20.0")]
        [RequestCategory(@"Front-End")]
        Double SecondInputAttenuation { get; set;}

        /// <summary>
        /// Define the mixer and multiplier settings for the hardware platform.
        /// Default: null
        /// </summary>
        [RequestInitString(@"null")]
        [RequestCategory(@"Front-End")]
        MixerSetup MixerSetup { get; set;}

        /// <summary>
        /// GN-IQPR-70, AS-SYS-210 : This method configures the preamp to off or a specific preamp configuration path.
        /// Default: PreAmpMode.Off
        /// </summary>
        [RequestInitString(@"PreAmpMode.Off")]
        [RequestCategory(@"Front-End")]
        PreAmpMode PreAmpMode { get; set;}

        /// <summary>
        /// AS-SYS-220 (sub-requirement): When true, always use YTF for principal conversion In 4to41. When False, possibly use YTF for principal conversion in 4to41, as determined by measurement requirements.
        /// Default: True.
        /// </summary>
        [RequestInitString(@"true")]
        [RequestCategory(@"Front-End")]
        Boolean UsePreselector { get; set;}

        /// <summary>
        /// AS-SYS-90: Dictates how the LO is controlled. SLW = SLOW SLW_CYC = SLOW CYCLE FST = FAST
        /// Default: SLOW
        /// </summary>
        [RequestInitString(@"PelraRel.Physics.LOMode.SLW")]
        [RequestCategory(@"Front-End")]
        LOMode LOMode { get; set;}

        /// <summary>
        /// AS-SYS-60, AS-SYS-490 ,AS-SYS-520: Selects the ADC dither mode.
        /// Default: ADCDitherMode.Off 
        /// </summary>
        [RequestInitString(@"ADCDitherMode.Off")]
        [RequestCategory(@"Filtering and Detection")]
        ADCDitherMode ADCDither { get; set;}

        /// <summary>
        /// GN-IQPR-220 = ImageProtection, AS-SYS-430 ,AS-SYS-650: Selects the image protection algorithm for swept measurements using the first or second input.
        /// Default: ImageProtectMode.Off
        /// </summary>
        [RequestInitString(@"PelraRel.Physics.ImageProtectMode.Off")]
        [RequestCategory(@"ImageProtection")]
        ImageProtectMode ImageProtect { get; set;}

        /// <summary>
        /// an array of structures (three elements, components of structures are arrays) which contains the software image suppression handling (pass and block infos)
        /// Default: new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo[] {new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo(),new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo(), new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo()},
        /// </summary>
        [RequestInitString(@"new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo[] {new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo(),new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo(), new PelraRel.SAPhysics.SweptBuckets.SoftwareImageSuppressionInfo()}")]
        [RequestCategory(@"ImageProtection")]
        [PhysicsTestStringConverter(@"SoftwareImageSuppressionInfoStringConverter")]
        IList<SoftwareImageSuppressionInfo> SoftwareImageSuppressionInfo { get; set;}

        /// <summary>
        /// SA-SYS-144: Selects the image shift frequency.
        /// Default: ImageShiftFrequency.None
        /// </summary>
        [RequestInitString(@"ImageShiftFrequency.None")]
        [RequestCategory(@"ImageProtection")]
        ImageShiftFrequency ImageShiftType { get; set;}

        /// <summary>
        /// CBP-SYS-900: Selects the software preselector bandwidth.
        /// Default: SWPreselectedBandwidth.Wide
        /// </summary>
        [RequestInitString(@"SWPreselectedBandwidth.Wide")]
        [RequestCategory(@"ImageProtection")]
        SWPreselectedBandwidth SoftwarePreselectedBandwidth { get; set;}

        /// <summary>
        /// AS-SYS-753: Enables the relative wideband burst trigger.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Trigger Setup")]
        Boolean RelativeWBBurstTrigger { get; set;}

        /// <summary>
        /// Percentage of sweep time (0-100%) to measure for peak within wait time in between 2 bursts.
        /// Default: 0.1
        /// </summary>
        [RequestInitString(@"0.1")]
        [RequestCategory(@"Trigger Setup")]
        Double RelativeWBBurstTriggerPeakHoldTime { get; set;}
    } //endinterface ISteppedBucketsParams3

    /// <summary>
    /// This is the SteppedBuckets parameter block. It contains all parameters which
    /// describe the data acquisition. These are the combined parameters of include
    /// parameters and the ones defined with this class.
    /// </summary>
    public interface ISteppedBucketsParams4 : ISteppedBucketsParams3, ISteppedBucketsParams2, ISteppedBucketsParams1, ISteppedBucketsParams
    {
        /// <summary>
        /// Sets the MaxChunkWidth.Default parameter value is 1.0e6Hz.
        /// Default: 1.0e6
        /// </summary>
        [RequestInitString(@"1.0e6")]
        [RequestCategory(@"Front-End")]
        Double MaxChunkWidth { get; set;}

        /// <summary>
        /// Bypasses the mechanical attenuator.
        /// Default: false
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Front-End")]
        Boolean MechanicalAttenuatorBypass { get; set;}

        /// <summary>
        /// Preselector offset.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Front-End")]
        Double PreSelectorOffset { get; set;}

        /// <summary>
        /// AS-SYS-423: Enables the YTF low noise state.
        /// Default: false
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Front-End")]
        Boolean YtfLowNoise { get; set;}

        /// <summary>
        /// AS-SYS-760: This parameter defines whether the application chooses a strategy for maximizing calculation speed or calculation accuracy for I/Q processing.
        /// Default: True
        /// </summary>
        [RequestInitString(@"true")]
        [RequestCategory(@"Front-End")]
        Boolean IQAccuracyMode { get; set;}

        /// <summary>
        /// GN-IQPR-380, AS-SYS-250 ,AS-SYS-650 = SpurDodger: Enables spur dodging.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Front-End")]
        Boolean DodgeSpurs { get; set;}

        /// <summary>
        /// SA-SYS-690: When Aux IF out is enabled by AuxIFOutType, then Arb Out frequency is set.
        /// Default: 70.0e6
        /// </summary>
        [RequestInitString(@"70e6")]
        [RequestCategory(@"Aux IF Out")]
        Double ArbIFOutFreq { get; set;}

        /// <summary>
        /// SA-SYS-660: Selects the aux IF output.
        /// Default: AuxIFOutType.Off
        /// </summary>
        [RequestInitString(@"AuxIFOutType.Off")]
        [RequestCategory(@"Aux IF Out")]
        AuxIFOutType AuxIFOutType { get; set;}

        /// <summary>
        /// AS-SYS-900: Returns array of Ids (serial identification strings) of all External Amp Cor files that are loaded into the memory of instrument.
        /// </summary>
        [RequestInitString(@"null")]
        [RequestCategory(@"ExternalAmpCor")]
        String[] ExtAmpCorIDs { get; set;}

        /// <summary>
        /// AS-SYS-90: Sets the flatness extension in Signal Path Optimization mode. 
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"Front-End")]
        Boolean ExtendIfFlatness { get; set;}

        /// <summary>
        /// SA-SYS-750: Frame trigger offset applied once.
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Trigger Setup")]
        Double FrameTrigOffsetOnce { get; set;}

        /// <summary>
        /// AS-SYS-557: Configures the trigger signals output port.
        /// Default: TriggerOutType.Off
        /// </summary>
        [RequestInitString(@"TriggerOutType.Off")]
        [RequestCategory(@"Trigger Setup")]
        TriggerOutType Trigger2Output { get; set;}

        /// <summary>
        /// AS-SYS-647: Configures the trigger signals output polarity to be regular or inverted (i.e. negative) When this option is selected and the output is configured as gate, the polarity is important. - If this option was not selected, the - default gate polarity is active high. - If this option is selected, the gate polarity is active low.
        /// </summary>
        [RequestInitString(@"TriggerOutPolarity.Positive")]
        [RequestCategory(@"Trigger Setup")]
        TriggerOutPolarity Trigger2OutputPolarity { get; set;}

        /// <summary>
        /// AS-SYS-631: Fix to carrier leak flatness problems. This flag should be set to true only in auto image suppress mode.
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"ImageProtection")]
        Boolean ImageShiftMixing { get; set;}

        /// <summary>
        /// GN-IQPR-350, AS-SYS-230, AS-SYS-490 : Selects the path in Signal Path Optimize mode.
        /// Default: SignalPathOptimizationMode.Auto
        /// </summary>
        [RequestInitString(@"SignalPathOptimizationMode.Auto")]
        [RequestCategory(@"PowerRanging")]
        SignalPathOptimizationMode SignalPathOptimization { get; set;}

        /// <summary>
        /// AS-SYS-450, GN-IQPR-335, =AutoAimMixerLevel Sets the AutoAim level. a manual method that allows the user to specify a reference level to accommodate large signals on the primary mixer. Using AutoAim will divert IF signal power from the video detection chain to level set the primary mixer.
        /// Default: -10.0
        /// </summary>
        [RequestInitString(@"-10.0")]
        [RequestCategory(@"PowerRanging")]
        Double AutoFeGain { get; set;}

        /// <summary>
        /// AS-SYS-440, AS-SYS-430, GN-IQPR-335, =AutoAimMixerLevel Turns on or off the AutoAim feature. a manual method that allows the user to specify a reference level to accommodate large signals on the primary mixer. Using AutoAim will divert IF signal power from the video detection chain to level set the primary mixer.  Set AutoFeGainMode to True to turn the AutoAim feature on, and set it to false to turn it off.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"PowerRanging")]
        Boolean AutoFeGainMode { get; set;}

        /// <summary>
        /// AS-SYS-965: Selects whether to use the external switch box or not.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"ExternalSwitchBox")]
        Boolean UseExternalSwitchBox { get; set;}

        /// <summary>
        /// AS-SYS-955: Sets the RF input to use on an external switch box. 
        /// Default: ExternalSignalInput.RFInputOutput0
        /// </summary>
        [RequestInitString(@"ExternalSignalInput.RFInputOutput0")]
        [RequestCategory(@"ExternalSwitchBox")]
        ExternalSignalInput ExternalRxInSwitch { get; set;}

        /// <summary>
        /// AS-SYS-970: Defines whether to turn on a pre-amplifier in external switch box or not.
        /// Default: False
        /// </summary>
        [RequestInitString(@"false")]
        [RequestCategory(@"ExternalSwitchBox")]
        Boolean ExternalRxPreampOn { get; set;}

        /// <summary>
        /// AS-SYS-960: Defines pre-amplifier gain/level in the external switch box. 
        /// Default: ExternalSwitchBoxPreampLevel.Off
        /// </summary>
        [RequestInitString(@"ExternalSwitchBoxPreampLevel.Off")]
        [RequestCategory(@"ExternalSwitchBox")]
        ExternalSwitchBoxPreampLevel ExternalRxPreampLevel { get; set;}
    } //endinterface ISteppedBucketsParams4

    /// <summary>
    /// This is the SteppedBuckets parameter block. It contains all parameters which
    /// describe the data acquisition. These are the combined parameters of include
    /// parameters and the ones defined with this class.
    /// </summary>
    public interface ISteppedBucketsParams5 : ISteppedBucketsParams4, ISteppedBucketsParams3, ISteppedBucketsParams2, ISteppedBucketsParams1, ISteppedBucketsParams
    {
        /// <summary>
        /// External attenuation in dB.
        /// Default: 0.0
        /// </summary>
        [RequestInitString(@"0.0")]
        [RequestCategory(@"Front-End")]
        Double ExternalAtten { get; set;}

        /// <summary>
        /// This parameter is used to determine 100-MHz prefiltering of I-and Q- paths. When ON is chosen, common 100-MHz bandpass filter is enabled for both I and Q data paths.
        /// Default: PreFilterEnable.Off
        /// </summary>
        [RequestInitString(@"PelraRel.SAPhysics.IQPairs.PreFilterEnable.Off")]
        PreFilterEnable PreFilterEnable { get; set;}

        /// <summary>
        /// Gate glitch mask high.
        /// </summary>
        [RequestInitString(@"0.0")]
        Double GateGlitchMaskHigh { get; set;}

        /// <summary>
        /// Gate glitch mask low.
        /// </summary>
        [RequestInitString(@"0.0")]
        Double GateGlitchMaskLow { get; set;}
    } //endinterface ISteppedBucketsParams5

    /// <summary>
    /// This is the SteppedBuckets parameter block. It contains all parameters which
    /// describe the data acquisition. These are the combined parameters of include
    /// parameters and the ones defined with this class.
    /// </summary>
    public interface ISteppedBucketsParams6 : ISteppedBucketsParams5, ISteppedBucketsParams4, ISteppedBucketsParams3, ISteppedBucketsParams2, ISteppedBucketsParams1, ISteppedBucketsParams
    {
        /// <summary>
        /// DataType Guid, to be used to retrieve other factory correction interfaces
        /// Default: null
        /// </summary>
        [RequestInitString(@"null")]
        [RequestCategory(@"ExternalCombCalibration")]
        [PhysicsTestEditor(@"ExternalCombCalibratorGuidSetupEditor")]
        System.Guid[] ExternalCombCalibrationCorrections { get; set;}
    } //endinterface ISteppedBucketsParams6
} //endnamespace
