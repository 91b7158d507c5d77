/*
 * Declares the results of a fixed tuned acquisition, each as a read-only property paired with its
 * own set method, so readers see getters while the filling code calls the setters. The members
 * cover the values named Actual, boolean flags, and sample data in several channels, each held as
 * a double array, a float array and an int offset. They also cover spectrum and histogram arrays,
 * and bookkeeping such as request ID, version and physics information. A few members break the
 * pairing: PreviewSettings has only a getter, ServerPort has a plain get and set, and several
 * setters start with a capital S.
 */
namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    using System;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.IQPairsStream;
    using PelraRel.SAPhysics.FixedTunedAcquisition;

    /// <summary>
    /// The results every fixed tuned acquisition reports, whichever measurement produced them; FixedTunedAcquisitionEventArgs reads each from the result it wraps.
    /// </summary>
    public interface IFixedTunedAcquisitionEventArgs
    {
        /// <summary>
        /// This is the getter and setX pair that nearly every result below follows, so a new result
        /// usually needs both members.
        /// </summary>
        int AcquisitionPoints { get; }
        void setAcquisitionPoints(int arg);
        double ActualAcqTime { get; }
        void setActualAcqTime(double arg);
        /// <summary>
        /// A 64-bit count alongside the int AcquisitionPoints, as is the unsigned
        /// ActualMaxCaptureSamples below. These can hold counts above int's 2,147,483,647.
        /// </summary>
        Int64 ActualAcquisitionPoints64 { get; }
        void setActualAcquisitionPoints64(Int64 arg);
        int ActualAmplitudeBins { get; }
        void setActualAmplitudeBins(int arg);
        int ActualFFTOverlapPoints { get; }
        void setActualFFTOverlapPoints(int arg);
        int ActualFFTWindowLength { get; }
        void setActualFFTWindowLength(int arg);
        int ActualFrequencyBins { get; }
        void setActualFrequencyBins(int arg);
        double ActualIFBW { get; }
        void setActualIFBW(double arg);
        PelraRel.Physics.IFTypes ActualIFType { get; }
        void setActualIFType(PelraRel.Physics.IFTypes arg);
        UInt64 ActualMaxCaptureSamples { get; }
        void setActualMaxCaptureSamples(UInt64 arg);
        int ActualMixerState { get; }
        void setActualMixerState(int arg);
        double ActualPreFilterBW { get; }
        void setActualPreFilterBW(double arg);
        double ActualResolutionBW { get; }
        void setActualResolutionBW(double arg);
        double ActualResultsUpdateRate { get; }
        void setActualResultsUpdateRate(double arg);
        double ActualResultsUpdateRatePostFirstSlice { get; }
        void setActualResultsUpdateRatePostFirstSlice(double arg);
        bool ADCOverRange { get; }
        void setADCOverRange(bool arg);
        double AuxActualResultsUpdateRate { get; }
        void setAuxActualResultsUpdateRate(double arg);
        double AuxTriggerDelay { get; }
        void setAuxTriggerDelay(double arg);
        /// <summary>
        /// The setter is spelled SetChannels with a capital S, as are SetDBFS and several flag
        /// setters below. Implementers must match each spelling exactly.
        /// </summary>
        PelraRel.SAPhysics.Power.ChannelResults[] Channels { get; }
        void SetChannels(PelraRel.SAPhysics.Power.ChannelResults[] arg);
        int ChunkCount { get; }
        void setChunkCount(int arg);
        int ChunkIndex { get; }
        void setChunkIndex(int arg);
        /// <summary>
        /// Data and Data1 to Data4 each come as a double[] and a float[] member, and the numbered
        /// ones also carry an int offset. The interface does not say which form is filled.
        /// </summary>
        double[] Data { get; }
        void setData(double[] arg);
        double[] Data1 { get; }
        void setData1(double[] arg);
        float[] Data1Float { get; }
        void setData1Float(float[] arg);
        int Data1Offset { get; }
        void setData1Offset(int arg);
        double[] Data2 { get; }
        void setData2(double[] arg);
        float[] Data2Float { get; }
        void setData2Float(float[] arg);
        int Data2Offset { get; }
        void setData2Offset(int arg);
        double[] Data3 { get; }
        void setData3(double[] arg);
        float[] Data3Float { get; }
        void setData3Float(float[] arg);
        int Data3Offset { get; }
        void setData3Offset(int arg);
        double[] Data4 { get; }
        void setData4(double[] arg);
        float[] Data4Float { get; }
        void setData4Float(float[] arg);
        int Data4Offset { get; }
        void setData4Offset(int arg);
        float[] DataFloat { get; }
        void setDataFloat(float[] arg);
        PelraRel.SAPhysics.IQPairs.DataFormat DataFormat { get; }
        void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg);
        double DBFS { get; }
        void SetDBFS(double arg);
        int EMCDataPoints { get; }
        void setEMCDataPoints(int arg);
        bool ExternalAmpCorApplied { get; }
        void SetExternalAmpCorApplied(bool arg);
        bool ExternalSwitchBoxUsed { get; }
        void SetExternalSwitchBoxUsed(bool arg);
        int[] Histogram { get; }
        void setHistogram(int[] arg);
        bool IFFlatnessExtended { get; }
        void SetIFFlatnessExtended(bool arg);
        double InputClippingLevel { get; }
        void SetInputClippingLevel(double arg);
        bool InvertedSpectrum { get; }
        void setInvertedSpectrum(bool arg);
        bool IsDualAcquisition { get; }
        void setIsDualAcquisition(bool arg);
        bool LowBandSwitchBypassUsed { get; }
        void SetLowBandSwitchBypassUsed(bool arg);
        double MaxDodgableSpurFreeBW { get; }
        void setMaxDodgableSpurFreeBW(double arg);
        double MaxSpurFreeBW { get; }
        void setMaxSpurFreeBW(double arg);
        bool MechanicalAttenuatorBypassUsed { get; }
        void SetMechanicalAttenuatorBypassUsed(bool arg);
        int MinNumberOfFFTs { get; }
        void setMinNumberOfFFTs(int arg);
        double MinSignalDurationForFullPOI { get; }
        void setMinSignalDurationForFullPOI(double arg);
        double[] PowerSpectrum { get; }
        void setPowerSpectrum(double[] arg);
        double PowerSpectrumStart { get; }
        void setPowerSpectrumStart(double arg);
        double PowerSpectrumStep { get; }
        void setPowerSpectrumStep(double arg);
        /// <summary>
        /// Holds several float traces in one List rather than in numbered members.
        /// </summary>
        System.Collections.Generic.List<float[]> PredictedNoiseTraces { get; }
        void setPredictedNoiseTraces(System.Collections.Generic.List<float[]> arg);
        bool PredictSettings { get; }
        void setPredictSettings(bool arg);
        /// <summary>
        /// Getter only; this interface offers no way to set PreviewSettings.
        /// </summary>
        bool PreviewSettings { get; }
        bool RealNumbers { get; }
        void setRealNumbers(bool arg);
        bool RFPreselInputOverload { get; }
        void SetRFPreselInputOverload(bool arg);
        int RFPreselIOBInput { get; }
        void SetRFPreselIOBInput(int arg);
        double SampleInterval { get; }
        void setSampleInterval(double arg);
        /// <summary>
        /// The only result with a plain property setter instead of a separate set method.
        /// </summary>
        int ServerPort { get; set; }
        double SyncTriggerTime { get; }
        void SetSyncTriggerTime(double arg);
        double TQTTimeStepSize { get; }
        void setTQTTimeStepSize(double arg);
        double TriggerInterpolatorTime { get; }
        void setTriggerInterpolatorTime(double arg);
        /// <summary>
        /// Read-only, with no setter of either kind here.
        /// </summary>
        IVersion Version { get; }
        /// <summary>
        /// Takes a property's name as a string and answers with a bool.
        /// </summary>
        bool Implements(string propertyName);
        /// <summary>
        /// Returns the contained value typed as object, so callers must cast it to use it.
        /// </summary>
        object ContainedObject();
        /// <summary>
        /// Takes all PhysicsInformation entries as one array in a single call.
        /// </summary>
        void setInformation(PelraRel.Physics.PhysicsInformation[] info);
        /// <summary>
        /// Sets the request's Guid; the interface declares no matching getter.
        /// </summary>
        void SetRequestID(Guid arg);
    }
}
