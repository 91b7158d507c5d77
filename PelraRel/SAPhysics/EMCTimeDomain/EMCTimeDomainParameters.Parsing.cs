/*
 * Sets one property of an EMC time-domain acquisition parameter set from a name and its text
 * value, as a single if/else-if chain that tests the name against each handled property in turn.
 * Each branch converts the text by the target's type: Boolean.Parse for flags, Int32, Int64 or
 * Double parse for numbers, Enum.Parse for enumerations, the Guid constructor or Guid.Parse for
 * identifiers, and plain assignment for free text. Comma-separated text becomes an array. The
 * frequency mask trigger setup is rebuilt from '|'-separated name&value pairs, each handed to that
 * object's own ParsePropertyFromString. A name matching no branch falls through to the base class.
 */
namespace PelraRel.SAPhysics.EMCTimeDomain {
	using System;
	using System.Xml.Serialization;
	using System.Runtime.Remoting;
	using System.Runtime.Serialization;
	using System.Runtime.CompilerServices;

	using OffLowMedHigh = PelraRel.Physics.OffLowMedHigh;
	using PreFilterEnable = PelraRel.SAPhysics.IQPairs.PreFilterEnable;
	using PelraRel.SAPhysics.IQPairs;
	using PelraRel.Physics;
	using PelraRel.Physics.DataSource;
	/// <summary>
	/// Parameters for EMCTimeDomain acquisition.
	/// </summary>
	public partial class EMCTimeDomainParameters : PhysicsParameters, IEMCTimeDomainParams9, IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams, IEMCTimeDomainParams4, IEMCTimeDomainParams1, ISerializable {
		/// <summary>
		/// Sets one property from its text form, chosen by exact, case-sensitive, ordinal name
		/// match; any name not listed here goes to the base class. Parsing uses the current culture
		/// for numbers other than the filter taps, so text written under a culture with a different decimal separator can fail
		/// or read wrongly. A bad value throws from the Parse call, leaving every other property as
		/// it was.
		/// </summary>
		public override void ParsePropertyFromString(string name, string val) {
			// The two-argument String.Compare is case-sensitive and culture-sensitive, so
			// "adcdirect" matches no branch and reaches the base class. A null name compares as
			// less than every literal, so it also falls through to the base call.
			if(String.Compare(name, "ADCDirect") == 0) {
				// Boolean.Parse accepts "True" or "False" in any letter case, with surrounding
				// white space; text such as "1" or "yes" throws FormatException.
				ADCDirect = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ADCDither") == 0) {
				// Enum.Parse takes a member name, which is case-sensitive in this overload, or a
				// numeric string; a number the enum does not define, such as "99", still parses
				// and is stored as that value.
				ADCDither = (ADCDitherMode) Enum.Parse(typeof(ADCDitherMode), val);
			}
			else if(String.Compare(name, "AcquisitionPoints") == 0) {
				// Int32.Parse rejects a fraction such as "12.5" with FormatException and a value
				// beyond the Int32 range with OverflowException.
				AcquisitionPoints = Int32.Parse(val);
			}
			else if(String.Compare(name, "AcquisitionTime") == 0) {
				// Double.Parse also accepts the current culture's group separators and its names
				// for infinity and NaN, so this branch can store values that are not finite.
				AcquisitionTime = Double.Parse(val);
			}
			else if(String.Compare(name, "AutoAttenuator") == 0) {
				AutoAttenuator = Boolean.Parse(val);
			}
			else if(String.Compare(name, "CenterFrequency") == 0) {
				CenterFrequency = Double.Parse(val);
			}
			else if(String.Compare(name, "DataFormat") == 0) {
				// The full name selects the DataFormat enum from IQPairs for both the cast and the
				// type passed to Enum.Parse.
				DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat) Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.DataFormat), val);
			}
			else if(String.Compare(name, "DataSourceLocation") == 0) {
				// Null or empty text is stored as null, never as an empty string; any other text,
				// including white space only, is kept unchanged.
				if(val == null || val.Length == 0) {
					DataSourceLocation = null;
				} else {
					DataSourceLocation = val;
				}
			}
			else if(String.Compare(name, "DataSourceLocationType") == 0) {
				DataSourceLocationType = (LocationType) Enum.Parse(typeof(LocationType), val);
			}
			else if(String.Compare(name, "DataSourceSimulationType") == 0) {
				DataSourceSimulationType = (SimulationType) Enum.Parse(typeof(SimulationType), val);
			}
			else if(String.Compare(name, "DCCoupled") == 0) {
				DCCoupled = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ElecAttBypass") == 0) {
				ElecAttBypass = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ElecAttenuation") == 0) {
				ElecAttenuation = Double.Parse(val);
			}
			else if(String.Compare(name, "ExternalAtten") == 0) {
				ExternalAtten = Double.Parse(val);
			}
			else if(String.Compare(name, "FilterShape") == 0) {
				FilterShape = (RBWType) Enum.Parse(typeof(RBWType), val);
			}
			else if(String.Compare(name, "FrameTrigOffsetOnce") == 0) {
				FrameTrigOffsetOnce = Double.Parse(val);
			}
			else if(String.Compare(name, "FrameTriggerPeriod") == 0) {
				FrameTriggerPeriod = Double.Parse(val);
			}
			else if(String.Compare(name, "FrameTriggerSync") == 0) {
				FrameTriggerSync = (PeriodTrigSyncSource) Enum.Parse(typeof(PeriodTrigSyncSource), val);
			}
			else if(String.Compare(name, "IFBW") == 0) {
				IFBW = Double.Parse(val);
			}
			else if(String.Compare(name, "IFMixACPFilter") == 0) {
				IFMixACPFilter = Boolean.Parse(val);
			}
			else if(String.Compare(name, "IFWideMax") == 0) {
				IFWideMax = Boolean.Parse(val);
			}
			else if(String.Compare(name, "IFGain") == 0) {
				IFGain = Double.Parse(val);
			}
			else if(String.Compare(name, "IFType") == 0) {
				IFType = (IFTypes) Enum.Parse(typeof(IFTypes), val);
			}
			else if(String.Compare(name, "LOMode") == 0) {
				LOMode = (PelraRel.Physics.LOMode) Enum.Parse(typeof(PelraRel.Physics.LOMode), val);
			}
			else if(String.Compare(name, "MechAttenuation") == 0) {
				MechAttenuation = Double.Parse(val);
			}
			else if(String.Compare(name, "PreFilterBW") == 0) {
				PreFilterBW = Double.Parse(val);
			}
			else if(String.Compare(name, "PreFilterEnable") == 0) {
				PreFilterEnable = (PreFilterEnable) Enum.Parse(typeof(PreFilterEnable), val);
			}
			else if(String.Compare(name, "PreAmpMode") == 0) {
				PreAmpMode = (PelraRel.Physics.PreAmpMode) Enum.Parse(typeof(PelraRel.Physics.PreAmpMode), val);
			}
			else if(String.Compare(name, "PreSelectorOffset") == 0) {
				PreSelectorOffset = Double.Parse(val);
			}
			else if(String.Compare(name, "RecycleData") == 0) {
				// OffLowMedHigh here is the alias declared by the using directives, so the cast
				// and the parse both use PelraRel.Physics.OffLowMedHigh.
				RecycleData = (OffLowMedHigh) Enum.Parse(typeof(OffLowMedHigh), val);
			}
			else if(String.Compare(name, "RFGain") == 0) {
				RFGain = Double.Parse(val);
			}
			else if(String.Compare(name, "SampleTime") == 0) {
				SampleTime = Double.Parse(val);
			}
			else if(String.Compare(name, "SignalInput") == 0) {
				SignalInput = (PelraRel.Physics.SignalInput) Enum.Parse(typeof(PelraRel.Physics.SignalInput), val);
			}
			else if(String.Compare(name, "TimeCorrections") == 0) {
				TimeCorrections = (OnOff) Enum.Parse(typeof(OnOff), val);
			}
			else if(String.Compare(name, "TriggerDelay") == 0) {
				TriggerDelay = Double.Parse(val);
			}
			else if(String.Compare(name, "TriggerDelayPoints") == 0) {
				TriggerDelayPoints = Int32.Parse(val);
			}
			else if(String.Compare(name, "TriggerGlitchMaskHigh") == 0) {
				TriggerGlitchMaskHigh = Double.Parse(val);
			}
			else if(String.Compare(name, "TriggerGlitchMaskLow") == 0) {
				TriggerGlitchMaskLow = Double.Parse(val);
			}
			else if(String.Compare(name, "TriggerHoldoff") == 0) {
				TriggerHoldoff = Double.Parse(val);
			}
			else if(String.Compare(name, "TriggerLevel") == 0) {
				TriggerLevel = Double.Parse(val);
			}
			else if(String.Compare(name, "TriggerSlope") == 0) {
				// The property and its enum type share the name TriggerSlope; in the typeof and
				// the cast the name denotes the type.
				TriggerSlope = (TriggerSlope) Enum.Parse(typeof(TriggerSlope), val);
			}
			else if(String.Compare(name, "TriggerSource") == 0) {
				TriggerSource = (TriggerSource) Enum.Parse(typeof(TriggerSource), val);
			}
			else if(String.Compare(name, "TriggerTimeout") == 0) {
				TriggerTimeout = Double.Parse(val);
			}
			else if(String.Compare(name, "Trigger1Output") == 0) {
				// The four numbered trigger outputs and the PXI trigger output share the
				// TriggerOutType and TriggerOutPolarity enums, and each is parsed on its own, so
				// setting one never changes another.
				Trigger1Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
			}
			else if(String.Compare(name, "Trigger1OutputPolarity") == 0) {
				Trigger1OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
			}
			else if(String.Compare(name, "Trigger2Output") == 0) {
				Trigger2Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
			}
			else if(String.Compare(name, "Trigger2OutputPolarity") == 0) {
				Trigger2OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
			}
			else if(String.Compare(name, "UsePreSelector") == 0) {
				UsePreSelector = Boolean.Parse(val);
			}
			else if(String.Compare(name, "VideoDecimation") == 0) {
				VideoDecimation = Int32.Parse(val);
			}
			else if(String.Compare(name, "VideoDecimationMode") == 0) {
				VideoDecimationMode = (AutoManual) Enum.Parse(typeof(AutoManual), val);
			}
			else if(String.Compare(name, "FrequencyReferenceSource") == 0) {
				FrequencyReferenceSource = (FrequencyReferenceType) Enum.Parse(typeof(FrequencyReferenceType), val);
			}
			else if(String.Compare(name, "ExternalReferenceFrequency") == 0) {
				ExternalReferenceFrequency = Double.Parse(val);
			}
			else if(String.Compare(name, "IQAccuracyMode") == 0) {
				IQAccuracyMode = Boolean.Parse(val);
			}
			else if(String.Compare(name, "FFTSize") == 0) {
				FFTSize = Int32.Parse(val);
			}
			else if(String.Compare(name, "RBW") == 0) {
				RBW = Double.Parse(val);
			}
			else if(String.Compare(name, "PercentOverlap") == 0) {
				PercentOverlap = Double.Parse(val);
			}
			else if(String.Compare(name, "NumberOfBinsPerRBW") == 0) {
				NumberOfBinsPerRBW = Int32.Parse(val);
			}
			else if(String.Compare(name, "DetectorMode1") == 0) {
				// Each of the four detector slots is parsed separately; NumDetectors, parsed
				// further down, is not compared with them here.
				DetectorMode1 = (EMIDetector) Enum.Parse(typeof(EMIDetector), val);
			}
			else if(String.Compare(name, "DetectorMode2") == 0) {
				DetectorMode2 = (EMIDetector) Enum.Parse(typeof(EMIDetector), val);
			}
			else if(String.Compare(name, "DetectorMode3") == 0) {
				DetectorMode3 = (EMIDetector) Enum.Parse(typeof(EMIDetector), val);
			}
			else if(String.Compare(name, "DetectorMode4") == 0) {
				DetectorMode4 = (EMIDetector) Enum.Parse(typeof(EMIDetector), val);
			}
			else if(String.Compare(name, "NumDetectors") == 0) {
				NumDetectors = Int32.Parse(val);
			}
			else if(String.Compare(name, "DwellTime") == 0) {
				DwellTime = Double.Parse(val);
			}
			else if(String.Compare(name, "AvailableIFBW") == 0) {
				AvailableIFBW = Double.Parse(val);
			}
			else if(String.Compare(name, "NoiseCorrectionOn") == 0) {
				NoiseCorrectionOn = Boolean.Parse(val);
			}
			else if(String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0) {
				FrameTrigSyncGlitchMaskHigh = Double.Parse(val);
			}
			else if(String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0) {
				FrameTrigSyncGlitchMaskLow = Double.Parse(val);
			}
			else if(String.Compare(name, "HWAccListIQConfig") == 0) {
				// Text that is empty or all white space clears the array to null. Trim is called
				// on val directly, so a null value throws NullReferenceException here, whereas the
				// string branches above accept null.
				if(val.Trim() == String.Empty) {
					HWAccListIQConfig = null;
				} else {
					// Split on ',' gives one item more than the number of commas: "a,,b" gives
					// three items and "a," gives two, the last of them empty.
					String[] vals = val.Split(',');
					// When the current array's length equals the item count it is kept and each
					// slot is overwritten below; otherwise an array of the new length is assigned
					// first, so the loop always covers exactly the split items.
					if(HWAccListIQConfig == null || HWAccListIQConfig.Length != vals.Length) {
						HWAccListIQConfig = new HWAccListIQInfo[vals.Length];
					}

					for(int i = 0; i < HWAccListIQConfig.Length; i++) {
						// An empty item, such as the middle of "a,,b", leaves a null element
						// instead of a parsed object, so readers of this array must allow null
						// slots.
						if(vals[i] == null || vals[i].Length == 0) {
							HWAccListIQConfig[i] = null;
						} else {
							// Each non-empty item gets a fresh object that parses its own text;
							// because items are split on commas, that text can never contain one.
							HWAccListIQConfig[i] = new HWAccListIQInfo();
							HWAccListIQConfig[i].Parse(vals[i]);
						}
					}
				}
			}
			else if(String.Compare(name, "GateHoldOffMode") == 0) {
				GateHoldOffMode = (GateHoldOffMode) Enum.Parse(typeof(GateHoldOffMode), val);
			}
			else if(String.Compare(name, "GateHoldOff") == 0) {
				GateHoldOff = Double.Parse(val);
			}
			else if(String.Compare(name, "GateRecoveryMode") == 0) {
				GateRecoveryMode = (GateRecoveryMode) Enum.Parse(typeof(GateRecoveryMode), val);
			}
			else if(String.Compare(name, "GateRecovery") == 0) {
				GateRecovery = Double.Parse(val);
			}
			else if(String.Compare(name, "GateDelay") == 0) {
				GateDelay = Double.Parse(val);
			}
			else if(String.Compare(name, "GateDuration") == 0) {
				GateDuration = Double.Parse(val);
			}
			else if(String.Compare(name, "GateLevel") == 0) {
				GateLevel = Double.Parse(val);
			}
			else if(String.Compare(name, "GateMethod") == 0) {
				GateMethod = (GateMethod) Enum.Parse(typeof(GateMethod), val);
			}
			else if(String.Compare(name, "GateSlope") == 0) {
				GateSlope = (GateSlope) Enum.Parse(typeof(GateSlope), val);
			}
			else if(String.Compare(name, "GateSource") == 0) {
				GateSource = (GateSource) Enum.Parse(typeof(GateSource), val);
			}
			else if(String.Compare(name, "GateType") == 0) {
				GateType = (GateType) Enum.Parse(typeof(GateType), val);
			}
			else if(String.Compare(name, "ChannelFilterAlpha") == 0) {
				ChannelFilterAlpha = Double.Parse(val);
			}
			else if(String.Compare(name, "ChannelFilterBandwidth") == 0) {
				ChannelFilterBandwidth = Double.Parse(val);
			}
			else if(String.Compare(name, "ChannelFilterDelay") == 0) {
				ChannelFilterDelay = Double.Parse(val);
			}
			else if(String.Compare(name, "ChannelFilterTapCount") == 0) {
				ChannelFilterTapCount = Int32.Parse(val);
			}
			else if(String.Compare(name, "ChannelFilterShape") == 0) {
				ChannelFilterShape = (ChannelFilterShapeEnum) Enum.Parse(typeof(ChannelFilterShapeEnum), val);
			}
			else if(String.Compare(name, "ChannelFilterTaps") == 0) {
				if(val.Trim() == String.Empty) {
					ChannelFilterTaps = null;
				} else {
					// Double.Parse allows white space around a number, so "0.25, 0.5" gives two
					// taps, 0.25 and 0.5.
					String[] vals = val.Split(',');
					if(ChannelFilterTaps == null || ChannelFilterTaps.Length != vals.Length) {
						ChannelFilterTaps = new Double[vals.Length];
					}
					for(int i = 0; i < ChannelFilterTaps.Length; i++) {
						// Unlike the object lists, an empty item here is not skipped, so "1,,2"
						// throws from Double.Parse. The taps are read with the invariant culture,
						// as ToString writes them.
						ChannelFilterTaps[i] = Double.Parse(vals[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if(String.Compare(name, "ForceFrameTrigSync") == 0) {
				ForceFrameTrigSync = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ResourceHandle") == 0) {
				// The Guid constructor accepts 32 hex digits with or without hyphens, braces or
				// parentheses; empty or malformed text throws FormatException, and null throws
				// ArgumentNullException.
				ResourceHandle = new Guid(val);
			}
			else if(String.Compare(name, "AuxIFOutType") == 0) {
				AuxIFOutType = (PelraRel.Physics.AuxIFOutType) Enum.Parse(typeof(PelraRel.Physics.AuxIFOutType), val);
			}
			else if(String.Compare(name, "ArbIFOutFreq") == 0) {
				ArbIFOutFreq = Double.Parse(val);
			}
			else if(String.Compare(name, "SetupOnly") == 0) {
				SetupOnly = Boolean.Parse(val);
			}
			else if(String.Compare(name, "EnableAuxTriggerDelay") == 0) {
				EnableAuxTriggerDelay = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ExternalReferenceLockBWType") == 0) {
				ExternalReferenceLockBWType = (ExternalReferenceLockBWType) Enum.Parse(typeof(ExternalReferenceLockBWType), val);
			}
			else if(String.Compare(name, "LowBandSwitchBypass") == 0) {
				LowBandSwitchBypass = Boolean.Parse(val);
			}
			else if(String.Compare(name, "MechanicalAttenuatorBypass") == 0) {
				MechanicalAttenuatorBypass = Boolean.Parse(val);
			}
			else if(String.Compare(name, "CaptureID") == 0) {
				// The capture identifier follows the same Guid rules as ResourceHandle above;
				// there is no empty-to-null case for it.
				CaptureID = new Guid(val);
			}
			else if(String.Compare(name, "CaptureName") == 0) {
				// Like DataSourceLocation, an empty or null capture name is stored as null.
				if(val == null || val.Length == 0) {
					CaptureName = null;
				} else {
					CaptureName = val;
				}
			}
			else if(String.Compare(name, "DeepCapture") == 0) {
				DeepCapture = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ArbitrarySampleRate") == 0) {
				ArbitrarySampleRate = Boolean.Parse(val);
			}
			else if(String.Compare(name, "RelativeWBBurstTrigger") == 0) {
				RelativeWBBurstTrigger = Boolean.Parse(val);
			}
			else if(String.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0) {
				RelativeWBBurstTriggerPeakHoldTime = Double.Parse(val);
			}
			else if(String.Compare(name, "YtfLowNoise") == 0) {
				YtfLowNoise = Boolean.Parse(val);
			}
			else if(String.Compare(name, "AccumulationMode") == 0) {
				AccumulationMode = (AccumulationModeEnum) Enum.Parse(typeof(AccumulationModeEnum), val);
			}
			else if(String.Compare(name, "AccumulationCount") == 0) {
				AccumulationCount = Int32.Parse(val);
			}
			else if(String.Compare(name, "AccumulationPeriod") == 0) {
				AccumulationPeriod = Int32.Parse(val);
			}
			else if(String.Compare(name, "CaptureBitPacking") == 0) {
				CaptureBitPacking = (CaptureBitPackingEnum) Enum.Parse(typeof(CaptureBitPackingEnum), val);
			}
			else if(String.Compare(name, "GateGlitchMaskHigh") == 0) {
				GateGlitchMaskHigh = Double.Parse(val);
			}
			else if(String.Compare(name, "GateGlitchMaskLow") == 0) {
				GateGlitchMaskLow = Double.Parse(val);
			}
			else if(String.Compare(name, "UseRFPreselector") == 0) {
				UseRFPreselector = Boolean.Parse(val);
			}
			else if(String.Compare(name, "RFPresel_BandLock") == 0) {
				RFPresel_BandLock = (RFPresel_BandLockEnum) Enum.Parse(typeof(RFPresel_BandLockEnum), val);
			}
			else if(String.Compare(name, "RFPresel_CalPath") == 0) {
				RFPresel_CalPath = (RFPresel_CalPathEnum) Enum.Parse(typeof(RFPresel_CalPathEnum), val);
			}
			else if(String.Compare(name, "RFPresel_FilterTuningFrequency") == 0) {
				RFPresel_FilterTuningFrequency = Double.Parse(val);
			}
			else if(String.Compare(name, "RFPresel_DDSFrequency") == 0) {
				RFPresel_DDSFrequency = Double.Parse(val);
			}
			else if(String.Compare(name, "MixerSetup") == 0) {
				// The whole text is handed to the static MixerSetup.Parse unchanged; this branch
				// does no splitting or trimming of its own.
				MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
			}
			else if(String.Compare(name, "UseExternalSwitchBox") == 0) {
				UseExternalSwitchBox = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ExternalRxInSwitch") == 0) {
				ExternalRxInSwitch = (ExternalSignalInput) Enum.Parse(typeof(ExternalSignalInput), val);
			}
			else if(String.Compare(name, "ExternalRxPreampOn") == 0) {
				ExternalRxPreampOn = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ExtAmpCorIDs") == 0) {
				// Empty or white-space text clears the list to null, and null text throws from
				// Trim, as for HWAccListIQConfig.
				if(val.Trim() == String.Empty) {
					ExtAmpCorIDs = null;
				} else {
					String[] vals = val.Split(',');
					if(ExtAmpCorIDs == null || ExtAmpCorIDs.Length != vals.Length) {
						ExtAmpCorIDs = new String[vals.Length];
					}

					for(int i = 0; i < ExtAmpCorIDs.Length; i++) {
						if(vals[i] == null || vals[i].Length == 0) {
							ExtAmpCorIDs[i] = null;
						} else {
							// Items are stored without trimming, so "a, b" gives "a" and " b";
							// empty items become null elements rather than empty strings.
							ExtAmpCorIDs[i] = vals[i];
						}
					}
				}
			}
			else if(String.Compare(name, "ExtendIfFlatness") == 0) {
				ExtendIfFlatness = Boolean.Parse(val);
			}
			else if(String.Compare(name, "SyncRoute") == 0) {
				SyncRoute = (PelraRel.Physics.SyncConfig) Enum.Parse(typeof(PelraRel.Physics.SyncConfig), val);
			}
			else if(String.Compare(name, "FrequencyMaskTriggerSetup") == 0) {
				// A new setup object replaces any earlier one before parsing starts, so properties
				// missing from the text keep the new object's initial values, not the previous
				// setup's. Empty text still replaces it: Split then gives one empty item, which
				// the pattern rejects, and no property is set.
				FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
				String[] props = val.Split('|');
				foreach(String prop in props) {
					// Because ".+" is greedy, the name runs to the last '&' in the item: "A&B&C"
					// gives name "A&B" and value "C". The value may be empty, as in "Level&". An
					// item with no '&', or with nothing before it, does not match and is skipped
					// without error.
					System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
					System.Text.RegularExpressions.Match m = r.Match(prop);
					if(m.Success) {
						String nam = m.Result("${name}");
						// Each '%' in the value becomes ',', so "Freqs&1%2%3" reaches the nested
						// parser as name "Freqs" with value "1,2,3"; a literal '%' cannot be
						// passed through.
						String v = m.Result("${value}").Replace("%", ",");
						// The new object was assigned before the loop, so if the nested parser
						// throws, the property keeps that object with only the pairs parsed before
						// the failure.
						FrequencyMaskTriggerSetup.ParsePropertyFromString(nam, v);
					}
				}
			}
			else if(String.Compare(name, "VarPreampGain") == 0) {
				VarPreampGain = Double.Parse(val);
			}
			else if(String.Compare(name, "FeElectAttenuation") == 0) {
				FeElectAttenuation = Double.Parse(val);
			}
			else if(String.Compare(name, "AutoFeGainMode") == 0) {
				AutoFeGainMode = Boolean.Parse(val);
			}
			else if(String.Compare(name, "AutoFeGain") == 0) {
				AutoFeGain = Double.Parse(val);
			}
			else if(String.Compare(name, "ExternalRxPreampLevel") == 0) {
				ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel) Enum.Parse(typeof(ExternalSwitchBoxPreampLevel), val);
			}
			else if(String.Compare(name, "CustomUserPortEnabled") == 0) {
				CustomUserPortEnabled = Boolean.Parse(val);
			}
			else if(String.Compare(name, "IOBCustomOutput") == 0) {
				IOBCustomOutput = Int32.Parse(val);
			}
			else if(String.Compare(name, "DiagnosticMode") == 0) {
				DiagnosticMode = Boolean.Parse(val);
			}
			else if(String.Compare(name, "Transceiver1Mode") == 0) {
				Transceiver1Mode = (LISNTransceiverMode) Enum.Parse(typeof(LISNTransceiverMode), val);
			}
			else if(String.Compare(name, "Transceiver2Mode") == 0) {
				Transceiver2Mode = (LISNTransceiverMode) Enum.Parse(typeof(LISNTransceiverMode), val);
			}
			else if(String.Compare(name, "UserPort1Direction") == 0) {
				UserPort1Direction = (LISNUserPortDirection) Enum.Parse(typeof(LISNUserPortDirection), val);
			}
			else if(String.Compare(name, "UserPort2Direction") == 0) {
				UserPort2Direction = (LISNUserPortDirection) Enum.Parse(typeof(LISNUserPortDirection), val);
			}
			else if(String.Compare(name, "LISNType") == 0) {
				LISNType = (LISNType) Enum.Parse(typeof(LISNType), val);
			}
			else if(String.Compare(name, "UserPortLine") == 0) {
				UserPortLine = (UserPortLine) Enum.Parse(typeof(UserPortLine), val);
			}
			else if(String.Compare(name, "ProtectiveEarthMode") == 0) {
				ProtectiveEarthMode = (LISNPEarth) Enum.Parse(typeof(LISNPEarth), val);
			}
			else if(String.Compare(name, "HighPassFilterMode") == 0) {
				HighPassFilterMode = Boolean.Parse(val);
			}
			else if(String.Compare(name, "FrontEndSetup") == 0) {
				// Parsing is handed to the static Parse on IFrontEndSetup; the text is passed
				// unchanged.
				FrontEndSetup = PelraRel.SAPhysics.PowerRanging.IFrontEndSetup.Parse(val);
			}
			else if(String.Compare(name, "SignalPathOptimization") == 0) {
				SignalPathOptimization = (SignalPathOptimizationMode) Enum.Parse(typeof(SignalPathOptimizationMode), val);
			}
			else if(String.Compare(name, "Trigger3Output") == 0) {
				Trigger3Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
			}
			else if(String.Compare(name, "Trigger3OutputPolarity") == 0) {
				Trigger3OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
			}
			else if(String.Compare(name, "Trigger4Output") == 0) {
				Trigger4Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
			}
			else if(String.Compare(name, "Trigger4OutputPolarity") == 0) {
				Trigger4OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
			}
			else if(String.Compare(name, "SyncRouteConnectedModules") == 0) {
				// Empty or white-space text clears the module list to null; null text throws from
				// Trim.
				if(val.Trim() == String.Empty) {
					SyncRouteConnectedModules = null;
				} else {
					String[] vals = val.Split(',');
					if(SyncRouteConnectedModules == null || SyncRouteConnectedModules.Length != vals.Length) {
						SyncRouteConnectedModules = new Int32[vals.Length];
					}
					for(int i = 0; i < SyncRouteConnectedModules.Length; i++) {
						// Unlike the string and object lists, an empty item is not turned into
						// null: "1,,2" throws from Int32.Parse, though white space around a
						// number, as in "1, 2", is accepted.
						SyncRouteConnectedModules[i] = Int32.Parse(vals[i]);
					}
				}
			}
			else if(String.Compare(name, "TriggerTimeQualificationCriterion") == 0) {
				TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria) Enum.Parse(typeof(TriggerTimeQualificationCriteria), val);
			}
			else if(String.Compare(name, "TriggerTimeQualifyDuration1") == 0) {
				TriggerTimeQualifyDuration1 = Double.Parse(val);
			}
			else if(String.Compare(name, "TriggerTimeQualifyDuration2") == 0) {
				TriggerTimeQualifyDuration2 = Double.Parse(val);
			}
			else if(String.Compare(name, "ChannelFilterMode") == 0) {
				ChannelFilterMode = (ChannelFilterTapMode) Enum.Parse(typeof(ChannelFilterTapMode), val);
			}
			else if(String.Compare(name, "IFGainOffset") == 0) {
				IFGainOffset = Int32.Parse(val);
			}
			else if(String.Compare(name, "PxiTriggerOutputIndex") == 0) {
				PxiTriggerOutputIndex = Int32.Parse(val);
			}
			else if(String.Compare(name, "PxiTriggerOutput") == 0) {
				PxiTriggerOutput = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
			}
			else if(String.Compare(name, "PxiTriggerOutputPolarity") == 0) {
				PxiTriggerOutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
			}
			else if(String.Compare(name, "SegmentedCapture") == 0) {
				SegmentedCapture = Boolean.Parse(val);
			}
			else if(String.Compare(name, "SegmentCount") == 0) {
				SegmentCount = Int32.Parse(val);
			}
			else if(String.Compare(name, "SegmentPreTrigger") == 0) {
				SegmentPreTrigger = Double.Parse(val);
			}
			else if(String.Compare(name, "SegmentPreTriggerPoints") == 0) {
				SegmentPreTriggerPoints = Int32.Parse(val);
			}
			else if(String.Compare(name, "SegmentPostTrigger") == 0) {
				SegmentPostTrigger = Double.Parse(val);
			}
			else if(String.Compare(name, "SegmentPostTriggerPoints") == 0) {
				SegmentPostTriggerPoints = Int32.Parse(val);
			}
			else if(String.Compare(name, "FixedSegmentLength") == 0) {
				FixedSegmentLength = Boolean.Parse(val);
			}
			else if(String.Compare(name, "FastSegmentRearm") == 0) {
				FastSegmentRearm = Boolean.Parse(val);
			}
			else if(String.Compare(name, "SegmentTrigger") == 0) {
				// The segment trigger reuses the TriggerSource and TriggerSlope enums of the main
				// trigger but is set through its own properties, so parsing one leaves the other
				// unchanged.
				SegmentTrigger = (TriggerSource) Enum.Parse(typeof(TriggerSource), val);
			}
			else if(String.Compare(name, "SegmentTriggerLevel") == 0) {
				SegmentTriggerLevel = Double.Parse(val);
			}
			else if(String.Compare(name, "SegmentTriggerSlope") == 0) {
				SegmentTriggerSlope = (TriggerSlope) Enum.Parse(typeof(TriggerSlope), val);
			}
			else if(String.Compare(name, "SegmentLength") == 0) {
				SegmentLength = Double.Parse(val);
			}
			else if(String.Compare(name, "SegmentLengthPoints") == 0) {
				SegmentLengthPoints = Int32.Parse(val);
			}
			else if(String.Compare(name, "ImageProtect") == 0) {
				ImageProtect = (ImageProtectMode) Enum.Parse(typeof(ImageProtectMode), val);
			}
			else if(String.Compare(name, "SecondInputAttenuation") == 0) {
				SecondInputAttenuation = Double.Parse(val);
			}
			else if(String.Compare(name, "SyncRouteGroup") == 0) {
				SyncRouteGroup = (SyncRouteGroup) Enum.Parse(typeof(SyncRouteGroup), val);
			}
			else if(String.Compare(name, "LoDithering") == 0) {
				LoDithering = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ImageShiftType") == 0) {
				ImageShiftType = (ImageShiftFrequency) Enum.Parse(typeof(ImageShiftFrequency), val);
			}
			else if(String.Compare(name, "ImageShiftCustom") == 0) {
				ImageShiftCustom = Double.Parse(val);
			}
			else if(String.Compare(name, "SegmentTimeout") == 0) {
				SegmentTimeout = Double.Parse(val);
			}
			else if(String.Compare(name, "SoftwareFilterSelect") == 0) {
				SoftwareFilterSelect = (SoftwareFirFilterType) Enum.Parse(typeof(SoftwareFirFilterType), val);
			}
			else if(String.Compare(name, "TRPortPathSelect") == 0) {
				TRPortPathSelect = (TRPortPathSelection) Enum.Parse(typeof(TRPortPathSelection), val);
			}
			else if(String.Compare(name, "DodgeSpurs") == 0) {
				DodgeSpurs = Boolean.Parse(val);
			}
			else if(String.Compare(name, "SegmentTriggerHysteresis") == 0) {
				SegmentTriggerHysteresis = Double.Parse(val);
			}
			else if(String.Compare(name, "RFPresel_Filter_Selection") == 0) {
				RFPresel_Filter_Selection = (RFPresel_Filter_Selection) Enum.Parse(typeof(RFPresel_Filter_Selection), val);
			}
			else if(String.Compare(name, "AcquisitionPoints64") == 0) {
				// The 64-bit point count is parsed on its own and is not checked against
				// AcquisitionPoints here, so text can set the two to different values.
				AcquisitionPoints64 = Int64.Parse(val);
			}
			else if(String.Compare(name, "UsePortInSharedMemoryMap") == 0) {
				UsePortInSharedMemoryMap = Boolean.Parse(val);
			}
			else if(String.Compare(name, "ExternalCombCalibrationCorrections") == 0) {
				// Empty or white-space text clears the list to null; otherwise each item must be a
				// valid Guid.
				if(val.Trim() == String.Empty) {
					ExternalCombCalibrationCorrections = null;
				} else {
					String[] vals = val.Split(',');
					if(ExternalCombCalibrationCorrections == null || ExternalCombCalibrationCorrections.Length != vals.Length) {
						ExternalCombCalibrationCorrections = new Guid[vals.Length];
					}
					for(int i = 0; i < ExternalCombCalibrationCorrections.Length; i++) {
						// Guid.Parse throws on an empty or malformed item, so "id1,,id2" fails
						// part way through the loop.
						ExternalCombCalibrationCorrections[i] = Guid.Parse(vals[i]);
					}
				}
			}
			else if(String.Compare(name, "NumIterations") == 0) {
				// This is the last name handled here; any other name, including a null one, goes
				// to the base class through the final else.
				NumIterations = Int32.Parse(val);
			}
			else base.ParsePropertyFromString (name, val);
		}
	}
}
