/*
 * Drives one tracking generator revision through properties whose setters write hardware latches
 * and the amplitude, frequency and bridge helper objects, waiting a configurable settle time after
 * each change. InternalTGState and InternalTGRFOn gate every hardware write of the frequency,
 * band, attenuator and bridge settings: while either is false those setters only store the value.
 * Turning InternalTGRFOn on later applies the stored VCO frequency, attenuator value, band and
 * bridge in one sequence. The constructor sets defaults and creates the containers that XML
 * loading fills. The protected interrupt members set the enable mask and clear status bits, and
 * they never let bit 0 be masked or cleared.
 */
namespace HADS {
    using System;
    using System.Collections;
    using System.Xml.Serialization;
    using PelraRel.SAPhysics;

    public partial class TrackingGeneratorLiteRev0 : TrackingGeneratorLite {
        #region Constructors
        /// <summary>
        /// Sets default state and creates containers for data loaded from XML. Every container is
        /// created only when its field is still null, so an instance already in place is kept.
        /// Bridge and output channel both start as InvalidChannel. With Bridge at InvalidChannel,
        /// the first RF-on uses the direct or 25 dB path instead of the bridge.
        /// </summary>
        public TrackingGeneratorLiteRev0() {
            /*
             * Instantiate in order to use the correct type, etc.
             */
            m_Bridge        = TrackingGeneratorEnums.BridgeChannelEnum.InvalidChannel; 
            m_Channel       = TrackingGeneratorEnums.OutputChannelEnum.InvalidChannel;
            // An interrupt mask of zero means the PLL lock and unlock enable latches are not
            // written until InterruptEnableMask is set.
            m_SRQnMask      = 0;
            // This default is what InitPLL receives the first time RF is turned on, unless
            // VCOFrequency is set before that.
            m_VCOFrequency  = 322500000.0D;

            #region Instantiate the hashtable built by the .XML parser (important, since the dirver loads the data into this structure)
            // The loader puts attenuator break data into this table, so it must exist before
            // loading. A null table here would leave AttenuatorBreaks returning null.
            if (m_AttenuatorBreaksHt == null) {
                m_AttenuatorBreaksHt = new Hashtable();
            }
            #endregion



            #region Instantiate cal data.
            // Creates one calibration container per upper and lower limit. There is one RF band
            // and four UW bands, each with attenuator bands 0 to 9, which gives 100 containers in
            // all. Any container the loader expects must exist here, because the loader fills
            // existing objects.
            if ( m_TGCalDataOfRFBand0AttBand0UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand0UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand0LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand0LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand1UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand1UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand1LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand1LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand2UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand2UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand2LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand2LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand3UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand3UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand3LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand3LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand4UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand4UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand4LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand4LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand5UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand5UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand5LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand5LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand6UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand6UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand6LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand6LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand7UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand7UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand7LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand7LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand8UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand8UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand8LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand8LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand9UpperLimit == null) {
                m_TGCalDataOfRFBand0AttBand9UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfRFBand0AttBand9LowerLimit == null) {
                m_TGCalDataOfRFBand0AttBand9LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand0UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand0UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand0LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand0LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand1UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand1UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand1LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand1LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand2UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand2UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand2LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand2LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand3UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand3UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand3LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand3LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand4UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand4UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand4LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand4LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand5UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand5UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand5LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand5LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand6UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand6UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand6LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand6LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand7UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand7UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand7LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand7LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand8UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand8UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand8LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand8LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand9UpperLimit == null) {
                m_TGCalDataOfUWBand1AttBand9UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand1AttBand9LowerLimit == null) {
                m_TGCalDataOfUWBand1AttBand9LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand0UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand0UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand0LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand0LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand1UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand1UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand1LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand1LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand2UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand2UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand2LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand2LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand3UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand3UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand3LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand3LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand4UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand4UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand4LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand4LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand5UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand5UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand5LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand5LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand6UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand6UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand6LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand6LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand7UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand7UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand7LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand7LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand8UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand8UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand8LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand8LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand9UpperLimit == null) {
                m_TGCalDataOfUWBand2AttBand9UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand2AttBand9LowerLimit == null) {
                m_TGCalDataOfUWBand2AttBand9LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand0UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand0UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand0LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand0LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand1UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand1UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand1LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand1LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand2UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand2UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand2LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand2LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand3UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand3UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand3LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand3LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand4UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand4UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand4LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand4LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand5UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand5UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand5LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand5LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand6UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand6UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand6LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand6LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand7UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand7UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand7LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand7LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand8UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand8UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand8LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand8LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand9UpperLimit == null) {
                m_TGCalDataOfUWBand3AttBand9UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand3AttBand9LowerLimit == null) {
                m_TGCalDataOfUWBand3AttBand9LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand0UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand0UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand0LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand0LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand1UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand1UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand1LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand1LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand2UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand2UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand2LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand2LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand3UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand3UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand3LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand3LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand4UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand4UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand4LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand4LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand5UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand5UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand5LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand5LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand6UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand6UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand6LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand6LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand7UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand7UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand7LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand7LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand8UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand8UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand8LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand8LowerLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand9UpperLimit == null) {
                m_TGCalDataOfUWBand4AttBand9UpperLimit = new CalibrationDataInfo();
            }
            if ( m_TGCalDataOfUWBand4AttBand9LowerLimit == null) {
                m_TGCalDataOfUWBand4AttBand9LowerLimit = new CalibrationDataInfo();
            }
            #endregion

            // Creates the low, normal and high temperature coefficient sets that the get-only
            // overrides below return. Callers can only change their contents, never replace them.
            if ( m_TGTemperatureCoefficientsOfLowTemperature == null) {
                m_TGTemperatureCoefficientsOfLowTemperature = new TemperatureCoefficient();
            }
            if ( m_TGTemperatureCoefficientsOfNormalTemperature == null) {
                m_TGTemperatureCoefficientsOfNormalTemperature = new TemperatureCoefficient();
            }
            if ( m_TGTemperatureCoefficientsOfHighTemperature == null) {
                m_TGTemperatureCoefficientsOfHighTemperature = new TemperatureCoefficient();
            }
            // The list is exposed only through the get-only TGTemperatureCoefficientOfCurrent, so
            // it has to be created here for callers to add to it.
            if (m_TGTemperatureCoefficientOfCurrent == null) {
                m_TGTemperatureCoefficientOfCurrent = new ArrayList();
            }
        }
        #endregion

        #region PropertiesAndMethods
        /// <summary>
        /// XmlIgnore keeps the serializer from treating the table as a serialized member. The table
        /// is reached only through this getter.
        /// </summary>
        [XmlIgnore]
        public Hashtable AttenuatorBreaks {
            get {
                /* 
                 * Used to interface with the XML parser. 
                 */
                return m_AttenuatorBreaksHt;
            }
        }

        /// <summary>
        /// Each diagnostic property reads one diagnostic ADC channel through ReadDiagADC on every
        /// get. The attribute string names the debug test point that the value is published under.
        /// The properties are virtual so a later revision can map them to other channels.
        /// </summary>
        [AnalogDebugTestpoint("CheckTrackingGeneratorTemperature")]
        public virtual double CheckTemperature {
            get {
                return ReadDiagADC((uint)TGDiagADCIDEnum.NTGPSMonitor);
            }
        }
        /// <summary>
        /// Reads the NIFPSMonitor ADC channel.
        /// </summary>
        [AnalogDebugTestpoint("CheckTrackingGeneratorSecondLoLevel")]
        public virtual double CheckNPINeed2LOLevel{
            get {
                return ReadDiagADC((uint)TGDiagADCIDEnum.NIFPSMonitor);
            }
        }
        /// <summary>
        /// Reads the TGLevelMonitor ADC channel.
        /// </summary>
        [AnalogDebugTestpoint("CheckTrackingGeneratorALCLevel")]
        public virtual double CheckNPINeedALCLevel{
            get {
                return ReadDiagADC((uint)TGDiagADCIDEnum.TGLevelMonitor);
            }
        }

        #region TGALCLevelDAC
        /// <summary>
        /// Reads back whatever ALCLevelLatch holds, so the get returns the hardware latch value and
        /// not a cached copy. If Get leaves the reference untouched, 0 is returned.
        /// </summary>
        public int ALCLevelDacValue {
            get {
                int value = 0;

                ALCLevelLatch.Get(ref value);

                return value;
            }

            // Clamps the value to the 16-bit range before writing. For example, -5 becomes 0 and
            // 70000 becomes 65535.
            set {
                if (value < 0) {
                    value = 0;
                }
                if (value > 65535) {
                    value = 65535;
                }

                // Sweep is disabled while the ALC DAC changes. It is re-enabled only after
                // TGALCSettleTime has elapsed.
                TGSweepEnableLatch.Set(0);
                ALCLevelLatch.Set(value);

                PelraRel.Physics.Timing.SystemTimer.Tarry(TGALCSettleTime);

                // Sweep enable is always left at 1 after a set, whatever its state before the
                // call.
                TGSweepEnableLatch.Set(1);
            }
        }
        #endregion

        /// <summary>
        /// The setter stores the requested value capped at 50 and applies it only while the
        /// generator is on. While off, the value waits for the InternalTGRFOn setter, which applies
        /// it on turn-on.
        /// </summary>
        public override int AttenuatorValue {
            get {
                return m_AttenuatorValue;
            }
            set {
                // The comparison uses the raw incoming value, not the capped stored one. Setting
                // 60 twice therefore runs the body both times, because the stored value is 50.
                if (m_AttenuatorValue != value) {
                    /*
                     * Save what comes in on the generic interface.
                     */
                    m_AttenuatorValue = value;

                    // Values above 50 are stored as 50.
                    if (m_AttenuatorValue > 50) {
                        m_AttenuatorValue = 50;
                    }
                    /*
                     * Only reset the attenuation if I'm on.
                     */
                    if (InternalTGState && InternalTGRFOn) {
                        // Below 25 the attenuator takes the whole value and the direct channel is
                        // used. From 25 up the fixed 25 dB path is selected and the attenuator
                        // takes the remainder. For example, 30 selects Att25dBChannel and writes
                        // AttValue 5, while 10 writes AttValue 10 and selects DirectChannel. The
                        // two branches order the channel switch and the settle wait differently.
                        if (m_AttenuatorValue < 25) {// the typical Attenuator calibration is 25dB's to be subtracted.
                            m_TrackingGeneratorAmplitude.AttValue = (UInt32)m_AttenuatorValue;
                            PelraRel.Physics.Timing.SystemTimer.Tarry(TGAttenuatorSettleTime);
                            OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.DirectChannel);
                        } else { // there is a discontinuity in the level when switching from 25 dB to 31 dB.
                            OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.Att25dBChannel);
                            m_TrackingGeneratorAmplitude.AttValue = (UInt32)(m_AttenuatorValue - 25);
                            PelraRel.Physics.Timing.SystemTimer.Tarry(TGAttenuatorSettleTime);
                        }
                    }
                } // End if m_AttenuatorValue != value
            } // End set()
        } //End Property AttenuatorValue

        /// <summary>
        /// Holds the VCO frequency passed to InitPLL. A change re-initialises the PLL only while
        /// the generator is on. Otherwise the stored value is used when RF is next turned on.
        /// </summary>
        public double VCOFrequency {
            get {
                return m_VCOFrequency;
            }
            set {
                // An exact double comparison decides whether anything happens, so setting the same
                // value again does not re-initialise the PLL.
                if (m_VCOFrequency != value) {
                    m_VCOFrequency = value;
                    /*
                     * Only reset the PLL if I'm on.
                     */
                    if (InternalTGState && InternalTGRFOn) {
                        // The PLL is initialised before the settle wait. Code that relies on the
                        // new frequency can only run after the setter returns.
                        m_TrackingGeneratorFrequency.InitPLL(m_VCOFrequency);
                        PelraRel.Physics.Timing.SystemTimer.Tarry(TGPLLSettleTime);
                    }
                } // End if m_VCOFrequency != value
            } // End set()
        } // End Property VCOFrequency

        #region InternalTGRFOn
        /// <summary>
        /// Turning RF on or off runs the full hardware sequence, but only when InternalTGState is
        /// true. Otherwise the flag is just stored, and no hardware is touched until the flag
        /// changes again while InternalTGState is true. A repeated assignment of the same value
        /// does nothing.
        /// </summary>
        public override bool InternalTGRFOn {
            get {
                return m_InternalTGRFOn;
            }
            set {
                if (m_InternalTGRFOn != value) {
                    /*
                     * Save what comes in on the generic interface.
                     */
                    m_InternalTGRFOn = value;

                    /*
                     * Can't do anything without the LO.
                     */
                    if (InternalTGState) {
                        /*
                         * Only call the Driver if it has to be so.
                         */
                        if (m_InternalTGRFOn) {
                            // The on path writes 0 to TGPowerLatch and the off path writes 1. The
                            // PLL is then initialised with the stored VCOFrequency and given
                            // TGPLLSettleTime before any path selection.
                            TGPowerLatch.Set(0);

                            m_TrackingGeneratorFrequency.InitPLL(this.VCOFrequency);
                            PelraRel.Physics.Timing.SystemTimer.Tarry(TGPLLSettleTime);

                            // With no bridge selected, the output path and attenuator split follow
                            // the same 25 dB rule as the AttenuatorValue setter. The stored
                            // frequency band is then pushed. With a bridge selected, only the
                            // bridge channel is set and the frequency band is not written. On this
                            // path only the PLL gets a settle wait.
                            if (Bridge == TrackingGeneratorEnums.BridgeChannelEnum.InvalidChannel) {
                                if (AttenuatorValue < 25) { /* the typical Attenuator calibration is 25dB's to be subtracted */
                                    OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.DirectChannel);
                                    m_TrackingGeneratorAmplitude.AttValue = (UInt32)AttenuatorValue;
                                } else { /* there is a discontinuity in the level when switching from 25 dB to 31 dB*/
                                    OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.Att25dBChannel);
                                    m_TrackingGeneratorAmplitude.AttValue = (UInt32)(AttenuatorValue - 25);
                                }
                                m_TrackingGeneratorFrequency.FrequencyBand = FrequencyBand;
                            }
                            else {
                                // The output channel is switched to the bridge before the bridge
                                // helper is told which bridge channel to use.
                                OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.BridgeChannel);
                                m_TrackingGeneratorBridge.BridgeChannel = Bridge;
                            }
                        }
                        else {
                            // Turning off puts the hardware into a fixed idle state: no output
                            // channel, attenuator at 31 and an invalid frequency band. The stored
                            // AttenuatorValue, FrequencyBand and Bridge are left unchanged, so the
                            // next turn-on restores them.
                            TGPowerLatch.Set(1);

                            OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.InvalidChannel);
                            m_TrackingGeneratorAmplitude.AttValue = 31;
                            m_TrackingGeneratorFrequency.FrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.InvalidBand;

                            #region Ensure the TG DACs are off.
                            // DACConfigFlagLatch is written 0 and then 1 in this order. The region
                            // name says this keeps the generator DACs off.
                            DACConfigFlagLatch.Set(0);
                            DACConfigFlagLatch.Set(1);
                            #endregion
                        }
                    } // End if InternalTGState
                } // End if m_InternalTGRFOn != value
            } // End set()
        } // End Property InternalTGRFOn
        #endregion

        /// <summary>
        /// The settle times are plain stored values. ALC, attenuator, frequency band and PLL settle
        /// times are the waits passed to SystemTimer.Tarry by the setters in this class, so their
        /// unit is whatever Tarry expects. Channel settle time and minimum sweep time are only
        /// stored and returned here.
        /// </summary>
        public double TGALCSettleTime {
            get {
                return m_TGALCSettleTime;
            }
            set {
                m_TGALCSettleTime = value;
            }
        }
        public double TGAttenuatorSettleTime {
            get {
                return m_TGAttenuatorSettleTime;
            }
            set {
                m_TGAttenuatorSettleTime = value;
            }
        }
        public double TGChannelSettleTime {
            get {
                return m_TGChannelSettleTime;
            }
            set {
                m_TGChannelSettleTime = value;
            }
        }
        public double TGFrequencyBandSettleTime {
            get {
                return m_TGFrequencyBandSettleTime;
            }
            set {
                m_TGFrequencyBandSettleTime = value;
            }
        }
        public double TGPLLSettleTime {
            get {
                return m_TGPLLSettleTime;
            }
            set {
                m_TGPLLSettleTime = value;
            }
        }
        public double TGMinSweepTime {
            get {
                return m_TGMinSweepTime;
            }
            set {
                m_TGMinSweepTime = value;
            }
        }

        #region Band and channels
        /// <summary>
        /// A changed band is pushed to the frequency helper and waited on only while the generator
        /// is on. While off, the InternalTGRFOn setter applies it on turn-on, but only if no bridge
        /// is selected.
        /// </summary>
        public override TrackingGeneratorEnums.FrequencyBandEnum FrequencyBand {
            get {
                return m_FrequencyBand;
            }
            set {
                if (m_FrequencyBand != value) {
                    m_FrequencyBand = value;
                    // Both InternalTGState and InternalTGRFOn must be true, the same gate used by
                    // the attenuator, VCO and bridge setters.
                    if (InternalTGState && InternalTGRFOn) {
                        m_TrackingGeneratorFrequency.FrequencyBand = m_FrequencyBand;
                        PelraRel.Physics.Timing.SystemTimer.Tarry(TGFrequencyBandSettleTime);
                    }
                }
            }
        }

        /// <summary>
        /// InvalidChannel here means no bridge, and the output goes through the direct or 25 dB
        /// path. Any other value routes the output to the bridge. Changes reach hardware only while
        /// the generator is on.
        /// </summary>
        public TrackingGeneratorEnums.BridgeChannelEnum Bridge {
            get {
                return m_Bridge;
            }
            set {
                if (m_Bridge != value) {
                    m_Bridge = value;
                    if (InternalTGState && InternalTGRFOn) {
                        // Leaving the bridge only reselects the output path by the 25 dB rule. The
                        // attenuator register is not rewritten here, so it keeps whatever value it
                        // last received.
                        if (m_Bridge == TrackingGeneratorEnums.BridgeChannelEnum.InvalidChannel) {
                            if (AttenuatorValue < 25) { /* the typical Attenuator calibration is 25dB's to be subtracted */
                                OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.DirectChannel);
                            } else { /* there is a discontinuity in the level when switching from 25 dB to 31 dB*/
                                OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.Att25dBChannel);
                            }
                        }
                        else {
                            OutputChannel(TrackingGeneratorEnums.OutputChannelEnum.BridgeChannel);
                            m_TrackingGeneratorBridge.BridgeChannel = m_Bridge;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Plain stored value. The setter writes no hardware and is not updated by the
        /// OutputChannel calls in this class.
        /// </summary>
        public TrackingGeneratorEnums.OutputChannelEnum Channel {
            get {
                return m_Channel;
            }

            set {
                m_Channel = value;
            }
        }
        #endregion


        /// <summary>
        /// Returns the list created in the constructor. Callers change its contents in place, and
        /// the reference itself cannot be replaced.
        /// </summary>
        public ArrayList TGTemperatureCoefficientOfCurrent {
            get {
                return m_TGTemperatureCoefficientOfCurrent;
            }
        }

        #region Generic overloads
        /// <summary>
        /// Plain stored override with no hardware effect in this class.
        /// </summary>
        public override double ManualTrackDelayTime {
            set {
                m_ManualTrackDelayTime = value;
            }
            get {
                return m_ManualTrackDelayTime;
            }
        }
        /// <summary>
        /// These three overrides return the coefficient sets created in the constructor. They are
        /// get-only, so the XML data must be written into the existing objects.
        /// </summary>
        public override TemperatureCoefficient TGTemperatureCoefficientsOfLowTemperature {
            get {
                return m_TGTemperatureCoefficientsOfLowTemperature;
            }
        }
        public override TemperatureCoefficient TGTemperatureCoefficientsOfNormalTemperature {
            get {
                return m_TGTemperatureCoefficientsOfNormalTemperature;
            }
        }
        public override TemperatureCoefficient TGTemperatureCoefficientsOfHighTemperature {
            get {
                return m_TGTemperatureCoefficientsOfHighTemperature;
            }
        }
        #endregion

        #region Latches
        /// <summary>
        /// The getter returns the stored mask, bit 0 always clear. The setter disables the SRQ
        /// enable latch and stores the mask without bit 0. It then clears bits 1 and 2 through
        /// InterruptClear, because 0x6 survives its bit-0 filter unchanged. If the mask is non-zero
        /// it sets the PLL enable latches, and finally it re-enables SRQ. Without the disable
        /// first, the clear would not take effect while masked.
        /// </summary>
        protected UInt16 InterruptEnableMask {
            get {
                return m_SRQnMask;
            }
            set {
                /* Can't clear interrupts when masked.
                 */
                SRQ_EnableLatch.Set((UInt16) 0);

                /* 
                 * Also need to NOT mask out the off-synthesizer clocks.
                 */
                m_SRQnMask = (UInt16)(value & (~1));

                /* Clear all when changing masks.
                 */
                InterruptClear = 0x6;

                /* Use a static mask list to be simple, unless
                 * application changes.
                 */
                if (m_SRQnMask != 0) {
                    // Both branches write both latches, so the result depends only on mask bits 4
                    // and 2. Value 6 enables lock and unlock. Value 4 enables lock and disables
                    // unlock. Value 2 disables lock and enables unlock. A mask of 0 or 1 stores 0
                    // and writes neither latch, so both keep their previous state.
                    if ((m_SRQnMask & 4) != 0) {
                        PLLLock_EnableLatch.Set((UInt32) 1);
                        PLLUnlock_EnableLatch.Set((UInt32) (((m_SRQnMask & 2) != 0) ? 1 : 0));
                    }
                    if ((m_SRQnMask & 2) != 0) {
                        PLLLock_EnableLatch.Set((UInt32) (((m_SRQnMask & 4) != 0) ? 1 : 0));
                        PLLUnlock_EnableLatch.Set((UInt32) 1);
                    }
                }

                /* Restore the clear-level setup
                 */
                SRQ_EnableLatch.Set((UInt16) 1);
            }
        }
        /// <summary>
        /// Reads SRQ_StatusLatch. Its own comment says the read also clears, so each get can change
        /// hardware state. Read it once and keep the result rather than reading it again.
        /// </summary>
        protected UInt16 SRQStatus {
            get {
                UInt16 interruptStatus = 0;

                /* Required to read and clear.
                 */
                SRQ_StatusLatch.Get(ref interruptStatus);

                return interruptStatus;
            }
        }
        /// <summary>
        /// Returns the raw interrupt status register. InterruptClear uses it to find which bits are
        /// currently set.
        /// </summary>
        protected UInt16 InterruptRegister {
            get {
                UInt16 interruptStatus = 0;

                /* Used to see the raw data
                 */
                InterruptsStatusLatch.Get(ref interruptStatus);

                return interruptStatus;
            }
        }
        /// <summary>
        /// Write-only. Bit 0 is always removed before anything is written. The unchecked cast is
        /// required because converting the negative constant ~1 to UInt16 does not compile
        /// otherwise.
        /// </summary>
        protected UInt16 InterruptClear {
            set {
                /*
                 * Bit position: Reason
                 * 0:            External Reference Detected
                 * 1:            PLL Lock Detect
                 * 2:            PLL Unlock Detected
                 * 
                 * Never clear off-synthesizer ref. clocks.
                 */
                value &= unchecked((UInt16) ~1);

                // Zero, or a value that was only bit 0, means clear everything currently set
                // except bit 0. For example, a register of 0x7 writes 0x6, and a register of 0x1
                // writes nothing.
                if (value == 0) {
                    /* Clear all and save off-synthesizer
                     * state.
                     */
                    value =  (UInt16)(InterruptRegister & ~1);
                    // No write is made when no clearable bit is set.
                    if (value != 0) {
                        InterruptsClearLatch.Set(value);
                    }
                } else {
                    // A non-zero request writes the given bits directly without checking the
                    // register. For example, 0x5 writes 0x4.
                    InterruptsClearLatch.Set(value);
                }
            }
        }
        #endregion
        #endregion
    } // End class TrackingGeneratorLiteRev0
} // End namespace HADS
