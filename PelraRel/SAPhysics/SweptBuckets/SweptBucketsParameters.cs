/*
 * Holds a set of swept-measurement settings and carries it between four forms: live properties, a
 * SerializationInfo stream, a Name=Value text block, and copies. The fields fall into a required
 * base group and twenty-one numbered groups. The serialization constructor reads each numbered
 * group all or nothing and marks a group it could not read by nulling that group's facet field,
 * while GetObjectData writes a group only when m_InterfaceChecker names its interface. ToString
 * and ParsePropertyFromString form a text round trip keyed by property name. Equals and
 * GetHashCode read almost every property through the virtual getters, and Clone copies most
 * reference members and repoints the facets at the copy.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelraRel.Physics;
using System.ComponentModel;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// Concrete class for SweptBucketsParameters
    /// </summary>
    [Serializable()]
    public class SweptBucketsParameters : PhysicsParameters, ISweptBucketsParams21, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// These are typed views of this same object, one per numbered interface. The default
        /// constructor sets each one to this. The serialization constructor sets a numbered one to
        /// null when its group was missing from the stored data, so a null facet means that group's
        /// fields hold defaults rather than stored values. This base facet is always this, because
        /// the base group has no fallback.
        /// </summary>
        protected ISweptBucketsParams m_SweptBucketsParams;
        /// <summary>
        /// The base facet getter only returns its field. Within this class, both constructors and
        /// Clone set that field to the instance itself and never to null, so callers can use
        /// SweptBucketsParams without the null test that the numbered facets below need.
        /// </summary>
        public ISweptBucketsParams SweptBucketsParams
        {
            get { return m_SweptBucketsParams; }
        }

        #region ISweptBucketsParams implementation

        /// <summary>
        /// The backing fields of every group are plain. The setters store any value without
        /// checking, including NaN, negative values, and enum numbers that no member defines.
        /// </summary>
        protected ADCAutoRangeMode m_ADCAutoRangeMode;

        /// <summary>
        /// Every property here is virtual. Equals, GetHashCode, ToString, ParsePropertyFromString
        /// and Clone go through the properties, but the serialization constructor and GetObjectData
        /// touch the m_ fields directly. An override in a subclass therefore changes comparison,
        /// hashing and text output without changing what is saved or what is read back.
        /// </summary>
        public virtual ADCAutoRangeMode ADCAutoRangeMode
        {
            get { return m_ADCAutoRangeMode; }
            set { m_ADCAutoRangeMode = value; }
        }

        protected ADCDitherMode m_ADCDither;

        /// <summary>
        /// The property is named ADCDither while its type is ADCDitherMode. The text form and
        /// ParsePropertyFromString use the property name, ADCDither, and the serialization key uses
        /// the field name, m_ADCDither. Renaming the property breaks only the text round trip, and
        /// renaming the field key breaks only the binary one.
        /// </summary>
        public virtual ADCDitherMode ADCDither
        {
            get { return m_ADCDither; }
            set { m_ADCDither = value; }
        }

        protected bool m_AutoTriggerMode;

        /// <summary>
        /// ToString writes a bool as True or False, which bool.Parse accepts, so every bool
        /// property survives the text round trip unchanged. In GetHashCode a true bool adds 1 to
        /// the XOR and a false bool adds 0.
        /// </summary>
        public virtual bool AutoTriggerMode
        {
            get { return m_AutoTriggerMode; }
            set { m_AutoTriggerMode = value; }
        }

        protected double m_AutoTriggerTime;

        /// <summary>
        /// A NaN stored here is written as the current culture's NaN symbol, and double.Parse under
        /// the same culture reads it back as NaN. The restored object still compares unequal to the
        /// original and to itself, because Equals uses == and NaN == NaN is false.
        /// </summary>
        public virtual double AutoTriggerTime
        {
            get { return m_AutoTriggerTime; }
            set { m_AutoTriggerTime = value; }
        }

        protected int m_BandLock;

        /// <summary>
        /// This value is read back with int.Parse. Text beyond the int range, such as 3000000000,
        /// throws OverflowException rather than FormatException, and the old value stays. BandLock
        /// is in the base group, so a stream that lacks it has no fallback and construction fails
        /// instead.
        /// </summary>
        public virtual int BandLock
        {
            get { return m_BandLock; }
            set { m_BandLock = value; }
        }

        protected double m_CenterFrequency;

        /// <summary>
        /// No unit conversion happens anywhere in this class. CenterFrequency, Span and the other
        /// frequencies are stored, printed, compared and saved exactly as the caller sets them, so
        /// every reader of a value must agree on its unit.
        /// </summary>
        public virtual double CenterFrequency
        {
            get { return m_CenterFrequency; }
            set { m_CenterFrequency = value; }
        }

        protected bool m_DCCoupled;

        public virtual bool DCCoupled
        {
            get { return m_DCCoupled; }
            set { m_DCCoupled = value; }
        }

        protected int m_DataAmount;

        public virtual int DataAmount
        {
            get { return m_DataAmount; }
            set { m_DataAmount = value; }
        }

        /// <summary>
        /// A null DataSourceLocation is saved under its key like any other value, and the (string)
        /// cast in the serialization constructor accepts the null. The binary round trip therefore
        /// keeps null and an empty string apart, which the text round trip does not.
        /// </summary>
        protected string m_DataSourceLocation;

        /// <summary>
        /// Category only groups the property in a property-grid browser. It has no effect on
        /// saving, comparing or parsing.
        /// </summary>
        [System.ComponentModel.Category("Data Source")]
        public virtual string DataSourceLocation
        {
            get { return m_DataSourceLocation; }
            set { m_DataSourceLocation = value; }
        }

        protected DataSource.LocationType m_DataSourceLocationType;

        /// <summary>
        /// ParsePropertyFromString names this enum with its full namespace,
        /// PelraRel.Physics.DataSource.LocationType, and names DataSourceSimulationType with the
        /// short DataSource prefix. The serialization constructor casts both through
        /// PelraRel.Physics.DataSource into these fields, and those casts compile, so the short and
        /// full names denote the same types.
        /// </summary>
        [System.ComponentModel.Category("Data Source")]
        public virtual DataSource.LocationType DataSourceLocationType
        {
            get { return m_DataSourceLocationType; }
            set { m_DataSourceLocationType = value; }
        }

        protected DataSource.SimulationType m_DataSourceSimulationType;

        [System.ComponentModel.Category("Data Source")]
        public virtual DataSource.SimulationType DataSourceSimulationType
        {
            get { return m_DataSourceSimulationType; }
            set { m_DataSourceSimulationType = value; }
        }

        /// <summary>
        /// DataAmount and DataOffset are ints with no relation checked between them. An offset
        /// beyond the amount is stored as given. ToString writes a negative value with the
        /// culture's negative sign, which int.Parse under the same culture reads back.
        /// </summary>
        protected int m_DataOffset;

        public virtual int DataOffset
        {
            get { return m_DataOffset; }
            set { m_DataOffset = value; }
        }

        /// <summary>
        /// The three detector modes, the three video bandwidths and the three average types form
        /// parallel numbered slots. Each slot is stored, compared, printed and parsed on its own.
        /// Nothing in this class ties them to NumDetectors or checks that the slots agree with each
        /// other.
        /// </summary>
        protected DetectorMode m_DetectorMode1;

        public virtual DetectorMode DetectorMode1
        {
            get { return m_DetectorMode1; }
            set { m_DetectorMode1 = value; }
        }

        protected DetectorMode m_DetectorMode2;

        public virtual DetectorMode DetectorMode2
        {
            get { return m_DetectorMode2; }
            set { m_DetectorMode2 = value; }
        }

        protected DetectorMode m_DetectorMode3;

        public virtual DetectorMode DetectorMode3
        {
            get { return m_DetectorMode3; }
            set { m_DetectorMode3 = value; }
        }

        protected double m_ElecAttenuation;

        public virtual double ElecAttenuation
        {
            get { return m_ElecAttenuation; }
            set { m_ElecAttenuation = value; }
        }

        /// <summary>
        /// ElecAttBypass is kept apart from ElecAttenuation. The attenuation value is stored,
        /// compared and printed even while the bypass is true, so two objects that differ only in a
        /// bypassed attenuation still compare unequal.
        /// </summary>
        protected bool m_ElecAttBypass;

        public virtual bool ElecAttBypass
        {
            get { return m_ElecAttBypass; }
            set { m_ElecAttBypass = value; }
        }

        /// <summary>
        /// The frame-trigger period, sync source and one-time offset are in the required base
        /// group. The related FrameTrigSyncGlitchMask pair sits in group 1, and ForceFrameTrigSync
        /// in group 4. Old data can therefore restore the period and source while the masks fall
        /// back to 0 and the force switch to false.
        /// </summary>
        protected double m_FrameTrigPeriod;

        public virtual double FrameTrigPeriod
        {
            get { return m_FrameTrigPeriod; }
            set { m_FrameTrigPeriod = value; }
        }

        protected PeriodTrigSyncSource m_FrameTrigSync;

        public virtual PeriodTrigSyncSource FrameTrigSync
        {
            get { return m_FrameTrigSync; }
            set { m_FrameTrigSync = value; }
        }

        protected double m_FrameTrigOffsetOnce;

        public virtual double FrameTrigOffsetOnce
        {
            get { return m_FrameTrigOffsetOnce; }
            set { m_FrameTrigOffsetOnce = value; }
        }

        /// <summary>
        /// This mode is a free string, not an enum. ParsePropertyFromString stores any text as
        /// given, with no check against a list of names. Only empty text changes meaning, and it
        /// becomes null.
        /// </summary>
        protected string m_GainBalanceMode;

        public virtual string GainBalanceMode
        {
            get { return m_GainBalanceMode; }
            set { m_GainBalanceMode = value; }
        }

        /// <summary>
        /// The gate hold-off, delay, duration and level are in the base group. GateRecoveryMode and
        /// GateRecovery are in group 3, GateCompensationMode is in group 4, and the gate glitch
        /// masks are in group 9, each with its own fallback. Old data can therefore restore the
        /// basic gate settings while the rest take defaults.
        /// </summary>
        protected GateHoldOffMode m_GateHoldOffMode;

        public virtual GateHoldOffMode GateHoldOffMode
        {
            get { return m_GateHoldOffMode; }
            set { m_GateHoldOffMode = value; }
        }

        protected double m_GateHoldOff;

        public virtual double GateHoldOff
        {
            get { return m_GateHoldOff; }
            set { m_GateHoldOff = value; }
        }

        protected double m_GateDelay;

        public virtual double GateDelay
        {
            get { return m_GateDelay; }
            set { m_GateDelay = value; }
        }

        protected double m_GateDuration;

        public virtual double GateDuration
        {
            get { return m_GateDuration; }
            set { m_GateDuration = value; }
        }

        protected double m_GateLevel;

        public virtual double GateLevel
        {
            get { return m_GateLevel; }
            set { m_GateLevel = value; }
        }

        protected GateMethod m_GateMethod;

        public virtual GateMethod GateMethod
        {
            get { return m_GateMethod; }
            set { m_GateMethod = value; }
        }

        protected GateSlope m_GateSlope;

        public virtual GateSlope GateSlope
        {
            get { return m_GateSlope; }
            set { m_GateSlope = value; }
        }

        protected GateSource m_GateSource;

        public virtual GateSource GateSource
        {
            get { return m_GateSource; }
            set { m_GateSource = value; }
        }

        protected GateType m_GateType;

        public virtual GateType GateType
        {
            get { return m_GateType; }
            set { m_GateType = value; }
        }

        /// <summary>
        /// IFGain is a double in the base group. The related IFGainOffset in group 17 is an int and
        /// falls back to 0 when that group is absent from the stream. The two are stored and
        /// compared separately, and nothing in this class combines them.
        /// </summary>
        protected double m_IFGain;

        public virtual double IFGain
        {
            get { return m_IFGain; }
            set { m_IFGain = value; }
        }

        protected bool m_IFWideMax;

        public virtual bool IFWideMax
        {
            get { return m_IFWideMax; }
            set { m_IFWideMax = value; }
        }

        protected bool m_IFMixACPFilter;

        public virtual bool IFMixACPFilter
        {
            get { return m_IFMixACPFilter; }
            set { m_IFMixACPFilter = value; }
        }

        protected LOMode m_LOMode;

        public virtual LOMode LOMode
        {
            get { return m_LOMode; }
            set { m_LOMode = value; }
        }

        /// <summary>
        /// There are three band-lock integers. BandLock and LOBandLock are in the base group with
        /// no fallback. InternalTGBandLock in group 9 falls back to -1 for data without that group.
        /// A new object starts all three at 0, so a fresh object and one read from old data differ
        /// in the third.
        /// </summary>
        protected int m_LOBandLock;

        public virtual int LOBandLock
        {
            get { return m_LOBandLock; }
            set { m_LOBandLock = value; }
        }

        /// <summary>
        /// MechanicalAttenuatorBypass in group 6 is a separate bypass switch. Data without group 6
        /// sets that switch to false, while MechAttenuation keeps the value stored in the base
        /// group.
        /// </summary>
        protected double m_MechAttenuation;

        public virtual double MechAttenuation
        {
            get { return m_MechAttenuation; }
            set { m_MechAttenuation = value; }
        }

        protected bool m_NarrowBurstTrigger;

        public virtual bool NarrowBurstTrigger
        {
            get { return m_NarrowBurstTrigger; }
            set { m_NarrowBurstTrigger = value; }
        }

        protected int m_NumDetectors;

        public virtual int NumDetectors
        {
            get { return m_NumDetectors; }
            set { m_NumDetectors = value; }
        }

        protected ParkLOMode m_ParkLO;

        public virtual ParkLOMode ParkLO
        {
            get { return m_ParkLO; }
            set { m_ParkLO = value; }
        }

        /// <summary>
        /// The park frequency is stored whatever ParkLO holds. It survives a change of mode and
        /// still counts in Equals and GetHashCode while parking is off.
        /// </summary>
        protected double m_ParkLOFrequency;

        public virtual double ParkLOFrequency
        {
            get { return m_ParkLOFrequency; }
            set { m_ParkLOFrequency = value; }
        }

        protected bool m_ParkPreselector;

        public virtual bool ParkPreselector
        {
            get { return m_ParkPreselector; }
            set { m_ParkPreselector = value; }
        }

        protected double m_PreSelectorOffset;

        public virtual double PreSelectorOffset
        {
            get { return m_PreSelectorOffset; }
            set { m_PreSelectorOffset = value; }
        }

        protected bool m_Repeat;

        public virtual bool Repeat
        {
            get { return m_Repeat; }
            set { m_Repeat = value; }
        }

        /// <summary>
        /// Span, SweepTime, ResolutionBW and the video bandwidths are independent values here. No
        /// code in this class derives one from another, so changing one never updates the others.
        /// For example, setting Span leaves SweepTime as it was.
        /// </summary>
        protected double m_ResolutionBW;

        public virtual double ResolutionBW
        {
            get { return m_ResolutionBW; }
            set { m_ResolutionBW = value; }
        }

        protected RBWType m_RBWType;

        public virtual RBWType RBWType
        {
            get { return m_RBWType; }
            set { m_RBWType = value; }
        }

        /// <summary>
        /// ExternalRxInSwitch in group 11 uses its own enum type, ExternalSignalInput. The two
        /// inputs are stored and compared separately. Reading data without group 11 resets only the
        /// external one, to RFInputOutput0.
        /// </summary>
        protected SignalInput m_SignalInput;

        public virtual SignalInput SignalInput
        {
            get { return m_SignalInput; }
            set { m_SignalInput = value; }
        }

        protected double m_Span;

        public virtual double Span
        {
            get { return m_Span; }
            set { m_Span = value; }
        }

        protected double m_SweepTime;

        public virtual double SweepTime
        {
            get { return m_SweepTime; }
            set { m_SweepTime = value; }
        }

        /// <summary>
        /// TGOffset and TGState share the Source Control category with the TG fields of groups 2
        /// and 9, but they belong to the base group. They are always read from a stream with no
        /// fallback, while their neighbours in the category can default.
        /// </summary>
        protected double m_TGOffset;

        [System.ComponentModel.Category("Source Control")]
        public virtual double TGOffset
        {
            get { return m_TGOffset; }
            set { m_TGOffset = value; }
        }

        protected bool m_TGState;

        [System.ComponentModel.Category("Source Control")]
        public virtual bool TGState
        {
            get { return m_TGState; }
            set { m_TGState = value; }
        }

        /// <summary>
        /// Trigger1, Trigger2 and the Pxi trigger output of group 17 all use TriggerOutType and
        /// TriggerOutPolarity. Only the Pxi pair has a fallback, Off with Positive polarity. The
        /// first two come from the base group and must be present in any stream.
        /// </summary>
        protected TriggerOutType m_Trigger1Output;

        public virtual TriggerOutType Trigger1Output
        {
            get { return m_Trigger1Output; }
            set { m_Trigger1Output = value; }
        }

        protected TriggerOutPolarity m_Trigger1OutputPolarity;

        public virtual TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return m_Trigger1OutputPolarity; }
            set { m_Trigger1OutputPolarity = value; }
        }

        protected TriggerOutType m_Trigger2Output;

        public virtual TriggerOutType Trigger2Output
        {
            get { return m_Trigger2Output; }
            set { m_Trigger2Output = value; }
        }

        protected TriggerOutPolarity m_Trigger2OutputPolarity;

        public virtual TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return m_Trigger2OutputPolarity; }
            set { m_Trigger2OutputPolarity = value; }
        }

        protected TVTriggerField m_TVTriggerField;

        public virtual TVTriggerField TVTriggerField
        {
            get { return m_TVTriggerField; }
            set { m_TVTriggerField = value; }
        }

        /// <summary>
        /// TVTriggerLine is an int read back with int.Parse. It is stored and compared whatever
        /// TVTriggerSource holds, so a line number set for one source is still carried after the
        /// source changes.
        /// </summary>
        protected int m_TVTriggerLine;

        public virtual int TVTriggerLine
        {
            get { return m_TVTriggerLine; }
            set { m_TVTriggerLine = value; }
        }

        protected TVTriggerSource m_TVTriggerSource;

        public virtual TVTriggerSource TVTriggerSource
        {
            get { return m_TVTriggerSource; }
            set { m_TVTriggerSource = value; }
        }

        protected TVTriggerStandard m_TVTriggerStandard;

        public virtual TVTriggerStandard TVTriggerStandard
        {
            get { return m_TVTriggerStandard; }
            set { m_TVTriggerStandard = value; }
        }

        /// <summary>
        /// TriggerDelayMode and TriggerHoldoffMode are bool switches kept beside their values. Each
        /// value is stored and compared even while its switch is false. Two objects that differ
        /// only in an unused TriggerDelay therefore still compare unequal and print differently.
        /// </summary>
        protected double m_TriggerDelay;

        public virtual double TriggerDelay
        {
            get { return m_TriggerDelay; }
            set { m_TriggerDelay = value; }
        }

        protected bool m_TriggerDelayMode;

        public virtual bool TriggerDelayMode
        {
            get { return m_TriggerDelayMode; }
            set { m_TriggerDelayMode = value; }
        }

        /// <summary>
        /// There are three high and low glitch mask pairs: this trigger pair in the base group, the
        /// frame-trigger-sync pair in group 1, and the gate pair in group 9. The last two pairs are
        /// read as parts of their groups and fall back to 0 together. No code checks that high lies
        /// above low.
        /// </summary>
        protected double m_TriggerGlitchMaskHigh;

        public virtual double TriggerGlitchMaskHigh
        {
            get { return m_TriggerGlitchMaskHigh; }
            set { m_TriggerGlitchMaskHigh = value; }
        }

        protected double m_TriggerGlitchMaskLow;

        public virtual double TriggerGlitchMaskLow
        {
            get { return m_TriggerGlitchMaskLow; }
            set { m_TriggerGlitchMaskLow = value; }
        }

        protected double m_TriggerHoldoff;

        public virtual double TriggerHoldoff
        {
            get { return m_TriggerHoldoff; }
            set { m_TriggerHoldoff = value; }
        }

        protected bool m_TriggerHoldoffMode;

        public virtual bool TriggerHoldoffMode
        {
            get { return m_TriggerHoldoffMode; }
            set { m_TriggerHoldoffMode = value; }
        }

        protected double m_TriggerLevel;

        public virtual double TriggerLevel
        {
            get { return m_TriggerLevel; }
            set { m_TriggerLevel = value; }
        }

        protected TriggerSlope m_TriggerSlope;

        public virtual TriggerSlope TriggerSlope
        {
            get { return m_TriggerSlope; }
            set { m_TriggerSlope = value; }
        }

        protected TriggerSource m_TriggerSource;

        public virtual TriggerSource TriggerSource
        {
            get { return m_TriggerSource; }
            set { m_TriggerSource = value; }
        }

        protected double m_UpdateInterval;

        public virtual double UpdateInterval
        {
            get { return m_UpdateInterval; }
            set { m_UpdateInterval = value; }
        }

        protected bool m_UseACP;

        public virtual bool UseACP
        {
            get { return m_UseACP; }
            set { m_UseACP = value; }
        }

        /// <summary>
        /// PreAmpMode sits apart from VarPreampGain in group 14 and ExternalRxPreampOn in group 11.
        /// Reading data that lacks those groups keeps PreAmpMode as stored and resets only the
        /// other two, to 0.0 and false.
        /// </summary>
        protected PreAmpMode m_PreAmpMode;

        public virtual PreAmpMode PreAmpMode
        {
            get { return m_PreAmpMode; }
            set { m_PreAmpMode = value; }
        }

        /// <summary>
        /// There are three preselector switches: UsePreSelector and ParkPreselector in the base
        /// group, and UseRFPreselector in group 10, which falls back to false when that group is
        /// absent. They are independent, and setting one never changes another.
        /// </summary>
        protected bool m_UsePreSelector;

        public virtual bool UsePreSelector
        {
            get { return m_UsePreSelector; }
            set { m_UsePreSelector = value; }
        }

        /// <summary>
        /// VideoBW1 to VideoBW3 pair with VBWAverageType1 to VBWAverageType3 by number only.
        /// ToString prints all six on separate lines, and each is parsed on its own.
        /// </summary>
        protected double m_VideoBW1;

        public virtual double VideoBW1
        {
            get { return m_VideoBW1; }
            set { m_VideoBW1 = value; }
        }

        protected double m_VideoBW2;

        public virtual double VideoBW2
        {
            get { return m_VideoBW2; }
            set { m_VideoBW2 = value; }
        }

        protected double m_VideoBW3;

        public virtual double VideoBW3
        {
            get { return m_VideoBW3; }
            set { m_VideoBW3 = value; }
        }

        protected VBWAverageType m_VBWAverageType1;

        public virtual VBWAverageType VBWAverageType1
        {
            get { return m_VBWAverageType1; }
            set { m_VBWAverageType1 = value; }
        }

        protected VBWAverageType m_VBWAverageType2;

        public virtual VBWAverageType VBWAverageType2
        {
            get { return m_VBWAverageType2; }
            set { m_VBWAverageType2 = value; }
        }

        protected VBWAverageType m_VBWAverageType3;

        public virtual VBWAverageType VBWAverageType3
        {
            get { return m_VBWAverageType3; }
            set { m_VBWAverageType3 = value; }
        }

        /// <summary>
        /// ExternalReferenceFrequency is stored whatever FrequencyReferenceSource holds. The lock
        /// bandwidth used with the external reference, ExternalReferenceLockBWType, is in group 6
        /// and falls back to Narrow for data without that group.
        /// </summary>
        protected FrequencyReferenceType m_FrequencyReferenceSource;

        public virtual FrequencyReferenceType FrequencyReferenceSource
        {
            get { return m_FrequencyReferenceSource; }
            set { m_FrequencyReferenceSource = value; }
        }

        protected double m_ExternalReferenceFrequency;

        public virtual double ExternalReferenceFrequency
        {
            get { return m_ExternalReferenceFrequency; }
            set { m_ExternalReferenceFrequency = value; }
        }

        /// <summary>
        /// SweepAccuracyMode is the last key of the required base group. The serialization
        /// constructor reads every key up to this one outside any try block, so a stream missing
        /// any of them cannot be read at all.
        /// </summary>
        protected bool m_SweepAccuracyMode;

        public virtual bool SweepAccuracyMode
        {
            get { return m_SweepAccuracyMode; }
            set { m_SweepAccuracyMode = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data that lacks FrameTrigSyncGlitchMaskHigh or
        /// FrameTrigSyncGlitchMaskLow.
        /// </summary>
        protected ISweptBucketsParams1 m_SweptBucketsParams1;
        /// <summary>
        /// Returns this instance typed as ISweptBucketsParams1 while group 1 is present, and null
        /// otherwise. When it is null after reading, the class properties
        /// FrameTrigSyncGlitchMaskHigh and FrameTrigSyncGlitchMaskLow still work and both return 0.
        /// </summary>
        public ISweptBucketsParams1 SweptBucketsParams1
        {
            get { return m_SweptBucketsParams1; }
        }

        #region ISweptBucketsParams1 implementation

        protected double m_FrameTrigSyncGlitchMaskHigh;

        public virtual double FrameTrigSyncGlitchMaskHigh
        {
            get { return m_FrameTrigSyncGlitchMaskHigh; }
            set { m_FrameTrigSyncGlitchMaskHigh = value; }
        }

        protected double m_FrameTrigSyncGlitchMaskLow;

        public virtual double FrameTrigSyncGlitchMaskLow
        {
            get { return m_FrameTrigSyncGlitchMaskLow; }
            set { m_FrameTrigSyncGlitchMaskLow = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without the tracking source group, TGFrequencyStart through
        /// TGSelectedSource.
        /// </summary>
        protected ISweptBucketsParams2 m_SweptBucketsParams2;
        /// <summary>
        /// Null right after reading means the TG sweep values took their fallbacks.
        /// TGSelectedSource is then null as well, because the group 2 catch leaves it unassigned.
        /// </summary>
        public ISweptBucketsParams2 SweptBucketsParams2
        {
            get { return m_SweptBucketsParams2; }
        }

        #region ISweptBucketsParams2 implementation

        /// <summary>
        /// Start and stop are independent doubles. Nothing checks that start lies below stop or
        /// that the amplitudes fall in any range. A new object has all four at 0, unlike the 49.5E6
        /// to 50.5E6 sweep at -10 used when stored data lacks group 2.
        /// </summary>
        protected double m_TGFrequencyStart;

        [System.ComponentModel.Category("Source Control")]
        public virtual double TGFrequencyStart
        {
            get { return m_TGFrequencyStart; }
            set { m_TGFrequencyStart = value; }
        }

        protected double m_TGFrequencyStop;

        [System.ComponentModel.Category("Source Control")]
        public virtual double TGFrequencyStop
        {
            get { return m_TGFrequencyStop; }
            set { m_TGFrequencyStop = value; }
        }

        protected double m_TGAmplitudeStart;

        [System.ComponentModel.Category("Source Control")]
        public virtual double TGAmplitudeStart
        {
            get { return m_TGAmplitudeStart; }
            set { m_TGAmplitudeStart = value; }
        }

        protected double m_TGAmplitudeStop;

        [System.ComponentModel.Category("Source Control")]
        public virtual double TGAmplitudeStop
        {
            get { return m_TGAmplitudeStop; }
            set { m_TGAmplitudeStop = value; }
        }

        protected SourceTriggerSource m_TGTriggerSource;

        [System.ComponentModel.Category("Source Control")]
        public virtual SourceTriggerSource TGTriggerSource
        {
            get { return m_TGTriggerSource; }
            set { m_TGTriggerSource = value; }
        }

        /// <summary>
        /// The selected source is a reference held in full. Equals calls CompatibleSource.Equals on
        /// it, GetHashCode adds its hash when it is set, and Clone replaces it with its own Clone.
        /// ToString and ParsePropertyFromString leave it out, so the text form does not carry the
        /// selected source and parsing leaves it as it was.
        /// </summary>
        protected CompatibleSource m_TGSelectedSource;

        [System.ComponentModel.Category("Source Control")]
        public virtual CompatibleSource TGSelectedSource
        {
            get { return m_TGSelectedSource; }
            set { m_TGSelectedSource = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without HWAccListSweepConfig, GateRecoveryMode or GateRecovery.
        /// </summary>
        protected ISweptBucketsParams3 m_SweptBucketsParams3;
        /// <summary>
        /// Returns this instance typed as ISweptBucketsParams3 when group 3 was read, else null.
        /// When it is null, HWAccListSweepConfig holds an empty array, GateRecoveryMode holds Auto
        /// and GateRecovery holds 0.
        /// </summary>
        public ISweptBucketsParams3 SweptBucketsParams3
        {
            get { return m_SweptBucketsParams3; }
        }

        #region ISweptBucketsParams3 implementation

        /// <summary>
        /// The setter keeps the caller's array, not a copy. Later changes through either reference
        /// show on both sides.
        /// </summary>
        protected HWAccListSweepInfo[] m_HWAccListSweepConfig;

        /// <summary>
        /// The text form writes each element's ToString joined by commas and rebuilds each element
        /// through HWAccListSweepInfo.Parse. The binary form stores the whole array under one key.
        /// A new object starts with null here, while stored data without group 3 yields an empty
        /// array.
        /// </summary>
        public virtual HWAccListSweepInfo[] HWAccListSweepConfig
        {
            get { return m_HWAccListSweepConfig; }
            set { m_HWAccListSweepConfig = value; }
        }

        /// <summary>
        /// Falls back to Auto, with GateRecovery at 0, for data without group 3. A new object
        /// instead holds the enum's zero value, so the two agree only if Auto is that zero value.
        /// </summary>
        protected GateRecoveryMode m_GateRecoveryMode;

        public virtual GateRecoveryMode GateRecoveryMode
        {
            get { return m_GateRecoveryMode; }
            set { m_GateRecoveryMode = value; }
        }

        protected double m_GateRecovery;

        public virtual double GateRecovery
        {
            get { return m_GateRecovery; }
            set { m_GateRecovery = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without GateCompensationMode or ForceFrameTrigSync.
        /// </summary>
        protected ISweptBucketsParams4 m_SweptBucketsParams4;
        public ISweptBucketsParams4 SweptBucketsParams4
        {
            get { return m_SweptBucketsParams4; }
        }

        #region ISweptBucketsParams4 implementation

        /// <summary>
        /// Falls back to Off, with ForceFrameTrigSync false, for data without group 4. The group
        /// holds only these two keys, so losing either one resets both.
        /// </summary>
        protected GateCompensationMode m_GateCompensationMode;

        public virtual GateCompensationMode GateCompensationMode
        {
            get { return m_GateCompensationMode; }
            set { m_GateCompensationMode = value; }
        }

        protected bool m_ForceFrameTrigSync;

        public virtual bool ForceFrameTrigSync
        {
            get { return m_ForceFrameTrigSync; }
            set { m_ForceFrameTrigSync = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without group 5, NoiseCorrectionOn through RefLevel.
        /// </summary>
        protected ISweptBucketsParams5 m_SweptBucketsParams5;
        public ISweptBucketsParams5 SweptBucketsParams5
        {
            get { return m_SweptBucketsParams5; }
        }

        #region ISweptBucketsParams5 implementation

        /// <summary>
        /// Group 5 joins unrelated settings: noise correction, the resource handle, the aux IF
        /// output and the screen video scale. They are saved and restored together, so one missing
        /// key among the eight resets all eight, including a ResourceHandle that was read
        /// successfully.
        /// </summary>
        protected bool m_NoiseCorrectionOn;

        public virtual bool NoiseCorrectionOn
        {
            get { return m_NoiseCorrectionOn; }
            set { m_NoiseCorrectionOn = value; }
        }

        /// <summary>
        /// ResourceHandle is part of Equals and GetHashCode, unlike SweepIdentifier.
        /// </summary>
        protected Guid m_ResourceHandle;

        /// <summary>
        /// The fallback for data without group 5 is Guid.Empty, the same value a new object starts
        /// with. ResourceHandle alone therefore cannot show whether group 5 was read, but the group
        /// 5 facet can.
        /// </summary>
        public virtual Guid ResourceHandle
        {
            get { return m_ResourceHandle; }
            set { m_ResourceHandle = value; }
        }

        protected AuxIFOutType m_AuxIFOutType;

        [System.ComponentModel.Category("Aux IF Out")]
        public virtual AuxIFOutType AuxIFOutType
        {
            get { return m_AuxIFOutType; }
            set { m_AuxIFOutType = value; }
        }

        /// <summary>
        /// Falls back to 70E6 when stored data lacks group 5, while a new object starts at 0. The
        /// value is stored whatever AuxIFOutType holds, so it is kept, printed and compared even
        /// while that output is Off.
        /// </summary>
        protected double m_ArbIFOutFreq;

        [System.ComponentModel.Category("Aux IF Out")]
        public virtual double ArbIFOutFreq
        {
            get { return m_ArbIFOutFreq; }
            set { m_ArbIFOutFreq = value; }
        }

        protected AnalogOutType m_AnalogOutType;

        [System.ComponentModel.Category("Screen Video")]
        public virtual AnalogOutType AnalogOutType
        {
            get { return m_AnalogOutType; }
            set { m_AnalogOutType = value; }
        }

        /// <summary>
        /// After a read of data without group 5, the scale is Log with 1.0 per division and a
        /// reference level of 0.0. A new object instead starts with the ScaleType zero value and
        /// 0.0 per division, so the two always differ in ScalePerDiv.
        /// </summary>
        protected ScaleType m_ScaleType;

        [System.ComponentModel.Category("Screen Video")]
        public virtual ScaleType ScaleType
        {
            get { return m_ScaleType; }
            set { m_ScaleType = value; }
        }

        protected double m_ScalePerDiv;

        [System.ComponentModel.Category("Screen Video")]
        public virtual double ScalePerDiv
        {
            get { return m_ScalePerDiv; }
            set { m_ScalePerDiv = value; }
        }

        protected double m_RefLevel;

        [System.ComponentModel.Category("Screen Video")]
        public virtual double RefLevel
        {
            get { return m_RefLevel; }
            set { m_RefLevel = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without group 6, SweepIdentifier through
        /// NoiseFactorBucketsRequested.
        /// </summary>
        protected ISweptBucketsParams6 m_SweptBucketsParams6;
        public ISweptBucketsParams6 SweptBucketsParams6
        {
            get { return m_SweptBucketsParams6; }
        }

        #region ISweptBucketsParams6 implementation

        /// <summary>
        /// SweepIdentifier is printed, parsed and saved, but it is not part of Equals or
        /// GetHashCode.
        /// </summary>
        protected Guid m_SweepIdentifier;

        public virtual Guid SweepIdentifier
        {
            get { return m_SweepIdentifier; }
            set { m_SweepIdentifier = value; }
        }

        /// <summary>
        /// Group 6 mixes SweepIdentifier, which Equals and GetHashCode ignore, with seven settings
        /// they do compare. A missing key in the group resets all eight together, so
        /// SweepIdentifier becomes Guid.Empty along with the other fallbacks.
        /// </summary>
        protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;

        public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return m_ExternalReferenceLockBWType; }
            set { m_ExternalReferenceLockBWType = value; }
        }

        protected bool m_LowBandSwitchBypass;

        public virtual bool LowBandSwitchBypass
        {
            get { return m_LowBandSwitchBypass; }
            set { m_LowBandSwitchBypass = value; }
        }

        protected bool m_MechanicalAttenuatorBypass;

        public virtual bool MechanicalAttenuatorBypass
        {
            get { return m_MechanicalAttenuatorBypass; }
            set { m_MechanicalAttenuatorBypass = value; }
        }

        protected bool m_RelativeWBBurstTrigger;

        public virtual bool RelativeWBBurstTrigger
        {
            get { return m_RelativeWBBurstTrigger; }
            set { m_RelativeWBBurstTrigger = value; }
        }

        protected double m_RelativeWBBurstTriggerPeakHoldTime;

        public virtual double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return m_RelativeWBBurstTriggerPeakHoldTime; }
            set { m_RelativeWBBurstTriggerPeakHoldTime = value; }
        }

        protected bool m_YtfLowNoise;

        public virtual bool YtfLowNoise
        {
            get { return m_YtfLowNoise; }
            set { m_YtfLowNoise = value; }
        }

        protected bool m_NoiseFactorBucketsRequested;

        public virtual bool NoiseFactorBucketsRequested
        {
            get { return m_NoiseFactorBucketsRequested; }
            set { m_NoiseFactorBucketsRequested = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without NoiseCorrectionLimit.
        /// </summary>
        protected ISweptBucketsParams7 m_SweptBucketsParams7;
        public ISweptBucketsParams7 SweptBucketsParams7
        {
            get { return m_SweptBucketsParams7; }
        }

        #region ISweptBucketsParams7 implementation

        /// <summary>
        /// Falls back to 12.0 for data without group 7, but a new object starts at 0.0. A freshly
        /// built object and one read from old data therefore compare unequal here even when every
        /// other property matches.
        /// </summary>
        protected double m_NoiseCorrectionLimit;

        public virtual double NoiseCorrectionLimit
        {
            get { return m_NoiseCorrectionLimit; }
            set { m_NoiseCorrectionLimit = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without DataFormat or DataMarshallingObject.
        /// </summary>
        protected ISweptBucketsParams8 m_SweptBucketsParams8;
        public ISweptBucketsParams8 SweptBucketsParams8
        {
            get { return m_SweptBucketsParams8; }
        }

        #region ISweptBucketsParams8 implementation

        /// <summary>
        /// Falls back to Double for data without group 8. DataFormat is parsed from text and
        /// compared in Equals, while the DataMarshallingObject beside it in the same group is not.
        /// </summary>
        protected DataFormat m_DataFormat;

        public virtual DataFormat DataFormat
        {
            get { return m_DataFormat; }
            set { m_DataFormat = value; }
        }

        /// <summary>
        /// This field is saved and deep-copied by Clone. Equals, GetHashCode, ToString and
        /// ParsePropertyFromString all leave it out.
        /// </summary>
        protected PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject m_DataMarshallingObject;

        /// <summary>
        /// Because Equals and GetHashCode skip this member, two objects that differ only here are
        /// equal and hash alike, yet they save different streams.
        /// </summary>
        public virtual PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
        {
            get { return m_DataMarshallingObject; }
            set {m_DataMarshallingObject = value;}
        }

        #endregion

        /// <summary>
        /// Null after reading data without group 9, InternalTGState through GateGlitchMaskLow.
        /// </summary>
        protected ISweptBucketsParams9 m_SweptBucketsParams9;
        public ISweptBucketsParams9 SweptBucketsParams9
        {
            get { return m_SweptBucketsParams9; }
        }

        #region ISweptBucketsParams9 implementation

        /// <summary>
        /// InternalTGState, TGState and TGRFOn are three separate switches in two groups. Nothing
        /// in this class keeps them consistent, so any combination is stored, compared and printed
        /// as set.
        /// </summary>
        protected bool m_InternalTGState;

        [System.ComponentModel.Category("Source Control")]
        public virtual bool InternalTGState
        {
            get { return m_InternalTGState; }
            set { m_InternalTGState = value; }
        }

        protected bool m_TGRFOn;

        [System.ComponentModel.Category("Source Control")]
        public virtual bool TGRFOn
        {
            get { return m_TGRFOn; }
            set { m_TGRFOn = value; }
        }

        protected int m_InternalTGBandLock;

        [System.ComponentModel.Category("Source Control")]
        public virtual int InternalTGBandLock
        {
            get { return m_InternalTGBandLock; }
            set { m_InternalTGBandLock = value; }
        }

        protected double m_GateGlitchMaskHigh;

        public virtual double GateGlitchMaskHigh
        {
            get { return m_GateGlitchMaskHigh; }
            set { m_GateGlitchMaskHigh = value; }
        }

        protected double m_GateGlitchMaskLow;

        public virtual double GateGlitchMaskLow
        {
            get { return m_GateGlitchMaskLow; }
            set { m_GateGlitchMaskLow = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without group 10, StripChartMode through MixerSetup.
        /// </summary>
        protected ISweptBucketsParams10 m_SweptBucketsParams10;
        public ISweptBucketsParams10 SweptBucketsParams10
        {
            get { return m_SweptBucketsParams10; }
        }

        #region ISweptBucketsParams10 implementation

        /// <summary>
        /// Group 10 is the largest numbered group, with fifteen keys ending in MixerSetup. One
        /// missing or uncastable key among them resets all fifteen. A stream that lost only
        /// MixerSetup therefore also loses the preselector, TG DAC and image-shift values read
        /// before it.
        /// </summary>
        protected bool m_StripChartMode;

        public virtual bool StripChartMode
        {
            get { return m_StripChartMode; }
            set { m_StripChartMode = value; }
        }

        protected bool m_EMIDetInitialSettlingMode;

        public virtual bool EMIDetInitialSettlingMode
        {
            get { return m_EMIDetInitialSettlingMode; }
            set { m_EMIDetInitialSettlingMode = value; }
        }

        protected bool m_UseRFPreselector;

        [System.ComponentModel.Category("RF Preselector")]
        public virtual bool UseRFPreselector
        {
            get { return m_UseRFPreselector; }
            set { m_UseRFPreselector = value; }
        }

        protected RFPresel_BandLockEnum m_RFPresel_BandLock;

        [System.ComponentModel.Category("RF Preselector")]
        public virtual RFPresel_BandLockEnum RFPresel_BandLock
        {
            get { return m_RFPresel_BandLock; }
            set { m_RFPresel_BandLock = value; }
        }

        protected RFPresel_CalPathEnum m_RFPresel_CalPath;

        [System.ComponentModel.Category("RF Preselector")]
        public virtual RFPresel_CalPathEnum RFPresel_CalPath
        {
            get { return m_RFPresel_CalPath; }
            set { m_RFPresel_CalPath = value; }
        }

        /// <summary>
        /// RFPresel_FilterTuningFrequency
        /// </summary>
        protected double m_RFPresel_FilterTuningFrequency;

        /// <summary>
        /// Falls back to 50E6 for data without group 10, and RFPresel_DDSFrequency falls back to
        /// 30E6. A new object starts both at 0. Both are plain doubles with no range check.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual double RFPresel_FilterTuningFrequency
        {
            get { return m_RFPresel_FilterTuningFrequency; }
            set { m_RFPresel_FilterTuningFrequency = value; }
        }

        /// <summary>
        /// RFPresel_DDSFrequency
        /// </summary>
        protected double m_RFPresel_DDSFrequency;

        [System.ComponentModel.Category("RF Preselector")]
        public virtual double RFPresel_DDSFrequency
        {
            get { return m_RFPresel_DDSFrequency; }
            set { m_RFPresel_DDSFrequency = value; }
        }

        protected bool m_RFPreselStepMode;

        [System.ComponentModel.Category("RF Preselector")]
        public virtual bool RFPreselStepMode
        {
            get { return m_RFPreselStepMode; }
            set { m_RFPreselStepMode = value; }
        }

        protected bool m_InternalTGTemperatureGainSwitch;

        /// <summary>
        /// Falls back to true for data without group 10, while a new object starts false.
        /// EMIDetInitialSettlingMode behaves the same way, so these two switches differ between a
        /// fresh object and one read from old data.
        /// </summary>
        public virtual bool InternalTGTemperatureGainSwitch
        {
            get { return m_InternalTGTemperatureGainSwitch; }
            set { m_InternalTGTemperatureGainSwitch = value; }
        }

        /// <summary>
        /// The DAC, attenuator and bridge-channel values are ints that fall back to -1 for data
        /// without group 10, while a new object starts them at 0. A value of 0 therefore can mean
        /// either a stored 0 or a default-constructed object.
        /// </summary>
        protected int m_InternalTGDACValue;

        public virtual int InternalTGDACValue
        {
            get { return m_InternalTGDACValue; }
            set { m_InternalTGDACValue = value; }
        }

        protected int m_InternalTGAttenuatorValue;

        public virtual int InternalTGAttenuatorValue
        {
            get { return m_InternalTGAttenuatorValue; }
            set { m_InternalTGAttenuatorValue = value; }
        }

        protected int m_InternalTGBridgeChannel;

        public virtual int InternalTGBridgeChannel
        {
            get { return m_InternalTGBridgeChannel; }
            set { m_InternalTGBridgeChannel = value; }
        }

        protected double m_ManualTrackDelayTime;

        public virtual double ManualTrackDelayTime
        {
            get { return m_ManualTrackDelayTime; }
            set { m_ManualTrackDelayTime = value; }
        }

        /// <summary>
        /// The ImageProtection category spans groups 10, 18, 19 and 20: ImageShiftMixing here,
        /// ImageProtect and SoftwareImageSuppressionInfo in 18, ImageShiftType in 19 and
        /// SoftwarePreselectedBandwidth in 20. Old data can therefore restore some of these
        /// settings while the others take defaults.
        /// </summary>
        protected bool m_ImageShiftMixing;

        [System.ComponentModel.Category("ImageProtection")]
        public virtual bool ImageShiftMixing
        {
            get { return m_ImageShiftMixing; }
            set { m_ImageShiftMixing = value; }
        }

        /// <summary>
        /// The setter keeps the given reference. Clone is the only step here that replaces it with
        /// a copy.
        /// </summary>
        protected ExternalMixing.MixerSetup m_MixerSetup;

        /// <summary>
        /// A new object starts with MixerSetup null, while data without group 10 yields a new
        /// MixerSetup. The two therefore take different branches in Equals, GetHashCode and
        /// ToString, and they compare unequal whatever the other fields hold.
        /// </summary>
        [System.ComponentModel.Category("ExternalMixing")]
        public virtual ExternalMixing.MixerSetup MixerSetup
        {
            get { return m_MixerSetup; }
            set {m_MixerSetup = value;}
        }

        #endregion

        /// <summary>
        /// Null after reading data without the external switch box group.
        /// </summary>
        protected ISweptBucketsParams11 m_SweptBucketsParams11;
        public ISweptBucketsParams11 SweptBucketsParams11
        {
            get { return m_SweptBucketsParams11; }
        }

        #region ISweptBucketsParams11 implementation

        /// <summary>
        /// Group 11 holds these three switch-box settings. When it is absent, the box is off, the
        /// receiver input is RFInputOutput0 and the preamp is off. A new object has the
        /// ExternalSignalInput zero value instead.
        /// </summary>
        protected bool m_UseExternalSwitchBox;

        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual bool UseExternalSwitchBox
        {
            get { return m_UseExternalSwitchBox; }
            set { m_UseExternalSwitchBox = value; }
        }

        protected ExternalSignalInput m_ExternalRxInSwitch;

        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual ExternalSignalInput ExternalRxInSwitch
        {
            get { return m_ExternalRxInSwitch; }
            set { m_ExternalRxInSwitch = value; }
        }

        protected bool m_ExternalRxPreampOn;

        [System.ComponentModel.Category("ExternalSwitchBox")]
        public virtual bool ExternalRxPreampOn
        {
            get { return m_ExternalRxPreampOn; }
            set { m_ExternalRxPreampOn = value; }
        }

        #endregion


        /// <summary>
        /// Null after reading data without group 12, CompensateZeroSpanTriggerDelay through
        /// UserPortLine.
        /// </summary>
        protected ISweptBucketsParams12 m_SweptBucketsParams12;
        public ISweptBucketsParams12 SweptBucketsParams12
        {
            get { return m_SweptBucketsParams12; }
        }
        #region ISweptBucketsParams12 implementation

        /// <summary>
        /// Group 12 holds nine keys, from CompensateZeroSpanTriggerDelay to UserPortLine. One
        /// missing key resets all nine: the bools to false, CustomUserPortLine to 255,
        /// ProtectiveEarthMode to FLO, LISNType to OFF and UserPortLine to Off.
        /// </summary>
        protected bool m_CompensateZeroSpanTriggerDelay;

        public virtual bool CompensateZeroSpanTriggerDelay
        {
            get { return m_CompensateZeroSpanTriggerDelay; }
            set { m_CompensateZeroSpanTriggerDelay = value; }
        }

        protected bool m_TransceiverMode;

        /// <summary>
        /// TransceiverMode and UserPortDirection in group 12 are bools, while Transceiver1Mode,
        /// Transceiver2Mode and the two user-port directions in group 13 are enums. The two sets
        /// are stored side by side, and nothing here keeps them in step.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool TransceiverMode
        {
            get { return m_TransceiverMode;}
            set { m_TransceiverMode = value;}
        }

        protected bool m_UserPortDirection;

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool UserPortDirection
        {
            get { return m_UserPortDirection; }
            set { m_UserPortDirection = value; }
        }

        /// <summary>
        /// Falls back to 255 for old data but starts at 0 in a new object. CustomUserPortEnabled is
        /// stored separately, so the line number is kept and compared even while the port is
        /// disabled.
        /// </summary>
        protected int m_CustomUserPortLine;

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual int CustomUserPortLine
        {
            get { return m_CustomUserPortLine; }
            set { m_CustomUserPortLine = value; }
        }

        protected bool m_CustomUserPortEnabled;

        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool CustomUserPortEnabled
        {
            get { return m_CustomUserPortEnabled; }
            set { m_CustomUserPortEnabled = value;}
        }

        /// <summary>
        /// The enum properties from here to the end of group 13 are written by ToString with their
        /// member names and read by Enum.Parse, which is case-sensitive here. LISNType text written
        /// as OFF must therefore stay in that exact case.
        /// </summary>
        protected LISNPEarth m_ProtectiveEarthMode;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNPEarth ProtectiveEarthMode
        {
            get{return m_ProtectiveEarthMode;}
            set {m_ProtectiveEarthMode = value;}
        }

        protected bool m_HighPassFilterMode;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool HighPassFilterMode
        {
            get { return m_HighPassFilterMode; }
            set { m_HighPassFilterMode = value; }
        }

        protected LISNType m_LISNType;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNType LISNType
        {
            get { return m_LISNType; }
            set { m_LISNType = value; }
        }

        protected UserPortLine m_UserPortLine;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual UserPortLine UserPortLine
        {
            get{return m_UserPortLine;}
            set {m_UserPortLine = value;}
        }

        #endregion

        /// <summary>
        /// Null after reading data without group 13, DiagnosticMode through StimulusResponse.
        /// </summary>
        protected ISweptBucketsParams13 m_SweptBucketsParams13;
        public ISweptBucketsParams13 SweptBucketsParams13
        {
            get { return m_SweptBucketsParams13; }
        }

        #region ISweptBucketsParams13 implementation
        /// <summary>
        /// Group 13 holds seven keys, from DiagnosticMode to StimulusResponse. When it is absent,
        /// both user ports are Output, both transceivers are Normal, IOBCustomOutput is 255 and the
        /// two switches are false. A new object starts IOBCustomOutput at 0.
        /// </summary>
        protected bool m_DiagnosticMode;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual bool DiagnosticMode
        {
            get { return m_DiagnosticMode; }
            set { m_DiagnosticMode = value; }
        }

        protected LISNUserPortDirection m_UserPort1Direction;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort1Direction
        {
            get { return m_UserPort1Direction; }
            set { m_UserPort1Direction = value; }
        }

        protected LISNUserPortDirection m_UserPort2Direction;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort2Direction
        {
            get { return m_UserPort2Direction; }
            set { m_UserPort2Direction = value; }
        }

        protected LISNTransceiverMode m_Transceiver1Mode;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver1Mode
        {
            get { return m_Transceiver1Mode; }
            set { m_Transceiver1Mode = value; }
        }

        protected LISNTransceiverMode m_Transceiver2Mode;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver2Mode
        {
            get { return m_Transceiver2Mode;}
            set { m_Transceiver2Mode = value;}
        }

        protected int m_IOBCustomOutput;
        [System.ComponentModel.Category("RF Presel IOB")]
        public virtual int IOBCustomOutput
        {
            get { return m_IOBCustomOutput; }
            set { m_IOBCustomOutput = value; }
        }

        protected bool m_StimulusResponse;
        public virtual bool StimulusResponse
        {
            get { return m_StimulusResponse; }
            set { m_StimulusResponse = value; }
        }
        #endregion

        /// <summary>
        /// Null after reading data without the front-end gain group, VarPreampGain through
        /// AutoFeGain.
        /// </summary>
        protected ISweptBucketsParams14 m_SweptBucketsParams14;
        public ISweptBucketsParams14 SweptBucketsParams14
        {
            get { return m_SweptBucketsParams14; }
        }

        #region ISweptBucketsParams14 implementation

        /// <summary>
        /// AutoFeGain is kept and compared even while AutoFeGainMode is false. A new object starts
        /// it at 0.0, while data without group 14 gives -10.0, so the two differ on this field.
        /// </summary>
        protected double m_VarPreampGain;
        public virtual double VarPreampGain
        {
            get { return m_VarPreampGain; }
            set { m_VarPreampGain = value; }
        }

        /// <summary>
        /// FeElectAttenuation is separate from ElecAttenuation in the base group and from
        /// SecondInputAttenuation in group 18. Each is stored, parsed and compared on its own.
        /// </summary>
        protected double m_FeElectAttenuation;
        public virtual double FeElectAttenuation
        {
            get { return m_FeElectAttenuation; }
            set { m_FeElectAttenuation = value; }
        }

        protected bool m_AutoFeGainMode;
        public virtual bool AutoFeGainMode
        {
            get { return m_AutoFeGainMode; }
            set { m_AutoFeGainMode = value; }
        }

        protected double m_AutoFeGain;
        public virtual double AutoFeGain
        {
            get { return m_AutoFeGain; }
            set { m_AutoFeGain = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without AutoSweepTime.
        /// </summary>
        protected ISweptBucketsParams15 m_SweptBucketsParams15;
        public ISweptBucketsParams15 SweptBucketsParams15
        {
            get { return m_SweptBucketsParams15; }
        }

        #region ISweptBucketsParams15 implementation
        /// <summary>
        /// Auto sweep time
        /// </summary>
        protected AutoSweepTimeRule m_AutoSweepTime;
        /// <summary>
        /// AutoSweepTime is an enum rule, apart from the SweepTime double in the base group.
        /// Nothing in this class recomputes SweepTime from it. Data without group 15 gives Off.
        /// </summary>
        public virtual AutoSweepTimeRule AutoSweepTime
        {
            get { return m_AutoSweepTime; }
            set { m_AutoSweepTime = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without FrontEndSetup or SetupOnly.
        /// </summary>
        protected ISweptBucketsParams16 m_SweptBucketsParams16;
        public ISweptBucketsParams16 SweptBucketsParams16
        {
            get { return m_SweptBucketsParams16; }
        }

        #region ISweptBucketsParams16 implementation
        /// <summary>
        /// Front end setup
        /// </summary>
        protected PowerRanging.IFrontEndSetup m_FrontEndSetup;
        /// <summary>
        /// This reference is shared with clones, because Clone does not copy it.
        /// </summary>
        [System.ComponentModel.Category("Front End Ranging")]
        public virtual PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
        {
            get { return m_FrontEndSetup; }
            set { m_FrontEndSetup = value; }
        }

        /// <summary>
        /// Setup only
        /// </summary>
        protected bool m_SetupOnly;

        /// <summary>
        /// SetupOnly is saved and read together with FrontEndSetup, and it is read second. A stream
        /// holding FrontEndSetup but not SetupOnly therefore loses both: FrontEndSetup becomes null
        /// and SetupOnly becomes false.
        /// </summary>
        public virtual bool SetupOnly
        {
            get { return m_SetupOnly; }
            set { m_SetupOnly = value; }
        }
        #endregion

        /// <summary>
        /// Null after reading data without group 17, IFGainOffset through PxiTriggerOutputPolarity.
        /// </summary>
        protected ISweptBucketsParams17 m_SweptBucketsParams17;
        public ISweptBucketsParams17 SweptBucketsParams17
        {
            get { return m_SweptBucketsParams17; }
        }

        #region ISweptBucketsParams17 implementation
        /// <summary>
        /// IFGainOffset
        /// </summary>
        protected int m_IFGainOffset;

        public virtual int IFGainOffset
        {
            get { return m_IFGainOffset; }
            set { m_IFGainOffset = value; }
        }

        /// <summary>
        /// PxiTriggerOutputIndex
        /// </summary>
        protected int m_PxiTriggerOutputIndex;

        /// <summary>
        /// The index is a plain int with no range check. It is 0 both in a new object and after
        /// reading data without group 17.
        /// </summary>
        public virtual int PxiTriggerOutputIndex
        {
            get { return m_PxiTriggerOutputIndex; }
            set { m_PxiTriggerOutputIndex = value; }
        }

        /// <summary>
        /// PxiTriggerOutput
        /// </summary>
        protected TriggerOutType m_PxiTriggerOutput;

        public virtual TriggerOutType PxiTriggerOutput
        {
            get { return m_PxiTriggerOutput; }
            set { m_PxiTriggerOutput = value; }
        }

        /// <summary>
        /// PxiTriggerOutputPolarity
        /// </summary>
        protected TriggerOutPolarity m_PxiTriggerOutputPolarity;

        public virtual TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get { return m_PxiTriggerOutputPolarity; }
            set { m_PxiTriggerOutputPolarity = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without ImageProtect, SoftwareImageSuppressionInfo or
        /// SecondInputAttenuation.
        /// </summary>
        protected ISweptBucketsParams18 m_SweptBucketsParams18;

        public ISweptBucketsParams18 SweptBucketsParams18
        {
            get { return m_SweptBucketsParams18; }
        }

        #region ISweptBucketsParams18 members

        /// <summary>
        /// ImageProtect
        /// </summary>
        protected ImageProtectMode m_ImageProtect;
        [System.ComponentModel.Category("ImageProtection")]
        public virtual ImageProtectMode ImageProtect
        {
            get { return m_ImageProtect; }
            set { m_ImageProtect = value; }
        }

        /// <summary>
        /// SoftwareImageSuppressionInfo
        /// </summary>
        protected IList<SoftwareImageSuppressionInfo> m_SoftwareImageSuppressionInfo;
        /// <summary>
        /// This list is walked by Equals and GetHashCode; a null list equals only a null one.
        /// </summary>
        [PhysicsTestStringConverter("SoftwareImageSuppressionInfoStringConverter")]
        [System.ComponentModel.Category("ImageProtection")]
        public virtual IList<SoftwareImageSuppressionInfo> SoftwareImageSuppressionInfo
        {
            // Returns the stored reference, not a copy. Adding, removing or replacing entries
            // through it changes this object and its hash code without the setter running.
            get { return m_SoftwareImageSuppressionInfo; }
            set { m_SoftwareImageSuppressionInfo = value; }
        }

        /// <summary>
        /// SecondInputAttenuation
        /// </summary>
        protected double m_SecondInputAttenuation;

        /// <summary>
        /// Falls back to 20 for data without group 18 but starts at 0 in a new object. It is read
        /// last in that group, so a stream that has the image-protect keys but lacks this one still
        /// loses them all.
        /// </summary>
        public virtual double SecondInputAttenuation
        {
            get { return m_SecondInputAttenuation; }
            set { m_SecondInputAttenuation = value; }
        }

        #endregion

        /// <summary>
        /// Null after reading data without ImageShiftType.
        /// </summary>
        protected ISweptBucketsParams19 m_SweptBucketsParams19;

        public ISweptBucketsParams19 SweptBucketsParams19
        {
            get { return m_SweptBucketsParams19; }
        }

        #region ISweptBucketsParams19 members

        protected ImageShiftFrequency m_ImageShiftType;
        [System.ComponentModel.Category("ImageProtection")]
        public virtual ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }


        #endregion

        /// <summary>
        /// Null after reading data without SoftwarePreselectedBandwidth.
        /// </summary>
        protected ISweptBucketsParams20 m_SweptBucketsParams20;

        public ISweptBucketsParams20 SweptBucketsParams20
        {
            get { return m_SweptBucketsParams20; }
        }

        #region ISweptBucketsParams20 members

        /// <summary>
        /// swPreselectedBandwidth
        /// </summary>
        protected SWPreselectedBandwidth m_SoftwarePreselectedBandwidth;
        /// <summary>
        /// Falls back to Wide for data without group 20, while a new object holds the
        /// SWPreselectedBandwidth zero value.
        /// </summary>
        [System.ComponentModel.Category("ImageProtection")]
        public virtual SWPreselectedBandwidth SoftwarePreselectedBandwidth
        {
            get { return m_SoftwarePreselectedBandwidth; }
            set { m_SoftwarePreselectedBandwidth = value; }
        }


        #endregion

        /// <summary>
        /// Null after reading data without RFPresel_Filter_Selection, the newest group.
        /// </summary>
        protected ISweptBucketsParams21 m_SweptBucketsParams21;


        /// <summary>
        /// ISweptBucketsParams21 is the only numbered interface named in the class declaration. Its
        /// facet behaves like the others.
        /// </summary>
        public ISweptBucketsParams21 SweptBucketsParams21
        {
            get { return m_SweptBucketsParams21; }
        }

        #region ISweptBucketsParams21 members
        /// <summary>
        /// Falls back to Normal for data without group 21. It shares the RF Preselector category
        /// with the group 10 settings but is read in its own group, so it can be absent while they
        /// are present.
        /// </summary>
        protected RFPresel_Filter_Selection m_RFPresel_Filter_Selection;

        /// <summary>
        /// The Preselector Filter Selection
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public virtual RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get { return this.m_RFPresel_Filter_Selection; }
            set { this.m_RFPresel_Filter_Selection = value; }
        }

        #endregion


        #region IPhysicsParameter method implementations
        /// <summary>
        /// Routes through the static Equals, so null operands are handled before any instance call.
        /// null == null gives true, and a null against a non-null instance gives false.
        /// </summary>
        public static bool operator ==(SweptBucketsParameters obj1, SweptBucketsParameters obj2)
        {
            return Equals(obj1, obj2);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the two operators can never both be true.
        /// </summary>
        public static bool operator !=(SweptBucketsParameters obj1, SweptBucketsParameters obj2)
        {
            return !(obj1 == obj2);
        }

        /// <summary>
        /// This static helper takes two objects and hides object.Equals(object, object). A null
        /// first argument equals only a null second one. Two SweptBucketsParameters go to the
        /// field-by-field instance Equals. Any other pair falls back to the first object's own
        /// Equals.
        /// </summary>
        public static bool Equals(object o, object o2)
        {
            // o and o2 are typed object here, so == is a reference test and does not call this
            // class's operator ==. That matters because operator == itself calls this method, and
            // comparing through the overload would recurse until the stack overflows.
            if (o == null) return (o2 == null);
            // The type test covers both sides. When only o is a SweptBucketsParameters, the call
            // on the next line reaches the Equals override, which returns false for an argument of
            // another type. When o is not one, o's own Equals decides.
            if (o is SweptBucketsParameters && o2 is SweptBucketsParameters)
                return ((SweptBucketsParameters)o).Equals((SweptBucketsParameters)o2);
            return o.Equals(o2);
        }

        public override bool Equals(object obj)
        {
            // obj2 comes from "as" before the checks, so it is null exactly when one of the two
            // returns below fires. The comparisons after them can rely on it being set.
            SweptBucketsParameters obj2 = obj as SweptBucketsParameters;
            if (obj == null) return false;
            // A subclass instance passes both tests, so an object of a derived type can equal a
            // plain SweptBucketsParameters when every compared property matches. Properties that a
            // subclass adds are not seen here.
            if (!(obj is SweptBucketsParameters)) return false;
            // Accumulates with &= instead of returning at the first difference, so every
            // comparison runs. Only the HWAccListSweepConfig null and length checks return early.
            // SweepIdentifier and DataMarshallingObject are not compared at all, so two settings
            // differing only there are equal.
            bool equal = true;

            equal &= this.ADCAutoRangeMode == obj2.ADCAutoRangeMode;
            equal &= this.ADCDither == obj2.ADCDither;
            equal &= this.AutoTriggerMode == obj2.AutoTriggerMode;
            // Doubles are compared with == and so must match exactly. A value stored as 0.1 + 0.2
            // is not equal to one stored as 0.3. A NaN in any double field makes the object
            // unequal even to itself.
            equal &= this.AutoTriggerTime == obj2.AutoTriggerTime;
            equal &= this.BandLock == obj2.BandLock;
            // Frequency comparisons are exact. Values set as 1E9 and as 1000 times 1E6 are equal,
            // since both give the same exact double, but any rounding in how a value was produced,
            // however small, makes the objects unequal.
            equal &= this.CenterFrequency == obj2.CenterFrequency;
            equal &= this.DCCoupled == obj2.DCCoupled;
            equal &= this.DataAmount == obj2.DataAmount;
            // String == compares content, and null equals only null, so the two string fields need
            // no null check.
            equal &= this.DataSourceLocation == obj2.DataSourceLocation;
            equal &= this.DataSourceLocationType == obj2.DataSourceLocationType;
            equal &= this.DataSourceSimulationType == obj2.DataSourceSimulationType;
            equal &= this.DataOffset == obj2.DataOffset;
            equal &= this.DetectorMode1 == obj2.DetectorMode1;
            equal &= this.DetectorMode2 == obj2.DetectorMode2;
            equal &= this.DetectorMode3 == obj2.DetectorMode3;
            equal &= this.ElecAttenuation == obj2.ElecAttenuation;
            equal &= this.ElecAttBypass == obj2.ElecAttBypass;
            equal &= this.FrameTrigPeriod == obj2.FrameTrigPeriod;
            equal &= this.FrameTrigSync == obj2.FrameTrigSync;
            equal &= this.FrameTrigOffsetOnce == obj2.FrameTrigOffsetOnce;
            // GainBalanceMode uses string ==, which is ordinal and case-sensitive. A mode stored
            // as Auto and one stored as auto therefore compare unequal.
            equal &= this.GainBalanceMode == obj2.GainBalanceMode;
            equal &= this.GateHoldOffMode == obj2.GateHoldOffMode;
            equal &= this.GateHoldOff == obj2.GateHoldOff;
            equal &= this.GateDelay == obj2.GateDelay;
            equal &= this.GateDuration == obj2.GateDuration;
            equal &= this.GateLevel == obj2.GateLevel;
            equal &= this.GateMethod == obj2.GateMethod;
            equal &= this.GateSlope == obj2.GateSlope;
            equal &= this.GateSource == obj2.GateSource;
            equal &= this.GateType == obj2.GateType;
            equal &= this.IFGain == obj2.IFGain;
            equal &= this.IFWideMax == obj2.IFWideMax;
            equal &= this.IFMixACPFilter == obj2.IFMixACPFilter;
            equal &= this.LOMode == obj2.LOMode;
            equal &= this.LOBandLock == obj2.LOBandLock;
            equal &= this.MechAttenuation == obj2.MechAttenuation;
            equal &= this.NarrowBurstTrigger == obj2.NarrowBurstTrigger;
            equal &= this.NumDetectors == obj2.NumDetectors;
            equal &= this.ParkLO == obj2.ParkLO;
            equal &= this.ParkLOFrequency == obj2.ParkLOFrequency;
            equal &= this.ParkPreselector == obj2.ParkPreselector;
            equal &= this.PreSelectorOffset == obj2.PreSelectorOffset;
            equal &= this.Repeat == obj2.Repeat;
            equal &= this.ResolutionBW == obj2.ResolutionBW;
            equal &= this.RBWType == obj2.RBWType;
            equal &= this.SignalInput == obj2.SignalInput;
            equal &= this.Span == obj2.Span;
            equal &= this.SweepTime == obj2.SweepTime;
            equal &= this.TGOffset == obj2.TGOffset;
            equal &= this.TGState == obj2.TGState;
            equal &= this.Trigger1Output == obj2.Trigger1Output;
            equal &= this.Trigger1OutputPolarity == obj2.Trigger1OutputPolarity;
            equal &= this.Trigger2Output == obj2.Trigger2Output;
            equal &= this.Trigger2OutputPolarity == obj2.Trigger2OutputPolarity;
            equal &= this.TVTriggerField == obj2.TVTriggerField;
            equal &= this.TVTriggerLine == obj2.TVTriggerLine;
            equal &= this.TVTriggerSource == obj2.TVTriggerSource;
            equal &= this.TVTriggerStandard == obj2.TVTriggerStandard;
            equal &= this.TriggerDelay == obj2.TriggerDelay;
            equal &= this.TriggerDelayMode == obj2.TriggerDelayMode;
            equal &= this.TriggerGlitchMaskHigh == obj2.TriggerGlitchMaskHigh;
            equal &= this.TriggerGlitchMaskLow == obj2.TriggerGlitchMaskLow;
            equal &= this.TriggerHoldoff == obj2.TriggerHoldoff;
            equal &= this.TriggerHoldoffMode == obj2.TriggerHoldoffMode;
            equal &= this.TriggerLevel == obj2.TriggerLevel;
            equal &= this.TriggerSlope == obj2.TriggerSlope;
            equal &= this.TriggerSource == obj2.TriggerSource;
            equal &= this.UpdateInterval == obj2.UpdateInterval;
            equal &= this.UseACP == obj2.UseACP;
            equal &= this.PreAmpMode == obj2.PreAmpMode;
            equal &= this.UsePreSelector == obj2.UsePreSelector;
            equal &= this.VideoBW1 == obj2.VideoBW1;
            equal &= this.VideoBW2 == obj2.VideoBW2;
            equal &= this.VideoBW3 == obj2.VideoBW3;
            equal &= this.VBWAverageType1 == obj2.VBWAverageType1;
            equal &= this.VBWAverageType2 == obj2.VBWAverageType2;
            equal &= this.VBWAverageType3 == obj2.VBWAverageType3;
            equal &= this.FrequencyReferenceSource == obj2.FrequencyReferenceSource;
            equal &= this.ExternalReferenceFrequency == obj2.ExternalReferenceFrequency;
            equal &= this.SweepAccuracyMode == obj2.SweepAccuracyMode;
            equal &= this.FrameTrigSyncGlitchMaskHigh == obj2.FrameTrigSyncGlitchMaskHigh;
            equal &= this.FrameTrigSyncGlitchMaskLow == obj2.FrameTrigSyncGlitchMaskLow;
            equal &= this.TGFrequencyStart == obj2.TGFrequencyStart;
            equal &= this.TGFrequencyStop == obj2.TGFrequencyStop;
            equal &= this.TGAmplitudeStart == obj2.TGAmplitudeStart;
            equal &= this.TGAmplitudeStop == obj2.TGAmplitudeStop;
            // Each TG sweep value is compared exactly. TGSelectedSource follows with its own
            // null-aware test because it is a reference type.
            equal &= this.TGTriggerSource == obj2.TGTriggerSource;

            // TGSelectedSource, MixerSetup and FrontEndSetup are compared with their own Equals
            // when set. A null on this side matches only a null on the other side.
            if (TGSelectedSource == null)
            {
                equal &= (obj2.TGSelectedSource == null);
            }
            else
            {
                // The argument is obj2's value, which can be null. In that case, how
                // CompatibleSource.Equals treats a null argument decides the result.
                equal &= TGSelectedSource.Equals(obj2.TGSelectedSource);
            }
            // An array and null never match, even when the array is empty.
            if ((HWAccListSweepConfig != null && obj2.HWAccListSweepConfig == null) ||
                (HWAccListSweepConfig == null && obj2.HWAccListSweepConfig != null))
                return false;
            // Lengths are checked before the element loop, so the loop cannot index past the end
            // of the other array.
            if (HWAccListSweepConfig != null && HWAccListSweepConfig.Length != obj2.HWAccListSweepConfig.Length)
                return false;
            // Both arrays are non-null here and of equal length, because the two checks above have
            // already returned false in every other case.
            if (HWAccListSweepConfig != null)
            {
                // The call is made on this side's element, so every element of this instance's
                // array must be non-null. obj2's element is only passed as an argument.
                for (int i = 0; i < HWAccListSweepConfig.Length; i++)
                {
                    // Element order matters: the same entries in a different order compare
                    // unequal.
                    equal &= HWAccListSweepConfig[i].Equals(obj2.HWAccListSweepConfig[i]);
                }
            }
            // Group 3's remaining values follow the array. The groups then continue in number
            // order up to group 21, the same order GetHashCode and ToString use.
            equal &= this.GateRecoveryMode == obj2.GateRecoveryMode;
            equal &= this.GateRecovery == obj2.GateRecovery;
            equal &= this.GateCompensationMode == obj2.GateCompensationMode;
            equal &= this.ForceFrameTrigSync == obj2.ForceFrameTrigSync;
            equal &= this.NoiseCorrectionOn == obj2.NoiseCorrectionOn;
            // Guid == compares all sixteen bytes. Two new objects both hold the default Guid and
            // match on this field, as do two objects read from the same stream.
            equal &= this.ResourceHandle == obj2.ResourceHandle;
            equal &= this.AuxIFOutType == obj2.AuxIFOutType;
            equal &= this.ArbIFOutFreq == obj2.ArbIFOutFreq;
            equal &= this.AnalogOutType == obj2.AnalogOutType;
            equal &= this.ScaleType == obj2.ScaleType;
            equal &= this.ScalePerDiv == obj2.ScalePerDiv;
            equal &= this.RefLevel == obj2.RefLevel;
            equal &= this.ExternalReferenceLockBWType == obj2.ExternalReferenceLockBWType;
            equal &= this.LowBandSwitchBypass == obj2.LowBandSwitchBypass;
            equal &= this.MechanicalAttenuatorBypass == obj2.MechanicalAttenuatorBypass;
            equal &= this.RelativeWBBurstTrigger == obj2.RelativeWBBurstTrigger;
            equal &= this.RelativeWBBurstTriggerPeakHoldTime == obj2.RelativeWBBurstTriggerPeakHoldTime;
            equal &= this.YtfLowNoise == obj2.YtfLowNoise;
            equal &= this.NoiseFactorBucketsRequested == obj2.NoiseFactorBucketsRequested;
            equal &= this.NoiseCorrectionLimit == obj2.NoiseCorrectionLimit;
            // DataFormat is the only group 8 value compared. DataMarshallingObject is skipped, so
            // two objects that marshal differently but agree elsewhere are equal.
            equal &= this.DataFormat == obj2.DataFormat;
            equal &= this.InternalTGState == obj2.InternalTGState;
            equal &= this.TGRFOn == obj2.TGRFOn;
            equal &= this.InternalTGBandLock == obj2.InternalTGBandLock;
            equal &= this.GateGlitchMaskHigh == obj2.GateGlitchMaskHigh;
            equal &= this.GateGlitchMaskLow == obj2.GateGlitchMaskLow;
            equal &= this.StripChartMode == obj2.StripChartMode;
            equal &= this.EMIDetInitialSettlingMode == obj2.EMIDetInitialSettlingMode;
            equal &= this.UseRFPreselector == obj2.UseRFPreselector;
            equal &= this.RFPresel_BandLock == obj2.RFPresel_BandLock;
            equal &= this.RFPresel_CalPath == obj2.RFPresel_CalPath;
            equal &= this.RFPresel_FilterTuningFrequency == obj2.RFPresel_FilterTuningFrequency;
            equal &= this.RFPresel_DDSFrequency == obj2.RFPresel_DDSFrequency;
            equal &= this.RFPreselStepMode == obj2.RFPreselStepMode;
            equal &= this.InternalTGTemperatureGainSwitch == obj2.InternalTGTemperatureGainSwitch;
            equal &= this.InternalTGDACValue == obj2.InternalTGDACValue;
            equal &= this.InternalTGAttenuatorValue == obj2.InternalTGAttenuatorValue;
            equal &= this.InternalTGBridgeChannel == obj2.InternalTGBridgeChannel;
            equal &= this.ManualTrackDelayTime == obj2.ManualTrackDelayTime;
            equal &= this.ImageShiftMixing == obj2.ImageShiftMixing;
            // MixerSetup.Equals receives obj2's setup, which may be null. A null on this side
            // instead requires a null on the other.
            if (MixerSetup == null)
            {
                equal &= (obj2.MixerSetup == null);
            }
            else
            {
                equal &= MixerSetup.Equals(obj2.MixerSetup);
            }
            equal &= this.UseExternalSwitchBox == obj2.UseExternalSwitchBox;
            equal &= this.ExternalRxInSwitch == obj2.ExternalRxInSwitch;
            equal &= this.ExternalRxPreampOn == obj2.ExternalRxPreampOn;
            equal &= this.CompensateZeroSpanTriggerDelay == obj2.CompensateZeroSpanTriggerDelay;
            equal &= this.TransceiverMode == obj2.TransceiverMode;
            equal &= this.UserPortDirection == obj2.UserPortDirection;
            equal &= this.CustomUserPortLine == obj2.CustomUserPortLine;
            equal &= this.CustomUserPortEnabled == obj2.CustomUserPortEnabled;
            equal &= this.ProtectiveEarthMode == obj2.ProtectiveEarthMode;
            equal &= this.HighPassFilterMode == obj2.HighPassFilterMode;
            equal &= this.LISNType == obj2.LISNType;
            equal &= this.UserPortLine == obj2.UserPortLine;
            equal &= this.DiagnosticMode == obj2.DiagnosticMode;
            equal &= this.UserPort1Direction == obj2.UserPort1Direction;
            equal &= this.UserPort2Direction == obj2.UserPort2Direction;
            equal &= this.Transceiver1Mode == obj2.Transceiver1Mode;
            equal &= this.Transceiver2Mode == obj2.Transceiver2Mode;
            equal &= this.IOBCustomOutput == obj2.IOBCustomOutput;
            equal &= this.StimulusResponse == obj2.StimulusResponse;
            equal &= this.VarPreampGain == obj2.VarPreampGain;
            equal &= this.FeElectAttenuation == obj2.FeElectAttenuation;
            equal &= this.AutoFeGainMode == obj2.AutoFeGainMode;
            equal &= this.AutoFeGain == obj2.AutoFeGain;
            equal &= this.AutoSweepTime == obj2.AutoSweepTime;
            // The null test here is written in the reverse order from the two blocks above, and
            // the outcome follows the same rule.
            if (FrontEndSetup != null)
            {
                equal &= FrontEndSetup.Equals(obj2.FrontEndSetup);
            }
            else
            {
                equal &= obj2.FrontEndSetup == null;
            }
            equal &= this.SetupOnly == obj2.SetupOnly;
            equal &= this.IFGainOffset == obj2.IFGainOffset;
            equal &= this.PxiTriggerOutputIndex == obj2.PxiTriggerOutputIndex;
            equal &= this.PxiTriggerOutput == obj2.PxiTriggerOutput;
            equal &= this.PxiTriggerOutputPolarity == obj2.PxiTriggerOutputPolarity;
            equal &= this.ImageProtect == obj2.ImageProtect;
            // Two null lists are equal and one null list is unequal. Lists of equal count are
            // walked in step, so order matters here as it does for the array above.
            if (this.SoftwareImageSuppressionInfo == null || obj2.SoftwareImageSuppressionInfo == null)
                equal &= this.SoftwareImageSuppressionInfo == obj2.SoftwareImageSuppressionInfo;
            else if (this.SoftwareImageSuppressionInfo.Count == obj2.SoftwareImageSuppressionInfo.Count)
            {
                // These lines run only when both lists are non-null and hold the same count, as
                // the tests above ensure.
                IEnumerator<SoftwareImageSuppressionInfo> enumerator1 = this.SoftwareImageSuppressionInfo.GetEnumerator();
                IEnumerator<SoftwareImageSuppressionInfo> enumerator2 = obj2.SoftwareImageSuppressionInfo.GetEnumerator();
                // && stops as soon as enumerator1 runs out, so enumerator2 moves only while the
                // first still has an item. With equal counts, both finish together and every pair
                // is compared once.
                while (enumerator1.MoveNext() && enumerator2.MoveNext())
                {
                    // Equals is called on this side's entry with the other side's entry as the
                    // argument, so every entry of this list must be non-null.
                    equal &= enumerator1.Current.Equals(enumerator2.Current);
                }
            }
            else
                equal = false;
            equal &= this.SecondInputAttenuation == obj2.SecondInputAttenuation;
            equal &= this.ImageShiftType == obj2.ImageShiftType;
            equal &= this.SoftwarePreselectedBandwidth == obj2.SoftwarePreselectedBandwidth;
            equal &= this.RFPresel_Filter_Selection == obj2.RFPresel_Filter_Selection;
            // The two returns in the HWAccListSweepConfig block are the only exits before this
            // line. Otherwise every comparison has run, and one false among them makes the result
            // false.
            return equal;
        }
        // hash code
        public override int GetHashCode()
        {
            // Combines each field's hash with XOR. Every field hashed here is also compared in
            // Equals, so equal objects hash alike. XOR cancels matching pairs. With
            // AutoTriggerMode and DCCoupled both true, each bool hashes to 1, and 1 ^ 1 = 0, the
            // same result as both false. Equal DetectorMode1 and DetectorMode2 cancel the same
            // way. The result depends on mutable properties, so an instance must not be changed
            // while it is a key in a dictionary or a member of a hash set.
            int hashcode = 0;
            // The XOR starts from 0, so an object in which every term hashes to 0 has hash 0. Each
            // enum contributes the hash of its underlying value.
            hashcode ^= ADCAutoRangeMode.GetHashCode();
            hashcode ^= ADCDither.GetHashCode();
            hashcode ^= AutoTriggerMode.GetHashCode();
            hashcode ^= AutoTriggerTime.GetHashCode();
            // int.GetHashCode returns the int itself. With BandLock 3 and LOBandLock 3, the two
            // terms give 3 ^ 3 = 0, so that object hashes the same as one with both at 0, although
            // Equals tells them apart.
            hashcode ^= BandLock.GetHashCode();
            hashcode ^= CenterFrequency.GetHashCode();
            hashcode ^= DCCoupled.GetHashCode();
            hashcode ^= DataAmount.GetHashCode();
            // A null string contributes nothing, which matches Equals, where null equals only
            // null.
            if (DataSourceLocation != null)
                hashcode ^= DataSourceLocation.GetHashCode();
            hashcode ^= DataSourceLocationType.GetHashCode();
            hashcode ^= DataSourceSimulationType.GetHashCode();
            hashcode ^= DataOffset.GetHashCode();
            hashcode ^= DetectorMode1.GetHashCode();
            hashcode ^= DetectorMode2.GetHashCode();
            hashcode ^= DetectorMode3.GetHashCode();
            hashcode ^= ElecAttenuation.GetHashCode();
            hashcode ^= ElecAttBypass.GetHashCode();
            hashcode ^= FrameTrigPeriod.GetHashCode();
            hashcode ^= FrameTrigSync.GetHashCode();
            hashcode ^= FrameTrigOffsetOnce.GetHashCode();
            if (GainBalanceMode != null)
                hashcode ^= GainBalanceMode.GetHashCode();
            hashcode ^= GateHoldOffMode.GetHashCode();
            hashcode ^= GateHoldOff.GetHashCode();
            hashcode ^= GateDelay.GetHashCode();
            hashcode ^= GateDuration.GetHashCode();
            hashcode ^= GateLevel.GetHashCode();
            hashcode ^= GateMethod.GetHashCode();
            hashcode ^= GateSlope.GetHashCode();
            hashcode ^= GateSource.GetHashCode();
            hashcode ^= GateType.GetHashCode();
            hashcode ^= IFGain.GetHashCode();
            hashcode ^= IFWideMax.GetHashCode();
            hashcode ^= IFMixACPFilter.GetHashCode();
            hashcode ^= LOMode.GetHashCode();
            hashcode ^= LOBandLock.GetHashCode();
            hashcode ^= MechAttenuation.GetHashCode();
            hashcode ^= NarrowBurstTrigger.GetHashCode();
            hashcode ^= NumDetectors.GetHashCode();
            hashcode ^= ParkLO.GetHashCode();
            hashcode ^= ParkLOFrequency.GetHashCode();
            hashcode ^= ParkPreselector.GetHashCode();
            hashcode ^= PreSelectorOffset.GetHashCode();
            hashcode ^= Repeat.GetHashCode();
            hashcode ^= ResolutionBW.GetHashCode();
            hashcode ^= RBWType.GetHashCode();
            hashcode ^= SignalInput.GetHashCode();
            hashcode ^= Span.GetHashCode();
            hashcode ^= SweepTime.GetHashCode();
            hashcode ^= TGOffset.GetHashCode();
            hashcode ^= TGState.GetHashCode();
            hashcode ^= Trigger1Output.GetHashCode();
            hashcode ^= Trigger1OutputPolarity.GetHashCode();
            hashcode ^= Trigger2Output.GetHashCode();
            hashcode ^= Trigger2OutputPolarity.GetHashCode();
            hashcode ^= TVTriggerField.GetHashCode();
            hashcode ^= TVTriggerLine.GetHashCode();
            hashcode ^= TVTriggerSource.GetHashCode();
            hashcode ^= TVTriggerStandard.GetHashCode();
            hashcode ^= TriggerDelay.GetHashCode();
            hashcode ^= TriggerDelayMode.GetHashCode();
            hashcode ^= TriggerGlitchMaskHigh.GetHashCode();
            hashcode ^= TriggerGlitchMaskLow.GetHashCode();
            hashcode ^= TriggerHoldoff.GetHashCode();
            hashcode ^= TriggerHoldoffMode.GetHashCode();
            hashcode ^= TriggerLevel.GetHashCode();
            hashcode ^= TriggerSlope.GetHashCode();
            hashcode ^= TriggerSource.GetHashCode();
            hashcode ^= UpdateInterval.GetHashCode();
            hashcode ^= UseACP.GetHashCode();
            hashcode ^= PreAmpMode.GetHashCode();
            hashcode ^= UsePreSelector.GetHashCode();
            hashcode ^= VideoBW1.GetHashCode();
            hashcode ^= VideoBW2.GetHashCode();
            hashcode ^= VideoBW3.GetHashCode();
            hashcode ^= VBWAverageType1.GetHashCode();
            hashcode ^= VBWAverageType2.GetHashCode();
            hashcode ^= VBWAverageType3.GetHashCode();
            hashcode ^= FrequencyReferenceSource.GetHashCode();
            hashcode ^= ExternalReferenceFrequency.GetHashCode();
            hashcode ^= SweepAccuracyMode.GetHashCode();
            hashcode ^= FrameTrigSyncGlitchMaskHigh.GetHashCode();
            hashcode ^= FrameTrigSyncGlitchMaskLow.GetHashCode();
            hashcode ^= TGFrequencyStart.GetHashCode();
            hashcode ^= TGFrequencyStop.GetHashCode();
            hashcode ^= TGAmplitudeStart.GetHashCode();
            hashcode ^= TGAmplitudeStop.GetHashCode();
            hashcode ^= TGTriggerSource.GetHashCode();
            // TGSelectedSource adds its own hash only when set, and a null adds nothing. This
            // matches Equals, where null equals only null.
            if (TGSelectedSource != null)
                hashcode ^= TGSelectedSource.GetHashCode();
            // XOR does not depend on order, so reordered array entries hash alike even though
            // Equals tells them apart. That only adds collisions; it never breaks the
            // equal-implies-same-hash rule.
            if (HWAccListSweepConfig != null)
            {
                for (int i = 0; i < HWAccListSweepConfig.Length; i++)
                {
                    // Equal entries cancel in pairs. An array holding two entries that hash alike
                    // adds h ^ h = 0, so it hashes like an empty or null array. Every entry must
                    // be non-null for this call.
                    hashcode ^= HWAccListSweepConfig[i].GetHashCode();
                }
            }
            hashcode ^= GateRecoveryMode.GetHashCode();
            hashcode ^= GateRecovery.GetHashCode();
            hashcode ^= GateCompensationMode.GetHashCode();
            hashcode ^= ForceFrameTrigSync.GetHashCode();
            hashcode ^= NoiseCorrectionOn.GetHashCode();

            // ResourceHandle is hashed and compared. SweepIdentifier is neither, which keeps the
            // hash consistent with Equals.
            hashcode ^= ResourceHandle.GetHashCode();

            hashcode ^= AuxIFOutType.GetHashCode();
            hashcode ^= ArbIFOutFreq.GetHashCode();
            hashcode ^= AnalogOutType.GetHashCode();
            hashcode ^= ScaleType.GetHashCode();
            hashcode ^= ScalePerDiv.GetHashCode();
            hashcode ^= RefLevel.GetHashCode();
            hashcode ^= ExternalReferenceLockBWType.GetHashCode();
            hashcode ^= LowBandSwitchBypass.GetHashCode();
            hashcode ^= MechanicalAttenuatorBypass.GetHashCode();
            hashcode ^= RelativeWBBurstTrigger.GetHashCode();
            hashcode ^= RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
            hashcode ^= YtfLowNoise.GetHashCode();
            hashcode ^= NoiseFactorBucketsRequested.GetHashCode();
            hashcode ^= NoiseCorrectionLimit.GetHashCode();
            hashcode ^= DataFormat.GetHashCode();
            hashcode ^= InternalTGState.GetHashCode();
            hashcode ^= TGRFOn.GetHashCode();
            hashcode ^= InternalTGBandLock.GetHashCode();
            hashcode ^= GateGlitchMaskHigh.GetHashCode();
            hashcode ^= GateGlitchMaskLow.GetHashCode();
            hashcode ^= StripChartMode.GetHashCode();
            hashcode ^= EMIDetInitialSettlingMode.GetHashCode();
            hashcode ^= UseRFPreselector.GetHashCode();
            hashcode ^= RFPresel_BandLock.GetHashCode();
            hashcode ^= RFPresel_CalPath.GetHashCode();
            hashcode ^= RFPresel_FilterTuningFrequency.GetHashCode();
            hashcode ^= RFPresel_DDSFrequency.GetHashCode();
            hashcode ^= RFPreselStepMode.GetHashCode();
            hashcode ^= InternalTGTemperatureGainSwitch.GetHashCode();
            hashcode ^= InternalTGDACValue.GetHashCode();
            hashcode ^= InternalTGAttenuatorValue.GetHashCode();
            hashcode ^= InternalTGBridgeChannel.GetHashCode();
            hashcode ^= ManualTrackDelayTime.GetHashCode();
            hashcode ^= ImageShiftMixing.GetHashCode();
            if (MixerSetup != null)
                hashcode ^= MixerSetup.GetHashCode();
            hashcode ^= UseExternalSwitchBox.GetHashCode();
            hashcode ^= ExternalRxInSwitch.GetHashCode();
            hashcode ^= ExternalRxPreampOn.GetHashCode();
            hashcode ^= CompensateZeroSpanTriggerDelay.GetHashCode();
            hashcode ^= TransceiverMode.GetHashCode();
            hashcode ^= UserPortDirection.GetHashCode();
            hashcode ^= CustomUserPortLine.GetHashCode();
            hashcode ^= CustomUserPortEnabled.GetHashCode();
            hashcode ^= ProtectiveEarthMode.GetHashCode();
            hashcode ^= HighPassFilterMode.GetHashCode();
            hashcode ^= LISNType.GetHashCode();
            hashcode ^= UserPortLine.GetHashCode();
            hashcode ^= DiagnosticMode.GetHashCode();
            hashcode ^= UserPort1Direction.GetHashCode();
            hashcode ^= UserPort2Direction.GetHashCode();
            hashcode ^= Transceiver1Mode.GetHashCode();
            hashcode ^= Transceiver2Mode.GetHashCode();
            hashcode ^= IOBCustomOutput.GetHashCode();
            hashcode ^= StimulusResponse.GetHashCode();
            hashcode ^= VarPreampGain.GetHashCode();
            hashcode ^= FeElectAttenuation.GetHashCode();
            hashcode ^= AutoFeGainMode.GetHashCode();
            hashcode ^= AutoFeGain.GetHashCode();
            hashcode ^= AutoSweepTime.GetHashCode();
            if (FrontEndSetup != null)
                hashcode ^= FrontEndSetup.GetHashCode();
            hashcode ^= SetupOnly.GetHashCode();
            hashcode ^= IFGainOffset.GetHashCode();
            hashcode ^= PxiTriggerOutputIndex.GetHashCode();
            hashcode ^= PxiTriggerOutput.GetHashCode();
            hashcode ^= PxiTriggerOutputPolarity.GetHashCode();
            hashcode ^= ImageProtect.GetHashCode();
            // A null list adds nothing.
            if (this.SoftwareImageSuppressionInfo != null)
            {
                // Duplicates cancel here too. If the three default entries given to data without
                // group 18 hash alike, they add h ^ h ^ h = h, and that list hashes like a list of
                // one default entry.
                foreach (SoftwareImageSuppressionInfo info in this.SoftwareImageSuppressionInfo)
                {
                    hashcode ^= info.GetHashCode();
                }
            }
            hashcode ^= SecondInputAttenuation.GetHashCode();
            hashcode ^= ImageShiftType.GetHashCode();
            hashcode ^= SoftwarePreselectedBandwidth.GetHashCode();
            hashcode ^= RFPresel_Filter_Selection.GetHashCode();

            // And return the result
            return hashcode;
        }

        /// <summary>
        /// Sets one property from the text form that ToString writes. Names are matched with
        /// string.Compare, which is case-sensitive and uses the current culture. An unknown name is
        /// ignored without error. That includes SoftwareImageSuppressionInfo, which ToString prints
        /// but which has no branch here. Numbers go through int.Parse and double.Parse under the
        /// current culture, the same culture ToString prints with. Text written where the decimal
        /// separator is a comma therefore misreads or throws where it is a dot. Bad text throws
        /// (FormatException, or ArgumentException from Enum.Parse), and the property keeps its old
        /// value.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Each name is tested in turn down one else-if chain, so a name near the end passes
            // every earlier test first. A null name matches nothing, because string.Compare orders
            // null before any string and never returns 0 against these literals, so the call does
            // nothing.
            if (string.Compare(name, "ADCAutoRangeMode") == 0)
            {
                // Enum.Parse is case-sensitive here. It also accepts a plain number, including one
                // that no member defines, without checking it.
                this.ADCAutoRangeMode = (ADCAutoRangeMode)Enum.Parse(typeof(ADCAutoRangeMode), val);
            }
            else if (string.Compare(name, "ADCDither") == 0)
            {
                this.ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);
            }
            else if (string.Compare(name, "AutoTriggerMode") == 0)
            {
                // bool.Parse accepts "True" or "False" in any letter case, with surrounding white
                // space. Anything else throws FormatException.
                this.AutoTriggerMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoTriggerTime") == 0)
            {
                // double.Parse uses the Float and AllowThousands styles. Exponent text such as
                // 1E-3 is read, and the culture's group separator is skipped rather than rejected.
                this.AutoTriggerTime = double.Parse(val);
            }
            else if (string.Compare(name, "BandLock") == 0)
            {
                // int.Parse uses the Integer style: an optional sign and surrounding white space,
                // with no decimal point. Text such as 3.0 throws FormatException, and the old
                // value stays.
                this.BandLock = int.Parse(val);
            }
            else if (string.Compare(name, "CenterFrequency") == 0)
            {
                this.CenterFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "DCCoupled") == 0)
            {
                this.DCCoupled = bool.Parse(val);
            }
            else if (string.Compare(name, "DataAmount") == 0)
            {
                this.DataAmount = int.Parse(val);
            }
            else if (string.Compare(name, "DataSourceLocation") == 0)
            {
                // Empty text maps back to null, mirroring ToString, which writes nothing after '='
                // for a null string. A property that was an empty string therefore reads back as
                // null. The same rule applies to GainBalanceMode.
                if (val == null || val.Length == 0)
                {
                    this.DataSourceLocation = null;
                }
                else
                {
                    // Any non-empty text is kept as given, white space included. A single space
                    // stays a single space, and only an exactly empty value becomes null.
                    this.DataSourceLocation = val;
                }
            }
            else if (string.Compare(name, "DataSourceLocationType") == 0)
            {
                this.DataSourceLocationType = (PelraRel.Physics.DataSource.LocationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType), val);
            }
            else if (string.Compare(name, "DataSourceSimulationType") == 0)
            {
                this.DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
            }
            else if (string.Compare(name, "DataOffset") == 0)
            {
                this.DataOffset = int.Parse(val);
            }
            else if (string.Compare(name, "DetectorMode1") == 0)
            {
                // The three DetectorMode branches share one enum type, so text valid for one slot
                // is valid for every slot.
                this.DetectorMode1 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (string.Compare(name, "DetectorMode2") == 0)
            {
                this.DetectorMode2 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (string.Compare(name, "DetectorMode3") == 0)
            {
                this.DetectorMode3 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (string.Compare(name, "ElecAttenuation") == 0)
            {
                this.ElecAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "ElecAttBypass") == 0)
            {
                this.ElecAttBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigPeriod") == 0)
            {
                this.FrameTrigPeriod = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSync") == 0)
            {
                this.FrameTrigSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
            }
            else if (string.Compare(name, "FrameTrigOffsetOnce") == 0)
            {
                this.FrameTrigOffsetOnce = double.Parse(val);
            }
            else if (string.Compare(name, "GainBalanceMode") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    this.GainBalanceMode = null;
                }
                else
                {
                    this.GainBalanceMode = val;
                }
            }
            else if (string.Compare(name, "GateHoldOffMode") == 0)
            {
                this.GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode), val);
            }
            else if (string.Compare(name, "GateHoldOff") == 0)
            {
                this.GateHoldOff = double.Parse(val);
            }
            else if (string.Compare(name, "GateDelay") == 0)
            {
                this.GateDelay = double.Parse(val);
            }
            else if (string.Compare(name, "GateDuration") == 0)
            {
                this.GateDuration = double.Parse(val);
            }
            else if (string.Compare(name, "GateLevel") == 0)
            {
                this.GateLevel = double.Parse(val);
            }
            else if (string.Compare(name, "GateMethod") == 0)
            {
                this.GateMethod = (GateMethod)Enum.Parse(typeof(GateMethod), val);
            }
            else if (string.Compare(name, "GateSlope") == 0)
            {
                this.GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
            }
            else if (string.Compare(name, "GateSource") == 0)
            {
                this.GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
            }
            else if (string.Compare(name, "GateType") == 0)
            {
                this.GateType = (GateType)Enum.Parse(typeof(GateType), val);
            }
            else if (string.Compare(name, "IFGain") == 0)
            {
                this.IFGain = double.Parse(val);
            }
            else if (string.Compare(name, "IFWideMax") == 0)
            {
                this.IFWideMax = bool.Parse(val);
            }
            else if (string.Compare(name, "IFMixACPFilter") == 0)
            {
                this.IFMixACPFilter = bool.Parse(val);
            }
            else if (string.Compare(name, "LOMode") == 0)
            {
                this.LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
            }
            else if (string.Compare(name, "LOBandLock") == 0)
            {
                this.LOBandLock = int.Parse(val);
            }
            else if (string.Compare(name, "MechAttenuation") == 0)
            {
                this.MechAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "NarrowBurstTrigger") == 0)
            {
                this.NarrowBurstTrigger = bool.Parse(val);
            }
            else if (string.Compare(name, "NumDetectors") == 0)
            {
                this.NumDetectors = int.Parse(val);
            }
            else if (string.Compare(name, "ParkLO") == 0)
            {
                this.ParkLO = (ParkLOMode)Enum.Parse(typeof(ParkLOMode), val);
            }
            else if (string.Compare(name, "ParkLOFrequency") == 0)
            {
                this.ParkLOFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "ParkPreselector") == 0)
            {
                this.ParkPreselector = bool.Parse(val);
            }
            else if (string.Compare(name, "PreSelectorOffset") == 0)
            {
                this.PreSelectorOffset = double.Parse(val);
            }
            else if (string.Compare(name, "Repeat") == 0)
            {
                this.Repeat = bool.Parse(val);
            }
            else if (string.Compare(name, "ResolutionBW") == 0)
            {
                this.ResolutionBW = double.Parse(val);
            }
            else if (string.Compare(name, "RBWType") == 0)
            {
                this.RBWType = (RBWType)Enum.Parse(typeof(RBWType), val);
            }
            else if (string.Compare(name, "SignalInput") == 0)
            {
                this.SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
            }
            else if (string.Compare(name, "Span") == 0)
            {
                this.Span = double.Parse(val);
            }
            else if (string.Compare(name, "SweepTime") == 0)
            {
                this.SweepTime = double.Parse(val);
            }
            else if (string.Compare(name, "TGOffset") == 0)
            {
                this.TGOffset = double.Parse(val);
            }
            else if (string.Compare(name, "TGState") == 0)
            {
                this.TGState = bool.Parse(val);
            }
            else if (string.Compare(name, "Trigger1Output") == 0)
            {
                this.Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger1OutputPolarity") == 0)
            {
                this.Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "Trigger2Output") == 0)
            {
                this.Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger2OutputPolarity") == 0)
            {
                this.Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "TVTriggerField") == 0)
            {
                this.TVTriggerField = (TVTriggerField)Enum.Parse(typeof(TVTriggerField), val);
            }
            else if (string.Compare(name, "TVTriggerLine") == 0)
            {
                this.TVTriggerLine = int.Parse(val);
            }
            else if (string.Compare(name, "TVTriggerSource") == 0)
            {
                this.TVTriggerSource = (TVTriggerSource)Enum.Parse(typeof(TVTriggerSource), val);
            }
            else if (string.Compare(name, "TVTriggerStandard") == 0)
            {
                this.TVTriggerStandard = (TVTriggerStandard)Enum.Parse(typeof(TVTriggerStandard), val);
            }
            else if (string.Compare(name, "TriggerDelay") == 0)
            {
                this.TriggerDelay = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerDelayMode") == 0)
            {
                this.TriggerDelayMode = bool.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                this.TriggerGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                this.TriggerGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoff") == 0)
            {
                this.TriggerHoldoff = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoffMode") == 0)
            {
                this.TriggerHoldoffMode = bool.Parse(val);
            }
            else if (string.Compare(name, "TriggerLevel") == 0)
            {
                this.TriggerLevel = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerSlope") == 0)
            {
                this.TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (string.Compare(name, "TriggerSource") == 0)
            {
                this.TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (string.Compare(name, "UpdateInterval") == 0)
            {
                this.UpdateInterval = double.Parse(val);
            }
            else if (string.Compare(name, "UseACP") == 0)
            {
                this.UseACP = bool.Parse(val);
            }
            else if (string.Compare(name, "PreAmpMode") == 0)
            {
                this.PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
            }
            else if (string.Compare(name, "UsePreSelector") == 0)
            {
                this.UsePreSelector = bool.Parse(val);
            }
            else if (string.Compare(name, "VideoBW1") == 0)
            {
                this.VideoBW1 = double.Parse(val);
            }
            else if (string.Compare(name, "VideoBW2") == 0)
            {
                this.VideoBW2 = double.Parse(val);
            }
            else if (string.Compare(name, "VideoBW3") == 0)
            {
                this.VideoBW3 = double.Parse(val);
            }
            else if (string.Compare(name, "VBWAverageType1") == 0)
            {
                this.VBWAverageType1 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (string.Compare(name, "VBWAverageType2") == 0)
            {
                this.VBWAverageType2 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (string.Compare(name, "VBWAverageType3") == 0)
            {
                this.VBWAverageType3 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (string.Compare(name, "FrequencyReferenceSource") == 0)
            {
                this.FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
            }
            else if (string.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                this.ExternalReferenceFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "SweepAccuracyMode") == 0)
            {
                this.SweepAccuracyMode = bool.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
            {
                this.FrameTrigSyncGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
            {
                this.FrameTrigSyncGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "TGFrequencyStart") == 0)
            {
                this.TGFrequencyStart = double.Parse(val);
            }
            else if (string.Compare(name, "TGFrequencyStop") == 0)
            {
                this.TGFrequencyStop = double.Parse(val);
            }
            else if (string.Compare(name, "TGAmplitudeStart") == 0)
            {
                this.TGAmplitudeStart = double.Parse(val);
            }
            else if (string.Compare(name, "TGAmplitudeStop") == 0)
            {
                this.TGAmplitudeStop = double.Parse(val);
            }
            else if (string.Compare(name, "TGTriggerSource") == 0)
            {
                // No branch below this one handles TGSelectedSource, so parsing a full text block
                // leaves the selected source exactly as it was before the call.
                this.TGTriggerSource = (SourceTriggerSource)Enum.Parse(typeof(SourceTriggerSource), val);
            }
            else if (string.Compare(name, "HWAccListSweepConfig") == 0)
            {
                // val must not be null, because Trim is called on it. Blank or whitespace-only
                // text clears the array to null.
                if (val.Trim() == string.Empty)
                {
                    // The clear goes through the setter, so a subclass override of
                    // HWAccListSweepConfig runs here as well.
                    this.HWAccListSweepConfig = null;
                }
                else
                {
                    // Entries are comma-separated, as ToString joins them, so no entry's own text
                    // may contain a comma. For example, "x,,y" gives three slots, and the middle
                    // one becomes null.
                    string[] res = val.Split(',');
                    // The current array is reused when its length matches, and every slot is
                    // overwritten below. An array handed in through the setter is therefore
                    // changed in place.
                    if (this.HWAccListSweepConfig == null || this.HWAccListSweepConfig.Length != res.Length)
                    {
                        // A new array is made only when the count changes. For example, a
                        // two-entry array parsed with a,b,c is replaced by a new three-slot array,
                        // while a,b writes into the existing one.
                        this.HWAccListSweepConfig = new HWAccListSweepInfo[res.Length];
                    }
                    // The loop runs over the array length, which equals res.Length at this point,
                    // so res[i] never runs past its end.
                    for (int i = 0; i < this.HWAccListSweepConfig.Length; i++)
                    {
                        // Split never returns null pieces, so only the empty test matters here. An
                        // empty piece comes from two adjacent commas or a comma at either end.
                        if (res[i] == null || res[i].Length == 0)
                        {
                            this.HWAccListSweepConfig[i] = null;
                        }
                        else
                        {
                            // Each slot gets a fresh HWAccListSweepInfo, filled by its own Parse
                            // from the entry text.
                            this.HWAccListSweepConfig[i] = new HWAccListSweepInfo();
                            // The new entry is stored in its slot before Parse runs. If Parse
                            // throws, that slot already holds a fresh, partly filled entry, and
                            // later slots keep their old values.
                            this.HWAccListSweepConfig[i].Parse(res[i]);
                        }
                    }
                }
            }
            else if (string.Compare(name, "GateRecoveryMode") == 0)
            {
                this.GateRecoveryMode = (GateRecoveryMode)Enum.Parse(typeof(GateRecoveryMode), val);
            }
            else if (string.Compare(name, "GateRecovery") == 0)
            {
                this.GateRecovery = double.Parse(val);
            }
            else if (string.Compare(name, "GateCompensationMode") == 0)
            {
                this.GateCompensationMode = (GateCompensationMode)Enum.Parse(typeof(GateCompensationMode), val);
            }
            else if (string.Compare(name, "ForceFrameTrigSync") == 0)
            {
                this.ForceFrameTrigSync = bool.Parse(val);
            }
            else if (string.Compare(name, "NoiseCorrectionOn") == 0)
            {
                this.NoiseCorrectionOn = bool.Parse(val);
            }
            else if (string.Compare(name, "ResourceHandle") == 0)
            {
                // new Guid accepts the default Guid text that ToString writes, and throws
                // FormatException for other text. SweepIdentifier below works the same way.
                this.ResourceHandle = new Guid(val);
            }
            else if (string.Compare(name, "AuxIFOutType") == 0)
            {
                this.AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
            }
            else if (string.Compare(name, "ArbIFOutFreq") == 0)
            {
                this.ArbIFOutFreq = double.Parse(val);
            }
            else if (string.Compare(name, "AnalogOutType") == 0)
            {
                this.AnalogOutType = (AnalogOutType)Enum.Parse(typeof(AnalogOutType), val);
            }
            else if (string.Compare(name, "ScaleType") == 0)
            {
                this.ScaleType = (ScaleType)Enum.Parse(typeof(ScaleType), val);
            }
            else if (string.Compare(name, "ScalePerDiv") == 0)
            {
                this.ScalePerDiv = double.Parse(val);
            }
            else if (string.Compare(name, "RefLevel") == 0)
            {
                this.RefLevel = double.Parse(val);
            }
            else if (string.Compare(name, "SweepIdentifier") == 0)
            {
                // SweepIdentifier is parsed like ResourceHandle, but Equals ignores it, so
                // changing it through this branch never makes two objects unequal.
                this.SweepIdentifier = new Guid(val);
            }
            else if (string.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                this.ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
            }
            else if (string.Compare(name, "LowBandSwitchBypass") == 0)
            {
                this.LowBandSwitchBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "MechanicalAttenuatorBypass") == 0)
            {
                this.MechanicalAttenuatorBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTrigger") == 0)
            {
                this.RelativeWBBurstTrigger = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
            {
                this.RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);
            }
            else if (string.Compare(name, "YtfLowNoise") == 0)
            {
                this.YtfLowNoise = bool.Parse(val);
            }
            else if (string.Compare(name, "NoiseFactorBucketsRequested") == 0)
            {
                this.NoiseFactorBucketsRequested = bool.Parse(val);
            }
            else if (string.Compare(name, "NoiseCorrectionLimit") == 0)
            {
                this.NoiseCorrectionLimit = double.Parse(val);
            }
            else if (string.Compare(name, "DataFormat") == 0)
            {
                this.DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
            }
            else if (string.Compare(name, "InternalTGState") == 0)
            {
                this.InternalTGState = bool.Parse(val);
            }
            else if (string.Compare(name, "TGRFOn") == 0)
            {
                this.TGRFOn = bool.Parse(val);
            }
            else if (string.Compare(name, "InternalTGBandLock") == 0)
            {
                this.InternalTGBandLock = int.Parse(val);
            }
            else if (string.Compare(name, "GateGlitchMaskHigh") == 0)
            {
                this.GateGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "GateGlitchMaskLow") == 0)
            {
                this.GateGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "StripChartMode") == 0)
            {
                this.StripChartMode = bool.Parse(val);
            }
            else if (string.Compare(name, "EMIDetInitialSettlingMode") == 0)
            {
                this.EMIDetInitialSettlingMode = bool.Parse(val);
            }
            else if (string.Compare(name, "UseRFPreselector") == 0)
            {
                this.UseRFPreselector = bool.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_BandLock") == 0)
            {
                // RFPresel_BandLock uses the enum type RFPresel_BandLockEnum, whose name differs
                // from the property's. The text form still uses the property name.
                this.RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val);
            }
            else if (string.Compare(name, "RFPresel_CalPath") == 0)
            {
                this.RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum), val);
            }
            else if (string.Compare(name, "RFPresel_FilterTuningFrequency") == 0)
            {
                this.RFPresel_FilterTuningFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_DDSFrequency") == 0)
            {
                this.RFPresel_DDSFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "RFPreselStepMode") == 0)
            {
                this.RFPreselStepMode = bool.Parse(val);
            }
            else if (string.Compare(name, "InternalTGTemperatureGainSwitch") == 0)
            {
                this.InternalTGTemperatureGainSwitch = bool.Parse(val);
            }
            else if (string.Compare(name, "InternalTGDACValue") == 0)
            {
                this.InternalTGDACValue = int.Parse(val);
            }
            else if (string.Compare(name, "InternalTGAttenuatorValue") == 0)
            {
                this.InternalTGAttenuatorValue = int.Parse(val);
            }
            else if (string.Compare(name, "InternalTGBridgeChannel") == 0)
            {
                this.InternalTGBridgeChannel = int.Parse(val);
            }
            else if (string.Compare(name, "ManualTrackDelayTime") == 0)
            {
                this.ManualTrackDelayTime = double.Parse(val);
            }
            else if (string.Compare(name, "ImageShiftMixing") == 0)
            {
                this.ImageShiftMixing = bool.Parse(val);
            }
            else if (string.Compare(name, "MixerSetup") == 0)
            {
                // The text is passed exactly as stored. ToString had replaced '=', line breaks and
                // ',' inside the nested setup with '&', '|' and '%'.
                this.MixerSetup = ExternalMixing.MixerSetup.Parse(val);
            }
            else if (string.Compare(name, "UseExternalSwitchBox") == 0)
            {
                this.UseExternalSwitchBox = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalRxInSwitch") == 0)
            {
                this.ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);
            }
            else if (string.Compare(name, "ExternalRxPreampOn") == 0)
            {
                this.ExternalRxPreampOn = bool.Parse(val);
            }
            else if (string.Compare(name, "CompensateZeroSpanTriggerDelay") == 0)
            {
                this.CompensateZeroSpanTriggerDelay = bool.Parse(val);
            }
            else if (string.Compare(name, "TransceiverMode") == 0)
            {
                this.TransceiverMode = bool.Parse(val);
            }
            else if (string.Compare(name, "UserPortDirection") == 0)
            {
                this.UserPortDirection = bool.Parse(val);
            }
            else if (string.Compare(name, "CustomUserPortLine") == 0)
            {
                this.CustomUserPortLine = int.Parse(val);
            }
            else if (string.Compare(name, "CustomUserPortEnabled") == 0)
            {
                this.CustomUserPortEnabled = bool.Parse(val);
            }
            else if (string.Compare(name, "ProtectiveEarthMode") == 0)
            {
                this.ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val);
            }
            else if (string.Compare(name, "HighPassFilterMode") == 0)
            {
                this.HighPassFilterMode = bool.Parse(val);
            }
            else if (string.Compare(name, "LISNType") == 0)
            {
                this.LISNType = (LISNType)Enum.Parse(typeof(LISNType), val);
            }
            else if (string.Compare(name, "UserPortLine") == 0)
            {
                this.UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val);
            }
            else if (string.Compare(name, "DiagnosticMode") == 0)
            {
                this.DiagnosticMode = bool.Parse(val);
            }
            else if (string.Compare(name, "UserPort1Direction") == 0)
            {
                this.UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
            }
            else if (string.Compare(name, "UserPort2Direction") == 0)
            {
                this.UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
            }
            else if (string.Compare(name, "Transceiver1Mode") == 0)
            {
                this.Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
            }
            else if (string.Compare(name, "Transceiver2Mode") == 0)
            {
                this.Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
            }
            else if (string.Compare(name, "IOBCustomOutput") == 0)
            {
                this.IOBCustomOutput = int.Parse(val);
            }
            else if (string.Compare(name, "StimulusResponse") == 0)
            {
                this.StimulusResponse = bool.Parse(val);
            }
            else if (string.Compare(name, "VarPreampGain") == 0)
            {
                this.VarPreampGain = double.Parse(val);
            }
            else if (string.Compare(name, "FeElectAttenuation") == 0)
            {
                this.FeElectAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGainMode") == 0)
            {
                this.AutoFeGainMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGain") == 0)
            {
                this.AutoFeGain = double.Parse(val);
            }
            else if (string.Compare(name, "AutoSweepTime") == 0)
            {
                this.AutoSweepTime = (AutoSweepTimeRule)Enum.Parse(typeof(AutoSweepTimeRule), val);
            }
            else if (string.Compare(name, "FrontEndSetup") == 0)
            {
                // The same applies here: the stored text keeps the '&', '|' and '%' substitutions
                // made by ToString.
                this.FrontEndSetup = PowerRanging.IFrontEndSetup.Parse(val);
            }
            else if (string.Compare(name, "SetupOnly") == 0)
            {
                this.SetupOnly = bool.Parse(val);
            }
            else if (string.Compare(name, "IFGainOffset") == 0)
            {
                // IFGainOffset is parsed with int.Parse although IFGain is parsed as a double, so
                // text such as 1.5 throws here.
                this.IFGainOffset = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutputIndex") == 0)
            {
                this.PxiTriggerOutputIndex = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutput") == 0)
            {
                this.PxiTriggerOutput = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (string.Compare(name, "PxiTriggerOutputPolarity") == 0)
            {
                this.PxiTriggerOutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "ImageProtect") == 0)
            {
                this.ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
            }
            else if (string.Compare(name, "SecondInputAttenuation") == 0)
            {
                this.SecondInputAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "ImageShiftType") == 0)
            {
                this.ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
            }
            else if (string.Compare(name, "SoftwarePreselectedBandwidth") == 0)
            {
                this.SoftwarePreselectedBandwidth = (SWPreselectedBandwidth)Enum.Parse(typeof(SWPreselectedBandwidth), val);
            }
            else if (string.Compare(name, "RFPresel_Filter_Selection") == 0)
            {
                // This is the last branch. A name that gets past it, including
                // DataMarshallingObject or TGSelectedSource, falls through with no effect.
                this.RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val);
            }
        }

        /// <summary>
        /// Writes one Name=Value line per property, using the names ParsePropertyFromString
        /// matches, formatted under the current culture. A null string or a null object becomes an
        /// empty value, which the parser turns back into null. DataMarshallingObject is not
        /// written.
        /// </summary>
        public override string ToString()
        {
            // AppendLine ends each entry with Environment.NewLine, so the line separator depends
            // on the platform where the text is built.
            System.Text.StringBuilder res = new System.Text.StringBuilder();

            // Entries come in a fixed order, the same order Equals uses. ParsePropertyFromString
            // takes one name and value at a time, so the order does not matter when they are read
            // back.
            res.AppendLine("ADCAutoRangeMode=" + this.ADCAutoRangeMode.ToString());
            res.AppendLine("ADCDither=" + this.ADCDither.ToString());
            res.AppendLine("AutoTriggerMode=" + this.AutoTriggerMode.ToString());
            res.AppendLine("AutoTriggerTime=" + this.AutoTriggerTime.ToString());
            res.AppendLine("BandLock=" + this.BandLock.ToString());
            res.AppendLine("CenterFrequency=" + this.CenterFrequency.ToString());
            res.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
            res.AppendLine("DataAmount=" + this.DataAmount.ToString());
            if (this.DataSourceLocation == null)
            {
                res.AppendLine("DataSourceLocation=");
            }
            else
            {
                // The string is written unescaped. Only MixerSetup and FrontEndSetup are escaped,
                // so a location containing a line break spreads its entry over more than one line.
                res.AppendLine("DataSourceLocation=" + this.DataSourceLocation);
            }
            res.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType.ToString());
            res.AppendLine("DataSourceSimulationType=" + this.DataSourceSimulationType.ToString());
            res.AppendLine("DataOffset=" + this.DataOffset.ToString());
            res.AppendLine("DetectorMode1=" + this.DetectorMode1.ToString());
            res.AppendLine("DetectorMode2=" + this.DetectorMode2.ToString());
            res.AppendLine("DetectorMode3=" + this.DetectorMode3.ToString());
            res.AppendLine("ElecAttenuation=" + this.ElecAttenuation.ToString());
            res.AppendLine("ElecAttBypass=" + this.ElecAttBypass.ToString());
            res.AppendLine("FrameTrigPeriod=" + this.FrameTrigPeriod.ToString());
            res.AppendLine("FrameTrigSync=" + this.FrameTrigSync.ToString());
            res.AppendLine("FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce.ToString());
            if (this.GainBalanceMode == null)
            {
                res.AppendLine("GainBalanceMode=");
            }
            else
            {
                res.AppendLine("GainBalanceMode=" + this.GainBalanceMode);
            }
            res.AppendLine("GateHoldOffMode=" + this.GateHoldOffMode.ToString());
            res.AppendLine("GateHoldOff=" + this.GateHoldOff.ToString());
            res.AppendLine("GateDelay=" + this.GateDelay.ToString());
            res.AppendLine("GateDuration=" + this.GateDuration.ToString());
            res.AppendLine("GateLevel=" + this.GateLevel.ToString());
            res.AppendLine("GateMethod=" + this.GateMethod.ToString());
            res.AppendLine("GateSlope=" + this.GateSlope.ToString());
            res.AppendLine("GateSource=" + this.GateSource.ToString());
            res.AppendLine("GateType=" + this.GateType.ToString());
            res.AppendLine("IFGain=" + this.IFGain.ToString());
            res.AppendLine("IFWideMax=" + this.IFWideMax.ToString());
            res.AppendLine("IFMixACPFilter=" + this.IFMixACPFilter.ToString());
            res.AppendLine("LOMode=" + this.LOMode.ToString());
            res.AppendLine("LOBandLock=" + this.LOBandLock.ToString());
            res.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
            res.AppendLine("NarrowBurstTrigger=" + this.NarrowBurstTrigger.ToString());
            res.AppendLine("NumDetectors=" + this.NumDetectors.ToString());
            res.AppendLine("ParkLO=" + this.ParkLO.ToString());
            res.AppendLine("ParkLOFrequency=" + this.ParkLOFrequency.ToString());
            res.AppendLine("ParkPreselector=" + this.ParkPreselector.ToString());
            res.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset.ToString());
            res.AppendLine("Repeat=" + this.Repeat.ToString());
            res.AppendLine("ResolutionBW=" + this.ResolutionBW.ToString());
            res.AppendLine("RBWType=" + this.RBWType.ToString());
            res.AppendLine("SignalInput=" + this.SignalInput.ToString());
            res.AppendLine("Span=" + this.Span.ToString());
            res.AppendLine("SweepTime=" + this.SweepTime.ToString());
            res.AppendLine("TGOffset=" + this.TGOffset.ToString());
            res.AppendLine("TGState=" + this.TGState.ToString());
            res.AppendLine("Trigger1Output=" + this.Trigger1Output.ToString());
            res.AppendLine("Trigger1OutputPolarity=" + this.Trigger1OutputPolarity.ToString());
            res.AppendLine("Trigger2Output=" + this.Trigger2Output.ToString());
            res.AppendLine("Trigger2OutputPolarity=" + this.Trigger2OutputPolarity.ToString());
            res.AppendLine("TVTriggerField=" + this.TVTriggerField.ToString());
            res.AppendLine("TVTriggerLine=" + this.TVTriggerLine.ToString());
            res.AppendLine("TVTriggerSource=" + this.TVTriggerSource.ToString());
            res.AppendLine("TVTriggerStandard=" + this.TVTriggerStandard.ToString());
            res.AppendLine("TriggerDelay=" + this.TriggerDelay.ToString());
            res.AppendLine("TriggerDelayMode=" + this.TriggerDelayMode.ToString());
            res.AppendLine("TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh.ToString());
            res.AppendLine("TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow.ToString());
            res.AppendLine("TriggerHoldoff=" + this.TriggerHoldoff.ToString());
            res.AppendLine("TriggerHoldoffMode=" + this.TriggerHoldoffMode.ToString());
            res.AppendLine("TriggerLevel=" + this.TriggerLevel.ToString());
            res.AppendLine("TriggerSlope=" + this.TriggerSlope.ToString());
            res.AppendLine("TriggerSource=" + this.TriggerSource.ToString());
            res.AppendLine("UpdateInterval=" + this.UpdateInterval.ToString());
            res.AppendLine("UseACP=" + this.UseACP.ToString());
            res.AppendLine("PreAmpMode=" + this.PreAmpMode.ToString());
            res.AppendLine("UsePreSelector=" + this.UsePreSelector.ToString());
            res.AppendLine("VideoBW1=" + this.VideoBW1.ToString());
            res.AppendLine("VideoBW2=" + this.VideoBW2.ToString());
            res.AppendLine("VideoBW3=" + this.VideoBW3.ToString());
            res.AppendLine("VBWAverageType1=" + this.VBWAverageType1.ToString());
            res.AppendLine("VBWAverageType2=" + this.VBWAverageType2.ToString());
            res.AppendLine("VBWAverageType3=" + this.VBWAverageType3.ToString());
            res.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());
            res.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
            res.AppendLine("SweepAccuracyMode=" + this.SweepAccuracyMode.ToString());
            res.AppendLine("FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh.ToString());
            res.AppendLine("FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow.ToString());
            res.AppendLine("TGFrequencyStart=" + this.TGFrequencyStart.ToString());
            res.AppendLine("TGFrequencyStop=" + this.TGFrequencyStop.ToString());
            res.AppendLine("TGAmplitudeStart=" + this.TGAmplitudeStart.ToString());
            res.AppendLine("TGAmplitudeStop=" + this.TGAmplitudeStop.ToString());
            res.AppendLine("TGTriggerSource=" + this.TGTriggerSource.ToString());
            if (HWAccListSweepConfig == null)
            {
                res.AppendLine("HWAccListSweepConfig=");
            }
            else
            {
                // Joins entries with ',' and no trailing separator, the form the parser splits.
                // The AppendLine after the loop ends the line.
                res.Append("HWAccListSweepConfig=");
                // An empty array runs this loop zero times and prints exactly like null. Parsing
                // the line back therefore gives null, not an empty array, and Equals treats those
                // two as different.
                for (int i = 0; i < this.HWAccListSweepConfig.Length; i++)
                {
                    res.Append((i > 0 ? "," : "") + HWAccListSweepConfig[i].ToString());
                }
                res.AppendLine("");
            }
            res.AppendLine("GateRecoveryMode=" + this.GateRecoveryMode.ToString());
            res.AppendLine("GateRecovery=" + this.GateRecovery.ToString());
            res.AppendLine("GateCompensationMode=" + this.GateCompensationMode.ToString());
            res.AppendLine("ForceFrameTrigSync=" + this.ForceFrameTrigSync.ToString());
            res.AppendLine("NoiseCorrectionOn=" + this.NoiseCorrectionOn.ToString());
            // Guid.ToString with no format writes 32 hex digits in hyphen-separated groups, the
            // form that new Guid in ParsePropertyFromString reads.
            res.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
            res.AppendLine("AuxIFOutType=" + this.AuxIFOutType.ToString());
            res.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq.ToString());
            res.AppendLine("AnalogOutType=" + this.AnalogOutType.ToString());
            res.AppendLine("ScaleType=" + this.ScaleType.ToString());
            res.AppendLine("ScalePerDiv=" + this.ScalePerDiv.ToString());
            res.AppendLine("RefLevel=" + this.RefLevel.ToString());
            // SweepIdentifier is printed even though Equals ignores it, so two equal objects can
            // print different text.
            res.AppendLine("SweepIdentifier=" + this.SweepIdentifier.ToString());
            res.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType.ToString());
            res.AppendLine("LowBandSwitchBypass=" + this.LowBandSwitchBypass.ToString());
            res.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString());
            res.AppendLine("RelativeWBBurstTrigger=" + this.RelativeWBBurstTrigger.ToString());
            res.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + this.RelativeWBBurstTriggerPeakHoldTime.ToString());
            res.AppendLine("YtfLowNoise=" + this.YtfLowNoise.ToString());
            res.AppendLine("NoiseFactorBucketsRequested=" + this.NoiseFactorBucketsRequested.ToString());
            res.AppendLine("NoiseCorrectionLimit=" + this.NoiseCorrectionLimit.ToString());
            res.AppendLine("DataFormat=" + this.DataFormat.ToString());
            res.AppendLine("InternalTGState=" + this.InternalTGState.ToString());
            res.AppendLine("TGRFOn=" + this.TGRFOn.ToString());
            res.AppendLine("InternalTGBandLock=" + this.InternalTGBandLock.ToString());
            res.AppendLine("GateGlitchMaskHigh=" + this.GateGlitchMaskHigh.ToString());
            res.AppendLine("GateGlitchMaskLow=" + this.GateGlitchMaskLow.ToString());
            res.AppendLine("StripChartMode=" + this.StripChartMode.ToString());
            res.AppendLine("EMIDetInitialSettlingMode=" + this.EMIDetInitialSettlingMode.ToString());
            res.AppendLine("UseRFPreselector=" + this.UseRFPreselector.ToString());
            res.AppendLine("RFPresel_BandLock=" + this.RFPresel_BandLock.ToString());
            res.AppendLine("RFPresel_CalPath=" + this.RFPresel_CalPath.ToString());
            res.AppendLine("RFPresel_FilterTuningFrequency=" + this.RFPresel_FilterTuningFrequency.ToString());
            res.AppendLine("RFPresel_DDSFrequency=" + this.RFPresel_DDSFrequency.ToString());
            res.AppendLine("RFPreselStepMode=" + this.RFPreselStepMode.ToString());
            res.AppendLine("InternalTGTemperatureGainSwitch=" + this.InternalTGTemperatureGainSwitch.ToString());
            res.AppendLine("InternalTGDACValue=" + this.InternalTGDACValue.ToString());
            res.AppendLine("InternalTGAttenuatorValue=" + this.InternalTGAttenuatorValue.ToString());
            res.AppendLine("InternalTGBridgeChannel=" + this.InternalTGBridgeChannel.ToString());
            res.AppendLine("ManualTrackDelayTime=" + this.ManualTrackDelayTime.ToString());
            res.AppendLine("ImageShiftMixing=" + this.ImageShiftMixing.ToString());
            if (MixerSetup == null)
            {
                res.AppendLine("MixerSetup=");
            }
            else
            {
                // The nested text is escaped so that it stays on one Name=Value line and its own
                // '=' signs and line breaks cannot be taken for separators. Each '=' becomes '&',
                // each Environment.NewLine becomes '|', and each ',' becomes '%'. For example,
                // "A=1\r\nB=2" on Windows is written as "A&1|B&2".
                res.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            res.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox.ToString());
            res.AppendLine("ExternalRxInSwitch=" + this.ExternalRxInSwitch.ToString());
            res.AppendLine("ExternalRxPreampOn=" + this.ExternalRxPreampOn.ToString());
            res.AppendLine("CompensateZeroSpanTriggerDelay=" + this.CompensateZeroSpanTriggerDelay.ToString());
            res.AppendLine("TransceiverMode=" + this.TransceiverMode.ToString());
            res.AppendLine("UserPortDirection=" + this.UserPortDirection.ToString());
            res.AppendLine("CustomUserPortLine=" + this.CustomUserPortLine.ToString());
            res.AppendLine("CustomUserPortEnabled=" + this.CustomUserPortEnabled.ToString());
            res.AppendLine("ProtectiveEarthMode=" + this.ProtectiveEarthMode.ToString());
            res.AppendLine("HighPassFilterMode=" + this.HighPassFilterMode.ToString());
            res.AppendLine("LISNType=" + this.LISNType.ToString());
            res.AppendLine("UserPortLine=" + this.UserPortLine.ToString());
            res.AppendLine("DiagnosticMode=" + this.DiagnosticMode.ToString());
            res.AppendLine("UserPort1Direction=" + this.UserPort1Direction.ToString());
            res.AppendLine("UserPort2Direction=" + this.UserPort2Direction.ToString());
            res.AppendLine("Transceiver1Mode=" + this.Transceiver1Mode.ToString());
            res.AppendLine("Transceiver2Mode=" + this.Transceiver2Mode.ToString());
            res.AppendLine("IOBCustomOutput=" + this.IOBCustomOutput.ToString());
            res.AppendLine("StimulusResponse=" + this.StimulusResponse.ToString());
            res.AppendLine("VarPreampGain=" + this.VarPreampGain.ToString());
            res.AppendLine("FeElectAttenuation=" + this.FeElectAttenuation.ToString());
            res.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode.ToString());
            res.AppendLine("AutoFeGain=" + this.AutoFeGain.ToString());
            res.AppendLine("AutoSweepTime=" + this.AutoSweepTime.ToString());
            if (this.FrontEndSetup == null)
            {
                res.AppendLine("FrontEndSetup=");
            }
            else
            {
                // Uses the same escaping as MixerSetup, for the same reason.
                res.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            res.AppendLine("SetupOnly=" + this.SetupOnly.ToString());
            res.AppendLine("IFGainOffset=" + this.IFGainOffset.ToString());
            res.AppendLine("PxiTriggerOutputIndex=" + this.PxiTriggerOutputIndex.ToString());
            res.AppendLine("PxiTriggerOutput=" + this.PxiTriggerOutput.ToString());
            res.AppendLine("PxiTriggerOutputPolarity=" + this.PxiTriggerOutputPolarity.ToString());
            res.AppendLine("ImageProtect=" + this.ImageProtect.ToString());
            // With a non-null list, the entries follow the name and the '=', joined by ','. An
            // empty list writes the name and the '=' with nothing after it.
            if (this.SoftwareImageSuppressionInfo != null)
            {
                bool first = true;
                res.Append("SoftwareImageSuppressionInfo=");
                foreach (SoftwareImageSuppressionInfo info in this.SoftwareImageSuppressionInfo)
                {
                    if (!first)
                    {
                        res.Append(",");
                    }
                    else
                        first = false;
                    // StringBuilder.Append(object) writes the entry's ToString, and a null entry
                    // appends nothing, so such an entry shows as an empty slot between commas.
                    res.Append(info);
                }
            }
            // Ends the SoftwareImageSuppressionInfo line. With a null list nothing comes before
            // it, so the output gets an empty line there.
            res.AppendLine("");
            res.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation.ToString());
            res.AppendLine("ImageShiftType=" + this.ImageShiftType.ToString());
            res.AppendLine("SoftwarePreselectedBandwidth=" + this.SoftwarePreselectedBandwidth.ToString());
            res.AppendLine("RFPresel_Filter_Selection=" + this.RFPresel_Filter_Selection.ToString());

            // The result ends with a line break after the last entry.
            return res.ToString();
        }

        /// <summary>
        /// MemberwiseClone copies every field, and value types are copied by value. The steps below
        /// replace TGSelectedSource, HWAccListSweepConfig, DataMarshallingObject, MixerSetup,
        /// FrontEndSetup and SoftwareImageSuppressionInfo with copies, so edits to them on the clone
        /// do not reach this instance.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone returns an object of the runtime type, so cloning a subclass
            // instance gives that subclass and the as cast succeeds.
            SweptBucketsParameters res = base.MemberwiseClone() as SweptBucketsParameters;

            // String.Clone returns the same instance, so these two lines leave the strings shared.
            // Strings cannot change, so sharing them has no visible effect.
            if (DataSourceLocation != null) res.DataSourceLocation = DataSourceLocation.Clone() as string;
            if (GainBalanceMode != null) res.GainBalanceMode = GainBalanceMode.Clone() as string;
            // Each as cast yields null if the member's Clone returns some other type, which leaves
            // that member null on the copy.
            if (TGSelectedSource != null) res.TGSelectedSource = TGSelectedSource.Clone() as CompatibleSource;
            if (HWAccListSweepConfig != null)
            {
                // The clone gets a new array filled with element clones. Clone is called on every
                // element, so no element may be null here.
                res.HWAccListSweepConfig = new HWAccListSweepInfo[HWAccListSweepConfig.Length];
                for (int i = 0; i < HWAccListSweepConfig.Length; i++) 
                {
                    res.HWAccListSweepConfig[i] = HWAccListSweepConfig[i].Clone() as HWAccListSweepInfo;
                }
            }
            // DataMarshallingObject is copied even though Equals ignores it, so the copy's
            // marshalling state can change without touching this instance.
            if (this.DataMarshallingObject != null) res.DataMarshallingObject = this.DataMarshallingObject.Clone() as PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject;
            if (MixerSetup != null) res.MixerSetup = MixerSetup.Clone() as ExternalMixing.MixerSetup;
            // FrontEndSetup is replaced only when its object implements ICloneable. Otherwise the
            // copy keeps the reference that MemberwiseClone gave it. A null FrontEndSetup fails
            // the is test and stays null.
            if (FrontEndSetup is ICloneable) res.FrontEndSetup = (PowerRanging.IFrontEndSetup)((ICloneable)FrontEndSetup).Clone();
            if (this.SoftwareImageSuppressionInfo != null)
            {
                // The copy gets an array whatever the source list's type was, so its list has a
                // fixed size.
                res.SoftwareImageSuppressionInfo = new SoftwareImageSuppressionInfo[this.SoftwareImageSuppressionInfo.Count];
                // Copies by index, which any IList supports. Each entry's Clone result is cast
                // explicitly, so a result of another type throws InvalidCastException.
                for (int i = 0; i < this.SoftwareImageSuppressionInfo.Count; i++)
                {
                    res.SoftwareImageSuppressionInfo[i] = (SoftwareImageSuppressionInfo)this.SoftwareImageSuppressionInfo[i].Clone();
                }
            }
            // MemberwiseClone copied the facet fields too. Without these lines the copy's facets
            // would point at this instance, and writes made through a copy's facet would land
            // here.
            res.m_SweptBucketsParams = res;
            // A facet that is null on this instance was copied as null and stays null, so the copy
            // reports the same absent groups as its source.
            if (m_SweptBucketsParams1 != null) res.m_SweptBucketsParams1 = res;
            if (m_SweptBucketsParams2 != null) res.m_SweptBucketsParams2 = res;
            if (m_SweptBucketsParams3 != null) res.m_SweptBucketsParams3 = res;
            if (m_SweptBucketsParams4 != null) res.m_SweptBucketsParams4 = res;
            if (m_SweptBucketsParams5 != null) res.m_SweptBucketsParams5 = res;
            if (m_SweptBucketsParams6 != null) res.m_SweptBucketsParams6 = res;
            if (m_SweptBucketsParams7 != null) res.m_SweptBucketsParams7 = res;
            if (m_SweptBucketsParams8 != null) res.m_SweptBucketsParams8 = res;
            if (m_SweptBucketsParams9 != null) res.m_SweptBucketsParams9 = res;
            if (m_SweptBucketsParams10 != null) res.m_SweptBucketsParams10 = res;
            if (m_SweptBucketsParams11 != null) res.m_SweptBucketsParams11 = res;
            if (m_SweptBucketsParams12 != null) res.m_SweptBucketsParams12 = res;
            if (m_SweptBucketsParams13 != null) res.m_SweptBucketsParams13 = res;
            if (m_SweptBucketsParams14 != null) res.m_SweptBucketsParams14 = res;
            if (m_SweptBucketsParams15 != null) res.m_SweptBucketsParams15 = res;
            if (m_SweptBucketsParams16 != null) res.m_SweptBucketsParams16 = res;
            if (m_SweptBucketsParams17 != null) res.m_SweptBucketsParams17 = res;
            if (m_SweptBucketsParams18 != null) res.m_SweptBucketsParams18 = res;
            if (m_SweptBucketsParams19 != null) res.m_SweptBucketsParams19 = res;
            if (m_SweptBucketsParams20 != null) res.m_SweptBucketsParams20 = res;
            if (m_SweptBucketsParams21 != null) res.m_SweptBucketsParams21 = res;
            return res;
        }
        #endregion

        /// <summary>
        /// SweptBucketsParameters
        /// </summary>
        public SweptBucketsParameters()
            : base()
        {
            // Points all 22 facets at this instance, so a freshly built object reports every group
            // as present. Fields start at their type defaults: 0, false, null, or the enum's zero
            // value, so SoftwareImageSuppressionInfo starts null.
            this.m_SweptBucketsParams = this;
            this.m_SweptBucketsParams1 = this;
            this.m_SweptBucketsParams2 = this;
            this.m_SweptBucketsParams3 = this;
            this.m_SweptBucketsParams4 = this;
            this.m_SweptBucketsParams5 = this;
            this.m_SweptBucketsParams6 = this;
            this.m_SweptBucketsParams7 = this;
            this.m_SweptBucketsParams8 = this;
            this.m_SweptBucketsParams9 = this;
            this.m_SweptBucketsParams10 = this;
            this.m_SweptBucketsParams11 = this;
            this.m_SweptBucketsParams12 = this;
            this.m_SweptBucketsParams13 = this;
            this.m_SweptBucketsParams14 = this;
            this.m_SweptBucketsParams15 = this;
            this.m_SweptBucketsParams16 = this;
            this.m_SweptBucketsParams17 = this;
            this.m_SweptBucketsParams18 = this;
            this.m_SweptBucketsParams19 = this;
            this.m_SweptBucketsParams20 = this;
            this.m_SweptBucketsParams21 = this;
        }

        /// <summary>
        /// constructor from SerializationInfo
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public SweptBucketsParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Reads the base group with no fallback. Every key from ADCAutoRangeMode through
            // SweepAccuracyMode must be present. If one is missing, GetValue throws a
            // SerializationException and construction fails. The base facet is set to this before
            // any read, and it stays this whatever happens in the optional groups below.
            this.m_SweptBucketsParams = this;
            // base(info, context) has already run by this point. Fields are assigned directly, so
            // subclass overrides of the setters do not run while reading.
            m_ADCAutoRangeMode = (PelraRel.Physics.ADCAutoRangeMode)info.GetValue("SweptBucketsParameters+m_ADCAutoRangeMode", typeof(PelraRel.Physics.ADCAutoRangeMode));
            m_ADCDither = (PelraRel.Physics.ADCDitherMode)info.GetValue("SweptBucketsParameters+m_ADCDither", typeof(PelraRel.Physics.ADCDitherMode));
            m_AutoTriggerMode = (bool)info.GetValue("SweptBucketsParameters+m_AutoTriggerMode", typeof(bool));
            m_AutoTriggerTime = (double)info.GetValue("SweptBucketsParameters+m_AutoTriggerTime", typeof(double));
            m_BandLock = (int)info.GetValue("SweptBucketsParameters+m_BandLock", typeof(int));
            m_CenterFrequency = (double)info.GetValue("SweptBucketsParameters+m_CenterFrequency", typeof(double));
            m_DCCoupled = (bool)info.GetValue("SweptBucketsParameters+m_DCCoupled", typeof(bool));
            m_DataAmount = (int)info.GetValue("SweptBucketsParameters+m_DataAmount", typeof(int));
            m_DataSourceLocation = (string)info.GetValue("SweptBucketsParameters+m_DataSourceLocation", typeof(string));
            m_DataSourceLocationType = (PelraRel.Physics.DataSource.LocationType)info.GetValue("SweptBucketsParameters+m_DataSourceLocationType", typeof(PelraRel.Physics.DataSource.LocationType));
            m_DataSourceSimulationType = (PelraRel.Physics.DataSource.SimulationType)info.GetValue("SweptBucketsParameters+m_DataSourceSimulationType", typeof(PelraRel.Physics.DataSource.SimulationType));
            m_DataOffset = (int)info.GetValue("SweptBucketsParameters+m_DataOffset", typeof(int));
            m_DetectorMode1 = (PelraRel.Physics.DetectorMode)info.GetValue("SweptBucketsParameters+m_DetectorMode1", typeof(PelraRel.Physics.DetectorMode));
            m_DetectorMode2 = (PelraRel.Physics.DetectorMode)info.GetValue("SweptBucketsParameters+m_DetectorMode2", typeof(PelraRel.Physics.DetectorMode));
            m_DetectorMode3 = (PelraRel.Physics.DetectorMode)info.GetValue("SweptBucketsParameters+m_DetectorMode3", typeof(PelraRel.Physics.DetectorMode));
            m_ElecAttenuation = (double)info.GetValue("SweptBucketsParameters+m_ElecAttenuation", typeof(double));
            m_ElecAttBypass = (bool)info.GetValue("SweptBucketsParameters+m_ElecAttBypass", typeof(bool));
            m_FrameTrigPeriod = (double)info.GetValue("SweptBucketsParameters+m_FrameTrigPeriod", typeof(double));
            m_FrameTrigSync = (PelraRel.Physics.PeriodTrigSyncSource)info.GetValue("SweptBucketsParameters+m_FrameTrigSync", typeof(PelraRel.Physics.PeriodTrigSyncSource));
            m_FrameTrigOffsetOnce = (double)info.GetValue("SweptBucketsParameters+m_FrameTrigOffsetOnce", typeof(double));
            m_GainBalanceMode = (string)info.GetValue("SweptBucketsParameters+m_GainBalanceMode", typeof(string));
            m_GateHoldOffMode = (PelraRel.Physics.GateHoldOffMode)info.GetValue("SweptBucketsParameters+m_GateHoldOffMode", typeof(PelraRel.Physics.GateHoldOffMode));
            m_GateHoldOff = (double)info.GetValue("SweptBucketsParameters+m_GateHoldOff", typeof(double));
            m_GateDelay = (double)info.GetValue("SweptBucketsParameters+m_GateDelay", typeof(double));
            m_GateDuration = (double)info.GetValue("SweptBucketsParameters+m_GateDuration", typeof(double));
            m_GateLevel = (double)info.GetValue("SweptBucketsParameters+m_GateLevel", typeof(double));
            m_GateMethod = (PelraRel.Physics.GateMethod)info.GetValue("SweptBucketsParameters+m_GateMethod", typeof(PelraRel.Physics.GateMethod));
            m_GateSlope = (PelraRel.Physics.GateSlope)info.GetValue("SweptBucketsParameters+m_GateSlope", typeof(PelraRel.Physics.GateSlope));
            m_GateSource = (PelraRel.Physics.GateSource)info.GetValue("SweptBucketsParameters+m_GateSource", typeof(PelraRel.Physics.GateSource));
            m_GateType = (PelraRel.Physics.GateType)info.GetValue("SweptBucketsParameters+m_GateType", typeof(PelraRel.Physics.GateType));
            m_IFGain = (double)info.GetValue("SweptBucketsParameters+m_IFGain", typeof(double));
            m_IFWideMax = (bool)info.GetValue("SweptBucketsParameters+m_IFWideMax", typeof(bool));
            m_IFMixACPFilter = (bool)info.GetValue("SweptBucketsParameters+m_IFMixACPFilter", typeof(bool));
            m_LOMode = (PelraRel.Physics.LOMode)info.GetValue("SweptBucketsParameters+m_LOMode", typeof(PelraRel.Physics.LOMode));
            m_LOBandLock = (int)info.GetValue("SweptBucketsParameters+m_LOBandLock", typeof(int));
            m_MechAttenuation = (double)info.GetValue("SweptBucketsParameters+m_MechAttenuation", typeof(double));
            m_NarrowBurstTrigger = (bool)info.GetValue("SweptBucketsParameters+m_NarrowBurstTrigger", typeof(bool));
            m_NumDetectors = (int)info.GetValue("SweptBucketsParameters+m_NumDetectors", typeof(int));
            m_ParkLO = (PelraRel.Physics.ParkLOMode)info.GetValue("SweptBucketsParameters+m_ParkLO", typeof(PelraRel.Physics.ParkLOMode));
            m_ParkLOFrequency = (double)info.GetValue("SweptBucketsParameters+m_ParkLOFrequency", typeof(double));
            m_ParkPreselector = (bool)info.GetValue("SweptBucketsParameters+m_ParkPreselector", typeof(bool));
            m_PreSelectorOffset = (double)info.GetValue("SweptBucketsParameters+m_PreSelectorOffset", typeof(double));
            m_Repeat = (bool)info.GetValue("SweptBucketsParameters+m_Repeat", typeof(bool));
            m_ResolutionBW = (double)info.GetValue("SweptBucketsParameters+m_ResolutionBW", typeof(double));
            m_RBWType = (PelraRel.Physics.RBWType)info.GetValue("SweptBucketsParameters+m_RBWType", typeof(PelraRel.Physics.RBWType));
            m_SignalInput = (PelraRel.Physics.SignalInput)info.GetValue("SweptBucketsParameters+m_SignalInput", typeof(PelraRel.Physics.SignalInput));
            m_Span = (double)info.GetValue("SweptBucketsParameters+m_Span", typeof(double));
            m_SweepTime = (double)info.GetValue("SweptBucketsParameters+m_SweepTime", typeof(double));
            m_TGOffset = (double)info.GetValue("SweptBucketsParameters+m_TGOffset", typeof(double));
            m_TGState = (bool)info.GetValue("SweptBucketsParameters+m_TGState", typeof(bool));
            m_Trigger1Output = (PelraRel.Physics.TriggerOutType)info.GetValue("SweptBucketsParameters+m_Trigger1Output", typeof(PelraRel.Physics.TriggerOutType));
            m_Trigger1OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)info.GetValue("SweptBucketsParameters+m_Trigger1OutputPolarity", typeof(PelraRel.Physics.TriggerOutPolarity));
            m_Trigger2Output = (PelraRel.Physics.TriggerOutType)info.GetValue("SweptBucketsParameters+m_Trigger2Output", typeof(PelraRel.Physics.TriggerOutType));
            m_Trigger2OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)info.GetValue("SweptBucketsParameters+m_Trigger2OutputPolarity", typeof(PelraRel.Physics.TriggerOutPolarity));
            m_TVTriggerField = (PelraRel.Physics.TVTriggerField)info.GetValue("SweptBucketsParameters+m_TVTriggerField", typeof(PelraRel.Physics.TVTriggerField));
            m_TVTriggerLine = (int)info.GetValue("SweptBucketsParameters+m_TVTriggerLine", typeof(int));
            m_TVTriggerSource = (PelraRel.Physics.TVTriggerSource)info.GetValue("SweptBucketsParameters+m_TVTriggerSource", typeof(PelraRel.Physics.TVTriggerSource));
            m_TVTriggerStandard = (PelraRel.Physics.TVTriggerStandard)info.GetValue("SweptBucketsParameters+m_TVTriggerStandard", typeof(PelraRel.Physics.TVTriggerStandard));
            m_TriggerDelay = (double)info.GetValue("SweptBucketsParameters+m_TriggerDelay", typeof(double));
            m_TriggerDelayMode = (bool)info.GetValue("SweptBucketsParameters+m_TriggerDelayMode", typeof(bool));
            m_TriggerGlitchMaskHigh = (double)info.GetValue("SweptBucketsParameters+m_TriggerGlitchMaskHigh", typeof(double));
            m_TriggerGlitchMaskLow = (double)info.GetValue("SweptBucketsParameters+m_TriggerGlitchMaskLow", typeof(double));
            m_TriggerHoldoff = (double)info.GetValue("SweptBucketsParameters+m_TriggerHoldoff", typeof(double));
            m_TriggerHoldoffMode = (bool)info.GetValue("SweptBucketsParameters+m_TriggerHoldoffMode", typeof(bool));
            m_TriggerLevel = (double)info.GetValue("SweptBucketsParameters+m_TriggerLevel", typeof(double));
            m_TriggerSlope = (PelraRel.Physics.TriggerSlope)info.GetValue("SweptBucketsParameters+m_TriggerSlope", typeof(PelraRel.Physics.TriggerSlope));
            m_TriggerSource = (PelraRel.Physics.TriggerSource)info.GetValue("SweptBucketsParameters+m_TriggerSource", typeof(PelraRel.Physics.TriggerSource));
            m_UpdateInterval = (double)info.GetValue("SweptBucketsParameters+m_UpdateInterval", typeof(double));
            m_UseACP = (bool)info.GetValue("SweptBucketsParameters+m_UseACP", typeof(bool));
            m_PreAmpMode = (PelraRel.Physics.PreAmpMode)info.GetValue("SweptBucketsParameters+m_PreAmpMode", typeof(PelraRel.Physics.PreAmpMode));
            m_UsePreSelector = (bool)info.GetValue("SweptBucketsParameters+m_UsePreSelector", typeof(bool));
            m_VideoBW1 = (double)info.GetValue("SweptBucketsParameters+m_VideoBW1", typeof(double));
            m_VideoBW2 = (double)info.GetValue("SweptBucketsParameters+m_VideoBW2", typeof(double));
            m_VideoBW3 = (double)info.GetValue("SweptBucketsParameters+m_VideoBW3", typeof(double));
            m_VBWAverageType1 = (PelraRel.Physics.VBWAverageType)info.GetValue("SweptBucketsParameters+m_VBWAverageType1", typeof(PelraRel.Physics.VBWAverageType));
            m_VBWAverageType2 = (PelraRel.Physics.VBWAverageType)info.GetValue("SweptBucketsParameters+m_VBWAverageType2", typeof(PelraRel.Physics.VBWAverageType));
            m_VBWAverageType3 = (PelraRel.Physics.VBWAverageType)info.GetValue("SweptBucketsParameters+m_VBWAverageType3", typeof(PelraRel.Physics.VBWAverageType));
            m_FrequencyReferenceSource = (PelraRel.Physics.FrequencyReferenceType)info.GetValue("SweptBucketsParameters+m_FrequencyReferenceSource", typeof(PelraRel.Physics.FrequencyReferenceType));
            m_ExternalReferenceFrequency = (double)info.GetValue("SweptBucketsParameters+m_ExternalReferenceFrequency", typeof(double));
            m_SweepAccuracyMode = (bool)info.GetValue("SweptBucketsParameters+m_SweepAccuracyMode", typeof(bool));

            // Each try block from here on reads one numbered group. If any key in the group is
            // missing, or holds a value that does not cast, the catch resets every field of that
            // group to its default and sets the group's facet to null. A group is therefore taken
            // whole or not at all: a value read before the failing key is overwritten by the
            // default. Lookup is by key, so the order of the blocks does not matter. Adding a key
            // to an existing group would make all data saved before it lose that whole group. New
            // fields therefore belong in a new group with its own block here, its own guarded
            // block in GetObjectData, and entries in Equals, GetHashCode, ToString,
            // ParsePropertyFromString and, for reference types, Clone.
            try
            {
                m_FrameTrigSyncGlitchMaskHigh = (double)info.GetValue("SweptBucketsParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double));
                m_FrameTrigSyncGlitchMaskLow = (double)info.GetValue("SweptBucketsParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double));
                // The facet is set only after every key of the group has been read, so it ends up
                // non-null exactly when the whole group came from the stream.
                m_SweptBucketsParams1 = this;
            }
            catch
            {
                // A null SweptBucketsParams1 tells callers that both frame-trigger-sync glitch
                // masks are defaults, not stored values.
                m_SweptBucketsParams1 = null;
                m_FrameTrigSyncGlitchMaskHigh = 0;
                m_FrameTrigSyncGlitchMaskLow = 0;
            }
            try
            {
                m_TGFrequencyStart = (double)info.GetValue("SweptBucketsParameters+m_TGFrequencyStart", typeof(double));
                m_TGFrequencyStop = (double)info.GetValue("SweptBucketsParameters+m_TGFrequencyStop", typeof(double));
                m_TGAmplitudeStart = (double)info.GetValue("SweptBucketsParameters+m_TGAmplitudeStart", typeof(double));
                m_TGAmplitudeStop = (double)info.GetValue("SweptBucketsParameters+m_TGAmplitudeStop", typeof(double));
                m_TGTriggerSource = (PelraRel.Physics.SourceTriggerSource)info.GetValue("SweptBucketsParameters+m_TGTriggerSource", typeof(PelraRel.Physics.SourceTriggerSource));
                m_TGSelectedSource = (CompatibleSource)info.GetValue("SweptBucketsParameters+m_TGSelectedSource", typeof(CompatibleSource));
                m_SweptBucketsParams2 = this;
            }
            catch
            {
                m_SweptBucketsParams2 = null;
                // The tracking source defaults to a sweep from 49.5E6 to 50.5E6, a width of 1E6
                // centred on 50E6, at a flat amplitude of -10 at both ends, triggered from Bus.
                m_TGFrequencyStart = 49.5E6;
                m_TGFrequencyStop = 50.5E6;
                m_TGAmplitudeStart = -10;
                m_TGAmplitudeStop = -10;
                // TGSelectedSource is not reset here. It is the last key read in the group, so
                // whenever this catch runs, it was never assigned and is still null.
                m_TGTriggerSource = PelraRel.Physics.SourceTriggerSource.Bus;
            }
            try
            {
                // The array is read as one object under its array type, so the entries come back
                // as they were written, null slots included.
                m_HWAccListSweepConfig = (HWAccListSweepInfo[])info.GetValue("SweptBucketsParameters+m_HWAccListSweepConfig", typeof(HWAccListSweepInfo[]));
                m_GateRecoveryMode = (PelraRel.Physics.GateRecoveryMode)info.GetValue("SweptBucketsParameters+m_GateRecoveryMode", typeof(PelraRel.Physics.GateRecoveryMode));
                m_GateRecovery = (double)info.GetValue("SweptBucketsParameters+m_GateRecovery", typeof(double));
                m_SweptBucketsParams3 = this;
            }
            catch
            {
                m_SweptBucketsParams3 = null;
                // Falls back to an empty array, not null. Equals treats an empty array and null as
                // different, so this fallback differs from an instance whose list was parsed from
                // a blank value.
                m_HWAccListSweepConfig = new HWAccListSweepInfo[0];
                m_GateRecoveryMode = PelraRel.Physics.GateRecoveryMode.Auto;
                m_GateRecovery = 0;

            }
            try
            {
                m_GateCompensationMode = (PelraRel.Physics.GateCompensationMode)info.GetValue("SweptBucketsParameters+m_GateCompensationMode", typeof(PelraRel.Physics.GateCompensationMode));
                m_ForceFrameTrigSync = (bool)info.GetValue("SweptBucketsParameters+m_ForceFrameTrigSync", typeof(bool));
                m_SweptBucketsParams4 = this;
            }
            catch
            {
                m_SweptBucketsParams4 = null;
                m_GateCompensationMode = PelraRel.Physics.GateCompensationMode.Off;
                m_ForceFrameTrigSync = false;
            }
            try
            {
                m_NoiseCorrectionOn = (bool)info.GetValue("SweptBucketsParameters+m_NoiseCorrectionOn", typeof(bool));

                // A stream in which this key holds null makes the unboxing cast throw, which sends
                // the whole of group 5 to the fallback.
                m_ResourceHandle = (Guid)info.GetValue("SweptBucketsParameters+m_ResourceHandle", typeof(Guid));

                m_AuxIFOutType = (PelraRel.Physics.AuxIFOutType)info.GetValue("SweptBucketsParameters+m_AuxIFOutType", typeof(PelraRel.Physics.AuxIFOutType));
                m_ArbIFOutFreq = (double)info.GetValue("SweptBucketsParameters+m_ArbIFOutFreq", typeof(double));
                m_AnalogOutType = (PelraRel.Physics.AnalogOutType)info.GetValue("SweptBucketsParameters+m_AnalogOutType", typeof(PelraRel.Physics.AnalogOutType));
                m_ScaleType = (PelraRel.Physics.ScaleType)info.GetValue("SweptBucketsParameters+m_ScaleType", typeof(PelraRel.Physics.ScaleType));
                m_ScalePerDiv = (double)info.GetValue("SweptBucketsParameters+m_ScalePerDiv", typeof(double));
                m_RefLevel = (double)info.GetValue("SweptBucketsParameters+m_RefLevel", typeof(double));
                m_SweptBucketsParams5 = this;
            }
            catch
            {
                // Data older than group 5 gets noise correction off, both outputs off, a log scale
                // of 1.0 per division and a reference level of 0.0.
                m_SweptBucketsParams5 = null;
                m_NoiseCorrectionOn = false;

                m_ResourceHandle = Guid.Empty;

                m_AuxIFOutType = PelraRel.Physics.AuxIFOutType.Off;
                // The ArbIFOutFreq fallback is 70E6 even though the aux IF output falls back to
                // Off.
                m_ArbIFOutFreq = 70E6;
                m_AnalogOutType = AnalogOutType.Off;
                m_ScaleType = PelraRel.Physics.ScaleType.Log;
                m_ScalePerDiv = 1.0;
                m_RefLevel = 0.0;
            }

            try
            {
                // SweepIdentifier is read first in group 6, so it is discarded along with the rest
                // whenever any later key of the group fails.
                m_SweepIdentifier = (Guid)info.GetValue("SweptBucketsParameters+m_SweepIdentifier", typeof(Guid));
                m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("SweptBucketsParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
                m_LowBandSwitchBypass = (bool)info.GetValue("SweptBucketsParameters+m_LowBandSwitchBypass", typeof(bool));
                m_MechanicalAttenuatorBypass = (bool)info.GetValue("SweptBucketsParameters+m_MechanicalAttenuatorBypass", typeof(bool));
                m_RelativeWBBurstTrigger = (bool)info.GetValue("SweptBucketsParameters+m_RelativeWBBurstTrigger", typeof(bool));
                m_RelativeWBBurstTriggerPeakHoldTime = (double)info.GetValue("SweptBucketsParameters+m_RelativeWBBurstTriggerPeakHoldTime", typeof(double));
                m_YtfLowNoise = (bool)info.GetValue("SweptBucketsParameters+m_YtfLowNoise", typeof(bool));
                m_NoiseFactorBucketsRequested = (bool)info.GetValue("SweptBucketsParameters+m_NoiseFactorBucketsRequested", typeof(bool));
                m_SweptBucketsParams6 = this;
            }
            catch
            {
                // All switches of group 6 default to false. The peak hold time defaults to 0.1 and
                // the reference lock bandwidth to Narrow.
                m_SweptBucketsParams6 = null;
                m_SweepIdentifier = Guid.Empty;
                m_ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
                m_LowBandSwitchBypass = false;
                m_MechanicalAttenuatorBypass = false;
                m_RelativeWBBurstTrigger = false;
                m_RelativeWBBurstTriggerPeakHoldTime = 0.1;
                m_YtfLowNoise = false;
                m_NoiseFactorBucketsRequested = false;
            }
            try
            {
                m_NoiseCorrectionLimit = (double)info.GetValue("SweptBucketsParameters+m_NoiseCorrectionLimit", typeof(double));
                m_SweptBucketsParams7 = this;
            }
            catch
            {
                m_SweptBucketsParams7 = null;
                // 12.0 is the noise correction limit used when the stored data predates group 7.
                m_NoiseCorrectionLimit = 12.0;
            }

            try
            {
                m_DataFormat = (DataFormat)info.GetValue("SweptBucketsParameters+m_DataFormat", typeof(DataFormat));
                
                // A stored null DataMarshallingObject comes back as null and completes the group.
                // Only a missing key or a bad cast leads to the fresh object built in the catch.
                m_DataMarshallingObject = (PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject)info.GetValue("SweptBucketsParameters+m_DataMarshallingObject", typeof(PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject));

                m_SweptBucketsParams8 = this;
            }
            catch
            {
                // Builds a fresh DataMarshallingObject rather than leaving null, so data older
                // than group 8 still yields an object for the marshalling field.
                m_SweptBucketsParams8 = null;
                this.m_DataFormat = PelraRel.SAPhysics.SweptBuckets.DataFormat.Double;
                this.m_DataMarshallingObject = new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject();
            }

            try
            {
                this.m_InternalTGState = (bool)info.GetValue("SweptBucketsParameters+m_InternalTGState", typeof(bool));
                this.m_TGRFOn = (bool)info.GetValue("SweptBucketsParameters+m_TGRFOn", typeof(bool));
                this.m_InternalTGBandLock = (int)info.GetValue("SweptBucketsParameters+m_InternalTGBandLock", typeof(int));
                this.m_GateGlitchMaskHigh = (double)info.GetValue("SweptBucketsParameters+m_GateGlitchMaskHigh", typeof(double));
                this.m_GateGlitchMaskLow = (double)info.GetValue("SweptBucketsParameters+m_GateGlitchMaskLow", typeof(double));

                this.m_SweptBucketsParams9 = this;
            }
            catch
            {
                // Defaults for group 9: the internal tracking source is off, and its band lock is
                // -1. Both gate glitch masks are 0.
                this.m_SweptBucketsParams9 = null;
                this.m_InternalTGState = false;
                this.m_TGRFOn = false;
                this.m_InternalTGBandLock = -1;
                this.m_GateGlitchMaskHigh = 0;
                this.m_GateGlitchMaskLow = 0;
            }
            try
            {
                this.m_StripChartMode = (bool)info.GetValue("SweptBucketsParameters+m_StripChartMode", typeof(bool));
                this.m_EMIDetInitialSettlingMode = (bool)info.GetValue("SweptBucketsParameters+m_EMIDetInitialSettlingMode", typeof(bool));
                this.m_UseRFPreselector = (bool)info.GetValue("SweptBucketsParameters+m_UseRFPreselector", typeof(bool));
                this.m_RFPresel_BandLock = (RFPresel_BandLockEnum)info.GetValue("SweptBucketsParameters+m_RFPresel_BandLock", typeof(RFPresel_BandLockEnum));
                this.m_RFPresel_CalPath = (RFPresel_CalPathEnum)info.GetValue("SweptBucketsParameters+m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
                this.m_RFPresel_FilterTuningFrequency = (double)info.GetValue("SweptBucketsParameters+m_RFPresel_FilterTuningFrequency", typeof(double));
                this.m_RFPresel_DDSFrequency = (double)info.GetValue("SweptBucketsParameters+m_RFPresel_DDSFrequency", typeof(double));
                this.m_RFPreselStepMode = (bool)info.GetValue("SweptBucketsParameters+m_RFPreselStepMode", typeof(bool));
                this.m_InternalTGTemperatureGainSwitch = (bool)info.GetValue("SweptBucketsParameters+m_InternalTGTemperatureGainSwitch", typeof(bool));
                this.m_InternalTGDACValue = (int)info.GetValue("SweptBucketsParameters+m_InternalTGDACValue", typeof(int));
                this.m_InternalTGAttenuatorValue = (int)info.GetValue("SweptBucketsParameters+m_InternalTGAttenuatorValue", typeof(int));
                this.m_InternalTGBridgeChannel = (int)info.GetValue("SweptBucketsParameters+m_InternalTGBridgeChannel", typeof(int));
                this.m_ManualTrackDelayTime = (double)info.GetValue("SweptBucketsParameters+m_ManualTrackDelayTime", typeof(double));
                this.m_ImageShiftMixing = (bool)info.GetValue("SweptBucketsParameters+m_ImageShiftMixing", typeof(bool));
                this.m_MixerSetup = (PelraRel.SAPhysics.ExternalMixing.MixerSetup)info.GetValue("SweptBucketsParameters+m_MixerSetup", typeof(PelraRel.SAPhysics.ExternalMixing.MixerSetup));

                this.m_SweptBucketsParams10 = this;
            }
            catch
            {
                // Unlike the other switches in this group, EMIDetInitialSettlingMode and
                // InternalTGTemperatureGainSwitch default to true. The DAC, attenuator and bridge
                // channel values share the band-lock default of -1.
                this.m_SweptBucketsParams10 = null;
                this.m_StripChartMode = false;
                this.m_EMIDetInitialSettlingMode = true;
                this.m_UseRFPreselector = false;
                this.m_RFPresel_BandLock = RFPresel_BandLockEnum.None;
                this.m_RFPresel_CalPath = RFPresel_CalPathEnum.Off;
                this.m_RFPresel_FilterTuningFrequency = 50E6;
                this.m_RFPresel_DDSFrequency = 30E6;
                this.m_RFPreselStepMode = false;
                this.m_InternalTGTemperatureGainSwitch = true;
                this.m_InternalTGDACValue = -1;
                this.m_InternalTGAttenuatorValue = -1;
                this.m_InternalTGBridgeChannel = -1;
                this.m_ManualTrackDelayTime = 0.0;
                this.m_ImageShiftMixing = false;
                // A new MixerSetup instead of null, so Equals, GetHashCode and ToString take their
                // non-null branch for data older than group 10.
                this.m_MixerSetup = new ExternalMixing.MixerSetup();
            }
            try
            {
                this.m_UseExternalSwitchBox = (bool)info.GetValue("SweptBucketsParameters+m_UseExternalSwitchBox", typeof(bool));
                this.m_ExternalRxInSwitch = (ExternalSignalInput)info.GetValue("SweptBucketsParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput));
                this.m_ExternalRxPreampOn = (bool)info.GetValue("SweptBucketsParameters+m_ExternalRxPreampOn", typeof(bool));

                this.m_SweptBucketsParams11 = this;
            }
            catch
            {
                this.m_SweptBucketsParams11 = null;
                this.m_UseExternalSwitchBox = false;
                this.m_ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
                this.m_ExternalRxPreampOn = false;
            }

            try
            {
                this.m_CompensateZeroSpanTriggerDelay = (bool)info.GetValue("SweptBucketsParameters+m_CompensateZeroSpanTriggerDelay", typeof(bool));
                this.m_TransceiverMode = (bool)info.GetValue("SweptBucketsParameters+m_TransceiverMode", typeof(bool));
                this.m_UserPortDirection = (bool)info.GetValue("SweptBucketsParameters+m_UserPortDirection", typeof(bool));
                this.m_CustomUserPortLine = (int)info.GetValue("SweptBucketsParameters+m_CustomUserPortLine", typeof(int));
                this.m_CustomUserPortEnabled = (bool)info.GetValue("SweptBucketsParameters+m_CustomUserPortEnabled", typeof(bool));
                this.m_ProtectiveEarthMode = (LISNPEarth)info.GetValue("SweptBucketsParameters+m_ProtectiveEarthMode", typeof(LISNPEarth));
                this.m_HighPassFilterMode = (bool)info.GetValue("SweptBucketsParameters+m_HighPassFilterMode", typeof(bool));
                this.m_LISNType = (LISNType)info.GetValue("SweptBucketsParameters+m_LISNType", typeof(LISNType));
                this.m_UserPortLine = (UserPortLine)info.GetValue("SweptBucketsParameters+m_UserPortLine", typeof(UserPortLine));

                this.m_SweptBucketsParams12 = this;
            }
            catch
            {
                // The custom user-port line defaults to 255, the same default the IOB custom
                // output gets in group 13.
                this.m_SweptBucketsParams12 = null;
                this.m_CompensateZeroSpanTriggerDelay = false;
                this.m_TransceiverMode = false;
                this.m_UserPortDirection = false;
                this.m_CustomUserPortLine = 255;
                this.m_CustomUserPortEnabled = false;
                this.m_ProtectiveEarthMode = LISNPEarth.FLO;
                this.m_HighPassFilterMode = false;
                this.m_LISNType = LISNType.OFF;
                this.m_UserPortLine = UserPortLine.Off;
            }
            try
            {
                this.m_DiagnosticMode = (bool)info.GetValue("SweptBucketsParameters+m_DiagnosticMode", typeof(bool));
                this.m_UserPort1Direction = (LISNUserPortDirection)info.GetValue("SweptBucketsParameters+m_UserPort1Direction", typeof(LISNUserPortDirection));
                this.m_UserPort2Direction = (LISNUserPortDirection)info.GetValue("SweptBucketsParameters+m_UserPort2Direction", typeof(LISNUserPortDirection));
                this.m_Transceiver1Mode = (LISNTransceiverMode)info.GetValue("SweptBucketsParameters+m_Transceiver1Mode", typeof(LISNTransceiverMode));
                this.m_Transceiver2Mode = (LISNTransceiverMode)info.GetValue("SweptBucketsParameters+m_Transceiver2Mode", typeof(LISNTransceiverMode));
                this.m_IOBCustomOutput = (int)info.GetValue("SweptBucketsParameters+m_IOBCustomOutput", typeof(int));
                this.m_StimulusResponse = (bool)info.GetValue("SweptBucketsParameters+m_StimulusResponse", typeof(bool));

                this.m_SweptBucketsParams13 = this;
            }
            catch
            {
                this.m_SweptBucketsParams13 = null;
                this.m_DiagnosticMode = false;
                this.m_UserPort1Direction = LISNUserPortDirection.Output;
                this.m_UserPort2Direction = LISNUserPortDirection.Output;
                this.m_Transceiver1Mode = LISNTransceiverMode.Normal;
                this.m_Transceiver2Mode = LISNTransceiverMode.Normal;
                this.m_IOBCustomOutput = 255;
                this.m_StimulusResponse = false;
            }

            try
            {
                this.m_VarPreampGain = (double)info.GetValue("SweptBucketsParameters+m_VarPreampGain", typeof(double));
                this.m_FeElectAttenuation = (double)info.GetValue("SweptBucketsParameters+m_FeElectAttenuation", typeof(double));
                this.m_AutoFeGainMode = (bool)info.GetValue("SweptBucketsParameters+m_AutoFeGainMode", typeof(bool));
                this.m_AutoFeGain = (double)info.GetValue("SweptBucketsParameters+m_AutoFeGain", typeof(double));
                this.m_SweptBucketsParams14 = this;
            }
            catch
            {
                // When group 14 is absent, automatic front-end gain is off with a gain value of
                // -10.0. The variable preamp gain and the front-end attenuation are 0.0.
                this.m_SweptBucketsParams14 = null;
                this.m_VarPreampGain = 0.0;
                this.m_FeElectAttenuation = 0.0;
                this.m_AutoFeGainMode = false;
                this.m_AutoFeGain = -10.0;
            }
            try
            {
                m_AutoSweepTime = (AutoSweepTimeRule)info.GetValue("SweptBucketsParameters+m_AutoSweepTime", typeof(AutoSweepTimeRule));

                this.m_SweptBucketsParams15 = this;
            }
            catch
            {
                m_SweptBucketsParams15 = null;
                m_AutoSweepTime = AutoSweepTimeRule.Off;
            }
            try
            {
                // The key is read as the IFrontEndSetup interface type. A stored null comes back
                // as null, which the cast accepts.
                m_FrontEndSetup = (PelraRel.SAPhysics.PowerRanging.IFrontEndSetup)info.GetValue("SweptBucketsParameters+m_FrontEndSetup", typeof(PelraRel.SAPhysics.PowerRanging.IFrontEndSetup));

                m_SetupOnly = (bool)info.GetValue("SweptBucketsParameters+m_SetupOnly", typeof(bool));
                this.m_SweptBucketsParams16 = this;
            }
            catch
            {
                m_SweptBucketsParams16 = null;
                // FrontEndSetup stays null for data older than group 16. Equals, GetHashCode and
                // ToString each handle a null here.
                m_FrontEndSetup = null;
                m_SetupOnly = false;
            }
            try
            {
                m_IFGainOffset = (int)info.GetValue("SweptBucketsParameters+m_IFGainOffset", typeof(int));

                m_PxiTriggerOutputIndex = (int)info.GetValue("SweptBucketsParameters+m_PxiTriggerOutputIndex", typeof(int));
                m_PxiTriggerOutput = (TriggerOutType)info.GetValue("SweptBucketsParameters+m_PxiTriggerOutput", typeof(TriggerOutType));
                m_PxiTriggerOutputPolarity = (TriggerOutPolarity)info.GetValue("SweptBucketsParameters+m_PxiTriggerOutputPolarity", typeof(TriggerOutPolarity));
                this.m_SweptBucketsParams17 = this;
            }
            catch
            {
                // When group 17 is absent, the PXI trigger output is Off with Positive polarity at
                // index 0, and the IF gain offset is 0.
                m_SweptBucketsParams17 = null;
                m_IFGainOffset = 0;

                m_PxiTriggerOutputIndex = 0;
                m_PxiTriggerOutput = TriggerOutType.Off;
                m_PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;
            }
            try
            {
                m_ImageProtect = (ImageProtectMode)info.GetValue("SweptBucketsParameters+m_ImageProtect", typeof(ImageProtectMode));

                // The key is read under the interface type IList<SoftwareImageSuppressionInfo>.
                // The stored object comes back with its own concrete type, which is an array when
                // it was written from a clone or from the fallback below.
                m_SoftwareImageSuppressionInfo = (IList<SoftwareImageSuppressionInfo>)info.GetValue("SweptBucketsParameters+m_SoftwareImageSuppressionInfo", typeof(IList<SoftwareImageSuppressionInfo>));
                m_SecondInputAttenuation = (double)info.GetValue("SweptBucketsParameters+m_SecondInputAttenuation", typeof(double));
                this.m_SweptBucketsParams18 = this;
            }
            catch
            {
                m_SweptBucketsParams18 = null;
                m_ImageProtect = ImageProtectMode.Off;

                // The fallback is a fixed-size array of three default entries, so data older than
                // group 18 still gives Equals and GetHashCode a non-null list to walk. Calling Add
                // or Remove on it throws NotSupportedException. The second input attenuation
                // defaults to 20.
                this.m_SoftwareImageSuppressionInfo = new SoftwareImageSuppressionInfo[] {new SoftwareImageSuppressionInfo(),
                    new SoftwareImageSuppressionInfo(),
                    new SoftwareImageSuppressionInfo()};
                m_SecondInputAttenuation = 20;
            }
            try
            {
                this.m_ImageShiftType = (ImageShiftFrequency)info.GetValue("SweptBucketsParameters+m_ImageShiftType", typeof(ImageShiftFrequency));
                this.m_SweptBucketsParams19 = this;
            }
            catch
            {
                this.m_SweptBucketsParams19 = null;
                // Image shift type None is the default when group 19 is absent.
                this.m_ImageShiftType = ImageShiftFrequency.None;
            }
            try
            {
                this.m_SoftwarePreselectedBandwidth = (SWPreselectedBandwidth)info.GetValue("SweptBucketsParameters+m_SoftwarePreselectedBandwidth", typeof(SWPreselectedBandwidth));
                this.m_SweptBucketsParams20 = this;
            }
            catch
            {
                this.m_SweptBucketsParams20 = null;
                // The software preselected bandwidth defaults to Wide when group 20 is absent.
                this.m_SoftwarePreselectedBandwidth = SWPreselectedBandwidth.Wide;
            }
            try
            {
                this.m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("SweptBucketsParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));
                this.m_SweptBucketsParams21 = this;
            }
            catch
            {
                this.m_SweptBucketsParams21 = null;
                // The filter selection defaults to Normal when group 21 is absent. This is the
                // last group read.
                this.m_RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            }
        }

        /// <summary>
        /// GetObjectData
        /// </summary>
        /// <param name="info">info</param>
        /// <param name="context">context</param>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Writes the base group unconditionally. Each numbered group is then written only when
            // m_InterfaceChecker reports its interface name. Every key string must match the one
            // read in the serialization constructor character for character, including the
            // "SweptBucketsParameters+" prefix. A mismatch raises no error; the reader silently
            // falls back to that group's defaults and reports the group's facet as null.
            base.GetObjectData(info, context);
            // Each key may be added once. A second AddValue under the same name throws
            // SerializationException, so a new key must not repeat one already used here or added
            // by base.GetObjectData.
            info.AddValue("SweptBucketsParameters+m_ADCAutoRangeMode", m_ADCAutoRangeMode);
            info.AddValue("SweptBucketsParameters+m_ADCDither", m_ADCDither);
            info.AddValue("SweptBucketsParameters+m_AutoTriggerMode", m_AutoTriggerMode);
            info.AddValue("SweptBucketsParameters+m_AutoTriggerTime", m_AutoTriggerTime);
            info.AddValue("SweptBucketsParameters+m_BandLock", m_BandLock);
            info.AddValue("SweptBucketsParameters+m_CenterFrequency", m_CenterFrequency);
            info.AddValue("SweptBucketsParameters+m_DCCoupled", m_DCCoupled);
            info.AddValue("SweptBucketsParameters+m_DataAmount", m_DataAmount);
            // A null string is added as null under its key, and the constructor's (string) cast
            // reads it back as null.
            info.AddValue("SweptBucketsParameters+m_DataSourceLocation", m_DataSourceLocation);
            info.AddValue("SweptBucketsParameters+m_DataSourceLocationType", m_DataSourceLocationType);
            info.AddValue("SweptBucketsParameters+m_DataSourceSimulationType", m_DataSourceSimulationType);
            info.AddValue("SweptBucketsParameters+m_DataOffset", m_DataOffset);
            info.AddValue("SweptBucketsParameters+m_DetectorMode1", m_DetectorMode1);
            info.AddValue("SweptBucketsParameters+m_DetectorMode2", m_DetectorMode2);
            info.AddValue("SweptBucketsParameters+m_DetectorMode3", m_DetectorMode3);
            info.AddValue("SweptBucketsParameters+m_ElecAttenuation", m_ElecAttenuation);
            info.AddValue("SweptBucketsParameters+m_ElecAttBypass", m_ElecAttBypass);
            info.AddValue("SweptBucketsParameters+m_FrameTrigPeriod", m_FrameTrigPeriod);
            info.AddValue("SweptBucketsParameters+m_FrameTrigSync", m_FrameTrigSync);
            info.AddValue("SweptBucketsParameters+m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce);
            info.AddValue("SweptBucketsParameters+m_GainBalanceMode", m_GainBalanceMode);
            info.AddValue("SweptBucketsParameters+m_GateHoldOffMode", m_GateHoldOffMode);
            info.AddValue("SweptBucketsParameters+m_GateHoldOff", m_GateHoldOff);
            info.AddValue("SweptBucketsParameters+m_GateDelay", m_GateDelay);
            info.AddValue("SweptBucketsParameters+m_GateDuration", m_GateDuration);
            info.AddValue("SweptBucketsParameters+m_GateLevel", m_GateLevel);
            info.AddValue("SweptBucketsParameters+m_GateMethod", m_GateMethod);
            info.AddValue("SweptBucketsParameters+m_GateSlope", m_GateSlope);
            info.AddValue("SweptBucketsParameters+m_GateSource", m_GateSource);
            info.AddValue("SweptBucketsParameters+m_GateType", m_GateType);
            info.AddValue("SweptBucketsParameters+m_IFGain", m_IFGain);
            info.AddValue("SweptBucketsParameters+m_IFWideMax", m_IFWideMax);
            info.AddValue("SweptBucketsParameters+m_IFMixACPFilter", m_IFMixACPFilter);
            info.AddValue("SweptBucketsParameters+m_LOMode", m_LOMode);
            info.AddValue("SweptBucketsParameters+m_LOBandLock", m_LOBandLock);
            info.AddValue("SweptBucketsParameters+m_MechAttenuation", m_MechAttenuation);
            info.AddValue("SweptBucketsParameters+m_NarrowBurstTrigger", m_NarrowBurstTrigger);
            info.AddValue("SweptBucketsParameters+m_NumDetectors", m_NumDetectors);
            info.AddValue("SweptBucketsParameters+m_ParkLO", m_ParkLO);
            info.AddValue("SweptBucketsParameters+m_ParkLOFrequency", m_ParkLOFrequency);
            info.AddValue("SweptBucketsParameters+m_ParkPreselector", m_ParkPreselector);
            info.AddValue("SweptBucketsParameters+m_PreSelectorOffset", m_PreSelectorOffset);
            info.AddValue("SweptBucketsParameters+m_Repeat", m_Repeat);
            info.AddValue("SweptBucketsParameters+m_ResolutionBW", m_ResolutionBW);
            info.AddValue("SweptBucketsParameters+m_RBWType", m_RBWType);
            info.AddValue("SweptBucketsParameters+m_SignalInput", m_SignalInput);
            info.AddValue("SweptBucketsParameters+m_Span", m_Span);
            info.AddValue("SweptBucketsParameters+m_SweepTime", m_SweepTime);
            info.AddValue("SweptBucketsParameters+m_TGOffset", m_TGOffset);
            info.AddValue("SweptBucketsParameters+m_TGState", m_TGState);
            info.AddValue("SweptBucketsParameters+m_Trigger1Output", m_Trigger1Output);
            info.AddValue("SweptBucketsParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
            info.AddValue("SweptBucketsParameters+m_Trigger2Output", m_Trigger2Output);
            info.AddValue("SweptBucketsParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);
            info.AddValue("SweptBucketsParameters+m_TVTriggerField", m_TVTriggerField);
            info.AddValue("SweptBucketsParameters+m_TVTriggerLine", m_TVTriggerLine);
            info.AddValue("SweptBucketsParameters+m_TVTriggerSource", m_TVTriggerSource);
            info.AddValue("SweptBucketsParameters+m_TVTriggerStandard", m_TVTriggerStandard);
            info.AddValue("SweptBucketsParameters+m_TriggerDelay", m_TriggerDelay);
            info.AddValue("SweptBucketsParameters+m_TriggerDelayMode", m_TriggerDelayMode);
            info.AddValue("SweptBucketsParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh);
            info.AddValue("SweptBucketsParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow);
            info.AddValue("SweptBucketsParameters+m_TriggerHoldoff", m_TriggerHoldoff);
            info.AddValue("SweptBucketsParameters+m_TriggerHoldoffMode", m_TriggerHoldoffMode);
            info.AddValue("SweptBucketsParameters+m_TriggerLevel", m_TriggerLevel);
            info.AddValue("SweptBucketsParameters+m_TriggerSlope", m_TriggerSlope);
            info.AddValue("SweptBucketsParameters+m_TriggerSource", m_TriggerSource);
            info.AddValue("SweptBucketsParameters+m_UpdateInterval", m_UpdateInterval);
            info.AddValue("SweptBucketsParameters+m_UseACP", m_UseACP);
            info.AddValue("SweptBucketsParameters+m_PreAmpMode", m_PreAmpMode);
            info.AddValue("SweptBucketsParameters+m_UsePreSelector", m_UsePreSelector);
            info.AddValue("SweptBucketsParameters+m_VideoBW1", m_VideoBW1);
            info.AddValue("SweptBucketsParameters+m_VideoBW2", m_VideoBW2);
            info.AddValue("SweptBucketsParameters+m_VideoBW3", m_VideoBW3);
            info.AddValue("SweptBucketsParameters+m_VBWAverageType1", m_VBWAverageType1);
            info.AddValue("SweptBucketsParameters+m_VBWAverageType2", m_VBWAverageType2);
            info.AddValue("SweptBucketsParameters+m_VBWAverageType3", m_VBWAverageType3);
            info.AddValue("SweptBucketsParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
            info.AddValue("SweptBucketsParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
            info.AddValue("SweptBucketsParameters+m_SweepAccuracyMode", m_SweepAccuracyMode);

            // A group skipped here is absent from the stream, so the next reader takes that
            // group's defaults. The interface names are passed as plain strings, so renaming an
            // interface does not change them.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams1"))
            {
                // The group is written whole or not at all, matching the all-or-nothing read on
                // the other side.
                info.AddValue("SweptBucketsParameters+m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh);
                info.AddValue("SweptBucketsParameters+m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams2"))
            {
                info.AddValue("SweptBucketsParameters+m_TGFrequencyStart", m_TGFrequencyStart);
                info.AddValue("SweptBucketsParameters+m_TGFrequencyStop", m_TGFrequencyStop);
                info.AddValue("SweptBucketsParameters+m_TGAmplitudeStart", m_TGAmplitudeStart);
                info.AddValue("SweptBucketsParameters+m_TGAmplitudeStop", m_TGAmplitudeStop);
                info.AddValue("SweptBucketsParameters+m_TGTriggerSource", m_TGTriggerSource);
                // m_TGSelectedSource is added as an object, null included. The reader casts
                // whatever comes back to CompatibleSource.
                info.AddValue("SweptBucketsParameters+m_TGSelectedSource", m_TGSelectedSource);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams3"))
            {
                // The array is written as one value, whether null or empty. A null written here
                // comes back as null and completes group 3 on reading, unlike the empty array used
                // when the group is absent.
                info.AddValue("SweptBucketsParameters+m_HWAccListSweepConfig", m_HWAccListSweepConfig);
                info.AddValue("SweptBucketsParameters+m_GateRecoveryMode", m_GateRecoveryMode);
                info.AddValue("SweptBucketsParameters+m_GateRecovery", m_GateRecovery);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams4"))
            {
                info.AddValue("SweptBucketsParameters+m_GateCompensationMode", m_GateCompensationMode);
                info.AddValue("SweptBucketsParameters+m_ForceFrameTrigSync", m_ForceFrameTrigSync);
            }
            // ResourceHandle is saved with the rest of group 5 and is also part of Equals and
            // GetHashCode.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams5"))
            {
                info.AddValue("SweptBucketsParameters+m_NoiseCorrectionOn", m_NoiseCorrectionOn);
                info.AddValue("SweptBucketsParameters+m_ResourceHandle", m_ResourceHandle);
                info.AddValue("SweptBucketsParameters+m_AuxIFOutType", m_AuxIFOutType);
                info.AddValue("SweptBucketsParameters+m_ArbIFOutFreq", m_ArbIFOutFreq);
                info.AddValue("SweptBucketsParameters+m_AnalogOutType", m_AnalogOutType);
                info.AddValue("SweptBucketsParameters+m_ScaleType", m_ScaleType);
                info.AddValue("SweptBucketsParameters+m_ScalePerDiv", m_ScalePerDiv);
                info.AddValue("SweptBucketsParameters+m_RefLevel", m_RefLevel);
            }
            // SweepIdentifier is saved with group 6 even though Equals and GetHashCode ignore it.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams6"))
            {
                info.AddValue("SweptBucketsParameters+m_SweepIdentifier", m_SweepIdentifier);
                info.AddValue("SweptBucketsParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
                info.AddValue("SweptBucketsParameters+m_LowBandSwitchBypass", m_LowBandSwitchBypass);
                info.AddValue("SweptBucketsParameters+m_MechanicalAttenuatorBypass", m_MechanicalAttenuatorBypass);
                info.AddValue("SweptBucketsParameters+m_RelativeWBBurstTrigger", m_RelativeWBBurstTrigger);
                info.AddValue("SweptBucketsParameters+m_RelativeWBBurstTriggerPeakHoldTime", m_RelativeWBBurstTriggerPeakHoldTime);
                info.AddValue("SweptBucketsParameters+m_YtfLowNoise", m_YtfLowNoise);
                info.AddValue("SweptBucketsParameters+m_NoiseFactorBucketsRequested", m_NoiseFactorBucketsRequested);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams7"))
            {
                info.AddValue("SweptBucketsParameters+m_NoiseCorrectionLimit", m_NoiseCorrectionLimit);
            }
            // DataMarshallingObject is saved here, but Equals, GetHashCode, ToString and
            // ParsePropertyFromString all leave it out.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams8"))
            {
                info.AddValue("SweptBucketsParameters+m_DataFormat", m_DataFormat);
                // A null DataMarshallingObject is written as null. Because the key is present, the
                // reader keeps that null rather than building a fresh object.
                info.AddValue("SweptBucketsParameters+m_DataMarshallingObject", m_DataMarshallingObject);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams9"))
            {
                info.AddValue("SweptBucketsParameters+m_InternalTGState", this.m_InternalTGState);
                info.AddValue("SweptBucketsParameters+m_TGRFOn", this.m_TGRFOn);
                info.AddValue("SweptBucketsParameters+m_InternalTGBandLock", this.m_InternalTGBandLock);
                info.AddValue("SweptBucketsParameters+m_GateGlitchMaskHigh", this.m_GateGlitchMaskHigh);
                info.AddValue("SweptBucketsParameters+m_GateGlitchMaskLow", this.m_GateGlitchMaskLow);
            }

            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams10"))
            {
                info.AddValue("SweptBucketsParameters+m_StripChartMode", this.m_StripChartMode);
                info.AddValue("SweptBucketsParameters+m_EMIDetInitialSettlingMode", this.m_EMIDetInitialSettlingMode);
                info.AddValue("SweptBucketsParameters+m_UseRFPreselector", this.m_UseRFPreselector);
                info.AddValue("SweptBucketsParameters+m_RFPresel_BandLock", this.m_RFPresel_BandLock);
                info.AddValue("SweptBucketsParameters+m_RFPresel_CalPath", this.m_RFPresel_CalPath);
                info.AddValue("SweptBucketsParameters+m_RFPresel_FilterTuningFrequency", this.m_RFPresel_FilterTuningFrequency);
                info.AddValue("SweptBucketsParameters+m_RFPresel_DDSFrequency", this.m_RFPresel_DDSFrequency);
                info.AddValue("SweptBucketsParameters+m_RFPreselStepMode", this.m_RFPreselStepMode);
                info.AddValue("SweptBucketsParameters+m_InternalTGTemperatureGainSwitch", this.m_InternalTGTemperatureGainSwitch);
                info.AddValue("SweptBucketsParameters+m_InternalTGDACValue", this.m_InternalTGDACValue);
                info.AddValue("SweptBucketsParameters+m_InternalTGAttenuatorValue", this.m_InternalTGAttenuatorValue);
                info.AddValue("SweptBucketsParameters+m_InternalTGBridgeChannel", this.m_InternalTGBridgeChannel);
                info.AddValue("SweptBucketsParameters+m_ManualTrackDelayTime", this.m_ManualTrackDelayTime);
                info.AddValue("SweptBucketsParameters+m_ImageShiftMixing", this.m_ImageShiftMixing);
                // MixerSetup is written as an object. A null here comes back as null and the
                // reader keeps it, while an absent group gives a fresh MixerSetup instead.
                info.AddValue("SweptBucketsParameters+m_MixerSetup", this.m_MixerSetup);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams11"))
            {
                info.AddValue("SweptBucketsParameters+m_UseExternalSwitchBox", this.m_UseExternalSwitchBox);
                info.AddValue("SweptBucketsParameters+m_ExternalRxInSwitch", this.m_ExternalRxInSwitch);
                info.AddValue("SweptBucketsParameters+m_ExternalRxPreampOn", this.m_ExternalRxPreampOn);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams12"))
            {
                info.AddValue("SweptBucketsParameters+m_CompensateZeroSpanTriggerDelay", this.m_CompensateZeroSpanTriggerDelay);
                info.AddValue("SweptBucketsParameters+m_TransceiverMode", this.m_TransceiverMode);
                info.AddValue("SweptBucketsParameters+m_UserPortDirection", this.m_UserPortDirection);
                info.AddValue("SweptBucketsParameters+m_CustomUserPortLine", this.m_CustomUserPortLine);
                info.AddValue("SweptBucketsParameters+m_CustomUserPortEnabled", this.m_CustomUserPortEnabled);
                info.AddValue("SweptBucketsParameters+m_ProtectiveEarthMode", this.m_ProtectiveEarthMode);
                info.AddValue("SweptBucketsParameters+m_HighPassFilterMode", this.m_HighPassFilterMode);
                info.AddValue("SweptBucketsParameters+m_LISNType", this.m_LISNType);
                info.AddValue("SweptBucketsParameters+m_UserPortLine", this.m_UserPortLine);
            }

            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams13"))
            {
                info.AddValue("SweptBucketsParameters+m_DiagnosticMode", this.m_DiagnosticMode);
                info.AddValue("SweptBucketsParameters+m_UserPort1Direction", this.m_UserPort1Direction);
                info.AddValue("SweptBucketsParameters+m_UserPort2Direction", this.m_UserPort2Direction);
                info.AddValue("SweptBucketsParameters+m_Transceiver1Mode", this.m_Transceiver1Mode);
                info.AddValue("SweptBucketsParameters+m_Transceiver2Mode", this.m_Transceiver2Mode);
                info.AddValue("SweptBucketsParameters+m_IOBCustomOutput", this.m_IOBCustomOutput);
                info.AddValue("SweptBucketsParameters+m_StimulusResponse", this.m_StimulusResponse);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams14"))
            {
                info.AddValue("SweptBucketsParameters+m_VarPreampGain", this.m_VarPreampGain);
                info.AddValue("SweptBucketsParameters+m_FeElectAttenuation", this.m_FeElectAttenuation);
                info.AddValue("SweptBucketsParameters+m_AutoFeGainMode", this.m_AutoFeGainMode);
                info.AddValue("SweptBucketsParameters+m_AutoFeGain", this.m_AutoFeGain);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams15"))
            {
                info.AddValue("SweptBucketsParameters+m_AutoSweepTime", this.m_AutoSweepTime);
            }
            // m_FrontEndSetup may be null. A null value is stored under the key and read back as
            // null.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams16"))
            {
                info.AddValue("SweptBucketsParameters+m_FrontEndSetup", this.m_FrontEndSetup);
                info.AddValue("SweptBucketsParameters+m_SetupOnly", this.m_SetupOnly);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams17"))
            {
                info.AddValue("SweptBucketsParameters+m_IFGainOffset", this.m_IFGainOffset);
                
                info.AddValue("SweptBucketsParameters+m_PxiTriggerOutputIndex", this.m_PxiTriggerOutputIndex);
                info.AddValue("SweptBucketsParameters+m_PxiTriggerOutput", this.m_PxiTriggerOutput);
                info.AddValue("SweptBucketsParameters+m_PxiTriggerOutputPolarity", this.m_PxiTriggerOutputPolarity);
            }
            // Saves the list object as it stands, whatever its concrete type.
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams18"))
            {
                info.AddValue("SweptBucketsParameters+m_ImageProtect", this.m_ImageProtect);
                info.AddValue("SweptBucketsParameters+m_SoftwareImageSuppressionInfo", this.m_SoftwareImageSuppressionInfo);
                info.AddValue("SweptBucketsParameters+m_SecondInputAttenuation", this.m_SecondInputAttenuation);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams19"))
            {
                info.AddValue("SweptBucketsParameters+m_ImageShiftType", this.m_ImageShiftType);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams20"))
            {
                info.AddValue("SweptBucketsParameters+m_SoftwarePreselectedBandwidth", this.m_SoftwarePreselectedBandwidth);
            }
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ISweptBucketsParams21"))
            {
                info.AddValue("SweptBucketsParameters+m_RFPresel_Filter_Selection", this.m_RFPresel_Filter_Selection);
            }
        }
    }
}
