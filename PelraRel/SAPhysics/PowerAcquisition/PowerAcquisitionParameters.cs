///////////////////////////////////////////////////
/// SAComponentCodeGenerator v27.5.1.0, 10/14/2016 19:30
///////////////////////////////////////////////////
using System;
using System.ComponentModel;
using PelraRel.Physics.DataSource;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairs ;
using System.Runtime.Serialization;


namespace PelraRel.SAPhysics.PowerAcquisition
{
	/// <summary>
	/// PowerAcquisitionParameters.
	/// </summary>
	[Serializable]
	public class PowerAcquisitionParameters : PelraRel.Physics.PhysicsParameters, 
		IPowerAcquisitionParams5, IPowerAcquisitionParams4, 
		IPowerAcquisitionParams3, IPowerAcquisitionParams2, 
		IPowerAcquisitionParams1, ISerializable
	{
		/// <summary>
		/// PowerAcquisitionParams1 to 5 hold this instance when the matching group of fields is
		/// present. They are null when the instance was loaded from a stream without that group,
		/// and the group's fields then hold the fixed defaults set in the deserialization
		/// constructor.
		/// </summary>
		protected IPowerAcquisitionParams1 m_PowerAcquisitionParams1;
		#region Private Attributes

		protected  string m_DataSourceLocation;
		protected  DataSource.LocationType m_DataSourceLocationType;
		protected  DataSource.SimulationType m_DataSourceSimulationType;
		protected  int m_DataOffset;
		protected double  m_CenterFrequency;
		
		protected  SignalInput m_SignalInput;
		protected 	FrequencyReferenceType m_FrequencyReferenceSource;
		protected double  m_ExternalReferenceFrequency;
		protected 	ExternalReferenceLockBWType m_ExternalReferenceLockBWType;
		protected  bool m_DCCoupled;
		protected  PelraRel.SAPhysics.PowerRanging.IFrontEndSetup m_FrontEndSetup;
		protected  PelraRel.SAPhysics.ExternalMixing.MixerSetup m_MixerSetup;
		protected  bool m_UseExternalSwitchBox;
		protected  ExternalSignalInput m_ExternalRxInSwitch;
		protected double  m_AcquisitionBW;
		protected  RBWType m_FilterShape;
		protected  int m_NumDetectors;
		protected  DetectorMode m_DetectorMode1;
		protected  DetectorMode m_DetectorMode2;
		protected  DetectorMode m_DetectorMode3;
		protected  VBWAverageType m_AverageDetectorType1;
		protected  VBWAverageType m_AverageDetectorType2;
		protected  VBWAverageType m_AverageDetectorType3;
		protected double  m_VideoBW1;
		protected double  m_VideoBW2;
		protected double  m_VideoBW3;
		protected double  m_AcquisitionTime;
		protected  int m_AcquisitionPoints;
		protected  DataFormat m_DataFormat;
		protected double  m_UpdateInterval;
		protected  TriggerSource m_TriggerSource;
		protected double  m_TriggerLevel;
		protected double  m_TriggerDelay;
		protected  TriggerSlope m_TriggerSlope;
		protected double  m_TriggerGlitchMaskHigh;
		protected double  m_TriggerGlitchMaskLow;
		protected double  m_FrameTrigOffsetOnce;
		protected double  m_FrameTrigPeriod;
		protected  PeriodTrigSyncSource m_FrameTrigSync;
		protected  bool m_FrameTrigSyncForce;
		protected double  m_FrameTrigSyncGlitchMaskHigh;
		protected double  m_FrameTrigSyncGlitchMaskLow;
		protected double  m_AutoTriggerTime;
		protected double  m_TriggerHoldoff;
		protected  TriggerOutType m_Trigger1Output;
		protected  TriggerOutPolarity m_Trigger1OutputPolarity;
		protected  TriggerOutType m_Trigger2Output;
		protected  TriggerOutPolarity m_Trigger2OutputPolarity;
		protected  LOMode m_LOMode;
		protected  bool m_SetupOnly;
		protected  AuxIFOutType m_AuxIFOutType;
		protected double  m_ArbIFOutFreq;
		protected  System.Guid m_ResourceHandle;
		protected IPowerAcquisitionParams2 m_PowerAcquisitionParams2;
		protected  PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject m_DataMarshallingObject;
		protected IPowerAcquisitionParams3 m_PowerAcquisitionParams3;
		protected  TriggerOutType m_Trigger3Output;
		protected  TriggerOutPolarity m_Trigger3OutputPolarity;
		protected  TriggerOutType m_Trigger4Output;
		protected  TriggerOutPolarity m_Trigger4OutputPolarity;
		protected IPowerAcquisitionParams4 m_PowerAcquisitionParams4;
		protected  bool m_DodgeSpurs;
		protected double m_ImageShiftCustom;
		protected  PelraRel.Physics.ImageShiftFrequency m_ImageShiftType;
		protected  PreFilterEnable m_PreFilterEnable;
		protected IPowerAcquisitionParams5 m_PowerAcquisitionParams5;
		protected  bool m_GateEnable;
		protected 	GateSource m_GateSource;
		protected double  m_GateLevel;
		protected double  m_GateDelay;
		protected double  m_GateLength;
		protected 	GateSlope m_GateSlope;
		protected double  m_GateGlitchMaskHigh;
		protected double  m_GateGlitchMaskLow;

		#endregion

		#region Public Properties

		public IPowerAcquisitionParams1 PowerAcquisitionParams1
		{
			get {return m_PowerAcquisitionParams1;}
		}
		/// <summary>
		/// CategoryAttribute only groups properties in a PropertyGrid. Properties without it fall
		/// under the grid's default category.
		/// </summary>
		[CategoryAttribute("Data Source")]
		public virtual  string DataSourceLocation
		{
			get { return m_DataSourceLocation; }
			// This setter, like every property setter in this class, stores any value with no
			// range check and raises no change notification.
			set { 
				m_DataSourceLocation  = value;
			}
		}

		[CategoryAttribute("Data Source")]
		public virtual  DataSource.LocationType DataSourceLocationType
		{
			get { return m_DataSourceLocationType; }
			set { 
				m_DataSourceLocationType  = value;
			}
		}

		[CategoryAttribute("Data Source")]
		public virtual  DataSource.SimulationType DataSourceSimulationType
		{
			get { return m_DataSourceSimulationType; }
			set { 
				m_DataSourceSimulationType  = value;
			}
		}

		public virtual  int DataOffset
		{
			get { return m_DataOffset; }
			set { 
				m_DataOffset  = value;
			}
		}

		public virtual double  CenterFrequency
		{
			get { return m_CenterFrequency; }
			set { 
				m_CenterFrequency  = value;
			}
		}

		
		public virtual  SignalInput SignalInput
		{
			get { return m_SignalInput; }
			set { 
				m_SignalInput  = value;
			}
		}

		[CategoryAttribute("Frequency Reference")]
		public virtual  FrequencyReferenceType FrequencyReferenceSource
		{
			get { return m_FrequencyReferenceSource; }
			set { 
				m_FrequencyReferenceSource  = value;
			}
		}

		[CategoryAttribute("Frequency Reference")]
		public virtual double  ExternalReferenceFrequency
		{
			get { return m_ExternalReferenceFrequency; }
			set { 
				m_ExternalReferenceFrequency  = value;
			}
		}

		[CategoryAttribute("Frequency Reference")]
		public virtual  ExternalReferenceLockBWType ExternalReferenceLockBWType
		{
			get { return m_ExternalReferenceLockBWType; }
			set { 
				m_ExternalReferenceLockBWType  = value;
			}
		}

		public virtual  bool DCCoupled
		{
			get { return m_DCCoupled; }
			set { 
				m_DCCoupled  = value;
			}
		}

		[CategoryAttribute("PowerRanging")]
		public virtual  PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
		{
			get { return m_FrontEndSetup; }
			set { 
				m_FrontEndSetup  = value;
			}
		}

		[CategoryAttribute("ExternalMixing")]
		public virtual  PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup
		{
			get { return m_MixerSetup; }
			set { 
				m_MixerSetup  = value;
			}
		}

		[CategoryAttribute("ExternalSwitchBox")]
		public virtual  bool UseExternalSwitchBox
		{
			get { return m_UseExternalSwitchBox; }
			set { 
				m_UseExternalSwitchBox  = value;
			}
		}

		[CategoryAttribute("ExternalSwitchBox")]
		public virtual  ExternalSignalInput ExternalRxInSwitch
		{
			get { return m_ExternalRxInSwitch; }
			set { 
				m_ExternalRxInSwitch  = value;
			}
		}

		public virtual double  AcquisitionBW
		{
			get { return m_AcquisitionBW; }
			set { 
				m_AcquisitionBW  = value;
			}
		}

		public virtual  RBWType FilterShape
		{
			get { return m_FilterShape; }
			set { 
				m_FilterShape  = value;
			}
		}

		/// <summary>
		/// Stored as given. Equals, hashing, printing and serialization cover all three detector
		/// slots whatever this holds.
		/// </summary>
		public virtual  int NumDetectors
		{
			get { return m_NumDetectors; }
			set { 
				m_NumDetectors  = value;
			}
		}

		public virtual  DetectorMode DetectorMode1
		{
			get { return m_DetectorMode1; }
			set { 
				m_DetectorMode1  = value;
			}
		}

		public virtual  DetectorMode DetectorMode2
		{
			get { return m_DetectorMode2; }
			set { 
				m_DetectorMode2  = value;
			}
		}

		public virtual  DetectorMode DetectorMode3
		{
			get { return m_DetectorMode3; }
			set { 
				m_DetectorMode3  = value;
			}
		}

		public virtual  VBWAverageType AverageDetectorType1
		{
			get { return m_AverageDetectorType1; }
			set { 
				m_AverageDetectorType1  = value;
			}
		}

		public virtual  VBWAverageType AverageDetectorType2
		{
			get { return m_AverageDetectorType2; }
			set { 
				m_AverageDetectorType2  = value;
			}
		}

		public virtual  VBWAverageType AverageDetectorType3
		{
			get { return m_AverageDetectorType3; }
			set { 
				m_AverageDetectorType3  = value;
			}
		}

		public virtual double  VideoBW1
		{
			get { return m_VideoBW1; }
			set { 
				m_VideoBW1  = value;
			}
		}

		public virtual double  VideoBW2
		{
			get { return m_VideoBW2; }
			set { 
				m_VideoBW2  = value;
			}
		}

		public virtual double  VideoBW3
		{
			get { return m_VideoBW3; }
			set { 
				m_VideoBW3  = value;
			}
		}

		public virtual double  AcquisitionTime
		{
			get { return m_AcquisitionTime; }
			set { 
				m_AcquisitionTime  = value;
			}
		}

		public virtual  int AcquisitionPoints
		{
			get { return m_AcquisitionPoints; }
			set { 
				m_AcquisitionPoints  = value;
			}
		}

		public virtual  DataFormat DataFormat
		{
			get { return m_DataFormat; }
			set { 
				m_DataFormat  = value;
			}
		}

		public virtual double  UpdateInterval
		{
			get { return m_UpdateInterval; }
			set { 
				m_UpdateInterval  = value;
			}
		}

		public virtual  TriggerSource TriggerSource
		{
			get { return m_TriggerSource; }
			set { 
				m_TriggerSource  = value;
			}
		}

		public virtual double  TriggerLevel
		{
			get { return m_TriggerLevel; }
			set { 
				m_TriggerLevel  = value;
			}
		}

		public virtual double  TriggerDelay
		{
			get { return m_TriggerDelay; }
			set { 
				m_TriggerDelay  = value;
			}
		}

		public virtual  TriggerSlope TriggerSlope
		{
			get { return m_TriggerSlope; }
			set { 
				m_TriggerSlope  = value;
			}
		}

		public virtual double  TriggerGlitchMaskHigh
		{
			get { return m_TriggerGlitchMaskHigh; }
			set { 
				m_TriggerGlitchMaskHigh  = value;
			}
		}

		public virtual double  TriggerGlitchMaskLow
		{
			get { return m_TriggerGlitchMaskLow; }
			set { 
				m_TriggerGlitchMaskLow  = value;
			}
		}

		public virtual double  FrameTrigOffsetOnce
		{
			get { return m_FrameTrigOffsetOnce; }
			set { 
				m_FrameTrigOffsetOnce  = value;
			}
		}

		public virtual double  FrameTrigPeriod
		{
			get { return m_FrameTrigPeriod; }
			set { 
				m_FrameTrigPeriod  = value;
			}
		}

		public virtual  PeriodTrigSyncSource FrameTrigSync
		{
			get { return m_FrameTrigSync; }
			set { 
				m_FrameTrigSync  = value;
			}
		}

		public virtual  bool FrameTrigSyncForce
		{
			get { return m_FrameTrigSyncForce; }
			set { 
				m_FrameTrigSyncForce  = value;
			}
		}

		public virtual double  FrameTrigSyncGlitchMaskHigh
		{
			get { return m_FrameTrigSyncGlitchMaskHigh; }
			set { 
				m_FrameTrigSyncGlitchMaskHigh  = value;
			}
		}

		public virtual double  FrameTrigSyncGlitchMaskLow
		{
			get { return m_FrameTrigSyncGlitchMaskLow; }
			set { 
				m_FrameTrigSyncGlitchMaskLow  = value;
			}
		}

		public virtual double  AutoTriggerTime
		{
			get { return m_AutoTriggerTime; }
			set { 
				m_AutoTriggerTime  = value;
			}
		}

		public virtual double  TriggerHoldoff
		{
			get { return m_TriggerHoldoff; }
			set { 
				m_TriggerHoldoff  = value;
			}
		}

		public virtual  TriggerOutType Trigger1Output
		{
			get { return m_Trigger1Output; }
			set { 
				m_Trigger1Output  = value;
			}
		}

		public virtual  TriggerOutPolarity Trigger1OutputPolarity
		{
			get { return m_Trigger1OutputPolarity; }
			set { 
				m_Trigger1OutputPolarity  = value;
			}
		}

		public virtual  TriggerOutType Trigger2Output
		{
			get { return m_Trigger2Output; }
			set { 
				m_Trigger2Output  = value;
			}
		}

		public virtual  TriggerOutPolarity Trigger2OutputPolarity
		{
			get { return m_Trigger2OutputPolarity; }
			set { 
				m_Trigger2OutputPolarity  = value;
			}
		}

		public virtual  LOMode LOMode
		{
			get { return m_LOMode; }
			set { 
				m_LOMode  = value;
			}
		}

		public virtual  bool SetupOnly
		{
			get { return m_SetupOnly; }
			set { 
				m_SetupOnly  = value;
			}
		}

		[CategoryAttribute("Aux IF Out")]
		public virtual  AuxIFOutType AuxIFOutType
		{
			get { return m_AuxIFOutType; }
			set { 
				m_AuxIFOutType  = value;
			}
		}

		[CategoryAttribute("Aux IF Out")]
		public virtual double  ArbIFOutFreq
		{
			get { return m_ArbIFOutFreq; }
			set { 
				m_ArbIFOutFreq  = value;
			}
		}

		public virtual  System.Guid ResourceHandle
		{
			get { return m_ResourceHandle; }
			set { 
				m_ResourceHandle  = value;
			}
		}

		/// <summary>
		/// This is null only when the instance came from a stream without the DataMarshallingObject
		/// entry. Group 3, 4 and 5 references follow the same rule for their fields.
		/// </summary>
		public IPowerAcquisitionParams2 PowerAcquisitionParams2
		{
			get {return m_PowerAcquisitionParams2;}
		}
		public virtual  PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
		{
			get { return m_DataMarshallingObject; }
			set { 
				m_DataMarshallingObject  = value;
			}
		}

		public IPowerAcquisitionParams3 PowerAcquisitionParams3
		{
			get {return m_PowerAcquisitionParams3;}
		}
		public virtual  TriggerOutType Trigger3Output
		{
			get { return m_Trigger3Output; }
			set { 
				m_Trigger3Output  = value;
			}
		}

		public virtual  TriggerOutPolarity Trigger3OutputPolarity
		{
			get { return m_Trigger3OutputPolarity; }
			set { 
				m_Trigger3OutputPolarity  = value;
			}
		}

		public virtual  TriggerOutType Trigger4Output
		{
			get { return m_Trigger4Output; }
			set { 
				m_Trigger4Output  = value;
			}
		}

		public virtual  TriggerOutPolarity Trigger4OutputPolarity
		{
			get { return m_Trigger4OutputPolarity; }
			set { 
				m_Trigger4OutputPolarity  = value;
			}
		}

		public IPowerAcquisitionParams4 PowerAcquisitionParams4
		{
			get {return m_PowerAcquisitionParams4;}
		}
		public virtual  bool DodgeSpurs
		{
			get { return m_DodgeSpurs; }
			set { 
				m_DodgeSpurs  = value;
			}
		}

		[CategoryAttribute("ImageProtection")]
		public virtual double ImageShiftCustom
		{
			get { return m_ImageShiftCustom; }
			set { 
				m_ImageShiftCustom  = value;
			}
		}

		[CategoryAttribute("ImageProtection")]
		public virtual  PelraRel.Physics.ImageShiftFrequency ImageShiftType
		{
			get { return m_ImageShiftType; }
			set { 
				m_ImageShiftType  = value;
			}
		}

		public virtual  PreFilterEnable PreFilterEnable
		{
			get { return m_PreFilterEnable; }
			set { 
				m_PreFilterEnable  = value;
			}
		}

		public IPowerAcquisitionParams5 PowerAcquisitionParams5
		{
			get {return m_PowerAcquisitionParams5;}
		}
		[CategoryAttribute("Gate Setup")]
		public virtual  bool GateEnable
		{
			get { return m_GateEnable; }
			set { 
				m_GateEnable  = value;
			}
		}

		[CategoryAttribute("Gate Setup")]
		public virtual  GateSource GateSource
		{
			get { return m_GateSource; }
			set { 
				m_GateSource  = value;
			}
		}

		[CategoryAttribute("Gate Setup")]
		public virtual double  GateLevel
		{
			get { return m_GateLevel; }
			set { 
				m_GateLevel  = value;
			}
		}

		[CategoryAttribute("Gate Setup")]
		public virtual double  GateDelay
		{
			get { return m_GateDelay; }
			set { 
				m_GateDelay  = value;
			}
		}

		[CategoryAttribute("Gate Setup")]
		public virtual double  GateLength
		{
			get { return m_GateLength; }
			set { 
				m_GateLength  = value;
			}
		}

		[CategoryAttribute("Gate Setup")]
		public virtual  GateSlope GateSlope
		{
			get { return m_GateSlope; }
			set { 
				m_GateSlope  = value;
			}
		}

		public virtual double  GateGlitchMaskHigh
		{
			get { return m_GateGlitchMaskHigh; }
			set { 
				m_GateGlitchMaskHigh  = value;
			}
		}

		public virtual double  GateGlitchMaskLow
		{
			get { return m_GateGlitchMaskLow; }
			set { 
				m_GateGlitchMaskLow  = value;
			}
		}

		#endregion

		#region Additional Public Functions
	
		/// <summary>
		/// This delegates to the static Equals below, which handles null on either side, so
		/// comparing with null needs no special case.
		/// </summary>
		public static bool operator == (PowerAcquisitionParameters obj1, PowerAcquisitionParameters obj2)
		{
			return Equals(obj1, obj2);
		}
		
		/// <summary>
		/// Defined through ==, so the two operators always give opposite answers.
		/// </summary>
		public static bool operator != (PowerAcquisitionParameters obj1, PowerAcquisitionParameters obj2)
		{
			return !(obj1 == obj2);
		}

		/// <summary>
		/// Equals.
		/// Note: if adding custom members outside this code region,
		/// update this method to include the additional members in comparisons in order to fulfill the contract of object.Equals.
		/// </summary>
		public static new bool Equals(object o, object o2)
		{
			// o is typed object here, so == is a reference test and does not re-enter operator ==.
			// Both null gives true; o null with o2 set gives false.
			if(o == null) return o2 == null;
			if(o is PowerAcquisitionParameters && o2 is PowerAcquisitionParameters)
				return ((PowerAcquisitionParameters)o).Equals((PowerAcquisitionParameters)o2);
			// This is reached when either side is not a PowerAcquisitionParameters, including o2
			// null, which the instance Equals turns into false. For any other type of o, that
			// type's own Equals decides.
			return o.Equals(o2);
		}

		/// <summary>
		/// Equals.
		/// NOTE: if adding custom members outside this code region, 
		/// update this method to include the additional members in comparisons in order to fulfill the contract of object.Equals.
		/// </summary>
		public override bool Equals(object obj)
		{
			// The cast runs before the null check. When obj is null or of another type, l_this is
			// null, but the two returns below leave before it is used. Subclass instances pass the
			// is test and are compared on these fields only.
			PowerAcquisitionParameters l_this = obj as PowerAcquisitionParameters;

			if(obj == null) return false;
			if(!(obj is PowerAcquisitionParameters)) return false;
			// Every field is folded in with &= rather than &&, so all comparisons run even after a
			// mismatch. Doubles compare exactly, with no tolerance: 1.0 and 1.0000000000000002 are
			// not equal. The PowerAcquisitionParamsN references take no part, so an instance
			// loaded from an older stream equals a current one holding the same values.
			bool ret = true;

			ret &= DataSourceLocation == l_this.DataSourceLocation;
			ret &= DataSourceLocationType == l_this.DataSourceLocationType;
			ret &= DataSourceSimulationType == l_this.DataSourceSimulationType;
			ret &= DataOffset == l_this.DataOffset;
			ret &= CenterFrequency == l_this.CenterFrequency;
			ret &= SignalInput == l_this.SignalInput;
			ret &= FrequencyReferenceSource == l_this.FrequencyReferenceSource;
			ret &= ExternalReferenceFrequency == l_this.ExternalReferenceFrequency;
			ret &= ExternalReferenceLockBWType == l_this.ExternalReferenceLockBWType;
			ret &= DCCoupled == l_this.DCCoupled;
			// FrontEndSetup and MixerSetup use their own Equals when set. When unset, the other
			// side must be unset too.
			if(FrontEndSetup != null)
			{
				ret &= FrontEndSetup.Equals(l_this.FrontEndSetup);
			}

			else
			{
				ret &= l_this.FrontEndSetup == null;
			}

			if(MixerSetup != null)
			{
				ret &= MixerSetup.Equals(l_this.MixerSetup);
			}

			else
			{
				ret &= l_this.MixerSetup == null;
			}

			ret &= UseExternalSwitchBox == l_this.UseExternalSwitchBox;
			ret &= ExternalRxInSwitch == l_this.ExternalRxInSwitch;
			ret &= AcquisitionBW == l_this.AcquisitionBW;
			ret &= FilterShape == l_this.FilterShape;
			ret &= NumDetectors == l_this.NumDetectors;
			ret &= DetectorMode1 == l_this.DetectorMode1;
			ret &= DetectorMode2 == l_this.DetectorMode2;
			ret &= DetectorMode3 == l_this.DetectorMode3;
			ret &= AverageDetectorType1 == l_this.AverageDetectorType1;
			ret &= AverageDetectorType2 == l_this.AverageDetectorType2;
			ret &= AverageDetectorType3 == l_this.AverageDetectorType3;
			ret &= VideoBW1 == l_this.VideoBW1;
			ret &= VideoBW2 == l_this.VideoBW2;
			ret &= VideoBW3 == l_this.VideoBW3;
			ret &= AcquisitionTime == l_this.AcquisitionTime;
			ret &= AcquisitionPoints == l_this.AcquisitionPoints;
			ret &= DataFormat == l_this.DataFormat;
			ret &= UpdateInterval == l_this.UpdateInterval;
			ret &= TriggerSource == l_this.TriggerSource;
			ret &= TriggerLevel == l_this.TriggerLevel;
			ret &= TriggerDelay == l_this.TriggerDelay;
			ret &= TriggerSlope == l_this.TriggerSlope;
			ret &= TriggerGlitchMaskHigh == l_this.TriggerGlitchMaskHigh;
			ret &= TriggerGlitchMaskLow == l_this.TriggerGlitchMaskLow;
			ret &= FrameTrigOffsetOnce == l_this.FrameTrigOffsetOnce;
			ret &= FrameTrigPeriod == l_this.FrameTrigPeriod;
			ret &= FrameTrigSync == l_this.FrameTrigSync;
			ret &= FrameTrigSyncForce == l_this.FrameTrigSyncForce;
			ret &= FrameTrigSyncGlitchMaskHigh == l_this.FrameTrigSyncGlitchMaskHigh;
			ret &= FrameTrigSyncGlitchMaskLow == l_this.FrameTrigSyncGlitchMaskLow;
			ret &= AutoTriggerTime == l_this.AutoTriggerTime;
			ret &= TriggerHoldoff == l_this.TriggerHoldoff;
			ret &= Trigger1Output == l_this.Trigger1Output;
			ret &= Trigger1OutputPolarity == l_this.Trigger1OutputPolarity;
			ret &= Trigger2Output == l_this.Trigger2Output;
			ret &= Trigger2OutputPolarity == l_this.Trigger2OutputPolarity;
			ret &= LOMode == l_this.LOMode;
			ret &= SetupOnly == l_this.SetupOnly;
			ret &= AuxIFOutType == l_this.AuxIFOutType;
			ret &= ArbIFOutFreq == l_this.ArbIFOutFreq;
			ret &= ResourceHandle == l_this.ResourceHandle;
			ret &= Trigger3Output == l_this.Trigger3Output;
			ret &= Trigger3OutputPolarity == l_this.Trigger3OutputPolarity;
			ret &= Trigger4Output == l_this.Trigger4Output;
			ret &= Trigger4OutputPolarity == l_this.Trigger4OutputPolarity;
			ret &= DodgeSpurs == l_this.DodgeSpurs;
			ret &= ImageShiftCustom == l_this.ImageShiftCustom;
			ret &= ImageShiftType == l_this.ImageShiftType;
			ret &= PreFilterEnable == l_this.PreFilterEnable;
			ret &= GateEnable == l_this.GateEnable;
			ret &= GateSource == l_this.GateSource;
			ret &= GateLevel == l_this.GateLevel;
			ret &= GateDelay == l_this.GateDelay;
			ret &= GateLength == l_this.GateLength;
			ret &= GateSlope == l_this.GateSlope;
			ret &= GateGlitchMaskHigh == l_this.GateGlitchMaskHigh;
			ret &= GateGlitchMaskLow == l_this.GateGlitchMaskLow;
			//NOTE- if adding custom content, make sure to include it in your equals comparison

			return ret;
		}

		/// <summary>
		/// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.
		/// Note: if adding custom members outside this code region,
		/// update this method to include the additional members in the returned hash code.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash XORs every compared field's hash, and null references contribute nothing.
			// Objects equal under Equals therefore get equal hashes, provided FrontEndSetup and
			// MixerSetup hash consistently with their own Equals. XOR lets equal terms cancel:
			// DCCoupled and UseExternalSwitchBox both true give 1 ^ 1 = 0, the same as both false,
			// and enum fields with the same underlying value cancel the same way. Every property
			// is settable, so changing one after the object is used as a dictionary key or set
			// entry leaves it filed under the old hash.
			int ret = 0;


			if(DataSourceLocation != null) ret ^= DataSourceLocation.GetHashCode(); 
			ret ^= DataSourceLocationType.GetHashCode(); 
			ret ^= DataSourceSimulationType.GetHashCode(); 
			ret ^= DataOffset.GetHashCode(); 
			ret ^= CenterFrequency.GetHashCode(); 
			ret ^= SignalInput.GetHashCode(); 
			ret ^= FrequencyReferenceSource.GetHashCode(); 
			ret ^= ExternalReferenceFrequency.GetHashCode(); 
			ret ^= ExternalReferenceLockBWType.GetHashCode(); 
			ret ^= DCCoupled.GetHashCode(); 
			if(FrontEndSetup != null) ret ^= FrontEndSetup.GetHashCode(); 
			if(MixerSetup != null) ret ^= MixerSetup.GetHashCode(); 
			ret ^= UseExternalSwitchBox.GetHashCode(); 
			ret ^= ExternalRxInSwitch.GetHashCode(); 
			ret ^= AcquisitionBW.GetHashCode(); 
			ret ^= FilterShape.GetHashCode(); 
			ret ^= NumDetectors.GetHashCode(); 
			ret ^= DetectorMode1.GetHashCode(); 
			ret ^= DetectorMode2.GetHashCode(); 
			ret ^= DetectorMode3.GetHashCode(); 
			ret ^= AverageDetectorType1.GetHashCode(); 
			ret ^= AverageDetectorType2.GetHashCode(); 
			ret ^= AverageDetectorType3.GetHashCode(); 
			ret ^= VideoBW1.GetHashCode(); 
			ret ^= VideoBW2.GetHashCode(); 
			ret ^= VideoBW3.GetHashCode(); 
			ret ^= AcquisitionTime.GetHashCode(); 
			ret ^= AcquisitionPoints.GetHashCode(); 
			ret ^= DataFormat.GetHashCode(); 
			ret ^= UpdateInterval.GetHashCode(); 
			ret ^= TriggerSource.GetHashCode(); 
			ret ^= TriggerLevel.GetHashCode(); 
			ret ^= TriggerDelay.GetHashCode(); 
			ret ^= TriggerSlope.GetHashCode(); 
			ret ^= TriggerGlitchMaskHigh.GetHashCode(); 
			ret ^= TriggerGlitchMaskLow.GetHashCode(); 
			ret ^= FrameTrigOffsetOnce.GetHashCode(); 
			ret ^= FrameTrigPeriod.GetHashCode(); 
			ret ^= FrameTrigSync.GetHashCode(); 
			ret ^= FrameTrigSyncForce.GetHashCode(); 
			ret ^= FrameTrigSyncGlitchMaskHigh.GetHashCode(); 
			ret ^= FrameTrigSyncGlitchMaskLow.GetHashCode(); 
			ret ^= AutoTriggerTime.GetHashCode(); 
			ret ^= TriggerHoldoff.GetHashCode(); 
			ret ^= Trigger1Output.GetHashCode(); 
			ret ^= Trigger1OutputPolarity.GetHashCode(); 
			ret ^= Trigger2Output.GetHashCode(); 
			ret ^= Trigger2OutputPolarity.GetHashCode(); 
			ret ^= LOMode.GetHashCode(); 
			ret ^= SetupOnly.GetHashCode(); 
			ret ^= AuxIFOutType.GetHashCode(); 
			ret ^= ArbIFOutFreq.GetHashCode(); 
			ret ^= ResourceHandle.GetHashCode(); 
			ret ^= Trigger3Output.GetHashCode(); 
			ret ^= Trigger3OutputPolarity.GetHashCode(); 
			ret ^= Trigger4Output.GetHashCode(); 
			ret ^= Trigger4OutputPolarity.GetHashCode(); 
			ret ^= DodgeSpurs.GetHashCode(); 
			ret ^= ImageShiftCustom.GetHashCode(); 
			ret ^= ImageShiftType.GetHashCode(); 
			ret ^= PreFilterEnable.GetHashCode(); 
			ret ^= GateEnable.GetHashCode(); 
			ret ^= GateSource.GetHashCode(); 
			ret ^= GateLevel.GetHashCode(); 
			ret ^= GateDelay.GetHashCode(); 
			ret ^= GateLength.GetHashCode(); 
			ret ^= GateSlope.GetHashCode(); 
			ret ^= GateGlitchMaskHigh.GetHashCode(); 
			ret ^= GateGlitchMaskLow.GetHashCode(); 

			return ret;
		}

		/// <summary>
		/// Sets one property from its name and text, the reverse of one ToString line. Names
		/// compare with String.Compare, which is case-sensitive, so "centerfrequency" does not
		/// match any branch. Parse errors are not caught: bad text throws FormatException,
		/// ArgumentException or OverflowException. Null text throws for every field except
		/// DataSourceLocation and the two nested setups, whose own Parse decides.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val)
		{
			if(String.Compare(name, "DataSourceLocation") ==0 ) {
				 // Empty text maps to null, matching ToString, which writes null as an empty
				 // value.
				 if(val == null || val.Length == 0) {
					DataSourceLocation = null;
				} 
				else {
					
					DataSourceLocation = val;
					
				} 
			} 
			else if(String.Compare(name, "DataSourceLocationType") ==0 ) {
				// Enum.Parse is case-sensitive here. It takes a member name, as ToString writes
				// it, or a numeric string, and an unknown name throws ArgumentException.
				DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
			} 
			else if(String.Compare(name, "DataSourceSimulationType") ==0 ) {
				DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
			} 
			else if(String.Compare(name, "DataOffset") ==0 ) {
				
				// Int32.Parse throws OverflowException for text outside the int range, such as
				// "3000000000".
				DataOffset = Int32.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "CenterFrequency") ==0 ) {
				
				// double.Parse and double.ToString both use the current culture, so text
				// round-trips only under the same culture. For example, 1.5 written as "1,5" under
				// a comma-decimal culture parses as 15 under an English one. ToString's default
				// format keeps 15 significant digits, so 0.1 + 0.2 prints as 0.3 and does not read
				// back bit for bit.
				CenterFrequency = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "SignalInput") ==0 ) {
				SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
			} 
			else if(String.Compare(name, "FrequencyReferenceSource") ==0 ) {
				FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
			} 
			else if(String.Compare(name, "ExternalReferenceFrequency") ==0 ) {
				
				ExternalReferenceFrequency = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "ExternalReferenceLockBWType") ==0 ) {
				ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
			} 
			else if(String.Compare(name, "DCCoupled") ==0 ) {
				
				// Boolean.Parse accepts "True" and "False" in any case, which covers what ToString
				// writes.
				DCCoupled = Boolean.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "FrontEndSetup") ==0 ) {
				// The nested Parse receives the text exactly as ToString produced it. That text
				// has "&", "|" and "%" in place of "=", line breaks and ",", and is empty when the
				// setup was null.
				FrontEndSetup = PelraRel.SAPhysics.PowerRanging.IFrontEndSetup.Parse(val);
			} 
			else if(String.Compare(name, "MixerSetup") ==0 ) {
				MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
			} 
			else if(String.Compare(name, "UseExternalSwitchBox") ==0 ) {
				
				UseExternalSwitchBox = Boolean.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "ExternalRxInSwitch") ==0 ) {
				ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);
			} 
			else if(String.Compare(name, "AcquisitionBW") ==0 ) {
				
				AcquisitionBW = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "FilterShape") ==0 ) {
				FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);
			} 
			else if(String.Compare(name, "NumDetectors") ==0 ) {
				
				NumDetectors = Int32.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "DetectorMode1") ==0 ) {
				DetectorMode1 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
			} 
			else if(String.Compare(name, "DetectorMode2") ==0 ) {
				DetectorMode2 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
			} 
			else if(String.Compare(name, "DetectorMode3") ==0 ) {
				DetectorMode3 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
			} 
			else if(String.Compare(name, "AverageDetectorType1") ==0 ) {
				AverageDetectorType1 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
			} 
			else if(String.Compare(name, "AverageDetectorType2") ==0 ) {
				AverageDetectorType2 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
			} 
			else if(String.Compare(name, "AverageDetectorType3") ==0 ) {
				AverageDetectorType3 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
			} 
			else if(String.Compare(name, "VideoBW1") ==0 ) {
				
				VideoBW1 = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "VideoBW2") ==0 ) {
				
				VideoBW2 = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "VideoBW3") ==0 ) {
				
				VideoBW3 = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "AcquisitionTime") ==0 ) {
				
				AcquisitionTime = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "AcquisitionPoints") ==0 ) {
				
				AcquisitionPoints = Int32.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "DataFormat") ==0 ) {
				DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
			} 
			else if(String.Compare(name, "UpdateInterval") ==0 ) {
				
				UpdateInterval = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "TriggerSource") ==0 ) {
				TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
			} 
			else if(String.Compare(name, "TriggerLevel") ==0 ) {
				
				TriggerLevel = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "TriggerDelay") ==0 ) {
				
				TriggerDelay = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "TriggerSlope") ==0 ) {
				TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
			} 
			else if(String.Compare(name, "TriggerGlitchMaskHigh") ==0 ) {
				
				TriggerGlitchMaskHigh = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "TriggerGlitchMaskLow") ==0 ) {
				
				TriggerGlitchMaskLow = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "FrameTrigOffsetOnce") ==0 ) {
				
				FrameTrigOffsetOnce = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "FrameTrigPeriod") ==0 ) {
				
				FrameTrigPeriod = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "FrameTrigSync") ==0 ) {
				FrameTrigSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
			} 
			else if(String.Compare(name, "FrameTrigSyncForce") ==0 ) {
				
				FrameTrigSyncForce = Boolean.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "FrameTrigSyncGlitchMaskHigh") ==0 ) {
				
				FrameTrigSyncGlitchMaskHigh = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "FrameTrigSyncGlitchMaskLow") ==0 ) {
				
				FrameTrigSyncGlitchMaskLow = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "AutoTriggerTime") ==0 ) {
				
				AutoTriggerTime = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "TriggerHoldoff") ==0 ) {
				
				TriggerHoldoff = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "Trigger1Output") ==0 ) {
				Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
			} 
			else if(String.Compare(name, "Trigger1OutputPolarity") ==0 ) {
				Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
			} 
			else if(String.Compare(name, "Trigger2Output") ==0 ) {
				Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
			} 
			else if(String.Compare(name, "Trigger2OutputPolarity") ==0 ) {
				Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
			} 
			else if(String.Compare(name, "LOMode") ==0 ) {
				LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
			} 
			else if(String.Compare(name, "SetupOnly") ==0 ) {
				
				SetupOnly = Boolean.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "AuxIFOutType") ==0 ) {
				AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
			} 
			else if(String.Compare(name, "ArbIFOutFreq") ==0 ) {
				
				ArbIFOutFreq = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "ResourceHandle") ==0 ) {
				
				// new Guid accepts the hyphenated form that Guid.ToString writes, so
				// ResourceHandle round-trips exactly.
				ResourceHandle = new System.Guid(val); 
				
				 
			} 
			else if(String.Compare(name, "Trigger3Output") ==0 ) {
				Trigger3Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
			} 
			else if(String.Compare(name, "Trigger3OutputPolarity") ==0 ) {
				Trigger3OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
			} 
			else if(String.Compare(name, "Trigger4Output") ==0 ) {
				Trigger4Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
			} 
			else if(String.Compare(name, "Trigger4OutputPolarity") ==0 ) {
				Trigger4OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
			} 
			else if(String.Compare(name, "DodgeSpurs") ==0 ) {
				
				DodgeSpurs = Boolean.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "ImageShiftCustom") ==0 ) {
				
				ImageShiftCustom = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "ImageShiftType") ==0 ) {
				ImageShiftType = (PelraRel.Physics.ImageShiftFrequency)Enum.Parse(typeof(PelraRel.Physics.ImageShiftFrequency), val);
			} 
			else if(String.Compare(name, "PreFilterEnable") ==0 ) {
				PreFilterEnable = (PreFilterEnable)Enum.Parse(typeof(PreFilterEnable), val);
			} 
			else if(String.Compare(name, "GateEnable") ==0 ) {
				
				GateEnable = Boolean.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "GateSource") ==0 ) {
				GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
			} 
			else if(String.Compare(name, "GateLevel") ==0 ) {
				
				GateLevel = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "GateDelay") ==0 ) {
				
				GateDelay = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "GateLength") ==0 ) {
				
				GateLength = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "GateSlope") ==0 ) {
				GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
			} 
			else if(String.Compare(name, "GateGlitchMaskHigh") ==0 ) {
				
				GateGlitchMaskHigh = double.Parse(val); 
				
				 
			} 
			else if(String.Compare(name, "GateGlitchMaskLow") ==0 ) {
				
				GateGlitchMaskLow = double.Parse(val); 
				
				 
			} 
			else base.ParsePropertyFromString(name, val);
		}

		/// <summary>
		/// ToString.
		/// NOTE: if adding custom content, update this method to include the additional property setting
		/// in order to fulfill the contract of object.ToString().
		/// </summary>
		public override string ToString()
		{
			// Writes one Name=value line per property, each ended by Environment.NewLine. The
			// names are the ones ParsePropertyFromString matches.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();


			// Null is written as an empty value, which ParsePropertyFromString reads back as null.
			if(DataSourceLocation == null) {
				sb.AppendLine("DataSourceLocation=");
			} 
			else {
				sb.AppendLine("DataSourceLocation=" + DataSourceLocation);
			} 
			// An enum prints its member name, or its number for a value with no name; Enum.Parse
			// accepts both.
			sb.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
			sb.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());
			sb.AppendLine("DataOffset=" + DataOffset.ToString());
			// Doubles print in the current culture with at most 15 significant digits;
			// ParsePropertyFromString depends on the same culture to read them back.
			sb.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
			sb.AppendLine("SignalInput=" + SignalInput.ToString());
			sb.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
			sb.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
			sb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
			sb.AppendLine("DCCoupled=" + DCCoupled.ToString());
			if(FrontEndSetup == null) {
				sb.AppendLine("FrontEndSetup=");
			} 
			else {
				// The nested ToString can span lines and contain "=" and ",", so those characters
				// are replaced to keep the setup on this single line. For example, "A=1", a line
				// break, then "B=2,3" becomes "A&1|B&2%3".
				sb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|").Replace(",", "%"));
			} 
			if(MixerSetup == null) {
				sb.AppendLine("MixerSetup=");
			} 
			else {
				sb.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|").Replace(",", "%"));
			} 
			sb.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
			sb.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
			sb.AppendLine("AcquisitionBW=" + AcquisitionBW.ToString());
			sb.AppendLine("FilterShape=" + FilterShape.ToString());
			sb.AppendLine("NumDetectors=" + NumDetectors.ToString());
			sb.AppendLine("DetectorMode1=" + DetectorMode1.ToString());
			sb.AppendLine("DetectorMode2=" + DetectorMode2.ToString());
			sb.AppendLine("DetectorMode3=" + DetectorMode3.ToString());
			sb.AppendLine("AverageDetectorType1=" + AverageDetectorType1.ToString());
			sb.AppendLine("AverageDetectorType2=" + AverageDetectorType2.ToString());
			sb.AppendLine("AverageDetectorType3=" + AverageDetectorType3.ToString());
			sb.AppendLine("VideoBW1=" + VideoBW1.ToString());
			sb.AppendLine("VideoBW2=" + VideoBW2.ToString());
			sb.AppendLine("VideoBW3=" + VideoBW3.ToString());
			sb.AppendLine("AcquisitionTime=" + AcquisitionTime.ToString());
			sb.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
			sb.AppendLine("DataFormat=" + DataFormat.ToString());
			sb.AppendLine("UpdateInterval=" + UpdateInterval.ToString());
			sb.AppendLine("TriggerSource=" + TriggerSource.ToString());
			sb.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
			sb.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
			sb.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
			sb.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
			sb.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
			sb.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString());
			sb.AppendLine("FrameTrigPeriod=" + FrameTrigPeriod.ToString());
			sb.AppendLine("FrameTrigSync=" + FrameTrigSync.ToString());
			sb.AppendLine("FrameTrigSyncForce=" + FrameTrigSyncForce.ToString());
			sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
			sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
			sb.AppendLine("AutoTriggerTime=" + AutoTriggerTime.ToString());
			sb.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
			sb.AppendLine("Trigger1Output=" + Trigger1Output.ToString());
			sb.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());
			sb.AppendLine("Trigger2Output=" + Trigger2Output.ToString());
			sb.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());
			sb.AppendLine("LOMode=" + LOMode.ToString());
			sb.AppendLine("SetupOnly=" + SetupOnly.ToString());
			sb.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
			sb.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
			sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
			sb.AppendLine("Trigger3Output=" + Trigger3Output.ToString());
			sb.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity.ToString());
			sb.AppendLine("Trigger4Output=" + Trigger4Output.ToString());
			sb.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity.ToString());
			sb.AppendLine("DodgeSpurs=" + DodgeSpurs.ToString());
			sb.AppendLine("ImageShiftCustom=" + ImageShiftCustom.ToString());
			sb.AppendLine("ImageShiftType=" + ImageShiftType.ToString());
			sb.AppendLine("PreFilterEnable=" + PreFilterEnable.ToString());
			sb.AppendLine("GateEnable=" + GateEnable.ToString());
			sb.AppendLine("GateSource=" + GateSource.ToString());
			sb.AppendLine("GateLevel=" + GateLevel.ToString());
			sb.AppendLine("GateDelay=" + GateDelay.ToString());
			sb.AppendLine("GateLength=" + GateLength.ToString());
			sb.AppendLine("GateSlope=" + GateSlope.ToString());
			sb.AppendLine("GateGlitchMaskHigh=" + GateGlitchMaskHigh.ToString());
			sb.AppendLine("GateGlitchMaskLow=" + GateGlitchMaskLow.ToString());
			//NOTE- if adding custom content, make sure to include it in your ToString method
			return sb.ToString();
		}

		/// <summary>
		/// Clone.
		/// NOTE- if adding custom content, you MUST update this clone function to
		/// in order to achieve a valid deep copy
		/// </summary>
		public override object Clone()
		{
			// MemberwiseClone copies every field at once, and the lines below replace the
			// reference fields that get their own copy.
			PowerAcquisitionParameters cllr = base.MemberwiseClone() as PowerAcquisitionParameters;
			if(this.m_PowerAcquisitionParams1 != null) cllr.m_PowerAcquisitionParams1 = cllr;
			if(this.m_PowerAcquisitionParams2 != null) cllr.m_PowerAcquisitionParams2 = cllr;
			if(this.m_PowerAcquisitionParams3 != null) cllr.m_PowerAcquisitionParams3 = cllr;
			if(this.m_PowerAcquisitionParams4 != null) cllr.m_PowerAcquisitionParams4 = cllr;
			if(this.m_PowerAcquisitionParams5 != null) cllr.m_PowerAcquisitionParams5 = cllr;
			// String.Clone returns the same instance. Strings cannot change in place, so sharing
			// it has no effect on either copy.
			if(this.DataSourceLocation != null)
				cllr.DataSourceLocation = this.DataSourceLocation.Clone() as string;
			// MixerSetup and DataMarshallingObject get their own copies through their Clone, cast
			// back with as. A Clone that returned another type would leave the field null.
			if(this.MixerSetup != null)
				cllr.MixerSetup = this.MixerSetup.Clone() as PelraRel.SAPhysics.ExternalMixing.MixerSetup;
			if(this.FrontEndSetup is ICloneable)
				cllr.FrontEndSetup = (PelraRel.SAPhysics.PowerRanging.IFrontEndSetup)((ICloneable)this.FrontEndSetup).Clone();
			if(this.DataMarshallingObject != null)
				cllr.DataMarshallingObject 
					= this.DataMarshallingObject.Clone() as PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject;

			return cllr;
		}
		#endregion

		#region Constructors

		public PowerAcquisitionParameters() : base()
		{
			 // Each version reference points at the instance itself, so a newly built object
			 // reports every group as present; only the deserialization constructor sets some of
			 // them to null. FrontEndSetup, MixerSetup and DataMarshallingObject start null, and
			 // every other field starts at zero, false or the enum's zero value.
			 m_PowerAcquisitionParams1 = this;
			  m_PowerAcquisitionParams2 = this;
			  m_PowerAcquisitionParams3 = this;
			  m_PowerAcquisitionParams4 = this;
			  m_PowerAcquisitionParams5 = this;
		}

		#endregion

		#region Serializable implementation

		/// <summary>
		/// Constructor used for the deserialization process.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		public PowerAcquisitionParameters(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			
			// Base entries have already been read through base(info, context). This first block
			// has no catch, so a stream that lacks any of these keys, or holds a value that cannot
			// be converted to the stated type, makes the whole deserialization throw.
			m_DataSourceLocation = (string)info.GetValue("PowerAcquisitionParameters+m_DataSourceLocation", typeof(string));
			m_DataSourceLocationType = (DataSource.LocationType)info.GetValue("PowerAcquisitionParameters+m_DataSourceLocationType", typeof(DataSource.LocationType));
			m_DataSourceSimulationType = (DataSource.SimulationType)info.GetValue("PowerAcquisitionParameters+m_DataSourceSimulationType", typeof(DataSource.SimulationType));
			m_DataOffset = (int)info.GetValue("PowerAcquisitionParameters+m_DataOffset", typeof(int));
			m_CenterFrequency = (double )info.GetValue("PowerAcquisitionParameters+m_CenterFrequency", typeof(double));
			m_SignalInput = (SignalInput)info.GetValue("PowerAcquisitionParameters+m_SignalInput", typeof(SignalInput));
			m_FrequencyReferenceSource = (FrequencyReferenceType)info.GetValue("PowerAcquisitionParameters+m_FrequencyReferenceSource", typeof(FrequencyReferenceType));
			m_ExternalReferenceFrequency = (double )info.GetValue("PowerAcquisitionParameters+m_ExternalReferenceFrequency", typeof(double));
			m_ExternalReferenceLockBWType = (ExternalReferenceLockBWType)info.GetValue("PowerAcquisitionParameters+m_ExternalReferenceLockBWType", typeof(ExternalReferenceLockBWType));
			m_DCCoupled = (bool)info.GetValue("PowerAcquisitionParameters+m_DCCoupled", typeof(bool));
			m_FrontEndSetup = (PelraRel.SAPhysics.PowerRanging.IFrontEndSetup)info.GetValue("PowerAcquisitionParameters+m_FrontEndSetup", typeof(PelraRel.SAPhysics.PowerRanging.IFrontEndSetup));
			m_MixerSetup = (PelraRel.SAPhysics.ExternalMixing.MixerSetup)info.GetValue("PowerAcquisitionParameters+m_MixerSetup", typeof(PelraRel.SAPhysics.ExternalMixing.MixerSetup));
			m_UseExternalSwitchBox = (bool)info.GetValue("PowerAcquisitionParameters+m_UseExternalSwitchBox", typeof(bool));
			m_ExternalRxInSwitch = (ExternalSignalInput)info.GetValue("PowerAcquisitionParameters+m_ExternalRxInSwitch", typeof(ExternalSignalInput));
			m_AcquisitionBW = (double )info.GetValue("PowerAcquisitionParameters+m_AcquisitionBW", typeof(double));
			m_FilterShape = (RBWType)info.GetValue("PowerAcquisitionParameters+m_FilterShape", typeof(RBWType));
			m_NumDetectors = (int)info.GetValue("PowerAcquisitionParameters+m_NumDetectors", typeof(int));
			m_DetectorMode1 = (DetectorMode)info.GetValue("PowerAcquisitionParameters+m_DetectorMode1", typeof(DetectorMode));
			m_DetectorMode2 = (DetectorMode)info.GetValue("PowerAcquisitionParameters+m_DetectorMode2", typeof(DetectorMode));
			m_DetectorMode3 = (DetectorMode)info.GetValue("PowerAcquisitionParameters+m_DetectorMode3", typeof(DetectorMode));
			m_AverageDetectorType1 = (VBWAverageType)info.GetValue("PowerAcquisitionParameters+m_AverageDetectorType1", typeof(VBWAverageType));
			m_AverageDetectorType2 = (VBWAverageType)info.GetValue("PowerAcquisitionParameters+m_AverageDetectorType2", typeof(VBWAverageType));
			m_AverageDetectorType3 = (VBWAverageType)info.GetValue("PowerAcquisitionParameters+m_AverageDetectorType3", typeof(VBWAverageType));
			m_VideoBW1 = (double )info.GetValue("PowerAcquisitionParameters+m_VideoBW1", typeof(double));
			m_VideoBW2 = (double )info.GetValue("PowerAcquisitionParameters+m_VideoBW2", typeof(double));
			m_VideoBW3 = (double )info.GetValue("PowerAcquisitionParameters+m_VideoBW3", typeof(double));
			m_AcquisitionTime = (double )info.GetValue("PowerAcquisitionParameters+m_AcquisitionTime", typeof(double));
			m_AcquisitionPoints = (int)info.GetValue("PowerAcquisitionParameters+m_AcquisitionPoints", typeof(int));
			m_DataFormat = (DataFormat)info.GetValue("PowerAcquisitionParameters+m_DataFormat", typeof(DataFormat));
			m_UpdateInterval = (double )info.GetValue("PowerAcquisitionParameters+m_UpdateInterval", typeof(double));
			m_TriggerSource = (TriggerSource)info.GetValue("PowerAcquisitionParameters+m_TriggerSource", typeof(TriggerSource));
			m_TriggerLevel = (double )info.GetValue("PowerAcquisitionParameters+m_TriggerLevel", typeof(double));
			m_TriggerDelay = (double )info.GetValue("PowerAcquisitionParameters+m_TriggerDelay", typeof(double));
			m_TriggerSlope = (TriggerSlope)info.GetValue("PowerAcquisitionParameters+m_TriggerSlope", typeof(TriggerSlope));
			m_TriggerGlitchMaskHigh = (double )info.GetValue("PowerAcquisitionParameters+m_TriggerGlitchMaskHigh", typeof(double));
			m_TriggerGlitchMaskLow = (double )info.GetValue("PowerAcquisitionParameters+m_TriggerGlitchMaskLow", typeof(double));
			m_FrameTrigOffsetOnce = (double )info.GetValue("PowerAcquisitionParameters+m_FrameTrigOffsetOnce", typeof(double));
			m_FrameTrigPeriod = (double )info.GetValue("PowerAcquisitionParameters+m_FrameTrigPeriod", typeof(double));
			m_FrameTrigSync = (PeriodTrigSyncSource)info.GetValue("PowerAcquisitionParameters+m_FrameTrigSync", typeof(PeriodTrigSyncSource));
			m_FrameTrigSyncForce = (bool)info.GetValue("PowerAcquisitionParameters+m_FrameTrigSyncForce", typeof(bool));
			m_FrameTrigSyncGlitchMaskHigh = (double )info.GetValue("PowerAcquisitionParameters+m_FrameTrigSyncGlitchMaskHigh", typeof(double));
			m_FrameTrigSyncGlitchMaskLow = (double )info.GetValue("PowerAcquisitionParameters+m_FrameTrigSyncGlitchMaskLow", typeof(double));
			m_AutoTriggerTime = (double )info.GetValue("PowerAcquisitionParameters+m_AutoTriggerTime", typeof(double));
			m_TriggerHoldoff = (double )info.GetValue("PowerAcquisitionParameters+m_TriggerHoldoff", typeof(double));
			m_Trigger1Output = (TriggerOutType)info.GetValue("PowerAcquisitionParameters+m_Trigger1Output", typeof(TriggerOutType));
			m_Trigger1OutputPolarity = (TriggerOutPolarity)info.GetValue("PowerAcquisitionParameters+m_Trigger1OutputPolarity", typeof(TriggerOutPolarity));
			m_Trigger2Output = (TriggerOutType)info.GetValue("PowerAcquisitionParameters+m_Trigger2Output", typeof(TriggerOutType));
			m_Trigger2OutputPolarity = (TriggerOutPolarity)info.GetValue("PowerAcquisitionParameters+m_Trigger2OutputPolarity", typeof(TriggerOutPolarity));
			m_LOMode = (LOMode)info.GetValue("PowerAcquisitionParameters+m_LOMode", typeof(LOMode));
			m_SetupOnly = (bool)info.GetValue("PowerAcquisitionParameters+m_SetupOnly", typeof(bool));
			m_AuxIFOutType = (AuxIFOutType)info.GetValue("PowerAcquisitionParameters+m_AuxIFOutType", typeof(AuxIFOutType));
			m_ArbIFOutFreq = (double )info.GetValue("PowerAcquisitionParameters+m_ArbIFOutFreq", typeof(double));
			// The first group ends here. A field added later belongs in a new try group with
			// defaults, like the ones below. Reading it in this block would make every stream
			// saved without it fail to load.
			m_ResourceHandle = (System.Guid)info.GetValue("PowerAcquisitionParameters+m_ResourceHandle", typeof(System.Guid));
			// This is set only after every first-group key was read. That group has no fallback,
			// so PowerAcquisitionParams1 is never null on an instance that finished loading.
			m_PowerAcquisitionParams1 = this;
			// Each later group is read inside its own try, so a stream that lacks one group still
			// loads the others. GetValue throws when a key is absent. The bare catch treats any
			// failure in the group as "group not saved", not only a missing key, so a value of the
			// wrong type also falls back to defaults.
			try
			{
			m_DataMarshallingObject = (PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject)info.GetValue("PowerAcquisitionParameters+m_DataMarshallingObject", typeof(PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject));
			m_PowerAcquisitionParams2 = this;
			}
			catch{ m_PowerAcquisitionParams2 = null; m_DataMarshallingObject = new DataMarshallingObject();}
			try
			{
			m_Trigger3Output = (TriggerOutType)info.GetValue("PowerAcquisitionParameters+m_Trigger3Output", typeof(TriggerOutType));
			m_Trigger3OutputPolarity = (TriggerOutPolarity)info.GetValue("PowerAcquisitionParameters+m_Trigger3OutputPolarity", typeof(TriggerOutPolarity));
			m_Trigger4Output = (TriggerOutType)info.GetValue("PowerAcquisitionParameters+m_Trigger4Output", typeof(TriggerOutType));
			m_Trigger4OutputPolarity = (TriggerOutPolarity)info.GetValue("PowerAcquisitionParameters+m_Trigger4OutputPolarity", typeof(TriggerOutPolarity));
			m_PowerAcquisitionParams3 = this;
			}
			catch{ 
				// A failure partway through the group replaces every field of the group, including
				// any already read, so a group is either loaded whole or fully defaulted.
				m_PowerAcquisitionParams3 = null; 
				m_Trigger3Output = TriggerOutType.Off;
				m_Trigger3OutputPolarity = TriggerOutPolarity.Positive;
				m_Trigger4Output = TriggerOutType.Off;
				m_Trigger4OutputPolarity = TriggerOutPolarity.Positive;
			}
			try
			{
			m_DodgeSpurs = (bool)info.GetValue("PowerAcquisitionParameters+m_DodgeSpurs", typeof(bool));
			m_ImageShiftCustom = (double )info.GetValue("PowerAcquisitionParameters+m_ImageShiftCustom", typeof(double));
			m_ImageShiftType = (PelraRel.Physics.ImageShiftFrequency)info.GetValue("PowerAcquisitionParameters+m_ImageShiftType", typeof(PelraRel.Physics.ImageShiftFrequency));
			m_PreFilterEnable = (PreFilterEnable)info.GetValue("PowerAcquisitionParameters+m_PreFilterEnable", typeof(PreFilterEnable));
			m_PowerAcquisitionParams4 = this;
			}
			catch{ 
				// The same rule as the trigger group applies here. Null marks the missing group,
				// and all four fields return to fixed defaults, whatever was read before the
				// failure.
				m_PowerAcquisitionParams4 = null; 
				m_DodgeSpurs = false;
				m_ImageShiftCustom = 0;
				m_ImageShiftType = PelraRel.Physics.ImageShiftFrequency.None;
				m_PreFilterEnable = PreFilterEnable.Off;
			}
			try
			{
			m_GateEnable = (bool)info.GetValue("PowerAcquisitionParameters+m_GateEnable", typeof(bool));
			m_GateSource = (GateSource)info.GetValue("PowerAcquisitionParameters+m_GateSource", typeof(GateSource));
			m_GateLevel = (double )info.GetValue("PowerAcquisitionParameters+m_GateLevel", typeof(double));
			m_GateDelay = (double )info.GetValue("PowerAcquisitionParameters+m_GateDelay", typeof(double));
			m_GateLength = (double )info.GetValue("PowerAcquisitionParameters+m_GateLength", typeof(double));
			m_GateSlope = (GateSlope)info.GetValue("PowerAcquisitionParameters+m_GateSlope", typeof(GateSlope));
			m_GateGlitchMaskHigh = (double )info.GetValue("PowerAcquisitionParameters+m_GateGlitchMaskHigh", typeof(double));
			m_GateGlitchMaskLow = (double )info.GetValue("PowerAcquisitionParameters+m_GateGlitchMaskLow", typeof(double));
			m_PowerAcquisitionParams5 = this;
			}
			catch{ 
				// These are the values every stream saved without the gate group loads with, so
				// changing them changes how such data is read. GateLevel falls back to 0.5, while
				// the other numeric gate fields fall back to 0.
				m_PowerAcquisitionParams5 = null; 
				m_GateEnable = false;
				m_GateSource = GateSource.None;
				m_GateLevel = 0.5;
				m_GateDelay = 0;
				m_GateLength = 0;
				m_GateSlope = GateSlope.Positive;
				m_GateGlitchMaskHigh = 0;
				m_GateGlitchMaskLow = 0;
			}
		}


		/// <summary>
		/// Populates a SerializationInfo with the data needed to serialize 
		/// the target object.
		/// </summary>
		/// <param name="info">The SerializationInfo to populate with data.</param>
		/// <param name="context">The destination (see StreamingContext) for this serialization. 
		/// This parameter is not used when serializing.</param>
		public new void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Base entries are written first. Every key carries the "PowerAcquisitionParameters+"
			// prefix so it cannot clash with a base entry of the same field name; AddValue throws
			// on a duplicate name. The key strings must stay exactly as the deserialization
			// constructor reads them, or saved data stops loading. This method is declared new,
			// not override, but because the class lists ISerializable again, interface calls from
			// a formatter map to this method.
			base.GetObjectData(info, context);
			info.AddValue("PowerAcquisitionParameters+m_DataSourceLocation", m_DataSourceLocation);
			info.AddValue("PowerAcquisitionParameters+m_DataSourceLocationType", m_DataSourceLocationType);
			info.AddValue("PowerAcquisitionParameters+m_DataSourceSimulationType", m_DataSourceSimulationType);
			info.AddValue("PowerAcquisitionParameters+m_DataOffset", m_DataOffset);
			info.AddValue("PowerAcquisitionParameters+m_CenterFrequency", m_CenterFrequency);
			info.AddValue("PowerAcquisitionParameters+m_SignalInput", m_SignalInput);
			info.AddValue("PowerAcquisitionParameters+m_FrequencyReferenceSource", m_FrequencyReferenceSource);
			info.AddValue("PowerAcquisitionParameters+m_ExternalReferenceFrequency", m_ExternalReferenceFrequency);
			info.AddValue("PowerAcquisitionParameters+m_ExternalReferenceLockBWType", m_ExternalReferenceLockBWType);
			info.AddValue("PowerAcquisitionParameters+m_DCCoupled", m_DCCoupled);
			info.AddValue("PowerAcquisitionParameters+m_FrontEndSetup", m_FrontEndSetup);
			info.AddValue("PowerAcquisitionParameters+m_MixerSetup", m_MixerSetup);
			info.AddValue("PowerAcquisitionParameters+m_UseExternalSwitchBox", m_UseExternalSwitchBox);
			info.AddValue("PowerAcquisitionParameters+m_ExternalRxInSwitch", m_ExternalRxInSwitch);
			info.AddValue("PowerAcquisitionParameters+m_AcquisitionBW", m_AcquisitionBW);
			info.AddValue("PowerAcquisitionParameters+m_FilterShape", m_FilterShape);
			info.AddValue("PowerAcquisitionParameters+m_NumDetectors", m_NumDetectors);
			info.AddValue("PowerAcquisitionParameters+m_DetectorMode1", m_DetectorMode1);
			info.AddValue("PowerAcquisitionParameters+m_DetectorMode2", m_DetectorMode2);
			info.AddValue("PowerAcquisitionParameters+m_DetectorMode3", m_DetectorMode3);
			info.AddValue("PowerAcquisitionParameters+m_AverageDetectorType1", m_AverageDetectorType1);
			info.AddValue("PowerAcquisitionParameters+m_AverageDetectorType2", m_AverageDetectorType2);
			info.AddValue("PowerAcquisitionParameters+m_AverageDetectorType3", m_AverageDetectorType3);
			info.AddValue("PowerAcquisitionParameters+m_VideoBW1", m_VideoBW1);
			info.AddValue("PowerAcquisitionParameters+m_VideoBW2", m_VideoBW2);
			info.AddValue("PowerAcquisitionParameters+m_VideoBW3", m_VideoBW3);
			info.AddValue("PowerAcquisitionParameters+m_AcquisitionTime", m_AcquisitionTime);
			info.AddValue("PowerAcquisitionParameters+m_AcquisitionPoints", m_AcquisitionPoints);
			info.AddValue("PowerAcquisitionParameters+m_DataFormat", m_DataFormat);
			info.AddValue("PowerAcquisitionParameters+m_UpdateInterval", m_UpdateInterval);
			info.AddValue("PowerAcquisitionParameters+m_TriggerSource", m_TriggerSource);
			info.AddValue("PowerAcquisitionParameters+m_TriggerLevel", m_TriggerLevel);
			info.AddValue("PowerAcquisitionParameters+m_TriggerDelay", m_TriggerDelay);
			info.AddValue("PowerAcquisitionParameters+m_TriggerSlope", m_TriggerSlope);
			info.AddValue("PowerAcquisitionParameters+m_TriggerGlitchMaskHigh", m_TriggerGlitchMaskHigh);
			info.AddValue("PowerAcquisitionParameters+m_TriggerGlitchMaskLow", m_TriggerGlitchMaskLow);
			info.AddValue("PowerAcquisitionParameters+m_FrameTrigOffsetOnce", m_FrameTrigOffsetOnce);
			info.AddValue("PowerAcquisitionParameters+m_FrameTrigPeriod", m_FrameTrigPeriod);
			info.AddValue("PowerAcquisitionParameters+m_FrameTrigSync", m_FrameTrigSync);
			info.AddValue("PowerAcquisitionParameters+m_FrameTrigSyncForce", m_FrameTrigSyncForce);
			info.AddValue("PowerAcquisitionParameters+m_FrameTrigSyncGlitchMaskHigh", m_FrameTrigSyncGlitchMaskHigh);
			info.AddValue("PowerAcquisitionParameters+m_FrameTrigSyncGlitchMaskLow", m_FrameTrigSyncGlitchMaskLow);
			info.AddValue("PowerAcquisitionParameters+m_AutoTriggerTime", m_AutoTriggerTime);
			info.AddValue("PowerAcquisitionParameters+m_TriggerHoldoff", m_TriggerHoldoff);
			info.AddValue("PowerAcquisitionParameters+m_Trigger1Output", m_Trigger1Output);
			info.AddValue("PowerAcquisitionParameters+m_Trigger1OutputPolarity", m_Trigger1OutputPolarity);
			info.AddValue("PowerAcquisitionParameters+m_Trigger2Output", m_Trigger2Output);
			info.AddValue("PowerAcquisitionParameters+m_Trigger2OutputPolarity", m_Trigger2OutputPolarity);
			info.AddValue("PowerAcquisitionParameters+m_LOMode", m_LOMode);
			info.AddValue("PowerAcquisitionParameters+m_SetupOnly", m_SetupOnly);
			info.AddValue("PowerAcquisitionParameters+m_AuxIFOutType", m_AuxIFOutType);
			info.AddValue("PowerAcquisitionParameters+m_ArbIFOutFreq", m_ArbIFOutFreq);
			info.AddValue("PowerAcquisitionParameters+m_ResourceHandle", m_ResourceHandle);
			// Each later group is written only when the inherited m_InterfaceChecker reports that
			// interface name as supported. When it does not, the keys are left out and a reader
			// fills that group with its fallback defaults.
			if(m_InterfaceChecker.TypeInterfaceSupported("IPowerAcquisitionParams2"))
			{
			info.AddValue("PowerAcquisitionParameters+m_DataMarshallingObject", m_DataMarshallingObject);
			}
			if(m_InterfaceChecker.TypeInterfaceSupported("IPowerAcquisitionParams3"))
			{
			info.AddValue("PowerAcquisitionParameters+m_Trigger3Output", m_Trigger3Output);
			info.AddValue("PowerAcquisitionParameters+m_Trigger3OutputPolarity", m_Trigger3OutputPolarity);
			info.AddValue("PowerAcquisitionParameters+m_Trigger4Output", m_Trigger4Output);
			info.AddValue("PowerAcquisitionParameters+m_Trigger4OutputPolarity", m_Trigger4OutputPolarity);
			}
			if(m_InterfaceChecker.TypeInterfaceSupported("IPowerAcquisitionParams4"))
			{
			info.AddValue("PowerAcquisitionParameters+m_DodgeSpurs", m_DodgeSpurs);
			info.AddValue("PowerAcquisitionParameters+m_ImageShiftCustom", m_ImageShiftCustom);
			info.AddValue("PowerAcquisitionParameters+m_ImageShiftType", m_ImageShiftType);
			info.AddValue("PowerAcquisitionParameters+m_PreFilterEnable", m_PreFilterEnable);
			}
			// A new group needs its own guarded block here and a matching try block in the
			// deserialization constructor, both using the same key strings.
			if(m_InterfaceChecker.TypeInterfaceSupported("IPowerAcquisitionParams5"))
			{
			info.AddValue("PowerAcquisitionParameters+m_GateEnable", m_GateEnable);
			info.AddValue("PowerAcquisitionParameters+m_GateSource", m_GateSource);
			info.AddValue("PowerAcquisitionParameters+m_GateLevel", m_GateLevel);
			info.AddValue("PowerAcquisitionParameters+m_GateDelay", m_GateDelay);
			info.AddValue("PowerAcquisitionParameters+m_GateLength", m_GateLength);
			info.AddValue("PowerAcquisitionParameters+m_GateSlope", m_GateSlope);
			info.AddValue("PowerAcquisitionParameters+m_GateGlitchMaskHigh", m_GateGlitchMaskHigh);
			info.AddValue("PowerAcquisitionParameters+m_GateGlitchMaskLow", m_GateGlitchMaskLow);
			}
		}
	#endregion
	}
}
