/*
 * Carries a device capability report as a serializable result object: many frequency, attenuator,
 * preamp, bandwidth, gain, capture, trigger and tracking-generator values, each kept in a private
 * field with a read-only property and a matching Set method. A producer builds it with the default
 * constructor, which points all twelve version-view fields at the object itself, and then fills
 * values through the setters in any order. GetObjectData writes the base data first and then every
 * data field under a fixed string key. The serialization constructor reads those keys back in
 * twelve independent try blocks, one per view. A view that comes back null tells a consumer that
 * its block of keys was absent or unreadable in the incoming data, while the other blocks still
 * load.
 */
namespace PelraRel.SAPhysics.HWCapability {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.PowerRanging;
    using PelraRel.SAPhysics.TDSBuckets;
	/// <summary>
    /// Event to return the capability.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs12, ICompleteEventArgs11, ICompleteEventArgs10, ICompleteEventArgs9, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs, System.Runtime.Serialization.ISerializable {
        #region Private and Protected member variable.
        /// <summary>
        /// These fields hold this same object under each interface version. A null value means that
        /// version's data was not present when the object was deserialized, so callers should check
        /// for null before using the matching view.
        /// </summary>
        private ICompleteEventArgs m_CompleteEventArgs01;
        /// <summary>
        /// Each version field is assigned only by the two constructors and never by a setter, so
        /// whether a view is null is settled once construction ends and cannot change afterwards.
        /// </summary>
        private ICompleteEventArgs2 m_CompleteEventArgs2;
        private ICompleteEventArgs3 m_CompleteEventArgs3;
        private ICompleteEventArgs4 m_CompleteEventArgs4;
        private ICompleteEventArgs5 m_CompleteEventArgs5;
        private ICompleteEventArgs6 m_CompleteEventArgs6;
        private ICompleteEventArgs7 m_CompleteEventArgs7;
        private ICompleteEventArgs8 m_CompleteEventArgs8;
        private ICompleteEventArgs9 m_CompleteEventArgs9;
        private ICompleteEventArgs10 m_CompleteEventArgs10;
        private ICompleteEventArgs11 m_CompleteEventArgs11;
        private ICompleteEventArgs12 m_CompleteEventArgs12;
        /// <summary>
        /// An untyped table passed through as one serialized value. This class never reads its keys
        /// or entries, so their meaning is agreed between whoever calls SetQuery and whoever reads
        /// Query, and the formatter serializes whatever objects the table holds.
        /// </summary>
        private Hashtable m_Query;
        /// <summary>
        /// SWRevision and ModelNumber are plain strings that may be null. A null is written as null
        /// and read back as null without throwing, so it does not null CompleteEventArgs01.
        /// </summary>
        private System.String m_SWRevision;
        private System.String m_ModelNumber;
        /// <summary>
        /// No min, max or step double in this class is checked against another. A MinFreq larger
        /// than MaxFreq, or a FreqStep of zero, is stored, serialized and read back exactly as
        /// given.
        /// </summary>
        private System.Double m_MinFreq;
        private System.Double m_MaxFreq;
        private System.Double m_FreqStep;
        private System.Double m_MinExtRefFreq;
        private System.Double m_MaxExtRefFreq;
        private System.Boolean m_ExtRefAutoSense;
        /// <summary>
        /// An enum array rather than a single value, so several reference sources can be listed at
        /// once; an empty array and null are both kept as they are through a round trip.
        /// </summary>
        private FrequencyReferenceType[] m_RefFreqSource;
        /// <summary>
        /// The mechanical and electronic attenuator ranges each use three doubles (min, max, step),
        /// and nothing here ties the two ranges together or checks that the step divides the span.
        /// </summary>
        private System.Double m_MinMechAtten;
        private System.Double m_MaxMechAtten;
        private System.Double m_MechAttenStep;
        private System.Double m_MaxRFInputLevel;
        private System.Double m_MaxRFPreampLevel;
        private System.Double m_MinElecAtten;
        private System.Double m_MaxElecAtten;
        private System.Double m_ElecAttenStep;
        /// <summary>
        /// The presence flags, this one and m_UWPreampPresent, are independent of their gain-range
        /// fields. Setting a flag to false does not clear the gains, and the gains can hold values
        /// while the flag is false.
        /// </summary>
        private System.Boolean m_RFPreampPresent;
        private System.Double m_MinRFPreampGain;
        private System.Double m_MaxRFPreampGain;
        private System.Double m_RFPreampGainStep;
        private System.Boolean m_UWPreampPresent;
        private System.Double m_MinUWPreampGain;
        private System.Double m_MaxUWPreampGain;
        private System.Double m_UWPreampGainStep;
        private System.Boolean m_PreSelectorBypass;
        /// <summary>
        /// The resolution, IF and video bandwidth limits are kept as separate minima and maxima,
        /// with Gaussian and flat IF shapes split into four fields, rather than as range objects,
        /// so each value must be set and read on its own.
        /// </summary>
        private System.Double m_MinRbw;
        private System.Double m_MaxRbw;
        private System.Double m_MinIFBWGaussian;
        private System.Double m_MinIFBWFlat;
        private System.Double m_MaxIFBWGaussian;
        private System.Double m_MaxIFBWFlat;
        private System.Double m_MinVbw;
        private System.Double m_MaxVbw;
        /// <summary>
        /// IF gain uses the same min, max and step layout as the attenuators and preamps, with no
        /// relation enforced between the three values.
        /// </summary>
        private System.Double m_MinIFGain;
        private System.Double m_MaxIFGain;
        private System.Double m_IFGainStep;
        /// <summary>
        /// The property is AcqPlayback but the serialized key is m_CapturePlayback, and that key
        /// spelling is part of the stored format that both constructor and GetObjectData depend on.
        /// </summary>
        private System.Boolean m_AcqPlayback;
        /// <summary>
        /// m_MaxIQPoints and m_MaxCaptureSamples are Int32, unlike the surrounding doubles, so
        /// their range ends at Int32.MaxValue and they are written with the Int32 AddValue overload
        /// and read back as Int32.
        /// </summary>
        private System.Int32 m_MaxIQPoints;
        private System.Double m_MaxSampleRate;
        private System.Boolean m_SampleRateEnabled;
        private System.Int32 m_MaxCaptureSamples;
        private System.String[] m_Options;
        private SignalInput[] m_SignalInputList;
        private System.Double[] m_RFInputImpedance;
        /// <summary>
        /// RFInputCoupling is a single Boolean while RFInputImpedance beside it is an array, so
        /// several impedances can be listed but only one coupling flag is stored.
        /// </summary>
        private System.Boolean m_RFInputCoupling;
        private DetectorMode[] m_DetectorModeList;
        private VBWAverageType[] m_VBWAverageTypeList;
        private TriggerSource[] m_TriggerSourceList;
        /// <summary>
        /// m_TriggerProperties and m_RBWNoiseBW are untyped Hashtables like m_Query; callers must
        /// cast their entries, and the formatter serializes the objects they hold together with
        /// this object.
        /// </summary>
        private Hashtable m_TriggerProperties;
        private System.Boolean m_TGPresent;
        private Hashtable m_RBWNoiseBW;
        /// <summary>
        /// This range is held as strings, not numbers, so any parsing into frequencies happens
        /// outside this class; this field is the last one read in group 1.
        /// </summary>
        private System.String[] m_RFPreselFilterFreqRange;
        /// <summary>
        /// From here each run of fields maps to one later view: group 2 runs through
        /// m_MaxElecAttenFreq, groups 3 to 5 are single fields, group 6 is the two bypass flags,
        /// and group 7 starts at m_InternalTGState.
        /// </summary>
        private System.Double m_MaxRFPreampFreq;
        private System.Double m_MaxUWPreampFreq;
        private System.Boolean m_ElecAttenPresent;
        private System.Double m_MaxElecAttenFreq;
        private System.Collections.Hashtable m_BBIQQuery;
        /// <summary>
        /// An array of tables, one table per entry; elements may be null and are serialized along
        /// with the array as one value under a single key.
        /// </summary>
        private System.Collections.Hashtable[] m_DIFCapability;
        private System.Double[] m_TOIData;
        /// <summary>
        /// The two bypass flags form group 6, so both keys must load for CompleteEventArgs6 to
        /// survive deserialization.
        /// </summary>
        private System.Boolean m_LowBandSwitchBypass;
        private System.Boolean m_MechanicalAttenuatorBypass;
        private System.Boolean m_InternalTGState;
        private System.Boolean m_InternalTGRFOn;
        private System.Double m_MinInternalTGOutputLevel;
        private System.Double m_MaxInternalTGOutputLevel;
        /// <summary>
        /// The tracking-generator attenuation and DAC limits are Int32 while the other limits in
        /// group 7 are doubles; their Set methods take int to match, and their keys are written and
        /// read as Int32.
        /// </summary>
        private System.Int32 m_MinInternalTGAtten;
        private System.Int32 m_MaxInternalTGAtten;
        private System.Double m_MinInternalTGFreq;
        private System.Double m_MaxInternalTGFreq;

        private System.Double m_MinInternalTGSweepTime;
        private System.Double m_MaxInternalTGSweepTime;
        private System.Int32 m_MinInternalTGDACValue;
        private System.Int32 m_MaxInternalTGDACValue;
        private System.Boolean m_RFPreselectorHWPresent;
        private System.Double m_TGCutOffPoint;
        private System.Double m_LOOverSweptLimitFreq;
        /// <summary>
        /// From here to the end of the list, each field is the only member of its group, groups 8
        /// through 12 in order, so each of those views tracks one key.
        /// </summary>
        private System.Collections.Hashtable[] m_USBDevicesInfo;
        private System.Collections.Hashtable m_FrequencyRefCapability;
        private PelraRel.SAPhysics.PowerRanging.PowerRangingMode[] m_RangingMode;
	    private System.Boolean m_LowNoisePreampInputSwitch;
        /// <summary>
        /// Keyed by int; the dictionary and its TDSChunkTable values are serialized together as a
        /// single value under one key.
        /// </summary>
        private Dictionary<int, TDSChunkTable> m_EMIChunkTable;
        #endregion

        #region Public accessor function
        /// <summary>
        /// Returns null after deserialization if any group 1 key was missing or unreadable.
        /// </summary>
        public ICompleteEventArgs CompleteEventArgs01 {
            get {
                // Returns the field rather than this, so a consumer can test the view for null to
                // learn whether group 1 loaded; on an object from the default constructor it is
                // simply this object.
                return this.m_CompleteEventArgs01;
            }
        }
        /// <summary>
        /// Returns null when the group 2 keys (m_MaxRFPreampFreq through m_MaxElecAttenFreq) could
        /// not be read.
        /// </summary>
        public ICompleteEventArgs2 CompleteEventArgs2 {
            get {
                return this.m_CompleteEventArgs2;
            }
        }
        /// <summary>
        /// Returns null when m_BBIQQuery could not be read during deserialization.
        /// </summary>
        public ICompleteEventArgs3 CompleteEventArgs3 {
            get {
                return this.m_CompleteEventArgs3;
            }
        }
        /// <summary>
        /// Returns null when m_DIFCapability could not be read during deserialization.
        /// </summary>
        public ICompleteEventArgs4 CompleteEventArgs4 {
            get {
                return this.m_CompleteEventArgs4;
            }
        }
        /// <summary>
        /// Returns null when m_TOIData could not be read during deserialization.
        /// </summary>
        public ICompleteEventArgs5 CompleteEventArgs5 {
            get {
                return this.m_CompleteEventArgs5;
            }
        }
        /// <summary>
        /// Returns null when either low-band switch bypass key or mechanical attenuator bypass key
        /// could not be read.
        /// </summary>
        public ICompleteEventArgs6 CompleteEventArgs6 {
            get {
                return this.m_CompleteEventArgs6;
            }
        }
        /// <summary>
        /// Returns null when any internal tracking-generator key of group 7 could not be read.
        /// </summary>
        public ICompleteEventArgs7 CompleteEventArgs7 {
            get {
                return this.m_CompleteEventArgs7;
            }
        }
        /// <summary>
        /// Returns null when m_USBDevicesInfo could not be read during deserialization.
        /// </summary>
        public ICompleteEventArgs8 CompleteEventArgs8 {
            get {
                return this.m_CompleteEventArgs8;
            }
        }
        /// <summary>
        /// Returns null when m_FrequencyRefCapability could not be read during deserialization.
        /// </summary>
        public ICompleteEventArgs9 CompleteEventArgs9 {
            get {
                return this.m_CompleteEventArgs9;
            }
        }
        /// <summary>
        /// Returns null when m_RangingMode could not be read during deserialization.
        /// </summary>
        public ICompleteEventArgs10 CompleteEventArgs10 {
            get {
                return this.m_CompleteEventArgs10;
            }
        }
        /// <summary>
        /// Returns null when m_LowNoisePreampInputSwitch could not be read during deserialization.
        /// </summary>
        public ICompleteEventArgs11 CompleteEventArgs11 {
            get {
                return this.m_CompleteEventArgs11;
            }
        }
        /// <summary>
        /// Returns null when m_EMIChunkTable could not be read during deserialization.
        /// </summary>
        public ICompleteEventArgs12 CompleteEventArgs12 {
            get {
                return this.m_CompleteEventArgs12;
            }
        }

        /// <summary>
        /// Query and its setter start the long run of getter and Set method pairs; the getters have
        /// no side effects and return the stored value or reference unchanged.
        /// </summary>
        public Hashtable Query {
            get {
                return this.m_Query;
            }
        }
        /// <summary>
        /// Stores the reference as given, with no copy and no null check. The same applies to the
        /// other array and table setters below.
        /// </summary>
        public void SetQuery(Hashtable arg) {
            this.m_Query = arg;
        }
        public String SWRevision {
            get {
                return this.m_SWRevision;
            }
        }
        public void SetSWRevision(String arg) {
            this.m_SWRevision = arg;
        }
        public String ModelNumber {
            get {
                return this.m_ModelNumber;
            }
        }
        public void SetModelNumber(String arg) {
            this.m_ModelNumber = arg;
        }
        /// <summary>
        /// MinFreq, MaxFreq and FreqStep are independent. A producer that sets only MaxFreq leaves
        /// MinFreq and FreqStep at 0.0, and those zeros are serialized and read back just like
        /// values that were set.
        /// </summary>
        public Double MinFreq {
            get {
                return this.m_MinFreq;
            }
        }
        public void SetMinFreq(Double arg) {
            this.m_MinFreq = arg;
        }
        public Double MaxFreq {
            get {
                return this.m_MaxFreq;
            }
        }
        public void SetMaxFreq(Double arg) {
            this.m_MaxFreq = arg;
        }
        public Double FreqStep {
            get {
                return this.m_FreqStep;
            }
        }
        public void SetFreqStep(Double arg) {
            this.m_FreqStep = arg;
        }
        /// <summary>
        /// The external reference range, ExtRefAutoSense and RefFreqSource are separate values;
        /// none of their setters checks that the listed sources and the range agree with each
        /// other.
        /// </summary>
        public Double MinExtRefFreq {
            get {
                return this.m_MinExtRefFreq;
            }
        }
        public void SetMinExtRefFreq(Double arg) {
            this.m_MinExtRefFreq = arg;
        }
        public Double MaxExtRefFreq {
            get {
                return this.m_MaxExtRefFreq;
            }
        }
        public void SetMaxExtRefFreq(Double arg) {
            this.m_MaxExtRefFreq = arg;
        }
        public Boolean ExtRefAutoSense {
            get {
                return this.m_ExtRefAutoSense;
            }
        }
        public void SetExtRefAutoSense(Boolean arg) {
            this.m_ExtRefAutoSense = arg;
        }
        /// <summary>
        /// Hands out the stored array itself, so writing into one of its elements changes what
        /// GetObjectData later writes for this object.
        /// </summary>
        public FrequencyReferenceType[] RefFreqSource {
            get {
                return this.m_RefFreqSource;
            }
        }
        /// <summary>
        /// The array is stored by reference, so later changes the caller makes to it show through
        /// RefFreqSource.
        /// </summary>
        public void SetRefFreqSource(FrequencyReferenceType[] arg) {
            this.m_RefFreqSource = arg;
        }
        public Double MinMechAtten {
            get {
                return this.m_MinMechAtten;
            }
        }
        public void SetMinMechAtten(Double arg) {
            this.m_MinMechAtten = arg;
        }
        public Double MaxMechAtten {
            get {
                return this.m_MaxMechAtten;
            }
        }
        public void SetMaxMechAtten(Double arg) {
            this.m_MaxMechAtten = arg;
        }
        public Double MechAttenStep {
            get {
                return this.m_MechAttenStep;
            }
        }
        public void SetMechAttenStep(Double arg) {
            this.m_MechAttenStep = arg;
        }
        /// <summary>
        /// MaxRFInputLevel and MaxRFPreampLevel sit side by side with no relation enforced, so
        /// either may be larger than the other.
        /// </summary>
        public Double MaxRFInputLevel {
            get {
                return this.m_MaxRFInputLevel;
            }
        }
        public void SetMaxRFInputLevel(Double arg) {
            this.m_MaxRFInputLevel = arg;
        }
        public Double MaxRFPreampLevel {
            get {
                return this.m_MaxRFPreampLevel;
            }
        }
        public void SetMaxRFPreampLevel(Double arg) {
            this.m_MaxRFPreampLevel = arg;
        }
        public Double MinElecAtten {
            get {
                return this.m_MinElecAtten;
            }
        }
        public void SetMinElecAtten(Double arg) {
            this.m_MinElecAtten = arg;
        }
        public Double MaxElecAtten {
            get {
                return this.m_MaxElecAtten;
            }
        }
        public void SetMaxElecAtten(Double arg) {
            this.m_MaxElecAtten = arg;
        }
        public Double ElecAttenStep {
            get {
                return this.m_ElecAttenStep;
            }
        }
        public void SetElecAttenStep(Double arg) {
            this.m_ElecAttenStep = arg;
        }
        /// <summary>
        /// Reading MinRFPreampGain and the related gains while this is false still returns whatever
        /// was last set, or 0.0 if nothing was, so callers decide whether to honour the flag.
        /// </summary>
        public Boolean RFPreampPresent {
            get {
                return this.m_RFPreampPresent;
            }
        }
        public void SetRFPreampPresent(Boolean arg) {
            this.m_RFPreampPresent = arg;
        }
        public Double MinRFPreampGain {
            get {
                return this.m_MinRFPreampGain;
            }
        }
        public void SetMinRFPreampGain(Double arg) {
            this.m_MinRFPreampGain = arg;
        }
        public Double MaxRFPreampGain {
            get {
                return this.m_MaxRFPreampGain;
            }
        }
        public void SetMaxRFPreampGain(Double arg) {
            this.m_MaxRFPreampGain = arg;
        }
        public Double RFPreampGainStep {
            get {
                return this.m_RFPreampGainStep;
            }
        }
        public void SetRFPreampGainStep(Double arg) {
            this.m_RFPreampGainStep = arg;
        }
        /// <summary>
        /// Same layout as the RF preamp: a presence flag plus min, max and step gains, each with
        /// its own setter and no link between them.
        /// </summary>
        public Boolean UWPreampPresent {
            get {
                return this.m_UWPreampPresent;
            }
        }
        public void SetUWPreampPresent(Boolean arg) {
            this.m_UWPreampPresent = arg;
        }
        public Double MinUWPreampGain {
            get {
                return this.m_MinUWPreampGain;
            }
        }
        public void SetMinUWPreampGain(Double arg) {
            this.m_MinUWPreampGain = arg;
        }
        public Double MaxUWPreampGain {
            get {
                return this.m_MaxUWPreampGain;
            }
        }
        public void SetMaxUWPreampGain(Double arg) {
            this.m_MaxUWPreampGain = arg;
        }
        public Double UWPreampGainStep {
            get {
                return this.m_UWPreampGainStep;
            }
        }
        public void SetUWPreampGainStep(Double arg) {
            this.m_UWPreampGainStep = arg;
        }
        /// <summary>
        /// A plain flag serialized in group 1; its default on a fresh object is false until
        /// SetPreSelectorBypass is called.
        /// </summary>
        public Boolean PreSelectorBypass {
            get {
                return this.m_PreSelectorBypass;
            }
        }
        public void SetPreSelectorBypass(Boolean arg) {
            this.m_PreSelectorBypass = arg;
        }
        public Double MinRbw {
            get {
                return this.m_MinRbw;
            }
        }
        public void SetMinRbw(Double arg) {
            this.m_MinRbw = arg;
        }
        public Double MaxRbw {
            get {
                return this.m_MaxRbw;
            }
        }
        public void SetMaxRbw(Double arg) {
            this.m_MaxRbw = arg;
        }
        /// <summary>
        /// The Gaussian and flat IF bandwidth limits are four independent values; setting the
        /// Gaussian pair does not affect MinIFBWFlat or MaxIFBWFlat.
        /// </summary>
        public Double MinIFBWGaussian {
            get {
                return this.m_MinIFBWGaussian;
            }
        }
        public void SetMinIFBWGaussian(Double arg) {
            this.m_MinIFBWGaussian = arg;
        }
        public Double MinIFBWFlat {
            get {
                return this.m_MinIFBWFlat;
            }
        }
        public void SetMinIFBWFlat(Double arg) {
            this.m_MinIFBWFlat = arg;
        }
        public Double MaxIFBWGaussian {
            get {
                return this.m_MaxIFBWGaussian;
            }
        }
        public void SetMaxIFBWGaussian(Double arg) {
            this.m_MaxIFBWGaussian = arg;
        }
        public Double MaxIFBWFlat {
            get {
                return this.m_MaxIFBWFlat;
            }
        }
        public void SetMaxIFBWFlat(Double arg) {
            this.m_MaxIFBWFlat = arg;
        }
        public Double MinVbw {
            get {
                return this.m_MinVbw;
            }
        }
        public void SetMinVbw(Double arg) {
            this.m_MinVbw = arg;
        }
        public Double MaxVbw {
            get {
                return this.m_MaxVbw;
            }
        }
        public void SetMaxVbw(Double arg) {
            this.m_MaxVbw = arg;
        }
        public Double MinIFGain {
            get {
                return this.m_MinIFGain;
            }
        }
        public void SetMinIFGain(Double arg) {
            this.m_MinIFGain = arg;
        }
        public Double MaxIFGain {
            get {
                return this.m_MaxIFGain;
            }
        }
        public void SetMaxIFGain(Double arg) {
            this.m_MaxIFGain = arg;
        }
        public Double IFGainStep {
            get {
                return this.m_IFGainStep;
            }
        }
        public void SetIFGainStep(Double arg) {
            this.m_IFGainStep = arg;
        }
        /// <summary>
        /// This value travels under the key m_CapturePlayback, so a search of the serialized key
        /// strings for AcqPlayback finds nothing.
        /// </summary>
        public Boolean AcqPlayback {
            get {
                return this.m_AcqPlayback;
            }
        }
        public void SetAcqPlayback(Boolean arg) {
            this.m_AcqPlayback = arg;
        }
        /// <summary>
        /// Int32 here, matching the Int32 read in the serialization constructor and the Int32 write
        /// in GetObjectData; changing the type means changing all three places together.
        /// </summary>
        public Int32 MaxIQPoints {
            get {
                return this.m_MaxIQPoints;
            }
        }
        public void SetMaxIQPoints(Int32 arg) {
            this.m_MaxIQPoints = arg;
        }
        public Double MaxSampleRate {
            get {
                return this.m_MaxSampleRate;
            }
        }
        public void SetMaxSampleRate(Double arg) {
            this.m_MaxSampleRate = arg;
        }
        /// <summary>
        /// SampleRateEnabled is stored apart from MaxSampleRate, so a rate can be held while the
        /// flag is false.
        /// </summary>
        public Boolean SampleRateEnabled {
            get {
                return this.m_SampleRateEnabled;
            }
        }
        public void SetSampleRateEnabled(Boolean arg) {
            this.m_SampleRateEnabled = arg;
        }
        public Int32 MaxCaptureSamples {
            get {
                return this.m_MaxCaptureSamples;
            }
        }
        public void SetMaxCaptureSamples(Int32 arg) {
            this.m_MaxCaptureSamples = arg;
        }
        /// <summary>
        /// Returns the stored array or null; an empty array and null both survive a round trip
        /// unchanged.
        /// </summary>
        public String[] Options {
            get {
                return this.m_Options;
            }
        }
        public void SetOptions(String[] arg) {
            this.m_Options = arg;
        }
        public SignalInput[] SignalInputList {
            get {
                return this.m_SignalInputList;
            }
        }
        public void SetSignalInputList(SignalInput[] arg) {
            this.m_SignalInputList = arg;
        }
        public Double[] RFInputImpedance {
            get {
                return this.m_RFInputImpedance;
            }
        }
        public void SetRFInputImpedance(Double[] arg) {
            this.m_RFInputImpedance = arg;
        }
        public Boolean RFInputCoupling {
            get {
                return this.m_RFInputCoupling;
            }
        }
        public void SetRFInputCoupling(Boolean arg) {
            this.m_RFInputCoupling = arg;
        }
        /// <summary>
        /// DetectorModeList, VBWAverageTypeList and TriggerSourceList are enum arrays shared with
        /// the caller, not copied, and each may be null.
        /// </summary>
        public DetectorMode[] DetectorModeList {
            get {
                return this.m_DetectorModeList;
            }
        }
        public void SetDetectorModeList(DetectorMode[] arg) {
            this.m_DetectorModeList = arg;
        }
        public VBWAverageType[] VBWAverageTypeList {
            get {
                return this.m_VBWAverageTypeList;
            }
        }
        public void SetVBWAverageTypeList(VBWAverageType[] arg) {
            this.m_VBWAverageTypeList = arg;
        }
        public TriggerSource[] TriggerSourceList {
            get {
                return this.m_TriggerSourceList;
            }
        }
        public void SetTriggerSourceList(TriggerSource[] arg) {
            this.m_TriggerSourceList = arg;
        }
        public System.Collections.Hashtable TriggerProperties {
            get {
                return this.m_TriggerProperties;
            }
        }

        public void SetTriggerProperties(System.Collections.Hashtable arg) {
            this.m_TriggerProperties = arg;
        }

        public Boolean TGPresent {
            get {
                return this.m_TGPresent;
            }
        }
        public void SetTGPresent(Boolean arg) {
            this.m_TGPresent = arg;
        }
        /// <summary>
        /// Entries come back as object; the caller must know and cast the key and value types,
        /// since this class imposes none.
        /// </summary>
        public Hashtable RBWNoiseBW {
            get {
                return this.m_RBWNoiseBW;
            }
        }
        public void SetRBWNoiseBW(Hashtable arg) {
            this.m_RBWNoiseBW = arg;
        }
        public String[] RFPreselFilterFreqRange {
            get {
                return this.m_RFPreselFilterFreqRange;
            }
        }
        public void SetRFPreselFilterFreqRange(String[] arg) {
            this.m_RFPreselFilterFreqRange = arg;
        }
        /// <summary>
        /// On a deserialized object, check CompleteEventArgs2 before relying on this; with that
        /// view null, the value may be 0.0 only because its key was never read.
        /// </summary>
        public Double MaxRFPreampFreq {
            get {
                return this.m_MaxRFPreampFreq;
            }
        }
        public void SetMaxRFPreampFreq(Double arg) {
            this.m_MaxRFPreampFreq = arg;
        }
        public Double MaxUWPreampFreq {
            get {
                return this.m_MaxUWPreampFreq;
            }
        }
        public void SetMaxUWPreampFreq(Double arg) {
            this.m_MaxUWPreampFreq = arg;
        }
        public Boolean ElecAttenPresent {
            get {
                return this.m_ElecAttenPresent;
            }
        }
        public void SetElecAttenPresent(Boolean arg) {
            this.m_ElecAttenPresent = arg;
        }
        public Double MaxElecAttenFreq {
            get {
                return this.m_MaxElecAttenFreq;
            }
        }
        public void SetMaxElecAttenFreq(Double arg) {
            this.m_MaxElecAttenFreq = arg;
        }
        /// <summary>
        /// Null on a fresh object until SetBBIQQuery is called, and written as null in that case;
        /// reading a null value does not null CompleteEventArgs3.
        /// </summary>
        public System.Collections.Hashtable BBIQQuery {
            get {
                return this.m_BBIQQuery;
            }
        }

        public void SetBBIQQuery(System.Collections.Hashtable arg) {
            this.m_BBIQQuery = arg;
        }

        public System.Collections.Hashtable[] DIFCapability {
            get {
                return this.m_DIFCapability;
            }
        }

        public void SetDIFCapability(System.Collections.Hashtable[] arg) {
            this.m_DIFCapability = arg;
        }

        /// <summary>
        /// A bare double array whose length is not checked here; it is the only field of group 5.
        /// </summary>
        public System.Double[] TOIData {
            get {
                return this.m_TOIData;
            }
        }

        public void SetTOIData(System.Double[] arg) {
            this.m_TOIData = arg;
        }

        /// <summary>
        /// The property name differs from its serialized key, m_LowBandInputSwitchBypass, so code
        /// that reads the stream by key must use the key, not this name.
        /// </summary>
        public Boolean LowBandSwitchBypass {
            get {
                return this.m_LowBandSwitchBypass;
            }
        }

        public void SetLowBandSwitchBypass(Boolean arg) {
            this.m_LowBandSwitchBypass = arg;
        }
	 
        /// <summary>
        /// This flag's key uses the prefix CompleteEventArg+ without the trailing s, unlike every
        /// other key in the class.
        /// </summary>
        public Boolean MechanicalAttenuatorBypass {
            get {
                return this.m_MechanicalAttenuatorBypass;
            }
        }
        public void SetMechanicalAttenuatorBypass(Boolean arg) {
            this.m_MechanicalAttenuatorBypass = arg;
        }
        /// <summary>
        /// InternalTGState and InternalTGRFOn are two separate flags, and neither setter changes
        /// the other.
        /// </summary>
        public Boolean InternalTGState {
            get {
                return this.m_InternalTGState;
            }
        }
        public void SetInternalTGState(Boolean arg) {
            this.m_InternalTGState = arg;
        }
        public Boolean InternalTGRFOn {
            get {
                return this.m_InternalTGRFOn;
            }
        }
        public void SetInternalTGRFOn(Boolean arg) {
            this.m_InternalTGRFOn = arg;
        }
        public Double MinInternalTGOutputLevel {
            get {
                return this.m_MinInternalTGOutputLevel;
            }
        }
        public void SetMinInternalTGOutputLevel(Double arg) {
            this.m_MinInternalTGOutputLevel = arg;
        }
        public Double MaxInternalTGOutputLevel {
            get {
                return this.m_MaxInternalTGOutputLevel;
            }
        }
        public void SetMaxInternalTGOutputLevel(Double arg) {
            this.m_MaxInternalTGOutputLevel = arg;
        }
        /// <summary>
        /// The int setters for the tracking-generator attenuation and DAC limits accept any Int32,
        /// negative values included, with no check against the matching maximum.
        /// </summary>
        public Int32 MinInternalTGAtten {
            get {
                return this.m_MinInternalTGAtten;
            }
        }
        public void SetMinInternalTGAtten(int arg) {
            this.m_MinInternalTGAtten = arg;
        }
        public Int32 MaxInternalTGAtten {
            get {
                return this.m_MaxInternalTGAtten;
            }
        }
        public void SetMaxInternalTGAtten(int arg) {
            this.m_MaxInternalTGAtten = arg;
        }
        public Double MinInternalTGFreq {
            get {
                return this.m_MinInternalTGFreq;
            }
        }
        public void SetMinInternalTGFreq(Double arg) {
            this.m_MinInternalTGFreq = arg;
        }
        public Double MaxInternalTGFreq {
            get {
                return this.m_MaxInternalTGFreq;
            }
        }
        public void SetMaxInternalTGFreq(Double arg) {
            this.m_MaxInternalTGFreq = arg;
        }

        public Double MinInternalTGSweepTime {
            get {
                return this.m_MinInternalTGSweepTime;
            }
        }
        public void SetMinInternalTGSweepTime(Double arg) {
            this.m_MinInternalTGSweepTime = arg;
        }
        public Double MaxInternalTGSweepTime {
            get {
                return this.m_MaxInternalTGSweepTime;
            }
        }
        public void SetMaxInternalTGSweepTime(Double arg) {
            this.m_MaxInternalTGSweepTime = arg;
        }
        public Int32 MinInternalTGDACValue {
            get {
                return this.m_MinInternalTGDACValue;
            }
        }
        public void SetMinInternalTGDACValue(int arg) {
            this.m_MinInternalTGDACValue = arg;
        }
        public Int32 MaxInternalTGDACValue {
            get {
                return this.m_MaxInternalTGDACValue;
            }
        }
        public void SetMaxInternalTGDACValue(int arg) {
            this.m_MaxInternalTGDACValue = arg;
        }
        public Boolean RFPreselectorHWPresent {
            get {
                return this.m_RFPreselectorHWPresent;
            }
        }
        public void SetRFPreselectorHWPresent(Boolean arg) {
            this.m_RFPreselectorHWPresent = arg;
        }
	 	 
	    /// <summary>
	    /// TGCutOffPoint and LOOverSweptLimitFreq close group 7. If a stream has the earlier group
	    /// 7 keys but not these, they stay 0.0 while the earlier values are kept and
	    /// CompleteEventArgs7 is null.
	    /// </summary>
	    public System.Double TGCutOffPoint {
            get {
                return this.m_TGCutOffPoint;
            }
        }
        public void SetTGCutOffPoint(System.Double arg) {
            this.m_TGCutOffPoint = arg;
        }
	 
	    public double LOOverSweptLimitFreq {
            get {
                return this.m_LOOverSweptLimitFreq;
            }
        }
        public void SetLOOverSweptLimitFreq(double arg) {
            this.m_LOOverSweptLimitFreq = arg;
        }
	 
	    /// <summary>
	    /// Each array element is a separate Hashtable; the array and every table in it are shared
	    /// with the caller, not copied.
	    /// </summary>
	    public System.Collections.Hashtable[] USBDevicesInfo {
            get {
                return this.m_USBDevicesInfo;
            }
        }
        public void SetUSBDevicesInfo(System.Collections.Hashtable[] arg) {
            this.m_USBDevicesInfo = arg;
        }
	 
	    /// <summary>
	    /// A single untyped table forming group 9 on its own; CompleteEventArgs9 tells whether it
	    /// was read.
	    /// </summary>
	    public System.Collections.Hashtable FrequencyRefCapability {
            get {
                return this.m_FrequencyRefCapability;
            }
        }
        public void SetFrequencyRefCapability(System.Collections.Hashtable arg) {
            this.m_FrequencyRefCapability = arg;
        }
	 
	    public PowerRangingMode[] RangingMode {
            get {
                return this.m_RangingMode;
            }
        }
        public void SetRangingMode(PowerRangingMode[] arg) {
            this.m_RangingMode = arg;
        }
	 	 
		 /// <summary>
		 /// The only field of group 11; on a deserialized object whose view is null it reads false
		 /// whether or not the device had the switch.
		 /// </summary>
		 public System.Boolean LowNoisePreampInputSwitch {
            get {
                return this.m_LowNoisePreampInputSwitch;
            }
        }
        public void SetLowNoisePreampInputSwitch(System.Boolean arg) {
            this.m_LowNoisePreampInputSwitch = arg;
        }
	 	/// <summary>
	 	/// Returns the stored dictionary, or null when none was set or group 12 was absent, so
	 	/// callers must handle null before enumerating.
	 	/// </summary>
	 	public Dictionary<int,TDSChunkTable> EMIChunkTable {
            get {
                return this.m_EMIChunkTable;
            }
        }

        /// <summary>
        /// The dictionary is stored by reference. A null value is written as null and reads back as
        /// null.
        /// </summary>
        public void SetEMIChunkTable(Dictionary<int,TDSChunkTable> arg) {
            this.m_EMIChunkTable = arg;
        }
        #endregion

        #region Constructor
        /// <summary>
        /// A freshly built instance points every version field at itself, so all interface views
        /// are available. Only the serialization constructor can leave some of them null.
        /// </summary>
        public CompleteEventArgs() {
            // Each assignment makes one view property return this object. A new view needs a line
            // here as well as its own try block in the serialization constructor, or a freshly
            // built object would report that view as null.
            m_CompleteEventArgs01 = this;
            m_CompleteEventArgs2 = this;
            m_CompleteEventArgs3 = this;
            m_CompleteEventArgs4 = this;
            m_CompleteEventArgs5 = this;
            m_CompleteEventArgs6 = this;
            m_CompleteEventArgs7 = this;
            m_CompleteEventArgs8 = this;
            m_CompleteEventArgs9 = this;
            m_CompleteEventArgs10 = this;
            m_CompleteEventArgs11 = this;
            m_CompleteEventArgs12 = this;
        }
        #endregion

        #region Serialization Constructor (Required for proper cloning)
        /// <summary>
        /// Deserializes in blocks, one per interface version. Each block first sets its
        /// CompleteEventArgsN field to this and then reads its keys, so a non-null field after
        /// construction means every key of that block was found. Any exception inside a block, such
        /// as a missing key in data written by an older build, nulls only that block's field and
        /// moves on to the next block. Fields read before the failing key keep their values; the
        /// rest of that block stays at its default (zero, false or null).
        /// </summary>
        public CompleteEventArgs(
                System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context
                ) : base(info, context) {
            // The base constructor call has already run before this try and sits outside every
            // catch, so a failure reading the base data aborts the whole deserialization instead
            // of nulling a view.
            try {
            // Group 1 covers every key up to m_RFPreselFilterFreqRange. If any one of them is
            // missing or has the wrong type, CompleteEventArgs01 becomes null, but later groups
            // are still attempted.
            m_CompleteEventArgs01 = this;
            // Query is read first, so if its key is the missing one the throw happens before any
            // other group 1 field is assigned, and all of them stay at their defaults.
            this.m_Query = (Hashtable)(info.GetValue("CompleteEventArgs+m_Query", typeof(Hashtable)));
            this.m_SWRevision = (System.String)(info.GetValue("CompleteEventArgs+m_SWRevision", typeof(System.String)));
            this.m_ModelNumber = (System.String)(info.GetValue("CompleteEventArgs+m_ModelNumber", typeof(System.String)));
            // Each double comes back from GetValue as object, and the explicit cast unboxes it;
            // the type argument tells SerializationInfo which type to hand back.
            this.m_MinFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MinFreq", typeof(System.Double)));
            this.m_MaxFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxFreq", typeof(System.Double)));
            this.m_FreqStep = (System.Double)(info.GetValue("CompleteEventArgs+m_FreqStep", typeof(System.Double)));
            this.m_MinExtRefFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MinExtRefFreq", typeof(System.Double)));
            this.m_MaxExtRefFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxExtRefFreq", typeof(System.Double)));
            this.m_ExtRefAutoSense = (System.Boolean)(info.GetValue("CompleteEventArgs+m_ExtRefAutoSense", typeof(System.Boolean)));
            // A null enum array stored in the stream is returned as null and casts without error;
            // only a missing key or an unconvertible value throws here.
            this.m_RefFreqSource = (FrequencyReferenceType[])(info.GetValue("CompleteEventArgs+m_RefFreqSource", typeof(FrequencyReferenceType[])));
            this.m_MinMechAtten = (System.Double)(info.GetValue("CompleteEventArgs+m_MinMechAtten", typeof(System.Double)));
            this.m_MaxMechAtten = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxMechAtten", typeof(System.Double)));
            this.m_MechAttenStep = (System.Double)(info.GetValue("CompleteEventArgs+m_MechAttenStep", typeof(System.Double)));
            this.m_MaxRFInputLevel = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxRFInputLevel", typeof(System.Double)));
            this.m_MaxRFPreampLevel = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxRFPreampLevel", typeof(System.Double)));
            this.m_MinElecAtten= (System.Double)(info.GetValue("CompleteEventArgs+m_MinElecAtten", typeof(System.Double)));
            this.m_MaxElecAtten = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxElecAtten", typeof(System.Double)));
            this.m_ElecAttenStep = (System.Double)(info.GetValue("CompleteEventArgs+m_ElecAttenStep", typeof(System.Double)));
            this.m_RFPreampPresent = (System.Boolean)(info.GetValue("CompleteEventArgs+m_RFPreampPresent", typeof(System.Boolean)));
            this.m_MinRFPreampGain = (System.Double)(info.GetValue("CompleteEventArgs+m_MinRFPreampGain", typeof(System.Double)));
            this.m_MaxRFPreampGain = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxRFPreampGain", typeof(System.Double)));
            this.m_RFPreampGainStep = (System.Double)(info.GetValue("CompleteEventArgs+m_RFPreampGainStep", typeof(System.Double)));
            this.m_UWPreampPresent = (System.Boolean)(info.GetValue("CompleteEventArgs+m_UWPreampPresent", typeof(System.Boolean)));
            this.m_MinUWPreampGain = (System.Double)(info.GetValue("CompleteEventArgs+m_MinUWPreampGain", typeof(System.Double)));
            this.m_MaxUWPreampGain = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxUWPreampGain", typeof(System.Double)));
            this.m_UWPreampGainStep = (System.Double)(info.GetValue("CompleteEventArgs+m_UWPreampGainStep", typeof(System.Double)));
            this.m_PreSelectorBypass = (System.Boolean)(info.GetValue("CompleteEventArgs+m_PreSelectorBypass", typeof(System.Boolean)));
            this.m_MinRbw = (System.Double)(info.GetValue("CompleteEventArgs+m_MinRbw", typeof(System.Double)));
            this.m_MaxRbw = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxRbw", typeof(System.Double)));
            this.m_MinIFBWGaussian = (System.Double)(info.GetValue("CompleteEventArgs+m_MinIFBWGaussian", typeof(System.Double)));
            this.m_MinIFBWFlat = (System.Double)(info.GetValue("CompleteEventArgs+m_MinIFBWFlat", typeof(System.Double)));
            this.m_MaxIFBWGaussian = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxIFBWGaussian", typeof(System.Double)));
            this.m_MaxIFBWFlat = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxIFBWFlat", typeof(System.Double)));
            this.m_MinVbw = (System.Double)(info.GetValue("CompleteEventArgs+m_MinVbw", typeof(System.Double)));
            this.m_MaxVbw = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxVbw", typeof(System.Double)));
            this.m_MinIFGain = (System.Double)(info.GetValue("CompleteEventArgs+m_MinIFGain", typeof(System.Double)));
            this.m_MaxIFGain = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxIFGain", typeof(System.Double)));
            this.m_IFGainStep = (System.Double)(info.GetValue("CompleteEventArgs+m_IFGainStep", typeof(System.Double)));
            // The stored key is m_CapturePlayback, not m_AcqPlayback. It must stay identical to
            // the key used in GetObjectData, and renaming either key would stop existing data from
            // loading into this field.
            this.m_AcqPlayback = (System.Boolean)(info.GetValue("CompleteEventArgs+m_CapturePlayback", typeof(System.Boolean)));
            this.m_MaxIQPoints = (System.Int32)(info.GetValue("CompleteEventArgs+m_MaxIQPoints", typeof(System.Int32)));
            this.m_MaxSampleRate = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxSampleRate", typeof(System.Double)));
            this.m_SampleRateEnabled = (System.Boolean)(info.GetValue("CompleteEventArgs+m_SampleRateEnabled", typeof(System.Boolean)));
            this.m_MaxCaptureSamples= (System.Int32)(info.GetValue("CompleteEventArgs+m_MaxCaptureSamples", typeof(System.Int32)));
            // A null written for Options reads back as null without raising an exception, so a
            // null list does not null CompleteEventArgs01.
            this.m_Options = (System.String[])(info.GetValue("CompleteEventArgs+m_Options", typeof(System.String[])));
            this.m_SignalInputList = (SignalInput[])(info.GetValue("CompleteEventArgs+m_SignalInputList", typeof(SignalInput[])));
            this.m_RFInputImpedance = (System.Double[])(info.GetValue("CompleteEventArgs+m_RFInputImpedance", typeof(System.Double[])));
            this.m_RFInputCoupling = (System.Boolean)(info.GetValue("CompleteEventArgs+m_RFInputCoupling", typeof(System.Boolean)));
            this.m_DetectorModeList = (DetectorMode[])(info.GetValue("CompleteEventArgs+m_DetectorModeList", typeof(DetectorMode[])));
            this.m_VBWAverageTypeList = (VBWAverageType[])(info.GetValue("CompleteEventArgs+m_VBWAverageTypeList", typeof(VBWAverageType[])));
            this.m_TriggerSourceList = (TriggerSource[])(info.GetValue("CompleteEventArgs+m_TriggerSourceList", typeof(TriggerSource[])));
            this.m_TriggerProperties = (System.Collections.Hashtable)(info.GetValue("CompleteEventArgs+m_TriggerProperties", typeof(System.Collections.Hashtable)));
            this.m_TGPresent = (System.Boolean)(info.GetValue("CompleteEventArgs+m_TGPresent", typeof(System.Boolean)));
            this.m_RBWNoiseBW = (Hashtable)(info.GetValue("CompleteEventArgs+m_RBWNoiseBW", typeof(Hashtable)));
            // Last key of group 1. Reaching the end of this line without a throw is what leaves
            // CompleteEventArgs01 pointing at this object.
            this.m_RFPreselFilterFreqRange = (String[])(info.GetValue("CompleteEventArgs+m_RFPreselFilterFreqRange", typeof(String[])));
            } catch {
                // The catch has no filter, so any exception, including a failed cast, ends up here
                // and marks the group as unavailable rather than failing the whole
                // deserialization.
                m_CompleteEventArgs01 = null;
            }
            try {
                // Group 2 holds the preamp and electronic attenuator frequency limits. Callers can
                // test CompleteEventArgs2 for null to tell whether these values came from the
                // stream or are left at their defaults.
                m_CompleteEventArgs2 = this;
                // Reads run in order: if only m_ElecAttenPresent is missing, MaxRFPreampFreq and
                // MaxUWPreampFreq keep their read values, ElecAttenPresent stays false,
                // MaxElecAttenFreq stays 0.0 and CompleteEventArgs2 is null.
                this.m_MaxRFPreampFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxRFPreampFreq", typeof(System.Double)));
                this.m_MaxUWPreampFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxUWPreampFreq", typeof(System.Double)));
                this.m_ElecAttenPresent = (System.Boolean)(info.GetValue("CompleteEventArgs+m_ElecAttenPresent", typeof(System.Boolean)));
                this.m_MaxElecAttenFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxElecAttenFreq", typeof(System.Double)));
            } catch {
                m_CompleteEventArgs2 = null;
            }
            try {
                // Each group has its own try block, so a failure here cannot undo values already
                // read in groups 1 and 2, and later groups are still attempted.
                m_CompleteEventArgs3 = this;
                this.m_BBIQQuery = (System.Collections.Hashtable)(info.GetValue("CompleteEventArgs+m_BBIQQuery", typeof(System.Collections.Hashtable)));
            } catch { m_CompleteEventArgs3 = null; }
            try {
                m_CompleteEventArgs4 = this;
                this.m_DIFCapability = (System.Collections.Hashtable[])(info.GetValue("CompleteEventArgs+m_DIFCapability", typeof(System.Collections.Hashtable[])));
            } catch { m_CompleteEventArgs4 = null; }
            try {
                m_CompleteEventArgs5 = this;
                this.m_TOIData = (System.Double[])(info.GetValue("CompleteEventArgs+m_TOIData", typeof(System.Double[])));
            } catch { m_CompleteEventArgs5 = null; }
            try {
                // Both flags must be present for this view. If the low-band key is missing,
                // m_MechanicalAttenuatorBypass is never read and stays false even when its own key
                // exists.
                m_CompleteEventArgs6 = this;
                // The stored key is m_LowBandInputSwitchBypass, while the field is
                // m_LowBandSwitchBypass. The writer uses the same key, so both sides must change
                // together.
                this.m_LowBandSwitchBypass = (System.Boolean)(info.GetValue("CompleteEventArgs+m_LowBandInputSwitchBypass", typeof(System.Boolean)));
                // This key uses the prefix "CompleteEventArg+" with no trailing s. It matches the
                // key written in GetObjectData exactly, and changing only one side would null
                // CompleteEventArgs6 on every read.
                this.m_MechanicalAttenuatorBypass = (Boolean)(info.GetValue("CompleteEventArg+m_MechanicalAttenuatorBypass", typeof(System.Boolean)));
            } catch { m_CompleteEventArgs6 = null; }
            try {
                // Group 7 reads fifteen keys. A stream missing any one of them, even the last
                // (m_LOOverSweptLimitFreq), nulls CompleteEventArgs7 while keeping the values read
                // before it.
                m_CompleteEventArgs7 = this;
                this.m_InternalTGState = (System.Boolean)(info.GetValue("CompleteEventArgs+m_InternalTGState", typeof(System.Boolean)));
                this.m_InternalTGRFOn = (System.Boolean)(info.GetValue("CompleteEventArgs+m_InternalTGRFOn", typeof(System.Boolean)));
                this.m_MinInternalTGOutputLevel = (System.Double)(info.GetValue("CompleteEventArgs+m_MinInternalTGOutputLevel", typeof(System.Double)));
                this.m_MaxInternalTGOutputLevel = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxInternalTGOutputLevel", typeof(System.Double)));
                // The attenuation limits are unboxed as Int32 to match the Int32 fields;
                // GetObjectData writes them with the Int32 overload of AddValue.
                this.m_MinInternalTGAtten = (System.Int32)(info.GetValue("CompleteEventArgs+m_MinInternalTGAtten", typeof(System.Int32)));
                this.m_MaxInternalTGAtten = (System.Int32)(info.GetValue("CompleteEventArgs+m_MaxInternalTGAtten", typeof(System.Int32)));
                this.m_MinInternalTGFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MinInternalTGFreq", typeof(System.Double)));
                this.m_MaxInternalTGFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxInternalTGFreq", typeof(System.Double)));
                this.m_MinInternalTGSweepTime = (System.Double)(info.GetValue("CompleteEventArgs+m_MinInternalTGSweepTime", typeof(System.Double)));
                this.m_MaxInternalTGSweepTime = (System.Double)(info.GetValue("CompleteEventArgs+m_MaxInternalTGSweepTime", typeof(System.Double)));
                this.m_MinInternalTGDACValue = (System.Int32)(info.GetValue("CompleteEventArgs+m_MinInternalTGDACValue", typeof(System.Int32)));
                this.m_MaxInternalTGDACValue = (System.Int32)(info.GetValue("CompleteEventArgs+m_MaxInternalTGDACValue", typeof(System.Int32)));
                this.m_RFPreselectorHWPresent = (System.Boolean)(info.GetValue("CompleteEventArgs+m_RFPreselectorHWPresent", typeof(System.Boolean)));
                this.m_TGCutOffPoint = (System.Double)(info.GetValue("CompleteEventArgs+m_TGCutOffPoint", typeof(System.Double)));
                this.m_LOOverSweptLimitFreq = (System.Double)(info.GetValue("CompleteEventArgs+m_LOOverSweptLimitFreq", typeof(System.Double)));
            } catch { m_CompleteEventArgs7 = null; }
            try {
                m_CompleteEventArgs8 = this;
                this.m_USBDevicesInfo = (System.Collections.Hashtable[])(info.GetValue("CompleteEventArgs+m_USBDevicesInfo", typeof(System.Collections.Hashtable[])));
            } catch { m_CompleteEventArgs8 = null; }
            try {
                m_CompleteEventArgs9 = this;
                this.m_FrequencyRefCapability = (System.Collections.Hashtable)(info.GetValue("CompleteEventArgs+m_FrequencyRefCapability", typeof(System.Collections.Hashtable)));
            } catch { m_CompleteEventArgs9 = null; }
            try {
                m_CompleteEventArgs10 = this;
                // An enum array from the PowerRanging namespace; a null array reads back as null
                // and leaves CompleteEventArgs10 set.
                this.m_RangingMode = (PowerRangingMode[])(info.GetValue("CompleteEventArgs+m_RangingMode", typeof(PowerRangingMode[])));
            } catch { m_CompleteEventArgs10 = null; }
            try {
                m_CompleteEventArgs11 = this;
                this.m_LowNoisePreampInputSwitch = (System.Boolean)(info.GetValue("CompleteEventArgs+m_LowNoisePreampInputSwitch", typeof(System.Boolean)));
            } catch { m_CompleteEventArgs11 = null; }
		 
            try {
                // This is the newest group. Data without m_EMIChunkTable loads with EMIChunkTable
                // null and CompleteEventArgs12 null.
                m_CompleteEventArgs12 = this;
                // The dictionary is requested with its exact closed generic type, so the returned
                // object can be cast straight to Dictionary<int,TDSChunkTable>.
                this.m_EMIChunkTable = (Dictionary<int,TDSChunkTable>)(info.GetValue("CompleteEventArgs+m_EMIChunkTable", typeof(Dictionary<int,TDSChunkTable>)));
            } catch { m_CompleteEventArgs12 = null; }
		 }
        #endregion
		#region Public member functions
		#region GetObjectData
		/// <summary>
		/// Writes every field under the same keys the serialization constructor reads, always
		/// including all groups. A new field needs an AddValue here, and its read needs to go in a
		/// new try block in the constructor, so that older data still loads with only that block
		/// marked null.
		/// </summary>
		public new void GetObjectData(
						System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context
						) {
			// The base data is written first, and the serialization constructor reads it through
			// base(info, context) before any field of this class.
			base.GetObjectData(info, context);
            // SerializationInfo looks values up by name, so the order of these AddValue calls need
            // not match the reads; only the key strings must be identical on both sides.
            info.AddValue("CompleteEventArgs+m_Query", this.m_Query);
            // Because the class lists ISerializable in its own base list, that interface method
            // maps to this public new method, so the formatter calls it; the base data gets in
            // only through the explicit base call above.
            info.AddValue("CompleteEventArgs+m_SWRevision", this.m_SWRevision);
            info.AddValue("CompleteEventArgs+m_ModelNumber", this.m_ModelNumber);
            // Value types go through the typed AddValue overloads, which record the value's type
            // alongside it for the typed GetValue calls in the constructor.
            info.AddValue("CompleteEventArgs+m_MinFreq", this.m_MinFreq);
            info.AddValue("CompleteEventArgs+m_MaxFreq", this.m_MaxFreq);
            info.AddValue("CompleteEventArgs+m_FreqStep", this.m_FreqStep);
            info.AddValue("CompleteEventArgs+m_MinExtRefFreq", this.m_MinExtRefFreq);
            info.AddValue("CompleteEventArgs+m_MaxExtRefFreq", this.m_MaxExtRefFreq);
            info.AddValue("CompleteEventArgs+m_ExtRefAutoSense", this.m_ExtRefAutoSense);
            // Arrays and tables go through AddValue with an object argument; a null reference is
            // stored as null and read back as null.
            info.AddValue("CompleteEventArgs+m_RefFreqSource", this.m_RefFreqSource);
            info.AddValue("CompleteEventArgs+m_MinMechAtten", this.m_MinMechAtten);
            info.AddValue("CompleteEventArgs+m_MaxMechAtten", this.m_MaxMechAtten);
            info.AddValue("CompleteEventArgs+m_MechAttenStep", this.m_MechAttenStep);
            info.AddValue("CompleteEventArgs+m_MaxRFInputLevel", this.m_MaxRFInputLevel);
            info.AddValue("CompleteEventArgs+m_MaxRFPreampLevel", this.m_MaxRFPreampLevel);
            info.AddValue("CompleteEventArgs+m_MinElecAtten", this.m_MinElecAtten);
            info.AddValue("CompleteEventArgs+m_MaxElecAtten", this.m_MaxElecAtten);
            info.AddValue("CompleteEventArgs+m_ElecAttenStep", this.m_ElecAttenStep);
            info.AddValue("CompleteEventArgs+m_RFPreampPresent", this.m_RFPreampPresent);
            info.AddValue("CompleteEventArgs+m_MinRFPreampGain", this.m_MinRFPreampGain);
            info.AddValue("CompleteEventArgs+m_MaxRFPreampGain", this.m_MaxRFPreampGain);
            info.AddValue("CompleteEventArgs+m_RFPreampGainStep", this.m_RFPreampGainStep);
            info.AddValue("CompleteEventArgs+m_UWPreampPresent", this.m_UWPreampPresent);
            info.AddValue("CompleteEventArgs+m_MinUWPreampGain", this.m_MinUWPreampGain);
            info.AddValue("CompleteEventArgs+m_MaxUWPreampGain", this.m_MaxUWPreampGain);
            info.AddValue("CompleteEventArgs+m_UWPreampGainStep", this.m_UWPreampGainStep);
            info.AddValue("CompleteEventArgs+m_PreSelectorBypass", this.m_PreSelectorBypass);
            info.AddValue("CompleteEventArgs+m_MinRbw", this.m_MinRbw);
            info.AddValue("CompleteEventArgs+m_MaxRbw", this.m_MaxRbw);
            info.AddValue("CompleteEventArgs+m_MinIFBWGaussian", this.m_MinIFBWGaussian);
            info.AddValue("CompleteEventArgs+m_MinIFBWFlat", this.m_MinIFBWFlat);
            info.AddValue("CompleteEventArgs+m_MaxIFBWGaussian", this.m_MaxIFBWGaussian);
            info.AddValue("CompleteEventArgs+m_MaxIFBWFlat", this.m_MaxIFBWFlat);
            info.AddValue("CompleteEventArgs+m_MinVbw", this.m_MinVbw);
            info.AddValue("CompleteEventArgs+m_MaxVbw", this.m_MaxVbw);
            info.AddValue("CompleteEventArgs+m_MinIFGain", this.m_MinIFGain);
            info.AddValue("CompleteEventArgs+m_MaxIFGain", this.m_MaxIFGain);
            info.AddValue("CompleteEventArgs+m_IFGainStep", this.m_IFGainStep);
            // The field m_AcqPlayback is written under the key m_CapturePlayback, which the
            // constructor expects.
            info.AddValue("CompleteEventArgs+m_CapturePlayback", this.m_AcqPlayback);
            info.AddValue("CompleteEventArgs+m_MaxIQPoints", this.m_MaxIQPoints);
            info.AddValue("CompleteEventArgs+m_MaxSampleRate", this.m_MaxSampleRate);
            info.AddValue("CompleteEventArgs+m_SampleRateEnabled", this.m_SampleRateEnabled);
            info.AddValue("CompleteEventArgs+m_MaxCaptureSamples", this.m_MaxCaptureSamples);
            info.AddValue("CompleteEventArgs+m_Options", this.m_Options);
            info.AddValue("CompleteEventArgs+m_SignalInputList", this.m_SignalInputList);
            info.AddValue("CompleteEventArgs+m_RFInputImpedance", this.m_RFInputImpedance);
            info.AddValue("CompleteEventArgs+m_RFInputCoupling", this.m_RFInputCoupling);
            info.AddValue("CompleteEventArgs+m_DetectorModeList", this.m_DetectorModeList);
            info.AddValue("CompleteEventArgs+m_VBWAverageTypeList", this.m_VBWAverageTypeList);
            info.AddValue("CompleteEventArgs+m_TriggerSourceList", this.m_TriggerSourceList);
            info.AddValue("CompleteEventArgs+m_TriggerProperties", this.m_TriggerProperties);
            info.AddValue("CompleteEventArgs+m_TGPresent", this.m_TGPresent);
            info.AddValue("CompleteEventArgs+m_RBWNoiseBW", this.m_RBWNoiseBW);
            info.AddValue("CompleteEventArgs+m_RFPreselFilterFreqRange", this.m_RFPreselFilterFreqRange);
            // The group 2 keys are written unconditionally, even when their setters were never
            // called, so they are present with 0.0 or false in that case.
            info.AddValue("CompleteEventArgs+m_MaxRFPreampFreq", this.m_MaxRFPreampFreq);
            info.AddValue("CompleteEventArgs+m_MaxUWPreampFreq", this.m_MaxUWPreampFreq);
            info.AddValue("CompleteEventArgs+m_ElecAttenPresent", this.m_ElecAttenPresent);
            info.AddValue("CompleteEventArgs+m_MaxElecAttenFreq", this.m_MaxElecAttenFreq);
            info.AddValue("CompleteEventArgs+m_BBIQQuery", this.m_BBIQQuery);
            info.AddValue("CompleteEventArgs+m_DIFCapability", this.m_DIFCapability);
            info.AddValue("CompleteEventArgs+m_TOIData", this.m_TOIData);
            // If this key were written under the field's own name instead, the group 6 read would
            // throw on its first key and CompleteEventArgs6 would load null even though the flag
            // was written.
            info.AddValue("CompleteEventArgs+m_LowBandInputSwitchBypass", this.m_LowBandSwitchBypass);
            // This key intentionally matches the "CompleteEventArg+" spelling read in the
            // constructor.
            info.AddValue("CompleteEventArg+m_MechanicalAttenuatorBypass", this.m_MechanicalAttenuatorBypass);
            // Adding a key to group 7 on both sides would make any stream lacking it load with
            // CompleteEventArgs7 null, losing the view for every value in the group, whereas a new
            // group isolates it.
            info.AddValue("CompleteEventArgs+m_InternalTGState", this.m_InternalTGState);
            info.AddValue("CompleteEventArgs+m_InternalTGRFOn", this.m_InternalTGRFOn);
            info.AddValue("CompleteEventArgs+m_MinInternalTGOutputLevel", this.m_MinInternalTGOutputLevel);
            info.AddValue("CompleteEventArgs+m_MaxInternalTGOutputLevel", this.m_MaxInternalTGOutputLevel);
            // Written with the Int32 overload, matching the Int32 unboxing in the group 7 read.
            info.AddValue("CompleteEventArgs+m_MinInternalTGAtten", this.m_MinInternalTGAtten);
            info.AddValue("CompleteEventArgs+m_MaxInternalTGAtten", this.m_MaxInternalTGAtten);
            info.AddValue("CompleteEventArgs+m_MinInternalTGFreq", this.m_MinInternalTGFreq);
            info.AddValue("CompleteEventArgs+m_MaxInternalTGFreq", this.m_MaxInternalTGFreq);
            info.AddValue("CompleteEventArgs+m_MinInternalTGSweepTime", this.m_MinInternalTGSweepTime);
            info.AddValue("CompleteEventArgs+m_MaxInternalTGSweepTime", this.m_MaxInternalTGSweepTime);
            info.AddValue("CompleteEventArgs+m_MinInternalTGDACValue", this.m_MinInternalTGDACValue);
            info.AddValue("CompleteEventArgs+m_MaxInternalTGDACValue", this.m_MaxInternalTGDACValue);
            info.AddValue("CompleteEventArgs+m_RFPreselectorHWPresent", this.m_RFPreselectorHWPresent);
            info.AddValue("CompleteEventArgs+m_TGCutOffPoint", this.m_TGCutOffPoint);
            info.AddValue("CompleteEventArgs+m_LOOverSweptLimitFreq", this.m_LOOverSweptLimitFreq);
            // Each of the last five keys is the sole key of groups 8 to 12 in turn.
            info.AddValue("CompleteEventArgs+m_USBDevicesInfo", this.m_USBDevicesInfo);
            info.AddValue("CompleteEventArgs+m_FrequencyRefCapability", this.m_FrequencyRefCapability);
            info.AddValue("CompleteEventArgs+m_RangingMode", this.m_RangingMode);
            info.AddValue("CompleteEventArgs+m_LowNoisePreampInputSwitch", this.m_LowNoisePreampInputSwitch);
            // Written even when the dictionary is null; the read in group 12 then returns null and
            // leaves CompleteEventArgs12 pointing at this object.
            info.AddValue("CompleteEventArgs+m_EMIChunkTable", this.m_EMIChunkTable);
        }
        #endregion
        #endregion
    }
}
