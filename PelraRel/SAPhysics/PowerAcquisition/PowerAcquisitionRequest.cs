/*
 * Holds the settings for one power acquisition request and hands them to the physics algorithm it
 * was built with. The constructor creates a PowerAcquisitionParameters object and fills it with
 * defaults. From then on every public property reads and writes that single object through
 * PhysicsParameters. Event subscriptions are not kept here: they are passed under a lock to the
 * algorithm, tagged with the parameters' Guid, but only when the algorithm implements
 * IPowerAcquisitionEventsAlgorithm. ToString and ParsePropertyFromString turn the settings into
 * name=value lines and back, and PreviewSettings asks the algorithm to evaluate a clone of them.
 */
using System;
using System.ComponentModel;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.PowerAcquisition
{
    /// <summary>
    /// Pairs a PowerAcquisitionParameters set with an algorithm held by PhysicsRequest.
    /// m_algorithm, m_Parameters and m_CompleteEventClient are inherited from PhysicsRequest and
    /// are only assigned or read here. No getter or setter in this class checks a value, so any
    /// range check happens in the parameters object or in the algorithm.
    /// </summary>
    public class PowerAcquisitionRequest : PhysicsRequest, IPowerAcquisitionRequest4
    {
        /// <summary>
        /// Guards every add and remove accessor of the four events below, so subscriptions from
        /// several threads reach the algorithm one at a time. It is private and per instance, so
        /// two requests never wait on each other.
        /// </summary>
        private readonly object m_eventLock = new object();

        public bool notifyFlag;

        /// <summary>
        /// The algorithm goes to the base constructor first, so m_algorithm is already set when the
        /// parameters object is created and linked to it below.
        /// </summary>
        public PowerAcquisitionRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // instantiate the parameters
            m_Parameters = new PowerAcquisitionParameters();
            // m_Parameters must be assigned before any use of PhysicsParameters below. That
            // property casts m_Parameters with as, so without this object it would return null and
            // every default assignment would throw NullReferenceException.
            m_Parameters.Algorithm = m_algorithm;

            // set default data acquisition properties
            PhysicsParameters.DataSourceLocation = "PowerAcquisition.csv";
            // The data source defaults are a File location type naming the CSV set on the line
            // above, a Noise simulation type and an offset of zero.
            PhysicsParameters.DataSourceLocationType = DataSource.LocationType.File;
            PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
            PhysicsParameters.DataOffset = 0;

            // Numeric defaults are written in scientific notation: 50e6 is 50,000,000, 10e6 is
            // 10,000,000, 1e6 is 1,000,000 and 1e-3 is 0.001. ToString prints the expanded forms,
            // for example CenterFrequency=50000000.
            PhysicsParameters.CenterFrequency = 50e6;
            PhysicsParameters.SignalInput = SignalInput.FpMainRf;
            PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            PhysicsParameters.ExternalReferenceFrequency = 10e6;
            PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            PhysicsParameters.DCCoupled = false;
            // FrontEndSetup starts as null, unlike MixerSetup on the next line, which gets a new
            // instance per request. For this default, ToString writes FrontEndSetup= with nothing
            // after the equals sign.
            PhysicsParameters.FrontEndSetup = null;
            PhysicsParameters.MixerSetup = new MixerSetup();
            PhysicsParameters.UseExternalSwitchBox = false;
            PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
            PhysicsParameters.AcquisitionBW = 1e6;
            PhysicsParameters.FilterShape = RBWType.Gaussian;
            // NumDetectors defaults to 1, yet all three numbered sets of detector mode, averaging
            // type and video bandwidth get explicit values. If NumDetectors is raised later, the
            // extra sets already hold known settings.
            PhysicsParameters.NumDetectors = 1;
            PhysicsParameters.DetectorMode1 = DetectorMode.RosenFell;
            PhysicsParameters.DetectorMode2 = DetectorMode.RosenFell;
            PhysicsParameters.DetectorMode3 = DetectorMode.RosenFell;
            PhysicsParameters.AverageDetectorType1 = VBWAverageType.LogPowerAverage;
            PhysicsParameters.AverageDetectorType2 = VBWAverageType.LogPowerAverage;
            PhysicsParameters.AverageDetectorType3 = VBWAverageType.LogPowerAverage;
            PhysicsParameters.VideoBW1 = 1e6;
            PhysicsParameters.VideoBW2 = 1e6;
            PhysicsParameters.VideoBW3 = 1e6;
            PhysicsParameters.AcquisitionTime = 1e-3;
            PhysicsParameters.AcquisitionPoints = 1001;
            PhysicsParameters.DataFormat = DataFormat.Double;
            PhysicsParameters.UpdateInterval = 0.0;
            // The trigger source defaults to Free. Level, delay, slope, glitch masks, frame
            // trigger, auto trigger and holdoff values still get explicit starting values, so they
            // are known if TriggerSource changes later.
            PhysicsParameters.TriggerSource = TriggerSource.Free;
            PhysicsParameters.TriggerLevel = 0.5;
            PhysicsParameters.TriggerDelay = 0.0;
            PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.TriggerGlitchMaskHigh = 0;
            PhysicsParameters.TriggerGlitchMaskLow = 0;
            PhysicsParameters.FrameTrigOffsetOnce = 0;
            PhysicsParameters.FrameTrigPeriod = 0;
            PhysicsParameters.FrameTrigSync = PeriodTrigSyncSource.None;
            PhysicsParameters.FrameTrigSyncForce = false;
            PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0;
            PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0;
            PhysicsParameters.AutoTriggerTime = 0;
            PhysicsParameters.TriggerHoldoff = 0;
            // Only trigger output 1 starts active (Sweeping). Outputs 2, 3 and 4 start Off, and
            // all four use Positive polarity. Outputs 3 and 4 are set further down, after the data
            // marshalling object.
            PhysicsParameters.Trigger1Output = TriggerOutType.Sweeping;
            PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.Trigger2Output = TriggerOutType.Off;
            PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.LOMode = LOMode.SLW;
            PhysicsParameters.SetupOnly = false;
            PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            PhysicsParameters.ArbIFOutFreq = 70e6;
            // ResourceHandle starts as Guid.Empty. ToString writes it in Guid's default string
            // form, and the Guid string constructor in ParsePropertyFromString accepts that form.
            PhysicsParameters.ResourceHandle = Guid.Empty;
            // Each request built here gets its own DataMarshallingObject instance, so two requests
            // share one only if a caller assigns the same object to both.
            PhysicsParameters.DataMarshallingObject = new DataMarshallingObject();
            PhysicsParameters.Trigger3Output = TriggerOutType.Off;
            PhysicsParameters.Trigger3OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.Trigger4Output = TriggerOutType.Off;
            PhysicsParameters.Trigger4OutputPolarity = TriggerOutPolarity.Positive;
            // Spur dodging, image shift and pre-filter start disabled (false, None and Off), with
            // a custom image shift of zero.
            PhysicsParameters.DodgeSpurs = false;
            PhysicsParameters.ImageShiftCustom = 0;
            PhysicsParameters.ImageShiftType = ImageShiftFrequency.None;
            PhysicsParameters.PreFilterEnable = PreFilterEnable.Off;
            // Gating starts disabled. Source None, level 0.5 and zero delay, length and glitch
            // masks give every gate field a known value before GateEnable is turned on.
            PhysicsParameters.GateEnable = false;
            PhysicsParameters.GateSource = GateSource.None;
            PhysicsParameters.GateLevel = 0.5;
            PhysicsParameters.GateDelay = 0;
            PhysicsParameters.GateLength = 0;
            PhysicsParameters.GateSlope = GateSlope.Positive;
            PhysicsParameters.GateGlitchMaskHigh = 0;
            PhysicsParameters.GateGlitchMaskLow = 0;

            // Created last, after all defaults, and keyed by PhysicsParameters.Guid and the
            // CompleteEventArgs type. The event accessors below pass that same Guid to the
            // algorithm, so both identify this request by one value.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof (CompleteEventArgs));
        }

        #region IPowerAcquisitionParams implementation

        /// <summary>
        /// The Category attributes from System.ComponentModel group properties under headings in
        /// property-grid editors and do not change what the getters and setters do. Every property
        /// in this region reads or writes PhysicsParameters directly, with no copy and no check. A
        /// value set here is therefore what PreviewSettings and ToString see next.
        /// </summary>
        [Category("Data Source")]
        public string DataSourceLocation
        {
            get { return PhysicsParameters.DataSourceLocation; }
            set { PhysicsParameters.DataSourceLocation = value; }
        }

        [Category("Data Source")]
        public DataSource.LocationType DataSourceLocationType
        {
            get { return PhysicsParameters.DataSourceLocationType; }
            set { PhysicsParameters.DataSourceLocationType = value; }
        }

        [Category("Data Source")]
        public DataSource.SimulationType DataSourceSimulationType
        {
            get { return PhysicsParameters.DataSourceSimulationType; }
            set { PhysicsParameters.DataSourceSimulationType = value; }
        }

        /// <summary>
        /// DataOffset is an int and round-trips through int.Parse. A non-integer string such as 1.5
        /// makes ParsePropertyFromString throw FormatException.
        /// </summary>
        public int DataOffset
        {
            get { return PhysicsParameters.DataOffset; }
            set { PhysicsParameters.DataOffset = value; }
        }

        /// <summary>
        /// CenterFrequency passes through unchanged. This class applies no limits and no unit
        /// conversion, so a zero or negative value is stored as given.
        /// </summary>
        public double CenterFrequency
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value; }
        }

        public SignalInput SignalInput
        {
            get { return PhysicsParameters.SignalInput; }
            set { PhysicsParameters.SignalInput = value; }
        }

        [Category("Frequency Reference")]
        public FrequencyReferenceType FrequencyReferenceSource
        {
            get { return PhysicsParameters.FrequencyReferenceSource; }
            set { PhysicsParameters.FrequencyReferenceSource = value; }
        }

        [Category("Frequency Reference")]
        public double ExternalReferenceFrequency
        {
            get { return PhysicsParameters.ExternalReferenceFrequency; }
            set { PhysicsParameters.ExternalReferenceFrequency = value; }
        }

        [Category("Frequency Reference")]
        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return PhysicsParameters.ExternalReferenceLockBWType; }
            set { PhysicsParameters.ExternalReferenceLockBWType = value; }
        }

        public bool DCCoupled
        {
            get { return PhysicsParameters.DCCoupled; }
            set { PhysicsParameters.DCCoupled = value; }
        }

        /// <summary>
        /// FrontEndSetup may be null, which is its constructor default. ToString checks for null
        /// before calling the object's own ToString.
        /// </summary>
        [Category("PowerRanging")]
        public IFrontEndSetup FrontEndSetup
        {
            get { return PhysicsParameters.FrontEndSetup; }
            set { PhysicsParameters.FrontEndSetup = value; }
        }

        /// <summary>
        /// MixerSetup, like FrontEndSetup, is a nested object. ToString re-encodes its text onto
        /// one line, and ParsePropertyFromString rebuilds it through MixerSetup.Parse.
        /// </summary>
        [Category("ExternalMixing")]
        public MixerSetup MixerSetup
        {
            get { return PhysicsParameters.MixerSetup; }
            set { PhysicsParameters.MixerSetup = value; }
        }

        /// <summary>
        /// UseExternalSwitchBox and ExternalRxInSwitch are stored separately, so ExternalRxInSwitch
        /// keeps its value whether or not the switch box is enabled.
        /// </summary>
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

        public double AcquisitionBW
        {
            get { return PhysicsParameters.AcquisitionBW; }
            set { PhysicsParameters.AcquisitionBW = value; }
        }

        public RBWType FilterShape
        {
            get { return PhysicsParameters.FilterShape; }
            set { PhysicsParameters.FilterShape = value; }
        }

        /// <summary>
        /// NumDetectors accepts any int. Nothing here limits it to the three numbered detector sets
        /// that follow.
        /// </summary>
        public int NumDetectors
        {
            get { return PhysicsParameters.NumDetectors; }
            set { PhysicsParameters.NumDetectors = value; }
        }

        /// <summary>
        /// Index n of each of the DetectorMode, AverageDetectorType and VideoBW sets goes with
        /// detector n. Each has its own name=value line in ToString and its own branch in
        /// ParsePropertyFromString.
        /// </summary>
        public DetectorMode DetectorMode1
        {
            get { return PhysicsParameters.DetectorMode1; }
            set { PhysicsParameters.DetectorMode1 = value; }
        }

        public DetectorMode DetectorMode2
        {
            get { return PhysicsParameters.DetectorMode2; }
            set { PhysicsParameters.DetectorMode2 = value; }
        }

        public DetectorMode DetectorMode3
        {
            get { return PhysicsParameters.DetectorMode3; }
            set { PhysicsParameters.DetectorMode3 = value; }
        }

        public VBWAverageType AverageDetectorType1
        {
            get { return PhysicsParameters.AverageDetectorType1; }
            set { PhysicsParameters.AverageDetectorType1 = value; }
        }

        public VBWAverageType AverageDetectorType2
        {
            get { return PhysicsParameters.AverageDetectorType2; }
            set { PhysicsParameters.AverageDetectorType2 = value; }
        }

        public VBWAverageType AverageDetectorType3
        {
            get { return PhysicsParameters.AverageDetectorType3; }
            set { PhysicsParameters.AverageDetectorType3 = value; }
        }

        public double VideoBW1
        {
            get { return PhysicsParameters.VideoBW1; }
            set { PhysicsParameters.VideoBW1 = value; }
        }

        public double VideoBW2
        {
            get { return PhysicsParameters.VideoBW2; }
            set { PhysicsParameters.VideoBW2 = value; }
        }

        public double VideoBW3
        {
            get { return PhysicsParameters.VideoBW3; }
            set { PhysicsParameters.VideoBW3 = value; }
        }

        /// <summary>
        /// AcquisitionTime and AcquisitionPoints (defaults 0.001 and 1001) are stored as given.
        /// This class derives no point spacing or rate from them.
        /// </summary>
        public double AcquisitionTime
        {
            get { return PhysicsParameters.AcquisitionTime; }
            set { PhysicsParameters.AcquisitionTime = value; }
        }

        public int AcquisitionPoints
        {
            get { return PhysicsParameters.AcquisitionPoints; }
            set { PhysicsParameters.AcquisitionPoints = value; }
        }

        public DataFormat DataFormat
        {
            get { return PhysicsParameters.DataFormat; }
            set { PhysicsParameters.DataFormat = value; }
        }

        public double UpdateInterval
        {
            get { return PhysicsParameters.UpdateInterval; }
            set { PhysicsParameters.UpdateInterval = value; }
        }

        /// <summary>
        /// Enum properties like this one are written by ToString as member names and read back with
        /// Enum.Parse. That call is case-sensitive here and also accepts a numeric string; an
        /// unknown name throws ArgumentException.
        /// </summary>
        public TriggerSource TriggerSource
        {
            get { return PhysicsParameters.TriggerSource; }
            set { PhysicsParameters.TriggerSource = value; }
        }

        public double TriggerLevel
        {
            get { return PhysicsParameters.TriggerLevel; }
            set { PhysicsParameters.TriggerLevel = value; }
        }

        public double TriggerDelay
        {
            get { return PhysicsParameters.TriggerDelay; }
            set { PhysicsParameters.TriggerDelay = value; }
        }

        public TriggerSlope TriggerSlope
        {
            get { return PhysicsParameters.TriggerSlope; }
            set { PhysicsParameters.TriggerSlope = value; }
        }

        /// <summary>
        /// The glitch masks and frame trigger values are doubles even though the constructor gives
        /// them integer literals such as 0. The literal is converted, and ToString prints 0.
        /// </summary>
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

        public double FrameTrigOffsetOnce
        {
            get { return PhysicsParameters.FrameTrigOffsetOnce; }
            set { PhysicsParameters.FrameTrigOffsetOnce = value; }
        }

        public double FrameTrigPeriod
        {
            get { return PhysicsParameters.FrameTrigPeriod; }
            set { PhysicsParameters.FrameTrigPeriod = value; }
        }

        public PeriodTrigSyncSource FrameTrigSync
        {
            get { return PhysicsParameters.FrameTrigSync; }
            set { PhysicsParameters.FrameTrigSync = value; }
        }

        /// <summary>
        /// Bool properties print as True or False. bool.Parse reads these back, ignoring case and
        /// surrounding white space, and throws FormatException on any other text.
        /// </summary>
        public bool FrameTrigSyncForce
        {
            get { return PhysicsParameters.FrameTrigSyncForce; }
            set { PhysicsParameters.FrameTrigSyncForce = value; }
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

        public double AutoTriggerTime
        {
            get { return PhysicsParameters.AutoTriggerTime; }
            set { PhysicsParameters.AutoTriggerTime = value; }
        }

        public double TriggerHoldoff
        {
            get { return PhysicsParameters.TriggerHoldoff; }
            set { PhysicsParameters.TriggerHoldoff = value; }
        }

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

        public LOMode LOMode
        {
            get { return PhysicsParameters.LOMode; }
            set { PhysicsParameters.LOMode = value; }
        }

        public bool SetupOnly
        {
            get { return PhysicsParameters.SetupOnly; }
            set { PhysicsParameters.SetupOnly = value; }
        }

        [Category("Aux IF Out")]
        public AuxIFOutType AuxIFOutType
        {
            get { return PhysicsParameters.AuxIFOutType; }
            set { PhysicsParameters.AuxIFOutType = value; }
        }

        [Category("Aux IF Out")]
        public double ArbIFOutFreq
        {
            get { return PhysicsParameters.ArbIFOutFreq; }
            set { PhysicsParameters.ArbIFOutFreq = value; }
        }

        public Guid ResourceHandle
        {
            get { return PhysicsParameters.ResourceHandle; }
            set { PhysicsParameters.ResourceHandle = value; }
        }

        /// <summary>
        /// DataMarshallingObject can be read and replaced here. It has no ToString line and no
        /// branch in ParsePropertyFromString, so a name=value line for it goes to the base class.
        /// </summary>
        public DataMarshallingObject DataMarshallingObject
        {
            get { return PhysicsParameters.DataMarshallingObject; }
            set { PhysicsParameters.DataMarshallingObject = value; }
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

        public bool DodgeSpurs
        {
            get { return PhysicsParameters.DodgeSpurs; }
            set { PhysicsParameters.DodgeSpurs = value; }
        }

        [Category("ImageProtection")]
        public double ImageShiftCustom
        {
            get { return PhysicsParameters.ImageShiftCustom; }
            set { PhysicsParameters.ImageShiftCustom = value; }
        }

        [Category("ImageProtection")]
        public ImageShiftFrequency ImageShiftType
        {
            get { return PhysicsParameters.ImageShiftType; }
            set { PhysicsParameters.ImageShiftType = value; }
        }

        public PreFilterEnable PreFilterEnable
        {
            get { return PhysicsParameters.PreFilterEnable; }
            set { PhysicsParameters.PreFilterEnable = value; }
        }

        /// <summary>
        /// The Gate Setup category covers the first six gate properties. GateGlitchMaskHigh and
        /// GateGlitchMaskLow carry no Category attribute.
        /// </summary>
        [Category("Gate Setup")]
        public bool GateEnable
        {
            get { return PhysicsParameters.GateEnable; }
            set { PhysicsParameters.GateEnable = value; }
        }

        [Category("Gate Setup")]
        public GateSource GateSource
        {
            get { return PhysicsParameters.GateSource; }
            set { PhysicsParameters.GateSource = value; }
        }

        [Category("Gate Setup")]
        public double GateLevel
        {
            get { return PhysicsParameters.GateLevel; }
            set { PhysicsParameters.GateLevel = value; }
        }

        [Category("Gate Setup")]
        public double GateDelay
        {
            get { return PhysicsParameters.GateDelay; }
            set { PhysicsParameters.GateDelay = value; }
        }

        [Category("Gate Setup")]
        public double GateLength
        {
            get { return PhysicsParameters.GateLength; }
            set { PhysicsParameters.GateLength = value; }
        }

        [Category("Gate Setup")]
        public GateSlope GateSlope
        {
            get { return PhysicsParameters.GateSlope; }
            set { PhysicsParameters.GateSlope = value; }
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

        #endregion

        #region IPowerAcquisitionEvents implementation

        /// <summary>
        /// Subscribing does not store the delegate in this object. The accessor passes it, together
        /// with PhysicsParameters.Guid, to the algorithm, which then keeps the handler list. If the
        /// algorithm does not implement IPowerAcquisitionEventsAlgorithm, the as cast yields null
        /// and the handler is dropped with no error, so it is never called.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                // Monitor.Enter with try/finally acts as a lock block on m_eventLock. The finally
                // releases the lock even if the algorithm's add method throws, and the exception
                // still reaches the subscriber.
                Monitor.Enter(m_eventLock);
                try
                {
                    // The cast is made on every call, so the check follows whatever m_algorithm
                    // holds at the moment of subscription.
                    var ipae = m_algorithm as IPowerAcquisitionEventsAlgorithm;
                    if (ipae != null)
                    {
                        ipae.AddCompleteEventHandler(value, PhysicsParameters.Guid);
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
                    var ipae = m_algorithm as IPowerAcquisitionEventsAlgorithm;
                    if (ipae != null)
                    {
                        // Removal passes the same Guid as the add, so the algorithm can match the
                        // handler registered for this request. A remove for a handler that was
                        // never added is still passed on, and the algorithm decides what happens.
                        ipae.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// NewData follows the same pattern as Complete, through AddNewDataEventHandler and
        /// RemoveNewDataEventHandler. All four events share one lock, so adding a NewData handler
        /// waits while another thread adds a Complete handler on the same request.
        /// </summary>
        public event NewDataEventHandler NewData
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    var ipae = m_algorithm as IPowerAcquisitionEventsAlgorithm;
                    if (ipae != null)
                    {
                        ipae.AddNewDataEventHandler(value, PhysicsParameters.Guid);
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
                    var ipae = m_algorithm as IPowerAcquisitionEventsAlgorithm;
                    if (ipae != null)
                    {
                        ipae.RemoveNewDataEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Trigger uses the plain EventHandler type, unlike the other three events, but is
        /// registered the same way and keyed by PhysicsParameters.Guid.
        /// </summary>
        public event EventHandler Trigger
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    var ipae = m_algorithm as IPowerAcquisitionEventsAlgorithm;
                    if (ipae != null)
                    {
                        ipae.AddTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    var ipae = m_algorithm as IPowerAcquisitionEventsAlgorithm;
                    if (ipae != null)
                    {
                        ipae.RemoveTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// All four events rely on the same interface cast, so an algorithm without
        /// IPowerAcquisitionEventsAlgorithm accepts none of them.
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            add
            {
                Monitor.Enter(m_eventLock);
                try
                {
                    var ipae = m_algorithm as IPowerAcquisitionEventsAlgorithm;
                    if (ipae != null)
                    {
                        ipae.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    var ipae = m_algorithm as IPowerAcquisitionEventsAlgorithm;
                    if (ipae != null)
                    {
                        ipae.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }
        #endregion

        #region IPowerAcquisitionRequest3 implementation
        /// <summary>
        /// Passes the object returned by m_Parameters.Clone() rather than m_Parameters itself, so
        /// the algorithm works on that copy. Both conversions use as: null is passed if Clone
        /// returns something other than PhysicsParameters, and null is returned if the algorithm's
        /// result is not a CompleteEventArgs.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PelraRel.Physics.PhysicsParameters) as CompleteEventArgs;
        }

        #endregion

        #region ToString and ParserProperty for convenient test automation

        /// <summary>
        /// Writes one name=value line per setting, each ending in Environment.NewLine, in the order
        /// the properties are declared. Values use default string formatting under the current
        /// culture, so 1e6 appears as 1000000. Reading text back with double.Parse therefore
        /// expects the same culture.
        /// </summary>
        public override string ToString()
        {
            var s = new System.Text.StringBuilder();
            // A null DataSourceLocation becomes an empty value, and ParsePropertyFromString turns
            // that back into null rather than an empty string.
            if (DataSourceLocation == null) s.AppendLine("DataSourceLocation=");
            else s.AppendLine("DataSourceLocation=" + DataSourceLocation);
            s.AppendLine("DataSourceLocationType=" + DataSourceLocationType);
            s.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType);
            s.AppendLine("DataOffset=" + DataOffset);
            s.AppendLine("CenterFrequency=" + CenterFrequency);
            s.AppendLine("SignalInput=" + SignalInput);
            s.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource);
            s.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency);
            s.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType);
            s.AppendLine("DCCoupled=" + DCCoupled);
            // Nested setup text is put on one line by replacing = with &, each newline with | and
            // each comma with %. Inner text A=1, newline, B=2,3 becomes A&1|B&2%3, which fits on
            // this entry's single line and contains no = sign.
            if (FrontEndSetup == null) s.AppendLine("FrontEndSetup=");
            else s.AppendLine("FrontEndSetup=" +
                (FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|")).Replace(",", "%"));
            // MixerSetup gets the same encoding. The null check covers a MixerSetup set to null
            // after construction.
            if (MixerSetup == null) s.AppendLine("MixerSetup=");
            else s.AppendLine("MixerSetup=" +
                (MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|")).Replace(",", "%"));
            s.AppendLine("UseExternalSwitchBox=" + UseExternalSwitchBox);
            s.AppendLine("ExternalRxInSwitch=" + ExternalRxInSwitch);
            s.AppendLine("AcquisitionBW=" + AcquisitionBW);
            s.AppendLine("FilterShape=" + FilterShape);
            s.AppendLine("NumDetectors=" + NumDetectors);
            s.AppendLine("DetectorMode1=" + DetectorMode1);
            s.AppendLine("DetectorMode2=" + DetectorMode2);
            s.AppendLine("DetectorMode3=" + DetectorMode3);
            s.AppendLine("AverageDetectorType1=" + AverageDetectorType1);
            s.AppendLine("AverageDetectorType2=" + AverageDetectorType2);
            s.AppendLine("AverageDetectorType3=" + AverageDetectorType3);
            s.AppendLine("VideoBW1=" + VideoBW1);
            s.AppendLine("VideoBW2=" + VideoBW2);
            s.AppendLine("VideoBW3=" + VideoBW3);
            s.AppendLine("AcquisitionTime=" + AcquisitionTime);
            s.AppendLine("AcquisitionPoints=" + AcquisitionPoints);
            s.AppendLine("DataFormat=" + DataFormat);
            s.AppendLine("UpdateInterval=" + UpdateInterval);
            s.AppendLine("TriggerSource=" + TriggerSource);
            s.AppendLine("TriggerLevel=" + TriggerLevel);
            s.AppendLine("TriggerDelay=" + TriggerDelay);
            s.AppendLine("TriggerSlope=" + TriggerSlope);
            s.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh);
            s.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow);
            s.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce);
            s.AppendLine("FrameTrigPeriod=" + FrameTrigPeriod);
            s.AppendLine("FrameTrigSync=" + FrameTrigSync);
            s.AppendLine("FrameTrigSyncForce=" + FrameTrigSyncForce);
            s.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh);
            s.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow);
            s.AppendLine("AutoTriggerTime=" + AutoTriggerTime);
            s.AppendLine("TriggerHoldoff=" + TriggerHoldoff);
            s.AppendLine("Trigger1Output=" + Trigger1Output);
            s.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity);
            s.AppendLine("Trigger2Output=" + Trigger2Output);
            s.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity);
            s.AppendLine("LOMode=" + LOMode);
            s.AppendLine("SetupOnly=" + SetupOnly);
            s.AppendLine("AuxIFOutType=" + AuxIFOutType);
            s.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq);
            s.AppendLine("ResourceHandle=" + ResourceHandle);
            // The Trigger3 and Trigger4 lines follow ResourceHandle, matching property declaration
            // order rather than sitting next to triggers 1 and 2.
            s.AppendLine("Trigger3Output=" + Trigger3Output);
            s.AppendLine("Trigger3OutputPolarity=" + Trigger3OutputPolarity);
            s.AppendLine("Trigger4Output=" + Trigger4Output);
            s.AppendLine("Trigger4OutputPolarity=" + Trigger4OutputPolarity);
            s.AppendLine("DodgeSpurs=" + DodgeSpurs);
            s.AppendLine("ImageShiftCustom=" + ImageShiftCustom);
            s.AppendLine("ImageShiftType=" + ImageShiftType);
            s.AppendLine("PreFilterEnable=" + PreFilterEnable);
            s.AppendLine("GateEnable=" + GateEnable);
            s.AppendLine("GateSource=" + GateSource);
            s.AppendLine("GateLevel=" + GateLevel);
            s.AppendLine("GateDelay=" + GateDelay);
            s.AppendLine("GateLength=" + GateLength);
            s.AppendLine("GateSlope=" + GateSlope);
            s.AppendLine("GateGlitchMaskHigh=" + GateGlitchMaskHigh);
            s.AppendLine("GateGlitchMaskLow=" + GateGlitchMaskLow);
            // Every entry, including the last, uses AppendLine, so the returned text ends with a
            // newline.
            return s.ToString();
        }

        /// <summary>
        /// Sets one property from a name and its string value, the reverse of a single ToString
        /// line. Names are matched with String.Compare, which is case-sensitive, so
        /// datasourcelocation does not match. Any name not listed, including a case variant, goes
        /// to base.ParsePropertyFromString. Each branch assigns through the public property, so the
        /// value reaches PhysicsParameters just as a direct setter call would.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // A failed conversion throws before the assignment, so the property keeps its old
            // value. int.Parse and double.Parse throw FormatException for text like abc,
            // Enum.Parse throws ArgumentException for an unknown member, and new Guid throws
            // FormatException. FrontEndSetup and MixerSetup get the text exactly as given, still
            // in the &, | and % form that ToString produced.
            if (String.Compare(name, "DataSourceLocation") == 0)
            {
                // Null or empty both map to null, matching how ToString writes a null
                // DataSourceLocation, so a null location survives writing and re-reading.
                if (val== null || val.Length == 0) DataSourceLocation = null;
                else DataSourceLocation = val;
            }
            else if (String.Compare(name, "DataSourceLocationType") == 0)
                DataSourceLocationType = (DataSource.LocationType) Enum.Parse(typeof(DataSource.LocationType), val);
            else if (String.Compare(name, "DataSourceSimulationType") == 0)
                DataSourceSimulationType = (DataSource.SimulationType) Enum.Parse(typeof(DataSource.SimulationType), val);
            else if (String.Compare(name, "DataOffset") == 0) DataOffset = int.Parse(val);
            else if (String.Compare(name, "CenterFrequency") == 0) CenterFrequency = double.Parse(val);
            else if (String.Compare(name, "SignalInput") == 0) SignalInput = (SignalInput) Enum.Parse(typeof(SignalInput), val);
            else if (String.Compare(name, "FrequencyReferenceSource") == 0)
                FrequencyReferenceSource = (FrequencyReferenceType) Enum.Parse(typeof(FrequencyReferenceType), val);
            else if (String.Compare(name, "ExternalReferenceFrequency") == 0) ExternalReferenceFrequency = double.Parse(val);
            else if (String.Compare(name, "ExternalReferenceLockBWType") == 0) ExternalReferenceLockBWType = (ExternalReferenceLockBWType) Enum.Parse(typeof(ExternalReferenceLockBWType), val);
            else if (String.Compare(name, "DCCoupled") == 0) DCCoupled = bool.Parse(val);
            else if (String.Compare(name, "FrontEndSetup") == 0) FrontEndSetup = IFrontEndSetup.Parse(val);
            else if (String.Compare(name, "MixerSetup") == 0) MixerSetup = MixerSetup.Parse(val);
            else if (String.Compare(name, "UseExternalSwitchBox") == 0) UseExternalSwitchBox = bool.Parse(val);
            else if (String.Compare(name, "ExternalRxInSwitch") == 0) ExternalRxInSwitch = (ExternalSignalInput) Enum.Parse(typeof(ExternalSignalInput), val);
            else if (String.Compare(name, "AcquisitionBW") == 0) AcquisitionBW = double.Parse(val);
            else if (String.Compare(name, "FilterShape") == 0) FilterShape = (RBWType) Enum.Parse(typeof(RBWType), val);
            else if (String.Compare(name, "NumDetectors") == 0) NumDetectors = int.Parse(val);
            else if (String.Compare(name, "DetectorMode1") == 0) DetectorMode1 = (DetectorMode) Enum.Parse(typeof(DetectorMode), val);
            else if (String.Compare(name, "DetectorMode2") == 0) DetectorMode2 = (DetectorMode) Enum.Parse(typeof(DetectorMode), val);
            else if (String.Compare(name, "DetectorMode3") == 0) DetectorMode3 = (DetectorMode) Enum.Parse(typeof(DetectorMode), val);
            else if (String.Compare(name, "AverageDetectorType1") == 0) AverageDetectorType1 = (VBWAverageType) Enum.Parse(typeof(VBWAverageType), val);
            else if (String.Compare(name, "AverageDetectorType2") == 0) AverageDetectorType2 = (VBWAverageType) Enum.Parse(typeof(VBWAverageType), val);
            else if (String.Compare(name, "AverageDetectorType3") == 0) AverageDetectorType3 = (VBWAverageType) Enum.Parse(typeof(VBWAverageType), val);
            else if (String.Compare(name, "VideoBW1") == 0) VideoBW1 = double.Parse(val);
            else if (String.Compare(name, "VideoBW2") == 0) VideoBW2 = double.Parse(val);
            else if (String.Compare(name, "VideoBW3") == 0) VideoBW3 = double.Parse(val);
            else if (String.Compare(name, "AcquisitionTime") == 0) AcquisitionTime = double.Parse(val);
            else if (String.Compare(name, "AcquisitionPoints") == 0) AcquisitionPoints = int.Parse(val);
            else if (String.Compare(name, "DataFormat") == 0) DataFormat = (DataFormat) Enum.Parse(typeof(DataFormat), val);
            else if (String.Compare(name, "UpdateInterval") == 0) UpdateInterval = double.Parse(val);
            else if (String.Compare(name, "TriggerSource") == 0) TriggerSource = (TriggerSource) Enum.Parse(typeof(TriggerSource), val);
            else if (String.Compare(name, "TriggerLevel") == 0) TriggerLevel = double.Parse(val);
            else if (String.Compare(name, "TriggerDelay") == 0) TriggerDelay = double.Parse(val);
            else if (String.Compare(name, "TriggerSlope") == 0) TriggerSlope = (TriggerSlope) Enum.Parse(typeof(TriggerSlope), val);
            else if (String.Compare(name, "TriggerGlitchMaskHigh") == 0) TriggerGlitchMaskHigh = double.Parse(val);
            else if (String.Compare(name, "TriggerGlitchMaskLow") == 0) TriggerGlitchMaskLow = double.Parse(val);
            else if (String.Compare(name, "FrameTrigOffsetOnce") == 0) FrameTrigOffsetOnce = double.Parse(val);
            else if (String.Compare(name, "FrameTrigPeriod") == 0) FrameTrigPeriod = double.Parse(val);
            else if (String.Compare(name, "FrameTrigSync") == 0) FrameTrigSync = (PeriodTrigSyncSource) Enum.Parse(typeof(PeriodTrigSyncSource), val);
            else if (String.Compare(name, "FrameTrigSyncForce") == 0) FrameTrigSyncForce = bool.Parse(val);
            else if (String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0) FrameTrigSyncGlitchMaskHigh = double.Parse(val);
            else if (String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0) FrameTrigSyncGlitchMaskLow = double.Parse(val);
            else if (String.Compare(name, "AutoTriggerTime") == 0) AutoTriggerTime = double.Parse(val);
            else if (String.Compare(name, "TriggerHoldoff") == 0) TriggerHoldoff = double.Parse(val);
            else if (String.Compare(name, "Trigger1Output") == 0) Trigger1Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
            else if (String.Compare(name, "Trigger1OutputPolarity") == 0) Trigger1OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
            else if (String.Compare(name, "Trigger2Output") == 0) Trigger2Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
            else if (String.Compare(name, "Trigger2OutputPolarity") == 0) Trigger2OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
            else if (String.Compare(name, "LOMode") == 0) LOMode = (LOMode) Enum.Parse(typeof(LOMode), val);
            else if (String.Compare(name, "SetupOnly") == 0) SetupOnly = bool.Parse(val);
            else if (String.Compare(name, "AuxIFOutType") == 0) AuxIFOutType = (AuxIFOutType) Enum.Parse(typeof(AuxIFOutType), val);
            else if (String.Compare(name, "ArbIFOutFreq") == 0) ArbIFOutFreq = double.Parse(val);
            else if (String.Compare(name, "ResourceHandle") == 0) ResourceHandle = new Guid(val);
            else if (String.Compare(name, "Trigger3Output") == 0) Trigger3Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
            else if (String.Compare(name, "Trigger3OutputPolarity") == 0) Trigger3OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
            else if (String.Compare(name, "Trigger4Output") == 0) Trigger4Output = (TriggerOutType) Enum.Parse(typeof(TriggerOutType), val);
            else if (String.Compare(name, "Trigger4OutputPolarity") == 0) Trigger4OutputPolarity = (TriggerOutPolarity) Enum.Parse(typeof(TriggerOutPolarity), val);
            else if (String.Compare(name, "DodgeSpurs") == 0) DodgeSpurs = bool.Parse(val);
            else if (String.Compare(name, "ImageShiftCustom") == 0) ImageShiftCustom = double.Parse(val);
            else if (String.Compare(name, "ImageShiftType") == 0) ImageShiftType = (ImageShiftFrequency) Enum.Parse(typeof(ImageShiftFrequency), val);
            else if (String.Compare(name, "PreFilterEnable") == 0) PreFilterEnable = (PreFilterEnable)Enum.Parse(typeof(PreFilterEnable), val);
            else if (String.Compare(name, "GateEnable") == 0) GateEnable = bool.Parse(val);
            else if (String.Compare(name, "GateSource") == 0) GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
            else if (String.Compare(name, "GateLevel") == 0) GateLevel = double.Parse(val);
            else if (String.Compare(name, "GateDelay") == 0) GateDelay = double.Parse(val);
            else if (String.Compare(name, "GateLength") == 0) GateLength = double.Parse(val);
            else if (String.Compare(name, "GateSlope") == 0) GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
            else if (String.Compare(name, "GateGlitchMaskHigh") == 0) GateGlitchMaskHigh = double.Parse(val);
            else if (String.Compare(name, "GateGlitchMaskLow") == 0) GateGlitchMaskLow = double.Parse(val);
            else base.ParsePropertyFromString(name, val);
        }

        #endregion

        /// <summary>
        /// Typed view of the inherited m_Parameters, used by the constructor, every property and
        /// ToString. The as cast returns null instead of throwing if m_Parameters holds another
        /// PhysicsParameters type, and every access through this property then throws
        /// NullReferenceException.
        /// </summary>
        public PowerAcquisitionParameters PhysicsParameters
        {
            get { return m_Parameters as PowerAcquisitionParameters; }
        }
    }
}
