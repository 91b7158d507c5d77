/*
 * Declares the settings contract for continuous power acquisition as a chain of interfaces, where
 * each later interface extends the earlier ones and adds settings. Every setting carries an init
 * string giving its default as a C# expression, and most also carry a category string. The
 * interfaces add, in turn, the base acquisition settings, a marshalling object kept out of
 * equality, trigger outputs 3 and 4, spur and image-shift options with a pre-filter, and gate
 * setup. The DataFormat enum is the type of one of these settings.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.PowerAcquisition;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.PowerAcquisition
{
	/// <summary>
	/// Selects which NewData arrays are filled: the double arrays for Double, the float arrays for
	/// Float.
	/// </summary>
	public enum DataFormat
	{
		/// <summary>
		/// Enum values follow declaration order: Double is 0, ClientSideBuffer 1 and Float 2.
		/// DataFormat.Double, the init default used below, is therefore also the zero value, so
		/// inserting a member before Float would change Float's underlying value.
		/// </summary>
		Double,
		ClientSideBuffer,
		Float
	}
	
	/// <summary>
	/// Settings for continuous power acquisition. The init strings are C# source; note the escaped
	/// quotes that make the file name a string literal.
	/// </summary>
	public interface IPowerAcquisitionParams1
	{
		/// <summary>
		/// The three Data Source settings work together: a location string, a location type that
		/// defaults to File, and a simulation type that defaults to Noise.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Data Source")]
		[PelraRel.Physics.RequestInitStringAttribute("\"PowerAcquisition.csv\"")]
		string DataSourceLocation { get; set;  }
		[PelraRel.Physics.RequestCategoryAttribute("Data Source")]
		[PelraRel.Physics.RequestInitStringAttribute("LocationType.File")]
		PelraRel.Physics.DataSource.LocationType DataSourceLocationType { get; set;  }
		[PelraRel.Physics.RequestCategoryAttribute("Data Source")]
		[PelraRel.Physics.RequestInitStringAttribute("SimulationType.Noise")]
		PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType { get; set;  }
		/// <summary>
		/// Defaults to zero, so data starts at the beginning of the source.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		int DataOffset { get; set;  }
		/// <summary>
		/// This default of 50e6 differs from the 1.0e9 default in IPowerParams.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("50e6")]
		double CenterFrequency { get; set;  }
		/// <summary>
		/// Same FpMainRf default input as IPowerParams.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("SignalInput.FpMainRf")]
		PelraRel.Physics.SignalInput SignalInput { get; set;  }
		/// <summary>
		/// Defaults to the internal reference, unlike the AutoExternal default in IPowerParams. The
		/// external frequency and lock bandwidth settings still keep their own defaults.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Frequency Reference")]
		[PelraRel.Physics.RequestInitStringAttribute("FrequencyReferenceType.InternalFrequencyReference")]
		PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource { get; set;  }
		[PelraRel.Physics.RequestCategoryAttribute("Frequency Reference")]
		[PelraRel.Physics.RequestInitStringAttribute("10000000.0")]
		double ExternalReferenceFrequency { get; set;  }
		/// <summary>
		/// The external reference lock bandwidth defaults to Narrow.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Frequency Reference")]
		[PelraRel.Physics.RequestInitStringAttribute("ExternalReferenceLockBWType.Narrow")]
		PelraRel.Physics.ExternalReferenceLockBWType ExternalReferenceLockBWType { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool DCCoupled { get; set;  }
		/// <summary>
		/// As in IPowerParams3, the default is null, so code reading this must allow for no
		/// front-end setup.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("PowerRanging")]
		[PelraRel.Physics.RequestInitStringAttribute("null")]
		PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup { get; set;  }
		/// <summary>
		/// Unlike FrontEndSetup, the init string constructs a new MixerSetup, so this member is not
		/// null by default.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("ExternalMixing")]
		[PelraRel.Physics.RequestInitStringAttribute("new PelraRel.SAPhysics.ExternalMixing.MixerSetup()")]
		PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup { get; set; }
		/// <summary>
		/// ExternalRxInSwitch keeps its RFInputOutput0 default even while this flag stays false;
		/// the two are set separately.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("ExternalSwitchBox")]
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool UseExternalSwitchBox { get; set;}
		[PelraRel.Physics.RequestCategoryAttribute("ExternalSwitchBox")]
		[PelraRel.Physics.RequestInitStringAttribute("ExternalSignalInput.RFInputOutput0")]
		PelraRel.Physics.ExternalSignalInput ExternalRxInSwitch { get; set;}
		/// <summary>
		/// The 1000000.0 acquisition bandwidth default equals each VideoBW default below, and the
		/// filter shape defaults to Gaussian.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
		double AcquisitionBW { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("RBWType.Gaussian")]
		PelraRel.Physics.RBWType FilterShape { get; set; }
		/// <summary>
		/// NumDetectors defaults to 1. Each numbered detector setting (DetectorMode,
		/// AverageDetectorType, VideoBW) exists for indices 1 to 3, giving room for up to three
		/// detectors.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("1")]
		int NumDetectors { get; set;  }
		/// <summary>
		/// All three detectors default to RosenFell with LogPowerAverage and a 1000000.0 video
		/// bandwidth. The settings for detectors 2 and 3 hold these defaults even while
		/// NumDetectors is 1.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
		PelraRel.Physics.DetectorMode DetectorMode1  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
		PelraRel.Physics.DetectorMode DetectorMode2  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.DetectorMode.RosenFell")]
		PelraRel.Physics.DetectorMode DetectorMode3  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("VBWAverageType.LogPowerAverage")]
		PelraRel.Physics.VBWAverageType AverageDetectorType1  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("VBWAverageType.LogPowerAverage")]
		PelraRel.Physics.VBWAverageType AverageDetectorType2  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("VBWAverageType.LogPowerAverage")]
		PelraRel.Physics.VBWAverageType AverageDetectorType3  { get; set;  }
		/// <summary>
		/// Each VideoBWn goes with DetectorModen and AverageDetectorTypen of the same index.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
		double VideoBW1  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
		double VideoBW2  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("1000000.0")]
		double VideoBW3  { get; set;  }
		/// <summary>
		/// The default of 1.0e-3 matches IPowerParams. If the 1001 default points span both ends of
		/// this time, they are 1.0e-6 apart (1.0e-3 / 1000).
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("1.0e-3")]
		double AcquisitionTime  { get; set;  }
		/// <summary>
		/// Defaults to 1001 points over the 1.0e-3 default AcquisitionTime.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("1001")]
		int AcquisitionPoints  { get; set;  }
		/// <summary>
		/// Defaults to Double, the value that selects the double arrays.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("DataFormat.Double")]
		DataFormat DataFormat  { get; set;  }
		/// <summary>
		/// Defaults to 0, the same as every other timing default in this interface.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		double UpdateInterval  { get; set;  }
		/// <summary>
		/// Free-run triggering is the default, the same as in IPowerParams.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("TriggerSource.Free")]
		PelraRel.Physics.TriggerSource TriggerSource  { get; set;  }
		/// <summary>
		/// This trigger level default of 0.5 differs from the 1.2 default in IPowerParams.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0.5")]
		double TriggerLevel  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double TriggerDelay  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("TriggerSlope.Positive")]
		PelraRel.Physics.TriggerSlope TriggerSlope  { get; set;  }
		/// <summary>
		/// Both trigger glitch masks default to 0.0.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double TriggerGlitchMaskHigh  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double TriggerGlitchMaskLow  { get; set;  }
		/// <summary>
		/// The frame-trigger settings all default to zero, off or None.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double FrameTrigOffsetOnce  { get; set;  }
		/// <summary>
		/// With a 0.0 period and sync source None, the frame trigger does nothing by default.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double FrameTrigPeriod  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.PeriodTrigSyncSource.None")]
		PelraRel.Physics.PeriodTrigSyncSource FrameTrigSync  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool FrameTrigSyncForce  { get; set;  }
		/// <summary>
		/// The init string "0" is an int literal. It is still valid for this double property,
		/// because C# converts int to double implicitly.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		double FrameTrigSyncGlitchMaskHigh  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		double FrameTrigSyncGlitchMaskLow  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double AutoTriggerTime  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double TriggerHoldoff  { get; set;  }
		/// <summary>
		/// Output 1 defaults to Sweeping, while output 2 defaults to Off. Both polarities default
		/// to Positive.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("TriggerOutType.Sweeping")]
		PelraRel.Physics.TriggerOutType Trigger1Output  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("TriggerOutPolarity.Positive")]
		PelraRel.Physics.TriggerOutPolarity Trigger1OutputPolarity  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("TriggerOutType.Off")]
		PelraRel.Physics.TriggerOutType Trigger2Output  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("TriggerOutPolarity.Positive")]
		PelraRel.Physics.TriggerOutPolarity Trigger2OutputPolarity  { get; set;  }
		/// <summary>
		/// The init string fully qualifies LOMode. The SLW default is the same as in IPowerParams.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.LOMode.SLW")]
		PelraRel.Physics.LOMode LOMode  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool SetupOnly  { get; set;  }
		/// <summary>
		/// AuxIFOutType and ArbIFOutFreq have the same defaults and category as in IPowerParams6.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("AuxIFOutType.Off")]
		[PelraRel.Physics.RequestCategoryAttribute("Aux IF Out")]
		PelraRel.Physics.AuxIFOutType AuxIFOutType  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("70e6")]
		[PelraRel.Physics.RequestCategoryAttribute("Aux IF Out")]
		double ArbIFOutFreq  { get; set;  }
		/// <summary>
		/// As in IPowerParams, Guid.Empty means no resource handle is set by default.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("System.Guid.Empty")]
		System.Guid ResourceHandle  { get; set;  }
	}
	
	/// <summary>
	/// Adds only the marshalling object to the base settings.
	/// </summary>
	public interface IPowerAcquisitionParams2 : IPowerAcquisitionParams1
	{
		/// <summary>
		/// Because of EqualityAttribute(false), this member is left out of equality comparison of
		/// the params.
		/// </summary>
		[PelraRel.Physics.EqualityAttribute(false)]
		[PelraRel.Physics.RequestInitStringAttribute("new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject()")]
		PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject { get; set;  }
	}

	/// <summary>
	/// Adds trigger outputs 3 and 4, both Off by default, matching output 2.
	/// </summary>
	public interface IPowerAcquisitionParams3 : IPowerAcquisitionParams1, IPowerAcquisitionParams2
	{
		/// <summary>
		/// Each new output pair follows the same layout as outputs 1 and 2: a TriggerOutType and a
		/// TriggerOutPolarity.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("TriggerOutType.Off")]
		PelraRel.Physics.TriggerOutType Trigger3Output  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("TriggerOutPolarity.Positive")]
		PelraRel.Physics.TriggerOutPolarity Trigger3OutputPolarity  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("TriggerOutType.Off")]
		PelraRel.Physics.TriggerOutType Trigger4Output  { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("TriggerOutPolarity.Positive")]
		PelraRel.Physics.TriggerOutPolarity Trigger4OutputPolarity  { get; set;  }
	}
	
	/// <summary>
	/// IPowerAcquisitionParams1 and IPowerAcquisitionParams2 are already inherited through
	/// IPowerAcquisitionParams3, so listing them again changes nothing.
	/// </summary>
	public interface IPowerAcquisitionParams4 : IPowerAcquisitionParams1, IPowerAcquisitionParams2, IPowerAcquisitionParams3
	{
		/// <summary>
		/// Spur dodging is off by default.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool DodgeSpurs  { get; set;  }
		/// <summary>
		/// ImageShiftCustom defaults to 0. ImageShiftType has the same name, default and category
		/// as in IPowerParams7.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("ImageProtection")]
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		double ImageShiftCustom  { get; set;  }
		[PelraRel.Physics.RequestCategoryAttribute("ImageProtection")]
		[PelraRel.Physics.RequestInitStringAttribute("ImageShiftFrequency.None")]
		PelraRel.Physics.ImageShiftFrequency ImageShiftType  { get; set;  }
		/// <summary>
		/// The init string uses the full namespace of PreFilterEnable, with Off as the default.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.SAPhysics.IQPairs.PreFilterEnable.Off")]
		PelraRel.SAPhysics.IQPairs.PreFilterEnable PreFilterEnable  { get; set;  }
	}

	/// <summary>
	/// The only settings added here are those for gating.
	/// </summary>
	public interface IPowerAcquisitionParams5 : IPowerAcquisitionParams1,IPowerAcquisitionParams2, IPowerAcquisitionParams3, IPowerAcquisitionParams4
	{
		/// <summary>
		/// Gating is off by default; the other gate settings default to zero, None or Positive.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Gate Setup")]
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool GateEnable { get; set;  }
		[PelraRel.Physics.RequestCategoryAttribute("Gate Setup")]
		[PelraRel.Physics.RequestInitStringAttribute("GateSource.None")]
		PelraRel.Physics.GateSource GateSource { get; set;  }
		/// <summary>
		/// The 0.5 gate level default matches the TriggerLevel default in IPowerAcquisitionParams1.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Gate Setup")]
		[PelraRel.Physics.RequestInitStringAttribute("0.5")]
		double GateLevel { get; set;  }
		[PelraRel.Physics.RequestCategoryAttribute("Gate Setup")]
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double GateDelay { get; set;  }
		[PelraRel.Physics.RequestCategoryAttribute("Gate Setup")]
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double GateLength { get; set;  }
		[PelraRel.Physics.RequestCategoryAttribute("Gate Setup")]
		[PelraRel.Physics.RequestInitStringAttribute("GateSlope.Positive")]
		PelraRel.Physics.GateSlope GateSlope { get; set;  }
		/// <summary>
		/// The two gate glitch masks default to 0.0. Unlike the other gate settings, they carry no
		/// Gate Setup category.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double GateGlitchMaskHigh { get; set;  }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double GateGlitchMaskLow { get; set;  }
	}
}
