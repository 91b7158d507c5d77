/*
 * Holds the settings for one streamed IQ-pairs request and exposes them as typed properties that
 * all read and write one IQPairsStreamParameters object, which the constructor creates and fills
 * with defaults before anything else uses it. Callers set properties, may ask the algorithm for a
 * preview built from a clone of those settings, and subscribe to four events that are passed on to
 * the algorithm under the parameter Guid rather than stored here. ToString and
 * ParsePropertyFromString form a text round trip of "Name=value" lines. List values are
 * comma-joined, three nested setups are escaped onto one line, and names this class does not
 * handle go to the base request.
 */
using System;
using System.Text;
using System.Globalization;
using System.ComponentModel;
using System.Runtime.Remoting;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.FrequencyMaskTrigger;

namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Request for streamed IQ pairs data.
    /// </summary>
	public class IQPairsStreamRequest : PhysicsRequest, IIQPairsStreamRequest13
	{
        /// <summary>
        /// This public field lives on the request itself, not in the parameter object. Neither
        /// ToString nor the parameter clone used by PreviewSettings carries it.
        /// </summary>
        public bool notifyFlag;

        /// <summary>
        /// Create object which is derived from PhysicsRequest object, intitializing default parameters.
        /// </summary>
        /// <param name="algorithm">Algorithm to be run with request.</param>
        public IQPairsStreamRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
        {
            // The parameter object must exist before any property below is set, because every
            // default is written through PhysicsParameters.
            m_Parameters = new IQPairsStreamParameters();
            // The parameters keep a reference to the same algorithm the base request was built
            // with.
            m_Parameters.Algorithm = m_algorithm;

            // Each default is assigned through PhysicsParameters, the same object the wrapper
            // properties below read, so the two views agree as soon as construction ends.
            PhysicsParameters.ADCDirect = false;
            PhysicsParameters.ADCDither = ADCDitherMode.Off;
            // Both point counts start at zero. AcquisitionPoints64 is also zeroed further down, so
            // among the length settings only AcquisitionTime starts non-zero.
            PhysicsParameters.AcquisitionPoints = 0;
            PhysicsParameters.AcquisitionTime = 0.001;
            PhysicsParameters.AutoAttenuator = false;
            // Double.ToString writes this default as "1000000000". The general format switches to
            // exponent notation only from 1e15 upward, which appears as "1E+15" and still parses
            // back.
            PhysicsParameters.CenterFrequency = 1e9;
            PhysicsParameters.DataFormat = DataFormat.Double;
            // The file name is set even though the location type below is Simulation. Because it
            // is non-empty, it survives a ToString and parse round trip unchanged rather than
            // turning into null.
            PhysicsParameters.DataSourceLocation = "IQtestData.txt";
            PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Simulation;
            PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
            PhysicsParameters.DCCoupled = false;
            PhysicsParameters.ElecAttBypass = true;
            PhysicsParameters.ElecAttenuation = 0.0;
            PhysicsParameters.ExternalAtten = 0.0;
            PhysicsParameters.FilterShape = RBWType.FlatTop;
            PhysicsParameters.FrameTrigOffsetOnce = 0.0;
            PhysicsParameters.FrameTriggerPeriod = 0.001;
            PhysicsParameters.FrameTriggerSync = PeriodTrigSyncSource.None;
            // The IF bandwidth starts at 1e6, written as "1000000". PreFilterBW below starts ten
            // times wider at 1e7.
            PhysicsParameters.IFBW = 1e6;
            PhysicsParameters.IFMixACPFilter = false;
            PhysicsParameters.IFWideMax = false;
            PhysicsParameters.IFGain = 0.0;
            PhysicsParameters.IFType = IFTypes.AutoIF;
            PhysicsParameters.LOMode = LOMode.SLN;
            PhysicsParameters.MechAttenuation = 0.0;
            PhysicsParameters.PreFilterBW = 1e7;
            PhysicsParameters.PreFilterEnable = PreFilterEnable.Off;
            PhysicsParameters.PreAmpMode = PreAmpMode.Off;
            PhysicsParameters.PreSelectorOffset = 0.0;
            PhysicsParameters.RecycleData = OffLowMedHigh.High;
            PhysicsParameters.RFGain = 0.0;
            // 2e-7 is the reciprocal of 5e6. With the AcquisitionTime of 0.001 set above, it spans
            // 0.001 / 2e-7 = 5000 sample intervals.
            PhysicsParameters.SampleTime = 2e-7;
            PhysicsParameters.SignalInput = SignalInput.FpMainRf;
            PhysicsParameters.TimeCorrections = OnOff.Auto;
            PhysicsParameters.TriggerDelay = 0.0;
            PhysicsParameters.TriggerDelayPoints = 0;
            PhysicsParameters.TriggerGlitchMaskHigh = 0.0;
            PhysicsParameters.TriggerGlitchMaskLow = 0.0;
            PhysicsParameters.TriggerHoldoff = 0.0;
            // A negative level keeps its sign through the text round trip. This default is written
            // as "-6" and parsed back by Double.Parse.
            PhysicsParameters.TriggerLevel = -6.0;
            PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.TriggerSource = TriggerSource.Free;
            PhysicsParameters.TriggerTimeout = 1.0;
            PhysicsParameters.Trigger1Output = TriggerOutType.Off;
            PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.Trigger2Output = TriggerOutType.Off;
            PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.UsePreSelector = true;
            // The decimation factor starts at 1 with the mode set to Manual on the next line. Both
            // are stored separately and serialised on separate lines.
            PhysicsParameters.VideoDecimation = 1;
            PhysicsParameters.VideoDecimationMode = AutoManual.Manual;
            PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            // This default is written as "10000000". It is stored even though the reference source
            // above is internal, and it round-trips like any other double.
            PhysicsParameters.ExternalReferenceFrequency = 1.0e7;
            PhysicsParameters.IQAccuracyMode = true;
            PhysicsParameters.StreamingPort = StreamPort.None;
            // Under a culture whose decimal separator is a period this is written "0.1", and under
            // a comma culture "0,1". See ParsePropertyFromString for what that means when reading.
            PhysicsParameters.UpdateRate = .1;
            PhysicsParameters.OverloadStatusPollingRate = .5;
            // StreamLength is a long, and it is read back with Int64.Parse.
            PhysicsParameters.StreamLength = 1000000;
            PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0.0;
            PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0.0;
            // This starts as an empty list rather than null. After a ToString/parse round trip it
            // becomes null.
            PhysicsParameters.HWAccListIQConfig = new HWAccListIQInfo[0];
            PhysicsParameters.GateHoldOffMode = GateHoldOffMode.Auto;
            PhysicsParameters.GateRecoveryMode = GateRecoveryMode.Auto;
            PhysicsParameters.GateRecovery = 0.0;
            PhysicsParameters.GateDelay = 0.0;
            PhysicsParameters.GateDuration = 0.0;
            PhysicsParameters.GateLevel = 5.0;
            PhysicsParameters.GateMethod = GateMethod.None;
            PhysicsParameters.GateSlope = GateSlope.Positive;
            PhysicsParameters.GateSource = GateSource.ExtRear;
            PhysicsParameters.GateType = GateType.Edge;
            PhysicsParameters.ChannelFilterAlpha = 0.2;
            PhysicsParameters.ChannelFilterBandwidth = 0.8;
            PhysicsParameters.ChannelFilterDelay = 0.0;
            PhysicsParameters.ChannelFilterTapCount = 256;
            PhysicsParameters.ChannelFilterShape = ChannelFilterShapeEnum.None;
            // The tap array length matches ChannelFilterTapCount, which is 256.
            PhysicsParameters.ChannelFilterTaps = new double[256];
            PhysicsParameters.ForceFrameTrigSync = false;
            PhysicsParameters.ResourceHandle = System.Guid.Empty;
            PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            PhysicsParameters.ArbIFOutFreq = 7e7;
            PhysicsParameters.SetupOnly = false;
            PhysicsParameters.EnableAuxTriggerDelay = true;
            PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            PhysicsParameters.LowBandSwitchBypass = false;
            PhysicsParameters.MechanicalAttenuatorBypass = false;
            // Guid.ToString writes the 36-character hyphenated form, which the Guid constructor
            // used when parsing accepts, so any Guid set here comes back equal.
            PhysicsParameters.CaptureID = System.Guid.Empty;
            // This starts as an empty name. After a text round trip it is read back as null.
            PhysicsParameters.CaptureName = "";
            PhysicsParameters.DeepCapture = false;
            PhysicsParameters.ArbitrarySampleRate = false;
            PhysicsParameters.RelativeWBBurstTrigger = false;
            PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = 0.1;
            PhysicsParameters.YtfLowNoise = false;
            PhysicsParameters.AccumulationMode = AccumulationModeEnum.Off;
            // Count and period both start at 1 while the accumulation mode is Off. Both are ints,
            // so saved text above 2147483647 throws OverflowException when read.
            PhysicsParameters.AccumulationCount = 1;
            PhysicsParameters.AccumulationPeriod = 1;
            PhysicsParameters.CaptureBitPacking = CaptureBitPackingEnum.None;
            // ToString does not write DataMarshallingObject, and ParsePropertyFromString has no
            // branch for it. A text round trip leaves it at whatever the receiving request already
            // holds, which is this fresh object for a newly built request.
            PhysicsParameters.DataMarshallingObject = new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject();
            // The null values here (HardbopControl, ExtAmpCorIDs, the mask trigger, the front-end
            // setup and others) are written by ToString as empty values.
            PhysicsParameters.HardbopControl = null;
            PhysicsParameters.GateGlitchMaskHigh = 0.0;
            PhysicsParameters.GateGlitchMaskLow = 0.0;
            PhysicsParameters.UseRFPreselector = false;
            PhysicsParameters.RFPresel_BandLock = RFPresel_BandLockEnum.None;
            PhysicsParameters.RFPresel_CalPath = RFPresel_CalPathEnum.Off;
            PhysicsParameters.RFPresel_FilterTuningFrequency = 5.0e7;
            PhysicsParameters.RFPresel_DDSFrequency = 3.0e7;
            // Unlike the nested setups set to null below, MixerSetup starts as a real object. So
            // even a fresh request's ToString output carries an escaped MixerSetup line with
            // content instead of an empty value.
            PhysicsParameters.MixerSetup = new PelraRel.SAPhysics.ExternalMixing.MixerSetup();
            PhysicsParameters.UseExternalSwitchBox = false;
            PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
            PhysicsParameters.ExternalRxPreampOn = false;
            PhysicsParameters.ExtAmpCorIDs = null;
            PhysicsParameters.ExtendIfFlatness = false;
            PhysicsParameters.SyncRoute = SyncConfig.None;
            // When parsing meets the "FrequencyMaskTriggerSetup=" line, it always builds a new
            // setup, even for an empty value. After a round trip, this null default becomes a
            // default-constructed object rather than null.
            PhysicsParameters.FrequencyMaskTriggerSetup = null;
            PhysicsParameters.VarPreampGain = 0.0;
            PhysicsParameters.FeElectAttenuation = 0.0;
            PhysicsParameters.AutoFeGainMode = false;
            PhysicsParameters.AutoFeGain = -10.0;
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
            // Null here is written as an empty value and read back as null, so this default
            // survives a round trip unchanged.
            PhysicsParameters.SyncRouteConnectedModules = null;
            PhysicsParameters.TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None;
            PhysicsParameters.TriggerTimeQualifyDuration1 = 0.0;
            PhysicsParameters.TriggerTimeQualifyDuration2 = 0.0;
            PhysicsParameters.ChannelFilterMode = ChannelFilterTapMode.Real;
            PhysicsParameters.IFGainOffset = 0;
            PhysicsParameters.PxiTriggerOutputIndex = 0;
            PhysicsParameters.PxiTriggerOutput = TriggerOutType.Off;
            PhysicsParameters.PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.SegmentedCapture = false;
            PhysicsParameters.SegmentCount = 0;
            PhysicsParameters.SegmentPreTrigger = 0.0;
            PhysicsParameters.SegmentPreTriggerPoints = 0;
            PhysicsParameters.SegmentPostTrigger = 0.0;
            PhysicsParameters.SegmentPostTriggerPoints = 0;
            PhysicsParameters.FixedSegmentLength = false;
            PhysicsParameters.FastSegmentRearm = false;
            PhysicsParameters.SegmentTrigger = TriggerSource.Video;
            PhysicsParameters.SegmentTriggerLevel = -40.0;
            PhysicsParameters.SegmentTriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.SegmentLength = 0.0;
            PhysicsParameters.SegmentLengthPoints = 0;
            PhysicsParameters.ImageProtect = ImageProtectMode.Off;
            // This is the only attenuation default that is not zero. ElecAttenuation,
            // ExternalAtten, MechAttenuation and FeElectAttenuation all start at 0.0.
            PhysicsParameters.SecondInputAttenuation = 20.0;
            PhysicsParameters.SyncRouteGroup = SyncRouteGroup.None;
            PhysicsParameters.LoDithering = false;
            PhysicsParameters.ImageShiftType = PelraRel.Physics.ImageShiftFrequency.None;
            PhysicsParameters.ImageShiftCustom = 0.0;
            // A negative default is written as "-1" and read back with its sign. The same holds
            // for SegmentTriggerHysteresis further down.
            PhysicsParameters.SegmentTimeout = -1.0;
            PhysicsParameters.SoftwareFilterSelect = SoftwareFirFilterType.None;
            PhysicsParameters.TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
            PhysicsParameters.DodgeSpurs = false;
            PhysicsParameters.SegmentTriggerHysteresis = -1.0;
            PhysicsParameters.RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            PhysicsParameters.AcquisitionPoints64 = 0;
            // The empty line ToString writes for null is parsed back to null, so this default is
            // stable across a round trip.
            PhysicsParameters.ExternalCombCalibrationCorrections = null;

            // This is created last so it uses the parameter Guid that is already in place, the
            // same Guid the event accessors tag their handlers with.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }

        /// <summary>
        /// This is a per-instance lock object shared by every event accessor below.
        /// </summary>
        protected object m_eventLock = new object();

        /// <summary>
        /// Algorithm parameters as IQPairsStreamParameters
        /// </summary>
        public IQPairsStreamParameters PhysicsParameters
        {
            // The "as" cast yields null if m_Parameters is replaced by another parameter type, and
            // every wrapper property would then throw a NullReferenceException.
            get { return m_Parameters as IQPairsStreamParameters; }
        }
        
        /// <summary>
        /// The algorithm gets a clone of the parameters, so anything it changes while previewing
        /// does not reach this request's settings. The result is null if the algorithm returns
        /// something other than CompleteEventArgs.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // m_Parameters is cloned directly rather than through PhysicsParameters. If Clone
            // returns something that is not a PhysicsParameters, the "as" cast hands the algorithm
            // null.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// Like every property below, this keeps no field of its own. Reads and writes go straight
        /// to PhysicsParameters, so ToString always writes the value the parameter object holds at
        /// that moment.
        /// </summary>
        public bool ADCDirect
        {
            get { return PhysicsParameters.ADCDirect; }
            set { PhysicsParameters.ADCDirect = value; }
        }

        /// <summary>
        /// ToString writes the member name, which is "Off" for the constructor default. Enum.Parse
        /// reads a name back and also accepts the member's number in text form.
        /// </summary>
        public ADCDitherMode ADCDither
        {
            get { return PhysicsParameters.ADCDither; }
            set { PhysicsParameters.ADCDither = value; }
        }

        /// <summary>
        /// This is an int. Parsing uses Int32.Parse, so a saved value above 2147483647 throws
        /// OverflowException. AcquisitionPoints64 holds a long instead.
        /// </summary>
        public int AcquisitionPoints
        {
            get { return PhysicsParameters.AcquisitionPoints; }
            set { PhysicsParameters.AcquisitionPoints = value; }
        }

        /// <summary>
        /// Doubles like this one are written in the current culture's format. For example, 0.001
        /// becomes "0.001" under a period culture and "0,001" under a comma culture.
        /// </summary>
        public double AcquisitionTime
        {
            get { return PhysicsParameters.AcquisitionTime; }
            set { PhysicsParameters.AcquisitionTime = value; }
        }

        /// <summary>
        /// The default false is written "False". Boolean.Parse ignores case and surrounding white
        /// space, so " false " also loads, but "0" or "no" throw FormatException.
        /// </summary>
        public bool AutoAttenuator
        {
            get { return PhysicsParameters.AutoAttenuator; }
            set { PhysicsParameters.AutoAttenuator = value; }
        }

        /// <summary>
        /// Setting this changes the shared parameter object at once. PreviewSettings is the only
        /// member here that works on a copy.
        /// </summary>
        public double CenterFrequency
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value; }
        }

        /// <summary>
        /// The property and its enum type share the name DataFormat. In ParsePropertyFromString the
        /// cast and the typeof refer to the type, and the assignment refers to the property.
        /// </summary>
        public DataFormat DataFormat
        {
            get { return PhysicsParameters.DataFormat; }
            set { PhysicsParameters.DataFormat = value; }
        }

        /// <summary>
        /// Category attributes from System.ComponentModel group properties for display. They have
        /// no effect on what ToString writes or how parsing reads it.
        /// </summary>
        [Category("DataSource")]
        public string DataSourceLocation
        {
            get { return PhysicsParameters.DataSourceLocation; }
            set { PhysicsParameters.DataSourceLocation = value; }
        }

        /// <summary>
        /// Nested enum types such as DataSource.LocationType are written by their bare member name,
        /// with no type prefix, so the text shows only the member.
        /// </summary>
        [Category("DataSource")]
        public DataSource.LocationType DataSourceLocationType
        {
            get { return PhysicsParameters.DataSourceLocationType; }
            set { PhysicsParameters.DataSourceLocationType = value; }
        }

        [Category("DataSource")]
        public DataSource.SimulationType DataSourceSimulationType
        {
            get { return PhysicsParameters.DataSourceSimulationType; }
            set { PhysicsParameters.DataSourceSimulationType = value; }
        }

        /// <summary>
        /// DCCoupled starts false and is written "False". Like every bool here, it reads back with
        /// Boolean.Parse.
        /// </summary>
        public bool DCCoupled
        {
            get { return PhysicsParameters.DCCoupled; }
            set { PhysicsParameters.DCCoupled = value; }
        }

        /// <summary>
        /// The constructor sets four bool settings to true: this one, UsePreSelector,
        /// IQAccuracyMode and EnableAuxTriggerDelay. Every other bool it sets starts false.
        /// </summary>
        public bool ElecAttBypass
        {
            get { return PhysicsParameters.ElecAttBypass; }
            set { PhysicsParameters.ElecAttBypass = value; }
        }

        /// <summary>
        /// A zero double is written as "0", not "0.0", and Double.Parse reads it back as 0.0.
        /// </summary>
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

        /// <summary>
        /// The default member FlatTop is written by name. Renaming a member of RBWType would make
        /// text that holds the old name throw ArgumentException when read.
        /// </summary>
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

        /// <summary>
        /// This starts at 0.001, the same number as AcquisitionTime, but the two are separate
        /// settings. Changing one does not change the other.
        /// </summary>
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

        /// <summary>
        /// IFBW round-trips as a plain double. Nothing in this class compares it with PreFilterBW
        /// or SampleTime.
        /// </summary>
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

        /// <summary>
        /// The default member AutoIF is written by name. The enum type IFTypes differs from the
        /// property name IFType, but the text key is always the property name.
        /// </summary>
        public IFTypes IFType
        {
            get { return PhysicsParameters.IFType; }
            set { PhysicsParameters.IFType = value; }
        }

        /// <summary>
        /// Here too the property and its enum type share a name, as with DataFormat. Other pairs
        /// like this are PreFilterEnable, PreAmpMode, SignalInput, TriggerSlope and TriggerSource.
        /// </summary>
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

        /// <summary>
        /// This starts at 1e7, written "10000000". It is independent of PreFilterEnable, which
        /// starts Off.
        /// </summary>
        public double PreFilterBW
        {
            get { return PhysicsParameters.PreFilterBW; }
            set { PhysicsParameters.PreFilterBW = value; }
        }

        public PreFilterEnable PreFilterEnable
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

        /// <summary>
        /// The default member is High. It is stored and written by name like the other enum
        /// settings.
        /// </summary>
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
        /// The default 2e-7 is written "2E-07" in exponent notation, because small magnitudes
        /// switch format. Double.Parse accepts that form.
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

        /// <summary>
        /// This enum has an Auto member besides on and off. The constructor picks Auto.
        /// </summary>
        public OnOff TimeCorrections
        {
            get { return PhysicsParameters.TimeCorrections; }
            set { PhysicsParameters.TimeCorrections = value; }
        }

        /// <summary>
        /// The time delay and TriggerDelayPoints are stored and written separately. Nothing in this
        /// class converts one into the other.
        /// </summary>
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

        /// <summary>
        /// The default -6.0 is written "-6". It is stored while TriggerSource is Free, and nothing
        /// here checks the two against each other.
        /// </summary>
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

        /// <summary>
        /// The default 1.0 is written "1".
        /// </summary>
        public double TriggerTimeout
        {
            get { return PhysicsParameters.TriggerTimeout; }
            set { PhysicsParameters.TriggerTimeout = value; }
        }

        /// <summary>
        /// Trigger outputs 1 to 4 and the PXI output each pair a TriggerOutType with a
        /// TriggerOutPolarity. The constructor sets all of them to Off and Positive.
        /// </summary>
        public TriggerOutType Trigger1Output
        {
            get { return PhysicsParameters.Trigger1Output; }
            set { PhysicsParameters.Trigger1Output = value; }
        }

        public TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return PhysicsParameters.Trigger1OutputPolarity; }
            set { PhysicsParameters.Trigger1OutputPolarity = value; }
        }

        public TriggerOutType Trigger2Output
        {
            get { return PhysicsParameters.Trigger2Output; }
            set { PhysicsParameters.Trigger2Output = value; }
        }

        public TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return PhysicsParameters.Trigger2OutputPolarity; }
            set { PhysicsParameters.Trigger2OutputPolarity = value; }
        }

        public bool UsePreSelector
        {
            get { return PhysicsParameters.UsePreSelector; }
            set { PhysicsParameters.UsePreSelector = value; }
        }

        /// <summary>
        /// This is an int that starts at 1. Text such as "1.5" throws FormatException in
        /// Int32.Parse rather than being rounded.
        /// </summary>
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
            get { return PhysicsParameters.FrequencyReferenceSource; }
            set { PhysicsParameters.FrequencyReferenceSource = value; }
        }

        /// <summary>
        /// This starts at 1.0e7, written "10000000".
        /// </summary>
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

        /// <summary>
        /// The streaming settings below are grouped under the "Stream" category. StreamingPort
        /// starts at the member None.
        /// </summary>
        [Category("Stream")]
        public StreamPort StreamingPort
        {
            get { return PhysicsParameters.StreamingPort; }
            set { PhysicsParameters.StreamingPort = value; }
        }

        /// <summary>
        /// The default .1 is written "0.1" under a period-decimal culture. It must be read under
        /// the same kind of culture to get 0.1 back.
        /// </summary>
        [Category("Stream")]
        public double UpdateRate
        {
            get { return PhysicsParameters.UpdateRate; }
            set { PhysicsParameters.UpdateRate = value; }
        }

        [Category("Stream")]
        public double OverloadStatusPollingRate
        {
            get { return PhysicsParameters.OverloadStatusPollingRate; }
            set { PhysicsParameters.OverloadStatusPollingRate = value; }
        }

        /// <summary>
        /// This is a long, so values past the int range survive. For example, 3000000000 is written
        /// as digits and read back by Int64.Parse.
        /// </summary>
        [Category("Stream")]
        public long StreamLength
        {
            get { return PhysicsParameters.StreamLength; }
            set { PhysicsParameters.StreamLength = value; }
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

        /// <summary>
        /// Each element is written with HWAccListIQInfo.ToString and read back by creating a new
        /// element and calling its Parse on that element's comma field.
        /// </summary>
        public PelraRel.Physics.HWAccListIQInfo [] HWAccListIQConfig
        {
            get { return PhysicsParameters.HWAccListIQConfig; }
            set { PhysicsParameters.HWAccListIQConfig = value; }
        }

        /// <summary>
        /// The mode starts at Auto. The GateHoldOff value next to it is written and parsed on its
        /// own line.
        /// </summary>
        public GateHoldOffMode GateHoldOffMode
        {
            get { return PhysicsParameters.GateHoldOffMode; }
            set { PhysicsParameters.GateHoldOffMode = value; }
        }

        /// <summary>
        /// This is not set in the constructor, unlike GateHoldOffMode, so it keeps the parameter
        /// object's own default.
        /// </summary>
        public double GateHoldOff
        {
            get { return PhysicsParameters.GateHoldOff; }
            set { PhysicsParameters.GateHoldOff = value; }
        }

        public GateRecoveryMode GateRecoveryMode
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

        /// <summary>
        /// This starts at 5.0, written "5". The neighbouring gate settings start at 0.0 or at enum
        /// members set in the constructor.
        /// </summary>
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

        /// <summary>
        /// Alpha, bandwidth and delay are written in the current culture, unlike the taps, which
        /// always use the invariant culture.
        /// </summary>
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

        /// <summary>
        /// The count and the length of ChannelFilterTaps are stored and parsed independently. Both
        /// start at 256, but nothing in this class keeps them equal afterwards.
        /// </summary>
        public int ChannelFilterTapCount
        {
            get { return PhysicsParameters.ChannelFilterTapCount; }
            set { PhysicsParameters.ChannelFilterTapCount = value; }
        }

        public ChannelFilterShapeEnum ChannelFilterShape
        {
            get { return PhysicsParameters.ChannelFilterShape; }
            set { PhysicsParameters.ChannelFilterShape = value; }
        }

        /// <summary>
        /// Assigning a new array replaces the taps wholesale. ParsePropertyFromString fills the
        /// existing array in place only when the incoming field count equals its current length.
        /// </summary>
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

        /// <summary>
        /// ToString writes this Guid in its hyphenated form. Parsing uses the Guid constructor,
        /// which throws FormatException on an empty value.
        /// </summary>
        public Guid ResourceHandle
        {
            get { return PhysicsParameters.ResourceHandle; }
            set { PhysicsParameters.ResourceHandle = value; }
        }

        [Category("Aux IF Out")]
        public AuxIFOutType AuxIFOutType
        {
            get { return PhysicsParameters.AuxIFOutType; }
            set { PhysicsParameters.AuxIFOutType = value; }
        }

        /// <summary>
        /// This starts at 7e7, written "70000000".
        /// </summary>
        [Category("Aux IF Out")]
        public double ArbIFOutFreq
        {
            get { return PhysicsParameters.ArbIFOutFreq; }
            set { PhysicsParameters.ArbIFOutFreq = value; }
        }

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
            get { return PhysicsParameters.MechanicalAttenuatorBypass; }
            set { PhysicsParameters.MechanicalAttenuatorBypass = value; }
        }

        /// <summary>
        /// The DeepCapture group holds an id, a name and an enable flag. Only the name has the
        /// empty-means-null rule when parsed.
        /// </summary>
        [Category("DeepCapture")]
        public Guid CaptureID
        {
            get { return PhysicsParameters.CaptureID; }
            set { PhysicsParameters.CaptureID = value; }
        }

        /// <summary>
        /// Both null and "" are written as "CaptureName=". Both therefore read back as null.
        /// </summary>
        [Category("DeepCapture")]
        public string CaptureName
        {
            get { return PhysicsParameters.CaptureName; }
            set { PhysicsParameters.CaptureName = value; }
        }

        [Category("DeepCapture")]
        public bool DeepCapture
        {
            get { return PhysicsParameters.DeepCapture; }
            set { PhysicsParameters.DeepCapture = value; }
        }

        /// <summary>
        /// These bool settings are stored without any link between them. Each appears on its own
        /// "Name=True" or "Name=False" line.
        /// </summary>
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

        public AccumulationModeEnum AccumulationMode
        {
            get { return PhysicsParameters.AccumulationMode; }
            set { PhysicsParameters.AccumulationMode = value; }
        }

        /// <summary>
        /// This is an int read with Int32.Parse, so text such as "1.0" throws FormatException.
        /// </summary>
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

        public CaptureBitPackingEnum CaptureBitPacking
        {
            get { return PhysicsParameters.CaptureBitPacking; }
            set { PhysicsParameters.CaptureBitPacking = value; }
        }

        /// <summary>
        /// ToString does not write this property, so it cannot be restored from the text form. A
        /// "DataMarshallingObject=" line, if one appeared, would be handed to the base request's
        /// parser.
        /// </summary>
        public PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
        {
            get { return PhysicsParameters.DataMarshallingObject; }
            set { PhysicsParameters.DataMarshallingObject = value; }
        }

        /// <summary>
        /// ToString writes no HardbopControl line, so this value does not travel through the text
        /// round trip at all, whether null or set.
        /// </summary>
        [Category("Hardbop")]
        public FeldsparHardbopControl HardbopControl
        {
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
        
        /// <summary>
        /// The RF preselector frequencies start at 5.0e7 and 3.0e7, written "50000000" and
        /// "30000000". The band lock and cal path start at None and Off.
        /// </summary>
        [Category("RF Preselector")]
        public bool UseRFPreselector
        {
            get { return PhysicsParameters.UseRFPreselector; }
            set { PhysicsParameters.UseRFPreselector = value; }
        }

        [Category("RF Preselector")]
        public RFPresel_BandLockEnum RFPresel_BandLock
        {
            get { return PhysicsParameters.RFPresel_BandLock; }
            set { PhysicsParameters.RFPresel_BandLock = value; }
        }

        [Category("RF Preselector")]
        public RFPresel_CalPathEnum RFPresel_CalPath
        {
            get { return PhysicsParameters.RFPresel_CalPath; }
            set { PhysicsParameters.RFPresel_CalPath = value; }
        }

        [Category("RF Preselector")]
        public double RFPresel_FilterTuningFrequency
        {
            get { return PhysicsParameters.RFPresel_FilterTuningFrequency; }
            set { PhysicsParameters.RFPresel_FilterTuningFrequency = value; }
        }
        [Category("RF Preselector")]
        public double RFPresel_DDSFrequency
        {
            get { return PhysicsParameters.RFPresel_DDSFrequency; }
            set { PhysicsParameters.RFPresel_DDSFrequency = value; }
        }
        /// <summary>
        /// ToString writes the escaped one-line form of this object, and parsing passes that same
        /// text to MixerSetup.Parse.
        /// </summary>
        [Category("ExternalMixing")]
        public PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup
        {
            get { return PhysicsParameters.MixerSetup; }
            set { PhysicsParameters.MixerSetup = value; }
        }

        [Category("ExternalSwitchBox")]
        public bool UseExternalSwitchBox
        {
            get { return PhysicsParameters.UseExternalSwitchBox; }
            set { PhysicsParameters.UseExternalSwitchBox = value; }
        }

        [Category("ExternalSwitchBox")]
        public ExternalSignalInput ExternalRxInSwitch
        {
            get { return PhysicsParameters.ExternalRxInSwitch; }
            set { PhysicsParameters.ExternalRxInSwitch = value; }
        }

        [Category("ExternalSwitchBox")]
        public bool ExternalRxPreampOn
        {
            get { return PhysicsParameters.ExternalRxPreampOn; }
            set { PhysicsParameters.ExternalRxPreampOn = value; }
        }

        /// <summary>
        /// Null elements are written as empty fields and come back as null. So {"a", null, "b"}
        /// becomes "a,,b" and then three IDs with a null middle.
        /// </summary>
        [Category("ExternalAmpCor")]
        public string[] ExtAmpCorIDs
        {
            get { return PhysicsParameters.ExtAmpCorIDs; }
            set { PhysicsParameters.ExtAmpCorIDs = value; }
        }

        public bool ExtendIfFlatness
        {
            get { return PhysicsParameters.ExtendIfFlatness; }
            set { PhysicsParameters.ExtendIfFlatness = value; }
        }

        public SyncConfig SyncRoute
        {
            get { return PhysicsParameters.SyncRoute; }
            set { PhysicsParameters.SyncRoute = value; }
        }

        /// <summary>
        /// This starts null. After a round trip it becomes a new default-constructed object,
        /// because parsing always creates one when this key is present.
        /// </summary>
        public FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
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

        /// <summary>
        /// This starts at -10.0, written "-10", while AutoFeGainMode is false.
        /// </summary>
        public double AutoFeGain
        {
            get { return PhysicsParameters.AutoFeGain; }
            set { PhysicsParameters.AutoFeGain = value; }
        }

        [Category("ExternalSwitchBox")]
        public ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get { return PhysicsParameters.ExternalRxPreampLevel; }
            set { PhysicsParameters.ExternalRxPreampLevel = value; }
        }

        [Category("RF Presel IOB")]
        public bool CustomUserPortEnabled
        {
            get { return PhysicsParameters.CustomUserPortEnabled; }
            set { PhysicsParameters.CustomUserPortEnabled = value; }
        }

        /// <summary>
        /// This is an int read with Int32.Parse. A value given in hexadecimal text such as "0xFF"
        /// throws FormatException.
        /// </summary>
        [Category("RF Presel IOB")]
        public int IOBCustomOutput
        {
            get { return PhysicsParameters.IOBCustomOutput; }
            set { PhysicsParameters.IOBCustomOutput = value; }
        }

        [Category("RF Presel IOB")]
        public bool DiagnosticMode
        {
            get { return PhysicsParameters.DiagnosticMode; }
            set { PhysicsParameters.DiagnosticMode = value; }
        }

        [Category("RF Presel IOB")]
        public LISNTransceiverMode Transceiver1Mode
        {
            get { return PhysicsParameters.Transceiver1Mode; }
            set { PhysicsParameters.Transceiver1Mode = value; }
        }

        [Category("RF Presel IOB")]
        public LISNTransceiverMode Transceiver2Mode
        {
            get { return PhysicsParameters.Transceiver2Mode; }
            set { PhysicsParameters.Transceiver2Mode = value; }
        }

        [Category("RF Presel IOB")]
        public LISNUserPortDirection UserPort1Direction
        {
            get { return PhysicsParameters.UserPort1Direction; }
            set { PhysicsParameters.UserPort1Direction = value; }
        }

        [Category("RF Presel IOB")]
        public LISNUserPortDirection UserPort2Direction
        {
            get { return PhysicsParameters.UserPort2Direction; }
            set { PhysicsParameters.UserPort2Direction = value; }
        }

        [Category("RF Presel IOB")]
        public LISNType LISNType
        {
            get { return PhysicsParameters.LISNType; }
            set { PhysicsParameters.LISNType = value; }
        }

        [Category("RF Presel IOB")]
        public PelraRel.Physics.UserPortLine UserPortLine
        {
            get { return PhysicsParameters.UserPortLine; }
            set { PhysicsParameters.UserPortLine = value; }
        }

        [Category("RF Presel IOB")]
        public LISNPEarth ProtectiveEarthMode
        {
            get { return PhysicsParameters.ProtectiveEarthMode; }
            set { PhysicsParameters.ProtectiveEarthMode = value; }
        }

        [Category("RF Presel IOB")]
        public bool HighPassFilterMode
        {
            get { return PhysicsParameters.HighPassFilterMode; }
            set { PhysicsParameters.HighPassFilterMode = value; }
        }

        /// <summary>
        /// The escaped text is handed to IFrontEndSetup.Parse exactly as ToString wrote it,
        /// including for the empty value written when this is null.
        /// </summary>
        [Category("Front End Ranging")]
        public IFrontEndSetup FrontEndSetup
        {
            get { return PhysicsParameters.FrontEndSetup; }
            set { PhysicsParameters.FrontEndSetup = value; }
        }

        public SignalPathOptimizationMode SignalPathOptimization
        {
            get { return PhysicsParameters.SignalPathOptimization; }
            set { PhysicsParameters.SignalPathOptimization = value; }
        }

        public TriggerOutType Trigger3Output
        {
            get { return PhysicsParameters.Trigger3Output; }
            set { PhysicsParameters.Trigger3Output = value; }
        }

        public TriggerOutPolarity Trigger3OutputPolarity
        {
            get { return PhysicsParameters.Trigger3OutputPolarity; }
            set { PhysicsParameters.Trigger3OutputPolarity = value; }
        }

        public TriggerOutType Trigger4Output
        {
            get { return PhysicsParameters.Trigger4Output; }
            set { PhysicsParameters.Trigger4Output = value; }
        }

        public TriggerOutPolarity Trigger4OutputPolarity
        {
            get { return PhysicsParameters.Trigger4OutputPolarity; }
            set { PhysicsParameters.Trigger4OutputPolarity = value; }
        }

        /// <summary>
        /// Each module number is written with int.ToString and read with Int32.Parse. So {1, 2}
        /// becomes "1,2", and an empty field between commas throws FormatException.
        /// </summary>
        public int[] SyncRouteConnectedModules
        {
            get { return PhysicsParameters.SyncRouteConnectedModules; }
            set { PhysicsParameters.SyncRouteConnectedModules = value; }
        }

        public TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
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

        /// <summary>
        /// The text key is the property name "ChannelFilterMode", while the enum type is
        /// ChannelFilterTapMode. Only member names of that type parse.
        /// </summary>
        public PelraRel.Physics.ChannelFilterTapMode ChannelFilterMode
        {
            get { return PhysicsParameters.ChannelFilterMode; }
            set { PhysicsParameters.ChannelFilterMode = value; }
        }

        /// <summary>
        /// Unlike IFGain, which is a double, this offset is an int. Text such as "0.5" throws
        /// FormatException.
        /// </summary>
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

        public TriggerOutType PxiTriggerOutput
        {
            get { return PhysicsParameters.PxiTriggerOutput; }
            set { PhysicsParameters.PxiTriggerOutput = value; }
        }

        public TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get { return PhysicsParameters.PxiTriggerOutputPolarity; }
            set { PhysicsParameters.PxiTriggerOutputPolarity = value; }
        }

        /// <summary>
        /// In the segmented-capture group, each length, trigger offset and count is held twice, as
        /// a time and as a point count. Both forms are written and parsed separately.
        /// </summary>
        [Category("Segmented Capture")]
        public bool SegmentedCapture
        {
            get { return PhysicsParameters.SegmentedCapture; }
            set { PhysicsParameters.SegmentedCapture = value; }
        }

        /// <summary>
        /// SegmentCount starts at 0. Like the other point counts here, it is an int limited to
        /// 2147483647 when parsed.
        /// </summary>
        [Category("Segmented Capture")]
        public int SegmentCount
        {
            get { return PhysicsParameters.SegmentCount; }
            set { PhysicsParameters.SegmentCount = value; }
        }

        [Category("Segmented Capture")]
        public double SegmentPreTrigger
        {
            get { return PhysicsParameters.SegmentPreTrigger; }
            set { PhysicsParameters.SegmentPreTrigger = value; }
        }

        [Category("Segmented Capture")]
        public int SegmentPreTriggerPoints
        {
            get { return PhysicsParameters.SegmentPreTriggerPoints; }
            set { PhysicsParameters.SegmentPreTriggerPoints = value; }
        }

        [Category("Segmented Capture")]
        public double SegmentPostTrigger
        {
            get { return PhysicsParameters.SegmentPostTrigger; }
            set { PhysicsParameters.SegmentPostTrigger = value; }
        }

        [Category("Segmented Capture")]
        public int SegmentPostTriggerPoints
        {
            get { return PhysicsParameters.SegmentPostTriggerPoints; }
            set { PhysicsParameters.SegmentPostTriggerPoints = value; }
        }

        [Category("Segmented Capture")]
        public bool FixedSegmentLength
        {
            get { return PhysicsParameters.FixedSegmentLength; }
            set { PhysicsParameters.FixedSegmentLength = value; }
        }

        [Category("Segmented Capture")]
        public bool FastSegmentRearm
        {
            get { return PhysicsParameters.FastSegmentRearm; }
            set { PhysicsParameters.FastSegmentRearm = value; }
        }

        /// <summary>
        /// The segment trigger starts at the member Video, with a level of -40.0 written as "-40"
        /// and a positive slope.
        /// </summary>
        [Category("Segmented Capture")]
        public TriggerSource SegmentTrigger
        {
            get { return PhysicsParameters.SegmentTrigger; }
            set { PhysicsParameters.SegmentTrigger = value; }
        }

        [Category("Segmented Capture")]
        public double SegmentTriggerLevel
        {
            get { return PhysicsParameters.SegmentTriggerLevel; }
            set { PhysicsParameters.SegmentTriggerLevel = value; }
        }

        [Category("Segmented Capture")]
        public TriggerSlope SegmentTriggerSlope
        {
            get { return PhysicsParameters.SegmentTriggerSlope; }
            set { PhysicsParameters.SegmentTriggerSlope = value; }
        }

        [Category("Segmented Capture")]
        public double SegmentLength
        {
            get { return PhysicsParameters.SegmentLength; }
            set { PhysicsParameters.SegmentLength = value; }
        }

        [Category("Segmented Capture")]
        public int SegmentLengthPoints
        {
            get { return PhysicsParameters.SegmentLengthPoints; }
            set { PhysicsParameters.SegmentLengthPoints = value; }
        }

        /// <summary>
        /// The text key is "ImageProtect". The member name written comes from ImageProtectMode,
        /// whose default here is Off.
        /// </summary>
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

        public SyncRouteGroup SyncRouteGroup
        {
            get { return PhysicsParameters.SyncRouteGroup; }
            set { PhysicsParameters.SyncRouteGroup = value; }
        }

        public bool LoDithering
        {
            get { return PhysicsParameters.LoDithering; }
            set { PhysicsParameters.LoDithering = value; }
        }

        /// <summary>
        /// The property type is written fully qualified, but the text holds only the member name,
        /// for example "None" for the default.
        /// </summary>
        [Category("ImageProtection")]
        public PelraRel.Physics.ImageShiftFrequency ImageShiftType
        {
            get { return PhysicsParameters.ImageShiftType; }
            set { PhysicsParameters.ImageShiftType = value; }
        }
        
        [Category("ImageProtection")]
        public double ImageShiftCustom
        {
            get { return PhysicsParameters.ImageShiftCustom; }
            set { PhysicsParameters.ImageShiftCustom = value; }
        }

        /// <summary>
        /// This starts at -1.0 and is written "-1".
        /// </summary>
        [Category("Segmented Capture")]
        public double SegmentTimeout
        {
            get { return PhysicsParameters.SegmentTimeout; }
            set { PhysicsParameters.SegmentTimeout = value; }
        }

        public SoftwareFirFilterType SoftwareFilterSelect
        {
            get { return PhysicsParameters.SoftwareFilterSelect; }
            set { PhysicsParameters.SoftwareFilterSelect = value; }
        }

        public TRPortPathSelection TRPortPathSelect
        {
            get { return PhysicsParameters.TRPortPathSelect; }
            set { PhysicsParameters.TRPortPathSelect = value; }
        }

        public bool DodgeSpurs
        {
            get { return PhysicsParameters.DodgeSpurs; }
            set { PhysicsParameters.DodgeSpurs = value; }
        }

        [Category("Segmented Capture")]
        public double SegmentTriggerHysteresis
        {
            get { return PhysicsParameters.SegmentTriggerHysteresis; }
            set { PhysicsParameters.SegmentTriggerHysteresis = value; }
        }

        /// <summary>
        /// The property and its enum type share the name RFPresel_Filter_Selection. The default
        /// member is Normal.
        /// </summary>
        [Category("RF Preselector")]
        public RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get { return PhysicsParameters.RFPresel_Filter_Selection; }
            set { PhysicsParameters.RFPresel_Filter_Selection = value; }
        }

        /// <summary>
        /// This is a 64-bit twin of AcquisitionPoints. The two are stored and serialised
        /// separately.
        /// </summary>
        public long AcquisitionPoints64
        {
            get { return PhysicsParameters.AcquisitionPoints64; }
            set { PhysicsParameters.AcquisitionPoints64 = value; }
        }

        /// <summary>
        /// This is not set in the constructor, so it keeps whatever default the parameter object
        /// gives it.
        /// </summary>
        public bool UsePortInSharedMemoryMap
        {
            get { return PhysicsParameters.UsePortInSharedMemoryMap; }
            set { PhysicsParameters.UsePortInSharedMemoryMap = value; }
        }

        /// <summary>
        /// Each Guid is written in hyphenated form and read with Guid.Parse, which also accepts the
        /// other standard Guid formats, such as the form in braces.
        /// </summary>
        [Category("ExternalCombCalibration")]
        [PhysicsTestEditorAttribute("ExternalCombCalibratorGuidSetupEditor",false)]
        public System.Guid[] ExternalCombCalibrationCorrections
        {
            get { return PhysicsParameters.ExternalCombCalibrationCorrections; }
            set { PhysicsParameters.ExternalCombCalibrationCorrections = value; }
        }

        #region IPhysicsRequest Members

        #region Client Event support for algorithms supporting IIQPairsStreamEventsAlgorithm

        /// <summary>
        /// Subscriptions are not stored in this request. They are forwarded to the algorithm and
        /// tagged with the parameter Guid, so the algorithm can route events to this request. If
        /// the algorithm does not implement IIQPairsStreamEventsAlgorithm, adding and removing both
        /// do nothing, with no error.
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            add
            {
                // One lock guards all four events' add and remove. It serialises registration with
                // the algorithm for this request. Exit is in a finally block, so the lock is
                // released even if the algorithm call throws.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // The algorithm is cast again on every add and remove rather than cached, so
                    // each call acts on m_algorithm as it stands at that moment.
                    IIQPairsStreamEventsAlgorithm em_algorithm = m_algorithm as IIQPairsStreamEventsAlgorithm;
                    if (em_algorithm != null)
                        em_algorithm.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // Remove reads PhysicsParameters.Guid at call time, just as add does. If the
                    // Guid changed between the two calls, the removal carries a different key from
                    // the registration.
                    IIQPairsStreamEventsAlgorithm em_algorithm = m_algorithm as IIQPairsStreamEventsAlgorithm;
                    if (em_algorithm != null)
                        em_algorithm.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// This follows the same forwarding and locking pattern as WaitForTrigger.
        /// </summary>
        public event EventHandler Triggered
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IIQPairsStreamEventsAlgorithm em_algorithm = m_algorithm as IIQPairsStreamEventsAlgorithm;
                    if (em_algorithm != null)
                        em_algorithm.AddTriggeredEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IIQPairsStreamEventsAlgorithm em_algorithm = m_algorithm as IIQPairsStreamEventsAlgorithm;
                    if (em_algorithm != null)
                        em_algorithm.RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// This follows the same forwarding and locking pattern as WaitForTrigger. It forwards to
        /// the algorithm and does not use m_CompleteEventClient.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // A Complete handler added while the algorithm lacks the events interface is
                    // kept nowhere. It cannot fire later, and removing it does nothing.
                    IIQPairsStreamEventsAlgorithm em_algorithm = m_algorithm as IIQPairsStreamEventsAlgorithm;
                    if (em_algorithm != null)
                        em_algorithm.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IIQPairsStreamEventsAlgorithm em_algorithm = m_algorithm as IIQPairsStreamEventsAlgorithm;
                    if (em_algorithm != null)
                        em_algorithm.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// This follows the same forwarding and locking pattern as WaitForTrigger.
        /// </summary>
        public event NewDataEventHandler NewData
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // NewData handlers follow the same path. The delegate and the current
                    // parameter Guid go to AddNewDataEventHandler while the lock is held.
                    IIQPairsStreamEventsAlgorithm em_algorithm = m_algorithm as IIQPairsStreamEventsAlgorithm;
                    if (em_algorithm != null)
                        em_algorithm.AddNewDataEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IIQPairsStreamEventsAlgorithm em_algorithm = m_algorithm as IIQPairsStreamEventsAlgorithm;
                    if (em_algorithm != null)
                        em_algorithm.RemoveNewDataEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        #endregion
        #endregion
    
        /// <summary>
        /// This writes one "Name=value" line per property, in a fixed order, using the current
        /// culture, except filter taps, which use the invariant culture. Lists are comma-joined,
        /// nested objects are escaped onto one line, and null
        /// strings or lists give an empty value. ParsePropertyFromString reads each line back by
        /// name, so the order matters only to a reader of the text.
        /// </summary>
        public override string ToString() {
            // AppendLine ends each entry with Environment.NewLine. The nested-setup escaping below
            // replaces that same newline sequence, so writer and escaping agree on one platform.
            StringBuilder tMainStrBuilder = new StringBuilder();
            // Bools are written "True" or "False". These are the forms Boolean.ToString produces
            // and Boolean.Parse accepts.
            tMainStrBuilder.AppendLine( "ADCDirect=" + this.ADCDirect.ToString() );
            tMainStrBuilder.AppendLine( "ADCDither=" + this.ADCDither.ToString() );
            // Ints and longs use the current culture too. For non-negative values this is plain
            // digits, such as "0" for the default.
            tMainStrBuilder.AppendLine( "AcquisitionPoints=" + this.AcquisitionPoints.ToString() );
            tMainStrBuilder.AppendLine( "AcquisitionTime=" + this.AcquisitionTime.ToString() );
            tMainStrBuilder.AppendLine( "AutoAttenuator=" + this.AutoAttenuator.ToString() );
            tMainStrBuilder.AppendLine( "CenterFrequency=" + this.CenterFrequency.ToString() );
            // Enums are written by member name with Enum.ToString, so the default here appears as
            // "DataFormat=Double".
            tMainStrBuilder.AppendLine( "DataFormat=" + this.DataFormat.ToString() );
            if(this.DataSourceLocation != null) {
                tMainStrBuilder.AppendLine( "DataSourceLocation=" + this.DataSourceLocation );
            } else {
                tMainStrBuilder.AppendLine( "DataSourceLocation=" );
            }
            tMainStrBuilder.AppendLine( "DataSourceLocationType=" + this.DataSourceLocationType.ToString() );
            tMainStrBuilder.AppendLine( "DataSourceSimulationType=" + this.DataSourceSimulationType.ToString() );
            tMainStrBuilder.AppendLine( "DCCoupled=" + this.DCCoupled.ToString() );
            tMainStrBuilder.AppendLine( "ElecAttBypass=" + this.ElecAttBypass.ToString() );
            tMainStrBuilder.AppendLine( "ElecAttenuation=" + this.ElecAttenuation.ToString() );
            tMainStrBuilder.AppendLine( "ExternalAtten=" + this.ExternalAtten.ToString() );
            tMainStrBuilder.AppendLine( "FilterShape=" + this.FilterShape.ToString() );
            tMainStrBuilder.AppendLine( "FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce.ToString() );
            tMainStrBuilder.AppendLine( "FrameTriggerPeriod=" + this.FrameTriggerPeriod.ToString() );
            tMainStrBuilder.AppendLine( "FrameTriggerSync=" + this.FrameTriggerSync.ToString() );
            tMainStrBuilder.AppendLine( "IFBW=" + this.IFBW.ToString() );
            tMainStrBuilder.AppendLine( "IFMixACPFilter=" + this.IFMixACPFilter.ToString() );
            tMainStrBuilder.AppendLine( "IFWideMax=" + this.IFWideMax.ToString() );
            tMainStrBuilder.AppendLine( "IFGain=" + this.IFGain.ToString() );
            tMainStrBuilder.AppendLine( "IFType=" + this.IFType.ToString() );
            tMainStrBuilder.AppendLine( "LOMode=" + this.LOMode.ToString() );
            tMainStrBuilder.AppendLine( "MechAttenuation=" + this.MechAttenuation.ToString() );
            tMainStrBuilder.AppendLine( "PreFilterBW=" + this.PreFilterBW.ToString() );
            tMainStrBuilder.AppendLine( "PreFilterEnable=" + this.PreFilterEnable.ToString() );
            tMainStrBuilder.AppendLine( "PreAmpMode=" + this.PreAmpMode.ToString() );
            tMainStrBuilder.AppendLine( "PreSelectorOffset=" + this.PreSelectorOffset.ToString() );
            tMainStrBuilder.AppendLine( "RecycleData=" + this.RecycleData.ToString() );
            tMainStrBuilder.AppendLine( "RFGain=" + this.RFGain.ToString() );
            tMainStrBuilder.AppendLine( "SampleTime=" + this.SampleTime.ToString() );
            tMainStrBuilder.AppendLine( "SignalInput=" + this.SignalInput.ToString() );
            tMainStrBuilder.AppendLine( "TimeCorrections=" + this.TimeCorrections.ToString() );
            tMainStrBuilder.AppendLine( "TriggerDelay=" + this.TriggerDelay.ToString() );
            tMainStrBuilder.AppendLine( "TriggerDelayPoints=" + this.TriggerDelayPoints.ToString() );
            tMainStrBuilder.AppendLine( "TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh.ToString() );
            tMainStrBuilder.AppendLine( "TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow.ToString() );
            tMainStrBuilder.AppendLine( "TriggerHoldoff=" + this.TriggerHoldoff.ToString() );
            tMainStrBuilder.AppendLine( "TriggerLevel=" + this.TriggerLevel.ToString() );
            tMainStrBuilder.AppendLine( "TriggerSlope=" + this.TriggerSlope.ToString() );
            tMainStrBuilder.AppendLine( "TriggerSource=" + this.TriggerSource.ToString() );
            tMainStrBuilder.AppendLine( "TriggerTimeout=" + this.TriggerTimeout.ToString() );
            tMainStrBuilder.AppendLine( "Trigger1Output=" + this.Trigger1Output.ToString() );
            tMainStrBuilder.AppendLine( "Trigger1OutputPolarity=" + this.Trigger1OutputPolarity.ToString() );
            tMainStrBuilder.AppendLine( "Trigger2Output=" + this.Trigger2Output.ToString() );
            tMainStrBuilder.AppendLine( "Trigger2OutputPolarity=" + this.Trigger2OutputPolarity.ToString() );
            tMainStrBuilder.AppendLine( "UsePreSelector=" + this.UsePreSelector.ToString() );
            tMainStrBuilder.AppendLine( "VideoDecimation=" + this.VideoDecimation.ToString() );
            tMainStrBuilder.AppendLine( "VideoDecimationMode=" + this.VideoDecimationMode.ToString() );
            tMainStrBuilder.AppendLine( "FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString() );
            tMainStrBuilder.AppendLine( "ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString() );
            tMainStrBuilder.AppendLine( "IQAccuracyMode=" + this.IQAccuracyMode.ToString() );
            tMainStrBuilder.AppendLine( "StreamingPort=" + this.StreamingPort.ToString() );
            tMainStrBuilder.AppendLine( "UpdateRate=" + this.UpdateRate.ToString() );
            tMainStrBuilder.AppendLine( "OverloadStatusPollingRate=" + this.OverloadStatusPollingRate.ToString() );
            // The default writes "StreamLength=1000000".
            tMainStrBuilder.AppendLine( "StreamLength=" + this.StreamLength.ToString() );
            tMainStrBuilder.AppendLine( "FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh.ToString() );
            tMainStrBuilder.AppendLine( "FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow.ToString() );
            // Null elements are written as empty fields so that element positions are kept. For
            // example, a list of three with a null middle element gives "x,,z".
            if(this.HWAccListIQConfig != null) {
                tMainStrBuilder.Append( "HWAccListIQConfig=" );
                // A comma goes before every element after the first, so n elements give n - 1
                // commas. Three elements give "HWAccListIQConfig=a,b,c".
                for(int a0=0;a0<this.HWAccListIQConfig.Length;a0++) 
                  { tMainStrBuilder.Append((a0 > 0 ? "," : "") + (this.HWAccListIQConfig[a0] == null ? "" : this.HWAccListIQConfig[a0].ToString())); }
                // Appending an empty line ends the line started with Append above. Without it, the
                // next "GateHoldOffMode=" entry would join the list line.
                tMainStrBuilder.AppendLine( "" );
            } else {
                tMainStrBuilder.AppendLine( "HWAccListIQConfig=" );
            }
            tMainStrBuilder.AppendLine( "GateHoldOffMode=" + this.GateHoldOffMode.ToString() );
            tMainStrBuilder.AppendLine( "GateHoldOff=" + this.GateHoldOff.ToString() );
            tMainStrBuilder.AppendLine( "GateRecoveryMode=" + this.GateRecoveryMode.ToString() );
            tMainStrBuilder.AppendLine( "GateRecovery=" + this.GateRecovery.ToString() );
            tMainStrBuilder.AppendLine( "GateDelay=" + this.GateDelay.ToString() );
            tMainStrBuilder.AppendLine( "GateDuration=" + this.GateDuration.ToString() );
            tMainStrBuilder.AppendLine( "GateLevel=" + this.GateLevel.ToString() );
            tMainStrBuilder.AppendLine( "GateMethod=" + this.GateMethod.ToString() );
            tMainStrBuilder.AppendLine( "GateSlope=" + this.GateSlope.ToString() );
            tMainStrBuilder.AppendLine( "GateSource=" + this.GateSource.ToString() );
            tMainStrBuilder.AppendLine( "GateType=" + this.GateType.ToString() );
            tMainStrBuilder.AppendLine( "ChannelFilterAlpha=" + this.ChannelFilterAlpha.ToString() );
            tMainStrBuilder.AppendLine( "ChannelFilterBandwidth=" + this.ChannelFilterBandwidth.ToString() );
            tMainStrBuilder.AppendLine( "ChannelFilterDelay=" + this.ChannelFilterDelay.ToString() );
            tMainStrBuilder.AppendLine( "ChannelFilterTapCount=" + this.ChannelFilterTapCount.ToString() );
            tMainStrBuilder.AppendLine( "ChannelFilterShape=" + this.ChannelFilterShape.ToString() );
            if(this.ChannelFilterTaps != null) {
                tMainStrBuilder.Append( "ChannelFilterTaps=" );
                // With the default 256 zero taps, this writes 256 "0" fields joined by 255 commas,
                // whatever the current culture is.
                for(int a1=0;a1<this.ChannelFilterTaps.Length;a1++) 
                  { tMainStrBuilder.Append((a1 > 0 ? "," : "") + this.ChannelFilterTaps[a1].ToString(CultureInfo.InvariantCulture)); }
                tMainStrBuilder.AppendLine( "" );
            } else {
                tMainStrBuilder.AppendLine( "ChannelFilterTaps=" );
            }
            tMainStrBuilder.AppendLine( "ForceFrameTrigSync=" + this.ForceFrameTrigSync.ToString() );
            // Guid.ToString gives the hyphenated 36-character form. The Guid constructor reads it
            // back when parsing.
            tMainStrBuilder.AppendLine( "ResourceHandle=" + this.ResourceHandle.ToString() );
            tMainStrBuilder.AppendLine( "AuxIFOutType=" + this.AuxIFOutType.ToString() );
            tMainStrBuilder.AppendLine( "ArbIFOutFreq=" + this.ArbIFOutFreq.ToString() );
            tMainStrBuilder.AppendLine( "SetupOnly=" + this.SetupOnly.ToString() );
            tMainStrBuilder.AppendLine( "EnableAuxTriggerDelay=" + this.EnableAuxTriggerDelay.ToString() );
            tMainStrBuilder.AppendLine( "ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType.ToString() );
            tMainStrBuilder.AppendLine( "LowBandSwitchBypass=" + this.LowBandSwitchBypass.ToString() );
            tMainStrBuilder.AppendLine( "MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString() );
            tMainStrBuilder.AppendLine( "CaptureID=" + this.CaptureID.ToString() );
            if(this.CaptureName != null) {
                // A non-empty name is written as it stands. A name holding a newline would split
                // across lines of the output.
                tMainStrBuilder.AppendLine( "CaptureName=" + this.CaptureName );
            } else {
                tMainStrBuilder.AppendLine( "CaptureName=" );
            }
            tMainStrBuilder.AppendLine( "DeepCapture=" + this.DeepCapture.ToString() );
            tMainStrBuilder.AppendLine( "ArbitrarySampleRate=" + this.ArbitrarySampleRate.ToString() );
            tMainStrBuilder.AppendLine( "RelativeWBBurstTrigger=" + this.RelativeWBBurstTrigger.ToString() );
            tMainStrBuilder.AppendLine( "RelativeWBBurstTriggerPeakHoldTime=" + this.RelativeWBBurstTriggerPeakHoldTime.ToString() );
            tMainStrBuilder.AppendLine( "YtfLowNoise=" + this.YtfLowNoise.ToString() );
            tMainStrBuilder.AppendLine( "AccumulationMode=" + this.AccumulationMode.ToString() );
            tMainStrBuilder.AppendLine( "AccumulationCount=" + this.AccumulationCount.ToString() );
            tMainStrBuilder.AppendLine( "AccumulationPeriod=" + this.AccumulationPeriod.ToString() );
            tMainStrBuilder.AppendLine( "CaptureBitPacking=" + this.CaptureBitPacking.ToString() );
            tMainStrBuilder.AppendLine( "GateGlitchMaskHigh=" + this.GateGlitchMaskHigh.ToString() );
            tMainStrBuilder.AppendLine( "GateGlitchMaskLow=" + this.GateGlitchMaskLow.ToString() );
            tMainStrBuilder.AppendLine( "UseRFPreselector=" + this.UseRFPreselector.ToString() );
            tMainStrBuilder.AppendLine( "RFPresel_BandLock=" + this.RFPresel_BandLock.ToString() );
            tMainStrBuilder.AppendLine( "RFPresel_CalPath=" + this.RFPresel_CalPath.ToString() );
            tMainStrBuilder.AppendLine( "RFPresel_FilterTuningFrequency=" + this.RFPresel_FilterTuningFrequency.ToString() );
            tMainStrBuilder.AppendLine( "RFPresel_DDSFrequency=" + this.RFPresel_DDSFrequency.ToString() );
            if(this.MixerSetup == null) {
                tMainStrBuilder.AppendLine( "MixerSetup=" );
            } else {
                // The nested text is escaped so it fits on one line of the outer "name=value"
                // form. '=' becomes '&', each newline becomes '|', and ',' becomes '%', so the
                // outer reader's line and comma splitting cannot break it apart.
                tMainStrBuilder.AppendLine( "MixerSetup=" + this.MixerSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%") );
            }
            tMainStrBuilder.AppendLine( "UseExternalSwitchBox=" + this.UseExternalSwitchBox.ToString() );
            tMainStrBuilder.AppendLine( "ExternalRxInSwitch=" + this.ExternalRxInSwitch.ToString() );
            tMainStrBuilder.AppendLine( "ExternalRxPreampOn=" + this.ExternalRxPreampOn.ToString() );
            if(this.ExtAmpCorIDs != null) {
                tMainStrBuilder.Append( "ExtAmpCorIDs=" );
                // IDs are joined without escaping, so an ID that contains a comma would split into
                // two on reading.
                for(int a2=0;a2<this.ExtAmpCorIDs.Length;a2++) 
                  { tMainStrBuilder.Append((a2 > 0 ? "," : "") + this.ExtAmpCorIDs[a2]); }
                tMainStrBuilder.AppendLine( "" );
            } else {
                tMainStrBuilder.AppendLine( "ExtAmpCorIDs=" );
            }
            tMainStrBuilder.AppendLine( "ExtendIfFlatness=" + this.ExtendIfFlatness.ToString() );
            tMainStrBuilder.AppendLine( "SyncRoute=" + this.SyncRoute.ToString() );
            if(this.FrequencyMaskTriggerSetup == null) {
                tMainStrBuilder.AppendLine( "FrequencyMaskTriggerSetup=" );
            } else {
                // This uses the same escaping as MixerSetup. ParsePropertyFromString undoes it by
                // splitting on '|' and '&' and turning '%' back into ','.
                tMainStrBuilder.AppendLine( "FrequencyMaskTriggerSetup=" + this.FrequencyMaskTriggerSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%") );
            }
            tMainStrBuilder.AppendLine( "VarPreampGain=" + this.VarPreampGain.ToString() );
            tMainStrBuilder.AppendLine( "FeElectAttenuation=" + this.FeElectAttenuation.ToString() );
            tMainStrBuilder.AppendLine( "AutoFeGainMode=" + this.AutoFeGainMode.ToString() );
            tMainStrBuilder.AppendLine( "AutoFeGain=" + this.AutoFeGain.ToString() );
            tMainStrBuilder.AppendLine( "ExternalRxPreampLevel=" + this.ExternalRxPreampLevel.ToString() );
            tMainStrBuilder.AppendLine( "CustomUserPortEnabled=" + this.CustomUserPortEnabled.ToString() );
            tMainStrBuilder.AppendLine( "IOBCustomOutput=" + this.IOBCustomOutput.ToString() );
            tMainStrBuilder.AppendLine( "DiagnosticMode=" + this.DiagnosticMode.ToString() );
            tMainStrBuilder.AppendLine( "Transceiver1Mode=" + this.Transceiver1Mode.ToString() );
            tMainStrBuilder.AppendLine( "Transceiver2Mode=" + this.Transceiver2Mode.ToString() );
            tMainStrBuilder.AppendLine( "UserPort1Direction=" + this.UserPort1Direction.ToString() );
            tMainStrBuilder.AppendLine( "UserPort2Direction=" + this.UserPort2Direction.ToString() );
            tMainStrBuilder.AppendLine( "LISNType=" + this.LISNType.ToString() );
            tMainStrBuilder.AppendLine( "UserPortLine=" + this.UserPortLine.ToString() );
            tMainStrBuilder.AppendLine( "ProtectiveEarthMode=" + this.ProtectiveEarthMode.ToString() );
            tMainStrBuilder.AppendLine( "HighPassFilterMode=" + this.HighPassFilterMode.ToString() );
            if(this.FrontEndSetup == null) {
                tMainStrBuilder.AppendLine( "FrontEndSetup=" );
            } else {
                // This uses the same escaping as MixerSetup. Reading goes through
                // IFrontEndSetup.Parse, which receives the escaped text unchanged.
                tMainStrBuilder.AppendLine( "FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=","&").Replace(Environment.NewLine,"|").Replace(",","%") );
            }
            tMainStrBuilder.AppendLine( "SignalPathOptimization=" + this.SignalPathOptimization.ToString() );
            tMainStrBuilder.AppendLine( "Trigger3Output=" + this.Trigger3Output.ToString() );
            tMainStrBuilder.AppendLine( "Trigger3OutputPolarity=" + this.Trigger3OutputPolarity.ToString() );
            tMainStrBuilder.AppendLine( "Trigger4Output=" + this.Trigger4Output.ToString() );
            tMainStrBuilder.AppendLine( "Trigger4OutputPolarity=" + this.Trigger4OutputPolarity.ToString() );
            if(this.SyncRouteConnectedModules != null) {
                tMainStrBuilder.Append( "SyncRouteConnectedModules=" );
                for(int a3=0;a3<this.SyncRouteConnectedModules.Length;a3++) 
                  { tMainStrBuilder.Append((a3 > 0 ? "," : "") + this.SyncRouteConnectedModules[a3].ToString()); }
                tMainStrBuilder.AppendLine( "" );
            } else {
                tMainStrBuilder.AppendLine( "SyncRouteConnectedModules=" );
            }
            tMainStrBuilder.AppendLine( "TriggerTimeQualificationCriterion=" + this.TriggerTimeQualificationCriterion.ToString() );
            tMainStrBuilder.AppendLine( "TriggerTimeQualifyDuration1=" + this.TriggerTimeQualifyDuration1.ToString() );
            tMainStrBuilder.AppendLine( "TriggerTimeQualifyDuration2=" + this.TriggerTimeQualifyDuration2.ToString() );
            tMainStrBuilder.AppendLine( "ChannelFilterMode=" + this.ChannelFilterMode.ToString() );
            tMainStrBuilder.AppendLine( "IFGainOffset=" + this.IFGainOffset.ToString() );
            tMainStrBuilder.AppendLine( "PxiTriggerOutputIndex=" + this.PxiTriggerOutputIndex.ToString() );
            tMainStrBuilder.AppendLine( "PxiTriggerOutput=" + this.PxiTriggerOutput.ToString() );
            tMainStrBuilder.AppendLine( "PxiTriggerOutputPolarity=" + this.PxiTriggerOutputPolarity.ToString() );
            tMainStrBuilder.AppendLine( "SegmentedCapture=" + this.SegmentedCapture.ToString() );
            tMainStrBuilder.AppendLine( "SegmentCount=" + this.SegmentCount.ToString() );
            tMainStrBuilder.AppendLine( "SegmentPreTrigger=" + this.SegmentPreTrigger.ToString() );
            tMainStrBuilder.AppendLine( "SegmentPreTriggerPoints=" + this.SegmentPreTriggerPoints.ToString() );
            tMainStrBuilder.AppendLine( "SegmentPostTrigger=" + this.SegmentPostTrigger.ToString() );
            tMainStrBuilder.AppendLine( "SegmentPostTriggerPoints=" + this.SegmentPostTriggerPoints.ToString() );
            tMainStrBuilder.AppendLine( "FixedSegmentLength=" + this.FixedSegmentLength.ToString() );
            tMainStrBuilder.AppendLine( "FastSegmentRearm=" + this.FastSegmentRearm.ToString() );
            tMainStrBuilder.AppendLine( "SegmentTrigger=" + this.SegmentTrigger.ToString() );
            tMainStrBuilder.AppendLine( "SegmentTriggerLevel=" + this.SegmentTriggerLevel.ToString() );
            tMainStrBuilder.AppendLine( "SegmentTriggerSlope=" + this.SegmentTriggerSlope.ToString() );
            tMainStrBuilder.AppendLine( "SegmentLength=" + this.SegmentLength.ToString() );
            tMainStrBuilder.AppendLine( "SegmentLengthPoints=" + this.SegmentLengthPoints.ToString() );
            tMainStrBuilder.AppendLine( "ImageProtect=" + this.ImageProtect.ToString() );
            tMainStrBuilder.AppendLine( "SecondInputAttenuation=" + this.SecondInputAttenuation.ToString() );
            tMainStrBuilder.AppendLine( "SyncRouteGroup=" + this.SyncRouteGroup.ToString() );
            tMainStrBuilder.AppendLine( "LoDithering=" + this.LoDithering.ToString() );
            tMainStrBuilder.AppendLine( "ImageShiftType=" + this.ImageShiftType.ToString() );
            tMainStrBuilder.AppendLine( "ImageShiftCustom=" + this.ImageShiftCustom.ToString() );
            tMainStrBuilder.AppendLine( "SegmentTimeout=" + this.SegmentTimeout.ToString() );
            tMainStrBuilder.AppendLine( "SoftwareFilterSelect=" + this.SoftwareFilterSelect.ToString() );
            tMainStrBuilder.AppendLine( "TRPortPathSelect=" + this.TRPortPathSelect.ToString() );
            tMainStrBuilder.AppendLine( "DodgeSpurs=" + this.DodgeSpurs.ToString() );
            tMainStrBuilder.AppendLine( "SegmentTriggerHysteresis=" + this.SegmentTriggerHysteresis.ToString() );
            tMainStrBuilder.AppendLine( "RFPresel_Filter_Selection=" + this.RFPresel_Filter_Selection.ToString() );
            // The long form of the point count is written on its own line. Values past the int
            // range appear in full.
            tMainStrBuilder.AppendLine( "AcquisitionPoints64=" + this.AcquisitionPoints64.ToString() );
            // This setting is written even though the constructor never sets it, so the text
            // records whatever default the parameter object gives it.
            tMainStrBuilder.AppendLine( "UsePortInSharedMemoryMap=" + this.UsePortInSharedMemoryMap.ToString() );
            if(this.ExternalCombCalibrationCorrections != null) {
                tMainStrBuilder.Append( "ExternalCombCalibrationCorrections=" );
                for(int a4=0;a4<this.ExternalCombCalibrationCorrections.Length;a4++) 
                  { tMainStrBuilder.Append((a4 > 0 ? "," : "") + this.ExternalCombCalibrationCorrections[a4].ToString()); }
                tMainStrBuilder.AppendLine( "" );
            } else {
                tMainStrBuilder.AppendLine( "ExternalCombCalibrationCorrections=" );
            }
            // The text ends with a newline after the last entry. A reader that splits on newlines
            // sees one trailing empty entry.
            return tMainStrBuilder.ToString();
        }
        
        /// <summary>
        /// This sets one property from one name and its text value, in the forms ToString writes.
        /// Doubles, ints and longs other than the taps are read with the current culture. For
        /// example, "0,001" written under a comma-decimal culture reads as 1 under an English
        /// culture, where the comma is taken as a thousands separator.
        /// </summary>
        public override void ParsePropertyFromString( string name, string val ) {
            // Names are matched with string.Compare, which is case-sensitive, so keys must appear
            // exactly as ToString writes them. The chain is tested in order, and the first match
            // wins.
            if(string.Compare( name, "ADCDirect") == 0 ) {
                // Boolean.Parse throws FormatException on anything but "true" or "false" in any
                // case, and ArgumentNullException on null.
                this.ADCDirect = Boolean.Parse(val);
            } else if(string.Compare( name, "ADCDither") == 0 ) {
                // Enum.Parse is case-sensitive here and also accepts numeric text. An unknown name
                // throws an ArgumentException and leaves the remaining properties of that call
                // unset.
                this.ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);
            } else if(string.Compare( name, "AcquisitionPoints") == 0 ) {
                // Int32.Parse rejects decimal text such as "10.0" with FormatException, and values
                // past the int range with OverflowException.
                this.AcquisitionPoints = Int32.Parse(val);
            } else if(string.Compare( name, "AcquisitionTime") == 0 ) {
                this.AcquisitionTime = Double.Parse(val);
            } else if(string.Compare( name, "AutoAttenuator") == 0 ) {
                this.AutoAttenuator = Boolean.Parse(val);
            } else if(string.Compare( name, "CenterFrequency") == 0 ) {
                this.CenterFrequency = Double.Parse(val);
            } else if(string.Compare( name, "DataFormat") == 0 ) {
                this.DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
            } else if(string.Compare( name, "DataSourceLocation") == 0 ) {
                // An empty value is stored as null. The default of DataSourceLocation is a file
                // name, so it is not affected, but an empty location written as
                // "DataSourceLocation=" comes back as null.
                if(val == null || val.Length == 0) {
                    this.DataSourceLocation = null;
                } else {
                    this.DataSourceLocation = val;
                }
            } else if(string.Compare( name, "DataSourceLocationType") == 0 ) {
                this.DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
            } else if(string.Compare( name, "DataSourceSimulationType") == 0 ) {
                this.DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
            } else if(string.Compare( name, "DCCoupled") == 0 ) {
                this.DCCoupled = Boolean.Parse(val);
            } else if(string.Compare( name, "ElecAttBypass") == 0 ) {
                this.ElecAttBypass = Boolean.Parse(val);
            } else if(string.Compare( name, "ElecAttenuation") == 0 ) {
                this.ElecAttenuation = Double.Parse(val);
            } else if(string.Compare( name, "ExternalAtten") == 0 ) {
                this.ExternalAtten = Double.Parse(val);
            } else if(string.Compare( name, "FilterShape") == 0 ) {
                this.FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);
            } else if(string.Compare( name, "FrameTrigOffsetOnce") == 0 ) {
                this.FrameTrigOffsetOnce = Double.Parse(val);
            } else if(string.Compare( name, "FrameTriggerPeriod") == 0 ) {
                this.FrameTriggerPeriod = Double.Parse(val);
            } else if(string.Compare( name, "FrameTriggerSync") == 0 ) {
                this.FrameTriggerSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
            } else if(string.Compare( name, "IFBW") == 0 ) {
                this.IFBW = Double.Parse(val);
            } else if(string.Compare( name, "IFMixACPFilter") == 0 ) {
                this.IFMixACPFilter = Boolean.Parse(val);
            } else if(string.Compare( name, "IFWideMax") == 0 ) {
                this.IFWideMax = Boolean.Parse(val);
            } else if(string.Compare( name, "IFGain") == 0 ) {
                this.IFGain = Double.Parse(val);
            } else if(string.Compare( name, "IFType") == 0 ) {
                this.IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);
            } else if(string.Compare( name, "LOMode") == 0 ) {
                this.LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
            } else if(string.Compare( name, "MechAttenuation") == 0 ) {
                this.MechAttenuation = Double.Parse(val);
            } else if(string.Compare( name, "PreFilterBW") == 0 ) {
                this.PreFilterBW = Double.Parse(val);
            } else if(string.Compare( name, "PreFilterEnable") == 0 ) {
                this.PreFilterEnable = (PreFilterEnable)Enum.Parse(typeof(PreFilterEnable), val);
            } else if(string.Compare( name, "PreAmpMode") == 0 ) {
                this.PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
            } else if(string.Compare( name, "PreSelectorOffset") == 0 ) {
                this.PreSelectorOffset = Double.Parse(val);
            } else if(string.Compare( name, "RecycleData") == 0 ) {
                this.RecycleData = (OffLowMedHigh)Enum.Parse(typeof(OffLowMedHigh), val);
            } else if(string.Compare( name, "RFGain") == 0 ) {
                this.RFGain = Double.Parse(val);
            } else if(string.Compare( name, "SampleTime") == 0 ) {
                this.SampleTime = Double.Parse(val);
            } else if(string.Compare( name, "SignalInput") == 0 ) {
                this.SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
            } else if(string.Compare( name, "TimeCorrections") == 0 ) {
                this.TimeCorrections = (OnOff)Enum.Parse(typeof(OnOff), val);
            } else if(string.Compare( name, "TriggerDelay") == 0 ) {
                this.TriggerDelay = Double.Parse(val);
            } else if(string.Compare( name, "TriggerDelayPoints") == 0 ) {
                this.TriggerDelayPoints = Int32.Parse(val);
            } else if(string.Compare( name, "TriggerGlitchMaskHigh") == 0 ) {
                this.TriggerGlitchMaskHigh = Double.Parse(val);
            } else if(string.Compare( name, "TriggerGlitchMaskLow") == 0 ) {
                this.TriggerGlitchMaskLow = Double.Parse(val);
            } else if(string.Compare( name, "TriggerHoldoff") == 0 ) {
                this.TriggerHoldoff = Double.Parse(val);
            } else if(string.Compare( name, "TriggerLevel") == 0 ) {
                this.TriggerLevel = Double.Parse(val);
            } else if(string.Compare( name, "TriggerSlope") == 0 ) {
                this.TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            } else if(string.Compare( name, "TriggerSource") == 0 ) {
                this.TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            } else if(string.Compare( name, "TriggerTimeout") == 0 ) {
                this.TriggerTimeout = Double.Parse(val);
            } else if(string.Compare( name, "Trigger1Output") == 0 ) {
                this.Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            } else if(string.Compare( name, "Trigger1OutputPolarity") == 0 ) {
                this.Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            } else if(string.Compare( name, "Trigger2Output") == 0 ) {
                this.Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            } else if(string.Compare( name, "Trigger2OutputPolarity") == 0 ) {
                this.Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            } else if(string.Compare( name, "UsePreSelector") == 0 ) {
                this.UsePreSelector = Boolean.Parse(val);
            } else if(string.Compare( name, "VideoDecimation") == 0 ) {
                this.VideoDecimation = Int32.Parse(val);
            } else if(string.Compare( name, "VideoDecimationMode") == 0 ) {
                this.VideoDecimationMode = (AutoManual)Enum.Parse(typeof(AutoManual), val);
            } else if(string.Compare( name, "FrequencyReferenceSource") == 0 ) {
                this.FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
            } else if(string.Compare( name, "ExternalReferenceFrequency") == 0 ) {
                this.ExternalReferenceFrequency = Double.Parse(val);
            } else if(string.Compare( name, "IQAccuracyMode") == 0 ) {
                this.IQAccuracyMode = Boolean.Parse(val);
            } else if(string.Compare( name, "StreamingPort") == 0 ) {
                this.StreamingPort = (StreamPort)Enum.Parse(typeof(StreamPort), val);
            } else if(string.Compare( name, "UpdateRate") == 0 ) {
                this.UpdateRate = Double.Parse(val);
            } else if(string.Compare( name, "OverloadStatusPollingRate") == 0 ) {
                this.OverloadStatusPollingRate = Double.Parse(val);
            } else if(string.Compare( name, "StreamLength") == 0 ) {
                // Int64.Parse takes values up to 9223372036854775807, so any StreamLength that
                // ToString writes reads back.
                this.StreamLength = Int64.Parse(val);
            } else if(string.Compare( name, "FrameTrigSyncGlitchMaskHigh") == 0 ) {
                this.FrameTrigSyncGlitchMaskHigh = Double.Parse(val);
            } else if(string.Compare( name, "FrameTrigSyncGlitchMaskLow") == 0 ) {
                this.FrameTrigSyncGlitchMaskLow = Double.Parse(val);
            } else if(string.Compare( name, "HWAccListIQConfig") == 0 ) {
                // Blank or whitespace-only text means null. ToString writes the same empty line
                // for a null array and for a zero-length one, so the default zero-length array
                // comes back as null after a round trip.
                if(val.Trim() == String.Empty) {
                    this.HWAccListIQConfig = null;
                } else {
                    // Split keeps empty fields, so "a,b," yields three fields with an empty last
                    // one. That last slot becomes a null element.
                    String[] tempNum119 = val.Split(',');
                    // The existing array is reused when its length matches the number of comma
                    // fields, and replaced otherwise. Either way, every slot is overwritten below.
                    if(HWAccListIQConfig == null || HWAccListIQConfig.Length != tempNum119.Length) { this.HWAccListIQConfig = new PelraRel.Physics.HWAccListIQInfo[tempNum119.Length]; }
                    for(int a0=0;a0<this.HWAccListIQConfig.Length;a0++) {
                        // An empty field between commas becomes a null element. This mirrors
                        // ToString, which writes null elements as nothing. For example, "a,,b"
                        // yields three elements with the middle one null.
                        if(tempNum119[a0] == null || tempNum119[a0].Length == 0) {
                            this.HWAccListIQConfig[a0] = null;
                        } else {
                            // Each non-empty field gets a fresh element before Parse runs, so no
                            // state from an earlier element at the same index carries over.
                            this.HWAccListIQConfig[a0] = new PelraRel.Physics.HWAccListIQInfo();
                            // Each element is parsed from its own comma field, so an element's
                            // text must not contain a comma itself.
                            this.HWAccListIQConfig[a0].Parse(tempNum119[a0]);
                        }
                    }
                }
            } else if(string.Compare( name, "GateHoldOffMode") == 0 ) {
                this.GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode), val);
            } else if(string.Compare( name, "GateHoldOff") == 0 ) {
                this.GateHoldOff = Double.Parse(val);
            } else if(string.Compare( name, "GateRecoveryMode") == 0 ) {
                this.GateRecoveryMode = (GateRecoveryMode)Enum.Parse(typeof(GateRecoveryMode), val);
            } else if(string.Compare( name, "GateRecovery") == 0 ) {
                this.GateRecovery = Double.Parse(val);
            } else if(string.Compare( name, "GateDelay") == 0 ) {
                this.GateDelay = Double.Parse(val);
            } else if(string.Compare( name, "GateDuration") == 0 ) {
                this.GateDuration = Double.Parse(val);
            } else if(string.Compare( name, "GateLevel") == 0 ) {
                this.GateLevel = Double.Parse(val);
            } else if(string.Compare( name, "GateMethod") == 0 ) {
                this.GateMethod = (GateMethod)Enum.Parse(typeof(GateMethod), val);
            } else if(string.Compare( name, "GateSlope") == 0 ) {
                this.GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
            } else if(string.Compare( name, "GateSource") == 0 ) {
                this.GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
            } else if(string.Compare( name, "GateType") == 0 ) {
                this.GateType = (GateType)Enum.Parse(typeof(GateType), val);
            } else if(string.Compare( name, "ChannelFilterAlpha") == 0 ) {
                this.ChannelFilterAlpha = Double.Parse(val);
            } else if(string.Compare( name, "ChannelFilterBandwidth") == 0 ) {
                this.ChannelFilterBandwidth = Double.Parse(val);
            } else if(string.Compare( name, "ChannelFilterDelay") == 0 ) {
                this.ChannelFilterDelay = Double.Parse(val);
            } else if(string.Compare( name, "ChannelFilterTapCount") == 0 ) {
                this.ChannelFilterTapCount = Int32.Parse(val);
            } else if(string.Compare( name, "ChannelFilterShape") == 0 ) {
                this.ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), val);
            } else if(string.Compare( name, "ChannelFilterTaps") == 0 ) {
                // Blank text sets the taps to null rather than to an empty array, matching how
                // ToString writes both.
                if(val.Trim() == String.Empty) {
                    this.ChannelFilterTaps = null;
                } else {
                    // A trailing comma yields an empty last field, and Double.Parse on "" throws
                    // FormatException. Unlike the string lists, empty tap fields are not allowed.
                    String[] tempNum148 = val.Split(',');
                    // The array is reused when the tap count in the text equals the current
                    // length. With the default of 256 taps, a 256-value line fills the existing
                    // array in place.
                    if(ChannelFilterTaps == null || ChannelFilterTaps.Length != tempNum148.Length) { this.ChannelFilterTaps = new double [tempNum148.Length]; }
                    for(int a1=0;a1<this.ChannelFilterTaps.Length;a1++) {
                        // Numbers are read with the invariant culture, as ToString writes them, so
                        // the decimal separator never collides with the comma between fields.
                        this.ChannelFilterTaps[a1] = Double.Parse(tempNum148[a1], CultureInfo.InvariantCulture);
                    }
                }
            } else if(string.Compare( name, "ForceFrameTrigSync") == 0 ) {
                this.ForceFrameTrigSync = Boolean.Parse(val);
            } else if(string.Compare( name, "ResourceHandle") == 0 ) {
                // The Guid constructor needs a well-formed Guid string. ToString writes Guid.Empty
                // as all zeros, which reads back the same.
                this.ResourceHandle = new Guid(val);
            } else if(string.Compare( name, "AuxIFOutType") == 0 ) {
                this.AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
            } else if(string.Compare( name, "ArbIFOutFreq") == 0 ) {
                this.ArbIFOutFreq = Double.Parse(val);
            } else if(string.Compare( name, "SetupOnly") == 0 ) {
                this.SetupOnly = Boolean.Parse(val);
            } else if(string.Compare( name, "EnableAuxTriggerDelay") == 0 ) {
                this.EnableAuxTriggerDelay = Boolean.Parse(val);
            } else if(string.Compare( name, "ExternalReferenceLockBWType") == 0 ) {
                this.ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
            } else if(string.Compare( name, "LowBandSwitchBypass") == 0 ) {
                this.LowBandSwitchBypass = Boolean.Parse(val);
            } else if(string.Compare( name, "MechanicalAttenuatorBypass") == 0 ) {
                this.MechanicalAttenuatorBypass = Boolean.Parse(val);
            } else if(string.Compare( name, "CaptureID") == 0 ) {
                // The Guid constructor throws FormatException on empty or malformed text.
                // CaptureID has no empty-means-null branch.
                this.CaptureID = new Guid(val);
            } else if(string.Compare( name, "CaptureName") == 0 ) {
                // An empty value is stored as null. The constructor default is "", which ToString
                // writes as "CaptureName=", so after a round trip CaptureName becomes null.
                if(val == null || val.Length == 0) {
                    this.CaptureName = null;
                } else {
                    this.CaptureName = val;
                }
            } else if(string.Compare( name, "DeepCapture") == 0 ) {
                this.DeepCapture = Boolean.Parse(val);
            } else if(string.Compare( name, "ArbitrarySampleRate") == 0 ) {
                this.ArbitrarySampleRate = Boolean.Parse(val);
            } else if(string.Compare( name, "RelativeWBBurstTrigger") == 0 ) {
                this.RelativeWBBurstTrigger = Boolean.Parse(val);
            } else if(string.Compare( name, "RelativeWBBurstTriggerPeakHoldTime") == 0 ) {
                this.RelativeWBBurstTriggerPeakHoldTime = Double.Parse(val);
            } else if(string.Compare( name, "YtfLowNoise") == 0 ) {
                this.YtfLowNoise = Boolean.Parse(val);
            } else if(string.Compare( name, "AccumulationMode") == 0 ) {
                this.AccumulationMode = (AccumulationModeEnum)Enum.Parse(typeof(AccumulationModeEnum), val);
            } else if(string.Compare( name, "AccumulationCount") == 0 ) {
                this.AccumulationCount = Int32.Parse(val);
            } else if(string.Compare( name, "AccumulationPeriod") == 0 ) {
                this.AccumulationPeriod = Int32.Parse(val);
            } else if(string.Compare( name, "CaptureBitPacking") == 0 ) {
                this.CaptureBitPacking = (CaptureBitPackingEnum)Enum.Parse(typeof(CaptureBitPackingEnum), val);
            } else if(string.Compare( name, "GateGlitchMaskHigh") == 0 ) {
                this.GateGlitchMaskHigh = Double.Parse(val);
            } else if(string.Compare( name, "GateGlitchMaskLow") == 0 ) {
                this.GateGlitchMaskLow = Double.Parse(val);
            } else if(string.Compare( name, "UseRFPreselector") == 0 ) {
                this.UseRFPreselector = Boolean.Parse(val);
            } else if(string.Compare( name, "RFPresel_BandLock") == 0 ) {
                this.RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val);
            } else if(string.Compare( name, "RFPresel_CalPath") == 0 ) {
                this.RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum), val);
            } else if(string.Compare( name, "RFPresel_FilterTuningFrequency") == 0 ) {
                this.RFPresel_FilterTuningFrequency = Double.Parse(val);
            } else if(string.Compare( name, "RFPresel_DDSFrequency") == 0 ) {
                this.RFPresel_DDSFrequency = Double.Parse(val);
            } else if(string.Compare( name, "MixerSetup") == 0 ) {
                // The escaped one-line form written by ToString is passed on as it stands. No
                // unescaping happens here.
                this.MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
            } else if(string.Compare( name, "UseExternalSwitchBox") == 0 ) {
                this.UseExternalSwitchBox = Boolean.Parse(val);
            } else if(string.Compare( name, "ExternalRxInSwitch") == 0 ) {
                this.ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);
            } else if(string.Compare( name, "ExternalRxPreampOn") == 0 ) {
                this.ExternalRxPreampOn = Boolean.Parse(val);
            } else if(string.Compare( name, "ExtAmpCorIDs") == 0 ) {
                if(val.Trim() == String.Empty) {
                    this.ExtAmpCorIDs = null;
                } else {
                    // Split keeps every field, so "a,b" gives two IDs and "a," gives two with the
                    // second null.
                    String[] tempNum177 = val.Split(',');
                    // This reuses or resizes the array as for the other lists. An empty field
                    // between commas becomes a null ID, matching ToString, which writes null IDs
                    // as nothing.
                    if(ExtAmpCorIDs == null || ExtAmpCorIDs.Length != tempNum177.Length) { this.ExtAmpCorIDs = new string [tempNum177.Length]; }
                    for(int a2=0;a2<this.ExtAmpCorIDs.Length;a2++) {
                        if(tempNum177[a2] == null || tempNum177[a2].Length == 0) {
                            this.ExtAmpCorIDs[a2] = null;
                        } else {
                            this.ExtAmpCorIDs[a2] = tempNum177[a2];
                        }
                    }
                }
            } else if(string.Compare( name, "ExtendIfFlatness") == 0 ) {
                this.ExtendIfFlatness = Boolean.Parse(val);
            } else if(string.Compare( name, "SyncRoute") == 0 ) {
                this.SyncRoute = (SyncConfig)Enum.Parse(typeof(SyncConfig), val);
            } else if(string.Compare( name, "FrequencyMaskTriggerSetup") == 0 ) {
                // The nested setup is rebuilt from scratch on every parse, so any property missing
                // from the text keeps the new object's own default, not the value the request held
                // before.
                this.FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
                // This reverses the escaping done in ToString: '|' separates the nested lines, '&'
                // separates name from value, and '%' stands for a comma. For example,
                // "Start&1|Points&1%2%3" becomes Start=1 and Points=1,2,3.
                string[] tempNum189 = val.Split('|');
                // For the empty value written when the setup was null, Split yields one empty
                // pair. The regex does not match it, so the new setup keeps its own defaults.
                foreach(string pair in tempNum189) {
                    // The name group is greedy, so a pair is split at its last '&'. Pairs with no
                    // '&' do not match and are skipped without an error.
                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex( @"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase );
                    // A fresh Regex is built for each pair. The match needs at least one character
                    // before the last '&', so a pair starting with '&' and holding no other '&'
                    // does not match.
                    System.Text.RegularExpressions.Match m = r.Match( pair );
                    if(m.Success) {
                        // For the pair "Points&1%2%3", the name group captures "Points" and the
                        // value group "1%2%3".
                        string name2 = m.Result( "${name}" );
                        // Commas were turned into '%' on output so that the nested block could not
                        // be split as an outer comma list. They are turned back here before the
                        // nested parser sees them.
                        string val2 = m.Result( "${value}" ).Replace("%",",");
                        // Each recovered name and value go to the nested setup's own parser. That
                        // parser decides what it accepts and what happens to names it does not
                        // know.
                        this.FrequencyMaskTriggerSetup.ParsePropertyFromString( name2, val2 );
                    }
                }
            } else if(string.Compare( name, "VarPreampGain") == 0 ) {
                this.VarPreampGain = Double.Parse(val);
            } else if(string.Compare( name, "FeElectAttenuation") == 0 ) {
                this.FeElectAttenuation = Double.Parse(val);
            } else if(string.Compare( name, "AutoFeGainMode") == 0 ) {
                this.AutoFeGainMode = Boolean.Parse(val);
            } else if(string.Compare( name, "AutoFeGain") == 0 ) {
                this.AutoFeGain = Double.Parse(val);
            } else if(string.Compare( name, "ExternalRxPreampLevel") == 0 ) {
                this.ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(ExternalSwitchBoxPreampLevel), val);
            } else if(string.Compare( name, "CustomUserPortEnabled") == 0 ) {
                this.CustomUserPortEnabled = Boolean.Parse(val);
            } else if(string.Compare( name, "IOBCustomOutput") == 0 ) {
                this.IOBCustomOutput = Int32.Parse(val);
            } else if(string.Compare( name, "DiagnosticMode") == 0 ) {
                this.DiagnosticMode = Boolean.Parse(val);
            } else if(string.Compare( name, "Transceiver1Mode") == 0 ) {
                this.Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
            } else if(string.Compare( name, "Transceiver2Mode") == 0 ) {
                this.Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
            } else if(string.Compare( name, "UserPort1Direction") == 0 ) {
                this.UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
            } else if(string.Compare( name, "UserPort2Direction") == 0 ) {
                this.UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
            } else if(string.Compare( name, "LISNType") == 0 ) {
                this.LISNType = (LISNType)Enum.Parse(typeof(LISNType), val);
            } else if(string.Compare( name, "UserPortLine") == 0 ) {
                this.UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val);
            } else if(string.Compare( name, "ProtectiveEarthMode") == 0 ) {
                this.ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val);
            } else if(string.Compare( name, "HighPassFilterMode") == 0 ) {
                this.HighPassFilterMode = Boolean.Parse(val);
            } else if(string.Compare( name, "FrontEndSetup") == 0 ) {
                // The escaped one-line form written by ToString is passed on as it stands. No
                // unescaping happens here.
                this.FrontEndSetup = PelraRel.SAPhysics.PowerRanging.IFrontEndSetup.Parse(val);
            } else if(string.Compare( name, "SignalPathOptimization") == 0 ) {
                this.SignalPathOptimization = (SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode), val);
            } else if(string.Compare( name, "Trigger3Output") == 0 ) {
                this.Trigger3Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            } else if(string.Compare( name, "Trigger3OutputPolarity") == 0 ) {
                this.Trigger3OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            } else if(string.Compare( name, "Trigger4Output") == 0 ) {
                this.Trigger4Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            } else if(string.Compare( name, "Trigger4OutputPolarity") == 0 ) {
                this.Trigger4OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            } else if(string.Compare( name, "SyncRouteConnectedModules") == 0 ) {
                if(val.Trim() == String.Empty) {
                    this.SyncRouteConnectedModules = null;
                } else {
                    String[] tempNum236 = val.Split(',');
                    // This reuses or resizes the array to the field count. Every field must parse
                    // as an Int32, or a FormatException stops the parse part way through.
                    if(SyncRouteConnectedModules == null || SyncRouteConnectedModules.Length != tempNum236.Length) { this.SyncRouteConnectedModules = new int[tempNum236.Length]; }
                    for(int a3=0;a3<this.SyncRouteConnectedModules.Length;a3++) {
                        // An empty field such as the middle of "1,,2" throws FormatException here.
                        // The ID and element lists turn empty fields into null instead.
                        this.SyncRouteConnectedModules[a3] = Int32.Parse(tempNum236[a3]);
                    }
                }
            } else if(string.Compare( name, "TriggerTimeQualificationCriterion") == 0 ) {
                this.TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria), val);
            } else if(string.Compare( name, "TriggerTimeQualifyDuration1") == 0 ) {
                this.TriggerTimeQualifyDuration1 = Double.Parse(val);
            } else if(string.Compare( name, "TriggerTimeQualifyDuration2") == 0 ) {
                this.TriggerTimeQualifyDuration2 = Double.Parse(val);
            } else if(string.Compare( name, "ChannelFilterMode") == 0 ) {
                this.ChannelFilterMode = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), val);
            } else if(string.Compare( name, "IFGainOffset") == 0 ) {
                this.IFGainOffset = Int32.Parse(val);
            } else if(string.Compare( name, "PxiTriggerOutputIndex") == 0 ) {
                this.PxiTriggerOutputIndex = Int32.Parse(val);
            } else if(string.Compare( name, "PxiTriggerOutput") == 0 ) {
                this.PxiTriggerOutput = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            } else if(string.Compare( name, "PxiTriggerOutputPolarity") == 0 ) {
                this.PxiTriggerOutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            } else if(string.Compare( name, "SegmentedCapture") == 0 ) {
                this.SegmentedCapture = Boolean.Parse(val);
            } else if(string.Compare( name, "SegmentCount") == 0 ) {
                this.SegmentCount = Int32.Parse(val);
            } else if(string.Compare( name, "SegmentPreTrigger") == 0 ) {
                this.SegmentPreTrigger = Double.Parse(val);
            } else if(string.Compare( name, "SegmentPreTriggerPoints") == 0 ) {
                this.SegmentPreTriggerPoints = Int32.Parse(val);
            } else if(string.Compare( name, "SegmentPostTrigger") == 0 ) {
                this.SegmentPostTrigger = Double.Parse(val);
            } else if(string.Compare( name, "SegmentPostTriggerPoints") == 0 ) {
                this.SegmentPostTriggerPoints = Int32.Parse(val);
            } else if(string.Compare( name, "FixedSegmentLength") == 0 ) {
                this.FixedSegmentLength = Boolean.Parse(val);
            } else if(string.Compare( name, "FastSegmentRearm") == 0 ) {
                this.FastSegmentRearm = Boolean.Parse(val);
            } else if(string.Compare( name, "SegmentTrigger") == 0 ) {
                this.SegmentTrigger = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            } else if(string.Compare( name, "SegmentTriggerLevel") == 0 ) {
                this.SegmentTriggerLevel = Double.Parse(val);
            } else if(string.Compare( name, "SegmentTriggerSlope") == 0 ) {
                this.SegmentTriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            } else if(string.Compare( name, "SegmentLength") == 0 ) {
                this.SegmentLength = Double.Parse(val);
            } else if(string.Compare( name, "SegmentLengthPoints") == 0 ) {
                this.SegmentLengthPoints = Int32.Parse(val);
            } else if(string.Compare( name, "ImageProtect") == 0 ) {
                this.ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
            } else if(string.Compare( name, "SecondInputAttenuation") == 0 ) {
                this.SecondInputAttenuation = Double.Parse(val);
            } else if(string.Compare( name, "SyncRouteGroup") == 0 ) {
                this.SyncRouteGroup = (SyncRouteGroup)Enum.Parse(typeof(SyncRouteGroup), val);
            } else if(string.Compare( name, "LoDithering") == 0 ) {
                this.LoDithering = Boolean.Parse(val);
            } else if(string.Compare( name, "ImageShiftType") == 0 ) {
                this.ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
            } else if(string.Compare( name, "ImageShiftCustom") == 0 ) {
                this.ImageShiftCustom = Double.Parse(val);
            } else if(string.Compare( name, "SegmentTimeout") == 0 ) {
                this.SegmentTimeout = Double.Parse(val);
            } else if(string.Compare( name, "SoftwareFilterSelect") == 0 ) {
                this.SoftwareFilterSelect = (SoftwareFirFilterType)Enum.Parse(typeof(SoftwareFirFilterType), val);
            } else if(string.Compare( name, "TRPortPathSelect") == 0 ) {
                this.TRPortPathSelect = (TRPortPathSelection)Enum.Parse(typeof(TRPortPathSelection), val);
            } else if(string.Compare( name, "DodgeSpurs") == 0 ) {
                this.DodgeSpurs = Boolean.Parse(val);
            } else if(string.Compare( name, "SegmentTriggerHysteresis") == 0 ) {
                this.SegmentTriggerHysteresis = Double.Parse(val);
            } else if(string.Compare( name, "RFPresel_Filter_Selection") == 0 ) {
                this.RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val);
            } else if(string.Compare( name, "AcquisitionPoints64") == 0 ) {
                // This uses Int64.Parse, so values past the int range that AcquisitionPoints would
                // reject are read here.
                this.AcquisitionPoints64 = Int64.Parse(val);
            } else if(string.Compare( name, "UsePortInSharedMemoryMap") == 0 ) {
                // This is read with Boolean.Parse like the other bools, even though the
                // constructor never sets a value for it.
                this.UsePortInSharedMemoryMap = Boolean.Parse(val);
            } else if(string.Compare( name, "ExternalCombCalibrationCorrections") == 0 ) {
                if(val.Trim() == String.Empty) {
                    this.ExternalCombCalibrationCorrections = null;
                } else {
                    String[] tempNum289 = val.Split(',');
                    // This reuses or resizes the array to the field count. Every field must be a
                    // Guid in a format Guid.Parse accepts.
                    if(ExternalCombCalibrationCorrections == null || ExternalCombCalibrationCorrections.Length != tempNum289.Length) { this.ExternalCombCalibrationCorrections = new System.Guid[tempNum289.Length]; }
                    for(int a4=0;a4<this.ExternalCombCalibrationCorrections.Length;a4++) {
                        // Guid.Parse throws FormatException on an empty field, so a value such as
                        // "guid," with a trailing comma stops the parse at the last slot.
                        this.ExternalCombCalibrationCorrections[a4] = Guid.Parse(tempNum289[a4]);
                    }
                }
            } else {
                // Names not handled here are passed to the base request, so properties defined
                // there still parse.
                base.ParsePropertyFromString( name, val );
            }
        }
    }
}
