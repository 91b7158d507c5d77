  /*
   * Holds the settings for one request as a set of public properties, each of which reads and
   * writes a TDSBucketsParameters object kept in m_Parameters, and converts those settings to and
   * from text. The constructor creates that parameters object, attaches the algorithm to it and
   * writes a default for most settings, so it has to run before any property is used. Event add
   * and remove calls take one shared lock and pass each handler, together with the parameters
   * Guid, to the algorithm when the algorithm implements ITDSBucketsEventsAlgorithm. ToString
   * writes one "Name=value" line per setting, and ParsePropertyFromString takes one name and value
   * pair and assigns it back through the same properties. Arrays of objects are packed into one
   * line with their own separators, so the two methods must keep the same key names and the same
   * escaping.
   */
  using System;
  using System.Text;
  using System.Text.RegularExpressions;
  using System.Runtime.Remoting;
  using System.Runtime.Remoting.Channels;
  using System.Runtime.Remoting.Channels.Tcp;
  using System.Runtime.Serialization.Formatters;
  using System.Threading;

  using PelraRel.SAPhysics.PowerRanging;
  using PelraRel.SAPhysics.DataMarshalling;

  using PelraRel.Physics;

  namespace PelraRel.SAPhysics.TDSBuckets
  {
      /// <summary>
      /// Summary description for TDSBucketsRequest.
      /// </summary>
      public class TDSBucketsRequest : PhysicsRequest, ITDSBucketsRequest2
      {
          /// <summary>
          /// Typed view of m_Parameters that every setting property in this class goes through.
          /// None of the settings is kept in a field of this class, so the parameters object is the
          /// only place where the request's configuration lives.
          /// </summary>
          public TDSBucketsParameters PhysicsParameters
          {
              get
              {
                  // Null when m_Parameters holds a different parameters type. The constructor
                  // always assigns a TDSBucketsParameters, so here it is non-null after
                  // construction.
                  return m_Parameters as TDSBucketsParameters;
              }
          }

          /// <summary>
          /// Returns whatever the algorithm produces for a copy of the current settings, cast with
          /// "as", so the result is null when the algorithm returns an object of another type.
          /// Changes made to this request after the call do not reach the copy the algorithm
          /// already received.
          /// </summary>
          public CompleteEventArgs PreviewSettings()
          {
              // The algorithm receives a clone, so preview work cannot change this request's own
              // settings.
              return m_algorithm.PreviewSettings(m_Parameters.Clone() as PhysicsParameters) as CompleteEventArgs;
          }
          /// <summary>
          /// Constructor
          /// </summary>
          public TDSBucketsRequest(IPhysicsAlgorithm algorithm)
              : base(algorithm)
          {
              // The parameters object must exist before the algorithm is attached and before any
              // defaults are written. Every property accessor below reads and writes through it.
              m_Parameters = new TDSBucketsParameters();
              // The algorithm is attached after base(algorithm) has run, so m_algorithm is already
              // set at this point.
              m_Parameters.Algorithm = m_algorithm;

              // initialize data members
              PhysicsParameters.CustomUserPortEnabled = false;
              // 0xFF sets the low eight bits; its string form "255" is read back with int.Parse.
              PhysicsParameters.IOBCustomOutput = 0xFF; // all bits set
              PhysicsParameters.DiagnosticMode = false;
              // The two transceivers and the two user ports start in the same state, but each
              // member of a pair is a separate setting with its own key in ToString.
              PhysicsParameters.Transceiver1Mode = LISNTransceiverMode.Normal;
              PhysicsParameters.Transceiver2Mode = LISNTransceiverMode.Normal;
              PhysicsParameters.UserPort1Direction = LISNUserPortDirection.Output;
              PhysicsParameters.UserPort2Direction = LISNUserPortDirection.Output;
              // These enum defaults are written by ToString under their member names. The
              // Enum.Parse overload used when reading them back is case-sensitive, so the names
              // must match exactly.
              PhysicsParameters.LISNType = LISNType.OFF;
              PhysicsParameters.UserPortLine = UserPortLine.Off;
              PhysicsParameters.ProtectiveEarthMode = LISNPEarth.GRO;
              PhysicsParameters.HighPassFilterMode = false;
              PhysicsParameters.NoiseCorrectionOn = false;
              // One detector and one iteration by default. This class passes any count through
              // without a range check, so zero or a negative value is stored as given.
              PhysicsParameters.NumDetectors = 1;
              PhysicsParameters.NumIterations = 1;
              // Defaults are empty arrays rather than null, so a freshly built request can be read
              // without null checks. After a round trip through text, however, these arrays come
              // back as null.
              PhysicsParameters.TDSDetectorInfoConfig = new TDSDetectorInfo[0];
              PhysicsParameters.MeterEnabled = false;
              PhysicsParameters.MeterTDSEngineSelection = TDSEngine.TDSEngine0;
              PhysicsParameters.DemodTypeSelection = DemodType.AM;
              PhysicsParameters.DemodEnabled = false;
              // The default bin index is 64, and UseMeterBinIndex, two lines below, starts false.
              // The index and the flag are stored and serialized independently of each other.
              PhysicsParameters.MeterBinIndex = 64;
              // -1 is used as the default count here, the same as for ContinuousCaptureCount.
              PhysicsParameters.MeterMeasCount = -1;
              PhysicsParameters.UseMeterBinIndex = false;
              // A new request starts with a simulation data source of noise type.
              // DataSourceLocation is not assigned in this constructor, so it keeps the value the
              // new parameters object starts with.
              PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Simulation;
              PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
              // With no front-end setup, ToString writes an empty "FrontEndSetup=" value.
              PhysicsParameters.FrontEndSetup = null;

              PhysicsParameters.AutoAttenuator = false;
              // AutoFeGain starts at -10.0 while AutoFeGainMode starts off. Under the default
              // ToString this value is written as "-10".
              PhysicsParameters.AutoFeGain = -10.0;
              PhysicsParameters.AutoFeGainMode = false;
              PhysicsParameters.DataFormat = DataFormat.Double;
              // Every request gets its own DataMarshallingObject, created here rather than shared
              // between requests.
              PhysicsParameters.DataMarshallingObject = new DataMarshallingObject();
              PhysicsParameters.DCCoupled = false;
              // The electronic attenuator starts bypassed with zero attenuation, while the
              // mechanical attenuator starts not bypassed, also with zero attenuation.
              PhysicsParameters.ElecAttBypass = true;
              PhysicsParameters.ElecAttenuation = 0;
              // 10.0e6 is 10,000,000. The reference source itself defaults to the internal
              // reference near the end of this constructor.
              PhysicsParameters.ExternalReferenceFrequency = 10.0e6;
              PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
              PhysicsParameters.FeElectAttenuation = 0;
              PhysicsParameters.LoDithering = false;
              PhysicsParameters.LOMode = LOMode.SLN;
              PhysicsParameters.MechanicalAttenuatorBypass = false;
              PhysicsParameters.MechAttenuation = 0;
              PhysicsParameters.PreAmpMode = PreAmpMode.Off;
              // Guid.Empty is written by ToString in its canonical form, which the Guid
              // constructor accepts when the text is read back.
              PhysicsParameters.ResourceHandle = Guid.Empty;
              PhysicsParameters.RFGain = 0.0;
              // This is the only attenuation that starts at a nonzero value. ElecAttenuation,
              // FeElectAttenuation and MechAttenuation all start at 0.
              PhysicsParameters.SecondInputAttenuation = 20;
              PhysicsParameters.SetupOnly = false;
              PhysicsParameters.SignalInput = SignalInput.FpMainRf; // main front panel input
              // The preselector starts in use, and PreSelectorOffset is set to 0.0 further down.
              PhysicsParameters.UsePreSelector = true;
              PhysicsParameters.VarPreampGain = 0.0;

              PhysicsParameters.RFPresel_CalPath = RFPresel_CalPathEnum.Off;
              // 30.0e6 is 30,000,000. The calibration path starts Off and the filter selection
              // starts Normal.
              PhysicsParameters.RFPresel_DDSFrequency = 30.0e6;
              PhysicsParameters.RFPresel_Filter_Selection = RFPresel_Filter_Selection.Normal;
              // Like the detector info, the chunk info starts as an empty array rather than null.
              PhysicsParameters.TDSChunkInfoConfig = new TDSChunkInfo[0];

              PhysicsParameters.ContinuousCaptureEnable = false;
              // -1 is the default count; the meaning of a negative count is handled outside this
              // class.
              PhysicsParameters.ContinuousCaptureCount = -1;
              PhysicsParameters.UseContinuousBins = false;
              // Continuous bins start off, with an empty index array.
              PhysicsParameters.ContinuousBinsIndex = new int[0];

              // 1e9 is 1,000,000,000. It is stored while the monitor spectrum itself starts
              // disabled.
              PhysicsParameters.MonitorSpectrumCenterFrequency = 1e9;
              PhysicsParameters.MonitorSpectrumEnable = false;
              PhysicsParameters.MonitorSpectrumTDSEngineSelection = TDSEngine.TDSEngine0;
              // FFT size 128 and 2 bins per RBW are the only defaults written here. This class
              // checks neither value.
              PhysicsParameters.MonitorSpectrumFFTSize = 128;
              // This value is in hertz, matching the other frequency defaults such as 10.0e6 and
              // 1e9.
              PhysicsParameters.MonitorSpectrumRBW = 120000; // 120 kHz
              PhysicsParameters.MonitorSpectrumNumberOfBinsPerRBW = 2;

              PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
              PhysicsParameters.TDSDetectorNoDelayEnabled = false;
              PhysicsParameters.PreSelectorOffset = 0.0;

              // these event clients are how the request will receive events from the algorithms
              // responsibility of request to write back to user implemented event_clients.
              m_CompleteEventClient = new ClientEventSupport(PhysicsParameters.Guid, typeof(CompleteEventArgs));
          }

          /// <summary>
          /// A single lock serializes every add and remove below, so subscription changes from
          /// different threads do not interleave.
          /// </summary>
          private object m_eventLock = new object(); // used for locking calls to add and remove of events

    #region RF Preselector

        /// <summary>
        /// Each property from here on is a plain pass-through to PhysicsParameters with no
        /// validation and no side effect. The Category attribute only groups properties for display
        /// in a property grid. CustomUserPortEnabled starts false and is the first key that
        /// ToString writes.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public bool CustomUserPortEnabled
        {
            get
            {
                return PhysicsParameters.CustomUserPortEnabled;
            }
            set
            {
                PhysicsParameters.CustomUserPortEnabled = value;
            }
        } // CustomUserPortEnabled

        /// <summary>
        /// A plain int, so values outside 0 to 255 are accepted and written as they are. For
        /// example, 256 is written as "IOBCustomOutput=256" and parsed back as 256.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public int IOBCustomOutput
        {
            get
            {
                return PhysicsParameters.IOBCustomOutput;
            }
            set
            {
                PhysicsParameters.IOBCustomOutput = value;
            }
        } // IOBCustomOutput

        /// <summary>
        /// Written by bool.ToString as "True" or "False". bool.Parse accepts either form regardless
        /// of letter case.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public bool DiagnosticMode
        {
            get
            {
                return PhysicsParameters.DiagnosticMode;
            }
            set
            {
                PhysicsParameters.DiagnosticMode = value;
            }
        } // DiagnosticMode

        /// <summary>
        /// Transceiver1Mode and Transceiver2Mode share the LISNTransceiverMode type but are stored,
        /// written and parsed separately.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public LISNTransceiverMode Transceiver1Mode
        {
            get
            {
                return PhysicsParameters.Transceiver1Mode;
            }
            set
            {
                PhysicsParameters.Transceiver1Mode = value;
            }
        } // Transceiver1Mode

        [System.ComponentModel.Category("RF Presel IOB")]
        public LISNTransceiverMode Transceiver2Mode
        {
            get
            {
                return PhysicsParameters.Transceiver2Mode;
            }
            set
            {
                PhysicsParameters.Transceiver2Mode = value;
            }
        } // Transceiver2Mode

        /// <summary>
        /// UserPort1Direction and UserPort2Direction both use LISNUserPortDirection and both
        /// default to Output.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public LISNUserPortDirection UserPort1Direction
        {
            get
            {
                return PhysicsParameters.UserPort1Direction;
            }
            set
            {
                PhysicsParameters.UserPort1Direction = value;
            }
        } // UserPort1Direction

        [System.ComponentModel.Category("RF Presel IOB")]
        public LISNUserPortDirection UserPort2Direction
        {
            get
            {
                return PhysicsParameters.UserPort2Direction;
            }
            set
            {
                PhysicsParameters.UserPort2Direction = value;
            }
        } // UserPort2Direction

        /// <summary>
        /// This property has the same name as its enum type. In a type position such as
        /// typeof(LISNType) or a cast, the name still refers to the enum, which
        /// ParsePropertyFromString relies on.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public LISNType LISNType
        {
            get
            {
                return PhysicsParameters.LISNType;
            }
            set
            {
                PhysicsParameters.LISNType = value;
            }
        } // LISNType

        /// <summary>
        /// Same property-and-type naming as LISNType. The default, Off, is written as
        /// "UserPortLine=Off".
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public UserPortLine UserPortLine
        {
            get
            {
                return PhysicsParameters.UserPortLine;
            }
            set
            {
                PhysicsParameters.UserPortLine = value;
            }
        } // UserPortLine

        /// <summary>
        /// The enum type LISNPEarth has a different name from the property. ToString writes the
        /// member name, so the default is written as "ProtectiveEarthMode=GRO".
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public LISNPEarth ProtectiveEarthMode
        {
            get
            {
                return PhysicsParameters.ProtectiveEarthMode;
            }
            set
            {
                PhysicsParameters.ProtectiveEarthMode = value;
            }
        } // ProtectiveEarthMode

        /// <summary>
        /// Last of the "RF Presel IOB" settings. It starts false.
        /// </summary>
        [System.ComponentModel.Category("RF Presel IOB")]
        public bool HighPassFilterMode
        {
            get
            {
                return PhysicsParameters.HighPassFilterMode;
            }
            set
            {
                PhysicsParameters.HighPassFilterMode = value;
            }
        } // HighPassFilterMode

    #endregion

    #region TDS

        #region TDS Bucket

            /// <summary>
            /// Starts false. The "TimeDomain" category is shared with NumDetectors, NumIterations,
            /// TDSDetectorInfoConfig and TDSDetectorNoDelayEnabled.
            /// </summary>
            [System.ComponentModel.Category("TimeDomain")]
            public bool NoiseCorrectionOn
            {
                get
                {
                    return PhysicsParameters.NoiseCorrectionOn;
                }
                set
                {
                    PhysicsParameters.NoiseCorrectionOn = value;
                }
            }

            /// <summary>
            /// Stored separately from TDSDetectorInfoConfig. Nothing in this class keeps this count
            /// equal to that array's length.
            /// </summary>
            [System.ComponentModel.Category("TimeDomain")]
            public int NumDetectors
            {
                get
                {
                    return PhysicsParameters.NumDetectors;
                }
                set
                {
                    PhysicsParameters.NumDetectors = value;
                }
            }

            /// <summary>
            /// Starts at 1 and is written and read as a plain int.
            /// </summary>
            [System.ComponentModel.Category("TimeDomain")]
            public int NumIterations
            {
                get
                {
                    return PhysicsParameters.NumIterations;
                }
                set
                {
                    PhysicsParameters.NumIterations = value;
                }
            }

            /// <summary>
            /// Starts as an empty array but becomes null when ParsePropertyFromString receives a
            /// blank value. Readers should therefore expect either null or an array, and an array
            /// may contain null slots.
            /// </summary>
            [System.ComponentModel.Category("TimeDomain")]
            public TDSDetectorInfo[] TDSDetectorInfoConfig
            {
                get
                {
                    return PhysicsParameters.TDSDetectorInfoConfig;
                }
                set
                {
                    PhysicsParameters.TDSDetectorInfoConfig = value;
                }
            }

        #endregion

        #region Meter Related

            /// <summary>
            /// The "MonSpec" category holds both the meter settings and the MonitorSpectrum
            /// settings further down.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public bool MeterEnabled
            {
                get
                {
                    return PhysicsParameters.MeterEnabled;
                }
                set
                {
                    PhysicsParameters.MeterEnabled = value;
                }
            }

            /// <summary>
            /// The meter and the monitor spectrum each select their own TDSEngine. Both start at
            /// TDSEngine0.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public TDSEngine MeterTDSEngineSelection
            {
                get
                {
                    return PhysicsParameters.MeterTDSEngineSelection;
                }
                set
                {
                    PhysicsParameters.MeterTDSEngineSelection = value;
                }
            }

            /// <summary>
            /// Starts at AM while DemodEnabled starts false, so the type is set before demodulation
            /// is turned on.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public DemodType DemodTypeSelection
            {
                get
                {
                    return PhysicsParameters.DemodTypeSelection;
                }
                set
                {
                    PhysicsParameters.DemodTypeSelection = value;
                }
            }

            [System.ComponentModel.Category("MonSpec")]
            public bool DemodEnabled
            {
                get
                {
                    return PhysicsParameters.DemodEnabled;
                }
                set
                {
                    PhysicsParameters.DemodEnabled = value;
                }
            }

            /// <summary>
            /// Starts at 64. It is read and written as an int without a bounds check against
            /// MonitorSpectrumFFTSize or any other size.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public int MeterBinIndex
            {
                get
                {
                    return PhysicsParameters.MeterBinIndex;
                }
                set
                {
                    PhysicsParameters.MeterBinIndex = value;
                }
            }

            /// <summary>
            /// Starts at -1. int.ToString writes "-1", and int.Parse reads it back unchanged.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public int MeterMeasCount
            {
                get
                {
                    return PhysicsParameters.MeterMeasCount;
                }
                set
                {
                    PhysicsParameters.MeterMeasCount = value;
                }
            }

            /// <summary>
            /// Starts false. The flag and MeterBinIndex are set independently of each other.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public bool UseMeterBinIndex
            {
                get
                {
                    return PhysicsParameters.UseMeterBinIndex;
                }
                set
                {
                    PhysicsParameters.UseMeterBinIndex = value;
                }
            }
        #endregion

        #region DataSource Related

            /// <summary>
            /// Unlike FrontEndSetup, this string is written to the text as it is, with no escaping.
            /// A null location is written as an empty value.
            /// </summary>
            [System.ComponentModel.Category("DataSource")]
            public string DataSourceLocation
            {
                get
                {
                    return PhysicsParameters.DataSourceLocation;
                }
                set
                {
                    PhysicsParameters.DataSourceLocation = value;
                }
            }

            /// <summary>
            /// The enum type is nested in DataSource, so ParsePropertyFromString parses it with the
            /// qualified name DataSource.LocationType.
            /// </summary>
            [System.ComponentModel.Category("DataSource")]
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

            /// <summary>
            /// Also nested in DataSource. The default is Noise.
            /// </summary>
            [System.ComponentModel.Category("DataSource")]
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

        #endregion

        #region Front End Ranging Related

            /// <summary>
            /// Interface-typed and null by default. Its text form comes from the object's own
            /// ToString, and it is read back with IFrontEndSetup.Parse.
            /// </summary>
            [System.ComponentModel.Category("Front End Ranging")]
            public IFrontEndSetup FrontEndSetup
            {
                get
                {
                    return PhysicsParameters.FrontEndSetup;
                }
                set
                {
                    PhysicsParameters.FrontEndSetup = value;
                }
            }

        #endregion

            /// <summary>
            /// From here down to VarPreampGain, the properties carry no Category attribute.
            /// AutoAttenuator starts false.
            /// </summary>
            public bool         AutoAttenuator              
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

            /// <summary>
            /// Written with double.ToString and read with double.Parse. For example, the default of
            /// -10.0 is written as "-10".
            /// </summary>
            public double       AutoFeGain                  
            {
                get
                {
                    return PhysicsParameters.AutoFeGain;
                }
                set
                {
                    PhysicsParameters.AutoFeGain = value;
                }
            }

            /// <summary>
            /// Starts false and is serialized as "True" or "False".
            /// </summary>
            public bool         AutoFeGainMode              
            {
                get
                {
                    return PhysicsParameters.AutoFeGainMode;
                }
                set
                {
                    PhysicsParameters.AutoFeGainMode = value;
                }
            }

            /// <summary>
            /// The property has the same name as its enum type, as with LISNType. It starts at
            /// Double.
            /// </summary>
            public DataFormat  DataFormat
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
            /// Has no key in ToString or ParsePropertyFromString. Parsing text therefore leaves the
            /// current object in place, and it is not carried in the text form.
            /// </summary>
            public DataMarshallingObject  DataMarshallingObject       
            {
                get
                {
                    return PhysicsParameters.DataMarshallingObject;
                }
                set
                {
                    PhysicsParameters.DataMarshallingObject = value;
                }
            }

            /// <summary>
            /// Starts false.
            /// </summary>
            public bool         DCCoupled                   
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

            /// <summary>
            /// The only bypass setting that starts true. It is serialized as a bool.
            /// </summary>
            public bool         ElecAttBypass               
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

            /// <summary>
            /// A double that starts at 0, so it is written as "0".
            /// </summary>
            public double        ElecAttenuation             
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

            /// <summary>
            /// Default 10.0e6. Under the default ToString this is written as "10000000".
            /// </summary>
            public double        ExternalReferenceFrequency  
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

            /// <summary>
            /// Enum that starts at Narrow. The property has the same name as its type.
            /// </summary>
            public ExternalReferenceLockBWType  ExternalReferenceLockBWType
            {
                get
                {
                    return PhysicsParameters.ExternalReferenceLockBWType;
                }
                set
                {
                    PhysicsParameters.ExternalReferenceLockBWType = value;
                }
            }

            /// <summary>
            /// A double attenuation, separate from ElecAttenuation. It starts at 0.
            /// </summary>
            public double  FeElectAttenuation          
            {
                get
                {
                    return PhysicsParameters.FeElectAttenuation;
                }
                set
                {
                    PhysicsParameters.FeElectAttenuation = value;
                }
            }

            /// <summary>
            /// Starts false.
            /// </summary>
            public bool  LoDithering                   
            {
                get
                {
                    return PhysicsParameters.LoDithering;
                }
                set
                {
                    PhysicsParameters.LoDithering = value;
                }
            }

            /// <summary>
            /// The property has the same name as its enum type. The default, SLN, is written as
            /// "LOMode=SLN".
            /// </summary>
            public LOMode  LOMode                         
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

            /// <summary>
            /// Starts false, unlike ElecAttBypass.
            /// </summary>
            public bool  MechanicalAttenuatorBypass    
            {
                get
                {
                    return PhysicsParameters.MechanicalAttenuatorBypass;
                }
                set
                {
                    PhysicsParameters.MechanicalAttenuatorBypass = value;
                }
            }

            /// <summary>
            /// A double that starts at 0.
            /// </summary>
            public double  MechAttenuation              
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

            /// <summary>
            /// The property has the same name as its enum type. It starts at Off.
            /// </summary>
            public PreAmpMode  PreAmpMode                  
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

            /// <summary>
            /// Starts as Guid.Empty. It is written with Guid.ToString and read back with the Guid
            /// constructor.
            /// </summary>
            public Guid  ResourceHandle                 
            {
                get
                {
                    return PhysicsParameters.ResourceHandle;
                }
                set
                {
                    PhysicsParameters.ResourceHandle = value;
                }
            }

            /// <summary>
            /// A double gain that starts at 0.0.
            /// </summary>
            public double  RFGain                        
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

            /// <summary>
            /// A double that starts at 20. It is written as "20".
            /// </summary>
            public double  SecondInputAttenuation       
            {
                get
                {
                    return PhysicsParameters.SecondInputAttenuation;
                }
                set
                {
                    PhysicsParameters.SecondInputAttenuation = value;
                }
            }

            /// <summary>
            /// Starts false and is serialized as a bool.
            /// </summary>
            public bool  SetupOnly                     
            {
                get
                {
                    return PhysicsParameters.SetupOnly;
                }
                set
                {
                    PhysicsParameters.SetupOnly = value;
                }
            }

            /// <summary>
            /// The property has the same name as its enum type. The default is FpMainRf.
            /// </summary>
            public SignalInput  SignalInput                   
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

            /// <summary>
            /// Starts true.
            /// </summary>
            public bool  UsePreSelector                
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

            /// <summary>
            /// A double gain that starts at 0.0. It is the last of the uncategorized front-end
            /// settings.
            /// </summary>
            public double  VarPreampGain                 
            {
                get
                {
                    return PhysicsParameters.VarPreampGain;
                }
                set
                {
                    PhysicsParameters.VarPreampGain = value;
                }
            }

            /// <summary>
            /// The enum type is RFPresel_CalPathEnum, whose name differs from the property, while
            /// RFPresel_Filter_Selection below uses the same name for both property and type.
            /// </summary>
            [System.ComponentModel.Category("RF Preselector")]
            public RFPresel_CalPathEnum  RFPresel_CalPath               
            {
                get
                {
                    return PhysicsParameters.RFPresel_CalPath;
                }
                set
                {
                    PhysicsParameters.RFPresel_CalPath = value;
                }
            }

            /// <summary>
            /// A double frequency, default 30.0e6, written as "30000000" under the default
            /// ToString.
            /// </summary>
            [System.ComponentModel.Category("RF Preselector")]
            public double  RFPresel_DDSFrequency            
            {
                get
                {
                    return PhysicsParameters.RFPresel_DDSFrequency;
                }
                set
                {
                    PhysicsParameters.RFPresel_DDSFrequency = value;
                }
            }

            /// <summary>
            /// The property has the same name as its enum type. It starts at Normal.
            /// </summary>
            [System.ComponentModel.Category("RF Preselector")]
            public RFPresel_Filter_Selection  RFPresel_Filter_Selection        
            {
                get
                {
                    return PhysicsParameters.RFPresel_Filter_Selection;
                }
                set
                {
                    PhysicsParameters.RFPresel_Filter_Selection = value;
                }
            }

            /// <summary>
            /// Same text encoding and null rules as TDSDetectorInfoConfig. It starts as an empty
            /// array and comes back as null after a blank value.
            /// </summary>
            [System.ComponentModel.Category("TDS Buckets")]
            public TDSChunkInfo[]  TDSChunkInfoConfig                  
            {
                get
                {
                    return PhysicsParameters.TDSChunkInfoConfig;
                }
                set
                {
                    PhysicsParameters.TDSChunkInfoConfig = value;
                }
            }

            /// <summary>
            /// Starts false.
            /// </summary>
            [System.ComponentModel.Category("TDS Buckets")]
            public bool  ContinuousCaptureEnable              
            {
                get
                {
                    return PhysicsParameters.ContinuousCaptureEnable;
                }
                set
                {
                    PhysicsParameters.ContinuousCaptureEnable = value;
                }
            }

            /// <summary>
            /// Starts at -1 and is serialized as a plain int.
            /// </summary>
            [System.ComponentModel.Category("TDS Buckets")]
            public int  ContinuousCaptureCount               
            {
                get
                {
                    return PhysicsParameters.ContinuousCaptureCount;
                }
                set
                {
                    PhysicsParameters.ContinuousCaptureCount = value;
                }
            }

            /// <summary>
            /// Starts false. It is stored independently of ContinuousBinsIndex.
            /// </summary>
            [System.ComponentModel.Category("TDS Buckets")]
            public bool  UseContinuousBins                   
            {
                get
                {
                    return PhysicsParameters.UseContinuousBins;
                }
                set
                {
                    PhysicsParameters.UseContinuousBins = value;
                }
            }

            /// <summary>
            /// Starts as an empty int array. When ParsePropertyFromString reads a value whose token
            /// count matches the current length, it writes into the array already held here instead
            /// of assigning a new one.
            /// </summary>
            [System.ComponentModel.Category("TDS Buckets")]
            public int[]  ContinuousBinsIndex                 
            {
                get
                {
                    return PhysicsParameters.ContinuousBinsIndex;
                }
                set
                {
                    PhysicsParameters.ContinuousBinsIndex = value;
                }
            }

            /// <summary>
            /// A double, default 1e9, written as "1000000000".
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public double  MonitorSpectrumCenterFrequency       
            {
                get
                {
                    return PhysicsParameters.MonitorSpectrumCenterFrequency;
                }
                set
                {
                    PhysicsParameters.MonitorSpectrumCenterFrequency = value;
                }
            }

            /// <summary>
            /// Starts false.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public bool  MonitorSpectrumEnable            
            {
                get
                {
                    return PhysicsParameters.MonitorSpectrumEnable;
                }
                set
                {
                    PhysicsParameters.MonitorSpectrumEnable = value;
                }
            }

            /// <summary>
            /// The monitor spectrum's own engine selection, separate from MeterTDSEngineSelection.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public TDSEngine  MonitorSpectrumTDSEngineSelection 
            {
                get
                {
                    return PhysicsParameters.MonitorSpectrumTDSEngineSelection;
                }
                set
                {
                    PhysicsParameters.MonitorSpectrumTDSEngineSelection = value;
                }
            }

            /// <summary>
            /// An int that starts at 128.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public int  MonitorSpectrumFFTSize               
            {
                get
                {
                    return PhysicsParameters.MonitorSpectrumFFTSize;
                }
                set
                {
                    PhysicsParameters.MonitorSpectrumFFTSize = value;
                }
            }

            /// <summary>
            /// A double property although the constructor assigns the int literal 120000. It is
            /// written as "120000".
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public double  MonitorSpectrumRBW                   
            {
                get
                {
                    return PhysicsParameters.MonitorSpectrumRBW;
                }
                set
                {
                    PhysicsParameters.MonitorSpectrumRBW = value;
                }
            }

            /// <summary>
            /// An int that starts at 2.
            /// </summary>
            [System.ComponentModel.Category("MonSpec")]
            public int MonitorSpectrumNumberOfBinsPerRBW
            {
                get
                {
                    return PhysicsParameters.MonitorSpectrumNumberOfBinsPerRBW;
                }
                set
                {
                    PhysicsParameters.MonitorSpectrumNumberOfBinsPerRBW = value;
                }
            }


            /// <summary>
            /// Has no Category attribute. It starts at InternalFrequencyReference.
            /// </summary>
            public FrequencyReferenceType  FrequencyReferenceSource     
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

            /// <summary>
            /// Carries the "TimeDomain" category even though it sits outside the TDS Bucket region.
            /// It starts false.
            /// </summary>
            [System.ComponentModel.Category("TimeDomain")]
            public bool  TDSDetectorNoDelayEnabled            
            {
                get
                {
                    return PhysicsParameters.TDSDetectorNoDelayEnabled;
                }
                set
                {
                    PhysicsParameters.TDSDetectorNoDelayEnabled = value;
                }
            }

            /// <summary>
            /// The only setting in the "Misc" category. It is also the last key written by ToString
            /// and the last name checked by ParsePropertyFromString.
            /// </summary>
            [System.ComponentModel.Category("Misc")]
            public double  PreSelectorOffset                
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
    #endregion

    #region Events

        #region IWaitingToArmTrigger
        /// <summary>
        /// This event occurs just before the algorithm is just about ready to arm the hardware for trigger detection
        /// Client applications may register to this event to be able to do things right before the hardware is
        /// armed for triggering (for example, raise a plane, etc...)
        /// </summary>
        public event WaitingToArmTriggerEventHandler WaitingToArmTrigger
        {
          // No handler is stored in this class. The handler goes to the algorithm together with
          // PhysicsParameters.Guid, and the matching remove passes the same Guid.
          add
          {
            // Monitor.Exit is in a finally block, so the lock is released even when the algorithm
            // call throws.
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              // When the algorithm does not support these events, the subscription is silently
              // dropped and no error is raised.
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              // The cast is repeated on every add and remove, so each call uses whatever
              // m_algorithm holds at that moment.
              if (client != null)
                   client.AddWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
          // Mirrors add. Under the same lock, the handler and Guid are passed to the algorithm's
          // remove method, and nothing happens when the algorithm lacks the interface.
          remove
          {
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                 client.RemoveWaitingToArmTriggerEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
        }
        #endregion

        #region IWaitingForTrigger
        /// <summary>
        /// This event occurs just before each detection of evidence data is about to start
        /// Client applications may register to this event to be able to do things right before trigger detection
        /// is about to start (for example, turn on a signal generator, turn off a light, etc...)
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
          // Subscriptions to this event go to AddWaitForTriggerEventHandler on the algorithm.
          add
          {
            // The same locking and Guid-keyed forwarding as WaitingToArmTrigger.
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                   client.AddWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
          // Mirrors the add accessor and goes to RemoveWaitForTriggerEventHandler.
          remove
          {
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                 client.RemoveWaitForTriggerEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
        }
        #endregion

        #region ITriggered
        /// <summary>
        /// This event occurs right after each detection of evidence data has ended
        /// Client applications may register to this event to be able to do things right after trigger detection
        /// has ended (for example, turn of a signal generator, turn on a light, collect measurements made
        /// while trigger was being detected, etc...)
        /// </summary>
        public event EventHandler Triggered
        {
          // A plain EventHandler event. Subscriptions go to AddTriggeredEventHandler with this
          // request's Guid.
          add
          {
            // The same locking and Guid-keyed forwarding as WaitingToArmTrigger.
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                   client.AddTriggeredEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
          // Mirrors the add accessor and goes to RemoveTriggeredEventHandler.
          remove
          {
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                 client.RemoveTriggeredEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
        }
        #endregion

        #region ICompleteEvents
        /// <summary>
        /// This event is fired when the Algorithm has completed
        /// </summary>
        public event CompleteEventHandler Complete
        {
          // Forwarded to the algorithm like the other events. The ClientEventSupport built in the
          // constructor is a separate object, created with the same parameters Guid and the
          // CompleteEventArgs type.
          add
          {
            // The same locking and Guid-keyed forwarding as WaitingToArmTrigger.
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                   client.AddCompleteEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
          // Mirrors the add accessor and goes to RemoveCompleteEventHandler.
          remove
          {
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                 client.RemoveCompleteEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
        }  // end event CompleteEventHandler Complete
         #endregion

        #region NewDataEvent
        /// <summary>
        /// This even is fired when new data is available from the algorithm that is
        /// currently "Running" this request.
        /// </summary>
        public event NewDataEventHandler NewData
        {
          // Subscriptions go to AddNewDataEventHandler on the algorithm, keyed by this request's
          // Guid.
          add
          {
            // The same locking and Guid-keyed forwarding as WaitingToArmTrigger.
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                   client.AddNewDataEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
          // Mirrors the add accessor and goes to RemoveNewDataEventHandler.
          remove
          {
            System.Threading.Monitor.Enter(m_eventLock);
            try
            {
              ITDSBucketsEventsAlgorithm client = m_algorithm as ITDSBucketsEventsAlgorithm;
              if (client != null)
                 client.RemoveNewDataEventHandler(value, PhysicsParameters.Guid);
            }
            finally
            {
              System.Threading.Monitor.Exit(m_eventLock);
            }
          }
        } // end event NewDataEventHandler NewData
        #endregion

        public bool notifyFlag = false;

    #endregion

    #region Serialization/deserializatoin support

        /// <summary>
        /// Writes one "Name=value" line for each setting, in a fixed order. Numbers use the current
        /// culture's ToString and are read back with double.Parse and int.Parse, which also follow
        /// the current culture. Text should therefore be read back under the same culture it was
        /// written in.
        /// </summary>
        public override string ToString()
        {
            // Lines are added with AppendLine, so each ends with Environment.NewLine. The escaping
            // applied to nested objects replaces that same sequence with "|".
            StringBuilder outStb = new StringBuilder();

            // Each key is the property name, spelled exactly as ParsePropertyFromString compares
            // it. Renaming a key in only one of the two methods stops that setting from being read
            // back.
            outStb.AppendLine("CustomUserPortEnabled=" + CustomUserPortEnabled.ToString());
            // With the default of 0xFF, this line reads "IOBCustomOutput=255".
            outStb.AppendLine("IOBCustomOutput=" + IOBCustomOutput.ToString());
            outStb.AppendLine("DiagnosticMode=" + DiagnosticMode.ToString());
            // Enum values are written under their member names, and ParsePropertyFromString reads
            // them back with Enum.Parse.
            outStb.AppendLine("Transceiver1Mode=" + Transceiver1Mode.ToString());
            outStb.AppendLine("Transceiver2Mode=" + Transceiver2Mode.ToString());
            outStb.AppendLine("UserPort1Direction=" + UserPort1Direction.ToString());
            outStb.AppendLine("UserPort2Direction=" + UserPort2Direction.ToString());
            outStb.AppendLine("LISNType=" + LISNType.ToString());
            outStb.AppendLine("UserPortLine=" + UserPortLine.ToString());
            outStb.AppendLine("ProtectiveEarthMode=" + ProtectiveEarthMode.ToString());
            outStb.AppendLine("HighPassFilterMode=" + HighPassFilterMode.ToString());
            outStb.AppendLine("NoiseCorrectionOn=" + NoiseCorrectionOn.ToString());
            // int counts are written in plain decimal, for example "NumDetectors=1".
            outStb.AppendLine("NumDetectors=" + NumDetectors.ToString());
            outStb.AppendLine("NumIterations=" + NumIterations.ToString());
            // When the array is null, neither the key nor a value is written, only the empty line
            // that follows. An empty array writes "TDSDetectorInfoConfig=" with nothing after it,
            // which is read back as null.
            if (TDSDetectorInfoConfig != null)
            {
                // Controls the separator, so commas go only between elements. Three elements give
                // two commas.
                bool firstPass = true;
                outStb.Append("TDSDetectorInfoConfig=");
                foreach (TDSDetectorInfo value in TDSDetectorInfoConfig)
                {
                    if (!firstPass)
                        outStb.Append(",");
                    else
                        firstPass = false;
                    // A null element writes nothing between its commas, so two adjacent commas
                    // mark it. When read back, the empty token becomes a null slot, which keeps
                    // the element count and positions.
                    if (value != null)
                    {
                       // Each element's own text is flattened into one field: "=" becomes "&",
                       // line breaks become "|" and "," becomes "%", so the "," between elements
                       // stays the only element separator. ParsePropertyFromString reverses this
                       // by splitting on ",", then on "|", and matching "name&value". For example,
                       // an element text of "A=1" + NewLine + "B=2,3" is written as "A&1|B&2%3".
                       outStb.Append(value.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                    }
                }
            }
            // Always ends the line, so the next key starts on its own line whether or not the
            // array was written.
            outStb.AppendLine("");
            // Because the array writer always ends its line, this key starts a new line even when
            // the array was null.
            outStb.AppendLine("MeterEnabled=" + MeterEnabled.ToString());
            outStb.AppendLine("MeterTDSEngineSelection=" + MeterTDSEngineSelection.ToString());
            outStb.AppendLine("DemodTypeSelection=" + DemodTypeSelection.ToString());
            outStb.AppendLine("DemodEnabled=" + DemodEnabled.ToString());
            outStb.AppendLine("MeterBinIndex=" + MeterBinIndex.ToString());
            outStb.AppendLine("MeterMeasCount=" + MeterMeasCount.ToString());
            outStb.AppendLine("UseMeterBinIndex=" + UseMeterBinIndex.ToString());
            // A null location is written as an empty value, and ParsePropertyFromString turns an
            // empty value back into null.
            if (DataSourceLocation == null)
            {
                // An empty value here is turned back into null by the parser.
                outStb.AppendLine("DataSourceLocation=");
            }
            else
            {
                outStb.AppendLine("DataSourceLocation=" + DataSourceLocation);
            }
            // Both data source enums are written under their member names, for example
            // "DataSourceSimulationType=Noise" for a new request.
            outStb.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());
            outStb.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());
            if (FrontEndSetup == null)
            {
                // This is the form a new request takes, since the constructor sets FrontEndSetup
                // to null.
                outStb.AppendLine("FrontEndSetup=");
            }
            else
            {
                // The front-end text is escaped the same way as the array elements, so its line
                // breaks cannot end the record early. It is read back with IFrontEndSetup.Parse,
                // which receives the escaped text as it is.
                outStb.AppendLine("FrontEndSetup=" + FrontEndSetup.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
            }
            outStb.AppendLine("AutoAttenuator=" + AutoAttenuator.ToString());
            // For example, the default of -10.0 is written as "AutoFeGain=-10".
            outStb.AppendLine("AutoFeGain=" + AutoFeGain.ToString());
            outStb.AppendLine("AutoFeGainMode=" + AutoFeGainMode.ToString());
            // DataFormat is written, but DataMarshallingObject has no line of its own in this
            // output.
            outStb.AppendLine("DataFormat=" + DataFormat.ToString()); 
            outStb.AppendLine("DCCoupled=" + DCCoupled.ToString());
            outStb.AppendLine("ElecAttBypass=" + ElecAttBypass.ToString());
            outStb.AppendLine("ElecAttenuation=" + ElecAttenuation.ToString());
            outStb.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());
            outStb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());
            outStb.AppendLine("FeElectAttenuation=" + FeElectAttenuation.ToString());
            outStb.AppendLine("LoDithering=" + LoDithering.ToString());
            outStb.AppendLine("LOMode=" + LOMode.ToString());
            outStb.AppendLine("MechanicalAttenuatorBypass=" + MechanicalAttenuatorBypass.ToString());
            outStb.AppendLine("MechAttenuation=" + MechAttenuation.ToString());
            outStb.AppendLine("PreAmpMode=" + PreAmpMode.ToString());
            // For example, a new request writes "ResourceHandle=" followed by the all-zero Guid in
            // its hyphenated form.
            outStb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());
            outStb.AppendLine("RFGain=" + RFGain.ToString());
            outStb.AppendLine("SecondInputAttenuation=" + SecondInputAttenuation.ToString());
            outStb.AppendLine("SetupOnly=" + SetupOnly.ToString());
            outStb.AppendLine("SignalInput=" + SignalInput.ToString());
            outStb.AppendLine("UsePreSelector=" + UsePreSelector.ToString());
            outStb.AppendLine("VarPreampGain=" + VarPreampGain.ToString());
            outStb.AppendLine("RFPresel_CalPath=" + RFPresel_CalPath.ToString());
            outStb.AppendLine("RFPresel_DDSFrequency=" + RFPresel_DDSFrequency.ToString());
            outStb.AppendLine("RFPresel_Filter_Selection=" + RFPresel_Filter_Selection.ToString());
            // Same rules as TDSDetectorInfoConfig. For example, a two-element array of a chunk
            // followed by null writes the escaped chunk text, then one comma, then nothing.
            if (TDSChunkInfoConfig != null)
            {
                bool firstPass = true;
                outStb.Append("TDSChunkInfoConfig=");
                foreach (TDSChunkInfo value in TDSChunkInfoConfig)
                {
                    if (!firstPass)
                        outStb.Append(",");
                    else
                        firstPass = false;
                    if (value != null)
                    {
                       outStb.Append(value.ToString().Replace("=", "&").Replace(Environment.NewLine, "|").Replace(",", "%"));
                    }
                }
            }
            // Ends the chunk line, or writes a blank line when the array is null.
            outStb.AppendLine("");
            outStb.AppendLine("ContinuousCaptureEnable=" + ContinuousCaptureEnable.ToString());
            outStb.AppendLine("ContinuousCaptureCount=" + ContinuousCaptureCount.ToString());
            outStb.AppendLine("UseContinuousBins=" + UseContinuousBins.ToString());
            // A null array writes the key with an empty value, while a non-empty array writes its
            // values separated by commas.
            if (ContinuousBinsIndex == null)
            {
                // Written for null. An empty array gives the same text through the else branch,
                // because the loop appends nothing.
                outStb.AppendLine("ContinuousBinsIndex=");
            }
            else
            {
                outStb.Append("ContinuousBinsIndex=");
                // Values are written with int.ToString, so a negative index such as -2 appears as
                // "-2".
                for(int i = 0; i < ContinuousBinsIndex.Length; ++i)
                {
                    // The separator goes before every entry after the first. For example, {3,7,9}
                    // is written as "3,7,9".
                    outStb.Append((i>0?",":"") + ContinuousBinsIndex[i].ToString());
                }
                // Ends the line after the last value, or right after the bare key when the array
                // is empty.
                outStb.AppendLine("");
            }
            outStb.AppendLine("MonitorSpectrumCenterFrequency=" + MonitorSpectrumCenterFrequency.ToString());
            outStb.AppendLine("MonitorSpectrumEnable=" + MonitorSpectrumEnable.ToString());
            outStb.AppendLine("MonitorSpectrumTDSEngineSelection=" + MonitorSpectrumTDSEngineSelection.ToString());
            outStb.AppendLine("MonitorSpectrumFFTSize=" + MonitorSpectrumFFTSize.ToString());
            outStb.AppendLine("MonitorSpectrumRBW=" + MonitorSpectrumRBW.ToString());
            outStb.AppendLine("MonitorSpectrumNumberOfBinsPerRBW=" + MonitorSpectrumNumberOfBinsPerRBW.ToString());
            outStb.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());
            outStb.AppendLine("TDSDetectorNoDelayEnabled=" + TDSDetectorNoDelayEnabled.ToString());
            outStb.AppendLine("PreSelectorOffset=" + PreSelectorOffset.ToString());
            // The returned text ends with a line break after the PreSelectorOffset line.
            return outStb.ToString();
        } // end public override string ToString()

        /// <summary>
        /// Sets one property from a name and value pair taken from the text written by ToString.
        /// Name matching is exact and case-sensitive, and an unknown name is ignored without any
        /// error. The bool, int, double, Enum and Guid parsers throw on malformed values, and no
        /// exception is caught here.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Each branch assigns through the public property, so a parsed value goes to
            // PhysicsParameters exactly as a direct assignment would. The names are tested in
            // order, each appears once, and the first match ends the chain.
            if (String.Compare(name, "CustomUserPortEnabled") == 0)
            {
                CustomUserPortEnabled = bool.Parse(val);
            }
            else if (String.Compare(name, "IOBCustomOutput") == 0)
            {
                // int.Parse reads the "255" written for the default back as 255. Leading or
                // trailing white space is accepted, but a decimal point is not.
                IOBCustomOutput = int.Parse(val);
            }
            else if (String.Compare(name, "DiagnosticMode") == 0)
            {
                DiagnosticMode = bool.Parse(val);
            }
            else if (String.Compare(name, "Transceiver1Mode") == 0)
            {
                // This Enum.Parse overload is case-sensitive and also accepts a numeric string, so
                // "0" gives the member whose value is 0.
                Transceiver1Mode = (LISNTransceiverMode)(Enum.Parse(typeof(LISNTransceiverMode), val));
            }
            else if (String.Compare(name, "Transceiver2Mode") == 0)
            {
                Transceiver2Mode = (LISNTransceiverMode)(Enum.Parse(typeof(LISNTransceiverMode), val));
            }
            else if (String.Compare(name, "UserPort1Direction") == 0)
            {
                UserPort1Direction = (LISNUserPortDirection)(Enum.Parse(typeof(LISNUserPortDirection), val));
            }
            else if (String.Compare(name, "UserPort2Direction") == 0)
            {
                UserPort2Direction = (LISNUserPortDirection)(Enum.Parse(typeof(LISNUserPortDirection), val));
            }
            else if (String.Compare(name, "LISNType") == 0)
            {
                // The cast and typeof name the LISNType enum even though the property being
                // assigned has the same name.
                LISNType = (LISNType)(Enum.Parse(typeof(LISNType), val));
            }
            else if (String.Compare(name, "UserPortLine") == 0)
            {
                UserPortLine = (UserPortLine)(Enum.Parse(typeof(UserPortLine), val));
            }
            else if (String.Compare(name, "ProtectiveEarthMode") == 0)
            {
                ProtectiveEarthMode = (LISNPEarth)(Enum.Parse(typeof(LISNPEarth), val));
            }
            else if (String.Compare(name, "HighPassFilterMode") == 0)
            {
                HighPassFilterMode = bool.Parse(val);
            }
            else if (String.Compare(name, "NoiseCorrectionOn") == 0)
            {
                NoiseCorrectionOn = bool.Parse(val);
            }
            else if (String.Compare(name, "NumDetectors") == 0)
            {
                NumDetectors = int.Parse(val);
            }
            else if (String.Compare(name, "NumIterations") == 0)
            {
                NumIterations = int.Parse(val);
            }
            else if (String.Compare(name, "TDSDetectorInfoConfig") == 0)
            {
                // A blank value gives null rather than an empty array. After a round trip, an
                // empty array therefore comes back as null.
                if (val.Trim() == string.Empty)
                {
                    TDSDetectorInfoConfig = null;
                }
                else
                {
                    // Split keeps empty tokens, so "a,,b" gives three slots and the middle one
                    // stays null.
                    string[] TokenizedArrayOfStringVal = val.Split(new char[] { ',' });
                    // val must not be null here, because Trim is called on it first. The new array
                    // has one slot per token, so "A&1," gives two slots: a parsed element and then
                    // a null.
                    TDSDetectorInfoConfig = new TDSDetectorInfo[TokenizedArrayOfStringVal.Length];
                    for (int i = 0; i < TokenizedArrayOfStringVal.Length; ++i)
                    {
                        // An empty token comes from a null element written by ToString, and it is
                        // restored as a null slot at the same index.
                        if (TokenizedArrayOfStringVal[i] == null || TokenizedArrayOfStringVal[i].Length == 0)
                        {
                            TDSDetectorInfoConfig[i] = null;
                        }
                        else
                        {
                            // Each element starts from a new default instance. Any property that
                            // does not appear in its text keeps that default.
                            TDSDetectorInfo cur_element = new TDSDetectorInfo();
                            // Splitting on "|" restores one item per original line of the
                            // element's text. If that text ended with a line break, the last item
                            // is empty and fails the match below.
                            string[] TokenizedProps = TokenizedArrayOfStringVal[i].Split(new char[] { '|' });
                            foreach (string item in TokenizedProps)
                            {
                                // The ".+" in the name group is greedy, so the name runs up to the
                                // last "&" in the item. A value that contains "&" would therefore
                                // be split at the wrong place. For example, "A&x&y" gives the name
                                // "A&x" and the value "y".
                                Regex regex = new Regex(@"(?<name>.+)&(?<value>.*)",RegexOptions.IgnoreCase);
                                Match m = regex.Match(item);

                                // An item is skipped when it has no "&" or when nothing comes
                                // before its last "&". For example, "&5" and "abc" set nothing.
                                if (m.Success)
                                {
                                    string _name = m.Result("${name}");
                                    // A "%" in the value is turned back into ",". Only "," is
                                    // restored this way; "&" and "|" are left as they are, so the
                                    // escaping done by ToString is not fully reversed at this
                                    // level.
                                    string _val = m.Result("${value}").Replace("%", ",");
                                    // The element parses its own property. Any exception it throws
                                    // leaves this method with TDSDetectorInfoConfig already
                                    // replaced by the partly filled new array.
                                    cur_element.ParsePropertyFromString(_name, _val);
                                }
                            }
                            // The element is stored even when none of its items matched, so a
                            // token without "&" yields a default element rather than null.
                            TDSDetectorInfoConfig[i] = cur_element;
                        }
                   }
                }
            }
            else if (String.Compare(name, "MeterEnabled") == 0)
            {
                // Like every bool key, this is read with bool.Parse, which throws on anything
                // other than true or false in any letter case.
                MeterEnabled = bool.Parse(val);
            }
            else if (String.Compare(name, "MeterTDSEngineSelection") == 0)
            {
                MeterTDSEngineSelection = (TDSEngine)(Enum.Parse(typeof(TDSEngine), val));
            }
            else if (String.Compare(name, "DemodTypeSelection") == 0)
            {
                DemodTypeSelection = (DemodType)(Enum.Parse(typeof(DemodType), val));
            }
            else if (String.Compare(name, "DemodEnabled") == 0)
            {
                DemodEnabled = bool.Parse(val);
            }
            else if (String.Compare(name, "MeterBinIndex") == 0)
            {
                // No bounds check is made. The parsed int is stored as it is.
                MeterBinIndex = int.Parse(val);
            }
            else if (String.Compare(name, "MeterMeasCount") == 0)
            {
                // The "-1" written for the default parses back as -1.
                MeterMeasCount = int.Parse(val);
            }
            else if (String.Compare(name, "UseMeterBinIndex") == 0)
            {
                UseMeterBinIndex = bool.Parse(val);
            }
            else if (String.Compare(name, "DataSourceLocation") == 0)
            {
                // An empty value maps to null so that a null location survives a round trip
                // through ToString.
                if (val == null || val.Length == 0)
                {
                    // Covers both an empty value and a null val, so this branch, unlike the array
                    // branches, does not need val to be non-null.
                    DataSourceLocation = null;
                }
                else
                {
                    // The text is stored as it is, without trimming.
                    DataSourceLocation = val;
                }
            }
            else if (String.Compare(name, "DataSourceLocationType") == 0)
            {
                // Parses against the nested DataSource.LocationType enum.
                DataSourceLocationType = (DataSource.LocationType)(Enum.Parse(typeof(DataSource.LocationType), val));
            }
            else if (String.Compare(name, "DataSourceSimulationType") == 0)
            {
                DataSourceSimulationType = (DataSource.SimulationType)(Enum.Parse(typeof(DataSource.SimulationType), val));
            }
            else if (String.Compare(name, "FrontEndSetup") == 0)
            {
                // The value is handed over still escaped ("&", "|", "%"). IFrontEndSetup.Parse has
                // to undo that escaping itself.
                FrontEndSetup = IFrontEndSetup.Parse(val);
            }
            else if (String.Compare(name, "AutoAttenuator") == 0)
            {
                // Read back with bool.Parse, like the other bool settings.
                AutoAttenuator = bool.Parse(val);
            }
            else if (String.Compare(name, "AutoFeGain") == 0)
            {
                // double.Parse follows the current culture, so "-10" gives -10.0. Text with
                // another culture's decimal separator may fail or parse to a different value.
                AutoFeGain = double.Parse(val);
            }
            else if (String.Compare(name, "AutoFeGainMode") == 0)
            {
                AutoFeGainMode = bool.Parse(val);
            }
                      else if ( String.Compare( name, "DataFormat" ) == 0 )
            {
                // DataFormat is read back here, while DataMarshallingObject is left untouched by
                // this method.
                DataFormat = ( DataFormat ) ( Enum.Parse( typeof( DataFormat ), val ) );
            }
            else if (String.Compare(name, "DCCoupled") == 0)
            {
                DCCoupled = bool.Parse(val);
            }
            else if (String.Compare(name, "ElecAttBypass") == 0)
            {
                ElecAttBypass = bool.Parse(val);
            }
            else if (String.Compare(name, "ElecAttenuation") == 0)
            {
                // Same culture rule as AutoFeGain. "0" reads as 0.0.
                ElecAttenuation = double.Parse(val);
            }
            else if (String.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                // "10000000" reads back as 10.0e6.
                ExternalReferenceFrequency = double.Parse(val);
            }
            else if (String.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                // The cast and typeof name the enum even though the property has the same name.
                ExternalReferenceLockBWType = (ExternalReferenceLockBWType)(Enum.Parse(typeof(ExternalReferenceLockBWType), val));
            }
            else if (String.Compare(name, "FeElectAttenuation") == 0)
            {
                FeElectAttenuation = double.Parse(val);
            }
            else if (String.Compare(name, "LoDithering") == 0)
            {
                LoDithering = bool.Parse(val);
            }
            else if (String.Compare(name, "LOMode") == 0)
            {
                LOMode = (LOMode)(Enum.Parse(typeof(LOMode), val));
            }
            else if (String.Compare(name, "MechanicalAttenuatorBypass") == 0)
            {
                MechanicalAttenuatorBypass = bool.Parse(val);
            }
            else if (String.Compare(name, "MechAttenuation") == 0)
            {
                MechAttenuation = double.Parse(val);
            }
            else if (String.Compare(name, "PreAmpMode") == 0)
            {
                // Case-sensitive member name or number, as for the other enums.
                PreAmpMode = (PreAmpMode)(Enum.Parse(typeof(PreAmpMode), val));
            }
            else if (String.Compare(name, "ResourceHandle") == 0)
            {
                // The Guid constructor throws on text it cannot read, so an empty value for this
                // key fails instead of giving Guid.Empty.
                ResourceHandle = new Guid(val);
            }
            else if (String.Compare(name, "RFGain") == 0)
            {
                // double.Parse under the current culture.
                RFGain = double.Parse(val);
            }
            else if (String.Compare(name, "SecondInputAttenuation") == 0)
            {
                // "20" reads back as 20.0.
                SecondInputAttenuation = double.Parse(val);
            }
            else if (String.Compare(name, "SetupOnly") == 0)
            {
                SetupOnly = bool.Parse(val);
            }
            else if (String.Compare(name, "SignalInput") == 0)
            {
                // The default is written as "FpMainRf" and parses back to the same member.
                SignalInput = (SignalInput)(Enum.Parse(typeof(SignalInput), val));
            }
            else if (String.Compare(name, "UsePreSelector") == 0)
            {
                UsePreSelector = bool.Parse(val);
            }
            else if (String.Compare(name, "VarPreampGain") == 0)
            {
                VarPreampGain = double.Parse(val);
            }
            else if (String.Compare(name, "RFPresel_CalPath") == 0)
            {
                // Parses against RFPresel_CalPathEnum, whose name differs from the property.
                RFPresel_CalPath = (RFPresel_CalPathEnum)(Enum.Parse(typeof(RFPresel_CalPathEnum), val));
            }
            else if (String.Compare(name, "RFPresel_DDSFrequency") == 0)
            {
                // "30000000" reads back as 30.0e6.
                RFPresel_DDSFrequency = double.Parse(val);
            }
            else if (String.Compare(name, "RFPresel_Filter_Selection") == 0)
            {
                // The property and the enum have the same name.
                RFPresel_Filter_Selection = (RFPresel_Filter_Selection)(Enum.Parse(typeof(RFPresel_Filter_Selection), val));
            }
            else if (String.Compare(name, "TDSChunkInfoConfig") == 0)
            {
                // A blank value gives null, the same as for TDSDetectorInfoConfig, so an empty
                // array is read back as null.
                if (val.Trim() == string.Empty)
                {
                    // val must be non-null here for the same reason as in the detector branch.
                    TDSChunkInfoConfig = null;
                }
                else
                {
                    // Same element encoding as TDSDetectorInfoConfig: elements are separated by
                    // ",", properties by "|", each property is "name&value", and "%" inside a
                    // value stands for ",".
                    string[] TokenizedArrayOfStringVal = val.Split(new char[] { ',' });
                    // One slot per comma-separated token. Empty tokens become null slots in the
                    // loop below.
                    TDSChunkInfoConfig = new TDSChunkInfo[TokenizedArrayOfStringVal.Length];
                    for (int i = 0; i < TokenizedArrayOfStringVal.Length; ++i)
                    {
                        if (TokenizedArrayOfStringVal[i] == null || TokenizedArrayOfStringVal[i].Length == 0)
                        {
                            TDSChunkInfoConfig[i] = null;
                        }
                        else
                        {
                            // Starts from a default TDSChunkInfo, and the properties found in the
                            // text are applied over it.
                            TDSChunkInfo cur_element = new TDSChunkInfo();
                            // One item per original line of the chunk text.
                            string[] TokenizedProps = TokenizedArrayOfStringVal[i].Split(new char[] { '|' });
                            foreach (string item in TokenizedProps)
                            {
                                Regex regex = new Regex(@"(?<name>.+)&(?<value>.*)",RegexOptions.IgnoreCase);
                                Match m = regex.Match(item);

                                // Items with no "&", or with nothing before the last "&", are
                                // skipped.
                                if (m.Success)
                                {
                                    string _name = m.Result("${name}");
                                    string _val = m.Result("${value}").Replace("%", ",");
                                    // The chunk parses its own property. An exception here leaves
                                    // TDSChunkInfoConfig holding the partly filled array.
                                    cur_element.ParsePropertyFromString(_name, _val);
                                }
                            }
                            // Stored even when no item matched.
                            TDSChunkInfoConfig[i] = cur_element;
                        }
                   }
                }
            }
            else if (String.Compare(name, "ContinuousCaptureEnable") == 0)
            {
                // Read with bool.Parse.
                ContinuousCaptureEnable = bool.Parse(val);
            }
            else if (String.Compare(name, "ContinuousCaptureCount") == 0)
            {
                // The default of -1 round-trips as "-1".
                ContinuousCaptureCount = int.Parse(val);
            }
            else if (String.Compare(name, "UseContinuousBins") == 0)
            {
                // Read with bool.Parse and stored independently of ContinuousBinsIndex.
                UseContinuousBins = bool.Parse(val);
            }
            else if (String.Compare(name, "ContinuousBinsIndex") == 0)
            {
                // A blank value gives null. ToString writes "ContinuousBinsIndex=" both for null
                // and for an empty array, so both come back as null.
                if (val.Trim() == string.Empty)
                {
                    // Reached for both null and empty arrays written by ToString.
                    ContinuousBinsIndex = null;
                }
                else
                {
                    // Tokens are not trimmed here, but int.Parse accepts surrounding white space,
                    // so "3, 7" reads as 3 and 7.
                    string[] TokenizedArrayOfStringVal = val.Split(new char[] { ',' });
                    // The existing array is reused when its length already matches the token
                    // count; otherwise a new array is allocated. Every slot is overwritten in the
                    // loop below, so no value from before survives.
                    if (ContinuousBinsIndex == null || ContinuousBinsIndex.Length != TokenizedArrayOfStringVal.Length)
                    {
                        ContinuousBinsIndex = new int[TokenizedArrayOfStringVal.Length];
                    }
                    // After the length check above, the array length equals the token count, so
                    // the loop covers each token exactly once.
                    for (int i = 0; i < ContinuousBinsIndex.Length; ++i)
                    {
                        // int.Parse throws on an empty token, so "1,,2" fails here, unlike the
                        // object arrays, where an empty token becomes a null slot.
                        ContinuousBinsIndex[i] = int.Parse(TokenizedArrayOfStringVal[i]);
                   }
                }
            }
            else if (String.Compare(name, "MonitorSpectrumCenterFrequency") == 0)
            {
                // "1000000000" reads back as 1e9.
                MonitorSpectrumCenterFrequency = double.Parse(val);
            }
            else if (String.Compare(name, "MonitorSpectrumEnable") == 0)
            {
                // Read with bool.Parse.
                MonitorSpectrumEnable = bool.Parse(val);
            }
            else if (String.Compare(name, "MonitorSpectrumTDSEngineSelection") == 0)
            {
                // Same enum type as MeterTDSEngineSelection, but a separate setting.
                MonitorSpectrumTDSEngineSelection = (TDSEngine)(Enum.Parse(typeof(TDSEngine), val));
            }
            else if (String.Compare(name, "MonitorSpectrumFFTSize") == 0)
            {
                // Read as an int without any further check.
                MonitorSpectrumFFTSize = int.Parse(val);
            }
            else if (String.Compare(name, "MonitorSpectrumRBW") == 0)
            {
                // A double, so "120000" reads back as 120000.0.
                MonitorSpectrumRBW = double.Parse(val);
            }
            else if (String.Compare(name, "MonitorSpectrumNumberOfBinsPerRBW") == 0)
            {
                // Read as an int without any further check.
                MonitorSpectrumNumberOfBinsPerRBW = int.Parse(val);
            }
            else if (String.Compare(name, "FrequencyReferenceSource") == 0)
            {
                // Case-sensitive enum name or number.
                FrequencyReferenceSource = (FrequencyReferenceType)(Enum.Parse(typeof(FrequencyReferenceType), val));
            }
            else if (String.Compare(name, "TDSDetectorNoDelayEnabled") == 0)
            {
                // Read with bool.Parse.
                TDSDetectorNoDelayEnabled = bool.Parse(val);
            }
            else if (String.Compare(name, "PreSelectorOffset") == 0)
            {
                // Last branch. A name that matches none of the branches leaves every setting
                // unchanged and raises no error.
                PreSelectorOffset = double.Parse(val);
            }
        } // end public override void ParsePropertyFromString(string name, string val)
    #endregion
      } // end public class TDSBucketsRequest
  } // end namespace PelraRel.SAPhysics.TDSBuckets 
