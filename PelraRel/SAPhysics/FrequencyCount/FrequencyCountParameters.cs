/*
 * Holds every setting of a frequency count measurement in one object and carries it through binary
 * serialization, cloning, equality, hashing and a line-per-setting text form. The settings form a
 * base group plus numbered groups 1 to 10; each group has its own interface and its own
 * self-reference field, and that field is non-null only while the group is known to be present.
 * The deserialization constructor reads the base group strictly and reads each numbered group
 * inside its own try/catch. A group missing from the stream gets fixed defaults and a null group
 * reference. GetObjectData writes a numbered group only when the inherited interface checker
 * reports that interface name as supported, and Clone repoints the self-references at the copy
 * while leaving missing groups null.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using System.ComponentModel;
using PelraRel.Physics.DataSource;
using PelraRel.SAPhysics.ExternalMixing;


namespace PelraRel.SAPhysics.FrequencyCount
{
	/// <summary>
	/// Parameters of a frequency count measurement.
	/// </summary>
	[System.Serializable()]
	public class FrequencyCountParameters:PhysicsParameters,
		IFrequencyCountParams10,
		IFrequencyCountParams9,
		IFrequencyCountParams8,
		IFrequencyCountParams7,
		IFrequencyCountParams6,
		IFrequencyCountParams5,
		IFrequencyCountParams4,
		IFrequencyCountParams3,
		IFrequencyCountParams2,
		IFrequencyCountParams1,
		IFrequencyCountParams,
		ISerializable
                
	{
		#region Instance Fields
		//IFrequencyCountParams parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams m_FrequencyCountParams;
		/// <summary>
		/// property
		/// </summary>
		protected double m_CenterFrequency;
		/// <summary>
		/// property
		/// </summary>
		protected LOMode m_LOMode;
		/// <summary>
		/// property
		/// </summary>
		protected LocationType m_DataSourceLocationType;
		/// <summary>
		/// property
		/// </summary>
		protected TriggerSource m_TriggerSource;
		/// <summary>
		/// property
		/// </summary>
		protected double m_TriggerLevel;
		/// <summary>
		/// property
		/// </summary>
		protected TriggerSlope m_TriggerSlope;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_TriggerDelayMode;
		/// <summary>
		/// property
		/// </summary>
		protected double m_TriggerDelay;
		/// <summary>
		/// property
		/// </summary>
		protected double m_TriggerGlitchMaskHigh;
		/// <summary>
		/// property
		/// </summary>
		protected double m_TriggerGlitchMaskLow;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_TriggerHoldoffMode;
		/// <summary>
		/// property
		/// </summary>
		protected double m_TriggerHoldoff;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_AutoTriggerMode;
		/// <summary>
		/// property
		/// </summary>
		protected double m_AutoTriggerTime;
		/// <summary>
		/// property
		/// </summary>
		protected double m_FrameTrigOffsetOnce;
		/// <summary>
		/// property
		/// </summary>
		protected double m_FrameTrigPeriod;
		/// <summary>
		/// property
		/// </summary>
		protected PeriodTrigSyncSource m_FrameTrigSync;
		/// <summary>
		/// property
		/// </summary>
		protected int m_TVTriggerLine;
		/// <summary>
		/// property
		/// </summary>
		protected TVTriggerField m_TVTriggerField;
		/// <summary>
		/// property
		/// </summary>
		protected TVTriggerStandard m_TVTriggerStandard;
		/// <summary>
		/// property
		/// </summary>
		protected TVTriggerSource m_TVTriggerSource;
		/// <summary>
		/// property
		/// </summary>
		protected TriggerOutType m_Trigger1Output;
		/// <summary>
		/// property
		/// </summary>
		protected TriggerOutPolarity m_Trigger1OutputPolarity;
		/// <summary>
		/// property
		/// </summary>
		protected TriggerOutType m_Trigger2Output;
		/// <summary>
		/// property
		/// </summary>
		protected TriggerOutPolarity m_Trigger2OutputPolarity;
		/// <summary>
		/// property
		/// </summary>
		protected GateSource m_GateSource;
		/// <summary>
		/// property
		/// </summary>
		protected double m_GateLevel;
		/// <summary>
		/// property
		/// </summary>
		protected GateSlope m_GateSlope;
		/// <summary>
		/// property
		/// </summary>
		protected double m_GateDelay;
		/// <summary>
		/// property
		/// </summary>
		protected double m_GateDuration;
		/// <summary>
		/// property
		/// </summary>
		protected double m_ResolutionBW;
		/// <summary>
		/// property
		/// </summary>
		protected double m_MechAttenuation;
		/// <summary>
		/// property
		/// </summary>
		protected double m_ElecAttenuation;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_DCCoupled;
		/// <summary>
		/// property
		/// </summary>
		protected SignalInput m_SignalInput;
		/// <summary>
		/// property
		/// </summary>
		protected PreAmpMode m_PreAmpMode;
		/// <summary>
		/// property
		/// </summary>
		protected double m_IFGain;
		/// <summary>
		/// property
		/// </summary>
		protected FrequencyReferenceType m_FrequencyReferenceSource;
		/// <summary>
		/// property
		/// </summary>
		protected double m_ExternalReferenceFrequency;
		//IFrequencyCountParams1 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams1 m_FrequencyCountParams1;
		/// <summary>
		/// property
		/// </summary>
		protected double m_FrameTrigSyncGlitchMaskHigh;
		/// <summary>
		/// property
		/// </summary>
		protected double m_FrameTrigSyncGlitchMaskLow;
		//IFrequencyCountParams2 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams2 m_FrequencyCountParams2;
		/// <summary>
		/// property
		/// </summary>
		protected System.Guid m_ResourceHandle;
		/// <summary>
		/// property
		/// </summary>
		protected AuxIFOutType m_AuxIFOutType;
		/// <summary>
		/// property
		/// </summary>
		protected double m_ArbIFOutFreq;
		//IFrequencyCountParams3 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams3 m_FrequencyCountParams3;
		/// <summary>
		/// property
		/// </summary>
		protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;
		//IFrequencyCountParams4 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams4 m_FrequencyCountParams4;
		/// <summary>
		/// property
		/// </summary>
		protected MixerSetup m_MixerSetup;
		//IFrequencyCountParams5 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams5 m_FrequencyCountParams5;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_UsePreselector;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_LowBandSwitchBypass;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_MechanicalAttenuatorBypass;
		//IFrequencyCountParams6 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams6 m_FrequencyCountParams6;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_UseExternalSwitchBox;
		/// <summary>
		/// property
		/// </summary>
		protected ExternalSignalInput m_ExternalRxInSwitch;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_ExternalRxPreampOn;
		//IFrequencyCountParams7 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams7 m_FrequencyCountParams7;
		/// <summary>
		/// property
		/// </summary>
		protected double m_VarPreampGain;
		/// <summary>
		/// property
		/// </summary>
		protected double m_FeElectAttenuation;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_AutoFeGainMode;
		/// <summary>
		/// property
		/// </summary>
		protected double m_AutoFeGain;
		//IFrequencyCountParams8 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams8 m_FrequencyCountParams8;
		/// <summary>
		/// property
		/// </summary>
		protected double m_SecondInputAttenuation;
		//IFrequencyCountParams9 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams9 m_FrequencyCountParams9;
		/// <summary>
		/// property
		/// </summary>
		protected FrequencyCountAccuracy m_AccuracyMode;
		//IFrequencyCountParams10 parameters --------------------------------------------
		/// <summary>
		/// property
		/// </summary>
		protected IFrequencyCountParams10 m_FrequencyCountParams10;
		/// <summary>
		/// property
		/// </summary>
		protected bool m_UseRFPreselector;

		#endregion

		#region Construction

		/// <summary>
		/// Deserialization Constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public FrequencyCountParameters(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{

			// The base group reference is set to this instance before anything is read. Every
			// base-group key below is read with no try/catch, and SerializationInfo.GetValue
			// throws when a name is not found. So a stream lacking any base-group key makes the
			// whole deserialization fail instead of falling back to defaults.
			m_FrequencyCountParams = this;

			// Each key is the class name, a plus sign and the field name, and it must stay
			// identical to the key GetObjectData writes, or stored data stops loading. GetValue is
			// asked for the declared type, and the result is unboxed back to that type with a
			// cast.
			m_CenterFrequency = (double)info.GetValue("FrequencyCountParameters+m_CenterFrequency", typeof(double));

			// SerializationInfo looks values up by name, so the order of these reads does not have
			// to match the order of the writes in GetObjectData; this sequence just mirrors it.
			// Enum fields are requested as their own enum type, not as an integer.
			m_LOMode = (LOMode)info.GetValue("FrequencyCountParameters+m_LOMode", typeof(LOMode));
			m_DataSourceLocationType = (LocationType)info.GetValue("FrequencyCountParameters+m_DataSourceLocationType", typeof(LocationType));

			// The trigger block stores source, level and slope. The delay and holdoff settings
			// each use two separate keys, a bool mode and a double value, so both parts of each
			// pair are restored independently.
			m_TriggerSource = (TriggerSource)info.GetValue("FrequencyCountParameters+m_TriggerSource", typeof(TriggerSource));
			m_TriggerLevel = (double)info.GetValue("FrequencyCountParameters+m_TriggerLevel", typeof(double));
			m_TriggerSlope = (TriggerSlope)info.GetValue("FrequencyCountParameters+m_TriggerSlope", typeof(TriggerSlope));
			m_TriggerDelayMode = (bool)info.GetValue("FrequencyCountParameters+m_TriggerDelayMode", typeof(bool));
			m_TriggerDelay = (double)info.GetValue("FrequencyCountParameters+m_TriggerDelay", typeof(double));
			// The high and low trigger glitch masks are two plain doubles with no link enforced
			// between them, here or in their setters. Any pair that was stored is restored as it
			// was.
			m_TriggerGlitchMaskHigh = (double)info.GetValue("FrequencyCountParameters+m_TriggerGlitchMaskHigh", typeof(double));
			m_TriggerGlitchMaskLow = (double)info.GetValue("FrequencyCountParameters+m_TriggerGlitchMaskLow", typeof(double));
			m_TriggerHoldoffMode = (bool)info.GetValue("FrequencyCountParameters+m_TriggerHoldoffMode", typeof(bool));
			m_TriggerHoldoff = (double)info.GetValue("FrequencyCountParameters+m_TriggerHoldoff", typeof(double));
			m_AutoTriggerMode = (bool)info.GetValue("FrequencyCountParameters+m_AutoTriggerMode", typeof(bool));
			m_AutoTriggerTime = (double)info.GetValue("FrequencyCountParameters+m_AutoTriggerTime", typeof(double));
			// The frame trigger settings use three keys: a one-time offset, a period and a sync
			// source. They belong to the base group, unlike the frame sync glitch masks, which are
			// read further down inside the group 1 try block.
			m_FrameTrigOffsetOnce = (double)info.GetValue("FrequencyCountParameters+m_FrameTrigOffsetOnce", typeof(double));
			m_FrameTrigPeriod = (double)info.GetValue("FrequencyCountParameters+m_FrameTrigPeriod", typeof(double));
			m_FrameTrigSync = (PeriodTrigSyncSource)info.GetValue("FrequencyCountParameters+m_FrameTrigSync", typeof(PeriodTrigSyncSource));
			// TVTriggerLine is the only int among these fields. It is stored and read back as int,
			// and ParsePropertyFromString reads its text with int.Parse, so a text value must fit
			// a 32-bit signed integer.
			m_TVTriggerLine = (int)info.GetValue("FrequencyCountParameters+m_TVTriggerLine", typeof(int));
			m_TVTriggerField = (TVTriggerField)info.GetValue("FrequencyCountParameters+m_TVTriggerField", typeof(TVTriggerField));
			m_TVTriggerStandard = (TVTriggerStandard)info.GetValue("FrequencyCountParameters+m_TVTriggerStandard", typeof(TVTriggerStandard));
			m_TVTriggerSource = (TVTriggerSource)info.GetValue("FrequencyCountParameters+m_TVTriggerSource", typeof(TVTriggerSource));
			// Two trigger outputs are kept side by side, each as an output type plus a polarity.
			// Both pairs share the same enum types, so a value from output 1 can be assigned to
			// output 2 without conversion.
			m_Trigger1Output = (TriggerOutType)info.GetValue("FrequencyCountParameters+m_Trigger1Output", typeof(TriggerOutType));
			m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("FrequencyCountParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
			m_Trigger2Output = (TriggerOutType)info.GetValue("FrequencyCountParameters+m_Trigger2Output", typeof(TriggerOutType));
			m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("FrequencyCountParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
			// The gate block mirrors the trigger block: source, level, slope, then delay and
			// duration as doubles. Unlike the trigger delay, the gate delay has no separate bool
			// mode stored with it.
			m_GateSource = (GateSource)info.GetValue("FrequencyCountParameters+m_GateSource", typeof(GateSource));
			m_GateLevel = (double)info.GetValue("FrequencyCountParameters+m_GateLevel", typeof(double));
			m_GateSlope = (GateSlope)info.GetValue("FrequencyCountParameters+m_GateSlope", typeof(GateSlope));
			m_GateDelay = (double)info.GetValue("FrequencyCountParameters+m_GateDelay", typeof(double));
			m_GateDuration = (double)info.GetValue("FrequencyCountParameters+m_GateDuration", typeof(double));
			// Resolution bandwidth, the two attenuations, DC coupling, input selection, preamp
			// mode and IF gain are read in a row. All of them are base-group keys, so each must be
			// present in every stream this constructor accepts.
			m_ResolutionBW = (double)info.GetValue("FrequencyCountParameters+m_ResolutionBW", typeof(double));
			m_MechAttenuation = (double)info.GetValue("FrequencyCountParameters+m_MechAttenuation", typeof(double));
			m_ElecAttenuation = (double)info.GetValue("FrequencyCountParameters+m_ElecAttenuation", typeof(double));
			m_DCCoupled = (bool)info.GetValue("FrequencyCountParameters+m_DCCoupled", typeof(bool));
			m_SignalInput = (SignalInput)info.GetValue("FrequencyCountParameters+m_SignalInput", typeof(SignalInput));
			m_PreAmpMode = (PreAmpMode)info.GetValue("FrequencyCountParameters+m_PreAmpMode", typeof(PreAmpMode));
			m_IFGain = (double)info.GetValue("FrequencyCountParameters+m_IFGain", typeof(double));
			m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("FrequencyCountParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
			// This is the last key of the base group. Everything read after this point sits inside
			// a per-group try/catch and can be absent without failing the load.
			m_ExternalReferenceFrequency = (double)info.GetValue("FrequencyCountParameters+m_ExternalReferenceFrequency", typeof(double));

			#region IFrequencyCountParams1 parameters --------------------------------------------
			// If any key of the group is missing or fails to convert, control jumps to the catch.
			// The catch discards whatever the group had already read and sets every field of the
			// group to its default. Each numbered group has its own try block, so a failure in
			// group 1 does not stop group 2 from loading.
			try
			{
				// Both glitch mask keys must be present. If the high value is read and then the
				// low key is missing, the catch also resets the high value to 0, so a group is
				// never half loaded.
				m_FrameTrigSyncGlitchMaskHigh = (double)info.GetValue("FrequencyCountParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double));
				m_FrameTrigSyncGlitchMaskLow = (double)info.GetValue("FrequencyCountParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double));

				// The group reference is assigned only after every key of the group has been read.
				// A non-null group reference therefore means all of the group's values came from
				// the stream.
				m_FrequencyCountParams1 = this;
			}
			catch
			{
				// The bare catch takes any exception, not only a missing key. Setting the
				// reference to null makes the FrequencyCountParams1 property return null, which
				// lets callers see that this group was defaulted. The field values stay readable
				// through the normal properties either way.
				m_FrequencyCountParams1 = null;

				//default values
				m_FrameTrigSyncGlitchMaskHigh = 0;
				m_FrameTrigSyncGlitchMaskLow = 0;
			}
            #endregion

			#region IFrequencyCountParams2 parameters --------------------------------------------
			// Group 2 holds a Guid handle and the aux IF output type and frequency. All three are
			// read under one try, so they load together or are all defaulted together.
			try
			{
				// The Guid is requested as System.Guid and unboxed. If the Guid is read but a
				// later key of this group is missing, the catch overwrites the Guid with its
				// fallback as well.
				m_ResourceHandle = (System.Guid)info.GetValue("FrequencyCountParameters+m_ResourceHandle", typeof(System.Guid));
				m_AuxIFOutType = (AuxIFOutType)info.GetValue("FrequencyCountParameters+m_AuxIFOutType", typeof(AuxIFOutType));
				m_ArbIFOutFreq = (double)info.GetValue("FrequencyCountParameters+m_ArbIFOutFreq", typeof(double));

				m_FrequencyCountParams2 = this;
			}
			catch
			{
				m_FrequencyCountParams2 = null;

				//default values
				m_ResourceHandle = Guid.Empty;
				// AuxIFOutType falls back to Off, and ArbIFOutFreq falls back to 70e6. The inline
				// note marks that number as hertz, so the fallback is 70 MHz.
				m_AuxIFOutType = AuxIFOutType.Off;
				m_ArbIFOutFreq = 70e6; //Hz
			}
            #endregion

			#region IFrequencyCountParams3 parameters --------------------------------------------
			// Group 3 has a single key. If it is missing, the external reference lock bandwidth
			// falls back to Narrow.
			try
			{
				m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("FrequencyCountParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));

				// This reference is non-null only when the lock bandwidth value came from the
				// stream.
				m_FrequencyCountParams3 = this;
			}
			catch
			{
				m_FrequencyCountParams3 = null;

				//default values
				m_ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
			}
            #endregion
			
			#region IFrequencyCountParams4 parameters --------------------------------------------
			// Group 4 stores the external mixer setup as one object key. It is a reference type,
			// so its contents are serialized by the formatter as a nested object under that single
			// name.
			try
			{
				// A null stored here reads back as null without an exception, because casting null
				// to a reference type succeeds. So a null MixerSetup is preserved when group 4 is
				// present.
				m_MixerSetup = (MixerSetup)info.GetValue("FrequencyCountParameters+m_MixerSetup", typeof(MixerSetup));

				m_FrequencyCountParams4 = this;
			}
			catch
			{
				// When group 4 is missing, a new default MixerSetup is created instead of leaving
				// the field null. After loading such data MixerSetup is non-null, while the
				// parameterless constructor leaves it null.
				m_FrequencyCountParams4 = null;

				//default values
				m_MixerSetup = new MixerSetup();
			}
            #endregion
			
			#region IFrequencyCountParams5 parameters --------------------------------------------
			// Group 5 holds three bools: the preselector flag and two bypass flags. They are read
			// and defaulted together.
			try
			{
				m_UsePreselector = (bool)info.GetValue("FrequencyCountParameters+m_UsePreselector", typeof(bool));
				m_LowBandSwitchBypass = (bool)info.GetValue("FrequencyCountParameters+m_LowBandSwitchBypass", typeof(bool));
				m_MechanicalAttenuatorBypass = (bool)info.GetValue("FrequencyCountParameters+m_MechanicalAttenuatorBypass", typeof(bool));

				m_FrequencyCountParams5 = this;
			}
			catch
			{
				m_FrequencyCountParams5 = null;

				//default values
				m_UsePreselector = true;
				// Fallback for group 5: UsePreselector is true, and both bypass flags are false.
				m_LowBandSwitchBypass = false;
				m_MechanicalAttenuatorBypass = false;
			}
            #endregion
			
			#region IFrequencyCountParams6 parameters --------------------------------------------
			// Group 6 covers the external switch box: a use flag, the selected external input and
			// an external preamp flag.
			try
			{
				m_UseExternalSwitchBox = (bool)info.GetValue("FrequencyCountParameters+m_UseExternalSwitchBox", typeof(bool));
				m_ExternalRxInSwitch = (ExternalSignalInput)info.GetValue("FrequencyCountParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput));
				m_ExternalRxPreampOn = (bool)info.GetValue("FrequencyCountParameters+m_ExternalRxPreampOn", typeof(bool));

				m_FrequencyCountParams6 = this;
			}
			catch
			{
				m_FrequencyCountParams6 = null;

				//default values
				m_UseExternalSwitchBox = false;
				// Fallback for group 6: the switch box is off, the input is RFInputOutput0, and
				// the external preamp is off.
				m_ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
				m_ExternalRxPreampOn = false;
			}
            #endregion			

			#region IFrequencyCountParams7 parameters --------------------------------------------
			// Group 7 holds front-end gain settings: a variable preamp gain, a front-end
			// electronic attenuation, an auto gain mode flag and an auto gain value.
			try
			{
				m_VarPreampGain = (double)info.GetValue("FrequencyCountParameters+m_VarPreampGain", typeof(double));
				m_FeElectAttenuation = (double)info.GetValue("FrequencyCountParameters+m_FeElectAttenuation", typeof(double));
				m_AutoFeGainMode = (bool)info.GetValue("FrequencyCountParameters+m_AutoFeGainMode", typeof(bool));
				m_AutoFeGain = (double)info.GetValue("FrequencyCountParameters+m_AutoFeGain", typeof(double));

				m_FrequencyCountParams7 = this;
			}
			catch
			{
				m_FrequencyCountParams7 = null;
				
				//default values
				m_VarPreampGain = 0;
				m_FeElectAttenuation = 0;
				m_AutoFeGainMode = false;
				// AutoFeGain falls back to -10, while the other numeric fields of this group fall
				// back to 0.
				m_AutoFeGain = -10;
			}
            #endregion

			#region IFrequencyCountParams8 parameters --------------------------------------------  
			// Group 8 has a single key, the attenuation for the second input.
			try
			{
				m_SecondInputAttenuation = (double)info.GetValue("FrequencyCountParameters+m_SecondInputAttenuation", typeof(double));

				m_FrequencyCountParams8 = this;
			}
			catch
			{
				// If it is missing, SecondInputAttenuation becomes 20, which the inline note marks
				// as dB.
				m_FrequencyCountParams8 = null;
				
				//default values
				m_SecondInputAttenuation = 20; //dB
			}
            #endregion

			#region IFrequencyCountParams9 parameters --------------------------------------------
			// Group 9 has a single key, the accuracy mode. It falls back to
			// FrequencyCountAccuracy.Normal.
			try
			{
				m_AccuracyMode = (FrequencyCountAccuracy)info.GetValue("FrequencyCountParameters+m_AccuracyMode", typeof(FrequencyCountAccuracy));

				m_FrequencyCountParams9 = this;
			}
			catch
			{
				m_FrequencyCountParams9 = null;
				
				//default values
				m_AccuracyMode = FrequencyCountAccuracy.Normal;
			}
            #endregion

			#region IFrequencyCountParams10 parameters --------------------------------------------
			// Group 10 holds UseRFPreselector. It is a separate key from UsePreselector in group
			// 5, so the two flags are stored and defaulted independently.
			try
			{
				m_UseRFPreselector = (bool)info.GetValue("FrequencyCountParameters+m_UseRFPreselector", typeof(bool));

				m_FrequencyCountParams10 = this;
			}
			catch
			{
				// Fallback for group 10: the RF preselector is off. This is the opposite of the
				// group 5 fallback, which turns UsePreselector on.
				m_FrequencyCountParams10 = null;
				
				//default values
				m_UseRFPreselector = false;
			}
            #endregion

		}

		/// <summary>
		/// default constructor
		/// </summary>
		public FrequencyCountParameters()
		{
			// A newly built object supports every group, so all eleven group references point at
			// this instance. No setting is assigned here: numbers start at 0, bools at false,
			// enums at the value 0, the Guid at its default and MixerSetup at null. These differ
			// from the fallbacks the deserialization constructor uses; for example, ArbIFOutFreq
			// is 0 here but 70e6 there.
			m_FrequencyCountParams = this;
			
			// Because every numbered group reference is non-null, Clone on an object built this
			// way repoints all of them at the copy.
			m_FrequencyCountParams1 = this;
			m_FrequencyCountParams2 = this;
			m_FrequencyCountParams3 = this;
			m_FrequencyCountParams4 = this;
			m_FrequencyCountParams5 = this;
			m_FrequencyCountParams6 = this;
			m_FrequencyCountParams7 = this;
			m_FrequencyCountParams8 = this;
			m_FrequencyCountParams9 = this;
			m_FrequencyCountParams10 = this;
		}

		#endregion

		#region Object Interface

        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public IFrequencyCountParams FrequencyCountParams
        {
            // Returns the base group view. In this class the field is set to this instance by both
            // constructors and repointed by Clone, so here it always refers to the object it is
            // read from.
            get { return m_FrequencyCountParams; }
        }

        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double CenterFrequency
        {
            // Like every setting property below, the setter stores the value with no range or
            // consistency check. Being virtual, it lets a subclass add checks.
            // ParsePropertyFromString and Equals go through these properties, so such overrides
            // also run for text input and for comparisons.
            get { return m_CenterFrequency; }
            set { m_CenterFrequency = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual LOMode LOMode
        {
            get { return m_LOMode; }
            set { m_LOMode = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
		[Category("Data Source")]
        public virtual LocationType DataSourceLocationType
        {
            // The Category attribute only groups this property under "Data Source" in a property
            // grid. It has no effect on storage, comparison or parsing.
            get { return m_DataSourceLocationType; }
            set { m_DataSourceLocationType = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TriggerSource TriggerSource
        {
            // The trigger source enum is stored as is; nothing here ties it to the trigger level
            // or slope values.
            get { return m_TriggerSource; }
            set { m_TriggerSource = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double TriggerLevel
        {
            get { return m_TriggerLevel; }
            set { m_TriggerLevel = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TriggerSlope TriggerSlope
        {
            get { return m_TriggerSlope; }
            set { m_TriggerSlope = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual bool TriggerDelayMode
        {
            // TriggerDelayMode and TriggerDelay are independent, so setting one does not change
            // the other. Equals compares both, so two objects with delay mode off but different
            // delay values are still unequal.
            get { return m_TriggerDelayMode; }
            set { m_TriggerDelayMode = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double TriggerDelay
        {
            get { return m_TriggerDelay; }
            set { m_TriggerDelay = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double TriggerGlitchMaskHigh
        {
            get { return m_TriggerGlitchMaskHigh; }
            set { m_TriggerGlitchMaskHigh = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double TriggerGlitchMaskLow
        {
            get { return m_TriggerGlitchMaskLow; }
            set { m_TriggerGlitchMaskLow = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual bool TriggerHoldoffMode
        {
            // TriggerHoldoffMode and TriggerHoldoff are independent in the same way as the delay
            // pair. Equals compares both of them.
            get { return m_TriggerHoldoffMode; }
            set { m_TriggerHoldoffMode = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double TriggerHoldoff
        {
            get { return m_TriggerHoldoff; }
            set { m_TriggerHoldoff = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual bool AutoTriggerMode
        {
            get { return m_AutoTriggerMode; }
            set { m_AutoTriggerMode = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double AutoTriggerTime
        {
            get { return m_AutoTriggerTime; }
            set { m_AutoTriggerTime = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double FrameTrigOffsetOnce
        {
            // FrameTrigOffsetOnce is stored, compared, hashed and printed like the other doubles;
            // nothing in this class resets it after use.
            get { return m_FrameTrigOffsetOnce; }
            set { m_FrameTrigOffsetOnce = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double FrameTrigPeriod
        {
            get { return m_FrameTrigPeriod; }
            set { m_FrameTrigPeriod = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual PeriodTrigSyncSource FrameTrigSync
        {
            get { return m_FrameTrigSync; }
            set { m_FrameTrigSync = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual int TVTriggerLine
        {
            // Any int is accepted, including negative values; only ParsePropertyFromString limits
            // it, through int.Parse, to text that fits an int.
            get { return m_TVTriggerLine; }
            set { m_TVTriggerLine = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TVTriggerField TVTriggerField
        {
            get { return m_TVTriggerField; }
            set { m_TVTriggerField = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TVTriggerStandard TVTriggerStandard
        {
            get { return m_TVTriggerStandard; }
            set { m_TVTriggerStandard = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TVTriggerSource TVTriggerSource
        {
            get { return m_TVTriggerSource; }
            set { m_TVTriggerSource = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TriggerOutType Trigger1Output
        {
            // Trigger1Output and Trigger2Output are separate fields with no cross-check, so both
            // outputs can hold the same type.
            get { return m_Trigger1Output; }
            set { m_Trigger1Output = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return m_Trigger1OutputPolarity; }
            set { m_Trigger1OutputPolarity = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TriggerOutType Trigger2Output
        {
            get { return m_Trigger2Output; }
            set { m_Trigger2Output = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return m_Trigger2OutputPolarity; }
            set { m_Trigger2OutputPolarity = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual GateSource GateSource
        {
            // The gate source is a plain enum field; the gate level, slope, delay and duration
            // that follow are kept whatever source is chosen.
            get { return m_GateSource; }
            set { m_GateSource = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double GateLevel
        {
            get { return m_GateLevel; }
            set { m_GateLevel = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual GateSlope GateSlope
        {
            get { return m_GateSlope; }
            set { m_GateSlope = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double GateDelay
        {
            get { return m_GateDelay; }
            set { m_GateDelay = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double GateDuration
        {
            get { return m_GateDuration; }
            set { m_GateDuration = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double ResolutionBW
        {
            // ResolutionBW accepts any double, including 0, negative values or NaN; nothing in
            // this class checks it.
            get { return m_ResolutionBW; }
            set { m_ResolutionBW = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double MechAttenuation
        {
            get { return m_MechAttenuation; }
            set { m_MechAttenuation = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double ElecAttenuation
        {
            get { return m_ElecAttenuation; }
            set { m_ElecAttenuation = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual bool DCCoupled
        {
            get { return m_DCCoupled; }
            set { m_DCCoupled = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual SignalInput SignalInput
        {
            // SignalInput is a base-group enum; the external input selected through
            // ExternalRxInSwitch in group 6 is a separate field.
            get { return m_SignalInput; }
            set { m_SignalInput = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual PreAmpMode PreAmpMode
        {
            get { return m_PreAmpMode; }
            set { m_PreAmpMode = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double IFGain
        {
            get { return m_IFGain; }
            set { m_IFGain = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual FrequencyReferenceType FrequencyReferenceSource
        {
            // The reference source enum and ExternalReferenceFrequency are independent. The
            // frequency is kept, compared and serialized even when the source does not select an
            // external reference.
            get { return m_FrequencyReferenceSource; }
            set { m_FrequencyReferenceSource = value; }
        }
        /// <summary>
        /// IFrequencyCountParams property
        /// </summary>
        public virtual double ExternalReferenceFrequency
        {
            get { return m_ExternalReferenceFrequency; }
            set { m_ExternalReferenceFrequency = value; }
        }

		//IFrequencyCountParams1 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams1 property
        /// </summary>
        public IFrequencyCountParams1 FrequencyCountParams1
        {
            // Returns null when this object was deserialized from data lacking group 1. Test this
            // rather than the values: a stored 0 and the fallback 0 read back the same.
            get { return m_FrequencyCountParams1; }
        }

        /// <summary>
        /// IFrequencyCountParams1 property
        /// </summary>
        public virtual double FrameTrigSyncGlitchMaskHigh
        {
            // Belongs to group 1, so after loading old data it holds the fallback 0 until set; the
            // setter does not make FrequencyCountParams1 non-null.
            get { return m_FrameTrigSyncGlitchMaskHigh; }
            set { m_FrameTrigSyncGlitchMaskHigh = value; }
        }
        /// <summary>
        /// IFrequencyCountParams1 property
        /// </summary>
        public virtual double FrameTrigSyncGlitchMaskLow
        {
            get { return m_FrameTrigSyncGlitchMaskLow; }
            set { m_FrameTrigSyncGlitchMaskLow = value; }
        }

		//IFrequencyCountParams2 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams2 property
        /// </summary>
        public IFrequencyCountParams2 FrequencyCountParams2
        {
            // Null after loading data without group 2. In that case the three group 2 properties
            // still return their fallback values.
            get { return m_FrequencyCountParams2; }
        }

        /// <summary>
        /// IFrequencyCountParams2 property
        /// </summary>
        public virtual System.Guid ResourceHandle
        {
            // Guid is a value type, so the getter returns a copy of the value and Equals compares
            // it by value with ==.
            get { return m_ResourceHandle; }
            set { m_ResourceHandle = value; }
        }
        /// <summary>
        /// IFrequencyCountParams2 property
        /// </summary>
		[Category("Aux IF Out")]
        public virtual AuxIFOutType AuxIFOutType
        {
            get { return m_AuxIFOutType; }
            set { m_AuxIFOutType = value; }
        }
        /// <summary>
        /// IFrequencyCountParams2 property
        /// </summary>
		[Category("Aux IF Out")]
        public virtual double ArbIFOutFreq
        {
            // ArbIFOutFreq is kept whatever AuxIFOutType says, and is compared and serialized in
            // every case.
            get { return m_ArbIFOutFreq; }
            set { m_ArbIFOutFreq = value; }
        }

		//IFrequencyCountParams3 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams3 property
        /// </summary>
        public IFrequencyCountParams3 FrequencyCountParams3
        {
            get { return m_FrequencyCountParams3; }
        }

        /// <summary>
        /// IFrequencyCountParams3 property
        /// </summary>
        public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            // The lock bandwidth falls back to Narrow when loaded without group 3, but a new
            // object starts with the enum value 0.
            get { return m_ExternalReferenceLockBWType; }
            set { m_ExternalReferenceLockBWType = value; }
        }

		//IFrequencyCountParams4 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams4 property
        /// </summary>
        public IFrequencyCountParams4 FrequencyCountParams4
        {
            get { return m_FrequencyCountParams4; }
        }

        /// <summary>
        /// IFrequencyCountParams4 property
        /// </summary>
		[Category("ExternalMixing")]
        public virtual MixerSetup MixerSetup
        {
            // The getter returns the stored reference, not a copy. The setter accepts null, and
            // Equals, GetHashCode and ToString each handle a null MixerSetup explicitly.
            get { return m_MixerSetup; }
            set { m_MixerSetup = value; }
        }
		
		//IFrequencyCountParams5 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams5 property
        /// </summary>
        public IFrequencyCountParams5 FrequencyCountParams5
        {
            // Null only after loading data without group 5. The same rule holds for the other
            // numbered group properties below.
            get { return m_FrequencyCountParams5; }
        }

        /// <summary>
        /// IFrequencyCountParams5 property
        /// </summary>
        public virtual bool UsePreselector
        {
            // UsePreselector (group 5) and UseRFPreselector (group 10) are separate fields;
            // setting one never changes the other.
            get { return m_UsePreselector; }
            set { m_UsePreselector = value; }
        }
        /// <summary>
        /// IFrequencyCountParams5 property
        /// </summary>
        public virtual bool LowBandSwitchBypass
        {
            get { return m_LowBandSwitchBypass; }
            set { m_LowBandSwitchBypass = value; }
        }
        /// <summary>
        /// IFrequencyCountParams5 property
        /// </summary>
        public virtual bool MechanicalAttenuatorBypass
        {
            get { return m_MechanicalAttenuatorBypass; }
            set { m_MechanicalAttenuatorBypass = value; }
        }
		
		//IFrequencyCountParams6 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams6 property
        /// </summary>
        public IFrequencyCountParams6 FrequencyCountParams6
        {
            // Null only after loading data without group 6; the three switch box properties then
            // hold their fallbacks.
            get { return m_FrequencyCountParams6; }
        }

        /// <summary>
        /// IFrequencyCountParams6 property
        /// </summary>
		[Category("ExternalSwitchBox")]
        public virtual bool UseExternalSwitchBox
        {
            // These three properties carry the "ExternalSwitchBox" category for property grids.
            // Storage and comparison treat them like any other field.
            get { return m_UseExternalSwitchBox; }
            set { m_UseExternalSwitchBox = value; }
        }
        /// <summary>
        /// IFrequencyCountParams6 property
        /// </summary>
		[Category("ExternalSwitchBox")]
        public virtual ExternalSignalInput ExternalRxInSwitch
        {
            get { return m_ExternalRxInSwitch; }
            set { m_ExternalRxInSwitch = value; }
        }
        /// <summary>
        /// IFrequencyCountParams6 property
        /// </summary>
		[Category("ExternalSwitchBox")]
        public virtual bool ExternalRxPreampOn
        {
            get { return m_ExternalRxPreampOn; }
            set { m_ExternalRxPreampOn = value; }
        }

		//IFrequencyCountParams7 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams7 property
        /// </summary>
        public IFrequencyCountParams7 FrequencyCountParams7
        {
            // Null only after loading data without group 7.
            get { return m_FrequencyCountParams7; }
        }

        /// <summary>
        /// IFrequencyCountParams7 property
        /// </summary>
        public virtual double VarPreampGain
        {
            get { return m_VarPreampGain; }
            set { m_VarPreampGain = value; }
        }
        /// <summary>
        /// IFrequencyCountParams7 property
        /// </summary>
        public virtual double FeElectAttenuation
        {
            get { return m_FeElectAttenuation; }
            set { m_FeElectAttenuation = value; }
        }
        /// <summary>
        /// IFrequencyCountParams7 property
        /// </summary>
        public virtual bool AutoFeGainMode
        {
            // AutoFeGainMode and AutoFeGain are stored separately; switching the mode does not
            // change the stored gain value.
            get { return m_AutoFeGainMode; }
            set { m_AutoFeGainMode = value; }
        }
        /// <summary>
        /// IFrequencyCountParams7 property
        /// </summary>
        public virtual double AutoFeGain
        {
            get { return m_AutoFeGain; }
            set { m_AutoFeGain = value; }
        }
		
		//IFrequencyCountParams8 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams8 property
        /// </summary>
        public IFrequencyCountParams8 FrequencyCountParams8
        {
            // Null only after loading data without group 8; SecondInputAttenuation then reads 20.
            get { return m_FrequencyCountParams8; }
        }

        /// <summary>
        /// IFrequencyCountParams8 property
        /// </summary>
        public virtual double SecondInputAttenuation
        {
            get { return m_SecondInputAttenuation; }
            set { m_SecondInputAttenuation = value; }
        }
		
		//IFrequencyCountParams9 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams9 property
        /// </summary>
        public IFrequencyCountParams9 FrequencyCountParams9
        {
            // Null only after loading data without group 9; AccuracyMode then reads Normal.
            get { return m_FrequencyCountParams9; }
        }

        /// <summary>
        /// IFrequencyCountParams9 property
        /// </summary>
        public virtual FrequencyCountAccuracy AccuracyMode
        {
            get { return m_AccuracyMode; }
            set { m_AccuracyMode = value; }
        }

		//IFrequencyCountParams10 -----------------------------------------------------------------------------------
        /// <summary>
        /// IFrequencyCountParams10 property
        /// </summary>
        public IFrequencyCountParams10 FrequencyCountParams10
        {
            // Null only after loading data without group 10; UseRFPreselector then reads false.
            get { return m_FrequencyCountParams10; }
        }

        /// <summary>
        /// IFrequencyCountParams10 property
        /// </summary>
		[Category("RF Preselector")]
        public virtual bool UseRFPreselector
        {
            get { return m_UseRFPreselector; }
            set { m_UseRFPreselector = value; }
        }



		/// <summary>
		/// Equals ==
		/// </summary>
		/// <param name="obj1"></param>
		/// <param name="obj2"></param>
		/// <returns></returns>
		public static bool operator== (FrequencyCountParameters obj1, FrequencyCountParameters obj2)
		{
			// Calls this class's static Equals(object, object), which hides object.Equals. Two
			// null operands give true, exactly one null operand gives false, and otherwise the
			// field-by-field override decides.
			return Equals(obj1, obj2);
		}

		/// <summary>
		/// NotEquals !=
		/// </summary>
		/// <param name="obj1"></param>
		/// <param name="obj2"></param>
		/// <returns></returns>
		public static bool operator!= (FrequencyCountParameters obj1, FrequencyCountParameters obj2)
		{
			// Defined as the negation of ==, so the two operators always agree.
			return !(obj1 == obj2);
		}

		/// <summary>
		/// STATIC Equals
		/// </summary>
		/// <param name="o"></param>
		/// <param name="o2"></param>
		/// <returns></returns>
		public static new bool Equals (object o, object o2)
		{
            // o is typed object, so this == is a reference test and does not recurse into the
            // operator above. Trace with o non-null and o2 null: the is-test fails for o2, so
            // o.Equals(null) runs and the override returns false. If o is some other type, that
            // type's Equals decides.
            if (o == null)
                return o2 == null;
            else if (o is FrequencyCountParameters && o2 is FrequencyCountParameters)
				return ((FrequencyCountParameters)o).Equals((FrequencyCountParameters)o2);
            else
                return o.Equals(o2);            
		}

		/// <summary>
		/// Equals
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals (object obj)
		{
			// The as-cast yields null for another type or null. The two checks that follow return
			// false in that case before comparedobject is dereferenced.
			FrequencyCountParameters comparedobject = obj as FrequencyCountParameters;
			if (obj == null)
				return false;
			if ( !(obj is FrequencyCountParameters))
				return false;


			// Starts at true and ANDs in each comparison. The &= operator does not short-circuit,
			// so every getter runs even after a mismatch. Inherited base-class fields and the
			// eleven group references are not compared. An object loaded with some groups missing
			// can therefore equal a new object whose values match.
			bool eq = true;
			// Doubles are compared with ==, so they must match exactly: a center frequency of 1e9
			// and one of 1000000001 are unequal. A NaN in any double field makes Equals false even
			// against the same object.
			eq &= (CenterFrequency == comparedobject.CenterFrequency);
			eq &= (LOMode == comparedobject.LOMode);
			eq &= (DataSourceLocationType == comparedobject.DataSourceLocationType);
			eq &= (TriggerSource == comparedobject.TriggerSource);
			eq &= (TriggerLevel == comparedobject.TriggerLevel);
			eq &= (TriggerSlope == comparedobject.TriggerSlope);
			eq &= (TriggerDelayMode == comparedobject.TriggerDelayMode);
			eq &= (TriggerDelay == comparedobject.TriggerDelay);
			eq &= (TriggerGlitchMaskHigh == comparedobject.TriggerGlitchMaskHigh);
			eq &= (TriggerGlitchMaskLow == comparedobject.TriggerGlitchMaskLow);
			eq &= (TriggerHoldoffMode == comparedobject.TriggerHoldoffMode);
			eq &= (TriggerHoldoff == comparedobject.TriggerHoldoff);
			eq &= (AutoTriggerMode == comparedobject.AutoTriggerMode);
			eq &= (AutoTriggerTime == comparedobject.AutoTriggerTime);
			eq &= (FrameTrigOffsetOnce == comparedobject.FrameTrigOffsetOnce);
			eq &= (FrameTrigPeriod == comparedobject.FrameTrigPeriod);
			eq &= (FrameTrigSync == comparedobject.FrameTrigSync);
			eq &= (TVTriggerLine == comparedobject.TVTriggerLine);
			eq &= (TVTriggerField == comparedobject.TVTriggerField);
			eq &= (TVTriggerStandard == comparedobject.TVTriggerStandard);
			eq &= (TVTriggerSource == comparedobject.TVTriggerSource);
			eq &= (Trigger1Output == comparedobject.Trigger1Output);
			eq &= (Trigger1OutputPolarity == comparedobject.Trigger1OutputPolarity);
			eq &= (Trigger2Output == comparedobject.Trigger2Output);
			eq &= (Trigger2OutputPolarity == comparedobject.Trigger2OutputPolarity);
			eq &= (GateSource == comparedobject.GateSource);
			eq &= (GateLevel == comparedobject.GateLevel);
			eq &= (GateSlope == comparedobject.GateSlope);
			eq &= (GateDelay == comparedobject.GateDelay);
			eq &= (GateDuration == comparedobject.GateDuration);
			eq &= (ResolutionBW == comparedobject.ResolutionBW);
			eq &= (MechAttenuation == comparedobject.MechAttenuation);
			eq &= (ElecAttenuation == comparedobject.ElecAttenuation);
			eq &= (DCCoupled == comparedobject.DCCoupled);
			eq &= (SignalInput == comparedobject.SignalInput);
			eq &= (PreAmpMode == comparedobject.PreAmpMode);
			eq &= (IFGain == comparedobject.IFGain);
			eq &= (FrequencyReferenceSource == comparedobject.FrequencyReferenceSource);
			eq &= (ExternalReferenceFrequency == comparedobject.ExternalReferenceFrequency);
			eq &= (FrameTrigSyncGlitchMaskHigh == comparedobject.FrameTrigSyncGlitchMaskHigh);
			eq &= (FrameTrigSyncGlitchMaskLow == comparedobject.FrameTrigSyncGlitchMaskLow);
			// The Guid handle is compared by value.
			eq &= (ResourceHandle == comparedobject.ResourceHandle);
			eq &= (AuxIFOutType == comparedobject.AuxIFOutType);
			eq &= (ArbIFOutFreq == comparedobject.ArbIFOutFreq);
			eq &= (ExternalReferenceLockBWType == comparedobject.ExternalReferenceLockBWType);
			// When this side has a MixerSetup, its own Equals decides. When this side is null, the
			// result is equal only if the other side is also null. Trace: this side null and the
			// other set gives false.
			if (MixerSetup != null)
				eq &= (MixerSetup.Equals(comparedobject.MixerSetup));
			else
				eq &= (comparedobject.MixerSetup == null);
			eq &= (UsePreselector == comparedobject.UsePreselector);
			eq &= (LowBandSwitchBypass == comparedobject.LowBandSwitchBypass);
			eq &= (MechanicalAttenuatorBypass == comparedobject.MechanicalAttenuatorBypass);
			eq &= (UseExternalSwitchBox == comparedobject.UseExternalSwitchBox);
			eq &= (ExternalRxInSwitch == comparedobject.ExternalRxInSwitch);
			eq &= (ExternalRxPreampOn == comparedobject.ExternalRxPreampOn);
			eq &= (VarPreampGain == comparedobject.VarPreampGain);
			eq &= (FeElectAttenuation == comparedobject.FeElectAttenuation);
			eq &= (AutoFeGainMode == comparedobject.AutoFeGainMode);
			eq &= (AutoFeGain == comparedobject.AutoFeGain);
			eq &= (SecondInputAttenuation == comparedobject.SecondInputAttenuation);
			eq &= (AccuracyMode == comparedobject.AccuracyMode);
			eq &= (UseRFPreselector == comparedobject.UseRFPreselector);

			// True only when every comparison above held.
			return eq;
			
		}
		/// <summary>
		/// Hashcode
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode ()
		{
			// Starts at 0 and XORs in each property's hash, so the order of fields does not matter
			// and equal hashes cancel. Example: two bool settings that are both true give 1 XOR 1
			// = 0, the same as both false.
			int hashcode = 0;
			// Uses the same properties as Equals, in the same order. Inherited fields and group
			// references are left out, as they are in Equals.
			hashcode ^= CenterFrequency.GetHashCode();
			hashcode ^= LOMode.GetHashCode();
			hashcode ^= DataSourceLocationType.GetHashCode();
			hashcode ^= TriggerSource.GetHashCode();
			hashcode ^= TriggerLevel.GetHashCode();
			hashcode ^= TriggerSlope.GetHashCode();
			hashcode ^= TriggerDelayMode.GetHashCode();
			hashcode ^= TriggerDelay.GetHashCode();
			hashcode ^= TriggerGlitchMaskHigh.GetHashCode();
			hashcode ^= TriggerGlitchMaskLow.GetHashCode();
			hashcode ^= TriggerHoldoffMode.GetHashCode();
			hashcode ^= TriggerHoldoff.GetHashCode();
			hashcode ^= AutoTriggerMode.GetHashCode();
			hashcode ^= AutoTriggerTime.GetHashCode();
			hashcode ^= FrameTrigOffsetOnce.GetHashCode();
			hashcode ^= FrameTrigPeriod.GetHashCode();
			hashcode ^= FrameTrigSync.GetHashCode();
			hashcode ^= TVTriggerLine.GetHashCode();
			hashcode ^= TVTriggerField.GetHashCode();
			hashcode ^= TVTriggerStandard.GetHashCode();
			hashcode ^= TVTriggerSource.GetHashCode();
			hashcode ^= Trigger1Output.GetHashCode();
			hashcode ^= Trigger1OutputPolarity.GetHashCode();
			hashcode ^= Trigger2Output.GetHashCode();
			hashcode ^= Trigger2OutputPolarity.GetHashCode();
			hashcode ^= GateSource.GetHashCode();
			hashcode ^= GateLevel.GetHashCode();
			hashcode ^= GateSlope.GetHashCode();
			hashcode ^= GateDelay.GetHashCode();
			hashcode ^= GateDuration.GetHashCode();
			hashcode ^= ResolutionBW.GetHashCode();
			hashcode ^= MechAttenuation.GetHashCode();
			hashcode ^= ElecAttenuation.GetHashCode();
			hashcode ^= DCCoupled.GetHashCode();
			hashcode ^= SignalInput.GetHashCode();
			hashcode ^= PreAmpMode.GetHashCode();
			hashcode ^= IFGain.GetHashCode();
			hashcode ^= FrequencyReferenceSource.GetHashCode();
			hashcode ^= ExternalReferenceFrequency.GetHashCode();
			hashcode ^= FrameTrigSyncGlitchMaskHigh.GetHashCode();
			hashcode ^= FrameTrigSyncGlitchMaskLow.GetHashCode();
			hashcode ^= ResourceHandle.GetHashCode();
			hashcode ^= AuxIFOutType.GetHashCode();
			hashcode ^= ArbIFOutFreq.GetHashCode();
			hashcode ^= ExternalReferenceLockBWType.GetHashCode();
			// A null MixerSetup adds nothing, which matches Equals treating two null MixerSetups
			// as equal.
			if (MixerSetup != null)
				hashcode ^= MixerSetup.GetHashCode();
			hashcode ^= UsePreselector.GetHashCode();
			hashcode ^= LowBandSwitchBypass.GetHashCode();
			hashcode ^= MechanicalAttenuatorBypass.GetHashCode();
			hashcode ^= UseExternalSwitchBox.GetHashCode();
			hashcode ^= ExternalRxInSwitch.GetHashCode();
			hashcode ^= ExternalRxPreampOn.GetHashCode();
			hashcode ^= VarPreampGain.GetHashCode();
			hashcode ^= FeElectAttenuation.GetHashCode();
			hashcode ^= AutoFeGainMode.GetHashCode();
			hashcode ^= AutoFeGain.GetHashCode();
			hashcode ^= SecondInputAttenuation.GetHashCode();
			hashcode ^= AccuracyMode.GetHashCode();
			hashcode ^= UseRFPreselector.GetHashCode();
			// An all-default new object hashes to the XOR of its property hashes, which here gives
			// 0 when every field hash is 0.
			return hashcode;
		}

		/// <summary>
		/// DataRow Compatible Parsing
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		public override void ParsePropertyFromString (string name, string val)
		{
			// Matches name with string.Compare, a culture-aware, case-sensitive comparison, so
			// "centerfrequency" matches no branch. A name that matches nothing falls through the
			// whole chain and changes nothing, with no error. The accepted names are exactly the
			// prefixes ToString writes before each "=".
			if (string.Compare(name, "CenterFrequency") == 0)
			{
				// double.Parse uses the current culture, the same culture the double ToString
				// calls use. Malformed text throws FormatException before the setter runs, so the
				// property keeps its old value.
				CenterFrequency = double.Parse(val);
			}
			else if (string.Compare(name, "LOMode") == 0)
			{
				// Enum.Parse accepts a member name, case-sensitively, or a numeric string. An
				// unknown name throws ArgumentException, but a number that matches no member is
				// accepted as that value.
				LOMode = (LOMode)System.Enum.Parse(typeof(LOMode), val);
			}
			else if (string.Compare(name, "DataSourceLocationType") == 0)
			{
				DataSourceLocationType = (LocationType)System.Enum.Parse(typeof(LocationType), val);
			}
			else if (string.Compare(name, "TriggerSource") == 0)
			{
				TriggerSource = (TriggerSource)System.Enum.Parse(typeof(TriggerSource), val);
			}
			else if (string.Compare(name, "TriggerLevel") == 0)
			{
				TriggerLevel = double.Parse(val);
			}
			else if (string.Compare(name, "TriggerSlope") == 0)
			{
				TriggerSlope = (TriggerSlope)System.Enum.Parse(typeof(TriggerSlope), val);
			}
			else if (string.Compare(name, "TriggerDelayMode") == 0)
			{
				// bool.Parse accepts "True" or "False" in any letter case, with surrounding
				// whitespace. Any other text throws FormatException.
				TriggerDelayMode = bool.Parse(val);
			}
			else if (string.Compare(name, "TriggerDelay") == 0)
			{
				TriggerDelay = double.Parse(val);
			}
			else if (string.Compare(name, "TriggerGlitchMaskHigh") == 0)
			{
				TriggerGlitchMaskHigh = double.Parse(val);
			}
			else if (string.Compare(name, "TriggerGlitchMaskLow") == 0)
			{
				TriggerGlitchMaskLow = double.Parse(val);
			}
			else if (string.Compare(name, "TriggerHoldoffMode") == 0)
			{
				TriggerHoldoffMode = bool.Parse(val);
			}
			else if (string.Compare(name, "TriggerHoldoff") == 0)
			{
				TriggerHoldoff = double.Parse(val);
			}
			else if (string.Compare(name, "AutoTriggerMode") == 0)
			{
				AutoTriggerMode = bool.Parse(val);
			}
			else if (string.Compare(name, "AutoTriggerTime") == 0)
			{
				AutoTriggerTime = double.Parse(val);
			}
			else if (string.Compare(name, "FrameTrigOffsetOnce") == 0)
			{
				FrameTrigOffsetOnce = double.Parse(val);
			}
			else if (string.Compare(name, "FrameTrigPeriod") == 0)
			{
				FrameTrigPeriod = double.Parse(val);
			}
			else if (string.Compare(name, "FrameTrigSync") == 0)
			{
				FrameTrigSync = (PeriodTrigSyncSource)System.Enum.Parse(typeof(PeriodTrigSyncSource), val);
			}
			else if (string.Compare(name, "TVTriggerLine") == 0)
			{
				// int.Parse throws OverflowException for a number outside the int range, and
				// FormatException for non-numeric text.
				TVTriggerLine = int.Parse(val);
			}
			else if (string.Compare(name, "TVTriggerField") == 0)
			{
				TVTriggerField = (TVTriggerField)System.Enum.Parse(typeof(TVTriggerField), val);
			}
			else if (string.Compare(name, "TVTriggerStandard") == 0)
			{
				TVTriggerStandard = (TVTriggerStandard)System.Enum.Parse(typeof(TVTriggerStandard), val);
			}
			else if (string.Compare(name, "TVTriggerSource") == 0)
			{
				TVTriggerSource = (TVTriggerSource)System.Enum.Parse(typeof(TVTriggerSource), val);
			}
			else if (string.Compare(name, "Trigger1Output") == 0)
			{
				Trigger1Output = (TriggerOutType)System.Enum.Parse(typeof(TriggerOutType), val);
			}
			else if (string.Compare(name, "Trigger1OutputPolarity") == 0)
			{
				Trigger1OutputPolarity = (TriggerOutPolarity)System.Enum.Parse(typeof(TriggerOutPolarity), val);
			}
			else if (string.Compare(name, "Trigger2Output") == 0)
			{
				Trigger2Output = (TriggerOutType)System.Enum.Parse(typeof(TriggerOutType), val);
			}
			else if (string.Compare(name, "Trigger2OutputPolarity") == 0)
			{
				Trigger2OutputPolarity = (TriggerOutPolarity)System.Enum.Parse(typeof(TriggerOutPolarity), val);
			}
			else if (string.Compare(name, "GateSource") == 0)
			{
				GateSource = (GateSource)System.Enum.Parse(typeof(GateSource), val);
			}
			else if (string.Compare(name, "GateLevel") == 0)
			{
				GateLevel = double.Parse(val);
			}
			else if (string.Compare(name, "GateSlope") == 0)
			{
				GateSlope = (GateSlope)System.Enum.Parse(typeof(GateSlope), val);
			}
			else if (string.Compare(name, "GateDelay") == 0)
			{
				GateDelay = double.Parse(val);
			}
			else if (string.Compare(name, "GateDuration") == 0)
			{
				GateDuration = double.Parse(val);
			}
			else if (string.Compare(name, "ResolutionBW") == 0)
			{
				ResolutionBW = double.Parse(val);
			}
			else if (string.Compare(name, "MechAttenuation") == 0)
			{
				MechAttenuation = double.Parse(val);
			}
			else if (string.Compare(name, "ElecAttenuation") == 0)
			{
				ElecAttenuation = double.Parse(val);
			}
			else if (string.Compare(name, "DCCoupled") == 0)
			{
				DCCoupled = bool.Parse(val);
			}
			else if (string.Compare(name, "SignalInput") == 0)
			{
				SignalInput = (SignalInput)System.Enum.Parse(typeof(SignalInput), val);
			}
			else if (string.Compare(name, "PreAmpMode") == 0)
			{
				PreAmpMode = (PreAmpMode)System.Enum.Parse(typeof(PreAmpMode), val);
			}
			else if (string.Compare(name, "IFGain") == 0)
			{
				IFGain = double.Parse(val);
			}
			else if (string.Compare(name, "FrequencyReferenceSource") == 0)
			{
				FrequencyReferenceSource = (FrequencyReferenceType)System.Enum.Parse(typeof(FrequencyReferenceType), val);
			}
			else if (string.Compare(name, "ExternalReferenceFrequency") == 0)
			{
				ExternalReferenceFrequency = double.Parse(val);
			}
			else if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
			{
				// The group 1 glitch masks can be set by text even on an object loaded without
				// group 1; FrequencyCountParams1 stays null afterwards.
				FrameTrigSyncGlitchMaskHigh = double.Parse(val);
			}
			else if (string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
			{
				FrameTrigSyncGlitchMaskLow = double.Parse(val);
			}
			else if (string.Compare(name, "ResourceHandle") == 0)
			{
				// new Guid(val) accepts the standard Guid text forms, including the hyphenated
				// form the Guid ToString call writes. Other text throws FormatException.
				ResourceHandle = new Guid(val);
			}
			else if (string.Compare(name, "AuxIFOutType") == 0)
			{
				AuxIFOutType = (AuxIFOutType)System.Enum.Parse(typeof(AuxIFOutType), val);
			}
			else if (string.Compare(name, "ArbIFOutFreq") == 0)
			{
				ArbIFOutFreq = double.Parse(val);
			}
			else if (string.Compare(name, "ExternalReferenceLockBWType") == 0)
			{
				ExternalReferenceLockBWType = (ExternalReferenceLockBWType)System.Enum.Parse(typeof(ExternalReferenceLockBWType), val);
			}
			else if (string.Compare(name, "MixerSetup") == 0)
			{
				// The raw text goes unchanged to MixerSetup.Parse. This method does not undo the
				// &, | and % substitutions ToString makes for MixerSetup.
				MixerSetup = MixerSetup.Parse(val);
			}
			else if (string.Compare(name, "UsePreselector") == 0)
			{
				UsePreselector = bool.Parse(val);
			}
			else if (string.Compare(name, "LowBandSwitchBypass") == 0)
			{
				LowBandSwitchBypass = bool.Parse(val);
			}
			else if (string.Compare(name, "MechanicalAttenuatorBypass") == 0)
			{
				MechanicalAttenuatorBypass = bool.Parse(val);
			}
			else if (string.Compare(name, "UseExternalSwitchBox") == 0)
			{
				UseExternalSwitchBox = bool.Parse(val);
			}
			else if (string.Compare(name, "ExternalRxInSwitch") == 0)
			{
				ExternalRxInSwitch = (ExternalSignalInput)System.Enum.Parse(typeof(ExternalSignalInput), val);
			}
			else if (string.Compare(name, "ExternalRxPreampOn") == 0)
			{
				ExternalRxPreampOn = bool.Parse(val);
			}
			else if (string.Compare(name, "VarPreampGain") == 0)
			{
				VarPreampGain = double.Parse(val);
			}
			else if (string.Compare(name, "FeElectAttenuation") == 0)
			{
				FeElectAttenuation = double.Parse(val);
			}
			else if (string.Compare(name, "AutoFeGainMode") == 0)
			{
				AutoFeGainMode = bool.Parse(val);
			}
			else if (string.Compare(name, "AutoFeGain") == 0)
			{
				AutoFeGain = double.Parse(val);
			}
			else if (string.Compare(name, "SecondInputAttenuation") == 0)
			{
				SecondInputAttenuation = double.Parse(val);
			}
			else if (string.Compare(name, "AccuracyMode") == 0)
			{
				// Same Enum.Parse rules as the other enums: the name case must match or a number
				// must be given.
				AccuracyMode = (FrequencyCountAccuracy)System.Enum.Parse(typeof(FrequencyCountAccuracy), val);
			}
			else if (string.Compare(name, "UseRFPreselector") == 0)
			{
				// This is the last branch; any name not matched above leaves the object unchanged.
				UseRFPreselector = bool.Parse(val);
			}
		}

		/// <summary>
		/// override ToString
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Writes one "Name=value" line per setting, in the same order as Equals, using each
			// value's default ToString. AppendLine ends every line, including the last, with
			// Environment.NewLine.
			System.Text.StringBuilder strbuf = new System.Text.StringBuilder();
			strbuf.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
			strbuf.AppendLine("LOMode=" + LOMode.ToString());
			strbuf.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
			strbuf.AppendLine("TriggerSource=" + TriggerSource.ToString());
			strbuf.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
			strbuf.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
			// Bools print as "True" or "False", which bool.Parse in ParsePropertyFromString
			// accepts.
			strbuf.AppendLine("TriggerDelayMode=" + TriggerDelayMode.ToString());
			strbuf.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
			strbuf.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
			strbuf.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
			strbuf.AppendLine("TriggerHoldoffMode=" + TriggerHoldoffMode.ToString());
			strbuf.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
			strbuf.AppendLine("AutoTriggerMode=" + AutoTriggerMode.ToString());
			strbuf.AppendLine("AutoTriggerTime=" + AutoTriggerTime.ToString());
			strbuf.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString());
			strbuf.AppendLine("FrameTrigPeriod=" + FrameTrigPeriod.ToString());
			strbuf.AppendLine("FrameTrigSync=" + FrameTrigSync.ToString());
			strbuf.AppendLine("TVTriggerLine=" + TVTriggerLine.ToString());
			strbuf.AppendLine("TVTriggerField=" + TVTriggerField.ToString());
			strbuf.AppendLine("TVTriggerStandard=" + TVTriggerStandard.ToString());
			strbuf.AppendLine("TVTriggerSource=" + TVTriggerSource.ToString());
			strbuf.AppendLine("Trigger1Output=" + Trigger1Output.ToString());
			strbuf.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());
			strbuf.AppendLine("Trigger2Output=" + Trigger2Output.ToString());
			strbuf.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());
			strbuf.AppendLine("GateSource=" + GateSource.ToString());
			strbuf.AppendLine("GateLevel=" + GateLevel.ToString());
			strbuf.AppendLine("GateSlope=" + GateSlope.ToString());
			strbuf.AppendLine("GateDelay=" + GateDelay.ToString());
			strbuf.AppendLine("GateDuration=" + GateDuration.ToString());
			strbuf.AppendLine("ResolutionBW=" + ResolutionBW.ToString());
			strbuf.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
			strbuf.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
			strbuf.AppendLine("DCCoupled=" + DCCoupled.ToString());
			strbuf.AppendLine("SignalInput=" + SignalInput.ToString());
			strbuf.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
			strbuf.AppendLine("IFGain=" + IFGain.ToString());
			strbuf.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
			strbuf.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
			strbuf.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
			strbuf.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
			// The Guid prints in its default hyphenated form, which the Guid constructor in
			// ParsePropertyFromString accepts.
			strbuf.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
			strbuf.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
			strbuf.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
			strbuf.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
			// A null MixerSetup is written as an empty value after "=". Otherwise its text is
			// flattened: "=" becomes "&", line breaks become "|", and "," becomes "%". Trace:
			// "A=1", a newline, then "B=2,3" becomes "A&1|B&2%3", so the value stays on one line
			// with no extra "=".
			if (MixerSetup == null)
				strbuf.AppendLine("MixerSetup=");
			else
				strbuf.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|").Replace(",", "%"));
			strbuf.AppendLine("UsePreselector=" + UsePreselector.ToString());
			strbuf.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
			strbuf.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
			strbuf.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
			strbuf.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
			strbuf.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn.ToString());
			strbuf.AppendLine("VarPreampGain=" + VarPreampGain.ToString());
			strbuf.AppendLine("FeElectAttenuation=" + FeElectAttenuation.ToString());
			strbuf.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
			strbuf.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
			strbuf.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());
			strbuf.AppendLine("AccuracyMode=" + AccuracyMode.ToString());
			strbuf.AppendLine("UseRFPreselector=" + UseRFPreselector.ToString());

			// The result always ends with a line break, since the last setting is also written
			// with AppendLine.
			return strbuf.ToString();
		}

        /// <summary>
        /// Object Clone
        /// </summary>
        /// <returns></returns>
		public override object Clone() 
		{
			//create copy
			FrequencyCountParameters newObj = base.MemberwiseClone() as FrequencyCountParameters;

			//clone all objects
			if (MixerSetup != null) newObj.MixerSetup = MixerSetup.Clone() as MixerSetup;

			//point interface accessors at the copy, keeping absent versions null
			newObj.m_FrequencyCountParams = newObj;
			// MemberwiseClone copied the group references, which still point at the original, and
			// copied inherited fields shallowly; the base Clone is not called. Before this step,
			// MixerSetup was replaced with MixerSetup.Clone(), and the base reference was pointed
			// at the copy. Without this repointing, the copy's FrequencyCountParams1 would hand
			// back the original object.
			if (m_FrequencyCountParams1 != null) newObj.m_FrequencyCountParams1 = newObj;
			// Only non-null references are repointed. A group that was null because it was missing
			// at load time stays null in the copy, so the copy reports the same missing groups as
			// the original.
			if (m_FrequencyCountParams2 != null) newObj.m_FrequencyCountParams2 = newObj;
			if (m_FrequencyCountParams3 != null) newObj.m_FrequencyCountParams3 = newObj;
			if (m_FrequencyCountParams4 != null) newObj.m_FrequencyCountParams4 = newObj;
			if (m_FrequencyCountParams5 != null) newObj.m_FrequencyCountParams5 = newObj;
			if (m_FrequencyCountParams6 != null) newObj.m_FrequencyCountParams6 = newObj;
			if (m_FrequencyCountParams7 != null) newObj.m_FrequencyCountParams7 = newObj;
			if (m_FrequencyCountParams8 != null) newObj.m_FrequencyCountParams8 = newObj;
			if (m_FrequencyCountParams9 != null) newObj.m_FrequencyCountParams9 = newObj;
			if (m_FrequencyCountParams10 != null) newObj.m_FrequencyCountParams10 = newObj;

			// Returned as object. The copy compares equal to the original under Equals whenever
			// MixerSetup.Clone yields a MixerSetup its Equals accepts.
			return newObj;
		}
		#endregion

		#region ISerializable Members
        /// <summary>
        /// ISerializable
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
		public void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			//inherited class members
			base.GetObjectData(info, context);

			//member variables of this class
			info.AddValue("FrequencyCountParameters+m_CenterFrequency", this.m_CenterFrequency);
			// base.GetObjectData runs first so inherited fields are stored. The base group is then
			// written unconditionally, under the same keys the deserialization constructor reads
			// without a fallback. Renaming a key here means renaming it there too.
			info.AddValue("FrequencyCountParameters+m_LOMode", this.m_LOMode);
			info.AddValue("FrequencyCountParameters+m_DataSourceLocationType", this.m_DataSourceLocationType);
			info.AddValue("FrequencyCountParameters+m_TriggerSource", this.m_TriggerSource);
			info.AddValue("FrequencyCountParameters+m_TriggerLevel", this.m_TriggerLevel);
			info.AddValue("FrequencyCountParameters+m_TriggerSlope", this.m_TriggerSlope);
			info.AddValue("FrequencyCountParameters+m_TriggerDelayMode", this.m_TriggerDelayMode);
			info.AddValue("FrequencyCountParameters+m_TriggerDelay", this.m_TriggerDelay);
			info.AddValue("FrequencyCountParameters+m_TriggerGlitchMaskHigh", this.m_TriggerGlitchMaskHigh);
			info.AddValue("FrequencyCountParameters+m_TriggerGlitchMaskLow", this.m_TriggerGlitchMaskLow);
			info.AddValue("FrequencyCountParameters+m_TriggerHoldoffMode", this.m_TriggerHoldoffMode);
			info.AddValue("FrequencyCountParameters+m_TriggerHoldoff", this.m_TriggerHoldoff);
			info.AddValue("FrequencyCountParameters+m_AutoTriggerMode", this.m_AutoTriggerMode);
			info.AddValue("FrequencyCountParameters+m_AutoTriggerTime", this.m_AutoTriggerTime);
			info.AddValue("FrequencyCountParameters+m_FrameTrigOffsetOnce", this.m_FrameTrigOffsetOnce);
			info.AddValue("FrequencyCountParameters+m_FrameTrigPeriod", this.m_FrameTrigPeriod);
			info.AddValue("FrequencyCountParameters+m_FrameTrigSync", this.m_FrameTrigSync);
			info.AddValue("FrequencyCountParameters+m_TVTriggerLine", this.m_TVTriggerLine);
			info.AddValue("FrequencyCountParameters+m_TVTriggerField", this.m_TVTriggerField);
			info.AddValue("FrequencyCountParameters+m_TVTriggerStandard", this.m_TVTriggerStandard);
			info.AddValue("FrequencyCountParameters+m_TVTriggerSource", this.m_TVTriggerSource);
			info.AddValue("FrequencyCountParameters+m_Trigger1Output", this.m_Trigger1Output);
			info.AddValue("FrequencyCountParameters+m_Trigger1OutputPolarity", this.m_Trigger1OutputPolarity);
			info.AddValue("FrequencyCountParameters+m_Trigger2Output", this.m_Trigger2Output);
			info.AddValue("FrequencyCountParameters+m_Trigger2OutputPolarity", this.m_Trigger2OutputPolarity);
			info.AddValue("FrequencyCountParameters+m_GateSource", this.m_GateSource);
			info.AddValue("FrequencyCountParameters+m_GateLevel", this.m_GateLevel);
			info.AddValue("FrequencyCountParameters+m_GateSlope", this.m_GateSlope);
			info.AddValue("FrequencyCountParameters+m_GateDelay", this.m_GateDelay);
			info.AddValue("FrequencyCountParameters+m_GateDuration", this.m_GateDuration);
			info.AddValue("FrequencyCountParameters+m_ResolutionBW", this.m_ResolutionBW);
			info.AddValue("FrequencyCountParameters+m_MechAttenuation", this.m_MechAttenuation);
			info.AddValue("FrequencyCountParameters+m_ElecAttenuation", this.m_ElecAttenuation);
			info.AddValue("FrequencyCountParameters+m_DCCoupled", this.m_DCCoupled);
			info.AddValue("FrequencyCountParameters+m_SignalInput", this.m_SignalInput);
			info.AddValue("FrequencyCountParameters+m_PreAmpMode", this.m_PreAmpMode);
			info.AddValue("FrequencyCountParameters+m_IFGain", this.m_IFGain);
			info.AddValue("FrequencyCountParameters+m_FrequencyReferenceSource", this.m_FrequencyReferenceSource);
			info.AddValue("FrequencyCountParameters+m_ExternalReferenceFrequency", this.m_ExternalReferenceFrequency);

			//interface version 1
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams1"))
			{
				// Group 1 keys are written only when the inherited m_InterfaceChecker reports
				// IFrequencyCountParams1 as supported. When the keys are absent, the
				// deserialization constructor falls into its catch and sets both masks to 0. The
				// check does not consult m_FrequencyCountParams1.
				info.AddValue("FrequencyCountParameters+m_FrameTrigSyncGlitchMaskHigh", this.m_FrameTrigSyncGlitchMaskHigh);
				info.AddValue("FrequencyCountParameters+m_FrameTrigSyncGlitchMaskLow", this.m_FrameTrigSyncGlitchMaskLow);
			}

			//interface version 2
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams2"))
			{
				// Each group is tested on its own, so a stream can hold group 3 without group 2.
				// The constructor handles each group's absence separately: here the reader would
				// get the fallback handle, Off and 70e6 instead of these values.
				info.AddValue("FrequencyCountParameters+m_ResourceHandle", this.m_ResourceHandle);
				info.AddValue("FrequencyCountParameters+m_AuxIFOutType", this.m_AuxIFOutType);
				info.AddValue("FrequencyCountParameters+m_ArbIFOutFreq", this.m_ArbIFOutFreq);
			}

			//interface version 3
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams3"))
			{
				// If this key is skipped, the reader falls back to Narrow.
				info.AddValue("FrequencyCountParameters+m_ExternalReferenceLockBWType", this.m_ExternalReferenceLockBWType);
			}
			
			//interface version 4
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams4"))
			{
				// The MixerSetup reference is stored as one object value. A null is stored as null
				// and reads back as null. If the key is skipped, the reader creates a new default
				// MixerSetup.
				info.AddValue("FrequencyCountParameters+m_MixerSetup", this.m_MixerSetup);
			}
			
			//interface version 5
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams5"))
			{
				// All three group 5 flags are written together, matching the single try block that
				// reads them.
				info.AddValue("FrequencyCountParameters+m_UsePreselector", this.m_UsePreselector);
				info.AddValue("FrequencyCountParameters+m_LowBandSwitchBypass", this.m_LowBandSwitchBypass);
				info.AddValue("FrequencyCountParameters+m_MechanicalAttenuatorBypass", this.m_MechanicalAttenuatorBypass);
			}
			
			//interface version 6
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams6"))
			{
				// The group 6 switch box settings are written together; if they are skipped, the
				// reader sets the switch box off, selects RFInputOutput0 and turns the external
				// preamp off.
				info.AddValue("FrequencyCountParameters+m_UseExternalSwitchBox", this.m_UseExternalSwitchBox);
				info.AddValue("FrequencyCountParameters+m_ExternalRxInSwitch", this.m_ExternalRxInSwitch);
				info.AddValue("FrequencyCountParameters+m_ExternalRxPreampOn", this.m_ExternalRxPreampOn);
			}
			
			//interface version 7
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams7"))
			{
				// All four group 7 values are written together. If they are skipped, the reader
				// falls back to 0, 0, false and -10.
				info.AddValue("FrequencyCountParameters+m_VarPreampGain", this.m_VarPreampGain);
				info.AddValue("FrequencyCountParameters+m_FeElectAttenuation", this.m_FeElectAttenuation);
				info.AddValue("FrequencyCountParameters+m_AutoFeGainMode", this.m_AutoFeGainMode);
				info.AddValue("FrequencyCountParameters+m_AutoFeGain", this.m_AutoFeGain);
			}
			
			//interface version 8
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams8"))
			{
				// If this key is skipped, the reader sets the second input attenuation to 20.
				info.AddValue("FrequencyCountParameters+m_SecondInputAttenuation", this.m_SecondInputAttenuation);
			}
			
			//interface version 9
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams9"))
			{
				// If this key is skipped, the reader sets AccuracyMode to Normal.
				info.AddValue("FrequencyCountParameters+m_AccuracyMode", this.m_AccuracyMode);
			}

			//interface version 10
			if (m_InterfaceChecker.TypeInterfaceSupported("IFrequencyCountParams10"))
			{
				// This is the last key written. If it is skipped, the reader sets UseRFPreselector
				// to false.
				info.AddValue("FrequencyCountParameters+m_UseRFPreselector", this.m_UseRFPreselector);
			}
		}

		#endregion			

	}
}
