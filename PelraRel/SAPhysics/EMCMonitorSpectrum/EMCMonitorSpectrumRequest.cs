/*
 * Holds the settings of an EMC monitor spectrum request in one EMCMonitorSpectrumParameters object
 * and exposes each setting as a property that reads and writes that object directly. The
 * constructor creates the parameter object, links it to the algorithm and fills the settings with
 * defaults before any property can be used. The event accessors keep no handlers here. Each add or
 * remove is forwarded to the algorithm under a per-request lock, keyed by the parameter object's
 * Guid. ToString writes the settings as name=value lines, ParsePropertyFromString reads one name
 * and value back, and PreviewSettings hands the algorithm a clone of the settings.
 */
using System;
using System.Text;
using System.Threading;

using PelraRel.Physics;
using PelraRel.SAPhysics;

using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
/// <summary>
/// No setting values are kept in fields of this class; every property forwards to
/// PhysicsParameters, so whatever reads, clones or serializes the parameter object sees exactly
/// what was set through these properties. ToString and ParsePropertyFromString override
/// PhysicsRequest members, and any name the parser here does not recognise is handed to the base
/// implementation.
/// </summary>
public class EMCMonitorSpectrumRequest : PhysicsRequest, IEMCMonitorSpectrumRequest10
{
  // EventLock
  protected Object m_eventLock = new Object();

  public bool notifyFlag = false;

  /// <summary>
  /// Exposes the parameters object as the specific type for ease of use in the algorithm code
  /// </summary>
  public EMCMonitorSpectrumParameters PhysicsParameters
  {
    // Uses 'as', so if m_Parameters held some other parameter type this would return null and
    // every property below would throw NullReferenceException. The constructor assigns an
    // EMCMonitorSpectrumParameters before the first access, which is why the property can be used
    // everywhere else without a null check.
    get { return (m_Parameters as EMCMonitorSpectrumParameters); }
  }

  /// <summary>
  /// The base constructor runs first with the algorithm. The parameter object must then be created
  /// before the first PhysicsParameters access, because that property only casts m_Parameters and
  /// would return null until it is assigned.
  /// </summary>
  public EMCMonitorSpectrumRequest(IPhysicsAlgorithm algorithm)
    : base(algorithm)
  {
    m_Parameters = new EMCMonitorSpectrumParameters();
    // Links the new parameter object to the algorithm through the base field m_algorithm rather
    // than through the constructor argument directly.
    m_Parameters.Algorithm = m_algorithm;

    // From here on each setting gets its starting value through the typed PhysicsParameters view;
    // callers change them later through the properties or ParsePropertyFromString. GateHoldOff and
    // UsePortInSharedMemoryMap have no assignment in this list, so they keep whatever value the
    // parameter object starts with, yet both are still written by ToString and accepted by the
    // parser.
    PhysicsParameters.ADCDirect = false;
    PhysicsParameters.ADCDither = ADCDitherMode.Off;
    // AcquisitionPoints is an int and AcquisitionPoints64, set near the end of this list, is a
    // long. They are separate stored values, both starting at 0, and each is written and parsed
    // under its own name.
    PhysicsParameters.AcquisitionPoints = 0;
    PhysicsParameters.AcquisitionTime = 0.001;
    PhysicsParameters.AutoAttenuator = false;
    PhysicsParameters.CenterFrequency = 1e9;
    PhysicsParameters.DataFormat = DataFormat.Double;
    // The data source starts as a noise simulation. DataSourceLocation is still given a file name,
    // which ToString writes verbatim and ParsePropertyFromString reads back unchanged as long as
    // the text is not empty.
    PhysicsParameters.DataSourceLocation = "IQtestData.txt";
    PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Simulation;
    PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
    PhysicsParameters.DCCoupled = false;
    PhysicsParameters.ElecAttBypass = true;
    PhysicsParameters.ElecAttenuation = 0;
    PhysicsParameters.ExternalAtten = 0;
    PhysicsParameters.FilterShape = RBWType.FlatTop;
    PhysicsParameters.FrameTrigOffsetOnce = 0;
    PhysicsParameters.FrameTriggerPeriod = 1e-3;
    PhysicsParameters.FrameTriggerSync = PeriodTrigSyncSource.None;
    PhysicsParameters.IFBW = 1e6;
    PhysicsParameters.IFMixACPFilter = false;
    PhysicsParameters.IFWideMax = false;
    PhysicsParameters.IFGain = 0;
    PhysicsParameters.IFType = IFTypes.AutoIF;
    PhysicsParameters.LOMode = LOMode.SLN;
    PhysicsParameters.MechAttenuation = 0;
    PhysicsParameters.PreFilterBW = 1e7;
    PhysicsParameters.PreFilterEnable = PreFilterEnable.Off;
    PhysicsParameters.PreAmpMode = PreAmpMode.Off;
    PhysicsParameters.PreSelectorOffset = 0;
    PhysicsParameters.RecycleData = OffLowMedHigh.High;
    PhysicsParameters.RFGain = 0;
    PhysicsParameters.SampleTime = 2e-7;
    PhysicsParameters.SignalInput = SignalInput.FpMainRf;
    PhysicsParameters.TimeCorrections = OnOff.Auto;
    PhysicsParameters.TriggerDelay = 0;
    PhysicsParameters.TriggerDelayPoints = 0;
    PhysicsParameters.TriggerGlitchMaskHigh = 0;
    PhysicsParameters.TriggerGlitchMaskLow = 0;
    PhysicsParameters.TriggerHoldoff = 0;
    PhysicsParameters.TriggerLevel = -6;
    PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
    PhysicsParameters.TriggerSource = TriggerSource.Free;
    PhysicsParameters.TriggerTimeout = 1.0;
    PhysicsParameters.Trigger1Output = TriggerOutType.Off;
    PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
    PhysicsParameters.Trigger2Output = TriggerOutType.Off;
    PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
    PhysicsParameters.UsePreSelector = true;
    PhysicsParameters.VideoDecimation = 1;
    PhysicsParameters.VideoDecimationMode = AutoManual.Manual;
    PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
    PhysicsParameters.ExternalReferenceFrequency = 10e6;
    PhysicsParameters.IQAccuracyMode = true;
    PhysicsParameters.FFTSize = 128;
    PhysicsParameters.RBW = 120e3;
    PhysicsParameters.PercentOverlap = 87.5;
    PhysicsParameters.NumberOfBinsPerRBW = 2;
    // All four DetectorMode values start as Peak while NumDetectors starts at 1. Each DetectorMode
    // is stored, written and parsed independently of NumDetectors, so changing the count does not
    // touch any mode.
    PhysicsParameters.DetectorMode1 = EMIDetector.Peak;
    PhysicsParameters.DetectorMode2 = EMIDetector.Peak;
    PhysicsParameters.DetectorMode3 = EMIDetector.Peak;
    PhysicsParameters.DetectorMode4 = EMIDetector.Peak;
    PhysicsParameters.NumDetectors = 1;
    PhysicsParameters.DwellTime = 50e-3;
    PhysicsParameters.AvailableIFBW = 10e6;
    PhysicsParameters.NoiseCorrectionOn = false;
    PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0;
    PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0;
    // Starts as an empty array, not null. ToString writes an empty array and null the same way, as
    // 'HWAccListIQConfig=' with nothing after it, and ParsePropertyFromString turns that empty
    // text into null, so after a text round trip this setting is null.
    PhysicsParameters.HWAccListIQConfig = new HWAccListIQInfo[0];
    PhysicsParameters.GateHoldOffMode = GateHoldOffMode.Auto;
    PhysicsParameters.GateRecoveryMode = GateRecoveryMode.Auto;
    PhysicsParameters.GateRecovery = 0;
    PhysicsParameters.GateDelay = 0;
    PhysicsParameters.GateDuration = 0;
    PhysicsParameters.GateLevel = 5;
    PhysicsParameters.GateMethod = GateMethod.None;
    PhysicsParameters.GateSlope = GateSlope.Positive;
    PhysicsParameters.GateSource = GateSource.ExtRear;
    PhysicsParameters.GateType = GateType.Edge;
    PhysicsParameters.ChannelFilterAlpha = 0.2;
    PhysicsParameters.ChannelFilterBandwidth = 0.8;
    PhysicsParameters.ChannelFilterDelay = 0;
    PhysicsParameters.ChannelFilterTapCount = 256;
    PhysicsParameters.ChannelFilterShape = ChannelFilterShapeEnum.None;
    // A zero-filled array whose length, 256, equals ChannelFilterTapCount. The two are separate
    // settings: ParsePropertyFromString sizes ChannelFilterTaps to the number of comma-separated
    // values it receives and leaves ChannelFilterTapCount as it was.
    PhysicsParameters.ChannelFilterTaps = new double[256];
    PhysicsParameters.ForceFrameTrigSync = false;
    // ResourceHandle and CaptureID start as Guid.Empty. ToString writes a Guid in its standard
    // hyphenated form, which new Guid(string) accepts again when the value is parsed.
    PhysicsParameters.ResourceHandle = Guid.Empty;
	  PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
    PhysicsParameters.ArbIFOutFreq = 70e6;
    PhysicsParameters.SetupOnly = false;
    PhysicsParameters.EnableAuxTriggerDelay = true;
    PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
    PhysicsParameters.LowBandSwitchBypass = false;
    PhysicsParameters.MechanicalAttenuatorBypass = false;
    PhysicsParameters.CaptureID = Guid.Empty;
    // CaptureName starts as an empty string, which ToString writes as 'CaptureName=' and
    // ParsePropertyFromString reads back as null rather than as an empty string.
    PhysicsParameters.CaptureName = "";
    PhysicsParameters.DeepCapture = false;
    PhysicsParameters.ArbitrarySampleRate = false;
    PhysicsParameters.RelativeWBBurstTrigger = false;
    PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = .1;
    PhysicsParameters.YtfLowNoise = false;
    PhysicsParameters.AccumulationMode = AccumulationModeEnum.Off;
    PhysicsParameters.AccumulationCount = 1;
    PhysicsParameters.AccumulationPeriod = 1;
    PhysicsParameters.CaptureBitPacking = CaptureBitPackingEnum.None;
    // DataMarshallingObject and HardbopControl have no line in ToString and no branch in this
    // class's parser, so the text form neither carries nor restores them; after rebuilding a
    // request from text they hold the values set in this constructor.
    PhysicsParameters.DataMarshallingObject = new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject();
    PhysicsParameters.HardbopControl = null;
    PhysicsParameters.GateGlitchMaskHigh = 0;
    PhysicsParameters.GateGlitchMaskLow = 0;
    PhysicsParameters.UseRFPreselector = false;
    PhysicsParameters.RFPresel_BandLock = RFPresel_BandLockEnum.None;
    PhysicsParameters.RFPresel_CalPath = RFPresel_CalPathEnum.Off;
    PhysicsParameters.RFPresel_FilterTuningFrequency = 50e6;
    PhysicsParameters.RFPresel_DDSFrequency = 30e6;
    // MixerSetup starts as a new object rather than null, so ToString takes its escaped branch.
    // FrequencyMaskTriggerSetup and FrontEndSetup start as null and are written with an empty
    // value.
    PhysicsParameters.MixerSetup = new PelraRel.SAPhysics.ExternalMixing.MixerSetup();
    PhysicsParameters.UseExternalSwitchBox = false;
    PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
    PhysicsParameters.ExternalRxPreampOn = false;
    // ExtAmpCorIDs starts as null, which ToString writes as 'ExtAmpCorIDs=' and
    // ParsePropertyFromString maps back to null.
    PhysicsParameters.ExtAmpCorIDs = null;
    PhysicsParameters.ExtendIfFlatness = false;
    PhysicsParameters.SyncRoute = SyncConfig.None;
    // Starts as null, but parsing the empty value written for null does not give null back. The
    // FrequencyMaskTriggerSetup branch always creates a new object first and only fills properties
    // from tokens that match its pattern, so an empty value yields a default-constructed setup.
    PhysicsParameters.FrequencyMaskTriggerSetup = null;
    PhysicsParameters.VarPreampGain = 0.0;
    PhysicsParameters.FeElectAttenuation = 0;
    PhysicsParameters.AutoFeGainMode = false;
    PhysicsParameters.AutoFeGain = -10;
    PhysicsParameters.ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
    PhysicsParameters.CustomUserPortEnabled = false;
    PhysicsParameters.IOBCustomOutput = 255;
    PhysicsParameters.DiagnosticMode = false;
    PhysicsParameters.Transceiver1Mode = LISNTransceiverMode.Normal;
    PhysicsParameters.Transceiver2Mode = LISNTransceiverMode.Normal;
    PhysicsParameters.UserPort1Direction = LISNUserPortDirection.Output;
    PhysicsParameters.UserPort2Direction = LISNUserPortDirection.Output;
    PhysicsParameters.LISNType = LISNType.OFF;
    PhysicsParameters.UserPortLine = UserPortLine.Off;
    PhysicsParameters.ProtectiveEarthMode = LISNPEarth.GRO;
    PhysicsParameters.HighPassFilterMode = false;
    PhysicsParameters.FrontEndSetup = null;
    PhysicsParameters.SignalPathOptimization = SignalPathOptimizationMode.Auto;
    PhysicsParameters.Trigger3Output = TriggerOutType.Off;
    PhysicsParameters.Trigger3OutputPolarity = TriggerOutPolarity.Positive;
    PhysicsParameters.Trigger4Output = TriggerOutType.Off;
    PhysicsParameters.Trigger4OutputPolarity = TriggerOutPolarity.Positive;
    PhysicsParameters.SyncRouteConnectedModules = null;
    PhysicsParameters.TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None;
    PhysicsParameters.TriggerTimeQualifyDuration1 = 0;
    PhysicsParameters.TriggerTimeQualifyDuration2 = 0;
    PhysicsParameters.ChannelFilterMode = ChannelFilterTapMode.Real;
    PhysicsParameters.IFGainOffset = 0;
    PhysicsParameters.PxiTriggerOutputIndex = 0;
    PhysicsParameters.PxiTriggerOutput = TriggerOutType.Off;
    PhysicsParameters.PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;
    PhysicsParameters.SegmentedCapture = false;
    PhysicsParameters.SegmentCount = 0;
    PhysicsParameters.SegmentPreTrigger = 0;
    PhysicsParameters.SegmentPreTriggerPoints = 0;
    PhysicsParameters.SegmentPostTrigger = 0;
    PhysicsParameters.SegmentPostTriggerPoints = 0;
    PhysicsParameters.FixedSegmentLength = false;
    PhysicsParameters.FastSegmentRearm = false;
    PhysicsParameters.SegmentTrigger = TriggerSource.Video;
    PhysicsParameters.SegmentTriggerLevel = -40;
    PhysicsParameters.SegmentTriggerSlope = TriggerSlope.Positive;
    PhysicsParameters.SegmentLength = 0;
    PhysicsParameters.SegmentLengthPoints = 0;
    PhysicsParameters.ImageProtect = ImageProtectMode.Off;
    PhysicsParameters.SecondInputAttenuation = 20;
    PhysicsParameters.SyncRouteGroup = SyncRouteGroup.None;
    PhysicsParameters.LoDithering = false;
    PhysicsParameters.ImageShiftType = ImageShiftFrequency.None;
    PhysicsParameters.ImageShiftCustom = 0.0;
    PhysicsParameters.SegmentTimeout = -1.0;
    PhysicsParameters.SoftwareFilterSelect = SoftwareFirFilterType.None;
    PhysicsParameters.TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
    PhysicsParameters.DodgeSpurs = false;
    PhysicsParameters.SegmentTriggerHysteresis = -1.0;
    PhysicsParameters.RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
    PhysicsParameters.AcquisitionPoints64 = 0;
    // ExternalCombCalibrationCorrections starts as null. Like the other arrays, null is written as
    // an empty value and parsed back to null.
    PhysicsParameters.ExternalCombCalibrationCorrections = null;
    PhysicsParameters.UseMeterBinIndex = false;
    PhysicsParameters.MeterBinIndex = 64;
    PhysicsParameters.NumIterations = 1;
    PhysicsParameters.DemodEnabled = true;
    PhysicsParameters.MeterMeasCount = -1;

    // Created last because it reads PhysicsParameters.Guid, which only exists once the parameter
    // object has been assigned above. The same Guid also keys every event handler registration
    // made through the accessors below.
    m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
  }

  #region IEMCMonitorSpectrumRequest Members

  /// <summary>
  /// Every property from here on has no logic of its own. The getter and setter go straight to the
  /// matching member of PhysicsParameters, so a value set here is what PreviewSettings clones and
  /// what ToString reports. Any checks or conversions happen, if at all, in the parameter class.
  /// </summary>
  public bool ADCDirect
  {
    get { return PhysicsParameters.ADCDirect; }
    set { PhysicsParameters.ADCDirect = value; }
  }

  /// <summary>
  /// Enum settings like this one are written as their member name and read back with
  /// Enum.Parse(Type, string), which is case-sensitive. An unknown name throws ArgumentException. A
  /// numeric string is also accepted and stored even when no member has that value.
  /// </summary>
  public ADCDitherMode ADCDither
  {
    get { return PhysicsParameters.ADCDither; }
    set { PhysicsParameters.ADCDither = value; }
  }

  /// <summary>
  /// Integer settings like this one are read with int.Parse in the current culture. Non-numeric
  /// text throws FormatException and text outside the Int32 range throws OverflowException; either
  /// way the exception leaves the previous value in place.
  /// </summary>
  public int AcquisitionPoints
  {
    get { return PhysicsParameters.AcquisitionPoints; }
    set { PhysicsParameters.AcquisitionPoints = value; }
  }

  /// <summary>
  /// Double settings like this one are written with the default double.ToString and read with
  /// double.Parse, both using the current culture. Text written under one decimal separator may
  /// fail or be misread under another; only ChannelFilterTaps is written and read with the
  /// invariant culture.
  /// </summary>
  public double AcquisitionTime
  {
    get { return PhysicsParameters.AcquisitionTime; }
    set { PhysicsParameters.AcquisitionTime = value; }
  }

  /// <summary>
  /// Boolean settings like this one are written as True or False. bool.Parse accepts those words in
  /// any letter case, ignores surrounding whitespace, and throws FormatException for anything else,
  /// including 0 or 1.
  /// </summary>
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

  /// <summary>
  /// Fully qualified here and in the parser, which calls Enum.Parse against this same
  /// IQPairs.DataFormat type, so the member name ToString writes is the one the parser looks up.
  /// </summary>
  public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat
  {
    get { return PhysicsParameters.DataFormat; }
    set { PhysicsParameters.DataFormat = value; }
  }

  /// <summary>
  /// The Category attributes from System.ComponentModel only group properties under headings in
  /// property browsers such as PropertyGrid. They do not affect storage, ToString or parsing.
  /// </summary>
  [System.ComponentModel.Category("DataSource")]
  public string DataSourceLocation
  {
    // May return null even though the constructor sets a file name, because
    // ParsePropertyFromString stores null when it receives an empty value for this setting.
    get { return PhysicsParameters.DataSourceLocation; }
    set { PhysicsParameters.DataSourceLocation = value; }
  }

  [System.ComponentModel.Category("DataSource")]
  public DataSource.LocationType DataSourceLocationType
  {
    get { return PhysicsParameters.DataSourceLocationType; }
    set { PhysicsParameters.DataSourceLocationType = value; }
  }

  [System.ComponentModel.Category("DataSource")]
  public DataSource.SimulationType DataSourceSimulationType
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
    get
    {
      return PhysicsParameters.ElecAttBypass;
    }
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

  public RBWType FilterShape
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

  public PeriodTrigSyncSource FrameTriggerSync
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
    get
    {
      return PhysicsParameters.IFMixACPFilter;
    }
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

  public IFTypes IFType
  {
    get { return PhysicsParameters.IFType; }
    set { PhysicsParameters.IFType = value; }
  }

  public LOMode LOMode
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

  public PreAmpMode PreAmpMode
  {
    get { return PhysicsParameters.PreAmpMode; }
    set { PhysicsParameters.PreAmpMode = value; }
  }

  public double PreSelectorOffset
  {
    get { return PhysicsParameters.PreSelectorOffset; }
    set { PhysicsParameters.PreSelectorOffset = value; }
  }

  public OffLowMedHigh RecycleData
  {
    get { return PhysicsParameters.RecycleData; }
    set { PhysicsParameters.RecycleData = value; }
  }

  public double RFGain
  {
    get { return PhysicsParameters.RFGain; }
    set { PhysicsParameters.RFGain = value; }
  }

  /// <summary>
  /// Small values are written in exponent form: the default 2e-7 appears as 'SampleTime=2E-07'.
  /// double.Parse accepts that form with its default number styles, so the value reads back
  /// unchanged.
  /// </summary>
  public double SampleTime
  {
    get { return PhysicsParameters.SampleTime; }
    set { PhysicsParameters.SampleTime = value; }
  }

  public SignalInput SignalInput
  {
    get { return PhysicsParameters.SignalInput; }
    set { PhysicsParameters.SignalInput = value; }
  }

  public OnOff TimeCorrections
  {
    get { return PhysicsParameters.TimeCorrections; }
    set { PhysicsParameters.TimeCorrections = value; }
  }

  public double TriggerDelay
  {
    get { return PhysicsParameters.TriggerDelay; }
    set { PhysicsParameters.TriggerDelay = value; }
  }

  public int TriggerDelayPoints
  {
    get { return PhysicsParameters.TriggerDelayPoints; }
    set { PhysicsParameters.TriggerDelayPoints = value; }
  }

  public double TriggerGlitchMaskHigh
  {
    get
    {
      return PhysicsParameters.TriggerGlitchMaskHigh;
    }
    set { PhysicsParameters.TriggerGlitchMaskHigh = value; }
  }

  public double TriggerGlitchMaskLow
  {
    get
    {
      return PhysicsParameters.TriggerGlitchMaskLow;
    }
    set { PhysicsParameters.TriggerGlitchMaskLow = value; }
  }

  public double TriggerHoldoff
  {
    get
    {
      return PhysicsParameters.TriggerHoldoff;
    }
    set { PhysicsParameters.TriggerHoldoff = value; }
  }

  public double TriggerLevel
  {
    get { return PhysicsParameters.TriggerLevel; }
    set { PhysicsParameters.TriggerLevel = value; }
  }

  public TriggerSlope TriggerSlope
  {
    get { return PhysicsParameters.TriggerSlope; }
    set { PhysicsParameters.TriggerSlope = value; }
  }

  public TriggerSource TriggerSource
  {
    get { return PhysicsParameters.TriggerSource; }
    set { PhysicsParameters.TriggerSource = value; }
  }

  public double TriggerTimeout
  {
    get { return PhysicsParameters.TriggerTimeout; }
    set { PhysicsParameters.TriggerTimeout = value; }
  }

  public TriggerOutType Trigger1Output
  {
    get { return PhysicsParameters.Trigger1Output; }
    set { PhysicsParameters.Trigger1Output = value; }
  }

  public TriggerOutPolarity Trigger1OutputPolarity
  {
    get
    {
      return PhysicsParameters.Trigger1OutputPolarity;
    }
    set { PhysicsParameters.Trigger1OutputPolarity = value; }
  }

  public TriggerOutType Trigger2Output
  {
    get { return PhysicsParameters.Trigger2Output; }
    set { PhysicsParameters.Trigger2Output = value; }
  }

  public TriggerOutPolarity Trigger2OutputPolarity
  {
    get
    {
      return PhysicsParameters.Trigger2OutputPolarity;
    }
    set { PhysicsParameters.Trigger2OutputPolarity = value; }
  }

  public bool UsePreSelector
  {
    get { return PhysicsParameters.UsePreSelector; }
    set { PhysicsParameters.UsePreSelector = value; }
  }

  public int VideoDecimation
  {
    get { return PhysicsParameters.VideoDecimation; }
    set { PhysicsParameters.VideoDecimation = value; }
  }

  public AutoManual VideoDecimationMode
  {
    get { return PhysicsParameters.VideoDecimationMode; }
    set { PhysicsParameters.VideoDecimationMode = value; }
  }

  public FrequencyReferenceType FrequencyReferenceSource
  {
    get
    {
      return PhysicsParameters.FrequencyReferenceSource;
    }
    set { PhysicsParameters.FrequencyReferenceSource = value; }
  }

  public double ExternalReferenceFrequency
  {
    get
    {
      return PhysicsParameters.ExternalReferenceFrequency;
    }
    set { PhysicsParameters.ExternalReferenceFrequency = value; }
  }

  public bool IQAccuracyMode
  {
    get { return PhysicsParameters.IQAccuracyMode; }
    set { PhysicsParameters.IQAccuracyMode = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public int FFTSize
  {
    get
    {
      return PhysicsParameters.FFTSize;
    }
    set { PhysicsParameters.FFTSize = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public double RBW
  {
    get
    {
      return PhysicsParameters.RBW;
    }
    set { PhysicsParameters.RBW = value; }
  }

  /// <summary>
  /// A worked case of the culture rule: the default 87.5 is written as '87.5' under a culture with
  /// a '.' decimal separator and as '87,5' under one with ','. double.Parse must run under the same
  /// kind of culture to read it back.
  /// </summary>
  [System.ComponentModel.Category("TimeDomain")]
  public double PercentOverlap
  {
    get
    {
      return PhysicsParameters.PercentOverlap;
    }
    set { PhysicsParameters.PercentOverlap = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public int NumberOfBinsPerRBW
  {
    get
    {
      return PhysicsParameters.NumberOfBinsPerRBW;
    }
    set { PhysicsParameters.NumberOfBinsPerRBW = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public EMIDetector DetectorMode1
  {
    get
    {
      return PhysicsParameters.DetectorMode1;
    }
    set { PhysicsParameters.DetectorMode1 = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public EMIDetector DetectorMode2
  {
    get
    {
      return PhysicsParameters.DetectorMode2;
    }
    set { PhysicsParameters.DetectorMode2 = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public EMIDetector DetectorMode3
  {
    get
    {
      return PhysicsParameters.DetectorMode3;
    }
    set { PhysicsParameters.DetectorMode3 = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public EMIDetector DetectorMode4
  {
    get
    {
      return PhysicsParameters.DetectorMode4;
    }
    set { PhysicsParameters.DetectorMode4 = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public int NumDetectors
  {
    get { return PhysicsParameters.NumDetectors; }
    set { PhysicsParameters.NumDetectors = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public double DwellTime
  {
    get { return PhysicsParameters.DwellTime; }
    set { PhysicsParameters.DwellTime = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public double AvailableIFBW
  {
    get { return PhysicsParameters.AvailableIFBW; }
    set { PhysicsParameters.AvailableIFBW = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public bool NoiseCorrectionOn
  {
    get { return PhysicsParameters.NoiseCorrectionOn; }
    set { PhysicsParameters.NoiseCorrectionOn = value; }
  }

  public double FrameTrigSyncGlitchMaskHigh
  {
    get
    {
      return PhysicsParameters.FrameTrigSyncGlitchMaskHigh;
    }
    set { PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value; }
  }

  public double FrameTrigSyncGlitchMaskLow
  {
    get
    {
      return PhysicsParameters.FrameTrigSyncGlitchMaskLow;
    }
    set { PhysicsParameters.FrameTrigSyncGlitchMaskLow = value; }
  }

  /// <summary>
  /// Elements are written through the string conversion of each HWAccListIQInfo and read back one
  /// by one with HWAccListIQInfo.Parse. Because the list is comma-separated, element text must not
  /// itself contain a comma.
  /// </summary>
  public HWAccListIQInfo[] HWAccListIQConfig
  {
    get
    {
      return PhysicsParameters.HWAccListIQConfig;
    }
    set { PhysicsParameters.HWAccListIQConfig = value; }
  }

  public GateHoldOffMode GateHoldOffMode
  {
    get
    {
      return PhysicsParameters.GateHoldOffMode;
    }
    set { PhysicsParameters.GateHoldOffMode = value; }
  }

  /// <summary>
  /// Has no assignment in the constructor, so until it is set it holds the parameter object's own
  /// initial value. It is still written by ToString and parsed with double.Parse like the other
  /// gate timings.
  /// </summary>
  public double GateHoldOff
  {
    get
    {
      return PhysicsParameters.GateHoldOff;
    }
    set { PhysicsParameters.GateHoldOff = value; }
  }

  public GateRecoveryMode GateRecoveryMode
  {
    get
    {
      return PhysicsParameters.GateRecoveryMode;
    }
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

  public GateMethod GateMethod
  {
    get { return PhysicsParameters.GateMethod; }
    set { PhysicsParameters.GateMethod = value; }
  }

  public GateSlope GateSlope
  {
    get { return PhysicsParameters.GateSlope; }
    set { PhysicsParameters.GateSlope = value; }
  }

  public GateSource GateSource
  {
    get { return PhysicsParameters.GateSource; }
    set { PhysicsParameters.GateSource = value; }
  }

  public GateType GateType
  {
    get { return PhysicsParameters.GateType; }
    set { PhysicsParameters.GateType = value; }
  }

  public double ChannelFilterAlpha
  {
    get
    {
      return PhysicsParameters.ChannelFilterAlpha;
    }
    set { PhysicsParameters.ChannelFilterAlpha = value; }
  }

  public double ChannelFilterBandwidth
  {
    get
    {
      return PhysicsParameters.ChannelFilterBandwidth;
    }
    set { PhysicsParameters.ChannelFilterBandwidth = value; }
  }

  public double ChannelFilterDelay
  {
    get
    {
      return PhysicsParameters.ChannelFilterDelay;
    }
    set { PhysicsParameters.ChannelFilterDelay = value; }
  }

  public int ChannelFilterTapCount
  {
    get
    {
      return PhysicsParameters.ChannelFilterTapCount;
    }
    set { PhysicsParameters.ChannelFilterTapCount = value; }
  }

  public ChannelFilterShapeEnum ChannelFilterShape
  {
    get
    {
      return PhysicsParameters.ChannelFilterShape;
    }
    set { PhysicsParameters.ChannelFilterShape = value; }
  }

  /// <summary>
  /// ParsePropertyFromString writes parsed taps into the array this getter returns when its length
  /// already matches the number of values, and assigns a new array through the setter otherwise.
  /// </summary>
  public double[] ChannelFilterTaps
  {
    get
    {
      return PhysicsParameters.ChannelFilterTaps;
    }
    set { PhysicsParameters.ChannelFilterTaps = value; }
  }

  public bool ForceFrameTrigSync
  {
    get
    {
      return PhysicsParameters.ForceFrameTrigSync;
    }
    set { PhysicsParameters.ForceFrameTrigSync = value; }
  }

  /// <summary>
  /// Parsed with new Guid(string): malformed text throws FormatException and null throws
  /// ArgumentNullException, leaving the old handle.
  /// </summary>
  public Guid ResourceHandle
  {
    get { return PhysicsParameters.ResourceHandle; }
    set { PhysicsParameters.ResourceHandle = value; }
  }

  [System.ComponentModel.Category("Aux IF Out")]
  public AuxIFOutType AuxIFOutType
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

  public bool SetupOnly
  {
    get
    {
      return PhysicsParameters.SetupOnly;
    }
    set { PhysicsParameters.SetupOnly = value; }
  }

  public bool EnableAuxTriggerDelay
  {
    get
    {
      return PhysicsParameters.EnableAuxTriggerDelay;
    }
    set { PhysicsParameters.EnableAuxTriggerDelay = value; }
  }

  public ExternalReferenceLockBWType ExternalReferenceLockBWType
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
    get
    {
      return PhysicsParameters.MechanicalAttenuatorBypass;
    }
    set { PhysicsParameters.MechanicalAttenuatorBypass = value; }
  }

  [System.ComponentModel.Category("DeepCapture")]
  public Guid CaptureID
  {
    get
    {
      return PhysicsParameters.CaptureID;
    }
    set { PhysicsParameters.CaptureID = value; }
  }

  [System.ComponentModel.Category("DeepCapture")]
  public string CaptureName
  {
    get
    {
      return PhysicsParameters.CaptureName;
    }
    set { PhysicsParameters.CaptureName = value; }
  }

  [System.ComponentModel.Category("DeepCapture")]
  public bool DeepCapture
  {
    get
    {
      return PhysicsParameters.DeepCapture;
    }
    set { PhysicsParameters.DeepCapture = value; }
  }

  public bool ArbitrarySampleRate
  {
    get
    {
      return PhysicsParameters.ArbitrarySampleRate;
    }
    set { PhysicsParameters.ArbitrarySampleRate = value; }
  }

  public bool RelativeWBBurstTrigger
  {
    get
    {
      return PhysicsParameters.RelativeWBBurstTrigger;
    }
    set { PhysicsParameters.RelativeWBBurstTrigger = value; }
  }

  public double RelativeWBBurstTriggerPeakHoldTime
  {
    get
    {
      return PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime;
    }
    set { PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value; }
  }

  public bool YtfLowNoise
  {
    get { return PhysicsParameters.YtfLowNoise; }
    set { PhysicsParameters.YtfLowNoise = value; }
  }

  public AccumulationModeEnum AccumulationMode
  {
    get
    {
      return PhysicsParameters.AccumulationMode;
    }
    set { PhysicsParameters.AccumulationMode = value; }
  }

  public int AccumulationCount
  {
    get
    {
      return PhysicsParameters.AccumulationCount;
    }
    set { PhysicsParameters.AccumulationCount = value; }
  }

  public int AccumulationPeriod
  {
    get
    {
      return PhysicsParameters.AccumulationPeriod;
    }
    set { PhysicsParameters.AccumulationPeriod = value; }
  }

  public CaptureBitPackingEnum CaptureBitPacking
  {
    get
    {
      return PhysicsParameters.CaptureBitPacking;
    }
    set { PhysicsParameters.CaptureBitPacking = value; }
  }

  public PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
  {
    get
    {
      return PhysicsParameters.DataMarshallingObject;
    }
    set { PhysicsParameters.DataMarshallingObject = value; }
  }

  [System.ComponentModel.Category("Hardbop")]
  public PelraRel.SAPhysics.IQPairs.FeldsparHardbopControl HardbopControl
  {
    get
    {
      return PhysicsParameters.HardbopControl;
    }
    set { PhysicsParameters.HardbopControl = value; }
  }

  public double GateGlitchMaskHigh
  {
    get
    {
      return PhysicsParameters.GateGlitchMaskHigh;
    }
    set { PhysicsParameters.GateGlitchMaskHigh = value; }
  }

  public double GateGlitchMaskLow
  {
    get
    {
      return PhysicsParameters.GateGlitchMaskLow;
    }
    set { PhysicsParameters.GateGlitchMaskLow = value; }
  }

  [System.ComponentModel.Category("RF Preselector")]
  public bool UseRFPreselector
  {
    get
    {
      return PhysicsParameters.UseRFPreselector;
    }
    set { PhysicsParameters.UseRFPreselector = value; }
  }

  [System.ComponentModel.Category("RF Preselector")]
  public RFPresel_BandLockEnum RFPresel_BandLock
  {
    get
    {
      return PhysicsParameters.RFPresel_BandLock;
    }
    set { PhysicsParameters.RFPresel_BandLock = value; }
  }

  [System.ComponentModel.Category("RF Preselector")]
  public RFPresel_CalPathEnum RFPresel_CalPath
  {
    get
    {
      return PhysicsParameters.RFPresel_CalPath;
    }
    set { PhysicsParameters.RFPresel_CalPath = value; }
  }

  [System.ComponentModel.Category("RF Preselector")]
  public double RFPresel_FilterTuningFrequency
  {
    get
    {
      return PhysicsParameters.RFPresel_FilterTuningFrequency;
    }
    set { PhysicsParameters.RFPresel_FilterTuningFrequency = value; }
  }

  [System.ComponentModel.Category("RF Preselector")]
  public double RFPresel_DDSFrequency
  {
    get
    {
      return PhysicsParameters.RFPresel_DDSFrequency;
    }
    set { PhysicsParameters.RFPresel_DDSFrequency = value; }
  }

  /// <summary>
  /// Written by ToString as its own text with '=', line breaks and ',' escaped. The parser hands
  /// the whole escaped value to MixerSetup.Parse; unlike FrequencyMaskTriggerSetup, no unescaping
  /// is done in this class.
  /// </summary>
  [System.ComponentModel.Category("ExternalMixing")]
  public PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup
  {
    get { return PhysicsParameters.MixerSetup; }
    set { PhysicsParameters.MixerSetup = value; }
  }

  [System.ComponentModel.Category("ExternalSwitchBox")]
  public bool UseExternalSwitchBox
  {
    get
    {
      return PhysicsParameters.UseExternalSwitchBox;
    }
    set { PhysicsParameters.UseExternalSwitchBox = value; }
  }

  [System.ComponentModel.Category("ExternalSwitchBox")]
  public ExternalSignalInput ExternalRxInSwitch
  {
    get { return PhysicsParameters.ExternalRxInSwitch; }
    set { PhysicsParameters.ExternalRxInSwitch = value; }
  }

  [System.ComponentModel.Category("ExternalSwitchBox")]
  public bool ExternalRxPreampOn
  {
    get
    {
      return PhysicsParameters.ExternalRxPreampOn;
    }
    set { PhysicsParameters.ExternalRxPreampOn = value; }
  }

  /// <summary>
  /// Each ID is written as it is between commas, so an ID containing a comma would come back split
  /// into two entries. Empty IDs come back as null entries.
  /// </summary>
  [System.ComponentModel.Category("ExternalAmpCor")]
  public string[] ExtAmpCorIDs
  {
    get { return PhysicsParameters.ExtAmpCorIDs; }
    set { PhysicsParameters.ExtAmpCorIDs = value; }
  }

  public bool ExtendIfFlatness
  {
    get
    {
      return PhysicsParameters.ExtendIfFlatness;
    }
    set { PhysicsParameters.ExtendIfFlatness = value; }
  }

  public SyncConfig SyncRoute
  {
    get
    {
      return PhysicsParameters.SyncRoute;
    }
    set { PhysicsParameters.SyncRoute = value; }
  }

  /// <summary>
  /// The only nested object whose escaped text is taken apart in this class. The parser splits it
  /// at '|', separates each name and value at '&amp;', turns '%' back into ',' and feeds each pair
  /// to the setup's own ParsePropertyFromString.
  /// </summary>
  public PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
  {
    get
    {
      return PhysicsParameters.FrequencyMaskTriggerSetup;
    }
    set { PhysicsParameters.FrequencyMaskTriggerSetup = value; }
  }

  public double VarPreampGain
  {
    get
    {
      return PhysicsParameters.VarPreampGain;
    }
    set { PhysicsParameters.VarPreampGain = value; }
  }

  public double FeElectAttenuation
  {
    get
    {
      return PhysicsParameters.FeElectAttenuation;
    }
    set { PhysicsParameters.FeElectAttenuation = value; }
  }

  public bool AutoFeGainMode
  {
    get
    {
      return PhysicsParameters.AutoFeGainMode;
    }
    set { PhysicsParameters.AutoFeGainMode = value; }
  }

  public double AutoFeGain
  {
    get { return PhysicsParameters.AutoFeGain; }
    set { PhysicsParameters.AutoFeGain = value; }
  }

  [System.ComponentModel.Category("ExternalSwitchBox")]
  public ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
  {
    get
    {
      return PhysicsParameters.ExternalRxPreampLevel;
    }
    set { PhysicsParameters.ExternalRxPreampLevel = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public bool CustomUserPortEnabled
  {
    get
    {
      return PhysicsParameters.CustomUserPortEnabled;
    }
    set { PhysicsParameters.CustomUserPortEnabled = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public int IOBCustomOutput
  {
    get
    {
      return PhysicsParameters.IOBCustomOutput;
    }
    set { PhysicsParameters.IOBCustomOutput = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public bool DiagnosticMode
  {
    get { return PhysicsParameters.DiagnosticMode; }
    set { PhysicsParameters.DiagnosticMode = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public LISNTransceiverMode Transceiver1Mode
  {
    get
    {
      return PhysicsParameters.Transceiver1Mode;
    }
    set { PhysicsParameters.Transceiver1Mode = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public LISNTransceiverMode Transceiver2Mode
  {
    get
    {
      return PhysicsParameters.Transceiver2Mode;
    }
    set { PhysicsParameters.Transceiver2Mode = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public LISNUserPortDirection UserPort1Direction
  {
    get
    {
      return PhysicsParameters.UserPort1Direction;
    }
    set { PhysicsParameters.UserPort1Direction = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public LISNUserPortDirection UserPort2Direction
  {
    get
    {
      return PhysicsParameters.UserPort2Direction;
    }
    set { PhysicsParameters.UserPort2Direction = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public LISNType LISNType
  {
    get
    {
      return PhysicsParameters.LISNType;
    }
    set { PhysicsParameters.LISNType = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public UserPortLine UserPortLine
  {
    get
    {
      return PhysicsParameters.UserPortLine;
    }
    set { PhysicsParameters.UserPortLine = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public LISNPEarth ProtectiveEarthMode
  {
    get
    {
      return PhysicsParameters.ProtectiveEarthMode;
    }
    set { PhysicsParameters.ProtectiveEarthMode = value; }
  }

  [System.ComponentModel.Category("RF Presel IOB")]
  public bool HighPassFilterMode
  {
    get
    {
      return PhysicsParameters.HighPassFilterMode;
    }
    set { PhysicsParameters.HighPassFilterMode = value; }
  }

  /// <summary>
  /// Declared as the IFrontEndSetup type. The parser calls a static Parse through that type name
  /// with the whole escaped value, the same way MixerSetup is handled.
  /// </summary>
  [System.ComponentModel.Category("Front End Ranging")]
  public PelraRel.SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
  {
    get
    {
      return PhysicsParameters.FrontEndSetup;
    }
    set { PhysicsParameters.FrontEndSetup = value; }
  }

  public SignalPathOptimizationMode SignalPathOptimization
  {
    get
    {
      return PhysicsParameters.SignalPathOptimization;
    }
    set { PhysicsParameters.SignalPathOptimization = value; }
  }

  public TriggerOutType Trigger3Output
  {
    get { return PhysicsParameters.Trigger3Output; }
    set { PhysicsParameters.Trigger3Output = value; }
  }

  public TriggerOutPolarity Trigger3OutputPolarity
  {
    get
    {
      return PhysicsParameters.Trigger3OutputPolarity;
    }
    set { PhysicsParameters.Trigger3OutputPolarity = value; }
  }

  public TriggerOutType Trigger4Output
  {
    get { return PhysicsParameters.Trigger4Output; }
    set { PhysicsParameters.Trigger4Output = value; }
  }

  public TriggerOutPolarity Trigger4OutputPolarity
  {
    get
    {
      return PhysicsParameters.Trigger4OutputPolarity;
    }
    set { PhysicsParameters.Trigger4OutputPolarity = value; }
  }

  /// <summary>
  /// Module numbers are comma-joined by ToString: {1, 3} becomes 'SyncRouteConnectedModules=1,3'.
  /// The parser splits that back and reads each entry with int.Parse, so an empty entry, as in
  /// '1,,3', throws FormatException.
  /// </summary>
  public int[] SyncRouteConnectedModules
  {
    get
    {
      return PhysicsParameters.SyncRouteConnectedModules;
    }
    set { PhysicsParameters.SyncRouteConnectedModules = value; }
  }

  public TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
  {
    get
    {
      return PhysicsParameters.TriggerTimeQualificationCriterion;
    }
    set { PhysicsParameters.TriggerTimeQualificationCriterion = value; }
  }

  public double TriggerTimeQualifyDuration1
  {
    get
    {
      return PhysicsParameters.TriggerTimeQualifyDuration1;
    }
    set { PhysicsParameters.TriggerTimeQualifyDuration1 = value; }
  }

  public double TriggerTimeQualifyDuration2
  {
    get
    {
      return PhysicsParameters.TriggerTimeQualifyDuration2;
    }
    set { PhysicsParameters.TriggerTimeQualifyDuration2 = value; }
  }

  public ChannelFilterTapMode ChannelFilterMode
  {
    get
    {
      return PhysicsParameters.ChannelFilterMode;
    }
    set { PhysicsParameters.ChannelFilterMode = value; }
  }

  /// <summary>
  /// An int while IFGain is a double, so the parser rejects a fractional offset such as '1.5' with
  /// FormatException.
  /// </summary>
  public int IFGainOffset
  {
    get
    {
      return PhysicsParameters.IFGainOffset;
    }
    set { PhysicsParameters.IFGainOffset = value; }
  }

  public int PxiTriggerOutputIndex
  {
    get
    {
      return PhysicsParameters.PxiTriggerOutputIndex;
    }
    set { PhysicsParameters.PxiTriggerOutputIndex = value; }
  }

  public TriggerOutType PxiTriggerOutput
  {
    get
    {
      return PhysicsParameters.PxiTriggerOutput;
    }
    set { PhysicsParameters.PxiTriggerOutput = value; }
  }

  public TriggerOutPolarity PxiTriggerOutputPolarity
  {
    get
    {
      return PhysicsParameters.PxiTriggerOutputPolarity;
    }
    set { PhysicsParameters.PxiTriggerOutputPolarity = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public bool SegmentedCapture
  {
    get
    {
      return PhysicsParameters.SegmentedCapture;
    }
    set { PhysicsParameters.SegmentedCapture = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public int SegmentCount
  {
    get
    {
      return PhysicsParameters.SegmentCount;
    }
    set { PhysicsParameters.SegmentCount = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public double SegmentPreTrigger
  {
    get
    {
      return PhysicsParameters.SegmentPreTrigger;
    }
    set { PhysicsParameters.SegmentPreTrigger = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public int SegmentPreTriggerPoints
  {
    get
    {
      return PhysicsParameters.SegmentPreTriggerPoints;
    }
    set { PhysicsParameters.SegmentPreTriggerPoints = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public double SegmentPostTrigger
  {
    get
    {
      return PhysicsParameters.SegmentPostTrigger;
    }
    set { PhysicsParameters.SegmentPostTrigger = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public int SegmentPostTriggerPoints
  {
    get
    {
      return PhysicsParameters.SegmentPostTriggerPoints;
    }
    set { PhysicsParameters.SegmentPostTriggerPoints = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public bool FixedSegmentLength
  {
    get
    {
      return PhysicsParameters.FixedSegmentLength;
    }
    set { PhysicsParameters.FixedSegmentLength = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public bool FastSegmentRearm
  {
    get
    {
      return PhysicsParameters.FastSegmentRearm;
    }
    set { PhysicsParameters.FastSegmentRearm = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public TriggerSource SegmentTrigger
  {
    get
    {
      return PhysicsParameters.SegmentTrigger;
    }
    set { PhysicsParameters.SegmentTrigger = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public double SegmentTriggerLevel
  {
    get
    {
      return PhysicsParameters.SegmentTriggerLevel;
    }
    set { PhysicsParameters.SegmentTriggerLevel = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public TriggerSlope SegmentTriggerSlope
  {
    get
    {
      return PhysicsParameters.SegmentTriggerSlope;
    }
    set { PhysicsParameters.SegmentTriggerSlope = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public double SegmentLength
  {
    get
    {
      return PhysicsParameters.SegmentLength;
    }
    set { PhysicsParameters.SegmentLength = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public int SegmentLengthPoints
  {
    get
    {
      return PhysicsParameters.SegmentLengthPoints;
    }
    set { PhysicsParameters.SegmentLengthPoints = value; }
  }

  public ImageProtectMode ImageProtect
  {
    get
    {
      return PhysicsParameters.ImageProtect;
    }
    set { PhysicsParameters.ImageProtect = value; }
  }

  public double SecondInputAttenuation
  {
    get
    {
      return PhysicsParameters.SecondInputAttenuation;
    }
    set { PhysicsParameters.SecondInputAttenuation = value; }
  }

  public SyncRouteGroup SyncRouteGroup
  {
    get
    {
      return PhysicsParameters.SyncRouteGroup;
    }
    set { PhysicsParameters.SyncRouteGroup = value; }
  }

  public bool LoDithering
  {
    get { return PhysicsParameters.LoDithering; }
    set { PhysicsParameters.LoDithering = value; }
  }

  [System.ComponentModel.Category("ImageProtection")]
  public ImageShiftFrequency ImageShiftType
  {
    get
    {
      return PhysicsParameters.ImageShiftType;
    }
    set { PhysicsParameters.ImageShiftType = value; }
  }

  [System.ComponentModel.Category("ImageProtection")]
  public double ImageShiftCustom
  {
    get
    {
      return PhysicsParameters.ImageShiftCustom;
    }
    set { PhysicsParameters.ImageShiftCustom = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public double SegmentTimeout
  {
    get { return PhysicsParameters.SegmentTimeout; }
    set { PhysicsParameters.SegmentTimeout = value; }
  }

  public SoftwareFirFilterType SoftwareFilterSelect
  {
    get
    {
      return PhysicsParameters.SoftwareFilterSelect;
    }
    set { PhysicsParameters.SoftwareFilterSelect = value; }
  }

  public TRPortPathSelection TRPortPathSelect
  {
    get
    {
      return PhysicsParameters.TRPortPathSelect;
    }
    set { PhysicsParameters.TRPortPathSelect = value; }
  }

  public bool DodgeSpurs
  {
    get
    {
      return PhysicsParameters.DodgeSpurs;
    }
    set { PhysicsParameters.DodgeSpurs = value; }
  }

  [System.ComponentModel.Category("Segmented Capture")]
  public double SegmentTriggerHysteresis
  {
    get
    {
      return PhysicsParameters.SegmentTriggerHysteresis;
    }
    set { PhysicsParameters.SegmentTriggerHysteresis = value; }
  }

  [System.ComponentModel.Category("RF Preselector")]
  public RFPresel_Filter_Selection RFPresel_Filter_Selection
  {
    get
    {
      return PhysicsParameters.RFPresel_Filter_Selection;
    }
    set { PhysicsParameters.RFPresel_Filter_Selection = value; }
  }

  /// <summary>
  /// Read with long.Parse, so it accepts counts beyond the Int32 range that int.Parse would reject
  /// for AcquisitionPoints.
  /// </summary>
  public long AcquisitionPoints64
  {
    get
    {
      return PhysicsParameters.AcquisitionPoints64;
    }
    set { PhysicsParameters.AcquisitionPoints64 = value; }
  }

  /// <summary>
  /// Has no assignment in the constructor, so it starts with the parameter object's initial value;
  /// ToString and the parser handle it like any other boolean.
  /// </summary>
  public bool UsePortInSharedMemoryMap
  {
    get
    {
      return PhysicsParameters.UsePortInSharedMemoryMap;
    }
    set { PhysicsParameters.UsePortInSharedMemoryMap = value; }
  }

  /// <summary>
  /// Each Guid is written in standard form and parsed with Guid.Parse. An empty entry throws
  /// FormatException, while an entirely empty value clears the whole array to null.
  /// </summary>
  [System.ComponentModel.Category("ExternalCombCalibration")]
  [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
  public Guid[] ExternalCombCalibrationCorrections
  {
    get
    {
      return PhysicsParameters.ExternalCombCalibrationCorrections;
    }
    set { PhysicsParameters.ExternalCombCalibrationCorrections = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public bool UseMeterBinIndex
  {
    get
    {
      return PhysicsParameters.UseMeterBinIndex;
    }
    set { PhysicsParameters.UseMeterBinIndex = value; }
  }

  /// <summary>
  /// Starts at 64 and is stored regardless of UseMeterBinIndex; the two settings are written and
  /// parsed independently.
  /// </summary>
  [System.ComponentModel.Category("TimeDomain")]
  public int MeterBinIndex
  {
    get
    {
      return PhysicsParameters.MeterBinIndex;
    }
    set { PhysicsParameters.MeterBinIndex = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public int NumIterations
  {
    get
    {
      return PhysicsParameters.NumIterations;
    }
    set { PhysicsParameters.NumIterations = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public bool DemodEnabled
  {
    get
    {
      return PhysicsParameters.DemodEnabled;
    }
    set { PhysicsParameters.DemodEnabled = value; }
  }

  [System.ComponentModel.Category("TimeDomain")]
  public int MeterMeasCount
  {
    get { return PhysicsParameters.MeterMeasCount; }
    set { PhysicsParameters.MeterMeasCount = value; }
  }

  /// <summary>
  /// The handler is not stored on this request. It is passed to the algorithm together with
  /// PhysicsParameters.Guid, so the algorithm can tell which request it belongs to. If m_algorithm
  /// does not implement IEMCMonitorSpectrumEventsAlgorithm, adding and removing both do nothing and
  /// raise no error, and the handler is never called.
  /// </summary>
  public event WaitingToArmTriggerEventHandler   WaitingToArmTrigger
  {
    add
    {
      // Monitor.Enter comes before the try, so the Exit in the finally block runs only when the
      // lock was actually taken. The pair behaves like a lock statement on m_eventLock.
      Monitor.Enter(m_eventLock);
      try
      {
        // Add an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null) {
          // The Guid passed here must be the one passed again on removal. It comes from the
          // parameter object, which this class assigns only in its constructor, so add and remove
          // see the same key.
          algorithm.AddWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
    remove
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Remove an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null)
        {
          // Removal is matched by the handler and the same Guid. What happens for a handler that
          // was never added is up to the algorithm.
          algorithm.RemoveWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
  }

  /// <summary>
  /// Same pattern as WaitingToArmTrigger: the handler goes to the algorithm under this request's
  /// Guid, and the lock orders add and remove calls made through this request.
  /// </summary>
  public event WaitForTriggerEventHandler WaitForTrigger
  {
    add
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Add an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null) {
          algorithm.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
    remove
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Remove an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null)
        {
          algorithm.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
  }

  /// <summary>
  /// Uses the plain EventHandler delegate, unlike the other four events, but is forwarded the same
  /// way under the request's Guid.
  /// </summary>
  public event EventHandler Triggered
  {
    add
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Add an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null) {
          algorithm.AddTriggeredEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
    remove
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Remove an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null)
        {
          algorithm.RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
  }

  /// <summary>
  /// Registered with the algorithm under the same Guid that the constructor gave to
  /// m_CompleteEventClient together with CompleteEventArgs.
  /// </summary>
  public event CompleteEventHandler Complete
  {
    add
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Add an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null) {
          algorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
    remove
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Remove an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null)
        {
          algorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
  }

  /// <summary>
  /// Forwarded like the others. All five events share m_eventLock, so adding to one event waits
  /// while an add or remove on another event of this request is in progress.
  /// </summary>
  public event NewDataEventHandler NewData
  {
    add
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Add an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null) {
          algorithm.AddNewDataEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
    remove
    {
      Monitor.Enter(m_eventLock);
      try
      {
        // Remove an event handler.
        IEMCMonitorSpectrumEventsAlgorithm algorithm = m_algorithm as IEMCMonitorSpectrumEventsAlgorithm;
        if (algorithm != null)
        {
          algorithm.RemoveNewDataEventHandler(value, PhysicsParameters.Guid);
        }
      }
      finally
      {
        Monitor.Exit(m_eventLock);
      }
    }
  }
  #endregion

      /// <summary>
      /// Asks the algorithm what settings it would use, passing a clone of the parameters rather
      /// than the live object. Both the clone and the result are cast with 'as'. The result is null
      /// if the algorithm returns null or anything other than CompleteEventArgs.
      /// </summary>
      public CompleteEventArgs PreviewSettings()
      {
          return m_algorithm.PreviewSettings( PhysicsParameters.Clone() as IPhysicsParameters ) as CompleteEventArgs;
      }
      /// <summary>
      /// Writes one 'Name=value' line per setting, in a fixed order, using the names
      /// ParsePropertyFromString compares against. Splitting a line at the '=' after its name gives
      /// the pair that method expects. Scalars use their default ToString, null strings and arrays
      /// get an empty value, arrays are comma-joined, and nested objects are escaped to fit on one
      /// line.
      /// </summary>
      public override string ToString()
      {
          // AppendLine ends each line with Environment.NewLine, the same sequence that nested
          // objects have replaced by '|' further down.
          StringBuilder sb = new StringBuilder();
          // ADCDirect comes first and MeterMeasCount last. Nothing in this class depends on that
          // order, because the parser handles one name at a time.
          sb.AppendLine("ADCDirect=" + ADCDirect.ToString());
          sb.AppendLine("ADCDither=" + ADCDither.ToString());
          sb.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
          sb.AppendLine("AcquisitionTime=" + AcquisitionTime.ToString());
          sb.AppendLine("AutoAttenuator=" + AutoAttenuator.ToString());
          sb.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
          sb.AppendLine("DataFormat=" + DataFormat.ToString());
          // A null string is written with nothing after '='. An empty string produces the same
          // line, and both read back as null.
          if( DataSourceLocation==null )
          {
              sb.AppendLine("DataSourceLocation=");
          }
          else
          {
              sb.AppendLine("DataSourceLocation=" + DataSourceLocation);
          }
          sb.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
          sb.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());
          sb.AppendLine("DCCoupled=" + DCCoupled.ToString());
          sb.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString());
          sb.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
          sb.AppendLine("ExternalAtten=" + ExternalAtten.ToString());
          sb.AppendLine("FilterShape=" + FilterShape.ToString());
          sb.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString());
          sb.AppendLine("FrameTriggerPeriod=" + FrameTriggerPeriod.ToString());
          sb.AppendLine("FrameTriggerSync=" + FrameTriggerSync.ToString());
          sb.AppendLine("IFBW=" + IFBW.ToString());
          sb.AppendLine("IFMixACPFilter=" + IFMixACPFilter.ToString());
          sb.AppendLine("IFWideMax=" + IFWideMax.ToString());
          sb.AppendLine("IFGain=" + IFGain.ToString());
          sb.AppendLine("IFType=" + IFType.ToString());
          sb.AppendLine("LOMode=" + LOMode.ToString());
          sb.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
          sb.AppendLine("PreFilterBW=" + PreFilterBW.ToString());
          sb.AppendLine("PreFilterEnable=" + PreFilterEnable.ToString());
          sb.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
          sb.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString());
          sb.AppendLine("RecycleData=" + RecycleData.ToString());
          sb.AppendLine("RFGain=" + RFGain.ToString());
          sb.AppendLine("SampleTime=" + SampleTime.ToString());
          sb.AppendLine("SignalInput=" + SignalInput.ToString());
          sb.AppendLine("TimeCorrections=" + TimeCorrections.ToString());
          sb.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
          sb.AppendLine("TriggerDelayPoints=" + TriggerDelayPoints.ToString());
          sb.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
          sb.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
          sb.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
          sb.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
          sb.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
          sb.AppendLine("TriggerSource=" + TriggerSource.ToString());
          sb.AppendLine("TriggerTimeout=" + TriggerTimeout.ToString());
          sb.AppendLine("Trigger1Output=" + Trigger1Output.ToString());
          sb.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());
          sb.AppendLine("Trigger2Output=" + Trigger2Output.ToString());
          sb.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());
          sb.AppendLine("UsePreSelector=" + UsePreSelector.ToString());
          sb.AppendLine("VideoDecimation=" + VideoDecimation.ToString());
          sb.AppendLine("VideoDecimationMode=" + VideoDecimationMode.ToString());
          sb.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
          sb.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
          sb.AppendLine("IQAccuracyMode=" + IQAccuracyMode.ToString());
          sb.AppendLine("FFTSize=" + FFTSize.ToString());
          sb.AppendLine("RBW=" + RBW.ToString());
          sb.AppendLine("PercentOverlap=" + PercentOverlap.ToString());
          sb.AppendLine("NumberOfBinsPerRBW=" + NumberOfBinsPerRBW.ToString());
          sb.AppendLine("DetectorMode1=" + DetectorMode1.ToString());
          sb.AppendLine("DetectorMode2=" + DetectorMode2.ToString());
          sb.AppendLine("DetectorMode3=" + DetectorMode3.ToString());
          sb.AppendLine("DetectorMode4=" + DetectorMode4.ToString());
          sb.AppendLine("NumDetectors=" + NumDetectors.ToString());
          sb.AppendLine("DwellTime=" + DwellTime.ToString());
          sb.AppendLine("AvailableIFBW=" + AvailableIFBW.ToString());
          sb.AppendLine("NoiseCorrectionOn=" + NoiseCorrectionOn.ToString());
          sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
          sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
          // Arrays are written as their elements joined by ',' with no spaces; three elements give
          // 'HWAccListIQConfig=a,b,c'. A comma goes before every element except the first, and the
          // line is closed after the loop.
          if (HWAccListIQConfig == null)
          {
            sb.AppendLine("HWAccListIQConfig=");
          } else {
            // Append, not AppendLine, keeps the elements on the same line. An empty array
            // therefore leaves the value empty, exactly as null does.
            sb.Append("HWAccListIQConfig=");
            for (int i = 0; i < HWAccListIQConfig.Length; i++)
            {
              // Concatenating an element with a string uses the element's ToString. A null element
              // adds nothing, so it shows as an empty slot between commas, which the parser turns
              // back into null.
              sb.Append((i>0?",":"")+HWAccListIQConfig[i]);
            }
            // AppendLine with an empty string ends the array's line, so the next setting starts on
            // a line of its own.
            sb.AppendLine("");
          }
          sb.AppendLine("GateHoldOffMode=" + GateHoldOffMode.ToString());
          sb.AppendLine("GateHoldOff=" + GateHoldOff.ToString());
          sb.AppendLine("GateRecoveryMode=" + GateRecoveryMode.ToString());
          sb.AppendLine("GateRecovery=" + GateRecovery.ToString());
          sb.AppendLine("GateDelay=" + GateDelay.ToString());
          sb.AppendLine("GateDuration=" + GateDuration.ToString());
          sb.AppendLine("GateLevel=" + GateLevel.ToString());
          sb.AppendLine("GateMethod=" + GateMethod.ToString());
          sb.AppendLine("GateSlope=" + GateSlope.ToString());
          sb.AppendLine("GateSource=" + GateSource.ToString());
          sb.AppendLine("GateType=" + GateType.ToString());
          sb.AppendLine("ChannelFilterAlpha=" + ChannelFilterAlpha.ToString());
          sb.AppendLine("ChannelFilterBandwidth=" + ChannelFilterBandwidth.ToString());
          sb.AppendLine("ChannelFilterDelay=" + ChannelFilterDelay.ToString());
          sb.AppendLine("ChannelFilterTapCount=" + ChannelFilterTapCount.ToString());
          sb.AppendLine("ChannelFilterShape=" + ChannelFilterShape.ToString());
          if (ChannelFilterTaps == null)
          {
            sb.AppendLine("ChannelFilterTaps=");
          } else {
            sb.Append("ChannelFilterTaps=");
            // Taps use the invariant culture, so no ',' appears inside a value.
            for (int i = 0; i < ChannelFilterTaps.Length; i++)
            {
              // With the constructor's zero-filled default, this writes 256 entries of '0', giving
              // 'ChannelFilterTaps=0,0,...,0'.
              sb.Append((i>0?",":"")+ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
            }
            sb.AppendLine("");
          }
          sb.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString());
          // Guid.ToString gives the hyphenated 32-digit form, which the parser hands to new
          // Guid(string).
          sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
          sb.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
          sb.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
          sb.AppendLine("SetupOnly=" + SetupOnly.ToString());
          sb.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay.ToString());
          sb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
          sb.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
          sb.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
          sb.AppendLine("CaptureID=" + CaptureID.ToString());
          // Same null-or-empty handling as DataSourceLocation, so the constructor's empty name
          // comes back as null.
          if( CaptureName==null )
          {
              sb.AppendLine("CaptureName=");
          }
          else
          {
              sb.AppendLine("CaptureName=" + CaptureName);
          }
          sb.AppendLine("DeepCapture=" + DeepCapture.ToString());
          sb.AppendLine("ArbitrarySampleRate=" + ArbitrarySampleRate.ToString());
          sb.AppendLine("RelativeWBBurstTrigger=" + RelativeWBBurstTrigger.ToString());
          sb.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + RelativeWBBurstTriggerPeakHoldTime.ToString());
          sb.AppendLine("YtfLowNoise=" + YtfLowNoise.ToString());
          sb.AppendLine("AccumulationMode=" + AccumulationMode.ToString());
          sb.AppendLine("AccumulationCount=" + AccumulationCount.ToString());
          sb.AppendLine("AccumulationPeriod=" + AccumulationPeriod.ToString());
          sb.AppendLine("CaptureBitPacking=" + CaptureBitPacking.ToString());
          sb.AppendLine("GateGlitchMaskHigh=" + GateGlitchMaskHigh.ToString());
          sb.AppendLine("GateGlitchMaskLow=" + GateGlitchMaskLow.ToString());
          sb.AppendLine("UseRFPreselector=" + UseRFPreselector.ToString());
          sb.AppendLine("RFPresel_BandLock=" + RFPresel_BandLock.ToString());
          sb.AppendLine("RFPresel_CalPath=" + RFPresel_CalPath.ToString());
          sb.AppendLine("RFPresel_FilterTuningFrequency=" + RFPresel_FilterTuningFrequency.ToString());
          sb.AppendLine("RFPresel_DDSFrequency=" + RFPresel_DDSFrequency.ToString());
          // A null nested object is written with an empty value. The constructor gives MixerSetup
          // a new object, so normally the escaped branch runs.
          if (MixerSetup == null)
          {
            sb.AppendLine("MixerSetup=");
          } else {
            // Nested settings have multi-line text of their own. Replacing '=' with '&', each line
            // break with '|' and ',' with '%' keeps the whole object on one line with a single '='
            // after the name. For example, nested lines 'A=1' and 'B=2,3' become
            // 'MixerSetup=A&1|B&2%3'.
            sb.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=","&").Replace(System.Environment.NewLine,"|").Replace(",","%" ));
          }
          sb.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
          sb.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
          sb.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn.ToString());
          // IDs are appended without any escaping. An ID containing ',' or a line break changes
          // how the line splits when it is read back.
          if (ExtAmpCorIDs == null)
          {
            sb.AppendLine("ExtAmpCorIDs=");
          } else {
            sb.Append("ExtAmpCorIDs=");
            for (int i = 0; i < ExtAmpCorIDs.Length; i++)
            {
              sb.Append((i>0?",":"")+ExtAmpCorIDs[i]);
            }
            sb.AppendLine("");
          }
          sb.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness.ToString());
          sb.AppendLine("SyncRoute=" + SyncRoute.ToString());
          if (FrequencyMaskTriggerSetup == null)
          {
            sb.AppendLine("FrequencyMaskTriggerSetup=");
          } else {
            // Same escaping as MixerSetup. The FrequencyMaskTriggerSetup branch of
            // ParsePropertyFromString reverses it by splitting at '|' and '&' and restoring ','.
            sb.AppendLine("FrequencyMaskTriggerSetup=" + FrequencyMaskTriggerSetup.ToString().Replace("=","&").Replace(System.Environment.NewLine,"|").Replace(",","%" ));
          }
          sb.AppendLine("VarPreampGain=" + VarPreampGain.ToString());
          sb.AppendLine("FeElectAttenuation=" + FeElectAttenuation.ToString());
          sb.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
          sb.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
          sb.AppendLine("ExternalRxPreampLevel=" + ExternalRxPreampLevel.ToString());
          sb.AppendLine("CustomUserPortEnabled=" + CustomUserPortEnabled.ToString());
          sb.AppendLine("IOBCustomOutput=" + IOBCustomOutput.ToString());
          sb.AppendLine("DiagnosticMode=" + DiagnosticMode.ToString());
          sb.AppendLine("Transceiver1Mode=" + Transceiver1Mode.ToString());
          sb.AppendLine("Transceiver2Mode=" + Transceiver2Mode.ToString());
          sb.AppendLine("UserPort1Direction=" + UserPort1Direction.ToString());
          sb.AppendLine("UserPort2Direction=" + UserPort2Direction.ToString());
          sb.AppendLine("LISNType=" + LISNType.ToString());
          sb.AppendLine("UserPortLine=" + UserPortLine.ToString());
          sb.AppendLine("ProtectiveEarthMode=" + ProtectiveEarthMode.ToString());
          sb.AppendLine("HighPassFilterMode=" + HighPassFilterMode.ToString());
          if (FrontEndSetup == null)
          {
            sb.AppendLine("FrontEndSetup=");
          } else {
            // Same escaping. When read back, the escaped text is passed whole to
            // IFrontEndSetup.Parse.
            sb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=","&").Replace(System.Environment.NewLine,"|").Replace(",","%" ));
          }
          sb.AppendLine("SignalPathOptimization=" + SignalPathOptimization.ToString());
          sb.AppendLine("Trigger3Output=" + Trigger3Output.ToString());
          sb.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity.ToString());
          sb.AppendLine("Trigger4Output=" + Trigger4Output.ToString());
          sb.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity.ToString());
          // int.ToString uses no group separators, so no ',' appears inside a value and the joined
          // list splits back into the same numbers.
          if (SyncRouteConnectedModules == null)
          {
            sb.AppendLine("SyncRouteConnectedModules=");
          } else {
            sb.Append("SyncRouteConnectedModules=");
            for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
            {
              sb.Append((i>0?",":"")+SyncRouteConnectedModules[i].ToString());
            }
            sb.AppendLine("");
          }
          sb.AppendLine("TriggerTimeQualificationCriterion=" + TriggerTimeQualificationCriterion.ToString());
          sb.AppendLine("TriggerTimeQualifyDuration1=" + TriggerTimeQualifyDuration1.ToString());
          sb.AppendLine("TriggerTimeQualifyDuration2=" + TriggerTimeQualifyDuration2.ToString());
          sb.AppendLine("ChannelFilterMode=" + ChannelFilterMode.ToString());
          sb.AppendLine("IFGainOffset=" + IFGainOffset.ToString());
          sb.AppendLine("PxiTriggerOutputIndex=" + PxiTriggerOutputIndex.ToString());
          sb.AppendLine("PxiTriggerOutput=" + PxiTriggerOutput.ToString());
          sb.AppendLine("PxiTriggerOutputPolarity=" + PxiTriggerOutputPolarity.ToString());
          sb.AppendLine("SegmentedCapture=" + SegmentedCapture.ToString());
          sb.AppendLine("SegmentCount=" + SegmentCount.ToString());
          sb.AppendLine("SegmentPreTrigger=" + SegmentPreTrigger.ToString());
          sb.AppendLine("SegmentPreTriggerPoints=" + SegmentPreTriggerPoints.ToString());
          sb.AppendLine("SegmentPostTrigger=" + SegmentPostTrigger.ToString());
          sb.AppendLine("SegmentPostTriggerPoints=" + SegmentPostTriggerPoints.ToString());
          sb.AppendLine("FixedSegmentLength=" + FixedSegmentLength.ToString());
          sb.AppendLine("FastSegmentRearm=" + FastSegmentRearm.ToString());
          sb.AppendLine("SegmentTrigger=" + SegmentTrigger.ToString());
          sb.AppendLine("SegmentTriggerLevel=" + SegmentTriggerLevel.ToString());
          sb.AppendLine("SegmentTriggerSlope=" + SegmentTriggerSlope.ToString());
          sb.AppendLine("SegmentLength=" + SegmentLength.ToString());
          sb.AppendLine("SegmentLengthPoints=" + SegmentLengthPoints.ToString());
          sb.AppendLine("ImageProtect=" + ImageProtect.ToString());
          sb.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());
          sb.AppendLine("SyncRouteGroup=" + SyncRouteGroup.ToString());
          sb.AppendLine("LoDithering=" + LoDithering.ToString());
          sb.AppendLine("ImageShiftType=" + ImageShiftType.ToString());
          sb.AppendLine("ImageShiftCustom=" + ImageShiftCustom.ToString());
          sb.AppendLine("SegmentTimeout=" + SegmentTimeout.ToString());
          sb.AppendLine("SoftwareFilterSelect=" + SoftwareFilterSelect.ToString());
          sb.AppendLine("TRPortPathSelect=" + TRPortPathSelect.ToString());
          sb.AppendLine("DodgeSpurs=" + DodgeSpurs.ToString());
          sb.AppendLine("SegmentTriggerHysteresis=" + SegmentTriggerHysteresis.ToString());
          sb.AppendLine("RFPresel_Filter_Selection=" + RFPresel_Filter_Selection.ToString());
          sb.AppendLine("AcquisitionPoints64=" + AcquisitionPoints64.ToString());
          // Written like the other booleans even though the constructor leaves this setting at the
          // parameter object's initial value.
          sb.AppendLine("UsePortInSharedMemoryMap=" + UsePortInSharedMemoryMap.ToString());
          // Guid entries are comma-joined in the standard hyphenated form, which contains no ','.
          if (ExternalCombCalibrationCorrections == null)
          {
            sb.AppendLine("ExternalCombCalibrationCorrections=");
          } else {
            sb.Append("ExternalCombCalibrationCorrections=");
            for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
            {
              sb.Append((i>0?",":"")+ExternalCombCalibrationCorrections[i].ToString());
            }
            sb.AppendLine("");
          }
          sb.AppendLine("UseMeterBinIndex=" + UseMeterBinIndex.ToString());
          sb.AppendLine("MeterBinIndex=" + MeterBinIndex.ToString());
          sb.AppendLine("NumIterations=" + NumIterations.ToString());
          sb.AppendLine("DemodEnabled=" + DemodEnabled.ToString());
          sb.AppendLine("MeterMeasCount=" + MeterMeasCount.ToString());
          // The result ends with a line break after MeterMeasCount, since every line, including
          // the last, is written with AppendLine.
          return sb.ToString();
      }
      /// <summary>
      /// Sets one setting from its name and text value, the counterpart of ToString. The first
      /// branch whose name matches converts the text with the parser for that setting's type and
      /// assigns it through the property, so the value lands in PhysicsParameters. For a scalar, a
      /// parse failure throws before the assignment and the old value stays. Arrays are filled
      /// element by element and can be partly updated when one element fails.
      /// </summary>
      public override void ParsePropertyFromString(string name, string val)
      {
          // string.Compare with no options is case-sensitive and culture-sensitive, so 'adcdirect'
          // does not match and falls through to the base parser. Each name appears once in the
          // chain, so branch order only affects how many comparisons run.
          if (string.Compare(name, "ADCDirect") == 0)
          { ADCDirect = bool.Parse(val);  }
          else if (string.Compare(name, "ADCDither") == 0)
          { ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);  }
          else if (string.Compare(name, "AcquisitionPoints") == 0)
          { AcquisitionPoints = int.Parse(val);  }
          else if (string.Compare(name, "AcquisitionTime") == 0)
          { AcquisitionTime = double.Parse(val);  }
          else if (string.Compare(name, "AutoAttenuator") == 0)
          { AutoAttenuator = bool.Parse(val);  }
          else if (string.Compare(name, "CenterFrequency") == 0)
          { CenterFrequency = double.Parse(val);  }
          else if (string.Compare(name, "DataFormat") == 0)
          { DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.DataFormat), val);  }
          else if (string.Compare(name, "DataSourceLocation") == 0)
          {
              // Null or empty text stores null, matching how ToString writes a null location. Any
              // other text, including whitespace, is stored as given.
              if( val == null || val.Length == 0  ) { DataSourceLocation = null;  }
              else { DataSourceLocation = val; }
          }
          else if (string.Compare(name, "DataSourceLocationType") == 0)
          { DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType), val);  }
          else if (string.Compare(name, "DataSourceSimulationType") == 0)
          { DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.SimulationType), val);  }
          else if (string.Compare(name, "DCCoupled") == 0)
          { DCCoupled = bool.Parse(val);  }
          else if (string.Compare(name, "ElecAttBypass") == 0)
          { ElecAttBypass = bool.Parse(val);  }
          else if (string.Compare(name, "ElecAttenuation") == 0)
          { ElecAttenuation = double.Parse(val);  }
          else if (string.Compare(name, "ExternalAtten") == 0)
          { ExternalAtten = double.Parse(val);  }
          else if (string.Compare(name, "FilterShape") == 0)
          { FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);  }
          else if (string.Compare(name, "FrameTrigOffsetOnce") == 0)
          { FrameTrigOffsetOnce = double.Parse(val);  }
          else if (string.Compare(name, "FrameTriggerPeriod") == 0)
          { FrameTriggerPeriod = double.Parse(val);  }
          else if (string.Compare(name, "FrameTriggerSync") == 0)
          { FrameTriggerSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);  }
          else if (string.Compare(name, "IFBW") == 0)
          { IFBW = double.Parse(val);  }
          else if (string.Compare(name, "IFMixACPFilter") == 0)
          { IFMixACPFilter = bool.Parse(val);  }
          else if (string.Compare(name, "IFWideMax") == 0)
          { IFWideMax = bool.Parse(val);  }
          else if (string.Compare(name, "IFGain") == 0)
          { IFGain = double.Parse(val);  }
          else if (string.Compare(name, "IFType") == 0)
          { IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);  }
          else if (string.Compare(name, "LOMode") == 0)
          { LOMode = (LOMode)Enum.Parse(typeof(PelraRel.Physics.LOMode), val);  }
          else if (string.Compare(name, "MechAttenuation") == 0)
          { MechAttenuation = double.Parse(val);  }
          else if (string.Compare(name, "PreFilterBW") == 0)
          { PreFilterBW = double.Parse(val);  }
          else if (string.Compare(name, "PreFilterEnable") == 0)
          { PreFilterEnable = (PelraRel.SAPhysics.IQPairs.PreFilterEnable)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.PreFilterEnable), val);  }
          else if (string.Compare(name, "PreAmpMode") == 0)
          { PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);  }
          else if (string.Compare(name, "PreSelectorOffset") == 0)
          { PreSelectorOffset = double.Parse(val);  }
          else if (string.Compare(name, "RecycleData") == 0)
          { RecycleData = (OffLowMedHigh)Enum.Parse(typeof(OffLowMedHigh), val);  }
          else if (string.Compare(name, "RFGain") == 0)
          { RFGain = double.Parse(val);  }
          else if (string.Compare(name, "SampleTime") == 0)
          { SampleTime = double.Parse(val);  }
          else if (string.Compare(name, "SignalInput") == 0)
          { SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);  }
          else if (string.Compare(name, "TimeCorrections") == 0)
          { TimeCorrections = (OnOff)Enum.Parse(typeof(OnOff), val);  }
          else if (string.Compare(name, "TriggerDelay") == 0)
          { TriggerDelay = double.Parse(val);  }
          else if (string.Compare(name, "TriggerDelayPoints") == 0)
          { TriggerDelayPoints = int.Parse(val);  }
          else if (string.Compare(name, "TriggerGlitchMaskHigh") == 0)
          { TriggerGlitchMaskHigh = double.Parse(val);  }
          else if (string.Compare(name, "TriggerGlitchMaskLow") == 0)
          { TriggerGlitchMaskLow = double.Parse(val);  }
          else if (string.Compare(name, "TriggerHoldoff") == 0)
          { TriggerHoldoff = double.Parse(val);  }
          else if (string.Compare(name, "TriggerLevel") == 0)
          { TriggerLevel = double.Parse(val);  }
          else if (string.Compare(name, "TriggerSlope") == 0)
          { TriggerSlope = (TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val);  }
          else if (string.Compare(name, "TriggerSource") == 0)
          { TriggerSource = (TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val);  }
          else if (string.Compare(name, "TriggerTimeout") == 0)
          { TriggerTimeout = double.Parse(val);  }
          else if (string.Compare(name, "Trigger1Output") == 0)
          { Trigger1Output = (TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);  }
          else if (string.Compare(name, "Trigger1OutputPolarity") == 0)
          { Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);  }
          else if (string.Compare(name, "Trigger2Output") == 0)
          { Trigger2Output = (TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);  }
          else if (string.Compare(name, "Trigger2OutputPolarity") == 0)
          { Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);  }
          else if (string.Compare(name, "UsePreSelector") == 0)
          { UsePreSelector = bool.Parse(val);  }
          else if (string.Compare(name, "VideoDecimation") == 0)
          { VideoDecimation = int.Parse(val);  }
          else if (string.Compare(name, "VideoDecimationMode") == 0)
          { VideoDecimationMode = (AutoManual)Enum.Parse(typeof(AutoManual), val);  }
          else if (string.Compare(name, "FrequencyReferenceSource") == 0)
          { FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);  }
          else if (string.Compare(name, "ExternalReferenceFrequency") == 0)
          { ExternalReferenceFrequency = double.Parse(val);  }
          else if (string.Compare(name, "IQAccuracyMode") == 0)
          { IQAccuracyMode = bool.Parse(val);  }
          else if (string.Compare(name, "FFTSize") == 0)
          { FFTSize = int.Parse(val);  }
          else if (string.Compare(name, "RBW") == 0)
          { RBW = double.Parse(val);  }
          else if (string.Compare(name, "PercentOverlap") == 0)
          { PercentOverlap = double.Parse(val);  }
          else if (string.Compare(name, "NumberOfBinsPerRBW") == 0)
          { NumberOfBinsPerRBW = int.Parse(val);  }
          else if (string.Compare(name, "DetectorMode1") == 0)
          { DetectorMode1 = (EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val);  }
          else if (string.Compare(name, "DetectorMode2") == 0)
          { DetectorMode2 = (EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val);  }
          else if (string.Compare(name, "DetectorMode3") == 0)
          { DetectorMode3 = (EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val);  }
          else if (string.Compare(name, "DetectorMode4") == 0)
          { DetectorMode4 = (EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val);  }
          else if (string.Compare(name, "NumDetectors") == 0)
          { NumDetectors = int.Parse(val);  }
          else if (string.Compare(name, "DwellTime") == 0)
          { DwellTime = double.Parse(val);  }
          else if (string.Compare(name, "AvailableIFBW") == 0)
          { AvailableIFBW = double.Parse(val);  }
          else if (string.Compare(name, "NoiseCorrectionOn") == 0)
          { NoiseCorrectionOn = bool.Parse(val);  }
          else if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
          { FrameTrigSyncGlitchMaskHigh = double.Parse(val);  }
          else if (string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
          { FrameTrigSyncGlitchMaskLow = double.Parse(val);  }
          else if (string.Compare(name, "HWAccListIQConfig") == 0)
          { 
            // Trim is called on val, so val must not be null here. Whitespace-only text counts as
            // empty and clears the array to null.
            if( val.Trim() == string.Empty ) {  HWAccListIQConfig = null;  } 
            else {
            // Splitting gives one more entry than there are commas: 'a,b' gives two entries, and a
            // trailing comma as in 'a,' gives a second, empty entry.
            string[] values = val.Split(new char[]{','});
            // An existing array of the right length is reused and overwritten in place; otherwise
            // a new array sized to the entry count is assigned. After this step
            // HWAccListIQConfig.Length equals values.Length, which the loop relies on.
            if ( HWAccListIQConfig==null || HWAccListIQConfig.Length != values.Length) {
               HWAccListIQConfig = new HWAccListIQInfo[values.Length];
            }
            // Indexes values by the array length, which matches because of the resize above. Each
            // access reads the array back through the property.
            for (int i=0; i<HWAccListIQConfig.Length; i++) {
               // An empty entry becomes a null element, mirroring the empty slot ToString writes
               // for one. Otherwise a fresh HWAccListIQInfo is created and filled by its own
               // Parse.
               if( values[i]==null || values[i].Length == 0  ) { HWAccListIQConfig[i] = null;  }
               else { HWAccListIQConfig[i] = new HWAccListIQInfo(); HWAccListIQConfig[i].Parse(values[i]);  }
            }
            }
          }
          else if (string.Compare(name, "GateHoldOffMode") == 0)
          { GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(PelraRel.Physics.GateHoldOffMode), val);  }
          else if (string.Compare(name, "GateHoldOff") == 0)
          { GateHoldOff = double.Parse(val);  }
          else if (string.Compare(name, "GateRecoveryMode") == 0)
          { GateRecoveryMode = (GateRecoveryMode)Enum.Parse(typeof(PelraRel.Physics.GateRecoveryMode), val);  }
          else if (string.Compare(name, "GateRecovery") == 0)
          { GateRecovery = double.Parse(val);  }
          else if (string.Compare(name, "GateDelay") == 0)
          { GateDelay = double.Parse(val);  }
          else if (string.Compare(name, "GateDuration") == 0)
          { GateDuration = double.Parse(val);  }
          else if (string.Compare(name, "GateLevel") == 0)
          { GateLevel = double.Parse(val);  }
          else if (string.Compare(name, "GateMethod") == 0)
          { GateMethod = (GateMethod)Enum.Parse(typeof(PelraRel.Physics.GateMethod), val);  }
          else if (string.Compare(name, "GateSlope") == 0)
          { GateSlope = (GateSlope)Enum.Parse(typeof(PelraRel.Physics.GateSlope), val);  }
          else if (string.Compare(name, "GateSource") == 0)
          { GateSource = (GateSource)Enum.Parse(typeof(PelraRel.Physics.GateSource), val);  }
          else if (string.Compare(name, "GateType") == 0)
          { GateType = (GateType)Enum.Parse(typeof(PelraRel.Physics.GateType), val);  }
          else if (string.Compare(name, "ChannelFilterAlpha") == 0)
          { ChannelFilterAlpha = double.Parse(val);  }
          else if (string.Compare(name, "ChannelFilterBandwidth") == 0)
          { ChannelFilterBandwidth = double.Parse(val);  }
          else if (string.Compare(name, "ChannelFilterDelay") == 0)
          { ChannelFilterDelay = double.Parse(val);  }
          else if (string.Compare(name, "ChannelFilterTapCount") == 0)
          { ChannelFilterTapCount = int.Parse(val);  }
          else if (string.Compare(name, "ChannelFilterShape") == 0)
          { ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), val);  }
          else if (string.Compare(name, "ChannelFilterTaps") == 0)
          { 
            // Same empty-means-null rule as the other arrays, and val must again be non-null
            // because Trim is called on it.
            if( val.Trim() == string.Empty ) {  ChannelFilterTaps = null;  } 
            else {
            // For example '0.5,-0.25' gives two entries and, after the resize below, a two-element
            // tap array.
            string[] values = val.Split(new char[]{','});
            if ( ChannelFilterTaps==null || ChannelFilterTaps.Length != values.Length) {
               // The tap array can change length here while ChannelFilterTapCount keeps its own
               // parsed or default value.
               ChannelFilterTaps = new double[values.Length];
            }
            // An empty entry reaches double.Parse and throws FormatException, leaving the taps
            // before it already overwritten.
            for (int i=0; i<ChannelFilterTaps.Length; i++) {
               // Each tap is read with the invariant culture, matching the ToString used when
               // writing.
               ChannelFilterTaps[i] = double.Parse(values[i], System.Globalization.CultureInfo.InvariantCulture) ;
            }
            }
          }
          else if (string.Compare(name, "ForceFrameTrigSync") == 0)
          { ForceFrameTrigSync = bool.Parse(val);  }
          else if (string.Compare(name, "ResourceHandle") == 0)
          { ResourceHandle = new Guid(val);  }
          else if (string.Compare(name, "AuxIFOutType") == 0)
          { AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(PelraRel.Physics.AuxIFOutType), val);  }
          else if (string.Compare(name, "ArbIFOutFreq") == 0)
          { ArbIFOutFreq = double.Parse(val);  }
          else if (string.Compare(name, "SetupOnly") == 0)
          { SetupOnly = bool.Parse(val);  }
          else if (string.Compare(name, "EnableAuxTriggerDelay") == 0)
          { EnableAuxTriggerDelay = bool.Parse(val);  }
          else if (string.Compare(name, "ExternalReferenceLockBWType") == 0)
          { ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(PelraRel.Physics.ExternalReferenceLockBWType), val);  }
          else if (string.Compare(name, "LowBandSwitchBypass") == 0)
          { LowBandSwitchBypass = bool.Parse(val);  }
          else if (string.Compare(name, "MechanicalAttenuatorBypass") == 0)
          { MechanicalAttenuatorBypass = bool.Parse(val);  }
          else if (string.Compare(name, "CaptureID") == 0)
          { CaptureID = new Guid(val);  }
          else if (string.Compare(name, "CaptureName") == 0)
          {
              // Empty text gives null, so the constructor's empty CaptureName does not survive a
              // ToString and parse round trip as an empty string.
              if( val == null || val.Length == 0  ) { CaptureName = null;  }
              else { CaptureName = val; }
          }
          else if (string.Compare(name, "DeepCapture") == 0)
          { DeepCapture = bool.Parse(val);  }
          else if (string.Compare(name, "ArbitrarySampleRate") == 0)
          { ArbitrarySampleRate = bool.Parse(val);  }
          else if (string.Compare(name, "RelativeWBBurstTrigger") == 0)
          { RelativeWBBurstTrigger = bool.Parse(val);  }
          else if (string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
          { RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);  }
          else if (string.Compare(name, "YtfLowNoise") == 0)
          { YtfLowNoise = bool.Parse(val);  }
          else if (string.Compare(name, "AccumulationMode") == 0)
          { AccumulationMode = (AccumulationModeEnum)Enum.Parse(typeof(AccumulationModeEnum), val);  }
          else if (string.Compare(name, "AccumulationCount") == 0)
          { AccumulationCount = int.Parse(val);  }
          else if (string.Compare(name, "AccumulationPeriod") == 0)
          { AccumulationPeriod = int.Parse(val);  }
          else if (string.Compare(name, "CaptureBitPacking") == 0)
          { CaptureBitPacking = (CaptureBitPackingEnum)Enum.Parse(typeof(CaptureBitPackingEnum), val);  }
          else if (string.Compare(name, "GateGlitchMaskHigh") == 0)
          { GateGlitchMaskHigh = double.Parse(val);  }
          else if (string.Compare(name, "GateGlitchMaskLow") == 0)
          { GateGlitchMaskLow = double.Parse(val);  }
          else if (string.Compare(name, "UseRFPreselector") == 0)
          { UseRFPreselector = bool.Parse(val);  }
          else if (string.Compare(name, "RFPresel_BandLock") == 0)
          { RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val);  }
          else if (string.Compare(name, "RFPresel_CalPath") == 0)
          { RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum), val);  }
          else if (string.Compare(name, "RFPresel_FilterTuningFrequency") == 0)
          { RFPresel_FilterTuningFrequency = double.Parse(val);  }
          else if (string.Compare(name, "RFPresel_DDSFrequency") == 0)
          { RFPresel_DDSFrequency = double.Parse(val);  }
          else if (string.Compare(name, "MixerSetup") == 0)
          { MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val); }
          else if (string.Compare(name, "UseExternalSwitchBox") == 0)
          { UseExternalSwitchBox = bool.Parse(val);  }
          else if (string.Compare(name, "ExternalRxInSwitch") == 0)
          { ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);  }
          else if (string.Compare(name, "ExternalRxPreampOn") == 0)
          { ExternalRxPreampOn = bool.Parse(val);  }
          else if (string.Compare(name, "ExtAmpCorIDs") == 0)
          { 
            // Same rules as HWAccListIQConfig: text that trims to empty clears the array to null,
            // otherwise the text is split at ','.
            if( val.Trim() == string.Empty ) {  ExtAmpCorIDs = null;  } 
            else {
            string[] values = val.Split(new char[]{','});
            // The current array is reused only when its length equals the number of entries;
            // otherwise a new one is assigned.
            if ( ExtAmpCorIDs==null || ExtAmpCorIDs.Length != values.Length) {
               ExtAmpCorIDs = new string[values.Length];
            }
            for (int i=0; i<ExtAmpCorIDs.Length; i++) {
               // Empty IDs become null entries. Others are stored exactly as split, without
               // trimming, so spaces around an ID are kept.
               if( values[i]==null || values[i].Length == 0  ) { ExtAmpCorIDs[i] = null;  }
               else { ExtAmpCorIDs[i] = values[i] ; }
            }
            }
          }
          else if (string.Compare(name, "ExtendIfFlatness") == 0)
          { ExtendIfFlatness = bool.Parse(val);  }
          else if (string.Compare(name, "SyncRoute") == 0)
          { SyncRoute = (SyncConfig)Enum.Parse(typeof(SyncConfig), val);  }
          else if (string.Compare(name, "FrequencyMaskTriggerSetup") == 0)
          {
              // A new setup replaces any existing one before tokens are applied. Properties
              // missing from val therefore take the new object's defaults rather than earlier
              // values, and an empty val gives a default setup, not null.
              FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
              // Tokens are the nested object's former lines, which ToString joined with '|'. A
              // trailing '|' yields an empty token, which fails the match below and is skipped.
              string[] tokens = val.Split(new char[] { '|' });
              foreach (string token in tokens)
              {
                  // '.+' is greedy, so the name runs up to the last '&' in the token: 'Level&-10'
                  // gives name 'Level' and value '-10'. A token with no '&', or nothing before it,
                  // does not match. The Regex is rebuilt for every token, and IgnoreCase has no
                  // effect on a pattern with no literal letters.
                  System.Text.RegularExpressions.Regex r2 = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                  System.Text.RegularExpressions.Match m2 = r2.Match(token);
                  if (m2.Success)
                  {
                      // Result expands the named-group substitution into the text captured for the
                      // name.
                      string tmpname = m2.Result("${name}");
                      // Turning '%' back into ',' undoes the escape ToString applied to commas
                      // inside nested values, so a value written as '2%3' is parsed as '2,3'.
                      string tmpval = m2.Result("${value}").Replace("%",",");
                      // Each pair goes through the setup's own ParsePropertyFromString, so the
                      // names must be those that its ToString produced.
                      FrequencyMaskTriggerSetup.ParsePropertyFromString(tmpname, tmpval);
                  }
              }
          }
          else if (string.Compare(name, "VarPreampGain") == 0)
          { VarPreampGain = double.Parse(val);  }
          else if (string.Compare(name, "FeElectAttenuation") == 0)
          { FeElectAttenuation = double.Parse(val);  }
          else if (string.Compare(name, "AutoFeGainMode") == 0)
          { AutoFeGainMode = bool.Parse(val);  }
          else if (string.Compare(name, "AutoFeGain") == 0)
          { AutoFeGain = double.Parse(val);  }
          else if (string.Compare(name, "ExternalRxPreampLevel") == 0)
          { ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(ExternalSwitchBoxPreampLevel), val);  }
          else if (string.Compare(name, "CustomUserPortEnabled") == 0)
          { CustomUserPortEnabled = bool.Parse(val);  }
          else if (string.Compare(name, "IOBCustomOutput") == 0)
          { IOBCustomOutput = int.Parse(val);  }
          else if (string.Compare(name, "DiagnosticMode") == 0)
          { DiagnosticMode = bool.Parse(val);  }
          else if (string.Compare(name, "Transceiver1Mode") == 0)
          { Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);  }
          else if (string.Compare(name, "Transceiver2Mode") == 0)
          { Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);  }
          else if (string.Compare(name, "UserPort1Direction") == 0)
          { UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);  }
          else if (string.Compare(name, "UserPort2Direction") == 0)
          { UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);  }
          else if (string.Compare(name, "LISNType") == 0)
          { LISNType = (LISNType)Enum.Parse(typeof(LISNType), val);  }
          else if (string.Compare(name, "UserPortLine") == 0)
          { UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val);  }
          else if (string.Compare(name, "ProtectiveEarthMode") == 0)
          { ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val);  }
          else if (string.Compare(name, "HighPassFilterMode") == 0)
          { HighPassFilterMode = bool.Parse(val);  }
          else if (string.Compare(name, "FrontEndSetup") == 0)
          { FrontEndSetup = PelraRel.SAPhysics.PowerRanging.IFrontEndSetup.Parse(val); }
          else if (string.Compare(name, "SignalPathOptimization") == 0)
          { SignalPathOptimization = (SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode), val);  }
          else if (string.Compare(name, "Trigger3Output") == 0)
          { Trigger3Output = (TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);  }
          else if (string.Compare(name, "Trigger3OutputPolarity") == 0)
          { Trigger3OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);  }
          else if (string.Compare(name, "Trigger4Output") == 0)
          { Trigger4Output = (TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);  }
          else if (string.Compare(name, "Trigger4OutputPolarity") == 0)
          { Trigger4OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);  }
          else if (string.Compare(name, "SyncRouteConnectedModules") == 0)
          { 
            // Same empty-means-null rule, and val must be non-null because Trim is called on it.
            if( val.Trim() == string.Empty ) {  SyncRouteConnectedModules = null;  } 
            else {
            string[] values = val.Split(new char[]{','});
            if ( SyncRouteConnectedModules==null || SyncRouteConnectedModules.Length != values.Length) {
               // The array is replaced only when the entry count differs; for '1,3' a two-element
               // array is kept if one already exists and assigned otherwise.
               SyncRouteConnectedModules = new int[values.Length];
            }
            for (int i=0; i<SyncRouteConnectedModules.Length; i++) {
               // Read with int.Parse in the current culture. An empty or non-numeric entry throws
               // FormatException after the earlier entries have already been written.
               SyncRouteConnectedModules[i] = int.Parse(values[i]) ;
            }
            }
          }
          else if (string.Compare(name, "TriggerTimeQualificationCriterion") == 0)
          { TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria), val);  }
          else if (string.Compare(name, "TriggerTimeQualifyDuration1") == 0)
          { TriggerTimeQualifyDuration1 = double.Parse(val);  }
          else if (string.Compare(name, "TriggerTimeQualifyDuration2") == 0)
          { TriggerTimeQualifyDuration2 = double.Parse(val);  }
          else if (string.Compare(name, "ChannelFilterMode") == 0)
          { ChannelFilterMode = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), val);  }
          else if (string.Compare(name, "IFGainOffset") == 0)
          { IFGainOffset = int.Parse(val);  }
          else if (string.Compare(name, "PxiTriggerOutputIndex") == 0)
          { PxiTriggerOutputIndex = int.Parse(val);  }
          else if (string.Compare(name, "PxiTriggerOutput") == 0)
          { PxiTriggerOutput = (TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);  }
          else if (string.Compare(name, "PxiTriggerOutputPolarity") == 0)
          { PxiTriggerOutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);  }
          else if (string.Compare(name, "SegmentedCapture") == 0)
          { SegmentedCapture = bool.Parse(val);  }
          else if (string.Compare(name, "SegmentCount") == 0)
          { SegmentCount = int.Parse(val);  }
          else if (string.Compare(name, "SegmentPreTrigger") == 0)
          { SegmentPreTrigger = double.Parse(val);  }
          else if (string.Compare(name, "SegmentPreTriggerPoints") == 0)
          { SegmentPreTriggerPoints = int.Parse(val);  }
          else if (string.Compare(name, "SegmentPostTrigger") == 0)
          { SegmentPostTrigger = double.Parse(val);  }
          else if (string.Compare(name, "SegmentPostTriggerPoints") == 0)
          { SegmentPostTriggerPoints = int.Parse(val);  }
          else if (string.Compare(name, "FixedSegmentLength") == 0)
          { FixedSegmentLength = bool.Parse(val);  }
          else if (string.Compare(name, "FastSegmentRearm") == 0)
          { FastSegmentRearm = bool.Parse(val);  }
          else if (string.Compare(name, "SegmentTrigger") == 0)
          { SegmentTrigger = (TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val);  }
          else if (string.Compare(name, "SegmentTriggerLevel") == 0)
          { SegmentTriggerLevel = double.Parse(val);  }
          else if (string.Compare(name, "SegmentTriggerSlope") == 0)
          { SegmentTriggerSlope = (TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val);  }
          else if (string.Compare(name, "SegmentLength") == 0)
          { SegmentLength = double.Parse(val);  }
          else if (string.Compare(name, "SegmentLengthPoints") == 0)
          { SegmentLengthPoints = int.Parse(val);  }
          else if (string.Compare(name, "ImageProtect") == 0)
          { ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);  }
          else if (string.Compare(name, "SecondInputAttenuation") == 0)
          { SecondInputAttenuation = double.Parse(val);  }
          else if (string.Compare(name, "SyncRouteGroup") == 0)
          { SyncRouteGroup = (SyncRouteGroup)Enum.Parse(typeof(SyncRouteGroup), val);  }
          else if (string.Compare(name, "LoDithering") == 0)
          { LoDithering = bool.Parse(val);  }
          else if (string.Compare(name, "ImageShiftType") == 0)
          { ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);  }
          else if (string.Compare(name, "ImageShiftCustom") == 0)
          { ImageShiftCustom = double.Parse(val);  }
          else if (string.Compare(name, "SegmentTimeout") == 0)
          { SegmentTimeout = double.Parse(val);  }
          else if (string.Compare(name, "SoftwareFilterSelect") == 0)
          { SoftwareFilterSelect = (SoftwareFirFilterType)Enum.Parse(typeof(SoftwareFirFilterType), val);  }
          else if (string.Compare(name, "TRPortPathSelect") == 0)
          { TRPortPathSelect = (TRPortPathSelection)Enum.Parse(typeof(TRPortPathSelection), val);  }
          else if (string.Compare(name, "DodgeSpurs") == 0)
          { DodgeSpurs = bool.Parse(val);  }
          else if (string.Compare(name, "SegmentTriggerHysteresis") == 0)
          { SegmentTriggerHysteresis = double.Parse(val);  }
          else if (string.Compare(name, "RFPresel_Filter_Selection") == 0)
          { RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val);  }
          else if (string.Compare(name, "AcquisitionPoints64") == 0)
          { AcquisitionPoints64 = long.Parse(val);  }
          else if (string.Compare(name, "UsePortInSharedMemoryMap") == 0)
          { UsePortInSharedMemoryMap = bool.Parse(val);  }
          else if (string.Compare(name, "ExternalCombCalibrationCorrections") == 0)
          { 
            // Clears the list to null for empty or whitespace-only text, which is how ToString
            // writes both null and an empty array.
            if( val.Trim() == string.Empty ) {  ExternalCombCalibrationCorrections = null;  } 
            else {
            string[] values = val.Split(new char[]{','});
            if ( ExternalCombCalibrationCorrections==null || ExternalCombCalibrationCorrections.Length != values.Length) {
               // Replaced only when the entry count differs from the current array length.
               ExternalCombCalibrationCorrections = new Guid[values.Length];
            }
            for (int i=0; i<ExternalCombCalibrationCorrections.Length; i++) {
               // Guid.Parse accepts the standard formats, including the hyphenated one ToString
               // writes. An empty entry throws FormatException after the earlier entries have been
               // stored.
               ExternalCombCalibrationCorrections[i] = Guid.Parse(values[i]) ;
            }
            }
          }
          else if (string.Compare(name, "UseMeterBinIndex") == 0)
          { UseMeterBinIndex = bool.Parse(val);  }
          else if (string.Compare(name, "MeterBinIndex") == 0)
          { MeterBinIndex = int.Parse(val);  }
          else if (string.Compare(name, "NumIterations") == 0)
          { NumIterations = int.Parse(val);  }
          else if (string.Compare(name, "DemodEnabled") == 0)
          { DemodEnabled = bool.Parse(val);  }
          else if (string.Compare(name, "MeterMeasCount") == 0)
          { MeterMeasCount = int.Parse(val);  }
          else
            base.ParsePropertyFromString(name,val);
      }
    };

}
