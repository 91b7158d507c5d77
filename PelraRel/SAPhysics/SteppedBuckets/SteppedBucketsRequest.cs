/*
 * Holds one SteppedBucketsParameters object and exposes it as a request, with a public property
 * for each setting that reads and writes that object directly. The Category attributes group these
 * properties in a property grid. The constructor gives the settings their defaults. ToString
 * writes the settings as "Name=value" lines, and ParsePropertyFromString reads one such pair back
 * at a time and hands names it does not know to the base class, so the two methods must be kept in
 * step. The four events register their handlers with the algorithm under one shared lock, keyed by
 * the parameter set's Guid. PreviewSettings asks the algorithm to preview a cloned copy of the
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.SweptBuckets;
using MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup;
using DataFormat = PelraRel.SAPhysics.SweptBuckets.DataFormat;

namespace PelraRel.SAPhysics.SteppedBuckets
{
    /// <summary>
    /// Provides localized access to configurable parameters, plus some convenience methods.
    /// Some parameters are defined generically via base classes, so that other test classes
    /// can also support those items. Other parameters are defined and delegate their
    /// implementation to the base classes.
    /// </summary>
    public class SteppedBucketsRequest : PhysicsRequest, ISteppedBucketsRequest6
    {

        public bool notifyFlag = false;
        /// <summary>
        /// Typed view of the base class's m_Parameters. The as cast yields null instead of throwing
        /// when m_Parameters holds some other type. In that case each forwarding property below
        /// fails with NullReferenceException the first time it is read or written, and so do the
        /// event accessors, which read its Guid.
        /// </summary>
        public SteppedBucketsParameters PhysicsParameters
        {
            get { return m_Parameters as SteppedBucketsParameters; }
        }


        /// <summary>
        /// The clone is first cast to IPhysicsParameters, which throws InvalidCastException if the
        /// clone lacks that interface. It is then converted with as, so the algorithm receives null
        /// if the clone is not a PhysicsParameters. The same as pattern on the return value gives
        /// the caller null for any other result type.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // The parameters are cloned so the algorithm's preview cannot change this request's
            // live settings. The result is null if the algorithm returns an args type other than
            // CompleteEventArgs.
            return
                m_algorithm.PreviewSettings(
                    (IPhysicsParameters)(m_Parameters.Clone()) as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// Guards event handler registration. It is protected so derived requests can share it.
        /// </summary>
        protected object m_eventLock = new object();

        /// <summary>
        /// The base constructor runs first with the given algorithm, and m_algorithm is read below
        /// only after that. The order of the assignments in this body matters only in that
        /// m_Parameters must be set before the first PhysicsParameters access and the event client
        /// must be created last.
        /// </summary>
        public SteppedBucketsRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // The parameter object must exist before any property below is touched, because every
            // property forwards to it. PhysicsParameters is null if m_Parameters is not a
            // SteppedBucketsParameters.
            m_Parameters = new SteppedBucketsParameters();
            // The parameter set carries the algorithm reference, so its clones (as in
            // PreviewSettings) carry it too.
            m_Parameters.Algorithm = m_algorithm;

            //SCPI
            PhysicsParameters.DataSourceLocation = "SteppedBuckets.csv";
            // The enum defaults set here are written by member name in ToString and read back with
            // Enum.Parse. Renaming an enum member therefore makes previously saved text fail to
            // parse under the new name.
            PhysicsParameters.DataSourceLocationType = DataSource.LocationType.File;
            PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
            // 50.0e6 is stored as the double 50000000, which ToString writes as
            // "CenterFrequency=50000000" and Double.Parse reads back exactly. Span's 1.0e6
            // likewise becomes "Span=1000000".
            PhysicsParameters.CenterFrequency = 50.0e6;
            PhysicsParameters.Span = 1.0e6;
            PhysicsParameters.SignalInput = SignalInput.FpMainRf;
            // DCCoupled is written as "DCCoupled=False" by bool.ToString, and Boolean.Parse reads
            // it back.
            PhysicsParameters.DCCoupled = false;
            // No front-end setup by default. It is written as an empty value.
            PhysicsParameters.FrontEndSetup = null;
            PhysicsParameters.IFPathBandwidth = 0.0;
            // The external reference frequency and lock bandwidth get values even though the
            // source is internal, so these fields already hold defined values if the source is
            // later switched.
            PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            PhysicsParameters.ExternalReferenceFrequency = 10.0e6;
            PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            // ResolutionBW and the three VideoBW values all start at 1.0e6, the same number as
            // Span. Nothing in this class ties them together, so changing one leaves the others as
            // they are.
            PhysicsParameters.ResolutionBW = 1.0e6;
            PhysicsParameters.RBWType = RBWType.Gaussian;
            // SweepTime 1.0e-3 is written by ToString as "0.001" under a culture that uses '.' as
            // its decimal separator, and as "0,001" under one that uses ','.
            PhysicsParameters.SweepTime = 1.0e-3;
            PhysicsParameters.AutoSweepTime = AutoSweepTimeRule.Off;
            // NumDetectors starts at 1, yet all three detector slots below get a mode, a video
            // bandwidth and an averaging type. Raising the count later therefore finds defined
            // values in slots 2 and 3.
            PhysicsParameters.NumDetectors = 1;
            PhysicsParameters.DetectorMode1 = DetectorMode.RosenFell;
            PhysicsParameters.DetectorMode2 = DetectorMode.RosenFell;
            PhysicsParameters.DetectorMode3 = DetectorMode.RosenFell;
            PhysicsParameters.VideoBW1 = 1.0e6;
            PhysicsParameters.VideoBW2 = 1.0e6;
            PhysicsParameters.VideoBW3 = 1.0e6;
            PhysicsParameters.VBWAverageType1 = VBWAverageType.LogPowerAverage;
            PhysicsParameters.VBWAverageType2 = VBWAverageType.LogPowerAverage;
            PhysicsParameters.VBWAverageType3 = VBWAverageType.LogPowerAverage;
            PhysicsParameters.SweepAccuracyMode = true;
            PhysicsParameters.NoiseCorrectionOn = false;
            PhysicsParameters.NoiseCorrectionLimit = 0.0;
            PhysicsParameters.NoiseFactorBucketsRequested = false;
            // DataAmount is an int. It is written as "DataAmount=1001" and read back with
            // int.Parse, which throws OverflowException for text outside the Int32 range.
            PhysicsParameters.DataAmount = 1001;
            PhysicsParameters.DataFormat = DataFormat.Float;
            // Created here rather than parsed, so ToString leaves it out and it is not restored
            // from text.
            PhysicsParameters.DataMarshallingObject = new DataMarshallingObject();
            PhysicsParameters.UpdateInterval = 0.0;
            PhysicsParameters.DataOffset = 0;
            PhysicsParameters.SweepIdentifier = Guid.Empty;
            // The trigger settings all get values even with a Free source. The frame-trigger
            // period and the glitch masks stay at zero until something sets them.
            PhysicsParameters.TriggerSource = TriggerSource.Free;
            PhysicsParameters.TriggerLevel = 0.5;
            PhysicsParameters.TriggerDelay = 0.0;
            PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.AutoTriggerTime = 0.0;
            PhysicsParameters.TriggerHoldoff = 0.0;
            PhysicsParameters.FrameTrigPeriod = 0.0;
            PhysicsParameters.FrameTrigSync = PeriodTrigSyncSource.None;
            PhysicsParameters.ForceFrameTrigSync = false;
            PhysicsParameters.TriggerGlitchMaskHigh = 0.0;
            PhysicsParameters.TriggerGlitchMaskLow = 0.0;
            PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0.0;
            PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0.0;
            // Gating is disabled and its source is None, but level, delay, length and slope still
            // get values, so a later GateEnable of true starts from these numbers.
            PhysicsParameters.GateEnable = false;
            PhysicsParameters.GateSource = GateSource.None;
            PhysicsParameters.GateLevel = 0.5;
            PhysicsParameters.GateDelay = 0.0;
            PhysicsParameters.GateLength = 0.0;
            PhysicsParameters.GateSlope = GateSlope.Positive;
            PhysicsParameters.LODither = false;
            PhysicsParameters.FreqConversion = FreqConversionMode.Auto;
            PhysicsParameters.Trigger1Output = TriggerOutType.Off;
            PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.GateHoldOffMode = GateHoldOffMode.Auto;
            PhysicsParameters.GateHoldOff = 0.0;
            PhysicsParameters.IFType = IFTypes.AutoIF;
            PhysicsParameters.ElecAttenBypass = true;
            // ElecAttenuation, IFGain and IFGainOffset are double properties given the int literal
            // 0. The value is widened to 0.0 and written as "0".
            PhysicsParameters.ElecAttenuation = 0;
            PhysicsParameters.IFGain = 0;
            PhysicsParameters.IFGainOffset = 0;
            PhysicsParameters.LowBandSwitchBypass = false;
            // The int literals 10 and 20 widen to the doubles 10.0 and 20.0. ToString writes them
            // as "MechanicalAttenuation=10" and "SecondInputAttenuation=20".
            PhysicsParameters.MechanicalAttenuation = 10;
            PhysicsParameters.SecondInputAttenuation = 20;
            // No mixer setup by default. It is written as an empty value.
            PhysicsParameters.MixerSetup = null;
            PhysicsParameters.PreAmpMode = PreAmpMode.Off;
            PhysicsParameters.UsePreselector = true;
            PhysicsParameters.LOMode = LOMode.SLW;
            PhysicsParameters.ADCDither = ADCDitherMode.Off;
            PhysicsParameters.ImageProtect = ImageProtectMode.Off;
            // Three default entries. ToString writes them comma-separated on one line.
            PhysicsParameters.SoftwareImageSuppressionInfo = new[]
                                                                 {
                                                                     new SoftwareImageSuppressionInfo(),
                                                                     new SoftwareImageSuppressionInfo(),
                                                                     new SoftwareImageSuppressionInfo(),
                                                                 };
            PhysicsParameters.ImageShiftType = ImageShiftFrequency.None;
            PhysicsParameters.SoftwarePreselectedBandwidth = SWPreselectedBandwidth.Wide;
            PhysicsParameters.RelativeWBBurstTrigger = false;
            // 100e-3 is the double 0.1, which ToString writes as
            // "RelativeWBBurstTriggerPeakHoldTime=0.1" under a '.' decimal culture.
            PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = 100e-3;
            PhysicsParameters.MaxChunkWidth = 1e6;
            PhysicsParameters.MechanicalAttenuatorBypass = false;
            PhysicsParameters.PreSelectorOffset = 0.0;
            PhysicsParameters.YtfLowNoise = false;
            PhysicsParameters.IQAccuracyMode = true;
            PhysicsParameters.DodgeSpurs = false;
            // 70e6 is stored as 70000000, and ToString writes it that way without exponent
            // notation.
            PhysicsParameters.ArbIFOutFreq = 70e6;
            PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            // Null by default, so ToString writes the name with an empty value.
            PhysicsParameters.ExtAmpCorIDs = null;
            PhysicsParameters.ExtendIfFlatness = false;
            PhysicsParameters.FrameTrigOffsetOnce = 0.0;
            PhysicsParameters.Trigger2Output = TriggerOutType.Off;
            PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.ImageShiftMixing = false;
            PhysicsParameters.SignalPathOptimization = SignalPathOptimizationMode.Auto;
            // A negative default. ToString writes it as "AutoFeGain=-10", and Double.Parse accepts
            // the leading minus sign when reading it back.
            PhysicsParameters.AutoFeGain = -10.0;
            PhysicsParameters.AutoFeGainMode = false;
            PhysicsParameters.UseExternalSwitchBox = false;
            PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
            PhysicsParameters.ExternalRxPreampOn = false;
            PhysicsParameters.ExternalRxPreampLevel = ExternalSwitchBoxPreampLevel.Off;
            PhysicsParameters.ExternalAtten = 0.0;
            PhysicsParameters.PreFilterEnable = PreFilterEnable.Off;
            PhysicsParameters.GateGlitchMaskHigh = 0.0;
            PhysicsParameters.GateGlitchMaskLow = 0.0;
            // Null by default, so ToString writes the name with an empty value.
            PhysicsParameters.ExternalCombCalibrationCorrections = null;

            // Created after all defaults are set and keyed by the parameter set's Guid, the same
            // key used when registering event handlers below.
            m_CompleteEventClient = new ClientEventSupport(this.PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }

        // Data Source
        [Category("Data Source")]
        public string DataSourceLocation { get { return PhysicsParameters.DataSourceLocation; } set { PhysicsParameters.DataSourceLocation = value; } }

        /// <summary>
        /// Like the other forwarding properties, this one passes the value straight to
        /// PhysicsParameters. This class adds no range or null checking, so any value the type
        /// allows is stored as given.
        /// </summary>
        [Category("Data Source")]
        public DataSource.LocationType DataSourceLocationType { get { return PhysicsParameters.DataSourceLocationType; } set { PhysicsParameters.DataSourceLocationType = value; } }

        [Category("Data Source")]
        public DataSource.SimulationType DataSourceSimulationType { get { return PhysicsParameters.DataSourceSimulationType; } set { PhysicsParameters.DataSourceSimulationType = value; } }

        // Front-end
        [Category("Front-End")]
        public double CenterFrequency { get { return PhysicsParameters.CenterFrequency; } set { PhysicsParameters.CenterFrequency = value; } }

        [Category("Front-End")]
        public double Span { get { return PhysicsParameters.Span; } set { PhysicsParameters.Span = value; } }

        // Front-end
        [Category("Front-End")]
        public SignalInput SignalInput { get { return PhysicsParameters.SignalInput; } set { PhysicsParameters.SignalInput = value; } }

        [Category("Front-End")]
        public bool DCCoupled { get { return PhysicsParameters.DCCoupled; } set { PhysicsParameters.DCCoupled = value; } }

        // Power ranging
        [Category("PowerRanging")]
        public IFrontEndSetup FrontEndSetup { get { return PhysicsParameters.FrontEndSetup; } set { PhysicsParameters.FrontEndSetup = value; } }

        /// <summary>
        /// IFPathBandwidth is tagged Front-End, while FrontEndSetup above is tagged PowerRanging. A
        /// property grid groups them by these attribute strings, not by where they are declared.
        /// </summary>
        [Category("Front-End")]
        public double IFPathBandwidth { get { return PhysicsParameters.IFPathBandwidth; } set { PhysicsParameters.IFPathBandwidth = value; } }

        // Frequency Reference
        [Category("Frequency Reference")]
        public FrequencyReferenceType FrequencyReferenceSource { get { return PhysicsParameters.FrequencyReferenceSource; } set { PhysicsParameters.FrequencyReferenceSource = value; } }

        [Category("Frequency Reference")]
        public double ExternalReferenceFrequency { get { return PhysicsParameters.ExternalReferenceFrequency; } set { PhysicsParameters.ExternalReferenceFrequency = value; } }

        [Category("Frequency Reference")]
        public ExternalReferenceLockBWType ExternalReferenceLockBWType { get { return PhysicsParameters.ExternalReferenceLockBWType; } set { PhysicsParameters.ExternalReferenceLockBWType = value; } }

        // Filtering And Detection
        [Category("Filtering and Detection")]
        public double ResolutionBW { get { return PhysicsParameters.ResolutionBW; } set { PhysicsParameters.ResolutionBW = value; } }

        /// <summary>
        /// Properties share a group only when their Category strings match exactly. This block uses
        /// "Filtering and Detection" with a lowercase "and".
        /// </summary>
        [Category("Filtering and Detection")]
        public RBWType RBWType { get { return PhysicsParameters.RBWType; } set { PhysicsParameters.RBWType = value; } }

        [Category("Filtering and Detection")]
        public double SweepTime { get { return PhysicsParameters.SweepTime; } set { PhysicsParameters.SweepTime = value; } }

        [Category("Filtering and Detection")]
        public AutoSweepTimeRule AutoSweepTime { get { return PhysicsParameters.AutoSweepTime; } set { PhysicsParameters.AutoSweepTime = value; } }

        /// <summary>
        /// NumDetectors is a plain int. It does not limit which of the three DetectorMode, VideoBW
        /// and VBWAverageType slots below can be read or written.
        /// </summary>
        [Category("Filtering and Detection")]
        public int NumDetectors { get { return PhysicsParameters.NumDetectors; } set { PhysicsParameters.NumDetectors = value; } }

        [Category("Filtering and Detection")]
        public DetectorMode DetectorMode1 { get { return PhysicsParameters.DetectorMode1; } set { PhysicsParameters.DetectorMode1 = value; } }

        [Category("Filtering and Detection")]
        public DetectorMode DetectorMode2 { get { return PhysicsParameters.DetectorMode2; } set { PhysicsParameters.DetectorMode2 = value; } }

        [Category("Filtering and Detection")]
        public DetectorMode DetectorMode3 { get { return PhysicsParameters.DetectorMode3; } set { PhysicsParameters.DetectorMode3 = value; } }

        [Category("Filtering and Detection")]
        public double VideoBW1 { get { return PhysicsParameters.VideoBW1; } set { PhysicsParameters.VideoBW1 = value; } }

        [Category("Filtering and Detection")]
        public double VideoBW2 { get { return PhysicsParameters.VideoBW2; } set { PhysicsParameters.VideoBW2 = value; } }

        [Category("Filtering and Detection")]
        public double VideoBW3 { get { return PhysicsParameters.VideoBW3; } set { PhysicsParameters.VideoBW3 = value; } }

        [Category("Filtering and Detection")]
        public VBWAverageType VBWAverageType1 { get { return PhysicsParameters.VBWAverageType1; } set { PhysicsParameters.VBWAverageType1 = value; } }

        [Category("Filtering and Detection")]
        public VBWAverageType VBWAverageType2 { get { return PhysicsParameters.VBWAverageType2; } set { PhysicsParameters.VBWAverageType2 = value; } }

        [Category("Filtering and Detection")]
        public VBWAverageType VBWAverageType3 { get { return PhysicsParameters.VBWAverageType3; } set { PhysicsParameters.VBWAverageType3 = value; } }

        [Category("Filtering and Detection")]
        public bool SweepAccuracyMode { get { return PhysicsParameters.SweepAccuracyMode; } set { PhysicsParameters.SweepAccuracyMode = value; } }

        [Category("Filtering and Detection")]
        public bool NoiseCorrectionOn { get { return PhysicsParameters.NoiseCorrectionOn; } set { PhysicsParameters.NoiseCorrectionOn = value; } }

        [Category("Filtering and Detection")]
        public double NoiseCorrectionLimit { get { return PhysicsParameters.NoiseCorrectionLimit; } set { PhysicsParameters.NoiseCorrectionLimit = value; } }

        [Category("Filtering and Detection")]
        public bool NoiseFactorBucketsRequested { get { return PhysicsParameters.NoiseFactorBucketsRequested; } set { PhysicsParameters.NoiseFactorBucketsRequested = value; } }

        // Data Acquisition
        [Category("Data Acquisition")]
        public int DataAmount { get { return PhysicsParameters.DataAmount; } set { PhysicsParameters.DataAmount = value; } }

        /// <summary>
        /// DataFormat here is the SweptBuckets type chosen by the using alias at the top, so the
        /// property, ToString and the Enum.Parse call in ParsePropertyFromString all refer to that
        /// one enum.
        /// </summary>
        [Category("Data Acquisition")]
        public DataFormat DataFormat { get { return PhysicsParameters.DataFormat; } set { PhysicsParameters.DataFormat = value; } }

        [Category("Data Acquisition")]
        public DataMarshallingObject DataMarshallingObject { get { return PhysicsParameters.DataMarshallingObject; } set { PhysicsParameters.DataMarshallingObject = value; } }

        [Category("Data Acquisition")]
        public double UpdateInterval { get { return PhysicsParameters.UpdateInterval; } set { PhysicsParameters.UpdateInterval = value; } }

        [Category("Data Acquisition")]
        public int DataOffset { get { return PhysicsParameters.DataOffset; } set { PhysicsParameters.DataOffset = value; } }

        /// <summary>
        /// SweepIdentifier is a Guid. ToString writes it in the hyphenated 36-character form, and
        /// the Guid constructor in ParsePropertyFromString reads that form back.
        /// </summary>
        [Category("Data Acquisition")]
        public Guid SweepIdentifier { get { return PhysicsParameters.SweepIdentifier; } set { PhysicsParameters.SweepIdentifier = value; } }

        // Trigger Setup
        [Category("Trigger Setup")]
        public TriggerSource TriggerSource { get { return PhysicsParameters.TriggerSource; } set { PhysicsParameters.TriggerSource = value; } }

        [Category("Trigger Setup")]
        public double TriggerLevel { get { return PhysicsParameters.TriggerLevel; } set { PhysicsParameters.TriggerLevel = value; } }
        [Category("Trigger Setup")]
        public double TriggerDelay { get { return PhysicsParameters.TriggerDelay; } set { PhysicsParameters.TriggerDelay = value; } }
        [Category("Trigger Setup")]
        public TriggerSlope TriggerSlope { get { return PhysicsParameters.TriggerSlope; } set { PhysicsParameters.TriggerSlope = value; } }
        [Category("Trigger Setup")]
        public double AutoTriggerTime { get { return PhysicsParameters.AutoTriggerTime; } set { PhysicsParameters.AutoTriggerTime = value; } }
        [Category("Trigger Setup")]
        public double TriggerHoldoff { get { return PhysicsParameters.TriggerHoldoff; } set { PhysicsParameters.TriggerHoldoff = value; } }

        [Category("Trigger Setup")]
        public double FrameTrigPeriod { get { return PhysicsParameters.FrameTrigPeriod; } set { PhysicsParameters.FrameTrigPeriod = value; } }
        [Category("Trigger Setup")]
        public PeriodTrigSyncSource FrameTrigSync { get { return PhysicsParameters.FrameTrigSync; } set { PhysicsParameters.FrameTrigSync = value; } }
        [Category("Trigger Setup")]
        public bool ForceFrameTrigSync { get { return PhysicsParameters.ForceFrameTrigSync; } set { PhysicsParameters.ForceFrameTrigSync = value; } }
        [Category("Trigger Setup")]
        public double TriggerGlitchMaskHigh { get { return PhysicsParameters.TriggerGlitchMaskHigh; } set { PhysicsParameters.TriggerGlitchMaskHigh = value; } }
        [Category("Trigger Setup")]
        public double TriggerGlitchMaskLow { get { return PhysicsParameters.TriggerGlitchMaskLow; } set { PhysicsParameters.TriggerGlitchMaskLow = value; } }
        [Category("Trigger Setup")]
        public double FrameTrigSyncGlitchMaskHigh { get { return PhysicsParameters.FrameTrigSyncGlitchMaskHigh; } set { PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value; } }
        [Category("Trigger Setup")]
        public double FrameTrigSyncGlitchMaskLow { get { return PhysicsParameters.FrameTrigSyncGlitchMaskLow; } set { PhysicsParameters.FrameTrigSyncGlitchMaskLow = value; } }

        //Gate Setup
        [Category("Gate Setup")]
        public bool GateEnable { get { return PhysicsParameters.GateEnable; } set { PhysicsParameters.GateEnable = value; } }
        [Category("Gate Setup")]
        public GateSource GateSource { get { return PhysicsParameters.GateSource; } set { PhysicsParameters.GateSource = value; } }
        [Category("Gate Setup")]
        public double GateLevel { get { return PhysicsParameters.GateLevel; } set { PhysicsParameters.GateLevel = value; } }
        [Category("Gate Setup")]
        public double GateDelay { get { return PhysicsParameters.GateDelay; } set { PhysicsParameters.GateDelay = value; } }
        [Category("Gate Setup")]
        public double GateLength { get { return PhysicsParameters.GateLength; } set { PhysicsParameters.GateLength = value; } }
        [Category("Gate Setup")]
        public GateSlope GateSlope { get { return PhysicsParameters.GateSlope; } set { PhysicsParameters.GateSlope = value; } }

              // Frequency Conversion
        [Category("Frequency Conversion")]
        public bool LODither { get { return PhysicsParameters.LODither; } set { PhysicsParameters.LODither = value; } }

        [Category("Frequency Conversion")]
        public FreqConversionMode FreqConversion { get { return PhysicsParameters.FreqConversion; } set { PhysicsParameters.FreqConversion = value; } }
        /// <summary>
        /// These four properties carry no Category attribute, so a property grid lists them under
        /// its default group.
        /// </summary>
        public TriggerOutType Trigger1Output { get { return PhysicsParameters.Trigger1Output; } set { PhysicsParameters.Trigger1Output = value; } }
        public TriggerOutPolarity Trigger1OutputPolarity { get { return PhysicsParameters.Trigger1OutputPolarity; } set { PhysicsParameters.Trigger1OutputPolarity = value; } }
        public GateHoldOffMode GateHoldOffMode { get { return PhysicsParameters.GateHoldOffMode; } set { PhysicsParameters.GateHoldOffMode = value; } }
        public double GateHoldOff { get { return PhysicsParameters.GateHoldOff; } set { PhysicsParameters.GateHoldOff = value; } }

        // Front-end.  testsetup
        [Category("Front-End")]
        public IFTypes IFType { get { return PhysicsParameters.IFType; } set { PhysicsParameters.IFType = value; } }

        [Category("Front-End")]
        public bool ElecAttenBypass { get { return PhysicsParameters.ElecAttenBypass; } set { PhysicsParameters.ElecAttenBypass = value; } }

        [Category("Front-End")]
        public double ElecAttenuation { get { return PhysicsParameters.ElecAttenuation; } set { PhysicsParameters.ElecAttenuation = value; } }

        [Category("Front-End")]
        public double IFGain { get { return PhysicsParameters.IFGain; } set { PhysicsParameters.IFGain = value; } }

        [Category("Front-End")]
        public double IFGainOffset { get { return PhysicsParameters.IFGainOffset; } set { PhysicsParameters.IFGainOffset = value; } }

        [Category("Front-End")]
        public bool LowBandSwitchBypass { get { return PhysicsParameters.LowBandSwitchBypass; } set { PhysicsParameters.LowBandSwitchBypass = value; } }

        [Category("Front-End")]
        public double MechanicalAttenuation { get { return PhysicsParameters.MechanicalAttenuation; } set { PhysicsParameters.MechanicalAttenuation = value; } }

        [Category("Front-End")]
        public double SecondInputAttenuation { get { return PhysicsParameters.SecondInputAttenuation; } set { PhysicsParameters.SecondInputAttenuation = value; } }

        [Category("Front-End")]
        public MixerSetup MixerSetup { get { return PhysicsParameters.MixerSetup; } set { PhysicsParameters.MixerSetup = value; } }

        [Category("Front-End")]
        public PreAmpMode PreAmpMode { get { return PhysicsParameters.PreAmpMode; } set { PhysicsParameters.PreAmpMode = value; } }

        [Category("Front-End")]
        public bool UsePreselector { get { return PhysicsParameters.UsePreselector; } set { PhysicsParameters.UsePreselector = value; } }

        [Category("Front-End")]
        public LOMode LOMode { get { return PhysicsParameters.LOMode; } set { PhysicsParameters.LOMode = value; } }

        /// <summary>
        /// ADCDither sits among the Front-End properties but is tagged "Filtering and Detection",
        /// so the grid lists it with the detector settings.
        /// </summary>
        [Category("Filtering and Detection")]
        public ADCDitherMode ADCDither { get { return PhysicsParameters.ADCDither; } set { PhysicsParameters.ADCDither = value; } }

        /// <summary>
        /// The categories "ImageProtection", "PowerRanging", "ExternalSwitchBox", "ExternalAmpCor"
        /// and "ExternalCombCalibration" are written without spaces and are used exactly as
        /// spelled.
        /// </summary>
        [Category("ImageProtection")]
        public ImageProtectMode ImageProtect { get { return PhysicsParameters.ImageProtect; } set { PhysicsParameters.ImageProtect = value; } }

        /// <summary>
        /// This converter attribute names the converter used to show and edit the list as text.
        /// </summary>
        [Category("ImageProtection")]
        [PhysicsTestStringConverter("SoftwareImageSuppressionInfoStringConverter")]
        public IList<SoftwareImageSuppressionInfo> SoftwareImageSuppressionInfo { get { return PhysicsParameters.SoftwareImageSuppressionInfo; } set { PhysicsParameters.SoftwareImageSuppressionInfo = value; } }

        [Category("ImageProtection")]
        public ImageShiftFrequency ImageShiftType { get { return PhysicsParameters.ImageShiftType; } set { PhysicsParameters.ImageShiftType = value; } }

        [Category("ImageProtection")]
        public SWPreselectedBandwidth SoftwarePreselectedBandwidth { get { return PhysicsParameters.SoftwarePreselectedBandwidth; } set { PhysicsParameters.SoftwarePreselectedBandwidth = value; } }

        /// <summary>
        /// These two are declared after the image-protection block, yet they are tagged Trigger
        /// Setup and appear there in a grid.
        /// </summary>
        [Category("Trigger Setup")]
        public bool RelativeWBBurstTrigger { get { return PhysicsParameters.RelativeWBBurstTrigger; } set { PhysicsParameters.RelativeWBBurstTrigger = value; } }

        [Category("Trigger Setup")]
        public double RelativeWBBurstTriggerPeakHoldTime { get { return PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime; } set { PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value; } }

        [Category("Front-End")]
        public double MaxChunkWidth { get { return PhysicsParameters.MaxChunkWidth; } set { PhysicsParameters.MaxChunkWidth = value; } }

        [Category("Front-End")]
        public bool MechanicalAttenuatorBypass { get { return PhysicsParameters.MechanicalAttenuatorBypass; } set { PhysicsParameters.MechanicalAttenuatorBypass = value; } }

        [Category("Front-End")]
        public double PreSelectorOffset { get { return PhysicsParameters.PreSelectorOffset; } set { PhysicsParameters.PreSelectorOffset = value; } }

        [Category("Front-End")]
        public bool YtfLowNoise { get { return PhysicsParameters.YtfLowNoise; } set { PhysicsParameters.YtfLowNoise = value; } }

        [Category("Front-End")]
        public bool IQAccuracyMode { get { return PhysicsParameters.IQAccuracyMode; } set { PhysicsParameters.IQAccuracyMode = value; } }

        [Category("Front-End")]
        public bool DodgeSpurs { get { return PhysicsParameters.DodgeSpurs; } set { PhysicsParameters.DodgeSpurs = value; } }

        /// <summary>
        /// ArbIFOutFreq and AuxIFOutType form their own "Aux IF Out" group, which no other property
        /// in this class uses.
        /// </summary>
        [Category("Aux IF Out")]
        public double ArbIFOutFreq { get { return PhysicsParameters.ArbIFOutFreq; } set { PhysicsParameters.ArbIFOutFreq = value; } }

        [Category("Aux IF Out")]
        public AuxIFOutType AuxIFOutType { get { return PhysicsParameters.AuxIFOutType; } set { PhysicsParameters.AuxIFOutType = value; } }

        [Category("ExternalAmpCor")]
        public string[] ExtAmpCorIDs { get { return PhysicsParameters.ExtAmpCorIDs; } set { PhysicsParameters.ExtAmpCorIDs = value; } }

        [Category("Front-End")]
        public bool ExtendIfFlatness { get { return PhysicsParameters.ExtendIfFlatness; } set { PhysicsParameters.ExtendIfFlatness = value; } }

        [Category("Trigger Setup")]
        public double FrameTrigOffsetOnce { get { return PhysicsParameters.FrameTrigOffsetOnce; } set { PhysicsParameters.FrameTrigOffsetOnce = value; } }
        [Category("Trigger Setup")]
        public TriggerOutType Trigger2Output { get { return PhysicsParameters.Trigger2Output; } set { PhysicsParameters.Trigger2Output = value; } }
        [Category("Trigger Setup")]
        public TriggerOutPolarity Trigger2OutputPolarity { get { return PhysicsParameters.Trigger2OutputPolarity; } set { PhysicsParameters.Trigger2OutputPolarity = value; } }
        [Category("ImageProtection")]
        public bool ImageShiftMixing { get { return PhysicsParameters.ImageShiftMixing; } set { PhysicsParameters.ImageShiftMixing = value; } }
        [Category("PowerRanging")]
        public SignalPathOptimizationMode SignalPathOptimization { get { return PhysicsParameters.SignalPathOptimization; } set { PhysicsParameters.SignalPathOptimization = value; } }
        [Category("PowerRanging")]
        public double AutoFeGain { get { return PhysicsParameters.AutoFeGain; } set { PhysicsParameters.AutoFeGain = value; } }
        [Category("PowerRanging")]
        public bool AutoFeGainMode { get { return PhysicsParameters.AutoFeGainMode; } set { PhysicsParameters.AutoFeGainMode = value; } }
        [Category("ExternalSwitchBox")]
        public bool UseExternalSwitchBox { get { return PhysicsParameters.UseExternalSwitchBox; } set { PhysicsParameters.UseExternalSwitchBox = value; } }
        [Category("ExternalSwitchBox")]
        public ExternalSignalInput ExternalRxInSwitch { get { return PhysicsParameters.ExternalRxInSwitch; } set { PhysicsParameters.ExternalRxInSwitch = value; } }
        [Category("ExternalSwitchBox")]
        public bool ExternalRxPreampOn { get { return PhysicsParameters.ExternalRxPreampOn; } set { PhysicsParameters.ExternalRxPreampOn = value; } }
        [Category("ExternalSwitchBox")]
        public ExternalSwitchBoxPreampLevel ExternalRxPreampLevel { get { return PhysicsParameters.ExternalRxPreampLevel; } set { PhysicsParameters.ExternalRxPreampLevel = value; } }
        /// <summary>
        /// ExternalAtten follows the switch-box properties but is tagged Front-End, so it is
        /// grouped with the attenuation settings instead.
        /// </summary>
        [Category("Front-End")]
        public double ExternalAtten { get { return PhysicsParameters.ExternalAtten; } set { PhysicsParameters.ExternalAtten = value; } }

        /// <summary>
        /// These three properties carry no Category attribute, so a property grid lists them under
        /// its default group.
        /// </summary>
        public PreFilterEnable PreFilterEnable { get { return PhysicsParameters.PreFilterEnable; } set { PhysicsParameters.PreFilterEnable = value; } }
        public double GateGlitchMaskHigh { get { return PhysicsParameters.GateGlitchMaskHigh; } set { PhysicsParameters.GateGlitchMaskHigh = value; } }
        public double GateGlitchMaskLow { get { return PhysicsParameters.GateGlitchMaskLow; } set { PhysicsParameters.GateGlitchMaskLow = value; } }
        /// <summary>
        /// This editor attribute names the editor used to pick the correction Guids.
        /// </summary>
        [Category("ExternalCombCalibration")]
        [PhysicsTestEditor("ExternalCombCalibratorGuidSetupEditor", false)]
        public Guid[] ExternalCombCalibrationCorrections { get { return PhysicsParameters.ExternalCombCalibrationCorrections; } set { PhysicsParameters.ExternalCombCalibrationCorrections = value; } }

        #region Event support

        /// <summary>
        /// Complete - single sweep result blocks are complete (chunks for SteppedBuckets)
        /// For sweeps parts containing multiple block the event occurs for each block.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            // Registration goes to the algorithm, keyed by this request's parameter Guid, so the
            // algorithm can route events to the right request. If the algorithm does not implement
            // ISteppedBucketsEventsAlgorithm, the handler is not stored anywhere.
            add
            {
                // Serializes add and remove across all four events of this request through one
                // shared lock.
                Monitor.Enter(m_eventLock);
                // The try starts only after Monitor.Enter has returned, so finally releases a lock
                // that is actually held. An exception thrown by the algorithm's add method still
                // leaves the lock free.
                try
                {
                    // The cast is repeated on each add rather than cached, so it tests whatever
                    // object m_algorithm refers to at the moment of registration.
                    ISteppedBucketsEventsAlgorithm sbealg = m_algorithm as ISteppedBucketsEventsAlgorithm;
                    if (sbealg != null)
                    {
                        // If PhysicsParameters is null, the Guid read throws
                        // NullReferenceException inside the try, and finally still releases the
                        // lock before the exception leaves this accessor.
                        sbealg.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
            // Removal is keyed by the same Guid used when adding. A handler added under a
            // different parameter set is not found.
            remove
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    ISteppedBucketsEventsAlgorithm sbealg = m_algorithm as ISteppedBucketsEventsAlgorithm;
                    if (sbealg != null)
                    {
                        // A handler that was never added is still passed to the algorithm's remove
                        // method. What happens then depends on the algorithm, not on this class.
                        sbealg.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }


        /// <summary>
        /// NewData - Updates to data trace
        /// for SB if sweep is overlapped occurs for each data block
        /// serviced even if sweep not updated
        /// </summary>
        public event NewDataEventHandler NewData
        {
            // Same keyed registration as Complete. It has no effect when the algorithm lacks the
            // event interface.
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    ISteppedBucketsEventsAlgorithm sbealg = m_algorithm as ISteppedBucketsEventsAlgorithm;
                    if (sbealg != null)
                    {
                        // NewData handlers use the algorithm's own add method for that event but
                        // the same Guid as the other three events, so one Guid identifies all of
                        // this request's subscriptions.
                        sbealg.AddNewDataEventHandler(value, PhysicsParameters.Guid);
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
                    ISteppedBucketsEventsAlgorithm sbealg = m_algorithm as ISteppedBucketsEventsAlgorithm;
                    if (sbealg != null)
                    {
                        sbealg.RemoveNewDataEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Trigger - Trigger occurrred
        /// </summary>
        public event EventHandler Trigger
        {
            // Same keyed registration as Complete. It has no effect when the algorithm lacks the
            // event interface.
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    ISteppedBucketsEventsAlgorithm sbealg = m_algorithm as ISteppedBucketsEventsAlgorithm;
                    if (sbealg != null)
                    {
                        // Trigger is the only one of the four events that uses the plain
                        // EventHandler delegate. The others use their own handler types.
                        sbealg.AddTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    ISteppedBucketsEventsAlgorithm sbealg = m_algorithm as ISteppedBucketsEventsAlgorithm;
                    if (sbealg != null)
                    {
                        sbealg.RemoveTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// WaitForTrigger - algorithm has just started and is waiting for Trigger
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            // Same keyed registration as Complete. It has no effect when the algorithm lacks the
            // event interface.
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    ISteppedBucketsEventsAlgorithm sbealg = m_algorithm as ISteppedBucketsEventsAlgorithm;
                    if (sbealg != null)
                    {
                        // WaitForTrigger follows the same lock, cast and Guid-keyed pattern as the
                        // other three events, so a change to the locking or keying needs to be
                        // made in all four.
                        sbealg.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    ISteppedBucketsEventsAlgorithm sbealg = m_algorithm as ISteppedBucketsEventsAlgorithm;
                    if (sbealg != null)
                    {
                        sbealg.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        #endregion Event support

        #region Methods

        /*==================================================================================
         * ToString override
         *==================================================================================*/
        public override string ToString()
        {
            // The text is built in one StringBuilder and returned whole. Each AppendLine adds
            // Environment.NewLine, so line endings follow the platform on which the text is
            // written.
            StringBuilder sb = new StringBuilder();
            // A null location is written as an empty value, and ParsePropertyFromString turns an
            // empty value back into null.
            if (DataSourceLocation == null)
            {
                sb.AppendLine("DataSourceLocation=");
            }
            else
            {
                // The location is written as is. An empty-string location therefore also produces
                // "DataSourceLocation=", which ParsePropertyFromString turns into null.
                sb.AppendLine("DataSourceLocation=" + DataSourceLocation);
            }
            // Enums are written by member name. The default gives "DataSourceLocationType=File",
            // which Enum.Parse reads back.
            sb.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
            sb.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());
            // Doubles are written with double.ToString under the current culture. The default
            // gives "CenterFrequency=50000000".
            sb.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
            sb.AppendLine("Span=" + Span.ToString());
            sb.AppendLine("SignalInput=" + SignalInput.ToString());
            // bool.ToString writes "True" or "False". The default gives "DCCoupled=False".
            sb.AppendLine("DCCoupled=" + DCCoupled.ToString());
            // A null setup is written as an empty value.
            if (FrontEndSetup == null)
            {
                sb.AppendLine("FrontEndSetup=");
            }
            else
            {
                // The nested setup text can span several lines and contain its own name=value
                // pairs, so it is escaped to fit on one line of this file. '=' becomes '&', each
                // newline becomes '|', and ',' becomes '%'. For example, "A=1" NEWLINE "B=2,3" is
                // written as "A&1|B&2%3". On reading, this escaped text is passed unchanged to
                // IFrontEndSetup.Parse.
                sb.AppendLine("FrontEndSetup=" +
                              FrontEndSetup.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|")
                                  .Replace(",", "%"));
            }
            sb.AppendLine("IFPathBandwidth=" + IFPathBandwidth.ToString());
            sb.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
            sb.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
            sb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
            sb.AppendLine("ResolutionBW=" + ResolutionBW.ToString());
            sb.AppendLine("RBWType=" + RBWType.ToString());
            // The default writes as "SweepTime=0.001" under a culture using '.', and as
            // "SweepTime=0,001" under one using ','.
            sb.AppendLine("SweepTime=" + SweepTime.ToString());
            sb.AppendLine("AutoSweepTime=" + AutoSweepTime.ToString());
            sb.AppendLine("NumDetectors=" + NumDetectors.ToString());
            sb.AppendLine("DetectorMode1=" + DetectorMode1.ToString());
            sb.AppendLine("DetectorMode2=" + DetectorMode2.ToString());
            sb.AppendLine("DetectorMode3=" + DetectorMode3.ToString());
            sb.AppendLine("VideoBW1=" + VideoBW1.ToString());
            sb.AppendLine("VideoBW2=" + VideoBW2.ToString());
            sb.AppendLine("VideoBW3=" + VideoBW3.ToString());
            sb.AppendLine("VBWAverageType1=" + VBWAverageType1.ToString());
            sb.AppendLine("VBWAverageType2=" + VBWAverageType2.ToString());
            sb.AppendLine("VBWAverageType3=" + VBWAverageType3.ToString());
            sb.AppendLine("SweepAccuracyMode=" + SweepAccuracyMode.ToString());
            sb.AppendLine("NoiseCorrectionOn=" + NoiseCorrectionOn.ToString());
            sb.AppendLine("NoiseCorrectionLimit=" + NoiseCorrectionLimit.ToString());
            sb.AppendLine("NoiseFactorBucketsRequested=" + NoiseFactorBucketsRequested.ToString());
            sb.AppendLine("DataAmount=" + DataAmount.ToString());
            sb.AppendLine("DataFormat=" + DataFormat.ToString());
            // Do not output DataMarshallingObject - created internally
            sb.AppendLine("UpdateInterval=" + UpdateInterval.ToString());
            sb.AppendLine("DataOffset=" + DataOffset.ToString());
            sb.AppendLine("SweepIdentifier=" + SweepIdentifier.ToString());
            sb.AppendLine("TriggerSource=" + TriggerSource.ToString());
            sb.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
            sb.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
            sb.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
            sb.AppendLine("AutoTriggerTime=" + AutoTriggerTime.ToString());
            sb.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
            sb.AppendLine("FrameTrigPeriod=" + FrameTrigPeriod.ToString());
            sb.AppendLine("FrameTrigSync=" + FrameTrigSync.ToString());
            sb.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString());
            sb.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
            sb.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
            sb.AppendLine("GateEnable=" + GateEnable.ToString());
            sb.AppendLine("GateSource=" + GateSource.ToString());
            sb.AppendLine("GateLevel=" + GateLevel.ToString());
            sb.AppendLine("GateDelay=" + GateDelay.ToString());
            sb.AppendLine("GateLength=" + GateLength.ToString());
            sb.AppendLine("GateSlope=" + GateSlope.ToString());
            sb.AppendLine("LODither=" + LODither.ToString());
            sb.AppendLine("FreqConversion=" + FreqConversion.ToString());
            // These four properties lack a Category attribute, but they are written and parsed
            // like the rest. Category affects only how a grid groups them.
            sb.AppendLine("Trigger1Output=" + Trigger1Output.ToString());
            sb.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());
            sb.AppendLine("GateHoldOffMode=" + GateHoldOffMode.ToString());
            sb.AppendLine("GateHoldOff=" + GateHoldOff.ToString());

            sb.AppendLine("IFType=" + IFType.ToString());
            sb.AppendLine("ElecAttenBypass=" + ElecAttenBypass.ToString());
            sb.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
            sb.AppendLine("IFGain=" + IFGain.ToString());
            sb.AppendLine("IFGainOffset=" + IFGainOffset.ToString());
            sb.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
            // The int defaults widened to double print without a decimal part, so these lines read
            // "MechanicalAttenuation=10" and "SecondInputAttenuation=20".
            sb.AppendLine("MechanicalAttenuation=" + MechanicalAttenuation.ToString());
            sb.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());
            // A null mixer setup is written as an empty value.
            if (MixerSetup == null)
            {
                sb.AppendLine("MixerSetup=");
            }
            else
            {
                // Uses the same one-line escaping as FrontEndSetup ('=' to '&', newline to '|',
                // ',' to '%'). On reading, the escaped text goes unchanged to MixerSetup.Parse.
                sb.AppendLine("MixerSetup=" +
                              MixerSetup.ToString().Replace("=", "&").Replace(System.Environment.NewLine, "|")
                                  .Replace(",", "%"));
            }
            sb.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
            sb.AppendLine("UsePreselector=" + UsePreselector.ToString());
            sb.AppendLine("LOMode=" + LOMode.ToString());
            sb.AppendLine("ADCDither=" + ADCDither.ToString());
            sb.AppendLine("ImageProtect=" + ImageProtect.ToString());
            // When the list is null, nothing is appended here and the AppendLine below emits an
            // empty line. ParsePropertyFromString has no SoftwareImageSuppressionInfo branch, so
            // that name falls through to the base class.
            if (SoftwareImageSuppressionInfo != null)
            {
                // Tracks whether a separator is needed, so three entries come out as "a,b,c" with
                // no leading or trailing comma.
                bool firstTime = true;
                // The name is written with Append, not AppendLine, so the entries follow on the
                // same line and the later AppendLine("") ends it.
                sb.Append("SoftwareImageSuppressionInfo=");
                foreach (SoftwareImageSuppressionInfo info in SoftwareImageSuppressionInfo)
                {
                    if (!firstTime)
                    {
                        sb.Append(",");
                    }
                    else
                    {
                        firstTime = false;
                    }
                    // Append(object) writes each entry's ToString. A null entry adds nothing,
                    // which leaves two commas side by side.
                    sb.Append(info);
                }
            }
            // Ends the SoftwareImageSuppressionInfo line started above, or writes a blank line
            // when the list is null.
            sb.AppendLine("");
            sb.AppendLine("ImageShiftType=" + ImageShiftType.ToString());
            sb.AppendLine("SoftwarePreselectedBandwidth=" + SoftwarePreselectedBandwidth.ToString());

            sb.AppendLine("RelativeWBBurstTrigger=" + RelativeWBBurstTrigger.ToString());
            sb.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + RelativeWBBurstTriggerPeakHoldTime.ToString());
            sb.AppendLine("MaxChunkWidth=" + MaxChunkWidth.ToString());
            sb.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
            sb.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString());
            sb.AppendLine("YtfLowNoise=" + YtfLowNoise.ToString());
            sb.AppendLine("IQAccuracyMode=" + IQAccuracyMode.ToString());
            sb.AppendLine("DodgeSpurs=" + DodgeSpurs.ToString());

            // The default writes as "ArbIFOutFreq=70000000".
            sb.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
            sb.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());

            // A null array is written with nothing after '=', and any array, even an empty one, is
            // written as comma-joined text.
            if (ExtAmpCorIDs == null)
            {
                sb.AppendLine("ExtAmpCorIDs=");
            }
            else
            {
                // An empty array reaches this branch, and because the loop runs zero times it
                // writes the same "ExtAmpCorIDs=" text as the null case. Parsing that text gives
                // null, not an empty array.
                sb.Append("ExtAmpCorIDs=");
                // IDs are joined with ',' and split on ',' when read. An ID containing a comma
                // therefore reads back as two IDs.
                for (int nIndex = 0; nIndex < ExtAmpCorIDs.Length; nIndex++)
                {
                    // A null element concatenates as an empty string. For example, { "a", null,
                    // "b" } is written as "a,,b".
                    sb.Append(((nIndex > 0) ? "," : "") + ExtAmpCorIDs[nIndex]);
                }
                sb.AppendLine("");
            }
            sb.AppendLine("ExtendIfFlatness=" + ExtendIfFlatness.ToString());
            sb.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString());
            sb.AppendLine("Trigger2Output=" + Trigger2Output.ToString());
            sb.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());
            sb.AppendLine("ImageShiftMixing=" + ImageShiftMixing.ToString());
            sb.AppendLine("SignalPathOptimization=" + SignalPathOptimization.ToString());
            // The default writes as "AutoFeGain=-10".
            sb.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
            sb.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
            sb.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox.ToString());
            sb.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch.ToString());
            sb.AppendLine("ExternalRxPreampOn=" + ExternalRxPreampOn.ToString());
            sb.AppendLine("ExternalRxPreampLevel=" + ExternalRxPreampLevel.ToString());
            sb.AppendLine("ExternalAtten=" + ExternalAtten.ToString());
            sb.AppendLine("PreFilterEnable=" + PreFilterEnable.ToString());
            sb.AppendLine("GateGlitchMaskHigh=" + GateGlitchMaskHigh.ToString());
            sb.AppendLine("GateGlitchMaskLow=" + GateGlitchMaskLow.ToString());
            // A null array is written with nothing after '=', and is read back as null.
            if (ExternalCombCalibrationCorrections == null)
            {
                sb.AppendLine("ExternalCombCalibrationCorrections=");
            }
            else
            {
                sb.Append("ExternalCombCalibrationCorrections=");
                // Each Guid is written in its default ToString form, which Guid.Parse accepts on
                // read.
                for (int nIndex = 0; nIndex < ExternalCombCalibrationCorrections.Length; nIndex++)
                {
                    // Each Guid takes 36 characters. Two corrections therefore produce 73
                    // characters after '=': 36, a comma, then 36.
                    sb.Append(((nIndex > 0) ? "," : "") +
                              ExternalCombCalibrationCorrections[nIndex].ToString());
                }
                sb.AppendLine("");
            }

            // One "Name=value" line per setting, in a fixed order. Each line is fed back one at a
            // time through ParsePropertyFromString, so names must stay in step between the two
            // methods.
            return sb.ToString();
        }

        /*==================================================================================
         * ParsePropertyFromString override
         *==================================================================================*/
        public override void ParsePropertyFromString(string name, string val)
        {
            // String.Compare here is case-sensitive, so names must match exactly the spelling
            // ToString writes. Unknown names are handed to the base class at the end of the chain.
            if (String.Compare(name, "DataSourceLocation") == 0)
            {
                // Empty and null both map to null, so ToString and this parser round-trip a null
                // location.
                if (val == null || val.Length == 0)
                {
                    DataSourceLocation = null;
                }
                else
                {
                    // Stored as given, including any surrounding whitespace. Only an exactly empty
                    // or null value becomes null.
                    DataSourceLocation = val;
                }
            }
            else if (String.Compare(name, "DataSourceLocationType") == 0)
            {
                // Enum.Parse expects the enum member name that ToString writes. An unknown name
                // throws ArgumentException.
                DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
            }
            else if (String.Compare(name, "DataSourceSimulationType") == 0)
            {
                // As with each Enum.Parse in this method, a numeric string such as "1" is also
                // accepted and stored even when no member has that value. A null val throws
                // ArgumentNullException.
                DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
            }
            else if (String.Compare(name, "CenterFrequency") == 0)
            {
                // Double.Parse uses the current culture, as does double.ToString in ToString. Text
                // round-trips only when written and read under the same culture.
                CenterFrequency = Double.Parse(val);
            }
            else if (String.Compare(name, "Span") == 0)
            {
                // Double.Parse throws FormatException for text that is not a number and
                // ArgumentNullException for null. The assignment then never runs, so the property
                // keeps its old value.
                Span = Double.Parse(val);
            }
            else if (String.Compare(name, "SignalInput") == 0)
            {
                SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
            }
            else if (String.Compare(name, "DCCoupled") == 0)
            {
                // Boolean.Parse accepts "True"/"False" as written by bool.ToString, ignoring case.
                DCCoupled = Boolean.Parse(val);
            }
            else if (String.Compare(name, "FrontEndSetup") == 0)
            {
                // The text reaching here is the escaped one-line form written by ToString.
                FrontEndSetup = IFrontEndSetup.Parse(val);
            }
            else if (String.Compare(name, "IFPathBandwidth") == 0)
            {
                IFPathBandwidth = Double.Parse(val);
            }
            else if (String.Compare(name, "FrequencyReferenceSource") == 0)
            {
                FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
            }
            else if (String.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                ExternalReferenceFrequency = Double.Parse(val);
            }
            else if (String.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
            }
            else if (String.Compare(name, "ResolutionBW") == 0)
            {
                ResolutionBW = Double.Parse(val);
            }
            else if (String.Compare(name, "RBWType") == 0)
            {
                RBWType = (RBWType)Enum.Parse(typeof(RBWType), val);
            }
            else if (String.Compare(name, "SweepTime") == 0)
            {
                SweepTime = Double.Parse(val);
            }
            else if (String.Compare(name, "AutoSweepTime") == 0)
            {
                AutoSweepTime = (AutoSweepTimeRule)Enum.Parse(typeof(AutoSweepTimeRule), val);
            }
            else if (String.Compare(name, "NumDetectors") == 0)
            {
                // int.Parse rejects a fractional form: "1.0" throws FormatException, and text
                // beyond the Int32 range throws OverflowException.
                NumDetectors = int.Parse(val);
            }
            else if (String.Compare(name, "DetectorMode1") == 0)
            {
                DetectorMode1 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (String.Compare(name, "DetectorMode2") == 0)
            {
                DetectorMode2 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (String.Compare(name, "DetectorMode3") == 0)
            {
                DetectorMode3 = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
            else if (String.Compare(name, "VideoBW1") == 0)
            {
                VideoBW1 = Double.Parse(val);
            }
            else if (String.Compare(name, "VideoBW2") == 0)
            {
                VideoBW2 = Double.Parse(val);
            }
            else if (String.Compare(name, "VideoBW3") == 0)
            {
                VideoBW3 = Double.Parse(val);
            }
            else if (String.Compare(name, "VBWAverageType1") == 0)
            {
                VBWAverageType1 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (String.Compare(name, "VBWAverageType2") == 0)
            {
                VBWAverageType2 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (String.Compare(name, "VBWAverageType3") == 0)
            {
                VBWAverageType3 = (VBWAverageType)Enum.Parse(typeof(VBWAverageType), val);
            }
            else if (String.Compare(name, "SweepAccuracyMode") == 0)
            {
                // Boolean.Parse accepts only the words true and false, in any letter case. Text
                // such as "1" or "yes" throws FormatException.
                SweepAccuracyMode = Boolean.Parse(val);
            }
            else if (String.Compare(name, "NoiseCorrectionOn") == 0)
            {
                NoiseCorrectionOn = Boolean.Parse(val);
            }
            else if (String.Compare(name, "NoiseCorrectionLimit") == 0)
            {
                NoiseCorrectionLimit = Double.Parse(val);
            }
            else if (String.Compare(name, "NoiseFactorBucketsRequested") == 0)
            {
                NoiseFactorBucketsRequested = Boolean.Parse(val);
            }
            else if (String.Compare(name, "DataAmount") == 0)
            {
                // "DataAmount=1001", as written by ToString, reads back as the int 1001.
                DataAmount = int.Parse(val);
            }
            else if (String.Compare(name, "DataFormat") == 0)
            {
                // The enum type is the SweptBuckets DataFormat named by the using alias, so the
                // text must be one of that enum's member names.
                DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
            }
            else if (String.Compare(name, "UpdateInterval") == 0)
            {
                UpdateInterval = Double.Parse(val);
            }
            else if (String.Compare(name, "DataOffset") == 0)
            {
                DataOffset = int.Parse(val);
            }
            else if (String.Compare(name, "SweepIdentifier") == 0)
            {
                // The Guid constructor accepts the default format produced by Guid.ToString in
                // ToString.
                SweepIdentifier = new Guid(val);
            }
            else if (String.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (String.Compare(name, "TriggerLevel") == 0)
            {
                TriggerLevel = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerDelay") == 0)
            {
                TriggerDelay = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerSlope") == 0)
            {
                TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (String.Compare(name, "AutoTriggerTime") == 0)
            {
                AutoTriggerTime = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerHoldoff") == 0)
            {
                TriggerHoldoff = Double.Parse(val);
            }
            else if (String.Compare(name, "FrameTrigPeriod") == 0)
            {
                FrameTrigPeriod = Double.Parse(val);
            }
            else if (String.Compare(name, "FrameTrigSync") == 0)
            {
                // The property is FrameTrigSync, but its values are PeriodTrigSyncSource members,
                // so the text must name a member of that enum.
                FrameTrigSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
            }
            else if (String.Compare(name, "ForceFrameTrigSync") == 0)
            {
                ForceFrameTrigSync = Boolean.Parse(val);
            }
            else if (String.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                TriggerGlitchMaskHigh = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                TriggerGlitchMaskLow = Double.Parse(val);
            }
            else if (String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
            {
                FrameTrigSyncGlitchMaskHigh = Double.Parse(val);
            }
            else if (String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
            {
                FrameTrigSyncGlitchMaskLow = Double.Parse(val);
            }
            else if (String.Compare(name, "GateEnable") == 0)
            {
                GateEnable = Boolean.Parse(val);
            }
            else if (String.Compare(name, "GateSource") == 0)
            {
                GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
            }
            else if (String.Compare(name, "GateLevel") == 0)
            {
                GateLevel = Double.Parse(val);
            }
            else if (String.Compare(name, "GateDelay") == 0)
            {
                GateDelay = Double.Parse(val);
            }
            else if (String.Compare(name, "GateLength") == 0)
            {
                GateLength = Double.Parse(val);
            }
            else if (String.Compare(name, "GateSlope") == 0)
            {
                GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
            }
            else if (String.Compare(name, "LODither") == 0)
            {
                LODither = Boolean.Parse(val);
            }
            else if (String.Compare(name, "FreqConversion") == 0)
            {
                FreqConversion = (FreqConversionMode)Enum.Parse(typeof(FreqConversionMode), val);
            }
            else if (String.Compare(name, "Trigger1Output") == 0)
            {
                // Trigger1Output and Trigger2Output share the TriggerOutType enum, so the same
                // member names are valid for both.
                Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (String.Compare(name, "Trigger1OutputPolarity") == 0)
            {
                Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "GateHoldOffMode") == 0)
            {
                GateHoldOffMode = (GateHoldOffMode)Enum.Parse(typeof(GateHoldOffMode), val);
            }
            else if (String.Compare(name, "GateHoldOff") == 0)
            {
                GateHoldOff = Double.Parse(val);
            }
            else if (String.Compare(name, "IFType") == 0)
            {
                // The property is IFType, but the enum it parses into is IFTypes.
                IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);
            }
            else if (String.Compare(name, "ElecAttenBypass") == 0)
            {
                ElecAttenBypass = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ElecAttenuation") == 0)
            {
                ElecAttenuation = Double.Parse(val);
            }
            else if (String.Compare(name, "IFGain") == 0)
            {
                IFGain = Double.Parse(val);
            }
            else if (String.Compare(name, "IFGainOffset") == 0)
            {
                IFGainOffset = Double.Parse(val);
            }
            else if (String.Compare(name, "LowBandSwitchBypass") == 0)
            {
                LowBandSwitchBypass = Boolean.Parse(val);
            }
            else if (String.Compare(name, "MechanicalAttenuation") == 0)
            {
                MechanicalAttenuation = Double.Parse(val);
            }
            else if (String.Compare(name, "SecondInputAttenuation") == 0)
            {
                SecondInputAttenuation = Double.Parse(val);
            }
            else if (String.Compare(name, "MixerSetup") == 0)
            {
                // The text reaching here is the escaped one-line form written by ToString.
                MixerSetup = MixerSetup.Parse(val);
            }
            else if (String.Compare(name, "PreAmpMode") == 0)
            {
                PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
            }
            else if (String.Compare(name, "UsePreselector") == 0)
            {
                UsePreselector = Boolean.Parse(val);
            }
            else if (String.Compare(name, "LOMode") == 0)
            {
                LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
            }
            else if (String.Compare(name, "ADCDither") == 0)
            {
                ADCDither = (ADCDitherMode)Enum.Parse(typeof(ADCDitherMode), val);
            }
            else if (String.Compare(name, "ImageProtect") == 0)
            {
                ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
            }
            else if (String.Compare(name, "ImageShiftType") == 0)
            {
                ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
            }
            else if (String.Compare(name, "SoftwarePreselectedBandwidth") == 0)
            {
                SoftwarePreselectedBandwidth = (SWPreselectedBandwidth)Enum.Parse(typeof(SWPreselectedBandwidth), val);
            }
            else if (String.Compare(name, "RelativeWBBurstTrigger") == 0)
            {
                RelativeWBBurstTrigger = Boolean.Parse(val);
            }
            else if (String.Compare(name, "RelativeWBBurstTriggerPeakHoldTime") == 0)
            {
                RelativeWBBurstTriggerPeakHoldTime = Double.Parse(val);
            }
            else if (String.Compare(name, "MaxChunkWidth") == 0)
            {
                MaxChunkWidth = Double.Parse(val);
            }
            else if (String.Compare(name, "MechanicalAttenuatorBypass") == 0)
            {
                MechanicalAttenuatorBypass = Boolean.Parse(val);
            }
            else if (String.Compare(name, "PreSelectorOffset") == 0)
            {
                PreSelectorOffset = Double.Parse(val);
            }
            else if (String.Compare(name, "YtfLowNoise") == 0)
            {
                YtfLowNoise = Boolean.Parse(val);
            }
            else if (String.Compare(name, "IQAccuracyMode") == 0)
            {
                IQAccuracyMode = Boolean.Parse(val);
            }
            else if (String.Compare(name, "DodgeSpurs") == 0)
            {
                DodgeSpurs = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ArbIFOutFreq") == 0)
            {
                ArbIFOutFreq = Double.Parse(val);
            }
            else if (String.Compare(name, "AuxIFOutType") == 0)
            {
                AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
            }
            else if (String.Compare(name, "ExtAmpCorIDs") == 0)
            {
                // A blank or whitespace-only value means no IDs and yields null. ToString writes
                // "ExtAmpCorIDs=" with nothing after it for a null array, so the two match.
                if (val.Trim() == string.Empty)
                {
                    ExtAmpCorIDs = null;
                }
                else
                {
                    // Split keeps spaces, so "a, b" gives "a" and " b" with its leading space. The
                    // stored ID then differs from "b".
                    string[] exts = val.Split(',');
                    // The existing array is reused only when its length already matches the
                    // incoming list, and it is then overwritten in place. Anyone holding a
                    // reference to the current ExtAmpCorIDs array sees the new contents. A
                    // different count allocates a fresh array, so the loop bound below always
                    // equals exts.Length.
                    if (this.ExtAmpCorIDs == null || !((this.ExtAmpCorIDs.Length == exts.Length)))
                    {
                        this.ExtAmpCorIDs = new string[exts.Length];
                    }

                    for (int nIndex = 0; nIndex < this.ExtAmpCorIDs.Length; nIndex++)
                    {
                        // Empty entries between commas read back as null. For example, "a,,b"
                        // gives { "a", null, "b" }, which matches how ToString writes a null
                        // element.
                        if (exts[nIndex] == null || (exts[nIndex].Length == 0))
                        {
                            this.ExtAmpCorIDs[nIndex] = null;
                        }
                        else
                        {
                            this.ExtAmpCorIDs[nIndex] = exts[nIndex];
                        }
                    }
                }
            }
            else if (String.Compare(name, "ExtendIfFlatness") == 0)
            {
                ExtendIfFlatness = Boolean.Parse(val);
            }
            else if (String.Compare(name, "FrameTrigOffsetOnce") == 0)
            {
                FrameTrigOffsetOnce = Double.Parse(val);
            }
            else if (String.Compare(name, "Trigger2Output") == 0)
            {
                Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (String.Compare(name, "Trigger2OutputPolarity") == 0)
            {
                Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "ImageShiftMixing") == 0)
            {
                ImageShiftMixing = Boolean.Parse(val);
            }
            else if (String.Compare(name, "SignalPathOptimization") == 0)
            {
                SignalPathOptimization = (SignalPathOptimizationMode)Enum.Parse(typeof(SignalPathOptimizationMode), val);
            }

            else if (String.Compare(name, "AutoFeGain") == 0)
            {
                // AutoFeGain accepts negative text such as "-10", which is the default that
                // ToString writes.
                AutoFeGain = Double.Parse(val);
            }
            else if (String.Compare(name, "AutoFeGainMode") == 0)
            {
                AutoFeGainMode = Boolean.Parse(val);
            }
            else if (String.Compare(name, "UseExternalSwitchBox") == 0)
            {
                UseExternalSwitchBox = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ExternalRxInSwitch") == 0)
            {
                ExternalRxInSwitch = (ExternalSignalInput) Enum.Parse(typeof (ExternalSignalInput), val);
            }
            else if (String.Compare(name, "ExternalRxPreampOn") == 0)
            {
                ExternalRxPreampOn = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ExternalRxPreampLevel") == 0)
            {
                ExternalRxPreampLevel = (ExternalSwitchBoxPreampLevel) Enum.Parse(typeof (ExternalSwitchBoxPreampLevel), val);
            }
            else if (String.Compare(name, "ExternalAtten") == 0)
            {
                ExternalAtten = Double.Parse(val);
            }
            else if (String.Compare(name, "PreFilterEnable") == 0)
            {
                // PreFilterEnable is both the property name and its enum type. In the cast and in
                // typeof, the name refers to the type.
                PreFilterEnable = (PreFilterEnable) Enum.Parse(typeof (PreFilterEnable), val);
            }
            else if (String.Compare(name, "GateGlitchMaskHigh") == 0)
            {
                GateGlitchMaskHigh = Double.Parse(val);
            }
            else if (String.Compare(name, "GateGlitchMaskLow") == 0)
            {
                GateGlitchMaskLow = Double.Parse(val);
            }
            else if (String.Compare(name, "ExternalCombCalibrationCorrections") == 0)
            {
                // Blank means no corrections and yields null, matching the empty
                // "ExternalCombCalibrationCorrections=" line written for null.
                if (val.Trim() == string.Empty)
                {
                    ExternalCombCalibrationCorrections = null;
                }
                else
                {
                    // Unlike the ExtAmpCorIDs branch, there is no empty-entry case here. In
                    // "g1,,g2" the middle piece reaches Guid.Parse as an empty string and throws
                    // FormatException.
                    string[] exts = val.Split(',');
                    // Same reuse rule as ExtAmpCorIDs: the array is kept and overwritten when the
                    // count matches and replaced otherwise.
                    if (this.ExternalCombCalibrationCorrections == null || !((this.ExternalCombCalibrationCorrections.Length == exts.Length)))
                    {
                        this.ExternalCombCalibrationCorrections = new Guid[exts.Length];
                    }

                    for (int nIndex = 0; nIndex < this.ExternalCombCalibrationCorrections.Length; nIndex++)
                    {
                        // Guid.Parse throws FormatException on a malformed entry. Entries before
                        // it have already been stored, so the array can be left partly updated.
                        this.ExternalCombCalibrationCorrections[nIndex] = Guid.Parse(exts[nIndex]);
                    }
                }

            }
            else base.ParsePropertyFromString(name, val);
        }

        #endregion Methods
    }
}
