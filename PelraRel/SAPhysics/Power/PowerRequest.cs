/*
 * Keeps the settings of one power measurement in a PowerParameters object and exposes each one as
 * a property that reads and writes that object. The constructor has to create the parameters
 * first, then fill in the defaults, and only then build the completion client keyed by the
 * parameters' Guid. The three events are not stored here. Each add or remove is handed, under one
 * shared lock, to the algorithm when it implements IPowerEventsAlgorithm, keyed by that same Guid.
 * ToString turns the settings into text lines, and ParsePropertyFromString takes one name and
 * value per call to set them back. PreviewSettings lets the algorithm work on a copy of the
 * parameters.
 */
namespace PelraRel.SAPhysics.Power
{
    using System;
    using System.ComponentModel;
    using System.Text;
    using PelraRel.Physics;
    using PelraRel.SAPhysics.PowerRanging;

    /// <summary>
    /// Settings for one power measurement. Every property reads and writes the PowerParameters held
    /// in m_Parameters, so this object and PhysicsParameters always show the same values. ToString
    /// and ParsePropertyFromString use one "Name=value" line per property to save the settings and
    /// read them back.
    /// </summary>
    public class PowerRequest : PhysicsRequest, IPowerRequest, IPowerParams, IPowerEvents, IPowerRequest2,
        IPowerRequest3, IPowerRequest4, IPowerRequest5, IPowerRequest6, IPowerParams2, IPowerParams3, IPowerParams4,
        IPowerParams5, IPowerParams6, IPowerRequest7, IPowerParams7
    {
        /// <summary>
        /// Unlike the properties below, this field lives on the request itself rather than in
        /// m_Parameters. So ToString does not write it, ParsePropertyFromString never sets it, and
        /// the clone that PreviewSettings hands to the algorithm does not carry it.
        /// </summary>
        public bool notifyFlag;

        /// <summary>
        /// The "as" cast gives null if m_Parameters is not a PowerParameters. The constructor
        /// assigns a PowerParameters before any property is used, and every property relies on
        /// that.
        /// </summary>
        public PowerParameters PhysicsParameters { get { return m_Parameters as PowerParameters; } }
        
        /// <summary>
        /// Asks the algorithm what settings it would apply, without running a measurement.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // The algorithm gets the object returned by Clone, not the live m_Parameters, so the
            // preview works on its own instance. The "as" casts give null if Clone or the
            // algorithm returns another type, and the caller then gets null.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// Builds the request with a full set of default settings. m_algorithm is set by the base
        /// constructor, which is why it can be copied into the parameters here.
        /// </summary>
        public PowerRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // This must come first. Every PhysicsParameters access below casts m_Parameters, and
            // would fail on null before this assignment.
            this.m_Parameters = new PowerParameters();
            // Links the parameters to the same algorithm the request was built with.
            this.m_Parameters.Algorithm = this.m_algorithm;

            // From here on, each default is written straight into the PowerParameters through the
            // PhysicsParameters cast rather than through this class's properties. Both paths reach
            // the same object. A new setting needs four things to survive a save and load: a
            // default here, a property, a ToString line and a parser branch.
            this.PhysicsParameters.MeasurementMethod = PowerMeasurementMethod.HardwareFFT;
            // The default is an empty array, not null, so code that loops over Channels needs no
            // null check until a caller or the parser assigns null.
            this.PhysicsParameters.Channels = new ChannelInfo[0];
            this.PhysicsParameters.IncludePowerSpectrum = false;
            // Where the current culture uses '.' as the decimal sign, ToString writes 0.001 as
            // "0.001", and double.Parse reads that back to the same value.
            this.PhysicsParameters.AcquisitionTime = 0.001;
            // The default double format prints 1e9 as "1000000000" rather than in exponent form,
            // so the saved text shows the full digits.
            this.PhysicsParameters.CenterFrequency = 1e9;
            this.PhysicsParameters.DetectorType = PowerDetectorType.RmsAverage;
            this.PhysicsParameters.ResolutionBWMode = PowerResolutionBandwidthMode.BestSpeed;
            // A resolution bandwidth of zero is the starting value; it is paired with the
            // BestSpeed mode set just above.
            this.PhysicsParameters.ResolutionBW = 0;
            this.PhysicsParameters.DCCoupled = false;
            // The bypass is on by default, together with an electronic attenuation of zero.
            this.PhysicsParameters.ElecAttBypass = true;
            this.PhysicsParameters.ElecAttenuation = 0;
            this.PhysicsParameters.IFGain = 0;
            this.PhysicsParameters.MechAttenuation = 0;
            this.PhysicsParameters.PreAmpMode = PreAmpMode.Off;
            this.PhysicsParameters.PreSelectorOffset = 0;
            this.PhysicsParameters.UsePreSelector = false;
            // The level, slope, timeout and delay all get values even though the source starts as
            // Free. ToString writes them whatever the source is, so they are kept across a save
            // and load.
            this.PhysicsParameters.TriggerLevel = 1.2;
            this.PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            this.PhysicsParameters.TriggerSource = TriggerSource.Free;
            this.PhysicsParameters.TriggerTimeout = 1;
            this.PhysicsParameters.TriggerDelay = 0;
            // ToString writes this starting value of 10e6 as "10000000".
            this.PhysicsParameters.ExternalReferenceFrequency = 10e6;
            this.PhysicsParameters.ExternalAtten = 0;
            this.PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.AutoExternalFrequencyReference;
            this.PhysicsParameters.SignalInput = SignalInput.FpMainRf;
            this.PhysicsParameters.IFType = IFTypes.AutoIF;
            this.PhysicsParameters.LOMode = LOMode.SLW;
            // Guid.Empty is the starting value here; ToString writes it as text like any other
            // Guid.
            this.PhysicsParameters.ResourceHandle = Guid.Empty;
            // SetupOnly starts false and is carried like any other setting. Nothing in this class
            // acts on it.
            this.PhysicsParameters.SetupOnly = false;
            this.PhysicsParameters.DoSpurSuppression = false;
            this.PhysicsParameters.SpurSuppressionShiftFrequency = 987654.321;
            this.PhysicsParameters.DoNoiseCorrection = false;
            // FrontEndSetup starts as null. ToString handles that case by writing an empty value.
            this.PhysicsParameters.FrontEndSetup = null;
            // Segmented capture is off by default. The segment values below start at zero, except
            // for the segment trigger source.
            this.PhysicsParameters.SegmentedCapture = false;
            // SegmentCount and the point counts are ints, so the parser reads them with int.Parse.
            // The time values beside them are doubles and are read with double.Parse.
            this.PhysicsParameters.SegmentCount = 0;
            this.PhysicsParameters.SegmentPreTrigger = 0;
            this.PhysicsParameters.SegmentPreTriggerPoints = 0;
            this.PhysicsParameters.SegmentPostTrigger = 0;
            this.PhysicsParameters.SegmentPostTriggerPoints = 0;
            this.PhysicsParameters.FixedSegmentLength = false;
            this.PhysicsParameters.FastSegmentRearm = false;
            // The segment trigger starts at Video, while the main TriggerSource starts at Free.
            // The two are separate properties of the same enum type, each with its own text line.
            this.PhysicsParameters.SegmentTrigger = TriggerSource.Video;
            this.PhysicsParameters.SegmentLength = 0;
            this.PhysicsParameters.SegmentLengthPoints = 0;
            this.PhysicsParameters.ImageProtect = ImageProtectMode.Off;
            // At 20, this is the only attenuation setting with a nonzero default. ElecAttenuation,
            // MechAttenuation and ExternalAtten all start at zero.
            this.PhysicsParameters.SecondInputAttenuation = 20;
            // PointsPerChannel is the only integer setting that starts above zero. The segment
            // count and every segment point count above start at zero.
            this.PhysicsParameters.PointsPerChannel = 1;
            this.PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            // ToString writes this starting value of 70e6 as "70000000".
            this.PhysicsParameters.ArbIFOutFreq = 70e6;
            // ImageShiftType ends the list of defaults. It is also the last line ToString writes
            // and the last branch the parser checks.
            this.PhysicsParameters.ImageShiftType = ImageShiftFrequency.None;
            
            // This must run after the parameters exist, because the client is keyed by the
            // parameters' Guid. The Guid ties completion events to this request.
            this.m_CompleteEventClient = new ClientEventSupport(this.PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }

        /// <summary>
        /// Category names group the properties in a property grid. Properties without a Category
        /// fall into the grid's default group.
        /// </summary>
        [Category("Power Measurement")]
        public PowerMeasurementMethod MeasurementMethod
        {
            // For a defined enum value, ToString writes the member name, and the parser turns that
            // name back into the value through Enum.Parse.
            get { return this.PhysicsParameters.MeasurementMethod; }
            set { this.PhysicsParameters.MeasurementMethod = value; }
        }

        /// <summary>
        /// Setting null is allowed. ToString then writes only a blank line for this property, so no
        /// Channels entry reaches the text.
        /// </summary>
        [Category("Power Measurement")]
        public ChannelInfo[] Channels
        {
            // The setter stores the given array reference in the parameters. The parser relies on
            // this: it assigns a new array here and then fills its slots through this getter.
            get { return this.PhysicsParameters.Channels; }
            set { this.PhysicsParameters.Channels = value; }
        }

        [Category("Power Measurement")]
        public bool IncludePowerSpectrum
        {
            // bool.ToString gives "True" or "False", and bool.Parse accepts either one back
            // regardless of case or surrounding white space.
            get { return this.PhysicsParameters.IncludePowerSpectrum; }
            set { this.PhysicsParameters.IncludePowerSpectrum = value; }
        }

        [Category("Power Measurement")]
        public double AcquisitionTime
        {
            get { return this.PhysicsParameters.AcquisitionTime; }
            set { this.PhysicsParameters.AcquisitionTime = value; }
        }

        [Category("Power Measurement")]
        public double CenterFrequency
        {
            get { return this.PhysicsParameters.CenterFrequency; }
            set { this.PhysicsParameters.CenterFrequency = value; }
        }		

		[Category("Power Measurement")]
        public PowerDetectorType DetectorType
        {
            get { return this.PhysicsParameters.DetectorType; }
            set { this.PhysicsParameters.DetectorType = value; }
        }

        [Category("Power Measurement")]
        public PowerResolutionBandwidthMode ResolutionBWMode
        {
            get { return this.PhysicsParameters.ResolutionBWMode; }
            set { this.PhysicsParameters.ResolutionBWMode = value; }
        }

        [Category("Power Measurement")]
        public double ResolutionBW
        {
            get { return this.PhysicsParameters.ResolutionBW; }
            set { this.PhysicsParameters.ResolutionBW = value; }
        }

        /// <summary>
        /// A property grid groups properties by the exact category text. So "Front-End" here and
        /// "Front End Ranging" on FrontEndSetup appear as two separate groups.
        /// </summary>
        [Category("Front-End")]
        public bool DCCoupled
        {
            get { return this.PhysicsParameters.DCCoupled; }
            set { this.PhysicsParameters.DCCoupled = value; }
        }		

		[Category("Front-End")]
        public bool ElecAttBypass
        {
            get { return this.PhysicsParameters.ElecAttBypass; }
            set { this.PhysicsParameters.ElecAttBypass = value; }
        }
		
        [Category("Front-End")]
        public double ElecAttenuation
        {
            get { return this.PhysicsParameters.ElecAttenuation; }
            set { this.PhysicsParameters.ElecAttenuation = value; }
        }
        
        [Category("Front-End")]
        public double IFGain
        {
            get { return this.PhysicsParameters.IFGain; }
            set { this.PhysicsParameters.IFGain = value; }
        }
        
        [Category("Front-End")]
        public double MechAttenuation
        {
            get { return this.PhysicsParameters.MechAttenuation; }
            set { this.PhysicsParameters.MechAttenuation = value; }
        }       
        
        [Category("Front-End")]
        public PreAmpMode PreAmpMode
        {
            get { return this.PhysicsParameters.PreAmpMode; }
            set { this.PhysicsParameters.PreAmpMode = value; }
        }       

        [Category("Front-End")]
        public double PreSelectorOffset
        {
            get { return this.PhysicsParameters.PreSelectorOffset; }
            set { this.PhysicsParameters.PreSelectorOffset = value; }
        }       
        
        [Category("Front-End")]
        public bool UsePreSelector
        {
            get { return this.PhysicsParameters.UsePreSelector; }
            set { this.PhysicsParameters.UsePreSelector = value; }
        }       

        /// <summary>
        /// The five Trigger properties share this group. SegmentTrigger uses the same TriggerSource
        /// type but sits under Segmented Capture instead.
        /// </summary>
        [Category("Trigger")]
        public double TriggerLevel
        {
            get { return this.PhysicsParameters.TriggerLevel; }
            set { this.PhysicsParameters.TriggerLevel = value; }
        }
        
        [Category("Trigger")]
        public TriggerSlope TriggerSlope
        {
            get { return this.PhysicsParameters.TriggerSlope; }
            set { this.PhysicsParameters.TriggerSlope = value; }
        }
        
        [Category("Trigger")]
        public TriggerSource TriggerSource
        {
            get { return this.PhysicsParameters.TriggerSource; }
            set { this.PhysicsParameters.TriggerSource = value; }
        }

        [Category("Trigger")]
        public double TriggerTimeout
        {
            get { return this.PhysicsParameters.TriggerTimeout; }
            set { this.PhysicsParameters.TriggerTimeout = value; }
        }

        [Category("Trigger")]
        public double TriggerDelay
        {
            get { return this.PhysicsParameters.TriggerDelay; }
            set { this.PhysicsParameters.TriggerDelay = value; }
        }

        public double ExternalReferenceFrequency
        {
            get { return this.PhysicsParameters.ExternalReferenceFrequency; }
            set { this.PhysicsParameters.ExternalReferenceFrequency = value; }
        }

        public double ExternalAtten
        {
            get { return this.PhysicsParameters.ExternalAtten; }
            set { this.PhysicsParameters.ExternalAtten = value; }
        }

        public FrequencyReferenceType FrequencyReferenceSource
        {
            get { return this.PhysicsParameters.FrequencyReferenceSource; }
            set { this.PhysicsParameters.FrequencyReferenceSource = value; }
        }

        public SignalInput SignalInput
        {
            get { return this.PhysicsParameters.SignalInput; }
            set { this.PhysicsParameters.SignalInput = value; }
        }

        public IFTypes IFType
        {
            get { return this.PhysicsParameters.IFType; }
            set { this.PhysicsParameters.IFType = value; }
        }

        public LOMode LOMode
        {
            get { return this.PhysicsParameters.LOMode; }
            set { this.PhysicsParameters.LOMode = value; }
        }

        public Guid ResourceHandle
        {
            get { return this.PhysicsParameters.ResourceHandle; }
            set { this.PhysicsParameters.ResourceHandle = value; }
        }

        public bool SetupOnly
        {
            get { return this.PhysicsParameters.SetupOnly; }
            set { this.PhysicsParameters.SetupOnly = value; }
        }

        [Category("Power Measurement")]
        public bool DoSpurSuppression
        {
            get { return this.PhysicsParameters.DoSpurSuppression; }
            set { this.PhysicsParameters.DoSpurSuppression = value; }
        }

        [Category("Power Measurement")]
        public double SpurSuppressionShiftFrequency
        {
            get { return this.PhysicsParameters.SpurSuppressionShiftFrequency; }
            set { this.PhysicsParameters.SpurSuppressionShiftFrequency = value; }
        }

        [Category("Power Measurement")]
        public bool DoNoiseCorrection
        {
            get { return this.PhysicsParameters.DoNoiseCorrection; }
            set { this.PhysicsParameters.DoNoiseCorrection = value; }
        }

        /// <summary>
        /// This may be null. ToString writes "FrontEndSetup=" with no value in that case.
        /// </summary>
        [Category("Front End Ranging")]
        public IFrontEndSetup FrontEndSetup
        {
            get { return this.PhysicsParameters.FrontEndSetup; }
            set { this.PhysicsParameters.FrontEndSetup = value; }
        }

        /// <summary>
        /// All the segment properties below share this group, including the point-count forms of
        /// the pre-trigger, post-trigger and length values.
        /// </summary>
        [Category("Segmented Capture")]
        public bool SegmentedCapture
        {
            get { return this.PhysicsParameters.SegmentedCapture; }
            set { this.PhysicsParameters.SegmentedCapture = value; }
        }

        [Category("Segmented Capture")]
        public int SegmentCount
        {
            get { return this.PhysicsParameters.SegmentCount; }
            set { this.PhysicsParameters.SegmentCount = value; }
        }

        [Category("Segmented Capture")]
        public double SegmentPreTrigger
        {
            // The time form here and SegmentPreTriggerPoints are separate properties with separate
            // text lines, and this class does nothing to keep them in step. The same holds for the
            // post-trigger pair and the length pair.
            get { return this.PhysicsParameters.SegmentPreTrigger; }
            set { this.PhysicsParameters.SegmentPreTrigger = value; }
        }

        [Category("Segmented Capture")]
        public int SegmentPreTriggerPoints
        {
            get { return this.PhysicsParameters.SegmentPreTriggerPoints; }
            set { this.PhysicsParameters.SegmentPreTriggerPoints = value; }
        }

        [Category("Segmented Capture")]
        public double SegmentPostTrigger
        {
            get { return this.PhysicsParameters.SegmentPostTrigger; }
            set { this.PhysicsParameters.SegmentPostTrigger = value; }
        }

        [Category("Segmented Capture")]
        public int SegmentPostTriggerPoints
        {
            get { return this.PhysicsParameters.SegmentPostTriggerPoints; }
            set { this.PhysicsParameters.SegmentPostTriggerPoints = value; }
        }

        [Category("Segmented Capture")]
        public bool FixedSegmentLength
        {
            get { return this.PhysicsParameters.FixedSegmentLength; }
            set { this.PhysicsParameters.FixedSegmentLength = value; }
        }

        [Category("Segmented Capture")]
        public bool FastSegmentRearm
        {
            get { return this.PhysicsParameters.FastSegmentRearm; }
            set { this.PhysicsParameters.FastSegmentRearm = value; }
        }

        [Category("Segmented Capture")]
        public TriggerSource SegmentTrigger
        {
            get { return this.PhysicsParameters.SegmentTrigger; }
            set { this.PhysicsParameters.SegmentTrigger = value; }
        }

        [Category("Segmented Capture")]
        public double SegmentLength
        {
            get { return this.PhysicsParameters.SegmentLength; }
            set { this.PhysicsParameters.SegmentLength = value; }
        }

        [Category("Segmented Capture")]
        public int SegmentLengthPoints
        {
            get { return this.PhysicsParameters.SegmentLengthPoints; }
            set { this.PhysicsParameters.SegmentLengthPoints = value; }
        }

        /// <summary>
        /// ImageProtect has no Category, so it does not share the "ImageProtection" group that
        /// ImageShiftType uses.
        /// </summary>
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

        public int PointsPerChannel
        {
            get { return this.PhysicsParameters.PointsPerChannel; }
            set { this.PhysicsParameters.PointsPerChannel = value; }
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

        [Category("ImageProtection")]
        public ImageShiftFrequency ImageShiftType
        {
            get { return this.PhysicsParameters.ImageShiftType; }
            set { this.PhysicsParameters.ImageShiftType = value; }
        }

        /// <summary>
        /// One lock guards adding and removing handlers for all three events, so subscribe and
        /// unsubscribe calls on this request are handled one at a time.
        /// </summary>
        object m_eventLock = new object();
        /// <summary>
        /// The handler is not stored here. It is passed to the algorithm together with the
        /// parameters' Guid, so the algorithm can tell which request it belongs to.
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            // With explicit add and remove accessors, C# creates no backing delegate field. This
            // class therefore cannot raise the event itself; only the algorithm that holds the
            // handler can call it.
            add
            {
                // Enter is called before the try block. That way the finally block runs Exit only
                // once the lock is actually held.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // If the algorithm does not implement IPowerEventsAlgorithm, the subscription is
                    // dropped without any error, and the handler is never called.
                    IPowerEventsAlgorithm iPower = this.m_algorithm as IPowerEventsAlgorithm;
                    // The cast is redone on every call rather than cached, so it always reflects
                    // the current m_algorithm.
                    if (iPower != null)
                    {
                        // PhysicsParameters.Guid is read at call time. The matching remove reads
                        // it again, so both use the same key only as long as the parameters' Guid
                        // has not changed in between.
                        iPower.AddWaitForTriggerEventHandler(value, this.PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    // Exit sits in finally so the lock is released even when the algorithm's add
                    // method throws. That exception still reaches the code doing the subscribing.
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            // Without IPowerEventsAlgorithm the remove does nothing, which matches an add that
            // registered nothing.
            remove
            {
                // The lock is held while the algorithm's method runs. A slow registration there
                // therefore delays every other subscribe or unsubscribe on this request, for all
                // three events.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // Removal must use the same Guid as the add, so the algorithm finds the
                    // registration made for this request.
                    IPowerEventsAlgorithm iPower = this.m_algorithm as IPowerEventsAlgorithm;
                    if (iPower != null)
                    {
                        iPower.RemoveWaitForTriggerEventHandler(value, this.PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Triggered follows the same pattern as WaitForTrigger: it is passed on under the shared
        /// lock and keyed by the parameters' Guid.
        /// </summary>
        public event EventHandler Triggered
        {
            // Triggered uses the standard EventHandler delegate, while the other two events use
            // their own delegate types.
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IPowerEventsAlgorithm iPower = this.m_algorithm as IPowerEventsAlgorithm;
                    if (iPower != null)
                    {
                        // This uses the same Guid as the other two events, so all three
                        // registrations for this request share one key.
                        iPower.AddTriggeredEventHandler(value, this.PhysicsParameters.Guid);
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
                    IPowerEventsAlgorithm iPower = this.m_algorithm as IPowerEventsAlgorithm;
                    if (iPower != null)
                    {
                        // This passes the same Guid as the matching add, read again from the
                        // parameters at this moment.
                        iPower.RemoveTriggeredEventHandler(value, this.PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Complete is passed to the algorithm in the same way. It is separate from
        /// m_CompleteEventClient, which the constructor creates with the same Guid.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IPowerEventsAlgorithm iPower = this.m_algorithm as IPowerEventsAlgorithm;
                    if (iPower != null)
                    {
                        // If the algorithm does not implement IPowerEventsAlgorithm, a Complete
                        // handler added here is never called, even though m_CompleteEventClient
                        // exists for the same Guid.
                        iPower.AddCompleteEventHandler(value, this.PhysicsParameters.Guid);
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
                    IPowerEventsAlgorithm iPower = this.m_algorithm as IPowerEventsAlgorithm;
                    if (iPower != null)
                    {
                        // As with the other removes, nothing is returned, so the caller cannot
                        // tell whether a registration was found.
                        iPower.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Writes each setting as "Name=value" on its own line. The names must match those in
        /// ParsePropertyFromString exactly, because parsing compares them with case.
        /// </summary>
        public override string ToString()
        {
            // AppendLine ends each line with Environment.NewLine. The channel and front-end
            // escaping replaces that same sequence with '|', so those texts' own
            // Environment.NewLine breaks stay inside a single line.
            StringBuilder str = new StringBuilder();

            // With the default value this writes "MeasurementMethod=HardwareFFT", the member name
            // as given by enum ToString.
            str.AppendLine("MeasurementMethod=" + this.MeasurementMethod.ToString());
            // Channels are written on one line, separated by commas. Each channel's own text is
            // escaped so it cannot break that line or the list.
            if (this.Channels != null)
            {
                bool fFirst = true;
                // Append, not AppendLine, keeps the name and all the channel entries on one line.
                // The parser therefore receives the whole list as a single value.
                str.Append("Channels=");
                // Each entry comes from ChannelInfo.ToString. The parser expects that text to be
                // "name=value" lines, which it hands one pair at a time to
                // ChannelInfo.ParsePropertyFromString.
                foreach (ChannelInfo ci in this.Channels)
                {
                    // Puts a comma before every entry except the first. For three channels this
                    // gives "a,b,c"; for an empty array it gives "Channels=" with nothing after
                    // it.
                    if (fFirst)
                    {
                        fFirst = false;
                    }
                    else
                    {
                        // The comma is written even when the next entry is null, so the number of
                        // slots survives. For example, channels [a, null, b] become "a,,b", which
                        // splits back into three slots.
                        str.Append(",");
                    }
                    // Three replacements are made: '=' becomes '&', each line break becomes '|',
                    // and ',' becomes '%'. For example, a channel text "Freq=1e9" + newline +
                    // "Span=5e6" is written as "Freq&1e9|Span&5e6". The parser undoes this by
                    // splitting on ',' and then on '|', splitting each pair at '&', and turning
                    // '%' back into ','. A null entry writes nothing between its commas, and the
                    // parser reads an empty entry back as null.
                    if (ci != null)
                        str.Append(ci.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                }
            }
            // This ends the Channels line. It runs even when Channels is null, which leaves a
            // blank line.
            str.AppendLine("");
            // With the default false, this writes "IncludePowerSpectrum=False".
            str.AppendLine("IncludePowerSpectrum=" + this.IncludePowerSpectrum.ToString());
            // The default double formatting is used here, and double.Parse reads the value back in
            // the parser.
            str.AppendLine("AcquisitionTime=" + this.AcquisitionTime.ToString());
            // double.ToString and double.Parse both follow the current culture. Text written where
            // ',' is the decimal sign reads back correctly when it is loaded under the same
            // culture settings.
            str.AppendLine("CenterFrequency=" + this.CenterFrequency.ToString());
            str.AppendLine("DetectorType=" + this.DetectorType.ToString());
            str.AppendLine("ResolutionBWMode=" + this.ResolutionBWMode.ToString());
            // With the BestSpeed default, this line reads "ResolutionBW=0".
            str.AppendLine("ResolutionBW=" + this.ResolutionBW.ToString());
            str.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
            str.AppendLine("ElecAttBypass=" + this.ElecAttBypass.ToString());
            str.AppendLine("ElecAttenuation=" + this.ElecAttenuation.ToString());
            str.AppendLine("IFGain=" + this.IFGain.ToString());
            str.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
            str.AppendLine("PreAmpMode=" + this.PreAmpMode.ToString());
            str.AppendLine("PreSelectorOffset=" + this.PreSelectorOffset.ToString());
            str.AppendLine("UsePreSelector=" + this.UsePreSelector.ToString());
            // Where '.' is the decimal sign, the default level 1.2 is written as
            // "TriggerLevel=1.2".
            str.AppendLine("TriggerLevel=" + this.TriggerLevel.ToString());
            str.AppendLine("TriggerSlope=" + this.TriggerSlope.ToString());
            str.AppendLine("TriggerSource=" + this.TriggerSource.ToString());
            str.AppendLine("TriggerTimeout=" + this.TriggerTimeout.ToString());
            str.AppendLine("TriggerDelay=" + this.TriggerDelay.ToString());
            // With the default, this line reads "ExternalReferenceFrequency=10000000".
            str.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
            str.AppendLine("ExternalAtten=" + this.ExternalAtten.ToString());
            str.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());
            str.AppendLine("SignalInput=" + this.SignalInput.ToString());
            str.AppendLine("IFType=" + this.IFType.ToString());
            str.AppendLine("LOMode=" + this.LOMode.ToString());
            // The Guid is written in its default text form, which new Guid(string) accepts when
            // the text is read back.
            str.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
            // SetupOnly is saved with the rest, so a request loaded from this text keeps it.
            str.AppendLine("SetupOnly=" + this.SetupOnly.ToString());
            str.AppendLine("DoSpurSuppression=" + this.DoSpurSuppression.ToString());
            str.AppendLine("SpurSuppressionShiftFrequency=" + this.SpurSuppressionShiftFrequency.ToString());
            str.AppendLine("DoNoiseCorrection=" + this.DoNoiseCorrection.ToString());
            // Null is written as an empty value, so the line and its name are always present.
            if (this.FrontEndSetup == null)
            {
                str.AppendLine("FrontEndSetup=");
            }
            else
            {
                // FrontEndSetup text uses the same escaping as the channels. On reading, the
                // escaped text is passed unchanged to IFrontEndSetup.Parse.
                str.AppendLine("FrontEndSetup=" + this.FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            // The segment block starts here. Its int values are written with int.ToString and read
            // back with int.Parse; its double values use the double forms.
            str.AppendLine("SegmentedCapture=" + this.SegmentedCapture.ToString());
            str.AppendLine("SegmentCount=" + this.SegmentCount.ToString());
            str.AppendLine("SegmentPreTrigger=" + this.SegmentPreTrigger.ToString());
            str.AppendLine("SegmentPreTriggerPoints=" + this.SegmentPreTriggerPoints.ToString());
            str.AppendLine("SegmentPostTrigger=" + this.SegmentPostTrigger.ToString());
            str.AppendLine("SegmentPostTriggerPoints=" + this.SegmentPostTriggerPoints.ToString());
            str.AppendLine("FixedSegmentLength=" + this.FixedSegmentLength.ToString());
            str.AppendLine("FastSegmentRearm=" + this.FastSegmentRearm.ToString());
            // SegmentTrigger uses the TriggerSource member names, so the default writes
            // "SegmentTrigger=Video".
            str.AppendLine("SegmentTrigger=" + this.SegmentTrigger.ToString());
            str.AppendLine("SegmentLength=" + this.SegmentLength.ToString());
            str.AppendLine("SegmentLengthPoints=" + this.SegmentLengthPoints.ToString());
            str.AppendLine("ImageProtect=" + this.ImageProtect.ToString());
            str.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation.ToString());
            // With the default, this line reads "PointsPerChannel=1".
            str.AppendLine("PointsPerChannel=" + this.PointsPerChannel.ToString());
            str.AppendLine("AuxIFOutType=" + this.AuxIFOutType.ToString());
            str.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq.ToString());
            // This last AppendLine also adds a line break, so the returned text always ends with
            // Environment.NewLine.
            str.AppendLine("ImageShiftType=" + this.ImageShiftType.ToString());
            return str.ToString();
        }

        /// <summary>
        /// Sets one property from a name and text value taken from the ToString output. Names are
        /// compared exactly, with case. A name that is not recognised changes nothing and raises no
        /// error. Badly formed values make the Parse call for that type throw: Enum.Parse,
        /// bool.Parse, double.Parse, int.Parse or the Guid constructor.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // String.Compare treats null as less than any string, so a null name matches no branch
            // and the call changes nothing. The branches follow the same order as the lines
            // ToString writes, and the first exact match wins.
            if (String.Compare(name, "MeasurementMethod") == 0)
            {
                // Enum.Parse takes the member name that ToString wrote. A name that is not a
                // member of the enum throws.
                this.MeasurementMethod = (PowerMeasurementMethod)Enum.Parse(typeof(PowerMeasurementMethod), val);
            }
            else
                if (String.Compare(name, "Channels") == 0)
                {
                    // An empty or whitespace-only value sets Channels to null, not to an empty
                    // array.
                    if (val.Trim() == String.Empty)
                    {
                        // An empty array, for example, is written as "Channels=" and is read back
                        // here as null.
                        this.Channels = null;
                    }
                    else
                    {
                        // Each comma-separated entry becomes one channel. An entry between two
                        // adjacent commas becomes a null slot, so the array length matches the
                        // number of entries written.
                        string[] ar = val.Split(new char[] { ',' });
                        // The new array replaces the old one in the parameters first. The loop
                        // then fills its slots through the Channels getter.
                        this.Channels = new ChannelInfo[ar.Length];
                        for (int i = 0; i < ar.Length; i++)
                        {
                            if ((ar[i] == null) || (ar[i].Length == 0))
                            {
                                this.Channels[i] = null;
                            }
                            else
                            {
                                // Each entry gets a fresh ChannelInfo, so settings from one
                                // channel are never carried over to the next.
                                ChannelInfo ci = new ChannelInfo();
                                // Splits one channel into its "name&value" pairs; '|' stood in for
                                // the line breaks.
                                string[] ar2 = ar[i].Split(new char[] { '|' });
                                // For example, the entry "Freq&1e9|Span&5e6" splits into
                                // "Freq&1e9" and "Span&5e6", and each part is handled below.
                                foreach (string s in ar2)
                                {
                                    // The "name" group is greedy, so the text is split at the last
                                    // '&'. For "Freq&1e9", name is "Freq" and value is "1e9". A
                                    // part with no '&' does not match and is skipped.
                                    System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                    // The name group needs at least one character before '&'. A
                                    // part such as "&5" therefore fails to match and is dropped.
                                    System.Text.RegularExpressions.Match match = r.Match(s);
                                    if (match.Success)
                                    {
                                        // Result expands the group reference into that group's
                                        // text from this match. Only the value is then unescaped,
                                        // so a '%' in a name stays as it is.
                                        string newname = match.Result("${name}");
                                        // Turns '%' back into the commas that were escaped when
                                        // the text was written.
                                        string newvalue = match.Result("${value}").Replace("%", ",");
                                        // ChannelInfo reads each pair itself; this class does not
                                        // check the names.
                                        ci.ParsePropertyFromString(newname, newvalue);
                                    }
                                }
                                // Stored even if no pair matched, so such an entry becomes a
                                // ChannelInfo with its own defaults.
                                this.Channels[i] = ci;
                            }
                        }
                    }
                }
            else
                    if (String.Compare(name, "IncludePowerSpectrum") == 0)
                    {
                        // Only "True" or "False" are accepted, in any case and with optional white
                        // space around them. Text such as "1" or "yes" throws.
                        this.IncludePowerSpectrum = bool.Parse(val);
                    }
                else
                        if (String.Compare(name, "AcquisitionTime") == 0)
                        {
                            // double.Parse also accepts exponent forms, so "1e-3" and "0.001" load
                            // as the same value.
                            this.AcquisitionTime = double.Parse(val);
                        }
                    else
                            if (String.Compare(name, "CenterFrequency") == 0)
                            {
                                this.CenterFrequency = double.Parse(val);
                            }
                        else
                                if (String.Compare(name, "DetectorType") == 0)
                                {
                                    // Enum.Parse is case-sensitive here, so "rmsaverage" throws.
                                    // It also accepts a number such as "2" and casts it, whether
                                    // or not a member has that value.
                                    this.DetectorType = (PowerDetectorType)Enum.Parse(typeof(PowerDetectorType), val);
                                }
                            else
                                    if (String.Compare(name, "ResolutionBWMode") == 0)
                                    {
                                        this.ResolutionBWMode = (PowerResolutionBandwidthMode)Enum.Parse(typeof(PowerResolutionBandwidthMode), val);
                                    }
                                else
                                        if (String.Compare(name, "ResolutionBW") == 0)
                                        {
                                            this.ResolutionBW = double.Parse(val);
                                        }
                                    else
                                            if (String.Compare(name, "DCCoupled") == 0)
                                            {
                                                this.DCCoupled = bool.Parse(val);
                                            }
                                        else
                                                if (String.Compare(name, "ElecAttBypass") == 0)
                                                {
                                                    this.ElecAttBypass = bool.Parse(val);
                                                }
                                            else
                                                    if (String.Compare(name, "ElecAttenuation") == 0)
                                                    {
                                                        this.ElecAttenuation = double.Parse(val);
                                                    }
                                                else
                                                        if (String.Compare(name, "IFGain") == 0)
                                                        {
                                                            this.IFGain = double.Parse(val);
                                                        }
                                                    else
                                                            if (String.Compare(name, "MechAttenuation") == 0)
                                                            {
                                                                this.MechAttenuation = double.Parse(val);
                                                            }
                                                        else
                                                                if (String.Compare(name, "PreAmpMode") == 0)
                                                                {
                                                                    // Inside the cast and typeof, PreAmpMode refers to
                                                                    // the enum type, not to the property of the same
                                                                    // name. The same applies to TriggerSlope,
                                                                    // TriggerSource, SignalInput and LOMode below.
                                                                    this.PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
                                                                }
                                                            else
                                                                    if (String.Compare(name, "PreSelectorOffset") == 0)
                                                                    {
                                                                        this.PreSelectorOffset = double.Parse(val);
                                                                    }
                                                                else
                                                                        if (String.Compare(name, "UsePreSelector") == 0)
                                                                        {
                                                                            this.UsePreSelector = bool.Parse(val);
                                                                        }
                                                                    else
                                                                            if (String.Compare(name, "TriggerLevel") == 0)
                                                                            {
                                                                                this.TriggerLevel = double.Parse(val);
                                                                            }
                                                                        else
                                                                                if (String.Compare(name, "TriggerSlope") == 0)
                                                                                {
                                                                                    this.TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
                                                                                }
                                                                            else
                                                                                    if (String.Compare(name, "TriggerSource") == 0)
                                                                                    {
                                                                                        this.TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
                                                                                    }
                                                                                else
                                                                                        if (String.Compare(name, "TriggerTimeout") == 0)
                                                                                        {
                                                                                            this.TriggerTimeout = double.Parse(val);
                                                                                        }
                                                                                    else
                                                                                            if (String.Compare(name, "TriggerDelay") == 0)
                                                                                            {
                                                                                                this.TriggerDelay = double.Parse(val);
                                                                                            }
                                                                                        else
                                                                                                if (String.Compare(name, "ExternalReferenceFrequency") == 0)
                                                                                                {
                                                                                                    this.ExternalReferenceFrequency = double.Parse(val);
                                                                                                }
                                                                                            else
                                                                                                    if (String.Compare(name, "ExternalAtten") == 0)
                                                                                                    {
                                                                                                        this.ExternalAtten = double.Parse(val);
                                                                                                    }
                                                                                                else
                                                                                                        if (String.Compare(name, "FrequencyReferenceSource") == 0)
                                                                                                        {
                                                                                                            this.FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
                                                                                                        }
                                                                                                    else
                                                                                                            if (String.Compare(name, "SignalInput") == 0)
                                                                                                            {
                                                                                                                this.SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
                                                                                                            }
                                                                                                        else
                                                                                                                if (String.Compare(name, "IFType") == 0)
                                                                                                                {
                                                                                                                    this.IFType = (IFTypes)Enum.Parse(typeof(IFTypes), val);
                                                                                                                }
                                                                                                            else
                                                                                                                    if (String.Compare(name, "LOMode") == 0)
                                                                                                                    {
                                                                                                                        this.LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
                                                                                                                    }
                                                                                                                else
                                                                                                                        if (String.Compare(name, "ResourceHandle") == 0)
                                                                                                                        {
                                                                                                                            // Accepts the Guid text form written by ToString.
                                                                                                                            // Text in any other format throws.
                                                                                                                            this.ResourceHandle = new Guid(val);
                                                                                                                        }
                                                                                                                    else
                                                                                                                            if (String.Compare(name, "SetupOnly") == 0)
                                                                                                                            {
                                                                                                                                this.SetupOnly = bool.Parse(val);
                                                                                                                            }
                                                                                                                        else
                                                                                                                                if (String.Compare(name, "DoSpurSuppression") == 0)
                                                                                                                                {
                                                                                                                                    this.DoSpurSuppression = bool.Parse(val);
                                                                                                                                }
                                                                                                                            else
                                                                                                                                    if (String.Compare(name, "SpurSuppressionShiftFrequency") == 0)
                                                                                                                                    {
                                                                                                                                        this.SpurSuppressionShiftFrequency = double.Parse(val);
                                                                                                                                    }
                                                                                                                                else
                                                                                                                                        if (String.Compare(name, "DoNoiseCorrection") == 0)
                                                                                                                                        {
                                                                                                                                            this.DoNoiseCorrection = bool.Parse(val);
                                                                                                                                        }
                                                                                                                                    else
                                                                                                                                            if (String.Compare(name, "FrontEndSetup") == 0)
                                                                                                                                            {
                                                                                                                                                // The value is still escaped with '&', '|' and '%'.
                                                                                                                                                // IFrontEndSetup.Parse gets it as it is, including
                                                                                                                                                // the empty value written for null.
                                                                                                                                                this.FrontEndSetup = IFrontEndSetup.Parse(val);
                                                                                                                                            }
                                                                                                                                        else
                                                                                                                                                if (String.Compare(name, "SegmentedCapture") == 0)
                                                                                                                                                {
                                                                                                                                                    // Loading SegmentedCapture sets only this flag. The
                                                                                                                                                    // segment count, times and lengths come from their
                                                                                                                                                    // own lines and branches.
                                                                                                                                                    this.SegmentedCapture = bool.Parse(val);
                                                                                                                                                }
                                                                                                                                            else
                                                                                                                                                    if (String.Compare(name, "SegmentCount") == 0)
                                                                                                                                                    {
                                                                                                                                                        // int.Parse throws on decimal text such as "2.0" and
                                                                                                                                                        // on values outside the int range. The segment time
                                                                                                                                                        // values are read as doubles and accept decimals.
                                                                                                                                                        this.SegmentCount = int.Parse(val);
                                                                                                                                                    }
                                                                                                                                                else
                                                                                                                                                        if (String.Compare(name, "SegmentPreTrigger") == 0)
                                                                                                                                                        {
                                                                                                                                                            // The exact comparison keeps "SegmentPreTrigger"
                                                                                                                                                            // from also matching "SegmentPreTriggerPoints",
                                                                                                                                                            // which has its own branch next.
                                                                                                                                                            this.SegmentPreTrigger = double.Parse(val);
                                                                                                                                                        }
                                                                                                                                                    else
                                                                                                                                                            if (String.Compare(name, "SegmentPreTriggerPoints") == 0)
                                                                                                                                                            {
                                                                                                                                                                this.SegmentPreTriggerPoints = int.Parse(val);
                                                                                                                                                            }
                                                                                                                                                        else
                                                                                                                                                                if (String.Compare(name, "SegmentPostTrigger") == 0)
                                                                                                                                                                {
                                                                                                                                                                    this.SegmentPostTrigger = double.Parse(val);
                                                                                                                                                                }
                                                                                                                                                            else
                                                                                                                                                                    if (String.Compare(name, "SegmentPostTriggerPoints") == 0)
                                                                                                                                                                    {
                                                                                                                                                                        this.SegmentPostTriggerPoints = int.Parse(val);
                                                                                                                                                                    }
                                                                                                                                                                else
                                                                                                                                                                        if (String.Compare(name, "FixedSegmentLength") == 0)
                                                                                                                                                                        {
                                                                                                                                                                            this.FixedSegmentLength = bool.Parse(val);
                                                                                                                                                                        }
                                                                                                                                                                    else
                                                                                                                                                                            if (String.Compare(name, "FastSegmentRearm") == 0)
                                                                                                                                                                            {
                                                                                                                                                                                this.FastSegmentRearm = bool.Parse(val);
                                                                                                                                                                            }
                                                                                                                                                                        else
                                                                                                                                                                                if (String.Compare(name, "SegmentTrigger") == 0)
                                                                                                                                                                                {
                                                                                                                                                                                    // SegmentTrigger uses the same TriggerSource enum as
                                                                                                                                                                                    // TriggerSource, so the same member names are valid
                                                                                                                                                                                    // for both.
                                                                                                                                                                                    this.SegmentTrigger = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
                                                                                                                                                                                }
                                                                                                                                                                            else
                                                                                                                                                                                    if (String.Compare(name, "SegmentLength") == 0)
                                                                                                                                                                                    {
                                                                                                                                                                                        this.SegmentLength = double.Parse(val);
                                                                                                                                                                                    }
                                                                                                                                                                                else
                                                                                                                                                                                        if (String.Compare(name, "SegmentLengthPoints") == 0)
                                                                                                                                                                                        {
                                                                                                                                                                                            this.SegmentLengthPoints = int.Parse(val);
                                                                                                                                                                                        }
                                                                                                                                                                                    else
                                                                                                                                                                                            if (String.Compare(name, "ImageProtect") == 0)
                                                                                                                                                                                            {
                                                                                                                                                                                                this.ImageProtect = (ImageProtectMode)Enum.Parse(typeof(ImageProtectMode), val);
                                                                                                                                                                                            }
                                                                                                                                                                                        else
                                                                                                                                                                                                if (String.Compare(name, "SecondInputAttenuation") == 0)
                                                                                                                                                                                                {
                                                                                                                                                                                                    this.SecondInputAttenuation = double.Parse(val);
                                                                                                                                                                                                }
                                                                                                                                                                                            else
                                                                                                                                                                                                    if (String.Compare(name, "PointsPerChannel") == 0)
                                                                                                                                                                                                    {
                                                                                                                                                                                                        this.PointsPerChannel = int.Parse(val);
                                                                                                                                                                                                    }
                                                                                                                                                                                                else
                                                                                                                                                                                                        if (String.Compare(name, "AuxIFOutType") == 0)
                                                                                                                                                                                                        {
                                                                                                                                                                                                            this.AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
                                                                                                                                                                                                        }
                                                                                                                                                                                                    else
                                                                                                                                                                                                            if (String.Compare(name, "ArbIFOutFreq") == 0)
                                                                                                                                                                                                            {
                                                                                                                                                                                                                // The default comes back from "70000000" as 70e6.
                                                                                                                                                                                                                this.ArbIFOutFreq = double.Parse(val);
                                                                                                                                                                                                            }
                                                                                                                                                                                                        else
                                                                                                                                                                                                                if (String.Compare(name, "ImageShiftType") == 0)
                                                                                                                                                                                                                {
                                                                                                                                                                                                                    // This is the last branch and there is no final
                                                                                                                                                                                                                    // else. Any other name, including one that differs
                                                                                                                                                                                                                    // only in case, leaves the request unchanged.
                                                                                                                                                                                                                    this.ImageShiftType = (ImageShiftFrequency)Enum.Parse(typeof(ImageShiftFrequency), val);
                                                                                                                                                                                                                }
        }
    }
}
