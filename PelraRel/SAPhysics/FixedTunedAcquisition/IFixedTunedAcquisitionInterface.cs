/*
 * Declares one contract for reading and writing the settings of a fixed tuned acquisition. Nearly
 * every member is a get/set property. The properties cover channel filtering, triggering and
 * gating, segmented capture, FFT and histogram sizing, attenuation and preselection, streaming,
 * sync routing and trigger outputs, plus request bookkeeping such as ClientName, RequestID, Guid,
 * AbortRequested and progress counts. Four methods sit among the properties. The contract itself
 * sets no call order and ties no member to another, so any such rules belong to whatever class
 * implements it.
 */
namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    using System;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairs;
    using PelraRel.SAPhysics.DataMarshalling;
    using PelraRel.SAPhysics.IQPairsStream;
    using PelraRel.SAPhysics.RealTimeSA;
    using PelraRel.SAPhysics.EMCMonitorSpectrum;
    using PelraRel.SAPhysics.EMCTimeDomain;
    using PelraRel.SAPhysics.Power;
    using PelraRel.SAPhysics.HardwareFFT;
    using PelraRel.SAPhysics.Apd;
    using PelraRel.SAPhysics.FrequencyMaskTrigger;
    using PelraRel.SAPhysics.PowerRanging;
    using PelraRel.SAPhysics;
    using PelraRel.SAPhysics.FixedTunedAcquisition;
    using System.Reflection;
    using System.Xml.Serialization;
    using PelraRel;
    using PelraRel.SAPhysics.ExternalMixing;

    /// <summary>
    /// The settings every fixed tuned acquisition offers, whichever measurement (IQ pairs, hardware FFT, IQ pairs stream, RealTimeSA, EMC time domain, EMC monitor spectrum, Apd or power) holds them; FixedTunedAcquisitionParameters hands each to the measurement it wraps.
    /// </summary>
    public interface IFixedTunedAcquisitionInterface
    {
        /// <summary>
        /// Channel filter settings appear in two places, since ChannelFilterAlpha and
        /// ChannelFilterBandwidth sit in the later block. ChannelFilterTapCount and
        /// ChannelFilterTaps are separate members, so nothing in this contract ties the count to
        /// the array's length.
        /// </summary>
        double ChannelFilterDelay { get; set; }
        ChannelFilterTapMode ChannelFilterMode { get; set; }
        ChannelFilterShapeEnum ChannelFilterShape { get; set; }
        int ChannelFilterTapCount { get; set; }
        double[] ChannelFilterTaps { get; set; }
        /// <summary>
        /// Channels is an array of ChannelInfo; the per-channel point count is the separate
        /// PointsPerChannel member.
        /// </summary>
        ChannelInfo[] Channels { get; set; }
        bool ContinuousCapture { get; set; }
        bool CustomUserPortEnabled { get; set; }
        DataFormat DataFormat { get; set; }
        DataMarshallingObject DataMarshallingObject { get; set; }
        /// <summary>
        /// The data source is described by three members: this location string and the two enum
        /// types nested in PelraRel.Physics.DataSource, written out in full.
        /// </summary>
        string DataSourceLocation { get; set; }
        PelraRel.Physics.DataSource.LocationType DataSourceLocationType { get; set; }
        PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType { get; set; }
        bool DCCoupled { get; set; }
        bool DeepCapture { get; set; }
        bool DemodEnabled { get; set; }
        /// <summary>
        /// Detection is set through several unrelated types: DetectorMode here, four EMIDetector
        /// slots below, PowerDetectorType in DetectorType and PowerTraceDetectorMode later.
        /// NumDetectors is a plain int, so its range is not tied to the four slots by type.
        /// </summary>
        DetectorMode DetectorMode { get; set; }
        EMIDetector DetectorMode1 { get; set; }
        EMIDetector DetectorMode2 { get; set; }
        EMIDetector DetectorMode3 { get; set; }
        EMIDetector DetectorMode4 { get; set; }
        PowerDetectorType DetectorType { get; set; }
        bool DiagnosticMode { get; set; }
        bool DodgeSpurs { get; set; }
        bool DoNoiseCorrection { get; set; }
        bool DoSpurSuppression { get; set; }
        double DwellTime { get; set; }
        bool ElecAttBypass { get; set; }
        /// <summary>
        /// Attenuation appears as several independent doubles: ElecAttenuation, ExternalAtten,
        /// FeElectAttenuation, MechAttenuation and SecondInputAttenuation. The bypass flags
        /// ElecAttBypass and MechanicalAttenuatorBypass are separate bools.
        /// </summary>
        double ElecAttenuation { get; set; }
        bool EnableAuxTriggerDelay { get; set; }
        string[] ExtAmpCorIDs { get; set; }
        bool ExtendIfFlatness { get; set; }
        double ExternalAtten { get; set; }
        Guid[] ExternalCombCalibrationCorrections { get; set; }
        double ExternalReferenceFrequency { get; set; }
        ExternalReferenceLockBWType ExternalReferenceLockBWType { get; set; }
        ExternalSignalInput ExternalRxInSwitch { get; set; }
        ExternalSwitchBoxPreampLevel ExternalRxPreampLevel { get; set; }
        bool ExternalRxPreampOn { get; set; }
        bool FastSegmentRearm { get; set; }
        double FeElectAttenuation { get; set; }
        /// <summary>
        /// Overlap can be given as FFTOverlapPoints, an int count with this enable flag, or as the
        /// double PercentOverlap further down.
        /// </summary>
        bool FFTOverlapEnabled { get; set; }
        int FFTOverlapPoints { get; set; }
        int FFTSize { get; set; }
        /// <summary>
        /// This window pair is separate from the FFTWindow and FFTWindowLength carried inside the
        /// FrequencyMaskTriggerSetup object below, which keeps its own pair.
        /// </summary>
        FFTWindowType FFTWindow { get; set; }
        int FFTWindowLength { get; set; }
        RBWType FilterShape { get; set; }
        bool FixedSegmentLength { get; set; }
        bool ForceFrameTrigSync { get; set; }
        double FrameTriggerPeriod { get; set; }
        PeriodTrigSyncSource FrameTriggerSync { get; set; }
        double FrameTrigOffsetOnce { get; set; }
        double FrameTrigSyncGlitchMaskHigh { get; set; }
        double FrameTrigSyncGlitchMaskLow { get; set; }
        /// <summary>
        /// Typed as the concrete FrequencyMaskTriggerSetup class rather than its
        /// IFrequencyMaskTriggerSetup2 interface, so only that class or a subclass can be assigned
        /// here.
        /// </summary>
        FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup { get; set; }
        FrequencyReferenceType FrequencyReferenceSource { get; set; }
        IFrontEndSetup FrontEndSetup { get; set; }
        /// <summary>
        /// Gate members cover timing (delay, duration, holdoff and recovery, the last two each with
        /// its own mode), high and low glitch masks, level and slope, and the GateMethod,
        /// GateSource and GateType choices.
        /// </summary>
        double GateDelay { get; set; }
        double GateDuration { get; set; }
        double GateGlitchMaskHigh { get; set; }
        double GateGlitchMaskLow { get; set; }
        double GateHoldOff { get; set; }
        GateHoldOffMode GateHoldOffMode { get; set; }
        double GateLevel { get; set; }
        GateMethod GateMethod { get; set; }
        double GateRecovery { get; set; }
        GateRecoveryMode GateRecoveryMode { get; set; }
        GateSlope GateSlope { get; set; }
        GateSource GateSource { get; set; }
        GateType GateType { get; set; }
        FeldsparHardbopControl HardbopControl { get; set; }
        bool HighPassFilterMode { get; set; }
        int HistogramCount { get; set; }
        int HistogramFrequencyBins { get; set; }
        bool HistogramLinearMagnitudeMode { get; set; }
        int HistogramMagnitudeBins { get; set; }
        bool HistogramOutOfRange { get; set; }
        double HistogramSize { get; set; }
        double HistogramUpdateRate { get; set; }
        HWAccListIQInfo[] HWAccListIQConfig { get; set; }
        double IFBW { get; set; }
        double IFGain { get; set; }
        int IFGainOffset { get; set; }
        bool IFMixACPFilter { get; set; }
        IFTypes IFType { get; set; }
        bool IFWideMax { get; set; }
        ImageProtectMode ImageProtect { get; set; }
        double ImageShiftCustom { get; set; }
        PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity { get; set; }
        /// <summary>
        /// RBW, ResolutionBW and IFBW are separate double members, with ResolutionBWMode holding a
        /// PowerResolutionBandwidthMode; nothing in this contract makes one follow another.
        /// </summary>
        double RBW { get; set; }
        PelraRel.Physics.OffLowMedHigh RecycleData { get; set; }
        bool RelativeWBBurstTrigger { get; set; }
        double RelativeWBBurstTriggerPeakHoldTime { get; set; }
        double ResolutionBW { get; set; }
        PelraRel.Physics.PowerResolutionBandwidthMode ResolutionBWMode { get; set; }
        Guid ResourceHandle { get; set; }
        double[] ResultsUpdateRate { get; set; }
        double RFGain { get; set; }
        PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock { get; set; }
        PelraRel.Physics.RFPresel_CalPathEnum RFPresel_CalPath { get; set; }
        double RFPresel_DDSFrequency { get; set; }
        PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection { get; set; }
        double RFPresel_FilterTuningFrequency { get; set; }
        double SampleRate { get; set; }
        double SampleTime { get; set; }
        double SecondInputAttenuation { get; set; }
        int SegmentCount { get; set; }
        bool SegmentedCapture { get; set; }
        /// <summary>
        /// Segment timing comes in pairs: SegmentLength, SegmentPreTrigger and SegmentPostTrigger
        /// are doubles, each with an int Points twin, so a caller can set either form. Which one
        /// the implementation honours is not fixed by this contract.
        /// </summary>
        double SegmentLength { get; set; }
        int SegmentLengthPoints { get; set; }
        double SegmentPostTrigger { get; set; }
        int SegmentPostTriggerPoints { get; set; }
        double SegmentPreTrigger { get; set; }
        int SegmentPreTriggerPoints { get; set; }
        double SegmentTimeout { get; set; }
        TriggerSource SegmentTrigger { get; set; }
        double SegmentTriggerHysteresis { get; set; }
        double SegmentTriggerLevel { get; set; }
        TriggerSlope SegmentTriggerSlope { get; set; }
        bool SetupOnly { get; set; }
        double Shift { get; set; }
        SignalInput SignalInput { get; set; }
        SignalPathOptimizationMode SignalPathOptimization { get; set; }
        bool SingleCapture { get; set; }
        SoftwareFirFilterType SoftwareFilterSelect { get; set; }
        /// <summary>
        /// SpectrogramOffset and PowerVsTimeOffset are uint, so they cannot hold negative offsets.
        /// An unchecked cast of a negative int wraps, for example -1 becomes 4294967295.
        /// </summary>
        uint SpectrogramOffset { get; set; }
        double SpurSuppressionShiftFrequency { get; set; }
        /// <summary>
        /// There are two streaming marks, each with its own TriggerSource, level and slope.
        /// StreamLength is a long, so it can exceed the int range.
        /// </summary>
        TriggerSource StreamingMark1 { get; set; }
        TriggerSource StreamingMark2 { get; set; }
        double StreamingMarkLevel1 { get; set; }
        double StreamingMarkLevel2 { get; set; }
        TriggerSlope StreamingMarkSlope1 { get; set; }
        TriggerSlope StreamingMarkSlope2 { get; set; }
        StreamPort StreamingPort { get; set; }
        long StreamLength { get; set; }
        SyncConfig SyncRoute { get; set; }
        Int32[] SyncRouteConnectedModules { get; set; }
        SyncRouteGroup SyncRouteGroup { get; set; }
        OnOff TimeCorrections { get; set; }
        LISNTransceiverMode Transceiver1Mode { get; set; }
        LISNTransceiverMode Transceiver2Mode { get; set; }
        /// <summary>
        /// There are four numbered trigger outputs, each a type and polarity pair. The PXI output
        /// keeps its type and index at the end of the list and its polarity earlier, at
        /// PxiTriggerOutputPolarity.
        /// </summary>
        TriggerOutType Trigger1Output { get; set; }
        TriggerOutPolarity Trigger1OutputPolarity { get; set; }
        TriggerOutType Trigger2Output { get; set; }
        TriggerOutPolarity Trigger2OutputPolarity { get; set; }
        TriggerOutType Trigger3Output { get; set; }
        TriggerOutPolarity Trigger3OutputPolarity { get; set; }
        TriggerOutType Trigger4Output { get; set; }
        TriggerOutPolarity Trigger4OutputPolarity { get; set; }
        /// <summary>
        /// TriggerDelay is a double with an Int32 TriggerDelayPoints twin, the same pairing the
        /// segment members use.
        /// </summary>
        Double TriggerDelay { get; set; }
        Int32 TriggerDelayPoints { get; set; }
        Double TriggerGlitchMaskHigh { get; set; }
        Double TriggerGlitchMaskLow { get; set; }
        Double TriggerHoldoff { get; set; }
        Double TriggerLevel { get; set; }
        TriggerSlope TriggerSlope { get; set; }
        TriggerSource TriggerSource { get; set; }
        Double TriggerTimeout { get; set; }
        TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion { get; set; }
        Double TriggerTimeQualifyDuration1 { get; set; }
        Double TriggerTimeQualifyDuration2 { get; set; }
        TRPortPathSelection TRPortPathSelect { get; set; }
        Double UpdateRate { get; set; }
        /// <summary>
        /// UpdatesPerTrigger is unsigned, so zero is its smallest value.
        /// </summary>
        UInt32 UpdatesPerTrigger { get; set; }
        Boolean UseExternalSwitchBox { get; set; }
        Boolean UseMeterBinIndex { get; set; }
        Boolean UsePortInSharedMemoryMap { get; set; }
        Boolean UsePreSelector { get; set; }
        Boolean UseRFPreselector { get; set; }
        LISNUserPortDirection UserPort1Direction { get; set; }
        LISNUserPortDirection UserPort2Direction { get; set; }
        Physics.UserPortLine UserPortLine { get; set; }
        double VarPreampGain { get; set; }
        int VideoDecimation { get; set; }
        Physics.AutoManual VideoDecimationMode { get; set; }
        bool YtfLowNoise { get; set; }
        /// <summary>
        /// ClientName through TotalCount identify and track the request. RequestID and Guid are
        /// separate Guid members, and AbortRequested has a setter open to any holder of the
        /// interface. CurrentIndex and TotalCount are plain ints with no bound tying one to the
        /// other.
        /// </summary>
        string ClientName { get; set; }
        Guid RequestID { get; set; }
        Guid Guid { get; set; }
        bool AbortRequested { get; set; }
        /// <summary>
        /// Uses the same Physics.IPhysicsAlgorithm type as FrequencyMaskTriggerSetup.Algorithm.
        /// </summary>
        Physics.IPhysicsAlgorithm Algorithm { get; set; }
        /// <summary>
        /// ClientVersion has only a getter, so it cannot be assigned through this interface.
        /// </summary>
        Physics.IVersion ClientVersion { get; }
        int CurrentIndex { get; set; }
        int TotalCount { get; set; }
        byte AnalogMuxControl { get; set; }
        bool RfLNA { get; set; }
        /// <summary>
        /// Takes a property name as a string and answers with a bool, so the check is made by name
        /// at run time.
        /// </summary>
        bool Implements(string propertyName);
        /// <summary>
        /// Clone and ContainedObject return Object, so callers must cast the result; how deep Clone
        /// copies is left to the implementation.
        /// </summary>
        Object Clone();
        /// <summary>
        /// Recall takes a file name and returns nothing, so no failure can come back as a return
        /// value.
        /// </summary>
        void Recall(String filename);
        Object ContainedObject();
        int AccumulationCount { get; set; }
        Physics.AccumulationModeEnum AccumulationMode { get; set; }
        int AccumulationPeriod { get; set; }
        /// <summary>
        /// AcquisitionPoints is an int and AcquisitionPoints64 a long; counts above 2,147,483,647
        /// fit only the 64-bit member.
        /// </summary>
        int AcquisitionPoints { get; set; }
        long AcquisitionPoints64 { get; set; }
        double AcquisitionTime { get; set; }
        ActiveResults ActiveResults { get; set; }
        bool ADCDirect { get; set; }
        Physics.ADCDitherMode ADCDither { get; set; }
        double AmplitudeOffset { get; set; }
        double AmplitudeScale { get; set; }
        double AmptdBinRes { get; set; }
        double ArbIFOutFreq { get; set; }
        bool ArbitrarySampleRate { get; set; }
        bool AutoAttenuator { get; set; }
        double AutoFeGain { get; set; }
        bool AutoFeGainMode { get; set; }
        Physics.AuxIFOutType AuxIFOutType { get; set; }
        AuxiliaryRealTimeSASetup AuxiliaryRealTimeSA { get; set; }
        double AvailableIFBW { get; set; }
        double BlockSize { get; set; }
        int BlocksPerCapture { get; set; }
        Physics.CaptureBitPackingEnum CaptureBitPacking { get; set; }
        System.Guid CaptureID { get; set; }
        string CaptureName { get; set; }
        double CenterAmptd { get; set; }
        double CenterFrequency { get; set; }
        double ChannelFilterAlpha { get; set; }
        double ChannelFilterBandwidth { get; set; }
        ImageShiftFrequency ImageShiftType { get; set; }
        bool IncludePowerSpectrum { get; set; }
        double InputImpendance { get; set; }
        int IOBCustomOutput { get; set; }
        bool IQAccuracyMode { get; set; }
        IQStreamingState IQStreaming { get; set; }
        LISNType LISNType { get; set; }
        bool LoDithering { get; set; }
        LOMode LOMode { get; set; }
        bool LowBandSwitchBypass { get; set; }
        double MeasTime { get; set; }
        PowerMeasurementMethod MeasurementMethod { get; set; }
        bool MechanicalAttenuatorBypass { get; set; }
        double MechAttenuation { get; set; }
        int MeterBinIndex { get; set; }
        int MeterMeasCount { get; set; }
        MixerSetup MixerSetup { get; set; }
        bool NoiseCorrectionOn { get; set; }
        int NumberOfBinsPerRBW { get; set; }
        int NumDetectors { get; set; }
        int NumIterations { get; set; }
        double Offset { get; set; }
        double OverloadStatusPollingRate { get; set; }
        double PercentOverlap { get; set; }
        double PersistenceDecayConstant { get; set; }
        int PointsPerChannel { get; set; }
        DetectorMode PowerTraceDetectorMode { get; set; }
        uint PowerVsTimeOffset { get; set; }
        PreAmpMode PreAmpMode { get; set; }
        double PreFilterBW { get; set; }
        PreFilterEnable PreFilterEnable { get; set; }
        double PreSelectorOffset { get; set; }
        LISNPEarth ProtectiveEarthMode { get; set; }
        /// <summary>
        /// PxiTriggerOutputIndex is a plain int, so the contract sets no range for it.
        /// </summary>
        TriggerOutType PxiTriggerOutput { get; set; }
        int PxiTriggerOutputIndex { get; set; }
    }
}
