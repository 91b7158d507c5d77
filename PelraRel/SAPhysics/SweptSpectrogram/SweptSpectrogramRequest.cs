using System;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using System.ComponentModel;
using System.Globalization;

using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.FrequencyMaskTrigger;

namespace PelraRel.SAPhysics.SweptSpectrogram
{
    /// <summary>
    /// The SweptSpectrogram physics request
    /// </summary>
    // This attribute is required to permit remote calls to the object
    [Serializable]

    public class SweptSpectrogramRequest : PhysicsRequest, ISweptSpectrogramRequest, ISweptSpectrogramParams, ISweptSpectrogramEvents
    {
        /// <summary>
        /// Synchronization object used to set locks around event handler
        /// connections and disconnections.
        /// </summary>
        private object m_eventLock = new object();


        // Typed access to the SweptSpectrogram parameters
        public SweptSpectrogramParameters PhysicsParameters

        {
            // This returns null if m_Parameters has been replaced by a different parameters type.
            // In that case every accessor below throws NullReferenceException.
            get { return m_Parameters as SweptSpectrogramParameters; }
        }

        /// <summary>
        /// Previews the current settings and returns the result as a
        /// CompleteEventArgs object.
        /// </summary>
        /// <returns></returns>
        public CompleteEventArgs PreviewSettings()
        {
            // The algorithm is handed a clone, so anything it changes while previewing does not
            // reach this request's live parameters. If the result is not a CompleteEventArgs, the
            // method returns null.
            var ri =
                  m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;

            return ri;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SweptSpectrogramRequest"/> class.
        /// </summary>
        /// <param name="algorithm">The algorithm.</param>
        public SweptSpectrogramRequest(IPhysicsAlgorithm algorithm)
            : base(algorithm)
        {
            // The parameters object must exist before any default is set, because every accessor
            // goes through PhysicsParameters.
            m_Parameters = new SweptSpectrogramParameters();
            // The base constructor assigns m_algorithm before this body runs, so the parameters
            // receive that same algorithm.
            m_Parameters.Algorithm = m_algorithm;

            // Set Default parameters here.
            PhysicsParameters.CenterFrequency = 50000000;
            PhysicsParameters.DCCoupled = false;
            PhysicsParameters.ElecAttenuation = 0;
            PhysicsParameters.ElecAttBypass = true;
            PhysicsParameters.LOMode = LOMode.SLW;
            PhysicsParameters.MechAttenuation = 10;
            PhysicsParameters.SignalInput = SignalInput.FpMainRf;
            PhysicsParameters.Span = 1000000;
            PhysicsParameters.SweepTime = 1.0E-3;
            PhysicsParameters.TriggerDelay = 0;
            PhysicsParameters.TriggerDelayMode = false;
            PhysicsParameters.TriggerGlitchMaskHigh = 0.0;
            PhysicsParameters.TriggerGlitchMaskLow = 0.0;
            PhysicsParameters.TriggerHoldoff = 0.0;
            PhysicsParameters.TriggerHoldoffMode = false;
            PhysicsParameters.TriggerLevel = 0.5;
            PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.TriggerSource = TriggerSource.Free;
            PhysicsParameters.PreAmpMode = PreAmpMode.Off;
            PhysicsParameters.UsePreSelector = true;
            PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            PhysicsParameters.ExternalReferenceFrequency = 10E6;
            PhysicsParameters.SweepAccuracyMode = true;
            PhysicsParameters.DataSourceLocation = "SweptSpectrogram.csv";
            PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Local;
            PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
            // Guid.Empty means no resource handle is set.
            PhysicsParameters.ResourceHandle = Guid.Empty;
            PhysicsParameters.VarPreampGain = 0;
            PhysicsParameters.FeElectAttenuation = 0;
            PhysicsParameters.AutoFeGainMode = false;
            PhysicsParameters.AutoFeGain = -10;
            PhysicsParameters.AuxIFOutType = AuxIFOutType.Off;
            PhysicsParameters.ArbIFOutFreq = 70E6;
            PhysicsParameters.AnalogOutType = AnalogOutType.Off;
            PhysicsParameters.LowBandSwitchBypass = false;
            PhysicsParameters.MechanicalAttenuatorBypass = false;
            // -1 means the band is not locked, per the BandLock accessor.
            PhysicsParameters.BandLock = -1;
            PhysicsParameters.MixerSetup = new MixerSetup();
            PhysicsParameters.IFGain = 0.0;
            PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            PhysicsParameters.ParkPreselector = false;
            PhysicsParameters.PreSelectorOffset = 0.0;
            PhysicsParameters.YtfLowNoise = false;
            PhysicsParameters.Trigger1Output = TriggerOutType.Sweeping;
            PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.Trigger2Output = TriggerOutType.Off;
            PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.ForceFrameTrigSync = false;
            PhysicsParameters.FrameTrigSync = PeriodTrigSyncSource.None;
            PhysicsParameters.ParkLO = ParkLOMode.Off;
            PhysicsParameters.ParkLOFrequency = 0.0;
            PhysicsParameters.AutoTriggerMode = false;
            PhysicsParameters.AutoTriggerTime = 0.0;
            PhysicsParameters.IFBW = 1.0E+6;
            PhysicsParameters.SampleTime = 200.0E-9;
            PhysicsParameters.ChannelFilterMode = ChannelFilterTapMode.Real;
            PhysicsParameters.ChannelFilterAlpha = 0.2;
            PhysicsParameters.ChannelFilterBandwidth = 0.8;
            PhysicsParameters.ChannelFilterDelay = 0;
            PhysicsParameters.ChannelFilterTapCount = 256;
            PhysicsParameters.ChannelFilterShape = ChannelFilterShapeEnum.None;
            // The default tap array length matches the default ChannelFilterTapCount of 256, and
            // all its entries start at zero.
            PhysicsParameters.ChannelFilterTaps = new double[256];
            PhysicsParameters.FilterShape = RBWType.FlatTop;

            PhysicsParameters.FrameTrigOffsetOnce = 0.0;
            PhysicsParameters.FrameTriggerPeriod = 1.0E-3;
            PhysicsParameters.FrameTriggerSync = PeriodTrigSyncSource.None;
            PhysicsParameters.FrameTrigSyncGlitchMaskHigh = 0.0;
            PhysicsParameters.FrameTrigSyncGlitchMaskLow = 0.0;
            PhysicsParameters.SyncRoute = SyncConfig.None;
            PhysicsParameters.SetupOnly = false;
            PhysicsParameters.EnableAuxTriggerDelay = true;
            PhysicsParameters.RelativeWBBurstTrigger = false;
            PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = 0.1;
            // The trigger setup starts as null. ToString writes it as an empty value, and reading
            // that back yields a default-constructed setup instead of null.
            PhysicsParameters.FrequencyMaskTriggerSetup = null;
            PhysicsParameters.TriggerDelayPoints = 0;
            PhysicsParameters.TriggerTimeQualificationCriterion = TriggerTimeQualificationCriteria.None;
            PhysicsParameters.TriggerTimeQualifyDuration1 = 0.0;
            PhysicsParameters.TriggerTimeQualifyDuration2 = 0.0;
            PhysicsParameters.AmplitudeScale = 10.0;
            PhysicsParameters.AmplitudeOffset = 0.0;
            PhysicsParameters.FFTWindow = FFTWindowType.FlatTop;
            PhysicsParameters.FFTWindowLength = 1024;
            PhysicsParameters.FFTOverlapEnabled = true;
            PhysicsParameters.FFTOverlapPoints = 0;
            PhysicsParameters.DetectorMode = DetectorMode.Sample;
            
            // This is created last, so it uses the Guid of the parameters built above. The same
            // Guid keys the event handlers registered below.
            m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));

        }

        #region Accessors

        /// <summary>
        /// center frequency (Hz). Required only when Center frequency LO mode is specified.
        /// </summary>
        /// <value>The center frequency.</value>
        public double CenterFrequency
        {
            get { return PhysicsParameters.CenterFrequency; }
            set { PhysicsParameters.CenterFrequency = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [DC coupled].
        /// </summary>
        /// <value><c>true</c> if [DC coupled]; otherwise, <c>false</c>.</value>
        public bool DCCoupled
        {
            get { return PhysicsParameters.DCCoupled; }
            set { PhysicsParameters.DCCoupled = value; }
        }

        /// <summary>
        /// Electrical Attenuator value
        /// </summary>
        /// <value>The elec attenuation.</value>
        public double ElecAttenuation
        {
            get { return PhysicsParameters.ElecAttenuation; }
            set { PhysicsParameters.ElecAttenuation = value; }
        }

        /// <summary>
        /// When set true, elec front end attenuator will be switched in
        /// when added on top of existing attenuation.
        /// </summary>
        /// <value><c>true</c> if [elec att bypass]; otherwise, <c>false</c>.</value>
        public bool ElecAttBypass
        {
            get { return PhysicsParameters.ElecAttBypass; }
            set { PhysicsParameters.ElecAttBypass = value; }
        }

        /// <summary>
        /// LO Phase restart mode.
        /// </summary>
        /// <value>The LO mode.</value>
        public LOMode LOMode
        {
            get { return PhysicsParameters.LOMode; }
            set { PhysicsParameters.LOMode = value; }
        }

        /// <summary>
        /// The Mechanical attenuation value for the instrument. It is in dB with a range of 0
        /// to the 30hz or 60 dB as its maximum, depending upon the instrument.
        /// Note: This parameter will impact Image attenuation levels.
        /// </summary>
        /// <value>The mech attenuation.</value>
        public double MechAttenuation
        {
            get { return PhysicsParameters.MechAttenuation; }
            set { PhysicsParameters.MechAttenuation = value; }
        }

        /// <summary>
        /// [RF-1.3.3.4]
        /// RF Port Selector
        /// </summary>
        /// <value>The signal input.</value>
        public SignalInput SignalInput
        {
            get { return PhysicsParameters.SignalInput; }
            set { PhysicsParameters.SignalInput = value; }
        }

        /// <summary>
        /// span (Hz).
        /// </summary>
        /// <value>The span.</value>
        public double Span
        {
            get { return PhysicsParameters.Span; }
            set { PhysicsParameters.Span = value; }
        }

        /// <summary>
        /// sweep acquisition time (s)
        /// </summary>
        /// <value>The sweep time.</value>
        public double SweepTime
        {
            get { return PhysicsParameters.SweepTime; }
            set { PhysicsParameters.SweepTime = value; }
        }

        /// <summary>
        /// trigger delay (s)
        /// </summary>
        /// <value>The trigger delay.</value>
        public double TriggerDelay
        {
            get { return PhysicsParameters.TriggerDelay; }
            set { PhysicsParameters.TriggerDelay = value; }
        }

        /// <summary>
        /// Trigger Delay, true for delay in time, false for delay in trace points.
        /// </summary>
        /// <value><c>true</c> if [trigger delay mode]; otherwise, <c>false</c>.</value>
        public bool TriggerDelayMode
        {
            get { return PhysicsParameters.TriggerDelayMode; }
            set { PhysicsParameters.TriggerDelayMode = value; }
        }

        /// <summary>
        /// Trigger High level pulse Glitch Removal
        /// </summary>
        /// <value>The trigger glitch mask high.</value>
        public double TriggerGlitchMaskHigh
        {
            get { return PhysicsParameters.TriggerGlitchMaskHigh; }
            set { PhysicsParameters.TriggerGlitchMaskHigh = value; }
        }

        /// <summary>
        /// Trigger Low level pulse Glitch Removal
        /// </summary>
        /// <value>The trigger glitch mask low.</value>
        public double TriggerGlitchMaskLow
        {
            get { return PhysicsParameters.TriggerGlitchMaskLow; }
            set { PhysicsParameters.TriggerGlitchMaskLow = value; }
        }

        /// <summary>
        /// holdoff in triggers (if in holdoff mode)
        /// </summary>
        /// <value>The trigger holdoff.</value>
        public double TriggerHoldoff
        {
            get { return PhysicsParameters.TriggerHoldoff; }
            set { PhysicsParameters.TriggerHoldoff = value; }
        }

        /// <summary>
        /// holdoff mode -- true for holdoff in time, false for holdoff in sweeps
        /// </summary>
        /// <value><c>true</c> if [trigger holdoff mode]; otherwise, <c>false</c>.</value>
        public bool TriggerHoldoffMode
        {
            get { return PhysicsParameters.TriggerHoldoffMode; }
            set { PhysicsParameters.TriggerHoldoffMode = value; }
        }

        /// <summary>
        /// trigger level (V)
        /// </summary>
        /// <value>The trigger level.</value>
        public double TriggerLevel
        {
            get { return PhysicsParameters.TriggerLevel; }
            set { PhysicsParameters.TriggerLevel = value; }
        }

        /// <summary>
        /// trigger slope -- positive, negative or both
        /// </summary>
        /// <value>The trigger slope.</value>
        public TriggerSlope TriggerSlope
        {
            get { return PhysicsParameters.TriggerSlope; }
            set { PhysicsParameters.TriggerSlope = value; }
        }

        /// <summary>
        /// [RF-A.6.1.5]/[RF-A.6.1.7]
        /// trigger source.
        /// </summary>
        /// <value>The trigger source.</value>
        public TriggerSource TriggerSource
        {
            get { return PhysicsParameters.TriggerSource; }
            set { PhysicsParameters.TriggerSource = value; }
        }


        /// <summary>
        /// [RF-2.3.3]
        /// Version B18: Preamp Mode -- external/internal/automatic
        /// </summary>
        /// <value>The pre amp mode.</value>
        public PreAmpMode PreAmpMode
        {
            get { return PhysicsParameters.PreAmpMode; }
            set { PhysicsParameters.PreAmpMode = value; }
        }


        /// <summary>
        /// whether to use preselector or not
        /// </summary>
        /// <value><c>true</c> if [use pre selector]; otherwise, <c>false</c>.</value>
        public bool UsePreSelector
        {
            get { return PhysicsParameters.UsePreSelector; }
            set { PhysicsParameters.UsePreSelector = value; }
        }


        /// <summary>
        /// [RF-2.3.5]
        /// Version B18: Reference Oscillator Source: External or Internal
        /// </summary>
        /// <value>The frequency reference source.</value>
        public FrequencyReferenceType FrequencyReferenceSource
        {
            get { return PhysicsParameters.FrequencyReferenceSource; }
            set { PhysicsParameters.FrequencyReferenceSource = value; }
        }



        /// <summary>
        /// [RF-2.3.6]
        /// Version B18: External oscillator frequency. Available on RTSA
        /// </summary>
        /// <value>The external reference frequency.</value>
        public double ExternalReferenceFrequency
        {
            get { return PhysicsParameters.ExternalReferenceFrequency; }
            set { PhysicsParameters.ExternalReferenceFrequency = value; }
        }
        /// <summary>
		/// This is the mode of operation that determines the 20Khz dithering problem.
        /// If set false, the 20Khz dithering will be removed and the x-axis amp accuracy will be restored.
        /// If set true, the 20Khz dithering will remain visible on the screen and the x-axis amp accuracy will be degraded.
        /// </summary>
        /// <value><c>true</c> if [sweep accuracy mode]; otherwise, <c>false</c>.</value>
        public bool SweepAccuracyMode
        {
            get { return PhysicsParameters.SweepAccuracyMode; }
            set { PhysicsParameters.SweepAccuracyMode = value; }
        }

        /// <summary>
		/// Location of the data source.
		/// </summary>
		/// <value>The data source location.</value>

        [Category("Data Source")]
        public string DataSourceLocation
        {

            get { return PhysicsParameters.DataSourceLocation; }
            set { PhysicsParameters.DataSourceLocation = value; }
        }


        /// <summary>
        /// Local or remote data source
        /// </summary>
        /// <value>The type of the data source location.</value>
        [Category("Data Source")]
        public DataSource.LocationType DataSourceLocationType
        {
            get { return PhysicsParameters.DataSourceLocationType; }
            set { PhysicsParameters.DataSourceLocationType = value; }
        }

        /// <summary>
        /// How the data is simulated
        /// </summary>
        /// <value>The type of the data source simulation.</value>
        [Category("Data Source")]
        public DataSource.SimulationType DataSourceSimulationType
        {
            get { return PhysicsParameters.DataSourceSimulationType; }
            set { PhysicsParameters.DataSourceSimulationType = value; }
        }

        /// <summary>
        /// [RF-2.3.8]
        /// Version B18: Resource handle to lock External Oscillator
        /// </summary>
        /// <value>The resource handle.</value>
        public Guid ResourceHandle
        {
            get { return PhysicsParameters.ResourceHandle; }
            set { PhysicsParameters.ResourceHandle = value; }
        }

        /// <summary>
        /// [RF-1.3.3.5]
        /// The variable preamp gain value.  Sets the preamp gain
        /// attenuation value in dBs and turns the gain on.
        /// </summary>
        /// <value>The var preamp gain.</value>
        public double VarPreampGain
        {
            get { return PhysicsParameters.VarPreampGain; }
            set { PhysicsParameters.VarPreampGain = value; }
        }

        /// <summary>
        /// [RF-1.3.3.2]
        /// Front end electrical attenuation value
        /// </summary>
        /// <value>The fe elect attenuation.</value>
        public double FeElectAttenuation
        {
            get { return PhysicsParameters.FeElectAttenuation; }
            set { PhysicsParameters.FeElectAttenuation = value; }
        }

        /// <summary>
        /// [SA-x] Auto Fe Gain mode.
        ///        When set true, Auto Ref Level is turned on.
        /// </summary>
        /// <value><c>true</c> if [auto fe gain mode]; otherwise, <c>false</c>.</value>
        public bool AutoFeGainMode
        {
            get { return PhysicsParameters.AutoFeGainMode; }
            set { PhysicsParameters.AutoFeGainMode = value; }
        }

        /// <summary>
        /// [SA-x] Auto Fe Gain (dbm).
        ///        The level to add to the peak to set the value
        ///        of the Ref level.
        /// </summary>
        /// <value>The auto fe gain.</value>
        public double AutoFeGain
        {
            get { return PhysicsParameters.AutoFeGain; }
            set { PhysicsParameters.AutoFeGain = value; }
        }

        /// <summary>
        /// [SA-x] Auxiliary IF OutType -- Enum with possible values Off, RBW, Sweep
        /// </summary>
        /// <value>Type of the aux IF out.</value>
        [Category("Aux IF Out")]
        public AuxIFOutType AuxIFOutType
        {
            get { return PhysicsParameters.AuxIFOutType; }
            set { PhysicsParameters.AuxIFOutType = value; }
        }

        /// <summary>
        /// [SA-x] Arbitrary IF with Aux IF Out
        /// </summary>
        /// <value>The arb IF out freq.</value>
        [Category("Aux IF Out")]
        public double ArbIFOutFreq
        {
            get { return PhysicsParameters.ArbIFOutFreq; }
            set { PhysicsParameters.ArbIFOutFreq = value; }
        }

        /// <summary>
        /// [SA-x] The type of signal chosen for output to Screen Video on the Rear Panel.
        /// </summary>
        /// <value>Type of the analog out.</value>
        [Category("Screen Video")]
        public AnalogOutType AnalogOutType
        {
            get { return PhysicsParameters.AnalogOutType; }
            set { PhysicsParameters.AnalogOutType = value; }
        }

        /// <summary>
        /// To control input solidstate switch when true will
        /// bypass the switch.
        /// </summary>
        /// <value><c>true</c> if [low band switch bypass]; otherwise, <c>false</c>.</value>
        public bool LowBandSwitchBypass
        {
            get { return PhysicsParameters.LowBandSwitchBypass; }
            set { PhysicsParameters.LowBandSwitchBypass = value; }
        }

        /// <summary>
        /// To bypass the Mechanical Attenuator for counter measures,
        /// etc.
        /// </summary>
        /// <value><c>true</c> if [mechanical attenuator bypass]; otherwise, <c>false</c>.</value>
        public bool MechanicalAttenuatorBypass
        {
            get { return PhysicsParameters.MechanicalAttenuatorBypass; }
            set { PhysicsParameters.MechanicalAttenuatorBypass = value; }
        }

        /// <summary>
        /// [RF-2.3.4] 
        /// This is a combination of parameters. -1 = Not band locked. 0,1,2 =
        /// Band 1,2,3. For the SA UI, setting 0,1 or 2 will also turn on the Low Band Switch and
        /// Mech Bypass. This is user oriented. For the code side using physics directly, this parameter
        /// should be "smarter" %-) and do the constituent parameter settings.
        /// Only used in SA products.
        /// </summary>
        /// <value>The band lock.</value>
        public int BandLock
        {
            get { return PhysicsParameters.BandLock; }
            set { PhysicsParameters.BandLock = value; }
        }

        /// <summary>
        /// Gets or sets the mixer setup.
        /// </summary>
        /// <value>The mixer setup.</value>
        [Category("ExternalMixing")]
        public MixerSetup MixerSetup
        {
            get { return PhysicsParameters.MixerSetup; }
            set { PhysicsParameters.MixerSetup = value; }
        }

        /// <summary>
        /// Defaulted to 0 for all product at the BB. Use AutoFe Gain to control the gain needs to achive
        /// the desire noise floor.
        /// </summary>
        /// <value>The IF gain.</value>
        public double IFGain
        {
            get { return PhysicsParameters.IFGain; }
            set { PhysicsParameters.IFGain = value; }
        }

        /// <summary>
        /// [RF-2.3.9]
        /// Version B19: External Reference Lock BW type.
        /// </summary>
        /// <value>The external reference lock BW type.</value>
        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get { return PhysicsParameters.ExternalReferenceLockBWType; }
            set { PhysicsParameters.ExternalReferenceLockBWType = value; }
        }


        /// <summary>
        /// With the preselector turned on, knowing that it is
        /// tuned based on LO "bands" you can get an error when this
        /// pass the band. When Park PreSelector is truned on, the preselector
        /// will stay tuned to its original band, avoiding flyback errors.
        /// </summary>
        /// <value><c>true</c> if [park preselector]; otherwise, <c>false</c>.</value>
        public bool ParkPreselector
        {
            get { return PhysicsParameters.ParkPreselector; }
            set { PhysicsParameters.ParkPreselector = value; }
        }

        /// <summary>
        /// Sets the offset off of the tracking preselector by this value in Hz.
        /// </summary>
        /// <value>The pre selector offset.</value>
        public double PreSelectorOffset
        {
            get { return PhysicsParameters.PreSelectorOffset; }
            set { PhysicsParameters.PreSelectorOffset = value; }
        }


        /// <summary>
        /// [RF-1.3.3.9]
        /// Ytf low noise mode for &lt;30kHz operation
        /// </summary>
        /// <value><c>true</c> if [YTF low noise]; otherwise, <c>false</c>.</value>
        public bool YtfLowNoise
        {
            get { return PhysicsParameters.YtfLowNoise; }
            set { PhysicsParameters.YtfLowNoise = value; }
        }


        /// <summary>
        /// [RF-1.3.3.11]
        /// Trigger 1 output enumeration that specifies what trigger output phenomen should be
        /// driven on trigger1 (the analyzer's front panel trigger output port).
        /// </summary>
        /// <value>The trigger1 output.</value>
        public TriggerOutType Trigger1Output
        {
            get { return PhysicsParameters.Trigger1Output; }
            set { PhysicsParameters.Trigger1Output = value; }
        }


        /// <summary>
        /// [RF-1.3.3.12]
        /// Trigger 1 output polarity enumeration that specifies Positive vs Negative polarity of the trigger1 output signal.
        /// </summary>
        /// <value>The trigger1 output polarity.</value>
        public TriggerOutPolarity Trigger1OutputPolarity
        {
            get { return PhysicsParameters.Trigger1OutputPolarity; }
            set { PhysicsParameters.Trigger1OutputPolarity = value; }
        }


        /// <summary>
        /// [RF-1.3.3.13]
        /// Trigger 2 output enumeration that specifies what trigger output phenomen should be
        /// driven on trigger2.
        /// </summary>
        /// <value>The trigger2 output.</value>
        public TriggerOutType Trigger2Output
        {
            get { return PhysicsParameters.Trigger2Output; }
            set { PhysicsParameters.Trigger2Output = value; }
        }


        /// <summary>
        /// [RF-1.3.3.14]
        /// Trigger 2 output polarity enumeration that specifies Positive vs Negative polarity of the trigger2 output signal.
        /// </summary>
        /// <value>The trigger2 output polarity.</value>
        public TriggerOutPolarity Trigger2OutputPolarity
        {
            get { return PhysicsParameters.Trigger2OutputPolarity; }
            set { PhysicsParameters.Trigger2OutputPolarity = value; }
        }


        /// <summary>
        /// [RF-1.3.3.15]
        /// Force Frame Trigger Sync to be driven even when not used as a trigger. When
        /// synching the front panel to LO, etc. However, note, self coherency will prevail
        /// when it comes down to settings.
        /// </summary>
        /// <value><c>true</c> if [force frame trig sync]; otherwise, <c>false</c>.</value>
        public bool ForceFrameTrigSync
        {
            get { return PhysicsParameters.ForceFrameTrigSync; }
            set { PhysicsParameters.ForceFrameTrigSync = value; }
        }

        /// <summary>
        /// [RF-1.3.3.15]
        /// Sets the instrument's Frame Trigger Sync driver to the selected value.
        /// </summary>
        /// <value>The frame trig sync.</value>
        public PeriodTrigSyncSource FrameTrigSync
        {
            get { return PhysicsParameters.FrameTrigSync; }
            set { PhysicsParameters.FrameTrigSync = value; }
        }

        /// <value>The park LO.</value>
        public ParkLOMode ParkLO
        {
            get { return PhysicsParameters.ParkLO; }
            set { PhysicsParameters.ParkLO = value; }
        }

        /// <value>The park LO frequency.</value>
        public double ParkLOFrequency
        {
            get { return PhysicsParameters.ParkLOFrequency; }
            set { PhysicsParameters.ParkLOFrequency = value; }
        }

        /// <value><c>true</c> if [auto trigger mode]; otherwise, <c>false</c>.</value>
        public bool AutoTriggerMode
        {
            get { return PhysicsParameters.AutoTriggerMode; }
            set { PhysicsParameters.AutoTriggerMode = value; }
        }

        /// <value>The auto trigger time.</value>
        public double AutoTriggerTime
        {
            get { return PhysicsParameters.AutoTriggerTime; }
            set { PhysicsParameters.AutoTriggerTime = value; }
        }

        /// <summary>
        /// SweptSpectrum analyzers have  discreet RBW values. This routine finds the IFBW which is
        /// relevant to the chosen RBW, and renders it as a real time SA. The SweptSpectrum analyzer
        /// will not behave this way, but will if one feeds discreet IFBWs into the SA. The sample time of the 
        /// intended RTSA may then be computed from the IF BW. 
        /// Future instruments may have discreet digital filters, which will be used to determine the analysis side
        /// requirements. This mechanism of going from RBW (which is observable by the RF person), into their 
        /// corresponding IFBWs, and then ultimately tot he sample time is a way of bridging the gap between the RF
        /// side and the RTSA side. 
        /// </summary>
        /// <value>The IFBW.</value>
        public double IFBW
        {
            get { return PhysicsParameters.IFBW; }
            set { PhysicsParameters.IFBW = value; }
        }

        /// <summary>
        /// The sample time (s).
        /// </summary>
        /// <value>The time of a sample.</value>
        public double SampleTime
        {
            get { return PhysicsParameters.SampleTime; }
            set { PhysicsParameters.SampleTime = value; }
        }

        /// <value>The channel filter mode.</value>
        public ChannelFilterTapMode ChannelFilterMode
        {
            get { return PhysicsParameters.ChannelFilterMode; }
            set { PhysicsParameters.ChannelFilterMode = value; }
        }

        /// <value>The channel filter alpha.</value>
        public double ChannelFilterAlpha
        {
            get { return PhysicsParameters.ChannelFilterAlpha; }
            set { PhysicsParameters.ChannelFilterAlpha = value; }
        }

        /// <value>The channel filter bandwidth.</value>
        public double ChannelFilterBandwidth
        {
            get { return PhysicsParameters.ChannelFilterBandwidth; }
            set { PhysicsParameters.ChannelFilterBandwidth = value; }
        }

        /// <value>The channel filter delay.</value>
        public double ChannelFilterDelay
        {
            get { return PhysicsParameters.ChannelFilterDelay; }
            set { PhysicsParameters.ChannelFilterDelay = value; }
        }

        /// <value>The channel filter tap count.</value>
        public int ChannelFilterTapCount
        {
            get { return PhysicsParameters.ChannelFilterTapCount; }
            set { PhysicsParameters.ChannelFilterTapCount = value; }
        }

        /// <value>The channel filter_shape.</value>
        public ChannelFilterShapeEnum ChannelFilterShape
        {
            get { return PhysicsParameters.ChannelFilterShape; }
            set { PhysicsParameters.ChannelFilterShape = value; }
        }

        /// <summary>
        /// The explicit channel filter taps array for when the ChannelFilterShape is CustomTaps
        /// </summary>
        /// <value>The channel filter taps.</value>
        public double[] ChannelFilterTaps
        {
            get { return PhysicsParameters.ChannelFilterTaps; }
            set { PhysicsParameters.ChannelFilterTaps = value; }
        }


        /// <summary>
        /// Depreciated. Will be removed in a future release.
        /// </summary>
        /// <value>The shape of the filter.</value>
        // This item is retained since it is shared in part by RBW UI Control
        public RBWType FilterShape
        {
            get { return PhysicsParameters.FilterShape; }
            set { PhysicsParameters.FilterShape = value; }
        }


        /// <value>The frame trig offset once.</value>
        public double FrameTrigOffsetOnce
        {
            get { return PhysicsParameters.FrameTrigOffsetOnce; }
            set { PhysicsParameters.FrameTrigOffsetOnce = value; }
        }

        /// <value>The frame trigger period.</value>
        public double FrameTriggerPeriod
        {
            get { return PhysicsParameters.FrameTriggerPeriod; }
            set { PhysicsParameters.FrameTriggerPeriod = value; }
        }

        /// <value>The frame trigger sync.</value>
        public PeriodTrigSyncSource FrameTriggerSync
        {
            get { return PhysicsParameters.FrameTriggerSync; }
            set { PhysicsParameters.FrameTriggerSync = value; }
        }

        /// <value>The frame trig sync glitch mask high.</value>
        public double FrameTrigSyncGlitchMaskHigh
        {
            get { return PhysicsParameters.FrameTrigSyncGlitchMaskHigh; }
            set { PhysicsParameters.FrameTrigSyncGlitchMaskHigh = value; }
        }

        /// <value>The frame trig sync glitch mask low.</value>
        public double FrameTrigSyncGlitchMaskLow
        {
            get { return PhysicsParameters.FrameTrigSyncGlitchMaskLow; }
            set { PhysicsParameters.FrameTrigSyncGlitchMaskLow = value; }
        }

        /// <summary>
        /// Depreciated and will eventually be removed. Pls use ForceFrameTrigSync instead....
        /// </summary>
        /// <value>The sync route.</value>
        public SyncConfig SyncRoute
        {
            get { return PhysicsParameters.SyncRoute; }
            set { PhysicsParameters.SyncRoute = value; }
        }

        /// <value><c>true</c> if [setup only]; otherwise, <c>false</c>.</value>
        public bool SetupOnly
        {
            get { return PhysicsParameters.SetupOnly; }
            set { PhysicsParameters.SetupOnly = value; }
        }

        /// <value><c>true</c> if [enable aux trigger delay]; otherwise, <c>false</c>.</value>
        public bool EnableAuxTriggerDelay
        {
            get { return PhysicsParameters.EnableAuxTriggerDelay; }
            set { PhysicsParameters.EnableAuxTriggerDelay = value; }
        }

        /// <value><c>true</c> if [relative WB burst trigger]; otherwise, <c>false</c>.</value>
        public bool RelativeWBBurstTrigger
        {
            get { return PhysicsParameters.RelativeWBBurstTrigger; }
            set { PhysicsParameters.RelativeWBBurstTrigger = value; }
        }

        /// <value>The relative WB burst trigger peak hold time.</value>
        public double RelativeWBBurstTriggerPeakHoldTime
        {
            get { return PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime; }
            set { PhysicsParameters.RelativeWBBurstTriggerPeakHoldTime = value; }
        }

        /// <summary>
        /// The syncrhonization configuration for the frequency mask mode of trigger.
        /// </summary>
        /// <value>The frequency mask trigger setup.</value>
        public FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get { return PhysicsParameters.FrequencyMaskTriggerSetup; }
            set { PhysicsParameters.FrequencyMaskTriggerSetup = value; }
        }


        /// <value>The trigger delay points.</value>
        public int TriggerDelayPoints
        {
            get { return PhysicsParameters.TriggerDelayPoints; }
            set { PhysicsParameters.TriggerDelayPoints = value; }
        }

        /// <value>The trigger time qualification criterion.</value>
        public TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            get { return PhysicsParameters.TriggerTimeQualificationCriterion; }
            set { PhysicsParameters.TriggerTimeQualificationCriterion = value; }
        }

        /// <value>The trigger time qualify duration1.</value>
        public double TriggerTimeQualifyDuration1
        {
            get { return PhysicsParameters.TriggerTimeQualifyDuration1; }
            set { PhysicsParameters.TriggerTimeQualifyDuration1 = value; }

        }

        /// <value>The trigger time qualify duration2.</value>
        public double TriggerTimeQualifyDuration2
        {
            get { return PhysicsParameters.TriggerTimeQualifyDuration2; }
            set { PhysicsParameters.TriggerTimeQualifyDuration2 = value; }
        }

        /// <value>The amplitude scale.</value>

        [Category("RTSA")]
        public double AmplitudeScale
        {
            get { return PhysicsParameters.AmplitudeScale; }
            set { PhysicsParameters.AmplitudeScale = value; }
        }

        /// <value>The amplitude offset.</value>
        [Category("RTSA")]
        public double AmplitudeOffset
        {
            get { return PhysicsParameters.AmplitudeOffset; }
            set { PhysicsParameters.AmplitudeOffset = value; }
        }

        /// <value>The FFT window.</value>
        [Category("RTSA")]
        public FFTWindowType FFTWindow
        {
            get { return PhysicsParameters.FFTWindow; }
            set { PhysicsParameters.FFTWindow = value; }
        }

        /// <value>Length of the FFT window.</value>
        [Category("RTSA")]
        public int FFTWindowLength
        {
            get { return PhysicsParameters.FFTWindowLength; }
            set { PhysicsParameters.FFTWindowLength = value; }
        }

        /// <value><c>true</c> if [FFT overlap enabled]; otherwise, <c>false</c>.</value>
        [Category("RTSA")]
        public bool FFTOverlapEnabled
        {
            get { return PhysicsParameters.FFTOverlapEnabled; }
            set { PhysicsParameters.FFTOverlapEnabled = value; }
        }

        /// <value>The FFT overlap points.</value>
        [Category("RTSA")]
        public int FFTOverlapPoints
        {
            get { return PhysicsParameters.FFTOverlapPoints; }
            set { PhysicsParameters.FFTOverlapPoints = value; }
        }

        [Category("RTSA")]
        public DetectorMode DetectorMode
        {
            get { return PhysicsParameters.DetectorMode; }
            set { PhysicsParameters.DetectorMode = value; }
        }


        #endregion


        /// <summary>
        /// This flag is public and is not read or written anywhere in this class.
        /// </summary>
        public bool notifyFlag = false;

        #region Events

        /// <summary>
        /// Complete Event
        /// </summary>
        public event CompleteEventHandler Complete
        {
            add
            {
                // Exit is in a finally block, so m_eventLock is released even if the algorithm
                // call throws.
                Monitor.Enter(m_eventLock);
                try
                {
                    // Handlers are registered with the algorithm, keyed by this request's parameter
                    // Guid, not stored on this object. If the algorithm does not implement
                    // ISweptSpectrogramEventsAlgorithm, the subscription is silently dropped.
                    ISweptSpectrogramEventsAlgorithm a = m_algorithm as ISweptSpectrogramEventsAlgorithm;
                    if (a != null)
                    {
                        a.AddCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                // Removal is keyed by the same handler and Guid that were used when it was added.
                Monitor.Enter(m_eventLock);
                try
                {
                    ISweptSpectrogramEventsAlgorithm a = m_algorithm as ISweptSpectrogramEventsAlgorithm;
                    if (a != null)
                    {
                        a.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// Trigger Event
        /// </summary>
        public event EventHandler Trigger
        {
            add
            {
                // The Trigger add and remove follow the same locking and Guid keying as Complete.
                Monitor.Enter(m_eventLock);
                try
                {
                    ISweptSpectrogramEventsAlgorithm a = m_algorithm as ISweptSpectrogramEventsAlgorithm;
                    if (a != null)
                    {
                        a.AddTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    ISweptSpectrogramEventsAlgorithm a = m_algorithm as ISweptSpectrogramEventsAlgorithm;
                    if (a != null)
                    {
                        a.RemoveTriggerEventHandler(value, PhysicsParameters.Guid);
                    }
                }
                finally
                {
                    Monitor.Exit(m_eventLock);
                }
            }
        }

        /// <summary>
        /// WaitForTrigger Event
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            add
            {
                // The WaitForTrigger add and remove follow the same locking and Guid keying as
                // Complete.
                Monitor.Enter(m_eventLock);
                try
                {
                    ISweptSpectrogramEventsAlgorithm a = m_algorithm as ISweptSpectrogramEventsAlgorithm;
                    if (a != null)
                    {
                        a.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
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
                    ISweptSpectrogramEventsAlgorithm a = m_algorithm as ISweptSpectrogramEventsAlgorithm;
                    if (a != null)
                    {
                        a.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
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
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            // Every value except the channel filter taps is written with the current culture's
            // ToString. The matching Parse calls in ParsePropertyFromString also use the current
            // culture, so text written under one culture may fail to parse under another. Doubles are written without the round-trip
            // format, so some values may lose their last digits.
            sb.AppendLine("CenterFrequency=" + CenterFrequency.ToString());
            sb.AppendLine("DCCoupled=" + DCCoupled.ToString());
            sb.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
            sb.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString());
            sb.AppendLine("LOMode=" + LOMode.ToString());
            sb.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
            sb.AppendLine("SignalInput=" + SignalInput.ToString());
            sb.AppendLine("Span=" + Span.ToString());
            sb.AppendLine("SweepTime=" + SweepTime.ToString());
            sb.AppendLine("TriggerDelay=" + TriggerDelay.ToString());
            sb.AppendLine("TriggerDelayMode=" + TriggerDelayMode.ToString());
            sb.AppendLine("TriggerGlitchMaskHigh=" + TriggerGlitchMaskHigh.ToString());
            sb.AppendLine("TriggerGlitchMaskLow=" + TriggerGlitchMaskLow.ToString());
            sb.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());
            sb.AppendLine("TriggerHoldoffMode=" + TriggerHoldoffMode.ToString());
            sb.AppendLine("TriggerLevel=" + TriggerLevel.ToString());
            sb.AppendLine("TriggerSlope=" + TriggerSlope.ToString());
            sb.AppendLine("TriggerSource=" + TriggerSource.ToString());
            sb.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
            sb.AppendLine("UsePreSelector=" + UsePreSelector.ToString());
            sb.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
            sb.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
            sb.AppendLine("SweepAccuracyMode=" + SweepAccuracyMode.ToString());
            // A null location is written as an empty value. ParsePropertyFromString maps an empty
            // value back to null, so null round-trips.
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
            sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            sb.AppendLine("VarPreampGain=" + VarPreampGain.ToString());
            sb.AppendLine("FeElectAttenuation=" + FeElectAttenuation.ToString());
            sb.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
            sb.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
            sb.AppendLine("AuxIFOutType=" + AuxIFOutType.ToString());
            sb.AppendLine("ArbIFOutFreq=" + ArbIFOutFreq.ToString());
            sb.AppendLine("AnalogOutType=" + AnalogOutType.ToString());
            sb.AppendLine("LowBandSwitchBypass=" + LowBandSwitchBypass.ToString());
            sb.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
            sb.AppendLine("BandLock=" + BandLock.ToString());
            if (MixerSetup == null)
            {
                sb.AppendLine("MixerSetup=");
            }
            else
            {
                // The mixer text is escaped the same way as FrequencyMaskTriggerSetup: '=' becomes
                // '&', newlines become '|', commas become '%'. This keeps the whole object on one
                // name=value line. MixerSetup.Parse on the reading side receives that escaped text
                // unchanged.
                sb.AppendLine("MixerSetup=" + MixerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("IFGain=" + IFGain.ToString());
            sb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
            sb.AppendLine("ParkPreselector=" + ParkPreselector.ToString());
            sb.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString());
            sb.AppendLine("YtfLowNoise=" + YtfLowNoise.ToString());
            sb.AppendLine("Trigger1Output=" + Trigger1Output.ToString());
            sb.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());
            sb.AppendLine("Trigger2Output=" + Trigger2Output.ToString());
            sb.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());
            sb.AppendLine("ForceFrameTrigSync=" + ForceFrameTrigSync.ToString());
            sb.AppendLine("FrameTrigSync=" + FrameTrigSync.ToString());
            sb.AppendLine("ParkLO=" + ParkLO.ToString());
            sb.AppendLine("ParkLOFrequency=" + ParkLOFrequency.ToString());
            sb.AppendLine("AutoTriggerMode=" + AutoTriggerMode.ToString());
            sb.AppendLine("AutoTriggerTime=" + AutoTriggerTime.ToString());
            sb.AppendLine("IFBW=" + IFBW.ToString());
            sb.AppendLine("SampleTime=" + SampleTime.ToString());
            sb.AppendLine("ChannelFilterMode=" + ChannelFilterMode.ToString());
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
                // Append is used instead of AppendLine so that all taps stay on one line. The
                // closing AppendLine after the loop ends it.
                sb.Append("ChannelFilterTaps=");
                for (int x = 0; x < ChannelFilterTaps.Length; x++)
                {
                    // The separator is written only between items, so N taps give N-1 commas.
                    // Example: {0.5, 1} is written as "0.5,1".
                    sb.Append((x > 0 ? "," : "") + ChannelFilterTaps[x].ToString(CultureInfo.InvariantCulture));
                }
                sb.AppendLine("");

            }
            sb.AppendLine("FilterShape=" + FilterShape.ToString());
            sb.AppendLine("FrameTrigOffsetOnce=" + FrameTrigOffsetOnce.ToString());
            sb.AppendLine("FrameTriggerPeriod=" + FrameTriggerPeriod.ToString());
            sb.AppendLine("FrameTriggerSync=" + FrameTriggerSync.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskHigh=" + FrameTrigSyncGlitchMaskHigh.ToString());
            sb.AppendLine("FrameTrigSyncGlitchMaskLow=" + FrameTrigSyncGlitchMaskLow.ToString());
            sb.AppendLine("SyncRoute=" + SyncRoute.ToString());
            sb.AppendLine("SetupOnly=" + SetupOnly.ToString());
            sb.AppendLine("EnableAuxTriggerDelay=" + EnableAuxTriggerDelay.ToString());
            sb.AppendLine("RelativeWBBurstTrigger=" + RelativeWBBurstTrigger.ToString());
            sb.AppendLine("RelativeWBBurstTriggerPeakHoldTime=" + RelativeWBBurstTriggerPeakHoldTime.ToString());
            if (FrequencyMaskTriggerSetup == null)
            {
                sb.AppendLine("FrequencyMaskTriggerSetup=");
            }
            else
            {
                // The same escaping rule as MixerSetup applies here. ParsePropertyFromString
                // undoes it by splitting on '|', matching on '&' and turning '%' back into ','. If
                // one side of this escape is changed, the other must change with it.
                sb.AppendLine("FrequencyMaskTriggerSetup=" + FrequencyMaskTriggerSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            sb.AppendLine("TriggerDelayPoints=" + TriggerDelayPoints.ToString());
            sb.AppendLine("TriggerTimeQualificationCriterion=" + TriggerTimeQualificationCriterion.ToString());
            sb.AppendLine("TriggerTimeQualifyDuration1=" + TriggerTimeQualifyDuration1.ToString());
            sb.AppendLine("TriggerTimeQualifyDuration2=" + TriggerTimeQualifyDuration2.ToString());
            sb.AppendLine("AmplitudeScale=" + AmplitudeScale.ToString());
            sb.AppendLine("AmplitudeOffset=" + AmplitudeOffset.ToString());
            sb.AppendLine("FFTWindow=" + FFTWindow.ToString());
            sb.AppendLine("FFTWindowLength=" + FFTWindowLength.ToString());
            sb.AppendLine("FFTOverlapEnabled=" + FFTOverlapEnabled.ToString());
            sb.AppendLine("FFTOverlapPoints=" + FFTOverlapPoints.ToString());
            sb.AppendLine("DetectorMode=" + DetectorMode.ToString());
            return sb.ToString();
        }

        /// <summary>
        /// Parses the property from string.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="val">The val.</param>
        public override void ParsePropertyFromString(string name, string val)
        {
            // The name match is case-sensitive and ordinal by culture rules. An unknown name
            // matches no branch and is silently ignored. Any parse failure throws out of this
            // method, and properties already set by earlier calls keep their new values.
            if (string.Compare(name, "CenterFrequency", false) == 0)
            {
                CenterFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "DCCoupled", false) == 0)
            {
                DCCoupled = bool.Parse(val);
            }
            else if (string.Compare(name, "ElecAttenuation", false) == 0)
            {
                ElecAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "ElecAttBypass", false) == 0)
            {
                ElecAttBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "LOMode", false) == 0)
            {
                LOMode = (LOMode)Enum.Parse(typeof(LOMode), val);
            }
            else if (string.Compare(name, "MechAttenuation", false) == 0)
            {
                MechAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "SignalInput", false) == 0)
            {
                SignalInput = (SignalInput)Enum.Parse(typeof(SignalInput), val);
            }
            else if (string.Compare(name, "Span", false) == 0)
            {
                Span = double.Parse(val);
            }
            else if (string.Compare(name, "SweepTime", false) == 0)
            {
                SweepTime = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerDelay", false) == 0)
            {
                TriggerDelay = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerDelayMode", false) == 0)
            {
                TriggerDelayMode = bool.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskHigh", false) == 0)
            {
                TriggerGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerGlitchMaskLow", false) == 0)
            {
                TriggerGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoff", false) == 0)
            {
                TriggerHoldoff = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerHoldoffMode", false) == 0)
            {
                TriggerHoldoffMode = bool.Parse(val);
            }
            else if (string.Compare(name, "TriggerLevel", false) == 0)
            {
                TriggerLevel = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerSlope", false) == 0)
            {
                TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (string.Compare(name, "TriggerSource", false) == 0)
            {
                TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (string.Compare(name, "PreAmpMode", false) == 0)
            {
                PreAmpMode = (PreAmpMode)Enum.Parse(typeof(PreAmpMode), val);
            }
            else if (string.Compare(name, "UsePreSelector", false) == 0)
            {
                UsePreSelector = bool.Parse(val);
            }
            else if (string.Compare(name, "FrequencyReferenceSource", false) == 0)
            {
                FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
            }
            else if (string.Compare(name, "ExternalReferenceFrequency", false) == 0)
            {
                ExternalReferenceFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "SweepAccuracyMode", false) == 0)
            {
                SweepAccuracyMode = bool.Parse(val);
            }
            else if (string.Compare(name, "DataSourceLocation", false) == 0)
            {
                // An empty value is read as null, which pairs with the null branch in ToString.
                if (val == null || val.Length == 0)
                {
                    DataSourceLocation = null;
                }
                else
                {
                    DataSourceLocation = val;
                }
            }
            else if (string.Compare(name, "DataSourceLocationType", false) == 0)
            {
                DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
            }
            else if (string.Compare(name, "DataSourceSimulationType", false) == 0)
            {
                DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
            }
            else if (string.Compare(name, "ResourceHandle", false) == 0)
            {
                // The Guid constructor throws on an empty or malformed string. ToString always
                // writes a Guid, Guid.Empty included, so its own output parses.
                ResourceHandle = new Guid(val);
            }
            else if (string.Compare(name, "VarPreampGain", false) == 0)
            {
                VarPreampGain = double.Parse(val);
            }
            else if (string.Compare(name, "FeElectAttenuation", false) == 0)
            {
                FeElectAttenuation = double.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGainMode", false) == 0)
            {
                AutoFeGainMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoFeGain", false) == 0)
            {
                AutoFeGain = double.Parse(val);
            }
            else if (string.Compare(name, "AuxIFOutType", false) == 0)
            {
                AuxIFOutType = (AuxIFOutType)Enum.Parse(typeof(AuxIFOutType), val);
            }
            else if (string.Compare(name, "ArbIFOutFreq", false) == 0)
            {
                ArbIFOutFreq = double.Parse(val);
            }
            else if (string.Compare(name, "AnalogOutType", false) == 0)
            {
                AnalogOutType = (AnalogOutType)Enum.Parse(typeof(AnalogOutType), val);
            }
            else if (string.Compare(name, "LowBandSwitchBypass", false) == 0)
            {
                LowBandSwitchBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "MechanicalAttenuatorBypass", false) == 0)
            {
                MechanicalAttenuatorBypass = bool.Parse(val);
            }
            else if (string.Compare(name, "BandLock", false) == 0)
            {
                BandLock = int.Parse(val);
            }
            else if (string.Compare(name, "MixerSetup", false) == 0)
            {
                // MixerSetup.Parse receives the escaped text written by ToString. An empty value,
                // which ToString writes for a null setup, goes to MixerSetup.Parse as is.
                MixerSetup = MixerSetup.Parse(val);
            }
            else if (string.Compare(name, "IFGain", false) == 0)
            {
                IFGain = double.Parse(val);
            }
            else if (string.Compare(name, "ExternalReferenceLockBWType", false) == 0)
            {
                ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
            }
            else if (string.Compare(name, "ParkPreselector", false) == 0)
            {
                ParkPreselector = bool.Parse(val);
            }
            else if (string.Compare(name, "PreSelectorOffset", false) == 0)
            {
                PreSelectorOffset = double.Parse(val);
            }
            else if (string.Compare(name, "YtfLowNoise", false) == 0)
            {
                YtfLowNoise = bool.Parse(val);
            }
            else if (string.Compare(name, "Trigger1Output", false) == 0)
            {
                Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger1OutputPolarity", false) == 0)
            {
                Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "Trigger2Output", false) == 0)
            {
                Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (string.Compare(name, "Trigger2OutputPolarity", false) == 0)
            {
                Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (string.Compare(name, "ForceFrameTrigSync", false) == 0)
            {
                ForceFrameTrigSync = bool.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSync", false) == 0)
            {
                FrameTrigSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
            }
            else if (string.Compare(name, "ParkLO", false) == 0)
            {
                ParkLO = (ParkLOMode)Enum.Parse(typeof(ParkLOMode), val);
            }
            else if (string.Compare(name, "ParkLOFrequency", false) == 0)
            {
                ParkLOFrequency = double.Parse(val);
            }
            else if (string.Compare(name, "AutoTriggerMode", false) == 0)
            {
                AutoTriggerMode = bool.Parse(val);
            }
            else if (string.Compare(name, "AutoTriggerTime", false) == 0)
            {
                AutoTriggerTime = double.Parse(val);
            }
            else if (string.Compare(name, "IFBW", false) == 0)
            {
                IFBW = double.Parse(val);
            }
            else if (string.Compare(name, "SampleTime", false) == 0)
            {
                SampleTime = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterMode", false) == 0)
            {
                ChannelFilterMode = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), val);
            }
            else if (string.Compare(name, "ChannelFilterAlpha", false) == 0)
            {
                ChannelFilterAlpha = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterBandwidth", false) == 0)
            {
                ChannelFilterBandwidth = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterDelay", false) == 0)
            {
                ChannelFilterDelay = double.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterTapCount", false) == 0)
            {
                ChannelFilterTapCount = int.Parse(val);
            }
            else if (string.Compare(name, "ChannelFilterShape", false) == 0)
            {
                ChannelFilterShape = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), val);
            }
            else if (string.Compare(name, "ChannelFilterTaps", false) == 0)
            {
                // A blank or whitespace-only value turns the taps into null. This matches
                // ToString, which writes an empty value for a null array. A null val throws here
                // instead, because Trim is called on it.
                if (val.Trim() == String.Empty)
                {
                    ChannelFilterTaps = null;
                }
                else
                {
                    // The array is reused when the incoming count matches the current length and
                    // reallocated otherwise. After parsing, the length always equals the number of
                    // comma-separated items. Example: "0.1,0.2,0.3" gives a length of 3 even if
                    // ChannelFilterTapCount is 256. ChannelFilterTapCount is not updated to match.
                    string[] tapsInString = val.Split(',');
                    if (ChannelFilterTaps == null || ChannelFilterTaps.Length != tapsInString.Length)
                    {
                        ChannelFilterTaps = (double[])Array.CreateInstance(typeof(double), tapsInString.Length);
                    }
                    // Each tap is parsed with the invariant culture. ToString also writes with the
                    // invariant culture, so the text round-trips under any culture. The decimal
                    // separator is then always a dot, so the split on ',' above keeps values
                    // whole.
                    for (int x = 0; x < ChannelFilterTaps.Length; x++)
                    {
                        ChannelFilterTaps[x] = double.Parse(tapsInString[x], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (string.Compare(name, "FilterShape", false) == 0)
            {
                FilterShape = (RBWType)Enum.Parse(typeof(RBWType), val);
            }
            else if (string.Compare(name, "FrameTrigOffsetOnce", false) == 0)
            {
                FrameTrigOffsetOnce = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTriggerPeriod", false) == 0)
            {
                FrameTriggerPeriod = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTriggerSync", false) == 0)
            {
                FrameTriggerSync = (PeriodTrigSyncSource)Enum.Parse(typeof(PeriodTrigSyncSource), val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskHigh", false) == 0)
            {
                FrameTrigSyncGlitchMaskHigh = double.Parse(val);
            }
            else if (string.Compare(name, "FrameTrigSyncGlitchMaskLow", false) == 0)
            {
                FrameTrigSyncGlitchMaskLow = double.Parse(val);
            }
            else if (string.Compare(name, "SyncRoute", false) == 0)
            {
                SyncRoute = (SyncConfig)Enum.Parse(typeof(SyncConfig), val);
            }
            else if (string.Compare(name, "SetupOnly", false) == 0)
            {
                SetupOnly = bool.Parse(val);
            }
            else if (string.Compare(name, "EnableAuxTriggerDelay", false) == 0)
            {
                EnableAuxTriggerDelay = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTrigger", false) == 0)
            {
                RelativeWBBurstTrigger = bool.Parse(val);
            }
            else if (string.Compare(name, "RelativeWBBurstTriggerPeakHoldTime", false) == 0)
            {
                RelativeWBBurstTriggerPeakHoldTime = double.Parse(val);
            }
            else if (string.Compare(name, "FrequencyMaskTriggerSetup", false) == 0)
            {
                // A fresh setup is built before any field is parsed. Fields missing from the text
                // keep the FrequencyMaskTriggerSetup defaults, not the earlier values. An empty
                // val still leaves a non-null, default setup here, while ToString writes a null
                // setup as an empty value. So a null setup does not round-trip as null.
                FrequencyMaskTriggerSetup = new FrequencyMaskTriggerSetup();
                // The serialized FrequencyMaskTriggerSetup uses '&' between name and value, '|'
                // between lines and '%' for commas. This loop reverses that escaping one line at a
                // time. The name group is greedy, so a line splits at its last '&'. A line with no
                // '&' fails the match and is skipped without notice.
                System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex(@"(?<name>.+)&(?<value>.*)", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                string[] lines = val.Split('|');
                foreach (string line in lines)
                {
                    var m = r.Match(line);
                    if (m.Success)
                    {
                        string nameTemp = m.Result("${name}");
                        // Commas in a value were written as '%', so they are restored before the
                        // nested parser sees them. A '%' that was present in the original value is
                        // also turned into a comma.
                        string valTemp = m.Result("${value}").Replace("%", ",");
                        FrequencyMaskTriggerSetup.ParsePropertyFromString(nameTemp, valTemp);
                    }
                }
            }
            else if (string.Compare(name, "TriggerDelayPoints", false) == 0)
            {
                TriggerDelayPoints = int.Parse(val);
            }
            else if (string.Compare(name, "TriggerTimeQualificationCriterion", false) == 0)
            {
                TriggerTimeQualificationCriterion = (TriggerTimeQualificationCriteria)Enum.Parse(typeof(TriggerTimeQualificationCriteria), val);
            }
            else if (string.Compare(name, "TriggerTimeQualifyDuration1", false) == 0)
            {
                TriggerTimeQualifyDuration1 = double.Parse(val);
            }
            else if (string.Compare(name, "TriggerTimeQualifyDuration2", false) == 0)
            {
                TriggerTimeQualifyDuration2 = double.Parse(val);
            }
            else if (string.Compare(name, "AmplitudeScale", false) == 0)
            {
                AmplitudeScale = double.Parse(val);
            }
            else if (string.Compare(name, "AmplitudeOffset", false) == 0)
            {
                AmplitudeOffset = double.Parse(val);
            }
            else if (string.Compare(name, "FFTWindow", false) == 0)
            {
                FFTWindow = (FFTWindowType)Enum.Parse(typeof(FFTWindowType), val);
            }
            else if (string.Compare(name, "FFTWindowLength", false) == 0)
            {
                FFTWindowLength = int.Parse(val);
            }
            else if (string.Compare(name, "FFTOverlapEnabled", false) == 0)
            {
                FFTOverlapEnabled = bool.Parse(val);
            }
            else if (string.Compare(name, "FFTOverlapPoints", false) == 0)
            {
                FFTOverlapPoints = int.Parse(val);
            }
            else if (string.Compare(name, "DetectorMode", false) == 0)
            {
                DetectorMode = (DetectorMode)Enum.Parse(typeof(DetectorMode), val);
            }
        }
    }
}
