/*
 * Holds the full settings of a stepped bucket sweep in protected fields behind virtual properties,
 * and gives them value equality, hashing, deep copying, a line-per-setting text form and binary
 * serialization. ToString writes one "Name=value" line per setting. ParsePropertyFromString reads
 * such a pair back one setting at a time and passes any name it does not know to
 * PhysicsParameters. GetObjectData writes the base settings unconditionally and each numbered
 * group only when m_InterfaceChecker allows it. The deserialization constructor reads the same
 * groups back and swaps any unreadable group for fixed defaults. Equals, GetHashCode, ToString,
 * parsing and Clone go through the virtual properties, while both serialization methods use the
 * fields directly, so a derived class that overrides a property changes the first set of results
 * but not the serialized data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Text;
using PelraRel.Physics;
using DataFormat = PelraRel.SAPhysics.SweptBuckets.DataFormat;


namespace PelraRel.SAPhysics.SteppedBuckets {

	#region Classes 

	/// <summary>
	/// Holds the full settings of a stepped sweep and implements every versioned settings
	/// interface, one per group of fields. Each group has a self-reference field that is null when
	/// this instance was loaded from data lacking that group. A new field needs matching handling
	/// in Equals, GetHashCode, ParsePropertyFromString, ToString, Clone, the deserialization
	/// constructor and GetObjectData, under the same key string in both serialization methods.
	/// </summary>
	[Serializable()]
	public class SteppedBucketsParameters : PhysicsParameters, ISteppedBucketsParams6, ISteppedBucketsParams5, ISteppedBucketsParams4, ISteppedBucketsParams3, ISteppedBucketsParams2, ISteppedBucketsParams1, ISteppedBucketsParams, ISerializable {

		#region Member Variables 
		/// <summary>
		/// Self-reference for the base group. Both constructors set it to this, and it has no null
		/// case.
		/// </summary>
		protected ISteppedBucketsParams m_SteppedBucketsParams; 
		/// <summary>
		/// Null and an empty string stay distinct in memory, in Equals and in serialized data. The
		/// text form, however, writes both as "DataSourceLocation=" and parses that back as null.
		/// </summary>
		protected string m_DataSourceLocation; 
		protected DataSource.LocationType m_DataSourceLocationType; 
		protected DataSource.SimulationType m_DataSourceSimulationType; 
		protected double m_CenterFrequency; 
		protected double m_Span; 
		protected SignalInput m_SignalInput; 
		protected bool m_DCCoupled; 
		/// <summary>
		/// This is held through an interface, so Clone gives the copy its own instance only when
		/// the runtime object also implements ICloneable. Any other implementation is shared
		/// between the original and the copy.
		/// </summary>
		protected PowerRanging.IFrontEndSetup m_FrontEndSetup; 
		protected double m_IFPathBandwidth; 
		protected FrequencyReferenceType m_FrequencyReferenceSource; 
		protected double m_ExternalReferenceFrequency; 
		protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType; 
		protected double m_ResolutionBW; 
		protected RBWType m_RBWType; 
		protected double m_SweepTime; 
		protected AutoSweepTimeRule m_AutoSweepTime; 
		/// <summary>
		/// Nothing in this class ties this count to the three detector slots below. All three
		/// modes, video bandwidths and averaging types are stored, compared, written and serialized
		/// whatever the count holds, including zero or a negative number.
		/// </summary>
		protected int m_NumDetectors; 
		protected DetectorMode m_DetectorMode1; 
		protected DetectorMode m_DetectorMode2; 
		protected DetectorMode m_DetectorMode3; 
		protected double m_VideoBW1; 
		protected double m_VideoBW2; 
		protected double m_VideoBW3; 
		protected VBWAverageType m_VBWAverageType1; 
		protected VBWAverageType m_VBWAverageType2; 
		protected VBWAverageType m_VBWAverageType3; 
		protected bool m_SweepAccuracyMode; 
		protected bool m_NoiseCorrectionOn; 
		protected double m_NoiseCorrectionLimit; 
		protected bool m_NoiseFactorBucketsRequested; 
		protected int m_DataAmount; 
		/// <summary>
		/// Its type is the DataFormat enum from the SweptBuckets namespace, reached through the
		/// using alias at the top of the file, so Enum.Parse in ParsePropertyFromString checks
		/// names against that enum.
		/// </summary>
		protected DataFormat m_DataFormat; 
		/// <summary>
		/// Clone gives the copy its own instance through the object's Clone method, but ToString
		/// does not write it. The value therefore survives copying and binary serialization but
		/// cannot be rebuilt from this class's text form.
		/// </summary>
		protected DataMarshalling.DataMarshallingObject m_DataMarshallingObject; 
		protected double m_UpdateInterval; 
		protected int m_DataOffset; 
		/// <summary>
		/// A Guid is a value type, so MemberwiseClone in Clone already gives the copy an
		/// independent value, and Clone does nothing more for it.
		/// </summary>
		protected Guid m_SweepIdentifier; 
		protected TriggerSource m_TriggerSource; 
		protected double m_TriggerLevel; 
		protected double m_TriggerDelay; 
		protected TriggerSlope m_TriggerSlope; 
		protected double m_AutoTriggerTime; 
		protected double m_TriggerHoldoff; 
		protected double m_FrameTrigPeriod; 
		protected PeriodTrigSyncSource m_FrameTrigSync; 
		protected bool m_ForceFrameTrigSync; 
		protected double m_TriggerGlitchMaskHigh; 
		protected double m_TriggerGlitchMaskLow; 
		protected double m_FrameTrigSyncGlitchMaskHigh; 
		protected double m_FrameTrigSyncGlitchMaskLow; 
		protected bool m_GateEnable; 
		protected GateSource m_GateSource; 
		protected double m_GateLevel; 
		protected double m_GateDelay; 
		protected double m_GateLength; 
		protected GateSlope m_GateSlope; 


		/// <summary>
		/// Self-reference for group 1. It is this when the group's values are present and null when
		/// this instance was loaded from data without them. The later group fields follow the same
		/// rule.
		/// </summary>
		protected ISteppedBucketsParams1 m_SteppedBucketsParams1; 
		protected bool m_LODither; 
		protected FreqConversionMode m_FreqConversion; 

		protected ISteppedBucketsParams2 m_SteppedBucketsParams2; 
		protected TriggerOutType m_Trigger1Output; 
		protected TriggerOutPolarity m_Trigger1OutputPolarity; 
		protected GateHoldOffMode m_GateHoldOffMode; 
		protected double m_GateHoldOff; 

		protected ISteppedBucketsParams3 m_SteppedBucketsParams3; 
		protected IFTypes m_IFType; 
		protected bool m_ElecAttenBypass; 
		protected double m_ElecAttenuation; 
		protected double m_IFGain; 
		protected double m_IFGainOffset; 
		protected bool m_LowBandSwitchBypass; 
		protected double m_MechanicalAttenuation; 
		protected double m_SecondInputAttenuation; 
		/// <summary>
		/// Null is an accepted value here. Equals treats two nulls as equal, GetHashCode skips it,
		/// ToString writes an empty value, and null is also what a stream without group 3 loads
		/// with.
		/// </summary>
		protected ExternalMixing.MixerSetup m_MixerSetup; 
		protected PreAmpMode m_PreAmpMode; 
		protected bool m_UsePreselector; 
		protected LOMode m_LOMode; 
		protected ADCDitherMode m_ADCDither; 
		protected ImageProtectMode m_ImageProtect; 
		/// <summary>
		/// This list may hold a fixed-size array, as the deserialization defaults and Clone both
		/// show. Code that adds to or removes from it must expect NotSupportedException.
		/// </summary>
		protected IList<SweptBuckets.SoftwareImageSuppressionInfo> m_SoftwareImageSuppressionInfo; 
		protected ImageShiftFrequency m_ImageShiftType; 
		protected SWPreselectedBandwidth m_SoftwarePreselectedBandwidth; 
		protected bool m_RelativeWBBurstTrigger; 
		protected double m_RelativeWBBurstTriggerPeakHoldTime; 

		protected ISteppedBucketsParams4 m_SteppedBucketsParams4; 
		protected double m_MaxChunkWidth; 
		protected bool m_MechanicalAttenuatorBypass; 
		protected double m_PreSelectorOffset; 
		protected bool m_YtfLowNoise; 
		protected bool m_IQAccuracyMode; 
		protected bool m_DodgeSpurs; 
		protected double m_ArbIFOutFreq; 
		protected AuxIFOutType m_AuxIFOutType; 
		/// <summary>
		/// Null means no IDs. Individual entries may also be null.
		/// </summary>
		protected string[] m_ExtAmpCorIDs; 
		protected bool m_ExtendIfFlatness; 
		protected double m_FrameTrigOffsetOnce; 
		protected TriggerOutType m_Trigger2Output; 
		protected TriggerOutPolarity m_Trigger2OutputPolarity; 
		protected bool m_ImageShiftMixing; 
		protected SignalPathOptimizationMode m_SignalPathOptimization; 
		protected double m_AutoFeGain; 
		protected bool m_AutoFeGainMode; 
		protected bool m_UseExternalSwitchBox; 
		protected ExternalSignalInput m_ExternalRxInSwitch; 
		protected bool m_ExternalRxPreampOn; 
		protected ExternalSwitchBoxPreampLevel m_ExternalRxPreampLevel; 

		protected ISteppedBucketsParams5 m_SteppedBucketsParams5; 
		protected double m_ExternalAtten; 
		protected IQPairs.PreFilterEnable m_PreFilterEnable; 
		protected double m_GateGlitchMaskHigh; 
		protected double m_GateGlitchMaskLow; 

		protected ISteppedBucketsParams6 m_SteppedBucketsParams6; 
		/// <summary>
		/// Null means no corrections, and this is also the default when group 6 is absent.
		/// </summary>
		protected Guid[] m_ExternalCombCalibrationCorrections; 


		#endregion 

		#region Properties 





		/// <summary>
		/// This always returns the object itself, because the base group has no fallback.
		/// </summary>
		public ISteppedBucketsParams SteppedBucketsParams {get {return m_SteppedBucketsParams;}} 
		/// <summary>
		/// CategoryAttribute from System.ComponentModel only places the property under this heading
		/// in a PropertyGrid. It plays no part in equality, the text form or serialization.
		/// </summary>
		[CategoryAttribute("Data Source")] 
		public virtual  string DataSourceLocation {
			get { return m_DataSourceLocation; }  
			// The setter stores the value with no check, so null, empty or any other string is
			// accepted. Only the text form later maps empty to null.
			set { m_DataSourceLocation = value;} 
		} 

		[CategoryAttribute("Data Source")] 
		public virtual  DataSource.LocationType DataSourceLocationType {
			get { return m_DataSourceLocationType; }  
			set { m_DataSourceLocationType = value;} 
		} 

		[CategoryAttribute("Data Source")] 
		public virtual  DataSource.SimulationType DataSourceSimulationType {
			get { return m_DataSourceSimulationType; }  
			set { m_DataSourceSimulationType = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double CenterFrequency {
			get { return m_CenterFrequency; }  
			set { m_CenterFrequency = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double Span {
			get { return m_Span; }  
			set { m_Span = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  SignalInput SignalInput {
			get { return m_SignalInput; }  
			set { m_SignalInput = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool DCCoupled {
			get { return m_DCCoupled; }  
			set { m_DCCoupled = value;} 
		} 

		[CategoryAttribute("PowerRanging")] 
		public virtual  PowerRanging.IFrontEndSetup FrontEndSetup {
			get { return m_FrontEndSetup; }  
			// The setter keeps the caller's reference rather than a copy, so later changes made
			// through that object show up in these settings too. Clone is the only place in this
			// class that makes a separate instance, and it does so only for ICloneable objects.
			set { m_FrontEndSetup = value; } 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double IFPathBandwidth {
			get { return m_IFPathBandwidth; }  
			set { m_IFPathBandwidth = value;} 
		} 

		[CategoryAttribute("Frequency Reference")] 
		public virtual  FrequencyReferenceType FrequencyReferenceSource {
			get { return m_FrequencyReferenceSource; }  
			set { m_FrequencyReferenceSource = value;} 
		} 

		[CategoryAttribute("Frequency Reference")] 
		public virtual  double ExternalReferenceFrequency {
			get { return m_ExternalReferenceFrequency; }  
			set { m_ExternalReferenceFrequency = value;} 
		} 

		[CategoryAttribute("Frequency Reference")] 
		public virtual  ExternalReferenceLockBWType ExternalReferenceLockBWType {
			get { return m_ExternalReferenceLockBWType; }  
			set { m_ExternalReferenceLockBWType = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  double ResolutionBW {
			get { return m_ResolutionBW; }  
			set { m_ResolutionBW = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  RBWType RBWType {
			get { return m_RBWType; }  
			set { m_RBWType = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  double SweepTime {
			get { return m_SweepTime; }  
			set { m_SweepTime = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  AutoSweepTimeRule AutoSweepTime {
			get { return m_AutoSweepTime; }  
			set { m_AutoSweepTime = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  int NumDetectors {
			get { return m_NumDetectors; }  
			// No range is enforced here, so a count of zero or a negative count is stored and
			// written as given.
			set { m_NumDetectors = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  DetectorMode DetectorMode1 {
			get { return m_DetectorMode1; }  
			set { m_DetectorMode1 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  DetectorMode DetectorMode2 {
			get { return m_DetectorMode2; }  
			set { m_DetectorMode2 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  DetectorMode DetectorMode3 {
			get { return m_DetectorMode3; }  
			set { m_DetectorMode3 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  double VideoBW1 {
			get { return m_VideoBW1; }  
			set { m_VideoBW1 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  double VideoBW2 {
			get { return m_VideoBW2; }  
			set { m_VideoBW2 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  double VideoBW3 {
			get { return m_VideoBW3; }  
			set { m_VideoBW3 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  VBWAverageType VBWAverageType1 {
			get { return m_VBWAverageType1; }  
			set { m_VBWAverageType1 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  VBWAverageType VBWAverageType2 {
			get { return m_VBWAverageType2; }  
			set { m_VBWAverageType2 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  VBWAverageType VBWAverageType3 {
			get { return m_VBWAverageType3; }  
			set { m_VBWAverageType3 = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  bool SweepAccuracyMode {
			get { return m_SweepAccuracyMode; }  
			set { m_SweepAccuracyMode = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  bool NoiseCorrectionOn {
			get { return m_NoiseCorrectionOn; }  
			set { m_NoiseCorrectionOn = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  double NoiseCorrectionLimit {
			get { return m_NoiseCorrectionLimit; }  
			set { m_NoiseCorrectionLimit = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  bool NoiseFactorBucketsRequested {
			get { return m_NoiseFactorBucketsRequested; }  
			set { m_NoiseFactorBucketsRequested = value;} 
		} 

		[CategoryAttribute("Data Acquisition")] 
		public virtual  int DataAmount {
			get { return m_DataAmount; }  
			set { m_DataAmount = value;} 
		} 

		[CategoryAttribute("Data Acquisition")] 
		public virtual DataFormat DataFormat {
			get { return m_DataFormat; }  
			set { m_DataFormat = value;} 
		} 

		[CategoryAttribute("Data Acquisition")] 
		public virtual  DataMarshalling.DataMarshallingObject DataMarshallingObject {
			get { return m_DataMarshallingObject; }  
			// As with FrontEndSetup, the setter keeps the caller's reference. Clone is what gives
			// a copy its own instance, through DataMarshallingObject.Clone.
			set { m_DataMarshallingObject = value; } 
		} 

		[CategoryAttribute("Data Acquisition")] 
		public virtual  double UpdateInterval {
			get { return m_UpdateInterval; }  
			set { m_UpdateInterval = value;} 
		} 

		[CategoryAttribute("Data Acquisition")] 
		public virtual  int DataOffset {
			get { return m_DataOffset; }  
			set { m_DataOffset = value;} 
		} 

		[CategoryAttribute("Data Acquisition")] 
		public virtual Guid SweepIdentifier {
			get { return m_SweepIdentifier; }  
			set { m_SweepIdentifier = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  TriggerSource TriggerSource {
			get { return m_TriggerSource; }  
			set { m_TriggerSource = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double TriggerLevel {
			get { return m_TriggerLevel; }  
			set { m_TriggerLevel = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double TriggerDelay {
			get { return m_TriggerDelay; }  
			set { m_TriggerDelay = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  TriggerSlope TriggerSlope {
			get { return m_TriggerSlope; }  
			set { m_TriggerSlope = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double AutoTriggerTime {
			get { return m_AutoTriggerTime; }  
			set { m_AutoTriggerTime = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double TriggerHoldoff {
			get { return m_TriggerHoldoff; }  
			set { m_TriggerHoldoff = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double FrameTrigPeriod {
			get { return m_FrameTrigPeriod; }  
			set { m_FrameTrigPeriod = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  PeriodTrigSyncSource FrameTrigSync {
			get { return m_FrameTrigSync; }  
			set { m_FrameTrigSync = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  bool ForceFrameTrigSync {
			get { return m_ForceFrameTrigSync; }  
			set { m_ForceFrameTrigSync = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double TriggerGlitchMaskHigh {
			get { return m_TriggerGlitchMaskHigh; }  
			set { m_TriggerGlitchMaskHigh = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double TriggerGlitchMaskLow {
			get { return m_TriggerGlitchMaskLow; }  
			set { m_TriggerGlitchMaskLow = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double FrameTrigSyncGlitchMaskHigh {
			get { return m_FrameTrigSyncGlitchMaskHigh; }  
			set { m_FrameTrigSyncGlitchMaskHigh = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double FrameTrigSyncGlitchMaskLow {
			get { return m_FrameTrigSyncGlitchMaskLow; }  
			set { m_FrameTrigSyncGlitchMaskLow = value;} 
		} 

		[CategoryAttribute("Gate Setup")] 
		public virtual  bool GateEnable {
			get { return m_GateEnable; }  
			set { m_GateEnable = value;} 
		} 

		[CategoryAttribute("Gate Setup")] 
		public virtual  GateSource GateSource {
			get { return m_GateSource; }  
			set { m_GateSource = value;} 
		} 

		[CategoryAttribute("Gate Setup")] 
		public virtual  double GateLevel {
			get { return m_GateLevel; }  
			set { m_GateLevel = value;} 
		} 

		[CategoryAttribute("Gate Setup")] 
		public virtual  double GateDelay {
			get { return m_GateDelay; }  
			set { m_GateDelay = value;} 
		} 

		[CategoryAttribute("Gate Setup")] 
		public virtual  double GateLength {
			get { return m_GateLength; }  
			set { m_GateLength = value;} 
		} 

		[CategoryAttribute("Gate Setup")] 
		public virtual  GateSlope GateSlope {
			get { return m_GateSlope; }  
			set { m_GateSlope = value;} 
		} 




		/// <summary>
		/// Returns this, or null after loading data that lacked group 1. Callers can test it to
		/// learn whether LODither and FreqConversion came from the data or are defaults.
		/// </summary>
		public  ISteppedBucketsParams1 SteppedBucketsParams1 {get {return m_SteppedBucketsParams1;}} 
		[CategoryAttribute("Frequency Conversion")] 
		public virtual  bool LODither {
			get { return m_LODither; }  
			// Assigning a group 1 value through this setter leaves m_SteppedBucketsParams1 as it
			// was. An instance loaded without group 1 therefore still returns null from
			// SteppedBucketsParams1 after its values are set. The later groups' setters behave the
			// same way toward their own self-references.
			set { m_LODither = value;} 
		} 

		[CategoryAttribute("Frequency Conversion")] 
		public virtual  FreqConversionMode FreqConversion {
			get { return m_FreqConversion; }  
			set { m_FreqConversion = value;} 
		} 




		/// <summary>
		/// Returns null after loading data without group 2, in which case the trigger output and
		/// gate hold-off values are defaults.
		/// </summary>
		public  ISteppedBucketsParams2 SteppedBucketsParams2 {get {return m_SteppedBucketsParams2;}} 
		/// <summary>
		/// Properties without a CategoryAttribute fall into the PropertyGrid's default "Misc"
		/// category. That covers these four group 2 settings and three of the four group 5
		/// settings.
		/// </summary>
		public virtual  TriggerOutType Trigger1Output {
			get { return m_Trigger1Output; }  
			set { m_Trigger1Output = value;} 
		} 

		public virtual  TriggerOutPolarity Trigger1OutputPolarity {
			get { return m_Trigger1OutputPolarity; }  
			set { m_Trigger1OutputPolarity = value;} 
		} 

		public virtual  GateHoldOffMode GateHoldOffMode {
			get { return m_GateHoldOffMode; }  
			set { m_GateHoldOffMode = value;} 
		} 

		public virtual  double GateHoldOff {
			get { return m_GateHoldOff; }  
			set { m_GateHoldOff = value;} 
		} 




		/// <summary>
		/// Returns null after loading data without group 3, in which case the front-end and
		/// image-protection values are defaults.
		/// </summary>
		public  ISteppedBucketsParams3 SteppedBucketsParams3 {get {return m_SteppedBucketsParams3;}} 
		[CategoryAttribute("Front-End")] 
		public virtual  IFTypes IFType {
			get { return m_IFType; }  
			set { m_IFType = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool ElecAttenBypass {
			get { return m_ElecAttenBypass; }  
			set { m_ElecAttenBypass = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double ElecAttenuation {
			get { return m_ElecAttenuation; }  
			set { m_ElecAttenuation = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double IFGain {
			get { return m_IFGain; }  
			set { m_IFGain = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double IFGainOffset {
			get { return m_IFGainOffset; }  
			set { m_IFGainOffset = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool LowBandSwitchBypass {
			get { return m_LowBandSwitchBypass; }  
			set { m_LowBandSwitchBypass = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double MechanicalAttenuation {
			get { return m_MechanicalAttenuation; }  
			set { m_MechanicalAttenuation = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double SecondInputAttenuation {
			get { return m_SecondInputAttenuation; }  
			set { m_SecondInputAttenuation = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  ExternalMixing.MixerSetup MixerSetup {
			get { return m_MixerSetup; }  
			// The setter keeps the caller's reference. Clone replaces it in the copy through
			// MixerSetup.Clone, so the original and the copy share the object until cloning
			// happens.
			set { m_MixerSetup = value; } 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  PreAmpMode PreAmpMode {
			get { return m_PreAmpMode; }  
			set { m_PreAmpMode = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool UsePreselector {
			get { return m_UsePreselector; }  
			set { m_UsePreselector = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  LOMode LOMode {
			get { return m_LOMode; }  
			set { m_LOMode = value;} 
		} 

		[CategoryAttribute("Filtering and Detection")] 
		public virtual  ADCDitherMode ADCDither {
			get { return m_ADCDither; }  
			set { m_ADCDither = value;} 
		} 

		[CategoryAttribute("ImageProtection")] 
		public virtual  ImageProtectMode ImageProtect {
			get { return m_ImageProtect; }  
			set { m_ImageProtect = value;} 
		} 

		[CategoryAttribute("ImageProtection")] 
		[PhysicsTestStringConverterAttribute("SoftwareImageSuppressionInfoStringConverter")] 
		public virtual  IList<SweptBuckets.SoftwareImageSuppressionInfo> SoftwareImageSuppressionInfo {
			get { return m_SoftwareImageSuppressionInfo; }  
			// The setter keeps the caller's list object itself. An array assigned here stays
			// fixed-size, and later changes made to the caller's list show up in these settings.
			set { m_SoftwareImageSuppressionInfo = value; } 
		} 

		[CategoryAttribute("ImageProtection")] 
		public virtual  ImageShiftFrequency ImageShiftType {
			get { return m_ImageShiftType; }  
			set { m_ImageShiftType = value;} 
		} 

		[CategoryAttribute("ImageProtection")] 
		public virtual  SWPreselectedBandwidth SoftwarePreselectedBandwidth {
			get { return m_SoftwarePreselectedBandwidth; }  
			set { m_SoftwarePreselectedBandwidth = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  bool RelativeWBBurstTrigger {
			get { return m_RelativeWBBurstTrigger; }  
			set { m_RelativeWBBurstTrigger = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double RelativeWBBurstTriggerPeakHoldTime {
			get { return m_RelativeWBBurstTriggerPeakHoldTime; }  
			set { m_RelativeWBBurstTriggerPeakHoldTime = value;} 
		} 




		/// <summary>
		/// Returns null after loading data without group 4.
		/// </summary>
		public  ISteppedBucketsParams4 SteppedBucketsParams4 {get {return m_SteppedBucketsParams4;}} 
		[CategoryAttribute("Front-End")] 
		public virtual  double MaxChunkWidth {
			get { return m_MaxChunkWidth; }  
			set { m_MaxChunkWidth = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool MechanicalAttenuatorBypass {
			get { return m_MechanicalAttenuatorBypass; }  
			set { m_MechanicalAttenuatorBypass = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  double PreSelectorOffset {
			get { return m_PreSelectorOffset; }  
			set { m_PreSelectorOffset = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool YtfLowNoise {
			get { return m_YtfLowNoise; }  
			set { m_YtfLowNoise = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool IQAccuracyMode {
			get { return m_IQAccuracyMode; }  
			set { m_IQAccuracyMode = value;} 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool DodgeSpurs {
			get { return m_DodgeSpurs; }  
			set { m_DodgeSpurs = value;} 
		} 

		[CategoryAttribute("Aux IF Out")] 
		public virtual  double ArbIFOutFreq {
			get { return m_ArbIFOutFreq; }  
			set { m_ArbIFOutFreq = value;} 
		} 

		[CategoryAttribute("Aux IF Out")] 
		public virtual  AuxIFOutType AuxIFOutType {
			get { return m_AuxIFOutType; }  
			set { m_AuxIFOutType = value;} 
		} 

		[CategoryAttribute("ExternalAmpCor")] 
		public virtual  string[] ExtAmpCorIDs {
			get { return m_ExtAmpCorIDs; }  
			// The setter keeps the caller's array. ParsePropertyFromString may later overwrite
			// that same array in place when the parsed list has the same length, so the caller's
			// array can change underneath it.
			set { m_ExtAmpCorIDs = value; } 
		} 

		[CategoryAttribute("Front-End")] 
		public virtual  bool ExtendIfFlatness {
			get { return m_ExtendIfFlatness; }  
			set { m_ExtendIfFlatness = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  double FrameTrigOffsetOnce {
			get { return m_FrameTrigOffsetOnce; }  
			set { m_FrameTrigOffsetOnce = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  TriggerOutType Trigger2Output {
			get { return m_Trigger2Output; }  
			set { m_Trigger2Output = value;} 
		} 

		[CategoryAttribute("Trigger Setup")] 
		public virtual  TriggerOutPolarity Trigger2OutputPolarity {
			get { return m_Trigger2OutputPolarity; }  
			set { m_Trigger2OutputPolarity = value;} 
		} 

		[CategoryAttribute("ImageProtection")] 
		public virtual  bool ImageShiftMixing {
			get { return m_ImageShiftMixing; }  
			set { m_ImageShiftMixing = value;} 
		} 

		[CategoryAttribute("PowerRanging")] 
		public virtual  SignalPathOptimizationMode SignalPathOptimization {
			get { return m_SignalPathOptimization; }  
			set { m_SignalPathOptimization = value;} 
		} 

		[CategoryAttribute("PowerRanging")] 
		public virtual  double AutoFeGain {
			get { return m_AutoFeGain; }  
			set { m_AutoFeGain = value;} 
		} 

		[CategoryAttribute("PowerRanging")] 
		public virtual  bool AutoFeGainMode {
			get { return m_AutoFeGainMode; }  
			set { m_AutoFeGainMode = value;} 
		} 

		[CategoryAttribute("ExternalSwitchBox")] 
		public virtual  bool UseExternalSwitchBox {
			get { return m_UseExternalSwitchBox; }  
			set { m_UseExternalSwitchBox = value;} 
		} 

		[CategoryAttribute("ExternalSwitchBox")] 
		public virtual  ExternalSignalInput ExternalRxInSwitch {
			get { return m_ExternalRxInSwitch; }  
			set { m_ExternalRxInSwitch = value;} 
		} 

		[CategoryAttribute("ExternalSwitchBox")] 
		public virtual  bool ExternalRxPreampOn {
			get { return m_ExternalRxPreampOn; }  
			set { m_ExternalRxPreampOn = value;} 
		} 

		[CategoryAttribute("ExternalSwitchBox")] 
		public virtual  ExternalSwitchBoxPreampLevel ExternalRxPreampLevel {
			get { return m_ExternalRxPreampLevel; }  
			set { m_ExternalRxPreampLevel = value;} 
		} 




		/// <summary>
		/// Returns null after loading data without group 5.
		/// </summary>
		public  ISteppedBucketsParams5 SteppedBucketsParams5 {get {return m_SteppedBucketsParams5;}} 
		[CategoryAttribute("Front-End")] 
		public virtual  double ExternalAtten {
			get { return m_ExternalAtten; }  
			set { m_ExternalAtten = value;} 
		} 

		public virtual  IQPairs.PreFilterEnable PreFilterEnable {
			get { return m_PreFilterEnable; }  
			set { m_PreFilterEnable = value;} 
		} 

		public virtual  double GateGlitchMaskHigh {
			get { return m_GateGlitchMaskHigh; }  
			set { m_GateGlitchMaskHigh = value;} 
		} 

		public virtual  double GateGlitchMaskLow {
			get { return m_GateGlitchMaskLow; }  
			set { m_GateGlitchMaskLow = value;} 
		} 




		/// <summary>
		/// Returns null after loading data without group 6, in which case
		/// ExternalCombCalibrationCorrections is null.
		/// </summary>
		public  ISteppedBucketsParams6 SteppedBucketsParams6 {get {return m_SteppedBucketsParams6;}} 
		[CategoryAttribute("ExternalCombCalibration")] 
		[PhysicsTestEditorAttribute("ExternalCombCalibratorGuidSetupEditor",false)] 
		public virtual  Guid[] ExternalCombCalibrationCorrections {
			get { return m_ExternalCombCalibrationCorrections; }  
			// Sharing works as for ExtAmpCorIDs: the caller's array is kept, and parsing text with
			// the same number of entries writes new Guids into that array in place.
			set { m_ExternalCombCalibrationCorrections = value; } 
		} 

		#endregion 


		#region Object operators 
		/// <summary>
		/// Both operators go through the static Equals, so comparing two null references gives
		/// true.
		/// </summary>
		public static bool operator == (SteppedBucketsParameters obj1, SteppedBucketsParameters obj2) { return Equals(obj1, obj2); } 
		/// <summary>
		/// This negates ==, so it also goes through the static Equals and treats two null
		/// references as equal.
		/// </summary>
		public static bool operator != (SteppedBucketsParameters obj1, SteppedBucketsParameters obj2) { return !(obj1 == obj2); } 
		/// <summary>
		/// Inside this method o == null compares object references, so it does not re-enter
		/// operator ==. A null first argument equals only a null second one. Two instances of this
		/// class use the instance Equals, and any other pair falls back to o.Equals(o2).
		/// </summary>
		public static bool Equals(object o, object o2) { if (o == null) return o2 == null; if ((o is SteppedBucketsParameters) && (o2 is SteppedBucketsParameters)) return ((SteppedBucketsParameters)o).Equals((SteppedBucketsParameters)o2); return o.Equals(o2); } 

		/// <summary>
		/// This is value equality over every stored setting except SweepIdentifier and
		/// DataMarshallingObject, which are not compared. Two settings that differ only in those
		/// two count as equal. GetHashCode leaves out the same two members, and both methods must
		/// keep the same member set to stay consistent.
		/// </summary>
		public override bool Equals(object obj) { 
			// The cast is taken before the null and type checks. o is used only after both checks
			// have returned for a null or foreign argument.
			SteppedBucketsParameters o = (obj as SteppedBucketsParameters); 
			// Returning false here makes x.Equals(null) false, while the static Equals given two
			// nulls returns true.
			if (obj == null) return false; 
			// Subclasses pass this test too, and no exact type check follows. A derived instance
			// therefore compares equal to a base instance when every listed member matches.
			if (!(obj is SteppedBucketsParameters)) return false; 
			// Results accumulate with &= instead of returning on the first mismatch, so every
			// comparison runs. Only the null and length checks for the two arrays return early.
			bool ret = true; 
			// String == compares contents ordinally, so "Loc" and "loc" differ. An empty string is
			// also unequal to null, even though the text form turns both into null.
			ret &= this.DataSourceLocation == o.DataSourceLocation; 
			ret &= this.DataSourceLocationType == o.DataSourceLocationType; 
			ret &= this.DataSourceSimulationType == o.DataSourceSimulationType; 
			// Doubles are compared with ==, so a NaN in any double setting makes an instance
			// unequal even to itself or to its own clone.
			ret &= this.CenterFrequency == o.CenterFrequency; 
			ret &= this.Span == o.Span; 
			ret &= this.SignalInput == o.SignalInput; 
			ret &= this.DCCoupled == o.DCCoupled; 
			// Reference members delegate to their own Equals, and a null member equals only a null
			// member.
			if (this.FrontEndSetup != null) ret &= this.FrontEndSetup.Equals(o.FrontEndSetup); else ret &= o.FrontEndSetup == null; 
			ret &= this.IFPathBandwidth == o.IFPathBandwidth; 
			ret &= this.FrequencyReferenceSource == o.FrequencyReferenceSource; 
			ret &= this.ExternalReferenceFrequency == o.ExternalReferenceFrequency; 
			ret &= this.ExternalReferenceLockBWType == o.ExternalReferenceLockBWType; 
			ret &= this.ResolutionBW == o.ResolutionBW; 
			ret &= this.RBWType == o.RBWType; 
			ret &= this.SweepTime == o.SweepTime; 
			ret &= this.AutoSweepTime == o.AutoSweepTime; 
			ret &= this.NumDetectors == o.NumDetectors; 
			// Detector slots are compared by position, so modes A and B in slots 1 and 2 differ
			// from B and A in those slots, even though GetHashCode gives both arrangements the
			// same hash.
			ret &= this.DetectorMode1 == o.DetectorMode1; 
			ret &= this.DetectorMode2 == o.DetectorMode2; 
			ret &= this.DetectorMode3 == o.DetectorMode3; 
			ret &= this.VideoBW1 == o.VideoBW1; 
			ret &= this.VideoBW2 == o.VideoBW2; 
			ret &= this.VideoBW3 == o.VideoBW3; 
			ret &= this.VBWAverageType1 == o.VBWAverageType1; 
			ret &= this.VBWAverageType2 == o.VBWAverageType2; 
			ret &= this.VBWAverageType3 == o.VBWAverageType3; 
			ret &= this.SweepAccuracyMode == o.SweepAccuracyMode; 
			ret &= this.NoiseCorrectionOn == o.NoiseCorrectionOn; 
			ret &= this.NoiseCorrectionLimit == o.NoiseCorrectionLimit; 
			ret &= this.NoiseFactorBucketsRequested == o.NoiseFactorBucketsRequested; 
			// Integers compare exactly. DataAmount 5 against 5 keeps ret, while 5 against 6 clears
			// it without stopping the comparisons that follow.
			ret &= this.DataAmount == o.DataAmount; 
			ret &= this.DataFormat == o.DataFormat; 
			ret &= this.UpdateInterval == o.UpdateInterval; 
			ret &= this.DataOffset == o.DataOffset; 
			ret &= this.TriggerSource == o.TriggerSource; 
			ret &= this.TriggerLevel == o.TriggerLevel; 
			ret &= this.TriggerDelay == o.TriggerDelay; 
			ret &= this.TriggerSlope == o.TriggerSlope; 
			ret &= this.AutoTriggerTime == o.AutoTriggerTime; 
			ret &= this.TriggerHoldoff == o.TriggerHoldoff; 
			ret &= this.FrameTrigPeriod == o.FrameTrigPeriod; 
			ret &= this.FrameTrigSync == o.FrameTrigSync; 
			ret &= this.ForceFrameTrigSync == o.ForceFrameTrigSync; 
			ret &= this.TriggerGlitchMaskHigh == o.TriggerGlitchMaskHigh; 
			ret &= this.TriggerGlitchMaskLow == o.TriggerGlitchMaskLow; 
			ret &= this.FrameTrigSyncGlitchMaskHigh == o.FrameTrigSyncGlitchMaskHigh; 
			ret &= this.FrameTrigSyncGlitchMaskLow == o.FrameTrigSyncGlitchMaskLow; 
			ret &= this.GateEnable == o.GateEnable; 
			ret &= this.GateSource == o.GateSource; 
			ret &= this.GateLevel == o.GateLevel; 
			ret &= this.GateDelay == o.GateDelay; 
			ret &= this.GateLength == o.GateLength; 
			ret &= this.GateSlope == o.GateSlope; 
			// The group self-reference fields are not compared. An instance loaded without group 1
			// therefore equals a new one whose LODither and FreqConversion hold the same values.
			ret &= this.LODither == o.LODither; 
			ret &= this.FreqConversion == o.FreqConversion; 
			ret &= this.Trigger1Output == o.Trigger1Output; 
			ret &= this.Trigger1OutputPolarity == o.Trigger1OutputPolarity; 
			ret &= this.GateHoldOffMode == o.GateHoldOffMode; 
			ret &= this.GateHoldOff == o.GateHoldOff; 
			ret &= this.IFType == o.IFType; 
			ret &= this.ElecAttenBypass == o.ElecAttenBypass; 
			ret &= this.ElecAttenuation == o.ElecAttenuation; 
			ret &= this.IFGain == o.IFGain; 
			ret &= this.IFGainOffset == o.IFGainOffset; 
			ret &= this.LowBandSwitchBypass == o.LowBandSwitchBypass; 
			ret &= this.MechanicalAttenuation == o.MechanicalAttenuation; 
			ret &= this.SecondInputAttenuation == o.SecondInputAttenuation; 
			// MixerSetup follows the FrontEndSetup pattern: its own Equals decides, and null
			// equals only null.
			if (this.MixerSetup != null) ret &= this.MixerSetup.Equals(o.MixerSetup); else ret &= o.MixerSetup == null; 
			ret &= this.PreAmpMode == o.PreAmpMode; 
			ret &= this.UsePreselector == o.UsePreselector; 
			ret &= this.LOMode == o.LOMode; 
			ret &= this.ADCDither == o.ADCDither; 
			ret &= this.ImageProtect == o.ImageProtect; 
			// For the suppression list, two nulls are equal and one null is unequal. Otherwise the
			// lists are compared item by item in order, and only when the counts match; differing
			// counts give false.
			if (this.SoftwareImageSuppressionInfo == null || o.SoftwareImageSuppressionInfo == null) ret &= this.SoftwareImageSuppressionInfo == o.SoftwareImageSuppressionInfo; 
			else if (this.SoftwareImageSuppressionInfo.Count == o.SoftwareImageSuppressionInfo.Count) { IEnumerator<SweptBuckets.SoftwareImageSuppressionInfo> i = this.SoftwareImageSuppressionInfo.GetEnumerator(); IEnumerator<SweptBuckets.SoftwareImageSuppressionInfo> j = o.SoftwareImageSuppressionInfo.GetEnumerator(); while(i.MoveNext() && j.MoveNext()) { ret &= i.Current.Equals(j.Current); } } else ret = false; 
			ret &= this.ImageShiftType == o.ImageShiftType; 
			ret &= this.SoftwarePreselectedBandwidth == o.SoftwarePreselectedBandwidth; 
			ret &= this.RelativeWBBurstTrigger == o.RelativeWBBurstTrigger; 
			ret &= this.RelativeWBBurstTriggerPeakHoldTime == o.RelativeWBBurstTriggerPeakHoldTime; 
			ret &= this.MaxChunkWidth == o.MaxChunkWidth; 
			ret &= this.MechanicalAttenuatorBypass == o.MechanicalAttenuatorBypass; 
			ret &= this.PreSelectorOffset == o.PreSelectorOffset; 
			ret &= this.YtfLowNoise == o.YtfLowNoise; 
			ret &= this.IQAccuracyMode == o.IQAccuracyMode; 
			ret &= this.DodgeSpurs == o.DodgeSpurs; 
			ret &= this.ArbIFOutFreq == o.ArbIFOutFreq; 
			ret &= this.AuxIFOutType == o.AuxIFOutType; 
			// Exactly one side null means unequal, whatever the other settings hold.
			if ((ExtAmpCorIDs == null && o.ExtAmpCorIDs != null) || (ExtAmpCorIDs != null && o.ExtAmpCorIDs == null)) return false; 
			// Reaching this line means both arrays are null or both are set, so o.ExtAmpCorIDs is
			// dereferenced only when present. Example: { "a" } against { "a", "b" } returns false
			// here before any entry is looked at.
			if (ExtAmpCorIDs != null && ExtAmpCorIDs.Length != o.ExtAmpCorIDs.Length) return false; 
			// Entries compare with string ==, which is ordinal, and a null entry equals only a
			// null entry.
			if (ExtAmpCorIDs != null) for (int i0 = 0; i0 < ExtAmpCorIDs.Length; i0++) { ret &= ExtAmpCorIDs[i0] == o.ExtAmpCorIDs[i0]; } 
			// This and the remaining comparisons run only when the ExtAmpCorIDs arrays matched in
			// shape. A shape mismatch has already returned false and skipped them.
			ret &= this.ExtendIfFlatness == o.ExtendIfFlatness; 
			ret &= this.FrameTrigOffsetOnce == o.FrameTrigOffsetOnce; 
			ret &= this.Trigger2Output == o.Trigger2Output; 
			ret &= this.Trigger2OutputPolarity == o.Trigger2OutputPolarity; 
			ret &= this.ImageShiftMixing == o.ImageShiftMixing; 
			ret &= this.SignalPathOptimization == o.SignalPathOptimization; 
			ret &= this.AutoFeGain == o.AutoFeGain; 
			ret &= this.AutoFeGainMode == o.AutoFeGainMode; 
			ret &= this.UseExternalSwitchBox == o.UseExternalSwitchBox; 
			ret &= this.ExternalRxInSwitch == o.ExternalRxInSwitch; 
			ret &= this.ExternalRxPreampOn == o.ExternalRxPreampOn; 
			ret &= this.ExternalRxPreampLevel == o.ExternalRxPreampLevel; 
			ret &= this.ExternalAtten == o.ExternalAtten; 
			ret &= this.PreFilterEnable == o.PreFilterEnable; 
			ret &= this.GateGlitchMaskHigh == o.GateGlitchMaskHigh; 
			// The group 5 values are compared whether or not that group came from stored data. A
			// load that fell back to 0.0 for both masks matches settings whose masks were set to
			// 0.0.
			ret &= this.GateGlitchMaskLow == o.GateGlitchMaskLow; 
			// The Guid array follows the same null and length rules as ExtAmpCorIDs, and Guids
			// compare by value.
			if ((ExternalCombCalibrationCorrections == null && o.ExternalCombCalibrationCorrections != null) || (ExternalCombCalibrationCorrections != null && o.ExternalCombCalibrationCorrections == null)) return false; 
			if (ExternalCombCalibrationCorrections != null && ExternalCombCalibrationCorrections.Length != o.ExternalCombCalibrationCorrections.Length) return false; 
			// Example: { g1, g2 } against { g2, g1 } gives false unless g1 equals g2, because
			// entries are compared by index. GetHashCode gives both orders the same hash.
			if (ExternalCombCalibrationCorrections != null) for (int i1 = 0; i1 < ExternalCombCalibrationCorrections.Length; i1++) { ret &= ExternalCombCalibrationCorrections[i1] == o.ExternalCombCalibrationCorrections[i1]; } 
			// This is true only if no comparison above cleared ret. The early returns have already
			// handled arrays with a null on one side or with unequal lengths.
			return ret; 
		} 

		/// <summary>
		/// Combines with XOR the same members that Equals compares. Null reference members and null
		/// ExtAmpCorIDs entries contribute nothing, which fits Equals treating null as equal to
		/// null. XOR ignores order, so the suppression list and both arrays hash the same after
		/// reordering. Equals compares them in order, which only widens collisions and keeps equal
		/// objects at equal hashes.
		/// </summary>
		public override int GetHashCode() { 
			// Each member's hash is folded in with XOR starting from 0. A member whose hash is 0,
			// such as a false flag or a zero integer, leaves ret unchanged.
			int ret = 0; 
			// The null check mirrors Equals, where a null location equals only null, so null
			// simply contributes nothing.
			if (this.DataSourceLocation != null) { ret ^= this.DataSourceLocation.GetHashCode(); }
			ret ^= this.DataSourceLocationType.GetHashCode(); 
			ret ^= this.DataSourceSimulationType.GetHashCode(); 
			ret ^= this.CenterFrequency.GetHashCode(); 
			ret ^= this.Span.GetHashCode(); 
			ret ^= this.SignalInput.GetHashCode(); 
			// A bool hashes to 1 when true and 0 when false, so each true flag toggles the lowest
			// bit. With DCCoupled and SweepAccuracyMode both true, the two flags cancel and give
			// the same hash as both false.
			ret ^= this.DCCoupled.GetHashCode(); 
			// This depends on the nested object's own GetHashCode agreeing with its Equals.
			// Otherwise two instances that are equal under this class's Equals could hash apart.
			if (this.FrontEndSetup != null) ret ^= this.FrontEndSetup.GetHashCode(); 
			ret ^= this.IFPathBandwidth.GetHashCode(); 
			ret ^= this.FrequencyReferenceSource.GetHashCode(); 
			ret ^= this.ExternalReferenceFrequency.GetHashCode(); 
			ret ^= this.ExternalReferenceLockBWType.GetHashCode(); 
			ret ^= this.ResolutionBW.GetHashCode(); 
			ret ^= this.RBWType.GetHashCode(); 
			ret ^= this.SweepTime.GetHashCode(); 
			ret ^= this.AutoSweepTime.GetHashCode(); 
			ret ^= this.NumDetectors.GetHashCode(); 
			// Equal values in two slots cancel. If DetectorMode1 and DetectorMode2 hold the same
			// mode, these two XORs return ret to what it was before them.
			ret ^= this.DetectorMode1.GetHashCode(); 
			ret ^= this.DetectorMode2.GetHashCode(); 
			ret ^= this.DetectorMode3.GetHashCode(); 
			ret ^= this.VideoBW1.GetHashCode(); 
			ret ^= this.VideoBW2.GetHashCode(); 
			ret ^= this.VideoBW3.GetHashCode(); 
			ret ^= this.VBWAverageType1.GetHashCode(); 
			ret ^= this.VBWAverageType2.GetHashCode(); 
			ret ^= this.VBWAverageType3.GetHashCode(); 
			ret ^= this.SweepAccuracyMode.GetHashCode(); 
			ret ^= this.NoiseCorrectionOn.GetHashCode(); 
			ret ^= this.NoiseCorrectionLimit.GetHashCode(); 
			ret ^= this.NoiseFactorBucketsRequested.GetHashCode(); 
			// Int32 hashes to its own value, so DataAmount 5 and DataOffset 5 contribute 5 ^ 5 =
			// 0, the same as both being 0.
			ret ^= this.DataAmount.GetHashCode(); 
			ret ^= this.DataFormat.GetHashCode(); 
			ret ^= this.UpdateInterval.GetHashCode(); 
			ret ^= this.DataOffset.GetHashCode(); 
			ret ^= this.TriggerSource.GetHashCode(); 
			ret ^= this.TriggerLevel.GetHashCode(); 
			ret ^= this.TriggerDelay.GetHashCode(); 
			ret ^= this.TriggerSlope.GetHashCode(); 
			ret ^= this.AutoTriggerTime.GetHashCode(); 
			ret ^= this.TriggerHoldoff.GetHashCode(); 
			ret ^= this.FrameTrigPeriod.GetHashCode(); 
			ret ^= this.FrameTrigSync.GetHashCode(); 
			ret ^= this.ForceFrameTrigSync.GetHashCode(); 
			ret ^= this.TriggerGlitchMaskHigh.GetHashCode(); 
			ret ^= this.TriggerGlitchMaskLow.GetHashCode(); 
			ret ^= this.FrameTrigSyncGlitchMaskHigh.GetHashCode(); 
			ret ^= this.FrameTrigSyncGlitchMaskLow.GetHashCode(); 
			ret ^= this.GateEnable.GetHashCode(); 
			ret ^= this.GateSource.GetHashCode(); 
			ret ^= this.GateLevel.GetHashCode(); 
			ret ^= this.GateDelay.GetHashCode(); 
			ret ^= this.GateLength.GetHashCode(); 
			ret ^= this.GateSlope.GetHashCode(); 
			ret ^= this.LODither.GetHashCode(); 
			ret ^= this.FreqConversion.GetHashCode(); 
			ret ^= this.Trigger1Output.GetHashCode(); 
			ret ^= this.Trigger1OutputPolarity.GetHashCode(); 
			ret ^= this.GateHoldOffMode.GetHashCode(); 
			ret ^= this.GateHoldOff.GetHashCode(); 
			ret ^= this.IFType.GetHashCode(); 
			ret ^= this.ElecAttenBypass.GetHashCode(); 
			ret ^= this.ElecAttenuation.GetHashCode(); 
			ret ^= this.IFGain.GetHashCode(); 
			ret ^= this.IFGainOffset.GetHashCode(); 
			ret ^= this.LowBandSwitchBypass.GetHashCode(); 
			ret ^= this.MechanicalAttenuation.GetHashCode(); 
			ret ^= this.SecondInputAttenuation.GetHashCode(); 
			if (this.MixerSetup != null) ret ^= this.MixerSetup.GetHashCode(); 
			ret ^= this.PreAmpMode.GetHashCode(); 
			ret ^= this.UsePreselector.GetHashCode(); 
			ret ^= this.LOMode.GetHashCode(); 
			ret ^= this.ADCDither.GetHashCode(); 
			ret ^= this.ImageProtect.GetHashCode(); 
			// Items contribute through their own GetHashCode. Three items with the same hash h
			// contribute h ^ h ^ h = h, the same as a one-item list holding one of them.
			if (this.SoftwareImageSuppressionInfo != null) { foreach (SweptBuckets.SoftwareImageSuppressionInfo o in this.SoftwareImageSuppressionInfo) { ret ^= o.GetHashCode(); } }
			ret ^= this.ImageShiftType.GetHashCode(); 
			ret ^= this.SoftwarePreselectedBandwidth.GetHashCode(); 
			ret ^= this.RelativeWBBurstTrigger.GetHashCode(); 
			ret ^= this.RelativeWBBurstTriggerPeakHoldTime.GetHashCode(); 
			ret ^= this.MaxChunkWidth.GetHashCode(); 
			ret ^= this.MechanicalAttenuatorBypass.GetHashCode(); 
			ret ^= this.PreSelectorOffset.GetHashCode(); 
			ret ^= this.YtfLowNoise.GetHashCode(); 
			ret ^= this.IQAccuracyMode.GetHashCode(); 
			ret ^= this.DodgeSpurs.GetHashCode(); 
			ret ^= this.ArbIFOutFreq.GetHashCode(); 
			ret ^= this.AuxIFOutType.GetHashCode(); 
			// Null entries are skipped, which matches Equals, where a null entry equals only a
			// null entry. { "a", null } and { "a" } therefore hash alike, although their lengths
			// make Equals return false.
			if (ExtAmpCorIDs != null) { for (int i0 = 0; i0 < ExtAmpCorIDs.Length; i0++) { if (ExtAmpCorIDs[i0] != null) ret ^= ExtAmpCorIDs[i0].GetHashCode(); } }
			ret ^= this.ExtendIfFlatness.GetHashCode(); 
			ret ^= this.FrameTrigOffsetOnce.GetHashCode(); 
			ret ^= this.Trigger2Output.GetHashCode(); 
			ret ^= this.Trigger2OutputPolarity.GetHashCode(); 
			ret ^= this.ImageShiftMixing.GetHashCode(); 
			ret ^= this.SignalPathOptimization.GetHashCode(); 
			ret ^= this.AutoFeGain.GetHashCode(); 
			ret ^= this.AutoFeGainMode.GetHashCode(); 
			ret ^= this.UseExternalSwitchBox.GetHashCode(); 
			ret ^= this.ExternalRxInSwitch.GetHashCode(); 
			ret ^= this.ExternalRxPreampOn.GetHashCode(); 
			ret ^= this.ExternalRxPreampLevel.GetHashCode(); 
			ret ^= this.ExternalAtten.GetHashCode(); 
			ret ^= this.PreFilterEnable.GetHashCode(); 
			ret ^= this.GateGlitchMaskHigh.GetHashCode(); 
			ret ^= this.GateGlitchMaskLow.GetHashCode(); 
			// Guid is a value type, so there are no null entries to skip here.
			if (ExternalCombCalibrationCorrections != null) { for (int i1 = 0; i1 < ExternalCombCalibrationCorrections.Length; i1++) { ret ^= ExternalCombCalibrationCorrections[i1].GetHashCode(); } }
			// The hash changes whenever any included setting changes. An instance used as a
			// dictionary key or stored in a hash set must not have its settings changed while it
			// is stored there.
			return ret; 
		} 
		#endregion


		#region Methods 
		/// <summary> Sets the correct member var. </summary>
		public override void ParsePropertyFromString(string name, string val) { 
			// Sets one property from its name and its text as written by ToString. Names match
			// case-sensitively, and an unknown name goes to the base class. Doubles and ints are
			// parsed with the current culture, and ToString formats them with the current culture
			// too. Text therefore round-trips only under the same culture: "1.5" written where the
			// decimal separator is a point may fail where it is a comma. Malformed text throws
			// FormatException, OverflowException or ArgumentException, and for a scalar setting
			// the property keeps its old value.
			if (String.Compare(name, "DataSourceLocation") == 0) { 
				// Empty text maps to null, matching ToString, which writes a null location as
				// "DataSourceLocation=". An empty-string location therefore comes back as null
				// after a round trip.
				if (val == null || val.Length == 0) { 
					// Like every branch below, this assigns through the virtual property rather
					// than the field, so a setter overridden in a derived class also runs for
					// parsed values.
					this.DataSourceLocation = null; 
				} else { 
					// The text is stored as given, including any leading or trailing spaces, since
					// no trimming is done.
					this.DataSourceLocation = val; 
				} 
			} else if (String.Compare(name, "DataSourceLocationType") == 0) { 
				// Enum.Parse is case-sensitive here. It also accepts a plain number, including one
				// that names no member.
				this.DataSourceLocationType = (DataSource.LocationType) Enum.Parse(typeof(DataSource.LocationType), val); 
			} else if (String.Compare(name, "DataSourceSimulationType") == 0) { 
				this.DataSourceSimulationType = (DataSource.SimulationType) Enum.Parse(typeof(DataSource.SimulationType), val); 
			} else if (String.Compare(name, "CenterFrequency") == 0) { 
				// Double.Parse with its default styles also accepts an exponent and group
				// separators. "1e6" gives 1000000.0, and so does "1,000,000" where ',' is the
				// culture's group separator.
				this.CenterFrequency = (double) Double.Parse(val); 
			} else if (String.Compare(name, "Span") == 0) { 
				this.Span = (double) Double.Parse(val); 
			} else if (String.Compare(name, "SignalInput") == 0) { 
				this.SignalInput = (SignalInput) Enum.Parse(typeof(SignalInput), val); 
			} else if (String.Compare(name, "DCCoupled") == 0) { 
				// Boolean.Parse accepts "True" and "False" in any case, with surrounding
				// whitespace, which covers what ToString writes.
				this.DCCoupled = Boolean.Parse(val); 
			} else if (String.Compare(name, "FrontEndSetup") == 0) { 
				// Reading the nested text is left to PowerRanging.IFrontEndSetup.Parse. ToString
				// writes that text with '=', line breaks and ',' replaced by '&', '|' and '%'.
				this.FrontEndSetup = PowerRanging.IFrontEndSetup.Parse(val); 
			} else if (String.Compare(name, "IFPathBandwidth") == 0) { 
				this.IFPathBandwidth = (double) Double.Parse(val); 
			} else if (String.Compare(name, "FrequencyReferenceSource") == 0) { 
				this.FrequencyReferenceSource = (FrequencyReferenceType) Enum.Parse(typeof(FrequencyReferenceType), val); 
			} else if (String.Compare(name, "ExternalReferenceFrequency") == 0) { 
				this.ExternalReferenceFrequency = (double) Double.Parse(val); 
			} else if (String.Compare(name, "ExternalReferenceLockBWType") == 0) { 
				this.ExternalReferenceLockBWType = (ExternalReferenceLockBWType) Enum.Parse(typeof(ExternalReferenceLockBWType), val); 
			} else if (String.Compare(name, "ResolutionBW") == 0) { 
				this.ResolutionBW = (double) Double.Parse(val); 
			} else if (String.Compare(name, "RBWType") == 0) { 
				this.RBWType = (RBWType) Enum.Parse(typeof(RBWType), val); 
			} else if (String.Compare(name, "SweepTime") == 0) { 
				this.SweepTime = (double) Double.Parse(val); 
			} else if (String.Compare(name, "AutoSweepTime") == 0) { 
				this.AutoSweepTime = (AutoSweepTimeRule) Enum.Parse(typeof(AutoSweepTimeRule), val); 
			} else if (String.Compare(name, "NumDetectors") == 0) { 
				// Int32.Parse throws OverflowException for values outside the int range, such as
				// "2147483648".
				this.NumDetectors = Int32.Parse(val); 
			} else if (String.Compare(name, "DetectorMode1") == 0) { 
				this.DetectorMode1 = (DetectorMode) Enum.Parse(typeof(DetectorMode), val); 
			} else if (String.Compare(name, "DetectorMode2") == 0) { 
				this.DetectorMode2 = (DetectorMode) Enum.Parse(typeof(DetectorMode), val); 
			} else if (String.Compare(name, "DetectorMode3") == 0) { 
				this.DetectorMode3 = (DetectorMode) Enum.Parse(typeof(DetectorMode), val); 
			} else if (String.Compare(name, "VideoBW1") == 0) { 
				this.VideoBW1 = (double) Double.Parse(val); 
			} else if (String.Compare(name, "VideoBW2") == 0) { 
				this.VideoBW2 = (double) Double.Parse(val); 
			} else if (String.Compare(name, "VideoBW3") == 0) { 
				this.VideoBW3 = (double) Double.Parse(val); 
			} else if (String.Compare(name, "VBWAverageType1") == 0) { 
				this.VBWAverageType1 = (VBWAverageType) Enum.Parse(typeof(VBWAverageType), val); 
			} else if (String.Compare(name, "VBWAverageType2") == 0) { 
				this.VBWAverageType2 = (VBWAverageType) Enum.Parse(typeof(VBWAverageType), val); 
			} else if (String.Compare(name, "VBWAverageType3") == 0) { 
				this.VBWAverageType3 = (VBWAverageType) Enum.Parse(typeof(VBWAverageType), val); 
			} else if (String.Compare(name, "SweepAccuracyMode") == 0) { 
				// Boolean.Parse accepts only the words True and False, so "1" or "yes" throw
				// FormatException and leave the flag unchanged.
				this.SweepAccuracyMode = Boolean.Parse(val); 
			} else if (String.Compare(name, "NoiseCorrectionOn") == 0) { 
				this.NoiseCorrectionOn = Boolean.Parse(val); 
			} else if (String.Compare(name, "NoiseCorrectionLimit") == 0) { 
				this.NoiseCorrectionLimit = (double) Double.Parse(val); 
			} else if (String.Compare(name, "NoiseFactorBucketsRequested") == 0) { 
				this.NoiseFactorBucketsRequested = Boolean.Parse(val); 
			} else if (String.Compare(name, "DataAmount") == 0) { 
				// Int32.Parse accepts negative text such as "-5", so DataAmount and DataOffset can
				// receive values below zero, and no range check follows.
				this.DataAmount = Int32.Parse(val); 
			} else if (String.Compare(name, "DataFormat") == 0) { 
				// Names are checked against the SweptBuckets DataFormat enum brought in by the
				// alias, which is the same type ToString writes.
				this.DataFormat = (DataFormat) Enum.Parse(typeof(DataFormat), val); 
			} else if (String.Compare(name, "UpdateInterval") == 0) { 
				this.UpdateInterval = (double) Double.Parse(val); 
			} else if (String.Compare(name, "DataOffset") == 0) { 
				this.DataOffset = Int32.Parse(val); 
			} else if (String.Compare(name, "SweepIdentifier") == 0) { 
				// The Guid constructor reads the hyphenated 32-digit form that ToString writes.
				this.SweepIdentifier = new Guid(val); 
			} else if (String.Compare(name, "TriggerSource") == 0) { 
				this.TriggerSource = (TriggerSource) Enum.Parse(typeof(TriggerSource), val); 
			} else if (String.Compare(name, "TriggerLevel") == 0) { 
				this.TriggerLevel = (double) Double.Parse(val); 
			} else if (String.Compare(name, "TriggerDelay") == 0) { 
				this.TriggerDelay = (double) Double.Parse(val); 
			} else if (String.Compare(name, "TriggerSlope") == 0) { 
				this.TriggerSlope = (TriggerSlope) Enum.Parse(typeof(TriggerSlope), val); 
			} else if (String.Compare(name, "AutoTriggerTime") == 0) { 
				this.AutoTriggerTime = (double) Double.Parse(val); 
			} else if (String.Compare(name, "TriggerHoldoff") == 0) { 
				this.TriggerHoldoff = (double) Double.Parse(val); 
			} else if (String.Compare(name, "FrameTrigPeriod") == 0) { 
				this.FrameTrigPeriod = (double) Double.Parse(val); 
			} else if (String.Compare(name, "FrameTrigSync") == 0) { 
				this.FrameTrigSync = (PeriodTrigSyncSource) Enum.Parse(typeof(PeriodTrigSyncSource), val); 
			} else if (String.Compare(name, "ForceFrameTrigSync") == 0) { 
				this.ForceFrameTrigSync = Boolean.Parse(val); 
			} else if (String.Compare(name, "TriggerGlitchMaskHigh") == 0) { 
				this.TriggerGlitchMaskHigh = (double) Double.Parse(val); 
			} else if (String.Compare(name, "TriggerGlitchMaskLow") == 0) { 
				this.TriggerGlitchMaskLow = (double) Double.Parse(val); 
			} else if (String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0) { 
				this.FrameTrigSyncGlitchMaskHigh = (double) Double.Parse(val); 
			} else if (String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0) { 
				this.FrameTrigSyncGlitchMaskLow = (double) Double.Parse(val); 
			} else if (String.Compare(name, "GateEnable") == 0) { 
				this.GateEnable = Boolean.Parse(val); 
			} else if (String.Compare(name, "GateSource") == 0) { 
				this.GateSource = (GateSource) Enum.Parse(typeof(GateSource), val); 
			} else if (String.Compare(name, "GateLevel") == 0) { 
				this.GateLevel = (double) Double.Parse(val); 
			} else if (String.Compare(name, "GateDelay") == 0) { 
				this.GateDelay = (double) Double.Parse(val); 
			} else if (String.Compare(name, "GateLength") == 0) { 
				this.GateLength = (double) Double.Parse(val); 
			} else if (String.Compare(name, "GateSlope") == 0) { 
				this.GateSlope = (GateSlope) Enum.Parse(typeof(GateSlope), val); 
			} else if (String.Compare(name, "LODither") == 0) { 
				// This branch does not touch m_SteppedBucketsParams1 either. Text holding every
				// group 1 setting still leaves a null self-reference null, and the later groups'
				// branches behave the same way.
				this.LODither = Boolean.Parse(val); 
			} else if (String.Compare(name, "FreqConversion") == 0) { 
				this.FreqConversion = (FreqConversionMode) Enum.Parse(typeof(FreqConversionMode), val); 
			} else if (String.Compare(name, "Trigger1Output") == 0) { 
				this.Trigger1Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val); 
			} else if (String.Compare(name, "Trigger1OutputPolarity") == 0) { 
				this.Trigger1OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val); 
			} else if (String.Compare(name, "GateHoldOffMode") == 0) { 
				this.GateHoldOffMode = (GateHoldOffMode) Enum.Parse(typeof(GateHoldOffMode), val); 
			} else if (String.Compare(name, "GateHoldOff") == 0) { 
				this.GateHoldOff = (double) Double.Parse(val); 
			} else if (String.Compare(name, "IFType") == 0) { 
				this.IFType = (IFTypes) Enum.Parse(typeof(IFTypes), val); 
			} else if (String.Compare(name, "ElecAttenBypass") == 0) { 
				this.ElecAttenBypass = Boolean.Parse(val); 
			} else if (String.Compare(name, "ElecAttenuation") == 0) { 
				this.ElecAttenuation = (double) Double.Parse(val); 
			} else if (String.Compare(name, "IFGain") == 0) { 
				this.IFGain = (double) Double.Parse(val); 
			} else if (String.Compare(name, "IFGainOffset") == 0) { 
				this.IFGainOffset = (double) Double.Parse(val); 
			} else if (String.Compare(name, "LowBandSwitchBypass") == 0) { 
				this.LowBandSwitchBypass = Boolean.Parse(val); 
			} else if (String.Compare(name, "MechanicalAttenuation") == 0) { 
				this.MechanicalAttenuation = (double) Double.Parse(val); 
			} else if (String.Compare(name, "SecondInputAttenuation") == 0) { 
				this.SecondInputAttenuation = (double) Double.Parse(val); 
			} else if (String.Compare(name, "MixerSetup") == 0) { 
				// MixerSetup uses the same delegated, escaped text form as FrontEndSetup.
				this.MixerSetup = ExternalMixing.MixerSetup.Parse(val); 
			} else if (String.Compare(name, "PreAmpMode") == 0) { 
				this.PreAmpMode = (PreAmpMode) Enum.Parse(typeof(PreAmpMode), val); 
			} else if (String.Compare(name, "UsePreselector") == 0) { 
				this.UsePreselector = Boolean.Parse(val); 
			} else if (String.Compare(name, "LOMode") == 0) { 
				this.LOMode = (LOMode) Enum.Parse(typeof(LOMode), val); 
			} else if (String.Compare(name, "ADCDither") == 0) { 
				this.ADCDither = (ADCDitherMode) Enum.Parse(typeof(ADCDitherMode), val); 
			} else if (String.Compare(name, "ImageProtect") == 0) { 
				this.ImageProtect = (ImageProtectMode) Enum.Parse(typeof(ImageProtectMode), val); 
			} else if (String.Compare(name, "ImageShiftType") == 0) { 
				this.ImageShiftType = (ImageShiftFrequency) Enum.Parse(typeof(ImageShiftFrequency), val); 
			} else if (String.Compare(name, "SoftwarePreselectedBandwidth") == 0) { 
				this.SoftwarePreselectedBandwidth = (SWPreselectedBandwidth) Enum.Parse(typeof(SWPreselectedBandwidth), val); 
			} else if (String.Compare(name, "RelativeWBBurstTrigger") == 0) { 
				this.RelativeWBBurstTrigger = Boolean.Parse(val); 
			} else if (String.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0) { 
				this.RelativeWBBurstTriggerPeakHoldTime = (double) Double.Parse(val); 
			} else if (String.Compare(name, "MaxChunkWidth") == 0) { 
				this.MaxChunkWidth = (double) Double.Parse(val); 
			} else if (String.Compare(name, "MechanicalAttenuatorBypass") == 0) { 
				this.MechanicalAttenuatorBypass = Boolean.Parse(val); 
			} else if (String.Compare(name, "PreSelectorOffset") == 0) { 
				this.PreSelectorOffset = (double) Double.Parse(val); 
			} else if (String.Compare(name, "YtfLowNoise") == 0) { 
				this.YtfLowNoise = Boolean.Parse(val); 
			} else if (String.Compare(name, "IQAccuracyMode") == 0) { 
				this.IQAccuracyMode = Boolean.Parse(val); 
			} else if (String.Compare(name, "DodgeSpurs") == 0) { 
				this.DodgeSpurs = Boolean.Parse(val); 
			} else if (String.Compare(name, "ArbIFOutFreq") == 0) { 
				this.ArbIFOutFreq = (double) Double.Parse(val); 
			} else if (String.Compare(name, "AuxIFOutType") == 0) { 
				this.AuxIFOutType = (AuxIFOutType) Enum.Parse(typeof(AuxIFOutType), val); 
			} else if (String.Compare(name, "ExtAmpCorIDs") == 0) { 
				// Blank or whitespace-only text clears the IDs to null. Because Trim is called
				// first, val must not be null here.
				if (val.Trim() == string.Empty) { 
					// No branch here produces an empty array. Blank text gives null, and any other
					// text gives at least one entry, because Split returns the whole text as one
					// piece when it holds no comma.
					ExtAmpCorIDs = null; 
				} else { 
					// Entries are split on commas with no escaping, so an ID that itself contains
					// a comma becomes two entries. Example: "a,,b" gives three entries, with the
					// middle one null.
					string[] vs1 = val.Split(new char[] {',' }); 
					// The existing array is reused when its length already matches, so anyone
					// holding that array sees it overwritten in place. Otherwise a new array
					// replaces it.
					if (ExtAmpCorIDs == null || ExtAmpCorIDs.Length != vs1.Length) { 
						// Example: an existing array of length 2 and the text "x,y,z" give three
						// pieces. A new array of length 3 then replaces the property value, and
						// the old array keeps its contents.
						ExtAmpCorIDs = new string[vs1.Length]; 
					} 
					// After the check above, the array length equals vs1.Length, so each piece
					// fills exactly one slot.
					for (int i1 = 0; i1 < ExtAmpCorIDs.Length; i1++) { 
						// An empty piece becomes null, which is the inverse of ToString writing a
						// null entry as nothing between two commas.
						if (vs1[i1] == null || vs1[i1].Length == 0) { 
							ExtAmpCorIDs[i1] = null; 
						} else { 
							// Pieces are stored untrimmed, so "a, b" yields "a" and " b" with its
							// leading space.
							ExtAmpCorIDs[i1] = vs1[i1]; 
						} 
					} 
				} 
			} else if (String.Compare(name, "ExtendIfFlatness") == 0) { 
				this.ExtendIfFlatness = Boolean.Parse(val); 
			} else if (String.Compare(name, "FrameTrigOffsetOnce") == 0) { 
				this.FrameTrigOffsetOnce = (double) Double.Parse(val); 
			} else if (String.Compare(name, "Trigger2Output") == 0) { 
				this.Trigger2Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val); 
			} else if (String.Compare(name, "Trigger2OutputPolarity") == 0) { 
				this.Trigger2OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val); 
			} else if (String.Compare(name, "ImageShiftMixing") == 0) { 
				this.ImageShiftMixing = Boolean.Parse(val); 
			} else if (String.Compare(name, "SignalPathOptimization") == 0) { 
				this.SignalPathOptimization = (SignalPathOptimizationMode) Enum.Parse(typeof(SignalPathOptimizationMode), val); 
			} else if (String.Compare(name, "AutoFeGain") == 0) { 
				this.AutoFeGain = (double) Double.Parse(val); 
			} else if (String.Compare(name, "AutoFeGainMode") == 0) { 
				this.AutoFeGainMode = Boolean.Parse(val); 
			} else if (String.Compare(name, "UseExternalSwitchBox") == 0) { 
				this.UseExternalSwitchBox = Boolean.Parse(val); 
			} else if (String.Compare(name, "ExternalRxInSwitch") == 0) { 
				this.ExternalRxInSwitch = (ExternalSignalInput) Enum.Parse(typeof(ExternalSignalInput), val); 
			} else if (String.Compare(name, "ExternalRxPreampOn") == 0) { 
				this.ExternalRxPreampOn = Boolean.Parse(val); 
			} else if (String.Compare(name, "ExternalRxPreampLevel") == 0) { 
				this.ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel) Enum.Parse(typeof(ExternalSwitchBoxPreampLevel), val); 
			} else if (String.Compare(name, "ExternalAtten") == 0) { 
				this.ExternalAtten = (double) Double.Parse(val); 
			} else if (String.Compare(name, "PreFilterEnable") == 0) { 
				// ToString writes only the member name of this nested enum, with no type prefix,
				// and Enum.Parse is given the nested type to match that name.
				this.PreFilterEnable = (IQPairs.PreFilterEnable) Enum.Parse(typeof(IQPairs.PreFilterEnable), val); 
			} else if (String.Compare(name, "GateGlitchMaskHigh") == 0) { 
				this.GateGlitchMaskHigh = (double) Double.Parse(val); 
			} else if (String.Compare(name, "GateGlitchMaskLow") == 0) { 
				this.GateGlitchMaskLow = (double) Double.Parse(val); 
			} else if (String.Compare(name, "ExternalCombCalibrationCorrections") == 0) { 
				// Blank text clears the array to null, the same rule as for ExtAmpCorIDs.
				if (val.Trim() == string.Empty) { 
					ExternalCombCalibrationCorrections = null; 
				} else { 
					// Every comma-separated piece must be a valid Guid. An empty piece, for
					// example from a trailing comma, makes Guid.Parse throw FormatException.
					// Pieces already written into a reused array stay changed.
					string[] vs7 = val.Split(new char[] {',' }); 
					if (ExternalCombCalibrationCorrections == null || ExternalCombCalibrationCorrections.Length != vs7.Length) { 
						// The reuse rule is the same as for ExtAmpCorIDs. An equal length keeps
						// the existing array and writes into it, and any other length allocates a
						// new one.
						ExternalCombCalibrationCorrections = new Guid[vs7.Length]; 
					} 
					for (int i1 = 0; i1 < ExternalCombCalibrationCorrections.Length; i1++) { 
						 // Guid.Parse accepts several layouts, such as 32 digits with or without
						 // hyphens and forms in braces or parentheses. A piece therefore need not
						 // match the hyphenated layout that ToString writes.
						 ExternalCombCalibrationCorrections[i1] = Guid.Parse(vs7[i1]); 
					} 
				} 
			} else  base.ParsePropertyFromString(name, val); 
		} 

		/// <summary>
		/// Writes one "Name=value" line per setting in the order the fields are declared. It uses
		/// the same names ParsePropertyFromString accepts, so each line can be fed back by
		/// splitting at the first '='. Numbers use the current culture, enums use member names, and
		/// every line ends with Environment.NewLine.
		/// </summary>
		public override string ToString() { 
			StringBuilder retstr = new StringBuilder(); 
			if (this.DataSourceLocation == null) { 
				retstr.AppendLine("DataSourceLocation=");
			} else {
				retstr.AppendLine("DataSourceLocation=" + this.DataSourceLocation); 
			}
			// For an enum, string concatenation calls its ToString. That gives the member name, or
			// the plain number for a value that names no member, and Enum.Parse accepts both.
			retstr.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType); 
			retstr.AppendLine("DataSourceSimulationType=" + this.DataSourceSimulationType); 
			retstr.AppendLine("CenterFrequency=" + this.CenterFrequency); 
			retstr.AppendLine("Span=" + this.Span); 
			retstr.AppendLine("SignalInput=" + this.SignalInput); 
			retstr.AppendLine("DCCoupled=" + this.DCCoupled); 
			if (this.FrontEndSetup == null) { 
				retstr.AppendLine("FrontEndSetup=");
			} else {
				// Without escaping, the nested text would break the line format. Its own '=' would
				// be taken for the separator, its line breaks would end the entry early, and its
				// commas would clash with list values. Example: "A=1", a line break, then "B=2,3"
				// is written as "A&1|B&2%3".
				retstr.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%")); 
			}
			retstr.AppendLine("IFPathBandwidth=" + this.IFPathBandwidth); 
			retstr.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource); 
			retstr.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency); 
			retstr.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType); 
			retstr.AppendLine("ResolutionBW=" + this.ResolutionBW); 
			retstr.AppendLine("RBWType=" + this.RBWType); 
			retstr.AppendLine("SweepTime=" + this.SweepTime); 
			retstr.AppendLine("AutoSweepTime=" + this.AutoSweepTime); 
			retstr.AppendLine("NumDetectors=" + this.NumDetectors); 
			retstr.AppendLine("DetectorMode1=" + this.DetectorMode1); 
			retstr.AppendLine("DetectorMode2=" + this.DetectorMode2); 
			retstr.AppendLine("DetectorMode3=" + this.DetectorMode3); 
			retstr.AppendLine("VideoBW1=" + this.VideoBW1); 
			retstr.AppendLine("VideoBW2=" + this.VideoBW2); 
			retstr.AppendLine("VideoBW3=" + this.VideoBW3); 
			retstr.AppendLine("VBWAverageType1=" + this.VBWAverageType1); 
			retstr.AppendLine("VBWAverageType2=" + this.VBWAverageType2); 
			retstr.AppendLine("VBWAverageType3=" + this.VBWAverageType3); 
			retstr.AppendLine("SweepAccuracyMode=" + this.SweepAccuracyMode); 
			retstr.AppendLine("NoiseCorrectionOn=" + this.NoiseCorrectionOn); 
			retstr.AppendLine("NoiseCorrectionLimit=" + this.NoiseCorrectionLimit); 
			retstr.AppendLine("NoiseFactorBucketsRequested=" + this.NoiseFactorBucketsRequested); 
			retstr.AppendLine("DataAmount=" + this.DataAmount); 
			retstr.AppendLine("DataFormat=" + this.DataFormat); 
			retstr.AppendLine("UpdateInterval=" + this.UpdateInterval); 
			retstr.AppendLine("DataOffset=" + this.DataOffset); 
			// The Guid is written in the hyphenated 32-digit form, which the Guid constructor in
			// ParsePropertyFromString reads back.
			retstr.AppendLine("SweepIdentifier=" + this.SweepIdentifier); 
			retstr.AppendLine("TriggerSource=" + this.TriggerSource); 
			retstr.AppendLine("TriggerLevel=" + this.TriggerLevel); 
			retstr.AppendLine("TriggerDelay=" + this.TriggerDelay); 
			retstr.AppendLine("TriggerSlope=" + this.TriggerSlope); 
			retstr.AppendLine("AutoTriggerTime=" + this.AutoTriggerTime); 
			retstr.AppendLine("TriggerHoldoff=" + this.TriggerHoldoff); 
			retstr.AppendLine("FrameTrigPeriod=" + this.FrameTrigPeriod); 
			retstr.AppendLine("FrameTrigSync=" + this.FrameTrigSync); 
			retstr.AppendLine("ForceFrameTrigSync=" + this.ForceFrameTrigSync); 
			retstr.AppendLine("TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh); 
			retstr.AppendLine("TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow); 
			retstr.AppendLine("FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh); 
			retstr.AppendLine("FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow); 
			retstr.AppendLine("GateEnable=" + this.GateEnable); 
			retstr.AppendLine("GateSource=" + this.GateSource); 
			retstr.AppendLine("GateLevel=" + this.GateLevel); 
			retstr.AppendLine("GateDelay=" + this.GateDelay); 
			retstr.AppendLine("GateLength=" + this.GateLength); 
			retstr.AppendLine("GateSlope=" + this.GateSlope); 
			retstr.AppendLine("LODither=" + this.LODither); 
			retstr.AppendLine("FreqConversion=" + this.FreqConversion); 
			retstr.AppendLine("Trigger1Output=" + this.Trigger1Output); 
			retstr.AppendLine("Trigger1OutputPolarity=" + this.Trigger1OutputPolarity); 
			retstr.AppendLine("GateHoldOffMode=" + this.GateHoldOffMode); 
			retstr.AppendLine("GateHoldOff=" + this.GateHoldOff); 
			retstr.AppendLine("IFType=" + this.IFType); 
			retstr.AppendLine("ElecAttenBypass=" + this.ElecAttenBypass); 
			retstr.AppendLine("ElecAttenuation=" + this.ElecAttenuation); 
			retstr.AppendLine("IFGain=" + this.IFGain); 
			retstr.AppendLine("IFGainOffset=" + this.IFGainOffset); 
			retstr.AppendLine("LowBandSwitchBypass=" + this.LowBandSwitchBypass); 
			retstr.AppendLine("MechanicalAttenuation=" + this.MechanicalAttenuation); 
			retstr.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation); 
			if (this.MixerSetup == null) { 
				retstr.AppendLine("MixerSetup=");
			} else {
				// MixerSetup text gets the same three replacements in the same order as
				// FrontEndSetup: '=' first, then line breaks, then commas.
				retstr.AppendLine("MixerSetup=" + this.MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%")); 
			}
			retstr.AppendLine("PreAmpMode=" + this.PreAmpMode); 
			retstr.AppendLine("UsePreselector=" + this.UsePreselector); 
			retstr.AppendLine("LOMode=" + this.LOMode); 
			retstr.AppendLine("ADCDither=" + this.ADCDither); 
			retstr.AppendLine("ImageProtect=" + this.ImageProtect); 
			if (this.SoftwareImageSuppressionInfo != null) {
				// first holds back the comma before the first item, so items a, b and c are
				// written as "a,b,c" with no leading or trailing comma.
				bool first = true; 
				retstr.Append("SoftwareImageSuppressionInfo="); 
				foreach(SweptBuckets.SoftwareImageSuppressionInfo item in this.SoftwareImageSuppressionInfo) {
					if (!first) retstr.Append(","); else first = false; 
					// Append(object) writes the item's own ToString, and a null item appends
					// nothing, so a null item in the middle shows as two adjacent commas.
					retstr.Append(item); 
				} 
			} 
			// This ends the list line when one was started. With a null list nothing was appended
			// before it, so the call writes an empty line instead of a named empty entry.
			retstr.AppendLine(""); 
			retstr.AppendLine("ImageShiftType=" + this.ImageShiftType); 
			retstr.AppendLine("SoftwarePreselectedBandwidth=" + this.SoftwarePreselectedBandwidth); 
			retstr.AppendLine("RelativeWBBurstTrigger=" + this.RelativeWBBurstTrigger); 
			retstr.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + this.RelativeWBBurstTriggerPeakHoldTime); 
			retstr.AppendLine("MaxChunkWidth=" + this.MaxChunkWidth); 
			retstr.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass); 
			retstr.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset); 
			retstr.AppendLine("YtfLowNoise=" + this.YtfLowNoise); 
			retstr.AppendLine("IQAccuracyMode=" + this.IQAccuracyMode); 
			retstr.AppendLine("DodgeSpurs=" + this.DodgeSpurs); 
			retstr.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq); 
			retstr.AppendLine("AuxIFOutType=" + this.AuxIFOutType); 
			// A null array and an empty array both write "ExtAmpCorIDs=", and both parse back as
			// null.
			if (this.ExtAmpCorIDs == null) { 
				retstr.AppendLine("ExtAmpCorIDs=");
			} else {
				// Append, not AppendLine, keeps every entry on this one line, and the
				// AppendLine("") after the loop ends it.
				retstr.Append("ExtAmpCorIDs="); 
				for (int i0 = 0; i0 < ExtAmpCorIDs.Length; i0++) { 
					// A null entry is written as nothing between commas, so { "a", null, "b" }
					// becomes "a,,b" and reads back the same.
					retstr.Append((i0 > 0 ? "," : "") + ExtAmpCorIDs[i0]);
				}
				retstr.AppendLine(""); 
			}
			retstr.AppendLine("ExtendIfFlatness=" + this.ExtendIfFlatness); 
			retstr.AppendLine("FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce); 
			retstr.AppendLine("Trigger2Output=" + this.Trigger2Output); 
			retstr.AppendLine("Trigger2OutputPolarity=" + this.Trigger2OutputPolarity); 
			retstr.AppendLine("ImageShiftMixing=" + this.ImageShiftMixing); 
			retstr.AppendLine("SignalPathOptimization=" + this.SignalPathOptimization); 
			retstr.AppendLine("AutoFeGain=" + this.AutoFeGain); 
			retstr.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode); 
			retstr.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox); 
			retstr.AppendLine("ExternalRxInSwitch=" + this.ExternalRxInSwitch); 
			retstr.AppendLine("ExternalRxPreampOn=" + this.ExternalRxPreampOn); 
			retstr.AppendLine("ExternalRxPreampLevel=" + this.ExternalRxPreampLevel); 
			retstr.AppendLine("ExternalAtten=" + this.ExternalAtten); 
			retstr.AppendLine("PreFilterEnable=" + this.PreFilterEnable); 
			retstr.AppendLine("GateGlitchMaskHigh=" + this.GateGlitchMaskHigh); 
			retstr.AppendLine("GateGlitchMaskLow=" + this.GateGlitchMaskLow); 
			// A null array writes an empty value. An empty non-null array reaches the loop below
			// with nothing to add and produces the same "ExternalCombCalibrationCorrections="
			// line, so both parse back as null.
			if (this.ExternalCombCalibrationCorrections == null) { 
				retstr.AppendLine("ExternalCombCalibrationCorrections=");
			} else {
				retstr.Append("ExternalCombCalibrationCorrections="); 
				for (int i1 = 0; i1 < ExternalCombCalibrationCorrections.Length; i1++) { 
					// Guids are joined with commas in a form Guid.Parse reads back, so the list
					// round-trips unchanged.
					retstr.Append((i1 > 0 ? "," : "") + ExternalCombCalibrationCorrections[i1]);
				}
				retstr.AppendLine(""); 
			}
			// The result ends with a line break after the last entry, so splitting it on line
			// breaks gives one empty piece at the end.
			return retstr.ToString(); 
		} 

		/// <summary> Performs a deep copy of member variables that are not passed by val; for a proper virtual clone </summary>
		public override object Clone() { 
			// MemberwiseClone copies every field, value types and references alike. The lines
			// below then give the copy its own instances of the listed reference members. Members
			// not replaced here stay shared between the original and the copy, so a change made
			// through one is seen through the other.
			SteppedBucketsParameters copy = base.MemberwiseClone() as SteppedBucketsParameters; 
			// String.Clone returns the same reference, so this line leaves the string shared.
			// Sharing has no effect here because strings cannot be changed.
			if (copy.DataSourceLocation != null) copy.DataSourceLocation = copy.DataSourceLocation.Clone() as string; 
			// The as cast yields null if the object's Clone returns some other type. In that case
			// the copy holds null rather than sharing the original object.
			if (copy.DataMarshallingObject != null) copy.DataMarshallingObject = copy.DataMarshallingObject.Clone() as DataMarshalling.DataMarshallingObject; 
			// A null MixerSetup is skipped and stays null in the copy, as MemberwiseClone left it.
			if (copy.MixerSetup != null) copy.MixerSetup = copy.MixerSetup.Clone() as ExternalMixing.MixerSetup; 
			// The is test also fails for null. A null FrontEndSetup stays null, and a
			// non-cloneable one remains shared between the original and the copy.
			if (copy.FrontEndSetup is ICloneable) copy.FrontEndSetup = (PowerRanging.IFrontEndSetup)((ICloneable)copy.FrontEndSetup).Clone(); 
			// The copy's list becomes a new array of cloned items, whatever list type the original
			// held. The copy's list therefore has a fixed size.
			if (copy.SoftwareImageSuppressionInfo != null) { copy.SoftwareImageSuppressionInfo = new SweptBuckets.SoftwareImageSuppressionInfo[SoftwareImageSuppressionInfo.Count]; for (int i6 = 0; i6 < SoftwareImageSuppressionInfo.Count; i6++) { copy.SoftwareImageSuppressionInfo[i6] = (SweptBuckets.SoftwareImageSuppressionInfo) SoftwareImageSuppressionInfo[i6].Clone(); } }
			// Null entries stay null in the copy.
			if (ExtAmpCorIDs != null) { copy.ExtAmpCorIDs = new string[ExtAmpCorIDs.Length]; for (int i6 = 0; i6 < ExtAmpCorIDs.Length; i6++) { copy.ExtAmpCorIDs[i6] = ExtAmpCorIDs[i6] == null ? null : ExtAmpCorIDs[i6].Clone() as string; } }
			// Guid is a value type, so copying the elements gives the copy fully independent data.
			if (ExternalCombCalibrationCorrections != null) { copy.ExternalCombCalibrationCorrections = new Guid[ExternalCombCalibrationCorrections.Length]; Array.Copy(ExternalCombCalibrationCorrections, copy.ExternalCombCalibrationCorrections, ExternalCombCalibrationCorrections.Length); }
			// Each replacement above goes through the copy's virtual property setters, so a setter
			// overridden in a derived class runs on the copy during cloning.
			return copy; 
		} 
		#endregion 


		#region Constructors 


		/// <summary>
		/// A new instance supports every group, so all seven self-references point at this object.
		/// Only the deserialization constructor can leave some of them null.
		/// </summary>
		public SteppedBucketsParameters() { 
			// This constructor assigns no setting itself. The deserialization constructor differs:
			// its fallbacks give streams without group 4 values such as MaxChunkWidth 1000000.0
			// and IQAccuracyMode true.
			this.m_SteppedBucketsParams = this; 
			this.m_SteppedBucketsParams1 = this; 
			this.m_SteppedBucketsParams2 = this; 
			this.m_SteppedBucketsParams3 = this; 
			this.m_SteppedBucketsParams4 = this; 
			this.m_SteppedBucketsParams5 = this; 
			this.m_SteppedBucketsParams6 = this; 
		} 



		#endregion 

		#region Deserialization Constructor 


		/// <summary>
		/// Restores settings saved by GetObjectData. The base group is read with no fallback, so a
		/// stream that lacks any of these keys fails to load at all. Each later group sits in its
		/// own try block. If any key of a group is absent or unreadable, the whole group takes the
		/// defaults in its catch block, and that group's self-reference is set to null. That null
		/// tells callers the data came from a writer that did not store the group.
		/// </summary>
		public SteppedBucketsParameters(SerializationInfo info, StreamingContext context) : base(info, context) { 
			// Each GetValue throws SerializationException when its key is absent, and each cast
			// throws InvalidCastException when the stored value has another type. In this base
			// section either one ends the load.
			m_DataSourceLocation = (string) info.GetValue("SteppedBucketsParameters+m_DataSourceLocation", typeof(string)); 
			m_DataSourceLocationType = (DataSource.LocationType) info.GetValue("SteppedBucketsParameters+m_DataSourceLocationType", typeof(DataSource.LocationType)); 
			m_DataSourceSimulationType = (DataSource.SimulationType) info.GetValue("SteppedBucketsParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType)); 
			m_CenterFrequency = (double) info.GetValue("SteppedBucketsParameters+m_CenterFrequency", typeof(double)); 
			m_Span = (double) info.GetValue("SteppedBucketsParameters+m_Span", typeof(double)); 
			m_SignalInput = (SignalInput) info.GetValue("SteppedBucketsParameters+m_SignalInput", typeof(SignalInput)); 
			m_DCCoupled = (bool) info.GetValue("SteppedBucketsParameters+m_DCCoupled", typeof(bool)); 
			// The field is read back as whatever concrete object was written, seen through the
			// interface type. A null written by GetObjectData reads back as null.
			m_FrontEndSetup = (PowerRanging.IFrontEndSetup) info.GetValue("SteppedBucketsParameters+m_FrontEndSetup", typeof(PowerRanging.IFrontEndSetup)); 
			m_IFPathBandwidth = (double) info.GetValue("SteppedBucketsParameters+m_IFPathBandwidth", typeof(double)); 
			m_FrequencyReferenceSource = (FrequencyReferenceType) info.GetValue("SteppedBucketsParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType)); 
			m_ExternalReferenceFrequency = (double) info.GetValue("SteppedBucketsParameters+m_ExternalReferenceFrequency", typeof(double)); 
			m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType) info.GetValue("SteppedBucketsParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType)); 
			m_ResolutionBW = (double) info.GetValue("SteppedBucketsParameters+m_ResolutionBW", typeof(double)); 
			m_RBWType = (RBWType) info.GetValue("SteppedBucketsParameters+m_RBWType", typeof(RBWType)); 
			m_SweepTime = (double) info.GetValue("SteppedBucketsParameters+m_SweepTime", typeof(double)); 
			m_AutoSweepTime = (AutoSweepTimeRule) info.GetValue("SteppedBucketsParameters+m_AutoSweepTime", typeof(AutoSweepTimeRule)); 
			m_NumDetectors = (int) info.GetValue("SteppedBucketsParameters+m_NumDetectors", typeof(int)); 
			m_DetectorMode1 = (DetectorMode) info.GetValue("SteppedBucketsParameters+m_DetectorMode1", typeof(DetectorMode)); 
			m_DetectorMode2 = (DetectorMode) info.GetValue("SteppedBucketsParameters+m_DetectorMode2", typeof(DetectorMode)); 
			m_DetectorMode3 = (DetectorMode) info.GetValue("SteppedBucketsParameters+m_DetectorMode3", typeof(DetectorMode)); 
			m_VideoBW1 = (double) info.GetValue("SteppedBucketsParameters+m_VideoBW1", typeof(double)); 
			m_VideoBW2 = (double) info.GetValue("SteppedBucketsParameters+m_VideoBW2", typeof(double)); 
			m_VideoBW3 = (double) info.GetValue("SteppedBucketsParameters+m_VideoBW3", typeof(double)); 
			m_VBWAverageType1 = (VBWAverageType) info.GetValue("SteppedBucketsParameters+m_VBWAverageType1", typeof(VBWAverageType)); 
			m_VBWAverageType2 = (VBWAverageType) info.GetValue("SteppedBucketsParameters+m_VBWAverageType2", typeof(VBWAverageType)); 
			m_VBWAverageType3 = (VBWAverageType) info.GetValue("SteppedBucketsParameters+m_VBWAverageType3", typeof(VBWAverageType)); 
			m_SweepAccuracyMode = (bool) info.GetValue("SteppedBucketsParameters+m_SweepAccuracyMode", typeof(bool)); 
			m_NoiseCorrectionOn = (bool) info.GetValue("SteppedBucketsParameters+m_NoiseCorrectionOn", typeof(bool)); 
			m_NoiseCorrectionLimit = (double) info.GetValue("SteppedBucketsParameters+m_NoiseCorrectionLimit", typeof(double)); 
			m_NoiseFactorBucketsRequested = (bool) info.GetValue("SteppedBucketsParameters+m_NoiseFactorBucketsRequested", typeof(bool)); 
			m_DataAmount = (int) info.GetValue("SteppedBucketsParameters+m_DataAmount", typeof(int)); 
			m_DataFormat = (DataFormat) info.GetValue("SteppedBucketsParameters+m_DataFormat", typeof(DataFormat)); 
			// DataMarshallingObject is stored and restored but plays no part in Equals or
			// GetHashCode.
			m_DataMarshallingObject = (DataMarshalling.DataMarshallingObject) info.GetValue("SteppedBucketsParameters+m_DataMarshallingObject", typeof(DataMarshalling.DataMarshallingObject)); 
			m_UpdateInterval = (double) info.GetValue("SteppedBucketsParameters+m_UpdateInterval", typeof(double)); 
			m_DataOffset = (int) info.GetValue("SteppedBucketsParameters+m_DataOffset", typeof(int)); 
			// SweepIdentifier is stored and restored but plays no part in Equals or GetHashCode.
			m_SweepIdentifier = (Guid) info.GetValue("SteppedBucketsParameters+m_SweepIdentifier", typeof(Guid)); 
			m_TriggerSource = (TriggerSource) info.GetValue("SteppedBucketsParameters+m_TriggerSource", typeof(TriggerSource)); 
			m_TriggerLevel = (double) info.GetValue("SteppedBucketsParameters+m_TriggerLevel", typeof(double)); 
			m_TriggerDelay = (double) info.GetValue("SteppedBucketsParameters+m_TriggerDelay", typeof(double)); 
			m_TriggerSlope = (TriggerSlope) info.GetValue("SteppedBucketsParameters+m_TriggerSlope", typeof(TriggerSlope)); 
			m_AutoTriggerTime = (double) info.GetValue("SteppedBucketsParameters+m_AutoTriggerTime", typeof(double)); 
			m_TriggerHoldoff = (double) info.GetValue("SteppedBucketsParameters+m_TriggerHoldoff", typeof(double)); 
			m_FrameTrigPeriod = (double) info.GetValue("SteppedBucketsParameters+m_FrameTrigPeriod", typeof(double)); 
			m_FrameTrigSync = (PeriodTrigSyncSource) info.GetValue("SteppedBucketsParameters+m_FrameTrigSync", typeof(PeriodTrigSyncSource)); 
			m_ForceFrameTrigSync = (bool) info.GetValue("SteppedBucketsParameters+m_ForceFrameTrigSync", typeof(bool)); 
			m_TriggerGlitchMaskHigh = (double) info.GetValue("SteppedBucketsParameters+m_TriggerGlitchMaskHigh", typeof(double)); 
			m_TriggerGlitchMaskLow = (double) info.GetValue("SteppedBucketsParameters+m_TriggerGlitchMaskLow", typeof(double)); 
			m_FrameTrigSyncGlitchMaskHigh = (double) info.GetValue("SteppedBucketsParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double)); 
			m_FrameTrigSyncGlitchMaskLow = (double) info.GetValue("SteppedBucketsParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double)); 
			m_GateEnable = (bool) info.GetValue("SteppedBucketsParameters+m_GateEnable", typeof(bool)); 
			m_GateSource = (GateSource) info.GetValue("SteppedBucketsParameters+m_GateSource", typeof(GateSource)); 
			m_GateLevel = (double) info.GetValue("SteppedBucketsParameters+m_GateLevel", typeof(double)); 
			m_GateDelay = (double) info.GetValue("SteppedBucketsParameters+m_GateDelay", typeof(double)); 
			m_GateLength = (double) info.GetValue("SteppedBucketsParameters+m_GateLength", typeof(double)); 
			m_GateSlope = (GateSlope) info.GetValue("SteppedBucketsParameters+m_GateSlope", typeof(GateSlope)); 
			// This is set only after every base key has been read. Any failure above throws out of
			// the constructor before this line.
			m_SteppedBucketsParams = this; 
			// Group 1. Either every read in the block succeeds or the whole group falls back. A
			// partly read group never survives, because the catch overwrites every field of the
			// group, including those already read.
			try { 
				// The bare catch below handles any exception from these reads, not only a missing
				// key. A stored value of the wrong type therefore also turns the whole group into
				// its fallback values.
				m_LODither = (bool) info.GetValue("SteppedBucketsParameters+m_LODither", typeof(bool)); 
				m_FreqConversion = (FreqConversionMode) info.GetValue("SteppedBucketsParameters+m_FreqConversion", typeof(FreqConversionMode)); 
				// The self-reference is set as the last step inside the try, so it becomes this
				// only after both reads have succeeded.
				this.m_SteppedBucketsParams1 = this; 
			} catch { 
				// A null here makes SteppedBucketsParams1 return null for this instance.
				this.m_SteppedBucketsParams1 = null; 
				m_LODither = false; 
				// These are the values a stream without group 1 loads with. An instance made by
				// the default constructor does not get them from here.
				m_FreqConversion = FreqConversionMode.Auto; 
			} 
			// Group 2 follows the same pattern, and its outcome does not depend on whether group 1
			// loaded.
			try { 
				m_Trigger1Output = (TriggerOutType) info.GetValue("SteppedBucketsParameters+m_Trigger1Output", typeof(TriggerOutType)); 
				m_Trigger1OutputPolarity = (TriggerOutPolarity) info.GetValue("SteppedBucketsParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity)); 
				m_GateHoldOffMode = (GateHoldOffMode) info.GetValue("SteppedBucketsParameters+m_GateHoldOffMode", typeof(GateHoldOffMode)); 
				m_GateHoldOff = (double) info.GetValue("SteppedBucketsParameters+m_GateHoldOff", typeof(double)); 
				// As in group 1, the self-reference is assigned only after all four reads succeed.
				this.m_SteppedBucketsParams2 = this; 
			} catch { 
				this.m_SteppedBucketsParams2 = null; 
				m_Trigger1Output = TriggerOutType.Off; 
				m_Trigger1OutputPolarity = TriggerOutPolarity.Positive; 
				m_GateHoldOffMode = GateHoldOffMode.Auto; 
				m_GateHoldOff = 0.0; 
			} 
			// Group 3. Keys must match those written in GetObjectData character for character,
			// including the class prefix. Renaming a key here makes every earlier saved stream
			// load this group's defaults instead of its stored values.
			try { 
				// Group 3 reads begin with IFType. In a stream written while
				// ISteppedBucketsParams3 was reported unsupported, this key is absent, so this
				// first read throws and none of the later reads in the block run.
				m_IFType = (IFTypes) info.GetValue("SteppedBucketsParameters+m_IFType", typeof(IFTypes)); 
				m_ElecAttenBypass = (bool) info.GetValue("SteppedBucketsParameters+m_ElecAttenBypass", typeof(bool)); 
				m_ElecAttenuation = (double) info.GetValue("SteppedBucketsParameters+m_ElecAttenuation", typeof(double)); 
				m_IFGain = (double) info.GetValue("SteppedBucketsParameters+m_IFGain", typeof(double)); 
				m_IFGainOffset = (double) info.GetValue("SteppedBucketsParameters+m_IFGainOffset", typeof(double)); 
				m_LowBandSwitchBypass = (bool) info.GetValue("SteppedBucketsParameters+m_LowBandSwitchBypass", typeof(bool)); 
				m_MechanicalAttenuation = (double) info.GetValue("SteppedBucketsParameters+m_MechanicalAttenuation", typeof(double)); 
				m_SecondInputAttenuation = (double) info.GetValue("SteppedBucketsParameters+m_SecondInputAttenuation", typeof(double)); 
				// A MixerSetup written as null reads back as null. That counts as a successful
				// read and does not send the group to its fallbacks.
				m_MixerSetup = (ExternalMixing.MixerSetup) info.GetValue("SteppedBucketsParameters+m_MixerSetup", typeof(ExternalMixing.MixerSetup)); 
				m_PreAmpMode = (PreAmpMode) info.GetValue("SteppedBucketsParameters+m_PreAmpMode", typeof(PreAmpMode)); 
				m_UsePreselector = (bool) info.GetValue("SteppedBucketsParameters+m_UsePreselector", typeof(bool)); 
				m_LOMode = (LOMode) info.GetValue("SteppedBucketsParameters+m_LOMode", typeof(LOMode)); 
				m_ADCDither = (ADCDitherMode) info.GetValue("SteppedBucketsParameters+m_ADCDither", typeof(ADCDitherMode)); 
				m_ImageProtect = (ImageProtectMode) info.GetValue("SteppedBucketsParameters+m_ImageProtect", typeof(ImageProtectMode)); 
				// The stored list is restored with whatever concrete list type was written, and
				// any fixed size it had stays with it.
				m_SoftwareImageSuppressionInfo = (IList<SweptBuckets.SoftwareImageSuppressionInfo>) info.GetValue("SteppedBucketsParameters+m_SoftwareImageSuppressionInfo", typeof(IList<SweptBuckets.SoftwareImageSuppressionInfo>)); 
				m_ImageShiftType = (ImageShiftFrequency) info.GetValue("SteppedBucketsParameters+m_ImageShiftType", typeof(ImageShiftFrequency)); 
				m_SoftwarePreselectedBandwidth = (SWPreselectedBandwidth) info.GetValue("SteppedBucketsParameters+m_SoftwarePreselectedBandwidth", typeof(SWPreselectedBandwidth)); 
				m_RelativeWBBurstTrigger = (bool) info.GetValue("SteppedBucketsParameters+m_RelativeWBBurstTrigger", typeof(bool)); 
				m_RelativeWBBurstTriggerPeakHoldTime = (double) info.GetValue("SteppedBucketsParameters+m_RelativeWBBurstTriggerPeakHoldTime", typeof(double)); 
				// This line is reached only after all nineteen group 3 reads succeed.
				this.m_SteppedBucketsParams3 = this; 
			} catch { 
				// The fallback values in this block are what every stream without group 3 loads
				// with. Changing one changes how such older settings behave after loading, not
				// only newly created ones.
				this.m_SteppedBucketsParams3 = null; 
				m_IFType = IFTypes.AutoIF; 
				// ElecAttenBypass here and UsePreselector below fall back to true. Settings loaded
				// from data without group 3 therefore differ in these flags from a fresh instance,
				// whose fields this class leaves unassigned.
				m_ElecAttenBypass = true; 
				m_ElecAttenuation = 0.0; 
				m_IFGain = 0.0; 
				m_IFGainOffset = 0.0; 
				m_LowBandSwitchBypass = false; 
				m_MechanicalAttenuation = 10.0; 
				m_SecondInputAttenuation = 20.0; 
				m_MixerSetup = null; 
				m_PreAmpMode = PreAmpMode.Off; 
				m_UsePreselector = true; 
				m_LOMode = LOMode.SLW; 
				m_ADCDither = ADCDitherMode.Off; 
				m_ImageProtect = ImageProtectMode.Off; 
				// The fallback list is a three-element array of default items. It has a fixed
				// size, so Add or Remove on it throw NotSupportedException.
				m_SoftwareImageSuppressionInfo = new SweptBuckets.SoftwareImageSuppressionInfo[] {new SweptBuckets.SoftwareImageSuppressionInfo(), new SweptBuckets.SoftwareImageSuppressionInfo(), new SweptBuckets.SoftwareImageSuppressionInfo() }; 
				m_ImageShiftType = ImageShiftFrequency.None; 
				m_SoftwarePreselectedBandwidth = SWPreselectedBandwidth.Wide; 
				m_RelativeWBBurstTrigger = false; 
				m_RelativeWBBurstTriggerPeakHoldTime = 0.100; 
			} 
			// Group 4. A single missing key among the twenty-one here, such as
			// m_ExternalRxPreampLevel, also resets m_MaxChunkWidth and all the others to the
			// values in the catch block.
			try { 
				m_MaxChunkWidth = (double) info.GetValue("SteppedBucketsParameters+m_MaxChunkWidth", typeof(double)); 
				m_MechanicalAttenuatorBypass = (bool) info.GetValue("SteppedBucketsParameters+m_MechanicalAttenuatorBypass", typeof(bool)); 
				m_PreSelectorOffset = (double) info.GetValue("SteppedBucketsParameters+m_PreSelectorOffset", typeof(double)); 
				m_YtfLowNoise = (bool) info.GetValue("SteppedBucketsParameters+m_YtfLowNoise", typeof(bool)); 
				m_IQAccuracyMode = (bool) info.GetValue("SteppedBucketsParameters+m_IQAccuracyMode", typeof(bool)); 
				m_DodgeSpurs = (bool) info.GetValue("SteppedBucketsParameters+m_DodgeSpurs", typeof(bool)); 
				m_ArbIFOutFreq = (double) info.GetValue("SteppedBucketsParameters+m_ArbIFOutFreq", typeof(double)); 
				m_AuxIFOutType = (AuxIFOutType) info.GetValue("SteppedBucketsParameters+m_AuxIFOutType", typeof(AuxIFOutType)); 
				// A null array written by GetObjectData reads back as null and counts as a
				// successful read. Only a missing or mistyped key sends the group to its
				// fallbacks.
				m_ExtAmpCorIDs = (string[]) info.GetValue("SteppedBucketsParameters+m_ExtAmpCorIDs", typeof(string[])); 
				m_ExtendIfFlatness = (bool) info.GetValue("SteppedBucketsParameters+m_ExtendIfFlatness", typeof(bool)); 
				m_FrameTrigOffsetOnce = (double) info.GetValue("SteppedBucketsParameters+m_FrameTrigOffsetOnce", typeof(double)); 
				m_Trigger2Output = (TriggerOutType) info.GetValue("SteppedBucketsParameters+m_Trigger2Output", typeof(TriggerOutType)); 
				m_Trigger2OutputPolarity = (TriggerOutPolarity) info.GetValue("SteppedBucketsParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity)); 
				m_ImageShiftMixing = (bool) info.GetValue("SteppedBucketsParameters+m_ImageShiftMixing", typeof(bool)); 
				m_SignalPathOptimization = (SignalPathOptimizationMode) info.GetValue("SteppedBucketsParameters+m_SignalPathOptimization", typeof(SignalPathOptimizationMode)); 
				m_AutoFeGain = (double) info.GetValue("SteppedBucketsParameters+m_AutoFeGain", typeof(double)); 
				m_AutoFeGainMode = (bool) info.GetValue("SteppedBucketsParameters+m_AutoFeGainMode", typeof(bool)); 
				m_UseExternalSwitchBox = (bool) info.GetValue("SteppedBucketsParameters+m_UseExternalSwitchBox", typeof(bool)); 
				m_ExternalRxInSwitch = (ExternalSignalInput) info.GetValue("SteppedBucketsParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput)); 
				m_ExternalRxPreampOn = (bool) info.GetValue("SteppedBucketsParameters+m_ExternalRxPreampOn", typeof(bool)); 
				m_ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel) info.GetValue("SteppedBucketsParameters+m_ExternalRxPreampLevel", typeof(ExternalSwitchBoxPreampLevel)); 
				this.m_SteppedBucketsParams4 = this; 
			} catch { 
				this.m_SteppedBucketsParams4 = null; 
				m_MaxChunkWidth = 1000000.0; 
				m_MechanicalAttenuatorBypass = false; 
				m_PreSelectorOffset = 0.0; 
				m_YtfLowNoise = false; 
				m_IQAccuracyMode = true; 
				m_DodgeSpurs = false; 
				m_ArbIFOutFreq = 70000000.0; 
				m_AuxIFOutType = AuxIFOutType.Off; 
				// The default is null, not an empty array. Equals, GetHashCode, ToString and
				// ParsePropertyFromString all treat null as "no IDs".
				m_ExtAmpCorIDs = null; 
				m_ExtendIfFlatness = false; 
				m_FrameTrigOffsetOnce = 0.0; 
				m_Trigger2Output = TriggerOutType.Off; 
				m_Trigger2OutputPolarity = TriggerOutPolarity.Positive; 
				m_ImageShiftMixing = false; 
				m_SignalPathOptimization = SignalPathOptimizationMode.Auto; 
				// -10 is an int literal, converted to the double -10.0 on assignment.
				m_AutoFeGain = -10; 
				m_AutoFeGainMode = false; 
				m_UseExternalSwitchBox = false; 
				m_ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0; 
				m_ExternalRxPreampOn = false; 
				m_ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off; 
			} 
			// Group 5 follows the same all-or-nothing rule.
			try { 
				m_ExternalAtten = (double) info.GetValue("SteppedBucketsParameters+m_ExternalAtten", typeof(double)); 
				m_PreFilterEnable = (IQPairs.PreFilterEnable) info.GetValue("SteppedBucketsParameters+m_PreFilterEnable", typeof(IQPairs.PreFilterEnable)); 
				m_GateGlitchMaskHigh = (double) info.GetValue("SteppedBucketsParameters+m_GateGlitchMaskHigh", typeof(double)); 
				m_GateGlitchMaskLow = (double) info.GetValue("SteppedBucketsParameters+m_GateGlitchMaskLow", typeof(double)); 
				this.m_SteppedBucketsParams5 = this; 
			} catch { 
				this.m_SteppedBucketsParams5 = null; 
				// All four group 5 fallbacks are zero or Off. Data without group 5 therefore
				// compares equal to settings whose group 5 fields were set to those same values.
				m_ExternalAtten = 0.0; 
				m_PreFilterEnable = IQPairs.PreFilterEnable.Off; 
				m_GateGlitchMaskHigh = 0.0; 
				m_GateGlitchMaskLow = 0.0; 
			} 
			// Group 6 is the last group. A new group would follow here with its own try block, its
			// own self-reference field and a matching block in GetObjectData.
			try { 
				// A stored null reads back as null, so SteppedBucketsParams6 can return this while
				// ExternalCombCalibrationCorrections is null. The self-reference shows whether the
				// key was present, not whether the array holds anything.
				m_ExternalCombCalibrationCorrections = (Guid[]) info.GetValue("SteppedBucketsParameters+m_ExternalCombCalibrationCorrections", typeof(Guid[])); 
				this.m_SteppedBucketsParams6 = this; 
			} catch { 
				this.m_SteppedBucketsParams6 = null; 
				// Null matches the empty text form that ParsePropertyFromString maps to null.
				m_ExternalCombCalibrationCorrections = null; 
			} 
		} 

		/// <summary>
		/// Writes the base data first, then the unconditional group, then each versioned group only
		/// when m_InterfaceChecker reports the matching interface name as supported. Key strings
		/// and group membership must stay identical to the deserialization constructor. A key
		/// written in one group but read in another try block would make the reading group fall
		/// back to its defaults.
		/// </summary>
		public new void GetObjectData(SerializationInfo info, StreamingContext context) { 
			// The base writes into the same SerializationInfo. The "SteppedBucketsParameters+"
			// prefix on every key below keeps these names apart from any the base adds, since
			// AddValue throws SerializationException on a repeated name.
			base.GetObjectData(info, context); 
			// Declared with new, this method hides the base one. The formatter still reaches it
			// because the class lists ISerializable itself, but a direct call typed as
			// PhysicsParameters does not reach this method.
			info.AddValue("SteppedBucketsParameters+m_DataSourceLocation", m_DataSourceLocation); 
			// The base section is written with no condition, matching the constructor's reads of
			// it, which have no fallback. Making any of these writes conditional would make the
			// resulting data fail to load in that constructor.
			info.AddValue("SteppedBucketsParameters+m_DataSourceLocationType", m_DataSourceLocationType); 
			info.AddValue("SteppedBucketsParameters+m_DataSourceSimulationType", m_DataSourceSimulationType); 
			info.AddValue("SteppedBucketsParameters+m_CenterFrequency", m_CenterFrequency); 
			info.AddValue("SteppedBucketsParameters+m_Span", m_Span); 
			info.AddValue("SteppedBucketsParameters+m_SignalInput", m_SignalInput); 
			info.AddValue("SteppedBucketsParameters+m_DCCoupled", m_DCCoupled); 
			// The object is written as its runtime type, so that type has to be serializable by
			// the formatter in use, or serialization fails here.
			info.AddValue("SteppedBucketsParameters+m_FrontEndSetup", m_FrontEndSetup); 
			info.AddValue("SteppedBucketsParameters+m_IFPathBandwidth", m_IFPathBandwidth); 
			info.AddValue("SteppedBucketsParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource); 
			info.AddValue("SteppedBucketsParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency); 
			info.AddValue("SteppedBucketsParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType); 
			info.AddValue("SteppedBucketsParameters+m_ResolutionBW", m_ResolutionBW); 
			info.AddValue("SteppedBucketsParameters+m_RBWType", m_RBWType); 
			info.AddValue("SteppedBucketsParameters+m_SweepTime", m_SweepTime); 
			info.AddValue("SteppedBucketsParameters+m_AutoSweepTime", m_AutoSweepTime); 
			info.AddValue("SteppedBucketsParameters+m_NumDetectors", m_NumDetectors); 
			info.AddValue("SteppedBucketsParameters+m_DetectorMode1", m_DetectorMode1); 
			info.AddValue("SteppedBucketsParameters+m_DetectorMode2", m_DetectorMode2); 
			info.AddValue("SteppedBucketsParameters+m_DetectorMode3", m_DetectorMode3); 
			info.AddValue("SteppedBucketsParameters+m_VideoBW1", m_VideoBW1); 
			info.AddValue("SteppedBucketsParameters+m_VideoBW2", m_VideoBW2); 
			info.AddValue("SteppedBucketsParameters+m_VideoBW3", m_VideoBW3); 
			info.AddValue("SteppedBucketsParameters+m_VBWAverageType1", m_VBWAverageType1); 
			info.AddValue("SteppedBucketsParameters+m_VBWAverageType2", m_VBWAverageType2); 
			info.AddValue("SteppedBucketsParameters+m_VBWAverageType3", m_VBWAverageType3); 
			info.AddValue("SteppedBucketsParameters+m_SweepAccuracyMode", m_SweepAccuracyMode); 
			info.AddValue("SteppedBucketsParameters+m_NoiseCorrectionOn", m_NoiseCorrectionOn); 
			info.AddValue("SteppedBucketsParameters+m_NoiseCorrectionLimit", m_NoiseCorrectionLimit); 
			info.AddValue("SteppedBucketsParameters+m_NoiseFactorBucketsRequested", m_NoiseFactorBucketsRequested); 
			info.AddValue("SteppedBucketsParameters+m_DataAmount", m_DataAmount); 
			info.AddValue("SteppedBucketsParameters+m_DataFormat", m_DataFormat); 
			info.AddValue("SteppedBucketsParameters+m_DataMarshallingObject", m_DataMarshallingObject); 
			info.AddValue("SteppedBucketsParameters+m_UpdateInterval", m_UpdateInterval); 
			info.AddValue("SteppedBucketsParameters+m_DataOffset", m_DataOffset); 
			info.AddValue("SteppedBucketsParameters+m_SweepIdentifier", m_SweepIdentifier); 
			info.AddValue("SteppedBucketsParameters+m_TriggerSource", m_TriggerSource); 
			info.AddValue("SteppedBucketsParameters+m_TriggerLevel", m_TriggerLevel); 
			info.AddValue("SteppedBucketsParameters+m_TriggerDelay", m_TriggerDelay); 
			info.AddValue("SteppedBucketsParameters+m_TriggerSlope", m_TriggerSlope); 
			info.AddValue("SteppedBucketsParameters+m_AutoTriggerTime", m_AutoTriggerTime); 
			info.AddValue("SteppedBucketsParameters+m_TriggerHoldoff", m_TriggerHoldoff); 
			info.AddValue("SteppedBucketsParameters+m_FrameTrigPeriod", m_FrameTrigPeriod); 
			info.AddValue("SteppedBucketsParameters+m_FrameTrigSync", m_FrameTrigSync); 
			info.AddValue("SteppedBucketsParameters+m_ForceFrameTrigSync", m_ForceFrameTrigSync); 
			info.AddValue("SteppedBucketsParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh); 
			info.AddValue("SteppedBucketsParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow); 
			info.AddValue("SteppedBucketsParameters+m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh); 
			info.AddValue("SteppedBucketsParameters+m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow); 
			info.AddValue("SteppedBucketsParameters+m_GateEnable", m_GateEnable); 
			info.AddValue("SteppedBucketsParameters+m_GateSource", m_GateSource); 
			info.AddValue("SteppedBucketsParameters+m_GateLevel", m_GateLevel); 
			info.AddValue("SteppedBucketsParameters+m_GateDelay", m_GateDelay); 
			info.AddValue("SteppedBucketsParameters+m_GateLength", m_GateLength); 
			info.AddValue("SteppedBucketsParameters+m_GateSlope", m_GateSlope); 
			// When a group is left out, a reader of this data gets the defaults from the
			// constructor's catch block and a null self-reference for that group.
			if (m_InterfaceChecker.TypeInterfaceSupported("ISteppedBucketsParams1")) { 
				// Writing only one of a group's keys would make the reader's try block fail and
				// discard the one that was written, because each group loads all or nothing.
				info.AddValue("SteppedBucketsParameters+m_LODither", m_LODither); 
				info.AddValue("SteppedBucketsParameters+m_FreqConversion", m_FreqConversion); 
			} 
			// Each group is tested on its own, so data can hold group 3 without group 2. The
			// reader's try blocks are independent too and fall back group by group.
			if (m_InterfaceChecker.TypeInterfaceSupported("ISteppedBucketsParams2")) { 
				info.AddValue("SteppedBucketsParameters+m_Trigger1Output", m_Trigger1Output); 
				info.AddValue("SteppedBucketsParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity); 
				info.AddValue("SteppedBucketsParameters+m_GateHoldOffMode", m_GateHoldOffMode); 
				info.AddValue("SteppedBucketsParameters+m_GateHoldOff", m_GateHoldOff); 
			} 
			if (m_InterfaceChecker.TypeInterfaceSupported("ISteppedBucketsParams3")) { 
				info.AddValue("SteppedBucketsParameters+m_IFType", m_IFType); 
				info.AddValue("SteppedBucketsParameters+m_ElecAttenBypass", m_ElecAttenBypass); 
				info.AddValue("SteppedBucketsParameters+m_ElecAttenuation", m_ElecAttenuation); 
				info.AddValue("SteppedBucketsParameters+m_IFGain", m_IFGain); 
				info.AddValue("SteppedBucketsParameters+m_IFGainOffset", m_IFGainOffset); 
				info.AddValue("SteppedBucketsParameters+m_LowBandSwitchBypass", m_LowBandSwitchBypass); 
				info.AddValue("SteppedBucketsParameters+m_MechanicalAttenuation", m_MechanicalAttenuation); 
				info.AddValue("SteppedBucketsParameters+m_SecondInputAttenuation", m_SecondInputAttenuation); 
				info.AddValue("SteppedBucketsParameters+m_MixerSetup", m_MixerSetup); 
				info.AddValue("SteppedBucketsParameters+m_PreAmpMode", m_PreAmpMode); 
				info.AddValue("SteppedBucketsParameters+m_UsePreselector", m_UsePreselector); 
				info.AddValue("SteppedBucketsParameters+m_LOMode", m_LOMode); 
				info.AddValue("SteppedBucketsParameters+m_ADCDither", m_ADCDither); 
				info.AddValue("SteppedBucketsParameters+m_ImageProtect", m_ImageProtect); 
				// The list goes in as its runtime type, such as the fixed-size array that Clone or
				// the group 3 fallback creates, and reads back as that same type.
				info.AddValue("SteppedBucketsParameters+m_SoftwareImageSuppressionInfo", m_SoftwareImageSuppressionInfo); 
				info.AddValue("SteppedBucketsParameters+m_ImageShiftType", m_ImageShiftType); 
				info.AddValue("SteppedBucketsParameters+m_SoftwarePreselectedBandwidth", m_SoftwarePreselectedBandwidth); 
				info.AddValue("SteppedBucketsParameters+m_RelativeWBBurstTrigger", m_RelativeWBBurstTrigger); 
				info.AddValue("SteppedBucketsParameters+m_RelativeWBBurstTriggerPeakHoldTime", m_RelativeWBBurstTriggerPeakHoldTime); 
			} 
			if (m_InterfaceChecker.TypeInterfaceSupported("ISteppedBucketsParams4")) { 
				info.AddValue("SteppedBucketsParameters+m_MaxChunkWidth", m_MaxChunkWidth); 
				info.AddValue("SteppedBucketsParameters+m_MechanicalAttenuatorBypass", m_MechanicalAttenuatorBypass); 
				info.AddValue("SteppedBucketsParameters+m_PreSelectorOffset", m_PreSelectorOffset); 
				info.AddValue("SteppedBucketsParameters+m_YtfLowNoise", m_YtfLowNoise); 
				info.AddValue("SteppedBucketsParameters+m_IQAccuracyMode", m_IQAccuracyMode); 
				info.AddValue("SteppedBucketsParameters+m_DodgeSpurs", m_DodgeSpurs); 
				info.AddValue("SteppedBucketsParameters+m_ArbIFOutFreq", m_ArbIFOutFreq); 
				info.AddValue("SteppedBucketsParameters+m_AuxIFOutType", m_AuxIFOutType); 
				info.AddValue("SteppedBucketsParameters+m_ExtAmpCorIDs", m_ExtAmpCorIDs); 
				info.AddValue("SteppedBucketsParameters+m_ExtendIfFlatness", m_ExtendIfFlatness); 
				info.AddValue("SteppedBucketsParameters+m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce); 
				info.AddValue("SteppedBucketsParameters+m_Trigger2Output", m_Trigger2Output); 
				info.AddValue("SteppedBucketsParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity); 
				info.AddValue("SteppedBucketsParameters+m_ImageShiftMixing", m_ImageShiftMixing); 
				info.AddValue("SteppedBucketsParameters+m_SignalPathOptimization", m_SignalPathOptimization); 
				info.AddValue("SteppedBucketsParameters+m_AutoFeGain", m_AutoFeGain); 
				info.AddValue("SteppedBucketsParameters+m_AutoFeGainMode", m_AutoFeGainMode); 
				info.AddValue("SteppedBucketsParameters+m_UseExternalSwitchBox", m_UseExternalSwitchBox); 
				info.AddValue("SteppedBucketsParameters+m_ExternalRxInSwitch", m_ExternalRxInSwitch); 
				info.AddValue("SteppedBucketsParameters+m_ExternalRxPreampOn", m_ExternalRxPreampOn); 
				info.AddValue("SteppedBucketsParameters+m_ExternalRxPreampLevel", m_ExternalRxPreampLevel); 
			} 
			if (m_InterfaceChecker.TypeInterfaceSupported("ISteppedBucketsParams5")) { 
				info.AddValue("SteppedBucketsParameters+m_ExternalAtten", m_ExternalAtten); 
				info.AddValue("SteppedBucketsParameters+m_PreFilterEnable", m_PreFilterEnable); 
				info.AddValue("SteppedBucketsParameters+m_GateGlitchMaskHigh", m_GateGlitchMaskHigh); 
				info.AddValue("SteppedBucketsParameters+m_GateGlitchMaskLow", m_GateGlitchMaskLow); 
			} 
			// The interface is named by a string literal here, so it does not follow a rename of
			// the interface type.
			if (m_InterfaceChecker.TypeInterfaceSupported("ISteppedBucketsParams6")) { 
				info.AddValue("SteppedBucketsParameters+m_ExternalCombCalibrationCorrections", m_ExternalCombCalibrationCorrections); 
			} 
		} 


		#endregion 
	} /* class SteppedBucketsParameters */

	#endregion /* classes */



} /* namespace SteppedBuckets */
