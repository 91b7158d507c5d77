/*
 * Declares the real-time spectrum analysis contract. An auxiliary setup interface carries defaults
 * for auxiliary results. Versioned event-args interfaces deliver completion, spectrogram,
 * persistence and power-versus-time results. Each numbered interface extends the one below it and
 * adds members, so a type implementing the highest version also provides every lower version's
 * members. Several completion versions also inherit an IQPairs completion interface, so a
 * RealTimeSA result can be used as an IQPairs result of the matching version.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// The attribute is given the class name AuxiliaryRealTimeSASetup to be produced from this
    /// interface.
    /// </summary>
    [AutoGenerateClassFromInterface("AuxiliaryRealTimeSASetup")]
    public interface IAuxiliaryRealTimeSAInterface1
    {
        /// <summary>
        /// The default casts 0 to ActiveResults, so it does not depend on a named member having
        /// that value. The flag-enum editor is attached to this property.
        /// </summary>
        [RequestInitString("(PelraRel.SAPhysics.RealTimeSA.ActiveResults)0")]
        [PhysicsTestEditor("PhysicsFlagEnumEditor")]
        ActiveResults ActiveResults { get; set; }
        
        /// <summary>
        /// 1.0e6 evaluates to 1,000,000.
        /// </summary>
        [RequestInitString("1.0e6")]
        double IFBW { get; set; }

        [RequestInitString("PelraRel.Physics.DetectorMode.Peak")]
        DetectorMode DetectorMode { get; set; }

        [RequestInitString("0")]
        uint SpectrogramOffset { get; set; }

        [RequestInitString("PelraRel.Physics.DetectorMode.Peak")]
        DetectorMode PowerTraceDetectorMode { get; set; }

        [RequestInitString("0")]
        uint PowerVsTimeOffset { get; set; }
        
        /// <summary>
        /// The init string is an escaped pair of quotes, which evaluates to an empty string.
        /// </summary>
        [RequestCategory("DeepCapture")]
        [RequestInitString("\"\"")]
        string CaptureName { get; set; }
        [RequestCategory("DeepCapture")]
        [RequestInitString("System.Guid.Empty")]
        Guid CaptureID { get; set; }


    }

    /// <summary>
    /// Spectrogram data comes as an array with an offset, together with its layout (FFTs per scan
    /// line, number of scan lines, frequency bins, span) and scan numbering (current, next, minimum
    /// and maximum).
    /// </summary>
    public interface INewSpectrogramDataEventArgs2 : ICompleteEventArgs
    {
        [SkipSerialization("null")]
        double[] SpectrogramData { get; }
        void setSpectrogramData(double[] arg);

        int SpectrogramDataOffset { get; }
        void setSpectrogramDataOffset(int value);

        int FFTsPerScanLine { get; }
        void setFFTsPerScanLine(int value);

        int NumberOfScanLines { get; }
        void setNumberOfScanLines(int value);

        int FrequencyBins { get; }
        void setFrequencyBins(int value);

        double Span { get; }
        void setSpan(double value);

        long MaxScanNumber { get; }
        void setMaxScanNumber(long value);

        long MinScanNumber { get; }
        void setMinScanNumber(long value);

        long ScanNumber { get; }
        void setScanNumber(long value);

        long NextScanNumber { get; }
        void setNextScanNumber(long value);
    }

    /// <summary>
    /// Version 3 adds the sample rate, slice times with their offset, and an ADC over-range flag.
    /// Its sample-rate setter is the capitalized SetSampleRate, unlike the lowercase setters beside
    /// it.
    /// </summary>
    public interface INewSpectrogramDataEventArgs3 : INewSpectrogramDataEventArgs2
    {
        double SampleRate { get; }
        void SetSampleRate(double value);

        [SkipSerialization("null")]
        long[] SliceTimes { get; }

        void setSliceTimes(long[] value);

        int SliceTimeOffset { get; }

        void setSliceTimeOffset(int value);

        bool ADCOverRange { get; }
        void setADCOverRange(bool value);
    }

    /// <summary>
    /// Version 4 adds only the FFT memory read-mode overflow flag. The same flag appears at version
    /// 4 of the persistence args.
    /// </summary>
    public interface INewSpectrogramDataEventArgs4 : INewSpectrogramDataEventArgs3
    {
        bool FFTMemoryReadModeOverflow { get; }
        void setFFTMemoryReadModeOverflow(bool value);
    }

    /// <summary>
    /// C# does not require a base interface to be declared before an interface that derives from
    /// it, so ICompleteEventArgs12 can appear above ICompleteEventArgs11.
    /// </summary>
    public interface ICompleteEventArgs12 : ICompleteEventArgs11
    {
        double ActualResultsUpdateRatePostFirstSlice { get; }
        void setActualResultsUpdateRatePostFirstSlice(double value);
    }

    /// <summary>
    /// Pairings of completion versions with IQPairs versions: 2 with 7, 3 with 8, 5 with 9, 8 with
    /// 12, and 11 with 17.
    /// </summary>
    public interface ICompleteEventArgs11 : ICompleteEventArgs10 , IQPairs.ICompleteEventArgs17
    {
        /// <summary>
        /// This is the auxiliary update rate. Version 12 adds the update rate measured after the
        /// first slice.
        /// </summary>
        double AuxActualResultsUpdateRate { get; }
        void setAuxActualResultsUpdateRate(double value);
    }

    public interface ICompleteEventArgs8 : ICompleteEventArgs7, IQPairs.ICompleteEventArgs12
    {      
        int ActualFrequencyBins { get; }
        void setActualFrequencyBins(int value);      
        int ActualAmplitudeBins { get; }
        void setActualAmplitudeBins(int value);
    }

    public interface ICompleteEventArgs3 : ICompleteEventArgs2, IQPairs.ICompleteEventArgs8
    {
        double ActualResultsUpdateRate { get; }
        void setActualResultsUpdateRate(double value);
    }

    public interface ICompleteEventArgs2 : ICompleteEventArgs, IQPairs.ICompleteEventArgs7
    {
        int ActualFFTOverlapPoints { get; }
        int ActualFFTWindowLength { get; }
        void setActualFFTOverlapPoints(int value);
        void setActualFFTWindowLength(int value);
    }

    /// <summary>
    /// Version 5 extends version 4 and adds the minimum signal duration for full POI.
    /// </summary>
    public interface ICompleteEventArgs5 : ICompleteEventArgs4, IQPairs.ICompleteEventArgs9
    {
        double MinSignalDurationForFullPOI { get; }
        void setMinSignalDurationForFullPOI(double value);
    }

    /// <summary>
    /// Persistence version 3 adds the sample rate, a histogram-data-lost flag and an ADC over-range
    /// flag. These are the same flags and sample-rate setter style used by spectrogram version 3.
    /// </summary>
    public interface INewPersistenceDataEventArgs3 : INewPersistenceDataEventArgs2
    {
        double SampleRate { get; }
        void SetSampleRate(double value);
        bool HistogramDataLost { get; }
        void setHistogramDataLost(bool value);
        bool ADCOverRange { get; }
        void setADCOverRange(bool value);
    }

    public interface INewPersistenceDataEventArgs4 : INewPersistenceDataEventArgs3
    {
        bool FFTMemoryReadModeOverflow { get; }
        void setFFTMemoryReadModeOverflow(bool value);
    }

    /// <summary>
    /// The persistence base version carries the histogram as an int[] with an offset and its
    /// frequency-by-amplitude bin dimensions. It also carries the FFT count, overlap percent, the
    /// last FFT trace, a FIFO overflow flag, the span, and a linear-magnitude flag.
    /// </summary>
    public interface INewPersistenceDataEventArgs2 : ICompleteEventArgs
    {
        [SkipSerialization("null")]
        int[] Histogram { get; }
        void setHistogram(int[] arg);

        int HistogramOffset { get; }
        void setHistogramOffset(int value);

        int FrequencyBins { get; }
        void setFrequencyBins(int value);

        int AmplitudeBins { get; }
        void setAmplitudeBins(int value);

        int FFTCount { get; }
        void setFFTCount(int value);

        double OverlapPercent { get; }
        void setOverlapPercent(double value);

        double[] LastFFTTrace { get; }
        void setLastFFTTrace(double[] arg);

        bool FFTFifoOverflow { get; }
        void setFFTFifoOverflow(bool value);

        double Span { get; }
        void setSpan(double value);

        bool HistogramLinearMagnitudeMode { get; }
        void setHistogramLinearMagnitudeMode(bool value);
    }

    /// <summary>
    /// Version 8 adds a dual-acquisition flag, plus a separate frequency bin count and span
    /// labelled SingleDIF.
    /// </summary>
    public interface INewPersistenceDataEventArgs8 : INewPersistenceDataEventArgs7
    {
        bool IsDualAcquisition { get; }
        void setIsDualAcquisition(bool value);
        int SingleDIFFrequencyBins { get; }
        void setSingleDIFFrequencyBins(int value);
        double SingleDIFSpan { get; }
        void setSingleDIFSpan(double value);
    }

    public interface INewPersistenceDataEventArgs7 : INewPersistenceDataEventArgs6
    {
        bool IsAuxiliaryData { get; }
        void setIsAuxiliaryData(bool value);
    }

    /// <summary>
    /// From version 6 on, persistence args also implement IMarkBitEventArgs and carry a histogram
    /// number.
    /// </summary>
    public interface INewPersistenceDataEventArgs6 : INewPersistenceDataEventArgs5, IMarkBitEventArgs
    {
        long HistogramNumber { get; }
        void setHistogramNumber(long value);
    }

    /// <summary>
    /// ScanDurationPostFirstSlice is added here at version 5, and at version 7 of the non-real-time
    /// power-vs-time args.
    /// </summary>
    public interface INewRealTimePowerVsTimeDataEventArgs5 : INewRealTimePowerVsTimeDataEventArgs4
    {
        double ScanDurationPostFirstSlice { get; }
        void setScanDurationPostFirstSlice(double arg);
    }

    /// <summary>
    /// Version 4 brings in IMarkBitEventArgs and an auxiliary-data flag. The same pairing appears
    /// in power-vs-time version 5 and persistence version 7.
    /// </summary>
    public interface INewRealTimePowerVsTimeDataEventArgs4 : INewRealTimePowerVsTimeDataEventArgs3, IMarkBitEventArgs
    {
        bool IsAuxiliaryData { get; }
        void setIsAuxiliaryData(bool value);
    }

    public interface INewPowerVsTimeDataEventArgs7 : INewPowerVsTimeDataEventArgs6
    {
        double ScanDurationPostFirstSlice { get; }
        void setScanDurationPostFirstSlice(double arg);
    }

    public interface INewPowerVsTimeDataEventArgs6 : INewPowerVsTimeDataEventArgs5, IMarkBitEventArgs
    {
        int PvTPreTriggerBin { get; }
        void setPvTPreTriggerBin(int value);
    }

    public interface INewPowerVsTimeDataEventArgs5 : INewPowerVsTimeDataEventArgs4, IMarkBitEventArgs
    {
        bool IsAuxiliaryData { get; }
        void setIsAuxiliaryData(bool value);
    }

    /// <summary>
    /// Version 3 adds an array of scan durations with its own offset, alongside the single
    /// ScanDuration from version 2.
    /// </summary>
    public interface INewPowerVsTimeDataEventArgs3 : INewPowerVsTimeDataEventArgs2
    {
        [SkipSerialization("null")]
        double[] ScanDurations { get; }
        void setScanDurations(double[] arg);

        int ScanDurationsOffset { get; }
        void setScanDurationsOffset(int value);
    }

    /// <summary>
    /// The power-vs-time base version carries PvT data with an offset, scan numbering, scan length
    /// and duration, slice times with their offset, and ADC over-range.
    /// </summary>
    public interface INewPowerVsTimeDataEventArgs2 : ICompleteEventArgs
    {
        [SkipSerialization("null")]
        double[] PvTData { get; }
        void setPvTData(double[] arg);

        int PvTDataOffset { get; }
        /// <summary>
        /// Int32 and int are the same type, so this setter matches the int PvTDataOffset property.
        /// </summary>
        void setPvTDataOffset(Int32 arg);

        int NumberOfScanLines { get; }
        void setNumberOfScanLines(int arg);

        long ScanNumber { get; }
        void setScanNumber(long arg);

        long NextScanNumber { get; }
        void setNextScanNumber(long arg);

        long MaxScanNumber { get; }
        void setMaxScanNumber(long value);

        long MinScanNumber { get; }
        void setMinScanNumber(long value);
        
        int ScanLength { get; }
        void setScanLength(int value);

        double ScanDuration { get; }
        void setScanDuration(double value);

        [SkipSerialization("null")]
        long[] SliceTimes { get; }

        void setSliceTimes(long[] value);

        int SliceTimeOffset { get; }

        void setSliceTimeOffset(int value);

        bool ADCOverRange { get; }
        void setADCOverRange(bool value);
    }

    /// <summary>
    /// The real-time power-vs-time base version has PvT data, scan length and duration, and ADC
    /// over-range, like the non-real-time base. It has no scan numbering or slice times, and
    /// instead reports the power-trace detector mode.
    /// </summary>
    public interface INewRealTimePowerVsTimeDataEventArgs2 : ICompleteEventArgs
    {
        [SkipSerialization("null")]
        double[] PvTData { get; }
        void setPvTData(double[] arg);

        int PvTDataOffset { get; }
        void setPvTDataOffset(Int32 arg);

        int ScanLength { get; }
        void setScanLength(int value);

        double ScanDuration { get; }
        void setScanDuration(double arg);

        bool ADCOverRange { get; }
        void setADCOverRange(bool value);

        DetectorMode PowerTraceDetectorMode { get; }
        void setPowerTraceDetectorMode(DetectorMode value);
    }
}
