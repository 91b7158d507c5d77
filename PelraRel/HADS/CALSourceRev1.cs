/*
 * Controls an RF board with two paths: a calibration source and a tracking generator. Only one
 * path can be on at a time, and each is switched in through bias and disable switches. A requested
 * output frequency is turned into a doubler or divider choice, a charge-pump current and
 * fractional-N PLL words, using frequency break tables. Calibration tables move between the
 * board's EEPROM latches and align-data cal files, and an MD5-derived checksum guards each copy.
 * Bind must run before Init: Bind wires latches, hardware, bus interrupts and cal-file row events,
 * and Init turns the collected break rows into lookup arrays before programming a default state.
 * WriteCalFile copies files to flash, and ReadCalFile restores the database from flash when the
 * two disagree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Linq;
using System.Security.Cryptography;

using HADS;
using HADS.CALSourceEnums;
using HwMgr;
using HwMgr.Devices;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SA.BackusDsp;
using HADS.SigAcq;

namespace HADS
{
    /// <summary>
    /// Keeps the last requested frequency, DAC level and attenuation in fields, so switching an RF
    /// path on can replay them to hardware. Every hardware field is null until Bind has run.
    /// </summary>
    public class CALSourceRev1: CALSource
    {
        public Latch SafeStateLatch;
        /// <summary>
        /// Each EEPROM latch has a fixed NumberOfBytes capacity. The properties below read and
        /// write whole-capacity buffers, except the PAA data, which uses the separately stored
        /// length.
        /// </summary>
        public EepromLatch CSPAACalDataLengthLatch;
        public EepromLatch CSPAACalDataCheckSumLatch;
        public EepromLatch CSFlashWriteDataFlagLatch;
        public EepromLatch CSCalibratorLevel50MHzLatch;
        public EepromLatch CSPAACalDataLatch; 

        // Interrupts
        public Latch InterruptsStatusLatch; 
        /// <summary>
        /// SRQ_StatusLatch is polled in StatusInterrupt. InterruptsStatusLatch holds the pending
        /// bits defined in CALSourceInterrupts, and bit 0 of that register gates interrupt
        /// handling.
        /// </summary>
        public Latch SRQ_StatusLatch;
        public Latch InterruptsEnableLatch;
        public Latch SRQ_EnableLatch;
        /// <summary>
        /// The two PLL enable latches are always written as a pair of opposite values, 1 and 0, by
        /// InterruptEnableMask. This arms detection of exactly one of lock or unlock.
        /// </summary>
        public Latch PLLUnlock_EnableLatch;
        public Latch PLLLock_EnableLatch;
        public Latch InterruptsClearLatch;

        // Status Read Latch
        public Latch Status1Latch;
        public Latch Status2Latch;
        public Latch PLLADCLatch;

        // Output Attenuator Selector
        public Latch AttenuatorValueLatch;

        // Output Frequency Selector (frequency divider)
        public Latch SuperFreqLatch;
        public Latch SuperFreqPDNLatch;

        // Pll Register
        public Latch PLLDivider0Latch;
        /// <summary>
        /// The five divider latches receive each PLL word shifted right by three bits.
        /// PLLDivider2Latch is also read back to derive the phase-detector frequency.
        /// </summary>
        public Latch PLLDivider1Latch;
        public Latch PLLDivider2Latch;
        public Latch PLLDivider3Latch;
        public Latch PLLDivider4Latch;

        /// <summary>
        /// Each of these objects is looked up by name in Bind with an "as" cast, so a missing or
        /// differently typed hardware entry leaves the field null.
        /// </summary>
        public BasicMux m_SWPMuxLatch;
        public Dac16Bit m_CALSourceDACLatch;
        public BasicSwitch m_TC291VDDCalLoopSwitchLatch;
        public BasicSwitch m_TC283VDDSwitchLatch;
        public BasicSwitch m_TC285PowerSwitchLatch;
        public BasicSwitch m_TC285ModeSwitchLatch;
        public BasicSwitch m_TC284CurrentSourceSwitchLatch;
        public BasicSwitch m_TC284VEESwitchLatch;
        public BasicSwitch m_TC291VDDTgLoopSwitchLatch;
        public BasicSwitch m_TC281DisableOut2Latch;
        public BasicSwitch m_TC281DisableOut1Latch;
        public BasicSwitch m_TC281DisableInLatch;

        /// <summary>
        /// Bus controller whose SRQn event is routed to StatusInterrupt. It stays null if no
        /// controller matches Suffix, and then no interrupts are serviced.
        /// </summary>
        ILBControl m_BusCtrl = null;
        /// <summary>
        /// Current interrupt enable mask. Bit 0 is always cleared when it is stored, so only the
        /// PLL lock and unlock bits can be set.
        /// </summary>
        ushort m_SRQnMask;
        /// <summary>
        /// Holds the delegate that Bind subscribes to the SRQn event.
        /// </summary>
        EventHandler m_EventHandler;

        /// <summary>
        /// Switching the calibration path on forces the tracking generator off first, because both
        /// paths share the disable and power switches. Assigning the current value does nothing, so
        /// repeated assignments cause no switch traffic.
        /// </summary>
        public override bool CALSourceRFOn//CALSOR or TGPR
        {
            get
            {
                return m_CALSourceRFOn;
            }
            set
            {
                if (m_CALSourceRFOn != value)
                {
                    m_CALSourceRFOn = value;
                    if (m_CALSourceRFOn) // CALSOR
                    {
                        // Turns the tracking generator off without calling its setter. This avoids
                        // that setter's own switch sequence, which would close the disable
                        // switches that are opened just below.
                        if (m_TrackingGeneratorRFOn)
                        {
                            m_TrackingGeneratorRFOn = false;

                            m_TC283VDDSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_TC291VDDTgLoopSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            // Only the attenuator latch is zeroed. m_AttenuatorValue is kept, so a
                            // later tracking-generator enable can restore it.
                            AttenuatorValueLatch.Set((byte)0, false);
                        }                        

                        m_TC284VEESwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        m_TC284CurrentSourceSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        m_TC291VDDCalLoopSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                        m_TC281DisableInLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_TC281DisableOut1Latch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_TC281DisableOut2Latch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                        m_TC285PowerSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                        // These self-assignments push the cached frequency and DAC level back to
                        // hardware through the setters. They are needed because switching off
                        // wrote DAC 0 and may have opened the doubler mode switch.
                        OutputFrequency = OutputFrequency;
                        DACValue = DACValue;
                    }
                    else //CALSOR OFF
                    {
                        m_TC284VEESwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_TC284CurrentSourceSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_TC291VDDCalLoopSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                        m_TC281DisableInLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        m_TC281DisableOut1Latch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        m_TC281DisableOut2Latch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                        // The mode switch is opened without changing m_DoublerMode. A later
                        // OutputFrequency assignment therefore closes it again if the frequency
                        // still needs the doubler.
                        if (m_DoublerMode)
                        {
                            m_TC285ModeSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        }
                        m_TC285PowerSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                        // Writes 0 to the DAC latch but keeps m_DACValue, so turning the path on
                        // again restores the previous level through DACValue = DACValue.
                        SetDACValueLatch(0);
                    }
                }
            }
        }

        /// <summary>
        /// Mirror of CALSourceRFOn for the tracking-generator path. Turning it on forces the
        /// calibration path off, and turning it off zeroes the DAC and attenuator latches while
        /// keeping their cached values.
        /// </summary>
        public override bool TrackingGeneratorRFOn
        {
            get
            {
                return m_TrackingGeneratorRFOn;
            }
            set
            {
                if (m_TrackingGeneratorRFOn != value)
                {
                    m_TrackingGeneratorRFOn = value;
                    if (m_TrackingGeneratorRFOn)//TGPR ON
                    {
                        // Turns the calibration path off by opening only its three bias switches.
                        // The disable and power switches are set for the tracking path immediately
                        // afterwards.
                        if (m_CALSourceRFOn)
                        {
                            m_CALSourceRFOn = false;
                            m_TC284VEESwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_TC284CurrentSourceSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                            m_TC291VDDCalLoopSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        }

                        m_TC283VDDSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        m_TC291VDDTgLoopSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                        m_TC281DisableInLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_TC281DisableOut1Latch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_TC281DisableOut2Latch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                        m_TC285PowerSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                        // Replays frequency, DAC level and attenuation from their cached fields.
                        // Unlike the calibration path, the tracking path also needs the attenuator
                        // restored, because it was zeroed when this path was last switched off.
                        OutputFrequency = OutputFrequency;
                        DACValue = DACValue;
                        AttenuatorValue = AttenuatorValue;

                    }
                    else//TGPR OFF
                    {
                        m_TC283VDDSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        m_TC291VDDTgLoopSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

                        m_TC281DisableInLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        m_TC281DisableOut1Latch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                        m_TC281DisableOut2Latch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                        if (m_DoublerMode)
                        {
                            m_TC285ModeSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                        }
                        m_TC285PowerSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

                        SetDACValueLatch(0);
                        AttenuatorValueLatch.Set((byte)0, false);
                    }
                }
            }
        }

        /// <summary>
        /// Only the upper bound is clamped. For example, 70000 is stored and written as 65535,
        /// while values at or below 65535 pass through unchanged.
        /// </summary>
        public override int DACValue
        {
            get
            {
                return m_DACValue;
            }
            set
            {
                if (value > 65535)
                {
                    value = 65535;
                }
                m_DACValue = value;
                SetDACValueLatch(m_DACValue);
            }
        }
        /// <summary>
        /// Chooses how the VCO reaches the requested frequency. From 20 to 26.5 GHz the doubler is
        /// used and the VCO runs at half the output; otherwise the VCO runs at the output times 2
        /// raised to the divider mode's numeric value. For example, if the divider mode for 4 GHz
        /// has value 1, the VCO runs at 8 GHz. The charge-pump current is then looked up from the
        /// VCO frequency, the PLL words are computed and written, and finally the divider and
        /// doubler switches are set.
        /// </summary>
        public override double OutputFrequency
        {
            get
            {
                return m_OutputFrequency;
            }
            set
            {
                m_OutputFrequency = value;

                bool doublerMode;

                // 20GHz ~ 26.5GHz
                if (value >= 20.0e9 && value <= 26.5e9)
                {
                    // Example: 24 GHz gives a 12 GHz VCO. Frequencies above 26.5 GHz fall through
                    // to the divider branch.
                    doublerMode = true;
                    m_VCOFrequency = value / 2.0;
                }
                else
                {
                    doublerMode = false;
                    // The divider mode comes from GetPriority, which returns 0 when the frequency
                    // lies outside every break range. The enum value cast to double is used
                    // directly as the power of two.
                    m_VCOFrequency = value * Math.Pow(2, (double)GetDividerMode(value));
                }

                // Charge-pump current is chosen from the VCO frequency, not from the output
                // frequency, using the ICP break table loaded in Init.
                m_CurrentSettingICP = GetCurrentSetting(m_VCOFrequency);
                // GetPllRegisterData reads PLLDivider2Latch to derive the phase-detector
                // frequency. It therefore sees the divider word latched before this call, not the
                // one computed here.
                PllRegister pllRegister = GetPllRegisterData((uint)m_CurrentSettingICP, m_VCOFrequency);
                SetPLLRegisterLatch(pllRegister);
                // The divider mode is also set in doubler mode, so SuperFreqLatch always receives
                // the range lookup for the output frequency.
                DividerMode = GetDividerMode(value);

                DoublerMode = doublerMode;
            }
        }

        /// <summary>
        /// Stores the flag and sets the mode switch accordingly: closed for the doubler, opened
        /// otherwise. The RF on/off setters read the flag to decide whether to open the switch.
        /// </summary>
        public bool DoublerMode
        {
            get 
            {
                return m_DoublerMode;
            }
            set
            {
                m_DoublerMode = value;
                if (value)
                {
                    m_TC285ModeSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
                }
                else
                {
                    m_TC285ModeSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
                }
            }
        }

        bool m_DoublerMode = false;
        double m_VCOFrequency;

        DividerModeEnum m_DividerMode = DividerModeEnum.Divide_1;
        /// <summary>
        /// Writes the enum's numeric value as one byte to SuperFreqLatch. The cached field lets
        /// OutputFrequency skip recomputing the mode on read.
        /// </summary>
        public DividerModeEnum DividerMode
        {
            get
            {
                return m_DividerMode;
            }
            set
            {
                m_DividerMode = value;
                SuperFreqLatch.Set((byte) value, false);
            }
        }

        /// <summary>
        /// Writes the enum's numeric value as one byte to the attenuator latch. The cached value is
        /// replayed when the tracking generator is switched on.
        /// </summary>
        public override AttenuatorEnum AttenuatorValue
        {
            get
            {
                return m_AttenuatorValue;
            }
            set
            {
                m_AttenuatorValue = value;
                AttenuatorValueLatch.Set((byte)value, false);
            }
        }

        CurrentSettingEnum m_CurrentSettingICP = CurrentSettingEnum.ICP_0pt31mA;
        /// <summary>
        /// Read-only. It changes only when OutputFrequency is assigned, as the ICP break-table
        /// result for the computed VCO frequency.
        /// </summary>
        public CurrentSettingEnum CurrentSettingICP
        {
            get
            {
                return m_CurrentSettingICP;
            }
        }

        /// <summary>
        /// Scales the PLL ADC reading linearly, treating 4096 counts as full scale and multiplying
        /// by 36.3. For example, a reading of 2048 gives 0.5 × 36.3 = 18.15.
        /// </summary>
        public double VTuneVoltage
        {
            get
            {
                double result = 0;
                ushort adcLevel = 0;

                PLLADCLatch.Get(ref adcLevel);

                result = adcLevel / 4096.0;
                result = 36.3 * result;

                return result;
            }
        }
        /// <summary>
        /// Reads the stored byte count of the PAA calibration blob. If every byte of the length
        /// latch is 0xFF (the erased state CheckData looks for), the getter returns 0. Otherwise
        /// the first four bytes are read as an int in machine byte order.
        /// </summary>
        public int PAACalDataLength
        {
            get
            {
                byte[] calDataLength = new byte[CSPAACalDataLengthLatch.NumberOfBytes];
                CSPAACalDataLengthLatch.Get(calDataLength.Length, calDataLength, 0);
                bool isCorrectData = CheckData(calDataLength);

                if (isCorrectData)
                {
                    return BitConverter.ToInt32(calDataLength, 0);
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                // A length larger than the data latch capacity is ignored, and the previously
                // stored length remains. UpdateFlash's readback comparison then fails and throws.
                if (value <= CSPAACalDataLatch.NumberOfBytes)
                {
                    byte[] dataLength = BitConverter.GetBytes(value);
                    CSPAACalDataLengthLatch.Set(CSPAACalDataLengthLatch.NumberOfBytes, dataLength, 0);
                }
                else
                { }
            }
        }

        /// <summary>
        /// Returns exactly PAACalDataLength bytes when a length is stored. If the length reads 0,
        /// the whole latch capacity is returned instead.
        /// </summary>
        public byte[] PAACalData
        {
            get
            {
                if (this.PAACalDataLength != 0)
                {
                    byte[] paaCalData = new byte[this.PAACalDataLength];
                    CSPAACalDataLatch.Get(paaCalData.Length, paaCalData, 0);
                    return paaCalData;
                }
                else
                {
                    byte[] paaCalData = new byte[CSPAACalDataLatch.NumberOfBytes];
                    CSPAACalDataLatch.Get(paaCalData.Length, paaCalData, 0);
                    return paaCalData;
                }
            }
            set
            {
                // Writes PAACalDataLength bytes, read back from the EEPROM at this moment, so
                // PAACalDataLength must be written before this setter is used. UpdateFlash keeps
                // that order.
                CSPAACalDataLatch.Set(this.PAACalDataLength, value, 0);
            }
        }

        /// <summary>
        /// Raw bytes for the 50 MHz calibrator record: four doubles packed by
        /// DoubleArrayToByteArray, always read and written at full latch capacity.
        /// </summary>
        public byte[] CALSourceCalibratorLevel50MHz
        {
            get
            {
                byte[] calibMHzData = new byte[CSCalibratorLevel50MHzLatch.NumberOfBytes];
                CSCalibratorLevel50MHzLatch.Get(calibMHzData.Length, calibMHzData, 0);
                return calibMHzData;
            }
            set
            {
                CSCalibratorLevel50MHzLatch.Set(CSCalibratorLevel50MHzLatch.NumberOfBytes, value, 0);
            }
        }

        /// <summary>
        /// Checksum text stored as Encoding.Default bytes. An all-0xFF latch reads as an empty
        /// string, so an erased checksum never matches one computed by CalculateCheckSum.
        /// </summary>
        public string PAACheckSum
        {
            get
            {
                byte[] paaCheckSum = new byte[CSPAACalDataCheckSumLatch.NumberOfBytes];
                CSPAACalDataCheckSumLatch.Get(paaCheckSum.Length, paaCheckSum, 0);
                bool isCorrectData = CheckData(paaCheckSum);

                if (isCorrectData)
                {
                    return Encoding.Default.GetString(paaCheckSum);
                }
                else
                {
                    return "";
                }
            }
            set
            {
                byte[] paaCheckSumString = Encoding.Default.GetBytes(value);
                CSPAACalDataCheckSumLatch.Set(CSPAACalDataCheckSumLatch.NumberOfBytes, paaCheckSumString, 0);
            }
        }
        /// <summary>
        /// Scans the hardware manager's EEPROM headers and returns the HeaderString of the first
        /// one whose hardware id starts with "0149". If none matches, it returns an empty string.
        /// The result is the key for the checksum entry in the string cal file.
        /// </summary>
        public string CALSourceHeader
        {
            get
            {
                string stringData = "";
                string data = "";

                List<ManagedEepromHeader> headerList = HwMgr.HardwareManager.Instance.GetEepromHeaders();

                foreach (ManagedEepromHeader nextHeader in headerList)
                {
                    stringData = nextHeader.HardwareIdString;

                    if (stringData.StartsWith("0149"))
                    {
                        data = nextHeader.HeaderString;
                        break;
                    }
                }
                return data;
            }
        }

        /// <summary>
        /// Marks whether a complete calibration write reached flash. The getter decodes the whole
        /// latch and is true only when the text equals "OK" exactly, so erased or partly written
        /// contents read as false. The setter writes the two bytes "OK" or "NO".
        /// </summary>
        public bool FlashWriteDataFlag
        {
            get
            {
                byte[] flashWriteDataFlagByte = new byte[CSFlashWriteDataFlagLatch.NumberOfBytes];
                CSFlashWriteDataFlagLatch.Get(flashWriteDataFlagByte.Length, flashWriteDataFlagByte, 0);

                string dataFlag = Encoding.Default.GetString(flashWriteDataFlagByte);

                if (dataFlag.Equals("OK"))
                {
                    return true;
                }
                return false;
            }
            set
            {
                if (value)
                {
                    byte[] dataFlag = Encoding.Default.GetBytes("OK");
                    CSFlashWriteDataFlagLatch.Set(dataFlag.Length, dataFlag, 0);
                }
                else
                {
                    byte[] dataFlag = Encoding.Default.GetBytes("NO");
                    CSFlashWriteDataFlagLatch.Set(dataFlag.Length, dataFlag, 0);
                }
            }
        }

        /// <summary>
        /// Break tables are static and shared by every instance. Cal-file row events fill them with
        /// BreakInfo objects keyed by row number as a string, and Init turns them into the arrays
        /// below.
        /// </summary>
        private static Hashtable m_CALSourceFrequencyBreaksHt;
        private static BasicCalFile.ItemChangedEventHandler sm_CALSourceFrequencyBreaks;
        /// <summary>
        /// Parallel arrays built in Init. The frequency array has one more element than the
        /// priority array, because it holds the first start followed by every row's stop.
        /// </summary>
        private int[] m_CALSourceDividerBreaks;
        private double[] m_CALSourceFrequencyBreaks;
        /// <summary>
        /// Boundary frequencies used to pick the divider mode. The array is null until Init has
        /// run.
        /// </summary>
        public double[] CALSourceFrequencyBreaks
        {
            get
            {
                return m_CALSourceFrequencyBreaks;
            }
        }

        /// <summary>
        /// Same scheme as the frequency breaks, but the values select the charge-pump current
        /// setting from the VCO frequency.
        /// </summary>
        private static Hashtable m_CALSourceICPFrequencyBreaksHt;
        private static BasicCalFile.ItemChangedEventHandler sm_CALSourceICPFrequencyBreaks;
        private int[] m_CALSourceCurrentSettingBreaks;
        private double[] m_CALSourceICPFrequencyBreaks;

        protected CalSignalsLite m_CalSignal;

        /// <summary>
        /// Bit masks for the interrupt register. PLLStatus (0x06) covers both the unlock and lock
        /// bits, so one write clears both.
        /// </summary>
        private class CALSourceInterrupts
        {
            public const ushort SRQEnable = 0x01;
            public const ushort PLLUnlock = 0x02;
            public const ushort PLLLock = 0x04;
            public const ushort PLLStatus = 0x06;
        }
		
        /// <summary>
        /// Rearms the interrupt logic. It disables the SRQ, stores the mask without bit 0, clears
        /// both PLL status bits, enables one PLL event, then enables the SRQ again. If the mask is
        /// zero, the lock and unlock enable latches keep their previous values.
        /// </summary>
        protected  ushort InterruptEnableMask
        {
            get
            {
                return m_SRQnMask;
            }
            set
            {
                SRQ_EnableLatch.Set((ushort)0, false);
                m_SRQnMask = (ushort)((uint)value & 0xfffe);
                InterruptClear = CALSourceInterrupts.PLLStatus;

                if (m_SRQnMask != 0)
                {
                    if ((m_SRQnMask & CALSourceInterrupts.PLLLock) != 0)
                    {
                        PLLLock_EnableLatch.Set(0x01u, false);
                        PLLUnlock_EnableLatch.Set(0x00u, false);
                    }
                    // This branch runs after the lock branch, so if both bits are requested,
                    // unlock detection ends up enabled and lock detection disabled.
                    if ((m_SRQnMask & CALSourceInterrupts.PLLUnlock) != 0)
                    {
                        PLLLock_EnableLatch.Set(0x00u, false);
                        PLLUnlock_EnableLatch.Set(0x01u, false);
                    }
                }
                SRQ_EnableLatch.Set((ushort)1, false);
            }
        }

        protected  ushort SRQStatus
        {
            get
            {
                ushort status = 0;
                SRQ_StatusLatch.Get(ref status);
                return status;
            }
        }

        protected  ushort InterruptRegister
        {
            get
            {
                ushort val = 0;
                InterruptsStatusLatch.Get(ref val);
                return val;
            }
        }

        /// <summary>
        /// Write-only. Bit 0 is always masked off. A value of 0 means "clear whatever is pending":
        /// the status register is read and its set bits, if any, are written to the clear latch.
        /// </summary>
        protected  ushort InterruptClear
        {
            set
            {
                value &= 0xfffe;
                if (value == 0)
                {
                    value = (ushort)(InterruptRegister & 0xFFFE);
                    if (value != 0)
                    {
                        InterruptsClearLatch.Set(value, false);
                    }
                }
                else
                {
                    InterruptsClearLatch.Set(value, false);
                }
            }
        }

        /// <summary>
        /// The static break tables are created once per process. Later instances reuse the same
        /// tables, and their contents are never cleared here.
        /// </summary>
        public CALSourceRev1()
        {
            if (m_CALSourceFrequencyBreaksHt == null)
            {
                m_CALSourceFrequencyBreaksHt = new Hashtable();
            }

            if (m_CALSourceICPFrequencyBreaksHt == null)
            {
                m_CALSourceICPFrequencyBreaksHt = new Hashtable();
            }
        }

        /// <summary>
        /// Must run before Init and before any property that touches hardware. It binds every
        /// latch, resolves the named switches, DAC and mux, subscribes the SRQn interrupt, and
        /// registers for row changes in the two break-table cal files.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            SafeStateLatch.Bind(hwMgr);
            CSPAACalDataLengthLatch.Bind(hwMgr);
            CSPAACalDataCheckSumLatch.Bind(hwMgr);
            CSFlashWriteDataFlagLatch.Bind(hwMgr);
            CSCalibratorLevel50MHzLatch.Bind(hwMgr);
            CSPAACalDataLatch.Bind(hwMgr);

            InterruptsStatusLatch.Bind(hwMgr);
            SRQ_StatusLatch.Bind(hwMgr);
            InterruptsEnableLatch.Bind(hwMgr);
            SRQ_EnableLatch.Bind(hwMgr);
            PLLUnlock_EnableLatch.Bind(hwMgr);
            PLLLock_EnableLatch.Bind(hwMgr);
            InterruptsClearLatch.Bind(hwMgr);

            Status1Latch.Bind(hwMgr);
            Status2Latch.Bind(hwMgr);
            PLLADCLatch.Bind(hwMgr);

            AttenuatorValueLatch.Bind(hwMgr);

            SuperFreqLatch.Bind(hwMgr);
            SuperFreqPDNLatch.Bind(hwMgr);

            PLLDivider0Latch.Bind(hwMgr);
            PLLDivider1Latch.Bind(hwMgr);
            PLLDivider2Latch.Bind(hwMgr);
            PLLDivider3Latch.Bind(hwMgr);
            PLLDivider4Latch.Bind(hwMgr);

            m_SWPMuxLatch = hwMgr.GetHardware("SWPMuxLatch") as BasicMux;
            m_CALSourceDACLatch = hwMgr.GetHardware("CALSourceDACLatch") as Dac16Bit;

            m_TC283VDDSwitchLatch = hwMgr.GetHardware("TC283VDDSwitchLatch") as BasicSwitch;
            m_TC281DisableInLatch = hwMgr.GetHardware("TC281DisableInLatch") as BasicSwitch;

            m_TC284VEESwitchLatch = hwMgr.GetHardware("TC284VEESwitchLatch") as BasicSwitch;
            m_TC285ModeSwitchLatch = hwMgr.GetHardware("TC285ModeSwitchLatch") as BasicSwitch;
            m_TC285PowerSwitchLatch = hwMgr.GetHardware("TC285PowerSwitchLatch") as BasicSwitch;
            m_TC281DisableOut2Latch = hwMgr.GetHardware("TC281DisableOut2Latch") as BasicSwitch;
            m_TC281DisableOut1Latch = hwMgr.GetHardware("TC281DisableOut1Latch") as BasicSwitch;
            m_TC291VDDTgLoopSwitchLatch = hwMgr.GetHardware("TC291VDDTgLoopSwitchLatch") as BasicSwitch;
            m_TC291VDDCalLoopSwitchLatch = hwMgr.GetHardware("TC291VDDCalLoopSwitchLatch") as BasicSwitch;
            m_TC284CurrentSourceSwitchLatch = hwMgr.GetHardware("TC284CurrentSourceSwitchLatch") as BasicSwitch;

            // If Suffix matches no controller, the cast yields null and no SRQn handler is
            // attached.
            m_BusCtrl = hwMgr.GetIlbController(Suffix) as ILBControl;
            if (m_BusCtrl != null)
            {
                m_BusCtrl.SRQnInterrupt += m_EventHandler = new EventHandler(StatusInterrupt);
            }

            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("CALSourceFrequencyBreaks") as BasicCalFile;
            if (calFile != null)
            {
                // The handler is kept in a static field. Each instance's Bind overwrites it, while
                // the subscription itself remains on the cal file object.
                calFile.ItemChanged += sm_CALSourceFrequencyBreaks = CALSourceFrequencyBreaksRowChanged;
            }

            calFile = AlignDataFactory.Instance.GetCalFile("CALSourceICPFrequencyBreaks") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += sm_CALSourceICPFrequencyBreaks = CALSourceICPFrequencyBreaksRowChanged;
            }

            m_CalSignal = hwMgr.GetHardware("CalSignals") as CalSignalsLite;
        }

        /// <summary>
        /// The break arrays must be built first, because the OutputFrequency assignment below looks
        /// up the divider mode and ICP setting from them. The arrays capture the table rows present
        /// now; later row events update the tables but not these arrays until Init runs again.
        /// </summary>
        public override void Init()
        {
            m_CALSourceDividerBreaks = CalculatePriority(m_CALSourceFrequencyBreaksHt);
            m_CALSourceFrequencyBreaks = CalculateCapability(m_CALSourceFrequencyBreaksHt);

            m_CALSourceCurrentSettingBreaks = CalculatePriority(m_CALSourceICPFrequencyBreaksHt);
            m_CALSourceICPFrequencyBreaks = CalculateCapability(m_CALSourceICPFrequencyBreaksHt);

            SafeStateLatch.Set((byte)0x00, false);
            // Clears stale PLL status and arms lock or unlock detection for whichever state the
            // PLL is in now.
            SetupInterruptRegister();

            m_TC284VEESwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
            m_TC284CurrentSourceSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
            m_TC291VDDCalLoopSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;

            m_TC283VDDSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
            m_TC291VDDTgLoopSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

            m_TC281DisableInLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
            m_TC281DisableOut1Latch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
            m_TC281DisableOut2Latch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

            // A default of 4 GHz lies below the doubler range, so OutputFrequency leaves the
            // doubler off and programs the PLL through the divider path.
            OutputFrequency = 4.0e9;
            DACValue = 0;
            AttenuatorValue = AttenuatorEnum.Attenuator35dB;
            
            // Switch positions set after the frequency assignment override the doubler switch
            // state and leave both RF paths in their off configuration.
            m_TC285ModeSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
            m_TC285PowerSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;

            SuperFreqPDNLatch.Set((byte)0x00, false);
        }

        /// <summary>
        /// Clears the PLL status bits, then reads the register to see which state was re-latched. A
        /// pending unlock arms lock detection, and a pending lock arms unlock detection. For
        /// example, a reading of 0x04 ORs 0x02 into the mask, enabling unlock detection. If neither
        /// bit is set, the mask is unchanged, but the setter still clears status and toggles the
        /// SRQ enable.
        /// </summary>
        public override void SetupInterruptRegister()
        {
            ushort val = 0;
            ushort eMask = 0;
            InterruptClear = CALSourceInterrupts.PLLStatus;
            val = InterruptRegister;

            if ((val & CALSourceInterrupts.PLLUnlock) != 0)
            {
                eMask |= CALSourceInterrupts.PLLLock;
            }
            if ((val & CALSourceInterrupts.PLLLock) != 0)
            {
                eMask |= CALSourceInterrupts.PLLUnlock;
            }
            // The compound assignment reads the current mask and ORs the new bit into it. The
            // setter then rearms the hardware, where unlock detection wins if both bits end up
            // set.
            InterruptEnableMask |= eMask;
        }

        /// <summary>
        /// Handles the SRQn event. It acts only when a mask is set, the SRQ status is non-zero and
        /// bit 0 of the interrupt register is set. Each PLL event is cleared, and detection is
        /// flipped to the opposite event, so lock and unlock alternate. For example, with mask 0x04
        /// and register 0x05, bit 0x04 is cleared and the mask becomes 0x02.
        /// </summary>
        public override void StatusInterrupt(object obj, EventArgs ev)
        {
            if (m_SRQnMask != 0)
            {
                if (SRQStatus != 0)
                {
                    ushort val = InterruptRegister;

                    if ((val & CALSourceInterrupts.SRQEnable) != 0)
                    {
                        SRQ_EnableLatch.Set((ushort)0, false);

                        // Keeps only the events the current mask enabled, so a pending bit for the
                        // disarmed event is ignored.
                        val &= m_SRQnMask;

                        if ((val & CALSourceInterrupts.PLLLock) != 0)
                        {
                            InterruptClear = CALSourceInterrupts.PLLLock;
                            InterruptEnableMask = CALSourceInterrupts.PLLUnlock;
                        }
                        if ((val & CALSourceInterrupts.PLLUnlock) != 0)
                        {
                            InterruptClear = CALSourceInterrupts.PLLUnlock;
                            InterruptEnableMask = CALSourceInterrupts.PLLLock;
                        }
                        SRQ_EnableLatch.Set((ushort)1, false);
                    }
                }
            }
        }

        /// <summary>
        /// Starts every computation from the same fixed register seed, so the bits OR-ed in by the
        /// overload below never accumulate across calls.
        /// </summary>
        public override PllRegister GetPllRegisterData(uint Icp, double vcoFrequency)
        {
            PllRegister register = new PllRegister(0x0F430002);

            return GetPllRegisterData(Icp, vcoFrequency, register);
        }

        /// <summary>
        /// The numeric priority from the frequency break table is cast directly to a divider mode.
        /// Frequencies outside every range give 0.
        /// </summary>
        public override DividerModeEnum GetDividerMode(double outFrequency)
        {
            return (DividerModeEnum) GetPriority(outFrequency, m_CALSourceFrequencyBreaks, m_CALSourceDividerBreaks);
        }

        /// <summary>
        /// Writes the words from R4 down to R0, each shifted right by three bits before it is
        /// latched.
        /// </summary>
        public override void SetPLLRegisterLatch(PllRegister register)
        {
            PLLDivider4Latch.Set(register.R4>>3, false);
            PLLDivider3Latch.Set(register.R3>>3, false);
            PLLDivider2Latch.Set(register.R2>>3, false);
            PLLDivider1Latch.Set(register.R1>>3, false);
            PLLDivider0Latch.Set(register.R0>>3, false);
        }

        public override void SetDACValueLatch(int value)
        {
            m_CALSourceDACLatch.CurrentDacValue = value;
        }

        public override CurrentSettingEnum GetCurrentSetting(double vcoFrequency)
        {
            return (CurrentSettingEnum) GetPriority(vcoFrequency, m_CALSourceICPFrequencyBreaks, m_CALSourceCurrentSettingBreaks);
        }

        /// <summary>
        /// The list built from the cal file must be non-empty. For numbers other than 630, and for
        /// a 2012 table whose size is not a multiple of 40, GetCalDataFromFile returns null, so the
        /// Count check throws. Every exception, including the checks above, is rethrown wrapped
        /// with its full text.
        /// </summary>
        public override void WriteCalFile(int calFileNumber, BasicCalFile calFile)
        {
            try
            {
                if (calFileNumber != calFile.FileNumber)
                {
                    throw new Exception("Different file number - " + calFileNumber.ToString() + ": " + calFile.FileNumber.ToString());
                }

                ArrayList calDataList = GetCalDataFromFile(calFileNumber, calFile);

                if (calDataList.Count == 0)
                {
                    throw new Exception("Cal data is empty in" + calFile.ToString());
                }

                // Write cal data to flash
                UpdateFlash(calFileNumber, calDataList);
            }
            catch (Exception ex)
            {
                throw new Exception("WriteCalFile() Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Restores the database from flash, and only when the database disagrees with flash. For
        /// file 630 the flash flag must be set. For file 2012 the flash copy must also pass its
        /// length and MD5 checksum check. Other file numbers only get the file number check.
        /// </summary>
        public override void ReadCalFile(int calFileNumber, BasicCalFile calFile)
        {
            try
            {
                if (calFileNumber != calFile.FileNumber)
                {
                    throw new Exception("Different file number - " + calFileNumber.ToString() + ": " + calFile.FileNumber.ToString());
                }

                if (calFileNumber == 630)
                {
                    // DoCheckDataBaseFor50MHz returns false when the row count or any of the four
                    // values differs from flash, which triggers the copy.
                    if (FlashWriteDataFlag && !DoCheckDataBaseFor50MHz())
                    {
                        UpdateDataFileFromFlash("CALSourceCalibratorLevel50MHz");
                    }
                }

                if (calFileNumber == 2012)
                {
                    if (!DoCheckDataBaseForHAA())
                    {
                        if (DoCheckFlashForHAA())
                        {
                            UpdateDataFileFromFlash("PAAAlignmentData");
                            UpdateDataFileFromFlash("PAACalibrationData");
                            // The checksum record keyed by CALSourceHeader is refreshed as well,
                            // so DoCheckDataBaseForHAA accepts the restored files next time.
                            UpdateSNandCheckSumFromFlash("CS_PAACheckSum", PAACheckSum);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("ReadCalFile() Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Converts a cal file's index-to-value table into record objects. File 630 needs exactly
        /// four keys: time, DAC value, amplitude and temperature. File 2012 is read as consecutive
        /// 40-value entries, with keys expected to run from 0 to Count−1. Integer fields are
        /// truncated toward zero by the int casts.
        /// </summary>
        public override ArrayList GetCalDataFromFile(int calFileNumber, BasicCalFile file)
        {
            ArrayList calDataList = null;

            try
            {
                Dictionary<int, double> table = file.GetTable();

                if (calFileNumber == 630)
                {
                    CALSourceCalibratorLevel50MHzInformation powerInfo = new CALSourceCalibratorLevel50MHzInformation();

                    if (table.Keys.Count == 4)
                    {
                        calDataList = new ArrayList();

                        powerInfo.AdjustmentTime = (int)table[0];
                        powerInfo.DACValue = (int)table[1];
                        powerInfo.TargetAmplitude = table[2];
                        powerInfo.AdjustmentTemperature = table[3];

                        calDataList.Add(powerInfo);
                    }
                    else
                    {
                        throw new Exception("GetCalDataFromFile() length check failed" + calFileNumber.ToString());
                    }
                }
                else if (calFileNumber == 2012)
                {
                    // A count that is not a multiple of 40 falls through without an exception and
                    // returns null. For example, 80 keys give two entries, while 81 give null.
                    if (table.Keys.Count % 40 == 0) // 40 values per entry
                    {
                        calDataList = new ArrayList();
                        SigAcq.PAACalibrationDataInformation paaCalMuchData;
                        for (int n = 0; n < table.Keys.Count; n++)
                        {
                            // Example: key 41 gives entry 1, slot 1, which is that entry's
                            // FrequencyBand. Slot 0 always comes first for each entry and creates
                            // the object that later slots fill.
                            int index = n / 40; // Entry index
                            int ex = n % 40; // Value index within the entry
                            if (ex == 0)
                            {
                                paaCalMuchData = new SigAcq.PAACalibrationDataInformation();
                                calDataList.Add(paaCalMuchData);
                            }
                            else
                            {
                                paaCalMuchData = (SigAcq.PAACalibrationDataInformation)(calDataList[index]);
                            }

                            switch (ex)
                            {
                                case 0:
                                    paaCalMuchData.Frequency = (double)table[n];
                                    break;
                                case 1:
                                    paaCalMuchData.FrequencyBand = (MixFreqBandRouteSelectEnum)((int)table[n]);
                                    break;
                                case 2:
                                    paaCalMuchData.DACValue = (int)table[n];
                                    break;
                                case 3:
                                    paaCalMuchData.PreampOn_30dB = (double)table[n];
                                    break;
                                case 4:
                                    paaCalMuchData.PreampOff_0dB = (double)table[n];
                                    break;
                                case 5:
                                    paaCalMuchData.PreampOff_2dB = (double)table[n];
                                    break;
                                case 6:
                                    paaCalMuchData.PreampOff_4dB = (double)table[n];
                                    break;
                                case 7:
                                    paaCalMuchData.PreampOff_6dB = (double)table[n];
                                    break;
                                case 8:
                                    paaCalMuchData.PreampOff_8dB = (double)table[n];
                                    break;
                                case 9:
                                    paaCalMuchData.PreampOff_10dB = (double)table[n];
                                    break;
                                case 10:
                                    paaCalMuchData.PreampOff_12dB = (double)table[n];
                                    break;
                                case 11:
                                    paaCalMuchData.PreampOff_14dB = (double)table[n];
                                    break;
                                case 12:
                                    paaCalMuchData.PreampOff_16dB = (double)table[n];
                                    break;
                                case 13:
                                    paaCalMuchData.PreampOff_18dB = (double)table[n];
                                    break;
                                case 14:
                                    paaCalMuchData.PreampOff_20dB = (double)table[n];
                                    break;
                                case 15:
                                    paaCalMuchData.PreampOff_22dB = (double)table[n];
                                    break;
                                case 16:
                                    paaCalMuchData.PreampOff_24dB = (double)table[n];
                                    break;
                                case 17:
                                    paaCalMuchData.PreampOff_26dB = (double)table[n];
                                    break;
                                case 18:
                                    paaCalMuchData.PreampOff_28dB = (double)table[n];
                                    break;
                                case 19:
                                    paaCalMuchData.PreampOff_30dB = (double)table[n];
                                    break;
                                case 20:
                                    paaCalMuchData.PreampOff_32dB = (double)table[n];
                                    break;
                                case 21:
                                    paaCalMuchData.PreampOff_34dB = (double)table[n];
                                    break;
                                case 22:
                                    paaCalMuchData.PreampOff_36dB = (double)table[n];
                                    break;
                                case 23:
                                    paaCalMuchData.PreampOff_38dB = (double)table[n];
                                    break;
                                case 24:
                                    paaCalMuchData.PreampOff_40dB = (double)table[n];
                                    break;
                                case 25:
                                    paaCalMuchData.PreampOff_42dB = (double)table[n];
                                    break;
                                case 26:
                                    paaCalMuchData.PreampOff_44dB = (double)table[n];
                                    break;
                                case 27:
                                    paaCalMuchData.PreampOff_46dB = (double)table[n];
                                    break;
                                case 28:
                                    paaCalMuchData.PreampOff_48dB = (double)table[n];
                                    break;
                                case 29:
                                    paaCalMuchData.PreampOff_50dB = (double)table[n];
                                    break;
                                case 30:
                                    paaCalMuchData.PreampOff_52dB = (double)table[n];
                                    break;
                                case 31:
                                    paaCalMuchData.PreampOff_54dB = (double)table[n];
                                    break;
                                case 32:
                                    paaCalMuchData.PreampOff_56dB = (double)table[n];
                                    break;
                                case 33:
                                    paaCalMuchData.PreampOff_58dB = (double)table[n];
                                    break;
                                case 34:
                                    paaCalMuchData.PreampOff_60dB = (double)table[n];
                                    break;
                                case 35:
                                    paaCalMuchData.PreampOff_62dB = (double)table[n];
                                    break;
                                case 36:
                                    paaCalMuchData.PreampOff_64dB = (double)table[n];
                                    break;
                                case 37:
                                    paaCalMuchData.PreampOff_66dB = (double)table[n];
                                    break;
                                case 38:
                                    paaCalMuchData.PreampOff_68dB = (double)table[n];
                                    break;
                                case 39:
                                    paaCalMuchData.PreampOff_70dB = (double)table[n];
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("GetCalDataFromFile() Error: " + ex.ToString());
            }

            return calDataList;
        }

        /// <summary>
        /// Writes calibration records to EEPROM, with FlashWriteDataFlag cleared during the write
        /// and set afterwards. An interrupted write therefore reads back as "not OK". File 630
        /// needs exactly one record. File 2012 is serialized, checksummed and fully read back for
        /// verification. Other file numbers write nothing.
        /// </summary>
        public override void UpdateFlash(int calFileNumber, ArrayList calDataList)
        {
            try
            {
                if (calFileNumber == 630)
                {
                    CALSourceCalibratorLevel50MHzInformation[] calDataArray = (CALSourceCalibratorLevel50MHzInformation[])calDataList.ToArray(typeof(CALSourceCalibratorLevel50MHzInformation));

                    if (calDataArray.Length == 1)
                    {
                        // One record becomes four doubles in the same order GetCalDataFromFile
                        // reads them, giving 32 bytes after packing.
                        double[] doubleList = new double[4 * calDataArray.Length];

                        for (int count = 0; count < calDataArray.Length; count++)
                        {
                            doubleList[count * 4] = calDataArray[count].AdjustmentTime;
                            doubleList[1 + count * 4] = calDataArray[count].DACValue;
                            doubleList[2 + count * 4] = calDataArray[count].TargetAmplitude;
                            doubleList[3 + count * 4] = calDataArray[count].AdjustmentTemperature;
                        }

                        FlashWriteDataFlag = false;
                        CALSourceCalibratorLevel50MHz = DoubleArrayToByteArray(doubleList, 8);
                        FlashWriteDataFlag = true;
                    }
                    else
                    {
                        throw new Exception("UpdateFlash() length check failed" + calFileNumber.ToString());
                    }
                }

                if (calFileNumber == 2012)
                {
                    MD5 md5 = new MD5CryptoServiceProvider(); //CheckSum MD5
                    // Each entry packs 40 doubles of 8 bytes, so two entries make 640 bytes. The
                    // checksum is computed over exactly these bytes.
                    byte[] calDataByte = PAACalDataListToByteArray(calDataList);
                    byte[] CheckHash = md5.ComputeHash(calDataByte);
                    string CheckSum = CalculateCheckSum(CheckHash);

                    FlashWriteDataFlag = false;
                    // The length must be stored before the data, because the PAACalData setter
                    // writes as many bytes as the stored length.
                    PAACalDataLength = calDataByte.Length;
                    PAACalData = calDataByte;
                    PAACheckSum = CheckSum;
                    FlashWriteDataFlag = true;

                    // Any one of these conditions throws.
                    if (!FlashWriteDataFlag || !PAACheckSum.Equals(CheckSum)
                        || PAACalDataLength != calDataByte.Length || !PAACalData.SequenceEqual(calDataByte))
                    {
                        // Thrown when any readback disagrees: the flag, the checksum, the stored
                        // length (for example when the length exceeded capacity and was ignored),
                        // or the data bytes themselves.
                        throw new Exception("UpdateFlash() recheck failed" + calFileNumber.ToString());
                    }
                }

            }
            catch (Exception ex)
            {
                throw new Exception("UpdateFlash() Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Copies flash contents into a database cal file and commits it with Update. The flash
        /// flag must be set and the file must exist; otherwise an exception is thrown and rethrown
        /// wrapped. PAA files are rebuilt from the 40-value entries. The 50 MHz file gets its four
        /// doubles at indices 0 to 3. Any other name writes nothing, though the file is still
        /// updated.
        /// </summary>
        public override void UpdateDataFileFromFlash(string dataFile)
        {
            bool datapFlag = FlashWriteDataFlag;
            BasicCalFile paaCalFile = AlignDataFactory.Instance.GetCalFile(dataFile) as BasicCalFile;

            try
            {
                if (!datapFlag || paaCalFile == null)
                {
                    throw new Exception("No cal data in flash or database - " + dataFile);
                }

                if (dataFile.Equals("PAAAlignmentData") || dataFile.Equals("PAACalibrationData"))
                {
                    byte[] paaCalDataByte = PAACalData;
                    ArrayList paaCalList = ByteArrayToPAACalDataList(paaCalDataByte);
                    SigAcq.PAACalibrationDataInformation[] paaCalArray = (SigAcq.PAACalibrationDataInformation[])paaCalList.ToArray(typeof(SigAcq.PAACalibrationDataInformation));

                    // For the alignment file, the preamp-on value and the off values at 10 dB
                    // steps are zeroed. For the RFBand0 and UWBand1 bands, every other off value
                    // is zeroed too, leaving only frequency, band and DAC value. Only the
                    // in-memory records change; flash is not rewritten.
                    if (dataFile.Equals("PAAAlignmentData"))
                    {
                        foreach (SigAcq.PAACalibrationDataInformation Data in paaCalArray)
                        {
                            Data.PreampOn_30dB = 0;
                            Data.PreampOff_0dB = 0;
                            Data.PreampOff_10dB = 0;
                            Data.PreampOff_20dB = 0;
                            Data.PreampOff_30dB = 0;
                            Data.PreampOff_40dB = 0;
                            Data.PreampOff_50dB = 0;
                            Data.PreampOff_60dB = 0;
                            Data.PreampOff_70dB = 0;

                            // Preampoff UWBand1 Path Amplitude Change
                            if (Data.FrequencyBand == MixFreqBandRouteSelectEnum.RFBand0 || Data.FrequencyBand == MixFreqBandRouteSelectEnum.UWBand1)
                            {
                                Data.PreampOff_2dB = 0;
                                Data.PreampOff_4dB = 0;
                                Data.PreampOff_6dB = 0;
                                Data.PreampOff_8dB = 0;

                                Data.PreampOff_12dB = 0;
                                Data.PreampOff_14dB = 0;
                                Data.PreampOff_16dB = 0;
                                Data.PreampOff_18dB = 0;

                                Data.PreampOff_22dB = 0;
                                Data.PreampOff_24dB = 0;
                                Data.PreampOff_26dB = 0;
                                Data.PreampOff_28dB = 0;

                                Data.PreampOff_32dB = 0;
                                Data.PreampOff_34dB = 0;
                                Data.PreampOff_36dB = 0;
                                Data.PreampOff_38dB = 0;

                                Data.PreampOff_42dB = 0;
                                Data.PreampOff_44dB = 0;
                                Data.PreampOff_46dB = 0;
                                Data.PreampOff_48dB = 0;

                                Data.PreampOff_52dB = 0;
                                Data.PreampOff_54dB = 0;
                                Data.PreampOff_56dB = 0;
                                Data.PreampOff_58dB = 0;

                                Data.PreampOff_62dB = 0;
                                Data.PreampOff_64dB = 0;
                                Data.PreampOff_66dB = 0;
                                Data.PreampOff_68dB = 0;
                            }
                        }

                    }
                    //Write to Cal File
                    for (int countFlash = 0; countFlash <= paaCalArray.Length * 40 - 1; countFlash++)
                    {
                        // The same 40-slot layout as GetCalDataFromFile, so cal-file index n holds
                        // slot n mod 40 of entry n / 40. For example, index 85 is slot 5 of entry
                        // 2.
                        int index = countFlash / 40;
                        int ex = countFlash % 40;

                        switch (ex)
                        {
                            case 0:
                                paaCalFile.SetValue(countFlash, paaCalArray[index].Frequency, true);
                                break;
                            case 1:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].FrequencyBand, true);
                                break;
                            case 2:
                                paaCalFile.SetValue(countFlash, paaCalArray[index].DACValue, true);
                                break;
                            case 3:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOn_30dB, true);
                                break;
                            case 4:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_0dB, true);
                                break;
                            case 5:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_2dB, true);
                                break;
                            case 6:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_4dB, true);
                                break;
                            case 7:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_6dB, true);
                                break;
                            case 8:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_8dB, true);
                                break;
                            case 9:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_10dB, true);
                                break;
                            case 10:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_12dB, true);
                                break;
                            case 11:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_14dB, true);
                                break;
                            case 12:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_16dB, true);
                                break;
                            case 13:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_18dB, true);
                                break;
                            case 14:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_20dB, true);
                                break;
                            case 15:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_22dB, true);
                                break;
                            case 16:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_24dB, true);
                                break;
                            case 17:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_26dB, true);
                                break;
                            case 18:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_28dB, true);
                                break;
                            case 19:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_30dB, true);
                                break;
                            case 20:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_32dB, true);
                                break;
                            case 21:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_34dB, true);
                                break;
                            case 22:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_36dB, true);
                                break;
                            case 23:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_38dB, true);
                                break;
                            case 24:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_40dB, true);
                                break;
                            case 25:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_42dB, true);
                                break;
                            case 26:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_44dB, true);
                                break;
                            case 27:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_46dB, true);
                                break;
                            case 28:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_48dB, true);
                                break;
                            case 29:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_50dB, true);
                                break;
                            case 30:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_52dB, true);
                                break;
                            case 31:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_54dB, true);
                                break;
                            case 32:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_56dB, true);
                                break;
                            case 33:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_58dB, true);
                                break;
                            case 34:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_60dB, true);
                                break;
                            case 35:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_62dB, true);
                                break;
                            case 36:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_64dB, true);
                                break;
                             case 37:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_66dB, true);
                                break;
                            case 38:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_68dB, true);
                                break;
                            case 39:
                                paaCalFile.SetValue(countFlash, (double)paaCalArray[index].PreampOff_70dB, true);
                                break;
                        }
                    }
                }
                else if (dataFile.Equals("CALSourceCalibratorLevel50MHz"))
                {
                    byte[] calSource50MHzAmpData = CALSourceCalibratorLevel50MHz;
                    double[] calSource50MHzArray = ByteArrayToDoubleArray(calSource50MHzAmpData, 8);

                    for (int n = 0; n < calSource50MHzArray.Length; n++)
                    {
                        paaCalFile.SetValue(n, calSource50MHzArray[n], true);
                    }
                }

                // Commits every SetValue made above in one call.
                paaCalFile.Update();
            }
            catch (Exception ex)
            {
                throw new Exception("UpdateDataFileFromFlash() Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Uses only a lower bound, so any frequency at or above 20 GHz reports doubler mode. The
        /// OutputFrequency setter applies its own 20 to 26.5 GHz range instead.
        /// </summary>
        public override bool GetDoublerMode(double outFrequency)
        {
            bool result = false;

            // 20GHz and above
            if (outFrequency >= 20.0e9)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;
        }

        public override void RecallCurrentState()
        {           
            // The calibration signal is switched off before the base class restores the saved
            // state.
            m_CalSignal.CalSignalState = false;
            base.RecallCurrentState();
        }

        /// <summary>
        /// Flash is accepted only when the write flag is set, the stored length equals the data
        /// length and the recomputed checksum matches the stored one. A stored length of 0 makes
        /// PAACalData return the full capacity, so the length comparison fails unless that capacity
        /// is 0.
        /// </summary>
        public bool DoCheckFlashForHAA()
        {
            bool result = false;

            if (FlashWriteDataFlag)
            {
                result = DoCheckCalData(PAACalData, PAACalDataLength, PAACheckSum);
            }

            return result;
        }

        /// <summary>
        /// Checks that the database matches flash: the checksum entry under the board header must
        /// equal the flash checksum, and both PAA files must hold one index per stored double. For
        /// example, 640 bytes means 80 indices. With the flag cleared, all three results stay
        /// false.
        /// </summary>
        public bool DoCheckDataBaseForHAA()
        {
            bool resultChkSum = false;
            bool resultPAACal = false;
            bool resultPAAAli = false;
            try
            {
                if (FlashWriteDataFlag)
                {
                    resultChkSum = DoCheckCheckSum(PAACheckSum, CALSourceHeader, "CS_PAACheckSum");
                    resultPAACal = CheckDataFile("PAACalibrationData", (PAACalDataLength / 8));
                    resultPAAAli = CheckDataFile("PAAAlignmentData", (PAACalDataLength / 8));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("DoCheckDataBaseForHAA() Error: " + ex.ToString());
            }

            // The non-short-circuit & combines results that have all been computed already, and it
            // is true only when all three are true.
            return resultChkSum & resultPAACal & resultPAAAli;
        }


        /// <summary>
        /// Compares the database 50 MHz record with the flash copy field by field, with integer
        /// fields compared after truncation and doubles compared exactly. It starts as true, so a
        /// cleared flash flag, or a record count other than one, counts as matching.
        /// </summary>
        public bool DoCheckDataFor50MHz()
        {
            bool result = true;

            if (FlashWriteDataFlag)
            {
                BasicCalFile paaCalFile = AlignDataFactory.Instance.GetCalFile("CALSourceCalibratorLevel50MHz") as BasicCalFile;
                // GetCalDataFromFile throws unless the file has exactly four values, so a
                // malformed file surfaces as an exception rather than a false result.
                ArrayList calDataList = GetCalDataFromFile(630, paaCalFile);
                CALSourceCalibratorLevel50MHzInformation[] lo50MHzCalData = (CALSourceCalibratorLevel50MHzInformation[])calDataList.ToArray(typeof(CALSourceCalibratorLevel50MHzInformation));

                if (lo50MHzCalData.Length == 1)
                {
                    byte[] calibMHzData = CALSourceCalibratorLevel50MHz;
                    double[] ByteArray = ByteArrayToDoubleArray(calibMHzData, 8);

                    if (lo50MHzCalData[0].AdjustmentTime == (int)ByteArray[0] &&
                        lo50MHzCalData[0].DACValue == (int)ByteArray[1] &&
                        lo50MHzCalData[0].TargetAmplitude == ByteArray[2] &&
                        lo50MHzCalData[0].AdjustmentTemperature == ByteArray[3])
                    { }
                    else
                    {
                        result = false;
                    }
                }
            }

            return result;
        }

        public bool DoCheckDataBaseFor50MHz()
        {
            bool result = false;
            bool result2 = false;
            try
            {
                if (FlashWriteDataFlag)
                {
                    // The expected index count is the 50 MHz latch capacity in doubles. For
                    // example, 32 bytes gives 4.
                    result2 = CheckDataFile("CALSourceCalibratorLevel50MHz", (CSCalibratorLevel50MHzLatch.NumberOfBytes / 8));

                    if (result2)
                    {
                        result = DoCheckDataFor50MHz();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception("DoCheckDataBaseFor50MHz() Error: " + ex.ToString());
            }

            // False whenever the flag is cleared, the index count differs or the values differ.
            // ReadCalFile then copies flash into the database if the flag is set.
            return result2 & result;
        }

        /// <summary>
        /// Treats a buffer as erased when every byte is 0xFF. An empty array also returns false.
        /// </summary>
        public bool CheckData(byte[] data)
        {
            bool isCorrectData = false;

            foreach (byte nextData in data)
            {
                if (nextData != 0xFF)
                {
                    isCorrectData = true;
                    break;
                }
            }

            return isCorrectData;
        }

        /// <summary>
        /// Packs each double's BitConverter bytes one after another, taking the first Bytescnt
        /// bytes of each. With 8, four doubles become 32 bytes; a Bytescnt above 8 would index past
        /// each 8-byte array.
        /// </summary>
        public byte[] DoubleArrayToByteArray(double[] doubleData, int Bytescnt)
        {
            int count = 0;
            ArrayList byteLists = new ArrayList();
            byte[] byteData = new byte[doubleData.Length * Bytescnt];

            for (int nDouble = 0; nDouble < doubleData.Length; nDouble++)
            {
                byteLists.Add(BitConverter.GetBytes(doubleData[nDouble]));
            }

            foreach (byte[] byteList in byteLists)
            {
                for (int nByte = 0; nByte < Bytescnt; nByte++)
                {
                    byteData.SetValue(byteList[nByte], count++);
                }
            }

            return byteData;
        }

        /// <summary>
        /// Turns the first 16 hash bytes into a 16-character string. Each byte is taken modulo 36
        /// and mapped to '0'–'9' for 0–9 or 'A'–'Z' for 10–35. For example, 200 mod 36 = 20, and 20
        /// + 55 = 75, giving 'K'. The input array is overwritten with these characters, so a caller
        /// reusing the hash afterwards sees the text bytes.
        /// </summary>
        public string CalculateCheckSum(byte[] CheckHash)
        {
            string sData = "";
            int[] nHash = new int[16];
            for (int i = 0; i < 16; i++)
            {
                nHash[i] = CheckHash[i] % 36;
                if (nHash[i] < 10)
                {
                    nHash[i] += 48;
                }
                else
                {
                    nHash[i] += 55;
                }

                CheckHash[i] = (byte)nHash[i];
            }

            sData = Encoding.Default.GetString(CheckHash);

            return sData;
        }
        /// <summary>
        /// Returns false when the file's index count differs from dataLength. A missing file throws
        /// instead, wrapped as a "DoCheck()" error, so the false assigned before that throw is
        /// never returned.
        /// </summary>
        public bool CheckDataFile(string calDataFile, int dataLength)
        {
            bool result = true;
            BasicCalFile paaData = AlignDataFactory.Instance.GetCalFile(calDataFile) as BasicCalFile;

            try
            {
                if (paaData == null)
                {
                    result = false;
                    throw new Exception("No cal data file in database - " + calDataFile);
                }

                if (paaData.Indices.Count != dataLength)
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                throw new Exception("DoCheck() Error: " + ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Writes a single header-to-checksum pair into the named string cal file and commits it.
        /// The key comes from CALSourceHeader, which is what DoCheckCheckSum looks up. A missing
        /// file makes the CopyFrom call fail, and that failure is rethrown wrapped.
        /// </summary>
        public void UpdateSNandCheckSumFromFlash(string dataFile, string checkSum)
        {
            StringCalFile paaCalFile = AlignDataFactory.Instance.GetCalFile(dataFile) as StringCalFile;
            try
            {
                string header = CALSourceHeader;
                Dictionary<string, string> text = new Dictionary<string, string>();
                text.Add(header, checkSum);
                paaCalFile.CopyFrom(text);

                paaCalFile.Update();
            }
            catch (Exception ex)
            {
                throw new Exception("UpdateSNandCheckSumFromFlash() Error: " + ex.ToString());
            }
        }

        /// <summary>
        /// Reads one double every Bytescnt bytes. Integer division drops a trailing partial group,
        /// so 20 bytes with a step of 8 give 2 doubles and the last 4 bytes are ignored.
        /// </summary>
        public double[] ByteArrayToDoubleArray(byte[] byteData, int Bytescnt)
        {
            int nCount = byteData.Length / Bytescnt;
            double[] doubleData = new double[nCount];

            for (int count = 0; count < nCount; count++)
            {
                doubleData[count] = BitConverter.ToDouble(byteData, count * Bytescnt);
            }

            return doubleData;
        }

        /// <summary>
        /// Each break-table row in the cal file takes three consecutive indices: start, stop and
        /// priority. For example, index 7 is row 2, field 1, which sets that row's Stop. The info
        /// argument is always replaced by the table's existing object or a new one, so the caller's
        /// object is never stored. The priority is truncated to an int.
        /// </summary>
        public void BreakInfoRowChanged(CalFileChangedEventArgs e, Hashtable ht, BreakInfo info)
        {
            int index = e.Index;
            double value = e.Value;

            int infoNumber = index / 3;
            int infoIndex = index % 3;
            string infoNumberString = infoNumber.ToString();

            if (!ht.ContainsKey(infoNumberString))
            {
                info = new BreakInfo();
                ht.Add(infoNumberString, info);
            }
            else
            {
                info = (BreakInfo)ht[infoNumberString];
            }

            switch (infoIndex)
            {
                case 0:
                    info.Start = value;
                    break;

                case 1:
                    info.Stop = value;
                    break;

                case 2:
                    info.Priority = (int)value;
                    break;
            }
        }

        /// <summary>
        /// Builds boundaries as row 0's start followed by every row's stop, which assumes
        /// consecutive rows share edges. For example, rows (1e9, 2e9) and (2e9, 4e9) give [1e9,
        /// 2e9, 4e9]. Keys must run from "0" without gaps, because a missing key returns null and
        /// reading its fields throws.
        /// </summary>
        public double[] CalculateCapability(Hashtable ht)
        {
            double[] freqsArray;
            ArrayList freqs = new ArrayList();

            for (int count = 0; count < ht.Count; count++)
            {
                BreakInfo info = (BreakInfo)ht[count.ToString()];

                if (count == 0)
                {
                    freqs.Add(info.Start);
                }

                freqs.Add(info.Stop);
            }

            freqsArray = (double[])freqs.ToArray(typeof(double));

            return freqsArray;
        }

        /// <summary>
        /// Collects each row's priority in key order, so index i pairs with the range between
        /// boundaries i and i+1 from CalculateCapability.
        /// </summary>
        public int[] CalculatePriority(Hashtable ht)
        {
            int[] freqsArray;
            ArrayList freqs = new ArrayList();

            for (int count = 0; count < ht.Count; count++)
            {
                BreakInfo info = (BreakInfo)ht[count.ToString()];

                freqs.Add(info.Priority);
            }

            freqsArray = (int[])freqs.ToArray(typeof(int));

            return freqsArray;
        }

        /// <summary>
        /// Applies the same MD5 hash and CalculateCheckSum formatting as UpdateFlash, so the
        /// recomputed text compares directly with the stored checksum. A length mismatch returns
        /// false without hashing.
        /// </summary>
        public bool DoCheckCalData(byte[] calData, int calDataLenght, string calDataCheckSum)
        {
            bool result = false;
            if (calData.Length == calDataLenght)
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] assembledData = md5.ComputeHash(calData);
                string tempCheckSum = CalculateCheckSum(assembledData);

                if (tempCheckSum.Equals(calDataCheckSum))
                {
                    result = true; // Complete cal Data
                }
            }
            return result;
        }

        /// <summary>
        /// Scans every entry of the string cal file, and a match needs both the key equal to header
        /// and the value equal to checkSum. A missing file throws rather than returning false.
        /// </summary>
        public bool DoCheckCheckSum(string checkSum, string header, string fileName)
        {
            bool result = false;

            StringCalFile stringCalFile = AlignDataFactory.Instance.GetCalFile(fileName) as StringCalFile;
            if (stringCalFile == null)
            {
                throw new Exception("No cal data file in database - " + fileName);
            }

            Dictionary<string, string> tableData = stringCalFile.GetTable();

            foreach (KeyValuePair<string, string> nextData in tableData)
            {
                if (header.Equals(nextData.Key))
                {
                    if (checkSum.Equals(nextData.Value))
                    {
                        result = true;
                    }
                }
            }
            return result;
        }

        public PllRegister GetPllRegisterData(uint Icp, double vcoFrequency, PllRegister register)
        {
            // MODULUS = 33554432
            uint modulus = (uint)Math.Pow(2, 25);

            // Output Frequency = VCO Frequency/4, Reference Frequency = 100MHz
            double refFrequency = GetPFDFrequency(100e6);
            // The PLL is programmed for a quarter of the VCO frequency. Example: an 8.1 GHz VCO
            // with a 100 MHz phase-detector frequency gives 2.025 GHz, a ratio of 20.25.
            double outputFrequency = vcoFrequency / 4; 

            // For the ratio 20.25, Integer is 20 and Frequency is 0.25 × 2^25 = 8388608, which is
            // 0x800000.
            uint Integer = (uint) (outputFrequency / refFrequency);
            uint Frequency = (uint)(modulus * (outputFrequency / refFrequency - Integer));
            // The fractional word is split into its low 13 bits (bits 0–12) and its upper bits
            // (13–24). For 0x800000 the low part is 0 and the upper part is 0x800000.
            uint lFrequency = Frequency & 0x1FFF;
            uint mFrequency = Frequency & 0x1FFE000;

            // Shifts bind tighter than OR, so the upper fraction moves down 10 bits and the
            // integer up 15. For the example, this ORs 0x2000 | 0xA0000 into the seeded R0.
            register.R0 = register.R0 | mFrequency >> 10 | Integer << 15;

            // Bits {27:15}
            register.R1 = register.R1 | lFrequency << 15;

            // Replaces bits 24–27 of R2 with the charge-pump setting, so Icp must be below 16 to
            // stay within that field.
            register.R2 = (register.R2 & 0xF0FFFFFF) | (Icp << 24);

            return register;
        }

        /// <summary>
        /// Returns the priority of the first half-open range [breaks[i], breaks[i+1]) containing
        /// the frequency. With breaks [1e9, 2e9, 4e9] and priorities [3, 2], 2.5e9 gives 2, while
        /// 4e9 and anything outside give 0. An empty or single-element break array always gives 0.
        /// </summary>
        public int GetPriority(double frequency, double[] freqBreaks, int[] priorityBreaks)
        {
            int result = 0;

            double start = 0;
            double stop = 0;

            for (int count=0; count<freqBreaks.Length-1; count++)
            {
                start = freqBreaks[count];
                stop = freqBreaks[count+1];

                if (frequency >= start && frequency < stop)
                {
                    result = priorityBreaks[count];
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Derives the phase-detector frequency from fields of the latched divider-2 word. It reads
        /// a one-bit multiplier field at bit 17, a five-bit divisor at bits 12–16 and a one-bit
        /// divisor field at bit 18, giving ref × (1+R1) / (R0 × (1+R2)). The latch holds R2 shifted
        /// right by 3, so these are R2's bits 15–21. A zero divisor field makes the double result
        /// infinite, and the PLL ratio then becomes 0.
        /// </summary>
        private double GetPFDFrequency(double refFrequency)
        {
            uint register = 0;
            PLLDivider2Latch.Get(ref register);

            uint R1 = (register & 0x000020000) >> 17;
            uint R0 = (register & 0x00001F000) >> 12;
            uint R2 = (register & 0x000040000) >> 18;
            double median = (1 + R1) / ((double)R0 * (1 + R2));
            return refFrequency * median;
        }

        /// <summary>
        /// Serializes records in the same 40-slot order used by GetCalDataFromFile and
        /// ByteArrayToPAACalDataList, 8 bytes per value. Every list element must be a
        /// PAACalibrationDataInformation, or the ToArray conversion throws.
        /// </summary>
        private byte[] PAACalDataListToByteArray(ArrayList calDataList)
        {
            ArrayList paaData = new ArrayList();
            SigAcq.PAACalibrationDataInformation[] paaDataArray = (SigAcq.PAACalibrationDataInformation[])calDataList.ToArray(typeof(SigAcq.PAACalibrationDataInformation));
            for (int count = 0; count < paaDataArray.Length; count++)
            {
                for (int nCal = 0; nCal < 40; nCal++)
                {
                    switch (nCal)
                    {
                        case 0:
                            paaData.Add(paaDataArray[count].Frequency);
                            break;
                        case 1:
                            paaData.Add((double)paaDataArray[count].FrequencyBand);
                            break;
                        case 2:
                            paaData.Add((double)paaDataArray[count].DACValue);
                            break;
                        case 3:
                            paaData.Add(paaDataArray[count].PreampOn_30dB);
                            break;
                        case 4:
                            paaData.Add(paaDataArray[count].PreampOff_0dB);
                            break;
                        case 5:
                            paaData.Add(paaDataArray[count].PreampOff_2dB);
                            break;
                        case 6:
                            paaData.Add(paaDataArray[count].PreampOff_4dB);
                            break;
                        case 7:
                            paaData.Add(paaDataArray[count].PreampOff_6dB);
                            break;
                        case 8:
                            paaData.Add(paaDataArray[count].PreampOff_8dB);
                            break;
                        case 9:
                            paaData.Add(paaDataArray[count].PreampOff_10dB);
                            break;
                        case 10:
                            paaData.Add(paaDataArray[count].PreampOff_12dB);
                            break;
                        case 11:
                            paaData.Add(paaDataArray[count].PreampOff_14dB);
                            break;
                        case 12:
                            paaData.Add(paaDataArray[count].PreampOff_16dB);
                            break;
                        case 13:
                            paaData.Add(paaDataArray[count].PreampOff_18dB);
                            break;
                        case 14:
                            paaData.Add(paaDataArray[count].PreampOff_20dB);
                            break;
                        case 15:
                            paaData.Add(paaDataArray[count].PreampOff_22dB);
                            break;
                        case 16:
                            paaData.Add(paaDataArray[count].PreampOff_24dB);
                            break;
                        case 17:
                            paaData.Add(paaDataArray[count].PreampOff_26dB);
                            break;
                        case 18:
                            paaData.Add(paaDataArray[count].PreampOff_28dB);
                            break;
                        case 19:
                            paaData.Add(paaDataArray[count].PreampOff_30dB);
                            break;
                        case 20:
                            paaData.Add(paaDataArray[count].PreampOff_32dB);
                            break;
                        case 21:
                            paaData.Add(paaDataArray[count].PreampOff_34dB);
                            break;
                        case 22:
                            paaData.Add(paaDataArray[count].PreampOff_36dB);
                            break;
                        case 23:
                            paaData.Add(paaDataArray[count].PreampOff_38dB);
                            break;
                        case 24:
                            paaData.Add(paaDataArray[count].PreampOff_40dB);
                            break;
                        case 25:
                            paaData.Add(paaDataArray[count].PreampOff_42dB);
                            break;
                        case 26:
                            paaData.Add(paaDataArray[count].PreampOff_44dB);
                            break;
                        case 27:
                            paaData.Add(paaDataArray[count].PreampOff_46dB);
                            break;
                        case 28:
                            paaData.Add(paaDataArray[count].PreampOff_48dB);
                            break;
                        case 29:
                            paaData.Add(paaDataArray[count].PreampOff_50dB);
                            break;
                        case 30:
                            paaData.Add(paaDataArray[count].PreampOff_52dB);
                            break;
                        case 31:
                            paaData.Add(paaDataArray[count].PreampOff_54dB);
                            break;
                        case 32:
                            paaData.Add(paaDataArray[count].PreampOff_56dB);
                            break;
                        case 33:
                            paaData.Add(paaDataArray[count].PreampOff_58dB);
                            break;
                        case 34:
                            paaData.Add(paaDataArray[count].PreampOff_60dB);
                            break;
                        case 35:
                            paaData.Add(paaDataArray[count].PreampOff_62dB);
                            break;
                        case 36:
                            paaData.Add(paaDataArray[count].PreampOff_64dB);
                            break;
                        case 37:
                            paaData.Add(paaDataArray[count].PreampOff_66dB);
                            break;
                        case 38:
                            paaData.Add(paaDataArray[count].PreampOff_68dB);
                            break;
                        case 39:
                            paaData.Add(paaDataArray[count].PreampOff_70dB);
                            break;
                    }
                }
            }
            double[] paaDataListArray = (double[])paaData.ToArray(typeof(double));
            return DoubleArrayToByteArray(paaDataListArray, 8);
        }

        /// <summary>
        /// Inverse of PAACalDataListToByteArray. If the byte count is not a multiple of 320, the
        /// final entry is created but only its leading slots are filled.
        /// </summary>
        private ArrayList ByteArrayToPAACalDataList(byte[] calDataByte)
        {
            SigAcq.PAACalibrationDataInformation paaCalMuchData; 
            ArrayList calDataList = new ArrayList();
            double[] paaDataArray = ByteArrayToDoubleArray(calDataByte, 8);

            for (int count = 0; count < paaDataArray.Length; count++)
            {              
                int index = count / 40;
                int modCount = count % 40;
                if (modCount == 0)
                {
                    paaCalMuchData = new SigAcq.PAACalibrationDataInformation();
                    calDataList.Add(paaCalMuchData);
                }
                else
                {
                    paaCalMuchData = (SigAcq.PAACalibrationDataInformation)calDataList[index];
                }

                switch (modCount)
                {
                    case 0:
                        paaCalMuchData.Frequency = paaDataArray[count];
                        break;
                    case 1:
                        paaCalMuchData.FrequencyBand = (MixFreqBandRouteSelectEnum)((int)paaDataArray[count]);
                        break;
                    case 2:
                        paaCalMuchData.DACValue = (int)paaDataArray[count];
                        break;
                    case 3:
                        paaCalMuchData.PreampOn_30dB = paaDataArray[count];
                        break;
                    case 4:
                        paaCalMuchData.PreampOff_0dB = paaDataArray[count];
                        break;
                    case 5:
                        paaCalMuchData.PreampOff_2dB = paaDataArray[count];
                        break;
                    case 6:
                        paaCalMuchData.PreampOff_4dB = paaDataArray[count];
                        break;
                    case 7:
                        paaCalMuchData.PreampOff_6dB = paaDataArray[count];
                        break;
                    case 8:
                        paaCalMuchData.PreampOff_8dB = paaDataArray[count];
                        break;
                    case 9:
                        paaCalMuchData.PreampOff_10dB = paaDataArray[count];
                        break;
                    case 10:
                        paaCalMuchData.PreampOff_12dB = paaDataArray[count];
                        break;
                    case 11:
                        paaCalMuchData.PreampOff_14dB = paaDataArray[count];
                        break;
                    case 12:
                        paaCalMuchData.PreampOff_16dB = paaDataArray[count];
                        break;
                    case 13:
                        paaCalMuchData.PreampOff_18dB = paaDataArray[count];
                        break;
                    case 14:
                        paaCalMuchData.PreampOff_20dB = paaDataArray[count];
                        break;
                    case 15:
                        paaCalMuchData.PreampOff_22dB = paaDataArray[count];
                        break;
                    case 16:
                        paaCalMuchData.PreampOff_24dB = paaDataArray[count];
                        break;
                    case 17:
                        paaCalMuchData.PreampOff_26dB = paaDataArray[count];
                        break;
                    case 18:
                        paaCalMuchData.PreampOff_28dB = paaDataArray[count];
                        break;
                    case 19:
                        paaCalMuchData.PreampOff_30dB = paaDataArray[count];
                        break;
                    case 20:
                        paaCalMuchData.PreampOff_32dB = paaDataArray[count];
                        break;
                    case 21:
                        paaCalMuchData.PreampOff_34dB = paaDataArray[count];
                        break;
                    case 22:
                        paaCalMuchData.PreampOff_36dB = paaDataArray[count];
                        break;
                    case 23:
                        paaCalMuchData.PreampOff_38dB = paaDataArray[count];
                        break;
                    case 24:
                        paaCalMuchData.PreampOff_40dB = paaDataArray[count];
                        break;
                    case 25:
                        paaCalMuchData.PreampOff_42dB = paaDataArray[count];
                        break;
                    case 26:
                        paaCalMuchData.PreampOff_44dB = paaDataArray[count];
                        break;
                    case 27:
                        paaCalMuchData.PreampOff_46dB = paaDataArray[count];
                        break;
                    case 28:
                        paaCalMuchData.PreampOff_48dB = paaDataArray[count];
                        break;
                    case 29:
                        paaCalMuchData.PreampOff_50dB = paaDataArray[count];
                        break;
                    case 30:
                        paaCalMuchData.PreampOff_52dB = paaDataArray[count];
                        break;
                    case 31:
                        paaCalMuchData.PreampOff_54dB = paaDataArray[count];
                        break;
                    case 32:
                        paaCalMuchData.PreampOff_56dB = paaDataArray[count];
                        break;
                    case 33:
                        paaCalMuchData.PreampOff_58dB = paaDataArray[count];
                        break;
                    case 34:
                        paaCalMuchData.PreampOff_60dB = paaDataArray[count];
                        break;
                    case 35:
                        paaCalMuchData.PreampOff_62dB = paaDataArray[count];
                        break;
                    case 36:
                        paaCalMuchData.PreampOff_64dB = paaDataArray[count];
                        break;
                    case 37:
                        paaCalMuchData.PreampOff_66dB = paaDataArray[count];
                        break;
                    case 38:
                        paaCalMuchData.PreampOff_68dB = paaDataArray[count];
                        break;
                    case 39:
                        paaCalMuchData.PreampOff_70dB = paaDataArray[count];
                        break;
                }
            }
            return calDataList;
        }

        /// <summary>
        /// Routes row edits from the frequency break cal file into the shared static table. The
        /// arrays used for lookups change only when Init runs again.
        /// </summary>
        private void CALSourceFrequencyBreaksRowChanged(object sender, CalFileChangedEventArgs e)
        {
            BreakInfo info = new BreakInfo();
            BreakInfoRowChanged(e, m_CALSourceFrequencyBreaksHt, info);
        }

        /// <summary>
        /// Same as the frequency handler, but it fills the table that selects the charge-pump
        /// current from the VCO frequency.
        /// </summary>
        private void CALSourceICPFrequencyBreaksRowChanged(object sender, CalFileChangedEventArgs e)
        {
            BreakInfo info = new BreakInfo();
            BreakInfoRowChanged(e, m_CALSourceICPFrequencyBreaksHt, info);
        }
    }
}
