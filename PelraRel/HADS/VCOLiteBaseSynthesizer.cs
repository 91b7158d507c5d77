/*
 * Drives a swept local oscillator through hardware latches and turns requested sweeps into
 * programmed LO segments. SetupSweep and Tune first build sweep segments. PreviewFullSweep then
 * makes one LO segment per sweep segment from the internal factor tables, PostPreviewFullSweep
 * inserts transition, retrace and warm-up segments, InitializeFullSweep programs the board with
 * the state machine held in reset, and InitNewSweep and EnableSSM start it. Bind binds the tables
 * and latches and hooks the bus SRQ event; StatusInterrupt answers it by reporting unlocks and
 * re-arming lock interrupts through LOInterruptEnableMask and LOInterruptClear. Band-break,
 * factor, attenuator, spur and residual tables are static, filled by cal-file row handlers, and
 * selected by BindDataTables. Instances whose name contains "PredictSettings" build tables and
 * previews but skip hardware access.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Abstract: a concrete synthesizer supplies the members in the last region. It must also
    /// assign the latch fields before Bind calls Bind on them.
    /// </summary>
    public abstract class VCOLiteBaseSynthesizer : Synthesizer
    {
        #region Fields

        /// <summary>
        /// Full-scale voltage for the ADC readings. LOPower, FirstLOTuneVoltage and LOTemperature
        /// multiply counts by this and divide by ADCValues.ADCCountRange.
        /// </summary>
        protected const double ADCRefVoltage = 5.0;
        protected const double LoadTimerClockRate = 50e+6;			// 50 MHz
        /// <summary>
        /// InitializeFullSweep waits this long, 0.5 ms, after strobing the start counter. It waits
        /// through the bus IoWait, or through SystemTimer.Tarry when no bus controller is bound.
        /// </summary>
        protected const double InitFullSweepDelay = 5 * .0001;		//	delay = 5 x InternalDacSettlingTime
        /// <summary>
        /// Also the frequency the fractional-N is initialised to in Init. CalcTransitionSegments
        /// uses it as the lower boundary between LO ranges and routes transitions through it.
        /// </summary>
        protected const double InitialStartFreq = 4e9;				// Hz - do not change - this must <= lowest vcoFreq
        /// <summary>
        /// Poll interval of WaitForLock; the timeout divided by this gives the number of cycle-slip
        /// reads.
        /// </summary>
        protected const double LockWaitPeriod = .0002;  // = 5 x InternalDacSettlingTime (conservative estimate).

        /// <summary>
        /// Static and public, so every instance sees one table.
        /// </summary>
        public static Hashtable m_secondLOFreqForAllSegmentHt = null;
        /// <summary>
        /// Written by SaveSynthesizerState under four string keys. It is static, so the latest save
        /// from any instance replaces the earlier one.
        /// </summary>
        public static Hashtable m_SynthesizerState = null;

        /// <summary>
        /// Sweep segments last set up. Init stores its single preview segment here, and
        /// InitializeFullSweep stores its argument before trying to program it;
        /// SaveSynthesizerState keeps this reference.
        /// </summary>
        public IList<SweepSegmentInfo> m_SegmentsInfo;

        /// <summary>
        /// Register handles for the LO board. Bind calls Bind on these with the hardware manager,
        /// so each one it touches must already be assigned or a NullReferenceException results.
        /// </summary>
        public Latch SafeStateLatch;
        public Latch InterruptsStatusLatch;
        public Latch SRQ_StatusLatch;
        public Latch InterruptsEnableLatch;
        public LatchIncreaseSpeed SRQ_EnableLatch;
        public LatchIncreaseSpeed LockError_EnableLatch;
        public LatchIncreaseSpeed FailToLockError_EnableLatch;
        public LatchIncreaseSpeed Relock_EnableLatch;
        public LatchIncreaseSpeed InterruptsClearLatch;
        public Latch StatusLatch;
        public Latch StatusMLCycleSlipLatch;
        public Latch StatusDCM50MPSErrorLatch;
        public Latch StatusDCM10MX5ErrorLatch;
        public Latch StatusUnlockTimerLatch;
        public Latch LoPowerDetectLatch;
        public Latch LoTuneVoltLatch;
        public Latch TempSensorLatch;
        public Latch StrobeLatch;
        public Latch StartCountLatch;
        public Latch ControlLatch;
        public Latch ControlSSM;
        public Latch ControlIntSwpEnableLatch;
        public Latch ControlIntSwpDCLatch;
        public Latch ControlLoadCountersLatch;
        public Latch ControlFastLockLatch;
        public Latch ControlPrestoResetLatch;
        public Latch StepRateCountLatch;
        public Latch StepCountLatch;
        public Latch StepStrobeCountLatch;
        public Latch SegmentControlLatch;
        public LatchIncreaseSpeed SweepDelayCounterLatch;
        public LatchIncreaseSpeed LoadTimerCountLatch;
        public LatchIncreaseSpeed CycleSlipTimerCountLatch;
        public Latch UnlockTimerLatch;
        public Latch AutoRefPhaseShift;
        public Latch AutoFNRefPhaseShift;
        public Latch FNRefPhaseShift;
        public Latch ReadFNRefPhaseShift;
        public LatchIncreaseSpeed PostSweepDelayCounterLatch;
        public Latch StepCountMSBLatch;
        public Latch LoSwitchCtrlLatch;
        public Latch LoVcoBandsFilterSwitchLatch;
        public LatchIncreaseSpeed LoLoopGainControlLatch;
        public Latch LoSLW_SLN_LoopBWSelectLatch;
        /// <summary>
        /// JTAG port used by UpdateAssembly. IsProgramable needs it bound and also needs a
        /// JTAG-capable bus controller.
        /// </summary>
        public EepromLatch LoJTAGioPort;   
        /// <summary>
        /// Read only by ControlCodeVersion, and only after it has been bound.
        /// </summary>
        public Latch SynthesizerFpgaCodeRev;
        /// <summary>
        /// Init writes 1 here only when SaveBandBreakAndVCOBandInSegment is true.
        /// </summary>
        public LatchIncreaseSpeed VcoBandCtrlLatch;

        // control variables 
        protected int m_SigmaDeltaOrder = 7;        // 7 => 128-Point
        /// <summary>
        /// Selects which unwanted frequencies the second LO is moved away from.
        /// CalculateAdditionalBreakForMoving2ndLO sets it, mostly through SetupMoving2ndLOValue,
        /// and PreviewFullSweep passes it to GetSecondLOFreq. Init resets it to RemoveNull and
        /// SaveSynthesizerState saves it.
        /// </summary>
        protected Moving2ndLOSelectEnum m_moving2ndLOSelect;

        /// <summary>
        /// Band edges from GetInitialBandBreakArrays, set in Init. AdjustBandBreakIndex reads entry
        /// i + 1 for each band below GetMaxBandBasedOnOptions, so this list needs one more entry
        /// than that band count.
        /// </summary>
        protected IList<CapabilityItem> m_BandBreakArr;
        /// <summary>
        /// A second list, from its own GetInitialBandBreakArrays call, also set in Init.
        /// </summary>
        protected IList<CapabilityItem> m_BandBreakArrForLOSpurAndRFResidResp;

        /// <summary>
        /// LO spur frequencies per band, indexed 0 to 8 through GetLOSpurFreqList. They are static,
        /// so every instance shares them; SetupLoSpurPoints creates one only while it is still
        /// null.
        /// </summary>
        protected static ArrayList m_LOSpurFreqPointInBand0;
        protected static ArrayList m_LOSpurFreqPointInBand1;
        protected static ArrayList m_LOSpurFreqPointInBand2;
        protected static ArrayList m_LOSpurFreqPointInBand3;
        protected static ArrayList m_LOSpurFreqPointInBand4;
        protected static ArrayList m_LOSpurFreqPointInBand5;
        protected static ArrayList m_LOSpurFreqPointInBand6;
        protected static ArrayList m_LOSpurFreqPointInBand7;
        protected static ArrayList m_LOSpurFreqPointInBand8;
        /// <summary>
        /// Residual-response frequencies for swept spans, one list per band.
        /// GetRFResidualResponseFreqList reads these when the user span is not zero;
        /// InstantiateResidualsLists creates empty ones where missing.
        /// </summary>
        protected static ArrayList m_SweptRFResiRespFreqInBand0;
        protected static ArrayList m_SweptRFResiRespFreqInBand1;
        protected static ArrayList m_SweptRFResiRespFreqInBand2;
        protected static ArrayList m_SweptRFResiRespFreqInBand3;
        protected static ArrayList m_SweptRFResiRespFreqInBand4;
        protected static ArrayList m_SweptRFResiRespFreqInBand5;
        protected static ArrayList m_SweptRFResiRespFreqInBand6;
        protected static ArrayList m_SweptRFResiRespFreqInBand7;
        protected static ArrayList m_SweptRFResiRespFreqInBand8;
        /// <summary>
        /// Residual-response frequencies used instead of the swept ones when the user start and
        /// stop centre frequencies are equal, that is, for zero span.
        /// </summary>
        protected static ArrayList m_FftRFResiRespFreqInBand0;
        protected static ArrayList m_FftRFResiRespFreqInBand1;
        protected static ArrayList m_FftRFResiRespFreqInBand2;
        protected static ArrayList m_FftRFResiRespFreqInBand3;
        protected static ArrayList m_FftRFResiRespFreqInBand4;
        protected static ArrayList m_FftRFResiRespFreqInBand5;
        protected static ArrayList m_FftRFResiRespFreqInBand6;
        protected static ArrayList m_FftRFResiRespFreqInBand7;
        protected static ArrayList m_FftRFResiRespFreqInBand8;

        /// <summary>
        /// Source of the resolution bandwidth used in CalculateAdditionalBreakForMoving2ndLO; while
        /// it is null, 1 MHz is assumed.
        /// </summary>
        protected SAAifSignalRoute m_AifSignalRoute = null;
        /// <summary>
        /// Bus controller found in Bind. While it is null, SRQ is not hooked, IsProgramable is
        /// false, and waits fall back to SystemTimer.Tarry or Thread.Sleep.
        /// </summary>
        protected ILBControl m_BusCtrl  = null;

        /// <summary>
        /// Fractional-N part looked up in Bind. Every use in this class checks it for null first.
        /// </summary>
        protected IFracN m_FracN = null;

        /// <summary>
        /// Receives this LO's capabilities in Init when it was found in Bind.
        /// </summary>
        protected HWCapabilitiesContainer m_hwCapability = null;

        /// <summary>
        /// The delegate added to SRQnInterrupt is kept so Shutdown can remove the same instance.
        /// </summary>
        protected System.EventHandler m_EventHandler = null;
        /// <summary>
        /// Copy of the enable mask last written through LOInterruptEnableMask. The getter returns
        /// this copy rather than reading hardware, and StatusInterrupt does nothing while it is
        /// zero.
        /// </summary>
        protected ushort m_SRQnMask;
        protected static VCOLiteBaseSynthesizer sm_DataTableEventsConnecter = null;

        /// <summary>
        /// Band-break tables per IF. BindDataTables binds the narrow or wide one to m_bandBreakDict
        /// by comparing m_CurrentIFreq, or binds the LO table when SpecifyLOFreqs is true.
        /// </summary>
        protected static Dictionary<int,BandBreakInfo> sm_NarrowBandBreaksDict = null;
        protected static Dictionary<int,BandBreakInfo> sm_WideBandBreaksDict = null;
        protected static Dictionary<int, BandBreakInfo> sm_LOBandBreaksDict = null;
        /// <summary>
        /// Synthesizer factor tables, filled row by row by SynthFactorsRowChangedForNoLONulling.
        /// The LOFreq table is bound instead when SpecifyLOFreqs is true.
        /// </summary>
        protected static InternalTableContainer sm_SynthFactorsDict = null;
        protected static InternalTableContainer sm_SynthFactorsLOFreqDict = null;
        /// <summary>
        /// Attenuator switch rows keyed by row number as a string. TGAttenuatorBreaksRowChanged
        /// fills it, and CalculateCapabilityForTG reads it through m_internalTgAttenuatorBreakHt.
        /// </summary>
        protected static Hashtable sm_InternalTGAttenuatorBreaksHt = null;

        #endregion

        #region Constructors

        /// <summary>
        /// Static tables are shared by every instance and created only once; later instances reuse
        /// them.
        /// </summary>
        public VCOLiteBaseSynthesizer()
        {
            if (sm_NarrowBandBreaksDict == null)
            {
                sm_NarrowBandBreaksDict = new Dictionary<int, BandBreakInfo>();
            }
            if (sm_WideBandBreaksDict == null)
            {
                sm_WideBandBreaksDict = new Dictionary<int, BandBreakInfo>();
            }
            if (sm_LOBandBreaksDict == null)
            {
                sm_LOBandBreaksDict = new Dictionary<int, BandBreakInfo>();
            }
            if (sm_SynthFactorsDict == null)
            {
                sm_SynthFactorsDict = new InternalTableContainer();
            }
            if (sm_SynthFactorsLOFreqDict == null)
            {
                sm_SynthFactorsLOFreqDict = new InternalTableContainer();
            }

            m_StatusReporter = StatusReporter.Instance;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Reads the FPGA revision from its latch and returns 0 when the latch is not bound. A
        /// PredictSettings instance is such a case, because Bind returns before binding hardware.
        /// </summary>
        public override ushort ControlCodeVersion
        {
            get
            {
                ushort codeRev = 0;
               
                if (SynthesizerFpgaCodeRev.Bound)
                {
                    SynthesizerFpgaCodeRev.Get(ref codeRev);
                }
                return codeRev;
            }
        }


       
        /// <summary>
        /// Returns the power detector reading as a voltage, not as a power value.
        /// </summary>
        [AnalogDebugTestpoint("LOPower")]
        public virtual double LOPower
        {
            get
            {
                int adcData = 0;
               
                // Reads raw ADC counts; unlike LOTemperature there is no null check on the latch.
                LoPowerDetectLatch.Get(ref adcData);
                double volts = adcData;
                // 12-bit ADC scaled to the 5 V reference; for example 2048 counts is 2.5 V.
                volts = volts * VCOLiteBaseSynthesizer.ADCRefVoltage / (double)VCOLiteBaseSynthesizer.ADCValues.ADCCountRange;
              
                return volts;
            }
        }



       
        /// <summary>
        /// Tune voltage of the first LO, converted from ADC counts in the same way as LOPower.
        /// </summary>
        [AnalogDebugTestpoint("FirstLOTuneVoltage")]
        public virtual double FirstLOTuneVoltage
        {
            get
            {
                int adcData = 0;
                LoTuneVoltLatch.Get(ref adcData);
                
                double volts = adcData;
                // For example, 4095 counts gives about 4.9988 V, so full scale stays just below 5
                // V.
                volts = volts * VCOLiteBaseSynthesizer.ADCRefVoltage / (double)VCOLiteBaseSynthesizer.ADCValues.ADCCountRange;
                return volts;
            }
        }

       
        /// <summary>
        /// Temperature in degrees, derived from the sensor ADC reading.
        /// </summary>
        [AnalogDebugTestpoint("LOTemperature")]
        public double LOTemperature
        {
            get
            {
                int adcData = 0;
                double volts, temp;

                // A null sensor latch yields 0 degrees instead of a read.
                if (TempSensorLatch != null)
                {
                    TempSensorLatch.Get(ref adcData);

                    volts = adcData;
                    volts = volts * VCOLiteBaseSynthesizer.ADCRefVoltage / (double)VCOLiteBaseSynthesizer.ADCValues.ADCCountRange;
                    // Scaled at 100 degrees per volt; for example 0.25 V gives 25.
                    temp = volts * 100.0;
                }
                else
                    temp = 0;
                return temp;
            }
        }


        /// <summary>
        /// Non-zero when the board is asserting a service request; StatusInterrupt acts only in
        /// that case.
        /// </summary>
        protected ushort SRQStatus
        {
            get
            {
                ushort status = 0;
                SRQ_StatusLatch.Get(ref status);
                return status;
            }
        }
        /// <summary>
        /// Pending interrupt sources, one bit each, laid out as in LOInterrupts.
        /// </summary>
        protected ushort LOInterruptRegister
        {
            get
            {
                ushort interrupts = 0;
                InterruptsStatusLatch.Get(ref interrupts);
                return interrupts;
            }
        }
        /// <summary>
        /// Write-only. A non-zero value names the sources to clear, and zero has the special
        /// meaning handled below.
        /// </summary>
        protected ushort LOInterruptClear
        {
            set
            {
                // The SRQEnable bit is never written to the clear latch; it is stripped before
                // anything else.
                value &= unchecked(LOInterrupts.SRQEnable ^ 0xFFFF);

                // Zero means "clear whatever is pending": the live interrupt register is read and
                // every pending source except SRQEnable is cleared. If nothing is pending, no
                // write happens.
                if (value == 0)
                {
                    value = (ushort)(LOInterruptRegister & unchecked(LOInterrupts.SRQEnable ^ 0xFFFF));

                    // Only the low byte can be cleared; 0xFE keeps bits 1 to 7 and drops SRQEnable
                    // and the high byte.
                    value &= (LOInterrupts.SRQEnable ^ 0xFF);

                    if (value != 0)
                        InterruptsClearLatch.Set(value, false);
                }
                else
                {
                    // A non-zero value clears exactly the named sources, limited to bits 1 to 7.
                    value &= (LOInterrupts.SRQEnable ^ 0xFF);
                    // The write happens even when masking leaves nothing. For example, 0x0100
                    // keeps no bit in the low byte, so 0 is written.
                    InterruptsClearLatch.Set(value, false);
                }
            }
        }
        /// <summary>
        /// Enables interrupt sources. The getter returns the cached mask; the setter drives SRQ and
        /// the three per-source enable latches.
        /// </summary>
        protected ushort LOInterruptEnableMask
        {
            get
            {
                return m_SRQnMask;
            }
            set
            {
                // SRQ is disabled first so no request fires while the individual enables are being
                // rewritten.
                SRQ_EnableLatch.Set((ushort)0, false);
                // 0xFE is SRQEnable ^ 0xFF, so this removes the SRQ bit and the high byte;
                // MaskRefIntBits below has the same value.
                value &= (LOInterrupts.SRQEnable ^ 0xFF);

                // The stored mask never holds SRQEnable or the high byte; for example 0x0A (lock
                // error and fail-to-lock) is stored as 0x0A.
                ushort interrupts = unchecked((ushort)(value & LOInterrupts.MaskRefIntBits));  // Always include SRQ Controlinterrupt source as true
                m_SRQnMask = interrupts;

                // Any enabled source turns SRQ back on; a zero mask leaves SRQ off, so
                // StatusInterrupt ignores later requests.
                if (interrupts != 0)
                    interrupts |= LOInterrupts.SRQEnable;

                // SRQ ends up on exactly when the stored mask is non-zero. For example, 0 keeps it
                // off and 0x40 turns it on.
                if ((interrupts & LOInterrupts.SRQEnable) != 0)
                    SRQ_EnableLatch.Set((ushort)1, false);
                else
                    SRQ_EnableLatch.Set((ushort)0, false);

               
                // Only three sources have enable latches here. A mask of 0x80 is stored and turns
                // SRQ on, but it writes 0 to all three per-source enables.
                if ((interrupts & LOInterrupts.LockErrorTrue) != 0)
                    LockError_EnableLatch.Set((ushort)1, false);
                else
                    LockError_EnableLatch.Set((ushort)0, false);

                if ((interrupts & LOInterrupts.FailToLockErrorTrue) != 0)
                    FailToLockError_EnableLatch.Set((ushort)1, false);
                else
                    FailToLockError_EnableLatch.Set((ushort)0, false);

                if ((interrupts & LOInterrupts.RelockTrue) != 0)
                    Relock_EnableLatch.Set((ushort)1, false);
                else
                    Relock_EnableLatch.Set((ushort)0, false);
               
            }
        }

        /// <summary>
        /// Half-width, 600 kHz, by which a zero span is widened on each side in
        /// CalculateAdditionalBreakForMoving2ndLO. Derived classes may override it.
        /// </summary>
        protected virtual double SegmentEdgeAdjustment
        {
            get { return 600000.0; }      // Add or subtract this constant value from the range specified when calculating LO_Spur points to avoid removing IF range.
        }

        /// <summary>
        /// False here, so PostPreviewFullSweep sets dither reset only where the LO harmonic
        /// changes. An override returning true sets it on every LO segment after the first.
        /// </summary>
        protected virtual bool EnableDitherReset
        {
            get { return false; }
        }

        /// <summary>
        /// When true, Init writes VcoBandCtrlLatch and the synth-factor row handler copies the VCO
        /// band from the cal file. This class returns false.
        /// </summary>
        protected virtual bool SaveBandBreakAndVCOBandInSegment
        {
            get { return false; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Binds all latches and hooks the SRQ interrupt. A name containing "PredictSettings" binds
        /// only the tables and never touches hardware.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // Cleared before the tables are bound. BindDataTables chooses the LO-frequency tables
            // only when this is true.
            SpecifyLOFreqs = false;            

            // Tables are bound even for prediction instances, which stop just below.
            BindTables();

            // Only hook up to hardware during real program execution.
            // Do not hook up if we are predicting settings in PredictSettings, etc. (PredictSettings)
            if (this.Name.IndexOf("PredictSettings") >= 0)
            {
                return;
            }

            VCOLiteBaseSynthesizer.thisLO = this;

            // Setup LO Board Hardware
            SafeStateLatch.Bind(hwMgr);
            InterruptsStatusLatch.Bind(hwMgr);
            SRQ_StatusLatch.Bind(hwMgr);
            InterruptsEnableLatch.Bind(hwMgr);
            SRQ_EnableLatch.Bind(hwMgr);
            LockError_EnableLatch.Bind(hwMgr);

            FailToLockError_EnableLatch.Bind(hwMgr);
            Relock_EnableLatch.Bind(hwMgr);
            InterruptsClearLatch.Bind(hwMgr);
            StatusLatch.Bind(hwMgr);
            StatusMLCycleSlipLatch.Bind(hwMgr);
            StatusDCM50MPSErrorLatch.Bind(hwMgr);
            StatusDCM10MX5ErrorLatch.Bind(hwMgr);
            StatusUnlockTimerLatch.Bind(hwMgr);
            LoPowerDetectLatch.Bind(hwMgr);
            LoTuneVoltLatch.Bind(hwMgr);
            TempSensorLatch.Bind(hwMgr);
            StrobeLatch.Bind(hwMgr);
            StartCountLatch.Bind(hwMgr);
            ControlLatch.Bind(hwMgr);
            ControlSSM.Bind(hwMgr);
            ControlIntSwpEnableLatch.Bind(hwMgr);
            ControlIntSwpDCLatch.Bind(hwMgr);
            ControlLoadCountersLatch.Bind(hwMgr);
            ControlFastLockLatch.Bind(hwMgr);
            StepRateCountLatch.Bind(hwMgr);
            StepCountLatch.Bind(hwMgr);
            StepStrobeCountLatch.Bind(hwMgr);
            SegmentControlLatch.Bind(hwMgr);
            SweepDelayCounterLatch.Bind(hwMgr);
            LoadTimerCountLatch.Bind(hwMgr);
            CycleSlipTimerCountLatch.Bind(hwMgr);
            UnlockTimerLatch.Bind(hwMgr);
            AutoRefPhaseShift.Bind(hwMgr);
            AutoFNRefPhaseShift.Bind(hwMgr);
            FNRefPhaseShift.Bind(hwMgr);
            ReadFNRefPhaseShift.Bind(hwMgr);
            PostSweepDelayCounterLatch.Bind(hwMgr);
            StepCountMSBLatch.Bind(hwMgr);

            LoSwitchCtrlLatch.Bind(hwMgr); 
            LoVcoBandsFilterSwitchLatch.Bind(hwMgr);
            LoLoopGainControlLatch.Bind(hwMgr);
            LoSLW_SLN_LoopBWSelectLatch.Bind(hwMgr);
            LoJTAGioPort.Bind(hwMgr);
            SynthesizerFpgaCodeRev.Bind(hwMgr);

            // May be null; Init adds capabilities only when it is not.
            m_hwCapability = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;

            // The fractional-N hardware name is LOFracN_ followed by this synthesizer's Suffix.
            StringBuilder sb = new StringBuilder();
            sb.Append("LOFracN_");
            sb.Append(Suffix);

            // A direct cast. A missing entry gives null, but an object of another type throws
            // InvalidCastException.
            m_FracN = (IFracN)hwMgr.GetHardware(sb.ToString());

            // The as cast leaves null for anything that is not an ILBControl, and then the SRQ
            // hook below is skipped.
            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;

            if (m_BusCtrl != null)
            {
                m_EventHandler = new System.EventHandler(StatusInterrupt);
                m_BusCtrl.SRQnInterrupt += m_EventHandler;
            }
        }
        /// <summary>
        /// Starts with band locks cleared and unlock reporting suppressed, previews a single 52.5
        /// MHz segment, then puts the board into a reset state machine with interrupts off before
        /// enabling SRQ.
        /// </summary>
        public override void Init()
        {
            BandLock = -1; // force band table transition
            LOBandLock = -1;
            // Gate defaults that PreviewFullSweep copies into every LO segment.
            GateMethod = GateMethod.Trigger;
            GateType = GateType.Edge;
            // Set back to false only at the end of Init.
            SuppressUnlockReporting = true;
            // Create a full sweep segment table
            this.m_BandBreakArr = GetInitialBandBreakArrays();
            this.m_BandBreakArrForLOSpurAndRFResidResp = GetInitialBandBreakArrays();
            SweepSegmentInfo segments = new SweepSegmentInfo();

            // A single zero-span segment at 52.5 MHz gives PreviewFullSweep something to build.
            // The band locks were just cleared, so BandBreakIndex 0 below needs an internal factor
            // table with Index 0, or the preview throws.
            segments.StartFreq = 52.5e6;
            segments.StopFreq = segments.StartFreq;

            segments.RequestedStartFreq = segments.StartFreq;
            segments.RequestedStopFreq = segments.StopFreq;
            // Reset before the preview, so GetSecondLOFreq receives RemoveNull.
            m_moving2ndLOSelect = Moving2ndLOSelectEnum.RemoveNull;

            segments.SweepTime = 0.001;
            segments.NBuckets = 1001;
            segments.RequestedNBuckets = 1001;
            segments.Index = 0;
            segments.SegmentCount = 10;
            segments.LOMode = LOMode.Fundamental;
            segments.MixFreqBandRoute = MixFreqBandRouteSelectEnum.RFBand0;
            segments.BandBreakIndex = 0;
            List<SweepSegmentInfo> segmentList = new List<SweepSegmentInfo>();
            segmentList.Add(segments);
            // Repeated just before the preview, so the segment uses m_CurrentIFreq as its IF
            // rather than 0.
            SpecifyLOFreqs = false;
            // Runs before the PredictSettings check, so prediction instances also hold this
            // one-segment table.
            PreviewFullSweep(segmentList);
            m_SegmentsInfo = segmentList.ToArray();

            if (this.Name.IndexOf("PredictSettings") >= 0)
            {
                return;
            }

            // Derived classes fill the spur and residual lists, but only for hardware instances.
            this.InitializeFreqInLOSpurAndRFResidualResponse();

            // The order is: SafeStateLatch written 0; all interrupt enables off, which also writes
            // SRQ enable 0 and leaves m_SRQnMask at 0; pending interrupts cleared; then SRQ enable
            // set directly. Because m_SRQnMask stays 0, StatusInterrupt ignores requests until
            // EnableSSM sets a mask.
            SafeStateLatch.Set((byte)0, false);
            LOInterruptEnableMask = 0;
            LOInterruptClear = 0;
            SRQ_EnableLatch.Set((ushort)1, false);

            // Set up initial ssm and etc.			
            LOControl LOControlLatchValue = new LOControl();
            // With these settings LatchValue is 0x21. Bit 0 holds the state machine in reset and
            // bit 5 resets the counters, while INT_SWP stays under state-machine control.
            LOControlLatchValue.SSMMode = (byte)LOGeneralControlValues.SSM_Reset;
            LOControlLatchValue.INT_SWP_DC_Value = (byte)LOGeneralControlValues.INT_SWP_SSM;
            LOControlLatchValue.PrestoReset = (byte)LOGeneralControlValues.Presto_Reset;
            ControlLatch.Set(LOControlLatchValue.LatchValue, false);

            // Enable the save of vco band in segment
            if (SaveBandBreakAndVCOBandInSegment)
            {
                this.VcoBandCtrlLatch.Set(1, false);
            }

            UnlockTimerLatch.Set((uint)LOGeneralControlValues.UnlockTimerCountInit, false);

            AutoFNRefPhaseShift.Set(0, false);
            FNRefPhaseShift.Set(18, false);

            // A fresh SegmentControl has only SetSampHold set, so 0x20 is written.
            SegmentControl segmentControlLatchValue = new SegmentControl();
            SegmentControlLatch.Set(segmentControlLatchValue.LatchValue, false);
            // The derived class sets the loop latches here, between segment control and the
            // counter loads.
            InitializeLoopLatches();

            // The cycle-slip timer gets its fixed start count, and the delay and load counters
            // start at zero.
            CycleSlipTimerCountLatch.Set((uint)LOGeneralControlValues.CycleSlipTimerCountInit, false);
            PostSweepDelayCounterLatch.Set((uint)0, false);
            SweepDelayCounterLatch.Set((uint)0, false);
            LoadTimerCountLatch.Set((uint)0, false);

            // Strobe 0x04 is written last, after every value above has been set.
            StrobeLatch.Set(StrobeValues.Strobe_SCL_SCD_Latch, false);

            if (m_hwCapability != null)
            {
                m_hwCapability.AddLOCapabilities(Name, LOCapabilityContainer);
            }

            if (m_FracN != null)
            {
                // The fractional-N starts at InitialStartFreq (4 GHz) with the derived reference
                // frequency.
                m_FracN.InitForRole(FracNrole.SynthesizerLO, InitialStartFreq, InitialReferenceFrequency);
            }

            SuppressUnlockReporting = false;
        }

        public override void Shutdown()
        {
            // Tables are released before the PredictSettings check, so prediction instances
            // release them too.
            UnbindTables();
            if (this.Name.IndexOf("PredictSettings") >= 0)
                return;

            // SRQ is turned off before the handler is removed.
            SRQ_EnableLatch.Set((ushort)0, false);

            if (m_BusCtrl != null && m_EventHandler != null)
            {
                m_BusCtrl.SRQnInterrupt -= m_EventHandler;
            }

            // Cleared so that a second Shutdown skips the removal.
            m_EventHandler = null;

            base.Shutdown();
        }

        /// <summary>
        /// Splits a requested sweep into one segment per band between capability breaks, then
        /// previews, adds transitions, programs the board and starts the state machine.
        /// </summary>
        public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, int nBuckets)
        {
            double startF0 = startFrequency;
            double stopF0 = stopFrequency;
            // The span may be zero, and several steps below branch on that.
            double spanF0 = stopF0 - startF0;

            double freqStepsize;
            if (nBuckets > 1)
            {
                // Bucket spacing; for example 1 GHz over 1001 buckets is 1 MHz per step.
                freqStepsize = spanF0 / (nBuckets - 1);
            }
            else
            {
                // With one bucket the step is the whole span, which is 0 for a zero span. A zero
                // step later makes the segment keep the requested bucket count.
                freqStepsize = spanF0;
            }

            // The capability list is freshly computed here, so moving its break frequencies below
            // changes only this sweep's segmentation.
            IList<CapabilityItem> LOCapabilityContainer = CalculateCapability(LOMode.Fundamental, new PreampSetting(PreAmpMode.Off));

            double totalSpanF0 = stopF0 - startF0;
            // Sweep rate used to give each segment its share of the time. For example, 1 GHz in
            // 0.1 s is 10 GHz/s, so a 250 MHz segment gets 25 ms. The rate is 0 for a zero span,
            // which the time step below handles separately.
            double FreqPerSec = totalSpanF0 / sweepTime;
            double stopFrequencyExt;
            double startFrequencyExt;

            if (nBuckets > 1)
            {
                // The sweep is widened by half a bucket at each end so the first and last buckets
                // are centred on the requested start and stop.
                stopFrequencyExt = stopF0 + (freqStepsize / 2);
                startFrequencyExt = startF0 - (freqStepsize / 2);
            }
            else
            {
                stopFrequencyExt = stopF0;
                startFrequencyExt = startF0;
            }

            List<SweepSegmentInfo> segments = new List<SweepSegmentInfo>();

            // Becomes true at the first band that can hold the start and then stays true, so each
            // later band up to the stop also yields a segment.
            bool foundRightSegment = false;
            bool breakLoop = false;
            // Stop of the previous segment, which becomes the next segment's start so that
            // segments join.
            double prevStop = 0.0;
            double requestedStart = startF0;
            // Buckets used by the non-final segments; the last segment's count is never added.
            int bucketCount = 0;
            // Numbers the produced segments 0, 1, 2 and so on, independently of the band index i.
            int newIndex = 0;

            // Count - 1 because each pass reads break i and break i + 1 as the band edges.
            for (int i = 0; !breakLoop && i < LOCapabilityContainer.Count - 1; i++)
            {
                // Each pass treats break i and break i + 1 as the lower and upper edges of one
                // band.
                double dataAcqSegmentStart = LOCapabilityContainer[i].Frequency;
                double dataAcqSegmentNextStart = LOCapabilityContainer[i + 1].Frequency;

                // The first band used is the one whose upper break lies above the start frequency.
                // A zero span sitting exactly on a break also qualifies, and the last band is the
                // fallback.
                if (!foundRightSegment &&
                    ((startF0 < dataAcqSegmentNextStart)
                    ||
                    ((startF0 == dataAcqSegmentNextStart)
                        && (stopF0 == dataAcqSegmentNextStart)
                    )
                    ||
                    ((i == LOCapabilityContainer.Count - 2)
                    )))
                {
                    foundRightSegment = true;
                }

                if (foundRightSegment)
                {
                    SweepSegmentInfo segment = new SweepSegmentInfo();

                    // Only the first segment starts at the half-bucket-extended start.
                    if (newIndex == 0)
                        segment.StartFreq = startFrequencyExt;
                    else
                        segment.StartFreq = prevStop;
                    if (startFrequencyExt < dataAcqSegmentStart)
                    {
                        // don't allow segment that crosses over a band break.
                        LOCapabilityContainer[i].Frequency = segment.StartFreq;
                    }

                    // The stop falls in this band, so this is the last segment; its buckets are
                    // rounded up so the whole remaining span is covered.
                    if (stopF0 <= dataAcqSegmentNextStart)
                    {
                        breakLoop = true;
                        // The last segment ends at the half-bucket-extended stop.
                        segment.StopFreq = stopFrequencyExt;
                        double segmentSpan = segment.StopFreq - segment.StartFreq;
                        // there is no way we can match boundaries with nBucketes > 1, so calculate NBuckets to cover segment
                        if (freqStepsize != 0)
                        {
                            // For example, 3.2 MHz left at 1 MHz steps gives 4 buckets.
                            segment.NBuckets = (int)Math.Ceiling(segmentSpan / freqStepsize);
                        }
                        else
                        {
                            // A zero step (zero span) keeps the requested bucket count for this
                            // one segment.
                            segment.NBuckets = nBuckets;
                        }
                        // The half-bucket extension can pass the break; the break is moved up so
                        // the segment still lies inside one band.
                        if (segment.StopFreq > dataAcqSegmentNextStart)
                        {
                            LOCapabilityContainer[i + 1].Frequency = segment.StopFreq;
                        }
                    }
                    else
                    {
                        double currentSegmentSpan = dataAcqSegmentNextStart - segment.StartFreq;
                        // The requested count stands in when the step is zero.
                        int segmentBuckets = nBuckets;
                        if (freqStepsize != 0)
                        {
                            // The buckets are rounded down so the segment ends at or before the
                            // band break; for example a 2.7 MHz span at 1 MHz steps gives 2
                            // buckets.
                            segmentBuckets = (int)Math.Floor(currentSegmentSpan / freqStepsize);
                        }
                        // if we have used all the buckets (or more));
                        if (nBuckets == (bucketCount + segmentBuckets))
                            breakLoop = true;

                        // Always leave room for four buckets in next segment
                        if (((nBuckets - bucketCount - segmentBuckets) < 4)
                            && breakLoop == false)

                        {
                            // For example, with 1001 buckets, none used yet and 999 fitting below
                            // the break, only 2 would remain, so this segment drops 2 to 997 and
                            // leaves 4. A negative remainder drops more: if 1005 fit, 4 - (-4) = 8
                            // are removed, giving 997 again.
                            segmentBuckets -= 4 - (nBuckets - bucketCount - segmentBuckets);
                        }
                        else if (segmentBuckets < 4 && breakLoop == false)
                        {
                            // A segment is never shorter than four buckets unless it uses up all
                            // remaining buckets.
                            segmentBuckets = 4;
                        }
                        bucketCount += segmentBuckets;
                        segment.NBuckets = segmentBuckets;
                        // The stop is snapped to the bucket grid rather than to the band break.
                        segment.StopFreq = segment.StartFreq + segmentBuckets * freqStepsize;
                        // The next band's start is moved to this segment's exact stop so
                        // consecutive segments join without a gap.
                        LOCapabilityContainer[i + 1].Frequency = segment.StopFreq;
                    }
                    prevStop = segment.StopFreq;
                    double fsegment = segment.StopFreq - segment.StartFreq;

                    // A zero span gives each segment the whole sweep time; otherwise each segment
                    // gets its width divided by the rate.
                    if (spanF0 == 0)
                        segment.SweepTime = sweepTime;
                    else
                        segment.SweepTime = fsegment / FreqPerSec;
                    segment.Index = newIndex++;
                    // This is the number of capability breaks, not the number of segments
                    // produced.
                    segment.SegmentCount = LOCapabilityContainer.Count;
                    // The capability index i, which PreviewFullSweep matches against the internal
                    // table Index.
                    segment.BandBreakIndex = i;

                    // The requested frequencies are set to the adjusted ones, including the
                    // half-bucket extension.
                    segment.RequestedStartFreq = segment.StartFreq;
                    segment.RequestedStopFreq = segment.StopFreq;

                    segments.Add(segment);
                }
            }

            // The same pipeline as Tune: preview, add transitions, program, then start the state
            // machine.
            PreviewFullSweep(segments);
            SweepSegmentInfo[] segmentArray = new SweepSegmentInfo[1];
            segmentArray = segments.ToArray();

            PostPreviewFullSweep(segmentArray);

            InitializeFullSweep(segmentArray);
            // InitNewSweep receives only the first segment.
            InitNewSweep(segmentArray[0]);
            EnableSSM();
        }

        /// <summary>
        /// Applies every LO segment and programs the controller with the state machine held in
        /// reset, then starts the counter and waits for it to settle. Retries up to three times, or
        /// once when unlock reporting is suppressed.
        /// </summary>
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            bool success = false;
            Exception lastError = null;
            int Trycount = 0;
            int MaxTrys;

            ArrayList loList = new ArrayList();

            // Stored before any try, so it holds these segments even when programming fails.
            m_SegmentsInfo = segments;

            // With unlock reporting suppressed a single try is made; otherwise up to three tries
            // are made.
            if (SuppressUnlockReporting)
                MaxTrys = 1;
            else
                MaxTrys = 3;

            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "VCOLiteBaseSynthesizer::InitializeFullSweep");
            while (!success && (Trycount < MaxTrys))
            {
                try
                {
                    // Each try begins by clearing any earlier unlock report.
                    ReportClearUnlock();

                    // Interrupts are disabled and cleared so reprogramming does not raise unlock
                    // reports.
                    LOInterruptEnableMask = 0;   // don't wait for signal to finish
                    LOInterruptClear = 0;        // stop waiting for signal.

                    // Program them all into the board
                    loList.Clear();

                    // Every LO segment of every sweep segment is applied again and collected in
                    // sweep order, including the inserted transitions and retraces.
                    for (int i = 0; i < segments.Count; i++)
                    {
                        SweepSegmentInfo segment = segments[i];
                        for (int j = 0; j < segment.LOSegments.Count; j++)
                        {
                            LODataAcqSegment loSegment = (LODataAcqSegment)segment.LOSegments[j];
                            loSegment.Apply();
                            loList.Add(loSegment);
                        }
                    }

                    LODataAcqSegment[] segmentArray = (LODataAcqSegment[])loList.ToArray(typeof(LODataAcqSegment));

                    // The state machine must be in reset while the segment RAM is written.
                    DisableSSM();
                    ProgramLOController(segmentArray);

                    // The table is rebuilt on each try from the segments just programmed, using
                    // the page size from PageSize.
                    m_LOSegments = new LOSegmentTable(segmentArray, segments, PageSize());

                    if (m_FracN != null)
                    {
                        // The fractional-N returns to segment 1 before the counter restarts.
                        m_FracN.SetSegment(1);
                    }

                    // The start count is set to 0 and then strobe 0x08 is written;
                    // ResetStartCounter uses the same sequence.
                    StartCountLatch.Set(0, false);
                    StrobeLatch.Set(StrobeValues.Strobe_Start_Counter, false);

                    if (m_BusCtrl != null)
                    {
                        // Waits the settling delay on the bus, then synchronises the bus before
                        // the try counts as a success.
                        m_BusCtrl.IoWait(InitFullSweepDelay);
                        m_BusCtrl.SyncIo();
                    }
                    else
                    {
                        SystemTimer.Tarry(InitFullSweepDelay);
                    }
                    success = true;
                }
                catch (Exception x)
                {
                    // Any exception counts as a failed try, and the last one is kept for the final
                    // throw.
                    Trycount++;
                    lastError = x;
                    System.Diagnostics.Debug.Write("Retry acquiring Lock");
                    System.Diagnostics.Debug.WriteLine(x.Message);
                }
            }
            // Only a try that succeeded built the table for this sweep, so only then is it loaded.
            if (success)
                m_LOSegments.SetLoadedPage();

            // With reporting suppressed no unlock is thrown while programming, so a failed try is
            // another error and is passed on.
            if (!success && (!SuppressUnlockReporting))
                throw new Exception("LO Unlock");
            // With reporting suppressed, the last failure's message is thrown again in a new plain
            // Exception.
            if (!success)
                throw new Exception(lastError.Message);
        }

        /// <summary>
        /// Plans the sweep's LO segments from the sweep segments (no settings prediction).
        /// </summary>
        public override void PreviewFullSweep(List<SweepSegmentInfo> segments)
        {
            PreviewFullSweep(segments, false);
        }

        /// <summary>
        /// Builds one LO data-acquisition segment per sweep segment (through CreateLOSegment) from
        /// the internal table entry of the segment's band-break index, or the locked band's entry
        /// when both BandLock and LOBandLock are set. The IF is 0 when LO frequencies are specified.
        /// The second LO for the segment comes from GetSecondLOFreq under the current moving
        /// second-LO selection. The synthesizer's gate, TG and preselector step settings are
        /// carried into each segment, which is then applied.
        /// </summary>
        public override void PreviewFullSweep(List<SweepSegmentInfo> segments, bool isPredictSettings)
        {
            // A cal-file row change sets m_newInternalTable, so the factor list is rebuilt before
            // it is searched.
            if (m_newInternalTable)
                UpdateInternalFactors(ref m_InternalFactorList);
            for (int s = 0; s < segments.Count; s++)
            {
                SweepSegmentInfo segment = segments[s];
                InternalTable currentBand = null;
                int realBandBreakIndex = segment.BandBreakIndex;
                // Both locks must be set, that is not -1, for the locked path; a lock on only one
                // of them is treated as unlocked.
                if ((this.LOBandLock != -1) && (this.BandLock != -1))
                {
                    FindBandInfoWhenBandLocked(ref currentBand, ref realBandBreakIndex);
                }
                else
                {
                    // Linear search for the table whose Index equals the segment's BandBreakIndex;
                    // the first match wins.
                    for (int i = 0; i < m_InternalFactorList.Count; i++)
                    {
                        if (m_InternalFactorList[i].Index == segment.BandBreakIndex)
                        {
                            currentBand = m_InternalFactorList[i];
                            break;
                        }
                    }
                }
                if (currentBand == null)
                    throw new Exception("VCOLiteBaseSynthesizer::PreviewFullSweep(); no internal factors for band break " + segment.BandBreakIndex);

                double ifFreq = SpecifyLOFreqs ? 0.0 : m_CurrentIFreq;
                segment.VariableSecondLOFreq = GetSecondLOFreq(segment.StartFreq, segment.StopFreq, m_moving2ndLOSelect, realBandBreakIndex);

                // CreateLOSegment is called without an LO frequency offset. The band fields that
                // follow are then set from currentBand.
                LODataAcqSegment loSegment = CreateLOSegment(segment, currentBand, ifFreq, false);
                loSegment.ConfigureLOBand = ConfigureLOBand.Manual;
                loSegment.LOBand = currentBand.LOBand;
                loSegment.LOBandIndex = currentBand.Index;
                loSegment.RFBand = currentBand.RFBand;
                loSegment.VCOBand = currentBand.VCOBand;
                loSegment.LOMultiplier = currentBand.LOMultiplier;
                loSegment.LOMultiplierHarmonic = currentBand.LOMultiplierHarmonic;
                loSegment.FirstLOMultiplier = currentBand.FirstLOMultiplier;
                loSegment.VDubbyaMultiplier = currentBand.VDubbyaMultiplier;
                // Only LOMode.SLW takes the SLW rate; every other mode, Fundamental included,
                // takes the SLN rate.
                loSegment.MaximumSweepRate = (segment.LOMode == LOMode.SLW) ? currentBand.MaxSweepRateSLW : currentBand.MaxSweepRateSLN;
                loSegment.GateMethod = this.GateMethod;
                loSegment.GateType = this.GateType;
                loSegment.GateLengthUISecs = segment.GateLengthSecs;
                loSegment.TGState = this.TGState;
                loSegment.RFPreselStepMode = this.RFPreselStepMode;
                loSegment.ResBw = segment.ResBw;
                loSegment.ZeroSpanStepSegment = segment.ZeroSpanStepSegment;
                if (loSegment.TGState || loSegment.RFPreselStepMode)
                {
                    // TG and preselector step modes trim half a bucket from each end.
                    double segWidth = (segment.StopFreq - segment.StartFreq);
                    // For example, 1.0 to 1.1 GHz with 101 buckets is 1 MHz per bucket, so
                    // acquisition runs from 1.0005 to 1.0995 GHz.
                    loSegment.DataAcqStart.Freq = segment.StartFreq + segWidth / (2 * (segment.NBuckets - 1));
                    loSegment.DataAcqStop.Freq = segment.StopFreq - segWidth / (2 * (segment.NBuckets - 1));
                    loSegment.ApplyDelayCompensation = false;
                }
                else
                {
                    loSegment.DataAcqStart.Freq = segment.StartFreq;
                    loSegment.DataAcqStop.Freq = segment.StopFreq;
                }
                // Acquisition time is the sweep time scaled by the acquired fraction of the width.
                // In the example above, 99 MHz acquired out of 100 MHz gets 99 percent of the
                // time.
                double dataAcqFreqRange = loSegment.DataAcqStop.Freq - loSegment.DataAcqStart.Freq;
                double fullFreqRange = segment.StopFreq - segment.StartFreq;
                if (fullFreqRange != 0)
                    loSegment.DataAcqSweepTime = (segment.SweepTime * (dataAcqFreqRange) / fullFreqRange);
                else
                    loSegment.DataAcqSweepTime = segment.SweepTime;
                // The mixing sign is derived from the harmonics and RF band the segment now holds.
                loSegment.PosNegMixing = DeterminePositiveOrNegativeMixing(loSegment.LOHarmonic, loSegment.LOMultiplierHarmonic, loSegment.RFBand);
                loSegment.Apply(isPredictSettings);

                // Earlier LO segments are dropped, so previewing the same list twice does not make
                // them accumulate.
                segment.LOSegments.Clear();
                segment.LOSegments.Add(loSegment);
            }
        }

        /// <summary>
        /// The VCO lite synthesizers program the LO controller in InitializeFullSweep, not by pages.
        /// </summary>
        protected override void ProgramSegmentPage()
        {
        }

        /// <summary>
        /// Inserts transition segments between normal segments, an optional retrace back to the
        /// first segment, and an optional warm-up segment, then sets dither reset and re-applies
        /// all LO segments. Step sweeps and a first segment with tracking-generator state are left
        /// alone.
        /// </summary>
        public override void PostPreviewFullSweep(IList<SweepSegmentInfo> segments)
        {
            LODataAcqSegment firstLoSegment = null;
            LODataAcqSegment lastLoSegment = null;

            SweepSegmentInfo lastSegment = null;
            // Step sweeps and empty lists are left unchanged.
            if (segments.Count > 0 && !segments[0].StepSweep)
            {
                // Requires PreviewFullSweep to have filled LOSegments for the first sweep segment.
                firstLoSegment = (LODataAcqSegment)segments[0].LOSegments[0];
                if (firstLoSegment.TGState)
                {
                    return;
                }

                ArrayList segmentList = new ArrayList();
                foreach (SweepSegmentInfo segment in segments)
                {
                    // After the loop this holds the last sweep segment, where the retrace is
                    // appended.
                    lastSegment = segment;
                    ArrayList newList = new ArrayList();
                    for (int i = 0; i < segment.LOSegments.Count; i++)
                    {
                        LODataAcqSegment loSegment = (LODataAcqSegment)segment.LOSegments[i];
                        if (segment == segments[0] && 0 == i)
                            firstLoSegment = loSegment;

                        // Only data-acquisition segments start a transition, so transitions
                        // inserted on earlier passes are skipped.
                        if (SegmentType.DataAcq != loSegment.SegmentType)
                            continue;

                        LODataAcqSegment nextLoSegment;
                        // The next segment is the following LO segment in this list or, at the end
                        // of the list, the first LO segment of the next sweep segment. The very
                        // last one is only recorded and gets no transition.
                        if (segment.LOSegments.Count - 1 == i)
                        {
                            if (segment == segments[segments.Count - 1])
                            {
                                lastLoSegment = loSegment;
                                continue;
                            }
                            else
                            {
                                SweepSegmentInfo nextSegment = segments[segments.IndexOf(segment) + 1];
                                nextLoSegment = (LODataAcqSegment)nextSegment.LOSegments[0];
                            }
                        }
                        else
                        {
                            nextLoSegment = (LODataAcqSegment)segment.LOSegments[i + 1];
                        }
                        // Tracks the latest destination. After the loop it is the sweep's last LO
                        // segment, which the retrace starts from.
                        lastLoSegment = nextLoSegment;

                        // On sweep transitions, we first move to the LO harmonic of the first segment, then change the LO frequency.
                        LODataAcqSegment[] retSegment = CalcTransitionSegments(loSegment, nextLoSegment);

                        // The legs are kept only when the first entry is not null; later null
                        // entries are skipped one by one.
                        if (retSegment[0] != null)
                        {
                            for (int j = 0; j < retSegment.Length; ++j)
                            {
                                if (null != retSegment[j])
                                {
                                    LODataAcqSegment transitionLOSegment = retSegment[j];
                                    // IFSettlingDelay is in seconds and PostSweepDelay counts 100
                                    // ns ticks; for example 1 ms becomes 10000.
                                    transitionLOSegment.PostSweepDelay = (uint)(segment.IFSettlingDelay / 1e-7);

                                    // Make sure the last segment of a low band point is wide enough to make the VCO and LOG AMP settle.
                                    if (!loSegment.HwAccListSweep)
                                    {
                                        // Adds 1 ms (10000 ticks of 100 ns) when the segment is
                                        // not part of a hardware list sweep.
                                        transitionLOSegment.PostSweepDelay += 10000;
                                    }

                                    // The index is advanced so each new transition goes after the
                                    // one before and the loop does not revisit it.
                                    segment.LOSegments.Insert(i = i + 1, transitionLOSegment);
                                }

                            }
                        }
                    }
                }

                // Add a retrace segment to speed up the transition to the center of the first segment.
                if (!firstLoSegment.HwAccListSweep
                    && firstLoSegment.SegmentType == SegmentType.DataAcq
                    && firstLoSegment.SweepMode == LOSweepMode.Swept
                    && firstLoSegment.GateMethod != PelraRel.Physics.GateMethod.Untriggered)
                {
                    // Retrace legs run from the last LO segment back to the first. They are added
                    // after the last entry of the last sweep segment, each after the one before.
                    // This happens only when the first segment is a swept, triggered
                    // data-acquisition segment outside a hardware list sweep.
                    LODataAcqSegment[] retraceLoSegments = CalcRetraceSegments(lastLoSegment, firstLoSegment);
                    int index = lastSegment.LOSegments.Count - 1;
                    for (int i = 0; i < retraceLoSegments.Length; i++)
                    {
                        LODataAcqSegment Retrace = retraceLoSegments[i];
                        // Load time is multiplied by 8 for the retrace.
                        Retrace.LoadTimer *= 8;
                        lastSegment.LOSegments.Insert(index + 1, Retrace);
                        ++index;
                    }
                }

                // A warm-up copy of the first segment is added for hardware list sweeps, or for
                // zero span while sweep accuracy mode is on.
                if (firstLoSegment.HwAccListSweep || (SweepAccuracyMode && firstLoSegment.SweepMode == LOSweepMode.ZeroSpan))
                {
                    // Cloned, so that changing its start does not alter the first segment.
                    LODataAcqSegment transitionLOSegment = (LODataAcqSegment)firstLoSegment.Clone();

                    double first_LOFreq = transitionLOSegment.Start.Freq;

                    // The warm-up copy starts on the fractional-N step above the first LO
                    // frequency, or on the step below in a list sweep if rounding up did not move
                    // it, so the real first segment still needs a retune.
                    transitionLOSegment.Start.NFCeiling();

                    if (firstLoSegment.HwAccListSweep && transitionLOSegment.Start.Freq == first_LOFreq)
                    {
                        transitionLOSegment.Start.NFFloor();
                    }

                    // Made into a fast transition (500 GHz/s, LO-ready off) before it is applied;
                    // its load timer is multiplied by 8 after the Apply.
                    this.SetupInitialTransitionSegment(ref transitionLOSegment);
                    transitionLOSegment.Apply();
                    transitionLOSegment.LoadTimer *= 8;
                    // The warm-up is inserted at index 0 of the first sweep segment's list.
                    segments[0].LOSegments.Insert(0, transitionLOSegment);
                }

                // Flattened in sweep order, now including transitions, retrace and warm-up.
                ArrayList loList = new ArrayList();
                for (int i = 0; i < segments.Count; ++i)
                {
                    SweepSegmentInfo loSweepsegment = segments[i];
                    for (int j = 0; j < loSweepsegment.LOSegments.Count; j++)
                    {
                        LODataAcqSegment loSegment = (LODataAcqSegment)loSweepsegment.LOSegments[j];
                        loList.Add(loSegment);
                    }
                }

                LODataAcqSegment previousSegment = null;
                for (int i = 0; i < loList.Count; i++)
                {
                    LODataAcqSegment loSegment = (LODataAcqSegment)loList[i];
                    // The first entry keeps whatever DitherResetEnable it already had.
                    if (i > 0)
                    {
                        if (this.EnableDitherReset)
                        {
                            loSegment.DitherResetEnable = true;
                        }
                        else
                        {
                            // Unless dither reset is forced, it is set only where the LO harmonic
                            // changes between consecutive segments.
                            if (previousSegment.LOHarmonic != loSegment.LOHarmonic)
                                loSegment.DitherResetEnable = true;
                            else
                                loSegment.DitherResetEnable = false;
                        }
                    }
                    // Each segment is applied again after its dither flag has been set.
                    loSegment.Apply();
                    previousSegment = loSegment;
                }

                // Dump sweep parameters.
                if (PhysicsTrace.ConvertTraceLevelToInt(PhysicsTrace.TraceLevel) > (int)System.Diagnostics.TraceLevel.Warning)
                {
                    StringBuilder sb = new StringBuilder();
                    // Header of the comma-separated dump. Only data-acquisition segments are
                    // listed, so inserted segments do not appear.
                    System.Diagnostics.Debug.WriteLine("Start,Stop,SweepTime,LOHarmonic");
                    for (int i = 0; i < loList.Count; ++i)
                    {
                        LODataAcqSegment loSegment = (LODataAcqSegment)loList[i];
                        if (SegmentType.DataAcq != loSegment.SegmentType)
                            continue;

                        sb = new StringBuilder();
                        // Frequencies and sweep time are written in exponent notation.
                        sb.Append(string.Format("LO:{0:e}", loSegment.Start.LOFreq));
                        sb.Append(",");
                        sb.Append(string.Format("{0:e}", loSegment.Stop.LOFreq));
                        sb.Append(",");
                        sb.Append(string.Format("{0:e}", loSegment.SweepTime));
                        sb.Append(",");
                        sb.Append(loSegment.LOHarmonic);
                        System.Diagnostics.Debug.WriteLine(sb.ToString());
                    }
                }
            }
        }

        public override void EnableSSM()
        {
            // ControlSSM holds 0 once enabled, because SSM_Enabled is 0, so this acts only while
            // the state machine is in reset.
            if (this.ControlSSM.Value != 0)
            {
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Enable SSM");
                LOInterruptClear = 0;   // stop waiting for signal.
                // Enables lock error and fail-to-lock (mask 0x0A), which also turns SRQ back on
                // through the mask setter.
                LOInterruptEnableMask = VCOLiteBaseSynthesizer.LOInterrupts.LockErrorTrue | VCOLiteBaseSynthesizer.LOInterrupts.FailToLockErrorTrue;
                // The state machine is released only after interrupts are cleared and armed.
                ControlSSM.Set((ushort)VCOLiteBaseSynthesizer.LOGeneralControlValues.SSM_Enabled, false);

                if (m_BusCtrl != null)
                {
                    m_BusCtrl.SyncIo();
                }
                else
                {
                    // Without a bus controller, a fixed 10 ms sleep takes the place of the bus
                    // sync.
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        public override void DisableSSM()
        {
            // Skips the write when the state machine is already in reset.
            if (this.ControlSSM.Value != (int)VCOLiteBaseSynthesizer.LOGeneralControlValues.SSM_Reset)
            {
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Disable SSM");
                ControlSSM.Set((ushort)VCOLiteBaseSynthesizer.LOGeneralControlValues.SSM_Reset, false);

                if (m_BusCtrl != null)
                {
                    m_BusCtrl.SyncIo();
                }
                else
                {
                    System.Threading.Thread.Sleep(10);
                }
            }
        }

        /// <summary>
        /// Handles the bus SRQ line. Runs only while some source is enabled and no abort is
        /// pending, and only acts when the board reports a request with a source in bits 1 to 7.
        /// </summary>
        public virtual void StatusInterrupt(Object obj, System.EventArgs ev)
        {
            if (m_SRQnMask != 0)
            {
                // A pending abort leaves the interrupt unserviced, and nothing is cleared.
                if (!this.AbortPending())
                {
                    // Pending sources are read before the SRQ status is checked.
                    ushort interrupts = LOInterruptRegister;
                    if (SRQStatus != 0)
                    {
                        // Only bits 1 to 7 count, so a lone SRQEnable bit does nothing.
                        if ((interrupts & LOInterrupts.MaskRefIntBits) != 0)
                        {
                            // SRQ is held off while the interrupt is serviced; the mask setters
                            // below turn it back on when any source stays enabled.
                            this.SRQ_EnableLatch.Set((ushort)0, false);
                            // Pending sources are narrowed to the enabled ones using the cached
                            // mask. Lock error is checked first, then relock, then fail-to-lock,
                            // so one source is handled per call.
                            interrupts &= LOInterruptEnableMask;

                            // After an unlock the handler stops listening for lock errors and
                            // waits for relock, so one unlock is reported once rather than
                            // repeatedly.
                            if ((interrupts & LOInterrupts.LockErrorTrue) != 0)
                            {
                                ReportUnlock();
                                LOInterruptClear = LOInterrupts.LockErrorTrue;
                                // For example, mask 0x0A becomes 0x48: lock error off, relock on
                                // and fail-to-lock kept.
                                LOInterruptEnableMask = (ushort)((LOInterruptEnableMask & ~LOInterrupts.LockErrorTrue) | LOInterrupts.RelockTrue);
                            }
                            else if ((interrupts & LOInterrupts.RelockTrue) != 0)
                            {
                                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "Relock only");
                                ReportClearUnlock();
                                LOInterruptClear = LOInterrupts.RelockTrue;
                                // For example, mask 0x48 becomes 0x0A: relock off, and lock error
                                // and fail-to-lock on.
                                LOInterruptEnableMask = (ushort)((LOInterruptEnableMask & ~LOInterrupts.RelockTrue) | LOInterrupts.LockErrorTrue | LOInterrupts.FailToLockErrorTrue);
                            }
                            else if ((interrupts & LOInterrupts.FailToLockErrorTrue) != 0)
                            {
                                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "VCOLiteBaseSynthesizer: FailToLock interrupt");
                                ReportUnlock();
                                LOInterruptClear = LOInterrupts.FailToLockErrorTrue;
                                // For example, mask 0x0A becomes 0x42: fail-to-lock off and relock
                                // on.
                                LOInterruptEnableMask = (ushort)((LOInterruptEnableMask & ~LOInterrupts.FailToLockErrorTrue) | LOInterrupts.RelockTrue);
                            }
                            else
                            {
                                // In this fallback, 0xFFB5 keeps every bit except the three
                                // handled sources. If no enabled source is pending, the value is
                                // 0, which the clear setter treats as "clear every pending
                                // source". Masking the enables with 0x4A can leave 0, and then SRQ
                                // stays off.
                                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "VCOLiteBaseSynthesizer:: Unanticipated interrupt");
                                // We had some interrupt that we did not ask for. 
                                // Turn off triggering on the unanticipated interrupt if any.
                                LOInterruptClear = (ushort)(interrupts & 0xFFB5);
                                // 0x4A keeps only lock error, fail-to-lock and relock enabled;
                                // every other source is turned off.
                                LOInterruptEnableMask = (ushort)(LOInterruptEnableMask & 0x4A);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No calibration data is written or read by this class; both calls return at once.
        /// </summary>
        public override void WriteCalFile(int fileN, BasicCalFile file)
        {

        }
        public override void ReadCalFile(int fileN, BasicCalFile file)
        {

        }

        public override void Tune(double centerFrequency)
        {
            Tune(centerFrequency, LOMode.Fundamental);
        }

        /// <summary>
        /// Builds a zero-span, zero-time segment at the centre frequency and runs the same pipeline
        /// as SetupSweep.
        /// </summary>
        public override void Tune(double centerFrequency, LOMode loMode)
        {
            SweepSegmentInfo segment = new SweepSegmentInfo();
            segment.StartFreq = centerFrequency;
            segment.StopFreq = centerFrequency;
            segment.RequestedStartFreq = centerFrequency;
            segment.RequestedStopFreq = centerFrequency;
            segment.SweepTime = 0.0;
            segment.LOMode = loMode;

            // Throws if the centre frequency lies in no band.
            int i = 0;
            // Takes the first band whose inclusive range holds the centre, so a frequency on a
            // shared edge goes to the lower index. With no band breaks the loop is skipped and
            // index 0 is used.
            while (i < BandBreaks.Count)
            {
                BandBreakInfo bi = BandBreaks[i];

                if (bi.Start <= centerFrequency && bi.Stop >= centerFrequency)
                {
                    break;
                }

                if (++i == BandBreaks.Count)
                {
                    throw new Exception("VCOLiteBaseSynthesizer::Tune()");
                }
            }
            segment.BandBreakIndex = i;

            List<SweepSegmentInfo> segments = new List<SweepSegmentInfo>();
            segments.Add(segment);

            PreviewFullSweep(segments);
            SweepSegmentInfo[] segmentArray = new SweepSegmentInfo[1];
            segmentArray = segments.ToArray();

            PostPreviewFullSweep(segmentArray);

            InitializeFullSweep(segmentArray);
            InitNewSweep(segmentArray[0]);

            EnableSSM();
        }

        /// <summary>
        /// Resetting the start counter needs the state machine held in reset and the fractional-N
        /// returned to segment 1 first.
        /// </summary>
        public override void ResetStartCounter()
        {
            if (StartCounterNeedsReset)
            {
                DisableSSM();

                if (m_FracN != null)
                    m_FracN.SetSegment(1);

                // The same counter restart as in InitializeFullSweep; the state machine is left in
                // reset here.
                StartCountLatch.Set((ushort)0, false);
                StrobeLatch.Set(StrobeValues.Strobe_Start_Counter, false);

                if (m_BusCtrl != null)
                {
                    m_BusCtrl.SyncIo();
                }
            }
        }

        public override bool IsProgramable()
        {
            bool bResult = false;

            if (m_BusCtrl != null)
            {
                // Needs both a JTAG-capable bus and a bound JTAG port; without a bus controller
                // the answer is false.
                bResult = (m_BusCtrl.JTAGcapable() && this.LoJTAGioPort.Bound);
            }


            return bResult;
        }

        /// <summary>
        /// UpdateAssembly is used only with JTAG capable hardware where the FPGA which can be programed from the instrument.
        /// </summary>
        /// <param name="srcFile">Full path string to bit file that is the binary image for the FPGA code.</param>
        public override void UpdateAssembly(string srcFile)
        {

            if (IsProgramable())
            {
                m_BusCtrl.AssemblyUpdate(srcFile, this.LoJTAGioPort);
            }
            else
            {
                // Hardware that cannot be programmed here is handed to the base class.
                base.UpdateAssembly(srcFile);
            }
        }

        public override int GetBandBreakIndex(SweepSegmentInfo segment, int breakCount)
        {
            // The segment is ignored and the index passed in is returned unchanged.
            return breakCount;
        }

        /// <summary>
        /// State is kept in a static table, so all instances share one saved copy.
        /// </summary>
        public virtual void SaveSynthesizerState()
        {
            if (m_SynthesizerState == null)
                m_SynthesizerState = new Hashtable();

            // Cleared first because Hashtable.Add throws on an existing key.
            m_SynthesizerState.Clear();
            // Stores the reference to the segment list, not a copy of the segments.
            m_SynthesizerState.Add("SegmentsInfo", this.m_SegmentsInfo);
            m_SynthesizerState.Add("Moving2ndLOSelect", this.m_moving2ndLOSelect);
            m_SynthesizerState.Add("BandLock", this.BandLock);
            m_SynthesizerState.Add("LOBandLock", this.LOBandLock);
        }

        #endregion

        #region Internal Members

        #region Creation methods

        /// <summary>
        /// Splits a move between LO ranges into legs that cross a fixed boundary: 5.2 GHz between
        /// the upper two ranges and InitialStartFreq (4 GHz) below. For example, 6 GHz to 3 GHz
        /// gives three legs: 6 to 5.2, 5.2 to 4 and 4 to 3 GHz.
        /// </summary>
        protected virtual LODataAcqSegment[] CalcTransitionSegments(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment)
        {
            ArrayList returnHolderArray = new ArrayList();
            LODataAcqSegment retSegment;
            // The current stop is saved because the legs below overwrite it; it is restored before
            // returning.
            double loStopFreq = loSegment.Stop.LOFreq;

            // Three LO ranges are used: [5.2, 7.5) GHz, [4, 5.2) GHz and below 4 GHz. A move
            // within one range takes one leg, and each range boundary crossed adds another.
            if (loSegment.Stop.LOFreq >= 5.2e9 && loSegment.Stop.LOFreq < 7.5e9)
            {
                if (nextLoSegment.Start.LOFreq >= 5.2e9 && nextLoSegment.Start.LOFreq < 7.5e9)
                {
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                }
                else if (nextLoSegment.Start.LOFreq >= InitialStartFreq && nextLoSegment.Start.LOFreq < 5.2e9)
                {
                    // The neighbouring segment frequencies are changed for each leg and put back
                    // afterwards. The next segment's start and this segment's stop are both
                    // restored.
                    double tmpFreq = nextLoSegment.Start.LOFreq;
                    // The first leg ends at 5.2 GHz and the second runs from 5.2 GHz to the real
                    // target. For example, 6 to 4.5 GHz gives 6 to 5.2 and 5.2 to 4.5.
                    nextLoSegment.Start.LOFreq = 5.2e9;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                    loSegment.Stop.LOFreq = 5.2e9;
                    nextLoSegment.Start.LOFreq = tmpFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);
                }
                else if (nextLoSegment.Start.LOFreq < InitialStartFreq)
                {
                    // Have to move out of this band to the center of a band.
                    // Initial start freq
                    double tmpFreq = nextLoSegment.Start.LOFreq;
                    nextLoSegment.Start.LOFreq = 5.2e9;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                    loSegment.Stop.LOFreq = 5.2e9;
                    nextLoSegment.Start.LOFreq = InitialStartFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                    loSegment.Stop.LOFreq = InitialStartFreq;
                    nextLoSegment.Start.LOFreq = tmpFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);
                }
            }
            else if (loSegment.Stop.LOFreq >= InitialStartFreq && loSegment.Stop.LOFreq < 5.2e9)
            {
                if (nextLoSegment.Start.LOFreq >= InitialStartFreq && nextLoSegment.Start.LOFreq < 5.2e9)
                {
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);
                }
                else if (nextLoSegment.Start.LOFreq >= 5.2e9 && nextLoSegment.Start.LOFreq < 7.5e9)
                {
                    // Upward, for example 4.5 to 6 GHz: 4.5 to 5.2, then 5.2 to 6.
                    double tmpFreq = nextLoSegment.Start.LOFreq;
                    nextLoSegment.Start.LOFreq = 5.2e9;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                    loSegment.Stop.LOFreq = 5.2e9;
                    nextLoSegment.Start.LOFreq = tmpFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);
                }
                else if (nextLoSegment.Start.LOFreq < InitialStartFreq)
                {
                    // Have to move out of this band to the center of a band.
                    // Initial start freq
                    double tmpFreq = nextLoSegment.Start.LOFreq;
                    // Downward, for example 4.5 to 3 GHz: 4.5 to 4, then 4 to 3.
                    nextLoSegment.Start.LOFreq = InitialStartFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                    loSegment.Stop.LOFreq = InitialStartFreq;
                    nextLoSegment.Start.LOFreq = tmpFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);
                }
            }
            else if (loSegment.Stop.LOFreq < InitialStartFreq)
            {
                if (nextLoSegment.Start.LOFreq < InitialStartFreq)
                {
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);
                }
                else if (nextLoSegment.Start.LOFreq >= InitialStartFreq && nextLoSegment.Start.LOFreq < 5.2e9)
                {
                    // Upward, for example 3 to 4.5 GHz: 3 to 4, then 4 to 4.5.
                    double tmpFreq = nextLoSegment.Start.LOFreq;
                    nextLoSegment.Start.LOFreq = InitialStartFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                    loSegment.Stop.LOFreq = InitialStartFreq;
                    nextLoSegment.Start.LOFreq = tmpFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);
                }
                else if (nextLoSegment.Start.LOFreq >= 5.2e9 && nextLoSegment.Start.LOFreq < 7.5e9)
                {
                    // Have to move out of this band to the center of a band (through 5.2e9)
                    double tmpFreq = nextLoSegment.Start.LOFreq;
                    // Upward across both boundaries, for example 3 to 6 GHz: 3 to 4, 4 to 5.2,
                    // then 5.2 to 6.
                    nextLoSegment.Start.LOFreq = InitialStartFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                    loSegment.Stop.LOFreq = InitialStartFreq;
                    nextLoSegment.Start.LOFreq = 5.2e9;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);

                    loSegment.Stop.LOFreq = 5.2e9;
                    nextLoSegment.Start.LOFreq = tmpFreq;
                    retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                    returnHolderArray.Add(retSegment);
                }
            }
            else
            {
                // A stop at or above 7.5 GHz takes a single direct leg.
                retSegment = this.CalcTransitionSegment(loSegment, nextLoSegment, false);
                returnHolderArray.Add(retSegment);
            }
            // The next segment's start was already restored in each branch; here the stop is
            // restored as well.
            loSegment.Stop.LOFreq = loStopFreq;
            return (LODataAcqSegment[])returnHolderArray.ToArray(typeof(LODataAcqSegment));
        }

        /// <summary>
        /// Builds the segment through the derived three-argument overload, then sets the band and
        /// harmonics explicitly.
        /// </summary>
        protected virtual LODataAcqSegment GetTransitionSegment(double startFreq, double stopFreq, LODataAcqSegment fromLOSegment, int loBand, int loHarmonic, int vcoHarmonic)
        {
            LODataAcqSegment transitionLOSegment = this.GetTransitionSegment(startFreq, stopFreq, fromLOSegment);
            transitionLOSegment.LOBand = loBand;
            transitionLOSegment.LOHarmonic = loHarmonic;
            transitionLOSegment.VCOHarmonic = vcoHarmonic;
            return transitionLOSegment;
        }

        protected virtual void SetupInitialTransitionSegment(ref LODataAcqSegment transitionLOSegment)
        {
            // Warm-up settings: 500 GHz/s sweep rate, automatic sync, delay compensation on,
            // LO-ready off, no error mode and no delays.
            transitionLOSegment.SweepRate = 500e9;
            transitionLOSegment.Sync = HADS.Sync.Auto;
            transitionLOSegment.ApplyDelayCompensation = true;
            transitionLOSegment.LOReadyEnable = false;
            transitionLOSegment.LOMode = LOMode.Fundamental;
            // Marked as Transition, so the parameter dump in PostPreviewFullSweep leaves it out.
            transitionLOSegment.SegmentType = SegmentType.Transition;
            transitionLOSegment.LOSegmentErrorMode = LOSegmentErrorMode.None;
            transitionLOSegment.PostSweepDelay = 0;
            transitionLOSegment.SweepDelay = 0;
            // Initialize warmup segment.
            transitionLOSegment.SkipIntSwpCount = 0;
        }

        protected virtual void SetupMoving2ndLOValue(double ResBW, double span, ref double currentStartCenterFreq, ref double currentStopCenterFreq)
        {
            // For example, a 100 MHz span at 100 kHz, or a 10 MHz span at 400 kHz, gives
            // OnlyRemoveRFResidualResponse; a 10 MHz span at 100 kHz gives both. Wider bandwidths
            // leave the mode unchanged, and this version never chooses OnlyRemoveLOSpur.
            if ((span > 48E6 && ResBW <= 500E3) || (span <= 48E6 && ResBW > 300E3 && ResBW <= 500E3))
            {
                this.m_moving2ndLOSelect = Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse;
            }
            else if (span <= 48E6 && ResBW <= 300E3)
            {
                this.m_moving2ndLOSelect = Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse;
            }
        }

        /// <summary>
        /// Adds extra break points so segments are cut around known LO spur or residual-response
        /// frequencies, letting the second LO be moved for those pieces. If none of those
        /// frequencies falls within the span, the breaks are returned unchanged with the mode reset
        /// to RemoveNull.
        /// </summary>
        protected IList<CapabilityItem> CalculateAdditionalBreakForMoving2ndLO(IList<CapabilityItem> segmentBreak)
        {
            List<CapabilityItem> newSegmentBreak = new List<CapabilityItem>();
            ArrayList badFreqList = new ArrayList();

            // Works on the user's requested centre frequencies, not on the sweep segments.
            double currentStartCenterFreq = this.UserStartCenterFreq;
            double currentStopCenterFreq = this.UserStopCenterFreq;

            bool findSignal = false;
            double span = currentStopCenterFreq - currentStartCenterFreq;
            double ResBW = 1E6;
            int startSegIndex = -1;
            int stopSegIndex = -1;
            if (m_AifSignalRoute != null)
                ResBW = m_AifSignalRoute.CurrentIFBWInHz;

            // A zero span is widened by the edge adjustment each way so spurs near the centre are
            // still found; the resolution bandwidth is capped at 180 for the mode choice.
            if (Math.Abs(span) < 1E-6)
            {
                // Because of the cap, a zero span always reaches the mode choice at 180, which
                // SetupMoving2ndLOValue turns into RemoveLOSpurAndRFResidualResponse.
                if (ResBW > 180)
                    ResBW = 180;

                currentStartCenterFreq -= this.SegmentEdgeAdjustment;
                currentStopCenterFreq += this.SegmentEdgeAdjustment;
            }

            // The mode is reset on every call, so an earlier choice never carries over.
            this.m_moving2ndLOSelect = Moving2ndLOSelectEnum.RemoveNull;
            // List sweeps and resolution bandwidths over 500 kHz never move the second LO.
            if (this.ListSweepState || ResBW > 500E3)
                return segmentBreak;

            SetupMoving2ndLOValue(ResBW, span, ref currentStartCenterFreq, ref currentStopCenterFreq);

            if(Moving2ndLOSelectEnum.RemoveNull != m_moving2ndLOSelect)
            {
                if ((this.LOBandLock != -1) && (this.BandLock != -1))
                {
                    // Locked bands take their indices from the derived class; otherwise the breaks
                    // are searched. Both indices start at -1.
                    GetStartStopIndicesWhenBandLocked(LOBandLock, BandLock, ref startSegIndex, ref stopSegIndex);
                }
                else
                {
                    FindStartStopIndices(segmentBreak, currentStartCenterFreq, currentStopCenterFreq, ref startSegIndex, ref stopSegIndex);
                }

                // The inner break leaves only the frequency loop, so later bands are still read
                // after a hit.
                for (int i = startSegIndex; i <= stopSegIndex; i++)
                {
                    if (this.m_moving2ndLOSelect == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
                    {
                        badFreqList = GetLOSpurFreqList(i);
                    }
                    else if(this.m_moving2ndLOSelect == Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
                    {
                        badFreqList = GetRFResidualResponseFreqList(i);
                    }
                    else if (this.m_moving2ndLOSelect == Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
                    {
                        // GetLOSpurFreqList returns a new list, so adding the residuals does not
                        // change the static spur list.
                        badFreqList = GetLOSpurFreqList(i);
                        badFreqList.AddRange(GetRFResidualResponseFreqList(i));
                        badFreqList.Sort();
                    }

                    double[] freqArray = (double[])badFreqList.ToArray(typeof(double));

                    for (int j = 0; j < freqArray.Length; ++j)
                    {
                        // A hit is a bad frequency strictly inside the centre range, or within
                        // 1e-6 Hz of either end.
                        if (currentStartCenterFreq < freqArray[j] && currentStopCenterFreq > freqArray[j])
                        {
                            findSignal = true;
                            break;
                        }
                        else if (Math.Abs(currentStartCenterFreq - freqArray[j]) < 1E-6 ||
                            Math.Abs(currentStopCenterFreq - freqArray[j]) < 1E-6)
                        {
                            findSignal = true;
                            break;
                        }
                    }
                }
            }

            if (!findSignal)
            {
                this.m_moving2ndLOSelect = Moving2ndLOSelectEnum.RemoveNull;
                return segmentBreak;
            }

            int maxBand = this.GetMaxBandBasedOnOptions();
            ArrayList BandIndexsArr = new ArrayList();
            if ((this.LOBandLock != -1) && (this.BandLock != -1))
            {
                // When locked, one band index is used: LOBandLock - 1 for band 0, otherwise
                // BandLock + 2.
                if (this.BandLock == 0)
                {
                    BandIndexsArr.Add(this.LOBandLock - 1);
                }
                else
                {
                    BandIndexsArr.Add(this.BandLock + 2);
                }
            }
            else
            {
                // When unlocked, every band below GetMaxBandBasedOnOptions is considered.
                for (int i = 0; i < maxBand; ++i)
                {
                    BandIndexsArr.Add(i);
                }
            }

            BandIndexsArr.Sort();
            int[] BandIndexs = (int[])BandIndexsArr.ToArray(typeof(int));

            // The loop assumes segmentBreak[i + 1] exists. An out-of-range index is caught and
            // logged, and the breaks built so far are kept.
            try
            {
                for (int i = 0; i < BandIndexs.Length; i++)
                {
                    // Break i is copied and renumbered by its position in the new list. When
                    // unlocked, BandIndexs[i] equals i; when locked, only break 0 is copied, and
                    // the one locked index is tested against the range.
                    newSegmentBreak.Add(new CapabilityItem(segmentBreak[i].Frequency, newSegmentBreak.Count));

                    if (BandIndexs[i] >= startSegIndex && BandIndexs[i] <= stopSegIndex)
                    {
                        // The scan below expects this array in ascending order.
                        double[] freqArr = GetCurrentSegmentFreqArrOfMoving2ndLO(BandIndexs[i], this.m_moving2ndLOSelect);
                        int nextStratIndex = -1;
                        int nextEndIndex = -1;
                        for (int j = 0; j < freqArr.Length; ++j)
                        {
                            if (freqArr[j] > segmentBreak[i].Frequency
                                && nextStratIndex == -1)
                            {
                                nextStratIndex = j;
                            }

                            // Scans from both ends for the first and last bad frequencies that lie
                            // strictly above this break and at or below the next one.
                            if (freqArr[(freqArr.Length - 1) - j] <= segmentBreak[i + 1].Frequency
                                && nextEndIndex == -1)
                            {
                                nextEndIndex = (freqArr.Length - 1) - j;
                            }
                            // For example, breaks at 1 and 2 GHz with bad frequencies 0.9, 1.2,
                            // 1.5 and 2.1 GHz give start index 1 and end index 2, so 1.2 and 1.5
                            // GHz are inserted after the 1 GHz break.
                            if (nextStratIndex != -1
                                && nextEndIndex != -1
                                && nextEndIndex >= nextStratIndex
                                && nextEndIndex < freqArr.Length)
                            {
                                for (int k = nextStratIndex; k <= nextEndIndex; ++k)
                                {
                                    newSegmentBreak.Add(new CapabilityItem(freqArr[k], newSegmentBreak.Count));
                                }
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception x)
            {
                System.Diagnostics.Debug.Write("Calculate AdditionalBreak For Moving 2ndLO");
                System.Diagnostics.Debug.WriteLine(x.Message);

            }
            // The final upper break is always appended.
            newSegmentBreak.Add(new CapabilityItem(segmentBreak[segmentBreak.Count - 1].Frequency, newSegmentBreak.Count));
            segmentBreak = newSegmentBreak;

            return segmentBreak;
        }

        /// <summary>
        /// For a tracking-generator sweep with changing amplitude, adds the frequencies at which
        /// the attenuator switches. Each amplitude switch point is mapped linearly onto frequency;
        /// for example, switching at 0 dBm on a -10 to +10 dBm ramp from 1 to 2 GHz gives 1.5 GHz.
        /// </summary>
        protected IList<CapabilityItem> CalculateCapabilityForTG(IList<CapabilityItem> baseBreak)
        {
            List<CapabilityItem> newSegmentBreak = new List<CapabilityItem>();
            ArrayList newBaseBreak = new ArrayList();
            // Runs only when the internal TG is on and both frequency and amplitude change across
            // the span; otherwise the breaks pass through unchanged.
            if (this.InternalTGState && (this.UserStartCenterFreq != this.UserStopCenterFreq) && (this.UserStartCenterAmpl != this.UserStopCenterAmpl))
            {
                for (int i = 0; i < baseBreak.Count; ++i)
                {
                    newBaseBreak.Add(baseBreak[i]);
                }

                ArrayList tmpArray = new ArrayList();
                // Rows are read by the keys 0, 1, 2 and so on, taking row 0's start and every
                // row's stop. For example, rows -10 to 0 and 0 to 10 dBm give the points -10, 0
                // and 10.
                for (int i = 0; i < this.m_internalTgAttenuatorBreakHt.Count; ++i)
                {
                    AttenuatorBreakInfo abInfo = (AttenuatorBreakInfo)m_internalTgAttenuatorBreakHt[i.ToString()];

                    if (i == 0)
                    {
                        tmpArray.Add(abInfo.Start);
                    }

                    tmpArray.Add(abInfo.Stop);
                }

                double[] tmpAttenuatorSwitchPoints = (double[])tmpArray.ToArray(typeof(double));
                ArrayList anzexArray = new ArrayList();
                for (int i = 0; i < tmpAttenuatorSwitchPoints.Length; ++i)
                {
                    double ASP = tmpAttenuatorSwitchPoints[i];
                    // Points within the user amplitude range, ends included, are kept whichever
                    // way the amplitude runs.
                    if (this.UserStartCenterAmpl < this.UserStopCenterAmpl)
                    {
                        if (ASP >= this.UserStartCenterAmpl && ASP <= this.UserStopCenterAmpl)
                        {
                            anzexArray.Add(ASP);
                        }
                    }
                    else if (this.UserStartCenterAmpl > this.UserStopCenterAmpl)
                    {
                        if (ASP >= this.UserStopCenterAmpl && ASP <= this.UserStartCenterAmpl)
                        {
                            anzexArray.Add(ASP);
                        }

                    }
                }
                ArrayList Toanzex_array = new ArrayList();
                for (int i = 0; i < anzexArray.Count; ++i)
                {
                    double frequency = (double)anzexArray[i];
                    double freq = (frequency - this.UserStartCenterAmpl) * (this.UserStopCenterFreq - this.UserStartCenterFreq) / (this.UserStopCenterAmpl - this.UserStartCenterAmpl) + this.UserStartCenterFreq;
                    Toanzex_array.Add(freq);

                }
                Toanzex_array.Sort();
                double[] Toanzex = (double[])Toanzex_array.ToArray(typeof(double));

                CapabilityItem[] newBaseBreakArr = (CapabilityItem[])newBaseBreak.ToArray(typeof(CapabilityItem));

                ArrayList outputRelative = new ArrayList();
                for (int i = 0; i < newBaseBreakArr.Length; ++i)
                {
                    outputRelative.Add(newBaseBreakArr[i].Frequency);
                }

                for (int i = 0; i < Toanzex.Length; ++i)
                {
                    outputRelative.Add(Toanzex[i]);
                }

                // Frequency breaks and switch frequencies are merged, sorted and renumbered 0, 1,
                // 2 and so on.
                outputRelative.Sort();

                for (int i = 0; i < outputRelative.Count; ++i)
                {
                    newSegmentBreak.Add(new CapabilityItem((double)outputRelative[i], i));
                }
                return newSegmentBreak;
            }
            else
            {
                return baseBreak;
            }
        }

        /// <summary>
        /// Computes the IF for a segment. For example, with an IF of 10 MHz and a 40 MHz second LO,
        /// band 0 gives 50 MHz and other bands give 20 MHz.
        /// </summary>
        protected virtual double CalculateIFFreq(int rfBand, double SecondLOFreq)
        {
            double IFFreq;
            if (rfBand == 0)
            {
                // RF band 0 adds the second LO frequency directly; other bands add a quarter of
                // it.
                IFFreq = this.m_CurrentIFreq + SecondLOFreq;
            }
            else
            {
                IFFreq = this.m_CurrentIFreq + SecondLOFreq / 4.0;
            }
            return IFFreq;
        }

        /// <summary>
        /// Each index becomes the band just below the first break at or above the frequency,
        /// clamped to 0. An index stays -1 if the frequency is above every break.
        /// </summary>
        protected virtual void FindStartStopIndices(IList<CapabilityItem> segmentBreak, double currentStartCenterFreq, double currentStopCenterFreq, ref int startSegIndex, ref int stopSegIndex)
        {
            // StartSegIndex always finds the first segment of a two segment set.
            for (int i = 0; i < segmentBreak.Count; ++i)
            {
                // Both indices must be -1 on entry, because an index already set is left alone.
                // For example, with breaks at 0, 3.6 and 8 GHz, a start of 5 GHz first fits at i =
                // 2, giving index 1; a start of 0 gives -1, clamped to 0.
                if (currentStartCenterFreq <= segmentBreak[i].Frequency && startSegIndex == -1)
                {
                    startSegIndex = i - 1;

                    if (startSegIndex < 0)
                        startSegIndex = 0;
                }
                if (currentStopCenterFreq <= segmentBreak[i].Frequency && stopSegIndex == -1)
                {
                    stopSegIndex = i - 1;

                    if (stopSegIndex < 0)
                        stopSegIndex = 0;
                }
            }
        }
        /// <summary>
        /// Picks the band whose upper break lies above both the start and the midpoint, or, for
        /// zero span, above or at the start. Throws if no band fits; in prediction mode it always
        /// returns 0.
        /// </summary>
        protected int AdjustBandBreakIndex(double startFreq, double stopFreq, int PreSegmentBandIndex)
        {

            int foundIndex = -1;
            if (Name.IndexOf("PredictSettings") >= 0)
                return 0;

            int maxBand = this.GetMaxBandBasedOnOptions();
            // Reads m_BandBreakArr[i + 1], so that list needs one more entry than the band count.
            for (int i = 0; i < maxBand; ++i)
            {
                if (Math.Abs(stopFreq - startFreq) < 1E-6)
                {
                    if (startFreq <= this.m_BandBreakArr[i + 1].Frequency)
                    {
                        foundIndex = i;
                        break;
                    }
                }
                else
                {
                    // For example, a band ending at 3.6 GHz rejects 3.5 to 3.8 GHz because the
                    // midpoint, 3.65 GHz, lies past the break, so a later band is tried.
                    if (startFreq < this.m_BandBreakArr[i + 1].Frequency
                        && (startFreq + (stopFreq - startFreq) / 2) < this.m_BandBreakArr[i + 1].Frequency)
                    {
                        foundIndex = i;
                        break;
                    }
                }
            }

            if (foundIndex == -1)
            {
                throw new Exception(string.Format("VCOLiteBaseSynthesizer::AdjustBandBreakIndex(): Invalid startFreq = {0} and stopFreq = {1}", startFreq, stopFreq));
            }

            return foundIndex;
        }

        protected override void BindDataTables()
        {
            // The attenuator table is shared as is, whatever the IF.
            m_internalTgAttenuatorBreakHt = VCOLiteBaseSynthesizer.sm_InternalTGAttenuatorBreaksHt;

            bool synthFactorsWithLOFreq = SpecifyLOFreqs;
            if (synthFactorsWithLOFreq)
            {
                m_bandBreakDict = VCOLiteBaseSynthesizer.sm_LOBandBreaksDict;
                m_InternalBandFactors = VCOLiteBaseSynthesizer.sm_SynthFactorsLOFreqDict;
            }
            else
            {
                // IF values are compared for exact equality.
                if (NarrowBandIfFreq == m_CurrentIFreq)
                {
                    m_bandBreakDict = sm_NarrowBandBreaksDict;
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information,String.Format("BindDataTables():  sm_NarrowBandBreaksHt->Count = {0}\n", sm_NarrowBandBreaksDict.Count));
                }
                else if (WideBandIfFreq == m_CurrentIFreq)
                {
                    m_bandBreakDict = sm_WideBandBreaksDict;
                }
                else
                {
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, String.Format("DoubleVCOBaseSynthesizer::BindDataTables(), Illegal value: m_CurrentIFreq = {0}\n", m_CurrentIFreq ));
                    // An IF that is neither narrow nor wide is forced to narrow.
                    m_CurrentIFreq = NarrowBandIfFreq;
                    m_bandBreakDict = sm_NarrowBandBreaksDict;
                }
                // Both IF cases use the same factor table; only the band breaks differ.
                m_InternalBandFactors = VCOLiteBaseSynthesizer.sm_SynthFactorsDict;
            }

            // Cleared so that FirstIndexForRFBand and LastIndexForRFBand stop rebinding.
            m_BandTableStale = false;
        }


        /// <summary>
        /// Returns a new list copied from the band's static list, so callers may add to it or sort
        /// it. For bands 0 to 8 the static list must exist, since ArrayList.AddRange throws on
        /// null.
        /// </summary>
        protected virtual ArrayList GetLOSpurFreqList(int segIndex)
        {
            // Indices 9 to 12 pass the check but return an empty list.
            if (segIndex < 0 || segIndex > 12)
            {
                throw new Exception(string.Format("DoubleVCOBaseSynthesizer::GetLOSpurFreqList(): Invalid segIndex = {0}", segIndex));
            }

            ArrayList list = new ArrayList();

            switch (segIndex)
            {
                case 0:
                    list.AddRange(m_LOSpurFreqPointInBand0);
                    break;
                case 1:
                    list.AddRange(m_LOSpurFreqPointInBand1);
                    break;
                case 2:
                    list.AddRange(m_LOSpurFreqPointInBand2);
                    break;
                case 3:
                    list.AddRange(m_LOSpurFreqPointInBand3);
                    break;
                case 4:
                    list.AddRange(m_LOSpurFreqPointInBand4);
                    break;
                case 5:
                    list.AddRange(m_LOSpurFreqPointInBand5);
                    break;
                case 6:
                    list.AddRange(m_LOSpurFreqPointInBand6);
                    break;
                case 7:
                    list.AddRange(m_LOSpurFreqPointInBand7);
                    break;
                case 8:
                    list.AddRange(m_LOSpurFreqPointInBand8);
                    break;
                default:
                    break;
            }
            return list;
        }

        /// <summary>
        /// Bands 0 to 8 copy a static list, 9 to 13 give an empty list, and any other index throws.
        /// </summary>
        protected virtual ArrayList GetRFResidualResponseFreqList(int segIndex)
        {
            if (segIndex < 0 || segIndex > 13)
            {
                throw new Exception(string.Format("DoubleVCOBaseSynthesizer::GetRFResidualResponseFreqList(): Invalid segIndex = {0}", segIndex));
            }

            ArrayList list = new ArrayList();
            // A zero span uses the FFT residual table; a swept span uses the swept table.
            if (Math.Abs(UserStopCenterFreq - UserStartCenterFreq) < 1E-6)
            {
                switch (segIndex)
                {
                    case 0:
                        list.AddRange(m_FftRFResiRespFreqInBand0);
                        break;
                    case 1:
                        list.AddRange(m_FftRFResiRespFreqInBand1);
                        break;
                    case 2:
                        list.AddRange(m_FftRFResiRespFreqInBand2);
                        break;
                    case 3:
                        list.AddRange(m_FftRFResiRespFreqInBand3);
                        break;
                    case 4:
                        list.AddRange(m_FftRFResiRespFreqInBand4);
                        break;
                    case 5:
                        list.AddRange(m_FftRFResiRespFreqInBand5);
                        break;
                    case 6:
                        list.AddRange(m_FftRFResiRespFreqInBand6);
                        break;
                    case 7:
                        list.AddRange(m_FftRFResiRespFreqInBand7);
                        break;
                    case 8:
                        list.AddRange(m_FftRFResiRespFreqInBand8);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                switch (segIndex)
                {
                    case 0:
                        list.AddRange(m_SweptRFResiRespFreqInBand0);
                        break;
                    case 1:
                        list.AddRange(m_SweptRFResiRespFreqInBand1);
                        break;
                    case 2:
                        list.AddRange(m_SweptRFResiRespFreqInBand2);
                        break;
                    case 3:
                        list.AddRange(m_SweptRFResiRespFreqInBand3);
                        break;
                    case 4:
                        list.AddRange(m_SweptRFResiRespFreqInBand4);
                        break;
                    case 5:
                        list.AddRange(m_SweptRFResiRespFreqInBand5);
                        break;
                    case 6:
                        list.AddRange(m_SweptRFResiRespFreqInBand6);
                        break;
                    case 7:
                        list.AddRange(m_SweptRFResiRespFreqInBand7);
                        break;
                    case 8:
                        list.AddRange(m_SweptRFResiRespFreqInBand8);
                        break;
                    default:
                        break;
                }
            }
            return list;
        }

        protected virtual void InstantiateResidualsLists()
        {
            // Creates empty lists only where none exist, so lists already filled are kept. The
            // spur lists are not created here.
            if (m_SweptRFResiRespFreqInBand0 == null)
            {
                m_SweptRFResiRespFreqInBand0 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand1 == null)
            {
                m_SweptRFResiRespFreqInBand1 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand2 == null)
            {
                m_SweptRFResiRespFreqInBand2 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand3 == null)
            {
                m_SweptRFResiRespFreqInBand3 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand4 == null)
            {
                m_SweptRFResiRespFreqInBand4 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand5 == null)
            {
                m_SweptRFResiRespFreqInBand5 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand6 == null)
            {
                m_SweptRFResiRespFreqInBand6 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand7 == null)
            {
                m_SweptRFResiRespFreqInBand7 = new ArrayList();
            }
            if (m_SweptRFResiRespFreqInBand8 == null)
            {
                m_SweptRFResiRespFreqInBand8 = new ArrayList();
            }

            if (m_FftRFResiRespFreqInBand0 == null)
            {
                m_FftRFResiRespFreqInBand0 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand1 == null)
            {
                m_FftRFResiRespFreqInBand1 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand2 == null)
            {
                m_FftRFResiRespFreqInBand2 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand3 == null)
            {
                m_FftRFResiRespFreqInBand3 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand4 == null)
            {
                m_FftRFResiRespFreqInBand4 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand5 == null)
            {
                m_FftRFResiRespFreqInBand5 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand6 == null)
            {
                m_FftRFResiRespFreqInBand6 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand7 == null)
            {
                m_FftRFResiRespFreqInBand7 = new ArrayList();
            }
            if (m_FftRFResiRespFreqInBand8 == null)
            {
                m_FftRFResiRespFreqInBand8 = new ArrayList();
            }
        }

        /// <summary>
        /// Fills a list only when it is null, so an existing list is kept. Points run from min to
        /// max inclusive; for example 1 to 2 GHz at 0.25 GHz gives 5 points.
        /// </summary>
        protected void SetupLoSpurPoints(double minFreq, double maxFreq, double freqSpacing, ref ArrayList list)
        {
            if (list == null)
            {
                // The count is truncated. For example, 1 to 2.1 GHz at 0.25 GHz gives 4.4, hence 5
                // points ending at 2.0 GHz.
                int NLosePoints = (int)((maxFreq - minFreq) / freqSpacing);
                list = new ArrayList();
                for (int i = 0; i <= NLosePoints; ++i)
                {
                    list.Add(minFreq + i * freqSpacing);
                }
            }
        }

        /// <summary>
        /// Adds each frequency, without duplicates, to every list whose inclusive range contains
        /// it, then sorts each list.
        /// </summary>
        protected void AddFrequenciesAndSort(List<Tuple<ArrayList, Tuple<double, double>>> residuals, Hashtable frequencies)
        {
            for (int i = 0; i < frequencies.Count; ++i)
            {
                // Frequencies are read by the keys 0, 1, 2 and so on, and must be boxed doubles or
                // the cast throws.
                double freq = (double)frequencies[i.ToString()];
                foreach (var tupleList in residuals)
                {
                    // A frequency on the shared edge of two ranges goes into both lists.
                    if (freq >= tupleList.Item2.Item1 && freq <= tupleList.Item2.Item2)
                        if (!tupleList.Item1.Contains(freq))
                            tupleList.Item1.Add(freq);
                }
            }

            foreach (var tupleList in residuals)
            {
                tupleList.Item1.Sort();
            }
        }

        /// <summary>
        /// Turns each centre frequency into a pair of band edges; for example, 1 GHz with 2 MHz
        /// gives 0.999 and 1.001 GHz. The result has twice as many entries, in input order.
        /// </summary>
        protected ArrayList FreqToFreqBandWidthOfMoving2ndLO(ArrayList FreqList, double BandWidth)
        {
            ArrayList bandList = new ArrayList();
            double[] freqArray = (double[])FreqList.ToArray(typeof(double));
            for (int i = 0; i < freqArray.Length; ++i)
            {
                bandList.Add(freqArray[i] - BandWidth / 2);
                bandList.Add(freqArray[i] + BandWidth / 2);
            }
            return bandList;
        }

        /// <summary>
        /// Polls the cycle-slip status every 0.2 ms until it clears. For example, a 1 ms timeout
        /// allows 5 polls; a zero timeout polls nothing, so an unlock is reported.
        /// </summary>
        protected bool WaitForLock(double timeoutSeconds)
        {
            ushort cycleSlip = 0;
            bool locked = false;
            int count = 0;
            // A negative timeout acts like its absolute value; for example, 0.5 ms gives 3 polls.
            int maxCount = (int)Math.Ceiling(Math.Abs(timeoutSeconds) / LockWaitPeriod);

            while (count++ < maxCount)
            {
                StatusMLCycleSlipLatch.Get(ref cycleSlip);
                if (cycleSlip != 0)
                {
                    // Waits only while a slip is seen, and the first clear read returns at once.
                    // After the last slip seen, the wait still happens before giving up.
                    SystemTimer.Tarry(LockWaitPeriod);
                }
                else
                {
                    locked = true;
                    break;
                }
            }

            // The unlock is reported before false is returned.
            if (!locked)
                ReportUnlock();

            return locked;
        }

        protected void ProgramFracNSweepInfo(FracNSweepInfo fracNSweep, LODataAcqSegment loSegment)
        {
            // The start always comes from the segment's start; the stop, post-stop, increment and
            // step depend on the mode.
            fracNSweep.Start.Freq = loSegment.Start.FracNFreq;

            // Zero-span and tune modes program the full start-to-stop path with the normal step.
            if ((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0 || (loSegment.SweepMode & LOSweepMode.Tune) != 0)
            {
                // ZeroSpan and Tune are tested as flags, so a mode with either bit set takes this
                // branch before the equality tests below.
                fracNSweep.Stop.Freq = loSegment.Stop.FracNFreq;
                fracNSweep.PostStop.Freq = loSegment.Stop.FracNFreq;
                fracNSweep.Increment.SetNF(loSegment.NFIncrement);
                fracNSweep.Step.NF = loSegment.NFStep;
                fracNSweep.PreStart.NF = 0;
            }
            else if (loSegment.SweepMode == LOSweepMode.Swept)
            {
                if (GateMethod == PelraRel.Physics.GateMethod.Untriggered && !loSegment.HwAccListSweep)
                {
                    // Untriggered swept segments hold at the start frequency (zero increment) for
                    // short edge gates or tracking-generator state, unless the gate is level type.
                    if (!loSegment.TGState && (loSegment.GateLengthUISecs >= loSegment.ShortGateLengthSwitchPoint || loSegment.GateType == PelraRel.Physics.GateType.Level))
                    {
                        fracNSweep.Stop.Freq = loSegment.Stop.FracNFreq;
                        fracNSweep.PostStop.Freq = loSegment.Stop.FracNFreq;
                        fracNSweep.Increment.SetNF(loSegment.NFIncrement);
                    }
                    else
                    {
                        fracNSweep.Stop.Freq = loSegment.Start.FracNFreq;
                        fracNSweep.PostStop.Freq = loSegment.Start.FracNFreq;
                        fracNSweep.Increment.NF = 0;
                    }
                }
                else
                {
                    // The data-acquisition stop ends the counted sweep, while the post-stop runs
                    // on to the full stop.
                    fracNSweep.Stop.Freq = loSegment.DataAcqStop.FracNFreq;
                    fracNSweep.PostStop.Freq = loSegment.Stop.FracNFreq;
                    fracNSweep.Increment.SetNF(loSegment.NFIncrement);
                }
                fracNSweep.PreStart.NF = 0;
                // Swept segments use the gate-backup step as their step.
                fracNSweep.Step.NF = loSegment.GateBackupNFStep;
            }
            else if (loSegment.SweepMode == LOSweepMode.Stepped)
            {
                // Stepped mode sets the step and the gate-backup step separately and leaves
                // PostStop unchanged.
                fracNSweep.Stop.Freq = loSegment.Stop.FracNFreq;
                fracNSweep.Increment.SetNF(loSegment.NFIncrement);
                fracNSweep.Step.NF = loSegment.NFStep;
                fracNSweep.GateBackupStep.NF = loSegment.GateBackupNFStep;
                fracNSweep.PreStart.NF = 0;
            }
            else
            {
                // Any other sweep mode throws.
                throw new Exception("Invalid sweep mode");
            }
        }

        #endregion

        #region Cal file event handlers

        protected void SynthFactorsRowChangedForNoLONulling(InternalTableContainer ht, SynthCalFileChangedEventArgs e)
        {
            // Creates the table the first time its index is seen and updates it on later rows.
            int index = e.Index;
            InternalTable table;

            if (ht.ContainsKey(index))
            {
                table = ht[index];
            }
            else
            {
                table = new InternalTable();
                ht.Add(index, table);
            }

            table.Index = index;
            table.LOHarmonic = e.Value.getLOHarmonic();
            table.VCOHarmonic = e.Value.getVCOHarmonic();
            table.LOBand = e.Value.getLOBand();

            if (SaveBandBreakAndVCOBandInSegment)
            {
                table.VCOBand = e.Value.getVCOBand();
            }

            // Calibration files may lack these columns; the band keeps its value, and the
            // sweep-rate limits fall back to 500e9.
            try
            {
                table.RFBand = e.Value.getRFBand();
            }
            catch
            {
            }

            try
            {
                table.MaxSweepRateSLN = e.Value.getMaximumSweepRateSLN();
            }
            catch
            {
                table.MaxSweepRateSLN = 500e9;
            }

            try
            {
                table.MaxSweepRateSLW = e.Value.getMaximumSweepRateSLW();
            }
            catch
            {
                table.MaxSweepRateSLW = 500e9;
            }

            // Set so that the next PreviewFullSweep rebuilds its factor list.
            m_newInternalTable = true;
        }

        protected void ResidualsFreqRowChanged(Hashtable ht, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;
            string key = index.ToString();

            // Inserts or replaces the value under the index as a string key.
            if (!ht.ContainsKey(key))
                ht.Add(key, value);
            else
                ht[key] = value;
        }

        protected void SynthInternalFactorsLOFreqRowChanged(object sender, SynthCalFileChangedEventArgs e)
        {
            // Row changes go to the static table, so every instance sees them.
            SynthFactorsRowChangedForNoLONulling(sm_SynthFactorsLOFreqDict, e);
        }

        protected void TGAttenuatorBreaksRowChangedForNoTGNulling(Hashtable ht, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;
            // The attenuator table is flat in groups of three values: start, stop, priority. For
            // example, index 7 is row 2, stop.
            int row = index / 3;
            int column = index % 3;
            string key = row.ToString();
            AttenuatorBreakInfo abInfo;

            if (!ht.ContainsKey(key))
            {
                abInfo = new AttenuatorBreakInfo();
                ht.Add(key, abInfo);
            }
            else
            {
                abInfo = (AttenuatorBreakInfo)ht[key];
            }

            switch (column)
            {
                case 0:
                    abInfo.Start = value;
                    break;
                case 1:
                    abInfo.Stop = value;
                    break;
                case 2:
                    // Priority is stored truncated to an int; the other two columns keep the
                    // double value.
                    abInfo.Priority = (int)value;
                    break;
            }
        }

        protected void TGAttenuatorBreaksRowChanged(object sender, CalFileChangedEventArgs e)
        {
            TGAttenuatorBreaksRowChangedForNoTGNulling(sm_InternalTGAttenuatorBreaksHt, e);
        }

        protected void SynthInternalFactorsRowChanged(object sender, SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChangedForNoLONulling(sm_SynthFactorsDict, e);
        }

        #endregion

        #region InternalTableContainer methods

        protected override int FirstIndexForRFBand(int rfBand)
        {
            // Rebinds first if the tables are marked stale.
            if (m_BandTableStale)
            {
                this.BindDataTables();
            }
            return m_InternalBandFactors.FirstIndexForRFBand(rfBand);
        }

        protected override int LastIndexForRFBand(int rfBand)
        {
            if (m_BandTableStale)
            {
                this.BindDataTables();
            }
            return m_InternalBandFactors.LastIndexForRFBand(rfBand);
        }

        /// <summary>
        /// Returns null for an IF that is neither narrow nor wide; BindDataTables instead falls
        /// back to narrow.
        /// </summary>
        protected override Dictionary<int, BandBreakInfo> BandBreaksHt(double IFFreq)
        {
            Dictionary<int, BandBreakInfo> bandBreaks = null;
            if (NarrowBandIfFreq == IFFreq)
            {
                bandBreaks = sm_NarrowBandBreaksDict;
            }
            else if (WideBandIfFreq == IFFreq)
            {
                bandBreaks = sm_WideBandBreaksDict;
            }
            return bandBreaks;
        }

        protected override bool CheckBandBreaksAgainstOptions(int index, string tableName)
        {
            // Only the index matters here; the table name is not used.
            int maxBand = GetMaxBandBasedOnOptions();
            return index < maxBand;
        }

        protected override double ExtraReachForOption()
        {
            // This class adds no extra reach for options.
            return 0.0;
        }

        #endregion

        #region Abstract members derived classes must implement

        /// <summary>
        /// The IF values that BindDataTables and BandBreaksHt compare m_CurrentIFreq against.
        /// </summary>
        protected abstract double NarrowBandIfFreq { get; }
        protected abstract double WideBandIfFreq { get; }
        /// <summary>
        /// Reference frequency passed to the fractional-N in Init.
        /// </summary>
        protected abstract double InitialReferenceFrequency { get; }

        /// <summary>
        /// Called once in Init, after the segment control latch and before the counter loads.
        /// </summary>
        protected abstract void InitializeLoopLatches();
        /// <summary>
        /// Called in Bind before the PredictSettings check; UnbindTables is the first step of
        /// Shutdown.
        /// </summary>
        protected abstract void BindTables();
        protected abstract void UnbindTables();
        /// <summary>
        /// Called in Init only for hardware instances, to fill the spur and residual lists.
        /// </summary>
        protected abstract void InitializeFreqInLOSpurAndRFResidualResponse();
        /// <summary>
        /// Band count used by AdjustBandBreakIndex, CheckBandBreaksAgainstOptions and the
        /// moving-second-LO breaks.
        /// </summary>
        protected abstract int GetMaxBandBasedOnOptions();
        protected abstract IList<CapabilityItem> GetInitialBandBreakArrays();
        /// <summary>
        /// Called from InitializeFullSweep with the state machine in reset and all LO segments
        /// applied.
        /// </summary>
        protected abstract void ProgramLOController(LODataAcqSegment[] loSegments);
        protected abstract LODataAcqSegment CreateLOSegment(SweepSegmentInfo segment, InternalTable currentBand, double ifFreq, bool loFreqOffset);
        /// <summary>
        /// Used instead of the table search when both band locks are set.
        /// </summary>
        protected abstract void FindBandInfoWhenBandLocked(ref InternalTable currentBand, ref int realBandBreakIndex);
        protected abstract void GetStartStopIndicesWhenBandLocked(int LOBandLock, int BandLock, ref int startSegIndex, ref int stopSegIndex);
        /// <summary>
        /// Its result becomes the segment's VariableSecondLOFreq.
        /// </summary>
        protected abstract double GetSecondLOFreq(double segmentStartFreq, double segmentStopFreq, Moving2ndLOSelectEnum arg, int segmentIndex);
        /// <summary>
        /// Its legs are appended after the last LO segment, and their load timer is multiplied by
        /// 8.
        /// </summary>
        protected abstract LODataAcqSegment[] CalcRetraceSegments(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment);
        /// <summary>
        /// CalcTransitionSegments calls this with retraceSegment false for each leg.
        /// </summary>
        protected abstract LODataAcqSegment CalcTransitionSegment(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment, bool retraceSegment);
        protected abstract LODataAcqSegment GetTransitionSegment(double startFreq, double stopFreq, LODataAcqSegment fromLOSegment);
        /// <summary>
        /// CalculateAdditionalBreakForMoving2ndLO scans this array from both ends and expects
        /// ascending order.
        /// </summary>
        protected abstract double[] GetCurrentSegmentFreqArrOfMoving2ndLO(int segIndex, Moving2ndLOSelectEnum arg);

        #endregion

        #endregion
        #region Internal Classes

        #region Bitmap classes

        /// <summary>
        /// Packs a lock-angle DAC word. For example, DacValue 0x800 with PowerDownMode 1 packs to
        /// 0x1800; higher bits of either field are dropped.
        /// </summary>
        protected class LockAngleControl
        {
            public ushort DacValue;
            public byte PowerDownMode;
            /// <summary>
            /// 12-bit DAC value in bits 0 to 11, power-down mode in bits 12 and 13.
            /// </summary>
            public ushort LatchValue { get { return (ushort)((DacValue & 0x0FFF) | ((PowerDownMode & 0x0003) << 12)); } }
        }

        /// <summary>
        /// One-hot strobe bits: Init writes 0x04, and InitializeFullSweep and ResetStartCounter
        /// write 0x08.
        /// </summary>
        protected class StrobeValues
        {
            public const byte Strobe_SCL_RAM_Write = 0x01;
            public const byte Strobe_SCL_RAM_Read = 0x02;
            public const byte Strobe_SCL_SCD_Latch = 0x04;
            public const byte Strobe_Start_Counter = 0x08;
        }

        /// <summary>
        /// Packs per-segment control bits into one word. Each field keeps only its low bit, except
        /// SyncMode, which keeps two. For example, LastSegment 1 and SyncMode 2 with the default
        /// SetSampHold give 0x31.
        /// </summary>
        protected class SegmentControl
        {
            public byte LastSegment;
            public byte LOGateEnable;
            public byte ZeroSpan;
            public byte SyncMode;
            public byte SetSampHold = 1;
            public byte ErrorMode;
            public byte IntSwpSkipEnable;
            public byte LOReadyEnable;
            public byte FastLockEnable;
            public byte GatedSwpstatusEnable = 0;
            public byte DitherResetEnable;
            public byte ExtendLOReady;
            public byte StopFreqHold;
            public byte GateStepEnable;

            public uint LatchValue
            {
                get
                {
                    return (uint)
                    ((LastSegment & 0x0001)
                    | ((LOGateEnable & 0x0001) << 1)
                    | ((ZeroSpan & 0x0001) << 2)
                    | ((SyncMode & 0x0003) << 3)
                    | ((SetSampHold & 0x0001) << 5)
                    | ((ErrorMode & 0x0001) << 6)
                    | ((IntSwpSkipEnable & 0x0001) << 7)
                    | ((LOReadyEnable & 0x0001) << 8)
                    | ((FastLockEnable & 0x0001) << 9)
                    | ((GatedSwpstatusEnable & 0x0001) << 10)
                    | ((DitherResetEnable & 0x0001) << 11)
                    | ((ExtendLOReady & 0x0001) << 12)      // Extend LO ready 1.00ms after the sweep
                    | ((StopFreqHold & 0x0001) << 13)
                    | ((GateStepEnable & 0x0001) << 14)
                    );
                }
            }
        }

        /// <summary>
        /// Bit positions shared by the interrupt status, clear and enable paths.
        /// </summary>
        protected class LOInterrupts
        {
            public const ushort SRQEnable = 0x0001;
            public const ushort LockErrorTrue = 0x0002;
            public const ushort LOReadyTrue = 0x0004;
            public const ushort FailToLockErrorTrue = 0x0008;
            public const ushort DCM50MHzPSError = 0x0010;
            public const ushort DCM10MHzX5Error = 0x0020;
            public const ushort RelockTrue = 0x0040;	// Enable interrupt source 6 (relock true).
            public const ushort CycleSlipTrue = 0x0080;
            /// <summary>
            /// Evaluates to 0xFE, that is bits 1 to 7.
            /// </summary>
            public const ushort MaskRefIntBits = 0xFF ^ SRQEnable;		// Mask SRQEnable because we always want it enabled
        }

        /// <summary>
        /// Packs the general control word: state machine mode in bit 0, INT_SWP direct control in
        /// bits 1 and 2, load-counter and fast-lock direct control in bits 3 and 4, and counter
        /// reset in bit 5.
        /// </summary>
        protected class LOControl
        {
            public byte SSMMode;
            public byte INT_SWP_DC_Enable = 0;		// Direct control of INT_SWP
            public byte INT_SWP_DC_Value;		// INT_SWP DC control value (- only has effect when INT_SWP_DirectControl is true).
            public byte LoadCountersDC = 0;       // DC control of the LoadCounters bit in the HardwareControl latch.
            public byte FastLockDC = 0;	    // DC control of FastLock signal.
            public byte PrestoReset;		// Forces all counters in Presto to the reset state.

            public ushort LatchValue
            {
                get
                {
                    return (ushort)
                        ((SSMMode & 0x0001)
                        | ((INT_SWP_DC_Enable & 0x0001) << 1)
                        | ((INT_SWP_DC_Value & 0x0001) << 2)
                        | ((LoadCountersDC & 0x0001) << 3)
                        | ((FastLockDC & 0x0001) << 4)
                        | ((PrestoReset & 0x0001) << 5));
                }
            }
        }

        /// <summary>
        /// For example, filter band 3, loop gain 5 and bandwidth 1 pack to 0x4283.
        /// </summary>
        protected class LoopControl
        {
            public byte VcoFilterBand = 0;
            public byte LoopGain = 0;
            public byte LoopBandWidth = 0;

            public uint LatchValue
            {
                get
                {
                    // Filter band in bits 0 to 6, loop gain in bits 7 to 13, bandwidth select in
                    // bit 14.
                    return (uint)
                    ((VcoFilterBand & 0x7F)
                    | ((LoopGain & 0x7F) << 7)
                    | ((LoopBandWidth & 0x01) << 14)
                    );
                }
            }
        }

        #endregion

        #region Control Types

        protected enum ADCValues : int
        {
            /// <summary>
            /// Count span of a 12-bit ADC.
            /// </summary>
            ADCCountRange = 4096,
        }
        /// <summary>
        /// Several names share a value, so this enum acts as a set of constants rather than
        /// distinct states. SSM_Enabled is 0, which is why EnableSSM acts only while ControlSSM is
        /// non-zero.
        /// </summary>
        protected enum LOGeneralControlValues : int
        {
            SSM_Enabled = 0x0,
            SSM_Reset = 0x1,

            INT_SWP_DirectControl_Enable = 0x1,
            INT_SWP_SSM = 0x0,

            FastLock_DirectControl = 0x01,
            FastLock_SSM = 0x0,

            Presto_Enabled = 0x0,
            Presto_Reset = 0x1,

            LOGateMode = 0x01,
            NonGateMode = 0x00,

            SegmentModeNotZeroSpan = 0x0,
            SegmentModeZeroSpan = 0x1,

            SyncModeAuto = 0x00,
            SyncModeSync = 0x01,
            SyncModeDitherReset = 0x02,
            SyncModeIntSwp = 0x03,

            SSM_State_Delay = 10,			// 10 Seconds SSMstate for A5 to settle			
            CycleSlipTimerCountInit = 5000,
            UnlockTimerCountInit = 0xFFFFFF,
            DitherOrder3 = 7
        }

        protected enum Moving2ndLOSelectEnum : int
        {
            RemoveNull = 0,
            OnlyRemoveLOSpur = 1,
            OnlyRemoveRFResidualResponse = 2,
            RemoveLOSpurAndRFResidualResponse = 3,
            /// <summary>
            /// Aliases of RemoveNull.
            /// </summary>
            No = RemoveNull, RemoveNothing = RemoveNull, // DoubleVCOBaseSynthesizer, DoubleVCOLiteSynthesizer
        }

        #endregion

        #endregion
    }
}
