using System;
using System.Diagnostics;
using System.Net;
using System.Threading;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
    {
    /// <summary>
    /// The object provides necessary abstraction and control for the 10/100 MHz reference architecture
    /// controls
    /// </summary>
    public abstract partial class GenovaFrequencyReference : LogicalMeasHW
        {
        #region Public Constants

        // define constant stuff
        /// <summary>
        /// Latch value for "Internal"
        /// </summary>
        public const int InternalReferenceLatchValue = 0;
        /// <summary>
        /// Latch value "External"
        /// </summary>
        public const int ExternalReferenceLatchValue = 2;
        /// <summary>
        /// Latch value for Internal PLL
        /// </summary>
        public const int Internal100MHZPllLatchValue = 0;
        /// <summary>
        /// Latch value for Static tune to F0
        /// </summary>
        public const int Static100MHZLatchValue = 1;

        // diagnostic mux selections
        /// <summary>
        /// Diagnostic MUX value for the 100 MHz tube voltage
        /// </summary>
        public const int DiagMux100MHZTuneVoltageLatchValue = 3;
        /// <summary>
        /// 300 MHz ALC Detector voltage
        /// </summary>
        public const int DiagMux300MHZALCDetVoltageLatchValue = 5;
        /// <summary>
        /// 300 MHz ALC Drive voltage
        /// </summary>
        public const int DiagMux300MHZALCDriveVoltageLatchValue = 6;

        // diagnostic scaling
        /// <summary>
        /// Diagnostic MUX scaling from count to volts
        /// </summary>
        public const double DiagADCCountToVoltScaling = 0.00122073;
        /// <summary>
        /// 300 MHz ALC detector voltage scaling factor
        /// </summary>
        public const double DiagMux300MHZALCDetScaling = 0.3597;
        /// <summary>
        /// 300 MHZ ALC Drive voltage
        /// </summary>
        public const double DiagMux300MHZALCDriveScaling = 3.15;
        /// <summary>
        /// 100 MHz Tune Voltage scaling factor
        /// </summary>
        public const double DiagMux100MHZTuneVoltageScaling = 6.0;

        /// <summary>
        /// Immediate switching speed for External reference to stabilize at new TimeStamp
        /// </summary>
        public const double ExternalReferenceSwitchingSettlingTime = 0.3;    // 300ms

        /// <summary>
        /// To determine whether the External Frequency reference have valid Frequency or not.
        /// Example: Given 10Mhz reference with an accuracy of +/- 10ppb,
        /// Before moving into EXt Reference PLL checking, Spectrum sense the external reference frequency first.
        ///     Allowable limit, (10M - 5PPM) to (10M + 5PPM) = 9,999,5000 Hz  to 10,000,500 Hz
        ///     Spectrum Sense difference = 9995000/55000 * 0.611 Hz =  111.22Hz to 111.34Hz
        ///         (since the smallest bin that Spectrum Sense detect is about 1 Hz. "111.22 - 111.34" = "111", so same logic for 100Mz)
        /// </summary>
        public const double ExternalReferenceAutoDetectWindowInPPM = 5.32;

        // 100 MHz & 300 MHz POTs - positional pot numbering
        /// <summary>
        /// 100 MHz VCXONominalCenter Freq DAC Value
        /// </summary>
        public const int LO100MHZCENTERPOTVALUE = 1;
        /// <summary>
        /// 300 MHz ALC DAC Value
        /// </summary>
        public const int ALC300MHZPOTVALUE = 2;

        /// <summary>
        /// Diagnostic MUX value for the sync align phase detector
        /// </summary>
        protected const int DiagMuxSyncAlignPhaseDetectorMuxValue = 2;

        /// <summary>
        /// Initial reference (phase detector) frequency in Hz
        /// </summary>
        private const double InitialRefFreq = 5e+06;

        /// <summary>
        /// Initial start frequency in Hz
        /// </summary>
        private const double InitialStartFreq = 1e+08;

        #endregion

        #region Public Registers

        /// <summary>
        /// Reference Interrupt Status Latch (Read Only)
        /// </summary>
        public Latch InterruptsStatusLatch;
        /// <summary>
        /// Reference SRQ Status Latch (Read Only)
        /// </summary>
        public Latch SRQ_StatusLatch;
        /// <summary>
        /// Reference Interrupt Enable Latch
        /// </summary>
        public Latch InterruptsEnableLatch;
        /// <summary>
        /// Reference SRQ Enable Latch
        /// </summary>
        public Latch SRQ_EnableLatch;
        /// <summary>
        /// Reference Interrupt Clear Latch
        /// </summary>
        public Latch InterruptsClearLatch;
        /// <summary>
        /// Reference Realtime Status Latch (Read Only)
        /// </summary>
        public Latch RealTimeStatusLatch;
        /// <summary>
        /// Timebase & RF Path Selection Register
        /// </summary>
        public Latch TimebaseRfPathLatch;
        /// <summary>
        /// Reference Aux Out A Amp Pwr
        /// </summary>
        public Latch ReferenceAuxOutALatch;
        /// <summary>
        /// Reference Aux Out B Amp Pwr
        /// </summary>
        public Latch ReferenceAuxOutBLatch;
        /// <summary>
        /// Reference Diagnostic Mux ADC Channel #0
        /// </summary>
        public Latch DiagADCChan0Latch;
        /// <summary>
        /// Reference Diagnostic Mux ADC Channel #1
        /// </summary>
        public Latch DiagADCChan1Latch;
        /// <summary>
        /// Reference Diagnostic Mux ADC Channel #2
        /// </summary>
        public Latch DiagADCChan2Latch;
        /// <summary>
        /// Reference Diagnostic Mux ADC Channel #3
        /// </summary>
        public Latch DiagADCChan3Latch;
        /// <summary>
        /// Reference Diagnostic Mux ADC Channel #7
        /// </summary>
        public Latch DiagADCChan7Latch;
        /// <summary>
        /// Reference Diagnostic Mux Selection Latch (Write Only)
        /// </summary>
        public Latch DiagMuxLatch;
        /// <summary>
        /// Reference 100 MHZ Tune Selection Latch
        /// </summary>
        public Latch Ref100MHZTuneSelLatch;
        /// <summary>
        /// Reference 10 MHz Internal Timebase 16-bit DAC Register (Write Only)
        /// </summary>
        public Latch Ref10MHZTuneDacLatch;
        /// <summary>
        /// Reference 10 MHz Internal Timebase 16-bit DAC Shadow Register.
        /// </summary>
        public Latch Ref10MHZTuneDacShadowLatch;
        /// <summary>
        /// Reference 100 MHz 16-bit Voltage Tuning DAC Register
        /// </summary>
        public Latch Ref100MHZTuneDacLatch;
        /// <summary>
        /// Reference Divider Latch
        /// </summary>
        public Latch RefDividerLatch;
        /// <summary>
        /// Reference Output A Amp Pwr Latch [etched amp + switch]   
        /// </summary>
        public Latch Ref300MHZAuxOutAAmpLatch;
        /// <summary>
        /// The ref 300 MHZ aux out a switch
        /// </summary>
        public Latch Ref300MHZAuxOutASwLatch;
        /// <summary>
        /// The ref 300 MHZ out amp latch
        /// </summary>
        public Latch Ref300MHZOutAmpLatch;
        /// <summary>
        /// The ref 300 MHZ out switch latch
        /// </summary>
        public Latch Ref300MHZOutSwLatch;
        /// <summary>
        /// The ref 100 MHZ aux out a latch
        /// </summary>
        public Latch Ref100MHZAuxOutALatch;
        /// <summary>
        /// Reference 100 MHz PLL Gain Latch
        /// </summary>
        public Latch Ref100MHZPllGainLatch;
        /// <summary>
        /// 100 mhz PLL Gain Range Latch
        /// </summary>
        public Latch Ref100MHZPLLGainRangeLatch;
        /// <summary>
        /// Reference LO Bias Pwr
        /// </summary>
        public Latch ReferenceLOBiasPwrLatch;
        /// <summary>
        /// The ref 100 MHZ synchronous out amp PWR latch
        /// </summary>
        public Latch Ref100MHZSynOutAmpPwrLatch;
        /// <summary>
        /// 100 MHz TANK VARIABLE POT Latch
        /// </summary>
        public Latch Ref100MHZVCXOTankDac;
        /// <summary>
        /// 100 MHz TEMP CORED EEPROM Latch
        /// </summary>
        public EepromLatch Ref100MHZVCXOTankEeprom;
        /// <summary>
        /// Ref 300MHz ALC DAC Latch
        /// </summary>
        public Latch Ref300MHZALCDac;
        /// <summary>
        /// Ref 300MHz ALC EEPROM Latch
        /// </summary>
        public EepromLatch Ref300MHZALCEeprom;
        /// <summary>
        /// Reference Ext Count Low
        /// </summary>
        public Latch RefExtCountLowLimit;
        /// <summary>
        /// Reference Ext Count High
        /// </summary>
        public Latch RefExtCountHighLimit;
        /// <summary>
        /// Ref 4800MHz DRO ALC Temp Cored EEPROM
        /// </summary>
        public EepromLatch Ref4800MHZDROALCEeprom;
        /// <summary>
        /// Ref 4800MHz REF ALC Temp Cored EEPROM
        /// </summary>
        public EepromLatch Ref4800MHZREFALCEeprom;
        /// <summary>
        /// Reference Gate Length (Control)
        /// </summary>
        public Latch RefGeneralCounterGateLength;
        /// <summary>
        /// Reference Gate Clock Source (Control)
        /// </summary>
        public Latch RefGeneralCounterGateClockSource;
        /// <summary>
        /// Reference General Counter Clock Source (Control)
        /// </summary>
        public Latch RefGeneralCounterClockSource;
        /// <summary>
        /// Reference General Purpose Counter (Read Only)
        /// </summary>
        public Latch RefGeneralPurposeCounter;
        /// <summary>
        /// FPGA Code Rev (Read Only)
        /// </summary>
        public Latch RefFpgaCodeRev;
        /// <summary>
        /// Ref Frequency Detective
        /// </summary>
        public EepromLatch RefFaultDetLatch;
        /// <summary>
        /// Ref 10MHz Freq DAC adjust 
        /// </summary>
        public EepromLatch Ref10MHzFreqDACAdjustLatch;
        /// <summary>
        /// Ref Pots adjust eeprom latch
        /// </summary>
        public EepromLatch RefPotsAdjustLatch;
        /// <summary>
        /// Ref LO Phase Detect Sense CAL on Ref board
        /// </summary>
        public EepromLatch RefLoPhaseDetSenseLatch;
        /// <summary>
        /// Ref sync phase enable latch
        /// </summary>
        public Latch RefSyncPhaseEnableLatch;
        /// <summary>
        /// Ref select pulse latch
        /// </summary>
        public Latch RefSelectPulseLatch;
        /// <summary>
        /// Ref Timebase DAC Update Status Latch
        /// </summary>
        public Latch TimebaseDACUpdateStatusLatch;
        #endregion

        #region Fields

        /// <summary>
        /// Cached general purpose counter gate length
        /// </summary>
        protected GenovaFrequencyReference.CounterGateLength m_RefGeneralPurposeCounterGateLength;
        /// <summary>
        /// Cached general purpose counter clock source
        /// </summary>
        protected GenovaFrequencyReference.CounterClockSource m_RefGeneralPurposeCounterClockSource;
        /// <summary>
        /// Cached general purpose counter gate clock source
        /// </summary>
        protected GenovaFrequencyReference.CounterGateClockSource m_RefGeneralPurposeCounterGateClockSource;
        /// <summary>
        /// Cached 100 MHz VCXO PLL amp mode
        /// </summary>
        protected GenovaFrequencyReference.Vcxo100MHzPLLMode m_Ref100MHZPLLAmpMode;
        /// <summary>
        /// Bus controller delivering the SRQ interrupts
        /// </summary>
        protected ILBControl m_BusCtrl;
        /// <summary>
        /// SRQ interrupt enable mask
        /// </summary>
        protected uint m_SRQnMask;
        /// <summary>
        /// Reference fractional-N synthesizer
        /// </summary>
        protected IFracN m_FracN;
        /// <summary>
        /// VCXO tuning curve polynomial coefficients
        /// </summary>
        protected double[] m_TuningCurveCoefficients;
        /// <summary>
        /// Bit size of the timebase DAC
        /// </summary>
        protected int m_RefTimebaseDACBitness;
        /// <summary>
        /// Whether the wide external reference lock bandwidth path is available
        /// </summary>
        protected bool m_IsExtRefLockBWPathWideAvailable;
        /// <summary>
        /// Whether the PLL gain needs to be recalculated
        /// </summary>
        protected bool m_NeedPllGainCalc;
        /// <summary>
        /// Whether the external frequency reference is valid
        /// </summary>
        protected bool m_ExtFreqRefValid;
        /// <summary>
        /// Whether the external reference frequency has changed
        /// </summary>
        protected bool m_ExtRefFreqChanged;
        /// <summary>
        /// Cached sync phase enable state
        /// </summary>
        protected bool m_RefSyncPhaseEnable;
        /// <summary>
        /// External reference frequency in Hz
        /// </summary>
        protected double m_ExternalReferenceFrequency;
        /// <summary>
        /// External count low limit
        /// </summary>
        protected double m_ExtCountLowLimit;
        /// <summary>
        /// External count high limit
        /// </summary>
        protected double m_ExtCountHighLimit;
        /// <summary>
        /// Phase detector frequency in Hz
        /// </summary>
        protected double m_PhaseDetFreq;
        /// <summary>
        /// Minimum external reference frequency
        /// </summary>
        protected double m_MinExtRefFreq;
        /// <summary>
        /// Maximum external reference frequency
        /// </summary>
        protected double m_MaxExtRefFreq;
        /// <summary>
        /// Whether the hardware is capable of an external pulse reference
        /// </summary>
        protected bool m_ExtRefPulseCapable;
        /// <summary>
        /// Whether the phase adjust is enabled
        /// </summary>
        protected bool m_AdjustPhase;
        /// <summary>
        /// Whether the external reference is auto detected
        /// </summary>
        protected bool m_AutoDetect;
        /// <summary>
        /// Presto delta phase target in volts
        /// </summary>
        protected double m_refPrestoDeltaPhaseTargetInVolts;
        /// <summary>
        /// Presto delta phase target for the short chassis
        /// </summary>
        protected double m_refPrestoDeltaPhaseTargetShortChassis;
        /// <summary>
        /// Presto delta phase target for the long chassis
        /// </summary>
        protected double m_refPrestoDeltaPhaseTargetLongChassis;
        /// <summary>
        /// Fine delay adjust
        /// </summary>
        protected double m_fineDelayAdjust;
        /// <summary>
        /// Date/time of the last 10 MHz output adjust
        /// </summary>
        protected double m_lastDateTime10MHzOuputAdjust;
        /// <summary>
        /// Temperature of the 10 MHz output adjust
        /// </summary>
        protected double m_temp10MHzOutputAdjust;
        /// <summary>
        /// Internal timebase DAC value
        /// </summary>
        protected uint m_InternalTimebaseDacValue;
        /// <summary>
        /// Frequency reference capabilities container
        /// </summary>
        protected FrequencyRefCapabilitiesContainer m_FreqRefCapabilitiesContainer;
        /// <summary>
        /// Hardware statistics
        /// </summary>
        protected HardwareStatistics m_hardwareStatistics;
        /// <summary>
        /// Whether the pulse reference was requested
        /// </summary>
        protected bool m_PulseRefRequested;
        /// <summary>
        /// Current timebase source
        /// </summary>
        protected GenovaFrequencyReference.TimebaseSource m_TimebaseSource = GenovaFrequencyReference.TimebaseSource.InternalReference;

        private double[] m_rangeZeroValues;
        private double[] m_rangeOneValues;
        private bool m_ExtRefPulseEnabled;
        private GenovaFrequencyReference.DetectedRefSource m_DetectedRefSource;
        private bool m_ReferenceAuxOutA;
        private bool m_ReferenceAuxOutB;
        private GenovaFrequencyReference.Ref100MHZTuneSource m_Ref100MHZTuneSelect;
        private int m_ReferenceDivider;
        private bool m_Ref300MHZOutput;
        private bool m_Ref100MHZAuxOutA;
        private double m_RefVCXOTuneVoltage;
        private double m_Target100MHzLoopBW;
        private int m_Ref100MHZPllGain;
        private int m_Ref100MHZPllGainRange;
        private int m_Ref100MHZLoCenterPotValue;
        private int m_Ref300MHZALCPotValue;
        private bool m_Ref100MHZOutput;
        private bool m_PulseRefStateMachineEnabled;
        private bool m_PrestoInDefault;
        private EventHandler m_EventHandler;

        private const int FREQDACBYTELEN = 12;
        private const int FREQDACINDEX = 10;
        private const int LOPHASEDETSENSEBYTELEN = 12;
        private const int LOPHASEDETSENSEINDEX = 10;
        private const int POTSDATABYTELEN = 14;
        private const int POTSEEPROMBYTELEN = 10;
        private const int REFLOCENTERINGINDEX = 10;
        private const int LOMULTALCLEVELINDEX = 11;
        private const int LODROALCLEVELINDEX = 12;
        private const int REFCWALCLEVELINDEX = 13;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="GenovaFrequencyReference"/> class.
        /// </summary>
        public GenovaFrequencyReference()
            {
            m_BusCtrl = null;
            m_SRQnMask = 0;
            m_FracN = null;
            m_EventHandler = null;
            m_AutoDetect = false;
            // Validity starts false, so auto-detect falls back to internal until a valid external
            // reference is reported.
            this.ExternalFrequencyValid = false;
            m_sync = false;
            // Starting true forces the first SetTimebaseState to program the hardware even when
            // the source is unchanged.
            m_NeedPllGainCalc = true;
            m_RefSyncPhaseEnable = false;
            m_StatusReporter = global::StatusReporter.Instance;
            m_ExtRefPulseCapable = false;
            m_ExtRefPulseEnabled = true;
            m_AdjustPhase = true;
            m_PrestoInDefault = true;
            // Seven entries, indexed by cal row. Row 0 stays unused.
            m_rangeZeroValues = new double[7];
            m_rangeOneValues = new double[7];
            m_PhaseDetFreq = 0;
            // This is the target loop bandwidth used by Calculate100MHZPllGainSetting; 15 gives
            // Cpd ≈ -8.39 dB in the default example.
            m_Target100MHzLoopBW = 15;
            m_PulseRefRequested = false;
            }

        #endregion

        #region Public enums, sub-classes

        /// <summary>
        /// Counter gate lengths for reference general purpose counter.
        /// </summary>
        public enum CounterGateLength
            {
            /// <summary>
            /// Div100000 counter gate length case
            /// </summary>
            Div100000    = 0,
            /// <summary>
            /// Div1000000 counter gate length case
            /// </summary>
            Div1000000   = 1,
            /// <summary>
            /// Div10000000 counter gate length case
            /// </summary>
            Div10000000  = 2,
            /// <summary>
            /// div100000000 counter gate length case
            /// </summary>
            Div100000000 = 3
            }

        /// <summary>
        /// Counter clock source for reference general purpose counter.
        /// </summary>
        public enum CounterClockSource
            {
            /// <summary>
            /// Reference general counter clock source - default as per the board file
            /// </summary>
            Default = 0,
            /// <summary>
            /// Reference general counter clock source - "fREF100" or 100 MHz
            /// </summary>
            System100MHzRefClock = 1,
            /// <summary>
            /// Reference general counter clock source - internal 300ms timebase
            /// </summary>
            Internal10MHzTimebase = 2,
            /// <summary>
            /// Reference general counter clock source - external reference
            /// </summary>
            ExternalReference = 3,
            /// <summary>
            /// phase detector 4800MHz internal OR LO Source diagnostic point; newly added for
            /// Amphi/Bengal
            /// </summary>
            PhaseDet4800MHzOutput = 4
            }

        /// <summary>
        /// Counter gate clock source for reference general purpose counter.
        /// </summary>
        public enum CounterGateClockSource
            {
            /// <summary>
            /// Reference general counter clock source - default as per the board file
            /// </summary>
            Default = 0,
            /// <summary>
            /// Reference general counter clock source - "fREF100" or 100 MHz
            /// </summary>
            System100MHzRefClock = 1,
            /// <summary>
            /// Reference general counter clock source - internal 300ms timebase
            /// </summary>
            Internal10MHzTimebase = 2,   // timebase - either internal or external

            /// <summary>
            /// Reference general counter clock source - external RF based Frequency Reference
            /// </summary>
            ExternalRFReference = 3,     // referenced to external

            /// <summary>
            /// phase detector 4800MHz internal OR LO Source diagnostic point; newly added for
            /// Amphi/Bengal
            /// </summary>
            PhaseDet4800MHzOutput = 4,

            /// <summary>
            /// PPS Reference - Cube T&M KeyFeature - Support 1PPS input reference.
            /// Automatically input from RefIn connector (EXTREF)(EXTPLS) when this connector has detected 1 PPS signal.
            /// Switched over to 1 PPS reference input.
            /// Backplane 10 MHz is disconnected and replaced by 1 PPS for internal sharing.
            /// Drop from full reference accuracy to ~ +/- 10 ppb locked reference accuracy.
            /// </summary>
            ExternalPPSReference = 5,
            }

        /// <summary>
        /// VCXO PLL/DAC control source selection
        /// </summary>
        public enum Ref100MHZTuneSource
            {
            /// <summary>
            /// Internal PLL/VCXO Control
            /// </summary>
            InternalPLL = 0,
            /// <summary>
            /// External static tune to F0
            /// </summary>
            StaticTune = 1,
            }

        /// <summary>
        /// The timebase source choices.
        /// </summary>
        public enum TimebaseSource
            {
            /// <summary>
            /// Force local reference 
            /// </summary>
            InternalReference,
            /// <summary>
            /// Force external reference
            /// </summary>
            ExternalReference,
            /// <summary>
            /// Automatically determine which source to most appropriately use.
            /// </summary>
            AutoSenseExternalReference,
            /// <summary>
            /// Use external pulse reference.
            /// </summary>
            ExternalPulseReference,
            Internal = InternalReference, External = ExternalReference, // names SignalPathRole uses
            COMB = 4, WaveGuide = 5, // SignalPathRole: comb and waveguide timebases, as FrequencyReferenceType Comb/WaveGuide; nothing above means them
        }
             
        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the 100 MHz VCXO PLL amp mode
        /// </summary>
        public abstract GenovaFrequencyReference.Vcxo100MHzPLLMode Ref100MHZPLLAmpMode { get; set; }

        /// <summary>
        /// Gets or sets the reference board's (via a microcontroller) counter gate
        /// length.
        /// </summary>
        public abstract GenovaFrequencyReference.CounterGateLength RefGeneralPurposeCounterGateLength { get; set; }

        /// <summary>
        /// Gets or sets the reference board's (via a microcontroller) counter clock source.
        /// </summary>
        public abstract GenovaFrequencyReference.CounterClockSource RefGeneralPurposeCounterClockSource { get; set; }

        /// <summary>
        /// Gets or sets the reference board's (via a microcontroller) counter gate clock
        /// Source.
        /// </summary>
        public abstract GenovaFrequencyReference.CounterGateClockSource RefGeneralPurposeCounterGateClockSource { get; set; }

        /// <summary>
        /// Gets the bit size (in bits) of the timebase DAC.
        /// </summary>
        public abstract int RefTimebaseDACBitness { get; }

        /// <summary>
        /// LockBW Narrow Band, However Wide/XW BW for PLL Gain changes.
        /// </summary>
        public abstract bool IsExtRefLockBWPathWideAvailable { get; }

        /// <summary>
        /// Gets the Code Version for the platform.
        /// </summary>
        public override ushort ControlCodeVersion
            {
            // Returns 0 when the revision latch is not bound.
            get
                {
                ushort ccv = 0;

                if (this.RefFpgaCodeRev.Bound)
                    {
                    this.RefFpgaCodeRev.Get(ref ccv);
                    }

                return ccv;
                }
            } // property

        /// <summary>
        /// Gets the reference counter value from an external ref (from digital counter)
        /// </summary>
        public virtual double RefCounterValue
            {
            get
                {
                uint refcount = 0;
                this.RefGeneralPurposeCounter.Get(ref refcount);
                return refcount;
                }
            } // property

        /// <summary>
        /// Gets or sets the minimum frequency (in Hz) for the counter to accurately read
        /// External frequency.
        /// </summary>
        public virtual double ExtCountLowLimit
            {
            get
                {
                return m_ExtCountLowLimit;
                }

            set
                {
                }
            }

        /// <summary>
        /// Gets or sets the maximum frequency (in Hz) for the counter to accurately read
        /// External frequency.
        /// </summary>
        public virtual double ExtCountHighLimit
            {
            get
                {
                return m_ExtCountHighLimit;
                }

            set
                {
                }
            }

        /// <summary>
	    /// Gets the reference 10MHz sync section Align DACBFO DAC voltage
	    /// REQ_HW_176
	    /// </summary>
        public virtual double RefSyncAlignPhaseDetVoltage
            {
            get
                {
                return ReadDiagADC(DiagMuxSyncAlignPhaseDetectorMuxValue, 1.0);

                }
            } // property

        /// <summary>
        /// Gets or sets a value indicating whether the ref sync phase enable
        /// </summary>
        public virtual bool RefSyncPhaseEnable
            {
            get
                {
                return m_RefSyncPhaseEnable;
                }

            set
                {
                // This setter writes only when the optional latch exists and is bound. Otherwise
                // the cached value is also left unchanged. Unlike the other setters, it ignores
                // m_sync.
                if ((m_RefSyncPhaseEnable != value) && (this.RefSyncPhaseEnableLatch != null) && (this.RefSyncPhaseEnableLatch.Bound))
                    {
                    m_RefSyncPhaseEnable = value;

                    if (value)
                        {
                        this.RefSyncPhaseEnableLatch.Set(1, false);
                        }
                    else
                        {
                        this.RefSyncPhaseEnableLatch.Set(0, false);
                        }
                    }
                } // property
            }

        /// <summary>
        /// Gets or sets a value indicating whether the 100 MHZ output.
        /// </summary>
        public virtual bool Ref100MHZOutput
            {
            get
                {
                return m_Ref100MHZOutput;
                }

            set
                {
                // This is the pattern used by all the cached setters: write only on a change,
                // unless m_sync forces the write so hardware and cache are brought into agreement.
                if ((m_Ref100MHZOutput != value) || (m_sync))
                    {
                    m_Ref100MHZOutput = value;
                    this.Ref100MHZSynOutAmpPwrLatch.Set(value ? 1 : 0, false);
                    }
                }
            }

        /// <summary>
        /// Gets the 100 MHz VCXO Tuning Voltage in Volts
        /// </summary>
        [AnalogDebugTestpoint("Ref100MHZTuneVolts")]
        public virtual double Ref100MHZTuneVoltage
            {
            get
                {
                return ReadDiagADC(DiagMux100MHZTuneVoltageLatchValue, DiagMux100MHZTuneVoltageScaling);
                }
            }

        /// <summary>
        /// Gets the 300 MHz ALC DRIVE Voltage (before high gain dacs) in volts
        /// </summary>
        [AnalogDebugTestpoint("Ref300MHZALCDriveVolts")]
        public virtual double Ref300MHZALCDriveVoltage
            {
            get
                {
                return ReadDiagADC(DiagMux300MHZALCDriveVoltageLatchValue, DiagMux300MHZALCDriveScaling);
                }
            } // property

        /// <summary>
        /// Gets the 300 MHz Multiplier DETECTOR Voltage (comes out of the rf amp) in volts
        /// (labeled REG OUT in the datasheet)
        /// </summary>
        [AnalogDebugTestpoint("Ref300MHZMultDetVolts")]
        public virtual double Ref300MHZMultDetVoltage
            {
            get
                {
                return ReadDiagADC(DiagMux300MHZALCDetVoltageLatchValue, DiagMux300MHZALCDetScaling);
                }
            } // property

        /// <summary>
        /// Gets or sets the 300 MHz ALC POT Value Tool CAL
        /// </summary>
        public virtual int Ref300MHZALCPotValue
            {
            get
                {
                return m_Ref300MHZALCPotValue;
                }

            set
                {
                if ((m_Ref300MHZALCPotValue != value) || (m_sync))
                    {
                    m_Ref300MHZALCPotValue = value;
                    this.Ref300MHZALCDac.Set(value, false);
                    }
                }
            } // property

        // Ref Tool CAL, LO CENTER POT Value
        /// <summary>
        /// Gets or sets the 100 MHz LO TUNE POT Value Tool CAL
        /// </summary>
        public virtual int Ref100MHZLoCenterPotValue
            {
            get
                {
                return m_Ref100MHZLoCenterPotValue;
                }

            set
                {
                if ((m_Ref100MHZLoCenterPotValue != value) || (m_sync))
                    {
                    m_Ref100MHZLoCenterPotValue = value;
                    this.Ref100MHZVCXOTankDac.Set(value, false);
                    }
                }
            } // property

        /// <summary>
        /// Gets or sets the 100 MHz PLL Gain
        /// </summary>
        public virtual int Ref100MHZPllGain
            {
            get
                {
                return m_Ref100MHZPllGain;
                }

            set
                {
                if ((m_Ref100MHZPllGain != value) || (m_sync))
                    {
                    m_Ref100MHZPllGain = value;
                    this.Ref100MHZPllGainLatch.Set(value, false);
                    }
                }
            } // property

        /// <summary>
        /// Gets or sets the 100 MHz PLL Gain Range
        /// </summary>
        public virtual int Ref100MHZPllGainRange
            {
            get
                {
                return m_Ref100MHZPllGainRange;
                }

            set
                {
                if ((m_Ref100MHZPllGainRange != value) || (m_sync))
                    {
                    m_Ref100MHZPllGainRange = value;
                    this.Ref100MHZPLLGainRangeLatch.Set(value, false);
                    }
                }
            } // property

        /// <summary>
        /// Gets or sets a value indicating whether the ref aux out a
        /// </summary>
        public virtual bool ReferenceAuxOutA
            {
            get
                {
                return m_ReferenceAuxOutA;
                }

            set
                {
                if ((m_ReferenceAuxOutA != value) || (m_sync))
                    {
                    this.m_ReferenceAuxOutA = value;
                    this.ReferenceAuxOutALatch.Set(value ? 1 : 0, false);
                    }
                }
            }

        /// <summary>
        /// Gets or sets a value indicating whether the ref aux out b
        /// </summary>
        public virtual bool ReferenceAuxOutB
            {
            get
                {
                return m_ReferenceAuxOutB;
                }

            set
                {
                if ((m_ReferenceAuxOutB != value) || (m_sync))
                    {
                    m_ReferenceAuxOutB = value;
                    this.ReferenceAuxOutBLatch.Set(value ? 1 : 0, false);
                    }
                }
            }

        /// <summary>
        /// Gets or sets the timebase source (internal or external).
        /// </summary>
        public virtual GenovaFrequencyReference.TimebaseSource TimebaseSelection
            {
            get
                {
                return m_TimebaseSource;
                }

            set
                {
                // Auto-sense does not change the timebase itself. It only opens the external path
                // so the count can be read, and UpdateExternalReferenceState picks the actual
                // source later.
                if (value == GenovaFrequencyReference.TimebaseSource.AutoSenseExternalReference)
                    {
                    m_AutoDetect = true;

                    // we enable the RF path to read the count
                    this.DisableExternalReferencePath = false;
                    }
                else
                    {
                    m_AutoDetect = false;
                    this.SetTimebaseState(value);
                    }
                }
            }

        /// <summary>
        /// Gets or sets the 100 MHZ Tune Source
        /// </summary>
        public virtual GenovaFrequencyReference.Ref100MHZTuneSource Ref100MHZTuneSelect
            {
            get
                {
                return m_Ref100MHZTuneSelect;
                }

            set
                {
                if ((m_Ref100MHZTuneSelect != value) || (m_sync))
                    {
                    m_Ref100MHZTuneSelect = value;

                    switch (m_Ref100MHZTuneSelect)
                        {
                        case GenovaFrequencyReference.Ref100MHZTuneSource.InternalPLL:

                            this.Ref100MHZTuneSelLatch.Set(GenovaFrequencyReference.Internal100MHZPllLatchValue, false);
                            break;

                        case GenovaFrequencyReference.Ref100MHZTuneSource.StaticTune:

                            this.Ref100MHZTuneSelLatch.Set(GenovaFrequencyReference.Static100MHZLatchValue, false);
                            break;

                        default:
                            {
                            break;
                            }
                        }
                    }
                } // property
            }

        /// <summary>
        /// Gets or sets the internal timebase dac value.
        /// </summary>
        public virtual UInt32 InternalTimebaseDacValue
            {
            get
                {
                return m_InternalTimebaseDacValue;
                }

            set
                {
                // The 10 MHz timebase DAC must not be written while the pulse reference is
                // running. The request is dropped and asserted in debug builds, and the cached
                // value is left unchanged.
                if (PulseRefActive)
                    {
                    string warning = "GenovaFrequencyReference::InternalTimebaseDacValue: Cannot set Timebase DAC while pulse reference state machine is running.";
                    Debug.WriteLine(warning);
                    Debug.Assert(!PulseRefActive, warning);
                    } // if
                else if ((m_InternalTimebaseDacValue != value) || (m_sync))
                    {
                    m_InternalTimebaseDacValue = value;
                    Ref10MHZTuneDacLatch.Set(value, false);
                    }
                }
            }

        /// <summary>
        /// Gets/Sets the value in the 100MHz Tune DAC Register; Use with care.
        /// </summary>
        public virtual Int32 Ref100MHZDacValue
            {
            get
                {
                return (Int32)Ref100MHZTuneDacLatch.Value;
                }

            set
                {
                // This compares against the latch's own value, not a cached copy, and ignores
                // m_sync. It writes only on a real change.
                if ((Int32)Ref100MHZTuneDacLatch.Value != value)
                    {
                    Ref100MHZTuneDacLatch.Set(value, false);
                    }
                }
            }

        /// <summary>
        /// Gets or sets a value indicating whether external frequency is valid
        /// </summary>
        public virtual bool ExternalFrequencyValid
            {
            get
                {
                Monitor.Enter(this);
                bool tempState = m_ExtFreqRefValid;
                Monitor.Exit(this);

                return tempState;
                }

            set
                {
                Monitor.Enter(this);

                if ((this.m_ExtFreqRefValid != value) || m_sync)
                    {
                    this.m_ExtFreqRefValid = value;
                    }

                Monitor.Exit(this);
                } // property
            }

        /// <summary>
        /// Gets a value indicating whether pulse reference is active.
        /// </summary>
        public bool PulseRefActive
            {
            get
                {
                // Active needs both the enabled state machine and a valid pulse input. The base
                // ExternalPulseValid is always false, so this is false unless a derived class
                // overrides it.
                return m_PulseRefStateMachineEnabled && ExternalPulseValid;
                }
            }

        /// <summary>
        /// Gets the attenuation value for current timebase source option.
        /// </summary>
        public virtual int TimeBaseSourceAttenuation
            {
            get
                {
                return 0;
                }
            }

        #endregion

        #region Protected properties

        /// <summary>
        /// Gets a value indicating whether pulse reference is available.
        /// </summary>
        protected virtual bool ExternalPulseValid
            {
            get
                {
                return false;
                }
            }

        /// <summary>
        /// Gets or sets the detected reference source.
        /// </summary>
        protected virtual DetectedRefSource CurrentReference 
            {
            get
                {
                Monitor.Enter(this);
                DetectedRefSource tempState = m_DetectedRefSource;
                Monitor.Exit(this);

                return tempState;
                }

            set
                {
                Monitor.Enter(this);

                if ((m_DetectedRefSource != value) || (m_sync))
                    {
                    this.m_DetectedRefSource = value;
                    }

                Monitor.Exit(this);
                }
            }

        /// <summary>
        /// Gets or sets the external ref freq.
        /// </summary>
        public virtual double ExternalReferenceFrequency
            {
            get
                {
                return m_ExternalReferenceFrequency;
                }

            set
                {
                if ((m_ExternalReferenceFrequency != value) || (m_sync))
                    {
                    m_ExternalReferenceFrequency = value;
                    // This flag is consumed and cleared by UpdateExternalReferenceState, which
                    // reprograms the divider only when it is set.
                    m_ExtRefFreqChanged = true;
                    }
                }
            }

        /// <summary>
        /// Gets or sets the Reference Frequency Divider
        /// </summary>
        public virtual int ReferenceDivider
            {
            get
                {
                return m_ReferenceDivider;
                } 

            set
                {
                if ((m_ReferenceDivider != value) || (m_sync))
                    {
                    // Valid dividers are 1..16. The latch stores the divider minus one, so 2 is
                    // written as 1 and 16 as 15. Values out of range are silently ignored and
                    // leave both cache and latch unchanged.
                    if ((value >= 1) && (value <= 16))
                        {
                        m_ReferenceDivider = value;
                        this.RefDividerLatch.Set(value - 1, false);
                        } // if
                    }
                } // property
            }

        /// <summary>
        /// Gets or sets a value indicating whether the 300 MHz output.
        /// </summary>
        public virtual bool Ref300MHZOutput
            {
            get
                {
                return m_Ref300MHZOutput;
                }

            set
                {
                if ((m_Ref300MHZOutput != value) || (m_sync))
                    {
                    m_Ref300MHZOutput = value;

                    if (m_Ref300MHZOutput)
                        {
                        this.Ref300MHZOutAmpLatch.Set(1, false);     // on
                        this.Ref300MHZOutSwLatch.Set(1, false);      // on
                        }
                    else
                        {
                        this.Ref300MHZOutAmpLatch.Set(0, false);
                        this.Ref300MHZOutSwLatch.Set(0, false);
                        }
                    } // if
                } // property
            }

        /// <summary>
        /// Gets or sets a value indicating whether the ref 100 MHZ aux out a
        /// </summary>
        public virtual bool Ref100MHZAuxOutA
            {
            get
                {
                return m_Ref100MHZAuxOutA;
                }
            set
                {
                if ((m_Ref100MHZAuxOutA != value) || (m_sync))
                    {
                    this.m_Ref100MHZAuxOutA = value;
                    if (value)
                        {
                        this.Ref100MHZAuxOutALatch.Set(1, false);
                        }
                    else
                        {
                        this.Ref100MHZAuxOutALatch.Set(0, false);
                        }
                    // After toggling this output there is a fixed 10 ms wait before returning.
                    SystemTimer.Tarry(10.0 / 1000);
                    }
                } // property
            }

        /// <summary>
        /// Gets or sets the ref vcxo tune voltage.
        /// </summary>
        public virtual double RefVCXOTuneVoltage
            {
            get
                {
                return m_RefVCXOTuneVoltage;
                }

            set
                {
                if ((m_RefVCXOTuneVoltage != value) || (m_sync))
                    {
                    m_RefVCXOTuneVoltage = value;
                    }
                } // property
            }

        /// <summary>
        /// Used to disable/enable pulse as reference.
        /// Cast as "property for use".
        /// </summary>
        public virtual bool ExtRefPulseEnabled
            {
            get
                {
                return m_ExtRefPulseEnabled;
                }

            set
                {
                m_ExtRefPulseEnabled = value;
                }
            }

        /// <summary>
        /// Returns if External Ref Pulse Capable is true and external reference pulse is not disabled.
        /// Cast as "property for use" only.
        /// </summary>
        public virtual bool ExtRefPulseCapable
            {
            get
                {
                return m_ExtRefPulseCapable && m_ExtRefPulseEnabled;
                }
            }

        /// <summary>
        /// Gets a value indicating whether the tuning curve coefficients are valid.
        /// </summary>
        public virtual bool TuningCurveCoefficientsValid
            {
            get
                {
                return false;
                }
            }

        /// <summary>
        /// Gets or sets the DateTime 10MHz Output Adjust
        /// </summary>
        protected virtual double DateTime10MHzOutputAdjust
            {

            get
                {
                return m_lastDateTime10MHzOuputAdjust;
                }
            set
                {
                m_hardwareStatistics.DateTimeRefClockOutput = value;
                m_lastDateTime10MHzOuputAdjust = value;
                }
            }

        /// <summary>
        /// Gets or sets the Temp 10MHz Output Adjust
        /// </summary>
        protected virtual double Temp10MHzOutputAdjust
            {
            get
                {
                return m_temp10MHzOutputAdjust;
                }
            set
                {
                m_hardwareStatistics.TempRefClockOutput = value;
                m_temp10MHzOutputAdjust = value;
                }
            }

        /// <summary>
        /// Sets a value indicating whether external reference path is disabled.
        /// </summary>
        public virtual bool DisableExternalReferencePath
            {
            set
                {
                }
            }

        /// <summary>
        /// Sets a value indicating whether mask Oscillator unlocks.
        /// </summary>
        public virtual bool MaskOscillatorUnlocks
            {
            set
                {
                }
            }

        /// <summary>
        /// Gets the amount of time in seconds after changing timebase sources that it takes
        /// for all reference circuits to stabilize.
        /// </summary>
        public virtual double RefLoopLockingSettlingTime
            {
            get
                {
                return ExternalReferenceSwitchingSettlingTime;
                }
            }

        /// <summary>
        /// Gets a value indicating whether ExtRefLockBW Path Wide Availability either via LoopBW
        /// </summary>
        public virtual bool IsExtRefLockBWPathXWideAvailable
            {
            get
                {
                return false;
                }
            }

        /// <summary>
        /// Gets the Ref TuningCurveEepromCalFile.
        /// </summary>
        public virtual BasicCalFile TuningCurveEepromCalFile
            {
            get
                {
                return null;
                }
            }

        /// <summary>
        /// Gets or sets masked interrupt enable register.
        /// </summary>
        protected virtual uint InterruptEnableMask
            {
            get
                {
                return m_SRQnMask;
                }

            set
                {
                // disable all use of SRQ
                SRQ_EnableLatch.Set((uint)0, false);

                // bit 0 of accessible register must remain 0 for proper operation.
                m_SRQnMask = (value & ~StatusBitsEnable.SRQEnable);

                // For example, value 0x6 stores mask 0x6 and writes 0x7, with the SRQ bit added.
                // value 0x1 stores 0 and writes nothing.
                if (m_SRQnMask != 0)
                    {
                    // only enable SRQ support if there are SRQ enable
                    // bits in the mask which have been set!

                    // this is the SOC board way of doing this

                    InterruptsEnableLatch.Set(m_SRQnMask | StatusBitsEnable.SRQEnable, false);
                    }
                } // property
            }

        /// <summary>
        /// Gets or sets interrupt register.
        /// </summary>
        protected uint InterruptRegister
            {
            get
                {
                uint temp = 0;
                InterruptsStatusLatch.Get(ref temp);

                return temp;
                }

            set
                {
                // remove any reserved bits from parameter that may be set
                value &= ~StatusBitsEnable.SRQEnable;

                // Writing 0 means "clear whatever is pending now". The pending bits are read back
                // and cleared, except for SRQ. If nothing is pending, no write happens.
                if (value == 0)
                    {
                    // don't clear the SRQ bit

                    value = InterruptRegister & ~StatusBitsEnable.SRQEnable;

                    if (value != 0)
                        {
                        InterruptsClearLatch.Set(value, false);
                        }
                    }
                else
                    {
                    InterruptsClearLatch.Set(value, false);
                    }
                } // property
            }

        /// <summary>
        /// Sets interrupt clear register.
        /// </summary>
        protected uint InterruptClear
            {

            set
                {
                // remove any reserved bits from parameter that may be set
                value &= ~StatusBitsEnable.SRQEnable;

                if (value == 0)
                    {
                    // don't clear the SRQ bit

                    value = InterruptRegister & ~StatusBitsEnable.SRQEnable;

                    if (value != 0)
                        {
                        InterruptsClearLatch.Set(value, false);
                        }
                    }
                else
                    {
                    InterruptsClearLatch.Set(value, false);
                    }
                } // property
            }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets up the interrupt register.
        /// </summary>
        public abstract void SetupInterruptRegister();

        /// <summary>
        /// Binding
        /// </summary>
        /// <param name="hwMgr">Defines a HardwareMgr instanceas in vibe_c.dll</param>
        public override void Bind(HardwareManager hwMgr)
            {
            InterruptsStatusLatch.Bind(hwMgr);
            SRQ_StatusLatch.Bind(hwMgr);
            InterruptsEnableLatch.Bind(hwMgr);
            SRQ_EnableLatch.Bind(hwMgr);
            InterruptsClearLatch.Bind(hwMgr);
            RealTimeStatusLatch.Bind(hwMgr);
            TimebaseRfPathLatch.Bind(hwMgr);
            ReferenceAuxOutALatch.Bind(hwMgr);
            ReferenceAuxOutBLatch.Bind(hwMgr);
            DiagADCChan0Latch.Bind(hwMgr);
            DiagADCChan1Latch.Bind(hwMgr);
            DiagADCChan2Latch.Bind(hwMgr);
            DiagADCChan3Latch.Bind(hwMgr);
            DiagADCChan7Latch.Bind(hwMgr);
            DiagMuxLatch.Bind(hwMgr);
            Ref100MHZTuneSelLatch.Bind(hwMgr);
            Ref10MHZTuneDacLatch.Bind(hwMgr);
            Ref100MHZTuneDacLatch.Bind(hwMgr);
            RefDividerLatch.Bind(hwMgr);
            Ref300MHZAuxOutAAmpLatch.Bind(hwMgr);
            Ref300MHZAuxOutASwLatch.Bind(hwMgr);
            Ref300MHZOutAmpLatch.Bind(hwMgr);
            Ref300MHZOutSwLatch.Bind(hwMgr);
            Ref100MHZAuxOutALatch.Bind(hwMgr);
            Ref100MHZPllGainLatch.Bind(hwMgr);
            Ref100MHZPLLGainRangeLatch.Bind(hwMgr);
            ReferenceLOBiasPwrLatch.Bind(hwMgr);
            Ref100MHZSynOutAmpPwrLatch.Bind(hwMgr);
            Ref100MHZVCXOTankDac.Bind(hwMgr);
            Ref100MHZVCXOTankEeprom.Bind(hwMgr);
            Ref300MHZALCDac.Bind(hwMgr);
            Ref300MHZALCEeprom.Bind(hwMgr);
            Ref4800MHZDROALCEeprom.Bind(hwMgr);
            Ref4800MHZREFALCEeprom.Bind(hwMgr);
            RefFaultDetLatch.Bind(hwMgr);
            Ref10MHzFreqDACAdjustLatch.Bind(hwMgr);
            RefPotsAdjustLatch.Bind(hwMgr);
            RefGeneralCounterGateLength.Bind(hwMgr);
            RefGeneralCounterGateClockSource.Bind(hwMgr);
            RefGeneralCounterClockSource.Bind(hwMgr);
            RefGeneralPurposeCounter.Bind(hwMgr);
            RefFpgaCodeRev.Bind(hwMgr);

            // These latches are optional and may be null. All the latches above are bound
            // unconditionally and must be assigned.
            if (RefLoPhaseDetSenseLatch != null)
                {
                RefLoPhaseDetSenseLatch.Bind(hwMgr);
                }

            if (Ref10MHZTuneDacShadowLatch != null)
                {
                Ref10MHZTuneDacShadowLatch.Bind(hwMgr);
                }

            if (RefSyncPhaseEnableLatch != null)
                {
                RefSyncPhaseEnableLatch.Bind(hwMgr);
                }

            if (this.RefSelectPulseLatch != null)
                {
                this.RefSelectPulseLatch.Bind(hwMgr);
                }

            if (this.TimebaseDACUpdateStatusLatch != null)
                {
                this.TimebaseDACUpdateStatusLatch.Bind(hwMgr);
                }

            // Note use of non-hardware-mapped entities
            m_FracN = hwMgr.GetHardware("RefFracN") as IFracN;
            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;
            m_hardwareStatistics = hwMgr.GetHardware("HardwareStatistics") as HardwareStatistics;
            m_FreqRefCapabilitiesContainer = hwMgr.GetHardware("FrequencyRefCapabilitiesContainer") as FrequencyRefCapabilitiesContainer;

            if (m_BusCtrl != null)
                {
                // The delegate is kept so Shutdown can unsubscribe the same instance.
                m_BusCtrl.SRQnInterrupt += m_EventHandler = new EventHandler(this.StatusInterrupt);
                } // if

            // get the 10 MHz DAC File and register an indexer for Internal Timebase Freq Control
            BasicCalFile myFreqTuneFile = AlignDataFactory.Instance.GetCalFile("Timebase10MHz") as BasicCalFile;

            if (myFreqTuneFile != null)
                {
                myFreqTuneFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(Timebase10MHzRowChanged);
                }

            myFreqTuneFile = AlignDataFactory.Instance.GetCalFile("RefPrestoDeltaPhaseTarget") as BasicCalFile;

            if (myFreqTuneFile != null)
                {
                myFreqTuneFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.PrestoDeltaPhaseRowchanged);
                } // if
            
            BasicCalFile vcxoPll0Gain = AlignDataFactory.Instance.GetCalFile("VCXOPllGainRangeLow") as BasicCalFile;
            if (vcxoPll0Gain != null)
                {
                vcxoPll0Gain.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.VCXOPllGainRangeLowRowChanged);
                } // if

            BasicCalFile vcxoPll1Gain = AlignDataFactory.Instance.GetCalFile("VCXOPllGainRangeHigh") as BasicCalFile;
            if (vcxoPll1Gain != null)
                {
                vcxoPll1Gain.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.VCXOPllGainRangeHighRowChanged);
                } // if

            HwCapabilitiesCalFile freqInfo = AlignDataFactory.Instance.GetCalFile("HWCapabilities") as HwCapabilitiesCalFile;
            if (freqInfo != null)
                {
                freqInfo.ItemChanged += new HwCapabilitiesCalFile.ItemChangedEventHandler(this.HwCapabilitiesRowChanged);
                } // if
            }

        /// <summary>
        /// Perform initialization internal to the class.
        /// </summary>
        public override void PreInit()
            {
            this.Ref100MHZOutput    = true;
            this.ReferenceAuxOutB   = false;
            } // method

        /// <summary>
        /// Initializes the instance..
        /// </summary>
        public override void Init()
        {
            // With m_sync set, every setter below writes hardware even when the cached value
            // already matches.
            m_sync = true;

            // set to default
            this.InternalTimebaseDacValue = this.InternalTimebaseDacValue;

            if (m_FracN != null)
                {
                // do some generic initialization
                m_FracN.InitForRole(FracNrole.ReferenceLO, GenovaFrequencyReference.InitialStartFreq, GenovaFrequencyReference.InitialRefFreq);
                }

            this.MaskOscillatorUnlocks = false;

            this.Ref100MHZTuneSelect = GenovaFrequencyReference.Ref100MHZTuneSource.InternalPLL;
            this.Ref100MHZPllGain = 4;
            this.TimebaseSelection = GenovaFrequencyReference.TimebaseSource.InternalReference;
            this.ExternalReferenceFrequency = 10000000.0;
            // The tune voltage is measured through the diagnostic mux and stored in the loop
            // bandwidth cal file at row 1.
            this.Store100MHzTuneVoltage(this.Ref100MHZTuneVoltage);

            // Use potentiometer values from EEPROM memory.
            this.Ref100MHZLoCenterPotValue = ReadDigitalPotEEPROM(GenovaFrequencyReference.LO100MHZCENTERPOTVALUE);

            this.Ref300MHZALCPotValue = ReadDigitalPotEEPROM(GenovaFrequencyReference.ALC300MHZPOTVALUE);

            // Disable external and extra PLL Amps; Default condition
            this.ReferenceLOBiasPwrLatch.Set(0, false);

            // set the timebase to internal on powerup
            this.Ref100MHZTuneDacLatch.Set(0, false);

            // restore timebase DAC value
            uint tag = 0;
            // The shadow latch is optional. Its value is passed on only when it is present, bound
            // and read successfully.
            if ((this.Ref10MHZTuneDacShadowLatch != null) && this.Ref10MHZTuneDacShadowLatch.Bound)
                {
                if (this.Ref10MHZTuneDacShadowLatch.Get(ref tag))
                    {
                    this.m_StatusReporter.SetTimebaseDacValue(tag);
                    } // if
                } // if

            SetFrequencyRefCapabilities();

            // The presto phase target depends on the chassis length and was loaded by
            // PrestoDeltaPhaseRowchanged.
            if (PathModelOptions.Instance.LongChassis())
                {
                m_refPrestoDeltaPhaseTargetInVolts = m_refPrestoDeltaPhaseTargetLongChassis;
                }
            else
                {
                m_refPrestoDeltaPhaseTargetInVolts = m_refPrestoDeltaPhaseTargetShortChassis;
                }
            } // method

        /// <summary>
        /// Disables the SRQ and detaches the interrupt handler.
        /// </summary>
        public override void Shutdown()
            {
            // SRQ is disabled before the handler is detached, so no interrupt arrives mid-detach.
            if (SRQ_EnableLatch != null)
                {
                SRQ_EnableLatch.Set(0, false);
                }
            if ((m_BusCtrl != null) && (m_EventHandler != null))
                {
                m_BusCtrl.SRQnInterrupt -= m_EventHandler;
                }

            m_EventHandler = null;
            }

        /// <summary>
        /// Checks the reference lock status when the phase adjust applies to the external reference.
        /// </summary>
        public virtual void AdjustInternalRefWithBackplane10MHz()
            {
            if ((this.m_TimebaseSource == TimebaseSource.ExternalReference) && m_AdjustPhase)
                {
                if (m_StatusReporter.GetFreqRefLockStatus() == 0)
                    {
                    }
                }
            } // method

        /// <summary>
        /// Updates the external reference counter limits and the timebase state.
        /// </summary>
        public virtual void UpdateExternalReferenceState()
            {
            // The counter limits are the reciprocal of the external frequency scaled by 1e14,
            // widened by the auto-detect window. At 10 MHz and 5.32 ppm this gives 1e14 / (1e7 *
            // 0.99999468), about 10,000,053.2.
            ExtCountLowLimit = (1E+14) / (m_ExternalReferenceFrequency * (1.0 - ExternalReferenceAutoDetectWindowInPPM * .000001));
            // With the same inputs this gives 1e14 / (1e7 * 1.00000532), about 9,999,946.8.
            // Because the frequency is in the denominator, the "+ppm" term produces the smaller
            // number.
            ExtCountHighLimit = Math.Pow(10, 14) / (m_ExternalReferenceFrequency * (1.0 + ExternalReferenceAutoDetectWindowInPPM * .000001));

            // time or input frequency has gone away so we are back to internal reference only
            if (m_AutoDetect)
                {
                // in Auto detect mode the instrument checks hardware software interlocks before allowing the reference board to "run" on
                // a detected valid external 10 MHZ input - it defaults to internal of all checks don't pass - the software layer will fail
                // as well but since we can't put this in thread context we just want to die in a quiet graceful manner

                if ((this.ExternalFrequencyValid) && (this.CurrentReference == DetectedRefSource.ExternalRF))
                    {
                    this.SetTimebaseState(TimebaseSource.ExternalReference);
                    }
                else if( this.CurrentReference == DetectedRefSource.ExternalPPS)
                    {
                    this.SetTimebaseState(TimebaseSource.ExternalPulseReference);
                    }
                else
                    {
                    this.SetTimebaseState(TimebaseSource.InternalReference);
                    }
                }
            else
                {
                // This branch does something only when the frequency changed while external is
                // already selected. It reprograms the divider with interrupts off so the transient
                // unlock is not reported, then clears the change flag so the work is done once per
                // change.
                if ((this.TimebaseSelection == GenovaFrequencyReference.TimebaseSource.ExternalReference) && (m_ExtRefFreqChanged))
                    {
                    this.DisableInterrupts();
                    this.ProgramDividerAndPresto();
                    this.WaitForVCXOUnlockStatus();
                    this.ClearInterrupts();
                    this.EnableInterrupts();
                    m_ExtRefFreqChanged = false;
                    } // no change
                } // node

            // The PLL gain is recalculated on every call, in both modes. It uses the phase
            // detector frequency left by the last ProgramDividerAndPresto.
            Calculate100MHZPllGainSetting(this.m_PhaseDetFreq);
            } // method

        /// <summary>
        /// Sets Refernece Prest Delta Phase back to default (presto in auto)
        /// </summary>
        public virtual void SetRefPrestoDeltaPhaseToDefault()
            {
            m_AdjustPhase = true;

            if (!m_PrestoInDefault)
                {
                if (m_FracN != null)
                    {
                    m_FracN.DeltaPhase = 1000;
                    }

                m_PrestoInDefault = true;
                } // if
            } // method

        /// <summary>
        /// Handle Status Interrupt (SRQ) via Interrupt Mask
        /// </summary>
        /// <param name="obj">Is object.</param>
        /// <param name="ev">List of event.</param>
        public virtual void StatusInterrupt(object obj, System.EventArgs ev)
            {
            // With an empty mask no SRQ has been enabled, so a stray event is ignored without
            // touching the status register.
            if (m_SRQnMask != 0)
                {
                // get interrupt register (and clear)
                uint Interrupts = this.InterruptRegister;

                // handle the interrupt (w/ mask protection)
                HandleSRQ(Interrupts);
                } // if
            } // method

        /// <summary>
        /// Disable reference interrupts / srq at the instance interrupt level.
        /// </summary>
        public virtual void DisableInterrupts()
            {
            this.SRQ_EnableLatch.Set((uint)0, false);
            } // method

        /// <summary>
        /// Enable reference interrupts / srq at the instance interrupt level.
        /// </summary>
        public virtual void EnableInterrupts()
            {
            this.SRQ_EnableLatch.Set((uint)1, false);
            } // method

        /// <summary>
        /// Clear masked reference interrupts and also ensure the SRQ enable status bit is
        /// Disabled.
        /// </summary>
        public virtual void ClearInterrupts()
            {
            this.InterruptClear = 0x0;
            }

        /// <summary>
        /// Calibrates the 225M LO
        /// </summary>
        /// <param name="b225M">True for 225M, otherwise false</param>
        public virtual void Set225MCal(bool b225M = true)
            {
            // Do Nothing here
            }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Handles the service request for the given status.
        /// </summary>
        /// <param name="SRQstatus">The interrupt status.</param>
        protected abstract void HandleSRQ(uint SRQstatus);

        /// <summary>
        /// Sets the timebase state.
        /// </summary>
        /// <param name="arg">The value.</param>
        protected virtual void SetTimebaseState(GenovaFrequencyReference.TimebaseSource arg)
            {
            // m_sync forces a full reprogram even when the source is unchanged. m_NeedPllGainCalc
            // starts true, so the very first call always reprograms too, and it is cleared here so
            // later calls with the same source do nothing.
            if (m_TimebaseSource != arg || m_sync == true || m_NeedPllGainCalc == true)
                {
                m_TimebaseSource = arg;
                m_NeedPllGainCalc = false;
                // Interrupts stay off for the whole switch, so the unlock seen while the loop
                // relocks is not serviced. They are cleared and re-enabled only after
                // WaitForVCXOUnlockStatus.
                this.DisableInterrupts();

                switch (m_TimebaseSource)
                    {
                    case TimebaseSource.InternalReference:
                    case TimebaseSource.ExternalPulseReference:
                        // disable external and extra PLL Amps
                        ReferenceLOBiasPwrLatch.Set(0, false);

                        // make sure the internal pll is at full power otherwise wait
                        WaitForInternal10MHzPower();

                        // internal loop is "default"
                        this.TimebaseRfPathLatch.Set(GenovaFrequencyReference.InternalReferenceLatchValue, false);

                        this.ProgramDividerAndPresto();

                        // disable external ref path if we have it because
                        // auto sense will enable it as it counts the reference

                        // using the independent counter
                        // don't want noise, so we're using
                        // relay, not MMIC RF switch path
                        if (!m_AutoDetect && m_TimebaseSource != TimebaseSource.ExternalPulseReference)
                            {
                            this.DisableExternalReferencePath = true;
                            } // if enable
                        break;

                    case TimebaseSource.ExternalReference:
                        if (!m_AutoDetect)
                            {
                            // only enable if the user wants to
                            this.DisableExternalReferencePath = false;
                            } // if

                        // On the external path the divider and sweep are programmed before the RF
                        // path is switched and the amps are powered. This order is the reverse of
                        // the internal branch.
                        this.ProgramDividerAndPresto();
                        this.TimebaseRfPathLatch.Set(GenovaFrequencyReference.ExternalReferenceLatchValue, false);

                        // turn both amps on
                        ReferenceLOBiasPwrLatch.Set(1, false);
                        break;
                    }

                this.WaitForVCXOUnlockStatus();

                // Anything latched during the switch is cleared before interrupts are turned back
                // on, so stale unlock events do not fire.
                this.ClearInterrupts();
                this.EnableInterrupts();

                //Tell the LPP the Current Reference Source.
                switch (m_TimebaseSource)
                    {
                    case TimebaseSource.InternalReference:
                        m_StatusReporter.SetTimebaseState(FrequencyReferenceType.Internal);
                        break;
                    case TimebaseSource.ExternalReference:
                        m_StatusReporter.SetTimebaseState(FrequencyReferenceType.External);
                        break;
                    case TimebaseSource.ExternalPulseReference:
                        m_StatusReporter.SetTimebaseState(FrequencyReferenceType.ExternalPRef);
                        break;
                    } // switch

                // Set Pulse Ref State Machine to Enabled or Disabled based on user's selection
                if (m_TimebaseSource == TimebaseSource.ExternalPulseReference)
                    {
                    SetPulseRefStateMachine(true);
                    } // if
                else
                    {
                    SetPulseRefStateMachine(false);
                    } // else
                } // if
            } // method

        /// <summary>
        /// Waits until the PLL is reporting locked.  Will return immediately if the external
        /// source is the timebase.
        /// </summary>
        protected virtual void WaitForVCXOUnlockStatus()
            {
            } // method

        /// <summary>
        /// Sets the state (enabled/disabled) of the Pulsed reference state machine.
        /// </summary>
        /// <param name="enabled">True if pulse reference state machine is to be enabled.</param>
        protected virtual void SetPulseRefStateMachine(bool enabled)
            {
            // The request is recorded even when the state machine cannot actually be enabled
            // below.
            m_PulseRefRequested = enabled;

            // Control
            if (this.RefSelectPulseLatch == null)
                {
                // If the caller is trying to enable, report an assert.
                if (enabled)
                    {
                    string warning = "GenovaFrequencyReference::SetPulseRefStateMachine: Cannot enable pulse reference state machine (RefSelectPulseLatch is null).";
                    Debug.WriteLine(warning);
                    Debug.Assert(!m_PulseRefStateMachineEnabled, warning);
                    } // if
                m_PulseRefStateMachineEnabled = false;
                } // if
            else
                {
                // Check and update cached state flag.
                bool state = enabled && ExternalPulseValid;
                m_PulseRefStateMachineEnabled = state;

                if (state)
                    {
                    this.RefSelectPulseLatch.Set(1, false);
                    } // if
                else
                    {
                    this.RefSelectPulseLatch.Set(0, false);
                    } // else
                } // else
            } // method

        /// <summary>
        /// Action is required when pulse reference is lost.
        /// </summary>
        protected virtual void PulseRefLost()
            {
            // Clear RefSelectPulseLatch.
            this.RefSelectPulseLatch.Set(0, false);
            } // method

        /// <summary>
        /// Sets the reference presto delta phase.
        /// </summary>
        /// <param name="phaseOffsetDeg">Phase offset of decimal degree type</param>
        protected virtual void SetRefPrestoDeltaPhase(double phaseOffsetDeg)
            {
            // convert to 0.1 degree of phase increments, set it and strobe it in
            double phaseOffset = phaseOffsetDeg * 10;
            // The offset is in tenths of a degree, so one "full cycle" is 36 degrees of input. For
            // example, 50 degrees gives 500 tenths, 1 full-cycle strobe and a remainder of 140.
            // Abs makes negative offsets strobe the same number of times.
            int NumberOfFullCycles = Math.Abs((int)(phaseOffset / 360));
            double AsyncPhShift = phaseOffset;

            // C# % keeps the sign of the dividend, so -500 leaves -140. That sign is what
            // SetRefPrestoDeltaAccumulator uses to choose the direction.
            AsyncPhShift %= 360;

            // The DeltaPhase value written here is the step applied by each full-cycle strobe
            // below. It is written first so that the direction is set before any strobe happens.
            if (phaseOffset < 0)
                {
                // negative
                this.m_FracN.DeltaPhase = 32767;
                }
            else
                {
                // positive
                this.m_FracN.DeltaPhase = 32768;
                }

            // Each full cycle is strobed separately, with a 1 ms pause between strobes so the
            // hardware can take each step.
            for (int i = 0; i < NumberOfFullCycles; i++)
                {
                this.StrobePrestoDeltaPhase();
                Thread.Sleep(TimeSpan.FromMilliseconds(1));
                } // for each strobe

            // Need to set Sign and LO values.
            this.SetRefPrestoDeltaAccumulator(AsyncPhShift);

            this.StrobePrestoDeltaPhase();
            } // method

        /// <summary>
        /// Calculates DeltaPhaseAccumulator bits and sets it
        /// </summary>
        /// <param name="phaseOffset">Phase offset</param>
        protected virtual void SetRefPrestoDeltaAccumulator(double phaseOffset)
            {
            uint LO_EncodedValue = 0, LO_Period;
            double NonRoundedNbrOfPhShiftTicks;
            int Sign;

            LO_Period = 32767;

            // compute the fraction of a full cycle
            NonRoundedNbrOfPhShiftTicks = Math.Abs(phaseOffset) / 360;

            // Sign is determined based on the given phase
            Sign = (phaseOffset < 0) ? 1 : -1;

            // Now recompute the exact number of ticks, that will be really programmed in the HW
            // Non rounded LO_Encoded Value
            //
            LO_EncodedValue = Convert.ToUInt32(NonRoundedNbrOfPhShiftTicks * LO_Period);
            // Round down to a multiple of 16
            //
            LO_EncodedValue &= 0xFFFFFFF0u;

            // Now multiply Sign with LO_EncodedValue
            //
            this.m_FracN.DeltaPhase = Convert.ToInt32(LO_EncodedValue) * Sign;
            }

        /// <summary>
        /// Strobes presto delta phase register
        /// </summary>
        protected virtual void StrobePrestoDeltaPhase()
            {
            if (m_FracN != null)
                {
                m_FracN.StrobePhaseAccumulator();
                } // if
            }

        /// <summary>
        /// Timebase phase adjust row changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The instance containing the event data.</param>
        protected virtual void Timebase10MHzRowChanged(object sender, CalFileChangedEventArgs e)
            {
            // Index 1 is the 10 MHZ Tune DAC.
            if (e.Index == (int)EepromCalDataEnum.Timebase10MHzFreqDACIndex)
                {
                uint uintValue = (UInt32)e.Value;
                this.InternalTimebaseDacValue = uintValue;
                } // if
            } // method

        /// <summary>
        /// Sets the phase detector frequency to align the local oscillator's coarse and fine phase detectors
        /// to 1/3 of their individual detection periods. Once aligned, the local oscillator may transition
        /// from the "poised" state to "immediate" mode, where the fine phase detector is used almost exclusively.
        /// </summary>
        protected virtual void ProgramDividerAndPresto()
            {
            switch (this.TimebaseSelection)
                {
                case TimebaseSource.InternalReference:
                case TimebaseSource.ExternalPulseReference:
                    // 10MHZ / 2 = 5.000MHZ
                    this.ReferenceDivider = 2;

                    // now to maintain the same type of nominal bandwidth, we want to adjust the phase noise reference
                    // to 4 to the 10 MHZ reference
                    // set PLL gain to nominal ~ 5MHZ / 20 = ~250kHz
                    ReferenceLOFracNSweepInfo info = new ReferenceLOFracNSweepInfo(InitialRefFreq);
                    info.Start.Freq = InitialStartFreq;

                    if (m_FracN != null)
                        {
                        m_FracN.SetupSweep(info);
                        } // if
                    this.m_PhaseDetFreq = (10000000.0) / this.ReferenceDivider; // In ideal cases phase detector is 5MHz
                    break;

                case TimebaseSource.ExternalReference:
                    // 10MHZ / divider
                    this.ReferenceDivider = this.FindFreqDividerNumber(this.ExternalReferenceFrequency);

                    // now to maintain the same type of nominal bandwidth we want to adjust the phase noise reference
                    // to 4 to the external input frequency
                    // set PLL gain to nominal

                    this.m_PhaseDetFreq = (this.ExternalReferenceFrequency) / this.ReferenceDivider; // In ideal cases
                                                                                                     // phase detector= (extref freq/4)
                    ReferenceLOFracNSweepInfo extinfo = new ReferenceLOFracNSweepInfo(this.m_PhaseDetFreq);
                    extinfo.Start.Freq = InitialStartFreq;

                    if (m_FracN != null)
                        {
                        m_FracN.SetupSweep(extinfo);
                        } // if
                    break;

                default:
                    {
                    return;
                    }
                }
            } // method

        /// <summary>
        /// Stores the 100 MHZ tune voltage.
        /// </summary>
        /// <param name="arg">The value.</param>
        protected void Store100MHzTuneVoltage(double arg)
            {
            BasicCalFile engCtrlFile = AlignDataFactory.Instance.GetCalFile("VCXOLoopBandwidth") as BasicCalFile;

            if (engCtrlFile != null)
                {
                engCtrlFile.SetValue(1, arg, true);
                } // if
            } // method

        /// <summary>
        /// Set PLL100 Gain Setting taking Phase Detector Frequency.
        /// </summary>
        /// <param name="phaseDetectorFreq">decimal number in Hz</param>
        protected virtual void Calculate100MHZPllGainSetting(double phaseDetectorFreq)
            {
            // The gain is derived from the target loop bandwidth. With the defaults (100 MHz
            // start, 5 MHz phase detector, 15 target, slope fallback 170): FnToFt = 20 and Cpd =
            // 15*20/(0.8*170) ≈ 2.206.
            double FnToFt = InitialStartFreq / phaseDetectorFreq;
            double Cpd = m_Target100MHzLoopBW * FnToFt / (0.8 * this.DetermineSlopeAtTuneVoltage());

            // Continuing the example: 2.206 / 4.44 ≈ 0.497.
            Cpd /= 4.44;

            // Continuing the example: 0.497 / 1.305 ≈ 0.381.
            Cpd /= 1.305;

            // Converted to dB: 20*log10(0.381) ≈ -8.39. This dB value is what gets compared
            // against the calibration table entries.
            Cpd = 20 * Math.Log10(Cpd);

            int[] roundgatecount;
            roundgatecount = new int[7];

            // This maps a search index j to the gain code j + 1, so the written gain is always in
            // 1..7.
            for (int j = 0; j < roundgatecount.Length; j++)
                {
                roundgatecount[j] = j + 1;
                }

            RatioIndex lowRatio;
            RatioIndex highRatio;

            lowRatio = this.FindBestRatioLowRange(Cpd);
            highRatio = this.FindBestRatioHighRange(Cpd);

            // Check if LowRange ratio is smaller then high range ratio; if pass assing it to lower bit 0
            if (lowRatio.Ratio < highRatio.Ratio)
                {
                this.Ref100MHZPllGainRange           = 0;
                this.Ref100MHZPllGain                = roundgatecount[lowRatio.Index];
                }
            // else it is Z, assign to Higher range to upper.
            else
                {
                this.Ref100MHZPllGainRange           = 1;
                this.Ref100MHZPllGain                = roundgatecount[highRatio.Index];
                }
            }

        /// <summary>
        /// To make sure the internal PLL is powers before exiting the moving away from external 
        /// To make sure that the external ref is not needed anymore.
        /// </summary>
        protected virtual void WaitForInternal10MHzPower()
            {
            }

        /// <summary>
        /// Determines the slope of the VCXO model at the current operating tuning voltage.
        /// </summary>
        /// <returns>the value of slope at tuning voltage in Hz/V</returns>
        protected virtual double DetermineSlopeAtTuneVoltage()
            {
            double slopeValue = 0;
            double tuneVolt = this.RefVCXOTuneVoltage;

            int degreeValue = 1;
            // This is the derivative of the tuning-curve polynomial at the current tune voltage:
            // the sum over i >= 1 of c[i]*i*V^(i-1). Coefficient 0 is the constant term and drops
            // out. The array must be assigned before this runs; a null array throws here.
            for (int i = 1; i < this.m_TuningCurveCoefficients.Length; i++)
                {
                slopeValue += this.m_TuningCurveCoefficients[i] * degreeValue * Math.Pow(tuneVolt, degreeValue - 1);
                degreeValue += 1;
                } // for

            // A zero slope or a zero tune voltage falls back to a fixed 170 Hz/V. A fresh
            // instance, whose tune voltage is still 0, therefore always gets 170.
            if (slopeValue == 0 || tuneVolt == 0)
                {
                return 170;
                } // if
            else
                {
                return slopeValue;
                } // else
            } // method

        /// <summary>
        /// Reads a diagnostic ADC point and returns a scaling value.
        /// </summary>
        /// <param name="diagMuxSelection">The diag mux selection.</param>
        /// <param name="scalingValue">The scaling value.</param>
        /// <returns>scaled diagnostic result.</returns>
        protected virtual double ReadDiagADC(int diagMuxSelection, double scalingValue)
            {
            double readValue = 0;
            uint readADCValue = 0;

            // The mux must be selected before channel 0 is read, because every diagnostic point
            // shares that channel. Calls from different threads must not interleave these two
            // steps.
            this.DiagMuxLatch.Set(diagMuxSelection, false);
            DiagADCChan0Latch.Get(ref readADCValue);

            // Counts convert to volts and are then scaled per point. For example, 1000 counts
            // gives 1.22073 V, and with the tune-voltage scale 6.0 that is about 7.32 V.
            readValue = readADCValue * GenovaFrequencyReference.DiagADCCountToVoltScaling;
            readValue = readValue * scalingValue;

            return readValue;
            } // method

        /// <summary>
        /// Reads a diagnostic ADC raw count value
        /// </summary>
        /// <param name="diagMuxSelection">The diag mux selection.</param>
        /// <returns>raw count from diagnostic ADC channel 0</returns>
        protected virtual uint ReadDiagADCRaw(int diagMuxSelection)
            {
            uint readADCValue = 0;

            this.DiagMuxLatch.Set(diagMuxSelection, false);
            DiagADCChan0Latch.Get(ref readADCValue);

            return readADCValue;
            }

        /// <summary>
        /// Called when the 100 MHz Gain Range Low Calibration has changed.
        /// </summary>
        /// <param name="sender">Standard interface.</param>
        /// <param name="e">Standard event args.</param>
        private void VCXOPllGainRangeLowRowChanged(Object sender, CalFileChangedEventArgs e)
            {
            int index = e.Index;
            double value = e.Value;

            // Row 0 is never stored, and rows beyond the array (size 7) are dropped. Only rows
            // 1..6 feed the gain search, which also starts at 1.
            if (this.m_rangeZeroValues != null && index > 0 && index < this.m_rangeZeroValues.Length)
                {
                m_rangeZeroValues[index] = value;
                } // if
            } // method

        /// <summary>
        /// Called when the 100 MHz Gain Range High Calibration has changed.
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">Standard event arguments.</param>
        private void VCXOPllGainRangeHighRowChanged(Object sender, CalFileChangedEventArgs e)
            {
            int index = e.Index;
            double value = e.Value;

            if (this.m_rangeOneValues != null && index > 0 && index < this.m_rangeOneValues.Length)
                {
                m_rangeOneValues[index] = value;
                } // if
            } // method

        /// <summary>
        /// Called when something in the file changes.
        /// </summary>
        /// <param name="sender">Standard Interface.</param>
        /// <param name="e">Standard arguments.</param>
        private void PrestoDeltaPhaseRowchanged(Object sender, CalFileChangedEventArgs e)
            {
            // Rows 0..4 of this cal file map to temperature, calibration date, long-chassis
            // target, fine delay and short-chassis target. Any other row is ignored.
            if (e.Index == 0)
                {
                // material value is in degrees of phase adjust at 24 deg C nominal (25 light house, matches governor temp point)
                Temp10MHzOutputAdjust = e.Value;
                }

            if (e.Index == 1)
                {
                // date of calibration is in date value (higher number is latest).
                DateTime10MHzOutputAdjust = e.Value;
                }

            if (e.Index == 2)
                {
                m_refPrestoDeltaPhaseTargetLongChassis = e.Value;
                }

            if (e.Index == 3)
                {
                this.m_fineDelayAdjust = e.Value;
                }

            if (e.Index == 4)
                {
                this.m_refPrestoDeltaPhaseTargetShortChassis = e.Value;
                }
            } // method

        /// <summary>
        /// Handles a change in the reference potentiometers cal file.
        /// </summary>
        /// <param name="sender">Standard Interfac</param>
        /// <param name="e">Event Args</param>
        private void ReferencePotentiometersRowChanged(Object sender, CalFileChangedEventArgs e)
            {
            if (e.Index == (int)EepromCalDataEnum.RefLOCenteringPotIndex)
                {
                }

            if (e.Index == (int)EepromCalDataEnum.RefCWALCLevelPotIndex)
                {
                }
            } // method

        /// <summary>
        /// The Event is fired whenever a value in the source instrument model is changed, so that we can
        /// update our local value.
        /// </summary>
        /// <param name="sender">Standard Parameter indicating the sender of the event, the BasicCalFile.</param>
        /// <param name="e">Event changed arguments, which contain the index of the item and its new value</param>
        private void HwCapabilitiesRowChanged(Object sender, HwCapabilitiesChangedEventArgs e)
            {
            // A null argument leaves the current limits untouched.
            if (e != null)
                {
                this.m_MinExtRefFreq = e.Row.MinExtRefFreq;
                this.m_MaxExtRefFreq = e.Row.MaxExtRefFreq;
                }
            }

        /// <summary>
        /// Publishes this reference board's capabilities (timebase DAC size, lock bandwidth paths,
        /// pulse capability and selectable sources) to the shared capabilities container, when the
        /// hardware manager has one.
        /// </summary>
        protected virtual void SetFrequencyRefCapabilities()
            {
            if (m_FreqRefCapabilitiesContainer == null)
                {
                return;
                }

            m_FreqRefCapabilitiesContainer.RefTimebaseDACBitness = this.RefTimebaseDACBitness;
            m_FreqRefCapabilitiesContainer.IsExtRefLockBWPathWideAvailable = this.IsExtRefLockBWPathWideAvailable;
            m_FreqRefCapabilitiesContainer.IsExtRefLockBWPathXWideAvailable = this.IsExtRefLockBWPathXWideAvailable;
            m_FreqRefCapabilitiesContainer.ExtRefPulseCapable = this.ExtRefPulseCapable;
            m_FreqRefCapabilitiesContainer.RefFreqSource = this.ExtRefPulseCapable
                ? new FrequencyReferenceType[] { FrequencyReferenceType.InternalFrequencyReference, FrequencyReferenceType.ExternalFrequencyReference, FrequencyReferenceType.AutoExternalFrequencyReference, FrequencyReferenceType.ExternalPulseFrequencyReference }
                : new FrequencyReferenceType[] { FrequencyReferenceType.InternalFrequencyReference, FrequencyReferenceType.ExternalFrequencyReference, FrequencyReferenceType.AutoExternalFrequencyReference };
            } // method

        /// <summary>
        /// Searches the 100MHz Lo Gain Range easier to locate the best Index value.
        /// </summary>
        /// <param name="gainValue">The Lo Gain Value.</param>
        /// <returns>Returns index containing closest value match for Lo Range Gain</returns>
        private RatioIndex FindBestRatioLowRange(double gainValue)
            {
            RatioIndex ret;
            ret = new RatioIndex();

            double varTemp = 0;

            // The search covers table rows 1..6. The returned index is taken from a roundgatecount
            // array that holds 7 gain codes.
            for (int i = 1; i < m_rangeZeroValues.Length; i++)
                {
                if (i == 1)
                    {
                    ret.Index = 0;
                    ret.Ratio = Math.Abs(gainValue - m_rangeZeroValues[i]);
                    }
                else
                    {
                    varTemp = Math.Abs(gainValue - m_rangeZeroValues[i]);
                    if (ret.Ratio > varTemp)
                        {
                        ret.Ratio = varTemp;
                        ret.Index = i;
                        } // if
                    } // else
                } // for

            return ret;
            } // method

        /// <summary>
        ///  Searches the 100MHz Lo Gain Range easier to locate the best Index value.
        /// </summary>
        /// <param name="gainValue">The Lo Gain Value.</param>
        /// <returns>Returns index containing closest value match for Lo Range Gain</returns>
        private RatioIndex FindBestRatioHighRange(double gainValue)
            {
            RatioIndex ret;
            ret = new RatioIndex();

            double varTemp = 0;

            for (int i = 1; i < m_rangeOneValues.Length; i++)
                {
                if (i == 1)
                    {
                    ret.Index = 0;
                    ret.Ratio = Math.Abs(gainValue - m_rangeOneValues[i]);
                    }
                else
                    {
                    varTemp = Math.Abs(gainValue - m_rangeOneValues[i]);
                    if (ret.Ratio > varTemp)
                        {
                        ret.Ratio = varTemp;
                        ret.Index = i;
                        } // if
                    } // else
                } // for

            return ret;
            } // method

        /// <summary>
        /// Finds the freq divider number.
        /// </summary>
        /// <param name="externalRefFreq">The external ref freq.</param>
        /// <returns>matching divider index</returns>
        private int FindFreqDividerNumber(double externalRefFreq)
            {
            int index = 1;
            double value = 0;

            // The search starts at 2, so a divider of 1 is only ever the fallback and never a
            // match.
            for (int i = 2; i <= 0x10; i++)
                {
                value = externalRefFreq / i;
                // Because the loop breaks here, the first divider that satisfies the limit wins.
                // That is the one giving the highest phase detector frequency that is not above 5
                // MHz.
                if ((value <= InitialRefFreq))
                    {
                    index = i;
                    break;
                    }
                }

            return index;
            }

        /// <summary>
        /// Reads the digital pot EEPROM.
        /// </summary>
        /// <param name="digPotSelection">The dig pot selection.  Note this pot is on a SCI bus in the
        /// eeprom as character indices - we don't have a confirmation of exactly what array index
        /// the code wants - note it's byte only, not an int - so you have to deal with the array
        /// </param>
        /// <returns>value (not accurate for 128 potentiometer)</returns>
        private int ReadDigitalPotEEPROM(int digPotSelection)
            {
            byte[] temp = new byte[1];

            // An unknown selection reads nothing and returns 0.
            switch (digPotSelection)
                {
                case LO100MHZCENTERPOTVALUE:

                    this.Ref100MHZVCXOTankEeprom.Get(1, temp, 0);
                    break;

                case ALC300MHZPOTVALUE:

                    this.Ref300MHZALCEeprom.Get(1, temp, 0);
                    break;

                default:
                    {
                    break;
                    }
                }

            return temp[0];
            }

        #endregion

        #region Genova cal file support methods.

        /// <summary>
        /// Writes the cal file to the hardware.
        /// </summary>
        /// <param name="fileN">Is File</param>
        /// <param name="file">Is file.</param>
        public override void WriteCalFile(int fileN, BasicCalFile file)
            {
            switch (fileN)
                {
                case (int)EepromCalDataEnum.TimebaseFreqFileNum:
                    {
                    Write10MHzFreqDACAdjust(file);
                    break;
                    } // locked

                case (int)EepromCalDataEnum.PotsAdjustFileNum:
                    {
                    WritePotsAdjust(file);
                    break;
                    } // locked

                case (int)EepromCalDataEnum.FaultDetectiveFileNum:
                    {
                    WriteFaultDetectiveData(file, RefFaultDetLatch);
                    break;
                    }

                case (int)EepromCalDataEnum.LoPhaseDetSenseFileNum:
                    {
                    WriteLoPhaseDetSenseAdjust(file);
                    break;
                    }

                default:
                    {
                    PhysicsTrace.Trace(TraceEventType.Information, string.Format("GenovaFrequencyReference::WriteCalFile: File number {0} not supported", fileN));
                    break;
                    }
                } // switch
            } // method

        /// <summary>
        /// Reads cal file from lookup.
        /// </summary>
        /// <param name="fileN">Is File</param>
        /// <param name="file">Is file.</param>
        public override void ReadCalFile(int fileN, BasicCalFile file)
            {
            switch (fileN)
                {
                case (int)EepromCalDataEnum.TimebaseFreqFileNum:
                    {
                    this.Read10MHzFreqDACAdjust(file);
                    break;
                    } // locked

                case (int)EepromCalDataEnum.PotsAdjustFileNum:
                    {
                    this.ReadPotsAdjust(file);
                    break;
                    } // locked

                case (int)EepromCalDataEnum.FaultDetectiveFileNum:
                    {
                    ReadFaultDetectiveData(file, RefFaultDetLatch);
                    break;
                    }

                case (int)EepromCalDataEnum.LoPhaseDetSenseFileNum:
                    {
                    ReadLoPhaseDetSenseAdjust(file);
                    break;
                    }

                default:
                    {
                    PhysicsTrace.Trace(TraceEventType.Information, string.Format("GenovaFrequencyReference::ReadCalFile: File number {0} not supported", fileN));
                    break;
                    }
                } // switch
            } // method

        /// <summary>
        /// The 10 MHz freq DAC Adjust storage routine.
        /// </summary>
        /// <param name="file">Is a cal file instance.</param>
        protected void Write10MHzFreqDACAdjust(BasicCalFile file)
            {
            // The file must have exactly two rows, date and DAC value. Any other count, or an
            // unknown row, throws before anything is written to the EEPROM.
            if ((file.Indices == null) || (file.Indices.Count != 2))
                {
                string sTemp = string.Format("GenovaFrequencyReference::Write10MHzFreqDACAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(sTemp);
                } // error checking

            FreqDacData freqDacData = new FreqDacData(this.Ref10MHzFreqDACAdjustLatch);

            foreach (int i in file.Indices)
                {
                double value = file.GetValue(i);

                switch (i)
                    {
                    case 0:
                        {
                        freqDacData.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);

                        break;
                        } // DateTime

                    case (int)EepromCalDataEnum.Timebase10MHzFreqDACIndex:
                        {
                        // The DAC value is stored big-endian. Casting through Int16 lets
                        // HostToNetworkOrder swap the 16-bit value, so 0x1234 becomes 0x3412 on a
                        // little-endian host.
                        freqDacData.FreqDac = (UInt16)IPAddress.HostToNetworkOrder((Int16)(UInt16)value);
                        break;
                        } // Timebase10MHzFreqDACIndex

                    default:
                        {
                        string sTemp = string.Format("GenovaFrequencyReference::Write10MHzFreqDACAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(sTemp);
                        }
                    } // odd value - shouldn't occur
                } // foreach - each index

            // The checksum is computed over the filled buffer, so it must come after all fields
            // are set and before the write.
            freqDacData.CheckSum = IPAddress.HostToNetworkOrder(freqDacData.ComputeCheckSum());
            freqDacData.Write();
            } // method

        /// <summary>
        /// The 10 MHz freq DAC Adjust read routine.
        /// </summary>
        /// <param name="file">Is a cal file instance.</param>
        protected virtual void Read10MHzFreqDACAdjust(BasicCalFile file)
            {
            if ((file.Indices == null) || (file.Indices.Count != 2))
                {
                string sTemp = string.Format("GenovaFrequencyReference::Read10MHzFreqDACAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(sTemp);
                } // if error count

            // data comes in big-endian format; it must be swapped
            FreqDacData freqDacData = new FreqDacData(this.Ref10MHzFreqDACAdjustLatch);
            freqDacData.Read();

            // The stored checksum is big-endian and is swapped back before comparing. On a
            // mismatch nothing is copied into the file.
            if (IPAddress.NetworkToHostOrder(freqDacData.CheckSum) != freqDacData.ComputeCheckSum())
                {
                string sTemp = string.Format("GenovaFrequencyReference::Read10MHzFreqDACAdjust: {0} Checksum failure",
                    Ref10MHzFreqDACAdjustLatch.Name);
                throw new Exception(sTemp);
                }

            // Distribute data into the cal file from information read from hardware
            foreach (int i in file.Indices)
                {
                switch (i)
                    {
                    case 0:
                        {
                        file[i] = EepromConverter.ConvertEepromDataToCalData(freqDacData.DateTime);
                        break;
                        } // DateTime

                    case (int)EepromCalDataEnum.Timebase10MHzFreqDACIndex:
                        {
                        LogicalMeasHW.Int16ToUInt16 int16ToUInt16 = new LogicalMeasHW.Int16ToUInt16();
                        int16ToUInt16.UInt16Field = freqDacData.FreqDac;
                        // This undoes the big-endian storage. The union reinterprets the same 16
                        // bits as signed so NetworkToHostOrder can swap them.
                        int16ToUInt16.Int16Field = IPAddress.NetworkToHostOrder(int16ToUInt16.Int16Field);
                        file[i] = int16ToUInt16.UInt16Field;
                        break;
                        } // Timebase10MHzFreqDACIndex

                    default:
                        {
                        string sTemp = string.Format("GenovaFrequencyReference::Read10MHzFreqDACAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(sTemp);
                        }
                    }
                } // foreach
            } // method

        /// <summary>
        /// Write Lo Phase Detect Sense adjust
        /// </summary>
        /// <param name="file">Is a cal file instance.</param>
        protected virtual void WriteLoPhaseDetSenseAdjust(BasicCalFile file)
            {
            if ((file.Indices == null) || (file.Indices.Count != 2))
                {
                string sTemp = string.Format("GenovaFrequencyReference::WriteLoPhaseDetSenseAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(sTemp);
                } // error checking

            LoPhaseDetSenseData LoPhaseDetSenseData = new LoPhaseDetSenseData(this.RefLoPhaseDetSenseLatch);

            foreach (int i in file.Indices)
                {
                double value = file[i];

                switch (i)
                    {
                    case 0:
                        {
                        LoPhaseDetSenseData.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);

                        break;
                        } // DateTime
                    case (int)EepromCalDataEnum.LoPhaseDetSenseIndex:
                        {
                        LogicalMeasHW.Int16ToUInt16 Int16ToUInt16 = new LogicalMeasHW.Int16ToUInt16();

                        // Accomodate 4 digits after decimal point
                        Int16ToUInt16.UInt16Field = (UInt16)((value * 10000) + 0.5);
                        Int16ToUInt16.Int16Field = IPAddress.HostToNetworkOrder(Int16ToUInt16.Int16Field);
                        LoPhaseDetSenseData.LoPhaseDetSense = Int16ToUInt16.UInt16Field;
                        break;
                        } // RefLoPhaseDetSense

                    default:
                        {
                        string sTemp = string.Format("GenovaFrequencyReference::WriteLoPhaseDetSenseAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(sTemp);
                        }
                    }
                } // foreach - each index

            LoPhaseDetSenseData.CheckSum = IPAddress.HostToNetworkOrder(LoPhaseDetSenseData.ComputeCheckSum());
            LoPhaseDetSenseData.Write();
            } // method

        /// <summary>
        /// Read LoPhaseDetSense adjust cal file from EEPROM
        /// </summary>
        /// <param name="file">Is a cal file instance.</param>
        protected virtual void ReadLoPhaseDetSenseAdjust(BasicCalFile file)
        {
            if ((file.Indices == null) || (file.Indices.Count != 2))
            {
                string sTemp = string.Format("GenovaFrequencyReference::ReadLoPhaseDetSenseAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(sTemp);
            } // if error count

            // data comes in big-endian format; it must be swapped
            LoPhaseDetSenseData LoPhaseDetSenseData = new LoPhaseDetSenseData(this.RefLoPhaseDetSenseLatch);
            LoPhaseDetSenseData.Read();

            if (IPAddress.NetworkToHostOrder(LoPhaseDetSenseData.CheckSum) != LoPhaseDetSenseData.ComputeCheckSum())
                {
                string sTemp = string.Format("GenovaFrequencyReference::ReadLoPhaseDetSenseAdjust: {0} Checksum failure",
                    RefLoPhaseDetSenseLatch.Name);
                throw new Exception(sTemp);
                }

            // Distribute data into the cal file from information read from hardware
            foreach (int i in file.Indices)
                {
                if (i == 0)
                    {
                    file[i] = EepromConverter.ConvertEepromDataToCalData(LoPhaseDetSenseData.DateTime);
                    } // DateTime
                else if (i == (int)EepromCalDataEnum.LoPhaseDetSenseIndex)
                    {
                    LogicalMeasHW.Int16ToUInt16 Int16ToUInt16 = new LogicalMeasHW.Int16ToUInt16();

                    Int16ToUInt16.UInt16Field = LoPhaseDetSenseData.LoPhaseDetSense;
                    Int16ToUInt16.Int16Field = IPAddress.NetworkToHostOrder(Int16ToUInt16.Int16Field);
                    // Dividing by 10000 reverses the write scaling, so 12345 reads back as 1.2345.
                    file[i] = ((double)Int16ToUInt16.UInt16Field) / 10000;
                    } // RefLoPhaseDetSense
                else
                    {
                    string sTemp = string.Format("GenovaFrequencyReference::ReadLoPhaseDetSenseAdjust: {0}; DataTable overflow", file.FileName);
                    throw new Exception(sTemp);
                    }
                } // foreach - each index
        } // method

        /// <summary>
        /// Write EEPROM Pots all under single revision
        /// </summary>
        /// <param name="file"></param>
        private void WritePotsAdjust(BasicCalFile file)
            {
            // Pots need exactly five rows: the date and four pot values.
            if ((file.Indices == null) || (file.Indices.Count != 5))
                {
                string sTemp = string.Format("GenovaFrequencyReference::WritePotsAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(sTemp);
                } // error checking

            PotsData potsData = new PotsData(this.RefPotsAdjustLatch);

            foreach (int i in file.Indices)
                {
                double value = file[i];

                switch (i)
                    {
                    case 0:
                        {
                        potsData.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(value, EepromConverter.EepromDataType.UInt64);

                        break;
                        } // DateTime

                    case (int)EepromCalDataEnum.RefLOCenteringPotIndex:
                        {
                        potsData.RefLoCenterPot = (byte)value;

                        break;
                        } // RefLocenterPot

                    case (int)EepromCalDataEnum.LOMultALCLevelPotIndex:
                        {
                        potsData.LoMultAlcLevelPot = (byte)value;

                        break;
                        } // LoMultAlcLevelPot

                    case (int)EepromCalDataEnum.LODROALCLevelPotIndex:
                        {
                        potsData.LoDroAlcLevelPot = (byte)value;

                        break;
                        } // LoDroAlcLevelPot

                    case (int)EepromCalDataEnum.RefCWALCLevelPotIndex:
                        {
                        potsData.RefCwAlcLevelPot = (byte)value;

                        break;
                        } // RefCwAlcLevelPot

                    default:
                        {
                        string sTemp = string.Format("GenovaFrequencyReference::WritePotsAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(sTemp);
                        }
                    } // odd value - shouldn't occur
                } // foreach - each index

            // The full checksum covers all 14 bytes including the pot bytes, so it must be
            // computed after every field is set.
            potsData.CheckSum = IPAddress.HostToNetworkOrder(potsData.ComputeFullChecksum());

            // Write updated values
            // RefLoCenterPot
            this.Ref100MHZVCXOTankEeprom.Set(1, new byte[] { potsData.RefLoCenterPot }, 0);
            // LoMultAlcLevelPot
            this.Ref4800MHZREFALCEeprom.Set(1, new byte[] { potsData.LoMultAlcLevelPot }, 0);
            // LoDroAlcLevelPot
            this.Ref4800MHZDROALCEeprom.Set(1, new byte[] { potsData.LoDroAlcLevelPot }, 0);
            // RefCwAlcLevelPot
            this.Ref300MHZALCEeprom.Set(1, new byte[] { potsData.RefCwAlcLevelPot }, 0);

            potsData.Write();
            } // method

        /// <summary>
        /// Read EEPROM Pots all under single revision
        /// </summary>
        /// <param name="file"></param>
        private void ReadPotsAdjust(BasicCalFile file)
            {
            if ((file.Indices == null) || (file.Indices.Count != 5))
                {
                string sTemp = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0}; DataTable count error", file.FileName);
                throw new Exception(sTemp);
                } // error checking

            // Data comes in big-endian format; it must be swapped
            PotsData potsData = new PotsData(this.RefPotsAdjustLatch);
            potsData.Read();

            // Get 4 Eeprom data
            byte[] data = new byte[1];
            // RefLoCenterPot
            this.Ref100MHZVCXOTankEeprom.Get(1, data, 0);
            potsData.RefLoCenterPot = data[0];
            // LoMultAlcLevelPot
            this.Ref4800MHZREFALCEeprom.Get(1, data, 0);
            potsData.LoMultAlcLevelPot = data[0];
            // LoDroAlcLevelPot
            this.Ref4800MHZDROALCEeprom.Get(1, data, 0);
            potsData.LoDroAlcLevelPot = data[0];
            // RefCwAlcLevelPot
            this.Ref300MHZALCEeprom.Get(1, data, 0);
            potsData.RefCwAlcLevelPot = data[0];

            // A checksum that matches only the short 10-byte range is accepted once. It is
            // upgraded to the full checksum and written back, so later reads pass the full check.
            if (IPAddress.NetworkToHostOrder(potsData.CheckSum) != potsData.ComputeFullChecksum())
                {
                // A checksum over the short data range is upgraded to the full checksum and written back.
                if (IPAddress.NetworkToHostOrder(potsData.CheckSum) == potsData.ComputeCheckSum())
                    {
                    potsData.CheckSum = IPAddress.HostToNetworkOrder(potsData.ComputeFullChecksum());
                    potsData.Write();
                    }
                else
                    {
                    string sTemp = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0} Checksum failure",
                        RefPotsAdjustLatch.Name);
                    throw new Exception(sTemp);
                    }
                }

            // Distribute data into the cal file from information read from hardware
            foreach (int i in file.Indices)
                {
                switch (i)
                    {
                    case 0:
                        {
                        file[i] = EepromConverter.ConvertEepromDataToCalData(potsData.DateTime);

                        break;
                        } // DateTime
                    case (int)EepromCalDataEnum.RefLOCenteringPotIndex:
                        {
                        file[i] = potsData.RefLoCenterPot;

                        break;
                        } // RefLocenterPot
                    case (int)EepromCalDataEnum.LOMultALCLevelPotIndex:
                        {
                        file[i] = potsData.LoMultAlcLevelPot;

                        break;
                        } // LoMultAlcLevelPot
                    case (int)EepromCalDataEnum.LODROALCLevelPotIndex:
                        {
                        file[i] = potsData.LoDroAlcLevelPot;

                        break;
                        } // LoDroAlcLevelPot
                    case (int)EepromCalDataEnum.RefCWALCLevelPotIndex:
                        {
                        file[i] = potsData.RefCwAlcLevelPot;

                        break;
                        } // RefCwAlcLevelPot

                    default:
                        {
                        string sTemp = string.Format("GenovaFrequencyReference::ReadPotsAdjust: {0}; DataTable overflow", file.FileName);
                        throw new Exception(sTemp);
                        }
                    } // odd value - shouldn't occur
                } // foreach
            } // method

        /// <summary>
        /// Support for 10MHzFreqDACAdjust transfer object.
        /// </summary>
        private class FreqDacData : EepromCalData
            {
            public UInt64 DateTime;
            public UInt16 FreqDac;

            public FreqDacData(EepromLatch eepromLatch) : base(eepromLatch, FREQDACBYTELEN)
                {
                }

            public override void Synchronize(EepromCalDataSyncOptions direction)
                {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                    {
                    // Layout of the 12-byte record: date in bytes 2..9 and the DAC value in bytes
                    // 10..11.
                    DateTime = BitConverter.ToUInt64(this.m_EepromData, 2);
                    FreqDac = BitConverter.ToUInt16(this.m_EepromData, FREQDACINDEX);
                    }
                else
                    {
                    Buffer.BlockCopy(BitConverter.GetBytes(this.DateTime), 0, this.m_EepromData, 2, sizeof(UInt64));
                    Buffer.BlockCopy(BitConverter.GetBytes(this.FreqDac), 0, this.m_EepromData, FREQDACINDEX, sizeof(UInt16));
                    }
                } // method
            } // class

        /// <summary>
        /// Support for LO phase detect sense data transfer object.
        /// </summary>
        private class LoPhaseDetSenseData : EepromCalData
            {
            public UInt64 DateTime;
            public UInt16 LoPhaseDetSense;

            public LoPhaseDetSenseData(EepromLatch eepromLatch) : base(eepromLatch, LOPHASEDETSENSEBYTELEN)
                {
                }

            public override void Synchronize(EepromCalDataSyncOptions direction)
                {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                    {
                    // This uses the same 12-byte layout as FreqDacData, with the sense value in
                    // bytes 10..11.
                    DateTime = BitConverter.ToUInt64(this.m_EepromData, 2);
                    LoPhaseDetSense = BitConverter.ToUInt16(this.m_EepromData, LOPHASEDETSENSEINDEX);
                    }
                else
                    {
                    Buffer.BlockCopy(BitConverter.GetBytes(this.DateTime), 0, this.m_EepromData, 2, sizeof(UInt64));
                    Buffer.BlockCopy(BitConverter.GetBytes(this.LoPhaseDetSense), 0, this.m_EepromData, LOPHASEDETSENSEINDEX, sizeof(UInt16));
                    }
                } // method
            }

        /// <summary>
        /// Support for Pots all in one (revision 1)
        /// </summary>
        private class PotsData : EepromCalData
            {
            public UInt64 DateTime;
            public byte RefLoCenterPot;
            public byte LoMultAlcLevelPot;
            public byte LoDroAlcLevelPot;
            public byte RefCwAlcLevelPot;
            
            public PotsData(EepromLatch eepromLatch) : base(eepromLatch, POTSEEPROMBYTELEN)
                {
                // The base handles 10 bytes, but the buffer is 14 so the four pot bytes at 10..13
                // can be held. Only ComputeFullChecksum covers them.
                this.m_EepromData = new byte[POTSDATABYTELEN];
                }

            public override void Synchronize(EepromCalDataSyncOptions direction)
                {
                if (direction == EepromCalDataSyncOptions.FromByteArrayToFields)
                    {
                    DateTime        = BitConverter.ToUInt64(this.m_EepromData, 2);
                    RefLoCenterPot	= m_EepromData[REFLOCENTERINGINDEX];
                    LoMultAlcLevelPot = m_EepromData[LOMULTALCLEVELINDEX];
                    LoDroAlcLevelPot = m_EepromData[LODROALCLEVELINDEX];
                    RefCwAlcLevelPot = m_EepromData[REFCWALCLEVELINDEX];
                    }
                else
                    {
                    Buffer.BlockCopy(BitConverter.GetBytes(this.DateTime), 0, this.m_EepromData, 2, sizeof(UInt64));
                    // GetBytes on an Int16 yields 2 bytes, and only the first is copied. On a
                    // little-endian host that first byte is the pot value.
                    Buffer.BlockCopy(BitConverter.GetBytes(RefLoCenterPot), 0, this.m_EepromData, REFLOCENTERINGINDEX, sizeof(byte));
                    Buffer.BlockCopy(BitConverter.GetBytes(LoMultAlcLevelPot), 0, this.m_EepromData, LOMULTALCLEVELINDEX, sizeof(byte));
                    Buffer.BlockCopy(BitConverter.GetBytes(LoDroAlcLevelPot), 0, this.m_EepromData, LODROALCLEVELINDEX, sizeof(byte));
                    Buffer.BlockCopy(BitConverter.GetBytes(RefCwAlcLevelPot), 0, this.m_EepromData, REFCWALCLEVELINDEX, sizeof(byte));
                    }
                } // method

            public Int16 ComputeFullChecksum()
                {
                int temp = m_ByteCount;

                // The byte count is widened to 14 just for this checksum and then restored, so
                // ComputeCheckSum alone still covers 10 bytes.
                m_ByteCount = POTSDATABYTELEN;
                Int16 checksum = ComputeCheckSum();
                m_ByteCount = temp;

                return checksum;
                } // method
            } // class
        #endregion

        #region Nested Types, Enumerations, Delegates
        /// <summary>
        /// Reference Frequency Detect Source
        /// </summary>
        protected enum DetectedRefSource
            {
            /// <summary>
            /// None
            /// </summary>
            None            = 0,
            /// <summary>
            /// External RF
            /// </summary>
            ExternalRF      = 1,
            /// <summary>
            /// External Pulsed Ref (US Only)
            /// </summary>
            ExternalPPS     = 2,
            } // enum

        /// <summary>
        /// VCXO PLL State/Mode Control
        /// </summary>
        public enum Vcxo100MHzPLLMode
            {
            /// <summary>
            /// Normal Loop Bandwidth from board config file takes precedence
            /// </summary>
            NarrowLoopBW    = 0,
            /// <summary>
            /// (note - wide circuit exists,but what loop BW is used for wide circuit ?)
            /// </summary>
            WideLoopBW      = 1,
            /// <summary>
            /// Determines the 100 Mhz values based on the 10Mhz input being valid or not.
            /// This configuration is currently for TimeDomain project only, not available on SA.
            /// </summary>
            ManualTuning    = 2,
            /// <summary>
            /// Cube/ HD70 improvement.
            /// NOTE: Cannot use HW Interrupts for eXtra wide as it works the same as narrow loop
            /// BW to the 10 Mhz User PLL.
            /// We are using this value to indicate that extra wide is needed just like XW so that
            /// there was not too much changes for the rest of the code.
            /// </summary>
            XWideLoopBW     = 3,
            Loop50Hz = NarrowLoopBW, Loop700Hz = WideLoopBW, Loop7000Hz = XWideLoopBW, // names SignalPathRole uses
        } // enum

        /// <summary>
        /// private enumeration to make the code more readable and less tool index
        /// dependent, note the cal file table load now lives inside a base class
        /// responsible for the eeprom in all the digital boards
        /// </summary>
        new private enum EepromCalDataEnum
            {
            /// <summary>
            /// 10 MHz freq DAC Index
            /// </summary>
            Timebase10MHzFreqDACIndex = 1,

            /// <summary>
            /// ReferenceLocenterPotIndex
            /// </summary>
            RefLOCenteringPotIndex = 1,

            /// <summary>
            /// LOMultALCLevelPotIndex
            /// </summary>
            LOMultALCLevelPotIndex = 2,

            /// <summary>
            /// LODROALCLevelPotIndex
            /// </summary>
            LODROALCLevelPotIndex = 3,

            /// <summary>
            /// RefCwALCLevelPotIndex
            /// </summary>
            RefCWALCLevelPotIndex = 4,

            /// <summary>
            /// LoPhaseDetSenseIndex
            /// </summary>
            LoPhaseDetSenseIndex = 1,

            /// <summary>
            /// The 10 MHZ Eeprom constant for Timebase calibration file.
            /// </summary>
            TimebaseFreqFileNum = 600,

            /// <summary>
            /// add a fault detective die shadow
            /// </summary>
            FaultDetectiveFileNum = 610,

            /// <summary>
            /// Add LO Phase Det. Sense Shadow
            /// </summary>
            LoPhaseDetSenseFileNum = 611,

            /// <summary>
            /// Pots shadow in eeprom
            /// </summary>
            PotsAdjustFileNum = 612,
            }

        /// <summary>
        /// The bit masks used with the interrupt control register; use 0 to disable interrupts
        /// and 1 to enable interrupts.  Bit 0 (SRQ) needs to be 1 if any interrupts are enabled
        /// because it allows the SRQ pin to go active.
        /// </summary>
        protected static class StatusBitsEnable
            {
            /// <summary>
            /// SRQ (must be 1 to enable SRQ support)
            /// </summary>
            public const uint SRQEnable = 0x00000001;
            }

        #endregion
        } // class
    } // namespace
