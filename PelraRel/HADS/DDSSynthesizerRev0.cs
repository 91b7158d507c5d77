using System;
using System.Collections.Generic;
using System.Collections;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Linq;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

using PelraRel.SAPhysics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.Logging;
using PelraRel.Physics;
using gInfos = PelraRel.Physics.CalData.DDSInitInfos;

namespace HADS
{
    public class DDSSynthesizerRev0 : DDSSynthesizer
    {
        protected const byte GriffinNcgfaReadAddress        = 10;
        protected const byte GriffinMarkAReadAddress        = 26;
        protected const byte GriffinGateReadAddress         = 48;
        protected const byte GriffinMarkCReadAddress        = 49;
        protected const byte GriffinFinc0AReadAddress       = 21;
        protected const byte GriffinFinc1AReadAddress       = 22;
        protected const byte GriffinFinc2AReadAddress       = 23;
        protected const byte GriffinFinc3AReadAddress       = 24;

        public const double SkewReadWait                    = 50e-6;        // 50 us from CTS070082 DDS and Control Datasheet,
                                                                            // Rev B, 2003-04-16

        private const double YTOPretuneAlignFreqLow         = 3800.0;       // in MHz
        private const double YTOPretuneAlignFreqHigh        = 8800.0;       // in MHz

        private const double YTOwait                        = 1.5e-3;
        private const double ProgramLOControllerLockWait    = 1.0;
        private const double ProgramLOControllerDebugWait   = 60.0;
        private const double PollWaitPeriod                 = 100e-6;       // 100 us

        private const double DBResetWait                    = 0.5;      // 0.5 seconds at DDS DB reset
        private const double DBPowerOnWait                  = 2.5e-3;   // 2.5 msec LO DB settling from power on

        private const double SkewTrainingWait               = .5;
        private const double FlushGriffinWait               = .5;
        private const double LoopShortReleaseWait           = 5e-3;                     // 5ms

        private const double MaxIntegratorVoltageDeviation  = 0.2;                      // in V

        private const double MaxSweepStartUnlockDelay       = 1.023e-3;                 // in s
        private const double SweepStartUnlockMaskCountClockRate = 1e6;                  // in Hz

        private readonly decimal TwoRaisedTo72D             = Decimal.Parse("4722366482869645213696");
        private readonly decimal TwoRaisedTo18D             = Decimal.Parse("262144");

        #region Latch declarations
        public Latch    ml_SafeStateLatch;
        public Latch    ml_StatusLatch;
        public Latch    ml_GriffinWrite;
        public Latch    ml_GriffinReadAddr;
        public Latch    ml_GriffinRead;
        public Latch    ml_GriffinStatus;
        public Latch    ml_GriffinStatusMask;
        public Latch    ml_SegmentStartCount;
        public Latch    ml_SegmentControl;
        public Latch    ml_LoopCtrl;
        public Latch    ml_LoopGain;
        public Latch    ml_PretuneSlope;
        public Latch    ml_PretuneOffset;
        public Latch    ml_DelayComp;
        public Latch    ml_PostSweepDelayCounter;
        public Latch    ml_PostGateDelayCounter;
        public Latch    ml_MBCtrlDDSDivSync;
        public Latch    ml_MBCtrlDBPwrOn;
        public Latch    ml_MBCtrlPLLShort;
        public Latch    ml_MBCtrlDBThermProtectEn;
        public Latch    ml_MBCtrlAutoLockTrigger;
        public Latch    ml_MBCtrlMainCoilPrechargeDisable;
        public Latch    ml_StatusDBPwrStatus;
        public Latch    ml_SCDtoSCLStrobe;
        public Latch    ml_AD9520Ctrl;
        public Latch    ml_SweepDelayCounter;
        public Latch    ml_SkipIntSwpCount;
        public Latch    ml_StepStrobeCount;
        public Latch    ml_StepStrobeDelay;
        public Latch    ml_StepStrobeMode;
        public Latch    ml_PLLLockTimer;
        public Latch    ml_SweepStartUnlockMaskTimer;
        public Latch    ml_InterruptsStatus;
        public Latch    ml_InterruptsEnable;
        public Latch    ml_InterruptsClear;
        public Latch    ml_SRQStatus;
        public Latch    ml_SRQEnable;
        public Latch    ml_FPGAVersion;
        public Latch    ml_SegCntr;
        public Latch    ml_DebugTC;
        #endregion Latch declarations
        #region struct declarations
        private class SegmentControl
        {
            public byte LastSegment;
            public byte LOGateEnable;
            public byte ZeroSpan;
            public byte SyncMode;
            public byte LOReadyEnable;
            public byte ErrorMode;
            public byte GatedSwpstatusEnable;
            public byte RefDivide;
            public byte RefDivideX2;
            public byte ExtendLOReady;
            public byte StopFreqHold;
            public byte PretuneDACSampHold   = 0;
            public byte LODitherOn           = 0;
            public uint LatchValue
            {
                get
                {
                    // Packs the segment-control word; each field is masked to its bit width first,
                    // so an out-of-range value cannot spill into a neighbour. SyncMode takes two
                    // bits at 3-4, RefDivide five bits at 8-12; bits 14-15, 18-19 and 21 are never
                    // set.
                    return (uint) (  ((LastSegment          & 0x1)  << 0)
                                   + ((LOGateEnable         & 0x1)  << 1)
                                   + ((ZeroSpan             & 0x1)  << 2)
                                   + ((SyncMode             & 0x3)  << 3)
                                   + ((LOReadyEnable        & 0x1)  << 5)
                                   + ((ErrorMode            & 0x1)  << 6)
                                   + ((GatedSwpstatusEnable & 0x1)  << 7)
                                   + ((RefDivide            & 0x1F) << 8)
                                   + ((RefDivideX2          & 0x1)  << 13)
                                   + ((ExtendLOReady        & 0x1)  << 16)
                                   + ((StopFreqHold         & 0x1)  << 17)
                                   + ((PretuneDACSampHold   & 0x1)  << 20)
                                   + ((LODitherOn           & 0x1)  << 22));
                }
            }
        }

        private class LoopGain
        {
            public byte LoopGainAtten;
            public byte LbwNarrow;
            public byte LbwMid;
            public byte PllLpfSelect;
            public byte Int1Disable          = 0;
            public byte FLLoopGainAtten;
            public byte FLLbwNarrow          = 0;
            public byte FLLbwMid             = 0;
            public byte FLPllLpfSelect       = 0;
            public byte FLInt1Disable;

            public ushort LatchValue
            {
                get
                {
                    // Main-loop fields sit in bits 0-6 and the FL copies of the same fields in
                    // bits 7-13, so the word fits in a ushort.
                    return (ushort) (  ((LoopGainAtten  & 0x7) << 0)
                                     + ((LbwNarrow      & 0x1) << 3)
                                     + ((LbwMid         & 0x1) << 4)
                                     + ((PllLpfSelect   & 0x1) << 5)
                                     + ((Int1Disable    & 0x1) << 6)
                                     + ((FLLoopGainAtten& 0x7) << 7)
                                     + ((FLLbwNarrow    & 0x1) << 10)
                                     + ((FLLbwMid       & 0x1) << 11)
                                     + ((FLPllLpfSelect & 0x1) << 12)
                                     + ((FLInt1Disable  & 0x1) << 13));
                }
            }
        }

        private class LoopControl
        {
            public byte EsotDivide;
            public byte XAtten;
            public byte LoopMode;
            public byte XBand;
            public byte FastSweep;
            public byte NoiseFilter;
            public byte RefBPF               = 0;

            public uint LatchValue
            {
                get
                {
                    // EsotDivide is not masked, but as a byte it can only fill bits 0-7, below
                    // XAtten at bit 8.
                    return (uint) (  ((EsotDivide)        << 0)
                                   + ((XAtten     & 0xF)  << 8)
                                   + ((LoopMode   & 0x3)  << 12)
                                   + ((XBand      & 0x3)  << 14)
                                   + ((FastSweep  & 0x1)  << 16)
                                   + ((NoiseFilter& 0x1)  << 17)
                                   + ((RefBPF     & 0x3)  << 18));
                }
            }

        }
        #endregion struct declarations

        protected GriffinDDSControl m_DDSControl;
        private SignalConnection    m_SynthLODrive;
        private SignalConnection    m_Ref2400MHzPLLGainZero;
        private SignalConnection    m_Ref2400MHzPLLPole;
        private SignalConnection    m_RefToLOSelect;
        private SecondLOPlus        m_Reference;
        private HWCapabilitiesContainer m_HWCapability;
        protected ILBControl        m_BusCtrl;


        protected DDSFrequency      m_DDSSegStartFreq;
        private DDSFrequency        m_DDSSegStopFreq;
        private DDSFrequency        m_DDSSegPostStopFreq;
        private DDSFrequency        m_DDSSegStepFreq;
        private DDSFrequency        m_DDSSegIncrFreq;
        private DDSSynthMainADC     m_MainADC;
        private Gain                m_VDubbyaInputAttenuator;

        protected double            m_RefFreq;
        protected uint[]            m_XModeAttenBits;
        private double              m_YTOPretuneSlope;
        private double              m_YTOPretuneOffset;
        private double              m_DelayCompScale;
        private System.EventHandler m_EventHandler;
        private ushort              m_InterruptMask;
        private ushort              m_FpgaVersion;

        private bool                m_GriffinPoweredOn;
        private bool                m_SkewTrainingDoneDuringInit;

        /// <summary>
        /// Rows of the DDSDebugControl cal file; the numbers are DDSSynthesizer.LOControlConsts'
        /// indexes for the same rows.
        /// </summary>
        private enum DDSDebugControl
        {
            LOMode = 0,
            ClkHarmXModeMaxSpur = 1,
            MaxClkHarmonic = 2,
            DefeatShortDelay = 3,
            MaxStepFreqSpan = 4,
            SpurEffectiveBWWbpll_W = 8,
            SpurEffectiveBWWbpll_N = 9,
            SpurEffectiveBWLn = 10,
            SpurEffectiveBWXonly = 11,
            SpurEffectiveBWZeroSpan = 12,
            InitDitherState = 13,
            InitDEMPermuteState = 14,
            Ref2400MHzLBWSettleTime = 15,
        }

        /// <summary>
        /// Rows of the DDSSweepControl cal file (row number chosen).
        /// </summary>
        private enum DDSSyntheizerSweepControl
        {
            SweepDelayCompScale = 0,
        }

        /// <summary>
        /// Rows of the DDSConfigOptions cal file; 8 and 9 are the reference limits, as
        /// DDSSynthesizerRev1.DDSConfigRowChanged numbers them.
        /// </summary>
        private enum DDSConfigOptions
        {
            RefFreqMin = 8,
            RefFreqMax = 9,
        }

        private class MiscLOControlConsts
        {
            public const int GriffinRegAddrBits          = 7;
            public const int XModeBands                  = 4;
            public const int XModeAttenP0                = 15;
            public const int ZeroIntegratorLoopMax       = 100;
            public const int SyncModeAuto                = 0;
            public const int SyncModeIntSwp              = 3;
            public const int DelayCompMinimum            = 0;
            public const int DelayCompMidRange           = 2048;
            public const int DelayCompMaximum            = 4095;
            public const int UnlockTimerDefault          = 20;
            public const int UnlockTimerWBPLLN           = 200;
            public const int DefaultAutoLockCount        = 50000;
            public const int MaxAutoLockCount            = 65535;
            public const int MaxSweepDelay               = 16777215;
            public const int LockTimerDefault            = 5000;
            public const int LockTimerWBPLLN             = 15000;
            public const int AutoLockDoneStatus          = 0x20000000;
            public const int GriffinP0VrefABDacVal       = 42000;
            public const int MaxLoLockAttemtps           = 6;
            public const int GatedLOStepStrobeMode       = 1;
        }

        private class LOInterrupts
        {
            public const ushort SRQEnable   = 0x0001;
            public const ushort Relock      = 0x0002;
            public const ushort LockError   = 0x0004;
            public const ushort AutoLockFailed  = 0x0010;
            public const ushort AutoLockRelock  = 0x0020;
            public const ushort DBTempSensorError = 0x0800;
            public const ushort SSMIntrps   = LockError | AutoLockFailed;
            public const ushort SupportedInterrupts = Relock | LockError | AutoLockFailed | AutoLockRelock | DBTempSensorError;
        }

        #region constructor and destructor

        public DDSSynthesizerRev0()
        {
            m_XModeAttenBits = new uint[MiscLOControlConsts.XModeBands];
            for (int n = 0; n < MiscLOControlConsts.XModeBands; n++)
                m_XModeAttenBits[n] = MiscLOControlConsts.XModeAttenP0;

            m_RefFreq     = 0.0;
            m_SkewTrainingDoneDuringInit = false;
            m_GriffinPoweredOn = false;
            m_YTOPretuneSlope  = DDSSynthesizer.sm_DefaultYTOPretuneSlope;
            m_YTOPretuneOffset = DDSSynthesizer.sm_DefaultYTOPretuneOffset;
            m_DelayCompScale   = 1.0;
            m_StatusReporter = StatusReporter.Instance;
        }

        #endregion



        #region Spur info logged
        [AnalogDebugTestpoint("DDSSpurDataDDSStart")]
        public double   SpurStart
        {
            get
            {
                try
                {
                    return DDSSynthesizer.sm_SavedSpurData.SpurLoLimitDdsFreq;
                }
                catch
                {
                    return 0.0;
                }
            }
        }

        [AnalogDebugTestpoint("DDSSpurDataDDSStop")]
        public double   SpurStop
        {
            get
            {
                try
                {
                    return DDSSynthesizer.sm_SavedSpurData.SpurHiLimitDdsFreq;
                }
                catch
                {
                    return 0.0;
                }
            }
        }

        [AnalogDebugTestpoint("DDSSpurDataDDSHarm")]
        public int      SpurDDSHarm
        {
            get
            {
                try
                {
                    return DDSSynthesizer.sm_SavedSpurData.SpurDdsHarm;
                }
                catch
                {
                    return 0;
                }
            }
        }

        [AnalogDebugTestpoint("DDSSpurDataClkHarm")]
        public int      SpurClkHarm
        {
            get
            {
                try
                {
                    return DDSSynthesizer.sm_SavedSpurData.SpurClkHarm;
                }
                catch
                {
                    return 0;
                }
            }
        }

        [AnalogDebugTestpoint("DDSSpurDataXMode")]
        public int      SpurXMode
        {
            get
            {
                try
                {
                    return DDSSynthesizer.sm_SavedSpurData.AvoidXOnly;
                }
                catch
                {
                    return 0;
                }
            }
        }

        [AnalogDebugTestpoint("DDSSpurEffectiveBW")]
        public double   SpurEffectiveBW
        {
            get
            {
                return DDSSynthesizer.sm_SavedSpurBW;
            }
        }

        [AnalogDebugTestpoint("DDSSpurFreqOffset")]
        public double   SpurOffset
        {
            get
            {
                return DDSSynthesizer.sm_SavedSpurOffset;
            }
        }

        [AnalogDebugTestpoint("DDSPLLRefDivide")]
        public int      RefDivide
        {
            get
            {
                return DDSSynthesizer.sm_SavedR;
            }
        }

        [AnalogDebugTestpoint("DDSPLLEsotN")]
        public int      EsotN
        {
            get
            {
                return DDSSynthesizer.sm_SavedN;
            }
        }
        #endregion




        #region LOInterrupts
        protected ushort              InterruptEnableMask
        {
            set
            {
                // do not enable SRQ. The interrupt processing code will re-enable the SRQ

                this.ml_SRQEnable.Set( 0, false );

                // SRQEnable is stripped before the mask is saved, so m_InterruptMask only ever
                // holds real interrupt bits.
                ushort mask = this.m_InterruptMask = (ushort) (value & ~LOInterrupts.SRQEnable);

                // SRQ is set in the enable latch only when at least one interrupt is enabled; an
                // all-zero mask leaves SRQ off.
                if ( mask != 0 ) mask |= LOInterrupts.SRQEnable;

                this.ml_InterruptsEnable.Set( mask, false );



            }
        }

        protected ushort              InterruptClear
        {
            set
            {
                ushort clearFlags = (ushort) (value & ~LOInterrupts.SRQEnable);

                // A value of zero means "clear whatever is pending": the status is read and only
                // its set bits are written, and nothing is written when none are set.
                if ( clearFlags == 0 )
                {
                    clearFlags = (ushort) (this.InterruptStatus & ~LOInterrupts.SRQEnable);

                    if ( clearFlags != 0 )
                        this.ml_InterruptsClear.Set( clearFlags, false );

                }
                else
                {
                    this.ml_InterruptsClear.Set( clearFlags, false );
                }
            }
        }

        protected ushort                InterruptStatus
        {
            get
            {
                ushort status = 0;

                this.ml_InterruptsStatus.Get( ref status );

                return status;
            }

        }

        protected ushort              SRQStatus
        {
            get
            {
                ushort status = 0;

                this.ml_SRQStatus.Get( ref status );

                return status;
            }
        }
        #endregion LOInterrupts






        #region bind hardware

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            thisLO = this;
            this.m_SynthLODrive = hwMgr.GetHardware("SynthLODrive") as SignalConnection;
            this.m_Ref2400MHzPLLGainZero = hwMgr.GetHardware("Ref2400MHzPLLGainZeroSwitch") as SignalConnection;
            this.m_Ref2400MHzPLLPole = hwMgr.GetHardware("Ref2400MHzPLLPoleSwitch") as SignalConnection;
            this.m_RefToLOSelect = hwMgr.GetHardware("Ref4800MHz7200MHzSwitch") as SignalConnection;
            this.m_Reference = hwMgr.GetHardware("SecondLO") as SecondLOPlus;
            this.m_DDSControl = hwMgr.GetHardware("GriffinDDSControl") as GriffinDDSControl;
            this.m_DDSSegStartFreq = hwMgr.GetHardware("DDSSegStartFreq") as DDSFrequency;
            this.m_DDSSegStopFreq = hwMgr.GetHardware("DDSSegStopFreq") as DDSFrequency;
            this.m_DDSSegPostStopFreq = hwMgr.GetHardware("DDSSegPostStopFreq") as DDSFrequency;
            this.m_DDSSegStepFreq = hwMgr.GetHardware("DDSSegStepFreq") as DDSFrequency;
            this.m_DDSSegIncrFreq = hwMgr.GetHardware("DDSSegIncrFreq") as DDSFrequency;
            this.m_MainADC = hwMgr.GetHardware("DDSSynthMainADC") as DDSSynthMainADC;
            this.m_VDubbyaInputAttenuator = hwMgr.GetHardware("VDubbyaInputAttenuator") as Gain;

            // Get bus controller
            this.m_BusCtrl = hwMgr.GetIlbController( this.Suffix ) as ILBControl;

            if ( this.m_BusCtrl != null )
            {
                this.m_BusCtrl.SRQnInterrupt += this.m_EventHandler = new EventHandler( StatusInterrupt );
            }
            // add Griffin data to Griffin on cal signals
            PelraRel.SAPhysics.AlignData.AlignDataFactory dataFactory = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance;

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile griffDataFile =
                        dataFactory.GetCalFile( "DDSInitInfos" ) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if ( griffDataFile != null )
                griffDataFile.ItemChanged += this.m_GriffinInfoHandler = new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler( GriffinInfosRowChanged );

            griffDataFile = dataFactory.GetCalFile( "DDSDebugControl" ) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if ( griffDataFile != null )
                griffDataFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler( DebugControlRowChanged );

            griffDataFile = dataFactory.GetCalFile( "DDSSweepControl" ) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if ( griffDataFile != null )
                griffDataFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler( SweepControlRowChanged );

            griffDataFile = dataFactory.GetCalFile( "DDSConfigOptions" ) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if ( griffDataFile != null )
                griffDataFile.ItemChanged += this.m_ConfigOptionHandler = new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler( DDSConfigRowChanged );

            m_HWCapability = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;

            this.ml_SafeStateLatch.Bind(hwMgr);
            this.ml_StatusLatch.Bind(hwMgr);
            this.ml_GriffinWrite.Bind(hwMgr);
            this.ml_GriffinReadAddr.Bind(hwMgr);
            this.ml_GriffinRead.Bind(hwMgr);
            this.ml_GriffinStatus.Bind(hwMgr);
            this.ml_GriffinStatusMask.Bind(hwMgr);
            this.ml_SegmentStartCount.Bind(hwMgr);
            this.ml_SegmentControl.Bind(hwMgr);
            this.ml_LoopCtrl.Bind(hwMgr);
            this.ml_LoopGain.Bind(hwMgr);
            this.ml_PretuneSlope.Bind(hwMgr);
            this.ml_PretuneOffset.Bind(hwMgr);
            this.ml_DelayComp.Bind(hwMgr);
            this.ml_DebugTC.Bind(hwMgr);
            this.ml_PostSweepDelayCounter.Bind(hwMgr);
            this.ml_PostGateDelayCounter.Bind(hwMgr);
            this.ml_MBCtrlDDSDivSync.Bind(hwMgr);
            this.ml_MBCtrlDBPwrOn.Bind(hwMgr);
            this.ml_MBCtrlPLLShort.Bind(hwMgr);
            this.ml_MBCtrlDBThermProtectEn.Bind(hwMgr);
            this.ml_MBCtrlAutoLockTrigger.Bind(hwMgr);
            this.ml_MBCtrlMainCoilPrechargeDisable.Bind(hwMgr);
            this.ml_StatusDBPwrStatus.Bind(hwMgr);
            this.ml_SCDtoSCLStrobe.Bind(hwMgr);
            this.ml_AD9520Ctrl.Bind(hwMgr);
            this.ml_SweepDelayCounter.Bind(hwMgr);
            this.ml_SkipIntSwpCount.Bind(hwMgr);
            this.ml_StepStrobeCount.Bind(hwMgr);
            this.ml_StepStrobeDelay.Bind(hwMgr);
            this.ml_StepStrobeMode.Bind(hwMgr);
            this.ml_PLLLockTimer.Bind(hwMgr);
            this.ml_SweepStartUnlockMaskTimer.Bind(hwMgr);
            this.ml_InterruptsStatus.Bind(hwMgr);
            this.ml_InterruptsEnable.Bind(hwMgr);
            this.ml_InterruptsClear.Bind(hwMgr);
            this.ml_SRQStatus.Bind(hwMgr);
            this.ml_SRQEnable.Bind(hwMgr);
            this.ml_FPGAVersion.Bind(hwMgr);
            this.ml_SegCntr.Bind(hwMgr);
            
        }
        #endregion bind hardware




        #region shutdown and init stuff

        public override void Init()
        {
            // Unlocks are not reported during Init, so the first programming pass cannot throw "LO
            // Unlock"; the report is cleared at the end.
            SuppressUnlockReporting = true;     // don't report unlocks while DDS is turned on
            base.Init();

			DDSSynthesizer.ClearSpurData();

            this.InterruptEnableMask    = 0;
            this.InterruptClear         = 0;

            //Add LO capabilities
            if (this.m_HWCapability != null)
                this.m_HWCapability.AddLOCapabilities(this.Name, this.LOCapabilityContainer);

            if ( this.m_SynthLODrive != null )
                this.m_SynthLODrive.SignalOn = true;

            // Set up the default reference of 7.2 GHz
            SetRefFrequency(7.2e9);

            // Perform instrument startup tests
            InitGriffin();
            m_DDSControl.InitVRefAnB();

            // system clock divider start up
            InitDDSDivider();
            this.ml_DebugTC.Set( (byte) 1, false ); // 0 => daisy chain IDX, 1 => separate, 2 => synch
            this.ml_PostSweepDelayCounter.Set( 0, false );

            this.ml_MBCtrlMainCoilPrechargeDisable.Set( (byte) 1, false );

            SuppressUnlockReporting = false;
            ReportClearUnlock();

        }

        public override void Shutdown()
        {
            this.ml_SRQEnable.Set( 0, false );
            this.ml_MBCtrlDBThermProtectEn.Set( 0, false );
            this.ml_MBCtrlDBPwrOn.Set( 0, false );
            this.m_GriffinPoweredOn = false;
            this.ml_MBCtrlMainCoilPrechargeDisable.Set( (byte) 0, false );
            // safe state SSI latch, truns off DDS synth analog control
            this.ml_SafeStateLatch.Set((byte)1, false);

            // release interrupt event handler
            if ( this.m_BusCtrl != null && this.m_EventHandler != null )
            {
                this.m_BusCtrl.SRQnInterrupt -= this.m_EventHandler;
            }
            this.m_EventHandler = null;

            // release callback
            if ( this.m_GriffinInfoHandler != null )
            {
                ( PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile( "DDSInitInfos" ) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile ).ItemChanged -= m_GriffinInfoHandler;
                this.m_GriffinInfoHandler = null;
            }

            base.Shutdown();
        }
        #endregion shutdown and init stuff








        #region SSM stuff
        /// <summary>
        /// This method is called by HADS when a set of LO segments is about to be sent to the LOs.
        /// Note that HADS calls methods in order, for instance, BackupGateControlStep may need information
        /// in LODataAcqSegments produced by PostPreviewFullSweep
        /// </summary>
        /// <param name="segments">
        /// A SweepSegmentInfo is an array of LODataAcqSegments. A LODataAcqSegmentsis is all the state needed by the LOs.
        /// An array of LODataAcqSegments makes up a set of LO segments (i.e. SweepSegements).
        /// </param>
        public override void PostPreviewFullSweep( System.Collections.Generic.IList<SweepSegmentInfo> segments )
        {
            LODataAcqSegment lastSeg = null;
            LODataAcqSegment firstSeg = null;

            SweepSegmentInfo segment = new SweepSegmentInfo();

            // insert transition segments between nonadjacent data acq segments
            //
            for( int i=0; i<segments.Count; i++ )
            {
                segment = segments[i];
                for( int segN=0; segN<segment.LOSegments.Count; segN++ )
                {
                    LODataAcqSegment loSegment = (LODataAcqSegment)segment.LOSegments[segN];
                    LODataAcqSegment nextLoSegment;
                    LODataAcqSegment[] transitionSegments;

                    if( firstSeg == null ) {
                        firstSeg = loSegment;
                    }

                    // modified so that transition segment added wiht no first point
                    if( ( loSegment.SegmentType != SegmentType.DataAcq ) || ( loSegment.TGState == true ) )
                        continue;

                    // The last LO segment of a sweep segment pairs with the first LO segment of
                    // the next sweep segment; the very last one has no pair and is only recorded.
                    if( ( segment.LOSegments.Count - 1 ) == segN ) {
                        if( i == ( segments.Count - 1 ) ) {
                            // there is nothing else to do
                            lastSeg = loSegment;
                            continue;
                        } else {
                            SweepSegmentInfo nextSegment = segments[i + 1];
                            nextLoSegment = (LODataAcqSegment)nextSegment.LOSegments[0];
                        }
                    } else {
                        nextLoSegment = (LODataAcqSegment)segment.LOSegments[segN + 1];
                    }

                    // lastSeg ends as the final data-acq segment and is used for the wrap-around
                    // transition back to the first segment.
                    lastSeg = nextLoSegment;

                    // skip pairs where this is a transition segment and the next sweep segment is data acq
                    transitionSegments = CalcTransitionSegments( loSegment, nextLoSegment );
                    for( int tSegN = 0; tSegN < transitionSegments.Length; tSegN++ ) {
                        LODataAcqSegment transSeg = transitionSegments[tSegN];
                        // Pre-incrementing segN skips the segments just inserted, so transitions
                        // are never paired with each other.
                        segment.LOSegments.Insert( ++segN, transSeg );
                    }
                }
            }

            // Add transition segments between the end of the last segment and the begining of the first segment
            //
            if( ( firstSeg != null ) && ( lastSeg != null ) ) {
                if( firstSeg != lastSeg ) {
                    LODataAcqSegment[] transitionSegments = CalcTransitionSegments( lastSeg, firstSeg );

                    for( int tSegN = 0; tSegN < transitionSegments.Length; tSegN++ ) {
                        LODataAcqSegment transSeg = transitionSegments[tSegN];
                        // The wrap-around transitions are appended to the last sweep segment
                        // visited by the loop above.
                        segment.LOSegments.Insert( segment.LOSegments.Count, transSeg );
                    }
                } else {
                	
					// make transition segment from last to first if freq changed too much		
	                if( ((LOMode.External != firstSeg.LOMode) && 
	                	 Math.Abs(firstSeg.Stop.LOFreq - firstSeg.Start.LOFreq) > 500.0 )) {
	                	
	                    LODataAcqSegment transitionSegment = FillTransitionSegment( firstSeg.Stop.LOFreq, firstSeg.Start.LOFreq, firstSeg );
	                    transitionSegment.Apply();
	                    segment.LOSegments.Insert(segment.LOSegments.Count, transitionSegment );
	                }
                }
            }
        }

        /// <summary>
        /// This method is called by HADS just prior to sending the LO segments to the LO drivers.
        /// </summary>
        /// <param name="segments">
        /// Collection of LO segments (i.e. SweepSegmentInfos).
        /// </param>
        public override void InitializeFullSweep
                (
                    System.Collections.Generic.IList<SweepSegmentInfo> segments
                )
        {
            SetupFullSweep( segments, true );
        }

        /// <summary>
        /// This method is called by HADS at the end of all settling wait times and just before the actual sweep starts.
        /// </summary>
        public override void DisableSSM()
        {
            ushort ssmIsEnabled = (ushort) m_DDSControl.ml_CtrlSSMEn.Value;

            if ( ssmIsEnabled != 0 )
            {
                m_DDSControl.ml_CtrlSSMEn.Set(      0, false );
                m_DDSControl.ml_CtrlSwpRun.Set(     0, false );
                // reset sweep reset to prep for next start
                m_DDSControl.ml_CtrlSwpRst.Set( 0, false );

                // After SSM is turned off, only the temperature interrupt stays enabled, and only
                // while the board is powered.
                this.InterruptEnableMask = (ushort) 
                                           (m_GriffinPoweredOn ? LOInterrupts.DBTempSensorError : 0);
                this.InterruptClear      = 0;

                if ( this.m_BusCtrl != null )
                    this.m_BusCtrl.SyncIo();
            }
        }

        /// <summary>
        /// This method is called by HADS to enable the data-analysis sweep output.
        /// </summary>
        public override void EnableSSM()
        {
            ushort ssmIsEnabled = (ushort) m_DDSControl.ml_CtrlSSMEn.Value;

            if ( ssmIsEnabled == 0 )
            {
                this.InterruptClear = 0;
                // Pending interrupts are cleared before lock errors are enabled, so stale unlocks
                // from programming are not reported.
                this.InterruptEnableMask = (ushort) 
                                           (LOInterrupts.SSMIntrps |
                                           (m_GriffinPoweredOn ? LOInterrupts.DBTempSensorError : 0));

                m_DDSControl.ml_CtrlSwpRst.Set( 1, false );
                m_DDSControl.ml_CtrlSSMEn.Set( 1, false );

                if ( this.m_BusCtrl != null )
                    this.m_BusCtrl.SyncIo();
            }
        }

        /// <summary>
        /// This method is called by HADS just prior to EnableSSM.
        /// </summary>
        public override void ResetStartCounter() 
        {
            if( StartCounterNeedsReset ) {
                DisableSSM();
                this.ml_SegmentStartCount.Set( 0, false );
                m_DDSControl.ml_Strobe.Set( 2, false );

                if (this.m_BusCtrl != null)
                   this.m_BusCtrl.SyncIo();
            } 
            else 
            {
                int ssmCount = 0;
                // A retrigger reset is issued only for pages of at most two segments with exactly
                // one swept data-acq segment, or once the segment counter has moved.
                if( LOSegments.CurrentPage.Count <= 2 )
                {
                    for( int i=0; i<LOSegments.CurrentPage.Count; i++ )
                    {
                        LODataAcqSegment loSegment = LOSegments.CurrentPage[i];
                        if( loSegment.SegmentType == SegmentType.DataAcq ) {
                            if( ( loSegment.SweepMode & LOSweepMode.Tune ) == 0 ) {
                                if( ( loSegment.SweepMode & LOSweepMode.ZeroSpan ) == 0 ) {
                                    ssmCount++;
                                }
                            }
                        }
                    }
                    ulong segCntr = this.ml_SegCntr.Value;
                    if( (ssmCount == 1) || ( segCntr > 0 ) ) {
                        // 1 SSM count means only 1 data acq segment, reset before sweep will retrigger the SSM-mode
                        // SSM reset during an sweep is only done when triggering is on and data acq segment is the last segment
                        //  to be played. If segCntr is > 0 then we don't expect any more triggers and an SSM reset won't harm.
                        m_DDSControl.ml_Strobe.Set( 0x200, false ); // turns software controlled SSM reset line on
                    }
                }
            }
        }

        /// <summary>
        ///  This method is called by HADS in order to pass data to HW for gate control.
        ///  It is called on each segment for software backup.
        /// </summary>
        public override void SoftwareGateControlBackupStep()
        {
        }
        #endregion SSM stuff


        public override void SetupSweep(double startFreq, double stopFreq,
                                      double sweepTime, int nBuckets)
        {
            Sweep(startFreq, stopFreq, sweepTime,  PelraRel.Physics.LOMode.YIG);
        }

        /// <summary>
        /// Create a sweep list, program the LOs, and enable the sweep outputs.
        /// </summary>
        /// <param name="freq">Tune frequency</param>
        public override void Tune( double freq )
        {
            Tune( freq, PelraRel.Physics.LOMode.YIG );
        }

        /// <summary>
        /// Create a sweep list, program the LOs, and enable the sweep outputs.
        /// </summary>
        /// <param name="freq">Start Frequency</param>
        /// <param name="sweepTime">Sweep Time</param>
        /// <param name="loMode">The SA LO mode to use to generate the sweeps</param>
        public override void Sweep( double startFreq, double stopFreq, double sweepTime, PelraRel.Physics.LOMode loMode )
        {
            List<SweepSegmentInfo> segments = new List<SweepSegmentInfo>();

            SpecifyLOFreqs = true;

            // calculate capability for given loMode and preamp in/out
            IList<CapabilityItem> ci = CalculateCapability(loMode,new PreampSetting(PelraRel.Physics.PreAmpMode.Off));

            int bandBreakIndex=-1;
            // using the capability table, find the band and adjust the start and stop freq. to be within the band
            for (int i=0;i<(ci.Count-1);i++)
            {
                double low  = ci[i].Frequency;
                double high = ci[i+1].Frequency;

                if (startFreq >= low && startFreq < high)
                {
                    bandBreakIndex=i;

                    // The stop frequency is clipped to the top of the capability band that holds
                    // the start frequency; a start outside every band leaves bandBreakIndex at -1.
                    if (stopFreq > high)
                    {
                        stopFreq = high;
                    }
                    break;
                }
            }

            // set up first segment
            SweepSegmentInfo sweepSegment = new SweepSegmentInfo();
            sweepSegment.RequestedStartFreq = startFreq;
            sweepSegment.StartFreq          = startFreq;

            sweepSegment.RequestedStopFreq  = stopFreq;
            sweepSegment.StopFreq           = stopFreq;

            sweepSegment.SweepTime  = sweepTime;
            sweepSegment.LOMode     = loMode;
            sweepSegment.BandBreakIndex = bandBreakIndex;
            segments.Add( sweepSegment );

            // set up final flyback segment
            sweepSegment = new SweepSegmentInfo();
            sweepSegment.RequestedStartFreq = stopFreq;
            sweepSegment.StartFreq          = stopFreq;

            sweepSegment.RequestedStopFreq  = startFreq;
            sweepSegment.StopFreq           = startFreq;

            // The flyback runs at one tenth of the sweep time.
            sweepSegment.SweepTime  = sweepTime / 10.0;
            sweepSegment.LOMode     = loMode;
            sweepSegment.BandBreakIndex = bandBreakIndex;
            segments.Add( sweepSegment );

            // call standard setup function
            PreviewFullSweep(segments);
            SweepSegmentInfo[] segmentPage = segments.ToArray();
            InitializeFullSweep( segmentPage );

            EnableSSM();
        }

        /// <summary>
        /// Create a single segment sweep, program the LOs, and enable the sweep outputs.
        /// </summary>
        /// <param name="freq">Tune frequency</param>
        /// <param name="loMode">The SA LO mode to use to generate the sweeps</param>
        public override void Tune( double freq, PelraRel.Physics.LOMode loMode )
        {
            BandLock = -1;
            LOBandLock = -1;
            this.GateMethod = PelraRel.Physics.GateMethod.Software; //Required for Gating when ZeroSpan
            this.GateType = PelraRel.Physics.GateType.Level;
            this.TGState = false;
            this.RFPreselStepMode = false;
            // calculate a sweep segment to tune to the requested frequency
            // set up first segment
            SweepSegmentInfo sweepSegment = new SweepSegmentInfo();
            sweepSegment.StartFreq = freq;
            sweepSegment.StopFreq = freq;
            sweepSegment.SweepTime = 0.001; // for minimum ramp rate calculation
            sweepSegment.LOMode = loMode;
            BandBreakInfo bandBreak;

            int i = 0;
            for (; i < this.BandBreaks.Count; i++)
            {
                bandBreak = this.BandBreaks[i];
                if ((bandBreak.Start <= freq) && (bandBreak.Stop >= freq))
                {
                    break;
                }

                // A frequency outside every band break throws on the last entry; with no band
                // breaks at all, the index stays at 0.
                if (i == this.BandBreaks.Count-1)
                {
                    throw new Exception( "DDSSynthesizerRev1::Tune()" );
                }
            }
            sweepSegment.BandBreakIndex = i;

            List<SweepSegmentInfo> segments = new List<SweepSegmentInfo>();
            segments.Add( sweepSegment );
            PreviewFullSweep( segments );
            SweepSegmentInfo[] segments2 = new SweepSegmentInfo[1];
            segments2 = segments.ToArray();
            PostPreviewFullSweep( segments2 );
            SetupFullSweep( segments2, false );

            InitNewSweep( segments2[0] );

            EnableSSM();
        }

        /// <summary>
        /// Set the LO reference frequency
        /// </summary>
        /// <param name="refFreq">Reference frequency in Hz</param>
        public override void SetRefFrequency( double refFreq )
        {
            // Nothing is rewritten when the frequency is unchanged, so a repeat call has no side
            // effects.
            if ( refFreq != this.m_RefFreq )
            {
                this.m_RefFreq = refFreq;

                this.m_DDSSegStartFreq.RefFreq = refFreq;
                this.m_DDSSegStopFreq.RefFreq = refFreq;
                this.m_DDSSegPostStopFreq.RefFreq = refFreq;
                this.m_DDSSegStepFreq.RefFreq = refFreq;
                this.m_DDSSegIncrFreq.RefFreq = refFreq;

                bool refSelect = false;
                // References above 4.9 GHz select the other LO reference path; the 7.2 GHz default
                // used in Init is one of them.
                if (refFreq > 4.9E9)
                    refSelect   = true;
                else
                    refSelect   = false;

                this.m_RefToLOSelect.SignalOn = refSelect;
           }
        }

        /// <summary>
        /// Perform YTO pretune DAC alignment for converting frequency to voltage.
        /// </summary>
        /// returns an array of doubles, element 0 filled with pass or fail, other elements
        ///  filled with data for cal files.
        public override double[] AlignYTOPretuneDAC()
        {
            double[] dataArray = new double[5];
            bool testPass = true;
            int tryN;
            int pdac1     = 0;
            int pdac2     = 0;

            // disable ssm
            DisableSSM();

            // synch DC offset of downconvertion system to magnets.
            m_MainADC.ADCVoffsetAlignment();

            // Tune to low YTO align freq to enable YTO power supply
            Tune( YTOPretuneAlignFreqLow * 1e6 );

            // zeroIntegratorVoltage at low YTO
            tryN = 0;
            do
            {
                PhysicsTrace.Trace(TraceEventType.Information, "DDSSynthesizerRev0::AlignYTOPretuneDAC() - Align low Freq");
                testPass = ZeroIntegratorVoltage( YTOPretuneAlignFreqLow, ref pdac1 );
            } while (((testPass == false) && (++tryN < 5)));

            if ( testPass == false )
            {
                PhysicsTrace.Trace( TraceEventType.Critical,
                    "DDSSynthesizerRev0::AlignYTOPretuneDAC() - Low Freq test failed");
                // Negative codes tell the caller which stage failed: -1 low, -2 high, -3 slope out
                // of limit.
                dataArray[0] = -1.0;
                return dataArray;
            }

            // tune to high YTO align frequency
            Tune( YTOPretuneAlignFreqHigh * 1e6 );

            // zeroIntegratorVoltage at high YTO
            tryN = 0;
            do
            {
                PhysicsTrace.Trace(TraceEventType.Information, "DDSSynthesizerRev0::AlignYTOPretuneDAC() - Align high Freq");
                testPass = ZeroIntegratorVoltage( YTOPretuneAlignFreqHigh, ref pdac2 );
            } while ( (testPass == false) && (++tryN < 5));

            if ( testPass == false )
            {
                PhysicsTrace.Trace( TraceEventType.Critical,
                    "DDSSynthesizerRev0::AlignYTOPretuneDAC() - High Freq test failed");
                dataArray[0] = -2.0;
                return dataArray;
            }

            // calculate slope and offset
            m_YTOPretuneSlope = 5000.0 / (pdac2 - pdac1);
            m_YTOPretuneOffset = YTOPretuneAlignFreqLow - m_YTOPretuneSlope * pdac1;

            // If the slope is too far off, something went wrong in the alignment procedure.
            // Use the defaults then and flag the error.
            SourceLevels tLevel = PhysicsTrace.TraceLevel;
            testPass = Math.Abs( m_YTOPretuneSlope - DDSSynthesizer.sm_DefaultYTOPretuneSlope ) <= DDSSynthesizer.sm_SlopeDeviationLimit;
            // The slope and offset are logged when the check fails, or when Information tracing is
            // enabled even on a pass.
            if ( testPass == false || tLevel.HasFlag( (SourceLevels)TraceEventType.Information ) )
            {
                StringBuilder errorNote = new StringBuilder();
                errorNote.Append( "DDSSynthesizerRev0::AlignYTOPretuneDAC(): Slope= " );
                errorNote.Append( m_YTOPretuneSlope );
                errorNote.Append( ", Offset= " );
                errorNote.Append( m_YTOPretuneOffset );
                if (testPass == false) 
				{
                    errorNote.Append(".\n  FAIL. Using default slope and offset.");
                    m_YTOPretuneSlope = DDSSynthesizer.sm_DefaultYTOPretuneSlope;
                    m_YTOPretuneOffset = DDSSynthesizer.sm_DefaultYTOPretuneOffset;
                    dataArray[0] = -3;
                }
                PhysicsTrace.Trace(TraceEventType.Critical, errorNote.ToString());
            }
            if ( testPass )
            {
                // alignment passed
                dataArray[0] = 1.0;
            }
            dataArray[1] = m_YTOPretuneSlope;
            dataArray[2] = m_YTOPretuneOffset;
            // This expresses the same slope per volt, taking 16384 counts as 10 V.
            dataArray[3] = 5000.0 / (10.0 * ((pdac2 - pdac1) / 16384.0));

            return dataArray;

        }
        #region griffin stuff

        /// <summary>
        /// Check the serial data link between the Griffin on the main board and the Griffin on the
        /// DDS digital board.
        /// </summary>
        /// <returns>
        /// true if the link is good
        /// </returns>
        private bool CheckSerialLinkBetweenMainAndJYN()
        {
            bool linkOK = false;    // default to failure

            //write a 23 (0x17) to 4G Static Config Reg address (register 106)
            //read a static config reg (4G) via the fast path; need to do the write
            //    to set the address of the register to read
            //read 0x17 from Fast Port 0 read resulting in SYNTH_INTF_ERR_L to assert high;
            //    register 79, bit 1, SYNTH_INTF_ERR will be asserted to 1

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile( "DDSInitInfos" ) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;

            this.ml_SegmentStartCount.Set( 23, false ); // loads value into Griffin 4G Static Config Reg
            m_DDSControl.ml_Strobe.Set( 0x2, false ); // strobes the Griffin Static Config Reg
            // The test value 23 is sent through the static config register and read back through
            // the segment counter. A mismatch also marks the skew and pretune calibration data
            // with -1.
            ulong regSegCounter = this.ml_SegCntr.Value;
            if( regSegCounter == 23 ) {
                // Problem with trying to update a file from with the setter of its value. Have to retrieve registry value, change it, save the registry value
                file.SetValue( (int)PelraRel.Physics.CalData.DDSInitInfos.DDSSerialLink, 1, true );
                file.Update();
                linkOK = true;
            } else {
                file.SetValue( (int)PelraRel.Physics.CalData.DDSInitInfos.DDSSerialLink, 0, true );
                file.Update();
                file = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile( "DDSFastPortSkewRegisterValues" ) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                file.SetValue( (int)PelraRel.Physics.CalData.DDSSkewRegisterValues.Register00, -1, true ); // original value was hacked to -1
                file.Update();
                file = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile( "DDSYTOPretuneCal" ) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                file.SetValue( (int)PelraRel.Physics.CalData.DDSYTOPretune.Pdac1, -1, true );
                file.Update();
            }
            return ( linkOK );
        }

        /// <summary>
        /// Turn on power to the Griffin, initialize the Griffin registers, and setup the
        /// temperature trip points
        /// </summary>
        public override void InitGriffin()
        {
            int status;

            PelraRel.Physics.Timing.DelayTimer timer = new PelraRel.Physics.Timing.DelayTimer( );

            // turn off the temp sensor
            this.ml_MBCtrlDBThermProtectEn.Set( 0, false );
            // smart fast power on, turn db on and off to insure Griffin
            // comes up in a know state.
            if ( m_GriffinPoweredOn )
            {
                this.ml_MBCtrlDBPwrOn.Set( 0, false );
                this.m_GriffinPoweredOn =  false;

                this.InterruptEnableMask = (ushort) (m_InterruptMask & ~LOInterrupts.DBTempSensorError);
                this.IoDelay( DBResetWait );
                this.ml_MBCtrlDBPwrOn.Set( 1, false );
                this.IoDelay( 0.55 );
            }
            else
            {
                this.ml_MBCtrlDBPwrOn.Set( 1, false );
                this.IoDelay( 0.55 );
            }

            // wait for power supply to power up
            uint db_pwrStatus = 0;
            timer.SetDelay( ProgramLOControllerLockWait );
            do
            {
                this.IoDelay( PollWaitPeriod );
                this.ml_StatusDBPwrStatus.Get( ref db_pwrStatus );
            } while ( db_pwrStatus == 0 && ( timer.DelayDone( ) == false ) );
            PelraRel.Physics.Timing.SystemTimer.Tarry( DBPowerOnWait ); // avoids receiving 5V just before digital board powerup, causing initialization errors

            // do we have power on the DB?
            if ( db_pwrStatus == 0 )
            {
                if ( SimulatedHardware == false )
                {
                    //Shutdown the module
                    this.ml_MBCtrlDBPwrOn.Set( 0, false );

                    //Give the user some info on how to fix the problem
                    String msgString = "InitGriffin() - LO DDS status: Power on failure";
                    PhysicsTrace.PostToLog( System.Diagnostics.EventLogEntryType.Error, msgString );
                }
            }
            // is the LO->digiboard serial bus ok?
            else if ( CheckSerialLinkBetweenMainAndJYN( ) == false )
            {
                if ( SimulatedHardware == false )
                {
                    //Shutdown the module
                    this.ml_MBCtrlDBPwrOn.Set( 0, false );

                    String msgString = "InitGriffin() - LO DDS status: Serial Link failure";
                    PhysicsTrace.PostToLog( System.Diagnostics.EventLogEntryType.Error, msgString );
                }
            }
            // bus ok, do griffin initialization
            else
            {
                this.m_GriffinPoweredOn = true;

                // bring griffin out of reset.
                //Must do this before anything can be written to the Griffin
                m_DDSControl.PowerUp( );
                m_DDSControl.ResetGriffin( );

                WriteGriffin( 99, 0 );
                WriteGriffin( 104, 39144 );     // NOTE! The Griffin initialization code uses LO System clock as data clock
                WriteGriffin( 105, 0 );
                WriteGriffin( 101, 24 );
                WriteGriffin( 64, 0x0004 );
                m_DDSControl.ml_Strobe.Set( 0x0100, false );
                WriteGriffin( 64, 0x2000 );
                // In some instances, the INIT ran enough times that the fast serial port died.
                // Therefore, forcing a couple of checks and re-inits.
                int N_INIT_tries = 0;
                System.Text.StringBuilder sb = new System.Text.StringBuilder( );
                sb.Append( "Init Griffin status = " );
                do
                {
                    WriteGriffin( 64, 0x1000 );
                    WriteGriffin( 64, 0x4000 );
                    WriteGriffin( 61, 1 );

                    WriteGriffin( 72, 262143 );
                    WriteGriffin( 73, 63 );
                    WriteGriffin( 74, 262143);
                    WriteGriffin( 75, 63 );
                    WriteGriffin( 17, 0x20200 );
                    WriteGriffin( 49, 0x20200 );
                    WriteGriffin( 63, 1 );
                    WriteGriffin( 17, 0 );
                    WriteGriffin( 49, 0 );

                    WriteGriffin( 16, 32767 );
                    WriteGriffin( 7, 54613 );

                    status = ReadGriffinStatusReg() & 0x1FFF;
                    sb.AppendFormat( "0x{0:x}, ", status );
                    N_INIT_tries++;
                } while( ( status != 0 ) && ( N_INIT_tries <= 5 ) );
                PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Error, sb.ToString());
                WriteGriffin(70, 2);	//Reset Griffin Fastpath fifos after TMU INIT
                WriteGriffin(87, 239);
                WriteGriffin( 97, 7);
                WriteGriffin( 96, 7152);
                WriteGriffin( 95, 0 );
                WriteGriffin( 94, 61439);
                WriteGriffin( 93, 262143);
                WriteGriffin( 92, 262143);
                WriteGriffin( 91, 262143);
                WriteGriffin( 90, 262143);
                WriteGriffin( 89, 262143);
                WriteGriffin( 88, 262143);

                // m_SkewTrainingDoneDuringInit is not yet set during this call, so full skew
                // training runs here; setting it afterwards makes the next InitGriffinFastPort
                // call only read the results.
                this.InitGriffinFastPort( );

                //End: Initialize Griffin

                this.m_SkewTrainingDoneDuringInit = true;

                // the first time the synth is started dither and perm are enabled.  This avoids startup problems.
                // If dither and/or alt mode are configued to be off, then the settings are restored
                SetGriffinDither( DDSSynthesizer.sm_InitDitherState );
                SetGriffinDEMPermute( DDSSynthesizer.sm_InitDEMPermuteState );
                //End:  Initalize Griffin fastport parameters

                // setup ADs
                m_DDSControl.InitADCADS1258( );
                m_DDSControl.InitTempSensorADT7461( );

                // enable interrupts only if module powered up
                if ( m_GriffinPoweredOn )
                {
                    this.InterruptClear      = LOInterrupts.DBTempSensorError;
                    this.InterruptEnableMask = (ushort) (m_InterruptMask | LOInterrupts.DBTempSensorError);
                }
                // turn on the temp sensor
                this.ml_MBCtrlDBThermProtectEn.Set( 1, false );
                this.m_DDSControl.ml_CtrlDebugSelect.Set(7, false);
            }
        }

        public override void RecoverGriffin()
        {
            // Register 101 is taken to 20 and back to 24 before the same reinit sequence that
            // InitGriffin uses.
            WriteGriffin( 101, 20 );
            WriteGriffin( 101, 24 );
            WriteGriffin( 64, 0x0004 );
            m_DDSControl.ml_Strobe.Set( 0x0100, false );
            SystemTimer.Tarry( 0.001 ); // 1 ms delay
            WriteGriffin( 64, 0x2000 );
            this.InitGriffinFastPort();
        }


        
		/// <summary>
		/// This is a revised version to use with Griffin version 2.0.6 and up
		/// </summary>
        public override int[] InitGriffinFastPort()
        {
            int[] skewRegVals = new int[27];
            // This flag is consumed once: after being cleared, the next call does full training
            // again.
            if( m_SkewTrainingDoneDuringInit )
            {
                // skew training just done in initGriffin.  Don't repeat it
                m_SkewTrainingDoneDuringInit = false;

                // just need to read skew data
                ReadGriffinSkewReg( skewRegVals );
                skewRegVals[26] = 1;
                return skewRegVals;
            }
            
            const int NTries = 6;
            int N_tries = 0;
            // doneLoopN is never reset, so the total number of status polls across all attempts
            // and both phases is capped at 3; a poll that finds its bit clear is only logged.
            int doneLoopN = 0;
            int status;
            int[] initialDelays = new int[]{58,38,68,28,78,18};

            // fifos on, first initial delay value
            this.WriteGriffin(65, 0x110);
            this.WriteGriffin(98, (48<<8) + 120);
            this.WriteGriffin(98, 0x10000);

            bool griff_fast_port_bad;           // OK = false, BAD = true
            do
            {
                StringBuilder sb = new StringBuilder();
                // do skew training
                this.m_DDSControl.ml_CtrlSkewTrainingEn.Set(1, false); // turn on skew Training Enable
                this.WriteGriffin(64, 0x80);
                // wait for training, SDone will assert
                IoDelay(SkewTrainingWait);
                do
                {
                    status = this.ReadGriffinStatusReg();
                    status &= 0x0080;
                    doneLoopN++;
                } while( (status == 0) && (doneLoopN < 3) );
                if( status == 0 )
                {
                    PhysicsTrace.Trace( TraceEventType.Critical, "DDSSynthesizerRev0::InitGriffinFastPort() - Skew Training Done bit not set" );
                }

                this.m_DDSControl.ml_CtrlSkewTrainingEn.Set(0, false);  // wait a bit then turn off skew Training Enable
                this.m_DDSControl.ml_CtrlGriffinFIFOClr.Set( 1, false );    // force reset of realignment fifos 
                IoDelay( SkewTrainingWait );
                this.m_DDSControl.ml_CtrlGriffinFIFOClr.Set(0, false);

                // do bonding training
                this.m_DDSControl.ml_CtrlBondingTrainingEn.Set( 1, false );
                // wait for training, BDone will assert
                this.WriteGriffin(64, 0x200);
                do
                {
                    status = this.ReadGriffinStatusReg();
                    status &= 0x0100;
                    doneLoopN++;
                } while( (status == 0) && (doneLoopN < 3) );
                if( status == 0 )
                {
                    PhysicsTrace.Trace( TraceEventType.Critical, "DDSSynthesizerRev0::InitGriffinFastPort() - Bonding Training Done bit not set" );
                }
                this.m_DDSControl.ml_CtrlBondingTrainingEn.Set( 0, false );

                // conditionally write values to registers
                griff_fast_port_bad = false;
                // check training
                ReadGriffinSkewReg(skewRegVals);
                // stash info to log in case this fails
                sb.AppendFormat( "SkewTraining Try {0} results: ", N_tries );
                for(int i=0; i<24; i++)
                {
                    sb.AppendFormat( "{0}, ", skewRegVals[i] );
                    // Any skew value outside -91..91 marks the port bad. Each retry uses the next
                    // entry of initialDelays, so at most 6 tries are made.
                    if((skewRegVals[i] <= -92) || (skewRegVals[i] > 91))
                    {
                        griff_fast_port_bad = true;
                        break;
                    }
                }
                sb.AppendFormat("InMark delay= {0}, ", skewRegVals[24]);
                if((skewRegVals[24] <= -92) ||
                    (skewRegVals[24] > 91))
                {
                   griff_fast_port_bad = true;
                }
                sb.AppendFormat("InDataClk delay= {0}", skewRegVals[25]);
                PhysicsTrace.Trace( TraceEventType.Error, sb.ToString() );

                if(griff_fast_port_bad)
                {
                    // perform recover on this channel
                    int initialDelay = initialDelays[N_tries];
                    this.WriteGriffin(98, (initialDelay<<8) + 120);
                    this.WriteGriffin(98, 0x10000);
                    PhysicsTrace.Trace( TraceEventType.Critical, sb.ToString() );
                    PhysicsTrace.Trace( TraceEventType.Critical, "DDSSynthesizerRev0::InitGriffinFastPort() - Skew training error. Repeat with new initial delay value. Next delay value:{0}", initialDelay );
                    N_tries++;
                }
            } while ( griff_fast_port_bad && (N_tries < NTries) );

            // enable re-alignment in registers 16 and 17 or 32-39
            this.WriteGriffin(65, 0x00000112);// lclk on, fast data FIFOs on, fclk prop FIFO's  on, FIFOs re-read on Mark

            // set returns for flag on were good griffin values
            if( griff_fast_port_bad )
            {
                skewRegVals[26] = 0;
                PhysicsTrace.Trace(TraceEventType.Critical,
                                   "DDSSynthesizerRev0::InitGriffinFastPort() - Skew training fail with multiple initial delay values." );
            }
            else
            {
                // set status to OK
                skewRegVals[26] = 1;
                PhysicsTrace.Trace( TraceEventType.Information,
                                    "DDSSynthesizerRev0::InitGriffinFastPort() - Skew training suceessful. Fast Port 0 enabled.");
            }
            return skewRegVals;
        }

        public override void SetGriffinDither(int onOff)
        {
            if( onOff == 1 )
            {
                // turn on
                this.WriteGriffin(66, 3);				    // lo_dph_dc to 3, upper only, set to 1 when variable dither used - fastport address 42
                this.WriteGriffin(67, 13158);				// LO_DPH_SEED_A = 51D6H  -- seed value for address 0x43
                this.WriteGriffin(68, 153);                 // sample dither shift to off
                this.WriteGriffin(69, 137);                 // LUT, DPA prsn to 4 and DPH prsw to 4 (both are min vals packed)
                this.WriteGriffin(70, 5);                   // dither = LO_DPH_DC, outx = LO_DPH_A, no inx (dither has to get enabled in FPGA, with 5 added)
                // Fast port Addr 57H enables Variable Dither, Parity and AltMode in Addr 44H
                this.WriteGriffin(87, 204);                 // AltMode enable
                // Fast port Addr 27H enables Dither during active loop on
                this.WriteGriffin(39, 131072);
                // Addr 21H register (with appropriate strobing to real-time register) enables Dither when in gate
                this.WriteGriffin(33, 4096);

                // setup gate values so DDS returns to tuning state
                this.WriteGriffin(49, 512 );																	// write gate data
                this.WriteGriffin(63, 0x01 );																	// copy to rt
                this.WriteGriffin(49, 0 );																	// end gate

            }
            else
            {
                // turn off
                this.WriteGriffin(69, 0);								// disable dither ectc
                this.WriteGriffin(87, 239);								// AltMode disable
                // setup gate values so DDS returns to tuning state

                this.WriteGriffin(49, 512 );																	// write gate data
                this.WriteGriffin(63, 0x01 );																	// copy to rt
                this.WriteGriffin(49, 0 );																	// end gate
            }
        }

        public override void SetGriffinDEMPermute(int onOff)
        {
            if(onOff == 0)
            {
                // turn off
                this.WriteGriffin(80, 8);
            }
            else
            {
                // turn on
                this.WriteGriffin(80, 0);
            }
        }
        #endregion griffin stuff

        #region revertable stuff

        public override void WriteCalFile( int fileN, PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file )
        {
            return;         // not applicable to Rev0 hardware
        }

        public override void ReadCalFile( int fileN, PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile file )
        {
            return;         // not applicable to Rev0 hardware
        }
        #endregion revertable stuff


        #region non-interface stuff
        protected void IoDelay( double seconds )
        {
            if( seconds > 0.0 )
            {
                if( this.m_BusCtrl != null )
                    this.m_BusCtrl.IoWait( seconds );
                else
                {
                    PelraRel.Physics.Timing.SystemTimer.Tarry( seconds );
                }
            }
        }

        #region interrupts

        private void StatusInterrupt( Object obj, EventArgs ev )
        {
            // The SRQ line is shared on the bus controller, so this only handles it when some
            // interrupt is enabled here and this module's SRQ status is set.
            if ( this.m_InterruptMask != 0 && this.SRQStatus != 0 )
            {
                // Turn off the interrupt
                this.ml_SRQEnable.Set( 0, false );

                ushort interrupt    = this.InterruptStatus;
                ushort interruptToProcess  = (ushort) (interrupt & m_InterruptMask);

                StringBuilder unlockInfo = new StringBuilder();

                // Only one interrupt is handled per call, in this priority order; any other
                // pending bits stay set and raise SRQ again once it is re-enabled.
                if ( (interruptToProcess & LOInterrupts.LockError) != 0 )
                {
                    ReportUnlock();
                    this.InterruptClear = LOInterrupts.LockError;
                    // LockError and Relock take turns: after an unlock, only a relock is watched
                    // for until it arrives, so a persistent unlock is reported once.
                    this.InterruptEnableMask = (ushort) ((m_InterruptMask &~LOInterrupts.LockError) | LOInterrupts.Relock );
                    try
                    {
                        // Do some logging to help debug LO unlock calls
                        ulong segCounter = this.ml_SegCntr.Value;
                        DateTime now = DateTime.Now;
                        unlockInfo.AppendFormat( "{2}: Sweep Unlock, segCounter= {0} of {1}\r\n", segCounter,
                            this.m_LOSegments.CurrentPage.Count, now );
                        System.IO.File.AppendAllText( "C:\\temp\\UnlockLog.txt", unlockInfo.ToString() );
                        DumpLOSegments();
                    }
                    catch
                    {
                        PhysicsTrace.Trace( TraceEventType.Error, "AppendFormat error in Sweep Unlock" );
                    }
                }
                else if ( (interruptToProcess & LOInterrupts.Relock) != 0 )
                {
                    ReportClearUnlock();
                    this.InterruptClear = LOInterrupts.Relock;
                    this.InterruptEnableMask = (ushort) ((m_InterruptMask &~LOInterrupts.Relock) | LOInterrupts.LockError );
                }
                else if ( (interruptToProcess & LOInterrupts.AutoLockFailed) != 0 )
                {
                    ReportUnlock();
                    this.InterruptClear = LOInterrupts.AutoLockFailed;
                    // AutoLockFailed and AutoLockRelock take turns the same way as LockError and
                    // Relock.
                    this.InterruptEnableMask = (ushort) ((m_InterruptMask &~LOInterrupts.AutoLockFailed) | LOInterrupts.AutoLockRelock );
                    try
                    {
                        // Do some logging to help debug LO unlock calls
                        ulong segCounter = this.ml_SegCntr.Value;
                        DateTime now = DateTime.Now;
                        unlockInfo.AppendFormat( "{2}: AutoLock failed, segCounter= {0} of {1}\r\n", segCounter,
                            this.m_LOSegments.CurrentPage.Count, now );
                        System.IO.File.AppendAllText( "C:\\temp\\UnlockLog.txt", unlockInfo.ToString() );
                        DumpLOSegments();
                    }
                    catch
                    {
                        PhysicsTrace.Trace( TraceEventType.Error, "AppendFormat error in Autolock failure" );
                    }

                }
                else if ( (interruptToProcess & LOInterrupts.AutoLockRelock) != 0 )
                {
                    ReportClearUnlock();
                    this.InterruptClear = LOInterrupts.AutoLockRelock;
                    this.InterruptEnableMask = (ushort) ((m_InterruptMask &~LOInterrupts.AutoLockRelock) | LOInterrupts.AutoLockFailed );
                }
                else if ( (interruptToProcess & LOInterrupts.DBTempSensorError) != 0 )
                {
                    // Over-temperature cuts the board power straight away; the log and the
                    // m_GriffinPoweredOn change happen only on the first trip.
                    this.ml_MBCtrlDBPwrOn.Set(0, false);
                    if ( m_GriffinPoweredOn )
                    {
                        m_GriffinPoweredOn = false;
                        int[] settings = m_DDSControl.GetTemperatureSettings( );
                        System.Text.StringBuilder msg = new System.Text.StringBuilder( );
                        msg.Append( "LO DB temperature limit exceeded. LO DDS DAC shut down.\n" );
                        msg.AppendFormat( "LocalHighTemp = {0}; LocalHithTHERM = {1}; ExtHighTemp = {2};", settings[0], settings[1], settings[2] );
                        msg.AppendFormat( " ExtHighTHERM = {0}; THERMHysteresis = {1}", settings[3], settings[4] );
                        PhysicsTrace.PostToLog( System.Diagnostics.EventLogEntryType.Error, msg.ToString() );
                    }

                    this.InterruptClear = LOInterrupts.DBTempSensorError;
                    // The temperature interrupt stays disabled afterwards; InitGriffin enables it
                    // again only after a successful power-up.
                    this.InterruptEnableMask = (ushort)(m_InterruptMask
                                                      & ~LOInterrupts.DBTempSensorError);

                }
                else
                {
                    {
                        StringBuilder msg = new StringBuilder();
                        msg.AppendFormat("DDSSynthesizerRev0 -- Unanticipated interrupt: Status= 0x{0:x}, Mask= 0x{1:x}",
                                interrupt,
                                m_InterruptMask);

                        PhysicsTrace.Trace (TraceEventType.Critical, msg.ToString());
                    }

                    // Only bits outside the supported set are cleared here, and the mask is cut
                    // down to supported bits so the unknown source cannot fire again.
                    this.InterruptClear = (ushort) (interruptToProcess
                                                  & ~LOInterrupts.SupportedInterrupts);

                    this.InterruptEnableMask = (ushort) (m_InterruptMask
                                                      & (LOInterrupts.Relock
                                                        | LOInterrupts.LockError
                                                        | LOInterrupts.AutoLockFailed
                                                        | LOInterrupts.AutoLockRelock
                                                        | LOInterrupts.DBTempSensorError ));
                }
            }
        }
        #endregion interrupts

        #region FullSweepRegion
        private void SetupFullSweep(System.Collections.Generic.IList<SweepSegmentInfo> segments, bool noiseFilterOK)
        {
            LOSegmentTable newList = new LOSegmentTable(segments, this.PageSize());
            newList.NoiseFilterOK = noiseFilterOK;
            this.m_LOSegments = newList;

            if (PhysicsTrace.TraceLevel.HasFlag((SourceLevels)TraceEventType.Information))
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "Start,Stop,SweepTime,LOHarmonic");
                StringBuilder line2;
                for (int page = 0; page < this.m_LOSegments.NumPages; page++)
                {
                    foreach (LODataAcqSegment segment in this.m_LOSegments.GetPage(page))
                    {
                        line2 = new StringBuilder();
                        line2.Append(String.Format("LO: {0:E15}", segment.Start.LOFreq));
                        line2.Append(", ");
                        line2.Append(String.Format("{0:E15}", ((segment.SweepMode & LOSweepMode.ZeroSpan) != 0 ? segment.Start.LOFreq : segment.Stop.LOFreq)));
                        line2.Append(", ");
                        line2.Append(String.Format("{0:E15}", (segment.SweepTime)));
                        line2.Append(", ");
                        line2.Append(segment.LOHarmonic);
                        PhysicsTrace.Trace(TraceEventType.Critical, line2.ToString());
                    }
                }
            }
            this.m_LOSegments.SetCurrentPage(segments[0]); // works for sweeps that use multiple input records.
                                                           // doesn't handle phase noise or very long sweeps.
            ProgramSegmentPage();
            
                   
        }

        protected override void ProgramSegmentPage()
        {
            bool allSelected;
            int loopN = 0;
            bool locked = false;

            if( this.m_VDubbyaInputAttenuator != null )
            {
                this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(this.m_VDubbyaInputAttenuator.MaxValueInDB, false);
            }

            this.m_LOSegments.SetLoadedPage();

          	this.InterruptEnableMask = (ushort) (m_GriffinPoweredOn ? LOInterrupts.DBTempSensorError : 0);
            this.InterruptClear      = 0;

            LOSegmentTable loSegments = this.m_LOSegments = this.LOSegments;

            do
            {
                // because of open loop during program operation, program in short loop state
                this.ml_MBCtrlPLLShort.Set( 0, false );
                this.ml_MBCtrlPLLShort.Set( 1, false);

                if( this.m_BusCtrl != null )
                    this.m_BusCtrl.EnableBufferQueue();
                try
                {
                    // Latch writes are queued during programming; the finally block makes sure the
                    // queue is turned off even if programming throws.
                    allSelected = ProgramLOSegmentRAM(loSegments, loSegments.NoiseFilterOK);
                }
                finally
                {
                    if( this.m_BusCtrl != null )
                        this.m_BusCtrl.DisableBufferQueue();
                }

                // Establish initial bias for boost amps.
                m_DDSControl.ml_Strobe.Set( 0x0008, false );
                m_DDSControl.ml_Strobe.Set( 0x0002, false );    // turn off ssm for clock start
                m_DDSControl.ml_Strobe.Set( 0x0001, false );    // enable synthesizer clock distribution 

                // Each retry waits longer (loopN * 5 ms) before the lock attempt, unless
                // sm_DefeatShortDelay is set.
                if ( 0 < loopN && DDSSynthesizer.sm_DefeatShortDelay == 0) // sm_DefeatShortDelay = 1 skips this delay, speeds up next run after run with losses of lock
                {
                    // a brief relock pause if current state is not locked. 
                    IoDelay( loopN * LoopShortReleaseWait );
                }

                // Before FPGA version 50, the short is released here when some segment is not in a
                // PLL mode.
                if( !allSelected && (this.FPGAVersion & 0xFF) < 50 )
                {
                    // This operates prior to FPGA Ver 50, which had bad XMode behavior at the end of the 
                    // sweep if the LO output switche was closed, which was supposed to have opened after the
                    // expected sweep time...Thia goes for long segments especially. 
                    this.ml_MBCtrlPLLShort.Set( 0, false );
                }

                this.ml_MBCtrlAutoLockTrigger.Set(1, false);
                locked = this.WaitForLock();
                this.ml_MBCtrlAutoLockTrigger.Set(0, false);
            }
            while( locked == false && ( ++loopN < MiscLOControlConsts.MaxLoLockAttemtps ) );

            if ( locked == true )
            {
                this.ReportClearUnlock();
                this.SetRef2400MHzLBW(loSegments);

                HadsHardwareSettling.Instance.QueueSettlingTimemSec((uint)(sm_Ref2400MHzLBWSettleTime * 1000));
            }
            else
            {
                this.ReportUnlock( );
                StringBuilder aString = new StringBuilder();
                try
                {
                    // Do some logging for module university
                    DateTime now = DateTime.Now;
                    // The start frequency is divided by 1e6 (the value of
                    // SweepStartUnlockMaskCountClockRate) to show it in MHz.
                    aString.AppendFormat( "{5}: Auto lock to segment start freq failed, RFFreq= {0:F6} MHz, DDSFreq= {1}, LOMode= {2}, BandLock= {3}, #Segs= {4}\r\n",
                        this.LOSegments.GetPage(0)[0].Start.Freq/SweepStartUnlockMaskCountClockRate,
                        ((DDSSynthLOFreqInfo)this.LOSegments.GetPage(0)[0].Start).DDSFreq,
                        this.LOSegments.GetPage(0)[0].LOMode,
                        this.BandLock,
                        this.m_LOSegments.CurrentPage.Count, now );
                    System.IO.File.AppendAllText( "C:\\temp\\UnlockLog.txt", aString.ToString() );
                    DumpLOSegments();
                }
                catch
                {
                    PhysicsTrace.Trace( TraceEventType.Error, "AppendFormat error during auto lock to first segment start frequency" );
                }
                // When unlocks are being suppressed, as during Init, a failed lock is only logged
                // and reported and does not throw.
                if ( this.SuppressUnlockReporting == false )
                {
                    throw new System.Exception("LO Unlock");
                }
            }
        }

        private LODataAcqSegment[] CalcTransitionSegments
        (
            LODataAcqSegment loSegment,
            LODataAcqSegment nextLoSegment
        )
        {
            System.Collections.ArrayList transSegments = new System.Collections.ArrayList();

            // a transition into LNPLL always gets a transition segment;
            // otherwise some conditions mean we need no transition segment.
            if( nextLoSegment.LOMode != LOMode.LNPLL )
            {
                // A transition is skipped when neither side is EXTIF and the jump is at most 1e9,
                // or when the frequencies match and the band is the same; a move into LNPLL always
                // gets one.
                if( ( loSegment.LOMode != LOMode.External && nextLoSegment.LOMode != LOMode.External
                       && !( Math.Abs( loSegment.Stop.LOFreq - nextLoSegment.Start.LOFreq ) > 1e9 ) )
                   || ( loSegment.Stop.LOFreq == nextLoSegment.Start.LOFreq && loSegment.LOBand == nextLoSegment.LOBand )
                   )
                {
                    return (LODataAcqSegment[]) transSegments.ToArray(typeof (LODataAcqSegment));
                }
            }

            LODataAcqSegment transitionSegment = FillTransitionSegment(loSegment.Stop.LOFreq, nextLoSegment.Start.LOFreq, nextLoSegment);
            transitionSegment.Apply();
            transSegments.Add(transitionSegment);
            return (LODataAcqSegment[]) transSegments.ToArray(typeof (LODataAcqSegment));
        }

        private LODataAcqSegment FillTransitionSegment
        (
            double startLOFreq,
            double stopLOFreq,
            LODataAcqSegment fromLOSegment
        )
        {
            LODataAcqSegment segment = (LODataAcqSegment) fromLOSegment.Clone();

            segment.SegmentType = SegmentType.Transition;
            segment.Sync = HADS.Sync.Auto;
            segment.LOReadyEnable = false;

            // Modify frequencies
            segment.Start.LOFreq = startLOFreq;
            segment.Stop.LOFreq = stopLOFreq;

            // Every transition segment runs in WBPLLW at its maximum sweep rate, whatever mode the
            // segments it joins use.
            segment.LOMode = LOMode.WBW; // required for external IF transition segments
            segment.SweepRate = sm_MaxSweepRate_WBPLLW;
            segment.MaximumSweepRate = sm_MaxSweepRate_WBPLLW;

            // A transition between equal frequencies is given only YTOwait (1.5 ms) as its
            // data-acq time.
            if (startLOFreq == stopLOFreq)
            {
                segment.DataAcqSweepTime = YTOwait; // Wait is put in the preceeding segment's post segment time 
            }

            // Adjust segment errors and settling
            segment.LOSegmentErrorMode = LOSegmentErrorMode.None;              // want to ignore them
            segment.ConfigureRefSelect = ConfigureRefSelect.Manual;

            segment.ExtendLOReady = false;
            segment.PostSweepDelay = 0;
            segment.SweepDelay = 0;
            segment.SkipIntSwpCount = 0;

            segment.PostSweepTime = 0.0;                            // included int eh DDSSynthLODataAcq segments generation; called post sweep delay adjsut

            return segment;
        }

        #region griffin stuff
        public void WriteGriffin( int addr, int data )
        {
            // The data is shifted above the 7-bit register address; an address of 128 or more
            // would overlap the data bits.
            uint commandWord = (uint) ((data << MiscLOControlConsts.GriffinRegAddrBits) + addr );
            this.ml_GriffinWrite.Set( commandWord, false );
        }

        public int ReadGriffin(int addr)
        {
            int data = 0;
            ml_GriffinReadAddr.Set((byte)addr, false);
            ml_GriffinRead.Get(ref data);

            return data;
        }

        public override int ReadGriffinStatusReg()
        {
            int data = 0;

            // Writing 0x8 to register 64 refreshes the status register, so the read reflects the
            // current state.
            this.WriteGriffin( 64, 0x8 ); // update status reg
            ml_GriffinStatus.Get( ref data );

            return data;
        }

        private void ReadGriffinSkewReg(int[] skewRegVals)
        {
            int data;
            int val;
            // Writing 0x40 selects the real registers, and SkewReadWait lets the values settle
            // before they are read.
            WriteGriffin(64, 0x40);  // now read from Real registers
            IoDelay(SkewReadWait);
            for(int i=0; i<12; i++)
            {
                data = ReadGriffin(62+i);
                val=data&0xff;
                // Each skew field is read as 8 bits and values above 128 are made negative, so 200
                // reads as -56 while 128 stays +128. The second field in each word starts at bit
                // 9.
                val = (val>128) ? val - 256 : val;
                skewRegVals[i*2] = val;
                val=(data>>9)&0xff;
                val = (val>128) ? val - 256 : val;
                skewRegVals[i*2+1] = val;
            }
            val = ReadGriffin(77) & 0xff;
            skewRegVals[24] = (val>128) ? val - 256 : val;
            // The InDataClk delay is kept unsigned, unlike the other skew values.
            skewRegVals[25] = ReadGriffin(60) & 0xff;
        }
        #endregion griffin stuff

        private void InitDDSDivider()
        {
            this.WriteAD9520(0xF2, 0x04 );      // X Mode system clock
            this.WriteAD9520(0xF3, 0x04 );      // 7.2 GHz LO mode system clock
            this.WriteAD9520(0xF6, 0x04 );      // 7.2 GHz LO system clock
            this.WriteAD9520(0xFB, 0x04 );      // 600 MHz buffer
            this.WriteAD9520(0xF9, 0xA0 );      // LVDS clk 'driver'
            // Turn on divider
            this.SetAD9520Divider( 16, true );
        }

        /// <summary>
        /// Programs the LO driver waveforms for each segment defined
        /// in an array of segment control syntactic structures.
        /// </summary>
        ///
        /// <param name="segments">
        /// Array of syntactic structures defining LO driver waveform. Each
        /// element in the array defines a RAM segment.
        /// </param>

        private bool ProgramLOSegmentRAM(LOSegmentTable loSegments, bool noiseFilterOK)
        {
            double ddsStartFreq;
            double ddsStopFreq;
            bool refToLOSelect = false;
            bool allRefToLoSelect = true;
            // Poke values into LO drivers
            this.DisableSSM();
            // The start count is reset and strobed before any segment is loaded, so loading begins
            // at segment zero.
            this.ml_SegmentStartCount.Set( 0, false );
            m_DDSControl.ml_Strobe.Set( 0x0002, false ); // strobes the Griffin Static Config Reg

            SegmentControl segCtrl;
            LoopGain loopGainCtrl;
            LoopControl loopControl;

            int numSegments = loSegments.CurrentPage.Count;
            // Install the segments
            for (int n = 0; n < numSegments; n++)
            {
                DDSSynthLODataAcqSegment ddsLoSegment = loSegments.CurrentPage[n] as DDSSynthLODataAcqSegment;

                segCtrl = new SegmentControl();
                loopGainCtrl = new LoopGain(); //May reference this later for actual trace value
                loopControl = new LoopControl();


                if (n == numSegments - 1)
                {
                    // Indicate last segment
                    segCtrl.LastSegment = 1;
                }

                if (ddsLoSegment.Sync == HADS.Sync.Auto)
                {
                    segCtrl.SyncMode = MiscLOControlConsts.SyncModeAuto;
                }
                else
                {
                    segCtrl.SyncMode = MiscLOControlConsts.SyncModeIntSwp;
                }

                if (ddsLoSegment.LOReadyEnable)
                {
                    segCtrl.LOReadyEnable = 1;
                }
                if ((LOSegmentErrorMode.UnlockedReason & ddsLoSegment.LOSegmentErrorMode) != 0)
                {
                    segCtrl.ErrorMode = 1;
                }
                if (ddsLoSegment.ExtendLOReady)
                {
                    segCtrl.ExtendLOReady = 1;
                }

                uint sweepDelay = ddsLoSegment.SweepDelay;
                // The sweep delay is capped at 24 bits (16777215), the largest value used for this
                // counter.
                if ( sweepDelay > MiscLOControlConsts.MaxSweepDelay )
                    sweepDelay = MiscLOControlConsts.MaxSweepDelay;
                // Latches are written only when their value changes, which keeps bus traffic down
                // when many segments share the same settings.
                if ( this.ml_SweepDelayCounter.Value != sweepDelay )
                    this.ml_SweepDelayCounter.Set( sweepDelay, false );

                uint LOTimerCount = this.PLLLockTimerCount(ddsLoSegment.LOMode);
                if( this.ml_PLLLockTimer.Value != LOTimerCount )
                    this.ml_PLLLockTimer.Set( LOTimerCount, false );

                // Backus checks for LOSweepMode.Tune, but since Tune is not turned on in loop control indirect reg nor
                //   in segment control, the register (21H) LSB will remian off, not allowing the tune signal from the FPGA
                //   While the tune signal has almost no meaning in DDS mode, the specifications indicate it is turned on
                //   and off for particular situations.  For now, it is an NOP

                // for backus if( NOT ZERO SPAN ) ( sweep unlock mask timer can be set
                //    sweep unlock mask timer is set using PreSweepTime
                if( ( ddsLoSegment.SweepMode & LOSweepMode.ZeroSpan ) != 0 )    // Will ignore LOSweepMode.Tune here
                {
                    // Zero-span segments always get the minimum mask of 1 count, whatever their
                    // pre-sweep time.
                    if ( this.ml_SweepStartUnlockMaskTimer.Value != 1 )
                        this.ml_SweepStartUnlockMaskTimer.Set( 1, false );
                }
                else
                {
                    // The unlock mask counts at 1 MHz in a 10-bit field; pre-sweep times above
                    // 1.023 ms saturate at 0x3FF. For example, 0.5 ms rounds to 500 counts.
                    if ( ddsLoSegment.PreSweepTime > MaxSweepStartUnlockDelay )
                    {
                        ushort saValue = 0x3FF;
                        if ( this.ml_SweepStartUnlockMaskTimer.Value != saValue )
                            this.ml_SweepStartUnlockMaskTimer.Set( saValue, false );
                    }
                    else
                    {
                        ushort saValue =  (ushort) (ddsLoSegment.PreSweepTime * SweepStartUnlockMaskCountClockRate + 0.5);
                        if ( this.ml_SweepStartUnlockMaskTimer.Value != saValue )
                            this.ml_SweepStartUnlockMaskTimer.Set( saValue, false );
                    }
                }

                if( (ddsLoSegment.SweepMode & LOSweepMode.ZeroSpan) != 0)
                {
                    segCtrl.ZeroSpan = 1;
                    if( ( ddsLoSegment.SweepMode & LOSweepMode.Tune ) != 0 )
                    {
                        refToLOSelect = true;
                        segCtrl.StopFreqHold = 1;
                    }
                }

                // Set attenuator for this band. For non-X modes, this just keeps the comparator
                // turned off. The attenuator is only turned on for X5, X6, and W.
                // also set loop control values.
                if( ddsLoSegment.ApplyDelayCompensation )
                {
                    // the m_YTOPretuneSlope variable is in Mhz/V.  The result is MHz/pdac.
                    SetDelayComp( ddsLoSegment.Start.LOFreq, ddsLoSegment.Stop.LOFreq, ddsLoSegment.SweepTime, ref loopControl);
                    segCtrl.GatedSwpstatusEnable = 1;
                }
                else
                {
                    loopControl.FastSweep = 1;
                }

                // program gate control values according to the mode we are using
                // type of non DDS gating does not alter DDS output

                bool gateByAmpBandPass = false;

                if( ( this.GateMethod == PelraRel.Physics.GateMethod.BandPass ) && ( !ddsLoSegment.HwAccListSweep ) ) 
                {
                    if( ddsLoSegment.SegmentType == SegmentType.DataAcq ) { // Transition segment is not band passed
                        if( ( ( ddsLoSegment.TGState == true ) || ( ddsLoSegment.RFPreselStepMode == true ) ) ) {
                            segCtrl.ZeroSpan = 1;
                        } else {
                            segCtrl.LOGateEnable = 1;
                            gateByAmpBandPass = true;
                        }
                    }
                }

                if ( gateByAmpBandPass )
                {
                    if( this.ml_PostGateDelayCounter.Value != ddsLoSegment.PostSweepDelay )
                        this.ml_PostGateDelayCounter.Set( ddsLoSegment.PostSweepDelay, false );
                }
                else if ( this.ml_PostGateDelayCounter.Value != 0 )
                    this.ml_PostGateDelayCounter.Set( 0, false );

                // setup start and stop frequencies
                ddsStartFreq = (double)((DDSSynthLOFreqInfo)ddsLoSegment.Start).DDSFreq;
                ddsStopFreq = (double)((DDSSynthLOFreqInfo)ddsLoSegment.Stop).DDSFreq;

                bool needHalfReference;

                switch (ddsLoSegment.LOMode)
                {
                    case LOMode.LNPLL:
                    {
                        SetSCDLNPLL( ref loopGainCtrl, ref loopControl );
                        loopControl.XBand = (byte)ddsLoSegment.LOBand;
                        loopControl.XAtten = (byte)m_XModeAttenBits[ddsLoSegment.LOBand];
                        // The half reference is used if either end of the segment reaches
                        // RefDivideX2Freq; WBPLLW always uses it.
                        needHalfReference = (ddsStartFreq >= DDSSynthesizer.RefDivideX2Freq) || (ddsStopFreq >= DDSSynthesizer.RefDivideX2Freq);
                        SetFLL(ddsLoSegment.Divider, ddsLoSegment.ESOT, ref loopGainCtrl, ref loopControl);
                        allRefToLoSelect = false;
                        break;
                    }
                    case LOMode.WBW:
                    {
                        loopControl.LoopMode = 3;
                        needHalfReference = true;
                        SetFLL(ddsLoSegment.Divider, ddsLoSegment.ESOT, ref loopGainCtrl, ref loopControl);
                        allRefToLoSelect = false;
                        break;
                    }
                    case LOMode.WBPLLN:
                    {
                        SetSCDWBPLLNarrow(ref loopGainCtrl, ref loopControl);
                        needHalfReference = (ddsStartFreq >= DDSSynthesizer.RefDivideX2Freq) || (ddsStopFreq >= DDSSynthesizer.RefDivideX2Freq);
                        SetFLL(ddsLoSegment.Divider, ddsLoSegment.ESOT, ref loopGainCtrl, ref loopControl);
                        allRefToLoSelect = false;
                        break;
                    }
                    case LOMode.YIG:
                    {
                        SetSCDWBPLL(ref loopGainCtrl, ref loopControl);
                        needHalfReference = (ddsStartFreq >= DDSSynthesizer.RefDivideX2Freq) || (ddsStopFreq >= DDSSynthesizer.RefDivideX2Freq);
                        SetFLL(ddsLoSegment.Divider, ddsLoSegment.ESOT, ref loopGainCtrl, ref loopControl);
                        allRefToLoSelect = false;
                        break;
                    }
                    default:
                    {
                        needHalfReference = false;
                        loopControl.XBand = (byte)ddsLoSegment.LOBand;
                        loopControl.XAtten = (byte)m_XModeAttenBits[ddsLoSegment.LOBand];
                        break;
                    }
                }

                if( noiseFilterOK && ddsLoSegment.NoiseFilterOn )
                {
                    loopControl.NoiseFilter = 1;
                }

                if (needHalfReference)
                {
                    // When the half reference is used, the divider is halved and the x2 flag set;
                    // an odd Divider loses its low bit.
                    segCtrl.RefDivide = (byte)(ddsLoSegment.Divider / 2);
                    segCtrl.RefDivideX2 = 1;
                }
                else
                {
                    segCtrl.RefDivide = (byte)ddsLoSegment.Divider;
                }

                // setup griffin dither ( a panacea for all LO-related spurs ).
                SetGriffinLODither( ddsLoSegment );
                if( ddsLoSegment.LoDitherOn )
                {
                    segCtrl.LODitherOn = 1;
                }
                else
                {
                    segCtrl.LODitherOn = 0;
                }

                this.SetupDDSFrequencies( ddsLoSegment );

                if ( this.ml_PostSweepDelayCounter.Value != ddsLoSegment.PostSweepDelay )
                    this.ml_PostSweepDelayCounter.Set( ddsLoSegment.PostSweepDelay, false );

                #region Step stuff
                ushort stepCount = (ushort)ddsLoSegment.StepStrobeCount;
                if ( stepCount == 0 )
                {
                    if ( this.ml_StepStrobeDelay.Value != 0 )
                        this.ml_StepStrobeDelay.Set( 0, false );
                    if ( this.ml_StepStrobeMode.Value != 0 )
                        this.ml_StepStrobeMode.Set( (byte)0, false );
                }
                else
                {
                    uint delay = (uint) ( DDSSynthesizer.StepDelay( ddsLoSegment.LOMode) * 1e7 + 0.5 );
                    if ( delay != (uint) this.ml_StepStrobeDelay.Value )
                        this.ml_StepStrobeDelay.Set( delay, false );

                    if ( ( 1 != (byte) this.ml_StepStrobeMode.Value ) )
                        this.ml_StepStrobeMode.Set( (byte) MiscLOControlConsts.GatedLOStepStrobeMode, false );
                }

                if ( (ushort) this.ml_StepStrobeCount.Value !=  stepCount )
                    this.ml_StepStrobeCount.Set( stepCount, false );
                #endregion
                if ( (ushort) this.ml_SkipIntSwpCount.Value != (ushort) ddsLoSegment.SkipIntSwpCount )
                    this.ml_SkipIntSwpCount.Set( (ushort) ddsLoSegment.SkipIntSwpCount, false );
                // This needs to be sent if the segment_control is sent above
                //    but only if there are changes since the last segment
                if( this.ml_LoopCtrl.Value != loopControl.LatchValue )
                    ml_LoopCtrl.Set(  loopControl.LatchValue, false );

                if( this.ml_SegmentControl.Value != segCtrl.LatchValue )
                    ml_SegmentControl.Set(  segCtrl.LatchValue, false );
                
                if( (ushort)this.ml_LoopGain.Value != loopGainCtrl.LatchValue )
                    ml_LoopGain.Set( loopGainCtrl.LatchValue, false );

                // The control latches above must all be written before this strobe, which hands
                // them to the synthesizer for this segment.
                ml_SCDtoSCLStrobe.Set((byte)1, false);

                // strobe synth seg flush and load fifos = next segment
                m_DDSControl.ml_Strobe.Set(0x0004, false);
            }  // end of for over segments

            ushort c0 = (ushort) this.m_DDSControl.ml_CtrlIntSwpDc.Value;
            if( refToLOSelect )
            {
                if ( c0 != 1 )
                    this.m_DDSControl.ml_CtrlIntSwpDc.Set( 1, false );
            }
            else
            {
                if ( c0 != 0 )
                    this.m_DDSControl.ml_CtrlIntSwpDc.Set( 0, false );
            }

            this.m_DDSControl.ml_Strobe.Set( 0x0002, false );

            // This returns true only when no segment used an LNPLL, WBPLLW, WBPLLN or YIG loop
            // mode.
            return allRefToLoSelect;
        }

        private void DumpLOSegments()
        {
            int i = 0;
            StringBuilder sb = new StringBuilder();
            for (int page = 0; page < this.m_LOSegments.NumPages; page++)
            {
                foreach (DDSSynthLODataAcqSegment seg in this.m_LOSegments.GetPage( page ))
                {
                    sb.AppendFormat("Seg {0}: Mode= {3}, LOStart= {1} M, LOStop= {2} M, ", i++,
                        seg.Start.LOFreq/SweepStartUnlockMaskCountClockRate, seg.Stop.LOFreq/SweepStartUnlockMaskCountClockRate, seg.LOMode );
                    sb.AppendFormat("DDSStart= {0}, DDSStop= {1}, R= {2}, N= {3}\r\n", ((DDSSynthLOFreqInfo)seg.Start).DDSFreq,
                        ((DDSSynthLOFreqInfo)seg.Stop).DDSFreq, seg.Divider, seg.ESOT);
                    System.IO.File.AppendAllText( "C:\\temp\\UnlockLog.txt", sb.ToString() );
                    sb.Clear();
                }
            }
        }

        private void SetupDDSFrequencies(DDSSynthLODataAcqSegment ddsLoSegment)
        {
            decimal stepFreq = default(decimal);
            decimal postStopFreq = ((DDSSynthLOFreqInfo)ddsLoSegment.Stop).DDSFreq;

            // The gate backup step takes priority over the stepped-mode step; with neither set the
            // step is zero.
            if (ddsLoSegment.GateBackupNFStep != 0.0)
            {
                stepFreq = (decimal)ddsLoSegment.GateBackupNFStep;
            }
            else if (ddsLoSegment.SweepMode == LOSweepMode.Stepped)
            {
                stepFreq = (decimal)ddsLoSegment.NFStep;
            }


            if (!ddsLoSegment.LoDitherOn)
            {
                ProgramDDSSegmentFrequencies( ((DDSSynthLOFreqInfo)ddsLoSegment.Start).DDSFreq, ((DDSSynthLOFreqInfo)ddsLoSegment.Stop).DDSFreq,
                                              postStopFreq, stepFreq, ddsLoSegment.SweepTime );
            }
            else
            {
                // With dither on, start, stop and post-stop are all the dither start frequency,
                // with no step, so the DDS holds a fixed frequency.
                ProgramDDSSegmentFrequencies( ddsLoSegment.LoDitherStartFreq.DDSFreq, ddsLoSegment.LoDitherStartFreq.DDSFreq,
                                              ddsLoSegment.LoDitherStartFreq.DDSFreq, 0.0m, ddsLoSegment.SweepTime );
            }
        }

        private void ProgramDDSSegmentFrequencies( decimal startFreq, decimal stopFreq, decimal postStopFreq, decimal stepFreq, double sweepTime )
        {
            decimal ddsFincValue = default(decimal);
            m_DDSSegStartFreq.Set( startFreq, false);

            // Avoid programming zeros and avoid resolution errors
            decimal endAdjust;
            // A span under 0.001 still gets the smallest possible increment and a stop frequency
            // moved past the start by that increment over the sweep time, so no zero increment is
            // ever programmed.
            if( Math.Abs(stopFreq - startFreq) < 0.001m )
            {
                // zero sweep span. Adjust Finc, Stop freq
                ddsFincValue = this.m_DDSSegStartFreq.GetMinFreqIncrement();
                endAdjust = startFreq + ddsFincValue * (decimal)(sweepTime * DDSSynthesizer.SsmClockFreq);
            }
            else
            {
                if( sweepTime > 0.0)
                {
                    // The increment per SSM clock is span / (sweepTime * clock). A non-positive
                    // sweep time leaves it at zero, and the stop frequency is still written.
                    ddsFincValue = ( stopFreq - startFreq ) / (decimal)(sweepTime * DDSSynthesizer.SsmClockFreq);
                }
                endAdjust = stopFreq;
            }
            m_DDSSegStopFreq.Set( endAdjust, false);
            m_DDSSegIncrFreq.Set( ddsFincValue, false);
            m_DDSSegPostStopFreq.Set( postStopFreq, false);
            m_DDSSegStepFreq.Set( stepFreq, false);
        }

        private void SetDelayComp( double loStartFreq, double loStopFreq, double sweepTime, ref LoopControl loopControl )
        {
            // m_YTOPretuneSlope = 5 GHz/10V = 5,000 MHz/V
            // pDAC counts =  (stopFreq - startFreq)/1E6 MHz/count/m_YTOPretuneSlope =  pDacChange
            double pDacChange = ( loStopFreq - loStartFreq ) / SweepStartUnlockMaskCountClockRate / m_YTOPretuneSlope; // in pdac counts
            // 16384 Pretune DAC counts represent 10V
            double changeInV =  pDacChange / 1638.4;
            double timeInMicroS = ( changeInV * 1e-7) / sweepTime;

            double otherRoughNum = timeInMicroS * 14700.0;

            double loadValue;
            // Above a magnitude of 2 the coarse scale (1470, then -12.1) is used and FastSweep is
            // forced on; otherwise the fine scale -1.21 is applied to the same rough number.
            if( Math.Abs( otherRoughNum ) > 2.0 )
            {
                // + and - 2.0625 limit
                otherRoughNum = timeInMicroS * 1470.0;
                loadValue = otherRoughNum * -12.1;
                loopControl.FastSweep = 1;
            }
            else
            {
                // + and - .2025 limit
                loadValue = otherRoughNum * -1.21;
            }
            // PostGate delay word, 0x800 or 2048 is 0. The delay word is 12 bits (4096)
            int DelayCompLoadValue = (int)Math.Round( loadValue * 307.969925 * m_DelayCompScale + 2048.0 );
            if ( DelayCompLoadValue < MiscLOControlConsts.DelayCompMinimum )
            {
                DelayCompLoadValue = MiscLOControlConsts.DelayCompMinimum;
            }
            else if ( DelayCompLoadValue > MiscLOControlConsts.DelayCompMaximum )
            {
                DelayCompLoadValue = MiscLOControlConsts.DelayCompMaximum;
            }

            ml_DelayComp.Set( DelayCompLoadValue, false );

        }

        private void SetSCDWBPLL(ref LoopGain loopGainCtrl, ref LoopControl loopControl)
        {
            loopControl.LoopMode = 2;
            loopGainCtrl.LoopGainAtten = 3;
        }

        private void SetSCDWBPLLNarrow(ref LoopGain loopGainCtrl, ref LoopControl loopControl)
        {
            loopControl.LoopMode = 2;
            loopGainCtrl.LbwNarrow = 1;
            loopGainCtrl.LbwMid = 1;
            loopGainCtrl.PllLpfSelect = 1;
            loopGainCtrl.Int1Disable = 1;
            loopGainCtrl.LoopGainAtten = 1;  // for prototype PLL
        }

        private void SetSCDLNPLL(ref LoopGain loopGainCtrl, ref LoopControl loopControl)
        {
            loopControl.LoopMode = 1;
            loopGainCtrl.LoopGainAtten = 3;
        }
        /*
         * EsotDivide
         *  Loop Division from 151 to 0
         *  0 = 151
         *      EsotDivide = N and LoopGainAtten = A
         *      A = (150-N)*7/126, rounded, in the range 0-7
         */
        private void SetFLL(int r, int n, ref LoopGain loopGainCtrl, ref LoopControl loopControl)
        {
                loopControl.EsotDivide = (byte)n;
                // Worked example: n = 150 gives 0, n = 24 gives 126*7/126 = 7, and n = 87 gives
                // 63*7/126 + 0.5 = 4. Results outside 0..7 are clamped.
                int value = (int)((150 - n) * 7.0 / 126.0 + 0.5);
                if (value < 0)
                {
                    value = 0;
                }
                else if (value > 7)
                {
                    value = 7;
                }

                loopGainCtrl.FLInt1Disable = 1;
                loopGainCtrl.FLLoopGainAtten = (byte)value;

                //Set Pretune slope and offset
                SetFLLPretuneSlopeAndOffset(r, n);
        }

        private void SetFLLPretuneSlopeAndOffset(int r, int n)
        {
            //Formula to compute YTO, VT; (LOFreq-YTO offset)/slope
            double VT = (YTOPretuneAlignFreqLow - m_YTOPretuneOffset)/m_YTOPretuneSlope;

            double span = 5000.0;
            double YTOPretuneVtoF = span / m_YTOPretuneSlope;
            // reference ratio for the divider states
            double refRatio = 8e6 * r / n / m_RefFreq;
            double spanAtRef = span * refRatio;
            double lowAtRef = YTOPretuneAlignFreqLow * refRatio;
            double slope = YTOPretuneVtoF / spanAtRef;

            double ytoOffset = VT - lowAtRef * slope;
            // A negative offset wraps into the 16-bit two's-complement range of the latch, for
            // example -10 becomes 65526.
            if (ytoOffset < 0.0)
            {
                ytoOffset = ytoOffset + 0x10000; // 64k counts range for pretuneVtoF
            }

            // Going through short before ushort keeps a negative rounded slope in two's-complement
            // form instead of overflowing.
            ml_PretuneSlope.Set( (ushort)(short)Math.Round(slope), false);
            ml_PretuneOffset.Set( (ushort)(short)Math.Round(ytoOffset), false);
        }

        private void WriteAD9520(int reg, int data)
        {
            // The register number goes in the upper bits and one data byte in the low eight bits;
            // larger data values are cut to a byte.
            uint word = (uint)((reg << 8) + (byte) data);
            ml_AD9520Ctrl.Set(word, false);
        }

        /// <summary>
        /// The driver system clock can be
        /// made an integer fraction of the actual frequency synthesizer
        /// 10 MHz clock rate, the ratio is set to a 10:9 ratio, resulting
        /// in a 9 MHz system clock rate to the drivers. The SCDControl and
        /// SCLcontrol registers are defined taking this into account.
        /// For example, for a segment time of 2 ms, the stop frequency was computed
        /// as:  (stop freq - start freq) / (2 ms * 10 MHz) = xx.  At the drivers, this
        /// value will increment the frequencies on the 9 MHz. clock.
        ///
        /// To account for this correction, the stop frequencies will be multiplied by 118/119
        /// to scale the value to be (stop freq - start freq*10/9)/(2ms * 9MHz) = same as before.
        /// </summary>
        /// <param name="enableDivider">Set true to enable divider; false for unity."></param>
        /// <param name="rVal">divider value used by the TMU</param>
        private void SetAD9520Divider( int rVal, bool enableDivider )
        {
            // First set the divider and power save state
            int rValue;
            if( enableDivider )
            {
                // With the divider enabled the requested ratio is halved before it is split. For
                // rVal = 16 this gives rValue = 8, high = 4, low = 4, and divValue = (3<<4)+3 =
                // 0x33.
                rValue = rVal / 2;
                this.WriteAD9520( 0x1E1, 0x20 );
            }
            else
            {
                rValue = rVal;
                this.WriteAD9520( 0x1E1, 0x21 );
            }

            int high = rValue/2;
            int low  = rValue - high;
            // The high and low phase counts are each stored as count minus 1, high in the upper
            // nibble; rValue must be at least 2 so neither field goes negative.
            int divValue = ((high-1)<<4) + (low-1);

            this.WriteAD9520(0x190, divValue);      // X Mode system clock
            this.WriteAD9520(0x193, divValue);      // 7.2 GHz LO mode system clock
            this.WriteAD9520(0x196, divValue);      // 7.2 GHz LO system clock
            this.WriteAD9520(0x199, divValue);      // 600 MHz buffer
            // Synch the outputs.
            this.WriteAD9520(0x232,0x01);

            // sync the divider
            ml_MBCtrlDDSDivSync.Set( 0, false );
            // The sync line is taken low and then high, so the outputs are resynchronised on a
            // fresh edge.
            ml_MBCtrlDDSDivSync.Set( 1, false );

        }


        private bool ZeroIntegratorVoltage( double ytoFreq, ref int pdac )
        {
            bool zeroed;
            ushort lastDac = 0;
            double ai;
            int loopN = 0;

            //store the start value
            this.ml_PretuneOffset.Get( ref lastDac );
            // release the DAC during the search; in case we are properly bootstrapped, this prevents a transient
            this.ml_PretuneSlope.Set( 0, false );


            // The start guess comes from the current slope and offset and is clamped to the 14-bit
            // DAC range 0..0x3FFF.
            double pDacCounts = ( (ytoFreq - this.m_YTOPretuneOffset) / this.m_YTOPretuneSlope );

            if( pDacCounts < 0.0 )
            {
                pDacCounts = 0.0;
            }
            if( pDacCounts > 0x3FFF ) // 2^14 - 1
            {
                pDacCounts = 0x3FFF;
            }

            short testDAC = (short)Math.Round( pDacCounts );
            this.ml_PretuneOffset.Set( (ushort)testDAC, false );
            this.ml_SCDtoSCLStrobe.Set((byte)0x01, false);
            this.m_DDSControl.ml_Strobe.Set( 0x0001, false );

            do
            {
                // The settle time grows with the size of the DAC step: 2 ms plus 2 us per count
                // times the slope.
                double loopTime = 0.002 + Math.Abs( 2e-6 * (testDAC - (short)lastDac ) * this.m_YTOPretuneSlope );

                this.IoDelay( loopTime );
                try
                {
                    ai = this.m_MainADC.ReadLoopIntegratorOutputVoltage();
                }
                catch
                {
                    // If the ADC read fails, the loop treats it as saturated in the direction of
                    // the last move, so the next step reverses it.
                    if( testDAC > (short) lastDac )
                    {
                        ai = 5.0;
                    }
                    else
                    {
                        ai = -5.0;
                    }
                }
                // Bigger integrator errors get bigger gains (100, 50 or 10 counts per volt), so
                // the search moves quickly when far off and finely when close.
                if( ( System.Math.Abs( ai ) > 10 ) )
                {
                    // example: 3.030E9  change: -1.6 V &
                    pDacCounts = pDacCounts + ai*100;
                }
                else if( ( System.Math.Abs( ai ) > 4 ) )
                {
                    //  example: 3.035E9  change: +0.707 V
                    pDacCounts = pDacCounts + ai*50;
                }
                else
                {
                    //  example: 3.040E9  change: +1 mV
                    pDacCounts = pDacCounts + ai*10;
                }

                if( pDacCounts < 0.0 )
                {
                    pDacCounts = 0.0;
                }
                if( pDacCounts > 0x3FFF ) // 2^14 - 1
                {
                    pDacCounts = 0x3FFF;
                }
                lastDac = (ushort)testDAC;
                testDAC = (short)Math.Round( pDacCounts );
                this.ml_PretuneOffset.Set( (ushort)testDAC, false );
                this.ml_SCDtoSCLStrobe.Set((byte)0x01, false);

            } while( ( Math.Abs( ai ) > MaxIntegratorVoltageDeviation ) && ( ++loopN < MiscLOControlConsts.ZeroIntegratorLoopMax ) );

            if( Math.Abs(ai) > MaxIntegratorVoltageDeviation )
            {
                zeroed  = false;
                // error is reported in calling routine
            }
            else
            {
                // pdac is only written on success; after a failure the caller's value is left
                // unchanged.
                pdac = testDAC;
                zeroed  = true;
            }
            return zeroed;
        }

        /// <summary>
        /// Wait till the LOs are locked, with timeout
        /// </summary>
        /// <returns>if we are locked</returns>
        private bool WaitForLock()
        {
            // A zero FPGA version skips polling and reports the loop as locked.
            if( 0 < this.FPGAVersion ) // now they are all current as of 4/1/2008
            {
                // These are the ones that we know work
                uint statusBuffer;
                bool locked2 = false;
                int N_TRIES = 0;
                const double TimeOut = 10000.0;
                // This polls up to 10000 times at PollWaitPeriod (100 us) each, so at least about
                // one second passes before timing out.
                int N_TRIESMAX = (int)Math.Ceiling(TimeOut);
                while( N_TRIES++ < N_TRIESMAX )
                {
                    statusBuffer = this.LOStatus;
                    if( ( statusBuffer & MiscLOControlConsts.AutoLockDoneStatus ) == MiscLOControlConsts.AutoLockDoneStatus )
                    {
                        locked2 = true;
                        break;
                    }

                    if( PhysicsTrace.TraceLevel.HasFlag((SourceLevels)TraceEventType.Warning))
                    {
                        StringBuilder sb = new StringBuilder();
                        sb.Append( "DDSSynthesizerRev0::WaitForLock() LOStatus = " );
                        sb.Append( statusBuffer );
                        PhysicsTrace.Trace( TraceEventType.Warning, sb.ToString() );
                    }
                    SystemTimer.Tarry( PollWaitPeriod );
                }
                return locked2;
            }
            return true;
        }

        private uint PLLLockTimerCount( PelraRel.Physics.LOMode mode )
        {
            uint value;
            switch( mode )
            {
                case LOMode.WBPLLN:
                    value = MiscLOControlConsts.LockTimerWBPLLN;
                    break;
                case LOMode.WBW:
                    value = 0x01;
                    break;
                default:
                    value = MiscLOControlConsts.LockTimerDefault;
                    break;
            }
            return value;
        }
        #endregion non-interface stuff

        #region properties

        private ushort FPGAVersion
        {
            get
            {
                ushort status = 0;
                // The version is read once and cached; a zero reading means it is read again on
                // the next call.
                if( this.m_FpgaVersion == 0 && this.ml_FPGAVersion.Bound )
                {
                    ml_FPGAVersion.Get( ref status );
                    m_FpgaVersion = status;
                }
                return this.m_FpgaVersion;
            }
        }

        public uint LOStatus
        {
            get
            {
                uint status = 0;
                this.ml_StatusLatch.Get( ref status );
                return status;
            }
        }
        #endregion properties

        #region reference frequency switching
        /// <summary>
        /// Sets the 2.4 GHZ reference V path to bypass narrower loop filterings - It does not matter wether
        /// we uses full or half reference mode. The final output frequency from the synthesizer main loop
        /// doesn't change - only the reference to the synthesizer changes for the below modes
        /// </summary>
        /// <param name="loSegments">
        /// this is a list containing the syntactic structures describing the objectives of the LO driver.
        /// A given sweep list may contain multiple lO sweep driver segments each defining the desired waveform.
        /// Each element in this list defines a single segment.
        /// </param>
        private void SetRef2400MHzLBW(LOSegmentTable loSegments)
        {
            FreqRef2400MHzLBWModes referenceSetting = FreqRef2400MHzLBWModes.Wide;

            // The last data-acq segment on the page decides the setting; a page with none stays
            // Wide.
            foreach (LODataAcqSegment ddsLoSegment in loSegments.CurrentPage)
            {
                DDSSynthLODataAcqSegment dds = ddsLoSegment as DDSSynthLODataAcqSegment;
                if ( dds.SegmentType != SegmentType.DataAcq )
                    continue;

                switch (dds.LOMode)
                {
                    case LOMode.WBPLLN:
                        referenceSetting = FreqRef2400MHzLBWModes.Narrow;
                        break;
                    default:
                        referenceSetting = FreqRef2400MHzLBWModes.Wide;
                        break;
                }
            }

            if (m_Ref2400MHzPLLGainZero != null && m_Ref2400MHzPLLPole != null)
            {
                if (referenceSetting == FreqRef2400MHzLBWModes.Narrow)
                {
                    //Hardware wants it the reverse - TRUE acts as an OPEN
                    m_Ref2400MHzPLLGainZero.SignalOn = true;
                    m_Ref2400MHzPLLPole.SignalOn = true;
                }
                else
                {
                    m_Ref2400MHzPLLPole.SignalOn = false;
                    m_Ref2400MHzPLLGainZero.SignalOn = false;
                }
            }
        }
        #endregion reference frequency switching

        #region changedRowCallBacks
        private void GriffinInfosRowChanged( object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int ind = e.Index;
            double val = e.Value;

            if ( (int)gInfos.gDAC0AHighVal == ind || (int)gInfos.gDAC0ALowVal == ind )
            {
                // The Griffin P0 VrefAB DAC value always overrides what the cal file holds.
                val = MiscLOControlConsts.GriffinP0VrefABDacVal;
            }
            m_DDSControl.DDSInitInfosRowChanged(ind, val);
        }

        private void DebugControlRowChanged( object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e )
        {
            int  ind = e.Index;
            double val = e.Value;

            // data stored now copied here rather than waiting for outer loop copy.
            switch( (DDSDebugControl) ind )
            {
                case DDSDebugControl.LOMode:
                    // LO mode values outside -1..10 are taken as -1.
                    if( (int)val < -1 || (int)val > 10 )
                    {
                        val = -1.0;
                    }
                    DDSSynthesizer.sm_DebugLOMode = (int)val;
                    break;
                case DDSDebugControl.ClkHarmXModeMaxSpur:
                    if( (int)val > 0 )
                    {
                        DDSSynthesizer.sm_XModeClkHarmSpurLimit = (int)val;
                    }
                    break;
                case DDSDebugControl.MaxClkHarmonic:
                    if( (int)val > 0 )
                    {
                        DDSSynthesizer.sm_MaxClkHarmonic = (int)val;
                    }
                    break;
                case DDSDebugControl.DefeatShortDelay:
                    if( val != 0.0 )
                    {
                        DDSSynthesizer.sm_DefeatShortDelay = 1;
                    }
                    else
                    {
                        DDSSynthesizer.sm_DefeatShortDelay = 0;
                    }
                    break;
                case DDSDebugControl.MaxStepFreqSpan:
                    DDSSynthesizer.sm_NoiseFilterMaxSpan = val;
                    break;
                case DDSDebugControl.SpurEffectiveBWWbpll_W:
                    DDSSynthesizer.sm_SpurEffectiveBW_WBPLLW = Math.Abs(val);
                    break;
                case DDSDebugControl.SpurEffectiveBWWbpll_N:
                    DDSSynthesizer.sm_SpurEffectiveBW_WBPLLN = Math.Abs(val);
                    break;
                case DDSDebugControl.SpurEffectiveBWLn:
                    DDSSynthesizer.sm_SpurEffectiveBW_LNPLL = Math.Abs(val);
                    break;
                case DDSDebugControl.SpurEffectiveBWXonly:
                    DDSSynthesizer.sm_SpurEffectiveBW_XOnly = Math.Abs(val);
                    break;
                case DDSDebugControl.SpurEffectiveBWZeroSpan:
                    DDSSynthesizer.sm_ZeroSpanSpurSpan = Math.Abs(val);
                    break;
                case DDSDebugControl.InitDitherState:
                    DDSSynthesizer.sm_InitDitherState = (int)val;
                    SetGriffinDither( (int)val );
                    break;
                case DDSDebugControl.InitDEMPermuteState:
                    DDSSynthesizer.sm_InitDEMPermuteState = (int)val;
                    SetGriffinDEMPermute( (int)val );
                    break;
                case DDSDebugControl.Ref2400MHzLBWSettleTime:
                    DDSSynthesizer.sm_Ref2400MHzLBWSettleTime = val;
                    break;
                default:
                    break;
            }
        }

        private void SweepControlRowChanged( object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e )
        {
            int  ind = e.Index;
            double val = e.Value;


            if( (int)DDSSyntheizerSweepControl.SweepDelayCompScale == ind)
                m_DelayCompScale = val;
        }

        private void DDSConfigRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int ind = e.Index;
            double val = e.Value;

            switch((DDSConfigOptions)ind)
            {
                case DDSConfigOptions.RefFreqMin:
                    DDSSynthesizer.sm_MinRefFreq = val;
                    // The R limits are recomputed from the new reference bound; a zero bound
                    // divides by zero.
                    DDSSynthesizer.sm_MaxRValue = (int)((2.2e9 / DDSSynthesizer.sm_MinRefFreq));
                    break;
                case DDSConfigOptions.RefFreqMax:
                    DDSSynthesizer.sm_MaxRefFreq = val;
                    DDSSynthesizer.sm_MinRValue = (int)((8.5e8 / DDSSynthesizer.sm_MaxRefFreq) + 0.5);
                    break;
                default:
                    break;
            }

        }


        #endregion changedRowCallBacks
        #endregion non-interface stuff
    }
}
