using System;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.PowerRanging;
using DataFormat = PelraRel.SAPhysics.IQPairs.DataFormat;
using DataMarshalling = PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Signal analyzer real time spectrum analyzer request class
    /// </summary>
    public class RealTimeSARequest : PhysicsRequest, IRealTimeSARequest14, IPhysicsRequest, IRealTimeSAParams13,
        IIQPairsParams27, IIQPairsParams26, IIQPairsParams25, IIQPairsParams24, IIQPairsParams23, IIQPairsParams22,
        IIQPairsParams21, IIQPairsParams20, IIQPairsParams19, IIQPairsParams18, IIQPairsParams17, IIQPairsParams16,
        IIQPairsParams15, IIQPairsParams14, IIQPairsParams13, IIQPairsParams12, IIQPairsParams11, IIQPairsParams10,
        IIQPairsParams9, IIQPairsParams8, IIQPairsParams7, IIQPairsParams6, IIQPairsParams5, IIQPairsParams4,
        IIQPairsParams3, IIQPairsParams2, IIQPairsParams1, IIQPairsParams,
        IRealTimeSAParams11, IRealTimeSAParams10, IRealTimeSAParams9, IRealTimeSAParams8, IRealTimeSAParams7,
        IRealTimeSAParams6, IRealTimeSAParams5, IRealTimeSAParams4, IRealTimeSAParams3, IRealTimeSAParams2,
        IRealTimeSAParams1, IRealTimeSAEvents6, IRealTimeSAEvents5, IRealTimeSAEvents4, IRealTimeSAEvents3,
        IRealTimeSAEvents2, IRealTimeSAEvents, IRealTimeSARequest13, IRealTimeSAParams12, IRealTimeSARequest12,
        IRealTimeSARequest11, IRealTimeSARequest10, IRealTimeSARequest9, IRealTimeSARequest8, IRealTimeSARequest7,
        IRealTimeSARequest6, IRealTimeSARequest5, IRealTimeSARequest4, IRealTimeSARequest3, IRealTimeSARequest2,
        IRealTimeSARequest, IRealTimeSAParams
    {
        #region Private Member Data
        /// <summary>
        /// notification flag
        /// </summary>
        public bool notifyFlag;

        /// <summary>
        /// used to lock events
        /// </summary>
        /// 
        protected object m_eventLock = new object();
        #endregion //Private Member Data

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="algorithm">algorithm that this request is for (Transmitted to unmanaged code as void*)</param>
        public RealTimeSARequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // This must run before any default is assigned. PhysicsParameters reads m_Parameters,
            // so assigning a default first would dereference a null parameter object.
            m_Parameters = new RealTimeSAParameters();
            // The parameter object keeps its own reference to the algorithm, separate from the
            // request's m_algorithm.
            m_Parameters.Algorithm = m_algorithm;

            //
            // set defaults (alpha order)
            //
            PhysicsParameters.ADCDirect = false;
            // Each default below goes straight into the shared RealTimeSAParameters instance, so
            // later passthrough setters simply overwrite these values. GateHoldOff and
            // UsePortInSharedMemoryMap are not set here and keep whatever RealTimeSAParameters
            // starts with.
            PhysicsParameters.ADCDither = ADCDitherMode.Off;
            // Both AcquisitionPoints and AcquisitionPoints64 start at zero. AcquisitionTime of 1
            // ms is the only non-zero length setting among them.
            PhysicsParameters.AcquisitionPoints = 0;
            PhysicsParameters.AcquisitionTime = 0.001;
            PhysicsParameters.AutoAttenuator = false;
            PhysicsParameters.CenterFrequency = 1e9;
            PhysicsParameters.DataFormat = DataFormat.Double;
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
            PhysicsParameters.IFBW = 1e6;
            PhysicsParameters.IFMixACPFilter = false;
            PhysicsParameters.IFWideMax = false;
            PhysicsParameters.IFGain = 0.0;
            PhysicsParameters.IFType = IFTypes.AutoIF;
            PhysicsParameters.LOMode = LOMode.SLN;
            PhysicsParameters.MechAttenuation = 0.0;
            PhysicsParameters.PreFilterBW = 10e6;
            PhysicsParameters.PreFilterEnable = PreFilterEnable.Off;
            PhysicsParameters.PreAmpMode = PreAmpMode.Off;
            PhysicsParameters.PreSelectorOffset = 0.0;
            PhysicsParameters.RecycleData = PelraRel.Physics.OffLowMedHigh.High;
            PhysicsParameters.RFGain = 0.0;
            PhysicsParameters.SampleTime = 200e-9;
            PhysicsParameters.SignalInput = SignalInput.FpMainRf;
            PhysicsParameters.TimeCorrections = OnOff.Auto;
            PhysicsParameters.TriggerDelay = 0.0;
            PhysicsParameters.TriggerDelayPoints = 0;
            PhysicsParameters.TriggerGlitchMaskHigh = 0.0;
            PhysicsParameters.TriggerGlitchMaskLow = 0.0;
            PhysicsParameters.TriggerHoldoff = 0.0;
            PhysicsParameters.TriggerLevel = -6.0;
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
            PhysicsParameters.ActiveResults = ActiveResults.FFT;
            PhysicsParameters.HistogramFrequencyBins = 256;
            PhysicsParameters.HistogramMagnitudeBins = 256;
            PhysicsParameters.HistogramCount = 0;
            PhysicsParameters.PersistenceDecayConstant = 0;
            // Three entries, one per result rate slot. ParsePropertyFromString and ToString treat
            // this as a variable-length comma list, so the count is not fixed elsewhere in this
            // class.
            PhysicsParameters.ResultsUpdateRate = new double[3] { 0.03, 0.03, 0.03 };
            PhysicsParameters.AmplitudeScale = 10; //percent
            PhysicsParameters.AmplitudeOffset = 0; //DBM
            PhysicsParameters.FFTWindow = FFTWindowType.FlatTop;
            PhysicsParameters.FFTWindowLength = 1024;
            PhysicsParameters.FFTOverlapEnabled = true;
            PhysicsParameters.FFTOverlapPoints = 0;
            PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0.0;
            PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0.0;
            // A zero-length array, not null, so ToString writes "HWAccListIQConfig=" followed by
            // nothing. Parsing that line back gives null rather than an empty array.
            PhysicsParameters.HWAccListIQConfig = new HWAccListIQInfo[0] { }; //empty array makes this NOP
            PhysicsParameters.GateHoldOffMode = GateHoldOffMode.Auto;
            PhysicsParameters.GateRecoveryMode = GateRecoveryMode.Auto;
            PhysicsParameters.GateRecovery = 0;
            PhysicsParameters.GateDelay = 0;
            PhysicsParameters.GateDuration = 0;
            PhysicsParameters.GateLevel = 5.0;
            PhysicsParameters.GateMethod = GateMethod.None;
            PhysicsParameters.GateSlope = GateSlope.Positive;
            PhysicsParameters.GateSource = GateSource.ExtRear;
            PhysicsParameters.GateType = GateType.Edge;
            PhysicsParameters.ChannelFilterAlpha = 0.2;
            PhysicsParameters.ChannelFilterBandwidth = 0.8;
            PhysicsParameters.ChannelFilterDelay = 0;
            // The tap count and the length of the tap array below are both 256.
            // ParsePropertyFromString resizes ChannelFilterTaps without touching
            // ChannelFilterTapCount, so the two can drift apart.
            PhysicsParameters.ChannelFilterTapCount = 256;
            PhysicsParameters.ChannelFilterShape = ChannelFilterShapeEnum.None;
            // These are 256 zero weights. Per the property's own summary they are only used when
            // ChannelFilterShape is custom, and the shape here is None.
            PhysicsParameters.ChannelFilterTaps = new double[256];
            PhysicsParameters.ForceFrameTrigSync = false;
            PhysicsParameters.ResourceHandle = Guid.Empty;
            PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            PhysicsParameters.ArbIFOutFreq = 70e6;
            PhysicsParameters.SetupOnly = false;
            PhysicsParameters.EnableAuxTriggerDelay = true;
            PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            PhysicsParameters.LowBandSwitchBypass = false;
            PhysicsParameters.MechanicalAttenuatorBypass = false;
            // Guid.Empty serialises as all zeros. The parser reads it back with new Guid(val),
            // which rejects an empty string, so this field must never be written blank.
            PhysicsParameters.CaptureID = Guid.Empty;
            // An empty string here is written out as "CaptureName=". Parsing that returns null, so
            // an empty name does not round-trip as an empty string.
            PhysicsParameters.CaptureName = "";
            PhysicsParameters.DeepCapture = false;
            PhysicsParameters.ArbitrarySampleRate = false;
            PhysicsParameters.RelativeWBBurstTrigger = false;
            PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = 0.1;
            PhysicsParameters.YtfLowNoise = false;
            PhysicsParameters.AccumulationMode = AccumulationModeEnum.Off;
            PhysicsParameters.AccumulationCount = 1;
            PhysicsParameters.AccumulationPeriod = 1;
            PhysicsParameters.CaptureBitPacking = CaptureBitPackingEnum.None;
            // This is a fresh marshalling object, not null. It is the only nested object defaulted
            // to an instance that ToString does not serialise at all.
            PhysicsParameters.DataMarshallingObject = new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject();
            // HardbopControl, FrequencyMaskTriggerSetup, FrontEndSetup and AuxiliaryRealTimeSA
            // start as null. ToString writes each of them as an empty value.
            PhysicsParameters.HardbopControl = null;
            PhysicsParameters.GateGlitchMaskHigh = 0;
            PhysicsParameters.GateGlitchMaskLow = 0;
            PhysicsParameters.UseRFPreselector = false;
            PhysicsParameters.RFPresel_BandLock = RFPresel_BandLockEnum.None;
            PhysicsParameters.RFPresel_CalPath = RFPresel_CalPathEnum.Off;
            PhysicsParameters.RFPresel_FilterTuningFrequency = 50e6;
            PhysicsParameters.RFPresel_DDSFrequency = 30e6;
            PhysicsParameters.MixerSetup = new MixerSetup();
            PhysicsParameters.UseExternalSwitchBox = false;
            PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
            PhysicsParameters.ExternalRxPreampOn = false;
            PhysicsParameters.ExtAmpCorIDs = null;
            PhysicsParameters.ExtendIfFlatness = false;
            PhysicsParameters.SyncRoute = SyncConfig.None;
            PhysicsParameters.FrequencyMaskTriggerSetup = null;
            PhysicsParameters.VarPreampGain = 0;
            PhysicsParameters.FeElectAttenuation = 0;
            PhysicsParameters.AutoFeGainMode = false;
            PhysicsParameters.AutoFeGain = -10;
            PhysicsParameters.ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
            PhysicsParameters.CustomUserPortEnabled = false;
            // 0xFF is 255. ToString writes it in decimal as "255", and int.Parse reads that back
            // unchanged.
            PhysicsParameters.IOBCustomOutput = 0xFF;
            PhysicsParameters.DiagnosticMode = false;
            PhysicsParameters.Transceiver1Mode = PelraRel.Physics.LISNTransceiverMode.Normal;
            PhysicsParameters.Transceiver2Mode = PelraRel.Physics.LISNTransceiverMode.Normal;
            PhysicsParameters.UserPort1Direction = PelraRel.Physics.LISNUserPortDirection.Output;
            PhysicsParameters.UserPort2Direction = PelraRel.Physics.LISNUserPortDirection.Output;
            PhysicsParameters.LISNType = PelraRel.Physics.LISNType.OFF;
            PhysicsParameters.UserPortLine = PelraRel.Physics.UserPortLine.Off;
            PhysicsParameters.ProtectiveEarthMode = PelraRel.Physics.LISNPEarth.GRO; // Set Earth line to ground
            PhysicsParameters.HighPassFilterMode = false; // Disable High Pass Filter mode 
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
            PhysicsParameters.HistogramLinearMagnitudeMode = false;
            PhysicsParameters.InputImpendance = 50;
            PhysicsParameters.DetectorMode = DetectorMode.Sample;
            PhysicsParameters.LoDithering = false;
            PhysicsParameters.ImageShiftType = ImageShiftFrequency.None;
            PhysicsParameters.ImageShiftCustom = 0;
            // Per the property summary, -1 means the segment timeout is disabled.
            PhysicsParameters.SegmentTimeout = -1;
            PhysicsParameters.SoftwareFilterSelect = SoftwareFirFilterType.None;
            PhysicsParameters.TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable;
            PhysicsParameters.DodgeSpurs = false;
            PhysicsParameters.SegmentTriggerHysteresis = -1;
            PhysicsParameters.RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
            PhysicsParameters.AcquisitionPoints64 = 0;
            PhysicsParameters.ExternalCombCalibrationCorrections = null;
            PhysicsParameters.SpectrogramOffset = 0;
            PhysicsParameters.PowerTraceDetectorMode = DetectorMode.Sample;
            PhysicsParameters.PowerVsTimeOffset = 0;
            PhysicsParameters.UpdatesPerTrigger = 0;
            PhysicsParameters.IQStreaming = IQStreamingState.Off;
            PhysicsParameters.StreamingMark1 = TriggerSource.Off;
            PhysicsParameters.StreamingMark2 = TriggerSource.Off;
            PhysicsParameters.StreamingMarkLevel1 = -6;
            PhysicsParameters.StreamingMarkLevel2 = -6;
            PhysicsParameters.StreamingMarkSlope1 = TriggerSlope.Positive;
            PhysicsParameters.StreamingMarkSlope2 = TriggerSlope.Positive;
            PhysicsParameters.AuxiliaryRealTimeSA = null;

            // This runs last because it needs PhysicsParameters.Guid, which only exists once the
            // parameter object has been created above.
            m_CompleteEventClient = new PelraRel.Physics.ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }
        #endregion //Constructors

        /// <summary>
        /// Get PhysicsParameters cast to Real time spectrum parameters
        /// </summary>
        public RealTimeSAParameters PhysicsParameters
        {
            // The cast is "as", so if m_Parameters ever holds some other parameter type this
            // returns null and every passthrough property below throws NullReferenceException
            // instead of a cast error.
            get { return m_Parameters as RealTimeSAParameters; }
        }
        #region Passthrough Properties

        #region ADCDirect
        /// <summary>
        /// ADCDirect
        /// </summary>
        public bool ADCDirect
        {
            // Every passthrough property reads and writes the shared RealTimeSAParameters
            // directly, with no copy and no validation. A value set here is exactly what the
            // algorithm and ToString see.
            get { return PhysicsParameters.ADCDirect; }
            set { PhysicsParameters.ADCDirect = value; }
        }
        #endregion //ADCDirect
        #region ADCDither
        /// <summary>
        /// ADCDither
        /// </summary>
        public PelraRel.Physics.ADCDitherMode ADCDither
        {
            get { return PhysicsParameters.ADCDither; }
            set { PhysicsParameters.ADCDither = value; }
        }
        #endregion //ADCDither
        #region AcquisitionPoints
        /// <summary>
        /// Number of Discrete Fourier Transform (DFT) points of IF to process per frame capture
        /// </summary>
        public int AcquisitionPoints
        {
            get { return PhysicsParameters.AcquisitionPoints; }
            set { PhysicsParameters.AcquisitionPoints = value; }
        }
        #endregion //AcquisitionPoints
        #region AcquisitionTime
        /// <summary>
        /// length of each frame
        /// </summary>
        public double AcquisitionTime
        {
            get { return PhysicsParameters.AcquisitionTime; }
            set { PhysicsParameters.AcquisitionTime = value; }
        }
        #endregion //AcquisitionTime
        #region AutoAttenuator
        /// <summary>
        /// auto control of attenuator
        /// </summary>
        public bool AutoAttenuator
        {
            get { return PhysicsParameters.AutoAttenuator; }
            set { PhysicsParameters.AutoAttenuator = value; }
        }
        #endregion //AutoAttenuator
        #region CenterFrequency
        /// <summary>
        /// center frequency (signal frequency at center of ADC)
        /// </summary>
        public double CenterFrequency
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value; }
        }
        #endregion //CenterFrequency
        #region DataFormat
        /// <summary>
        /// Format for returned results.
        /// </summary>
        public DataFormat DataFormat
        {
            get { return PhysicsParameters.DataFormat; }
            set { PhysicsParameters.DataFormat = value; }
        }
        #endregion //DataFormat
        #region DataSourceLocation
        /// <summary>
        /// where to find the data file (programmatically specified simulations need not fill this in)
        /// </summary>
        [System.ComponentModel.Category("DataSource")]
        public string DataSourceLocation
        {
            get { return PhysicsParameters.DataSourceLocation; }
            set { PhysicsParameters.DataSourceLocation = value; }
        }
        #endregion //DataSourceLocation
        #region DataSourceLocationType
        /// <summary>
        /// type of data file (file or firmware or port)(But if you are using PORT, you must call Physics.ReleasePort first.
        /// </summary>
        [System.ComponentModel.Category("DataSource")]
        public PelraRel.Physics.DataSource.LocationType DataSourceLocationType
        {
            get { return PhysicsParameters.DataSourceLocationType; }
            set { PhysicsParameters.DataSourceLocationType = value; }
        }
        #endregion //DataSourceLocationType
        #region DataSourceSimulationType
        /// <summary>
        /// (if Temp300PlusDataSource.LocationType == DataSource.Simulation)
        /// </summary>
        [System.ComponentModel.Category("DataSource")]
        public PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType
        {
            get { return PhysicsParameters.DataSourceSimulationType; }
            set { PhysicsParameters.DataSourceSimulationType = value; }
        }
        #endregion //DataSourceSimulationType
        #region DCCoupled
        /// <summary>
        /// DC coupling
        /// </summary>
        public bool DCCoupled
        {
            get { return PhysicsParameters.DCCoupled; }
            set { PhysicsParameters.DCCoupled = value; }
        }
        #endregion //DCCoupled
        #region ElecAttBypass
        /// <summary>
        /// True if we should not use electronic attenuator
        /// </summary>
        public bool ElecAttBypass
        {
            get { return PhysicsParameters.ElecAttBypass; }
            set { PhysicsParameters.ElecAttBypass = value; }
        }
        #endregion //ElecAttBypass
        #region ElecAttenuation
        /// <summary>
        /// electronic attenuation setting
        /// </summary>
        public double ElecAttenuation
        {
            get { return PhysicsParameters.ElecAttenuation; }
            set { PhysicsParameters.ElecAttenuation = value; }
        }
        #endregion //ElecAttenuation
        #region ExternalAtten
        /// <summary>
        /// attenuation (or gain if negative) of external network
        /// </summary>
        public double ExternalAtten
        {
            get { return PhysicsParameters.ExternalAtten; }
            set { PhysicsParameters.ExternalAtten = value; }
        }
        #endregion //ExternalAtten
        #region FilterShape

        /// <summary>
        /// filter shape used for IF/resolution filter definition
        /// </summary>
        public RBWType FilterShape
        {
            get { return PhysicsParameters.FilterShape; }
            set { PhysicsParameters.FilterShape = value; }
        }
        #endregion //FilterShape
        #region FrameTrigOffsetOnce
        /// <summary>
        /// trigger offset for each frame
        /// </summary>
        public double FrameTrigOffsetOnce
        {
            get { return PhysicsParameters.FrameTrigOffsetOnce; }
            set { PhysicsParameters.FrameTrigOffsetOnce = value; }
        }
        #endregion //FrameTrigOffsetOnce
        #region FrameTriggerPeriod
        /// <summary>
        /// time period between capture frames
        /// </summary>
        public double FrameTriggerPeriod
        {
            get { return PhysicsParameters.FrameTriggerPeriod; }
            set { PhysicsParameters.FrameTriggerPeriod = value; }
        }
        #endregion //FrameTriggerPeriod
        #region FrameTriggerSync
        /// <summary>
        /// Sync Frame trigger
        /// </summary>
        public PeriodTrigSyncSource FrameTriggerSync
        {
            get { return PhysicsParameters.FrameTriggerSync; }
            set { PhysicsParameters.FrameTriggerSync = value; }
        }
        #endregion //FrameTriggerSync
        #region IFBW
        /// <summary>
        /// IF bandwidth used to measure the signal in the capture window (0.0 tells the system to automatically
        /// set the IF bandwidth)
        /// </summary>
        public double IFBW
        {
            get { return PhysicsParameters.IFBW; }
            set { PhysicsParameters.IFBW = value; }
        }
        #endregion //IFBW
        #region IFMixACPFilter
        /// <summary>
        /// set IF mixer
        /// </summary>
        public bool IFMixACPFilter
        {
            get { return PhysicsParameters.IFMixACPFilter; }
            set { PhysicsParameters.IFMixACPFilter = value; }
        }
        #endregion //IFMixACPFilter
        #region IFWideMax
        /// <summary>
        /// If True, uses the IF path with a maximum BW of about 10 MHz. Otherwise, the path has a BW of about 300 KHz.
        /// </summary>
        public bool IFWideMax
        {
            get { return PhysicsParameters.IFWideMax; }
            set { PhysicsParameters.IFWideMax = value; }
        }
        #endregion //IFWideMax
        #region IFGain
        /// <summary>
        /// IF gain (to be clear, non-zero IF gains can cause an overload but not report it because the ADC is not overloaded
        /// even though your input was too strong, so be careful setting this.
        /// </summary>
        public double IFGain
        {
            get { return PhysicsParameters.IFGain; }
            set { PhysicsParameters.IFGain = value; }
        }
        #endregion //IFGain
        #region IFType
        /// <summary>
        /// The IF Path(Normal, Narrow, Wide, AutoIF). Normal : Use normal IF path (down converter + ADC).
        /// Wide : Use wide IF path (ADC only). Narrow : Use complex down converter (Not Supported). 
        /// AutoIF : Let the algorithm decide.
        /// </summary>
        public IFTypes IFType
        {
            get { return PhysicsParameters.IFType; }
            set { PhysicsParameters.IFType = value; }
        }
        #endregion //IFType
        #region LOMode
        /// <summary>
        /// internal LO mode: whether to use only main or only aux or to try to decid automatically which one to is more appropriate
        /// though if both are available it is likely to go to main
        /// </summary>
        public LOMode LOMode
        {
            get { return PhysicsParameters.LOMode; }
            set { PhysicsParameters.LOMode = value; }
        }
        #endregion //LOMode
        #region MechAttenuation
        /// <summary>
        /// mechanical attenuator (only settable relative) setting
        /// </summary>
        public double MechAttenuation
        {
            get { return PhysicsParameters.MechAttenuation; }
            set { PhysicsParameters.MechAttenuation = value; }
        }
        #endregion //MechAttenuation
        #region PreFilterBW
        /// <summary>
        /// PreFilter Bandwidth: bandwidth of the filter used to reduce aliasing
        /// </summary>
        public double PreFilterBW
        {
            get { return PhysicsParameters.PreFilterBW; }
            set { PhysicsParameters.PreFilterBW = value; }
        }
        #endregion //PreFilterBW
        #region PreFilterEnable
        /// <summary>
        /// Enable or disable the anti-aliasing filter.
        /// </summary>
        public PreFilterEnable PreFilterEnable
        {
            get { return PhysicsParameters.PreFilterEnable; }
            set { PhysicsParameters.PreFilterEnable = value; }
        }
        #endregion //PreFilterEnable
        #region PreAmpMode
        /// <summary>
        /// preamplifier mode.
        /// </summary>
        public PelraRel.Physics.PreAmpMode PreAmpMode
        {
            get { return PhysicsParameters.PreAmpMode; }
            set { PhysicsParameters.PreAmpMode = value; }
        }
        #endregion //PreAmpMode
        #region PreSelectorOffset
        /// <summary>
        /// if there is a preselector, this is the amount to shift the tracking of it.
        /// </summary>
        public double PreSelectorOffset
        {
            get { return PhysicsParameters.PreSelectorOffset; }
            set { PhysicsParameters.PreSelectorOffset = value; }
        }
        #endregion //PreSelectorOffset
        #region RecycleData
        /// <summary>
        /// If True, acquired data may be used to create the next capture buffer when the previous buffer is still
        /// being read. This scenario is not recommended for general use
        /// </summary>
        public PelraRel.Physics.OffLowMedHigh RecycleData
        {
            get { return PhysicsParameters.RecycleData; }
            set { PhysicsParameters.RecycleData = value; }
        }
        #endregion //RecycleData
        #region RFGain
        /// <summary>
        /// RF gain (to be clear, non-zero gains can cause an overload but not report it because the ADC is not overloaded
        /// even though your input was too strong, so be careful setting this.
        /// </summary>
        public double RFGain
        {
            get { return PhysicsParameters.RFGain; }
            set { PhysicsParameters.RFGain = value; }
        }
        #endregion //RFGain
        #region SampleTime
        /// <summary>
        /// ADC sample time. (makes the acquisition time longer only as much as needed to stay aligned with this, but
        /// doesn't make it shorter)
        /// </summary>
        public double SampleTime
        {
            get { return PhysicsParameters.SampleTime; }
            set { PhysicsParameters.SampleTime = value; }
        }
        #endregion //SampleTime
        #region SignalInput
        /// <summary>
        /// Front panel main RF input, front panel direct input, or optional second input
        /// </summary>
        public SignalInput SignalInput
        {
            get { return PhysicsParameters.SignalInput; }
            set { PhysicsParameters.SignalInput = value; }
        }
        #endregion //SignalInput
        #region TimeCorrections
        /// <summary>
        /// "Errors between the front end of the analyzer and the processing done by the algorithm may cause
        /// the measured timing to deviate a small amount from ideal operation (which is then handled by the
        /// physics algorithm in firmware or software. In either case, this has no effect on your analysis unless
        /// the firmware cannot correct for your frame trigger offsets (due to sync modes and alignment), this is
        /// because you cannot specify measurement on or off as the measurements are always on. However if your
        /// data is messed up, you may want to turn this off."
        /// </summary>
        public OnOff TimeCorrections
        {
            get { return PhysicsParameters.TimeCorrections; }
            set { PhysicsParameters.TimeCorrections = value; }
        }
        #endregion //TimeCorrections
        #region TriggerDelay
        /// <summary>
        /// trigger delay to apply before capturing frame (irrelevant in FreeRun or Frame trigger mode)
        /// </summary>
        public double TriggerDelay
        {
            get { return PhysicsParameters.TriggerDelay; }
            set { PhysicsParameters.TriggerDelay = value; }
        }
        #endregion //TriggerDelay
        #region TriggerDelayPoints
        /// <summary>
        /// trigger delay to apply before capturing frame (irrelevant in FreeRun or Frame trigger mode)
        /// </summary>
        public int TriggerDelayPoints
        {
            get { return PhysicsParameters.TriggerDelayPoints; }
            set { PhysicsParameters.TriggerDelayPoints = value; }
        }
        #endregion //TriggerDelayPoints
        #region TriggerGlitchMaskHigh
        /// <summary>
        /// trigger output will be masked for glitches longer than this
        /// </summary>
        public double TriggerGlitchMaskHigh
        {
            get { return PhysicsParameters.TriggerGlitchMaskHigh; }
            set { PhysicsParameters.TriggerGlitchMaskHigh = value; }
        }
        #endregion //TriggerGlitchMaskHigh
        #region TriggerGlitchMaskLow
        /// <summary>
        /// trigger output will be masked for glitches shorter than this
        /// </summary>
        public double TriggerGlitchMaskLow
        {
            get { return PhysicsParameters.TriggerGlitchMaskLow; }
            set { PhysicsParameters.TriggerGlitchMaskLow = value; }
        }
        #endregion //TriggerGlitchMaskLow
        #region TriggerHoldoff
        /// <summary>
        /// trigger holdoff
        /// </summary>
        public double TriggerHoldoff
        {
            get { return PhysicsParameters.TriggerHoldoff; }
            set { PhysicsParameters.TriggerHoldoff = value; }
        }
        #endregion //TriggerHoldoff
        #region TriggerLevel
        /// <summary>
        /// output level used if these algorithms can generate output level
        /// </summary>
        public double TriggerLevel
        {
            get { return PhysicsParameters.TriggerLevel; }
            set { PhysicsParameters.TriggerLevel = value; }
        }
        #endregion //TriggerLevel
        #region TriggerSlope
        /// <summary>
        /// positive or negative trigger, (only valid for some trigger sources)
        /// </summary>
        public TriggerSlope TriggerSlope
        {
            get { return PhysicsParameters.TriggerSlope; }
            set { PhysicsParameters.TriggerSlope = value; }
        }
        #endregion //TriggerSlope
        #region TriggerSource
        /// <summary>
        /// source of trigger (can be free run, or one of other physics or other signal sources).
        /// </summary>
        public TriggerSource TriggerSource
        {
            get { return PhysicsParameters.TriggerSource; }
            set { PhysicsParameters.TriggerSource = value; }
        }
        #endregion //TriggerSource
        #region TriggerTimeout
        /// <summary>
        /// time to wait for local/remote/bus waits (for sources that happen over other systems, especially if algorithm has
        /// to wait such as TriggerWait
        /// </summary>
        public double TriggerTimeout
        {
            get { return PhysicsParameters.TriggerTimeout; }
            set { PhysicsParameters.TriggerTimeout = value; }
        }
        #endregion //TriggerTimeout
        #region Trigger1Output
        /// <summary>
        /// Type of physics-based output available on trigger 1 BNC.
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public PelraRel.Physics.TriggerOutType Trigger1Output
        {
            get { return PhysicsParameters.Trigger1Output; }
            set { PhysicsParameters.Trigger1Output = value; }
        }
        #endregion //Trigger1Output
        #region Trigger1OutputPolarity
        /// <summary>
        /// Polarity of physics-based output available on trigger 1 BNC
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return PhysicsParameters.Trigger1OutputPolarity; }
            set { PhysicsParameters.Trigger1OutputPolarity = value; }
        }
        #endregion //Trigger1OutputPolarity
        #region Trigger2Output
        /// <summary>
        /// Type of physics-based output available on trigger 2 BNC.
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public PelraRel.Physics.TriggerOutType Trigger2Output
        {
            get { return PhysicsParameters.Trigger2Output; }
            set { PhysicsParameters.Trigger2Output = value; }
        }
        #endregion //Trigger2Output
        #region Trigger2OutputPolarity
        /// <summary>
        /// Polarity of physics-based output available on trigger 2 BNC
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return PhysicsParameters.Trigger2OutputPolarity; }
            set { PhysicsParameters.Trigger2OutputPolarity = value; }
        }
        #endregion //Trigger2OutputPolarity
        #region UsePreSelector
        /// <summary>
        /// If True, the pre-selector is used when it's available and applicable
        /// </summary>
        public bool UsePreSelector
        {
            get { return PhysicsParameters.UsePreSelector; }
            set { PhysicsParameters.UsePreSelector = value; }
        }
        #endregion //UsePreSelector
        #region VideoDecimation
        /// <summary>
        /// video decimation (how many video points to compute per sweep point (setting to 0 tells algorithms to set that even
        /// if you don't know).
        /// </summary>
        public int VideoDecimation
        {
            get { return PhysicsParameters.VideoDecimation; }
            set { PhysicsParameters.VideoDecimation = value; }
        }
        #endregion //VideoDecimation
        #region VideoDecimationMode
        /// <summary>
        /// mode of setting of decimation
        /// </summary>
        public AutoManual VideoDecimationMode
        {
            get { return PhysicsParameters.VideoDecimationMode; }
            set { PhysicsParameters.VideoDecimationMode = value; }
        }
        #endregion //VideoDecimationMode
        #region FrequencyReferenceSource
        /// <summary>
        /// frequency reference source
        /// </summary>
        public FrequencyReferenceType FrequencyReferenceSource
        {
            get { return PhysicsParameters.FrequencyReferenceSource; }
            set { PhysicsParameters.FrequencyReferenceSource = value; }
        }
        #endregion //FrequencyReferenceSource
        #region ExternalReferenceFrequency
        /// <summary>
        /// external reference frequency Entry point for external reference frequency.  This value is used if FrequencyReferenceSource is
        /// set to ExternalFrequencyReference or ExternalReferenceFrequency. Valid values  are = Auto, 1.0e9, 1.0e7, 1.0e6
        /// </summary>
        public double ExternalReferenceFrequency
        {
            get { return PhysicsParameters.ExternalReferenceFrequency; }
            set { PhysicsParameters.ExternalReferenceFrequency = value; }
        }
        #endregion //ExternalReferenceFrequency
        #region IQAccuracyMode
        /// <summary>
        /// IQ accuracy mode
        /// </summary>
        public bool IQAccuracyMode
        {
            get { return PhysicsParameters.IQAccuracyMode; }
            set { PhysicsParameters.IQAccuracyMode = value; }
        }
        #endregion //IQAccuracyMode
        #region ActiveResults

        /// <summary>
        /// Which results the algorithm should produce
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        [PhysicsTestEditor("PhysicsFlagEnumEditor", false)]
        public ActiveResults ActiveResults
        {
            get { return PhysicsParameters.ActiveResults; }
            set { PhysicsParameters.ActiveResults = value; }
        }

        #endregion //ActiveResults
        #region HistogramFrequencyBins
        /// <summary>
        /// Number of spectral frequencies to be used calculating the Amplitude Probability Distribution Function (APDF) and Complementary Cumulative Distribution Function (CCDF)
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public int HistogramFrequencyBins
        {
            get { return PhysicsParameters.HistogramFrequencyBins; }
            set { PhysicsParameters.HistogramFrequencyBins = value; }
        }
        #endregion //HistogramFrequencyBins
        #region HistogramMagnitudeBins
        /// <summary>
        /// Number of magnitude buckets used to calculate the Amplitude Probability Distribution Function
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public int HistogramMagnitudeBins
        {
            get { return PhysicsParameters.HistogramMagnitudeBins; }
            set { PhysicsParameters.HistogramMagnitudeBins = value; }
        }
        #endregion //HistogramMagnitudeBins
        #region HistogramCount
        /// <summary>
        /// Number of frames to use in histogram.  If 0, it will use only the current frame.  If greater than 0 the histogram 
        /// will to be aggregated for at most that many number of frames after which time it will cease to update the histogram.
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public int HistogramCount
        {
            get { return PhysicsParameters.HistogramCount; }
            set { PhysicsParameters.HistogramCount = value; }
        }
        #endregion //HistogramCount
        #region PersistenceDecayConstant

        /// <summary>
        /// physical process constant for how fast to decay between newly collected data and prior persistence data.  More newly collected data will succeed faster and the screen will appear more "fresh"
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public double PersistenceDecayConstant
        {
            get { return PhysicsParameters.PersistenceDecayConstant; }
            set { PhysicsParameters.PersistenceDecayConstant = value; }
        }
        #endregion //PersistenceDecayConstant
        #region ResultsUpdateRate
        /// <summary>
        /// optional array of values to use specifying how may FFTs/IQs to collect per update, only needed if more than one result is enabled
        /// in ActiveResults
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public double[] ResultsUpdateRate
        {
            // This returns the stored array itself. Changing an element through this reference
            // changes the request without going through the setter.
            get { return PhysicsParameters.ResultsUpdateRate; }
            set { PhysicsParameters.ResultsUpdateRate = value; }
        }
        #endregion //ResultsUpdateRate
        #region AmplitudeScale
        /// <summary>
        /// vertical scale factor
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public double AmplitudeScale
        {
            get { return PhysicsParameters.AmplitudeScale; }
            set { PhysicsParameters.AmplitudeScale = value; }
        }
        #endregion //AmplitudeScale
        #region AmplitudeOffset
        /// <summary>
        /// vertical ofset
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public double AmplitudeOffset
        {
            get { return PhysicsParameters.AmplitudeOffset; }
            set { PhysicsParameters.AmplitudeOffset = value; }
        }
        #endregion //AmplitudeOffset
        #region FFTWindow

        /// <summary>
        /// Window function to apply to frequencies for purpose of dithering out the off-sinc-facets (the amplitude where we do
        /// calculation deviates by slight amounts from the true amplitude for a given frequency).
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public FFTWindowType FFTWindow
        {
            get { return PhysicsParameters.FFTWindow; }
            set { PhysicsParameters.FFTWindow = value; }
        }
        #endregion //FFTWindow
        #region FFTWindowLength
        /// <summary>
        /// Number of points to use in FFT
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public int FFTWindowLength
        {
            get { return PhysicsParameters.FFTWindowLength; }
            set { PhysicsParameters.FFTWindowLength = value; }
        }
        #endregion //FFTWindowLength
        #region FFTOverlapEnabled
        /// <summary>
        /// True to look back at a percentage of the previously acquired data to include in the calculation of the next FFT thereby creating
        /// two data points for every measurement iteration to more rapidly decay out the "sinc facets"(side lobes around the desire frequency
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public bool FFTOverlapEnabled
        {
            get { return PhysicsParameters.FFTOverlapEnabled; }
            set { PhysicsParameters.FFTOverlapEnabled = value; }
        }
        #endregion //FFTOverlapEnabled
        #region FFTOverlapPoints
        /// <summary>
        /// number of data points to overlap
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public int FFTOverlapPoints
        {
            get { return PhysicsParameters.FFTOverlapPoints; }
            set { PhysicsParameters.FFTOverlapPoints = value; }
        }
        #endregion //FFTOverlapPoints
        #region FrameTrigSyncGlitchMaskHigh
        /// <summary>
        /// Different from TriggerGlitchMask in that it applies to sync traffic more than trigger traffic, relates mainly to
        /// rejections of glitches having to do with PPS alignment on syncs
        /// </summary>
        public double FrameTrigSyncGlitchMaskHigh
        {
            get { return PhysicsParameters.FrameTrigSyncGlitchMaskHigh; }
            set { PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value; }
        }
        #endregion //FrameTrigSyncGlitchMaskHigh
        #region FrameTrigSyncGlitchMaskLow
        /// <summary>
        /// Different from TriggerGlitchMask in that it applies to sync traffic more than trigger traffic, relates mainly to
        /// rejections of glitches having to do with PPS alignment on syncs
        /// </summary>
        public double FrameTrigSyncGlitchMaskLow
        {
            get { return PhysicsParameters.FrameTrigSyncGlitchMaskLow; }
            set { PhysicsParameters.FrameTrigSyncGlitchMaskLow = value; }
        }
        #endregion //FrameTrigSyncGlitchMaskLow
        #region HWAccListIQConfig
        /// <summary>
        /// An array of Hardware accumulation list IQ configurations
        /// </summary>
        public HWAccListIQInfo[] HWAccListIQConfig
        {
            get { return PhysicsParameters.HWAccListIQConfig; }
            set { PhysicsParameters.HWAccListIQConfig = value; }
        }
        #endregion //HWAccListIQConfig
        #region GateHoldOffMode
        /// <summary>
        /// Specifies whether the Gate Holdoff is automatic or manual
        /// </summary>
        public GateHoldOffMode GateHoldOffMode
        {
            get { return PhysicsParameters.GateHoldOffMode; }
            set { PhysicsParameters.GateHoldOffMode = value; }
        }
        #endregion //GateHoldOffMode
        #region GateHoldOff
        /// <summary>
        /// Duration of the GateHoldOff in ms.
        /// </summary>
        public double GateHoldOff
        {
            get { return PhysicsParameters.GateHoldOff; }
            set { PhysicsParameters.GateHoldOff = value; }
        }
        #endregion //GateHoldOff
        #region GateRecoveryMode
        /// <summary>
        /// Specifies whether the Gate Recovery time is automatic or manual.
        /// </summary>
        public GateRecoveryMode GateRecoveryMode
        {
            get { return PhysicsParameters.GateRecoveryMode; }
            set { PhysicsParameters.GateRecoveryMode = value; }
        }
        #endregion //GateRecoveryMode
        #region GateRecovery
        /// <summary>
        /// Duration of the gate recovery, in seconds.
        /// </summary>
        public double GateRecovery
        {
            get { return PhysicsParameters.GateRecovery; }
            set { PhysicsParameters.GateRecovery = value; }
        }
        #endregion //GateRecovery
        #region GateDelay
        /// <summary>
        /// Gate delay in seconds.
        /// </summary>
        public double GateDelay
        {
            get { return PhysicsParameters.GateDelay; }
            set { PhysicsParameters.GateDelay = value; }
        }
        #endregion //GateDelay
        #region GateDuration
        /// <summary>
        /// Length of the gate in seconds.
        /// </summary>
        public double GateDuration
        {
            get { return PhysicsParameters.GateDuration; }
            set { PhysicsParameters.GateDuration = value; }
        }
        #endregion //GateDuration
        #region GateLevel
        /// <summary>
        /// Level when the point at which GateShape will commence.
        /// </summary>
        public double GateLevel
        {
            get { return PhysicsParameters.GateLevel; }
            set { PhysicsParameters.GateLevel = value; }
        }
        #endregion //GateLevel
        #region GateMethod
        /// <summary>
        /// When GateMethod is NOT set to none, the sweep algorithm is a gated sweep algorithm (for swept spectrum mode).
        /// </summary>
        public GateMethod GateMethod
        {
            get { return PhysicsParameters.GateMethod; }
            set { PhysicsParameters.GateMethod = value; }
        }
        #endregion //GateMethod
        #region GateSlope
        /// <summary>
        /// This is to distinguish whether the source being followed creates rising or falling edges.
        /// </summary>
        public GateSlope GateSlope
        {
            get { return PhysicsParameters.GateSlope; }
            set { PhysicsParameters.GateSlope = value; }
        }
        #endregion //GateSlope
        #region GateSource
        /// <summary>
        /// Source of the triggers that cause the gate to start (subject to delays specified in the .
        /// </summary>
        public GateSource GateSource
        {
            get { return PhysicsParameters.GateSource; }
            set { PhysicsParameters.GateSource = value; }
        }
        #endregion //GateSource
        #region GateType
        /// <summary>
        /// GateType details
        /// </summary>
        public GateType GateType
        {
            get { return PhysicsParameters.GateType; }
            set { PhysicsParameters.GateType = value; }
        }
        #endregion //GateType
        #region ChannelFilterAlpha
        /// <summary>
        /// centered FIR filter design, this is the alpha factor of a root-raised-cosine filter design (presently the only
        /// kind we have available which can be designed automatically)
        /// </summary>
        public double ChannelFilterAlpha
        {
            get { return PhysicsParameters.ChannelFilterAlpha; }
            set { PhysicsParameters.ChannelFilterAlpha = value; }
        }
        #endregion //ChannelFilterAlpha
        #region ChannelFilterBandwidth
        /// <summary>
        /// centered FIR filter design, this is the bandwidth of the spectrum that we should to pass to the channel. (Hz)
        /// </summary>
        public double ChannelFilterBandwidth
        {
            get { return PhysicsParameters.ChannelFilterBandwidth; }
            set { PhysicsParameters.ChannelFilterBandwidth = value; }
        }
        #endregion //ChannelFilterBandwidth
        #region ChannelFilterDelay
        /// <summary>
        /// centered FIR filter design, this is the group delay of the filter (how many dt we process through the filter while
        /// it ramps up its output to filter out input that allows it to push some parts of input time out of the output time.
        /// </summary>
        public double ChannelFilterDelay
        {
            get { return PhysicsParameters.ChannelFilterDelay; }
            set { PhysicsParameters.ChannelFilterDelay = value; }
        }
        #endregion //ChannelFilterDelay
        #region ChannelFilterTapCount
        /// <summary>
        /// centered FIR filter design, this is the number of taps (weights) in the filter.
        /// </summary>
        public int ChannelFilterTapCount
        {
            get { return PhysicsParameters.ChannelFilterTapCount; }
            set { PhysicsParameters.ChannelFilterTapCount = value; }
        }
        #endregion //ChannelFilterTapCount
        #region ChannelFilterShape
        /// <summary>
        /// Specification for whether to use automatic filter shape and the center or edge or custom shape for the filter.
        /// </summary>
        public ChannelFilterShapeEnum ChannelFilterShape
        {
            get { return PhysicsParameters.ChannelFilterShape; }
            set { PhysicsParameters.ChannelFilterShape = value; }
        }
        #endregion //ChannelFilterShape
        #region ChannelFilterTaps
        /// <summary>
        /// Weights for the custom filter (Only used if ChannelFilterShape = custom).
        /// </summary>
        public double[] ChannelFilterTaps
        {
            // This returns the stored tap array itself. Changing an element through it changes the
            // filter weights the request carries.
            get { return PhysicsParameters.ChannelFilterTaps; }
            set { PhysicsParameters.ChannelFilterTaps = value; }
        }
        #endregion //ChannelFilterTaps
        #region ForceFrameTrigSync
        /// <summary>
        /// True if frame trigger and sync sources should ignore comments from HardwareManager that they are compatible with each other
        ///and force them anyway. Typically only the developer of HardwareManager should ever set this to True for the express
        ///purpose of evaluating that sync or trigger source compatibility predictions.
        /// </summary>
        public bool ForceFrameTrigSync
        {
            get { return PhysicsParameters.ForceFrameTrigSync; }
            set { PhysicsParameters.ForceFrameTrigSync = value; }
        }
        #endregion //ForceFrameTrigSync
        #region ResourceHandle
        /// <summary>
        /// The Physics server uses this GUID to locate appropriate internal resource.  Specify cfgHWResourceRequest.Guid to disable this feature.
        /// </summary>
        public Guid ResourceHandle
        {
            get { return PhysicsParameters.ResourceHandle; }
            set { PhysicsParameters.ResourceHandle = value; }
        }
        #endregion //ResourceHandle
        #region AuxIFOutType
        /// <summary>
        /// Flag to enable/disable the Aux IF arbitrary output frequency
        /// </summary>
        [System.ComponentModel.Category("Aux IF Out")]
        public AuxIFOutType AuxIFOutType
        {
            get { return PhysicsParameters.AuxIFOutType; }
            set { PhysicsParameters.AuxIFOutType = value; }
        }
        #endregion //AuxIFOutType
        #region ArbIFOutFreq
        /// <summary>
        /// The arbitrary output frequency of the Aux IF
        /// </summary>
        [System.ComponentModel.Category("Aux IF Out")]
        public double ArbIFOutFreq
        {
            get { return PhysicsParameters.ArbIFOutFreq; }
            set { PhysicsParameters.ArbIFOutFreq = value; }
        }
        #endregion //ArbIFOutFreq
        #region SetupOnly
        /// <summary>
        /// if the algorithm supports it, we may allow the developer to initialize only, only referred to by the generic physics algorithm
        /// </summary>
        public bool SetupOnly
        {
            get { return PhysicsParameters.SetupOnly; }
            set { PhysicsParameters.SetupOnly = value; }
        }
        #endregion //SetupOnly
        #region EnableAuxTriggerDelay
        /// <summary>
        /// True to perform trigger delay for Aux IF output
        /// </summary>
        public bool EnableAuxTriggerDelay
        {
            get { return PhysicsParameters.EnableAuxTriggerDelay; }
            set { PhysicsParameters.EnableAuxTriggerDelay = value; }
        }
        #endregion //EnableAuxTriggerDelay
        #region ExternalReferenceLockBWType
        /// <summary>
        /// Locking bandwith for the External Reference
        /// </summary>
        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return PhysicsParameters.ExternalReferenceLockBWType; }
            set { PhysicsParameters.ExternalReferenceLockBWType = value; }
        }
        #endregion //ExternalReferenceLockBWType
        #region LowBandSwitchBypass
        /// <summary>
        /// Bypass the main input low band switches so that the main input is not reused in the Axxx special mixing scenario
        /// </summary>
        public bool LowBandSwitchBypass
        {
            get { return PhysicsParameters.LowBandSwitchBypass; }
            set { PhysicsParameters.LowBandSwitchBypass = value; }
        }
        #endregion //LowBandSwitchBypass
        #region MechanicalAttenuatorBypass
        /// <summary>
        /// Bypass the analyzer's main input mechanical attenuator
        /// </summary>
        public bool MechanicalAttenuatorBypass
        {
            get { return PhysicsParameters.MechanicalAttenuatorBypass; }
            set { PhysicsParameters.MechanicalAttenuatorBypass = value; }
        }
        #endregion //MechanicalAttenuatorBypass
        #region CaptureID
        /// <summary>
        /// returns the DeepCaptureID of deep capture the capture will apply to or Guid.Empty otherwise
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
        public Guid CaptureID
        {
            get { return PhysicsParameters.CaptureID; }
            set { PhysicsParameters.CaptureID = value; }
        }
        #endregion //CaptureID
        #region CaptureName
        /// <summary>
        /// returns the capture name
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
        public string CaptureName
        {
            get { return PhysicsParameters.CaptureName; }
            set { PhysicsParameters.CaptureName = value; }
        }
        #endregion //CaptureName
        #region DeepCapture
        /// <summary>
        /// returns true if the capture on the instrument is a deep capture
        /// </summary>
        [System.ComponentModel.Category("DeepCapture")]
        public bool DeepCapture
        {
            get { return PhysicsParameters.DeepCapture; }
            set { PhysicsParameters.DeepCapture = value; }
        }
        #endregion //DeepCapture
        #region ArbitrarySampleRate
        /// <summary>
        /// enables or disables arbitrary sample rate
        /// </summary>
        public bool ArbitrarySampleRate
        {
            get { return PhysicsParameters.ArbitrarySampleRate; }
            set { PhysicsParameters.ArbitrarySampleRate = value; }
        }
        #endregion //ArbitrarySampleRate
        #region RelativeWBBurstTrigger
        /// <summary>
        /// Enables part of a feature for improving wide bandwidth trigger behavior.  Not all features may be available on
        /// every platform.
        /// </summary>
        public bool RelativeWBBurstTrigger
        {
            get { return PhysicsParameters.RelativeWBBurstTrigger; }
            set { PhysicsParameters.RelativeWBBurstTrigger = value; }
        }
        #endregion //RelativeWBBurstTrigger
        #region RelativeWBBurstTriggerPeakHoldTime
        /// <summary>
        /// Part of a wide bandwidth trigger feature, this parameter specifies the time constant in seconds to use to
        /// peak hold the magnitude.  Units - seconds.
        /// </summary>
        public double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime; }
            set { PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value; }
        }
        #endregion //RelativeWBBurstTriggerPeakHoldTime
        #region YtfLowNoise
        /// <summary>
        /// Use the smallest preselector band for low noise filter operation.
        /// </summary>
        public bool YtfLowNoise
        {
            get { return PhysicsParameters.YtfLowNoise; }
            set { PhysicsParameters.YtfLowNoise = value; }
        }
        #endregion //YtfLowNoise
        #region AccumulationMode
        /// <summary>
        /// Specifies to the Real time spectrum algorithm what type of accumulation to perform.  None is no accumulation, Linear
        /// is legacy end to end over AccumulationCount frames and PeakHold replaces the current peak data with each subsequent data and hold the largest value
        /// </summary>
        public AccumulationModeEnum AccumulationMode
        {
            get { return PhysicsParameters.AccumulationMode; }
            set { PhysicsParameters.AccumulationMode = value; }
        }
        #endregion //AccumulationMode
        #region AccumulationCount
        /// <summary>
        /// Maximum intervals (Overlappedsegments + Unoverlapped) to accumulate or peak a hold.  0 indicates infinide accumulation/peak hold time.  Not appropriate for 
        /// use with averaging modes as those already implicitly want an infinite average
        /// </summary>
        public int AccumulationCount
        {
            get { return PhysicsParameters.AccumulationCount; }
            set { PhysicsParameters.AccumulationCount = value; }
        }
        #endregion //AccumulationCount
        #region AccumulationPeriod
        /// <summary>
        /// For systems supporting Overlapped accumulation (will return an error if set to also specify AccumulationCount for such systems), 
        /// this parameter specifies the average/peak hold period specified in intervals.
        /// 
        /// This feature supports a seasamewhen algorithm supporting a window over time of a set window duration and a slide amount which is
        /// how much to skip the window over a period of time (for AccumulationCount indeterminate <DefaultValue>zero</DefaultValue>s this could continue approximately forever).
        /// 
        /// A unique result buffer is sent back as soon as we are certain a given result will not have data to accumulate on it and thus in the worst
        /// case the user gets AccumulationCount+AccumulationPeriod - 1 number of result buffers returned.
        /// </summary>
        public int AccumulationPeriod
        {
            get { return PhysicsParameters.AccumulationPeriod; }
            set { PhysicsParameters.AccumulationPeriod = value; }
        }
        #endregion //AccumulationPeriod
        #region CaptureBitPacking
        /// <summary>
        /// Specifies whether the captured data is bit packed or not
        /// </summary>
        public CaptureBitPackingEnum CaptureBitPacking
        {
            get { return PhysicsParameters.CaptureBitPacking; }
            set { PhysicsParameters.CaptureBitPacking = value; }
        }
        #endregion //CaptureBitPacking
        #region DataMarshallingObject
        /// <summary>
        /// For internal use within the physics domain only, this is a binary object that may be appended to a PhysicsRequest that is being
        /// "wrapped" so that internal types can be transmitted via .NET remoting.  Otherwise, either ignore this object entirely or
        /// configure as follows:
        /// myparms.DataMarshallingObject.DataMarshallingEnabled = false
        /// </summary>
        public PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject
        {
            get { return PhysicsParameters.DataMarshallingObject; }
            set { PhysicsParameters.DataMarshallingObject = value; }
        }
        #endregion //DataMarshallingObject
        #region HardbopControl
        /// <summary>
        /// Parameters for control feldsparHardbop Windows
        /// </summary>
        [System.ComponentModel.Category("Hardbop")]
        public FeldsparHardbopControl HardbopControl
        {
            get { return PhysicsParameters.HardbopControl; }
            set { PhysicsParameters.HardbopControl = value; }
        }
        #endregion //HardbopControl
        #region GateGlitchMaskHigh
        /// <summary>
        /// Mask gate glitches above this amount.  This mask amount is subtracted from gate delay.
        /// </summary>
        public double GateGlitchMaskHigh
        {
            get { return PhysicsParameters.GateGlitchMaskHigh; }
            set { PhysicsParameters.GateGlitchMaskHigh = value; }
        }
        #endregion //GateGlitchMaskHigh
        #region GateGlitchMaskLow
        /// <summary>
        /// Mask gate glitches below this amount.  This mask amount is subtracted from gate minimum guide time.
        /// </summary>
        public double GateGlitchMaskLow
        {
            get { return PhysicsParameters.GateGlitchMaskLow; }
            set { PhysicsParameters.GateGlitchMaskLow = value; }
        }
        #endregion //GateGlitchMaskLow
        #region UseRFPreselector
        /// <summary>
        /// If True, RFPreselector is used.
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public bool UseRFPreselector
        {
            get { return PhysicsParameters.UseRFPreselector; }
            set { PhysicsParameters.UseRFPreselector = value; }
        }
        #endregion //UseRFPreselector
        #region RFPresel_BandLock
        /// <summary>
        /// returns band lock setting
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public RFPresel_BandLockEnum RFPresel_BandLock
        {
            get { return PhysicsParameters.RFPresel_BandLock; }
            set { PhysicsParameters.RFPresel_BandLock = value; }
        }
        #endregion //RFPresel_BandLock
        #region RFPresel_CalPath
        /// <summary>
        /// returns cal path setting
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public RFPresel_CalPathEnum RFPresel_CalPath
        {
            get { return PhysicsParameters.RFPresel_CalPath; }
            set { PhysicsParameters.RFPresel_CalPath = value; }
        }
        #endregion //RFPresel_CalPath
        #region RFPresel_FilterTuningFrequency
        /// <summary>
        /// returns current filter setting in Hz that tunes the preselector
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public double RFPresel_FilterTuningFrequency
        {
            get { return PhysicsParameters.RFPresel_FilterTuningFrequency; }
            set { PhysicsParameters.RFPresel_FilterTuningFrequency = value; }
        }
        #endregion //RFPresel_FilterTuningFrequency
        #region RFPresel_DDSFrequency
        /// <summary>
        /// returns current DDS (form LO) setting in Hz that tunes the preselector
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public double RFPresel_DDSFrequency
        {
            get { return PhysicsParameters.RFPresel_DDSFrequency; }
            set { PhysicsParameters.RFPresel_DDSFrequency = value; }
        }
        #endregion //RFPresel_DDSFrequency
        #region MixerSetup
        /// <summary>
        /// Setup information as specified by an external mixer if it has specialized control needs.  For example, if the
        /// mixer connected to this instrument has a diode power select and a harmonic select, this object would contain those
        /// settings.
        /// </summary>
        [System.ComponentModel.Category("ExternalMixing")]
        public MixerSetup MixerSetup
        {
            get { return PhysicsParameters.MixerSetup; }
            set { PhysicsParameters.MixerSetup = value; }
        }
        #endregion //MixerSetup
        #region UseExternalSwitchBox
        /// <summary>
        /// return whether or not to use the External Switch
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public bool UseExternalSwitchBox
        {
            get { return PhysicsParameters.UseExternalSwitchBox; }
            set { PhysicsParameters.UseExternalSwitchBox = value; }
        }
        #endregion //UseExternalSwitchBox
        #region ExternalRxInSwitch
        /// <summary>
        /// input of the switch
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public ExternalSignalInput ExternalRxInSwitch
        {
            get { return PhysicsParameters.ExternalRxInSwitch; }
            set { PhysicsParameters.ExternalRxInSwitch = value; }
        }
        #endregion //ExternalRxInSwitch
        #region ExternalRxPreampOn
        /// <summary>
        /// return whether or not the External Switch RX Preamp is on or off, N.A. for non-preamp external switches
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public bool ExternalRxPreampOn
        {
            get { return PhysicsParameters.ExternalRxPreampOn; }
            set { PhysicsParameters.ExternalRxPreampOn = value; }
        }
        #endregion //ExternalRxPreampOn
        #region ExtAmpCorIDs
        /// <summary>
        /// optional GUIDs being loaded up with various external amplitude correction data corresponding
        /// to element sin this list
        /// </summary>
        [System.ComponentModel.Category("ExternalAmpCor")]
        public string[] ExtAmpCorIDs
        {
            get { return PhysicsParameters.ExtAmpCorIDs; }
            set { PhysicsParameters.ExtAmpCorIDs = value; }
        }
        #endregion //ExtAmpCorIDs
        #region ExtendIfFlatness
        /// <summary>
        /// If True, IF flatness correction is done per block before the acquisition of data and the captured block is shifted in time so as to normalize the IF flatness error.
        /// </summary>
        public bool ExtendIfFlatness
        {
            get { return PhysicsParameters.ExtendIfFlatness; }
            set { PhysicsParameters.ExtendIfFlatness = value; }
        }
        #endregion //ExtendIfFlatness
        #region SyncRoute
        /// <summary>
        /// Sync PPS Configuration : For controlling the PPS routing to physics modules or external instruments.
        /// </summary>
        public SyncConfig SyncRoute
        {
            get { return PhysicsParameters.SyncRoute; }
            set { PhysicsParameters.SyncRoute = value; }
        }
        #endregion //SyncRoute
        #region FrequencyMaskTriggerSetup
        /// <summary>
        /// setup object for generating outputs when the signal is within a frequency mask (routed to trigger 2 output of HyperSource module
        /// or available on Frequency Mask Trigger out of the HDVSANexxxx
        /// </summary>
        public FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get { return PhysicsParameters.FrequencyMaskTriggerSetup; }
            set { PhysicsParameters.FrequencyMaskTriggerSetup = value; }
        }
        #endregion //FrequencyMaskTriggerSetup
        #region VarPreampGain
        /// <summary>
        /// Specifies the variable gain of the preamp
        /// </summary>
        public double VarPreampGain
        {
            get { return PhysicsParameters.VarPreampGain; }
            set { PhysicsParameters.VarPreampGain = value; }
        }
        #endregion //VarPreampGain
        #region FeElectAttenuation
        /// <summary>
        /// Specifies the electronic attenuator level in DBs
        /// </summary>
        public double FeElectAttenuation
        {
            get { return PhysicsParameters.FeElectAttenuation; }
            set { PhysicsParameters.FeElectAttenuation = value; }
        }
        #endregion //FeElectAttenuation
        #region AutoFeGainMode
        /// <summary>
        /// Whether the Frontend Gain used is automatic/manual
        /// </summary>
        public bool AutoFeGainMode
        {
            get { return PhysicsParameters.AutoFeGainMode; }
            set { PhysicsParameters.AutoFeGainMode = value; }
        }
        #endregion //AutoFeGainMode
        #region AutoFeGain
        /// <summary>
        /// Frontend Gain used
        /// </summary>
        public double AutoFeGain
        {
            get { return PhysicsParameters.AutoFeGain; }
            set { PhysicsParameters.AutoFeGain = value; }
        }
        #endregion //AutoFeGain
        #region ExternalRxPreampLevel
        /// <summary>
        /// specifying the desired External Preamp Gain
        /// </summary>
        [System.ComponentModel.Category("ExternalSwitchBox")]
        public PelraRel.Physics.ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get { return PhysicsParameters.ExternalRxPreampLevel; }
            set { PhysicsParameters.ExternalRxPreampLevel = value; }
        }
        #endregion //ExternalRxPreampLevel
        #region CustomUserPortEnabled
        /// <summary>
        /// Specifies whether to collect custom Input from the Rf preSelector
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public bool CustomUserPortEnabled
        {
            get { return PhysicsParameters.CustomUserPortEnabled; }
            set { PhysicsParameters.CustomUserPortEnabled = value; }
        }
        #endregion //CustomUserPortEnabled
        #region IOBCustomOutput
        /// <summary>
        /// Specifies the desired custom output port configuration.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public int IOBCustomOutput
        {
            get { return PhysicsParameters.IOBCustomOutput; }
            set { PhysicsParameters.IOBCustomOutput = value; }
        }
        #endregion //IOBCustomOutput
        #region DiagnosticMode
        /// <summary>
        /// Specifies whether to enable diagnostic mode.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public bool DiagnosticMode
        {
            get { return PhysicsParameters.DiagnosticMode; }
            set { PhysicsParameters.DiagnosticMode = value; }
        }
        #endregion //DiagnosticMode
        #region Transceiver1Mode
        /// <summary>
        /// Specifies the transceiver 1 mode to Input (transmit) or Output (receive).
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public PelraRel.Physics.LISNTransceiverMode Transceiver1Mode
        {
            get { return PhysicsParameters.Transceiver1Mode; }
            set { PhysicsParameters.Transceiver1Mode = value; }
        }
        #endregion //Transceiver1Mode
        #region Transceiver2Mode
        /// <summary>
        /// Specifies the transceiver 2 mode to Input (transmit) or Output (receive).
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public PelraRel.Physics.LISNTransceiverMode Transceiver2Mode
        {
            get { return PhysicsParameters.Transceiver2Mode; }
            set { PhysicsParameters.Transceiver2Mode = value; }
        }
        #endregion //Transceiver2Mode
        #region UserPort1Direction
        /// <summary>
        /// Specifies the user port 1 direction to Input (transmit) or Output (receive).
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public PelraRel.Physics.LISNUserPortDirection UserPort1Direction
        {
            get { return PhysicsParameters.UserPort1Direction; }
            set { PhysicsParameters.UserPort1Direction = value; }
        }
        #endregion //UserPort1Direction
        #region UserPort2Direction
        /// <summary>
        /// Specifies the user port 2 direction to Input (transmit) or Output (receive).
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public PelraRel.Physics.LISNUserPortDirection UserPort2Direction
        {
            get { return PhysicsParameters.UserPort2Direction; }
            set { PhysicsParameters.UserPort2Direction = value; }
        }
        #endregion //UserPort2Direction
        #region LISNType
        /// <summary>
        /// Specifies the LISNType
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public PelraRel.Physics.LISNType LISNType
        {
            get { return PhysicsParameters.LISNType; }
            set { PhysicsParameters.LISNType = value; }
        }
        #endregion //LISNType
        #region UserPortLine
        /// <summary>
        /// Specifies the UserPort line
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public PelraRel.Physics.UserPortLine UserPortLine
        {
            get { return PhysicsParameters.UserPortLine; }
            set { PhysicsParameters.UserPortLine = value; }
        }
        #endregion //UserPortLine
        #region ProtectiveEarthMode
        /// <summary>
        /// Specifies the Protective Earth line
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public PelraRel.Physics.LISNPEarth ProtectiveEarthMode
        {
            get { return PhysicsParameters.ProtectiveEarthMode; }
            set { PhysicsParameters.ProtectiveEarthMode = value; }
        }
        #endregion //ProtectiveEarthMode
        #region HighPassFilterMode
        /// <summary>
        /// True to enable high pass filter mode
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public bool HighPassFilterMode
        {
            get { return PhysicsParameters.HighPassFilterMode; }
            set { PhysicsParameters.HighPassFilterMode = value; }
        }
        #endregion //HighPassFilterMode
        #region FrontEndSetup
        /// <summary>
        /// Special generic physics FrontEndSetup to mix with what the algorithm does when gain range switching occurs so
        /// that at least the new frequency will get the same result in this field
        /// </summary>
        [System.ComponentModel.Category("Front End Ranging")]
        public IFrontEndSetup FrontEndSetup
        {
            get { return PhysicsParameters.FrontEndSetup; }
            set { PhysicsParameters.FrontEndSetup = value; }
        }
        #endregion //FrontEndSetup
        #region SignalPathOptimization
        /// <summary>
        /// Select between auto, min or max noise configurations
        /// </summary>
        public SignalPathOptimizationMode SignalPathOptimization
        {
            get { return PhysicsParameters.SignalPathOptimization; }
            set { PhysicsParameters.SignalPathOptimization = value; }
        }
        #endregion //SignalPathOptimization
        #region Trigger3Output
        /// <summary>
        /// Type of physics-based output available on trigger 3 BNC.
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public PelraRel.Physics.TriggerOutType Trigger3Output
        {
            get { return PhysicsParameters.Trigger3Output; }
            set { PhysicsParameters.Trigger3Output = value; }
        }
        #endregion //Trigger3Output
        #region Trigger3OutputPolarity
        /// <summary>
        /// Polarity of physics-based output available on trigger 3 BNC
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity Trigger3OutputPolarity
        {
            get { return PhysicsParameters.Trigger3OutputPolarity; }
            set { PhysicsParameters.Trigger3OutputPolarity = value; }
        }
        #endregion //Trigger3OutputPolarity
        #region Trigger4Output
        /// <summary>
        /// Type of physics-based output available on trigger 4 BNC.
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public PelraRel.Physics.TriggerOutType Trigger4Output
        {
            get { return PhysicsParameters.Trigger4Output; }
            set { PhysicsParameters.Trigger4Output = value; }
        }
        #endregion //Trigger4Output
        #region Trigger4OutputPolarity
        /// <summary>
        /// Polarity of physics-based output available on trigger 4 BNC
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity Trigger4OutputPolarity
        {
            get { return PhysicsParameters.Trigger4OutputPolarity; }
            set { PhysicsParameters.Trigger4OutputPolarity = value; }
        }
        #endregion //Trigger4OutputPolarity
        #region SyncRouteConnectedModules
        /// <summary>
        /// Array of instrument slots that are downchain from SyncRouteTo specifying which slots
        /// to the downchain modules are at respectively.
        /// 
        /// For the 1.0 release, only SyncRouteTo PIM line is available wehich can accommodate 
        /// more than one module downchain of the sync - it is used for example for HyperSource 
        /// Calibration Multiplication when this is used, for example.
        /// </summary>
        public int[] SyncRouteConnectedModules
        {
            get { return PhysicsParameters.SyncRouteConnectedModules; }
            set { PhysicsParameters.SyncRouteConnectedModules = value; }
        }
        #endregion //SyncRouteConnectedModules
        #region TriggerTimeQualificationCriterion
        /// <summary>
        /// Criterion on which time qualification will be performed. It can be
        /// Setting to Level1 or Level2 or Edge1 or Edge2 opens up the algorithm
        /// to add time qualification feature.
        /// </summary>
        public TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            get { return PhysicsParameters.TriggerTimeQualificationCriterion; }
            set { PhysicsParameters.TriggerTimeQualificationCriterion = value; }
        }
        #endregion //TriggerTimeQualificationCriterion
        #region TriggerTimeQualifyDuration1
        /// <summary>
        /// Duraiton1 for serializing the glitches/events that could be qualified as
        /// trigger in Support of each slope, if algorithm supports this feature.
        /// </summary>
        public double TriggerTimeQualifyDuration1
        {
            get { return PhysicsParameters.TriggerTimeQualifyDuration1; }
            set { PhysicsParameters.TriggerTimeQualifyDuration1 = value; }
        }
        #endregion //TriggerTimeQualifyDuration1
        #region TriggerTimeQualifyDuration2
        /// <summary>
        /// Duraiton2 for serializing the glitches/events that could be qualified as
        /// trigger in Support of each slope, if algorithm supports this feature.
        /// </summary>
        public double TriggerTimeQualifyDuration2
        {
            get { return PhysicsParameters.TriggerTimeQualifyDuration2; }
            set { PhysicsParameters.TriggerTimeQualifyDuration2 = value; }
        }
        #endregion //TriggerTimeQualifyDuration2
        #region ChannelFilterMode
        /// <summary>
        /// Specifies whether the FIR filter is Real or Complex
        /// </summary>
        public ChannelFilterTapMode ChannelFilterMode
        {
            get { return PhysicsParameters.ChannelFilterMode; }
            set { PhysicsParameters.ChannelFilterMode = value; }
        }
        #endregion //ChannelFilterMode

        #region IFGainOffset
        /// <summary>
        /// IF gain offset. See PHy-5035 for details
        /// </summary>
        public int IFGainOffset
        {
            get { return PhysicsParameters.IFGainOffset; }
            set { PhysicsParameters.IFGainOffset = value; }
        }
        #endregion //IFGainOffset
        #region PxiTriggerOutputIndex
        /// <summary>
        /// The index of the PXI trigger output if a signal analyzer is installed in a chassis that permits mapping of PXI outputs.
        /// </summary>
        public int PxiTriggerOutputIndex
        {
            get { return PhysicsParameters.PxiTriggerOutputIndex; }
            set { PhysicsParameters.PxiTriggerOutputIndex = value; }
        }
        #endregion //PxiTriggerOutputIndex
        #region PxiTriggerOutput
        /// <summary>
        /// References an output on the spectrum analyzer module itself,
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public PelraRel.Physics.TriggerOutType PxiTriggerOutput
        {
            get { return PhysicsParameters.PxiTriggerOutput; }
            set { PhysicsParameters.PxiTriggerOutput = value; }
        }
        #endregion //PxiTriggerOutput
        #region PxiTriggerOutputPolarity
        /// <summary>
        /// Polarity of physics-based output available on PXI trigger
        /// Note: settings for trigger O/Ps are "retentive" outside
        /// of program execution.
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get { return PhysicsParameters.PxiTriggerOutputPolarity; }
            set { PhysicsParameters.PxiTriggerOutputPolarity = value; }
        }
        #endregion //PxiTriggerOutputPolarity
        #region SegmentedCapture

        /// <summary>
        /// Control for whether the capture will be a standard capture or a segmented capture (i.e. repetitive acquisition
        /// of a capture and the ability to specify which of those acquisitions to return).  Segmented capture is accomplished
        /// using deep captures on the backend.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public bool SegmentedCapture
        {
            get { return PhysicsParameters.SegmentedCapture; }
            set { PhysicsParameters.SegmentedCapture = value; }
        }
        #endregion //SegmentedCapture
        #region SegmentCount
        /// <summary>
        /// The value, if non-zero will be the number of segments of the specifed Capture length with the specified
        /// Capture Start and Capture stop times.  If this value is zero, then the segments will repeated as fast as
        /// they can be achieved with the hardware.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public int SegmentCount
        {
            get { return PhysicsParameters.SegmentCount; }
            set { PhysicsParameters.SegmentCount = value; }
        }
        #endregion //SegmentCount
        #region SegmentPreTrigger
        /// <summary>
        /// One of two optional settings for how much data before the Frame Trigger to capture in the segmented chunk per
        /// segment (see SegmentPreTriggerPoints for the other, this one is in time units).
        /// 
        /// Note: this property must be set after the parameters modify the acquisition time
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public double SegmentPreTrigger
        {
            get { return PhysicsParameters.SegmentPreTrigger; }
            set { PhysicsParameters.SegmentPreTrigger = value; }
        }
        #endregion //SegmentPreTrigger
        #region SegmentPreTriggerPoints
        /// <summary>
        /// One of two optional settings for how much data before the Frame Trigger to capture in the segmented chunk per
        /// segment (see SegmentPreTrigger for the other, used when this value is set to 0 else this one is used when there
        /// are non-zero points).
        /// 
        /// Note: this property must be set after the parameters modify the acquisition time
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public int SegmentPreTriggerPoints
        {
            get { return PhysicsParameters.SegmentPreTriggerPoints; }
            set { PhysicsParameters.SegmentPreTriggerPoints = value; }
        }
        #endregion //SegmentPreTriggerPoints
        #region SegmentPostTrigger
        /// <summary>
        /// One of two optional settings for the post trigger data to capture (ie, how much after the frame trigger to capture)
        /// in time, supporting one for Points, one for Time (if this one is zero, we will use Points).
        /// 
        /// Note: this property must be set after the parameters modify the acquisition time
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public double SegmentPostTrigger
        {
            get { return PhysicsParameters.SegmentPostTrigger; }
            set { PhysicsParameters.SegmentPostTrigger = value; }
        }
        #endregion //SegmentPostTrigger
        #region SegmentPostTriggerPoints
        /// <summary>
        /// One of two optional settings for the post trigger data to capture (ie, how much after the frame trigger to capture)
        /// in time, supporting one for Points (used when if not specifying SegmentPostTrigger)
        /// 
        /// Note: this property must be set after the parameters modify the acquisition time
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public int SegmentPostTriggerPoints
        {
            get { return PhysicsParameters.SegmentPostTriggerPoints; }
            set { PhysicsParameters.SegmentPostTriggerPoints = value; }
        }
        #endregion //SegmentPostTriggerPoints
        #region FixedSegmentLength
        /// <summary>
        /// If True, point duration between segment start to segment start is fixed.  A member of the time triptych.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public bool FixedSegmentLength
        {
            get { return PhysicsParameters.FixedSegmentLength; }
            set { PhysicsParameters.FixedSegmentLength = value; }
        }
        #endregion //FixedSegmentLength
        #region FastSegmentRearm
        /// <summary>
        /// If True, try to skip waiting for arming as fast as possible so that any capture length less than this time
        /// record that follows each other are likely to be captured with no time dropped in between them.  Consider this
        /// a hint rather than a requirement as this means skipping waiting to be entirely ready before going on here.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public bool FastSegmentRearm
        {
            get { return PhysicsParameters.FastSegmentRearm; }
            set { PhysicsParameters.FastSegmentRearm = value; }
        }
        #endregion //FastSegmentRearm
        #region SegmentTrigger
        /// <summary>
        /// This member specifies which trigger to wait for to begin the segments which follow.  Only Video triggers and
        /// frame triggers are valid here.  In the Video trigger case, Segment trigger level and Segment Trigger Slope should
        /// should be specified.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public PelraRel.Physics.TriggerSource SegmentTrigger
        {
            get { return PhysicsParameters.SegmentTrigger; }
            set { PhysicsParameters.SegmentTrigger = value; }
        }
        #endregion //SegmentTrigger
        #region SegmentTriggerLevel
        /// <summary>
        /// Point in time where the segment trigger will start arming in dBm.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public double SegmentTriggerLevel
        {
            get { return PhysicsParameters.SegmentTriggerLevel; }
            set { PhysicsParameters.SegmentTriggerLevel = value; }
        }
        #endregion //SegmentTriggerLevel
        #region SegmentTriggerSlope
        /// <summary>
        /// longer description of what eahc slope type means is provided in the enum documentation.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public PelraRel.Physics.TriggerSlope SegmentTriggerSlope
        {
            get { return PhysicsParameters.SegmentTriggerSlope; }
            set { PhysicsParameters.SegmentTriggerSlope = value; }
        }
        #endregion //SegmentTriggerSlope

        #region SegmentLength
        /// <summary>
        /// One of the two optional settings for how much data to capture on each segment (excludes the pre or post trigger)
        /// can either be points (specified in SegmentLengthPoints) or time in seconds (this one, above).
        /// 
        /// Note: this property must be set after the parameters modify the acquisition time
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public double SegmentLength
        {
            get { return PhysicsParameters.SegmentLength; }
            set { PhysicsParameters.SegmentLength = value; }
        }
        #endregion //SegmentLength
        #region SegmentLengthPoints
        /// <summary>
        /// One of the two optional settings for how much data to capture on each segment (excludes the pre or post trigger)
        /// can either be points (this one) or time in seconds (SegmentLength specifies time instead).
        /// 
        /// Note: this property must be set after the parameters modify the acquisition time
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public int SegmentLengthPoints
        {
            get { return PhysicsParameters.SegmentLengthPoints; }
            set { PhysicsParameters.SegmentLengthPoints = value; }
        }
        #endregion //SegmentLengthPoints
        #region ImageProtect
        /// <summary>
        /// Enable image protect from IQ modules that support it
        /// </summary>
        public ImageProtectMode ImageProtect
        {
            get { return PhysicsParameters.ImageProtect; }
            set { PhysicsParameters.ImageProtect = value; }
        }
        #endregion //ImageProtect
        #region SecondInputAttenuation
        /// <summary>
        /// Input attenuation (loss setting) that switches over to this input
        /// </summary>
        public double SecondInputAttenuation
        {
            get { return PhysicsParameters.SecondInputAttenuation; }
            set { PhysicsParameters.SecondInputAttenuation = value; }
        }
        #endregion //SecondInputAttenuation
        #region SyncRouteGroup
        /// <summary>
        /// This indicates for some algorithms, for example spectrogram and power vs time which are
        /// done simultaneously within the HDVSA module, whether the sync rotes are common etc.  Essentially
        /// an identifier for the algorithm to determine whether to add v sync configure operations or to try
        /// to replicate existing ones that are already known to work.
        /// </summary>
        public SyncRouteGroup SyncRouteGroup
        {
            get { return PhysicsParameters.SyncRouteGroup; }
            set { PhysicsParameters.SyncRouteGroup = value; }
        }
        #endregion //SyncRouteGroup
        #region HistogramLinearMagnitudeMode
        /// <summary>
        /// flag to output magnitude histogram in linear scale
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public bool HistogramLinearMagnitudeMode
        {
            get { return PhysicsParameters.HistogramLinearMagnitudeMode; }
            set { PhysicsParameters.HistogramLinearMagnitudeMode = value; }
        }
        #endregion //HistogramLinearMagnitudeMode
        #region InputImpendance
        /// <summary>
        /// Input impendance (units = ohms)
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public double InputImpendance
        {
            get { return PhysicsParameters.InputImpendance; }
            set { PhysicsParameters.InputImpendance = value; }
        }
        #endregion //InputImpendance
        #region DetectorMode
        /// <summary>
        /// The specific detector implementation (sample, peak, negative peak or RMS detectors)
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public PelraRel.Physics.DetectorMode DetectorMode
        {
            get { return PhysicsParameters.DetectorMode; }
            set { PhysicsParameters.DetectorMode = value; }
        }
        #endregion //DetectorMode
        #region LoDithering
        /// <summary>
        /// LO Dithering: If true, dataset LO is slightly displaced from LO determined by Center Frequency for each measurement and corrected in post processing.
        /// </summary>
        public bool LoDithering
        {
            get { return PhysicsParameters.LoDithering; }
            set { PhysicsParameters.LoDithering = value; }
        }
        #endregion //LoDithering
        #region ImageShiftType
        /// <summary>
        /// HyperSource image compensation type for each measurement.
        /// </summary>
        [System.ComponentModel.Category("ImageProtection")]
        public PelraRel.Physics.ImageShiftFrequency ImageShiftType
        {
            get { return PhysicsParameters.ImageShiftType; }
            set { PhysicsParameters.ImageShiftType = value; }
        }
        #endregion //ImageShiftType
        #region ImageShiftCustom
        /// <summary>
        /// Frequency used to set HyperSource for image compensation when ImageShiftType = Custom.
        /// </summary>
        [System.ComponentModel.Category("ImageProtection")]
        public double ImageShiftCustom
        {
            get { return PhysicsParameters.ImageShiftCustom; }
            set { PhysicsParameters.ImageShiftCustom = value; }
        }
        #endregion //ImageShiftCustom
        #region SegmentTimeout
        /// <summary>
        /// the time in seconds to wait for all segmented acquisitions to complete before aborting.
        /// for example if the user does a Segments of 10 with a 0.1 RBW this is a 10 second acquisition so the
        /// user might need to increase the timeout to 15 or 20 seconds.  -1 = disabled.
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public double SegmentTimeout
        {
            get { return PhysicsParameters.SegmentTimeout; }
            set { PhysicsParameters.SegmentTimeout = value; }
        }
        #endregion //SegmentTimeout
        #region SoftwareFilterSelect
        /// <summary>
        /// This param is used to configure the custom Linear Phase LPF anti aliasing filter that exists between the ADC and DDC
        /// for Simulation purpose a custom FIR filter with equired rejection of greater than 40 dB is created that closely matches
        /// the actual LPF in the FWUD.
        /// </summary>
        public SoftwareFirFilterType SoftwareFilterSelect
        {
            get { return PhysicsParameters.SoftwareFilterSelect; }
            set { PhysicsParameters.SoftwareFilterSelect = value; }
        }
        #endregion //SoftwareFilterSelect
        #region TRPortPathSelect
        /// <summary>
        /// This param is used to select the RF signal path details for the TR port of the UARXxxxm modules
        /// </summary>
        public TRPortPathSelection TRPortPathSelect
        {
            get { return PhysicsParameters.TRPortPathSelect; }
            set { PhysicsParameters.TRPortPathSelect = value; }
        }
        #endregion //TRPortPathSelect
        #region DodgeSpurs
        /// <summary>
        /// spurious signal suppression for HDVSA modules
        /// </summary>
        public bool DodgeSpurs
        {
            get { return PhysicsParameters.DodgeSpurs; }
            set { PhysicsParameters.DodgeSpurs = value; }
        }
        #endregion //DodgeSpurs
        #region SegmentTriggerHysteresis
        /// <summary>
        /// Non-negative number specifying the number of dB under Segment trigger that the signal may
        /// drop to without resetting the segment trigger
        /// </summary>
        [System.ComponentModel.Category("Segmented Capture")]
        public double SegmentTriggerHysteresis
        {
            get { return PhysicsParameters.SegmentTriggerHysteresis; }
            set { PhysicsParameters.SegmentTriggerHysteresis = value; }
        }
        #endregion //SegmentTriggerHysteresis
        #region RFPresel_Filter_Selection
        /// <summary>
        /// returns current RF Preselector filter setting either NORMAL or MAINUNION
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get { return PhysicsParameters.RFPresel_Filter_Selection; }
            set { PhysicsParameters.RFPresel_Filter_Selection = value; }
        }
        #endregion //RFPresel_Filter_Selection
        #region AcquisitionPoints64
        /// <summary>
        /// Number of Discrete Fourier Transform (DFT) points of IF to process per frame capture
        /// </summary>
        public long AcquisitionPoints64
        {
            get { return PhysicsParameters.AcquisitionPoints64; }
            set { PhysicsParameters.AcquisitionPoints64 = value; }
        }
        #endregion //AcquisitionPoints64
        #region UsePortInSharedMemoryMap
        /// <summary>
        /// for socket mode clients, if true, use port number associated with adress instead of just adress so
        /// that multiple data servers may be on the same distinct machine .NET addressable IP
        /// </summary>
        public bool UsePortInSharedMemoryMap
        {
            get { return PhysicsParameters.UsePortInSharedMemoryMap; }
            set { PhysicsParameters.UsePortInSharedMemoryMap = value; }
        }
        #endregion //UsePortInSharedMemoryMap
        #region ExternalCombCalibrationCorrections
        /// <summary>
        /// GUIDs referring to ExternalCombCalibrationValues objects that the user has applied to the 
        /// physics using SetExternalCombCalibrator.
        /// 
        /// This parameter is intended if set for internal algorithm use only.
        /// </summary>
        [System.ComponentModel.Category("ExternalCombCalibration")]
        [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
        public Guid[] ExternalCombCalibrationCorrections
        {
            get { return PhysicsParameters.ExternalCombCalibrationCorrections; }
            set { PhysicsParameters.ExternalCombCalibrationCorrections = value; }
        }
        #endregion //ExternalCombCalibrationCorrections
        #region SpectrogramOffset
        /// <summary>
        /// if Spectrogram active, this is the number of spectrogram results to skip producing for SpectrogramUpdateRate
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public uint SpectrogramOffset
        {
            get { return PhysicsParameters.SpectrogramOffset; }
            set { PhysicsParameters.SpectrogramOffset = value; }
        }
        #endregion //SpectrogramOffset
        #region PowerTraceDetectorMode
        /// <summary>
        /// Determines the algorithm used to aggregate points in the Power vs Time Datatrace
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public PelraRel.Physics.DetectorMode PowerTraceDetectorMode
        {
            get { return PhysicsParameters.PowerTraceDetectorMode; }
            set { PhysicsParameters.PowerTraceDetectorMode = value; }
        }
        #endregion //PowerTraceDetectorMode
        #region PowerVsTimeOffset
        /// <summary>
        /// if Power vs Time active, this is the number of Power vs Time results to skip producing for SpectrogramUpdateRate
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public uint PowerVsTimeOffset
        {
            get { return PhysicsParameters.PowerVsTimeOffset; }
            set { PhysicsParameters.PowerVsTimeOffset = value; }
        }
        #endregion //PowerVsTimeOffset
        #region UpdatesPerTrigger
        /// <summary>
        /// Used to help customized the various Update Rates
        /// User should be able to specify a trigger to update option (i.e., every trigger, every third trigger etc.,)
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        public uint UpdatesPerTrigger
        {
            get { return PhysicsParameters.UpdatesPerTrigger; }
            set { PhysicsParameters.UpdatesPerTrigger = value; }
        }
        #endregion //UpdatesPerTrigger
        #region IQStreaming

        /// <summary>
        /// whether to stream IQ
        /// </summary>
        public PelraRel.Physics.IQStreamingState IQStreaming
        {
            get { return PhysicsParameters.IQStreaming; }
            set { PhysicsParameters.IQStreaming = value; }
        }
        #endregion //IQStreaming
        #region StreamingMark1
        /// <summary>
        /// Trigger source to use with Marker 1 for Streaming IQ operation.
        /// </summary>
        [System.ComponentModel.Category("Streaming")]
        public PelraRel.Physics.TriggerSource StreamingMark1
        {
            get { return PhysicsParameters.StreamingMark1; }
            set { PhysicsParameters.StreamingMark1 = value; }
        }
        #endregion //StreamingMark1
        #region StreamingMark2
        /// <summary>
        /// Trigger source to use with Marker 2 for Streaming IQ operation.
        /// </summary>
        [System.ComponentModel.Category("Streaming")]
        public PelraRel.Physics.TriggerSource StreamingMark2
        {
            get { return PhysicsParameters.StreamingMark2; }
            set { PhysicsParameters.StreamingMark2 = value; }
        }
        #endregion //StreamingMark2
        #region StreamingMarkLevel1
        /// <summary>
        /// Triger level to use with Marker 1 for Streaming IQ operation..
        /// </summary>
        [System.ComponentModel.Category("Streaming")]
        public double StreamingMarkLevel1
        {
            get { return PhysicsParameters.StreamingMarkLevel1; }
            set { PhysicsParameters.StreamingMarkLevel1 = value; }
        }
        #endregion //StreamingMarkLevel1
        #region StreamingMarkLevel2
        /// <summary>
        /// Trigger level to use with Marker 2 for Streaming IQ operation.
        /// </summary>
        [System.ComponentModel.Category("Streaming")]
        public double StreamingMarkLevel2
        {
            get { return PhysicsParameters.StreamingMarkLevel2; }
            set { PhysicsParameters.StreamingMarkLevel2 = value; }
        }
        #endregion //StreamingMarkLevel2
        #region StreamingMarkSlope1
        /// <summary>
        /// Trigger slope to use with Marker 1 for Streaming IQ operation.
        /// </summary>
        [System.ComponentModel.Category("Streaming")]
        public PelraRel.Physics.TriggerSlope StreamingMarkSlope1
        {
            get { return PhysicsParameters.StreamingMarkSlope1; }
            set { PhysicsParameters.StreamingMarkSlope1 = value; }
        }
        #endregion //StreamingMarkSlope1
        #region StreamingMarkSlope2
        /// <summary>
        /// Trigger slope to use with Marker 2 for Streaming IQ Operation.
        /// </summary>
        [System.ComponentModel.Category("Streaming")]
        public PelraRel.Physics.TriggerSlope StreamingMarkSlope2
        {
            get { return PhysicsParameters.StreamingMarkSlope2; }
            set { PhysicsParameters.StreamingMarkSlope2 = value; }
        }
        #endregion //StreamingMarkSlope2
        #region AuxiliaryRealTimeSA
        /// <summary>
        /// To add a spectrogram or power vs time configuration to the realtime spectrum algorithm
        /// </summary>
        [System.ComponentModel.Category("RTSA")]
        [PhysicsTestEditor("AuxiliaryRealTimeSASetupEditor", false)]
        public AuxiliaryRealTimeSASetup AuxiliaryRealTimeSA
        {
            get { return PhysicsParameters.AuxiliaryRealTimeSA; }
            set { PhysicsParameters.AuxiliaryRealTimeSA = value; }
        }
        #endregion //AuxiliaryRealTimeSA
        #endregion //Passthrough Properties

        #region Public Events
        /// <summary>
        /// Bind to this if you want to know when the algorithm is about to start waiting for a trigger
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            add
            {
                // Add and remove on this event both go through m_eventLock, so registrations from
                // different threads are serialised. The handler is stored by the algorithm under
                // PhysicsParameters.Guid, not in a delegate field on this class.
                Monitor.Enter(m_eventLock);
                try
                {

                    // If the algorithm does not implement IRealTimeSAEventsAlgorithm, the subscription
                    // is silently dropped and no error is raised.
                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);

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

                    // Removal uses the same Guid key as the add, so it only matches a handler
                    // registered through a request with the same parameter Guid.
                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// Bind to this if you want to know when the algorithm has started to capture a frame
        /// </summary>
        public event EventHandler Triggered
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.AddTriggeredEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// Bind to this if you want to know when the algorithm is done.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.AddCompleteEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// bind to obtain new Persistence Data, if present.
        /// </summary>
        public event NewPersistenceDataEventHandler NewPersistenceData
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.AddNewPersistenceDataEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.RemoveNewPersistenceDataEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// bind to obtain new spectrum data, if present
        /// </summary>
        public event NewSpectrumDataEventHandler NewSpectrumData
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.AddNewSpectrumDataEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.RemoveNewSpectrumDataEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// bind to obtain new spectrogram data, if present
        /// </summary>
        public event NewSpectrogramDataEventHandler NewSpectrogramData
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.AddNewSpectrogramDataEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm algo = m_algorithm as IRealTimeSAEventsAlgorithm;
                    if (algo != null)
                        algo.RemoveNewSpectrogramDataEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// Bind to this to get event when about to poll/ard the module to wait for trigger
        /// </summary>
        public event WaitingToArmTriggerEventHandler WaitingToArmTrigger
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    // WaitingToArmTrigger needs the newer IRealTimeSAEventsAlgorithm2. An algorithm
                    // that only implements the base interface ignores this subscription.
                    IRealTimeSAEventsAlgorithm2 algo = m_algorithm as IRealTimeSAEventsAlgorithm2;
                    if (algo != null)
                        algo.AddWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm2 algo = m_algorithm as IRealTimeSAEventsAlgorithm2;
                    if (algo != null)
                        algo.RemoveWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// bind to obtain new Power Vs Time data, if present.
        /// </summary>
        public event NewPowerVsTimeDataEventHandler NewPowerVsTimeData
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    // Power vs Time data needs IRealTimeSAEventsAlgorithm3. Any other algorithm drops
                    // the handler with no error.
                    IRealTimeSAEventsAlgorithm3 algo = m_algorithm as IRealTimeSAEventsAlgorithm3;
                    if (algo != null)
                        algo.AddNewPowerVsTimeDataEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm3 algo = m_algorithm as IRealTimeSAEventsAlgorithm3;
                    if (algo != null)
                        algo.RemoveNewPowerVsTimeDataEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// triggers when real time power vs time data is available
        /// </summary>
        public event NewRealTimePowerVsTimeDataEventHandler NewRealTimePowerVsTimeData
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    // Real-time Power vs Time needs IRealTimeSAEventsAlgorithm5, a different interface
                    // from plain Power vs Time above.
                    IRealTimeSAEventsAlgorithm5 algo = m_algorithm as IRealTimeSAEventsAlgorithm5;
                    if (algo != null)
                        algo.AddNewRealTimePowerVsTimeDataEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm5 algo = m_algorithm as IRealTimeSAEventsAlgorithm5;
                    if (algo != null)
                        algo.RemoveNewRealTimePowerVsTimeDataEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// This event raises streaming notifications. It is available only from algorithms
        /// implementing IRealTimeSAEventsAlgorithm6; others drop the handler silently.
        /// </summary>
        public event StreamingEventHandler Streaming
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {

                    // As with the other events, the handler is keyed by PhysicsParameters.Guid inside
                    // the algorithm.
                    IRealTimeSAEventsAlgorithm6 algo = m_algorithm as IRealTimeSAEventsAlgorithm6;
                    if (algo != null)
                        algo.AddStreamingEventHandler(value, PhysicsParameters.Guid);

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

                    IRealTimeSAEventsAlgorithm6 algo = m_algorithm as IRealTimeSAEventsAlgorithm6;
                    if (algo != null)
                        algo.RemoveStreamingEventHandler(value, PhysicsParameters.Guid);

                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        #endregion //Public Events

        #region Miscellaneous Methods
        #region PreviewSettings
        /// <summary>
        /// Preview settings
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // The algorithm gets a clone, so whatever it adjusts while previewing never reaches
            // this request's own parameters. If the result is not a CompleteEventArgs, the "as"
            // cast yields null.
            return (m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs);
        }
        #endregion //PreviewSettings
        #region ParsePropertyFromString
        /// <summary>
        /// This method will parse a string as a given property allowing for com support
        /// of physics parms objects. Basically this method will masae up for lack of
        /// reflection in com, and is not used on normal .net clients.
        /// </summary>
        /// <param name="name">The name of the property to set</param>
        /// <param name="val">The string representation of val</param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // string.Compare with no options is case-sensitive, so "adcdirect" does not match. Any
            // name not matched in this chain falls through to the base class at the end.
            if (string.Compare(name, "ADCDirect") == 0)
            {
                // bool.Parse accepts "True" or "False" in any case, which matches what
                // bool.ToString writes. Any other text throws FormatException.
                ADCDirect = bool.Parse(val);
            }
            else if (string.Compare(name, "ADCDither") == 0)
            {
                // Enum.Parse is case-sensitive here. It accepts the member name that Enum.ToString
                // writes, and also a plain number.
                ADCDither = ((PelraRel.Physics.ADCDitherMode)Enum.Parse(typeof(PelraRel.Physics.ADCDitherMode), val));
            }
            else if (string.Compare(name, "AcquisitionPoints") == 0)
            {
                AcquisitionPoints = int.Parse(val);
            }
            else if (string.Compare(name, "AcquisitionTime") == 0)
            {
                // double.Parse uses the current culture, the same as ToString does. Text written
                // under one decimal separator fails or misreads under another.
                AcquisitionTime = double.Parse(val);
            }
            else if (string.Compare(name, "AutoAttenuator") == 0)
            {
                AutoAttenuator = bool.Parse(val);
            }
            else if (string.Compare(name, "CenterFrequency") == 0)
            {
                CenterFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "DataFormat") == 0)
            {
                DataFormat = ((PelraRel.SAPhysics.IQPairs.DataFormat)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.DataFormat), val));
            }
            else if (string.Compare(name, "DataSourceLocation") == 0)
            {
                // An empty value becomes null rather than "", matching ToString, which writes null
                // as an empty value.
                if (null == val || 0 == val.Length)
                {
                    DataSourceLocation = null;
                }
                else
                {
                    DataSourceLocation = val;
                }
            }
            else if (string.Compare(name, "DataSourceLocationType") == 0)
            {
                DataSourceLocationType = ((PelraRel.Physics.DataSource.LocationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType), val));
            }
            else if (string.Compare(name, "DataSourceSimulationType") == 0)
            {
                DataSourceSimulationType = ((PelraRel.Physics.DataSource.SimulationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.SimulationType), val));
            }
            else if (string.Compare(name, "DCCoupled") == 0)
            {
                DCCoupled = bool.Parse(val);
            }
            else if (string.Compare(name, "ElecAttBypass") == 0)
            {
                ElecAttBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "ElecAttenuation") == 0)
            {
                ElecAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "ExternalAtten") == 0)
            {
                ExternalAtten = double.Parse(val);
            }
            else if (string.Compare(name, "FilterShape") == 0)
            {
                FilterShape = ((PelraRel.Physics.RBWType)Enum.Parse(typeof(PelraRel.Physics.RBWType), val));
            }
            else if (string.Compare(name, "FrameTrigOffsetOnce") == 0)
            {
                FrameTrigOffsetOnce = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTriggerPeriod") == 0)
            {
                FrameTriggerPeriod = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTriggerSync") == 0)
            {
                FrameTriggerSync = ((PelraRel.Physics.PeriodTrigSyncSource)Enum.Parse(typeof(PelraRel.Physics.PeriodTrigSyncSource), val));
            }
            else if (string.Compare(name, "IFBW") == 0)
            {
                IFBW = double.Parse(val);
            }
            else if (string.Compare(name, "IFMixACPFilter") == 0)
            {
                IFMixACPFilter = bool.Parse(val);
            }
            else if (string.Compare(name, "IFWideMax") == 0)
            {
                IFWideMax = bool.Parse(val);
            }
            else if (string.Compare(name, "IFGain") == 0)
            {
                IFGain = double.Parse(val);
            }
            else if (string.Compare(name, "IFType") == 0)
            {
                IFType = ((PelraRel.Physics.IFTypes)Enum.Parse(typeof(PelraRel.Physics.IFTypes), val));
            }
            else if (string.Compare(name, "LOMode") == 0)
            {
                LOMode = ((PelraRel.Physics.LOMode)Enum.Parse(typeof(PelraRel.Physics.LOMode), val));
            }
            else if (string.Compare(name, "MechAttenuation") == 0)
            {
                MechAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "PreFilterBW") == 0)
            {
                PreFilterBW = double.Parse(val);
            }
            else if (string.Compare(name, "PreFilterEnable") == 0)
            {
                PreFilterEnable = ((PelraRel.SAPhysics.IQPairs.PreFilterEnable)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.PreFilterEnable), val));
            }
            else if (string.Compare(name, "PreAmpMode") == 0)
            {
                PreAmpMode = ((PelraRel.Physics.PreAmpMode)Enum.Parse(typeof(PelraRel.Physics.PreAmpMode), val));
            }
            else if (string.Compare(name, "PreSelectorOffset") == 0)
            {
                PreSelectorOffset = double.Parse(val);
            }
            else if (string.Compare(name, "RecycleData") == 0)
            {
                RecycleData = ((PelraRel.Physics.OffLowMedHigh)Enum.Parse(typeof(PelraRel.Physics.OffLowMedHigh), val));
            }
            else if (string.Compare(name, "RFGain") == 0)
            {
                RFGain = double.Parse(val);
            }
            else if (string.Compare(name, "SampleTime") == 0)
            {
                SampleTime = double.Parse(val);
            }
            else if (string.Compare(name, "SignalInput") == 0)
            {
                SignalInput = ((PelraRel.Physics.SignalInput)Enum.Parse(typeof(PelraRel.Physics.SignalInput), val));
            }
            else if (string.Compare(name, "TimeCorrections") == 0)
            {
                TimeCorrections = ((PelraRel.Physics.OnOff)Enum.Parse(typeof(PelraRel.Physics.OnOff), val));
            }
            else if (string.Compare(name, "TriggerDelay") == 0)
            {
                TriggerDelay = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerDelayPoints") == 0)
            {
                TriggerDelayPoints = int.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                TriggerGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                TriggerGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoff") == 0)
            {
                TriggerHoldoff = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerLevel") == 0)
            {
                TriggerLevel = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerSlope") == 0)
            {
                TriggerSlope = ((PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val));
            }
            else if (string.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = ((PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val));
            }
            else if (string.Compare(name, "TriggerTimeout") == 0)
            {
                TriggerTimeout = double.Parse(val);
            }
            else if (string.Compare(name, "Trigger1Output") == 0)
            {
                Trigger1Output = ((PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val));
            }
            else if (string.Compare(name, "Trigger1OutputPolarity") == 0)
            {
                Trigger1OutputPolarity = ((PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val));
            }
            else if (string.Compare(name, "Trigger2Output") == 0)
            {
                Trigger2Output = ((PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val));
            }
            else if (string.Compare(name, "Trigger2OutputPolarity") == 0)
            {
                Trigger2OutputPolarity = ((PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val));
            }
            else if (string.Compare(name, "UsePreSelector") == 0)
            {
                UsePreSelector = bool.Parse(val);
            }
            else if (string.Compare(name, "VideoDecimation") == 0)
            {
                VideoDecimation = int.Parse(val);
            }
            else if (string.Compare(name, "VideoDecimationMode") == 0)
            {
                VideoDecimationMode = ((PelraRel.Physics.AutoManual)Enum.Parse(typeof(PelraRel.Physics.AutoManual), val));
            }
            else if (string.Compare(name, "FrequencyReferenceSource") == 0)
            {
                FrequencyReferenceSource = ((PelraRel.Physics.FrequencyReferenceType)Enum.Parse(typeof(PelraRel.Physics.FrequencyReferenceType), val));
            }
            else if (string.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                ExternalReferenceFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "IQAccuracyMode") == 0)
            {
                IQAccuracyMode = bool.Parse(val);
            }
            else if (string.Compare(name, "ActiveResults") == 0)
            {
                // ActiveResults is edited as a flag enum. Enum.ToString writes combined flags as
                // "A, B", and Enum.Parse accepts that same comma-separated form.
                this.ActiveResults = ((ActiveResults)Enum.Parse(typeof(ActiveResults), val));
            }
            else if (string.Compare(name, "HistogramFrequencyBins") == 0)
            {
                HistogramFrequencyBins = int.Parse(val);
            }
            else if (string.Compare(name, "HistogramMagnitudeBins") == 0)
            {
                HistogramMagnitudeBins = int.Parse(val);
            }
            else if (string.Compare(name, "HistogramCount") == 0)
            {
                HistogramCount = int.Parse(val);
            }
            else if (string.Compare(name, "PersistenceDecayConstant") == 0)
            {
                PersistenceDecayConstant = double.Parse(val);
            }
            else if (string.Compare(name, "ResultsUpdateRate") == 0)
            {
                // A blank or whitespace-only value clears the array to null. An empty array
                // written by ToString therefore comes back as null. If val is null, Trim throws.
                if (val.Trim() == string.Empty)
                {
                    ResultsUpdateRate = null;
                }
                else
                {
                    // The values are comma-separated, so "0.03,0.03,0.03" yields three entries.
                    // The numbers are written and read with the invariant culture, so their
                    // decimal separator is never a comma.
                    string[] strArr = val.Split(new char[] { ',' });

                    // When the stored array already has the same length it is reused and
                    // overwritten in place, so any other holder of that array reference sees the
                    // new values too.
                    if (ResultsUpdateRate == null || !(ResultsUpdateRate.Length == strArr.Length))
                    {
                        ResultsUpdateRate = new double[strArr.Length];
                    }

                    for (int i = 0; i < ResultsUpdateRate.Length; i++)
                    {
                        // An empty entry, for example from "1,,2", makes double.Parse throw.
                        // Elements parsed before the failure stay overwritten.
                        ResultsUpdateRate[i] = double.Parse(strArr[i], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (string.Compare(name, "AmplitudeScale") == 0)
            {
                AmplitudeScale = double.Parse(val);
            }
            else if (string.Compare(name, "AmplitudeOffset") == 0)
            {
                AmplitudeOffset = double.Parse(val);
            }
            else if (string.Compare(name, "FFTWindow") == 0)
            {
                FFTWindow = ((FFTWindowType)Enum.Parse(typeof(FFTWindowType), val));
            }
            else if (string.Compare(name, "FFTWindowLength") == 0)
            {
                FFTWindowLength = int.Parse(val);
            }
            else if (string.Compare(name, "FFTOverlapEnabled") == 0)
            {
                FFTOverlapEnabled = bool.Parse(val);
            }
            else if (string.Compare(name, "FFTOverlapPoints") == 0)
            {
                FFTOverlapPoints = int.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
            {
                FrameTrigSyncGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
            {
                FrameTrigSyncGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "HWAccListIQConfig") == 0)
            {
                if (val.Trim() == string.Empty)
                {
                    HWAccListIQConfig = null;
                }
                else
                {
                    // Entries are comma-separated. Each entry's own text must therefore contain no
                    // commas for HWAccListIQInfo.Parse to receive it whole.
                    string[] strArr = val.Split(new char[] { ',' });

                    if (HWAccListIQConfig == null || !(HWAccListIQConfig.Length == strArr.Length))
                    {
                        HWAccListIQConfig = new HWAccListIQInfo[strArr.Length];
                    }

                    for (int i = 0; i < HWAccListIQConfig.Length; i++)
                    {
                        // An empty entry becomes a null element. This mirrors ToString, where a
                        // null element concatenates as nothing between the commas.
                        if (null == strArr[i] || 0 == strArr[i].Length)
                        {
                            HWAccListIQConfig[i] = null;
                        }
                        else
                        {
                            HWAccListIQConfig[i] = new PelraRel.Physics.HWAccListIQInfo();
                            HWAccListIQConfig[i].Parse(strArr[i]);
                        }
                    }
                }
            }
            else if (string.Compare(name, "GateHoldOffMode") == 0)
            {
                GateHoldOffMode = ((PelraRel.Physics.GateHoldOffMode)Enum.Parse(typeof(PelraRel.Physics.GateHoldOffMode), val));
            }
            else if (string.Compare(name, "GateHoldOff") == 0)
            {
                GateHoldOff = double.Parse(val);
            }
            else if (string.Compare(name, "GateRecoveryMode") == 0)
            {
                GateRecoveryMode = ((PelraRel.Physics.GateRecoveryMode)Enum.Parse(typeof(PelraRel.Physics.GateRecoveryMode), val));
            }
            else if (string.Compare(name, "GateRecovery") == 0)
            {
                GateRecovery = double.Parse(val);
            }
            else if (string.Compare(name, "GateDelay") == 0)
            {
                GateDelay = double.Parse(val);
            }
            else if (string.Compare(name, "GateDuration") == 0)
            {
                GateDuration = double.Parse(val);
            }
            else if (string.Compare(name, "GateLevel") == 0)
            {
                GateLevel = double.Parse(val);
            }
            else if (string.Compare(name, "GateMethod") == 0)
            {
                GateMethod = ((PelraRel.Physics.GateMethod)Enum.Parse(typeof(PelraRel.Physics.GateMethod), val));
            }
            else if (string.Compare(name, "GateSlope") == 0)
            {
                GateSlope = ((PelraRel.Physics.GateSlope)Enum.Parse(typeof(PelraRel.Physics.GateSlope), val));
            }
            else if (string.Compare(name, "GateSource") == 0)
            {
                GateSource = ((PelraRel.Physics.GateSource)Enum.Parse(typeof(PelraRel.Physics.GateSource), val));
            }
            else if (string.Compare(name, "GateType") == 0)
            {
                GateType = ((PelraRel.Physics.GateType)Enum.Parse(typeof(PelraRel.Physics.GateType), val));
            }
            else if (string.Compare(name, "ChannelFilterAlpha") == 0)
            {
                ChannelFilterAlpha = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterBandwidth") == 0)
            {
                ChannelFilterBandwidth = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterDelay") == 0)
            {
                ChannelFilterDelay = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterTapCount") == 0)
            {
                ChannelFilterTapCount = int.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterShape") == 0)
            {
                ChannelFilterShape = ((PelraRel.Physics.ChannelFilterShapeEnum)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterShapeEnum), val));
            }
            else if (string.Compare(name, "ChannelFilterTaps") == 0)
            {
                // The whole tap array is replaced or refilled from the list, but
                // ChannelFilterTapCount is left as it was.
                if (val.Trim() == string.Empty)
                {
                    ChannelFilterTaps = null;
                }
                else
                {
                    string[] strArr = val.Split(new char[] { ',' });

                    if (ChannelFilterTaps == null || !(ChannelFilterTaps.Length == strArr.Length))
                    {
                        ChannelFilterTaps = new double[strArr.Length];
                    }

                    for (int i = 0; i < ChannelFilterTaps.Length; i++)
                    {
                        ChannelFilterTaps[i] = double.Parse(strArr[i], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (string.Compare(name, "ForceFrameTrigSync") == 0)
            {
                ForceFrameTrigSync = bool.Parse(val);
            }
            else if (string.Compare(name, "ResourceHandle") == 0)
            {
                // new Guid throws on an empty or malformed string. ToString always writes a full
                // Guid here, even Guid.Empty, so its own output parses.
                ResourceHandle = new Guid(val);
            }
            else if (string.Compare(name, "AuxIFOutType") == 0)
            {
                AuxIFOutType = ((PelraRel.Physics.AuxIFOutType)Enum.Parse(typeof(PelraRel.Physics.AuxIFOutType), val));
            }
            else if (string.Compare(name, "ArbIFOutFreq") == 0)
            {
                ArbIFOutFreq = double.Parse(val);
            }
            else if (string.Compare(name, "SetupOnly") == 0)
            {
                SetupOnly = bool.Parse(val);
            }
            else if (string.Compare(name, "EnableAuxTriggerDelay") == 0)
            {
                EnableAuxTriggerDelay = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                ExternalReferenceLockBWType = ((PelraRel.Physics.ExternalReferenceLockBWType)Enum.Parse(typeof(PelraRel.Physics.ExternalReferenceLockBWType), val));
            }
            else if (string.Compare(name, "LowBandSwitchBypass") == 0)
            {
                LowBandSwitchBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "MechanicalAttenuatorBypass") == 0)
            {
                MechanicalAttenuatorBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "CaptureID") == 0)
            {
                CaptureID = new Guid(val);
            }
            else if (string.Compare(name, "CaptureName") == 0)
            {
                // As with DataSourceLocation, an empty value is stored as null.
                if (null == val || 0 == val.Length)
                {
                    CaptureName = null;
                }
                else
                {
                    CaptureName = val;
                }
            }
            else if (string.Compare(name, "DeepCapture") == 0)
            {
                DeepCapture = bool.Parse(val);
            }
            else if (string.Compare(name, "ArbitrarySampleRate") == 0)
            {
                ArbitrarySampleRate = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTrigger") == 0)
            {
                RelativeWBBurstTrigger = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
            {
                RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);
            }
            else if (string.Compare(name, "YtfLowNoise") == 0)
            {
                YtfLowNoise = bool.Parse(val);
            }
            else if (string.Compare(name, "AccumulationMode") == 0)
            {
                AccumulationMode = ((PelraRel.Physics.AccumulationModeEnum)Enum.Parse(typeof(PelraRel.Physics.AccumulationModeEnum), val));
            }
            else if (string.Compare(name, "AccumulationCount") == 0)
            {
                AccumulationCount = int.Parse(val);
            }
            else if (string.Compare(name, "AccumulationPeriod") == 0)
            {
                AccumulationPeriod = int.Parse(val);
            }
            else if (string.Compare(name, "CaptureBitPacking") == 0)
            {
                CaptureBitPacking = ((PelraRel.Physics.CaptureBitPackingEnum)Enum.Parse(typeof(PelraRel.Physics.CaptureBitPackingEnum), val));
            }
            else if (string.Compare(name, "GateGlitchMaskHigh") == 0)
            {
                GateGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "GateGlitchMaskLow") == 0)
            {
                GateGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "UseRFPreselector") == 0)
            {
                UseRFPreselector = bool.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_BandLock") == 0)
            {
                RFPresel_BandLock = ((PelraRel.Physics.RFPresel_BandLockEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_BandLockEnum), val));
            }
            else if (string.Compare(name, "RFPresel_CalPath") == 0)
            {
                RFPresel_CalPath = ((PelraRel.Physics.RFPresel_CalPathEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_CalPathEnum), val));
            }
            else if (string.Compare(name, "RFPresel_FilterTuningFrequency") == 0)
            {
                RFPresel_FilterTuningFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_DDSFrequency") == 0)
            {
                RFPresel_DDSFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "MixerSetup") == 0)
            {
                // ToString writes this value with '=' as '&', line breaks as '|' and ',' as '%'.
                // MixerSetup.Parse receives that encoded text as is.
                MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
            }
            else if (string.Compare(name, "UseExternalSwitchBox") == 0)
            {
                UseExternalSwitchBox = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalRxInSwitch") == 0)
            {
                ExternalRxInSwitch = ((PelraRel.Physics.ExternalSignalInput)Enum.Parse(typeof(PelraRel.Physics.ExternalSignalInput), val));
            }
            else if (string.Compare(name, "ExternalRxPreampOn") == 0)
            {
                ExternalRxPreampOn = bool.Parse(val);
            }
            else if (string.Compare(name, "ExtAmpCorIDs") == 0)
            {
                // Blank means null. Otherwise this is a comma list of strings, with empty items
                // kept as null elements.
                if (val.Trim() == string.Empty)
                {
                    ExtAmpCorIDs = null;
                }
                else
                {
                    string[] strArr = val.Split(new char[] { ',' });

                    if (ExtAmpCorIDs == null || !(ExtAmpCorIDs.Length == strArr.Length))
                    {
                        ExtAmpCorIDs = new String[strArr.Length];
                    }

                    for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                    {
                        if (null == strArr[i] || 0 == strArr[i].Length)
                        {
                            ExtAmpCorIDs[i] = null;
                        }
                        else
                        {
                            // The ID strings are stored as given, with no Guid validation.
                            ExtAmpCorIDs[i] = strArr[i];
                        }
                    }
                }
            }
            else if (string.Compare(name, "ExtendIfFlatness") == 0)
            {
                ExtendIfFlatness = bool.Parse(val);
            }
            else if (string.Compare(name, "SyncRoute") == 0)
            {
                SyncRoute = ((PelraRel.Physics.SyncConfig)Enum.Parse(typeof(PelraRel.Physics.SyncConfig), val));
            }
            else if (string.Compare(name, "FrequencyMaskTriggerSetup") == 0)
            {
                // A new default object is always created first, so fields missing from the string
                // keep their defaults. An empty value yields a default object, not null.
                FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();

                //now we have to re-constitute this object from the array of settings in the string
                string[] parms = val.Split(new char[] { '|' });

                // ToString's last line break also becomes '|', so the final entry is empty. It
                // fails the match below and is skipped.
                foreach (string str in parms)
                {
                    // The ".+" before '&' is greedy, so the name runs up to the last '&' in the
                    // entry. For example, "Enabled&True" gives name "Enabled" and value "True".
                    Regex dex = new Regex(@"(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);

                    Match result = dex.Match(str);

                    // Entries with no '&' are ignored rather than rejected.
                    if (result.Success == true)
                    {
                        string name1 = result.Result("${name}");

                        // Turning '%' back into ',' restores list values. For example,
                        // "Points&1%2" hands "1,2" to the nested parser.
                        string value1 = result.Result("${value}").Replace("%", ",");

                        FrequencyMaskTriggerSetup.ParsePropertyFromString(name1, value1);
                    }
                }
            }
            else if (string.Compare(name, "VarPreampGain") == 0)
            {
                VarPreampGain = double.Parse(val);
            }
            else if (string.Compare(name, "FeElectAttenuation") == 0)
            {
                FeElectAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGainMode") == 0)
            {
                AutoFeGainMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGain") == 0)
            {
                AutoFeGain = double.Parse(val);
            }
            else if (string.Compare(name, "ExternalRxPreampLevel") == 0)
            {
                ExternalRxPreampLevel = ((PelraRel.Physics.ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(PelraRel.Physics.ExternalSwitchBoxPreampLevel), val));
            }
            else if (string.Compare(name, "CustomUserPortEnabled") == 0)
            {
                CustomUserPortEnabled = bool.Parse(val);
            }
            else if (string.Compare(name, "IOBCustomOutput") == 0)
            {
                IOBCustomOutput = int.Parse(val);
            }
            else if (string.Compare(name, "DiagnosticMode") == 0)
            {
                DiagnosticMode = bool.Parse(val);
            }
            else if (string.Compare(name, "Transceiver1Mode") == 0)
            {
                Transceiver1Mode = ((PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val));
            }
            else if (string.Compare(name, "Transceiver2Mode") == 0)
            {
                Transceiver2Mode = ((PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val));
            }
            else if (string.Compare(name, "UserPort1Direction") == 0)
            {
                UserPort1Direction = ((PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection), val));
            }
            else if (string.Compare(name, "UserPort2Direction") == 0)
            {
                UserPort2Direction = ((PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection), val));
            }
            else if (string.Compare(name, "LISNType") == 0)
            {
                LISNType = ((PelraRel.Physics.LISNType)Enum.Parse(typeof(PelraRel.Physics.LISNType), val));
            }
            else if (string.Compare(name, "UserPortLine") == 0)
            {
                UserPortLine = ((PelraRel.Physics.UserPortLine)Enum.Parse(typeof(PelraRel.Physics.UserPortLine), val));
            }
            else if (string.Compare(name, "ProtectiveEarthMode") == 0)
            {
                ProtectiveEarthMode = ((PelraRel.Physics.LISNPEarth)Enum.Parse(typeof(PelraRel.Physics.LISNPEarth), val));
            }
            else if (string.Compare(name, "HighPassFilterMode") == 0)
            {
                HighPassFilterMode = bool.Parse(val);
            }
            else if (string.Compare(name, "FrontEndSetup") == 0)
            {
                // The front-end setup text arrives in the same '&', '|', '%' encoding that
                // ToString produces for it.
                PowerRanging.IFrontEndSetup obj = PowerRanging.IFrontEndSetup.Parse(val);

                FrontEndSetup = obj;
            }
            else if (string.Compare(name, "SignalPathOptimization") == 0)
            {
                SignalPathOptimization = ((PelraRel.Physics.SignalPathOptimizationMode)Enum.Parse(typeof(PelraRel.Physics.SignalPathOptimizationMode), val));
            }
            else if (string.Compare(name, "Trigger3Output") == 0)
            {
                Trigger3Output = ((PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val));
            }
            else if (string.Compare(name, "Trigger3OutputPolarity") == 0)
            {
                Trigger3OutputPolarity = ((PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val));
            }
            else if (string.Compare(name, "Trigger4Output") == 0)
            {
                Trigger4Output = ((PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val));
            }
            else if (string.Compare(name, "Trigger4OutputPolarity") == 0)
            {
                Trigger4OutputPolarity = ((PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val));
            }
            else if (string.Compare(name, "SyncRouteConnectedModules") == 0)
            {
                if (val.Trim() == string.Empty)
                {
                    SyncRouteConnectedModules = null;
                }
                else
                {
                    // The slot numbers are a comma list of integers. A non-numeric or empty item
                    // throws FormatException.
                    string[] strArr = val.Split(new char[] { ',' });

                    if (SyncRouteConnectedModules == null || !(SyncRouteConnectedModules.Length == strArr.Length))
                    {
                        SyncRouteConnectedModules = new int[strArr.Length];
                    }

                    for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                    {
                        SyncRouteConnectedModules[i] = int.Parse(strArr[i]);
                    }
                }
            }
            else if (string.Compare(name, "TriggerTimeQualificationCriterion") == 0)
            {
                TriggerTimeQualificationCriterion = ((PelraRel.Physics.TriggerTimeQualificationCriteria)Enum.Parse(typeof(PelraRel.Physics.TriggerTimeQualificationCriteria), val));
            }
            else if (string.Compare(name, "TriggerTimeQualifyDuration1") == 0)
            {
                TriggerTimeQualifyDuration1 = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerTimeQualifyDuration2") == 0)
            {
                TriggerTimeQualifyDuration2 = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterMode") == 0)
            {
                ChannelFilterMode = ((PelraRel.Physics.ChannelFilterTapMode)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterTapMode), val));
            }
            else if (string.Compare(name, "IFGainOffset") == 0)
            {
                IFGainOffset = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutputIndex") == 0)
            {
                PxiTriggerOutputIndex = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutput") == 0)
            {
                PxiTriggerOutput = ((PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val));
            }
            else if (string.Compare(name, "PxiTriggerOutputPolarity") == 0)
            {
                PxiTriggerOutputPolarity = ((PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val));
            }
            else if (string.Compare(name, "SegmentedCapture") == 0)
            {
                SegmentedCapture = bool.Parse(val);
            }
            else if (string.Compare(name, "SegmentCount") == 0)
            {
                SegmentCount = int.Parse(val);
            }
            else if (string.Compare(name, "SegmentPreTrigger") == 0)
            {
                SegmentPreTrigger = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentPreTriggerPoints") == 0)
            {
                SegmentPreTriggerPoints = int.Parse(val);
            }
            else if (string.Compare(name, "SegmentPostTrigger") == 0)
            {
                SegmentPostTrigger = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentPostTriggerPoints") == 0)
            {
                SegmentPostTriggerPoints = int.Parse(val);
            }
            else if (string.Compare(name, "FixedSegmentLength") == 0)
            {
                FixedSegmentLength = bool.Parse(val);
            }
            else if (string.Compare(name, "FastSegmentRearm") == 0)
            {
                FastSegmentRearm = bool.Parse(val);
            }
            else if (string.Compare(name, "SegmentTrigger") == 0)
            {
                SegmentTrigger = ((PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val));
            }
            else if (string.Compare(name, "SegmentTriggerLevel") == 0)
            {
                SegmentTriggerLevel = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentTriggerSlope") == 0)
            {
                SegmentTriggerSlope = ((PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val));
            }
            else if (string.Compare(name, "SegmentLength") == 0)
            {
                SegmentLength = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentLengthPoints") == 0)
            {
                SegmentLengthPoints = int.Parse(val);
            }
            else if (string.Compare(name, "ImageProtect") == 0)
            {
                ImageProtect = ((PelraRel.Physics.ImageProtectMode)Enum.Parse(typeof(PelraRel.Physics.ImageProtectMode), val));
            }
            else if (string.Compare(name, "SecondInputAttenuation") == 0)
            {
                SecondInputAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "SyncRouteGroup") == 0)
            {
                SyncRouteGroup = ((PelraRel.Physics.SyncRouteGroup)Enum.Parse(typeof(PelraRel.Physics.SyncRouteGroup), val));
            }
            else if (string.Compare(name, "HistogramLinearMagnitudeMode") == 0)
            {
                HistogramLinearMagnitudeMode = bool.Parse(val);
            }
            else if (string.Compare(name, "InputImpendance") == 0)
            {
                InputImpendance = double.Parse(val);
            }
            else if (string.Compare(name, "DetectorMode") == 0)
            {
                DetectorMode = ((PelraRel.Physics.DetectorMode)Enum.Parse(typeof(PelraRel.Physics.DetectorMode), val));
            }
            else if (string.Compare(name, "LoDithering") == 0)
            {
                LoDithering = bool.Parse(val);
            }
            else if (string.Compare(name, "ImageShiftType") == 0)
            {
                ImageShiftType = ((PelraRel.Physics.ImageShiftFrequency)Enum.Parse(typeof(PelraRel.Physics.ImageShiftFrequency), val));
            }
            else if (string.Compare(name, "ImageShiftCustom") == 0)
            {
                ImageShiftCustom = double.Parse(val);
            }
            else if (string.Compare(name, "SegmentTimeout") == 0)
            {
                SegmentTimeout = double.Parse(val);
            }
            else if (string.Compare(name, "SoftwareFilterSelect") == 0)
            {
                SoftwareFilterSelect = ((PelraRel.Physics.SoftwareFirFilterType)Enum.Parse(typeof(PelraRel.Physics.SoftwareFirFilterType), val));
            }
            else if (string.Compare(name, "TRPortPathSelect") == 0)
            {
                TRPortPathSelect = ((PelraRel.Physics.TRPortPathSelection)Enum.Parse(typeof(PelraRel.Physics.TRPortPathSelection), val));
            }
            else if (string.Compare(name, "DodgeSpurs") == 0)
            {
                DodgeSpurs = bool.Parse(val);
            }
            else if (string.Compare(name, "SegmentTriggerHysteresis") == 0)
            {
                SegmentTriggerHysteresis = double.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_Filter_Selection") == 0)
            {
                RFPresel_Filter_Selection = ((PelraRel.Physics.RFPresel_Filter_Selection)Enum.Parse(typeof(PelraRel.Physics.RFPresel_Filter_Selection), val));
            }
            else if (string.Compare(name, "AcquisitionPoints64") == 0)
            {
                AcquisitionPoints64 = long.Parse(val);
            }
            else if (string.Compare(name, "UsePortInSharedMemoryMap") == 0)
            {
                UsePortInSharedMemoryMap = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalCombCalibrationCorrections") == 0)
            {
                if (val.Trim() == string.Empty)
                {
                    ExternalCombCalibrationCorrections = null;
                }
                else
                {
                    string[] strArr = val.Split(new char[] { ',' });

                    if (ExternalCombCalibrationCorrections == null || !(ExternalCombCalibrationCorrections.Length == strArr.Length))
                    {
                        ExternalCombCalibrationCorrections = new Guid[strArr.Length];
                    }

                    for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                    {
                        // Guid.Parse is used for each item. An empty item between commas throws.
                        ExternalCombCalibrationCorrections[i] = Guid.Parse(strArr[i]);
                    }
                }
            }
            else if (string.Compare(name, "SpectrogramOffset") == 0)
            {
                // uint.Parse rejects negative text, which matches the unsigned property type.
                SpectrogramOffset = uint.Parse(val);
            }
            else if (string.Compare(name, "PowerTraceDetectorMode") == 0)
            {
                PowerTraceDetectorMode = ((PelraRel.Physics.DetectorMode)Enum.Parse(typeof(PelraRel.Physics.DetectorMode), val));
            }
            else if (string.Compare(name, "PowerVsTimeOffset") == 0)
            {
                PowerVsTimeOffset = uint.Parse(val);
            }
            else if (string.Compare(name, "UpdatesPerTrigger") == 0)
            {
                UpdatesPerTrigger = uint.Parse(val);
            }
            else if (string.Compare(name, "IQStreaming") == 0)
            {
                IQStreaming = ((PelraRel.Physics.IQStreamingState)Enum.Parse(typeof(PelraRel.Physics.IQStreamingState), val));
            }
            else if (string.Compare(name, "StreamingMark1") == 0)
            {
                StreamingMark1 = ((PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val));
            }
            else if (string.Compare(name, "StreamingMark2") == 0)
            {
                StreamingMark2 = ((PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val));
            }
            else if (string.Compare(name, "StreamingMarkLevel1") == 0)
            {
                StreamingMarkLevel1 = double.Parse(val);
            }
            else if (string.Compare(name, "StreamingMarkLevel2") == 0)
            {
                StreamingMarkLevel2 = double.Parse(val);
            }
            else if (string.Compare(name, "StreamingMarkSlope1") == 0)
            {
                StreamingMarkSlope1 = ((PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val));
            }
            else if (string.Compare(name, "StreamingMarkSlope2") == 0)
            {
                StreamingMarkSlope2 = ((PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val));
            }
            else if (string.Compare(name, "AuxiliaryRealTimeSA") == 0)
            {
                // This is parsed the same way as FrequencyMaskTriggerSetup: a new default object,
                // then '|'-separated "name&value" entries with '%' turned back into ','.
                AuxiliaryRealTimeSA = new AuxiliaryRealTimeSASetup();

                //now we have to re-constitute this object from the array of settings in the string
                string[] parms = val.Split(new char[] { '|' });

                foreach (string str in parms)
                {
                    // The greedy ".+" puts the split at the last '&' in each entry.
                    Regex dex = new Regex(@"(?<name>.+)&(?<value>.*)", RegexOptions.IgnoreCase);

                    Match result = dex.Match(str);

                    if (result.Success == true)
                    {
                        string name1 = result.Result("${name}");

                        string value1 = result.Result("${value}").Replace("%", ",");

                        AuxiliaryRealTimeSA.ParsePropertyFromString(name1, value1);
                    }
                }
            }
            else
                base.ParsePropertyFromString(name, val);
        }
        #endregion ParsePropertyFromString
        #region ToString
        /// <summary>
        /// This method will ToString the physics parms so that they may be used with com clients such as
        /// when a physics algorithm supports NOT providing a returned object about its result (useful when
        /// connected to as a com object)
        /// </summary>
        public override string ToString()
        {
            // The output has one "Name=value" line per property, ending in Environment.NewLine.
            // Each name matches a branch in ParsePropertyFromString so a client can feed the lines
            // back.
            StringBuilder sb = new StringBuilder();

            // Numbers and enums use their default ToString under the current culture, except the
            // ResultsUpdateRate and ChannelFilterTaps lists, which use the invariant culture.
            // ParsePropertyFromString must therefore run under that same culture to read them
            // back.
            sb.AppendLine("ADCDirect=" + ADCDirect.ToString());
            sb.AppendLine("ADCDither=" + ADCDither.ToString());
            sb.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
            sb.AppendLine("AcquisitionTime=" + AcquisitionTime.ToString());
            sb.AppendLine("AutoAttenuator=" + AutoAttenuator.ToString());
            sb.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
            sb.AppendLine("DataFormat=" + DataFormat.ToString());
            // A null value is written as "Name=" with nothing after it. The parser turns that back
            // into null.
            if (DataSourceLocation == null)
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
            sb.AppendLine("ActiveResults=" + ActiveResults.ToString());
            sb.AppendLine("HistogramFrequencyBins=" + HistogramFrequencyBins.ToString());
            sb.AppendLine("HistogramMagnitudeBins=" + HistogramMagnitudeBins.ToString());
            sb.AppendLine("HistogramCount=" + HistogramCount.ToString());
            sb.AppendLine("PersistenceDecayConstant=" + PersistenceDecayConstant.ToString());
            // The array is written as "ResultsUpdateRate=" followed by comma-joined elements and
            // one line break. With the defaults this gives "ResultsUpdateRate=0.03,0.03,0.03".
            if (ResultsUpdateRate == null)
            {
                sb.AppendLine("ResultsUpdateRate=");
            }
            else
            {
                sb.Append("ResultsUpdateRate=");

                for (int i = 0; i < ResultsUpdateRate.Length; i++)
                {
                    // The comma goes before every element except the first, so there is no
                    // trailing comma.
                    sb.Append((i > 0 ? "," : "") + ResultsUpdateRate[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                // This ends the line only after every element has been appended.
                sb.AppendLine("");
            }
            sb.AppendLine("AmplitudeScale=" + AmplitudeScale.ToString());
            sb.AppendLine("AmplitudeOffset=" + AmplitudeOffset.ToString());
            sb.AppendLine("FFTWindow=" + FFTWindow.ToString());
            sb.AppendLine("FFTWindowLength=" + FFTWindowLength.ToString());
            sb.AppendLine("FFTOverlapEnabled=" + FFTOverlapEnabled.ToString());
            sb.AppendLine("FFTOverlapPoints=" + FFTOverlapPoints.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
            if (HWAccListIQConfig == null)
            {
                sb.AppendLine("HWAccListIQConfig=");
            }
            else
            {
                sb.Append("HWAccListIQConfig=");

                for (int i = 0; i < HWAccListIQConfig.Length; i++)
                {
                    // A null element concatenates as an empty string, leaving ",," which the
                    // parser turns back into a null entry.
                    sb.Append((i > 0 ? "," : "") + HWAccListIQConfig[i]);
                }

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
            }
            else
            {
                sb.Append("ChannelFilterTaps=");

                for (int i = 0; i < ChannelFilterTaps.Length; i++)
                {
                    // Taps are comma-joined on a single line, so 256 taps produce one long line.
                    sb.Append((i > 0 ? "," : "") + ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                }

                sb.AppendLine("");
            }
            sb.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString());
            // Guid.ToString writes the hyphenated form, which new Guid accepts when parsing.
            sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            sb.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
            sb.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
            sb.AppendLine("SetupOnly=" + SetupOnly.ToString());
            sb.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay.ToString());
            sb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
            sb.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
            sb.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
            sb.AppendLine("CaptureID=" + CaptureID.ToString());
            if (CaptureName == null)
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
            if (MixerSetup == null)
            {
                sb.AppendLine("MixerSetup=" + "");
            }
            else
            {
                // The nested ToString output is flattened onto one line. Each '=' becomes '&' so
                // it is not taken as this line's separator, each line break becomes '|', and each
                // ',' becomes '%' so list splitting ignores it.
                sb.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
            sb.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
            sb.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn.ToString());
            if (ExtAmpCorIDs == null)
            {
                sb.AppendLine("ExtAmpCorIDs=");
            }
            else
            {
                sb.Append("ExtAmpCorIDs=");

                for (int i = 0; i < ExtAmpCorIDs.Length; i++)
                {
                    // A null ID appends nothing, so it reappears as an empty item and parses back
                    // to null.
                    sb.Append((i > 0 ? "," : "") + ExtAmpCorIDs[i]);
                }

                sb.AppendLine("");
            }
            sb.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness.ToString());
            sb.AppendLine("SyncRoute=" + SyncRoute.ToString());
            if (FrequencyMaskTriggerSetup == null)
            {
                sb.AppendLine("FrequencyMaskTriggerSetup=" + "");
            }
            else
            {
                // This uses the same three substitutions as MixerSetup. ParsePropertyFromString
                // reverses them for this property in the same order.
                sb.AppendLine("FrequencyMaskTriggerSetup=" + FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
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
                sb.AppendLine("FrontEndSetup=" + "");
            }
            else
            {
                // FrontEndSetup is flattened with the same '&', '|', '%' encoding.
                sb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("SignalPathOptimization=" + SignalPathOptimization.ToString());
            sb.AppendLine("Trigger3Output=" + Trigger3Output.ToString());
            sb.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity.ToString());
            sb.AppendLine("Trigger4Output=" + Trigger4Output.ToString());
            sb.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity.ToString());
            if (SyncRouteConnectedModules == null)
            {
                sb.AppendLine("SyncRouteConnectedModules=");
            }
            else
            {
                sb.Append("SyncRouteConnectedModules=");

                for (int i = 0; i < SyncRouteConnectedModules.Length; i++)
                {
                    // Slot numbers are written in decimal, comma-joined.
                    sb.Append((i > 0 ? "," : "") + SyncRouteConnectedModules[i].ToString());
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
            sb.AppendLine("HistogramLinearMagnitudeMode=" + HistogramLinearMagnitudeMode.ToString());
            sb.AppendLine("InputImpendance=" + InputImpendance.ToString());
            sb.AppendLine("DetectorMode=" + DetectorMode.ToString());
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
            sb.AppendLine("UsePortInSharedMemoryMap=" + UsePortInSharedMemoryMap.ToString());
            if (ExternalCombCalibrationCorrections == null)
            {
                sb.AppendLine("ExternalCombCalibrationCorrections=");
            }
            else
            {
                sb.Append("ExternalCombCalibrationCorrections=");

                for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                {
                    // Each Guid is written in hyphenated form, which contains no commas, so
                    // splitting on ',' recovers each one.
                    sb.Append((i > 0 ? "," : "") + ExternalCombCalibrationCorrections[i].ToString());
                }

                sb.AppendLine("");
            }
            sb.AppendLine("SpectrogramOffset=" + SpectrogramOffset.ToString());
            sb.AppendLine("PowerTraceDetectorMode=" + PowerTraceDetectorMode.ToString());
            sb.AppendLine("PowerVsTimeOffset=" + PowerVsTimeOffset.ToString());
            sb.AppendLine("UpdatesPerTrigger=" + UpdatesPerTrigger.ToString());
            sb.AppendLine("IQStreaming=" + IQStreaming.ToString());
            sb.AppendLine("StreamingMark1=" + StreamingMark1.ToString());
            sb.AppendLine("StreamingMark2=" + StreamingMark2.ToString());
            sb.AppendLine("StreamingMarkLevel1=" + StreamingMarkLevel1.ToString());
            sb.AppendLine("StreamingMarkLevel2=" + StreamingMarkLevel2.ToString());
            sb.AppendLine("StreamingMarkSlope1=" + StreamingMarkSlope1.ToString());
            sb.AppendLine("StreamingMarkSlope2=" + StreamingMarkSlope2.ToString());
            if (AuxiliaryRealTimeSA == null)
            {
                sb.AppendLine("AuxiliaryRealTimeSA=" + "");
            }
            else
            {
                // The auxiliary setup is encoded like FrequencyMaskTriggerSetup, and the parser
                // decodes it the same way.
                sb.AppendLine("AuxiliaryRealTimeSA=" + AuxiliaryRealTimeSA.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            // The result always ends with a line break after the last property.
            return sb.ToString();
        }
        #endregion ToString
        #endregion //Miscellaneous Methods
    }
}
