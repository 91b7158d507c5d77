/*
 * Declares the parameter, completion-data and event contracts for a swept spectrogram measurement,
 * plus its own DataFormat enum. ISweptSpectrogramParams is a flat list of settings, each with a
 * RequestInitString giving its starting value as C# expression text. ICompleteEventArgs exposes
 * read-only results alongside set methods that let tests fill them, and ISweptSpectrogramEvents
 * declares the Complete, Trigger and WaitForTrigger events. Inside this namespace the local
 * DataFormat is found before the one brought in by the TDSBuckets using directive, so an
 * unqualified DataFormat here means this enum.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.TDSBuckets;
using PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.SAPhysics.SweptSpectrogram
{
    #region Supporting Types
    /// <summary>
    /// Members take implicit values Double 0, ClientSideBuffer 1 and Float 2. In
    /// TDSBuckets.DataFormat the value 1 is ComplexVector and ClientSideBuffer is 3, so an integer
    /// cast from this enum to that one turns ClientSideBuffer into ComplexVector; convert between
    /// them by name when the meaning must be kept.
    /// </summary>
    public enum DataFormat
    {
        Double,
        ClientSideBuffer,
        Float
    }

    #endregion

    #region Event Arg Interfaces

    /// <summary>
    /// Every property is get-only, so through this interface the values can change only by way of
    /// the set methods declared after them.
    /// </summary>
    public interface ICompleteEventArgs
    {
        [SkipSerialization("null")]
        double[] SpectrogramData { get; }

        int SpectrogramDataOffset { get; }

        int FFTsPerScanLine { get; }

        int NumberOfScanLines { get; }

        int FrequencyBins { get; }

        double Span { get; }

        long MaxScanNumber { get; }

        long MinScanNumber { get; }

        long ScanNumber { get; }

        long NextScanNumber { get; }

        double SampleRate { get; }

        [SkipSerialization("null")]
        long[] SliceTimes { get; }

        int SliceTimeOffset { get; }

        // Parameter setters for unit testing

        void setSpectrogramData(double[] arg);

        void setSpectrogramDataOffset(int value);

        void setFFTsPerScanLine(int value);

        void setNumberOfScanLines(int value);

        void setFrequencyBins(int value);

        void setSpan(double value);

        void setMaxScanNumber(long value);

        void setMinScanNumber(long value);

        void setScanNumber(long value);

        void setNextScanNumber(long value);

        void setSliceTimes(long[] value);

        void setSliceTimeOffset(int value);

        /// <summary>
        /// Unlike the lowercase set methods above it, this one and SetADCOverRange begin with a
        /// capital S, so a search for setters must cover both spellings.
        /// </summary>
        void SetSampleRate(double value);

        bool ADCOverRange { get; }

        void SetADCOverRange(bool arg);
    }

    #endregion

    #region SweptSpectrogram Params Persistable

    /// <summary>
    /// Every member has a RequestInitString, and each string is expression text rather than the
    /// value itself, so enum values are written with their type name and string values need their
    /// own quote characters.
    /// </summary>
    public interface ISweptSpectrogramParams
    {
        /// <summary>
        /// With CenterFrequency at 50e6 and Span at 1000000.0, the starting range runs from 49.5e6
        /// to 50.5e6, which matches the TGFrequencyStart and TGFrequencyStop starting values in the
        /// swept buckets parameters.
        /// </summary>
        [RequestInitString("50e6")]
        double CenterFrequency { get; set; }

        [RequestInitString("false")]
        bool DCCoupled { get; set; }

        [RequestInitString("0.0")]
        double ElecAttenuation { get; set; }

        [RequestInitString("true")]
        bool ElecAttBypass { get; set; }

        [RequestInitString("PelraRel.Physics.LOMode.SLW")]
        LOMode LOMode { get; set; }

        [RequestInitString("10.0")]
        double MechAttenuation { get; set; }

        [RequestInitString("SignalInput.FpMainRf")]
        SignalInput SignalInput { get; set; }

        [RequestInitString("1000000.0")]
        double Span { get; set; }

        [RequestInitString("1.0e-3")]
        double SweepTime { get; set; }

        [RequestInitString("0.0")]
        double TriggerDelay { get; set; }

        [RequestInitString("false")]
        bool TriggerDelayMode { get; set; }

        [RequestInitString("0.0")]
        double TriggerGlitchMaskHigh { get; set; }

        [RequestInitString("0.0")]
        double TriggerGlitchMaskLow { get; set; }

        [RequestInitString("0.0")]
        double TriggerHoldoff { get; set; }

        [RequestInitString("false")]
        bool TriggerHoldoffMode { get; set; }

        [RequestInitString("0.5")]
        double TriggerLevel { get; set; }

        [RequestInitString("TriggerSlope.Positive")]
        TriggerSlope TriggerSlope { get; set; }

        [RequestInitString("TriggerSource.Free")]
        TriggerSource TriggerSource { get; set; }

        [RequestInitString("PreAmpMode.Off")]
        PreAmpMode PreAmpMode { get; set; }

        [RequestInitString("true")]
        bool UsePreSelector { get; set; }

        [RequestInitString("FrequencyReferenceType.InternalFrequencyReference")]
        FrequencyReferenceType FrequencyReferenceSource { get; set; }

        [RequestInitString("10000000.0")]
        double ExternalReferenceFrequency { get; set; }

        [RequestInitString("true")]
        bool SweepAccuracyMode { get; set; }

        /// <summary>
        /// The init text is itself a quoted C# string literal, so the starting value is the text
        /// SweptSpectrogram.csv without the quote characters; dropping the escaped quotes would
        /// turn it into an expression that names something else.
        /// </summary>
        [RequestInitString("\"SweptSpectrogram.csv\"")]
        [RequestCategory("Data Source")]
        string DataSourceLocation { get; set; }

        [RequestInitString("LocationType.Local")]
        [RequestCategory("Data Source")]
        DataSource.LocationType DataSourceLocationType { get; set; }

        [RequestInitString("SimulationType.Noise")]
        [RequestCategory("Data Source")]
        DataSource.SimulationType DataSourceSimulationType { get; set; }

        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { get; set; }

        [RequestInitString("0.0")]
        double VarPreampGain { get; set; }

        [RequestInitString("0.0")]
        double FeElectAttenuation { get; set; }

        [RequestInitString("false")]
        bool AutoFeGainMode { get; set; }

        /// <summary>
        /// AutoFeGain starts at -10.0 while AutoFeGainMode starts false, so the gain value is
        /// already set before the mode is switched on.
        /// </summary>
        [RequestInitString("-10.0")]
        double AutoFeGain { get; set; }

        [RequestInitString("AuxIFOutType.Off")]
        [RequestCategory("Aux IF Out")]
        AuxIFOutType AuxIFOutType { get; set; }

        [RequestInitString("70e6")]
        [RequestCategory("Aux IF Out")]
        double ArbIFOutFreq { get; set; }

        [RequestInitString("AnalogOutType.Off")]
        [RequestCategory("Screen Video")]
        AnalogOutType AnalogOutType { get; set; }

        [RequestInitString("false")]
        bool LowBandSwitchBypass { get; set; }

        [RequestInitString("false")]
        bool MechanicalAttenuatorBypass { get; set; }

        /// <summary>
        /// Starts at -1, the same starting value as InternalTGBandLock in the swept buckets
        /// parameters.
        /// </summary>
        [RequestInitString("-1")]
        int BandLock { get; set; }

        [RequestCategory("ExternalMixing")]
        [RequestInitString("new PelraRel.SAPhysics.ExternalMixing.MixerSetup()")]
        MixerSetup MixerSetup { get; set; }

        [RequestInitString("0.0")]
        double IFGain { get; set; }

        [RequestInitString("ExternalReferenceLockBWType.Narrow")]
        ExternalReferenceLockBWType ExternalReferenceLockBWType { get; set; }

        [RequestInitString("false")]
        bool ParkPreselector { get; set; }

        [RequestInitString("0.0")]
        double PreSelectorOffset { get; set; }

        [RequestInitString("false")]
        bool YtfLowNoise { get; set; }

        [RequestInitString("TriggerOutType.Sweeping")]
        TriggerOutType Trigger1Output { get; set; }

        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger1OutputPolarity { get; set; }

        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger2Output { get; set; }

        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger2OutputPolarity { get; set; }

        [RequestInitString("false")]
        bool ForceFrameTrigSync { get; set; }

        [RequestInitString("PelraRel.Physics.PeriodTrigSyncSource.None")]
        PeriodTrigSyncSource FrameTrigSync { get; set; }

        [RequestInitString("PelraRel.Physics.ParkLOMode.Off")]
        ParkLOMode ParkLO { get; set; }

        [RequestInitString("0.0")]
        double ParkLOFrequency { get; set; }

        [RequestInitString("false")]
        bool AutoTriggerMode { get; set; }

        [RequestInitString("0.0")]
        double AutoTriggerTime { get; set; }

        /// <summary>
        /// IFBW starts at 1.0e6, the same number as the Span starting value.
        /// </summary>
        [RequestInitString("1.0e6")]
        double IFBW { get; set; }

        [RequestInitString("200.0e-9")]
        double SampleTime { get; set; }

        [RequestInitString("ChannelFilterTapMode.Real")]
        ChannelFilterTapMode ChannelFilterMode { get; set; }

        [RequestInitString("0.2")]
        double ChannelFilterAlpha { get; set; }

        [RequestInitString("0.8")]
        double ChannelFilterBandwidth { get; set; }

        [RequestInitString("0.0")]
        double ChannelFilterDelay { get; set; }

        /// <summary>
        /// The count of 256 matches the length of the new double[256] starting value of
        /// ChannelFilterTaps, so changing one starting value without the other leaves the count and
        /// the array length different.
        /// </summary>
        [RequestInitString("256")]
        int ChannelFilterTapCount { get; set; }

        [RequestInitString("ChannelFilterShapeEnum.None")]
        ChannelFilterShapeEnum ChannelFilterShape { get; set; }

        /// <summary>
        /// new double[256] fills every element with 0.0, so all taps start at zero until real taps
        /// are assigned.
        /// </summary>
        [RequestInitString("new double[256]")]
        double[] ChannelFilterTaps { get; set; }

        [RequestInitString("RBWType.FlatTop")]
        RBWType FilterShape { get; set; }

        [RequestInitString("0.0")]
        double FrameTrigOffsetOnce { get; set; }

        [RequestInitString("1.0e-3")]
        double FrameTriggerPeriod { get; set; }

        [RequestInitString("PelraRel.Physics.PeriodTrigSyncSource.None")]
        PeriodTrigSyncSource FrameTriggerSync { get; set; }

        /// <summary>
        /// The text 0 is an int literal, and C# converts it implicitly to double, so these two
        /// masks start at 0.0 like the other glitch masks.
        /// </summary>
        [RequestInitString("0")]
        double FrameTrigSyncGlitchMaskHigh { get; set; }

        [RequestInitString("0")]
        double FrameTrigSyncGlitchMaskLow { get; set; }

        [RequestInitString("SyncConfig.None")]
        SyncConfig SyncRoute { get; set; }

        [RequestInitString("false")]
        bool SetupOnly { get; set; }

        [RequestInitString("true")]
        bool EnableAuxTriggerDelay { get; set; }

        [RequestInitString("false")]
        bool RelativeWBBurstTrigger { get; set; }

        [RequestInitString("0.1")]
        double RelativeWBBurstTriggerPeakHoldTime { get; set; }

        /// <summary>
        /// Unlike the other object-valued members such as MixerSetup, this one starts as null, so
        /// code reading it must allow for no setup being present.
        /// </summary>
        [RequestInitString("null")]
        FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup { get; set; }

        [RequestInitString("0")]
        int TriggerDelayPoints { get; set; }

        [RequestInitString("TriggerTimeQualificationCriteria.None")]
        TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion { get; set; }

        [RequestInitString("0.0")]
        double TriggerTimeQualifyDuration1 { get; set; }

        [RequestInitString("0.0")]
        double TriggerTimeQualifyDuration2 { get; set; }

        [RequestCategory("RTSA")]
        [RequestInitString("10.0")]
        double AmplitudeScale { get; set; }

        [RequestCategory("RTSA")]
        [RequestInitString("0")]
        double AmplitudeOffset { get; set; }

        [RequestCategory("RTSA")]
        [RequestInitString("PelraRel.SAPhysics.RealTimeSA.FFTWindowType.Kaiser")]
        RealTimeSA.FFTWindowType FFTWindow { get; set; }

        /// <summary>
        /// The window length starts at 1024 with FFTOverlapEnabled true but FFTOverlapPoints 0, so
        /// at the starting values overlap is switched on with zero overlapping points.
        /// </summary>
        [RequestCategory("RTSA")]
        [RequestInitString("1024")]
        int FFTWindowLength { get; set; }

        [RequestCategory("RTSA")]
        [RequestInitString("true")]
        bool FFTOverlapEnabled { get; set; }

        [RequestCategory("RTSA")]
        [RequestInitString("0")]
        int FFTOverlapPoints { get; set; }

        [RequestCategory("RTSA")]
        [RequestInitString("PelraRel.Physics.DetectorMode.Sample")]
        DetectorMode DetectorMode { get; set; }
    }
    #endregion

    /// <summary>
    /// Only Complete has a custom handler type and extra attributes; the other two events carry
    /// neither.
    /// </summary>
    [PartialClassBaseName("PhysicsDataAcquisitionMeasurementAlgorithm")]
    public interface ISweptSpectrogramEvents
    {
        [CustomTransparentProxy("InvokeSendData")]
        [AddAutoResetEvent(true)]
        event CompleteEventHandler Complete;

        /// <summary>
        /// EventHandler passes only a sender and EventArgs, so Trigger carries no measurement data
        /// with it.
        /// </summary>
        event EventHandler Trigger;

        event WaitForTriggerEventHandler WaitForTrigger;
    }
}
