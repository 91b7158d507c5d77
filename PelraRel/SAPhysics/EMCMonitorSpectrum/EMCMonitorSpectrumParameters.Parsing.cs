/*
 * Restores this parameter object's settings from name and value text, one setting per call.
 * ParsePropertyFromString runs a chain of exact name tests. The matching branch converts the text
 * to the property's type and assigns it through the property setter. Names it does not know go on
 * to the base class. Scalars go through the Parse methods of bool, int, long, double, Guid and
 * Enum. List settings are split on commas, and two composite settings hand their text to another
 * type's Parse. The frequency mask trigger setup is a nested list of name&value pieces joined by
 * '|', and each piece is fed to that setup's own ParsePropertyFromString. Each call touches only
 * one property, so any ordering between related settings depends on the order in which a caller
 * supplies the names.
 */
using System;
using System.Runtime.Serialization;
namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{   
	public partial class EMCMonitorSpectrumParameters : PelraRel.Physics.PhysicsParameters, IEMCMonitorSpectrumParams10, PelraRel.SAPhysics.EMCTimeDomain.IEMCTimeDomainParams9, PelraRel.SAPhysics.IQPairs.IIQPairsParams27, PelraRel.SAPhysics.IQPairs.IIQPairsParams26, PelraRel.SAPhysics.IQPairs.IIQPairsParams25, PelraRel.SAPhysics.IQPairs.IIQPairsParams24, PelraRel.SAPhysics.IQPairs.IIQPairsParams23, PelraRel.SAPhysics.IQPairs.IIQPairsParams22, PelraRel.SAPhysics.IQPairs.IIQPairsParams21, PelraRel.SAPhysics.IQPairs.IIQPairsParams20, PelraRel.SAPhysics.IQPairs.IIQPairsParams19, PelraRel.SAPhysics.IQPairs.IIQPairsParams18, PelraRel.SAPhysics.IQPairs.IIQPairsParams17, PelraRel.SAPhysics.IQPairs.IIQPairsParams16, PelraRel.SAPhysics.IQPairs.IIQPairsParams15, PelraRel.SAPhysics.IQPairs.IIQPairsParams14, PelraRel.SAPhysics.IQPairs.IIQPairsParams13, PelraRel.SAPhysics.IQPairs.IIQPairsParams12, PelraRel.SAPhysics.IQPairs.IIQPairsParams11, PelraRel.SAPhysics.IQPairs.IIQPairsParams10, PelraRel.SAPhysics.IQPairs.IIQPairsParams9, PelraRel.SAPhysics.IQPairs.IIQPairsParams8, PelraRel.SAPhysics.IQPairs.IIQPairsParams7, PelraRel.SAPhysics.IQPairs.IIQPairsParams6, PelraRel.SAPhysics.IQPairs.IIQPairsParams5, PelraRel.SAPhysics.IQPairs.IIQPairsParams4, PelraRel.SAPhysics.IQPairs.IIQPairsParams3, PelraRel.SAPhysics.IQPairs.IIQPairsParams2, PelraRel.SAPhysics.IQPairs.IIQPairsParams1, PelraRel.SAPhysics.IQPairs.IIQPairsParams, PelraRel.SAPhysics.EMCTimeDomain.IEMCTimeDomainParams4, PelraRel.SAPhysics.EMCTimeDomain.IEMCTimeDomainParams1, IEMCMonitorSpectrumParams4, PelraRel.SAPhysics.EMCTimeDomain.IEMCTimeDomainParams3, IEMCMonitorSpectrumParams3, IEMCMonitorSpectrumParams2, PelraRel.SAPhysics.EMCTimeDomain.IEMCTimeDomainParams2, IEMCMonitorSpectrumParams1, ISerializable
	{
		// Restores one named setting from its saved text. The name is matched with string.Compare,
		// which is case-sensitive, and the first match assigns the value and returns at once. A
		// name that matches none of the branches is passed to the base class, so settings defined
		// there still load. The numeric parses, except the filter taps, use no explicit culture, so
		// decimal separators in the text must suit the current culture. Any parse failure throws and leaves this setting
		// unchanged, except for arrays that are being reused.
		public override void ParsePropertyFromString(string name, string val)
		{
			// Every branch has the same shape: an exact name test, one conversion, one assignment
			// and an immediate return, so at most one branch runs per call. The tests are checked
			// top to bottom, so a name near the bottom costs almost two hundred failed comparisons
			// before it is found. Since no name literal repeats, moving a branch changes only that
			// cost and never which branch handles a name. bool.Parse accepts True or False in any
			// letter case and ignores surrounding white space; anything else, such as 1 or yes,
			// throws FormatException.
			if (string.Compare(name, "ADCDirect") == 0) { this.ADCDirect = bool.Parse(val); return; }
			// Enum.Parse here, as in every enum branch, is case-sensitive. It accepts a member
			// name or an integer string, and comma-separated names are combined bitwise. An
			// integer that names no member is still stored, with no range check, while an unknown
			// name throws ArgumentException.
			if (string.Compare(name, "ADCDither") == 0) { this.ADCDither = (PelraRel.Physics.ADCDitherMode)Enum.Parse(typeof(PelraRel.Physics.ADCDitherMode), val); return; }
			// int.Parse rejects text with a fraction, such as 100.5, with FormatException, and a
			// value beyond the int range with OverflowException; the wider count has its own
			// entry, AcquisitionPoints64, further down.
			if (string.Compare(name, "AcquisitionPoints") == 0) { this.AcquisitionPoints = int.Parse(val); return; }
			if (string.Compare(name, "AcquisitionTime") == 0) { this.AcquisitionTime = double.Parse(val); return; }
			if (string.Compare(name, "AutoAttenuator") == 0) { this.AutoAttenuator = bool.Parse(val); return; }
			// A frequency written with no separators, such as 2400000000, reads the same under any
			// culture. Text such as 2.4E9 depends on the current culture recognising the point as
			// its decimal separator.
			if (string.Compare(name, "CenterFrequency") == 0) { this.CenterFrequency = double.Parse(val); return; }
			if (string.Compare(name, "DataFormat") == 0) { this.DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.DataFormat), val); return; }
			// Both null and empty text store null, so this branch never passes an empty string to
			// the setter; any other text, white space included, is stored exactly as given.
			if (string.Compare(name, "DataSourceLocation") == 0) { if (val == null || val.Length == 0) { this.DataSourceLocation = null; } else { this.DataSourceLocation = val; } return; }
			if (string.Compare(name, "DataSourceLocationType") == 0) { this.DataSourceLocationType = (PelraRel.Physics.DataSource.LocationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType), val); return; }
			if (string.Compare(name, "DataSourceSimulationType") == 0) { this.DataSourceSimulationType = (PelraRel.Physics.DataSource.SimulationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.SimulationType), val); return; }
			if (string.Compare(name, "DCCoupled") == 0) { this.DCCoupled = bool.Parse(val); return; }
			if (string.Compare(name, "ElecAttBypass") == 0) { this.ElecAttBypass = bool.Parse(val); return; }
			if (string.Compare(name, "ElecAttenuation") == 0) { this.ElecAttenuation = double.Parse(val); return; }
			if (string.Compare(name, "ExternalAtten") == 0) { this.ExternalAtten = double.Parse(val); return; }
			// FilterShape takes one RBWType member by name or number; it is read independently of
			// RBW, which has its own entry further down.
			if (string.Compare(name, "FilterShape") == 0) { this.FilterShape = (PelraRel.Physics.RBWType)Enum.Parse(typeof(PelraRel.Physics.RBWType), val); return; }
			if (string.Compare(name, "FrameTrigOffsetOnce") == 0) { this.FrameTrigOffsetOnce = double.Parse(val); return; }
			if (string.Compare(name, "FrameTriggerPeriod") == 0) { this.FrameTriggerPeriod = double.Parse(val); return; }
			if (string.Compare(name, "FrameTriggerSync") == 0) { this.FrameTriggerSync = (PelraRel.Physics.PeriodTrigSyncSource)Enum.Parse(typeof(PelraRel.Physics.PeriodTrigSyncSource), val); return; }
			if (string.Compare(name, "IFBW") == 0) { this.IFBW = double.Parse(val); return; }
			if (string.Compare(name, "IFMixACPFilter") == 0) { this.IFMixACPFilter = bool.Parse(val); return; }
			if (string.Compare(name, "IFWideMax") == 0) { this.IFWideMax = bool.Parse(val); return; }
			if (string.Compare(name, "IFGain") == 0) { this.IFGain = double.Parse(val); return; }
			if (string.Compare(name, "IFType") == 0) { this.IFType = (PelraRel.Physics.IFTypes)Enum.Parse(typeof(PelraRel.Physics.IFTypes), val); return; }
			if (string.Compare(name, "LOMode") == 0) { this.LOMode = (PelraRel.Physics.LOMode)Enum.Parse(typeof(PelraRel.Physics.LOMode), val); return; }
			if (string.Compare(name, "MechAttenuation") == 0) { this.MechAttenuation = double.Parse(val); return; }
			if (string.Compare(name, "PreFilterBW") == 0) { this.PreFilterBW = double.Parse(val); return; }
			if (string.Compare(name, "PreFilterEnable") == 0) { this.PreFilterEnable = (PelraRel.SAPhysics.IQPairs.PreFilterEnable)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.PreFilterEnable), val); return; }
			if (string.Compare(name, "PreAmpMode") == 0) { this.PreAmpMode = (PelraRel.Physics.PreAmpMode)Enum.Parse(typeof(PelraRel.Physics.PreAmpMode), val); return; }
			if (string.Compare(name, "PreSelectorOffset") == 0) { this.PreSelectorOffset = double.Parse(val); return; }
			// RecycleData is an enum choice rather than a bool, so text such as True is rejected
			// unless OffLowMedHigh has a member of that exact name.
			if (string.Compare(name, "RecycleData") == 0) { this.RecycleData = (PelraRel.Physics.OffLowMedHigh)Enum.Parse(typeof(PelraRel.Physics.OffLowMedHigh), val); return; }
			if (string.Compare(name, "RFGain") == 0) { this.RFGain = double.Parse(val); return; }
			if (string.Compare(name, "SampleTime") == 0) { this.SampleTime = double.Parse(val); return; }
			if (string.Compare(name, "SignalInput") == 0) { this.SignalInput = (PelraRel.Physics.SignalInput)Enum.Parse(typeof(PelraRel.Physics.SignalInput), val); return; }
			if (string.Compare(name, "TimeCorrections") == 0) { this.TimeCorrections = (PelraRel.Physics.OnOff)Enum.Parse(typeof(PelraRel.Physics.OnOff), val); return; }
			if (string.Compare(name, "TriggerDelay") == 0) { this.TriggerDelay = double.Parse(val); return; }
			// TriggerDelay and TriggerDelayPoints are separate entries, read as double and int,
			// and nothing here reconciles them. If both appear, both setters run, in the order the
			// caller supplies them.
			if (string.Compare(name, "TriggerDelayPoints") == 0) { this.TriggerDelayPoints = int.Parse(val); return; }
			if (string.Compare(name, "TriggerGlitchMaskHigh") == 0) { this.TriggerGlitchMaskHigh = double.Parse(val); return; }
			if (string.Compare(name, "TriggerGlitchMaskLow") == 0) { this.TriggerGlitchMaskLow = double.Parse(val); return; }
			if (string.Compare(name, "TriggerHoldoff") == 0) { this.TriggerHoldoff = double.Parse(val); return; }
			// TriggerLevel takes any double the current culture can parse, including negative
			// values such as -25; no range is enforced at this point.
			if (string.Compare(name, "TriggerLevel") == 0) { this.TriggerLevel = double.Parse(val); return; }
			if (string.Compare(name, "TriggerSlope") == 0) { this.TriggerSlope = (PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val); return; }
			if (string.Compare(name, "TriggerSource") == 0) { this.TriggerSource = (PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val); return; }
			if (string.Compare(name, "TriggerTimeout") == 0) { this.TriggerTimeout = double.Parse(val); return; }
			if (string.Compare(name, "Trigger1Output") == 0) { this.Trigger1Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val); return; }
			if (string.Compare(name, "Trigger1OutputPolarity") == 0) { this.Trigger1OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val); return; }
			if (string.Compare(name, "Trigger2Output") == 0) { this.Trigger2Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val); return; }
			if (string.Compare(name, "Trigger2OutputPolarity") == 0) { this.Trigger2OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val); return; }
			if (string.Compare(name, "UsePreSelector") == 0) { this.UsePreSelector = bool.Parse(val); return; }
			// VideoDecimation is an integer and VideoDecimationMode is the AutoManual choice
			// beside it; each is restored on its own, whatever the other holds.
			if (string.Compare(name, "VideoDecimation") == 0) { this.VideoDecimation = int.Parse(val); return; }
			if (string.Compare(name, "VideoDecimationMode") == 0) { this.VideoDecimationMode = (PelraRel.Physics.AutoManual)Enum.Parse(typeof(PelraRel.Physics.AutoManual), val); return; }
			if (string.Compare(name, "FrequencyReferenceSource") == 0) { this.FrequencyReferenceSource = (PelraRel.Physics.FrequencyReferenceType)Enum.Parse(typeof(PelraRel.Physics.FrequencyReferenceType), val); return; }
			if (string.Compare(name, "ExternalReferenceFrequency") == 0) { this.ExternalReferenceFrequency = double.Parse(val); return; }
			if (string.Compare(name, "IQAccuracyMode") == 0) { this.IQAccuracyMode = bool.Parse(val); return; }
			// FFTSize is read as a plain integer with no check here, such as for a power of two,
			// so zero, a negative value or 1000 reaches the setter unchanged.
			if (string.Compare(name, "FFTSize") == 0) { this.FFTSize = int.Parse(val); return; }
			if (string.Compare(name, "RBW") == 0) { this.RBW = double.Parse(val); return; }
			// PercentOverlap is read as a double with no bounds here, so values such as 150 or -5
			// are passed on as they are.
			if (string.Compare(name, "PercentOverlap") == 0) { this.PercentOverlap = double.Parse(val); return; }
			if (string.Compare(name, "NumberOfBinsPerRBW") == 0) { this.NumberOfBinsPerRBW = int.Parse(val); return; }
			// The four detector slots are parsed independently and are not checked against
			// NumDetectors, which may arrive before or after them; any link between the count and
			// the slots is left to the properties.
			if (string.Compare(name, "DetectorMode1") == 0) { this.DetectorMode1 = (PelraRel.Physics.EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val); return; }
			if (string.Compare(name, "DetectorMode2") == 0) { this.DetectorMode2 = (PelraRel.Physics.EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val); return; }
			if (string.Compare(name, "DetectorMode3") == 0) { this.DetectorMode3 = (PelraRel.Physics.EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val); return; }
			if (string.Compare(name, "DetectorMode4") == 0) { this.DetectorMode4 = (PelraRel.Physics.EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val); return; }
			if (string.Compare(name, "NumDetectors") == 0) { this.NumDetectors = int.Parse(val); return; }
			// DwellTime is a double in whatever unit the property uses; text like 1e-3 is
			// accepted, and no lower bound is applied here.
			if (string.Compare(name, "DwellTime") == 0) { this.DwellTime = double.Parse(val); return; }
			if (string.Compare(name, "AvailableIFBW") == 0) { this.AvailableIFBW = double.Parse(val); return; }
			if (string.Compare(name, "NoiseCorrectionOn") == 0) { this.NoiseCorrectionOn = bool.Parse(val); return; }
			if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0) { this.FrameTrigSyncGlitchMaskHigh = double.Parse(val); return; }
			if (string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0) { this.FrameTrigSyncGlitchMaskLow = double.Parse(val); return; }
			// val is trimmed only for the emptiness test. Text that is empty or all white space
			// clears the array to null. A null val throws NullReferenceException at Trim, unlike
			// the string settings such as DataSourceLocation.
			if (string.Compare(name, "HWAccListIQConfig") == 0) { 
				// Text such as a,,b splits into three items. The first and third each get a new
				// HWAccListIQInfo filled by its own Parse, and the empty middle item becomes a
				// null element. An item of only spaces is not empty and goes to Parse as it is.
				// Commas only ever separate items, so no single item's text can contain one. The
				// current array is kept when its length equals the item count and replaced by a
				// new array otherwise.
				if (val.Trim() == string.Empty) { this.HWAccListIQConfig = null; } else { string[] stringVals = val.Split(new char[] { ',' }); if (this.HWAccListIQConfig == null || this.HWAccListIQConfig.Length != stringVals.Length) { this.HWAccListIQConfig = new PelraRel.Physics.HWAccListIQInfo[stringVals.Length]; } for (int i = 0; (i < this.HWAccListIQConfig.Length); i = (i + 1)) { if (stringVals[i] == null || stringVals[i].Length == 0) { this.HWAccListIQConfig[i] = null; } else { this.HWAccListIQConfig[i] = new PelraRel.Physics.HWAccListIQInfo(); this.HWAccListIQConfig[i].Parse(stringVals[i]); } } } return; }
			if (string.Compare(name, "GateHoldOffMode") == 0) { this.GateHoldOffMode = (PelraRel.Physics.GateHoldOffMode)Enum.Parse(typeof(PelraRel.Physics.GateHoldOffMode), val); return; }
			// GateHoldOff and GateHoldOffMode share a prefix, but matching is by whole name, so
			// neither is taken for the other; GateRecovery and GateRecoveryMode work the same way.
			if (string.Compare(name, "GateHoldOff") == 0) { this.GateHoldOff = double.Parse(val); return; }
			if (string.Compare(name, "GateRecoveryMode") == 0) { this.GateRecoveryMode = (PelraRel.Physics.GateRecoveryMode)Enum.Parse(typeof(PelraRel.Physics.GateRecoveryMode), val); return; }
			if (string.Compare(name, "GateRecovery") == 0) { this.GateRecovery = double.Parse(val); return; }
			if (string.Compare(name, "GateDelay") == 0) { this.GateDelay = double.Parse(val); return; }
			if (string.Compare(name, "GateDuration") == 0) { this.GateDuration = double.Parse(val); return; }
			if (string.Compare(name, "GateLevel") == 0) { this.GateLevel = double.Parse(val); return; }
			if (string.Compare(name, "GateMethod") == 0) { this.GateMethod = (PelraRel.Physics.GateMethod)Enum.Parse(typeof(PelraRel.Physics.GateMethod), val); return; }
			if (string.Compare(name, "GateSlope") == 0) { this.GateSlope = (PelraRel.Physics.GateSlope)Enum.Parse(typeof(PelraRel.Physics.GateSlope), val); return; }
			if (string.Compare(name, "GateSource") == 0) { this.GateSource = (PelraRel.Physics.GateSource)Enum.Parse(typeof(PelraRel.Physics.GateSource), val); return; }
			if (string.Compare(name, "GateType") == 0) { this.GateType = (PelraRel.Physics.GateType)Enum.Parse(typeof(PelraRel.Physics.GateType), val); return; }
			if (string.Compare(name, "ChannelFilterAlpha") == 0) { this.ChannelFilterAlpha = double.Parse(val); return; }
			if (string.Compare(name, "ChannelFilterBandwidth") == 0) { this.ChannelFilterBandwidth = double.Parse(val); return; }
			if (string.Compare(name, "ChannelFilterDelay") == 0) { this.ChannelFilterDelay = double.Parse(val); return; }
			// ChannelFilterTapCount is stored on its own and is not used to size or check
			// ChannelFilterTaps, whose length comes only from the number of comma-separated items
			// in that entry.
			if (string.Compare(name, "ChannelFilterTapCount") == 0) { this.ChannelFilterTapCount = int.Parse(val); return; }
			if (string.Compare(name, "ChannelFilterShape") == 0) { this.ChannelFilterShape = (PelraRel.Physics.ChannelFilterShapeEnum)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterShapeEnum), val); return; }
			// Empty or white-space text clears the taps to null, and a null val throws at Trim
			// before any check.
			if (string.Compare(name, "ChannelFilterTaps") == 0) { 
				// Each tap is read with the invariant culture, so a point is the decimal separator
				// whatever the current culture, and 0.25,-0.5,1E-3 yields the three taps 0.25,
				// -0.5 and 0.001. An empty item, as from the trailing comma in 0.25,0.5, throws
				// FormatException rather than becoming zero.
				if (val.Trim() == string.Empty) { this.ChannelFilterTaps = null; } else { string[] stringVals = val.Split(new char[] { ',' }); if (this.ChannelFilterTaps == null || this.ChannelFilterTaps.Length != stringVals.Length) { this.ChannelFilterTaps = new double[stringVals.Length]; } for (int i = 0; (i < this.ChannelFilterTaps.Length); i = (i + 1)) { this.ChannelFilterTaps[i] = double.Parse(stringVals[i], System.Globalization.CultureInfo.InvariantCulture); } } return; }
			if (string.Compare(name, "ForceFrameTrigSync") == 0) { this.ForceFrameTrigSync = bool.Parse(val); return; }
			// new Guid accepts the standard Guid text forms, for example 32 hex digits with or
			// without hyphens and braces. Null throws ArgumentNullException and other text throws
			// FormatException.
			if (string.Compare(name, "ResourceHandle") == 0) { this.ResourceHandle = new System.Guid(val); return; }
			if (string.Compare(name, "AuxIFOutType") == 0) { this.AuxIFOutType = (PelraRel.Physics.AuxIFOutType)Enum.Parse(typeof(PelraRel.Physics.AuxIFOutType), val); return; }
			if (string.Compare(name, "ArbIFOutFreq") == 0) { this.ArbIFOutFreq = double.Parse(val); return; }
			if (string.Compare(name, "SetupOnly") == 0) { this.SetupOnly = bool.Parse(val); return; }
			if (string.Compare(name, "EnableAuxTriggerDelay") == 0) { this.EnableAuxTriggerDelay = bool.Parse(val); return; }
			if (string.Compare(name, "ExternalReferenceLockBWType") == 0) { this.ExternalReferenceLockBWType = (PelraRel.Physics.ExternalReferenceLockBWType)Enum.Parse(typeof(PelraRel.Physics.ExternalReferenceLockBWType), val); return; }
			if (string.Compare(name, "LowBandSwitchBypass") == 0) { this.LowBandSwitchBypass = bool.Parse(val); return; }
			if (string.Compare(name, "MechanicalAttenuatorBypass") == 0) { this.MechanicalAttenuatorBypass = bool.Parse(val); return; }
			// CaptureID follows the same Guid text rules as ResourceHandle above.
			if (string.Compare(name, "CaptureID") == 0) { this.CaptureID = new System.Guid(val); return; }
			// Same rule as DataSourceLocation: null or empty text stores null and any other text
			// is kept as is.
			if (string.Compare(name, "CaptureName") == 0) { if (val == null || val.Length == 0) { this.CaptureName = null; } else { this.CaptureName = val; } return; }
			if (string.Compare(name, "DeepCapture") == 0) { this.DeepCapture = bool.Parse(val); return; }
			if (string.Compare(name, "ArbitrarySampleRate") == 0) { this.ArbitrarySampleRate = bool.Parse(val); return; }
			if (string.Compare(name, "RelativeWBBurstTrigger") == 0) { this.RelativeWBBurstTrigger = bool.Parse(val); return; }
			if (string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0) { this.RelativeWBBurstTriggerPeakHoldTime = double.Parse(val); return; }
			if (string.Compare(name, "YtfLowNoise") == 0) { this.YtfLowNoise = bool.Parse(val); return; }
			if (string.Compare(name, "AccumulationMode") == 0) { this.AccumulationMode = (PelraRel.Physics.AccumulationModeEnum)Enum.Parse(typeof(PelraRel.Physics.AccumulationModeEnum), val); return; }
			// Both accumulation values are integers, so text with a fraction, such as 2.5, throws
			// FormatException instead of being rounded.
			if (string.Compare(name, "AccumulationCount") == 0) { this.AccumulationCount = int.Parse(val); return; }
			if (string.Compare(name, "AccumulationPeriod") == 0) { this.AccumulationPeriod = int.Parse(val); return; }
			if (string.Compare(name, "CaptureBitPacking") == 0) { this.CaptureBitPacking = (PelraRel.Physics.CaptureBitPackingEnum)Enum.Parse(typeof(PelraRel.Physics.CaptureBitPackingEnum), val); return; }
			if (string.Compare(name, "GateGlitchMaskHigh") == 0) { this.GateGlitchMaskHigh = double.Parse(val); return; }
			if (string.Compare(name, "GateGlitchMaskLow") == 0) { this.GateGlitchMaskLow = double.Parse(val); return; }
			if (string.Compare(name, "UseRFPreselector") == 0) { this.UseRFPreselector = bool.Parse(val); return; }
			// The preselector settings here and below are four separate entries, two enum choices
			// and two double frequencies; each is restored without reference to UseRFPreselector.
			if (string.Compare(name, "RFPresel_BandLock") == 0) { this.RFPresel_BandLock = (PelraRel.Physics.RFPresel_BandLockEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_BandLockEnum), val); return; }
			if (string.Compare(name, "RFPresel_CalPath") == 0) { this.RFPresel_CalPath = (PelraRel.Physics.RFPresel_CalPathEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_CalPathEnum), val); return; }
			if (string.Compare(name, "RFPresel_FilterTuningFrequency") == 0) { this.RFPresel_FilterTuningFrequency = double.Parse(val); return; }
			if (string.Compare(name, "RFPresel_DDSFrequency") == 0) { this.RFPresel_DDSFrequency = double.Parse(val); return; }
			// The whole text is handed to the static Parse of the mixer setup type, and the object
			// it returns is stored; the text's format and what happens when it does not fit are
			// decided there.
			if (string.Compare(name, "MixerSetup") == 0) { this.MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val); return; }
			if (string.Compare(name, "UseExternalSwitchBox") == 0) { this.UseExternalSwitchBox = bool.Parse(val); return; }
			if (string.Compare(name, "ExternalRxInSwitch") == 0) { this.ExternalRxInSwitch = (PelraRel.Physics.ExternalSignalInput)Enum.Parse(typeof(PelraRel.Physics.ExternalSignalInput), val); return; }
			if (string.Compare(name, "ExternalRxPreampOn") == 0) { this.ExternalRxPreampOn = bool.Parse(val); return; }
			if (string.Compare(name, "ExtAmpCorIDs") == 0) { 
				// Items are kept as the raw substrings, spaces included, so ' id1' and 'id1' stay
				// distinct. Empty items become null elements, so id1,,id2 yields id1, null and
				// id2. Empty or all-space text clears the list, and a null val throws at Trim.
				if (val.Trim() == string.Empty) { this.ExtAmpCorIDs = null; } else { string[] stringVals = val.Split(new char[] { ',' }); if (this.ExtAmpCorIDs == null || this.ExtAmpCorIDs.Length != stringVals.Length) { this.ExtAmpCorIDs = new string[stringVals.Length]; } for (int i = 0; (i < this.ExtAmpCorIDs.Length); i = (i + 1)) { if (stringVals[i] == null || stringVals[i].Length == 0) { this.ExtAmpCorIDs[i] = null; } else { this.ExtAmpCorIDs[i] = stringVals[i]; } } } return; }
			if (string.Compare(name, "ExtendIfFlatness") == 0) { this.ExtendIfFlatness = bool.Parse(val); return; }
			if (string.Compare(name, "SyncRoute") == 0) { this.SyncRoute = (PelraRel.Physics.SyncConfig)Enum.Parse(typeof(PelraRel.Physics.SyncConfig), val); return; }
			// A new setup object replaces the current one before any piece is read, so earlier
			// values are dropped. The greedy name group runs to the last '&': Level&-10 gives
			// Level and -10, while A&B&C gives the name A&B and the value C. A piece with no '&',
			// or nothing before it, does not match and is skipped. Each '%' in a value becomes ','
			// before it is passed on, so 1%2%3 arrives as 1,2,3. Empty text leaves the new setup
			// with nothing parsed, and a null val throws at Split.
			if (string.Compare(name, "FrequencyMaskTriggerSetup") == 0) { this.FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup(); string[] split = val.Split(new char[] { '|' }); foreach (string ss in split) { System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase); System.Text.RegularExpressions.Match m = regex.Match(ss); if (m.Success) { string key = m.Result("${name}"); string keyVal = m.Result("${value}").Replace("%", ","); this.FrequencyMaskTriggerSetup.ParsePropertyFromString(key, keyVal); } } return; }
			if (string.Compare(name, "VarPreampGain") == 0) { this.VarPreampGain = double.Parse(val); return; }
			if (string.Compare(name, "FeElectAttenuation") == 0) { this.FeElectAttenuation = double.Parse(val); return; }
			if (string.Compare(name, "AutoFeGainMode") == 0) { this.AutoFeGainMode = bool.Parse(val); return; }
			// AutoFeGainMode and AutoFeGain are independent entries: the bool does not gate
			// whether the double is stored, so a gain value is kept even when the mode text is
			// False.
			if (string.Compare(name, "AutoFeGain") == 0) { this.AutoFeGain = double.Parse(val); return; }
			if (string.Compare(name, "ExternalRxPreampLevel") == 0) { this.ExternalRxPreampLevel = (PelraRel.Physics.ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(PelraRel.Physics.ExternalSwitchBoxPreampLevel), val); return; }
			if (string.Compare(name, "CustomUserPortEnabled") == 0) { this.CustomUserPortEnabled = bool.Parse(val); return; }
			// Read as a signed decimal int with the default integer style, so hexadecimal text
			// such as 0xFF is rejected with FormatException.
			if (string.Compare(name, "IOBCustomOutput") == 0) { this.IOBCustomOutput = int.Parse(val); return; }
			if (string.Compare(name, "DiagnosticMode") == 0) { this.DiagnosticMode = bool.Parse(val); return; }
			// The LISN transceiver, user port and earth settings that follow are each single enum
			// choices, restored one by one with no cross-check against LISNType.
			if (string.Compare(name, "Transceiver1Mode") == 0) { this.Transceiver1Mode = (PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val); return; }
			if (string.Compare(name, "Transceiver2Mode") == 0) { this.Transceiver2Mode = (PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val); return; }
			if (string.Compare(name, "UserPort1Direction") == 0) { this.UserPort1Direction = (PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection), val); return; }
			if (string.Compare(name, "UserPort2Direction") == 0) { this.UserPort2Direction = (PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection), val); return; }
			if (string.Compare(name, "LISNType") == 0) { this.LISNType = (PelraRel.Physics.LISNType)Enum.Parse(typeof(PelraRel.Physics.LISNType), val); return; }
			if (string.Compare(name, "UserPortLine") == 0) { this.UserPortLine = (PelraRel.Physics.UserPortLine)Enum.Parse(typeof(PelraRel.Physics.UserPortLine), val); return; }
			if (string.Compare(name, "ProtectiveEarthMode") == 0) { this.ProtectiveEarthMode = (PelraRel.Physics.LISNPEarth)Enum.Parse(typeof(PelraRel.Physics.LISNPEarth), val); return; }
			if (string.Compare(name, "HighPassFilterMode") == 0) { this.HighPassFilterMode = bool.Parse(val); return; }
			// As with MixerSetup, the text goes whole to a static Parse, here on IFrontEndSetup,
			// and its result is stored as the front-end setup.
			if (string.Compare(name, "FrontEndSetup") == 0) { this.FrontEndSetup = PelraRel.SAPhysics.PowerRanging.IFrontEndSetup.Parse(val); return; }
			if (string.Compare(name, "SignalPathOptimization") == 0) { this.SignalPathOptimization = (PelraRel.Physics.SignalPathOptimizationMode)Enum.Parse(typeof(PelraRel.Physics.SignalPathOptimizationMode), val); return; }
			if (string.Compare(name, "Trigger3Output") == 0) { this.Trigger3Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val); return; }
			if (string.Compare(name, "Trigger3OutputPolarity") == 0) { this.Trigger3OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val); return; }
			if (string.Compare(name, "Trigger4Output") == 0) { this.Trigger4Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val); return; }
			if (string.Compare(name, "Trigger4OutputPolarity") == 0) { this.Trigger4OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val); return; }
			if (string.Compare(name, "SyncRouteConnectedModules") == 0) { 
				// int.Parse with the default style allows white space around each item, so 1, 2, 3
				// yields 1, 2 and 3. An empty item, as in 1,,3 or a trailing comma, throws
				// FormatException rather than becoming null or zero as items do in the string list
				// above.
				if (val.Trim() == string.Empty) { this.SyncRouteConnectedModules = null; } else { string[] stringVals = val.Split(new char[] { ',' }); if (this.SyncRouteConnectedModules == null || this.SyncRouteConnectedModules.Length != stringVals.Length) { this.SyncRouteConnectedModules = new int[stringVals.Length]; } for (int i = 0; (i < this.SyncRouteConnectedModules.Length); i = (i + 1)) { this.SyncRouteConnectedModules[i] = int.Parse(stringVals[i]); } } return; }
			if (string.Compare(name, "TriggerTimeQualificationCriterion") == 0) { this.TriggerTimeQualificationCriterion = (PelraRel.Physics.TriggerTimeQualificationCriteria)Enum.Parse(typeof(PelraRel.Physics.TriggerTimeQualificationCriteria), val); return; }
			// The two qualify durations are stored as given; the criterion chosen above does not
			// decide which of them is read.
			if (string.Compare(name, "TriggerTimeQualifyDuration1") == 0) { this.TriggerTimeQualifyDuration1 = double.Parse(val); return; }
			if (string.Compare(name, "TriggerTimeQualifyDuration2") == 0) { this.TriggerTimeQualifyDuration2 = double.Parse(val); return; }
			if (string.Compare(name, "ChannelFilterMode") == 0) { this.ChannelFilterMode = (PelraRel.Physics.ChannelFilterTapMode)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterTapMode), val); return; }
			// IFGainOffset is an int while IFGain above is a double, so text such as 1.5 is
			// accepted for IFGain but rejected here with FormatException.
			if (string.Compare(name, "IFGainOffset") == 0) { this.IFGainOffset = int.Parse(val); return; }
			if (string.Compare(name, "PxiTriggerOutputIndex") == 0) { this.PxiTriggerOutputIndex = int.Parse(val); return; }
			if (string.Compare(name, "PxiTriggerOutput") == 0) { this.PxiTriggerOutput = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val); return; }
			if (string.Compare(name, "PxiTriggerOutputPolarity") == 0) { this.PxiTriggerOutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val); return; }
			if (string.Compare(name, "SegmentedCapture") == 0) { this.SegmentedCapture = bool.Parse(val); return; }
			// The segment settings below are restored one at a time with no cross-check. For
			// example, SegmentPreTrigger and SegmentPreTriggerPoints are separate entries, and
			// whichever the caller supplies last is the last setter to run.
			if (string.Compare(name, "SegmentCount") == 0) { this.SegmentCount = int.Parse(val); return; }
			if (string.Compare(name, "SegmentPreTrigger") == 0) { this.SegmentPreTrigger = double.Parse(val); return; }
			if (string.Compare(name, "SegmentPreTriggerPoints") == 0) { this.SegmentPreTriggerPoints = int.Parse(val); return; }
			if (string.Compare(name, "SegmentPostTrigger") == 0) { this.SegmentPostTrigger = double.Parse(val); return; }
			if (string.Compare(name, "SegmentPostTriggerPoints") == 0) { this.SegmentPostTriggerPoints = int.Parse(val); return; }
			if (string.Compare(name, "FixedSegmentLength") == 0) { this.FixedSegmentLength = bool.Parse(val); return; }
			if (string.Compare(name, "FastSegmentRearm") == 0) { this.FastSegmentRearm = bool.Parse(val); return; }
			if (string.Compare(name, "SegmentTrigger") == 0) { this.SegmentTrigger = (PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val); return; }
			// SegmentTriggerLevel and SegmentTriggerSlope mirror TriggerLevel and TriggerSlope but
			// are separate entries, so restoring one pair leaves the other unchanged.
			if (string.Compare(name, "SegmentTriggerLevel") == 0) { this.SegmentTriggerLevel = double.Parse(val); return; }
			if (string.Compare(name, "SegmentTriggerSlope") == 0) { this.SegmentTriggerSlope = (PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val); return; }
			if (string.Compare(name, "SegmentLength") == 0) { this.SegmentLength = double.Parse(val); return; }
			if (string.Compare(name, "SegmentLengthPoints") == 0) { this.SegmentLengthPoints = int.Parse(val); return; }
			if (string.Compare(name, "ImageProtect") == 0) { this.ImageProtect = (PelraRel.Physics.ImageProtectMode)Enum.Parse(typeof(PelraRel.Physics.ImageProtectMode), val); return; }
			if (string.Compare(name, "SecondInputAttenuation") == 0) { this.SecondInputAttenuation = double.Parse(val); return; }
			if (string.Compare(name, "SyncRouteGroup") == 0) { this.SyncRouteGroup = (PelraRel.Physics.SyncRouteGroup)Enum.Parse(typeof(PelraRel.Physics.SyncRouteGroup), val); return; }
			if (string.Compare(name, "LoDithering") == 0) { this.LoDithering = bool.Parse(val); return; }
			if (string.Compare(name, "ImageShiftType") == 0) { this.ImageShiftType = (PelraRel.Physics.ImageShiftFrequency)Enum.Parse(typeof(PelraRel.Physics.ImageShiftFrequency), val); return; }
			// ImageShiftCustom is stored whatever ImageShiftType holds, so a custom frequency
			// saved alongside a non-custom type is still restored.
			if (string.Compare(name, "ImageShiftCustom") == 0) { this.ImageShiftCustom = double.Parse(val); return; }
			if (string.Compare(name, "SegmentTimeout") == 0) { this.SegmentTimeout = double.Parse(val); return; }
			if (string.Compare(name, "SoftwareFilterSelect") == 0) { this.SoftwareFilterSelect = (PelraRel.Physics.SoftwareFirFilterType)Enum.Parse(typeof(PelraRel.Physics.SoftwareFirFilterType), val); return; }
			if (string.Compare(name, "TRPortPathSelect") == 0) { this.TRPortPathSelect = (PelraRel.Physics.TRPortPathSelection)Enum.Parse(typeof(PelraRel.Physics.TRPortPathSelection), val); return; }
			if (string.Compare(name, "DodgeSpurs") == 0) { this.DodgeSpurs = bool.Parse(val); return; }
			if (string.Compare(name, "SegmentTriggerHysteresis") == 0) { this.SegmentTriggerHysteresis = double.Parse(val); return; }
			if (string.Compare(name, "RFPresel_Filter_Selection") == 0) { this.RFPresel_Filter_Selection = (PelraRel.Physics.RFPresel_Filter_Selection)Enum.Parse(typeof(PelraRel.Physics.RFPresel_Filter_Selection), val); return; }
			// long.Parse accepts counts beyond the int range, such as 3000000000, which
			// AcquisitionPoints rejects with OverflowException. The two names are separate
			// entries, and nothing here keeps them in step.
			if (string.Compare(name, "AcquisitionPoints64") == 0) { this.AcquisitionPoints64 = long.Parse(val); return; }
			if (string.Compare(name, "UsePortInSharedMemoryMap") == 0) { this.UsePortInSharedMemoryMap = bool.Parse(val); return; }
			if (string.Compare(name, "ExternalCombCalibrationCorrections") == 0) { 
				// Guid.Parse runs on each comma-separated item, and an empty or malformed item
				// throws FormatException, so a trailing comma makes the whole entry fail. A Guid
				// written in the braced form with commas inside would be split apart by the comma
				// split, so items have to use a form without commas.
				if (val.Trim() == string.Empty) { this.ExternalCombCalibrationCorrections = null; } else { string[] stringVals = val.Split(new char[] { ',' }); if (this.ExternalCombCalibrationCorrections == null || this.ExternalCombCalibrationCorrections.Length != stringVals.Length) { this.ExternalCombCalibrationCorrections = new System.Guid[stringVals.Length]; } for (int i = 0; (i < this.ExternalCombCalibrationCorrections.Length); i = (i + 1)) { this.ExternalCombCalibrationCorrections[i] = Guid.Parse(stringVals[i]); } } return; }
			if (string.Compare(name, "UseMeterBinIndex") == 0) { this.UseMeterBinIndex = bool.Parse(val); return; }
			// MeterBinIndex, NumIterations and MeterMeasCount are read as int, so zero and
			// negative values pass through here unchecked, whatever UseMeterBinIndex holds.
			if (string.Compare(name, "MeterBinIndex") == 0) { this.MeterBinIndex = int.Parse(val); return; }
			if (string.Compare(name, "NumIterations") == 0) { this.NumIterations = int.Parse(val); return; }
			if (string.Compare(name, "DemodEnabled") == 0) { this.DemodEnabled = bool.Parse(val); return; }
			if (string.Compare(name, "MeterMeasCount") == 0) { this.MeterMeasCount = int.Parse(val); return; }
			// Reached only when no name above matched exactly, including a name that differs only
			// in letter case, such as rbw for RBW. The base class then decides whether such a name
			// is accepted or rejected.
			base.ParsePropertyFromString(name, val);
		}
	}
}
