/*
 * Holds the settings for one hardware FFT capture. Dozens of typed properties all forward to a
 * single HardwareFFTParameters object. The constructor creates that object, links it to the
 * algorithm, writes a fixed set of defaults through the properties, and builds the complete-event
 * client from the parameter Guid last. ToString turns the settings into one name=value line per
 * property. ParsePropertyFromString sets one property from a name and a text value, so a caller
 * has to split each line before handing it over. Arrays are written comma-joined, and nested
 * setups are escaped onto a single line. PreviewSettings and the three events hand their work to
 * the algorithm, which gets a clone of the parameters or the parameter Guid.
 */
using System;
using System.Text;

namespace PelraRel.SAPhysics.HardwareFFT
{
/// <summary>
/// Request object for one hardware FFT capture. Every setting lives in the HardwareFFTParameters
/// held in m_Parameters, and the properties below only forward to it. ToString and
/// ParsePropertyFromString write and read that state as name=value lines. Event subscriptions are
/// not stored here; they are handed to the algorithm together with the parameter Guid.
/// </summary>
public class HardwareFFTRequest : PelraRel.Physics.PhysicsRequest, IHardwareFFTRequest15, PelraRel.Physics.IPhysicsRequest, IHardwareFFTParams15, PelraRel.SAPhysics.IQPairs.IIQPairsParams27, PelraRel.SAPhysics.IQPairs.IIQPairsParams26, PelraRel.SAPhysics.IQPairs.IIQPairsParams25, PelraRel.SAPhysics.IQPairs.IIQPairsParams24, PelraRel.SAPhysics.IQPairs.IIQPairsParams23, PelraRel.SAPhysics.IQPairs.IIQPairsParams22, PelraRel.SAPhysics.IQPairs.IIQPairsParams21, PelraRel.SAPhysics.IQPairs.IIQPairsParams20, PelraRel.SAPhysics.IQPairs.IIQPairsParams19, PelraRel.SAPhysics.IQPairs.IIQPairsParams18, PelraRel.SAPhysics.IQPairs.IIQPairsParams17, PelraRel.SAPhysics.IQPairs.IIQPairsParams16, PelraRel.SAPhysics.IQPairs.IIQPairsParams15, PelraRel.SAPhysics.IQPairs.IIQPairsParams14, PelraRel.SAPhysics.IQPairs.IIQPairsParams13, PelraRel.SAPhysics.IQPairs.IIQPairsParams12, PelraRel.SAPhysics.IQPairs.IIQPairsParams11, PelraRel.SAPhysics.IQPairs.IIQPairsParams10, PelraRel.SAPhysics.IQPairs.IIQPairsParams9, PelraRel.SAPhysics.IQPairs.IIQPairsParams8, PelraRel.SAPhysics.IQPairs.IIQPairsParams7, PelraRel.SAPhysics.IQPairs.IIQPairsParams6, PelraRel.SAPhysics.IQPairs.IIQPairsParams5, PelraRel.SAPhysics.IQPairs.IIQPairsParams4, PelraRel.SAPhysics.IQPairs.IIQPairsParams3, PelraRel.SAPhysics.IQPairs.IIQPairsParams2, PelraRel.SAPhysics.IQPairs.IIQPairsParams1, PelraRel.SAPhysics.IQPairs.IIQPairsParams, PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEvents, IHardwareFFTRequest14, IHardwareFFTParams14, IHardwareFFTRequest13, IHardwareFFTParams13, IHardwareFFTRequest12, IHardwareFFTParams12, IHardwareFFTRequest11, IHardwareFFTParams11, IHardwareFFTRequest10, IHardwareFFTParams10, IHardwareFFTRequest9, IHardwareFFTParams9, IHardwareFFTRequest8, IHardwareFFTParams8, IHardwareFFTRequest7, IHardwareFFTParams7, IHardwareFFTRequest6, IHardwareFFTParams6, IHardwareFFTRequest5, IHardwareFFTParams5, IHardwareFFTRequest4, IHardwareFFTParams4, IHardwareFFTRequest3, IHardwareFFTParams3, IHardwareFFTRequest2, IHardwareFFTParams2, PelraRel.SAPhysics.HardwareFFT.IHardwareFFTRequest, PelraRel.SAPhysics.HardwareFFT.IHardwareFFTParams
{

#region IHardwareFFTRequest Members

// Typed view of m_Parameters. This is an "as" cast, so it yields null if m_Parameters has been
// replaced by another parameter type, and every forwarding property would then throw.
public HardwareFFTParameters PhysicsParameters
{
    // The cast runs on every access, and each forwarding property below calls this getter again
    // for every get and set. A replaced m_Parameters therefore shows up in all properties at once,
    // with no cached reference to go stale.
    get { return m_Parameters as HardwareFFTParameters; }
}

// The algorithm's result also goes through an "as" cast, so if it returns something that is not
// CompleteEventArgs, the caller gets null rather than an exception.
public CompleteEventArgs PreviewSettings()
{
    // The algorithm receives a clone, so whatever it does while previewing cannot change the
    // settings held by this request.
    return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as CompleteEventArgs;
}

#endregion

public bool notifyFlag;
// Serializes the event add and remove accessors, so forwarding to the algorithm happens one
// subscription at a time.
protected object m_eventLock = new object();

public HardwareFFTRequest(PelraRel.Physics.IPhysicsAlgorithm algorithm)
        : base(algorithm)
    {

        //default values 
        //parameters initialization 
         m_Parameters = new HardwareFFTParameters();
         // Gives the new parameters object the same m_algorithm this request holds, before any
         // default is written. Clones made for PreviewSettings start from this object.
         m_Parameters.Algorithm = m_algorithm;

// Defaults for a fresh request. With these values a capture runs against simulated noise rather
// than hardware, centered at 1 GHz.
PhysicsParameters.ADCDirect=false;
PhysicsParameters.ADCDither=PelraRel.Physics.ADCDitherMode.Off;
// Zero points together with a 1 ms AcquisitionTime leaves the length specified by time rather than
// by a point count.
PhysicsParameters.AcquisitionPoints=0;
PhysicsParameters.AcquisitionTime=1E-3;
PhysicsParameters.AutoAttenuator=false;
// ToString writes 1.00000E9 as "1000000000", since the default double format prints this value
// without an exponent.
PhysicsParameters.CenterFrequency=1.00000E9;
PhysicsParameters.DataFormat=PelraRel.SAPhysics.IQPairs.DataFormat.Double;
// A plain string here. Nothing in this class opens the file; whatever uses DataSourceLocation does
// so outside this class. It is one of the two string properties whose empty text parses back to
// null.
PhysicsParameters.DataSourceLocation="IQtestData.txt";
// Together with DataSourceSimulationType below, this picks the simulated-noise source that the
// class comment on the defaults mentions.
PhysicsParameters.DataSourceLocationType=PelraRel.Physics.DataSource.LocationType.Simulation;
PhysicsParameters.DataSourceSimulationType=PelraRel.Physics.DataSource.SimulationType.Noise;
PhysicsParameters.DCCoupled=false;
// The bypass is on and ElecAttenuation is 0, so both settings agree on no electronic attenuation
// by default.
PhysicsParameters.ElecAttBypass=true;
// A zero double is written by ToString as "0" and parsed back to 0.0 by double.Parse.
PhysicsParameters.ElecAttenuation=0.00000;
PhysicsParameters.ExternalAtten=0.00000;
PhysicsParameters.FilterShape=PelraRel.Physics.RBWType.FlatTop;
PhysicsParameters.FrameTrigOffsetOnce=0.00000;
// 1E-3 s is 1 ms, the same length as the AcquisitionTime default. ToString writes it as "0.001"
// under a culture that uses '.' as the decimal separator.
PhysicsParameters.FrameTriggerPeriod=1E-3;
PhysicsParameters.FrameTriggerSync=PelraRel.Physics.PeriodTrigSyncSource.None;
// 1.00000E6 is 1 MHz, written by ToString as "1000000".
PhysicsParameters.IFBW=1.00000E6;
PhysicsParameters.IFMixACPFilter=false;
PhysicsParameters.IFWideMax=false;
PhysicsParameters.IFGain=0.00000;
PhysicsParameters.IFType=PelraRel.Physics.IFTypes.AutoIF;
PhysicsParameters.LOMode=PelraRel.Physics.LOMode.SLN;
PhysicsParameters.MechAttenuation=0.00000;
// 1.00000E7 is 10 MHz. The prefilter itself starts disabled through PreFilterEnable on the next
// line, so this bandwidth is only the stored value.
PhysicsParameters.PreFilterBW=1.00000E7;
PhysicsParameters.PreFilterEnable=PelraRel.SAPhysics.IQPairs.PreFilterEnable.Off;
PhysicsParameters.PreAmpMode=PelraRel.Physics.PreAmpMode.Off;
PhysicsParameters.PreSelectorOffset=0.00000;
PhysicsParameters.RecycleData=PelraRel.Physics.OffLowMedHigh.High;
PhysicsParameters.RFGain=0.00000;
// A 2E-7 s sample time is a 5 MHz sample rate (1 / 2E-7 s = 5,000,000 samples per second).
PhysicsParameters.SampleTime=2E-7;
PhysicsParameters.SignalInput=PelraRel.Physics.SignalInput.FpMainRf;
PhysicsParameters.TimeCorrections=PelraRel.Physics.OnOff.Auto;
PhysicsParameters.TriggerDelay=0.00000;
PhysicsParameters.TriggerDelayPoints=0;
PhysicsParameters.TriggerGlitchMaskHigh=0.00000;
PhysicsParameters.TriggerGlitchMaskLow=0.00000;
PhysicsParameters.TriggerHoldoff=0.00000;
// A negative level, written as "-6". double.Parse accepts the leading sign.
PhysicsParameters.TriggerLevel=-6.00000;
PhysicsParameters.TriggerSlope=PelraRel.Physics.TriggerSlope.Positive;
PhysicsParameters.TriggerSource=PelraRel.Physics.TriggerSource.Free;
// Written as "1" by ToString, because a whole-valued double prints without a decimal part.
PhysicsParameters.TriggerTimeout=1.00000;
PhysicsParameters.Trigger1Output=PelraRel.Physics.TriggerOutType.Off;
PhysicsParameters.Trigger1OutputPolarity=PelraRel.Physics.TriggerOutPolarity.Positive;
PhysicsParameters.Trigger2Output=PelraRel.Physics.TriggerOutType.Off;
PhysicsParameters.Trigger2OutputPolarity=PelraRel.Physics.TriggerOutPolarity.Positive;
PhysicsParameters.UsePreSelector=true;
// A decimation of 1 with the mode set to Manual on the next line. Both are written and parsed as
// separate lines.
PhysicsParameters.VideoDecimation=1;
PhysicsParameters.VideoDecimationMode=PelraRel.Physics.AutoManual.Manual;
PhysicsParameters.FrequencyReferenceSource=PelraRel.Physics.FrequencyReferenceType.InternalFrequencyReference;
// 1.00000E7 is 10 MHz. It is stored even though the reference source above is internal, and
// ToString writes it as "10000000".
PhysicsParameters.ExternalReferenceFrequency=1.00000E7;
PhysicsParameters.IQAccuracyMode=true;
PhysicsParameters.FrameTrigSyncGlitchMaskHigh=0.00000;
PhysicsParameters.FrameTrigSyncGlitchMaskLow=0.00000;
// An empty array, not null. ToString writes it exactly as it writes null, and parsing that empty
// value back yields null, so a round trip turns this default into null.
PhysicsParameters.HWAccListIQConfig=new PelraRel.Physics.HWAccListIQInfo[0];
PhysicsParameters.GateHoldOffMode=PelraRel.Physics.GateHoldOffMode.Auto;
PhysicsParameters.GateRecoveryMode=PelraRel.Physics.GateRecoveryMode.Auto;
PhysicsParameters.GateRecovery=0.00000;
PhysicsParameters.GateDelay=0.00000;
PhysicsParameters.GateDuration=0.00000;
PhysicsParameters.GateLevel=5.00000;
PhysicsParameters.GateMethod=PelraRel.Physics.GateMethod.None;
PhysicsParameters.GateSlope=PelraRel.Physics.GateSlope.Positive;
PhysicsParameters.GateSource=PelraRel.Physics.GateSource.ExtRear;
PhysicsParameters.GateType=PelraRel.Physics.GateType.Edge;
// 2.00000E-1 is 0.2 and 8.00000E-1 on the next line is 0.8. ToString writes them as "0.2" and
// "0.8" under a '.' decimal culture.
PhysicsParameters.ChannelFilterAlpha=2.00000E-1;
PhysicsParameters.ChannelFilterBandwidth=8.00000E-1;
PhysicsParameters.ChannelFilterDelay=0.00000;
// The tap count and the length of the taps array below are both 256. Keep the two in step if
// either default changes.
PhysicsParameters.ChannelFilterTapCount=256;
PhysicsParameters.ChannelFilterShape=PelraRel.Physics.ChannelFilterShapeEnum.None;
// 256 zero-valued taps, matching ChannelFilterTapCount. Only the array length is set here; no
// coefficients are filled in.
PhysicsParameters.ChannelFilterTaps=new System.Double[256];
PhysicsParameters.ForceFrameTrigSync=false;
// Guid.Empty is the "no handle" default for both ResourceHandle and CaptureID. ToString writes it
// as the all-zero Guid text, which the Guid constructor in the parser accepts.
PhysicsParameters.ResourceHandle=System.Guid.Empty;
PhysicsParameters.AuxIFOutType=PelraRel.Physics.AuxIFOutType.Off;
// 7.00000E7 is 70 MHz, written as "70000000". AuxIFOutType above is Off.
PhysicsParameters.ArbIFOutFreq=7.00000E7;






// Each bool default is written by ToString as "True" or "False", and bool.Parse reads either back
// regardless of letter case.
PhysicsParameters.SetupOnly=false;
PhysicsParameters.EnableAuxTriggerDelay=true;
PhysicsParameters.ExternalReferenceLockBWType=PelraRel.Physics.ExternalReferenceLockBWType.Narrow;
PhysicsParameters.LowBandSwitchBypass=false;
PhysicsParameters.MechanicalAttenuatorBypass=false;
// CaptureID and ResourceHandle share the same empty default and are both parsed with the Guid
// constructor.
PhysicsParameters.CaptureID=System.Guid.Empty;
// ToString writes an empty name exactly as it writes null, and parsing an empty value back sets
// null, so this "" becomes null after a round trip.
PhysicsParameters.CaptureName="";
PhysicsParameters.DeepCapture=false;
PhysicsParameters.ArbitrarySampleRate=false;
PhysicsParameters.RelativeWBBurstTrigger=false;
// 1.0E-1 is 0.1, written as "0.1". RelativeWBBurstTrigger on the line above is off.
PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime=1.0E-1;
PhysicsParameters.YtfLowNoise=false;
PhysicsParameters.AccumulationMode=PelraRel.Physics.AccumulationModeEnum.Off;
// Count and period both start at 1 while AccumulationMode is Off. They are ints, written as "1"
// and read with int.Parse.
PhysicsParameters.AccumulationCount=1;
PhysicsParameters.AccumulationPeriod=1;
PhysicsParameters.CaptureBitPacking=PelraRel.Physics.CaptureBitPackingEnum.None;
// A new marshalling object for each request. Neither ToString nor ParsePropertyFromString handles
// it, so its state is not carried by the text form.
PhysicsParameters.DataMarshallingObject=new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject();
// The nested setups left null here are written as "Name=" by ToString. FrequencyMaskTriggerSetup
// does not come back as null, because its parser always creates a new object, even for an empty
// value.
PhysicsParameters.HardbopControl=null;
PhysicsParameters.GateGlitchMaskHigh=0.00000;
PhysicsParameters.GateGlitchMaskLow=0.00000;
PhysicsParameters.UseRFPreselector=false;
PhysicsParameters.RFPresel_BandLock=PelraRel.Physics.RFPresel_BandLockEnum.None;
PhysicsParameters.RFPresel_CalPath=PelraRel.Physics.RFPresel_CalPathEnum.Off;
// 5.00000E7 is 50 MHz and the DDS default on the next line, 3.00000E7, is 30 MHz. UseRFPreselector
// above starts false.
PhysicsParameters.RFPresel_FilterTuningFrequency=5.00000E7;
PhysicsParameters.RFPresel_DDSFrequency=3.00000E7;
// A default MixerSetup, so ToString writes its escaped text rather than an empty value.
PhysicsParameters.MixerSetup=new PelraRel.SAPhysics.ExternalMixing.MixerSetup();
PhysicsParameters.UseExternalSwitchBox=false;
PhysicsParameters.ExternalRxInSwitch=PelraRel.Physics.ExternalSignalInput.RFInputOutput0;
PhysicsParameters.ExternalRxPreampOn=false;
// Null here. ToString writes "ExtAmpCorIDs=" for it, and the parser turns that empty value back
// into null, so this default survives a round trip unchanged.
PhysicsParameters.ExtAmpCorIDs=null;
PhysicsParameters.ExtendIfFlatness=false;
PhysicsParameters.SyncRoute=PelraRel.Physics.SyncConfig.None;
PhysicsParameters.FrequencyMaskTriggerSetup=null;
PhysicsParameters.VarPreampGain=0.00000;
PhysicsParameters.FeElectAttenuation=0.00000;
PhysicsParameters.AutoFeGainMode=false;
// -1.00000E1 is -10, written as "-10". AutoFeGainMode above starts false.
PhysicsParameters.AutoFeGain=-1.00000E1;
PhysicsParameters.ExternalRxPreampLevel=PelraRel.Physics.ExternalSwitchBoxPreampLevel.Off;
PhysicsParameters.CustomUserPortEnabled=false;
PhysicsParameters.IOBCustomOutput=255;
PhysicsParameters.DiagnosticMode=false;
PhysicsParameters.Transceiver1Mode=PelraRel.Physics.LISNTransceiverMode.Normal;
PhysicsParameters.Transceiver2Mode=PelraRel.Physics.LISNTransceiverMode.Normal;
PhysicsParameters.UserPort1Direction=PelraRel.Physics.LISNUserPortDirection.Output;
PhysicsParameters.UserPort2Direction=PelraRel.Physics.LISNUserPortDirection.Output;
PhysicsParameters.LISNType=PelraRel.Physics.LISNType.OFF;
PhysicsParameters.UserPortLine=PelraRel.Physics.UserPortLine.Off;
PhysicsParameters.ProtectiveEarthMode=PelraRel.Physics.LISNPEarth.GRO;
PhysicsParameters.HighPassFilterMode=false;
// ToString writes "FrontEndSetup=" for this null. The parser hands that empty text to
// IFrontEndSetup.Parse, so what comes back is decided by that method.
PhysicsParameters.FrontEndSetup=null;
PhysicsParameters.SignalPathOptimization=PelraRel.Physics.SignalPathOptimizationMode.Auto;
PhysicsParameters.Trigger3Output=PelraRel.Physics.TriggerOutType.Off;
PhysicsParameters.Trigger3OutputPolarity=PelraRel.Physics.TriggerOutPolarity.Positive;
PhysicsParameters.Trigger4Output=PelraRel.Physics.TriggerOutType.Off;
PhysicsParameters.Trigger4OutputPolarity=PelraRel.Physics.TriggerOutPolarity.Positive;
// Null, written as "SyncRouteConnectedModules=" and parsed back to null, so the default is stable
// across a round trip.
PhysicsParameters.SyncRouteConnectedModules=null;
PhysicsParameters.TriggerTimeQualificationCriterion=PelraRel.Physics.TriggerTimeQualificationCriteria.None;
PhysicsParameters.TriggerTimeQualifyDuration1=0.00000;
PhysicsParameters.TriggerTimeQualifyDuration2=0.00000;
PhysicsParameters.ChannelFilterMode=PelraRel.Physics.ChannelFilterTapMode.Real;
PhysicsParameters.IFGainOffset=0;
PhysicsParameters.PxiTriggerOutputIndex=0;
PhysicsParameters.PxiTriggerOutput=PelraRel.Physics.TriggerOutType.Off;
PhysicsParameters.PxiTriggerOutputPolarity=PelraRel.Physics.TriggerOutPolarity.Positive;
PhysicsParameters.SegmentedCapture=false;
// Zero segments while SegmentedCapture is false. The point-count and time-valued segment settings
// that follow all start at zero as well.
PhysicsParameters.SegmentCount=0;
PhysicsParameters.SegmentPreTrigger=0.00000;
PhysicsParameters.SegmentPreTriggerPoints=0;
PhysicsParameters.SegmentPostTrigger=0.00000;
PhysicsParameters.SegmentPostTriggerPoints=0;
PhysicsParameters.FixedSegmentLength=false;
PhysicsParameters.FastSegmentRearm=false;
// The segment trigger has its own source, level and slope, separate from TriggerSource and
// TriggerLevel above. -4.00000E1 on the next line is -40.
PhysicsParameters.SegmentTrigger=PelraRel.Physics.TriggerSource.Video;
PhysicsParameters.SegmentTriggerLevel=-4.00000E1;
PhysicsParameters.SegmentTriggerSlope=PelraRel.Physics.TriggerSlope.Positive;
PhysicsParameters.SegmentLength=0.00000;
PhysicsParameters.SegmentLengthPoints=0;
PhysicsParameters.ImageProtect=PelraRel.Physics.ImageProtectMode.Off;
// 2.00000E1 is 20, written as "20".
PhysicsParameters.SecondInputAttenuation=2.00000E1;
PhysicsParameters.SyncRouteGroup=PelraRel.Physics.SyncRouteGroup.None;
PhysicsParameters.LoDithering=false;
PhysicsParameters.ImageShiftType=PelraRel.Physics.ImageShiftFrequency.None;
PhysicsParameters.ImageShiftCustom=0.00000;
// A negative default, written as "-1" and parsed back with double.Parse. SegmentTriggerHysteresis
// further down uses the same value.
PhysicsParameters.SegmentTimeout=-1.00000;
PhysicsParameters.SoftwareFilterSelect=PelraRel.Physics.SoftwareFirFilterType.None;
PhysicsParameters.TRPortPathSelect=PelraRel.Physics.TRPortPathSelection.HighPowerAttenuationEnable;
PhysicsParameters.DodgeSpurs=false;
PhysicsParameters.SegmentTriggerHysteresis=-1.00000;
PhysicsParameters.RFPresel_Filter_Selection=PelraRel.Physics.RFPresel_Filter_Selection.Normal;
// Both point counts, the int AcquisitionPoints and this long, start at zero. They are separate
// properties in this class, written on separate lines.
PhysicsParameters.AcquisitionPoints64=0L;
// Null, written as an empty value and parsed back to null.
PhysicsParameters.ExternalCombCalibrationCorrections=null;

        // Created last, because it needs the parameter Guid. The Guid comes from the parameters
        // object, so event routing and the complete-event client share one key.
        m_CompleteEventClient = new PelraRel.Physics.ClientEventSupport(this.PhysicsParameters.Guid, typeof(CompleteEventArgs));
    }//HardwareFFTRequest()

#region IIQPairsRequest Members

// No property in this class checks ranges or changes another property. Each get or set goes
// straight through PhysicsParameters, so any coupling between settings lives in
// HardwareFFTParameters or further on.
public bool ADCDirect
{
    get { return PhysicsParameters.ADCDirect; }
    set { PhysicsParameters.ADCDirect = value; }
}

public PelraRel.Physics.ADCDitherMode ADCDither
{
    get { return PhysicsParameters.ADCDither; }
    set { PhysicsParameters.ADCDither = value; }
}

// An int count kept separately from AcquisitionPoints64. Setting one leaves the other untouched in
// this class, and int.Parse in the parser rejects values above 2147483647 with an
// OverflowException.
public int AcquisitionPoints
{
    get { return PhysicsParameters.AcquisitionPoints; }
    set { PhysicsParameters.AcquisitionPoints = value; }
}

// Written with the current culture's double format and read back with double.Parse under the
// current culture, so text made under one culture reads back reliably only under a culture with
// the same separators.
public double AcquisitionTime
{
    get { return PhysicsParameters.AcquisitionTime; }
    set { PhysicsParameters.AcquisitionTime = value; }
}

public bool AutoAttenuator
{
    get { return PhysicsParameters.AutoAttenuator; }
    set { PhysicsParameters.AutoAttenuator = value; }
}

public double CenterFrequency
{
    get { return PhysicsParameters.CenterFrequency; }
    set { PhysicsParameters.CenterFrequency = value; }
}

public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat
{
    get { return PhysicsParameters.DataFormat; }
    set { PhysicsParameters.DataFormat = value; }
}

// Category attributes only group properties in a property grid. They have no effect on the value
// or on serialization.
[System.ComponentModel.Category("DataSource")]
public string DataSourceLocation
{
    // May return null even though the constructor sets a file name. A parsed empty value stores
    // null here, and the setter passes null straight through.
    get { return PhysicsParameters.DataSourceLocation; }
    set { PhysicsParameters.DataSourceLocation = value; }
}

[System.ComponentModel.Category("DataSource")]
public PelraRel.Physics.DataSource.LocationType DataSourceLocationType
{
    get { return PhysicsParameters.DataSourceLocationType; }
    set { PhysicsParameters.DataSourceLocationType = value; }
}

[System.ComponentModel.Category("DataSource")]
public PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType
{
    get { return PhysicsParameters.DataSourceSimulationType; }
    set { PhysicsParameters.DataSourceSimulationType = value; }
}

public bool DCCoupled
{
    get { return PhysicsParameters.DCCoupled; }
    set { PhysicsParameters.DCCoupled = value; }
}

public bool ElecAttBypass
{
    get { return PhysicsParameters.ElecAttBypass; }
    set { PhysicsParameters.ElecAttBypass = value; }
}

public double ElecAttenuation
{
    get { return PhysicsParameters.ElecAttenuation; }
    set { PhysicsParameters.ElecAttenuation = value; }
}

public double ExternalAtten
{
    get { return PhysicsParameters.ExternalAtten; }
    set { PhysicsParameters.ExternalAtten = value; }
}

public PelraRel.Physics.RBWType FilterShape
{
    get { return PhysicsParameters.FilterShape; }
    set { PhysicsParameters.FilterShape = value; }
}

public double FrameTrigOffsetOnce
{
    get { return PhysicsParameters.FrameTrigOffsetOnce; }
    set { PhysicsParameters.FrameTrigOffsetOnce = value; }
}

public double FrameTriggerPeriod
{
    get { return PhysicsParameters.FrameTriggerPeriod; }
    set { PhysicsParameters.FrameTriggerPeriod = value; }
}

public PelraRel.Physics.PeriodTrigSyncSource FrameTriggerSync
{
    get { return PhysicsParameters.FrameTriggerSync; }
    set { PhysicsParameters.FrameTriggerSync = value; }
}

public double IFBW
{
    get { return PhysicsParameters.IFBW; }
    set { PhysicsParameters.IFBW = value; }
}

public bool IFMixACPFilter
{
    get { return PhysicsParameters.IFMixACPFilter; }
    set { PhysicsParameters.IFMixACPFilter = value; }
}

public bool IFWideMax
{
    get { return PhysicsParameters.IFWideMax; }
    set { PhysicsParameters.IFWideMax = value; }
}

public double IFGain
{
    get { return PhysicsParameters.IFGain; }
    set { PhysicsParameters.IFGain = value; }
}

public PelraRel.Physics.IFTypes IFType
{
    get { return PhysicsParameters.IFType; }
    set { PhysicsParameters.IFType = value; }
}

public PelraRel.Physics.LOMode LOMode
{
    get { return PhysicsParameters.LOMode; }
    set { PhysicsParameters.LOMode = value; }
}

public double MechAttenuation
{
    get { return PhysicsParameters.MechAttenuation; }
    set { PhysicsParameters.MechAttenuation = value; }
}

public double PreFilterBW
{
    get { return PhysicsParameters.PreFilterBW; }
    set { PhysicsParameters.PreFilterBW = value; }
}

public PelraRel.SAPhysics.IQPairs.PreFilterEnable PreFilterEnable
{
    get { return PhysicsParameters.PreFilterEnable; }
    set { PhysicsParameters.PreFilterEnable = value; }
}

public PelraRel.Physics.PreAmpMode PreAmpMode
{
    get { return PhysicsParameters.PreAmpMode; }
    set { PhysicsParameters.PreAmpMode = value; }
}

public double PreSelectorOffset
{
    get { return PhysicsParameters.PreSelectorOffset; }
    set { PhysicsParameters.PreSelectorOffset = value; }
}

public PelraRel.Physics.OffLowMedHigh RecycleData
{
    get { return PhysicsParameters.RecycleData; }
    set { PhysicsParameters.RecycleData = value; }
}

public double RFGain
{
    get { return PhysicsParameters.RFGain; }
    set { PhysicsParameters.RFGain = value; }
}

// Read as a time per sample. The constructor comment shows the 2E-7 default as a 5 MHz rate.
public double SampleTime
{
    get { return PhysicsParameters.SampleTime; }
    set { PhysicsParameters.SampleTime = value; }
}

public PelraRel.Physics.SignalInput SignalInput
{
    get { return PhysicsParameters.SignalInput; }
    set { PhysicsParameters.SignalInput = value; }
}

public PelraRel.Physics.OnOff TimeCorrections
{
    get { return PhysicsParameters.TimeCorrections; }
    set { PhysicsParameters.TimeCorrections = value; }
} 

public double TriggerDelay
{
    get { return PhysicsParameters.TriggerDelay; }
    set { PhysicsParameters.TriggerDelay = value; }
}

// A point count kept apart from the time-valued TriggerDelay above. This class sets and writes
// them independently, and no rule here ties one to the other.
public int TriggerDelayPoints
{
    get { return PhysicsParameters.TriggerDelayPoints; }
    set { PhysicsParameters.TriggerDelayPoints = value; }
}

public double TriggerGlitchMaskHigh
{
    get { return PhysicsParameters.TriggerGlitchMaskHigh; }
    set { PhysicsParameters.TriggerGlitchMaskHigh = value; }
}

public double TriggerGlitchMaskLow
{
    get { return PhysicsParameters.TriggerGlitchMaskLow; }
    set { PhysicsParameters.TriggerGlitchMaskLow = value; }
}

public double TriggerHoldoff
{
    get { return PhysicsParameters.TriggerHoldoff; }
    set { PhysicsParameters.TriggerHoldoff = value; }
}

public double TriggerLevel
{
    get { return PhysicsParameters.TriggerLevel; }
    set { PhysicsParameters.TriggerLevel = value; }
}

public PelraRel.Physics.TriggerSlope TriggerSlope
{
    get { return PhysicsParameters.TriggerSlope; }
    set { PhysicsParameters.TriggerSlope = value; }
}

public PelraRel.Physics.TriggerSource TriggerSource
{
    get { return PhysicsParameters.TriggerSource; }
    set { PhysicsParameters.TriggerSource = value; }
}

public double TriggerTimeout
{
    get { return PhysicsParameters.TriggerTimeout; }
    set { PhysicsParameters.TriggerTimeout = value; }
}

public PelraRel.Physics.TriggerOutType Trigger1Output
{
    get { return PhysicsParameters.Trigger1Output; }
    set { PhysicsParameters.Trigger1Output = value; }
}

public PelraRel.Physics.TriggerOutPolarity Trigger1OutputPolarity
{
    get { return PhysicsParameters.Trigger1OutputPolarity; }
    set { PhysicsParameters.Trigger1OutputPolarity = value; }
}

public PelraRel.Physics.TriggerOutType Trigger2Output
{
    get { return PhysicsParameters.Trigger2Output; }
    set { PhysicsParameters.Trigger2Output = value; }
}

public PelraRel.Physics.TriggerOutPolarity Trigger2OutputPolarity
{
    get { return PhysicsParameters.Trigger2OutputPolarity; }
    set { PhysicsParameters.Trigger2OutputPolarity = value; }
}

public bool UsePreSelector
{
    get { return PhysicsParameters.UsePreSelector; }
    set { PhysicsParameters.UsePreSelector = value; }
} 

// An int, read back with int.Parse, so a value such as "2.5" in parsed text throws a
// FormatException and leaves the old decimation in place.
public int VideoDecimation
{
    get { return PhysicsParameters.VideoDecimation; }
    set { PhysicsParameters.VideoDecimation = value; }
}

public PelraRel.Physics.AutoManual VideoDecimationMode
{
    get { return PhysicsParameters.VideoDecimationMode; }
    set { PhysicsParameters.VideoDecimationMode = value; }
}

public PelraRel.Physics.FrequencyReferenceType FrequencyReferenceSource
{
    get { return PhysicsParameters.FrequencyReferenceSource; }
    set { PhysicsParameters.FrequencyReferenceSource = value; }
}

public double ExternalReferenceFrequency
{
    get { return PhysicsParameters.ExternalReferenceFrequency; }
    set { PhysicsParameters.ExternalReferenceFrequency = value; }
}

public bool IQAccuracyMode
{
    get { return PhysicsParameters.IQAccuracyMode; }
    set { PhysicsParameters.IQAccuracyMode = value; }
}

public double FrameTrigSyncGlitchMaskHigh
{
    get { return PhysicsParameters.FrameTrigSyncGlitchMaskHigh; }
    set { PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value; }
}

public double FrameTrigSyncGlitchMaskLow
{
    get { return PhysicsParameters.FrameTrigSyncGlitchMaskLow; }
    set { PhysicsParameters.FrameTrigSyncGlitchMaskLow = value; }
} 

// Returns whatever array the parameters object holds. That can be null, the zero-length
// constructor default, or an array that ParsePropertyFromString filled in place.
public PelraRel.Physics.HWAccListIQInfo[] HWAccListIQConfig
{
    get { return PhysicsParameters.HWAccListIQConfig; }
    set { PhysicsParameters.HWAccListIQConfig = value; }
}

public PelraRel.Physics.GateHoldOffMode GateHoldOffMode
{
    get { return PhysicsParameters.GateHoldOffMode; }
    set { PhysicsParameters.GateHoldOffMode = value; }
}

// Not set in the constructor, so a new request keeps the HardwareFFTParameters default, yet
// ToString still writes a GateHoldOff line for it.
public double GateHoldOff
{
    get { return PhysicsParameters.GateHoldOff; }
    set { PhysicsParameters.GateHoldOff = value; }
}

public PelraRel.Physics.GateRecoveryMode GateRecoveryMode
{
    get { return PhysicsParameters.GateRecoveryMode; }
    set { PhysicsParameters.GateRecoveryMode = value; }
}

public double GateRecovery
{
    get { return PhysicsParameters.GateRecovery; }
    set { PhysicsParameters.GateRecovery = value; }
}

public double GateDelay
{
    get { return PhysicsParameters.GateDelay; }
    set { PhysicsParameters.GateDelay = value; }
}

public double GateDuration
{
    get { return PhysicsParameters.GateDuration; }
    set { PhysicsParameters.GateDuration = value; }
}

public double GateLevel
{
    get { return PhysicsParameters.GateLevel; }
    set { PhysicsParameters.GateLevel = value; }
}

public PelraRel.Physics.GateMethod GateMethod
{
    get { return PhysicsParameters.GateMethod; }
    set { PhysicsParameters.GateMethod = value; }
}

public PelraRel.Physics.GateSlope GateSlope
{
    get { return PhysicsParameters.GateSlope; }
    set { PhysicsParameters.GateSlope = value; }
}

public PelraRel.Physics.GateSource GateSource
{
    get { return PhysicsParameters.GateSource; }
    set { PhysicsParameters.GateSource = value; }
}

public PelraRel.Physics.GateType GateType
{
    get { return PhysicsParameters.GateType; }
    set { PhysicsParameters.GateType = value; }
} 

public double ChannelFilterAlpha
{
    get { return PhysicsParameters.ChannelFilterAlpha; }
    set { PhysicsParameters.ChannelFilterAlpha = value; }
}

public double ChannelFilterBandwidth
{
    get { return PhysicsParameters.ChannelFilterBandwidth; }
    set { PhysicsParameters.ChannelFilterBandwidth = value; }
}

public double ChannelFilterDelay
{
    get { return PhysicsParameters.ChannelFilterDelay; }
    set { PhysicsParameters.ChannelFilterDelay = value; }
}

// Only the stored count. Setting it does not resize ChannelFilterTaps, and parsing new taps does
// not update it, so the two can differ after either is changed alone.
public int ChannelFilterTapCount
{
    get { return PhysicsParameters.ChannelFilterTapCount; }
    set { PhysicsParameters.ChannelFilterTapCount = value; }
}

public PelraRel.Physics.ChannelFilterShapeEnum ChannelFilterShape
{
    get { return PhysicsParameters.ChannelFilterShape; }
    set { PhysicsParameters.ChannelFilterShape = value; }
}

// Written with InvariantCulture and read back with InvariantCulture, unlike the other doubles in
// this class, which use the current culture.
public double[] ChannelFilterTaps
{
    get { return PhysicsParameters.ChannelFilterTaps; }
    set { PhysicsParameters.ChannelFilterTaps = value; }
} 

public bool ForceFrameTrigSync
{
    get { return PhysicsParameters.ForceFrameTrigSync; }
    set { PhysicsParameters.ForceFrameTrigSync = value; }
}

// Written in the default Guid text format and read back with the Guid constructor, which throws on
// empty text.
public System.Guid ResourceHandle
{
    get { return PhysicsParameters.ResourceHandle; }
    set { PhysicsParameters.ResourceHandle = value; }
}

[System.ComponentModel.Category("Aux IF Out")]
public PelraRel.Physics.AuxIFOutType AuxIFOutType
{
    get { return PhysicsParameters.AuxIFOutType; }
    set { PhysicsParameters.AuxIFOutType = value; }
}

[System.ComponentModel.Category("Aux IF Out")]
public double ArbIFOutFreq
{
    get { return PhysicsParameters.ArbIFOutFreq; }
    set { PhysicsParameters.ArbIFOutFreq = value; }
} 
#endregion

#region IHardwareFFTRequest Members

public bool SetupOnly
{
    get { return PhysicsParameters.SetupOnly; }
    set { PhysicsParameters.SetupOnly = value; }
}

public bool EnableAuxTriggerDelay
{
    get { return PhysicsParameters.EnableAuxTriggerDelay; }
    set { PhysicsParameters.EnableAuxTriggerDelay = value; }
}

public PelraRel.Physics.ExternalReferenceLockBWType ExternalReferenceLockBWType
{
    get { return PhysicsParameters.ExternalReferenceLockBWType; }
    set { PhysicsParameters.ExternalReferenceLockBWType = value; }
}

public bool LowBandSwitchBypass
{
    get { return PhysicsParameters.LowBandSwitchBypass; }
    set { PhysicsParameters.LowBandSwitchBypass = value; }
}

public bool MechanicalAttenuatorBypass
{
    get { return PhysicsParameters.MechanicalAttenuatorBypass; }
    set { PhysicsParameters.MechanicalAttenuatorBypass = value; }
}

[System.ComponentModel.Category("DeepCapture")]
public System.Guid CaptureID
{
    // Same Guid handling as ResourceHandle: default format out, Guid constructor in, and an
    // exception on empty or malformed text.
    get { return PhysicsParameters.CaptureID; }
    set { PhysicsParameters.CaptureID = value; }
}

[System.ComponentModel.Category("DeepCapture")]
public string CaptureName
{
    // Can become null after a round trip. Both "" and null are written as "CaptureName=", and the
    // parser stores that empty value as null.
    get { return PhysicsParameters.CaptureName; }
    set { PhysicsParameters.CaptureName = value; }
}

[System.ComponentModel.Category("DeepCapture")]
public bool DeepCapture
{
    get { return PhysicsParameters.DeepCapture; }
    set { PhysicsParameters.DeepCapture = value; }
} 

public bool ArbitrarySampleRate
{
    get { return PhysicsParameters.ArbitrarySampleRate; }
    set { PhysicsParameters.ArbitrarySampleRate = value; }
}

public bool RelativeWBBurstTrigger
{
    get { return PhysicsParameters.RelativeWBBurstTrigger; }
    set { PhysicsParameters.RelativeWBBurstTrigger = value; }
}

public double RelativeWBBurstTriggerPeakHoldTime
{
    get { return PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime; }
    set { PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value; }
}

public bool YtfLowNoise
{
    get { return PhysicsParameters.YtfLowNoise; }
    set { PhysicsParameters.YtfLowNoise = value; }
} 

public PelraRel.Physics.AccumulationModeEnum AccumulationMode
{
    get { return PhysicsParameters.AccumulationMode; }
    set { PhysicsParameters.AccumulationMode = value; }
}

// An int with no range check here. Zero or negative counts are stored as given and written out
// unchanged.
public int AccumulationCount
{
    get { return PhysicsParameters.AccumulationCount; }
    set { PhysicsParameters.AccumulationCount = value; }
}

public int AccumulationPeriod
{
    get { return PhysicsParameters.AccumulationPeriod; }
    set { PhysicsParameters.AccumulationPeriod = value; }
}

public PelraRel.Physics.CaptureBitPackingEnum CaptureBitPacking
{
    get { return PhysicsParameters.CaptureBitPacking; }
    set { PhysicsParameters.CaptureBitPacking = value; }
}

public PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
{
    get { return PhysicsParameters.DataMarshallingObject; }
    set { PhysicsParameters.DataMarshallingObject = value; }
} 

[System.ComponentModel.Category("Hardbop")]
public PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl HardbopControl
{
    // ToString writes no HardbopControl line, and the parser has no branch for this name, so
    // "HardbopControl" text falls through to the base class and this value is not carried by the
    // text form.
    get { return PhysicsParameters.HardbopControl; }
    set { PhysicsParameters.HardbopControl = value; }
}

public double GateGlitchMaskHigh
{
    get { return PhysicsParameters.GateGlitchMaskHigh; }
    set { PhysicsParameters.GateGlitchMaskHigh = value; }
}

public double GateGlitchMaskLow
{
    get { return PhysicsParameters.GateGlitchMaskLow; }
    set { PhysicsParameters.GateGlitchMaskLow = value; }
} 

[System.ComponentModel.Category("RF Preselector")]
public bool UseRFPreselector
{
    get { return PhysicsParameters.UseRFPreselector; }
    set { PhysicsParameters.UseRFPreselector = value; }
}

[System.ComponentModel.Category("RF Preselector")]
public PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock
{
    get { return PhysicsParameters.RFPresel_BandLock; }
    set { PhysicsParameters.RFPresel_BandLock = value; }
}

[System.ComponentModel.Category("RF Preselector")]
public PelraRel.Physics.RFPresel_CalPathEnum RFPresel_CalPath
{
    get { return PhysicsParameters.RFPresel_CalPath; }
    set { PhysicsParameters.RFPresel_CalPath = value; }
}

[System.ComponentModel.Category("RF Preselector")]
public double RFPresel_FilterTuningFrequency
{
    get { return PhysicsParameters.RFPresel_FilterTuningFrequency; }
    set { PhysicsParameters.RFPresel_FilterTuningFrequency = value; }
}

[System.ComponentModel.Category("RF Preselector")]
public double RFPresel_DDSFrequency
{
    get { return PhysicsParameters.RFPresel_DDSFrequency; }
    set { PhysicsParameters.RFPresel_DDSFrequency = value; }
} 

[System.ComponentModel.Category("ExternalMixing")]
public PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup
{
    // Serialized as its own ToString output with '=', line breaks and ',' escaped, and restored
    // through MixerSetup.Parse, which receives that escaped text.
    get { return PhysicsParameters.MixerSetup; }
    set { PhysicsParameters.MixerSetup = value; }
}

[System.ComponentModel.Category("ExternalSwitchBox")]
public bool UseExternalSwitchBox
{
    get { return PhysicsParameters.UseExternalSwitchBox; }
    set { PhysicsParameters.UseExternalSwitchBox = value; }
}

[System.ComponentModel.Category("ExternalSwitchBox")]
public PelraRel.Physics.ExternalSignalInput ExternalRxInSwitch
{
    get { return PhysicsParameters.ExternalRxInSwitch; }
    set { PhysicsParameters.ExternalRxInSwitch = value; }
}

[System.ComponentModel.Category("ExternalSwitchBox")]
public bool ExternalRxPreampOn
{
    get { return PhysicsParameters.ExternalRxPreampOn; }
    set { PhysicsParameters.ExternalRxPreampOn = value; }
}

[System.ComponentModel.Category("ExternalAmpCor")]
public string[] ExtAmpCorIDs
{
    // Each ID is written on one comma-joined line. A null entry is written as an empty item,
    // because string concatenation with null adds nothing, and the parser turns empty items back
    // into null entries.
    get { return PhysicsParameters.ExtAmpCorIDs; }
    set { PhysicsParameters.ExtAmpCorIDs = value; }
} 

public bool ExtendIfFlatness
{
    get { return PhysicsParameters.ExtendIfFlatness; }
    set { PhysicsParameters.ExtendIfFlatness = value; }
}

public PelraRel.Physics.SyncConfig SyncRoute
{
    get { return PhysicsParameters.SyncRoute; }
    set { PhysicsParameters.SyncRoute = value; }
}

public PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
{
    // After any parse of its line, this holds a newly created object, never null and never the
    // previous instance, because the parser always constructs a fresh setup first.
    get { return PhysicsParameters.FrequencyMaskTriggerSetup; }
    set { PhysicsParameters.FrequencyMaskTriggerSetup = value; }
}

public double VarPreampGain
{
    get { return PhysicsParameters.VarPreampGain; }
    set { PhysicsParameters.VarPreampGain = value; }
} 

public double FeElectAttenuation
{
    get { return PhysicsParameters.FeElectAttenuation; }
    set { PhysicsParameters.FeElectAttenuation = value; }
}

public bool AutoFeGainMode
{
    get { return PhysicsParameters.AutoFeGainMode; }
    set { PhysicsParameters.AutoFeGainMode = value; }
}

public double AutoFeGain
{
    get { return PhysicsParameters.AutoFeGain; }
    set { PhysicsParameters.AutoFeGain = value; }
}

[System.ComponentModel.Category("ExternalSwitchBox")]
public PelraRel.Physics.ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
{
    get { return PhysicsParameters.ExternalRxPreampLevel; }
    set { PhysicsParameters.ExternalRxPreampLevel = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public bool CustomUserPortEnabled
{
    get { return PhysicsParameters.CustomUserPortEnabled; }
    set { PhysicsParameters.CustomUserPortEnabled = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public int IOBCustomOutput
{
    // Stored as a plain int, written with int.ToString, read back with int.Parse.
    get { return PhysicsParameters.IOBCustomOutput; }
    set { PhysicsParameters.IOBCustomOutput = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public bool DiagnosticMode
{
    get { return PhysicsParameters.DiagnosticMode; }
    set { PhysicsParameters.DiagnosticMode = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public PelraRel.Physics.LISNTransceiverMode Transceiver1Mode
{
    get { return PhysicsParameters.Transceiver1Mode; }
    set { PhysicsParameters.Transceiver1Mode = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public PelraRel.Physics.LISNTransceiverMode Transceiver2Mode
{
    get { return PhysicsParameters.Transceiver2Mode; }
    set { PhysicsParameters.Transceiver2Mode = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public PelraRel.Physics.LISNUserPortDirection UserPort1Direction
{
    get { return PhysicsParameters.UserPort1Direction; }
    set { PhysicsParameters.UserPort1Direction = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public PelraRel.Physics.LISNUserPortDirection UserPort2Direction
{
    get { return PhysicsParameters.UserPort2Direction; }
    set { PhysicsParameters.UserPort2Direction = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public PelraRel.Physics.LISNType LISNType
{
    get { return PhysicsParameters.LISNType; }
    set { PhysicsParameters.LISNType = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public PelraRel.Physics.UserPortLine UserPortLine
{
    get { return PhysicsParameters.UserPortLine; }
    set { PhysicsParameters.UserPortLine = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public PelraRel.Physics.LISNPEarth ProtectiveEarthMode
{
    get { return PhysicsParameters.ProtectiveEarthMode; }
    set { PhysicsParameters.ProtectiveEarthMode = value; }
}

[System.ComponentModel.Category("RF Presel IOB")]
public bool HighPassFilterMode
{
    get { return PhysicsParameters.HighPassFilterMode; }
    set { PhysicsParameters.HighPassFilterMode = value; }
} 

[System.ComponentModel.Category("Front End Ranging")]
public PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
{
    get { return PhysicsParameters.FrontEndSetup; }
    set { PhysicsParameters.FrontEndSetup = value; }
}

public PelraRel.Physics.SignalPathOptimizationMode SignalPathOptimization
{
    get { return PhysicsParameters.SignalPathOptimization; }
    set { PhysicsParameters.SignalPathOptimization = value; }
} 

public PelraRel.Physics.TriggerOutType Trigger3Output
{
    get { return PhysicsParameters.Trigger3Output; }
    set { PhysicsParameters.Trigger3Output = value; }
}

public PelraRel.Physics.TriggerOutPolarity Trigger3OutputPolarity
{
    get { return PhysicsParameters.Trigger3OutputPolarity; }
    set { PhysicsParameters.Trigger3OutputPolarity = value; }
}

public PelraRel.Physics.TriggerOutType Trigger4Output
{
    get { return PhysicsParameters.Trigger4Output; }
    set { PhysicsParameters.Trigger4Output = value; }
}

public PelraRel.Physics.TriggerOutPolarity Trigger4OutputPolarity
{
    get { return PhysicsParameters.Trigger4OutputPolarity; }
    set { PhysicsParameters.Trigger4OutputPolarity = value; }
} 

public int[] SyncRouteConnectedModules
{
    // Module numbers are written comma-joined. A null array and a zero-length array both produce
    // an empty value, which parses back to null.
    get { return PhysicsParameters.SyncRouteConnectedModules; }
    set { PhysicsParameters.SyncRouteConnectedModules = value; }
}

public PelraRel.Physics.TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
{
    get { return PhysicsParameters.TriggerTimeQualificationCriterion; }
    set { PhysicsParameters.TriggerTimeQualificationCriterion = value; }
}

public double TriggerTimeQualifyDuration1
{
    get { return PhysicsParameters.TriggerTimeQualifyDuration1; }
    set { PhysicsParameters.TriggerTimeQualifyDuration1 = value; }
}

public double TriggerTimeQualifyDuration2
{
    get { return PhysicsParameters.TriggerTimeQualifyDuration2; }
    set { PhysicsParameters.TriggerTimeQualifyDuration2 = value; }
} 

public PelraRel.Physics.ChannelFilterTapMode ChannelFilterMode
{
    get { return PhysicsParameters.ChannelFilterMode; }
    set { PhysicsParameters.ChannelFilterMode = value; }
} 

public int IFGainOffset
{
    get { return PhysicsParameters.IFGainOffset; }
    set { PhysicsParameters.IFGainOffset = value; }
} 

public int PxiTriggerOutputIndex
{
    get { return PhysicsParameters.PxiTriggerOutputIndex; }
    set { PhysicsParameters.PxiTriggerOutputIndex = value; }
}

public PelraRel.Physics.TriggerOutType PxiTriggerOutput
{
    get { return PhysicsParameters.PxiTriggerOutput; }
    set { PhysicsParameters.PxiTriggerOutput = value; }
}

public PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity
{
    get { return PhysicsParameters.PxiTriggerOutputPolarity; }
    set { PhysicsParameters.PxiTriggerOutputPolarity = value; }
} 

[System.ComponentModel.Category("Segmented Capture")]
public bool SegmentedCapture
{
    get { return PhysicsParameters.SegmentedCapture; }
    set { PhysicsParameters.SegmentedCapture = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public int SegmentCount
{
    // An int count, independent of SegmentedCapture in this class. Setting a count does not switch
    // segmented capture on.
    get { return PhysicsParameters.SegmentCount; }
    set { PhysicsParameters.SegmentCount = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public double SegmentPreTrigger
{
    get { return PhysicsParameters.SegmentPreTrigger; }
    set { PhysicsParameters.SegmentPreTrigger = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public int SegmentPreTriggerPoints
{
    // Point-count counterpart of SegmentPreTrigger above. Both are written and parsed, and neither
    // is derived from the other here.
    get { return PhysicsParameters.SegmentPreTriggerPoints; }
    set { PhysicsParameters.SegmentPreTriggerPoints = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public double SegmentPostTrigger
{
    get { return PhysicsParameters.SegmentPostTrigger; }
    set { PhysicsParameters.SegmentPostTrigger = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public int SegmentPostTriggerPoints
{
    get { return PhysicsParameters.SegmentPostTriggerPoints; }
    set { PhysicsParameters.SegmentPostTriggerPoints = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public bool FixedSegmentLength
{
    get { return PhysicsParameters.FixedSegmentLength; }
    set { PhysicsParameters.FixedSegmentLength = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public bool FastSegmentRearm
{
    get { return PhysicsParameters.FastSegmentRearm; }
    set { PhysicsParameters.FastSegmentRearm = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public PelraRel.Physics.TriggerSource SegmentTrigger
{
    get { return PhysicsParameters.SegmentTrigger; }
    set { PhysicsParameters.SegmentTrigger = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public double SegmentTriggerLevel
{
    get { return PhysicsParameters.SegmentTriggerLevel; }
    set { PhysicsParameters.SegmentTriggerLevel = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public PelraRel.Physics.TriggerSlope SegmentTriggerSlope
{
    get { return PhysicsParameters.SegmentTriggerSlope; }
    set { PhysicsParameters.SegmentTriggerSlope = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public double SegmentLength
{
    get { return PhysicsParameters.SegmentLength; }
    set { PhysicsParameters.SegmentLength = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public int SegmentLengthPoints
{
    // Point-count counterpart of SegmentLength above, handled independently in the same way.
    get { return PhysicsParameters.SegmentLengthPoints; }
    set { PhysicsParameters.SegmentLengthPoints = value; }
} 

public PelraRel.Physics.ImageProtectMode ImageProtect
{
    get { return PhysicsParameters.ImageProtect; }
    set { PhysicsParameters.ImageProtect = value; }
}

public double SecondInputAttenuation
{
    get { return PhysicsParameters.SecondInputAttenuation; }
    set { PhysicsParameters.SecondInputAttenuation = value; }
}

public PelraRel.Physics.SyncRouteGroup SyncRouteGroup
{
    get { return PhysicsParameters.SyncRouteGroup; }
    set { PhysicsParameters.SyncRouteGroup = value; }
}

public bool LoDithering
{
    get { return PhysicsParameters.LoDithering; }
    set { PhysicsParameters.LoDithering = value; }
} 

[System.ComponentModel.Category("ImageProtection")]
public PelraRel.Physics.ImageShiftFrequency ImageShiftType
{
    get { return PhysicsParameters.ImageShiftType; }
    set { PhysicsParameters.ImageShiftType = value; }
}

[System.ComponentModel.Category("ImageProtection")]
public double ImageShiftCustom
{
    get { return PhysicsParameters.ImageShiftCustom; }
    set { PhysicsParameters.ImageShiftCustom = value; }
} 

[System.ComponentModel.Category("Segmented Capture")]
public double SegmentTimeout
{
    get { return PhysicsParameters.SegmentTimeout; }
    set { PhysicsParameters.SegmentTimeout = value; }
} 

public PelraRel.Physics.SoftwareFirFilterType SoftwareFilterSelect
{
    get { return PhysicsParameters.SoftwareFilterSelect; }
    set { PhysicsParameters.SoftwareFilterSelect = value; }
} 

public PelraRel.Physics.TRPortPathSelection TRPortPathSelect
{
    get { return PhysicsParameters.TRPortPathSelect; }
    set { PhysicsParameters.TRPortPathSelect = value; }
} 

public bool DodgeSpurs
{
    get { return PhysicsParameters.DodgeSpurs; }
    set { PhysicsParameters.DodgeSpurs = value; }
}

[System.ComponentModel.Category("Segmented Capture")]
public double SegmentTriggerHysteresis
{
    get { return PhysicsParameters.SegmentTriggerHysteresis; }
    set { PhysicsParameters.SegmentTriggerHysteresis = value; }
}

[System.ComponentModel.Category("RF Preselector")]
public PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection
{
    get { return PhysicsParameters.RFPresel_Filter_Selection; }
    set { PhysicsParameters.RFPresel_Filter_Selection = value; }
} 

public long AcquisitionPoints64
{
    // The long counterpart of AcquisitionPoints. long.Parse accepts values beyond the int range,
    // such as 3000000000, which the int property cannot hold.
    get { return PhysicsParameters.AcquisitionPoints64; }
    set { PhysicsParameters.AcquisitionPoints64 = value; }
}

// Not set in the constructor, so a new request keeps whatever default HardwareFFTParameters gives
// it.
public bool UsePortInSharedMemoryMap
{
    get { return PhysicsParameters.UsePortInSharedMemoryMap; }  
    set { PhysicsParameters.UsePortInSharedMemoryMap = value; }
}

[System.ComponentModel.Category("ExternalCombCalibration")]
[PelraRel.Physics.PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
public System.Guid[] ExternalCombCalibrationCorrections
{
    // A Guid array written comma-joined in the default Guid format and read back item by item with
    // Guid.Parse.
    get { return PhysicsParameters.ExternalCombCalibrationCorrections; }
    set { PhysicsParameters.ExternalCombCalibrationCorrections = value; }
}

#endregion

#region IHardwareFFTEvents Members

// Subscriptions are not held by this request. They are forwarded to the algorithm with this
// request's parameter Guid, so the algorithm can route each event to the request it belongs to.
public event PelraRel.Physics.WaitForTriggerEventHandler WaitForTrigger
{
    // Takes m_eventLock for the whole forward, with the same effect as a lock statement, so the
    // lock is released even if the algorithm throws while adding the handler.
    add 
    {
        // Enter is called before the try block, so if Enter itself throws, the finally block does
        // not call Exit on a lock that was never taken.
        System.Threading.Monitor.Enter(m_eventLock);
        try
        {
            // If the algorithm does not implement IHardwareFFTEventsAlgorithm, the handler is dropped
            // without any error, and subscribing has no effect.
            PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm notifyMe = this.m_algorithm as PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm;
            // With a null notifyMe the accessor just returns. The caller gets no signal that its
            // handler was not registered.
            if (notifyMe != null)
            {
                // The Guid passed here must match the one passed on remove, or the algorithm cannot
                // find the handler to take it out.
                notifyMe.AddWaitForTriggerEventHandler(value, this.PhysicsParameters.Guid);
            }
        }
        finally
        {
            // Always reached, whether or not the algorithm call threw, so one failed subscription
            // does not block later add or remove calls on this request.
            System.Threading.Monitor.Exit(m_eventLock);
        }
    }
    // Mirrors add: the same lock, the same cast and the same Guid. If the algorithm lacks the
    // interface, removal does nothing, matching the add that also did nothing.
    remove 
    {
        System.Threading.Monitor.Enter(m_eventLock);
        try
        {
            // The cast is repeated on each call rather than cached, so the result follows whatever
            // m_algorithm holds at the moment of removal.
            PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm notifyMe = this.m_algorithm as PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm;
            if (notifyMe != null)
            {
                // Removal is keyed by the same handler and Guid that were used when the handler was
                // added.
                notifyMe.RemoveWaitForTriggerEventHandler(value, this.PhysicsParameters.Guid);
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(m_eventLock);
        }
    }
}

// Same forwarding pattern as WaitForTrigger: the handler goes to the algorithm, keyed by the
// parameter Guid.
public event EventHandler Triggered
{
    // The same lock, cast and Guid pattern as WaitForTrigger. The lock only orders add and remove
    // calls made on this request object, not calls that other requests make on a shared algorithm.
    add 
    {
        System.Threading.Monitor.Enter(m_eventLock);
        try
        {
            // Skipped without error when the algorithm lacks the events interface.
            PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm notifyMe = this.m_algorithm as PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm;
            if (notifyMe != null)
            {
                // Keyed by the parameter Guid read now. If m_Parameters were replaced before
                // removal, the Guid passed on remove would differ.
                notifyMe.AddTriggeredEventHandler(value, this.PhysicsParameters.Guid);
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(m_eventLock);
        }
    }
    // Removal for Triggered, under the same lock and with the same silent skip when the events
    // interface is absent.
    remove 
    {
        System.Threading.Monitor.Enter(m_eventLock);
        try
        {
            PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm notifyMe = this.m_algorithm as PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm;
            if (notifyMe != null)
            {
                // Uses the same handler and the same current parameter Guid as the add call, which
                // the algorithm needs to find the subscription.
                notifyMe.RemoveTriggeredEventHandler(value, this.PhysicsParameters.Guid);
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(m_eventLock);
        }
    }
}

// Same forwarding pattern for Complete. The handler goes to the algorithm, not to
// m_CompleteEventClient.
public event CompleteEventHandler Complete
{
    // Complete subscriptions follow the same path as the two events above, guarded by m_eventLock.
    add 
    {
        System.Threading.Monitor.Enter(m_eventLock);
        try
        {
            // Skipped without error when the algorithm lacks the events interface.
            PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm notifyMe = this.m_algorithm as PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm;
            if (notifyMe != null)
            {
                // m_CompleteEventClient was built from this same Guid in the constructor, but this
                // path does not touch it. The handler goes only to the algorithm.
                notifyMe.AddCompleteEventHandler(value, this.PhysicsParameters.Guid);
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(m_eventLock);
        }
    }
    // Removal for Complete: the same lock, the same cast and the same Guid as its add.
    remove 
    {
        System.Threading.Monitor.Enter(m_eventLock);
        try
        {
            PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm notifyMe = this.m_algorithm as PelraRel.SAPhysics.HardwareFFT.IHardwareFFTEventsAlgorithm;
            if (notifyMe != null)
            {
                // Passes the current parameter Guid, which has to equal the one used at add time
                // for the algorithm to remove the handler.
                notifyMe.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid);
            }
        }
        finally
        {
            System.Threading.Monitor.Exit(m_eventLock);
        }
    }
}

#endregion
    // Writes one name=value line per property, in a fixed order. The names must match the keys in
    // ParsePropertyFromString exactly, because the parser compares them case-sensitively. Numbers
    // and enums use their default ToString, so the parser has to read them back with the same
    // format.
    public override string ToString()
    {
      // All lines go into one StringBuilder that is returned whole. The text always ends with a
      // line break, because every property, arrays included, finishes with an AppendLine call.
      StringBuilder sb = new StringBuilder();
      // bool values come out as "True" or "False".
      sb.AppendLine("ADCDirect="+this.ADCDirect.ToString());
      // Enum values are written by name, for example "ADCDither=Off". A value with no defined name
      // is written as its number, which Enum.Parse also accepts, so such values still round trip.
      sb.AppendLine("ADCDither="+this.ADCDither.ToString());
      // Uses int.ToString under the current culture. The default 0 is written as
      // "AcquisitionPoints=0".
      sb.AppendLine("AcquisitionPoints="+this.AcquisitionPoints.ToString());
      // Uses the default double ToString, which follows the current culture. The 1E-3 default
      // becomes "0.001" where '.' is the decimal separator and "0,001" where ',' is, and
      // double.Parse reads it back under the same rule.
      sb.AppendLine("AcquisitionTime="+this.AcquisitionTime.ToString());
      sb.AppendLine("AutoAttenuator="+this.AutoAttenuator.ToString());
      // The 1E9 default comes out as "CenterFrequency=1000000000".
      sb.AppendLine("CenterFrequency="+this.CenterFrequency.ToString());
      sb.AppendLine("DataFormat="+this.DataFormat.ToString());
      // Null and empty strings both produce "DataSourceLocation=", and the parser turns that back
      // into null.
      if(this.DataSourceLocation == null){
        sb.AppendLine("DataSourceLocation=");
      } else{
        // The string is written as it is. Text that itself contains a line break would continue
        // onto the next line of the output.
        sb.AppendLine("DataSourceLocation="+this.DataSourceLocation);
      }
      sb.AppendLine("DataSourceLocationType="+this.DataSourceLocationType.ToString());
      sb.AppendLine("DataSourceSimulationType="+this.DataSourceSimulationType.ToString());
      sb.AppendLine("DCCoupled="+this.DCCoupled.ToString());
      sb.AppendLine("ElecAttBypass="+this.ElecAttBypass.ToString());
      // A zero attenuation is written as "ElecAttenuation=0".
      sb.AppendLine("ElecAttenuation="+this.ElecAttenuation.ToString());
      sb.AppendLine("ExternalAtten="+this.ExternalAtten.ToString());
      sb.AppendLine("FilterShape="+this.FilterShape.ToString());
      sb.AppendLine("FrameTrigOffsetOnce="+this.FrameTrigOffsetOnce.ToString());
      sb.AppendLine("FrameTriggerPeriod="+this.FrameTriggerPeriod.ToString());
      sb.AppendLine("FrameTriggerSync="+this.FrameTriggerSync.ToString());
      sb.AppendLine("IFBW="+this.IFBW.ToString());
      sb.AppendLine("IFMixACPFilter="+this.IFMixACPFilter.ToString());
      sb.AppendLine("IFWideMax="+this.IFWideMax.ToString());
      sb.AppendLine("IFGain="+this.IFGain.ToString());
      sb.AppendLine("IFType="+this.IFType.ToString());
      sb.AppendLine("LOMode="+this.LOMode.ToString());
      sb.AppendLine("MechAttenuation="+this.MechAttenuation.ToString());
      sb.AppendLine("PreFilterBW="+this.PreFilterBW.ToString());
      sb.AppendLine("PreFilterEnable="+this.PreFilterEnable.ToString());
      sb.AppendLine("PreAmpMode="+this.PreAmpMode.ToString());
      sb.AppendLine("PreSelectorOffset="+this.PreSelectorOffset.ToString());
      sb.AppendLine("RecycleData="+this.RecycleData.ToString());
      sb.AppendLine("RFGain="+this.RFGain.ToString());
      // The 2E-7 default comes out in exponent form, "SampleTime=2E-07", which double.Parse
      // accepts.
      sb.AppendLine("SampleTime="+this.SampleTime.ToString());
      sb.AppendLine("SignalInput="+this.SignalInput.ToString());
      sb.AppendLine("TimeCorrections="+this.TimeCorrections.ToString());
      sb.AppendLine("TriggerDelay="+this.TriggerDelay.ToString());
      sb.AppendLine("TriggerDelayPoints="+this.TriggerDelayPoints.ToString());
      sb.AppendLine("TriggerGlitchMaskHigh="+this.TriggerGlitchMaskHigh.ToString());
      sb.AppendLine("TriggerGlitchMaskLow="+this.TriggerGlitchMaskLow.ToString());
      sb.AppendLine("TriggerHoldoff="+this.TriggerHoldoff.ToString());
      sb.AppendLine("TriggerLevel="+this.TriggerLevel.ToString());
      sb.AppendLine("TriggerSlope="+this.TriggerSlope.ToString());
      sb.AppendLine("TriggerSource="+this.TriggerSource.ToString());
      sb.AppendLine("TriggerTimeout="+this.TriggerTimeout.ToString());
      sb.AppendLine("Trigger1Output="+this.Trigger1Output.ToString());
      sb.AppendLine("Trigger1OutputPolarity="+this.Trigger1OutputPolarity.ToString());
      sb.AppendLine("Trigger2Output="+this.Trigger2Output.ToString());
      sb.AppendLine("Trigger2OutputPolarity="+this.Trigger2OutputPolarity.ToString());
      sb.AppendLine("UsePreSelector="+this.UsePreSelector.ToString());
      // An int decimation, "VideoDecimation=1" for the default.
      sb.AppendLine("VideoDecimation="+this.VideoDecimation.ToString());
      sb.AppendLine("VideoDecimationMode="+this.VideoDecimationMode.ToString());
      sb.AppendLine("FrequencyReferenceSource="+this.FrequencyReferenceSource.ToString());
      sb.AppendLine("ExternalReferenceFrequency="+this.ExternalReferenceFrequency.ToString());
      sb.AppendLine("IQAccuracyMode="+this.IQAccuracyMode.ToString());
      sb.AppendLine("FrameTrigSyncGlitchMaskHigh="+this.FrameTrigSyncGlitchMaskHigh.ToString());
      sb.AppendLine("FrameTrigSyncGlitchMaskLow="+this.FrameTrigSyncGlitchMaskLow.ToString());
      // Arrays are written as a comma-joined list on a single line. A null array and a zero-length
      // array both give "Name=" with nothing after it, and the parser maps that to null.
      if(this.HWAccListIQConfig == null){
        // The null case writes only the name and '=', and the parser treats that empty value as
        // null.
        sb.AppendLine("HWAccListIQConfig=");
      } else{
        // Append rather than AppendLine, so the items below stay on the same line as the name.
        sb.Append("HWAccListIQConfig=");
        for(int i=0;i<this.HWAccListIQConfig.Length;i++){
          // No separator is written before the first element. Example: elements a, b, c give
          // "a,b,c".
          sb.Append((i>0?",":"")+this.HWAccListIQConfig[i]);
        }
        // Ends the line that the Append calls above built up.
        sb.AppendLine("");
      }
      // GateHoldOff has no constructor default here, yet it is written on every call, so a round
      // trip carries whatever value the parameters object holds.
      sb.AppendLine("GateHoldOffMode="+this.GateHoldOffMode.ToString());
      sb.AppendLine("GateHoldOff="+this.GateHoldOff.ToString());
      sb.AppendLine("GateRecoveryMode="+this.GateRecoveryMode.ToString());
      sb.AppendLine("GateRecovery="+this.GateRecovery.ToString());
      sb.AppendLine("GateDelay="+this.GateDelay.ToString());
      sb.AppendLine("GateDuration="+this.GateDuration.ToString());
      sb.AppendLine("GateLevel="+this.GateLevel.ToString());
      sb.AppendLine("GateMethod="+this.GateMethod.ToString());
      sb.AppendLine("GateSlope="+this.GateSlope.ToString());
      sb.AppendLine("GateSource="+this.GateSource.ToString());
      sb.AppendLine("GateType="+this.GateType.ToString());
      sb.AppendLine("ChannelFilterAlpha="+this.ChannelFilterAlpha.ToString());
      sb.AppendLine("ChannelFilterBandwidth="+this.ChannelFilterBandwidth.ToString());
      sb.AppendLine("ChannelFilterDelay="+this.ChannelFilterDelay.ToString());
      // Written on its own line, separately from the taps below. A parse of new taps does not
      // change this count.
      sb.AppendLine("ChannelFilterTapCount="+this.ChannelFilterTapCount.ToString());
      sb.AppendLine("ChannelFilterShape="+this.ChannelFilterShape.ToString());
      // Example: taps {0.5, -1, 2} give "ChannelFilterTaps=0.5,-1,2". Parsing splits on ',' and
      // rebuilds a 3-element array.
      if(this.ChannelFilterTaps == null){
        // Null taps give an empty value. The zero-length case in the else branch produces the same
        // empty value, and both parse back to null.
        sb.AppendLine("ChannelFilterTaps=");
      } else{
        sb.Append("ChannelFilterTaps=");
        for(int i=0;i<this.ChannelFilterTaps.Length;i++){
          // InvariantCulture always uses '.' as the decimal separator, so no ',' can appear inside
          // a number and the parser's split on ',' finds exactly one item per tap. The 256-zero
          // default becomes 256 "0" items.
          sb.Append((i>0?",":"")+this.ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
        sb.AppendLine("");
      }
      sb.AppendLine("ForceFrameTrigSync="+this.ForceFrameTrigSync.ToString());
      // The default Guid format is 32 hex digits in hyphen-separated groups, which the Guid
      // constructor in the parser accepts.
      sb.AppendLine("ResourceHandle="+this.ResourceHandle.ToString());
      sb.AppendLine("AuxIFOutType="+this.AuxIFOutType.ToString());
      sb.AppendLine("ArbIFOutFreq="+this.ArbIFOutFreq.ToString());
      sb.AppendLine("SetupOnly="+this.SetupOnly.ToString());
      sb.AppendLine("EnableAuxTriggerDelay="+this.EnableAuxTriggerDelay.ToString());
      sb.AppendLine("ExternalReferenceLockBWType="+this.ExternalReferenceLockBWType.ToString());
      sb.AppendLine("LowBandSwitchBypass="+this.LowBandSwitchBypass.ToString());
      sb.AppendLine("MechanicalAttenuatorBypass="+this.MechanicalAttenuatorBypass.ToString());
      // Written in the same Guid format as ResourceHandle and parsed the same way.
      sb.AppendLine("CaptureID="+this.CaptureID.ToString());
      if(this.CaptureName == null){
        // An empty name also reaches the else branch and prints the same "CaptureName=" text, so
        // null and "" cannot be told apart once written.
        sb.AppendLine("CaptureName=");
      } else{
        sb.AppendLine("CaptureName="+this.CaptureName);
      }
      sb.AppendLine("DeepCapture="+this.DeepCapture.ToString());
      sb.AppendLine("ArbitrarySampleRate="+this.ArbitrarySampleRate.ToString());
      sb.AppendLine("RelativeWBBurstTrigger="+this.RelativeWBBurstTrigger.ToString());
      sb.AppendLine("RelativeWBBurstTriggerPeakHoldTime="+this.RelativeWBBurstTriggerPeakHoldTime.ToString());
      sb.AppendLine("YtfLowNoise="+this.YtfLowNoise.ToString());
      sb.AppendLine("AccumulationMode="+this.AccumulationMode.ToString());
      sb.AppendLine("AccumulationCount="+this.AccumulationCount.ToString());
      sb.AppendLine("AccumulationPeriod="+this.AccumulationPeriod.ToString());
      // Enum name of the bit-packing mode, for example "CaptureBitPacking=None" for the default.
      sb.AppendLine("CaptureBitPacking="+this.CaptureBitPacking.ToString());
      sb.AppendLine("GateGlitchMaskHigh="+this.GateGlitchMaskHigh.ToString());
      sb.AppendLine("GateGlitchMaskLow="+this.GateGlitchMaskLow.ToString());
      sb.AppendLine("UseRFPreselector="+this.UseRFPreselector.ToString());
      sb.AppendLine("RFPresel_BandLock="+this.RFPresel_BandLock.ToString());
      sb.AppendLine("RFPresel_CalPath="+this.RFPresel_CalPath.ToString());
      sb.AppendLine("RFPresel_FilterTuningFrequency="+this.RFPresel_FilterTuningFrequency.ToString());
      sb.AppendLine("RFPresel_DDSFrequency="+this.RFPresel_DDSFrequency.ToString());
      if(this.MixerSetup == null){
        // Written when MixerSetup is null. The constructor sets a default MixerSetup, so only a
        // caller's null assignment leads here.
        sb.AppendLine("MixerSetup=");
      } else{
        // A nested object's own text is escaped so that it fits on one line of this format. '='
        // becomes '&', each line break (Environment.NewLine) becomes '|' and ',' becomes '%'. Example: "A=1,2\r\nB=3" is written as
        // "A&1%2|B&3". MixerSetup.Parse receives this escaped text.
        sb.AppendLine("MixerSetup="+this.MixerSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%"));
      }
      // bool written as "True" or "False".
      sb.AppendLine("UseExternalSwitchBox="+this.UseExternalSwitchBox.ToString());
      sb.AppendLine("ExternalRxInSwitch="+this.ExternalRxInSwitch.ToString());
      sb.AppendLine("ExternalRxPreampOn="+this.ExternalRxPreampOn.ToString());
      if(this.ExtAmpCorIDs == null){
        // Null gives an empty value, which the parser stores back as null.
        sb.AppendLine("ExtAmpCorIDs=");
      } else{
        sb.Append("ExtAmpCorIDs=");
        for(int i=0;i<this.ExtAmpCorIDs.Length;i++){
          // The IDs are written as they are. The parser splits this line on ',', so the element
          // count only survives a round trip if no ID contains a comma.
          sb.Append((i>0?",":"")+this.ExtAmpCorIDs[i]);
        }
        sb.AppendLine("");
      }
      sb.AppendLine("ExtendIfFlatness="+this.ExtendIfFlatness.ToString());
      sb.AppendLine("SyncRoute="+this.SyncRoute.ToString());
      if(this.FrequencyMaskTriggerSetup == null){
        // Written when the setup is null. The parser still builds a new default setup from this
        // empty value, so null does not survive a round trip.
        sb.AppendLine("FrequencyMaskTriggerSetup=");
      } else{
        // Same escaping as MixerSetup. The parser below reverses it: it splits on '|', splits each
        // piece at '&', and turns '%' back into ','.
        sb.AppendLine("FrequencyMaskTriggerSetup="+this.FrequencyMaskTriggerSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%"));
      }
      sb.AppendLine("VarPreampGain="+this.VarPreampGain.ToString());
      sb.AppendLine("FeElectAttenuation="+this.FeElectAttenuation.ToString());
      sb.AppendLine("AutoFeGainMode="+this.AutoFeGainMode.ToString());
      sb.AppendLine("AutoFeGain="+this.AutoFeGain.ToString());
      sb.AppendLine("ExternalRxPreampLevel="+this.ExternalRxPreampLevel.ToString());
      sb.AppendLine("CustomUserPortEnabled="+this.CustomUserPortEnabled.ToString());
      sb.AppendLine("IOBCustomOutput="+this.IOBCustomOutput.ToString());
      sb.AppendLine("DiagnosticMode="+this.DiagnosticMode.ToString());
      sb.AppendLine("Transceiver1Mode="+this.Transceiver1Mode.ToString());
      sb.AppendLine("Transceiver2Mode="+this.Transceiver2Mode.ToString());
      sb.AppendLine("UserPort1Direction="+this.UserPort1Direction.ToString());
      sb.AppendLine("UserPort2Direction="+this.UserPort2Direction.ToString());
      sb.AppendLine("LISNType="+this.LISNType.ToString());
      sb.AppendLine("UserPortLine="+this.UserPortLine.ToString());
      sb.AppendLine("ProtectiveEarthMode="+this.ProtectiveEarthMode.ToString());
      sb.AppendLine("HighPassFilterMode="+this.HighPassFilterMode.ToString());
      if(this.FrontEndSetup == null){
        // Written when the setup is null. The parser passes the empty value to
        // IFrontEndSetup.Parse.
        sb.AppendLine("FrontEndSetup=");
      } else{
        // Same escaping. IFrontEndSetup.Parse receives the escaped text exactly as it is written
        // here.
        sb.AppendLine("FrontEndSetup="+this.FrontEndSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%"));
      }
      sb.AppendLine("SignalPathOptimization="+this.SignalPathOptimization.ToString());
      sb.AppendLine("Trigger3Output="+this.Trigger3Output.ToString());
      sb.AppendLine("Trigger3OutputPolarity="+this.Trigger3OutputPolarity.ToString());
      sb.AppendLine("Trigger4Output="+this.Trigger4Output.ToString());
      sb.AppendLine("Trigger4OutputPolarity="+this.Trigger4OutputPolarity.ToString());
      if(this.SyncRouteConnectedModules == null){
        // Null gives an empty value, which the parser restores as null.
        sb.AppendLine("SyncRouteConnectedModules=");
      } else{
        // Followed on the same line by the module numbers. A zero-length array leaves just
        // "SyncRouteConnectedModules=" and the line break.
        sb.Append("SyncRouteConnectedModules=");
        for(int i=0;i<this.SyncRouteConnectedModules.Length;i++){
          // Module numbers are joined with ','. The parser reads each one with int.Parse.
          sb.Append((i>0?",":"")+this.SyncRouteConnectedModules[i].ToString());
        }
        sb.AppendLine("");
      }
      sb.AppendLine("TriggerTimeQualificationCriterion="+this.TriggerTimeQualificationCriterion.ToString());
      sb.AppendLine("TriggerTimeQualifyDuration1="+this.TriggerTimeQualifyDuration1.ToString());
      sb.AppendLine("TriggerTimeQualifyDuration2="+this.TriggerTimeQualifyDuration2.ToString());
      sb.AppendLine("ChannelFilterMode="+this.ChannelFilterMode.ToString());
      // An int offset written with int.ToString and read back with int.Parse.
      sb.AppendLine("IFGainOffset="+this.IFGainOffset.ToString());
      sb.AppendLine("PxiTriggerOutputIndex="+this.PxiTriggerOutputIndex.ToString());
      sb.AppendLine("PxiTriggerOutput="+this.PxiTriggerOutput.ToString());
      sb.AppendLine("PxiTriggerOutputPolarity="+this.PxiTriggerOutputPolarity.ToString());
      // The segmented-capture block is written in a fixed order, but the parser accepts its lines
      // in any order, because each name is handled alone.
      sb.AppendLine("SegmentedCapture="+this.SegmentedCapture.ToString());
      sb.AppendLine("SegmentCount="+this.SegmentCount.ToString());
      sb.AppendLine("SegmentPreTrigger="+this.SegmentPreTrigger.ToString());
      sb.AppendLine("SegmentPreTriggerPoints="+this.SegmentPreTriggerPoints.ToString());
      sb.AppendLine("SegmentPostTrigger="+this.SegmentPostTrigger.ToString());
      sb.AppendLine("SegmentPostTriggerPoints="+this.SegmentPostTriggerPoints.ToString());
      sb.AppendLine("FixedSegmentLength="+this.FixedSegmentLength.ToString());
      sb.AppendLine("FastSegmentRearm="+this.FastSegmentRearm.ToString());
      sb.AppendLine("SegmentTrigger="+this.SegmentTrigger.ToString());
      sb.AppendLine("SegmentTriggerLevel="+this.SegmentTriggerLevel.ToString());
      sb.AppendLine("SegmentTriggerSlope="+this.SegmentTriggerSlope.ToString());
      sb.AppendLine("SegmentLength="+this.SegmentLength.ToString());
      sb.AppendLine("SegmentLengthPoints="+this.SegmentLengthPoints.ToString());
      sb.AppendLine("ImageProtect="+this.ImageProtect.ToString());
      sb.AppendLine("SecondInputAttenuation="+this.SecondInputAttenuation.ToString());
      sb.AppendLine("SyncRouteGroup="+this.SyncRouteGroup.ToString());
      sb.AppendLine("LoDithering="+this.LoDithering.ToString());
      sb.AppendLine("ImageShiftType="+this.ImageShiftType.ToString());
      sb.AppendLine("ImageShiftCustom="+this.ImageShiftCustom.ToString());
      sb.AppendLine("SegmentTimeout="+this.SegmentTimeout.ToString());
      sb.AppendLine("SoftwareFilterSelect="+this.SoftwareFilterSelect.ToString());
      sb.AppendLine("TRPortPathSelect="+this.TRPortPathSelect.ToString());
      sb.AppendLine("DodgeSpurs="+this.DodgeSpurs.ToString());
      sb.AppendLine("SegmentTriggerHysteresis="+this.SegmentTriggerHysteresis.ToString());
      sb.AppendLine("RFPresel_Filter_Selection="+this.RFPresel_Filter_Selection.ToString());
      // The long point count, "AcquisitionPoints64=0" for the default.
      sb.AppendLine("AcquisitionPoints64="+this.AcquisitionPoints64.ToString());
      // Written on every call, although the constructor never sets it, so the text carries the
      // HardwareFFTParameters default unless a caller changed it.
      sb.AppendLine("UsePortInSharedMemoryMap="+this.UsePortInSharedMemoryMap.ToString());
      if(this.ExternalCombCalibrationCorrections == null){
        // Null gives an empty value. A zero-length array reaches the else branch and prints the
        // same empty value.
        sb.AppendLine("ExternalCombCalibrationCorrections=");
      } else{
        sb.Append("ExternalCombCalibrationCorrections=");
        for(int i=0;i<this.ExternalCombCalibrationCorrections.Length;i++){
          // Each Guid is written in its default format, which Guid.Parse accepts on the way back.
          sb.Append((i>0?",":"")+this.ExternalCombCalibrationCorrections[i].ToString());
        }
        sb.AppendLine("");
      }
      // The returned text has no trailing separator or end marker beyond the last line break.
      return sb.ToString();
    }//ToString()
    // Sets one property from its name and text value. Names are matched case-sensitively, and a
    // name not listed here goes to the base class. A malformed value makes the matching bool, int,
    // double or Enum parse, or the Guid constructor, throw, and the property keeps its old value.
    // A null val reaching any branch other than the two string properties also throws.
    public override void ParsePropertyFromString(string name,string val)
    {
      // string.Compare with two strings is culture-sensitive and case-sensitive, and returns 0
      // only for equal text. A null name compares as less than any string, so it matches no branch
      // and goes to the base class.
      if(string.Compare(name,"ADCDirect")==0){
        // bool.Parse accepts "True" or "true" with surrounding whitespace. "1" or "yes" throws a
        // FormatException, and a null value throws an ArgumentNullException.
        this.ADCDirect=bool.Parse(val);
      }else
      if(string.Compare(name,"ADCDither")==0){
        // Enum.Parse is case-sensitive here and also accepts a numeric string. An unknown name
        // throws ArgumentException.
        this.ADCDither=(PelraRel.Physics.ADCDitherMode)Enum.Parse(typeof(PelraRel.Physics.ADCDitherMode),val);
      }else
      if(string.Compare(name,"AcquisitionPoints")==0){
        // int.Parse allows a sign and surrounding whitespace. "1.5" throws a FormatException and
        // "3000000000" throws an OverflowException, and in either case AcquisitionPoints keeps its
        // old value.
        this.AcquisitionPoints=int.Parse(val);
      }else
      if(string.Compare(name,"AcquisitionTime")==0){
        // double.Parse uses the current culture and allows thousands separators, so under a
        // culture with ',' as the group separator, "1,000" reads as 1000.
        this.AcquisitionTime=double.Parse(val);
      }else
      if(string.Compare(name,"AutoAttenuator")==0){
        this.AutoAttenuator=bool.Parse(val);
      }else
      if(string.Compare(name,"CenterFrequency")==0){
        this.CenterFrequency=double.Parse(val);
      }else
      if(string.Compare(name,"DataFormat")==0){
        // The enum name must match exactly in case. "double" fails where "Double" succeeds.
        this.DataFormat=(PelraRel.SAPhysics.IQPairs.DataFormat)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.DataFormat),val);
      }else
      if(string.Compare(name,"DataSourceLocation")==0){
        // An empty value is stored as null, which is the counterpart of ToString writing null as
        // an empty value.
        if(val==null || val.Length==0){
          // Whitespace is not trimmed in this check, so "  " is not treated as empty and is stored
          // as it is by the else branch.
          this.DataSourceLocation=null;
        } else{
          // Stored without change. No trimming or escaping is undone for this plain string.
          this.DataSourceLocation=val;
        }
      }else
      if(string.Compare(name,"DataSourceLocationType")==0){
        // Parsed by name. A numeric string selects the enum value with that number even if no name
        // is defined for it.
        this.DataSourceLocationType=(PelraRel.Physics.DataSource.LocationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType),val);
      }else
      if(string.Compare(name,"DataSourceSimulationType")==0){
        this.DataSourceSimulationType=(PelraRel.Physics.DataSource.SimulationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.SimulationType),val);
      }else
      if(string.Compare(name,"DCCoupled")==0){
        this.DCCoupled=bool.Parse(val);
      }else
      if(string.Compare(name,"ElecAttBypass")==0){
        this.ElecAttBypass=bool.Parse(val);
      }else
      if(string.Compare(name,"ElecAttenuation")==0){
        // A current-culture double parse, the counterpart of the current-culture ToString above.
        this.ElecAttenuation=double.Parse(val);
      }else
      if(string.Compare(name,"ExternalAtten")==0){
        this.ExternalAtten=double.Parse(val);
      }else
      if(string.Compare(name,"FilterShape")==0){
        this.FilterShape=(PelraRel.Physics.RBWType)Enum.Parse(typeof(PelraRel.Physics.RBWType),val);
      }else
      if(string.Compare(name,"FrameTrigOffsetOnce")==0){
        this.FrameTrigOffsetOnce=double.Parse(val);
      }else
      if(string.Compare(name,"FrameTriggerPeriod")==0){
        this.FrameTriggerPeriod=double.Parse(val);
      }else
      if(string.Compare(name,"FrameTriggerSync")==0){
        this.FrameTriggerSync=(PelraRel.Physics.PeriodTrigSyncSource)Enum.Parse(typeof(PelraRel.Physics.PeriodTrigSyncSource),val);
      }else
      if(string.Compare(name,"IFBW")==0){
        this.IFBW=double.Parse(val);
      }else
      if(string.Compare(name,"IFMixACPFilter")==0){
        this.IFMixACPFilter=bool.Parse(val);
      }else
      if(string.Compare(name,"IFWideMax")==0){
        this.IFWideMax=bool.Parse(val);
      }else
      if(string.Compare(name,"IFGain")==0){
        this.IFGain=double.Parse(val);
      }else
      if(string.Compare(name,"IFType")==0){
        this.IFType=(PelraRel.Physics.IFTypes)Enum.Parse(typeof(PelraRel.Physics.IFTypes),val);
      }else
      if(string.Compare(name,"LOMode")==0){
        this.LOMode=(PelraRel.Physics.LOMode)Enum.Parse(typeof(PelraRel.Physics.LOMode),val);
      }else
      if(string.Compare(name,"MechAttenuation")==0){
        this.MechAttenuation=double.Parse(val);
      }else
      if(string.Compare(name,"PreFilterBW")==0){
        this.PreFilterBW=double.Parse(val);
      }else
      if(string.Compare(name,"PreFilterEnable")==0){
        this.PreFilterEnable=(PelraRel.SAPhysics.IQPairs.PreFilterEnable)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.PreFilterEnable),val);
      }else
      if(string.Compare(name,"PreAmpMode")==0){
        this.PreAmpMode=(PelraRel.Physics.PreAmpMode)Enum.Parse(typeof(PelraRel.Physics.PreAmpMode),val);
      }else
      if(string.Compare(name,"PreSelectorOffset")==0){
        this.PreSelectorOffset=double.Parse(val);
      }else
      if(string.Compare(name,"RecycleData")==0){
        this.RecycleData=(PelraRel.Physics.OffLowMedHigh)Enum.Parse(typeof(PelraRel.Physics.OffLowMedHigh),val);
      }else
      if(string.Compare(name,"RFGain")==0){
        this.RFGain=double.Parse(val);
      }else
      if(string.Compare(name,"SampleTime")==0){
        this.SampleTime=double.Parse(val);
      }else
      if(string.Compare(name,"SignalInput")==0){
        this.SignalInput=(PelraRel.Physics.SignalInput)Enum.Parse(typeof(PelraRel.Physics.SignalInput),val);
      }else
      if(string.Compare(name,"TimeCorrections")==0){
        this.TimeCorrections=(PelraRel.Physics.OnOff)Enum.Parse(typeof(PelraRel.Physics.OnOff),val);
      }else
      if(string.Compare(name,"TriggerDelay")==0){
        this.TriggerDelay=double.Parse(val);
      }else
      if(string.Compare(name,"TriggerDelayPoints")==0){
        this.TriggerDelayPoints=int.Parse(val);
      }else
      if(string.Compare(name,"TriggerGlitchMaskHigh")==0){
        this.TriggerGlitchMaskHigh=double.Parse(val);
      }else
      if(string.Compare(name,"TriggerGlitchMaskLow")==0){
        this.TriggerGlitchMaskLow=double.Parse(val);
      }else
      if(string.Compare(name,"TriggerHoldoff")==0){
        this.TriggerHoldoff=double.Parse(val);
      }else
      if(string.Compare(name,"TriggerLevel")==0){
        this.TriggerLevel=double.Parse(val);
      }else
      if(string.Compare(name,"TriggerSlope")==0){
        this.TriggerSlope=(PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope),val);
      }else
      if(string.Compare(name,"TriggerSource")==0){
        this.TriggerSource=(PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource),val);
      }else
      if(string.Compare(name,"TriggerTimeout")==0){
        this.TriggerTimeout=double.Parse(val);
      }else
      if(string.Compare(name,"Trigger1Output")==0){
        this.Trigger1Output=(PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType),val);
      }else
      if(string.Compare(name,"Trigger1OutputPolarity")==0){
        this.Trigger1OutputPolarity=(PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity),val);
      }else
      if(string.Compare(name,"Trigger2Output")==0){
        this.Trigger2Output=(PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType),val);
      }else
      if(string.Compare(name,"Trigger2OutputPolarity")==0){
        this.Trigger2OutputPolarity=(PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity),val);
      }else
      if(string.Compare(name,"UsePreSelector")==0){
        this.UsePreSelector=bool.Parse(val);
      }else
      if(string.Compare(name,"VideoDecimation")==0){
        this.VideoDecimation=int.Parse(val);
      }else
      if(string.Compare(name,"VideoDecimationMode")==0){
        this.VideoDecimationMode=(PelraRel.Physics.AutoManual)Enum.Parse(typeof(PelraRel.Physics.AutoManual),val);
      }else
      if(string.Compare(name,"FrequencyReferenceSource")==0){
        this.FrequencyReferenceSource=(PelraRel.Physics.FrequencyReferenceType)Enum.Parse(typeof(PelraRel.Physics.FrequencyReferenceType),val);
      }else
      if(string.Compare(name,"ExternalReferenceFrequency")==0){
        this.ExternalReferenceFrequency=double.Parse(val);
      }else
      if(string.Compare(name,"IQAccuracyMode")==0){
        this.IQAccuracyMode=bool.Parse(val);
      }else
      if(string.Compare(name,"FrameTrigSyncGlitchMaskHigh")==0){
        this.FrameTrigSyncGlitchMaskHigh=double.Parse(val);
      }else
      if(string.Compare(name,"FrameTrigSyncGlitchMaskLow")==0){
        this.FrameTrigSyncGlitchMaskLow=double.Parse(val);
      }else
      if(string.Compare(name,"HWAccListIQConfig")==0){
        // A value that is empty or only whitespace means null. Otherwise the text is split on ','.
        if(val.Trim ()==string.Empty){this.HWAccListIQConfig=null;}else{
          // Example: "x,y" gives two items. "x," also gives two, the second one empty, which
          // becomes a null entry below.
          string[] sl=val.Split(new char[]{','});
          // The existing array is reused when its length already matches, and a new one is
          // allocated only when the count changes. Code holding a reference to the old array sees
          // the update only in the reuse case.
          if(this.HWAccListIQConfig==null ||this.HWAccListIQConfig.Length!=sl.Length){
            // A fresh array holds null in every slot until the loop below fills it.
            this.HWAccListIQConfig=new PelraRel.Physics.HWAccListIQInfo [sl.Length];
          }
          for(int i=0;i<this.HWAccListIQConfig.Length;i++){
            // An empty item, for example the middle one in "a,,b", gives a null entry rather than
            // an error.
            if(sl[i]==null || sl[i].Length==0){this.HWAccListIQConfig[i]=null;}else{
              // A new element object is created for each non-empty item even when the array is
              // reused, so old element objects are replaced, not updated.
              this.HWAccListIQConfig[i]=new PelraRel.Physics.HWAccListIQInfo();
              // Each element parses its own text. Its format is decided by HWAccListIQInfo.Parse.
              this.HWAccListIQConfig[i].Parse(sl[i]);
            }
          }
        }
      }else
      if(string.Compare(name,"GateHoldOffMode")==0){
        // Enum name parse, case-sensitive, with an ArgumentException for an unknown name.
        this.GateHoldOffMode=(PelraRel.Physics.GateHoldOffMode)Enum.Parse(typeof(PelraRel.Physics.GateHoldOffMode),val);
      }else
      if(string.Compare(name,"GateHoldOff")==0){
        // Restores the value that ToString writes even though the constructor never sets it.
        this.GateHoldOff=double.Parse(val);
      }else
      if(string.Compare(name,"GateRecoveryMode")==0){
        this.GateRecoveryMode=(PelraRel.Physics.GateRecoveryMode)Enum.Parse(typeof(PelraRel.Physics.GateRecoveryMode),val);
      }else
      if(string.Compare(name,"GateRecovery")==0){
        this.GateRecovery=double.Parse(val);
      }else
      if(string.Compare(name,"GateDelay")==0){
        this.GateDelay=double.Parse(val);
      }else
      if(string.Compare(name,"GateDuration")==0){
        this.GateDuration=double.Parse(val);
      }else
      if(string.Compare(name,"GateLevel")==0){
        this.GateLevel=double.Parse(val);
      }else
      if(string.Compare(name,"GateMethod")==0){
        this.GateMethod=(PelraRel.Physics.GateMethod)Enum.Parse(typeof(PelraRel.Physics.GateMethod),val);
      }else
      if(string.Compare(name,"GateSlope")==0){
        this.GateSlope=(PelraRel.Physics.GateSlope)Enum.Parse(typeof(PelraRel.Physics.GateSlope),val);
      }else
      if(string.Compare(name,"GateSource")==0){
        this.GateSource=(PelraRel.Physics.GateSource)Enum.Parse(typeof(PelraRel.Physics.GateSource),val);
      }else
      if(string.Compare(name,"GateType")==0){
        this.GateType=(PelraRel.Physics.GateType)Enum.Parse(typeof(PelraRel.Physics.GateType),val);
      }else
      if(string.Compare(name,"ChannelFilterAlpha")==0){
        this.ChannelFilterAlpha=double.Parse(val);
      }else
      if(string.Compare(name,"ChannelFilterBandwidth")==0){
        this.ChannelFilterBandwidth=double.Parse(val);
      }else
      if(string.Compare(name,"ChannelFilterDelay")==0){
        this.ChannelFilterDelay=double.Parse(val);
      }else
      if(string.Compare(name,"ChannelFilterTapCount")==0){
        // Sets only the count. ChannelFilterTaps keeps its current length whatever value is parsed
        // here.
        this.ChannelFilterTapCount=int.Parse(val);
      }else
      if(string.Compare(name,"ChannelFilterShape")==0){
        this.ChannelFilterShape=(PelraRel.Physics.ChannelFilterShapeEnum)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterShapeEnum),val);
      }else
      if(string.Compare(name,"ChannelFilterTaps")==0){
        // Example: "1,2" gives a 2-element array. A trailing comma leaves an empty item, and
        // double.Parse throws on it.
        if(val.Trim ()==string.Empty){this.ChannelFilterTaps=null;}else{
          // Example: "0.5,-1,2" splits into "0.5", "-1" and "2", giving three taps.
          string[] nl=val.Split(new char[]{','});
          // A reused array is overwritten item by item below, so if an item fails to parse, the
          // taps before it already hold new values while the rest keep their old ones.
          if(this.ChannelFilterTaps==null ||this.ChannelFilterTaps.Length!=nl.Length){
            // Only the array is resized here. ChannelFilterTapCount is not updated to the new
            // length.
            this.ChannelFilterTaps=new System.Double[nl.Length];
          }
          for(int i=0;i<this.ChannelFilterTaps.Length;i++){
            // InvariantCulture matches how ToString wrote the taps, so '.' is always read as the
            // decimal point whatever the current culture is.
            this.ChannelFilterTaps[i]=double.Parse(nl[i], System.Globalization.CultureInfo.InvariantCulture);
          }
        }
      }else
      if(string.Compare(name,"ForceFrameTrigSync")==0){
        // bool parse, case-insensitive, the same as the other flags.
        this.ForceFrameTrigSync=bool.Parse(val);
      }else
      if(string.Compare(name,"ResourceHandle")==0){
        // The Guid constructor throws on empty text, so an empty ResourceHandle value cannot be
        // parsed.
        this.ResourceHandle=new System.Guid(val);
      }else
      if(string.Compare(name,"AuxIFOutType")==0){
        // Enum name parse for the aux IF output type.
        this.AuxIFOutType=(PelraRel.Physics.AuxIFOutType)Enum.Parse(typeof(PelraRel.Physics.AuxIFOutType),val);
      }else
      if(string.Compare(name,"ArbIFOutFreq")==0){
        this.ArbIFOutFreq=double.Parse(val);
      }else
      if(string.Compare(name,"SetupOnly")==0){
        this.SetupOnly=bool.Parse(val);
      }else
      if(string.Compare(name,"EnableAuxTriggerDelay")==0){
        this.EnableAuxTriggerDelay=bool.Parse(val);
      }else
      if(string.Compare(name,"ExternalReferenceLockBWType")==0){
        this.ExternalReferenceLockBWType=(PelraRel.Physics.ExternalReferenceLockBWType)Enum.Parse(typeof(PelraRel.Physics.ExternalReferenceLockBWType),val);
      }else
      if(string.Compare(name,"LowBandSwitchBypass")==0){
        this.LowBandSwitchBypass=bool.Parse(val);
      }else
      if(string.Compare(name,"MechanicalAttenuatorBypass")==0){
        this.MechanicalAttenuatorBypass=bool.Parse(val);
      }else
      if(string.Compare(name,"CaptureID")==0){
        // The Guid constructor accepts the default hyphenated format that ToString writes, as well
        // as several other standard Guid formats. Empty or malformed text throws a
        // FormatException.
        this.CaptureID=new System.Guid(val);
      }else
      if(string.Compare(name,"CaptureName")==0){
        // An empty value is stored as null, matching how ToString writes null.
        if(val==null || val.Length==0){
          // Stores null for an empty value. Whitespace-only text is kept as it is, because there
          // is no Trim here.
          this.CaptureName=null;
        } else{
          this.CaptureName=val;
        }
      }else
      if(string.Compare(name,"DeepCapture")==0){
        // bool flag for deep capture, parsed case-insensitively.
        this.DeepCapture=bool.Parse(val);
      }else
      if(string.Compare(name,"ArbitrarySampleRate")==0){
        this.ArbitrarySampleRate=bool.Parse(val);
      }else
      if(string.Compare(name,"RelativeWBBurstTrigger")==0){
        this.RelativeWBBurstTrigger=bool.Parse(val);
      }else
      if(string.Compare(name,"RelativeWBBurstTriggerPeakHoldTime")==0){
        this.RelativeWBBurstTriggerPeakHoldTime=double.Parse(val);
      }else
      if(string.Compare(name,"YtfLowNoise")==0){
        this.YtfLowNoise=bool.Parse(val);
      }else
      if(string.Compare(name,"AccumulationMode")==0){
        this.AccumulationMode=(PelraRel.Physics.AccumulationModeEnum)Enum.Parse(typeof(PelraRel.Physics.AccumulationModeEnum),val);
      }else
      if(string.Compare(name,"AccumulationCount")==0){
        // An int count. A negative number is accepted by int.Parse and stored unchanged.
        this.AccumulationCount=int.Parse(val);
      }else
      if(string.Compare(name,"AccumulationPeriod")==0){
        this.AccumulationPeriod=int.Parse(val);
      }else
      if(string.Compare(name,"CaptureBitPacking")==0){
        this.CaptureBitPacking=(PelraRel.Physics.CaptureBitPackingEnum)Enum.Parse(typeof(PelraRel.Physics.CaptureBitPackingEnum),val);
      }else
      if(string.Compare(name,"GateGlitchMaskHigh")==0){
        this.GateGlitchMaskHigh=double.Parse(val);
      }else
      if(string.Compare(name,"GateGlitchMaskLow")==0){
        this.GateGlitchMaskLow=double.Parse(val);
      }else
      if(string.Compare(name,"UseRFPreselector")==0){
        this.UseRFPreselector=bool.Parse(val);
      }else
      if(string.Compare(name,"RFPresel_BandLock")==0){
        this.RFPresel_BandLock=(PelraRel.Physics.RFPresel_BandLockEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_BandLockEnum),val);
      }else
      if(string.Compare(name,"RFPresel_CalPath")==0){
        this.RFPresel_CalPath=(PelraRel.Physics.RFPresel_CalPathEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_CalPathEnum),val);
      }else
      if(string.Compare(name,"RFPresel_FilterTuningFrequency")==0){
        this.RFPresel_FilterTuningFrequency=double.Parse(val);
      }else
      if(string.Compare(name,"RFPresel_DDSFrequency")==0){
        this.RFPresel_DDSFrequency=double.Parse(val);
      }else
      if(string.Compare(name,"MixerSetup")==0){
        // Receives the escaped single-line form that ToString produced. Undoing the escaping is
        // left to MixerSetup.Parse.
        this.MixerSetup=PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
      }else
      if(string.Compare(name,"UseExternalSwitchBox")==0){
        // bool parse for the switch-box flag.
        this.UseExternalSwitchBox=bool.Parse(val);
      }else
      if(string.Compare(name,"ExternalRxInSwitch")==0){
        this.ExternalRxInSwitch=(PelraRel.Physics.ExternalSignalInput)Enum.Parse(typeof(PelraRel.Physics.ExternalSignalInput),val);
      }else
      if(string.Compare(name,"ExternalRxPreampOn")==0){
        this.ExternalRxPreampOn=bool.Parse(val);
      }else
      if(string.Compare(name,"ExtAmpCorIDs")==0){
        if(val.Trim ()==string.Empty){this.ExtAmpCorIDs=null;}else{
          // Example: "id1,id2" gives two IDs. An ID that contained a comma when written would come
          // back as two entries here.
          string[] xl=val.Split(new char[]{','});
          // Reuses the current array when the item count matches, in the same way as
          // HWAccListIQConfig.
          if(this.ExtAmpCorIDs==null ||this.ExtAmpCorIDs.Length!=xl.Length){
            // A new string array holds null in every slot until the loop fills it.
            this.ExtAmpCorIDs=new System.String[xl.Length];
          }
          for(int i=0;i<this.ExtAmpCorIDs.Length;i++){
            // Empty items become null entries, so "a,,b" gives three elements with a null in the
            // middle.
            if(xl[i]==null || xl[i].Length==0){
              this.ExtAmpCorIDs[i]=null;
            } else{
              // Items are stored without trimming, so "a, b" keeps the leading space in " b".
              this.ExtAmpCorIDs[i]=xl[i];
            }
          }
        }
      }else
      if(string.Compare(name,"ExtendIfFlatness")==0){
        // bool parse for the flatness flag.
        this.ExtendIfFlatness=bool.Parse(val);
      }else
      if(string.Compare(name,"SyncRoute")==0){
        // Enum name parse for the sync route.
        this.SyncRoute=(PelraRel.Physics.SyncConfig)Enum.Parse(typeof(PelraRel.Physics.SyncConfig),val);
      }else
      if(string.Compare(name,"FrequencyMaskTriggerSetup")==0){
        // A new setup is always created, so an empty value gives a default object rather than
        // null. Properties missing from the text keep that object's defaults.
        this.FrequencyMaskTriggerSetup=new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
        // '|' stands in for the CRLF line breaks of the nested ToString output.
        string[] val_array = val.Split(new char[]{'|'});
        // Example: the escaped text "A&1|B&2%3|" splits into "A&1", "B&2%3" and an empty last
        // piece. The first two set A to "1" and B to "2,3", and the empty piece fails the regex
        // and is skipped.
        foreach (string prop in val_array)
        {
          // The name group is greedy, so each piece is split at its last '&'. Pieces that have no
          // '&' are skipped.
          System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
          // A piece must have at least one character before an '&' to match. "X" and "" do not
          // match.
          System.Text.RegularExpressions.Match m = reg.Match(prop);
          // Pieces that fail to match are dropped without any error, so garbled entries simply
          // leave the setup's defaults in place.
          if (m.Success)
          {
            // Everything before the last '&' becomes the name. For "A&B&C" that is "A&B", with "C"
            // as the value.
            string name1 = m.Result(@"${name}");
            // '%' goes back to ',' only in the value. The name is passed on unchanged.
            string val1 = m.Result(@"${value}").Replace("%", ",");
            // The new setup was assigned before this loop, so if the nested parser throws, the
            // request keeps a partly filled new setup rather than the one it held before.
            this.FrequencyMaskTriggerSetup.ParsePropertyFromString(name1, val1);
          }
        }
      }else
      if(string.Compare(name,"VarPreampGain")==0){
        this.VarPreampGain=double.Parse(val);
      }else
      if(string.Compare(name,"FeElectAttenuation")==0){
        this.FeElectAttenuation=double.Parse(val);
      }else
      if(string.Compare(name,"AutoFeGainMode")==0){
        this.AutoFeGainMode=bool.Parse(val);
      }else
      if(string.Compare(name,"AutoFeGain")==0){
        this.AutoFeGain=double.Parse(val);
      }else
      if(string.Compare(name,"ExternalRxPreampLevel")==0){
        this.ExternalRxPreampLevel=(PelraRel.Physics.ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(PelraRel.Physics.ExternalSwitchBoxPreampLevel),val);
      }else
      if(string.Compare(name,"CustomUserPortEnabled")==0){
        this.CustomUserPortEnabled=bool.Parse(val);
      }else
      if(string.Compare(name,"IOBCustomOutput")==0){
        // An int output value, read with int.Parse. Overflow or non-numeric text throws.
        this.IOBCustomOutput=int.Parse(val);
      }else
      if(string.Compare(name,"DiagnosticMode")==0){
        this.DiagnosticMode=bool.Parse(val);
      }else
      if(string.Compare(name,"Transceiver1Mode")==0){
        this.Transceiver1Mode=(PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode),val);
      }else
      if(string.Compare(name,"Transceiver2Mode")==0){
        this.Transceiver2Mode=(PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode),val);
      }else
      if(string.Compare(name,"UserPort1Direction")==0){
        this.UserPort1Direction=(PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection),val);
      }else
      if(string.Compare(name,"UserPort2Direction")==0){
        this.UserPort2Direction=(PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection),val);
      }else
      if(string.Compare(name,"LISNType")==0){
        this.LISNType=(PelraRel.Physics.LISNType)Enum.Parse(typeof(PelraRel.Physics.LISNType),val);
      }else
      if(string.Compare(name,"UserPortLine")==0){
        this.UserPortLine=(PelraRel.Physics.UserPortLine)Enum.Parse(typeof(PelraRel.Physics.UserPortLine),val);
      }else
      if(string.Compare(name,"ProtectiveEarthMode")==0){
        this.ProtectiveEarthMode=(PelraRel.Physics.LISNPEarth)Enum.Parse(typeof(PelraRel.Physics.LISNPEarth),val);
      }else
      if(string.Compare(name,"HighPassFilterMode")==0){
        this.HighPassFilterMode=bool.Parse(val);
      }else
      if(string.Compare(name,"FrontEndSetup")==0){
        // The escaped text is handed to IFrontEndSetup.Parse without being unescaped here.
        this.FrontEndSetup=PelraRel.SAPhysics.PowerRanging.IFrontEndSetup.Parse(val);
      }else
      if(string.Compare(name,"SignalPathOptimization")==0){
        // Enum name parse for the signal path mode.
        this.SignalPathOptimization=(PelraRel.Physics.SignalPathOptimizationMode)Enum.Parse(typeof(PelraRel.Physics.SignalPathOptimizationMode),val);
      }else
      if(string.Compare(name,"Trigger3Output")==0){
        this.Trigger3Output=(PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType),val);
      }else
      if(string.Compare(name,"Trigger3OutputPolarity")==0){
        this.Trigger3OutputPolarity=(PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity),val);
      }else
      if(string.Compare(name,"Trigger4Output")==0){
        this.Trigger4Output=(PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType),val);
      }else
      if(string.Compare(name,"Trigger4OutputPolarity")==0){
        this.Trigger4OutputPolarity=(PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity),val);
      }else
      if(string.Compare(name,"SyncRouteConnectedModules")==0){
        // Empty or whitespace means null. Otherwise each comma-separated item must be a valid int.
        if(val.Trim ()==string.Empty){this.SyncRouteConnectedModules=null;}else{
          // Example: "1,2,3" gives three module numbers. "1,,3" throws on the empty middle item,
          // because int.Parse rejects empty text.
          string[] zl=val.Split(new char[]{','});
          if(this.SyncRouteConnectedModules==null ||this.SyncRouteConnectedModules.Length!=zl.Length){
            // A fresh int array starts as zeros until the loop fills it.
            this.SyncRouteConnectedModules=new System.Int32[zl.Length];
          }
          for(int i=0;i<this.SyncRouteConnectedModules.Length;i++){
            // int.Parse tolerates spaces around each number, so "1, 2" also parses. On failure,
            // earlier items of a reused array already hold new values.
            this.SyncRouteConnectedModules[i]=int.Parse(zl[i]);
          }
        }
      }else
      if(string.Compare(name,"TriggerTimeQualificationCriterion")==0){
        this.TriggerTimeQualificationCriterion=(PelraRel.Physics.TriggerTimeQualificationCriteria)Enum.Parse(typeof(PelraRel.Physics.TriggerTimeQualificationCriteria),val);
      }else
      if(string.Compare(name,"TriggerTimeQualifyDuration1")==0){
        this.TriggerTimeQualifyDuration1=double.Parse(val);
      }else
      if(string.Compare(name,"TriggerTimeQualifyDuration2")==0){
        this.TriggerTimeQualifyDuration2=double.Parse(val);
      }else
      if(string.Compare(name,"ChannelFilterMode")==0){
        this.ChannelFilterMode=(PelraRel.Physics.ChannelFilterTapMode)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterTapMode),val);
      }else
      if(string.Compare(name,"IFGainOffset")==0){
        // An int offset, parsed the same way as the other int settings.
        this.IFGainOffset=int.Parse(val);
      }else
      if(string.Compare(name,"PxiTriggerOutputIndex")==0){
        this.PxiTriggerOutputIndex=int.Parse(val);
      }else
      if(string.Compare(name,"PxiTriggerOutput")==0){
        this.PxiTriggerOutput=(PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType),val);
      }else
      if(string.Compare(name,"PxiTriggerOutputPolarity")==0){
        this.PxiTriggerOutputPolarity=(PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity),val);
      }else
      if(string.Compare(name,"SegmentedCapture")==0){
        this.SegmentedCapture=bool.Parse(val);
      }else
      if(string.Compare(name,"SegmentCount")==0){
        // An int count with no check against SegmentedCapture or any range.
        this.SegmentCount=int.Parse(val);
      }else
      if(string.Compare(name,"SegmentPreTrigger")==0){
        this.SegmentPreTrigger=double.Parse(val);
      }else
      if(string.Compare(name,"SegmentPreTriggerPoints")==0){
        this.SegmentPreTriggerPoints=int.Parse(val);
      }else
      if(string.Compare(name,"SegmentPostTrigger")==0){
        this.SegmentPostTrigger=double.Parse(val);
      }else
      if(string.Compare(name,"SegmentPostTriggerPoints")==0){
        this.SegmentPostTriggerPoints=int.Parse(val);
      }else
      if(string.Compare(name,"FixedSegmentLength")==0){
        this.FixedSegmentLength=bool.Parse(val);
      }else
      if(string.Compare(name,"FastSegmentRearm")==0){
        this.FastSegmentRearm=bool.Parse(val);
      }else
      if(string.Compare(name,"SegmentTrigger")==0){
        this.SegmentTrigger=(PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource),val);
      }else
      if(string.Compare(name,"SegmentTriggerLevel")==0){
        this.SegmentTriggerLevel=double.Parse(val);
      }else
      if(string.Compare(name,"SegmentTriggerSlope")==0){
        this.SegmentTriggerSlope=(PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope),val);
      }else
      if(string.Compare(name,"SegmentLength")==0){
        this.SegmentLength=double.Parse(val);
      }else
      if(string.Compare(name,"SegmentLengthPoints")==0){
        // Point-count parse for the segment length.
        this.SegmentLengthPoints=int.Parse(val);
      }else
      if(string.Compare(name,"ImageProtect")==0){
        this.ImageProtect=(PelraRel.Physics.ImageProtectMode)Enum.Parse(typeof(PelraRel.Physics.ImageProtectMode),val);
      }else
      if(string.Compare(name,"SecondInputAttenuation")==0){
        this.SecondInputAttenuation=double.Parse(val);
      }else
      if(string.Compare(name,"SyncRouteGroup")==0){
        this.SyncRouteGroup=(PelraRel.Physics.SyncRouteGroup)Enum.Parse(typeof(PelraRel.Physics.SyncRouteGroup),val);
      }else
      if(string.Compare(name,"LoDithering")==0){
        this.LoDithering=bool.Parse(val);
      }else
      if(string.Compare(name,"ImageShiftType")==0){
        this.ImageShiftType=(PelraRel.Physics.ImageShiftFrequency)Enum.Parse(typeof(PelraRel.Physics.ImageShiftFrequency),val);
      }else
      if(string.Compare(name,"ImageShiftCustom")==0){
        this.ImageShiftCustom=double.Parse(val);
      }else
      if(string.Compare(name,"SegmentTimeout")==0){
        this.SegmentTimeout=double.Parse(val);
      }else
      if(string.Compare(name,"SoftwareFilterSelect")==0){
        this.SoftwareFilterSelect=(PelraRel.Physics.SoftwareFirFilterType)Enum.Parse(typeof(PelraRel.Physics.SoftwareFirFilterType),val);
      }else
      if(string.Compare(name,"TRPortPathSelect")==0){
        this.TRPortPathSelect=(PelraRel.Physics.TRPortPathSelection)Enum.Parse(typeof(PelraRel.Physics.TRPortPathSelection),val);
      }else
      if(string.Compare(name,"DodgeSpurs")==0){
        this.DodgeSpurs=bool.Parse(val);
      }else
      if(string.Compare(name,"SegmentTriggerHysteresis")==0){
        this.SegmentTriggerHysteresis=double.Parse(val);
      }else
      if(string.Compare(name,"RFPresel_Filter_Selection")==0){
        this.RFPresel_Filter_Selection=(PelraRel.Physics.RFPresel_Filter_Selection)Enum.Parse(typeof(PelraRel.Physics.RFPresel_Filter_Selection),val);
      }else
      if(string.Compare(name,"AcquisitionPoints64")==0){
        // long.Parse, so the text may hold counts beyond the int range that AcquisitionPoints
        // cannot store.
        this.AcquisitionPoints64=long.Parse(val);
      }else
      if(string.Compare(name,"UsePortInSharedMemoryMap")==0){
        // bool parse for the shared-memory flag written by ToString.
        this.UsePortInSharedMemoryMap=bool.Parse(val);
      }else
      if(string.Compare(name,"ExternalCombCalibrationCorrections")==0){
        // Empty or whitespace means null. Otherwise each comma-separated item must parse as a
        // Guid.
        if(val.Trim ()==string.Empty){this.ExternalCombCalibrationCorrections=null;}else{
          // Example: two Guids joined with ',' give two items. An empty item, as in a trailing
          // comma, makes Guid.Parse throw.
          string[] gm=val.Split(new char[]{','});
          if(this.ExternalCombCalibrationCorrections==null ||this.ExternalCombCalibrationCorrections.Length!=gm.Length){
            // A fresh Guid array starts with Guid.Empty in every slot until the loop fills it.
            this.ExternalCombCalibrationCorrections=new System.Guid [gm.Length];
          }
          for(int i=0;i<this.ExternalCombCalibrationCorrections.Length;i++){
            // Guid.Parse accepts the default format that ToString writes. On failure, a reused
            // array keeps new values in the slots before the failing one.
            this.ExternalCombCalibrationCorrections[i]=System.Guid.Parse(gm[i]);
          }
        }
      }else
      {
        // Names not handled above go to the base request, which deals with the properties it
        // declares.
        base.ParsePropertyFromString(name,val);
      }
    }//ParsePropertyFromString()
  }//class HardwareFFTRequest
}//namespace PelraRel.SAPhysics.HardwareFFT
