/*
 * Declares the settings for a power measurement as a chain of interfaces, IPowerParams through
 * IPowerParams7. Each level inherits everything before it, so an implementation of a later level
 * must supply all earlier members. Every member is read-write. Its initial value is given as C#
 * source text in RequestInitString, and most members also carry a RequestCategoryAttribute that
 * groups them as Power Measurement, Front-End, Trigger, Segmented Capture and similar.
 * IPowerParams3 links these settings to power ranging through an IFrontEndSetup member.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.Power;
using PelraRel.SAPhysics.PowerRanging;


namespace PelraRel.SAPhysics.Power
{
	/// <summary>
	/// Base level: 29 members, 21 of which carry a category (8 Power Measurement, 8 Front-End, 5
	/// Trigger).
	/// </summary>
	public interface IPowerParams
	{
		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("PowerMeasurementMethod.HardwareFFT")]
		PowerMeasurementMethod MeasurementMethod { get; set; }

		/// <summary>
		/// The init text is the expression new ChannelInfo[0], so the default is an empty array
		/// rather than null, unlike the array members elsewhere whose init text is null.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("new ChannelInfo[0]")]
		ChannelInfo[] Channels { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool IncludePowerSpectrum { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("1.0e-3")]
		double AcquisitionTime { get; set; }

		/// <summary>
		/// The init texts 1.0e-3 and 1.0e9 use exponent form, meaning 0.001 and 1,000,000,000.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("1.0e9")]
		double CenterFrequency { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("PowerDetectorType.RmsAverage")]
		PowerDetectorType DetectorType { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("PowerResolutionBandwidthMode.BestSpeed")]
		PowerResolutionBandwidthMode ResolutionBWMode { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double ResolutionBW { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Front-End")]
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool DCCoupled { get; set; }

		/// <summary>
		/// ElecAttBypass is the only Front-End flag that defaults to true; DCCoupled and
		/// UsePreSelector default to false.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Front-End")]
		[PelraRel.Physics.RequestInitStringAttribute("true")]
		bool ElecAttBypass { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Front-End")]
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double ElecAttenuation { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Front-End")]
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double IFGain { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Front-End")]
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double MechAttenuation { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Front-End")]
		[PelraRel.Physics.RequestInitStringAttribute("PreAmpMode.Off")]
		PreAmpMode PreAmpMode { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Front-End")]
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double PreSelectorOffset { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Front-End")]
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool UsePreSelector { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Trigger")]
		[PelraRel.Physics.RequestInitStringAttribute("1.2")]
		double TriggerLevel { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Trigger")]
		[PelraRel.Physics.RequestInitStringAttribute("TriggerSlope.Positive")]
		TriggerSlope TriggerSlope { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Trigger")]
		[PelraRel.Physics.RequestInitStringAttribute("TriggerSource.Free")]
		TriggerSource TriggerSource { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Trigger")]
		[PelraRel.Physics.RequestInitStringAttribute("1.0")]
		double TriggerTimeout { get; set; }
		
		[PelraRel.Physics.RequestCategoryAttribute("Trigger")]
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double TriggerDelay { get; set; }

		/// <summary>
		/// The last eight members of this interface carry an init string but no category.
		/// 10000000.0 is written out in full and equals 1.0e7.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("10000000.0")]
		double ExternalReferenceFrequency  { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		double ExternalAtten  { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("FrequencyReferenceType.AutoExternalFrequencyReference")]
		FrequencyReferenceType FrequencyReferenceSource  { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("SignalInput.FpMainRf")]
		SignalInput SignalInput  { get; set; }
		/// <summary>
		/// This uses the same fully qualified AutoIF init text that ActualIFType uses in the power
		/// completion contract.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("PelraRel.Physics.IFTypes.AutoIF")]
		IFTypes IFType  { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("LOMode.SLW")]
		LOMode LOMode  { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("System.Guid.Empty")]
		System.Guid ResourceHandle { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool SetupOnly  { get; set; }
	}

	/// <summary>
	/// Adds spur suppression and noise correction, both defaulting to false.
	/// </summary>
	public interface IPowerParams2 : IPowerParams
	{
		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool DoSpurSuppression { get; set; }

		/// <summary>
		/// The shift frequency is declared independently of the DoSpurSuppression flag and has its
		/// own default.
		/// </summary>
		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("987654.321")]
        double SpurSuppressionShiftFrequency { get; set; }

		[PelraRel.Physics.RequestCategoryAttribute("Power Measurement")]
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		bool DoNoiseCorrection { get; set; }
	}

	/// <summary>
	/// IPowerParams is listed again even though IPowerParams2 already inherits it; C# merges the
	/// repeated base, so no member is declared twice.
	/// </summary>
	public interface IPowerParams3 : IPowerParams, IPowerParams2
	{
		/// <summary>
		/// IFrontEndSetup is also the element type of Result in the power-ranging completion
		/// contract.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("null")]
		[PelraRel.Physics.RequestCategoryAttribute("Front End Ranging")]
		PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup{ get; set; }
	}

	/// <summary>
	/// Adds segmented-capture settings, image protection and a second-input attenuation. Its one
	/// base, IPowerParams3, brings in both earlier levels.
	/// </summary>
	public interface IPowerParams4 : IPowerParams3
	{
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		bool SegmentedCapture { get; set; }
		/// <summary>
		/// Each segment span is declared twice, as a double and as an int point count, and all of
		/// them default to zero. Nothing in this interface ties a pair together.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		int SegmentCount { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		double SegmentPreTrigger { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		int SegmentPreTriggerPoints { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		double SegmentPostTrigger { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		int SegmentPostTriggerPoints { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		bool FixedSegmentLength { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("false")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		bool FastSegmentRearm { get; set; }
		/// <summary>
		/// This is separate from the base TriggerSource: it defaults to Video, while TriggerSource
		/// defaults to Free.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("TriggerSource.Video")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		TriggerSource SegmentTrigger { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("0.0")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		double SegmentLength { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("0")]
		[PelraRel.Physics.RequestCategoryAttribute("Segmented Capture")]
		int SegmentLengthPoints { get; set; }
		/// <summary>
		/// These last two carry no category. The 20.0 attenuation is the only non-zero numeric
		/// default at this level.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("ImageProtectMode.Off")]
		ImageProtectMode ImageProtect { get; set; }
		[PelraRel.Physics.RequestInitStringAttribute("20.0")]
		double SecondInputAttenuation { get; set; }
	}

	/// <summary>
	/// Adds a per-channel point count that defaults to 1. Its base list repeats the whole chain,
	/// which the language collapses.
	/// </summary>
	public interface IPowerParams5 : IPowerParams, IPowerParams2,IPowerParams3, IPowerParams4
	{
		[PelraRel.Physics.RequestInitStringAttribute("1")]
		int PointsPerChannel { get; set; }
	}

	public interface IPowerParams6 : IPowerParams, IPowerParams2,IPowerParams3, IPowerParams4, IPowerParams5
	{
		[PelraRel.Physics.RequestInitStringAttribute("AuxIFOutType.Off")]
		[PelraRel.Physics.RequestCategoryAttribute("Aux IF Out")]
		PelraRel.Physics.AuxIFOutType AuxIFOutType  { get; set; }
		/// <summary>
		/// The init text 70e6 equals 70,000,000.
		/// </summary>
		[PelraRel.Physics.RequestInitStringAttribute("70e6")]
		[PelraRel.Physics.RequestCategoryAttribute("Aux IF Out")]
		double ArbIFOutFreq  { get; set; }
	}
	/// <summary>
	/// Top of the chain: an IPowerParams7 implementation must provide every member from
	/// IPowerParams through this image-shift setting.
	/// </summary>
	public interface IPowerParams7 : IPowerParams, IPowerParams2,IPowerParams3, IPowerParams4, IPowerParams5,IPowerParams6
	{
		[PelraRel.Physics.RequestCategoryAttribute("ImageProtection")] 
		[PelraRel.Physics.RequestInitStringAttribute("ImageShiftFrequency.None")]
		PelraRel.Physics.ImageShiftFrequency ImageShiftType { get; set; }
	}

}
