/*
 * Builds the settings for one swept acquisition request, gives them to an algorithm object, and
 * exposes completion, new-data, trigger and wait-for-trigger events from that algorithm. The
 * constructor creates a SweptBucketsParameters instance, stores it in the base class's
 * m_Parameters and fills every setting with a default. The pass-through properties then read and
 * write that one object through the PhysicsParameters cast, so the request keeps no second copy of
 * any setting. PreviewSettings hands the algorithm a clone of the parameters, and the four event
 * accessors register handlers with the algorithm under one shared lock, keyed by the parameters'
 * Guid or by the completion event client. ToString writes the settings as Name=value lines and
 * ParsePropertyFromString reads one pair back, so both methods must name the same properties. A
 * nested wrapper sits in front of each NewData handler and copies the event's traces into
 * client-held buffers before that handler runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.PowerRanging;
using System.ComponentModel;
using PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.SAPhysics.SweptBuckets
{

    /// <summary>
    /// Parameters for configuring SweptBuckets acquisition request
    /// </summary>
    public class SweptBucketsRequest :
        PhysicsRequest,
        ISweptBucketsRequest21
    {
        /// <summary>
        /// 
        /// </summary>
        public bool notifyFlag; //server issue

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public SweptBucketsParameters PhysicsParameters
        {
            // The `as` cast yields null if m_Parameters holds any other type. Every pass-through
            // property would then throw NullReferenceException.
            get
            {
                // The cast runs again on every access rather than being cached in a field. A later
                // assignment to m_Parameters is therefore seen at once by every pass-through
                // property, by ToString and by the event accessors that read
                // PhysicsParameters.Guid.
                return m_Parameters as SweptBucketsParameters;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public CompleteEventArgs PreviewSettings()
        {
            // This prefers the ISweptBucketsEventsAlgorithm10 overload, which also receives the
            // completion event client. Otherwise it falls back to the plain algorithm call.
            if (m_algorithm is ISweptBucketsEventsAlgorithm10)
            {
                // This as cast repeats the is test just above, so i cannot be null inside this
                // branch. The second cast is needed only to call the overload that takes the
                // completion event client.
                ISweptBucketsEventsAlgorithm10 i = m_algorithm as ISweptBucketsEventsAlgorithm10;
                // The algorithm works on a clone rather than on m_Parameters itself. The `as` cast
                // returns null if the algorithm's result is not a CompleteEventArgs.
                return i.PreviewSettings(m_Parameters.Clone() as PhysicsParameters, m_CompleteEventClient) as CompleteEventArgs;
            } 
            else
                return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// A single lock serializes add and remove for all four events, so registrations for
        /// different events never interleave.
        /// </summary>
        private object m_eventLock = new object();

        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="algorithm"></param>
		public SweptBucketsRequest(IPhysicsAlgorithm algorithm)
            :
            base(algorithm)
        {
            // This must come first, because every following line reaches the parameters through
            // the PhysicsParameters cast of m_Parameters.
            m_Parameters = new SweptBucketsParameters();
            // The parameters get the same algorithm reference that the base constructor received.
            this.PhysicsParameters.Algorithm = m_algorithm;
            // The enum defaults set here come back from ToString as member names, for example
            // Auto. ParsePropertyFromString maps that name back to the same member with
            // Enum.Parse, so a default written and read again is unchanged.
            this.PhysicsParameters.ADCAutoRangeMode = ADCAutoRangeMode.Auto;
            this.PhysicsParameters.ADCDither = ADCDitherMode.Off;
            this.PhysicsParameters.AutoTriggerMode = false;
            this.PhysicsParameters.AutoTriggerTime = 0.0;
            // BandLock, LOBandLock and InternalTGBandLock all start at -1. int.ToString writes
            // this as "-1" and int.Parse reads the same text back, so the value survives a save
            // and reload unchanged.
            this.PhysicsParameters.BandLock = -1;
            // The default sweep is centred at 0.5E+8 = 50,000,000. With the 1.0E+06 span below, it
            // covers 49,500,000 to 50,500,000.
            this.PhysicsParameters.CenterFrequency = 0.5E+8;
            this.PhysicsParameters.DCCoupled = false;
            // DataAmount starts at 1001 and is written as "DataAmount=1001". The NewData wrapper
            // further down does not read this value. It copies however many points each event's
            // traces actually hold.
            this.PhysicsParameters.DataAmount = 1001;
            // The path is stored exactly as written, with no directory attached and nothing
            // resolved here. ToString writes it verbatim after "DataSourceLocation=".
            this.PhysicsParameters.DataSourceLocation = @"SweptBuckets.csv";
            this.PhysicsParameters.DataSourceLocationType = DataSource.LocationType.File;
            this.PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
            this.PhysicsParameters.DataOffset = 0;
            // All three detector, video bandwidth and averaging slots get values even though
            // NumDetectors starts at 1. Raising NumDetectors therefore finds no slot without a
            // setting.
            this.PhysicsParameters.DetectorMode1 = DetectorMode.RosenFell;
            this.PhysicsParameters.DetectorMode2 = DetectorMode.RosenFell;
            this.PhysicsParameters.DetectorMode3 = DetectorMode.RosenFell;
            // ElecAttenuation is 0.0 while ElecAttBypass is true. These are two independent
            // fields, and nothing in this class keeps them consistent when either one is changed
            // later.
            this.PhysicsParameters.ElecAttenuation = 0.0;
            this.PhysicsParameters.ElecAttBypass = true;
            this.PhysicsParameters.FrameTrigPeriod = 0.0;
            this.PhysicsParameters.FrameTrigSync = PeriodTrigSyncSource.None;
            this.PhysicsParameters.FrameTrigOffsetOnce = 0.0;
            // GainBalanceMode is a plain string, not an enum. ParsePropertyFromString therefore
            // stores any non-empty text for it without checking it against a set of allowed names,
            // unlike the enum-typed settings, which throw on an unknown name.
            this.PhysicsParameters.GainBalanceMode = "DynamicRange";
            this.PhysicsParameters.GateHoldOffMode = GateHoldOffMode.Auto;
            this.PhysicsParameters.GateHoldOff = 0.0;
            this.PhysicsParameters.GateDelay = 0.0;
            this.PhysicsParameters.GateDuration = 0.0;
            // double.ToString writes 5.0 as "5" and 0.0 as "0". double.Parse reads both texts back
            // to exactly the same values, so whole-number defaults like these survive a round trip
            // without loss.
            this.PhysicsParameters.GateLevel = 5.0;
            this.PhysicsParameters.GateMethod = GateMethod.None;
            this.PhysicsParameters.GateSlope = GateSlope.Positive;
            this.PhysicsParameters.GateSource = GateSource.ExtRear;
            this.PhysicsParameters.GateType = GateType.Edge;
            this.PhysicsParameters.IFGain = 0.0;
            this.PhysicsParameters.IFWideMax = false;
            this.PhysicsParameters.IFMixACPFilter = false;
            this.PhysicsParameters.LOMode = LOMode.SLW;
            this.PhysicsParameters.LOBandLock = -1;
            this.PhysicsParameters.MechAttenuation = 10.0;
            this.PhysicsParameters.NarrowBurstTrigger = false;
            this.PhysicsParameters.NumDetectors = 1;
            this.PhysicsParameters.ParkLO = ParkLOMode.Off;
            this.PhysicsParameters.ParkLOFrequency = 0.0;
            this.PhysicsParameters.ParkPreselector = false;
            this.PhysicsParameters.PreSelectorOffset = 0.0;
            this.PhysicsParameters.Repeat = false;
            // ResolutionBW, Span and the three VideoBW slots all start at 1.0E+06, which
            // double.ToString writes as "1000000". Each is a separate field, so later changing one
            // leaves the others at this default.
            this.PhysicsParameters.ResolutionBW = 1.0E+06;
            this.PhysicsParameters.RBWType = RBWType.Gaussian;
            this.PhysicsParameters.SignalInput = SignalInput.FpMainRf;
            this.PhysicsParameters.Span = 1.0E+06;
            // SweepTime is 0.001. Under a culture whose decimal separator is a comma, ToString
            // writes "0,001". A double.Parse call under a culture that uses a point for decimals
            // and a comma for grouping reads that text as 1, not 0.001.
            this.PhysicsParameters.SweepTime = 0.001;
            this.PhysicsParameters.TGOffset = 0.0;
            this.PhysicsParameters.TGState = false;
            this.PhysicsParameters.Trigger1Output = TriggerOutType.Sweeping;
            this.PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
            this.PhysicsParameters.Trigger2Output = TriggerOutType.Off;
            this.PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
            this.PhysicsParameters.TVTriggerField = TVTriggerField.EntireFrame;
            this.PhysicsParameters.TVTriggerLine = 0;
            this.PhysicsParameters.TVTriggerSource = TVTriggerSource.SpectrumAnalyzer;
            this.PhysicsParameters.TVTriggerStandard = TVTriggerStandard.NTSC_M;
            this.PhysicsParameters.TriggerDelay = 0.0;
            this.PhysicsParameters.TriggerDelayMode = false;
            this.PhysicsParameters.TriggerGlitchMaskHigh = 0.0;
            this.PhysicsParameters.TriggerGlitchMaskLow = 0.0;
            this.PhysicsParameters.TriggerHoldoff = 0.0;
            this.PhysicsParameters.TriggerHoldoffMode = false;
            this.PhysicsParameters.TriggerLevel = 0.5;
            this.PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            this.PhysicsParameters.TriggerSource = TriggerSource.Free;
            this.PhysicsParameters.UpdateInterval = 0.0;
            this.PhysicsParameters.UseACP = false;
            this.PhysicsParameters.PreAmpMode = PreAmpMode.Off;
            this.PhysicsParameters.UsePreSelector = true;
            this.PhysicsParameters.VideoBW1 = 1.0E+06;
            this.PhysicsParameters.VideoBW2 = 1.0E+06;
            this.PhysicsParameters.VideoBW3 = 1.0E+06;
            this.PhysicsParameters.VBWAverageType1 = VBWAverageType.LogPowerAverage;
            this.PhysicsParameters.VBWAverageType2 = VBWAverageType.LogPowerAverage;
            this.PhysicsParameters.VBWAverageType3 = VBWAverageType.LogPowerAverage;
            this.PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            // ExternalReferenceFrequency starts at 1.0E+7, which ToString writes as "10000000". It
            // is stored even while FrequencyReferenceSource selects the internal reference,
            // because the two settings are independent fields.
            this.PhysicsParameters.ExternalReferenceFrequency = 1.0E+7;
            this.PhysicsParameters.SweepAccuracyMode = true;
            this.PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0.0;
            this.PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0.0;
            // TGFrequencyStart and TGFrequencyStop equal the default center minus and plus half
            // the default span. That gives 5.0E+7 − 0.5E+6 = 4.95E+7 and 5.0E+7 + 0.5E+6 =
            // 5.05E+7. They are set separately and do not follow later changes to CenterFrequency
            // or Span.
            this.PhysicsParameters.TGFrequencyStart = 4.95E+7;
            this.PhysicsParameters.TGFrequencyStop = 5.05E+7;
            // double.ToString writes (-10.0) as "-10", using the current culture's negative sign,
            // and double.Parse under the same culture reads it back. Start and stop are separate
            // fields, so changing one leaves the other at -10.
            this.PhysicsParameters.TGAmplitudeStart = (-10.0);
            this.PhysicsParameters.TGAmplitudeStop = (-10.0);
            this.PhysicsParameters.TGTriggerSource = SourceTriggerSource.Bus;
            // This starts as a zero-length array rather than null. ToString writes an empty value
            // for it, and ParsePropertyFromString turns that value into null, so a saved and
            // reloaded request holds null here.
            this.PhysicsParameters.HWAccListSweepConfig = new HWAccListSweepInfo[0];
            this.PhysicsParameters.GateRecoveryMode = GateRecoveryMode.Auto;
            this.PhysicsParameters.GateRecovery = 0.0;
            this.PhysicsParameters.GateCompensationMode = GateCompensationMode.Off;
            this.PhysicsParameters.ForceFrameTrigSync = false;
            this.PhysicsParameters.NoiseCorrectionOn = false;
            this.PhysicsParameters.ResourceHandle = Guid.Empty;
            this.PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            // ArbIFOutFreq starts at 0.7E+8, that is 70,000,000, which ToString writes as
            // "70000000". Nothing in this class ties it to CenterFrequency or to AuxIFOutType,
            // which starts at Off.
            this.PhysicsParameters.ArbIFOutFreq = 0.7E+8;
            this.PhysicsParameters.AnalogOutType = AnalogOutType.Off;
            this.PhysicsParameters.ScaleType = ScaleType.Log;
            this.PhysicsParameters.ScalePerDiv = 1.0;
            this.PhysicsParameters.RefLevel = 0.0;
            this.PhysicsParameters.SweepIdentifier = Guid.Empty;
            this.PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            this.PhysicsParameters.LowBandSwitchBypass = false;
            this.PhysicsParameters.MechanicalAttenuatorBypass = false;
            this.PhysicsParameters.RelativeWBBurstTrigger = false;
            this.PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = 0.1;
            this.PhysicsParameters.YtfLowNoise = false;
            this.PhysicsParameters.NoiseFactorBucketsRequested = false;
            // NoiseCorrectionLimit starts at 12.0, written as "12". It is stored independently of
            // NoiseCorrectionOn, which starts false, so the limit is kept while correction is off.
            this.PhysicsParameters.NoiseCorrectionLimit = 12.0;
            // DataFormat starts as Double. The NewData wrapper copies traces into client buffers
            // only when DataFormat is ClientSideBuffer, so under this default each event passes
            // straight through to the subscriber's handler with no copy step.
            this.PhysicsParameters.DataFormat = DataFormat.Double;
            // Each request gets its own fresh marshalling object, so two requests never share
            // client buffers through this default. ToString does not write it, so parsing text
            // into this request leaves this object and its buffers in place.
            this.PhysicsParameters.DataMarshallingObject = new DataMarshallingObject();
            this.PhysicsParameters.InternalTGState = false;
            this.PhysicsParameters.TGRFOn = false;
            this.PhysicsParameters.InternalTGBandLock = -1;
            this.PhysicsParameters.GateGlitchMaskHigh = 0.0;
            this.PhysicsParameters.GateGlitchMaskLow = 0.0;
            this.PhysicsParameters.StripChartMode = false;
            this.PhysicsParameters.EMIDetInitialSettlingMode = true;
            this.PhysicsParameters.UseRFPreselector = false;
            this.PhysicsParameters.RFPresel_BandLock = RFPresel_BandLockEnum.None;
            this.PhysicsParameters.RFPresel_CalPath = RFPresel_CalPathEnum.Off;
            // The filter tuning frequency default equals the default CenterFrequency, 0.5E+8. Like
            // the TG range, it does not track later changes to the center.
            this.PhysicsParameters.RFPresel_FilterTuningFrequency = 0.5E+8;
            // RFPresel_DDSFrequency starts at 0.3E+8, that is 30,000,000, written as "30000000".
            // Like RFPresel_FilterTuningFrequency, it is a plain stored value that nothing in this
            // class recalculates.
            this.PhysicsParameters.RFPresel_DDSFrequency = 0.3E+8;
            this.PhysicsParameters.RFPreselStepMode = false;
            this.PhysicsParameters.InternalTGTemperatureGainSwitch = true;
            this.PhysicsParameters.InternalTGDACValue = -1;
            this.PhysicsParameters.InternalTGAttenuatorValue = -1;
            this.PhysicsParameters.InternalTGBridgeChannel = -1;
            this.PhysicsParameters.ManualTrackDelayTime = 0.0;
            this.PhysicsParameters.ImageShiftMixing = false;
            // A MixerSetup instance exists from the start, so ToString writes its escaped text
            // rather than an empty "MixerSetup=" line. ParsePropertyFromString later replaces this
            // instance with the result of MixerSetup.Parse.
            this.PhysicsParameters.MixerSetup = new MixerSetup();
            this.PhysicsParameters.UseExternalSwitchBox = false;
            this.PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
            this.PhysicsParameters.ExternalRxPreampOn = false;
            this.PhysicsParameters.CompensateZeroSpanTriggerDelay = false;
            this.PhysicsParameters.TransceiverMode = false;
            this.PhysicsParameters.UserPortDirection = false;
            // 0xFF is 255. ToString writes this int in decimal as "255", and int.Parse reads that
            // text back. IOBCustomOutput further down starts at the same value and round-trips the
            // same way.
            this.PhysicsParameters.CustomUserPortLine = 0xFF;
            this.PhysicsParameters.CustomUserPortEnabled = false;
            this.PhysicsParameters.ProtectiveEarthMode = LISNPEarth.FLO;
            this.PhysicsParameters.HighPassFilterMode = false;
            this.PhysicsParameters.LISNType = LISNType.OFF;
            this.PhysicsParameters.UserPortLine = UserPortLine.Off;
            this.PhysicsParameters.DiagnosticMode = false;
            this.PhysicsParameters.UserPort1Direction = LISNUserPortDirection.Output;
            this.PhysicsParameters.UserPort2Direction = LISNUserPortDirection.Output;
            this.PhysicsParameters.Transceiver1Mode = LISNTransceiverMode.Normal;
            this.PhysicsParameters.Transceiver2Mode = LISNTransceiverMode.Normal;
            this.PhysicsParameters.IOBCustomOutput = 0xFF;
            this.PhysicsParameters.StimulusResponse = false;
            this.PhysicsParameters.VarPreampGain = 0.0;
            // The int literal 0 converts implicitly to the double that FeElectAttenuation holds.
            // ToString writes it as "0", and ParsePropertyFromString reads it back with
            // double.Parse.
            this.PhysicsParameters.FeElectAttenuation = 0;
            this.PhysicsParameters.AutoFeGainMode = false;
            this.PhysicsParameters.AutoFeGain = -10.0;
            this.PhysicsParameters.AutoSweepTime = AutoSweepTimeRule.Off;
            // FrontEndSetup starts as null. ToString writes this as an empty value, and reading
            // that back passes an empty string to IFrontEndSetup.Parse.
            this.PhysicsParameters.FrontEndSetup = null;
            this.PhysicsParameters.SetupOnly = false;
            this.PhysicsParameters.IFGainOffset = 0;
            this.PhysicsParameters.PxiTriggerOutputIndex = 0;
            this.PhysicsParameters.PxiTriggerOutput = TriggerOutType.Off;
            this.PhysicsParameters.PxiTriggerOutputPolarity = TriggerOutPolarity.Positive;
            this.PhysicsParameters.ImageProtect = ImageProtectMode.Off;
            // These are three distinct instances, so a change to one entry does not show up in the
            // others.
            this.PhysicsParameters.SoftwareImageSuppressionInfo = new SoftwareImageSuppressionInfo[3] { new SoftwareImageSuppressionInfo(), new SoftwareImageSuppressionInfo(), new SoftwareImageSuppressionInfo() };
            // SecondInputAttenuation starts at 20.0, written as "20". It is separate from both
            // ElecAttenuation and MechAttenuation, and none of the three is adjusted when another
            // one changes.
            this.PhysicsParameters.SecondInputAttenuation = 20.0;
            this.PhysicsParameters.ImageShiftType = ImageShiftFrequency.None;
            this.PhysicsParameters.SoftwarePreselectedBandwidth = SWPreselectedBandwidth.Wide;
            this.PhysicsParameters.RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;

            // This comes last because it reads PhysicsParameters.Guid, so the parameters must
            // already exist. The same Guid keys handler registration with algorithms that take a
            // Guid rather than this client.
            this.m_CompleteEventClient = new ClientEventSupport(this.PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public ADCAutoRangeMode ADCAutoRangeMode
        {
            // Like every pass-through property below, this getter and setter reach the single
            // SweptBucketsParameters object through the PhysicsParameters cast. A value set here
            // is therefore what PreviewSettings clones, what ToString writes and what the event
            // accessors see.
            get
            {
                return this.PhysicsParameters.ADCAutoRangeMode;
            }
            set
            {
                this.PhysicsParameters.ADCAutoRangeMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public ADCDitherMode ADCDither
        {
            get
            {
                return this.PhysicsParameters.ADCDither;
            }
            set
            {
                this.PhysicsParameters.ADCDither = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool AutoTriggerMode
        {
            get
            {
                return this.PhysicsParameters.AutoTriggerMode;
            }
            set
            {
                this.PhysicsParameters.AutoTriggerMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double AutoTriggerTime
        {
            get
            {
                return this.PhysicsParameters.AutoTriggerTime;
            }
            set
            {
                this.PhysicsParameters.AutoTriggerTime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int BandLock
        {
            get
            {
                return this.PhysicsParameters.BandLock;
            }
            set
            {
                this.PhysicsParameters.BandLock = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double CenterFrequency
        {
            get
            {
                return this.PhysicsParameters.CenterFrequency;
            }
            set
            {
                this.PhysicsParameters.CenterFrequency = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool DCCoupled
        {
            get
            {
                return this.PhysicsParameters.DCCoupled;
            }
            set
            {
                this.PhysicsParameters.DCCoupled = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int DataAmount
        {
            get
            {
                return this.PhysicsParameters.DataAmount;
            }
            set
            {
                this.PhysicsParameters.DataAmount = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Data Source")]
        public string DataSourceLocation
        {
            // CategoryAttribute from System.ComponentModel only groups this property with others
            // of the same category in designers such as a property grid. It has no effect on
            // ToString, on ParsePropertyFromString or on the value stored.
            get
            {
                return this.PhysicsParameters.DataSourceLocation;
            }
            set
            {
                this.PhysicsParameters.DataSourceLocation = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Data Source")]
        public DataSource.LocationType DataSourceLocationType
        {
            get
            {
                return this.PhysicsParameters.DataSourceLocationType;
            }
            set
            {
                this.PhysicsParameters.DataSourceLocationType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Data Source")]
        public DataSource.SimulationType DataSourceSimulationType
        {
            get
            {
                return this.PhysicsParameters.DataSourceSimulationType;
            }
            set
            {
                this.PhysicsParameters.DataSourceSimulationType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int DataOffset
        {
            // This request-level offset is separate from the DataOffset of each ClientSideBuffer.
            // The NewData wrapper positions the copied trace points by the buffer's own offset and
            // never reads this value.
            get
            {
                return this.PhysicsParameters.DataOffset;
            }
            set
            {
                this.PhysicsParameters.DataOffset = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public DetectorMode DetectorMode1
        {
            get
            {
                return this.PhysicsParameters.DetectorMode1;
            }
            set
            {
                this.PhysicsParameters.DetectorMode1 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public DetectorMode DetectorMode2
        {
            get
            {
                return this.PhysicsParameters.DetectorMode2;
            }
            set
            {
                this.PhysicsParameters.DetectorMode2 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public DetectorMode DetectorMode3
        {
            get
            {
                return this.PhysicsParameters.DetectorMode3;
            }
            set
            {
                this.PhysicsParameters.DetectorMode3 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double ElecAttenuation
        {
            get
            {
                return this.PhysicsParameters.ElecAttenuation;
            }
            set
            {
                this.PhysicsParameters.ElecAttenuation = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool ElecAttBypass
        {
            get
            {
                return this.PhysicsParameters.ElecAttBypass;
            }
            set
            {
                this.PhysicsParameters.ElecAttBypass = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double FrameTrigPeriod
        {
            get
            {
                return this.PhysicsParameters.FrameTrigPeriod;
            }
            set
            {
                this.PhysicsParameters.FrameTrigPeriod = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public PeriodTrigSyncSource FrameTrigSync
        {
            get
            {
                return this.PhysicsParameters.FrameTrigSync;
            }
            set
            {
                this.PhysicsParameters.FrameTrigSync = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double FrameTrigOffsetOnce
        {
            get
            {
                return this.PhysicsParameters.FrameTrigOffsetOnce;
            }
            set
            {
                this.PhysicsParameters.FrameTrigOffsetOnce = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public string GainBalanceMode
        {
            get
            {
                return this.PhysicsParameters.GainBalanceMode;
            }
            set
            {
                this.PhysicsParameters.GainBalanceMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public GateHoldOffMode GateHoldOffMode
        {
            get
            {
                return this.PhysicsParameters.GateHoldOffMode;
            }
            set
            {
                this.PhysicsParameters.GateHoldOffMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double GateHoldOff
        {
            get
            {
                return this.PhysicsParameters.GateHoldOff;
            }
            set
            {
                this.PhysicsParameters.GateHoldOff = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double GateDelay
        {
            get
            {
                return this.PhysicsParameters.GateDelay;
            }
            set
            {
                this.PhysicsParameters.GateDelay = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double GateDuration
        {
            get
            {
                return this.PhysicsParameters.GateDuration;
            }
            set
            {
                this.PhysicsParameters.GateDuration = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double GateLevel
        {
            get
            {
                return this.PhysicsParameters.GateLevel;
            }
            set
            {
                this.PhysicsParameters.GateLevel = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public GateMethod GateMethod
        {
            get
            {
                return this.PhysicsParameters.GateMethod;
            }
            set
            {
                this.PhysicsParameters.GateMethod = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public GateSlope GateSlope
        {
            get
            {
                return this.PhysicsParameters.GateSlope;
            }
            set
            {
                this.PhysicsParameters.GateSlope = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public GateSource GateSource
        {
            get
            {
                return this.PhysicsParameters.GateSource;
            }
            set
            {
                this.PhysicsParameters.GateSource = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public GateType GateType
        {
            get
            {
                return this.PhysicsParameters.GateType;
            }
            set
            {
                this.PhysicsParameters.GateType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double IFGain
        {
            get
            {
                return this.PhysicsParameters.IFGain;
            }
            set
            {
                this.PhysicsParameters.IFGain = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool IFWideMax
        {
            get
            {
                return this.PhysicsParameters.IFWideMax;
            }
            set
            {
                this.PhysicsParameters.IFWideMax = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool IFMixACPFilter
        {
            get
            {
                return this.PhysicsParameters.IFMixACPFilter;
            }
            set
            {
                this.PhysicsParameters.IFMixACPFilter = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public LOMode LOMode
        {
            get
            {
                return this.PhysicsParameters.LOMode;
            }
            set
            {
                this.PhysicsParameters.LOMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int LOBandLock
        {
            get
            {
                return this.PhysicsParameters.LOBandLock;
            }
            set
            {
                this.PhysicsParameters.LOBandLock = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double MechAttenuation
        {
            get
            {
                return this.PhysicsParameters.MechAttenuation;
            }
            set
            {
                this.PhysicsParameters.MechAttenuation = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool NarrowBurstTrigger
        {
            get
            {
                return this.PhysicsParameters.NarrowBurstTrigger;
            }
            set
            {
                this.PhysicsParameters.NarrowBurstTrigger = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int NumDetectors
        {
            // No range is enforced here, and ParsePropertyFromString also stores any Int32 for
            // this setting. The NewData wrapper does not read this count. It picks a trace by each
            // buffer's own Detector value from 1 to 3.
            get
            {
                return this.PhysicsParameters.NumDetectors;
            }
            set
            {
                this.PhysicsParameters.NumDetectors = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public ParkLOMode ParkLO
        {
            get
            {
                return this.PhysicsParameters.ParkLO;
            }
            set
            {
                this.PhysicsParameters.ParkLO = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double ParkLOFrequency
        {
            get
            {
                return this.PhysicsParameters.ParkLOFrequency;
            }
            set
            {
                this.PhysicsParameters.ParkLOFrequency = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool ParkPreselector
        {
            get
            {
                return this.PhysicsParameters.ParkPreselector;
            }
            set
            {
                this.PhysicsParameters.ParkPreselector = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double PreSelectorOffset
        {
            get
            {
                return this.PhysicsParameters.PreSelectorOffset;
            }
            set
            {
                this.PhysicsParameters.PreSelectorOffset = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool Repeat
        {
            get
            {
                return this.PhysicsParameters.Repeat;
            }
            set
            {
                this.PhysicsParameters.Repeat = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double ResolutionBW
        {
            get
            {
                return this.PhysicsParameters.ResolutionBW;
            }
            set
            {
                this.PhysicsParameters.ResolutionBW = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public RBWType RBWType
        {
            get
            {
                return this.PhysicsParameters.RBWType;
            }
            set
            {
                this.PhysicsParameters.RBWType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public SignalInput SignalInput
        {
            get
            {
                return this.PhysicsParameters.SignalInput;
            }
            set
            {
                this.PhysicsParameters.SignalInput = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double Span
        {
            get
            {
                return this.PhysicsParameters.Span;
            }
            set
            {
                this.PhysicsParameters.Span = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double SweepTime
        {
            get
            {
                return this.PhysicsParameters.SweepTime;
            }
            set
            {
                this.PhysicsParameters.SweepTime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public double TGOffset
        {
            // Like the other Source Control properties, this is a plain pass-through. The category
            // only groups it with TGState and the TG frequency, amplitude and trigger settings in
            // a property grid.
            get
            {
                return this.PhysicsParameters.TGOffset;
            }
            set
            {
                this.PhysicsParameters.TGOffset = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public bool TGState
        {
            get
            {
                return this.PhysicsParameters.TGState;
            }
            set
            {
                this.PhysicsParameters.TGState = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TriggerOutType Trigger1Output
        {
            get
            {
                return this.PhysicsParameters.Trigger1Output;
            }
            set
            {
                this.PhysicsParameters.Trigger1Output = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TriggerOutPolarity Trigger1OutputPolarity
        {
            get
            {
                return this.PhysicsParameters.Trigger1OutputPolarity;
            }
            set
            {
                this.PhysicsParameters.Trigger1OutputPolarity = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TriggerOutType Trigger2Output
        {
            get
            {
                return this.PhysicsParameters.Trigger2Output;
            }
            set
            {
                this.PhysicsParameters.Trigger2Output = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TriggerOutPolarity Trigger2OutputPolarity
        {
            get
            {
                return this.PhysicsParameters.Trigger2OutputPolarity;
            }
            set
            {
                this.PhysicsParameters.Trigger2OutputPolarity = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TVTriggerField TVTriggerField
        {
            get
            {
                return this.PhysicsParameters.TVTriggerField;
            }
            set
            {
                this.PhysicsParameters.TVTriggerField = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int TVTriggerLine
        {
            get
            {
                return this.PhysicsParameters.TVTriggerLine;
            }
            set
            {
                this.PhysicsParameters.TVTriggerLine = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TVTriggerSource TVTriggerSource
        {
            get
            {
                return this.PhysicsParameters.TVTriggerSource;
            }
            set
            {
                this.PhysicsParameters.TVTriggerSource = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TVTriggerStandard TVTriggerStandard
        {
            get
            {
                return this.PhysicsParameters.TVTriggerStandard;
            }
            set
            {
                this.PhysicsParameters.TVTriggerStandard = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double TriggerDelay
        {
            get
            {
                return this.PhysicsParameters.TriggerDelay;
            }
            set
            {
                this.PhysicsParameters.TriggerDelay = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool TriggerDelayMode
        {
            get
            {
                return this.PhysicsParameters.TriggerDelayMode;
            }
            set
            {
                this.PhysicsParameters.TriggerDelayMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double TriggerGlitchMaskHigh
        {
            get
            {
                return this.PhysicsParameters.TriggerGlitchMaskHigh;
            }
            set
            {
                this.PhysicsParameters.TriggerGlitchMaskHigh = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double TriggerGlitchMaskLow
        {
            get
            {
                return this.PhysicsParameters.TriggerGlitchMaskLow;
            }
            set
            {
                this.PhysicsParameters.TriggerGlitchMaskLow = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double TriggerHoldoff
        {
            get
            {
                return this.PhysicsParameters.TriggerHoldoff;
            }
            set
            {
                this.PhysicsParameters.TriggerHoldoff = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool TriggerHoldoffMode
        {
            get
            {
                return this.PhysicsParameters.TriggerHoldoffMode;
            }
            set
            {
                this.PhysicsParameters.TriggerHoldoffMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double TriggerLevel
        {
            get
            {
                return this.PhysicsParameters.TriggerLevel;
            }
            set
            {
                this.PhysicsParameters.TriggerLevel = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TriggerSlope TriggerSlope
        {
            get
            {
                return this.PhysicsParameters.TriggerSlope;
            }
            set
            {
                this.PhysicsParameters.TriggerSlope = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TriggerSource TriggerSource
        {
            get
            {
                return this.PhysicsParameters.TriggerSource;
            }
            set
            {
                this.PhysicsParameters.TriggerSource = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double UpdateInterval
        {
            get
            {
                return this.PhysicsParameters.UpdateInterval;
            }
            set
            {
                this.PhysicsParameters.UpdateInterval = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool UseACP
        {
            get
            {
                return this.PhysicsParameters.UseACP;
            }
            set
            {
                this.PhysicsParameters.UseACP = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public PreAmpMode PreAmpMode
        {
            get
            {
                return this.PhysicsParameters.PreAmpMode;
            }
            set
            {
                this.PhysicsParameters.PreAmpMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool UsePreSelector
        {
            get
            {
                return this.PhysicsParameters.UsePreSelector;
            }
            set
            {
                this.PhysicsParameters.UsePreSelector = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double VideoBW1
        {
            // The three VideoBW slots are independent, as are the VBWAverageType and DetectorMode
            // slots. Setting slot 1 leaves slots 2 and 3 as they were.
            get
            {
                return this.PhysicsParameters.VideoBW1;
            }
            set
            {
                this.PhysicsParameters.VideoBW1 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double VideoBW2
        {
            get
            {
                return this.PhysicsParameters.VideoBW2;
            }
            set
            {
                this.PhysicsParameters.VideoBW2 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double VideoBW3
        {
            get
            {
                return this.PhysicsParameters.VideoBW3;
            }
            set
            {
                this.PhysicsParameters.VideoBW3 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public VBWAverageType VBWAverageType1
        {
            get
            {
                return this.PhysicsParameters.VBWAverageType1;
            }
            set
            {
                this.PhysicsParameters.VBWAverageType1 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public VBWAverageType VBWAverageType2
        {
            get
            {
                return this.PhysicsParameters.VBWAverageType2;
            }
            set
            {
                this.PhysicsParameters.VBWAverageType2 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public VBWAverageType VBWAverageType3
        {
            get
            {
                return this.PhysicsParameters.VBWAverageType3;
            }
            set
            {
                this.PhysicsParameters.VBWAverageType3 = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public FrequencyReferenceType FrequencyReferenceSource
        {
            get
            {
                return this.PhysicsParameters.FrequencyReferenceSource;
            }
            set
            {
                this.PhysicsParameters.FrequencyReferenceSource = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double ExternalReferenceFrequency
        {
            get
            {
                return this.PhysicsParameters.ExternalReferenceFrequency;
            }
            set
            {
                this.PhysicsParameters.ExternalReferenceFrequency = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool SweepAccuracyMode
        {
            get
            {
                return this.PhysicsParameters.SweepAccuracyMode;
            }
            set
            {
                this.PhysicsParameters.SweepAccuracyMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double FrameTrigSyncGlitchMaskHigh
        {
            get
            {
                return this.PhysicsParameters.FrameTrigSyncGlitchMaskHigh;
            }
            set
            {
                this.PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double FrameTrigSyncGlitchMaskLow
        {
            get
            {
                return this.PhysicsParameters.FrameTrigSyncGlitchMaskLow;
            }
            set
            {
                this.PhysicsParameters.FrameTrigSyncGlitchMaskLow = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public double TGFrequencyStart
        {
            // Start and stop are independent pass-throughs. The setters accept a start above the
            // stop, and neither value is recalculated when CenterFrequency or Span changes.
            get
            {
                return this.PhysicsParameters.TGFrequencyStart;
            }
            set
            {
                this.PhysicsParameters.TGFrequencyStart = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public double TGFrequencyStop
        {
            get
            {
                return this.PhysicsParameters.TGFrequencyStop;
            }
            set
            {
                this.PhysicsParameters.TGFrequencyStop = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public double TGAmplitudeStart
        {
            get
            {
                return this.PhysicsParameters.TGAmplitudeStart;
            }
            set
            {
                this.PhysicsParameters.TGAmplitudeStart = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public double TGAmplitudeStop
        {
            get
            {
                return this.PhysicsParameters.TGAmplitudeStop;
            }
            set
            {
                this.PhysicsParameters.TGAmplitudeStop = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public SourceTriggerSource TGTriggerSource
        {
            get
            {
                return this.PhysicsParameters.TGTriggerSource;
            }
            set
            {
                this.PhysicsParameters.TGTriggerSource = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public CompatibleSource TGSelectedSource
        {
            // The constructor leaves TGSelectedSource unset, and neither ToString nor
            // ParsePropertyFromString names it. Its value therefore does not pass through the
            // Name=value text. It is the only pass-through property in this class for which both
            // of these hold.
            get
            {
                return this.PhysicsParameters.TGSelectedSource;
            }
            set
            {
                this.PhysicsParameters.TGSelectedSource = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public HWAccListSweepInfo[] HWAccListSweepConfig
        {
            // Entries may be null after ParsePropertyFromString reads blank items between commas.
            // Code that walks this array must therefore expect null slots as well as a null or
            // zero-length array.
            get
            {
                return this.PhysicsParameters.HWAccListSweepConfig;
            }
            set
            {
                this.PhysicsParameters.HWAccListSweepConfig = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public GateRecoveryMode GateRecoveryMode
        {
            get
            {
                return this.PhysicsParameters.GateRecoveryMode;
            }
            set
            {
                this.PhysicsParameters.GateRecoveryMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double GateRecovery
        {
            get
            {
                return this.PhysicsParameters.GateRecovery;
            }
            set
            {
                this.PhysicsParameters.GateRecovery = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public GateCompensationMode GateCompensationMode
        {
            get
            {
                return this.PhysicsParameters.GateCompensationMode;
            }
            set
            {
                this.PhysicsParameters.GateCompensationMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool ForceFrameTrigSync
        {
            get
            {
                return this.PhysicsParameters.ForceFrameTrigSync;
            }
            set
            {
                this.PhysicsParameters.ForceFrameTrigSync = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool NoiseCorrectionOn
        {
            get
            {
                return this.PhysicsParameters.NoiseCorrectionOn;
            }
            set
            {
                this.PhysicsParameters.NoiseCorrectionOn = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public Guid ResourceHandle
        {
            get
            {
                return this.PhysicsParameters.ResourceHandle;
            }
            set
            {
                this.PhysicsParameters.ResourceHandle = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Aux IF Out")]
        public AuxIFOutType AuxIFOutType
        {
            get
            {
                return this.PhysicsParameters.AuxIFOutType;
            }
            set
            {
                this.PhysicsParameters.AuxIFOutType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Aux IF Out")]
        public double ArbIFOutFreq
        {
            get
            {
                return this.PhysicsParameters.ArbIFOutFreq;
            }
            set
            {
                this.PhysicsParameters.ArbIFOutFreq = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Screen Video")]
        public AnalogOutType AnalogOutType
        {
            get
            {
                return this.PhysicsParameters.AnalogOutType;
            }
            set
            {
                this.PhysicsParameters.AnalogOutType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Screen Video")]
        public ScaleType ScaleType
        {
            get
            {
                return this.PhysicsParameters.ScaleType;
            }
            set
            {
                this.PhysicsParameters.ScaleType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Screen Video")]
        public double ScalePerDiv
        {
            get
            {
                return this.PhysicsParameters.ScalePerDiv;
            }
            set
            {
                this.PhysicsParameters.ScalePerDiv = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Screen Video")]
        public double RefLevel
        {
            get
            {
                return this.PhysicsParameters.RefLevel;
            }
            set
            {
                this.PhysicsParameters.RefLevel = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public Guid SweepIdentifier
        {
            get
            {
                return this.PhysicsParameters.SweepIdentifier;
            }
            set
            {
                this.PhysicsParameters.SweepIdentifier = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get
            {
                return this.PhysicsParameters.ExternalReferenceLockBWType;
            }
            set
            {
                this.PhysicsParameters.ExternalReferenceLockBWType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool LowBandSwitchBypass
        {
            get
            {
                return this.PhysicsParameters.LowBandSwitchBypass;
            }
            set
            {
                this.PhysicsParameters.LowBandSwitchBypass = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool MechanicalAttenuatorBypass
        {
            get
            {
                return this.PhysicsParameters.MechanicalAttenuatorBypass;
            }
            set
            {
                this.PhysicsParameters.MechanicalAttenuatorBypass = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool RelativeWBBurstTrigger
        {
            get
            {
                return this.PhysicsParameters.RelativeWBBurstTrigger;
            }
            set
            {
                this.PhysicsParameters.RelativeWBBurstTrigger = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double RelativeWBBurstTriggerPeakHoldTime
        {
            get
            {
                return this.PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime;
            }
            set
            {
                this.PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool YtfLowNoise
        {
            get
            {
                return this.PhysicsParameters.YtfLowNoise;
            }
            set
            {
                this.PhysicsParameters.YtfLowNoise = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool NoiseFactorBucketsRequested
        {
            get
            {
                return this.PhysicsParameters.NoiseFactorBucketsRequested;
            }
            set
            {
                this.PhysicsParameters.NoiseFactorBucketsRequested = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double NoiseCorrectionLimit
        {
            get
            {
                return this.PhysicsParameters.NoiseCorrectionLimit;
            }
            set
            {
                this.PhysicsParameters.NoiseCorrectionLimit = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public DataFormat DataFormat
        {
            get
            {
                return this.PhysicsParameters.DataFormat;
            }
            // The NewData wrapper reads DataFormat when each event arrives, not when a handler
            // subscribes. Changing the format after subscribing therefore takes effect from the
            // next NewData event.
            set
            {
                this.PhysicsParameters.DataFormat = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public DataMarshallingObject DataMarshallingObject
        {
            // The NewData wrapper fetches the marshaller through this getter on every event. If
            // null is assigned here, the wrapper skips the copy step and calls the subscriber's
            // handler directly.
            get
            {
                return this.PhysicsParameters.DataMarshallingObject;
            }
            set
            {
                this.PhysicsParameters.DataMarshallingObject = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public bool InternalTGState
        {
            get
            {
                return this.PhysicsParameters.InternalTGState;
            }
            set
            {
                this.PhysicsParameters.InternalTGState = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public bool TGRFOn
        {
            get
            {
                return this.PhysicsParameters.TGRFOn;
            }
            set
            {
                this.PhysicsParameters.TGRFOn = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Source Control")]
        public int InternalTGBandLock
        {
            get
            {
                return this.PhysicsParameters.InternalTGBandLock;
            }
            set
            {
                this.PhysicsParameters.InternalTGBandLock = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double GateGlitchMaskHigh
        {
            get
            {
                return this.PhysicsParameters.GateGlitchMaskHigh;
            }
            set
            {
                this.PhysicsParameters.GateGlitchMaskHigh = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double GateGlitchMaskLow
        {
            get
            {
                return this.PhysicsParameters.GateGlitchMaskLow;
            }
            set
            {
                this.PhysicsParameters.GateGlitchMaskLow = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool StripChartMode
        {
            get
            {
                return this.PhysicsParameters.StripChartMode;
            }
            set
            {
                this.PhysicsParameters.StripChartMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool EMIDetInitialSettlingMode
        {
            get
            {
                return this.PhysicsParameters.EMIDetInitialSettlingMode;
            }
            set
            {
                this.PhysicsParameters.EMIDetInitialSettlingMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Preselector")]
        public bool UseRFPreselector
        {
            // UseRFPreselector and UsePreSelector are separate fields with separate defaults,
            // false and true. Setting one does not change the other, and each is written and
            // parsed under its own name.
            get
            {
                return this.PhysicsParameters.UseRFPreselector;
            }
            set
            {
                this.PhysicsParameters.UseRFPreselector = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Preselector")]
        public RFPresel_BandLockEnum RFPresel_BandLock
        {
            get
            {
                return this.PhysicsParameters.RFPresel_BandLock;
            }
            set
            {
                this.PhysicsParameters.RFPresel_BandLock = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Preselector")]
        public RFPresel_CalPathEnum RFPresel_CalPath
        {
            get
            {
                return this.PhysicsParameters.RFPresel_CalPath;
            }
            set
            {
                this.PhysicsParameters.RFPresel_CalPath = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Preselector")]
        public double RFPresel_FilterTuningFrequency
        {
            get
            {
                return this.PhysicsParameters.RFPresel_FilterTuningFrequency;
            }
            set
            {
                this.PhysicsParameters.RFPresel_FilterTuningFrequency = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Preselector")]
        public double RFPresel_DDSFrequency
        {
            get
            {
                return this.PhysicsParameters.RFPresel_DDSFrequency;
            }
            set
            {
                this.PhysicsParameters.RFPresel_DDSFrequency = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Preselector")]
        public bool RFPreselStepMode
        {
            get
            {
                return this.PhysicsParameters.RFPreselStepMode;
            }
            set
            {
                this.PhysicsParameters.RFPreselStepMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool InternalTGTemperatureGainSwitch
        {
            get
            {
                return this.PhysicsParameters.InternalTGTemperatureGainSwitch;
            }
            set
            {
                this.PhysicsParameters.InternalTGTemperatureGainSwitch = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int InternalTGDACValue
        {
            get
            {
                return this.PhysicsParameters.InternalTGDACValue;
            }
            set
            {
                this.PhysicsParameters.InternalTGDACValue = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int InternalTGAttenuatorValue
        {
            get
            {
                return this.PhysicsParameters.InternalTGAttenuatorValue;
            }
            set
            {
                this.PhysicsParameters.InternalTGAttenuatorValue = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int InternalTGBridgeChannel
        {
            get
            {
                return this.PhysicsParameters.InternalTGBridgeChannel;
            }
            set
            {
                this.PhysicsParameters.InternalTGBridgeChannel = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double ManualTrackDelayTime
        {
            get
            {
                return this.PhysicsParameters.ManualTrackDelayTime;
            }
            set
            {
                this.PhysicsParameters.ManualTrackDelayTime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ImageProtection")]
        public bool ImageShiftMixing
        {
            get
            {
                return this.PhysicsParameters.ImageShiftMixing;
            }
            set
            {
                this.PhysicsParameters.ImageShiftMixing = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ExternalMixing")]
        public MixerSetup MixerSetup
        {
            // ToString escapes this object's own text into a single line. When that line is read
            // back, the result of MixerSetup.Parse replaces whatever instance is held here.
            get
            {
                return this.PhysicsParameters.MixerSetup;
            }
            set
            {
                this.PhysicsParameters.MixerSetup = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ExternalSwitchBox")]
        public bool UseExternalSwitchBox
        {
            get
            {
                return this.PhysicsParameters.UseExternalSwitchBox;
            }
            set
            {
                this.PhysicsParameters.UseExternalSwitchBox = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ExternalSwitchBox")]
        public ExternalSignalInput ExternalRxInSwitch
        {
            get
            {
                return this.PhysicsParameters.ExternalRxInSwitch;
            }
            set
            {
                this.PhysicsParameters.ExternalRxInSwitch = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ExternalSwitchBox")]
        public bool ExternalRxPreampOn
        {
            get
            {
                return this.PhysicsParameters.ExternalRxPreampOn;
            }
            set
            {
                this.PhysicsParameters.ExternalRxPreampOn = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool CompensateZeroSpanTriggerDelay
        {
            get
            {
                return this.PhysicsParameters.CompensateZeroSpanTriggerDelay;
            }
            set
            {
                this.PhysicsParameters.CompensateZeroSpanTriggerDelay = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public bool TransceiverMode
        {
            get
            {
                return this.PhysicsParameters.TransceiverMode;
            }
            set
            {
                this.PhysicsParameters.TransceiverMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public bool UserPortDirection
        {
            get
            {
                return this.PhysicsParameters.UserPortDirection;
            }
            set
            {
                this.PhysicsParameters.UserPortDirection = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public int CustomUserPortLine
        {
            get
            {
                return this.PhysicsParameters.CustomUserPortLine;
            }
            set
            {
                this.PhysicsParameters.CustomUserPortLine = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public bool CustomUserPortEnabled
        {
            get
            {
                return this.PhysicsParameters.CustomUserPortEnabled;
            }
            set
            {
                this.PhysicsParameters.CustomUserPortEnabled = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public LISNPEarth ProtectiveEarthMode
        {
            get
            {
                return this.PhysicsParameters.ProtectiveEarthMode;
            }
            set
            {
                this.PhysicsParameters.ProtectiveEarthMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public bool HighPassFilterMode
        {
            get
            {
                return this.PhysicsParameters.HighPassFilterMode;
            }
            set
            {
                this.PhysicsParameters.HighPassFilterMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public LISNType LISNType
        {
            get
            {
                return this.PhysicsParameters.LISNType;
            }
            set
            {
                this.PhysicsParameters.LISNType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public UserPortLine UserPortLine
        {
            get
            {
                return this.PhysicsParameters.UserPortLine;
            }
            set
            {
                this.PhysicsParameters.UserPortLine = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public bool DiagnosticMode
        {
            get
            {
                return this.PhysicsParameters.DiagnosticMode;
            }
            set
            {
                this.PhysicsParameters.DiagnosticMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public LISNUserPortDirection UserPort1Direction
        {
            get
            {
                return this.PhysicsParameters.UserPort1Direction;
            }
            set
            {
                this.PhysicsParameters.UserPort1Direction = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public LISNUserPortDirection UserPort2Direction
        {
            get
            {
                return this.PhysicsParameters.UserPort2Direction;
            }
            set
            {
                this.PhysicsParameters.UserPort2Direction = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public LISNTransceiverMode Transceiver1Mode
        {
            get
            {
                return this.PhysicsParameters.Transceiver1Mode;
            }
            set
            {
                this.PhysicsParameters.Transceiver1Mode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public LISNTransceiverMode Transceiver2Mode
        {
            get
            {
                return this.PhysicsParameters.Transceiver2Mode;
            }
            set
            {
                this.PhysicsParameters.Transceiver2Mode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Presel IOB")]
        public int IOBCustomOutput
        {
            get
            {
                return this.PhysicsParameters.IOBCustomOutput;
            }
            set
            {
                this.PhysicsParameters.IOBCustomOutput = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool StimulusResponse
        {
            get
            {
                return this.PhysicsParameters.StimulusResponse;
            }
            set
            {
                this.PhysicsParameters.StimulusResponse = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double VarPreampGain
        {
            get
            {
                return this.PhysicsParameters.VarPreampGain;
            }
            set
            {
                this.PhysicsParameters.VarPreampGain = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double FeElectAttenuation
        {
            get
            {
                return this.PhysicsParameters.FeElectAttenuation;
            }
            set
            {
                this.PhysicsParameters.FeElectAttenuation = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool AutoFeGainMode
        {
            get
            {
                return this.PhysicsParameters.AutoFeGainMode;
            }
            set
            {
                this.PhysicsParameters.AutoFeGainMode = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double AutoFeGain
        {
            get
            {
                return this.PhysicsParameters.AutoFeGain;
            }
            set
            {
                this.PhysicsParameters.AutoFeGain = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public AutoSweepTimeRule AutoSweepTime
        {
            get
            {
                return this.PhysicsParameters.AutoSweepTime;
            }
            set
            {
                this.PhysicsParameters.AutoSweepTime = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("Front End Ranging")]
        public IFrontEndSetup FrontEndSetup
        {
            get
            {
                return this.PhysicsParameters.FrontEndSetup;
            }
            set
            {
                this.PhysicsParameters.FrontEndSetup = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public bool SetupOnly
        {
            get
            {
                return this.PhysicsParameters.SetupOnly;
            }
            set
            {
                this.PhysicsParameters.SetupOnly = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int IFGainOffset
        {
            // IFGainOffset is an int while IFGain is a double. Text such as "1.5" therefore parses
            // for IFGain but makes int.Parse throw FormatException for this setting.
            get
            {
                return this.PhysicsParameters.IFGainOffset;
            }
            set
            {
                this.PhysicsParameters.IFGainOffset = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public int PxiTriggerOutputIndex
        {
            get
            {
                return this.PhysicsParameters.PxiTriggerOutputIndex;
            }
            set
            {
                this.PhysicsParameters.PxiTriggerOutputIndex = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TriggerOutType PxiTriggerOutput
        {
            get
            {
                return this.PhysicsParameters.PxiTriggerOutput;
            }
            set
            {
                this.PhysicsParameters.PxiTriggerOutput = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get
            {
                return this.PhysicsParameters.PxiTriggerOutputPolarity;
            }
            set
            {
                this.PhysicsParameters.PxiTriggerOutputPolarity = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ImageProtection")]
        public ImageProtectMode ImageProtect
        {
            get
            {
                return this.PhysicsParameters.ImageProtect;
            }
            set
            {
                this.PhysicsParameters.ImageProtect = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ImageProtection")]
        [PhysicsTestStringConverter("SoftwareImageSuppressionInfoStringConverter")]
        public IList<SoftwareImageSuppressionInfo> SoftwareImageSuppressionInfo
        {
            get
            {
                return this.PhysicsParameters.SoftwareImageSuppressionInfo;
            }
            set
            {
                this.PhysicsParameters.SoftwareImageSuppressionInfo = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public double SecondInputAttenuation
        {
            get
            {
                return this.PhysicsParameters.SecondInputAttenuation;
            }
            set
            {
                this.PhysicsParameters.SecondInputAttenuation = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ImageProtection")]
        public ImageShiftFrequency ImageShiftType
        {
            get
            {
                return this.PhysicsParameters.ImageShiftType;
            }
            set
            {
                this.PhysicsParameters.ImageShiftType = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("ImageProtection")]
        public SWPreselectedBandwidth SoftwarePreselectedBandwidth
        {
            get
            {
                return this.PhysicsParameters.SoftwarePreselectedBandwidth;
            }
            set
            {
                this.PhysicsParameters.SoftwarePreselectedBandwidth = value;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        [CategoryAttribute("RF Preselector")]
        public RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get
            {
                return this.PhysicsParameters.RFPresel_Filter_Selection;
            }
            set
            {
                this.PhysicsParameters.RFPresel_Filter_Selection = value;
            }
        }

        /// <summary>
        /// The ClientSide data format's client half: the buffers of the request's data marshalling
        /// object stay in the client's process (a remote server receives only their type and
        /// length), so each NewData event's traces (Data1..Data3 for the buffers' detectors 1..3)
        /// are copied into them at their data offset before the client's handler runs. A
        /// MarshalByRefObject, so the server calls it back in the client's process.
        /// </summary>
        private class ClientSideBufferFiller : MarshalByRefObject
        {
            /// <summary>
            /// The request is read at event time for its DataFormat and marshaller. The wrapper
            /// therefore follows changes made to either one after the handler was subscribed.
            /// </summary>
            private readonly SweptBucketsRequest m_Request;
            /// <summary>
            /// This is the subscriber's own handler. NewDataShim calls it after the copy step, with
            /// the original sender and outputs.
            /// </summary>
            private readonly NewDataEventHandler m_Target;

            /// <summary>
            /// The constructor is private, so instances come only from Create, which binds each new
            /// instance into a NewDataEventHandler.
            /// </summary>
            private ClientSideBufferFiller(SweptBucketsRequest request, NewDataEventHandler target)
            {
                m_Request = request;
                m_Target = target;
            }

            /// <summary>
            /// Each call builds a new wrapper and a new delegate bound to it. Subscribing the same
            /// handler twice therefore yields two distinct delegates, each of which runs the copy
            /// and then the handler.
            /// </summary>
            public static NewDataEventHandler Create(SweptBucketsRequest request, NewDataEventHandler target)
            {
                return new NewDataEventHandler(new ClientSideBufferFiller(request, target).NewDataShim);
            }

            /// <summary>
            /// This runs in place of the subscriber's handler. It copies traces only when the
            /// request is in ClientSideBuffer format with a marshaller and the outputs are
            /// NewDataEventArgs, and then forwards the same sender and outputs.
            /// </summary>
            public void NewDataShim(object sender, object outputs)
            {
                // outputs is typed object. Anything other than NewDataEventArgs, including null,
                // leaves args null, which skips the copy while still letting the handler run.
                NewDataEventArgs args = outputs as NewDataEventArgs;
                DataMarshallingObject marshaller = m_Request.DataMarshallingObject;
                // All three conditions must hold for the copy. If the format is Double, or the
                // marshaller is null, the loop is skipped and the handler still receives the
                // event.
                if (args != null && marshaller != null && m_Request.DataFormat == DataFormat.ClientSideBuffer)
                {
                    // Index 0 to 2 hold Data1 to Data3, so a buffer whose Detector is 2 takes
                    // Data2. Any of the three may be null, and the loop below treats a null trace
                    // as having no points.
                    double[][] traces = { args.Data1, args.Data2, args.Data3 };
                    foreach (ClientSideBuffer buffer in marshaller.ClientBuffers)
                    {
                        // Detector values outside 1 to 3, such as 0 or 4, give a null trace. That
                        // buffer is then left unchanged for this event.
                        double[] trace = buffer.Detector >= 1 && buffer.Detector <= 3 ? traces[buffer.Detector - 1] : null;
                        // At most one of these two casts can succeed for a given buffer. A buffer
                        // of any other element type leaves both null and receives nothing.
                        double[] doubles = buffer.ClientBuffer as double[];
                        float[] floats = buffer.ClientBuffer as float[];
                        // Trace point i goes to slot offset + i. For example, with offset 100, a
                        // 1001-point trace and a 1050-slot buffer, points 0 to 949 fill slots 100
                        // to 1049 and points 950 to 1000 are dropped.
                        int offset = (int)buffer.DataOffset;
                        // The null test on the trace is part of the loop condition, so a missing
                        // trace ends the loop before its first pass. The trace's own length sets
                        // the number of passes.
                        for (int i = 0; trace != null && i < trace.Length; i++)
                        {
                            // A point that would land past the end of the buffer is skipped, and
                            // the loop runs on, so the remaining passes write nothing. A float
                            // buffer gets each double narrowed by the (float) cast, which rounds
                            // it to the nearest float.
                            if (doubles != null && offset + i < doubles.Length)
                                doubles[offset + i] = trace[i];
                            else if (floats != null && offset + i < floats.Length)
                                floats[offset + i] = (float)trace[i];
                        }
                    }
                }
                // The handler runs after the copy, so it finds the buffers already filled for this
                // event. If the copy step throws, the handler is not called for that event.
                m_Target(sender, outputs);
            }

            /// <summary>
            /// Returning null from InitializeLifetimeService gives a .NET Remoting object an
            /// infinite lease. The wrapper is then not disconnected by lease expiry while the
            /// algorithm still holds its delegate.
            /// </summary>
            public override object InitializeLifetimeService()
            {
                return null;
            }
        }

        #region ISweptBucketsEvents Members

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public event CompleteEventHandler Complete
        {
            // Both branches below hand the algorithm the caller's handler itself. Unlike NewData,
            // Complete handlers are not wrapped, so no client buffer copy runs before them.
            add
            {
                // Monitor is reentrant, so the thread that holds m_eventLock may enter any of the
                // four accessors again without blocking. Other threads wait until Exit below
                // releases the lock.
                System.Threading.Monitor.Enter(this.m_eventLock);
                
                // The as cast also yields null when m_algorithm itself is null. A request built
                // with a null algorithm therefore accepts subscriptions and stores none of them.
                ISweptBucketsEventsAlgorithm algo = m_algorithm as ISweptBucketsEventsAlgorithm;
                // If the algorithm does not implement ISweptBucketsEventsAlgorithm, the handler is
                // not registered anywhere and no error is raised.
                if (algo != null)
                {
                    // ISweptBucketsEventsAlgorithm10 is only tried when the algorithm also passed
                    // the ISweptBucketsEventsAlgorithm check. When it matches, handlers register
                    // against the completion event client instead of the parameters' Guid.
                    ISweptBucketsEventsAlgorithm10 algo10 = algo as ISweptBucketsEventsAlgorithm10;
                    if (algo10 != null)
                        algo10.AddCompleteEventHandler(value, this.m_CompleteEventClient);
                    else
                        algo.AddCompleteEventHandler(value, this.PhysicsParameters.Guid);
                }
                
                System.Threading.Monitor.Exit(this.m_eventLock);
            }
            // Removal goes through ISweptBucketsEventsAlgorithm with the parameters' Guid,
            // whichever of the two overloads the add accessor used.
            remove
            {
                System.Threading.Monitor.Enter(this.m_eventLock);

                ISweptBucketsEventsAlgorithm algo = this.m_algorithm as ISweptBucketsEventsAlgorithm;
                // Removal is keyed by the parameters' Guid and the handler. An algorithm without
                // ISweptBucketsEventsAlgorithm ignores the call.
                if (algo != null)
                    algo.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid);

                System.Threading.Monitor.Exit(this.m_eventLock);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public event NewDataEventHandler NewData
        {
            // The algorithm receives the wrapper from ClientSideBufferFiller.Create, not value
            // itself. The buffer copy therefore runs before value on each NewData event the
            // algorithm raises.
            add
            {
                System.Threading.Monitor.Enter(this.m_eventLock);
                
                ISweptBucketsEventsAlgorithm algo = this.m_algorithm as ISweptBucketsEventsAlgorithm;
                // This is registered under the parameters' Guid. The subscription is dropped
                // silently when the algorithm lacks ISweptBucketsEventsAlgorithm.
                if (algo != null)
                    algo.AddNewDataEventHandler(ClientSideBufferFiller.Create(this, value), this.PhysicsParameters.Guid);

                System.Threading.Monitor.Exit(this.m_eventLock);
            }
            // The handler is passed to the algorithm as given, keyed by the parameters' Guid,
            // under the same lock as the add accessor.
            remove
            {
                System.Threading.Monitor.Enter(this.m_eventLock);
                
                ISweptBucketsEventsAlgorithm algo = this.m_algorithm as ISweptBucketsEventsAlgorithm;
                if (algo != null)
                    algo.RemoveNewDataEventHandler(value, this.PhysicsParameters.Guid);

                System.Threading.Monitor.Exit(this.m_eventLock);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public event EventHandler Trigger
        {
            // Trigger handlers go to the algorithm unwrapped, keyed by the parameters' Guid, and
            // are added and removed under the same lock as the other three events.
            add
            {
                System.Threading.Monitor.Enter(this.m_eventLock);
                
                ISweptBucketsEventsAlgorithm algo = this.m_algorithm as ISweptBucketsEventsAlgorithm;
                // This is registered under the parameters' Guid. The subscription is dropped
                // silently when the algorithm lacks ISweptBucketsEventsAlgorithm.
                if (algo != null)
                    algo.AddTriggerEventHandler(value, this.PhysicsParameters.Guid);
                
                System.Threading.Monitor.Exit(this.m_eventLock);
            }
            remove
            {
                System.Threading.Monitor.Enter(this.m_eventLock);

                ISweptBucketsEventsAlgorithm algo = this.m_algorithm as ISweptBucketsEventsAlgorithm;
                if (algo != null)
                    algo.RemoveTriggerEventHandler(value, this.PhysicsParameters.Guid);

                System.Threading.Monitor.Exit(this.m_eventLock);
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <value></value>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            // WaitForTrigger follows the same pattern as Trigger, using the
            // WaitForTriggerEventHandler delegate type and the matching add and remove methods on
            // the algorithm.
            add
            {
                System.Threading.Monitor.Enter(this.m_eventLock);
                
                ISweptBucketsEventsAlgorithm algo = this.m_algorithm as ISweptBucketsEventsAlgorithm;
                // This is registered under the parameters' Guid. The subscription is dropped
                // silently when the algorithm lacks ISweptBucketsEventsAlgorithm.
                if (algo != null)
                    algo.AddWaitForTriggerEventHandler(value, this.PhysicsParameters.Guid);
                
                System.Threading.Monitor.Exit(this.m_eventLock);
            }
            remove
            {
                System.Threading.Monitor.Enter(this.m_eventLock);

                ISweptBucketsEventsAlgorithm algo = this.m_algorithm as ISweptBucketsEventsAlgorithm;
                if (algo != null)
                    algo.RemoveWaitForTriggerEventHandler(value, this.PhysicsParameters.Guid);

                System.Threading.Monitor.Exit(this.m_eventLock);
            }
        }

        #endregion

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // This writes one Name=value line per property, read through the public getters, so
            // the text reflects PhysicsParameters at the time of the call. Each name must match a
            // branch in ParsePropertyFromString for the value to read back.
            StringBuilder stBld = new StringBuilder();

            // Enum values are written by member name, for example Auto. A value with no named
            // member is written as its number, which Enum.Parse also accepts, so either form reads
            // back.
            stBld.AppendLine("ADCAutoRangeMode=" + this.ADCAutoRangeMode.ToString());
            stBld.AppendLine("ADCDither=" + this.ADCDither.ToString());
            // bool.ToString writes True or False with a capital first letter, which bool.Parse
            // reads back.
            stBld.AppendLine("AutoTriggerMode=" + this.AutoTriggerMode.ToString());
            stBld.AppendLine("AutoTriggerTime=" + this.AutoTriggerTime.ToString());
            // int.ToString writes the default -1 as "BandLock=-1", using the current culture's
            // negative sign.
            stBld.AppendLine("BandLock=" + this.BandLock.ToString());
            // With the constructor defaults this line reads "CenterFrequency=50000000".
            stBld.AppendLine("CenterFrequency=" + this.CenterFrequency.ToString());
            stBld.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
            // With the constructor defaults this line reads "DataAmount=1001". No grouping
            // separators are written, so int.Parse reads the text back directly.
            stBld.AppendLine("DataAmount=" + this.DataAmount.ToString());

            // A null location is written as an empty value. ParsePropertyFromString reads an empty
            // value back as null, so null and an empty string both come back as null.
            if (this.DataSourceLocation == null)
                stBld.AppendLine("DataSourceLocation=");
            else
                stBld.AppendLine("DataSourceLocation=" + this.DataSourceLocation);

            stBld.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType.ToString());
            stBld.AppendLine("DataSourceSimulationType=" + this.DataSourceSimulationType.ToString());
            // Only the request-level DataOffset is written here. The per-buffer offsets inside the
            // marshalling object are not part of this text.
            stBld.AppendLine("DataOffset=" + this.DataOffset.ToString());
            stBld.AppendLine("DetectorMode1=" + this.DetectorMode1.ToString());
            stBld.AppendLine("DetectorMode2=" + this.DetectorMode2.ToString());
            stBld.AppendLine("DetectorMode3=" + this.DetectorMode3.ToString());
            stBld.AppendLine("ElecAttenuation=" + this.ElecAttenuation.ToString());
            stBld.AppendLine("ElecAttBypass=" + this.ElecAttBypass.ToString());
            stBld.AppendLine("FrameTrigPeriod=" + this.FrameTrigPeriod.ToString());
            stBld.AppendLine("FrameTrigSync=" + this.FrameTrigSync.ToString());
            stBld.AppendLine("FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce.ToString());

            // This uses the same null-as-empty convention as DataSourceLocation.
            if (this.GainBalanceMode == null)
                stBld.AppendLine("GainBalanceMode=");
            else
                stBld.AppendLine("GainBalanceMode=" + this.GainBalanceMode);

            stBld.AppendLine("GateHoldOffMode=" + this.GateHoldOffMode.ToString());
            stBld.AppendLine("GateHoldOff=" + this.GateHoldOff.ToString());
            stBld.AppendLine("GateDelay=" + this.GateDelay.ToString());
            stBld.AppendLine("GateDuration=" + this.GateDuration.ToString());
            stBld.AppendLine("GateLevel=" + this.GateLevel.ToString());
            stBld.AppendLine("GateMethod=" + this.GateMethod.ToString());
            stBld.AppendLine("GateSlope=" + this.GateSlope.ToString());
            stBld.AppendLine("GateSource=" + this.GateSource.ToString());
            stBld.AppendLine("GateType=" + this.GateType.ToString());
            stBld.AppendLine("IFGain=" + this.IFGain.ToString());
            stBld.AppendLine("IFWideMax=" + this.IFWideMax.ToString());
            stBld.AppendLine("IFMixACPFilter=" + this.IFMixACPFilter.ToString());
            stBld.AppendLine("LOMode=" + this.LOMode.ToString());
            stBld.AppendLine("LOBandLock=" + this.LOBandLock.ToString());
            stBld.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
            stBld.AppendLine("NarrowBurstTrigger=" + this.NarrowBurstTrigger.ToString());
            // With the defaults this line reads "NumDetectors=1". Detector modes 2 and 3 are still
            // written below, whatever the count.
            stBld.AppendLine("NumDetectors=" + this.NumDetectors.ToString());
            stBld.AppendLine("ParkLO=" + this.ParkLO.ToString());
            stBld.AppendLine("ParkLOFrequency=" + this.ParkLOFrequency.ToString());
            stBld.AppendLine("ParkPreselector=" + this.ParkPreselector.ToString());
            stBld.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset.ToString());
            stBld.AppendLine("Repeat=" + this.Repeat.ToString());
            stBld.AppendLine("ResolutionBW=" + this.ResolutionBW.ToString());
            stBld.AppendLine("RBWType=" + this.RBWType.ToString());
            stBld.AppendLine("SignalInput=" + this.SignalInput.ToString());
            // With the defaults this line reads "Span=1000000", the same text as for ResolutionBW
            // and each VideoBW slot.
            stBld.AppendLine("Span=" + this.Span.ToString());
            stBld.AppendLine("SweepTime=" + this.SweepTime.ToString());
            stBld.AppendLine("TGOffset=" + this.TGOffset.ToString());
            stBld.AppendLine("TGState=" + this.TGState.ToString());
            stBld.AppendLine("Trigger1Output=" + this.Trigger1Output.ToString());
            stBld.AppendLine("Trigger1OutputPolarity=" + this.Trigger1OutputPolarity.ToString());
            stBld.AppendLine("Trigger2Output=" + this.Trigger2Output.ToString());
            stBld.AppendLine("Trigger2OutputPolarity=" + this.Trigger2OutputPolarity.ToString());
            stBld.AppendLine("TVTriggerField=" + this.TVTriggerField.ToString());
            stBld.AppendLine("TVTriggerLine=" + this.TVTriggerLine.ToString());
            stBld.AppendLine("TVTriggerSource=" + this.TVTriggerSource.ToString());
            stBld.AppendLine("TVTriggerStandard=" + this.TVTriggerStandard.ToString());
            stBld.AppendLine("TriggerDelay=" + this.TriggerDelay.ToString());
            stBld.AppendLine("TriggerDelayMode=" + this.TriggerDelayMode.ToString());
            stBld.AppendLine("TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh.ToString());
            stBld.AppendLine("TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow.ToString());
            stBld.AppendLine("TriggerHoldoff=" + this.TriggerHoldoff.ToString());
            stBld.AppendLine("TriggerHoldoffMode=" + this.TriggerHoldoffMode.ToString());
            stBld.AppendLine("TriggerLevel=" + this.TriggerLevel.ToString());
            stBld.AppendLine("TriggerSlope=" + this.TriggerSlope.ToString());
            stBld.AppendLine("TriggerSource=" + this.TriggerSource.ToString());
            stBld.AppendLine("UpdateInterval=" + this.UpdateInterval.ToString());
            stBld.AppendLine("UseACP=" + this.UseACP.ToString());
            stBld.AppendLine("PreAmpMode=" + this.PreAmpMode.ToString());
            stBld.AppendLine("UsePreSelector=" + this.UsePreSelector.ToString());
            stBld.AppendLine("VideoBW1=" + this.VideoBW1.ToString());
            stBld.AppendLine("VideoBW2=" + this.VideoBW2.ToString());
            stBld.AppendLine("VideoBW3=" + this.VideoBW3.ToString());
            stBld.AppendLine("VBWAverageType1=" + this.VBWAverageType1.ToString());
            stBld.AppendLine("VBWAverageType2=" + this.VBWAverageType2.ToString());
            stBld.AppendLine("VBWAverageType3=" + this.VBWAverageType3.ToString());
            stBld.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());
            stBld.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
            stBld.AppendLine("SweepAccuracyMode=" + this.SweepAccuracyMode.ToString());
            stBld.AppendLine("FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh.ToString());
            stBld.AppendLine("FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow.ToString());
            // With the defaults the two lines read "TGFrequencyStart=49500000" and
            // "TGFrequencyStop=50500000". Each value is written as stored, not derived from
            // CenterFrequency or Span.
            stBld.AppendLine("TGFrequencyStart=" + this.TGFrequencyStart.ToString());
            stBld.AppendLine("TGFrequencyStop=" + this.TGFrequencyStop.ToString());
            stBld.AppendLine("TGAmplitudeStart=" + this.TGAmplitudeStart.ToString());
            stBld.AppendLine("TGAmplitudeStop=" + this.TGAmplitudeStop.ToString());
            stBld.AppendLine("TGTriggerSource=" + this.TGTriggerSource.ToString());

            // For the constructor's zero-length array the else branch runs, but the loop writes no
            // items. The line is then "HWAccListSweepConfig=", just as for null.
            if (this.HWAccListSweepConfig == null)
            {
                stBld.AppendLine("HWAccListSweepConfig=");
            }
            else
            {
                // Append, not AppendLine, is used here, so the items written by the loop land on
                // this same line after the name.
                stBld.Append("HWAccListSweepConfig=");

                // If an entry is null, the ToString call inside this loop throws
                // NullReferenceException and ToString stops there.
                for (int i = 0; i < this.HWAccListSweepConfig.Length; i++)
                {
                    // This joins items with commas and no trailing separator. For example, two
                    // items give "a,b". The parser splits on the same character.
                    stBld.Append((i > 0 ? "," : "") + this.HWAccListSweepConfig[i].ToString());
                }

                // This ends the line started by Append above. Without it, the next property would
                // run onto the same line.
                stBld.AppendLine("");
            }
            stBld.AppendLine("GateRecoveryMode=" + this.GateRecoveryMode.ToString());
            stBld.AppendLine("GateRecovery=" + this.GateRecovery.ToString());
            stBld.AppendLine("GateCompensationMode=" + this.GateCompensationMode.ToString());
            stBld.AppendLine("ForceFrameTrigSync=" + this.ForceFrameTrigSync.ToString());
            stBld.AppendLine("NoiseCorrectionOn=" + this.NoiseCorrectionOn.ToString());
            // Guid.ToString writes the hyphenated form that new Guid in ParsePropertyFromString
            // accepts.
            stBld.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
            stBld.AppendLine("AuxIFOutType=" + this.AuxIFOutType.ToString());
            stBld.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq.ToString());
            stBld.AppendLine("AnalogOutType=" + this.AnalogOutType.ToString());
            stBld.AppendLine("ScaleType=" + this.ScaleType.ToString());
            stBld.AppendLine("ScalePerDiv=" + this.ScalePerDiv.ToString());
            stBld.AppendLine("RefLevel=" + this.RefLevel.ToString());
            // The Guid is written in its hyphenated form, which new Guid accepts in
            // ParsePropertyFromString.
            stBld.AppendLine("SweepIdentifier=" + this.SweepIdentifier.ToString());
            stBld.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType.ToString());
            stBld.AppendLine("LowBandSwitchBypass=" + this.LowBandSwitchBypass.ToString());
            stBld.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString());
            stBld.AppendLine("RelativeWBBurstTrigger=" + this.RelativeWBBurstTrigger.ToString());
            stBld.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + this.RelativeWBBurstTriggerPeakHoldTime.ToString());
            stBld.AppendLine("YtfLowNoise=" + this.YtfLowNoise.ToString());
            stBld.AppendLine("NoiseFactorBucketsRequested=" + this.NoiseFactorBucketsRequested.ToString());
            stBld.AppendLine("NoiseCorrectionLimit=" + this.NoiseCorrectionLimit.ToString());
            // DataFormat is written by name, so ClientSideBuffer is kept in the text even though
            // the marshalling object holding the buffers is not.
            stBld.AppendLine("DataFormat=" + this.DataFormat.ToString());
            // marshalling object not required for persistence
            stBld.AppendLine("InternalTGState=" + this.InternalTGState.ToString());
            stBld.AppendLine("TGRFOn=" + this.TGRFOn.ToString());
            stBld.AppendLine("InternalTGBandLock=" + this.InternalTGBandLock.ToString());
            stBld.AppendLine("GateGlitchMaskHigh=" + this.GateGlitchMaskHigh.ToString());
            stBld.AppendLine("GateGlitchMaskLow=" + this.GateGlitchMaskLow.ToString());
            stBld.AppendLine("StripChartMode=" + this.StripChartMode.ToString());
            stBld.AppendLine("EMIDetInitialSettlingMode=" + this.EMIDetInitialSettlingMode.ToString());
            stBld.AppendLine("UseRFPreselector=" + this.UseRFPreselector.ToString());
            stBld.AppendLine("RFPresel_BandLock=" + this.RFPresel_BandLock.ToString());
            stBld.AppendLine("RFPresel_CalPath=" + this.RFPresel_CalPath.ToString());
            stBld.AppendLine("RFPresel_FilterTuningFrequency=" + this.RFPresel_FilterTuningFrequency.ToString());
            stBld.AppendLine("RFPresel_DDSFrequency=" + this.RFPresel_DDSFrequency.ToString());
            stBld.AppendLine("RFPreselStepMode=" + this.RFPreselStepMode.ToString());
            stBld.AppendLine("InternalTGTemperatureGainSwitch=" + this.InternalTGTemperatureGainSwitch.ToString());
            stBld.AppendLine("InternalTGDACValue=" + this.InternalTGDACValue.ToString());
            stBld.AppendLine("InternalTGAttenuatorValue=" + this.InternalTGAttenuatorValue.ToString());
            stBld.AppendLine("InternalTGBridgeChannel=" + this.InternalTGBridgeChannel.ToString());
            stBld.AppendLine("ManualTrackDelayTime=" + this.ManualTrackDelayTime.ToString());
            stBld.AppendLine("ImageShiftMixing=" + this.ImageShiftMixing.ToString());

            // The nested text has its '=' replaced with '&', its line breaks with '|' and its ','
            // with '%'. This keeps it on one Name=value line, and its own separators cannot be
            // mistaken for this format's.
            if (this.MixerSetup == null)
                stBld.AppendLine("MixerSetup=");
            else
                stBld.AppendLine("MixerSetup=" + this.MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));

            stBld.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox.ToString());
            stBld.AppendLine("ExternalRxInSwitch=" + this.ExternalRxInSwitch.ToString());
            stBld.AppendLine("ExternalRxPreampOn=" + this.ExternalRxPreampOn.ToString());
            stBld.AppendLine("CompensateZeroSpanTriggerDelay=" + this.CompensateZeroSpanTriggerDelay.ToString());
            stBld.AppendLine("TransceiverMode=" + this.TransceiverMode.ToString());
            stBld.AppendLine("UserPortDirection=" + this.UserPortDirection.ToString());
            stBld.AppendLine("CustomUserPortLine=" + this.CustomUserPortLine.ToString());
            stBld.AppendLine("CustomUserPortEnabled=" + this.CustomUserPortEnabled.ToString());
            stBld.AppendLine("ProtectiveEarthMode=" + this.ProtectiveEarthMode.ToString());
            stBld.AppendLine("HighPassFilterMode=" + this.HighPassFilterMode.ToString());
            stBld.AppendLine("LISNType=" + this.LISNType.ToString());
            stBld.AppendLine("UserPortLine=" + this.UserPortLine.ToString());
            stBld.AppendLine("DiagnosticMode=" + this.DiagnosticMode.ToString());
            stBld.AppendLine("UserPort1Direction=" + this.UserPort1Direction.ToString());
            stBld.AppendLine("UserPort2Direction=" + this.UserPort2Direction.ToString());
            stBld.AppendLine("Transceiver1Mode=" + this.Transceiver1Mode.ToString());
            stBld.AppendLine("Transceiver2Mode=" + this.Transceiver2Mode.ToString());
            // With the defaults this line reads "IOBCustomOutput=255", the decimal form of the
            // 0xFF default.
            stBld.AppendLine("IOBCustomOutput=" + this.IOBCustomOutput.ToString());
            stBld.AppendLine("StimulusResponse=" + this.StimulusResponse.ToString());
            stBld.AppendLine("VarPreampGain=" + this.VarPreampGain.ToString());
            stBld.AppendLine("FeElectAttenuation=" + this.FeElectAttenuation.ToString());
            stBld.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode.ToString());
            stBld.AppendLine("AutoFeGain=" + this.AutoFeGain.ToString());            
            stBld.AppendLine("AutoSweepTime=" + this.AutoSweepTime.ToString());

            // This uses the same one-line escaping as MixerSetup. A null setup is written as an
            // empty value.
            if (this.FrontEndSetup == null)
                stBld.AppendLine("FrontEndSetup=");
            else
                stBld.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));

            stBld.AppendLine("SetupOnly=" + this.SetupOnly.ToString());
            stBld.AppendLine("IFGainOffset=" + this.IFGainOffset.ToString());
            stBld.AppendLine("PxiTriggerOutputIndex=" + this.PxiTriggerOutputIndex.ToString());
            stBld.AppendLine("PxiTriggerOutput=" + this.PxiTriggerOutput.ToString());
            stBld.AppendLine("PxiTriggerOutputPolarity=" + this.PxiTriggerOutputPolarity.ToString());
            stBld.AppendLine("ImageProtect=" + this.ImageProtect.ToString());

            // When the list is null, neither the name nor a value is written in this block. Only
            // the line break after it is written, which leaves a blank line in the text.
            if (this.SoftwareImageSuppressionInfo != null)
            {
                // first suppresses the comma before the first item, so three entries give "a,b,c",
                // with no leading or trailing separator.
                bool first = true;
                stBld.Append("SoftwareImageSuppressionInfo=");

                foreach (SoftwareImageSuppressionInfo suppressionInfo in this.SoftwareImageSuppressionInfo)
                {
                    if (!first)
                        stBld.Append(",");
                    else
                        first = false;
                    // Append(object) writes the entry's ToString text, and a null entry adds
                    // nothing, so a null middle entry gives "a,,c".
                    stBld.Append(suppressionInfo);
                }
            }
            // This ends the SoftwareImageSuppressionInfo line. It runs whether or not the list was
            // null.
            stBld.AppendLine("");
            stBld.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation.ToString());
            stBld.AppendLine("ImageShiftType=" + this.ImageShiftType.ToString());
            stBld.AppendLine("SoftwarePreselectedBandwidth=" + this.SoftwarePreselectedBandwidth.ToString());
            stBld.AppendLine("RFPresel_Filter_Selection=" + this.RFPresel_Filter_Selection.ToString());

            // Every line, including the last, ends with Environment.NewLine, which AppendLine
            // adds.
            return stBld.ToString();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="val"></param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are matched exactly and case-sensitively, and the first match wins. An unknown
            // name falls through every branch and changes nothing, with no error. A value that
            // fails to parse throws, and it leaves only that one property unchanged. This method
            // and ToString must list the same names, so a new property needs a branch here as well
            // as a line there.
            if (string.Compare(name, "ADCAutoRangeMode") == 0)
            {
                // Enum.Parse is case-sensitive and expects the member name that ToString writes.
                // It also accepts numeric text, and it throws ArgumentException for a name the
                // enum does not define.
                this.ADCAutoRangeMode = (ADCAutoRangeMode)Enum.Parse(typeof(ADCAutoRangeMode), val);
            }
            else if (string.Compare(name, "ADCDither") == 0)
            {
                this.ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);
            }
            else if (string.Compare(name, "AutoTriggerMode") == 0)
            {
                // bool.Parse accepts "True" or "False" in any letter case, which is what
                // bool.ToString writes. Any other text throws FormatException.
                this.AutoTriggerMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoTriggerTime") == 0)
            {
                // double.Parse uses the current culture, as does the double.ToString call that
                // wrote the value. Text written under a culture with a different decimal separator
                // will not read back as the same number.
                this.AutoTriggerTime = double.Parse(val);
            }
            else if (string.Compare(name, "BandLock") == 0)
            {
                // int.Parse throws OverflowException for text outside the Int32 range, and
                // FormatException for non-numeric text.
                this.BandLock = int.Parse(val);
            }
            else if (string.Compare(name, "CenterFrequency") == 0)
            {
                // For val "50000000" this stores 5.0E+7, the constructor default.
                this.CenterFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "DCCoupled") == 0)
            {
                this.DCCoupled = bool.Parse(val);
            }
            else if (string.Compare(name, "DataAmount") == 0)
            {
                // int.Parse accepts leading and trailing white space and a leading sign, but
                // rejects text with a decimal point such as "1001.0", which ToString never writes
                // for an int.
                this.DataAmount = int.Parse(val);
            }
            else if (string.Compare(name, "DataSourceLocation") == 0)
            {
                // An empty value becomes null, which mirrors ToString writing null as an empty
                // value.
                if (val == null || val.Length == 0)
                {
                    this.DataSourceLocation = null;
                }
                else
                {
                    this.DataSourceLocation = val;
                }
            }
            else if (string.Compare(name, "DataSourceLocationType") == 0)
            {
                this.DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
            }
            else if (string.Compare(name, "DataSourceSimulationType") == 0)
            {
                this.DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
            }
            else if (string.Compare(name, "DataOffset") == 0)
            {
                this.DataOffset = int.Parse(val);
            }
            else if (string.Compare(name, "DetectorMode1") == 0)
            {
                this.DetectorMode1 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (string.Compare(name, "DetectorMode2") == 0)
            {
                this.DetectorMode2 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (string.Compare(name, "DetectorMode3") == 0)
            {
                this.DetectorMode3 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (string.Compare(name, "ElecAttenuation") == 0)
            {
                this.ElecAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "ElecAttBypass") == 0)
            {
                this.ElecAttBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigPeriod") == 0)
            {
                this.FrameTrigPeriod = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSync") == 0)
            {
                this.FrameTrigSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
            }
            else if (string.Compare(name, "FrameTrigOffsetOnce") == 0)
            {
                this.FrameTrigOffsetOnce = double.Parse(val);
            }
            else if (string.Compare(name, "GainBalanceMode") == 0)
            {
                // An empty value becomes null, which mirrors how ToString writes a null mode.
                if (val == null || val.Length == 0)
                {
                    this.GainBalanceMode = null;
                }
                else
                {
                    this.GainBalanceMode = val;
                }
            }
            else if (string.Compare(name, "GateHoldOffMode") == 0)
            {
                this.GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode), val);
            }
            else if (string.Compare(name, "GateHoldOff") == 0)
            {
                this.GateHoldOff = double.Parse(val);
            }
            else if (string.Compare(name, "GateDelay") == 0)
            {
                this.GateDelay = double.Parse(val);
            }
            else if (string.Compare(name, "GateDuration") == 0)
            {
                this.GateDuration = double.Parse(val);
            }
            else if (string.Compare(name, "GateLevel") == 0)
            {
                this.GateLevel = double.Parse(val);
            }
            else if (string.Compare(name, "GateMethod") == 0)
            {
                this.GateMethod = (GateMethod)Enum.Parse(typeof(GateMethod), val);
            }
            else if (string.Compare(name, "GateSlope") == 0)
            {
                this.GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
            }
            else if (string.Compare(name, "GateSource") == 0)
            {
                this.GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
            }
            else if (string.Compare(name, "GateType") == 0)
            {
                this.GateType = (GateType)Enum.Parse(typeof(GateType), val);
            }
            else if (string.Compare(name, "IFGain") == 0)
            {
                this.IFGain = double.Parse(val);
            }
            else if (string.Compare(name, "IFWideMax") == 0)
            {
                this.IFWideMax = bool.Parse(val);
            }
            else if (string.Compare(name, "IFMixACPFilter") == 0)
            {
                this.IFMixACPFilter = bool.Parse(val);
            }
            else if (string.Compare(name, "LOMode") == 0)
            {
                this.LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
            }
            else if (string.Compare(name, "LOBandLock") == 0)
            {
                this.LOBandLock = int.Parse(val);
            }
            else if (string.Compare(name, "MechAttenuation") == 0)
            {
                this.MechAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "NarrowBurstTrigger") == 0)
            {
                this.NarrowBurstTrigger = bool.Parse(val);
            }
            else if (string.Compare(name, "NumDetectors") == 0)
            {
                // Any Int32 is stored, with no range check; "0" and "4" are both accepted.
                this.NumDetectors = int.Parse(val);
            }
            else if (string.Compare(name, "ParkLO") == 0)
            {
                this.ParkLO = (ParkLOMode)Enum.Parse(typeof(ParkLOMode), val);
            }
            else if (string.Compare(name, "ParkLOFrequency") == 0)
            {
                this.ParkLOFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "ParkPreselector") == 0)
            {
                this.ParkPreselector = bool.Parse(val);
            }
            else if (string.Compare(name, "PreSelectorOffset") == 0)
            {
                this.PreSelectorOffset = double.Parse(val);
            }
            else if (string.Compare(name, "Repeat") == 0)
            {
                this.Repeat = bool.Parse(val);
            }
            else if (string.Compare(name, "ResolutionBW") == 0)
            {
                this.ResolutionBW = double.Parse(val);
            }
            else if (string.Compare(name, "RBWType") == 0)
            {
                this.RBWType = (RBWType)Enum.Parse(typeof(RBWType), val);
            }
            else if (string.Compare(name, "SignalInput") == 0)
            {
                this.SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
            }
            else if (string.Compare(name, "Span") == 0)
            {
                this.Span = double.Parse(val);
            }
            else if (string.Compare(name, "SweepTime") == 0)
            {
                this.SweepTime = double.Parse(val);
            }
            else if (string.Compare(name, "TGOffset") == 0)
            {
                this.TGOffset = double.Parse(val);
            }
            else if (string.Compare(name, "TGState") == 0)
            {
                this.TGState = bool.Parse(val);
            }
            else if (string.Compare(name, "Trigger1Output") == 0)
            {
                this.Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger1OutputPolarity") == 0)
            {
                this.Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "Trigger2Output") == 0)
            {
                this.Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger2OutputPolarity") == 0)
            {
                this.Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "TVTriggerField") == 0)
            {
                this.TVTriggerField = (TVTriggerField)Enum.Parse(typeof(TVTriggerField), val);
            }
            else if (string.Compare(name, "TVTriggerLine") == 0)
            {
                this.TVTriggerLine = int.Parse(val);
            }
            else if (string.Compare(name, "TVTriggerSource") == 0)
            {
                this.TVTriggerSource = (TVTriggerSource)Enum.Parse(typeof(TVTriggerSource), val);
            }
            else if (string.Compare(name, "TVTriggerStandard") == 0)
            {
                this.TVTriggerStandard = (TVTriggerStandard)Enum.Parse(typeof(TVTriggerStandard), val);
            }
            else if (string.Compare(name, "TriggerDelay") == 0)
            {
                this.TriggerDelay = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerDelayMode") == 0)
            {
                this.TriggerDelayMode = bool.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                this.TriggerGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                this.TriggerGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoff") == 0)
            {
                this.TriggerHoldoff = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoffMode") == 0)
            {
                this.TriggerHoldoffMode = bool.Parse(val);
            }
            else if (string.Compare(name, "TriggerLevel") == 0)
            {
                this.TriggerLevel = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerSlope") == 0)
            {
                this.TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (string.Compare(name, "TriggerSource") == 0)
            {
                this.TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (string.Compare(name, "UpdateInterval") == 0)
            {
                this.UpdateInterval = double.Parse(val);
            }
            else if (string.Compare(name, "UseACP") == 0)
            {
                this.UseACP = bool.Parse(val);
            }
            else if (string.Compare(name, "PreAmpMode") == 0)
            {
                this.PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
            }
            else if (string.Compare(name, "UsePreSelector") == 0)
            {
                this.UsePreSelector = bool.Parse(val);
            }
            else if (string.Compare(name, "VideoBW1") == 0)
            {
                this.VideoBW1 = double.Parse(val);
            }
            else if (string.Compare(name, "VideoBW2") == 0)
            {
                this.VideoBW2 = double.Parse(val);
            }
            else if (string.Compare(name, "VideoBW3") == 0)
            {
                this.VideoBW3 = double.Parse(val);
            }
            else if (string.Compare(name, "VBWAverageType1") == 0)
            {
                this.VBWAverageType1 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (string.Compare(name, "VBWAverageType2") == 0)
            {
                this.VBWAverageType2 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (string.Compare(name, "VBWAverageType3") == 0)
            {
                this.VBWAverageType3 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (string.Compare(name, "FrequencyReferenceSource") == 0)
            {
                this.FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
            }
            else if (string.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                this.ExternalReferenceFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "SweepAccuracyMode") == 0)
            {
                this.SweepAccuracyMode = bool.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
            {
                this.FrameTrigSyncGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
            {
                this.FrameTrigSyncGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "TGFrequencyStart") == 0)
            {
                // Start and stop are parsed in separate calls, and nothing here requires the start
                // to be below the stop.
                this.TGFrequencyStart = double.Parse(val);
            }
            else if (string.Compare(name, "TGFrequencyStop") == 0)
            {
                this.TGFrequencyStop = double.Parse(val);
            }
            else if (string.Compare(name, "TGAmplitudeStart") == 0)
            {
                this.TGAmplitudeStart = double.Parse(val);
            }
            else if (string.Compare(name, "TGAmplitudeStop") == 0)
            {
                this.TGAmplitudeStop = double.Parse(val);
            }
            else if (string.Compare(name, "TGTriggerSource") == 0)
            {
                this.TGTriggerSource = (SourceTriggerSource)Enum.Parse(typeof(SourceTriggerSource), val);
            }
            else if (string.Compare(name, "HWAccListSweepConfig") == 0)
            {
                // Whitespace-only text counts as empty and sets the array to null. ToString writes
                // the same empty value for a null array and for a zero-length one, so the
                // constructor's zero-length default comes back as null after a round trip.
                if (val.Trim() == string.Empty)
                {
                    this.HWAccListSweepConfig = null;
                }
                else
                {
                    // Items are separated by commas, matching what ToString writes. This means no
                    // item's own text may contain a comma, or it would be split into two entries.
                    string[] vals = val.Split(',');

                    // The existing array is kept only when its length matches the number of parsed
                    // items. Otherwise a new array replaces it. Either way every slot is
                    // overwritten below, so no entry from before the call survives.
                    if (this.HWAccListSweepConfig == null || this.HWAccListSweepConfig.Length != vals.Length)
                    {
                        // For example, the text "a,b" read against a stored three-element array
                        // gives two items, so a new two-element array replaces the old one.
                        this.HWAccListSweepConfig = new HWAccListSweepInfo[vals.Length];
                    }
                    // The loop bound equals vals.Length here, because the array either already had
                    // that length or was just created with it.
                    for (int i = 0; i < this.HWAccListSweepConfig.Length; i++)
                    {
                        // A blank item, such as from ",," or a trailing comma, is stored as a null
                        // entry rather than parsed.
                        if (vals[i] == null || vals[i].Length == 0)
                        {
                            this.HWAccListSweepConfig[i] = null;
                        }
                        else
                        {
                            // Each non-blank item gets a new HWAccListSweepInfo. A kept array's
                            // old objects are therefore replaced, not updated in place.
                            this.HWAccListSweepConfig[i] = new HWAccListSweepInfo();
                            // Item text reaches Parse untrimmed, so " a" keeps its leading space.
                            // If Parse throws for item i, the slots before i already hold their
                            // new entries.
                            this.HWAccListSweepConfig[i].Parse(vals[i]);
                        }
                    }
                }
            }
            else if (string.Compare(name, "GateRecoveryMode") == 0)
            {
                this.GateRecoveryMode = (GateRecoveryMode)Enum.Parse(typeof(GateRecoveryMode), val);
            }
            else if (string.Compare(name, "GateRecovery") == 0)
            {
                this.GateRecovery = double.Parse(val);
            }
            else if (string.Compare(name, "GateCompensationMode") == 0)
            {
                this.GateCompensationMode = (GateCompensationMode)Enum.Parse(typeof(GateCompensationMode), val);
            }
            else if (string.Compare(name, "ForceFrameTrigSync") == 0)
            {
                this.ForceFrameTrigSync = bool.Parse(val);
            }
            else if (string.Compare(name, "NoiseCorrectionOn") == 0)
            {
                this.NoiseCorrectionOn = bool.Parse(val);
            }
            else if (string.Compare(name, "ResourceHandle") == 0)
            {
                // new Guid accepts the hyphenated form written by Guid.ToString. An empty value
                // throws FormatException, so this line cannot be left blank.
                this.ResourceHandle = new Guid(val);
            }
            else if (string.Compare(name, "AuxIFOutType") == 0)
            {
                this.AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
            }
            else if (string.Compare(name, "ArbIFOutFreq") == 0)
            {
                this.ArbIFOutFreq = double.Parse(val);
            }
            else if (string.Compare(name, "AnalogOutType") == 0)
            {
                this.AnalogOutType = (AnalogOutType)Enum.Parse(typeof(AnalogOutType), val);
            }
            else if (string.Compare(name, "ScaleType") == 0)
            {
                this.ScaleType = (ScaleType)Enum.Parse(typeof(ScaleType), val);
            }
            else if (string.Compare(name, "ScalePerDiv") == 0)
            {
                this.ScalePerDiv = double.Parse(val);
            }
            else if (string.Compare(name, "RefLevel") == 0)
            {
                this.RefLevel = double.Parse(val);
            }
            else if (string.Compare(name, "SweepIdentifier") == 0)
            {
                // This takes the same hyphenated form as ResourceHandle. An empty value throws
                // FormatException.
                this.SweepIdentifier = new Guid(val);
            }
            else if (string.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                this.ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
            }
            else if (string.Compare(name, "LowBandSwitchBypass") == 0)
            {
                this.LowBandSwitchBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "MechanicalAttenuatorBypass") == 0)
            {
                this.MechanicalAttenuatorBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTrigger") == 0)
            {
                this.RelativeWBBurstTrigger = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
            {
                this.RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);
            }
            else if (string.Compare(name, "YtfLowNoise") == 0)
            {
                this.YtfLowNoise = bool.Parse(val);
            }
            else if (string.Compare(name, "NoiseFactorBucketsRequested") == 0)
            {
                this.NoiseFactorBucketsRequested = bool.Parse(val);
            }
            else if (string.Compare(name, "NoiseCorrectionLimit") == 0)
            {
                this.NoiseCorrectionLimit = double.Parse(val);
            }
            else if (string.Compare(name, "DataFormat") == 0)
            {
                // Reading back ClientSideBuffer turns on the NewData wrapper's copy step for
                // events that arrive after this call.
                this.DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
            }
            // marshalling object not required for persistence
            else if (string.Compare(name, "InternalTGState") == 0)
            {
                this.InternalTGState = bool.Parse(val);
            }
            else if (string.Compare(name, "TGRFOn") == 0)
            {
                this.TGRFOn = bool.Parse(val);
            }
            else if (string.Compare(name, "InternalTGBandLock") == 0)
            {
                this.InternalTGBandLock = int.Parse(val);
            }
            else if (string.Compare(name, "GateGlitchMaskHigh") == 0)
            {
                this.GateGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "GateGlitchMaskLow") == 0)
            {
                this.GateGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "StripChartMode") == 0)
            {
                this.StripChartMode = bool.Parse(val);
            }
            else if (string.Compare(name, "EMIDetInitialSettlingMode") == 0)
            {
                this.EMIDetInitialSettlingMode = bool.Parse(val);
            }
            else if (string.Compare(name, "UseRFPreselector") == 0)
            {
                this.UseRFPreselector = bool.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_BandLock") == 0)
            {
                this.RFPresel_BandLock = (RFPresel_BandLockEnum)Enum.Parse(typeof(RFPresel_BandLockEnum), val);
            }
            else if (string.Compare(name, "RFPresel_CalPath") == 0)
            {
                this.RFPresel_CalPath = (RFPresel_CalPathEnum)Enum.Parse(typeof(RFPresel_CalPathEnum), val);
            }
            else if (string.Compare(name, "RFPresel_FilterTuningFrequency") == 0)
            {
                this.RFPresel_FilterTuningFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "RFPresel_DDSFrequency") == 0)
            {
                this.RFPresel_DDSFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "RFPreselStepMode") == 0)
            {
                this.RFPreselStepMode = bool.Parse(val);
            }
            else if (string.Compare(name, "InternalTGTemperatureGainSwitch") == 0)
            {
                this.InternalTGTemperatureGainSwitch = bool.Parse(val);
            }
            else if (string.Compare(name, "InternalTGDACValue") == 0)
            {
                this.InternalTGDACValue = int.Parse(val);
            }
            else if (string.Compare(name, "InternalTGAttenuatorValue") == 0)
            {
                this.InternalTGAttenuatorValue = int.Parse(val);
            }
            else if (string.Compare(name, "InternalTGBridgeChannel") == 0)
            {
                this.InternalTGBridgeChannel = int.Parse(val);
            }
            else if (string.Compare(name, "ManualTrackDelayTime") == 0)
            {
                this.ManualTrackDelayTime = double.Parse(val);
            }
            else if (string.Compare(name, "ImageShiftMixing") == 0)
            {
                this.ImageShiftMixing = bool.Parse(val);
            }
            else if (string.Compare(name, "MixerSetup") == 0)
            {
                // MixerSetup.Parse receives the text exactly as stored, with the '&', '|' and '%'
                // substitutions from ToString still in place. Nothing in this method reverses
                // them.
                this.MixerSetup = MixerSetup.Parse(val);
            }
            else if (string.Compare(name, "UseExternalSwitchBox") == 0)
            {
                this.UseExternalSwitchBox = bool.Parse(val);
            }
            else if (string.Compare(name, "ExternalRxInSwitch") == 0)
            {
                this.ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);
            }
            else if (string.Compare(name, "ExternalRxPreampOn") == 0)
            {
                this.ExternalRxPreampOn = bool.Parse(val);
            }
            else if (string.Compare(name, "CompensateZeroSpanTriggerDelay") == 0)
            {
                this.CompensateZeroSpanTriggerDelay = bool.Parse(val);
            }
            else if (string.Compare(name, "TransceiverMode") == 0)
            {
                this.TransceiverMode = bool.Parse(val);
            }
            else if (string.Compare(name, "UserPortDirection") == 0)
            {
                this.UserPortDirection = bool.Parse(val);
            }
            else if (string.Compare(name, "CustomUserPortLine") == 0)
            {
                // This reads the decimal text ToString writes, such as "255". Hexadecimal text
                // such as "0xFF" makes int.Parse throw FormatException.
                this.CustomUserPortLine = int.Parse(val);
            }
            else if (string.Compare(name, "CustomUserPortEnabled") == 0)
            {
                this.CustomUserPortEnabled = bool.Parse(val);
            }
            else if (string.Compare(name, "ProtectiveEarthMode") == 0)
            {
                this.ProtectiveEarthMode = (LISNPEarth)Enum.Parse(typeof(LISNPEarth), val);
            }
            else if (string.Compare(name, "HighPassFilterMode") == 0)
            {
                this.HighPassFilterMode = bool.Parse(val);
            }
            else if (string.Compare(name, "LISNType") == 0)
            {
                this.LISNType = (LISNType)Enum.Parse(typeof(LISNType), val);
            }
            else if (string.Compare(name, "UserPortLine") == 0)
            {
                this.UserPortLine = (UserPortLine)Enum.Parse(typeof(UserPortLine), val);
            }
            else if (string.Compare(name, "DiagnosticMode") == 0)
            {
                this.DiagnosticMode = bool.Parse(val);
            }
            else if (string.Compare(name, "UserPort1Direction") == 0)
            {
                this.UserPort1Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
            }
            else if (string.Compare(name, "UserPort2Direction") == 0)
            {
                this.UserPort2Direction = (LISNUserPortDirection)Enum.Parse(typeof(LISNUserPortDirection), val);
            }
            else if (string.Compare(name, "Transceiver1Mode") == 0)
            {
                this.Transceiver1Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
            }
            else if (string.Compare(name, "Transceiver2Mode") == 0)
            {
                this.Transceiver2Mode = (LISNTransceiverMode)Enum.Parse(typeof(LISNTransceiverMode), val);
            }
            else if (string.Compare(name, "IOBCustomOutput") == 0)
            {
                this.IOBCustomOutput = int.Parse(val);
            }
            else if (string.Compare(name, "StimulusResponse") == 0)
            {
                this.StimulusResponse = bool.Parse(val);
            }
            else if (string.Compare(name, "VarPreampGain") == 0)
            {
                this.VarPreampGain = double.Parse(val);
            }
            else if (string.Compare(name, "FeElectAttenuation") == 0)
            {
                this.FeElectAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGainMode") == 0)
            {
                this.AutoFeGainMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGain") == 0)
            {
                this.AutoFeGain = double.Parse(val);
            }
            else if (string.Compare(name, "AutoSweepTime") == 0)
            {
                this.AutoSweepTime = (AutoSweepTimeRule)Enum.Parse(typeof(AutoSweepTimeRule), val);
            }
            else if (string.Compare(name, "FrontEndSetup") == 0)
            {
                // This receives the escaped text as stored. For a null setup written as an empty
                // value, IFrontEndSetup.Parse is called with an empty string.
                this.FrontEndSetup = IFrontEndSetup.Parse(val);
            }
            else if (string.Compare(name, "SetupOnly") == 0)
            {
                this.SetupOnly = bool.Parse(val);
            }
            else if (string.Compare(name, "IFGainOffset") == 0)
            {
                // Like CustomUserPortLine, this reads decimal integer text. A fractional value
                // makes int.Parse throw FormatException.
                this.IFGainOffset = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutputIndex") == 0)
            {
                this.PxiTriggerOutputIndex = int.Parse(val);
            }
            else if (string.Compare(name, "PxiTriggerOutput") == 0)
            {
                // PxiTriggerOutput shares the TriggerOutType enum with Trigger1Output and
                // Trigger2Output, so the same member names are valid for all three.
                this.PxiTriggerOutput = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (string.Compare(name, "PxiTriggerOutputPolarity") == 0)
            {
                this.PxiTriggerOutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "ImageProtect") == 0)
            {
                this.ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
            }
            else if (string.Compare(name, "SecondInputAttenuation") == 0)
            {
                this.SecondInputAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "ImageShiftType") == 0)
            {
                this.ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
            }
            else if (string.Compare(name, "SoftwarePreselectedBandwidth") == 0)
            {
                this.SoftwarePreselectedBandwidth = (SWPreselectedBandwidth)Enum.Parse(typeof(SWPreselectedBandwidth), val);
            }
            else if (string.Compare(name, "RFPresel_Filter_Selection") == 0)
            {
                this.RFPresel_Filter_Selection = (RFPresel_Filter_Selection)Enum.Parse(typeof(RFPresel_Filter_Selection), val);
            }
        }
    }
}
