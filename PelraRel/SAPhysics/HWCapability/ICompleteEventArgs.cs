using System.Collections;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.HWCapability
{
    #region Complete interface declaration
    /// <summary>Complete event interface for HW Capability.</summary>
    public interface ICompleteEventArgs
    {
        #region Public properties

        /// <summary>Gets the raw capability query.</summary>
        Hashtable Query
        {
            // This holds the raw query results. The typed properties below are set separately
            // through their own setters.
            get;
        }

        /// <summary>Gets the software revision.</summary>
        string SWRevision
        {
            get;
        }

        /// <summary>Gets the model number.</summary>
        string ModelNumber
        {
            get;
        }

        /// <summary>Gets the minimum frequency.</summary>
        double MinFreq
        {
            // MinFreq, MaxFreq and FreqStep define the tunable grid. For example, 0 to 10 Hz in 2
            // Hz steps gives 6 settings.
            get;
        }

        /// <summary>Gets the maximum frequency.</summary>
        double MaxFreq
        {
            get;
        }

        /// <summary>Gets the frequency step.</summary>
        double FreqStep
        {
            get;
        }

        /// <summary>Gets the minimum external reference frequency.</summary>
        double MinExtRefFreq
        {
            get;
        }

        /// <summary>Gets the maximum external reference frequency.</summary>
        double MaxExtRefFreq
        {
            get;
        }

        /// <summary>Gets whether the external reference is sensed automatically.</summary>
        bool ExtRefAutoSense
        {
            get;
        }

        /// <summary>Gets the supported reference frequency sources.</summary>
        FrequencyReferenceType[] RefFreqSource
        {
            get;
        }

        /// <summary>Gets the minimum mechanical attenuation.</summary>
        double MinMechAtten
        {
            // Each Min/Max/Step triple follows the same rule. A range of 0 to 70 dB in 2 dB steps
            // gives 36 settings.
            get;
        }

        /// <summary>Gets the maximum mechanical attenuation.</summary>
        double MaxMechAtten
        {
            get;
        }

        /// <summary>Gets the mechanical attenuation step.</summary>
        double MechAttenStep
        {
            get;
        }

        /// <summary>Gets the maximum RF input level.</summary>
        double MaxRFInputLevel
        {
            get;
        }

        /// <summary>Gets the maximum RF preamp level.</summary>
        double MaxRFPreampLevel
        {
            get;
        }

        /// <summary>Gets the minimum electronic attenuation.</summary>
        double MinElecAtten
        {
            get;
        }

        /// <summary>Gets the maximum electronic attenuation.</summary>
        double MaxElecAtten
        {
            get;
        }

        /// <summary>Gets the electronic attenuation step.</summary>
        double ElecAttenStep
        {
            get;
        }

        /// <summary>Gets whether an RF preamp is present.</summary>
        bool RFPreampPresent
        {
            get;
        }

        /// <summary>Gets the minimum RF preamp gain.</summary>
        double MinRFPreampGain
        {
            get;
        }

        /// <summary>Gets the maximum RF preamp gain.</summary>
        double MaxRFPreampGain
        {
            get;
        }

        /// <summary>Gets the RF preamp gain step.</summary>
        double RFPreampGainStep
        {
            get;
        }

        /// <summary>Gets whether a microwave preamp is present.</summary>
        bool UWPreampPresent
        {
            get;
        }

        /// <summary>Gets the minimum microwave preamp gain.</summary>
        double MinUWPreampGain
        {
            get;
        }

        /// <summary>Gets the maximum microwave preamp gain.</summary>
        double MaxUWPreampGain
        {
            get;
        }

        /// <summary>Gets the microwave preamp gain step.</summary>
        double UWPreampGainStep
        {
            get;
        }

        /// <summary>Gets whether the preselector can be bypassed.</summary>
        bool PreSelectorBypass
        {
            get;
        }

        /// <summary>Gets the minimum resolution bandwidth.</summary>
        double MinRbw
        {
            get;
        }

        /// <summary>Gets the maximum resolution bandwidth.</summary>
        double MaxRbw
        {
            get;
        }

        /// <summary>Gets the minimum gaussian IF bandwidth.</summary>
        double MinIFBWGaussian
        {
            get;
        }

        /// <summary>Gets the minimum flat IF bandwidth.</summary>
        double MinIFBWFlat
        {
            get;
        }

        /// <summary>Gets the maximum gaussian IF bandwidth.</summary>
        double MaxIFBWGaussian
        {
            get;
        }

        /// <summary>Gets the maximum flat IF bandwidth.</summary>
        double MaxIFBWFlat
        {
            get;
        }

        /// <summary>Gets the minimum video bandwidth.</summary>
        double MinVbw
        {
            get;
        }

        /// <summary>Gets the maximum video bandwidth.</summary>
        double MaxVbw
        {
            get;
        }

        /// <summary>Gets the minimum IF gain.</summary>
        double MinIFGain
        {
            get;
        }

        /// <summary>Gets the maximum IF gain.</summary>
        double MaxIFGain
        {
            get;
        }

        /// <summary>Gets the IF gain step.</summary>
        double IFGainStep
        {
            get;
        }

        /// <summary>Gets whether acquisition playback is supported.</summary>
        [SerializationName("m_CapturePlayback")]
        bool AcqPlayback
        {
            // The serialized name is fixed as m_CapturePlayback. Renaming the property is fine,
            // but changing that string breaks previously serialized data.
            get;
        }

        /// <summary>Gets the maximum number of IQ points.</summary>
        int MaxIQPoints
        {
            get;
        }

        /// <summary>Gets the maximum sample rate.</summary>
        double MaxSampleRate
        {
            get;
        }

        /// <summary>Gets whether the sample rate can be set.</summary>
        bool SampleRateEnabled
        {
            get;
        }

        /// <summary>Gets the maximum number of capture samples.</summary>
        int MaxCaptureSamples
        {
            get;
        }

        /// <summary>Gets the installed options.</summary>
        string[] Options
        {
            get;
        }

        /// <summary>Gets the supported signal inputs.</summary>
        SignalInput[] SignalInputList
        {
            get;
        }

        /// <summary>Gets the RF input impedances.</summary>
        double[] RFInputImpedance
        {
            // This is an array, so more than one impedance can be reported.
            get;
        }

        /// <summary>Gets the RF input coupling.</summary>
        bool RFInputCoupling
        {
            get;
        }

        /// <summary>Gets the supported detector modes.</summary>
        DetectorMode[] DetectorModeList
        {
            get;
        }

        /// <summary>Gets the supported VBW average types.</summary>
        VBWAverageType[] VBWAverageTypeList
        {
            get;
        }

        /// <summary>Gets the supported trigger sources.</summary>
        TriggerSource[] TriggerSourceList
        {
            get;
        }

        /// <summary>Gets the trigger properties.</summary>
        Hashtable TriggerProperties
        {
            // This is an untyped Hashtable. Entries need casts when read.
            get;
        }

        /// <summary>Gets whether a tracking generator is present.</summary>
        bool TGPresent
        {
            get;
        }

        /// <summary>Gets the noise bandwidths of the resolution bandwidths.</summary>
        Hashtable RBWNoiseBW
        {
            // This is keyed by resolution bandwidth. The key and value types are not fixed by the
            // interface.
            get;
        }

        /// <summary>Gets the RF preselector filter frequency ranges.</summary>
        string[] RFPreselFilterFreqRange
        {
            // The frequency ranges are carried as strings, so parsing them is up to the reader.
            get;
        }

        #endregion // Public properties

        /// <summary>Sets the software revision.</summary>
        /// <exclude />
        void SetSWRevision(string arg);

        /// <summary>Sets the model number.</summary>
        /// <exclude />
        void SetModelNumber(string arg);

        /// <summary>Sets the raw capability query.</summary>
        /// <exclude />
        void SetQuery(Hashtable arg);

        /// <summary>Sets the minimum frequency.</summary>
        /// <exclude />
        void SetMinFreq(double arg);

        /// <summary>Sets the maximum frequency.</summary>
        /// <exclude />
        void SetMaxFreq(double arg);

        /// <summary>Sets the frequency step.</summary>
        /// <exclude />
        void SetFreqStep(double arg);

        /// <summary>Sets the minimum external reference frequency.</summary>
        /// <exclude />
        void SetMinExtRefFreq(double arg);

        /// <summary>Sets the maximum external reference frequency.</summary>
        /// <exclude />
        void SetMaxExtRefFreq(double arg);

        /// <summary>Sets whether the external reference is sensed automatically.</summary>
        /// <exclude />
        void SetExtRefAutoSense(bool arg);

        /// <summary>Sets the supported reference frequency sources.</summary>
        /// <exclude />
        void SetRefFreqSource(FrequencyReferenceType[] arg);

        /// <summary>Sets the minimum mechanical attenuation.</summary>
        /// <exclude />
        void SetMinMechAtten(double arg);

        /// <summary>Sets the maximum mechanical attenuation.</summary>
        /// <exclude />
        void SetMaxMechAtten(double arg);

        /// <summary>Sets the mechanical attenuation step.</summary>
        /// <exclude />
        void SetMechAttenStep(double arg);

        /// <summary>Sets the maximum RF input level.</summary>
        /// <exclude />
        void SetMaxRFInputLevel(double arg);

        /// <summary>Sets the maximum RF preamp level.</summary>
        /// <exclude />
        void SetMaxRFPreampLevel(double arg);

        /// <summary>Sets the minimum electronic attenuation.</summary>
        /// <exclude />
        void SetMinElecAtten(double arg);

        /// <summary>Sets the maximum electronic attenuation.</summary>
        /// <exclude />
        void SetMaxElecAtten(double arg);

        /// <summary>Sets the electronic attenuation step.</summary>
        /// <exclude />
        void SetElecAttenStep(double arg);

        /// <summary>Sets whether an RF preamp is present.</summary>
        /// <exclude />
        void SetRFPreampPresent(bool arg);

        /// <summary>Sets the minimum RF preamp gain.</summary>
        /// <exclude />
        void SetMinRFPreampGain(double arg);

        /// <summary>Sets the maximum RF preamp gain.</summary>
        /// <exclude />
        void SetMaxRFPreampGain(double arg);

        /// <summary>Sets the RF preamp gain step.</summary>
        /// <exclude />
        void SetRFPreampGainStep(double arg);

        /// <summary>Sets whether a microwave preamp is present.</summary>
        /// <exclude />
        void SetUWPreampPresent(bool arg);

        /// <summary>Sets the minimum microwave preamp gain.</summary>
        /// <exclude />
        void SetMinUWPreampGain(double arg);

        /// <summary>Sets the maximum microwave preamp gain.</summary>
        /// <exclude />
        void SetMaxUWPreampGain(double arg);

        /// <summary>Sets the microwave preamp gain step.</summary>
        /// <exclude />
        void SetUWPreampGainStep(double arg);

        /// <summary>Sets whether the preselector can be bypassed.</summary>
        /// <exclude />
        void SetPreSelectorBypass(bool arg);

        /// <summary>Sets the minimum resolution bandwidth.</summary>
        /// <exclude />
        void SetMinRbw(double arg);

        /// <summary>Sets the maximum resolution bandwidth.</summary>
        /// <exclude />
        void SetMaxRbw(double arg);

        /// <summary>Sets the minimum gaussian IF bandwidth.</summary>
        /// <exclude />
        void SetMinIFBWGaussian(double arg);

        /// <summary>Sets the minimum flat IF bandwidth.</summary>
        /// <exclude />
        void SetMinIFBWFlat(double arg);

        /// <summary>Sets the maximum gaussian IF bandwidth.</summary>
        /// <exclude />
        void SetMaxIFBWGaussian(double arg);

        /// <summary>Sets the maximum flat IF bandwidth.</summary>
        /// <exclude />
        void SetMaxIFBWFlat(double arg);

        /// <summary>Sets the minimum video bandwidth.</summary>
        /// <exclude />
        void SetMinVbw(double arg);

        /// <summary>Sets the maximum video bandwidth.</summary>
        /// <exclude />
        void SetMaxVbw(double arg);

        /// <summary>Sets the minimum IF gain.</summary>
        /// <exclude />
        void SetMinIFGain(double arg);

        /// <summary>Sets the maximum IF gain.</summary>
        /// <exclude />
        void SetMaxIFGain(double arg);

        /// <summary>Sets the IF gain step.</summary>
        /// <exclude />
        void SetIFGainStep(double arg);

        /// <summary>Sets the supported signal inputs.</summary>
        /// <exclude />
        void SetSignalInputList(SignalInput[] arg);

        /// <summary>Sets the RF input impedances.</summary>
        /// <exclude />
        void SetRFInputImpedance(double[] arg);

        /// <summary>Sets the RF input coupling.</summary>
        /// <exclude />
        void SetRFInputCoupling(bool arg);

        /// <summary>Sets the supported detector modes.</summary>
        /// <exclude />
        void SetDetectorModeList(DetectorMode[] arg);

        /// <summary>Sets the supported VBW average types.</summary>
        /// <exclude />
        void SetVBWAverageTypeList(VBWAverageType[] arg);

        /// <summary>Sets the supported trigger sources.</summary>
        /// <exclude />
        void SetTriggerSourceList(TriggerSource[] arg);

        /// <summary>Sets the trigger properties.</summary>
        /// <exclude />
        void SetTriggerProperties(Hashtable arg);

        /// <summary>Sets whether a tracking generator is present.</summary>
        /// <exclude />
        void SetTGPresent(bool arg);

        /// <summary>Sets the noise bandwidths of the resolution bandwidths.</summary>
        /// <exclude />
        void SetRBWNoiseBW(Hashtable arg);

        /// <summary>Sets the RF preselector filter frequency ranges.</summary>
        /// <exclude />
        void SetRFPreselFilterFreqRange(string[] arg);

        /// <summary>Sets whether acquisition playback is supported.</summary>
        /// <exclude />
        void SetAcqPlayback(bool arg);

        /// <summary>Sets the maximum number of IQ points.</summary>
        /// <exclude />
        void SetMaxIQPoints(int arg);

        /// <summary>Sets the maximum sample rate.</summary>
        /// <exclude />
        void SetMaxSampleRate(double arg);

        /// <summary>Sets whether the sample rate can be set.</summary>
        /// <exclude />
        void SetSampleRateEnabled(bool arg);

        /// <summary>Sets the maximum number of capture samples.</summary>
        /// <exclude />
        void SetMaxCaptureSamples(int arg);

        /// <summary>Sets the installed options.</summary>
        /// <exclude />
        void SetOptions(string[] options);
    }
    #endregion  // Complete interface declaration
}
