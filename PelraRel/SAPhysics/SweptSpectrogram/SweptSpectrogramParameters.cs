/*
 * Holds the settings of a swept spectrogram as protected fields behind virtual accessors, and
 * moves them in four ways: value equality with a matching XOR hash, a text form, deep copying and
 * binary serialization. ToString writes one Name=value line per setting. ParsePropertyFromString
 * applies one such name and value per call, so rebuilding an object from text means feeding it
 * each line's two parts. The two nested setups are flattened onto single lines with '&', '|' and
 * '%' and unflattened when read. GetObjectData writes base data and then prefixed keys, and the
 * matching constructor reads them in the same way. Every instance, clone and deserialized copy
 * keeps SweptSpectrogramParams pointing at itself.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Text.RegularExpressions;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptSpectrogram
{
	/// <summary>
	/// Summary description for SweptSpectrogramParameters.
	/// </summary>
	[Serializable]
	public class SweptSpectrogramParameters : PhysicsParameters, ISweptSpectrogramParams, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Returns this object itself as its ISweptSpectrogramParams view; both constructors set
		/// it.
		/// </summary>
		public ISweptSpectrogramParams SweptSpectrogramParams{
			get{return m_SweptSpectrogramParams;}
		}
		/// <summary>
		/// Both constructors set this to this, and Clone resets it. Without that reset,
		/// MemberwiseClone would leave a clone whose SweptSpectrogramParams still returns the
		/// object it was copied from. GetObjectData never writes this field, so the deserialization
		/// constructor has to set it again instead of reading it.
		/// </summary>
		protected ISweptSpectrogramParams m_SweptSpectrogramParams;

		/// <summary>
		/// All properties are plain virtual accessors. Equals, GetHashCode, ToString and Clone read
		/// through the properties, so overrides apply there. Serialization reads and writes the
		/// fields directly.
		/// </summary>
		protected double m_CenterFrequency;
		/// <summary>
		/// Double settings like this one are written in the current culture and parsed in the
		/// current culture. In a culture whose decimal separator is a comma, 1.5 is written as
		/// "CenterFrequency=1,5", and that line parses back to 1.5 only under such a culture.
		/// Equals compares them with ==, and GetHashCode uses double.GetHashCode.
		/// </summary>
		public virtual double CenterFrequency
		{
			get{ return m_CenterFrequency; }
			set{ m_CenterFrequency = value;}
		}

		/// <summary>
		/// Bool settings are written as "True" or "False". bool.Parse also accepts any letter case
		/// and surrounding white space, so "true" reads back the same. In the XOR hash a true flag
		/// adds 1 and a false flag adds 0, so false flags never change the result.
		/// </summary>
		protected bool m_DCCoupled;
		public virtual bool DCCoupled
		{
			get{ return m_DCCoupled;}
			set{ m_DCCoupled = value;}
		}

		protected double m_ElecAttenuation;
		public virtual double ElecAttenuation
		{
			get{ return m_ElecAttenuation; }
			set{ m_ElecAttenuation = value;}
		}

		protected bool m_ElecAttBypass;
		public virtual bool ElecAttBypass
		{
			get{ return m_ElecAttBypass;}
			set{ m_ElecAttBypass = value;}
		}

		/// <summary>
		/// Enum settings like this one are written by Enum.ToString. It writes the member name for
		/// a named value and the number for a value with no name, and a [Flags] type may write
		/// several names joined by commas. Enum.Parse accepts each of these forms, so the value
		/// survives the text round trip.
		/// </summary>
		protected LOMode m_LOMode;
		public virtual LOMode LOMode
		{
			get{ return m_LOMode;}
			set{ m_LOMode = value;}
		}

		protected double m_MechAttenuation;
		public virtual double MechAttenuation
		{
			get{ return m_MechAttenuation; }
			set{ m_MechAttenuation = value;}
		}

		protected SignalInput m_SignalInput;
		public virtual SignalInput SignalInput
		{
			get{ return m_SignalInput;}
			set{ m_SignalInput = value;}
		}

		protected double m_Span;
		public virtual double Span
		{
			get{ return m_Span; }
			set{ m_Span = value;}
		}

		protected double m_SweepTime;
		public virtual double SweepTime
		{
			get{ return m_SweepTime; }
			set{ m_SweepTime = value;}
		}

		protected double m_TriggerDelay;
		public virtual double TriggerDelay
		{
			get{ return m_TriggerDelay; }
			set{ m_TriggerDelay = value;}
		}

		protected bool m_TriggerDelayMode;
		public virtual bool TriggerDelayMode
		{
			get{ return m_TriggerDelayMode;}
			set{ m_TriggerDelayMode = value;}
		}

		protected double m_TriggerGlitchMaskHigh;
		public virtual double TriggerGlitchMaskHigh
		{
			get{ return m_TriggerGlitchMaskHigh; }
			set{ m_TriggerGlitchMaskHigh = value;}
		}

		protected double m_TriggerGlitchMaskLow;
		public virtual double TriggerGlitchMaskLow
		{
			get{ return m_TriggerGlitchMaskLow; }
			set{ m_TriggerGlitchMaskLow = value;}
		}

		protected double m_TriggerHoldoff;
		public virtual double TriggerHoldoff
		{
			get{ return m_TriggerHoldoff; }
			set{ m_TriggerHoldoff = value;}
		}

		protected bool m_TriggerHoldoffMode;
		public virtual bool TriggerHoldoffMode
		{
			get{ return m_TriggerHoldoffMode;}
			set{ m_TriggerHoldoffMode = value;}
		}

		protected double m_TriggerLevel;
		public virtual double TriggerLevel
		{
			get{ return m_TriggerLevel; }
			set{ m_TriggerLevel = value;}
		}

		protected TriggerSlope m_TriggerSlope;
		public virtual TriggerSlope TriggerSlope
		{
			get{ return m_TriggerSlope;}
			set{ m_TriggerSlope = value;}
		}

		protected TriggerSource m_TriggerSource;
		public virtual TriggerSource TriggerSource
		{
			get{ return m_TriggerSource;}
			set{ m_TriggerSource = value;}
		}

		protected PreAmpMode m_PreAmpMode;
		public virtual PreAmpMode PreAmpMode
		{
			get{ return m_PreAmpMode;}
			set{ m_PreAmpMode = value;}
		}
		
		protected bool m_UsePreSelector;
		public virtual bool UsePreSelector
		{
			get{ return m_UsePreSelector;}
			set{ m_UsePreSelector = value;}
		}

		protected FrequencyReferenceType m_FrequencyReferenceSource;
		public virtual FrequencyReferenceType FrequencyReferenceSource
		{
			get{ return m_FrequencyReferenceSource;}
			set{ m_FrequencyReferenceSource = value;}
		}

		protected double m_ExternalReferenceFrequency;
		public virtual double ExternalReferenceFrequency
		{
			get{ return m_ExternalReferenceFrequency; }
			set{ m_ExternalReferenceFrequency = value;}
		}

		protected bool m_SweepAccuracyMode;
		public virtual bool SweepAccuracyMode
		{
			get{ return m_SweepAccuracyMode;}
			set{ m_SweepAccuracyMode = value;}
		}

		/// <summary>
		/// Equals compares this with string ==, which is ordinal and case-sensitive, so "A" and "a"
		/// differ. Null and "" are unequal in Equals, but both are written as an empty value that
		/// parses back as null. A "" location therefore yields a parsed copy that is not Equal to
		/// the original.
		/// </summary>
		protected string m_DataSourceLocation;
		/// <summary>
		/// Category only groups the property in a property grid. Parsing, equality and
		/// serialization do not use it.
		/// </summary>
		[Category("Data Source")]
		public virtual string DataSourceLocation
		{
			get{ return m_DataSourceLocation;}
			set{ m_DataSourceLocation = value;}
		}

		protected DataSource.LocationType m_DataSourceLocationType;
		[Category("Data Source")]
		public virtual DataSource.LocationType DataSourceLocationType
		{
			get{ return m_DataSourceLocationType;}
			set{ m_DataSourceLocationType = value;}
		}

		protected DataSource.SimulationType m_DataSourceSimulationType;
		[Category("Data Source")]
		public virtual DataSource.SimulationType DataSourceSimulationType
		{
			get{ return m_DataSourceSimulationType;}
			set{ m_DataSourceSimulationType = value;}
		}

		/// <summary>
		/// Compared with Guid ==, hashed with Guid.GetHashCode, and written by Guid.ToString in its
		/// 36-character form, which new Guid(string) reads back exactly.
		/// </summary>
		protected Guid m_ResourceHandle;
		public virtual Guid ResourceHandle
		{
			get{ return m_ResourceHandle;}
			set{ m_ResourceHandle = value;}
		}

		protected double m_VarPreampGain;
		public virtual double VarPreampGain
		{
			get{ return m_VarPreampGain; }
			set{ m_VarPreampGain = value;}
		}

		protected double m_FeElectAttenuation;
		public virtual double FeElectAttenuation
		{
			get{ return m_FeElectAttenuation; }
			set{ m_FeElectAttenuation = value;}
		}

		protected bool m_AutoFeGainMode;
		public virtual bool AutoFeGainMode
		{
			get{ return m_AutoFeGainMode;}
			set{ m_AutoFeGainMode = value;}
		}

		protected double m_AutoFeGain;
		public virtual double AutoFeGain
		{
			get{ return m_AutoFeGain; }
			set{ m_AutoFeGain = value;}
		}

		protected AuxIFOutType m_AuxIFOutType;
		[Category("Aux IF Out")]
		public virtual AuxIFOutType AuxIFOutType
		{
			get{ return m_AuxIFOutType;}
			set{ m_AuxIFOutType = value;}
		}

		protected double m_ArbIFOutFreq;
		[Category("Aux IF Out")]
		public virtual double ArbIFOutFreq
		{
			get{ return m_ArbIFOutFreq; }
			set{ m_ArbIFOutFreq = value;}
		}

		protected AnalogOutType m_AnalogOutType;
		[Category("Screen Video")]
		public virtual AnalogOutType AnalogOutType
		{
			get{ return m_AnalogOutType;}
			set{ m_AnalogOutType = value;}
		}

		protected bool m_LowBandSwitchBypass;
		public virtual bool LowBandSwitchBypass
		{
			get{ return m_LowBandSwitchBypass;}
			set{ m_LowBandSwitchBypass = value;}
		}

		protected bool m_MechanicalAttenuatorBypass;
		public virtual bool MechanicalAttenuatorBypass
		{
			get{ return m_MechanicalAttenuatorBypass;}
			set{ m_MechanicalAttenuatorBypass = value;}
		}

		/// <summary>
		/// A plain int with no range check. int.ToString and int.Parse both use the current
		/// culture, so text written under one culture is read correctly under the same one.
		/// </summary>
		protected int m_BandLock;
		public virtual int BandLock
		{
			get{ return m_BandLock;}
			set{ m_BandLock = value;}
		}

		/// <summary>
		/// May be null. Equals, GetHashCode, ToString and Clone each test it for null before use.
		/// When it is set, equality, hashing and copying are delegated to MixerSetup's own Equals,
		/// GetHashCode and Clone, so how deep a clone goes, and what counts as equal, depends on
		/// that class.
		/// </summary>
		protected PelraRel.SAPhysics.ExternalMixing.MixerSetup m_MixerSetup;
		[Category("ExternalMixing")]
		public virtual PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup
		{
			get{ return m_MixerSetup;}
			set{ m_MixerSetup = value;}
		}

		protected double m_IFGain;
		public virtual double IFGain
		{
			get{ return m_IFGain; }
			set{ m_IFGain = value;}
		}

		protected ExternalReferenceLockBWType m_ExternalReferenceLockBWType;
		public virtual ExternalReferenceLockBWType ExternalReferenceLockBWType
		{
			get{ return m_ExternalReferenceLockBWType;}
			set{ m_ExternalReferenceLockBWType = value;}
		}

		protected bool m_ParkPreselector;
		public virtual bool ParkPreselector
		{
			get{ return m_ParkPreselector;}
			set{ m_ParkPreselector = value;}
		}

		protected double m_PreSelectorOffset;
		public virtual double PreSelectorOffset
		{
			get{ return m_PreSelectorOffset; }
			set{ m_PreSelectorOffset = value;}
		}

		protected bool m_YtfLowNoise;
		public virtual bool YtfLowNoise
		{
			get{ return m_YtfLowNoise;}
			set{ m_YtfLowNoise = value;}
		}

		protected TriggerOutType m_Trigger1Output;
		public virtual TriggerOutType Trigger1Output
		{
			get{ return m_Trigger1Output;}
			set{ m_Trigger1Output = value;}
		}

		protected TriggerOutPolarity m_Trigger1OutputPolarity;
		public virtual TriggerOutPolarity Trigger1OutputPolarity
		{
			get{ return m_Trigger1OutputPolarity;}
			set{ m_Trigger1OutputPolarity = value;}
		}

		protected TriggerOutType m_Trigger2Output;
		public virtual TriggerOutType Trigger2Output
		{
			get{ return m_Trigger2Output;}
			set{ m_Trigger2Output = value;}
		}

		protected TriggerOutPolarity m_Trigger2OutputPolarity;
		public virtual TriggerOutPolarity Trigger2OutputPolarity
		{
			get{ return m_Trigger2OutputPolarity;}
			set{ m_Trigger2OutputPolarity = value;}
		}

		protected bool m_ForceFrameTrigSync;
		public virtual bool ForceFrameTrigSync
		{
			get{ return m_ForceFrameTrigSync;}
			set{ m_ForceFrameTrigSync = value;}
		}

		/// <summary>
		/// Separate from FrameTriggerSync, which has the same type. Each one is compared, written,
		/// parsed and serialized on its own.
		/// </summary>
		protected PeriodTrigSyncSource m_FrameTrigSync;
		public virtual PeriodTrigSyncSource FrameTrigSync
		{
			get{ return m_FrameTrigSync;}
			set{ m_FrameTrigSync = value;}
		}

		protected ParkLOMode m_ParkLO;
		public virtual ParkLOMode ParkLO
		{
			get{ return m_ParkLO;}
			set{ m_ParkLO = value;}
		}

		protected double m_ParkLOFrequency;
		public virtual double ParkLOFrequency
		{
			get{ return m_ParkLOFrequency; }
			set{ m_ParkLOFrequency = value;}
		}

		protected bool m_AutoTriggerMode;
		public virtual bool AutoTriggerMode
		{
			get{ return m_AutoTriggerMode;}
			set{ m_AutoTriggerMode = value;}
		}

		protected double m_AutoTriggerTime;
		public virtual double AutoTriggerTime
		{
			get{ return m_AutoTriggerTime; }
			set{ m_AutoTriggerTime = value;}
		}

		protected double m_IFBW;
		public virtual double IFBW
		{
			get{ return m_IFBW; }
			set{ m_IFBW = value;}
		}

		protected double m_SampleTime;
		public virtual double SampleTime
		{
			get{ return m_SampleTime; }
			set{ m_SampleTime = value;}
		}

		protected ChannelFilterTapMode m_ChannelFilterMode;
		public virtual ChannelFilterTapMode ChannelFilterMode
		{
			get{ return m_ChannelFilterMode;}
			set{ m_ChannelFilterMode = value;}
		}

		protected double m_ChannelFilterAlpha;
		public virtual double ChannelFilterAlpha
		{
			get{ return m_ChannelFilterAlpha; }
			set{ m_ChannelFilterAlpha = value;}
		}

		protected double m_ChannelFilterBandwidth;
		public virtual double ChannelFilterBandwidth
		{
			get{ return m_ChannelFilterBandwidth; }
			set{ m_ChannelFilterBandwidth = value;}
		}

		protected double m_ChannelFilterDelay;
		public virtual double ChannelFilterDelay
		{
			get{ return m_ChannelFilterDelay; }
			set{ m_ChannelFilterDelay = value;}
		}
	
		/// <summary>
		/// Stored apart from m_ChannelFilterTaps, and each text line sets only its own field. For
		/// example, after "ChannelFilterTapCount=5" and "ChannelFilterTaps=1,2" are parsed, the
		/// count is 5 and the array holds 2 values.
		/// </summary>
		protected int m_ChannelFilterTapCount;
		public virtual int ChannelFilterTapCount
		{
			get{ return m_ChannelFilterTapCount;}
			set{ m_ChannelFilterTapCount = value;}
		}

		protected ChannelFilterShapeEnum m_ChannelFilterShape;
		public virtual ChannelFilterShapeEnum ChannelFilterShape
		{
			get{ return m_ChannelFilterShape;}
			set{ m_ChannelFilterShape = value;}
		}

		/// <summary>
		/// The array is stored and returned by reference, so a caller that changes an element also
		/// changes this object's equality and hash. ChannelFilterTapCount is kept separately, and
		/// nothing in this class ties it to the array length.
		/// </summary>
		protected double[] m_ChannelFilterTaps;
		public virtual double[] ChannelFilterTaps
		{
			get{ return m_ChannelFilterTaps;}
			set{ m_ChannelFilterTaps = value;}
		}

		protected RBWType m_FilterShape;
		public virtual RBWType FilterShape
		{
			get{ return m_FilterShape;}
			set{ m_FilterShape = value;}
		}

		protected double m_FrameTrigOffsetOnce;
		public virtual double FrameTrigOffsetOnce
		{
			get{ return m_FrameTrigOffsetOnce; }
			set{ m_FrameTrigOffsetOnce = value;}
		}

		protected double m_FrameTriggerPeriod;
		public virtual double FrameTriggerPeriod
		{
			get{ return m_FrameTriggerPeriod; }
			set{ m_FrameTriggerPeriod = value;}
		}

		protected PeriodTrigSyncSource m_FrameTriggerSync;
		public virtual PeriodTrigSyncSource FrameTriggerSync
		{
			get{ return m_FrameTriggerSync;}
			set{ m_FrameTriggerSync = value;}
		}

		protected double m_FrameTrigSyncGlitchMaskHigh; 
		public virtual double FrameTrigSyncGlitchMaskHigh
		{
			get{ return m_FrameTrigSyncGlitchMaskHigh; }
			set{ m_FrameTrigSyncGlitchMaskHigh = value;}
		}

		protected double m_FrameTrigSyncGlitchMaskLow;
		public virtual double FrameTrigSyncGlitchMaskLow
		{
			get{ return m_FrameTrigSyncGlitchMaskLow; }
			set{ m_FrameTrigSyncGlitchMaskLow = value;}
		}

		protected SyncConfig m_SyncRoute;
		public virtual SyncConfig SyncRoute
		{
			get{ return m_SyncRoute;}
			set{ m_SyncRoute = value;}
		}

		protected bool m_SetupOnly;
		public virtual bool SetupOnly
		{
			get{ return m_SetupOnly;}
			set{ m_SetupOnly = value;}
		}
		
		protected bool m_EnableAuxTriggerDelay;
		public virtual bool EnableAuxTriggerDelay
		{
			get { return m_EnableAuxTriggerDelay; }
			set { m_EnableAuxTriggerDelay = value; }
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

		/// <summary>
		/// May be null. Of the methods here, only GetObjectData changes it, by copying this
		/// object's Algorithm into it before storing it. Equals, ToString and Clone read it without
		/// altering it.
		/// </summary>
		protected PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup m_FrequencyMaskTriggerSetup;
		public virtual PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
		{
			get { return m_FrequencyMaskTriggerSetup; }
			set { m_FrequencyMaskTriggerSetup = value; }
		}

		/// <summary>
		/// Kept apart from the double TriggerDelay. Nothing in this class derives one value from
		/// the other, and each is compared, written, parsed and serialized independently.
		/// </summary>
		protected int m_TriggerDelayPoints;
		public virtual int TriggerDelayPoints
		{
			get { return m_TriggerDelayPoints; }
			set { m_TriggerDelayPoints = value; }
		}
		
		protected TriggerTimeQualificationCriteria m_TriggerTimeQualificationCriterion;
		public virtual TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
		{
			get { return m_TriggerTimeQualificationCriterion; }
			set { m_TriggerTimeQualificationCriterion = value; }
		}

		protected double m_TriggerTimeQualifyDuration1;
		public virtual double TriggerTimeQualifyDuration1
		{
			get { return m_TriggerTimeQualifyDuration1; }
			set { m_TriggerTimeQualifyDuration1 = value; }
		}

		protected double m_TriggerTimeQualifyDuration2;
		public virtual double TriggerTimeQualifyDuration2
		{
			get { return m_TriggerTimeQualifyDuration2; }
			set { m_TriggerTimeQualifyDuration2 = value; }
		}

		protected double m_AmplitudeScale;
		[Category("RTSA")]
		public virtual double AmplitudeScale
		{
			get { return m_AmplitudeScale; }
			set { m_AmplitudeScale = value; }
		}

		protected double m_AmplitudeOffset;
		[Category("RTSA")]
		public virtual double AmplitudeOffset
		{
			get { return m_AmplitudeOffset; }
			set { m_AmplitudeOffset = value; }
		}

		protected PelraRel.SAPhysics.RealTimeSA.FFTWindowType m_FFTWindow;
		[Category("RTSA")]
		public virtual PelraRel.SAPhysics.RealTimeSA.FFTWindowType FFTWindow
		{
			get { return m_FFTWindow; }
			set { m_FFTWindow = value; }
		}

		protected int m_FFTWindowLength;
		[Category("RTSA")]
		public virtual int FFTWindowLength
		{
			get { return m_FFTWindowLength; }
			set { m_FFTWindowLength = value; }
		}

		protected bool m_FFTOverlapEnabled;
		[Category("RTSA")]
		public virtual bool FFTOverlapEnabled
		{
			get { return m_FFTOverlapEnabled; }
			set { m_FFTOverlapEnabled = value; }
		}

		protected int m_FFTOverlapPoints;
		[Category("RTSA")]
		public virtual int FFTOverlapPoints
		{
			get { return m_FFTOverlapPoints; }
			set { m_FFTOverlapPoints = value; }
		}

		protected DetectorMode m_DetectorMode;
		[Category("RTSA")]
		public virtual DetectorMode DetectorMode
		{
			get { return m_DetectorMode; }
			set { m_DetectorMode = value; }
		}

		#region Interface Implementation

		/// <summary>
		/// Goes through the static Equals, so two nulls are equal and a null on only one side is
		/// not.
		/// </summary>
		public static bool operator ==(SweptSpectrogramParameters obj1, SweptSpectrogramParameters obj2)
		{
			return Equals(obj1, obj2);
		}

		/// <summary>
		/// Defined as the negation of ==, so the two operators always agree.
		/// </summary>
		public static bool operator !=(SweptSpectrogramParameters obj1, SweptSpectrogramParameters obj2)
		{
			return !(obj1==obj2);
		}
		
		/// <summary>
		/// The parameters are typed object, so `o == null` here is a reference test and does not
		/// re-enter the overloaded operator. The == operator relies on this to avoid endless
		/// recursion. Null equals only null, two instances of this class go to the field-by-field
		/// Equals, and any other pair falls back to o.Equals(o2).
		/// </summary>
		public static bool Equals(object o, object o2)
		{
			// When o is not null and is not of this class, o.Equals(o2) decides, so the result
			// follows o's own type. For example, with o a string and o2 null, the result is false.
			if (o == null) return o2 == null;
			else if (o is SweptSpectrogramParameters && o2 is SweptSpectrogramParameters)
				return ((SweptSpectrogramParameters)o).Equals((SweptSpectrogramParameters)o2);
			else
				return o.Equals(o2);
		}

		/// <summary>
		/// Compares only the fields declared in this class. base.Equals is not called, so
		/// base-class state does not take part. Any subclass instance passes the type test and is
		/// compared on these fields alone. Doubles use ==, so a NaN in any double field makes an
		/// object unequal even to itself, while 0.0 equals -0.0.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			SweptSpectrogramParameters s = obj as SweptSpectrogramParameters;

			// s is null exactly when obj is null or of another type, so these two tests guard
			// every use of s below.
			if (obj == null)
				return false;
			if (!(obj is SweptSpectrogramParameters))
				return false;

			// &= does not short-circuit, so every comparison runs even after a mismatch, and only
			// the tap checks below return early. A setting added to this class needs a line here
			// and in GetHashCode, ToString and ParsePropertyFromString. It also needs a copy step
			// in Clone if it is a reference type, plus matching lines in both serialization
			// methods.
			bool ret = true;
			// Each double is compared exactly, so 1.0 and 1.0000000000000002 are unequal even
			// though they differ only in the last bit.
			ret &= CenterFrequency == s.CenterFrequency;
			ret &= DCCoupled == s.DCCoupled;
			ret &= ElecAttenuation == s.ElecAttenuation;
			ret &= ElecAttBypass == s.ElecAttBypass;
			ret &= LOMode == s.LOMode;
			ret &= MechAttenuation == s.MechAttenuation;
			ret &= SignalInput == s.SignalInput;
			ret &= Span == s.Span;
			ret &= SweepTime == s.SweepTime;
			ret &= TriggerDelay == s.TriggerDelay;
			ret &= TriggerDelayMode == s.TriggerDelayMode;
			ret &= TriggerGlitchMaskHigh == s.TriggerGlitchMaskHigh;
			ret &= TriggerGlitchMaskLow == s.TriggerGlitchMaskLow;
			ret &= TriggerHoldoff == s.TriggerHoldoff;
			ret &= TriggerHoldoffMode == s.TriggerHoldoffMode;
			ret &= TriggerLevel == s.TriggerLevel;
			ret &= TriggerSlope == s.TriggerSlope;
			ret &= TriggerSource == s.TriggerSource;
			ret &= PreAmpMode == s.PreAmpMode;
			ret &= UsePreSelector == s.UsePreSelector;
			ret &= FrequencyReferenceSource == s.FrequencyReferenceSource;
			ret &= ExternalReferenceFrequency == s.ExternalReferenceFrequency;
			ret &= SweepAccuracyMode == s.SweepAccuracyMode;
			// string == compares ordinally and accepts null, so two null locations are equal, and
			// a null location never equals an empty one.
			ret &= DataSourceLocation == s.DataSourceLocation;
			ret &= DataSourceLocationType == s.DataSourceLocationType;
			ret &= DataSourceSimulationType == s.DataSourceSimulationType;
			ret &= ResourceHandle == s.ResourceHandle;
			ret &= VarPreampGain == s.VarPreampGain;
			ret &= FeElectAttenuation == s.FeElectAttenuation;
			ret &= AutoFeGainMode == s.AutoFeGainMode;
			ret &= AutoFeGain == s.AutoFeGain;
			ret &= AuxIFOutType == s.AuxIFOutType;
			ret &= ArbIFOutFreq == s.ArbIFOutFreq;
			ret &= AnalogOutType == s.AnalogOutType;
			ret &= LowBandSwitchBypass == s.LowBandSwitchBypass;
			ret &= MechanicalAttenuatorBypass == s.MechanicalAttenuatorBypass;
			ret &= BandLock == s.BandLock;
			// When this side is null, the result is true only if the other side is also null. When
			// this side is set, MixerSetup.Equals decides, and that includes the case where the
			// other side is null.
			ret &= MixerSetup != null ? MixerSetup.Equals(s.MixerSetup) : s.MixerSetup == null;
			ret &= IFGain == s.IFGain;
			ret &= ExternalReferenceLockBWType == s.ExternalReferenceLockBWType;
			ret &= ParkPreselector == s.ParkPreselector;
			ret &= PreSelectorOffset == s.PreSelectorOffset;
			ret &= YtfLowNoise == s.YtfLowNoise;
			ret &= Trigger1Output == s.Trigger1Output;
			ret &= Trigger1OutputPolarity == s.Trigger1OutputPolarity;
			ret &= Trigger2Output == s.Trigger2Output;
			ret &= Trigger2OutputPolarity == s.Trigger2OutputPolarity;
			ret &= ForceFrameTrigSync == s.ForceFrameTrigSync;
			ret &= FrameTrigSync == s.FrameTrigSync;
			ret &= ParkLO == s.ParkLO;
			ret &= ParkLOFrequency == s.ParkLOFrequency;
			ret &= AutoTriggerMode == s.AutoTriggerMode;
			ret &= AutoTriggerTime == s.AutoTriggerTime;
			ret &= IFBW == s.IFBW;
			ret &= SampleTime == s.SampleTime;
			ret &= ChannelFilterMode == s.ChannelFilterMode;	
			ret &= ChannelFilterAlpha == s.ChannelFilterAlpha;
			ret &= ChannelFilterBandwidth == s.ChannelFilterBandwidth;
			ret &= ChannelFilterDelay == s.ChannelFilterDelay;
			// The count is compared as a value in its own right and is not derived from the array.
			// Two objects with identical taps but different counts are therefore unequal.
			ret &= ChannelFilterTapCount == s.ChannelFilterTapCount;
			ret &= ChannelFilterShape == s.ChannelFilterShape;
			// If the taps are null on one side only, or their lengths differ, the method returns
			// false at once without checking the remaining fields. Otherwise each element is
			// compared exactly.
			if ((ChannelFilterTaps == null && s.ChannelFilterTaps != null) ||
				(ChannelFilterTaps != null && s.ChannelFilterTaps == null))
			{
				return false;
			}
			else if (ChannelFilterTaps != null && ChannelFilterTaps.Length != s.ChannelFilterTaps.Length)
				return false;
			else
			{
				// Reached only when both arrays are null, or both are non-null with equal length.
				// Two nulls add nothing, so they count as equal.
				if (ChannelFilterTaps != null)
				{
					for (int i = 0; i < ChannelFilterTaps.Length; i++)
					{
						// Element i is compared only with element i, so {1, 2} and {2, 1} are
						// unequal even though GetHashCode gives them the same hash. A NaN tap
						// makes the objects unequal, even when compared with the same array.
						ret &= ChannelFilterTaps[i] == s.ChannelFilterTaps[i];
					}
				}
			}
			// Comparison resumes with the settings declared after the taps, so reaching this point
			// means the taps were equal or both null.
			ret &= FilterShape == s.FilterShape;
			ret &= FrameTrigOffsetOnce == s.FrameTrigOffsetOnce;
			ret &= FrameTriggerPeriod == s.FrameTriggerPeriod;
			ret &= FrameTriggerSync == s.FrameTriggerSync;
			ret &= FrameTrigSyncGlitchMaskHigh == s.FrameTrigSyncGlitchMaskHigh;
			ret &= FrameTrigSyncGlitchMaskLow == s.FrameTrigSyncGlitchMaskLow;
			ret &= SyncRoute == s.SyncRoute;
			ret &= SetupOnly == s.SetupOnly;
			ret &= EnableAuxTriggerDelay == s.EnableAuxTriggerDelay;
			ret &= RelativeWBBurstTrigger == s.RelativeWBBurstTrigger;
			ret &= RelativeWBBurstTriggerPeakHoldTime == s.RelativeWBBurstTriggerPeakHoldTime;
			// Same null rule as for MixerSetup: null equals only null, and otherwise
			// FrequencyMaskTriggerSetup.Equals decides.
			ret &= FrequencyMaskTriggerSetup != null ? FrequencyMaskTriggerSetup.Equals(s.FrequencyMaskTriggerSetup) : s.FrequencyMaskTriggerSetup == null;
			ret &= TriggerDelayPoints == s.TriggerDelayPoints;
			ret &= TriggerTimeQualificationCriterion == s.TriggerTimeQualificationCriterion;
			ret &= TriggerTimeQualifyDuration1 == s.TriggerTimeQualifyDuration1;
			ret &= TriggerTimeQualifyDuration2 == s.TriggerTimeQualifyDuration2;
			ret &= AmplitudeScale == s.AmplitudeScale;
			ret &= AmplitudeOffset == s.AmplitudeOffset;
			ret &= FFTWindow == s.FFTWindow;
			ret &= FFTWindowLength == s.FFTWindowLength;
			ret &= FFTOverlapEnabled == s.FFTOverlapEnabled;
			ret &= FFTOverlapPoints == s.FFTOverlapPoints;
			ret &= DetectorMode == s.DetectorMode;
			// True only if every &= step above left it true.
			return ret;
		}

		/// <summary>
		/// Combines the hashes of the fields by XOR, so field order does not affect the result.
		/// Equal contributions cancel: two bool fields that are both true add 1 ^ 1 = 0, and taps
		/// {0.5, 0.5} add nothing.
		/// </summary>
		public override int GetHashCode()
		{
			// Reads the same settings, in the same order, as Equals. A setting added to one method
			// must also go into the other, or objects that Equals calls equal could hash
			// differently.
			int ret = 0;
			ret ^= CenterFrequency.GetHashCode();
			ret ^= DCCoupled.GetHashCode();
			ret ^= ElecAttenuation.GetHashCode();
			ret ^= ElecAttBypass.GetHashCode();
			ret ^= LOMode.GetHashCode();
			ret ^= MechAttenuation.GetHashCode();
			ret ^= SignalInput.GetHashCode();
			ret ^= Span.GetHashCode();
			ret ^= SweepTime.GetHashCode();
			ret ^= TriggerDelay.GetHashCode();
			ret ^= TriggerDelayMode.GetHashCode();
			ret ^= TriggerGlitchMaskHigh.GetHashCode();
			ret ^= TriggerGlitchMaskLow.GetHashCode();
			ret ^= TriggerHoldoff.GetHashCode();
			ret ^= TriggerHoldoffMode.GetHashCode();
			ret ^= TriggerLevel.GetHashCode();
			ret ^= TriggerSlope.GetHashCode();
			ret ^= TriggerSource.GetHashCode();
			ret ^= PreAmpMode.GetHashCode();
			ret ^= UsePreSelector.GetHashCode();
			ret ^= FrequencyReferenceSource.GetHashCode();
			ret ^= ExternalReferenceFrequency.GetHashCode();
			ret ^= SweepAccuracyMode.GetHashCode();
			// A null location contributes nothing to the hash.
			if (DataSourceLocation != null)
			{
				ret ^= DataSourceLocation.GetHashCode();
			}
			ret ^= DataSourceLocationType.GetHashCode();
			ret ^= DataSourceSimulationType.GetHashCode();
			ret ^= ResourceHandle.GetHashCode();
			ret ^= VarPreampGain.GetHashCode();
			ret ^= FeElectAttenuation.GetHashCode();
			ret ^= AutoFeGainMode.GetHashCode();
			ret ^= AutoFeGain.GetHashCode();
			ret ^= AuxIFOutType.GetHashCode();
			ret ^= ArbIFOutFreq.GetHashCode();
			ret ^= AnalogOutType.GetHashCode();
			ret ^= LowBandSwitchBypass.GetHashCode();
			ret ^= MechanicalAttenuatorBypass.GetHashCode();
			ret ^= BandLock.GetHashCode();
			// A null MixerSetup adds nothing, so it hashes the same as a setup whose own hash is
			// 0.
			if (MixerSetup != null) ret ^= MixerSetup.GetHashCode();
			ret ^= IFGain.GetHashCode();
			ret ^= ExternalReferenceLockBWType.GetHashCode();
			ret ^= ParkPreselector.GetHashCode();
			ret ^= PreSelectorOffset.GetHashCode();
			ret ^= YtfLowNoise.GetHashCode();
			ret ^= Trigger1Output.GetHashCode();
			ret ^= Trigger1OutputPolarity.GetHashCode();
			ret ^= Trigger2Output.GetHashCode();
			ret ^= Trigger2OutputPolarity.GetHashCode();
			ret ^= ForceFrameTrigSync.GetHashCode();
			ret ^= FrameTrigSync.GetHashCode();
			ret ^= ParkLO.GetHashCode();
			ret ^= ParkLOFrequency.GetHashCode();
			ret ^= AutoTriggerMode.GetHashCode();
			ret ^= AutoTriggerTime.GetHashCode();
			ret ^= IFBW.GetHashCode();
			ret ^= SampleTime.GetHashCode();
			ret ^= ChannelFilterMode.GetHashCode();
			ret ^= ChannelFilterAlpha.GetHashCode();
			ret ^= ChannelFilterBandwidth.GetHashCode();
			ret ^= ChannelFilterDelay.GetHashCode();
			ret ^= ChannelFilterTapCount.GetHashCode();
			ret ^= ChannelFilterShape.GetHashCode();
			// XOR ignores order, so {1, 2} and {2, 1} hash alike. An empty array runs the loop
			// zero times and hashes the same as null, although Equals treats null and empty as
			// different.
			if (ChannelFilterTaps != null)
			{
				for (int i = 0; i < ChannelFilterTaps.Length; i++)
				{
					ret ^= ChannelFilterTaps[i].GetHashCode();
				}
			}
			ret ^= FilterShape.GetHashCode();
			ret ^= FrameTrigOffsetOnce.GetHashCode();
			ret ^= FrameTriggerPeriod.GetHashCode();
			ret ^= FrameTriggerSync.GetHashCode();
			ret ^= FrameTrigSyncGlitchMaskHigh.GetHashCode();
			ret ^= FrameTrigSyncGlitchMaskLow.GetHashCode();
			ret ^= SyncRoute.GetHashCode();
			ret ^= SetupOnly.GetHashCode();
			ret ^= EnableAuxTriggerDelay.GetHashCode();
			ret ^= RelativeWBBurstTrigger.GetHashCode();
			ret ^= RelativeWBBurstTriggerPeakHoldTime.GetHashCode();
			if (FrequencyMaskTriggerSetup != null) ret ^= FrequencyMaskTriggerSetup.GetHashCode();
			ret ^= TriggerDelayPoints.GetHashCode();
			ret ^= TriggerTimeQualificationCriterion.GetHashCode();
			ret ^= TriggerTimeQualifyDuration1.GetHashCode();
			ret ^= TriggerTimeQualifyDuration2.GetHashCode();
			ret ^= AmplitudeScale.GetHashCode();
			ret ^= AmplitudeOffset.GetHashCode();
			ret ^= FFTWindow.GetHashCode();
			ret ^= FFTWindowLength.GetHashCode();
			ret ^= FFTOverlapEnabled.GetHashCode();
			ret ^= FFTOverlapPoints.GetHashCode();
			ret ^= DetectorMode.GetHashCode();
			return ret;
		}

		/// <summary>
		/// Applies one "name=value" entry in the form ToString produces. Names must match exactly,
		/// case included. An unknown name is ignored without error. Bad text makes the framework
		/// parser throw (FormatException, OverflowException or ArgumentException) and leaves that
		/// property unchanged. Numbers parse in the current culture, as ToString writes them, so
		/// text must be read under the culture it was written in.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			// Two-argument string.Compare is culture-sensitive and case-sensitive. A null name
			// compares below every string, so it matches no branch and the call does nothing.
			// Names are tried in declaration order until one matches.
			if (string.Compare(name, "CenterFrequency") == 0)
			{
				// A null val makes double.Parse throw ArgumentNullException before the property is
				// assigned.
				this.CenterFrequency = double.Parse(val);
			}
			else if (string.Compare(name, "DCCoupled") == 0)
			{
				this.DCCoupled = bool.Parse(val);
			}
			else if (string.Compare(name, "ElecAttenuation") == 0)
			{
				this.ElecAttenuation = double.Parse(val);
			}
			else if (string.Compare(name, "ElecAttBypass") == 0)
			{
				this.ElecAttBypass = bool.Parse(val);
			}
			else if (string.Compare(name, "LOMode") == 0)
			{
				// Enum.Parse accepts either a member name or a number, and is case-sensitive. It
				// also accepts a number that has no named member.
				this.LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
			}
			else if (string.Compare(name, "MechAttenuation") == 0)
			{
				this.MechAttenuation = double.Parse(val);
			}
			else if (string.Compare(name, "SignalInput") == 0)
			{
				// Like every enum branch, Enum.Parse ignores white space around the name, and it
				// accepts several names separated by commas, which it combines bitwise.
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
			else if (string.Compare(name, "PreAmpMode") == 0)
			{
				this.PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
			}
			else if (string.Compare(name, "UsePreSelector") == 0)
			{
				this.UsePreSelector = bool.Parse(val);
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
			else if (string.Compare(name, "DataSourceLocation") == 0)
			{
				// Null and empty both become null, matching ToString, which writes null as an
				// empty value. An empty-string location therefore reads back as null.
				if (val == null || val.Length == 0)
				{
					this.DataSourceLocation = null;
				}
				else
				{
					this.DataSourceLocation = val;
				}
			}
			else if (string.Compare(name, "DataSourceLocationType") == 0)
			{
				this.DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
			}
			else if (string.Compare(name, "DataSourceSimulationType") == 0)
			{
				this.DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
			}
			else if (string.Compare(name, "ResourceHandle") == 0)
			{
				// new Guid throws FormatException unless val is in a recognised Guid format.
				// ToString writes the hyphenated default form, which it accepts.
				this.ResourceHandle = new Guid(val);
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
			else if (string.Compare(name, "LowBandSwitchBypass") == 0)
			{
				this.LowBandSwitchBypass = bool.Parse(val);
			}
			else if (string.Compare(name, "MechanicalAttenuatorBypass") == 0)
			{
				this.MechanicalAttenuatorBypass = bool.Parse(val);
			}
			else if (string.Compare(name, "BandLock") == 0)
			{
				// int.Parse throws OverflowException for values outside the Int32 range.
				this.BandLock = int.Parse(val);
			}
			else if (string.Compare(name, "MixerSetup") == 0)
			{
				// The value is still in the flattened form from ToString, using '&', '|' and '%'.
				this.MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
			}
			else if (string.Compare(name, "IFGain") == 0)
			{
				this.IFGain = double.Parse(val);
			}
			else if (string.Compare(name, "ExternalReferenceLockBWType") == 0)
			{
				this.ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
			}
			else if (string.Compare(name, "ParkPreselector") == 0)
			{
				this.ParkPreselector = bool.Parse(val);
			}
			else if (string.Compare(name, "PreSelectorOffset") == 0)
			{
				this.PreSelectorOffset = double.Parse(val);
			}
			else if (string.Compare(name, "YtfLowNoise") == 0)
			{
				this.YtfLowNoise = bool.Parse(val);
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
			else if (string.Compare(name, "ForceFrameTrigSync") == 0)
			{
				this.ForceFrameTrigSync = bool.Parse(val);
			}
			else if (string.Compare(name, "FrameTrigSync") == 0)
			{
				this.FrameTrigSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
			}
			else if (string.Compare(name, "ParkLO") == 0)
			{
				this.ParkLO = (ParkLOMode)Enum.Parse(typeof(ParkLOMode), val);
			}
			else if (string.Compare(name, "ParkLOFrequency") == 0)
			{
				this.ParkLOFrequency = double.Parse(val);
			}
			else if (string.Compare(name, "AutoTriggerMode") == 0)
			{
				this.AutoTriggerMode = bool.Parse(val);
			}
			else if (string.Compare(name, "AutoTriggerTime") == 0)
			{
				this.AutoTriggerTime = double.Parse(val);
			}
			else if (string.Compare(name, "IFBW") == 0)
			{
				this.IFBW = double.Parse(val);
			}
			else if (string.Compare(name, "SampleTime") == 0)
			{
				this.SampleTime = double.Parse(val);
			}
			else if (string.Compare(name, "ChannelFilterMode") == 0)
			{
				this.ChannelFilterMode = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), val);
			}
			else if (string.Compare(name, "ChannelFilterAlpha") == 0)
			{
				this.ChannelFilterAlpha = double.Parse(val);
			}
			else if (string.Compare(name, "ChannelFilterBandwidth") == 0)
			{
				this.ChannelFilterBandwidth = double.Parse(val);
			}
			else if (string.Compare(name, "ChannelFilterDelay") == 0)
			{
				this.ChannelFilterDelay = double.Parse(val);
			}
			else if (string.Compare(name, "ChannelFilterTapCount") == 0)
			{
				this.ChannelFilterTapCount = int.Parse(val);
			}
			else if (string.Compare(name, "ChannelFilterShape") == 0)
			{
				this.ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), val);
			}
			else if (string.Compare(name, "ChannelFilterTaps") == 0)
			{
				// Blank or whitespace-only text means no taps, so the array becomes null. An empty
				// array is also written as "ChannelFilterTaps=", so it reads back as null. A null
				// val throws here, whereas DataSourceLocation accepts null.
				if (val.Trim() == String.Empty)
				{
					ChannelFilterTaps = null;
				}
				else
				{
					// Taps are comma separated, matching ToString, and each part is parsed in the
					// invariant culture. If a part is malformed, double.Parse throws after the
					// earlier entries have already been written into the array.
					string[] parts = val.Split(',');
					// An existing array of the same length is overwritten in place, so any other
					// holder of that array reference sees the new taps. A different length gets a
					// fresh array.
					if (ChannelFilterTaps == null || ChannelFilterTaps.Length != parts.Length)
					{
						// The fresh array is assigned through the property. The loop below reads
						// the property back, so the array being filled is the one now held.
						ChannelFilterTaps = new double[parts.Length];
					}
					// Example: "0.25,-0.5" splits into two parts and fills indices 0 and 1.
					// "0.25," yields an empty second part, so double.Parse throws FormatException
					// after index 0 has already been written. double.Parse allows white space
					// around a part.
					for (int i = 0; i < ChannelFilterTaps.Length; i++)
					{
						// Invariant culture here matches the invariant formatting of taps in
						// ToString. '.' is therefore always the decimal point, and ',' can only
						// separate taps.
						ChannelFilterTaps[i] = double.Parse(parts[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if (string.Compare(name, "FilterShape") == 0)
			{
				this.FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);
			}
			else if (string.Compare(name, "FrameTrigOffsetOnce") == 0)
			{
				this.FrameTrigOffsetOnce = double.Parse(val);
			}
			else if (string.Compare(name, "FrameTriggerPeriod") == 0)
			{
				this.FrameTriggerPeriod = double.Parse(val);
			}
			else if (string.Compare(name, "FrameTriggerSync") == 0)
			{
				// This branch and FrameTrigSync parse the same enum type. Because names match
				// exactly, each line reaches only its own field, and the other field keeps its
				// value.
				this.FrameTriggerSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
			}
			else if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
			{
				this.FrameTrigSyncGlitchMaskHigh = double.Parse(val);
			}
			else if (string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
			{
				this.FrameTrigSyncGlitchMaskLow = double.Parse(val);
			}
			else if (string.Compare(name, "SyncRoute") == 0)
			{
				this.SyncRoute = (SyncConfig)Enum.Parse(typeof(SyncConfig), val);
			}
			else if (string.Compare(name, "SetupOnly") == 0)
			{
				this.SetupOnly = bool.Parse(val);
			}
			else if (string.Compare(name, "EnableAuxTriggerDelay") == 0)
			{
				this.EnableAuxTriggerDelay = bool.Parse(val);
			}
			else if (string.Compare(name, "RelativeWBBurstTrigger") == 0)
			{
				this.RelativeWBBurstTrigger = bool.Parse(val);
			}
			else if (string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
			{
				this.RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);
			}
			else if (string.Compare(name, "FrequencyMaskTriggerSetup") == 0)
			{
				// Each read of this name replaces the setup with a fresh instance, so properties
				// set earlier on the old setup are lost. Empty text still gives a non-null,
				// default-built setup, because "".Split('|') yields one empty item and that item
				// fails the match. A null setup is written as "FrequencyMaskTriggerSetup=", so it
				// reads back as a default instance, not as null.
				this.FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
				// Undoes the flattening done in ToString: '|' separates the nested lines and '&'
				// stands for each nested '='.
				string[] treePart = val.Split('|');
				// The fresh setup is stored before this loop runs. An exception from a nested
				// parse therefore leaves this object holding a partly filled setup, and the
				// previous setup is already replaced.
				foreach (string item in treePart)
				{
					// The greedy name group takes everything up to the last '&'. For example,
					// "A&B&C" gives name "A&B" and value "C". An item with no '&', such as an
					// empty one from a trailing '|', fails the match and is skipped.
					Regex rex = new Regex(@"(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);
					Match m = rex.Match(item);
					if (m.Success)
					{
						// Every '%' becomes a comma, including a '%' that was already in the
						// nested text before flattening. Example: the item "X&1%5" gives name "X"
						// and value "1,5".
						string propertyName = m.Result("${name}");
						// Commas were written as '%' so they would not clash with the outer
						// format. They are turned back into commas before the nested parse.
						string propertyValue = m.Result("${value}").Replace("%", ",");
						// The name is passed exactly as matched. Whether an unknown or misspelled
						// name is ignored or rejected is up to the nested ParsePropertyFromString.
						FrequencyMaskTriggerSetup.ParsePropertyFromString(propertyName, propertyValue);
					}
				}
			}
			else if (string.Compare(name, "TriggerDelayPoints") == 0)
			{
				this.TriggerDelayPoints = int.Parse(val);
			}
			else if (string.Compare(name, "TriggerTimeQualificationCriterion") == 0)
			{
				this.TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria), val);
			}
			else if (string.Compare(name, "TriggerTimeQualifyDuration1") == 0)
			{
				this.TriggerTimeQualifyDuration1 = double.Parse(val);
			}
			else if (string.Compare(name, "TriggerTimeQualifyDuration2") == 0)
			{
				this.TriggerTimeQualifyDuration2 = double.Parse(val);
			}
			else if (string.Compare(name, "AmplitudeScale") == 0)
			{
				this.AmplitudeScale = double.Parse(val);
			}
			else if (string.Compare(name, "AmplitudeOffset") == 0)
			{
				this.AmplitudeOffset = double.Parse(val);
			}
			else if (string.Compare(name, "FFTWindow") == 0)
			{
				this.FFTWindow = (PelraRel.SAPhysics.RealTimeSA.FFTWindowType)Enum.Parse(typeof(PelraRel.SAPhysics.RealTimeSA.FFTWindowType), val);
			}
			else if (string.Compare(name, "FFTWindowLength") == 0)
			{
				this.FFTWindowLength = int.Parse(val);
			}
			else if (string.Compare(name, "FFTOverlapEnabled") == 0)
			{
				this.FFTOverlapEnabled = bool.Parse(val);
			}
			else if (string.Compare(name, "FFTOverlapPoints") == 0)
			{
				this.FFTOverlapPoints = int.Parse(val);
			}
			else if (string.Compare(name, "DetectorMode") == 0)
			{
				this.DetectorMode = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
			}
		}

		/// <summary>
		/// Writes one "Name=value" line per property, using the same names ParsePropertyFromString
		/// accepts and current-culture number formatting. Default double formatting keeps 15
		/// significant digits. For example, 0.1 + 0.2 (0.30000000000000004) is written as "0.3", so
		/// an object parsed back from this text may not Equal this one.
		/// </summary>
		public override string ToString()
		{
			// AppendLine ends each line with Environment.NewLine, the same separator that the
			// flattening below replaces with '|' inside the nested setups' text.
			StringBuilder r = new StringBuilder();

			// Lines follow the field declaration order. ParsePropertyFromString accepts them in
			// any order, and when a name appears twice the later line overwrites the earlier one.
			r.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
			r.AppendLine("DCCoupled=" + DCCoupled.ToString());
			r.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
			r.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString());
			r.AppendLine("LOMode=" + LOMode.ToString());
			r.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
			r.AppendLine("SignalInput=" + SignalInput.ToString());
			r.AppendLine("Span=" + Span.ToString());
			r.AppendLine("SweepTime=" + SweepTime.ToString());
			r.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
			r.AppendLine("TriggerDelayMode=" + TriggerDelayMode.ToString());
			r.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
			r.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
			r.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
			r.AppendLine("TriggerHoldoffMode=" + TriggerHoldoffMode.ToString());
			r.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
			r.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
			r.AppendLine("TriggerSource=" + TriggerSource.ToString());
			r.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
			r.AppendLine("UsePreSelector=" + UsePreSelector.ToString());
			r.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
			r.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
			r.AppendLine("SweepAccuracyMode=" + SweepAccuracyMode.ToString());
			// Null is written as an empty value, and the parser maps empty back to null.
			if (DataSourceLocation == null)
			{
				r.AppendLine("DataSourceLocation=");
			}
			else
			{
				r.AppendLine("DataSourceLocation=" + DataSourceLocation.ToString());
			}
			r.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
			r.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());
			r.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
			r.AppendLine("VarPreampGain=" + VarPreampGain.ToString());
			r.AppendLine("FeElectAttenuation=" + FeElectAttenuation.ToString());
			r.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
			r.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
			r.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
			r.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
			r.AppendLine("AnalogOutType=" + AnalogOutType.ToString());
			r.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
			r.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
			r.AppendLine("BandLock=" + BandLock.ToString());
			// Example of the flattening below: nested text "A=1", a newline, "B=2,3" and a newline
			// becomes "A&1|B&2%3|" on the single MixerSetup line. A null setup writes an empty
			// value, and what MixerSetup.Parse makes of an empty value decides what the parsed
			// copy holds.
			if (MixerSetup == null)
			{
				r.AppendLine("MixerSetup=");
			}
			else
			{
				// The nested text is flattened onto this one line. '=' becomes '&', so the line
				// keeps a single '='; newlines become '|'; commas become '%'. For MixerSetup the
				// encoded text is later passed to MixerSetup.Parse unchanged.
				r.AppendLine("MixerSetup=" + MixerSetup.ToString().
					Replace("=", "&").
					Replace(Environment.NewLine, "|").
					Replace(",", "%"));
			}
			r.AppendLine("IFGain=" + IFGain.ToString());
			r.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
			r.AppendLine("ParkPreselector=" + ParkPreselector.ToString());
			r.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString());
			r.AppendLine("YtfLowNoise=" + YtfLowNoise.ToString());
			r.AppendLine("Trigger1Output=" + Trigger1Output.ToString());
			r.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());
			r.AppendLine("Trigger2Output=" + Trigger2Output.ToString());
			r.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());
			r.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString());
			r.AppendLine("FrameTrigSync=" + FrameTrigSync.ToString());
			r.AppendLine("ParkLO=" + ParkLO.ToString());
			r.AppendLine("ParkLOFrequency=" + ParkLOFrequency.ToString());
			r.AppendLine("AutoTriggerMode=" + AutoTriggerMode.ToString());
			r.AppendLine("AutoTriggerTime=" + AutoTriggerTime.ToString());
			r.AppendLine("IFBW=" + IFBW.ToString());
			r.AppendLine("SampleTime=" + SampleTime.ToString());
			r.AppendLine("ChannelFilterMode=" + ChannelFilterMode.ToString());
			r.AppendLine("ChannelFilterAlpha=" + ChannelFilterAlpha.ToString());
			r.AppendLine("ChannelFilterBandwidth=" + ChannelFilterBandwidth.ToString());
			r.AppendLine("ChannelFilterDelay=" + ChannelFilterDelay.ToString());
			r.AppendLine("ChannelFilterTapCount=" + ChannelFilterTapCount.ToString());
			r.AppendLine("ChannelFilterShape=" + ChannelFilterShape.ToString());
			if (ChannelFilterTaps == null)
			{
				r.AppendLine("ChannelFilterTaps=");
			}
			else
			{
				// Writes the taps comma separated on one line; for example, {0.25, -0.5} gives
				// "ChannelFilterTaps=0.25,-0.5". An empty array writes "ChannelFilterTaps="
				// exactly like null does.
				r.Append("ChannelFilterTaps=");
				for (int i = 0; i < ChannelFilterTaps.Length; i++)
				{
					// Taps use the invariant culture because ',' is the tap separator. A
					// current-culture value such as "0,25" would split into two taps when parsed.
					r.Append((i > 0 ? "," : "") + ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
				}
				// Ends the taps line that was started with Append.
				r.AppendLine(""); 
			}
			
			r.AppendLine("FilterShape=" + FilterShape.ToString());
			r.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString());
			r.AppendLine("FrameTriggerPeriod=" + FrameTriggerPeriod.ToString());
			r.AppendLine("FrameTriggerSync=" + FrameTriggerSync.ToString());
			r.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
			r.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
			r.AppendLine("SyncRoute=" + SyncRoute.ToString());
			r.AppendLine("SetupOnly=" + SetupOnly.ToString());
			r.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay.ToString());
			r.AppendLine("RelativeWBBurstTrigger=" + RelativeWBBurstTrigger.ToString());
			r.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + RelativeWBBurstTriggerPeakHoldTime.ToString());
			if (FrequencyMaskTriggerSetup == null)
			{
				r.AppendLine("FrequencyMaskTriggerSetup=");
			}
			else
			{
				// Same flattening as for MixerSetup. The FrequencyMaskTriggerSetup branch of
				// ParsePropertyFromString decodes it item by item.
				r.AppendLine("FrequencyMaskTriggerSetup=" + FrequencyMaskTriggerSetup.ToString().
					Replace("=", "&").
					Replace(Environment.NewLine, "|").
					Replace(",", "%"));
			}
			r.AppendLine("TriggerDelayPoints=" + TriggerDelayPoints.ToString());
			r.AppendLine("TriggerTimeQualificationCriterion=" + TriggerTimeQualificationCriterion.ToString());
			r.AppendLine("TriggerTimeQualifyDuration1=" + TriggerTimeQualifyDuration1.ToString());
			r.AppendLine("TriggerTimeQualifyDuration2=" + TriggerTimeQualifyDuration2.ToString());
			r.AppendLine("AmplitudeScale=" + AmplitudeScale.ToString());
			r.AppendLine("AmplitudeOffset=" + AmplitudeOffset.ToString());
			r.AppendLine("FFTWindow=" + FFTWindow.ToString());
			r.AppendLine("FFTWindowLength=" + FFTWindowLength.ToString());
			r.AppendLine("FFTOverlapEnabled=" + FFTOverlapEnabled.ToString());
			r.AppendLine("FFTOverlapPoints=" + FFTOverlapPoints.ToString());
			r.AppendLine("DetectorMode=" + DetectorMode.ToString());
			// The text ends with a newline after the DetectorMode line, so splitting it on
			// newlines yields a final empty entry.
			return r.ToString();
		}
	        
		/// <summary>
		/// MemberwiseClone copies every field. The reference-type members are then replaced with
		/// copies, so edits to the clone's mixer, taps or mask-trigger setup do not reach this
		/// object.
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone returns the same runtime type, so this cast does not yield null.
			SweptSpectrogramParameters r = base.MemberwiseClone() as SweptSpectrogramParameters;
			// MemberwiseClone copied the reference to the original object. Resetting it keeps
			// SweptSpectrogramParams returning the clone itself.
			r.m_SweptSpectrogramParams = r;
			// string.Clone returns the same instance. Strings are immutable, so the shared
			// instance cannot change under either copy.
			if (DataSourceLocation != null) r.DataSourceLocation = DataSourceLocation.Clone() as string;
			// Replaces the reference that MemberwiseClone shared with the result of
			// MixerSetup.Clone, so how independent the two setups are depends on that method.
			if (MixerSetup != null) r.MixerSetup = MixerSetup.Clone() as PelraRel.SAPhysics.ExternalMixing.MixerSetup;
			if (ChannelFilterTaps != null)
			{
				// A fresh array is needed because ParsePropertyFromString overwrites a taps array
				// of the same length in place.
				r.ChannelFilterTaps = new double[ChannelFilterTaps.Length];
				// Array.Copy copies the double values into the new array. Later edits to either
				// array stay separate, including in-place overwrites by ParsePropertyFromString.
				Array.Copy(ChannelFilterTaps, r.ChannelFilterTaps, ChannelFilterTaps.Length);
			}
			// Replaces the shared setup with its own clone. The Algorithm it carries is copied as
			// it is, and is not synced with this object's Algorithm the way GetObjectData does.
			if (FrequencyMaskTriggerSetup != null) r.FrequencyMaskTriggerSetup = FrequencyMaskTriggerSetup.Clone() as PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup;
			// base.Clone is not called, and MemberwiseClone copies base-class fields shallowly.
			// Any reference-type state declared in a base class is therefore shared between the
			// original and the clone.
			return r;
		}
		#endregion

		/// <summary>
		/// Points SweptSpectrogramParams at this instance.
		/// </summary>
		public SweptSpectrogramParameters() : base()
		{
			// All other fields keep their defaults: 0 for numbers, false for bools, the value 0
			// for enums, and null for the string, the taps and both nested setups. ToString writes
			// those null members as empty values.
			m_SweptSpectrogramParams = this;
		}
		/// <summary>
		/// Runs the base constructor first so inherited fields are restored. It then reads each
		/// field under the same "SweptSpectrogramParameters+m_X" key that GetObjectData writes.
		/// GetValue throws SerializationException when a key is missing, so a stream that lacks a
		/// key for a newer field cannot be read. Reference members that were null when written come
		/// back as null.
		/// </summary>
		public SweptSpectrogramParameters(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
		{
			// Restores the self-reference, because the base deserialization constructor does not
			// set this field.
			m_SweptSpectrogramParams = this;
			// Values are looked up by key, so these reads need not follow the write order, but the
			// key strings and stored types must match. Each cast unboxes the stored value, and a
			// type mismatch throws.
			this.m_CenterFrequency = (double)info.GetValue("SweptSpectrogramParameters+m_CenterFrequency", typeof(double));
			this.m_DCCoupled = (bool)info.GetValue("SweptSpectrogramParameters+m_DCCoupled", typeof(bool));
			this.m_ElecAttenuation = (double)info.GetValue("SweptSpectrogramParameters+m_ElecAttenuation", typeof(double));
			this.m_ElecAttBypass = (bool)info.GetValue("SweptSpectrogramParameters+m_ElecAttBypass", typeof(bool));
			this.m_LOMode = (LOMode)info.GetValue("SweptSpectrogramParameters+m_LOMode", typeof(PelraRel.Physics.LOMode));
			this.m_MechAttenuation = (double)info.GetValue("SweptSpectrogramParameters+m_MechAttenuation", typeof(double));
			this.m_SignalInput = (SignalInput)info.GetValue("SweptSpectrogramParameters+m_SignalInput", typeof(PelraRel.Physics.SignalInput));
			this.m_Span = (double)info.GetValue("SweptSpectrogramParameters+m_Span", typeof(double));
			this.m_SweepTime = (double)info.GetValue("SweptSpectrogramParameters+m_SweepTime", typeof(double));
			this.m_TriggerDelay = (double)info.GetValue("SweptSpectrogramParameters+m_TriggerDelay", typeof(double));
			this.m_TriggerDelayMode = (bool)info.GetValue("SweptSpectrogramParameters+m_TriggerDelayMode", typeof(bool));
			this.m_TriggerGlitchMaskHigh = (double)info.GetValue("SweptSpectrogramParameters+m_TriggerGlitchMaskHigh", typeof(double));
			this.m_TriggerGlitchMaskLow = (double)info.GetValue("SweptSpectrogramParameters+m_TriggerGlitchMaskLow", typeof(double));
			this.m_TriggerHoldoff = (double)info.GetValue("SweptSpectrogramParameters+m_TriggerHoldoff", typeof(double));
			this.m_TriggerHoldoffMode = (bool)info.GetValue("SweptSpectrogramParameters+m_TriggerHoldoffMode", typeof(bool));
			this.m_TriggerLevel = (double)info.GetValue("SweptSpectrogramParameters+m_TriggerLevel", typeof(double));
			this.m_TriggerSlope = (TriggerSlope)info.GetValue("SweptSpectrogramParameters+m_TriggerSlope", typeof(PelraRel.Physics.TriggerSlope));
			this.m_TriggerSource = (TriggerSource)info.GetValue("SweptSpectrogramParameters+m_TriggerSource", typeof(PelraRel.Physics.TriggerSource));
			this.m_PreAmpMode = (PreAmpMode)info.GetValue("SweptSpectrogramParameters+m_PreAmpMode", typeof(PelraRel.Physics.PreAmpMode));
			this.m_UsePreSelector = (bool)info.GetValue("SweptSpectrogramParameters+m_UsePreSelector", typeof(bool));
			this.m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("SweptSpectrogramParameters+m_FrequencyReferenceSource", typeof(PelraRel.Physics.FrequencyReferenceType));
			this.m_ExternalReferenceFrequency = (double)info.GetValue("SweptSpectrogramParameters+m_ExternalReferenceFrequency", typeof(double));
			this.m_SweepAccuracyMode = (bool)info.GetValue("SweptSpectrogramParameters+m_SweepAccuracyMode", typeof(bool));
			// A string, nested setup or taps array that was null when written is stored as null
			// and read back as null.
			this.m_DataSourceLocation = (string)info.GetValue("SweptSpectrogramParameters+m_DataSourceLocation", typeof(string));
			this.m_DataSourceLocationType = (DataSource.LocationType)info.GetValue("SweptSpectrogramParameters+m_DataSourceLocationType", typeof(PelraRel.Physics.DataSource.LocationType));
			this.m_DataSourceSimulationType = (DataSource.SimulationType)info.GetValue("SweptSpectrogramParameters+m_DataSourceSimulationType", typeof(PelraRel.Physics.DataSource.SimulationType));
			this.m_ResourceHandle = (Guid)info.GetValue("SweptSpectrogramParameters+m_ResourceHandle", typeof(System.Guid));
			this.m_VarPreampGain = (double)info.GetValue("SweptSpectrogramParameters+m_VarPreampGain", typeof(double));
			this.m_FeElectAttenuation = (double)info.GetValue("SweptSpectrogramParameters+m_FeElectAttenuation", typeof(double));
			this.m_AutoFeGainMode = (bool)info.GetValue("SweptSpectrogramParameters+m_AutoFeGainMode", typeof(bool));
			this.m_AutoFeGain = (double)info.GetValue("SweptSpectrogramParameters+m_AutoFeGain", typeof(double));
			this.m_AuxIFOutType = (AuxIFOutType)info.GetValue("SweptSpectrogramParameters+m_AuxIFOutType", typeof(PelraRel.Physics.AuxIFOutType));
			this.m_ArbIFOutFreq = (double)info.GetValue("SweptSpectrogramParameters+m_ArbIFOutFreq", typeof(double));
			this.m_AnalogOutType = (AnalogOutType)info.GetValue("SweptSpectrogramParameters+m_AnalogOutType", typeof(PelraRel.Physics.AnalogOutType));
			this.m_LowBandSwitchBypass = (bool)info.GetValue("SweptSpectrogramParameters+m_LowBandSwitchBypass", typeof(bool));
			this.m_MechanicalAttenuatorBypass = (bool)info.GetValue("SweptSpectrogramParameters+m_MechanicalAttenuatorBypass", typeof(bool));
			this.m_BandLock = (int)info.GetValue("SweptSpectrogramParameters+m_BandLock", typeof(int));
			this.m_MixerSetup = (PelraRel.SAPhysics.ExternalMixing.MixerSetup)info.GetValue("SweptSpectrogramParameters+m_MixerSetup", typeof(PelraRel.SAPhysics.ExternalMixing.MixerSetup));
			this.m_IFGain = (double)info.GetValue("SweptSpectrogramParameters+m_IFGain", typeof(double));
			this.m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("SweptSpectrogramParameters+m_ExternalReferenceLockBWType", typeof(PelraRel.Physics.ExternalReferenceLockBWType));
			this.m_ParkPreselector = (bool)info.GetValue("SweptSpectrogramParameters+m_ParkPreselector", typeof(bool));
			this.m_PreSelectorOffset = (double)info.GetValue("SweptSpectrogramParameters+m_PreSelectorOffset", typeof(double));
			this.m_YtfLowNoise = (bool)info.GetValue("SweptSpectrogramParameters+m_YtfLowNoise", typeof(bool));
			this.m_Trigger1Output = (TriggerOutType)info.GetValue("SweptSpectrogramParameters+m_Trigger1Output", typeof(PelraRel.Physics.TriggerOutType));
			this.m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("SweptSpectrogramParameters+m_Trigger1OutputPolarity", typeof(PelraRel.Physics.TriggerOutPolarity));
			this.m_Trigger2Output = (TriggerOutType)info.GetValue("SweptSpectrogramParameters+m_Trigger2Output", typeof(PelraRel.Physics.TriggerOutType));
			this.m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("SweptSpectrogramParameters+m_Trigger2OutputPolarity", typeof(PelraRel.Physics.TriggerOutPolarity));
			this.m_ForceFrameTrigSync = (bool)info.GetValue("SweptSpectrogramParameters+m_ForceFrameTrigSync", typeof(bool));
			this.m_FrameTrigSync = (PeriodTrigSyncSource)info.GetValue("SweptSpectrogramParameters+m_FrameTrigSync", typeof(PelraRel.Physics.PeriodTrigSyncSource));
			this.m_ParkLO = (ParkLOMode)info.GetValue("SweptSpectrogramParameters+m_ParkLO", typeof(PelraRel.Physics.ParkLOMode));
			this.m_ParkLOFrequency = (double)info.GetValue("SweptSpectrogramParameters+m_ParkLOFrequency", typeof(double));
			this.m_AutoTriggerMode = (bool)info.GetValue("SweptSpectrogramParameters+m_AutoTriggerMode", typeof(bool));
			this.m_AutoTriggerTime = (double)info.GetValue("SweptSpectrogramParameters+m_AutoTriggerTime", typeof(double));
			this.m_IFBW = (double)info.GetValue("SweptSpectrogramParameters+m_IFBW", typeof(double));
			this.m_SampleTime = (double)info.GetValue("SweptSpectrogramParameters+m_SampleTime", typeof(double));
			this.m_ChannelFilterMode = (ChannelFilterTapMode)info.GetValue("SweptSpectrogramParameters+m_ChannelFilterMode", typeof(PelraRel.Physics.ChannelFilterTapMode));
			this.m_ChannelFilterAlpha = (double)info.GetValue("SweptSpectrogramParameters+m_ChannelFilterAlpha", typeof(double));
			this.m_ChannelFilterBandwidth = (double)info.GetValue("SweptSpectrogramParameters+m_ChannelFilterBandwidth", typeof(double));
			this.m_ChannelFilterDelay = (double)info.GetValue("SweptSpectrogramParameters+m_ChannelFilterDelay", typeof(double));
			this.m_ChannelFilterTapCount = (int)info.GetValue("SweptSpectrogramParameters+m_ChannelFilterTapCount", typeof(int));
			this.m_ChannelFilterShape = (ChannelFilterShapeEnum)info.GetValue("SweptSpectrogramParameters+m_ChannelFilterShape", typeof(PelraRel.Physics.ChannelFilterShapeEnum));
			// Deserialization builds a new array, so the restored object does not share taps with
			// the object that was written. The length comes from the stream and is not checked
			// against ChannelFilterTapCount.
			this.m_ChannelFilterTaps = (double[])info.GetValue("SweptSpectrogramParameters+m_ChannelFilterTaps", typeof(double[]));
			this.m_FilterShape = (RBWType)info.GetValue("SweptSpectrogramParameters+m_FilterShape", typeof(PelraRel.Physics.RBWType));
			this.m_FrameTrigOffsetOnce = (double)info.GetValue("SweptSpectrogramParameters+m_FrameTrigOffsetOnce", typeof(double));
			this.m_FrameTriggerPeriod = (double)info.GetValue("SweptSpectrogramParameters+m_FrameTriggerPeriod", typeof(double));
			this.m_FrameTriggerSync = (PeriodTrigSyncSource)info.GetValue("SweptSpectrogramParameters+m_FrameTriggerSync", typeof(PelraRel.Physics.PeriodTrigSyncSource));
			this.m_FrameTrigSyncGlitchMaskHigh = (double)info.GetValue("SweptSpectrogramParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double));
			this.m_FrameTrigSyncGlitchMaskLow = (double)info.GetValue("SweptSpectrogramParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double));
			this.m_SyncRoute = (SyncConfig)info.GetValue("SweptSpectrogramParameters+m_SyncRoute", typeof(PelraRel.Physics.SyncConfig));
			this.m_SetupOnly = (bool)info.GetValue("SweptSpectrogramParameters+m_SetupOnly", typeof(bool));
			this.m_EnableAuxTriggerDelay = (bool)info.GetValue("SweptSpectrogramParameters+m_EnableAuxTriggerDelay", typeof(bool));
			this.m_RelativeWBBurstTrigger = (bool)info.GetValue("SweptSpectrogramParameters+m_RelativeWBBurstTrigger", typeof(bool));
			this.m_RelativeWBBurstTriggerPeakHoldTime = (double)info.GetValue("SweptSpectrogramParameters+m_RelativeWBBurstTriggerPeakHoldTime", typeof(double));
			// The setup comes back with the Algorithm that GetObjectData copied into it at write
			// time. This constructor does not copy the outer Algorithm into it again.
			this.m_FrequencyMaskTriggerSetup = (PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup)info.GetValue("SweptSpectrogramParameters+m_FrequencyMaskTriggerSetup", typeof(PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup));
			this.m_TriggerDelayPoints = (int)info.GetValue("SweptSpectrogramParameters+m_TriggerDelayPoints", typeof(int));
			this.m_TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)info.GetValue("SweptSpectrogramParameters+m_TriggerTimeQualificationCriterion", typeof(PelraRel.Physics.TriggerTimeQualificationCriteria));
			this.m_TriggerTimeQualifyDuration1 = (double)info.GetValue("SweptSpectrogramParameters+m_TriggerTimeQualifyDuration1", typeof(double));
			this.m_TriggerTimeQualifyDuration2 = (double)info.GetValue("SweptSpectrogramParameters+m_TriggerTimeQualifyDuration2", typeof(double));
			this.m_AmplitudeScale = (double)info.GetValue("SweptSpectrogramParameters+m_AmplitudeScale", typeof(double));
			this.m_AmplitudeOffset = (double)info.GetValue("SweptSpectrogramParameters+m_AmplitudeOffset", typeof(double));
			this.m_FFTWindow = (PelraRel.SAPhysics.RealTimeSA.FFTWindowType)info.GetValue("SweptSpectrogramParameters+m_FFTWindow", typeof(PelraRel.SAPhysics.RealTimeSA.FFTWindowType));
			this.m_FFTWindowLength = (int)info.GetValue("SweptSpectrogramParameters+m_FFTWindowLength", typeof(int));
			this.m_FFTOverlapEnabled = (bool)info.GetValue("SweptSpectrogramParameters+m_FFTOverlapEnabled", typeof(bool));
			this.m_FFTOverlapPoints = (int)info.GetValue("SweptSpectrogramParameters+m_FFTOverlapPoints", typeof(int));
			// Last key read. A new field needs a read here and a matching AddValue in
			// GetObjectData under the same key.
			this.m_DetectorMode = (DetectorMode)info.GetValue("SweptSpectrogramParameters+m_DetectorMode", typeof(PelraRel.Physics.DetectorMode));
		}
		/// <summary>
		/// Writes the base data first, then every field under a key prefixed with this class's
		/// name. The prefix keeps these keys apart from base-class keys. The key strings must stay
		/// identical to those read in the deserialization constructor.
		/// </summary>
		public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Because this class lists ISerializable again, calls through
			// ISerializable.GetObjectData map to this method, even though it is not declared
			// override. Writing the base data first pairs with the base(info, context) call in the
			// deserialization constructor.
			base.GetObjectData(info, context);
			info.AddValue("SweptSpectrogramParameters+m_CenterFrequency", m_CenterFrequency);
			info.AddValue("SweptSpectrogramParameters+m_DCCoupled", m_DCCoupled);
			info.AddValue("SweptSpectrogramParameters+m_ElecAttenuation", m_ElecAttenuation);
			info.AddValue("SweptSpectrogramParameters+m_ElecAttBypass", m_ElecAttBypass);
			info.AddValue("SweptSpectrogramParameters+m_LOMode", m_LOMode);
			info.AddValue("SweptSpectrogramParameters+m_MechAttenuation", m_MechAttenuation);
			info.AddValue("SweptSpectrogramParameters+m_SignalInput", m_SignalInput);
			info.AddValue("SweptSpectrogramParameters+m_Span", m_Span);
			info.AddValue("SweptSpectrogramParameters+m_SweepTime", m_SweepTime);
			info.AddValue("SweptSpectrogramParameters+m_TriggerDelay", m_TriggerDelay);
			info.AddValue("SweptSpectrogramParameters+m_TriggerDelayMode", m_TriggerDelayMode);
			info.AddValue("SweptSpectrogramParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh);
			info.AddValue("SweptSpectrogramParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow);
			info.AddValue("SweptSpectrogramParameters+m_TriggerHoldoff", m_TriggerHoldoff);
			info.AddValue("SweptSpectrogramParameters+m_TriggerHoldoffMode", m_TriggerHoldoffMode);
			info.AddValue("SweptSpectrogramParameters+m_TriggerLevel", m_TriggerLevel);
			info.AddValue("SweptSpectrogramParameters+m_TriggerSlope", m_TriggerSlope);
			info.AddValue("SweptSpectrogramParameters+m_TriggerSource", m_TriggerSource);
			info.AddValue("SweptSpectrogramParameters+m_PreAmpMode", m_PreAmpMode);
			info.AddValue("SweptSpectrogramParameters+m_UsePreSelector", m_UsePreSelector);
			info.AddValue("SweptSpectrogramParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
			info.AddValue("SweptSpectrogramParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
			info.AddValue("SweptSpectrogramParameters+m_SweepAccuracyMode", m_SweepAccuracyMode);
			info.AddValue("SweptSpectrogramParameters+m_DataSourceLocation", m_DataSourceLocation);
			info.AddValue("SweptSpectrogramParameters+m_DataSourceLocationType", m_DataSourceLocationType);
			info.AddValue("SweptSpectrogramParameters+m_DataSourceSimulationType", m_DataSourceSimulationType);
			info.AddValue("SweptSpectrogramParameters+m_ResourceHandle", m_ResourceHandle);
			info.AddValue("SweptSpectrogramParameters+m_VarPreampGain", m_VarPreampGain);
			info.AddValue("SweptSpectrogramParameters+m_FeElectAttenuation", m_FeElectAttenuation);
			info.AddValue("SweptSpectrogramParameters+m_AutoFeGainMode", m_AutoFeGainMode);
			info.AddValue("SweptSpectrogramParameters+m_AutoFeGain", m_AutoFeGain);
			info.AddValue("SweptSpectrogramParameters+m_AuxIFOutType", m_AuxIFOutType);
			info.AddValue("SweptSpectrogramParameters+m_ArbIFOutFreq", m_ArbIFOutFreq);
			info.AddValue("SweptSpectrogramParameters+m_AnalogOutType", m_AnalogOutType);
			info.AddValue("SweptSpectrogramParameters+m_LowBandSwitchBypass", m_LowBandSwitchBypass);
			info.AddValue("SweptSpectrogramParameters+m_MechanicalAttenuatorBypass", m_MechanicalAttenuatorBypass);
			info.AddValue("SweptSpectrogramParameters+m_BandLock", m_BandLock);
			// When not null, the nested setup is passed to the formatter as an object in the
			// graph, so its own type must be serializable for the write to succeed.
			info.AddValue("SweptSpectrogramParameters+m_MixerSetup", m_MixerSetup);
			info.AddValue("SweptSpectrogramParameters+m_IFGain", m_IFGain);
			info.AddValue("SweptSpectrogramParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
			info.AddValue("SweptSpectrogramParameters+m_ParkPreselector", m_ParkPreselector);
			info.AddValue("SweptSpectrogramParameters+m_PreSelectorOffset", m_PreSelectorOffset);
			info.AddValue("SweptSpectrogramParameters+m_YtfLowNoise", m_YtfLowNoise);
			info.AddValue("SweptSpectrogramParameters+m_Trigger1Output", m_Trigger1Output);
			info.AddValue("SweptSpectrogramParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
			info.AddValue("SweptSpectrogramParameters+m_Trigger2Output", m_Trigger2Output);
			info.AddValue("SweptSpectrogramParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);
			info.AddValue("SweptSpectrogramParameters+m_ForceFrameTrigSync", m_ForceFrameTrigSync);
			info.AddValue("SweptSpectrogramParameters+m_FrameTrigSync", m_FrameTrigSync);
			info.AddValue("SweptSpectrogramParameters+m_ParkLO", m_ParkLO);
			info.AddValue("SweptSpectrogramParameters+m_ParkLOFrequency", m_ParkLOFrequency);
			info.AddValue("SweptSpectrogramParameters+m_AutoTriggerMode", m_AutoTriggerMode);
			info.AddValue("SweptSpectrogramParameters+m_AutoTriggerTime", m_AutoTriggerTime);
			info.AddValue("SweptSpectrogramParameters+m_IFBW", m_IFBW);
			info.AddValue("SweptSpectrogramParameters+m_SampleTime", m_SampleTime);
			info.AddValue("SweptSpectrogramParameters+m_ChannelFilterMode", m_ChannelFilterMode);
			info.AddValue("SweptSpectrogramParameters+m_ChannelFilterAlpha", m_ChannelFilterAlpha);
			info.AddValue("SweptSpectrogramParameters+m_ChannelFilterBandwidth", m_ChannelFilterBandwidth);
			info.AddValue("SweptSpectrogramParameters+m_ChannelFilterDelay", m_ChannelFilterDelay);
			info.AddValue("SweptSpectrogramParameters+m_ChannelFilterTapCount", m_ChannelFilterTapCount);
			info.AddValue("SweptSpectrogramParameters+m_ChannelFilterShape", m_ChannelFilterShape);
			// The array is written as a whole object, so its length travels with it.
			// ChannelFilterTapCount is stored under its own key and is not checked against that
			// length.
			info.AddValue("SweptSpectrogramParameters+m_ChannelFilterTaps", m_ChannelFilterTaps);
			info.AddValue("SweptSpectrogramParameters+m_FilterShape", m_FilterShape);
			info.AddValue("SweptSpectrogramParameters+m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce);
			info.AddValue("SweptSpectrogramParameters+m_FrameTriggerPeriod", m_FrameTriggerPeriod);
			info.AddValue("SweptSpectrogramParameters+m_FrameTriggerSync", m_FrameTriggerSync);
			info.AddValue("SweptSpectrogramParameters+m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh);
			info.AddValue("SweptSpectrogramParameters+m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow);
			info.AddValue("SweptSpectrogramParameters+m_SyncRoute", m_SyncRoute);
			info.AddValue("SweptSpectrogramParameters+m_SetupOnly", m_SetupOnly);
			info.AddValue("SweptSpectrogramParameters+m_EnableAuxTriggerDelay", m_EnableAuxTriggerDelay);
			info.AddValue("SweptSpectrogramParameters+m_RelativeWBBurstTrigger", m_RelativeWBBurstTrigger);
			info.AddValue("SweptSpectrogramParameters+m_RelativeWBBurstTriggerPeakHoldTime", m_RelativeWBBurstTriggerPeakHoldTime);
			// Serializing first copies this object's Algorithm into the nested
			// FrequencyMaskTriggerSetup. GetObjectData therefore changes the live nested setup as
			// a side effect, and the stored setup always carries the outer Algorithm.
			if (FrequencyMaskTriggerSetup != null)
			{
				// Algorithm is not declared in this class, so it is an inherited member. This line
				// assigns its current value to the nested setup's own Algorithm.
				FrequencyMaskTriggerSetup.Algorithm = Algorithm;
			}
			// Added after the Algorithm copy, so the stored setup holds the updated value.
			info.AddValue("SweptSpectrogramParameters+m_FrequencyMaskTriggerSetup", m_FrequencyMaskTriggerSetup);
			info.AddValue("SweptSpectrogramParameters+m_TriggerDelayPoints", m_TriggerDelayPoints);
			info.AddValue("SweptSpectrogramParameters+m_TriggerTimeQualificationCriterion", m_TriggerTimeQualificationCriterion);
			info.AddValue("SweptSpectrogramParameters+m_TriggerTimeQualifyDuration1", m_TriggerTimeQualifyDuration1);
			info.AddValue("SweptSpectrogramParameters+m_TriggerTimeQualifyDuration2", m_TriggerTimeQualifyDuration2);
			info.AddValue("SweptSpectrogramParameters+m_AmplitudeScale", m_AmplitudeScale);
			info.AddValue("SweptSpectrogramParameters+m_AmplitudeOffset", m_AmplitudeOffset);
			info.AddValue("SweptSpectrogramParameters+m_FFTWindow", m_FFTWindow);
			info.AddValue("SweptSpectrogramParameters+m_FFTWindowLength", m_FFTWindowLength);
			info.AddValue("SweptSpectrogramParameters+m_FFTOverlapEnabled", m_FFTOverlapEnabled);
			info.AddValue("SweptSpectrogramParameters+m_FFTOverlapPoints", m_FFTOverlapPoints);
			info.AddValue("SweptSpectrogramParameters+m_DetectorMode", m_DetectorMode);
		}
	}
}
