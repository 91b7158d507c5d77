/*
 * Configures a digital IF and detector block through named register latches: IF filter decimation
 * and shape, four video-bandwidth filters split across two register banks, detector modes, DAC
 * output routing, a frequency counter and the clock-manager reset. Bind attaches the latches,
 * opens the IO driver unless hardware is simulated, and fetches the analog demodulator and memory
 * controller that later calls notify. SetIfBandwidth must come before video setup. It writes the
 * decimation and delay registers, derives the RBW scaling by reading them back, and marks the VBW
 * coefficients stale because they depend on the decimation rate. Settling times are published to
 * HadsHardwareSettling, and the Preview methods answer the same table lookups without touching
 * registers.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Threading;

using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;

using HwMgr;
using HwMgr.NativeWrapper;
using HADS.AifSignalRouteEnums;

namespace HADS.SigAcq
{
    /// <summary>
    /// Owns the IOSession opened in Bind and released in Dispose. None of the public latch fields
    /// are created here, so they must be assigned before Bind runs; Bind calls Bind on most of them
    /// without a null check.
    /// </summary>
    public class ToronadoDigitalIf : LogicalMeasHW, IDisposable
    {
        /// <summary>
        /// Detector slot codes that carry IQ data to an output instead of a detected trace
        /// (SacqToronadoBucketGenerator skips them when scaling traces). The detector codes are
        /// 0 to 6 in banks 0/1 and 8 to 14 in banks 2/3 (GetBitPattern); these take the codes
        /// left free in each group, chosen here as nothing in the tree gives them.
        /// </summary>
        public enum IqToAnyCtrl : uint
        {
            IQ_AND_144 = 7,
            I_AND_REF_AND_Q_AND_144 = 15,
        }

        /// <summary>
        /// Base path of the device driver; Bind appends HardwareSuffix before opening the IOSession
        /// and puts the full path in the exception message if opening fails.
        /// </summary>
        public string DriverName;
        /// <summary>
        /// Soft-reset register. ResetDigitalIf writes 1 on the clock-manager path and pulses 1 then
        /// 0 on the older path.
        /// </summary>
        public Latch ml_SoftReset;
        public Latch ml_intRequest;

        /// <summary>
        /// The coarse and fine registers hold each ratio minus one, so PdsfDecRate is (coarse + 1)
        /// × (fine + 1). decVideo holds the video decimation minus one, as the VideoDecimation
        /// property shows.
        /// </summary>
        public Latch ml_rbwScl_decCoarse;
        public Latch ml_rbwScl_decFine;
        public Latch ml_rbwScl_decVideo;

        public Latch ml_mixerMod_hilbPeakg;

        public Latch ml_fltEn_filtMode;
        public Latch ml_fltEn_flatWide;

        public Latch ml_rbwDly_prefiltComp;
        public Latch ml_rbwDly_rbwDelays;

        /// <summary>
        /// Interpolator settings for the first register bank. The _2 latches below mirror them for
        /// the second bank, and the DecSquared and InterpScale setters write both banks.
        /// </summary>
        public Latch ml_interp_decSquared;
        public Latch ml_interp_interpScale;
        public Latch ml_interp_interpClear;
        public Latch ml_interp_recon3x;

        public Latch ml_interp_decSquared_2;
        public Latch ml_interp_interpScale_2;
        public Latch ml_interp_interpClear_2;
        public Latch ml_interp_recon3x_2;

        public Latch ml_rbwScl_scaleRbw;

        public Latch ml_mixerMod_mixMod;
        public Latch ml_mixerMod_invQ;

        /// <summary>
        /// VBW coefficient registers. vbw0 and vbw1 serve VBW channels 0 and 1, and vbw0_2 and
        /// vbw1_2 serve channels 2 and 3. Each takes the bit-shift exponent in bits 4 and up and a
        /// 4-bit multiplier code in bits 0–3.
        /// </summary>
        public Latch ml_vbwBw_vbw0;
        public Latch ml_vbwBw_vbw1;
        public Latch ml_vbwBw_vbw0_2;
        public Latch ml_vbwBw_vbw1_2;

        public Latch ml_dacSel_audio623;
        public Latch ml_dacSel_dacDec;
        public Latch ml_dacSel_dacAttn;
        public Latch ml_dacSel_dacInvMsb;

        public Latch ml_selPreVbw_selPreVbw0;
        public Latch ml_selPreVbw_selPreVbw1;
        public Latch ml_selPreVbw_preVbwGain0;
        public Latch ml_selPreVbw_preVbwGain1;
        public Latch ml_selPreVbw_preVbwOffset0;
        public Latch ml_selPreVbw_preVbwOffset1;

        public Latch ml_adcCtl_adcInvMsb;
        public Latch ml_fltEn_detSource;

        public Latch ml_freqCtl_magOffs;
        public Latch ml_freqOff_freqOffs;

        /// <summary>
        /// Per-VBW control fields in the same two-bank layout. filtAcum, selDist and postDist are
        /// written by SetVideoBandwidth and SetAverageType. qpd and qpd_2 are cleared by
        /// SetVideoBandwidth, while qpd_2 and vbwDecay_2 are set by the QPD methods.
        /// </summary>
        public Latch ml_bvwCtl_filtAcum0;
        public Latch ml_bvwCtl_filtAcum1;
        public Latch ml_bvwCtl_qpd;
        public Latch ml_bvwCtl_vbwDecay;
        public Latch ml_bvwCtl_phWrap0;
        public Latch ml_bvwCtl_phWrap1;
        public Latch ml_bvwCtl_postDist0;
        public Latch ml_bvwCtl_postDist1;
        public Latch ml_bvwCtl_selDist0;
        public Latch ml_bvwCtl_selDist1;
        public Latch ml_bvwCtl_filtAcum0_2;
        public Latch ml_bvwCtl_filtAcum1_2;
        public Latch ml_bvwCtl_qpd_2;
        public Latch ml_bvwCtl_vbwDecay_2;
        public Latch ml_bvwCtl_phWrap0_2;
        public Latch ml_bvwCtl_phWrap1_2;
        public Latch ml_bvwCtl_postDist0_2;
        public Latch ml_bvwCtl_postDist1_2;
        public Latch ml_bvwCtl_selDist0_2;
        public Latch ml_bvwCtl_selDist1_2;

        /// <summary>
        /// Detector code for each of the four detector slots, written by SetDetectorMode.
        /// </summary>
        public Latch ml_peakCtl_detMode0;
        public Latch ml_peakCtl_detMode1;
        public Latch ml_peakCtl_detMode2;
        public Latch ml_peakCtl_detMode3;

        public Latch ml_peakCtl_peakLog0;
        public Latch ml_peakCtl_peakLog1;
        public Latch ml_peakCtl_peakLog0_2;
        public Latch ml_peakCtl_peakLog1_2;

        public Latch ml_freqOff_freqLockBw;
        public Latch ml_freqOff_carrTrack;
        public Latch ml_freqOff_clrFreqLock;
        public Latch ml_freqOff_freqGateEn;
        public Latch ml_freqOff_freqDetBw;

        public Latch ml_phLock_phaseLockEn;
        public Latch ml_phLock_phaseLockBw;

        public Latch ml_ZeroLocation;
        public Latch ml_DitherOn;
        public Latch ml_fwRevisionID;

        /// <summary>
        /// Frequency counter controls and results used by the get_/set_ accessors. Completion can
        /// be polled through countDone or awaited as interrupt bit 5 through VerifyCountDone.
        /// </summary>
        public Latch ml_freqCount_CntClr;
        public Latch ml_freqCount_CntEn;
        public Latch ml_freqCount_zeroCrossCount;
        public Latch ml_freqCount_countPeriod;
        public Latch ml_freqCount_deltaPhase;
        public Latch ml_freqCount_countDone;

        /// <summary>
        /// Sweep control lines that ForceWideVBWSettling and ForceQPDVBWSettling toggle to restart
        /// the video filters without letting a sweep trigger.
        /// </summary>
        public Latch ml_SweepCpuStop;
        public Latch ml_TriggerEnableQualified;
        public Latch ml_StartNewSweep;
        public Latch ml_track_n_hold;
        public Latch ml_hold_suppress;

        public Latch ml_dacSel_dacMode;
        public Latch ml_dacSel_dacSource;

        public Latch ml_dac_off_sel;
        public Latch ml_dac_off_swp;
        public Latch ml_dac_output_hold;

        public Latch ml_dac_final_shift;

        public Latch ml_dacSel_dacShift1;
        public Latch ml_dac_offs1;

        /// <summary>
        /// Clock-manager reset and lock-status latches used by ResetDigitalIf. These,
        /// ml_trig_soft_rst and the two phase-lock latches may be null; Bind and their users check
        /// for that.
        /// </summary>
        public Latch ml_sys_dcm_reset;
        public Latch ml_dcm_sys_locked;
        public Latch ml_mem_dcm_reset;
        public Latch ml_dcm_mem_locked;
        public Latch ml_trig_soft_rst;


        /// <summary>
        /// Sample clock in Hz. PreviewIfBwDelayInSec divides delays counted in these clocks by it,
        /// so 300 counts is 10 µs.
        /// </summary>
        protected const double sm_ToronadoClockRate = 30.0e6;
        protected static int sm_ToronadoMaxSamples = 5000000;

        /// <summary>
        /// Four detector slots and four VBW filters; SetVideoProcessing clamps the channel count to
        /// the first, and PreviewChannelsUsed caps its result at it.
        /// </summary>
        protected const int sm_AvailableChannels = 4;
        protected const int sm_AvailableVbws = 4;

        protected const uint sm_IntCountDone = 0x20;        // Int<5>
        protected const double sm_ReferenceIFBWInHz = 30e3;
        protected const double sm_ReferenceIFBWSettlingInSecs = 0.005;
        protected const double sm_MinFlattopSampleRate = 14.525; // msps
        protected const double sm_MinGaussianSampleRate = 14.305; // msps

        protected const bool m_isT2Hardware = false;
        /// <summary>
        /// Numerators for CalculateBWSettling: the RBW settling time in seconds is this value
        /// divided by the IF bandwidth in Hz.
        /// </summary>
        protected double m_bwSettlingGaussian;
        protected double m_bwSettlingFlattop;
        private ToronadoIfBwTables m_IfBwInfoTable;

        protected const uint sm_analogControlRev1 = 0x21;

        /// <summary>
        /// Values compared with EndIO's return in VerifyInterruptBit to tell completion from abort.
        /// </summary>
        private const int COMPLETE_EVENT = 0;
        private const int ABORT_EVENT = 1;

        /// <summary>
        /// Per-detector-slot assignment rebuilt by SetVideoProcessing. index is the requested
        /// channel feeding the slot, and -1 is treated as unused. bitfield is the detector code
        /// written to hardware.
        /// </summary>
        private DetectorInfo[] m_DetectorInfo;
        /// <summary>
        /// Per-VBW-filter assignment. A vbw of 0.0 marks a free filter, -1.0 marks filter 1 as
        /// reserved for the second slot of an average detector, and only positive values are
        /// programmed.
        /// </summary>
        private VbwInfo[] m_VbwInfo;
        private int m_ChannelsUsed;
        /// <summary>
        /// Average type last programmed on each VBW filter. It is compared with the new type to
        /// detect a switch into log-power averaging, which needs a wide-settle restart and the
        /// longer 19.3/VBW settling time.
        /// </summary>
        private VBWAverageType[] m_PreviousAverageTypes;
        private EmiBand m_emiBand = EmiBand.EMI_BAND_A;

        HwMgr.NativeWrapper.IOSession m_ToronadoIOSession;
        ToronadoIfBwFreqResponse m_IfBwFreqResponse;
        ToronadoAnalogDemodControl m_ToronadoAnalogDemod;
        ToronadoDmaDriver m_ToronadoDmaDriver;
        ToronadoMemoryController m_ToronadoMemoryController;

        /// <summary>
        /// IF bandwidth and type last applied. The constructor's -1 and ifbwUNKNOWN make the first
        /// SetIfBandwidth call reprogram the hardware.
        /// </summary>
        private double m_CurrentIfBw;
        private IfBwTypeSELECT m_CurrentIfBwType;
        /// <summary>
        /// Last VBW value and filter setting written for each channel, so SetVideoBandwidth can
        /// skip unchanged writes. m_UpdateVbw overrides the skip after an IF bandwidth change or a
        /// forced wide settle, because the coefficients depend on the decimation rate.
        /// </summary>
        private double[] m_CurrentVbws;
        private int[] m_CurrentFiltAcums;
        private bool m_UpdateVbw;
        /// <summary>
        /// True when the previous SetVideoProcessing call placed a MAX_AVG_DETECT detector on VBW
        /// filter 2. The next call without one forces a wide settle on that filter.
        /// </summary>
        private bool m_previousWasQPD;
        private SacqReqTypes m_CurrentAcquisitionType;

        // Setting this value to true will force a reset of the chirp filter.  This should be set to
        // false after the bandwidth has been set.  This will need to be called after moving bandwidth
        // between full sweeps and stepped sweeps that have the chirp fitler off.
        // We store this value because the member cannot exist in the parent class since it is hardware
        // specific.
        private bool m_IfBandwidthUpdated;
        private bool m_forceClearChirpFilter;

        // Constructor
        public ToronadoDigitalIf()
        {
            this.m_CurrentIfBw = -1;
            m_CurrentIfBwType = IfBwTypeSELECT.ifbwUNKNOWN;
            m_UpdateVbw = false;
            m_ChannelsUsed = 0;
            m_emiBand = EmiBand.EMI_BAND_A;
            m_previousWasQPD = false;
            m_bwSettlingGaussian = 5.17;
            m_bwSettlingFlattop = 12.98;
            m_CurrentAcquisitionType = SacqReqTypes.UnknownAcq;

            // Sizes the per-slot and per-filter tables to four entries. The VBW caches start at 0,
            // so the first request for a nonzero VBW on a channel is written to hardware.
            m_IfBwInfoTable = new ToronadoIfBwTables();
            m_DetectorInfo = new DetectorInfo[sm_AvailableChannels];
            for (int i = 0; i < m_DetectorInfo.Length; i++)
            {
                m_DetectorInfo[i] = new DetectorInfo();
            }
            m_VbwInfo = new VbwInfo[sm_AvailableVbws];
            for (int i = 0; i < m_VbwInfo.Length; i++)
            {
                m_VbwInfo[i] = new VbwInfo();
            }
            m_CurrentVbws = new double[sm_AvailableVbws];
            m_CurrentFiltAcums = new int[sm_AvailableVbws];

            m_IfBwFreqResponse = new ToronadoIfBwFreqResponse();
            m_PreviousAverageTypes = new VBWAverageType[sm_AvailableVbws];

            EMI_BAND_A_VBWfalling = 0.4;
            EMI_BAND_A_VBWRising = 5;

            EMI_BAND_B_VBWfalling = 1.5;
            EMI_BAND_B_VBWRising = 384;

            EMI_BAND_CD_VBWfalling = 0.15;
            EMI_BAND_CD_VBWRising = 111.7;

            EMI_BAND_E_VBWfalling = 4.55;
            EMI_BAND_E_VBWRising = 838;
        }

        #region IDisposeable

        private bool m_disposed = false;

        /// <summary>
        /// Releases only the IO session. m_disposed makes repeated calls harmless, and the latches
        /// and peer objects are left alone.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    if (m_ToronadoIOSession != null)
                    {
                        m_ToronadoIOSession.Dispose();
                        m_ToronadoIOSession = null;
                    }
                }

                m_disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Reads the firmware revision register and returns 0 while it is unbound; the value is
        /// truncated to 16 bits. ResetDigitalIf compares it with 13649 to choose its reset path.
        /// </summary>
        public override ushort ControlCodeVersion
        {
            get
            {
                uint currentValue = 0;
                if (ml_fwRevisionID.Bound)
                {
                    ml_fwRevisionID.Get(ref currentValue);
                }
                return (ushort)currentValue;
            }
        }

        /// <summary>
        /// Last width applied by SetIfBandwidth, taken from the table entry, or -1 before the first
        /// call.
        /// </summary>
        public double IfBandwidth
        {
            get { return m_CurrentIfBw; }
        }

        /// <summary>
        /// PDSF rate times video decimation. For example, DecCoarse 2 and DecFine 4 give 15, and a
        /// decVideo register of 1 gives a video decimation of 2, so the result is 30.
        /// </summary>
        public int IQDecRate
        {
            get { return (int)(PdsfDecRate * VideoDecimation); }
        }

        /// <summary>
        /// 2 raised to IQNetGainInLog2, so a log2 gain of −0.830 gives about 0.5625.
        /// </summary>
        public double IQNetGainLinear
        {
            get { return Math.Pow(2.0, IQNetGainInLog2()); }
        }

        /// <summary>
        /// Converts the log2 gain to decibels at about 6.02 dB per factor of two, so −0.830 becomes
        /// about −5.0 dB.
        /// </summary>
        public double IQNetGainInDecibels
        {
            get { return 6.0205999 * IQNetGainInLog2(); }
        }

        public int ChannelsUsed
        {
            get { return m_ChannelsUsed; }
        }

        public DetectorInfo[] DetectorInfo
        {
            get { return m_DetectorInfo; }
        }

        /// <summary>
        /// Counts average detectors from the slot codes SetVideoProcessing leaves behind. Slots 0
        /// and 1 holding 5 and 6 mean one average detector, and then any assignment in slot 2 is
        /// counted as a second. With interpolation or no average detector that pair does not
        /// appear, and the result is 0.
        /// </summary>
        public int AverageDetectorInUse
        {
            get
            {
                int averageDetectors = 0;
                if (m_DetectorInfo[0].bitfield == 5 && m_DetectorInfo[1].bitfield == 6)
                {
                    averageDetectors = 1;
                    if (m_DetectorInfo[2].index != -1)
                    {
                        averageDetectors = 2;
                    }
                }
                return averageDetectors;
            }
        }

        public static double SampleClockRate
        {
            get { return sm_ToronadoClockRate; }
        }

        public static double UndecimatedSampleClockRate
        {
            get { return 90e6; }
        }

        public static double MaxSampleRate
        {
            get { return 15e6; }
        }

        public static double MinSampleRate
        {
            get { return sm_MinGaussianSampleRate; }
        }

        public static double OverSampleRatio
        {
            get { return 1.25; }
        }

        public static double MaxWidebandSampleRate
        {
            get { return 45e6; }
        }

        public static int MaxSamples
        {
            get { return sm_ToronadoMaxSamples; }
        }

        public static double ReferenceIFBWInHz
        {
            get { return sm_ReferenceIFBWInHz; }
        }

        public static double ReferenceIFBWSettlingInSecs
        {
            get { return sm_ReferenceIFBWSettlingInSecs; }
        }

        public SacqReqTypes CurrentAcquisitionType
        {
            get { return m_CurrentAcquisitionType; }
            set { m_CurrentAcquisitionType = value; }
        }

        /// <summary>
        /// Reports false here. When a derived type returns true, SetIfBandwidth also reprograms on
        /// a change of acquisition type.
        /// </summary>
        public virtual bool isT2Hardware
        {
            get { return false; }
        }

        /// <summary>
        /// Same coarse × fine product as PdsfDecRate, but computed unsigned.
        /// </summary>
        public uint DecRatio
        {
            get { return (DecCoarse + 1) * (DecFine + 1); }
        }

        /// <summary>
        /// True after a SetIfBandwidth call that reprogrammed the filter, and false after one that
        /// found nothing to change.
        /// </summary>
        public bool IfBandwidthUpdated
        {
            get { return m_IfBandwidthUpdated; }
        }

        /// <summary>
        /// SetRbwScale writes this in the range 0 to 127, and IQNetGainInLog2 reads it back.
        /// </summary>
        public int ScaleRbw
        {
            get
            {
                int currentValue = 0;
                ml_rbwScl_scaleRbw.Get(ref currentValue);
                return currentValue;
            }
            set { ml_rbwScl_scaleRbw.Set(value); }
        }

        /// <summary>
        /// The setter writes both banks while the getter reads only the first, so a write through
        /// DecSquared_2 alone leaves the two banks holding different values.
        /// </summary>
        public uint DecSquared
        {
            get
            {
                uint currentValue = 0;
                ml_interp_decSquared.Get(ref currentValue);
                return currentValue;
            }
            set
            {
                ml_interp_decSquared.Set(value);
                ml_interp_decSquared_2.Set(value);
            }
        }

        public uint DecSquared_2
        {
            get
            {
                uint currentValue = 0;
                ml_interp_decSquared_2.Get(ref currentValue);
                return currentValue;
            }
            set { ml_interp_decSquared_2.Set(value); }
        }

        public uint CarrierTrack
        {
            set { ml_freqOff_carrTrack.Set(value); }
        }

        public uint ClearFreqLock
        {
            set { ml_freqOff_clrFreqLock.Set(value); }
        }

        public uint DecCoarse
        {
            get
            {
                uint currentValue = 0;
                ml_rbwScl_decCoarse.Get(ref currentValue);
                return currentValue;
            }
            set { ml_rbwScl_decCoarse.Set(value); }
        }

        public uint DecFine
        {
            get
            {
                uint currentValue = 0;
                ml_rbwScl_decFine.Get(ref currentValue);
                return currentValue;
            }
            set { ml_rbwScl_decFine.Set(value); }
        }

        public uint DecVideo
        {
            get
            {
                uint currentValue = 0;
                ml_rbwScl_decVideo.Get(ref currentValue);
                return currentValue;
            }
            set { ml_rbwScl_decVideo.Set(value); }
        }

        public uint DacMode
        {
            get
            {
                uint currentValue = 0;
                ml_dacSel_dacMode.Get(ref currentValue);
                return currentValue;
            }
            set { ml_dacSel_dacMode.Set(value); }
        }

        public uint DacSource
        {
            get
            {
                uint currentValue = 0;
                ml_dacSel_dacSource.Get(ref currentValue);
                return currentValue;
            }
            set { ml_dacSel_dacSource.Set(value); }
        }

        public uint DacOffSel
        {
            get
            {
                uint currentValue = 0;
                ml_dac_off_sel.Get(ref currentValue);
                return currentValue;
            }
            set { ml_dac_off_sel.Set(value); }
        }

        public uint DacOffs1
        {
            get
            {
                uint currentValue = 0;
                ml_dac_offs1.Get(ref currentValue);
                return currentValue;
            }
            set { ml_dac_offs1.Set(value); }
        }

        public uint DacOffSwp
        {
            get
            {
                uint currentValue = 0;
                ml_dac_off_swp.Get(ref currentValue);
                return currentValue;
            }
            set { ml_dac_off_swp.Set(value); }
        }

        public uint DacOutputHold
        {
            get
            {
                uint currentValue = 0;
                ml_dac_output_hold.Get(ref currentValue);
                return currentValue;
            }
            set { ml_dac_output_hold.Set(value); }
        }

        public uint DetSource
        {
            get
            {
                uint currentValue = 0;
                ml_fltEn_detSource.Get(ref currentValue);
                return currentValue;
            }
            set { ml_fltEn_detSource.Set(value); }
        }

        /// <summary>
        /// The setter does nothing when the latch is null, and the getter treats any nonzero
        /// register value as on.
        /// </summary>
        public bool Dither
        {
            get
            {
                uint currentValue = 0;
                ml_DitherOn.Get(ref currentValue);
                return currentValue != 0;
            }
            set
            {
                if (ml_DitherOn != null)
                {
                    ml_DitherOn.Set(value ? 1 : (uint)0);
                }
            }
        }

        public uint FreqDetBW
        {
            get
            {
                uint currentValue = 0;
                ml_freqOff_freqDetBw.Get(ref currentValue);
                return currentValue;
            }
            set { ml_freqOff_freqDetBw.Set(value); }
        }

        public uint FreqLockBW
        {
            get
            {
                uint currentValue = 0;
                ml_freqOff_freqLockBw.Get(ref currentValue);
                return currentValue;
            }
            set { ml_freqOff_freqLockBw.Set(value); }
        }

        /// <summary>
        /// Writes are dropped when the latch is null or unbound, since Bind binds it only when it
        /// is assigned.
        /// </summary>
        public uint PhaseLockEnable
        {
            set
            {
                if (ml_phLock_phaseLockEn != null && ml_phLock_phaseLockEn.Bound)
                {
                    ml_phLock_phaseLockEn.Set(value);
                }
            }
        }

        public uint PhaseLockBW
        {
            set
            {
                if (ml_phLock_phaseLockBw != null && ml_phLock_phaseLockBw.Bound)
                {
                    ml_phLock_phaseLockBw.Set(value);
                }
            }
        }

        public uint PreVbwGain1
        {
            get
            {
                uint currentValue = 0;
                ml_selPreVbw_preVbwGain1.Get(ref currentValue);
                return currentValue;
            }
            set { ml_selPreVbw_preVbwGain1.Set(value); }
        }

        public uint PreVbwMuxOffset1
        {
            get
            {
                uint currentValue = 0;
                ml_selPreVbw_preVbwOffset1.Get(ref currentValue);
                return currentValue;
            }
            set { ml_selPreVbw_preVbwOffset1.Set(value); }
        }

        /// <summary>
        /// Each write is followed by a 100 µs wait before the setter returns.
        /// </summary>
        public uint SuppressHoldVideo
        {
            get
            {
                uint currentValue = 0;
                ml_hold_suppress.Get(ref currentValue);
                return currentValue;
            }
            set
            {
                ml_hold_suppress.Set(value);
                SystemTimer.Tarry(100e-6);
            }
        }

        /// <summary>
        /// Writes both banks, like DecSquared. SetDecimation sets this to ceil(2·log2(DecFine +
        /// 1)), and SetupDemod reads it.
        /// </summary>
        public uint InterpScale
        {
            get
            {
                uint currentValue = 0;
                ml_interp_interpScale.Get(ref currentValue);
                return currentValue;
            }
            set
            {
                ml_interp_interpScale.Set(value);
                ml_interp_interpScale_2.Set(value);
            }
        }

        public uint InterpScale_2
        {
            get
            {
                uint currentValue = 0;
                ml_interp_interpScale_2.Get(ref currentValue);
                return currentValue;
            }
            set { ml_interp_interpScale_2.Set(value); }
        }

        public uint MixMod
        {
            get
            {
                uint currentValue = 0;
                ml_mixerMod_mixMod.Get(ref currentValue);
                return currentValue;
            }
            set { ml_mixerMod_mixMod.Set(value); }
        }

        public uint InvQ
        {
            get
            {
                uint currentValue = 0;
                ml_mixerMod_invQ.Get(ref currentValue);
                return currentValue;
            }
            set { ml_mixerMod_invQ.Set(value); }
        }

        /// <summary>
        /// Combined coarse and fine decimation read from the registers; DecCoarse 2 and DecFine 4
        /// give 3 × 5 = 15. SetVideoBandwidth, the QPD methods and the gain calculations use it, so
        /// the IF bandwidth must be set first.
        /// </summary>
        public int PdsfDecRate
        {
            get { return ((int)DecCoarse + 1) * ((int)DecFine + 1); }
        }

        public uint PhaseWrap1
        {
            set { ml_bvwCtl_phWrap1.Set(value); }
        }

        public uint PreVbw1
        {
            set { ml_selPreVbw_selPreVbw1.Set(value); }
        }

        public uint PreDist1
        {
            get
            {
                uint currentValue = 0;
                ml_bvwCtl_selDist1.Get(ref currentValue);
                return currentValue;
            }
            set { ml_bvwCtl_selDist1.Set(value); }
        }

        public uint PostDist1
        {
            get
            {
                uint currentValue = 0;
                ml_bvwCtl_postDist1.Get(ref currentValue);
                return currentValue;
            }
            set { ml_bvwCtl_postDist1.Set(value); }
        }

        /// <summary>
        /// The register holds the decimation minus one. The setter clamps to 1–4, so writing 6
        /// stores 3. The getter returns register + 1, which is 1 when the latch is null.
        /// </summary>
        public uint VideoDecimation
        {
            get
            {
                uint currentValue = 0;
                if (ml_rbwScl_decVideo != null)
                {
                    ml_rbwScl_decVideo.Get(ref currentValue);
                }
                return 1 + currentValue;
            }
            set
            {
                if (value < 1)
                {
                    value = 1;
                }
                if (value > 4)
                {
                    value = 4;
                }
                ml_rbwScl_decVideo.Set(value - 1);
            }
        }

        public uint DacAttn
        {
            get
            {
                uint currentValue = 0;
                ml_dacSel_dacAttn.Get(ref currentValue);
                return currentValue;
            }
            set { ml_dacSel_dacAttn.Set(value); }
        }

        public uint Vbw1
        {
            set { ml_selPreVbw_selPreVbw1.Set(value); }
        }

        public uint FiltAcum0
        {
            get
            {
                uint currentValue = 0;
                ml_bvwCtl_filtAcum0.Get(ref currentValue);
                return currentValue;
            }
            set { ml_bvwCtl_filtAcum0.Set(value); }
        }

        public uint FiltAcum1
        {
            get
            {
                uint currentValue = 0;
                ml_bvwCtl_filtAcum1.Get(ref currentValue);
                return currentValue;
            }
            set { ml_bvwCtl_filtAcum1.Set(value); }
        }

        public uint DacShift1
        {
            get
            {
                uint currentValue = 0;
                ml_dacSel_dacShift1.Get(ref currentValue);
                return currentValue;
            }
            set { ml_dacSel_dacShift1.Set(value); }
        }

        public bool TrackNHold
        {
            set { }
        }

        /// <summary>
        /// Binds every latch to the hardware manager. The unguarded calls need their latches
        /// already assigned, while the clock-manager, trigger soft-reset and phase-lock latches are
        /// optional and skipped when null.
        /// </summary>
        public override void Bind(HardwareManager hwmgr)
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Error, "bindToResources()...");

            //
            // Digital IF PCI Registers
            //
            ml_SoftReset.Bind(hwmgr);                  // write 0xA4000008 : 0xFF to reset Digitial IF
            ml_intRequest.Bind(hwmgr);
            ml_rbwScl_decCoarse.Bind(hwmgr);
            ml_rbwScl_decFine.Bind(hwmgr);
            ml_rbwScl_decVideo.Bind(hwmgr);
            ml_mixerMod_hilbPeakg.Bind(hwmgr);
            ml_fltEn_filtMode.Bind(hwmgr);
            ml_fltEn_flatWide.Bind(hwmgr);
            ml_rbwDly_prefiltComp.Bind(hwmgr);
            ml_ZeroLocation.Bind(hwmgr);
            ml_rbwDly_rbwDelays.Bind(hwmgr);
            ml_interp_decSquared.Bind(hwmgr);
            ml_interp_interpScale.Bind(hwmgr);
            ml_interp_interpClear.Bind(hwmgr);
            ml_interp_recon3x.Bind(hwmgr);
            ml_interp_decSquared_2.Bind(hwmgr);
            ml_interp_interpScale_2.Bind(hwmgr);
            ml_interp_interpClear_2.Bind(hwmgr);
            ml_interp_recon3x_2.Bind(hwmgr);
            ml_rbwScl_scaleRbw.Bind(hwmgr);
            ml_mixerMod_mixMod.Bind(hwmgr);
            ml_mixerMod_invQ.Bind(hwmgr);
            ml_vbwBw_vbw0.Bind(hwmgr);
            ml_vbwBw_vbw1.Bind(hwmgr);
            ml_vbwBw_vbw0_2.Bind(hwmgr);
            ml_vbwBw_vbw1_2.Bind(hwmgr);
            ml_dacSel_audio623.Bind(hwmgr);
            ml_dacSel_dacDec.Bind(hwmgr);
            ml_dacSel_dacAttn.Bind(hwmgr);
            ml_dacSel_dacMode.Bind(hwmgr);
            ml_dacSel_dacSource.Bind(hwmgr);
            ml_dacSel_dacInvMsb.Bind(hwmgr);
            ml_dac_off_swp.Bind(hwmgr);
            ml_dac_off_sel.Bind(hwmgr);
            ml_dac_output_hold.Bind(hwmgr);
            ml_selPreVbw_selPreVbw0.Bind(hwmgr);
            ml_selPreVbw_selPreVbw1.Bind(hwmgr);
            ml_selPreVbw_preVbwGain0.Bind(hwmgr);
            ml_selPreVbw_preVbwGain1.Bind(hwmgr);
            ml_selPreVbw_preVbwOffset0.Bind(hwmgr);
            ml_selPreVbw_preVbwOffset1.Bind(hwmgr);
            ml_adcCtl_adcInvMsb.Bind(hwmgr);
            ml_fltEn_detSource.Bind(hwmgr);
            ml_freqCtl_magOffs.Bind(hwmgr);
            ml_freqOff_freqOffs.Bind(hwmgr);
            ml_bvwCtl_filtAcum0.Bind(hwmgr);
            ml_bvwCtl_filtAcum1.Bind(hwmgr);
            ml_bvwCtl_qpd.Bind(hwmgr);
            ml_bvwCtl_vbwDecay.Bind(hwmgr);
            ml_bvwCtl_phWrap0.Bind(hwmgr);
            ml_bvwCtl_phWrap1.Bind(hwmgr);
            ml_bvwCtl_postDist0.Bind(hwmgr);
            ml_bvwCtl_postDist1.Bind(hwmgr);
            ml_bvwCtl_selDist0.Bind(hwmgr);
            ml_bvwCtl_selDist1.Bind(hwmgr);
            ml_bvwCtl_filtAcum0_2.Bind(hwmgr);
            ml_bvwCtl_filtAcum1_2.Bind(hwmgr);
            ml_bvwCtl_qpd_2.Bind(hwmgr);
            ml_bvwCtl_vbwDecay_2.Bind(hwmgr);
            ml_bvwCtl_phWrap0_2.Bind(hwmgr);
            ml_bvwCtl_phWrap1_2.Bind(hwmgr);
            ml_bvwCtl_postDist0_2.Bind(hwmgr);
            ml_bvwCtl_postDist1_2.Bind(hwmgr);
            ml_bvwCtl_selDist0_2.Bind(hwmgr);
            ml_bvwCtl_selDist1_2.Bind(hwmgr);
            ml_peakCtl_detMode0.Bind(hwmgr);
            ml_peakCtl_detMode1.Bind(hwmgr);
            ml_peakCtl_detMode2.Bind(hwmgr);
            ml_peakCtl_detMode3.Bind(hwmgr);
            ml_peakCtl_peakLog0.Bind(hwmgr);
            ml_peakCtl_peakLog1.Bind(hwmgr);
            ml_peakCtl_peakLog0_2.Bind(hwmgr);
            ml_peakCtl_peakLog1_2.Bind(hwmgr);
            ml_freqOff_freqLockBw.Bind(hwmgr);
            ml_freqOff_carrTrack.Bind(hwmgr);
            ml_freqOff_clrFreqLock.Bind(hwmgr);
            ml_freqOff_freqGateEn.Bind(hwmgr);
            ml_freqOff_freqDetBw.Bind(hwmgr);
            ml_freqCount_CntClr.Bind(hwmgr);
            ml_freqCount_CntEn.Bind(hwmgr);
            ml_freqCount_zeroCrossCount.Bind(hwmgr);
            ml_freqCount_countPeriod.Bind(hwmgr);
            ml_freqCount_deltaPhase.Bind(hwmgr);
            ml_freqCount_countDone.Bind(hwmgr);
            ml_track_n_hold.Bind(hwmgr);
            ml_hold_suppress.Bind(hwmgr);
            ml_dacSel_dacShift1.Bind(hwmgr);
            ml_dac_final_shift.Bind(hwmgr);
            ml_dac_offs1.Bind(hwmgr);
            ml_SweepCpuStop.Bind(hwmgr);
            ml_TriggerEnableQualified.Bind(hwmgr);
            ml_StartNewSweep.Bind(hwmgr);
            ml_DitherOn.Bind(hwmgr);
            ml_fwRevisionID.Bind(hwmgr);

            if (ml_sys_dcm_reset != null)
            {
                ml_sys_dcm_reset.Bind(hwmgr);
            }

            if (ml_dcm_sys_locked != null)
            {
                ml_dcm_sys_locked.Bind(hwmgr);
            }

            if (ml_mem_dcm_reset != null)
            {
                ml_mem_dcm_reset.Bind(hwmgr);
            }

            if (ml_dcm_mem_locked != null)
            {
                ml_dcm_mem_locked.Bind(hwmgr);
            }

            if (ml_trig_soft_rst != null)
            {
                ml_trig_soft_rst.Bind(hwmgr);
            }

            if (ml_phLock_phaseLockEn != null)
            {
                ml_phLock_phaseLockEn.Bind(hwmgr);
            }

            if (ml_phLock_phaseLockBw != null)
            {
                ml_phLock_phaseLockBw.Bind(hwmgr);
            }

            // With simulated hardware the session stays null, and VerifyInterruptBit then reports
            // success at once without waiting.
            m_ToronadoIOSession = null;
            DriverName += HardwareSuffix;
            if (!SimulatedHardware)
            {
                try
                {
                    // Any failure opening the driver is turned into an exception naming the full
                    // path, so Bind stops before the peer lookups.
                    m_ToronadoIOSession = new IOSession(DriverName);
                }
                catch
                {
                    m_ToronadoIOSession = null;
                    throw new Exception("Unable to open digital IF device driver with path: " + DriverName);
                }
            }

            // Each lookup uses 'as', which gives null when the name is missing or the object has
            // another type. Later calls check these references for null before using them.
            m_ToronadoAnalogDemod = hwmgr.GetHardware("ToronadoAnalogDemodControl") as ToronadoAnalogDemodControl;
            m_ToronadoDmaDriver = hwmgr.GetHardware("ToronadoDmaDriver") as ToronadoDmaDriver;
            m_ToronadoMemoryController = hwmgr.GetHardware("ToronadoMemoryController") as ToronadoMemoryController;
        }

        /// <summary>
        /// Hardware initialisation is the reset sequence alone, so Bind must have run first to
        /// attach the latches and find the memory controller.
        /// </summary>
        public override void Init()
        {
            ResetDigitalIf();
        }

        /// <summary>
        /// Resets the clock managers, then the IF, then sets up the memory controller. The
        /// clock-manager path needs all six reset and lock latches bound and a firmware revision of
        /// at least 13649. Otherwise a bound soft-reset latch is pulsed 1 then 0, and with neither
        /// only the memory-controller step runs.
        /// </summary>
        public void ResetDigitalIf()
        {
            int RESET_RETRY_MAX = 5;
            double RESET_DELAY_TIME = 200e-3;

            // Firmware rev 13649 is when the individual dcm resets got added.
            if (ml_sys_dcm_reset != null
                && ml_sys_dcm_reset.Bound
                && ml_dcm_sys_locked != null
                && ml_dcm_sys_locked.Bound
                && ml_mem_dcm_reset != null
                && ml_mem_dcm_reset.Bound
                && ml_dcm_mem_locked != null
                && ml_dcm_mem_locked.Bound
                && ml_trig_soft_rst != null
                && ml_trig_soft_rst.Bound
                && ml_SoftReset != null
                && ml_SoftReset.Bound
                && ControlCodeVersion >= 13649)
            {
                bool success = true;
                int temp = 0;
                int retrycount = 0;

                // reset system dcm; wait until dcm is locked
                do
                {
                    // Pulses the reset 0→1→0 with 200 ms after each edge, then reads the lock
                    // flag. Because retrycount starts at 0 and is post-incremented, the loop runs
                    // at most seven times (about 2.8 s) and stops as soon as the flag reads
                    // nonzero.
                    ml_sys_dcm_reset.Set(0);
                    ml_sys_dcm_reset.Set(1);
                    SystemTimer.Tarry(RESET_DELAY_TIME);
                    ml_sys_dcm_reset.Set(0);
                    SystemTimer.Tarry(RESET_DELAY_TIME);
                    ml_dcm_sys_locked.Get(ref temp);
                } while (temp == 0 && retrycount++ <= RESET_RETRY_MAX);

                if (temp == 0)
                {
                    success = false;
                }

                // reset memory dcm unless system dcm failed to lock; wait until dcm is locked
                if(success)
                {
                    // Counters are reset so the memory clock manager gets its own seven attempts.
                    temp = 0;
                    retrycount = 0;
                    do
                    {
                        ml_mem_dcm_reset.Set(0);
                        ml_mem_dcm_reset.Set(1);
                        SystemTimer.Tarry(RESET_DELAY_TIME);
                        ml_mem_dcm_reset.Set(0);
                        SystemTimer.Tarry(RESET_DELAY_TIME);
                        ml_dcm_mem_locked.Get(ref temp);
                    } while (temp == 0 && retrycount++ <= RESET_RETRY_MAX);

                    if (temp == 0)
                    {
                        success = false;
                    }
                }

                // if both dcm's aren't locked, don't set the 100Mhz reg and don't set the trig_soft_reset either.
                if(success)
                {
                    ml_SoftReset.Set(1, true);   //enable interrupts.  There's 3 IO writes in the function, with only 2-4 commands per IO, this is plenty.
                    ml_trig_soft_rst.Set(1, false);
                }
            }
            // This is the old path and should only be run on very outdated builds
            else if(ml_SoftReset != null
                && ml_SoftReset.Bound)
            {
                ml_SoftReset.Set(1, true);       //enable interrupts...no IO on this line, so we need a hard sync
                ml_SoftReset.Set(0, true);       //disable interrupts.
            }

            // Runs after either reset path, including when a clock manager failed to lock, and
            // waits 200 ms before the memory controller is set up with the same delay value.
            if ( m_ToronadoMemoryController != null )
            {
                SystemTimer.Tarry( RESET_DELAY_TIME );
                m_ToronadoMemoryController.SetupMemoryController(RESET_DELAY_TIME);
            }
        }

        /// <summary>
        /// Clears the DAC final shift, the inverted MSB and the DAC offset, then chooses between
        /// DAC attenuation and a DAC shift from the fractional gain lost in interpolation scaling.
        /// </summary>
        public virtual void SetupDemod(double signalPower)
        {
            if (isT2Hardware)
            {
                // jumpering around ADC gain mux!!! 3-Mar-11
                ml_dac_final_shift.Set(0);
                ml_dacSel_dacInvMsb.Set(0);
            }
            else
            {
                ml_dac_final_shift.Set(0);
                ml_dacSel_dacInvMsb.Set(0);
            }

            // disable adcOffset
            ml_dac_offs1.Set(0);

            // netgain is −6.0206 × (InterpScale − 2·log2(DecFine + 1)). With InterpScale from
            // SetDecimation it lies between about −6.02 and 0 dB. With DecFine 2, 2·log2 3 ≈ 3.17
            // and InterpScale is 4, so netgain ≈ −4.99; that is below −3.528, giving attenuation 0
            // and shift 1. With DecFine 3 the value is exactly 4, so netgain is 0, giving
            // attenuation 1 and shift 0.
            double netgain = -6.0206 * (InterpScale - 2.0 * Math.Log(DecFine + 1, 2.0));

            if (netgain > -3.528)
            {    // Threshold was -12 dB, now -3.528
                DacAttn = 1;
                DacShift1 = 0;
            }
            else
            {
                DacAttn = 0;
                DacShift1 = 1;
            }
        }

        /// <summary>
        /// With arg true the DAC is driven from source 1 in mode 0, with the output hold released
        /// and offset select 1; isDACNormalBetweenSweep then picks DacOffSwp 0, otherwise 1. With
        /// arg false the output is held first, then mode 1 and source 0 are set, and DacOffSel and
        /// DacOffSwp keep their previous values.
        /// </summary>
        public void SetupReconstructedIF(bool arg, bool isDACNormalBetweenSweep)
        {
            if (arg)
            {    // RECONSTRUCTED I.F. ENABLED
                DacMode = 0;
                DacSource = 1;
                DacOutputHold = 0;
                DacOffSel = 1;

                if (isDACNormalBetweenSweep)
                {
                    DacOffSwp = 0;
                }
                else
                {
                    DacOffSwp = 1;
                }
            }
            else
            {      // ZERO SPAN - ANALOG VIDEO OUTPUT
                DacOutputHold = 1;
                DacMode = 1;
                DacSource = 0;
            }
        }

        /// <summary>
        /// True for DETECTOR_AVG_LINEAR, DETECTOR_AVG_POWER, DETECTOR_RMS and MIN_AVG_DETECT.
        /// MAX_AVG_DETECT is not counted here; SetVideoProcessing handles it on its own path.
        /// </summary>
        private bool IsAvgDet(DetectorMode detMode)
        {
            bool isAvgDet = false;

            switch (detMode)
            {
                case DetectorMode.DETECTOR_AVG_LINEAR:
                case DetectorMode.DETECTOR_AVG_POWER:
                case DetectorMode.DETECTOR_RMS:
                case DetectorMode.MIN_AVG_DETECT:
                    isAvgDet = true;
                    break;
            }
            return isAvgDet;
        }

        /// <summary>
        /// Assigns the requested detector channels to the four detector slots and four VBW filters,
        /// writes detector codes, averaging and bandwidths, and publishes the VBW settling time.
        /// Call it after SetIfBandwidth, since the VBW coefficients use the current decimation
        /// rate. Without interpolation an average detector takes two slots, and a max detector
        /// shares filter 2 with a second average detector.
        /// </summary>
        public void SetVideoProcessing(double[] vbws, DetectorMode[] modes, VBWAverageType[] avgTypes, int channelCount, bool interpolating, bool analogOutOn)
        {
            int maxIndex;
            int minIndex;
            int qpdIndex;
            int lastChannel;
            double computeVbwSettlingTime;

            // The later steps read index -1 as an unused slot and vbw 0.0 as a free filter, so
            // both tables are reset before anything is assigned.
            for (int i = 0; i < m_DetectorInfo.Length; i++)
            {
                m_DetectorInfo[i].Reset();
            }

            for (int i = 0; i < m_VbwInfo.Length; i++)
            {
                m_VbwInfo[i].Reset();
            }

            m_ChannelsUsed = 0;

            // Clamped to 1–4. vbws, modes and avgTypes must still hold at least channelCount
            // entries, since only that many are read.
            if (channelCount < 1)
            {
                channelCount = 1;
            }

            if (channelCount > sm_AvailableChannels)
            {
                channelCount = sm_AvailableChannels;
            }

            minIndex = -1;
            maxIndex = -1;
            qpdIndex = -1;
            // The last MAX_AVG_DETECT becomes maxIndex and the first average detector becomes
            // minIndex; each later average detector overwrites qpdIndex. For example, modes {RMS,
            // POS_PEAK, AVG_POWER} give minIndex 0, qpdIndex 2 and maxIndex -1.
            for (int i = 0; i < channelCount; i++)
            {
                if (modes[i] == DetectorMode.MAX_AVG_DETECT)
                {
                    maxIndex = i;
                }
                else if (IsAvgDet(modes[i]))
                {
                    if (minIndex == -1)
                    {
                        minIndex = i;
                    }
                    else
                    {
                        qpdIndex = i;
                    }
                }
            }

            // The first average detector takes VBW filter 0. Without interpolation it occupies
            // detector slots 0 and 1, both fed from the same channel, with codes 5 and 6; this is
            // the pair AverageDetectorInUse looks for. With interpolation only slot 0 is set, to
            // code 0.
            if (minIndex != -1)
            {
                m_VbwInfo[0].vbw = vbws[minIndex];
                m_VbwInfo[0].avgType = avgTypes[minIndex];
                m_VbwInfo[0].detectors[0].index = minIndex;

                if (!interpolating)
                {
                    m_VbwInfo[0].filters = 0;
                    m_VbwInfo[0].detectors[0].bitfield = 5;
                    m_VbwInfo[0].detectors[0].avgCntOffset = 1;
                    m_VbwInfo[0].detectors[1].index = minIndex;
                    m_VbwInfo[0].detectors[1].bitfield = 6;
                }
                else
                {
                    m_VbwInfo[0].detectors[0].bitfield = 0;
                }

                // -1.0 reserves filter 1. The free-filter search below looks for 0.0 and the
                // programming loop needs a positive value, so filter 1 is neither reassigned nor
                // programmed, and the log-average reset after the search skips it.
                m_VbwInfo[1].vbw = -1.0;;

                m_DetectorInfo[0].CopyFrom(m_VbwInfo[0].detectors[0]);
                m_DetectorInfo[1].CopyFrom(m_VbwInfo[0].detectors[1]);
            }

            // A second average detector takes VBW filter 2 and detector slot 2, with code 13
            // (average code 5 plus the second-bank offset 8) and an average count offset of -1.
            // With interpolation it uses code 8, positive peak on the second bank.
            if (qpdIndex != -1)
            {
                m_VbwInfo[2].vbw = vbws[qpdIndex];
                m_VbwInfo[2].avgType = avgTypes[qpdIndex];
                m_VbwInfo[2].detectors[0].index = qpdIndex;

                if (!interpolating)
                {
                    m_VbwInfo[2].filters = 0;
                    m_VbwInfo[2].detectors[0].bitfield = 13;
                    m_VbwInfo[2].detectors[0].avgCntOffset = -1;
                }
                else
                {
                    m_VbwInfo[2].detectors[0].bitfield = 8;
                }

                m_DetectorInfo[2].CopyFrom(m_VbwInfo[2].detectors[0]);
            }

            // A MAX_AVG_DETECT also uses filter 2, replacing any second average detector's vbw,
            // average type and detector entry there, with power averaging and code 8. When it is
            // the only channel, or one of two with no average detector, it goes to detector slot
            // 0; otherwise it goes to slot 2.
            if (maxIndex != -1)
            {
                m_VbwInfo[2].vbw = vbws[maxIndex];
                m_VbwInfo[2].avgType = VBWAverageType.PowerAverage;
                m_VbwInfo[2].detectors[0].index = maxIndex;
                m_VbwInfo[2].detectors[0].bitfield = 8;

                if (channelCount == 1 || (channelCount == 2 && minIndex == -1))
                {
                    m_DetectorInfo[0].CopyFrom(m_VbwInfo[2].detectors[0]);
                }
                else
                {
                    m_DetectorInfo[2].CopyFrom(m_VbwInfo[2].detectors[0]);
                }
            }

            for (int i = 0; i < channelCount; i++)
            {
                if ((i == minIndex) || (i == qpdIndex) || (i == maxIndex))
                {
                    continue;
                }
                else
                {
                    // With a max detector and exactly two channels, this branch runs only when the
                    // other channel is not an average detector, so slot 0 holds the max detector.
                    // The other channel takes filter 3 and slot 1 with its mode code plus 8;
                    // POS_PEAK, for example, gives 8.
                    if (maxIndex != -1 && channelCount == 2)
                    {
                        m_VbwInfo[3].vbw = vbws[i];
                        m_VbwInfo[3].avgType = avgTypes[i];
                        m_VbwInfo[3].detectors[0].index = i;
                        m_VbwInfo[3].detectors[0].bitfield = GetBitPattern(modes[i], 3);
                        m_DetectorInfo[1].CopyFrom(m_VbwInfo[3].detectors[0]);
                    }
                    else
                    {
                        // Otherwise each remaining channel takes the first free filter j and
                        // detector slot j. With filter 0 used by an average detector and filter 1
                        // reserved, a peak channel lands on filter 2. Interpolating forces
                        // positive-peak codes, and a channel that finds no free filter stays
                        // unassigned.
                        for (int j = 0; j < sm_AvailableVbws; j++)
                        {
                            if (m_VbwInfo[j].vbw == 0.0)
                            {
                                m_VbwInfo[j].vbw = vbws[i];
                                m_VbwInfo[j].avgType = avgTypes[i];
                                m_VbwInfo[j].detectors[0].index = i;
                                if (!interpolating)
                                {
                                    m_VbwInfo[j].detectors[0].bitfield = GetBitPattern(modes[i], j);
                                }
                                else
                                {
                                    m_VbwInfo[j].detectors[0].bitfield = GetBitPattern(DetectorMode.DETECTOR_POS_PEAK, j);
                                }
                                m_DetectorInfo[j].CopyFrom(m_VbwInfo[j].detectors[0]);
                                break;
                            }
                        }
                    }
                }
            }

            // Unused filters 1 and 3 are switched to log-power averaging when their last
            // programmed type differs. m_PreviousAverageTypes is not updated here.
            if (m_VbwInfo[1].vbw == 0.0 && m_PreviousAverageTypes[1] != VBWAverageType.LogPowerAverage)
            {
                SetAverageType(DetectorMode.DETECTOR_POS_PEAK, VBWAverageType.LogPowerAverage, 1);
            }

            if (m_VbwInfo[3].vbw == 0.0 && m_PreviousAverageTypes[3] != VBWAverageType.LogPowerAverage)
            {
                SetAverageType(DetectorMode.DETECTOR_POS_PEAK, VBWAverageType.LogPowerAverage, 3);
            }

            // Writes the detector codes for assigned slots, and lastChannel becomes the highest
            // assigned slot. Any slot at 2 or above counts as four channels used, so slots 0 and 2
            // give 4, while slot 0 alone gives 1.
            lastChannel = 0;
            for (int i = 0; i < sm_AvailableChannels; i++)
            {
                if (m_DetectorInfo[i].index != -1)
                {
                    SetDetectorMode(i, m_DetectorInfo[i].bitfield);
                    lastChannel = i;
                }
            }

            if (lastChannel >= 2)
            {
                m_ChannelsUsed = 4;
            }
            else
            {
                m_ChannelsUsed = lastChannel + 1;
            }

            computeVbwSettlingTime = 0.0;

            for (int i = 0; i < 4; i++)
            {
                // Programs each filter with a positive vbw. Filter 0 also clears the pre-VBW
                // select. For the other filters, the analog demodulator is stopped when more than
                // one channel was requested.
                if (m_VbwInfo[i].vbw > 0.0)
                {
                    if (i == 0)
                    {
                        ml_selPreVbw_selPreVbw0.Set(0);
                    }
                    else
                    {
                        if (channelCount > 1)
                        {
                            if (m_ToronadoAnalogDemod != null)
                            {
                                m_ToronadoAnalogDemod.StopDemod();
                            }
                        }
                    }

                    // Average-detector filters (codes 5 and 13) are set as average-linear, so
                    // SetAverageType writes postDist 1, and they add no VBW settling. Other
                    // filters add their CalculateVBWSettling time, and the largest wins. This runs
                    // before m_PreviousAverageTypes is updated, so a switch into log averaging
                    // still sees the old type.
                    if (m_VbwInfo[i].detectors[0].bitfield == 5 ||
                        m_VbwInfo[i].detectors[0].bitfield == 13)
                    {
                        SetAverageType(DetectorMode.DETECTOR_AVG_LINEAR, m_VbwInfo[i].avgType, i);
                    }
                    else
                    {
                        SetAverageType(DetectorMode.DETECTOR_POS_PEAK, m_VbwInfo[i].avgType, i);
                        computeVbwSettlingTime = Math.Max(CalculateVBWSettling(i), computeVbwSettlingTime);
                    }

                    // When filter 2 carried a max detector last time and no longer does, it is
                    // forced wide. m_UpdateVbw then makes SetVideoBandwidth rewrite the
                    // coefficient even if the value matches the cache.
                    if (i == 2 && maxIndex == -1 && m_previousWasQPD)
                    {
                        ForceWideVBWSettling(i);
                        m_UpdateVbw = true;
                        SetVideoBandwidth(m_VbwInfo[i].vbw, i, m_VbwInfo[i].filters, m_VbwInfo[i].avgType);
                    }
                    else if (analogOutOn && (i == 0 || i == 2))
                    {
                        // With analog output on, filters 0 and 2 also copy their settings onto
                        // channel 1's registers, which updates channel 1's cached values too.
                        SetVideoBandwidth(m_VbwInfo[i].vbw, i, m_VbwInfo[i].filters, m_VbwInfo[i].avgType);
                        SetVideoBandwidth(m_VbwInfo[i].vbw, 1, m_VbwInfo[i].filters, m_VbwInfo[i].avgType);
                    }
                    else
                    {
                        SetVideoBandwidth(m_VbwInfo[i].vbw, i, m_VbwInfo[i].filters, m_VbwInfo[i].avgType);
                    }

                    // Recorded after SetVideoBandwidth, so that call can still compare against the
                    // previous type and force a wide settle on a switch into log-power averaging.
                    m_PreviousAverageTypes[i] = m_VbwInfo[i].avgType;
                }
            }

            // Set from maxIndex, so it tracks the max detector, not the second average detector.
            m_previousWasQPD = !(maxIndex == -1);
            PhysicsTrace.Trace(TraceEventType.Resume, String.Format("ToronadoDigitalIf::Updating settling time {0:E}", computeVbwSettlingTime));
            // The largest settling time among the peak-type filters, or 0 when there are none,
            // replaces the published VBW settling time. m_UpdateVbw is then cleared so later
            // unchanged requests are skipped.
            HadsHardwareSettling.Instance.VBWSettlingTimeSec = computeVbwSettlingTime;

            m_UpdateVbw = false;

            // YES, this is backward.  0 == true and 1 == false
            ml_peakCtl_peakLog0.Set(1);
            ml_peakCtl_peakLog1.Set(1);
            ml_peakCtl_peakLog0_2.Set(1);
            ml_peakCtl_peakLog1_2.Set(1);
        }

        public bool ForceClearChirpFilter
        {
            get { return m_forceClearChirpFilter; }
            set { m_forceClearChirpFilter = value; }
        }

        /// <summary>
        /// Passes forceInterpClear as true, so this overload clears the interpolator on every call.
        /// </summary>
        public double SetIfBandwidth(double requestBw, IfBwTypeSELECT mode, SacqReqTypes acqType)
        {
            return SetIfBandwidth(requestBw, mode, acqType, true);
        }

        // By default, we will force the interpolated IQ to reset in this version of SetIfBandwidth.
        // This is necessary since when state changes are made, we require the IF/IQ filters and related hardware
        // to reset their state prior to processing new signals.  There are however a couple of times where we
        // do not want to reset that interpolated IQ.  The first is when switching between full sweeps and
        // stepped sweeps since there is a mechanism here to only clear the interpolated IQ once.  This will
        // cause the interpolated IQ to be cleared multiple times when it doesn't need to be.  In addition,
        // we need to manually call ClearInterpolator after the demod directory has been reset to clear
        // the old demod state.
        public double SetIfBandwidth(double requestBw, IfBwTypeSELECT mode, SacqReqTypes acqType, bool forceInterpClear)
        {
            m_IfBandwidthUpdated = false;
            double actualBwSet = requestBw;
            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            // Looks up the hardware settings for the requested width and type. The width actually
            // set is the table entry's ifBw, not requestBw.
            bool success = m_IfBwInfoTable.GetIfBwInfo(ref bwInfo, requestBw, mode);

            if (!success)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, String.Format("ToronadoDigitalIf::setIfBandwidth(PROBLEM): can't getIfBwInfo() req {0} type {1}",
                    requestBw,
                    (int)mode));

                actualBwSet = 0.0;
            }

            actualBwSet = bwInfo.ifBw;

            // Hardware is reprogrammed only when the table width or filter type changed, or when
            // ForceClearChirpFilter is set. Types whose isT2Hardware is true also count a change
            // of acquisition type. Otherwise only the interpolator clearing and the stored state
            // below are touched.
            bool updateBandwidth = actualBwSet != this.m_CurrentIfBw || mode != m_CurrentIfBwType || ForceClearChirpFilter;
            if (isT2Hardware)
            {
                updateBandwidth = updateBandwidth || acqType != m_CurrentAcquisitionType;
            }

            if (updateBandwidth)
            {
                // The bandwidth has been changed or the chirp filter needed to be reset due to sweep switch
                m_IfBandwidthUpdated = true;

                int coarseDec = bwInfo.coarseDec;
                int fineDec = bwInfo.fineDec;
                int alignCode = bwInfo.alignCode;

                // Filter shape bits are chosen by width, using exact comparisons on the table
                // value. A Gaussian 8 MHz width gives FiltMode 0, HilbPeakg 1 and FlatWide 1. A
                // flattop 3 MHz width gives FiltMode 1, HilbPeakg 0 and FlatWide 0. Custom clears
                // all three.
                switch (mode)
                {
                    case IfBwTypeSELECT.ifbwGAUSSIAN: /* Byte 3 */
                        FiltMode = (actualBwSet == 5e6 || actualBwSet == 6e6) ? 1 : (uint)0;
                        HilbPeakg = (actualBwSet >= 8e6) ? 1 : (uint)0;
                        FlatWide = actualBwSet > 3e6 ? 1 : (uint)0;
                        break;

                    case IfBwTypeSELECT.ifbwFLATTOP: /* Byte 3 */
                        FiltMode = (uint)((actualBwSet == 4e6 || actualBwSet >= 8e6) ? 0 : 1);
                        HilbPeakg = (actualBwSet >= 8e6) ? 1 : (uint)0;
                        FlatWide = actualBwSet > 3e6 ? 1 : (uint)0;
                        break;

                    case IfBwTypeSELECT.ifbwCUSTOM:  /* Byte 3 */
                        FlatWide = 0;
                        FiltMode = 0;
                        HilbPeakg = 0;
                        break;
                }

                PhysicsTrace.Trace(TraceEventType.Resume, String.Format("ToronadoDigitalIf::SetIfBandwidth alignCode = 0x{0:X}",
                    alignCode));

                // Order matters. SetRbwScale reads the delay register back through
                // IndividualRbwDelays and the decimation through PdsfDecRate, so RbwDelays and
                // SetDecimation must be written before it. The scale it writes also feeds
                // IQNetGainInLog2.
                RbwDelays = alignCode;
                SetDecimation((uint)coarseDec, (uint)fineDec);
                SetRbwScale();

                PhysicsTrace.Trace(TraceEventType.Information, String.Format("ToronadoDigitalIf::setIfBandwidth( {0:0.##}, {1} ) actualBwSet {2:0.##}",
                    (requestBw / 1.0e3),
                    mode,
                    (actualBwSet / 1.0e3)));

                // Publishes the RBW settling time from CalculateBWSettling; a 1 kHz Gaussian width
                // gives 5.17/1e3 = 5.17 ms. m_UpdateVbw is set because the VBW coefficients depend
                // on the new decimation rate.
                HadsHardwareSettling.Instance.RBWSettlingTimeSec = CalculateBWSettling(mode, actualBwSet);

                m_UpdateVbw = true;
            }

            // A pending analog-demodulation sync flag clears the interpolator and is consumed,
            // even when forceInterpClear is false.
            if (m_ToronadoAnalogDemod != null && m_ToronadoAnalogDemod.ADemodSync)
            {
                ClearInterpolator();
                m_ToronadoAnalogDemod.ADemodSync = false;
            }
            else if (forceInterpClear)
            {
                ClearInterpolator();
            }

            // Stored after every call, whether or not the hardware changed, so the next comparison
            // uses the table width.
            m_CurrentIfBw = actualBwSet;
            m_CurrentIfBwType = mode;
            m_CurrentAcquisitionType = acqType;

            return actualBwSet;
        }

        /// <summary>
        /// Writes only when coarse or fine differ from the registers. For fine = 4 the derived
        /// values are DecSquared (4+1)² = 25 and InterpScale ceil(2·log2 5) = ceil(4.64) = 5, both
        /// written to both banks. The analog demodulator is then told to refresh its decimation,
        /// and the interpolator is cleared.
        /// </summary>
        public void SetDecimation(uint coarse, uint fine)
        {
            if (DecCoarse != coarse || DecFine != fine)
            {
                DecCoarse = coarse;
                DecFine = fine;
                DecSquared = (fine + 1) * (fine + 1);
                InterpScale = (uint)System.Math.Ceiling(2 * System.Math.Log(fine + 1, 2.0));

                // "turn off" analog demodulation by changing the decimation selection registers.
                if (m_ToronadoAnalogDemod != null)
                {
                    m_ToronadoAnalogDemod.UpdateDemodDecimation();
                }

                // With decCoarse and decFine we turn on/off new/old interpolation.
                ClearInterpolator();
            }
        }

        public void ClearInterpolator()
        {
        }

        /// <summary>
        /// Simplified two-channel setup: channel 0 goes to filter and slot 0, and channel 1 to
        /// filter and slot 1. vbws, modes and avgTypes need at least two entries. Only filter 0 has
        /// its averaging, bandwidth and settling programmed; filter 1 receives its detector code
        /// alone.
        /// </summary>
        public void SetVideoProcessingStreamCh1(double[] vbws, DetectorMode[] modes, VBWAverageType[] avgTypes, int channelCount, bool interpolating)
        {
            int givenVbw;
            double computeVbwSettlingTime;

            for (int i = 0; i < m_DetectorInfo.Length; i++)
            {
                m_DetectorInfo[i].Reset();
            }

            for (int i = 0; i < m_VbwInfo.Length; i++)
            {
                m_VbwInfo[i].Reset();
            }

            m_ChannelsUsed = 0;
            m_VbwInfo[0].vbw = vbws[0];
            m_VbwInfo[0].avgType = avgTypes[0];
            m_VbwInfo[0].detectors[0].index = 0;
            m_VbwInfo[1].vbw = vbws[1];
            m_VbwInfo[1].avgType = avgTypes[1];
            m_VbwInfo[1].detectors[0].index = 1;

            // Without interpolation the codes come from GetBitPattern (0–5, with no bank offset
            // for filters 0 and 1). With interpolation both slots use 0, positive peak.
            if (!interpolating)
            {
                m_VbwInfo[0].detectors[0].bitfield = GetBitPattern(modes[0], 0);
                m_VbwInfo[1].detectors[0].bitfield = GetBitPattern(modes[1], 1);
            }
            else
            {
                m_VbwInfo[0].detectors[0].bitfield = 0;
                m_VbwInfo[1].detectors[0].bitfield = 0;
            }

            m_DetectorInfo[0].CopyFrom(m_VbwInfo[0].detectors[0]);
            m_DetectorInfo[1].CopyFrom(m_VbwInfo[1].detectors[0]);

            // Counts the assigned slots, and a count of 3 is rounded up to 4 in the same way
            // PreviewChannelsUsed does.
            for (int i = 0; i < sm_AvailableChannels; i++)
            {
                if (m_DetectorInfo[i].index != -1)
                {
                    SetDetectorMode(i, m_DetectorInfo[i].bitfield);
                    m_ChannelsUsed++;
                }
            }

            if (m_ChannelsUsed == 3)
            {
                m_ChannelsUsed = 4;
            }

            computeVbwSettlingTime = 0.0;
            givenVbw = 0;

            // givenVbw is held at 0, so only filter 0 is programmed here. Code 5 is treated as an
            // average detector and adds no settling.
            if (m_VbwInfo[givenVbw].vbw != 0.0)
            {
                if (givenVbw == 0)
                {
                    ml_selPreVbw_selPreVbw0.Set(0);
                }
                else
                {
                    if (m_ToronadoAnalogDemod != null)
                    {
                        m_ToronadoAnalogDemod.StopDemod();
                    }
                }

                if (m_VbwInfo[givenVbw].detectors[0].bitfield == 5)
                {
                    SetAverageType(DetectorMode.DETECTOR_AVG_LINEAR, m_VbwInfo[givenVbw].avgType, givenVbw);
                }
                else
                {
                    SetAverageType(DetectorMode.DETECTOR_POS_PEAK, m_VbwInfo[givenVbw].avgType, givenVbw);
                    computeVbwSettlingTime = Math.Max(CalculateVBWSettling(givenVbw), computeVbwSettlingTime);
                }

                SetVideoBandwidth(m_VbwInfo[givenVbw].vbw, givenVbw, m_VbwInfo[givenVbw].filters, m_VbwInfo[givenVbw].avgType);
                m_PreviousAverageTypes[givenVbw] = m_VbwInfo[givenVbw].avgType;
            }

            PhysicsTrace.Trace(TraceEventType.Resume, String.Format("ToronadoDigitalIf::Updating settling time {0:E}", computeVbwSettlingTime));
            HadsHardwareSettling.Instance.VBWSettlingTimeSec = computeVbwSettlingTime;

            m_UpdateVbw = false;

            // YES, this is backward.  0 == true and 1 == false
            ml_peakCtl_peakLog0.Set(1);
            ml_peakCtl_peakLog1.Set(1);
            ml_peakCtl_peakLog0_2.Set(1);
            ml_peakCtl_peakLog1_2.Set(1);
        }

        /// <summary>
        /// Recomputes the VBW settling time from the current assignments without writing any
        /// register. Filters whose first detector uses an average code (5, 6, 13 or 14) are
        /// skipped. The rest contribute CalculateVBWSettling, and the largest is published.
        /// </summary>
        public void SetVBWSettling()
        {
            double computeVbwSettlingTime = 0.0;

            for (int i = 0; i < 4; i++)
            {
                if (this.m_VbwInfo[i].vbw != 0.0)
                {
                    if (this.m_VbwInfo[i].detectors[0].bitfield != 5 &&
                        this.m_VbwInfo[i].detectors[0].bitfield != 13 &&
                        this.m_VbwInfo[i].detectors[0].bitfield != 6 &&
                        this.m_VbwInfo[i].detectors[0].bitfield != 14)
                    {
                        computeVbwSettlingTime = Math.Max(CalculateVBWSettling(i), computeVbwSettlingTime);
                    }
                }
            }

            PhysicsTrace.Trace(TraceEventType.Resume, String.Format("ToronadoDigitalIf::Updating settling time {0:E}", computeVbwSettlingTime));
            HadsHardwareSettling.Instance.VBWSettlingTimeSec = computeVbwSettlingTime;
        }

        /// <summary>
        /// Settling time in seconds is a factor divided by the filter's VBW: 1.25 for log-power and
        /// unlisted types, 7.35 for voltage and power averaging, and 19.3 when switching into
        /// log-power from another type. For a 1 kHz VBW that is 1.25 ms, 7.35 ms or 19.3 ms. It
        /// must run before m_PreviousAverageTypes is updated, or the switch case is not seen.
        /// </summary>
        private double CalculateVBWSettling(int channel)
        {
            double computeVbwSettlingTime = 0.0;

            switch (m_VbwInfo[channel].avgType)
            {
                case VBWAverageType.LogPowerAverage:
                    computeVbwSettlingTime = 1.25 / m_VbwInfo[channel].vbw;
                    if (m_PreviousAverageTypes[channel] != VBWAverageType.LogPowerAverage)
                    {
                        PhysicsTrace.Trace(TraceEventType.Resume, "ToronadoDigitalIf::Switching to Log Power Average type");
                        computeVbwSettlingTime = 19.3 / m_VbwInfo[channel].vbw;
                    }
                    break;
                case VBWAverageType.VoltageAverage:
                    computeVbwSettlingTime = 7.35 / m_VbwInfo[channel].vbw;
                    break;
                case VBWAverageType.PowerAverage:
                    computeVbwSettlingTime = 7.35 / m_VbwInfo[channel].vbw;
                    break;
                default:
                    /* power */
                    computeVbwSettlingTime = 1.25 / m_VbwInfo[channel].vbw;
                    break;
            }
            return computeVbwSettlingTime;
        }

        /// <summary>
        /// Stores the band for ClearAndSetQPD, which passes it to the QPD programming methods; no
        /// register is written here.
        /// </summary>
        public void SetEMIBand(EmiBand emiBand)
        {
            m_emiBand = emiBand;
        }
        /// <summary>
        /// Non-forced form: registers are written only when the value, the filter setting or
        /// m_UpdateVbw shows they are stale.
        /// </summary>
        public double SetVideoBandwidth(double requestBw, int channel, int filter, VBWAverageType avgType)
        {
            return SetVideoBandwidth(requestBw, channel, filter, avgType, false);
        }

        /// <summary>
        /// Converts a video bandwidth into the exponent and multiplier code of the channel's VBW
        /// register, writes them with the filter setting, and caches both per channel. Returns
        /// requestBw, or 0 for a channel outside 0–3.
        /// </summary>
        public double SetVideoBandwidth(double requestBw, int channel, int filter, VBWAverageType avgType, bool forceSetup)
        {
            double actualBwSet = requestBw;

            // Both QPD enables are cleared on every call, so a call here after ClearAndSetQPD
            // turns QPD off again.
            ml_bvwCtl_qpd.Set(0);
            ml_bvwCtl_qpd_2.Set(0);

            // A change into log-power averaging first forces the filter wide and sets m_UpdateVbw,
            // so the write below happens even when the bandwidth is cached.
            if (avgType == VBWAverageType.LogPowerAverage && m_PreviousAverageTypes[channel] != avgType)
            {
                ForceWideVBWSettling(channel);
                m_UpdateVbw = true;
            }

            if ((m_CurrentVbws[channel] != actualBwSet || m_CurrentFiltAcums[channel] != filter || m_UpdateVbw) || forceSetup)
            {
                int decimationRate = PdsfDecRate;

                // filterTerm = 0.2461 + log2(1 − exp(−c·VBW·PdsfDecRate)) with the constant c
                // shown. It stays below 0.2461 and falls as VBW × decimation falls. The exponent
                // is −2 minus the integer part of −filterTerm, and logmult is the fractional part
                // of −filterTerm, in [0, 1).
                double exponentialTerm = Math.Exp((requestBw * decimationRate) * -4.188790204786391e-7);
                double logResult = Math.Log(1.0 - exponentialTerm, 2.0);
                double filterTerm = 0.2461 + logResult;

                int bitshiftExponent = -2 - (int)(-1.0 * filterTerm);
                uint multCode = 0;

                // A filterTerm of 0 or more (very wide VBW) gives the widest setting, exponent −1
                // with code 0. Below −30 it saturates at exponent −32 with code 5.
                if (filterTerm >= 0.0)
                {
                    bitshiftExponent = -1;
                    multCode = 0;
                }
                else if (filterTerm < -30)
                {
                    bitshiftExponent = -32;
                    multCode = 5;
                }
                else
                {
                    double logmult = bitshiftExponent + 2 - filterTerm;
                    multCode = GetLogmult(logmult);
                }

                PhysicsTrace.Trace(TraceEventType.Resume, String.Format("ToronadoDigitalIf::SetVideoBw {0} exponent {1} multcode {2}",
                    channel,
                    bitshiftExponent,
                    multCode));

                switch (channel)
                {

                    case 0:
                        // Example with VBW 1 kHz and PdsfDecRate 15: filterTerm ≈ −7.073, so the
                        // exponent is −9, logmult ≈ 0.073 and the code is 12. The shifted exponent
                        // is cast to 16 bits, so −9 << 4 = −144 becomes 0xFF70, and the register
                        // receives 0xFF7C.
                        this.ml_vbwBw_vbw0.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));
                        this.ml_bvwCtl_filtAcum0.Set(filter);
                        break;

                    case 1:
                        this.ml_vbwBw_vbw1.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));
                        this.ml_bvwCtl_filtAcum1.Set(filter);
                        break;

                    case 2:
                        this.ml_vbwBw_vbw0_2.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));
                        this.ml_bvwCtl_filtAcum0_2.Set(filter);
                        break;

                    case 3:
                        this.ml_vbwBw_vbw1_2.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));
                        this.ml_bvwCtl_filtAcum1_2.Set(filter);
                        break;

                    default:
                        PhysicsTrace.Trace(TraceEventType.Critical, String.Format("ToronadoDigitalIf::ERROR: illegal VBW channel ( {0} )",
                            channel));

                        actualBwSet = 0.0;
                        break;
                }

                // These caches are what the next call compares against. SetQPDVideoBandwidth also
                // writes them, but the forced-settle methods do not.
                this.m_CurrentVbws[channel] = actualBwSet;
                this.m_CurrentFiltAcums[channel] = filter;
            }

            return actualBwSet;
        }

        /// <summary>
        /// This function is used to force the QPD filter to the settled state.  After the QPD
        /// filter settles once, then it will be fine to turn it off without needing to wait
        /// until the input signal has settled.
        /// </summary>
        public void SetQPDVideoBandwidth(double requestBw, int channel, int filter, VBWAverageType avgType, EmiBand emiBand)
        {
            // Writes constant coefficients per EMI band to the second bank's filter-0 registers,
            // which SetVideoBandwidth uses for channel 2, whatever channel is passed; channel only
            // picks the cache entries that record requestBw and filter. The decay register packs
            // the decay amount above a 4-bit field, so band B gives 49 << 4 + 2 = 786. Bands not
            // listed take the band A values.
            double actualBwSet = requestBw;
            byte exponent = 0;
            byte multCode = 0;
            ushort vbwDecayController = 0;
            ushort vbwDecayAmount = 0;

            switch (emiBand)
            {
                case EmiBand.EMI_BAND_B:
                    exponent = 57;
                    multCode = 7;
                    vbwDecayAmount = 49;
                    vbwDecayController = ((ushort)((vbwDecayAmount << 4) + 2));
                    break;
                case EmiBand.CDMicroPulsed:
                case EmiBand.CDPulsed:
                case EmiBand.EMI_BAND_E:
                    exponent = 53;
                    multCode = 0xF;
                    vbwDecayAmount = 44;
                    vbwDecayController = ((ushort)((vbwDecayAmount << 4) + 0));
                    break;
                case EmiBand.EMI_BAND_A:
                default:
                    exponent = 56;
                    vbwDecayAmount = 53;
                    multCode = 0xF;
                    vbwDecayController = ((ushort)((vbwDecayAmount << 4) + 7));
                    break;
            }

            this.ml_vbwBw_vbw0_2.Set((exponent << 4) | (multCode & 0xF));
            this.ml_bvwCtl_filtAcum0_2.Set(1);
            this.ml_bvwCtl_vbwDecay_2.Set(vbwDecayController);
            this.m_CurrentVbws[channel] = actualBwSet;
            this.m_CurrentFiltAcums[channel] = filter;
        }

        /// <summary>
        /// Rise and fall bandwidths per EMI band, set in the constructor and converted to register
        /// codes by SetQPDVideoBandwidthChirp. The CD pulsed and micro-pulsed bands share the CD
        /// pair.
        /// </summary>
        private double EMI_BAND_A_VBWfalling;
        private double EMI_BAND_A_VBWRising;

        private double EMI_BAND_B_VBWfalling;
        private double EMI_BAND_B_VBWRising;

        private double EMI_BAND_CD_VBWfalling;
        private double EMI_BAND_CD_VBWRising;

        private double EMI_BAND_E_VBWfalling;
        private double EMI_BAND_E_VBWRising;

        /// <summary>
        /// This function is used to force the QPD filter to the settled state.  After the QPD
        /// filter settles once, then it will be fine to turn it off without needing to wait
        /// until the input signal has settled.
        /// We added this function to be able to force the filter to settled after each switch,
        /// and then to get quicker settling with the decrease in the falling time constants.
        /// </summary>
        public void SetQPDVideoBandwidthChirp(double requestBw, 
                                                int channel, 
                                                int filter, 
                                                VBWAverageType avgType, 
                                                EmiBand emiBand)
        {
            // Converts the band's rise bandwidth into the second bank's filter-0 coefficient and
            // the fall bandwidth into its decay register, both using the current PdsfDecRate, so
            // the IF bandwidth must be set first. exponentBits receives the rise multiplier code
            // and multBits the fall multiplier code. Unlike SetQPDVideoBandwidth, this method
            // leaves the VBW caches alone.
            uint exponentBits = 0;
            uint multBits = 0;
            double VBWRising = 0;
            double VBWfalling = 0;
            int exponent = 0;
            int falling = 0;

            switch (emiBand)
            {
                case EmiBand.EMI_BAND_A:
                    VBWfalling = EMI_BAND_A_VBWfalling;
                    VBWRising = EMI_BAND_A_VBWRising;
                    break;
                case EmiBand.EMI_BAND_B:
                    VBWfalling = EMI_BAND_B_VBWfalling;
                    VBWRising = EMI_BAND_B_VBWRising;
                    break;
                case EmiBand.CDMicroPulsed:
                case EmiBand.CDPulsed:
                    VBWfalling = EMI_BAND_CD_VBWfalling;
                    VBWRising = EMI_BAND_CD_VBWRising;
                    break;
                case EmiBand.EMI_BAND_E:
                    VBWfalling = EMI_BAND_E_VBWfalling;
                    VBWRising = EMI_BAND_E_VBWRising;
                    break;
            }
            CalculateVBWExponentAndMultiplier(VBWRising, ref exponent, ref exponentBits);
            CalculateVBWExponentAndMultiplier(VBWfalling, ref falling, ref multBits);
            int exp = exponent;
            int vbwdec = falling;
            // Each register receives the exponent shifted into bits 4 and up as a 16-bit value,
            // with the 4-bit multiplier code below it.
            ml_vbwBw_vbw0_2.Set((ushort)(exp << 4) | (exponentBits & 0xF));
            ml_bvwCtl_filtAcum0_2.Set(1);
            ml_bvwCtl_vbwDecay_2.Set((ushort)(vbwdec << 4) | (multBits & 0xF));
        }

        /// <summary>
        /// Same formula as SetVideoBandwidth, but without its special cases for filterTerm at or
        /// above 0 or below −30. The results come back through the ref arguments. Example with 5 Hz
        /// and PdsfDecRate 15: filterTerm ≈ −14.712, so the exponent is −16, logmult ≈ 0.712 and
        /// the code is 0.
        /// </summary>
        public void CalculateVBWExponentAndMultiplier(double requestBw,
                                                        ref int exponent,
                                                        ref uint multCode)
        {

            int decimationRate = PdsfDecRate;

            double exponentialTerm = Math.Exp((requestBw * decimationRate) * -4.188790204786391e-7);
            double logResult = Math.Log(1.0 - exponentialTerm, 2.0);
            double filterTerm = 0.2461 + logResult;

            exponent = -2 - (int)(-1.0 * filterTerm);
            double logmult = exponent + 2 - filterTerm;
            multCode = GetLogmult(logmult);
        }

        /// <summary>
        /// Sets the channel's VBW register to the widest code (exponent −1, multiplier 0, giving
        /// 0xFFF0) and restarts the filter. Trigger enable and CPU stop go low, start-new-sweep
        /// goes low then high and stays high, and after a wait CPU stop goes high. The caches are
        /// not updated, so callers set m_UpdateVbw to make the next SetVideoBandwidth restore the
        /// real value.
        /// </summary>
        public void ForceWideVBWSettling(int channel)
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Error, "ToronadoDigitalIf::ForceWideVBWSettling");

            int bitshiftExponent = -1;
            uint multCode = 0;

            switch (channel)
            {
                case 0:
                    this.ml_vbwBw_vbw0.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));
                    break;

                case 1:
                    this.ml_vbwBw_vbw1.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));
                    break;

                case 2:
                    this.ml_vbwBw_vbw0_2.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));
                    break;

                case 3:
                    this.ml_vbwBw_vbw1_2.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));
                    break;

                default:
                    PhysicsTrace.Trace(TraceEventType.Critical, String.Format("ERROR: illegal VBW channel ( {0} )",
                        channel));

                    break;
            }

            int isSweeping = (int)ml_SweepCpuStop.Value;

            // NOTE - don't do a high->low transition on the reset - we need it high to force reset!

            this.ml_TriggerEnableQualified.Set(0);      // p. 6-3, I need this so that a sweep isn't triggered
            this.ml_SweepCpuStop.Set(0);
            this.ml_StartNewSweep.Set(0);
            // Don't know how long this takes to settle. High end of range 100 MHz
            this.ml_StartNewSweep.Set(1); // software - reset on, to early stop - 
            // it must run thru one entire filter transient 
            // before using it, otherwise signal is buggered
            double tarryTime = 1.0 / (10.0 * m_CurrentIfBw);

            PhysicsTrace.Trace(TraceEventType.Error, String.Format("ToronadoDigitalIf::ForceWideVBWSettling wait for {0:E}",
                tarryTime));

            // The wait is 1/(10·m_CurrentIfBw): 100 ns for a 1 MHz IF bandwidth and 10 µs for 10
            // kHz. It therefore follows the last SetIfBandwidth call.
            SystemTimer.Tarry(tarryTime);
            this.ml_SweepCpuStop.Set(1);
        }

        /// <summary>
        /// Clears QPD on the second bank and programs its filter-0 register for 1 MHz, using the
        /// same exponent and multiplier rules as SetVideoBandwidth. It then runs the same
        /// stop-and-restart sequence as ForceWideVBWSettling, with a constant 1 ms wait, and leaves
        /// the VBW caches unchanged.
        /// </summary>
        public void ForceQPDVBWSettling()
        {
            PhysicsTrace.Trace(TraceEventType.Error, "ToronadoDigitalIf::ForceQPDVBWSettling");

            double settilingBw = 1.0e6;

            this.ml_bvwCtl_qpd_2.Set(0);

            int decimationRate = PdsfDecRate;

            double exponentialTerm = Math.Exp((settilingBw * decimationRate) * -4.188790204786391e-7);
            double logResult = Math.Log(1.0 - exponentialTerm, 2.0);
            double filterTerm = 0.2461 + logResult;

            int bitshiftExponent = -2 - (int)(-1.0 * filterTerm);
            uint multCode = 0;

            if (filterTerm >= 0.0)
            {
                bitshiftExponent = -1;
                multCode = 0;
            }
            else if (filterTerm < -30)
            {
                bitshiftExponent = -32;
                multCode = 5;
            }
            else
            {
                double logmult = bitshiftExponent + 2 - filterTerm;
                multCode = GetLogmult(logmult);
            }

            this.ml_vbwBw_vbw0_2.Set((ushort)(bitshiftExponent << 4) | (multCode & 0xF));

            int isSweeping = (int)ml_SweepCpuStop.Value;

            // NOTE - don't do a high->low transition on the reset - we need it high to force reset!

            this.ml_TriggerEnableQualified.Set(0);      // p. 6-3, I need this so that a sweep isn't triggered
            this.ml_SweepCpuStop.Set(0);
            this.ml_StartNewSweep.Set(0);
            // Don't know how long this takes to settle. High end of range 100 MHz
            this.ml_StartNewSweep.Set(1); // software - reset on, to early stop - 
            // it must run thru one entire filter transient 
            // before using it, otherwise signal is buggered
            double tarryTime = 1.0e-3;

            PhysicsTrace.Trace(TraceEventType.Error, String.Format("ToronadoDigitalIf::ForceQPDVBWSettling wait for {0:E}",
                tarryTime));

            SystemTimer.Tarry(tarryTime);
            this.ml_SweepCpuStop.Set(1);
        }

        /// <summary>
        /// Waits the settling time reported by HadsHardwareSettling, forces the QPD filter to
        /// settle at 1 MHz, turns QPD on, and then loads filter 2's QPD coefficients for the band
        /// from SetEMIBand. Filter 2's values come from the last SetVideoProcessing call.
        /// </summary>
        public void ClearAndSetQPD(bool useChirpFilter)
        {
            double computeVBWSettlingTime = HadsHardwareSettling.Instance.CurrentSettlingTimeSec(true);

            SystemTimer.Tarry(computeVBWSettlingTime);
            ForceQPDVBWSettling();
            // QPD is enabled only after the forced settle, because ForceQPDVBWSettling writes 0 to
            // this same latch.
            ml_bvwCtl_qpd_2.Set(1);
            if (useChirpFilter)
            {
                SetQPDVideoBandwidthChirp(m_VbwInfo[2].vbw, 2, m_VbwInfo[2].filters, m_VbwInfo[2].avgType, m_emiBand);
            }
            else
            {
                SetQPDVideoBandwidth(m_VbwInfo[2].vbw, 2, m_VbwInfo[2].filters, m_VbwInfo[2].avgType, m_emiBand);
            }
        }

        /// <summary>
        /// Maps the average type to a select code: log 0, voltage 3, power 2; any other type logs a
        /// warning and uses 0. postDist is 1 for average-detector modes and otherwise equals the
        /// select code. A voltage average on a peak detector therefore writes 3 and 3, while on
        /// DETECTOR_AVG_LINEAR it writes 3 and 1. Channels map onto the two banks as in
        /// SetVideoBandwidth.
        /// </summary>
        public void SetAverageType(DetectorMode mode, VBWAverageType type, int channel)
        {
            int bitPattern = 0;

            switch (type)
            {
                /* VBW_AVG_LOG */
                case VBWAverageType.LogPowerAverage:
                    bitPattern = 0;
                    break;

                /* VBW_AVG_LINEAR */
                case VBWAverageType.VoltageAverage:
                    bitPattern = 3;
                    break;

                /* VBW_AVG_RM */
                case VBWAverageType.PowerAverage:
                    bitPattern = 2;
                    break;

                /* VBW_AVG_POWER */
                default:
                    PhysicsTrace.Trace(TraceEventType.Error, string.Format("ToronadoDigitalIf::WARNING setAverageType {0} maybe out of bounds!", (int)type));
                    break;
            }

            int postDist;

            if (IsAvgDet(mode))
            {
                postDist = 1;
            }
            else
            {
                postDist = bitPattern;
            }

            switch (channel)
            {
                case 0:
                    this.ml_bvwCtl_selDist0.Set(bitPattern);
                    this.ml_bvwCtl_postDist0.Set(postDist);
                    break;

                case 1:
                    this.ml_bvwCtl_selDist1.Set(bitPattern);
                    this.ml_bvwCtl_postDist1.Set(postDist);
                    break;

                case 2:
                    this.ml_bvwCtl_selDist0_2.Set(bitPattern);
                    this.ml_bvwCtl_postDist0_2.Set(postDist);
                    break;

                case 3:
                    this.ml_bvwCtl_selDist1_2.Set(bitPattern);
                    this.ml_bvwCtl_postDist1_2.Set(postDist);
                    break;

                default:
                    PhysicsTrace.Trace(TraceEventType.Error, "ERROR: invalid average type channel");
                    break;
            }
        }

        /// <summary>
        /// Writes the detector code for slots 0–3; any other slot number is ignored without a
        /// message.
        /// </summary>
        public void SetDetectorMode(int channel, int bitfield)
        {
            switch (channel)
            {
                case 0:
                    this.ml_peakCtl_detMode0.Set(bitfield);
                    break;

                case 1:
                    this.ml_peakCtl_detMode1.Set(bitfield);
                    break;

                case 2:
                    this.ml_peakCtl_detMode2.Set(bitfield);
                    break;

                case 3:
                    this.ml_peakCtl_detMode3.Set(bitfield);
                    break;
            }
        }

        public void SetPrefilterCompensation(double requestBw, IfBwTypeSELECT mode, double prefiltBw, PrefilterSelectEnum prefiltType)
        {
            // Prefilter compensation is not in use, so both settings are cleared.
            PrefiltComp = 0;
            PrefiltCompLocation = 0;
        }

        /// <summary>
        /// Returns the widths of the chosen table in table order, or null with a debug message for
        /// an unknown type.
        /// </summary>
        public double[] GetIfBandwidths(IfBwTypeSELECT type)
        {
            double[] bws;
            ToronadoIfBwInfo[] ibws;
            int length = 0;

            switch (type)
            {
                case IfBwTypeSELECT.ifbwGAUSSIAN:
                    ibws = m_IfBwInfoTable.GaussianTable;
                    length = m_IfBwInfoTable.GaussianLength;
                    break;

                case IfBwTypeSELECT.ifbwFLATTOP:
                    ibws = m_IfBwInfoTable.FlattopTable;
                    length = m_IfBwInfoTable.FlattopLength;
                    break;

                case IfBwTypeSELECT.ifbwCUSTOM:
                    ibws = m_IfBwInfoTable.CustomTable;
                    length = m_IfBwInfoTable.CustomLength;
                    break;

                default:
                    Debug.WriteLine("IF Bandwidth mode not found");
                    return null;
            }

            bws = new double[ibws.Length];

            for (int i = 0; i < ibws.Length; i++)
            {
                bws[i] = ibws[i].ifBw;
            }
            return bws;
        }

        public double GetMaxIfBandwidth(IfBwTypeSELECT type)
        {
            return m_IfBwInfoTable.GetMaxBandwidth(type);
        }

        /// <summary>
        /// Looks up the width without touching registers and returns the delay, in sample clocks,
        /// for the capture type: bucket, IQ or gate, with bucket as the default. A failed lookup
        /// returns 0.
        /// </summary>
        public virtual int PreviewIfBwDelay(double requestBw, IfBwTypeSELECT mode, SacqCaptureSELECT type)
        {
            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            bool success = m_IfBwInfoTable.GetIfBwInfo(ref bwInfo, requestBw, mode);
            int delay = 0;

            if (success)
            {
                switch (type)
                {
                    case SacqCaptureSELECT.sacqBUCKETcapture:
                        delay = bwInfo.rbwpdsfDelay;
                        break;

                    case SacqCaptureSELECT.sacqIQcapture:
                        delay = bwInfo.rbwIQDelay;
                        break;

                    case SacqCaptureSELECT.sacqGATEcapture:
                        delay = bwInfo.rbwGateDelay;
                        break;

                    default:
                        delay = bwInfo.rbwpdsfDelay;
                        break;
                }
            }

            return delay;
        }

        /// <summary>
        /// Gives the same result as the three-argument form for any sweep rate; it is virtual so
        /// derived types can replace it.
        /// </summary>
        public virtual int PreviewIfBwDelay(double requestBw, IfBwTypeSELECT mode, SacqCaptureSELECT type, double sweepRate_Hz_per_s)
        {
            return PreviewIfBwDelay(requestBw, mode, type);
        }

        /// <summary>
        /// Returns no chirp-related trigger delay for this hardware; derived types can override it.
        /// </summary>
        public virtual double PreviewTriggerDelayDueToChirpInSec(double requestBw, IfBwTypeSELECT mode, SacqCaptureSELECT type, double sweepRate_Hz_per_s)
        {
            return 0;
        }

        public virtual int PreviewMinDelayIF(double requestBW)
        {
            return PreviewMinDelayIF();
        }

        public virtual int PreviewMinDelayIF()
        {
            return 76;
        }

        /// <summary>
        /// Returns the width the table would set for the request, which is the same value
        /// SetIfBandwidth stores, or 0 when the lookup fails.
        /// </summary>
        public double PreviewIfBandwidth(double requestBw, IfBwTypeSELECT mode)
        {
            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            bool success = m_IfBwInfoTable.GetIfBwInfo(ref bwInfo, requestBw, mode);

            if (success)
            {
                return bwInfo.ifBw;
            }

            return 0;
        }

        /// <summary>
        /// Clamps the video decimation to 1–4, as VideoDecimation does, and multiplies it by the
        /// table's coarse × fine rate. A table entry with coarse 2 and fine 4 and a request of 6
        /// gives 15 × 4 = 60. A failed lookup makes the PDSF rate 1.
        /// </summary>
        public int PreviewIQDecRate(double requestBw, IfBwTypeSELECT mode, int vidDecRate)
        {
            if (vidDecRate > 4)
            {
                vidDecRate = 4;
            }
            else if (vidDecRate < 1)
            {
                vidDecRate = 1;
            }

            return PreviewPdsfDecRate(requestBw, mode) * vidDecRate;
        }

        /// <summary>
        /// Computes the unconditional delay between the trigger (in the IF) and acquired data
        /// within the IF within the specified sweep (not mech sweep, just one upconverter sweep)
        /// </summary>
        /// <returns></returns>
        public double PreviewIfBwDelayInSec(double requestBw, IfBwTypeSELECT mode, SacqCaptureSELECT type)
        {
            // Divides the integer delay by the 30 MHz clock, so 300 clocks give 10 µs.
            return PreviewIfBwDelay(requestBw, mode, type) / ToronadoDigitalIf.SampleClockRate;
        }

        /// <summary>
        /// Returns the table's noise bandwidth factor for the width, or 0 when the lookup fails.
        /// </summary>
        public virtual double PreviewIfBwNoiseFactor(double requestBw, IfBwTypeSELECT mode)
        {
            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            bool success = m_IfBwInfoTable.GetIfBwInfo(ref bwInfo, requestBw, mode);

            if (success)
            {
                return bwInfo.noiseBWFactor;
            }

            return 0;
        }

        /// <summary>
        /// Returns a noise factor for a resolution bandwidth with 2 or 4 bins per RBW; any other
        /// bin count returns 0. The rbw comparisons are exact, so only the listed widths get their
        /// own values. Other widths below 100 kHz use the narrow pair and the rest use the wide
        /// pair, so 50 kHz with 4 bins gives 1.0614.
        /// </summary>
        public virtual double PreviewIfBwNoiseFactorForTDS(int binsPerRBW, double rbw, int numOfDetectors, DetectorMode det1, DetectorMode det2, DetectorMode det3)
        {
            double noiseFactor = 0.0;

            double newNarrow2 = 1.0457;
            double newNarrow4 = 1.0614;
            double oldWide2 = 1.0476;
            double oldWide4 = 1.0446;

            bool haveQPD = false;
            double centerRBW = 100000;

            // QPD status matters only at 200 Hz, 9 kHz, 120 kHz and 1 MHz. It is set when any of
            // the first numOfDetectors detectors, up to three, is MAX_AVG_DETECT, RMS or
            // AVG_POWER. det1 is checked even when numOfDetectors is 0.
            if (rbw == 200 || rbw == 9000 || rbw == 120000 || rbw == 1000000)
            {
                if (det1 == DetectorMode.MAX_AVG_DETECT ||
                    det1 == DetectorMode.DETECTOR_RMS ||
                    det1 == DetectorMode.DETECTOR_AVG_POWER)
                {
                    haveQPD = true;
                }
                if (numOfDetectors >= 2 &&
                    (det2 == DetectorMode.MAX_AVG_DETECT ||
                    det2 == DetectorMode.DETECTOR_RMS ||
                    det2 == DetectorMode.DETECTOR_AVG_POWER))
                {
                    haveQPD = true;
                }
                if (numOfDetectors >= 3 &&
                    (det3 == DetectorMode.MAX_AVG_DETECT ||
                    det3 == DetectorMode.DETECTOR_RMS ||
                    det3 == DetectorMode.DETECTOR_AVG_POWER))
                {
                    haveQPD = true;
                }
            }
            if (rbw == 10)
            {
                if (binsPerRBW == 2)
                {
                    noiseFactor = 1.0379;
                }
                else if (binsPerRBW == 4)
                {
                    noiseFactor = 1.061;
                }
            }
            else if (rbw == 100)
            {
                if (binsPerRBW == 2)
                {
                    noiseFactor = 1.0343;
                }
                else if (binsPerRBW == 4)
                {
                    noiseFactor = 1.0656;
                }
            }
            else if (rbw == 200)
            {
                // Example: 200 Hz with 2 bins gives 1.0457 with a QPD-type detector and 1.0601
                // without one.
                if (haveQPD)
                {
                    if (binsPerRBW == 2)
                    {
                        noiseFactor = newNarrow2;
                    }
                    else if (binsPerRBW == 4)
                    {
                        noiseFactor = newNarrow4;
                    }
                }
                else
                {
                    if (binsPerRBW == 2)
                    {
                        noiseFactor = 1.0601;
                    }
                    else if (binsPerRBW == 4)
                    {
                        noiseFactor = 1.0667;
                    }
                }
            }
            else if (rbw == 1000)
            {
                if (binsPerRBW == 2)
                {
                    noiseFactor = 1.0457;
                }
                else if (binsPerRBW == 4)
                {
                    noiseFactor = 1.0714;
                }
            }
            else if (rbw == 9000)
            {
                if (haveQPD)
                {
                    if (binsPerRBW == 2)
                    {
                        noiseFactor = newNarrow2;
                    }
                    else if (binsPerRBW == 4)
                    {
                        noiseFactor = newNarrow4;
                    }
                }
                else
                {
                    if (binsPerRBW == 2)
                    {
                        noiseFactor = 1.0563;
                    }
                    else if (binsPerRBW == 4)
                    {
                        noiseFactor = 1.0599;
                    }
                }
            }
            else if (rbw == 10000)
            {
                if (binsPerRBW == 2)
                {
                    noiseFactor = 1.0548;
                }
                else if (binsPerRBW == 4)
                {
                    noiseFactor = 1.0681;
                }
            }
            else if (rbw == 120000)
            {
                if (haveQPD)
                {
                    if (binsPerRBW == 2)
                    {
                        noiseFactor = oldWide2;
                    }
                    else if (binsPerRBW == 4)
                    {
                        noiseFactor = oldWide4;
                    }
                }
                else
                {
                    if (binsPerRBW == 2)
                    {
                        noiseFactor = 1.0449;
                    }
                    else if (binsPerRBW == 4)
                    {
                        noiseFactor = 1.0456;
                    }
                }
            }
            else if (rbw == 1000000)
            {
                if (haveQPD)
                {
                    if (binsPerRBW == 2)
                    {
                        noiseFactor = oldWide2;
                    }
                    else if (binsPerRBW == 4)
                    {
                        noiseFactor = oldWide4;
                    }
                }
                else
                {
                    if (binsPerRBW == 2)
                    {
                        noiseFactor = 1.0428;
                    }
                    else if (binsPerRBW == 4)
                    {
                        noiseFactor = 1.0418;
                    }
                }
            }
            else if (rbw < centerRBW)
            {
                if (binsPerRBW == 2)
                {
                    noiseFactor = newNarrow2;
                }
                else if (binsPerRBW == 4)
                {
                    noiseFactor = newNarrow4;
                }
            }
            else // (rbw >= centerRBW)
            {
                if (binsPerRBW == 2)
                {
                    noiseFactor = oldWide2;
                }
                else if (binsPerRBW == 4)
                {
                    noiseFactor = oldWide4;
                }
            }

            return noiseFactor;
        }

        /// <summary>
        /// Returns an estimated 3 dB bandwidth as rbw times a factor chosen by rbw and by 2 or 4
        /// bins per RBW, using the same QPD test as the noise factor. Other bin counts give 0. For
        /// the four QPD-sensitive widths without a QPD-type detector, rbw itself is first replaced
        /// by a listed value.
        /// </summary>
        public virtual double Preview3dBIfBwFactorForTDS(int binsPerRBW, double rbw, int numOfDetectors, DetectorMode det1, DetectorMode det2, DetectorMode det3)
        {
            double actualBwFactor = 0.0;
            double centerRBW = 100000;

            double wide2_1MHz_or_less = 0.71435;
            double wide4_1MHz_or_less = 0.70488;
            double wide2_9MHz = 0.70769;
            double wide4_9MHz = 0.70971;
            double wide2_above1MHz = 0.72501;
            double wide4_above1MHz = 0.72133;
            double wide2_120kHz = 0.81250;
            double wide4_120kHz = 0.71924;

            double narrow2_1MHz_or_less_QPD = 0.7188;
            double narrow4_1MHz_or_less_QPD = 0.7109;
            double narrow2_above1MHz_QPD = 0.7188;
            double narrow4_above1MHz_QPD = 0.7208;

            bool haveQPD = false;

            if (rbw == 200 || rbw == 9000 || rbw == 120000 || rbw == 1000000)
            {
                if (det1 == DetectorMode.MAX_AVG_DETECT ||
                    det1 == DetectorMode.DETECTOR_RMS ||
                    det1 == DetectorMode.DETECTOR_AVG_POWER)
                {
                    haveQPD = true;
                }
                if (numOfDetectors >= 2 &&
                    (det2 == DetectorMode.MAX_AVG_DETECT ||
                    det2 == DetectorMode.DETECTOR_RMS ||
                    det2 == DetectorMode.DETECTOR_AVG_POWER))
                {
                    haveQPD = true;
                }
                if (numOfDetectors >= 3 &&
                    (det3 == DetectorMode.MAX_AVG_DETECT ||
                    det3 == DetectorMode.DETECTOR_RMS ||
                    det3 == DetectorMode.DETECTOR_AVG_POWER))
                {
                    haveQPD = true;
                }
            }
            if (rbw == 10)
            {
                if (binsPerRBW == 2)
                {
                    actualBwFactor = 0.6406;
                }
                else if (binsPerRBW == 4)
                {
                    actualBwFactor = 0.5781;
                }
            }
            else if (rbw == 100)
            {
                if (binsPerRBW == 2)
                {
                    actualBwFactor = 0.7500;
                }
                else if (binsPerRBW == 4)
                {
                    actualBwFactor = 0.7813;
                }
            }
            else if (rbw == 200)
            {
                if (haveQPD)
                {
                    if (binsPerRBW == 2)
                    {
                        actualBwFactor = narrow2_1MHz_or_less_QPD;
                    }
                    else if (binsPerRBW == 4)
                    {
                        actualBwFactor = narrow4_1MHz_or_less_QPD;
                    }
                }
                else
                {
                    if (binsPerRBW == 2)
                    {
                        // Example: 200 Hz with 2 bins and no QPD-type detector returns 218.8 ×
                        // 0.71435 ≈ 156.3 Hz. With a QPD-type detector it returns 200 × 0.7188 =
                        // 143.76 Hz.
                        rbw = 218.8;
                        actualBwFactor = wide2_1MHz_or_less;
                    }
                    else if (binsPerRBW == 4)
                    {
                        rbw = 217.2;
                        actualBwFactor = wide4_1MHz_or_less;
                    }
                }
            }
            else if (rbw == 1000)
            {
                if (binsPerRBW == 2)
                {
                    actualBwFactor = 0.7188;
                }
                else if (binsPerRBW == 4)
                {
                    actualBwFactor = 0.6719;
                }
            }
            else if (rbw == 9000)
            {
                if (haveQPD)
                {
                    if (binsPerRBW == 2)
                    {
                        actualBwFactor = narrow2_1MHz_or_less_QPD;
                    }
                    else if (binsPerRBW == 4)
                    {
                        actualBwFactor = narrow4_1MHz_or_less_QPD;
                    }
                }
                else
                {
                    if (binsPerRBW == 2)
                    {
                        rbw = 9141.0;
                        actualBwFactor = wide2_9MHz;
                    }
                    else if (binsPerRBW == 4)
                    {
                        rbw = 8.71900e3;
                        actualBwFactor = wide4_9MHz;
                    }
                }
            }
            else if (rbw == 10000)
            {
                if (binsPerRBW == 2)
                {
                    actualBwFactor = 0.7031;
                }
                else if (binsPerRBW == 4)
                {
                    actualBwFactor = 0.6719;
                }
            }
            else if (rbw == 120000)
            {
                if (haveQPD)
                {
                    if (binsPerRBW == 2)
                    {
                        actualBwFactor = narrow2_above1MHz_QPD;
                    }
                    else if (binsPerRBW == 4)
                    {
                        actualBwFactor = narrow4_above1MHz_QPD;
                    }
                }
                else
                {
                    if (binsPerRBW == 2)
                    {
                        rbw = 136630.0;
                        actualBwFactor = wide2_120kHz;
                    }
                    else if (binsPerRBW == 4)
                    {
                        rbw = 1.36866e5;
                        actualBwFactor = wide4_120kHz;
                    }
                }
            }
            else if (rbw == 1000000)
            {
                if (haveQPD)
                {
                    if (binsPerRBW == 2)
                    {
                        actualBwFactor = narrow2_above1MHz_QPD;
                    }
                    else if (binsPerRBW == 4)
                    {
                        actualBwFactor = narrow4_above1MHz_QPD;
                    }
                }
                else
                {
                    if (binsPerRBW == 2)
                    {
                        rbw = 937500.0;
                        actualBwFactor = wide2_above1MHz;
                    }
                    else if (binsPerRBW == 4)
                    {
                        rbw = 9.60900e5;
                        actualBwFactor = wide4_above1MHz;
                    }
                }
            }
            else if (rbw < centerRBW)
            {
                if (binsPerRBW == 2)
                {
                    actualBwFactor = narrow2_1MHz_or_less_QPD;
                }
                else if (binsPerRBW == 4)
                {
                    actualBwFactor = narrow4_1MHz_or_less_QPD;
                }
            }
            else // (rbw >= centerRBW)
            {
                if (binsPerRBW == 2)
                {
                    actualBwFactor = narrow2_above1MHz_QPD;
                }
                else if (binsPerRBW == 4)
                {
                    actualBwFactor = narrow4_above1MHz_QPD;
                }
            }

            return rbw * actualBwFactor;
        }

        /// <summary>
        /// Returns the table's sweep compensation factor for the width, or 0 when the lookup fails.
        /// </summary>
        public double PreviewSweepCompFactor(double requestBw, IfBwTypeSELECT mode)
        {
            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            bool success = m_IfBwInfoTable.GetIfBwInfo(ref bwInfo, requestBw, mode);

            if (success)
            {
                return bwInfo.overSwpComp;
            }

            return 0;
        }

        /// <summary>
        /// Fills the caller's response array through ToronadoIfBwFreqResponse for the table entry;
        /// on a failed lookup the array is left as it was. The filter flags come from the table
        /// width through exact comparisons.
        /// </summary>
        public void PreviewIfBwFreqResponse(double requestBw, IfBwTypeSELECT mode, int videoDecimation, bool forCompensation, bool bandLimit, bool removePhaseShift, double[] response)
        {
            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            bool success = m_IfBwInfoTable.GetIfBwInfo(ref bwInfo, requestBw, mode);
            bool gaussian = false;

            // gaussian is true for Gaussian-type widths of exactly 5 or 6 MHz, matching
            // SetIfBandwidth's FiltMode 1 choice, and for flattop widths other than 4 or 8 MHz;
            // custom leaves it false. cluster is true only at exactly 8 MHz.
            switch (mode)
            {
                case IfBwTypeSELECT.ifbwGAUSSIAN:
                    gaussian = (bwInfo.ifBw == 5e6 || bwInfo.ifBw == 6e6);
                    break;

                case IfBwTypeSELECT.ifbwFLATTOP:
                    gaussian = (bwInfo.ifBw != 4e6 && bwInfo.ifBw != 8e6);
                    break;
            }
            bool cluster = (bwInfo.ifBw == 8e6);

            if (success)
            {
                m_IfBwFreqResponse.FrequencyResponse(ref bwInfo, gaussian, cluster, videoDecimation, forCompensation, bandLimit, removePhaseShift, response);
            }
        }

        /// <summary>
        /// Returns a single magnitude point at frequencyOffset, using the same flags; it returns 1
        /// when the lookup fails.
        /// </summary>
        public double PreviewIfBwMagResponsePoint(double requestBw, IfBwTypeSELECT mode, int videoDecimation, bool forCompensation, bool bandLimit, double frequencyOffset)
        {
            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            bool success = m_IfBwInfoTable.GetIfBwInfo(ref bwInfo, requestBw, mode);
            bool gaussian = false;

            switch (mode)
            {
                case IfBwTypeSELECT.ifbwGAUSSIAN:
                    gaussian = (bwInfo.ifBw == 5e6 || bwInfo.ifBw == 6e6);
                    break;

                case IfBwTypeSELECT.ifbwFLATTOP:
                    gaussian = (bwInfo.ifBw != 4e6 && bwInfo.ifBw != 8e6);
                    break;
            }
            bool cluster = (bwInfo.ifBw == 8e6);
            double response = 1;

            if (success)
            {
                response = m_IfBwFreqResponse.MagResponsePoint(ref bwInfo, gaussian, cluster, videoDecimation, forCompensation, bandLimit, frequencyOffset);
            }

            return response;
        }

        /// <summary>
        /// Returns a single phase point at frequencyOffset, using the same flags; it returns 0 when
        /// the lookup fails.
        /// </summary>
        public double PreviewIfBwPhaseResponsePoint(double requestBw, IfBwTypeSELECT mode, int videoDecimation, bool forCompensation, bool bandLimit, double frequencyOffset)
        {
            ToronadoIfBwInfo bwInfo = new ToronadoIfBwInfo();
            bool success = m_IfBwInfoTable.GetIfBwInfo(ref bwInfo, requestBw, mode);
            bool gaussian = false;

            switch (mode)
            {
                case IfBwTypeSELECT.ifbwGAUSSIAN:
                    gaussian = (bwInfo.ifBw == 5e6 || bwInfo.ifBw == 6e6);
                    break;

                case IfBwTypeSELECT.ifbwFLATTOP:
                    gaussian = (bwInfo.ifBw != 4e6 && bwInfo.ifBw != 8e6);
                    break;
            }
            bool cluster = (bwInfo.ifBw == 8e6);
            double response = 0;

            if (success)
            {
                response = m_IfBwFreqResponse.PhaseResponsePoint(ref bwInfo, gaussian, cluster, videoDecimation, forCompensation, bandLimit, frequencyOffset);
            }

            return response;
        }

        /// <summary>
        /// For any prefilter type other than bypass, with tau = 1/(π·prefiltBw) and dt =
        /// 2·rbwDecimation/30 MHz, the delay is tau − dt·e^(−dt/tau)/(1 − e^(−dt/tau)). Bypass
        /// returns 0.
        /// </summary>
        public double PreviewPrefilterCompensationDelay(double prefiltBw, PrefilterSelectEnum prefiltType, int rbwDecimation)
        {
            double delay = 0;
            double rctau = 1.0 / (System.Math.PI * prefiltBw);
            double delt = 2 * rbwDecimation / SampleClockRate;

            if (PrefilterSelectEnum.PrefilterBypass != prefiltType)
            {
                // Example: prefiltBw 1 MHz gives tau ≈ 318.3 ns, and rbwDecimation 15 gives dt = 1
                // µs. Then e^(−3.1416) ≈ 0.0432, the second term ≈ 45.2 ns, and the delay ≈ 273
                // ns.
                delay = rctau - delt * System.Math.Exp(-1.0 * delt / rctau) / (1.0 - System.Math.Exp(-1.0 * delt / rctau));
            }
            return delay;
        }

        /// <summary>
        /// Estimates from the modes alone how many detector slots are needed. Each average detector
        /// (MAX_AVG_DETECT excluded) among the requested channels adds one because it takes two
        /// slots, unless interpolating or modes is shorter than requested. The total is capped at
        /// 4, and 3 rounds up to 4. {RMS, POS_PEAK} with 2 requested gives 3, then 4; {POS_PEAK}
        /// alone gives 1.
        /// </summary>
        public static int PreviewChannelsUsed(DetectorMode[] modes, int channelsRequested, bool interpolating)
        {
            int channelsUsed = channelsRequested;

            if (!interpolating && modes.Length >= channelsRequested)
            {
                for (int i = 0; i < channelsRequested; i++)
                {
                    if (modes[i] == DetectorMode.DETECTOR_AVG_LINEAR ||
                        modes[i] == DetectorMode.DETECTOR_AVG_POWER ||
                        modes[i] == DetectorMode.DETECTOR_RMS
                        || modes[i] == DetectorMode.MIN_AVG_DETECT)
                    {
                        channelsUsed++;
                    }
                }
            }

            channelsUsed = Math.Min(sm_AvailableChannels, channelsUsed);

            if (channelsUsed == sm_AvailableChannels - 1)
            {
                channelsUsed = sm_AvailableChannels;
            }

            return channelsUsed;
        }

        public int get_ZeroCrossCount()
        {

            int value = 0;
            ml_freqCount_zeroCrossCount.Get(ref value);
            return value;
        }

        public int get_DeltaPhase()
        {

            int value = 0;
            ml_freqCount_deltaPhase.Get(ref value);
            return value;
        }
        // *NOT* Hz as documentation says, it is 30MHz/countPeriod
        public uint get_CountPeriod()
        {

            uint value = 0;
            ml_freqCount_countPeriod.Get(ref value);
            return value;
        }

        public void set_FreqCountEnable(bool value)
        {

            this.ml_freqCount_CntEn.Set(value ? 1 : 0);
        }
        public void set_FreqCountClear(bool value)
        {
            this.ml_freqCount_CntClr.Set(value ? 1 : 0);
        }

        /// <summary>
        /// True only when the register reads exactly 1.
        /// </summary>
        public bool get_CountDone()
        {
            uint value = 0;

            ml_freqCount_countDone.Get(ref value);
            if (value == 1)
                return true;
            return false;
        }

        /// <summary>
        /// Waits for interrupt bit 5 (0x20) through VerifyInterruptBit. It returns false on abort
        /// or IO failure, and true at once when there is no IO session.
        /// </summary>
        public bool VerifyCountDone(PelraRel.Physics.AbortHandler abortHandler)
        {
            return VerifyInterruptBit(sm_IntCountDone, abortHandler);
        }

        /// <summary>
        /// RBW settling in seconds is 5.17/width for Gaussian and custom types and 12.98/width for
        /// flattop, so a 1 kHz flattop gives 12.98 ms. The method is virtual so derived hardware
        /// can supply its own values.
        /// </summary>
        protected virtual double CalculateBWSettling(IfBwTypeSELECT mode, double actualBwSet)
        {
            double computedBwSettlingTime = this.m_bwSettlingGaussian / actualBwSet;

            if (mode == IfBwTypeSELECT.ifbwFLATTOP)
            {
                computedBwSettlingTime = this.m_bwSettlingFlattop / actualBwSet;
            }

            return computedBwSettlingTime;
        }

        /// <summary>
        /// Issues an asynchronous device control carrying the interrupt bit and waits without a
        /// timeout for completion or the abort event. It returns true on completion or when there
        /// is no IO session. It returns false when aborted before or during the wait, on any other
        /// wait result after cancelling the IO, and when the request does not go pending.
        /// </summary>
        private bool VerifyInterruptBit(uint whichBit, PelraRel.Physics.AbortHandler abortHandler)
        {
            if (m_ToronadoIOSession == null) return true;

            bool wasAborted = false;
            IOResult result = null;
            try
            {
                // The abort event is fetched first. If the handler already reports an abort, the
                // method returns false before any IO is issued, and the finally block still
                // releases the event.
                List<System.Threading.WaitHandle> waitHandles = new List<System.Threading.WaitHandle>();
                if (abortHandler != null)
                {
                    waitHandles.Add(abortHandler.getAbortEvent(ref wasAborted));
                    if (wasAborted)
                    {
                        return false;
                    }
                }

                uint user_interruptBit = whichBit;
                result = m_ToronadoIOSession.BeginControl(
                       2252820u,
                       new SafePinnedObject(user_interruptBit, 0, 0),
                       new SafePinnedObject(null, 0, 0));

                if (result.IOPending)
                {
                    // -1 waits without a timeout. EndIO's result is compared with COMPLETE_EVENT
                    // and ABORT_EVENT.
                    int endRes = m_ToronadoIOSession.EndIO(result, waitHandles, -1);
                    switch (endRes)
                    {
                        case COMPLETE_EVENT:
                            break;
                        case ABORT_EVENT:
                            // On abort the outstanding IO is cancelled; a failed cancel is only
                            // logged with the last error code.
                            bool cancelIoRes = m_ToronadoIOSession.CancelIO();
                            if (!cancelIoRes)
                            {
                                int hr = m_ToronadoIOSession.GetLastError();
                                System.Diagnostics.Debug.WriteLine("CancelIo failed with error: " + hr.ToString());
                            }
                            return false;
                        default:
                            m_ToronadoIOSession.CancelIO();
                            return false;
                    }
                }
                else
                {
                    // IO Failed
                    System.Diagnostics.Debug.WriteLine("INTERRUPT_SIGNAL error: " + result.ErrorCode.ToString());
                    return false;
                }

            }
            finally
            {
                // Runs on every return path, including the early abort return, so each
                // getAbortEvent call is paired with a release.
                if (abortHandler != null)
                {
                    abortHandler.releaseAbortEvent();
                }
            }
            return true;
        }

        /// <summary>
        /// Eight 3-bit delay codes from the RBW delay register, one per stage. IndividualRbwDelays
        /// fills delay8 from bits 0–2 and continues up to delay1 from bits 21–23.
        /// </summary>
        private struct RbwDelayStruct
        {
            public int delay1;  // LSBs
            public int delay2;
            public int delay3;
            public int delay4;
            public int delay5;
            public int delay6;
            public int delay7;
            public int delay8;  // MSBs
        }

        // This value is used to calculate the IQ level that must be subtracted from the IQ data to sign extend
        // it correctly in order to reduce the DC-like impact on spectral estimators.
        // BYTE3:0-2 <-- rbwDly3:1
        // BYTE4:4-5, :0-3 <-- rbwDly3:0, hilbPeakg, rbwDly4:3-0
        // BYTE5:4-5, :0-3 <-- rbwDly8:3-0, rbwDly7:3-0
        // BYTE6:4-5, :0-3 <-- rbwDly6:3-0, rbwDly5:3-0
        protected virtual double IQNetGainInLog2()
        {
            // Builds the IQ gain in log2 units from register read-backs. Example with all delays
            // 0, PdsfDecRate 4, ScaleRbw 3, MixMod 0, FiltMode 0, HilbPeakg 0 and PrefiltComp 0:
            // log2(0.56247) + 0 + 5·2 − 10 ≈ −0.830. That makes IQNetGainLinear ≈ 0.5625 and
            // IQNetGainInDecibels ≈ −5.0.
            ToronadoDigitalIf.RbwDelayStruct rbwDelay = new RbwDelayStruct();
            IndividualRbwDelays(ref rbwDelay);

            // Each delay stage adds log2(delay + 1), so a code of 3 adds 2. All eight stages count
            // here, while SetRbwScale uses only the first five.
            double someSortOfInternalGain = Math.Log(rbwDelay.delay1 + 1, 2.0) +
                                            Math.Log(rbwDelay.delay2 + 1, 2.0) +
                                            Math.Log(rbwDelay.delay3 + 1, 2.0) +
                                            Math.Log(rbwDelay.delay4 + 1, 2.0) +
                                            Math.Log(rbwDelay.delay5 + 1, 2.0) +
                                            Math.Log(rbwDelay.delay6 + 1, 2.0) +
                                            Math.Log(rbwDelay.delay7 + 1, 2.0) +
                                            Math.Log(rbwDelay.delay8 + 1, 2.0);

            // CIC decimation rate
            double pdsfDecLog2 = 5.0 * Math.Log(PdsfDecRate, 2.0);
            // ScaleRbw is the value SetRbwScale chose; here it is offset by 7 and then subtracted
            // from the gain.
            double rbwScl = 7 + ScaleRbw;
            double RbwScaleFactor = Math.Log(0.56247, 2.0);

            // residue ahead of CIC
            double ScaleDecInterpFix = PrefiltComp != 0 ? Math.Log(1.0 - (PrefiltCompLocation / 131072.0), 2.0) : 0.0;

            // filter type
            double FiltModePromendeGain = Math.Log((FiltMode == 1) ? 0.74989 : 1.0, 2.0); //  ( CC flattop2, CC gaussian2, OLD g2, OLD g4 ), 131 kHz

            // signal peaking during mixing
            double PeakgMixerGain = Math.Log((HilbPeakg == 1) ? 0.375016 : 1.0, 2.0);

            // The prefilter term is 0 while PrefiltComp is 0, which is how
            // SetPrefilterCompensation leaves it; otherwise it is log2(1 − location/131072). The
            // mixer terms apply only with MixMod 0, and the delay, CIC and scale terms are left
            // out when FiltMode is 2.
            double netGain = ScaleDecInterpFix + FiltModePromendeGain;

            if (MixMod == 0)
            {
                netGain += RbwScaleFactor + PeakgMixerGain;
            }
            if (FiltMode != 2)
            {
                netGain += someSortOfInternalGain + pdsfDecLog2 - rbwScl;
            }

            return netGain;
        }

        // This value is to align the IF and the IQ, in the IQ channel.  RbwDelays are part of the delay
        // line within the filter ASIC.
        // BYTE4:4-5, :0-3 <-- rbwDly3:0, hilbPeakg, rbwDly4:3-0
        // BYTE5:4-5, :0-3 <-- rbwDly8:3-0, rbwDly7:3-0
        // BYTE6:4-5, :0-3 <-- rbwDly6:3-0, rbwDly5:3-0
        private void SetRbwScale()
        {
            // Chooses the RBW scale from the decimation and delay registers just written. It
            // truncates 5·log2(PdsfDecRate) + Σ log2(delay + 1) over stages 1–5 + log2(0.5625) +
            // 1.5 toward zero.
            ToronadoDigitalIf.RbwDelayStruct rbwDelay = new RbwDelayStruct();
            IndividualRbwDelays(ref rbwDelay);

            double decDelayPerOutputSample = 5.0 * Math.Log(PdsfDecRate, 2.0); // CIC decimation rate
            double sumOfDelays = Math.Log(rbwDelay.delay1 + 1, 2.0) +
                                 Math.Log(rbwDelay.delay2 + 1, 2.0) +
                                 Math.Log(rbwDelay.delay3 + 1, 2.0) +
                                 Math.Log(rbwDelay.delay4 + 1, 2.0) +
                                 Math.Log(rbwDelay.delay5 + 1, 2.0);
            double AlpFixGain = Math.Log(0.5625 / 1.0, 2.0); // 0.2, 0.5625, loss of 2 bits from DC/Alp. removal
            double OvershootSafety = 1.5;

            // Example: PdsfDecRate 15 and all delays 0 give 19.53 + 0 − 0.83 + 1.5 = 20.20, so the
            // scale is 20; with MixMod 3 it becomes 21.
            int actualAdjustment = (int)(decDelayPerOutputSample + sumOfDelays + AlpFixGain + OvershootSafety);

            if (MixMod == 3) //  ( 1 == IQMUX_CONV, 3 == IQMUX_DIRECT )
            {            //
                // IF branch is delayed by one sample compared to Q, so adjust the scaling.
                //
                int offset = (actualAdjustment > 2) ? 1 : 0;
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Error, String.Format("setRbwScale() IQ offsetting scale {0} by {1}",
                    actualAdjustment,
                    offset));
                actualAdjustment += offset;
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Error, String.Format("setRbwScale() final scale {0}",
                    actualAdjustment));
            }

            // Clamped to 0–127 with a critical trace in either direction, then written to
            // ScaleRbw. The analog demodulator is told to refresh its gain because the scale has
            // changed.
            if (actualAdjustment < 0)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, String.Format("WARNING setRbwScale() scale {0} CLAMPED to 0",
                    actualAdjustment));

                actualAdjustment = 0;
            }

            if (actualAdjustment > 127)
            {
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, String.Format("WARNING setRbwScale() scale {0} CLAMPED to 127",
                    actualAdjustment));

                actualAdjustment = 127;
            }

            ScaleRbw = actualAdjustment;

            if (m_ToronadoAnalogDemod != null)
            {
                m_ToronadoAnalogDemod.UpdateDemodGain();
            }
        }

        /// <summary>
        /// Maps a fractional log value in [0, 1] to a 4-bit multiplier code through ranges that are
        /// not in code order, so 0.073 → 12 and 0.712 → 0. Values outside [0, 1] are traced and
        /// return 16, which the register writers' &amp; 0xF mask turns into 0.
        /// </summary>
        private uint GetLogmult(double logmult)
        {
            if ((0 <= logmult) && (0.0825 >= logmult))
            {
                return 12;
            }
            else if ((0.0825 < logmult) && (0.1402 >= logmult))
            {
                return 14;
            }
            else if ((0.1402 < logmult) && (0.2003 >= logmult))
            {
                return 8;
            }
            else if ((0.2003 < logmult) && (0.2630 >= logmult))
            {
                return 15;
            }
            else if ((0.2630 < logmult) && (0.3626 >= logmult))
            {
                return 13;
            }
            else if ((0.3626 < logmult) && (0.5070 >= logmult))
            {
                return 2;
            }
            else if ((0.5070 < logmult) && (0.6256 >= logmult))
            {
                return 4;
            }
            else if ((0.6256 < logmult) && (0.7105 >= logmult))
            {
                return 6;
            }
            else if ((0.7105 < logmult) && (0.8007 >= logmult))
            {
                return 0;
            }
            else if ((0.8007 < logmult) && (0.8969 >= logmult))
            {
                return 7;
            }
            else if ((0.8969 < logmult) && (1.000 >= logmult))
            {
                return 5;
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "getLogmult() SHOULD NOT BE HERE...");
                return 16;
            }
        }

        /// <summary>
        /// Returns the detector code by mode. DETECTOR_POS_PEAK, MAX_AVG_DETECT and unlisted modes
        /// give 0, the AVG_SAMPLE pair 1, the NEG_PEAK pair 2, PEAK_SPL_PTP 3, AVG_NEGPEAK 4, and
        /// the four average modes 5. Filters 2 and 3 add 8 for the second bank, so NEG_PEAK on
        /// filter 3 gives 10.
        /// </summary>
        private int GetBitPattern(DetectorMode arg, int vbwChan)
        {
            int patternBitfield = 0;

            switch (arg)
            {
                case DetectorMode.DETECTOR_POS_PEAK:
                    patternBitfield = 0;
                    break;

                case DetectorMode.DETECTOR_AVG_SAMPLE:
                case DetectorMode.DETECTOR_AVG_SAMPLE_2:
                    patternBitfield = 1;
                    break;

                case DetectorMode.DETECTOR_NEG_PEAK:
                case DetectorMode.DETECTOR_NEG_PEAK_2:
                    patternBitfield = 2;
                    break;

                case DetectorMode.DETECTOR_PEAK_SPL_PTP:
                    patternBitfield = 3;
                    break;

                case DetectorMode.DETECTOR_AVG_NEGPEAK:
                    patternBitfield = 4;
                    break;

                case DetectorMode.DETECTOR_AVG_LINEAR:
                    patternBitfield = 5;
                    break;

                case DetectorMode.MAX_AVG_DETECT:
                    patternBitfield = 0;
                    break;

                case DetectorMode.DETECTOR_AVG_POWER:
                    patternBitfield = 5;
                    break;

                case DetectorMode.DETECTOR_RMS:
                    patternBitfield = 5;
                    break;

                case DetectorMode.MIN_AVG_DETECT:
                    patternBitfield = 5;
                    break;


                default:
                    patternBitfield = 0;
                    break;
            }

            if (vbwChan >= 2)
            {
                patternBitfield += 8;
            }

            return patternBitfield;
        }

        /// <summary>
        /// Splits the delay register into eight 3-bit codes, starting from the low end: octal
        /// 12345670 gives delay8 0, delay7 7 and so on up to delay1 1. It reads the register, so it
        /// reflects the last RbwDelays write.
        /// </summary>
        private void IndividualRbwDelays(ref ToronadoDigitalIf.RbwDelayStruct rbwStruct)
        {
            int regValue = RbwDelays;

            rbwStruct.delay8 = (regValue) & 7;
            regValue >>= 3;
            rbwStruct.delay7 = (regValue) & 7;
            regValue >>= 3;
            rbwStruct.delay6 = (regValue) & 7;
            regValue >>= 3;
            rbwStruct.delay5 = (regValue) & 7;
            regValue >>= 3;
            rbwStruct.delay4 = (regValue) & 7;
            regValue >>= 3;
            rbwStruct.delay3 = (regValue) & 7;
            regValue >>= 3;
            rbwStruct.delay2 = (regValue) & 7;
            regValue >>= 3;
            rbwStruct.delay1 = (regValue) & 7;
        }

        /// <summary>
        /// Returns the coarse × fine rate the table entry would set, such as (2+1)·(4+1) = 15. A
        /// failed lookup gives (0+1)·(0+1) = 1.
        /// </summary>
        private int PreviewPdsfDecRate(double bw, IfBwTypeSELECT mode)
        {
            int cd = 0;
            int fd = 0;
            ToronadoIfBwInfo abwInfo = new ToronadoIfBwInfo();

            if (m_IfBwInfoTable.GetIfBwInfo(ref abwInfo, bw, mode))
            {
                cd = abwInfo.coarseDec;
                fd = abwInfo.fineDec;
            }

            return (cd + 1) * (fd + 1);
        }

        #region ml_fltEn_filtMode
        /// <summary>
        /// Read by IQNetGainInLog2, where 1 applies the 0.74989 gain and 2 drops the CIC, delay and
        /// scale terms. SetIfBandwidth writes only 0 or 1.
        /// </summary>
        private uint FiltMode
        {
            get
            {
                uint currentValue = 0;
                ml_fltEn_filtMode.Get(ref currentValue);
                return currentValue;
            }
            set { ml_fltEn_filtMode.Set(value); }
        }
        #endregion

        #region ml_fltEn_flatWide
        private uint FlatWide
        {
            get
            {
                uint currentValue = 0;
                ml_fltEn_flatWide.Get(ref currentValue);
                return currentValue;
            }
            set { ml_fltEn_flatWide.Set(value); }
        }
        #endregion

        #region ml_mixerMod_hilbPeakg
        private uint HilbPeakg
        {
            get
            {
                uint currentValue = 0;
                ml_mixerMod_hilbPeakg.Get(ref currentValue);
                return currentValue;
            }
            set { ml_mixerMod_hilbPeakg.Set(value); }
        }
        #endregion

        #region ml_rbwDly_prefiltComp
        private int PrefiltComp
        {
            get
            {
                int currentValue = 0;
                ml_rbwDly_prefiltComp.Get(ref currentValue);
                return currentValue;
            }
            set { ml_rbwDly_prefiltComp.Set(value); }
        }
        #endregion

        #region ml_ZeroLocation
        /// <summary>
        /// Backed by the ml_ZeroLocation register and read with PrefiltComp in IQNetGainInLog2.
        /// </summary>
        private int PrefiltCompLocation
        {
            get
            {
                int currentValue = 0;
                ml_ZeroLocation.Get(ref currentValue);
                return currentValue;
            }
            set { ml_ZeroLocation.Set(value); }
        }
        #endregion

        #region ml_rbwDly_rbwDelays
        /// <summary>
        /// The getter returns the packed register, not the value last assigned. The setter treats
        /// its value as five 4-bit counts: bits 16–19 count the stages with delay code 0, bits
        /// 12–15 those with code 1, and so on down to bits 0–3 for code 4. Stages are filled in
        /// order from the first, and unfilled stages stay 0.
        /// </summary>
        private int RbwDelays
        {
            get
            {
                int currentValue = 0;
                ml_rbwDly_rbwDelays.Get(ref currentValue);
                return currentValue;
            }
            set
            {
                uint[] individualDelays = new uint[8];
                int i;

                for (i = 0; i < 8; i++)
                {
                    individualDelays[i] = 0;
                }

                i = 0;
                uint test = 0;

                // Example: 0x12320 gives the stage codes 0, 1, 1, 2, 2, 2, 3, 3. Counts summing to
                // more than eight would index past the eight-entry array and throw.
                for (int byteIndex = 4; byteIndex >= 0; byteIndex--)
                {
                    int tval = ((value >> (byteIndex * 4)) & 0xF);
                    int j;

                    for (j = 0; j < tval; j++)
                    {
                        individualDelays[i] = test;
                        i++;
                    }
                    test++;
                }

                // Packs stage 0 into the top 3 bits and so on down to stage 7 in bits 0–2, so
                // 0x12320 is written as octal 01122233. IndividualRbwDelays then reads delay1 as 0
                // through delay8 as 3.
                uint tempDelay = individualDelays[0];
                tempDelay <<= 3;
                tempDelay += individualDelays[1];
                tempDelay <<= 3;
                tempDelay += individualDelays[2];
                tempDelay <<= 3;
                tempDelay += individualDelays[3];
                tempDelay <<= 3;
                tempDelay += individualDelays[4];
                tempDelay <<= 3;
                tempDelay += individualDelays[5];
                tempDelay <<= 3;
                tempDelay += individualDelays[6];
                tempDelay <<= 3;
                tempDelay += individualDelays[7];

                ml_rbwDly_rbwDelays.Set(tempDelay);
            }
        }
        #endregion

        #region ml_SoftReset
        public void setSoftReset()
        {
        }
        #endregion
    }
}
