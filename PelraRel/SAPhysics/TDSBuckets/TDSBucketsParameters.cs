/*
 * Holds one complete set of measurement settings, covering front end, preselector, detectors,
 * meter, monitor spectrum and capture layout, as a mutable value object, and moves it between
 * three forms. Properties read and write protected fields directly, and Equals, GetHashCode and
 * Clone treat those fields together as the object's value. ToString writes one Name=value line per
 * property, and ParsePropertyFromString applies one name and value at a time, with nested objects
 * and arrays folded onto one line. Binary serialization writes keyed entries after the base
 * class's own, and the load constructor reads them back, tolerating streams that lack the two
 * optional groups.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PelraRel.Physics;
using System.ComponentModel;

namespace PelraRel.SAPhysics.TDSBuckets
{
    /// <summary>
    /// Settings record for one time-domain spectrum run, grouped by Category attributes for display
    /// in a property grid. It serves as its own ITDSBucketsParams, ITDSBucketsParams1 and
    /// ITDSBucketsParams2. The matching properties return the instance itself, or null after
    /// loading data that lacked the optional entries. Each feature lists the fields separately, so
    /// a new field must be added by hand to Equals, GetHashCode, ParsePropertyFromString, ToString,
    /// the serialization constructor and GetObjectData. If the field is a mutable reference, it
    /// must also be copied in Clone.
    /// </summary>
    [Serializable()]
    public class TDSBucketsParameters : PelraRel.Physics.PhysicsParameters, ITDSBucketsParams2, System.Runtime.Serialization.ISerializable
    {
        #region Data

        /// <summary>
        /// Always this instance; there is no setter, and both constructors assign it.
        /// </summary>
        protected ITDSBucketsParams m_TDSBucketsParams;

        /// <summary>
        /// These fields hold the settings themselves. Equals, GetHashCode, ToString and
        /// ParsePropertyFromString reach them through the virtual properties, while GetObjectData
        /// and the load constructor read and write the fields directly. A subclass that overrides a
        /// getter therefore changes equality, hashing and the text form, but not what binary
        /// serialization stores or restores. New settings follow the same split: a property for the
        /// first group of methods and the field itself for the second.
        /// </summary>
        protected bool m_CustomUserPortEnabled;
        /// <summary>
        /// Used exactly as given, with no range applied anywhere in this class. ToString writes it
        /// with the current culture and Int32.Parse reads it back with the current culture, so a
        /// value such as -5 survives the text round trip when both steps run under the same
        /// culture. Binary serialization stores the raw int, which does not depend on culture at
        /// all.
        /// </summary>
        protected int m_IOBCustomOutput;
        protected bool m_DiagnosticMode;
        /// <summary>
        /// The two transceiver modes are separate fields of one enum type. Equals compares them
        /// position by position, so exchanging the values of transceiver 1 and transceiver 2 gives
        /// an unequal object. GetHashCode XORs both, so the exchanged pair still produces the same
        /// hash. Equal hashes are allowed for unequal objects, so hash-based lookups still work,
        /// but such pairs collide.
        /// </summary>
        protected LISNTransceiverMode m_Transceiver1Mode;
        protected LISNTransceiverMode m_Transceiver2Mode;
        protected LISNUserPortDirection m_UserPort1Direction;
        protected LISNUserPortDirection m_UserPort2Direction;
        /// <summary>
        /// The matching property has the same name as its enum type. C# resolves the name by
        /// context, so inside this class typeof(LISNType) and the cast in ParsePropertyFromString
        /// name the enum, while this.LISNType names the property. The same holds for UserPortLine,
        /// DataFormat, LOMode, PreAmpMode, SignalInput, ExternalReferenceLockBWType and
        /// RFPresel_Filter_Selection, whose properties also carry their type's name.
        /// </summary>
        protected LISNType m_LISNType;
        protected UserPortLine m_UserPortLine;
        protected LISNPEarth m_ProtectiveEarthMode;
        protected bool m_HighPassFilterMode;
        protected bool m_NoiseCorrectionOn;
        /// <summary>
        /// Kept apart from the length of m_TDSDetectorInfoConfig. No code in this class sets one
        /// from the other, so a count of 3 can sit beside an array of 5 elements. Equals and
        /// GetHashCode treat the count and the array as separate settings, and
        /// ParsePropertyFromString updates whichever one the given name selects without touching
        /// the other.
        /// </summary>
        protected int m_NumDetectors;
        protected int m_NumIterations;
        /// <summary>
        /// The element objects are shared with whoever passed the array to the setter, since the
        /// setter keeps the reference. GetObjectData stores the array as one object in the graph,
        /// so a binary save succeeds only if the formatter can serialize every non-null element as
        /// well. Clone is the one method here that gives an instance its own elements.
        /// </summary>
        protected TDSDetectorInfo[] m_TDSDetectorInfoConfig;
        /// <summary>
        /// The meter fields from here to m_UseMeterBinIndex are independent. Nothing in this class
        /// clears or adjusts one when another changes, so MeterBinIndex keeps its value while
        /// UseMeterBinIndex is false. A disabled meter still carries, compares and serializes its
        /// engine and demodulation choices.
        /// </summary>
        protected bool m_MeterEnabled;
        protected TDSEngine m_MeterTDSEngineSelection;
        protected DemodType m_DemodTypeSelection;
        protected bool m_DemodEnabled;
        protected int m_MeterBinIndex;
        protected int m_MeterMeasCount;
        protected bool m_UseMeterBinIndex;
        /// <summary>
        /// May be null. Equals tells null apart from an empty string, but ToString writes both as
        /// nothing after '=', and ParsePropertyFromString turns that back into null. Binary
        /// serialization, by contrast, stores the string itself, so an empty string comes back
        /// empty after a save and load, and only the text form merges the two.
        /// </summary>
        protected String m_DataSourceLocation;
        protected DataSource.LocationType m_DataSourceLocationType;
        protected DataSource.SimulationType m_DataSourceSimulationType;
        /// <summary>
        /// Its run-time class decides what Equals, GetHashCode and ToString produce for it.
        /// ParsePropertyFromString does not reuse the held object but stores whatever
        /// IFrontEndSetup.Parse returns. The binary form records the object with its own class, so
        /// the load constructor restores that class rather than a general one.
        /// </summary>
        protected SAPhysics.PowerRanging.IFrontEndSetup m_FrontEndSetup;
        /// <summary>
        /// Plain stored values. No method here derives AutoFeGain from AutoFeGainMode or sets
        /// m_AutoAttenuator from either, so any combination is compared, written and serialized
        /// exactly as held. For example, AutoFeGainMode false with AutoFeGain 12.5 stays that way
        /// through Clone, a text round trip and a binary save.
        /// </summary>
        protected bool m_AutoAttenuator;
        protected double m_AutoFeGain;
        protected bool m_AutoFeGainMode;
        protected DataFormat m_DataFormat;
        /// <summary>
        /// This field is serialized and copied by Clone, but left out of Equals, GetHashCode and
        /// the text form. Two instances that differ only here compare equal.
        /// </summary>
        protected SAPhysics.DataMarshalling.DataMarshallingObject m_DataMarshallingObject;
        protected bool m_DCCoupled;
        /// <summary>
        /// The coupling and bypass flags are stored beside the attenuation values without
        /// cross-checks. ElecAttBypass set to true does not zero ElecAttenuation, and
        /// MechanicalAttenuatorBypass does not affect MechAttenuation. Each keeps, compares and
        /// serializes its own value, so two objects with the bypass on but different attenuations
        /// compare unequal.
        /// </summary>
        protected bool m_ElecAttBypass;
        /// <summary>
        /// Like every double setting, compared with == in Equals. A NaN here makes Equals return
        /// false even when an object is compared with itself, because NaN == NaN is false. The same
        /// holds for each of the other double fields, so an object holding a NaN never finds itself
        /// in a hash-based collection by equality.
        /// </summary>
        protected double m_ElecAttenuation;
        protected double m_ExternalReferenceFrequency;
        protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;
        protected double m_FeElectAttenuation;
        protected bool m_LoDithering;
        protected LOMode m_LOMode;
        protected bool m_MechanicalAttenuatorBypass;
        protected double m_MechAttenuation;
        protected PreAmpMode m_PreAmpMode;
        /// <summary>
        /// Compared with Guid ==, which checks all sixteen bytes, and hashed with Guid.GetHashCode.
        /// Two handles that differ in a single byte therefore count as different settings. The Guid
        /// is a value type, so Clone copies it with the rest of the memberwise copy and no extra
        /// step is needed.
        /// </summary>
        protected Guid m_ResourceHandle;
        protected double m_RFGain;
        protected double m_SecondInputAttenuation;
        protected bool m_SetupOnly;
        protected SignalInput m_SignalInput;
        protected bool m_UsePreSelector;
        protected double m_VarPreampGain;
        protected RFPresel_CalPathEnum m_RFPresel_CalPath;
        /// <summary>
        /// No method here converts or scales this value. The number set through the property is the
        /// number compared, hashed, written and serialized. Equals compares it exactly, so two
        /// values produced by different arithmetic for the same frequency can still compare
        /// unequal.
        /// </summary>
        protected double m_RFPresel_DDSFrequency;
        protected RFPresel_Filter_Selection m_RFPresel_Filter_Selection;
        /// <summary>
        /// Handled exactly like m_TDSDetectorInfoConfig. Equals keeps null, empty and null-element
        /// cases apart, GetHashCode XORs the non-null elements, ToString folds the array onto one
        /// text line, and Clone copies it element by element. A change to one array's handling
        /// normally has to be made to the other as well.
        /// </summary>
        protected TDSChunkInfo[] m_TDSChunkInfoConfig;
        /// <summary>
        /// ContinuousCaptureCount is not tied to the length of m_ContinuousBinsIndex, and
        /// m_UseContinuousBins does not require the array to be non-null. A new instance has the
        /// flags false, the count 0 and the array null. No method here rejects a state where bins
        /// are in use but the array is null.
        /// </summary>
        protected bool m_ContinuousCaptureEnable;
        protected int m_ContinuousCaptureCount;
        protected bool m_UseContinuousBins;
        /// <summary>
        /// Held by reference: the getter returns this array itself, and the setter stores the
        /// caller's array without copying it.
        /// </summary>
        protected int[] m_ContinuousBinsIndex;
        /// <summary>
        /// Monitor spectrum settings. None is checked against another, so an FFT size of 0 or a
        /// bins-per-RBW of -1 is stored, compared, written and serialized unchanged.
        /// MonitorSpectrumRBW is not derived from the FFT size or the center frequency. Each value
        /// is set and read on its own.
        /// </summary>
        protected double m_MonitorSpectrumCenterFrequency;
        protected bool m_MonitorSpectrumEnable;
        protected TDSEngine m_MonitorSpectrumTDSEngineSelection;
        protected int m_MonitorSpectrumFFTSize;
        protected double m_MonitorSpectrumRBW;
        protected int m_MonitorSpectrumNumberOfBinsPerRBW;
        /// <summary>
        /// Refers to this instance when FrequencyReferenceSource is available. It is null when
        /// deserialized data lacked that entry.
        /// </summary>
        protected ITDSBucketsParams1 m_TDSBucketsParams1;
        /// <summary>
        /// Always compared, hashed and written to text. GetObjectData writes it only when the base
        /// class's interface checker reports ITDSBucketsParams1. A new instance holds the enum's
        /// zero value here, while a load that lacks the key sets InternalFrequencyReference
        /// instead.
        /// </summary>
        protected FrequencyReferenceType m_FrequencyReferenceSource;
        /// <summary>
        /// Refers to this instance when TDSDetectorNoDelayEnabled and PreSelectorOffset are
        /// available. It is null when deserialized data lacked them.
        /// </summary>
        protected ITDSBucketsParams2 m_TDSBucketsParams2;
        /// <summary>
        /// Written to a binary stream together with m_PreSelectorOffset under one interface check,
        /// and read back in one try block. Equals, GetHashCode and ToString include it in every
        /// case, whether or not the second view is present. A text round trip therefore carries it
        /// even where a binary save would leave it out.
        /// </summary>
        protected bool m_TDSDetectorNoDelayEnabled;
        /// <summary>
        /// 0.0 on a new instance and after a load that lacked the entry. A stored offset of exactly
        /// 0.0 therefore cannot be told apart from a missing one by value alone. The
        /// TDSBucketsParams2 view being null or not is the only sign in this class of which case
        /// applies.
        /// </summary>
        protected double m_PreSelectorOffset;
   

        #endregion


        #region Public properties

        /// <summary>
        /// Returns this instance through the base interface. It is never null.
        /// </summary>
        public ITDSBucketsParams TDSBucketsParams
        {
            // No setter exists, and only the constructors assign the field. The value seen here is
            // set once during construction and not changed by any property setter or by
            // ParsePropertyFromString.
            get { return this.m_TDSBucketsParams; }
        }

        /// <summary>
        /// Category only groups the property in a property grid. These setters, like all the others
        /// here, store the value exactly as given, with no range or consistency checks.
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual bool CustomUserPortEnabled { get { return m_CustomUserPortEnabled; } set { m_CustomUserPortEnabled = value; } }
        /// <summary>
        /// Every property in this group, like the rest of the class, is virtual.
        /// ParsePropertyFromString assigns through these properties rather than the fields, so a
        /// subclass override of a setter also sees values that arrive from the text form. Values
        /// that arrive from binary serialization go straight to the fields instead.
        /// </summary>
        [Category("RF Presel IOB")]
        public virtual int IOBCustomOutput { get { return m_IOBCustomOutput; } set { m_IOBCustomOutput = value; } }
        [Category("RF Presel IOB")]
        public virtual bool DiagnosticMode { get { return m_DiagnosticMode; } set { m_DiagnosticMode = value; } }
        [Category("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver1Mode { get { return m_Transceiver1Mode; } set { m_Transceiver1Mode = value; } }
        [Category("RF Presel IOB")]
        public virtual LISNTransceiverMode Transceiver2Mode { get { return m_Transceiver2Mode; } set { m_Transceiver2Mode = value; } }
        [Category("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort1Direction { get { return m_UserPort1Direction; } set { m_UserPort1Direction = value; } }
        [Category("RF Presel IOB")]
        public virtual LISNUserPortDirection UserPort2Direction { get { return m_UserPort2Direction; } set { m_UserPort2Direction = value; } }
        [Category("RF Presel IOB")]
        public virtual LISNType LISNType { get { return m_LISNType; } set { m_LISNType = value; } }
        [Category("RF Presel IOB")]
        public virtual UserPortLine UserPortLine { get { return m_UserPortLine; } set { m_UserPortLine = value; } }
        [Category("RF Presel IOB")]
        public virtual LISNPEarth ProtectiveEarthMode { get { return m_ProtectiveEarthMode; } set { m_ProtectiveEarthMode = value; } }
        [Category("RF Presel IOB")]
        public virtual bool HighPassFilterMode { get { return m_HighPassFilterMode; } set { m_HighPassFilterMode = value; } }

        /// <summary>
        /// The count properties in this group are ints with no lower bound here. Zero detectors or
        /// zero iterations are stored, compared and serialized like any other value. Setting
        /// NumDetectors does not resize TDSDetectorInfoConfig, and setting the array does not
        /// update the count.
        /// </summary>
        [Category("TimeDomain")]
        public virtual bool NoiseCorrectionOn { get { return m_NoiseCorrectionOn; } set { m_NoiseCorrectionOn = value; } }
        [Category("TimeDomain")]
        public virtual int NumDetectors { get { return m_NumDetectors; } set { m_NumDetectors = value; } }
        [Category("TimeDomain")]
        public virtual int NumIterations { get { return m_NumIterations; } set { m_NumIterations = value; } }
        /// <summary>
        /// The array is handed out and stored by reference. Changing an element through it changes
        /// this object's settings, its hash code and its equality with other instances.
        /// </summary>
        [Category("TimeDomain")]
        public virtual TDSDetectorInfo[] TDSDetectorInfoConfig { get { return m_TDSDetectorInfoConfig; } set { m_TDSDetectorInfoConfig = value; } }

        /// <summary>
        /// MonSpec groups these meter settings and the monitor spectrum settings further down under
        /// one display heading. The grid merges them under that heading, while every other method
        /// in this class handles each property separately. The attribute has no effect on equality,
        /// the text form or serialization.
        /// </summary>
        [Category("MonSpec")]
        public virtual bool MeterEnabled { get { return m_MeterEnabled; } set { m_MeterEnabled = value; } }
        [Category("MonSpec")]
        public virtual TDSEngine MeterTDSEngineSelection { get { return m_MeterTDSEngineSelection; } set { m_MeterTDSEngineSelection = value; } }
        [Category("MonSpec")]
        public virtual DemodType DemodTypeSelection { get { return m_DemodTypeSelection; } set { m_DemodTypeSelection = value; } }
        [Category("MonSpec")]
        public virtual bool DemodEnabled { get { return m_DemodEnabled; } set { m_DemodEnabled = value; } }
        [Category("MonSpec")]
        public virtual int MeterBinIndex { get { return m_MeterBinIndex; } set { m_MeterBinIndex = value; } }
        [Category("MonSpec")]
        public virtual int MeterMeasCount { get { return m_MeterMeasCount; } set { m_MeterMeasCount = value; } }
        [Category("MonSpec")]
        public virtual bool UseMeterBinIndex { get { return m_UseMeterBinIndex; } set { m_UseMeterBinIndex = value; } }

        /// <summary>
        /// The location is free text, and the two types are enums nested in DataSource. No code
        /// here checks that a location is present when a particular location type is chosen, so a
        /// null location beside any location type is stored and serialized as is.
        /// </summary>
        [Category("DataSource")]
        public virtual String DataSourceLocation { get { return m_DataSourceLocation; } set { m_DataSourceLocation = value; } }
        [Category("DataSource")]
        public virtual DataSource.LocationType DataSourceLocationType { get { return m_DataSourceLocationType; } set { m_DataSourceLocationType = value; } }
        [Category("DataSource")]
        public virtual DataSource.SimulationType DataSourceSimulationType { get { return m_DataSourceSimulationType; } set { m_DataSourceSimulationType = value; } }

        [Category("Front End Ranging")]
        public virtual PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup { get { return m_FrontEndSetup; } set { m_FrontEndSetup = value; } }
        /// <summary>
        /// Properties from here down to VarPreampGain carry no Category attribute. A property grid
        /// lists them under its default "Misc" group, next to PreSelectorOffset, which names that
        /// group explicitly.
        /// </summary>
        public virtual bool AutoAttenuator { get { return m_AutoAttenuator; } set { m_AutoAttenuator = value; } }
        public virtual double AutoFeGain { get { return m_AutoFeGain; } set { m_AutoFeGain = value; } }
        public virtual bool AutoFeGainMode { get { return m_AutoFeGainMode; } set { m_AutoFeGainMode = value; } }
        public virtual DataFormat DataFormat { get { return m_DataFormat; } set { m_DataFormat = value; } }
        public virtual PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject { get { return m_DataMarshallingObject; } set { m_DataMarshallingObject = value; } }
        public virtual bool DCCoupled { get { return m_DCCoupled; } set { m_DCCoupled = value; } }
        public virtual bool ElecAttBypass { get { return m_ElecAttBypass; } set { m_ElecAttBypass = value; } }
        public virtual double ElecAttenuation { get { return m_ElecAttenuation; } set { m_ElecAttenuation = value; } }
        public virtual double ExternalReferenceFrequency { get { return m_ExternalReferenceFrequency; } set { m_ExternalReferenceFrequency = value; } }
        public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType { get { return m_ExternalReferenceLockBWType; } set { m_ExternalReferenceLockBWType = value; } }
        public virtual double FeElectAttenuation { get { return m_FeElectAttenuation; } set { m_FeElectAttenuation = value; } }
        public virtual bool LoDithering { get { return m_LoDithering; } set { m_LoDithering = value; } }
        public virtual LOMode LOMode { get { return m_LOMode; } set { m_LOMode = value; } }
        public virtual bool MechanicalAttenuatorBypass { get { return m_MechanicalAttenuatorBypass; } set { m_MechanicalAttenuatorBypass = value; } }
        public virtual double MechAttenuation { get { return m_MechAttenuation; } set { m_MechAttenuation = value; } }
        public virtual PreAmpMode PreAmpMode { get { return m_PreAmpMode; } set { m_PreAmpMode = value; } }
        public virtual Guid ResourceHandle { get { return m_ResourceHandle; } set { m_ResourceHandle = value; } }
        public virtual double RFGain { get { return m_RFGain; } set { m_RFGain = value; } }
        public virtual double SecondInputAttenuation { get { return m_SecondInputAttenuation; } set { m_SecondInputAttenuation = value; } }
        public virtual bool SetupOnly { get { return m_SetupOnly; } set { m_SetupOnly = value; } }
        public virtual SignalInput SignalInput { get { return m_SignalInput; } set { m_SignalInput = value; } }
        public virtual bool UsePreSelector { get { return m_UsePreSelector; } set { m_UsePreSelector = value; } }
        public virtual double VarPreampGain { get { return m_VarPreampGain; } set { m_VarPreampGain = value; } }

        /// <summary>
        /// The three preselector properties are independent of UsePreSelector. A filter selection,
        /// calibration path or DDS frequency is kept, compared and serialized even while
        /// UsePreSelector is false. Changing UsePreSelector leaves all three unchanged.
        /// </summary>
        [Category("RF Preselector")]
        public virtual RFPresel_CalPathEnum RFPresel_CalPath { get { return m_RFPresel_CalPath; } set { m_RFPresel_CalPath = value; } }
        [Category("RF Preselector")]
        public virtual double RFPresel_DDSFrequency { get { return m_RFPresel_DDSFrequency; } set { m_RFPresel_DDSFrequency = value; } }
        [Category("RF Preselector")]
        public virtual RFPresel_Filter_Selection RFPresel_Filter_Selection { get { return m_RFPresel_Filter_Selection; } set { m_RFPresel_Filter_Selection = value; } }


        /// <summary>
        /// Stored and returned by reference, like the detector array. Clone gives the copy its own
        /// array with cloned elements.
        /// </summary>
        [Category("TDS Buckets")]
        public virtual TDSChunkInfo[] TDSChunkInfoConfig { get { return m_TDSChunkInfoConfig; } set { m_TDSChunkInfoConfig = value; } }

        /// <summary>
        /// The three continuous-capture properties and ContinuousBinsIndex share the TDS Buckets
        /// group with TDSChunkInfoConfig, but no property reads another. Each setter changes only
        /// its own field. A caller that wants a count matching the bin list has to set both.
        /// </summary>
        [Category("TDS Buckets")]
        public virtual bool ContinuousCaptureEnable { get { return m_ContinuousCaptureEnable; } set { m_ContinuousCaptureEnable = value; } }

        [Category("TDS Buckets")]
        public virtual int ContinuousCaptureCount { get { return m_ContinuousCaptureCount; } set { m_ContinuousCaptureCount = value; } }

        [Category("TDS Buckets")]
        public virtual bool UseContinuousBins { get { return m_UseContinuousBins; } set { m_UseContinuousBins = value; } }

        /// <summary>
        /// Stored and returned by reference. ParsePropertyFromString may overwrite this array in
        /// place when the new list has the same length.
        /// </summary>
        [Category("TDS Buckets")]
        public virtual int[] ContinuousBinsIndex { get { return m_ContinuousBinsIndex; } set { m_ContinuousBinsIndex = value; } }

        /// <summary>
        /// Like the other doubles, a center frequency set here is compared exactly in Equals. A
        /// value computed by arithmetic may therefore compare unequal to one entered directly.
        /// Example: 0.1 + 0.2 gives 0.30000000000000004, which is not == 0.3, so two otherwise
        /// identical objects would be unequal.
        /// </summary>
        [Category("MonSpec")]
        public virtual double MonitorSpectrumCenterFrequency { get { return m_MonitorSpectrumCenterFrequency; } set { m_MonitorSpectrumCenterFrequency = value; } }
        [Category("MonSpec")]
        public virtual bool MonitorSpectrumEnable { get { return m_MonitorSpectrumEnable; } set { m_MonitorSpectrumEnable = value; } }
        [Category("MonSpec")]
        public virtual TDSEngine MonitorSpectrumTDSEngineSelection { get { return m_MonitorSpectrumTDSEngineSelection; } set { m_MonitorSpectrumTDSEngineSelection = value; } }
        [Category("MonSpec")]
        public virtual int MonitorSpectrumFFTSize { get { return m_MonitorSpectrumFFTSize; } set { m_MonitorSpectrumFFTSize = value; } }
        [Category("MonSpec")]
        public virtual double MonitorSpectrumRBW { get { return m_MonitorSpectrumRBW; } set { m_MonitorSpectrumRBW = value; } }
        [Category("MonSpec")]
        public virtual int MonitorSpectrumNumberOfBinsPerRBW { get { return m_MonitorSpectrumNumberOfBinsPerRBW; } set { m_MonitorSpectrumNumberOfBinsPerRBW = value; } }

        /// <summary>
        /// Null when this object was deserialized from data without the FrequencyReferenceSource
        /// entry. FrequencyReferenceSource then holds the internal-reference default.
        /// </summary>
        public ITDSBucketsParams1 TDSBucketsParams1
        {
            // Only the two constructors assign the field. Setting FrequencyReferenceSource through
            // its property or through ParsePropertyFromString does not change it. A view that
            // loaded as null stays null even after a real value has been set.
            get { return this.m_TDSBucketsParams1; }
        }
        /// <summary>
        ///  Interface: ITDSBucketsParams1
        /// </summary>
        public virtual FrequencyReferenceType FrequencyReferenceSource { get { return m_FrequencyReferenceSource; } set { m_FrequencyReferenceSource = value; } }

        /// <summary>
        /// Null when deserialized data lacked the no-delay and preselector-offset entries. Those
        /// two properties then hold false and 0.0.
        /// </summary>
        public ITDSBucketsParams2 TDSBucketsParams2
        {
            // Only the constructors assign the field. Setting TDSDetectorNoDelayEnabled or
            // PreSelectorOffset afterwards leaves a null view null, even though the values
            // themselves change and take part in Equals and the text form.
            get { return this.m_TDSBucketsParams2; }
        }

        /// <summary>
        /// Belongs to the second interface but is shown under the TimeDomain group beside the other
        /// detector settings. The grouping has no effect on serialization, which still writes this
        /// value only under the ITDSBucketsParams2 check.
        /// </summary>
        [Category("TimeDomain")]
        public virtual bool TDSDetectorNoDelayEnabled { get { return m_TDSDetectorNoDelayEnabled; } set { m_TDSDetectorNoDelayEnabled = value; } }

        /// <summary>
        /// Named into the Misc group explicitly, which places it with the uncategorized front-end
        /// properties above. Its value is included in Equals, GetHashCode and ToString like any
        /// other double, and it is written to a binary stream only together with the no-delay flag.
        /// </summary>
        [Category("Misc")]
        public virtual double PreSelectorOffset { get { return m_PreSelectorOffset; } set { m_PreSelectorOffset = value; } }

        #endregion

      

        #region IComparable Members

        /// <summary>
        /// Example: with a and b both null the result is true. With a non-null and b null, the
        /// static Equals reaches a.Equals(null) and gets false. With two instances, the
        /// field-by-field comparison decides. No branch dereferences a null operand.
        /// </summary>
        public static bool operator==(TDSBucketsParameters obj1,TDSBucketsParameters obj2)
        {
            // Delegates to the static Equals below, so a == null and null == a work without a null
            // reference exception.
            return( Equals(obj1, obj2) );
        }
        /// <summary>
        /// Negation of ==, so the same null rules apply.
        /// </summary>
        public static bool operator !=(TDSBucketsParameters obj1, TDSBucketsParameters obj2)
        {
            // Both operands are typed TDSBucketsParameters, so obj1 == obj2 here binds to the
            // overloaded operator above, not to a reference check. Two distinct objects with
            // identical settings therefore give false here.
            return (!( obj1 == obj2 ));
        }
        /// <summary>
        /// Static Equals that hides object.Equals(object, object) for this type. Both operators
        /// rely on it for their null handling.
        /// </summary>
        public static bool Equals(object o, object o2)
        {
            // o is typed object, so this is a reference check that does not re-enter operator==.
            // Two nulls are equal; null against non-null is not.
            if (o == null)
                return o2 == null;
            // When both sides are of this type, the field-by-field instance comparison decides.
            if (o is TDSBucketsParameters && o2 is TDSBucketsParameters)
                return ((TDSBucketsParameters)o).Equals((TDSBucketsParameters)o2);
            // Mixed types fall back to o's own virtual Equals. With o of this type and o2 of
            // another, the instance Equals below returns false.
            return o.Equals(o2);
        }

        /// <summary>
        /// Field-by-field value equality over every setting except DataMarshallingObject and the
        /// three interface views, which are not compared. Doubles are compared with ==, so settings
        /// that differ only in the last bit of a frequency or gain compare unequal. Any change to
        /// the set of compared fields must be mirrored in GetHashCode, so that equal objects keep
        /// equal hash codes.
        /// </summary>
        public override bool Equals(object obj)
        {
            TDSBucketsParameters x = obj as TDSBucketsParameters;
            // obj is cast before this check. A null obj gives a null x, and the method returns
            // here before x is used.
            if (obj == null)
                return false;

            // Any non-null object of another type returns false, so x is non-null from here on.
            if (!(obj is TDSBucketsParameters))
                return false;


            // Scalar comparisons accumulate into ret and do not return early. Only a null or
            // length mismatch in one of the three arrays returns false at once.
            bool ret = true;
            // Enums compare by their underlying number, so two enum names that share a value count
            // as the same setting here. Bools compare by value. Each line only narrows ret from
            // true to false and never sets it back.
            ret &= (this.CustomUserPortEnabled == x.CustomUserPortEnabled);
            ret &= (this.IOBCustomOutput == x.IOBCustomOutput);
            ret &= (this.DiagnosticMode == x.DiagnosticMode);
            ret &= (this.Transceiver1Mode == x.Transceiver1Mode);
            ret &= (this.Transceiver2Mode == x.Transceiver2Mode);
            ret &= (this.UserPort1Direction == x.UserPort1Direction);
            ret &= (this.UserPort2Direction == x.UserPort2Direction);
            ret &= (this.LISNType == x.LISNType);
            ret &= (this.UserPortLine == x.UserPortLine);
            ret &= (this.ProtectiveEarthMode == x.ProtectiveEarthMode);
            ret &= (this.HighPassFilterMode == x.HighPassFilterMode);
            ret &= (this.NoiseCorrectionOn == x.NoiseCorrectionOn);
            ret &= (this.NumDetectors == x.NumDetectors);
            ret &= (this.NumIterations == x.NumIterations);

            // A null array never equals a non-null one, even an empty one. Null and empty are
            // distinct settings for equality.
            if ((this.TDSDetectorInfoConfig == null && x.TDSDetectorInfoConfig != null) || ((this.TDSDetectorInfoConfig != null && x.TDSDetectorInfoConfig == null)))
                return false;
            // Lengths are checked before the loop, because the loop indexes x's array with this
            // array's indices.
            if (this.TDSDetectorInfoConfig != null && (this.TDSDetectorInfoConfig.Length != x.TDSDetectorInfoConfig.Length)) return false;
            // Reached only when both arrays are non-null and of equal length, since the checks
            // above return for every other case. Inside the loop, x's array can be indexed with
            // this array's indices without going out of range.
            if (this.TDSDetectorInfoConfig != null)
            {
                for (int i = 0; i < this.TDSDetectorInfoConfig.Length; i++)
                {
                    // Elements are compared pairwise with their own Equals. The same detectors in
                    // a different order compare unequal.
                    ret &= (this.TDSDetectorInfoConfig[i] == null ? x.TDSDetectorInfoConfig[i] == null : this.TDSDetectorInfoConfig[i].Equals(x.TDSDetectorInfoConfig[i]));
                }
            }
            ret &= (this.MeterEnabled == x.MeterEnabled);
            ret &= (this.MeterTDSEngineSelection == x.MeterTDSEngineSelection);
            ret &= (this.DemodTypeSelection == x.DemodTypeSelection);
            ret &= (this.DemodEnabled == x.DemodEnabled);
            ret &= (this.MeterBinIndex == x.MeterBinIndex);
            ret &= (this.MeterMeasCount == x.MeterMeasCount);
            ret &= (this.UseMeterBinIndex == x.UseMeterBinIndex);
            // String == compares contents ordinally, and null equals only null.
            ret &= (this.DataSourceLocation == x.DataSourceLocation);
            ret &= (this.DataSourceLocationType == x.DataSourceLocationType);
            ret &= (this.DataSourceSimulationType == x.DataSourceSimulationType);
            // The setups are compared with FrontEndSetup's own Equals, and a null setup equals
            // only a null one.
            if (this.FrontEndSetup != null)
            {
                // This side's setup decides: its Equals is called with the other side's setup,
                // which may be null. The result for that null case is whatever the setup's class
                // returns. Swapping the operands can therefore change which class's Equals runs.
                ret &= (this.FrontEndSetup.Equals(x.FrontEndSetup));
            }
            else
            {
                ret &= (x.FrontEndSetup == null);
            }
            ret &= (this.AutoAttenuator == x.AutoAttenuator);
            // Exact double comparison: an AutoFeGain of 10 and one of 10.000000000000002 compare
            // unequal. No tolerance is applied to any of the doubles in this method, so values
            // meant to match must be bit-for-bit equal.
            ret &= (this.AutoFeGain == x.AutoFeGain);
            ret &= (this.AutoFeGainMode == x.AutoFeGainMode);
            ret &= (this.DataFormat == x.DataFormat);
            ret &= (this.DCCoupled == x.DCCoupled);
            ret &= (this.ElecAttBypass == x.ElecAttBypass);
            ret &= (this.ElecAttenuation == x.ElecAttenuation);
            ret &= (this.ExternalReferenceFrequency == x.ExternalReferenceFrequency);
            ret &= (this.ExternalReferenceLockBWType == x.ExternalReferenceLockBWType);
            ret &= (this.FeElectAttenuation == x.FeElectAttenuation);
            ret &= (this.LoDithering == x.LoDithering);
            ret &= (this.LOMode == x.LOMode);
            ret &= (this.MechanicalAttenuatorBypass == x.MechanicalAttenuatorBypass);
            ret &= (this.MechAttenuation == x.MechAttenuation);
            ret &= (this.PreAmpMode == x.PreAmpMode);
            ret &= (this.ResourceHandle == x.ResourceHandle);
            ret &= (this.RFGain == x.RFGain);
            ret &= (this.SecondInputAttenuation == x.SecondInputAttenuation);
            ret &= (this.SetupOnly == x.SetupOnly);
            ret &= (this.SignalInput == x.SignalInput);
            ret &= (this.UsePreSelector == x.UsePreSelector);
            ret &= (this.VarPreampGain == x.VarPreampGain);
            ret &= (this.RFPresel_CalPath == x.RFPresel_CalPath);
            ret &= (this.RFPresel_DDSFrequency == x.RFPresel_DDSFrequency);
            ret &= (this.RFPresel_Filter_Selection == x.RFPresel_Filter_Selection);

            // Same null and length rules as for the detector array.
            if ((this.TDSChunkInfoConfig == null && x.TDSChunkInfoConfig != null) || ((this.TDSChunkInfoConfig != null && x.TDSChunkInfoConfig == null)))
                return false;
            // Checked only after the null cases above have returned, so x.TDSChunkInfoConfig
            // cannot be null when its Length is read here. A null array on this side skips both
            // this check and the loop below.
            if (this.TDSChunkInfoConfig != null && (this.TDSChunkInfoConfig.Length != x.TDSChunkInfoConfig.Length)) return false;
            if (this.TDSChunkInfoConfig != null)
            {
                for (int i = 0; i < this.TDSChunkInfoConfig.Length; i++)
                {
                    ret &= (this.TDSChunkInfoConfig[i] == null ? x.TDSChunkInfoConfig[i] == null : this.TDSChunkInfoConfig[i].Equals(x.TDSChunkInfoConfig[i]));
                }
            }

            ret &= (this.ContinuousCaptureEnable == x.ContinuousCaptureEnable);
            ret &= (this.ContinuousCaptureCount == x.ContinuousCaptureCount);
            ret &= (this.UseContinuousBins == x.UseContinuousBins);

            // Same null and length rules; the int elements are then compared by value, in order.
            if ((this.ContinuousBinsIndex == null && x.ContinuousBinsIndex != null) || ((this.ContinuousBinsIndex != null && x.ContinuousBinsIndex == null)))
                return false;
            if (this.ContinuousBinsIndex != null && (this.ContinuousBinsIndex.Length != x.ContinuousBinsIndex.Length)) return false;
            if (this.ContinuousBinsIndex != null)
            {
                for (int i = 0; i < this.ContinuousBinsIndex.Length; i++)
                {
                    // Example: {1, 2} against {2, 1} compares 1 with 2 and 2 with 1, so ret
                    // becomes false, even though GetHashCode gives both arrays the same hash.
                    // Duplicates count by position, so {5, 5} equals only {5, 5}.
                    ret &= (this.ContinuousBinsIndex[i] == x.ContinuousBinsIndex[i]);
                }
            }

            ret &= (this.MonitorSpectrumCenterFrequency == x.MonitorSpectrumCenterFrequency);
            ret &= (this.MonitorSpectrumEnable == x.MonitorSpectrumEnable);
            ret &= (this.MonitorSpectrumTDSEngineSelection == x.MonitorSpectrumTDSEngineSelection);
            ret &= (this.MonitorSpectrumFFTSize == x.MonitorSpectrumFFTSize);
            ret &= (this.MonitorSpectrumRBW == x.MonitorSpectrumRBW);
            ret &= (this.MonitorSpectrumNumberOfBinsPerRBW == x.MonitorSpectrumNumberOfBinsPerRBW);
            // Compared even when one or both objects loaded without this entry. Two objects that
            // both fell back to InternalFrequencyReference on load compare equal on this setting.
            // Either of them also equals an object that really saved InternalFrequencyReference.
            ret &= (this.FrequencyReferenceSource == x.FrequencyReferenceSource);
            ret &= (this.TDSDetectorNoDelayEnabled == x.TDSDetectorNoDelayEnabled);
            ret &= (this.PreSelectorOffset == x.PreSelectorOffset);

            // True only when every scalar matched, both sides had the same null or non-null state
            // for each array, and every array element matched its counterpart at the same
            // position.
            return ret;
        }

        /// <summary>
        /// XOR of the hash of every field that Equals compares, so two equal objects always hash
        /// the same. XOR does not depend on order and cancels equal pairs. Example: NumDetectors =
        /// 4 and NumIterations = 4 together contribute 4 ^ 4 = 0. The hash changes whenever a
        /// setter runs. An instance must not be modified while it is a key in a hash table or
        /// dictionary, or it can no longer be found there.
        /// </summary>
        public override int GetHashCode()
        {
            // Starts from 0, and each term is XORed in. Example: a new instance's bools, ints and
            // doubles are false, 0 and 0.0, each of which hashes to 0. Those settings add nothing
            // until they change.
            int ret = 0;
            // Boolean.GetHashCode gives 1 for true and 0 for false, so two flags that are both
            // true cancel. Example: CustomUserPortEnabled and DiagnosticMode both true give 1 ^ 1
            // = 0, the same as both false. Many flag combinations therefore collide.
            ret ^= this.CustomUserPortEnabled.GetHashCode();
            ret ^= this.IOBCustomOutput.GetHashCode();
            ret ^= this.DiagnosticMode.GetHashCode();
            ret ^= this.Transceiver1Mode.GetHashCode();
            ret ^= this.Transceiver2Mode.GetHashCode();
            ret ^= this.UserPort1Direction.GetHashCode();
            ret ^= this.UserPort2Direction.GetHashCode();
            ret ^= this.LISNType.GetHashCode();
            ret ^= this.UserPortLine.GetHashCode();
            ret ^= this.ProtectiveEarthMode.GetHashCode();
            ret ^= this.HighPassFilterMode.GetHashCode();
            ret ^= this.NoiseCorrectionOn.GetHashCode();
            ret ^= this.NumDetectors.GetHashCode();
            ret ^= this.NumIterations.GetHashCode();
            // A null array adds nothing, so null and an empty array hash alike even though Equals
            // tells them apart.
            if (this.TDSDetectorInfoConfig != null)
            {
                // Each element's hash goes in without its position, so exchanging two detectors
                // leaves the hash unchanged even though Equals then returns false. Two identical
                // elements cancel each other in the same way the bin indices do.
                for (int i = 0; i < this.TDSDetectorInfoConfig.Length; i++)
                {
                    // Null elements are skipped. {a, null} and {a} therefore hash the same, while
                    // Equals rejects them on length.
                    if (this.TDSDetectorInfoConfig[i] != null)
                        ret ^= this.TDSDetectorInfoConfig[i].GetHashCode();
                }
            }
            ret ^= this.MeterEnabled.GetHashCode();
            ret ^= this.MeterTDSEngineSelection.GetHashCode();
            ret ^= this.DemodTypeSelection.GetHashCode();
            ret ^= this.DemodEnabled.GetHashCode();
            ret ^= this.MeterBinIndex.GetHashCode();
            ret ^= this.MeterMeasCount.GetHashCode();
            ret ^= this.UseMeterBinIndex.GetHashCode();
            // A null string contributes nothing, which stays consistent with Equals treating null
            // as equal only to null.
            if (this.DataSourceLocation != null)
            {
                // String hash codes are not guaranteed to stay the same across processes or
                // runtimes. The total returned here is suited to in-memory tables only and should
                // not be saved or compared between runs.
                ret ^= this.DataSourceLocation.GetHashCode();
            }
            ret ^= this.DataSourceLocationType.GetHashCode();
            ret ^= this.DataSourceSimulationType.GetHashCode();
            // This stays consistent with Equals only if the setup's class gives equal hashes to
            // setups its Equals calls equal. A null setup adds nothing, matching the null check in
            // Equals.
            if (this.FrontEndSetup != null)
                ret ^= this.FrontEndSetup.GetHashCode();
            ret ^= this.AutoAttenuator.GetHashCode();
            ret ^= this.AutoFeGain.GetHashCode();
            ret ^= this.AutoFeGainMode.GetHashCode();
            ret ^= this.DataFormat.GetHashCode();
            ret ^= this.DCCoupled.GetHashCode();
            ret ^= this.ElecAttBypass.GetHashCode();
            ret ^= this.ElecAttenuation.GetHashCode();
            ret ^= this.ExternalReferenceFrequency.GetHashCode();
            ret ^= this.ExternalReferenceLockBWType.GetHashCode();
            ret ^= this.FeElectAttenuation.GetHashCode();
            ret ^= this.LoDithering.GetHashCode();
            ret ^= this.LOMode.GetHashCode();
            ret ^= this.MechanicalAttenuatorBypass.GetHashCode();
            ret ^= this.MechAttenuation.GetHashCode();
            ret ^= this.PreAmpMode.GetHashCode();
            ret ^= this.ResourceHandle.GetHashCode();
            ret ^= this.RFGain.GetHashCode();
            ret ^= this.SecondInputAttenuation.GetHashCode();
            ret ^= this.SetupOnly.GetHashCode();
            ret ^= this.SignalInput.GetHashCode();
            ret ^= this.UsePreSelector.GetHashCode();
            ret ^= this.VarPreampGain.GetHashCode();
            ret ^= this.RFPresel_CalPath.GetHashCode();
            ret ^= this.RFPresel_DDSFrequency.GetHashCode();
            ret ^= this.RFPresel_Filter_Selection.GetHashCode();
            // Same element rules as the detector array: position is lost, equal elements cancel in
            // pairs, and null elements add nothing.
            if (this.TDSChunkInfoConfig != null)
            {
                for (int i = 0; i < this.TDSChunkInfoConfig.Length; i++)
                {
                    if (this.TDSChunkInfoConfig[i] != null)
                        ret ^= this.TDSChunkInfoConfig[i].GetHashCode();
                }
            }
            ret ^= this.ContinuousCaptureEnable.GetHashCode();
            ret ^= this.ContinuousCaptureCount.GetHashCode();
            ret ^= this.UseContinuousBins.GetHashCode();
            if (this.ContinuousBinsIndex != null)
            {
                for (int i = 0; i < this.ContinuousBinsIndex.Length; i++)
                {
                    // Element order is lost, and duplicates cancel. {1, 2} and {2, 1} hash the
                    // same, and {7, 7} adds nothing at all, the same as null.
                    ret ^= this.ContinuousBinsIndex[i].GetHashCode();
                }
            }
            ret ^= this.MonitorSpectrumCenterFrequency.GetHashCode();
            ret ^= this.MonitorSpectrumEnable.GetHashCode();
            ret ^= this.MonitorSpectrumTDSEngineSelection.GetHashCode();
            ret ^= this.MonitorSpectrumFFTSize.GetHashCode();
            ret ^= this.MonitorSpectrumRBW.GetHashCode();
            ret ^= this.MonitorSpectrumNumberOfBinsPerRBW.GetHashCode();
            // Included whether or not the value came from a stream, matching Equals. A loaded
            // default and an explicitly set InternalFrequencyReference therefore hash the same.
            ret ^= this.FrequencyReferenceSource.GetHashCode();
            ret ^= this.TDSDetectorNoDelayEnabled.GetHashCode();
            ret ^= this.PreSelectorOffset.GetHashCode();
            // The result changes whenever any compared property changes. That includes a change
            // made to an element of one of the arrays held by reference, even though no setter of
            // this object ran.
            return ret;
        }

        /// <summary>
        /// Sets one property from the text form written by ToString. Names are compared in full and
        /// case-sensitively. An unknown name falls through every branch and is ignored without
        /// error. Boolean.Parse, Int32.Parse, Double.Parse, Enum.Parse and new Guid throw on text
        /// they cannot read, and the property is then left unchanged. Numbers are parsed with the
        /// current culture, the same one ToString used. Example: "0,5" written where ',' is the
        /// decimal separator reads back as 5 where ',' is a group separator.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {

            // String.Compare with two arguments uses the current culture and is case-sensitive. A
            // null name compares below every literal and so matches no branch, and the call
            // returns with nothing changed. Each branch sets exactly one property and reads no
            // other.
            if (String.Compare(name, "CustomUserPortEnabled") == 0)
            {
                CustomUserPortEnabled = Boolean.Parse(val);
            }
            else
                if (String.Compare(name, "IOBCustomOutput") == 0)
                {
                    // Int32.Parse throws OverflowException for text outside the int range, such as
                    // 2147483648, and ArgumentNullException for a null val. The property keeps its
                    // old value in both cases, because the assignment never runs.
                    IOBCustomOutput = Int32.Parse(val);
                }
                else
                    if (String.Compare(name, "DiagnosticMode") == 0)
                    {
                        // Boolean.Parse accepts True and False in any letter case, with
                        // surrounding white space. 'true' and ' FALSE ' both read, while '1' and
                        // 'yes' throw FormatException and leave the flag unchanged.
                        DiagnosticMode = Boolean.Parse(val);
                    }
                    else
                        if (String.Compare(name, "Transceiver1Mode") == 0)
                        {
                            // Enum.Parse accepts the member name that ToString writes, and also a
                            // plain number. This overload is case-sensitive.
                            Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
                        }
                        else
                            if (String.Compare(name, "Transceiver2Mode") == 0)
                            {
                                // Enum.Parse also accepts a number that names no member, so '99'
                                // gives a mode with underlying value 99 without error.
                                // Enum.ToString writes such a value as its digits, so it comes
                                // back unchanged through a text round trip.
                                Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
                            }
                            else
                                if (String.Compare(name, "UserPort1Direction") == 0)
                                {
                                    UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
                                }
                                else
                                    if (String.Compare(name, "UserPort2Direction") == 0)
                                    {
                                        UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
                                    }
                                    else
                                        if (String.Compare(name, "LISNType") == 0)
                                        {
                                            LISNType = (LISNType)Enum.Parse(typeof(LISNType), val);
                                        }
                                        else
                                            if (String.Compare(name, "UserPortLine") == 0)
                                            {
                                                UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val);
                                            }
                                            else
                                                if (String.Compare(name, "ProtectiveEarthMode") == 0)
                                                {
                                                    ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val);
                                                }
                                                else
                                                    if (String.Compare(name, "HighPassFilterMode") == 0)
                                                    {
                                                        HighPassFilterMode = Boolean.Parse(val);
                                                    }
                                                    else
                                                        if (String.Compare(name, "NoiseCorrectionOn") == 0)
                                                        {
                                                            NoiseCorrectionOn = Boolean.Parse(val);
                                                        }
                                                        else
                                                            if (String.Compare(name, "NumDetectors") == 0)
                                                            {
                                                                // Parsed alone. The detector array is not resized or
                                                                // checked against the new count, so the two can
                                                                // disagree after this line.
                                                                NumDetectors = Int32.Parse(val);
                                                            }
                                                            else
                                                                if (String.Compare(name, "NumIterations") == 0)
                                                                {
                                                                    NumIterations = Int32.Parse(val);
                                                                }
                                                                else if (String.Compare(name, "TDSDetectorInfoConfig") == 0)
                                                                {
                                                                    // Blank or whitespace-only text means no array, and
                                                                    // the property becomes null. An empty array, or one
                                                                    // holding only null elements, is written by ToString
                                                                    // as "TDSDetectorInfoConfig=" and so reads back as
                                                                    // null. Equals treats null and an empty array as
                                                                    // different.
                                                                    if (val.Trim() == String.Empty)
                                                                    {
                                                                        this.TDSDetectorInfoConfig = null;
                                                                    }
                                                                    else
                                                                    {
                                                                        // Array format on one line: elements are separated
                                                                        // by ','. Within an element, properties are
                                                                        // separated by '|', each written as name&value, with
                                                                        // commas inside a value carried as '%'. Example:
                                                                        // "A&1|B&x%y,,C&2" gives three elements. The first
                                                                        // gets A = "1" and B = "x,y", the second is null,
                                                                        // and the third gets C = "2".
                                                                        String[] sa = val.Split(new char[] { ',' });
                                                                        // The property holds the new array before any
                                                                        // element is read. Example: 'A&1,' splits into two
                                                                        // entries and gives a two-element array whose second
                                                                        // slot is null. ',' alone gives two null elements,
                                                                        // which is how ToString writes a two-element array
                                                                        // of nulls. Entries are not trimmed, so a leading
                                                                        // space becomes part of the first name.
                                                                        this.TDSDetectorInfoConfig = new TDSDetectorInfo[sa.Length];
                                                                        for (int i = 0; i < sa.Length; i++)
                                                                        {
                                                                            if( sa[i] == null )
                                                                            {
                                                                                this.TDSDetectorInfoConfig[i] = null;
                                                                            }
                                                                            else
                                                                                if( sa[i].Length == 0 )
                                                                                {
                                                                                    // An empty entry between two commas stands for a
                                                                                    // null element. ToString writes nothing for a null
                                                                                    // element but still writes the separator, so null
                                                                                    // elements keep their position through a round trip.
                                                                                    this.TDSDetectorInfoConfig[i] = null;
                                                                                }
                                                                                else
                                                                                {
                                                                                    TDSDetectorInfo newVal = new TDSDetectorInfo();
                                                                                    String[] sa1 = sa[i].Split(new char[] { '|' });
                                                                                    foreach (String s1 in sa1)
                                                                                    {
                                                                                        // The name group is greedy, so it takes everything
                                                                                        // up to the last '&' in the segment. For example,
                                                                                        // "A&b&c" gives name "A&b" and value "c". Values
                                                                                        // therefore must not contain '&'. A segment with no
                                                                                        // '&' does not match and is skipped. An empty
                                                                                        // segment left by a trailing '|' is one such case.
                                                                                        Regex r = new Regex(@"(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);
                                                                                        // A segment such as '&5' does not match, because the
                                                                                        // name group needs at least one character before
                                                                                        // '&'. It is skipped in the same way as a segment
                                                                                        // with no '&'.
                                                                                        Match m = r.Match(s1);
                                                                                        if (m.Success)
                                                                                        {
                                                                                            // The IgnoreCase option has no effect here, since
                                                                                            // the pattern holds no letters. The name text is
                                                                                            // passed on with its case unchanged, and the
                                                                                            // element's own parser decides how to match it.
                                                                                            String name1 = m.Result("${name}");
                                                                                            // This undoes the ','-to-'%' substitution made by
                                                                                            // ToString. A '%' that was part of the original
                                                                                            // value also turns into ','. Values carried this way
                                                                                            // therefore must not contain '%'.
                                                                                            String val1 = m.Result("${value}").Replace("%", ",");
                                                                                            // Each name and value pair is handed to the
                                                                                            // element's own ParsePropertyFromString. The element
                                                                                            // starts from a new instance, so any property the
                                                                                            // text does not mention keeps that instance's
                                                                                            // initial value.
                                                                                            newVal.ParsePropertyFromString(name1, val1);
                                                                                        }
                                                                                    }
                                                                                    // Stored only after all of its segments are handled.
                                                                                    // If the element's parser throws, this slot and
                                                                                    // every later one stay null in the new array, which
                                                                                    // the property already holds.
                                                                                    this.TDSDetectorInfoConfig[i] = newVal;
                                                                                }
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                    if (String.Compare(name, "MeterEnabled") == 0)
                                                                    {
                                                                        MeterEnabled = Boolean.Parse(val);
                                                                    }
                                                                    else
                                                                        if (String.Compare(name, "MeterTDSEngineSelection") == 0)
                                                                        {
                                                                            MeterTDSEngineSelection = (PelraRel.Physics.TDSEngine)Enum.Parse(typeof(PelraRel.Physics.TDSEngine), val);
                                                                        }
                                                                        else
                                                                            if (String.Compare(name, "DemodTypeSelection") == 0)
                                                                            {
                                                                                DemodTypeSelection = (PelraRel.Physics.DemodType)Enum.Parse(typeof(PelraRel.Physics.DemodType), val);
                                                                            }
                                                                            else
                                                                                if (String.Compare(name, "DemodEnabled") == 0)
                                                                                {
                                                                                    DemodEnabled = Boolean.Parse(val);
                                                                                }
                                                                                else
                                                                                    if (String.Compare(name, "MeterBinIndex") == 0)
                                                                                    {
                                                                                        MeterBinIndex = Int32.Parse(val);
                                                                                    }
                                                                                    else
                                                                                        if (String.Compare(name, "MeterMeasCount") == 0)
                                                                                        {
                                                                                            MeterMeasCount = Int32.Parse(val);
                                                                                        }
                                                                                        else
                                                                                            if (String.Compare(name, "UseMeterBinIndex") == 0)
                                                                                            {
                                                                                                UseMeterBinIndex = Boolean.Parse(val);
                                                                                            }
                                                                                            else
                                                                                                if (String.Compare(name, "DataSourceLocation") == 0)
                                                                                                {
                                                                                                    // An empty value reads as null, matching ToString,
                                                                                                    // which writes nothing after '=' for null. An empty
                                                                                                    // string and null therefore both come back as null.
                                                                                                    if (val == null || val.Length == 0)
                                                                                                    {
                                                                                                        this.DataSourceLocation = null;
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        // Stored without trimming, so spaces around the
                                                                                                        // value are kept as part of the location and take
                                                                                                        // part in Equals and GetHashCode.
                                                                                                        this.DataSourceLocation = val;
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                    if (String.Compare(name, "DataSourceLocationType") == 0)
                                                                                                    {
                                                                                                        DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
                                                                                                    }
                                                                                                    else
                                                                                                        if (String.Compare(name, "DataSourceSimulationType") == 0)
                                                                                                        {
                                                                                                            DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
                                                                                                        }
                                                                                                        else
                                                                                                            if (String.Compare(name, "FrontEndSetup") == 0)
                                                                                                            {
                                                                                                                // This method does not undo the '&', '|' and '%'
                                                                                                                // substitutions that ToString applied to
                                                                                                                // FrontEndSetup. val reaches Parse in that encoded
                                                                                                                // form. For a setup that was null when written, val
                                                                                                                // is an empty string.
                                                                                                                FrontEndSetup = SAPhysics.PowerRanging.IFrontEndSetup.Parse(val);
                                                                                                            }
                                                                                                            else
                                                                                                                if (String.Compare(name, "AutoAttenuator") == 0)
                                                                                                                {
                                                                                                                    AutoAttenuator = Boolean.Parse(val);
                                                                                                                }
                                                                                                                else
                                                                                                                    if (String.Compare(name, "AutoFeGain") == 0)
                                                                                                                    {
                                                                                                                        // Double.Parse accepts the current culture's NaN and
                                                                                                                        // infinity symbols, which Double.ToString writes for
                                                                                                                        // those values, so they survive the text round trip
                                                                                                                        // under one culture. Group separators are allowed.
                                                                                                                        // Under a culture using ',' for grouping, '1,500.25'
                                                                                                                        // reads as 1500.25.
                                                                                                                        AutoFeGain = Double.Parse(val);
                                                                                                                    }
                                                                                                                    else
                                                                                                                        if (String.Compare(name, "AutoFeGainMode") == 0)
                                                                                                                        {
                                                                                                                            AutoFeGainMode = Boolean.Parse(val);
                                                                                                                        }
                                                                                                                        else
                                                                                                                            if (String.Compare(name, "DataFormat") == 0)
                                                                                                                            {
                                                                                                                                this.DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
                                                                                                                            }
                                                                                                                            else
                                                                                                                                if (String.Compare(name, "DCCoupled") == 0)
                                                                                                                                {
                                                                                                                                    DCCoupled = Boolean.Parse(val);
                                                                                                                                }
                                                                                                                                else
                                                                                                                                    if (String.Compare(name, "ElecAttBypass") == 0)
                                                                                                                                    {
                                                                                                                                        ElecAttBypass = Boolean.Parse(val);
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                        if (String.Compare(name, "ElecAttenuation") == 0)
                                                                                                                                        {
                                                                                                                                            ElecAttenuation = Double.Parse(val);
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                            if (String.Compare(name, "ExternalReferenceFrequency") == 0)
                                                                                                                                            {
                                                                                                                                                ExternalReferenceFrequency = Double.Parse(val);
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                                if (String.Compare(name, "ExternalReferenceLockBWType") == 0)
                                                                                                                                                {
                                                                                                                                                    // This Enum.Parse overload trims surrounding white
                                                                                                                                                    // space but matches names case-sensitively. A member
                                                                                                                                                    // name that differs only in letter case throws
                                                                                                                                                    // ArgumentException, and the property keeps its
                                                                                                                                                    // previous value.
                                                                                                                                                    ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
                                                                                                                                                }
                                                                                                                                                else
                                                                                                                                                    if (String.Compare(name, "FeElectAttenuation") == 0)
                                                                                                                                                    {
                                                                                                                                                        FeElectAttenuation = Double.Parse(val);
                                                                                                                                                    }
                                                                                                                                                    else
                                                                                                                                                        if (String.Compare(name, "LoDithering") == 0)
                                                                                                                                                        {
                                                                                                                                                            LoDithering = Boolean.Parse(val);
                                                                                                                                                        }
                                                                                                                                                        else
                                                                                                                                                            if (String.Compare(name, "LOMode") == 0)
                                                                                                                                                            {
                                                                                                                                                                LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
                                                                                                                                                            }
                                                                                                                                                            else
                                                                                                                                                                if (String.Compare(name, "MechanicalAttenuatorBypass") == 0)
                                                                                                                                                                {
                                                                                                                                                                    MechanicalAttenuatorBypass = Boolean.Parse(val);
                                                                                                                                                                }
                                                                                                                                                                else
                                                                                                                                                                    if (String.Compare(name, "MechAttenuation") == 0)
                                                                                                                                                                    {
                                                                                                                                                                        MechAttenuation = Double.Parse(val);
                                                                                                                                                                    }
                                                                                                                                                                    else
                                                                                                                                                                        if (String.Compare(name, "PreAmpMode") == 0)
                                                                                                                                                                        {
                                                                                                                                                                            PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
                                                                                                                                                                        }
                                                                                                                                                                        else
                                                                                                                                                                            if (String.Compare(name, "ResourceHandle") == 0)
                                                                                                                                                                            {
                                                                                                                                                                                // The Guid(string) constructor accepts the
                                                                                                                                                                                // hyphenated form that Guid.ToString() writes.
                                                                                                                                                                                ResourceHandle = new Guid(val);
                                                                                                                                                                            }
                                                                                                                                                                            else
                                                                                                                                                                                if (String.Compare(name, "RFGain") == 0)
                                                                                                                                                                                {
                                                                                                                                                                                    RFGain = Double.Parse(val);
                                                                                                                                                                                }
                                                                                                                                                                                else
                                                                                                                                                                                    if (String.Compare(name, "SecondInputAttenuation") == 0)
                                                                                                                                                                                    {
                                                                                                                                                                                        SecondInputAttenuation = Double.Parse(val);
                                                                                                                                                                                    }
                                                                                                                                                                                    else
                                                                                                                                                                                        if (String.Compare(name, "SetupOnly") == 0)
                                                                                                                                                                                        {
                                                                                                                                                                                            SetupOnly = Boolean.Parse(val);
                                                                                                                                                                                        }
                                                                                                                                                                                        else
                                                                                                                                                                                            if (String.Compare(name, "SignalInput") == 0)
                                                                                                                                                                                            {
                                                                                                                                                                                                SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
                                                                                                                                                                                            }
                                                                                                                                                                                            else
                                                                                                                                                                                                if (String.Compare(name, "UsePreSelector") == 0)
                                                                                                                                                                                                {
                                                                                                                                                                                                    UsePreSelector = Boolean.Parse(val);
                                                                                                                                                                                                }
                                                                                                                                                                                                else
                                                                                                                                                                                                    if (String.Compare(name, "VarPreampGain") == 0)
                                                                                                                                                                                                    {
                                                                                                                                                                                                        VarPreampGain = Double.Parse(val);
                                                                                                                                                                                                    }
                                                                                                                                                                                                    else if (String.Compare(name, "RFPresel_CalPath") == 0)
                                                                                                                                                                                                    {
                                                                                                                                                                                                        // The cast and typeof name the same enum, once
                                                                                                                                                                                                        // unqualified and once qualified. Enum.Parse returns
                                                                                                                                                                                                        // a boxed value of that type, which the cast
                                                                                                                                                                                                        // unboxes.
                                                                                                                                                                                                        RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_CalPathEnum), val);
                                                                                                                                                                                                    }
                                                                                                                                                                                                    else
                                                                                                                                                                                                        if (String.Compare(name, "RFPresel_DDSFrequency") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            RFPresel_DDSFrequency = Double.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "RFPresel_Filter_Selection") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(PelraRel.Physics.RFPresel_Filter_Selection), val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "TDSChunkInfoConfig") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            // Same rules and encoding as the
                                                                                                                                                                                                            // TDSDetectorInfoConfig branch: blank text gives
                                                                                                                                                                                                            // null, ',' separates elements, empty entries give
                                                                                                                                                                                                            // null elements.
                                                                                                                                                                                                            if (val.Trim() == String.Empty)
                                                                                                                                                                                                            {
                                                                                                                                                                                                                this.TDSChunkInfoConfig = null;
                                                                                                                                                                                                            }
                                                                                                                                                                                                            else
                                                                                                                                                                                                            {
                                                                                                                                                                                                                // Blank-only text was handled above. An entry of one
                                                                                                                                                                                                                // space, as in 'a&1, ', is not empty, so it becomes
                                                                                                                                                                                                                // a new element with no recognized segments and
                                                                                                                                                                                                                // keeps that class's defaults rather than becoming
                                                                                                                                                                                                                // null.
                                                                                                                                                                                                                String[] sa = val.Split(new char[] { ',' });
                                                                                                                                                                                                                // As in the detector branch, the property holds the
                                                                                                                                                                                                                // new array before the loop, so an exception part
                                                                                                                                                                                                                // way leaves the later slots null.
                                                                                                                                                                                                                this.TDSChunkInfoConfig = new TDSChunkInfo[sa.Length];
                                                                                                                                                                                                                for (int i = 0; i < sa.Length; i++)
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    if (sa[i] == null)
                                                                                                                                                                                                                    {
                                                                                                                                                                                                                        this.TDSChunkInfoConfig[i] = null;
                                                                                                                                                                                                                    }
                                                                                                                                                                                                                    else
                                                                                                                                                                                                                        if (sa[i].Length == 0)
                                                                                                                                                                                                                        {
                                                                                                                                                                                                                            this.TDSChunkInfoConfig[i] = null;
                                                                                                                                                                                                                        }
                                                                                                                                                                                                                        else
                                                                                                                                                                                                                        {
                                                                                                                                                                                                                            // Same name&value parsing as for detector entries,
                                                                                                                                                                                                                            // with the same rules for '&' and '%' inside values.
                                                                                                                                                                                                                            TDSChunkInfo newVal = new TDSChunkInfo();
                                                                                                                                                                                                                            // Segments inside one chunk entry are split at every
                                                                                                                                                                                                                            // '|'. An entry written from a two-line element text
                                                                                                                                                                                                                            // therefore gives two name&value segments, each
                                                                                                                                                                                                                            // passed to the element separately.
                                                                                                                                                                                                                            String[] sa1 = sa[i].Split(new char[] { '|' });
                                                                                                                                                                                                                            foreach (String s1 in sa1)
                                                                                                                                                                                                                            {
                                                                                                                                                                                                                                Regex r = new Regex(@"(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);
                                                                                                                                                                                                                                Match m = r.Match(s1);
                                                                                                                                                                                                                                if (m.Success)
                                                                                                                                                                                                                                {
                                                                                                                                                                                                                                    String name1 = m.Result("${name}");
                                                                                                                                                                                                                                    String val1 = m.Result("${value}").Replace("%", ",");
                                                                                                                                                                                                                                    newVal.ParsePropertyFromString(name1, val1);
                                                                                                                                                                                                                                }
                                                                                                                                                                                                                            }
                                                                                                                                                                                                                            this.TDSChunkInfoConfig[i] = newVal;
                                                                                                                                                                                                                        }
                                                                                                                                                                                                                }
                                                                                                                                                                                                            }
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "ContinuousCaptureEnable") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            ContinuousCaptureEnable = Boolean.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "ContinuousCaptureCount") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            // Parsed alone. The bin array is not resized to
                                                                                                                                                                                                            // match the count, and the count is not derived from
                                                                                                                                                                                                            // the array.
                                                                                                                                                                                                            ContinuousCaptureCount = Int32.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "UseContinuousBins") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            UseContinuousBins = Boolean.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "ContinuousBinsIndex") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            if (val.Trim() == String.Empty)
                                                                                                                                                                                                            {
                                                                                                                                                                                                                this.ContinuousBinsIndex = null;
                                                                                                                                                                                                            }
                                                                                                                                                                                                            else
                                                                                                                                                                                                            {
                                                                                                                                                                                                                // Example: '4,9,12' splits into three entries. An
                                                                                                                                                                                                                // empty val never reaches here, since blank text was
                                                                                                                                                                                                                // handled above. A single number such as '7' gives a
                                                                                                                                                                                                                // one-element array.
                                                                                                                                                                                                                String[] sa = val.Split(new char[] { ',' });
                                                                                                                                                                                                                // When the current array already has the right
                                                                                                                                                                                                                // length, it is overwritten in place rather than
                                                                                                                                                                                                                // replaced. Any caller still holding the array from
                                                                                                                                                                                                                // the ContinuousBinsIndex getter sees the new
                                                                                                                                                                                                                // values. A clone has its own copy of this array and
                                                                                                                                                                                                                // is not affected by an update on the original.
                                                                                                                                                                                                                if (ContinuousBinsIndex == null || ContinuousBinsIndex.Length != sa.Length)
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    // Example: with a current array of length 3, '4,9'
                                                                                                                                                                                                                    // allocates a new two-element array, while '4,9,12'
                                                                                                                                                                                                                    // reuses the old one and overwrites its three slots.
                                                                                                                                                                                                                    ContinuousBinsIndex = new Int32[sa.Length];
                                                                                                                                                                                                                }
                                                                                                                                                                                                                for (int i = 0; i < this.ContinuousBinsIndex.Length; i++)
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    // Entries are not trimmed here beyond what
                                                                                                                                                                                                                    // Int32.Parse allows, and each must be a plain
                                                                                                                                                                                                                    // integer. An empty entry, as in "1,,2", makes
                                                                                                                                                                                                                    // Int32.Parse throw. Elements before it have already
                                                                                                                                                                                                                    // been written, so the array is left partly updated.
                                                                                                                                                                                                                    this.ContinuousBinsIndex[i] = Int32.Parse(sa[i]);
                                                                                                                                                                                                                }
                                                                                                                                                                                                            }
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "MonitorSpectrumCenterFrequency") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            MonitorSpectrumCenterFrequency = Double.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "MonitorSpectrumEnable") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            MonitorSpectrumEnable = Boolean.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "MonitorSpectrumTDSEngineSelection") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            MonitorSpectrumTDSEngineSelection = (TDSEngine)Enum.Parse(typeof(PelraRel.Physics.TDSEngine), val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "MonitorSpectrumFFTSize") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            MonitorSpectrumFFTSize = Int32.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "MonitorSpectrumRBW") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            MonitorSpectrumRBW = Double.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "MonitorSpectrumNumberOfBinsPerRBW") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            MonitorSpectrumNumberOfBinsPerRBW = Int32.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "FrequencyReferenceSource") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            // Changes only the value. The TDSBucketsParams1 view
                                                                                                                                                                                                            // is left as it was. On an object loaded without the
                                                                                                                                                                                                            // key, the view stays null even after this line sets
                                                                                                                                                                                                            // a real value.
                                                                                                                                                                                                            FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(PelraRel.Physics.FrequencyReferenceType), val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "TDSDetectorNoDelayEnabled") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            TDSDetectorNoDelayEnabled = Boolean.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                        else if (String.Compare(name, "PreSelectorOffset") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            // Like the no-delay flag above, this leaves the
                                                                                                                                                                                                            // TDSBucketsParams2 view as it was.
                                                                                                                                                                                                            PreSelectorOffset = Double.Parse(val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                

        }

        /// <summary>
        /// Writes one "Name=value" line per property, using the same names ParsePropertyFromString
        /// matches. Renaming a property means changing both places. DataMarshallingObject and the
        /// three interface views are not written, so the text form does not carry them. Numbers and
        /// enums use ToString with the current culture. Text written under one culture can
        /// therefore read back differently under another.
        /// </summary>
        public override string ToString()
        {
            // Each line is self-contained. ParsePropertyFromString takes one name and one value
            // and reads no other property, so the lines can be applied in any order and give the
            // same settings.
            StringBuilder sb = new StringBuilder();
            // Boolean.ToString writes True or False whatever the culture, and Boolean.Parse reads
            // either back.
            sb.AppendLine("CustomUserPortEnabled=" + this.CustomUserPortEnabled.ToString());
            sb.AppendLine("IOBCustomOutput=" + this.IOBCustomOutput.ToString());
            sb.AppendLine("DiagnosticMode=" + this.DiagnosticMode.ToString());
            sb.AppendLine("Transceiver1Mode=" + this.Transceiver1Mode.ToString());
            sb.AppendLine("Transceiver2Mode=" + this.Transceiver2Mode.ToString());
            sb.AppendLine("UserPort1Direction=" + this.UserPort1Direction.ToString());
            sb.AppendLine("UserPort2Direction=" + this.UserPort2Direction.ToString());
            sb.AppendLine("LISNType=" + this.LISNType.ToString());
            sb.AppendLine("UserPortLine=" + this.UserPortLine.ToString());
            sb.AppendLine("ProtectiveEarthMode=" + this.ProtectiveEarthMode.ToString());
            sb.AppendLine("HighPassFilterMode=" + this.HighPassFilterMode.ToString());
            sb.AppendLine("NoiseCorrectionOn=" + this.NoiseCorrectionOn.ToString());
            sb.AppendLine("NumDetectors=" + this.NumDetectors.ToString());
            sb.AppendLine("NumIterations=" + this.NumIterations.ToString());
            // A null array writes no key at all, only the empty line produced by the AppendLine
            // after this block. The text therefore contains nothing that names this property for
            // ParsePropertyFromString to act on.
            if (this.TDSDetectorInfoConfig != null)
            {
                // Tracks whether a separator is due. It is set to false after the first element,
                // whether that element is null or not, so the count of commas is always one less
                // than the array length.
                bool first = true;
                sb.Append("TDSDetectorInfoConfig=");
                foreach (TDSDetectorInfo dtw in TDSDetectorInfoConfig)
                {
                    if (!first)
                    {
                        // The separator goes before every element but the first, including null
                        // elements. This keeps the element count: [a, null, b] is written as
                        // "a,,b".
                        sb.Append(",");
                    }
                    else
                    {
                        // Example: a two-element array of nulls writes 'TDSDetectorInfoConfig=,'
                        // and reads back as two null elements. A one-element array holding null
                        // writes nothing after '=' and reads back as null.
                        first = false;
                    }

                    if (dtw != null)
                    {
                        // The substitutions run in this order: '=' becomes '&', then each line
                        // break becomes '|', then ',' becomes '%'. This keeps the element's text
                        // on one line and stops it splitting into separate array entries. The
                        // element text must not already contain '&', '|' or '%', or it will not
                        // read back the same. Example: text "X=1", a line break, then "Y=a,b" is
                        // written as "X&1|Y&a%b".
                        sb.Append(dtw.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                    }
                }
            }
            // This ends the array line. When the array is null, it writes an empty line instead.
            sb.AppendLine("");
            // Scalar settings resume here, each on its own line. The array line above is closed
            // first, so the text never has two properties on one line.
            sb.AppendLine("MeterEnabled=" + this.MeterEnabled.ToString());
            sb.AppendLine("MeterTDSEngineSelection=" + this.MeterTDSEngineSelection.ToString());
            sb.AppendLine("DemodTypeSelection=" + this.DemodTypeSelection.ToString());
            sb.AppendLine("DemodEnabled=" + this.DemodEnabled.ToString());
            sb.AppendLine("MeterBinIndex=" + this.MeterBinIndex.ToString());
            sb.AppendLine("MeterMeasCount=" + this.MeterMeasCount.ToString());
            sb.AppendLine("UseMeterBinIndex=" + this.UseMeterBinIndex.ToString());
            // Null writes nothing after '=', which the parser turns back into null.
            if (this.DataSourceLocation == null)
            {
                sb.AppendLine("DataSourceLocation=");
            }
            else
            {
                // Written as is. Unlike FrontEndSetup and the array elements, no characters are
                // replaced. The parser reads the value back unchanged, apart from mapping an empty
                // value to null.
                sb.AppendLine("DataSourceLocation=" + this.DataSourceLocation);
            }
            sb.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType.ToString());
            sb.AppendLine("DataSourceSimulationType=" + this.DataSourceSimulationType.ToString());
            // Null writes an empty value. ParsePropertyFromString then passes that empty string to
            // IFrontEndSetup.Parse, so whether it becomes null again depends on Parse.
            if (this.FrontEndSetup == null)
            {
                sb.AppendLine("FrontEndSetup=");
            }
            else
            {
                // The nested setup uses the same encoding as the array elements, so it fits on one
                // line. A null setup writes nothing after '='.
                sb.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("AutoAttenuator=" + this.AutoAttenuator.ToString());
            sb.AppendLine("AutoFeGain=" + this.AutoFeGain.ToString());
            sb.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode.ToString());
            sb.AppendLine("DataFormat=" + this.DataFormat.ToString());
            sb.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
            sb.AppendLine("ElecAttBypass=" + this.ElecAttBypass.ToString());
            sb.AppendLine("ElecAttenuation=" + this.ElecAttenuation.ToString());
            sb.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
            sb.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType.ToString());
            sb.AppendLine("FeElectAttenuation=" + this.FeElectAttenuation.ToString());
            sb.AppendLine("LoDithering=" + this.LoDithering.ToString());
            sb.AppendLine("LOMode=" + this.LOMode.ToString());
            sb.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString());
            sb.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
            sb.AppendLine("PreAmpMode=" + this.PreAmpMode.ToString());
            // Guid.ToString gives the 36-character hyphenated form, which needs no encoding on
            // this line and which new Guid(string) reads back.
            sb.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
            sb.AppendLine("RFGain=" + this.RFGain.ToString());
            sb.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation.ToString());
            sb.AppendLine("SetupOnly=" + this.SetupOnly.ToString());
            sb.AppendLine("SignalInput=" + this.SignalInput.ToString());
            sb.AppendLine("UsePreSelector=" + this.UsePreSelector.ToString());
            sb.AppendLine("VarPreampGain=" + this.VarPreampGain.ToString());
            sb.AppendLine("RFPresel_CalPath=" + this.RFPresel_CalPath.ToString());
            sb.AppendLine("RFPresel_DDSFrequency=" + this.RFPresel_DDSFrequency.ToString());
            sb.AppendLine("RFPresel_Filter_Selection=" + this.RFPresel_Filter_Selection.ToString());

            // Same layout and encoding as the TDSDetectorInfoConfig block above, including the
            // empty line when the array is null.
            if (this.TDSChunkInfoConfig != null)
            {
                bool first = true;
                sb.Append("TDSChunkInfoConfig=");
                foreach (TDSChunkInfo dtw in TDSChunkInfoConfig)
                {
                    if (!first)
                    {
                        sb.Append(",");
                    }
                    else
                    {
                        first = false;
                    }

                    if (dtw != null)
                    {
                        sb.Append(dtw.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                    }
                }
            }
            sb.AppendLine("");

            sb.AppendLine("ContinuousCaptureEnable=" + this.ContinuousCaptureEnable.ToString());
            sb.AppendLine("ContinuousCaptureCount=" + this.ContinuousCaptureCount.ToString());
            sb.AppendLine("UseContinuousBins=" + this.UseContinuousBins.ToString());
            if (this.ContinuousBinsIndex == null)
            {
                // A null array writes an empty value, which ParsePropertyFromString reads back as
                // null.
                sb.AppendLine("ContinuousBinsIndex=");
            }
            else
            {
                // Example: {3, -1, 7} is written as 'ContinuousBinsIndex=3,-1,7' and reads back as
                // three entries. Duplicates are written and read back as they are, as in '5,5'.
                sb.Append("ContinuousBinsIndex=");
                for (int i = 0; i < this.ContinuousBinsIndex.Length; i++)
                {
                    // Integers are written plainly and comma-separated, without the encoding used
                    // for object arrays. An empty array writes "ContinuousBinsIndex=" and reads
                    // back as null.
                    sb.Append(((i > 0) ? "," : "") + this.ContinuousBinsIndex[i].ToString());
                }
                sb.AppendLine("");
            }
            sb.AppendLine("MonitorSpectrumCenterFrequency=" + this.MonitorSpectrumCenterFrequency.ToString());
            sb.AppendLine("MonitorSpectrumEnable=" + this.MonitorSpectrumEnable.ToString());
            sb.AppendLine("MonitorSpectrumTDSEngineSelection=" + this.MonitorSpectrumTDSEngineSelection.ToString());
            sb.AppendLine("MonitorSpectrumFFTSize=" + this.MonitorSpectrumFFTSize.ToString());
            sb.AppendLine("MonitorSpectrumRBW=" + this.MonitorSpectrumRBW.ToString());
            sb.AppendLine("MonitorSpectrumNumberOfBinsPerRBW=" + this.MonitorSpectrumNumberOfBinsPerRBW.ToString());
            // Written for every object, even one loaded without the key, so the text form always
            // carries a value here. Reading the text back sets the value but not the
            // TDSBucketsParams1 view.
            sb.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());
            sb.AppendLine("TDSDetectorNoDelayEnabled=" + this.TDSDetectorNoDelayEnabled.ToString());
            sb.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset.ToString());
            // The result ends with a line break, since the last property is written with
            // AppendLine.
            return sb.ToString();
        }
        /// <summary>
        /// return an exact copy of this object
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // MemberwiseClone creates an object of this instance's run-time type and copies every
            // field, so a subclass comes back as that subclass. Value fields are then complete.
            // The lines below replace reference fields that would otherwise be shared with the
            // source.
            TDSBucketsParameters clone = base.MemberwiseClone() as TDSBucketsParameters;

            // shallow copied? -> deep copy required
            if (this.TDSDetectorInfoConfig != null)
            {
                // A new array of the same length, so the clone's array can be reassigned or
                // changed without touching the source's array.
                clone.TDSDetectorInfoConfig = new TDSDetectorInfo[this.TDSDetectorInfoConfig.Length];
                for (int i = 0; i < this.TDSDetectorInfoConfig.Length; i++)
                {
                    // Each element is cloned through its own Clone. The new array keeps the same
                    // length and order, so the clone compares equal to the source.
                    clone.TDSDetectorInfoConfig[i] = this.TDSDetectorInfoConfig[i] == null ? null : this.TDSDetectorInfoConfig[i].Clone() as TDSDetectorInfo;
                }
            }


            // String.Clone returns the same string instance, so both objects share it. Strings
            // cannot be changed in place, so no setting changes through the other object.
            if (this.DataSourceLocation != null)
                clone.DataSourceLocation = this.DataSourceLocation.Clone() as String;
            // Copied through the marshalling object's own Clone, even though Equals ignores this
            // field.
            if (this.DataMarshallingObject != null)
                clone.DataMarshallingObject = this.DataMarshallingObject.Clone() as SAPhysics.DataMarshalling.DataMarshallingObject;
            // A null setup fails the is test and stays null from the memberwise copy. A setup that
            // does not implement ICloneable also fails it, and the clone keeps the same setup
            // object as the source.
            if (this.FrontEndSetup is ICloneable)
                clone.FrontEndSetup = (SAPhysics.PowerRanging.IFrontEndSetup)((ICloneable)this.FrontEndSetup).Clone();

            // shallow copied? -> deep copy required
            if (this.TDSChunkInfoConfig != null)
            {
                // Built the same way as the detector copy: same length and order, null slots kept
                // null, and every other element replaced by its own Clone.
                clone.TDSChunkInfoConfig = new TDSChunkInfo[this.TDSChunkInfoConfig.Length];
                for (int i = 0; i < this.TDSChunkInfoConfig.Length; i++)
                {
                    clone.TDSChunkInfoConfig[i] = this.TDSChunkInfoConfig[i] == null ? null : this.TDSChunkInfoConfig[i].Clone() as TDSChunkInfo;
                }
            }

            if (this.ContinuousBinsIndex != null)
            {
                clone.ContinuousBinsIndex = new Int32[this.ContinuousBinsIndex.Length];
                // This is a separate int array. An in-place update by ParsePropertyFromString on
                // one instance leaves the other unchanged.
                Array.Copy(this.ContinuousBinsIndex, clone.ContinuousBinsIndex, this.ContinuousBinsIndex.Length);
            }

            return clone;
        }

        #endregion


        #region Construction

        /// <summary>
        /// A new instance exposes all three interface views, each pointing at itself. Only the
        /// serialization constructor can leave TDSBucketsParams1 or TDSBucketsParams2 null.
        /// </summary>
        public TDSBucketsParameters()
        {
            // The base class's parameterless constructor runs first. Every setting field keeps its
            // type default: false, 0, 0.0, the enum's zero value, and null for the string, the
            // setup, the marshalling object and the three arrays.
            this.m_TDSBucketsParams = this;


            this.m_TDSBucketsParams1 = this;
           
            this.m_TDSBucketsParams2 = this;
        }

        /// <summary>
        /// This is the deserialization constructor. Every key read before the try blocks is
        /// required: GetValue throws if one is missing and the whole object fails to load. Only the
        /// two try blocks at the end tolerate missing keys. The interface views are set here rather
        /// than read from the stream, because GetObjectData never writes them.
        /// </summary>
        public TDSBucketsParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // This view has no optional data behind it, so after loading it is never null. The
            // other two views are set further down, depending on what the stream holds.
            this.m_TDSBucketsParams = this;

            // The key strings from here on must match those in GetObjectData character for
            // character. The cast types must also match what was stored there.
            m_CustomUserPortEnabled = (Boolean)info.GetValue("TDSBucketsParameters+m_CustomUserPortEnabled", typeof(System.Boolean));
            // GetValue converts the stored value to the requested type when they differ and throws
            // if it cannot. For these required keys, a missing key or a failed conversion stops
            // the whole load.
            m_IOBCustomOutput = (Int32)info.GetValue("TDSBucketsParameters+m_IOBCustomOutput", typeof(System.Int32));
            m_DiagnosticMode = (Boolean)info.GetValue("TDSBucketsParameters+m_DiagnosticMode", typeof(System.Boolean));
            m_Transceiver1Mode = (LISNTransceiverMode)info.GetValue("TDSBucketsParameters+m_Transceiver1Mode", typeof(LISNTransceiverMode));
            m_Transceiver2Mode = (LISNTransceiverMode)info.GetValue("TDSBucketsParameters+m_Transceiver2Mode", typeof(LISNTransceiverMode));
            m_UserPort1Direction = (LISNUserPortDirection)info.GetValue("TDSBucketsParameters+m_UserPort1Direction", typeof(LISNUserPortDirection));
            m_UserPort2Direction = (LISNUserPortDirection)info.GetValue("TDSBucketsParameters+m_UserPort2Direction", typeof(LISNUserPortDirection));
            m_LISNType = (LISNType)info.GetValue("TDSBucketsParameters+m_LISNType", typeof(LISNType));
            m_UserPortLine = (UserPortLine)info.GetValue("TDSBucketsParameters+m_UserPortLine", typeof(UserPortLine));
            m_ProtectiveEarthMode = (LISNPEarth)info.GetValue("TDSBucketsParameters+m_ProtectiveEarthMode", typeof(LISNPEarth));
            m_HighPassFilterMode = (Boolean)info.GetValue("TDSBucketsParameters+m_HighPassFilterMode", typeof(System.Boolean));
            m_NoiseCorrectionOn = (Boolean)info.GetValue("TDSBucketsParameters+m_NoiseCorrectionOn", typeof(System.Boolean));
            m_NumDetectors = (Int32)info.GetValue("TDSBucketsParameters+m_NumDetectors", typeof(System.Int32));
            m_NumIterations = (Int32)info.GetValue("TDSBucketsParameters+m_NumIterations", typeof(System.Int32));
            // A null array was stored as null and comes back null, and an empty array comes back
            // empty. Unlike the text form, a binary round trip keeps those two apart, along with
            // null elements inside the array.
            m_TDSDetectorInfoConfig = (TDSDetectorInfo[])info.GetValue("TDSBucketsParameters+m_TDSDetectorInfoConfig", typeof(TDSDetectorInfo[]));
            m_MeterEnabled = (Boolean)info.GetValue("TDSBucketsParameters+m_MeterEnabled", typeof(System.Boolean));
            m_MeterTDSEngineSelection = (TDSEngine)info.GetValue("TDSBucketsParameters+m_MeterTDSEngineSelection", typeof(TDSEngine));
            m_DemodTypeSelection = (DemodType)info.GetValue("TDSBucketsParameters+m_DemodTypeSelection", typeof(DemodType));
            m_DemodEnabled = (Boolean)info.GetValue("TDSBucketsParameters+m_DemodEnabled", typeof(System.Boolean));
            m_MeterBinIndex = (Int32)info.GetValue("TDSBucketsParameters+m_MeterBinIndex", typeof(System.Int32));
            m_MeterMeasCount = (Int32)info.GetValue("TDSBucketsParameters+m_MeterMeasCount", typeof(System.Int32));
            m_UseMeterBinIndex = (Boolean)info.GetValue("TDSBucketsParameters+m_UseMeterBinIndex", typeof(System.Boolean));
            m_DataSourceLocation = (String)info.GetValue("TDSBucketsParameters+m_DataSourceLocation", typeof(String));
            m_DataSourceLocationType = (DataSource.LocationType)info.GetValue("TDSBucketsParameters+m_DataSourceLocationType", typeof(DataSource.LocationType));
            m_DataSourceSimulationType = (DataSource.SimulationType)info.GetValue("TDSBucketsParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType));
            m_FrontEndSetup = (SAPhysics.PowerRanging.IFrontEndSetup)info.GetValue("TDSBucketsParameters+m_FrontEndSetup", typeof(SAPhysics.PowerRanging.IFrontEndSetup));
            m_AutoAttenuator = (Boolean)info.GetValue("TDSBucketsParameters+m_AutoAttenuator", typeof(System.Boolean));
            m_AutoFeGain = (Double)info.GetValue("TDSBucketsParameters+m_AutoFeGain", typeof(System.Double));
            m_AutoFeGainMode = (Boolean)info.GetValue("TDSBucketsParameters+m_AutoFeGainMode", typeof(System.Boolean));
            m_DataFormat = (DataFormat)info.GetValue("TDSBucketsParameters+m_DataFormat", typeof(DataFormat));
            // Required like the keys above, even though this object plays no part in equality or
            // the text form. A stream without it fails to load. The binary form is the only one
            // that carries this object.
            m_DataMarshallingObject = (SAPhysics.DataMarshalling.DataMarshallingObject)info.GetValue("TDSBucketsParameters+m_DataMarshallingObject", typeof(SAPhysics.DataMarshalling.DataMarshallingObject));
            m_DCCoupled = (Boolean)info.GetValue("TDSBucketsParameters+m_DCCoupled", typeof(System.Boolean));
            m_ElecAttBypass = (Boolean)info.GetValue("TDSBucketsParameters+m_ElecAttBypass", typeof(System.Boolean));
            m_ElecAttenuation = (Double)info.GetValue("TDSBucketsParameters+m_ElecAttenuation", typeof(System.Double));
            m_ExternalReferenceFrequency = (Double)info.GetValue("TDSBucketsParameters+m_ExternalReferenceFrequency", typeof(System.Double));
            m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("TDSBucketsParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
            m_FeElectAttenuation = (Double)info.GetValue("TDSBucketsParameters+m_FeElectAttenuation", typeof(System.Double));
            m_LoDithering = (Boolean)info.GetValue("TDSBucketsParameters+m_LoDithering", typeof(System.Boolean));
            m_LOMode = (LOMode)info.GetValue("TDSBucketsParameters+m_LOMode", typeof(LOMode));
            m_MechanicalAttenuatorBypass = (Boolean)info.GetValue("TDSBucketsParameters+m_MechanicalAttenuatorBypass", typeof(System.Boolean));
            m_MechAttenuation = (Double)info.GetValue("TDSBucketsParameters+m_MechAttenuation", typeof(System.Double));
            m_PreAmpMode = (PreAmpMode)info.GetValue("TDSBucketsParameters+m_PreAmpMode", typeof(PreAmpMode));
            m_ResourceHandle = (System.Guid)info.GetValue("TDSBucketsParameters+m_ResourceHandle", typeof(System.Guid));
            m_RFGain = (Double)info.GetValue("TDSBucketsParameters+m_RFGain", typeof(System.Double));
            m_SecondInputAttenuation = (Double)info.GetValue("TDSBucketsParameters+m_SecondInputAttenuation", typeof(System.Double));
            m_SetupOnly = (Boolean)info.GetValue("TDSBucketsParameters+m_SetupOnly", typeof(System.Boolean));
            m_SignalInput = (SignalInput)info.GetValue("TDSBucketsParameters+m_SignalInput", typeof(SignalInput));
            m_UsePreSelector = (Boolean)info.GetValue("TDSBucketsParameters+m_UsePreSelector", typeof(System.Boolean));
            m_VarPreampGain = (Double)info.GetValue("TDSBucketsParameters+m_VarPreampGain", typeof(System.Double));
            m_RFPresel_CalPath = (RFPresel_CalPathEnum)info.GetValue("TDSBucketsParameters+m_RFPresel_CalPath", typeof(RFPresel_CalPathEnum));
            m_RFPresel_DDSFrequency = (Double)info.GetValue("TDSBucketsParameters+m_RFPresel_DDSFrequency", typeof(System.Double));
            m_RFPresel_Filter_Selection = (RFPresel_Filter_Selection)info.GetValue("TDSBucketsParameters+m_RFPresel_Filter_Selection", typeof(RFPresel_Filter_Selection));
            m_TDSChunkInfoConfig = (TDSChunkInfo[])info.GetValue("TDSBucketsParameters+m_TDSChunkInfoConfig", typeof(TDSChunkInfo[]));
            m_ContinuousCaptureEnable = (Boolean)info.GetValue("TDSBucketsParameters+m_ContinuousCaptureEnable", typeof(System.Boolean));
            m_ContinuousCaptureCount = (Int32)info.GetValue("TDSBucketsParameters+m_ContinuousCaptureCount", typeof(System.Int32));
            m_UseContinuousBins = (Boolean)info.GetValue("TDSBucketsParameters+m_UseContinuousBins", typeof(System.Boolean));
            // The int array returns as stored, with the same length, order and duplicates. A null
            // array returns null.
            m_ContinuousBinsIndex = (Int32[])info.GetValue("TDSBucketsParameters+m_ContinuousBinsIndex", typeof(Int32[]));
            m_MonitorSpectrumCenterFrequency = (Double)info.GetValue("TDSBucketsParameters+m_MonitorSpectrumCenterFrequency", typeof(System.Double));
            m_MonitorSpectrumEnable = (Boolean)info.GetValue("TDSBucketsParameters+m_MonitorSpectrumEnable", typeof(System.Boolean));
            m_MonitorSpectrumTDSEngineSelection = (TDSEngine)info.GetValue("TDSBucketsParameters+m_MonitorSpectrumTDSEngineSelection", typeof(TDSEngine));
            m_MonitorSpectrumFFTSize = (Int32)info.GetValue("TDSBucketsParameters+m_MonitorSpectrumFFTSize", typeof(System.Int32));
            m_MonitorSpectrumRBW = (Double)info.GetValue("TDSBucketsParameters+m_MonitorSpectrumRBW", typeof(System.Double));
            m_MonitorSpectrumNumberOfBinsPerRBW = (Int32)info.GetValue("TDSBucketsParameters+m_MonitorSpectrumNumberOfBinsPerRBW", typeof(System.Int32));
            // The reads in this block and the next are optional. GetObjectData writes these keys
            // only when the interface checker reports the matching interface as supported, so a
            // stream written by this class can lack them. SerializationInfo.GetValue throws
            // SerializationException when a key is missing. The catch turns that into defaults so
            // the rest of the load still succeeds.
            try
            {
                // The bare catch also covers a value that is present but cannot be converted to
                // the enum. Such a value is replaced by the default just as a missing key would
                // be.
                m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("TDSBucketsParameters+m_FrequencyReferenceSource", typeof(PelraRel.Physics.FrequencyReferenceType));
                // This is set only after the read above returned. TDSBucketsParams1 is therefore
                // non-null exactly when FrequencyReferenceSource came from the stream.
                this.m_TDSBucketsParams1 = this;
            }
            catch
            {
                // A null TDSBucketsParams1 means the stream carried no FrequencyReferenceSource.
                // The value set on the next line is then a default, not a loaded setting. Code
                // that needs to know whether the reference source was really saved should test
                // TDSBucketsParams1 for null first.
                this.m_TDSBucketsParams1 = null;
                this.m_FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            }
            // Both reads share one try block, so they succeed or fail together. If
            // PreSelectorOffset is missing, a TDSDetectorNoDelayEnabled that was already read is
            // reset to false in the catch. GetObjectData writes both under one condition, so keep
            // them paired here. Any value added to the second interface needs the same pairing on
            // both sides.
            try
            {
                m_TDSDetectorNoDelayEnabled = (Boolean)info.GetValue("TDSBucketsParameters+m_TDSDetectorNoDelayEnabled", typeof(System.Boolean));
                m_PreSelectorOffset = (Double)info.GetValue("TDSBucketsParameters+m_PreSelectorOffset", typeof(System.Double));
                // Reached only after both reads returned, so a non-null view means both values
                // came from the stream.
                this.m_TDSBucketsParams2 = this;
            }
            catch
            {
                // A null TDSBucketsParams2 means the stream lacked the second group of optional
                // entries. The two values below are then defaults, not loaded settings. False and
                // 0.0 match what a freshly constructed instance holds in these fields.
                this.m_TDSBucketsParams2 = null;
                this.m_TDSDetectorNoDelayEnabled = false;
                this.m_PreSelectorOffset = 0.0;
            }
        }
        #endregion
        #region Serialization
        /// <summary>
        /// The base class writes its own data first, and the base constructor reads it back through
        /// base(info, context). Every field here goes under a key prefixed "TDSBucketsParameters+".
        /// The serialization constructor matches values by key, not by the order of the AddValue
        /// calls. Reordering these lines or renaming a C# field changes nothing on load. Changing a
        /// key string breaks reading of streams already written with the old key. The three
        /// interface-view fields are not written; the constructor rebuilds them.
        /// </summary>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base data goes in first, under the base class's own keys. The entries below must not
            // reuse those keys.
            base.GetObjectData(info, context);
            // The class names ISerializable in its own declaration, so a formatter's call through
            // that interface reaches this method even though it hides the base method with new
            // rather than overriding it. A call through a variable typed as the base class reaches
            // only the base method and writes none of the entries below.
            info.AddValue("TDSBucketsParameters+m_CustomUserPortEnabled", this.m_CustomUserPortEnabled);
            info.AddValue("TDSBucketsParameters+m_IOBCustomOutput", this.m_IOBCustomOutput);
            info.AddValue("TDSBucketsParameters+m_DiagnosticMode", this.m_DiagnosticMode);
            info.AddValue("TDSBucketsParameters+m_Transceiver1Mode", this.m_Transceiver1Mode);
            info.AddValue("TDSBucketsParameters+m_Transceiver2Mode", this.m_Transceiver2Mode);
            info.AddValue("TDSBucketsParameters+m_UserPort1Direction", this.m_UserPort1Direction);
            info.AddValue("TDSBucketsParameters+m_UserPort2Direction", this.m_UserPort2Direction);
            info.AddValue("TDSBucketsParameters+m_LISNType", this.m_LISNType);
            info.AddValue("TDSBucketsParameters+m_UserPortLine", this.m_UserPortLine);
            info.AddValue("TDSBucketsParameters+m_ProtectiveEarthMode", this.m_ProtectiveEarthMode);
            info.AddValue("TDSBucketsParameters+m_HighPassFilterMode", this.m_HighPassFilterMode);
            info.AddValue("TDSBucketsParameters+m_NoiseCorrectionOn", this.m_NoiseCorrectionOn);
            info.AddValue("TDSBucketsParameters+m_NumDetectors", this.m_NumDetectors);
            info.AddValue("TDSBucketsParameters+m_NumIterations", this.m_NumIterations);
            // Stored as one object under one key. The formatter serializes the array and its
            // elements as part of the same object graph.
            info.AddValue("TDSBucketsParameters+m_TDSDetectorInfoConfig", this.m_TDSDetectorInfoConfig);
            info.AddValue("TDSBucketsParameters+m_MeterEnabled", this.m_MeterEnabled);
            info.AddValue("TDSBucketsParameters+m_MeterTDSEngineSelection", this.m_MeterTDSEngineSelection);
            info.AddValue("TDSBucketsParameters+m_DemodTypeSelection", this.m_DemodTypeSelection);
            info.AddValue("TDSBucketsParameters+m_DemodEnabled", this.m_DemodEnabled);
            info.AddValue("TDSBucketsParameters+m_MeterBinIndex", this.m_MeterBinIndex);
            info.AddValue("TDSBucketsParameters+m_MeterMeasCount", this.m_MeterMeasCount);
            info.AddValue("TDSBucketsParameters+m_UseMeterBinIndex", this.m_UseMeterBinIndex);
            info.AddValue("TDSBucketsParameters+m_DataSourceLocation", this.m_DataSourceLocation);
            info.AddValue("TDSBucketsParameters+m_DataSourceLocationType", this.m_DataSourceLocationType);
            info.AddValue("TDSBucketsParameters+m_DataSourceSimulationType", this.m_DataSourceSimulationType);
            info.AddValue("TDSBucketsParameters+m_FrontEndSetup", this.m_FrontEndSetup);
            info.AddValue("TDSBucketsParameters+m_AutoAttenuator", this.m_AutoAttenuator);
            info.AddValue("TDSBucketsParameters+m_AutoFeGain", this.m_AutoFeGain);
            info.AddValue("TDSBucketsParameters+m_AutoFeGainMode", this.m_AutoFeGainMode);
            info.AddValue("TDSBucketsParameters+m_DataFormat", this.m_DataFormat);
            info.AddValue("TDSBucketsParameters+m_DataMarshallingObject", this.m_DataMarshallingObject);
            info.AddValue("TDSBucketsParameters+m_DCCoupled", this.m_DCCoupled);
            info.AddValue("TDSBucketsParameters+m_ElecAttBypass", this.m_ElecAttBypass);
            info.AddValue("TDSBucketsParameters+m_ElecAttenuation", this.m_ElecAttenuation);
            info.AddValue("TDSBucketsParameters+m_ExternalReferenceFrequency", this.m_ExternalReferenceFrequency);
            info.AddValue("TDSBucketsParameters+m_ExternalReferenceLockBWType", this.m_ExternalReferenceLockBWType);
            info.AddValue("TDSBucketsParameters+m_FeElectAttenuation", this.m_FeElectAttenuation);
            info.AddValue("TDSBucketsParameters+m_LoDithering", this.m_LoDithering);
            info.AddValue("TDSBucketsParameters+m_LOMode", this.m_LOMode);
            info.AddValue("TDSBucketsParameters+m_MechanicalAttenuatorBypass", this.m_MechanicalAttenuatorBypass);
            info.AddValue("TDSBucketsParameters+m_MechAttenuation", this.m_MechAttenuation);
            info.AddValue("TDSBucketsParameters+m_PreAmpMode", this.m_PreAmpMode);
            info.AddValue("TDSBucketsParameters+m_ResourceHandle", this.m_ResourceHandle);
            info.AddValue("TDSBucketsParameters+m_RFGain", this.m_RFGain);
            info.AddValue("TDSBucketsParameters+m_SecondInputAttenuation", this.m_SecondInputAttenuation);
            info.AddValue("TDSBucketsParameters+m_SetupOnly", this.m_SetupOnly);
            info.AddValue("TDSBucketsParameters+m_SignalInput", this.m_SignalInput);
            info.AddValue("TDSBucketsParameters+m_UsePreSelector", this.m_UsePreSelector);
            info.AddValue("TDSBucketsParameters+m_VarPreampGain", this.m_VarPreampGain);
            info.AddValue("TDSBucketsParameters+m_RFPresel_CalPath", this.m_RFPresel_CalPath);
            info.AddValue("TDSBucketsParameters+m_RFPresel_DDSFrequency", this.m_RFPresel_DDSFrequency);
            info.AddValue("TDSBucketsParameters+m_RFPresel_Filter_Selection", this.m_RFPresel_Filter_Selection);
            info.AddValue("TDSBucketsParameters+m_TDSChunkInfoConfig", this.m_TDSChunkInfoConfig);
            info.AddValue("TDSBucketsParameters+m_ContinuousCaptureEnable", this.m_ContinuousCaptureEnable);
            info.AddValue("TDSBucketsParameters+m_ContinuousCaptureCount", this.m_ContinuousCaptureCount);
            info.AddValue("TDSBucketsParameters+m_UseContinuousBins", this.m_UseContinuousBins);
            info.AddValue("TDSBucketsParameters+m_ContinuousBinsIndex", this.m_ContinuousBinsIndex);
            info.AddValue("TDSBucketsParameters+m_MonitorSpectrumCenterFrequency", this.m_MonitorSpectrumCenterFrequency);
            info.AddValue("TDSBucketsParameters+m_MonitorSpectrumEnable", this.m_MonitorSpectrumEnable);
            info.AddValue("TDSBucketsParameters+m_MonitorSpectrumTDSEngineSelection", this.m_MonitorSpectrumTDSEngineSelection);
            info.AddValue("TDSBucketsParameters+m_MonitorSpectrumFFTSize", this.m_MonitorSpectrumFFTSize);
            info.AddValue("TDSBucketsParameters+m_MonitorSpectrumRBW", this.m_MonitorSpectrumRBW);
            // Every key above is written unconditionally, matching the reads that the load
            // constructor treats as required.
            info.AddValue("TDSBucketsParameters+m_MonitorSpectrumNumberOfBinsPerRBW", this.m_MonitorSpectrumNumberOfBinsPerRBW);

            // ITDSBucketsParams1
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ITDSBucketsParams1"))
            {
                // This is written only when the base's interface checker reports
                // ITDSBucketsParams1. When it is not written, the serialization constructor falls
                // into its catch and applies the internal-reference default. The key string must
                // stay identical to the one the constructor reads. Otherwise every load silently
                // takes the default branch instead of failing.
                info.AddValue("TDSBucketsParameters+m_FrequencyReferenceSource", this.m_FrequencyReferenceSource);
            }

            // ITDSBucketsParams2
            if (this.m_InterfaceChecker.TypeInterfaceSupported("ITDSBucketsParams2"))
            {
                // Both values go out under one condition and are read back in one try block. A
                // missing pair yields false and 0.0 on load.
                info.AddValue("TDSBucketsParameters+m_TDSDetectorNoDelayEnabled", this.m_TDSDetectorNoDelayEnabled);
                info.AddValue("TDSBucketsParameters+m_PreSelectorOffset", this.m_PreSelectorOffset);
            }

        }
        #endregion
       

    }

}
