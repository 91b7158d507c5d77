/*
 * Holds the settings of a frequency-count measurement request and connects them to the algorithm
 * object passed to the constructor. The constructor makes a FrequencyCountParameters object the
 * request's single parameter store and gives the settings their starting values. Each public
 * property reads and writes that store directly. ToString writes the settings as name=value lines,
 * and ParsePropertyFromString sets one setting back from one such name and value, so both must use
 * the same property names and value formats. PreviewSettings passes a copy of the store to the
 * algorithm, and the Complete event registers handlers with the algorithm under the store's Guid.
 */
using System;
using System.ComponentModel;
using System.Text;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.FrequencyCount
{   
    /// <summary>
    /// One object implements the whole chain of numbered request, parameter and event interfaces,
    /// so a caller holding any of them reaches the same parameter store through the properties
    /// below.
    /// </summary>
    public class FrequencyCountRequest : PhysicsRequest, IFrequencyCountRequest10, IPhysicsRequest, IFrequencyCountParams10, IFrequencyCountParams9, IFrequencyCountParams8, IFrequencyCountParams7, IFrequencyCountParams6, IFrequencyCountParams5, IFrequencyCountParams4, IFrequencyCountParams3, IFrequencyCountParams2, IFrequencyCountParams1, IFrequencyCountParams, IFrequencyCountEvents, IFrequencyCountRequest8, IFrequencyCountRequest7, IFrequencyCountRequest6, IFrequencyCountRequest5, IFrequencyCountRequest4, IFrequencyCountRequest3, IFrequencyCountRequest2, IFrequencyCountRequest
    {
        public bool notifyFlag;

        /// <summary>
        /// Typed view of the inherited m_Parameters store, which every property accessor in this
        /// class goes through. Because it uses "as", it yields null rather than throwing if
        /// m_Parameters holds anything other than a FrequencyCountParameters, and each accessor
        /// would then fail with a NullReferenceException.
        /// </summary>
        public FrequencyCountParameters PhysicsParameters
        {
            get
            {
                return this.m_Parameters as FrequencyCountParameters;
            }
        }
        
        /// <summary>
        /// Asks the algorithm for a preview result from a copy of the current settings, so whatever
        /// the algorithm does to the parameters it receives leaves this request's own store
        /// untouched.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // Clone is reached through IPhysicsParameters and its result is cast back to
            // PhysicsParameters for the call. The algorithm's answer is then cast with "as", so
            // the caller gets null if the algorithm returns anything other than CompleteEventArgs.
            return m_algorithm.PreviewSettings((IPhysicsParameters)m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
        }

        /// <summary>
        /// Private lock object used only by the add and remove accessors of Complete, so two
        /// registrations on this request cannot reach the algorithm at the same time.
        /// </summary>
        private object m_eventLock = new object();

        /// <summary>
        /// The base constructor runs first with the given algorithm, so m_algorithm is already
        /// available when the body links it into the new parameter store.
        /// </summary>
        public FrequencyCountRequest(IPhysicsAlgorithm algorithm)
                                :base(algorithm)
        {
            // This assignment must come before any use of PhysicsParameters, since that property
            // only casts m_Parameters; every default below writes into this new object.
            this.m_Parameters = new FrequencyCountParameters();
            // Links the store to the same algorithm the request uses, so a copy made later by
            // PreviewSettings can carry that link with it.
            this.m_Parameters.Algorithm = this.m_algorithm;
            
            // Starting values follow. For example, CenterFrequency starts at 1e9 (1,000,000,000),
            // and ResolutionBW at 1e6 (1,000,000). These are the values ToString reports until a
            // property setter or ParsePropertyFromString changes them.
            this.PhysicsParameters.CenterFrequency = 1e9;
            this.PhysicsParameters.LOMode = LOMode.SLN;
            this.PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Local;
            this.PhysicsParameters.TriggerSource = TriggerSource.Free;
            this.PhysicsParameters.TriggerLevel = 1.0;
            this.PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            this.PhysicsParameters.TriggerDelayMode = false;
            this.PhysicsParameters.TriggerDelay = 1.0;
            this.PhysicsParameters.TriggerGlitchMaskHigh = 0.0;
            this.PhysicsParameters.TriggerGlitchMaskLow = 0.0;
            this.PhysicsParameters.TriggerHoldoffMode = false;
            this.PhysicsParameters.TriggerHoldoff = 0.0;
            this.PhysicsParameters.AutoTriggerMode = false;
            this.PhysicsParameters.AutoTriggerTime = 10;
            this.PhysicsParameters.FrameTrigOffsetOnce = 0.0;
            this.PhysicsParameters.FrameTrigPeriod = 0.0;
            this.PhysicsParameters.FrameTrigSync = PeriodTrigSyncSource.None;            
            this.PhysicsParameters.TVTriggerLine = 0;
            this.PhysicsParameters.TVTriggerField = TVTriggerField.EntireFrame;
            this.PhysicsParameters.TVTriggerStandard = TVTriggerStandard.NTSC_M;
            this.PhysicsParameters.TVTriggerSource = TVTriggerSource.SpectrumAnalyzer;
            this.PhysicsParameters.Trigger1Output = TriggerOutType.Off;
            this.PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
            this.PhysicsParameters.Trigger2Output = TriggerOutType.Off;
            this.PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
            this.PhysicsParameters.GateSource = GateSource.CPU;
            this.PhysicsParameters.GateLevel = 0.0;
            this.PhysicsParameters.GateSlope = GateSlope.Positive;
            this.PhysicsParameters.GateDelay = 0.0;
            this.PhysicsParameters.GateDuration = 0.0;
            this.PhysicsParameters.ResolutionBW = 1e6;
            this.PhysicsParameters.MechAttenuation = 10.0;
            this.PhysicsParameters.ElecAttenuation = 0;
            this.PhysicsParameters.DCCoupled = false;
            this.PhysicsParameters.SignalInput = SignalInput.FpMainRf;
            this.PhysicsParameters.PreAmpMode = PreAmpMode.Off;
            this.PhysicsParameters.IFGain = 0.0;
            this.PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            // ExternalReferenceFrequency starts at 1e7 (10,000,000) and ArbIFOutFreq a few lines
            // below at 70e6 (70,000,000); both are plain numbers here, with no range check in this
            // class.
            this.PhysicsParameters.ExternalReferenceFrequency = 1e7;
            this.PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0.0;
            this.PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0.0;
            this.PhysicsParameters.ResourceHandle = Guid.Empty;
            this.PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            this.PhysicsParameters.ArbIFOutFreq = 70e6;        
            this.PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            // A MixerSetup object is created here, so a new request takes the non-null branch in
            // ToString and writes the encoded mixer text rather than an empty value.
            this.PhysicsParameters.MixerSetup = new PelraRel.SAPhysics.ExternalMixing.MixerSetup();
            this.PhysicsParameters.UsePreselector = true;
            this.PhysicsParameters.LowBandSwitchBypass = false;
            this.PhysicsParameters.MechanicalAttenuatorBypass = false;
            this.PhysicsParameters.UseExternalSwitchBox = false;
            this.PhysicsParameters.ExternalRxInSwitch = ExternalSignalInput.RFInputOutput0;
            this.PhysicsParameters.ExternalRxPreampOn = false;
            this.PhysicsParameters.VarPreampGain = 0.0;
            this.PhysicsParameters.FeElectAttenuation = 0.0;
            this.PhysicsParameters.AutoFeGainMode = false;
            this.PhysicsParameters.AutoFeGain = -10.0;
            this.PhysicsParameters.SecondInputAttenuation = 20.0;
            this.PhysicsParameters.AccuracyMode = FrequencyCountAccuracy.Normal;
            this.PhysicsParameters.UseRFPreselector = false;

            // Created from the store's Guid, the same key the Complete accessors pass to the
            // algorithm when handlers are added or removed.
            m_CompleteEventClient = new ClientEventSupport(this.PhysicsParameters.Guid, typeof(CompleteEventArgs));
        }
        #region Properties

        /// <summary>
        /// Each property in this region is a direct pass-through to the same-named member of
        /// PhysicsParameters, with no checking, conversion or change notification here; any range
        /// rules belong to FrequencyCountParameters or the algorithm.
        /// </summary>
        public double CenterFrequency
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value; }
        }

        public LOMode LOMode
        {
            get { return PhysicsParameters.LOMode; }
            set { PhysicsParameters.LOMode = value; }
        }

        /// <summary>
        /// CategoryAttribute from System.ComponentModel only groups the property in a PropertyGrid
        /// style editor; properties without it fall into the editor's default group, and the value
        /// is stored the same way either way.
        /// </summary>
        [Category("Data Source")]
        public DataSource.LocationType DataSourceLocationType
        {
            get { return PhysicsParameters.DataSourceLocationType; }
            set { PhysicsParameters.DataSourceLocationType = value; }
        }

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

        public TriggerSlope TriggerSlope
        {
            get { return PhysicsParameters.TriggerSlope; }
            set { PhysicsParameters.TriggerSlope = value; }
        }

        public bool TriggerDelayMode
        {
            get { return PhysicsParameters.TriggerDelayMode; }
            set { PhysicsParameters.TriggerDelayMode = value; }
        }

        public double TriggerDelay
        {
            get { return PhysicsParameters.TriggerDelay; }
            set { PhysicsParameters.TriggerDelay = value; }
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

        public bool TriggerHoldoffMode
        {
            get { return PhysicsParameters.TriggerHoldoffMode; }
            set { PhysicsParameters.TriggerHoldoffMode = value; }
        }

        public double TriggerHoldoff
        {
            get { return PhysicsParameters.TriggerHoldoff; }
            set { PhysicsParameters.TriggerHoldoff = value; }
        }
        public bool AutoTriggerMode
        {
            get { return PhysicsParameters.AutoTriggerMode; }
            set { PhysicsParameters.AutoTriggerMode = value; }
        }
        public double AutoTriggerTime
        {
            get { return PhysicsParameters.AutoTriggerTime; }
            set { PhysicsParameters.AutoTriggerTime = value; }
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
        /// The only integer setting; ParsePropertyFromString reads it with int.Parse, so saved text
        /// with a decimal point would not read back.
        /// </summary>
        public int TVTriggerLine
        {
            get { return PhysicsParameters.TVTriggerLine; }
            set { PhysicsParameters.TVTriggerLine = value; }
        }

        public TVTriggerField TVTriggerField
        {
            get { return PhysicsParameters.TVTriggerField; }
            set { PhysicsParameters.TVTriggerField = value; }
        }

        public TVTriggerStandard TVTriggerStandard
        {
            get { return PhysicsParameters.TVTriggerStandard; }
            set { PhysicsParameters.TVTriggerStandard = value; }
        }

        public TVTriggerSource TVTriggerSource
        {
            get { return PhysicsParameters.TVTriggerSource; }
            set { PhysicsParameters.TVTriggerSource = value; }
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

        public GateSource GateSource
        {
            get { return PhysicsParameters.GateSource; }
            set { PhysicsParameters.GateSource = value; }
        }

        public double GateLevel
        {
            get { return PhysicsParameters.GateLevel; }
            set { PhysicsParameters.GateLevel = value; }
        }

        public GateSlope GateSlope
        {
            get { return PhysicsParameters.GateSlope; }
            set { PhysicsParameters.GateSlope = value; }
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

        public double ResolutionBW
        {
            get { return PhysicsParameters.ResolutionBW; }
            set { PhysicsParameters.ResolutionBW = value; }
        }

        public double MechAttenuation
        {
            get { return PhysicsParameters.MechAttenuation; }
            set { PhysicsParameters.MechAttenuation = value; }
        }

        public double ElecAttenuation
        {
            get { return PhysicsParameters.ElecAttenuation; }
            set { PhysicsParameters.ElecAttenuation = value; }
        }

        public bool DCCoupled
        {
            get { return PhysicsParameters.DCCoupled; }
            set { PhysicsParameters.DCCoupled = value; }
        }

        public SignalInput SignalInput
        {
            get { return PhysicsParameters.SignalInput; }
            set { PhysicsParameters.SignalInput = value; }
        }

        public PreAmpMode PreAmpMode
        {
            get { return PhysicsParameters.PreAmpMode; }
            set { PhysicsParameters.PreAmpMode = value; }
        }

        public double IFGain
        {
            get { return PhysicsParameters.IFGain; }
            set { PhysicsParameters.IFGain = value; }
        }

        public FrequencyReferenceType FrequencyReferenceSource
        {
            get { return PhysicsParameters.FrequencyReferenceSource; }
            set { PhysicsParameters.FrequencyReferenceSource = value; }
        }

        public double ExternalReferenceFrequency
        {
            get { return PhysicsParameters.ExternalReferenceFrequency; }
            set { PhysicsParameters.ExternalReferenceFrequency = value; }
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
        /// A Guid value; ToString writes it in the standard hyphenated form and
        /// ParsePropertyFromString rebuilds it with new Guid(val).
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

        [Category("Aux IF Out")]
        public double ArbIFOutFreq 
        { 
            get { return PhysicsParameters.ArbIFOutFreq; }
            set { PhysicsParameters.ArbIFOutFreq = value; }
        }

        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return PhysicsParameters.ExternalReferenceLockBWType; }
            set { PhysicsParameters.ExternalReferenceLockBWType = value; }
        }

        /// <summary>
        /// Unlike the other settings this is a reference to a mutable object, so the getter hands
        /// out the instance held by the store and changes made through it change the store
        /// directly.
        /// </summary>
        [Category("ExternalMixing")]
        public PelraRel.SAPhysics.ExternalMixing.MixerSetup MixerSetup
        {
            get { return PhysicsParameters.MixerSetup; }
            set { PhysicsParameters.MixerSetup = value; }
        }

        public bool UsePreselector
        {
            get { return PhysicsParameters.UsePreselector; }
            set { PhysicsParameters.UsePreselector = value; }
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

        public double AutoFeGain
        {
            get { return PhysicsParameters.AutoFeGain; }
            set { PhysicsParameters.AutoFeGain = value; }
        }

        public double SecondInputAttenuation
        {
            get { return PhysicsParameters.SecondInputAttenuation; }
            set { PhysicsParameters.SecondInputAttenuation = value; }
        }

        /// <summary>
        /// Read back in ParsePropertyFromString through Enum.Parse on FrequencyCountAccuracy, so
        /// the saved text must be a name of that enum, such as the Normal the constructor sets.
        /// </summary>
        public FrequencyCountAccuracy AccuracyMode
        {
            get { return PhysicsParameters.AccuracyMode; }
            set { PhysicsParameters.AccuracyMode = value; }
        }

        [Category("RF Preselector")]
        public bool UseRFPreselector
        {
            get { return PhysicsParameters.UseRFPreselector; }
            set { PhysicsParameters.UseRFPreselector = value; }
        }

        #endregion Properties

        #region Events
        /// <summary>
        /// Complete is not stored on this object: add and remove forward the handler to the
        /// algorithm, keyed by the store's Guid, so the algorithm decides when handlers run and
        /// with which arguments.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                // Both accessors take the same lock for the whole forward, so an add and a remove
                // on this request cannot interleave inside the algorithm's handler lists.
                System.Threading.Monitor.Enter(this.m_eventLock);
                
                // If the algorithm does not implement IFrequencyCountEventsAlgorithm, the cast
                // gives null and the handler is dropped without any error, so subscribing then has
                // no effect.
                IFrequencyCountEventsAlgorithm alg = m_algorithm as IFrequencyCountEventsAlgorithm;
                if (alg != null)
                {
                    // The handler is registered under this request's parameter Guid; several
                    // requests sharing one algorithm are told apart only by that key.
                    alg.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                }

                System.Threading.Monitor.Exit(this.m_eventLock);
            }
            remove
            {
                // Same locking and cast as in add, so a remove for an algorithm without event
                // support is also silently ignored.
                System.Threading.Monitor.Enter(this.m_eventLock);

                IFrequencyCountEventsAlgorithm alg = m_algorithm as IFrequencyCountEventsAlgorithm;
                if (alg != null)
                {
                    // Removal uses the same Guid as add, so it must be called while the store is
                    // the one the handler was added with for the keys to match.
                    alg.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                }

                System.Threading.Monitor.Exit(this.m_eventLock);
            }
        }

        #endregion Events

        #region Serializable stuff
       /// <summary>
       /// Builds one name=value line per setting, in the same names that ParsePropertyFromString
       /// checks. Numbers and enums use their default ToString, so doubles follow the current
       /// culture and enums are written by name; bools come out as True or False, which bool.Parse
       /// reads back.
       /// </summary>
       public override string ToString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Each line ends with AppendLine, so the whole text is split into settings by
            // newlines; a value that itself holds a newline would break that split, which is why
            // MixerSetup is encoded below.
            sb.AppendLine("CenterFrequency=" + this.CenterFrequency.ToString());
            sb.AppendLine("LOMode=" + this.LOMode.ToString());
            sb.AppendLine("DataSourceLocationType=" + this.DataSourceLocationType.ToString());
            sb.AppendLine("TriggerSource=" + this.TriggerSource.ToString());
            sb.AppendLine("TriggerLevel=" + this.TriggerLevel.ToString());
            sb.AppendLine("TriggerSlope=" + this.TriggerSlope.ToString());
            sb.AppendLine("TriggerDelayMode=" + this.TriggerDelayMode.ToString());
            sb.AppendLine("TriggerDelay=" + this.TriggerDelay.ToString());
            sb.AppendLine("TriggerGlitchMaskHigh=" + this.TriggerGlitchMaskHigh.ToString());
            sb.AppendLine("TriggerGlitchMaskLow=" + this.TriggerGlitchMaskLow.ToString());
            sb.AppendLine("TriggerHoldoffMode=" + this.TriggerHoldoffMode.ToString());
            sb.AppendLine("TriggerHoldoff=" + this.TriggerHoldoff.ToString());
            sb.AppendLine("AutoTriggerMode=" + this.AutoTriggerMode.ToString());
            sb.AppendLine("AutoTriggerTime=" + this.AutoTriggerTime.ToString());
            sb.AppendLine("FrameTrigOffsetOnce=" + this.FrameTrigOffsetOnce.ToString());
            sb.AppendLine("FrameTrigPeriod=" + this.FrameTrigPeriod.ToString());
            sb.AppendLine("FrameTrigSync=" + this.FrameTrigSync.ToString());
            sb.AppendLine("TVTriggerLine=" + this.TVTriggerLine.ToString());
            sb.AppendLine("TVTriggerField=" + this.TVTriggerField.ToString());
            sb.AppendLine("TVTriggerStandard=" + this.TVTriggerStandard.ToString());
            sb.AppendLine("TVTriggerSource=" + this.TVTriggerSource.ToString());
            sb.AppendLine("Trigger1Output=" + this.Trigger1Output.ToString());
            sb.AppendLine("Trigger1OutputPolarity=" + this.Trigger1OutputPolarity.ToString());
            sb.AppendLine("Trigger2Output=" + this.Trigger2Output.ToString());
            sb.AppendLine("Trigger2OutputPolarity=" + this.Trigger2OutputPolarity.ToString());
            sb.AppendLine("GateSource=" + this.GateSource.ToString());
            sb.AppendLine("GateLevel=" + this.GateLevel.ToString());
            sb.AppendLine("GateSlope=" + this.GateSlope.ToString());
            sb.AppendLine("GateDelay=" + this.GateDelay.ToString());
            sb.AppendLine("GateDuration=" + this.GateDuration.ToString());
            sb.AppendLine("ResolutionBW=" + this.ResolutionBW.ToString());
            sb.AppendLine("MechAttenuation=" + this.MechAttenuation.ToString());
            sb.AppendLine("ElecAttenuation=" + this.ElecAttenuation.ToString());
            sb.AppendLine("DCCoupled=" + this.DCCoupled.ToString());
            sb.AppendLine("SignalInput=" + this.SignalInput.ToString());
            sb.AppendLine("PreAmpMode=" + this.PreAmpMode.ToString());
            sb.AppendLine("IFGain=" + this.IFGain.ToString());
            sb.AppendLine("FrequencyReferenceSource=" + this.FrequencyReferenceSource.ToString());            
            sb.AppendLine("ExternalReferenceFrequency=" + this.ExternalReferenceFrequency.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + this.FrameTrigSyncGlitchMaskHigh.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + this.FrameTrigSyncGlitchMaskLow.ToString());
            sb.AppendLine("ResourceHandle=" + this.ResourceHandle.ToString());
            sb.AppendLine("AuxIFOutType=" + this.AuxIFOutType.ToString());
            sb.AppendLine("ArbIFOutFreq=" + this.ArbIFOutFreq.ToString());
            sb.AppendLine("ExternalReferenceLockBWType=" + this.ExternalReferenceLockBWType.ToString());
            
            // A null MixerSetup is written as a name with an empty value, so the line is still
            // present and ParsePropertyFromString will still reach the MixerSetup branch with an
            // empty string.
            if (null == this.MixerSetup)
            {
                sb.AppendLine("MixerSetup=");
            }
            else
            {
                //MixerSetup is not a simple property and this.MixerSetup.ToString() will
                //contain the characters '=' and ','. The Parameters class uses '=' and ','
                //to delimit properties when it is saved. Use the following work around
                //since MixerSetup.ToString() is output  in a multiline format.
                //substitute the character '=' with '&'
                //substitute the character ',' with '%'
                //substitute Environment.NewLine with '|'
                //These characters are reverse substituted when MixerSetup.Parse() is called
                sb.AppendLine("MixerSetup=" + this.MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine,"|").Replace(",","%"));
            }
            // The rest of the settings follow the encoded MixerSetup line, each again on its own
            // line, with UseRFPreselector written last.
            sb.AppendLine("UsePreselector=" + this.UsePreselector.ToString());   
            sb.AppendLine("LowBandSwitchBypass=" + this.LowBandSwitchBypass.ToString());
            sb.AppendLine("MechanicalAttenuatorBypass=" + this.MechanicalAttenuatorBypass.ToString());
            sb.AppendLine("UseExternalSwitchBox=" + this.UseExternalSwitchBox.ToString());
            sb.AppendLine("ExternalRxInSwitch=" + this.ExternalRxInSwitch.ToString());
            sb.AppendLine("ExternalRxPreampOn=" + this.ExternalRxPreampOn.ToString());
            sb.AppendLine("VarPreampGain=" + this.VarPreampGain.ToString());
            sb.AppendLine("FeElectAttenuation=" + this.FeElectAttenuation.ToString());
            sb.AppendLine("AutoFeGainMode=" + this.AutoFeGainMode.ToString());
            sb.AppendLine("AutoFeGain=" + this.AutoFeGain.ToString());
            sb.AppendLine("SecondInputAttenuation=" + this.SecondInputAttenuation.ToString());
            sb.AppendLine("AccuracyMode=" + this.AccuracyMode.ToString());
            sb.AppendLine("UseRFPreselector=" + this.UseRFPreselector.ToString());
            // The text ends with a newline after the last setting, because every line, the last
            // one included, is written with AppendLine.
            return sb.ToString();
        }

        /// <summary>
        /// Sets the member value of the parameter with the name specified by
        /// the string, "name" from the string "val". 
        /// </summary>
        /// <param name="name">The name of the parameter to set.</param>
        /// <param name="val">The value of the parameter to set.</param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Names are tested one at a time with String.Compare against the whole name, and each
            // match returns at once, so only one setting changes per call. An unknown name matches
            // nothing and the method returns with no change and no error. A value that cannot be
            // parsed throws from the matching Parse call before the setter runs, so the old value
            // stays.
            if (String.Compare(name, "CenterFrequency") == 0)
            {
                // double.Parse reads with the current culture, the same culture ToString used when
                // writing, so a saved string reads back reliably only under the same culture
                // settings; for example "1000000000" gives 1e9.
                CenterFrequency = double.Parse(val);
                return;
            }
            if (String.Compare(name, "LOMode") == 0)
            {
                // Enum.Parse here is case-sensitive and throws ArgumentException for text that is
                // not a name of the enum; it also accepts the underlying number written as text.
                LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
                return;
            }
            if (String.Compare(name, "DataSourceLocationType") == 0)
            {
                DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
                return;
            }
            if (String.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
                return;
            }
            if (String.Compare(name, "TriggerLevel") == 0)
            {
                TriggerLevel = double.Parse(val);
                return;
            }
            if (String.Compare(name, "TriggerSlope") == 0)
            {
                TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
                return;
            }
            if (String.Compare(name, "TriggerDelayMode") == 0)
            {
                // bool.Parse accepts True or False in any letter case, with surrounding
                // whitespace, and throws FormatException for anything else, such as 1 or yes.
                TriggerDelayMode = bool.Parse(val);
                return;
            }
            // TriggerDelay and TriggerDelayMode are different names, and since the comparison is
            // on the whole string, the shorter name never matches the longer one, whichever branch
            // comes first.
            if (String.Compare(name, "TriggerDelay") == 0)
            {
                TriggerDelay = double.Parse(val);
                return;
            }
            if (String.Compare(name, "TriggerGlitchMaskHigh") == 0)
            {
                TriggerGlitchMaskHigh = double.Parse(val);
                return;
            }
            if (String.Compare(name, "TriggerGlitchMaskLow") == 0)
            {
                TriggerGlitchMaskLow = double.Parse(val);
                return;
            }
            if (String.Compare(name, "TriggerHoldoffMode") == 0)
            {
                TriggerHoldoffMode = bool.Parse(val);
                return;
            }
            if (String.Compare(name, "TriggerHoldoff") == 0)
            {
                TriggerHoldoff = double.Parse(val);
                return;
            }
            if (String.Compare(name, "AutoTriggerMode") == 0)
            {
                AutoTriggerMode = bool.Parse(val);
                return;
            }
            if (String.Compare(name, "AutoTriggerTime") == 0)
            {
                AutoTriggerTime = double.Parse(val);
                return;
            }
            if (String.Compare(name, "FrameTrigOffsetOnce") == 0)
            {
                FrameTrigOffsetOnce = double.Parse(val);
                return;
            }
            if (String.Compare(name, "FrameTrigPeriod") == 0)
            {
                FrameTrigPeriod = double.Parse(val);
                return;
            }
            if (String.Compare(name, "FrameTrigSync") == 0)
            {
                FrameTrigSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
                return;
            }
            if (String.Compare(name, "TVTriggerLine") == 0)
            {
                // int.Parse throws FormatException for text such as "3.0", so this setting must be
                // saved as a whole number.
                TVTriggerLine = int.Parse(val);
                return;
            }
            if (String.Compare(name, "TVTriggerField") == 0)
            {
                TVTriggerField = (TVTriggerField)Enum.Parse(typeof(TVTriggerField), val);
                return;
            }

            if (String.Compare(name, "TVTriggerStandard") == 0)
            {
                TVTriggerStandard = (TVTriggerStandard)Enum.Parse(typeof(TVTriggerStandard), val);
                return;
            }

            if (String.Compare(name, "TVTriggerSource") == 0)
            {
                TVTriggerSource = (TVTriggerSource)Enum.Parse(typeof(TVTriggerSource), val);
                return;
            }

            if (String.Compare(name, "Trigger1Output") == 0)
            {
                Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
                return;
            }

            if (String.Compare(name, "Trigger1OutputPolarity") == 0)
            {
                Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
                return;
            }

            if (String.Compare(name, "Trigger2Output") == 0)
            {
                Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
                return;
            }

            if (String.Compare(name, "Trigger2OutputPolarity") == 0)
            {
                Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
                return;
            }

            if (String.Compare(name, "GateSource") == 0)
            {
                GateSource = (GateSource)Enum.Parse(typeof(GateSource), val);
                return;
            }
            if (String.Compare(name, "GateLevel") == 0)
            {
                GateLevel = double.Parse(val);
                return;
            }
            if (String.Compare(name, "GateSlope") == 0)
            {
                GateSlope = (GateSlope)Enum.Parse(typeof(GateSlope), val);
                return;
            }
            if (String.Compare(name, "GateDelay") == 0)
            {
                GateDelay = double.Parse(val);
                return;
            }
            if (String.Compare(name, "GateDuration") == 0)
            {
                GateDuration = double.Parse(val);
                return;
            }
            if (String.Compare(name, "ResolutionBW") == 0)
            {
                ResolutionBW = double.Parse(val);
                return;
            }
            if (String.Compare(name, "MechAttenuation") == 0)
            {
                MechAttenuation = double.Parse(val);
                return;
            }
            if (String.Compare(name, "ElecAttenuation") == 0)
            {
                ElecAttenuation = double.Parse(val);
                return;
            }
            if (String.Compare(name, "DCCoupled") == 0)
            {
                DCCoupled = bool.Parse(val);
                return;
            }
            if (String.Compare(name, "SignalInput") == 0)
            {
                SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
                return;
            }
            if (String.Compare(name, "PreAmpMode") == 0)
            {
                PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
                return;
            }
            if (String.Compare(name, "IFGain") == 0)
            {
                IFGain = double.Parse(val);
                return;
            }
            if (String.Compare(name, "FrequencyReferenceSource") == 0)
            {
                FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
                return;
            }
            if (String.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                ExternalReferenceFrequency = double.Parse(val);
                return;
            }
            if (String.Compare(name, "FrameTrigSyncGlitchMaskHigh") == 0)
            {
                FrameTrigSyncGlitchMaskHigh = double.Parse(val);
                return;
            }
            if (String.Compare(name, "FrameTrigSyncGlitchMaskLow") == 0)
            {
                FrameTrigSyncGlitchMaskLow = double.Parse(val);
                return;
            }
            if (String.Compare(name, "ResourceHandle") == 0)
            {
                // new Guid(val) throws FormatException if the text is not a Guid, leaving
                // ResourceHandle unchanged.
                ResourceHandle = new Guid(val);
                return;
            }
            if (String.Compare(name, "AuxIFOutType") == 0)
            {
                AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
                return;
            }
            if (String.Compare(name, "ArbIFOutFreq") == 0)
            {
                ArbIFOutFreq = double.Parse(val);
                return;
            }
            if (String.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
                return;
            }

            // The text arriving here is the encoded form written by ToString, with '&', '%' and
            // '|' in place of '=', ',' and newlines, and it is handed to MixerSetup.Parse
            // unchanged, which the ToString comment states undoes those substitutions. For example
            // "A&1%B&2|C&3" stands for the lines "A=1,B=2" and "C=3".
            if (String.Compare(name, "MixerSetup") == 0)
            {
                // The parsed object replaces the stored MixerSetup reference as a whole, so anyone
                // still holding the previous instance keeps the old settings.
                this.MixerSetup = PelraRel.SAPhysics.ExternalMixing.MixerSetup.Parse(val);
                return;
            }
            if (String.Compare(name, "UsePreselector") == 0)
            {
                UsePreselector = bool.Parse(val);
                return;
            }
            if (String.Compare(name, "LowBandSwitchBypass") == 0)
            {
                LowBandSwitchBypass = bool.Parse(val);
                return;
            }
            if (String.Compare(name, "MechanicalAttenuatorBypass") == 0)
            {
                MechanicalAttenuatorBypass = bool.Parse(val);
                return;
            }
            if (String.Compare(name, "UseExternalSwitchBox") == 0)
            {
                UseExternalSwitchBox = bool.Parse(val);
                return;
            }

            if (String.Compare(name, "ExternalRxInSwitch") == 0)
            {
                ExternalRxInSwitch = (ExternalSignalInput)Enum.Parse(typeof(ExternalSignalInput), val);
                return;
            }
            if (String.Compare(name, "ExternalRxPreampOn") == 0)
            {
                ExternalRxPreampOn = bool.Parse(val);
                return;
            }
            if (String.Compare(name, "VarPreampGain") == 0)
            {
                VarPreampGain = double.Parse(val);
                return;
            }
            if (String.Compare(name, "FeElectAttenuation") == 0)
            {
                FeElectAttenuation = double.Parse(val);
                return;
            }
            // AutoFeGainMode and AutoFeGain a few lines below are again distinct whole-name
            // matches, so their order among the branches does not matter.
            if (String.Compare(name, "AutoFeGainMode") == 0)
            {
                AutoFeGainMode = bool.Parse(val);
                return;
            }
            if (String.Compare(name, "AutoFeGain") == 0)
            {
                AutoFeGain = double.Parse(val);
                return;
            }
            if (String.Compare(name, "SecondInputAttenuation") == 0)
            {
                SecondInputAttenuation = double.Parse(val);
                return;
            }
            if (String.Compare(name, "AccuracyMode") == 0)
            {
                AccuracyMode = (FrequencyCountAccuracy)Enum.Parse(typeof(FrequencyCountAccuracy), val);
                return;
            }
            // Last branch; a name that reaches past it, including one that differs only in letter
            // case from a known name, is ignored without an error.
            if (String.Compare(name, "UseRFPreselector") == 0)
            {
                UseRFPreselector = bool.Parse(val);
                return;
            }
        }

        #endregion Serializable stuff
    }
}
