/*
 * Drives a preselector board's wideband CW generator, the frequency divider it feeds, the two
 * overload-threshold DACs, and the overload and switch-error interrupt bits. Bind attaches every
 * latch and switch to hardware, and Init follows it: with m_sync held true it forces the
 * generator-off writes, reads the divider registers and disables interrupts. Setting
 * WBSynthesizerFrequency chooses one of two paths. Requests of 35 MHz and above program the
 * generator directly through ProgramCwGenerator, while lower requests fix the generator at 1267
 * MHz and let ProgramFreqDivider divide it down. QueryRFPreselOverloadStatus latches status bits
 * into m_InterruptErrorRegister, and ReportRFPreselOverloadStatus turns changes in those flags
 * into set or clear calls, then empties them.
 */
using System;
using System.Linq;
using RFPresel = HADS.RFPreselInputControl.ErrorInterruptBits;

// this module tells you which rev of HADS box you're using.  This object controls parameters 
// which changes from rev to rev usually because of some late engineering improvements
namespace HADS
{
    public class RFPreselInputControlRev3 : RFPreselInputControl
    {
        #region Enumerators

        /// <summary>
        /// Status-register masks for this revision; QueryRFPreselOverloadStatus tests the same
        /// values as the literals 0x2, 0x4 and 0x10.
        /// </summary>
        private enum OverloadStatusBitsRegisterRev3
        {
            ConductedOverloadINT = 0x0002,
            RadiatedOverloadINT = 0x0004,
            RF2SWErrorINT = 0x0010
        }

        #endregion Enumerators

        #region Constants

        /// <summary>
        /// ProgramCwGenerator clamps every request into this 35–4400 MHz range before choosing its
        /// output divider.
        /// </summary>
        private const double CW_GENERATOR_MIN_FREQ_MHZ = 35.0;
        private const double CW_GENERATOR_MAX_FREQ_MHZ = 4400.0;
        /// <summary>
        /// Divided by the output divider M, this gives the step size that P1 and the fractional
        /// count N are measured in.
        /// </summary>
        private const double CW_GENERATOR_PHASE_DET_FREQ_MHZ = 10.0;
        /// <summary>
        /// Fixed generator frequency for every request below 35 MHz; the divider's ratio is
        /// computed against it.
        /// </summary>
        private const double CW_GENERATOR_FREQ_FOR_FREQDIV_MHZ = 1267.0;
        /// <summary>
        /// The divider's fractional ratio is scaled by 2 to this power and then split 30/18 bits
        /// between the MSB and LSB latches.
        /// </summary>
        private const double FREQ_DIV_DSM_ACCUMULATOR_SIZE = 48.0;

        #endregion

        #region Members

        /// <summary>
        /// Both DACs are bound in Bind through an 'as' cast, so either can be null; the threshold
        /// setters then drop the value.
        /// </summary>
        protected Dac12Bit m_conductedOverloadDacLatch;
        protected Dac12Bit m_radiatedOverloadDacLatch;
        /// <summary>
        /// Holds the last request in Hz exactly as given, before the setter clamps it or turns a
        /// negative value into zero.
        /// </summary>
        protected double m_WBSynthesizerFrequency;
        /// <summary>
        /// The setter writes latches only when this cached state differs from the new value, or
        /// when m_sync forces a write.
        /// </summary>
        protected bool m_WBSynthesizerPowerOn;
        #endregion Members

        #region Latch objects

        /// <summary>
        /// Switches between the cal source and the CW generator in the RF Preselector
        /// </summary>
        public BasicSwitch m_rfpCalSignalSwitch;

        /// <summary>
        /// Latch which powers up the Frequency Divider
        /// </summary>
        public Latch FreqDividerEnableLatch;

        /// <summary>
        /// Latch which powers up the 35-4400MHz CW Generator
        /// </summary>
        public Latch WBSynthesizerEnableLatch;

        /// <summary>
        /// Latch which RF disables the CW Generator
        /// </summary>
        public Latch WBSynthesizerRFOutputLatch;

        /// <summary>
        /// Latch to SDI 0-5 on CW Generator
        /// </summary>
        public Latch WBSynthesizerControl0;

        /// <summary>
        /// Latch to SDI 0-5 on CW Generator
        /// </summary>
        public Latch WBSynthesizerControl1;

        /// <summary>
        /// Latch to SDI 0-5 on CW Generator
        /// </summary>
        public Latch WBSynthesizerControl2;

        /// <summary>
        /// Latch to SDI 0-5 on CW Generator
        /// </summary>
        public Latch WBSynthesizerControl3;

        /// <summary>
        /// Latch to SDI 0-5 on CW Generator
        /// </summary>
        public Latch WBSynthesizerControl4;

        /// <summary>
        /// Latch to SDI 0-5 on CW Generator
        /// </summary>
        public Latch WBSynthesizerControl5;

        /// <summary>
        /// Latch to SDI 0-5 on Frequency Divider
        /// </summary>
        public Latch FreqDividerDSMConfig;

        /// <summary>
        /// Latch to SDI 0-5 on Frequency Divider
        /// </summary>
        public Latch FreqDividerIntegerSetPoint;

        /// <summary>
        /// Latch to SDI 0-5 on Frequency Divider
        /// </summary>
        public Latch FreqDividerFractionalMSB;

        /// <summary>
        /// Latch to SDI 0-5 on Frequency Divider
        /// </summary>
        public Latch FreqDividerFractionalLSB;

        #endregion Latch Objects

        #region Constructor

        /// <summary>
        /// Only the frequency cache is set here. The public latch fields must already hold objects
        /// before Bind, which calls Bind on each of them.
        /// </summary>
        public RFPreselInputControlRev3()
        {
            // housekeeping
            m_WBSynthesizerFrequency = 0.0;
        }
        #endregion Constructor

        #region Properties

        public override int RadiatedOverloadThreshold
        {
            get { return m_RadOvdDac; }
            // The DAC is written and the cached value updated only when the DAC latch was bound.
            // Otherwise the assignment is ignored and the getter keeps returning the old value.
            set
            {
                if (null != m_radiatedOverloadDacLatch)
                {
                    m_radiatedOverloadDacLatch.CurrentDacValue = value;
                    m_RadOvdDac = value;
                }
            }
        }

        public override int ConductedOverloadThreshold
        {
            get { return m_CondOvdDac; }
            // Same rule as the radiated threshold: with no bound DAC, the new value is neither
            // written nor stored.
            set
            {
                if (null != m_conductedOverloadDacLatch)
                {
                    m_conductedOverloadDacLatch.CurrentDacValue = value;
                    m_CondOvdDac = value;
                }
            }
        }

        public virtual bool WBSynthesizerPowerOn
        {
            get { return m_WBSynthesizerPowerOn; }
            // m_sync lets Init push the state to hardware even when the cache already matches,
            // such as writing 'off' while the field still holds its default false.
            set
            {
                if (m_WBSynthesizerPowerOn != value || m_sync)
                {
                    m_WBSynthesizerPowerOn = value;
                    if (m_WBSynthesizerPowerOn)
                    {
                        // Power-on only enables the generator. The RF output latch, dropped at
                        // power-off, is raised again only at the end of ProgramCwGenerator, so a
                        // frequency must be set before output returns.
                        WBSynthesizerEnableLatch.Set(1);
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec(300);
                    }
                    else
                    {
                        WBSynthesizerEnableLatch.Set(0);
                        FreqDividerEnableLatch.Set(0);
                        WBSynthesizerRFOutputLatch.Set(0);
                        HadsHardwareSettling.Instance.QueueSettlingTimeuSec(300);
                    }
                }
            }
        }


        /// <summary>
        /// The value is in Hz. Below 35 MHz the generator is fixed at 1267 MHz and the divider
        /// gives the output (none at 0 Hz), with the cal switch Opened. From 35 MHz up the
        /// generator is tuned directly, with the switch Closed and the divider off.
        /// </summary>
        public virtual double WBSynthesizerFrequency
        {
            get { return m_WBSynthesizerFrequency; }
            set
            {
                m_WBSynthesizerFrequency = value;
                // Example: 10,000,000 Hz gives 10 MHz, which is under 35. The switch opens, the
                // generator is set to 1267 MHz with the divider flag, the divider is enabled, and
                // ProgramFreqDivider(10) sets a ratio of 126.7. A request of 100,000,000 Hz
                // instead closes the switch and programs the generator at 100 MHz.
                double synFreqMHz = (double)(m_WBSynthesizerFrequency / 1000000.0);

                // A negative request is treated as 0 Hz, which takes the below-35 MHz path and
                // leaves the divider disabled.
                if (synFreqMHz < 0.0)
                {
                    synFreqMHz = 0.0;
                }

                if (synFreqMHz < CW_GENERATOR_MIN_FREQ_MHZ)
                {
                    m_rfpCalSignalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                    // Passing true makes the pfd byte of control register 4 129 instead of 128,
                    // the only register difference between the two paths.
                    ProgramCwGenerator(CW_GENERATOR_FREQ_FOR_FREQDIV_MHZ, true);
                    // The divider is enabled before its registers are written. A request of 0 Hz
                    // has no divide ratio, so it leaves the divider off and unwritten.
                    FreqDividerEnableLatch.Set(synFreqMHz > 0.0 ? 1 : 0);
                    if (synFreqMHz > 0.0)
                        ProgramFreqDivider(synFreqMHz);
                }
                else
                {
                    m_rfpCalSignalSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                    // Requests above 4400 MHz are clamped inside ProgramCwGenerator; the Hz value
                    // stored in the field keeps the unclamped request.
                    ProgramCwGenerator(synFreqMHz, false);
                    FreqDividerEnableLatch.Set(0);
                }
                // This 20 µs settle is queued on top of the 10 µs and 300 µs waits already queued
                // inside the programming calls.
                HadsHardwareSettling.Instance.QueueSettlingTimeuSec(20);
            }
        }

        #endregion Properties

        #region IBindableHardware Member Functions
        /// <summary>
        /// The switch and the two DACs are looked up by name and may come back null. Each Latch
        /// field binds itself and must already exist, or the call throws NullReferenceException.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {

            m_rfpCalSignalSwitch = hwMgr.GetHardware("RFPreselCalSignalSwitch") as BasicSwitch;

            m_conductedOverloadDacLatch = hwMgr.GetHardware("ConductedOverloadDacLatch") as Dac12Bit;

            m_radiatedOverloadDacLatch = hwMgr.GetHardware("RadiatedOverloadDacLatch") as Dac12Bit;

            Reset_OVLD_Conducted.Bind(hwMgr);

            Reset_OVLD_Radiated.Bind(hwMgr);

            InterruptsStatusLatch.Bind(hwMgr);

            SRQ_StatusLatch.Bind(hwMgr);

            InterruptsEnableLatch.Bind(hwMgr);

            SRQ_EnableLatch.Bind(hwMgr);

            InterruptsClearLatch.Bind(hwMgr);

            // The divider latches are bound because the frequency setter programs them for every
            // request below 35 MHz.
            FreqDividerEnableLatch.Bind(hwMgr);

            WBSynthesizerEnableLatch.Bind(hwMgr);

            WBSynthesizerRFOutputLatch.Bind(hwMgr);

            WBSynthesizerControl5.Bind(hwMgr);

            WBSynthesizerControl4.Bind(hwMgr);

            WBSynthesizerControl3.Bind(hwMgr);

            WBSynthesizerControl2.Bind(hwMgr);

            WBSynthesizerControl1.Bind(hwMgr);

            WBSynthesizerControl0.Bind(hwMgr);

            FreqDividerDSMConfig.Bind(hwMgr);

            FreqDividerIntegerSetPoint.Bind(hwMgr);

            FreqDividerFractionalMSB.Bind(hwMgr);

            FreqDividerFractionalLSB.Bind(hwMgr);
        }
        #endregion

        #region IBindableHardware Member Functions
        public override void Init()
        {
            // Each array has one flag per error kind. ReportRFPreselOverloadStatus indexes them by
            // ErrorInterruptBits values, and QueryRFPreselOverloadStatus sets slots 0 and 2. New
            // arrays discard any earlier flags, including the previous-state record used for edge
            // detection.
            m_InterruptErrorRegister = new bool[3];

            m_PreviousInterruptErrorRegister = new bool[3];

            // While m_sync is true, every property set writes to hardware even if the value is
            // unchanged. It is cleared at the end so later sets write only on a change.
            m_sync = true;

            // set all according to what operation the App intends
            WBSynthesizerPowerOn = false;

            // set up Freq Divider registers
            ConfigureFreqDivRegister();

            DisableInterrupts();

            m_sync = false;
        }
        #endregion

        #region IRFPreselInputControl Member Functions

        /// <summary>
        /// Each reset line is pulsed only if it exists and is bound; an unbound line is skipped
        /// without error.
        /// </summary>
        public override void ResetHardwareOverload()
        {
            // Clear the Status register first
            InterruptStatusClear();

            // cycle the latches that will reset the Overload latches
            if (null != Reset_OVLD_Conducted && Reset_OVLD_Conducted.Bound == true)
            {
                // Driven high and then low in back-to-back writes, with no settling time queued
                // between them.
                Reset_OVLD_Conducted.Set(1);
                Reset_OVLD_Conducted.Set(0);
            }
            if (null != Reset_OVLD_Radiated && Reset_OVLD_Radiated.Bound == true)
            {
                Reset_OVLD_Radiated.Set(1);
                Reset_OVLD_Radiated.Set(0);
            }
        }

        /// <summary>
        /// Reporting is edge-triggered. A Set call runs only when a flag has turned on since the
        /// last report, and a Clear call only when it has turned off, so repeated calls in the same
        /// state report nothing. Example: the current conducted flag is true and the previous one
        /// false, so SetRFPreselOverload runs and true is recorded. On the next call, if no query
        /// has set the flag again, it is false and ClearRFPreselOverload runs.
        /// </summary>
        public override void ReportRFPreselOverloadStatus()
        {
            // Overload status
            if (m_InterruptErrorRegister[(int)RFPresel.ConductedOverloadINT])
            {
                if (!m_PreviousInterruptErrorRegister[(int)RFPresel.ConductedOverloadINT])
                {
                    m_StatusReporter.SetRFPreselOverload();
                    m_PreviousInterruptErrorRegister[(int)RFPresel.ConductedOverloadINT] = true;
                }
            }
            else
            {
                if (m_PreviousInterruptErrorRegister[(int)RFPresel.ConductedOverloadINT])
                {
                    m_StatusReporter.ClearRFPreselOverload();
                    m_PreviousInterruptErrorRegister[(int)RFPresel.ConductedOverloadINT] = false;
                }
            }
            // Bypass switch error status
            if (m_InterruptErrorRegister[(int)RFPresel.RFBypassSWErrorINT])
            {
                if (!m_PreviousInterruptErrorRegister[(int)RFPresel.RFBypassSWErrorINT])
                {
                    m_StatusReporter.SetRFPreselBypassSwitchError();
                    m_PreviousInterruptErrorRegister[(int)RFPresel.RFBypassSWErrorINT] = true;
                }
            }
            else
            {
                if (m_PreviousInterruptErrorRegister[(int)RFPresel.RFBypassSWErrorINT])
                {
                    m_StatusReporter.ClearRFPreselBypassSwitchError();
                    m_PreviousInterruptErrorRegister[(int)RFPresel.RFBypassSWErrorINT] = false;
                }
            }
            // RF2 switch error status
            if (m_InterruptErrorRegister[(int)RFPresel.RF2SWErrorINT])
            {
                if (!m_PreviousInterruptErrorRegister[(int)RFPresel.RF2SWErrorINT])
                {
                    m_StatusReporter.SetRFPreselRF2SwitchError();
                    m_PreviousInterruptErrorRegister[(int)RFPresel.RF2SWErrorINT] = true;
                }
            }
            else
            {
                if (m_PreviousInterruptErrorRegister[(int)RFPresel.RF2SWErrorINT])
                {
                    m_StatusReporter.ClearRFPreselRF2SwitchError();
                    m_PreviousInterruptErrorRegister[(int)RFPresel.RF2SWErrorINT] = false;
                }
            }

            // Current flags are emptied so each report reflects only bits latched by queries since
            // the previous report; Query only ever sets them to true.
            for (int i = 0; i < 3; i++)
                m_InterruptErrorRegister[i] = false;
        }

        public override void QueryRFPreselOverloadStatus()
        {
            // The status is read once. Conducted (0x2) and radiated (0x4) overloads both land in
            // slot 0 and in RFPreselectorOverloaded, and 0x10 lands in slot 2. Example: 0x14 sets
            // slot 0, slot 2 and RFPreselectorOverloaded; 0x10 sets slot 2 but makes
            // RFPreselectorOverloaded false.
            uint status = InterruptStatusRegister;

            if ((status & (0x2 | 0x4)) != 0)
            {
                m_InterruptErrorRegister[0] = true;
                RFPreselectorOverloaded = true;
            }
            else
                RFPreselectorOverloaded = false;

            if ((status & (0x10)) != 0)
            {
                m_InterruptErrorRegister[2] = true;
            }
        }
        #endregion

        #region protected functions

        /// <summary>
        /// The request is first clamped to 35–4400 MHz and an output divider M is picked by octave.
        /// freq·M/10 is then split into an integer P1 and a fraction N counted out of 4095. Control
        /// registers 5 down to 0 are written with a 10 µs settle queued after each, register 0 is
        /// written a second time, and finally the RF output is raised with a 300 µs settle.
        /// </summary>
        protected void ProgramCwGenerator(double freqInMHz, bool freqDivEnabled)
        {
            if (freqInMHz < CW_GENERATOR_MIN_FREQ_MHZ)
            {
                freqInMHz = CW_GENERATOR_MIN_FREQ_MHZ;
            }
            else if (freqInMHz > CW_GENERATOR_MAX_FREQ_MHZ)
            {
                freqInMHz = CW_GENERATOR_MAX_FREQ_MHZ;
            }

            // The bands halve from 4400 MHz down: 2200 and up gives 1, each octave lower doubles
            // M, and below 68.75 MHz it is 64. Exactly 4400 is in the top band and gets M=1 too.
            ushort M = 1;
            if ((freqInMHz >= CW_GENERATOR_MIN_FREQ_MHZ) && (freqInMHz < 68.75))
            {
                M = 64;
            }
            else if ((freqInMHz >= 68.75) && (freqInMHz < 137.5))
            {
                M = 32;
            }
            else if ((freqInMHz >= 137.5) && (freqInMHz < 275.0))
            {
                M = 16;
            }
            else if ((freqInMHz >= 275.0) && (freqInMHz < 550.0))
            {
                M = 8;
            }
            else if ((freqInMHz >= 550.0) && (freqInMHz < 1100.0))
            {
                M = 4;
            }
            else if ((freqInMHz >= 1100.0) && (freqInMHz < 2200.0))
            {
                M = 2;
            }
            else if ((freqInMHz >= 2200.0) && (freqInMHz <= CW_GENERATOR_MAX_FREQ_MHZ))
            {
                M = 1;
            }
            else
            {
                M = 4;
            }

            ushort P2 = 4095;

            // Example: 1262.5 MHz falls in the 1100–2200 band, so M=2 and the step is 10/2 = 5
            // MHz; 1262.5/5 = 252.5 gives P1 = 252.
            ushort P1 = (ushort)Math.Floor(freqInMHz / (CW_GENERATOR_PHASE_DET_FREQ_MHZ / M));

            // The leftover 0.5 is scaled by 4095 and rounded up: ceil(2047.5) = 2048. Because the
            // fraction is below 1, N never exceeds 4095 and fits in 12 bits.
            ushort N = (ushort)Math.Ceiling(Math.Abs(freqInMHz / (CW_GENERATOR_PHASE_DET_FREQ_MHZ / M) - P1) * P2);

            uint SDI_data = 5;
            WBSynthesizerControl5.Set(SDI_data);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            byte tOut = 0;
            // Log2 of M is shifted into bits 4 and up over the fixed 0x82; for M=2 the byte is
            // 0x82 | 0x10 = 0x92.
            byte MSB = (byte)(0x82 | (ushort)Math.Log(M, 2) * 16);
            byte pfd = 128;
            if (freqDivEnabled)
            {
                pfd = 129;
            }
            byte ifcon = 180;
            // The register 4 word holds, from the top byte down: tOut, MSB, pfd, ifcon.
            SDI_data = (uint)tOut << 24;
            SDI_data |= (uint)MSB << 16;
            SDI_data |= (uint)pfd << 8;
            SDI_data |= ifcon;
            WBSynthesizerControl4.Set(SDI_data);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            // Registers 3 and 2 get fixed words that do not depend on the requested frequency.
            SDI_data = 0x800003;
            WBSynthesizerControl3.Set(SDI_data);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            SDI_data = 0x78005E42;
            WBSynthesizerControl2.Set(SDI_data);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            // Register 1 is also constant. It is assembled from four fixed bytes in the same
            // high-to-low order as register 4.
            byte lowp = 8;
            byte referenceDoublerLSB = 0;
            byte effOscFreq = 255;
            byte ref2xRDiv2 = 249;
            SDI_data = (uint)lowp << 24;
            SDI_data |= (uint)referenceDoublerLSB << 16;
            SDI_data |= (uint)effOscFreq << 8;
            SDI_data |= ref2xRDiv2;
            WBSynthesizerControl1.Set(SDI_data);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            // The bytes pack so that the word equals (P1 << 15) | (N << 3): P1's low bit lands in
            // bit 15 and N's 12 bits in bits 14 to 3. Example: P1=252 and N=2048 give bytes 0x00,
            // 0x7E, 0x40, 0x00, the word 0x007E4000.
            byte P1MSB = (byte)(P1 >> 9);
            byte P1LSB = (byte)((P1 >> 1) & 0xFF);
            byte P2MSB = (byte)(((P1 % 2) << 7) | ((N >> 5) ));
            byte P2LSB = (byte)(((N % 32) << 3) );
            SDI_data = (uint)P1MSB << 24;
            SDI_data |= (uint)P1LSB << 16;
            SDI_data |= (uint)P2MSB << 8;
            SDI_data |= P2LSB;
            WBSynthesizerControl0.Set(SDI_data);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            WBSynthesizerControl0.Set(SDI_data); // Weird ADF4356 silicon errata says you need to preceed this trigger with another write trigger
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            // The RF output is enabled only after every register has been written, and it gets the
            // longest settle in the method.
            WBSynthesizerRFOutputLatch.Set(1);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(300);
        }

        /// <summary>
        /// The divide ratio is 1267/f, written as an integer part plus a 48-bit fraction. Example:
        /// f = 10 MHz gives 126.7, so the integer set point is 126 and 0.7·2^48 is cut to a whole
        /// number. Its low 18 bits go to the LSB latch and the next 30 to the MSB latch. Callers
        /// pass only 0 &lt; f &lt; 35, so the ratio always exceeds 36.
        /// </summary>
        private void ProgramFreqDivider(double freqInMHz)
        {
            uint IntSetPoint = (uint)Math.Floor(CW_GENERATOR_FREQ_FOR_FREQDIV_MHZ / freqInMHz);

            ulong LongFrac = (ulong)(Math.Abs(CW_GENERATOR_FREQ_FOR_FREQDIV_MHZ / freqInMHz - IntSetPoint) * Math.Pow(2.0, FREQ_DIV_DSM_ACCUMULATOR_SIZE) );
            uint FracLSB = (uint)(LongFrac & ((1 << 18) - 1));
            uint FracMSB = (uint)((LongFrac >> 18) & ((1 << 30) - 1));

            // DSM config is written as 0 before the set points, and the fractional LSB is written
            // before the MSB.
            FreqDividerDSMConfig.Set(0);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            FreqDividerIntegerSetPoint.Set(IntSetPoint);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            FreqDividerFractionalLSB.Set(FracLSB);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

            FreqDividerFractionalMSB.Set(FracMSB);
            HadsHardwareSettling.Instance.QueueSettlingTimeuSec(10);

        }

        /// <summary>
        /// Issues a Get on each of the four divider registers in programming order and writes none
        /// of them; every reading goes into the same local.
        /// </summary>
        private void ConfigureFreqDivRegister()
        {
            uint Readback = 0;

            FreqDividerDSMConfig.Get(ref Readback);
            FreqDividerIntegerSetPoint.Get(ref Readback);
            FreqDividerFractionalLSB.Get(ref Readback);
            FreqDividerFractionalMSB.Get(ref Readback);

        }

        #endregion protected functions

    }
}
