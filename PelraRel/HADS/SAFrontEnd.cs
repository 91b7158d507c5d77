/*
 * Drives a front end's bias and LO power DACs and switch latch from cached calibration values,
 * sums RF path delays, and copies calibration tables to and from checksummed EEPROM records. Bind
 * subscribes row-change handlers on named calibration files, then SABaseBind binds every latch and
 * looks up hardware by name. The handlers either write DACs at once or store values that
 * GetSystemDelay, SetLOPowerAndMixerBias and SetFEControlLatches read later. All latch fields must
 * be set before Bind, and Init reads the LO2 DAC that binding finds. ReadCalFile and WriteCalFile
 * choose a Read/Write pair by file number, and each pair maps file rows onto a nested record
 * wrapper.
 */
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System;
using Net = System.Net;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics.Logging;
using PT = System.Diagnostics.TraceEventType;

namespace HADS
{
    /// <summary>
    /// Abstract base for front ends. It leaves the parameterless GetFERouteLatchSetting abstract
    /// and throws from ElecAttenRoute, PreampRoute, ECalRoute and IsElecAttenRoute, so a concrete
    /// subclass must supply those before any code path reaches them. Route state
    /// (m_MixFreqBandRoute, m_PreampRoute, m_ElecAttenValueInDB) is inherited from FrontEnd and is
    /// only read or clamped here.
    /// </summary>
    public abstract class SAFrontEnd : FrontEnd
    {
        /// <summary>
        /// Holds two kinds of numbers in one enum: inclusive first/last row ranges inside
        /// calibration files, and EEPROM file numbers for ReadCalFile and WriteCalFile. Members may
        /// share values (several ranges start at 1), which C# allows. The file numbers start at 200
        /// and the row ranges stop at 120, so a file number cast to this type never lands on a row
        /// member in those switches. Subtracting two members yields an int, which the wrapper
        /// constructors use to size their arrays.
        /// </summary>
        protected enum EepromCalDataEnum
        {
            /// <summary>
            /// Mixer bias rows 1 through 7 map to seven EEPROM bytes (7 - 1 + 1 = 7, matching
            /// MBDACLEN). Row 0 belongs to the table only, so a mixer bias file has eight rows in
            /// all.
            /// </summary>
            FirstMixerBiasIndex = 1,
            LastMixerBiasIndex = 7,
            /// <summary>
            /// The first IF amplifier file has rows 0, 1 and 2 only. Row 1 is the bias current byte
            /// and row 2 the bias voltage byte, which is why both the reader and the writer insist
            /// on three indices.
            /// </summary>
            IFAmpBiasCurrentIndex = 1,
            IFAmpBiasVoltageIndex = 2,
            /// <summary>
            /// Detector offset rows 1 to 5 give five bytes, so with row 0 the file must have six
            /// indices.
            /// </summary>
            FirstDetOfstIndex = 1,
            LastDetOfstIndex = 5,
            /// <summary>
            /// Internal LO power rows 1 to 8 give eight Int16 values, nine indices counting row 0.
            /// </summary>
            FirstLOIntPwrIndex = 1,
            LastLOIntPwrIndex = 8,
            /// <summary>
            /// Pretest rows: row 1 is the temperature, rows 2 to 8 are seven currents and rows 9 to
            /// 13 are five voltages. Adding row 0 gives the fourteen indices that the pretest
            /// reader and writer check for.
            /// </summary>
            PretestTempIndex = 1,
            FirstPretestCurrentIndex = 2,
            LastPretestCurrentIndex = 8,
            FirstPretestVoltageIndex = 9,   // v1.05 - added 4601
            LastPretestVoltageIndex = 13,
            /// <summary>
            /// LO frequency and LO voltage defaults each cover rows 1 to 8, which is eight Int16
            /// values and nine rows with row 0.
            /// </summary>
            FirstLOFreqIndex = 1,
            LastLOFreqIndex = 8,
            FirstLOVoltIndex = 1,
            LastLOVoltIndex = 8,
            /// <summary>
            /// Unlike the other records, row 0 of the LO power defaults carries data: it holds the
            /// temperature interval, and rows 1 to 8 hold eight power values.
            /// </summary>
            LOPwrTempIndex = 0,
            FirstLOPwrIndex = 1,
            LastLOPwrIndex = 8,
            /// <summary>
            /// Generic rows 1 to 120 map to 120 UInt32 words, so a generic file must have 121
            /// indices.
            /// </summary>
            FirstGenericIndex = 1,
            LastGenericIndex = 120,

            //EEPROM Calibration File Numbers
            // (written from this file)
            MixerBiasFileNum = 200,
            /// <summary>
            /// File numbers accepted by ReadCalFile and WriteCalFile; each selects one Read/Write
            /// method pair and one EEPROM latch.
            /// </summary>
            FirstIFAmpBiasFileNum = 201,
            DetectorOffsetFileNum = 202,
            InternalLOPowerMicroDataFileNum = 204,
            PretestDataFileNum = 205,        // v1.05 - added 4601
            GenericPretestDataFileNum = 223, // v1.17 - expanded 1800
            FaultDetectiveFileNum = 230,     // v1.46 - added 4602
            InternalLOFrequencyFileNum = 236,// v1.46 - added 4603
            InternalLOVoltageFileNum = 237,  // v1.46 - added 4603
            InternalLOPowerFileNum = 239,    // v1.46 - added 4603
            /// <summary>
            /// ReadCalFile and WriteCalFile have no case for these four numbers. Passing one of
            /// them reaches the default branch, which only traces a message.
            /// </summary>
            mmWaveMixerBiasFileNum = 294,
            mmWaveInternalLOPowerMicroDataFileNum = 295,
            mmWaveInternalLOFrequencyFileNum = 296,
            mmWaveFaultDetectiveFileNum = 297,
        }

        /// <summary>
        /// One-element arrays with one entry per LO doubler path. HasMultipleLoDoublerPaths returns
        /// false here, which matches the single entry. The virtual properties below return these
        /// arrays as they are.
        /// </summary>
        protected double[] m_DoublerMinYTOLOFreq = new double[] { 3900000000d };
        protected double[] m_DoublerMaxYTOLOFreq = new double[] { 7050000000d };

        /// <summary>
        /// Inclusive row range that RFPathDelaysRowChanged accepts; rows outside 1..5 are ignored.
        /// </summary>
        private const int sm_startRFPathDelayIndex = 1;
        private const int sm_stopRFPathDelayIndex = 5;

        // EEPROM record layouts (byte lengths, byte offsets, element counts)
        //
        private const int MIXERBIASBYTELEN = 10;
        /// <summary>
        /// Each record's payload starts at byte offset 2. The lengths add up as follows: mixer bias
        /// 2 + 7 = 9 within 10 bytes, IF amp 2 + 2 = 4, detector offset 2 + 5 = 7 within 8, and
        /// internal LO power 2 + 8 × 2 = 18. The nested Synchronize methods mostly use literal
        /// offsets, so those must be kept in agreement with these values if a layout changes.
        /// </summary>
        private const int MIXERBIASINDEX = 2;
        private const int MBDACLEN = 7;
        private const int IFAMPBIASBYTELEN = 4;
        private const int IFAMPBIASCURRENTINDEX = 2;
        private const int IFAMPBIASVOLTAGEINDEX = 3;
        private const int DETOFFSETBYTELEN = 8;
        private const int DETOFFSETINDEX = 2;
        private const int DOFSTLEN = 5;
        private const int INTLOPWRBYTELEN = 18;
        private const int INTLOPWRINDEX = 2;
        private const int INTLOPWRLEN = 8;
        /// <summary>
        /// Pretest layout: an Int16 temperature at offset 2, seven Int32 currents from offset 4 (4
        /// + 7 × 4 = 32), then five Int16 voltages from offset 32 (32 + 5 × 2 = 42), which is the
        /// total record length.
        /// </summary>
        private const int PRETESTBYTELEN = 42;
        private const int PRETESTTEMPINDEX = 2;
        private const int PRETESTCURRENTINDEX = 4;
        private const int PRETESTCURRENTLEN = 7;
        private const int PRETESTVOLTAGEINDEX = 32;
        private const int PRETESTVOLTAGELEN = 5;
        /// <summary>
        /// LO frequency and LO voltage defaults hold eight Int16 values from offset 2, giving 2 + 8
        /// × 2 = 18 bytes.
        /// </summary>
        private const int LOFREQBYTELEN = 18;
        private const int LOFREQINDEX = 2;
        private const int LOFREQLEN = 8;
        private const int LOVOLTBYTELEN = 18;
        private const int LOVOLTINDEX = 2;
        private const int LOVOLTLEN = 8;
        /// <summary>
        /// LO power defaults hold an Int16 temperature interval at offset 2 and eight Int16 powers
        /// from offset 4, giving 4 + 8 × 2 = 20 bytes.
        /// </summary>
        private const int LOPWRBYTELEN = 20;
        private const int LOPWRTEMPINDEX = 2;
        private const int LOPWRINDEX = 4;
        private const int LOPWRLEN = 8;
        /// <summary>
        /// The generic record holds 120 UInt32 words from offset 2, giving 2 + 120 × 4 = 482 bytes.
        /// </summary>
        private const int GENERICBYTELEN = 482;
        private const int GENERICINDEX = 2;
        private const int GENERICLEN = 120;

        // Switch, Align, Trigger, EepromLatches
        //
        public Latch SwitchControlAllLatch = null;
        // lower side switch control
        //
        public EepromLatch SafeFaultDetLatch = null;
        /// <summary>
        /// EEPROM latches, one per calibration record; each Read/Write method hands its latch to
        /// the matching wrapper. They start null, so whoever builds the object must assign every
        /// one, including SafeFaultDetLatch and SwitchControlAllLatch above, before Bind runs.
        /// </summary>
        public EepromLatch SafeMixerBiasAdjustLatch = null;
        public EepromLatch SafeFirstIFAmpBiasAdjustLatch = null;
        public EepromLatch SafeDetectorOffsetAdjustLatch = null;
        public EepromLatch SafeInternalLOPwrAdjustLatch = null;
        public EepromLatch SafePretestDataLatch = null;
        public EepromLatch SafeLOAlignFreqDefaultLatch = null;  // v1.03 - put back
        public EepromLatch SafeLOAlignVoltDefaultLatch = null;  // v1.03 - put back
        public EepromLatch SafeLOAlignPwrDefaultLatch = null; // v1.06
        public EepromLatch SafeGenericDataLatch = null; // v1.17

        // private in instrument
        protected uint m_feRoute = 0; // for FE latch state tracking
        /// <summary>
        /// Default settling time queued after a latch write. It is converted to microseconds by
        /// multiplying by 1000, so 4 ms becomes 4000 µs. A value of zero or less skips the queue
        /// entirely.
        /// </summary>
        protected double m_settlingTimeInMilliSecs = 4;
        /// <summary>
        /// Looked up in SABaseBind. While it is null, the ElecAttenValueInDB setter ignores new
        /// values and SetFEControlLatches never writes the switch latch.
        /// </summary>
        protected Gain m_ElecAtten = null;   // electronic attenuator (when its route is selected)
        /// <summary>
        /// Multiplier applied to the attenuator latch mapping before it is ORed into the route
        /// word. Multiplying by 4 places the mapping two bits up, so a mapping of 3 becomes 12
        /// (0xC).
        /// </summary>
        protected uint m_attShift = 4;
        protected uint m_clearAttenBits = 0x3F03;

        // hardware
        //
        protected Dac8Bit m_MixerBiasDac = null; // mixer bias dac, control unit
        /// <summary>
        /// Per-band mixer bias DAC values, sized to the enum in the constructor and starting at
        /// zero. SetLOPowerAndMixerBias reads slots 0 to 6 by band.
        /// </summary>
        protected int[] m_mixerBiasDac = null;   // mixer bias for A/B paths
        /// <summary>
        /// Per-band LO2 power DAC values. InternalLOPowerRowChanged stores row k in slot k - 2,
        /// Init forces slot 0 onto the DAC, and SetLOPowerAndMixerBias picks a slot by band.
        /// </summary>
        protected int[] m_lo2PowerDac = null;   // Micro control LO2 power control

        /// <summary>
        /// The DACs and gains below are fetched by name in SABaseBind and may be null when the
        /// hardware manager returns no matching object. Code in this class checks each one for null
        /// before using it.
        /// </summary>
        private Dac8Bit m_LO1PowerControlDac = null;
        private Dac8Bit m_IFAmpBiasCurrentDac = null;
        private Dac8Bit m_IFAmpBiasVoltageDac = null;
        /// <summary>
        /// Protected so derived classes can reach it. Init, SetLO2SweptPowerControlDac and
        /// InternalLOPowerRowChanged write to it.
        /// </summary>
        protected Dac12Bit m_LO2SweptPowerControlDac = null;

        private Gain m_RFPreampGain = null;
        /// <summary>
        /// SetHBPreampSwitch drives this gain to its limits, and GetHBPreampRoute infers the
        /// high-band preamp route from its current value.
        /// </summary>
        private Gain m_UWPreampGain = null;

        // calibration data
        private double m_RfPathDelayLowPathNormal = 0;
        /// <summary>
        /// Path delays arrive through RFPathDelaysRowChanged rows 1 to 5, in field order, and each
        /// stays 0 until its row arrives. GetSystemDelay adds the subset that matches a band and
        /// route.
        /// </summary>
        private double m_RfPathDelayLowPathEAtten = 0;
        private double m_RfPathDelayLowPathPreamp = 0;
        private double m_RfPathDelayHighPathNormal = 0;
        private double m_RfPathDelayHighPathPreamp = 0;

        /// <summary>
        /// Static, so every SAFrontEnd instance shares the flag and the table.
        /// MixingBandBreakExtensionRowChanged writes them and the static accessors read them.
        /// </summary>
        protected static bool m_BandLimitReportingEnabled = false;
        /// <summary>
        /// Maps a band number (0 to 8, from rows 1 to 27 in groups of three) to a (low, high)
        /// extension pair.
        /// </summary>
        protected static Dictionary<int, Tuple<double, double>> m_BandLimitExtensions = new Dictionary<int, Tuple<double, double>>();

        /// <summary>
        /// Optional low-noise route hardware; SetLowNoiseSignalRoute and SetLowNoisePreampPath do
        /// nothing while it is null.
        /// </summary>
        protected LowNoiseSignalRoute m_lowNoiseSignalRoute = null;

        /// <summary>
        /// When this is present and its CompensationState is true, SetFEControlLatches uses its
        /// settling time instead of the default after a band change.
        /// </summary>
        protected SwitchSettlingCompensator m_SwitchSettlingCompensator = null;

        /// <summary>
        /// Band that was active at the last switch-latch write. Init sets it to InvalidBand, so the
        /// next latch write after Init counts as a band change for settling purposes.
        /// </summary>
        private MixFreqBandRouteSelectEnum oldMixFreqBand;     // first band (RF0)

        /// <summary>
        /// Returns the route bits for the current state. SetFEControlLatches compares them with
        /// m_feRoute to decide whether the latch needs writing.
        /// </summary>
        protected abstract uint GetFERouteLatchSetting();

        /// <summary>
        /// Sizes the per-band arrays and builds the preamp band list. SetPreampEnabledBandList is
        /// virtual, so a derived override runs from here before the derived constructor's own body.
        /// </summary>
        public SAFrontEnd()
        {
            PhysicsTrace.Trace(PT.Information, "Constructing SAFrontEnd object");

            // Both arrays get one slot per enum member, so their length follows the enum.
            // SetLOPowerAndMixerBias indexes up to slot 6, and InternalLOPowerRowChanged
            // bounds-checks against this length.
            MixFreqBandRouteSelectEnum[] bands = (MixFreqBandRouteSelectEnum[])Enum.GetValues(
                typeof(MixFreqBandRouteSelectEnum));
            m_mixerBiasDac = new int[bands.Length];
            m_lo2PowerDac = new int[bands.Length];


            // setup default list of bands that have preamplifiers
            //
            SetPreampEnabledBandList();
        }


        /// <summary>
        /// Both accessors throw, so any derived class whose code paths touch the electronic
        /// attenuator route must override this property.
        /// </summary>
        public override FESignalRoute.ElecAttenRouteSelectEnum ElecAttenRoute
        {
            get
            {
                throw new Exception("set_ElecAttenRoute does not have an implementation in the base class!");
            }
            set
            {
                throw new Exception("set_ElecAttenRoute does not have an implementation in the base class!");
            }
        }

        // base implementation will throw an exception
        // to catch unimplemement versions in derived classes
        //

        public override double ElecAttenValueInDB
        {
            get
            {
                // Returns the stored field, which the setter below fills with the clamped value.
                return m_ElecAttenValueInDB;
            }

            set
            {
                // With no attenuator bound, the new value is dropped and the stored field keeps
                // its old value. Otherwise the value is clamped to the hardware range before being
                // stored and applied. For example, with a range of 0 to 30 dB, a request of 45 is
                // stored and set as 30, and a request of -5 as 0.
                if (m_ElecAtten != null)
                {
                    double max = m_ElecAtten.MaxValueInDB, min = m_ElecAtten.MinValueInDB;
                    double valInDB = value;

                    if (valInDB > max) valInDB = max;
                    if (valInDB < min) valInDB = min;

                    m_ElecAttenValueInDB = valInDB;
                    m_ElecAtten.CurrentValueInDB = m_ElecAttenValueInDB;
                }
            }
        }

        /// <summary>
        /// Throws in both accessors; a derived class must override it before anything reads or sets
        /// the preamp route through it.
        /// </summary>
        public override FESignalRoute.PreampRouteSelectEnum PreampRoute
        {
            get
            {
                throw new Exception("get_PreampRoute does not have an implementation in the base class!");
            }

            set
            {
                throw new Exception("set_PreampRoute does not have an implementation in the base class!");
            }
        }

        /// <summary>
        /// Throws in both accessors, like PreampRoute; a derived class must override it before it
        /// is used.
        /// </summary>
        public override FESignalRoute.ECalRouteSelectEnum ECalRoute
        {
            get
            {
                throw new Exception("get_ECalRoute does not have an implementation in the base class!");
            }

            set
            {
                throw new Exception("set_ECalRoute does not have an implementation in the base class!");
            }
        }

        /// <summary>
        /// The base version reports InvalidBand and discards writes. InternalLOPowerRowChanged
        /// compares this property's integer value with a slot number to decide whether to update
        /// the live LO2 DAC.
        /// </summary>
        public override MixFreqBandRouteSelectEnum MixFreqBandRoute
        {
            get
            {
                return MixFreqBandRouteSelectEnum.InvalidBand;
            }
            set
            {
            }
        }

        // temporary implementation until all management of
        // switches/settling time is moved to this object
        //
        public double SettlingInMilliSecs
        {
            // Exposes the default delay that SetFEControlLatches queues. Setting it to 0 stops all
            // queued delays on later latch writes, including the compensator's, because both sit
            // behind the same greater-than-zero test.
            get
            {
                return m_settlingTimeInMilliSecs;
            }
            set
            {
                m_settlingTimeInMilliSecs = value;
            }
        }

        /// <summary>
        /// Returns the (low, high) pair stored for a band, or null when no extension row for that
        /// band has arrived. The table is static, so every instance gives the same answer.
        /// </summary>
        public static Tuple<double, double> GetBandLimitExtension(int bandNum)
        {
            if (m_BandLimitExtensions.ContainsKey(bandNum))
                return m_BandLimitExtensions[bandNum];

            return null;
        }

        /// <summary>
        /// True once row 0 of the band-break extension file has been set to a nonzero value; false
        /// before any such row arrives.
        /// </summary>
        public static bool BandLimitExtensionReportingEnabled
        {
            get { return m_BandLimitReportingEnabled; }
        }

        /// <summary>
        /// Per-path lower LO limits for the doubler, paired element by element with
        /// MaxLOFreqForFrontEndDoubler.
        /// </summary>
        public virtual double[] MinLOFreqForFrontEndDoubler
        {
            get { return m_DoublerMinYTOLOFreq; }
        }
        public virtual double[] MaxLOFreqForFrontEndDoubler
        {
            get { return m_DoublerMaxYTOLOFreq; }
        }

        /// <summary>
        /// False here, which matches the one-element doubler limit arrays.
        /// </summary>
        public virtual bool HasMultipleLoDoublerPaths
        {
            get { return false; }
        }


        /// <summary>
        /// Subscribes the band-break extension handler and then does the common binding. A derived
        /// Bind that calls SABaseBind directly, without this method, does not receive band-limit
        /// extension updates on that instance.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // The as cast yields null when no BasicCalFile comes back. In that case this instance
            // adds no subscription.
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile mixerBandExtensionFile = AlignDataFactory.Instance.GetCalFile("MixingBandBreakExtension") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (mixerBandExtensionFile != null)
            {
                mixerBandExtensionFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(MixingBandBreakExtensionRowChanged);
            }

            SABaseBind(hwMgr);
        }

        /// <summary>
        /// Common binding used by Bind and available to derived Bind overrides. It subscribes three
        /// calibration handlers, binds every latch, and caches hardware objects by name.
        /// </summary>
        protected void SABaseBind(HardwareManager hwMgr)

        {
            // standard instrument tables - align calculated
            //
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile firstIFAmpFile = AlignDataFactory.Instance.GetCalFile("FirstIFAmpBias") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            // Each file is optional. A missing file, or one that is not a BasicCalFile, skips its
            // handler, and the values it would have delivered stay at their defaults: zero delays,
            // zero LO2 slots and untouched IF bias DACs.
            if (firstIFAmpFile != null)
            {
                firstIFAmpFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(FirstIFAmpBiasRowChanged);
            }

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile internalLOPowerFile = AlignDataFactory.Instance.GetCalFile("InternalLOPower") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (internalLOPowerFile != null)
            {
                internalLOPowerFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(InternalLOPowerRowChanged);
            }

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile rfPathDelaysFile = AlignDataFactory.Instance.GetCalFile("RFPathDelays") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (rfPathDelaysFile != null)
            {
                rfPathDelaysFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPathDelaysRowChanged);
            }
            //BPC:
            // switch controls and eeprom latches
            // support shared with other instruments
            //
            SwitchControlAllLatch.Bind(hwMgr);

            // The latches are dereferenced without a null check, so a null field throws
            // NullReferenceException here. SwitchControlAllLatch, bound just before this, and
            // these ten EEPROM latches must all be set before binding.
            SafeFaultDetLatch.Bind(hwMgr);

            SafeMixerBiasAdjustLatch.Bind(hwMgr);

            SafeFirstIFAmpBiasAdjustLatch.Bind(hwMgr);

            SafeDetectorOffsetAdjustLatch.Bind(hwMgr);

            SafeInternalLOPwrAdjustLatch.Bind(hwMgr);

            SafePretestDataLatch.Bind(hwMgr);

            SafeLOAlignFreqDefaultLatch.Bind(hwMgr);  // v1.03 - added SA defaults

            SafeLOAlignVoltDefaultLatch.Bind(hwMgr);  // v1.03 - added SA defaults

            SafeLOAlignPwrDefaultLatch.Bind(hwMgr); // v1.06 - added power settings

            SafeGenericDataLatch.Bind(hwMgr);

            // Hardware objects are fetched by name and narrowed with as, which gives null when the
            // object is not of the expected type. Later code treats null as hardware that is
            // absent.
            m_MixerBiasDac = hwMgr.GetHardware("MixerBiasDac") as Dac8Bit;

            m_LO1PowerControlDac = hwMgr.GetHardware("LO1PowerControlDac") as Dac8Bit;
            m_IFAmpBiasCurrentDac = hwMgr.GetHardware("IFAmpBiasCurrentDac") as Dac8Bit;
            m_IFAmpBiasVoltageDac = hwMgr.GetHardware("IFAmpBiasVoltageDac") as Dac8Bit;
            m_LO2SweptPowerControlDac = hwMgr.GetHardware("LO2SweptPowerControlDac") as Dac12Bit;
            m_ElecAtten = hwMgr.GetHardware("ElecAttenuator") as Gain;
            m_RFPreampGain = hwMgr.GetHardware("RFPreampGain") as Gain;
            m_UWPreampGain = hwMgr.GetHardware("UWPreampGain") as Gain;

            // The low-noise route and the settling compensator are optional in the same way, and
            // code using them checks for null.
            m_lowNoiseSignalRoute = hwMgr.GetHardware("LowNoiseSignalRoute") as LowNoiseSignalRoute;
            m_SwitchSettlingCompensator = hwMgr.GetHardware("SwitchSettlingCompensator") as SwitchSettlingCompensator;
        }

        // Called by parent (this.Init()).
        //
        public override void Init()
        {
            // power settings remain, everything else resets to first switch bit setting
            if (m_LO2SweptPowerControlDac != null)
                m_LO2SweptPowerControlDac.ForceCurrentDacValue = m_lo2PowerDac[0];

            // Just before this, the LO2 swept power DAC is forced to slot 0's stored value, which
            // is 0 until InternalLOPowerRowChanged has seen row 2. Resetting the remembered band
            // makes the next latch write in SetFEControlLatches treat the band as changed, so the
            // compensator's settling time applies if it is enabled.
            oldMixFreqBand = MixFreqBandRouteSelectEnum.InvalidBand;
        }

        // Called within instrument at startup
        //
        public override double GetSystemDelay(MixFreqBandRouteSelectEnum band,
            FESignalRoute.ElecAttenRouteSelectEnum eAtten,
            FESignalRoute.PreampRouteSelectEnum preamp)

        {
            // Sums cached path delays for one state. The low path (RFBand0) always adds its normal
            // delay, and also adds the attenuator delay for any attenuator route but bypass and
            // the preamp delay for any preamp route but bypass. Any band without a case returns 0.
            // Example: with normal 2, attenuator 0.5 and preamp 1, RFBand0 with attenuation and
            // LowNoisePreamp gives 3.5.
            double total = 0;

            switch (band)
            {
                case MixFreqBandRouteSelectEnum.RFBand0:
                    total += m_RfPathDelayLowPathNormal;
                    if (eAtten != FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass)
                        total += m_RfPathDelayLowPathEAtten;
                    if (preamp != FESignalRoute.PreampRouteSelectEnum.PreampBypass)
                        total += m_RfPathDelayLowPathPreamp;
                    break;

                // UW bands 1 to 4 share one high path and add the preamp delay only for the exact
                // Preamp route. For example, with high normal 3 and high preamp 1.2, Preamp gives
                // 4.2, while LowNoisePreamp or MaxGain gives 3.
                case MixFreqBandRouteSelectEnum.UWBand1:
                case MixFreqBandRouteSelectEnum.UWBand2:
                case MixFreqBandRouteSelectEnum.UWBand3:
                case MixFreqBandRouteSelectEnum.UWBand4:
                    total += m_RfPathDelayHighPathNormal;
                    if (preamp == FESignalRoute.PreampRouteSelectEnum.Preamp)
                        total += m_RfPathDelayHighPathPreamp;
                    break;
            }

            return total;
        }

        // Called from base, derived classes can overload for instrument customizations.
        //
        public override void SetPreampEnabledBandList()
        {
            // The preamp band list is a static field of FrontEnd that is reused and cleared on
            // each call, so the most recent call decides the list for all instances.
            if (FrontEnd.m_PreampEnabledBandList == null)
                FrontEnd.m_PreampEnabledBandList = new ArrayList();
            else
                FrontEnd.m_PreampEnabledBandList.Clear();

            // Options are tested independently, and several may be present at once. Bands from
            // each matching group are appended, so a band can appear in the list more than once.
            // Each group adds bands from the highest band downward.
            PathModelOptions pmOptions = PathModelOptions.Instance;

            // Any one of these four options enables the preamp on UW bands 6 down to 1.
            if ((pmOptions.IsOption("P50") ||
                pmOptions.IsOption("P44") ||
                pmOptions.IsOption("P43")) ||
                pmOptions.IsOption("P40"))
            {
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand6);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand5);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }

            // C-Band only
            if (pmOptions.IsOption("P32"))// doubler cband
            {
                // This option adds UW bands 5 down to 1.
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand5);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }

            // X-Band only
            if (pmOptions.IsOption("P26"))
            {
                // This option adds UW bands 4 down to 1.
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand4);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand3);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }

            // KU-Band only
            if (pmOptions.IsOption("P13"))
            {
                // This option adds UW bands 2 and 1.
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand2);
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }

            // K-Band only
            if (pmOptions.IsOption("P08"))
            {
                // Each of the last three options adds only UW band 1, so two or three of them
                // together put it in the list that many times.
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }

            // KA-Band only
            if (pmOptions.IsOption("P07"))
            {
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }

            // Q-Band only
            if (pmOptions.IsOption("P06"))
            {
                FrontEnd.m_PreampEnabledBandList.Add(MixFreqBandRouteSelectEnum.UWBand1);
            }
        }

        // Format the base types here
        // and let each derived class figure out the appropriate
        // signal routing and integrate it into their routing field.
        //
        // Defers to HWIntitializationData/FrontEndRouting transform to apply FE
        // latch "signal routing" arrays to obtain FE latch routing setting for a
        // given state.
        //
        // At the time the function is called, the base type
        // m_preampRoute is not guaranteed to be correct!
        //
        public virtual uint GetFERouteLatchSetting(
            FESignalRoute.ECalRouteSelectEnum eCalRoute,
            FESignalRoute.PreampRouteSelectEnum preampRoute,
            FESignalRoute.ElecAttenRouteSelectEnum eAttenRoute,
            MixFreqBandRouteSelectEnum mixBand)
        {
            // The base version returns 0, meaning no route bits. SetFEControlLatches calls the
            // abstract parameterless overload, not this one.
            return 0;
        }


        /// <summary>
        /// Applies the maximum-sensitivity attenuation choice for the band and then asks the route
        /// object to set itself up, in that order. Nothing happens when no low-noise route hardware
        /// is bound.
        /// </summary>
        public override void SetLowNoiseSignalRoute(MixFreqBandRouteSelectEnum mixBand)
        {
            if (m_lowNoiseSignalRoute != null)
            {
                m_lowNoiseSignalRoute.SetMaxSensitivityAttenSetting(mixBand);
                m_lowNoiseSignalRoute.SetupSignalRoute();
            }
        }

        /// <summary>
        /// Chooses the low-noise switch and signal routes from the band and preamp route held in
        /// FrontEnd. It reprograms the hardware only if either choice differs from the one in place
        /// on entry.
        /// </summary>
        protected void SetLowNoisePreampPath()
        {
            if (m_lowNoiseSignalRoute != null)
            {
                // These snapshots are taken before any assignment because the comparison at the
                // end needs the values as they were on entry.
                LowNoiseSignalRoute.LowNoiseSwitchRoute oldSwitchRoute = m_lowNoiseSignalRoute.SwitchRoute;
                LowNoiseSignalRoute.CurrentSignalRoute oldSignalRoute = m_lowNoiseSignalRoute.SignalRoute;

                // RF band 0 and direct conversion both use the RF switch route. Within them, only
                // the two low-noise preamp routes pick the LowNoisePreamp signal route; every
                // other preamp route, Preamp included, yields the RF signal route.
                if (m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0 ||
                    m_MixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    m_lowNoiseSignalRoute.SwitchRoute = LowNoiseSignalRoute.LowNoiseSwitchRoute.RF;
                    if (m_PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp)
                    {
                        m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.RF;
                    }
                    else if (m_PreampRoute == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp ||
                         m_PreampRoute == FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp)
                    {
                        m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.LowNoisePreamp;
                    }
                    else
                    {
                        m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.RF;
                    }
                }
                else
                {
                    // High bands map each preamp route to a (switch, signal) pair. Bypass and
                    // unknown routes go through. Preamp uses the high-band preamp. LowNoisePreamp
                    // keeps the through switch but uses the low-noise signal route.
                    // LowNoiseAndFrontEndPreamp and MaxGain both use the preamp switch, with the
                    // MaxSensitivity and MaxGain signal routes respectively.
                    switch (m_PreampRoute)
                    {
                        case FESignalRoute.PreampRouteSelectEnum.PreampBypass:
                            m_lowNoiseSignalRoute.SwitchRoute = LowNoiseSignalRoute.LowNoiseSwitchRoute.HiBandThru;
                            m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.HiBandThru;
                            break;

                        case FESignalRoute.PreampRouteSelectEnum.Preamp:
                            m_lowNoiseSignalRoute.SwitchRoute = LowNoiseSignalRoute.LowNoiseSwitchRoute.HiBandPreamp;
                            m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.HiBandPreamp;
                            break;

                        case FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp:
                            m_lowNoiseSignalRoute.SwitchRoute = LowNoiseSignalRoute.LowNoiseSwitchRoute.HiBandThru;
                            m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.LowNoisePreamp;
                            break;

                        case FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp:
                            m_lowNoiseSignalRoute.SwitchRoute = LowNoiseSignalRoute.LowNoiseSwitchRoute.HiBandPreamp;
                            m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.MaxSensitivity;
                            break;

                        case FESignalRoute.PreampRouteSelectEnum.MaxGain:
                            m_lowNoiseSignalRoute.SwitchRoute = LowNoiseSignalRoute.LowNoiseSwitchRoute.HiBandPreamp;
                            m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.MaxGain;
                            break;

                        default:
                            m_lowNoiseSignalRoute.SwitchRoute = LowNoiseSignalRoute.LowNoiseSwitchRoute.HiBandThru;
                            m_lowNoiseSignalRoute.SignalRoute = LowNoiseSignalRoute.CurrentSignalRoute.HiBandThru;
                            break;
                    }
                }

                // SetupSignalRoute runs only on a change, so repeated calls with the same band and
                // preamp route make no hardware writes.
                if (oldSwitchRoute != m_lowNoiseSignalRoute.SwitchRoute ||
                    oldSignalRoute != m_lowNoiseSignalRoute.SignalRoute)
                {
                    m_lowNoiseSignalRoute.SetupSignalRoute();
                }
            }
        }

        /// <summary>
        /// True drives the UW preamp gain to its maximum and false to its minimum. The value is
        /// written only when it differs, and nothing happens when no UW preamp gain is bound.
        /// </summary>
        protected virtual void SetHBPreampSwitch(bool arg)
        {
            if (m_UWPreampGain != null)
            {
                switch (arg)
                {
                    case true:
                        if (m_UWPreampGain.CurrentValueInDB != m_UWPreampGain.MaxValueInDB)
                            m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MaxValueInDB;
                        break;

                    case false:
                        if (m_UWPreampGain.CurrentValueInDB != m_UWPreampGain.MinValueInDB)
                            m_UWPreampGain.CurrentValueInDB = m_UWPreampGain.MinValueInDB;
                        break;
                }                
            }
        }

        /// <summary>
        /// Infers the route from the UW preamp gain: exactly 0 dB means bypass, any other value
        /// means Preamp, and no bound gain also means bypass. After SetHBPreampSwitch(false), this
        /// reads back as bypass only when that gain's minimum is 0 dB.
        /// </summary>
        protected virtual FESignalRoute.PreampRouteSelectEnum GetHBPreampRoute()
        {
            FESignalRoute.PreampRouteSelectEnum rtn =
                FESignalRoute.PreampRouteSelectEnum.PreampBypass;

            if (m_UWPreampGain != null)
            {
                if (m_UWPreampGain.CurrentValueInDB == 0)
                    rtn = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
                else
                    rtn = FESignalRoute.PreampRouteSelectEnum.Preamp;
            }

            return rtn;
        }

        /// <summary>
        /// Picks a mixer bias value and an LO2 power value for a band and writes them. RF band 0
        /// and UW bands 7 to 9 use slot 0, UW bands 1 to 6 use the slot of the same number, the
        /// external mixer bands use the literal value 1, and any other band uses slot 4. For
        /// example, UWBand3 writes m_mixerBiasDac[3] and m_lo2PowerDac[3].
        /// </summary>
        protected void SetLOPowerAndMixerBias(MixFreqBandRouteSelectEnum mixBandArg)
        {
            int mixerBiasIndex = 0;
            int lo2PowerIndex = 0;
            switch (mixBandArg)
            {
                case MixFreqBandRouteSelectEnum.RFBand0:
                    mixerBiasIndex = m_mixerBiasDac[0];
                    lo2PowerIndex = m_lo2PowerDac[0];
                    break;

                case MixFreqBandRouteSelectEnum.UWBand1:
                    mixerBiasIndex = m_mixerBiasDac[1];
                    lo2PowerIndex = m_lo2PowerDac[1];
                    break;

                case MixFreqBandRouteSelectEnum.UWBand2:
                    mixerBiasIndex = m_mixerBiasDac[2];
                    lo2PowerIndex = m_lo2PowerDac[2];
                    break;

                case MixFreqBandRouteSelectEnum.UWBand3:
                    mixerBiasIndex = m_mixerBiasDac[3];
                    lo2PowerIndex = m_lo2PowerDac[3];
                    break;

                case MixFreqBandRouteSelectEnum.UWBand4:
                    mixerBiasIndex = m_mixerBiasDac[4];
                    lo2PowerIndex = m_lo2PowerDac[4];
                    break;

                case MixFreqBandRouteSelectEnum.UWBand5:
                    mixerBiasIndex = m_mixerBiasDac[5];
                    lo2PowerIndex = m_lo2PowerDac[5];
                    break;

                case MixFreqBandRouteSelectEnum.UWBand6:
                    mixerBiasIndex = m_mixerBiasDac[6];
                    lo2PowerIndex = m_lo2PowerDac[6];
                    break;
                // UW bands 7 to 9 reuse the RF band 0 slot for both values.
                case MixFreqBandRouteSelectEnum.UWBand7:
                case MixFreqBandRouteSelectEnum.UWBand8:
                case MixFreqBandRouteSelectEnum.UWBand9:
                    mixerBiasIndex = m_mixerBiasDac[0];
                    lo2PowerIndex = m_lo2PowerDac[0];
                    break;
                // note if disabled must use an on so the att can see power
                // enabling/disabling not used on sa at this time.
                case MixFreqBandRouteSelectEnum.ExMxBandX1:
                case MixFreqBandRouteSelectEnum.ExMxBandX2:
                case MixFreqBandRouteSelectEnum.ExMxBandX2A:
                case MixFreqBandRouteSelectEnum.ExMxBandX2B:
                case MixFreqBandRouteSelectEnum.ExMxBandX2C:
                    // For the external mixer bands, the value 1 itself is written to both DACs; it
                    // is not a slot index into the arrays.
                    mixerBiasIndex = 1;
                    lo2PowerIndex = 1;
                    break;

                // Every band not listed above, including DirectConversionBand and InvalidBand,
                // falls back to slot 4.
                default:
                    mixerBiasIndex = m_mixerBiasDac[4];
                    lo2PowerIndex = m_lo2PowerDac[4];
                    break;
            }

            // The mixer bias DAC is skipped when absent, but the LO2 write still goes through the
            // virtual hook, so a derived override receives every band's value.
            if (m_MixerBiasDac != null)
                m_MixerBiasDac.CurrentDacValue = mixerBiasIndex;

            SetLO2SweptPowerControlDac(lo2PowerIndex);
        }

        /// <summary>
        /// Virtual hook for the LO2 write. The base writes the value to the bound DAC, or does
        /// nothing when none is bound.
        /// </summary>
        protected virtual void SetLO2SweptPowerControlDac(int dacSetting)
        {
            if (m_LO2SweptPowerControlDac != null)
            {
                m_LO2SweptPowerControlDac.CurrentDacValue = dacSetting;
            }
        }

        /// <summary>
        /// Writes the front-end switch latch when the route word has changed, then queues a
        /// settling delay. m_feRoute and oldMixFreqBand change only after a write, so a skipped
        /// call (no attenuator, or the latch missing or unbound) keeps the old route cached and a
        /// later call tries again. Only the route word is compared, so an attenuator level change
        /// alone does not rewrite the latch here.
        /// </summary>
        protected virtual void SetFEControlLatches()
        {
            uint feRoute;
            uint latchData;

            feRoute = this.GetFERouteLatchSetting();

            // Skip setting latches unless signal route changed
            //BPC: Skip if SACB-only because load unavailable
            if (m_feRoute != feRoute && m_ElecAtten != null && SwitchControlAllLatch != null && SwitchControlAllLatch.Bound)
            {
                // The attenuator field is the attenuator's latch mapping of a dB value times
                // m_attShift, ORed with the route bits. Routes through the attenuator use its
                // current value, and other routes use the mapping of its maximum. Example: route
                // 0x100 with a mapping of 5 gives 0x100 | 20 = 0x114.
                if (this.IsElecAttenRoute(feRoute))
                    latchData = feRoute | (uint)m_ElecAtten.GetLatchMapping(m_ElecAtten.CurrentValueInDB) * m_attShift;
                else
                    latchData = feRoute | (uint)m_ElecAtten.GetLatchMapping(m_ElecAtten.MaxValueInDB) * m_attShift;
                
                SwitchControlAllLatch.Set(latchData, false);

                // A settling time of zero or less queues nothing, even when the compensator is
                // active.
                if (m_settlingTimeInMilliSecs > 0)
                {
                    // The compensator's time is used only when it exists, its compensation is on,
                    // and the band differs from the band at the last write; otherwise the default
                    // time is used. Both times are milliseconds, and the cast truncates them to
                    // whole microseconds, so 2.5005 ms becomes 2500 µs.
                    if (m_SwitchSettlingCompensator != null && m_SwitchSettlingCompensator.CompensationState && !(oldMixFreqBand == m_MixFreqBandRoute))
                    {
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(m_SwitchSettlingCompensator.SettlingTimeInMilliSec * 1000.0));
                    }
                    else
                    {
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)(m_settlingTimeInMilliSecs * 1000.0));
                    }
                }

                // Recorded after the write, so the next call compares against the band the
                // hardware now has.
                oldMixFreqBand = m_MixFreqBandRoute;

                // Caching the written route makes later calls with the same route skip the latch
                // write.
                m_feRoute = feRoute;
            }
        }

        //BPC
        protected virtual bool IsElecAttenRoute(uint feRoute)
        {
            // Throws in the base. SetFEControlLatches calls this once a latch write is due, so any
            // derived class that can reach that point must override it.
            throw new Exception("SAFrontEnd cannot define IsElecAttenRoute as the routing is specifac to the HW!");
        }

        /// <summary>
        /// Handles a row change in the first IF amplifier file. Row 1 goes to the bias current DAC
        /// and row 2 to the bias voltage DAC, truncated by the int cast (12.9 gives 12). Rows below
        /// 1 return at once, and rows above 2 match no case and change nothing.
        /// </summary>
        private void FirstIFAmpBiasRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index < 1) return;

            double value = e.Value;
            switch (index)
            {
                // IF Amp Bias Current
                case 1:
                    if (m_IFAmpBiasCurrentDac != null)
                        m_IFAmpBiasCurrentDac.CurrentDacValue = (int)value;
                    break;
                // IF Amp Bias Voltage
                case 2:
                    if (m_IFAmpBiasVoltageDac != null)
                        m_IFAmpBiasVoltageDac.CurrentDacValue = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Handles a row change in the internal LO power file. Row 1 sets the LO1 power DAC. Row k
        /// of 2 or more is stored in LO2 slot k - 2 after two decrements, so row 2 fills slot 0 (RF
        /// band 0) and row 5 fills slot 3 (UW band 3). Rows past the array length are ignored.
        /// </summary>
        private void InternalLOPowerRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index < 1) return;

            double value = e.Value;

            // The first decrement turns row 1 into case 0 for LO1.
            index--;
            switch (index)
            {
                // LO1
                case 0:
                    if (m_LO1PowerControlDac != null)
                        m_LO1PowerControlDac.CurrentDacValue = (int)value;
                    break;
                // LO2 Power per band

                default:
                    // The second decrement shifts rows 2 and up to band slots starting at 0.
                    index--; // decrement for bands-only
                    if (index < m_lo2PowerDac.Length)
                    {
                        m_lo2PowerDac[index] = (int)value;
                        // The live DAC is written immediately only when the slot number equals the
                        // integer value of MixFreqBandRoute. Other slots wait until
                        // SetLOPowerAndMixerBias or Init applies them.
                        if ((int)MixFreqBandRoute == index && m_LO2SweptPowerControlDac != null)
                            m_LO2SweptPowerControlDac.CurrentDacValue = m_lo2PowerDac[index];
                    }
                    break;
            }
        }

        /// <summary>
        /// Stores rows 1 to 5 of the RF path delay file into the five delay fields in order: low
        /// path normal, low path attenuator, low path preamp, high path normal and high path
        /// preamp. Rows outside that range return before the value is read.
        /// </summary>
        private void RFPathDelaysRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if ((index < sm_startRFPathDelayIndex) || (index > sm_stopRFPathDelayIndex)) return;

            double value = e.Value;
            if (index == 1)
                m_RfPathDelayLowPathNormal = value;
            else if (index == 2)
                m_RfPathDelayLowPathEAtten = value;
            else if (index == 3)
                m_RfPathDelayLowPathPreamp = value;
            else if (index == 4)
                m_RfPathDelayHighPathNormal = value;
            else if (index == 5)
                m_RfPathDelayHighPathPreamp = value;
        }

        /// <summary>
        /// Row 0 switches band-limit reporting on when its value is nonzero. Rows 1 to 27 form nine
        /// groups of three, one per band: (row - 1) / 3 gives the band and (row - 1) % 3 the
        /// position, where 0 is ignored, 1 sets the low extension and 2 the high. Example: row 5
        /// gives band 1, low; row 27 gives band 8, high.
        /// </summary>
        protected void MixingBandBreakExtensionRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            if (index < 0 || index > 27) return;

            if (index == 0)
            {
                m_BandLimitReportingEnabled = !(e.Value == 0);
                return;
            }

            int bandNum = (index - 1) / 3;
            int lowOrHigh = (index - 1) % 3;
            if (lowOrHigh == 0) return;
            // Tuples are immutable, so the pair is rebuilt with the untouched half copied from the
            // stored entry, or from (0, 0) when the band has no entry yet.
            Tuple<double,double> values;
            if (m_BandLimitExtensions.ContainsKey(bandNum))
                values = m_BandLimitExtensions[bandNum];
            else
                values = new Tuple<double, double>(0, 0);

            if (lowOrHigh == 1)
                m_BandLimitExtensions[bandNum] = new Tuple<double, double>(e.Value, values.Item2);
            else
                m_BandLimitExtensions[bandNum] = new Tuple<double, double>(values.Item1, e.Value);
        }

        /// <summary>
        /// Writes one calibration file to EEPROM by picking the writer for its file number; unknown
        /// numbers are only traced. Each writer checks the row count, fills a wrapper, sets its
        /// checksum and calls Write.
        /// </summary>
        public override void WriteCalFile(int fileN, PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            EepromCalDataEnum fileNum = (EepromCalDataEnum)fileN;

            switch (fileNum)
            {
                case EepromCalDataEnum.MixerBiasFileNum:
                    this.WriteMixerBiasData(file);
                    break;

                case EepromCalDataEnum.FirstIFAmpBiasFileNum:
                    this.WriteFirstIFAmpBiasData(file);
                    break;

                case EepromCalDataEnum.DetectorOffsetFileNum:
                    this.WriteDetectorOffsetData(file);
                    break;

                case EepromCalDataEnum.InternalLOPowerMicroDataFileNum:
                    this.WriteLOPowerData(file);
                    break;

                case EepromCalDataEnum.PretestDataFileNum:
                    this.WritePretestData(file);
                    break;

                case EepromCalDataEnum.GenericPretestDataFileNum:
                    this.WriteGenericData(file);
                    break;

                case EepromCalDataEnum.FaultDetectiveFileNum:
                    WriteFaultDetectiveData(file, SafeFaultDetLatch);
                    break;

                case EepromCalDataEnum.InternalLOFrequencyFileNum:
                    this.WriteLOFreqDefaults(file);
                    break;

                case EepromCalDataEnum.InternalLOVoltageFileNum:
                    this.WriteLOVoltDefaults(file);
                    break;

                case EepromCalDataEnum.InternalLOPowerFileNum:
                    this.WriteLOPwrDefaults(file);
                    break;

                default:
                    PhysicsTrace.Trace(PT.Information, string.Format("SAFrontEnd::WriteCalFile: " +
                        "File number {0} not supported", fileN));
                    break;
            }
        }

        /// <summary>
        /// Reads one EEPROM record into a calibration file by file number, mirroring WriteCalFile;
        /// unknown numbers are only traced. Each reader checks the row count, reads the record and
        /// verifies its checksum before changing any row of the file.
        /// </summary>
        public override void ReadCalFile(int fileN, PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            EepromCalDataEnum fileNum = (EepromCalDataEnum)fileN;

            switch (fileNum)
            {
                case EepromCalDataEnum.MixerBiasFileNum:
                    this.ReadMixerBiasData(file);
                    break;

                case EepromCalDataEnum.FirstIFAmpBiasFileNum:
                    this.ReadFirstIFAmpBiasData(file);
                    break;

                case EepromCalDataEnum.DetectorOffsetFileNum:
                    this.ReadDetectorOffsetData(file);
                    break;

                case EepromCalDataEnum.InternalLOPowerMicroDataFileNum:
                    this.ReadLOPowerData(file);
                    break;

                case EepromCalDataEnum.PretestDataFileNum:
                    this.ReadPretestData(file);
                    break;

                case EepromCalDataEnum.GenericPretestDataFileNum:
                    this.ReadGenericData(file);
                    break;

                case EepromCalDataEnum.FaultDetectiveFileNum:
                    ReadFaultDetectiveData(file, SafeFaultDetLatch);
                    break;

                case EepromCalDataEnum.InternalLOFrequencyFileNum:
                    this.ReadLOFreqDefaults(file);
                    break;

                case EepromCalDataEnum.InternalLOVoltageFileNum:
                    this.ReadLOVoltDefaults(file);
                    break;

                case EepromCalDataEnum.InternalLOPowerFileNum:
                    this.ReadLOPwrDefaults(file);
                    break;

                default:
                    PhysicsTrace.Trace(PT.Information, string.Format("SAFrontEnd::ReadCalFile: File number {0} not supported", fileN));
                    break;
            }
        }

        /// <summary>
        /// Fills the seven mixer bias bytes from rows 1 to 7 and writes the record. The count check
        /// needs exactly eight rows, and each value is truncated to a byte (37.8 gives 37). Any row
        /// outside 0 to 7 throws before the record's Write call is reached.
        /// </summary>
        protected void WriteMixerBiasData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 8)
            {
                string error = string.Format("SAFrontEnd::WriteMixerBiasData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            MixerBiasData eepromData = new MixerBiasData(this.SafeMixerBiasAdjustLatch,
                MIXERBIASBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file.GetValue(index);
                switch (index)
                {
                    case 0:
                        // This index is associated with DataTable and does not have a mapping
                        //  into eeprom data - do nothing here
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstMixerBiasIndex &&
                             index <= (int)EepromCalDataEnum.LastMixerBiasIndex)
                        {
                            eepromData.MixerBias[index - (int)EepromCalDataEnum.FirstMixerBiasIndex] = (byte)value;
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::WriteMixerBiasData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }

            // The checksum is computed over the filled record and stored in network byte order;
            // the readers convert it back with NetworkToHostOrder before comparing.
            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Reads the mixer bias record and copies its seven bytes into rows 1 to 7, setting row 0
        /// to 0. A checksum mismatch throws before any row is touched.
        /// </summary>
        protected void ReadMixerBiasData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 8)
            {
                string error = string.Format("SAFrontEnd::ReadMixerBiasData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            MixerBiasData eepromData = new MixerBiasData(this.SafeMixerBiasAdjustLatch,
                MIXERBIASBYTELEN);

            eepromData.Read();

            // The stored checksum is in network order, so it is converted to host order before
            // being compared with a fresh computation over the bytes just read.
            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadMixerBiasData: {0} Checksum failure", this.SafeMixerBiasAdjustLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file.SetValue(index, 0, false);
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstMixerBiasIndex &&
                            index <= (int)EepromCalDataEnum.LastMixerBiasIndex)
                        {
                            file[index] = eepromData.MixerBias[index -
                                (int)EepromCalDataEnum.FirstMixerBiasIndex];
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::ReadMixerBiasData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the IF amplifier current and voltage from rows 1 and 2 as single truncated bytes.
        /// The file must hold exactly rows 0, 1 and 2, or the switch's default throws before Write.
        /// </summary>
        protected void WriteFirstIFAmpBiasData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 3)
            {
                string error = string.Format("SAFrontEnd::WriteFirstIFAmpBiasData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            IfAmpBiasData eepromData = new IfAmpBiasData(SafeFirstIFAmpBiasAdjustLatch,
                IFAMPBIASBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file.GetValue(index);
                switch (index)
                {
                    case 0:
                        break;

                    case (int)EepromCalDataEnum.IFAmpBiasCurrentIndex:
                        eepromData.IfAmpBiasCurrent = (byte)value;
                        break;

                    case (int)EepromCalDataEnum.IFAmpBiasVoltageIndex:
                        eepromData.IfAmpBiasVoltage = (byte)value;
                        break;

                    default:
                        {
                            string error = string.Format("SAFrontEnd::WriteFirstIFAmpBiasData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                }
            }

            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Reads the two IF amplifier bytes back into rows 1 and 2 after the checksum test, and
        /// sets row 0 to 0.
        /// </summary>
        protected void ReadFirstIFAmpBiasData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 3)
            {
                string error = string.Format("SAFrontEnd::ReadFirstIFAmpBiasData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            IfAmpBiasData eepromData = new IfAmpBiasData(SafeFirstIFAmpBiasAdjustLatch,
                IFAMPBIASBYTELEN);

            eepromData.Read();

            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadFirstIFAmpBiasData: {0} Checksum failure", this.SafeFirstIFAmpBiasAdjustLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file.SetValue(index, 0, false);
                        break;

                    case (int)EepromCalDataEnum.IFAmpBiasCurrentIndex:
                        {
                            file.SetValue(index, eepromData.IfAmpBiasCurrent, false);
                        }
                        break;


                    case (int)EepromCalDataEnum.IFAmpBiasVoltageIndex:
                        file.SetValue(index, eepromData.IfAmpBiasVoltage, false);
                        break;

                    default:
                        {
                            string error = string.Format("SAFrontEnd::ReadFirstIFAmpBiasData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                }
            }
        }

        /// <summary>
        /// Stores each detector offset as hundredths rounded into one byte: 0.237 becomes 23.7 +
        /// 0.5 = 24.2, which is cast to 24. Scaled values must fit in a byte, which limits offsets
        /// to 0 to about 2.55.
        /// </summary>
        protected void WriteDetectorOffsetData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 6)
            {
                string error = string.Format("SAFrontEnd::WriteDetectorOffsetData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            DetectorOffsetData eepromData = new DetectorOffsetData(
                this.SafeDetectorOffsetAdjustLatch, DETOFFSETBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file.GetValue(index);
                switch (index)
                {
                    case 0:
                        // This index is associated with DataTable and does not have a mapping
                        //  into eeprom data - do nothing here
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstDetOfstIndex &&
                             index <= (int)EepromCalDataEnum.LastDetOfstIndex)
                        {
                            eepromData.DetectorOffsets[index - (int)EepromCalDataEnum.FirstDetOfstIndex]
                                = (byte)((value * 100) + 0.5);
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::WriteDetectorOffsetData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }

            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Reads the five offset bytes and divides them by 100.0, so a stored 24 comes back as
        /// 0.24. Because the writer rounds, the value read back can differ from the one written by
        /// up to 0.005.
        /// </summary>
        protected void ReadDetectorOffsetData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 6)
            {
                string error = string.Format("SAFrontEnd::ReadDetectorOffsetData: {0}; DataTable count error", this.SafeDetectorOffsetAdjustLatch.Name);
                throw new Exception(error);
            }

            DetectorOffsetData eepromData = new DetectorOffsetData(
                this.SafeDetectorOffsetAdjustLatch, DETOFFSETBYTELEN);

            eepromData.Read();

            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadDetectorOffsetData: {0} Checksum failure", this.SafeDetectorOffsetAdjustLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file.SetValue(index, 0, false);
                        break;
                    
                    default:
                        if (index >= (int)EepromCalDataEnum.FirstDetOfstIndex &&
                            index <= (int)EepromCalDataEnum.LastDetOfstIndex)
                        {
                            file[index] = eepromData.DetectorOffsets[index -
                                (int)EepromCalDataEnum.FirstDetOfstIndex] / 100.0;
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::ReadDetectorOffsetData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores rows 1 to 8 as Int16 values truncated from the row value, with no scaling. Each
        /// is swapped to network order before Synchronize copies the raw bytes into the record.
        /// </summary>
        protected void WriteLOPowerData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string error = string.Format("SAFrontEnd::WriteLOPowerData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            InternalLoPwrData eepromData = new InternalLoPwrData(
                this.SafeInternalLOPwrAdjustLatch, INTLOPWRBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file.GetValue(index);
                switch (index)
                {
                    case 0:
                        // This index is associated with DataTable and does not have a mapping
                        //  into eeprom data - do nothing here
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstLOIntPwrIndex &&
                            index <= (int)EepromCalDataEnum.LastLOIntPwrIndex)
                        {
                            eepromData.LoPower[index - (int)EepromCalDataEnum.FirstLOIntPwrIndex]
                                = Net.IPAddress.HostToNetworkOrder((Int16)value);
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::WriteLOPowerData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }

            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Reads the eight Int16 powers and swaps each back to host order into rows 1 to 8.
        /// </summary>
        protected void ReadLOPowerData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string error = string.Format("SAFrontEnd::ReadLOPowerData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            InternalLoPwrData eepromData = new InternalLoPwrData(SafeInternalLOPwrAdjustLatch,
                INTLOPWRBYTELEN);

            eepromData.Read();

            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadLOPowerData: {0} Checksum failure", this.SafeInternalLOPwrAdjustLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file.SetValue(index, 0, false);
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstLOIntPwrIndex &&
                            index <= (int)EepromCalDataEnum.LastLOIntPwrIndex)
                        {
                            file[index] = Net.IPAddress.NetworkToHostOrder(
                                eepromData.LoPower[index - (int)EepromCalDataEnum.FirstLOIntPwrIndex]);
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::ReadLOPowerData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Writes the pretest record. The row 1 temperature and the rows 9 to 13 voltages are
        /// stored as Int16 hundredths, and the rows 2 to 8 currents as Int32 hundredths, all in
        /// network order. The temperature and currents add 0.5 before the truncating cast, while
        /// the voltages round away from zero by sign.
        /// </summary>
        protected void WritePretestData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 14)
            {
                string error = string.Format("SAFrontEnd::WritePretestData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            PretestData eepromData = new PretestData(SafePretestDataLatch, PRETESTBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file[index];
                switch (index)
                {
                    case 0:
                        // This index is associated with DataTable and does not have a mapping
                        //  into eeprom data - do nothing here
                        break;

                    case (int)EepromCalDataEnum.PretestTempIndex:
                        eepromData.PretestTemp = Net.IPAddress.HostToNetworkOrder((Int16)((value * 100) + 0.5));
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstPretestCurrentIndex &&
                            index <= (int)EepromCalDataEnum.LastPretestCurrentIndex)
                        {
                            eepromData.PretestCurrent[index - (int)EepromCalDataEnum.FirstPretestCurrentIndex]
                                = Net.IPAddress.HostToNetworkOrder((Int32)((value * 100) + 0.5));
                        }
                        else if (index >= (int)EepromCalDataEnum.FirstPretestVoltageIndex &&
                            index <= (int)EepromCalDataEnum.LastPretestVoltageIndex)
                        {
                            // Negative voltages subtract 0.5 so that the truncating cast rounds
                            // away from zero: -1.236 gives -123.6 - 0.5 = -124.1, stored as -124,
                            // while 1.236 gives 124. The temperature and currents only add 0.5, so
                            // a temperature of -1.236 is stored as -123.
                            if (0 > value)
                            {
                                eepromData.PretestVoltage[index - (int)EepromCalDataEnum.FirstPretestVoltageIndex]
                                    = Net.IPAddress.HostToNetworkOrder((Int16)((value * 100) - 0.5));
                            }
                            else
                            {
                                eepromData.PretestVoltage[index - (int)EepromCalDataEnum.FirstPretestVoltageIndex]
                                    = Net.IPAddress.HostToNetworkOrder((Int16)((value * 100) + 0.5));
                            }
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::WritePretestData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }

            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Reads the pretest record, swaps each scaled value to host order and divides it by 100.0;
        /// row 0 is set to 0.
        /// </summary>
        protected void ReadPretestData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 14)
            {
                string error = string.Format("SAFrontEnd::ReadPretestData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            PretestData eepromData = new PretestData(SafePretestDataLatch, PRETESTBYTELEN);

            eepromData.Read();

            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadPretestData: {0} Checksum failure", this.SafePretestDataLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file.SetValue(index, 0, false);
                        break;

                    case (int)EepromCalDataEnum.PretestTempIndex:
                        file[index] = Net.IPAddress.NetworkToHostOrder(eepromData.PretestTemp) / 100.0;
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstPretestCurrentIndex &&
                            index <= (int)EepromCalDataEnum.LastPretestCurrentIndex)
                        {
                            file[index] = Net.IPAddress.NetworkToHostOrder(eepromData.PretestCurrent[index - (int)EepromCalDataEnum.FirstPretestCurrentIndex]) / 100.0;
                        }
                        else if (index >= (int)EepromCalDataEnum.FirstPretestVoltageIndex &&
                            index <= (int)EepromCalDataEnum.LastPretestVoltageIndex)
                        {
                            file[index] = Net.IPAddress.NetworkToHostOrder(eepromData.PretestVoltage[index - (int)EepromCalDataEnum.FirstPretestVoltageIndex]) / 100.0;
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::ReadPretestData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores rows 1 to 8 as Int16 hundredths: 12.345 becomes 1234.5 + 0.5, which is cast to
        /// 1235 and read back as 12.35. Scaled values must fit an Int16, so rows up to 327.67 are
        /// representable.
        /// </summary>
        protected void WriteLOFreqDefaults(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string error = string.Format("SAFrontEnd::WriteLOFreqDefaults: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            LoFreqDefault eepromData = new LoFreqDefault(SafeLOAlignFreqDefaultLatch, LOFREQBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file[index];
                switch (index)
                {
                    case 0:
                        // This index is associated with DataTable and does not have a mapping
                        //  into eeprom data - do nothing here
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstLOFreqIndex &&
                            index <= (int)EepromCalDataEnum.LastLOFreqIndex)
                        {
                            eepromData.LoFreq[index - (int)EepromCalDataEnum.FirstLOFreqIndex]
                                = Net.IPAddress.HostToNetworkOrder((Int16)((value * 100) + 0.5));
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::WriteLOFreqDefaults: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }

            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Mirrors the frequency writer: each value is swapped to host order and divided by 100.0,
        /// and row 0 is set to 0.
        /// </summary>
        protected void ReadLOFreqDefaults(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string error = string.Format("SAFrontEnd::ReadLOFreqDefaults: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            LoFreqDefault eepromData = new LoFreqDefault(SafeLOAlignFreqDefaultLatch, LOFREQBYTELEN);

            eepromData.Read();

            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadLOFreqDefaults: {0} Checksum failure", this.SafeLOAlignFreqDefaultLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file.SetValue(index, 0, false);
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstLOFreqIndex &&
                            index <= (int)EepromCalDataEnum.LastLOFreqIndex)
                        {
                            file[index] = Net.IPAddress.NetworkToHostOrder(
                                eepromData.LoFreq[index - (int)EepromCalDataEnum.FirstLOFreqIndex]) / 100.0;
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::ReadLOFreqDefaults: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Stores LO voltages in thousandths: 1.2345 becomes 1234.5 + 0.5, which is cast to 1235
        /// and read back as 1.235. The Int16 range limits rows to at most 32.767.
        /// </summary>
        protected void WriteLOVoltDefaults(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string error = string.Format("SAFrontEnd::WriteLOVoltDefaults: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            LoVoltDefault eepromData = new LoVoltDefault(SafeLOAlignVoltDefaultLatch, LOVOLTBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file[index];
                switch (index)
                {
                    case 0:
                        // This index is associated with DataTable and does not have a mapping
                        //  into eeprom data - do nothing here
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstLOVoltIndex &&
                            index <= (int)EepromCalDataEnum.LastLOVoltIndex)
                        {
                            eepromData.LoVolt[index - (int)EepromCalDataEnum.FirstLOVoltIndex]
                                = Net.IPAddress.HostToNetworkOrder((Int16)((value * 1000) + 0.5));
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::WriteLOVoltDefaults: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }

            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Divides each value by 1000.0 after the byte-order swap. Row 0 is zeroed through the
        /// indexer rather than SetValue.
        /// </summary>
        protected void ReadLOVoltDefaults(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string error = string.Format("SAFrontEnd::ReadLOVoltDefaults: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            LoVoltDefault eepromData = new LoVoltDefault(SafeLOAlignVoltDefaultLatch, LOVOLTBYTELEN);

            eepromData.Read();

            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadLOVoltDefaults: {0} Checksum failure", this.SafeLOAlignVoltDefaultLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file[index] = 0;
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstLOVoltIndex &&
                            index <= (int)EepromCalDataEnum.LastLOVoltIndex)
                        {
                            file[index] = Net.IPAddress.NetworkToHostOrder(
                                eepromData.LoVolt[index - (int)EepromCalDataEnum.FirstLOVoltIndex]) / 1000.0;
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::ReadLOVoltDefaults: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Here row 0 carries data: it becomes the temperature interval in Int16 hundredths. Rows 1
        /// to 8 are truncated to Int16 powers without scaling, and all values are swapped to
        /// network order.
        /// </summary>
        protected void WriteLOPwrDefaults(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string error = string.Format("SAFrontEnd::WriteLOPwrDefaults: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            LoPowerDefault eepromData = new LoPowerDefault(SafeLOAlignPwrDefaultLatch, LOPWRBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file[index];
                switch (index)
                {
                    case 0:
                        eepromData.LoPowerTempInterval = Net.IPAddress.HostToNetworkOrder(
                            (Int16)((value * 100) + 0.5));
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstLOPwrIndex &&
                            index <= (int)EepromCalDataEnum.LastLOPwrIndex)
                        {
                            eepromData.LoPower[index - (int)EepromCalDataEnum.FirstLOPwrIndex]
                                = Net.IPAddress.HostToNetworkOrder((Int16)value);
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::WriteLOPwrDefaults: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }

            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Reads the interval back into row 0, divided by 100.0, and the eight powers into rows 1
        /// to 8, unscaled.
        /// </summary>
        protected void ReadLOPwrDefaults(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 9)
            {
                string error = string.Format("SAFrontEnd::ReadLOPwrDefaults: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            LoPowerDefault eepromData = new LoPowerDefault(SafeLOAlignPwrDefaultLatch, LOPWRBYTELEN);

            eepromData.Read();

            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadLOPwrDefaults: {0} Checksum failure", this.SafeLOAlignPwrDefaultLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file[index] = Net.IPAddress.NetworkToHostOrder(
                            eepromData.LoPowerTempInterval) / 100.0;
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstLOPwrIndex &&
                            index <= (int)EepromCalDataEnum.LastLOPwrIndex)
                        {
                            file[index] = Net.IPAddress.NetworkToHostOrder(
                                eepromData.LoPower[index - (int)EepromCalDataEnum.FirstLOPwrIndex]);
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::ReadLOPwrDefaults: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Converts rows 1 to 120 through EepromConverter into UInt32 words and writes the 482-byte
        /// record; the file must have exactly 121 rows. Unlike the Int16 and Int32 records, no
        /// byte-order swap is applied in this method.
        /// </summary>
        protected void WriteGenericData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 121)
            {
                string error = string.Format("SAFrontEnd::WriteGenericData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            GenericData eepromData = new GenericData(SafeGenericDataLatch, GENERICBYTELEN);

            foreach (int index in file.Indices)
            {
                double value = file[index];
                switch (index)
                {
                    case 0:
                        // This index is associated with DataTable and does not have a mapping
                        //  into eeprom data - do nothing here
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstGenericIndex &&
                            index <= (int)EepromCalDataEnum.LastGenericIndex)
                        {
                            eepromData.FloatVal[index - (int)EepromCalDataEnum.FirstGenericIndex]
                               = (uint)EepromConverter.ConvertCalDataToEepromData(value,
                                    EepromConverter.EepromDataType.UInt32);
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::WriteGenericData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }

            eepromData.CheckSum = Net.IPAddress.HostToNetworkOrder(eepromData.ComputeCheckSum());
            eepromData.Write();
        }

        /// <summary>
        /// Reads the 120 words and turns each back into a row value with EepromConverter; row 0 is
        /// set to 0.
        /// </summary>
        protected void ReadGenericData(PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file)
        {
            if (file.Indices == null || file.Indices.Count != 121)
            {
                string error = string.Format("SAFrontEnd::ReadGenericData: {0}; DataTable count error", file.FileName);
                throw new Exception(error);
            }

            GenericData eepromData = new GenericData(SafeGenericDataLatch, GENERICBYTELEN);

            eepromData.Read();

            if (Net.IPAddress.NetworkToHostOrder(eepromData.CheckSum) != eepromData.ComputeCheckSum())
            {
                string error = string.Format("SAFrontEnd::ReadGenericData: {0} Checksum failure", this.SafeGenericDataLatch.Name);
                throw new Exception(error);
            }

            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file.SetValue(index, 0, false);
                        break;

                    default:
                        if (index >= (int)EepromCalDataEnum.FirstGenericIndex &&
                            index <= (int)EepromCalDataEnum.LastGenericIndex)
                        {
                            file[index] =
                                (double)EepromConverter.ConvertEepromDataToCalData(
                                    eepromData.FloatVal[index -
                                    (int)EepromCalDataEnum.FirstGenericIndex]);
                        }
                        else
                        {
                            string error = string.Format("SAFrontEnd::ReadGenericData: {0}; DataTable overflow", file.FileName);
                            throw new Exception(error);
                        }
                        break;
                }
            }
        }

        #region EEPROM File Wrapper Classes

        /// <summary>
        /// Wrapper for the mixer bias record. The direction argument of Synchronize chooses whether
        /// the base's m_EepromData buffer is unpacked into MixerBias or MixerBias is packed into
        /// it.
        /// </summary>
        private class MixerBiasData : EepromCalData
        {
            public byte[] MixerBias;

            public MixerBiasData(EepromLatch latch, int byteCount) :
                base(latch, byteCount)
            {
                // The array length comes from the enum range, 7 - 1 + 1 = 7 bytes, and must match
                // the seven bytes the record holds after offset 2.
                this.MixerBias = new byte[EepromCalDataEnum.LastMixerBiasIndex -
                    EepromCalDataEnum.FirstMixerBiasIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // Bytes 2 through 8 of the buffer hold the biases in row order.
                    Buffer.BlockCopy(m_EepromData, 2, this.MixerBias, 0, this.MixerBias.Length);
                }
                else
                {
                    Buffer.BlockCopy(this.MixerBias, 0, m_EepromData, 2, this.MixerBias.Length);
                }
            }
        }

        /// <summary>
        /// Two single-byte fields, at offsets 2 and 3 of the record buffer.
        /// </summary>
        private class IfAmpBiasData : EepromCalData
        {
            public byte IfAmpBiasCurrent;
            public byte IfAmpBiasVoltage;

            public IfAmpBiasData(EepromLatch latch, int byteCount) :
                base(latch, byteCount)
            {
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    this.IfAmpBiasCurrent = m_EepromData[2];
                    this.IfAmpBiasVoltage = m_EepromData[3];
                }
                else
                {
                    // BitConverter.GetBytes returns more than one byte for this argument, and only
                    // the first is copied. On a little-endian host, that first byte is the value
                    // itself.
                    Buffer.BlockCopy(BitConverter.GetBytes(IfAmpBiasCurrent),
                        0, m_EepromData, 2, 1);
                    Buffer.BlockCopy(BitConverter.GetBytes(IfAmpBiasVoltage),
                        0, m_EepromData, 3, 1);
                }
            }
        }

        /// <summary>
        /// Five offset bytes copied as one block at offset 2 in either direction.
        /// </summary>
        private class DetectorOffsetData : EepromCalData
        {
            public byte[] DetectorOffsets;

            public DetectorOffsetData(EepromLatch latch, int byteCount) :
                base(latch, byteCount)
            {
                this.DetectorOffsets = new byte[EepromCalDataEnum.LastDetOfstIndex -
                    EepromCalDataEnum.FirstDetOfstIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    Buffer.BlockCopy(m_EepromData, 2, this.DetectorOffsets, 0,
                        this.DetectorOffsets.Length);
                }
                else
                {
                    Buffer.BlockCopy(this.DetectorOffsets, 0, m_EepromData, 2,
                        this.DetectorOffsets.Length);
                }
            }
        }

        /// <summary>
        /// Eight Int16 powers occupying bytes 2 to 17. Buffer.BlockCopy moves raw memory, so the
        /// values keep the network byte order the caller gave them; no swap happens in Synchronize.
        /// </summary>
        private class InternalLoPwrData : EepromCalData
        {
            public Int16[] LoPower;

            public InternalLoPwrData(EepromLatch latch, int byteCount) :
                base(latch, byteCount)
            {
                this.LoPower = new Int16[EepromCalDataEnum.LastLOIntPwrIndex -
                    EepromCalDataEnum.FirstLOIntPwrIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    Buffer.BlockCopy(m_EepromData, 2, this.LoPower, 0, this.LoPower.Length * 2);
                }
                else
                {
                    // Packing goes through a temporary 16-byte array before the copy into the
                    // record buffer at offset 2.
                    byte[] Array2Byte = new byte[this.LoPower.Length * 2];

                    Buffer.BlockCopy(this.LoPower, 0, Array2Byte, 0, Array2Byte.Length);
                    Buffer.BlockCopy(Array2Byte, 0, m_EepromData, 2, Array2Byte.Length);
                }
            }
        }

        /// <summary>
        /// Pretest record wrapper with three regions: an Int16 temperature at offset 2, seven Int32
        /// currents at 4 to 31, and five Int16 voltages at 32 to 41.
        /// </summary>
        private class PretestData : EepromCalData
        {
            public Int16 PretestTemp;
            public Int32[] PretestCurrent;
            public Int16[] PretestVoltage;

            public PretestData(EepromLatch latch, int byteCount) :
                base(latch, byteCount)
            {
                this.PretestCurrent = new Int32[EepromCalDataEnum.LastPretestCurrentIndex -
                    EepromCalDataEnum.FirstPretestCurrentIndex + 1];
                this.PretestVoltage = new Int16[EepromCalDataEnum.LastPretestVoltageIndex -
                    EepromCalDataEnum.FirstPretestVoltageIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    // BitConverter and BlockCopy both work in host byte order. The fields
                    // therefore hold the same bits that were stored, still in network order, and
                    // ReadPretestData swaps them.
                    PretestTemp = BitConverter.ToInt16(m_EepromData, 2);
                    Buffer.BlockCopy(m_EepromData, 4, this.PretestCurrent, 0, this.PretestCurrent.Length * 4);
                    Buffer.BlockCopy(m_EepromData, PRETESTVOLTAGEINDEX, this.PretestVoltage, 0, this.PretestVoltage.Length * 2);
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(PretestTemp), 0, m_EepromData, 2, 2);

                    byte[] Array4Byte = new byte[this.PretestCurrent.Length * 4];

                    Buffer.BlockCopy(this.PretestCurrent, 0, Array4Byte, 0, Array4Byte.Length);
                    Buffer.BlockCopy(Array4Byte, 0, m_EepromData, 4, Array4Byte.Length);

                    // The temporary buffer is replaced by a 10-byte one for the five voltages,
                    // which is copied in at PRETESTVOLTAGEINDEX.
                    Array4Byte = new byte[this.PretestVoltage.Length * 2];
                    Buffer.BlockCopy(this.PretestVoltage, 0, Array4Byte, 0, Array4Byte.Length);
                    Buffer.BlockCopy(Array4Byte, 0, m_EepromData, PRETESTVOLTAGEINDEX, Array4Byte.Length);
                }
            }
        }

        /// <summary>
        /// LO frequency defaults: eight Int16 values at bytes 2 to 17, copied as raw memory in both
        /// directions.
        /// </summary>
        private class LoFreqDefault : EepromCalData
        {
            public Int16[] LoFreq;

            public LoFreqDefault(EepromLatch latch, int byteCount) :
                base(latch, byteCount)
            {
                this.LoFreq = new Int16[EepromCalDataEnum.LastLOFreqIndex -
                    EepromCalDataEnum.FirstLOFreqIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    Buffer.BlockCopy(m_EepromData, 2, this.LoFreq, 0, this.LoFreq.Length * 2);
                }
                else
                {
                    byte[] Array2Byte = new byte[this.LoFreq.Length * 2];

                    Buffer.BlockCopy(this.LoFreq, 0, Array2Byte, 0, Array2Byte.Length);
                    Buffer.BlockCopy(Array2Byte, 0, m_EepromData, 2, Array2Byte.Length);
                }
            }
        }

        /// <summary>
        /// Same layout as the frequency record, holding voltages in thousandths.
        /// </summary>
        private class LoVoltDefault : EepromCalData
        {
            public Int16[] LoVolt;

            public LoVoltDefault(EepromLatch latch, int byteCount) :
                base(latch, byteCount)
            {
                this.LoVolt = new Int16[EepromCalDataEnum.LastLOVoltIndex -
                    EepromCalDataEnum.FirstLOVoltIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    Buffer.BlockCopy(m_EepromData, 2, this.LoVolt, 0, this.LoVolt.Length * 2);
                }
                else
                {
                    byte[] Array2Byte = new byte[this.LoVolt.Length * 2];

                    Buffer.BlockCopy(this.LoVolt, 0, Array2Byte, 0, Array2Byte.Length);
                    Buffer.BlockCopy(Array2Byte, 0, m_EepromData, 2, Array2Byte.Length);
                }
            }
        }

        /// <summary>
        /// An Int16 interval at offset 2 and eight Int16 powers from offset 4 to 19.
        /// </summary>
        private class LoPowerDefault : EepromCalData
        {
            public Int16 LoPowerTempInterval;
            public Int16[] LoPower;

            public LoPowerDefault(EepromLatch latch, int byteCount) :
                base(latch, byteCount)
            {
                this.LoPower = new Int16[EepromCalDataEnum.LastLOPwrIndex -
                    EepromCalDataEnum.FirstLOPwrIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    LoPowerTempInterval = BitConverter.ToInt16(m_EepromData, 2);
                    Buffer.BlockCopy(m_EepromData, 4, this.LoPower, 0, this.LoPower.Length * 2);
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(this.LoPowerTempInterval), 0,
                        m_EepromData, 2, 2);

                    byte[] Array2Byte = new byte[this.LoPower.Length * 2];
                    Buffer.BlockCopy(this.LoPower, 0, Array2Byte, 0, Array2Byte.Length);
                    Buffer.BlockCopy(Array2Byte, 0, m_EepromData, 4, Array2Byte.Length);
                }
            }
        }

        /// <summary>
        /// 120 UInt32 words copied as raw memory, 480 bytes starting at offset 2.
        /// </summary>
        private class GenericData : EepromCalData
        {
            public UInt32[] FloatVal;

            public GenericData(EepromLatch eepromLatch, int byteCount) :
                base(eepromLatch, byteCount)
            {
                this.FloatVal = new UInt32[EepromCalDataEnum.LastGenericIndex -
                    EepromCalDataEnum.FirstGenericIndex + 1];
            }

            public override void Synchronize(EepromCalDataSyncOptions direction)
            {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
                    Buffer.BlockCopy(m_EepromData, 2, this.FloatVal, 0,
                        this.FloatVal.Length * 4);
                }
                else
                {
                    byte[] Array4Byte = new byte[this.FloatVal.Length * 4];

                    Buffer.BlockCopy(this.FloatVal, 0, Array4Byte, 0, Array4Byte.Length);
                    Buffer.BlockCopy(Array4Byte, 0, m_EepromData, 2, Array4Byte.Length);
                }
            }
        }
        #endregion
    }
}
