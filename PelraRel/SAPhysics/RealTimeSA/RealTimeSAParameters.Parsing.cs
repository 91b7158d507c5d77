/*
 * Turns one property, given as a name and a text value, into a typed setting on
 * RealTimeSAParameters, so a parameter set can be rebuilt from name/value text pairs one call at a
 * time. ParsePropertyFromString tests the name against a long chain of exact, case-sensitive
 * names. The first branch that matches parses val with the parser for that property's type and
 * assigns the result. Any name that no branch matches is handed to the base PhysicsParameters
 * parser. Scalars go through bool, int, long, uint, double, Guid or Enum parsing, list properties
 * take comma-separated items, and the two nested setups take pipe-separated name&value pairs that
 * are forwarded to the nested object's own ParsePropertyFromString. Calls do not depend on each
 * other, except that a list property may write into the array it already holds when the lengths
 * match.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.FrequencyMaskTrigger;

namespace PelraRel.SAPhysics.RealTimeSA
{
	/// <summary>
	/// RealTimeSAParameters
	/// </summary>
	public partial class RealTimeSAParameters : PhysicsParameters, IRealTimeSAParams13,
		IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23,
		IIQPairsParams22, IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18,
		IIQPairsParams17, IIQPairsParams16, IIQPairsParams15, IIQPairsParams14, IIQPairsParams13,
		IIQPairsParams12, IIQPairsParams11, IIQPairsParams10, IIQPairsParams9, IIQPairsParams8,
		IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4, IIQPairsParams3,
		IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
		IRealTimeSAParams11, IRealTimeSAParams10, IRealTimeSAParams9, IRealTimeSAParams8,
		IRealTimeSAParams7, IRealTimeSAParams6, IRealTimeSAParams5, IRealTimeSAParams4,
		IRealTimeSAParams3, IRealTimeSAParams2, IRealTimeSAParams1, ISerializable
	{
		/// <summary>
		/// Parses the given property from a string name and value into
		/// the local properties.
		/// </summary>
		/// <param name="name">Name of the property we want to parse.</param>
		/// <param name="val">A new string value for that property.</param>
		/// <remarks>Names not handled here are passed on to the base parameters.</remarks>
		public override void ParsePropertyFromString(string name, string val)
		{ 
			// String.Compare returns 0 only for equal text and is case-sensitive here, so
			// "adcdirect" matches no branch and reaches the base parser at the end. The tests run
			// in order, so a name near the bottom is compared against every earlier name first.
			if(String.Compare(name,"ADCDirect")==0)
			{
				// bool.Parse accepts True or False in any letter case, with surrounding white
				// space, and throws FormatException for anything else, such as 1 or yes. The parse
				// runs before the setter, so a bad value leaves ADCDirect unchanged.
				ADCDirect=bool.Parse(val);
			}
			else if(String.Compare(name,"ADCDither")==0)
			{
				// Enum.Parse matches member names case-sensitively and also takes a numeric
				// string, so "2" is stored as the value 2 even if no member has it. An unknown
				// name throws ArgumentException and the property keeps its old value.
				ADCDither=(ADCDitherMode)Enum.Parse(typeof(ADCDitherMode),val);
			}
			else if(String.Compare(name,"AcquisitionPoints")==0)
			{
				// int.Parse uses the current culture and throws OverflowException for text outside
				// the Int32 range, for example 3000000000.
				AcquisitionPoints=int.Parse(val);
			}
			else if(String.Compare(name,"AcquisitionTime")==0)
			{
				// double.Parse uses the current culture, so a text written with "." as the decimal
				// sign is read differently on a system that uses ",". The list fields further down
				// split on "," before each item is parsed, so their items use the invariant culture.
				AcquisitionTime=double.Parse(val);
			}
			else if(String.Compare(name,"AutoAttenuator")==0)
			{
				AutoAttenuator=bool.Parse(val);
			}
			else if(String.Compare(name,"CenterFrequency")==0)
			{
				// double.Parse with its default style also accepts exponent forms, so "1e9" is
				// read as 1000000000.
				CenterFrequency=double.Parse(val);
			}
			else if(String.Compare(name,"DataFormat")==0)
			{
				DataFormat=(DataFormat)Enum.Parse(typeof(DataFormat),val);
			}
			else if(String.Compare(name,"DataSourceLocation")==0)
			{
				// A null or empty val clears DataSourceLocation to null rather than storing an
				// empty string; any other text, including text that is only white space, is kept
				// exactly as given.
				if((null==val)||(0==val.Length)){
					DataSourceLocation = null;
				}else{
					DataSourceLocation = val;
				}
			}
			else if(String.Compare(name,"DataSourceLocationType")==0)
			{
				// The enum parsed here is DataSource.LocationType, so val must name one of its
				// members or give a number.
				DataSourceLocationType=(DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType),val);
			}
			else if(String.Compare(name,"DataSourceSimulationType")==0)
			{
				DataSourceSimulationType=(DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType),val);
			}
			else if(String.Compare(name,"DCCoupled")==0)
			{
				DCCoupled=bool.Parse(val);
			}
			else if(String.Compare(name,"ElecAttBypass")==0)
			{
				ElecAttBypass=bool.Parse(val);
			}
			else if(String.Compare(name,"ElecAttenuation")==0)
			{
				ElecAttenuation=double.Parse(val);
			}
			else if(String.Compare(name,"ExternalAtten")==0)
			{
				ExternalAtten=double.Parse(val);
			}
			else if(String.Compare(name,"FilterShape")==0)
			{
				FilterShape=(RBWType)Enum.Parse(typeof(RBWType),val);
			}
			else if(String.Compare(name,"FrameTrigOffsetOnce")==0)
			{
				FrameTrigOffsetOnce=double.Parse(val);
			}
			else if(String.Compare(name,"FrameTriggerPeriod")==0)
			{
				FrameTriggerPeriod=double.Parse(val);
			}
			else if(String.Compare(name,"FrameTriggerSync")==0)
			{
				FrameTriggerSync=(PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource),val);
			}
			else if(String.Compare(name,"IFBW")==0)
			{
				IFBW=double.Parse(val);
			}
			else if(String.Compare(name,"IFMixACPFilter")==0)
			{
				IFMixACPFilter=bool.Parse(val);
			}
			else if(String.Compare(name,"IFWideMax")==0)
			{
				IFWideMax=bool.Parse(val);
			}
			else if(String.Compare(name,"IFGain")==0)
			{
				IFGain=double.Parse(val);
			}
			else if(String.Compare(name,"IFType")==0)
			{
				IFType=(IFTypes)Enum.Parse(typeof(IFTypes),val);
			}
			else if(String.Compare(name,"LOMode")==0)
			{
				LOMode=(LOMode)Enum.Parse(typeof(LOMode),val);
			}
			else if(String.Compare(name,"MechAttenuation")==0)
			{
				MechAttenuation=double.Parse(val);
			}
			else if(String.Compare(name,"PreFilterBW")==0)
			{
				PreFilterBW=double.Parse(val);
			}
			else if(String.Compare(name,"PreFilterEnable")==0)
			{
				PreFilterEnable=(PreFilterEnable)Enum.Parse(typeof(PreFilterEnable),val);
			}
			else if(String.Compare(name,"PreAmpMode")==0)
			{
				PreAmpMode=(PreAmpMode)Enum.Parse(typeof(PreAmpMode),val);
			}
			else if(String.Compare(name,"PreSelectorOffset")==0)
			{
				PreSelectorOffset=double.Parse(val);
			}
			else if(String.Compare(name,"RecycleData")==0)
			{
				RecycleData=(OffLowMedHigh)Enum.Parse(typeof(OffLowMedHigh),val);
			}
			else if(String.Compare(name,"RFGain")==0)
			{
				RFGain=double.Parse(val);
			}
			else if(String.Compare(name,"SampleTime")==0)
			{
				SampleTime=double.Parse(val);
			}
			else if(String.Compare(name,"SignalInput")==0)
			{
				SignalInput=(SignalInput)Enum.Parse(typeof(SignalInput),val);
			}
			else if(String.Compare(name,"TimeCorrections")==0)
			{
				TimeCorrections=(OnOff)Enum.Parse(typeof(OnOff),val);
			}
			else if(String.Compare(name,"TriggerDelay")==0)
			{
				TriggerDelay=double.Parse(val);
			}
			else if(String.Compare(name,"TriggerDelayPoints")==0)
			{
				TriggerDelayPoints=int.Parse(val);
			}
			else if(String.Compare(name,"TriggerGlitchMaskHigh")==0)
			{
				TriggerGlitchMaskHigh=double.Parse(val);
			}
			else if(String.Compare(name,"TriggerGlitchMaskLow")==0)
			{
				TriggerGlitchMaskLow=double.Parse(val);
			}
			else if(String.Compare(name,"TriggerHoldoff")==0)
			{
				TriggerHoldoff=double.Parse(val);
			}
			else if(String.Compare(name,"TriggerLevel")==0)
			{
				TriggerLevel=double.Parse(val);
			}
			else if(String.Compare(name,"TriggerSlope")==0)
			{
				TriggerSlope=(TriggerSlope)Enum.Parse(typeof(TriggerSlope),val);
			}
			else if(String.Compare(name,"TriggerSource")==0)
			{
				TriggerSource=(TriggerSource)Enum.Parse(typeof(TriggerSource),val);
			}
			else if(String.Compare(name,"TriggerTimeout")==0)
			{
				TriggerTimeout=double.Parse(val);
			}
			else if(String.Compare(name,"Trigger1Output")==0)
			{
				Trigger1Output=(TriggerOutType)Enum.Parse(typeof(TriggerOutType),val);
			}
			else if(String.Compare(name,"Trigger1OutputPolarity")==0)
			{
				Trigger1OutputPolarity=(TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity),val);
			}
			else if(String.Compare(name,"Trigger2Output")==0)
			{
				Trigger2Output=(TriggerOutType)Enum.Parse(typeof(TriggerOutType),val);
			}
			else if(String.Compare(name,"Trigger2OutputPolarity")==0)
			{
				Trigger2OutputPolarity=(TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity),val);
			}
			else if(String.Compare(name,"UsePreSelector")==0)
			{
				UsePreSelector=bool.Parse(val);
			}
			else if(String.Compare(name,"VideoDecimation")==0)
			{
				VideoDecimation=int.Parse(val);
			}
			else if(String.Compare(name,"VideoDecimationMode")==0)
			{
				VideoDecimationMode=(AutoManual)Enum.Parse(typeof(AutoManual),val);
			}
			else if(String.Compare(name,"FrequencyReferenceSource")==0)
			{
				FrequencyReferenceSource=(FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType),val);
			}
			else if(String.Compare(name,"ExternalReferenceFrequency")==0)
			{
				ExternalReferenceFrequency=double.Parse(val);
			}else if(String.Compare(name,"IQAccuracyMode")==0)
			{
				IQAccuracyMode=bool.Parse(val);
			}
			else if(String.Compare(name,"ActiveResults")==0)
			{
				ActiveResults=(ActiveResults)Enum.Parse(typeof(ActiveResults),val);
			}
			else if(String.Compare(name,"HistogramFrequencyBins")==0)
			{
				HistogramFrequencyBins=int.Parse(val);
			}
			else if(String.Compare(name,"HistogramMagnitudeBins")==0)
			{
				HistogramMagnitudeBins=int.Parse(val);
			}
			else if(String.Compare(name,"HistogramCount")==0)
			{
				HistogramCount=int.Parse(val);
			}
			else if(String.Compare(name,"PersistenceDecayConstant")==0)
			{
				PersistenceDecayConstant=double.Parse(val);
			}
			else if(String.Compare(name,"ResultsUpdateRate")==0)
			{
				// Empty or white-space-only text clears the list to null. val must not be null
				// here because Trim is called on it before any test.
				if(val.Trim()==String.Empty){
					ResultsUpdateRate=null;
				}else{
					// Items are split on ',' without trimming or dropping empty entries, so
					// "1.5,2,10" gives three items, while "1,,2" gives an empty middle item whose
					// parse throws FormatException.
					string[] rates = val.Split(new char[] {','});
					// The existing array is kept when its length equals the item count and is
					// replaced otherwise. Parsing "1.5,2,10" over a two-element array allocates
					// three new slots, but over a three-element array it overwrites the slots in
					// place and the setter is not called again.
					if((null==ResultsUpdateRate)||(ResultsUpdateRate.Length!=rates.Length)){
						ResultsUpdateRate = new double[rates.Length];
					}
					for(int i=0;i<ResultsUpdateRate.Length;i++){
						// Each item is read with the invariant culture, so '.' is always the
						// decimal sign. If item k fails to parse, the items before k have already
						// been written.
						ResultsUpdateRate[i]=double.Parse(rates[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if(String.Compare(name,"AmplitudeScale")==0)
			{
				AmplitudeScale=double.Parse(val);
			}
			else if(String.Compare(name,"AmplitudeOffset")==0)
			{
				AmplitudeOffset=double.Parse(val);
			}
			else if(String.Compare(name,"FFTWindow")==0)
			{
				FFTWindow=(FFTWindowType)Enum.Parse(typeof(FFTWindowType),val);
			}
			else if(String.Compare(name,"FFTWindowLength")==0)
			{
				FFTWindowLength=int.Parse(val);
			}
			else if(String.Compare(name,"FFTOverlapEnabled")==0)
			{
				FFTOverlapEnabled=bool.Parse(val);
			}
			else if(String.Compare(name,"FFTOverlapPoints")==0)
			{
				FFTOverlapPoints=int.Parse(val);
			}
			else if(String.Compare(name,"FrameTrigSyncGlitchMaskHigh")==0)
			{
				FrameTrigSyncGlitchMaskHigh=double.Parse(val);
			}
			else if(String.Compare(name,"FrameTrigSyncGlitchMaskLow")==0)
			{
				FrameTrigSyncGlitchMaskLow=double.Parse(val);
			}
			else if(String.Compare(name,"HWAccListIQConfig")==0)
			{
				// The same rules as ResultsUpdateRate apply: blank text clears the list to null,
				// and an array of matching length is reused. Here each item becomes an
				// HWAccListIQInfo object.
				if(val.Trim()==String.Empty){
					HWAccListIQConfig=null;
				}else{
					string[] configs = val.Split(new char[] {','});
					if((null==HWAccListIQConfig)||(HWAccListIQConfig.Length!=configs.Length)){
						HWAccListIQConfig = new HWAccListIQInfo[configs.Length];
					}
					for(int i=0;i<HWAccListIQConfig.Length;i++){
						// An empty item gives a null slot instead of an object, so "a,,b" yields
						// three slots with the middle one null. Every other item gets a newly
						// created HWAccListIQInfo, even when the array itself is reused.
						if((null==configs[i])||(0==configs[i].Length)){
							HWAccListIQConfig[i]=null;
						}else{
							HWAccListIQConfig[i] = new HWAccListIQInfo();
							// Each item's text is read by HWAccListIQInfo.Parse. That text cannot
							// hold a comma, since the split has already cut val at every comma.
							HWAccListIQConfig[i].Parse(configs[i]);
						}
					}
				}
			}
			else if(String.Compare(name,"GateHoldOffMode")==0)
			{
				GateHoldOffMode=(GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode),val);
			}
			else if(String.Compare(name,"GateHoldOff")==0)
			{
				GateHoldOff=double.Parse(val);
			}
			else if(String.Compare(name,"GateRecoveryMode")==0)
			{
				GateRecoveryMode=(GateRecoveryMode)Enum.Parse(typeof(GateRecoveryMode),val);
			}
			else if(String.Compare(name,"GateRecovery")==0)
			{
				GateRecovery=double.Parse(val);
			}
			else if(String.Compare(name,"GateDelay")==0)
			{
				GateDelay=double.Parse(val);
			}
			else if(String.Compare(name,"GateDuration")==0)
			{
				GateDuration=double.Parse(val);
			}
			else if(String.Compare(name,"GateLevel")==0)
			{
				GateLevel=double.Parse(val);
			}
			else if(String.Compare(name,"GateMethod")==0)
			{
				GateMethod=(GateMethod)Enum.Parse(typeof(GateMethod),val);
			}
			else if(String.Compare(name,"GateSlope")==0)
			{
				GateSlope=(GateSlope)Enum.Parse(typeof(GateSlope),val);
			}
			else if(String.Compare(name,"GateSource")==0)
			{
				GateSource=(GateSource)Enum.Parse(typeof(GateSource),val);
			}
			else if(String.Compare(name,"GateType")==0)
			{
				GateType=(GateType)Enum.Parse(typeof(GateType),val);
			}
			else if(String.Compare(name,"ChannelFilterAlpha")==0)
			{
				ChannelFilterAlpha=double.Parse(val);
			}
			else if(String.Compare(name,"ChannelFilterBandwidth")==0)
			{
				ChannelFilterBandwidth=double.Parse(val);
			}
			else if(String.Compare(name,"ChannelFilterDelay")==0)
			{
				ChannelFilterDelay=double.Parse(val);
			}
			else if(String.Compare(name,"ChannelFilterTapCount")==0)
			{
				ChannelFilterTapCount=int.Parse(val);
			}
			else if(String.Compare(name,"ChannelFilterShape")==0)
			{
				ChannelFilterShape=(ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum),val);
			}
			else if(String.Compare(name,"ChannelFilterTaps")==0)
			{
				// Parsed like ResultsUpdateRate: blank text clears to null, items are
				// comma-separated and read with the invariant culture, and an array of matching
				// length is overwritten in place.
				if(val.Trim()==String.Empty){
					ChannelFilterTaps=null;
				}else{
					string[] taps = val.Split(new char[] {','});
					if((null==ChannelFilterTaps)||(ChannelFilterTaps.Length!=taps.Length)){
						ChannelFilterTaps = new double[taps.Length];
					}
					for(int i=0;i<ChannelFilterTaps.Length;i++){
						ChannelFilterTaps[i]=double.Parse(taps[i], System.Globalization.CultureInfo.InvariantCulture);
					}
				}
			}
			else if(String.Compare(name,"ForceFrameTrigSync")==0)
			{
				ForceFrameTrigSync=bool.Parse(val);
			}
			else if(String.Compare(name,"ResourceHandle")==0)
			{
				// new Guid accepts the usual text forms, such as 32 hex digits with or without
				// hyphens or braces, and throws FormatException otherwise. Unlike the string
				// properties, an empty val throws here instead of clearing the value.
				ResourceHandle=new Guid(val);
			}
			else if(String.Compare(name,"AuxIFOutType")==0)
			{
				AuxIFOutType=(AuxIFOutType)Enum.Parse(typeof(AuxIFOutType),val);
			}
			else if(String.Compare(name,"ArbIFOutFreq")==0)
			{
				ArbIFOutFreq=double.Parse(val);
			}
			else if(String.Compare(name,"SetupOnly")==0)
			{
				SetupOnly=bool.Parse(val);
			}
			else if(String.Compare(name,"EnableAuxTriggerDelay")==0)
			{
				EnableAuxTriggerDelay=bool.Parse(val);
			}
			else if(String.Compare(name,"ExternalReferenceLockBWType")==0)
			{
				ExternalReferenceLockBWType=(ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType),val);
			}
			else if(String.Compare(name,"LowBandSwitchBypass")==0)
			{
				LowBandSwitchBypass=bool.Parse(val);
			}
			else if(String.Compare(name,"MechanicalAttenuatorBypass")==0)
			{
				MechanicalAttenuatorBypass=bool.Parse(val);
			}
			else if(String.Compare(name,"CaptureID")==0)
			{
				// Like ResourceHandle, an empty or malformed val throws FormatException and the
				// old CaptureID stays.
				CaptureID=new Guid(val);
			}
			else if(String.Compare(name,"CaptureName")==0)
			{
				// Same null-or-empty-to-null rule as DataSourceLocation; white-space-only text is
				// stored as is.
				if((null==val)||(0==val.Length)){
					CaptureName = null;
				}else{
					CaptureName = val;
				}
			}
			else if(String.Compare(name,"DeepCapture")==0)
			{
				DeepCapture=bool.Parse(val);
			}
			else if(String.Compare(name,"ArbitrarySampleRate")==0)
			{
				ArbitrarySampleRate=bool.Parse(val);
			}
			else if(String.Compare(name,"RelativeWBBurstTrigger")==0)
			{
				RelativeWBBurstTrigger=bool.Parse(val);
			}
			else if(String.Compare(name,"RelativeWBBurstTriggerPeakHoldTime")==0)
			{
				RelativeWBBurstTriggerPeakHoldTime=double.Parse(val);
			}
			else if(String.Compare(name,"YtfLowNoise")==0)
			{
				YtfLowNoise=bool.Parse(val);
			}
			else if(String.Compare(name,"AccumulationMode")==0)
			{
				AccumulationMode=(AccumulationModeEnum)Enum.Parse(typeof(AccumulationModeEnum),val);
			}
			else if(String.Compare(name,"AccumulationCount")==0)
			{
				AccumulationCount=int.Parse(val);
			}
			else if(String.Compare(name,"AccumulationPeriod")==0)
			{
				AccumulationPeriod=int.Parse(val);
			}
			else if(String.Compare(name,"CaptureBitPacking")==0)
			{
				CaptureBitPacking=(CaptureBitPackingEnum)Enum.Parse(typeof(CaptureBitPackingEnum),val);
			}
			else if(String.Compare(name,"GateGlitchMaskHigh")==0)
			{
				GateGlitchMaskHigh=double.Parse(val);
			}
			else if(String.Compare(name,"GateGlitchMaskLow")==0)
			{
				GateGlitchMaskLow=double.Parse(val);
			}
			else if(String.Compare(name,"UseRFPreselector")==0)
			{
				UseRFPreselector=bool.Parse(val);
			}
			else if(String.Compare(name,"RFPresel_BandLock")==0)
			{
				RFPresel_BandLock=(RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum),val);
			}
			else if(String.Compare(name,"RFPresel_CalPath")==0)
			{
				RFPresel_CalPath=(RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum),val);
			}
			else if(String.Compare(name,"RFPresel_FilterTuningFrequency")==0)
			{
				RFPresel_FilterTuningFrequency=double.Parse(val);
			}
			else if(String.Compare(name,"RFPresel_DDSFrequency")==0)
			{
				RFPresel_DDSFrequency=double.Parse(val);
			}
			else if(String.Compare(name,"MixerSetup")==0)
			{
				// The value returned by MixerSetup.Parse is assigned as a whole, so no field of
				// the previous MixerSetup carries over through this branch.
				MixerSetup=MixerSetup.Parse(val);
			}
			else if(String.Compare(name,"UseExternalSwitchBox")==0)
			{
				UseExternalSwitchBox=bool.Parse(val);
			}
			else if(String.Compare(name,"ExternalRxInSwitch")==0)
			{
				ExternalRxInSwitch=(ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput),val);
			}
			else if(String.Compare(name,"ExternalRxPreampOn")==0)
			{
				ExternalRxPreampOn=bool.Parse(val);
			}
			else if(String.Compare(name,"ExtAmpCorIDs")==0)
			{
				// Blank text clears the list to null. Other text is split on ',' and kept as
				// strings, with no number parsing.
				if(val.Trim()==String.Empty){
					ExtAmpCorIDs=null;
				}else{
					string[] ids = val.Split(new char[] {','});
					if((null==ExtAmpCorIDs)||(ExtAmpCorIDs.Length!=ids.Length)){
						ExtAmpCorIDs = new string[ids.Length];
					}
					for(int i=0;i<ExtAmpCorIDs.Length;i++){
						// Empty items become null, so "x,,y" gives x, null, y. Other items keep
						// any spaces, so "x, y" stores " y" with its leading space.
						if((null==ids[i])||(0==ids[i].Length)){
							ExtAmpCorIDs[i]=null;
						}else{
							ExtAmpCorIDs[i]=ids[i];
						}
					}
				}
			}
			else if(String.Compare(name,"ExtendIfFlatness")==0)
			{
				ExtendIfFlatness=bool.Parse(val);
			}
			else if(String.Compare(name,"SyncRoute")==0)
			{
				SyncRoute=(SyncConfig)Enum.Parse(typeof(SyncConfig),val);
			}
			else if(String.Compare(name,"FrequencyMaskTriggerSetup")==0)
			{
				// A new FrequencyMaskTriggerSetup is assigned before any pair is read. Settings
				// missing from val therefore take the new object's defaults rather than the
				// previous setup's values, and an empty val still leaves a non-null default
				// object.
				FrequencyMaskTriggerSetup= new FrequencyMaskTriggerSetup();
				
				// Pairs are separated by '|', so "A&1|B&2%3" gives the parts "A&1" and "B&2%3".
				string[] parts = val.Split('|');
				foreach(string part in parts){
					// The greedy name group takes everything up to the last '&', so "A&B&C" gives
					// name A&B and value C. A part with no '&', or with nothing before it such as
					// "&5", does not match and is skipped without error.
					var regex = new Regex(@"(?<name>.+)&(?<value>.*)",RegexOptions.IgnoreCase);
					var match = regex.Match(part);
					if (match.Success){
						string n = match.Result("${name}");
						// Each '%' in the value becomes ',', so the part "B&2%3" reaches the
						// nested parser as name B with value 2,3. A nested list value is therefore
						// written with '%' in place of its commas.
						string v = match.Result("${value}").Replace("%",",");
						// If the nested parser throws, FrequencyMaskTriggerSetup is left holding
						// the new object with only the pairs before the failing one applied.
						FrequencyMaskTriggerSetup.ParsePropertyFromString(n,v);
					}
				}
			}
			else if(String.Compare(name,"VarPreampGain")==0)
			{
				VarPreampGain=double.Parse(val);
			}
			else if(String.Compare(name,"FeElectAttenuation")==0)
			{
				FeElectAttenuation=double.Parse(val);
			}
			else if(String.Compare(name,"AutoFeGainMode")==0)
			{
				AutoFeGainMode=bool.Parse(val);
			}
			else if(String.Compare(name,"AutoFeGain")==0)
			{
				AutoFeGain=double.Parse(val);
			}
			else if(String.Compare(name,"ExternalRxPreampLevel")==0)
			{
				ExternalRxPreampLevel=(ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(ExternalSwitchBoxPreampLevel),val);
			}
			else if(String.Compare(name,"CustomUserPortEnabled")==0)
			{
				CustomUserPortEnabled=bool.Parse(val);
			}
			else if(String.Compare(name,"IOBCustomOutput")==0)
			{
				IOBCustomOutput=int.Parse(val);
			}
			else if(String.Compare(name,"DiagnosticMode")==0)
			{
				DiagnosticMode=bool.Parse(val);
			}
			else if(String.Compare(name,"Transceiver1Mode")==0)
			{
				Transceiver1Mode=(LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode),val);
			}
			else if(String.Compare(name,"Transceiver2Mode")==0)
			{
				Transceiver2Mode=(LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode),val);
			}
			else if(String.Compare(name,"UserPort1Direction")==0)
			{
				UserPort1Direction=(LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection),val);
			}
			else if(String.Compare(name,"UserPort2Direction")==0)
			{
				UserPort2Direction=(LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection),val);
			}
			else if(String.Compare(name,"LISNType")==0)
			{
				LISNType=(LISNType)Enum.Parse(typeof(LISNType),val);
			}
			else if(String.Compare(name,"UserPortLine")==0)
			{
				UserPortLine=(UserPortLine)Enum.Parse(typeof(UserPortLine),val);
			}
			else if(String.Compare(name,"ProtectiveEarthMode")==0)
			{
				ProtectiveEarthMode=(LISNPEarth)Enum.Parse(typeof(LISNPEarth),val);
			}
			else if(String.Compare(name,"HighPassFilterMode")==0)
			{
				HighPassFilterMode=bool.Parse(val);
			}
			else if(String.Compare(name,"FrontEndSetup")==0)
			{
				// The static Parse on IFrontEndSetup builds the value from val, and the result
				// replaces FrontEndSetup as a whole.
				FrontEndSetup=IFrontEndSetup.Parse(val);
			}
			else if(String.Compare(name,"SignalPathOptimization")==0)
			{
				SignalPathOptimization=(SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode),val);
			}
			else if(String.Compare(name,"Trigger3Output")==0)
			{
				Trigger3Output=(TriggerOutType)Enum.Parse(typeof(TriggerOutType),val);
			}
			else if(String.Compare(name,"Trigger3OutputPolarity")==0)
			{
				Trigger3OutputPolarity=(TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity),val);
			}
			else if(String.Compare(name,"Trigger4Output")==0)
			{
				Trigger4Output=(TriggerOutType)Enum.Parse(typeof(TriggerOutType),val);
			}
			else if(String.Compare(name,"Trigger4OutputPolarity")==0)
			{
				Trigger4OutputPolarity=(TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity),val);
			}
			else if(String.Compare(name,"SyncRouteConnectedModules")==0)
			{
				// Same blank-to-null and array-reuse rules as ResultsUpdateRate, but items go
				// through int.Parse with the current culture instead of the invariant one.
				if(val.Trim()==String.Empty){
					SyncRouteConnectedModules=null;
				}else{
					string[] modules = val.Split(new char[] {','});
					if((null==SyncRouteConnectedModules)||(SyncRouteConnectedModules.Length!=modules.Length)){
						SyncRouteConnectedModules = new int[modules.Length];
					}
					for(int i=0;i<SyncRouteConnectedModules.Length;i++){
						// int.Parse allows surrounding white space and a leading sign, so "1,
						// 2,-3" gives 1, 2 and -3. A fractional item such as 1.5 throws
						// FormatException.
						SyncRouteConnectedModules[i]=int.Parse(modules[i]);
					}
				}
			}
			else if(String.Compare(name,"TriggerTimeQualificationCriterion")==0)
			{
				TriggerTimeQualificationCriterion=(TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria),val);
			}
			else if(String.Compare(name,"TriggerTimeQualifyDuration1")==0)
			{
				TriggerTimeQualifyDuration1=double.Parse(val);
			}
			else if(String.Compare(name,"TriggerTimeQualifyDuration2")==0)
			{
				TriggerTimeQualifyDuration2=double.Parse(val);
			}
			else if(String.Compare(name,"ChannelFilterMode")==0)
			{
				ChannelFilterMode=(ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode),val);
			}
			else if(String.Compare(name,"IFGainOffset")==0)
			{
				IFGainOffset=int.Parse(val);
			}
			else if(String.Compare(name,"PxiTriggerOutputIndex")==0)
			{
				PxiTriggerOutputIndex=int.Parse(val);
			}
			else if(String.Compare(name,"PxiTriggerOutput")==0)
			{
				PxiTriggerOutput=(TriggerOutType)Enum.Parse(typeof(TriggerOutType),val);
			}
			else if(String.Compare(name,"PxiTriggerOutputPolarity")==0)
			{
				PxiTriggerOutputPolarity=(TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity),val);
			}
			else if(String.Compare(name,"SegmentedCapture")==0)
			{
				SegmentedCapture=bool.Parse(val);
			}
			else if(String.Compare(name,"SegmentCount")==0)
			{
				SegmentCount=int.Parse(val);
			}
			else if(String.Compare(name,"SegmentPreTrigger")==0)
			{
				SegmentPreTrigger=double.Parse(val);
			}
			else if(String.Compare(name,"SegmentPreTriggerPoints")==0)
			{
				SegmentPreTriggerPoints=int.Parse(val);
			}
			else if(String.Compare(name,"SegmentPostTrigger")==0)
			{
				SegmentPostTrigger=double.Parse(val);
			}
			else if(String.Compare(name,"SegmentPostTriggerPoints")==0)
			{
				SegmentPostTriggerPoints=int.Parse(val);
			}
			else if(String.Compare(name,"FixedSegmentLength")==0)
			{
				FixedSegmentLength=bool.Parse(val);
			}
			else if(String.Compare(name,"FastSegmentRearm")==0)
			{
				FastSegmentRearm=bool.Parse(val);
			}
			else if(String.Compare(name,"SegmentTrigger")==0)
			{
				// SegmentTrigger uses the same TriggerSource enum as TriggerSource, so it takes
				// the same member names.
				SegmentTrigger=(TriggerSource)Enum.Parse(typeof(TriggerSource),val);
			}
			else if(String.Compare(name,"SegmentTriggerLevel")==0)
			{
				SegmentTriggerLevel=double.Parse(val);
			}
			else if(String.Compare(name,"SegmentTriggerSlope")==0)
			{
				SegmentTriggerSlope=(TriggerSlope)Enum.Parse(typeof(TriggerSlope),val);
			}
			else if(String.Compare(name,"SegmentLength")==0)
			{
				SegmentLength=double.Parse(val);
			}
			else if(String.Compare(name,"SegmentLengthPoints")==0)
			{
				SegmentLengthPoints=int.Parse(val);
			}
			else if(String.Compare(name,"ImageProtect")==0)
			{
				ImageProtect=(ImageProtectMode)Enum.Parse(typeof(ImageProtectMode),val);
			}
			else if(String.Compare(name,"SecondInputAttenuation")==0)
			{
				SecondInputAttenuation=double.Parse(val);
			}
			else if(String.Compare(name,"SyncRouteGroup")==0)
			{
				SyncRouteGroup=(SyncRouteGroup)Enum.Parse(typeof(SyncRouteGroup),val);
			}
			else if(String.Compare(name,"HistogramLinearMagnitudeMode")==0)
			{
				HistogramLinearMagnitudeMode=bool.Parse(val);
			}
			else if(String.Compare(name,"InputImpendance")==0)
			{
				InputImpendance=double.Parse(val);
			}
			else if(String.Compare(name,"DetectorMode")==0)
			{
				DetectorMode=(DetectorMode)Enum.Parse(typeof(DetectorMode),val);
			}
			else if(String.Compare(name,"LoDithering")==0)
			{
				LoDithering=bool.Parse(val);
			}
			else if(String.Compare(name,"ImageShiftType")==0)
			{
				ImageShiftType=(ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency),val);
			}
			else if(String.Compare(name,"ImageShiftCustom")==0)
			{
				ImageShiftCustom=double.Parse(val);
			}
			else if(String.Compare(name,"SegmentTimeout")==0)
			{
				SegmentTimeout=double.Parse(val);
			}
			else if(String.Compare(name,"SoftwareFilterSelect")==0)
			{
				SoftwareFilterSelect=(SoftwareFirFilterType)Enum.Parse(typeof(SoftwareFirFilterType),val);
			}
			else if(String.Compare(name,"TRPortPathSelect")==0)
			{
				TRPortPathSelect=(TRPortPathSelection)Enum.Parse(typeof(TRPortPathSelection),val);
			}
			else if(String.Compare(name,"DodgeSpurs")==0)
			{
				DodgeSpurs=bool.Parse(val);
			}
			else if(String.Compare(name,"SegmentTriggerHysteresis")==0)
			{
				SegmentTriggerHysteresis=double.Parse(val);
			}
			else if(String.Compare(name,"RFPresel_Filter_Selection")==0)
			{
				RFPresel_Filter_Selection=(RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection),val);
			}
			else if(String.Compare(name,"AcquisitionPoints64")==0)
			{
				// AcquisitionPoints64 is parsed as long, so a value beyond the Int32 limit, such
				// as 3000000000, is accepted here even though AcquisitionPoints would throw for
				// it.
				AcquisitionPoints64=long.Parse(val);
			}
			else if(String.Compare(name,"UsePortInSharedMemoryMap")==0)
			{
				UsePortInSharedMemoryMap=bool.Parse(val);
			}
			else if(String.Compare(name,"ExternalCombCalibrationCorrections")==0)
			{
				// Same blank-to-null and array-reuse rules as the other lists. Each item must be
				// GUID text that Guid.Parse accepts, and an empty item throws FormatException.
				if(val.Trim()==String.Empty){
					ExternalCombCalibrationCorrections=null;
				}else{
					string[] guids = val.Split(new char[] {','});
					if((null==ExternalCombCalibrationCorrections)||(ExternalCombCalibrationCorrections.Length!=guids.Length)){
						ExternalCombCalibrationCorrections = new Guid[guids.Length];
					}
					for(int i=0;i<ExternalCombCalibrationCorrections.Length;i++){
						ExternalCombCalibrationCorrections[i]=Guid.Parse(guids[i]);
					}
				}
			}
			else if(String.Compare(name,"SpectrogramOffset")==0)
			{
				// uint.Parse accepts values up to 4294967295 and rejects negative text, so "-1"
				// throws OverflowException.
				SpectrogramOffset=uint.Parse(val);
			}
			else if(String.Compare(name,"PowerTraceDetectorMode")==0)
			{
				// PowerTraceDetectorMode is parsed with the same DetectorMode enum as
				// DetectorMode, so both accept the same names.
				PowerTraceDetectorMode=(DetectorMode)Enum.Parse(typeof(DetectorMode),val);
			}
			else if(String.Compare(name,"PowerVsTimeOffset")==0)
			{
				PowerVsTimeOffset=uint.Parse(val);
			}
			else if(String.Compare(name,"UpdatesPerTrigger")==0)
			{
				UpdatesPerTrigger=uint.Parse(val);
			}
			else if(String.Compare(name,"IQStreaming")==0)
			{
				IQStreaming=(IQStreamingState)Enum.Parse(typeof(IQStreamingState),val);
			}
			else if(String.Compare(name,"StreamingMark1")==0)
			{
				StreamingMark1=(TriggerSource)Enum.Parse(typeof(TriggerSource),val);
			}
			else if(String.Compare(name,"StreamingMark2")==0)
			{
				StreamingMark2=(TriggerSource)Enum.Parse(typeof(TriggerSource),val);
			}
			else if(String.Compare(name,"StreamingMarkLevel1")==0)
			{
				StreamingMarkLevel1=double.Parse(val);
			}
			else if(String.Compare(name,"StreamingMarkLevel2")==0)
			{
				StreamingMarkLevel2=double.Parse(val);
			}
			else if(String.Compare(name,"StreamingMarkSlope1")==0)
			{
				StreamingMarkSlope1=(TriggerSlope)Enum.Parse(typeof(TriggerSlope),val);
			}
			else if(String.Compare(name,"StreamingMarkSlope2")==0)
			{
				StreamingMarkSlope2=(TriggerSlope)Enum.Parse(typeof(TriggerSlope),val);
			}
			else if(String.Compare(name,"AuxiliaryRealTimeSA")==0)
			{
				// Built exactly like FrequencyMaskTriggerSetup: a fresh AuxiliaryRealTimeSASetup
				// replaces the old one, val is split on '|', each part is split at its last '&',
				// '%' becomes ',', and each pair goes to the nested ParsePropertyFromString.
				AuxiliaryRealTimeSA = new AuxiliaryRealTimeSASetup();
				
				string[] parts = val.Split('|');
				foreach(string part in parts){
					var regex = new Regex(@"(?<name>.+)&(?<value>.*)",RegexOptions.IgnoreCase);
					var match = regex.Match(part);
					// Parts with no '&' are ignored here as well, so a trailing '|' in val adds an
					// empty part that is simply skipped.
					if (match.Success){
						string n = match.Result("${name}");
						string v = match.Result("${value}").Replace("%",",");
						AuxiliaryRealTimeSA.ParsePropertyFromString(n,v);
					}
				}
			}
			else base.ParsePropertyFromString(name, val);
		}
	}
}
