/*
 * Reads a 64-byte SPD table from an EEPROM latch, checks it, and programs the SDRAM controller
 * from it. SetupMemoryController drives the flow: fixed timings are written first, then each SPD
 * byte is decoded into a clock count or code, clamped to a range and written to its latch, and
 * finally the init bit is pulsed. It also records the SDRAM size, which MaxCaptureSamples turns
 * into a sample limit. Bind must run before SetupMemoryController, because every step reads or
 * writes a bound latch.
 */
using PelraRel.Physics.Timing;
using System;

namespace HADS.SigAcq
{
    public class ToronadoMemoryController : LogicalMeasHW
    {
        /// <summary>
        /// Read as one 64-byte block; every *_BYTE constant below is an index into that block.
        /// </summary>
        public EepromLatch mel_SpdTable;
        public Latch ml_MemCtrl_tRAS;
        public Latch ml_MemCtrl_tRCD;
        public Latch ml_MemCtrl_tRRD;
        public Latch ml_MemCtrl_tRP;
        public Latch ml_MemCtrl_tRC;
        public Latch ml_MemCtrl_tRFC;
        public Latch ml_MemCtrl_tMRD;
        public Latch ml_MemCtrl_CASlat;
        public Latch ml_MemCtrl_CASlat2;
        public Latch ml_MemCtrl_BurstLen;
        public Latch ml_MemCtrl_DriveSt;
        public Latch ml_MemCtrl_tWR;
        public Latch ml_MemCtrl_tWTR;
        public Latch ml_MemCtrl_ColBits;
        public Latch ml_MemCtrl_RowBits;
        public Latch ml_MemCtrl_RegDIMM;
        public Latch ml_MemCtrl_ResetDelay;
        public Latch ml_MemCtrl_RefPeriod;
        public Latch ml_MemCtrl_Init;

        /// <summary>
        /// These values have no SPD source and are written the same way for every table that passes
        /// the blank check.
        /// </summary>
        private const int TMRD_SPEC         = 2;    // 2 CLKs mode reg to activate, no SPD value
        private const int BURST_LEN_CODE    = 2;    // random burst length of 4, no SPD value
        private const int DRIVE_ST_CODE     = 0;    // normal output transitions, no SPD value
        private const int TWR_SPEC          = 2;    // 2 CLKs write recover, no SPD value (but may be off by one)
        private const int TWTR_SPEC         = 1;    // 1 CLK write to read delay, no SPD value (but may be off by one)
        private const int RESET_DELAY_SPEC  = 18000; // assume CPU clock is same as memory clock (180MHz). Specs a 100usec wait
                                                     // after init.
        private const int TREFC_PERIOD_SPEC = 6327; // specifies 7.8usec refresh, actually 7.813 usec.

        /// <summary>
        /// The stored checksum at index 63 is compared with ComputeSpdChecksum given a length of
        /// 63.
        /// </summary>
        private const int SPD_BYTES         = 64;   // number of SPD bytes to collect
        private const int SPD_CHECKSUM_BYTE = 63;   // location of checksum
        private const int SPD_CHECK_LENGTH  = 63;   // number of bytes input to checksum calculation

        /// <summary>
        /// Each timing has an SPD index plus MAX and MIN bounds that clamp the decoded clock count
        /// before it is written.
        /// </summary>
        private const int TRAS_BYTE         = 30;
        private const int TRAS_MAX          = 10;
        private const int TRAS_MIN          = 1;

        private const int TRCD_BYTE         = 29;
        private const int TRCD_MAX          = 5;
        private const int TRCD_MIN          = 2;

        private const int TRRD_BYTE         = 28;
        private const int TRRD_MAX          = 3;
        private const int TRRD_MIN          = 2;

        private const int TRP_BYTE          = 27;
        private const int TRP_MAX           = 4;
        private const int TRP_MIN           = 1;

        private const int TRC_BYTE          = 41;
        private const int TRC_MAX           = 12;
        private const int TRC_MIN           = 3;

        private const int TRFC_BYTE         = 42;
        private const int TRFC_MAX          = 24;
        private const int TRFC_MIN          = 2;

        private const int NCAS_LATENCY_BYTE = 18;

        private const int COL_BITS_BYTE     =  4;

        private const int ROW_BITS_BYTE     =  3; // 0x0b=11=0, 0x0c=12=1, 0x0d=13=2, 0x0e=14=3, else error
                                                  // applied to both nibbles of COL_BITS_BYTE
        private const int LO_NIBBLE_MASK    = 0x0f;
        private const int HI_NIBBLE_SHIFT   =    4;

        private const int ATTRIBUTES_BYTE   = 21;
        private const int ATTRIBUTES_DEFAULT_VALUE = 0x20;
        /// <summary>
        /// Any nonzero value in the low two bits selects RegDIMM = 1.
        /// </summary>
        private const int REGISTERED_BUFFERED_MASK = 3;   // (1=registered, 2=buffered, 3=regbufferd, 0=unbuffered)

        private const int BANK_COUNT_BYTE   =  5;   // used as a multiplier

        private const int BANK_DENSITY_BYTE = 31;

        /// <summary>
        /// DecodeWhole computes ceil(val * 9 / 100) with these two values.
        /// </summary>
        private const int TEN_MHZ_CLOCK_FREQ = 9;
        private const int TEN_MHZ_TO_GHZ_DIVISOR = 100;

        // Adds four possible quarter fractions
        private const int QUARTER_SHIFT = 2;
        private const int QUARTER_MASK = 0x3;
        /// <summary>
        /// 0x19 is 25, so each quarter step in the low two bits adds 25 hundredths.
        /// </summary>
        private const int QUARTER_TIMES_TEN = 0x19;

        /// <summary>
        /// Counted in megabytes, as MaxCaptureSamples multiplies it by 1024 * 1024. It stays 0
        /// until SetupMemoryController sets the default or Set_MemorySize completes.
        /// </summary>
        private UInt32 m_SdRamSize;

        public ToronadoMemoryController() : base()
        {
            m_SdRamSize = 0;
        }

        public virtual UInt32 MinCaptureSamples
        {
            get { return 1; } // _IQ mode - stop capture clears IQ pipeline for restart
        }
        public virtual UInt32 MaxCaptureSamples
        {
            // Example: SDRAMSize 256 gives 268435456 / 8 = 33554432 samples.
            get { return (m_SdRamSize * 1024 * 1024) / 8; }
        }
        public UInt32 SDRAMSize { get { return m_SdRamSize; } }

        /// <summary>
        /// Binds every latch so that the Get and Set calls in SetupMemoryController reach hardware.
        /// </summary>
        public override void Bind(HardwareManager hardwareManager)
        {
            mel_SpdTable.Bind(hardwareManager);
            ml_MemCtrl_tRAS.Bind(hardwareManager);
            ml_MemCtrl_tRCD.Bind(hardwareManager);
            ml_MemCtrl_tRRD.Bind(hardwareManager);
            ml_MemCtrl_tRP.Bind(hardwareManager);
            ml_MemCtrl_tRC.Bind(hardwareManager);
            ml_MemCtrl_tRFC.Bind(hardwareManager);
            ml_MemCtrl_tMRD.Bind(hardwareManager);
            ml_MemCtrl_CASlat.Bind(hardwareManager);
            ml_MemCtrl_CASlat2.Bind(hardwareManager);
            ml_MemCtrl_BurstLen.Bind(hardwareManager);
            ml_MemCtrl_DriveSt.Bind(hardwareManager);
            ml_MemCtrl_tWR.Bind(hardwareManager);
            ml_MemCtrl_tWTR.Bind(hardwareManager);
            ml_MemCtrl_ColBits.Bind(hardwareManager);
            ml_MemCtrl_RowBits.Bind(hardwareManager);
            ml_MemCtrl_RegDIMM.Bind(hardwareManager);
            ml_MemCtrl_ResetDelay.Bind(hardwareManager);
            ml_MemCtrl_RefPeriod.Bind(hardwareManager);
            ml_MemCtrl_Init.Bind(hardwareManager);
        }

        /// <summary>
        /// Perform power-up initialization as recommended by Hynix HYMD132G726S8M-H
        /// </summary>
        public void SetupMemoryController(double resetWaitInSecs)
        {
            // A new byte array starts zeroed, so a table that is never read passes the blank check
            // below.
            byte[] SpdTable = new byte[SPD_BYTES];
            // A controller described without its SPD table reads it as all zero.
            if (mel_SpdTable != null)
            {
                mel_SpdTable.Get(SPD_BYTES, SpdTable);
            }

            // A table whose checksum, CAS and bank bytes are all zero counts as blank: the size
            // defaults to 256 and no latch is written and no init pulse is sent.
            if (SpdTable[SPD_CHECKSUM_BYTE] == 0 &&
                SpdTable[NCAS_LATENCY_BYTE] == 0 &&
                SpdTable[BANK_COUNT_BYTE] == 0)
            {
                m_SdRamSize = 256; // 256MB SDRAM in this case
            }
            else
            {
                // Written before the checksum test, so a checksum exception leaves these
                // programmed and every SPD-derived latch untouched.
                SetFixedMemoryValues();

                if (SpdTable[SPD_CHECKSUM_BYTE] != ComputeSpdChecksum(SpdTable, SPD_CHECK_LENGTH))
                {
                    throw new Exception("ToronadoMemoryController.SetupMemoryController() - SPD EEPROM checksum error");
                }

                // Any setter can throw; latches later in this sequence then keep their old values,
                // and m_SdRamSize changes only if Set_MemorySize completes.
                Set_tRAS(SpdTable[TRAS_BYTE]);
                Set_tRCD(SpdTable[TRCD_BYTE]);
                Set_tRRD(SpdTable[TRRD_BYTE]);
                Set_tRP(SpdTable[TRP_BYTE]);
                Set_tRC(SpdTable[TRC_BYTE]);
                Set_tRFC(SpdTable[TRFC_BYTE]);
                Set_nCASlatency(SpdTable[NCAS_LATENCY_BYTE]);
                Set_ColBits(SpdTable[COL_BITS_BYTE]);
                Set_RowBits(SpdTable[ROW_BITS_BYTE]);
                Set_RegisteredBuffered(SpdTable[ATTRIBUTES_BYTE]);
                Set_MemorySize(SpdTable[BANK_COUNT_BYTE], SpdTable[BANK_DENSITY_BYTE]);

                // The init pulse comes last so the controller trains with every latch already
                // programmed.
                InitMemCtrl( resetWaitInSecs );
            }
        }

        private void InitMemCtrl( double resetWaitInSecs )
        {
            // The sequence 0, 1, wait, 0 gives one rising edge held for resetWaitInSecs before it
            // clears.
            ml_MemCtrl_Init.Set(0, false); // pulse init bit to reset and train memory controller
            ml_MemCtrl_Init.Set(1, false);
            PelraRel.Physics.Timing.SystemTimer.Tarry(resetWaitInSecs);
            ml_MemCtrl_Init.Set(0, false);
        }

        private void SetFixedMemoryValues()
        {
            ml_MemCtrl_tMRD.Set(TMRD_SPEC, false);
            ml_MemCtrl_BurstLen.Set(BURST_LEN_CODE, false);
            ml_MemCtrl_DriveSt.Set(DRIVE_ST_CODE, false);
            ml_MemCtrl_tWR.Set(TWR_SPEC, false);
            ml_MemCtrl_tWTR.Set(TWTR_SPEC, false);
            ml_MemCtrl_ResetDelay.Set(RESET_DELAY_SPEC, false);
            ml_MemCtrl_RefPeriod.Set(TREFC_PERIOD_SPEC, false);
        }


        // Converts a whole SPD timing value to clocks, rounded up
        private UInt32 DecodeWhole(byte val)
        {
            // Adds 99 before the integer divide to round up, e.g. val 45: 45 * 9 = 405, + 99 =
            // 504, / 100 = 5.
            return (UInt32)((val * TEN_MHZ_CLOCK_FREQ) + (TEN_MHZ_TO_GHZ_DIVISOR - 1)) / TEN_MHZ_TO_GHZ_DIVISOR;
        }

        // Converts an SPD timing value with quarter fractions to clocks, rounded up
        private UInt32 DecodeQuarters(byte val)
        {
            // Upper six bits are whole units ×100 and low two bits add 25 each; the ×9 result is
            // rounded up over 10000. Example val 0x3D: 15 * 100 + 1 * 25 = 1525, * 9 = 13725, +
            // 9999 = 23724, / 10000 = 2.
            UInt32 gigahertz_fraction = (UInt32)(((((val >> QUARTER_SHIFT) * TEN_MHZ_TO_GHZ_DIVISOR) + ((val & QUARTER_MASK) * QUARTER_TIMES_TEN)) * TEN_MHZ_CLOCK_FREQ) + ((100 * TEN_MHZ_TO_GHZ_DIVISOR) - 1));
            return gigahertz_fraction / (10000);
        }

        private void Set_tRAS(byte val)
        {
            // Example: val 200 decodes to 18 and is clamped to 10; val 0 decodes to 0 and is
            // raised to 1.
            UInt32 tRAS = DecodeWhole(val);
            if (tRAS > TRAS_MAX)
            {
                tRAS = TRAS_MAX;
            }
            else if (tRAS < TRAS_MIN)
            {
                tRAS = TRAS_MIN;
            }
            ml_MemCtrl_tRAS.Set(tRAS, false);
        }

        private void Set_tRCD(byte val)
        {
            UInt32 tRCD = DecodeQuarters(val);
            if (tRCD > TRCD_MAX)
            {
                tRCD = TRCD_MAX;
            }
            else if (tRCD < TRCD_MIN)
            {
                tRCD = TRCD_MIN;
            }
            ml_MemCtrl_tRCD.Set(tRCD, false);
        }

        private void Set_tRRD(byte val)
        {
            UInt32 tRRD = DecodeQuarters(val);
            if (tRRD > TRRD_MAX)
            {
                tRRD = TRRD_MAX;
            }
            else if (tRRD < TRRD_MIN)
            {
                tRRD = TRRD_MIN;
            }
            ml_MemCtrl_tRRD.Set(tRRD, false);
        }

        private void Set_tRP(byte val)
        {
            UInt32 tRP = DecodeQuarters(val);
            if (tRP > TRP_MAX)
            {
                tRP = TRP_MAX;
            }
            else if (tRP < TRP_MIN)
            {
                tRP = TRP_MIN;
            }
            ml_MemCtrl_tRP.Set(tRP, false);
        }

        private void Set_tRC(byte val)
        {
            UInt32 tRC = DecodeWhole(val);
            if (tRC > TRC_MAX)
            {
                tRC = TRC_MAX;
            }
            else if (tRC < TRC_MIN)
            {
                tRC = TRC_MIN;
            }
            ml_MemCtrl_tRC.Set(tRC, false);
        }

        private void Set_tRFC(byte val)
        {
            UInt32 tRFC = DecodeWhole(val);
            if (tRFC > TRFC_MAX)
            {
                tRFC = TRFC_MAX;
            }
            else if (tRFC < TRFC_MIN)
            {
                tRFC = TRFC_MIN;
            }
            ml_MemCtrl_tRFC.Set(tRFC, false);
        }

        private void Set_nCASlatency(byte val)
        {
            // Starts at 5; the loop adds 5 before testing each bit, so the lowest set bit i yields
            // 10 + 5i.
            int gigahertz_latency = 5;

            // 0 and 0x80 are the only byte values with none of bits 0 to 6 set, so every value
            // that gets past this check breaks out of the loop.
            if (val == 0 || val == 0x80)
            {
                throw new Exception("ToronadoMemoryController.Set_nCASlatency() - SPD specifies undefined !CAS latency");
            }

            // Example: val 0x04 (bit 2) gives 20, so CASlat = 2 and CASlat2 = 0; val 0x08 gives
            // 25, so CASlat = 2 and CASlat2 = 1.
            for (int i = 0; i < 7; ++i)
            {
                gigahertz_latency += 5;
                if ((val & (1 << i)) != 0)
                {
                    break;
                }
            }

            // Tenths are dropped here; a remaining half is carried by CASlat2.
            ml_MemCtrl_CASlat.Set((UInt32)(gigahertz_latency / 10), false);
            if (gigahertz_latency % 10 != 0)
            {
                ml_MemCtrl_CASlat2.Set(1, false);
            }
            else
            {
                ml_MemCtrl_CASlat2.Set(0, false);
            }
        }

        private void Set_ColBits(byte val)
        {
            UInt32 colBits;

            // A zero high nibble is accepted as is; otherwise both nibbles must match, so 0x99
            // passes as 9 and 0x9A throws.
            if ((val & ~LO_NIBBLE_MASK) != 0 && (val & LO_NIBBLE_MASK) != (val >> HI_NIBBLE_SHIFT))
            {
                throw new Exception("ToronadoMemoryController.Set_ColBits() - SPD Specifies multiple DIMM column widths");
            }

            switch (val & LO_NIBBLE_MASK)
            {
                case 0x08: colBits = 3; break;
                case 0x09: colBits = 4; break;
                case 0x0a: colBits = 5; break;
                case 0x0b: colBits = 6; break;
                case 0x0c: colBits = 7; break;
                default: throw new Exception("ToronadoMemoryController.Set_ColBits() - SPD specifies unsupported DIMM column width");
            }
            ml_MemCtrl_ColBits.Set(colBits, false);
        }

        private void Set_RowBits(byte val)
        {
            UInt32 rowBits;

            if ((val & ~LO_NIBBLE_MASK) != 0 && (val & LO_NIBBLE_MASK) != (val >> HI_NIBBLE_SHIFT))
            {
                throw new Exception("ToronadoMemoryController.Set_RowBits() - SPD specifies multiple DIMM row addresses");
            }

            // Uses the same nibble rule as Set_ColBits; low nibble 11 to 14 maps to code 0 to 3.
            switch (val & LO_NIBBLE_MASK)
            {
                case 0x0b: rowBits = 0; break;
                case 0x0c: rowBits = 1; break;
                case 0x0d: rowBits = 2; break;
                case 0x0e: rowBits = 3; break;
                default: throw new Exception("ToronadoMemoryController.Set_RowBits() - SPD specifies unsupported DIMM row addresses");
            }
            ml_MemCtrl_RowBits.Set(rowBits, false);
        }


        private void Set_RegisteredBuffered(byte val)
        {
            // Example: 0x21 sets 1 and 0x20 sets 0, because only bits 0 and 1 are tested.
            if ((val & REGISTERED_BUFFERED_MASK) != 0)
            {
                ml_MemCtrl_RegDIMM.Set(1, false);
            }
            else
            {
                ml_MemCtrl_RegDIMM.Set(0, false);
            }
        }

        private void Set_MemorySize(byte bankByte, byte sizeByte)
        {
            // A zero bank count would make the size zero, so it is rejected before the density is
            // decoded.
            if (bankByte == 0)
            {
                throw new Exception("ToronadoMemoryController.Set_MemorySize() - SPD specifies undefined bank count");
            }

            uint packageSize;
            switch (sizeByte)
            {
                // 0x01 maps to 1024, while 0x02 to 0x80 double from 8 up to 512.
                case 0x01: packageSize =  1024; break;
                case 0x02: packageSize =    8; break;
                case 0x04: packageSize =   16; break;
                case 0x08: packageSize =   32; break;
                case 0x10: packageSize =   64; break;
                case 0x20: packageSize =  128; break;
                case 0x40: packageSize =  256; break;
                case 0x80: packageSize =  512; break;
                default: throw new Exception("ToronadoMemoryController.Set_MemorySize() - SPD specifies asymmetric DIMM sizes");
            }

            // Example: bankByte 2 with sizeByte 0x40 gives 256 * 2 = 512.
            m_SdRamSize = packageSize * bankByte;
        }
    }
}
