/*
 * Configures a memory controller's timing and geometry latches from a DIMM's SPD table and records
 * the memory size found there. Bind attaches the latches to the hardware manager.
 * SetupMemoryController reads 64 SPD bytes, validates them and writes each latch. InitMemCtrl
 * raises the setup enable and pulses the init latch. Some latches receive fixed firmware
 * constants, while SPD timing bytes are converted from nanoseconds to clocks at ClockFreqInGHz,
 * rounded up and clamped to each field's range. AvailableMemoryInMegaBytes and
 * MaxSamplesAllowedByMemory read 0 until setup has parsed a valid SPD.
 */
using System;
using HADS.SigAcq;

namespace HADS.SigAcq
{
    public class MemoryController : LogicalMeasHW
    {
        /// <summary>
        /// 2^20 = 1048576; it also scales the sample limit computed at the end of
        /// SetupMemoryController.
        /// </summary>
        public const UInt64 OneMegaByte = 1024 * 1024;
        public const UInt64 BytesPerNumber = 8;
        public const UInt64 NumberOfChannels = 2;

        #region Spd constants

        // SPD Fields
        private static readonly UInt32 SpdBytes = 64;

        // SPD Checksum
        private static readonly UInt32 SpdChecksumByte = 63;
        private static readonly UInt32 SpdCheckLength = 63;

        // tRAS
        private static readonly UInt32 tRASByte = 30;
        /// <summary>
        /// Each *Byte constant is an offset into the 64-byte SPD array, and the matching Min/Max
        /// pair is the clock-count range that LimitValue enforces before the latch is written.
        /// </summary>
        private static readonly UInt32 tRASMax = 18;
        private static readonly UInt32 tRASMin = 4;

        // tRCD
        private static readonly UInt32 tRCDByte = 29;
        private static readonly UInt32 tRCDMax = 6;
        private static readonly UInt32 tRCDMin = 2;

        // tRRD
        private static readonly UInt32 tRRDByte = 28;
        private static readonly UInt32 tRRDMax = 4;
        private static readonly UInt32 tRRDMin = 2;

        // tRP
        private static readonly UInt32 tRPByte = 27;
        private static readonly UInt32 tRPMax = 6;
        private static readonly UInt32 tRPMin = 1;

        // tRC
        private static readonly UInt32 tRCByte = 41;
        private static readonly UInt32 tRCAuxByte = 40;
        private static readonly UInt32 tRCMax = 24;
        private static readonly UInt32 tRCMin = 5;

        // tRFC
        protected static readonly UInt32 tRFCByte = 42;
        private static readonly UInt32 tRFCAuxByte = 40;
        /// <summary>
        /// After conversion, the tRFC clock count is clamped to 6..63, so any SPD tRFC above 504 ns
        /// still writes 63.
        /// </summary>
        private static readonly UInt32 tRFCMax = 63; // missing from 13-04 spec
        private static readonly UInt32 tRFCMin = 6;

        // tRTP
        private static readonly UInt32 tRTPByte = 38;
        private static readonly UInt32 tRTPMax = 3;
        private static readonly UInt32 tRTPMin = 2;

        // Cas-Read Latency
        private static readonly UInt32 CASLatencyByte = 18;
        private static readonly UInt32 CASLatencyMax = 5;
        private static readonly UInt32 CASLatencyMin = 2;

        // tWR
        private static readonly UInt32 tWRByte = 36;
        private static readonly UInt32 tWRMax = 6;
        private static readonly UInt32 tWRMin = 2;

        // tWTR
        private static readonly UInt32 tWTRByte = 37;
        private static readonly UInt32 tWTRMax = 3;
        private static readonly UInt32 tWTRMin = 2;

        // column address bits
        private static readonly UInt32 ColBitsByte = 4;
        private static readonly UInt32 ColBitsMax = 7;
        private static readonly UInt32 ColBitsMin = 3;

        // bank address bits
        private static readonly UInt32 BankBitsByte = 17;
        private static readonly UInt32 BankBitsMax = 1;
        private static readonly UInt32 BankBitsMin = 0;

        // row address bits
        private static readonly UInt32 RowBitsByte = 3;
        private static readonly UInt32 RowBitsMax = 5;
        private static readonly UInt32 RowBitsMin = 2;

        // registered dimm
        private static readonly UInt32 RegDimmByte = 21;
        private static readonly UInt32 RegDimmMax = 1;
        private static readonly UInt32 RegDimmMin = 0;

        // refresh period
        private static readonly UInt32 RefPeriodByte = 12;
        // arbitrary low ref period 2**16-1, but this is plenty high for any 
        // conceivable board speed.  how fast does memory need to be refreshed,
        // anywhere near 12 microseconds?
        private static readonly UInt32 RefPeriodMax = 65535;
        private static readonly UInt32 RefPeriodMin = 10;

        // on die termination(rtt)
        private static readonly UInt32 RTTByte = 22;
        private static readonly UInt32 RTTMax = 3;
        private static readonly UInt32 RTTMin = 0;

        // number of physical ranks on the sdram module
        private static readonly UInt32 NumberOfRanksByte = 5;
        private static readonly UInt32 NumberOfRanksMax = 7;
        private static readonly UInt32 NumberOfRanksMin = 0;
        // this is table 'memory size' but it is actually the individual rank desnity
        private static readonly UInt32 RankDensityByte = 31;
        private static readonly UInt32 RankDensityMax = 128;
        private static readonly UInt32 RankDensityMin = 1;

        #endregion

        #region J2 Firmware Specified Constants
        // J2 Firmware Specified Constants
        // tMRD
        private static readonly UInt32 tMRDSpec = 2;

        // tXSNR
        private static readonly UInt32 tXSNRSpec = 15;

        // CAS LATENCY
        private static readonly UInt32 CASLatSpec = 4;

        // Additional Latency
        private static readonly UInt32 AddLatSpec = 0;

        // tFAW
        private static readonly UInt32 tFAWSpec = 7;

        // Drive Strength
        private static readonly UInt32 DriveStrengthCode = 0;

        // QOFF - output buffer enable
        private static readonly UInt32 QOFFEnable = 0;

        // Auto-Refresh Enable
        private static readonly UInt32 AutoRefreshEnable = 1;

        // Burst Length
        private static readonly UInt32 BurstLenCode = 1;

        // Burst Type
        private static readonly UInt32 BurstTypeCode = 0;

        // RDQS Enable
        private static readonly UInt32 RedundantDQSEnable = 0;

        // DQS# Enable
        private static readonly UInt32 DifferentialDQSEnable = 0;

        // RTT
        private static readonly UInt32 RTTSpec = 2;

        // Reset Delay
        private static readonly UInt32 ResetDelaySpec = 25000;

        // Read To Write Dealy
        private static readonly UInt32 ReadToWriteSpec = 1;

        // Read To Read Delay
        private static readonly UInt32 ReadToReadSpec = 0;

        // Write To Write Delay - unused
        private static readonly UInt32 WriteToWriteSpec = 0;

        // VTT Enable
        private static readonly UInt32 VTTEnableSpec = 1;
        #endregion

        /// <summary>
        /// At 0.125 GHz one clock is 8 ns, so SPD nanosecond values are multiplied by 0.125 and
        /// rounded up to whole clocks.
        /// </summary>
        private const double c_ClockFreqInGHz = 0.125;

        #region bit masks and shifts
        // Masks and Shifts
        private const UInt32 QuarterShift = 2;
        /// <summary>
        /// QuarterShift and QuarterMask split a timing byte into whole nanoseconds (upper six bits)
        /// and quarter nanoseconds (low two bits) for DecodeQuarters.
        /// </summary>
        private const UInt32 QuarterMask = 3;
        private const UInt32 HiNibbleShift = 4;
        /// <summary>
        /// LoNibbleMask picks the low 4-bit extension code out of the shared aux byte used by tRFC;
        /// tRC takes the high nibble.
        /// </summary>
        private const UInt32 LoNibbleMask = 15;
        private const UInt32 FirstBitMask = 1;
        /// <summary>
        /// Clears bit 7 of the refresh byte before the period lookup.
        /// </summary>
        private const UInt32 ClearLastBitMask = 127;
        /// <summary>
        /// Keeps the low three bits of the rank byte, which hold rank count minus one.
        /// </summary>
        private const UInt32 FirstThreeBitsMask = 7;
        #endregion

        #region Memory Controller Latch Members
        // Memory Controller FPGA Latches
        public EepromLatch mel_SpdTable;
        /// <summary>
        /// Bind calls Bind on every latch from here on without a null check, except
        /// ml_MemCtrl_DiffDQSEn and ml_MemCtrl_VTTEnable, so all the others must be assigned first.
        /// </summary>
        public Latch ml_MemCtrl_tRAS;
        public Latch ml_MemCtrl_tRCD;
        public Latch ml_MemCtrl_tRRD;
        public Latch ml_MemCtrl_tRP;
        public Latch ml_MemCtrl_tRC;
        public Latch ml_MemCtrl_tRFC;
        public Latch ml_MemCtrl_tRTP;
        public Latch ml_MemCtrl_tMRD;
        public Latch ml_MemCtrl_tXSNR;
        public Latch ml_MemCtrl_CASlat;
        public Latch ml_MemCtrl_tWR;
        public Latch ml_MemCtrl_tWTR;
        public Latch ml_MemCtrl_AddLat;
        public Latch ml_MemCtrl_tFAW;
        public Latch ml_MemCtrl_ColBits;
        public Latch ml_MemCtrl_BankBits;
        public Latch ml_MemCtrl_RowBits;
        public Latch ml_MemCtrl_RegDIMM;
        public Latch ml_MemCtrl_DriveSt;
        public Latch ml_MemCtrl_QOff;
        public Latch ml_MemCtrl_RefPeriod;
        public Latch ml_MemCtrl_AutoRefEn;
        public Latch ml_MemCtrl_BurstLen;
        public Latch ml_MemCtrl_BurstType;
        public Latch ml_MemCtrl_RedundantDQSEn;
        public Latch ml_MemCtrl_DiffDQSEn;
        public Latch ml_MemCtrl_RTT;
        public Latch ml_MemCtrl_ResetDelay;
        public Latch ml_MemCtrl_ReadToWrite;
        public Latch ml_MemCtrl_ReadToRead;
        public Latch ml_MemCtrl_WriteToWrite;
        public Latch ml_MemCtrl_VTTEnable;
        public Latch ml_MemCtrl_Init;
        public Latch ml_MemCtrl_SetupEnable;
        #endregion

        // this value is computed from the SDRam SPD Info
        // if this class ever becomes abstract 
        // clock freq, SPD parsing functions can be abstracted
        // down from virtual
        private UInt64 m_SdRamSizeInMegaBytes;
        /// <summary>
        /// Assigned only on the SPD-parsing path of SetupMemoryController, at the very end; until
        /// then it keeps its default 0.
        /// </summary>
        private double m_MaxSamplesAllowedByMemory;

        public MemoryController()
            : base()
        {
            // AvailableMemoryInMegaBytes reports this 0 until SetupMemoryController sets a size.
            m_SdRamSizeInMegaBytes = 0;
        }

        /// <summary>
        /// computed from the spd max size valid if Setup is called prior to the access
        /// has to wait on StartupState to complete until that happens,
        /// the value is 0
        /// </summary>
        public UInt64 AvailableMemoryInMegaBytes
        {
            get { return m_SdRamSizeInMegaBytes; }
        }

        public double MaxSamplesAllowedByMemory
        {
            get { return m_MaxSamplesAllowedByMemory; }
        }

        /// <summary>
        /// this is the clock frequency value used by the SPD parsing
        /// </summary>
        protected virtual double ClockFreqInGHz
        {
            // Derived controllers can override this to change every nanosecond-to-clock conversion
            // in this class at once.
            get { return c_ClockFreqInGHz; }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // The SPD table is optional here; a controller without one must override ReadSpdData.
            if (mel_SpdTable != null)
            {
                mel_SpdTable.Bind(hwMgr);
            }
            ml_MemCtrl_tRAS.Bind(hwMgr);
            ml_MemCtrl_tRCD.Bind(hwMgr);
            ml_MemCtrl_tRRD.Bind(hwMgr);
            ml_MemCtrl_tRP.Bind(hwMgr);
            ml_MemCtrl_tRC.Bind(hwMgr);
            ml_MemCtrl_tRFC.Bind(hwMgr);
            ml_MemCtrl_tRTP.Bind(hwMgr);
            ml_MemCtrl_tMRD.Bind(hwMgr);
            ml_MemCtrl_tXSNR.Bind(hwMgr);
            ml_MemCtrl_CASlat.Bind(hwMgr);
            ml_MemCtrl_tWR.Bind(hwMgr);
            ml_MemCtrl_tWTR.Bind(hwMgr);
            ml_MemCtrl_AddLat.Bind(hwMgr);
            ml_MemCtrl_tFAW.Bind(hwMgr);
            ml_MemCtrl_ColBits.Bind(hwMgr);
            ml_MemCtrl_BankBits.Bind(hwMgr);
            ml_MemCtrl_RowBits.Bind(hwMgr);
            ml_MemCtrl_RegDIMM.Bind(hwMgr);
            ml_MemCtrl_DriveSt.Bind(hwMgr);
            ml_MemCtrl_QOff.Bind(hwMgr);
            ml_MemCtrl_RefPeriod.Bind(hwMgr);
            ml_MemCtrl_AutoRefEn.Bind(hwMgr);
            ml_MemCtrl_BurstLen.Bind(hwMgr);
            ml_MemCtrl_BurstType.Bind(hwMgr);
            ml_MemCtrl_RedundantDQSEn.Bind(hwMgr);
            // This latch and the VTT latch are the only optional MemCtrl latches.
            if (ml_MemCtrl_DiffDQSEn != null)
            {
                ml_MemCtrl_DiffDQSEn.Bind(hwMgr);
            }
            ml_MemCtrl_RTT.Bind(hwMgr); 
            ml_MemCtrl_ResetDelay.Bind(hwMgr);
            ml_MemCtrl_ReadToWrite.Bind(hwMgr);
            ml_MemCtrl_ReadToRead.Bind(hwMgr);
            ml_MemCtrl_WriteToWrite.Bind(hwMgr);
            if (ml_MemCtrl_VTTEnable != null)
            {
                ml_MemCtrl_VTTEnable.Bind(hwMgr);
            }
            ml_MemCtrl_Init.Bind(hwMgr);
            ml_MemCtrl_SetupEnable.Bind(hwMgr);
        }

        /// <summary>
        /// see HAnnaDigitalAcq member function with the same name
        /// </summary>
        public virtual void SetupMemoryController()
        {
            // If the checksum, CAS and bank bytes read back all zero, the SPD is treated as
            // absent. In that case the size is set to 256 MB, no latch is written, and
            // MaxSamplesAllowedByMemory is left unchanged.
            byte[] spdData = new byte[SpdBytes];

            // read spd
            ReadSpdData(SpdBytes, spdData);

            // check for valid system check
            if (spdData[SpdChecksumByte] == 0 &&
                spdData[CASLatencyByte] == 0 &&
                spdData[BankBitsByte] == 0)
            {
                // reference board used to 
                // create the firmware with params specified
                //  has no valid SPDs, so recreate it
                m_SdRamSizeInMegaBytes = 256;
            }
            else
            {
                // is all this spd information for memory controller setup?
                if (spdData[SpdChecksumByte] != ComputeSpdChecksum(spdData, (int)SpdChecksumByte))
                {
                    // Thrown when byte 63 differs from ComputeSpdChecksum(spdData, 63); no latch
                    // has been written yet at this point.
                    throw new Exception("SPD EPROM Checksum error");
                }

                // The fixed-value settings are written first. Each takes spdData only so that an
                // override can derive its value from the SPD.
                Set_tMRD(spdData);
                Set_tXSNR(spdData);
                Set_CASlat(spdData);
                Set_ADDLat(spdData);
                Set_tFAW(spdData);
                Set_DriveSt(spdData);
                Set_QOff(spdData);
                Set_AutoRefEn(spdData);
                Set_BurstLen(spdData);
                Set_BurstType(spdData);
                Set_RedundantDQSEn(spdData);
                Set_RTT(spdData);
                Set_ResetDelay(spdData);
                Set_ReadToWrite(spdData);
                Set_ReadToRead(spdData);
                Set_WriteToWrite(spdData);
                Set_VTTEnable(spdData);
                // The SPD-derived values follow. A setter that meets an unsupported code throws,
                // and any latches already written keep their new values.
                Set_tRAS(spdData[tRASByte]);
                Set_tRCD(spdData[tRCDByte]);
                Set_tRRD(spdData[tRRDByte]);
                Set_tRP(spdData[tRPByte]);
                Set_tRC(spdData[tRCByte], spdData[tRCAuxByte]);
                Set_tRFC(spdData[tRFCByte], spdData[tRFCAuxByte]);
                Set_tRTP(spdData[tRTPByte]);
                Set_tWR(spdData[tWRByte]);
                Set_tWTR(spdData[tWTRByte]);
                Set_ColBits(spdData[ColBitsByte]);
                Set_BankBits(spdData[BankBitsByte]);
                Set_RowBits(spdData[RowBitsByte]);
                Set_RegDimm(spdData[RegDimmByte]);
                Set_RefPeriod(spdData[RefPeriodByte]);
                // The memory size is computed last, so AvailableMemoryInMegaBytes changes only
                // after every latch has been accepted.
                Set_MemorySize(spdData[NumberOfRanksByte], 
                               spdData[RankDensityByte]);

                // The integer division happens first: 2048 MB / 16 = 128, and 128 * 1048576 =
                // 134217728 samples; any size below 16 MB gives 0.
                m_MaxSamplesAllowedByMemory = AvailableMemoryInMegaBytes / 16 * MemoryController.OneMegaByte;
            }
        }
        /// <summary>
        /// see HAnnaDigitalAcq member function with the same name
        /// </summary>
        public virtual void InitMemCtrl()
        {
            // Setup enable is raised before Init is written 1 then 0, which gives the controller a
            // pulse; setup enable stays at 1 afterwards.
            ml_MemCtrl_SetupEnable.Set(1);
            ml_MemCtrl_Init.Set(1);
            ml_MemCtrl_Init.Set(0);
        }

        #region SPD Reading Helper Methods

        protected virtual void ReadSpdData(UInt32 len, Byte[] bytes)
        {
            // The base version copies len bytes from mel_SpdTable into bytes, starting at offset
            // 0.
            mel_SpdTable.Get((int)len, bytes, 0);
        }

        /// <summary>
        /// Clamps val into [min, max], checking max first. For example, 20 with range 4..18 gives
        /// 18, and 3 gives 4.
        /// </summary>
        protected UInt32 LimitValue(UInt32 val, UInt32 min, UInt32 max)
        {
            UInt32 limitedVal = val;
            if (limitedVal > max)
            {
                limitedVal = max;
            }
            else if (limitedVal < min)
            {
                limitedVal = min;
            }
            return limitedVal;
        }
        #endregion

        #region set methods

        /// <summary>
        /// This setter and the other fixed setters below ignore spdData and write the firmware
        /// constants; they are virtual so a derived controller can replace the value.
        /// </summary>
        protected virtual void Set_tMRD(byte[] spdData)
        {
            ml_MemCtrl_tMRD.Set(tMRDSpec);
        }

        // tXSNR
        protected virtual void Set_tXSNR(byte[] spdData)
        {
            ml_MemCtrl_tXSNR.Set(tXSNRSpec);
        }

        // CAS LATENCY
        protected virtual void Set_CASlat(byte[] spdData)
        {
            ml_MemCtrl_CASlat.Set(CASLatSpec);
        }

        // Additional Latency
        protected virtual void Set_ADDLat(byte[] spdData)
        {
            ml_MemCtrl_AddLat.Set(AddLatSpec);
        }

        protected virtual void Set_tFAW(byte[] spdData)
        {
            ml_MemCtrl_tFAW.Set(tFAWSpec);
        }

        // Drive Strength
        protected virtual void Set_DriveSt(byte[] spdData)
        {
            ml_MemCtrl_DriveSt.Set(DriveStrengthCode);
        }

        // QOFF - output buffer enable
        protected virtual void Set_QOff(byte[] spdData)
        {
            ml_MemCtrl_QOff.Set(QOFFEnable);
        }

        // Auto-Refresh Enable
        protected virtual void Set_AutoRefEn(byte[] spdData)
        {
            ml_MemCtrl_AutoRefEn.Set(AutoRefreshEnable);
        }

        // Burst Length
        protected virtual void Set_BurstLen(byte[] spdData)
        {
            ml_MemCtrl_BurstLen.Set(BurstLenCode);
        }

        // Burst Type
        protected virtual void Set_BurstType(byte[] spdData)
        {
            ml_MemCtrl_BurstType.Set(BurstTypeCode);
        }

        // RDQS Enable
        protected virtual void Set_RedundantDQSEn(byte[] spdData)
        {
            ml_MemCtrl_RedundantDQSEn.Set(RedundantDQSEnable);
        }

        // RTT
        protected virtual void Set_RTT(byte[] spdData)
        {
            ml_MemCtrl_RTT.Set(RTTSpec);
        }

        // Reset Delay
        protected virtual void Set_ResetDelay(byte[] spdData)
        {
            ml_MemCtrl_ResetDelay.Set(ResetDelaySpec);
        }

        // Read To Write Dealy
        protected virtual void Set_ReadToWrite(byte[] spdData)
        {
            ml_MemCtrl_ReadToWrite.Set(ReadToWriteSpec);
        }

        // Write To Write Delay - unused
        protected virtual void Set_WriteToWrite(byte[] spdData)
        {
            ml_MemCtrl_WriteToWrite.Set(WriteToWriteSpec);
        }

        // Read To Read Delay
        protected virtual void Set_ReadToRead(byte[] spdData)
        {
            ml_MemCtrl_ReadToRead.Set(ReadToReadSpec);
        }

        // VTT Enable
        protected virtual void Set_VTTEnable(byte[] spdData)
        {
            // The VTT latch is optional here too, as it is in Bind.
            if (ml_MemCtrl_VTTEnable != null)
            {
                ml_MemCtrl_VTTEnable.Set(VTTEnableSpec);
            }
        }

        // refresh period
        protected virtual void Set_RefPeriod(Byte val)
        {
            // Bit 7 is masked off, so 0x82 and 0x02 both select 977. Any code above 5 throws
            // before the latch is written.
            UInt32 firmwareVal = 0;

            // these values are all out of the SPD
            switch (val & ClearLastBitMask)
            {
                case 0: 
                    firmwareVal = 1954; 
                    break;
                case 1: 
                    firmwareVal = 489; 
                    break;
                case 2: 
                    firmwareVal = 977; 
                    break;
                case 3: 
                    firmwareVal = 3907;
                    break;
                case 4: 
                    firmwareVal = 7813;
                    break;
                case 5: 
                    firmwareVal = 15625; 
                    break;
                default:
                    throw new Exception("SPD Specifies unsupported Reference Period");
            }

            ml_MemCtrl_RefPeriod.Set(firmwareVal);
        }

        private void Set_tRAS(Byte val)
        {
            // Whole nanoseconds to clocks: 45 ns gives ceil(5.625) = 6, which is inside 4..18.
            UInt32 firmwareVal = ChangeNanoSecsToClocks(val);
            firmwareVal = LimitValue(firmwareVal, tRASMin, tRASMax);
            ml_MemCtrl_tRAS.Set(firmwareVal);
        }

        private void Set_tRCD(Byte val)
        {
            // The value is in quarter-nanosecond format: 0x4B is 18.75 ns, which is 2.34 clocks,
            // rounded up to 3 and then clamped to 2..6.
            UInt32 firmwareVal = DecodeQuarters(val);
            firmwareVal = LimitValue(firmwareVal, tRCDMin, tRCDMax);
            ml_MemCtrl_tRCD.Set(firmwareVal);
        }

        private void Set_tRRD(Byte val)
        {
            // Same quarter format as tRCD, with the result clamped to 2..4 clocks.
            UInt32 firmwareVal = DecodeQuarters(val);
            firmwareVal = LimitValue(firmwareVal, tRRDMin, tRRDMax);
            ml_MemCtrl_tRRD.Set(firmwareVal);
        }

        private void Set_tRP(Byte val)
        {
            // Same quarter format, with the result clamped to 1..6 clocks.
            UInt32 firmwareVal = DecodeQuarters(val);
            firmwareVal = LimitValue(firmwareVal, tRPMin, tRPMax);
            ml_MemCtrl_tRP.Set(firmwareVal);
        }

        private void Set_tRC(Byte val, Byte valAux)
        {
            // The high nibble of the aux byte adds a fractional nanosecond. For example, val 55
            // with aux 0x30 gives 55.5 ns, which is 6.94 clocks, rounded up to 7 and inside 5..24.
            UInt32 firmwareVal = (UInt32)System.Math.Ceiling((val +
                ExtensionValuesInNanoSecs((Byte)(valAux >> 4))) *
                ClockFreqInGHz);
            firmwareVal = LimitValue(firmwareVal, tRCMin, tRCMax);
            ml_MemCtrl_tRC.Set(firmwareVal);
        }

        private void Set_tRFC(Byte val, Byte valAux)
        {
            // The low nibble of aux adds a fraction, and aux bit 0 adds 256 ns. Because bit 0 is
            // also part of that nibble, aux 0x01 adds both: 105 + 0.25 + 256 = 361.25 ns, which is
            // 45.2 clocks and writes 46.
            UInt32 firmwareVal =
                (UInt32)System.Math.Ceiling(
                        (val +
                        ExtensionValuesInNanoSecs((Byte)(valAux & LoNibbleMask)) +
                        256 * (valAux & FirstBitMask))
                        * ClockFreqInGHz);

            firmwareVal = LimitValue(firmwareVal, tRFCMin, tRFCMax);
            ml_MemCtrl_tRFC.Set(firmwareVal);
        }

        private void Set_tRTP(Byte val)
        {
            // Same quarter format, with the result clamped to 2..3 clocks.
            UInt32 firmwareVal = DecodeQuarters(val);
            firmwareVal = LimitValue(firmwareVal, tRTPMin, tRTPMax);
            ml_MemCtrl_tRTP.Set(firmwareVal);
        }

        private void Set_CASLatency(Byte val)
        {
            // zero out unsupported values
            Int32 firmwareVal = 0;

            // The lowest set bit among 4, 8, 16 and 32 wins and writes 2 to 5. For example, 0x38
            // gives 3, and a byte with none of these bits writes 0.
            if ((val & 4) != 0)
            {
                firmwareVal = 2;
            }
            else if ((val & 8) != 0)
            {
                firmwareVal = 3;
            }
            else if ((val & 16) != 0)
            {
                firmwareVal = 4;
            }
            else if ((val & 32) != 0)
            {
                firmwareVal = 5;
            }
            else
            {
                firmwareVal = 0;
            }

            ml_MemCtrl_CASlat.Set(firmwareVal);
        }

        private void Set_tWR(Byte val)
        {
            // Same quarter format, with the result clamped to 2..6 clocks.
            UInt32 firmwareVal = DecodeQuarters(val);
            firmwareVal = LimitValue(firmwareVal, tWRMin, tWRMax);
            ml_MemCtrl_tWR.Set(firmwareVal);
        }

        private void Set_tWTR(Byte val)
        {
            // Same quarter format, with the result clamped to 2..3 clocks.
            UInt32 firmwareVal = DecodeQuarters(val);
            firmwareVal = LimitValue(firmwareVal, tWTRMin, tWTRMax);
            ml_MemCtrl_tWTR.Set(firmwareVal);
        }

        private void Set_ColBits(Byte val)
        {
            // top 4 bits must be zero or == bottom 4 bits per spec
            if (((val & 0xF0) != 0) &&
                ((val & 0xF) != (val >> 4)))
            {
                throw new Exception(
                    "SPD Specifies multiple DIMM " +
                    "column widths");
            }

            UInt32 firmwareVal = 0;
            switch (val & 0xF)
            {
                case 8: 
                    firmwareVal = 3; 
                    break;
                case 9: 
                    firmwareVal = 4; 
                    break;
                case 10: 
                    firmwareVal = 5; 
                    break;
                case 11: 
                    firmwareVal = 6; 
                    break;
                case 12: 
                    firmwareVal = 7; 
                    break;
                default:
                    throw new Exception(
                        "SPD Specifies unsupported DIMM " +
                        "column width");
            }

            ml_MemCtrl_ColBits.Set(firmwareVal);
        }

        private void Set_BankBits(Byte val)
        {
            UInt32 firmwareVal = 0;
            // The whole byte must be exactly 4 or 8, which writes 0 or 1; no nibble masking is
            // done here.
            switch (val)
            {
                case 4: 
                    firmwareVal = 0; 
                    break;
                case 8: 
                    firmwareVal = 1;
                    break;
                default:
                    throw new Exception(
                        "SPD Specifies "+
                        "unsupported number of bank bits");
            }

            ml_MemCtrl_BankBits.Set(firmwareVal);
        }

        private void Set_RowBits(Byte val)
        {
            // top 4 bits must be zero or == bottom 4 bits per spec
            if (((val & 0xF0) != 0) &&
                ((val & 0xF) != (val >> 4)))
            {
                throw new Exception("SPD Specifies multiple DIMM " +
                    "row addresses");
            }

            UInt32 firmwareVal = 0;

            switch (val & 0xF)
            {
                case 13: 
                    firmwareVal = 2; 
                    break;
                case 14: 
                    firmwareVal = 3;
                    break;
                case 15: 
                    firmwareVal = 4; 
                    break;
                default:
                    throw new Exception("SPD Specifies unsupported DIMM "+
                        "row addresses");
            }

            ml_MemCtrl_RowBits.Set(firmwareVal);            
        }

        private void Set_RegDimm(Byte val)
        {
            // Any nonzero byte writes 1.
            if (val != 0)
            {
                ml_MemCtrl_RegDIMM.Set(1);
            }
            else
            {
                ml_MemCtrl_RegDIMM.Set(0);
            }
        }

        private void Set_MemorySize(Byte numberOfRanks, Byte rankDensity)
        {
            UInt64 sizeInMegBytes = 0;

            // only supports 1bit per column, 16 columns per rank 
            // modules for now
            switch(rankDensity)
            {
                // 1 bit per column
                case 1: 
                    sizeInMegBytes = 1024; 
                    break;
                case 2: 
                    sizeInMegBytes = 2048; 
                    break;
                case 4: 
                    sizeInMegBytes = 4096; 
                    break;
                case 8: 
                    sizeInMegBytes = 8192; 
                    break;
                case 16: 
                    sizeInMegBytes = 16384; 
                    break;


                // 2 bit per column
                case 32: 
                    sizeInMegBytes = 128; 
                    break;
                case 64: 
                    sizeInMegBytes = 256; 
                    break;
                case 128: 
                    sizeInMegBytes = 512; 
                    break;

                default:
                    throw new Exception("SPD specifies unsupported DIMM sizes");
            }

            // The rank count is the low three bits plus one. For example, rank byte 0x61 gives 2
            // ranks, and with density 64 the size is 2 * 256 = 512 MB.
            m_SdRamSizeInMegaBytes = ((numberOfRanks & FirstThreeBitsMask) + 1) * sizeInMegBytes;
        }
        #endregion

        #region Value Creation Methods

        private UInt32 ChangeNanoSecsToClocks(Byte val)
        {
            // round up
            return (UInt32)System.Math.Ceiling(val * ClockFreqInGHz);
        }

        private UInt32 DecodeQuarters(Byte val)
        {
            // For example, 0x3D splits into 15 whole nanoseconds and 1 quarter, giving 15.25 ns;
            // that is 1.906 clocks, rounded up to 2.
            double quarterVal = (val >> (int)QuarterShift) + 
                ((val & QuarterMask) * 0.25);

            // round up
            return (UInt32)System.Math.Ceiling(quarterVal * ClockFreqInGHz);
        }

        private double ExtensionValuesInNanoSecs(Byte val)
        {
            double nanoSecs = 0.0;

            // Maps a 4-bit code to a fractional nanosecond. Codes 2 and 4 give 0.33 and 0.66, and
            // codes 6 and above match no case, so they return 0.0.
            switch (val)
            {
                case 0: 
                    nanoSecs = 0.0; 
                    break;
                case 1: 
                    nanoSecs = 0.25; 
                    break;
                case 2: 
                    nanoSecs = 0.33; 
                    break;
                case 3: 
                    nanoSecs = 0.50; 
                    break;
                case 4: 
                    nanoSecs = 0.66; 
                    break;
                case 5: 
                    nanoSecs = 0.75;
                    break;
            }

            return nanoSecs;
        }
        #endregion
    }
}
