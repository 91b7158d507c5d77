/*
 * Keeps every setting of a power servo run in one PowerServoParameters object held in the
 * inherited m_Parameters. Callers reach it through typed properties that write straight into that
 * object, through a line-based text form, and through PreviewSettings, which gives the algorithm a
 * clone. The constructor has to create that object before any property is touched. It then fills
 * each setting with a default and finally builds the completion event client from the object's
 * Guid. Event subscriptions are not kept here: add and remove pass each handler, with the same
 * Guid, to the algorithm while holding one lock shared by the four events. Saving goes through
 * ToString, and restoring calls ParsePropertyFromString once per saved name and value pair.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;

namespace PelraRel.SAPhysics.PowerServo
{
    /// <summary>
    /// Request for a power servo run. It holds no settings of its own. Every property reads and
    /// writes the PowerServoParameters in m_Parameters. ToString and ParsePropertyFromString turn
    /// those settings into "Name=value" lines and back. Event handlers are handed to the algorithm
    /// under the parameters' Guid.
    /// </summary>
    public class PowerServoRequest : PhysicsRequest, IPowerServoRequest, IPowerServoEvents
    {
        #region Internal members
        /// <summary>
        /// All four events share this one lock in their add and remove accessors. Subscribing to or
        /// unsubscribing from different events on the same request therefore never runs at the same
        /// time.
        /// </summary>
        protected object m_eventLock = new object();
        /// <summary>
        /// Typed view of m_Parameters. The "as" cast gives null if m_Parameters holds any other
        /// type, so every property below depends on the constructor having stored a
        /// PowerServoParameters there.
        /// </summary>
        public PowerServoParameters PhysicsParameters
        {
            // The cast is not cached; it runs again on every access, so each forwarding property
            // always works on whatever object m_Parameters holds at that moment.
            get
            {
                // All the forwarding properties, the constructor's default block and ToString go
                // through this getter. If it returns null, each of them throws
                // NullReferenceException at its first member access.
                return m_Parameters as PowerServoParameters;
            }
        }

        /// <summary>
        /// A plain public field with no forwarding. It lives on the request itself, not in
        /// PhysicsParameters, so ToString never writes it and ParsePropertyFromString never sets
        /// it.
        /// </summary>
        public bool notifyFlag = false;

        #endregion

        #region Public members
        /// <summary>
        /// Passes the result of Clone rather than m_Parameters itself, so the algorithm works on a
        /// separate object from the one the properties write to. Both casts use "as": a return
        /// value of any type other than CompleteEventArgs comes back as null instead of throwing.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {

            // m_algorithm and m_Parameters must both be non-null here, or the call throws
            // NullReferenceException before anything reaches the algorithm. A cloned object that
            // is not a PhysicsParameters reaches the algorithm as null.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }



        #endregion

        #region Constructors
        /// <summary>
        /// Builds the parameters object and fills in every default. m_algorithm is read here, so it
        /// must already be set once the base constructor returns.
        /// </summary>
        public PowerServoRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // This must come first. Every PhysicsParameters access below casts m_Parameters, and
            // before this assignment there is no PowerServoParameters for that cast to return.
            m_Parameters = new PowerServoParameters();
            // Uses the base-class field rather than the constructor argument, so the parameters
            // record whatever algorithm the base constructor stored.
            m_Parameters.Algorithm = m_algorithm;
            // From here on every default goes through the PhysicsParameters getter, which repeats
            // the cast each time. The object assigned just above is what all of these lines write
            // into.
            PhysicsParameters.OperationMode = OperationMode.LoadArb;
            PhysicsParameters.ActionMethod = ActionMethodEnum.VsgArbInformation;
            // The three waveform names start null. ToString writes each as an empty value, and
            // ParsePropertyFromString turns an empty value back into null, so they survive a text
            // round trip unchanged.
            PhysicsParameters.WaveformFilePath = null;
            PhysicsParameters.WaveformId = null;
            PhysicsParameters.WaveformReferenceName = null;
            // ToString writes an enum default as its member name, here "LoadNormalWaveform", and
            // Enum.Parse reads that name back to the same member.
            PhysicsParameters.LoadWaveformType = LoadArbEnum.LoadNormalWaveform;
            // Both power limits below start at the same value, 0.0. The setters store any pair as
            // given, with no ordering enforced between MinPower and MaxPower at this level.
            PhysicsParameters.LengthToLoad = 0.0;
            PhysicsParameters.StartOffset = 0.0;
            PhysicsParameters.MinPower = 0.0;
            PhysicsParameters.MaxPower = 0.0;
            // RampArbDuration, ArbPlayDuration and LeadTime all start at 0.1. Like every scalar
            // double here, they are written with the current culture, so 0.1 can appear as "0,1"
            // under a culture that uses a comma decimal mark.
            PhysicsParameters.RampArbDuration = 0.1;
            // 10e6 is 10,000,000, ten times the 1e6 used for the center frequencies.
            PhysicsParameters.RampArbSampleRate = 10e6;
            // The ARB level, scale and sample rate start at zero. The three sample arrays below
            // start as null rather than empty, so their text form is a bare "Name=" that reads
            // back as null.
            PhysicsParameters.ArbRmsValue = 0.0;
            PhysicsParameters.ArbScaleFactor = 0.0;
            PhysicsParameters.ArbSampleRate = 0.0;
            PhysicsParameters.ArbDoubles = null;
            PhysicsParameters.ArbFloats = null;
            PhysicsParameters.ArbShorts = null;
            PhysicsParameters.ArbRfBlankingMarker = SigGenMarker.None;
            // ArbMarkers also starts null. Of the array settings, only TriggerOutputs starts as an
            // empty array instead.
            PhysicsParameters.ArbMarkers = null;
            // ARB playback starts as ArbPlayType.PlayArb with an Immediate start event. Both are
            // enum members that round-trip through their names.
            PhysicsParameters.ArbPlayType = ArbPlayType.PlayArb;
            PhysicsParameters.ArbPlayDuration = 0.1;
            PhysicsParameters.ArbPlayStartEvent = ArbPlayStartEvent.Immediate;
            PhysicsParameters.LeadTime = 0.1;
            // 50e-2 is 0.5, so the duty cycle is held as a fraction, not a percentage.
            PhysicsParameters.DutyCycle = 50e-2;
            // One of two pulse-sequence flags. The other, GeneratePulseArbSequenceAlign10MHz, is
            // set to false near the end of the constructor, and the two are stored and written
            // separately.
            PhysicsParameters.GeneratePulseArbSequence = false;
            // VsgCenterFreq and VsaCenterFreq both start at 1e6, which is 1,000,000, while both
            // offset frequencies start at zero.
            PhysicsParameters.VsgCenterFreq = 1e6;
            PhysicsParameters.VsgOffsetFreq = 0.0;
            PhysicsParameters.SignalOutput = QUAVIRIXSourceRFIO.RFO_1;
            // OutputPower and OutputMaxLimit both start at 0.0, and the setters store each one as
            // given.
            PhysicsParameters.OutputPower = 0.0;
            // OutputEnable, StartPlaybackOn10MHzClock, ModulationEnable and ArbStateEnable all
            // start true, and ToString writes each as "True" or "False".
            PhysicsParameters.OutputEnable = true;
            PhysicsParameters.OutputMaxLimit = 0.0;
            PhysicsParameters.BasebandDelay = 0.0;
            PhysicsParameters.BasebandGainBalance = 0.0;
            PhysicsParameters.StartPlaybackOn10MHzClock = true;
            PhysicsParameters.ModulationEnable = true;
            PhysicsParameters.ArbStateEnable = true;
            // This setting and VsaWorkOptimization both start at WorkOptimization.Speed. They
            // share the same enum type, so both keys parse with the same Enum.Parse target.
            PhysicsParameters.VsgWorkOptimization = WorkOptimization.Speed;
            // This is an empty array, not null. ToString writes an empty array and null alike as
            // "TriggerOutputs=", and parsing that line sets null. A text round trip therefore
            // turns this default into null.
            PhysicsParameters.TriggerOutputs = new TriggerOutputInfo[0];
            // The VSG trigger starts on SoftwareOnly with a zero timeout and the WaitInfinite
            // timeout mode. The VSA trigger further down pairs the same zero timeout and
            // WaitInfinite mode with TriggerSource.Free.
            PhysicsParameters.VsgTriggerSource = CRFSTriggerSource.SoftwareOnly;
            PhysicsParameters.VsgTriggerDelay = 0.0;
            PhysicsParameters.VsgTriggerHoldoff = 0.0;
            PhysicsParameters.VsgTriggerTimeout = 0;
            PhysicsParameters.VsgTriggerTimeoutMode = TriggerTimeoutMode.WaitInfinite;
            // Both trigger levels start at 1.2. On both sides the slopes start Positive, the
            // terminations HighImpedance and the glitch masks zero.
            PhysicsParameters.VsgTriggerLevel = 1.2;
            PhysicsParameters.VsgTriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.VsgTriggerEnabled = true;
            PhysicsParameters.VsgTriggerTermination = TriggerTermination.HighImpedance;
            // The VSG trigger input starts in Pulse mode, paired with the 1e-6 pulse width set
            // next. The VSA trigger input starts in Level mode and has no pulse-width setting of
            // its own.
            PhysicsParameters.VsgTriggerInputMode = TriggerMode.Pulse;
            PhysicsParameters.VsgTriggerPulseWidth = 1e-6;//1us
            PhysicsParameters.VsgTriggerGlitchMaskHigh = 0.0;
            PhysicsParameters.VsgTriggerGlitchMaskLow = 0.0;
            // Playback defaults: the next trigger action is ARB, playback is CRFSPlaybackInfinite,
            // PlayCount is 1 and ArbRestart is on.
            PhysicsParameters.NextTriggerAction = CRFSNextTriggerAction.ARB;
            PhysicsParameters.PlaybackMode = CRFSPlaybackMode.CRFSPlaybackInfinite;
            PhysicsParameters.PlayCount = 1;
            PhysicsParameters.ArbRestart = true;
            // Both route-out destinations, this one for the VSG and TriggerRouteOutDestination for
            // the VSA, start at NONE.
            PhysicsParameters.VsgTriggerRouteOutDestination = TriggerRouteDestination.NONE;
            PhysicsParameters.VsaCenterFreq = 1e6;
            PhysicsParameters.VsaOffsetFreq = 0.0;
            PhysicsParameters.SignalInput = SignalInput.RFInputOutput1;
            // FrontEndSetup starts null, so ToString writes a bare "FrontEndSetup=" without
            // calling ToString on any object.
            PhysicsParameters.FrontEndSetup = null;
            PhysicsParameters.MeasurementActives = MeasurementActives.PowerServo;
            // Each acquisition setting gets its own AcquisitionInfo instance, so changing the
            // fields of one never shows up in another.
            PhysicsParameters.PowerServoAcquisitionInfo = new AcquisitionInfo();
            PhysicsParameters.ACPRAcquisitionInfo = new AcquisitionInfo();
            PhysicsParameters.HarmonicAcquisitionInfo = new AcquisitionInfo();
            PhysicsParameters.IQAcquisitionInfo = new AcquisitionInfo();
            PhysicsParameters.PowerAccumulationAcquisitionInfo = new AcquisitionInfo();
            PhysicsParameters.PowerSpectrumAcquisitionInfo = new AcquisitionInfo();
            // Seven AcquisitionInfo settings are created here. ToString writes each on its own
            // line, with the same escaping of '=', newline and ',' as FrontEndSetup.
            PhysicsParameters.HwFftAcquisitionInfo = new AcquisitionInfo();
            PhysicsParameters.VsaWorkOptimization = WorkOptimization.Speed;
            PhysicsParameters.RestartSourcePlayOnArm = true;
            // IFFilterAutoMode starts true and IFFilterType starts at IFFilter_160MHz. The two are
            // separate settings, and ToString writes both whatever the mode.
            PhysicsParameters.IFFilterAutoMode = true;
            PhysicsParameters.IFFilterType = IFFilterType.IFFilter_160MHz;
            // The VSA trigger block mirrors the VSG one above in delay, holdoff, timeout, level,
            // slope, enable, termination and glitch masks. It differs in using the TriggerSource
            // type and the Level input mode.
            PhysicsParameters.TriggerSource = TriggerSource.Free;
            PhysicsParameters.TriggerDelay = 0.0;
            PhysicsParameters.TriggerHoldoff = 0.0;
            PhysicsParameters.TriggerTimeout = 0;
            PhysicsParameters.TriggerTimeoutMode = TriggerTimeoutMode.WaitInfinite;
            PhysicsParameters.TriggerLevel = 1.2;
            PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.TriggerEnabled = true;
            PhysicsParameters.TriggerTermination = TriggerTermination.HighImpedance;
            PhysicsParameters.TriggerInputMode = TriggerMode.Level;
            PhysicsParameters.TriggerGlitchMaskHigh = 0.0;
            PhysicsParameters.TriggerGlitchMaskLow = 0.0;
            PhysicsParameters.TriggerRouteOutDestination = TriggerRouteDestination.NONE;
            // TriggerRouteInSource uses the same TriggerSource enum as TriggerSource and also
            // starts at Free.
            PhysicsParameters.TriggerRouteInSource = TriggerSource.Free;
            // PoutMargin starts at 0.05 and TargetPout at -10.0. The negative target is written
            // with the current culture's minus sign and read back by Double.Parse under the same
            // culture.
            PhysicsParameters.PoutMargin = 0.05;
            PhysicsParameters.TargetPout = -10.0;
            PhysicsParameters.PowerServoHeadRoom = 0.0;
            // AcprAvgNum and MaxHarmNum both start at 1. MaxHarmNum is a ushort, and the int
            // literal converts implicitly because the constant fits that range.
            PhysicsParameters.AcprAvgNum = 1;
            PhysicsParameters.UseChanPwrForRef = true;
            PhysicsParameters.MaxHarmNum = 1;
            // BasebandPowerMode starts at PowerServo, and UserDefinePower next to it starts at
            // 0.0.
            PhysicsParameters.BasebandPowerMode = BasebandPowerMode.PowerServo;
            PhysicsParameters.UserDefinePower = 0.0;
            // The integer literal -50 is stored as the double -50.0.
            PhysicsParameters.RFBlank = -50;
            // IM3OptimizationSwitch and NoiseFigurePath both start false.
            PhysicsParameters.IM3OptimizationSwitch = false;
            PhysicsParameters.NoiseFigurePath = false;
            // PacketLicenseActives starts at NONE and SlotIndex at 0. SlotIndex is a ushort, so
            // its text form is never negative and UInt16.Parse rejects a negative value.
            PhysicsParameters.PacketLicenseActives = PacketLicenseActives.NONE;
            PhysicsParameters.SlotIndex = 0;
            // DrectoryName, FileName and WaveformIdentifier start null like the other plain
            // strings, and they come back as null after a round trip through ToString and
            // ParsePropertyFromString.
            PhysicsParameters.DrectoryName = null;
            PhysicsParameters.FileName = null;
            PhysicsParameters.WaveformIdentifier = null;
            // The VSG peer-to-peer port starts as MasterConsumer and the VSA port further down as
            // MasterProducer. Both use PeerToPeerPortRoleEnum.
            PhysicsParameters.VsgPeerToPeerPortRole = PeerToPeerPortRoleEnum.MasterConsumer;
            PhysicsParameters.VsgPeerToPeerModulationType = VsgModulationType.VsgModulationTypeIQ32;
            // On both sides, space and length settings start at 1 and offsets, session IDs and
            // port indexes at 0. The short and long properties take these int literals through
            // implicit constant conversion.
            PhysicsParameters.VsgPeerToPeerSpace = 1;
            PhysicsParameters.VsgPeerToPeerOffset = 0;
            PhysicsParameters.VsgPeerToPeerVisaSessionID = 0;
            PhysicsParameters.VsgPeerSpace = 1;
            PhysicsParameters.VsgPeerOffset = 0;
            PhysicsParameters.VsgPeerLength = 1;
            // Both peer-to-peer timeouts start at -1. ToString writes "-1" and Int32.Parse reads
            // it back unchanged, so the negative default survives a round trip.
            PhysicsParameters.VsgPeerToPeerTimeout = -1;
            PhysicsParameters.VsgPeerToPeerReferenceName = null;
            // VsgPeerToPeerDataFormat starts as PeerToPeerDataFormatOpaque and
            // VsgPeerToPeerNumBytes as 1. The VSA side has no matching data-format or byte-count
            // setting.
            PhysicsParameters.VsgPeerToPeerDataFormat = PeerToPeerDataFormatEnum.PeerToPeerDataFormatOpaque;
            PhysicsParameters.VsgPeerToPeerNumBytes = 1;
            PhysicsParameters.VsgActivePeerToPeerPortIndex = 0;
            PhysicsParameters.VsgPeerToPeerLength = 1;
            PhysicsParameters.VsaPeerToPeerPortRole = PeerToPeerPortRoleEnum.MasterProducer;
            // The VSA capture ID, start sample and sample count all start at 0, and
            // ParsePropertyFromString reads each back with Int32.Parse.
            PhysicsParameters.VsaPeerToPeerCaptureID = 0;
            PhysicsParameters.VsaPeerToPeerStartSample = 0;
            PhysicsParameters.VsaPeerToPeerNumSamples = 0;
            PhysicsParameters.VsaPeerToPeerSpace = 1;
            PhysicsParameters.VsaPeerToPeerOffset = 0;
            PhysicsParameters.VsaPeerToPeerVisaSessionID = 0;
            PhysicsParameters.VsaPeerLength = 1;
            PhysicsParameters.VsaPeerToPeerTimeout = -1;
            PhysicsParameters.VsaActivePeerToPeerPortIndex = 0;
            PhysicsParameters.VsaPeerToPeerLength = 1;
            // UsbAction starts at GetDevNames, and both device-list strings start null.
            PhysicsParameters.UsbAction = UsbActionStatus.GetDevNames;
            PhysicsParameters.UsbConnecttDevs = null;
            PhysicsParameters.UsbDisConnectDevs = null;
            // MultiThreadEnable starts false.
            PhysicsParameters.MultiThreadEnable = false;
            PhysicsParameters.GeneratePulseArbSequenceAlign10MHz = false;
            // SetGetValueKey and SetValue both start null. Like the other plain strings, they are
            // written as a bare "Name=" and read back as null.
            PhysicsParameters.SetGetValueKey = null;
            PhysicsParameters.SetValue = null;
            // Created last, once the parameters and their Guid exist. The event accessors below
            // pass that same Guid to the algorithm.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }
        #endregion

        #region IPowerServoRequest Members

        /// <summary>
        /// These members only forward to PhysicsParameters. No range check, conversion or copy
        /// happens at this level, so a value is stored exactly as the caller gives it. Each
        /// property's text key in ToString and ParsePropertyFromString is its own name.
        /// </summary>
        public OperationMode OperationMode
        {
            // OperationMode is the first key ToString writes and the first name
            // ParsePropertyFromString tests.
            get { return PhysicsParameters.OperationMode; }
            set { PhysicsParameters.OperationMode = value; }
        }

        public ActionMethodEnum ActionMethod
        {
            get { return PhysicsParameters.ActionMethod; }
            set { PhysicsParameters.ActionMethod = value; }
        }

        public string WaveformFilePath
        {
            get { return PhysicsParameters.WaveformFilePath; }
            set { PhysicsParameters.WaveformFilePath = value; }
        }

        public string WaveformId
        {
            get { return PhysicsParameters.WaveformId; }
            set { PhysicsParameters.WaveformId = value; }
        }

        public string WaveformReferenceName
        {
            get { return PhysicsParameters.WaveformReferenceName; }
            set { PhysicsParameters.WaveformReferenceName = value; }
        }

        public LoadArbEnum LoadWaveformType
        {
            get { return PhysicsParameters.LoadWaveformType; }
            set { PhysicsParameters.LoadWaveformType = value; }
        }

        /// <summary>
        /// LengthToLoad and StartOffset are doubles, written with the current culture and read with
        /// Double.Parse under the same culture.
        /// </summary>
        public double LengthToLoad
        {
            get { return PhysicsParameters.LengthToLoad; }
            set { PhysicsParameters.LengthToLoad = value; }
        }

        public double StartOffset
        {
            get { return PhysicsParameters.StartOffset; }
            set { PhysicsParameters.StartOffset = value; }
        }

        public double MinPower
        {
            get { return PhysicsParameters.MinPower; }
            set { PhysicsParameters.MinPower = value; }
        }

        public double MaxPower
        {
            get { return PhysicsParameters.MaxPower; }
            set { PhysicsParameters.MaxPower = value; }
        }

        public double RampArbDuration
        {
            get { return PhysicsParameters.RampArbDuration; }
            set { PhysicsParameters.RampArbDuration = value; }
        }

        /// <summary>
        /// The default 10e6 is written by the default double format as "10000000", in plain digits
        /// rather than exponent form.
        /// </summary>
        public double RampArbSampleRate
        {
            get { return PhysicsParameters.RampArbSampleRate; }
            set { PhysicsParameters.RampArbSampleRate = value; }
        }

        public double ArbRmsValue
        {
            get { return PhysicsParameters.ArbRmsValue; }
            set { PhysicsParameters.ArbRmsValue = value; }
        }

        public double ArbScaleFactor
        {
            get { return PhysicsParameters.ArbScaleFactor; }
            set { PhysicsParameters.ArbScaleFactor = value; }
        }

        public double ArbSampleRate
        {
            get { return PhysicsParameters.ArbSampleRate; }
            set { PhysicsParameters.ArbSampleRate = value; }
        }

        /// <summary>
        /// Unlike the scalar doubles, the elements of this array are written and parsed with the
        /// invariant culture, so a saved array reads back the same under any current culture.
        /// </summary>
        public double[] ArbDoubles
        {
            get { return PhysicsParameters.ArbDoubles; }
            set { PhysicsParameters.ArbDoubles = value; }
        }

        /// <summary>
        /// Same element rules as ArbDoubles. Each float is formatted as a float under the invariant
        /// culture, not widened to double first.
        /// </summary>
        public float[] ArbFloats
        {
            get { return PhysicsParameters.ArbFloats; }
            set { PhysicsParameters.ArbFloats = value; }
        }

        /// <summary>
        /// Elements are written and parsed under the current culture, not the invariant one used
        /// for ArbDoubles and ArbFloats. Integers carry no decimal mark, so the ',' separator
        /// cannot collide with one.
        /// </summary>
        public short[] ArbShorts
        {
            get { return PhysicsParameters.ArbShorts; }
            set { PhysicsParameters.ArbShorts = value; }
        }

        public SigGenMarker ArbRfBlankingMarker
        {
            get { return PhysicsParameters.ArbRfBlankingMarker; }
            set { PhysicsParameters.ArbRfBlankingMarker = value; }
        }

        /// <summary>
        /// Elements are bytes. They are written as decimal numbers from 0 to 255 and read back with
        /// byte.Parse.
        /// </summary>
        public byte[] ArbMarkers
        {
            get { return PhysicsParameters.ArbMarkers; }
            set { PhysicsParameters.ArbMarkers = value; }
        }

        public ArbPlayType ArbPlayType
        {
            get { return PhysicsParameters.ArbPlayType; }
            set { PhysicsParameters.ArbPlayType = value; }
        }

        public double ArbPlayDuration
        {
            get { return PhysicsParameters.ArbPlayDuration; }
            set { PhysicsParameters.ArbPlayDuration = value; }
        }

        public ArbPlayStartEvent ArbPlayStartEvent
        {
            get { return PhysicsParameters.ArbPlayStartEvent; }
            set { PhysicsParameters.ArbPlayStartEvent = value; }
        }

        public double LeadTime
        {
            get { return PhysicsParameters.LeadTime; }
            set { PhysicsParameters.LeadTime = value; }
        }

        public double DutyCycle
        {
            get { return PhysicsParameters.DutyCycle; }
            set { PhysicsParameters.DutyCycle = value; }
        }

        public bool GeneratePulseArbSequence
        {
            get { return PhysicsParameters.GeneratePulseArbSequence; }
            set { PhysicsParameters.GeneratePulseArbSequence = value; }
        }

        public double VsgCenterFreq
        {
            get { return PhysicsParameters.VsgCenterFreq; }
            set { PhysicsParameters.VsgCenterFreq = value; }
        }

        public double VsgOffsetFreq
        {
            get { return PhysicsParameters.VsgOffsetFreq; }
            set { PhysicsParameters.VsgOffsetFreq = value; }
        }

        public QUAVIRIXSourceRFIO SignalOutput
        {
            get { return PhysicsParameters.SignalOutput; }
            set { PhysicsParameters.SignalOutput = value; }
        }

        public double OutputPower
        {
            get { return PhysicsParameters.OutputPower; }
            set { PhysicsParameters.OutputPower = value; }
        }

        public bool OutputEnable
        {
            get { return PhysicsParameters.OutputEnable; }
            set { PhysicsParameters.OutputEnable = value; }
        }

        public double OutputMaxLimit
        {
            get { return PhysicsParameters.OutputMaxLimit; }
            set { PhysicsParameters.OutputMaxLimit = value; }
        }

        public double BasebandDelay
        {
            get { return PhysicsParameters.BasebandDelay; }
            set { PhysicsParameters.BasebandDelay = value; }
        }

        public double BasebandGainBalance
        {
            get { return PhysicsParameters.BasebandGainBalance; }
            set { PhysicsParameters.BasebandGainBalance = value; }
        }

        public bool StartPlaybackOn10MHzClock
        {
            get { return PhysicsParameters.StartPlaybackOn10MHzClock; }
            set { PhysicsParameters.StartPlaybackOn10MHzClock = value; }
        }

        public bool ModulationEnable
        {
            get { return PhysicsParameters.ModulationEnable; }
            set { PhysicsParameters.ModulationEnable = value; }
        }

        public bool ArbStateEnable
        {
            get { return PhysicsParameters.ArbStateEnable; }
            set { PhysicsParameters.ArbStateEnable = value; }
        }      

        public WorkOptimization VsgWorkOptimization
        {
            get { return PhysicsParameters.VsgWorkOptimization; }
            set { PhysicsParameters.VsgWorkOptimization = value; }
        }

        /// <summary>
        /// ParsePropertyFromString first sets this array through the setter when needed, then
        /// writes each element through the getter.
        /// </summary>
        public TriggerOutputInfo[] TriggerOutputs
        {
            get { return PhysicsParameters.TriggerOutputs; }
            set { PhysicsParameters.TriggerOutputs = value; }
        }

        public CRFSTriggerSource VsgTriggerSource
        {
            get { return PhysicsParameters.VsgTriggerSource; }
            set { PhysicsParameters.VsgTriggerSource = value; }
        }

        public double VsgTriggerDelay
        {
            get { return PhysicsParameters.VsgTriggerDelay; }
            set { PhysicsParameters.VsgTriggerDelay = value; }
        }

        public double VsgTriggerHoldoff
        {
            get { return PhysicsParameters.VsgTriggerHoldoff; }
            set { PhysicsParameters.VsgTriggerHoldoff = value; }
        }

        /// <summary>
        /// An int, so its text form goes through Int32.Parse, and a value with a decimal point
        /// cannot be read back.
        /// </summary>
        public int VsgTriggerTimeout
        {
            get { return PhysicsParameters.VsgTriggerTimeout; }
            set { PhysicsParameters.VsgTriggerTimeout = value; }
        }

        public TriggerTimeoutMode VsgTriggerTimeoutMode
        {
            get { return PhysicsParameters.VsgTriggerTimeoutMode; }
            set { PhysicsParameters.VsgTriggerTimeoutMode = value; }
        }

        public double VsgTriggerLevel
        {
            get { return PhysicsParameters.VsgTriggerLevel; }
            set { PhysicsParameters.VsgTriggerLevel = value; }
        }

        public TriggerSlope VsgTriggerSlope
        {
            get { return PhysicsParameters.VsgTriggerSlope; }
            set { PhysicsParameters.VsgTriggerSlope = value; }
        }

        public bool VsgTriggerEnabled
        {
            get { return PhysicsParameters.VsgTriggerEnabled; }
            set { PhysicsParameters.VsgTriggerEnabled = value; }
        }

        public TriggerTermination VsgTriggerTermination
        {
            get { return PhysicsParameters.VsgTriggerTermination; }
            set { PhysicsParameters.VsgTriggerTermination = value; }
        }

        public TriggerMode VsgTriggerInputMode
        {
            get { return PhysicsParameters.VsgTriggerInputMode; }
            set { PhysicsParameters.VsgTriggerInputMode = value; }
        }

        public double VsgTriggerPulseWidth
        {
            get { return PhysicsParameters.VsgTriggerPulseWidth; }
            set { PhysicsParameters.VsgTriggerPulseWidth = value; }
        }

        public double VsgTriggerGlitchMaskHigh
        {
            get { return PhysicsParameters.VsgTriggerGlitchMaskHigh; }
            set { PhysicsParameters.VsgTriggerGlitchMaskHigh = value; }
        }

        public double VsgTriggerGlitchMaskLow
        {
            get { return PhysicsParameters.VsgTriggerGlitchMaskLow; }
            set { PhysicsParameters.VsgTriggerGlitchMaskLow = value; }
        }

        public CRFSNextTriggerAction NextTriggerAction
        {
            get { return PhysicsParameters.NextTriggerAction; }
            set { PhysicsParameters.NextTriggerAction = value; }
        }

        public CRFSPlaybackMode PlaybackMode
        {
            get { return PhysicsParameters.PlaybackMode; }
            set { PhysicsParameters.PlaybackMode = value; }
        }

        public int PlayCount
        {
            get { return PhysicsParameters.PlayCount; }
            set { PhysicsParameters.PlayCount = value; }
        }

        public bool ArbRestart
        {
            get { return PhysicsParameters.ArbRestart; }
            set { PhysicsParameters.ArbRestart = value; }
        }

        public TriggerRouteDestination VsgTriggerRouteOutDestination
        {
            get { return PhysicsParameters.VsgTriggerRouteOutDestination; }
            set { PhysicsParameters.VsgTriggerRouteOutDestination = value; }
        }

        public double VsaCenterFreq
        {
            get { return PhysicsParameters.VsaCenterFreq; }
            set { PhysicsParameters.VsaCenterFreq = value; }
        }

        public double VsaOffsetFreq
        {
            get { return PhysicsParameters.VsaOffsetFreq; }
            set { PhysicsParameters.VsaOffsetFreq = value; }
        }

        public SignalInput SignalInput
        {
            get { return PhysicsParameters.SignalInput; }
            set { PhysicsParameters.SignalInput = value; }
        }
        /// <summary>
        /// CategoryAttribute groups this property under "Front End Ranging" in a PropertyGrid. It
        /// is the only member here that carries a category.
        /// </summary>
        [System.ComponentModel.CategoryAttribute("Front End Ranging")]
        public IFrontEndSetup FrontEndSetup
        {
            get { return PhysicsParameters.FrontEndSetup; }
            set { PhysicsParameters.FrontEndSetup = value; }
        }

        public MeasurementActives MeasurementActives
        {
            get { return PhysicsParameters.MeasurementActives; }
            set { PhysicsParameters.MeasurementActives = value; }
        }

        /// <summary>
        /// Holds an object reference. Assigning through the setter, as ParsePropertyFromString
        /// does, replaces the instance the constructor made rather than updating its fields.
        /// </summary>
        public AcquisitionInfo PowerServoAcquisitionInfo
        {
            get { return PhysicsParameters.PowerServoAcquisitionInfo; }
            set { PhysicsParameters.PowerServoAcquisitionInfo = value; }
        }

        public AcquisitionInfo ACPRAcquisitionInfo
        {
            get { return PhysicsParameters.ACPRAcquisitionInfo; }
            set { PhysicsParameters.ACPRAcquisitionInfo = value; }
        }

        public AcquisitionInfo HarmonicAcquisitionInfo
        {
            get { return PhysicsParameters.HarmonicAcquisitionInfo; }
            set { PhysicsParameters.HarmonicAcquisitionInfo = value; }
        }

        public AcquisitionInfo IQAcquisitionInfo
        {
            get { return PhysicsParameters.IQAcquisitionInfo; }
            set { PhysicsParameters.IQAcquisitionInfo = value; }
        }

        public AcquisitionInfo PowerAccumulationAcquisitionInfo
        {
            get { return PhysicsParameters.PowerAccumulationAcquisitionInfo; }
            set { PhysicsParameters.PowerAccumulationAcquisitionInfo = value; }
        }

        public AcquisitionInfo PowerSpectrumAcquisitionInfo
        {
            get { return PhysicsParameters.PowerSpectrumAcquisitionInfo; }
            set { PhysicsParameters.PowerSpectrumAcquisitionInfo = value; }
        }

        public AcquisitionInfo HwFftAcquisitionInfo
        {
            get { return PhysicsParameters.HwFftAcquisitionInfo; }
            set { PhysicsParameters.HwFftAcquisitionInfo = value; }
        }

        public WorkOptimization VsaWorkOptimization
        {
            get { return PhysicsParameters.VsaWorkOptimization; }
            set { PhysicsParameters.VsaWorkOptimization = value; }
        }

        public bool RestartSourcePlayOnArm
        {
            get { return PhysicsParameters.RestartSourcePlayOnArm; }
            set { PhysicsParameters.RestartSourcePlayOnArm = value; }
        }

        public bool IFFilterAutoMode
        {
            get { return PhysicsParameters.IFFilterAutoMode; }
            set { PhysicsParameters.IFFilterAutoMode = value; }
        }

        public IFFilterType IFFilterType
        {
            get { return PhysicsParameters.IFFilterType; }
            set { PhysicsParameters.IFFilterType = value; }
        }

        public TriggerSource TriggerSource
        {
            get { return PhysicsParameters.TriggerSource; }
            set { PhysicsParameters.TriggerSource = value; }
        }

        public double TriggerDelay
        {
            get { return PhysicsParameters.TriggerDelay; }
            set { PhysicsParameters.TriggerDelay = value; }
        }

        public double TriggerHoldoff
        {
            get { return PhysicsParameters.TriggerHoldoff; }
            set { PhysicsParameters.TriggerHoldoff = value; }
        }

        public int TriggerTimeout
        {
            get { return PhysicsParameters.TriggerTimeout; }
            set { PhysicsParameters.TriggerTimeout = value; }
        }

        public TriggerTimeoutMode TriggerTimeoutMode
        {
            get { return PhysicsParameters.TriggerTimeoutMode; }
            set { PhysicsParameters.TriggerTimeoutMode = value; }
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

        public bool TriggerEnabled
        {
            get { return PhysicsParameters.TriggerEnabled; }
            set { PhysicsParameters.TriggerEnabled = value; }
        }

        public TriggerTermination TriggerTermination
        {
            get { return PhysicsParameters.TriggerTermination; }
            set { PhysicsParameters.TriggerTermination = value; }
        }

        public TriggerMode TriggerInputMode
        {
            get { return PhysicsParameters.TriggerInputMode; }
            set { PhysicsParameters.TriggerInputMode = value; }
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

        public TriggerRouteDestination TriggerRouteOutDestination
        {
            get { return PhysicsParameters.TriggerRouteOutDestination; }
            set { PhysicsParameters.TriggerRouteOutDestination = value; }
        }

        public TriggerSource TriggerRouteInSource
        {
            get { return PhysicsParameters.TriggerRouteInSource; }
            set { PhysicsParameters.TriggerRouteInSource = value; }
        }

        public double PoutMargin
        {
            get { return PhysicsParameters.PoutMargin; }
            set { PhysicsParameters.PoutMargin = value; }
        }

        public double TargetPout
        {
            get { return PhysicsParameters.TargetPout; }
            set { PhysicsParameters.TargetPout = value; }
        }

        public double PowerServoHeadRoom
        {
            get { return PhysicsParameters.PowerServoHeadRoom; }
            set { PhysicsParameters.PowerServoHeadRoom = value; }
        }

        public int AcprAvgNum
        {
            get { return PhysicsParameters.AcprAvgNum; }
            set { PhysicsParameters.AcprAvgNum = value; }
        }

        public bool UseChanPwrForRef
        {
            get { return PhysicsParameters.UseChanPwrForRef; }
            set { PhysicsParameters.UseChanPwrForRef = value; }
        }

        public ushort MaxHarmNum
        {
            get { return PhysicsParameters.MaxHarmNum; }
            set { PhysicsParameters.MaxHarmNum = value; }
        }

        public BasebandPowerMode BasebandPowerMode
        {
            get { return PhysicsParameters.BasebandPowerMode; }
            set { PhysicsParameters.BasebandPowerMode = value; }
        }

        public double UserDefinePower
        {
            get { return PhysicsParameters.UserDefinePower; }
            set { PhysicsParameters.UserDefinePower = value; }
        }

        /// <summary>
        /// A double, although the constructor sets it from the integer literal -50. ToString writes
        /// "-50" because the default double format drops a zero fraction.
        /// </summary>
        public double RFBlank
        {
            get { return PhysicsParameters.RFBlank; }
            set { PhysicsParameters.RFBlank = value; }
        }

        public bool IM3OptimizationSwitch
        {
            get { return PhysicsParameters.IM3OptimizationSwitch; }
            set { PhysicsParameters.IM3OptimizationSwitch = value; }
        }

        public bool NoiseFigurePath
        {
            get { return PhysicsParameters.NoiseFigurePath; }
            set { PhysicsParameters.NoiseFigurePath = value; }
        }

        public PacketLicenseActives PacketLicenseActives
        {
            get { return PhysicsParameters.PacketLicenseActives; }
            set { PhysicsParameters.PacketLicenseActives = value; }
        }

        public ushort SlotIndex
        {
            get { return PhysicsParameters.SlotIndex; }
            set { PhysicsParameters.SlotIndex = value; }
        }

        public string DrectoryName
        {
            get { return PhysicsParameters.DrectoryName; }
            set { PhysicsParameters.DrectoryName = value; }
        }

        public string FileName
        {
            get { return PhysicsParameters.FileName; }
            set { PhysicsParameters.FileName = value; }
        }

        public string WaveformIdentifier
        {
            get { return PhysicsParameters.WaveformIdentifier; }
            set { PhysicsParameters.WaveformIdentifier = value; }
        }

        public PeerToPeerPortRoleEnum VsgPeerToPeerPortRole
        {
            get { return PhysicsParameters.VsgPeerToPeerPortRole; }
            set { PhysicsParameters.VsgPeerToPeerPortRole = value; }
        }

        public VsgModulationType VsgPeerToPeerModulationType
        {
            get { return PhysicsParameters.VsgPeerToPeerModulationType; }
            set { PhysicsParameters.VsgPeerToPeerModulationType = value; }
        }

        public short VsgPeerToPeerSpace
        {
            get { return PhysicsParameters.VsgPeerToPeerSpace; }
            set { PhysicsParameters.VsgPeerToPeerSpace = value; }
        }

        public long VsgPeerToPeerOffset
        {
            get { return PhysicsParameters.VsgPeerToPeerOffset; }
            set { PhysicsParameters.VsgPeerToPeerOffset = value; }
        }

        public int VsgPeerToPeerVisaSessionID
        {
            get { return PhysicsParameters.VsgPeerToPeerVisaSessionID; }
            set { PhysicsParameters.VsgPeerToPeerVisaSessionID = value; }
        }

        public short VsgPeerSpace
        {
            get { return PhysicsParameters.VsgPeerSpace; }
            set { PhysicsParameters.VsgPeerSpace = value; }
        }

        public long VsgPeerOffset
        {
            get { return PhysicsParameters.VsgPeerOffset; }
            set { PhysicsParameters.VsgPeerOffset = value; }
        }

        public long VsgPeerLength
        {
            get { return PhysicsParameters.VsgPeerLength; }
            set { PhysicsParameters.VsgPeerLength = value; }
        }

        public int VsgPeerToPeerTimeout
        {
            get { return PhysicsParameters.VsgPeerToPeerTimeout; }
            set { PhysicsParameters.VsgPeerToPeerTimeout = value; }
        }

        public string VsgPeerToPeerReferenceName
        {
            get { return PhysicsParameters.VsgPeerToPeerReferenceName; }
            set { PhysicsParameters.VsgPeerToPeerReferenceName = value; }
        }

        public PeerToPeerDataFormatEnum VsgPeerToPeerDataFormat
        {
            get { return PhysicsParameters.VsgPeerToPeerDataFormat; }
            set { PhysicsParameters.VsgPeerToPeerDataFormat = value; }
        }

        public long VsgPeerToPeerNumBytes
        {
            get { return PhysicsParameters.VsgPeerToPeerNumBytes; }
            set { PhysicsParameters.VsgPeerToPeerNumBytes = value; }
        }

        public int VsgActivePeerToPeerPortIndex
        {
            get { return PhysicsParameters.VsgActivePeerToPeerPortIndex; }
            set { PhysicsParameters.VsgActivePeerToPeerPortIndex = value; }
        }

        public long VsgPeerToPeerLength
        {
            get { return PhysicsParameters.VsgPeerToPeerLength; }
            set { PhysicsParameters.VsgPeerToPeerLength = value; }
        }

        public PeerToPeerPortRoleEnum VsaPeerToPeerPortRole
        {
            get { return PhysicsParameters.VsaPeerToPeerPortRole; }
            set { PhysicsParameters.VsaPeerToPeerPortRole = value; }
        }

        public int VsaPeerToPeerCaptureID
        {
            get { return PhysicsParameters.VsaPeerToPeerCaptureID; }
            set { PhysicsParameters.VsaPeerToPeerCaptureID = value; }
        }

        public int VsaPeerToPeerStartSample
        {
            get { return PhysicsParameters.VsaPeerToPeerStartSample; }
            set { PhysicsParameters.VsaPeerToPeerStartSample = value; }
        }

        public int VsaPeerToPeerNumSamples
        {
            get { return PhysicsParameters.VsaPeerToPeerNumSamples; }
            set { PhysicsParameters.VsaPeerToPeerNumSamples = value; }
        }

        public short VsaPeerToPeerSpace
        {
            get { return PhysicsParameters.VsaPeerToPeerSpace; }
            set { PhysicsParameters.VsaPeerToPeerSpace = value; }
        }

        public long VsaPeerToPeerOffset
        {
            get { return PhysicsParameters.VsaPeerToPeerOffset; }
            set { PhysicsParameters.VsaPeerToPeerOffset = value; }
        }

        public int VsaPeerToPeerVisaSessionID
        {
            get { return PhysicsParameters.VsaPeerToPeerVisaSessionID; }
            set { PhysicsParameters.VsaPeerToPeerVisaSessionID = value; }
        }

        public long VsaPeerLength
        {
            get { return PhysicsParameters.VsaPeerLength; }
            set { PhysicsParameters.VsaPeerLength = value; }
        }

        public int VsaPeerToPeerTimeout
        {
            get { return PhysicsParameters.VsaPeerToPeerTimeout; }
            set { PhysicsParameters.VsaPeerToPeerTimeout = value; }
        }

        public int VsaActivePeerToPeerPortIndex
        {
            get { return PhysicsParameters.VsaActivePeerToPeerPortIndex; }
            set { PhysicsParameters.VsaActivePeerToPeerPortIndex = value; }
        }

        public long VsaPeerToPeerLength
        {
            get { return PhysicsParameters.VsaPeerToPeerLength; }
            set { PhysicsParameters.VsaPeerToPeerLength = value; }
        }

        public UsbActionStatus UsbAction
        {
            get { return PhysicsParameters.UsbAction; }
            set { PhysicsParameters.UsbAction = value; }
        }

        /// <summary>
        /// A plain string stored as given. A ',' or '=' inside it is written unchanged, and on
        /// reading, only the array keys are split on ','.
        /// </summary>
        public string UsbConnecttDevs
        {
            get { return PhysicsParameters.UsbConnecttDevs; }
            set { PhysicsParameters.UsbConnecttDevs = value; }
        }

        public string UsbDisConnectDevs
        {
            get { return PhysicsParameters.UsbDisConnectDevs; }
            set { PhysicsParameters.UsbDisConnectDevs = value; }
        }

        public bool MultiThreadEnable
        {
            get { return PhysicsParameters.MultiThreadEnable; }
            set { PhysicsParameters.MultiThreadEnable = value; }
        }

        public bool GeneratePulseArbSequenceAlign10MHz
        {
            get { return PhysicsParameters.GeneratePulseArbSequenceAlign10MHz; }
            set { PhysicsParameters.GeneratePulseArbSequenceAlign10MHz = value; }
        }

        /// <summary>
        /// SetGetValueKey and SetValue are two independent strings; nothing in this class pairs or
        /// checks them against each other.
        /// </summary>
        public string SetGetValueKey
        {
            get { return PhysicsParameters.SetGetValueKey; }
            set { PhysicsParameters.SetGetValueKey = value; }
        }

        public string SetValue
        {
            get { return PhysicsParameters.SetValue; }
            set { PhysicsParameters.SetValue = value; }
        }

        #endregion

        #region IPowerServoEvents Implementation

        /// <summary>
        /// Event is raised when the parameter-based operation is complete.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            // Handlers are not stored on the request. Each one goes to the algorithm together with
            // PhysicsParameters.Guid, which ties it to this request's parameters. If the algorithm
            // does not implement IPowerServoEventsAlgorithm, add and remove do nothing and the
            // handler is never called.
            add
            {
                // Enter sits outside the try, so the finally calls Exit only once the lock is
                // actually held. Calling Exit without holding the lock would throw
                // SynchronizationLockException.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // Without this test, the 'as' cast would give null for an algorithm lacking
                    // the interface, and the call would throw NullReferenceException.
                    if (m_algorithm is IPowerServoEventsAlgorithm)
                        (m_algorithm as IPowerServoEventsAlgorithm).AddCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    // Runs even when the algorithm's add call throws, so a failing subscription
                    // never leaves m_eventLock held and cannot block later add or remove calls on
                    // any of the four events.
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            // Removal passes the same Guid that add used, so a handler should be removed through
            // the same request it was added on.
            remove
            {
                // Takes the same lock as add, so a remove cannot interleave with an add on any
                // event of this request.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // The Guid is read again at removal time, not remembered from add. The removal
                    // therefore matches only if PhysicsParameters still returns the same Guid it
                    // did when the handler was added.
                    if (m_algorithm is IPowerServoEventsAlgorithm)
                        (m_algorithm as IPowerServoEventsAlgorithm).RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Forwards to the algorithm the same way Complete does. When the algorithm lacks
        /// IPowerServoEventsAlgorithm, subscribing here does nothing.
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            // The lock is held across the algorithm's call, so a slow
            // AddWaitForTriggerEventHandler holds up subscription changes to all four events on
            // this request.
            add
            {
                // Monitor locks are reentrant. If the algorithm's call subscribes to another event
                // of this same request on the same thread, it re-enters the lock instead of
                // deadlocking.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    if (m_algorithm is IPowerServoEventsAlgorithm)
                        (m_algorithm as IPowerServoEventsAlgorithm).AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            // A handler that was never added is still passed to the algorithm; what happens then
            // is decided by RemoveWaitForTriggerEventHandler.
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    if (m_algorithm is IPowerServoEventsAlgorithm)
                        (m_algorithm as IPowerServoEventsAlgorithm).RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Forwards to the algorithm the same way Complete does, keyed by this request's parameters
        /// Guid.
        /// </summary>
        public event System.EventHandler Triggered
        {
            // Uses the plain System.EventHandler type, while the other three events have their own
            // delegate types.
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    if (m_algorithm is IPowerServoEventsAlgorithm)
                        (m_algorithm as IPowerServoEventsAlgorithm).AddTriggeredEventHandler(value, PhysicsParameters.Guid);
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
                    if (m_algorithm is IPowerServoEventsAlgorithm)
                        (m_algorithm as IPowerServoEventsAlgorithm).RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// Forwards to the algorithm the same way Complete does, keyed by this request's parameters
        /// Guid.
        /// </summary>
        public event WaitingToArmTriggerEventHandler WaitingToArmTrigger
        {
            // Same lock and forwarding as the other events. Without IPowerServoEventsAlgorithm on
            // the algorithm, a subscription here is dropped.
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    if (m_algorithm is IPowerServoEventsAlgorithm)
                        (m_algorithm as IPowerServoEventsAlgorithm).AddWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    if (m_algorithm is IPowerServoEventsAlgorithm)
                        (m_algorithm as IPowerServoEventsAlgorithm).RemoveWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        #endregion

        /// <summary>
        /// Writes one "Name=value" line per setting, each ended by AppendLine. Null strings, arrays
        /// and objects write the name with nothing after the '=', and ParsePropertyFromString reads
        /// that back as null. Numbers are formatted with the current culture and the parser also
        /// reads with the current culture. Saved text must therefore be read back under the same
        /// number format it was written with.
        /// </summary>
        public override string ToString()
        {
            // Lines are appended in the order the properties are declared. ParsePropertyFromString
            // takes one key per call, so it does not rely on that order.
            System.Text.StringBuilder strbld = new System.Text.StringBuilder();

            // Enum values are written by member name, the form Enum.Parse reads back. A value with
            // no named member is written as its number, which Enum.Parse also accepts.
            strbld.AppendLine("OperationMode=" + OperationMode.ToString());
            strbld.AppendLine("ActionMethod=" + ActionMethod.ToString());
            // The explicit null branch is needed because calling ToString on a null string throws
            // NullReferenceException.
            if (WaveformFilePath != null)
            {
                // The line holds the path exactly as stored, with no escaping of '=' or line
                // breaks, so a path containing a line break runs onto the next line of the text.
                strbld.AppendLine("WaveformFilePath=" + WaveformFilePath.ToString());
            }
            else
            {
                strbld.AppendLine("WaveformFilePath=");
            }
            if (WaveformId != null)
            {
                strbld.AppendLine("WaveformId=" + WaveformId.ToString());
            }
            else
            {
                strbld.AppendLine("WaveformId=");
            }
            if (WaveformReferenceName != null)
            {
                strbld.AppendLine("WaveformReferenceName=" + WaveformReferenceName.ToString());
            }
            else
            {
                strbld.AppendLine("WaveformReferenceName=");
            }
            strbld.AppendLine("LoadWaveformType=" + LoadWaveformType.ToString());
            // For example, 0.1 is written "0.1" under an English-style culture and "0,1" under one
            // with a comma decimal mark. Double.Parse under the first culture reads "0,1" as 1,
            // because it accepts ',' as a group separator.
            strbld.AppendLine("LengthToLoad=" + LengthToLoad.ToString());
            strbld.AppendLine("StartOffset=" + StartOffset.ToString());
            strbld.AppendLine("MinPower=" + MinPower.ToString());
            strbld.AppendLine("MaxPower=" + MaxPower.ToString());
            strbld.AppendLine("RampArbDuration=" + RampArbDuration.ToString());
            strbld.AppendLine("RampArbSampleRate=" + RampArbSampleRate.ToString());
            strbld.AppendLine("ArbRmsValue=" + ArbRmsValue.ToString());
            strbld.AppendLine("ArbScaleFactor=" + ArbScaleFactor.ToString());
            strbld.AppendLine("ArbSampleRate=" + ArbSampleRate.ToString());
            // Array elements use the invariant culture and are joined with ',' with no trailing
            // comma. For example {1.5, 2, 3} is written "ArbDoubles=1.5,2,3". An
            // empty array writes "ArbDoubles=", the same as null, so it reads back as null.
            if (ArbDoubles != null)
            {
                // The name and '=' are appended once before the loop, with Append rather than
                // AppendLine, so the elements follow on the same line.
                strbld.Append("ArbDoubles=");
                for (int i = 0; i < ArbDoubles.Length; ++i)
                {
                    // The invariant culture keeps '.' as the decimal mark and adds no group
                    // separators, so no element text contains the ',' that separates elements. The
                    // parse side splits on ',' and reads each item under the same culture.
                    strbld.Append((i > 0 ? "," : "") + ArbDoubles[i].ToString(System.Globalization.CultureInfo.InvariantCulture)); 
                }
                // Ends the line only after every element has been appended on it.
                strbld.AppendLine("");
            }
            else
            {
                strbld.AppendLine("ArbDoubles=");
            }
            if (ArbFloats != null)
            {
                // Same layout as ArbDoubles, with each float formatted under the invariant
                // culture.
                strbld.Append("ArbFloats=");
                for (int i = 0; i < ArbFloats.Length; ++i)
                {
                    strbld.Append((i > 0 ? "," : "") + ArbFloats[i].ToString(System.Globalization.CultureInfo.InvariantCulture)); 
                }
                strbld.AppendLine("");
            }
            else
            {
                strbld.AppendLine("ArbFloats=");
            }
            if (ArbShorts != null)
            {
                strbld.Append("ArbShorts=");
                for (int i = 0; i < ArbShorts.Length; ++i)
                {
                    // With no culture argument, the shorts use the current culture, and
                    // short.Parse on reading does the same. For example, {-5, 7} is written
                    // "ArbShorts=-5,7".
                    strbld.Append((i > 0 ? "," : "") + ArbShorts[i].ToString()); 
                }
                strbld.AppendLine("");
            }
            else
            {
                strbld.AppendLine("ArbShorts=");
            }
            strbld.AppendLine("ArbRfBlankingMarker=" + ArbRfBlankingMarker.ToString());
            if (ArbMarkers != null)
            {
                strbld.Append("ArbMarkers=");
                for (int i = 0; i < ArbMarkers.Length; ++i)
                {
                    // Each byte is written as a decimal number, so {0, 1, 255} becomes
                    // "ArbMarkers=0,1,255".
                    strbld.Append((i > 0 ? "," : "") + ArbMarkers[i].ToString()); 
                }
                strbld.AppendLine("");
            }
            else
            {
                strbld.AppendLine("ArbMarkers=");
            }
            strbld.AppendLine("ArbPlayType=" + ArbPlayType.ToString());
            strbld.AppendLine("ArbPlayDuration=" + ArbPlayDuration.ToString());
            strbld.AppendLine("ArbPlayStartEvent=" + ArbPlayStartEvent.ToString());
            strbld.AppendLine("LeadTime=" + LeadTime.ToString());
            strbld.AppendLine("DutyCycle=" + DutyCycle.ToString());
            // Booleans are written as "True" or "False", which Boolean.Parse reads back.
            strbld.AppendLine("GeneratePulseArbSequence=" + GeneratePulseArbSequence.ToString());
            strbld.AppendLine("VsgCenterFreq=" + VsgCenterFreq.ToString());
            strbld.AppendLine("VsgOffsetFreq=" + VsgOffsetFreq.ToString());
            strbld.AppendLine("SignalOutput=" + SignalOutput.ToString());
            strbld.AppendLine("OutputPower=" + OutputPower.ToString());
            strbld.AppendLine("OutputEnable=" + OutputEnable.ToString());
            strbld.AppendLine("OutputMaxLimit=" + OutputMaxLimit.ToString());
            strbld.AppendLine("BasebandDelay=" + BasebandDelay.ToString());
            strbld.AppendLine("BasebandGainBalance=" + BasebandGainBalance.ToString());
            strbld.AppendLine("StartPlaybackOn10MHzClock=" + StartPlaybackOn10MHzClock.ToString());
            strbld.AppendLine("ModulationEnable=" + ModulationEnable.ToString());
            strbld.AppendLine("ArbStateEnable=" + ArbStateEnable.ToString());
            strbld.AppendLine("VsgWorkOptimization=" + VsgWorkOptimization.ToString());
            // Each element's own ToString text is written without escaping. If a
            // TriggerOutputInfo's text contains a ',', it is split into several elements when read
            // back.
            if (TriggerOutputs != null)
            {
                strbld.Append("TriggerOutputs=");
                for (int i = 0; i < TriggerOutputs.Length; ++i)
                {
                    // A null element makes this ToString call throw NullReferenceException, which
                    // ends the whole ToString call.
                    strbld.Append((i > 0 ? "," : "") + TriggerOutputs[i].ToString()); 
                }
                strbld.AppendLine("");
            }
            else
            {
                strbld.AppendLine("TriggerOutputs=");
            }
            strbld.AppendLine("VsgTriggerSource=" + VsgTriggerSource.ToString());
            strbld.AppendLine("VsgTriggerDelay=" + VsgTriggerDelay.ToString());
            strbld.AppendLine("VsgTriggerHoldoff=" + VsgTriggerHoldoff.ToString());
            // The int timeout is written in current-culture integer form, matching Int32.Parse on
            // the reading side.
            strbld.AppendLine("VsgTriggerTimeout=" + VsgTriggerTimeout.ToString());
            strbld.AppendLine("VsgTriggerTimeoutMode=" + VsgTriggerTimeoutMode.ToString());
            strbld.AppendLine("VsgTriggerLevel=" + VsgTriggerLevel.ToString());
            strbld.AppendLine("VsgTriggerSlope=" + VsgTriggerSlope.ToString());
            strbld.AppendLine("VsgTriggerEnabled=" + VsgTriggerEnabled.ToString());
            strbld.AppendLine("VsgTriggerTermination=" + VsgTriggerTermination.ToString());
            strbld.AppendLine("VsgTriggerInputMode=" + VsgTriggerInputMode.ToString());
            strbld.AppendLine("VsgTriggerPulseWidth=" + VsgTriggerPulseWidth.ToString());
            strbld.AppendLine("VsgTriggerGlitchMaskHigh=" + VsgTriggerGlitchMaskHigh.ToString());
            strbld.AppendLine("VsgTriggerGlitchMaskLow=" + VsgTriggerGlitchMaskLow.ToString());
            strbld.AppendLine("NextTriggerAction=" + NextTriggerAction.ToString());
            strbld.AppendLine("PlaybackMode=" + PlaybackMode.ToString());
            strbld.AppendLine("PlayCount=" + PlayCount.ToString());
            strbld.AppendLine("ArbRestart=" + ArbRestart.ToString());
            strbld.AppendLine("VsgTriggerRouteOutDestination=" + VsgTriggerRouteOutDestination.ToString());
            strbld.AppendLine("VsaCenterFreq=" + VsaCenterFreq.ToString());
            strbld.AppendLine("VsaOffsetFreq=" + VsaOffsetFreq.ToString());
            strbld.AppendLine("SignalInput=" + SignalInput.ToString());
            // The null check comes before the escaping chain, because calling ToString on a null
            // FrontEndSetup would throw.
            if (FrontEndSetup != null)
            {
                // The nested settings text is flattened onto this one line: '=' becomes '&', each
                // Environment.NewLine becomes '|', and ',' becomes '%'. For example "A=1", a
                // newline, then "B=2,3" is written "FrontEndSetup=A&1|B&2%3". Only the full
                // Environment.NewLine sequence is replaced, so a lone line-feed stays as it is.
                // ParsePropertyFromString hands this escaped text unchanged to
                // IFrontEndSetup.Parse, and nothing in this class reverses the escaping.
                strbld.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            else
            {
                strbld.AppendLine("FrontEndSetup=");
            }
            strbld.AppendLine("MeasurementActives=" + MeasurementActives.ToString());
            if (PowerServoAcquisitionInfo != null)
            {
                // Escaped the same way as FrontEndSetup. The escaped text later goes unchanged to
                // AcquisitionInfo.Parse.
                strbld.AppendLine("PowerServoAcquisitionInfo=" + PowerServoAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            else
            {
                strbld.AppendLine("PowerServoAcquisitionInfo=");
            }
            if (ACPRAcquisitionInfo != null)
            {
                // The Replace calls run left to right, '=' first. For example, a nested line
                // "X=1,2" becomes "X&1%2" on this line.
                strbld.AppendLine("ACPRAcquisitionInfo=" + ACPRAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            else
            {
                strbld.AppendLine("ACPRAcquisitionInfo=");
            }
            if (HarmonicAcquisitionInfo != null)
            {
                strbld.AppendLine("HarmonicAcquisitionInfo=" + HarmonicAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            else
            {
                strbld.AppendLine("HarmonicAcquisitionInfo=");
            }
            if (IQAcquisitionInfo != null)
            {
                strbld.AppendLine("IQAcquisitionInfo=" + IQAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            else
            {
                strbld.AppendLine("IQAcquisitionInfo=");
            }
            if (PowerAccumulationAcquisitionInfo != null)
            {
                strbld.AppendLine("PowerAccumulationAcquisitionInfo=" + PowerAccumulationAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            else
            {
                strbld.AppendLine("PowerAccumulationAcquisitionInfo=");
            }
            if (PowerSpectrumAcquisitionInfo != null)
            {
                strbld.AppendLine("PowerSpectrumAcquisitionInfo=" + PowerSpectrumAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            else
            {
                strbld.AppendLine("PowerSpectrumAcquisitionInfo=");
            }
            if (HwFftAcquisitionInfo != null)
            {
                strbld.AppendLine("HwFftAcquisitionInfo=" + HwFftAcquisitionInfo.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            else
            {
                strbld.AppendLine("HwFftAcquisitionInfo=");
            }
            strbld.AppendLine("VsaWorkOptimization=" + VsaWorkOptimization.ToString());
            strbld.AppendLine("RestartSourcePlayOnArm=" + RestartSourcePlayOnArm.ToString());
            strbld.AppendLine("IFFilterAutoMode=" + IFFilterAutoMode.ToString());
            strbld.AppendLine("IFFilterType=" + IFFilterType.ToString());
            strbld.AppendLine("TriggerSource=" + TriggerSource.ToString());
            strbld.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
            strbld.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
            strbld.AppendLine("TriggerTimeout=" + TriggerTimeout.ToString());
            strbld.AppendLine("TriggerTimeoutMode=" + TriggerTimeoutMode.ToString());
            strbld.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
            strbld.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
            strbld.AppendLine("TriggerEnabled=" + TriggerEnabled.ToString());
            strbld.AppendLine("TriggerTermination=" + TriggerTermination.ToString());
            strbld.AppendLine("TriggerInputMode=" + TriggerInputMode.ToString());
            strbld.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
            strbld.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
            strbld.AppendLine("TriggerRouteOutDestination=" + TriggerRouteOutDestination.ToString());
            strbld.AppendLine("TriggerRouteInSource=" + TriggerRouteInSource.ToString());
            strbld.AppendLine("PoutMargin=" + PoutMargin.ToString());
            strbld.AppendLine("TargetPout=" + TargetPout.ToString());
            strbld.AppendLine("PowerServoHeadRoom=" + PowerServoHeadRoom.ToString());
            strbld.AppendLine("AcprAvgNum=" + AcprAvgNum.ToString());
            strbld.AppendLine("UseChanPwrForRef=" + UseChanPwrForRef.ToString());
            // MaxHarmNum, and SlotIndex below, are ushorts written as plain non-negative integers.
            strbld.AppendLine("MaxHarmNum=" + MaxHarmNum.ToString());
            strbld.AppendLine("BasebandPowerMode=" + BasebandPowerMode.ToString());
            strbld.AppendLine("UserDefinePower=" + UserDefinePower.ToString());
            // The default -50 is written "-50", since the default double format adds no decimal
            // part to a whole number.
            strbld.AppendLine("RFBlank=" + RFBlank.ToString());
            strbld.AppendLine("IM3OptimizationSwitch=" + IM3OptimizationSwitch.ToString());
            strbld.AppendLine("NoiseFigurePath=" + NoiseFigurePath.ToString());
            strbld.AppendLine("PacketLicenseActives=" + PacketLicenseActives.ToString());
            strbld.AppendLine("SlotIndex=" + SlotIndex.ToString());
            if (DrectoryName != null)
            {
                strbld.AppendLine("DrectoryName=" + DrectoryName.ToString());
            }
            else
            {
                strbld.AppendLine("DrectoryName=");
            }
            if (FileName != null)
            {
                strbld.AppendLine("FileName=" + FileName.ToString());
            }
            else
            {
                strbld.AppendLine("FileName=");
            }
            if (WaveformIdentifier != null)
            {
                strbld.AppendLine("WaveformIdentifier=" + WaveformIdentifier.ToString());
            }
            else
            {
                strbld.AppendLine("WaveformIdentifier=");
            }
            strbld.AppendLine("VsgPeerToPeerPortRole=" + VsgPeerToPeerPortRole.ToString());
            strbld.AppendLine("VsgPeerToPeerModulationType=" + VsgPeerToPeerModulationType.ToString());
            // Short, int and long peer-to-peer values are written in plain integer form. The parse
            // side reads each with the matching Int16, Int32 or Int64 parser.
            strbld.AppendLine("VsgPeerToPeerSpace=" + VsgPeerToPeerSpace.ToString());
            strbld.AppendLine("VsgPeerToPeerOffset=" + VsgPeerToPeerOffset.ToString());
            strbld.AppendLine("VsgPeerToPeerVisaSessionID=" + VsgPeerToPeerVisaSessionID.ToString());
            strbld.AppendLine("VsgPeerSpace=" + VsgPeerSpace.ToString());
            strbld.AppendLine("VsgPeerOffset=" + VsgPeerOffset.ToString());
            strbld.AppendLine("VsgPeerLength=" + VsgPeerLength.ToString());
            strbld.AppendLine("VsgPeerToPeerTimeout=" + VsgPeerToPeerTimeout.ToString());
            // VsgPeerToPeerReferenceName is the only string among the peer-to-peer settings, so it
            // is the only one that needs a null branch.
            if (VsgPeerToPeerReferenceName != null)
            {
                strbld.AppendLine("VsgPeerToPeerReferenceName=" + VsgPeerToPeerReferenceName.ToString());
            }
            else
            {
                strbld.AppendLine("VsgPeerToPeerReferenceName=");
            }
            strbld.AppendLine("VsgPeerToPeerDataFormat=" + VsgPeerToPeerDataFormat.ToString());
            strbld.AppendLine("VsgPeerToPeerNumBytes=" + VsgPeerToPeerNumBytes.ToString());
            strbld.AppendLine("VsgActivePeerToPeerPortIndex=" + VsgActivePeerToPeerPortIndex.ToString());
            strbld.AppendLine("VsgPeerToPeerLength=" + VsgPeerToPeerLength.ToString());
            strbld.AppendLine("VsaPeerToPeerPortRole=" + VsaPeerToPeerPortRole.ToString());
            strbld.AppendLine("VsaPeerToPeerCaptureID=" + VsaPeerToPeerCaptureID.ToString());
            strbld.AppendLine("VsaPeerToPeerStartSample=" + VsaPeerToPeerStartSample.ToString());
            strbld.AppendLine("VsaPeerToPeerNumSamples=" + VsaPeerToPeerNumSamples.ToString());
            strbld.AppendLine("VsaPeerToPeerSpace=" + VsaPeerToPeerSpace.ToString());
            strbld.AppendLine("VsaPeerToPeerOffset=" + VsaPeerToPeerOffset.ToString());
            strbld.AppendLine("VsaPeerToPeerVisaSessionID=" + VsaPeerToPeerVisaSessionID.ToString());
            strbld.AppendLine("VsaPeerLength=" + VsaPeerLength.ToString());
            strbld.AppendLine("VsaPeerToPeerTimeout=" + VsaPeerToPeerTimeout.ToString());
            strbld.AppendLine("VsaActivePeerToPeerPortIndex=" + VsaActivePeerToPeerPortIndex.ToString());
            strbld.AppendLine("VsaPeerToPeerLength=" + VsaPeerToPeerLength.ToString());
            strbld.AppendLine("UsbAction=" + UsbAction.ToString());
            // The device-list strings are written as stored; any ',' or '=' inside them goes out
            // unescaped.
            if (UsbConnecttDevs != null)
            {
                strbld.AppendLine("UsbConnecttDevs=" + UsbConnecttDevs.ToString());
            }
            else
            {
                strbld.AppendLine("UsbConnecttDevs=");
            }
            if (UsbDisConnectDevs != null)
            {
                strbld.AppendLine("UsbDisConnectDevs=" + UsbDisConnectDevs.ToString());
            }
            else
            {
                strbld.AppendLine("UsbDisConnectDevs=");
            }
            strbld.AppendLine("MultiThreadEnable=" + MultiThreadEnable.ToString());
            strbld.AppendLine("GeneratePulseArbSequenceAlign10MHz=" + GeneratePulseArbSequenceAlign10MHz.ToString());
            if (SetGetValueKey != null)
            {
                strbld.AppendLine("SetGetValueKey=" + SetGetValueKey.ToString());
            }
            else
            {
                strbld.AppendLine("SetGetValueKey=");
            }
            if (SetValue != null)
            {
                strbld.AppendLine("SetValue=" + SetValue.ToString());
            }
            else
            {
                strbld.AppendLine("SetValue=");
            }

            // Every entry, including the last, ends with the Environment.NewLine that AppendLine
            // adds, so the returned text ends with a line break.
            return strbld.ToString();
        }

        /// <summary>
        /// Sets one setting from its name and the text ToString wrote for it. Names are matched
        /// case-sensitively against the exact keys ToString writes, so renaming a key on only one
        /// side breaks reading saved text. Any name not matched here falls through to the base
        /// class. Bad values are not caught. Enum.Parse, Double.Parse, Int32.Parse and
        /// Boolean.Parse throw on empty, null or unrecognised text. The integer parses throw
        /// OverflowException when the number does not fit the target type.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Only string, array and nested-object keys accept an empty value. For enum, number
            // and bool keys, an empty value throws instead of resetting to the constructor
            // default.
            if (String.Compare(name, "OperationMode") == 0)
            {
                // Enum.Parse accepts the member name that ToString wrote, a plain number, or a
                // comma list of names for a flags combination. Names are case-sensitive.
                OperationMode = (OperationMode)Enum.Parse(typeof(OperationMode), val);
            }
            else if (String.Compare(name, "ActionMethod") == 0)
            {
                // Each key is reached only after every earlier name has been compared, so a late
                // key such as SetValue passes through the whole chain first. String.Compare with
                // two arguments uses the current culture's comparison rules. A null name compares
                // unequal to every key and so reaches the base class.
                ActionMethod = (ActionMethodEnum)Enum.Parse(typeof(ActionMethodEnum), val);
            }
            else if (String.Compare(name, "WaveformFilePath") == 0)
            {
                // For plain string keys, only a null or zero-length value means null; a value made
                // of spaces is kept as given. The array keys below treat whitespace-only text as
                // empty instead.
                if (val == null || val.Length == 0)
                {
                    WaveformFilePath = null;
                }
                else
                {
                    // A non-empty value is kept exactly as given, including any leading or
                    // trailing spaces.
                    WaveformFilePath = val;
                }
            }
            else if (String.Compare(name, "WaveformId") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    WaveformId = null;
                }
                else
                {
                    WaveformId = val;
                }
            }
            else if (String.Compare(name, "WaveformReferenceName") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    WaveformReferenceName = null;
                }
                else
                {
                    WaveformReferenceName = val;
                }
            }
            else if (String.Compare(name, "LoadWaveformType") == 0)
            {
                // Enum.Parse throws ArgumentException for text that names no member of
                // LoadArbEnum, and ArgumentNullException for null.
                LoadWaveformType = (LoadArbEnum)Enum.Parse(typeof(LoadArbEnum), val);
            }
            else if (String.Compare(name, "LengthToLoad") == 0)
            {
                // A value in the wrong culture's format either throws or reads a different number,
                // as described on ToString.
                LengthToLoad = Double.Parse(val);
            }
            else if (String.Compare(name, "StartOffset") == 0)
            {
                StartOffset = Double.Parse(val);
            }
            else if (String.Compare(name, "MinPower") == 0)
            {
                // MinPower and MaxPower are set independently, each by its own call, so reading
                // one never looks at the other.
                MinPower = Double.Parse(val);
            }
            else if (String.Compare(name, "MaxPower") == 0)
            {
                MaxPower = Double.Parse(val);
            }
            else if (String.Compare(name, "RampArbDuration") == 0)
            {
                RampArbDuration = Double.Parse(val);
            }
            else if (String.Compare(name, "RampArbSampleRate") == 0)
            {
                // "10000000", the default sample rate as ToString writes it, reads back as 1e7.
                RampArbSampleRate = Double.Parse(val);
            }
            else if (String.Compare(name, "ArbRmsValue") == 0)
            {
                ArbRmsValue = Double.Parse(val);
            }
            else if (String.Compare(name, "ArbScaleFactor") == 0)
            {
                ArbScaleFactor = Double.Parse(val);
            }
            else if (String.Compare(name, "ArbSampleRate") == 0)
            {
                ArbSampleRate = Double.Parse(val);
            }
            else if (String.Compare(name, "ArbDoubles") == 0)
            {
                // val.Trim() throws NullReferenceException when val is null, so array keys need
                // non-null text. Whitespace-only text clears the array to null.
                if (val.Trim() == String.Empty)
                {
                    ArbDoubles = null;
                }
                else
                {
                    // Split keeps empty items, so "1,,2" gives three items and a trailing ','
                    // gives an empty last one, on which Double.Parse throws FormatException.
                    // Spaces around an item are allowed, because Double.Parse accepts leading and
                    // trailing white space by default.
                    string[] arrArbDoubles = val.Split(',');

                    // The current array is reused when its length equals the number of items, and
                    // replaced otherwise. A reused array is overwritten in place, so anyone
                    // holding that array sees the new values. Example: "1.5,2,3" overwrites a
                    // current array of length 3, but replaces one of length 4 with a new 3-element
                    // array.
                    if (ArbDoubles == null || ArbDoubles.Length != arrArbDoubles.Length)
                    {
                        ArbDoubles = new double[arrArbDoubles.Length];
                    }

                    // If an item fails to parse, the exception leaves the earlier items already
                    // written. The later ones keep their previous values, or 0 if the array was
                    // just allocated.
                    for (int it = 0; it < ArbDoubles.Length; ++it)
                    {
                        ArbDoubles[it] = Double.Parse(arrArbDoubles[it], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "ArbFloats") == 0)
            {
                if (val.Trim() == String.Empty)
                {
                    ArbFloats = null;
                }
                else
                {
                    // Same splitting and array-reuse rules as ArbDoubles.
                    string[] arrArbFloats = val.Split(',');

                    if (ArbFloats == null || ArbFloats.Length != arrArbFloats.Length)
                    {
                        ArbFloats = new float[arrArbFloats.Length];
                    }

                    for (int it = 0; it < ArbFloats.Length; ++it)
                    {
                        // Read with the invariant culture, the same as the doubles above. An item
                        // outside the float range throws.
                        ArbFloats[it] = float.Parse(arrArbFloats[it], System.Globalization.CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "ArbShorts") == 0)
            {
                if (val.Trim() == String.Empty)
                {
                    ArbShorts = null;
                }
                else
                {
                    // Split keeps empty items here as well, and short.Parse throws FormatException
                    // on an empty one.
                    string[] arrArbShorts = val.Split(',');

                    if (ArbShorts == null || ArbShorts.Length != arrArbShorts.Length)
                    {
                        ArbShorts = new short[arrArbShorts.Length];
                    }

                    for (int it = 0; it < ArbShorts.Length; ++it)
                    {
                        // Each item must lie between -32768 and 32767, or short.Parse throws
                        // OverflowException.
                        ArbShorts[it] = short.Parse(arrArbShorts[it]);
                    }
                }
            }
            else if (String.Compare(name, "ArbRfBlankingMarker") == 0)
            {
                ArbRfBlankingMarker = (SigGenMarker)Enum.Parse(typeof(SigGenMarker), val);
            }
            else if (String.Compare(name, "ArbMarkers") == 0)
            {
                if (val.Trim() == String.Empty)
                {
                    ArbMarkers = null;
                }
                else
                {
                    // Byte items follow the same split and reuse rules as the other arrays. For
                    // example, "0,1,255" fills a three-byte array, while "0,256" throws on the
                    // second item after the first has been written.
                    string[] arrArbMarkers = val.Split(',');

                    if (ArbMarkers == null || ArbMarkers.Length != arrArbMarkers.Length)
                    {
                        ArbMarkers = new byte[arrArbMarkers.Length];
                    }

                    for (int it = 0; it < ArbMarkers.Length; ++it)
                    {
                        // Each item must lie between 0 and 255, or byte.Parse throws
                        // OverflowException; negative numbers are rejected.
                        ArbMarkers[it] = byte.Parse(arrArbMarkers[it]);
                    }
                }
            }
            else if (String.Compare(name, "ArbPlayType") == 0)
            {
                ArbPlayType = (ArbPlayType)Enum.Parse(typeof(ArbPlayType), val);
            }
            else if (String.Compare(name, "ArbPlayDuration") == 0)
            {
                ArbPlayDuration = Double.Parse(val);
            }
            else if (String.Compare(name, "ArbPlayStartEvent") == 0)
            {
                ArbPlayStartEvent = (ArbPlayStartEvent)Enum.Parse(typeof(ArbPlayStartEvent), val);
            }
            else if (String.Compare(name, "LeadTime") == 0)
            {
                LeadTime = Double.Parse(val);
            }
            else if (String.Compare(name, "DutyCycle") == 0)
            {
                // Read as a plain double: the default 0.5 comes back as 0.5, and "50" would be
                // stored as 50.
                DutyCycle = Double.Parse(val);
            }
            else if (String.Compare(name, "GeneratePulseArbSequence") == 0)
            {
                // Boolean.Parse accepts the "True" or "False" that ToString writes, in any letter
                // case, but rejects "1", "0" and empty text.
                GeneratePulseArbSequence = Boolean.Parse(val);
            }
            else if (String.Compare(name, "VsgCenterFreq") == 0)
            {
                VsgCenterFreq = Double.Parse(val);
            }
            else if (String.Compare(name, "VsgOffsetFreq") == 0)
            {
                VsgOffsetFreq = Double.Parse(val);
            }
            else if (String.Compare(name, "SignalOutput") == 0)
            {
                SignalOutput = (QUAVIRIXSourceRFIO)Enum.Parse(typeof(QUAVIRIXSourceRFIO), val);
            }
            else if (String.Compare(name, "OutputPower") == 0)
            {
                OutputPower = Double.Parse(val);
            }
            else if (String.Compare(name, "OutputEnable") == 0)
            {
                OutputEnable = Boolean.Parse(val);
            }
            else if (String.Compare(name, "OutputMaxLimit") == 0)
            {
                OutputMaxLimit = Double.Parse(val);
            }
            else if (String.Compare(name, "BasebandDelay") == 0)
            {
                BasebandDelay = Double.Parse(val);
            }
            else if (String.Compare(name, "BasebandGainBalance") == 0)
            {
                BasebandGainBalance = Double.Parse(val);
            }
            else if (String.Compare(name, "StartPlaybackOn10MHzClock") == 0)
            {
                StartPlaybackOn10MHzClock = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ModulationEnable") == 0)
            {
                ModulationEnable = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ArbStateEnable") == 0)
            {
                ArbStateEnable = Boolean.Parse(val);
            }
            else if (String.Compare(name, "VsgWorkOptimization") == 0)
            {
                // The same WorkOptimization enum serves the VSA key further down.
                VsgWorkOptimization = (WorkOptimization)Enum.Parse(typeof(WorkOptimization), val);
            }
            else if (String.Compare(name, "TriggerOutputs") == 0)
            {
                if (val.Trim() == String.Empty)
                {
                    TriggerOutputs = null;
                }
                else
                {
                    // The whole value was trimmed only for the empty test above. The items
                    // themselves are split on ',' and passed on untrimmed.
                    string[] arrTriggerOutputs = val.Split(',');

                    if (TriggerOutputs == null || TriggerOutputs.Length != arrTriggerOutputs.Length)
                    {
                        TriggerOutputs = new TriggerOutputInfo[arrTriggerOutputs.Length];
                    }

                    for (int it = 0; it < TriggerOutputs.Length; ++it)
                    {
                        // An empty item, as in "a,,b", becomes a null element. Each non-empty item
                        // gets a fresh TriggerOutputInfo, so old elements are never reused, even
                        // when the array itself is.
                        if (arrTriggerOutputs[it] == null || arrTriggerOutputs[it].Length == 0)
                        {
                            // Only a zero-length item gives null. An item made of spaces is not
                            // empty, so it goes to TriggerOutputInfo.Parse.
                            TriggerOutputs[it] = null;
                        }
                        else
                        {
                            TriggerOutputs[it] = new TriggerOutputInfo();

                            // What happens to text Parse cannot read is decided by
                            // TriggerOutputInfo.
                            TriggerOutputs[it].Parse(arrTriggerOutputs[it]);
                        }
                    }
                }
            }
            else if (String.Compare(name, "VsgTriggerSource") == 0)
            {
                VsgTriggerSource = (CRFSTriggerSource)Enum.Parse(typeof(CRFSTriggerSource), val);
            }
            else if (String.Compare(name, "VsgTriggerDelay") == 0)
            {
                VsgTriggerDelay = Double.Parse(val);
            }
            else if (String.Compare(name, "VsgTriggerHoldoff") == 0)
            {
                VsgTriggerHoldoff = Double.Parse(val);
            }
            else if (String.Compare(name, "VsgTriggerTimeout") == 0)
            {
                // Int32.Parse uses the current culture, the same culture ToString wrote with. A
                // value beyond the int range throws OverflowException.
                VsgTriggerTimeout = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsgTriggerTimeoutMode") == 0)
            {
                VsgTriggerTimeoutMode = (TriggerTimeoutMode)Enum.Parse(typeof(TriggerTimeoutMode), val);
            }
            else if (String.Compare(name, "VsgTriggerLevel") == 0)
            {
                VsgTriggerLevel = Double.Parse(val);
            }
            else if (String.Compare(name, "VsgTriggerSlope") == 0)
            {
                VsgTriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (String.Compare(name, "VsgTriggerEnabled") == 0)
            {
                VsgTriggerEnabled = Boolean.Parse(val);
            }
            else if (String.Compare(name, "VsgTriggerTermination") == 0)
            {
                VsgTriggerTermination = (TriggerTermination)Enum.Parse(typeof(TriggerTermination), val);
            }
            else if (String.Compare(name, "VsgTriggerInputMode") == 0)
            {
                VsgTriggerInputMode = (TriggerMode)Enum.Parse(typeof(TriggerMode), val);
            }
            else if (String.Compare(name, "VsgTriggerPulseWidth") == 0)
            {
                // ToString writes the default 1e-6 as "1E-06", and Double.Parse accepts that
                // exponent form.
                VsgTriggerPulseWidth = Double.Parse(val);
            }
            else if (String.Compare(name, "VsgTriggerGlitchMaskHigh") == 0)
            {
                VsgTriggerGlitchMaskHigh = Double.Parse(val);
            }
            else if (String.Compare(name, "VsgTriggerGlitchMaskLow") == 0)
            {
                VsgTriggerGlitchMaskLow = Double.Parse(val);
            }
            else if (String.Compare(name, "NextTriggerAction") == 0)
            {
                NextTriggerAction = (CRFSNextTriggerAction)Enum.Parse(typeof(CRFSNextTriggerAction), val);
            }
            else if (String.Compare(name, "PlaybackMode") == 0)
            {
                PlaybackMode = (CRFSPlaybackMode)Enum.Parse(typeof(CRFSPlaybackMode), val);
            }
            else if (String.Compare(name, "PlayCount") == 0)
            {
                // Int32.Parse. Text with a decimal point throws FormatException.
                PlayCount = Int32.Parse(val);
            }
            else if (String.Compare(name, "ArbRestart") == 0)
            {
                ArbRestart = Boolean.Parse(val);
            }
            else if (String.Compare(name, "VsgTriggerRouteOutDestination") == 0)
            {
                VsgTriggerRouteOutDestination = (TriggerRouteDestination)Enum.Parse(typeof(TriggerRouteDestination), val);
            }
            else if (String.Compare(name, "VsaCenterFreq") == 0)
            {
                VsaCenterFreq = Double.Parse(val);
            }
            else if (String.Compare(name, "VsaOffsetFreq") == 0)
            {
                VsaOffsetFreq = Double.Parse(val);
            }
            else if (String.Compare(name, "SignalInput") == 0)
            {
                SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
            }
            else if (String.Compare(name, "FrontEndSetup") == 0)
            {
                // An empty value still goes to IFrontEndSetup.Parse, unlike the string keys. What
                // that call yields for empty or escaped text is decided there.
                FrontEndSetup = IFrontEndSetup.Parse(val);
            }
            else if (String.Compare(name, "MeasurementActives") == 0)
            {
                MeasurementActives = (MeasurementActives)Enum.Parse(typeof(MeasurementActives), val);
            }
            else if (String.Compare(name, "PowerServoAcquisitionInfo") == 0)
            {
                // The parsed result replaces the instance outright rather than updating the one
                // made in the constructor. The escaped text from ToString reaches
                // AcquisitionInfo.Parse unchanged.
                PowerServoAcquisitionInfo = AcquisitionInfo.Parse(val);
            }
            else if (String.Compare(name, "ACPRAcquisitionInfo") == 0)
            {
                ACPRAcquisitionInfo = AcquisitionInfo.Parse(val);
            }
            else if (String.Compare(name, "HarmonicAcquisitionInfo") == 0)
            {
                HarmonicAcquisitionInfo = AcquisitionInfo.Parse(val);
            }
            else if (String.Compare(name, "IQAcquisitionInfo") == 0)
            {
                IQAcquisitionInfo = AcquisitionInfo.Parse(val);
            }
            else if (String.Compare(name, "PowerAccumulationAcquisitionInfo") == 0)
            {
                PowerAccumulationAcquisitionInfo = AcquisitionInfo.Parse(val);
            }
            else if (String.Compare(name, "PowerSpectrumAcquisitionInfo") == 0)
            {
                PowerSpectrumAcquisitionInfo = AcquisitionInfo.Parse(val);
            }
            else if (String.Compare(name, "HwFftAcquisitionInfo") == 0)
            {
                HwFftAcquisitionInfo = AcquisitionInfo.Parse(val);
            }
            else if (String.Compare(name, "VsaWorkOptimization") == 0)
            {
                VsaWorkOptimization = (WorkOptimization)Enum.Parse(typeof(WorkOptimization), val);
            }
            else if (String.Compare(name, "RestartSourcePlayOnArm") == 0)
            {
                RestartSourcePlayOnArm = Boolean.Parse(val);
            }
            else if (String.Compare(name, "IFFilterAutoMode") == 0)
            {
                IFFilterAutoMode = Boolean.Parse(val);
            }
            else if (String.Compare(name, "IFFilterType") == 0)
            {
                // IFFilterType is parsed independently of IFFilterAutoMode, so the two keys can
                // arrive in either order.
                IFFilterType = (IFFilterType)Enum.Parse(typeof(IFFilterType), val);
            }
            else if (String.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (String.Compare(name, "TriggerDelay") == 0)
            {
                TriggerDelay = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerHoldoff") == 0)
            {
                TriggerHoldoff = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerTimeout") == 0)
            {
                TriggerTimeout = Int32.Parse(val);
            }
            else if (String.Compare(name, "TriggerTimeoutMode") == 0)
            {
                TriggerTimeoutMode = (TriggerTimeoutMode)Enum.Parse(typeof(TriggerTimeoutMode), val);
            }
            else if (String.Compare(name, "TriggerLevel") == 0)
            {
                TriggerLevel = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerSlope") == 0)
            {
                TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (String.Compare(name, "TriggerEnabled") == 0)
            {
                TriggerEnabled = Boolean.Parse(val);
            }
            else if (String.Compare(name, "TriggerTermination") == 0)
            {
                TriggerTermination = (TriggerTermination)Enum.Parse(typeof(TriggerTermination), val);
            }
            else if (String.Compare(name, "TriggerInputMode") == 0)
            {
                // Parses into the same TriggerMode enum as VsgTriggerInputMode.
                TriggerInputMode = (TriggerMode)Enum.Parse(typeof(TriggerMode), val);
            }
            else if (String.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                TriggerGlitchMaskHigh = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                TriggerGlitchMaskLow = Double.Parse(val);
            }
            else if (String.Compare(name, "TriggerRouteOutDestination") == 0)
            {
                TriggerRouteOutDestination = (TriggerRouteDestination)Enum.Parse(typeof(TriggerRouteDestination), val);
            }
            else if (String.Compare(name, "TriggerRouteInSource") == 0)
            {
                // Parses into the same TriggerSource enum as TriggerSource.
                TriggerRouteInSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (String.Compare(name, "PoutMargin") == 0)
            {
                PoutMargin = Double.Parse(val);
            }
            else if (String.Compare(name, "TargetPout") == 0)
            {
                // A negative target such as "-10" parses normally, since Double.Parse accepts a
                // leading minus sign.
                TargetPout = Double.Parse(val);
            }
            else if (String.Compare(name, "PowerServoHeadRoom") == 0)
            {
                PowerServoHeadRoom = Double.Parse(val);
            }
            else if (String.Compare(name, "AcprAvgNum") == 0)
            {
                // AcprAvgNum is an int. Only digits with an optional sign and surrounding white
                // space are accepted, so "1.0" throws FormatException.
                AcprAvgNum = Int32.Parse(val);
            }
            else if (String.Compare(name, "UseChanPwrForRef") == 0)
            {
                UseChanPwrForRef = Boolean.Parse(val);
            }
            else if (String.Compare(name, "MaxHarmNum") == 0)
            {
                // UInt16.Parse takes 0 to 65535. A negative value throws OverflowException.
                MaxHarmNum = UInt16.Parse(val);
            }
            else if (String.Compare(name, "BasebandPowerMode") == 0)
            {
                BasebandPowerMode = (BasebandPowerMode)Enum.Parse(typeof(BasebandPowerMode), val);
            }
            else if (String.Compare(name, "UserDefinePower") == 0)
            {
                UserDefinePower = Double.Parse(val);
            }
            else if (String.Compare(name, "RFBlank") == 0)
            {
                // The default comes back as -50.0, since ToString wrote it as "-50".
                RFBlank = Double.Parse(val);
            }
            else if (String.Compare(name, "IM3OptimizationSwitch") == 0)
            {
                IM3OptimizationSwitch = Boolean.Parse(val);
            }
            else if (String.Compare(name, "NoiseFigurePath") == 0)
            {
                NoiseFigurePath = Boolean.Parse(val);
            }
            else if (String.Compare(name, "PacketLicenseActives") == 0)
            {
                PacketLicenseActives = (PacketLicenseActives)Enum.Parse(typeof(PacketLicenseActives), val);
            }
            else if (String.Compare(name, "SlotIndex") == 0)
            {
                // UInt16.Parse takes 0 to 65535. A negative value throws OverflowException.
                SlotIndex = UInt16.Parse(val);
            }
            else if (String.Compare(name, "DrectoryName") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    DrectoryName = null;
                }
                else
                {
                    DrectoryName = val;
                }
            }
            else if (String.Compare(name, "FileName") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    FileName = null;
                }
                else
                {
                    FileName = val;
                }
            }
            else if (String.Compare(name, "WaveformIdentifier") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    WaveformIdentifier = null;
                }
                else
                {
                    WaveformIdentifier = val;
                }
            }
            else if (String.Compare(name, "VsgPeerToPeerPortRole") == 0)
            {
                VsgPeerToPeerPortRole = (PeerToPeerPortRoleEnum)Enum.Parse(typeof(PeerToPeerPortRoleEnum), val);
            }
            else if (String.Compare(name, "VsgPeerToPeerModulationType") == 0)
            {
                VsgPeerToPeerModulationType = (VsgModulationType)Enum.Parse(typeof(VsgModulationType), val);
            }
            else if (String.Compare(name, "VsgPeerToPeerSpace") == 0)
            {
                // Int16.Parse takes -32768 to 32767. Anything outside that throws
                // OverflowException.
                VsgPeerToPeerSpace = Int16.Parse(val);
            }
            else if (String.Compare(name, "VsgPeerToPeerOffset") == 0)
            {
                // Int64.Parse. Text with a decimal point, such as "1.0", throws FormatException.
                VsgPeerToPeerOffset = Int64.Parse(val);
            }
            else if (String.Compare(name, "VsgPeerToPeerVisaSessionID") == 0)
            {
                // Session IDs on both sides are plain ints, limited only by the range Int32.Parse
                // enforces.
                VsgPeerToPeerVisaSessionID = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsgPeerSpace") == 0)
            {
                VsgPeerSpace = Int16.Parse(val);
            }
            else if (String.Compare(name, "VsgPeerOffset") == 0)
            {
                VsgPeerOffset = Int64.Parse(val);
            }
            else if (String.Compare(name, "VsgPeerLength") == 0)
            {
                // VsgPeerLength is a long, so values above the int range read back without
                // overflow.
                VsgPeerLength = Int64.Parse(val);
            }
            else if (String.Compare(name, "VsgPeerToPeerTimeout") == 0)
            {
                // The default -1 timeout reads back as -1.
                VsgPeerToPeerTimeout = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsgPeerToPeerReferenceName") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    VsgPeerToPeerReferenceName = null;
                }
                else
                {
                    VsgPeerToPeerReferenceName = val;
                }
            }
            else if (String.Compare(name, "VsgPeerToPeerDataFormat") == 0)
            {
                VsgPeerToPeerDataFormat = (PeerToPeerDataFormatEnum)Enum.Parse(typeof(PeerToPeerDataFormatEnum), val);
            }
            else if (String.Compare(name, "VsgPeerToPeerNumBytes") == 0)
            {
                // Int64.Parse also allows byte counts above the int range.
                VsgPeerToPeerNumBytes = Int64.Parse(val);
            }
            else if (String.Compare(name, "VsgActivePeerToPeerPortIndex") == 0)
            {
                VsgActivePeerToPeerPortIndex = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsgPeerToPeerLength") == 0)
            {
                VsgPeerToPeerLength = Int64.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerToPeerPortRole") == 0)
            {
                VsaPeerToPeerPortRole = (PeerToPeerPortRoleEnum)Enum.Parse(typeof(PeerToPeerPortRoleEnum), val);
            }
            else if (String.Compare(name, "VsaPeerToPeerCaptureID") == 0)
            {
                VsaPeerToPeerCaptureID = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerToPeerStartSample") == 0)
            {
                VsaPeerToPeerStartSample = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerToPeerNumSamples") == 0)
            {
                // Capture ID, start sample and sample count are ints, unlike the long offsets and
                // lengths around them.
                VsaPeerToPeerNumSamples = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerToPeerSpace") == 0)
            {
                VsaPeerToPeerSpace = Int16.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerToPeerOffset") == 0)
            {
                VsaPeerToPeerOffset = Int64.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerToPeerVisaSessionID") == 0)
            {
                VsaPeerToPeerVisaSessionID = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerLength") == 0)
            {
                VsaPeerLength = Int64.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerToPeerTimeout") == 0)
            {
                VsaPeerToPeerTimeout = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsaActivePeerToPeerPortIndex") == 0)
            {
                VsaActivePeerToPeerPortIndex = Int32.Parse(val);
            }
            else if (String.Compare(name, "VsaPeerToPeerLength") == 0)
            {
                VsaPeerToPeerLength = Int64.Parse(val);
            }
            else if (String.Compare(name, "UsbAction") == 0)
            {
                // UsbAction is the only enum among the USB keys; the two device lists below are
                // plain strings.
                UsbAction = (UsbActionStatus)Enum.Parse(typeof(UsbActionStatus), val);
            }
            else if (String.Compare(name, "UsbConnecttDevs") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    UsbConnecttDevs = null;
                }
                else
                {
                    UsbConnecttDevs = val;
                }
            }
            else if (String.Compare(name, "UsbDisConnectDevs") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    UsbDisConnectDevs = null;
                }
                else
                {
                    UsbDisConnectDevs = val;
                }
            }
            else if (String.Compare(name, "MultiThreadEnable") == 0)
            {
                MultiThreadEnable = Boolean.Parse(val);
            }
            else if (String.Compare(name, "GeneratePulseArbSequenceAlign10MHz") == 0)
            {
                GeneratePulseArbSequenceAlign10MHz = Boolean.Parse(val);
            }
            else if (String.Compare(name, "SetGetValueKey") == 0)
            {
                // Same empty-to-null rule as the other plain string keys: only null or zero-length
                // text clears the value.
                if (val == null || val.Length == 0)
                {
                    SetGetValueKey = null;
                }
                else
                {
                    SetGetValueKey = val;
                }
            }
            else if (String.Compare(name, "SetValue") == 0)
            {
                if (val == null || val.Length == 0)
                {
                    SetValue = null;
                }
                else
                {
                    // Stored as given, with leading or trailing spaces kept. SetValue is the last
                    // key tested before a name falls through to the base class.
                    SetValue = val;
                }
            }
            else
                base.ParsePropertyFromString(name, val);
        }
    }
}
