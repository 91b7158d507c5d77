using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.ExternalMixing;
using HADS.SigAcq;


namespace HADS
{
    /// <summary>Summary description for DDSSynthesizer.</summary>
    public abstract class DDSSynthesizer : Synthesizer
    {
        /// <summary>
        /// Gate kinds of the wideband PLL: the row pair of the DDSGateControl cal file and the index
        /// of sm_GateMaxStepSize / sm_GateStepDelay (rows 2k and 2k+1, see GateControlRowChanged).
        /// The order is chosen.
        /// </summary>
        protected enum WBPLLGateControlIndices
        {
            /// <summary>
            /// Fast mode reads this kind in MaxStepSize and StepDelay; DDSGateControl row 0
            /// supplies its step size and row 1 its delay.
            /// </summary>
            WBGateH = 0,
            /// <summary>
            /// Res mode reads this kind; DDSGateControl rows 2 and 3 fill it.
            /// </summary>
            WBGateN = 1,
            /// <summary>
            /// UltraA mode reads this kind; DDSGateControl rows 4 and 5 fill it, and these are the
            /// last rows GateControlRowChanged accepts.
            /// </summary>
            WBGateUltra = 2,
        }


        #region Protected and Intenal classes

        /// <summary>
        /// Groups row and field numbers for several different cal files, so equal values here (for
        /// example 5, 6 and 7) name rows of different tables and do not clash. The sweep-rate
        /// indices address DDSMaxSweepRates, the pretune indices DDSYTOPretuneCal, the debug
        /// indices DDSDebugControl, and the field constants the five-value records of
        /// DDSCustomerSpurData.
        /// </summary>
        protected class LOControlConsts
        {
            public const int NumDdsBands = 4;
            public const int NumGateControlPairs = 3;
            public const int DefaultedRefSelect = 1;
            /// <summary>
            /// Rows 0 to 7 of DDSMaxSweepRates, matched case by case in MaxSweepRatesRowChanged; a
            /// row whose number is not listed here changes nothing.
            /// </summary>
            public const int WBPLLW_SweepRateIndex = 0;
            public const int WBPLLW_GateSweepRateIndex = 1;
            public const int WBPLLN_SweepRateIndex = 2;
            public const int WBPLLN_GateSweepRateIndex = 3;
            public const int XOnly_SweepRateIndex = 4;
            public const int XOnly_GateSweepRateIndex = 5;
            public const int LNW_SweepRateIndex = 6;
            public const int NF_SweepRateIndex = 7;
            /// <summary>
            /// Rows of DDSYTOPretuneCal that YTOPretuneDACRowChanged maps to the default pretune
            /// slope, the default offset and the slope deviation limit; rows 0 to 4 of that file
            /// are ignored.
            /// </summary>
            public const int PretuneDACDefaultSlopeIndex = 5;
            public const int PretuneDACDefaultOffsetIndex = 6;
            public const int SlopeDeviationLimitIndex = 7;
            /// <summary>
            /// The lowest debug LO mode equals the -1 sentinel of ExportedLOConsts, which means no
            /// forced mode.
            /// </summary>
            public const int DebugLOModeMin = (int)ExportedLOConsts.DebugLOModeDefault;
            public const int DebugLOModeMax = 10;
            /// <summary>
            /// Rows of DDSDebugControl; Init writes the defaults back at the debug-mode row and the
            /// short-delay row whenever the static copies have drifted from them.
            /// </summary>
            public const int DebugLOModeIndex = 0;
            public const int XModeClkHarmIndex = 1;
            public const int MaxClkHarmIndex = 2;
            public const int DefeatPLLShortDelayIndex = 3;
            public const int NoiseFilterMaxSpanIndex = 4;
            public const int SpurBWIndexWBPLLW = 8;
            public const int SpurBWIndexWBPLLN = 9;
            public const int SpurBWIndexLNPLL = 10;
            public const int SpurBWIndexXOnly = 11;
            public const int SpurSpanIndex = 12;
            public const int DitherState = 13;
            public const int DEMPermute = 14;
            public const int Ref2400MHzLBWSettleTime = 15;

            /// <summary>
            /// Value Init restores to sm_DefeatShortDelay and writes into the DDSDebugControl
            /// short-delay row.
            /// </summary>
            public const int DefeatPLLShortDelayDefault = 0;

            /// <summary>
            /// Offsets of the five fields in each customer spur record.
            /// DDSCustomerSpurDataRowChanged turns cal row i (i at least 1) into record (i - 1) /
            /// ElementCount and field (i - 1) % ElementCount; for example row 7 gives record 1,
            /// field 1, the high DDS limit.
            /// </summary>
            public const int LoLimitField = 0;
            public const int HiLimitField = 1;
            public const int DdsHarmField = 2;
            public const int ClkHarmField = 3;
            public const int AvoidXField = 4;
            public const int ElementCount = 5;

            /// <summary>
            /// Row 0 of DDSCustomerSpurData is a control value, not spur data. The default 0
            /// selects no customer spurs, -1 selects all of them, and a positive n selects only
            /// record n - 1, as traced in BuildDDSSpurList.
            /// </summary>
            public const int CustomerSpurControlIndex = 0;
            public const int CustomerSpurControlDefault = 0;
            public const int CustomerSpurControlUseAll = -1;
        }

        /// <summary>
        /// The -1 value serves as the no-override sentinel for sm_DebugLOMode and is also the value
        /// LOBandLock always hands to the base class.
        /// </summary>
        public enum ExportedLOConsts : int
        {
            DebugLOModeDefault = -1
        }

        protected enum FreqRef2400MHzLBWModes : int
        {
            Wide = 0,
            Narrow,
        }

        #endregion Protected and Intenal classes

        #region Public constants

        public const double RefDivideX2Freq = 1600000000.0;

        #endregion Public constants

        #region Protected constants

        /// <summary>
        /// Step clock of 50 MHz; BandLockAdjustStopHz and BandLockAdjustStartHz use it as the width
        /// trimmed at a band-lock boundary, and SsmClockFreq exposes it.
        /// </summary>
        protected const double SSM_CLK = 50000000.0;
        /// <summary>
        /// Starting values for sm_ClipMinLOFreq and sm_ClipMaxLOFreq (3.5 and 9 GHz) that hold
        /// until LO_DLoopBandBreaksLOFreq rows overwrite them.
        /// </summary>
        protected const double MinYTOLOFreq = 3500000000.0;
        protected const double MaxYTOLOFreq = 9000000000.0;

        /// <summary>
        /// Pre-sweep time defaults that GetPreSweepTime returns by LO mode. DDSPreSweepTime rows
        /// replace them: row 0 feeds the wide-bandwidth value, row 1 the X-only value and row 2 the
        /// narrow-bandwidth value, an order different from the declarations here.
        /// </summary>
        protected static double sm_PreSweepTime_WBPLL_WLBW = 7.5e-5;	//in seconds
        protected static double sm_PreSweepTime_WBPLL_NLBW = 7.5e-4;	//in seconds
        protected static double sm_PreSweepTime_XOnly = 5.0e-6;	//in seconds
        #endregion Protected constants

        #region Protected members

        protected PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler m_GriffinInfoHandler = null;
        protected PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler m_ConfigOptionHandler;

        /// <summary>
        /// Spur context saved by SaveSegmentSpurData and reset by ClearSpurData; being static, the
        /// last call from any instance overwrites it.
        /// </summary>
        protected static PelraRel.SAPhysics.AlignData.CalFiles.DDSStandardSpurDataCalRow sm_SavedSpurData = null;
        protected static double sm_SavedSpurBW;
        protected static double sm_SavedSpurOffset;
        /// <summary>
        /// Last divider pair stored by SaveRN, shared by all instances.
        /// </summary>
        protected static int sm_SavedR;
        protected static int sm_SavedN;
        /// <summary>
        /// Short-delay override, put back to DefeatPLLShortDelayDefault by every Init.
        /// </summary>
        protected static int sm_DefeatShortDelay = 0;
        /// <summary>
        /// Sweep-rate limits that MaximumDDSSweepRate chooses from by gate method and LO mode;
        /// DDSMaxSweepRates rows 0 to 7 replace these defaults through MaxSweepRatesRowChanged.
        /// </summary>
        protected static double sm_MaxSweepRate_WBPLLW = 2.0E12;
        protected static double sm_MaxGatedLOSweepRate_WBPLLW = 1.0E12;
        protected static double sm_MaxSweepRate_WBPLLN = 2.0E11;
        protected static double sm_MaxGatedLOSweepRate_WBPLLN = 2.0E11;
        protected static double sm_MaxSweepRate_XOnly = 5.0E12;
        protected static double sm_MaxGatedLOSweepRate_XOnly = 1.0E12;
        protected static double sm_MaxSweepRate_LNW = 1.0E12;
        protected static double sm_MaxNoiseFilterSweepRate = 1.0E11;
        /// <summary>
        /// YTO pretune defaults that DDSYTOPretuneCal rows 5, 6 and 7 replace.
        /// </summary>
        protected static double sm_DefaultYTOPretuneSlope = 384e-3;	// in MHz/count
        protected static double sm_DefaultYTOPretuneOffset = 2992.3; //in MHz
        protected static double sm_SlopeDeviationLimit = 2000e-6;	// MHz/count
        /// <summary>
        /// Forced LO mode, -1 meaning none. While it differs from -1, CalculateCapability
        /// substitutes it for the mode it was called with; Init puts it back to -1.
        /// </summary>
        protected static int sm_DebugLOMode = (int)ExportedLOConsts.DebugLOModeDefault;
        protected static int sm_InitDitherState = 1;
        protected static int sm_InitDEMPermuteState = 0;
        /// <summary>
        /// Gate step size and delay per WBPLLGateControlIndices value. They stay null until the
        /// first Bind allocates three slots, so MaxStepSize and StepDelay need Bind to have run; a
        /// Bind after Shutdown allocates fresh zeroed arrays.
        /// </summary>
        private static double[] sm_GateMaxStepSize = null;
        private static double[] sm_GateStepDelay = null;
        /// <summary>
        /// LO clip limits returned by MinLOFreq and MaxLOFreq, set from rows of
        /// LO_DLoopBandBreaksLOFreq whose index modulo 5 is 0 or 1.
        /// </summary>
        protected static double sm_ClipMinLOFreq = MinYTOLOFreq;
        protected static double sm_ClipMaxLOFreq = MaxYTOLOFreq;
        protected static int sm_XModeClkHarmSpurLimit = 120;
        /// <summary>
        /// Customer spur selector read by BuildDDSSpurList, with the meaning described at
        /// CustomerSpurControlIndex; Init returns it to 0.
        /// </summary>
        protected static int sm_CustomerSpurControl = LOControlConsts.CustomerSpurControlDefault;
        protected static int sm_MaxClkHarmonic = 2400;
        protected static int sm_MinRValue = 6;
        protected static int sm_MaxRValue = 44;
        protected static double sm_MinRefFreq = 50000000.0;
        protected static double sm_MaxRefFreq = 150000000.0;
        /// <summary>
        /// Spur effective bandwidths in Hz exposed by the *_EffectiveBW properties. The X-only
        /// entry is overwritten with half the user IF bandwidth each time UserIFBW is set.
        /// </summary>
        protected static double sm_SpurEffectiveBW_WBPLLW = 10000000.0;
        protected static double sm_SpurEffectiveBW_WBPLLN = 1000000.0;
        protected static double sm_SpurEffectiveBW_LNPLL = 15000000.0;
        protected static double sm_SpurEffectiveBW_XOnly = 0.0;
        /// <summary>
        /// Returned by ZeroSpanEffectiveSpurSpan.
        /// </summary>
        protected static double sm_ZeroSpanSpurSpan = 100000.0;
        protected static double sm_Ref2400MHzLBWSettleTime = 0.0001;
        protected static double sm_NoiseFilterMaxSpan = 100000000.0;

        /// <summary>
        /// Holds the first instance that ran Bind and acts as the once-only flag for subscribing
        /// cal-file handlers. The handlers are that instance's methods but write static tables, so
        /// every instance sees the results. Shutdown clears it, letting the next Bind subscribe
        /// again.
        /// </summary>
        private static DDSSynthesizer sm_DataTableEventsConnecter = null;

        /// <summary>
        /// LO mode the tables were last bound for; CalculateCapability compares the requested mode
        /// against it to decide whether to rebind.
        /// </summary>
        protected LOMode m_currLOMode = default(LOMode);

        /// <summary>
        /// Image-shift mixer state seen on the previous CalculateCapability call; a change forces
        /// BindDataTables.
        /// </summary>
        private HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState m_SoftwarePreselectionMixerState;

        /// <summary>
        /// Per-instance record of break and factor tables per mixer state, filled by BindDataTables
        /// in the Normal path, cleared for external mixing, and read by RemapSegment and
        /// GetAlternateBands.
        /// </summary>
        private BandTableMapper m_BandMapper;

        /// <summary>
        /// Backing field for HyraxBand.
        /// </summary>
        private bool m_HyraxBand;

        #endregion Protected members

        #region Private constants

        /// <summary>
        /// Four overlapping LO windows for X-mode external mixing, indexed by loopIndex in
        /// BuildDDSXModeBandTables; each window starts 100 MHz below the end of the previous one,
        /// for example 4.5 GHz against 4.6 GHz.
        /// </summary>
        private readonly double[] DdsXBandMinExtMixLOFreq = { 3750000000.0, 4500000000.0, 5700000000.0, 7200000000.0 };
        private readonly double[] DdsXBandMaxExtMixLOFreq = { 4600000000.0, 5800000000.0, 7300000000.0, 8800000000.0 };

        #endregion Private constants

        #region Private members

        // these tables are filled with the lo mode offset coefficients and the breakpoints
        static Dictionary<Int32, BandBreakInfo> sm_LOXBandBreaksDict = null;
        /// <summary>
        /// Factor container paired with sm_LOXBandBreaksDict; BindDataTables uses this pair only
        /// when LO frequencies are specified and UseMultiplier is true.
        /// </summary>
        static InternalTableContainer sm_LOXBandFactorsDict = null;
        /// <summary>
        /// LO-frequency YTO break table used when LO frequencies are specified and UseMultiplier is
        /// false; its handler also sets the clip limits.
        /// </summary>
        static Dictionary<Int32, BandBreakInfo> sm_LOYTOBandBreaksDict = null;
        static InternalTableContainer sm_LOYTOBandFactorsDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_LOYTOScarlett330MHzWithPSRev3BandBreaksDict = null;
        static InternalTableContainer sm_LOYTOScarlett330MHzWithPSRev3BandFactorsDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_LOYTOScarlett330MHzBandBreaksDict = null;
        static InternalTableContainer sm_LOYTOScarlett330MHzBandFactorsDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_LOYTOScarlett840MHzBandBreaksDict = null;
        static InternalTableContainer sm_LOYTOScarlett840MHzBandFactorsDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_LOYTOScarlett840MHzWithPSRev3BandBreaksDict = null;
        static InternalTableContainer sm_LOYTOScarlett840MHzWithPSRev3BandFactorsDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_330MHzIFX_BandBreaksDict = null;	// DDS output to two mixing mux for dual output Scarlett
        static Dictionary<Int32, BandBreakInfo> sm_840MHzIFX_BandBreaksDict = null;	// DDS output to two mixing mux for dual output Scarlett
        static InternalTableContainer sm_XBand_Scarlett330MHz_FactorsDict = null;
        static InternalTableContainer sm_XBand_Scarlett840MHz_FactorsDict = null;
        /// <summary>
        /// X-mode band breaks for the Normal mixer path, one per IF: NB, MB (chosen when the IF
        /// equals FortyMHzIFBWIFFreq), WB, UWB and dual UWB. BindDataTables and BandBreaksHt choose
        /// among them by exact comparison with the IF frequency.
        /// </summary>
        static Dictionary<Int32, BandBreakInfo> sm_NBIFXBandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_MBIFXBandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_WBIFXBandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_UWBIFXBandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_DualUWBIFXBandBreaksDict = null;
        /// <summary>
        /// General X-mode factor table for the Normal path, used when no more specific IF or output
        /// condition applies.
        /// </summary>
        static InternalTableContainer sm_XBandFactorsDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_NBIFX_C_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_NBIFYTO_C_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_NBIFX_D_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_NBIFYTO_D_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_OneGHzWideX_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_OneGHzWideYTOBandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_OneGHzWideX_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_OneGHzWide_A_YTOBandBreaksDict = null;
        #region Mixer settings
        /// <summary>
        /// MixAlternate counterparts of the X-mode break tables, chosen when the
        /// software-preselection image shift is MixAlternate.
        /// </summary>
        static Dictionary<Int32, BandBreakInfo> sm_NBIFX_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_MBIFX_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_WBIFX_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_UWBIFX_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_DualUWBIFX_A_BandBreaksDict = null;
        static InternalTableContainer sm_XBand_A_FactorsDict = null;
        /// <summary>
        /// Break and factor tables used whenever WidebandIFOut is on or the IF type is LogPWR; that
        /// check comes before every IF-frequency comparison.
        /// </summary>
        static Dictionary<Int32, BandBreakInfo> sm_WBIFOUT_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_WBIFOUTX_BandBreaksDict = null;
        static InternalTableContainer sm_XBand_WBIFOUT_FactorsDict = null;
        static InternalTableContainer sm_XBand_A_WBIFOUT_FactorsDict = null;
        static InternalTableContainer sm_YTOBand_WBIFOUT_FactorsDict = null;
        #endregion Mixer settings
        /// <summary>
        /// Factor tables for the Mix322_5 (C) and Mix9922_5 (D) mixer states; the X-mode ones serve
        /// those states whatever the IF.
        /// </summary>
        static InternalTableContainer sm_XBand_C_FactorsDict = null;
        static InternalTableContainer sm_YTOBand_C_FactorsDict = null;
        static InternalTableContainer sm_XBand_D_FactorsDict = null;
        static InternalTableContainer sm_YTOBand_D_FactorsDict = null;
        /// <summary>
        /// Ultra-wide and one-GHz-wide factor tables; the one-GHz-wide ones are taken when the IF
        /// equals UltraWideBandIFreq and the IF type is OneGHzWideIFLowSideBand.
        /// </summary>
        static InternalTableContainer sm_YTO_UltraWideFactorsDict = null;
        static InternalTableContainer sm_XBand_UltraWideFactorsDict = null;
        static InternalTableContainer sm_YTO_A_UltraWideFactorsDict = null;
        static InternalTableContainer sm_YTO_OneGHzWideFactorsDict = null;
        static InternalTableContainer sm_XBand_OneGHzWideFactorsDict = null;
        static InternalTableContainer sm_YTO__A_OneGHzWideFactorsDict = null;
        static InternalTableContainer sm_XBand_A_OneGHzWideFactorsDict = null;
        static InternalTableContainer sm_XBand_A_DualUWBIFFactorsDict = null;
        static InternalTableContainer sm_XBand_A_UWBIFFactorsDict = null;
        // these three tables are filled by an event call when new data is received in the
        // SynthInternalModeFactors tables with a LOX or LOYTO LO mode index
        static Dictionary<Int32, BandBreakInfo> sm_NBIFYTOBandBreaksDict = null;
        /// <summary>
        /// YTO band breaks per IF for the Normal path, chosen the same way as the X-mode breaks but
        /// when UseMultiplier is false.
        /// </summary>
        static Dictionary<Int32, BandBreakInfo> sm_MBIFYTOBandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_WBIFYTOBandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_UWBIFYTOBandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_DualUWBIFYTOBandBreaksDict = null;
        static InternalTableContainer sm_YTOBandFactorsDict = null;
        // the last one of these tables contains the information about the current table being
        // used
        static Hashtable sm_ExternalMixingBandTableHt = null;
        /// <summary>
        /// MixAlternate YTO break tables and, below, their factor container.
        /// </summary>
        static Dictionary<Int32, BandBreakInfo> sm_NBIFYTO_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_MBIFYTO_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_WBIFYTO_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_UWBIFYTO_A_BandBreaksDict = null;
        static Dictionary<Int32, BandBreakInfo> sm_DualUWBIFYTO_A_BandBreaksDict = null;
        static InternalTableContainer sm_YTOBand_A_FactorsDict = null;

        //gross lists of spurs to avoid throughout the mode
        static Hashtable sm_StandardSpursToAvoid = null;
        /// <summary>
        /// Customer spur records keyed by record number as a string, built field by field from
        /// DDSCustomerSpurData rows; standard records above use the same string-key scheme.
        /// </summary>
        static Hashtable sm_CustomerSpursToAvoid = null;
        /// <summary>
        /// Working lists rebuilt from the standard and customer tables by BuildDDSSpurList. They
        /// stay null until Init creates them, and the DDS list object is the lock guarding both
        /// lists.
        /// </summary>
        static List<DDSStandardSpurDataCalRow> sm_DDSSpursToAvoid = null;
        static List<DDSStandardSpurDataCalRow> sm_PLLSpursToAvoid = null;

        /// <summary>
        /// array of upper clocks for xonly operation (band breaks should be below half the highest
        /// upper clock - AD)
        /// </summary>
        static double[] sm_XOLockoutRanges = null;

        /// <summary>
        /// array of upper clocks for WBM operation (band breaks should be below half the highest
        /// upper clock - AD)
        /// </summary>
        static double[] sm_WBMLockoutRanges = null;
        #endregion Private members

        #region Constructor

        /// <summary>
        /// Each instance starts in Fast mode with the Normal mixer state; the static tables are
        /// created only when still null, so later instances reuse data the handlers already loaded.
        /// </summary>
        public DDSSynthesizer()
        {
            m_currLOMode = LOMode.Fast;

            m_SoftwarePreselectionMixerState = HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal;

            m_GriffinInfoHandler = null;

            // allocate the internal dictionaries if they have not been allocated before
            if (sm_LOXBandBreaksDict == null)
                sm_LOXBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            // Every table below follows the same pattern: allocated once and never replaced here,
            // so the handlers subscribed by the first Bind keep writing into the same objects that
            // BindDataTables later hands out.
            if (sm_LOXBandFactorsDict == null)
                sm_LOXBandFactorsDict = new InternalTableContainer();

            if (sm_LOYTOBandBreaksDict == null)
                sm_LOYTOBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_LOYTOScarlett330MHzWithPSRev3BandBreaksDict == null)
                sm_LOYTOScarlett330MHzWithPSRev3BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_LOYTOScarlett330MHzBandBreaksDict == null)
                sm_LOYTOScarlett330MHzBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_LOYTOScarlett840MHzBandBreaksDict == null)
                sm_LOYTOScarlett840MHzBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_LOYTOScarlett840MHzWithPSRev3BandBreaksDict == null)
                sm_LOYTOScarlett840MHzWithPSRev3BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_LOYTOBandFactorsDict == null)
                sm_LOYTOBandFactorsDict = new InternalTableContainer();

            if (sm_LOYTOScarlett330MHzWithPSRev3BandFactorsDict == null)
                sm_LOYTOScarlett330MHzWithPSRev3BandFactorsDict = new InternalTableContainer();

            if (sm_LOYTOScarlett330MHzBandFactorsDict == null)
                sm_LOYTOScarlett330MHzBandFactorsDict = new InternalTableContainer();

            if (sm_LOYTOScarlett840MHzBandFactorsDict == null)
                sm_LOYTOScarlett840MHzBandFactorsDict = new InternalTableContainer();

            if (sm_LOYTOScarlett840MHzWithPSRev3BandFactorsDict == null)
                sm_LOYTOScarlett840MHzWithPSRev3BandFactorsDict = new InternalTableContainer();

            if (sm_YTO_UltraWideFactorsDict == null)
                sm_YTO_UltraWideFactorsDict = new InternalTableContainer();

            if (sm_YTO_A_UltraWideFactorsDict == null)
                sm_YTO_A_UltraWideFactorsDict = new InternalTableContainer();

            if (sm_XBand_UltraWideFactorsDict == null)
                sm_XBand_UltraWideFactorsDict = new InternalTableContainer();

            if (sm_YTO_OneGHzWideFactorsDict == null)
                sm_YTO_OneGHzWideFactorsDict = new InternalTableContainer();

            if (sm_YTO__A_OneGHzWideFactorsDict == null)
                sm_YTO__A_OneGHzWideFactorsDict = new InternalTableContainer();

            if (sm_XBand_OneGHzWideFactorsDict == null)
                sm_XBand_OneGHzWideFactorsDict = new InternalTableContainer();

            if (sm_XBand_A_OneGHzWideFactorsDict == null)
                sm_XBand_A_OneGHzWideFactorsDict = new InternalTableContainer();

            if (sm_XBand_A_DualUWBIFFactorsDict == null)
                sm_XBand_A_DualUWBIFFactorsDict = new InternalTableContainer();

            if (sm_XBand_A_UWBIFFactorsDict == null)
                sm_XBand_A_UWBIFFactorsDict = new InternalTableContainer();

            // DDS output to two mixing mux for dual output Scarlett
            if (sm_XBand_Scarlett330MHz_FactorsDict == null)
                sm_XBand_Scarlett330MHz_FactorsDict = new InternalTableContainer();

            // DDS output to two mixing mux for dual output Scarlett
            if (sm_XBand_Scarlett840MHz_FactorsDict == null)
                sm_XBand_Scarlett840MHz_FactorsDict = new InternalTableContainer();

            // DDS output to two mixing mux for dual output Scarlett
            if (sm_330MHzIFX_BandBreaksDict == null)
                sm_330MHzIFX_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            // DDS output to two mixing mux for dual output Scarlett
            if (sm_840MHzIFX_BandBreaksDict == null)
                sm_840MHzIFX_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_NBIFXBandBreaksDict == null)
                sm_NBIFXBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_MBIFXBandBreaksDict == null)
                sm_MBIFXBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_WBIFXBandBreaksDict == null)
                sm_WBIFXBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_UWBIFXBandBreaksDict == null)
                sm_UWBIFXBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_DualUWBIFXBandBreaksDict == null)
                sm_DualUWBIFXBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_XBandFactorsDict == null)
                sm_XBandFactorsDict = new InternalTableContainer();

            if (sm_NBIFX_A_BandBreaksDict == null)
                sm_NBIFX_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_MBIFX_A_BandBreaksDict == null)
                sm_MBIFX_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_WBIFX_A_BandBreaksDict == null)
                sm_WBIFX_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_UWBIFX_A_BandBreaksDict == null)
                sm_UWBIFX_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_DualUWBIFX_A_BandBreaksDict == null)
                sm_DualUWBIFX_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_WBIFOUT_BandBreaksDict == null)
                sm_WBIFOUT_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_WBIFOUTX_BandBreaksDict == null)
                sm_WBIFOUTX_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_XBand_A_FactorsDict == null)
                sm_XBand_A_FactorsDict = new InternalTableContainer();

            if (sm_NBIFYTO_C_BandBreaksDict == null)
                sm_NBIFYTO_C_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_NBIFX_C_BandBreaksDict == null)
                sm_NBIFX_C_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_XBand_C_FactorsDict == null)
                sm_XBand_C_FactorsDict = new InternalTableContainer();

            if (sm_YTOBand_C_FactorsDict == null)
                sm_YTOBand_C_FactorsDict = new InternalTableContainer();

            if (sm_NBIFYTO_D_BandBreaksDict == null)
                sm_NBIFYTO_D_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_NBIFX_D_BandBreaksDict == null)
                sm_NBIFX_D_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_OneGHzWideX_BandBreaksDict == null)
                sm_OneGHzWideX_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_OneGHzWideX_A_BandBreaksDict == null)
                sm_OneGHzWideX_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_OneGHzWideYTOBandBreaksDict == null)
                sm_OneGHzWideYTOBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_OneGHzWide_A_YTOBandBreaksDict == null)
                sm_OneGHzWide_A_YTOBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_XBand_D_FactorsDict == null)
                sm_XBand_D_FactorsDict = new InternalTableContainer();

            if (sm_YTOBand_D_FactorsDict == null)
                sm_YTOBand_D_FactorsDict = new InternalTableContainer();

            if (sm_XBand_WBIFOUT_FactorsDict == null)
                sm_XBand_WBIFOUT_FactorsDict = new InternalTableContainer();

            if (sm_XBand_A_WBIFOUT_FactorsDict == null)
                sm_XBand_A_WBIFOUT_FactorsDict = new InternalTableContainer();

            if (sm_YTOBand_WBIFOUT_FactorsDict == null)
                sm_YTOBand_WBIFOUT_FactorsDict = new InternalTableContainer();

            if (sm_NBIFYTOBandBreaksDict == null)
                sm_NBIFYTOBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_MBIFYTOBandBreaksDict == null)
                sm_MBIFYTOBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_WBIFYTOBandBreaksDict == null)
                sm_WBIFYTOBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_UWBIFYTOBandBreaksDict == null)
                sm_UWBIFYTOBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_DualUWBIFYTOBandBreaksDict == null)
                sm_DualUWBIFYTOBandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_YTOBandFactorsDict == null)
                sm_YTOBandFactorsDict = new InternalTableContainer();

            if (sm_NBIFYTO_A_BandBreaksDict == null)
                sm_NBIFYTO_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_MBIFYTO_A_BandBreaksDict == null)
                sm_MBIFYTO_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_WBIFYTO_A_BandBreaksDict == null)
                sm_WBIFYTO_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_UWBIFYTO_A_BandBreaksDict == null)
                sm_UWBIFYTO_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_DualUWBIFYTO_A_BandBreaksDict == null)
                sm_DualUWBIFYTO_A_BandBreaksDict = new Dictionary<int, BandBreakInfo>();

            if (sm_YTOBand_A_FactorsDict == null)
                sm_YTOBand_A_FactorsDict = new InternalTableContainer();

            // lets set up the base list of spurs for the software to compare against
            if (sm_StandardSpursToAvoid == null)
                sm_StandardSpursToAvoid = new Hashtable();

            if (sm_CustomerSpursToAvoid == null)
                sm_CustomerSpursToAvoid = new Hashtable();

            // Entries 0 to 2 of the inherited capability array are overwritten with the same
            // strings by every instance.
            m_Capabilities[0] = "DDS_EP1";
            m_Capabilities[1] = "FixedTuned,Swept";

            m_Capabilities[2] = "CIA,XO,WBW,WBM";

            // Unlike the tables, the mapper belongs to one instance, so alternate-band data from
            // one instance's BindDataTables never reaches another.
            m_BandMapper = new BandTableMapper();
        }

        #endregion Constructor

        /// <summary>
        /// </summary>
        public override int LOBandLock
        {
            // Whatever is assigned, the base property receives -1 (DebugLOModeDefault), so the LO
            // band lock is never set through this override.
            set { base.LOBandLock = (int)ExportedLOConsts.DebugLOModeDefault; }
            get { return base.LOBandLock; }
        }

        /// <summary>
        /// override to set spur bw
        /// </summary>
        /// <remarks>
        /// </remarks>
        public override double UserIFBW
        {
            set
            {
                // Writes both the instance field and the static X-only spur bandwidth that all
                // instances share. For a value of 10 MHz, XOnly_EffectiveBW and HalfUserIFSpan
                // both return 5 MHz until some instance sets another value.
                m_UserIFBW = value;
                sm_SpurEffectiveBW_XOnly = value / 2.0;
            }
        }

        /// <summary>
        /// </summary>
        public static double MinLOFreq
        {
            get
            {
                // Reflects the latest clip-minimum row of LO_DLoopBandBreaksLOFreq, or 3.5 GHz if
                // none has arrived.
                return sm_ClipMinLOFreq;
            }
        }

        /// <summary>
        /// </summary>
        public static double MaxLOFreq
        {
            get { return sm_ClipMaxLOFreq; }
        }

        /// <summary>
        /// returns reference frequency limits
        /// </summary>
        public static double MinRefFreq
        {
            // Reference limits of 50 and 150 MHz; nothing in this class changes them.
            get
            {
                return sm_MinRefFreq;
            }
        }
        public static double MaxRefFreq
        {
            get
            {
                return sm_MaxRefFreq;
            }
        }

        /// <summary>
        /// R number divider limits
        /// </summary>
        public static int MinRValue
        {
            // Divider limits of 6 and 44; nothing in this class changes them.
            get
            {
                return sm_MinRValue;
            }
        }
        public static int MaxRValue
        {
            get
            {
                return sm_MaxRValue;
            }
        }

        /// <summary>
        ///
        /// </summary>
        public static uint MaxStepCount
        {
            get { return 65535; }
        }

        /// <summary>
        /// </summary>
        public static double SsmClockFreq
        {
            get { return SSM_CLK; }
        }

        /// <summary>
        /// Spur Effective Bandwidth values in Hz
        /// </summary>
        public static double WBPLLW_EffectiveBW
        {
            get
            {
                return sm_SpurEffectiveBW_WBPLLW;
            }
        }

        public static double WBPLLN_EffectiveBW
        {
            get
            {
                return sm_SpurEffectiveBW_WBPLLN;
            }
        }

        public static double LNPLL_EffectiveBW
        {
            get
            {
                return sm_SpurEffectiveBW_LNPLL;
            }
        }

        public static double XOnly_EffectiveBW
        {
            get
            {
                return sm_SpurEffectiveBW_XOnly;
            }
        }

        public static double HalfUserIFSpan
        {
            get
            {
                // Reads the same static field as XOnly_EffectiveBW, which UserIFBW sets to half
                // the user IF bandwidth.
                return sm_SpurEffectiveBW_XOnly;
            }
        }

        /// <summary>
        /// 
        /// </summary> 
        protected override Hashtable ExternalMixingBandTables
        {
            get
            {
                // Null unless the first Bind ran while ExternalMixingSupported was true.
                return sm_ExternalMixingBandTableHt;
            }
        }

        private int HighestFreqBand
        {
            get
            {
                // Rebinds first so the answer comes from the tables matching the current mode and
                // IF rather than stale ones.
                if (this.m_BandTableStale)
                    this.BindDataTables();

                return m_InternalBandFactors.HighestFreqBand;
            }
        }

        #region Public methods

        /// <summary>
        /// Runs the base binding, then, only for the first instance since the last Shutdown,
        /// subscribes a handler to every calibration file the DDS tables depend on. Every instance
        /// leaves Bind with SpecifyLOFreqs set to false.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // call the parent's method first
            base.Bind(hwMgr);

            // just for use as a static variable below
            if (sm_DataTableEventsConnecter == null)
            {
                // Claiming the slot before subscribing makes every later Bind skip this block, so
                // each cal-file event reaches a single handler.
                sm_DataTableEventsConnecter = this;

                // for each DDS, we need to get the tables that hold the break and factor info
                // for both the LOX and LOYTO lo modes and set them up
                if (ExternalMixingSupported)
                    sm_ExternalMixingBandTableHt = new Hashtable();

                // Every subscription below fetches the file by name and casts with 'as', so a
                // missing file or one of another type leaves its table empty instead of failing
                // Bind.
                AlignDataFactory alignDataFactory = AlignDataFactory.Instance;

                BasicCalFile aCF = alignDataFactory.GetCalFile("DDSBandBreaksLOXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.LOXBandBreaksRowChanged);

                SynthCalFile sCF = alignDataFactory.GetCalFile("DDSInternalFactorsLOXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.LOXBandFactorsRowChanged);

                // Besides feeding the YTO LO-frequency break table, this file's handler also sets
                // the LO clip limits.
                aCF = alignDataFactory.GetCalFile("LO_DLoopBandBreaksLOFreq") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.LOYTOBandBreaksRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoopSynthInternalLOFreq") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.LOYTOBandFactorsRowChanged);

                // Scarlett factor files use SynthScarlettCalFile and a handler that builds
                // ScarlettInternalTable entries.
                SynthScarlettCalFile osCF = alignDataFactory.GetCalFile("LO_DLoopSynthInternalFactorsWithPSRev3Scarlett330MHz") as SynthScarlettCalFile;
                if (osCF != null)
                    osCF.ItemChanged += new SynthScarlettCalFile.ItemChangedEventHandler(this.LOYTOScarlett330MHzWithPSRev3BandFactorsRowChanged);

                osCF = alignDataFactory.GetCalFile("LO_DLoopSynthInternalFactorsWithPSRev3Scarlett840MHz") as SynthScarlettCalFile;
                if (osCF != null)
                    osCF.ItemChanged += new SynthScarlettCalFile.ItemChangedEventHandler(this.LOYTOScarlett840MHzWithPSRev3BandFactorsRowChanged);

                osCF = alignDataFactory.GetCalFile("LO_DLoopSynthInternalFactorsScarlett330MHz") as SynthScarlettCalFile;
                if (osCF != null)
                    osCF.ItemChanged += new SynthScarlettCalFile.ItemChangedEventHandler(this.LOYTOScarlett330MHzBandFactorsRowChanged);

                osCF = alignDataFactory.GetCalFile("LO_DLoopSynthInternalFactorsScarlett840MHz") as SynthScarlettCalFile;
                if (osCF != null)
                    osCF.ItemChanged += new SynthScarlettCalFile.ItemChangedEventHandler(this.LOYTOScarlett840MHzBandFactorsRowChanged);

                osCF = alignDataFactory.GetCalFile("DDSInternalFactorsScarlett330MHzXBand") as SynthScarlettCalFile;
                if (osCF != null)
                    osCF.ItemChanged += new SynthScarlettCalFile.ItemChangedEventHandler(this.XBand_Scarlett330MHzFactorsRowChanged);

                osCF = alignDataFactory.GetCalFile("DDSInternalFactorsScarlett840MHzXBand") as SynthScarlettCalFile;
                if (osCF != null)
                    osCF.ItemChanged += new SynthScarlettCalFile.ItemChangedEventHandler(this.XBand_Scarlett840MHzFactorsRowChanged);

                // X-mode break tables for the Normal path, one file per IF.
                aCF = alignDataFactory.GetCalFile("DDSBandBreaksNBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.NBIFXBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSBandBreaksMBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.MBIFXBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSBandBreaksWBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.WBIFXBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSBandBreaksUWBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.UWBIFXBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSBandBreaksDualUWBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.DualUWBIFXBandBreaksRowChanged);

                // 330 and 840 MHz IF breaks for X mode, followed by the YTO Scarlett breaks with
                // and without the PSRev3 variant.
                aCF = alignDataFactory.GetCalFile("DDSBandBreaksScarlett330MHzXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.Scarlett330MHzIFX_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSBandBreaksScarlett840MHzXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.Scarlett840MHzIFX_BandBreaksRowChanged);

				aCF = alignDataFactory.GetCalFile("LO_DLoopScarlett330MHzBandBreaksWithPSRev3") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.Scarlett330MHzWithPSRev3BandBreaksRowChanged);

				aCF = alignDataFactory.GetCalFile("LO_DLoopScarlett840MHzBandBreaksWithPSRev3") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.Scarlett840MHzWithPSRev3BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoopScarlett330MHzBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.Scarlett330MHzBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoopScarlett840MHzBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.Scarlett840MHzBandBreaksRowChanged);

                // X-mode and YTO factor files per mixer state and IF type.
                sCF = alignDataFactory.GetCalFile("DDSInternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBandFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDS_C_InternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_C_FactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoop_C_SynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTOBand_C_FactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDS_D_InternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_D_FactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoop_D_SynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTOBand_D_FactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoopUltraWideSynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTO_UltraWideFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoop_A_UltraWideSynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTO_A_UltraWideFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDSUltraWideInternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_UltraWideFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoopOneGHzWideSynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTO_OneGHzWideFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoop_A_OneGHzWideSynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTO_A_OneGHzWideFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDSOneGHzWideInternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_OneGHzWideFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDS_A_OneGHzWideInternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_A_OneGHzWideFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDS_A_DualUWBIFInternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_A_DualUWIFFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDS_A_UWBIFInternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_A_UWIFFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDS_WBIFOUTSynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_WBIFOUTFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("DDS_A_WBIFOUTSynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_A_WBIFOUTFactorsRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoopWBIFOUTSynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTO_WBIFOUTFactorsRowChanged);

                // MixAlternate X-mode breaks, then the WBIFOUT breaks for both multiplier choices.
                aCF = alignDataFactory.GetCalFile("DDS_A_BandBreaksNBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.NBIFX_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDS_A_BandBreaksMBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.MBIFX_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDS_A_BandBreaksWBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.WBIFX_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDS_A_BandBreaksUWBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.UWBIFX_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDS_A_BandBreaksDualUWBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.DualUWBIFX_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDS_WBIFOUTBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.WBIFOUTX_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoopWBIFOUTBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.WBIFOUT_BandBreaksRowChanged);

                sCF = alignDataFactory.GetCalFile("DDS_A_InternalFactorsXBand") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.XBand_A_FactorsRowChanged);

                // C and D narrow-IF breaks, then the one-GHz-wide X-mode breaks.
                aCF = alignDataFactory.GetCalFile("LO_DLoop_C_NarrowIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.NBIFYTO_C_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDS_C_BandBreaksNBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.NBIFX_C_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoop_D_NarrowIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.NBIFYTO_D_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDS_D_BandBreaksNBIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.NBIFX_D_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSBandBreaksOneGHzWideIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.OneGHzWideX_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("DDS_A_BandBreaksOneGHzWideIFXBand") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.OneGHzWideX_A_BandBreaksRowChanged);

                // YTO breaks for the Normal path, one file per IF.
                aCF = alignDataFactory.GetCalFile("LO_DLoopNarrowIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.NBIFYTOBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoop40MHzIFBWBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.MBIFYTOBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoopWideIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.WBIFYTOBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoopUltraWideIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.UWBIFYTOBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoopDualUltraWideIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.DualUWBIFYTOBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoopOneGHzWideIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.OneGHzWideYTOBandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoop_A_OneGHzWideIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.OneGHzWideYTO_A_BandBreaksRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoopSynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTOBandFactorsRowChanged);

                // MixAlternate YTO breaks and factors.
                aCF = alignDataFactory.GetCalFile("LO_DLoop_A_NarrowIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.NBIFYTO_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoop_A_40MHzIFBWBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.MBIFYTO_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoop_A_WideIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.WBIFYTO_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoop_A_UltraWideIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.UWBIFYTO_A_BandBreaksRowChanged);

                aCF = alignDataFactory.GetCalFile("LO_DLoop_A_DualUltraWideIFBandBreaks") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.DualUWBIFYTO_A_BandBreaksRowChanged);

                sCF = alignDataFactory.GetCalFile("LO_DLoop_A_SynthInternalFactors") as SynthCalFile;
                if (sCF != null)
                    sCF.ItemChanged += new SynthCalFile.ItemChangedEventHandler(this.YTOBand_A_FactorsRowChanged);

                // Scalar tuning parameters: pre-sweep times, sweep-rate limits and YTO pretune
                // values, each stored into the static fields the static helpers read.
                aCF = alignDataFactory.GetCalFile("DDSPreSweepTime") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.PreSweepTimeRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSMaxSweepRates") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.MaxSweepRatesRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSYTOPretuneCal") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.YTOPretuneDACRowChanged);

                // The gate arrays exist before the DDSGateControl handler is attached, so rows
                // delivered through it land in allocated slots; three slots match the three
                // WBPLLGateControlIndices values.
                sm_GateMaxStepSize = new double[3];
                sm_GateStepDelay = new double[3];

                aCF = alignDataFactory.GetCalFile("DDSGateControl") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.GateControlRowChanged);

                // Standard spur rows arrive as whole records; customer rows arrive as single
                // values addressed by record and field.
                DDSLOSpurDataCalFile dlosCF = alignDataFactory.GetCalFile("DDSStandardSpurData") as DDSLOSpurDataCalFile;
                if (dlosCF != null)
                    dlosCF.ItemChanged += new DDSLOSpurDataCalFile.ItemChangedEventHandler(this.DDSStandardSpurDataRowChanged);

                aCF = alignDataFactory.GetCalFile("DDSCustomerSpurData") as BasicCalFile;
                if (aCF != null)
                    aCF.ItemChanged += new BasicCalFile.ItemChangedEventHandler(this.DDSCustomerSpurDataRowChanged);
            }

            // Forces IF-based table choice in BindDataTables until a caller turns LO-frequency
            // mode back on.
            this.SpecifyLOFreqs = false;
        }

        /// <summary>
        /// overrides FreqSynth.Init()
        /// </summary>
        public override void Init()
        {
            // Clears band locks and the gate, TG and preselector step settings on every Init,
            // before the static debug and spur state is reset.
            this.BandLock = -1;
            this.LOBandLock = -1;

            this.GateMethod = GateMethod.None;
            this.GateType = GateType.NoType;
            this.TGState = false;
            this.RFPreselStepMode = false;

            BasicCalFile debugControl;

            // reset these variables on a sweep basis
            if ((int)ExportedLOConsts.DebugLOModeDefault != sm_DebugLOMode)
            {
                // Resets the debug LO mode and writes the default into DDSDebugControl so the
                // stored row agrees with the static value; the cal file is touched only when the
                // two differ.
                sm_DebugLOMode = (int)ExportedLOConsts.DebugLOModeDefault;
                debugControl = AlignDataFactory.Instance.GetCalFile("DDSDebugControl") as BasicCalFile;
                debugControl[LOControlConsts.DebugLOModeIndex] = (double)ExportedLOConsts.DebugLOModeDefault;
            }
            if (LOControlConsts.DefeatPLLShortDelayDefault != sm_DefeatShortDelay)
            {
                // Same pattern for the short-delay override.
                sm_DefeatShortDelay = LOControlConsts.DefeatPLLShortDelayDefault;
                debugControl = AlignDataFactory.Instance.GetCalFile("DDSDebugControl") as BasicCalFile;
                debugControl[LOControlConsts.DefeatPLLShortDelayIndex] = LOControlConsts.DefeatPLLShortDelayDefault;
            }
            if (LOControlConsts.CustomerSpurControlDefault != sm_CustomerSpurControl)
            {
                // Puts customer-spur selection back to none and writes 0 into row 0 of
                // DDSCustomerSpurData.
                sm_CustomerSpurControl = LOControlConsts.CustomerSpurControlDefault;
                BasicCalFile spurCF = AlignDataFactory.Instance.GetCalFile("DDSCustomerSpurData") as BasicCalFile;
                spurCF[0] = sm_CustomerSpurControl;
            }

            // lets update the lists of spurs to avoid
            if (sm_DDSSpursToAvoid == null || sm_PLLSpursToAvoid == null)
            {
                // allocate the internal lists if necessary
                sm_DDSSpursToAvoid = new List<DDSStandardSpurDataCalRow>();
                // The lists are created and filled only once; afterwards the spur-data handlers
                // rebuild them, because both are then non-null.
                sm_PLLSpursToAvoid = new List<DDSStandardSpurDataCalRow>();

                // build from latest info
                BuildDDSSpurList();
            }

            // and the mixer lo restriction ranges used by hyrax-type systems for X mode only
            BasicCalFile restrCF;
            // Reloads the lockout ranges on every Init; the file must exist as a BasicCalFile.
            // Each table key becomes an array index, so keys must run from 0 to Count - 1, and
            // LockoutXO reads the entries in pairs (even index lower bound, odd index upper
            // bound), so the table must hold an even number of values.
            restrCF = AlignDataFactory.Instance.GetCalFile("DDSXOLockoutRanges") as BasicCalFile;
            Dictionary<int, double> table = restrCF.GetTable();
            sm_XOLockoutRanges = new double[table.Count];
            foreach (KeyValuePair<int, Double> item in table)
            {
                sm_XOLockoutRanges[item.Key] = item.Value;
            }

            // Same layout for the WBM ranges that LockoutWBM reads.
            restrCF = AlignDataFactory.Instance.GetCalFile("DDSWBMLockoutRanges") as BasicCalFile;
            table = restrCF.GetTable();
            sm_WBMLockoutRanges = new double[table.Count];
            foreach (KeyValuePair<int, Double> item in table)
            {
                sm_WBMLockoutRanges[item.Key] = item.Value;
            }
        }  // end of Init() method

        /// <summary>
        /// </summary>
        public override void Shutdown()
        {
            // Clearing the flag lets the next Bind on any instance subscribe the cal-file handlers
            // again and allocate new gate arrays.
            sm_DataTableEventsConnecter = null;

            base.Shutdown();
        }

        /// <summary>
        /// </summary>
        /// <returns></returns>
        public static InternalTableContainer GetInternalFactorTable(ImageShiftFrequency imageShiftType)
        {
            // Returns the shared factor container for YTO_A, YTO_C, YTO_D and LO; any other value
            // yields this freshly created empty container, never null.
            InternalTableContainer internalTable = new InternalTableContainer();
            switch (imageShiftType)
            {
                case ImageShiftFrequency.YTO_A:
                    internalTable = sm_YTOBand_A_FactorsDict;
                    break;
                case ImageShiftFrequency.YTO_C:
                    internalTable = sm_YTOBand_C_FactorsDict;
                    break;
                case ImageShiftFrequency.YTO_D:
                    internalTable = sm_YTOBand_D_FactorsDict;
                    break;
                case ImageShiftFrequency.LO:
                    internalTable = sm_YTOBandFactorsDict;
                    break;
            }
            return internalTable;
        }

        /// <summary>
        /// Determines whether this LO supports XBand mode
        /// and how the widebandIF affects XBand operation.  Also checks
        /// the images (using MM component).
        /// </summary>
        /// <param name="mode">The LO mode to check.</param>
        /// <param name="preamp">The PreampSetting to consider.</param>
        /// <returns>List of CapabilityItems.</returns>
        public override IList<CapabilityItem> CalculateCapability(LOMode mode, PreampSetting preamp)
        {
            // Compares the preselection image shift with the state stored last time and stores the
            // new one; a missing preselection counts as Normal.
            bool needBind = false;
            if (SoftwarePreselection != null)
            {
                needBind = !(SoftwarePreselection.ImageShift == m_SoftwarePreselectionMixerState);
                m_SoftwarePreselectionMixerState = SoftwarePreselection.ImageShift;
            }
            else
            {
                needBind = (m_SoftwarePreselectionMixerState != HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal);
                m_SoftwarePreselectionMixerState = HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal;
            }

            // Rebinds when the mode changed, when a forced debug mode differs from the bound mode,
            // when the mixer state changed, on every call while HyraxBand is true, or when the
            // tables are marked stale.
            if ((m_currLOMode != mode ||
                 ((int)ExportedLOConsts.DebugLOModeDefault != sm_DebugLOMode && sm_DebugLOMode != (int)m_currLOMode)) ||
                   needBind || HyraxBand ||
                 m_BandTableStale)
            {
                // A forced debug mode replaces the caller's mode both for binding and for the base
                // capability calculation; with sm_DebugLOMode set to (int)LOMode.X, a request for
                // Fast is evaluated as X.
                if ((int)ExportedLOConsts.DebugLOModeDefault != sm_DebugLOMode)
                    mode = (LOMode)sm_DebugLOMode;
                m_currLOMode = mode;

                BindDataTables();
                // Marks the factor list for refresh at the next PreviewFullSweep.
                m_newInternalTable = true;
            }
            return base.CalculateCapability(mode, preamp);
        }

        /// <summary>
        /// overrides FreqSynth.PreviewFullSweep()
        /// </summary>
        public override void PreviewFullSweep(List<SweepSegmentInfo> segments)
        {
            // Previews without settings prediction.
            PreviewFullSweep(segments, false);
        }

        /// <summary>
        /// Builds one DDS LO data-acquisition segment per sweep segment from the internal table
        /// entry of the segment's band-break index. The IF is 0 when LO frequencies are specified.
        /// The synthesizer's gate, TG and preselector step settings are carried into each segment,
        /// which is then applied (with settings prediction when asked).
        /// </summary>
        public override void PreviewFullSweep(List<SweepSegmentInfo> segments, bool isPredictSettings)
        {
            // Refreshes m_InternalFactorList through UpdateInternalFactors whenever tables were
            // rebound or a factor row changed, both of which set m_newInternalTable.
            if (m_newInternalTable)
                UpdateInternalFactors(ref m_InternalFactorList);
            for (int s = 0; s < segments.Count; s++)
            {
                SweepSegmentInfo segment = segments[s];
                InternalTable currentBand = null;
                // Matches on each entry's Index value rather than its list position, so the list
                // need not be ordered or contiguous.
                for (int i = 0; i < m_InternalFactorList.Count; i++)
                {
                    if (m_InternalFactorList[i].Index == segment.BandBreakIndex)
                    {
                        currentBand = m_InternalFactorList[i];
                        break;
                    }
                }
                // A segment whose band-break index has no factor entry stops the whole preview
                // with an exception.
                if (currentBand == null)
                    throw new Exception("DDSSynthesizer::PreviewFullSweep(); no internal factors for band break " + segment.BandBreakIndex);

                // With LO frequencies specified the segment frequencies are LO frequencies, so the
                // IF offset is 0.
                double ifFreq = SpecifyLOFreqs ? 0.0 : m_CurrentIFreq;
                DDSSynthLODataAcqSegment loSegment = new DDSSynthLODataAcqSegment(segment.NBuckets, ifFreq, currentBand.LOHarmonic, currentBand.LOBand, segment.LOMode);
                loSegment.ConfigureLOBand = ConfigureLOBand.Manual;
                loSegment.LOBand = currentBand.LOBand;
                loSegment.LOBandIndex = currentBand.Index;
                loSegment.RFBand = currentBand.RFBand;
                loSegment.VCOBand = currentBand.VCOBand;
                loSegment.LOMultiplier = currentBand.LOMultiplier;
                loSegment.LOMultiplierHarmonic = currentBand.LOMultiplierHarmonic;
                loSegment.FirstLOMultiplier = currentBand.FirstLOMultiplier;
                loSegment.VDubbyaMultiplier = currentBand.VDubbyaMultiplier;
                // SLW segments take the band's SLW rate limit; every other mode takes the SLN
                // limit.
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
                    // Example: start 1.000 GHz, stop 1.100 GHz and 101 buckets give a width of 100
                    // MHz and a trim of 100 MHz / 200 = 0.5 MHz, so acquisition runs from 1.0005
                    // to 1.0995 GHz. With one bucket the divisor is zero and the double division
                    // yields an infinite or NaN frequency.
                    loSegment.DataAcqStart.Freq = segment.StartFreq + segWidth / (2 * (segment.NBuckets - 1));
                    loSegment.DataAcqStop.Freq = segment.StopFreq - segWidth / (2 * (segment.NBuckets - 1));
                    loSegment.ApplyDelayCompensation = false;
                }
                else
                {
                    loSegment.DataAcqStart.Freq = segment.StartFreq;
                    loSegment.DataAcqStop.Freq = segment.StopFreq;
                }
                // Scales the sweep time by the kept fraction of the span: in the example above 99
                // MHz of 100 MHz keeps 99 percent of the time. A zero span keeps the full sweep
                // time and avoids dividing by zero.
                double dataAcqFreqRange = loSegment.DataAcqStop.Freq - loSegment.DataAcqStart.Freq;
                double fullFreqRange = segment.StopFreq - segment.StartFreq;
                if (fullFreqRange != 0)
                    loSegment.DataAcqSweepTime = (segment.SweepTime * (dataAcqFreqRange) / fullFreqRange);
                else
                    loSegment.DataAcqSweepTime = segment.SweepTime;
                // Mixing direction comes from the LO harmonic, the multiplier harmonic and the RF
                // band already copied into the segment.
                loSegment.PosNegMixing = DeterminePositiveOrNegativeMixing(loSegment.LOHarmonic, loSegment.LOMultiplierHarmonic, loSegment.RFBand);
                loSegment.Apply(isPredictSettings);

                // LO segments left from an earlier preview are replaced, so each sweep segment
                // ends up with exactly one.
                segment.LOSegments.Clear();
                segment.LOSegments.Add(loSegment);
            }
        }

        /// <summary>
        /// </summary>
        public override int MapLOBandToHarmonicBand(int bandBreakIndex)
        {
            // With BandLock at -1 (unlocked) a negative index gives -1; external mixing reads
            // RFBand from the external table and turns any lookup failure into -1; otherwise the
            // first band whose last index is at or above the given index wins. Example: last
            // indices 2, 5 and 9 map index 4 to band 1, and an index past the last band stays -1.
            // A set BandLock is returned unchanged.
            int band = -1;

            if (-1 == this.BandLock)
            {
                if (0 > bandBreakIndex)
                {
                    band = -1;
                }
                else if (ExternalMixingEnabled && m_ExtMixBandInfo != null)
                {
                    try
                    {
                        InternalTable intTable;
                        // Multiplier modes read the X-mode external factor table, the others the
                        // normal external table.
                        if (UseMultiplier())
                            intTable = m_ExtMixBandInfo.XModeIntTableInfo[bandBreakIndex];
                        else
                            intTable = m_ExtMixBandInfo.IntTableInfo[bandBreakIndex];
                        band = intTable.RFBand;
                    }
                    catch
                    {
                        band = -1;
                    }
                }
                else
                {

                    for (int i = 0; i <= HighestFreqBand; i++)
                    {
                        if (bandBreakIndex <= this.LastIndexForRFBand(i))
                        {
                            band = i;
                            break;
                        }
                    }
                }
            }
            else
            {
                band = this.BandLock;
            }

            return band;
        }

        /// <summary>
        /// </summary>
        public override int MapLoSubBandToHarmonicBand(int bandBreakIndex)
        {
            // Same scan as the unlocked internal case above, but it ignores BandLock and external
            // mixing.
            int band = -1;

            for (int i = 0; i <= HighestFreqBand; i++)
            {
                if (bandBreakIndex <= this.LastIndexForRFBand(i))
                {
                    band = i;
                    break;
                }
            }

            return band;
        }

        /// <summary>
        /// </summary>
        public override int GetFirstLOMultiplierSetting(int bandBreakIndex)
        {
            // Rebinds stale tables first; a stored multiplier below 1 (0 or negative) is reported
            // as 1.
            int multiplier = 1;

            if (m_BandTableStale)
                this.BindDataTables();

            InternalTable intern = m_InternalBandFactors[bandBreakIndex];

            if (1 <= intern.FirstLOMultiplier)
                multiplier = intern.FirstLOMultiplier;

            return multiplier;
        }

        public override int GetVDubbyaMultiplierSetting(int bandBreakIndex)
        {
            // Same rule as GetFirstLOMultiplierSetting, applied to the VDubbya multiplier.
            int multiplier = 1;
            if (m_BandTableStale)
                this.BindDataTables();

            InternalTable intern = m_InternalBandFactors[bandBreakIndex];

            if (1 <= intern.VDubbyaMultiplier)
                multiplier = intern.VDubbyaMultiplier;

            return multiplier;
        }

        /// <summary>
        /// throws exception since this call is mode specific and cant be executed on the
        /// base object
        /// </summary>
        public override void SetupSweep(double startFreq, double stopFreq, double sweepTime, int nBuckets)
        {
            // Derived synthesizers supply the mode-specific sweep setup; this level always throws.
            throw new Exception("DDSSynthesizer::SetupSweep() Cannot execute on this object");
        }

        /// <summary>
        /// throws exception since Tune() is mode specific and cant be executed on the
        /// base object
        /// </summary>
        public override void Tune(double freq)
        {
            throw new Exception("DDSSynthesizer::Tune() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        public static double GetPreSweepTime(LOMode loMode)
        {
            double preSweepTime = 0.0;
            switch (loMode)
            {
                case LOMode.Ultra:
                case LOMode.UltraA:
                case LOMode.Fast:
                    preSweepTime = sm_PreSweepTime_WBPLL_WLBW;
                    break;
                case LOMode.I:
                case LOMode.X:
                    preSweepTime = sm_PreSweepTime_XOnly;
                    break;
                case LOMode.Res:
                    preSweepTime = sm_PreSweepTime_WBPLL_NLBW;
                    break;
            }
            return preSweepTime;
        }

        /// <summary>
        /// </summary>
        public virtual void SetRefFrequency(double refFreq)
        {
            throw new Exception("DDSSynthesizer::SetRefFrequency() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        public virtual double[] AlignYTOPretuneDAC()
        {
            throw new Exception("DDSSynthesizer::AlignYTOPretuneDAC() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        public virtual void InitGriffin()
        {
            throw new Exception("DDSSynthesizer::InitGriffin() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        public virtual void RecoverGriffin()
        {
            throw new Exception("DDSSynthesizer:::LimitedInitGriffin() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        public virtual int ReadGriffinStatusReg()
        {
            throw new Exception("DDSSynthesizer::ReadGriffinStatusReg() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        /// <returns>results of the test</returns>
        public virtual int[] InitGriffinFastPort()
        {
            throw new Exception("DDSSynthesizer::InitGriffinFastPort() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        public virtual void SetGriffinDither(int onOff)
        {
            throw new Exception("DDSSynthesizer::SetGriffinDither() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        /// <param name="onOff">1 for on, 0 for off</param>
        public virtual void SetGriffinDEMPermute(int onOff)
        {
            throw new Exception("DDSSynthesizer::SetGriffinDEMPermute() Cannot execute on this object");
        }

        /// <summary>
        /// throws exception since Tune() is mode specific and cant be executed on the
        /// base object
        /// </summary>
        public override void Tune(double freq, LOMode loMode)
        {
            throw new Exception("DDSSynthesizer::Tune() Cannot execute on this object");
        }

        /// throws exception since Sweep() is mode specific and cant be executed on the
        /// base object
        public virtual void Sweep(double startFreq,
                                  double stopFreq,
                                  double sweepTime,
                                  LOMode loMode)
        {
            throw new Exception("DDSSynthesizer::Sweep() Cannot execute on this object");
        }

        /// <summary>
        /// </summary>
        public virtual void SetGriffinLODither(DDSSynthLODataAcqSegment loSeg)
        {
        }

        #region Lockout methods

        /// <summary>
        /// </summary>
        /// XO FIX - correctly handles UC ranges spanning multiple bands
        public static bool LockoutXO(double start, double stop)
        {
            // Walks the lockout array as (lower, upper) pairs and reports true at the first pair
            // the sweep touches. Boundaries are exclusive: for a pair (100, 200), start 150 is
            // inside, start 50 with stop 250 encloses it, and start 50 with stop 100 touches
            // nothing. The last test covers a descending sweep that starts above the pair and
            // stops below it. Init must have loaded the array.
            bool xoFreq = false;
            for (int idx = 0; idx < sm_XOLockoutRanges.Length; idx += 2)
            {
                double uchalf = sm_XOLockoutRanges[idx]; // lower bound for this upper clock
                double uc = sm_XOLockoutRanges[idx + 1]; // upper bound for this upper clock

                if ((start > uchalf && start < uc) ||	// within
                    (stop > uchalf && stop < uc) ||	    // within
                    (start < uchalf && stop > uc) ||    // encapsulated
                    (start > uc && stop < uchalf))	    // encapsulated
                {
                    xoFreq = true;	// found a corner case
                    break;	// no need to check any other sets
                }
            }
            return xoFreq;
        }

        /// <summary>
        /// </summary>
        /// WBM FIX - correctly handles LLO ranges spanning multiple bands
        public static bool LockoutWBM(double start, double stop)
        {
            // Same pair test against the WBM lockout ranges.
            bool wbmFreq = false;
            for (int idx = 0; idx < sm_WBMLockoutRanges.Length; idx += 2)
            {
                double uchalf = sm_WBMLockoutRanges[idx]; // lower bound for this LLO
                double uc = sm_WBMLockoutRanges[idx + 1]; // upper bound for this LLO

                if ((start > uchalf && start < uc) ||	// within
                    (stop > uchalf && stop < uc) ||	    // within
                    (start < uchalf && stop > uc) ||    // encapsulated
                    (start > uc && stop < uchalf))	    // encapsulated
                {
                    wbmFreq = true;	// found a corner case
                    break;	// no need to check any other sets
                }
            }
            return wbmFreq;
        }

        /// <summary>
        /// Xonly is now the only mode using X (not XO)
        /// </summary>
        public static double XBandLOStartFreq(int index)
        {
            // Returns the start of a LOX break entry, or 0 when the index is absent, so 0 means no
            // entry rather than a frequency.
            if (sm_LOXBandBreaksDict.ContainsKey(index))
            {
                BandBreakInfo bbInfo = sm_LOXBandBreaksDict[index];
                return bbInfo.Start;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Xonly is now the only mode using X (not XO)
        /// </summary>
        public static double XBandLOStopFreq(int index)
        {
            if (sm_LOXBandBreaksDict.ContainsKey(index))
            {
                BandBreakInfo bbInfo = sm_LOXBandBreaksDict[index];
                return bbInfo.Stop;
            }
            else
            {
                return 0;
            }
        }

        #endregion Lockout methods

        /// <summary>
        /// </summary>
        public static double MaxStepSize(LOMode loMode)
        {
            // Fast, Res and UltraA map to the three gate kinds; every other mode returns 0. The
            // arrays exist only after Bind.
            double stepSize = 0.0;

            switch (loMode)
            {
                case LOMode.Fast:
                    stepSize = sm_GateMaxStepSize[(int)WBPLLGateControlIndices.WBGateH];
                    break;
                case LOMode.Res:
                    stepSize = sm_GateMaxStepSize[(int)WBPLLGateControlIndices.WBGateN];
                    break;
                case LOMode.UltraA:
                    stepSize = sm_GateMaxStepSize[(int)WBPLLGateControlIndices.WBGateUltra];
                    break;
            }
            return stepSize;
        }

        /// <summary>
        /// Same mapping as MaxStepSize, reading the step delays.
        /// </summary>
        protected static double StepDelay(LOMode loMode)
        {
            double delay = 0.0;

            switch (loMode)
            {
                case LOMode.Fast:
                    delay = sm_GateStepDelay[(int)WBPLLGateControlIndices.WBGateH];
                    break;
                case LOMode.Res:
                    delay = sm_GateStepDelay[(int)WBPLLGateControlIndices.WBGateN];
                    break;
                case LOMode.UltraA:
                    delay = sm_GateStepDelay[(int)WBPLLGateControlIndices.WBGateUltra];
                    break;
            }
            return delay;
        }

        /// <summary>
        /// </summary>
        public static bool DDSSpurToAvoid(double effectiveBW, DDSStandardSpurDataCalRow spurData)
        {
            bool spurToAvoid = false;
            // Locks the DDS list so BuildDDSSpurList cannot clear it mid-scan; the list exists
            // only after Init. Each stored range is widened by effectiveBW on both sides and
            // tested for overlap with the candidate range, whose limits are first put in ascending
            // order. Example: stored 100-110 MHz with effectiveBW 5 MHz becomes 95-115 MHz; a
            // candidate at 114-120 MHz overlaps and returns true, one at 116-120 MHz does not.
            lock (sm_DDSSpursToAvoid)
            {
                DDSStandardSpurDataCalRow spurToAvoidData = null;
                double avoidLoLimit = 0.0;
                double avoidHiLimit = 0.0;
                double spurLoLimit = 0.0;
                double spurHiLimit = 0.0;
                for (int i = 0; i < sm_DDSSpursToAvoid.Count; i++)
                {
                    spurToAvoidData = sm_DDSSpursToAvoid[i];

                    avoidLoLimit = spurToAvoidData.SpurLoLimitDdsFreq - effectiveBW;
                    avoidHiLimit = spurToAvoidData.SpurHiLimitDdsFreq + effectiveBW;
                    spurLoLimit = Math.Min(spurData.SpurLoLimitDdsFreq, spurData.SpurHiLimitDdsFreq);
                    spurHiLimit = Math.Max(spurData.SpurHiLimitDdsFreq, spurData.SpurLoLimitDdsFreq);
                    if (avoidLoLimit > spurHiLimit || avoidHiLimit < spurLoLimit)
                    {
                        // the spur is not in the avoid range for tuning the SA
                        continue;
                    }
                    else
                    {
                        spurToAvoid = true;
                        break;
                    }
                }
                return spurToAvoid;
            }
        }

        /// <summary>
        /// </summary>
        public static bool PLLSpurToAvoid(double effectiveBW, DDSStandardSpurDataCalRow spurData)
        {
            bool spurToAvoid = false;
            // Locks the DDS list object, the same lock BuildDDSSpurList holds while rebuilding
            // both lists, so the PLL list is protected as well. Only stored spurs sharing the
            // candidate's DDS harmonic or clock harmonic are tested, with the same widened-overlap
            // rule as DDSSpurToAvoid.
            lock (sm_DDSSpursToAvoid)
            {
                DDSStandardSpurDataCalRow spurToAvoidData = null;
                double avoidLoLimit = 0.0;
                double avoidHiLimit = 0.0;
                double spurLoLimit = 0.0;
                double spurHiLimit = 0.0;
                for (int i = 0; i < sm_PLLSpursToAvoid.Count; i++)
                {
                    spurToAvoidData = sm_PLLSpursToAvoid[i];

                    // we want to catch both ones that are 1 apart since they will appear in the window
                    // or to avoid the spacing of the DDS to clock harmonics or multiples thereof
                    if (spurToAvoidData.SpurDdsHarm == spurData.SpurDdsHarm ||
                        spurToAvoidData.SpurClkHarm == spurData.SpurClkHarm)
                    {
                        avoidLoLimit = spurToAvoidData.SpurLoLimitDdsFreq - effectiveBW;
                        avoidHiLimit = spurToAvoidData.SpurHiLimitDdsFreq + effectiveBW;
                        spurLoLimit = Math.Min(spurData.SpurLoLimitDdsFreq, spurData.SpurHiLimitDdsFreq);
                        spurHiLimit = Math.Max(spurData.SpurHiLimitDdsFreq, spurData.SpurLoLimitDdsFreq);
                        if (avoidLoLimit > spurHiLimit || avoidHiLimit < spurLoLimit)
                        {
                            // the spur is not in the avoid range for tuning the SA
                            continue;
                        }
                        else
                        {
                            spurToAvoid = true;
                            break;
                        }
                    }
                }
                return spurToAvoid;
            }
        }

        /// <summary>
        /// </summary>
        public static void SaveSegmentSpurData(DDSStandardSpurDataCalRow spurData, double effectiveBW, double spurOffset)
        {
            // Static, so the last caller from any instance defines the saved spur context.
            sm_SavedSpurData = spurData;
            sm_SavedSpurBW = effectiveBW;
            sm_SavedSpurOffset = spurOffset;
        }

        /// <summary>
        /// </summary>
        public static void ClearSpurData()
        {
            // The offset is reset to double.MaxValue and the bandwidth to 0.
            sm_SavedSpurData = null;
            sm_SavedSpurBW = 0.0;
            sm_SavedSpurOffset = double.MaxValue;
        }

        /// <summary>
        /// </summary>
        public static void SaveRN(int r, int n)
        {
            sm_SavedR = r;
            sm_SavedN = n;
        }

        /// <summary>
        /// </summary>
        public static int XModeClkHarmSpurLimit()
        {
            return DDSSynthesizer.sm_XModeClkHarmSpurLimit;
        }

        /// <summary>
        /// </summary>
        public static double ZeroSpanEffectiveSpurSpan()
        {
            return DDSSynthesizer.sm_ZeroSpanSpurSpan;
        }

        #region Max Sweep Rate calculation methods

        /// <summary>
        /// </summary>
        public static double MaximumDDSSweepRate(GateMethod gateMethod, LOMode loMode, bool noiseFilterOn)
        {
            // Precedence: the noise-filter rate first, then the chirp-gate rate, which is the
            // WBPLLW gated value for every mode, then a per-mode rate; modes not listed give 0.
            double rate = 0.0;
            if (noiseFilterOn) rate = sm_MaxNoiseFilterSweepRate;
            else if (GateMethod.ChirpGate == gateMethod) rate = sm_MaxGatedLOSweepRate_WBPLLW;
            else
            {
                switch (loMode)
                {
                    case LOMode.Ultra:
                    case LOMode.Fast: rate = sm_MaxSweepRate_WBPLLW; break;
                    case LOMode.Res: rate = sm_MaxSweepRate_WBPLLN; break;
                    case LOMode.I:
                    case LOMode.X: rate = sm_MaxSweepRate_XOnly; break;
                    case LOMode.UltraA: rate = sm_MaxSweepRate_LNW; break;
                }
            }
            return rate;
        }

        /// <summary>
        /// </summary>
        public static int MaxClkHarmonic()
        {
            return sm_MaxClkHarmonic;
        }

        /// <summary>
        /// </summary>
        public static int DebugLoMode()
        {
            return sm_DebugLOMode;
        }

        #endregion Max Sweep Rate calculation methods

        /// <summary>
        /// While true, AdjustBandBreak uses the alternative 6-to-7 break, IsLastBand drops the
        /// UWBand6 rule, BandLockAdjustStartHz trims nothing for locks above band 1, and
        /// CalculateCapability rebinds on every call.
        /// </summary>
        public bool HyraxBand
        {
            get
            {
                return this.m_HyraxBand;
            }
            set
            {
                this.m_HyraxBand = value;
            }
        }

        #endregion Public methods

        #region Protected methods

        /// <summary>
        /// overrides FreqSynth.BindDataTables() the band breaks and factors tables are
        /// different for every synth
        /// </summary>
        protected override void BindDataTables()
        {
            // Sets m_bandBreakDict and m_InternalBandFactors. LO-frequency mode uses the LOX or
            // LOYTO pair; external mixing uses the cached external tables; otherwise factors are
            // chosen by mixer state and IF, then breaks by IF and mixer state. Every path ends
            // with FilterBandTable and clears the stale flag.
            bool useXMultiplier = UseMultiplier();

            SigAcq.SoftwarePreselectionConfig.PreselectorMixerState mixerPath = SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal;

            // Without software preselection the Normal path applies.
            if (SoftwarePreselection != null)
                mixerPath = SoftwarePreselection.ImageShift;

            // grab the appropriate tables
            if (this.SpecifyLOFreqs)
            {
                if (useXMultiplier)
                {
                    m_bandBreakDict = sm_LOXBandBreaksDict;
                    m_InternalBandFactors = sm_LOXBandFactorsDict;
                }
                else
                {
                    m_bandBreakDict = sm_LOYTOBandBreaksDict;
                    m_InternalBandFactors = sm_LOYTOBandFactorsDict;
                }
            }
            else if (ExternalMixingEnabled)
            {
                // grab the appropriate ext mixer band info for the current mixer setup
                Synthesizer.ExtMixBandInfo bandInfo = RetrieveMixerBandTable(this.ExternalMixerSetup, this.CurrentIFreq, this.ReverseMixingMode);
                // When no external table is returned, the previous tables stay in place but are
                // still filtered and marked fresh below.
                if (bandInfo != null)
                {
                    // set member tables to ext mixing tables
                    m_ExtMixBandInfo = bandInfo;

                    // set the band breaks and internal factors to the appropriate member tables
                    if (useXMultiplier)
                    {
                        m_bandBreakDict = m_ExtMixBandInfo.XModeFreqBandInfo;
                        m_InternalBandFactors = m_ExtMixBandInfo.XModeIntTableInfo;
                    }
                    else
                    {
                        m_bandBreakDict = m_ExtMixBandInfo.FreqBandInfo;
                        m_InternalBandFactors = m_ExtMixBandInfo.IntTableInfo;
                    }

                    // External mixing offers no alternate mixer-state bands.
                    m_BandMapper.Clear();
                }
            }
            else
            {
                // the band break dictionaries are set according to the ifs used
                if (useXMultiplier)
                {
                    // X-mode factor precedence in the Normal state: wideband IF out or LogPWR,
                    // then the ultra-wide IF (one-GHz-wide variant for the low-side-band IF type),
                    // then the 330 and 840 MHz IFs, then the general table.
                    switch(mixerPath)
                    {
                        case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                        {
                            if (this.WidebandIFOut || m_currentIFType == IFTypes.LogPWR)
                                m_InternalBandFactors = sm_XBand_WBIFOUT_FactorsDict;
                            else if (UltraWideBandIFreq == this.m_CurrentIFreq)
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                    m_InternalBandFactors = sm_XBand_OneGHzWideFactorsDict;
                                else
                                    m_InternalBandFactors = sm_XBand_UltraWideFactorsDict;
                            }
                            // DDS output to two mixing mux for dual output Scarlett
                            else if (ThreeThirtyMHzIfFreq == this.m_CurrentIFreq)
                                m_InternalBandFactors = sm_XBand_Scarlett330MHz_FactorsDict;
                            // DDS output to two mixing mux for dual output Scarlett
                            else if (EightFortyMHzIfFreq == this.m_CurrentIFreq)
                                m_InternalBandFactors = sm_XBand_Scarlett840MHz_FactorsDict;
                            else m_InternalBandFactors = sm_XBandFactorsDict;
                        }
                        break;
                        // MixAlternate adds a dual ultra-wide IF table and has no 330 or 840 MHz
                        // variants.
                        case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                        {
                            if (this.WidebandIFOut || m_currentIFType == IFTypes.LogPWR)
                                m_InternalBandFactors = sm_XBand_A_WBIFOUT_FactorsDict;
                            else if (DualUltraWideBandIFreq == this.m_CurrentIFreq)
                                m_InternalBandFactors = sm_XBand_A_DualUWBIFFactorsDict;
                            else if (UltraWideBandIFreq == this.m_CurrentIFreq)
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                    m_InternalBandFactors = sm_XBand_A_OneGHzWideFactorsDict;
                                else
                                    m_InternalBandFactors = sm_XBand_A_UWBIFFactorsDict;
                            }
                            else m_InternalBandFactors = sm_XBand_A_FactorsDict;
                        }
                        break;
                        // The C and D states each use one X-mode table whatever the IF.
                        case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5:
                        {
                            m_InternalBandFactors = sm_XBand_C_FactorsDict;
                        }
                        break;
                        case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5:
                        {
                            m_InternalBandFactors = sm_XBand_D_FactorsDict;
                        }
                        break;
                        // Any other mixer state has no table, so binding fails with an exception.
                        default: throw new Exception("No internal table for software preselector mixer state");
                    }
                }
                else
                {
                    // YTO factor choice. MixAlternate has no WBIFOUT entry; C and D use their own
                    // tables except at the ultra-wide IF, where they fall back to the Normal
                    // ultra-wide or one-GHz-wide tables.
                    switch(mixerPath)
                    {
                        case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                        {
                            if (this.WidebandIFOut || m_currentIFType == IFTypes.LogPWR)
                                m_InternalBandFactors = sm_YTOBand_WBIFOUT_FactorsDict;
                            else if (UltraWideBandIFreq == this.m_CurrentIFreq)
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                    m_InternalBandFactors = sm_YTO_OneGHzWideFactorsDict;
                                else
                                    m_InternalBandFactors = sm_YTO_UltraWideFactorsDict;
                            }
                            // DDS output to two mixing mux for dual output Scarlett
                            else if (ThreeThirtyMHzIfFreq == this.m_CurrentIFreq)
                                m_InternalBandFactors = sm_LOYTOScarlett330MHzBandFactorsDict;
                            // DDS output to two mixing mux for dual output Scarlett
                            else if (EightFortyMHzIfFreq == this.m_CurrentIFreq)
                                m_InternalBandFactors = sm_LOYTOScarlett840MHzBandFactorsDict;
                            else m_InternalBandFactors = sm_YTOBandFactorsDict;
                        }
                        break;
                        case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                        {
                            if (UltraWideBandIFreq == this.m_CurrentIFreq)
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                    m_InternalBandFactors = sm_YTO__A_OneGHzWideFactorsDict;
                                else
                                    m_InternalBandFactors = sm_YTO_A_UltraWideFactorsDict;
                            }
                            else m_InternalBandFactors = sm_YTOBand_A_FactorsDict;
                        }
                        break;
                        case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5:
                        {
                            if (UltraWideBandIFreq == this.m_CurrentIFreq)
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                    m_InternalBandFactors = sm_YTO_OneGHzWideFactorsDict;
                                else
                                    m_InternalBandFactors = sm_YTO_UltraWideFactorsDict;
                            }
                            else m_InternalBandFactors = sm_YTOBand_C_FactorsDict;
                        }
                        break;
                        case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5:
                        {
                            if (UltraWideBandIFreq == this.m_CurrentIFreq)
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                    m_InternalBandFactors = sm_YTO_OneGHzWideFactorsDict;
                                else
                                    m_InternalBandFactors = sm_YTO_UltraWideFactorsDict;
                            }
                            else m_InternalBandFactors = sm_YTOBand_D_FactorsDict;
                        }
                        break;

                        default: throw new Exception("No internal table for software preselector mixer state");
                    }
                }

                // Break tables follow a separate chain on the IF, first match wins; an IF matching
                // none leaves m_bandBreakDict as the previous bind set it.
                if (this.WidebandIFOut || m_currentIFType == IFTypes.LogPWR)
                {
                    if (useXMultiplier)
                        m_bandBreakDict = sm_WBIFOUTX_BandBreaksDict;
                    else
                        m_bandBreakDict = sm_WBIFOUT_BandBreaksDict;
                }
                // DDS output to two mixing mux for dual output Scarlett
                else if (ThreeThirtyMHzIfFreq == this.m_CurrentIFreq)
                {
                    // For 330 and 840 MHz only the Normal pair is registered with the mapper,
                    // whatever the mixer state, and the break table does not depend on the mixer
                    // state.
                    if (useXMultiplier)
                    {
                        m_bandBreakDict = sm_330MHzIFX_BandBreaksDict;
                        m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_330MHzIFX_BandBreaksDict, sm_XBand_Scarlett330MHz_FactorsDict);
                    }
                    else
                    {
                        m_bandBreakDict = sm_LOYTOScarlett330MHzBandBreaksDict;
                        m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_LOYTOScarlett330MHzBandBreaksDict, sm_LOYTOScarlett330MHzBandFactorsDict);
                    }
                }
                // DDS output to two mixing mux for dual output Scarlett
                else if (EightFortyMHzIfFreq == this.m_CurrentIFreq)
                {
                    if (useXMultiplier)
                    {
                        m_bandBreakDict = sm_840MHzIFX_BandBreaksDict;
                        m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_840MHzIFX_BandBreaksDict, sm_XBand_Scarlett840MHz_FactorsDict);
                    }
                    else
                    {
                        m_bandBreakDict = sm_LOYTOScarlett840MHzBandBreaksDict;
                        m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_LOYTOScarlett840MHzBandBreaksDict, sm_LOYTOScarlett840MHzBandFactorsDict);
                    }
                }
                else if (NarrowBandIFreq == this.m_CurrentIFreq)
                {
                    if (useXMultiplier)
                    {
                        // The narrow IF supports all four mixer states. Only the Normal state
                        // registers the alternate pairs with the mapper; the other states just
                        // take their own break table.
                        switch(mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                m_bandBreakDict = sm_NBIFXBandBreaksDict;
                                // Only using the factors for now to add the band statments
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_NBIFXBandBreaksDict, sm_XBandFactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_NBIFX_A_BandBreaksDict, sm_XBand_A_FactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, sm_NBIFX_C_BandBreaksDict, sm_XBand_C_FactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, sm_NBIFX_D_BandBreaksDict, sm_XBand_D_FactorsDict);
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                m_bandBreakDict = sm_NBIFX_A_BandBreaksDict;
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5:
                            {
                                m_bandBreakDict = sm_NBIFX_C_BandBreaksDict;
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5:
                            {
                                m_bandBreakDict = sm_NBIFX_D_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                    else
                    {
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                m_bandBreakDict = sm_NBIFYTOBandBreaksDict;
                                // Only using the factors for now to add the band statments
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_NBIFYTOBandBreaksDict, sm_YTOBandFactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_NBIFYTO_A_BandBreaksDict, sm_YTOBand_A_FactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, sm_NBIFYTO_C_BandBreaksDict, sm_YTOBand_C_FactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, sm_NBIFYTO_D_BandBreaksDict, sm_YTOBand_D_FactorsDict);
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                m_bandBreakDict = sm_NBIFYTO_A_BandBreaksDict;
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5:
                            {
                                m_bandBreakDict = sm_NBIFYTO_C_BandBreaksDict;
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5:
                            {
                                m_bandBreakDict = sm_NBIFYTO_D_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                }
                else if (FortyMHzIFBWIFFreq == this.m_CurrentIFreq)
                {
                    if (useXMultiplier)
                    {
                        // At the 40 MHz IFBW frequency only Normal and MixAlternate have break
                        // tables; C and D throw here.
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                m_bandBreakDict = sm_MBIFXBandBreaksDict;
                                // Only using the factors for now to add the band statments
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_MBIFXBandBreaksDict, sm_XBandFactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_MBIFX_A_BandBreaksDict, sm_XBand_A_FactorsDict);
                                // We only add them just to check for Mix322_5 to see if it's supported
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null); 
                                // GetAlternateBands returns an empty dictionary for each of these
                                // null registrations.
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                m_bandBreakDict = sm_MBIFX_A_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                    else
                    {
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                m_bandBreakDict = sm_MBIFYTOBandBreaksDict;
                                // Only using the factors for now to add the band statments
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_MBIFYTOBandBreaksDict, sm_YTOBandFactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_MBIFYTO_A_BandBreaksDict, sm_YTOBand_A_FactorsDict);
                                // We only add them just to check for Mix322_5 to see if it's supported
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null); 
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                m_bandBreakDict = sm_MBIFYTO_A_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                }
                else if (WideBandIFreq == this.m_CurrentIFreq)
                {
                    if (useXMultiplier)
                    {
                        // The wide IF follows the same pattern as the 40 MHz IF.
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                m_bandBreakDict = sm_WBIFXBandBreaksDict;
                                // Only using the factors for now to add the band statments
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_WBIFXBandBreaksDict, sm_XBandFactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_WBIFX_A_BandBreaksDict, sm_XBand_A_FactorsDict);
                                // We only add them just to check for Mix322_5 to see if it's supported
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null); 
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                m_bandBreakDict = sm_WBIFX_A_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                    else
                    {
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                m_bandBreakDict = sm_WBIFYTOBandBreaksDict;
                                // Only using the factors for now to add the band statments
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_WBIFYTOBandBreaksDict, sm_YTOBandFactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_WBIFYTO_A_BandBreaksDict, sm_YTOBand_A_FactorsDict);
                                // We only add them just to check for Mix322_5 to see if it's supported
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                m_bandBreakDict = sm_WBIFYTO_A_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                }
                else if (UltraWideBandIFreq == this.m_CurrentIFreq)
                {
                    if (useXMultiplier)
                    {
                        // At the ultra-wide IF the one-GHz-wide low-side-band type takes its own
                        // break and factor tables.
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                {
                                    m_bandBreakDict = sm_OneGHzWideX_BandBreaksDict;
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_OneGHzWideX_BandBreaksDict, sm_XBand_OneGHzWideFactorsDict);
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_OneGHzWideX_A_BandBreaksDict, sm_XBand_A_OneGHzWideFactorsDict);
                                    // We only add them just to check for Mix322_5 to see if it's supported
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null);
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                                }
                                else
                                {
                                    m_bandBreakDict = sm_UWBIFXBandBreaksDict;
                                    // Only using the factors for now to add the band statments
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_UWBIFXBandBreaksDict, sm_XBand_UltraWideFactorsDict);
                                    // For the standard ultra-wide IF the MixAlternate registration
                                    // pairs the alternate break table with the Normal X-mode
                                    // ultra-wide factors.
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_UWBIFX_A_BandBreaksDict, sm_XBand_UltraWideFactorsDict);
                                    // We only add them just to check for Mix322_5 to see if it's supported
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null);
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                                }
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                    m_bandBreakDict = sm_OneGHzWideX_A_BandBreaksDict;
                                else
                                    m_bandBreakDict = sm_UWBIFX_A_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                    else
                    {
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                {
                                    m_bandBreakDict = sm_OneGHzWideYTOBandBreaksDict;
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_OneGHzWideYTOBandBreaksDict, sm_YTO_OneGHzWideFactorsDict);
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_OneGHzWide_A_YTOBandBreaksDict, sm_YTO__A_OneGHzWideFactorsDict);
                                    // We only add them just to check for Mix322_5 to see if it's supported
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null);
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                                }
                                else
                                {
                                    m_bandBreakDict = sm_UWBIFYTOBandBreaksDict;
                                    // Only using the factors for now to add the band statments
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_UWBIFYTOBandBreaksDict, sm_YTO_UltraWideFactorsDict);
                                    m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_UWBIFYTO_A_BandBreaksDict, sm_YTO_A_UltraWideFactorsDict);

                                }
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                if (CurrentIFType == IFTypes.OneGHzWideIFLowSideBand)
                                    m_bandBreakDict = sm_OneGHzWide_A_YTOBandBreaksDict;
                                else
                                    m_bandBreakDict = sm_UWBIFYTO_A_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                }
                else if (DualUltraWideBandIFreq == this.m_CurrentIFreq)
                {
                    if (useXMultiplier)
                    {
                        // The dual ultra-wide IF pairs its break tables with the general X-mode
                        // and YTO factor tables.
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                m_bandBreakDict = sm_DualUWBIFXBandBreaksDict;
                                // Only using the factors for now to add the band statments
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_DualUWBIFXBandBreaksDict, sm_XBandFactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_DualUWBIFX_A_BandBreaksDict, sm_XBand_A_FactorsDict);
                                // We only add them just to check for Mix322_5 to see if it's supported
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                m_bandBreakDict = sm_DualUWBIFX_A_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                    else
                    {
                        switch (mixerPath)
                        {
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal:
                            {
                                m_bandBreakDict = sm_DualUWBIFYTOBandBreaksDict;
                                // Only using the factors for now to add the band statments
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Normal, sm_DualUWBIFYTOBandBreaksDict, sm_YTOBandFactorsDict);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate, sm_DualUWBIFYTO_A_BandBreaksDict, sm_YTOBand_A_FactorsDict);
                                // We only add them just to check for Mix322_5 to see if it's supported
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5, null, null);
                                m_BandMapper.AddBand(HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5, null, null);
                            }
                            break;
                            case SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate:
                            {
                                m_bandBreakDict = sm_DualUWBIFYTO_A_BandBreaksDict;
                            }
                            break;
                            default: throw new Exception("No band break table for software preselector mixer state");
                        }
                    }
                }

            }

            // Filtering runs on whatever is now selected, including tables left from an earlier
            // bind when no branch changed them.
            this.FilterBandTable();

            m_BandTableStale = false;
        }

        /// <summary>
        /// </summary>
        protected override void AdjustBandBreak(ref BandBreakInfo bbInfo)
        {
            // Keeps the band 6-to-7 stop consistent with HyraxBand in both directions, so toggling
            // the flag and rebinding restores the other value.
            if (HyraxBand)
            {
                if (bbInfo.Stop == Band6to7Break)
                {
                    bbInfo.Stop = HyraxBand6to7Break;
                }
            }
            else
            {
                if (bbInfo.Stop == HyraxBand6to7Break)
                {
                    bbInfo.Stop = Band6to7Break;
                }
            }
        }

        /// <summary>
        /// </summary>
        protected override bool IsLastBand(int index, int key, List<int> bandKeys, ref int nextKey)
        {
            // Decides whether key is the last entry of its band and returns through nextKey the
            // key the caller moves to next.
            bool isLastBand = false;
            //At a US measured boundary between bands,
            //the effect of the change in series resistance 
            //from the RF switch shifts the measured results. The use of gamma avoidance
            //does not compesate for this effect as there is a amplitude shift with no noticable
            //phase shift (important in mixer rejection). At US so we adjust where the bands
            //break over so that all the US measured mixers will in band

            MixFreqBandRouteSelectEnum routeSelect = GetMixFreqBandRoute(this.MapLOBandToHarmonicBand(key));


            // Candidates are the final key, or, without HyraxBand, a key on the UWBand6 route. A
            // candidate that is not the final key counts only if the next key leaves UWBand6, and
            // then nextKey stays at key.
            if (index == bandKeys.Count - 1
                || (!this.HyraxBand && routeSelect == MixFreqBandRouteSelectEnum.UWBand6))
            {
                if (index < bandKeys.Count - 1)
                {
                    // this cell could be an adjustment break.  if the next cell is the same band, then we dont want to
                    // consider this an adjustment break because it is not the band boundary
                    routeSelect = GetMixFreqBandRoute(this.MapLOBandToHarmonicBand(key + 1));
                    // The route of the following key decides whether this UWBand6 candidate is a
                    // real band end.
                    if (routeSelect != MixFreqBandRouteSelectEnum.UWBand6)
                    {
                        isLastBand = true;	// truncated break
                        nextKey = key;
                    }
                }
                else
                {
                    // last cell in the collection
                    isLastBand = true;
                    nextKey = key;
                }
            }
            // A key that is not a band end advances to the next key in bandKeys order.
            if (!isLastBand)
                nextKey = bandKeys[index + 1];
            return isLastBand;
        }

        /// <summary>
        /// </summary>
        protected override int FirstIndexForRFBand(int rfBand)
        {
            // Both index lookups rebind stale tables first.
            if (m_BandTableStale)
                this.BindDataTables();

            return m_InternalBandFactors.FirstIndexForRFBand(rfBand);
        }

        /// <summary>
        /// </summary>
        protected override int LastIndexForRFBand(int rfBand)
        {
            if (m_BandTableStale)
                this.BindDataTables();

            return m_InternalBandFactors.LastIndexForRFBand(rfBand);
        }

        /// <summary>
        /// overrides FreqSynth.BandBreaksHt() for DDS and PLAYB synths
        /// </summary>
        protected override Dictionary<Int32, BandBreakInfo> BandBreaksHt(double IFFreq)
        {
            // Looks up breaks from the IFFreq argument, not the current IF. Only the WBIFOUT, NB,
            // MB, WB, UWB and dual UWB tables are reachable; other IFs, and external mixing before
            // any external table is bound, return null. The mixer state is not considered.
            Dictionary<Int32, BandBreakInfo> bandBreaks = null;
            bool useXMultiplier = UseMultiplier();

            if (this.ExternalMixingEnabled)
            {
                if (m_ExtMixBandInfo != null)
                {
                    if (useXMultiplier)
                        bandBreaks = m_ExtMixBandInfo.XModeFreqBandInfo;
                    else
                        bandBreaks = m_ExtMixBandInfo.FreqBandInfo;
                }
            }
            else
            {
                if (this.WidebandIFOut || m_currentIFType == IFTypes.LogPWR)
                {
                    if (useXMultiplier) bandBreaks = sm_WBIFOUTX_BandBreaksDict;
                    else bandBreaks = sm_WBIFOUT_BandBreaksDict;
                }
                else if (IFFreq == NarrowBandIFreq)
                {
                    if (useXMultiplier) bandBreaks = sm_NBIFXBandBreaksDict;
                    else bandBreaks = sm_NBIFYTOBandBreaksDict;
                }
                else if (IFFreq == FortyMHzIFBWIFFreq)
                {
                    if (useXMultiplier) bandBreaks = sm_MBIFXBandBreaksDict;
                    else bandBreaks = sm_MBIFYTOBandBreaksDict;
                }
                else if (IFFreq == WideBandIFreq)
                {
                    if (useXMultiplier) bandBreaks = sm_WBIFXBandBreaksDict;
                    else bandBreaks = sm_WBIFYTOBandBreaksDict;
                }
                else if (IFFreq == UltraWideBandIFreq)
                {
                    if (useXMultiplier) bandBreaks = sm_UWBIFXBandBreaksDict;
                    else bandBreaks = sm_UWBIFYTOBandBreaksDict;
                }
                else if (IFFreq == DualUltraWideBandIFreq)
                {
                    if (useXMultiplier) bandBreaks = sm_DualUWBIFXBandBreaksDict;
                    else bandBreaks = sm_DualUWBIFYTOBandBreaksDict;
                }
            }
            return bandBreaks;
        }

        /// <summary>
        /// </summary>
        protected override bool CheckBandBreaksAgainstOptions(int index, string tableName)
        {
            // Only the listed YTO and X break tables are limited; any other table name, including
            // the dual ultra-wide X file, keeps every index. Options are checked in the order
            // written and the first match sets the highest kept index: with option 526 a YTO table
            // keeps indices 0 to 5, and with no listed option it keeps 0 to 7 (X tables 0 to 19).
            bool processBand = true;
            PathModelOptions opts = PathModelOptions.Instance;

            if (string.Compare(tableName, "LO_DLoopNarrowIFBandBreaks") == 0
                || string.Compare(tableName, "LO_DLoop40MHzIFBWBandBreaks") == 0
                || string.Compare(tableName, "LO_DLoopWideIFBandBreaks") == 0
                || string.Compare(tableName, "LO_DLoopUltraWideIFBandBreaks") == 0
                || string.Compare(tableName, "LO_DLoopDualUltraWideIFBandBreaks") == 0)
            {
                if (opts.IsOption("5CX"))
                    processBand = (index <= 14);
                else if (opts.IsOption("HCX") || opts.IsOption("590"))
                    processBand = (index <= 13);
                else if (opts.IsOption("550"))
                    processBand = (index <= 7);
                else if (opts.IsOption("526"))
                    processBand = (index <= 5);
                else if (opts.IsOption("513") || opts.IsOption("514"))
                    processBand = (index <= 3);
                else if (opts.IsOption("508") || opts.IsOption("507") || opts.IsOption("506"))
                    processBand = (index <= 2);
                else if (opts.IsOption("503") || opts.IsOption("504"))
                    processBand = (index <= 1);
                else
                    processBand = (index <= 7);
            }
            else if (string.Compare(tableName, "DDSBandBreaksNBIFXBand") == 0
                     || string.Compare(tableName, "DDSBandBreaksMBIFXBand") == 0
                     || string.Compare(tableName, "DDSBandBreaksWBIFXBand") == 0
                     || string.Compare(tableName, "DDSBandBreaksUWBIFXBand") == 0)
            {
                if (opts.IsOption("5CX"))
                    processBand = (index <= 29);
                else if (opts.IsOption("HCX") || opts.IsOption("590"))
                    processBand = (index <= 28);
                else if (opts.IsOption("550"))
                    processBand = (index <= 20);
                else if (opts.IsOption("526"))
                    processBand = (index <= 15);
                else if (opts.IsOption("513") || opts.IsOption("514"))
                    processBand = (index <= 10);
                else if (opts.IsOption("508") || opts.IsOption("507") || opts.IsOption("506"))
                    processBand = (index <= 7);
                else if (opts.IsOption("503") || opts.IsOption("504"))
                    processBand = (index <= 3);
                else
                    processBand = (index <= 19);
            }
            return processBand;
        }

        /// <summary>
        /// </summary>
        protected override int SetPriority(int index, int priority)
        {
            // Applies only with a band lock and no external mixing. The last index of the band
            // just below the lock gets its priority raised by one when it equals the index; the
            // last index of the locked band, when a higher band exists, gets it lowered by one
            // when the priority is one below the index. Example: BandLock 2 with band 1 ending at
            // index 5 turns a call (5, 5) into 6.
            int localPriority = priority;
            if (-1 != BandLock && !ExternalMixingEnabled)
            {
                // PATCH: move the priority of the last index in the bandlock
                // band to zero (required for UCRT and other times when the bandlock is in place)
                if (0 < BandLock && index == LastIndexForRFBand(BandLock - 1))
                {
                    if (index == priority)
                        localPriority = priority + 1;
                }
                else if (HighestFreqBand > BandLock && index == LastIndexForRFBand(BandLock))
                {
                    if (index == (priority + 1))
                        localPriority = priority - 1;
                }
            }
            return localPriority;
        }

        /// <summary>
        /// </summary>
        protected override double BandLockAdjustStopHz(int index)
        {
            // With a lock below the highest band, the locked band's last index stops one step
            // clock (50 MHz) early.
            double adjust = 0.0;
            if (-1 != BandLock && !ExternalMixingEnabled)
            {
                if (HighestFreqBand > BandLock && index == LastIndexForRFBand(BandLock))
                {
                    adjust = DDSSynthesizer.SSM_CLK; // stop one step clock early
                }
            }
            return adjust;
        }

        /// <summary>
        /// </summary>
        protected override double BandLockAdjustStartHz(int index)
        {
            // Start trims: none for band 0; 100 MHz at the first index of band 1; none with
            // HyraxBand; otherwise 50 MHz at the first index of the locked band. Indices other
            // than the first get no trim.
            double adjust = 0.0;
            if (-1 != BandLock && !ExternalMixingEnabled)
            {
                if (0 == BandLock)
                    adjust = 0.0;

                else if (1 == BandLock && index == FirstIndexForRFBand(BandLock))
                    adjust = 100000000.0;

                else if (this.HyraxBand)
                    adjust = 0.0;

                else if (index == FirstIndexForRFBand(BandLock))
                    adjust = DDSSynthesizer.SSM_CLK;
            }
            return adjust;
        }

        protected override double ExtraReachForOption()
        {
            // Extra reach in Hz by option, checked in order: 700 MHz by default, 1.2 GHz for 526
            // or 550, 200 MHz for 513 or 514, 100 MHz for 508, 503 or 504; external mixing gets 0.
            double extraReach = 0.0;
            if (!ExternalMixingEnabled)
            {
                extraReach = 700000000.0;
                PathModelOptions opts = PathModelOptions.Instance;
                if (opts.IsOption("526") || opts.IsOption("550"))
                    extraReach = 1200000000.0;
                else if (opts.IsOption("513") || opts.IsOption("514"))
                    extraReach = 200000000.0;
                else if (opts.IsOption("508") || opts.IsOption("503") || opts.IsOption("504"))
                    extraReach = 100000000.0;
            }
            return extraReach;
        }

        /// <summary>
        /// Builds a fresh ExtMixBandInfo for one mixer setup, IF and mixing direction, filling both
        /// the YTO and the X-mode tables; GetDefaultedMixerSetup runs before both builders read the
        /// setup.
        /// </summary>
        protected override Synthesizer.ExtMixBandInfo BuildExternalMixerBandTable(DerivedMixerSetup mixerSetup, double ifFreq, bool reverseMixing)
        {
            // this method adds an ExtMixBandInfo entry to the hashtable for this mixer and ifFreq combo
            ExtMixBandInfo bandInfo = new ExtMixBandInfo();

            // set tuner stuff
            bandInfo.IFreqInfo = ifFreq;
            bandInfo.FreqBandInfo = new Dictionary<int, BandBreakInfo>();
            bandInfo.IntTableInfo = new Synthesizer.InternalTableContainer();
            bandInfo.XModeFreqBandInfo = new Dictionary<int, BandBreakInfo>();
            bandInfo.XModeIntTableInfo = new Synthesizer.InternalTableContainer();

            // defaulted values for mixer setup
            GetDefaultedMixerSetup(mixerSetup);

            // build the BB and tables for the DDS synth
            BuildYTOPLLBandTables(mixerSetup, bandInfo, reverseMixing);
            BuildDDSXModeBandTables(mixerSetup, bandInfo, reverseMixing);
            return bandInfo;
        }

        /// <summary>
        /// </summary>
        protected override void LockExternalMixingBandTables()
        {
            // Monitor.Enter on the shared hashtable; each call must be paired with
            // UnlockExternalMixingBandTables on the same thread. With no hashtable both calls do
            // nothing.
            if (null != sm_ExternalMixingBandTableHt)
                Monitor.Enter(sm_ExternalMixingBandTableHt);
        }

        /// <summary>
        /// </summary>
        protected override void UnlockExternalMixingBandTables()
        {
            // Monitor.Exit throws SynchronizationLockException if the current thread does not hold
            // the lock.
            if (null != sm_ExternalMixingBandTableHt)
                Monitor.Exit(sm_ExternalMixingBandTableHt);
        }

        #endregion Protected methods

        #region Private Methods

        private bool UseMultiplier()
        {
            // set the gross value to signal whether to use frequency multiplier values or not
            // use lo multipliers if we are in tg mode or one of the narrower LO modes
            if (this.m_currLOMode == LOMode.Value ||
                this.m_currLOMode == LOMode.X ||
                this.m_currLOMode == LOMode.I ||
                this.m_currLOMode == LOMode.UltraA)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// builds a band table based on the LO X modes
        /// </summary>
        private void BuildDDSXModeBandTables(DerivedMixerSetup mixerSetup,
                                    ExtMixBandInfo bandInfo, bool reverseMixing)
        {
            // For each mixer band, walks up to four LO windows and adds one X-mode break and
            // factor entry per accepted window or window piece. Keys run from 0 across all mixer
            // bands and double as priorities. The harmonic is negated for reverse mixing and
            // doubled when the band uses the LO doubler; RF limits come from the IF plus or minus
            // the harmonic times the window edges, then are clipped to the mixer and cutoff
            // limits.
            double locLoFreqMin;
            double locLoFreqMax;
            double newStop;
            double newStart;
            int currentIntTableKey = 0;
            int initLoopIndex;
            int loopIndex;
            int multiplierOffset;
            int locMultiplierOffset;
            int harmonicMultiplier;
            int maxLoBandIndex = mixerSetup.NumBands - 1;
            // Number of window splits allowed: doubler array length minus 2, at least 0; for
            // example three doubler paths allow one split.
            int maxDoublerLoopCount = Math.Max(0, this.m_SAFrontEnd.MaxLOFreqForFrontEndDoubler.Length - 2);
            int doublerLoopCount;
            int doublerSelectCount;
            double lastStopFreq = 0.0;
            // Top LO frequency of the last doubler path; it caps the doubled-band windows.
            double currStartFreq = this.m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[this.m_SAFrontEnd.MaxLOFreqForFrontEndDoubler.Length - 1];
            for (int mixerBandIndex = 0; mixerBandIndex <= maxLoBandIndex; mixerBandIndex++)
            {
                harmonicMultiplier = mixerSetup.Harmonic[mixerBandIndex];

                // A zero harmonic would collapse every range onto the IF, so it is rejected.
                if (0 == harmonicMultiplier)
                {
                    throw new Exception("Invalid MixerSetup Harmonic");
                }

                if (reverseMixing)
                {
                    harmonicMultiplier = harmonicMultiplier * -1;
                }

                // here we loop thru valid options for ways the lo can be appied to this doubler

                // if the LO section is doubled, then we are potentially stepping up to three set of tables, so we
                // include the values for the LO to step thru
                if (mixerSetup.LODoubler[mixerBandIndex])
                {
                    // special case of the x-band without 6400 option fix
                    harmonicMultiplier = harmonicMultiplier * 2;

                    // set the loop value
                    doublerSelectCount = 3;

                    // This allows for more than 2 frontends before choosing the upper band.  
                    if (currStartFreq < DdsXBandMaxExtMixLOFreq[doublerSelectCount - 1])
                    {
                        // If the top doubler frequency is below 7.3 GHz the highest window is
                        // dropped, leaving windows 0 to 2.
                        doublerSelectCount--;
                    }

                    // With multiple doubler paths the path offset starts at 1, so the first RF
                    // band number given below is 24.
                    if (this.m_SAFrontEnd.HasMultipleLoDoublerPaths)
                        initLoopIndex = 1;
                    else
                        initLoopIndex = 0;
                }
                else
                {
                    // set the loop value
                    doublerSelectCount = 3;

                    // Without the doubler all four windows are tried and the path offset starts at
                    // 0.
                    initLoopIndex = 0;
                }

                // Remembers which window was split so the repeat pass knows to move to the next
                // doubler path.
                int crossBandSelectIndex = -1;
                // Split counters restart for every mixer band.
                doublerLoopCount = 0;
                multiplierOffset = initLoopIndex;
                locMultiplierOffset = multiplierOffset;

                // Runs doublerSelectCount + 1 windows, so indices stay within the four-entry
                // window arrays.
                for (loopIndex = 0; loopIndex <= doublerSelectCount; loopIndex++)
                {
                    // Normally one pass per window. When a window is split at a doubler path's
                    // top, locMultiplierOffset moves ahead and the same window repeats; the
                    // crossBandSelectIndex branch then advances multiplierOffset and raises the
                    // lower edge to the next path's minimum, producing the upper piece with the
                    // next RF band number.
                    do
                    {
                        if (mixerSetup.LODoubler[mixerBandIndex])
                        {
                            // Doubled windows are bounded below by the first path's minimum and
                            // above by the top doubler frequency.
                            locLoFreqMin = Math.Max(DdsXBandMinExtMixLOFreq[loopIndex],
                                                    this.m_SAFrontEnd.MinLOFreqForFrontEndDoubler[0]);
                            locLoFreqMax = Math.Min(DdsXBandMaxExtMixLOFreq[loopIndex], currStartFreq);
                            if (this.m_SAFrontEnd.HasMultipleLoDoublerPaths)
                            {
                                if (loopIndex == crossBandSelectIndex &&
                                     this.m_SAFrontEnd.MinLOFreqForFrontEndDoubler[locMultiplierOffset] > locLoFreqMin)
                                {// here we have to skip up to the next band because have too many doubler paths
                                    // this is the overlap band, so we need to increment the multiplier the next
                                    multiplierOffset++;
                                    // Upper piece: move to the next doubler path and start at its
                                    // minimum LO frequency.
                                    locLoFreqMin = this.m_SAFrontEnd.MinLOFreqForFrontEndDoubler[multiplierOffset];
                                }
                                else if (doublerLoopCount < maxDoublerLoopCount &&
                                          this.m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[multiplierOffset] < locLoFreqMax)
                                {
                                    // this block comes into play for the cross-band range
                                    crossBandSelectIndex = loopIndex;
                                    // Lower piece: stop at the current path's maximum and note
                                    // that the next path must be tried on the repeat pass.
                                    locLoFreqMax = this.m_SAFrontEnd.MaxLOFreqForFrontEndDoubler[multiplierOffset];

                                    // since we split the band here, we need to make sure and check the next multiplier path
                                    locMultiplierOffset++;
                                    doublerLoopCount++;
                                }
                            }
                        }
                        else
                        {
                            locLoFreqMin = DdsXBandMinExtMixLOFreq[loopIndex];
                            locLoFreqMax = DdsXBandMaxExtMixLOFreq[loopIndex];
                        }

                        // Lowpass limits narrow the window; a maximum of 0 or below means no upper
                        // lowpass limit.
                        if (mixerSetup.LpfMinLoFreq[mixerBandIndex] > locLoFreqMin)
                        {
                            locLoFreqMin = mixerSetup.LpfMinLoFreq[mixerBandIndex];
                        }

                        if (mixerSetup.LpfMaxLoFreq[mixerBandIndex] > 0.0 && mixerSetup.LpfMaxLoFreq[mixerBandIndex] < locLoFreqMax)
                        {
                            locLoFreqMax = mixerSetup.LpfMaxLoFreq[mixerBandIndex];
                        }
                        // The first stop uses the difference term. Example: IF 0.3 GHz, harmonic 2
                        // and LO top 4.6 GHz give |0.3 - 9.2| = 8.9 GHz.
                        newStop = Math.Abs(bandInfo.IFreqInfo - (Math.Abs(harmonicMultiplier) * locLoFreqMax));
                        // only allow mixer setups whose stop is above the clip minimum
                        if (0.0 < mixerSetup.ClipMinFreq && newStop <= mixerSetup.ClipMinFreq)
                        {
                            break;
                        }

                        // When that stop is below the band's maximum, or in the last band below
                        // the clip maximum, the sum term is used instead: 0.3 + 2 × 4.6 = 9.5 GHz;
                        // with reverse mixing (harmonic -2) the result is again 8.9 GHz.
                        if (newStop < mixerSetup.MaxFreq[mixerBandIndex] || (mixerBandIndex == maxLoBandIndex && newStop < mixerSetup.ClipMaxFreq))
                        {
                            // use abs since the harmonic is negative when in reverse mixing mode
                            newStop = Math.Abs(bandInfo.IFreqInfo + (harmonicMultiplier * locLoFreqMax));
                        }

                        // A positive cutoff maximum caps the stop.
                        if (0.0 < mixerSetup.CutoffMaxFreq[mixerBandIndex] && mixerSetup.CutoffMaxFreq[mixerBandIndex] < newStop)
                        {
                            newStop = mixerSetup.CutoffMaxFreq[mixerBandIndex];
                        }

                        // Start from the window bottom: IF 0.3 GHz, harmonic 2 and LO 3.75 GHz
                        // give 0.3 + 7.5 = 7.8 GHz.
                        newStart = bandInfo.IFreqInfo + (Math.Abs(harmonicMultiplier) * locLoFreqMin);
                        // For mixer band 1 of the KBandSinger mixer, a start above that band's
                        // minimum is pulled down to the minimum.
                        if (1 == mixerBandIndex && MixerSelection.KBandSinger == mixerSetup.MixerID && 0.0 < mixerSetup.MinFreq[mixerBandIndex] && newStart > mixerSetup.MinFreq[mixerBandIndex])
                        {
                            newStart = mixerSetup.MinFreq[mixerBandIndex];
                        }

                        // A start at or above the clip maximum drops the window.
                        if (0.0 < mixerSetup.ClipMaxFreq && newStart >= mixerSetup.ClipMaxFreq)
                        {
                            break;
                        }

                        // A start still above the band minimum is recomputed with the signed
                        // harmonic; in reverse mixing, harmonic -2 gives |0.3 - 7.5| = 7.2 GHz.
                        if (0.0 < mixerSetup.MinFreq[mixerBandIndex] && newStart > mixerSetup.MinFreq[mixerBandIndex])
                        {
                            // use 'abs' to be sure of using a positive number
                            newStart = Math.Abs(bandInfo.IFreqInfo + (harmonicMultiplier * locLoFreqMin));
                        }

                        // Final clamps: the cutoff minimum, then the band minimum for every band
                        // but the first, then the band maximum for every band but the last.
                        if (newStart < mixerSetup.CutoffMinFreq[mixerBandIndex])
                        {
                            newStart = mixerSetup.CutoffMinFreq[mixerBandIndex];
                        }

                        if (mixerBandIndex != 0 && newStart < mixerSetup.MinFreq[mixerBandIndex])
                        {
                            newStart = mixerSetup.MinFreq[mixerBandIndex];
                        }

                        if (mixerBandIndex < maxLoBandIndex && 0.0 != mixerSetup.MaxFreq[mixerBandIndex] && newStop > mixerSetup.MaxFreq[mixerBandIndex])
                        {
                            newStop = mixerSetup.MaxFreq[mixerBandIndex];
                        }

                        BandBreakInfo bandBreakInfo = new BandBreakInfo();
                        InternalTable internalTable = new InternalTable();

                        bandBreakInfo.Start = newStart;
                        bandBreakInfo.Stop = newStop;
                        // Key, priority and factor index are the same number.
                        bandBreakInfo.Priority = currentIntTableKey;
                        internalTable.Index = currentIntTableKey;
                        internalTable.LOHarmonic = harmonicMultiplier;
                        // LOBand records which of the four LO windows produced the entry.
                        internalTable.LOBand = loopIndex;

                        if (mixerSetup.LODoubler[mixerBandIndex])
                        {
                            // Doubled entries take RF band 23 to 26 from the path offset;
                            // undoubled entries use 22.
                            switch (multiplierOffset)
                            {
                                case 0: internalTable.RFBand = 23; break;
                                case 1: internalTable.RFBand = 24; break;
                                case 2: internalTable.RFBand = 25; break;
                                case 3: internalTable.RFBand = 26; break;
                            }
                        }
                        else
                        {
                            internalTable.RFBand = 22;
                        }

                        // Dictionary.Add rejects duplicate keys, which cannot occur because the
                        // key increments after every entry.
                        bandInfo.XModeFreqBandInfo.Add(currentIntTableKey, bandBreakInfo);
                        bandInfo.XModeIntTableInfo.Add(currentIntTableKey, internalTable);

                        currentIntTableKey++;

                    }
                    while (multiplierOffset != locMultiplierOffset);
                }

                if (0 < currentIntTableKey)
                {
                    string blockMsg = (currentIntTableKey - 1).ToString();
                    BandBreakInfo bb = bandInfo.XModeFreqBandInfo[currentIntTableKey - 1];
                    lastStopFreq = bb.Stop;
                }

            }

            // Mixer frequency limits are trimmed only after every mixer band has been processed.
            TrimMixerFrequencyLimits(mixerSetup, bandInfo.XModeFreqBandInfo);
        }  // end of BuildDDSXModeBandTables() method

        /// <summary>
        /// </summary>
        private void BuildDDSSpurList()
        {
            // return that we found no spurs to avoid
            if (null == sm_DDSSpursToAvoid || null == sm_PLLSpursToAvoid)
                return;

            // Rebuilds both lists under the DDS-list lock, the same lock the spur checks take, so
            // checks never see a half-built list. Standard records are read by keys "0" to Count -
            // 1, and a missing or invalid record is skipped. A record flagged AvoidXOnly goes to
            // the DDS list, one with a nonzero DDS or clock harmonic to the PLL list, and a record
            // can join both.
            lock (sm_DDSSpursToAvoid)
            {
                // clear out the existing lists
                sm_DDSSpursToAvoid.Clear();
                sm_PLLSpursToAvoid.Clear();

                // standard first
                for (int i = 0; i < sm_StandardSpursToAvoid.Count; i++)
                {
                    PelraRel.SAPhysics.AlignData.CalFiles.DDSStandardSpurDataCalRow spurData = sm_StandardSpursToAvoid[i.ToString()] as PelraRel.SAPhysics.AlignData.CalFiles.DDSStandardSpurDataCalRow;
                    if (null != spurData && SpurDataValid(spurData))
                    {
                        if (0 != spurData.AvoidXOnly)
                        {
                            if (!sm_DDSSpursToAvoid.Contains(spurData))
                                sm_DDSSpursToAvoid.Add(spurData);
                        }

                        if (0 != spurData.SpurDdsHarm
                            || 0 != spurData.SpurClkHarm)
                        {
                            if (!sm_PLLSpursToAvoid.Contains(spurData))
                                sm_PLLSpursToAvoid.Add(spurData);
                        }
                    }
                }

                // and the customer controlled list
                int loopIndex;
                int maxLoopIndex;

                // Customer range from the control value: -1 reads every record; n between 1 and
                // the record count reads only record n - 1; 0, or n above the count, gives an
                // empty range. Example: control 2 with three records reads only record "1".
                if (0 > sm_CustomerSpurControl)
                {
                    loopIndex = 0;
                    maxLoopIndex = sm_CustomerSpursToAvoid.Count;
                }
                else if (0 < sm_CustomerSpurControl && sm_CustomerSpursToAvoid.Count >= sm_CustomerSpurControl)
                {
                    loopIndex = sm_CustomerSpurControl - 1;
                    maxLoopIndex = sm_CustomerSpurControl;
                }
                else
                {
                    loopIndex = sm_CustomerSpurControl;
                    maxLoopIndex = sm_CustomerSpurControl;
                }

                for (int i = loopIndex; i < maxLoopIndex; i++)
                {
                    // Customer records use the same classification as standard ones.
                    PelraRel.SAPhysics.AlignData.CalFiles.DDSStandardSpurDataCalRow spurData = sm_CustomerSpursToAvoid[i.ToString()] as PelraRel.SAPhysics.AlignData.CalFiles.DDSStandardSpurDataCalRow;
                    if (null != spurData && SpurDataValid(spurData))
                    {
                        if (0 != spurData.AvoidXOnly)
                        {
                            if (!sm_DDSSpursToAvoid.Contains(spurData))
                                sm_DDSSpursToAvoid.Add(spurData);
                        }

                        if (0 != spurData.SpurDdsHarm
                            || 0 != spurData.SpurClkHarm)
                        {
                            if (!sm_PLLSpursToAvoid.Contains(spurData))
                                sm_PLLSpursToAvoid.Add(spurData);
                        }
                    }
                }
            }

        }   // end of BuildDDSSpurList() method

        /// <summary>
        /// </summary>
        private bool SpurDataValid(PelraRel.SAPhysics.AlignData.CalFiles.DDSStandardSpurDataCalRow spurData)
        {
            // Valid means a positive low limit, a low limit not above the high limit, and at least
            // one of the three avoid flags set; a record at 0-0 Hz is therefore rejected.
            bool retVal = false;

            if (0.0 < spurData.SpurLoLimitDdsFreq
                && spurData.SpurLoLimitDdsFreq <= spurData.SpurHiLimitDdsFreq
                && (0 != spurData.AvoidXOnly || 0 != spurData.SpurClkHarm || 0 != spurData.SpurDdsHarm))
            {
                retVal = true;
            }
            return retVal;
        }

        #endregion Private methods

        #region Event Handlers

        /// <summary>
        ///  event handler for LOX band data
        /// </summary>
        private void LOXBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // Passes the row to the inherited BandBreaksRowChanged with -1 as the last argument;
            // many X and YTO handlers below pass 0 there instead when LONullingSupported is false.
            BandBreaksRowChanged(sm_LOXBandBreaksDict, e, "DDSBandBreaksLOXBand", true, -1);
        }

        /// <summary>
        ///  event handler for LOX band data
        /// </summary>
        private void LOXBandFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            // -1 keeps every factor row at its own key.
            SynthFactorsRowChanged(sm_LOXBandFactorsDict, e, -1);
        }

        /// <summary>
        ///  event handler for LOYTO band data
        /// </summary>
        private void LOYTOBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // Rows come in groups of five; the first two of each group overwrite the LO clip
            // minimum and maximum, so the latest group delivered sets MinLOFreq and MaxLOFreq.
            // Example: rows 5 and 6 set them, row 7 does not.
            switch (e.Index % 5)
            {
                case 0: sm_ClipMinLOFreq = e.Value; break;
                case 1: sm_ClipMaxLOFreq = e.Value; break;
            }

            BandBreaksRowChanged(sm_LOYTOBandBreaksDict, e, "LO_DLoopBandBreaksLOFreq", true, -1);
        }

        /// <summary>
        ///  event handler for LOYTO band data
        /// </summary>
        private void LOYTOBandFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_LOYTOBandFactorsDict, e, -1);
        }

        private void LOYTOScarlett330MHzWithPSRev3BandFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthScarlettCalFileChangedEventArgs e)
        {
            // Scarlett factor rows go through SynthScarlettFactorsRowChanged, which never drops or
            // shifts a row.
            SynthScarlettFactorsRowChanged(sm_LOYTOScarlett330MHzWithPSRev3BandFactorsDict, e);
        }

        private void LOYTOScarlett330MHzBandFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthScarlettCalFileChangedEventArgs e)
        {
            SynthScarlettFactorsRowChanged(sm_LOYTOScarlett330MHzBandFactorsDict, e);
        }

        private void LOYTOScarlett840MHzBandFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthScarlettCalFileChangedEventArgs e)
        {
            SynthScarlettFactorsRowChanged(sm_LOYTOScarlett840MHzBandFactorsDict, e);
        }


        private void LOYTOScarlett840MHzWithPSRev3BandFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthScarlettCalFileChangedEventArgs e)
        {
            SynthScarlettFactorsRowChanged(sm_LOYTOScarlett840MHzWithPSRev3BandFactorsDict, e);
        }

        private void Scarlett330MHzWithPSRev3BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_LOYTOScarlett330MHzWithPSRev3BandBreaksDict, e, "LO_DLoopScarlett330MHzBandBreaksWithPSRev3", false, 0);
        }

        private void Scarlett330MHzBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // Without LO nulling support, 0 is passed instead of -1.
            BandBreaksRowChanged(sm_LOYTOScarlett330MHzBandBreaksDict, e, "LO_DLoopScarlett330MHzBandBreaks", false, LONullingSupported ? -1 : 0);
        }
        private void Scarlett840MHzBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_LOYTOScarlett840MHzBandBreaksDict, e, "LO_DLoopScarlett840MHzBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void Scarlett840MHzWithPSRev3BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_LOYTOScarlett840MHzWithPSRev3BandBreaksDict, e, "LO_DLoopScarlett840MHzBandBreaksWithPSRev3", false, 0);
        }

        private void Scarlett330MHzIFX_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_330MHzIFX_BandBreaksDict, e, "DDSBandBreaksScarlett330MHzXBand", false, LONullingSupported ? -1 : 0);
        }

        private void Scarlett840MHzIFX_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_840MHzIFX_BandBreaksDict, e, "DDSBandBreaksScarlett840MHzXBand", false, LONullingSupported ? -1 : 0);
        }

        private void NBIFXBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_NBIFXBandBreaksDict, e, "DDSBandBreaksNBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void MBIFXBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_MBIFXBandBreaksDict, e, "DDSBandBreaksMBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void WBIFXBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_WBIFXBandBreaksDict, e, "DDSBandBreaksWBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void UWBIFXBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_UWBIFXBandBreaksDict, e, "DDSBandBreaksUWBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void DualUWBIFXBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_DualUWBIFXBandBreaksDict, e, "DDSBandBreaksDualUWBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void XBandFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            // Without LO nulling, factor row 0 is dropped and later rows move down one key, as
            // SynthFactorsRowChanged shows.
            SynthFactorsRowChanged(sm_XBandFactorsDict, e, (LONullingSupported ? -1 : 0));
        }

        #region Mixer settings
        private void NBIFX_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_NBIFX_A_BandBreaksDict, e, "DDS_A_BandBreaksNBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void MBIFX_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_MBIFX_A_BandBreaksDict, e, "DDS_A_BandBreaksMBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void WBIFX_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_WBIFX_A_BandBreaksDict, e, "DDS_A_BandBreaksWBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void UWBIFX_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_UWBIFX_A_BandBreaksDict, e, "DDS_A_BandBreaksUWBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void DualUWBIFX_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_DualUWBIFX_A_BandBreaksDict, e, "DDS_A_BandBreaksDualUWBIFXBand", false, LONullingSupported ? -1 : 0);
        }

        private void WBIFOUT_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_WBIFOUT_BandBreaksDict, e, "LO_DLoopWBIFOUTBandBreaks", false, -1);
        }

        private void WBIFOUTX_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_WBIFOUTX_BandBreaksDict, e, "DDS_WBIFOUTBandBreaks", false, -1);
        }
        #endregion Mixer settings
        private void XBand_UltraWideFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_UltraWideFactorsDict, e, -1);
        }

        private void YTO_UltraWideFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTO_UltraWideFactorsDict, e, -1);
        }

        private void YTO_A_UltraWideFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTO_A_UltraWideFactorsDict, e, -1);
        }

        private void XBand_OneGHzWideFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_OneGHzWideFactorsDict, e, -1);
        }
        private void XBand_A_OneGHzWideFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_A_OneGHzWideFactorsDict, e, -1);
        }

        private void XBand_A_DualUWIFFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_A_DualUWBIFFactorsDict, e, -1);
        }

        private void XBand_A_UWIFFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_A_UWBIFFactorsDict, e, -1);
        }

        private void XBand_Scarlett330MHzFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthScarlettCalFileChangedEventArgs e)
        {
            SynthScarlettFactorsRowChanged(sm_XBand_Scarlett330MHz_FactorsDict, e);
        }

        private void XBand_Scarlett840MHzFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthScarlettCalFileChangedEventArgs e)
        {
            SynthScarlettFactorsRowChanged(sm_XBand_Scarlett840MHz_FactorsDict, e);
        }

        private void YTO_OneGHzWideFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTO_OneGHzWideFactorsDict, e, -1);
        }

        private void YTO_A_OneGHzWideFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTO__A_OneGHzWideFactorsDict, e, -1);
        }

        private void YTO_WBIFOUTFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTOBand_WBIFOUT_FactorsDict, e, -1);
        }

        private void XBand_WBIFOUTFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_WBIFOUT_FactorsDict, e, -1);
        }

        private void XBand_A_WBIFOUTFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_A_WBIFOUT_FactorsDict, e, -1);
        }

        private void XBand_C_FactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_C_FactorsDict, e, -1);
        }

        private void YTOBand_C_FactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTOBand_C_FactorsDict, e, -1);
        }

        private void XBand_D_FactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_D_FactorsDict, e, -1);
        }

        private void YTOBand_D_FactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTOBand_D_FactorsDict, e, -1);
        }

        private void XBand_A_FactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_XBand_A_FactorsDict, e, LONullingSupported ? -1 : 0);
        }

        private void NBIFX_C_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // The C, D and one-GHz-wide break tables always pass -1.
            BandBreaksRowChanged(sm_NBIFX_C_BandBreaksDict, e, "DDS_C_BandBreaksNBIFXBand", false, -1);
        }

        private void NBIFYTO_C_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_NBIFYTO_C_BandBreaksDict, e, "LO_DLoop_C_NarrowIFBandBreaks", false, -1);
        }

        private void NBIFX_D_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_NBIFX_D_BandBreaksDict, e, "DDS_D_BandBreaksNBIFXBand", false, -1);
        }
        private void NBIFYTO_D_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_NBIFYTO_D_BandBreaksDict, e, "LO_DLoop_D_NarrowIFBandBreaks", false, -1);
        }

        private void OneGHzWideX_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_OneGHzWideX_BandBreaksDict, e, "DDSBandBreaksOneGHzWideIFXBand", false, -1);
        }

        private void OneGHzWideX_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_OneGHzWideX_A_BandBreaksDict, e, "DDS_A_BandBreaksOneGHzWideIFXBand", false, -1);
        }

        private void OneGHzWideYTOBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_OneGHzWideYTOBandBreaksDict, e, "LO_DLoopOneGHzWideIFBandBreaks", false, -1);
        }

        private void OneGHzWideYTO_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_OneGHzWide_A_YTOBandBreaksDict, e, "LO_DLoop_A_OneGHzWideIFBandBreaks", false, -1);
        }

        private void NBIFYTOBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_NBIFYTOBandBreaksDict, e, "LO_DLoopNarrowIFBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void MBIFYTOBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_MBIFYTOBandBreaksDict, e, "LO_DLoop40MHzIFBWBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void WBIFYTOBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_WBIFYTOBandBreaksDict, e, "LO_DLoopWideIFBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void UWBIFYTOBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_UWBIFYTOBandBreaksDict, e, "LO_DLoopUltraWideIFBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void DualUWBIFYTOBandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_DualUWBIFYTOBandBreaksDict, e, "LO_DLoopDualUltraWideIFBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void YTOBandFactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTOBandFactorsDict, e, LONullingSupported ? -1 : 0);
        }

        private void NBIFYTO_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_NBIFYTO_A_BandBreaksDict, e, "LO_DLoop_A_NarrowIFBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void MBIFYTO_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_MBIFYTO_A_BandBreaksDict, e, "LO_DLoop_A_40MHzIFBWBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void WBIFYTO_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_WBIFYTO_A_BandBreaksDict, e, "LO_DLoop_A_WideIFBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void UWBIFYTO_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_UWBIFYTO_A_BandBreaksDict, e, "LO_DLoop_A_UltraWideIFBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void DualUWBIFYTO_A_BandBreaksRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            BandBreaksRowChanged(sm_DualUWBIFYTO_A_BandBreaksDict, e, "LO_DLoop_A_DualUltraWideIFBandBreaks", false, LONullingSupported ? -1 : 0);
        }

        private void YTOBand_A_FactorsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e)
        {
            SynthFactorsRowChanged(sm_YTOBand_A_FactorsDict, e, LONullingSupported ? -1 : 0);
        }

        private void SynthScarlettFactorsRowChanged(InternalTableContainer ht, PelraRel.SAPhysics.AlignData.CalFiles.SynthScarlettCalFileChangedEventArgs e)
        {
            // Creates or updates a ScarlettInternalTable under the row index and sets
            // m_newInternalTable. The container must hold only ScarlettInternalTable entries,
            // since an existing entry of another type becomes null after the cast. Missing RF
            // filter, IF frequency and chunk bandwidth default to -1; a missing LOBand leaves the
            // stored band as it was.
            int lookup = e.Index;
            var row = e.Value;

            ScarlettInternalTable internTable;
            if (ht.ContainsKey(lookup))
            {
                internTable = ht[lookup] as ScarlettInternalTable;
            }
            else
            {
                // New entries get their Index set to the row key.
                internTable = new ScarlettInternalTable();
                ht.Add(lookup, internTable);
                internTable.Index = lookup;
            }

            internTable.LOHarmonic = row.getLOHarmonic();

            if (row.LOBand.HasValue)
                internTable.LOBand = row.getLOBand();

            internTable.RFBand = row.getRFBand();

            int? test = row.RfFilter;
            if (test.HasValue)
                internTable.RfFilter = (int)test;
            else
                internTable.RfFilter = -1;

            String test2 = row.IfAntiAliasFilter;
            if (test.HasValue)
                internTable.IfAntiAliasFilter = test2;

            double? test3 = row.IfFrequency;
            if (test3.HasValue)
                internTable.IfFrequency = (double)test3;
            else
                internTable.IfFrequency = -1.0;

            test3 = row.IfChunkBandwidth;
            if (test3.HasValue)
                internTable.IfChunkBandwidth = (double)test3;
            else
                internTable.IfChunkBandwidth = -1.0;

            // Marks the factor list for refresh in PreviewFullSweep.
            m_newInternalTable = true;
        }

        private void SynthFactorsRowChanged(InternalTableContainer ht, PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFileChangedEventArgs e, int deleteBand)
        {
            int lookup = e.Index;
            var row = e.Value;

            // The row equal to deleteBand is ignored and rows above it shift down one key. With
            // deleteBand 0, row 0 is skipped, row 1 becomes key 0 and row 5 key 4; with -1 nothing
            // is skipped or shifted.
            if (deleteBand != lookup)
            {
                if (-1 < deleteBand && lookup > deleteBand)
                    lookup--;

                InternalTable internTable;
                string bandIndex = lookup.ToString();

                if (ht.ContainsKey(lookup))
                {
                    internTable = ht[lookup];
                }
                else
                {
                    internTable = new InternalTable();
                    // New entries are stored under the shifted key and carry it as Index, which
                    // PreviewFullSweep matches against segment band-break indices.
                    ht.Add(lookup, internTable);
                    internTable.Index = lookup;
                }

                internTable.LOHarmonic = row.getLOHarmonic();
                internTable.RFBand = row.getRFBand();

                //the rest can be null with the defaults
                int? test = row.LO_Multiplier;
                // Absent multipliers default to 1.
                if (test.HasValue)
                    internTable.LOMultiplier = (int)test;
                else
                    internTable.LOMultiplier = 1;

                test = row.LO_MultiplierHarmonic;
                if (test.HasValue)
                    internTable.LOMultiplierHarmonic = (int)test;
                else
                    internTable.LOMultiplierHarmonic = 1;

                test = row.FirstLOMultiplier;
                if (test.HasValue)
                {
                    internTable.FirstLOMultiplier = (int)test;
                }
                else
                {
                    internTable.FirstLOMultiplier = 1;
                }

                test = row.VDubbyaMultiplier;
                if (test.HasValue)
                {
                    internTable.VDubbyaMultiplier = (int)test;
                }
                else
                {
                    internTable.VDubbyaMultiplier = 1;
                }

                // An exception while reading LOBand, like an absent value, leaves LOBand at 0.
                try
                {
                    // we have to do it this way since the LOBand is not in the larger factors table
                    int? lobTest = row.LOBand;
                    if (lobTest.HasValue)
                    {
                        internTable.LOBand = (int)lobTest;
                    }
                    else
                    {
                        internTable.LOBand = 0;
                    }
                }
                catch
                {
                    // this may fail for older cal files, in which case, we just default to zero
                    internTable.LOBand = 0;
                }
                m_newInternalTable = true;
            }
        }

        /// <summary>
        /// event handler for pre-sweep time cal info
        /// </summary>
        private void PreSweepTimeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // Rows other than 0, 1 and 2 are ignored.
            int index = e.Index;
            double value = e.Value;
            switch (index)
            {
                case 0:
                    sm_PreSweepTime_WBPLL_WLBW = value;
                    break;
                case 1:
                    sm_PreSweepTime_XOnly = value;
                    break;
                case 2:
                    sm_PreSweepTime_WBPLL_NLBW = value;
                    break;
            }
        }

        /// <summary>
        /// event handler for max sweep rates info
        /// </summary>
        private void MaxSweepRatesRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;
            // Rows outside 0 to 7 are ignored.
            switch (index)
            {
                case LOControlConsts.WBPLLW_SweepRateIndex: sm_MaxSweepRate_WBPLLW = value; break;
                case LOControlConsts.WBPLLW_GateSweepRateIndex: sm_MaxGatedLOSweepRate_WBPLLW = value; break;
                case LOControlConsts.WBPLLN_SweepRateIndex: sm_MaxSweepRate_WBPLLN = value; break;
                case LOControlConsts.WBPLLN_GateSweepRateIndex: sm_MaxGatedLOSweepRate_WBPLLN = value; break;
                case LOControlConsts.XOnly_SweepRateIndex: sm_MaxSweepRate_XOnly = value; break;
                case LOControlConsts.XOnly_GateSweepRateIndex: sm_MaxGatedLOSweepRate_XOnly = value; break;
                case LOControlConsts.LNW_SweepRateIndex: sm_MaxSweepRate_LNW = value; break;
                case LOControlConsts.NF_SweepRateIndex: sm_MaxNoiseFilterSweepRate = value; break;
            }
        }

        /// <summary>
        /// event handler for YTO pretune DAC cal info
        /// </summary>
        private void YTOPretuneDACRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;
            // Only rows 5, 6 and 7 are used.
            switch (index)
            {
                case LOControlConsts.PretuneDACDefaultSlopeIndex:
                    sm_DefaultYTOPretuneSlope = value;
                    break;
                case LOControlConsts.PretuneDACDefaultOffsetIndex:
                    sm_DefaultYTOPretuneOffset = value;
                    break;
                case LOControlConsts.SlopeDeviationLimitIndex:
                    sm_SlopeDeviationLimit = value;
                    break;
            }
        }

        /// <summary>
        /// event handler for gate cal info
        /// </summary>
        private void GateControlRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // Rows 0 to 5 map to three gate kinds: row / 2 picks the kind, row % 2 picks step size
            // (even) or delay (odd). Example: row 3 is kind 1, WBGateN, delay. Rows 6 and up are
            // ignored; the arrays come from Bind, which allocates them before subscribing.
            if (6 > e.Index)
            {
                int indexIndex = e.Index / 2;
                int indexType = e.Index % 2;
                double value = e.Value;
                if (0 == indexType)
                {
                    // MaxStepSize
                    sm_GateMaxStepSize[indexIndex] = value;
                }
                else
                {
                    // StepDelay
                    sm_GateStepDelay[indexIndex] = value;
                }
            }
        }

        /// <summary>
        /// event handler for DDS standard spur data cal info
        /// </summary>
        private void DDSStandardSpurDataRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.DDSLOSpurDataChangedEventArgs e)
        {
            // An existing record is updated in place, so lists holding that same object see the
            // new limits at once; a new index adds a record. The lists are rebuilt only after Init
            // has created them.
            DDSStandardSpurDataCalRow spurData;
            int index = e.Index;
            string lookup = index.ToString();

            // Keys are the row index as a string, matching the lookups in BuildDDSSpurList.
            if (sm_StandardSpursToAvoid.ContainsKey(lookup))
            {
                spurData = (DDSStandardSpurDataCalRow)sm_StandardSpursToAvoid[lookup];
                spurData.SpurLoLimitDdsFreq = e.Value.SpurLoLimitDdsFreq;
                spurData.SpurHiLimitDdsFreq = e.Value.SpurHiLimitDdsFreq;
                spurData.SpurDdsHarm = e.Value.SpurDdsHarm;
                spurData.SpurClkHarm = e.Value.SpurClkHarm;
                spurData.AvoidXOnly = e.Value.AvoidXOnly;
            }
            else
            {
                spurData = new DDSStandardSpurDataCalRow(e.Value.SpurLoLimitDdsFreq,
                                                          e.Value.SpurHiLimitDdsFreq,
                                                          e.Value.SpurDdsHarm,
                                                          e.Value.SpurClkHarm,
                                                          e.Value.AvoidXOnly);
                sm_StandardSpursToAvoid.Add(lookup, spurData);
            }

            // check to see if we need to rebuild the spur lists
            if (null != sm_DDSSpursToAvoid && null != sm_PLLSpursToAvoid)
            {
                BuildDDSSpurList();
            }
        }

        /// <summary>
        /// event handler for DDS customer spur data cal info
        /// </summary>
        private void DDSCustomerSpurDataRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            // Row 0 is the selector: any negative value becomes -1 and fractions are truncated by
            // the int cast, so 2.7 selects 2. Other rows set one field of record (row - 1) / 5,
            // creating the record if needed. The lists are rebuilt once Init has created them.
            DDSStandardSpurDataCalRow spurData;
            int index = e.Index;
            double value = e.Value;

            // handle the zero index as the control value
            if (0 == index)
            {
                int controlVal = (int)value;
                if (0 > controlVal)
                {
                    sm_CustomerSpurControl = -1;
                }
                else
                {
                    sm_CustomerSpurControl = controlVal;
                }
            }
            else
            {
                int spurIndex = (index - 1) / LOControlConsts.ElementCount;
                int spurElement = (index - 1) % LOControlConsts.ElementCount;
                string lookup = spurIndex.ToString();
                if (sm_CustomerSpursToAvoid.ContainsKey(lookup))
                {
                    spurData = (DDSStandardSpurDataCalRow)sm_CustomerSpursToAvoid[lookup];
                }
                else
                {
                    // never should be hit, but just in case the programming is glitching
                    spurData = new DDSStandardSpurDataCalRow();
                    sm_CustomerSpursToAvoid.Add(lookup, spurData);
                }
                // Element numbers follow the LOControlConsts field offsets; with ElementCount 5
                // every remainder has a case.
                switch (spurElement)
                {
                    case LOControlConsts.LoLimitField:
                      spurData.SpurLoLimitDdsFreq = value;
                      break;
                    case LOControlConsts.HiLimitField:
                      spurData.SpurHiLimitDdsFreq = value;
                      break;
                    case LOControlConsts.DdsHarmField:
                      spurData.SpurDdsHarm = (int)value;
                      break;
                    case LOControlConsts.ClkHarmField:
                      spurData.SpurClkHarm = (int)value;
                      break;
                    case LOControlConsts.AvoidXField:
                      spurData.AvoidXOnly = (int)value;
                      break;
                }
            }

            // check to see if we need to rebuild the spur lists
            if (null != sm_DDSSpursToAvoid && null != sm_PLLSpursToAvoid)
            {
                BuildDDSSpurList();
            }
        }
        #endregion Event Handlers

        /// <summary>
        /// Function takes in a segment and using m_BandMapper it remaps it to where it can then the map is cleared.
        /// </summary>
        public override void RemapSegment(SweepSegmentInfo segment, double bucketWidth)
        {
            // Need the clone because we need to change it back after the method is called
            HADS.SigAcq.SoftwarePreselectionConfig preselectCloned = SoftwarePreselection.Clone();
            preselectCloned.ActiveSegment = segment;
            m_BandMapper.RemapSegment(segment, preselectCloned, bucketWidth);
        }

        /// <summary>
        /// FixedSweepGeneratorDirect calls this function to find out if other mixer tables are needed due to
        /// multiple solutions of a segment being differently hardware mapped.  Here only used for Ultra mixer settings
        /// </summary>
        /// <returns> Returns a list of all the alternate tables that are needed for mixer settings (0-3), currently will never
        /// return alternate LO band break dictionary</returns>
        public override List<Dictionary<Int32, BandBreakInfo>> GetAlternateBands()
        {
            // Returns break tables for MixAlternate, Mix322_5 and Mix9922_5, in that order, only
            // when the mapper holds entries. A state whose mapper entry is null is skipped, and a
            // registration with a null break table yields an empty dictionary.
            List<Dictionary<Int32, BandBreakInfo>> alternateBands = new List<Dictionary<int, BandBreakInfo>>();
            if (m_BandMapper.Count > 0)
            {
               HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState[] mixerSettings = 
                   {HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate,
                       HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix322_5,
                       HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState.Mix9922_5,};
               foreach (HADS.SigAcq.SoftwarePreselectionConfig.PreselectorMixerState state in mixerSettings)
               {
                   if(m_BandMapper[state] != null)
                        alternateBands.Add(m_BandMapper[state].Item1 ?? new Dictionary<int,BandBreakInfo>());
               }
            }
            return alternateBands;
        }
    }
}
