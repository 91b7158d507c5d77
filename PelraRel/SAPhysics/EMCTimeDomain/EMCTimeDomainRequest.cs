namespace PelraRel.SAPhysics.EMCTimeDomain
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using System.Threading;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.DataMarshalling;
    using PelraRel.SAPhysics.ExternalMixing;
    using PelraRel.SAPhysics.FrequencyMaskTrigger;
    using PelraRel.SAPhysics.IQPairs;
    using PelraRel.SAPhysics.PowerRanging;

    /// <summary>
    /// Request object for one EMC time-domain measurement. Every setting is stored on the
    /// EMCTimeDomainParameters object created in the constructor, and the properties here only pass
    /// values through to it. Trigger and completion event subscriptions go to the algorithm, keyed
    /// by the parameters' Guid. ToString and ParsePropertyFromString convert all settings to and
    /// from "Name=value" text lines.
    /// </summary>
    public class EMCTimeDomainRequest: PhysicsRequest
                                    , IEMCTimeDomainRequest9
    {
        public bool notifyFlag = false;

        /// <summary>
        /// Typed view of the base class's m_Parameters. It is null if m_Parameters is not
        /// EMCTimeDomainParameters.
        /// </summary>
        public EMCTimeDomainParameters PhysicsParameters
        {
            get { return m_Parameters as EMCTimeDomainParameters; }
        }

        /// <summary>
        /// The parameters are cloned before the preview, so PreviewSettings cannot change the live
        /// settings.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // The result is null if the algorithm returns something that is not CompleteEventArgs.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// Lock object shared by all of the event add and remove accessors.
        /// </summary>
        protected object m_eventLock = new object();

        /// <summary>
        /// The constructor builds the parameter object, sets every setting to its default, and then
        /// creates the completion-event client.
        /// </summary>
        public EMCTimeDomainRequest(IPhysicsAlgorithm algorithm) : base(algorithm)
        {
            // define the physics parameters
            m_Parameters = new EMCTimeDomainParameters();

            // The algorithm reference is attached before any defaults are assigned.
            m_Parameters.Algorithm = m_algorithm;

            PhysicsParameters.ADCDirect = false; // can be changed by the user
            PhysicsParameters.ADCDither = ADCDitherMode.Off; // can be changed by the user
            PhysicsParameters.AcquisitionPoints = 0; // can be changed by the user
            // With the default SampleTime of 200e-9 s, 1e-3 s of acquisition is 1e-3 / 200e-9 =
            // 5000 samples.
            PhysicsParameters.AcquisitionTime = 1e-3; // can be changed by the user
            PhysicsParameters.AutoAttenuator = false; // can be changed by the user
            PhysicsParameters.CenterFrequency = 1e9; // can be changed by the user
            PhysicsParameters.DataFormat = DataFormat.Double; // can be changed by the user
            PhysicsParameters.DataSourceLocation = "IQtestData.txt"; // can be changed by the user
            PhysicsParameters.DataSourceLocationType = PelraRel.Physics.DataSource.LocationType.Simulation; // can be changed by the user
            PhysicsParameters.DataSourceSimulationType = PelraRel.Physics.DataSource.SimulationType.Noise; // can be changed by the user
            PhysicsParameters.DCCoupled = false; // can be changed by the user
            PhysicsParameters.ElecAttBypass = true; // can be changed by the user
            PhysicsParameters.ElecAttenuation = 0.0; // can be changed by the user
            PhysicsParameters.ExternalAtten = 0.0; // can be changed by the user
            PhysicsParameters.FilterShape = RBWType.FlatTop; // can be changed by the user
            PhysicsParameters.FrameTrigOffsetOnce = 0; // can be changed by the user
            PhysicsParameters.FrameTriggerPeriod = 1e-3; // can be changed by the user
            PhysicsParameters.FrameTriggerSync = PeriodTrigSyncSource.None; // can be changed by the user
            PhysicsParameters.IFBW = 1e6; // can be changed by the user
            PhysicsParameters.IFMixACPFilter = false; // can be changed by the user
            PhysicsParameters.IFWideMax = false; // can be changed by the user
            PhysicsParameters.IFGain = 0.0; // can be changed by the user
            PhysicsParameters.IFType = IFTypes.AutoIF; // can be changed by the user
            PhysicsParameters.LOMode = LOMode.SLN; // can be changed by the user
            PhysicsParameters.MechAttenuation = 0; // can be changed by the user
            PhysicsParameters.PreFilterBW = 1e7; // can be changed by the user
            PhysicsParameters.PreFilterEnable = PreFilterEnable.Off; // can be changed by the user
            PhysicsParameters.PreAmpMode = PreAmpMode.Off; // can be changed by the user
            PhysicsParameters.PreSelectorOffset = 0.0; // can be changed by the user
            PhysicsParameters.RecycleData = PelraRel.Physics.OffLowMedHigh.High; // can be changed by the user
            PhysicsParameters.RFGain = 0.0; // can be changed by the user
            // 200e-9 s per sample is a rate of 1 / 200e-9 = 5e6 samples per second.
            PhysicsParameters.SampleTime = 200e-9; // can be changed by the user
            PhysicsParameters.SignalInput = SignalInput.FpMainRf; // can be changed by the user
            PhysicsParameters.TimeCorrections = OnOff.Auto; // can be changed by the user
            PhysicsParameters.TriggerDelay = 0.0; // can be changed by the user
            PhysicsParameters.TriggerDelayPoints = 0; // can be changed by the user
            PhysicsParameters.TriggerGlitchMaskHigh = 0.0; // can be changed by the user
            PhysicsParameters.TriggerGlitchMaskLow = 0.0; // can be changed by the user
            PhysicsParameters.TriggerHoldoff = 0.0; // can be changed by the user
            PhysicsParameters.TriggerLevel = -6.0; // can be changed by the user
            PhysicsParameters.TriggerSlope = TriggerSlope.Positive; // can be changed by the user
            PhysicsParameters.TriggerSource = TriggerSource.Free; // can be changed by the user
            PhysicsParameters.TriggerTimeout = 1.0; // can be changed by the user
            PhysicsParameters.Trigger1Output = TriggerOutType.Off; // can be changed by the user
            PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive; // can be changed by the user
            PhysicsParameters.Trigger2Output = TriggerOutType.Off; // can be changed by the user
            PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive; // can be changed by the user
            PhysicsParameters.UsePreSelector = true; // can be changed by the user
            PhysicsParameters.VideoDecimation = 1; // can be changed by the user
            PhysicsParameters.VideoDecimationMode = AutoManual.Manual; // can be changed by the user
            PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference; // can be changed by the user
            PhysicsParameters.ExternalReferenceFrequency = 10e6; // can be changed by the user
            PhysicsParameters.IQAccuracyMode = true; // can be changed by the user
            // With 87.5 % overlap, successive 128-point blocks advance by 128 × (1 − 0.875) = 16
            // samples.
            PhysicsParameters.FFTSize = 128; // can be changed by the user
            PhysicsParameters.RBW = 120e3; // can be changed by the user
            PhysicsParameters.PercentOverlap = 87.5; // can be changed by the user
            PhysicsParameters.NumberOfBinsPerRBW = 2; // can be changed by the user
            PhysicsParameters.DetectorMode1 = EMIDetector.Peak; // can be changed by the user
            PhysicsParameters.DetectorMode2 = EMIDetector.Peak; // can be changed by the user
            PhysicsParameters.DetectorMode3 = EMIDetector.Peak; // can be changed by the user
            PhysicsParameters.DetectorMode4 = EMIDetector.Peak; // can be changed by the user
            // Only one detector is enabled by default, even though all four detector modes are
            // set.
            PhysicsParameters.NumDetectors = 1; // can be changed by the user
            PhysicsParameters.DwellTime = 0.05; // can be changed by the user
            PhysicsParameters.AvailableIFBW = 10e6; // can be changed by the user
            PhysicsParameters.NoiseCorrectionOn = false; // can be changed by the user
            PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0.0; // can be changed by the user
            PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0.0; // can be changed by the user
            // An empty array is written as "HWAccListIQConfig=" and so reads back as null.
            PhysicsParameters.HWAccListIQConfig = new HWAccListIQInfo[] { }; // can be changed by the user
            PhysicsParameters.GateHoldOffMode = GateHoldOffMode.Auto; // can be changed by the user
            PhysicsParameters.GateRecoveryMode = GateRecoveryMode.Auto; // can be changed by the user
            PhysicsParameters.GateRecovery = 0.0; // can be changed by the user
            PhysicsParameters.GateDelay = 0.0; // can be changed by the user
            PhysicsParameters.GateDuration = 0.0; // can be changed by the user
            PhysicsParameters.GateLevel = 5.0; // can be changed by the user
            PhysicsParameters.GateMethod = PelraRel.Physics.GateMethod.None; // can be changed by the user
            PhysicsParameters.GateSlope = PelraRel.Physics.GateSlope.Positive; // can be changed by the user
            PhysicsParameters.GateSource = PelraRel.Physics.GateSource.ExtRear; // can be changed by the user
            PhysicsParameters.GateType = PelraRel.Physics.GateType.Edge; // can be changed by the user
            PhysicsParameters.ChannelFilterAlpha = 0.2; // can be changed by the user
            PhysicsParameters.ChannelFilterBandwidth = 0.8; // can be changed by the user
            PhysicsParameters.ChannelFilterDelay = 0.0; // can be changed by the user
            // The tap count of 256 matches the length of the default ChannelFilterTaps array set
            // below.
            PhysicsParameters.ChannelFilterTapCount = 256; // can be changed by the user
            PhysicsParameters.ChannelFilterShape = ChannelFilterShapeEnum.None; // can be changed by the user
            // The 256 taps start out as zeros and are all written out by ToString.
            PhysicsParameters.ChannelFilterTaps = new double[256]; // can be changed by the user
            PhysicsParameters.ForceFrameTrigSync = false; // can be changed by the user
            PhysicsParameters.ResourceHandle = Guid.Empty; // can be changed by the user
            PhysicsParameters.AuxIFOutType = AuxIFOutType.Off; // can be changed by the user
            PhysicsParameters.ArbIFOutFreq = 70e6; // can be changed by the user
            PhysicsParameters.SetupOnly = false; // can be changed by the user
            PhysicsParameters.EnableAuxTriggerDelay = true; // can be changed by the user
            PhysicsParameters.ExternalReferenceLockBWType = PelraRel.Physics.ExternalReferenceLockBWType.Narrow; // can be changed by the user
            PhysicsParameters.LowBandSwitchBypass = false; // can be changed by the user
            PhysicsParameters.MechanicalAttenuatorBypass = false; // can be changed by the user
            PhysicsParameters.CaptureID = Guid.Empty; // can be changed by the user
            PhysicsParameters.CaptureName = ""; // can be changed by the user
            PhysicsParameters.DeepCapture = false; // can be changed by the user
            PhysicsParameters.ArbitrarySampleRate = false; // can be changed by the user
            PhysicsParameters.RelativeWBBurstTrigger = false; // can be changed by the user
            PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = 0.1; // can be changed by the user
            PhysicsParameters.YtfLowNoise = false; // can be changed by the user
            PhysicsParameters.AccumulationMode = AccumulationModeEnum.Off; // can be changed by the user
            PhysicsParameters.AccumulationCount = 1; // can be changed by the user
            PhysicsParameters.AccumulationPeriod = 1; // can be changed by the user
            PhysicsParameters.CaptureBitPacking = CaptureBitPackingEnum.None; // can be changed by the user
            PhysicsParameters.DataMarshallingObject = new DataMarshallingObject(); // can be changed by the user
            PhysicsParameters.HardbopControl = null; // can be changed by the user
            PhysicsParameters.GateGlitchMaskHigh = 0.0; // can be changed by the user
            PhysicsParameters.GateGlitchMaskLow = 0.0; // can be changed by the user
            PhysicsParameters.UseRFPreselector = false; // can be changed by the user
            PhysicsParameters.RFPresel_BandLock = RFPresel_BandLockEnum.None; // can be changed by the user
            PhysicsParameters.RFPresel_CalPath = RFPresel_CalPathEnum.Off; // can be changed by the user
            PhysicsParameters.RFPresel_FilterTuningFrequency = 50e6; // can be changed by the user
            PhysicsParameters.RFPresel_DDSFrequency = 30e6; // can be changed by the user
            PhysicsParameters.MixerSetup = new MixerSetup(); // can be changed by the user
            PhysicsParameters.UseExternalSwitchBox = false; // can be changed by the user
            PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0; // can be changed by the user
            PhysicsParameters.ExternalRxPreampOn = false; // can be changed by the user
            PhysicsParameters.ExtAmpCorIDs = null; // can be changed by the user
            PhysicsParameters.ExtendIfFlatness = false; // can be changed by the user
            PhysicsParameters.SyncRoute = SyncConfig.None; // can be changed by the user
            PhysicsParameters.FrequencyMaskTriggerSetup = null; // can be changed by the user
            PhysicsParameters.VarPreampGain = 0.0; // can be changed by the user
            PhysicsParameters.FeElectAttenuation = 0.0; // can be changed by the user
            PhysicsParameters.AutoFeGainMode = false; // can be changed by the user
            PhysicsParameters.AutoFeGain = -10; // can be changed by the user
            PhysicsParameters.ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off; // can be changed by the user
            PhysicsParameters.CustomUserPortEnabled = false; // can be changed by the user
            PhysicsParameters.IOBCustomOutput = 255; // can be changed by the user
            PhysicsParameters.DiagnosticMode = false; // can be changed by the user
            PhysicsParameters.Transceiver1Mode = LISNTransceiverMode.Normal; // can be changed by the user
            PhysicsParameters.Transceiver2Mode = LISNTransceiverMode.Normal; // can be changed by the user
            PhysicsParameters.UserPort1Direction = LISNUserPortDirection.Output; // can be changed by the user
            PhysicsParameters.UserPort2Direction = LISNUserPortDirection.Output; // can be changed by the user
            PhysicsParameters.LISNType = LISNType.OFF; // can be changed by the user
            PhysicsParameters.UserPortLine = PelraRel.Physics.UserPortLine.Off; // can be changed by the user
            PhysicsParameters.ProtectiveEarthMode = LISNPEarth.GRO; // can be changed by the user
            PhysicsParameters.HighPassFilterMode = false; // can be changed by the user
            PhysicsParameters.FrontEndSetup = null; // can be changed by the user
            PhysicsParameters.SignalPathOptimization = SignalPathOptimizationMode.Auto; // can be changed by the user
            PhysicsParameters.Trigger3Output = TriggerOutType.Off; // can be changed by the user
            PhysicsParameters.Trigger3OutputPolarity = TriggerOutPolarity.Positive; // can be changed by the user
            PhysicsParameters.Trigger4Output = TriggerOutType.Off; // can be changed by the user
            PhysicsParameters.Trigger4OutputPolarity = TriggerOutPolarity.Positive; // can be changed by the user
            PhysicsParameters.SyncRouteConnectedModules = null; // can be changed by the user
            PhysicsParameters.TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None; // can be changed by the user
            PhysicsParameters.TriggerTimeQualifyDuration1 = 0.0; // can be changed by the user
            PhysicsParameters.TriggerTimeQualifyDuration2 = 0.0; // can be changed by the user
            PhysicsParameters.ChannelFilterMode = ChannelFilterTapMode.Real; // can be changed by the user
            PhysicsParameters.IFGainOffset = 0; // can be changed by the user
            PhysicsParameters.PxiTriggerOutputIndex = 0; // can be changed by the user
            PhysicsParameters.PxiTriggerOutput = TriggerOutType.Off; // can be changed by the user
            PhysicsParameters.PxiTriggerOutputPolarity = TriggerOutPolarity.Positive; // can be changed by the user
            PhysicsParameters.SegmentedCapture = false; // can be changed by the user
            PhysicsParameters.SegmentCount = 0; // can be changed by the user
            PhysicsParameters.SegmentPreTrigger = 0.0; // can be changed by the user
            PhysicsParameters.SegmentPreTriggerPoints = 0; // can be changed by the user
            PhysicsParameters.SegmentPostTrigger = 0.0; // can be changed by the user
            PhysicsParameters.SegmentPostTriggerPoints = 0; // can be changed by the user
            PhysicsParameters.FixedSegmentLength = false; // can be changed by the user
            PhysicsParameters.FastSegmentRearm = false; // can be changed by the user
            PhysicsParameters.SegmentTrigger = TriggerSource.Video; // can be changed by the user
            PhysicsParameters.SegmentTriggerLevel = -40.0; // can be changed by the user
            PhysicsParameters.SegmentTriggerSlope = TriggerSlope.Positive; // can be changed by the user
            PhysicsParameters.SegmentLength = 0.0; // can be changed by the user
            PhysicsParameters.SegmentLengthPoints = 0; // can be changed by the user
            PhysicsParameters.ImageProtect = ImageProtectMode.Off; // can be changed by the user
            PhysicsParameters.SecondInputAttenuation = 20.0; // can be changed by the user
            PhysicsParameters.SyncRouteGroup = SyncRouteGroup.None; // can be changed by the user
            PhysicsParameters.LoDithering = false; // can be changed by the user
            PhysicsParameters.ImageShiftType = ImageShiftFrequency.None; // can be changed by the user
            PhysicsParameters.ImageShiftCustom = 0.0; // can be changed by the user
            // The default here is -1.0.
            PhysicsParameters.SegmentTimeout = -1.0; // can be changed by the user
            PhysicsParameters.SoftwareFilterSelect = SoftwareFirFilterType.None; // can be changed by the user
            PhysicsParameters.TRPortPathSelect = TRPortPathSelection.HighPowerAttenuationEnable; // can be changed by the user
            PhysicsParameters.DodgeSpurs = false; // can be changed by the user
            // The default here is -1.0.
            PhysicsParameters.SegmentTriggerHysteresis = -1.0; // can be changed by the user
            PhysicsParameters.RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal; // can be changed by the user
            PhysicsParameters.AcquisitionPoints64 = 0; // can be changed by the user
            PhysicsParameters.ExternalCombCalibrationCorrections = null; // can be changed by the user
            PhysicsParameters.NumIterations = 1; // can be changed by the user


            // initialize to client's Guid...
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));


        }

        public bool ADCDirect
        {
            get { return PhysicsParameters.ADCDirect; }
            set { PhysicsParameters.ADCDirect = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ADCDither
        /// </summary>
        public ADCDitherMode ADCDither
        {
            get { return PhysicsParameters.ADCDither; }
            set { PhysicsParameters.ADCDither = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AcquisitionPoints
        /// </summary>
        public int AcquisitionPoints
        {
            get { return PhysicsParameters.AcquisitionPoints; }
            set { PhysicsParameters.AcquisitionPoints = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AcquisitionTime
        /// </summary>
        public double AcquisitionTime
        {
            get { return PhysicsParameters.AcquisitionTime; }
            set { PhysicsParameters.AcquisitionTime = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AutoAttenuator
        /// </summary>
        public bool AutoAttenuator
        {
            get { return PhysicsParameters.AutoAttenuator; }
            set { PhysicsParameters.AutoAttenuator = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, CenterFrequency
        /// </summary>
        public double CenterFrequency
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DataFormat
        /// </summary>
        public DataFormat DataFormat
        {
            get { return PhysicsParameters.DataFormat; }
            set { PhysicsParameters.DataFormat = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DataSourceLocation
        /// </summary>
        [Category("DataSource")]
        public string DataSourceLocation
        {
            get { return PhysicsParameters.DataSourceLocation; }
            set { PhysicsParameters.DataSourceLocation = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DataSourceLocationType
        /// </summary>
        [Category("DataSource")]
        public PelraRel.Physics.DataSource.LocationType DataSourceLocationType
        {
            get { return PhysicsParameters.DataSourceLocationType; }
            set { PhysicsParameters.DataSourceLocationType = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DataSourceSimulationType
        /// </summary>
        [Category("DataSource")]
        public PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType
        {
            get { return PhysicsParameters.DataSourceSimulationType; }
            set { PhysicsParameters.DataSourceSimulationType = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DCCoupled
        /// </summary>
        public bool DCCoupled
        {
            get { return PhysicsParameters.DCCoupled; }
            set { PhysicsParameters.DCCoupled = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ElecAttBypass
        /// </summary>
        public bool ElecAttBypass
        {
            get { return PhysicsParameters.ElecAttBypass; }
            set { PhysicsParameters.ElecAttBypass = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ElecAttenuation
        /// </summary>
        public double ElecAttenuation
        {
            get { return PhysicsParameters.ElecAttenuation; }
            set { PhysicsParameters.ElecAttenuation = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExternalAtten
        /// </summary>
        public double ExternalAtten
        {
            get { return PhysicsParameters.ExternalAtten; }
            set { PhysicsParameters.ExternalAtten = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FilterShape
        /// </summary>
        public PelraRel.Physics.RBWType FilterShape
        {
            get { return PhysicsParameters.FilterShape; }
            set { PhysicsParameters.FilterShape = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FrameTrigOffsetOnce
        /// </summary>
        public double FrameTrigOffsetOnce
        {
            get { return PhysicsParameters.FrameTrigOffsetOnce; }
            set { PhysicsParameters.FrameTrigOffsetOnce = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FrameTriggerPeriod
        /// </summary>
        public double FrameTriggerPeriod
        {
            get { return PhysicsParameters.FrameTriggerPeriod; }
            set { PhysicsParameters.FrameTriggerPeriod = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FrameTriggerSync
        /// </summary>
        public PeriodTrigSyncSource FrameTriggerSync
        {
            get { return PhysicsParameters.FrameTriggerSync; }
            set { PhysicsParameters.FrameTriggerSync = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, IFBW
        /// </summary>
        public double IFBW
        {
            get { return PhysicsParameters.IFBW; }
            set { PhysicsParameters.IFBW = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, IFMixACPFilter
        /// </summary>
        public bool IFMixACPFilter
        {
            get { return PhysicsParameters.IFMixACPFilter; }
            set { PhysicsParameters.IFMixACPFilter = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, IFWideMax
        /// </summary>
        public bool IFWideMax
        {
            get { return PhysicsParameters.IFWideMax; }
            set { PhysicsParameters.IFWideMax = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, IFGain
        /// </summary>
        public double IFGain
        {
            get { return PhysicsParameters.IFGain; }
            set { PhysicsParameters.IFGain = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, IFType
        /// </summary>
        public PelraRel.Physics.IFTypes IFType
        {
            get { return PhysicsParameters.IFType; }
            set { PhysicsParameters.IFType = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, LOMode
        /// </summary>
        public PelraRel.Physics.LOMode LOMode
        {
            get { return PhysicsParameters.LOMode; }
            set { PhysicsParameters.LOMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, MechAttenuation
        /// </summary>
        public double MechAttenuation
        {
            get { return PhysicsParameters.MechAttenuation; }
            set { PhysicsParameters.MechAttenuation = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, PreFilterBW
        /// </summary>
        public double PreFilterBW
        {
            get { return PhysicsParameters.PreFilterBW; }
            set { PhysicsParameters.PreFilterBW = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, PreFilterEnable
        /// </summary>
        public PreFilterEnable PreFilterEnable
        {
            get { return PhysicsParameters.PreFilterEnable; }
            set { PhysicsParameters.PreFilterEnable = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, PreAmpMode
        /// </summary>
        public PreAmpMode PreAmpMode
        {
            get { return PhysicsParameters.PreAmpMode; }
            set { PhysicsParameters.PreAmpMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, PreSelectorOffset
        /// </summary>
        public double PreSelectorOffset
        {
            get { return PhysicsParameters.PreSelectorOffset; }
            set { PhysicsParameters.PreSelectorOffset = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RecycleData
        /// </summary>
        public PelraRel.Physics.OffLowMedHigh RecycleData
        {
            get { return PhysicsParameters.RecycleData; }
            set { PhysicsParameters.RecycleData = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RFGain
        /// </summary>
        public double RFGain
        {
            get { return PhysicsParameters.RFGain; }
            set { PhysicsParameters.RFGain = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SampleTime
        /// </summary>
        public double SampleTime
        {
            get { return PhysicsParameters.SampleTime; }
            set { PhysicsParameters.SampleTime = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SignalInput
        /// </summary>
        public SignalInput SignalInput
        {
            get { return PhysicsParameters.SignalInput; }
            set { PhysicsParameters.SignalInput = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TimeCorrections
        /// </summary>
        public PelraRel.Physics.OnOff TimeCorrections
        {
            get { return PhysicsParameters.TimeCorrections; }
            set { PhysicsParameters.TimeCorrections = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerDelay
        /// </summary>
        public double TriggerDelay
        {
            get { return PhysicsParameters.TriggerDelay; }
            set { PhysicsParameters.TriggerDelay = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerDelayPoints
        /// </summary>
        public int TriggerDelayPoints
        {
            get { return PhysicsParameters.TriggerDelayPoints; }
            set { PhysicsParameters.TriggerDelayPoints = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerGlitchMaskHigh
        /// </summary>
        public double TriggerGlitchMaskHigh
        {
            get { return PhysicsParameters.TriggerGlitchMaskHigh; }
            set { PhysicsParameters.TriggerGlitchMaskHigh = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerGlitchMaskLow
        /// </summary>
        public double TriggerGlitchMaskLow
        {
            get { return PhysicsParameters.TriggerGlitchMaskLow; }
            set { PhysicsParameters.TriggerGlitchMaskLow = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerHoldoff
        /// </summary>
        public double TriggerHoldoff
        {
            get { return PhysicsParameters.TriggerHoldoff; }
            set { PhysicsParameters.TriggerHoldoff = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerLevel
        /// </summary>
        public double TriggerLevel
        {
            get { return PhysicsParameters.TriggerLevel; }
            set { PhysicsParameters.TriggerLevel = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerSlope
        /// </summary>
        public TriggerSlope TriggerSlope
        {
            get { return PhysicsParameters.TriggerSlope; }
            set { PhysicsParameters.TriggerSlope = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerSource
        /// </summary>
        public TriggerSource TriggerSource
        {
            get { return PhysicsParameters.TriggerSource; }
            set { PhysicsParameters.TriggerSource = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerTimeout
        /// </summary>
        public double TriggerTimeout
        {
            get { return PhysicsParameters.TriggerTimeout; }
            set { PhysicsParameters.TriggerTimeout = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Trigger1Output
        /// </summary>
        public PelraRel.Physics.TriggerOutType Trigger1Output
        {
            get { return PhysicsParameters.Trigger1Output; }
            set { PhysicsParameters.Trigger1Output = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Trigger1OutputPolarity
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return PhysicsParameters.Trigger1OutputPolarity; }
            set { PhysicsParameters.Trigger1OutputPolarity = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Trigger2Output
        /// </summary>
        public PelraRel.Physics.TriggerOutType Trigger2Output
        {
            get { return PhysicsParameters.Trigger2Output; }
            set { PhysicsParameters.Trigger2Output = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Trigger2OutputPolarity
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return PhysicsParameters.Trigger2OutputPolarity; }
            set { PhysicsParameters.Trigger2OutputPolarity = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, UsePreSelector
        /// </summary>
        public bool UsePreSelector
        {
            get { return PhysicsParameters.UsePreSelector; }
            set { PhysicsParameters.UsePreSelector = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, VideoDecimation
        /// </summary>
        public int VideoDecimation
        {
            get { return PhysicsParameters.VideoDecimation; }
            set { PhysicsParameters.VideoDecimation = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, VideoDecimationMode
        /// </summary>
        public AutoManual VideoDecimationMode
        {
            get { return PhysicsParameters.VideoDecimationMode; }
            set { PhysicsParameters.VideoDecimationMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FrequencyReferenceSource
        /// </summary>
        public FrequencyReferenceType FrequencyReferenceSource
        {
            get { return PhysicsParameters.FrequencyReferenceSource; }
            set { PhysicsParameters.FrequencyReferenceSource = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExternalReferenceFrequency
        /// </summary>
        public double ExternalReferenceFrequency
        {
            get { return PhysicsParameters.ExternalReferenceFrequency; }
            set { PhysicsParameters.ExternalReferenceFrequency = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, IQAccuracyMode
        /// </summary>
        public bool IQAccuracyMode
        {
            get { return PhysicsParameters.IQAccuracyMode; }
            set { PhysicsParameters.IQAccuracyMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FFTSize
        /// </summary>
        [Category("TimeDomain")]
        public int FFTSize
        {
            get { return PhysicsParameters.FFTSize; }
            set { PhysicsParameters.FFTSize = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RBW
        /// </summary>
        [Category("TimeDomain")]
        public double RBW
        {
            get { return PhysicsParameters.RBW; }
            set { PhysicsParameters.RBW = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, PercentOverlap
        /// </summary>
        [Category("TimeDomain")]
        public double PercentOverlap
        {
            get { return PhysicsParameters.PercentOverlap; }
            set { PhysicsParameters.PercentOverlap = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, NumberOfBinsPerRBW
        /// </summary>
        [Category("TimeDomain")]
        public int NumberOfBinsPerRBW
        {
            get { return PhysicsParameters.NumberOfBinsPerRBW; }
            set { PhysicsParameters.NumberOfBinsPerRBW = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DetectorMode1
        /// </summary>
        [Category("TimeDomain")]
        public EMIDetector DetectorMode1
        {
            get { return PhysicsParameters.DetectorMode1; }
            set { PhysicsParameters.DetectorMode1 = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DetectorMode2
        /// </summary>
        [Category("TimeDomain")]
        public EMIDetector DetectorMode2
        {
            get { return PhysicsParameters.DetectorMode2; }
            set { PhysicsParameters.DetectorMode2 = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DetectorMode3
        /// </summary>
        [Category("TimeDomain")]
        public EMIDetector DetectorMode3
        {
            get { return PhysicsParameters.DetectorMode3; }
            set { PhysicsParameters.DetectorMode3 = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DetectorMode4
        /// </summary>
        [Category("TimeDomain")]
        public EMIDetector DetectorMode4
        {
            get { return PhysicsParameters.DetectorMode4; }
            set { PhysicsParameters.DetectorMode4 = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, NumDetectors
        /// </summary>
        [Category("TimeDomain")]
        public int NumDetectors
        {
            get { return PhysicsParameters.NumDetectors; }
            set { PhysicsParameters.NumDetectors = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DwellTime
        /// </summary>
        [Category("TimeDomain")]
        public double DwellTime
        {
            get { return PhysicsParameters.DwellTime; }
            set { PhysicsParameters.DwellTime = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AvailableIFBW
        /// </summary>
        [Category("TimeDomain")]
        public double AvailableIFBW
        {
            get { return PhysicsParameters.AvailableIFBW; }
            set { PhysicsParameters.AvailableIFBW = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, NoiseCorrectionOn
        /// </summary>
        [Category("TimeDomain")]
        public bool NoiseCorrectionOn
        {
            get { return PhysicsParameters.NoiseCorrectionOn; }
            set { PhysicsParameters.NoiseCorrectionOn = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FrameTrigSyncGlitchMaskHigh
        /// </summary>
        public double FrameTrigSyncGlitchMaskHigh
        {
            get { return PhysicsParameters.FrameTrigSyncGlitchMaskHigh; }
            set { PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FrameTrigSyncGlitchMaskLow
        /// </summary>
        public double FrameTrigSyncGlitchMaskLow
        {
            get { return PhysicsParameters.FrameTrigSyncGlitchMaskLow; }
            set { PhysicsParameters.FrameTrigSyncGlitchMaskLow = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, HWAccListIQConfig
        /// </summary>
        public HWAccListIQInfo[] HWAccListIQConfig
        {
            get { return PhysicsParameters.HWAccListIQConfig; }
            set { PhysicsParameters.HWAccListIQConfig = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateHoldOffMode
        /// </summary>
        public GateHoldOffMode GateHoldOffMode
        {
            get { return PhysicsParameters.GateHoldOffMode; }
            set { PhysicsParameters.GateHoldOffMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateHoldOff
        /// </summary>
        public double GateHoldOff
        {
            get { return PhysicsParameters.GateHoldOff; }
            set { PhysicsParameters.GateHoldOff = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateRecoveryMode
        /// </summary>
        public GateRecoveryMode GateRecoveryMode
        {
            get { return PhysicsParameters.GateRecoveryMode; }
            set { PhysicsParameters.GateRecoveryMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateRecovery
        /// </summary>
        public double GateRecovery
        {
            get { return PhysicsParameters.GateRecovery; }
            set { PhysicsParameters.GateRecovery = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateDelay
        /// </summary>
        public double GateDelay
        {
            get { return PhysicsParameters.GateDelay; }
            set { PhysicsParameters.GateDelay = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateDuration
        /// </summary>
        public double GateDuration
        {
            get { return PhysicsParameters.GateDuration; }
            set { PhysicsParameters.GateDuration = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateLevel
        /// </summary>
        public double GateLevel
        {
            get { return PhysicsParameters.GateLevel; }
            set { PhysicsParameters.GateLevel = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateMethod
        /// </summary>
        public PelraRel.Physics.GateMethod GateMethod
        {
            get { return PhysicsParameters.GateMethod; }
            set { PhysicsParameters.GateMethod = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateSlope
        /// </summary>
        public PelraRel.Physics.GateSlope GateSlope
        {
            get { return PhysicsParameters.GateSlope; }
            set { PhysicsParameters.GateSlope = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateSource
        /// </summary>
        public PelraRel.Physics.GateSource GateSource
        {
            get { return PhysicsParameters.GateSource; }
            set { PhysicsParameters.GateSource = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateType
        /// </summary>
        public PelraRel.Physics.GateType GateType
        {
            get { return PhysicsParameters.GateType; }
            set { PhysicsParameters.GateType = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ChannelFilterAlpha
        /// </summary>
        public double ChannelFilterAlpha
        {
            get { return PhysicsParameters.ChannelFilterAlpha; }
            set { PhysicsParameters.ChannelFilterAlpha = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ChannelFilterBandwidth
        /// </summary>
        public double ChannelFilterBandwidth
        {
            get { return PhysicsParameters.ChannelFilterBandwidth; }
            set { PhysicsParameters.ChannelFilterBandwidth = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ChannelFilterDelay
        /// </summary>
        public double ChannelFilterDelay
        {
            get { return PhysicsParameters.ChannelFilterDelay; }
            set { PhysicsParameters.ChannelFilterDelay = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ChannelFilterTapCount
        /// </summary>
        public int ChannelFilterTapCount
        {
            get { return PhysicsParameters.ChannelFilterTapCount; }
            set { PhysicsParameters.ChannelFilterTapCount = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ChannelFilterShape
        /// </summary>
        public PelraRel.Physics.ChannelFilterShapeEnum ChannelFilterShape
        {
            get { return PhysicsParameters.ChannelFilterShape; }
            set { PhysicsParameters.ChannelFilterShape = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ChannelFilterTaps
        /// </summary>
        public double[] ChannelFilterTaps
        {
            // Returns the stored array itself, so changing its elements changes the setting
            // directly.
            get { return PhysicsParameters.ChannelFilterTaps; }
            set { PhysicsParameters.ChannelFilterTaps = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ForceFrameTrigSync
        /// </summary>
        public bool ForceFrameTrigSync
        {
            get { return PhysicsParameters.ForceFrameTrigSync; }
            set { PhysicsParameters.ForceFrameTrigSync = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ResourceHandle
        /// </summary>
        public Guid ResourceHandle
        {
            get { return PhysicsParameters.ResourceHandle; }
            set { PhysicsParameters.ResourceHandle = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AuxIFOutType
        /// </summary>
        [Category("Aux IF Out")]
        public PelraRel.Physics.AuxIFOutType AuxIFOutType
        {
            get { return PhysicsParameters.AuxIFOutType; }
            set { PhysicsParameters.AuxIFOutType = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ArbIFOutFreq
        /// </summary>
        [Category("Aux IF Out")]
        public double ArbIFOutFreq
        {
            get { return PhysicsParameters.ArbIFOutFreq; }
            set { PhysicsParameters.ArbIFOutFreq = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SetupOnly
        /// </summary>
        public bool SetupOnly
        {
            get { return PhysicsParameters.SetupOnly; }
            set { PhysicsParameters.SetupOnly = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, EnableAuxTriggerDelay
        /// </summary>
        public bool EnableAuxTriggerDelay
        {
            get { return PhysicsParameters.EnableAuxTriggerDelay; }
            set { PhysicsParameters.EnableAuxTriggerDelay = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExternalReferenceLockBWType
        /// </summary>
        public PelraRel.Physics.ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return PhysicsParameters.ExternalReferenceLockBWType; }
            set { PhysicsParameters.ExternalReferenceLockBWType = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, LowBandSwitchBypass
        /// </summary>
        public bool LowBandSwitchBypass
        {
            get { return PhysicsParameters.LowBandSwitchBypass; }
            set { PhysicsParameters.LowBandSwitchBypass = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, MechanicalAttenuatorBypass
        /// </summary>
        public bool MechanicalAttenuatorBypass
        {
            get { return PhysicsParameters.MechanicalAttenuatorBypass; }
            set { PhysicsParameters.MechanicalAttenuatorBypass = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, CaptureID
        /// </summary>
        [Category("DeepCapture")]
        public Guid CaptureID
        {
            get { return PhysicsParameters.CaptureID; }
            set { PhysicsParameters.CaptureID = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, CaptureName
        /// </summary>
        [Category("DeepCapture")]
        public string CaptureName
        {
            get { return PhysicsParameters.CaptureName; }
            set { PhysicsParameters.CaptureName = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DeepCapture
        /// </summary>
        [Category("DeepCapture")]
        public bool DeepCapture
        {
            get { return PhysicsParameters.DeepCapture; }
            set { PhysicsParameters.DeepCapture = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ArbitrarySampleRate
        /// </summary>
        public bool ArbitrarySampleRate
        {
            get { return PhysicsParameters.ArbitrarySampleRate; }
            set { PhysicsParameters.ArbitrarySampleRate = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RelativeWBBurstTrigger
        /// </summary>
        public bool RelativeWBBurstTrigger
        {
            get { return PhysicsParameters.RelativeWBBurstTrigger; }
            set { PhysicsParameters.RelativeWBBurstTrigger = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RelativeWBBurstTriggerPeakHoldTime
        /// </summary>
        public double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime; }
            set { PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, YtfLowNoise
        /// </summary>
        public bool YtfLowNoise
        {
            get { return PhysicsParameters.YtfLowNoise; }
            set { PhysicsParameters.YtfLowNoise = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AccumulationMode
        /// </summary>
        public AccumulationModeEnum AccumulationMode
        {
            get { return PhysicsParameters.AccumulationMode; }
            set { PhysicsParameters.AccumulationMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AccumulationCount
        /// </summary>
        public int AccumulationCount
        {
            get { return PhysicsParameters.AccumulationCount; }
            set { PhysicsParameters.AccumulationCount = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AccumulationPeriod
        /// </summary>
        public int AccumulationPeriod
        {
            get { return PhysicsParameters.AccumulationPeriod; }
            set { PhysicsParameters.AccumulationPeriod = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, CaptureBitPacking
        /// </summary>
        public CaptureBitPackingEnum CaptureBitPacking
        {
            get { return PhysicsParameters.CaptureBitPacking; }
            set { PhysicsParameters.CaptureBitPacking = value; }
        }

        /// <summary>
        /// Pass-through to the parameters' marshalling object. The constructor sets it to a new
        /// instance, and ToString does not write it.
        /// </summary>
        public DataMarshallingObject DataMarshallingObject
        {
            get { return PhysicsParameters.DataMarshallingObject; }
            set { PhysicsParameters.DataMarshallingObject = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, HardbopControl
        /// </summary>
        [Category("Hardbop")]
        public FeldsparHardbopControl HardbopControl
        {
            get { return PhysicsParameters.HardbopControl; }
            set { PhysicsParameters.HardbopControl = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateGlitchMaskHigh
        /// </summary>
        public double GateGlitchMaskHigh
        {
            get { return PhysicsParameters.GateGlitchMaskHigh; }
            set { PhysicsParameters.GateGlitchMaskHigh = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, GateGlitchMaskLow
        /// </summary>
        public double GateGlitchMaskLow
        {
            get { return PhysicsParameters.GateGlitchMaskLow; }
            set { PhysicsParameters.GateGlitchMaskLow = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, UseRFPreselector
        /// </summary>
        [Category("RF Preselector")]
        public bool UseRFPreselector
        {
            get { return PhysicsParameters.UseRFPreselector; }
            set { PhysicsParameters.UseRFPreselector = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RFPresel_BandLock
        /// </summary>
        [Category("RF Preselector")]
        public RFPresel_BandLockEnum RFPresel_BandLock
        {
            get { return PhysicsParameters.RFPresel_BandLock; }
            set { PhysicsParameters.RFPresel_BandLock = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RFPresel_CalPath
        /// </summary>
        [Category("RF Preselector")]
        public RFPresel_CalPathEnum RFPresel_CalPath
        {
            get { return PhysicsParameters.RFPresel_CalPath; }
            set { PhysicsParameters.RFPresel_CalPath = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RFPresel_FilterTuningFrequency
        /// </summary>
        [Category("RF Preselector")]
        public double RFPresel_FilterTuningFrequency
        {
            get { return PhysicsParameters.RFPresel_FilterTuningFrequency; }
            set { PhysicsParameters.RFPresel_FilterTuningFrequency = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RFPresel_DDSFrequency
        /// </summary>
        [System.ComponentModel.Category("RF Preselector")]
        public double RFPresel_DDSFrequency
        {
            get { return PhysicsParameters.RFPresel_DDSFrequency; }
            set { PhysicsParameters.RFPresel_DDSFrequency = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, MixerSetup
        /// </summary>
        [Category("ExternalMixing")]
        public MixerSetup MixerSetup
        {
            // A reference to the parameters' MixerSetup. Changes made through the returned object
            // affect the stored settings.
            get { return PhysicsParameters.MixerSetup; }
            set { PhysicsParameters.MixerSetup = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, UseExternalSwitchBox
        /// </summary>
        [Category("ExternalSwitchBox")]
        public bool UseExternalSwitchBox
        {
            get { return PhysicsParameters.UseExternalSwitchBox; }
            set { PhysicsParameters.UseExternalSwitchBox = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExternalRxInSwitch
        /// </summary>
        [Category("ExternalSwitchBox")]
        public PelraRel.Physics.ExternalSignalInput ExternalRxInSwitch
        {
            get { return PhysicsParameters.ExternalRxInSwitch; }
            set { PhysicsParameters.ExternalRxInSwitch = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExternalRxPreampOn
        /// </summary>
        [Category("ExternalSwitchBox")]
        public bool ExternalRxPreampOn
        {
            get { return PhysicsParameters.ExternalRxPreampOn; }
            set { PhysicsParameters.ExternalRxPreampOn = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExtAmpCorIDs
        /// </summary>
        [System.ComponentModel.Category("ExternalAmpCor")]
        public string[] ExtAmpCorIDs
        {
            get { return PhysicsParameters.ExtAmpCorIDs; }
            set { PhysicsParameters.ExtAmpCorIDs = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExtendIfFlatness
        /// </summary>
        public bool ExtendIfFlatness
        {
            get { return PhysicsParameters.ExtendIfFlatness; }
            set { PhysicsParameters.ExtendIfFlatness = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SyncRoute
        /// </summary>
        public SyncConfig SyncRoute
        {
            get { return PhysicsParameters.SyncRoute; }
            set { PhysicsParameters.SyncRoute = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FrequencyMaskTriggerSetup
        /// </summary>
        public FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            // Null is the default. It is written as an empty value but read back as a new, default
            // setup object.
            get { return PhysicsParameters.FrequencyMaskTriggerSetup; }
            set { PhysicsParameters.FrequencyMaskTriggerSetup = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, VarPreampGain
        /// </summary>
        public double VarPreampGain
        {
            get { return PhysicsParameters.VarPreampGain; }
            set { PhysicsParameters.VarPreampGain = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FeElectAttenuation
        /// </summary>
        public double FeElectAttenuation
        {
            get { return PhysicsParameters.FeElectAttenuation; }
            set { PhysicsParameters.FeElectAttenuation = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AutoFeGainMode
        /// </summary>
        public bool AutoFeGainMode
        {
            get { return PhysicsParameters.AutoFeGainMode; }
            set { PhysicsParameters.AutoFeGainMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AutoFeGain
        /// </summary>
        public double AutoFeGain
        {
            get { return PhysicsParameters.AutoFeGain; }
            set { PhysicsParameters.AutoFeGain = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExternalRxPreampLevel
        /// </summary>
        [Category("ExternalSwitchBox")]
        public ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get { return PhysicsParameters.ExternalRxPreampLevel; }
            set { PhysicsParameters.ExternalRxPreampLevel = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, CustomUserPortEnabled
        /// </summary>
        [Category("RF Presel IOB")]
        public bool CustomUserPortEnabled
        {
            get { return PhysicsParameters.CustomUserPortEnabled; }
            set { PhysicsParameters.CustomUserPortEnabled = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, IOBCustomOutput
        /// </summary>
        [Category("RF Presel IOB")]
        public int IOBCustomOutput
        {
            get { return PhysicsParameters.IOBCustomOutput; }
            set { PhysicsParameters.IOBCustomOutput = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DiagnosticMode
        /// </summary>
        [Category("RF Presel IOB")]
        public bool DiagnosticMode
        {
            get { return PhysicsParameters.DiagnosticMode; }
            set { PhysicsParameters.DiagnosticMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Transceiver1Mode
        /// </summary>
        [Category("RF Presel IOB")]
        public LISNTransceiverMode Transceiver1Mode
        {
            get { return PhysicsParameters.Transceiver1Mode; }
            set { PhysicsParameters.Transceiver1Mode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Transceiver2Mode
        /// </summary>
        [Category("RF Presel IOB")]
        public LISNTransceiverMode Transceiver2Mode
        {
            get { return PhysicsParameters.Transceiver2Mode; }
            set { PhysicsParameters.Transceiver2Mode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, UserPort1Direction
        /// </summary>
        [Category("RF Presel IOB")]
        public LISNUserPortDirection UserPort1Direction
        {
            get { return PhysicsParameters.UserPort1Direction; }
            set { PhysicsParameters.UserPort1Direction = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, UserPort2Direction
        /// </summary>
        [Category("RF Presel IOB")]
        public LISNUserPortDirection UserPort2Direction
        {
            get { return PhysicsParameters.UserPort2Direction; }
            set { PhysicsParameters.UserPort2Direction = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, LISNType
        /// </summary>
        [Category("RF Presel IOB")]
        public LISNType LISNType
        {
            get { return PhysicsParameters.LISNType; }
            set { PhysicsParameters.LISNType = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, UserPortLine
        /// </summary>
        [Category("RF Presel IOB")]
        public UserPortLine UserPortLine
        {
            get { return PhysicsParameters.UserPortLine; }
            set { PhysicsParameters.UserPortLine = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ProtectiveEarthMode
        /// </summary>
        [Category("RF Presel IOB")]
        public LISNPEarth ProtectiveEarthMode
        {
            get { return PhysicsParameters.ProtectiveEarthMode; }
            set { PhysicsParameters.ProtectiveEarthMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, HighPassFilterMode
        /// </summary>
        [Category("RF Presel IOB")]
        public bool HighPassFilterMode
        {
            get { return PhysicsParameters.HighPassFilterMode; }
            set { PhysicsParameters.HighPassFilterMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FrontEndSetup
        /// </summary>
        [Category("Front End Ranging")]
        public IFrontEndSetup FrontEndSetup
        {
            // Null is allowed and is written as "FrontEndSetup=". A null setting is then passed to
            // IFrontEndSetup.Parse as an empty string when read back.
            get { return PhysicsParameters.FrontEndSetup; }
            set { PhysicsParameters.FrontEndSetup = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SignalPathOptimization
        /// </summary>
        public SignalPathOptimizationMode SignalPathOptimization
        {
            get { return PhysicsParameters.SignalPathOptimization; }
            set { PhysicsParameters.SignalPathOptimization = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Trigger3Output
        /// </summary>
        public PelraRel.Physics.TriggerOutType Trigger3Output
        {
            get { return PhysicsParameters.Trigger3Output; }
            set { PhysicsParameters.Trigger3Output = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Trigger3OutputPolarity
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity Trigger3OutputPolarity
        {
            get { return PhysicsParameters.Trigger3OutputPolarity; }
            set { PhysicsParameters.Trigger3OutputPolarity = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Trigger4Output
        /// </summary>
        public PelraRel.Physics.TriggerOutType Trigger4Output
        {
            get { return PhysicsParameters.Trigger4Output; }
            set { PhysicsParameters.Trigger4Output = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, Trigger4OutputPolarity
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity Trigger4OutputPolarity
        {
            get { return PhysicsParameters.Trigger4OutputPolarity; }
            set { PhysicsParameters.Trigger4OutputPolarity = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SyncRouteConnectedModules
        /// </summary>
        public int[] SyncRouteConnectedModules
        {
            get { return PhysicsParameters.SyncRouteConnectedModules; }
            set { PhysicsParameters.SyncRouteConnectedModules = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerTimeQualificationCriterion
        /// </summary>
        public TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            get { return PhysicsParameters.TriggerTimeQualificationCriterion; }
            set { PhysicsParameters.TriggerTimeQualificationCriterion = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerTimeQualifyDuration1
        /// </summary>
        public double TriggerTimeQualifyDuration1
        {
            get { return PhysicsParameters.TriggerTimeQualifyDuration1; }
            set { PhysicsParameters.TriggerTimeQualifyDuration1 = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TriggerTimeQualifyDuration2
        /// </summary>
        public double TriggerTimeQualifyDuration2
        {
            get { return PhysicsParameters.TriggerTimeQualifyDuration2; }
            set { PhysicsParameters.TriggerTimeQualifyDuration2 = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ChannelFilterMode
        /// </summary>
        public ChannelFilterTapMode ChannelFilterMode
        {
            get { return PhysicsParameters.ChannelFilterMode; }
            set { PhysicsParameters.ChannelFilterMode = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, IFGainOffset
        /// </summary>
        public int IFGainOffset
        {
            get { return PhysicsParameters.IFGainOffset; }
            set { PhysicsParameters.IFGainOffset = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, PxiTriggerOutputIndex
        /// </summary>
        public int PxiTriggerOutputIndex
        {
            get { return PhysicsParameters.PxiTriggerOutputIndex; }
            set { PhysicsParameters.PxiTriggerOutputIndex = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, PxiTriggerOutput
        /// </summary>
        public PelraRel.Physics.TriggerOutType PxiTriggerOutput
        {
            get { return PhysicsParameters.PxiTriggerOutput; }
            set { PhysicsParameters.PxiTriggerOutput = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, PxiTriggerOutputPolarity
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get { return PhysicsParameters.PxiTriggerOutputPolarity; }
            set { PhysicsParameters.PxiTriggerOutputPolarity = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentedCapture
        /// </summary>
        [Category("Segmented Capture")]
        public bool SegmentedCapture
        {
            get { return PhysicsParameters.SegmentedCapture; }
            set { PhysicsParameters.SegmentedCapture = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentCount
        /// </summary>
        [Category("Segmented Capture")]
        public int SegmentCount
        {
            get { return PhysicsParameters.SegmentCount; }
            set { PhysicsParameters.SegmentCount = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentPreTrigger
        /// </summary>
        [Category("Segmented Capture")]
        public double SegmentPreTrigger
        {
            get { return PhysicsParameters.SegmentPreTrigger; }
            set { PhysicsParameters.SegmentPreTrigger = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentPreTriggerPoints
        /// </summary>
        [Category("Segmented Capture")]
        public int SegmentPreTriggerPoints
        {
            get { return PhysicsParameters.SegmentPreTriggerPoints; }
            set { PhysicsParameters.SegmentPreTriggerPoints = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentPostTrigger
        /// </summary>
        [Category("Segmented Capture")]
        public double SegmentPostTrigger
        {
            get { return PhysicsParameters.SegmentPostTrigger; }
            set { PhysicsParameters.SegmentPostTrigger = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentPostTriggerPoints
        /// </summary>
        [Category("Segmented Capture")]
        public int SegmentPostTriggerPoints
        {
            get { return PhysicsParameters.SegmentPostTriggerPoints; }
            set { PhysicsParameters.SegmentPostTriggerPoints = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FixedSegmentLength
        /// </summary>
        [Category("Segmented Capture")]
        public bool FixedSegmentLength
        {
            get { return PhysicsParameters.FixedSegmentLength; }
            set { PhysicsParameters.FixedSegmentLength = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, FastSegmentRearm
        /// </summary>
        [Category("Segmented Capture")]
        public bool FastSegmentRearm
        {
            get { return PhysicsParameters.FastSegmentRearm; }
            set { PhysicsParameters.FastSegmentRearm = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentTrigger
        /// </summary>
        [Category("Segmented Capture")]
        public TriggerSource SegmentTrigger
        {
            get { return PhysicsParameters.SegmentTrigger; }
            set { PhysicsParameters.SegmentTrigger = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentTriggerLevel
        /// </summary>
        [Category("Segmented Capture")]
        public double SegmentTriggerLevel
        {
            get { return PhysicsParameters.SegmentTriggerLevel; }
            set { PhysicsParameters.SegmentTriggerLevel = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentTriggerSlope
        /// </summary>
        [Category("Segmented Capture")]
        public TriggerSlope SegmentTriggerSlope
        {
            get { return PhysicsParameters.SegmentTriggerSlope; }
            set { PhysicsParameters.SegmentTriggerSlope = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentLength
        /// </summary>
        [Category("Segmented Capture")]
        public double SegmentLength
        {
            get { return PhysicsParameters.SegmentLength; }
            set { PhysicsParameters.SegmentLength = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentLengthPoints
        /// </summary>
        [Category("Segmented Capture")]
        public int SegmentLengthPoints
        {
            get { return PhysicsParameters.SegmentLengthPoints; }
            set { PhysicsParameters.SegmentLengthPoints = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ImageProtect
        /// </summary>
        public ImageProtectMode ImageProtect
        {
            get { return PhysicsParameters.ImageProtect; }
            set { PhysicsParameters.ImageProtect = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SecondInputAttenuation
        /// </summary>
        public double SecondInputAttenuation
        {
            get { return PhysicsParameters.SecondInputAttenuation; }
            set { PhysicsParameters.SecondInputAttenuation = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SyncRouteGroup
        /// </summary>
        public SyncRouteGroup SyncRouteGroup
        {
            get { return PhysicsParameters.SyncRouteGroup; }
            set { PhysicsParameters.SyncRouteGroup = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, LoDithering
        /// </summary>
        public bool LoDithering
        {
            get { return PhysicsParameters.LoDithering; }
            set { PhysicsParameters.LoDithering = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ImageShiftType
        /// </summary>
        [Category("ImageProtection")]
        public ImageShiftFrequency ImageShiftType
        {
            get { return PhysicsParameters.ImageShiftType; }
            set { PhysicsParameters.ImageShiftType = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ImageShiftCustom
        /// </summary>
        [Category("ImageProtection")]
        public double ImageShiftCustom
        {
            get { return PhysicsParameters.ImageShiftCustom; }
            set { PhysicsParameters.ImageShiftCustom = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentTimeout
        /// </summary>
        [Category("Segmented Capture")]
        public double SegmentTimeout
        {
            get { return PhysicsParameters.SegmentTimeout; }
            set { PhysicsParameters.SegmentTimeout = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SoftwareFilterSelect
        /// </summary>
        public SoftwareFirFilterType SoftwareFilterSelect
        {
            get { return PhysicsParameters.SoftwareFilterSelect; }
            set { PhysicsParameters.SoftwareFilterSelect = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, TRPortPathSelect
        /// </summary>
        public TRPortPathSelection TRPortPathSelect
        {
            get { return PhysicsParameters.TRPortPathSelect; }
            set { PhysicsParameters.TRPortPathSelect = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, DodgeSpurs
        /// </summary>
        public bool DodgeSpurs
        {
            get { return PhysicsParameters.DodgeSpurs; }
            set { PhysicsParameters.DodgeSpurs = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, SegmentTriggerHysteresis
        /// </summary>
        [Category("Segmented Capture")]
        public double SegmentTriggerHysteresis
        {
            get { return PhysicsParameters.SegmentTriggerHysteresis; }
            set { PhysicsParameters.SegmentTriggerHysteresis = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, RFPresel_Filter_Selection
        /// </summary>
        [Category("RF Preselector")]
        public RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get { return PhysicsParameters.RFPresel_Filter_Selection; }
            set { PhysicsParameters.RFPresel_Filter_Selection = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, AcquisitionPoints64
        /// </summary>
        public long AcquisitionPoints64
        {
            get { return PhysicsParameters.AcquisitionPoints64; }
            set { PhysicsParameters.AcquisitionPoints64 = value; }
        }

        /// <summary>
        /// Pass-through to the parameters. The constructor does not set this one.
        /// </summary>
        public bool UsePortInSharedMemoryMap
        {
            get { return PhysicsParameters.UsePortInSharedMemoryMap; }
            set { PhysicsParameters.UsePortInSharedMemoryMap = value; }
        }

        /// <summary>
        /// Provides read/write access to EMCTimeDomain physics parameter, ExternalCombCalibrationCorrections
        /// </summary>
        [Category("ExternalCombCalibration")]
        [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
        public Guid[] ExternalCombCalibrationCorrections
        {
            get { return PhysicsParameters.ExternalCombCalibrationCorrections; }
            set { PhysicsParameters.ExternalCombCalibrationCorrections = value; }
        }

        #region Events

        /// <summary>
        /// Provides client's event support for EMCTimeDomain event, WaitingToArmTrigger
        /// </summary>
        public event PelraRel.Physics.WaitingToArmTriggerEventHandler WaitingToArmTrigger
        {
            // The add and remove accessors lock m_eventLock so that subscriptions from several
            // threads reach the algorithm one at a time. If the algorithm does not implement
            // IEMCTimeDomainEventsAlgorithm, the handler is dropped without any error.
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    IEMCTimeDomainEventsAlgorithm algPlus = m_algorithm as IEMCTimeDomainEventsAlgorithm;

                    if (algPlus != null)
                    {
                        // The handler is registered against this request's parameters Guid, so the
                        // algorithm can tell which client a raised event belongs to.
                        algPlus.AddWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    IEMCTimeDomainEventsAlgorithm algPlus = m_algorithm as IEMCTimeDomainEventsAlgorithm;

                    if (algPlus != null)
                    {
                        // Removal uses the same Guid as the add. A handler added while the algorithm
                        // lacked the events interface was never stored, so removing it has no effect.
                        algPlus.RemoveWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Provides client's event support for EMCTimeDomain event, WaitForTrigger
        /// </summary>
        public event PelraRel.Physics.WaitForTriggerEventHandler WaitForTrigger
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    IEMCTimeDomainEventsAlgorithm algPlus = m_algorithm as IEMCTimeDomainEventsAlgorithm;

                    if (algPlus != null)
                    {
                        algPlus.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    IEMCTimeDomainEventsAlgorithm algPlus = m_algorithm as IEMCTimeDomainEventsAlgorithm;

                    if (algPlus != null)
                    {
                        algPlus.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Provides client's event support for EMCTimeDomain event, Triggered
        /// </summary>
        public event EventHandler Triggered
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    IEMCTimeDomainEventsAlgorithm algPlus = m_algorithm as IEMCTimeDomainEventsAlgorithm;

                    if (algPlus != null)
                    {
                        algPlus.AddTriggeredEventHandler(value, PhysicsParameters.Guid);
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
                    IEMCTimeDomainEventsAlgorithm algPlus = m_algorithm as IEMCTimeDomainEventsAlgorithm;

                    if (algPlus != null)
                    {
                        algPlus.RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Provides client's event support for EMCTimeDomain event, Complete
        /// </summary>
        public event CompleteEventHandler Complete
        {
            // Completion subscriptions go to the algorithm's per-Guid handler list, as the trigger
            // events do.
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    IEMCTimeDomainEventsAlgorithm algPlus = m_algorithm as IEMCTimeDomainEventsAlgorithm;

                    if (algPlus != null)
                    {
                        algPlus.AddCompleteEventHandler(value, PhysicsParameters.Guid);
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
                    IEMCTimeDomainEventsAlgorithm algPlus = m_algorithm as IEMCTimeDomainEventsAlgorithm;

                    if (algPlus != null)
                    {
                        algPlus.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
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
        /// Provides read/write access to EMCTimeDomain physics parameter, NumIterations
        /// </summary>
        [Category("TimeDomain")]
        public int NumIterations
        {
            get { return PhysicsParameters.NumIterations; }
            set { PhysicsParameters.NumIterations = value; }
        }

        /// <summary>
        /// Writes one "Name=value" line per setting, so ParsePropertyFromString can restore each
        /// one by name. Numbers, booleans and enums use their default ToString forms.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // Enum values are written by name, and Enum.Parse reads them back by name.
            sb.AppendLine("ADCDirect=" + ADCDirect.ToString());
            sb.AppendLine("ADCDither=" + ADCDither.ToString());
            sb.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
            sb.AppendLine("AcquisitionTime=" + AcquisitionTime.ToString());
            sb.AppendLine("AutoAttenuator=" + AutoAttenuator.ToString());
            sb.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
            sb.AppendLine("DataFormat=" + DataFormat.ToString());
            // A null string is written as an empty value and read back as null. An empty string is
            // also read back as null, so the default CaptureName of "" comes back null.
            if(DataSourceLocation == null) {
               sb.AppendLine("DataSourceLocation=");
            } else {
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
            // A null array is written as "HWAccListIQConfig=" with nothing after the equals sign.
            // An empty array produces the same text, so both are read back as null.
            if(HWAccListIQConfig == null) {
               sb.AppendLine("HWAccListIQConfig=");
            } else {
               sb.Append("HWAccListIQConfig=");
               for(int i_HWAccListIQConfig = 0; i_HWAccListIQConfig < HWAccListIQConfig.Length; ++i_HWAccListIQConfig) {
                  // Elements are joined with commas using each element's own string form. A null
                  // element leaves an empty slot between commas, which is read back as a null
                  // element.
                  sb.Append((i_HWAccListIQConfig > 0 ? "," : "") + HWAccListIQConfig[i_HWAccListIQConfig]);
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
            if(ChannelFilterTaps == null) {
               sb.AppendLine("ChannelFilterTaps=");
            } else {
               sb.Append("ChannelFilterTaps=");
               for(int i_ChannelFilterTaps = 0; i_ChannelFilterTaps < ChannelFilterTaps.Length; ++i_ChannelFilterTaps) {
                  sb.Append((i_ChannelFilterTaps > 0 ? "," : "") + ChannelFilterTaps[i_ChannelFilterTaps].ToString(System.Globalization.CultureInfo.InvariantCulture));
               }
               sb.AppendLine("");
            }
            sb.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString());
            sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            sb.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
            sb.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
            sb.AppendLine("SetupOnly=" + SetupOnly.ToString());
            sb.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay.ToString());
            sb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
            sb.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
            sb.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
            sb.AppendLine("CaptureID=" + CaptureID.ToString());
            if(CaptureName == null) {
               sb.AppendLine("CaptureName=");
            } else {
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
            if(MixerSetup == null) {
               sb.AppendLine("MixerSetup=");
            } else {
               // Nested setups are written on a single line. Within them '=' becomes '&', line
               // breaks become '|' and ',' becomes '%', so the nested text cannot be confused with
               // this file's line and comma separators. For example "A=1,2" + newline + "B=x" is
               // written as "A&1%2|B&x".
               sb.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
            sb.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
            sb.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn.ToString());
            if(ExtAmpCorIDs == null) {
               sb.AppendLine("ExtAmpCorIDs=");
            } else {
               sb.Append("ExtAmpCorIDs=");
               for(int i_ExtAmpCorIDs = 0; i_ExtAmpCorIDs < ExtAmpCorIDs.Length; ++i_ExtAmpCorIDs) {
                  sb.Append((i_ExtAmpCorIDs > 0 ? "," : "") + ExtAmpCorIDs[i_ExtAmpCorIDs]);
               }
               sb.AppendLine("");
            }
            sb.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness.ToString());
            sb.AppendLine("SyncRoute=" + SyncRoute.ToString());
            if(FrequencyMaskTriggerSetup == null) {
               sb.AppendLine("FrequencyMaskTriggerSetup=");
            } else {
               // Uses the same escaping as MixerSetup. The FrequencyMaskTriggerSetup branch of
               // ParsePropertyFromString reverses it.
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
            if(FrontEndSetup == null) {
               sb.AppendLine("FrontEndSetup=");
            } else {
               // Uses the same escaping as MixerSetup. The text is read back by
               // IFrontEndSetup.Parse.
               sb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("SignalPathOptimization=" + SignalPathOptimization.ToString());
            sb.AppendLine("Trigger3Output=" + Trigger3Output.ToString());
            sb.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity.ToString());
            sb.AppendLine("Trigger4Output=" + Trigger4Output.ToString());
            sb.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity.ToString());
            if(SyncRouteConnectedModules == null) {
               sb.AppendLine("SyncRouteConnectedModules=");
            } else {
               sb.Append("SyncRouteConnectedModules=");
               for(int i_SyncRouteConnectedModules = 0; i_SyncRouteConnectedModules < SyncRouteConnectedModules.Length; ++i_SyncRouteConnectedModules) {
                  sb.Append((i_SyncRouteConnectedModules > 0 ? "," : "") + SyncRouteConnectedModules[i_SyncRouteConnectedModules]);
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
            // This setting is written and parsed here, but the constructor does not set it.
            sb.AppendLine("UsePortInSharedMemoryMap=" + UsePortInSharedMemoryMap.ToString());
            if(ExternalCombCalibrationCorrections == null) {
               sb.AppendLine("ExternalCombCalibrationCorrections=");
            } else {
               sb.Append("ExternalCombCalibrationCorrections=");
               for(int i_ExternalCombCalibrationCorrections = 0; i_ExternalCombCalibrationCorrections < ExternalCombCalibrationCorrections.Length; ++i_ExternalCombCalibrationCorrections) {
                  sb.Append((i_ExternalCombCalibrationCorrections > 0 ? "," : "") + ExternalCombCalibrationCorrections[i_ExternalCombCalibrationCorrections]);
               }
               sb.AppendLine("");
            }
            // NumIterations is written last, and nothing depends on the order of the lines.
            sb.AppendLine("NumIterations=" + NumIterations.ToString());
            return sb.ToString();
         }

         /// <summary>
         /// Reads back one "Name=value" pair written by ToString. Names must match exactly and are
         /// case-sensitive. Any name not listed here goes to the base class. A value that does not
         /// parse throws from the Parse call, and the property keeps its previous value.
         /// </summary>
         public override void ParsePropertyFromString(string name, string val)
         {
            if(string.Compare(name, "ADCDirect") == 0) {
               ADCDirect = bool.Parse(val);
            } else if(string.Compare(name, "ADCDither") == 0) {
               ADCDither = (PelraRel.Physics.ADCDitherMode)Enum.Parse(typeof(PelraRel.Physics.ADCDitherMode), val);
            } else if(string.Compare(name, "AcquisitionPoints") == 0) {
               AcquisitionPoints = int.Parse(val);
            } else if(string.Compare(name, "AcquisitionTime") == 0) {
               AcquisitionTime = double.Parse(val);
            } else if(string.Compare(name, "AutoAttenuator") == 0) {
               AutoAttenuator = bool.Parse(val);
            } else if(string.Compare(name, "CenterFrequency") == 0) {
               CenterFrequency = double.Parse(val);
            } else if(string.Compare(name, "DataFormat") == 0) {
               DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.DataFormat), val);
            } else if(string.Compare(name, "DataSourceLocation") == 0) {
               // Empty text is taken as null, which is the counterpart of how ToString writes a
               // null location.
               if(val == null || val.Length == 0) {
                  DataSourceLocation = null;
               } else {
                  DataSourceLocation = val;
               }
            } else if(string.Compare(name, "DataSourceLocationType") == 0) {
               DataSourceLocationType = (PelraRel.Physics.DataSource.LocationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.LocationType), val);
            } else if(string.Compare(name, "DataSourceSimulationType") == 0) {
               DataSourceSimulationType = (PelraRel.Physics.DataSource.SimulationType)Enum.Parse(typeof(PelraRel.Physics.DataSource.SimulationType), val);
            } else if(string.Compare(name, "DCCoupled") == 0) {
               DCCoupled = bool.Parse(val);
            } else if(string.Compare(name, "ElecAttBypass") == 0) {
               ElecAttBypass = bool.Parse(val);
            } else if(string.Compare(name, "ElecAttenuation") == 0) {
               ElecAttenuation = double.Parse(val);
            } else if(string.Compare(name, "ExternalAtten") == 0) {
               ExternalAtten = double.Parse(val);
            } else if(string.Compare(name, "FilterShape") == 0) {
               FilterShape = (PelraRel.Physics.RBWType)Enum.Parse(typeof(PelraRel.Physics.RBWType), val);
            } else if(string.Compare(name, "FrameTrigOffsetOnce") == 0) {
               FrameTrigOffsetOnce = double.Parse(val);
            } else if(string.Compare(name, "FrameTriggerPeriod") == 0) {
               FrameTriggerPeriod = double.Parse(val);
            } else if(string.Compare(name, "FrameTriggerSync") == 0) {
               FrameTriggerSync = (PelraRel.Physics.PeriodTrigSyncSource)Enum.Parse(typeof(PelraRel.Physics.PeriodTrigSyncSource), val);
            } else if(string.Compare(name, "IFBW") == 0) {
               IFBW = double.Parse(val);
            } else if(string.Compare(name, "IFMixACPFilter") == 0) {
               IFMixACPFilter = bool.Parse(val);
            } else if(string.Compare(name, "IFWideMax") == 0) {
               IFWideMax = bool.Parse(val);
            } else if(string.Compare(name, "IFGain") == 0) {
               IFGain = double.Parse(val);
            } else if(string.Compare(name, "IFType") == 0) {
               IFType = (PelraRel.Physics.IFTypes)Enum.Parse(typeof(PelraRel.Physics.IFTypes), val);
            } else if(string.Compare(name, "LOMode") == 0) {
               LOMode = (PelraRel.Physics.LOMode)Enum.Parse(typeof(PelraRel.Physics.LOMode), val);
            } else if(string.Compare(name, "MechAttenuation") == 0) {
               MechAttenuation = double.Parse(val);
            } else if(string.Compare(name, "PreFilterBW") == 0) {
               PreFilterBW = double.Parse(val);
            } else if(string.Compare(name, "PreFilterEnable") == 0) {
               PreFilterEnable = (PelraRel.SAPhysics.IQPairs.PreFilterEnable)Enum.Parse(typeof(PelraRel.SAPhysics.IQPairs.PreFilterEnable), val);
            } else if(string.Compare(name, "PreAmpMode") == 0) {
               PreAmpMode = (PelraRel.Physics.PreAmpMode)Enum.Parse(typeof(PelraRel.Physics.PreAmpMode), val);
            } else if(string.Compare(name, "PreSelectorOffset") == 0) {
               PreSelectorOffset = double.Parse(val);
            } else if(string.Compare(name, "RecycleData") == 0) {
               RecycleData = (PelraRel.Physics.OffLowMedHigh)Enum.Parse(typeof(PelraRel.Physics.OffLowMedHigh), val);
            } else if(string.Compare(name, "RFGain") == 0) {
               RFGain = double.Parse(val);
            } else if(string.Compare(name, "SampleTime") == 0) {
               SampleTime = double.Parse(val);
            } else if(string.Compare(name, "SignalInput") == 0) {
               SignalInput = (PelraRel.Physics.SignalInput)Enum.Parse(typeof(PelraRel.Physics.SignalInput), val);
            } else if(string.Compare(name, "TimeCorrections") == 0) {
               TimeCorrections = (PelraRel.Physics.OnOff)Enum.Parse(typeof(PelraRel.Physics.OnOff), val);
            } else if(string.Compare(name, "TriggerDelay") == 0) {
               TriggerDelay = double.Parse(val);
            } else if(string.Compare(name, "TriggerDelayPoints") == 0) {
               TriggerDelayPoints = int.Parse(val);
            } else if(string.Compare(name, "TriggerGlitchMaskHigh") == 0) {
               TriggerGlitchMaskHigh = double.Parse(val);
            } else if(string.Compare(name, "TriggerGlitchMaskLow") == 0) {
               TriggerGlitchMaskLow = double.Parse(val);
            } else if(string.Compare(name, "TriggerHoldoff") == 0) {
               TriggerHoldoff = double.Parse(val);
            } else if(string.Compare(name, "TriggerLevel") == 0) {
               TriggerLevel = double.Parse(val);
            } else if(string.Compare(name, "TriggerSlope") == 0) {
               TriggerSlope = (PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val);
            } else if(string.Compare(name, "TriggerSource") == 0) {
               TriggerSource = (PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val);
            } else if(string.Compare(name, "TriggerTimeout") == 0) {
               TriggerTimeout = double.Parse(val);
            } else if(string.Compare(name, "Trigger1Output") == 0) {
               Trigger1Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            } else if(string.Compare(name, "Trigger1OutputPolarity") == 0) {
               Trigger1OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            } else if(string.Compare(name, "Trigger2Output") == 0) {
               Trigger2Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            } else if(string.Compare(name, "Trigger2OutputPolarity") == 0) {
               Trigger2OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            } else if(string.Compare(name, "UsePreSelector") == 0) {
               UsePreSelector = bool.Parse(val);
            } else if(string.Compare(name, "VideoDecimation") == 0) {
               VideoDecimation = int.Parse(val);
            } else if(string.Compare(name, "VideoDecimationMode") == 0) {
               VideoDecimationMode = (PelraRel.Physics.AutoManual)Enum.Parse(typeof(PelraRel.Physics.AutoManual), val);
            } else if(string.Compare(name, "FrequencyReferenceSource") == 0) {
               FrequencyReferenceSource = (PelraRel.Physics.FrequencyReferenceType)Enum.Parse(typeof(PelraRel.Physics.FrequencyReferenceType), val);
            } else if(string.Compare(name, "ExternalReferenceFrequency") == 0) {
               ExternalReferenceFrequency = double.Parse(val);
            } else if(string.Compare(name, "IQAccuracyMode") == 0) {
               IQAccuracyMode = bool.Parse(val);
            } else if(string.Compare(name, "FFTSize") == 0) {
               FFTSize = int.Parse(val);
            } else if(string.Compare(name, "RBW") == 0) {
               RBW = double.Parse(val);
            } else if(string.Compare(name, "PercentOverlap") == 0) {
               PercentOverlap = double.Parse(val);
            } else if(string.Compare(name, "NumberOfBinsPerRBW") == 0) {
               NumberOfBinsPerRBW = int.Parse(val);
            } else if(string.Compare(name, "DetectorMode1") == 0) {
               DetectorMode1 = (PelraRel.Physics.EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val);
            } else if(string.Compare(name, "DetectorMode2") == 0) {
               DetectorMode2 = (PelraRel.Physics.EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val);
            } else if(string.Compare(name, "DetectorMode3") == 0) {
               DetectorMode3 = (PelraRel.Physics.EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val);
            } else if(string.Compare(name, "DetectorMode4") == 0) {
               DetectorMode4 = (PelraRel.Physics.EMIDetector)Enum.Parse(typeof(PelraRel.Physics.EMIDetector), val);
            } else if(string.Compare(name, "NumDetectors") == 0) {
               NumDetectors = int.Parse(val);
            } else if(string.Compare(name, "DwellTime") == 0) {
               DwellTime = double.Parse(val);
            } else if(string.Compare(name, "AvailableIFBW") == 0) {
               AvailableIFBW = double.Parse(val);
            } else if(string.Compare(name, "NoiseCorrectionOn") == 0) {
               NoiseCorrectionOn = bool.Parse(val);
            } else if(string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0) {
               FrameTrigSyncGlitchMaskHigh = double.Parse(val);
            } else if(string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0) {
               FrameTrigSyncGlitchMaskLow = double.Parse(val);
            } else if(string.Compare(name, "HWAccListIQConfig") == 0) {
               // Blank or whitespace-only text means null, matching what ToString writes for a
               // null or empty array. val must not be null here, because Trim is called on it.
               if(val.Trim() == string.Empty) {
                  HWAccListIQConfig = null;
               } else {
                  var values_HWAccListIQConfig = val.Split(new char[] {','});
                  // The existing array is reused when its length matches the number of
                  // comma-separated items, and replaced otherwise. Either way every slot is
                  // overwritten in the loop below.
                  if(HWAccListIQConfig == null || HWAccListIQConfig.Length != values_HWAccListIQConfig.Length) {
                     HWAccListIQConfig = new PelraRel.Physics.HWAccListIQInfo[values_HWAccListIQConfig.Length];
                  }
                  for(int i_HWAccListIQConfig = 0; i_HWAccListIQConfig < HWAccListIQConfig.Length; ++i_HWAccListIQConfig) {
                     // An empty item between commas stands for a null element, so nulls survive
                     // the round trip.
                     if(values_HWAccListIQConfig[i_HWAccListIQConfig] == null || values_HWAccListIQConfig[i_HWAccListIQConfig].Length == 0) {
                        HWAccListIQConfig[i_HWAccListIQConfig] = null;
                     } else {
                        HWAccListIQConfig[i_HWAccListIQConfig] = new PelraRel.Physics.HWAccListIQInfo();
                        // Each element parses its own text. That text must not contain a comma,
                        // because the comma already separates the elements.
                        HWAccListIQConfig[i_HWAccListIQConfig].Parse(values_HWAccListIQConfig[i_HWAccListIQConfig]);
                     }
                  }
               }
            } else if(string.Compare(name, "GateHoldOffMode") == 0) {
               GateHoldOffMode = (PelraRel.Physics.GateHoldOffMode)Enum.Parse(typeof(PelraRel.Physics.GateHoldOffMode), val);
            } else if(string.Compare(name, "GateHoldOff") == 0) {
               GateHoldOff = double.Parse(val);
            } else if(string.Compare(name, "GateRecoveryMode") == 0) {
               GateRecoveryMode = (PelraRel.Physics.GateRecoveryMode)Enum.Parse(typeof(PelraRel.Physics.GateRecoveryMode), val);
            } else if(string.Compare(name, "GateRecovery") == 0) {
               GateRecovery = double.Parse(val);
            } else if(string.Compare(name, "GateDelay") == 0) {
               GateDelay = double.Parse(val);
            } else if(string.Compare(name, "GateDuration") == 0) {
               GateDuration = double.Parse(val);
            } else if(string.Compare(name, "GateLevel") == 0) {
               GateLevel = double.Parse(val);
            } else if(string.Compare(name, "GateMethod") == 0) {
               GateMethod = (PelraRel.Physics.GateMethod)Enum.Parse(typeof(PelraRel.Physics.GateMethod), val);
            } else if(string.Compare(name, "GateSlope") == 0) {
               GateSlope = (PelraRel.Physics.GateSlope)Enum.Parse(typeof(PelraRel.Physics.GateSlope), val);
            } else if(string.Compare(name, "GateSource") == 0) {
               GateSource = (PelraRel.Physics.GateSource)Enum.Parse(typeof(PelraRel.Physics.GateSource), val);
            } else if(string.Compare(name, "GateType") == 0) {
               GateType = (PelraRel.Physics.GateType)Enum.Parse(typeof(PelraRel.Physics.GateType), val);
            } else if(string.Compare(name, "ChannelFilterAlpha") == 0) {
               ChannelFilterAlpha = double.Parse(val);
            } else if(string.Compare(name, "ChannelFilterBandwidth") == 0) {
               ChannelFilterBandwidth = double.Parse(val);
            } else if(string.Compare(name, "ChannelFilterDelay") == 0) {
               ChannelFilterDelay = double.Parse(val);
            } else if(string.Compare(name, "ChannelFilterTapCount") == 0) {
               ChannelFilterTapCount = int.Parse(val);
            } else if(string.Compare(name, "ChannelFilterShape") == 0) {
               ChannelFilterShape = (PelraRel.Physics.ChannelFilterShapeEnum)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterShapeEnum), val);
            } else if(string.Compare(name, "ChannelFilterTaps") == 0) {
               // Blank text gives a null tap array. The default 256-tap array is written as 256
               // comma-separated values and read back at the same length.
               if(val.Trim() == string.Empty) {
                  ChannelFilterTaps = null;
               } else {
                  var values_ChannelFilterTaps = val.Split(new char[] {','});
                  // The existing array is reused only if the count matches. For example, 256
                  // values read into the default 256-element array overwrite it in place.
                  if(ChannelFilterTaps == null || ChannelFilterTaps.Length != values_ChannelFilterTaps.Length) {
                     ChannelFilterTaps = new double[values_ChannelFilterTaps.Length];
                  }
                  for(int i_ChannelFilterTaps = 0; i_ChannelFilterTaps < ChannelFilterTaps.Length; ++i_ChannelFilterTaps) {
                     // Every item must be a number, because an empty item between commas makes
                     // double.Parse throw.
                     ChannelFilterTaps[i_ChannelFilterTaps] = double.Parse(values_ChannelFilterTaps[i_ChannelFilterTaps], System.Globalization.CultureInfo.InvariantCulture);
                  }
               }
            } else if(string.Compare(name, "ForceFrameTrigSync") == 0) {
               ForceFrameTrigSync = bool.Parse(val);
            } else if(string.Compare(name, "ResourceHandle") == 0) {
               // Guid.Empty is written as all zeros and parses back to the same value.
               ResourceHandle = new System.Guid(val);
            } else if(string.Compare(name, "AuxIFOutType") == 0) {
               AuxIFOutType = (PelraRel.Physics.AuxIFOutType)Enum.Parse(typeof(PelraRel.Physics.AuxIFOutType), val);
            } else if(string.Compare(name, "ArbIFOutFreq") == 0) {
               ArbIFOutFreq = double.Parse(val);
            } else if(string.Compare(name, "SetupOnly") == 0) {
               SetupOnly = bool.Parse(val);
            } else if(string.Compare(name, "EnableAuxTriggerDelay") == 0) {
               EnableAuxTriggerDelay = bool.Parse(val);
            } else if(string.Compare(name, "ExternalReferenceLockBWType") == 0) {
               ExternalReferenceLockBWType = (PelraRel.Physics.ExternalReferenceLockBWType)Enum.Parse(typeof(PelraRel.Physics.ExternalReferenceLockBWType), val);
            } else if(string.Compare(name, "LowBandSwitchBypass") == 0) {
               LowBandSwitchBypass = bool.Parse(val);
            } else if(string.Compare(name, "MechanicalAttenuatorBypass") == 0) {
               MechanicalAttenuatorBypass = bool.Parse(val);
            } else if(string.Compare(name, "CaptureID") == 0) {
               CaptureID = new System.Guid(val);
            } else if(string.Compare(name, "CaptureName") == 0) {
               // Empty text is taken as null, so a CaptureName of "" does not survive the round
               // trip as "".
               if(val == null || val.Length == 0) {
                  CaptureName = null;
               } else {
                  CaptureName = val;
               }
            } else if(string.Compare(name, "DeepCapture") == 0) {
               DeepCapture = bool.Parse(val);
            } else if(string.Compare(name, "ArbitrarySampleRate") == 0) {
               ArbitrarySampleRate = bool.Parse(val);
            } else if(string.Compare(name, "RelativeWBBurstTrigger") == 0) {
               RelativeWBBurstTrigger = bool.Parse(val);
            } else if(string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0) {
               RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);
            } else if(string.Compare(name, "YtfLowNoise") == 0) {
               YtfLowNoise = bool.Parse(val);
            } else if(string.Compare(name, "AccumulationMode") == 0) {
               AccumulationMode = (PelraRel.Physics.AccumulationModeEnum)Enum.Parse(typeof(PelraRel.Physics.AccumulationModeEnum), val);
            } else if(string.Compare(name, "AccumulationCount") == 0) {
               AccumulationCount = int.Parse(val);
            } else if(string.Compare(name, "AccumulationPeriod") == 0) {
               AccumulationPeriod = int.Parse(val);
            } else if(string.Compare(name, "CaptureBitPacking") == 0) {
               CaptureBitPacking = (PelraRel.Physics.CaptureBitPackingEnum)Enum.Parse(typeof(PelraRel.Physics.CaptureBitPackingEnum), val);
            } else if(string.Compare(name, "GateGlitchMaskHigh") == 0) {
               GateGlitchMaskHigh = double.Parse(val);
            } else if(string.Compare(name, "GateGlitchMaskLow") == 0) {
               GateGlitchMaskLow = double.Parse(val);
            } else if(string.Compare(name, "UseRFPreselector") == 0) {
               UseRFPreselector = bool.Parse(val);
            } else if(string.Compare(name, "RFPresel_BandLock") == 0) {
               RFPresel_BandLock = (PelraRel.Physics.RFPresel_BandLockEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_BandLockEnum), val);
            } else if(string.Compare(name, "RFPresel_CalPath") == 0) {
               RFPresel_CalPath = (PelraRel.Physics.RFPresel_CalPathEnum)Enum.Parse(typeof(PelraRel.Physics.RFPresel_CalPathEnum), val);
            } else if(string.Compare(name, "RFPresel_FilterTuningFrequency") == 0) {
               RFPresel_FilterTuningFrequency = double.Parse(val);
            } else if(string.Compare(name, "RFPresel_DDSFrequency") == 0) {
               RFPresel_DDSFrequency = double.Parse(val);
            } else if(string.Compare(name, "MixerSetup") == 0) {
               // The value is passed to MixerSetup.Parse exactly as it was written, with the '&',
               // '|' and '%' escapes still in place.
               MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
            } else if(string.Compare(name, "UseExternalSwitchBox") == 0) {
               UseExternalSwitchBox = bool.Parse(val);
            } else if(string.Compare(name, "ExternalRxInSwitch") == 0) {
               ExternalRxInSwitch = (PelraRel.Physics.ExternalSignalInput)Enum.Parse(typeof(PelraRel.Physics.ExternalSignalInput), val);
            } else if(string.Compare(name, "ExternalRxPreampOn") == 0) {
               ExternalRxPreampOn = bool.Parse(val);
            } else if(string.Compare(name, "ExtAmpCorIDs") == 0) {
               // Blank text gives null. Empty items become null entries, mirroring how ToString
               // writes them.
               if(val.Trim() == string.Empty) {
                  ExtAmpCorIDs = null;
               } else {
                  var values_ExtAmpCorIDs = val.Split(new char[] {','});
                  if(ExtAmpCorIDs == null || ExtAmpCorIDs.Length != values_ExtAmpCorIDs.Length) {
                     ExtAmpCorIDs = new string[values_ExtAmpCorIDs.Length];
                  }
                  for(int i_ExtAmpCorIDs = 0; i_ExtAmpCorIDs < ExtAmpCorIDs.Length; ++i_ExtAmpCorIDs) {
                     if(values_ExtAmpCorIDs[i_ExtAmpCorIDs] == null || values_ExtAmpCorIDs[i_ExtAmpCorIDs].Length == 0) {
                        ExtAmpCorIDs[i_ExtAmpCorIDs] = null;
                     } else {
                        ExtAmpCorIDs[i_ExtAmpCorIDs] = values_ExtAmpCorIDs[i_ExtAmpCorIDs];
                     }
                  }
               }
            } else if(string.Compare(name, "ExtendIfFlatness") == 0) {
               ExtendIfFlatness = bool.Parse(val);
            } else if(string.Compare(name, "SyncRoute") == 0) {
               SyncRoute = (PelraRel.Physics.SyncConfig)Enum.Parse(typeof(PelraRel.Physics.SyncConfig), val);
            } else if(string.Compare(name, "FrequencyMaskTriggerSetup") == 0) {
               // A new FrequencyMaskTriggerSetup is created before any field is read, so fields
               // missing from the text take that type's defaults rather than keeping the earlier
               // values. Text written from a null setup is empty, so it still comes back as a new
               // default object, not null.
               FrequencyMaskTriggerSetup = new PelraRel.SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
               // This undoes the escaping done in ToString. Splitting on '|' gives the nested
               // lines, "&" separates name from value, and '%' is turned back into ','. For
               // example "A&1%2|B&x" becomes A="1,2" and B="x".
               string[] lines = val.Split(new char[] {'|'});
               foreach(string l in lines) {
                  // The name group is greedy, so the split happens at the last '&' in the line. A
                  // line with no '&' does not match and is skipped without error.
                  var r = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                  var m = r.Match(l);
                  if(m.Success) {
                     var n = m.Result(@"${name}");
                     var v = m.Result(@"${value}").Replace("%", ",");
                     FrequencyMaskTriggerSetup.ParsePropertyFromString(n, v);
                  }
               }
            } else if(string.Compare(name, "VarPreampGain") == 0) {
               VarPreampGain = double.Parse(val);
            } else if(string.Compare(name, "FeElectAttenuation") == 0) {
               FeElectAttenuation = double.Parse(val);
            } else if(string.Compare(name, "AutoFeGainMode") == 0) {
               AutoFeGainMode = bool.Parse(val);
            } else if(string.Compare(name, "AutoFeGain") == 0) {
               AutoFeGain = double.Parse(val);
            } else if(string.Compare(name, "ExternalRxPreampLevel") == 0) {
               ExternalRxPreampLevel = (PelraRel.Physics.ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(PelraRel.Physics.ExternalSwitchBoxPreampLevel), val);
            } else if(string.Compare(name, "CustomUserPortEnabled") == 0) {
               CustomUserPortEnabled = bool.Parse(val);
            } else if(string.Compare(name, "IOBCustomOutput") == 0) {
               IOBCustomOutput = int.Parse(val);
            } else if(string.Compare(name, "DiagnosticMode") == 0) {
               DiagnosticMode = bool.Parse(val);
            } else if(string.Compare(name, "Transceiver1Mode") == 0) {
               Transceiver1Mode = (PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val);
            } else if(string.Compare(name, "Transceiver2Mode") == 0) {
               Transceiver2Mode = (PelraRel.Physics.LISNTransceiverMode)Enum.Parse(typeof(PelraRel.Physics.LISNTransceiverMode), val);
            } else if(string.Compare(name, "UserPort1Direction") == 0) {
               UserPort1Direction = (PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection), val);
            } else if(string.Compare(name, "UserPort2Direction") == 0) {
               UserPort2Direction = (PelraRel.Physics.LISNUserPortDirection)Enum.Parse(typeof(PelraRel.Physics.LISNUserPortDirection), val);
            } else if(string.Compare(name, "LISNType") == 0) {
               LISNType = (PelraRel.Physics.LISNType)Enum.Parse(typeof(PelraRel.Physics.LISNType), val);
            } else if(string.Compare(name, "UserPortLine") == 0) {
               UserPortLine = (PelraRel.Physics.UserPortLine)Enum.Parse(typeof(PelraRel.Physics.UserPortLine), val);
            } else if(string.Compare(name, "ProtectiveEarthMode") == 0) {
               ProtectiveEarthMode = (PelraRel.Physics.LISNPEarth)Enum.Parse(typeof(PelraRel.Physics.LISNPEarth), val);
            } else if(string.Compare(name, "HighPassFilterMode") == 0) {
               HighPassFilterMode = bool.Parse(val);
            } else if(string.Compare(name, "FrontEndSetup") == 0) {
               // The value is passed to IFrontEndSetup.Parse exactly as it was written, with the
               // escapes still in place.
               FrontEndSetup = PelraRel.SAPhysics.PowerRanging.IFrontEndSetup.Parse(val);
            } else if(string.Compare(name, "SignalPathOptimization") == 0) {
               SignalPathOptimization = (PelraRel.Physics.SignalPathOptimizationMode)Enum.Parse(typeof(PelraRel.Physics.SignalPathOptimizationMode), val);
            } else if(string.Compare(name, "Trigger3Output") == 0) {
               Trigger3Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            } else if(string.Compare(name, "Trigger3OutputPolarity") == 0) {
               Trigger3OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            } else if(string.Compare(name, "Trigger4Output") == 0) {
               Trigger4Output = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            } else if(string.Compare(name, "Trigger4OutputPolarity") == 0) {
               Trigger4OutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            } else if(string.Compare(name, "SyncRouteConnectedModules") == 0) {
               // Blank text gives null. Every item must parse as an int.
               if(val.Trim() == string.Empty) {
                  SyncRouteConnectedModules = null;
               } else {
                  var values_SyncRouteConnectedModules = val.Split(new char[] {','});
                  if(SyncRouteConnectedModules == null || SyncRouteConnectedModules.Length != values_SyncRouteConnectedModules.Length) {
                     SyncRouteConnectedModules = new int[values_SyncRouteConnectedModules.Length];
                  }
                  for(int i_SyncRouteConnectedModules = 0; i_SyncRouteConnectedModules < SyncRouteConnectedModules.Length; ++i_SyncRouteConnectedModules) {
                     SyncRouteConnectedModules[i_SyncRouteConnectedModules] = int.Parse(values_SyncRouteConnectedModules[i_SyncRouteConnectedModules]);
                  }
               }
            } else if(string.Compare(name, "TriggerTimeQualificationCriterion") == 0) {
               TriggerTimeQualificationCriterion = (PelraRel.Physics.TriggerTimeQualificationCriteria)Enum.Parse(typeof(PelraRel.Physics.TriggerTimeQualificationCriteria), val);
            } else if(string.Compare(name, "TriggerTimeQualifyDuration1") == 0) {
               TriggerTimeQualifyDuration1 = double.Parse(val);
            } else if(string.Compare(name, "TriggerTimeQualifyDuration2") == 0) {
               TriggerTimeQualifyDuration2 = double.Parse(val);
            } else if(string.Compare(name, "ChannelFilterMode") == 0) {
               ChannelFilterMode = (PelraRel.Physics.ChannelFilterTapMode)Enum.Parse(typeof(PelraRel.Physics.ChannelFilterTapMode), val);
            } else if(string.Compare(name, "IFGainOffset") == 0) {
               IFGainOffset = int.Parse(val);
            } else if(string.Compare(name, "PxiTriggerOutputIndex") == 0) {
               PxiTriggerOutputIndex = int.Parse(val);
            } else if(string.Compare(name, "PxiTriggerOutput") == 0) {
               PxiTriggerOutput = (PelraRel.Physics.TriggerOutType)Enum.Parse(typeof(PelraRel.Physics.TriggerOutType), val);
            } else if(string.Compare(name, "PxiTriggerOutputPolarity") == 0) {
               PxiTriggerOutputPolarity = (PelraRel.Physics.TriggerOutPolarity)Enum.Parse(typeof(PelraRel.Physics.TriggerOutPolarity), val);
            } else if(string.Compare(name, "SegmentedCapture") == 0) {
               SegmentedCapture = bool.Parse(val);
            } else if(string.Compare(name, "SegmentCount") == 0) {
               SegmentCount = int.Parse(val);
            } else if(string.Compare(name, "SegmentPreTrigger") == 0) {
               SegmentPreTrigger = double.Parse(val);
            } else if(string.Compare(name, "SegmentPreTriggerPoints") == 0) {
               SegmentPreTriggerPoints = int.Parse(val);
            } else if(string.Compare(name, "SegmentPostTrigger") == 0) {
               SegmentPostTrigger = double.Parse(val);
            } else if(string.Compare(name, "SegmentPostTriggerPoints") == 0) {
               SegmentPostTriggerPoints = int.Parse(val);
            } else if(string.Compare(name, "FixedSegmentLength") == 0) {
               FixedSegmentLength = bool.Parse(val);
            } else if(string.Compare(name, "FastSegmentRearm") == 0) {
               FastSegmentRearm = bool.Parse(val);
            } else if(string.Compare(name, "SegmentTrigger") == 0) {
               SegmentTrigger = (PelraRel.Physics.TriggerSource)Enum.Parse(typeof(PelraRel.Physics.TriggerSource), val);
            } else if(string.Compare(name, "SegmentTriggerLevel") == 0) {
               SegmentTriggerLevel = double.Parse(val);
            } else if(string.Compare(name, "SegmentTriggerSlope") == 0) {
               SegmentTriggerSlope = (PelraRel.Physics.TriggerSlope)Enum.Parse(typeof(PelraRel.Physics.TriggerSlope), val);
            } else if(string.Compare(name, "SegmentLength") == 0) {
               SegmentLength = double.Parse(val);
            } else if(string.Compare(name, "SegmentLengthPoints") == 0) {
               SegmentLengthPoints = int.Parse(val);
            } else if(string.Compare(name, "ImageProtect") == 0) {
               ImageProtect = (PelraRel.Physics.ImageProtectMode)Enum.Parse(typeof(PelraRel.Physics.ImageProtectMode), val);
            } else if(string.Compare(name, "SecondInputAttenuation") == 0) {
               SecondInputAttenuation = double.Parse(val);
            } else if(string.Compare(name, "SyncRouteGroup") == 0) {
               SyncRouteGroup = (PelraRel.Physics.SyncRouteGroup)Enum.Parse(typeof(PelraRel.Physics.SyncRouteGroup), val);
            } else if(string.Compare(name, "LoDithering") == 0) {
               LoDithering = bool.Parse(val);
            } else if(string.Compare(name, "ImageShiftType") == 0) {
               ImageShiftType = (PelraRel.Physics.ImageShiftFrequency)Enum.Parse(typeof(PelraRel.Physics.ImageShiftFrequency), val);
            } else if(string.Compare(name, "ImageShiftCustom") == 0) {
               ImageShiftCustom = double.Parse(val);
            } else if(string.Compare(name, "SegmentTimeout") == 0) {
               SegmentTimeout = double.Parse(val);
            } else if(string.Compare(name, "SoftwareFilterSelect") == 0) {
               SoftwareFilterSelect = (PelraRel.Physics.SoftwareFirFilterType)Enum.Parse(typeof(PelraRel.Physics.SoftwareFirFilterType), val);
            } else if(string.Compare(name, "TRPortPathSelect") == 0) {
               TRPortPathSelect = (PelraRel.Physics.TRPortPathSelection)Enum.Parse(typeof(PelraRel.Physics.TRPortPathSelection), val);
            } else if(string.Compare(name, "DodgeSpurs") == 0) {
               DodgeSpurs = bool.Parse(val);
            } else if(string.Compare(name, "SegmentTriggerHysteresis") == 0) {
               SegmentTriggerHysteresis = double.Parse(val);
            } else if(string.Compare(name, "RFPresel_Filter_Selection") == 0) {
               RFPresel_Filter_Selection = (PelraRel.Physics.RFPresel_Filter_Selection)Enum.Parse(typeof(PelraRel.Physics.RFPresel_Filter_Selection), val);
            } else if(string.Compare(name, "AcquisitionPoints64") == 0) {
               AcquisitionPoints64 = long.Parse(val);
            } else if(string.Compare(name, "UsePortInSharedMemoryMap") == 0) {
               UsePortInSharedMemoryMap = bool.Parse(val);
            } else if(string.Compare(name, "ExternalCombCalibrationCorrections") == 0) {
               // Blank text gives null. Every item must be a Guid string in the form Guid.ToString
               // writes.
               if(val.Trim() == string.Empty) {
                  ExternalCombCalibrationCorrections = null;
               } else {
                  var values_ExternalCombCalibrationCorrections = val.Split(new char[] {','});
                  if(ExternalCombCalibrationCorrections == null || ExternalCombCalibrationCorrections.Length != values_ExternalCombCalibrationCorrections.Length) {
                     ExternalCombCalibrationCorrections = new System.Guid[values_ExternalCombCalibrationCorrections.Length];
                  }
                  for(int i_ExternalCombCalibrationCorrections = 0; i_ExternalCombCalibrationCorrections < ExternalCombCalibrationCorrections.Length; ++i_ExternalCombCalibrationCorrections) {
                     ExternalCombCalibrationCorrections[i_ExternalCombCalibrationCorrections] = System.Guid.Parse(values_ExternalCombCalibrationCorrections[i_ExternalCombCalibrationCorrections]);
                  }
               }
            } else if(string.Compare(name, "NumIterations") == 0) {
               NumIterations = int.Parse(val);
            } else {
                // Settings not defined by this request are handled by the base class.
                base.ParsePropertyFromString(name, val);
            }
         }
    }
}
