/*
 * Holds one IQPairsParameters object for an IQ pairs acquisition, gives it defaults in the
 * constructor, and exposes each setting as a property that reads and writes that object in place.
 * The request keeps no handler lists of its own. Each add or remove on its four events goes to the
 * algorithm together with the parameters' Guid, under one per-instance lock, and only when the
 * algorithm implements the events interface that event needs. ToString and ParsePropertyFromString
 * share a text form with one "Name=Value" line per setting. Arrays become comma lists, the nested
 * setup objects are escaped onto a single line, and null strings, arrays and objects become empty
 * values. Names this class does not handle are passed to PhysicsRequest, and PreviewSettings sends
 * a clone of the parameters to the algorithm.
 */
using System;
using System.Text;
using System.ComponentModel;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.IQPairs
{
    /// <summary>
    /// IQPairs measurement request is used to request IQPairs algorithm to perform
    /// IQPair acquisition
    /// </summary>
    public class IQPairsRequest :
        PhysicsRequest,
        IIQPairsRequest27
    {
        /// <summary>
        /// There is one lock object per request, made by the field initializer before the
        /// constructor body runs, so it already exists when the first handler is added. Every add
        /// and remove accessor of the four events takes it, so two subscription changes made
        /// through this request never run inside the algorithm at the same time. Separate requests
        /// have separate locks and do not block each other. The field is protected, so a derived
        /// request can take the same lock for its own event accessors.
        /// </summary>
        protected object m_eventLock = new object();

        /// <summary>
        /// A shortcut to the parameters. The type of the parameters is
        /// <see cref="IQPairsParameters"/>.
        /// </summary>
        public IQPairsParameters PhysicsParameters
        {
            // The cast runs again on every read, so it always reflects the current m_Parameters.
            // If that field ever held another type, this getter would return null. Every
            // forwarding property would then fail with a NullReferenceException when it is used,
            // not at the moment the field changed.
            get
            {
                // This is null only if m_Parameters is not an IQPairsParameters. The constructor
                // always assigns one, so every forwarding property below depends on that
                // assignment.
                return m_Parameters as IQPairsParameters;
            }
        }

        /// <summary>
        /// Asks the algorithm for the settings it would use for a copy of the current parameters.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // The parameters are cloned so that the algorithm can work out settings without
            // changing the live request. The 'as' casts return null if the algorithm returns a
            // different type.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as CompleteEventArgs;
        }

        public bool notifyFlag;

        /// <summary>
        /// Construction
        /// </summary>
        public IQPairsRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // The parameters object must exist before any default below is written, because every
            // default goes through PhysicsParameters.
            m_Parameters = new IQPairsParameters();
            // The algorithm is attached before the defaults are filled in, so the parameters
            // object refers to the same engine this request forwards events to.
            m_Parameters.Algorithm = m_algorithm;
            #region Set IQPairs initial values

            // Each value assigned in this block stays until a property setter or
            // ParsePropertyFromString replaces it. Some settings are not assigned here, among them
            // GateHoldOff, UsePortInSharedMemoryMap, AnalogMuxControl and RfLNA. Those keep
            // whatever value a new IQPairsParameters object starts with.
            PhysicsParameters.ADCDirect              = false;
            PhysicsParameters.ADCDither              = ADCDitherMode.Off;
            // Zero means the point count is driven by the data rather than fixed.
            PhysicsParameters.AcquisitionPoints      = 0; // data driven
            // AcquisitionTime starts at 0.001, the same number FrameTriggerPeriod gets further
            // down. They are separate settings, and nothing in this class ties one to the other.
            PhysicsParameters.AcquisitionTime        = 0.001;
            PhysicsParameters.AutoAttenuator         = false;
            PhysicsParameters.CenterFrequency        = 1e9;
            PhysicsParameters.DataFormat             = DataFormat.Double;
            // The location is a bare file name, paired with the Simulation location type and Noise
            // simulation on the next two lines. ToString writes it without escaping, so a line
            // break inside the name would split its Name=Value line in two.
            PhysicsParameters.DataSourceLocation     = "IQtestData.txt";
            PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Simulation;
            PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
            PhysicsParameters.DCCoupled              = false;
            // ElecAttBypass starts true and ElecAttenuation starts at 0. The two are stored
            // separately, and neither setter adjusts the other.
            PhysicsParameters.ElecAttBypass          = true;
            PhysicsParameters.ElecAttenuation        = 0;
            PhysicsParameters.ExternalAtten          = 0;
            PhysicsParameters.FilterShape            = RBWType.FlatTop;
            PhysicsParameters.FrameTrigOffsetOnce    = 0.000;
            PhysicsParameters.FrameTriggerPeriod     = 0.001;
            PhysicsParameters.FrameTriggerSync       = PeriodTrigSyncSource.None;
            PhysicsParameters.IFBW                   = 1e6;
            PhysicsParameters.IFMixACPFilter         = false;
            PhysicsParameters.IFWideMax              = false;
            PhysicsParameters.IFGain                 = 0;
            PhysicsParameters.IFType                 = IFTypes.AutoIF;
            PhysicsParameters.LOMode                 = LOMode.SLN;
            PhysicsParameters.MechAttenuation        = 0;
            PhysicsParameters.PreFilterBW            = 10e6; // 10Mhz is opt for PreFilterAuto
            PhysicsParameters.PreFilterEnable        = PreFilterEnable.Off;
            PhysicsParameters.PreAmpMode             = PreAmpMode.Off;
            PhysicsParameters.PreSelectorOffset      = 0.000; // not to be used by user
            PhysicsParameters.RecycleData            = OffLowMedHigh.High;
            PhysicsParameters.RFGain                 = 0;
            PhysicsParameters.SampleTime             = 200e-9;
            PhysicsParameters.SignalInput            = SignalInput.FpMainRf;
            PhysicsParameters.TimeCorrections        = OnOff.Auto;
            PhysicsParameters.TriggerDelay           = 0.000;
            PhysicsParameters.TriggerDelayPoints     = 0;
            PhysicsParameters.TriggerGlitchMaskHigh  = 0.000;
            PhysicsParameters.TriggerGlitchMaskLow   = 0.000;
            PhysicsParameters.TriggerHoldoff         = 0.000;
            // The trigger level and slope are stored even though TriggerSource starts as Free.
            // Changing only the source later leaves -6 and Positive in place until they are set as
            // well.
            PhysicsParameters.TriggerLevel           = -6;
            PhysicsParameters.TriggerSlope           = TriggerSlope.Positive;
            PhysicsParameters.TriggerSource          = TriggerSource.Free;
            // TriggerTimeout starts at a positive 1. SegmentTimeout further down instead uses -1
            // to mean no timeout, so the two timeouts do not share a convention for their
            // defaults.
            PhysicsParameters.TriggerTimeout         = 1;
            PhysicsParameters.Trigger1Output         = TriggerOutType.Off;
            PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.Trigger2Output         = TriggerOutType.Off;
            PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.UsePreSelector         = true;
            PhysicsParameters.VideoDecimation        = 1;
            PhysicsParameters.VideoDecimationMode    = AutoManual.Manual; // user defined
            // ExternalReferenceFrequency is given 10e6 even though the reference source starts as
            // internal. The value is therefore already stored if the source is later switched
            // without setting the frequency.
            PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            PhysicsParameters.ExternalReferenceFrequency = 10e6;
            PhysicsParameters.IQAccuracyMode         = true;
            PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0.0;
            PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0.0;
            // Writing an empty array gives "HWAccListIQConfig=", and reading that line back sets
            // the value to null. A round trip therefore turns this default into null.
            PhysicsParameters.HWAccListIQConfig      = new HWAccListIQInfo[0];
            // Gating Parameters
            PhysicsParameters.GateHoldOffMode        = GateHoldOffMode.Auto;
            // GateHoldOffMode was set to Auto just above, but GateHoldOff itself is not given a
            // value in this block. It starts at the parameters type's own value, and ToString
            // still writes it while the parser still reads it.
            PhysicsParameters.GateRecoveryMode       = GateRecoveryMode.Auto;
            PhysicsParameters.GateRecovery           = 0.0;
            PhysicsParameters.GateDelay              = 0.0;
            PhysicsParameters.GateDuration           = 0.0;
            PhysicsParameters.GateLevel              = 5.0; // was previously GateThreshold
            PhysicsParameters.GateMethod             = GateMethod.None;
            PhysicsParameters.GateSlope              = GateSlope.Positive;
            PhysicsParameters.GateSource             = GateSource.ExtRear;
            PhysicsParameters.GateType               = GateType.Edge;

            // The channel filter values are stored next to a shape of None. Alpha, bandwidth and
            // delay are doubles, and the tap count is an int that the parser reads with
            // Int32.Parse.
            PhysicsParameters.ChannelFilterAlpha = 0.2;
            PhysicsParameters.ChannelFilterBandwidth = 0.8;
            PhysicsParameters.ChannelFilterDelay = 0.0;
            PhysicsParameters.ChannelFilterTapCount = 256;
            PhysicsParameters.ChannelFilterShape = ChannelFilterShapeEnum.None;

            // There are 256 zeroed taps, which matches ChannelFilterTapCount above.
            PhysicsParameters.ChannelFilterTaps = new double[256];
            PhysicsParameters.ForceFrameTrigSync = false;
            // ResourceHandle and CaptureID both start as Guid.Empty. Guid is a value type, so
            // unlike CaptureName these two can never be null, and ToString always writes a full
            // Guid for them.
            PhysicsParameters.ResourceHandle = Guid.Empty;

            PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            PhysicsParameters.ArbIFOutFreq = 70e6;

            PhysicsParameters.SetupOnly = false;
            PhysicsParameters.EnableAuxTriggerDelay = true;
            PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            PhysicsParameters.LowBandSwitchBypass = false;
            PhysicsParameters.MechanicalAttenuatorBypass = false;

            PhysicsParameters.CaptureID = Guid.Empty;
            // The empty name is written as "CaptureName=", and ParsePropertyFromString maps an
            // empty value to null. After a round trip this default reads back as null.
            PhysicsParameters.CaptureName = "";

            PhysicsParameters.DeepCapture = false;
            PhysicsParameters.ArbitrarySampleRate = false;
            PhysicsParameters.RelativeWBBurstTrigger = false;
            PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = 0.1;
            PhysicsParameters.YtfLowNoise = false;

            PhysicsParameters.AccumulationMode = AccumulationModeEnum.Off;
            // AccumulationCount and AccumulationPeriod start at 1 while AccumulationMode is Off.
            // Both are ints, so a text value such as 1.5 makes Int32.Parse throw when it is read
            // back.
            PhysicsParameters.AccumulationCount = 1;
            PhysicsParameters.AccumulationPeriod = 1;
            PhysicsParameters.CaptureBitPacking = CaptureBitPackingEnum.None;

            // DataMarshallingObject
            PhysicsParameters.DataMarshallingObject = new DataMarshalling.DataMarshallingObject();

            // Dual Head
            PhysicsParameters.HardbopControl = null;

            #region gate dod parameters
            PhysicsParameters.GateGlitchMaskHigh  = 0.0;
            PhysicsParameters.GateGlitchMaskLow   = 0.0;
            #endregion

            #region RF Presel parameters
            PhysicsParameters.UseRFPreselector = false;
            PhysicsParameters.RFPresel_BandLock = RFPresel_BandLockEnum.None;
            PhysicsParameters.RFPresel_CalPath = RFPresel_CalPathEnum.Off;
            // The RF preselector tuning frequency of 50e6 and the DDS frequency of 30e6 are stored
            // even though UseRFPreselector starts false, and both are written and read like any
            // other double.
            PhysicsParameters.RFPresel_FilterTuningFrequency = 50.0e6;
            PhysicsParameters.RFPresel_DDSFrequency = 30.0e6;
            #endregion

            #region External mixing parameters
            // MixerSetup starts as a new object, not null. A fresh request therefore always writes
            // this setup's escaped nested text in ToString, and the parser rebuilds it through
            // MixerSetup.Parse.
            PhysicsParameters.MixerSetup = new ExternalMixing.MixerSetup();
            #endregion

            #region External Switch Box parameters
            PhysicsParameters.UseExternalSwitchBox = false;
            PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
            PhysicsParameters.ExternalRxPreampOn = false;
            #endregion

            // A null list is written as an empty value and read back as null.
            PhysicsParameters.ExtAmpCorIDs = null;
            PhysicsParameters.ExtendIfFlatness = false;

            // Sync Routing
            PhysicsParameters.SyncRoute = SyncConfig.None;
            // FrequencyMaskTriggerSetup starts null, which ToString writes as an empty value. The
            // parser builds a new FrequencyMaskTriggerSetup for every value, including an empty
            // one. After a text round trip, this default therefore reads back as a default-built
            // setup object, not as null.
            PhysicsParameters.FrequencyMaskTriggerSetup = null;

            // Var Preamp
            PhysicsParameters.VarPreampGain = 0.0;

            // IQ Front End Gain
            PhysicsParameters.FeElectAttenuation = 0.0;
            PhysicsParameters.AutoFeGainMode = false;
            // AutoFeGain starts at -10 while AutoFeGainMode is false. The offset is stored whether
            // or not the mode is on.
            PhysicsParameters.AutoFeGain = -10d;
            PhysicsParameters.ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;

            //LISN Io
            PhysicsParameters.CustomUserPortEnabled = false;
            // The custom IOB output starts with all eight low bits set.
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

            // Power Ranging
            PhysicsParameters.FrontEndSetup = null;
            PhysicsParameters.SignalPathOptimization = SignalPathOptimizationMode.Auto;
            PhysicsParameters.Trigger3Output = TriggerOutType.Off;
            PhysicsParameters.Trigger3OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.Trigger4Output = TriggerOutType.Off;
            PhysicsParameters.Trigger4OutputPolarity = TriggerOutPolarity.Positive;

            // Multi module Sync
            PhysicsParameters.SyncRouteConnectedModules = null;

            // Trigger Time Qualification

            PhysicsParameters.TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None;
            // Both qualify durations start at 0 with the criterion None. They are double
            // properties, and the int literal 0 converts to 0.0 implicitly.
            PhysicsParameters.TriggerTimeQualifyDuration1 = 0;
            PhysicsParameters.TriggerTimeQualifyDuration2 = 0;

            // CommonPulseParmeters
            PhysicsParameters.ChannelFilterMode = ChannelFilterTapMode.Real;
            // IFGainOffset and PxiTriggerOutputIndex are ints, unlike IFGain, which is a double.
            // The parser reads them with Int32.Parse, so a text value of 1.5 throws a
            // FormatException instead of being rounded.
            PhysicsParameters.IFGainOffset = 0;
            PhysicsParameters.PxiTriggerOutputIndex = 0;
            PhysicsParameters.PxiTriggerOutput = TriggerOutType.Off;

            PhysicsParameters.PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;

            // Segmented Capture Parameters
            PhysicsParameters.SegmentedCapture = false;
            // Segmented capture starts off with a count of 0. The pre-trigger span, the
            // post-trigger span and the segment length are each kept twice, once as a time and
            // once as a point count. Every one of the six is written and read on its own line, and
            // nothing in this class derives one form from the other.
            PhysicsParameters.SegmentCount = 0;
            PhysicsParameters.SegmentPreTrigger = 0.0;
            PhysicsParameters.SegmentPreTriggerPoints = 0;
            PhysicsParameters.SegmentPostTrigger = 0.0;
            PhysicsParameters.SegmentPostTriggerPoints = 0;
            PhysicsParameters.FixedSegmentLength = false;
            PhysicsParameters.FastSegmentRearm = false;
            // The segment trigger uses its own source, level and slope: Video, -40 and Positive.
            // These are separate from TriggerSource, TriggerLevel and TriggerSlope set earlier,
            // and changing one group does not touch the other.
            PhysicsParameters.SegmentTrigger = TriggerSource.Video;
            PhysicsParameters.SegmentTriggerLevel = -40.0;
            PhysicsParameters.SegmentTriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.SegmentLength = 0.0;
            PhysicsParameters.SegmentLengthPoints = 0;

            // New common params
            PhysicsParameters.ImageProtect         = ImageProtectMode.Off;
            PhysicsParameters.SecondInputAttenuation = 20.0;
            PhysicsParameters.SyncRouteGroup       = SyncRouteGroup.None;
            PhysicsParameters.LoDithering          = false;
            PhysicsParameters.ImageShiftType       = ImageShiftFrequency.None;
            PhysicsParameters.ImageShiftCustom     = 0.0;

            // A negative timeout means there is no segment timeout.
            PhysicsParameters.SegmentTimeout       = -1.0; // no segment timeout
            PhysicsParameters.SoftwareFilterSelect = SoftwareFirFilterType.None;
            PhysicsParameters.TRPortPathSelect     = TRPortPathSelection.HighPowerAttenuationEnable;
            PhysicsParameters.DodgeSpurs           = false;
            // The hysteresis defaults to the same negative sentinel as SegmentTimeout.
            PhysicsParameters.SegmentTriggerHysteresis = -1.0;
            PhysicsParameters.RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;

            // Zero means data driven, the same as the 32-bit AcquisitionPoints.
            PhysicsParameters.AcquisitionPoints64 = 0; // data driven

            // Like the other nullable arrays, this null is written as an empty value and read back
            // as null, so the default survives a round trip unchanged.
            PhysicsParameters.ExternalCombCalibrationCorrections = null;
            #endregion
            // The completion client is keyed on the parameters' Guid. It is created last so that
            // it uses the Guid of the parameters object that was just built.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }

        /// <summary>
        /// From here on, every property reads or writes the matching field of PhysicsParameters
        /// with no checks, so range rules belong to the parameters type or the algorithm.
        /// </summary>
        public bool ADCDirect
        {
            get
            {
                return PhysicsParameters.ADCDirect;
            }
            set
            {
                PhysicsParameters.ADCDirect = value;
            }
        }

        public ADCDitherMode ADCDither
        {
            get
            {
                return PhysicsParameters.ADCDither;
            }
            set
            {
                PhysicsParameters.ADCDither = value;
            }
        }

        /// <summary>
        /// AcquisitionPoints is the 32-bit point count, and AcquisitionPoints64 further down is the
        /// 64-bit one. Each is forwarded, written and parsed on its own, so a request can carry two
        /// different counts if only one of them is set.
        /// </summary>
        public int AcquisitionPoints
        {
            get
            {
                return PhysicsParameters.AcquisitionPoints;
            }
            set
            {
                PhysicsParameters.AcquisitionPoints = value;
            }
        }

        public double AcquisitionTime
        {
            get
            {
                return PhysicsParameters.AcquisitionTime;
            }
            set
            {
                PhysicsParameters.AcquisitionTime = value;
            }
        }

        public bool AutoAttenuator
        {
            get
            {
                return PhysicsParameters.AutoAttenuator;
            }
            set
            {
                PhysicsParameters.AutoAttenuator = value;
            }
        }

        public double CenterFrequency
        {
            get
            {
                return PhysicsParameters.CenterFrequency;
            }
            set
            {
                PhysicsParameters.CenterFrequency = value;
            }
        }

        public DataFormat DataFormat
        {
            get
            {
                return PhysicsParameters.DataFormat;
            }
            set
            {
                PhysicsParameters.DataFormat = value;
            }
        }

        /// <summary>
        /// The Category attribute from System.ComponentModel groups this property under DataSource
        /// for tools such as a property grid. The forwarding code and the text form here do not
        /// read it.
        /// </summary>
        [Category("DataSource")]
        public string DataSourceLocation
        {
            get
            {
                return PhysicsParameters.DataSourceLocation;
            }
            // The setter accepts null. ToString writes null and an empty string alike as an empty
            // value, and both read back as null, so "" set here becomes null after a round trip.
            set
            {
                PhysicsParameters.DataSourceLocation = value;
            }
        }

        [Category("DataSource")]
        public DataSource.LocationType DataSourceLocationType
        {
            get
            {
                return PhysicsParameters.DataSourceLocationType;
            }
            set
            {
                PhysicsParameters.DataSourceLocationType = value;
            }
        }

        [Category("DataSource")]
        public DataSource.SimulationType DataSourceSimulationType
        {
            get
            {
                return PhysicsParameters.DataSourceSimulationType;
            }
            set
            {
                PhysicsParameters.DataSourceSimulationType = value;
            }
        }

        public bool DCCoupled
        {
            get
            {
                return PhysicsParameters.DCCoupled;
            }
            set
            {
                PhysicsParameters.DCCoupled = value;
            }
        }

        public bool ElecAttBypass
        {
            get
            {
                return PhysicsParameters.ElecAttBypass;
            }
            set
            {
                PhysicsParameters.ElecAttBypass = value;
            }
        }

        public double ElecAttenuation
        {
            get
            {
                return PhysicsParameters.ElecAttenuation;
            }
            set
            {
                PhysicsParameters.ElecAttenuation = value;
            }
        }

        public double ExternalAtten
        {
            get
            {
                return PhysicsParameters.ExternalAtten;
            }
            set
            {
                PhysicsParameters.ExternalAtten = value;
            }
        }

        public RBWType FilterShape
        {
            get
            {
                return PhysicsParameters.FilterShape;
            }
            set
            {
                PhysicsParameters.FilterShape = value;
            }
        }

        public double FrameTrigOffsetOnce
        {
            get
            {
                return PhysicsParameters.FrameTrigOffsetOnce;
            }
            set
            {
                PhysicsParameters.FrameTrigOffsetOnce = value;
            }
        }

        public double FrameTriggerPeriod
        {
            get
            {
                return PhysicsParameters.FrameTriggerPeriod;
            }
            set
            {
                PhysicsParameters.FrameTriggerPeriod = value;
            }
        }

        public PeriodTrigSyncSource FrameTriggerSync
        {
            get
            {
                return PhysicsParameters.FrameTriggerSync;
            }
            set
            {
                PhysicsParameters.FrameTriggerSync = value;
            }
        }

        public double IFBW
        {
            get
            {
                return PhysicsParameters.IFBW;
            }
            set
            {
                PhysicsParameters.IFBW = value;
            }
        }

        public bool IFMixACPFilter
        {
            get
            {
                return PhysicsParameters.IFMixACPFilter;
            }
            set
            {
                PhysicsParameters.IFMixACPFilter = value;
            }
        }

        public bool IFWideMax
        {
            get
            {
                return PhysicsParameters.IFWideMax;
            }
            set
            {
                PhysicsParameters.IFWideMax = value;
            }
        }

        public double IFGain
        {
            get
            {
                return PhysicsParameters.IFGain;
            }
            set
            {
                PhysicsParameters.IFGain = value;
            }
        }

        public IFTypes IFType
        {
            get
            {
                return PhysicsParameters.IFType;
            }
            set
            {
                PhysicsParameters.IFType = value;
            }
        }

        public LOMode LOMode
        {
            get
            {
                return PhysicsParameters.LOMode;
            }
            set
            {
                PhysicsParameters.LOMode = value;
            }
        }

        public double MechAttenuation
        {
            get
            {
                return PhysicsParameters.MechAttenuation;
            }
            set
            {
                PhysicsParameters.MechAttenuation = value;
            }
        }

        public double PreFilterBW
        {
            get
            {
                return PhysicsParameters.PreFilterBW;
            }
            set
            {
                PhysicsParameters.PreFilterBW = value;
            }
        }

        public PreFilterEnable PreFilterEnable
        {
            get
            {
                return PhysicsParameters.PreFilterEnable;
            }
            set
            {
                PhysicsParameters.PreFilterEnable = value;
            }
        }

        public PreAmpMode PreAmpMode
        {
            get
            {
                return PhysicsParameters.PreAmpMode;
            }
            set
            {
                PhysicsParameters.PreAmpMode = value;
            }
        }

        public double PreSelectorOffset
        {
            get
            {
                return PhysicsParameters.PreSelectorOffset;
            }
            set
            {
                PhysicsParameters.PreSelectorOffset = value;
            }
        }

        public OffLowMedHigh RecycleData
        {
            get
            {
                return PhysicsParameters.RecycleData;
            }
            set
            {
                PhysicsParameters.RecycleData = value;
            }
        }

        public double RFGain
        {
            get
            {
                return PhysicsParameters.RFGain;
            }
            set
            {
                PhysicsParameters.RFGain = value;
            }
        }

        public double SampleTime
        {
            get
            {
                return PhysicsParameters.SampleTime;
            }
            set
            {
                PhysicsParameters.SampleTime = value;
            }
        }

        public SignalInput SignalInput
        {
            get
            {
                return PhysicsParameters.SignalInput;
            }
            set
            {
                PhysicsParameters.SignalInput = value;
            }
        }

        public OnOff TimeCorrections
        {
            get
            {
                return PhysicsParameters.TimeCorrections;
            }
            set
            {
                PhysicsParameters.TimeCorrections = value;
            }
        }

        public double TriggerDelay
        {
            get
            {
                return PhysicsParameters.TriggerDelay;
            }
            set
            {
                PhysicsParameters.TriggerDelay = value;
            }
        }

        public int TriggerDelayPoints
        {
            get
            {
                return PhysicsParameters.TriggerDelayPoints;
            }
            set
            {
                PhysicsParameters.TriggerDelayPoints = value;
            }
        }

        public double TriggerGlitchMaskHigh
        {
            get
            {
                return PhysicsParameters.TriggerGlitchMaskHigh;
            }
            set
            {
                PhysicsParameters.TriggerGlitchMaskHigh = value;
            }
        }

        public double TriggerGlitchMaskLow
        {
            get
            {
                return PhysicsParameters.TriggerGlitchMaskLow;
            }
            set
            {
                PhysicsParameters.TriggerGlitchMaskLow = value;
            }
        }

        public double TriggerHoldoff
        {
            get
            {
                return PhysicsParameters.TriggerHoldoff;
            }
            set
            {
                PhysicsParameters.TriggerHoldoff = value;
            }
        }

        public double TriggerLevel
        {
            get
            {
                return PhysicsParameters.TriggerLevel;
            }
            set
            {
                PhysicsParameters.TriggerLevel = value;
            }
        }

        public TriggerSlope TriggerSlope
        {
            get
            {
                return PhysicsParameters.TriggerSlope;
            }
            set
            {
                PhysicsParameters.TriggerSlope = value;
            }
        }

        public TriggerSource TriggerSource
        {
            get
            {
                return PhysicsParameters.TriggerSource;
            }
            set
            {
                PhysicsParameters.TriggerSource = value;
            }
        }

        public double TriggerTimeout
        {
            get
            {
                return PhysicsParameters.TriggerTimeout;
            }
            set
            {
                PhysicsParameters.TriggerTimeout = value;
            }
        }

        public TriggerOutType Trigger1Output
        {
            get
            {
                return PhysicsParameters.Trigger1Output;
            }
            set
            {
                PhysicsParameters.Trigger1Output = value;
            }
        }

        public TriggerOutPolarity Trigger1OutputPolarity
        {
            get
            {
                return PhysicsParameters.Trigger1OutputPolarity;
            }
            set
            {
                PhysicsParameters.Trigger1OutputPolarity = value;
            }
        }

        public TriggerOutType Trigger2Output
        {
            get
            {
                return PhysicsParameters.Trigger2Output;
            }
            set
            {
                PhysicsParameters.Trigger2Output = value;
            }
        }

        public TriggerOutPolarity Trigger2OutputPolarity
        {
            get
            {
                return PhysicsParameters.Trigger2OutputPolarity;
            }
            set
            {
                PhysicsParameters.Trigger2OutputPolarity = value;
            }
        }

        public bool UsePreSelector
        {
            get
            {
                return PhysicsParameters.UsePreSelector;
            }
            set
            {
                PhysicsParameters.UsePreSelector = value;
            }
        }

        public int VideoDecimation
        {
            get
            {
                return PhysicsParameters.VideoDecimation;
            }
            set
            {
                PhysicsParameters.VideoDecimation = value;
            }
        }

        public AutoManual VideoDecimationMode
        {
            get
            {
                return PhysicsParameters.VideoDecimationMode;
            }
            set
            {
                PhysicsParameters.VideoDecimationMode = value;
            }
        }

        public FrequencyReferenceType FrequencyReferenceSource
        {
            get
            {
                return PhysicsParameters.FrequencyReferenceSource;
            }
            set
            {
                PhysicsParameters.FrequencyReferenceSource = value;
            }
        }

        public double ExternalReferenceFrequency
        {
            get
            {
                return PhysicsParameters.ExternalReferenceFrequency;
            }
            set
            {
                PhysicsParameters.ExternalReferenceFrequency = value;
            }
        }

        public bool IQAccuracyMode
        {
            get
            {
                return PhysicsParameters.IQAccuracyMode;
            }
            set
            {
                PhysicsParameters.IQAccuracyMode = value;
            }
        }

        public double FrameTrigSyncGlitchMaskHigh
        {
            get
            {
                return PhysicsParameters.FrameTrigSyncGlitchMaskHigh;
            }
            set
            {
                PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value;
            }
        }

        public double FrameTrigSyncGlitchMaskLow
        {
            get
            {
                return PhysicsParameters.FrameTrigSyncGlitchMaskLow;
            }
            set
            {
                PhysicsParameters.FrameTrigSyncGlitchMaskLow = value;
            }
        }

        /// <summary>
        /// The getter returns whatever array the parameters object returns, and no copy is made
        /// here. When the parser finds the same element count, it writes into this array in place,
        /// so a caller that kept the array reference sees the parsed elements.
        /// </summary>
        public HWAccListIQInfo[] HWAccListIQConfig
        {
            get
            {
                return PhysicsParameters.HWAccListIQConfig;
            }
            set
            {
                PhysicsParameters.HWAccListIQConfig = value;
            }
        }

        #region Gating interface

        public GateHoldOffMode GateHoldOffMode
        {
            get
            {
                return PhysicsParameters.GateHoldOffMode;
            }
            set
            {
                PhysicsParameters.GateHoldOffMode = value;
            }
        }

        public double GateHoldOff
        {
            get
            {
                return PhysicsParameters.GateHoldOff;
            }
            set
            {
                PhysicsParameters.GateHoldOff = value;
            }
        }

        public GateRecoveryMode GateRecoveryMode
        {
            get
            {
                return PhysicsParameters.GateRecoveryMode;
            }
            set
            {
                PhysicsParameters.GateRecoveryMode = value;
            }
        }

        public double GateRecovery
        {
            get
            {
                return PhysicsParameters.GateRecovery;
            }
            set
            {
                PhysicsParameters.GateRecovery = value;
            }
        }

        public double GateDelay
        {
            get
            {
                return PhysicsParameters.GateDelay;
            }
            set
            {
                PhysicsParameters.GateDelay = value;
            }
        }

        public double GateDuration
        {
            get
            {
                return PhysicsParameters.GateDuration;
            }
            set
            {
                PhysicsParameters.GateDuration = value;
            }
        }

        public double GateLevel
        {
            get
            {
                return PhysicsParameters.GateLevel;
            }
            set
            {
                PhysicsParameters.GateLevel = value;
            }
        }

        public GateMethod GateMethod
        {
            get
            {
                return PhysicsParameters.GateMethod;
            }
            set
            {
                PhysicsParameters.GateMethod = value;
            }
        }

        public GateSlope GateSlope
        {
            get
            {
                return PhysicsParameters.GateSlope;
            }
            set
            {
                PhysicsParameters.GateSlope = value;
            }
        }

        public GateSource GateSource
        {
            get
            {
                return PhysicsParameters.GateSource;
            }
            set
            {
                PhysicsParameters.GateSource = value;
            }
        }

        public GateType GateType
        {
            get
            {
                return PhysicsParameters.GateType;
            }
            set
            {
                PhysicsParameters.GateType = value;
            }
        }
        #endregion Gating interface

        #region channel filter parameters

        public double ChannelFilterAlpha
        {
            get
            {
                return PhysicsParameters.ChannelFilterAlpha;
            }
            set
            {
                PhysicsParameters.ChannelFilterAlpha = value;
            }
        }

        public double ChannelFilterBandwidth
        {
            get
            {
                return PhysicsParameters.ChannelFilterBandwidth;
            }
            set
            {
                PhysicsParameters.ChannelFilterBandwidth = value;
            }
        }

        public double ChannelFilterDelay
        {
            get
            {
                return PhysicsParameters.ChannelFilterDelay;
            }
            set
            {
                PhysicsParameters.ChannelFilterDelay = value;
            }
        }

        /// <summary>
        /// The tap count is a separate int. Setting it does not resize ChannelFilterTaps, and
        /// setting or parsing the taps does not update it. For example, reading six taps from text
        /// leaves the count at 256 unless a ChannelFilterTapCount line is read as well.
        /// </summary>
        public int ChannelFilterTapCount
        {
            get
            {
                return PhysicsParameters.ChannelFilterTapCount;
            }
            set
            {
                PhysicsParameters.ChannelFilterTapCount = value;
            }
        }

        public ChannelFilterShapeEnum ChannelFilterShape
        {
            get
            {
                return PhysicsParameters.ChannelFilterShape;
            }
            set
            {
                PhysicsParameters.ChannelFilterShape = value;
            }
        }

        /// <summary>
        /// The array is handed out by reference. A caller that changes elements changes the
        /// request.
        /// </summary>
        public double[] ChannelFilterTaps
        {
            get
            {
                return PhysicsParameters.ChannelFilterTaps;
            }
            set
            {
                PhysicsParameters.ChannelFilterTaps = value;
            }
        }

        #endregion channel filter parameters

        public bool ForceFrameTrigSync
        {
            get { return PhysicsParameters.ForceFrameTrigSync; }
            set { PhysicsParameters.ForceFrameTrigSync = value; }
        }

        public Guid ResourceHandle
        {
            get { return this.PhysicsParameters.ResourceHandle; }
            set { this.PhysicsParameters.ResourceHandle = value; }
        }

        [Category("Aux IF Out")]
        public AuxIFOutType AuxIFOutType
        {
            get { return this.PhysicsParameters.AuxIFOutType; }
            set { this.PhysicsParameters.AuxIFOutType = value; }
        }

        [Category("Aux IF Out")]
        public double ArbIFOutFreq
        {
            get { return this.PhysicsParameters.ArbIFOutFreq; }
            set { this.PhysicsParameters.ArbIFOutFreq = value; }
        }

        public bool SetupOnly
        {
            get { return this.PhysicsParameters.SetupOnly; }
            set { this.PhysicsParameters.SetupOnly = value; }
        }

        public bool EnableAuxTriggerDelay
        {
            get { return this.PhysicsParameters.EnableAuxTriggerDelay; }
            set { this.PhysicsParameters.EnableAuxTriggerDelay = value; }
        }

        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return this.PhysicsParameters.ExternalReferenceLockBWType; }
            set { this.PhysicsParameters.ExternalReferenceLockBWType = value; }
        }

        public bool LowBandSwitchBypass
        {
            get { return this.PhysicsParameters.LowBandSwitchBypass; }
            set { this.PhysicsParameters.LowBandSwitchBypass = value; }
        }

        public bool MechanicalAttenuatorBypass
        {
            get { return this.PhysicsParameters.MechanicalAttenuatorBypass; }
            set { this.PhysicsParameters.MechanicalAttenuatorBypass = value; }
        }

        #region DeepCapture

        [Category("DeepCapture")]
        public Guid CaptureID
        {
            get { return this.PhysicsParameters.CaptureID; }
            set { this.PhysicsParameters.CaptureID = value; }
        }

        [Category("DeepCapture")]
        public string CaptureName
        {
            get { return this.PhysicsParameters.CaptureName; }
            set { this.PhysicsParameters.CaptureName = value; }
        }

        [Category("DeepCapture")]
        public bool DeepCapture
        {
            get { return this.PhysicsParameters.DeepCapture; }
            set { this.PhysicsParameters.DeepCapture = value; }
        }

        #endregion DeepCapture

        public bool ArbitrarySampleRate
        {
            get { return this.PhysicsParameters.ArbitrarySampleRate; }
            set { this.PhysicsParameters.ArbitrarySampleRate = value; }
        }

        public bool RelativeWBBurstTrigger
        {
            get { return this.PhysicsParameters.RelativeWBBurstTrigger; }
            set { this.PhysicsParameters.RelativeWBBurstTrigger = value; }
        }

        public double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return this.PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime; }
            set { this.PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value; }
        }

        public bool YtfLowNoise
        {
            get { return this.PhysicsParameters.YtfLowNoise; }
            set { this.PhysicsParameters.YtfLowNoise = value; }
        }

        public AccumulationModeEnum AccumulationMode
        {
            get { return this.PhysicsParameters.AccumulationMode; }
            set { this.PhysicsParameters.AccumulationMode = value; }
        }

        public int AccumulationCount
        {
            get { return this.PhysicsParameters.AccumulationCount; }
            set { this.PhysicsParameters.AccumulationCount = value; }
        }

        public int AccumulationPeriod
        {
            get { return this.PhysicsParameters.AccumulationPeriod; }
            set { this.PhysicsParameters.AccumulationPeriod = value; }
        }

        public CaptureBitPackingEnum CaptureBitPacking
        {
            get { return this.PhysicsParameters.CaptureBitPacking; }
            set { this.PhysicsParameters.CaptureBitPacking = value; }
        }

        /// <summary>
        /// DataMarshallingObject is forwarded like the other settings but is not part of the text
        /// form. ToString writes no line for it, and the parser has no branch for that name, so
        /// such a line would go to the base class.
        /// </summary>
        public DataMarshalling.DataMarshallingObject DataMarshallingObject
        {
            get { return this.PhysicsParameters.DataMarshallingObject; }
            set { this.PhysicsParameters.DataMarshallingObject = value; }
        }

        /// <summary>
        /// HardbopControl is also left out of the text form. It is neither written by ToString nor
        /// matched by the parser, so its value does not survive a round trip through text.
        /// </summary>
        [Category("Hardbop")]
        public FeldsparHardbopControl HardbopControl
        {
            get { return this.PhysicsParameters.HardbopControl; }
            set { this.PhysicsParameters.HardbopControl = value; }
        }

        public double GateGlitchMaskHigh
        {
            get { return this.PhysicsParameters.GateGlitchMaskHigh; }
            set { this.PhysicsParameters.GateGlitchMaskHigh = value; }
        }

        public double GateGlitchMaskLow
        {
            get { return this.PhysicsParameters.GateGlitchMaskLow; }
            set { this.PhysicsParameters.GateGlitchMaskLow = value; }
        }

        [Category("RF Preselector")]
        public bool UseRFPreselector
        {
            get { return this.PhysicsParameters.UseRFPreselector; }
            set { this.PhysicsParameters.UseRFPreselector = value; }
        }

        [Category("RF Preselector")]
        public RFPresel_BandLockEnum RFPresel_BandLock
        {
            get { return this.PhysicsParameters.RFPresel_BandLock; }
            set { this.PhysicsParameters.RFPresel_BandLock = value; }
        }

        [Category("RF Preselector")]
        public RFPresel_CalPathEnum RFPresel_CalPath
        {
            get { return this.PhysicsParameters.RFPresel_CalPath; }
            set { this.PhysicsParameters.RFPresel_CalPath = value; }
        }

        [Category("RF Preselector")]
        public double RFPresel_FilterTuningFrequency
        {
            get { return this.PhysicsParameters.RFPresel_FilterTuningFrequency; }
            set { this.PhysicsParameters.RFPresel_FilterTuningFrequency = value; }
        }

        [Category("RF Preselector")]
        public double RFPresel_DDSFrequency
        {
            get { return this.PhysicsParameters.RFPresel_DDSFrequency; }
            set { this.PhysicsParameters.RFPresel_DDSFrequency = value; }
        }

        /// <summary>
        /// MixerSetup, FrequencyMaskTriggerSetup and FrontEndSetup are objects held by reference.
        /// Changing a member of the object a getter returns changes the request directly, with no
        /// setter involved.
        /// </summary>
        [Category("ExternalMixing")]
        public ExternalMixing.MixerSetup MixerSetup
        {
            get { return this.PhysicsParameters.MixerSetup; }
            set { this.PhysicsParameters.MixerSetup = value; }
        }

        [Category("ExternalSwitchBox")]
        public bool UseExternalSwitchBox
        {
            get { return this.PhysicsParameters.UseExternalSwitchBox; }
            set { this.PhysicsParameters.UseExternalSwitchBox = value; }
        }

        [Category("ExternalSwitchBox")]
        public ExternalSignalInput ExternalRxInSwitch
        {
            get { return this.PhysicsParameters.ExternalRxInSwitch; }
            set { this.PhysicsParameters.ExternalRxInSwitch = value; }
        }

        [Category("ExternalSwitchBox")]
        public bool ExternalRxPreampOn
        {
            get { return this.PhysicsParameters.ExternalRxPreampOn; }
            set { this.PhysicsParameters.ExternalRxPreampOn = value; }
        }

        /// <summary>
        /// A null entry and an empty-string entry in this array both produce an empty item in
        /// ToString, and both read back as null. For example {"a", ""} is written as "a," and reads
        /// back as {"a", null}.
        /// </summary>
        [Category("ExternalAmpCor")]
        public string[] ExtAmpCorIDs
        {
            get { return this.PhysicsParameters.ExtAmpCorIDs; }
            set { this.PhysicsParameters.ExtAmpCorIDs = value; }
        }

        public bool ExtendIfFlatness
        {
            get { return this.PhysicsParameters.ExtendIfFlatness; }
            set { this.PhysicsParameters.ExtendIfFlatness = value; }
        }

        public SyncConfig SyncRoute
        {
            get { return this.PhysicsParameters.SyncRoute; }
            set { this.PhysicsParameters.SyncRoute = value; }
        }

        public SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get { return this.PhysicsParameters.FrequencyMaskTriggerSetup; }
            set { this.PhysicsParameters.FrequencyMaskTriggerSetup = value; }
        }

        public double VarPreampGain
        {
            get { return this.PhysicsParameters.VarPreampGain; }
            set { this.PhysicsParameters.VarPreampGain = value; }
        }

        /// <summary>
        /// Gets or sets the IF electronic attenuation in dB.
        /// </summary>
        public double FeElectAttenuation
        {
            get { return this.PhysicsParameters.FeElectAttenuation; }
            set { this.PhysicsParameters.FeElectAttenuation = value; }
        }

        /// <summary>
        /// Gets or sets the auto feGain setting. See system help on IeeSetAutoFeGainMode
        /// for a detailed explanation.
        /// </summary>
        public bool AutoFeGainMode
        {
            get { return this.PhysicsParameters.AutoFeGainMode; }
            set { this.PhysicsParameters.AutoFeGainMode = value; }
        }

        /// <summary>
        /// Gets or sets the auto feGain offset setting. See system help on IeeSetAutoFeGainMode
        /// for a detailed explanation.
        /// </summary>
        public double AutoFeGain
        {
            get { return this.PhysicsParameters.AutoFeGain; }
            set { this.PhysicsParameters.AutoFeGain = value; }
        }

        [Category("ExternalSwitchBox")]
        public ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get { return this.PhysicsParameters.ExternalRxPreampLevel; }
            set { this.PhysicsParameters.ExternalRxPreampLevel = value; }
        }

        #region RF Presel IOB Out Parameters

        [Category("RF Presel IOB")]
        public bool CustomUserPortEnabled
        {
            get { return this.PhysicsParameters.CustomUserPortEnabled; }
            set { this.PhysicsParameters.CustomUserPortEnabled = value; }
        }

        /// <summary>
        /// IOBCustomOutput is a plain int, so a value above 255 or below 0 is stored and written
        /// exactly as given. The constructor's 255 is only a starting value.
        /// </summary>
        [Category("RF Presel IOB")]
        public int IOBCustomOutput
        {
            get { return this.PhysicsParameters.IOBCustomOutput; }
            set { this.PhysicsParameters.IOBCustomOutput = value; }
        }

        [Category("RF Presel IOB")]
        public bool DiagnosticMode
        {
            get { return this.PhysicsParameters.DiagnosticMode; }
            set { this.PhysicsParameters.DiagnosticMode = value; }
        }

        [Category("RF Presel IOB")]
        public LISNTransceiverMode Transceiver1Mode
        {
            get { return this.PhysicsParameters.Transceiver1Mode; }
            set { this.PhysicsParameters.Transceiver1Mode = value; }
        }

        [Category("RF Presel IOB")]
        public LISNTransceiverMode Transceiver2Mode
        {
            get { return this.PhysicsParameters.Transceiver2Mode; }
            set { this.PhysicsParameters.Transceiver2Mode = value; }
        }

        [Category("RF Presel IOB")]
        public LISNUserPortDirection UserPort1Direction
        {
            get { return this.PhysicsParameters.UserPort1Direction; }
            set { this.PhysicsParameters.UserPort1Direction = value; }
        }

        [Category("RF Presel IOB")]
        public LISNUserPortDirection UserPort2Direction
        {
            get { return this.PhysicsParameters.UserPort2Direction; }
            set { this.PhysicsParameters.UserPort2Direction = value; }
        }

        [Category("RF Presel IOB")]
        public LISNType LISNType
        {
            get { return this.PhysicsParameters.LISNType; }
            set { this.PhysicsParameters.LISNType = value; }
        }

        [Category("RF Presel IOB")]
        public UserPortLine UserPortLine
        {
            get { return this.PhysicsParameters.UserPortLine; }
            set { this.PhysicsParameters.UserPortLine = value; }
        }

        [Category("RF Presel IOB")]
        public LISNPEarth ProtectiveEarthMode
        {
            get { return this.PhysicsParameters.ProtectiveEarthMode; }
            set { this.PhysicsParameters.ProtectiveEarthMode = value; }
        }

        [Category("RF Presel IOB")]
        public bool HighPassFilterMode
        {
            get { return this.PhysicsParameters.HighPassFilterMode; }
            set { this.PhysicsParameters.HighPassFilterMode = value; }
        }

        #endregion RF Presel IOB Out Parameters

        [Category("Front End Ranging")]
        public SAPhysics.PowerRanging.IFrontEndSetup FrontEndSetup
        {
            get { return this.PhysicsParameters.FrontEndSetup; }
            set { this.PhysicsParameters.FrontEndSetup = value; }
        }

        public SignalPathOptimizationMode SignalPathOptimization
        {
            get { return this.PhysicsParameters.SignalPathOptimization; }
            set { this.PhysicsParameters.SignalPathOptimization = value; }
        }

        public TriggerOutType Trigger3Output
        {
            get { return this.PhysicsParameters.Trigger3Output; }
            set { this.PhysicsParameters.Trigger3Output = value; }
        }

        public TriggerOutPolarity Trigger3OutputPolarity
        {
            get { return this.PhysicsParameters.Trigger3OutputPolarity; }
            set { this.PhysicsParameters.Trigger3OutputPolarity = value; }
        }

        public TriggerOutType Trigger4Output
        {
            get { return this.PhysicsParameters.Trigger4Output; }
            set { this.PhysicsParameters.Trigger4Output = value; }
        }

        public TriggerOutPolarity Trigger4OutputPolarity
        {
            get { return this.PhysicsParameters.Trigger4OutputPolarity; }
            set { this.PhysicsParameters.Trigger4OutputPolarity = value; }
        }

        /// <summary>
        /// The module numbers are written with int.ToString and read with Int32.Parse, both in the
        /// current culture. For example {2, 5} is written as "2,5" and reads back as a two-element
        /// array.
        /// </summary>
        public int[] SyncRouteConnectedModules
        {
            get { return this.PhysicsParameters.SyncRouteConnectedModules; }
            set { this.PhysicsParameters.SyncRouteConnectedModules = value; }
        }

        /// <summary>
        /// Gets or sets the trigger time qualification criteria.
        /// </summary>
        public TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            get { return this.PhysicsParameters.TriggerTimeQualificationCriterion; }
            set { this.PhysicsParameters.TriggerTimeQualificationCriterion = value; }
        }

        public double TriggerTimeQualifyDuration1
        {
            get { return this.PhysicsParameters.TriggerTimeQualifyDuration1; }
            set { this.PhysicsParameters.TriggerTimeQualifyDuration1 = value; }
        }

        public double TriggerTimeQualifyDuration2
        {
            get { return this.PhysicsParameters.TriggerTimeQualifyDuration2; }
            set { this.PhysicsParameters.TriggerTimeQualifyDuration2 = value; }
        }

        public ChannelFilterTapMode ChannelFilterMode
        {
            get { return this.PhysicsParameters.ChannelFilterMode; }
            set { this.PhysicsParameters.ChannelFilterMode = value; }
        }

        public int IFGainOffset
        {
            get { return this.PhysicsParameters.IFGainOffset; }
            set { this.PhysicsParameters.IFGainOffset = value; }
        }

        public int PxiTriggerOutputIndex
        {
            get { return this.PhysicsParameters.PxiTriggerOutputIndex; }
            set { this.PhysicsParameters.PxiTriggerOutputIndex = value; }
        }

        public TriggerOutType PxiTriggerOutput
        {
            get { return this.PhysicsParameters.PxiTriggerOutput; }
            set { this.PhysicsParameters.PxiTriggerOutput = value; }
        }

        public TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get { return this.PhysicsParameters.PxiTriggerOutputPolarity; }
            set { this.PhysicsParameters.PxiTriggerOutputPolarity = value; }
        }

        #region Segmented Capture Parameters

        [Category("Segmented Capture")]
        public bool SegmentedCapture
        {
            get { return PhysicsParameters.SegmentedCapture; }
            set { PhysicsParameters.SegmentedCapture = value; }
        }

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
        #endregion

        public ImageProtectMode ImageProtect
        {
            get { return this.PhysicsParameters.ImageProtect; }
            set { this.PhysicsParameters.ImageProtect = value; }
        }

        public double SecondInputAttenuation
        {
            get { return this.PhysicsParameters.SecondInputAttenuation; }
            set { this.PhysicsParameters.SecondInputAttenuation = value; }
        }

        public SyncRouteGroup SyncRouteGroup
        {
            get { return this.PhysicsParameters.SyncRouteGroup; }
            set { this.PhysicsParameters.SyncRouteGroup = value; }
        }

        public bool LoDithering
        {
            get { return this.PhysicsParameters.LoDithering; }
            set { this.PhysicsParameters.LoDithering = value; }
        }

        [Category("ImageProtection")]
        public ImageShiftFrequency ImageShiftType
        {
            get { return this.PhysicsParameters.ImageShiftType; }
            set { this.PhysicsParameters.ImageShiftType = value; }
        }

        [Category("ImageProtection")]
        public Double ImageShiftCustom
        {
            get { return this.PhysicsParameters.ImageShiftCustom; }
            set { this.PhysicsParameters.ImageShiftCustom = value; }
        }

        /// <summary>
        /// The requested amount of time to perform a segmented acquisition. If the time
        /// expires at any point, then the entire acquisition is completed.
        /// </summary>
        [Category("Segmented Capture")]
        public Double SegmentTimeout
        {
            get { return this.PhysicsParameters.SegmentTimeout; }
            set { this.PhysicsParameters.SegmentTimeout = value; }
        }

        /// <summary>
        /// The softwareFirFilterType specifies the filter shape profile to use in software when filtering (FIR) the data in the IF channel
        /// </summary>
        public SoftwareFirFilterType SoftwareFilterSelect
        {
            get { return this.PhysicsParameters.SoftwareFilterSelect; }
            set { this.PhysicsParameters.SoftwareFilterSelect = value; }
        }
        
        /// <summary>
        /// Gets or sets the mode on the full capture range transmit/receive signal chain.
        /// A mode of off sets the front end to perform power ranging (manage the influent power level).
        /// A mode of limiterByPass sets the front end to save power, however this mode has severe low power definition
        /// limitations.
        /// </summary>
        public TRPortPathSelection TRPortPathSelect
        {
            get { return this.PhysicsParameters.TRPortPathSelect; }
            set { this.PhysicsParameters.TRPortPathSelect = value; }
        }

        /// <summary>
        /// The dodgeSpurs flag indicates if spur dodging is on/off for multimgz signals
        /// </summary>
        public bool DodgeSpurs
        {
            get { return this.PhysicsParameters.DodgeSpurs; }
            set { this.PhysicsParameters.DodgeSpurs = value; }
        }

        
        /// <summary>
        /// The mask hysteresis used to prevent frequency mask edge problems when long periods of zero occur in the channel data streams
        /// </summary>
        [Category("Segmented Capture")]
        public double SegmentTriggerHysteresis
        {
            get { return this.PhysicsParameters.SegmentTriggerHysteresis; }
            set { this.PhysicsParameters.SegmentTriggerHysteresis = value; }
        }

        /// <summary>
        /// The rfPreselFilterType specifies the signal path and filter used in the RF Preselector if used
        /// </summary>
        [Category("RF Preselector")]
        public RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get { return this.PhysicsParameters.RFPresel_Filter_Selection; }
            set { this.PhysicsParameters.RFPresel_Filter_Selection = value; }
        }

        /// <summary>
        /// The 64-bit count is read with Int64.Parse. A text value such as 5000000000 is therefore
        /// accepted here, while the same text for AcquisitionPoints would overflow Int32.Parse.
        /// </summary>
        public long AcquisitionPoints64
        {
            get { return PhysicsParameters.AcquisitionPoints64; }
            set { PhysicsParameters.AcquisitionPoints64 = value; }
        }

        /// <summary>
        /// UsePortInSharedMemoryMap is not assigned by the constructor, so a fresh request carries
        /// the parameters type's starting value. It is still written by ToString and read by the
        /// parser.
        /// </summary>
        public bool UsePortInSharedMemoryMap
        {
            get
            {
                return this.PhysicsParameters.UsePortInSharedMemoryMap;
            }
            set
            {
                this.PhysicsParameters.UsePortInSharedMemoryMap = value;
            }
        }

        /// <summary>
        /// Each Guid is written in its standard form, and the Guids are joined with commas. That
        /// split is unambiguous because the text of a Guid contains no commas.
        /// </summary>
        [Category("ExternalCombCalibration")]
        [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
        public Guid[] ExternalCombCalibrationCorrections
        {
            get { return PhysicsParameters.ExternalCombCalibrationCorrections; }
            set { PhysicsParameters.ExternalCombCalibrationCorrections = value; }
        }

        /// <summary>
        /// AnalogMuxControl and RfLNA are forwarded but not assigned by the constructor. ToString
        /// does not write them and the parser has no branch for either name, so their values do not
        /// survive the text form.
        /// </summary>
        [Category("Temporary")]
        public byte AnalogMuxControl
        {
            get
            {
                return PhysicsParameters.AnalogMuxControl;
            }
            set
            {
                PhysicsParameters.AnalogMuxControl = value;
            }
        }

        [Category("Temporary")]
        public bool RfLNA
        {
            get
            {
                return PhysicsParameters.RfLNA;
            }
            set
            {
                PhysicsParameters.RfLNA = value;
            }
        }

        #region IIQPairsEventsAlgorithm Members

        /// <summary>
        /// A handler is forwarded only when the algorithm implements IIQPairsEventsAlgorithm.
        /// Otherwise adding or removing it does nothing, and no error is raised.
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            add
            {
                // Add and remove share one lock, so the engine sees subscriptions for this request
                // one at a time.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // The type test runs on every add, so the handler is routed according to the
                    // algorithm's type at the moment of the call. The handler is passed with
                    // PhysicsParameters.Guid, and the remove accessor passes the same expression.
                    // The parameters object therefore has to stay the same between add and remove
                    // for both calls to carry the same key.
                    if (m_algorithm is IIQPairsEventsAlgorithm)
                    {
                        ((IIQPairsEventsAlgorithm)m_algorithm).AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    // Monitor.Enter sits before the try, so Exit runs only when the lock was
                    // actually taken. The finally block releases the lock even if the algorithm's
                    // add method throws, and that exception still reaches the code that used +=.
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // Removal mirrors adding. If the algorithm lacks the interface, the handler is
                    // silently ignored. Otherwise the handler and the Guid are passed on, and what
                    // happens to a handler that was never added is decided by the algorithm's
                    // remove method.
                    if (m_algorithm is IIQPairsEventsAlgorithm)
                    {
                        ((IIQPairsEventsAlgorithm)m_algorithm).RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Triggered uses the plain EventHandler type but follows the same routing as
        /// WaitForTrigger. It is forwarded only to an IIQPairsEventsAlgorithm, under m_eventLock,
        /// with PhysicsParameters.Guid as the key.
        /// </summary>
        public event System.EventHandler Triggered
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    if (m_algorithm is IIQPairsEventsAlgorithm)
                    {
                        ((IIQPairsEventsAlgorithm)m_algorithm).AddTriggeredEventHandler(value, PhysicsParameters.Guid);
                    }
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
                    if (m_algorithm is IIQPairsEventsAlgorithm)
                    {
                        ((IIQPairsEventsAlgorithm)m_algorithm).RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Complete handlers go to the algorithm through IIQPairsEventsAlgorithm, not to the
        /// m_CompleteEventClient object the constructor built with the same Guid and the
        /// CompleteEventArgs type.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    if (m_algorithm is IIQPairsEventsAlgorithm)
                    {
                        ((IIQPairsEventsAlgorithm)m_algorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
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
                    if (m_algorithm is IIQPairsEventsAlgorithm)
                    {
                        ((IIQPairsEventsAlgorithm)m_algorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Each of the four events tests only the interface it needs. This one checks
        /// IIQPairsEventsAlgorithm2, and the other three check IIQPairsEventsAlgorithm, so whether
        /// a subscription reaches the algorithm is decided separately for each event.
        /// </summary>
        public event WaitingToArmTriggerEventHandler WaitingToArmTrigger
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // Arming events need the newer IIQPairsEventsAlgorithm2 interface. An algorithm
                    // that only implements the first interface silently drops these handlers.
                    if (m_algorithm is IIQPairsEventsAlgorithm2)
                    {
                        ((IIQPairsEventsAlgorithm2)m_algorithm).AddWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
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
                    if (m_algorithm is IIQPairsEventsAlgorithm2)
                    {
                        ((IIQPairsEventsAlgorithm2)m_algorithm).RemoveWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        #endregion IIQPairsEventsAlgorithm Members

        /// <summary>
        /// Builds a string representation of the request.
        /// </summary>
        /// <returns>The output respresents the request parameters in a string format.</returns>
        public override string ToString()
        {
            // Each setting is written as one "Name=Value" line, and ParsePropertyFromString reads
            // each pair back. Numbers use the current culture on both sides, so the text only
            // reads back under the same culture.
            StringBuilder outStr = new StringBuilder();

            // A bool is written with bool.ToString as True or False, which Boolean.Parse reads
            // back. Every AppendLine ends its line with Environment.NewLine, the same sequence
            // that the nested-setup escaping further down replaces with '|'.
            outStr.AppendLine("ADCDirect=" + ADCDirect.ToString());
            outStr.AppendLine("ADCDither=" + ADCDither.ToString());
            // An int is written with int.ToString, so the default point count gives the line
            // "AcquisitionPoints=0", and Int32.Parse reads it back.
            outStr.AppendLine("AcquisitionPoints=" + AcquisitionPoints.ToString());
            // The default 0.001 is written as 0.001 under a culture whose decimal separator is a
            // point, and as 0,001 under one that uses a comma. The comma form is harmless on a
            // scalar line, because no split on commas is applied to it.
            outStr.AppendLine("AcquisitionTime=" + AcquisitionTime.ToString());
            outStr.AppendLine("AutoAttenuator=" + AutoAttenuator.ToString());
            outStr.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
            // An enum is written by its name, for example "DataFormat=Double". A value with no
            // defined name is written as its number, which Enum.Parse also accepts when it is read
            // back.
            outStr.AppendLine("DataFormat=" + DataFormat.ToString());
            // A null string is written as an empty value. The parser turns an empty value back
            // into null.
            if (DataSourceLocation == null)
            {
                outStr.AppendLine("DataSourceLocation=");
            }else
            {
               // A non-null location is written verbatim, with no escaping. An '=' or ',' inside
               // it is kept as it is, and the parser stores the whole value unchanged.
               outStr.AppendLine("DataSourceLocation=" + DataSourceLocation);
            }
            outStr.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
            outStr.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());
            outStr.AppendLine("DCCoupled=" + DCCoupled.ToString());
            outStr.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString());
            outStr.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
            outStr.AppendLine("ExternalAtten=" + ExternalAtten.ToString());
            outStr.AppendLine("FilterShape=" + FilterShape.ToString());
            outStr.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString());
            outStr.AppendLine("FrameTriggerPeriod=" + FrameTriggerPeriod.ToString());
            outStr.AppendLine("FrameTriggerSync=" + FrameTriggerSync.ToString());
            outStr.AppendLine("IFBW=" + IFBW.ToString());
            outStr.AppendLine("IFMixACPFilter=" + IFMixACPFilter.ToString());
            outStr.AppendLine("IFWideMax=" + IFWideMax.ToString());
            outStr.AppendLine("IFGain=" + IFGain.ToString());
            outStr.AppendLine("IFType=" + IFType.ToString());
            outStr.AppendLine("LOMode=" + LOMode.ToString());
            outStr.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
            outStr.AppendLine("PreFilterBW=" + PreFilterBW.ToString());
            outStr.AppendLine("PreFilterEnable=" + PreFilterEnable.ToString());
            outStr.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
            outStr.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString());
            outStr.AppendLine("RecycleData=" + RecycleData.ToString());
            outStr.AppendLine("RFGain=" + RFGain.ToString());
            outStr.AppendLine("SampleTime=" + SampleTime.ToString());
            outStr.AppendLine("SignalInput=" + SignalInput.ToString());
            outStr.AppendLine("TimeCorrections=" + TimeCorrections.ToString());
            outStr.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
            outStr.AppendLine("TriggerDelayPoints=" + TriggerDelayPoints.ToString());
            outStr.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
            outStr.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
            outStr.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
            outStr.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
            outStr.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
            outStr.AppendLine("TriggerSource=" + TriggerSource.ToString());
            outStr.AppendLine("TriggerTimeout=" + TriggerTimeout.ToString());
            outStr.AppendLine("Trigger1Output=" + Trigger1Output.ToString());
            outStr.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());
            outStr.AppendLine("Trigger2Output=" + Trigger2Output.ToString());
            outStr.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());
            outStr.AppendLine("UsePreSelector=" + UsePreSelector.ToString());
            outStr.AppendLine("VideoDecimation=" + VideoDecimation.ToString());
            outStr.AppendLine("VideoDecimationMode=" + VideoDecimationMode.ToString());
            outStr.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
            outStr.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
            outStr.AppendLine("IQAccuracyMode=" + IQAccuracyMode.ToString());
            outStr.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
            outStr.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
            // Array elements are joined with commas, and null or empty arrays give an empty value.
            // Elements must not contain commas themselves, or the parser will split them
            // differently.
            if (HWAccListIQConfig == null)
            {
                outStr.AppendLine("HWAccListIQConfig=");
            } else
            {
                // Append, not AppendLine, is used here because the elements are added one by one
                // after the name. The AppendLine("") after the loop closes the line.
                outStr.Append("HWAccListIQConfig=");
                for (int i = 0; i < HWAccListIQConfig.Length; ++i)
                {
                    // The string concatenation calls each element's ToString, and a null element
                    // adds nothing. So {x, null} is written as x's text followed by one comma. An
                    // array whose only element is null is written as an empty value and reads back
                    // as a null array, not as an array with one element.
                    outStr.Append((i > 0 ? "," : "") + HWAccListIQConfig[i]);
                }
                outStr.AppendLine("");
            }

            outStr.AppendLine("GateHoldOffMode=" + GateHoldOffMode.ToString());
            outStr.AppendLine("GateHoldOff=" + GateHoldOff.ToString());
            outStr.AppendLine("GateRecoveryMode=" + GateRecoveryMode.ToString());
            outStr.AppendLine("GateRecovery=" + GateRecovery.ToString());
            outStr.AppendLine("GateDelay=" + GateDelay.ToString());
            outStr.AppendLine("GateDuration=" + GateDuration.ToString());
            outStr.AppendLine("GateLevel=" + GateLevel.ToString());
            outStr.AppendLine("GateMethod=" + GateMethod.ToString());
            outStr.AppendLine("GateSlope=" + GateSlope.ToString());
            outStr.AppendLine("GateSource=" + GateSource.ToString());
            outStr.AppendLine("GateType=" + GateType.ToString());

            outStr.AppendLine("ChannelFilterAlpha=" + ChannelFilterAlpha.ToString());
            outStr.AppendLine("ChannelFilterBandwidth=" + ChannelFilterBandwidth.ToString());
            outStr.AppendLine("ChannelFilterDelay=" + ChannelFilterDelay.ToString());
            outStr.AppendLine("ChannelFilterTapCount=" + ChannelFilterTapCount.ToString());
            outStr.AppendLine("ChannelFilterShape=" + ChannelFilterShape.ToString());
            // Taps are written in the invariant culture, so the commas only separate them.
            if (ChannelFilterTaps == null)
            {
                outStr.AppendLine("ChannelFilterTaps=");
            }
            else
            {
                outStr.Append("ChannelFilterTaps=");
                for (int i = 0; i < ChannelFilterTaps.Length; ++i)
                {
                    // For example, taps {0.5, -1.25} are written as "0.5,-1.25" under any culture.
                    // The 256 zeroed default taps give 256 zeros separated by 255 commas, and they
                    // read back as a 256-element array.
                    outStr.Append((i > 0 ? "," : "") + ChannelFilterTaps[i].ToString(System.Globalization.CultureInfo.InvariantCulture));
                }
                outStr.AppendLine("");
            }

            outStr.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString());
            // The Guid is written in its standard hyphenated form without braces, which the Guid
            // constructor in the parser accepts.
            outStr.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            outStr.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
            outStr.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
            outStr.AppendLine("SetupOnly=" + SetupOnly.ToString());
            outStr.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay.ToString());
            outStr.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
            outStr.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
            outStr.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
            outStr.AppendLine("CaptureID=" + CaptureID.ToString());
            if (CaptureName == null)
            {
                outStr.AppendLine("CaptureName=");
            }
            else
            {
                outStr.AppendLine("CaptureName=" + CaptureName);
            }
            outStr.AppendLine("DeepCapture=" + DeepCapture.ToString());
            outStr.AppendLine("ArbitrarySampleRate=" + ArbitrarySampleRate.ToString());
            outStr.AppendLine("RelativeWBBurstTrigger=" + RelativeWBBurstTrigger.ToString());
            outStr.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + RelativeWBBurstTriggerPeakHoldTime.ToString());
            outStr.AppendLine("YtfLowNoise=" + YtfLowNoise.ToString());
            outStr.AppendLine("AccumulationMode=" + AccumulationMode.ToString());
            outStr.AppendLine("AccumulationCount=" + AccumulationCount.ToString());
            outStr.AppendLine("AccumulationPeriod=" + AccumulationPeriod.ToString());
            outStr.AppendLine("CaptureBitPacking=" + CaptureBitPacking.ToString());
            outStr.AppendLine("GateGlitchMaskHigh=" + GateGlitchMaskHigh.ToString());
            outStr.AppendLine("GateGlitchMaskLow=" + GateGlitchMaskLow.ToString());
            outStr.AppendLine("UseRFPreselector=" + UseRFPreselector.ToString());
            outStr.AppendLine("RFPresel_BandLock=" + RFPresel_BandLock.ToString());
            outStr.AppendLine("RFPresel_CalPath=" + RFPresel_CalPath.ToString());
            outStr.AppendLine("RFPresel_FilterTuningFrequency=" + RFPresel_FilterTuningFrequency.ToString());
            outStr.AppendLine("RFPresel_DDSFrequency=" + RFPresel_DDSFrequency.ToString());
            if (MixerSetup == null)
            {
                // A null MixerSetup writes an empty value. The parser does not test for an empty
                // value in this case. It hands the empty text to MixerSetup.Parse, so what an
                // empty value becomes depends on that method.
                outStr.AppendLine("MixerSetup=");
            }
            else
            {
                // Nested settings must stay on one line and contain no bare '=' or ','. So '='
                // becomes '&', newlines become '|' and ',' becomes '%'. For example "A=1" newline
                // "B=2,3" is written as "A&1|B&2%3".
                outStr.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            outStr.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
            outStr.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
            outStr.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn.ToString());
            if (ExtAmpCorIDs == null)
            {
                outStr.AppendLine("ExtAmpCorIDs=");
            }
            else
            {
                outStr.Append("ExtAmpCorIDs=");
                for (int i = 0; i < ExtAmpCorIDs.Length; ++i)
                {
                    // Strings are appended as they are, so a null or empty ID leaves an empty item
                    // between its neighbours' commas. For example {"a", null, "b"} is written as
                    // "a,,b".
                    outStr.Append((i > 0 ? "," : "") + ExtAmpCorIDs[i]);
                }
                outStr.AppendLine("");
            }
            outStr.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness.ToString());
            outStr.AppendLine("SyncRoute=" + SyncRoute.ToString());
            if (FrequencyMaskTriggerSetup == null)
            {
                outStr.AppendLine("FrequencyMaskTriggerSetup=");
            }
            else
            {
                // This uses the same escaping as MixerSetup. The FrequencyMaskTriggerSetup branch
                // of the parser undoes it.
                outStr.AppendLine("FrequencyMaskTriggerSetup=" + FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            outStr.AppendLine("VarPreampGain=" + VarPreampGain.ToString());
            outStr.AppendLine("FeElectAttenuation=" + FeElectAttenuation.ToString());
            outStr.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
            outStr.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
            outStr.AppendLine("ExternalRxPreampLevel=" + ExternalRxPreampLevel.ToString());
            outStr.AppendLine("CustomUserPortEnabled=" + CustomUserPortEnabled.ToString());
            outStr.AppendLine("IOBCustomOutput=" + IOBCustomOutput.ToString());
            outStr.AppendLine("DiagnosticMode=" + DiagnosticMode.ToString());
            outStr.AppendLine("Transceiver1Mode=" + Transceiver1Mode.ToString());
            outStr.AppendLine("Transceiver2Mode=" + Transceiver2Mode.ToString());
            outStr.AppendLine("UserPort1Direction=" + UserPort1Direction.ToString());
            outStr.AppendLine("UserPort2Direction=" + UserPort2Direction.ToString());
            outStr.AppendLine("LISNType=" + LISNType.ToString());
            outStr.AppendLine("UserPortLine=" + UserPortLine.ToString());
            outStr.AppendLine("ProtectiveEarthMode=" + ProtectiveEarthMode.ToString());
            outStr.AppendLine("HighPassFilterMode=" + HighPassFilterMode.ToString());
            if (FrontEndSetup == null)
            {
                // As with MixerSetup, a null FrontEndSetup writes an empty value, and the parser
                // passes that empty text to IFrontEndSetup.Parse instead of setting null itself.
                outStr.AppendLine("FrontEndSetup=");
            }
            else
            {
                // This uses the same escaping. FrontEndSetup.Parse receives the escaped text as it
                // is.
                outStr.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            outStr.AppendLine("SignalPathOptimization=" + SignalPathOptimization.ToString());
            outStr.AppendLine("Trigger3Output=" + Trigger3Output.ToString());
            outStr.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity.ToString());
            outStr.AppendLine("Trigger4Output=" + Trigger4Output.ToString());
            outStr.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity.ToString());
            if (SyncRouteConnectedModules == null)
            {
                outStr.AppendLine("SyncRouteConnectedModules=");
            }
            else
            {
                outStr.Append("SyncRouteConnectedModules=");
                for (int i = 0; i < SyncRouteConnectedModules.Length; ++i)
                {
                    // Each module number goes through int.ToString in the current culture and is
                    // joined with commas, matching the Split(',') and Int32.Parse in the parser.
                    outStr.Append((i > 0 ? "," : "") + SyncRouteConnectedModules[i].ToString());
                }
                outStr.AppendLine("");
            }
            outStr.AppendLine("TriggerTimeQualificationCriterion=" + TriggerTimeQualificationCriterion.ToString());
            outStr.AppendLine("TriggerTimeQualifyDuration1=" + TriggerTimeQualifyDuration1.ToString());
            outStr.AppendLine("TriggerTimeQualifyDuration2=" + TriggerTimeQualifyDuration2.ToString());
            outStr.AppendLine("ChannelFilterMode=" + ChannelFilterMode.ToString());
            outStr.AppendLine("IFGainOffset=" + IFGainOffset.ToString());
            outStr.AppendLine("PxiTriggerOutputIndex=" + PxiTriggerOutputIndex.ToString());
            outStr.AppendLine("PxiTriggerOutput=" + PxiTriggerOutput.ToString());
            outStr.AppendLine("PxiTriggerOutputPolarity=" + PxiTriggerOutputPolarity.ToString());
            outStr.AppendLine("SegmentedCapture=" + SegmentedCapture.ToString());
            outStr.AppendLine("SegmentCount=" + SegmentCount.ToString());
            outStr.AppendLine("SegmentPreTrigger=" + SegmentPreTrigger.ToString());
            outStr.AppendLine("SegmentPreTriggerPoints=" + SegmentPreTriggerPoints.ToString());
            outStr.AppendLine("SegmentPostTrigger=" + SegmentPostTrigger.ToString());
            outStr.AppendLine("SegmentPostTriggerPoints=" + SegmentPostTriggerPoints.ToString());
            outStr.AppendLine("FixedSegmentLength=" + FixedSegmentLength.ToString());
            outStr.AppendLine("FastSegmentRearm=" + FastSegmentRearm.ToString());
            outStr.AppendLine("SegmentTrigger=" + SegmentTrigger.ToString());
            outStr.AppendLine("SegmentTriggerLevel=" + SegmentTriggerLevel.ToString());
            outStr.AppendLine("SegmentTriggerSlope=" + SegmentTriggerSlope.ToString());
            outStr.AppendLine("SegmentLength=" + SegmentLength.ToString());
            outStr.AppendLine("SegmentLengthPoints=" + SegmentLengthPoints.ToString());
            outStr.AppendLine("ImageProtect=" + ImageProtect.ToString());
            outStr.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());
            outStr.AppendLine("SyncRouteGroup=" + SyncRouteGroup.ToString());
            outStr.AppendLine("LoDithering=" + LoDithering.ToString());
            outStr.AppendLine("ImageShiftType=" + ImageShiftType.ToString());
            outStr.AppendLine("ImageShiftCustom=" + ImageShiftCustom.ToString());
            // The default -1, which means no segment timeout, is written as -1 and read back with
            // Double.Parse, so the sentinel survives the round trip.
            outStr.AppendLine("SegmentTimeout=" + SegmentTimeout.ToString());
            outStr.AppendLine("SoftwareFilterSelect=" + SoftwareFilterSelect.ToString());
            outStr.AppendLine("TRPortPathSelect=" + TRPortPathSelect.ToString());
            outStr.AppendLine("DodgeSpurs=" + DodgeSpurs.ToString());
            outStr.AppendLine("SegmentTriggerHysteresis=" + SegmentTriggerHysteresis.ToString());
            outStr.AppendLine("RFPresel_Filter_Selection=" + RFPresel_Filter_Selection.ToString());
            outStr.AppendLine("AcquisitionPoints64=" + AcquisitionPoints64.ToString());
            // UsePortInSharedMemoryMap is written even though the constructor does not set it, so
            // the line carries the parameters type's starting value for a fresh request.
            outStr.AppendLine("UsePortInSharedMemoryMap=" + UsePortInSharedMemoryMap.ToString());
            if (ExternalCombCalibrationCorrections == null)
            {
                outStr.AppendLine("ExternalCombCalibrationCorrections=");
            }
            else
            {
                outStr.Append("ExternalCombCalibrationCorrections=");
                for (int i = 0; i < ExternalCombCalibrationCorrections.Length; ++i)
                {
                    outStr.Append((i > 0 ? "," : "") + ExternalCombCalibrationCorrections[i].ToString());
                }
                outStr.AppendLine("");
            }

            // The result ends with a newline after the last setting.
            return outStr.ToString();
        }

        /// <summary>
        /// Sets the specified request parameter from a value that is in a string format.
        /// </summary>
        /// <param name="name">The parameter name.</param>
        /// <param name="val">The value in a string format.</param>
        /// <exception cref="ArgumentException">If the parameter does not exist or can not be set,
        /// an exception is thrown.</exception>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are compared case-sensitively, so a name must match the spelling written by
            // ToString exactly. Any name not found here falls through to the base class.
            if (String.Compare(name, "ADCDirect") == 0)
            {
                // Boolean.Parse accepts the True and False that ToString writes, in any letter
                // case and with surrounding whitespace. Any other text throws a FormatException,
                // and a null value throws an ArgumentNullException.
                ADCDirect = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ADCDither") == 0)
            {
                // Enum.Parse throws on a name that is not in the enum. That exception reaches the
                // caller, and the setting is left unchanged.
                ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);
            }
            else if (String.Compare(name, "AcquisitionPoints") == 0)
            {
                // Int32.Parse uses the current culture and throws a FormatException on an empty
                // value. It throws an OverflowException outside the int range, for example on
                // 2147483648.
                AcquisitionPoints = Int32.Parse(val);
            }
            else if (String.Compare(name, "AcquisitionTime") == 0)
            {
                AcquisitionTime = Double.Parse(val);
            }
            else if (String.Compare(name, "AutoAttenuator") == 0)
            {
                AutoAttenuator = Boolean.Parse(val);
            }
            else if (String.Compare(name, "CenterFrequency") == 0)
            {
                CenterFrequency = Double.Parse(val);
            }
            else if (String.Compare(name, "DataFormat") == 0)
            {
                // This Enum.Parse overload is case-sensitive, so "Double" parses and "double"
                // throws an ArgumentException. A numeric string such as "1" is accepted and cast
                // to the enum even if no name has that value.
                DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
            }
            else if (String.Compare(name, "DataSourceLocation") == 0)
            {
                // An empty value clears the location to null, mirroring how ToString writes null.
                if (val == null || val.Length == 0)
                {
                    DataSourceLocation = null;
                }
                else
                {
                    // A non-empty value is stored exactly as received, including any leading or
                    // trailing spaces, because it is not trimmed here.
                    DataSourceLocation = val;
                }
            }
            else if (String.Compare(name, "DataSourceLocationType") == 0)
            {
                DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
            }
            else if (String.Compare(name, "DataSourceSimulationType") == 0)
            {
                DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
            }
            else if (String.Compare(name, "DCCoupled") == 0)
            {
                DCCoupled = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ElecAttBypass") == 0)
            {
                ElecAttBypass = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ElecAttenuation") == 0)
            {
                ElecAttenuation = Double.Parse(val);
            }
            else if (String.Compare(name, "ExternalAtten") == 0)
            {
                ExternalAtten = Double.Parse(val);
            }
            else if (String.Compare(name, "FilterShape") == 0)
            {
                FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);
            }
            else if (String.Compare(name, "FrameTrigOffsetOnce") == 0)
            {
                FrameTrigOffsetOnce = Double.Parse(val);
            }
            else if (String.Compare(name, "FrameTriggerPeriod") == 0)
            {
                FrameTriggerPeriod = Double.Parse(val);
            }
            else if (String.Compare(name, "FrameTriggerSync") == 0)
            {
                FrameTriggerSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
            }
            else if (String.Compare(name, "IFBW") == 0)
            {
                IFBW = Double.Parse(val);
            }
            else if (String.Compare(name, "IFMixACPFilter") == 0)
            {
                IFMixACPFilter = Boolean.Parse(val);
            }
            else if (String.Compare(name, "IFWideMax") == 0)
            {
                IFWideMax = Boolean.Parse(val);
            }
            else if (String.Compare(name, "IFGain") == 0)
            {
                IFGain = Double.Parse(val);
            }
            else if (String.Compare(name, "IFType") == 0)
            {
                IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);
            }
            else if (String.Compare(name, "LOMode") == 0)
            {
                LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
            }
            else if (String.Compare(name, "MechAttenuation") == 0)
            {
                MechAttenuation = Double.Parse(val);
            }
            else if (String.Compare(name, "PreFilterBW") == 0)
            {
                PreFilterBW = Double.Parse(val);
            }
            else if (String.Compare(name, "PreFilterEnable") == 0)
            {
                PreFilterEnable = (PreFilterEnable)Enum.Parse(typeof(PreFilterEnable), val);
            }
            else if (String.Compare(name, "PreAmpMode") == 0)
            {
                PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
            }
            else if (String.Compare(name, "PreSelectorOffset") == 0)
            {
                PreSelectorOffset = Double.Parse(val);
            }
            else if (String.Compare(name, "RecycleData") == 0)
            {
                RecycleData = (OffLowMedHigh)Enum.Parse(typeof(OffLowMedHigh), val);
            }
            else if (String.Compare(name, "RFGain") == 0)
            {
                RFGain = Double.Parse(val);
            }
            else if (String.Compare(name, "SampleTime") == 0)
            {
                SampleTime = Double.Parse(val);
            }
            else if (String.Compare(name, "SignalInput") == 0)
            {
                SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
            }
            else if (String.Compare(name, "TimeCorrections") == 0)
            {
                TimeCorrections = (OnOff)Enum.Parse(typeof(OnOff), val);
            }
            else if (String.Compare(name, "TriggerDelay") == 0)
            {
                TriggerDelay = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerDelayPoints") == 0)
            {
                TriggerDelayPoints = Int32.Parse(val);
            }
            else if (String.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                TriggerGlitchMaskHigh = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                TriggerGlitchMaskLow = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerHoldoff") == 0)
            {
                TriggerHoldoff = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerLevel") == 0)
            {
                TriggerLevel = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerSlope") == 0)
            {
                TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (String.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (String.Compare(name, "TriggerTimeout") == 0)
            {
                TriggerTimeout = Double.Parse(val);
            }
            else if (String.Compare(name, "Trigger1Output") == 0)
            {
                Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (String.Compare(name, "Trigger1OutputPolarity") == 0)
            {
                Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "Trigger2Output") == 0)
            {
                Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (String.Compare(name, "Trigger2OutputPolarity") == 0)
            {
                Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "UsePreSelector") == 0)
            {
                UsePreSelector = Boolean.Parse(val);
            }
            else if (String.Compare(name, "VideoDecimation") == 0)
            {
                VideoDecimation = Int32.Parse(val);
            }
            else if (String.Compare(name, "VideoDecimationMode") == 0)
            {
                VideoDecimationMode = (AutoManual)Enum.Parse(typeof(AutoManual), val);
            }
            else if (String.Compare(name, "FrequencyReferenceSource") == 0)
            {
                FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
            }
            else if (String.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                ExternalReferenceFrequency = Double.Parse(val);
            }
            else if (String.Compare(name, "IQAccuracyMode") == 0)
            {
                IQAccuracyMode = Boolean.Parse(val);
            }
            else if (String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
            {
                FrameTrigSyncGlitchMaskHigh = Double.Parse(val);
            }
            else if (String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
            {
                FrameTrigSyncGlitchMaskLow = Double.Parse(val);
            }
            else if (String.Compare(name, "HWAccListIQConfig") == 0)
            {
                // Trim is called on val, so val must not be null here. An empty or whitespace-only
                // value clears the array to null.
                if (val.Trim() == String.Empty)
                {
                    // Setting null replaces the parameters' array reference. Any code still
                    // holding the old array keeps the old elements.
                    HWAccListIQConfig = null;
                }
                else
                {
                    // Split returns one more item than the number of commas. So "x," gives two
                    // items, and the empty second item becomes a null element in the loop below.
                    string[] components = val.Split(',');
                    // The existing array is reused when the lengths match, so other holders of
                    // that array see the new contents. A new array is created only when the count
                    // changes.
                    if ((HWAccListIQConfig == null) || (HWAccListIQConfig.Length != components.Length))
                    {
                        // A newly created array starts with all slots null, and the loop below
                        // overwrites every slot, so no element from an earlier array of a
                        // different length remains.
                        HWAccListIQConfig = new HWAccListIQInfo[components.Length];
                    }
                    for (int i = 0; i < HWAccListIQConfig.Length; i++)
                    {
                        // An empty item between commas becomes a null element. For example "a,,b"
                        // gives three entries with the middle one null.
                        if (components[i] == null || components[i].Length == 0)
                        {
                            HWAccListIQConfig[i] = null;
                        }
                        else
                        {
                            // The new element is stored in the array before its Parse runs. If
                            // Parse throws, the array holds that fresh object in slot i, while
                            // slots after it keep their earlier contents when the array was
                            // reused.
                            HWAccListIQConfig[i] = new HWAccListIQInfo();
                            // Each element parses its own text, which must not contain a comma.
                            HWAccListIQConfig[i].Parse(components[i]);
                        }
                    }
                }
            }
            else if (String.Compare(name, "GateHoldOffMode") == 0)
            {
                GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode), val);
            }
            else if (String.Compare(name, "GateHoldOff") == 0)
            {
                GateHoldOff = Double.Parse(val);
            }
            else
            if (String.Compare(name, "GateRecoveryMode") == 0)
            {
                // Here and below, an else followed on the next line by an if still forms part of
                // the same else-if chain, so at most one branch runs for a given name.
                GateRecoveryMode = (GateRecoveryMode)Enum.Parse(typeof(GateRecoveryMode), val);
            }
            else if (String.Compare(name, "GateRecovery") == 0)
            {
                GateRecovery = Double.Parse(val);
            }
            else
            if (String.Compare(name, "GateDelay") == 0)
            {
                GateDelay = Double.Parse(val);
            }
            else if (String.Compare(name, "GateDuration") == 0)
            {
                GateDuration = Double.Parse(val);
            }
            else
            if (String.Compare(name, "GateLevel") == 0)
            {
                GateLevel = Double.Parse(val);
            }
            else
            if (String.Compare(name, "GateMethod") == 0)
            {
                GateMethod = (GateMethod)Enum.Parse(typeof(GateMethod), val);
            }
            else
            if (String.Compare(name, "GateSlope") == 0)
            {
                GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
            }
            else
            if (String.Compare(name, "GateSource") == 0)
            {
                GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
            }
            else
            if (String.Compare(name, "GateType") == 0)
            {
                GateType = (GateType)Enum.Parse(typeof(GateType), val);
            }
            else
            if (String.Compare(name, "ChannelFilterAlpha") == 0)
            {
                ChannelFilterAlpha = Double.Parse(val);
            }
            else
            if (String.Compare(name, "ChannelFilterBandwidth") == 0)
            {
                ChannelFilterBandwidth = Double.Parse(val);
            }
            else
            if (String.Compare(name, "ChannelFilterDelay") == 0)
            {
                ChannelFilterDelay = Double.Parse(val);
            }
            else
            if (String.Compare(name, "ChannelFilterTapCount") == 0)
            {
                ChannelFilterTapCount = Int32.Parse(val);
            }
            else
            if (String.Compare(name, "ChannelFilterShape") == 0)
            {
                ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), val);
            }
            else
            if (String.Compare(name, "ChannelFilterTaps") == 0)
            {
                // Each tap goes through Double.Parse in the invariant culture, so a single bad item
                // throws after earlier taps have already been overwritten.
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterTaps = null;
                }
                else
                {
                    string[] components = val.Split(',');
                    if ((ChannelFilterTaps == null) || (ChannelFilterTaps.Length != components.Length))
                    {
                        ChannelFilterTaps = new double[components.Length];
                    }
                    for (int i = 0; i < ChannelFilterTaps.Length; i++)
                    {
                        ChannelFilterTaps[i] = Double.Parse(components[i], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else
            if (String.Compare(name, "ForceFrameTrigSync") == 0)
            {
                ForceFrameTrigSync = Boolean.Parse(val);
            }
            else
            if ((String.Compare(name, "ResourceHandle") == 0))
            {
                // The Guid constructor throws on text that is not in a Guid format, including an
                // empty value.
                ResourceHandle = new Guid(val);
            }
            else
            if (String.Compare(name, "AuxIFOutType") == 0)
            {
                AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
            }
            else
            if (String.Compare(name, "ArbIFOutFreq") == 0)
            {
                ArbIFOutFreq = double.Parse(val);
            }
            else
            if (String.Compare(name, "SetupOnly") == 0)
            {
                SetupOnly = bool.Parse(val);
            }
            else
            if (String.Compare(name, "EnableAuxTriggerDelay") == 0)
            {
                EnableAuxTriggerDelay = bool.Parse(val);
            }
            else
            if (String.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
            }
            else
            if (String.Compare(name, "LowBandSwitchBypass") == 0)
            {
                LowBandSwitchBypass = bool.Parse(val);
            }
            else
            if (String.Compare(name, "MechanicalAttenuatorBypass") == 0)
            {
                MechanicalAttenuatorBypass = bool.Parse(val);
            }
            else
            if ((String.Compare(name, "CaptureID") == 0))
            {
                // CaptureID follows the same rule as ResourceHandle. ToString always writes a full
                // Guid for it, so only text not produced by ToString can reach the constructor's
                // exception.
                CaptureID = new Guid(val);
            }
            else
            if (String.Compare(name, "CaptureName") == 0)
            {
                // An empty name is stored as null, not as "".
                if (val == null || val.Length == 0)
                {
                    CaptureName = null;
                }
                else
                {
                    CaptureName = val;
                }
            }
            else
            if (String.Compare(name, "DeepCapture") == 0)
            {
                DeepCapture = Boolean.Parse(val);
            }
            else
            if (String.Compare(name, "ArbitrarySampleRate") == 0)
            {
                ArbitrarySampleRate = Boolean.Parse(val);
            }
            else
            if (String.Compare(name, "RelativeWBBurstTrigger") == 0)
            {
                RelativeWBBurstTrigger = Boolean.Parse(val);
            }
            else
            if (String.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
            {
                RelativeWBBurstTriggerPeakHoldTime = Double.Parse(val);
            }
            else
            if (String.Compare(name, "YtfLowNoise") == 0)
            {
                YtfLowNoise = Boolean.Parse(val);
            }
            else
            if (String.Compare(name, "AccumulationMode") == 0)
            {
                AccumulationMode = (AccumulationModeEnum)Enum.Parse(typeof(AccumulationModeEnum), val);
            }
            else
            if (String.Compare(name, "AccumulationCount") == 0)
            {
                AccumulationCount = Int32.Parse(val);
            }
            else
            if (String.Compare(name, "AccumulationPeriod") == 0)
            {
                AccumulationPeriod = Int32.Parse(val);
            }
            else
            if (String.Compare(name, "CaptureBitPacking") == 0)
            {
                CaptureBitPacking = (CaptureBitPackingEnum)Enum.Parse(typeof(CaptureBitPackingEnum), val);
            }
            else
            if (String.Compare(name, "GateGlitchMaskHigh") == 0)
            {
                GateGlitchMaskHigh = Double.Parse(val);
            }
            else
            if (String.Compare(name, "GateGlitchMaskLow") == 0)
            {
                GateGlitchMaskLow = Double.Parse(val);
            }
            else
            if (String.Compare(name, "UseRFPreselector") == 0)
            {
                UseRFPreselector = bool.Parse(val);
            }
            else
            if (String.Compare(name, "RFPresel_BandLock") == 0)
            {
                RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val);
            }
            else
            if (String.Compare(name, "RFPresel_CalPath") == 0)
            {
                RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum), val);
            }
            else
            if (String.Compare(name, "RFPresel_FilterTuningFrequency") == 0)
            {
                RFPresel_FilterTuningFrequency = double.Parse(val);
            }
            else
            if (String.Compare(name, "RFPresel_DDSFrequency") == 0)
            {
                RFPresel_DDSFrequency = double.Parse(val);
            }
            else
            if (String.Compare(name, "MixerSetup") == 0)
            {
                // The escaped form written by ToString is passed to MixerSetup.Parse unchanged, so
                // that method has to undo the '&', '|' and '%' replacements itself.
                MixerSetup = ExternalMixing.MixerSetup.Parse(val);
            }
            else
            if (String.Compare(name, "UseExternalSwitchBox") == 0)
            {
                UseExternalSwitchBox = bool.Parse(val);
            }
            else
            if (String.Compare(name, "ExternalRxInSwitch") == 0)
            {
                ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);
            }
            else
            if (String.Compare(name, "ExternalRxPreampOn") == 0)
            {
                ExternalRxPreampOn = bool.Parse(val);
            }
            else
            if (String.Compare(name, "ExtAmpCorIDs") == 0)
            {
                // The empty-value and array-reuse rules are the same as for HWAccListIQConfig, but
                // each non-empty item is stored as the raw string. Items are not trimmed, so "a,
                // b" stores " b" with its leading space.
                if (val.Trim() == String.Empty)
                {
                    ExtAmpCorIDs = null;
                }
                else
                {
                    string[] components = val.Split(',');
                    if ((ExtAmpCorIDs == null) || (ExtAmpCorIDs.Length != components.Length))
                    {
                        ExtAmpCorIDs = new string[components.Length];
                    }
                    for (int i = 0; i < ExtAmpCorIDs.Length; ++i)
                    {
                        if (components[i] == null || components[i].Length == 0)
                        {
                            ExtAmpCorIDs[i] = null;
                        }
                        else
                        {
                            ExtAmpCorIDs[i] = components[i];
                        }
                    }
                }
            }
            else
            if (String.Compare(name, "ExtendIfFlatness") == 0)
            {
                ExtendIfFlatness = bool.Parse(val);
            }
            else
            if (String.Compare(name, "SyncRoute") == 0)
            {
                SyncRoute = (SyncConfig)Enum.Parse(typeof(SyncConfig), val);
            }
            else
            if (String.Compare(name, "FrequencyMaskTriggerSetup") == 0)
            {
                // The setup is always replaced with a new object. Names missing from the text keep
                // that object's defaults, not the previous values.
                FrequencyMaskTriggerSetup = new SAPhysics.FrequencyMaskTrigger.FrequencyMaskTriggerSetup();
                // Each '|' piece is one original line, written as "name&value".
                string[] components = val.Split('|');
                // For example, a nested text of "Level=3" and "Points=1,2" on two lines arrives as
                // "Level&3|Points&1%2|". It splits into "Level&3", "Points&1%2" and an empty
                // piece, and each piece is matched on its own.
                foreach (string str in components)
                {
                    // The greedy name group takes everything up to the last '&'. For example
                    // "A&B&1" gives the name "A&B" and the value "1".
                    System.Text.RegularExpressions.Regex regexParams = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)",
                      System.Text.RegularExpressions.RegexOptions.IgnoreCase);

                    // A piece with nothing before its '&', such as "&5", does not match, because
                    // the name group needs at least one character. It is skipped like a piece with
                    // no '&' at all.
                    System.Text.RegularExpressions.Match mParams = regexParams.Match(str);
                    // Pieces without an '&', such as an empty trailing piece, are skipped without
                    // raising an error.
                    if (mParams.Success == true)
                    {
                        // Result expands the ${name} group reference into the text that group
                        // captured, which is the part before the last '&'.
                        string valName = mParams.Result("${name}");
                        // Only '%' is turned back into ','. The '&' and '|' replacements are
                        // resolved by splitting on those characters.
                        string valValue = mParams.Result("${value}").Replace("%",",");
                        // If the nested setup rejects a name or a value, the exception leaves
                        // FrequencyMaskTriggerSetup already replaced by the new object, holding
                        // only the pieces handled before the failure.
                        FrequencyMaskTriggerSetup.ParsePropertyFromString(valName, valValue);
                    }
                }
            }
            else
            if (String.Compare(name, "VarPreampGain") == 0)
            {
                VarPreampGain = Double.Parse(val);
            }
            else
            if (String.Compare(name, "FeElectAttenuation") == 0)
            {
                FeElectAttenuation = Double.Parse(val);
            }
            else if (String.Compare(name, "AutoFeGainMode") == 0)
            {
                AutoFeGainMode = bool.Parse(val);
            }
            else if (String.Compare(name, "AutoFeGain") == 0)
            {
                AutoFeGain = double.Parse(val);
            }
            else if (String.Compare(name, "ExternalRxPreampLevel") == 0)
            {
                ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel)Enum.Parse(typeof(ExternalSwitchBoxPreampLevel), val);
            }
            else
            if (String.Compare(name, "CustomUserPortEnabled") == 0)
            {
                CustomUserPortEnabled = Boolean.Parse(val);
            }
            else
            if (String.Compare(name, "IOBCustomOutput") == 0)
            {
                IOBCustomOutput = Int32.Parse(val);
            }
            else
            if (String.Compare(name, "DiagnosticMode") == 0)
            {
                DiagnosticMode = Boolean.Parse(val);
            }
            else
            if (String.Compare(name, "Transceiver1Mode") == 0)
            {
                Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
            }
            else
            if (String.Compare(name, "Transceiver2Mode") == 0)
            {
                Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
            }
            else
            if (String.Compare(name, "UserPort1Direction") == 0)
            {
                UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
            }
            else
            if (String.Compare(name, "UserPort2Direction") == 0)
            {
                UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
            }
            else
            if (String.Compare(name, "LISNType") == 0)
            {
                LISNType = (LISNType)Enum.Parse(typeof(LISNType), val);
            }
            else
            if (String.Compare(name, "UserPortLine") == 0)
            {
                UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val);
            }
            else
            if (String.Compare(name, "ProtectiveEarthMode") == 0)
            {
                ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val);
            }
            else
            if (String.Compare(name, "HighPassFilterMode") == 0)
            {
                HighPassFilterMode = Boolean.Parse(val);
            }
            else if (String.Compare(name, "FrontEndSetup") == 0)
            {
                // Parsing is delegated to FrontEndSetup.Parse, with the value still in its escaped
                // form.
                FrontEndSetup = SAPhysics.PowerRanging.IFrontEndSetup.Parse(val);
            }
            else
            if (String.Compare(name, "SignalPathOptimization") == 0)
            {
                SignalPathOptimization = (SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode), val);
            }
            else
            if (String.Compare(name, "Trigger3Output") == 0)
            {
                Trigger3Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else
            if (String.Compare(name, "Trigger3OutputPolarity") == 0)
            {
                Trigger3OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else
            if (String.Compare(name, "Trigger4Output") == 0)
            {
                Trigger4Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else
            if (String.Compare(name, "Trigger4OutputPolarity") == 0)
            {
                Trigger4OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else
            if (String.Compare(name, "SyncRouteConnectedModules") == 0)
            {
                // The rules match the other arrays: an empty value gives null, the array is reused
                // when the length is unchanged, and every item must be an integer.
                if (val.Trim() == String.Empty)
                {
                    SyncRouteConnectedModules = null;
                }
                else
                {
                    string[] components = val.Split(',');
                    if ((SyncRouteConnectedModules == null) || (SyncRouteConnectedModules.Length != components.Length))
                    {
                        SyncRouteConnectedModules = new int[components.Length];
                    }
                    for (int i = 0; i < SyncRouteConnectedModules.Length; ++i)
                    {
                        // An empty item, as in "2,,5", makes Int32.Parse throw a FormatException.
                        // When the array was reused, the items before the empty one have already
                        // been written into it.
                        SyncRouteConnectedModules[i] = Int32.Parse(components[i]);
                    }
                }
            }
            else
            if (String.Compare(name, "TriggerTimeQualificationCriterion") == 0)
            {
                TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria), val);
            }
            else
            if (String.Compare(name, "TriggerTimeQualifyDuration1") == 0)
            {
                TriggerTimeQualifyDuration1 = Double.Parse(val);
            }
            else
            if (String.Compare(name, "TriggerTimeQualifyDuration2") == 0)
            {
                TriggerTimeQualifyDuration2 = Double.Parse(val);
            }
            else
            if (String.Compare(name, "ChannelFilterMode") == 0)
            {
                ChannelFilterMode = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), val);
            }
            else
            if (String.Compare(name, "IFGainOffset") == 0)
            {
                IFGainOffset = Int32.Parse(val);
            }
            else
            if (String.Compare(name, "PxiTriggerOutputIndex") == 0)
            {
                PxiTriggerOutputIndex = Int32.Parse(val);
            }
            else
            if (String.Compare(name, "PxiTriggerOutput") == 0)
            {
                PxiTriggerOutput = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else
            if (String.Compare(name, "PxiTriggerOutputPolarity") == 0)
            {
                PxiTriggerOutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "SegmentedCapture") == 0)
            {
                SegmentedCapture = Boolean.Parse(val);
            }
            else if (String.Compare(name, "SegmentCount") == 0)
            {
                SegmentCount = Int32.Parse(val);
            }
            else if (String.Compare(name, "SegmentPreTrigger") == 0)
            {
                SegmentPreTrigger = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentPreTriggerPoints") == 0)
            {
                SegmentPreTriggerPoints = Int32.Parse(val);
            }
            else if (String.Compare(name, "SegmentPostTrigger") == 0)
            {
                SegmentPostTrigger = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentPostTriggerPoints") == 0)
            {
                SegmentPostTriggerPoints = Int32.Parse(val);
            }
            else if (String.Compare(name, "FixedSegmentLength") == 0)
            {
                FixedSegmentLength = Boolean.Parse(val);
            }
            else if (String.Compare(name, "FastSegmentRearm") == 0)
            {
                FastSegmentRearm = Boolean.Parse(val);
            }
            else if (String.Compare(name, "SegmentTrigger") == 0)
            {
                SegmentTrigger = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (String.Compare(name, "SegmentTriggerLevel") == 0)
            {
                SegmentTriggerLevel = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentTriggerSlope") == 0)
            {
                SegmentTriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (String.Compare(name, "SegmentLength") == 0)
            {
                SegmentLength = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentLengthPoints") == 0)
            {
                SegmentLengthPoints = Int32.Parse(val);
            }
            else if (String.Compare(name, "ImageProtect") == 0)
            {
                ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
            }
            else if (String.Compare(name, "SecondInputAttenuation") == 0)
            {
                SecondInputAttenuation = Double.Parse(val);
            }
            else if (String.Compare(name, "SyncRouteGroup") == 0)
            {
                SyncRouteGroup = (SyncRouteGroup)Enum.Parse(typeof(SyncRouteGroup), val);
            }
            else if (String.Compare(name, "LoDithering") == 0)
            {
                LoDithering = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ImageShiftType") == 0)
            {
                ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
            }
            else if (String.Compare(name, "ImageShiftCustom") == 0)
            {
                ImageShiftCustom = Double.Parse(val);
            }
            else if (String.Compare(name, "SegmentTimeout") == 0)
            {
                SegmentTimeout = Double.Parse(val);
            }
            else if (String.Compare(name, "SoftwareFilterSelect") == 0)
            {
                SoftwareFilterSelect  = (SoftwareFirFilterType)Enum.Parse(typeof(SoftwareFirFilterType), val);
            }
            else if (String.Compare(name, "TRPortPathSelect") == 0)
            {
                TRPortPathSelect = (TRPortPathSelection)Enum.Parse(typeof(TRPortPathSelection), val);
            }
            else if (String.Compare(name, "DodgeSpurs") == 0)
            {
                DodgeSpurs = Boolean.Parse(val);
            }
            else if (String.Compare(name, "SegmentTriggerHysteresis") == 0)
            {
                SegmentTriggerHysteresis = Double.Parse(val);
            }
            else if (String.Compare(name, "RFPresel_Filter_Selection") == 0)
            {
                RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val);
            }
            else if (String.Compare(name, "AcquisitionPoints64") == 0)
            {
                // Int64.Parse takes the full long range, so "5000000000" is stored here without
                // overflow, while the same text read for AcquisitionPoints throws.
                AcquisitionPoints64 = Int64.Parse(val);
            }
            else if (String.Compare(name, "UsePortInSharedMemoryMap") == 0)
            {
                UsePortInSharedMemoryMap = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ExternalCombCalibrationCorrections") == 0)
            {
                // The rules match the other arrays. Guid.Parse throws on an empty item, so "a,,b"
                // cannot be read back here, unlike ExtAmpCorIDs.
                if (val.Trim() == String.Empty)
                {
                    ExternalCombCalibrationCorrections = null;
                }
                else
                {
                    // Splitting on ',' matches the join in ToString, because the text of a Guid
                    // contains no commas. A value holding a single Guid yields one item and a
                    // one-element array.
                    string[] components = val.Split(',');
                    if ((ExternalCombCalibrationCorrections == null) || (ExternalCombCalibrationCorrections.Length != components.Length))
                    {
                        ExternalCombCalibrationCorrections = new Guid[components.Length];
                    }
                    for (int i = 0; i < ExternalCombCalibrationCorrections.Length; i++)
                    {
                        // Guid.Parse accepts the hyphenated form that ToString writes. If it
                        // throws partway through, earlier slots of a reused array already hold
                        // their new Guids.
                        ExternalCombCalibrationCorrections[i] = Guid.Parse(components[i]);
                    }
                }
            }
            else
            {
                // Names not handled here go to PhysicsRequest, which decides what happens to
                // unknown names.
                base.ParsePropertyFromString(name, val);
            }
        }
    }
}
