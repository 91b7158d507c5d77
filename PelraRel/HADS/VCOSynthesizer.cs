using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.Physics.Timing;
using HADS.SigAcq;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using CalFiles = PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
   /// <summary>
   /// The public latch fields are bound in Bind and written by the setup, programming and interrupt
   /// code below. Static fields hold tables shared by every instance, while m_ fields belong to one
   /// instance.
   /// </summary>
   public class VCOSynthesizer : Synthesizer
	{
		//*** VCO control register strobes
		public const byte STROBE_SCL_RAM_WRITE = 0x01;
		/// <summary>
		/// The strobe values are separate bits, and each is written to StrobeLatch on its own.
		/// Segment programming writes SCD_LATCH and then RAM_WRITE for every segment; after a full
		/// page it loads the start counter and then strobes RAM_READ.
		/// </summary>
		public const byte STROBE_SCL_RAM_READ = 0x02;
		public const byte STROBE_SCL_SCD_LATCH = 0x04;
		/// <summary>
		/// In every use below, StartCountLatch is written first and this strobe follows, so the
		/// counter loads the value that was just set. ResetStartCounter, InitializeFullSweep,
		/// ProgramSegmentPage, ProgramLOController and RetrieveSegment all keep that pairing.
		/// </summary>
		public const byte STROBE_START_COUNTER =  0x08; 
		
		/// <summary>
		/// Bit masks shared by the interrupt status, enable and clear registers. SRQEnable (bit 0)
		/// is the master bit: InterruptEnableMask strips it from the stored mask and ORs it back in
		/// when it writes the enables, InterruptClear never clears it, and StatusInterrupt acts
		/// only when the status register shows it set.
		/// </summary>
		protected class LOInterrupts
		{
		    public const ushort SRQEnable = 0x0001;
		    public const ushort Status0True = 0x0002;
		    public const ushort LockErrorTrue = 0x0004;
		    public const ushort CycleSlipTrue = 0x0008;
		    public const ushort LOReadyTrue = 0x0010;
		    public const ushort TUNERANGEnFalse = 0x0020;		
		    public const ushort FailToLockErrorTrue = 0x0040;
            public const ushort EndOfGate = 0x0080;
            /// <summary>
            /// RelockTrue is bit 10, value 1024. The fail-to-lock branch of StatusInterrupt writes
            /// 1024 straight into InterruptEnableMask, which leaves this bit as the only enabled
            /// one.
            /// </summary>
            public const short RelockTrue = 0x0400;	
		}
		
		// VCO control constants
		protected const double InitialRefFreq = 50E6;		// initial FracN ref freq
		/// <summary>
		/// BaseVcoSynthInit passes this start frequency and the reference frequency above to the
		/// fractional-N InitForRole.
		/// </summary>
		protected const double InitialStartFreq = 4.0E9;	// LO initial setup frequency
		/// <summary>
		/// Converts a segment's LoadTimer, given in seconds, into counts for LoadTimerCountLatch.
		/// Example: 300e-6 s × 50E6 = 15000 counts after Math.Ceiling.
		/// </summary>
		protected const double LoadTimerClockRate = 50E6;	// MHz

		// the max sweep rates of the VCO in each band
		private const double BaseBandSweepRateSLN = 600E9;
		/// <summary>
		/// In external-mixer tables, LO band 0 gets 0.8 × |harmonic| × rate / 2 and higher bands
		/// get |harmonic| × rate. Example for harmonic 2 in band 0: 0.8 × 2 × 600E9 / 2 = 480E9 for
		/// SLN. These rates are also the defaults when a cal row has no sweep rate, and the SLW
		/// rate sets the speed of transition segments.
		/// </summary>
		private const double BaseBandSweepRateSLW = 2.5E12;
		
		/// <summary>
		/// Used as VCOHarmonic in external-mixer tables: LO band 0 entries get 4 and higher bands
		/// get 8.
		/// </summary>
		private const int NumVcoBands = 4;

        /* ------------------- Added rev 44959 ------------------- */
        public bool UseTransitionSegments = true;
        /* ------------------- End Added rev 44959 ------------------- */

        /* -------------------- Added rev 56827 --------------------*/
        public Latch SafeStateLatch;
        /* ------------------- End Added rev 56827 -------------------*/

        // register latches  see VCO Synth DataSheet
        public Latch InterruptsStatusLatch;
        /// <summary>
        /// The interrupt latches are used by InterruptEnableMask, InterruptRegister and
        /// InterruptClear. Keep writes to them in those properties so the SRQ disable, clear and
        /// re-enable order stays intact.
        /// </summary>
        public Latch SRQ_StatusLatch;
        public Latch InterruptsEnableLatch;
        public Latch SRQ_EnableLatch;
        public Latch InterruptsClearLatch;
        public Latch StatusLatch;
        /// <summary>
        /// In the code below, writes to these SclLatch segment latches are followed by a
        /// STROBE_SCL_SCD_LATCH strobe. During segment programming a STROBE_SCL_RAM_WRITE strobe
        /// follows as well, storing the values in segment RAM.
        /// </summary>
        public SclLatch SegmentControlLatch;
        public SclLatch LoopControlLatch;
        public Latch ControlLatch;
        public Latch ControlPretuneRate;
        public Latch ControlFastLockLatch;
        public Latch ControlPretuneMltReset;
        public Latch ControlPretuneEnableDC;
        public Latch ControlSwprunDC;
        public Latch ControlIntSwpDCLatch;
        public Latch ControlSSM;
        public SclLatch LoopGainControlLatch;
        /// <summary>
        /// Every strobe is its own write, so the order of Set calls here is the order of the
        /// hardware actions: counter load, then counter strobe, then RAM read or write.
        /// </summary>
        public Latch StrobeLatch;
        public Latch StartCountLatch;
        public Latch StepStrobeCountLatch;
        public SclLatch LoadTimerCountLatch;
        public SclLatch CycleSlipTimerCountLatch;
        /// <summary>
        /// BaseVcoSynthInit sets this to 0xFFFFFF, the largest value that fits in 24 bits.
        /// </summary>
        public Latch UnlockTimerLatch;
        public Latch AutoRefPhaseShift;
        public Latch AutoFNRefPhaseShift;
        public Latch FNRefPhaseShift;
        public Latch ReadFNRefPhaseShift;
        public Latch VtuneOffset;
        public Latch LockAngle;
        public Latch StatusCycleSlip;
        /// <summary>
        /// Raw ADC counts. The voltage properties scale them at 2.5 V over 4096 counts and then
        /// undo the divider with ADCConvert.
        /// </summary>
        public Latch AdcTuneVoltage;
        public Latch AdcLoopIntegratorVoltage;
        public Latch AdcGround;
        public Latch AdcDetectorVoltage;
        public Latch Adc2ndDoublerAlcDetectorVoltage;
        public Latch AdcBiasVoltage;
        public Latch AdcTemperature;
        /// <summary>
        /// ControlCodeVersion reads this only when it is bound, so an instance that has not been
        /// bound reports version 0.
        /// </summary>
        public Latch SynthesizerFpgaCodeRev;
        public Latch Debug;
		public Latch DebugRead;
		//ADCs for the synth
        
        public SclLatch StepRateCountLatch;
        /// <summary>
        /// A 64-bit step count is split: its low 16 bits go to StepCountLatch and the value shifted
        /// right by 16 goes to StepCountMSBLatch. Example: 0xFFFFFFFF writes 0xFFFF to each.
        /// </summary>
        public Latch StepCountLatch;
        public Latch StepCountMSBLatch;
        public SclLatch DelayCompensationLatch;
		public SclLatch SweepDelayCounterLatch;
		public SclLatch PostSweepDelayCounterLatch;
        public SclLatch PretuneOffsetLatch;
        public SclLatch PretuneSlopeLatch;
        /// <summary>
        /// Bind does not bind these. DirectSetPretuneDAC writes zero to them only when they are
        /// non-null.
        /// </summary>
        public SclLatch LO_PRETUNE_D2;
        public SclLatch LO_PRETUNE_D3; 
        public SclLatch LoopCtrlPLPF;
        public SclLatch LoopCtrlBand;
        public SclLatch LoopCtrlPllShortN;
		public SclLatch LoopCtrlWideBw;
		public SclLatch GateMode;
		/// <summary>
		/// Bind does not bind these two either. ProgramLOController writes them only when they are
		/// non-null and Bound, using a flag of 1 whenever the segment's skip count is non-zero.
		/// </summary>
		public SclLatch LoopCtrlSkipIntSwp;
		public SclLatch SkipIntSwpCount;
        public SclLatch SegmentCtrlRefSelect;
        public SclLatch SegmentCtrlHoldPretune;
        public SclLatch SegmentCtrlPretuneEnable;
		/// <summary>
		/// Read and written through ReadFaultDetectiveData and WriteFaultDetectiveData when the cal
		/// file number is EepromCalDataEnum.FaultDetectiveFileNum.
		/// </summary>
		public EepromLatch LoFaultDetLatch;
		public Latch VCOReference;
        
        // calibration data for hardware work-arounds
		public EepromLatch FracNDelayCalLatch; 
        public EepromLatch VcoRefDacCalLatch;

        // MXA package
        public double m_IFSettling = 0.0;
        public int m_VCOReference;
		
        /// <summary>
        /// Cal file names must be set before Bind. Bind subscribes to the narrow and 40 MHz tables
        /// by these names, and Shutdown looks the files up again by the same names to unsubscribe,
        /// so the names must not change in between.
        /// </summary>
        public string NarrowScarletIFBandBreaksCalFile;
		public string NarrowIFBandBreaksCalFile; 
		public string IFBandBreaks40MHzBWCalFile;


		public string NarrowIFBandBreaksWithPSCalFile;
		public string IFBandBreaks40MHzBWWithPSCalFile;
        public string VCOSynthInternalFactorsWithPSCalFile;
        /// <summary>
        /// When LO nulling is not supported, this row of the preselection band-break and factor
        /// tables is dropped and the rows after it move down one index.
        /// </summary>
        public int VCOBandBreakDeleteBreakWithPS;
		/// <summary>
		/// Added to every band-index threshold in MapLOBandToHarmonicBand, SetPriority and the two
		/// BandLockAdjust methods while preselection frequencies are in effect and WBTDS is not.
		/// </summary>
		public int PSFreqsInEffectIndexWithPS;
		

		/// <summary>
		/// The WBTDS counterparts of the fields above. Bind skips any of these files whose name is
		/// null, empty or whitespace, so they can be left unset.
		/// </summary>
		public string NarrowIFBandBreaksForWBTDSWithPSCalFile;
		public string IFBandBreaks40MHzBWForWBTDSWithPSCalFile;
        public string VCOSynthInternalFactorsForWBTDSWithPSCalFile;
        public int VCOBandBreakDeleteBreakForWBTDSWithPS;
		public int PSFreqsInEffectIndexForWBTDSWithPS;

	        // protected member variables
        protected double m_FrequencyOffsetForSpurAvoidance = 0.0;	// spur avoidance frequency
        /// <summary>
        /// PostPreviewFullSweep appends the closing retrace only while this is true.
        /// </summary>
        protected bool AddFinalRetrace= true;         // add a retrace for last segment
        /// <summary>
        /// Whenever the counter is reset, the start counter gets this value and the fractional-N is
        /// set to this value + 1; with the default 0 those are segments 0 and 1.
        /// </summary>
        protected int m_DefaultStartCounterValue = 0; // always use segment 0 for the start counter
        
        /// <summary>
        /// Found in Bind under the name "LOFracN_" + Suffix. PageSize falls back to the base class
        /// while this is null.
        /// </summary>
        protected IFracN m_FracN = null;  // pointer to Fractional-N
        /// <summary>
        /// The bus controller whose SRQnInterrupt event drives StatusInterrupt. SyncIo on it pushes
        /// pending latch writes to the hardware.
        /// </summary>
        protected ILBControl m_BusCtrl = null;
        protected HWCapabilitiesContainer m_hwCapability = null;
        /// <summary>
        /// Kept so that Shutdown removes exactly the delegate Bind added to SRQnInterrupt.
        /// </summary>
        protected EventHandler m_EventHandler = null;

		/// <summary>
		/// Replaces the default load-timer clock of 10 in ProgramLOController when the product
		/// family string matches the one tested there and fast lock is enabled. With 1 the
		/// cycle-slip timer is 1/10000 s or 1/63000 s instead of ten times that.
		/// </summary>
		protected int m_nTimeConstantsForEXT = 1;
        
		// EEPROM data and methods for band crossing workarounds
		private static VCOSynthesizer sm_DataTableEventsConnecter;

		/// <summary>
		/// Delegates stored so Shutdown can remove exactly the handlers Bind added; each stays null
		/// when its cal file was not found. Only the instance stored in sm_DataTableEventsConnecter
		/// subscribes these, because Bind sets that field on the first call and Shutdown clears it.
		/// </summary>
		private static CalFiles.BasicCalFile.ItemChangedEventHandler sm_NarrowIFBandBreaks,
            sm_40MHzIFBWBandBreaks,
            sm_WideIFBandBreaks,
            sm_AlternateNarrowIFBandBreaks,
            sm_Alternate40MHzIFBWBandBreaks,
            sm_AlternateWideIFBandBreaks,
            sm_UltraWideIFBandBreaks,
            sm_SynthBandBreaksLOFreq,
            sm_Scarlett330MHzIFBandBreaksWithPSRev3,
            sm_Scarlett840MHzIFBandBreaksWithPSRev3,
            sm_Scarlett330MHzIFBandBreaks,
            sm_Scarlett840MHzIFBandBreaks;
        

        private static CalFiles.SynthCalFile.ItemChangedEventHandler sm_SynthInternalFactors,
            sm_SynthInternalFactorsLOFreq,
            sm_AlternateSynthInternalFactors;

        private static CalFiles.SynthScarlettCalFile.ItemChangedEventHandler sm_SynthScarlett330MHzInternalFactorsWithPSRev3,
            sm_SynthScarlett840MHzInternalFactorsWithPSRev3,
            sm_SynthScarlett330MHzInternalFactors,
            sm_SynthScarlett840MHzInternalFactors;

		/// <summary>
		/// Shared band-break dictionaries. The constructor creates them once and the RowChanged
		/// handlers below fill them. BindDataTables and BandBreaksHt choose among them by IF
		/// frequency and mode.
		/// </summary>
		private static Dictionary<int, BandBreakInfo> sm_NarrowBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_40MHzIFBWBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_WideBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_UltraWideBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_LOBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_AlternateNarrowBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_Alternate40MHzIFBWBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_AlternateWideBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_Scarlett330MHzWithPSRev3IFBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_Scarlett840MHzWithPSRev3IFBandBreaksDict;

        private static Dictionary<int, BandBreakInfo> sm_Scarlett330MHzIFBandBreaksDict;
        private static Dictionary<int, BandBreakInfo> sm_Scarlett840MHzIFBandBreaksDict;
        /// <summary>
        /// Shared internal factor tables, filled by SynthFactorsRowChanged or
        /// SynthScarlettInternalFactorsRowChanged. PreviewFullSweep reads the chosen one through
        /// UpdateInternalFactors whenever m_newInternalTable is set.
        /// </summary>
        private static InternalTableContainer sm_SynthFactorsDict;
        private static InternalTableContainer sm_AlternateSynthFactorsDict;
        private static InternalTableContainer sm_SynthFactorsLOFreqDict;

        private static InternalTableContainer sm_SynthScarlettFactors330MHzWithPSRev3Dict;
        private static InternalTableContainer sm_SynthScarlettFactors840MHzWithPSRev3Dict;

        private static InternalTableContainer sm_SynthScarlettFactors330MHzDict;
        private static InternalTableContainer sm_SynthScarlettFactors840MHzDict;

		// EEPROM data and methods for band crossing workarounds in external mixing mode
		private static Hashtable sm_ExternalMixingBandTableHt;

		/// <summary>
		/// Handlers for the preselection tables. Their file names come from the instance fields
		/// above, and Shutdown unsubscribes them by those same names.
		/// </summary>
		private static CalFiles.BasicCalFile.ItemChangedEventHandler sm_NarrowIFBandBreaksWithPS,
            sm_40MHzIFBandBreaksWithPS;
                
		private static CalFiles.SynthCalFile.ItemChangedEventHandler sm_SynthInternalFactorsWithPS;
		
		/// <summary>
		/// Fills sm_VCOBandBreakCountOptionWithPSHt with one count per preselector option row.
		/// </summary>
		private static CalFiles.BasicCalFile.ItemChangedEventHandler sm_VCOBandBreakCountOptionWithPS;

		private static CalFiles.BasicCalFile.ItemChangedEventHandler sm_NarrowIFBandBreaksForWBTDSWithPS,
			sm_40MHzIFBandBreaksForWBTDSWithPS;
                
		private static CalFiles.SynthCalFile.ItemChangedEventHandler sm_SynthInternalFactorsForWBTDSWithPS;
        
		private static CalFiles.BasicCalFile.ItemChangedEventHandler sm_VCOBandBreakCountOptionForWBTDSWithPS;

        /// <summary>
        /// Maps an RFPresel_OptionEnum name to the highest band-break index allowed with
        /// preselection. CheckPSBandBreaksAgainstOptions compares row indices against the count
        /// stored here.
        /// </summary>
        private static Hashtable sm_VCOBandBreakCountOptionWithPSHt;
        private static Dictionary<int, BandBreakInfo> sm_NarrowBandBreaksWithPSDict;
        private static Dictionary<int, BandBreakInfo> sm_40MHzIFBWBandBreaksWithPSDict;
        private static InternalTableContainer sm_SynthFactorsWithPSDict;
        private static Hashtable sm_VCOBandBreakCountOptionForWBTDSWithPSHt;
        private static Dictionary<int, BandBreakInfo> sm_NarrowBandBreaksForWBTDSWithPSDict;
        private static Dictionary<int, BandBreakInfo> sm_40MHzIFBWBandBreaksForWBTDSWithPSDict;
        private static InternalTableContainer sm_SynthFactorsForWBTDSWithPSDict;

        /// <summary>
        /// Per-band VCO sensitivity. VCOSensitivityRowChanged writes only rows above 0, so index 0
        /// always keeps 0.0.
        /// </summary>
        protected double[] m_vcoSens = new double[4] { 0.0, 3.5E7, 3.5E7, 3.5E7 };
        protected CalFiles.BasicCalFile.ItemChangedEventHandler m_VCOPrestoDelay = null;
        /// <summary>
        /// Set from row 1 of the presto delay cal file. Row 0 is ignored and any other row throws.
        /// </summary>
        protected int m_PrestoDelay = 0;
        protected CalFiles.BasicCalFile.ItemChangedEventHandler m_VCOSensitivity = null;
        protected CalFiles.BasicCalFile.ItemChangedEventHandler m_VCOLockAngleDac = null;
        /// <summary>
        /// Row 1 of the lock-angle cal file. BaseVcoSynthInit writes whatever value it holds at
        /// that time to the LockAngle latch.
        /// </summary>
        protected int m_VCOLockAngle = 0;
        protected CalFiles.BasicCalFile.ItemChangedEventHandler m_VCOPrestoSigmaDeltaOrder = null;
        /// <summary>
        /// ProgramLOController uses the degrade order as the dither run when the first data-acq
        /// segment's loop bandwidth is 1, and the normal order otherwise. Capability slot 0 reads
        /// "VCO_PN1" while the two orders are equal.
        /// </summary>
        protected int m_VCOSigmaDeltaOrder = 0;
        protected int m_VCOSigmaDeltaOrderDegrade = 0;

        /// <summary>
        /// Pretune slope and offset for LO bands 1 to 3 and references 0 and 1.
        /// VCOPretuneCalRowChanged fills them and FindSlopeAndOffset reads them; until cal data
        /// arrives they stay 0.0, which gives a zero pretune slope and offset.
        /// </summary>
        protected double m_SlopeBand1Ref0 = 0.0;
        protected double m_OffsetBand1Ref0 = 0.0;
        protected double m_SlopeBand2Ref0 = 0.0;
        protected double m_OffsetBand2Ref0 = 0.0;
        protected double m_SlopeBand3Ref0 = 0.0;
        protected double m_OffsetBand3Ref0 = 0.0;
        protected double m_SlopeBand1Ref1 = 0.0;
        protected double m_OffsetBand1Ref1 = 0.0;
        protected double m_SlopeBand2Ref1 = 0.0;
        protected double m_OffsetBand2Ref1 = 0.0;
        protected double m_SlopeBand3Ref1 = 0.0;        
        protected double m_OffsetBand3Ref1 = 0.0;

        protected string m_DebugLogFileName = "C:\\temp\\debugLog.txt";
        /// <summary>
        /// The pretune DAC code shared by the PretuneOffset setter, DirectSetPretuneDAC and both
        /// ZeroIntegratorVoltage searches. The setter stores negative values as 16-bit two's
        /// complement.
        /// </summary>
        protected int m_iPretuneOffset;
        /// <summary>
        /// ProgramLOController saves these two steps for soft-gated segments.
        /// SoftwareGateControlBackupStep swaps the backup step in, steps once and then restores the
        /// data-acq step.
        /// </summary>
        protected NFDeltaInfo m_GateBackupStep;
        protected NFDeltaInfo m_DataAcqStep;

        /// <summary>
        /// Looked up in Bind and switched on in BaseVcoSynthInit when present; it is null when that
        /// hardware does not exist.
        /// </summary>
        private SignalConnection m_Ref4800MHzClock;
        /// <summary>
        /// The last image-shift state seen. CalculateCapability and PreviewFullSweep compare
        /// against it to notice a change and then store the new state.
        /// </summary>
        private SoftwarePreselectionConfig.PreselectorMixerState m_SoftwarePreselectionMixerState;

        /// <summary>
        /// Byte layout of the two EEPROM records. The FracN delay record has 4 bytes with the delay
        /// at byte 2. The ref DAC record has 12 bytes: an 8-byte value at bytes 2 to 9 and the DAC
        /// byte at 10.
        /// </summary>
        private const int VCOFRACNDELAYBYTELEN = 4;
        private const int VCOFRACNDELAYINDEX = 2;
        private const int VCOREFDACBYTELEN = 12;
        private const int VCOREFDACINDEX = 10;

        /// <summary>
        /// External-mixing LO limits indexed by LO band. Undoubled bands use all four swept entries
        /// (0 to 3) and doubled bands the three doubler entries (0 to 2). Adjacent ranges overlap:
        /// swept band 0 ends at 4.625E9 while band 1 starts at 4.525E9.
        /// </summary>
        private readonly double[] SweptMinExtMixLOFreq = new double[] { 3.65E9, 4.525E9, 5.68E9, 7.2E9 };
        private readonly double[] SweptMaxExtMixLOFreq = new double[] { 4.625E9, 5.78E9, 7.3E9, 8.9E9 };
        private readonly double[] WaimeaDoublerMinExtMixLOFreq = new double[] { 3.9E9, 4.525E9, 5.68E9 };
        private readonly double[] WaimeaDoublerMaxExtMixLOFreq = new double[] { 4.625E9, 5.78E9, 7.05E9 };

        /// <summary>
        /// While true, CalcFirstTransitionSegments adds no lead-in segment, even for list sweeps or
        /// accuracy-mode zero span.
        /// </summary>
        protected bool zeroSpanStepping = false;
	
		/// <summary>
		/// One field per bit group of the segment control word. LatchValue packs them: Mode is bits
		/// 0-2, Sync bits 3-4, SetSampleAndHold bit 5, ErrorMode bits 6-7 and the rest single bits
		/// 8 to 15. A value wider than its slot is ORed into the next field.
		/// </summary>
		protected struct SegmentControl
		{
			public  ulong LatchValue
			{
				// Example: Mode 7 (6 plus the last-segment bit), Sync 3 and PretuneEnable 1 give
				// 0x07 | 0x18 | 0x2000 = 0x201F.
				get
				{
					// compose control latch value
					return (ulong)(this.Mode				
							|(this.Sync << 3)						
							|(this.SetSampleAndHold << 5)
							|(this.ErrorMode << 6)
							|(this.LOReadyEnable << 8)						
							|(this.FastLockEnable << 9)
							|(GatedSwpstatusEnable << 10)
							|(RefSelect << 11)
							|(HoldPretune << 12)							
							|(PretuneEnable << 13)
							|(DitherResetEnable << 14)
							|(ExtendLOReady << 15));
				}
			}

			/// <summary>
			/// ProgramLOController writes 0 for swept, 2 for stepped or a swept segment with held
			/// pretune, and 6 for tune or non-step zero span, then ORs in 1 on the last segment of
			/// a page.
			/// </summary>
			public ushort Mode;
			/// <summary>
			/// ProgramLOController writes 0 for auto advance and 3 for advance on a sync input.
			/// </summary>
			public ushort Sync;
			public ushort SetSampleAndHold;
			public ushort ErrorMode;
			public ushort LOReadyEnable;
			public ushort FastLockEnable;
			public ushort GatedSwpstatusEnable;			
			public ushort RefSelect;
			
			// supplemente this data sheet with "hold pretune" for the purpose of getting out of
			// IF limit fault without changing the ref select bit 7 which is supposed to be undefined
			public ushort HoldPretune;	// hold pretune + and - on IF limit fault
			public ushort PretuneEnable;
			public ushort DitherResetEnable;
			public ushort ExtendLOReady;
		}

		/// <summary>
		/// The enabled interrupt bits without SRQEnable. While it is zero, StatusInterrupt ignores
		/// every SRQ.
		/// </summary>
		protected ushort m_SRQnMask = 0; // don't interrupt on SRQ

		/// <summary>
		/// Each shared table is created only when it is still null, so a later instance reuses the
		/// tables that earlier instances' handlers have already filled.
		/// </summary>
		public VCOSynthesizer()
		{
			if (sm_NarrowBandBreaksDict == null)
				sm_NarrowBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_40MHzIFBWBandBreaksDict == null)
				sm_40MHzIFBWBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_WideBandBreaksDict == null)
				sm_WideBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_UltraWideBandBreaksDict == null)
				sm_UltraWideBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_AlternateNarrowBandBreaksDict == null)
				sm_AlternateNarrowBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_Alternate40MHzIFBWBandBreaksDict == null)
				sm_Alternate40MHzIFBWBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_AlternateWideBandBreaksDict == null)
				sm_AlternateWideBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_Scarlett330MHzWithPSRev3IFBandBreaksDict == null)
				sm_Scarlett330MHzWithPSRev3IFBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_Scarlett840MHzWithPSRev3IFBandBreaksDict == null)
				sm_Scarlett840MHzWithPSRev3IFBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_Scarlett330MHzIFBandBreaksDict == null)
				sm_Scarlett330MHzIFBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_Scarlett840MHzIFBandBreaksDict == null)
				sm_Scarlett840MHzIFBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_LOBandBreaksDict == null)
				sm_LOBandBreaksDict = new Dictionary<int, BandBreakInfo>();
			if (sm_SynthFactorsDict == null)
				sm_SynthFactorsDict = new InternalTableContainer();
			if (sm_AlternateSynthFactorsDict == null)
				sm_AlternateSynthFactorsDict = new InternalTableContainer();
			if (sm_SynthFactorsLOFreqDict == null)
				sm_SynthFactorsLOFreqDict = new InternalTableContainer();
			if (sm_SynthScarlettFactors330MHzWithPSRev3Dict == null)
				sm_SynthScarlettFactors330MHzWithPSRev3Dict = new InternalTableContainer();
			if (sm_SynthScarlettFactors840MHzWithPSRev3Dict == null)
				sm_SynthScarlettFactors840MHzWithPSRev3Dict = new InternalTableContainer();
			if (sm_SynthScarlettFactors330MHzDict == null)
				sm_SynthScarlettFactors330MHzDict = new InternalTableContainer();
			if (sm_SynthScarlettFactors840MHzDict == null)
				sm_SynthScarlettFactors840MHzDict = new InternalTableContainer();
			if (sm_NarrowBandBreaksWithPSDict == null)
				sm_NarrowBandBreaksWithPSDict = new Dictionary<int, BandBreakInfo>();
			if (sm_SynthFactorsWithPSDict == null)
				sm_SynthFactorsWithPSDict = new InternalTableContainer();
			if (sm_40MHzIFBWBandBreaksWithPSDict == null)
				sm_40MHzIFBWBandBreaksWithPSDict = new Dictionary<int, BandBreakInfo>();
			if (sm_VCOBandBreakCountOptionWithPSHt == null)
				sm_VCOBandBreakCountOptionWithPSHt = new Hashtable();
			if (sm_NarrowBandBreaksForWBTDSWithPSDict == null)
				sm_NarrowBandBreaksForWBTDSWithPSDict = new Dictionary<int, BandBreakInfo>();
			if (sm_SynthFactorsForWBTDSWithPSDict == null)
				sm_SynthFactorsForWBTDSWithPSDict = new InternalTableContainer();
			if (sm_40MHzIFBWBandBreaksForWBTDSWithPSDict == null)
				sm_40MHzIFBWBandBreaksForWBTDSWithPSDict = new Dictionary<int, BandBreakInfo>();
			if (sm_VCOBandBreakCountOptionForWBTDSWithPSHt == null)
				sm_VCOBandBreakCountOptionForWBTDSWithPSHt = new Hashtable();

			// Starts at -1; BaseVcoSynthInit sets both this and BandLock back to -1 as well.
			this.LOBandLock = -1;
			this.m_StatusReporter = global::StatusReporter.Instance;
			// VCOPrestoSigmaDeltaOrderRowChanged rewrites slot 0 as "VCO_PN2" whenever the two
			// sigma-delta orders differ.
			m_Capabilities[0] = "VCO_PN1";
			m_Capabilities[1] = "FixedTuned,Swept";
			m_Capabilities[2] = "SLW,SLN";
		}

		#region properties

        /// <summary>
        /// Returns 0 while the revision latch is unbound. That holds before Bind and for instances
        /// whose Name contains "PredictSettings", because Bind returns before binding their
        /// latches.
        /// </summary>
        public override ushort ControlCodeVersion
		{
			get
			{
				ushort x = 0;
				if (SynthesizerFpgaCodeRev.Bound) 
					SynthesizerFpgaCodeRev.Get(ref x);
				return x;
			}
		}

		#endregion

		#region Overrides of synthesizer
		/// <summary>
		/// Scales counts at 2.5 V over 4096, then undoes the 17.8/1.96 divider. Example: 2048
		/// counts → 1.25 V → 1.25 + 1.25 × 17.8 / 1.96 ≈ 12.60 V; the 0..3 to 0..3 range mapping
		/// leaves the value unchanged. DirectSetPretuneDAC compares this reading against
		/// VtuneTarget.
		/// </summary>
		[AnalogDebugTestpoint("LOTuneVoltage")]
		public double TuneVoltage
		{
			get
			{
				int dwTune = 0;
				AdcTuneVoltage.Get(ref dwTune);
				double XTune = dwTune;
				XTune = XTune*2.5/4096;
				XTune = ADCConvert (XTune,1.96,17.8,0.0,3.0,0.0,3.0);
				return XTune;
			}
		}

		/// <summary>
		/// Undoes the 1.96/1.1 divider, then maps the sensed range 0.673..6.92 onto -13..13.
		/// Example: 2048 counts → 1.25 V → Va ≈ 3.477 → -13 + (3.477 - 0.673) × 26 / 6.247 ≈ -1.33
		/// V. The ZeroIntegratorVoltage searches drive this toward their offset argument.
		/// </summary>
		[AnalogDebugTestpoint("LOLoopIntegratorVoltage")]
		//readback of LO theoretical stepped Vint (Wallaby). EXT does not have this. ?
		public virtual double LoopIntegratorVoltage
		{
			get
			{
				int dwVint = 0;
				AdcLoopIntegratorVoltage.Get(ref dwVint);
				double XVint = dwVint;
				XVint = XVint*2.5/4096;
				XVint = ADCConvert (XVint,1.1,1.96,-13.0,13.0,0.673,6.92);
				return XVint;
			}
		}

		/// <summary>
		/// Reads the latch's Value property rather than calling Get, then applies the same scaling
		/// with a 6.81/2.15 divider: 1.25 V gives 1.25 + 1.25 × 6.81 / 2.15 ≈ 5.21 V.
		/// </summary>
		[AnalogDebugTestpoint("LOBiasVoltage")]
		//readback of LO BIAS (Wallaby).
		public double BiasVoltage
		{
			get
			{
				ulong bias = AdcBiasVoltage.Value;
				double dVbias = bias;
				dVbias = dVbias*2.5/4096;
				dVbias = ADCConvert (dVbias,2.15,6.81,0.0,3.0,0.0,3.0);
				return dVbias;
			}
		}

		/// <summary>
		/// Equal shunt and series values double the scaled voltage: 2048 counts → 1.25 V → 2.5 V.
		/// </summary>
		[AnalogDebugTestpoint("LODetectorVoltage")]
		//readback of LO Detector (Wallaby).
		public double DetectorVoltage
		{
			get
			{
				ulong det = AdcDetectorVoltage.Value;
				double dVdet = det;
				dVdet = dVdet*2.5/4096;
				dVdet = ADCConvert (dVdet,6.81,6.81,0.0,3.0,0.0,3.0);
				return dVdet;
			}
		}

		/// <summary>
		/// Returns 100 × the scaled voltage. Example: 1228 counts → 0.7495 V → 74.95.
		/// </summary>
		[AnalogDebugTestpoint("LOTemperature")]
		//readback of LO Temperature (C?) (Wallaby.)
		public double Temperature
		{
			get
			{
				ulong temperature = AdcTemperature.Value;
				double dTemperature = temperature;
				return dTemperature*100*2.5/4096;
			}
		}
		
		/// <summary>
		/// The plain scaled voltage with no divider correction. Example: 41 counts → about 0.025 V.
		/// </summary>
		[AnalogDebugTestpoint("LOGround")]
		//readback of LO analog ground (Wallaby).
		public double Ground
		{
			get
			{
				ulong ground = AdcGround.Value;
				double dGround = ground;
				return (dGround *2.5/4096);
			}
		}

		/// <summary>
		/// The same conversion as DetectorVoltage: the scaled voltage is doubled.
		/// </summary>
		[AnalogDebugTestpoint("LO2ndDoublerAlcDetectorVoltage")]
		//readback of LO 2X Driver VDet (Wallaby). Value not used on Sx and Wx.
		public double SecondDoublerAlcDetectorVoltage
		{
			get
			{
				ulong secDoublerAlcVoltage = Adc2ndDoublerAlcDetectorVoltage.Value;
				double dsecDoublerAlcVoltage = secDoublerAlcVoltage;
				dsecDoublerAlcVoltage = dsecDoublerAlcVoltage*2.5/4096;
				dsecDoublerAlcVoltage = ADCConvert (dsecDoublerAlcVoltage,6.81,6.81,0.0,3.0,0.0,3.0);
				return dsecDoublerAlcVoltage;
			}
		}

		/// <summary>
		/// Negative values are stored as 16-bit two's complement: -100 becomes 0x10000 - 100 =
		/// 65436. Setting the value also forces normal DAC updates and calls
		/// DirectSetPretuneDAC(100), so the set throws when the tune voltage does not come within
		/// range.
		/// </summary>
		public virtual int PretuneOffset
        {
            get	{	return m_iPretuneOffset;	}
            set
            {
                int x = value;

                if (value < 0)
                    x = 0x10000 + value;

                this.m_iPretuneOffset = x;
                // Writes the reset latch only when its value differs, which avoids a bus write
                // when it is already 1.
                if (ControlPretuneMltReset.Value != 1)
                    ControlPretuneMltReset.Set(1);
                DirectSetPretuneDAC(100);
            }
        }

		/// <summary>
		/// VCOPretuneCalRowChanged subtracts this from the cal row index. With 0, rows 1 to 12 map
		/// straight onto the twelve slope and offset fields.
		/// </summary>
		public virtual int VCOPretuneCalFileOffset
		{
			get	{ return 0; }
		}
 
		/// <summary>
		/// DirectSetPretuneDAC compares the measured tune voltage against this target. At 0.0 the
		/// check passes only while the tune voltage stays within 2.5 V of zero.
		/// </summary>
		public virtual double VtuneTarget
		{
			get	{ return 0.0; }
		}

        public override bool HwAccListIqConfigSupported { get { return true; } }
        #endregion // Overrides of synthesizer
        #region Protected property methods and members

        /// <summary>
        /// Returns the shared table, which exists only when Bind saw ExternalMixingSupported and
        /// Shutdown has not yet cleared it.
        /// </summary>
        protected override Hashtable ExternalMixingBandTables
        {
            get { return sm_ExternalMixingBandTableHt; }
        }

        /// <summary>
        /// The setter's order matters: disable the SRQ block, store the mask without SRQEnable,
        /// clear every pending interrupt, and only then write the enables with SRQEnable ORed in.
        /// Example: value 0x0044 is stored as 0x0044 and written as 0x0045. A mask of 0 leaves the
        /// enable register unwritten and SRQ disabled.
        /// </summary>
        protected ushort InterruptEnableMask
        {
            get	{ return this.m_SRQnMask; }

            set
            {
                SRQ_EnableLatch.Set((ushort)0); // always disable the SRQ condition block
                m_SRQnMask = (ushort)(value & ~LOInterrupts.SRQEnable); // zero unused bits
                
                InterruptClear = 0; // clear all interrupts
                // The enables are written only for a non-zero mask, so an empty mask never turns
                // the master SRQEnable bit on.
                if (this.m_SRQnMask != 0)
                    InterruptsEnableLatch.Set((ushort)(m_SRQnMask | LOInterrupts.SRQEnable)); // the enable bits must always be 1 unless this is the main enable SRQ condition register
            }
        }

        /// <summary>
        /// Reads the status latch on every access, so two reads can differ.
        /// </summary>
        protected ushort InterruptRegister
        {
            get
            {
                ushort x  = 0;
                InterruptsStatusLatch.Get(ref x);
                return x;
            }
        }
        
        /// <summary>
        /// Clears the given bits, with SRQEnable always removed. A value of 0 means: read the
        /// status register and clear exactly the bits that were read, writing nothing when none are
        /// set. Example: a status of 0x0045 with value 0 clears 0x0044.
        /// </summary>
        protected virtual ushort InterruptClear
        {
            set
            {
                value = (ushort)(value & ~LOInterrupts.SRQEnable); // reserved for future use

                if (value == 0)
                {
                    value = (ushort)(InterruptRegister & ~LOInterrupts.SRQEnable);
                    if (value != 0)
                        InterruptsClearLatch.Set(value);    // read the register and then clear what we read
                }
                else
                    InterruptsClearLatch.Set(value);
            }
        }

        /// <summary>
        /// InitializeFullSweep sets this to 1 while the segments are programmed and back to 0 after
        /// the start counter has been reset.
        /// </summary>
        protected virtual int ControlFastLock  // get or put the fast lock state
        {
            get	{ return (int)ControlFastLockLatch.Value;	}
            set	{ ControlFastLockLatch.Set(value); }
        }
        #endregion // protected properties and members

        #region Overrides of synthesizer
        /// <summary>
        /// Segments per hop-RAM page come from the fractional-N once it is bound.
        /// InitializeFullSweep builds its LOSegmentTable with this page size.
        /// </summary>
        public override int PageSize()
		{
			int nPageSize = 0;
			if (this.m_FracN != null)
				nPageSize = this.m_FracN.HopRamSets;
			else
				nPageSize = base.PageSize ();
			return nPageSize;
		}

		/// <summary>
		/// Subscribes the shared cal-table handlers once per process (guarded by
		/// sm_DataTableEventsConnecter) and the per-instance handlers on every call, then binds the
		/// latches and wires the SRQ handler. An instance whose Name contains "PredictSettings"
		/// stops after the cal subscriptions, so its latches stay unbound and it never becomes
		/// Synthesizer.thisLO.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind (hwMgr);
			// Band tables are keyed by RF frequency unless a caller sets SpecifyLOFreqs;
			// BindDataTables then switches to the LO-frequency tables.
			this.SpecifyLOFreqs = false;                   
			
            // Only the first instance to bind enters this block, and it stays the owner until its
            // Shutdown clears the field.
            if (VCOSynthesizer.sm_DataTableEventsConnecter == null)
			{
				VCOSynthesizer.sm_DataTableEventsConnecter = this;

				// The external-mixing table exists only when supported. Lock and Unlock skip the
				// Monitor calls while it is null.
				if (ExternalMixingSupported)
					sm_ExternalMixingBandTableHt = new Hashtable();

				// Each cal file is fetched with an as-cast, so a missing file or one of another
				// type leaves its handler unsubscribed and its static field null.
				BasicCalFile gafVCOBandBreakCountOptionWithPS = AlignDataFactory.Instance.GetCalFile ("VCOBandBreakCountRFPreselOptionWithPS") as BasicCalFile;
				if (gafVCOBandBreakCountOptionWithPS != null)
					gafVCOBandBreakCountOptionWithPS.ItemChanged += VCOSynthesizer.sm_VCOBandBreakCountOptionWithPS = new BasicCalFile.ItemChangedEventHandler(VCOBandBreakCountOptionWithPSRowChanged);

                BasicCalFile gafVCOBandBreaksForScarlett330MHzWithPSRev3 = AlignDataFactory.Instance.GetCalFile("VCOScarlett330MHzBandBreaksWithPSRev3") as BasicCalFile;
                if (gafVCOBandBreaksForScarlett330MHzWithPSRev3 != null)
                    gafVCOBandBreaksForScarlett330MHzWithPSRev3.ItemChanged += VCOSynthesizer.sm_Scarlett330MHzIFBandBreaksWithPSRev3 =
                        new BasicCalFile.ItemChangedEventHandler(Scarlett330MHzIFBandBreaksWithPSRev3RowChanged);

                BasicCalFile gafVCOBandBreaksForScarlett840MHzWithPSRev3 = AlignDataFactory.Instance.GetCalFile("VCOScarlett840MHzBandBreaksWithPSRev3") as BasicCalFile;
                if (gafVCOBandBreaksForScarlett840MHzWithPSRev3 != null)
                    gafVCOBandBreaksForScarlett840MHzWithPSRev3.ItemChanged += VCOSynthesizer.sm_Scarlett840MHzIFBandBreaksWithPSRev3 =
                        new BasicCalFile.ItemChangedEventHandler(Scarlett840MHzIFBandBreaksWithPSRev3RowChanged);

                BasicCalFile gafVCOBandBreaksForScarlett330MHz = AlignDataFactory.Instance.GetCalFile("VCOScarlett330MHzBandBreaks") as BasicCalFile;
                if (gafVCOBandBreaksForScarlett330MHz != null)
                    gafVCOBandBreaksForScarlett330MHz.ItemChanged += VCOSynthesizer.sm_Scarlett330MHzIFBandBreaks =
                        new BasicCalFile.ItemChangedEventHandler(Scarlett330MHzIFBandBreaksRowChanged);

                BasicCalFile gafVCOBandBreaksForScarlett840MHz = AlignDataFactory.Instance.GetCalFile("VCOScarlett840MHzBandBreaks") as BasicCalFile;
                if (gafVCOBandBreaksForScarlett840MHz != null)
                    gafVCOBandBreaksForScarlett840MHz.ItemChanged += VCOSynthesizer.sm_Scarlett840MHzIFBandBreaks =
                        new BasicCalFile.ItemChangedEventHandler(Scarlett840MHzIFBandBreaksRowChanged);

                LimiterPrefilterControl preselectorControl = hwMgr.GetHardware("LimiterPrefilterControl") as LimiterPrefilterControl;
                // Uses the configured name, so NarrowIFBandBreaksCalFile must be set before Bind
                // for the narrow table to be filled.
                BasicCalFile gafVCOBandBreaksNDM = AlignDataFactory.Instance.GetCalFile(this.NarrowIFBandBreaksCalFile) as BasicCalFile;
                if (gafVCOBandBreaksNDM != null)
                    gafVCOBandBreaksNDM.ItemChanged += VCOSynthesizer.sm_NarrowIFBandBreaks = new BasicCalFile.ItemChangedEventHandler(NarrowBandBreaksRowChanged);
                
                BasicCalFile gafVCOBandBreaksAlternateNDM = AlignDataFactory.Instance.GetCalFile("VCO_A_NarrowIFBandBreaks") as BasicCalFile;
                if (gafVCOBandBreaksAlternateNDM != null)
                    gafVCOBandBreaksAlternateNDM.ItemChanged += VCOSynthesizer.sm_AlternateNarrowIFBandBreaks = new BasicCalFile.ItemChangedEventHandler(Alternate_NarrowBandBreaksRowChanged);
                
                BasicCalFile gafVCOBandBreaksAlternate40MHz = AlignDataFactory.Instance.GetCalFile("VCO_A_40MHzIFBWBandBreaks") as BasicCalFile;
                if (gafVCOBandBreaksAlternate40MHz != null)
                    gafVCOBandBreaksAlternate40MHz.ItemChanged += VCOSynthesizer.sm_Alternate40MHzIFBWBandBreaks = new BasicCalFile.ItemChangedEventHandler(Alternate_40MHzIFBandBreaksRowChanged);
                
                BasicCalFile gafVCOBandBreaksAlternateWide = AlignDataFactory.Instance.GetCalFile("VCO_A_WideIFBandBreaks") as BasicCalFile;
                if (gafVCOBandBreaksAlternateWide != null)
                    gafVCOBandBreaksAlternateWide.ItemChanged += VCOSynthesizer.sm_AlternateWideIFBandBreaks = new BasicCalFile.ItemChangedEventHandler(Alternate_WideIFBandBreaksRowChanged);

                BasicCalFile gafVCOBandBreaks40MHz = AlignDataFactory.Instance.GetCalFile(this.IFBandBreaks40MHzBWCalFile) as BasicCalFile;
                if (gafVCOBandBreaks40MHz != null)
                    gafVCOBandBreaks40MHz.ItemChanged += VCOSynthesizer.sm_40MHzIFBWBandBreaks = new BasicCalFile.ItemChangedEventHandler(FortyMHzIFBWBandBreaksRowChanged);

                BasicCalFile gafVCOBandBreaksWide = AlignDataFactory.Instance.GetCalFile("VCOWideIFBandBreaks") as BasicCalFile;
                if (gafVCOBandBreaksWide != null)
                    gafVCOBandBreaksWide.ItemChanged += VCOSynthesizer.sm_WideIFBandBreaks = new BasicCalFile.ItemChangedEventHandler(WideBandBreaksRowChanged);

                BasicCalFile gafVCOBandBreaksUltraWide = AlignDataFactory.Instance.GetCalFile("VCOUltraWideIFBandBreaks") as BasicCalFile;
                if (gafVCOBandBreaksUltraWide != null)
                    gafVCOBandBreaksUltraWide.ItemChanged += VCOSynthesizer.sm_UltraWideIFBandBreaks = new BasicCalFile.ItemChangedEventHandler(UltraWideBandBreaksRowChanged);

                BasicCalFile gafLOBandBreaks = AlignDataFactory.Instance.GetCalFile("VCOSynthBandBreaksLOFreq") as BasicCalFile;
                if (gafLOBandBreaks != null)
                    gafLOBandBreaks.ItemChanged += VCOSynthesizer.sm_SynthBandBreaksLOFreq = new BasicCalFile.ItemChangedEventHandler(LOBandBreaksRowChanged);
                
                SynthCalFile gafVCOSynthInternalFactors = AlignDataFactory.Instance.GetCalFile("VCOSynthInternalFactors") as SynthCalFile;
                if (gafVCOSynthInternalFactors != null)
                    gafVCOSynthInternalFactors.ItemChanged += VCOSynthesizer.sm_SynthInternalFactors = new SynthCalFile.ItemChangedEventHandler(SynthInternalFactorsRowChanged);

                SynthCalFile gafVCOSynthInternalFactorsAlternate = AlignDataFactory.Instance.GetCalFile("VCO_A_SynthInternalFactors") as SynthCalFile;
                if (gafVCOSynthInternalFactorsAlternate != null)
                    gafVCOSynthInternalFactorsAlternate.ItemChanged += VCOSynthesizer.sm_AlternateSynthInternalFactors = new SynthCalFile.ItemChangedEventHandler(AlternateSynthInternalFactorsRowChanged);

                SynthCalFile gafVCOSynthIntFactorsLOFreq = AlignDataFactory.Instance.GetCalFile("VCOSynthInternalLOFreq") as SynthCalFile;
                if (gafVCOSynthIntFactorsLOFreq != null)
                    gafVCOSynthIntFactorsLOFreq.ItemChanged += VCOSynthesizer.sm_SynthInternalFactorsLOFreq = new SynthCalFile.ItemChangedEventHandler(SynthInternalFactorsLOFreqRowChanged);
                
                SynthScarlettCalFile gafVCOSynthScarlett330MHzFactorsWithPSRev3 = AlignDataFactory.Instance.GetCalFile("VCOSynthInternalFactorsWithPSRev3Scarlett330MHz") as SynthScarlettCalFile;
                if (gafVCOSynthScarlett330MHzFactorsWithPSRev3 != null)
                    gafVCOSynthScarlett330MHzFactorsWithPSRev3.ItemChanged += VCOSynthesizer.sm_SynthScarlett330MHzInternalFactorsWithPSRev3 = new SynthScarlettCalFile.ItemChangedEventHandler(SynthScarlettInternalFactors330MHzWithPSRev3Changed);
                
                SynthScarlettCalFile gafVCOSynthScarlett840MHzFactorsWithPSRev3 = AlignDataFactory.Instance.GetCalFile("VCOSynthInternalFactorsWithPSRev3Scarlett840MHz") as SynthScarlettCalFile;
                if (gafVCOSynthScarlett840MHzFactorsWithPSRev3 != null)
                    gafVCOSynthScarlett840MHzFactorsWithPSRev3.ItemChanged += VCOSynthesizer.sm_SynthScarlett840MHzInternalFactorsWithPSRev3 = new SynthScarlettCalFile.ItemChangedEventHandler(SynthScarlettInternalFactors840MHzWithPSRev3Changed);

                SynthScarlettCalFile gafVCOSynthScarlett330MHzFactors = AlignDataFactory.Instance.GetCalFile("VCOSynthInternalFactorsScarlett330MHz") as SynthScarlettCalFile;
                if (gafVCOSynthScarlett330MHzFactors != null)
                    gafVCOSynthScarlett330MHzFactors.ItemChanged += VCOSynthesizer.sm_SynthScarlett330MHzInternalFactors = new SynthScarlettCalFile.ItemChangedEventHandler(SynthScarlettInternalFactors330MHzChanged);

                SynthScarlettCalFile gafVCOSynthScarlett840MHzFactors = AlignDataFactory.Instance.GetCalFile("VCOSynthInternalFactorsScarlett840MHz") as SynthScarlettCalFile;
                if (gafVCOSynthScarlett840MHzFactors != null)
                    gafVCOSynthScarlett840MHzFactors.ItemChanged += VCOSynthesizer.sm_SynthScarlett840MHzInternalFactors = new SynthScarlettCalFile.ItemChangedEventHandler(SynthScarlettInternalFactors840MHzChanged);

                BasicCalFile gafVCOBandBreaksNDMWithPS = AlignDataFactory.Instance.GetCalFile(this.NarrowIFBandBreaksWithPSCalFile) as BasicCalFile;
                if (gafVCOBandBreaksNDMWithPS != null)
                    gafVCOBandBreaksNDMWithPS.ItemChanged += VCOSynthesizer.sm_NarrowIFBandBreaksWithPS = new BasicCalFile.ItemChangedEventHandler(NarrowBandBreaksWithPSRowChanged);

                BasicCalFile gafVCOBandBreaks40MHzWithPS = AlignDataFactory.Instance.GetCalFile(this.IFBandBreaks40MHzBWWithPSCalFile) as BasicCalFile;
                if (gafVCOBandBreaks40MHzWithPS != null)
                    gafVCOBandBreaks40MHzWithPS.ItemChanged += VCOSynthesizer.sm_40MHzIFBandBreaksWithPS = new BasicCalFile.ItemChangedEventHandler(FortyMHzBandBreaksWithPSRowChanged);

                SynthCalFile gafVCOSynthInternalFactorsWithPS = AlignDataFactory.Instance.GetCalFile(this.VCOSynthInternalFactorsWithPSCalFile) as SynthCalFile;
                if (gafVCOSynthInternalFactorsWithPS != null)
                    gafVCOSynthInternalFactorsWithPS.ItemChanged += VCOSynthesizer.sm_SynthInternalFactorsWithPS = new SynthCalFile.ItemChangedEventHandler(SynthInternalFactorsWithPSRowChanged);
				// The three WBTDS files are optional: a null or whitespace name skips the lookup
				// entirely. The band-break count file below is always looked up.
				if (!String.IsNullOrWhiteSpace(NarrowIFBandBreaksForWBTDSWithPSCalFile))
				{
					BasicCalFile gafVCOBandBreaksNDMForWBTDSWithPS = AlignDataFactory.Instance.GetCalFile(this.NarrowIFBandBreaksForWBTDSWithPSCalFile) as BasicCalFile;
					if (gafVCOBandBreaksNDMForWBTDSWithPS != null)
						gafVCOBandBreaksNDMForWBTDSWithPS.ItemChanged += VCOSynthesizer.sm_NarrowIFBandBreaksForWBTDSWithPS = new BasicCalFile.ItemChangedEventHandler(NarrowBandBreaksForWBTDSWithPSRowChanged);
				}

				if (!string.IsNullOrWhiteSpace(IFBandBreaks40MHzBWForWBTDSWithPSCalFile))
				{
					BasicCalFile gafVCOBandBreaks40MHzForWBTDSWithPS = AlignDataFactory.Instance.GetCalFile(this.IFBandBreaks40MHzBWForWBTDSWithPSCalFile) as BasicCalFile;
					if (gafVCOBandBreaks40MHzForWBTDSWithPS != null)
						gafVCOBandBreaks40MHzForWBTDSWithPS.ItemChanged += VCOSynthesizer.sm_40MHzIFBandBreaksForWBTDSWithPS = new BasicCalFile.ItemChangedEventHandler(FortyMHzBandBreaksForWBTDSWithPSRowChanged);
				}

				if (!string.IsNullOrWhiteSpace(VCOSynthInternalFactorsForWBTDSWithPSCalFile))
				{
					SynthCalFile gafVCOSynthInternalFactorsForWBTDSWithPS = AlignDataFactory.Instance.GetCalFile(this.VCOSynthInternalFactorsForWBTDSWithPSCalFile) as SynthCalFile;
					if (gafVCOSynthInternalFactorsForWBTDSWithPS != null)
						gafVCOSynthInternalFactorsForWBTDSWithPS.ItemChanged += VCOSynthesizer.sm_SynthInternalFactorsForWBTDSWithPS = new SynthCalFile.ItemChangedEventHandler(SynthInternalFactorsForWBTDSWithPSRowChanged);
				}

				BasicCalFile gafVCOBandBreakCountOptionForWBTDSWithPS = AlignDataFactory.Instance.GetCalFile("VCOBandBreakCountRFPreselOptionForWBTDSWithPS") as BasicCalFile;
				if (gafVCOBandBreakCountOptionForWBTDSWithPS != null)
					gafVCOBandBreakCountOptionForWBTDSWithPS.ItemChanged += VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPS = new BasicCalFile.ItemChangedEventHandler(VCOBandBreakCountOptionForWBTDSWithPSRowChanged);
            }
			
            // These four per-instance handlers are subscribed on every Bind by every instance.
            // Each delegate is kept in its own m_ field so this instance's Shutdown can remove it.
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("VCOPrestoDelay") as BasicCalFile;
			if (calFile != null)
			{
                calFile.ItemChanged += m_VCOPrestoDelay = new BasicCalFile.ItemChangedEventHandler(VCOPrestoDelayRowChanged);
			}
			calFile = AlignDataFactory.Instance.GetCalFile("VCOSensitivity") as BasicCalFile;
			if (calFile != null)
			{
                calFile.ItemChanged += m_VCOSensitivity = new BasicCalFile.ItemChangedEventHandler(VCOSensitivityRowChanged);
			}
            BasicCalFile gafVcoLockAngleDac = AlignDataFactory.Instance.GetCalFile("VCOLockAngleDac") as BasicCalFile;
			if (gafVcoLockAngleDac != null)
			{
				gafVcoLockAngleDac.ItemChanged += m_VCOLockAngleDac = new BasicCalFile.ItemChangedEventHandler(VCOLockAngleDacRowChanged);
			}
			BasicCalFile gafVCOPrestoSigmaDeltaOrder = AlignDataFactory.Instance.GetCalFile("VCOPrestoSigmaDeltaOrder") as BasicCalFile;
			if (gafVCOPrestoSigmaDeltaOrder != null)
			{
				gafVCOPrestoSigmaDeltaOrder.ItemChanged += m_VCOPrestoSigmaDeltaOrder = new BasicCalFile.ItemChangedEventHandler(VCOPrestoSigmaDeltaOrderRowChanged);
			}

			// PredictSettings instances stop here, so none of the latches below are bound for
			// them.
			if (this.Name.IndexOf("PredictSettings") >= 0)
				return;

			// Records this instance as the LO for the Synthesizer base class.
			Synthesizer.thisLO = this;

			// Every latch used unconditionally later must be bound here. The pretune D2/D3 and
			// skip-interval latches are not in this list, and their uses are null-checked.
			this.SegmentControlLatch.Bind (hwMgr);
			this.LoopControlLatch.Bind (hwMgr);
			this.ControlLatch.Bind (hwMgr);
			this.ControlPretuneRate.Bind (hwMgr);
			this.ControlFastLockLatch.Bind (hwMgr);

			this.AutoRefPhaseShift.Bind (hwMgr);
			this.AutoFNRefPhaseShift.Bind (hwMgr);
			this.FNRefPhaseShift.Bind (hwMgr);
            
			this.SafeStateLatch.Bind(hwMgr);
            this.InterruptsStatusLatch.Bind (hwMgr);
			this.SRQ_StatusLatch.Bind (hwMgr);
			this.InterruptsEnableLatch.Bind (hwMgr);
			this.SRQ_EnableLatch.Bind (hwMgr);
			this.InterruptsClearLatch.Bind (hwMgr);
			this.StatusLatch.Bind (hwMgr);			
			this.StrobeLatch.Bind (hwMgr);
			this.StartCountLatch.Bind (hwMgr);
			this.StepRateCountLatch.Bind (hwMgr);
			this.StepCountLatch.Bind (hwMgr);
            this.StepCountMSBLatch.Bind(hwMgr);
            this.StepStrobeCountLatch.Bind (hwMgr);
            this.PretuneOffsetLatch.Bind (hwMgr);
            this.PretuneSlopeLatch.Bind (hwMgr);
			this.DelayCompensationLatch.Bind (hwMgr);
			this.SweepDelayCounterLatch.Bind (hwMgr);
			this.PostSweepDelayCounterLatch.Bind (hwMgr);
            this.LoadTimerCountLatch.Bind (hwMgr);
            this.CycleSlipTimerCountLatch.Bind (hwMgr);
            this.UnlockTimerLatch.Bind (hwMgr);
            this.LoopGainControlLatch.Bind (hwMgr);
            this.VtuneOffset.Bind (hwMgr);
            this.AdcTuneVoltage.Bind (hwMgr);
            this.AdcLoopIntegratorVoltage.Bind (hwMgr);
			this.LockAngle.Bind (hwMgr);
            this.StatusCycleSlip.Bind (hwMgr);
            this.AdcGround.Bind (hwMgr);
			this.AdcDetectorVoltage.Bind (hwMgr);
            this.Adc2ndDoublerAlcDetectorVoltage.Bind (hwMgr);
            this.AdcBiasVoltage.Bind (hwMgr);
			this.AdcTemperature.Bind ( hwMgr );
			this.SynthesizerFpgaCodeRev.Bind (hwMgr);
			this.ControlPretuneMltReset.Bind (hwMgr);
			this.ControlPretuneEnableDC.Bind (hwMgr);
			this.ControlSwprunDC.Bind (hwMgr);
			this.ControlIntSwpDCLatch.Bind( hwMgr );
			this.LoopCtrlPLPF.Bind (hwMgr);
			this.LoopCtrlBand.Bind (hwMgr);
			this.LoopCtrlPllShortN.Bind (hwMgr);
			this.LoopCtrlWideBw.Bind (hwMgr);
			this.SegmentCtrlRefSelect.Bind (hwMgr);
			this.SegmentCtrlHoldPretune.Bind (hwMgr);
			this.SegmentCtrlPretuneEnable.Bind (hwMgr);
			this.ControlSSM.Bind (hwMgr);
			this.LoFaultDetLatch.Bind(hwMgr);
			this.ReadFNRefPhaseShift.Bind (hwMgr);
            this.Debug.Bind(hwMgr);
			this.DebugRead.Bind (hwMgr);
			this.GateMode.Bind (hwMgr);
			
            // Either lookup yields null when that hardware is absent. BaseVcoSynthInit and the
            // capability registration both check for null.
            this.m_Ref4800MHzClock = hwMgr.GetHardware("Ref4800MHzToLO") as SignalConnection;
            this.m_hwCapability = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
			
            // The fractional-N is found by the name "LOFracN_" + Suffix. A direct cast is used, so
            // a null lookup stays null while an object that is not an IFracN throws
            // InvalidCastException.
            StringBuilder x = new StringBuilder();
			x.Append ("LOFracN_");x.Append(Suffix);
			this.m_FracN = (IFracN)hwMgr.GetHardware(x.ToString());

            //Grab the cal latches
			this.FracNDelayCalLatch.Bind(hwMgr);
			this.VcoRefDacCalLatch.Bind(hwMgr);
			
            // The as-cast leaves m_BusCtrl null without a controller; then no SRQ handler is
            // attached.
            this.m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl; 
			if (this.m_BusCtrl != null)
				this.m_BusCtrl.SRQnInterrupt += this.m_EventHandler = new EventHandler(this.StatusInterrupt);
		}

		/// <summary>
		/// Delegates to BaseVcoSynthInit, so subclasses that override Init can still run the base
		/// setup.
		/// </summary>
		public override void Init()
		{
			BaseVcoSynthInit ();
		}

		/// <summary>
		/// Resets the software state (band locks, gating, TG and preselector step). Unless this is
		/// a PredictSettings instance, it then puts the hardware in a known state: SSM off, delays
		/// and sweep controls zeroed, pretune pulsed, timers set, phase shift configured,
		/// fractional-N initialised and SRQ disabled. Unlock reporting is suppressed up to the
		/// fractional-N init and turned back on at the end.
		/// </summary>
		public void BaseVcoSynthInit()
		{
			this.BandLock = -1;
			this.LOBandLock = -1;
			this.GateMethod = GateMethod.Analog;
			this.GateType = GateType.EdgeTriggered;
			this.TGState = false;
			this.RFPreselStepMode = false;

			/*Change Rev 33/34 Hardware work-around - SRQ_OSC line and NLO signal line crosstalk */
			//At about 1883MHz we have seen some SW unlocks where we shouldn't see them.
			//As a temporary work-around, droping the unlock error by not enabling its detection 
			//in the interrupt enable register. We have decided to work-around this issue for
			//the first iteration of wallaby hardware but fix it in the next revision of hardware.
			//The Calling of these methods has to happen in the baseband bind as well
			this.SuppressUnlockReporting = true;

			if(this.Name.IndexOf("PredictSettings")>=0)
				return;

			if (this.m_Ref4800MHzClock != null)
				this.m_Ref4800MHzClock.SignalOn = true;

			// ControlSSM is set to 1 before the register writes below; EnableSSM is what clears it
			// again.
			this.DisableSSM ();

            this.PostSweepDelayCounterLatch.Set (0);
			this.ControlSwprunDC.Set( 0 );
			this.ControlIntSwpDCLatch.Set( 0 );
			// VtuneOffsetValue returns 0 here; subclasses supply their own offset.
			this.VtuneOffset.Set(VtuneOffsetValue());
			this.LoopCtrlPLPF.Set (0);
			this.SegmentCtrlRefSelect.Set (0);
			this.ControlPretuneEnableDC.Set (1); //transient dc signal to produce an
			this.ControlPretuneEnableDC.Set (0); //updating of pretune output
			// Fast lock is left at 1 after init; InitializeFullSweep drops it to 0 once a sweep is
			// programmed.
			this.ControlFastLockLatch.Set (1);				
			
			this.ControlPretuneRate.Set (1); //start_reset (not set in OBE)
			this.ControlPretuneRate.Set (3); //pretune_rate_finetune = 1
			this.ControlPretuneRate.Set (1); //pretune_rate_finetune = 0
			
			this.SegmentCtrlPretuneEnable.Set (1);//Wallaby only
			this.SegmentCtrlHoldPretune.Set (0);//Wallaby only
			// Latches the segment-control values written above into effect.
			this.StrobeLatch.Set (STROBE_SCL_SCD_LATCH);
			this.Debug.Set (10);
			// The unlock timer gets the 24-bit maximum.
			this.UnlockTimerLatch.Set (0xFFFFFF); 
			// CycleSlipTimerCountLatch is written in 100 ns counts elsewhere (seconds / 100E-9),
			// so 5000 counts is 500 µs on that scale.
			this.CycleSlipTimerCountLatch.Set (5000);
			this.ControlPretuneMltReset.Set (0);
			// Manual ref phase shifts start at 0 with the automatic FN phase shift on;
			// CalculateFNPhaseShift later turns the automatic shift off and searches for a manual
			// value. The lock angle written next is whatever VCOLockAngleDacRowChanged has stored
			// so far.
			this.AutoRefPhaseShift.Set (0);
			this.FNRefPhaseShift.Set (0);
			this.AutoFNRefPhaseShift.Set (1);   
			
            // Lock Angle setup
            this.LockAngle.Set(m_VCOLockAngle);

			if (m_hwCapability != null)
				m_hwCapability.AddLOCapabilities (this.Name, LOCapabilityContainer);

			// The fractional-N starts at InitialStartFreq with InitialRefFreq as its reference;
			// skipped when no fractional-N was found in Bind.
			if (this.m_FracN != null)
				this.m_FracN.InitForRole (FracNrole.SynthesizerLO, VCOSynthesizer.InitialStartFreq, VCOSynthesizer.InitialRefFreq);

			// SRQ stays disabled until an interrupt mask is armed, for example by EnableSSM.
			this.SRQ_EnableLatch.Set ((ushort)0); // disable SRQ
			this.SuppressUnlockReporting = false;
            // A missing spur-offset file or an unreadable row 0 falls into the catch and leaves
            // the offset at 0.0.
            BasicCalFile file = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOSynthCrusherFreqOffset");
            try
            {
                this.m_FrequencyOffsetForSpurAvoidance = file.GetValue(0);
            }
            catch
            {
                this.m_FrequencyOffsetForSpurAvoidance = 0.0;
            }
        }

		/// <summary>
		/// Only the instance recorded in sm_DataTableEventsConnecter removes the shared handlers
		/// listed here and clears that field, so a later Bind can subscribe again. Every instance
		/// removes its own four handlers. Each removal looks the cal file up again by name, so the
		/// file names must be unchanged since Bind. PredictSettings instances return before
		/// touching the SRQ latch, which they never bound.
		/// </summary>
		public override void Shutdown()
		{
            if (this == VCOSynthesizer.sm_DataTableEventsConnecter)
            {
                if (VCOSynthesizer.sm_Scarlett330MHzIFBandBreaksWithPSRev3 != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOScarlett330MHzBandBreaksWithPSRev3")).ItemChanged -= VCOSynthesizer.sm_Scarlett330MHzIFBandBreaksWithPSRev3;
                    VCOSynthesizer.sm_Scarlett330MHzIFBandBreaksWithPSRev3 = null;
                }

                if (VCOSynthesizer.sm_Scarlett840MHzIFBandBreaksWithPSRev3 != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOScarlett840MHzBandBreaksWithPSRev3")).ItemChanged -= VCOSynthesizer.sm_Scarlett840MHzIFBandBreaksWithPSRev3;
                    VCOSynthesizer.sm_Scarlett840MHzIFBandBreaksWithPSRev3 = null;
                }
                if (VCOSynthesizer.sm_VCOBandBreakCountOptionWithPS != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOBandBreakCountRFPreselOptionWithPS")).ItemChanged -= VCOSynthesizer.sm_VCOBandBreakCountOptionWithPS;
                    VCOSynthesizer.sm_VCOBandBreakCountOptionWithPS = null;
                }
                if (VCOSynthesizer.sm_NarrowIFBandBreaks != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile(this.NarrowIFBandBreaksCalFile)).ItemChanged -= VCOSynthesizer.sm_NarrowIFBandBreaks;
                    VCOSynthesizer.sm_NarrowIFBandBreaks = null;
                }
                if (VCOSynthesizer.sm_40MHzIFBWBandBreaks != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile(this.IFBandBreaks40MHzBWCalFile)).ItemChanged -= VCOSynthesizer.sm_40MHzIFBWBandBreaks;
                    VCOSynthesizer.sm_40MHzIFBWBandBreaks = null;
                }
                if (VCOSynthesizer.sm_WideIFBandBreaks != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOWideIFBandBreaks")).ItemChanged -= VCOSynthesizer.sm_WideIFBandBreaks;
                    VCOSynthesizer.sm_WideIFBandBreaks = null;
                }
                if (VCOSynthesizer.sm_UltraWideIFBandBreaks != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOUltraWideIFBandBreaks")).ItemChanged -= VCOSynthesizer.sm_UltraWideIFBandBreaks;
                    VCOSynthesizer.sm_UltraWideIFBandBreaks = null;
                }
                if (VCOSynthesizer.sm_SynthBandBreaksLOFreq != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOSynthBandBreaksLOFreq")).ItemChanged -= VCOSynthesizer.sm_SynthBandBreaksLOFreq;
                    VCOSynthesizer.sm_SynthBandBreaksLOFreq = null;
                }
                if (VCOSynthesizer.sm_SynthInternalFactors != null)
                {
                    ((SynthCalFile)AlignDataFactory.Instance.GetCalFile("VCOSynthInternalFactors")).ItemChanged -= VCOSynthesizer.sm_SynthInternalFactors;
                    VCOSynthesizer.sm_SynthInternalFactors = null;
                }


                if (VCOSynthesizer.sm_SynthInternalFactorsLOFreq != null)
                {
                    ((SynthCalFile)AlignDataFactory.Instance.GetCalFile("VCOSynthInternalLOFreq")).ItemChanged -= VCOSynthesizer.sm_SynthInternalFactorsLOFreq;
                    VCOSynthesizer.sm_SynthInternalFactorsLOFreq = null;
                }

                if (VCOSynthesizer.sm_NarrowIFBandBreaksWithPS != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile(this.NarrowIFBandBreaksWithPSCalFile)).ItemChanged -= VCOSynthesizer.sm_NarrowIFBandBreaksWithPS;
                    VCOSynthesizer.sm_NarrowIFBandBreaksWithPS = null;
                }
                if (VCOSynthesizer.sm_40MHzIFBandBreaksWithPS != null)
                {
                    ((BasicCalFile)AlignDataFactory.Instance.GetCalFile(this.IFBandBreaks40MHzBWWithPSCalFile)).ItemChanged -= VCOSynthesizer.sm_40MHzIFBandBreaksWithPS;
                    VCOSynthesizer.sm_40MHzIFBandBreaksWithPS = null;
                }
                if (VCOSynthesizer.sm_SynthInternalFactorsWithPS != null)
                {
                    ((SynthCalFile)AlignDataFactory.Instance.GetCalFile(this.VCOSynthInternalFactorsWithPSCalFile)).ItemChanged -= VCOSynthesizer.sm_SynthInternalFactorsWithPS;
                    VCOSynthesizer.sm_SynthInternalFactorsWithPS = null;
                }

				if (VCOSynthesizer.sm_NarrowIFBandBreaksForWBTDSWithPS != null)
				{
					((BasicCalFile)AlignDataFactory.Instance.GetCalFile(this.NarrowIFBandBreaksForWBTDSWithPSCalFile)).ItemChanged -= VCOSynthesizer.sm_NarrowIFBandBreaksForWBTDSWithPS;
					VCOSynthesizer.sm_NarrowIFBandBreaksForWBTDSWithPS = null;
				}
				if (VCOSynthesizer.sm_40MHzIFBandBreaksForWBTDSWithPS != null)
				{
					((BasicCalFile)AlignDataFactory.Instance.GetCalFile(this.IFBandBreaks40MHzBWForWBTDSWithPSCalFile)).ItemChanged -= VCOSynthesizer.sm_40MHzIFBandBreaksForWBTDSWithPS;
					VCOSynthesizer.sm_40MHzIFBandBreaksForWBTDSWithPS = null;
				}
				if (VCOSynthesizer.sm_SynthInternalFactorsForWBTDSWithPS != null)
				{
					((SynthCalFile)AlignDataFactory.Instance.GetCalFile(this.VCOSynthInternalFactorsForWBTDSWithPSCalFile)).ItemChanged -= VCOSynthesizer.sm_SynthInternalFactorsForWBTDSWithPS;
					VCOSynthesizer.sm_SynthInternalFactorsForWBTDSWithPS = null;
				}

				if (VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPS != null)
				{
					((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOBandBreakCountRFPreselOptionForWBTDSWithPS")).ItemChanged -= VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPS;
					VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPS = null;
				}

				// With the table cleared, LockExternalMixingBandTables and
				// UnlockExternalMixingBandTables become no-ops.
				if(sm_ExternalMixingBandTableHt != null)
				{
					sm_ExternalMixingBandTableHt = null;
				}

				VCOSynthesizer.sm_DataTableEventsConnecter = null;
			}
			if (m_VCOPrestoDelay != null)
			{
				((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOPrestoDelay")).ItemChanged -= m_VCOPrestoDelay;
				m_VCOPrestoDelay = null;
			}
			if (m_VCOSensitivity != null)
			{
				((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOSensitivity")).ItemChanged -= m_VCOSensitivity;
				m_VCOSensitivity = null;
			}
			if (m_VCOPrestoSigmaDeltaOrder != null)
			{
				((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOPrestoSigmaDeltaOrder")).ItemChanged -= m_VCOPrestoSigmaDeltaOrder;
				m_VCOPrestoSigmaDeltaOrder = null;
			}
			if (m_VCOLockAngleDac != null)
			{
				((BasicCalFile)AlignDataFactory.Instance.GetCalFile("VCOLockAngleDac")).ItemChanged -= m_VCOLockAngleDac;
				m_VCOLockAngleDac = null;
			}

			if (this.Name.IndexOf("PredictSettings") >= 0)
				return;

            // always disable this SRQ condition interrupt
			this.SRQ_EnableLatch.Set((ushort)0); 

			// Removes the same delegate that Bind stored; clearing the field afterward makes a
			// repeated Shutdown skip the removal.
			if (this.m_BusCtrl != null && this.m_EventHandler != null)
				this.m_BusCtrl.SRQnInterrupt -= this.m_EventHandler;
			this.m_EventHandler = null;
			base.Shutdown ();
		}               

		/// <summary>
		/// Runs on the bus SRQ event. It acts only when a mask is armed, no abort is pending and
		/// the status shows SRQEnable. The masked status is handled by the first match in the order
		/// lock error, relock, fail-to-lock, LO ready. Every path ends by assigning
		/// InterruptEnableMask, which clears pending bits and re-enables SRQ when the mask is
		/// non-zero. When no tracked bit is set, the mask is reassigned to itself just to clear and
		/// re-arm.
		/// </summary>
		public virtual void StatusInterrupt(object obj, EventArgs ev)
		{
			if (this.m_SRQnMask != 0 && !AbortPending())
			{			
				ushort x = this.InterruptRegister; // get the interrupt register
				if ((x & LOInterrupts.SRQEnable) != 0)	// the alarm condition is true
				{
					// SRQ is disabled before the status is handled so this handler is not
					// re-entered mid-way.
					this.SRQ_EnableLatch.Set((ushort)0); // disable further interrupts of this type
                    // Bits that were not enabled are dropped, so a disabled condition in the
                    // status register is never acted on.
                    x &= this.m_SRQnMask; // mask off the bits that we don't need to know about					

					if ((x & LOInterrupts.LockErrorTrue) != 0) // lock error condition
					{								
						this.ReportUnlock ();

						StringBuilder s = new StringBuilder();
						s.Append( DateTime.Now.ToString() ).Append(", LockErrorTrue");
						// Only the Crusher subclass exposes the segment counter. The logged
						// segment is the counter value minus 1, which is the segment that just
						// ran.
						CrusherVCOSynthesizer synth = this as CrusherVCOSynthesizer;
						if (synth != null)
							s.AppendFormat(" at seg {0}", (uint)(synth.LO_SCNTR_VALUE.Value - 1));
						s.Append(Environment.NewLine);
						System.IO.File.AppendAllText(m_DebugLogFileName, s.ToString());
						WriteSegmentsToFile(m_LOSegments);
						s.Append(Environment.NewLine);
						if ((x & LOInterrupts.RelockTrue) == 0)
						{
							PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "Lock Error only");

                            // the reload flag is not asserted,
                            // so the current sweep is canceled
							this.InterruptClear = LOInterrupts.LockErrorTrue; // clear register
							// A lock error without relock removes LockErrorTrue from the mask, so
							// further lock errors are not reported until something re-arms it.
							// Example: mask 0x0044 becomes 0x0040.
							this.InterruptEnableMask = (ushort)(this.InterruptEnableMask & ~(LOInterrupts.LockErrorTrue)); // turn off the lock error int
						}
						else
						{
							PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "Lock Error and then Relock");
							
							// A lock error followed by a relock clears the relock bit, re-arms
							// lock error, relock and fail-to-lock (0x0444) and withdraws the
							// unlock report.
							this.InterruptClear = (ushort)LOInterrupts.RelockTrue;
                            this.InterruptEnableMask = (ushort)(this.InterruptEnableMask | LOInterrupts.LockErrorTrue | LOInterrupts.RelockTrue | LOInterrupts.FailToLockErrorTrue);
							this.ReportClearUnlock ();	
						}

					}
					else if ((x & LOInterrupts.RelockTrue) != 0) // relock occurred
                    {
                        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "Relock only");

                        // A relock without a lock error re-arms the same 0x0444 set and clears the
                        // unlock report.
                        this.InterruptClear = (ushort)LOInterrupts.RelockTrue;
						this.InterruptEnableMask = (ushort)(this.InterruptEnableMask | LOInterrupts.LockErrorTrue | LOInterrupts.RelockTrue | LOInterrupts.FailToLockErrorTrue);
						this.ReportClearUnlock ();						
                    }
                    else if ((x & LOInterrupts.FailToLockErrorTrue) != 0)	// failure to lock condition
                    {
                        // An unlock is reported only if the cycle-slip status is still non-zero
                        // and, on the Crusher subclass, the current segment is not flagged to
                        // ignore cycle slips. Afterward only RelockTrue (1024) stays enabled, so
                        // the next event handled is a relock.
                        StringBuilder s = new StringBuilder();
						s.Append( DateTime.Now.ToString() ).Append(", FailToLockErrorTrue");
						bool ignoreCycleSlip = false;
						CrusherVCOSynthesizer synth = this as CrusherVCOSynthesizer;
						if (synth != null)
						{
							int segIndex = (int)(synth.LO_SCNTR_VALUE.Value - 1);
							s.AppendFormat(" at seg {0}", segIndex);
							CrusherVCOSynthLODataAcqSegment segment = m_LOSegments.CurrentPage[segIndex] as CrusherVCOSynthLODataAcqSegment;
							ignoreCycleSlip = (segment.IgnoreCycleSlip == 1);
						}
						s.Append(Environment.NewLine);
						System.IO.File.AppendAllText(m_DebugLogFileName, s.ToString());
						WriteSegmentsToFile(m_LOSegments);
						s.Append(Environment.NewLine);

						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "Fail to lock");
						
						this.InterruptClear = LOInterrupts.FailToLockErrorTrue; // clear register
						if ((StatusCycleSlip.Value != 0) && !ignoreCycleSlip)
							this.ReportUnlock();
						this.InterruptEnableMask = 1024;
                    }
                    else if ((x & LOInterrupts.LOReadyTrue) != 0)
                    {
						// LO ready clears its bit, re-arms the 0x0444 set and withdraws any unlock
						// report.
						this.InterruptClear = LOInterrupts.LOReadyTrue; // clear register
						this.InterruptEnableMask = (ushort)(this.InterruptEnableMask | LOInterrupts.LockErrorTrue | LOInterrupts.RelockTrue | LOInterrupts.FailToLockErrorTrue);
						this.ReportClearUnlock (); 
                    }
					else
                        this.InterruptEnableMask = this.InterruptEnableMask;
				} // if there was an alarm conditioin ready to process
			}
		}

		/// <summary>
		/// Always rebinds the data tables and flags the internal factors for rebuild before the
		/// base calculation. The image-shift comparison only records the current preselector state
		/// in m_SoftwarePreselectionMixerState, resetting it to Normal when there is no
		/// preselection.
		/// </summary>
		public override IList<CapabilityItem> CalculateCapability(LOMode mode, PreampSetting preamp)
		{
			if (m_BandTableStale)
			{
				BindDataTables();
				m_newInternalTable = true;
			}

			bool preSelectionImageChange = false;
			if (SoftwarePreselection != null)
			{
				preSelectionImageChange = SoftwarePreselection.ImageShift != this.m_SoftwarePreselectionMixerState;
				this.m_SoftwarePreselectionMixerState = SoftwarePreselection.ImageShift;
			}
			else
			{
				preSelectionImageChange = this.m_SoftwarePreselectionMixerState != SoftwarePreselectionConfig.PreselectorMixerState.Normal;
				this.m_SoftwarePreselectionMixerState = SoftwarePreselectionConfig.PreselectorMixerState.Normal;
			}
            BindDataTables();
            m_newInternalTable = true;
			return base.CalculateCapability(mode, preamp);
		}

		/// <summary>
		/// Post-processes a previewed sweep in place. It returns at once for stepped sweeps or when
		/// any LO segment is in TG or preselector step mode. Otherwise it inserts transition
		/// segments between consecutive data-acq segments, an optional closing retrace and a
		/// lead-in, then sets the dither-reset and fast-lock flags from each segment's neighbour
		/// and applies every segment. Insertions shift later indices, so each insertion loop
		/// advances its own index past what it inserted.
		/// </summary>
		public override void PostPreviewFullSweep(IList<SweepSegmentInfo> segments)
		{
		    LODataAcqSegment prevEndSegment = null;
		    LODataAcqSegment startSegment = null;
		    SweepSegmentInfo r = null;
            if (segments[0].StepSweep)	
            {
                // skip the post-processing for stepped sweeps
            }
            else
            {			    
				// Any TG or preselector-step segment anywhere makes the whole sweep skip
				// post-processing, leaving its segments exactly as the preview built them.
				for (int x = 0; x < segments.Count; x++)
				{
					r = segments[x];
					for (int y = 0; y < r.LOSegments.Count; y++)
					{
						LODataAcqSegment q = (LODataAcqSegment)r.LOSegments[y];
						if (q.TGState || q.RFPreselStepMode)
							return;
					}

				}

			    // These flags collect over all data-acq segments and decide whether the closing
			    // retrace is added.
			    bool sweeping = false;
			    bool gating = false;
				bool hardwareAccelerated = false;

				for (int x = 0; x < segments.Count; x++)
				{
					r = segments[x];
					for (int y = 0; y < r.LOSegments.Count; y++)
					{
						LODataAcqSegment q = (LODataAcqSegment)r.LOSegments[y];
						// The start segment is the first LO segment of the first sweep segment,
						// whatever its type. Both the retrace target and the lead-in are built
						// from it.
						if (x == 0 && y == 0)
							startSegment = q;
						// Only data-acq segments get transitions after them; the transition
						// segments inserted along the way are skipped here and by the y++ below.
						if (q.SegmentType != SegmentType.DataAcq)
							continue;

						sweeping |= (q.SweepMode == LOSweepMode.Swept);
						gating |= (q.GateMethod == GateMethod.Softgate);
						hardwareAccelerated |= q.HwAccListSweep;

						LODataAcqSegment nextSegment;
						// The last segment of one sweep segment pairs with the first segment of
						// the next. The very last segment has no successor and is only remembered
						// as prevEndSegment.
						if (y == r.LOSegments.Count - 1)
						{
							if (x == segments.Count - 1)
							{
							    prevEndSegment = (LODataAcqSegment)r.LOSegments[y];
								continue;
							}
							else
							{
								SweepSegmentInfo nextSegInfo = segments[x + 1];
								nextSegment = (LODataAcqSegment)nextSegInfo.LOSegments[0];
							}
						}
						else
						{
							nextSegment = (LODataAcqSegment)r.LOSegments[y + 1];
						}
					    // prevEndSegment follows the latest segment reached; by the end it is the
					    // segment the closing retrace starts from.
					    prevEndSegment = nextSegment;
					    // The transitions are inserted right after the current segment, in order,
					    // and y is advanced past each one so the loop does not revisit them.
					    LODataAcqSegment[] transitionSegments = CalcTransitionSegments(q, nextSegment);
						for (int i = 0; i < transitionSegments.Length; i++)
						{
							LODataAcqSegment calcSegment = transitionSegments[i];
							// Post Sweep Delay holds the time needed at IF settling which is now inserted into the insert segment verse between dataacq segment ones 

							calcSegment.PostSweepDelay = (uint)(r.IFSettlingDelay / 100E-9);

							// PostSweepDelay counts 100 ns ticks: an IF settling delay of 50 µs
							// gives 500 counts, and a segment that is not a list sweep adds 10000
							// counts (1 ms), giving 10500.
							if(q.HwAccListSweep == false)
								calcSegment.PostSweepDelay += 10000; //Addition of 1ms for gated path

							r.LOSegments.Insert(y+1, calcSegment);
							y++;
						}
					}
				}
                                	
				// insert one extra segment at the end of the sweep to get retrace.
                if (!hardwareAccelerated && gating == false && sweeping)
                {
					// The retrace runs back to the start segment only for plain swept sweeps (no
					// list acceleration, no soft gating). It goes on the LO list of the last sweep
					// segment, since r still holds it after the loop, and uses eight times the
					// computed load timer.
					if(AddFinalRetrace)
					{
					    LODataAcqSegment[] transitionSegments = CalcTransitionSegments(prevEndSegment, startSegment);
					    int index = r.LOSegments.Count - 1;
						for (int i = 0; i < transitionSegments.Length; i++)
						{
							LODataAcqSegment calcSegment = transitionSegments[i];
							calcSegment.LoadTimer *= 8;
							r.LOSegments.Insert(index + 1, calcSegment);
							index++;
						}
					}
				}

				// Each lead-in segment is inserted at index 0 of the first sweep segment. The base
				// CalcFirstTransitionSegments returns at most one.
				LODataAcqSegment[] firstTransitionSegments = CalcFirstTransitionSegments(startSegment);
				
                for (int i = 0; i < firstTransitionSegments.Length; i++)
				{
					LODataAcqSegment calcSegment = firstTransitionSegments[i];
					segments[0].LOSegments.Insert(0, calcSegment);
				}

                // Flattens every LO segment of every sweep segment, in order, so neighbours can be
                // compared across sweep-segment boundaries.
                ArrayList segmentList = new ArrayList();
                for (int i = 0; i < segments.Count; i++)
				{
					SweepSegmentInfo segmentInfo = segments[i];
					bool lastSegment = (i == segments.Count-1);
					
					for (int y = 0; y < segmentInfo.LOSegments.Count; y++)
					{
					    var q = (LODataAcqSegment)segmentInfo.LOSegments[y];
						segmentList.Add(q);
					}
				}

				// From the second segment on, dither reset is set on an LO band change and fast
				// lock when the fractional-N start differs from the previous stop. The first
				// segment keeps its own flags. For the product family tested below, the load timer
				// is fixed at 300 µs before Apply.
				LODataAcqSegment previousLoSegment = null;
				for (int i = 0; i < segmentList.Count; i++)
				{
					LODataAcqSegment q = (LODataAcqSegment)segmentList[i];
					if (i > 0)
					{
						q.DitherResetEnable = (previousLoSegment.LOBand != q.LOBand);
						q.FastLockEnable = (previousLoSegment.Stop.FracNFreq != q.Start.FracNFreq);
					}
					if (PathModelOptions.Instance.ProductFamily.CompareTo("EXT") == 0)
						q.LoadTimer = 300e-6;
					q.Apply ();
					previousLoSegment = q;
				}

				// The diagnostics below run only above trace level 2 and change no segment;
				// SpecifyLOFreqs is restored after each check.
				if (PhysicsTrace.ConvertTraceLevelToInt(PhysicsTrace.TraceLevel) > 2)
				{
					StringBuilder sa = new StringBuilder();
					PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "Start,Stop,SweepTime,LOBand");
					sa = new StringBuilder();
					for (int i = 0; i < segmentList.Count; i++)
					{
						var q = (LODataAcqSegment)segmentList[i];
						if (q.SegmentType != SegmentType.DataAcq)
							continue;
						sa.Append(String.Format("RF:{0:e}", q.Start.Freq));
						sa.Append(",");
						sa.Append(String.Format("{0:e}", q.Stop.Freq));
						sa.Append(",");
						sa.Append(" DataAcq");
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, sa.ToString());
						sa.Length = 0;
						sa.Append(String.Format("LO:{0:e}", q.Start.LOFreq));
						sa.Append(",");
						sa.Append(String.Format("{0:e}", q.Stop.LOFreq));
						sa.Append(",");
						sa.Append(String.Format("{0:e}", q.SweepTime));
						sa.Append(",");
						sa.Append(q.LOBand);
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, sa.ToString());
						sa.Length = 0; // clear it out
					}

					for (int i = 0; i < segmentList.Count; i++)
					{
						var q = (LODataAcqSegment)segmentList[i];
						if (q.SegmentType != SegmentType.DataAcq)
							continue;
						// SpecifyLOFreqs is set true around the BandBreaks lookup and restored
						// afterward, so the edge checks compare LO frequencies against band limits
						// read in that mode.
						bool lastState = SpecifyLOFreqs;
						SpecifyLOFreqs = true;
						sa = new StringBuilder();
						var loBandBreakInfo = BandBreaks[q.LOBand];
						if(q.Start.LOFreq < loBandBreakInfo.Start)
							sa.Append(String.Format("Test Band Edges Start: {0}, {1}, {2:e}, \r\n", i, q.LOBand, loBandBreakInfo.Start - q.Start.LOFreq)); 
						if (q.DataAcqStart.LOFreq < loBandBreakInfo.Start)
							sa.Append(String.Format("Test Band Edges DataAcq Start: {0}, {1}, {2:e}\r\n", i, q.LOBand, loBandBreakInfo.Start - q.DataAcqStart.LOFreq));
						if (q.Stop.LOFreq > loBandBreakInfo.Stop)
							sa.Append(String.Format("Test Band Edges Stop: {0}, {1}, {2:e}\r\n", i, q.LOBand, q.Stop.LOFreq - loBandBreakInfo.Stop));
						if (q.DataAcqStop.LOFreq > loBandBreakInfo.Stop)
							sa.Append(String.Format("Test Band Edges DataAcq Stop: {0}, {1}, {2:e}\r\n", i, q.LOBand, q.DataAcqStop.LOFreq - loBandBreakInfo.Stop));
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, sa.ToString());
						// Overshoots of more than 12.5E6 Hz beyond a band edge get an extra line,
						// labelled as more than half a bucket.
						if (q.DataAcqStart.LOFreq < loBandBreakInfo.Start - 12.5E6)
						{
							sa.Append(String.Format("Test Band Edges Data Acq Start > bucketWidth/2: {0}, {1}, {2:e}, \r\n", i, q.LOBand, loBandBreakInfo.Start - q.Start.LOFreq));
						}
						if (q.DataAcqStop.LOFreq > loBandBreakInfo.Stop + 12.5E6)
						{
							sa.Append(String.Format("Test Band Edges DataAcq Stop > bucketWidth /2: {0}, {1}, {2:e}\r\n", i, q.LOBand, q.DataAcqStop.LOFreq - loBandBreakInfo.Stop));
						}
						SpecifyLOFreqs = lastState;
					}
					
				}
			}
		}

        /// <summary>
        /// Runs the standard single-segment sequence: preview, post-process, program, start.
        /// BandBreakIndex is not set here, so the preview looks up whatever index the new
        /// SweepSegmentInfo carries.
        /// </summary>
        public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime, int nBuckets)
		{
			SweepSegmentInfo segment = new SweepSegmentInfo ();
			segment.StartFreq = startFrequency;
			segment.StopFreq = stopFrequency;
			segment.SweepTime = sweepTime;
			segment.NBuckets = nBuckets;
			List<SweepSegmentInfo> segmentList = new List<SweepSegmentInfo>();
			segmentList.Add(segment);

			PreviewFullSweep(segmentList);

			// The one-element array is immediately replaced by ToArray of the list, which holds
			// the same segment.
			SweepSegmentInfo[] segmentArrary = new SweepSegmentInfo[1];
			segmentArrary = segmentList.ToArray ();
			PostPreviewFullSweep (segmentArrary);

			InitializeFullSweep(segmentArrary);

			InitNewSweep(segmentArrary[0]);
		}

        /// <summary>
        /// Like Tune, but it programs only the first LO segment through InitializeFullSweepFast: no
        /// controller page, no start-counter reset, no lock wait.
        /// </summary>
        public virtual void FastTune(double centerFrequency, LOMode loMode)
        {
            SweepSegmentInfo segment = new SweepSegmentInfo();
            segment.StartFreq = centerFrequency;
            segment.StopFreq = centerFrequency;
            segment.SweepTime = 0;
            segment.LOMode = loMode;


            BandBreakInfo bandBreakInfo;
            int i;
            // The first band whose inclusive Start..Stop range holds the frequency wins, so on a
            // shared edge the lower index is used. Example: bands 3E9..5E9 and 5E9..7E9 with 5E9
            // select index 0. No match by the last band throws.
            for (i = 0; i < BandBreaks.Count; i++)
            {
                bandBreakInfo = BandBreaks[i];
                if (bandBreakInfo.Start <= centerFrequency &&
                    bandBreakInfo.Stop >= centerFrequency)
                {
                    break;
                }

                if (i == BandBreaks.Count - 1)
                    throw new Exception("VCOSynthesizer::Tune()");
            }
            segment.BandBreakIndex = i;
            List<SweepSegmentInfo> segmentList = new List<SweepSegmentInfo>();
            segmentList.Add(segment);
            PreviewFullSweep(segmentList);

            SweepSegmentInfo[] segmentArrary = new SweepSegmentInfo[1];
            segmentArrary = segmentList.ToArray();
            PostPreviewFullSweep(segmentArrary);

            InitializeFullSweepFast(segmentArrary);
        }

        /// <summary>
        /// Defaults to single-loop AF mode.
        /// </summary>
        public override void Tune(double centerFrequency)
		{
			Tune (centerFrequency, LOMode.SingleLoopAF);
		}
		
		/// <summary>
		/// Forces the LO band and reference. The band-forced preview adds one LO segment for each
		/// internal-factor entry on that band; the sweep is then programmed and started, the start
		/// counter is reset if needed and SSM is enabled. Returns the first LO segment of the tune.
		/// </summary>
		public virtual LODataAcqSegment Tune(double centerFrequency, int loBand, int refSelect, LOMode loMode)
		{
			SweepSegmentInfo[] tuneSeg = new SweepSegmentInfo[1];			
			tuneSeg[0] = new SweepSegmentInfo ();
			tuneSeg[0].StartFreq = centerFrequency;
			tuneSeg[0].StopFreq = centerFrequency;
			tuneSeg[0].SweepTime = 0;
			tuneSeg[0].LOMode = loMode;

			PreviewFullSweep(tuneSeg, loBand, refSelect);

			PostPreviewFullSweep(tuneSeg);

			InitializeFullSweep(tuneSeg);

			InitNewSweep(tuneSeg[0]);

			ResetStartCounter ();

			EnableSSM();
			return TuneSegment(tuneSeg);
		}

		/// <summary>
		/// Finds the band break the same way FastTune does, but runs the full program-and-start
		/// sequence.
		/// </summary>
		public override void Tune(double centerFrequency, LOMode loMode)
		{
			SweepSegmentInfo segment = new SweepSegmentInfo ();
			segment.StartFreq = centerFrequency;
			segment.StopFreq = centerFrequency;
			segment.SweepTime = 0;
			segment.LOMode = loMode;

            BandBreakInfo bandBreakInfo;
            int i;
            for ( i = 0; i < BandBreaks.Count; i++ )
            {
                bandBreakInfo = BandBreaks[ i ];
                if( bandBreakInfo.Start <= centerFrequency && 
                    bandBreakInfo.Stop >= centerFrequency )
                {
                    break;
                }

                if( i == BandBreaks.Count - 1 )
                    throw new Exception( "VCOSynthesizer::Tune()" );
            }
            segment.BandBreakIndex = i;

			List<SweepSegmentInfo> segmentList = new List<SweepSegmentInfo> ();
			segmentList.Add (segment);

			PreviewFullSweep (segmentList);

			SweepSegmentInfo[] segmentArrary = new SweepSegmentInfo[1];
			segmentArrary = segmentList.ToArray ();
			PostPreviewFullSweep (segmentArrary);

			InitializeFullSweep (segmentArrary);

			InitNewSweep (segmentArrary [0]);
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Maps a band-break index to an LO harmonic band by fixed thresholds, shifted up one when
		/// LO nulling is supported and by the preselection index offset. Example with nulling and
		/// no preselection: the thresholds are 3, 7, 10, 12, 15, 17, 20, so index 8 → band 2 and
		/// index 21 → -1. A BandLock of 0 to 6 overrides the mapping, and any other value besides
		/// -1 gives -1.
		/// </summary>
		public override int MapLOBandToHarmonicBand(int bandBreakIndex)
		{
			int loBand;
			if (this.BandLock == -1)
			{
				int nullingOffset = LONullingSupported ? 1 : 0;
			    int presel_offset = 0;
			    if (this.PSFreqsInEffect)
			    {
			        if (!this.PSFreqsInEffectForWBTDS)
			            presel_offset = this.PSFreqsInEffectIndexWithPS;
			        else
			            presel_offset = this.PSFreqsInEffectIndexForWBTDSWithPS;
			    }

			    // A negative index gives -1. With external mixing the RFBand of the mixer-table
			    // entry is returned, and a missing entry is caught and mapped to -1.
			    if (bandBreakIndex < 0)
					loBand = -1;
				else if (this.ExternalMixingEnabled && this.m_ExtMixBandInfo != null)
				{
					InternalTable entry;
					try
					{
						entry = this.m_ExtMixBandInfo.IntTableInfo[bandBreakIndex];
						loBand = entry.RFBand;
					}
					catch
					{
						loBand = -1;
					}
				}
				else if (bandBreakIndex <= (2 + nullingOffset + presel_offset))
					loBand = 0;
				else if (bandBreakIndex <= (6 + nullingOffset + presel_offset))
					loBand = 1;
				else if (bandBreakIndex <= (9 + nullingOffset + presel_offset))
					loBand = 2;
				else if (bandBreakIndex <= (11 + nullingOffset + presel_offset))
					loBand = 3;
				else if (bandBreakIndex <= (14 + nullingOffset + presel_offset))
					loBand = 4;
				else if (bandBreakIndex <= (16 + nullingOffset + presel_offset))
					loBand = 5;
				else if (bandBreakIndex <= (19 + nullingOffset + presel_offset))
					loBand = 6;
				else
					loBand = -1;
			}
			else if (this.BandLock < 0 || this.BandLock > 6)
				loBand = -1;
			else
				loBand = this.BandLock;
			return loBand;
		}
		
		/// <summary>
		/// Loads the backup step, steps once, then restores the data-acq step, with a 1 ms sleep
		/// after each action. Both steps were saved by ProgramLOController's soft-gate branch.
		/// </summary>
		public override void SoftwareGateControlBackupStep()
		{
			this.m_FracN.Step = this.m_GateBackupStep;
			System.Threading.Thread.Sleep (1);
			this.m_FracN.DoStep();	// issue the specified count on the fracNSweepInfo step line
			System.Threading.Thread.Sleep (1);
			this.m_FracN.Step = this.m_DataAcqStep;
			System.Threading.Thread.Sleep (1);
		}
		#endregion // Overrides of synthesizer

        /// <summary>
        /// Returns the first LO segment of the first sweep segment; Tune(freq, band, ref) hands it
        /// back to its caller.
        /// </summary>
        public virtual LODataAcqSegment TuneSegment(SweepSegmentInfo[] segments)
        {
            return (LODataAcqSegment)segments[0].LOSegments[0];
        }

		// special methods for Wallaby acceptance test
		public virtual void DirectSetPretuneDAC(int iNum)
		{
			// Writes m_iPretuneOffset to the pretune DAC with zero slope, latches it, waits, and
			// pulses the DC enable when per-segment pretune is off. If iNum > 0 it then rewrites
			// and re-reads until the tune voltage is within 2.5 V of VtuneTarget. The code itself
			// never changes, so the retries only wait for the voltage to settle; after iNum
			// retries without success it throws.
			this.DisableSSM ();

			if (this.LO_PRETUNE_D2 != null)
				this.LO_PRETUNE_D2.Set ((uint)0);
			if (this.LO_PRETUNE_D3 != null)
				this.LO_PRETUNE_D3.Set ((uint)0);
			
            this.PretuneSlopeLatch.Set(0); // this is a special case where no slope is required (to support actual Vtune measurement)
            this.PretuneOffsetLatch.Set(this.m_iPretuneOffset);
            this.StrobeLatch.Set(STROBE_SCL_SCD_LATCH);
        
			// The reset latch is written only when it is not already 1.
			if (this.ControlPretuneMltReset.Value != 1)
				this.ControlPretuneMltReset.Set(1); // one means normal pretune dac updates
            this.DirectSetPretuneDACWait();
			
            // The enable pulse is needed only when the segment's own pretune enable is off;
            // otherwise the strobe above is enough.
            if (this.SegmentCtrlPretuneEnable.Value != 1)
			{			
				this.ControlPretuneEnableDC.Set(1); // transient dc signal to produce an update of pretune output
                this.ControlPretuneEnableDC.Set(0); // transient dc signal to produce an
			}

            // With iNum 0 the DAC is written without any voltage check.
            if (iNum > 0)
            {
				double XTune, XDelta;  //XTune in volts: independent latch for Wallaby
                XTune = this.TuneVoltage;
				XDelta = this.VtuneTarget - XTune;
				// The trace shows the code as volts at 10 V over 16384 codes: a code of 8192 reads
				// 5.00 V.
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"SetPDACDirect: PDAC={m_iPretuneOffset}({((double)10*m_iPretuneOffset)/16384:F2}v), Target={this.VtuneTarget:F2}, Actual={XTune:F2}, Delta={XDelta:F2}");
                // Each pass rewrites the same offset and strobe, then re-reads the voltage,
                // counting iNum down.
                while (Math.Abs(XDelta) > 2.5 && iNum>0)
                {
					this.PretuneOffsetLatch.Set(m_iPretuneOffset);

					this.StrobeLatch.Set(STROBE_SCL_SCD_LATCH);
					if (this.SegmentCtrlPretuneEnable.Value != 1)
					{			
						this.ControlPretuneEnableDC.Set(1); // transient dc signal to produce an update of pretune output
						this.ControlPretuneEnableDC.Set(0); // transient dc signal to produce an
					}

					this.DirectSetPretuneDACWait();
					iNum--;
					XTune = this.TuneVoltage;
					XDelta = this.VtuneTarget - XTune;
					PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"   dVtuneActual {XTune:F1} ");
                }
                // Reaching zero means every retry left the voltage more than 2.5 V from the
                // target.
                if (iNum == 0)
                {
					PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, $"PDAC={m_iPretuneOffset}({((double)10*m_iPretuneOffset)/16384:F2}v), Target={this.VtuneTarget:F2}, Actual={XTune:F2}, Delta={XDelta:F2}");
                    throw new Exception("Pretune DAC output voltage appears to be wrong!");
                }
            }
        }

		/// <summary>
		/// Finds the pretune DAC code that nulls the loop integrator voltage, measured relative to
		/// loopIntegratorVoltageOffset. It starts from slope × bus / 2048 + offset or from
		/// iStartPretune, steps the code against the error until it is within 0.05 V, then averages
		/// numAvg readings with PLPF at 2 and applies a final proportional correction. The
		/// corrected code is left in m_iPretuneOffset for the caller to program; nf returns the
		/// start NF.
		/// </summary>
		public void ZeroIntegratorVoltage (LODataAcqSegment loSegment, int iRange, ref double nf, bool useSlopeAndOffset, int iStartPretune, double loopIntegratorVoltageOffset, bool pretuneOnly, int numAvg)
		{
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "ZeroIntegratorVoltage Start");
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"Starting Point: Vint={LoopIntegratorVoltage:F2}, Vtune={TuneVoltage:F2}");
			this.DisableSSM ();

			// start pretune DAC at the intercept
			FracNSweepInfo fracNSweepInfo = FracNSweepInfoHelper(loSegment.RefFreq);
			// Programs the sweep info for this segment so the start frequency bus and NF can be
			// read from it.
			this.ProgramFracNSweepInfo(fracNSweepInfo, loSegment);
			UInt32 nFreqBus = (UInt32)FreqBus (fracNSweepInfo.Start);
			nf = fracNSweepInfo.Start.NF; 
			double dSlope = 0.0;
			double dOffset = 0.0;
			FindSlopeAndOffset(loSegment.RefSelect, loSegment.LOBand, ref dSlope, ref dOffset);
			int iFinalPretune;
			if(useSlopeAndOffset)
			{
				// Example: slope 100, bus 40960, offset 500 → (int)(100 × 40960) = 4,096,000, /
				// 2048 = 2000, + 500 = 2500. The int cast comes before the integer division.
				m_iPretuneOffset = (int)(((double)dSlope) *nFreqBus)/2048 + (int)dOffset;
				iFinalPretune = m_iPretuneOffset;
			}
			else
			{
				m_iPretuneOffset = iStartPretune;
				iFinalPretune = iStartPretune;
			}
			DirectSetPretuneDAC(100);

            // With pretuneOnly the method stops after the starting code has been programmed and
            // checked.
            if (pretuneOnly)
                return;

            double testInt, deltaV;
			testInt = LoopIntegratorVoltage;
			testInt = testInt - loopIntegratorVoltageOffset;
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"  DAC={m_iPretuneOffset}, VintErr={testInt:F2}, Vtune={TuneVoltage:F2}");
			while (Math.Abs(testInt) > 0.05)
			{
				// The step grows with the error: 1.0 V × 30 → 30 codes, 0.5 V × 20 → 10, 0.1 V ×
				// 10 → 1. A product that truncates to 0 becomes ±1, so every pass moves the code.
				if (Math.Abs(testInt) > 0.75) deltaV = 30;
				else if (Math.Abs(testInt) > 0.15) deltaV = 20;
				else deltaV = 10;

				int deltaDAC = (int)(testInt*deltaV);
				if (deltaDAC == 0)
				{
					if (testInt < 0)
						deltaDAC = -1;
					else
						deltaDAC = 1;
				}
				// The code moves against the sign of the error: a positive integrator error lowers
				// the code.
				m_iPretuneOffset -= deltaDAC;
				// The code must stay inside 0..16383 and within iRange of the starting code.
				// Crossing any of these limits throws, which also ends a search that is not
				// converging.
				if (m_iPretuneOffset < 0)
				{
					throw new Exception("Pretune Offset < 0");
				}
				if (m_iPretuneOffset > 16383)
				{
					throw new Exception("Pretune Offset > 16383");
				}
				if (Math.Abs(m_iPretuneOffset - iFinalPretune) > iRange)
				{
					throw new Exception("PretuneOffset is larger than the specified range");
				}
				DirectSetPretuneDAC(100);
				testInt = LoopIntegratorVoltage;
				testInt = testInt - loopIntegratorVoltageOffset;
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"  DAC={m_iPretuneOffset}, VintErr={testInt:F2}, dX={deltaV:F2}");

			}
			double XError, result;
            result = 0;
			double[] deltaIntVoltage = new double[numAvg];
            // The previous PLPF setting is saved so it can be restored after the averaging.
            uint lastPLPF = 0;
            LoopCtrlPLPF.Get(ref lastPLPF);
            LoopCtrlPLPF.Set(2);
			StrobeLatch.Set(STROBE_SCL_SCD_LATCH);
			DirectSetPretuneDACWait();

			// Averages numAvg readings, each taken relative to the offset.
			for (int x =0; x < numAvg; x++)
			{
				deltaIntVoltage[x] = LoopIntegratorVoltage - loopIntegratorVoltageOffset;
				result= result + deltaIntVoltage[x];
			}
			XError = result/numAvg;
            // Example: an average error of 0.1 V gives (int)8.634 = 8 codes subtracted.
            int finalAdj = (int)(XError*86.344251);
            m_iPretuneOffset -= finalAdj;
            LoopCtrlPLPF.Set(lastPLPF);
			StrobeLatch.Set(STROBE_SCL_SCD_LATCH);
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"Final DAC={m_iPretuneOffset}, finalAdj={finalAdj}, Vtune={TuneVoltage:F2}");
		}
 
		/// <summary>
		/// The same search with a looser 0.1 V threshold and no averaging stage. It returns the
		/// start frequency bus through iFreqBus, and the final code is already programmed by the
		/// last DirectSetPretuneDAC call.
		/// </summary>
		public void ZeroIntegratorVoltage (LODataAcqSegment loSegment, int iRange, ref int iFreqBus, bool useSlopeAndOffset, int iStartPretune, double loopIntegratorVoltageOffset)
		{
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "ZeroIntegratorVoltage Start");
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"Vint={LoopIntegratorVoltage:F2}, Vtune={TuneVoltage:F2}");
			this.DisableSSM ();

			// start pretune DAC at the intercept
			FracNSweepInfo fracNSweepInfo = FracNSweepInfoHelper(loSegment.RefFreq);
			this.ProgramFracNSweepInfo(fracNSweepInfo, loSegment);
			iFreqBus = FreqBus (fracNSweepInfo.Start);
			double dSlope = 0.0;
			double dOffset = 0.0;
			FindSlopeAndOffset(loSegment.RefSelect, loSegment.LOBand, ref dSlope, ref dOffset);
			int iFinalPretune;
			if(useSlopeAndOffset)
			{
				// The same start calculation as in the other overload, here using the frequency
				// bus passed back to the caller.
				m_iPretuneOffset = (int)(((double)dSlope) *iFreqBus)/2048 + (int)dOffset;
				iFinalPretune = m_iPretuneOffset;
			}
			else
			{
				m_iPretuneOffset = iStartPretune;
				iFinalPretune = iStartPretune;
			}
			DirectSetPretuneDAC(100);
            double testInt = LoopIntegratorVoltage;
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, $"DAC={m_iPretuneOffset} ,Vint={testInt:F2}, Vtune={TuneVoltage:F2}");
			testInt = testInt-loopIntegratorVoltageOffset;
			while (Math.Abs(testInt) > 0.1)
			{
				double deltaV;
				if (Math.Abs(testInt) > 0.75) deltaV = 30;
				else if (Math.Abs(testInt) > 0.15) deltaV = 20;
				else deltaV = 10;

				int deltaDAC = (int)(testInt*deltaV);
				if (deltaDAC == 0)
				{
					if (testInt < 0)
						deltaDAC = -1;
					else
						deltaDAC = 1;
				}
				m_iPretuneOffset -= deltaDAC;
				if (m_iPretuneOffset < 0)
				{
					throw new Exception("Pretune Offset < 0");
				}
				if (m_iPretuneOffset > 16383)
				{
					throw new Exception("Pretune Offset > 16383");
				}
				if (Math.Abs(m_iPretuneOffset - iFinalPretune) > iRange)
				{
					throw new Exception("PretuneOffset is larger than the specified range");
				}
				DirectSetPretuneDAC(100);
				testInt = LoopIntegratorVoltage;
				testInt=testInt-loopIntegratorVoltageOffset;
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"DAC={m_iPretuneOffset} ,Vint={testInt:F2},dX={deltaV:F2}");
			}
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, $"Final DAC={m_iPretuneOffset} ,Vint={LoopIntegratorVoltage:F2}, Vtune={TuneVoltage:F2}");
		}

		/// <summary>
		/// Acts only when SSM is currently disabled (ControlSSM not 0). It arms lock-error and
		/// fail-to-lock interrupts (0x0044), or none while unlock reporting is suppressed, before
		/// clearing ControlSSM. SyncIo then pushes the writes to the hardware.
		/// </summary>
		public override void EnableSSM()
		{
            if (ControlSSM.Value != 0)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "Enable SSM");
                if (!this.SuppressUnlockReporting)
                    InterruptEnableMask = (LOInterrupts.LockErrorTrue | LOInterrupts.FailToLockErrorTrue);
                else
                    InterruptEnableMask = 0;
                this.ControlSSM.Set((ushort)0);
				if (this.m_BusCtrl != null)
					this.m_BusCtrl.SyncIo();
			}
		}

		/// <summary>
		/// Writes and syncs only on a change of state, so repeated calls cost one latch read each.
		/// </summary>
		public override void DisableSSM()
		{
            if (ControlSSM.Value != 1)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "Disable SSM");
				this.ControlSSM.Set((ushort)1);
				this.m_BusCtrl.SyncIo();
			}
		}

		/// <summary>
		/// Only when the base class reports that a reset is needed: with SSM off, the fractional-N
		/// is pointed at segment default + 1 and the controller's start counter at the default,
		/// then the counter is strobed and the bus synced.
		/// </summary>
		public override void ResetStartCounter()
		{
			if (this.StartCounterNeedsReset)
			{
				this.DisableSSM ();            
				this.m_FracN.SetSegment(this.m_DefaultStartCounterValue + 1); // always use segment 0 to reset the segment counter
                
				this.StartCountLatch.Set (this.m_DefaultStartCounterValue);		
				this.StrobeLatch.Set(STROBE_START_COUNTER);

				this.m_BusCtrl.SyncIo();
			}
		}

		/// <summary>
		/// Writes a fixed pretune code with SSM off and normal DAC updates on. No slope is written
		/// and there is no wait or voltage check.
		/// </summary>
		public void TestOffset()
		{
			DisableSSM ();
			if (this.ControlPretuneMltReset.Value != 1)
				this.ControlPretuneMltReset.Set(1); // one means normal pretune dac updates
			this.PretuneOffsetLatch.Set(0x04C7); // 1219
			this.StrobeLatch.Set( STROBE_SCL_SCD_LATCH );// STROBE_SCL_SCD_LATCH = 4
		}

		/// <summary>
		/// Programs the full sweep, retrying up to three times (once when unlock reporting is
		/// suppressed). Each failed attempt is logged and retried. After the last failure "LO
		/// Unlock" is thrown; when reporting is suppressed, the last failure's error is thrown.
		/// </summary>
		public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
		{
			// Each pass of the loop reprograms everything from scratch. Success sets
			// bManageUnlockError; any exception counts as a failed attempt.
			bool bManageUnlockError=false;
			Exception lastError = null;
			int nInitRetries = 0;
            int maxRetries;
            if (this.SuppressUnlockReporting)
                maxRetries = 1;
            else
                maxRetries = 3;



			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Resume, "VCOSynthesizer::InitializeFullSweep");
			while (!bManageUnlockError && nInitRetries<(maxRetries))
			{
				try
				{
					this.m_BusCtrl.DisableBufferQueue();          //turn off buffered sending of commands to hardware (normal operation)

					this.ReportClearUnlock();

					// The MLT reset goes to 0, and a zero mask disables SRQ and clears pending
					// interrupts before any segment is written, so nothing fires during
					// programming.
					this.ControlPretuneMltReset.Set(0);
					this.InterruptEnableMask = 0;
					this.InterruptClear = 0;
					
                    //loop through all of the psuedosweep objects, applying the segments associated with each to the model.
					IList<LODataAcqSegment> adjustedSegmentList = new List<LODataAcqSegment>();
					for (int i = 0; i < segments.Count; i++)
					{
						SweepSegmentInfo r = segments[i];
						bool lastSegment = (i == segments.Count-1);

						for (int y = 0; y < r.LOSegments.Count; y++)
						{
							var q = (LODataAcqSegment)r.LOSegments[y];

							q.Apply ();

							//still need this information for output to the log, so we save the psuedosweep
							//and also add it to the masterSegmentList.
							adjustedSegmentList.Add (q);
						}
					}
					// The applied segments, flattened across sweep segments, become the source for
					// the paged segment table.
					LODataAcqSegment[] arrayofSegments =((List<LODataAcqSegment>) adjustedSegmentList).ToArray();
					
					//tell the loop controller not to be in sweep mode when we're programming don't sweep information
					this.DisableSSM ();
					// Fast lock is held at 1 while the controller is programmed and dropped to 0
					// after the start counter reset.
					this.ControlFastLock = 1;
					//setup LO controller segments
					this.m_LOSegments = new LOSegmentTable(arrayofSegments, segments, this.PageSize());
					this.m_LOSegments.SetCurrentPage(segments[0]);

					this.m_LOSegments.SetLoadedPage();
					this.ProgramLOController(m_LOSegments.CurrentPage.ToArray());

					//reset the start counter
					this.m_FracN.SetSegment(this.m_DefaultStartCounterValue + 1); // always use segment 0 to reset the segment counter
					// The counter reset happens after the page is written, because
					// ProgramLOController leaves the counter at 0 and the fractional-N on the
					// first segment.
					this.StartCountLatch.Set (this.m_DefaultStartCounterValue);
					this.StrobeLatch.Set(STROBE_START_COUNTER);

					//turn SSM control capability back on
					this.ControlFastLock = 0;
					SystemTimer.Tarry(5E-4);  // wait half a millisecond for everything to settle					

					bManageUnlockError = true;
				}//try
				catch (Exception e)
				{
					// Every failure, including ProgramLOController's lock timeout, is only logged
					// here; the finally block flushes the bus either way.
					nInitRetries++;
					lastError = e;
					System.Diagnostics.Debug.Write("Retry acquiring Lock");
					System.Diagnostics.Debug.WriteLine(e.Message);
				}
				finally
				{
					this.m_BusCtrl.DisableBufferQueue();
					this.m_BusCtrl.SyncIo();
				}

			} // while

            // With reporting on, repeated failures always surface as a generic "LO Unlock",
            // whatever the underlying error was.
            if (!bManageUnlockError && !this.SuppressUnlockReporting)
                throw new Exception("LO Unlock");
            // With reporting suppressed no unlock is thrown while programming, so a failed try
            // is another error and is passed on.
            if (!bManageUnlockError)
                throw new Exception(lastError.Message);
        }

        /// <summary>
        /// Applies every segment but programs only the first one: its fractional-N sweep, pretune
        /// slope and offset, loop band and bandwidth, then latches it and writes one segment RAM
        /// entry. The start counter, SSM and lock status are not touched.
        /// </summary>
        public virtual void InitializeFullSweepFast(SweepSegmentInfo[] segments)
        {
            ArrayList masterSegmentList = new ArrayList();
            for (int i = 0; i < segments.Length; i++)
            {
                SweepSegmentInfo r = segments[i];
                bool lastSegment = (i == segments.Length - 1);
                for (int y = 0; y < r.LOSegments.Count; y++)
                {
                    LODataAcqSegment seg = (LODataAcqSegment)r.LOSegments[y];
                    seg.Apply();
                    masterSegmentList.Add(seg);
                }
            }
            LODataAcqSegment[] segmentArray = (LODataAcqSegment[])(masterSegmentList.ToArray(typeof(LODataAcqSegment)));

            LODataAcqSegment currentSegment = segmentArray[0];
            FracNSweepInfo fracNSweepInfo = FracNSweepInfoHelper(currentSegment.RefFreq);
            this.ProgramFracNSweepInfo(fracNSweepInfo, currentSegment);

            m_FracN.SetupSweep(fracNSweepInfo);

            double slope = 0;
            double offset = 0;
            FindSlopeAndOffset(currentSegment.RefSelect, currentSegment.LOBand,
                ref slope, ref offset);
            // The slope and offset are truncated to int. A negative offset becomes 16-bit two's
            // complement: -200 → 65336.
            int preTuneOffset = (int)offset;
            int preTuneSlope = (int)slope;
            if (preTuneOffset < 0)	// twos complement
            {
                preTuneOffset = 0x10000 + preTuneOffset;
            }

            this.PretuneSlopeLatch.Set(preTuneSlope);
            this.PretuneOffsetLatch.Set(preTuneOffset);
            this.LoopCtrlBand.Set(this.LoopControlBand(currentSegment));
            currentSegment.LoopControlBandWidth = this.LoopControlBandWidth(currentSegment);

            this.StrobeLatch.Set(STROBE_SCL_SCD_LATCH);
            this.StrobeLatch.Set(STROBE_SCL_RAM_WRITE);
        }

		/// <summary>
		/// Loads the start counter with index and strobes it before strobing the RAM read, so the
		/// read is done after the counter has taken that segment index.
		/// </summary>
		public void RetrieveSegment(int index)
		{
			this.StartCountLatch.Set(index);
			this.StrobeLatch.Set(STROBE_START_COUNTER);
			this.StrobeLatch.Set(STROBE_SCL_RAM_READ);
		}

		/// <summary>
		/// Writes every segment of the page into controller segment RAM. For each one it programs
		/// the fractional-N sweep info, pretune, cycle-slip timer, loop band and bandwidth, delay
		/// compensation, loop gain, delays, step counts and the packed control word, then strobes
		/// SCD_LATCH and RAM_WRITE. Afterward it sets the dither run, rewinds the counter with a
		/// RAM read, sets up the fractional-N for the first segment, waits for lock unless
		/// reporting is suppressed, and passes all sweep infos to the fractional-N.
		/// </summary>
		public virtual void ProgramLOController (LODataAcqSegment[] loSegments)
		{
		    int ditherRun = 0;
			this.DisableSSM();

			// The counter is rewound to 0 before the first RAM write.
			this.StartCountLatch.Set(0);
			this.StrobeLatch.Set(STROBE_START_COUNTER);

			// The gate mode follows the synthesizer's gate method. A list-sweep segment sets it to
			// 0, and nothing in the loop sets it back for later segments.
			if (this.GateMethod == GateMethod.Softgate)
				this.GateMode.Set(1);
			else
				this.GateMode.Set(0);

			int previousLoBand = 0;
            // One sweep info per segment, filled in the loop and handed to the fractional-N
            // together at the end.
            FracNSweepInfo[] fracNSweepInfoArray = FracNSweepInfoArr(loSegments.Length);
			LODataAcqSegment previousSegment = null;
			for (int i = 0; i < loSegments.Length; i++)
			{
				LODataAcqSegment loSegment = loSegments[i];
				bool lastSegment = (i == loSegments.Length - 1);

				if (loSegment.HwAccListSweep == true)
					this.GateMode.Set(0);
				
				fracNSweepInfoArray[i] = FracNSweepInfoHelper(loSegment.RefFreq);
				this.ProgramFracNSweepInfo(fracNSweepInfoArray[i], loSegment);
				
				// Mid-loop, SetupSweep runs only when the VCO start frequency rises from the
				// previous segment; the first segment's setup is done after the loop.
				if (i > 0 && previousSegment.Start.VCOFreq < loSegment.Start.VCOFreq)
					m_FracN.SetupSweep(fracNSweepInfoArray[i]);
		
				SegmentControl segmentControlBase = new SegmentControl();
				
				double slope = 0;
				double offset = 0;
				FindSlopeAndOffset(loSegment.RefSelect, loSegment.LOBand,
					ref slope, ref offset);

				double compLOFreq = Math.Abs(loSegment.Stop.VCOFreq - loSegment.Start.VCOFreq);
				int preTuneOffset;
				int preTuneSlope;
				// Short jumps (0 < |ΔVCO| < 12.5 MHz and ΔVCO / SweepTime < 6.25E9 Hz/s) get a
				// flat pretune at the middle bus with zero slope. A zero SweepTime makes the rate
				// infinite, so such a segment uses the normal slope and offset.
				if (compLOFreq < 12500000 && // LO jump within 5 buckets
					compLOFreq > 0 &&
					compLOFreq/loSegment.SweepTime < 6.25E+9)
				{
					// program the VCOPretuner as if the sweep stepped from stop to start) and let the
					// controllerby, itself, move it to the next LO band
					int startBus = FreqBus(fracNSweepInfoArray[i].Start);
					int stopBus = FreqBus(fracNSweepInfoArray[i].Stop);
					int mBus = startBus + (stopBus - startBus) / 2; //computes the middle bus of the frequency
					double mPreTuneOffset = slope *mBus;
					// Example: start bus 40000, stop bus 40100, slope 100, offset 300 → mid bus
					// 40050 → (int)4,005,000 / 2048 = 1955 → + 300 = 2255.
					preTuneOffset = (int)mPreTuneOffset / 2048 + (int)offset;
					preTuneSlope = 0;
				}
				else
				{
					preTuneOffset = (int)offset;
					preTuneSlope = (int)slope;
				}
				
				// A negative offset becomes 16-bit two's complement: -50 → 65486.
				if (preTuneOffset < 0)	// twos complement
				{
					preTuneOffset = 0x10000 + preTuneOffset;
				}
				// The cycle-slip timer is loadtimerclock / 10000 s in the SE modes and / 63000 s
				// in the AF and CF modes, written in 100 ns counts. With 10 that gives 1 ms →
				// 10000 counts, or about 158.7 µs → 1587 counts. Any other LO mode throws.
				int loadtimerclock = 10;
				if (PathModelOptions.Instance.ProductFamily.CompareTo("EXT") == 0 && loSegment.FastLockEnable)
				{
					loadtimerclock = m_nTimeConstantsForEXT;
				}
				double cycleSlipTimerCount;
				if (loSegment.LOMode == LOMode.SingleLoopSE || loSegment.LOMode == LOMode.DualLoopSE)
				{
					cycleSlipTimerCount = (double)(loadtimerclock) / 10000;
				}
				else if (loSegment.LOMode == LOMode.SingleLoopAF || loSegment.LOMode == LOMode.DualLoopCF)
				{
					cycleSlipTimerCount = (double)(loadtimerclock) / 63000;
				}
				else
					throw new Exception("Invalid LO Mode");
                this.CycleSlipTimerCountLatch.Set ((int)(cycleSlipTimerCount/100E-9));
				this.PretuneSlopeLatch.Set(preTuneSlope);
				this.PretuneOffsetLatch.Set(preTuneOffset);

				this.LoopCtrlBand.Set(this.LoopControlBand(loSegment));
				loSegment.LoopControlBandWidth = this.LoopControlBandWidth(loSegment);

				// The dither run is fixed by the first data-acq segment of the page; later
				// segments do not change it.
				if (loSegment.SegmentType == SegmentType.DataAcq &&
				    ditherRun == 0)
				{
				    if (loSegment.LoopControlBandWidth == 1)
						ditherRun = m_VCOSigmaDeltaOrderDegrade;
					else
						ditherRun = m_VCOSigmaDeltaOrder;
				}

                // A value of -1 from ComputeDelayCompensation means out of range. Each retry
                // widens the loop band through IncrementLoopControlBand and computes again until a
                // value is found. Segments that are not compensated get 2048 and no gated sweep
                // status.
                if ((loSegment.ApplyDelayCompensation) && 
                    (loSegment.SweepMode == LOSweepMode.Swept) &&
                    (preTuneSlope != 0))
                {
                    int compValue;
                    do
                    {
                        compValue = ComputeDelayCompensation(slope, loSegment);
                        if (compValue == -1)
                        {
                            // error case: the delay compensation calculation is out of range.
                            // use the next higher band control value and retry the calculation
                            loSegment.LoopControlBandWidth = IncrementLoopControlBand(loSegment);
                        }
                    }
                    while (compValue == -1);
					this.DelayCompensationLatch.Set(compValue);
					segmentControlBase.GatedSwpstatusEnable = 1;    // log band cross/relock for this case
				}   
				else
				{
					this.DelayCompensationLatch.Set(2048);
					segmentControlBase.GatedSwpstatusEnable = 0;
				}

				// PLPF takes the loop bandwidth, which the delay-compensation retry above may have
				// raised.
				this.LoopCtrlPLPF.Set(loSegment.LoopControlBandWidth);
				this.LoopCtrlPllShortN.Set(1);
				this.LoopCtrlWideBw.Set(0);

                if(this.LoopCtrlSkipIntSwp != null && this.LoopCtrlSkipIntSwp.Bound)
                    this.LoopCtrlSkipIntSwp.Set(loSegment.SkipIntSwpCount == 0 ? 0 : 1);

                if(this.SkipIntSwpCount != null && this.SkipIntSwpCount.Bound)
                    this.SkipIntSwpCount.Set(loSegment.SkipIntSwpCount);

				this.LoopGainControlLatch.Set(LoopGain(loSegment));

				this.PostSweepDelayCounterLatch.Set(loSegment.PostSweepDelay);
				// The latch takes the count minus one: a step rate count of 1 writes 0.
				this.StepRateCountLatch.Set(loSegment.StepRateCount - 1);
				this.StepStrobeCountLatch.Set(loSegment.StepStrobeCount);
				
				// Step counts are written only for tune, zero-span, stepped or soft-gated
				// segments; other segments leave whatever the latches held before.
				if ( ((loSegment.SweepMode & LOSweepMode.Tune) != 0) ||
                     ((loSegment.SweepMode & LOSweepMode.ZeroSpan)) != 0 ||
                     (loSegment.SweepMode == LOSweepMode.Stepped) || 
					 (GateMethod == GateMethod.Softgate)
				   )
				{
					UInt64 stepCountValue = 0;
					// Outside soft gating, and for list-sweep transition segments under it, the
					// segment's own StepCount is used. Under soft gating, TG or preselector-step
					// segments get 0, gated-backup or level-triggered segments get 0xFFFFFFFF, and
					// anything else keeps 0.
					if ((GateMethod != GateMethod.Softgate) || (
						(GateMethod == GateMethod.Softgate) &&
						(loSegment.SegmentType == SegmentType.Transition && loSegment.HwAccListSweep == true)
						))
					{
						stepCountValue = loSegment.StepCount;
					}
					else 
					{
                        if ((loSegment.TGState == true) ||
                            (loSegment.RFPreselStepMode == true))
                        {
                            stepCountValue = 0x0; //sw hopping
                        }
						else if (GateMethod == GateMethod.Softgate && (loSegment.GatedBackupTime >= 0 || loSegment.GateType == GateType.LevelTriggered))
						{
							stepCountValue = 0xFFFFFFFF;
						}
					}
					// The value is split as low 16 bits plus the rest shifted down: 0x12345 writes
					// 0x2345 and 0x1.
					this.StepCountLatch.Set(stepCountValue & 0xFFFF);
					this.StepCountMSBLatch.Set(stepCountValue >> 16);
				}
				
                // apply control flags
                if ((loSegment.SweepMode & LOSweepMode.Tune) != 0)
				{
                	// Tune uses mode 6; pretune is held unless the segment is part of a list
                	// sweep.
                	segmentControlBase.Mode = 6;
					if (loSegment.HwAccListSweep == false)
						segmentControlBase.HoldPretune = 1;
				}
                else if ((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0)
				{
					// A zero-span step segment runs in swept mode 0, and other zero-span segments
					// in mode 6.
					if(loSegment.ZeroSpanStepSegment)
						segmentControlBase.Mode = 0;
					else
						segmentControlBase.Mode = 6;
				}
                else if (loSegment.SweepMode == LOSweepMode.Stepped)
                	segmentControlBase.Mode = 2;
                else if (loSegment.SweepMode == LOSweepMode.Swept)
				{
					// A soft-gated, edge-triggered swept segment that is not a list sweep holds
					// pretune and runs in mode 2 when TG or preselector stepping is on or the gate
					// is shorter than the switch point.
					if ( 
						GateMethod == GateMethod.Softgate &&
						loSegment.GateType == GateType.EdgeTriggered &&
						((loSegment.HwAccListSweep == false && (loSegment.TGState == true ||
						(loSegment.GateLengthUISecs < loSegment.ShortGateLengthSwitchPoint) || loSegment.RFPreselStepMode == true))) // EPT-Presel or gate is too short to keep the LO in settling
						)
					{
						segmentControlBase.HoldPretune = 1;
						segmentControlBase.Mode = 2;
					}
					else
						segmentControlBase.Mode = 0;
				}
				else
					throw new Exception("Invalid sweep mode");

				// Only the last segment of the page gets bit 0, whatever mode was chosen.
				if (lastSegment)
					segmentControlBase.Mode |= 1;           // sync pin out
				
				if (loSegment.Sync == HADS.Sync.Auto)
					segmentControlBase.Sync = 0;						// auto advance on sync in
				else
					segmentControlBase.Sync = 3;					// advance on right polarity of sync in
				
				// Soft gating without a list sweep always holds pretune, and it saves this
				// segment's data-acq and backup steps for SoftwareGateControlBackupStep. A later
				// soft-gated segment overwrites them.
				if (GateMethod == GateMethod.Softgate && loSegment.HwAccListSweep == false)
				{
					segmentControlBase.HoldPretune = 1;
					this.m_DataAcqStep = (NFDeltaInfo)fracNSweepInfoArray[i].Step;
					this.m_GateBackupStep = (NFDeltaInfo)fracNSweepInfoArray[i].GateBackupStep;
				}

				// Each flag is copied from the segment as 0 or 1; sample-and-hold is always 0 and
				// pretune always enabled.
				segmentControlBase.LOReadyEnable = (ushort)(loSegment.LOReadyEnable ? 1 : 0);
				segmentControlBase.SetSampleAndHold = 0;
				segmentControlBase.ErrorMode = (ushort)loSegment.LOSegmentErrorMode;
				segmentControlBase.RefSelect = (ushort)loSegment.RefSelect;
				segmentControlBase.PretuneEnable = 1;
				segmentControlBase.ExtendLOReady = (ushort)(loSegment.ExtendLOReady ? 1 : 0);
				segmentControlBase.FastLockEnable = (ushort)(loSegment.FastLockEnable ? 1 : 0);
				segmentControlBase.DitherResetEnable = (ushort)(loSegment.DitherResetEnable ? 1 : 0);

				this.SegmentControlLatch.Set(segmentControlBase.LatchValue);

				// Converted with LoadTimerClockRate and rounded up: 300 µs → 15000 counts.
				this.LoadTimerCountLatch.Set((ushort)Math.Ceiling(loSegment.LoadTimer*LoadTimerClockRate));
				
				// add SCNTR completion delay
				if (this.SweepAccuracyMode && !loSegment.HwAccListSweep &&
					((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0 || (loSegment.SweepMode & LOSweepMode.Tune) != 0))
				{
					// In sweep accuracy mode, tune and zero-span segments get a sweep delay of at
					// least the cycle-slip time in 100 ns counts, so a request of 2000 becomes
					// 10000 with the 1 ms timer. The segment object itself is updated.
					UInt32 completion = (UInt32)(cycleSlipTimerCount/100E-9);
					if (completion > loSegment.SweepDelay)
						loSegment.SweepDelay = completion;
				}
				this.SweepDelayCounterLatch.Set(loSegment.SweepDelay);

				// SetPrescaler does nothing here; the cast requires the segment to be a
				// VCOSynthLODataAcqSegment.
				this.SetPrescaler((VCOSynthLODataAcqSegment)loSegment);

				// Latches the segment registers and then stores them at the current counter
				// position in segment RAM.
				this.StrobeLatch.Set(STROBE_SCL_SCD_LATCH);
				this.StrobeLatch.Set(STROBE_SCL_RAM_WRITE);

				previousLoBand = loSegment.LOBand;
				previousSegment = loSegment;
			}

			// set hop ram page run count anbd start the hop ram
			m_FracN.DitherRun = ditherRun;

			// After the page the counter goes back to 0 and a RAM read is strobed.
			this.StartCountLatch.Set(0);
			this.StrobeLatch.Set(STROBE_START_COUNTER);
			this.StrobeLatch.Set(STROBE_SCL_RAM_READ);

			// The fractional-N is set up for the first segment before the lock wait; with
			// reporting suppressed, the wait is skipped.
			this.m_FracN.SetupSweep(fracNSweepInfoArray[0]);
			
			if (!this.SuppressUnlockReporting && !WaitForLock())
			{
				throw new Exception("LO Unlock");
			}

			this.m_FracN.InitializeFullSweep(fracNSweepInfoArray);
		}

		/// <summary>
		/// Aligns the fractional-N reference phase. It tunes LO band 3 at 9E9 (LO frequency, since
		/// SpecifyLOFreqs is set), turns the automatic shift off, then steps the manual phase 0, 1,
		/// 2 and onward, reading bit 14 of DebugRead 1 ms after each step. It records the first
		/// rise of that bit and the first fall after the rise has held, and sets the phase midway
		/// between them modulo 256. It throws only when neither edge was found.
		/// </summary>
		public virtual void CalculateFNPhaseShift()
		{
			int nConsecutiveFalse = 0;
			int nConsecutiveTrue = 0;
			int phaseDiff = 0;
			int nPhaseStep = 1;
			int nPhaseRise = 0;
			int nPhaseFall = 0;
			int nLastPhaseDiff = 0;
			int nCurrentPhase = 0;

            SpecifyLOFreqs = true;
            Tune(9E9, 3, 0, LOMode.SingleLoopAF);

            this.m_BusCtrl.SyncIo();
            System.Threading.Thread.Sleep(50);

			this.AutoFNRefPhaseShift.Set(0);
			this.m_FracN.DitherRun = m_VCOSigmaDeltaOrder;

			nCurrentPhase = 0 - nPhaseStep;
			this.Debug.Set (20);

			// iterate over the phase shifts, recording the points where the lock error gets
			// to zero and back to 1 again.
			nCurrentPhase = 0 - nPhaseStep;


            bool pastRisePhase = false;
            bool pastFallPhase = false;
			do 
			{
				// Phases are written modulo 256, so the search can wrap to 0 once while
				// nCurrentPhase runs up to 511.
				nCurrentPhase += nPhaseStep;
				this.FNRefPhaseShift.Set (nCurrentPhase % 256);
				this.m_BusCtrl.SyncIo();
				SystemTimer.Tarry(1E-3); // wait 1 ms

				ulong x = this.DebugRead.Value;
				if ((x & 0x4000) != 0)	// bit 14 true ==> Phase_diff.Z ==> phase error
					phaseDiff = 1;
				else
					phaseDiff = 0;

			    // The first sample only sets the baseline; no edge can be recorded at phase 0.
			    if (nCurrentPhase == 0)
			        nLastPhaseDiff = phaseDiff;
                else
                {
                    if (nConsecutiveFalse > 0)
                    {
                        // the current phase error condition is found so, if
                        // the previous phase error was also true, decrement the number 
                        // of consecutive phase errors
                        if (phaseDiff == 1)
                        {
                            nConsecutiveFalse--;
                        }
                        else
                        {
                            nConsecutiveFalse = 0;
                            nPhaseRise = 0;
                        }
                    }

                    if (nConsecutiveTrue > 0)
                    {
                        if (phaseDiff == 0)
                        {
                            nConsecutiveTrue--;
                        }
                        else
                        {
                            nConsecutiveTrue = 0;
                            nPhaseFall = 0;
                        }
                    }

                    if (phaseDiff != nLastPhaseDiff)
                    {
                        // a change in the reset condition was detected.
                        if (phaseDiff == 1 && !pastRisePhase)
                        {
                            // A rise starts a confirmation count of 10 samples; a 0 before the
                            // count runs out discards the rise.
                            if (nPhaseRise == 0)
                            {
                                nPhaseRise = nCurrentPhase;
                                nConsecutiveFalse = 10;
                            }
                        }
                        else if (phaseDiff == 0 && !pastFallPhase)
                        {
                            // A fall counts only after the rise has been confirmed, and it needs
                            // 10 further 0 samples in the same way.
                            if (nPhaseFall == 0 &&
                                nPhaseRise > 0 && nConsecutiveFalse == 0)
                            {
                                nPhaseFall = nCurrentPhase;
                                nConsecutiveTrue = 10;
                            }
                        }
                    }
                    // An edge is treated as passed once its confirmation count has reached 0; the
                    // loop stops as soon as the fall is passed.
                    pastRisePhase = (nPhaseRise > 0 && nConsecutiveFalse == 0);
                    pastFallPhase = (nPhaseFall > 0 && nConsecutiveTrue == 0);
                    nLastPhaseDiff = phaseDiff;
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, $"Phase={nCurrentPhase}, PhaseDiff={phaseDiff}, PhaseRise={nPhaseRise}, PhaseFall={nPhaseFall},");
                }
			} while (nCurrentPhase < 511 && !pastFallPhase);

			// if the sweep ended without a phase shift, the search was not successful.
			// for WALLABY DAC HW, if the lock error is held low for all possible values
			// of the 256 element DAC, mark the alignment as failed.
            if (nPhaseRise == 0 && nPhaseFall == 0)
            {
                throw new Exception("Invalid Phase Shift alignment");
            }

			// Example: rise 200 and fall 330 give 200 + 65 = 265, then 265 % 256 = 9.
			int nAvgPhase = nPhaseRise + (nPhaseFall - nPhaseRise)/2;
            nAvgPhase = nAvgPhase % 256;
			this.FNRefPhaseShift.Set (nAvgPhase);			// position at the center of the rise and fall edges				
			PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Error, $"nPhaseStep={nPhaseStep}, PhaseRise={nPhaseRise}, PhaseFall={nPhaseFall}, PhaseOpt={nAvgPhase}\n\n");
			// The dither run is restored to the normal sigma-delta order after the search.
			this.m_FracN.DitherRun = m_VCOSigmaDeltaOrder;
		}

		/// <summary>
		/// Polls the cycle-slip status every 50 µs for up to 10000 waits, about 0.5 s. On timeout
		/// it reports an unlock and returns false.
		/// </summary>
		public virtual bool WaitForLock()
		{		
			int nTimeout = 0;
			while (this.StatusCycleSlip.Value != 0)
			{
				if (nTimeout++ < 10000)
				{
					SystemTimer.Tarry(50E-6); // wait 50 usec
				}
				else
				{
		            ReportUnlock(); // this reporting ok
					return false;
				}			
			}
			return true;
		}
  
		#region VCO Band Break Handling
		/// <summary>
		/// Chooses the band-break dictionary and internal factor table for the current mode, in
		/// priority order: LO-frequency tables when SpecifyLOFreqs is set, external-mixer tables,
		/// preselection tables (with a separate WBTDS set), then the plain IF tables with alternate
		/// variants when the preselector mixes alternate. Within each branch the current IF
		/// frequency selects the table. Every path clears m_BandTableStale.
		/// </summary>
		protected override void BindDataTables()
		{
			SoftwarePreselectionConfig.PreselectorMixerState preselMixerState = SoftwarePreselectionConfig.PreselectorMixerState.Normal;
			if(SoftwarePreselection != null)
				preselMixerState = this.SoftwarePreselection.ImageShift;

			if (SpecifyLOFreqs)
			{
				this.m_bandBreakDict =  sm_LOBandBreaksDict;
				this.m_InternalBandFactors = sm_SynthFactorsLOFreqDict;
			}
			else if (this.ExternalMixingEnabled)
			{
				// If no mixer table can be retrieved, the previously bound tables stay in use.
				Synthesizer.ExtMixBandInfo extMixBandInfo = this.RetrieveMixerBandTable (this.ExternalMixerSetup, this.CurrentIFreq, this.ReverseMixingMode);
				if (extMixBandInfo != null)
				{
					this.m_ExtMixBandInfo = extMixBandInfo;
					this.m_bandBreakDict = this.m_ExtMixBandInfo.FreqBandInfo;
					this.m_InternalBandFactors = this.m_ExtMixBandInfo.IntTableInfo;
				}
			}
			else if (this.PSFreqsInEffect)
			{
				if (!this.PSFreqsInEffectForWBTDS)
				{
					// In this branch the narrow and 40 MHz IFs share sm_SynthFactorsWithPSDict,
					// while the Scarlett IFs bring their own factor tables. An unknown IF keeps
					// the previous band-break table and is only traced.
					bool dictionaryPicked = false;
					if (NarrowBandIFreq == this.m_CurrentIFreq)
						m_bandBreakDict = sm_NarrowBandBreaksWithPSDict;
					else if (FortyMHzIFBWIFFreq == this.m_CurrentIFreq)
						m_bandBreakDict = sm_40MHzIFBWBandBreaksWithPSDict;
					else if (EightFortyMHzIfFreq == this.m_CurrentIFreq)
					{
						m_bandBreakDict = sm_Scarlett840MHzIFBandBreaksDict;
						m_InternalBandFactors = sm_SynthScarlettFactors840MHzDict;
						dictionaryPicked = true;
					}
					else if (ThreeThirtyMHzIfFreq == this.m_CurrentIFreq)
					{
						m_bandBreakDict = sm_Scarlett330MHzIFBandBreaksDict;
						m_InternalBandFactors = sm_SynthScarlettFactors330MHzDict;
						dictionaryPicked = true;
					}
					else
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Error, $"VCOSynthesizer::BindDataTables(), Illegal value: m_CurrentIFreq = {this.m_CurrentIFreq}\nThe error should clear up as we continue setting up the acquisition\n");
					if (!dictionaryPicked)
						m_InternalBandFactors = sm_SynthFactorsWithPSDict;
				}
				else
				{
					// An unknown IF in the WBTDS branch keeps both previous tables and is only
					// traced.
					if (NarrowBandIFreq == this.m_CurrentIFreq)
					{
						m_bandBreakDict = sm_NarrowBandBreaksForWBTDSWithPSDict;
						m_InternalBandFactors = sm_SynthFactorsForWBTDSWithPSDict;
					}
					else if (FortyMHzIFBWIFFreq == this.m_CurrentIFreq)
					{
						m_bandBreakDict = sm_40MHzIFBWBandBreaksForWBTDSWithPSDict;
						m_InternalBandFactors = sm_SynthFactorsForWBTDSWithPSDict;
					}
					else if (ThreeThirtyMHzIfFreq == this.m_CurrentIFreq)
					{
						m_bandBreakDict = sm_Scarlett330MHzWithPSRev3IFBandBreaksDict;
						m_InternalBandFactors = sm_SynthScarlettFactors330MHzWithPSRev3Dict;
					}
					else if (EightFortyMHzIfFreq == this.m_CurrentIFreq)
					{
						m_bandBreakDict = sm_Scarlett840MHzWithPSRev3IFBandBreaksDict;
						m_InternalBandFactors = sm_SynthScarlettFactors840MHzWithPSRev3Dict;
					}
					else
						PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Error, $"VCOSynthesizer::BindDataTables(), Illegal value: m_CurrentIFreq = {this.m_CurrentIFreq}\nThe error should clear up as we continue setting up the acquisition\n");
				}
			}
			else
			{
				// An unknown IF here falls back to the narrow tables and rewrites m_CurrentIFreq
				// to the narrow IF.
				bool dictionaryPicked = false;
				#region Assign the Appropriate Dictionaries Based on the values of m_CurrentIFreq ,m_InternalBandFactors and m_bandBreakDict
				if (NarrowBandIFreq == this.m_CurrentIFreq)
				{
					if (preselMixerState == SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate)
						m_bandBreakDict = sm_AlternateNarrowBandBreaksDict;
					else
						m_bandBreakDict = sm_NarrowBandBreaksDict;
				}
				else if (FortyMHzIFBWIFFreq == this.m_CurrentIFreq)
				{
					if (preselMixerState == SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate)
						m_bandBreakDict = sm_Alternate40MHzIFBWBandBreaksDict;
					else
						m_bandBreakDict = sm_40MHzIFBWBandBreaksDict;
				}
				else if (WideBandIFreq == this.m_CurrentIFreq)
				{
					if (preselMixerState == SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate)
						m_bandBreakDict = sm_AlternateWideBandBreaksDict;
					else
						m_bandBreakDict = sm_WideBandBreaksDict;
				}
				else if (UltraWideBandIFreq == this.m_CurrentIFreq)
				{
					m_bandBreakDict = sm_UltraWideBandBreaksDict;
				}
				else if (EightFortyMHzIfFreq == this.m_CurrentIFreq)
				{
					m_bandBreakDict = sm_Scarlett840MHzIFBandBreaksDict;
					m_InternalBandFactors = sm_SynthScarlettFactors840MHzDict;
					dictionaryPicked = true;
				}
				else if (ThreeThirtyMHzIfFreq == this.m_CurrentIFreq)
				{
					m_bandBreakDict = sm_Scarlett330MHzIFBandBreaksDict;
					m_InternalBandFactors = sm_SynthScarlettFactors330MHzDict;
					dictionaryPicked = true;
				}
				else
				{
					PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, String.Format("VCOSynthesizer::BindDataTables(), Illegal value: m_CurrentIFreq = {0}\n", this.m_CurrentIFreq));
					this.m_CurrentIFreq = NarrowBandIFreq;
					m_bandBreakDict = sm_NarrowBandBreaksDict;
				}

				// When no Scarlett table was chosen, the factor table follows the preselector
				// state: the alternate factors for MixAlternate, the normal ones otherwise.
				if (!dictionaryPicked)
				{
					if (preselMixerState == SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate)
						m_InternalBandFactors = sm_AlternateSynthFactorsDict;
					else
						m_InternalBandFactors = sm_SynthFactorsDict;
				}
				#endregion
			}
			this.m_BandTableStale = false;
		}

		/// <summary>
		/// Rebinds first when the tables are stale, so the index comes from the tables for the
		/// current mode.
		/// </summary>
		protected override int FirstIndexForRFBand(int rfBand)
		{
			if (this.m_BandTableStale)
				this.BindDataTables();			
			return this.m_InternalBandFactors.FirstIndexForRFBand(rfBand);
		}
		
		protected override int LastIndexForRFBand(int rfBand)
		{
			if (this.m_BandTableStale)
				this.BindDataTables ();
			return this.m_InternalBandFactors.LastIndexForRFBand(rfBand);
		}
        
		/// <summary>
		/// Returns the band-break dictionary for any IF without changing the bound tables. With
		/// preselection an unknown IF falls back to the narrow table. The plain branch has no
		/// alternate or Scarlett choice and returns null for other IFs, and external mixing returns
		/// null while no mixer table is loaded.
		/// </summary>
		protected override Dictionary<int, BandBreakInfo> BandBreaksHt(double IFFreq)
        {
			#region Return the Appropriate Band Breaks Dictionary from BandBreakDictionaryWith or without PS Option Calibration
            Dictionary<int, BandBreakInfo> bandBreakHt = null;
			if (this.ExternalMixingEnabled)
			{
				if (this.m_ExtMixBandInfo != null)
					bandBreakHt = this.m_ExtMixBandInfo.FreqBandInfo;
			}
			else if (this.PSFreqsInEffect)
			{
				if (!this.PSFreqsInEffectForWBTDS)
				{
					if (NarrowBandIFreq == IFFreq)
						bandBreakHt = sm_NarrowBandBreaksWithPSDict;
					else if (FortyMHzIFBWIFFreq == IFFreq)
						bandBreakHt = sm_40MHzIFBWBandBreaksWithPSDict;
					else
						bandBreakHt = sm_NarrowBandBreaksWithPSDict;
				}
				else
				{
					if (NarrowBandIFreq == IFFreq)
						bandBreakHt = sm_NarrowBandBreaksForWBTDSWithPSDict;
					else if (FortyMHzIFBWIFFreq == IFFreq)
						bandBreakHt = sm_40MHzIFBWBandBreaksForWBTDSWithPSDict;
					else
						bandBreakHt = sm_NarrowBandBreaksForWBTDSWithPSDict;
				}
			}
            else if (IFFreq == NarrowBandIFreq)
                bandBreakHt = sm_NarrowBandBreaksDict;
            else if (IFFreq == FortyMHzIFBWIFFreq)
                bandBreakHt = sm_40MHzIFBWBandBreaksDict;
            else if (IFFreq == WideBandIFreq)
                bandBreakHt = sm_WideBandBreaksDict;
            else if (IFFreq == UltraWideBandIFreq)
                bandBreakHt = sm_UltraWideBandBreaksDict;
			#endregion
			return bandBreakHt;
        }
 
		/// <summary>
		/// Does nothing here; DirectSetPretuneDAC calls it after each DAC write so subclasses can
		/// wait for settling.
		/// </summary>
		protected virtual void DirectSetPretuneDACWait ()
		{
		}

		/// <summary>
		/// Returns 0 here. A subclass returning -1 makes ProgramLOController widen the loop band
		/// and try again.
		/// </summary>
		protected virtual int ComputeDelayCompensation (double slope, LODataAcqSegment loSegment)
		{
			return 0;
		}

		/// <summary>
		/// FracN does not do this.  Messy mountain bands, don't you know.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="priority"></param>
		/// <returns></returns>
		protected override int SetPriority(int index, int priority)
		{
			// Only with a band lock and no external mixing. At the boundary indices next to the
			// locked band, equal priority is raised by one, or an index one above its priority is
			// lowered by one. Example with nulling, no preselection and BandLock 2: index 7 with
			// priority 7 → 8, and index 10 with priority 9 → 8.
			int newPriority = priority;
            if (this.BandLock != -1 && !this.ExternalMixingEnabled)
			{
				int nullingOffset = LONullingSupported? 1 : 0;
			    int presel_offset = 0;
			    if (this.PSFreqsInEffect)
			    {
			        if (!this.PSFreqsInEffectForWBTDS)
			            presel_offset = this.PSFreqsInEffectIndexWithPS;
			        else
			            presel_offset = this.PSFreqsInEffectIndexForWBTDSWithPS;
			    }

			    // && binds tighter than ||, so each BandLock/index pair is a separate alternative.
			    if (this.BandLock == 1
					&& index == (2+nullingOffset + presel_offset)
					|| this.BandLock == 2
					&& index == (6+nullingOffset + presel_offset)
					|| this.BandLock == 3
					&& index == (9+nullingOffset + presel_offset)
					|| this.BandLock == 4
					&& index == (11+nullingOffset + presel_offset)
					|| this.BandLock == 5
					&& index == (14+nullingOffset + presel_offset)
					|| this.BandLock == 6
					&& index == (16+nullingOffset + presel_offset))
				{
	                if (index == priority)
						newPriority = priority+1;
				}
				else if (this.BandLock == 0
					&& index == (2+nullingOffset)
					|| this.BandLock == 1
					&& index == (6+nullingOffset + presel_offset)
					|| this.BandLock == 2
					&& index == (9+nullingOffset + presel_offset)
					|| this.BandLock == 3
					&& index == (11+nullingOffset + presel_offset)
					|| this.BandLock == 4
					&& index == (14+nullingOffset + presel_offset)
					|| this.BandLock == 5
					&& index == (16+nullingOffset + presel_offset))
				{
	                if (index == (priority + 1))
						newPriority = priority-1;
				}
			}
			return newPriority;
		}

		/// <summary>
		/// With a band lock, the first index of the locked band gets extra start reach: 200 MHz for
		/// band 1, 50 MHz for bands 2 to 6; every other index gets 0. Example with nulling, no
		/// preselection and BandLock 3: index 11 → 50E6.
		/// </summary>
		protected override double BandLockAdjustStartHz(int index)
		{
			double nAdjust = 0;
            if (this.BandLock != -1 && !this.ExternalMixingEnabled)
			{
				int nullingOffset = LONullingSupported? 1 : 0;
			    int presel_offset = 0;
			    if (this.PSFreqsInEffect)
			    {
			        if (!this.PSFreqsInEffectForWBTDS)
			            presel_offset = this.PSFreqsInEffectIndexWithPS;
			        else
			            presel_offset = this.PSFreqsInEffectIndexForWBTDSWithPS;
			    }

			    if (this.BandLock == 1	
					&& index == (3+nullingOffset + presel_offset))
					{
					nAdjust = 200E6; // make nulling DAC point stick by forcing lowest segment to be in band 1	
					}
				else if (this.BandLock == 2
					&& index == (7+nullingOffset + presel_offset)
					|| this.BandLock == 3
					&& index == (10+nullingOffset + presel_offset)
					|| this.BandLock == 4
					&& index == (12+nullingOffset + presel_offset)
					|| this.BandLock == 5
					&& index == (15+nullingOffset + presel_offset)
					|| this.BandLock == 6
					&& index == (17+nullingOffset + presel_offset))
				{
					nAdjust = 50E6;	// prevent pretune DAC from clipping on high harmnic numbers
				}	
			}
			return nAdjust;
		}

		/// <summary>
		/// With a band lock, the last index of the locked band gets extra stop reach: 110 MHz for
		/// band 0, 50 MHz for bands 1 to 5. Example with nulling, no preselection and BandLock 0:
		/// index 3 → 110E6.
		/// </summary>
		protected override double BandLockAdjustStopHz(int index)
		{
			double nAdjust = 0;
            if (this.BandLock != -1 && !this.ExternalMixingEnabled)
			{
				int nullingOffset = LONullingSupported? 1 : 0;
			    int presel_offset = 0;
			    if (this.PSFreqsInEffect)
			    {
			        if (!this.PSFreqsInEffectForWBTDS)
			            presel_offset = this.PSFreqsInEffectIndexWithPS;
			        else
			            presel_offset = this.PSFreqsInEffectIndexForWBTDSWithPS;
			    }

			    if (this.BandLock == 0	
					&& index == (2+nullingOffset + presel_offset))
					{
					nAdjust = 110E6; // make nulling DAC point stick by forcing lowest segment to be in band 0
					}
				else if (this.BandLock == 1
					&& index == (6+nullingOffset + presel_offset)
					|| this.BandLock == 2
					&& index == (9+nullingOffset + presel_offset)
					|| this.BandLock == 3
					&& index == (11+nullingOffset + presel_offset)
					|| this.BandLock == 4
					&& index == (14+nullingOffset + presel_offset)
					|| this.BandLock == 5
					&& index == (16+nullingOffset + presel_offset))
				{
					nAdjust = 50E6;	// prevent pretune DAC from clipping on high harmnic numbers
				}
				else
					nAdjust = 0.0;
			}
			return nAdjust;
		}

		/// <summary>
		/// 700 MHz by default without external mixing, replaced by the first option that matches:
		/// 550 → 2 GHz, 526 → 700 MHz, 513 or 514 → 200 MHz, 508, 503 or 504 → 100 MHz. With
		/// external mixing the reach is 0.
		/// </summary>
		protected override double ExtraReachForOption()
		{
			//Wallaby: reach is handled by VCO program.
			//Response must be added when turning from ILBA Option Start Mode
			//to VCO Range (like 5.3 SW)
			double nReach = 0.0; //unit:Hz

            if (!this.ExternalMixingEnabled)
            {
				nReach = 700E6; //unit:Hz
				PathModelOptions po = PathModelOptions.Instance;
                if (po.IsOption("550"))
                    nReach = 2E9; //unit:Hz PN5, highest freq
                else if (po.IsOption("526"))
                    nReach = 700E6;
                else if (po.IsOption("513") || po.IsOption("514"))
                    nReach = 2E8;
				else if (po.IsOption("508") || po.IsOption("503") || po.IsOption("504"))
					nReach = 1E8;
           }
			return nReach;
		}

		/// <summary>
		/// Builds band-break and internal-factor tables for an external mixer. For each mixer band
		/// and swept LO band it turns the LO range into an RF range through the signed LO harmonic
		/// and the IF, clips it with the mixer's min, max and cutoff limits, and adds an entry
		/// under a running index. It also writes MinFreq, MaxFreq, ClipMinFreq and ClipMaxFreq back
		/// into mixerSetup. Front ends with multiple doubler paths take the second branch, which
		/// uses the front end's calibrated doubler ranges.
		/// </summary>
		protected override Synthesizer.ExtMixBandInfo BuildExternalMixerBandTable(DerivedMixerSetup mixerSetup, double ifFreq, bool reverseMixing)
		{
			int index = 0;
			Synthesizer.ExtMixBandInfo extMixBandInfo = new Synthesizer.ExtMixBandInfo ();
			extMixBandInfo.IFreqInfo = ifFreq;                        
			extMixBandInfo.FreqBandInfo = new Dictionary<int, BandBreakInfo> ();
			extMixBandInfo.IntTableInfo = new Synthesizer.InternalTableContainer ();
			this.GetDefaultedMixerSetup(mixerSetup);

            double minLOFreq;
            double maxLOFreq;
            double rfFreqStart;
            double rfFreqStop;
		    const int SweptLoBandStart = 0;
            int SweptLoBandStop;

			// numBands is the last mixer band index, not the count.
			int numBands = mixerSetup.NumBands - 1;

            if (!m_SAFrontEnd.HasMultipleLoDoublerPaths)
            {
                double prevBandEndFreq = 0.0;
                for (int bandIndex = 0; bandIndex <= numBands; bandIndex++)
                {
                    // A zero harmonic throws. Reverse mixing negates the harmonic and the doubler
                    // doubles it: harmonic 3, reversed and doubled, gives -6.
                    int lOHarmonic = mixerSetup.Harmonic[bandIndex];
                    if (lOHarmonic == 0)
                        throw new Exception("Invalid MixerSetup Harmonic");
                    if (reverseMixing)
                        lOHarmonic *= -1;

                    // Doubled bands use LO bands 0 to 2 from the doubler arrays; undoubled bands
                    // use LO bands 0 to 3 from the swept arrays.
                    if (mixerSetup.LODoubler[bandIndex])
                    {
                        lOHarmonic *= 2;
                        SweptLoBandStop = 2;
                    }
                    else
                        SweptLoBandStop = 3;

                    for (int loBandIndex = SweptLoBandStart; loBandIndex <= SweptLoBandStop; loBandIndex++)
                    {
                        if (mixerSetup.LODoubler[bandIndex])	// Wallaby Doubled Mixer Bands
                        {
                            // The minimum LO is the larger of the mixer LPF minimum and the table
                            // value. The maximum is the LPF maximum only when that is positive and
                            // below the table value.
                            if (mixerSetup.LpfMinLoFreq[bandIndex] > WaimeaDoublerMinExtMixLOFreq[loBandIndex])
                                minLOFreq = mixerSetup.LpfMinLoFreq[bandIndex];
                            else
                                minLOFreq = WaimeaDoublerMinExtMixLOFreq[loBandIndex];
                            if (mixerSetup.LpfMaxLoFreq[bandIndex] > 0.0 &&
                                mixerSetup.LpfMaxLoFreq[bandIndex] < WaimeaDoublerMaxExtMixLOFreq[loBandIndex])
                                maxLOFreq = mixerSetup.LpfMaxLoFreq[bandIndex];
                            else
                                maxLOFreq = WaimeaDoublerMaxExtMixLOFreq[loBandIndex];
                        }
                        else	// FracN Mixer Bands
                        {
                            if (mixerSetup.LpfMinLoFreq[bandIndex] > SweptMinExtMixLOFreq[loBandIndex])
                                minLOFreq = mixerSetup.LpfMinLoFreq[bandIndex];
                            else
                                minLOFreq = SweptMinExtMixLOFreq[loBandIndex];
                            if (mixerSetup.LpfMaxLoFreq[bandIndex] > 0.0 &&
                                mixerSetup.LpfMaxLoFreq[bandIndex] < SweptMaxExtMixLOFreq[loBandIndex])
                                maxLOFreq = mixerSetup.LpfMaxLoFreq[bandIndex];
                            else
                                maxLOFreq = SweptMaxExtMixLOFreq[loBandIndex];
                        }

                        // rfFreqStart becomes the entry's Stop and rfFreqStop its Start. Example:
                        // IF 322.5E6, harmonic 6 and max LO 4.625E9 → |322.5E6 - 27.75E9| =
                        // 27.4275E9.
                        rfFreqStart = Math.Abs(extMixBandInfo.IFreqInfo - (Math.Abs(lOHarmonic) * maxLOFreq));

                        // A band whose upper edge is at or below the mixer MinFreq is skipped
                        // without using an index.
                        if (rfFreqStart <= mixerSetup.MinFreq[bandIndex])
                            continue; // band is not used

                        // && binds tighter than ||. The edge is recomputed with the signed
                        // harmonic when it lies within MaxFreq, or when MaxFreq is unset and this
                        // is not the last LO band. For the example above that gives 322.5E6 +
                        // 27.75E9 = 28.0725E9.
                        if (rfFreqStart <= mixerSetup.MaxFreq[bandIndex] ||
                            (mixerSetup.MaxFreq[bandIndex] == 0.0) && loBandIndex < SweptLoBandStop) 
                            rfFreqStart = Math.Abs(extMixBandInfo.IFreqInfo + (lOHarmonic * maxLOFreq));

                        if (mixerSetup.CutoffMaxFreq[bandIndex] > 0.0 && rfFreqStart > mixerSetup.CutoffMaxFreq[bandIndex])
                            rfFreqStart = mixerSetup.CutoffMaxFreq[bandIndex];

                        // The lower edge is IF + |harmonic| × min LO. Once it reaches MaxFreq the
                        // remaining LO bands, whose minimum LO values rise, are skipped by the
                        // break.
                        rfFreqStop = (extMixBandInfo.IFreqInfo + (Math.Abs(lOHarmonic) * minLOFreq));

                        if (mixerSetup.MaxFreq[bandIndex] > 0.0 &&
                            rfFreqStop >= mixerSetup.MaxFreq[bandIndex])
                            break;

                        if (mixerSetup.MinFreq[bandIndex] > 0.0 &&
                            rfFreqStop >= mixerSetup.MinFreq[bandIndex])
                            rfFreqStop = Math.Abs(extMixBandInfo.IFreqInfo + (lOHarmonic * minLOFreq));

                        if (mixerSetup.CutoffMinFreq[bandIndex] > rfFreqStop)
                            rfFreqStop = mixerSetup.CutoffMinFreq[bandIndex];

                        // An unset MinFreq takes the first computed lower edge, and an unset
                        // MaxFreq takes the upper edge of the last LO band. These writes persist
                        // in mixerSetup for later calls.
                        if (mixerSetup.MinFreq[bandIndex] == 0.0)
                            mixerSetup.MinFreq[bandIndex] = rfFreqStop;
                        else if (bandIndex != 0 && rfFreqStop < mixerSetup.MinFreq[bandIndex])
                            rfFreqStop = mixerSetup.MinFreq[bandIndex];

                        if (loBandIndex == SweptLoBandStop && mixerSetup.MaxFreq[bandIndex] == 0.0)
                            mixerSetup.MaxFreq[bandIndex] = rfFreqStart;
                        else if (bandIndex < numBands &&
                            mixerSetup.MaxFreq[bandIndex] != 0.0 &&
                            rfFreqStart > mixerSetup.MaxFreq[bandIndex])
                            rfFreqStart = mixerSetup.MaxFreq[bandIndex];

                        // ClipMinFreq comes from the first entry only, while ClipMaxFreq is
                        // overwritten by each entry and ends at the last.
                        if (index == 0)
                            mixerSetup.ClipMinFreq = rfFreqStop;
                        mixerSetup.ClipMaxFreq = rfFreqStart;

                        BandBreakInfo bandBreakInfo = new BandBreakInfo ();
                        Synthesizer.InternalTable lOInternalTableInfo = new Synthesizer.InternalTable ();

                        bandBreakInfo.Start = rfFreqStop;
                        bandBreakInfo.Stop = rfFreqStart;
                        bandBreakInfo.Priority = index;

                        lOInternalTableInfo.LOHarmonic = lOHarmonic;
                        lOInternalTableInfo.LOBand = loBandIndex;

                        // Example for band 0 with harmonic 6: 0.8 × 6 × 600E9 / 2 = 1.44E12 for
                        // SLN; band 1 with harmonic 6 gets 6 × 600E9 = 3.6E12.
                        if (loBandIndex == 0)
                        {
                            lOInternalTableInfo.VCOHarmonic = NumVcoBands;
                            lOInternalTableInfo.MaxSweepRateSLN = 0.8 * Math.Abs(lOHarmonic) * BaseBandSweepRateSLN / 2;
                            lOInternalTableInfo.MaxSweepRateSLW = 0.8 * Math.Abs(lOHarmonic) * BaseBandSweepRateSLW / 2;
                        }
                        else
                        {
                            lOInternalTableInfo.VCOHarmonic = NumVcoBands * 2;
                            lOInternalTableInfo.MaxSweepRateSLN = Math.Abs(lOHarmonic) * BaseBandSweepRateSLN;
                            lOInternalTableInfo.MaxSweepRateSLW = Math.Abs(lOHarmonic) * BaseBandSweepRateSLW;
                        }
						// MapLOBandToHarmonicBand returns this RFBand for external-mixing indices:
						// 23 for doubled bands and 22 otherwise.
						lOInternalTableInfo.RFBand = mixerSetup.LODoubler[bandIndex] ? 23 : 22;

                        // An entry whose upper edge falls below the previous mixer band's last
                        // upper edge is dropped without using an index; the mixerSetup writes
                        // above still happen.
                        if (bandIndex > 0 && rfFreqStart < prevBandEndFreq)
                            continue;

                        lOInternalTableInfo.Index = index;

                        extMixBandInfo.FreqBandInfo.Add(index, bandBreakInfo);
                        extMixBandInfo.IntTableInfo.Add(index, lOInternalTableInfo);
                        index++;
                    }
                    // Reads the most recent entry, which belongs to an earlier mixer band if this
                    // one added none.
                    BandBreakInfo temp = extMixBandInfo.FreqBandInfo[index-1];
				    prevBandEndFreq = temp.Stop;
                }           

                // to restrict edges of this external mixing case add this method: 
                TrimMixerFrequencyLimits(mixerSetup, extMixBandInfo.FreqBandInfo);
            }
            else
            {

			    // How many calibrated doubler maxima, all but the last two, may narrow a band's
			    // maximum LO. Example: 4 calibrated maxima → 2.
			    int multipleDoublerPathsStart = Math.Max(0, m_SAFrontEnd.MaxLOFreqForFrontEndDoubler.Length - 2);

                numBands = mixerSetup.NumBands - 1;
				// The last calibrated maximum is the hard upper LO limit for every doubled band in
				// this branch.
				double hardMaxFreq = m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[m_SAFrontEnd.MaxLOFreqForFrontEndDoubler.Length-1];
				double prevBandHardMaxFreq = 0.0;
                for (int bandIndex = 0; bandIndex <= numBands; bandIndex++)
                {
                    int lOHarmonic = mixerSetup.Harmonic[bandIndex];
                    if (lOHarmonic == 0)
                        throw new Exception("Invalid MixerSetup Harmonic");
                    if (reverseMixing)
                        lOHarmonic *= -1;

                    int fDoublerSection;
                    if (mixerSetup.LODoubler[bandIndex])	// Wallaby Doubled Mixer Bands
                    {
                        lOHarmonic *= 2;
                        SweptLoBandStop = 2;
						if (hardMaxFreq < WaimeaDoublerMinExtMixLOFreq[2])
							SweptLoBandStop--;	// -1 means no doubled/harm=2 bands (will start on fundy = harm 1) beacuse min model freq is too low

                        // Inside this branch HasMultipleLoDoublerPaths is already true, so doubled
                        // bands start at doubler section 1.
                        if (m_SAFrontEnd.HasMultipleLoDoublerPaths)
                            fDoublerSection = 1; // Second half of the doubler path bands on multi doubler path models
                        else
                            fDoublerSection = 0; // Non multiple path doubler only uses first section.
                    }
                    else	// FracN Mixer Bands
                    {
                        SweptLoBandStop = 3;
                        fDoublerSection = 0;
                    }

                    int currentMultipleDoublerIndex = -1;
                    int numberOfMultipleDoublerBandsInUse = 0;
                    int calibratedDoublerIndex = fDoublerSection;
                    for (int loBandIndex = SweptLoBandStart; loBandIndex <= SweptLoBandStop; loBandIndex++)
					{
                        // When a band's maximum LO is clipped to a calibrated doubler maximum,
                        // calibratedDoublerIndex moves ahead and the same LO band runs again. On
                        // that pass its minimum LO is raised to the next section's minimum, which
                        // gives a second entry for the upper part of the LO band. Here continue
                        // jumps to the do-while condition and break leaves only the do-while, so
                        // the for loop goes on to the next LO band.
                        do
                        {
                            if (mixerSetup.LODoubler[bandIndex])	// Wallaby Doubled Mixer Bands
                            {
                                minLOFreq = Math.Max(WaimeaDoublerMinExtMixLOFreq[loBandIndex],
                                    m_SAFrontEnd.MinLOFreqForFrontEndDoubler[0]);

                                maxLOFreq = Math.Min(WaimeaDoublerMaxExtMixLOFreq[loBandIndex], 
									hardMaxFreq);

                                #region Multiple Doubler Options Handling
                                if (m_SAFrontEnd.HasMultipleLoDoublerPaths)
                                {
                                    // A repeated pass for the same LO band moves to the next
                                    // doubler section and takes that section's minimum LO.
                                    if (loBandIndex == currentMultipleDoublerIndex &&
                                        m_SAFrontEnd.MinLOFreqForFrontEndDoubler[calibratedDoublerIndex] > minLOFreq)
                                    {
                                        // this band is a dupicate, of the previous one, so reassign all freq params to use the next higher min
                                        fDoublerSection++;
                                        minLOFreq = m_SAFrontEnd.MinLOFreqForFrontEndDoubler[fDoublerSection];
                                    }
                                    else if (numberOfMultipleDoublerBandsInUse < multipleDoublerPathsStart && // don't check the last cal value (model max) is insufficient
                                        m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[fDoublerSection] < maxLOFreq)
                                    {
                                        // this band may need to have a higher reach than the polynomomial calculation will allow
                                        currentMultipleDoublerIndex = loBandIndex;
                                        // The first pass clips the maximum LO to the calibrated
                                        // limit and advances the counters, which makes the
                                        // do-while run again.
                                        maxLOFreq = m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[fDoublerSection];
                                        calibratedDoublerIndex++;	// get the next cal value for maxFreq next time around
                                        numberOfMultipleDoublerBandsInUse++;
                                    }
                                }
                                #endregion
                            }
                            else
                            {
                                minLOFreq = SweptMinExtMixLOFreq[loBandIndex];
                                maxLOFreq = SweptMaxExtMixLOFreq[loBandIndex];
                            }

                            // The mixer LPF limits then narrow whatever range the doubler logic
                            // produced.
                            if (mixerSetup.LpfMinLoFreq[bandIndex] > minLOFreq)
                                minLOFreq = mixerSetup.LpfMinLoFreq[bandIndex];

                            if (mixerSetup.LpfMaxLoFreq[bandIndex] > 0.0 &&
                                mixerSetup.LpfMaxLoFreq[bandIndex] < maxLOFreq)
                                maxLOFreq = mixerSetup.LpfMaxLoFreq[bandIndex];

                            // From here down the range and mixerSetup updates match the
                            // single-path branch above.
                            rfFreqStart = Math.Abs(extMixBandInfo.IFreqInfo - (Math.Abs(lOHarmonic) * maxLOFreq));

                            if (rfFreqStart <= mixerSetup.MinFreq[bandIndex])
                                continue; // band is not used

                            if (rfFreqStart <= mixerSetup.MaxFreq[bandIndex] ||
                                (mixerSetup.MaxFreq[bandIndex] == 0.0) && loBandIndex < SweptLoBandStop) // this case is only for mixer modles
                                rfFreqStart = Math.Abs(extMixBandInfo.IFreqInfo + (lOHarmonic * maxLOFreq));

                            if (mixerSetup.CutoffMaxFreq[bandIndex] > 0.0 && rfFreqStart > mixerSetup.CutoffMaxFreq[bandIndex])
                                rfFreqStart = mixerSetup.CutoffMaxFreq[bandIndex];

                            rfFreqStop = (extMixBandInfo.IFreqInfo + (Math.Abs(lOHarmonic) * minLOFreq));

                            if (mixerSetup.MaxFreq[bandIndex] > 0.0 &&
                                rfFreqStop >= mixerSetup.MaxFreq[bandIndex])
                                break;

                            if (mixerSetup.MinFreq[bandIndex] > 0.0 &&
                                rfFreqStop >= mixerSetup.MinFreq[bandIndex])
                                rfFreqStop = Math.Abs(extMixBandInfo.IFreqInfo + (lOHarmonic * minLOFreq));

                            if (mixerSetup.CutoffMinFreq[bandIndex] > rfFreqStop)
                                rfFreqStop = mixerSetup.CutoffMinFreq[bandIndex];

                            if (mixerSetup.MinFreq[bandIndex] == 0.0)
                                mixerSetup.MinFreq[bandIndex] = rfFreqStop;
                            else if (bandIndex != 0 && rfFreqStop < mixerSetup.MinFreq[bandIndex])
                                rfFreqStop = mixerSetup.MinFreq[bandIndex];

                            if (loBandIndex == SweptLoBandStop && mixerSetup.MaxFreq[bandIndex] == 0.0)
                                mixerSetup.MaxFreq[bandIndex] = rfFreqStart;
                            else if (bandIndex < numBands &&
                                mixerSetup.MaxFreq[bandIndex] != 0.0 &&
                                rfFreqStart > mixerSetup.MaxFreq[bandIndex])
                                rfFreqStart = mixerSetup.MaxFreq[bandIndex];

                            if (index == 0)
                                mixerSetup.ClipMinFreq = rfFreqStop;
                            mixerSetup.ClipMaxFreq = rfFreqStart;

                            BandBreakInfo bandBreakInfo = new BandBreakInfo ();
                            Synthesizer.InternalTable lOInternalTableInfo = new Synthesizer.InternalTable ();

                            bandBreakInfo.Start = rfFreqStop;
                            bandBreakInfo.Stop = rfFreqStart;
                            bandBreakInfo.Priority = index;
                            lOInternalTableInfo.Index = index;

                            lOInternalTableInfo.LOHarmonic = lOHarmonic;
                            lOInternalTableInfo.LOBand = loBandIndex;

                            if (loBandIndex == 0)
                            {
                                lOInternalTableInfo.VCOHarmonic = NumVcoBands;
                                lOInternalTableInfo.MaxSweepRateSLN = 0.8 * Math.Abs(lOHarmonic) * BaseBandSweepRateSLN / 2;
                                lOInternalTableInfo.MaxSweepRateSLW = 0.8 * Math.Abs(lOHarmonic) * BaseBandSweepRateSLW / 2;
                            }
                            else
                            {
                                lOInternalTableInfo.VCOHarmonic = NumVcoBands * 2;
                                lOInternalTableInfo.MaxSweepRateSLN = Math.Abs(lOHarmonic) * BaseBandSweepRateSLN;
                                lOInternalTableInfo.MaxSweepRateSLW = Math.Abs(lOHarmonic) * BaseBandSweepRateSLW;
                            }

                            if (!mixerSetup.LODoubler[bandIndex])	// FracN Mixer Bands
                                lOInternalTableInfo.RFBand = 22;
                            else
                            {
                                // The RF band number follows the doubler section: 23 to 26 for
                                // sections 0 to 3, and 22 for undoubled bands.
                                switch (fDoublerSection)
                                {
                                case 0:
                                    lOInternalTableInfo.RFBand = 23;
                                    break;
                                case 1:
                                    lOInternalTableInfo.RFBand = 24;
                                    break;
                                case 2:
                                    lOInternalTableInfo.RFBand = 25;
                                    break;
                                case 3:
                                    lOInternalTableInfo.RFBand = 26;
                                    break;
                                }
                            }

                            // The same overlap rule as the single-path branch, measured against
                            // the previous mixer band's last upper edge.
                            if (bandIndex > 0 && rfFreqStart < prevBandHardMaxFreq)
                                continue;

                            extMixBandInfo.FreqBandInfo.Add(index, bandBreakInfo);
                            extMixBandInfo.IntTableInfo.Add(index, lOInternalTableInfo);
                            index++;
                       } while (fDoublerSection != calibratedDoublerIndex); // Might need to loop through twice for last two lo bands for Wallaby Doubler
                    }
                    BandBreakInfo temp = extMixBandInfo.FreqBandInfo[index-1];
				    prevBandHardMaxFreq = temp.Stop;
                }           

                // to restrict edges of this external mixing case add this method: 
                TrimMixerFrequencyLimits(mixerSetup, extMixBandInfo.FreqBandInfo);

            }
			return extMixBandInfo;
		}

		/// <summary>
		/// Serializes access to the shared external-mixing table with Monitor. A null table, when
		/// external mixing is unsupported or after Shutdown, makes this and the unlock call no-ops.
		/// </summary>
		protected override void LockExternalMixingBandTables()
		{
			if (sm_ExternalMixingBandTableHt != null)
				System.Threading.Monitor.Enter(sm_ExternalMixingBandTableHt);
		}

		protected override void UnlockExternalMixingBandTables()
		{
			if (sm_ExternalMixingBandTableHt != null)
				System.Threading.Monitor.Exit(sm_ExternalMixingBandTableHt);
		}

		#endregion

		#region ADC conversion Functions
		/// <summary>
		/// This function is used to convert the values for the 2nd doubler ALC detector voltage, for multiplication factor of 1.
		/// Other multiplication factors need to be worked out later.
		/// </summary>
		/// <returns></returns>
		protected double ADCConvert(double dADCV)
		{
			double dADVinput, dADVoutput;
			double Rtop = 1.96E3;                        //resistance used for division in hardware input
			double Rbottom = 1.1E3;                      //resistance used for division in hardware input
			// Example: 1.0 V → 1.0 × 3.06 / 1.1 ≈ 2.782 V → (2.782 - 5.08) / 10000 × 31.6E3 +
			// 2.782 ≈ -4.48 V.
			dADVinput = dADCV *(Rbottom+Rtop)/Rbottom;
			dADVoutput = ((dADVinput - 5.08)/10000)*31.6E3 +dADVinput;//Actual value of ADC after conversion from LO logic units to Bits
			return dADVoutput;
		}

		protected double ADCConvert (double dADCV, double dRShunt, double dRSeries, double dVaMin, double dVaMax, double dVsMin, double dVsMax)
		{
			double Va, Vout;

			// Undoes the resistive divider and then maps dVsMin..dVsMax linearly onto
			// dVaMin..dVaMax; equal ranges make the mapping the identity. Example: 1 V with shunt
			// 1.96 and series 17.8 → 1 + 17.8 / 1.96 ≈ 10.08 V.
			Va = dADCV + (dADCV*dRSeries)/dRShunt;
			Vout = dVaMin + (Va-dVsMin)*(dVaMax-dVaMin)/(dVsMax-dVsMin);
			return Vout;
		
		}
		#endregion
				
		/// <summary>
		/// This function propagates the current NF start/stop/increment/step with the current reference into the fracNSweepInfo.
		/// </summary>
		/// <param name="fracNSweepInfo">Object containing the current harmonic band's fracN information.</param>
		/// <param name="loSegment">LODataAcq segment containing information for current region.</param>
		protected virtual void ProgramFracNSweepInfo (FracNSweepInfo fracNSweepInfo, LODataAcqSegment loSegment)
		{
            // Tune and zero span are tested as flag bits, so either one takes this branch even
            // with other bits set. Stepped and swept are compared as whole values.
            if (((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0) || 
                ((loSegment.SweepMode & LOSweepMode.Tune) != 0))
			{
				fracNSweepInfo.Start.Freq = loSegment.Start.FracNFreq;
				fracNSweepInfo.Stop.Freq = loSegment.Stop.FracNFreq;
				fracNSweepInfo.Increment.SetNF (loSegment.NFIncrement);
				fracNSweepInfo.Step.NF = loSegment.NFStep;
			}
        	else if (loSegment.SweepMode == LOSweepMode.Stepped)
			{
				// Stepped segments also carry the gate backup step used by
				// SoftwareGateControlBackupStep.
				fracNSweepInfo.Start.Freq = loSegment.Start.FracNFreq;
				fracNSweepInfo.Stop.Freq = loSegment.Stop.FracNFreq;
				fracNSweepInfo.Increment.SetNF (loSegment.NFIncrement);
				fracNSweepInfo.Step.NF = loSegment.NFStep;
				fracNSweepInfo.GateBackupStep.NF = loSegment.GateBackupNFStep;
			}
			else if (loSegment.SweepMode == LOSweepMode.Swept)
			{
				// Swept segments start at the segment start, and PreStart equals Start.
				fracNSweepInfo.PreStart.Freq = loSegment.Start.FracNFreq;
				fracNSweepInfo.Start.Freq = loSegment.Start.FracNFreq;
				// A soft-gated segment that is not a list sweep sweeps its full range only for
				// long edge-triggered gates or level gating without TG or preselector stepping.
				// Otherwise it holds at the start with zero increment.
				if ((GateMethod == GateMethod.Softgate) && (loSegment.HwAccListSweep == false))
				{
					if	(loSegment.TGState == false &&
						loSegment.RFPreselStepMode == false &&
						(loSegment.GateLengthUISecs >= loSegment.ShortGateLengthSwitchPoint || loSegment.GateType == GateType.LevelTriggered)
						)
					{
						fracNSweepInfo.Stop.Freq = loSegment.Stop.FracNFreq;
						fracNSweepInfo.PostStop.Freq = loSegment.Stop.FracNFreq;
						fracNSweepInfo.Increment.SetNF(loSegment.NFIncrement);
					}
					else
					{
						fracNSweepInfo.Stop.Freq = loSegment.Start.FracNFreq;
						fracNSweepInfo.PostStop.Freq = loSegment.Start.FracNFreq;
						fracNSweepInfo.Increment.NF = 0;

					}
				}
				else
				{
					// Ungated or list-sweep segments stop data acquisition at DataAcqStop while
					// PostStop runs on to the segment stop.
					fracNSweepInfo.Stop.Freq = loSegment.DataAcqStop.FracNFreq;
					fracNSweepInfo.PostStop.Freq = loSegment.Stop.FracNFreq;
					fracNSweepInfo.Increment.SetNF (loSegment.NFIncrement);
				}
				// The step NF is the gate backup NF step in every swept case.
				fracNSweepInfo.Step.NF = loSegment.GateBackupNFStep;
			}
			else
				throw new Exception ("Invalid sweep mode");
		}

		/// <summary>
		/// Returns zero or one retrace segment that moves the LO from the end of loSegment to the
		/// start of nextLoSegment. Nothing is made for the product family tested first, or when the
		/// LO frequency and band are already continuous. A band or harmonic change, or a list-sweep
		/// jump above the family-dependent threshold (500E6 or the FortyMHzIFBWIFFreq value),
		/// builds the retrace on the next segment's band ending at its start. Otherwise the retrace
		/// runs straight from the previous stop.
		/// </summary>
		protected virtual LODataAcqSegment[] CalcTransitionSegments (LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment)
		{
            ArrayList transitionSegments = new ArrayList();
			
			if (PathModelOptions.Instance.ProductFamily.CompareTo("EXT") == 0)
				return (LODataAcqSegment[])transitionSegments.ToArray(typeof(LODataAcqSegment));

            if (loSegment.Stop.LOFreq == nextLoSegment.Start.LOFreq &&
				loSegment.LOBand == nextLoSegment.LOBand)
                return (LODataAcqSegment[])transitionSegments.ToArray(typeof(LODataAcqSegment));

            LODataAcqSegment retraceSegment;

            double LOFreqDelta = Math.Abs(loSegment.Stop.LOFreq - nextLoSegment.Start.LOFreq);
			double hwAccTransFreqThresh = PathModelOptions.Instance.ProductFamily.CompareTo("MXA") == 0 ? 500E6 : FortyMHzIFBWIFFreq;

            if (loSegment.LOBand != nextLoSegment.LOBand ||
                loSegment.LOHarmonic != nextLoSegment.LOHarmonic ||
                (loSegment.HwAccListSweep && nextLoSegment.HwAccListSweep && LOFreqDelta > hwAccTransFreqThresh))
            {
                // the retrace for this segment is between cCenter and loSegments.Start.
                double startLOFreq = nextLoSegment.Start.LOFreq;
                int lOBand = nextLoSegment.LOBand; 
                // Example: band limits 1.7E9..3.3E9 give a center of 2.5E9, so a next start of
                // 2.2E9 retraces down from 2.5E9, while a start of 2.8E9 keeps its own value and
                // leads to no retrace. SpecifyLOFreqs is forced true around the lookup so the
                // limits are in LO frequency.
                if (lOBand == 1) //1.7GHz-3.33GHz band, start no lower than the band center
                {
			        bool lastSpecifyLOFreqs = SpecifyLOFreqs;
			        SpecifyLOFreqs = true;
			        BandBreakInfo br = BandBreaks[lOBand];
					double cCenter = br.Start + (br.Stop - br.Start) / 2;
                    startLOFreq = Math.Max(cCenter, startLOFreq);
			        SpecifyLOFreqs = lastSpecifyLOFreqs;
				}

				// start early for restricted bands (like 3.33-5.7 GHz)
				retraceSegment = CalcTransitionSegment (startLOFreq, nextLoSegment.Start.LOFreq, nextLoSegment);
                // The start is floored to an NF value; if that leaves it equal to the target
                // start, no retrace is returned.
                retraceSegment.Start.NFFloor();
                if (retraceSegment.Start.LOFreq == nextLoSegment.Start.LOFreq)
					return (LODataAcqSegment[]) transitionSegments.ToArray (typeof (LODataAcqSegment));
            }
            else
            {
	            // Within one band the retrace runs straight from the previous stop to the next
	            // start.
	            retraceSegment = CalcTransitionSegment(loSegment.Stop.LOFreq, nextLoSegment.Start.LOFreq, nextLoSegment);
            }
            // The retrace is applied here, so the caller gets derived values ready to use.
            retraceSegment.Apply();
            transitionSegments.Add(retraceSegment);
			
            return (LODataAcqSegment[]) transitionSegments.ToArray (typeof (LODataAcqSegment));
		}

		/// <summary>
		/// Clones the target segment and turns it into an auto-advancing transition segment with
		/// the given LO start and stop. The sweep rate is fixed by band: half the SLW base rate for
		/// band 0 and the full rate otherwise, or 250E9/500E9 for the family tested here when
		/// option EP2 is absent. Single-loop AF, no LO ready, delay compensation on, and zero
		/// delays and skip count.
		/// </summary>
		protected virtual LODataAcqSegment CalcTransitionSegment (double startLOFreq, double stopLOFreq, LODataAcqSegment fromLOSegment)
		{
			LODataAcqSegment transitionSegment = (LODataAcqSegment)fromLOSegment.Clone ();
			transitionSegment.Start.LOFreq = startLOFreq;
			transitionSegment.Stop.LOFreq = stopLOFreq;
			PathModelOptions po = PathModelOptions.Instance;
			if (po.ProductFamily.CompareTo ("EXA") == 0 && po.IsOption ("EP2") == false)
			{
				if (transitionSegment.LOBand == 0)
					transitionSegment.SweepRate = 250E9;
				else
					transitionSegment.SweepRate = 500E9;
			}
			else
			{
				if (transitionSegment.LOBand == 0)
					transitionSegment.SweepRate = BaseBandSweepRateSLW / 2;
				else
					transitionSegment.SweepRate = BaseBandSweepRateSLW;
			}
			transitionSegment.Sync = HADS.Sync.Auto;
			transitionSegment.ApplyDelayCompensation = true;
			transitionSegment.LOReadyEnable = false;
			transitionSegment.LOMode = LOMode.SingleLoopAF;
			transitionSegment.SegmentType = SegmentType.Transition;
			transitionSegment.LOSegmentErrorMode = LOSegmentErrorMode.None;
			transitionSegment.ConfigureRefSelect = ConfigureRefSelect.Manual;
			transitionSegment.PostSweepDelay = 0;
			transitionSegment.SweepDelay = 0;
            transitionSegment.SkipIntSwpCount = 0;
			transitionSegment.Apply();
            return transitionSegment;
		}

		/// <summary>
		/// The band and harmonic overrides are set after the clone has been applied.
		/// </summary>
		protected virtual LODataAcqSegment CalcTransitionSegment (double startFreq, double stopFreq, LODataAcqSegment fromLOSegment,
			int loBand, int loHarmonic, int vcoHarmonic)
		{
			LODataAcqSegment transitionSegment = CalcTransitionSegment (startFreq, stopFreq, fromLOSegment);
			transitionSegment.LOBand = loBand;
			transitionSegment.LOHarmonic = loHarmonic;
			transitionSegment.VCOHarmonic = vcoHarmonic;
			return transitionSegment;
		}

		/// <summary>
		/// Adds a lead-in before the first segment only for list sweeps, or for zero-span segments
		/// in sweep accuracy mode, and never while zeroSpanStepping is set. The lead-in is a clone
		/// whose start is NF-ceiled; for list sweeps it is floored instead when ceiling left it
		/// unchanged. It sweeps at 500E9 with eight times the computed load timer.
		/// </summary>
		protected virtual LODataAcqSegment[] CalcFirstTransitionSegments (LODataAcqSegment loSegment)
		{
			ArrayList transitionSegments = new ArrayList();

			if ((loSegment.HwAccListSweep ||
				this.SweepAccuracyMode && loSegment.SweepMode == LOSweepMode.ZeroSpan) && !zeroSpanStepping)
			{
				LODataAcqSegment firstSegment = (LODataAcqSegment)loSegment.Clone ();

				// start thirteen bits (0.0833 bucket width) early to get LO to move faster
				double dStartFreq = firstSegment.Start.Freq;
				// Ceiling can leave an exact NF start unchanged, which is why list sweeps then
				// floor it so the lead-in still has a span.
				firstSegment.Start.NFCeiling();
				if (loSegment.HwAccListSweep && firstSegment.Start.Freq == dStartFreq)
					firstSegment.Start.NFFloor();
				
				firstSegment.SweepRate = 500E9;
				firstSegment.Sync = HADS.Sync.Auto;
				firstSegment.ApplyDelayCompensation = true;
				firstSegment.LOReadyEnable = false;
				firstSegment.LOMode = LOMode.SingleLoopAF;
				firstSegment.SegmentType = SegmentType.Transition;
				firstSegment.LOSegmentErrorMode = LOSegmentErrorMode.None;
				firstSegment.ConfigureRefSelect = ConfigureRefSelect.Manual;
				firstSegment.PostSweepDelay = 0;
				firstSegment.SweepDelay = 0;
                firstSegment.SkipIntSwpCount = 0;
				firstSegment.Apply();
				// The load timer is multiplied after Apply, so Apply's computed value is what gets
				// scaled.
				firstSegment.LoadTimer *= 8;
				transitionSegments.Add(firstSegment);
			}

			return (LODataAcqSegment[])transitionSegments.ToArray(typeof (LODataAcqSegment));
		}

		/// <summary>
		/// A no-op here; ProgramLOController calls it once per segment before the strobes.
		/// </summary>
		protected virtual void SetPrescaler (VCOSynthLODataAcqSegment loSegment)
		{
			// default does nothing
		}

        /// <summary>
        /// Stores the row value under the option name for its row: rows 0 to 5 map to AP526_36,
        /// AP513, AP508, AP507, AP506 and AP503_04. Other rows get a key that no option lookup
        /// uses.
        /// </summary>
        protected void VCOBandBreakCountOptionWithPSRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
        {
			string preSelOption;
            int index = e.Index;
			double val = e.Value;
			 
			preSelOption = GetRFPreselOptionIndex(index);
			VCOSynthesizer.sm_VCOBandBreakCountOptionWithPSHt[preSelOption] = val;
        }
        
		/// <summary>
		/// The IF band-break handlers delegate to BandBreaksRowChanged with their dictionary and
		/// table name. The last argument is -1 when LO nulling is supported and 0 otherwise.
		/// </summary>
		protected void NarrowBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_NarrowBandBreaksDict, e, this.NarrowIFBandBreaksCalFile, false, LONullingSupported? -1:0);
		}

		protected void Scarlett330MHzIFBandBreaksWithPSRev3RowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_Scarlett330MHzWithPSRev3IFBandBreaksDict, e, "VCOScarlett330MHzBandBreaksWithPSRev3", false, LONullingSupported ? -1 : 0);
		}

		protected void Scarlett840MHzIFBandBreaksWithPSRev3RowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_Scarlett840MHzWithPSRev3IFBandBreaksDict, e, "VCOScarlett840MHzBandBreaksWithPSRev3", false, LONullingSupported ? -1 : 0);
		}

		protected void Scarlett330MHzIFBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_Scarlett330MHzIFBandBreaksDict, e, "VCOScarlett330MHzBandBreaks", false, LONullingSupported ? -1 : 0);
		}

		protected void Scarlett840MHzIFBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_Scarlett840MHzIFBandBreaksDict, e, "VCOScarlett840MHzBandBreaks", false, LONullingSupported ? -1 : 0);
		}

		protected void Alternate_NarrowBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_AlternateNarrowBandBreaksDict, e, "VCO_A_NarrowIFBandBreaks", false, LONullingSupported? -1:0);
		}
	
		protected void Alternate_40MHzIFBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_Alternate40MHzIFBWBandBreaksDict, e, "VCO_A_40MHzIFBWBandBreaks", false, LONullingSupported? -1:0);
		}

		protected void Alternate_WideIFBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_AlternateWideBandBreaksDict, e, "VCO_A_WideIFBWBandBreaks", false, LONullingSupported? -1:0);
		}

		protected void FortyMHzIFBWBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_40MHzIFBWBandBreaksDict, e, this.IFBandBreaks40MHzBWCalFile, false, LONullingSupported? -1:0);
		}

		protected void WideBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_WideBandBreaksDict, e, "VCOWideIFBandBreaks", false, LONullingSupported? -1:0);
		}

		protected void UltraWideBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_UltraWideBandBreaksDict, e, "VCOUltraWideIFBandBreaks", false, LONullingSupported? -1:0);
		}

		/// <summary>
		/// The LO-frequency table always passes true and -1, whatever LO nulling support is.
		/// </summary>
		protected void LOBandBreaksRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_LOBandBreaksDict, e, "VCOSynthBandBreaksLOFreq", true, -1);
		}

		/// <summary>
		/// Without nulling, deleteBand 0 drops row 0 and shifts rows 1 onward down to keys 0
		/// onward; with nulling, every row is kept.
		/// </summary>
		protected void SynthInternalFactorsRowChanged(object sender, CalFiles.SynthCalFileChangedEventArgs e)
		{
			SynthFactorsRowChanged(sm_SynthFactorsDict, e, LONullingSupported? -1:0);
		}

		protected void AlternateSynthInternalFactorsRowChanged(object sender, CalFiles.SynthCalFileChangedEventArgs e)
		{
			SynthFactorsRowChanged(sm_AlternateSynthFactorsDict, e, LONullingSupported? -1:0);
		}
		
		protected void SynthInternalFactorsLOFreqRowChanged(object sender, CalFiles.SynthCalFileChangedEventArgs e)
		{
			SynthFactorsRowChanged(sm_SynthFactorsLOFreqDict, e, -1);
		}

		/// <summary>
		/// The Scarlett factor handlers keep every row at its own index and have no deleted row.
		/// </summary>
		protected void SynthScarlettInternalFactors330MHzWithPSRev3Changed(object sender, CalFiles.SynthScarlettCalFileChangedEventArgs e)
		{
			SynthScarlettInternalFactorsRowChanged(sm_SynthScarlettFactors330MHzWithPSRev3Dict, e);
		}

		protected void SynthScarlettInternalFactors840MHzWithPSRev3Changed(object sender, CalFiles.SynthScarlettCalFileChangedEventArgs e)
		{
			SynthScarlettInternalFactorsRowChanged(sm_SynthScarlettFactors840MHzWithPSRev3Dict, e);
		}

		protected void SynthScarlettInternalFactors330MHzChanged(object sender, CalFiles.SynthScarlettCalFileChangedEventArgs e)
		{
			SynthScarlettInternalFactorsRowChanged(sm_SynthScarlettFactors330MHzDict, e);
		}

		protected void SynthScarlettInternalFactors840MHzChanged(object sender, CalFiles.SynthScarlettCalFileChangedEventArgs e)
		{
			SynthScarlettInternalFactorsRowChanged(sm_SynthScarlettFactors840MHzDict, e);
		}

		protected void VCOSensitivityRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			int fileN = e.Index;
			double val = e.Value;
			// Rows above 0 are stored at their own index in the four-element array; row 0 is
			// skipped.
			if (fileN > 0)
				m_vcoSens[fileN] = val;
		}

		protected void VCOPrestoDelayRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			int fileN = e.Index;
			double val = e.Value;
			// Row 0 is accepted and ignored, row 1 sets the DAC delay, and any other row throws.
			switch (fileN)
			{
				case 0: // stop delay, obsolete
					break;
				case 1: // dac delay
					m_PrestoDelay = (int)val;
					break;
				default:
					throw new Exception("invalid cal file number");
			}
		}

		/// <summary>
		/// Only row 1 is used; other rows are ignored.
		/// </summary>
		protected void VCOLockAngleDacRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			int fileN = e.Index;
			double val = e.Value;
			//Lock Angle setup
			if (fileN == 1)
				m_VCOLockAngle = (int)val;
		}
		
		/// <summary>
		/// Rows 1 and 2 set the normal and degraded orders. The capability string in slot 0 is
		/// recomputed after every row, so it reflects the pair as loaded so far.
		/// </summary>
		protected virtual void VCOPrestoSigmaDeltaOrderRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			int fileN = e.Index;
			double val = e.Value;
			if (fileN == 1)
				m_VCOSigmaDeltaOrder = (int)val;
			else if (fileN == 2)
				m_VCOSigmaDeltaOrderDegrade = (int)val;

			if (m_VCOSigmaDeltaOrder == m_VCOSigmaDeltaOrderDegrade)
				m_Capabilities[0] = "VCO_PN1";
			else
				m_Capabilities[0] = "VCO_PN2";
		}

		// update calibration data for mid mounatin band capabilities
		protected virtual void VCOPretuneCalRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			// Row 0 is skipped. After VCOPretuneCalFileOffset is subtracted, rows 1 to 6 fill
			// bands 1 to 3 for reference 0 and rows 7 to 12 the same for reference 1, alternating
			// slope and offset. Rows outside that range are ignored. Example with offset 0: row 8
			// sets the band 1 reference 1 offset.
			if (e.Index == 0)
				return;

			int fileN = e.Index - this.VCOPretuneCalFileOffset;
			double val = e.Value;
			switch (fileN)
			{
				case 1:
					m_SlopeBand1Ref0 = val;
					break;

				case 2:
					m_OffsetBand1Ref0 = val;
					break;

				case 3:
					m_SlopeBand2Ref0 = val;
					break;

				case 4:
					m_OffsetBand2Ref0 = val;
					break;

				case 5:
					m_SlopeBand3Ref0 = val;
					break;

				case 6:
					m_OffsetBand3Ref0 = val;
					break;

				case 7:
					m_SlopeBand1Ref1 = val;
					break;

				case 8:
					m_OffsetBand1Ref1 = val;
					break;

				case 9:
					m_SlopeBand2Ref1 = val;
					break;

				case 10:
					m_OffsetBand2Ref1 = val;
					break;

				case 11:
					m_SlopeBand3Ref1 = val;
					break;

				case 12:
					m_OffsetBand3Ref1 = val;
					break;
			}
		}

		/// <summary>
		/// Common function body used by to update all the internal table factory records of the
		/// four specialized (for narrow, wide, etc. IF band tables).
		/// </summary>
		/// <param name="ht">Table lookup reference provided by caller (narrow, wide, etc.)</param>
		/// <param name="e">Standard handler event args, used to get at the changed value and its index.</param>
		/// <param name="deleteBand">Band to remove for VCO registration verification</param>
		protected void SynthFactorsRowChanged(InternalTableContainer ht, CalFiles.SynthCalFileChangedEventArgs e, int deleteBand)
		{			
            // Example with deleteBand 3: row 3 is dropped, rows 4 and 5 become keys 3 and 4, and
            // rows 0 to 2 keep their keys. deleteBand -1 keeps every row.
            int fileN = e.Index;
            if (deleteBand == fileN)
                return;
            else if ((0 <= deleteBand) && (fileN > deleteBand))
                fileN--;
			
            // An existing entry is updated in place, so the objects already handed out see the new
            // values.
            InternalTable internalTable;
			if (ht.ContainsKey (fileN))
				internalTable = ht[fileN];			
			else 
			{
				internalTable = new InternalTable ();
				ht.Add (fileN, internalTable);
			}
	
			internalTable.Index = fileN;
			internalTable.LOHarmonic = e.Value.getLOHarmonic ();
			internalTable.VCOHarmonic = e.Value.getVCOHarmonic ();
			internalTable.LOBand = e.Value.getLOBand ();
			// A row without an RF band leaves the previous RFBand unchanged.
			try 
			{
				internalTable.RFBand = e.Value.getRFBand ();
			}
			catch 
			{
			}

			// Rows without sweep rates fall back to the base-band rates.
			try 
			{
				internalTable.MaxSweepRateSLN = e.Value.getMaximumSweepRateSLN ();
			}
			catch
			{
				internalTable.MaxSweepRateSLN = VCOSynthesizer.BaseBandSweepRateSLN;
			}

			try 
			{
				internalTable.MaxSweepRateSLW = e.Value.getMaximumSweepRateSLW ();
			}
			catch
			{
				internalTable.MaxSweepRateSLW = VCOSynthesizer.BaseBandSweepRateSLW;
			}
            
            // Makes the next PreviewFullSweep rebuild m_InternalFactorList from the tables.
            m_newInternalTable = true;
		}
	
		protected void NarrowBandBreaksWithPSRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
            // Without nulling, the row named by VCOBandBreakDeleteBreakWithPS is passed as the one
            // to drop.
            BandBreaksRowChanged(sm_NarrowBandBreaksWithPSDict, e, this.NarrowIFBandBreaksWithPSCalFile, false, LONullingSupported? -1: VCOBandBreakDeleteBreakWithPS);
		}

		protected void FortyMHzBandBreaksWithPSRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
            BandBreaksRowChanged(sm_40MHzIFBWBandBreaksWithPSDict, e, this.IFBandBreaks40MHzBWWithPSCalFile, false,LONullingSupported? -1: VCOBandBreakDeleteBreakWithPS);
		}

		/// <summary>
		/// Uses the same deleted-row rule as the preselection band-break handlers above.
		/// </summary>
		protected void SynthInternalFactorsWithPSRowChanged(object sender, CalFiles.SynthCalFileChangedEventArgs e)
		{
			SynthFactorsRowChanged(sm_SynthFactorsWithPSDict, e, LONullingSupported? -1: VCOBandBreakDeleteBreakWithPS);
		}

		/// <summary>
		/// The WBTDS handlers use VCOBandBreakDeleteBreakForWBTDSWithPS in the same way.
		/// </summary>
		protected void NarrowBandBreaksForWBTDSWithPSRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_NarrowBandBreaksForWBTDSWithPSDict, e, this.NarrowIFBandBreaksForWBTDSWithPSCalFile, false, LONullingSupported ? -1 : VCOBandBreakDeleteBreakForWBTDSWithPS);
		}

		protected void FortyMHzBandBreaksForWBTDSWithPSRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_40MHzIFBWBandBreaksForWBTDSWithPSDict, e, this.IFBandBreaks40MHzBWForWBTDSWithPSCalFile, false, LONullingSupported ? -1 : VCOBandBreakDeleteBreakForWBTDSWithPS);
		}

		protected void SynthInternalFactorsForWBTDSWithPSRowChanged(object sender, CalFiles.SynthCalFileChangedEventArgs e)
		{
			SynthFactorsRowChanged(sm_SynthFactorsForWBTDSWithPSDict, e, LONullingSupported ? -1 : VCOBandBreakDeleteBreakForWBTDSWithPS);
		}

		protected void SynthScarlettInternalFactorsRowChanged(InternalTableContainer ht, CalFiles.SynthScarlettCalFileChangedEventArgs e)
		{
			int fileN = e.Index;

			ScarlettInternalTable internalTable;
			// An existing entry must already be a ScarlettInternalTable, or the cast throws.
			if (ht.ContainsKey(fileN))
				internalTable = (ScarlettInternalTable)ht[fileN];
			else
			{
				internalTable = new ScarlettInternalTable();
				ht.Add(fileN, internalTable);
			}

			internalTable.Index = fileN;
			internalTable.LOHarmonic = e.Value.getLOHarmonic();
			internalTable.VCOHarmonic = e.Value.getVCOHarmonic();
			internalTable.LOBand = e.Value.getLOBand();
			
			try
			{
				internalTable.RFBand = e.Value.getRFBand();
			}
			catch
			{
			}

			try
			{
				internalTable.MaxSweepRateSLN = e.Value.getMaximumSweepRateSLN();
			}
			catch
			{
				internalTable.MaxSweepRateSLN = BaseBandSweepRateSLN;
			}

			try
			{
				internalTable.MaxSweepRateSLW = e.Value.getMaximumSweepRateSLW();
			}
			catch
			{
				internalTable.MaxSweepRateSLW = BaseBandSweepRateSLW;
			}

			// Missing filter and IF values become -1; a missing anti-alias filter name leaves the
			// previous name unchanged.
			int? val = e.Value.RfFilter;
			if (val != null)
				internalTable.RfFilter = (int)val; 
			else
				internalTable.RfFilter = -1; 

			string antiAliasFilter = e.Value.IfAntiAliasFilter;
			if (antiAliasFilter != null)
				internalTable.IfAntiAliasFilter = antiAliasFilter;

			double? val2 = e.Value.IfFrequency;
			if (val2 != null)
				internalTable.IfFrequency = (double)val2;
			else
				internalTable.IfFrequency = -1;
			
			val2 = e.Value.IfChunkBandwidth;
			if (val2 != null)
				internalTable.IfChunkBandwidth = (double)val2;
			else
				internalTable.IfChunkBandwidth = -1;
			// Flags the internal factor list for rebuild, as the other factor handler does.
			m_newInternalTable = true;
		}

		/// <summary>
		/// The WBTDS counterpart of the count handler above, using the same row-to-option mapping.
		/// </summary>
		protected void VCOBandBreakCountOptionForWBTDSWithPSRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
		{
			string preSelOption;
			int index = e.Index;
			double val = e.Value;
			preSelOption = GetRFPreselOptionIndex(index);
			VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPSHt[preSelOption] = val;
		}

		/// <summary>
		/// Decides whether band-break row index is kept for the installed frequency option. Tables
		/// without preselection, plus the two Scarlett rev-3 tables, use fixed ceilings by option;
		/// for example 526 keeps indices 0 to 15, and no match keeps 0 to 20. The other WithPS
		/// tables defer to the preselection count table, and ForWBTDSWithPS tables to its WBTDS
		/// counterpart.
		/// </summary>
		protected override bool CheckBandBreaksAgainstOptions(int index, string tableName)
		{
			bool branch = true;
			PathModelOptions po = PathModelOptions.Instance;

			// The rev-3 names contain "WithPS" as well, so they are named explicitly to take the
			// fixed-ceiling path.
			if ((String.Compare(tableName, "VCOScarlett330MHzBandBreaksWithPSRev3") == 0 ||
			    String.Compare(tableName, "VCOScarlett840MHzBandBreaksWithPSRev3") == 0) || !tableName.Contains("WithPS"))
			{
				if (po.IsOption("550") || po.IsOption("544"))
				{
					branch = (index > 20) ? false : true;
				}
				else if (po.IsOption("540"))
				{
					branch = (index > 19) ? false : true;
				}
				else if (po.IsOption("532"))
				{
					branch = (index > 17) ? false : true;
				}
				else if (po.IsOption("526"))
				{
					branch = (index > 15) ? false : true;
				}
				else if (po.IsOption("513") || po.IsOption("514"))
				{
					branch = (index > 10) ? false : true;
				}
				else if (po.IsOption("508"))
				{
					branch = (index > 7) ? false : true;
				}
				else if (po.IsOption("507"))
				{
					branch = (index > 7) ? false : true;
				}
				else if (po.IsOption("506"))
				{
					branch = (index > 7) ? false : true;
				}
				else if (po.IsOption("503") || po.IsOption("504"))
				{
					branch = (index > 3) ? false : true;
				}
				else
				{
					branch = (index > 20) ? false : true;
				}
			}
			else if(tableName.Contains("WithPS") && !tableName.Contains("ForWBTDSWithPS") && CheckPSBandBreaksAgainstOptions(index) == false)
			{
				// "ForWBTDSWithPS" also contains "WithPS", which is why the first test excludes
				// it.
				branch = false;
			}
			else if (tableName.Contains("ForWBTDSWithPS") && CheckPSBandBreaksAgainstOptionsForWBTDS(index) == false)
			{
				branch = false;
			}
			return branch;
		}

		/// <summary>
		/// Compares the index with the count stored for the option's enum name. A missing count
		/// converts null to 0 and keeps only index 0; a stored 12.0 converts to 12 and keeps
		/// indices 0 to 12.
		/// </summary>
		protected override bool CheckPSBandBreaksAgainstOptions(int index)
		{
			bool branch = true;
			PathModelOptions po = PathModelOptions.Instance;
			RFPresel_OptionEnum cAP534Test = RFPresel_OptionEnum.Not_Set;

			if (po.IsOption("526"))
			{
				cAP534Test = RFPresel_OptionEnum.AP526_36;
				branch = (index> Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("513") || po.IsOption("514"))
			{
				cAP534Test = RFPresel_OptionEnum.AP513;
				branch = (index> Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("508"))//Provided Opt 508 route just as 544
			{
				cAP534Test = RFPresel_OptionEnum.AP508;
				branch = (index> Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("507"))//Provided Opt 507 route just as 544
			{
				cAP534Test = RFPresel_OptionEnum.AP507;
				branch = (index> Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("506"))//Provided Opt 506 route just as 544
			{
				cAP534Test = RFPresel_OptionEnum.AP506;
				branch = (index> Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("503") || po.IsOption("504"))
			{
				cAP534Test = RFPresel_OptionEnum.AP503_04;
				branch = (index> Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else
			{
				cAP534Test = RFPresel_OptionEnum.AP526_36;
				branch = (index> Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			return branch;
		}

		/// <summary>
		/// The same lookup against the WBTDS count table.
		/// </summary>
		protected override bool CheckPSBandBreaksAgainstOptionsForWBTDS(int index)
		{
			bool branch = true;
			PathModelOptions po = PathModelOptions.Instance;
			RFPresel_OptionEnum cAP534Test = RFPresel_OptionEnum.Not_Set;

			if (po.IsOption ("526"))
			{
				cAP534Test = RFPresel_OptionEnum.AP526_36;
				branch = (index > Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("513") || po.IsOption("514"))
			{
				cAP534Test = RFPresel_OptionEnum.AP513;
				branch = (index > Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("508"))//Provided Opt 508 route just as 544
			{
				cAP534Test = RFPresel_OptionEnum.AP508;
				branch = (index > Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("507"))//Provided Opt 507 route just as 544
			{
				cAP534Test = RFPresel_OptionEnum.AP507;
				branch = (index > Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("506"))//Provided Opt 506 route just as 544
			{
				cAP534Test = RFPresel_OptionEnum.AP506;
				branch = (index > Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else if (po.IsOption("503") || po.IsOption("504"))
			{
				cAP534Test = RFPresel_OptionEnum.AP503_04;
				branch = (index > Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			else
			{
				cAP534Test = RFPresel_OptionEnum.AP526_36;
				branch = (index > Convert.ToInt32(VCOSynthesizer.sm_VCOBandBreakCountOptionForWBTDSWithPSHt[cAP534Test.ToString()])) ? false : true;
			}
			return branch;
		}

		/// <summary>
		/// Look up the offset and slope provided by either reference in either band; if the indices are out of bounds,
		/// slope and offset are left unchanged.
		/// </summary>
		/// <param name="band">4 bands - so far - for Wallaby, three for Sx and Wx. numbered, 1 through 4</param>
		/// <param name="refSelect">Reference selections, defined in more ways than VCOSynthesizer::VCOReference.</param>
		protected void FindSlopeAndOffset (int refSelect, int band, 
			ref double slope, ref double offset)
		{
			// this is messy, but the interval and deref checked interval array solution is appreciably slower in this case
			if (band == 0)
				band = 3;

			// LO band 0 was remapped to 3 just above, so band 0 uses band 3's slope and offset.
			if (refSelect == 0)
			{
				switch (band)
				{
					case 1:
						slope = m_SlopeBand1Ref0;
						offset = m_OffsetBand1Ref0;
						break;
					case 2:
						slope = m_SlopeBand2Ref0;
						offset = m_OffsetBand2Ref0;
						break;
					case 3:
						slope = m_SlopeBand3Ref0;
						offset = m_OffsetBand3Ref0;
						break;
				}
			}
			else if (refSelect == 1)
			{
				switch (band)
				{
					case 1:
						slope = m_SlopeBand1Ref1;
						offset = m_OffsetBand1Ref1;
						break;
					case 2:
						slope = m_SlopeBand2Ref1;
						offset = m_OffsetBand2Ref1;
						break;
					case 3:
						slope = m_SlopeBand3Ref1;
						offset = m_OffsetBand3Ref1;
						break;
				}
			}
		}

		/// <summary>
		/// Returns 0 here; BaseVcoSynthInit writes the result to VtuneOffset.
		/// </summary>
		protected virtual int VtuneOffsetValue()
		{
			return 0;
		}

		/// <summary>
		/// Returns 0 here; ProgramLOController and InitializeFullSweepFast write the result to
		/// LoopCtrlBand.
		/// </summary>
		protected virtual int LoopControlBand(LODataAcqSegment loSegment)
		{
			return 0;
		}

		/// <summary>
		/// Returns 0 here; this is the value the delay-compensation retry uses as the widened
		/// bandwidth.
		/// </summary>
		protected virtual int IncrementLoopControlBand(LODataAcqSegment loSegment)
		{
			return 0;
		}

		/// <summary>
		/// Returns 0 here; written to LoopGainControlLatch for each segment.
		/// </summary>
		protected virtual int LoopGain(LODataAcqSegment loSegment)
		{
			return 0;
		}

		/// <summary>
		/// The array holds nulls; ProgramLOController fills each slot through FracNSweepInfoHelper.
		/// </summary>
		protected virtual FracNSweepInfo[] FracNSweepInfoArr(int count)
		{
			return new WallabyLOFracNSweepInfo[count];
		}

        protected virtual FracNSweepInfo FracNSweepInfoHelper(double refFreq)
        {
            return new WallabyLOFracNSweepInfo(refFreq);
        }

		/// <summary>
		/// Every preview segment is created here, so a subclass can supply its own segment type.
		/// </summary>
		protected virtual VCOSynthLODataAcqSegment DataAcqSegmentHelper (int nBuckets, double ifFreq, int loHarmonic, int vcoHarmonic, LOMode loMode)
		{
			return new VCOSynthLODataAcqSegment (nBuckets, ifFreq, loHarmonic, vcoHarmonic, loMode);
		}
        
		/// <summary>
		/// Integer half of the frequency bus: 40961 → 20480. Both the pretune start estimates and
		/// the short-jump midpoint use this value.
		/// </summary>
		protected virtual int FreqBus(NFFreqInfo nfFreqInfo)
		{
			return nfFreqInfo.FreqBus/2;
		}

		protected virtual void WriteSegmentsToFile(LOSegmentTable loSegments)
		{
		}
		#region Private methods
		/// <summary>
		/// Rows 0 to 5 map to the six option names; any other row returns an empty builder's text.
		/// </summary>
		private string GetRFPreselOptionIndex(int index)
		{
			StringBuilder carefulMinSB1 = new StringBuilder();

			switch (index)
			{
				case 0:
					carefulMinSB1.Append(RFPresel_OptionEnum.AP526_36.ToString());
					break;

				case 1:
					carefulMinSB1.Append(RFPresel_OptionEnum.AP513.ToString());
					break;

				case 2:
					carefulMinSB1.Append(RFPresel_OptionEnum.AP508.ToString());
					break;

				case 3:
					carefulMinSB1.Append(RFPresel_OptionEnum.AP507.ToString());
					break;

				case 4:
					carefulMinSB1.Append(RFPresel_OptionEnum.AP506.ToString());
					break;

				case 5:
					carefulMinSB1.Append(RFPresel_OptionEnum.AP503_04.ToString());
					break;
			}

			return carefulMinSB1.ToString();
		}
		/// <summary>
		/// Builds one LO data-acquisition segment per sweep segment from the internal table entry of
		/// the segment's band-break index, in the same way as the band-forced preview below: the
		/// IF is 0 when LO frequencies are specified, and harmonic-0 entries add the second LO.
		/// The synthesizer's gate, TG and preselector step settings are carried into each segment.
		/// </summary>
		public override void PreviewFullSweep(List<SweepSegmentInfo> segments)
		{
			// The internal factor list is rebuilt only when a cal handler or CalculateCapability
			// has flagged it.
			if (this.m_newInternalTable)
				this.UpdateInternalFactors(ref this.m_InternalFactorList);
			for (int s = 0; s < segments.Count; s++)
			{
				SweepSegmentInfo segment = segments[s];
				// Setting the active segment may change the image shift. When it does, the tables
				// are rebound and the factors rebuilt before this segment's lookup.
				if (this.m_SoftwarePreselection != null)
				{
					SoftwarePreselectionConfig.PreselectorMixerState preselMixerState = this.SoftwarePreselection.ImageShift;
					this.SoftwarePreselection.ActiveSegment = segment;
					if (this.SoftwarePreselection.ImageShift != preselMixerState)
					{
						this.BindDataTables();
						this.UpdateInternalFactors(ref this.m_InternalFactorList);
						this.m_SoftwarePreselectionMixerState = this.SoftwarePreselection.ImageShift;
					}
				}
				Synthesizer.InternalTable band = null;
				// A linear search by Index; an index with no entry throws below.
				for (int i = 0; i < this.m_InternalFactorList.Count; i++)
				{
					if (this.m_InternalFactorList[i].Index == segment.BandBreakIndex)
					{
						band = this.m_InternalFactorList[i];
						break;
					}
				}
				if (band == null)
					throw new Exception("VCOSynthesizer::PreviewFullSweep(); no internal factors for band break " + segment.BandBreakIndex);

				// IF is 0 when LO frequencies are specified. Otherwise a harmonic-0 entry adds the
				// second LO frequency to the current IF.
				double ifFreq = 0.0;
				if (this.SpecifyLOFreqs == false)
				{
					if (band.LOHarmonic == 0)
						ifFreq = this.m_CurrentIFreq + SecondLOFreq;
					else
						ifFreq = this.m_CurrentIFreq;
				}
				LODataAcqSegment dataAcqSegment = this.DataAcqSegmentHelper
					(segment.NBuckets, ifFreq, band.LOHarmonic, band.VCOHarmonic, segment.LOMode);
				dataAcqSegment.ConfigureLOBand = ConfigureLOBand.Manual;
				dataAcqSegment.LOBand = band.LOBand;
				dataAcqSegment.LOBandIndex = band.Index;
				dataAcqSegment.RFBand = band.RFBand;
				dataAcqSegment.VCOBand = band.VCOBand;
				dataAcqSegment.LOMultiplier = band.LOMultiplier;
				dataAcqSegment.LOMultiplierHarmonic = band.LOMultiplierHarmonic;
				dataAcqSegment.FirstLOMultiplier = band.FirstLOMultiplier;
				dataAcqSegment.VDubbyaMultiplier = band.VDubbyaMultiplier;
				// Only LOMode.SLW selects the SLW sweep-rate limit; every other mode uses SLN.
				dataAcqSegment.MaximumSweepRate = (segment.LOMode == LOMode.SLW) ? band.MaxSweepRateSLW : band.MaxSweepRateSLN;
				dataAcqSegment.GateMethod = this.GateMethod;
				dataAcqSegment.GateType = this.GateType;
				dataAcqSegment.GateLengthUISecs = segment.GateLengthSecs;
				dataAcqSegment.TGState = this.TGState;
				dataAcqSegment.RFPreselStepMode = this.RFPreselStepMode;
				dataAcqSegment.ResBw = segment.ResBw;
				dataAcqSegment.ZeroSpanStepSegment = segment.ZeroSpanStepSegment;
				// Example: 1E9..2E9 with 1001 buckets trims 1E9 / 2000 = 500 kHz from each end.
				if (dataAcqSegment.TGState || dataAcqSegment.RFPreselStepMode)
				{
					// TG and preselector step modes trim half a bucket from each end.
					double segWidth = (segment.StopFreq - segment.StartFreq);
					dataAcqSegment.DataAcqStart.Freq = segment.StartFreq + segWidth / (2 * (segment.NBuckets - 1));
					dataAcqSegment.DataAcqStop.Freq = segment.StopFreq - segWidth / (2 * (segment.NBuckets - 1));
					dataAcqSegment.ApplyDelayCompensation = false;
				}
				else
				{
					dataAcqSegment.DataAcqStart.Freq = segment.StartFreq;
					dataAcqSegment.DataAcqStop.Freq = segment.StopFreq;
				}
				var dataAcqFreqRange = dataAcqSegment.DataAcqStop.Freq - dataAcqSegment.DataAcqStart.Freq;
				var fullFreqRange = segment.StopFreq - segment.StartFreq;
				// The data-acq sweep time scales with the kept fraction: with the trim above and a
				// 1 s sweep, 0.999 s. A zero span keeps the full time.
				if (fullFreqRange != 0)
					dataAcqSegment.DataAcqSweepTime = (segment.SweepTime * (dataAcqFreqRange) / fullFreqRange);
				else
					dataAcqSegment.DataAcqSweepTime = segment.SweepTime;
				dataAcqSegment.PosNegMixing = DeterminePositiveOrNegativeMixing(dataAcqSegment.LOHarmonic, dataAcqSegment.LOMultiplierHarmonic, dataAcqSegment.RFBand);
				dataAcqSegment.Apply();

				// Previous LO segments are cleared, so each preview replaces the segment's list.
				segment.LOSegments.Clear();
				segment.LOSegments.Add(dataAcqSegment);
			}
		}

		/// <summary>
		/// Band-forced preview for Tune(freq, band, ref). Only the first sweep segment is used, and
		/// it gets one LO segment for each internal-factor entry whose LOBand matches, each with
		/// the given reference. Unlike the public overload it does not clear existing LO segments,
		/// and it copies no gate, TG, RF band or multiplier settings from the table or the
		/// synthesizer.
		/// </summary>
		private void PreviewFullSweep(SweepSegmentInfo[] segments, int loBand, int refSelect)
		{
			if (this.m_newInternalTable)
				this.UpdateInternalFactors (ref this.m_InternalFactorList);
			SoftwarePreselectionConfig.PreselectorMixerState preselMixerState = SoftwarePreselectionConfig.PreselectorMixerState.Normal;
			if (this.SoftwarePreselection != null)
				preselMixerState = this.SoftwarePreselection.ImageShift;
			SweepSegmentInfo psuedoSegment = segments[0];
			if (this.m_SoftwarePreselection != null)
			{
				this.SoftwarePreselection.ActiveSegment = psuedoSegment;
				if (this.SoftwarePreselection.ImageShift != preselMixerState)
				{
					this.BindDataTables();
					this.UpdateInternalFactors(ref this.m_InternalFactorList);
					preselMixerState = this.SoftwarePreselection.ImageShift;
					this.m_SoftwarePreselectionMixerState = preselMixerState;
				}
			}
			for (int i = 0; i < this.m_InternalFactorList.Count; i++)
			{
				Synthesizer.InternalTable wallabyLOInternalTableFactors = this.m_InternalFactorList[i];
				if (wallabyLOInternalTableFactors.LOBand == loBand)
				{
					double ifFreq = 0.0;
					if (this.SpecifyLOFreqs == false)
					{
						if (wallabyLOInternalTableFactors.LOHarmonic == 0)
							ifFreq = this.m_CurrentIFreq + SecondLOFreq;
						else
							ifFreq = this.m_CurrentIFreq;
					}
					// Dual-loop modes are changed to SingleLoopSE on the caller's segment itself,
					// so later code sees the changed mode.
					if (Synthesizer.DualLoop(psuedoSegment.LOMode) == true)
						psuedoSegment.LOMode = LOMode.SingleLoopSE;
					LODataAcqSegment dataAcqSegment = this.DataAcqSegmentHelper						
						(psuedoSegment.NBuckets, ifFreq,
						wallabyLOInternalTableFactors.LOHarmonic, wallabyLOInternalTableFactors.VCOHarmonic, psuedoSegment.LOMode);
					dataAcqSegment.ConfigureRefSelect = ConfigureRefSelect.Manual;
					dataAcqSegment.RefSelect = refSelect;
					dataAcqSegment.ConfigureLOBand = ConfigureLOBand.Manual;
					dataAcqSegment.LOBand = loBand;
					// TGState and RFPreselStepMode are not copied here, so the trim applies only
					// if the new segment already has them set.
					if (dataAcqSegment.TGState || dataAcqSegment.RFPreselStepMode)
					{
						double segWidth = (psuedoSegment.StopFreq-psuedoSegment.StartFreq);
						dataAcqSegment.DataAcqStart.Freq = psuedoSegment.StartFreq + segWidth / (2*(psuedoSegment.NBuckets - 1));
						dataAcqSegment.DataAcqStop.Freq = psuedoSegment.StopFreq - segWidth / (2*(psuedoSegment.NBuckets - 1));
						dataAcqSegment.ApplyDelayCompensation = false;
					}
					else
					{						
						dataAcqSegment.DataAcqStart.Freq = psuedoSegment.StartFreq;
						dataAcqSegment.DataAcqStop.Freq = psuedoSegment.StopFreq;
					}
					var dataAcqFreqRange = dataAcqSegment.DataAcqStop.Freq - dataAcqSegment.DataAcqStart.Freq;
					var fullFreqRange = psuedoSegment.StopFreq - psuedoSegment.StartFreq;
					if (fullFreqRange != 0)
					{
						dataAcqSegment.DataAcqSweepTime = (psuedoSegment.SweepTime * (dataAcqFreqRange) / fullFreqRange);
					}
					else
					{
						dataAcqSegment.DataAcqSweepTime = psuedoSegment.SweepTime;
					}
					dataAcqSegment.PosNegMixing = DeterminePositiveOrNegativeMixing(dataAcqSegment.LOHarmonic, dataAcqSegment.LOMultiplierHarmonic, dataAcqSegment.RFBand);
					dataAcqSegment.Apply( );
					
					// add this lo segment to the psuedo-segment
					psuedoSegment.LOSegments.Add (dataAcqSegment);
				}
			}
		}

        /// <summary>
        /// True only when both first segments are zero span with equal start frequency, LO mode and
        /// loop bandwidth. A null array gives false.
        /// </summary>
        private bool CompareSegments(LODataAcqSegment[] loSegments1, LODataAcqSegment[] loSegments2)
        {
            if (loSegments1 == null || loSegments2 == null)
                return false;

            LODataAcqSegment segment1 = loSegments1[0];
            LODataAcqSegment segment2 = loSegments2[0];
            return ((segment1.SweepMode & LOSweepMode.ZeroSpan) != 0 &&
                (segment2.SweepMode & LOSweepMode.ZeroSpan) != 0 &&
                segment1.Start.Freq == segment2.Start.Freq &&
                segment1.LOMode == segment2.LOMode &&
                segment1.LoopControlBandWidth == segment2.LoopControlBandWidth);
        }

		#endregion Private Methods
		#region Code Controller Methods
		/// <summary>
		/// Dispatches on the cal file number: 709 fault-detective data, 726 FracN delay, 727 VCO
		/// ref DAC. Other numbers are only traced.
		/// </summary>
		public override void WriteCalFile(int fileN, CalFiles.BasicCalFile file)
		{
			switch (fileN)
			{
				case EepromCalDataEnum.FaultDetectiveFileNum :
					WriteFaultDetectiveData(file, LoFaultDetLatch);
					break;
                case EepromCalDataEnum.FracNDelayFileNum:
                    WriteFracNDelayCal(file);
                    break;
                case EepromCalDataEnum.VcoRefDacFileNum:
                    WriteVcoRefDacCal(file);
                    break;
                default:
					PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, String.Format("VCOSynthesizer::WriteCalFile: File number {0} not supported", fileN.ToString()));
					break;
			}
		}

		/// <summary>
		/// The read counterpart of WriteCalFile, with the same file numbers.
		/// </summary>
		public override void ReadCalFile(int fileN, CalFiles.BasicCalFile file)
		{
			switch (fileN)
			{
                case EepromCalDataEnum.FaultDetectiveFileNum:
					ReadFaultDetectiveData(file, LoFaultDetLatch);
					break;
                case EepromCalDataEnum.FracNDelayFileNum:
                    ReadFracNDelayCal(file);
                    break;
                case EepromCalDataEnum.VcoRefDacFileNum:
                    ReadVcoRefDacCal(file);
                    break;
                default:
					PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, String.Format("VCOSynthesizer::ReadCalFile: File number {0} not supported", fileN.ToString()));
					break;
			}
		}

		/// <summary>
		/// Write the analog writeback calibration
		/// </summary>
		/// <param name="file">The analog wallbaby writeback table</param>
		private void WriteFracNDelayCal(CalFiles.BasicCalFile file)
		{
			FracNDelayData data = new FracNDelayData(FracNDelayCalLatch);
			// Row 0 is ignored and row 1 is truncated to a byte (12.7 → 12). Any other row throws
			// before anything is written.
			foreach (int index in file.Indices)
			{
				double fVal = file[index];
				switch (index)
				{
					case 0:
						break; // checksum -- not used
					case 1:
						data.FracNDelay = (byte)fVal;
						break;
					default:
						string fault = String.Format("VCOSynthesizer::WriteFracNDelayCal: {0}; DataTable overflow", file.FileName);
						throw new Exception(fault);
				}
			}
			// The checksum is computed over the filled record, stored in network byte order, and
			// only then is the record written.
			data.CheckSum = System.Net.IPAddress.HostToNetworkOrder(data.ComputeCheckSum());
			data.Write();
		}

		/// <summary>
		/// Read the analog writeback calibration
		/// </summary>
		/// <param name="file">The analog wallbaby writeback table</param>
		private void ReadFracNDelayCal(CalFiles.BasicCalFile file)
		{
			FracNDelayData data = new FracNDelayData(FracNDelayCalLatch);		
			// The whole record is read and its checksum verified before any row is filled; a
			// mismatch throws and leaves the file unchanged.
			data.Read();
			if (System.Net.IPAddress.NetworkToHostOrder(data.CheckSum) != data.ComputeCheckSum())
			{
				string fault = String.Format("VCOSynthesizer::ReadFracNDelayCal: {0} Checksum failure", FracNDelayCalLatch.Name);
				throw new Exception(fault);
			}
			foreach (int index in file.Indices)
			{
				switch (index)
				{
					case 0:
						break; // checksum -- not used
					case 1:
						file[index] = data.FracNDelay;
						break;
					default:
						string fault = String.Format("VCOSynthesizer::ReadFracNDelayCal: {0}; DataTable overflow", file.FileName);
						throw new Exception(fault);
				}
			}		
		}

        /// <summary>
        /// Write the VCO reference DAC calibration 
        /// </summary>
        /// <param name="file">The analog wallbaby writeback table</param>
        private void WriteVcoRefDacCal(CalFiles.BasicCalFile file)
        {
            RefDacData data = new RefDacData(VcoRefDacCalLatch);
            foreach (int index in file.Indices)
            {
                double fVal = file[index];
                switch (index)
                {
                    case 0:
                        // Row 0 goes through EepromConverter to a 64-bit value, and row 1 is
                        // truncated to a byte.
                        data.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData(fVal, EepromConverter.EepromDataType.UInt64);
                        break;
                    case 1:
                        data.RefDac = (byte)fVal;
                        break;
                    default:
                        string fault = String.Format("VCOSynthesizer::WriteVcoRefDacCal: {0}; DataTable overflow", file.FileName);
                        throw new Exception(fault);
                }
            }
			// As for the FracN record: checksum in network order, then one write.
			data.CheckSum = System.Net.IPAddress.HostToNetworkOrder(data.ComputeCheckSum());
            data.Write();
        }

        /// <summary>
        /// Read the VCO reference DAC calibration
        /// </summary>
        /// <param name="file">The analog wallbaby writeback table</param>
        private void ReadVcoRefDacCal(CalFiles.BasicCalFile file)
        {
            RefDacData data = new RefDacData(VcoRefDacCalLatch);
            data.Read();
            // Verified the same way before any row is updated.
            if (System.Net.IPAddress.NetworkToHostOrder(data.CheckSum) != data.ComputeCheckSum())
            {
                string fault = String.Format("VCOSynthesizer::ReadVcoRefDacCal: {0} Checksum failure", VcoRefDacCalLatch.Name);
                throw new Exception(fault);
            }
            foreach (int index in file.Indices)
            {
                switch (index)
                {
                    case 0:
                        file[index] = EepromConverter.ConvertEepromDataToCalData(data.DateTime);
                        break;
                    case 1:
                        file[index] = data.RefDac;
                        break;
                    default:
                        string fault = String.Format("VCOSynthesizer::ReadVcoRefDacCal: {0}; DataTable overflow", file.FileName);
                        throw new Exception(fault);
                }
            }
        }
		#endregion
        /// <summary>
        /// Programs the table's current page with commands buffered: clears the unlock report and
        /// interrupts, marks the page loaded, writes it, and resets the start counter. A sync,
        /// turning buffering off and a second sync then flush everything to the hardware.
        /// </summary>
        protected override void ProgramSegmentPage()
        {
            this.m_BusCtrl.EnableBufferQueue();
            this.ReportClearUnlock();
            this.InterruptEnableMask = 0;
            this.m_LOSegments.SetLoadedPage();
            this.ProgramLOController(m_LOSegments.CurrentPage.ToArray());
            this.m_FracN.SetSegment(this.m_DefaultStartCounterValue + 1); // always use segment 0 to reset the segment counter
            this.StartCountLatch.Set(this.m_DefaultStartCounterValue);
            this.StrobeLatch.Set(STROBE_START_COUNTER);
            this.m_BusCtrl.SyncIo();
            this.m_BusCtrl.DisableBufferQueue();
            this.m_BusCtrl.SyncIo();
        }


        /// <summary>
		/// Cal file numbers and indices of the LO EEPROM calibration data
		/// </summary>
		private class EepromCalDataEnum
		{
			/// <summary>
			/// Row index 1 is the data row in both records, matching case 1 in the read and write
			/// methods; row 0 is skipped there.
			/// </summary>
			public const int FracNDelayIndex = 1;
            public const int VcoRefDacIndex = 1;
			/// <summary>
			/// The file numbers that WriteCalFile and ReadCalFile dispatch on.
			/// </summary>
			public const int FaultDetectiveFileNum = 709;
			public const int FracNDelayFileNum = 726;
            public const int VcoRefDacFileNum = 727;
		}

		/// <summary>
		/// The class is the read/write interface for the FracN delay calibration
		/// </summary>
		private class FracNDelayData : EepromCalData
		{
			/// <summary>
			/// Stored at byte 2 of the 4-byte record.
			/// </summary>
			public byte FracNDelay;

			public FracNDelayData(EepromLatch latch)
				: base(latch, VCOFRACNDELAYBYTELEN)
			{}

            /// <summary>
            /// FromByteArrayToFields copies the byte into the field; any other direction copies the
            /// field back into the byte array.
            /// </summary>
            public override void Synchronize(EepromCalDataSyncOptions syncDirection)
			{
				if (syncDirection == EepromCalDataSyncOptions.FromByteArrayToFields)
				{
					FracNDelay = m_EepromData[VCOFRACNDELAYINDEX];
				}
				else
				{
					m_EepromData[VCOFRACNDELAYINDEX] = FracNDelay;
				}
			}
        }

        /// <summary>
        /// The class is the read/write interface for the VCO reference DAC calibration
        /// </summary>
        private class RefDacData : EepromCalData
        {
            /// <summary>
            /// The 8-byte value sits at bytes 2 to 9 in BitConverter's machine byte order, and the
            /// DAC byte sits at 10.
            /// </summary>
            public UInt64 DateTime;
            public byte RefDac;

            public RefDacData(EepromLatch eepromLatch)
                : base(eepromLatch, VCOREFDACBYTELEN)
            { }

            public override void Synchronize(EepromCalDataSyncOptions syncDirection)
            {
                if (syncDirection == EepromCalDataSyncOptions.FromByteArrayToFields)
                {
					// Reads 8 bytes starting at offset 2, so the record must be at least 10 bytes
					// long; it is 12.
					DateTime = BitConverter.ToUInt64(m_EepromData, 2);
                    RefDac = m_EepromData[VCOREFDACINDEX];
                }
                else
                {
                    Buffer.BlockCopy(BitConverter.GetBytes(DateTime), 0, m_EepromData, 2, sizeof(UInt64));
                    m_EepromData[VCOREFDACINDEX] = RefDac;
                }
            }
        }
    }
} 
