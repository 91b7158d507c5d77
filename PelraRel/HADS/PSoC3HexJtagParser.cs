/*
 * Programs and verifies a PSoC3 device on a JTAG chain from a hex-record file. PsocJtagProgram
 * first parses the file into m_AdrsData, keyed by file address, and then sizes every scan buffer
 * from the chain position. It loads a test-mode sequence into the latch, which replays it, and
 * then runs ID check, erase, NVL, flash, protection and checksum steps in a fixed order. Device
 * accesses are scans built by encodeDPAPaccess: writeAPACCAdrsData shifts them out and
 * readAPACCbyte reads results back a byte at a time. Most operations are SPC commands written byte
 * by byte to SPC_CPU_DATA and finished by polling SPC_SR. Earlier steps fill state that later
 * steps read, such as chain counts, m_FlashRows, m_BytesPerRow, die temperature and shared scan
 * buffers, so the call order in PsocJtagProgram must be kept.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;
using PelraRel.Physics.Timing;
namespace HADS
{
    #region Class PSoC3HexJtagParser
    /// <summary>
    /// Summary description for Psoc3JtagParser.
    /// </summary>
    public class PSoC3HexJtagParser : JtagToIlb, IDisposable
    {
        #region Member Variables

        #region PSoC3 JTAG related constants

        /// <summary>
        /// Width of the IDCODE register and of the data field of every DP/AP scan; each DR length
        /// below adds one bypass bit for every other device in the chain to the target's own bits.
        /// </summary>
        private const int PSoC3_IDCODEbitLen = 32;
        /// <summary>
        /// Each payload handed to the latch through SetttdBuf or SetttdDlyBuf starts with these
        /// eight header bytes: a 4-byte byte count, then a 4-byte bit count, both produced by
        /// BitConverter in host byte order.
        /// </summary>
        private const int IoBufHeaderByteLen = 8;
        private const int InterfaceResetByteLen = 8;
        private const int TAPtoTLRbyteLen = 2;
        /// <summary>
        /// The TLR buffer is held in 2 bytes but shifted as 5 bits; switchSWDtoJTAG and the
        /// pre-loaded payload in bufferTestModeIoData both pass this bit count alongside it.
        /// </summary>
        private const int TAPtoTLRbitLen = 5;
        /// <summary>
        /// encodeTMSbuffer turns this value into 16 TMS bits, one fewer than SWDtoJTAGByteLen,
        /// because byte 0 of the encoded buffer holds the bit count.
        /// </summary>
        private const uint PSoC3_SWDtoJTAG = 0x3CE7;        // 0b00111100 11100111
        private const int SWDtoJTAGByteLen = 17;

        /// <summary>
        /// Each TMS pattern is paired with a byte length one larger than its number of TMS bits.
        /// encodeTMSbuffer writes the count into byte 0 and then one Hi or Lo byte per bit, most
        /// significant first, so 0b01100 with length 6 becomes 5, Lo, Hi, Hi, Lo, Lo.
        /// </summary>
        private const uint TLRtoShiftIR = 0b01100;
        private const int TLRtoShiftIRbyteLen = 6;

        private const uint ExitXRtoShiftDR = 0b01100;
        private const int ExitXRtoShiftDRbyteLen = 5;

        /// <summary>
        /// With length 11 this pattern gives 10 TMS bits; only readAPACCbyte uses it, ahead of
        /// every read query scan.
        /// </summary>
        private const uint ExitXRtoRTItoShiftDR = 0b01000000100;
        private const int ExitXRtoRTItoShiftDRbyteLen = 11;

        private const uint ExitXRtoShiftIR = 0b011100;
        private const int ExitXRtoShiftIRbyteLen = 6;

        /// <summary>
        /// encodeIRbuffer gives each chain device 4 IR bits: the target gets one of the instruction
        /// codes below and every other device gets the BYPASS code.
        /// </summary>
        private const int PSoC3_IRbitLen = 4;
        private const int PSoC3_BYPASScmd = 0xF;    // value = 15  (0b1111)
        private const int PSoC3_IDCODEcmd = 0xE;    // value = 14  (0b1110)
        private const int PSoC3_DPACCcmd = 0xA;     // value = 10  (0b1010)
        private const int PSoC3_APACCcmd = 0xB;     // value = 11  (0b1011)
        /// <summary>
        /// Values for setByteAccessMode: byte access is in force everywhere except the row loop of
        /// programFlash, which switches to 4-byte access for its word writes and switches back at
        /// its end.
        /// </summary>
        private const uint OneByteAccess = 0;
        private const uint FourByteAccess = 4;
        #endregion

        private const uint TC_PM_CTRL_RegAddr = 0x50214;    // Test Mode Power Management Control reg
        private const uint gen_tcr_bit = (1 << 6);          // Bit6 active to open window for JTAG com.

        /// <summary>
        /// setupIoBuffers pre-encodes this address and this value into m_APACC_AdrsBuf and
        /// m_DPAPACC_DataBuf and copies them into the pre-loaded test-mode payload, where they form
        /// the last two DR scans of the replayed entry sequence.
        /// </summary>
        private const uint TMKeyAdrs = 0x50210;
        private const uint ProgramTMKey = 0xEA7E30A9;

        private const uint DoCAdrs = 0x50220;
        private const uint DoCData = 0x000000B3;

        private const uint HaltCpuAdrs = 0x46EA;
        private const uint HaltCpuData = 0x00000001;

        private const uint SSenableAdrs = 0x43A0;
        private const uint SSenableData = 0x000000BF;

        private const uint IMOsetAdrs = 0x4200;
        private const uint IMOsetData = 0x00000002;

        /// <summary>
        /// Every SPC command byte and argument byte is written to this address one scan at a time,
        /// and command results are read back from it; m_APACC_SPCDATAadrsBuf holds it pre-encoded
        /// as an APACC address scan.
        /// </summary>
        private const uint SPC_CPU_DATA = 0x04720;
        /// <summary>
        /// writeSPC_CPU_DATAcmd sends KeyByte1, then (KeyByte2 + opcode) &amp; 0xFF, then the
        /// opcode itself; for EraseAllOpCode that gives 0xB6, 0xDC, 0x09.
        /// </summary>
        private const uint KeyByte1 = 0x000000B6;
        private const uint KeyByte2 = 0x000000D3;

        /// <summary>
        /// Keeps the low byte of a value: used to form the second key byte and to split an address
        /// into the three byte arguments of ReadBytesOpCode.
        /// </summary>
        private const uint OpCodeCmdMask = 0x000000FF;
        private const uint LoadByteOpCode = 0x00;
        private const uint LoadBytesOpCode = 0x01;
        private const uint LoadRowOpCode = 0x02;
        private const uint ReadByteOpCode = 0x03;
        private const uint ReadBytesOpCode = 0x04;
        private const uint EraseAndWriteRowOpCode = 0x05;
        private const uint WriteNVLOpCode = 0x06;
        private const uint WriteRowOpCode = 0x07;
        private const uint EraseSectorOpCode = 0x08;
        private const uint EraseAllOpCode = 0x09;
        private const uint ReadHiddenRowOpCode = 0x0A;
        private const uint ProgProtectRowOpCode = 0x0B;	
        private const uint GetChecksumOpCode = 0x0C;
        private const uint ReadDieTempOpCode = 0x0E;
        private const uint DieTempSamples = 0x03;

        /// <summary>
        /// SPC status address, pre-encoded in m_APACC_SPCSRadrsBuf; pollSPC_SR compares each status
        /// byte read from it with the wanted value, and every wait in this class passes
        /// SPC_SR_Timeout, one second.
        /// </summary>
        private const uint SPC_SR = 0x04722;
        private const double SPC_SR_Timeout = 1.0;  // seconds
        /// <summary>
        /// Status values pollSPC_SR waits for. Commands with a result usually wait for 1 before
        /// reading it and then for 2 before the next command. Commands without a result wait only
        /// for 2.
        /// </summary>
        private const byte SPC_DataReady = 1;
        private const byte SPC_Idle = 2;
        
        // These drive modes are a little fragile. Please take great care in editing them.
        private const uint DriveModeAdrs0 = 0x5112;
        private const uint DriveModeData0 = 0x00000000;
        private const uint DriveModeAdrs1 = 0x5113;
        private const uint DriveModeData1 = 0x00000004;
        private const uint DriveModeAdrs2 = 0x5114; 
        private const uint DriveModeData2 = 0x00000000;
        private const uint GPIO_XRES_PinAdrs = 0x5110;
        private const uint GPIO_XRES_PinData = 0x00000004;

        /// <summary>
        /// Array IDs sent as the first argument of NVL read, load and write commands. Byte 3 of the
        /// user array holds the bit tested with NVLeccEnMask, and that bit sets m_BytesPerRow in
        /// programDeviceConfigNVL.
        /// </summary>
        private const uint UserNVLarrayID = 128;
        private const uint WriteOnceNVLarrayID = 248;
        private const int NVLdataLen = 4;
        private const uint NVLeccEnIndx = 3;
        private const uint NVLeccEnMask = 0x08;

        /// <summary>
        /// programFlash alternates rows between these two SRAM bases, 0x200 apart, so a row can be
        /// loaded into one half while the SPC may still be busy with the other. EccSRAMadrs is the
        /// read base for each row's 32 ECC bytes in verifyFlash.
        /// </summary>
        private const uint EvenRowSRAMadrs  = 0x0000;
        private const uint OddRowSRAMadrs = 0x0200;
        private const uint FlashArrayID = 0;
        private const uint EccSRAMadrs = 0x00800000;

        /// <summary>
        /// The low three bytes of LoadRowFourByteOpCode equal KeyByte1, (KeyByte2 + LoadRowOpCode)
        /// &amp; 0xFF and LoadRowOpCode. NOPsAndKeyByte1 carries KeyByte1 in its top byte. The low
        /// two bytes of ProgramRowOpCode equal (KeyByte2 + WriteRowOpCode) &amp; 0xFF and
        /// WriteRowOpCode. programFlash thus writes the same key-and-opcode bytes as 32-bit words.
        /// </summary>
        private const uint LoadRowFourByteOpCode = 0x0002D5B6;
        private const uint NOPsAndKeyByte1 = 0xB6000000;
        private const uint ProgramRowOpCode = 0x000007DA;
        
        /// <summary>
        /// Channel 0 register addresses. enableDMArequest adds channel &lt;&lt; 4 (16, as CH_Ofst)
        /// to the channel registers and channel &lt;&lt; 3 (8, as MEM_Ofst) to the configuration
        /// and descriptor memories, so channel 1 uses 0x7028, 0x7020, 0x7608, 0x760C, 0x7808,
        /// 0x780C and 0x7024.
        /// </summary>
        private const uint PHUB_CH0_STATUS = 0x7018;        // CH0_STATUS reg
        private const uint PHUB_CH0_BASIC_CFG = 0x7010;     // CH0_BASIC_CFG reg
        private const uint PHUB_CFGMEM0_CFG0 = 0x7600;      // CFGMEM0_BASE_ADDR = CFGMEM0_CFG0 reg
        private const uint PHUB_CFGMEM0_CFG1 = 0x7604;      // CFGMEM0_BASE_ADDR + CFGMEM0_CFG1 (4-byte offset from CFG0 reg)
        private const uint PHUB_TDMEM0_ORIG_TD0 = 0x7800;   // TDMEM0_BASE_ADDR = ORIG_TD[0]
        private const uint PHUB_TDMEM0_ORIG_TD1 = 0x7804;   // TDMEM0_BASE_ADDR + 4
        private const uint PHUB_CH0_ACTION = 0x7014;        // CH0_ACTION reg
        private const uint CH_Ofst = 16;                    // PHUB reg offset per channel
        private const uint MEM_Ofst = 8;                    // CFGMEM & TDMEM offset per channel
        private const uint TDMEM_AdrsOfst = CH_Ofst * 32;   // TDMEM 0x00000000 + (CH_Ofst per channel * 32 max xfr count)
        /// <summary>
        /// enableDMArequest adds m_BytesPerRow to this value for the first descriptor word, giving
        /// 0x01FF010F for 256-byte rows and 0x01FF012F for 288-byte rows.
        /// </summary>
        private const uint BaseTransferCount = 0x01FF000F;

        /// <summary>
        /// The rw value is the lowest target bit of each DP/AP scan. Register selects 1 and 3 are
        /// the only two in use: select 1 takes addresses through the APACC and the access mode
        /// through the DPACC, and select 3 carries data.
        /// </summary>
        private const uint DP_AP_Write = 0;
        private const uint DP_AP_Read = 1;

        private const int DP_AP_RnWShift = 1;
        private const int DP_AP_RegisterSelectShift = 2;
        private const uint DPACC_DBGPRT_CFG = 1;
        private const uint APACC_TRNS_ADDR = 1;
        private const uint APACC_DATA_RW = 3;

        // PSoC3 JTAG DR compare responses
        private const int DP_AP_DataShift = 32;
        /// <summary>
        /// readAckResponseOK takes the three bits that follow the downstream bypass bits in a
        /// captured scan and expects them to equal 2; readAPACCbyte skips the same three bits to
        /// reach the returned data.
        /// </summary>
        private const int AckMask = 7;
        private const int AckBits = 3;
        private const int AckOK = 2;    // DP Select Registers

        // Test mode entry retry limit
        private const uint TestModeLoopMax = 9;

        // Enums to track HEX parsing program status
        private const int NoError = 0;
        /// <summary>
        /// processHexFile status codes: any value other than NoError ends parsing and raises an
        /// exception that reports how many lines were read. Only record types 0, 1 and 4 are
        /// accepted.
        /// </summary>
        private const int NoEof = -1;
        private const int IllFormedLine = -2;
        private const int ChecksumFailed = -3;
        private const int DataRcrd = 0;
        private const int EofRcrd = 1;
        private const int ExtndAdrsRcrd = 4;

        // Data filename locations
        #region File addresses for hex data

        private const uint NullFileAdrs = 0x00000000;

        /// <summary>
        /// File-address space seen by getHexFileData: flash row r starts at r * 256, ECC bytes use
        /// a separate region from EccDataFileAdrs at 32 bytes per row, and the 0x90xx0000 regions
        /// need an extended-address record with the matching upper 16 bits, such as 0x9030 for
        /// ChksumFileAdrs.
        /// </summary>
        private const uint FlashDataFileAdrs = 0x00000000;

        private const uint EccDataFileAdrs = 0x80000000;

        // Address and size of user nonvolatile latch data
        private const uint UserNVLConfigFileAdrs = 0x90000000;

        // Write Once latch (NVL) configuration (4 bytes)
        private const uint WriteOnceNVLConfigFileAdrs = 0x90100000;

        // Addresses in file for checksum comparison data
        private const uint ChksumFileAdrs = 0x90300000;

        // Addresses in file for Flash word protection data
        private const uint FlashProtectFileAdrs = 0x90400000;

        // Addresses in file for IDCODE verification
        private const uint IdCodeFileAdrs = 0x90500002; 
        #endregion

        // PSoC3 Device Programming constants
        private const int FlashBytesPerRow = 256;
        /// <summary>
        /// Each row carries 256 data bytes, plus 32 ECC bytes when ECC bytes are included, so
        /// m_BytesPerRow is 256 or 288. At 256 bytes per row the three row counts give 64, 32 and
        /// 16 kilobytes.
        /// </summary>
        private const int EccBytesPerRow = 32;
        private const int FlashRows64k = 256;
        private const int FlashRows32k = 128;
        private const int FlashRows16k = 64;

        // JTAGAccess Command protocol constants
        // delay setting and polling constants
        private const double BootWaitTime = 68.0e-6;  // seconds
        /// <summary>
        /// testModeEntry opens each attempt window at 0.4 ms and widens it by 0.01 ms per outer
        /// pass, reaching 0.48 ms on the ninth pass.
        /// </summary>
        private const double TestEntryTimeLimit = 0.4e-3;   // seconds, 
        private const double TestEntryTimeIncrement = 0.01e-3;   // seconds, 

        // PSoC3 NVL variables
        private bool m_BigEndian;

        // PSoC3 chain variables
        private int m_DownstreamDevices;
        /// <summary>
        /// Bypass device counts on each side of the target, set by PsocJtagProgram before any
        /// buffer is sized. The downstream count is also the bit offset at which the target's own
        /// bits start in the last byte of every scan buffer.
        /// </summary>
        private int m_UpstreamDevices;
        /// <summary>
        /// Row count for programming, verifying and the checksum command, chosen from the IDCODE in
        /// compareFileToDeviceIdCode; it also fixes the number of flash protection bytes,
        /// m_FlashRows / 4.
        /// </summary>
        private int m_FlashRows;
        /// <summary>
        /// 256 or 288, chosen in programDeviceConfigNVL from the file's user NVL bytes. It sets the
        /// words written per row, the DMA transfer length and the zero fill in programFlashProtect.
        /// </summary>
        private int m_BytesPerRow;
        /// <summary>
        /// Inclusive window of file-address keys covered by m_DataRcrd; while a key lies inside it,
        /// getHexFileData indexes m_DataRcrd at key - m_MinCacheAdrs without another lookup.
        /// </summary>
        private uint m_MinCacheAdrs;
        private uint m_MaxCacheAdrs;

        // PSoC3 Erase Temperature variables
        private uint m_DieTempSign;
        /// <summary>
        /// Two bytes from readDieTemp; the most recent reading goes into each row's parameter word
        /// in programFlash and into the protection row command.
        /// </summary>
        private uint m_DieTempMagnitude;

        // ScanChain bit and byte lengths
        private int m_IRbits;
        /// <summary>
        /// IR length is 4 bits per chain device. DR length is one bypass bit per other device plus
        /// 35 target bits (rw, two register select bits, 32 data bits). With one device up and one
        /// down, that is 12 IR bits in 2 bytes and 37 DR bits in 5 bytes.
        /// </summary>
        private int m_IRbytes;
        // ScanChain IO buffers, commented buffers used only where indexed
        private byte[] m_APACC_IRbuf;       // Combined register selects for testmode golden,flash config,apacc index
        private int m_DRbits;
        private int m_DRbytes;
        private byte[] m_APACC_AdrsBuf;     // for setting APACC Testmode Window params and flash config
        /// <summary>
        /// Shared data scan buffer: helpers encode into it just before shifting it out, and
        /// readAPACCbyte overwrites it with each captured response.
        /// </summary>
        private byte[] m_DPAPACC_DataBuf;   // holds datawriten thru APACC and flashdata writen thru DPACC
        /// <summary>
        /// Fixed address and query scans encoded once in setupIoBuffers; unlike m_APACC_AdrsBuf and
        /// m_DPAPACC_DataBuf, no later code encodes into them again.
        /// </summary>
        private byte[] m_APACC_SPCDATAadrsBuf;    // for APACC CPU data and address indirect params and inspection
        private byte[] m_APACC_SPCSRadrsBuf;      // for APACC SCP status reg address inspection
        private byte[] m_APACC_QueryBuf;    // for APACC data reg select query

        // JTAGAccess Boot Wait delay
        private int m_BootWaitBits;
        /// <summary>
        /// Bit count returned by the latch for BootWaitTime and the matching buffer, which is all
        /// zeros except a final 1.
        /// </summary>
        private int m_BootWaitBytes;
        private byte[] m_BootWaitBuf;

        // SWD to JTAG FSM state transition encodings
        private byte[] m_ResetBuf;
        /// <summary>
        /// Fixed patterns the latch replays as delay or TMS data: m_ResetBuf is seven zero bytes
        /// then 0x03, m_TAPtoTLRbuf is 0x00 then 0x03, and m_SWDtoJTAGbuf is the encoded 16-bit TMS
        /// pattern.
        /// </summary>
        private byte[] m_TAPtoTLRbuf;
        private byte[] m_SWDtoJTAGbuf;

        // JTAG TMS shift Buffers, Static until JTAG FSM state transitions vary
        private byte[] m_TLRtoShiftIRbuf;
        /// <summary>
        /// TAP move buffers built once by encodeTMSbuffer in setupIoBuffers and handed to the latch
        /// before each IR or DR scan.
        /// </summary>
        private byte[] m_ExitXRtoShiftDRbuf;
        private byte[] m_ExitXRtoRTItoShiftDRbuf;
        private byte[] m_ExitXRtoShiftIRbuf;

        // Parsed source file localization container
        private SortedList<uint, List<byte>> m_AdrsData;
        /// <summary>
        /// m_AdrsData holds each data record under (extended address &lt;&lt; 16) | (record address
        /// + 1); getHexFileData adds the same one, so callers pass plain file addresses. m_DataRcrd
        /// is the record being built while parsing and afterwards the record selected by
        /// cacheHexFileData.
        /// </summary>
        private List<byte> m_DataRcrd;
        private bool m_disposed = false;
        #endregion

        #region Constructor and IDisposable interface implementation

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="trgtDevice"> the eeprom gate array holding
        /// the programming port state</param>
        public PSoC3HexJtagParser(
            EepromLatch trgtDevice)
            : base(trgtDevice)
        {
            // getHexFileData looks up address + 1, so a key is at least 1 for any address below
            // 0xFFFFFFFF; a 0..0 window therefore matches nothing and the first lookup goes to
            // cacheHexFileData.
            m_MinCacheAdrs = NullFileAdrs;
            m_MaxCacheAdrs = NullFileAdrs;

            // Initialize the buffers writen to the xilinx:
            m_ResetBuf = new byte[InterfaceResetByteLen];
            m_TAPtoTLRbuf = new byte[TAPtoTLRbyteLen];
            m_SWDtoJTAGbuf = new byte[SWDtoJTAGByteLen];
            m_TLRtoShiftIRbuf = new byte[TLRtoShiftIRbyteLen];
            m_ExitXRtoShiftDRbuf = new byte[ExitXRtoShiftDRbyteLen];
            m_ExitXRtoRTItoShiftDRbuf = new byte[ExitXRtoRTItoShiftDRbyteLen];
            m_ExitXRtoShiftIRbuf = new byte[ExitXRtoShiftIRbyteLen];
            // Initialize file buffering container
            m_AdrsData = new SortedList<uint, List<byte>>();
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Dispose this class
        /// </summary>
        public void Dispose()
        {
            // Releases the parsed file data; m_disposed makes every later call return without
            // doing anything.
            Dispose(true);
        }
        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing is released, but the object is still marked as
            // disposed.
            if (!m_disposed)
            {
                if (disposing)
                {
                    // The parsed records are released only while m_ResetBuf is still set, and the
                    // buffer is dropped right after.
                    if (m_ResetBuf != null)
                    {
                        clearHexFileData();
                        m_ResetBuf = null;
                    }
                }
                m_disposed = true;
            }
        }

        #endregion

        #region Member Methods

        /// <summary>
        /// Configures the JTAG chain and automates the steps to
        /// program and verify the PSoC3 device
        /// </summary>
        /// <param name="srcHexFile">path of the hex file to program</param>
        /// <param name="numChainDevices">number of devices in the JTAG chain</param>
        /// <param name="deviceChainPosition">one-based position of the PSoC3 in the chain</param>
        public int PsocJtagProgram(
            string srcHexFile,
            int numChainDevices,
            int deviceChainPosition)
        {
            // processHexFile() localizes Flash configuration data, 
            // NVL configuration and checksum configuration.
            processHexFile(srcHexFile);

            // The position is one-based: 3 devices with the target at position 2 give 1 upstream
            // and 1 downstream device. Both counts are non-negative only for a position within
            // 1..numChainDevices. They must be set before setupIoBuffers, which sizes every buffer
            // from them.
            m_UpstreamDevices = deviceChainPosition - 1;
            m_DownstreamDevices = numChainDevices - deviceChainPosition;

            // Everything after parsing sits inside try, so the latch's polled playback started in
            // resetProgramTestMode is stopped on success and on any exception.
            try
            {
                // Must run before testModeEntry: it sizes the scan buffers and loads the test-mode
                // sequence that the latch replays on each entry attempt.
                setupIoBuffers();

                if (false == testModeEntry())
                {
                    throw new Exception("PSoC3 JTAG Test Mode Entry error");
                }

                // State passes between these steps. compareFileToDeviceIdCode sets m_FlashRows and
                // m_BigEndian, eraseAllFlash runs before any row is written, and
                // programDeviceConfigNVL sets m_BytesPerRow for the flash and protection steps.
                // Each step reports failure by throwing.
                configureTargetDevice();
                compareFileToDeviceIdCode();
                eraseAllFlash();
                programDeviceConfigNVL();
                programFlash();
                verifyFlash();
                programWriteOnceNVL();
                programFlashProtect();
                verifyFlashProtect();
                validateChecksum();
            }
            finally
            {
                m_EepromLatch.Ctrl((int)LatchAction.StopPollTtd);
            }

            // The value returned is 0 on every normal exit; failures are reported only through
            // exceptions.
            return 0;
        }
        #endregion

        #region Private helper methods to initialize psoc3 jtag program

        /// <summary>
        /// Setup the contents of the JtagToIlb class IO ring buffers.
        /// These ring buffers are used to compose IO sequences that 
        /// are placed into a single TD, the contents of which are 
        /// replayed in a chained fashion to avoid USB-Ethernet slowdowns.
        /// </summary>
        private void setupIoBuffers()
        {
            int cnt;

            // Interface reset Payload IO Buffer 
            for (cnt = 0; cnt < (InterfaceResetByteLen - 1); cnt++)
            {
                m_ResetBuf[cnt] = 0x00;
            }
            // After the loop cnt equals the last index, so only the final byte becomes 0x03,
            // giving {0, 0, 0, 0, 0, 0, 0, 0x03}.
            m_ResetBuf[cnt] = 0x03;

            // Reset TAP to TestLogicReset Payload IO Buffer 
            for (cnt = 0; cnt < (TAPtoTLRbyteLen - 1); cnt++)
            {
                m_TAPtoTLRbuf[cnt] = 0x00;
            }
            // Same pattern over two bytes: {0x00, 0x03}.
            m_TAPtoTLRbuf[cnt] = 0x03;

            // Switch SWDtoJTAG buffer
            encodeTMSbuffer(
                PSoC3_SWDtoJTAG,
                SWDtoJTAGByteLen,
                m_SWDtoJTAGbuf);

            // TestLogicReset to ShiftIR TMS buffer
            encodeTMSbuffer(
                TLRtoShiftIR,
                TLRtoShiftIRbyteLen,
                m_TLRtoShiftIRbuf);

            // Exit1 or Exit2 to Shift DP/AP or Cfg DPAP data TMS buffer
            encodeTMSbuffer(
                ExitXRtoShiftDR,
                ExitXRtoShiftDRbyteLen,
                m_ExitXRtoShiftDRbuf);

            // Exit2 inserting IDLE to ShiftIR TMS buffer            
            encodeTMSbuffer(
                ExitXRtoShiftIR,
                ExitXRtoShiftIRbyteLen,
                m_ExitXRtoShiftIRbuf);

            // Exit1 inserting IDLE to ShiftDR TMS buffer            
            encodeTMSbuffer(
                ExitXRtoRTItoShiftDR,
                ExitXRtoRTItoShiftDRbyteLen,
                m_ExitXRtoRTItoShiftDRbuf);

            // APACC_IRbuf: IO ring buffer for the 
            // APACC register select scan chain.
            m_IRbits = PSoC3_IRbitLen * (m_UpstreamDevices + m_DownstreamDevices + 1);
            // Example: 1 upstream and 1 downstream device give 3 x 4 = 12 IR bits, rounded up to 2
            // bytes.
            m_IRbytes = (m_IRbits + 7) / 8;
            m_APACC_IRbuf = new byte[m_IRbytes];

            // The APACC instruction buffer is built once here; eraseAllFlash, setByteAccessMode
            // and prepareDeviceReset shift it whenever the target's IR must hold APACC again.
            encodeIRbuffer(
                PSoC3_APACCcmd,
                m_IRbytes,
                m_APACC_IRbuf);

            // APACC_AdrsBuf: IO ring buffer for the 
            // APACC Address and PC sample response scan chain
            m_DRbits = m_UpstreamDevices + m_DownstreamDevices + PSoC3_IDCODEbitLen + DP_AP_RegisterSelectShift + 1;
            // One bypass bit per other device plus rw, two select bits and 32 data bits: with 2
            // other devices, 37 bits in 5 bytes. All five DR buffers share this length, so any of
            // them can be shifted with m_DRbits.
            m_DRbytes = (m_DRbits + 7) / 8;
            m_APACC_AdrsBuf = new byte[m_DRbytes];
            m_DPAPACC_DataBuf = new byte[m_DRbytes];
            this.m_APACC_SPCDATAadrsBuf = new byte[m_DRbytes];
            this.m_APACC_SPCSRadrsBuf = new byte[m_DRbytes];
            this.m_APACC_QueryBuf = new byte[m_DRbytes];
            
            /* Select each DR path once and re-use in ring buffer */            
            encodeDPAPaccess(
                TMKeyAdrs,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);

            encodeDPAPaccess(
                ProgramTMKey,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            
            // Fixed address scans for SPC_CPU_DATA and SPC_SR, encoded once and reused for every
            // SPC command, argument, result read and status poll.
            encodeDPAPaccess(
                SPC_CPU_DATA,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_SPCDATAadrsBuf);
            
            encodeDPAPaccess(
                SPC_SR,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_SPCSRadrsBuf);
            
            // Read query: rw set, register select 3, zero data; readAPACCbyte and
            // resetProgramTestMode shift it out to capture a response.
            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Read,
                m_DRbytes,
                m_APACC_QueryBuf);

            // The latch converts the 68 microsecond wait into a bit count; a return of 1 is
            // treated as a setup error.
            double bootWaitTime = BootWaitTime;
            m_BootWaitBits = base.m_EepromLatch.Ctrl((int)LatchAction.SetDlyBits, ref bootWaitTime);
            if (1 == m_BootWaitBits)
            {
                throw new Exception("PSoC3HexJtagParser.setupIoBuffers(): Inappropriate EepromAddress");
            }
            
            // One byte more than the bits need: with 20 bits that is 3 + 1 = 4 bytes, filled as
            // {0, 0, 0, 1}.
            m_BootWaitBytes = (m_BootWaitBits + 7) / 8 + 1;
            m_BootWaitBuf = new byte[m_BootWaitBytes];
            for (cnt = 0; cnt < (m_BootWaitBytes - 1); cnt++)
            {
                m_BootWaitBuf[cnt] = 0;
            }
            m_BootWaitBuf[cnt] = 1;

            // Latch memory must be reserved before bufferTestModeIoData fills it; a result of zero
            // or less from the closing reservation call aborts setup.
            if (0 >= allocateTestModeBytes())
            {
                throw new Exception("PSoC3HexJtagParser.setupIoBuffers(): allocateTestModeBytes() failure");
            }

            // Fills the reserved space in the same order in which allocateTestModeBytes reserved
            // it.
            bufferTestModeIoData();

        }    // End setupIoBuffers

        /// <summary>
        /// allocateTestModeBytes
        /// </summary>
        /// <returns></returns>
        private int allocateTestModeBytes()
        {
            int dataCode;
            // Reserves latch memory for the thirteen segments of the replayed test-mode sequence,
            // one Ctrl call per segment. The order must match bufferTestModeIoData exactly: DR,
            // TLR delay, boot wait, reset, SWD-to-JTAG TMS, TLR delay, TLR-to-ShiftIR TMS, IR,
            // then TMS and DR twice, then a final TMS. Each call's returned byte count is added to
            // payLoadBytes.
            int payLoadBytes = 0;

            // Reserve room for the TestMode Window scan chain register
            dataCode = m_DRbytes;
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdIOmem, ref dataCode);

            dataCode = TAPtoTLRbyteLen;
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdDlyMem, ref dataCode);

            dataCode = m_BootWaitBytes;
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdDlyMem, ref dataCode);

            dataCode = InterfaceResetByteLen;
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdDlyMem, ref dataCode);

            // Reserve room for SWD to JTAG FSM  transition
            dataCode = m_SWDtoJTAGbuf[0];
            // TMS reservations pass the bit count that encodeTMSbuffer stored in byte 0, 16 for
            // the SWD switch, instead of a byte length.
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsMem, ref dataCode);

            dataCode = TAPtoTLRbyteLen;
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdDlyMem, ref dataCode);

            dataCode = m_TLRtoShiftIRbuf[0];
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsMem, ref dataCode);

            dataCode = m_IRbytes;
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdIOmem, ref dataCode);

            dataCode = m_ExitXRtoShiftDRbuf[0];
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsMem, ref dataCode);

            dataCode = m_DRbytes;
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdIOmem, ref dataCode);

            dataCode = m_ExitXRtoShiftDRbuf[0];
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsMem, ref dataCode);

            dataCode = m_DRbytes;
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdIOmem, ref dataCode);

            dataCode = m_ExitXRtoShiftDRbuf[0];
            payLoadBytes += base.m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsMem, ref dataCode);

            // The summed size goes to the closing call, and its result is the value setupIoBuffers
            // checks for being positive.
            dataCode = payLoadBytes;
            return base.m_EepromLatch.Ctrl((int)LatchAction.SetttdIOmemEnd, ref dataCode);
        }    // End allocateTestModeBytes
        /// <summary>
        /// bufferTestModeIoData
        /// </summary>
        private void bufferTestModeIoData()
        {
            // Data scan carrying gen_tcr_bit. It is the first segment of the replayed sequence and
            // follows the address scan that prepareDeviceReset shifts just before playback starts.
            byte[] SCPselectSRCbuf = new byte[m_DRbytes];
            byte[] payload;

            encodeDPAPaccess(
                gen_tcr_bit,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                SCPselectSRCbuf);

            // TestMode Window support scan chain register
            payload = new byte[IoBufHeaderByteLen + m_DRbytes];
            // Header layout: byte count at offset 0, bit count at offset 4, scan bytes from
            // IoBufHeaderByteLen on.
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)m_DRbytes), 0, payload, 0, 4);
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)m_DRbits), 0, payload, 4, 4);
            // The scan bytes are copied into the payload array, so later re-encoding of the source
            // buffer does not change the bytes in it.
            for (int cnt = 0; cnt < m_DRbytes; cnt++)
            {
                payload[IoBufHeaderByteLen + cnt] = SCPselectSRCbuf[cnt];
            }
            m_EepromLatch.Ctrl((int)LatchAction.SetttdBuf, payload);

            // TAP to TestLogicReset
            payload = new byte[IoBufHeaderByteLen + TAPtoTLRbyteLen];
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)TAPtoTLRbyteLen), 0, payload, 0, 4);
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)TAPtoTLRbitLen), 0, payload, 4, 4);
            for (int cnt = 0; cnt < TAPtoTLRbyteLen; cnt++)
            {
                payload[IoBufHeaderByteLen + cnt] = m_TAPtoTLRbuf[cnt];
            }
            m_EepromLatch.Ctrl((int)LatchAction.SetttdDlyBuf, payload);

            // Boot wait delay
            payload = new byte[IoBufHeaderByteLen + m_BootWaitBytes];
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)m_BootWaitBytes), 0, payload, 0, 4);
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)m_BootWaitBits), 0, payload, 4, 4);
            for (int cnt = 0; cnt < m_BootWaitBytes; cnt++)
            {
                payload[IoBufHeaderByteLen + cnt] = m_BootWaitBuf[cnt];
            }
            m_EepromLatch.Ctrl((int)LatchAction.SetttdDlyBuf, payload);

            // Hold Reset Button Connection
            payload = new byte[IoBufHeaderByteLen + InterfaceResetByteLen];
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)InterfaceResetByteLen), 0, payload, 0, 4);
            // The reset segment is given 56 bits, the same count switchSWDtoJTAG passes to Set for
            // m_ResetBuf.
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)56), 0, payload, 4, 4);
            for (int cnt = 0; cnt < InterfaceResetByteLen; cnt++)
            {
                payload[IoBufHeaderByteLen + cnt] = m_ResetBuf[cnt];
            }
            m_EepromLatch.Ctrl((int)LatchAction.SetttdDlyBuf, payload);

            // SWD_to_JTAG transition
            m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsBuf, m_SWDtoJTAGbuf);

            // Second TLR for the device config TAP selects
            payload = new byte[IoBufHeaderByteLen + TAPtoTLRbyteLen];
            // The second TLR segment repeats the first one's header and data.
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)TAPtoTLRbyteLen), 0, payload, 0, 4);
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)TAPtoTLRbitLen), 0, payload, 4, 4);
            for (int cnt = 0; cnt < TAPtoTLRbyteLen; cnt++)
            {
                payload[IoBufHeaderByteLen + cnt] = m_TAPtoTLRbuf[cnt];
            }
            m_EepromLatch.Ctrl((int)LatchAction.SetttdDlyBuf, payload);

            // TLR To ShiftIR pre payload add
            m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsBuf, m_TLRtoShiftIRbuf);

            // Payload 1: Program the APACC IR register
            payload = new byte[IoBufHeaderByteLen + m_IRbytes];
            // The IR payload and the two DR payloads after it each come with an Exit-to-ShiftDR
            // TMS segment, so the replayed sequence ends positioned for the next DR scan.
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)m_IRbytes), 0, payload, 0, 4);
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)m_IRbits), 0, payload, 4, 4);
            for (int cnt = 0; cnt < m_IRbytes; cnt++)
            {
                payload[IoBufHeaderByteLen + cnt] = m_APACC_IRbuf[cnt];
            }
            m_EepromLatch.Ctrl((int)LatchAction.SetttdBuf, payload);
            m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsBuf, m_ExitXRtoShiftDRbuf);

            // Payload 2: Set APACC to TMKey address
            payload = new byte[IoBufHeaderByteLen + m_DRbytes];
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)m_DRbytes), 0, payload, 0, 4);
            System.Buffer.BlockCopy(BitConverter.GetBytes((UInt32)m_DRbits), 0, payload, 4, 4);
            for (int cnt = 0; cnt < m_DRbytes; cnt++)
            {
                payload[IoBufHeaderByteLen + cnt] = m_APACC_AdrsBuf[cnt];
            }
            m_EepromLatch.Ctrl((int)LatchAction.SetttdBuf, payload);
            m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsBuf, m_ExitXRtoShiftDRbuf);

            // Write new contents to APACC TMKey
            for (int cnt = 0; cnt < m_DRbytes; cnt++)
            {
                // The address payload array is reused for the data scan. Both are m_DRbytes long,
                // so the header written for the address still holds and only the scan bytes are
                // overwritten before the last SetttdBuf call.
                payload[IoBufHeaderByteLen + cnt] = m_DPAPACC_DataBuf[cnt];
            }
            m_EepromLatch.Ctrl((int)LatchAction.SetttdBuf, payload);
            m_EepromLatch.Ctrl((int)LatchAction.SetttdTmsBuf, m_ExitXRtoShiftDRbuf);

        }    // End bufferTestModeIoData

        #endregion

        #region Private helper methods for the psoc3 jtag program

        /// <summary>
        /// Switch the PSoC3 SWD ports to a JTAG port then issue the Program Test
        /// Mode entry command and ready the APACC port for device wiggle
        /// See 7.2.3.3.1 Entering the Program Test Mode
        /// </summary>
        /// <returns>true if successful</returns>
        private bool testModeEntry()
        {
            double timeout;
            int attempt = 0;
            bool testModeEntry = false;
            int testModeTimeOutCounter;

            // The thread priority is raised for the whole retry loop and restored in finally, also
            // when an attempt throws.
            ThreadPriority previousApplicationPriority = Thread.CurrentThread.Priority;

            try
            {
                Thread.CurrentThread.Priority = ThreadPriority.Highest;

                // start test mode, and iterate test mode entry attempts, from lower to higher thresholds
                do
                {
                    // Outer pass k uses 0.4 ms + k x 0.01 ms, so the windows run 0.40, 0.41, up to
                    // 0.48 ms over nine passes.
                    timeout = TestEntryTimeLimit + attempt * TestEntryTimeIncrement;

                    testModeTimeOutCounter = 0;
                    // Each window is tried up to nine times. Every try repeats the SWD switch, the
                    // address setup and the replayed sequence, so at most 81 tries run before
                    // false is returned.
                    do
                    {
                        switchSWDtoJTAG();
                        prepareDeviceReset();
                        testModeEntry = resetProgramTestMode(timeout);
                    } while ((false == testModeEntry) && (++testModeTimeOutCounter < TestModeLoopMax));

                } while ((false == testModeEntry) && (++attempt < TestModeLoopMax));
            }
            finally
            {
                Thread.CurrentThread.Priority = previousApplicationPriority;
            }

            // False only after every try has failed; PsocJtagProgram and programDeviceConfigNVL
            // turn that into an exception.
            return testModeEntry;
        }    // End testModeEntry

        /// <summary>
        /// Further initialize exercised PSoC3 target device
        /// </summary>
        private void configureTargetDevice()
        {
            // Set JTAG access mode to Bytes for IDCODE only compare
            setByteAccessMode(OneByteAccess);

            // Set debug on chip, lock device at reset (DoC) 
            // PSoC3 selected key implementation specific data
            enableOnChipAccess();

            // Halt CPU
            haltCPU();

            // Enable digital & analog system clocks
            enableSubSystems();

            // Precaution for IMO track IDAC errors
            setIMO_24MHz();
        }    // End configureTargetDevice

        /// <summary>
        /// Read the file IDCODE and compared to the PSoC3 DEVICE_ID[31:0] register
        /// </summary>
        private void compareFileToDeviceIdCode()
        {
            LenVal IR = new LenVal();
            LenVal Resp = new LenVal();
            byte[] fileIdBytes = new byte[4];
            uint fileIDcode;
            uint readIDcode;
            // One bypass bit per other device plus the 32-bit IDCODE: with 2 other devices, 34
            // bits in 5 bytes.
            int arrayLen = m_UpstreamDevices + m_DownstreamDevices + PSoC3_IDCODEbitLen;        // 32 = ID Code register size
            int arrayBytes = (arrayLen + 7) / 8;
            byte[] iRbuf = new byte[m_IRbytes];
            byte[] arrayBuf = new byte[arrayBytes];
            byte[] blankFill = new byte[arrayBytes];
            int indx;
            uint bitPtr;

            // arrayBuf is shifted out as all zeros, and blankFill, starting from zeros, receives
            // the captured bits.
            for (int i = 0; i < arrayBytes; i++)
            {
                arrayBuf[i] = 0;
                blankFill[i] = 0;
            }
            // Builds an instruction buffer that puts IDCODE on the target and BYPASS on the other
            // devices.
            encodeIRbuffer(
                PSoC3_IDCODEcmd,
                m_IRbytes,
                iRbuf);

            // Determine if parsed testmode source data has a valid IDCODE
            if (false == getHexFileData(IdCodeFileAdrs, 4, fileIdBytes))
            {
                throw new Exception("IDCODE missing from Hex file");
            }

            // Next get numerical value of expected IDCODE found in source data     
            fileIDcode = BitConverter.ToUInt32(fileIdBytes, 0);
            // BitConverter reads the four file bytes in host order, and HostToNetworkOrder
            // reverses them on a little-endian host. File bytes 12 34 56 78 thus give 0x12345678:
            // the file holds the IDCODE most significant byte first.
            fileIDcode = (uint)IPAddress.HostToNetworkOrder((int)fileIDcode);

            // The first argument is SWDtoJTAGByteLen, which equals the literal 17 that the other
            // helpers pass along with a TMS buffer.
            m_EepromLatch.Ctrl(SWDtoJTAGByteLen, m_ExitXRtoShiftIRbuf);

            IR.Val = iRbuf;
            IR.Len = (short)m_IRbytes;
            ShiftJtagIoData(m_IRbits, IR, null, 1);
            m_EepromLatch.Ctrl(SWDtoJTAGByteLen, m_ExitXRtoShiftDRbuf);

            IR.Val = arrayBuf;
            IR.Len = (short)arrayBytes;
            Resp.Val = blankFill;
            Resp.Len = (short)arrayBytes;
            // Shifts the zero pattern through the chain and captures the chain's output into
            // blankFill.
            ShiftJtagIoData(arrayLen, IR, Resp, 1);

            System.Diagnostics.Debug.Assert(true);                         // Check Response data

            // Reordering the bytes and converting each to unsigned int type
            readIDcode = 0;
            // The IDCODE is read least significant bit first, starting m_DownstreamDevices bits
            // into the last byte and moving to the previous byte after bit 7. With 1 downstream
            // device, bit 0 comes from bit 1 of the last byte and bit 7 from bit 0 of the byte
            // before it.
            indx = arrayBytes - 1; // Last byte downstream
            bitPtr = (uint)m_DownstreamDevices;
            for (int i = 0; i < PSoC3_IDCODEbitLen; i++)
            {
                while (bitPtr > 7)
                {
                    indx--;
                    bitPtr -= 8;
                }
                readIDcode |= (uint)(((blankFill[indx] >> (int)bitPtr) & 1) << i);
                bitPtr++;
            }

            // A mismatch stops the run before anything is erased or written.
            if (readIDcode != fileIDcode)
            {
                string exceptionRaw = @"File IDCODE 0x{0,8:x} incorrect for device with IDCODE 0x{1,8:x}";
                string exceptionString = string.Format(exceptionRaw, fileIDcode, readIDcode);
                throw new Exception(exceptionString);
            }

            // m_BigEndian comes from comparing the ID with its HostToNetworkOrder form;
            // programFlash uses it to decide whether each flash word's bytes are reversed before
            // shifting.
            if (readIDcode == IPAddress.HostToNetworkOrder(readIDcode))
            {
                m_BigEndian = true;
            }
            else
            {
                m_BigEndian = false;
            }

            // There are 3 PSoC3 flash sizes:
            //  64K-B, 32K-B and 16K-B
            switch (readIDcode)
            {
                // Listed IDs select 64 or 128 rows. Every other ID falls through to the default
                // and gets 256 rows, the same as the IDs listed beside the default.
                case 0x0E064069:    // 16 KB Devices
                case 0x0E06E069:
                case 0x0E074069:
                case 0x0E077069:
                case 0x1E07B069:
                case 0x1E082069:
                case 0x1E085069:
                case 0x1E099069:
                    m_FlashRows = FlashRows16k;
                    break;
                case 0x0E04E069:    // 32 KB Devices
                case 0x0E04F069:
                case 0x0E068069:
                case 0x1E006069:
                case 0x1E007069:
                case 0x1E008069:
                case 0x1E00A069:
                case 0x1E00E069:
                case 0x1E010069:
                case 0x1E013069:
                case 0x1E02C069:
                case 0x1E03C069:
                case 0x1E03E069:
                case 0x1E03F069:
                case 0x1E050069:
                case 0x1E051069:
                case 0x1E059069:
                case 0x1E05A069:
                case 0x1E05E069:
                case 0x1E06C069:
                case 0x1E081069:
                case 0x1E086069:
                case 0x1E08B069:
                case 0x1E090069:
                case 0x1E096069:
                case 0x1E09E069:
                case 0x1E0A3069:
                case 0x1E0A6069:
                    m_FlashRows = FlashRows32k;
                    break;
                case 0x1E015069:    // 64 KB Devices
                case 0x1E01B069:
                case 0x1E01E069:
                case 0x1E023069:
                case 0x1E024069:
                case 0x1E025069:
                case 0x1E027069:
                case 0x1E028069:
                case 0x1E032069:
                case 0x1E034069:
                case 0x1E043069:
                case 0x1E044069:
                case 0x1E046069:
                case 0x1E049069:
                case 0x1E04A069:
                case 0x1E04C069:
                case 0x1E053069:
                case 0x1E055069:
                case 0x1E05B069:
                case 0x1E063069:
                case 0x1E066069:
                case 0x1E069069:
                case 0x1E07A069:
                case 0x1E07D069:
                case 0x1E080069:
                case 0x1E083069:
                case 0x1E08A069:
                case 0x1E093069:
                case 0x1E095069:
                case 0x1E0A2069:
                default:
                    m_FlashRows = FlashRows64k;
                    break;
            }

        }    // End of compareFileToDeviceIdCode

        /// <summary>
        /// Function: EraseAllFlash
        /// This sequence should preceed any flash data exchange.
        /// NOTE: See the PSoC3 TRM for more detailed information regarding device memory mapping. 
        /// </summary>
        private void eraseAllFlash()
        {
            LenVal IR = new LenVal();

            // Restores the APACC instruction so that the SPC command writes that follow reach the
            // APACC.
            m_EepromLatch.Ctrl(SWDtoJTAGByteLen, m_ExitXRtoShiftIRbuf);

            // Transition TAP into DR mode and clock targeted DR path
            IR.Val = m_APACC_IRbuf;
            IR.Len = (short)m_IRbytes;
            ShiftJtagIoData(m_IRbits, IR, null, 1);

            // No argument bytes follow this command; completion is awaited as Idle within one
            // second.
            writeSPC_CPU_DATAcmd(EraseAllOpCode);

            if (false == pollSPC_SR(SPC_Idle, SPC_SR_Timeout))
            {
                throw new Exception("PSoC3 Flash erase operation failure");
            }
        }    // End eraseAllFlash

        /// <summary>
        /// Read the user NVL bytes and compare to file,
        /// program them if they differ.
        /// </summary>
        private void programDeviceConfigNVL()
        {
            // hexDevCfg receives the four bytes read from the device and fileDevCfg the four bytes
            // from UserNVLConfigFileAdrs.
            byte[] hexDevCfg = new byte[NVLdataLen];
            byte[] fileDevCfg = new byte[NVLdataLen];
            bool pollResult;
            bool compareFailure = false;
            bool eccCompareFailure = false;

            // Determine if parsed testmode source data has valid user NVL data
            if (false == getHexFileData(UserNVLConfigFileAdrs, NVLdataLen, fileDevCfg))
            {
                throw new Exception("User NVL configuration data missing from Hex file");
            }

            // Set pull-ups in Drive Mode bits
            pullUpDriveMode();

            // Each byte is read with its own command: ReadByte, array ID 128, byte index, wait for
            // DataReady, read the result, then wait for Idle before the next command starts.
            for (uint cnt = 0; cnt < NVLdataLen; cnt++)
            {
                writeSPC_CPU_DATAcmd(ReadByteOpCode);

                encodeDPAPaccess(
                    UserNVLarrayID,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);
                writeAPACCAdrsData(
                    m_APACC_SPCDATAadrsBuf,
                    m_DPAPACC_DataBuf);

                encodeDPAPaccess(
                    cnt,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);
                writeAPACCAdrsData(
                    m_APACC_SPCDATAadrsBuf,
                    m_DPAPACC_DataBuf);

                // Poll until Data Ready or Timeout out
                pollResult = pollSPC_SR(
                    SPC_DataReady,
                    SPC_SR_Timeout);

                if (false == pollResult)
                {
                    throw new Exception("PSoC3 NVL data read operation failure");
                }

                // readSPC_CPU_DATA moves the APACC address to SPC_CPU_DATA, and the Idle poll
                // right after moves it back to SPC_SR.
                hexDevCfg[cnt] = readSPC_CPU_DATA();

                pollResult = pollSPC_SR(
                    SPC_Idle,
                    SPC_SR_Timeout);

                if (false == pollResult)
                {
                    throw new Exception("PSoC3 NVL data read operation failure");
                }
            }

            // Compare ECC config bit first, then all NVL bytes
            if ((hexDevCfg[NVLeccEnIndx] & NVLeccEnMask) != (fileDevCfg[NVLeccEnIndx] & NVLeccEnMask))
            {
                // A different ECC bit in byte 3 skips the byte-by-byte compare. Both flags are
                // set, and all four bytes are rewritten below as for any other difference.
                compareFailure = true;
                eccCompareFailure = true;
            }
            else
            {
                // Otherwise a difference in any of the four bytes causes a rewrite; four matching
                // bytes leave the latch untouched.
                for (int cnt = 0; cnt < NVLdataLen; cnt++)
                {
                    if (hexDevCfg[cnt] != fileDevCfg[cnt])
                    {
                        compareFailure = true;
                    }
                }
            }

            // Program NVL registers, 
            if (compareFailure)
            {
                // Each byte is loaded through LoadByte with array ID, index and value, waiting for
                // Idle each time; one WriteNVL for the array then commits all four.
                for (uint cnt = 0; cnt < NVLdataLen; cnt++)
                {
                    writeSPC_CPU_DATAcmd(LoadByteOpCode);

                    encodeDPAPaccess(
                        UserNVLarrayID,
                        APACC_DATA_RW,
                        DP_AP_Write,
                        m_DRbytes,
                        m_DPAPACC_DataBuf);
                    writeAPACCAdrsData(
                        m_APACC_SPCDATAadrsBuf,
                        m_DPAPACC_DataBuf);

                    encodeDPAPaccess(
                        cnt,
                        APACC_DATA_RW,
                        DP_AP_Write,
                        m_DRbytes,
                        m_DPAPACC_DataBuf);
                    writeAPACCAdrsData(
                        m_APACC_SPCDATAadrsBuf,
                        m_DPAPACC_DataBuf);

                    encodeDPAPaccess(
                        fileDevCfg[cnt],
                        APACC_DATA_RW,
                        DP_AP_Write,
                        m_DRbytes,
                        m_DPAPACC_DataBuf);
                    writeAPACCAdrsData(
                        m_APACC_SPCDATAadrsBuf,
                        m_DPAPACC_DataBuf);

                    // Poll until Idle or Timeout out
                    pollResult = pollSPC_SR(
                        SPC_Idle,
                        SPC_SR_Timeout);

                    if (false == pollResult)
                    {
                        throw new Exception("PSoC3 NVL data load operation failure");
                    }
                }

                writeSPC_CPU_DATAcmd(WriteNVLOpCode);

                encodeDPAPaccess(
                    UserNVLarrayID,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);
                writeAPACCAdrsData(
                    m_APACC_SPCDATAadrsBuf,
                    m_DPAPACC_DataBuf);

                pollResult = pollSPC_SR(
                    SPC_Idle,
                    SPC_SR_Timeout);

                if (false == pollResult)
                {
                    throw new Exception("PSoC3 NVL data write operation failure");
                }

                // If the ECC setting changed, the test mode and device configuration
                // must be reinitialized
                if (eccCompareFailure)
                {
                    // After a changed ECC bit, test mode is entered again and the device is
                    // configured again before any flash row is written.
                    if (false == testModeEntry())
                    {
                        throw new Exception("PSoC3 JTAG Test Mode Entry error");
                    }

                    configureTargetDevice();
                }
            }

            // If bit 3 of the file's byte 3 (mask 0x08) is set, each row is 256 bytes. If it is
            // clear, each row is 256 + 256 / 8 = 288 bytes, which adds 32 ECC bytes to every row's
            // writes and DMA length.
            if ((fileDevCfg[NVLeccEnIndx] & NVLeccEnMask) != 0)
            {
                m_BytesPerRow = FlashBytesPerRow;
            }
            else
            {
                m_BytesPerRow = FlashBytesPerRow + (FlashBytesPerRow / 8);
            }

        }    // End of programDeviceConfigNVL
        /// <summary>
        /// programFlash
        /// </summary>
        private void programFlash()
        {
            uint dataFieldType;
            bool pollResult;
            byte[] data;

            // Read Die temperature
            for (int cnt = 0; cnt < 2; cnt++)
            {
                // Called twice; each call overwrites the sign and magnitude, so the second reading
                // is the one placed in the row parameters.
                readDieTemp();
            }

            // 4-byte access covers the row loop and the final poll and is set back to byte access
            // at the end; an exception thrown in between leaves 4-byte access set.
            setByteAccessMode(FourByteAccess);

            data = new byte[4];
            // For each row, the code loads its words into one SRAM half and writes the trailing
            // key, opcode and parameter words. It then sets up a DMA request on channel 0 or 1 and
            // fires it.
            for (int row = 0; row < m_FlashRows; row++)
            {               
                if (0 == (row % 2))
                {
                    // Even rows data are at SRAM Word Address 0x000 - 0x1FF
                    dataFieldType = EvenRowSRAMadrs;
                    encodeDPAPaccess(
                        EvenRowSRAMadrs,
                        APACC_TRNS_ADDR,
                        DP_AP_Write,
                        m_DRbytes,
                        m_APACC_AdrsBuf);
                }
                else
                {
                    // Odd rows data are at CPU SRAM Word Address 0x200 - 0x3FF
                    dataFieldType = OddRowSRAMadrs;
                    encodeDPAPaccess(
                        OddRowSRAMadrs,
                        APACC_TRNS_ADDR,
                        DP_AP_Write,
                        m_DRbytes,
                        m_APACC_AdrsBuf);
                }
                // The word at the SRAM base holds the load-row key and opcode bytes.
                encodeDPAPaccess(
                    LoadRowFourByteOpCode,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);

                writeAPACCAdrsData(
                    m_APACC_AdrsBuf,
                    m_DPAPACC_DataBuf);

                // Words are written at base + 4 + bytePtr: with 256-byte rows that is base + 4
                // through base + 256, and with 288-byte rows the ECC words follow up to base +
                // 288.
                for (int bytePtr = 0; bytePtr < m_BytesPerRow; bytePtr += 4)
                {
                    uint fileOffset;

                    // Extract 4 bytes 
                    if (bytePtr < FlashBytesPerRow)
                    {
                        // Flash bytes of row r come from file address r * 256 + bytePtr. For
                        // bytePtr 256 to 284 they come from 0x80000000 + 32 * r + (bytePtr - 256),
                        // so row 2 takes its ECC bytes from 0x80000040 onward.
                        fileOffset = (uint)(FlashBytesPerRow * row + bytePtr);
                    }
                    else
                    {
                        fileOffset = (uint)(EccDataFileAdrs + EccBytesPerRow * row + (bytePtr - FlashBytesPerRow));
                    }

                    // A missing word aborts programming, and the message gives the file address
                    // that was not found.
                    if (false == getHexFileData(fileOffset, 4, data))
                    {
                        string exceptionRaw = @"Flash Data at address 0x{0,8:x} missing from Hex file";
                        string exceptionString = string.Format(exceptionRaw, fileOffset);
                        throw new Exception(exceptionString);
                    }

                    // The four file bytes form a word in host order; when m_BigEndian is set,
                    // reOrderIntBytes reverses them.
                    uint flashData = BitConverter.ToUInt32(data, 0);
                    if (m_BigEndian)
                    {
                        flashData = reOrderIntBytes(flashData);
                    }

                    // Set flash (apacc tm) address
                    encodeDPAPaccess(
                    (uint)(bytePtr + 4 + dataFieldType),
                    APACC_TRNS_ADDR,
                    DP_AP_Write,
                    m_DRbytes,
                    m_APACC_AdrsBuf);

                    // Set flash data
                    encodeDPAPaccess(
                    flashData,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);

                    writeAPACCAdrsData(
                        m_APACC_AdrsBuf,
                        m_DPAPACC_DataBuf);

                }   // For each flash word

                // The trailer words sit right after the data. For 256-byte rows they are at base +
                // 0x104, 0x108 and 0x10C, and for 288-byte rows at base + 0x124, 0x128 and 0x12C.
                encodeDPAPaccess(
                    (uint)(m_BytesPerRow - 1 + 4 + 1 + dataFieldType),
                    APACC_TRNS_ADDR,
                    DP_AP_Write,
                    m_DRbytes,
                    m_APACC_AdrsBuf);

                encodeDPAPaccess(
                    NOPsAndKeyByte1,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);

                writeAPACCAdrsData(
                    m_APACC_AdrsBuf,
                    m_DPAPACC_DataBuf);

                encodeDPAPaccess(
                    (uint)((m_BytesPerRow - 1) + 4 + 5 + dataFieldType),
                    APACC_TRNS_ADDR,
                    DP_AP_Write,
                    m_DRbytes,
                    m_APACC_AdrsBuf);

                encodeDPAPaccess(
                    ProgramRowOpCode,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);

                writeAPACCAdrsData(
                    m_APACC_AdrsBuf,
                    m_DPAPACC_DataBuf);


                encodeDPAPaccess(
                    (uint)(m_BytesPerRow - 1 + 4 + 9 + dataFieldType),
                    APACC_TRNS_ADDR,
                    DP_AP_Write,
                    m_DRbytes,
                    m_APACC_AdrsBuf);

                // Parameter word: magnitude in bits 16 to 23, sign in bits 8 to 15, row number in
                // the low byte. m_FlashRows is at most 256, so row numbers 0 to 255 fit without
                // loss.
                encodeDPAPaccess(
                    (m_DieTempMagnitude << 16 | m_DieTempSign << 8 | (uint)(row & 0xFF)),
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);

                writeAPACCAdrsData(
                    m_APACC_AdrsBuf,
                    m_DPAPACC_DataBuf);

                // Even rows use DMA channel 0 and odd rows channel 1, matching the SRAM half just
                // written.
                enableDMArequest((dataFieldType == EvenRowSRAMadrs) ? 0 : 1);
            }
           
            // Wait for the final row by polling SPC status reg
            pollResult = pollSPC_SR(
                SPC_Idle,
                SPC_SR_Timeout);

            // enableDMArequest waits for Idle only before firing each request, so completion of
            // the last row is awaited here.
            if (false == pollResult)
            {
                throw new Exception("PSoC3 final Flash programming DMA request failure");
            }
            
            // Disable 32-bit wide access mode
            setByteAccessMode(OneByteAccess);
        }    // End programFlash

        /// <summary>
        /// Reads a number of flash bytes through the SPC
        /// </summary>
        /// <param name="memAdrs"></param>
        /// <param name="numBytes"></param>
        /// <param name="data"></param>
        private void readFlashData(
            uint memAdrs,
            int numBytes,
            byte[] data)
        {
            bool pollResult;
            uint byteCount;

            // Arguments follow the command: a zero byte, the address as three bytes from high to
            // low, and the count minus one. Flash row 3 gives 0x00, 0x00, 0x03, 0x00, 0xFF. ECC
            // row 3 at 0x00800060 gives 0x00, 0x80, 0x00, 0x60, 0x1F.
            writeSPC_CPU_DATAcmd(ReadBytesOpCode);

            encodeDPAPaccess(
                0x00000000,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                (memAdrs >> 16) & OpCodeCmdMask,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                (memAdrs >> 8) & OpCodeCmdMask,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                memAdrs & OpCodeCmdMask,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            // Callers pass 256 or 32, which go out as 0xFF or 0x1F in a single byte.
            encodeDPAPaccess(
                (uint)(numBytes - 1),
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            pollResult = pollSPC_SR(
                SPC_DataReady,
                SPC_SR_Timeout);

            if (false == pollResult)
            {
                throw new Exception("PSoC3 Flash data read operation failure");
            }

            // Read the 1st byte and repeat reading SPC Data register number of times
            data[0] = readSPC_CPU_DATA();
            // readSPC_CPU_DATA points the APACC address at SPC_CPU_DATA for the first byte. The
            // address stays there, so each further byte needs only a query scan. No wait for Idle
            // follows the last byte.
            for (byteCount = 1; byteCount < numBytes; byteCount++)
            {
                data[byteCount] = readAPACCbyte();
            }
        }    // End readFlashData

        /// <summary>
        /// verifyFlash
        /// </summary>
        private void verifyFlash()
        {
            uint fileAdrs;
            uint readAdrs;
            int cnt;
            byte[] data = new byte[FlashBytesPerRow];
            byte[] fileData = new byte[FlashBytesPerRow];

            // Each row is read back 256 bytes at a time from device address row * 256 and compared
            // with the same file address; the first mismatch throws with byte and row numbers.
            for (int row = 0; row < m_FlashRows; row++)
            {
                fileAdrs = (uint)(row * FlashBytesPerRow);
                readFlashData(
                    fileAdrs,
                    FlashBytesPerRow,
                    data);

                if (false == getHexFileData(fileAdrs, FlashBytesPerRow, fileData))
                {
                    string exceptionRaw = @"VerifyFlash(): Data at address 0x{0,8:x} missing from Hex file";
                    string exceptionString = string.Format(exceptionRaw, fileAdrs);
                    throw new Exception(exceptionString);
                }

                for (cnt = 0; cnt < FlashBytesPerRow; cnt++)
                {
                    if (data[cnt] != fileData[cnt])
                    {
                        string exceptionRaw = @"Flash compare error: Byte {0} of Row {1} SRAM = 0x{2:x2} File = 0x{3:x2}";
                        string exceptionString = string.Format( exceptionRaw, cnt, row, data[cnt], fileData[cnt] );
                        throw new Exception(exceptionString);
                    }
                }

                // ECC bytes are checked only for 288-byte rows. They are read from 0x00800000 + 32
                // * row and compared with file address 0x80000000 + 32 * row, reusing the first 32
                // bytes of the 256-byte buffers.
                if (m_BytesPerRow > FlashBytesPerRow)
                {
                    fileAdrs = EccDataFileAdrs + (EccBytesPerRow * (uint)row);
                    readAdrs = EccSRAMadrs + EccBytesPerRow * (uint)row;

                    readFlashData(readAdrs, EccBytesPerRow, data);

                    if (false == getHexFileData(fileAdrs, EccBytesPerRow, fileData))
                    {
                        string exceptionRaw = @"VerifyFlash(): Data at address 0x{0,8:x} missing from Hex file";
                        string exceptionString = string.Format(exceptionRaw, fileAdrs);
                        throw new Exception(exceptionString);
                    }

                    for (cnt = 0; cnt < EccBytesPerRow; cnt++)
                    {
                        if (data[cnt] != fileData[cnt])
                        {
                            string exceptionRaw = @"ECC config compare error: Byte {0} of Row {1} SRAM = 0x{2:x2} File = 0x{3:x2}";
                            string exceptionString = string.Format( exceptionRaw, cnt, row, data[cnt], fileData[cnt] );
                            throw new Exception(exceptionString);
                        }
                    }
                }
            }

            return;
        }    // End verifyFlash
        /// <summary>
        /// programWriteOnceNVL
        /// </summary>
        private void programWriteOnceNVL()
        {
            byte[] data = new byte[4];
            byte[] argCfg = new byte[4];
            uint NVL32BitLatchData;
            uint NVLfileData;
            bool pollResult;

            // Reads the four bytes of array 248 with the same per-byte ReadByte, DataReady, read
            // and Idle sequence used for the user NVL.
            for (uint cnt = 0; cnt < 4; cnt++)
            {
                writeSPC_CPU_DATAcmd(ReadByteOpCode);

                encodeDPAPaccess(
                    WriteOnceNVLarrayID,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);
                writeAPACCAdrsData(
                    m_APACC_SPCDATAadrsBuf,
                    m_DPAPACC_DataBuf);

                encodeDPAPaccess(
                    cnt,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);
                writeAPACCAdrsData(
                    m_APACC_SPCDATAadrsBuf,
                    m_DPAPACC_DataBuf);

                pollResult = pollSPC_SR(
                    SPC_DataReady,
                    SPC_SR_Timeout);

                if (false == pollResult)
                {
                    throw new Exception("PSoC3 Write Once NVL data ready operation failure");
                }

                data[cnt] = readSPC_CPU_DATA();
                
                pollResult = pollSPC_SR(
                    SPC_Idle,
                    SPC_SR_Timeout);

                if (false == pollResult)
                {
                    throw new Exception("PSoC3 Write Once NVL byte read operation failure");
                }
            }
            // Device bytes and file bytes both go through BitConverter in the same byte order, so
            // comparing the two 32-bit values is the same as comparing the four bytes.
            NVL32BitLatchData = BitConverter.ToUInt32(data, 0);

            // Get the data from the hex file
            if (false == getHexFileData(WriteOnceNVLConfigFileAdrs, 4, argCfg))
            {
                throw new Exception("Write Once NVL configuration data missing from Hex file");
            }

            // Convert Hex file data to an unsigned int equivalent value
            NVLfileData = BitConverter.ToUInt32(argCfg, 0);

            // Writes only when the values differ. The load and write steps are the same as for the
            // user NVL, but use array 248 and never re-enter test mode.
            if ((NVLfileData != NVL32BitLatchData))
            {
                for (uint cnt = 0; cnt < 4; cnt++)
                {
                    writeSPC_CPU_DATAcmd(LoadByteOpCode);

                    encodeDPAPaccess(
                        WriteOnceNVLarrayID,
                        APACC_DATA_RW,
                        DP_AP_Write,
                        m_DRbytes,
                        m_DPAPACC_DataBuf);
                    writeAPACCAdrsData(
                        m_APACC_SPCDATAadrsBuf,
                        m_DPAPACC_DataBuf);

                    encodeDPAPaccess(
                        cnt,
                        APACC_DATA_RW,
                        DP_AP_Write,
                        m_DRbytes,
                        m_DPAPACC_DataBuf);
                    writeAPACCAdrsData(
                        m_APACC_SPCDATAadrsBuf,
                        m_DPAPACC_DataBuf);

                    encodeDPAPaccess(
                        argCfg[cnt],
                        APACC_DATA_RW,
                        DP_AP_Write,
                        m_DRbytes,
                        m_DPAPACC_DataBuf);
                    writeAPACCAdrsData(
                        m_APACC_SPCDATAadrsBuf,
                        m_DPAPACC_DataBuf);

                    // Poll until Idle or Timeout out
                    pollResult = pollSPC_SR(
                        SPC_Idle,
                        SPC_SR_Timeout );

                    if (false == pollResult)
                    {
                        throw new Exception("PSoC3 Write Once NVL load byte operation failure");
                    }
                }
                // Write the data string above into a Write Once NVL
                writeSPC_CPU_DATAcmd(WriteNVLOpCode);

                encodeDPAPaccess(
                    WriteOnceNVLarrayID,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);
                writeAPACCAdrsData(
                    m_APACC_SPCDATAadrsBuf,
                    m_DPAPACC_DataBuf);

                pollResult = pollSPC_SR(
                    SPC_Idle,
                    SPC_SR_Timeout);

                if (false == pollResult)
                {
                    throw new Exception("PSoC3 Write Once NVL write operation failure");
                }
            }
            
        }    // End programWriteOnceNVL

        /// <summary>
        /// programFlashProtect
        /// </summary>
        private void programFlashProtect()
        {
            byte[] flashProtectData = new byte[1];
            // One protection byte covers four rows: 256 rows give 64 bytes and 64 rows give 16.
            int maxIndx = m_FlashRows / 4;
            int cnt = 0;
            bool pollResult;

            // Read Die temperature
            readDieTemp();

            // LoadRow with array argument 0, followed by m_BytesPerRow data bytes: the file's
            // protection bytes, then zeros, 192 of them for 256 rows at 256 bytes per row or 224
            // at 288.
            writeSPC_CPU_DATAcmd(LoadRowOpCode);

            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            for (; cnt < maxIndx; cnt++)
            {
                if (false == getHexFileData((uint)(FlashProtectFileAdrs + cnt), 1, flashProtectData))
                {
                    throw new Exception("Flash Protect data missing from Hex file");
                }

                encodeDPAPaccess(
                    flashProtectData[0],
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);
                writeAPACCAdrsData(
                    m_APACC_SPCDATAadrsBuf,
                    m_DPAPACC_DataBuf);
            }

            // cnt continues from the file bytes, so the total written is exactly m_BytesPerRow.
            for (; cnt < m_BytesPerRow; cnt++)
            {
                encodeDPAPaccess(
                    0x00000000,
                    APACC_DATA_RW,
                    DP_AP_Write,
                    m_DRbytes,
                    m_DPAPACC_DataBuf);
                writeAPACCAdrsData(
                    m_APACC_SPCDATAadrsBuf,
                    m_DPAPACC_DataBuf);
            }

            // Commits the loaded row with arguments 0, 0, then the sign and magnitude read by
            // readDieTemp at the top of this method.
            writeSPC_CPU_DATAcmd(ProgProtectRowOpCode);

            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                m_DieTempSign,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                m_DieTempMagnitude,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            // Poll until Idle or time out
            pollResult = pollSPC_SR(
                SPC_Idle,
                SPC_SR_Timeout);

            if (false == pollResult)
            {
                throw new Exception("PSoC3 Program Flash Protect operation failure");
            }

            return;
        }    // End programFlashProtect

        /// <summary>
        /// Verify Flash protection data written during programFlashProtect()
        /// </summary>
        private void verifyFlashProtect()
        {
            int maxIndx = m_FlashRows / 4;
            int cnt = 0;
            byte[] data = new byte[maxIndx];
            byte[] fileData = new byte[maxIndx];
            bool pollResult;

            // All maxIndx file bytes are fetched before any device access, so missing file data
            // fails before the read command is sent.
            if (false == getHexFileData(FlashProtectFileAdrs, maxIndx, fileData))
            {
                throw new Exception("Flash Protect data missing from Hex file");
            }

            // ReadHiddenRow with two zero arguments; after DataReady, the row streams out one byte
            // per query scan.
            writeSPC_CPU_DATAcmd(ReadHiddenRowOpCode);

            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            pollResult = pollSPC_SR(
                SPC_DataReady,
                SPC_SR_Timeout);

            if (false == pollResult)
            {
                throw new Exception("PSoC3 Flash Protect read operation failure");
            }

            // Read the first byte through the SPC data register, the rest through IO bytes
            data[cnt++] = readSPC_CPU_DATA();
            for (; cnt < maxIndx; cnt++)
            {
                data[cnt] = readAPACCbyte();
            }
            // The drain count is fixed at 256, independent of m_BytesPerRow.
            for (; cnt < 256; cnt++) // read out the remaining bytes of the row without keeping them
            {
                readAPACCbyte();
            }

            for (cnt = 0; cnt < maxIndx; cnt++)
            {
                if (data[cnt] != fileData[cnt])
                {
                    string exceptionRaw = @"Flash Protect Data compare error: Byte {0} Data = 0x{1:x2} File = 0x{2:x2}";
                    string exceptionString = string.Format( exceptionRaw, cnt, data[cnt], fileData[cnt] );
                    throw new Exception(exceptionString);
                }
            }
        }    // End verifyFlashProtect

     
        /// <summary>
        /// validateChecksum ensures PSoC3 Flash contents are
        /// accurate with the implementation source in binary
        /// </summary>
        private void validateChecksum()
        {
            byte[] fileChecksum = new byte[2];
            byte[] data = new byte[4];
            bool pollResult;

            if (false == getHexFileData(ChksumFileAdrs, 2, fileChecksum))
            {
                throw new Exception("Checksum data missing from Hex file");
            }

            // GetChecksum takes four zero bytes and the last row number, 127 for 128 rows, and
            // answers with four bytes.
            writeSPC_CPU_DATAcmd(GetChecksumOpCode);

            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);
            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);
            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);
            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);
            encodeDPAPaccess(
                (uint)(m_FlashRows - 1),
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            // Poll until Data Ready or time out
            pollResult = pollSPC_SR(
                SPC_DataReady,
                SPC_SR_Timeout );

            if (false == pollResult)
            {
                throw new Exception("PSoC3 Checksum SPC_SR not Ready");
            }

            // Read the device calculated checksum
            data[0] = readSPC_CPU_DATA();
            for (int cnt = 1; cnt < 4; cnt++)
            {
                data[cnt] = readAPACCbyte();
            }

            // Poll until Idle or time out
            pollResult = pollSPC_SR(
                SPC_Idle,
                SPC_SR_Timeout);

            if (false == pollResult)
            {
                throw new Exception("PSoC3 Checksum SPC_SR not Idle");
            }

            // Compare the lower 16 bits with the file checksum
            if ((data[2] != fileChecksum[0]) || (data[3] != fileChecksum[1]))
            {
                // data[2] is matched with the first file byte and data[3] with the second; on a
                // mismatch both pairs are printed as hex.
                string exceptionRaw = @"Checksum compare error: File = 0x{0:x2}{1:x2} Data = 0x{2:x2}{3:x2}";
                string exceptionString = string.Format(exceptionRaw, fileChecksum[0], fileChecksum[1], data[2], data[3]);
                throw new Exception(exceptionString);
            }
        }    // End validateChecksum

        /// <summary>
        /// setByteAccessMode for DPACC four byte wide bus
        /// </summary>
        /// <param name="mode"></param>
        private void setByteAccessMode(uint mode)
        {
            // Holds the DPACC instruction for the target, built on each call.
            byte[] APACC_IRbuf = new byte[m_IRbytes];
            LenVal IR = new LenVal();

            encodeIRbuffer(
                PSoC3_DPACCcmd,
                m_IRbytes,
                APACC_IRbuf);

            // The mode goes to DPACC register select 1 through the shared m_DPAPACC_DataBuf,
            // replacing whatever that buffer held.
            encodeDPAPaccess(
                mode,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);

            // Transition TAP to ShiftIR via Exit2IR state
            m_EepromLatch.Ctrl(17, m_ExitXRtoShiftIRbuf);
            IR.Val = APACC_IRbuf;
            IR.Len = (short)m_IRbytes;
            ShiftJtagIoData(m_IRbits, IR, null, 1);

            // Write the access mode
            m_EepromLatch.Ctrl(17, m_ExitXRtoShiftDRbuf);
            IR.Val = m_DPAPACC_DataBuf;
            IR.Len = (short)m_DRbytes;
            ShiftJtagIoData(m_DRbits, IR, null, 1);

            // Transition TAP to ShiftIR via Exit2IR state
            m_EepromLatch.Ctrl(17, m_ExitXRtoShiftIRbuf);
            // Ends with the APACC instruction loaded again, which every writeAPACCAdrsData call
            // that follows depends on.
            IR.Val = m_APACC_IRbuf;
            IR.Len = (short)m_IRbytes;
            ShiftJtagIoData(m_IRbits, IR, null, 1);
        }    // End setByteAccessMode

        /// <summary>
        /// Enable debug on chip
        /// </summary>
        private void enableOnChipAccess()
        {
            // Each configuration helper is one address scan in m_APACC_AdrsBuf and one data scan
            // in m_DPAPACC_DataBuf, sent together by writeAPACCAdrsData; none reads anything back.
            encodeDPAPaccess(
                DoCAdrs,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);

            encodeDPAPaccess(
                DoCData,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

        }    // End enableOnChipAccess

        /// <summary>
        /// haltCPU
        /// </summary>
        private void haltCPU()
        {
            // Writes 1 to HaltCpuAdrs; configureTargetDevice runs it after the on-chip access
            // write and before the subsystem and clock writes.
            encodeDPAPaccess(
                HaltCpuAdrs,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);

            encodeDPAPaccess(
                HaltCpuData,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

        }    // End haltCPU

        /// <summary>
        /// enableSubSystems for internal vco, etc
        /// </summary>
        private void enableSubSystems()
        {
            // Writes 0xBF to SSenableAdrs while byte access mode is set, since
            // configureTargetDevice selects byte access first.
            encodeDPAPaccess(
                SSenableAdrs,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);

            encodeDPAPaccess(
                SSenableData,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

        }    // End enableSubSystems

        /// <summary>
        /// Enable IMO track feature, eliminates track feature phantom register setting errors
        /// IMO track feature behaves erratically when turned on under DMA active conditions
        /// </summary>
        private void setIMO_24MHz()
        {
            // Writes 2 to IMOsetAdrs; configureTargetDevice runs it last, after the subsystem
            // enable.
            encodeDPAPaccess(
                IMOsetAdrs,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            encodeDPAPaccess(
                IMOsetData,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

        }     // End setIMO_24MHz

        /// <summary>
        /// Enable pull-up drive mode
        /// </summary>
        private void pullUpDriveMode()
        {
            // Four address and data pairs in fixed order, three drive mode registers and then the
            // XRES pin register; programDeviceConfigNVL runs this before its NVL reads.
            encodeDPAPaccess(
                DriveModeAdrs0,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            encodeDPAPaccess(
                DriveModeData0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);


            encodeDPAPaccess(
                DriveModeAdrs1,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            encodeDPAPaccess(
                DriveModeData1,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                DriveModeAdrs2,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            encodeDPAPaccess(
                DriveModeData2,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                GPIO_XRES_PinAdrs,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            encodeDPAPaccess(
                GPIO_XRES_PinData,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

        }    // End pullUpDriveMode

        /// <summary>
        /// Get the die temperature bytes needed for erase/programming
        /// </summary>
        private void readDieTemp()
        {
            bool pollResult;

            // Sends one argument byte, 3. After DataReady, the first result byte is stored as the
            // sign and the next as the magnitude, then Idle is awaited before returning.
            writeSPC_CPU_DATAcmd(ReadDieTempOpCode);

            encodeDPAPaccess(
                0x00000003,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                        m_APACC_SPCDATAadrsBuf,
                        m_DPAPACC_DataBuf);

            pollResult = pollSPC_SR(
                SPC_DataReady,
                SPC_SR_Timeout);

            if (false == pollResult)
            {
                throw new Exception("PSoC3 Die temperature data ready failure");
            }

            m_DieTempSign = readSPC_CPU_DATA();
            m_DieTempMagnitude = readAPACCbyte();

            pollResult = pollSPC_SR(
                SPC_Idle,
                SPC_SR_Timeout);

            if (false == pollResult)
            {
                throw new Exception("PSoC3 Die temperature read operation failure");
            }
        }    // End readDieTemp

        /// <summary>
        /// Enable DMA op by successive write transactions to internal master addr space
        /// </summary>
        private void enableDMArequest(int channel)
        {
            // Use channel 0 for even rows
            // Use channel 1 for odd rows

            // Channel status
            encodeDPAPaccess(
                (uint)(PHUB_CH0_STATUS + (channel << 4)),
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            // Channel 0 writes 0 to its status register and channel 1 writes 0x100; each register
            // address is offset by channel as listed with the PHUB constants.
            encodeDPAPaccess(
                (uint)(channel << 8),
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

            // Write basic config
            encodeDPAPaccess(
                (uint)(PHUB_CH0_BASIC_CFG + (channel << 4)),
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            // Basic configuration 0x21, CFG0 0x80 and CFG1 0 are the same for both channels.
            encodeDPAPaccess(
                0x21,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

            // Set up pointers to config bytes and buffers
            encodeDPAPaccess(
                (uint)(PHUB_CFGMEM0_CFG0 + (channel << 3)),
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            encodeDPAPaccess(
                0x80,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                (uint)(PHUB_CFGMEM0_CFG1 + (channel << 3)),
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            encodeDPAPaccess(
                0,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                (uint)(PHUB_TDMEM0_ORIG_TD0 + (channel << 3)),
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            // First descriptor word: BaseTransferCount plus m_BytesPerRow.
            encodeDPAPaccess(
                (uint)(BaseTransferCount + m_BytesPerRow),
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                (uint)(PHUB_TDMEM0_ORIG_TD1 + (channel << 3)),
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            // Second descriptor word: 0x47200000 for channel 0 and 0x47200200 for channel 1, the
            // same 0x200 step that separates the two SRAM row bases.
            encodeDPAPaccess(
                (0x47200000 + ((uint)(channel) << 9)),
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);

            // Wait for the SPC to go idle
            if (false == pollSPC_SR(SPC_Idle, SPC_SR_Timeout))
            {
                // The channel is fully set up before this Idle wait, and the ACTION write below
                // fires only once the SPC has finished the previous row; a timeout names the
                // channel.
                string exceptionRaw = @"PSoC3 DMA request failure during DMA channel {0} setup";
                string exceptionString = string.Format(exceptionRaw, channel);
                throw new Exception(exceptionString);
            }

            // Make DMA request
            encodeDPAPaccess(
                (uint)(PHUB_CH0_ACTION + (channel << 4)),
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);
            encodeDPAPaccess(
                0x01,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_AdrsBuf,
                m_DPAPACC_DataBuf);
        }    // End enableDMArequest

        /// <summary>
        /// The three SWD bits are switched to nTRST_TDI, TCK and TMS
        /// </summary>
        private void switchSWDtoJTAG()
        {
            // Hold the SWD PSoC3 in reset
            m_EepromLatch.Set(InterfaceResetByteLen, m_ResetBuf, 56);

            // Shift the SWD to JTAG sequence on TMS
            m_EepromLatch.Ctrl(17, m_SWDtoJTAGbuf);

            // Hold the Scan Chain in Test Logic Reset
            m_EepromLatch.Set(TAPtoTLRbyteLen, m_TAPtoTLRbuf, TAPtoTLRbitLen);
        }
        /// <summary>
        /// Begin the sequence for programming the chip
        /// </summary>
        private void prepareDeviceReset()
        {
            // Leaves APACC in the target's IR and TC_PM_CTRL_RegAddr in its address register, so
            // the first replayed segment, a gen_tcr_bit data scan, writes to that address.
            LenVal IR = new LenVal();
            // APACC Write Address Address Space Register
            encodeDPAPaccess(
                TC_PM_CTRL_RegAddr,
                APACC_TRNS_ADDR,
                DP_AP_Write,
                m_DRbytes,
                m_APACC_AdrsBuf);

            // Transition TAP from TLR to ShiftIR
            m_EepromLatch.Ctrl(17, m_TLRtoShiftIRbuf);
            IR.Val = m_APACC_IRbuf;
            IR.Len = (short)m_IRbytes;
            ShiftJtagIoData(m_IRbits, IR, null, 1);

            // APACC Address load above
            m_EepromLatch.Ctrl(17, m_ExitXRtoShiftDRbuf);
            IR.Val = m_APACC_AdrsBuf;
            IR.Len = (short)m_DRbytes;
            ShiftJtagIoData(m_DRbits, IR, null, 1);

            // The last move uses control code 18 instead of the 17 passed with every other TMS
            // buffer in this class.
            m_EepromLatch.Ctrl(18, m_ExitXRtoShiftDRbuf);
        }    // End prepareDeviceReset

        /// <summary>
        /// Starts the prepared test mode sequence, shifts an APACC query and
        /// checks the acknowledge.
        /// </summary>
        /// <param name="timeout"></param>
        /// <returns>true if the device acknowledged before the timeout expired</returns>
        private bool resetProgramTestMode(double timeout)
        {
            LenVal X = new LenVal();
            LenVal Z = new LenVal();
            bool ackResponse;
            bool timedOut;

            try
            {
                // Z receives the captured response; X is the fixed read query.
                Z.Len = (short)m_DRbytes;
                Z.Val = new byte[m_DRbytes];

                X.Val = m_APACC_QueryBuf;
                X.Len = (short)m_DRbytes;

                // The timer is created just before playback starts, so the window covers the
                // replayed sequence.
                DelayTimer bootTimer = new DelayTimer(timeout);

                m_EepromLatch.Ctrl((int)LatchAction.StartPollTtd);

                // DelayDone is sampled once, right after StartPollTtd returns; a true result makes
                // the try fail even if the acknowledge is good.
                timedOut = bootTimer.DelayDone();

                ShiftJtagIoData(m_DRbits, X, Z, 1);

                // Checks the three acknowledge bits of the captured query response.
                ackResponse = readAckResponseOK(m_DRbytes, Z.Val);
            }
            catch (Exception)
            {
                // Any exception from the latch or the shift counts as a failed try, so
                // testModeEntry goes on retrying instead of aborting.
                ackResponse = false;
                timedOut = true;
            }

            return ackResponse && !timedOut;
        }    // End resetProgramTestMode

        /// <summary>
        /// This method converts an integer representation of pin logic
        /// levels into a TMS byte array.
        /// </summary>
        /// <param name="TMSvalue"></param>
        /// <param name="bytelen"></param>
        /// <param name="bufPtr"></param>
        private void encodeTMSbuffer(
            uint TMSvalue,
            int bytelen,
            byte[] bufPtr)
        {
            int indx;
            uint mask;
            // The first mask is 1 << (bytelen - 2), so a bytelen above 33 would shift a 32-bit
            // mask past its width.
            System.Diagnostics.Debug.Assert(bytelen < 34);

            indx = 0;
            // The shift binds after the subtraction, so the mask starts at bit bytelen - 2 and
            // halves down to bit 0, writing from index 1. For length 6 the mask takes 0x10, 8, 4,
            // 2, 1, and byte 0 ends as 5.
            for (mask = (uint)1 << bytelen - 2; mask != 0; mask /= 2)
            {
                indx++;
                if (0 != (TMSvalue & mask))
                {
                    bufPtr[indx] = (byte)((uint)(PinState.Hi));
                }
                else
                {
                    bufPtr[indx] = (byte)((uint)(PinState.Lo));
                }
            }
            // Byte 0 holds the number of TMS bits, which allocateTestModeBytes passes to the latch
            // as the TMS reservation.
            bufPtr[0] = (byte)indx;

        }    // End encodeTMSbuffer
        /// <summary>
        /// encodeIRbuffer...Composes an IRbuffer that preceeds the APACC data path in the IR 
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="byteLen"></param>
        /// <param name="bufPtr"></param>
        private void encodeIRbuffer(
            int cmd,
            int byteLen,
            byte[] bufPtr)
        {
            // Create IR scan chain by building a buffer of all target devices 
            // (downstream devices then io device then upstream devices)
            int totalDevices = m_DownstreamDevices + m_UpstreamDevices + 1;
            // Devices are packed from the last byte backwards, two per byte, with the earlier one
            // in the low nibble: downstream BYPASS codes first, then the command, then upstream
            // BYPASS. With 1 downstream, 2 upstream and 0xA in 2 bytes, the result is {0xFF,
            // 0xAF}.
            int NumDownstreamDevices = m_DownstreamDevices;
            int NumUpstreamDevices = m_UpstreamDevices;
            int cmdNotLoaded = 1;
            int indx;

            for (int cnt = 0; cnt < byteLen; cnt++)
            {
                bufPtr[cnt] = 0;
            }

            indx = byteLen - 1;
            for (int cnt = 0; cnt < totalDevices; cnt++)
            {
                byte irCmd = 0;
                if (NumDownstreamDevices > 0)
                {
                    irCmd = (byte)((uint)(PSoC3_BYPASScmd));
                    NumDownstreamDevices--;
                }
                else if (0 != cmdNotLoaded)
                {
                    irCmd = (byte)((uint)(cmd));
                    cmdNotLoaded = 0;
                }
                else if (NumUpstreamDevices > 0)
                {
                    irCmd = (byte)((uint)(PSoC3_BYPASScmd));
                    NumUpstreamDevices--;
                }
                // Pack 4 bits per device into the buffer
                if ((cnt % 2) == 0)
                {
                    bufPtr[indx] = irCmd;
                }
                else
                {
                    // An odd position fills the high nibble and then steps to the previous byte;
                    // with an odd device count, the last byte filled keeps 0 in its high nibble.
                    bufPtr[indx] = (byte)(bufPtr[indx] | (uint)(irCmd << 4));
                    indx--;
                }
            }

        }    // End encodeIRbuffer

        /// <summary>
        /// encodeDPAPaccess
        /// </summary>
        /// <param name="dataVal"></param>
        /// <param name="regSlct"></param>
        /// <param name="rw"></param>
        /// <param name="byteLen"></param>
        /// <param name="bufPtr"></param>
        private void encodeDPAPaccess(
            uint dataVal,
            uint regSlct,
            uint rw,
            int byteLen,
            byte[] bufPtr)
        {
            int indx;
            int bitPtr;

            // The whole buffer is cleared first, so the bypass bits of the other devices shift out
            // as 0.
            for (int cnt = 0; cnt < byteLen; cnt++)
            {
                bufPtr[cnt] = 0;
            }

            // Select DP or AP scan chain
            indx = byteLen - 1;
            // Target bits start m_DownstreamDevices bits into the last byte, moving one byte back
            // per 8 bits; with 10 downstream devices they start at bit 2 of the second-to-last
            // byte.
            bitPtr = m_DownstreamDevices;
            for (; bitPtr > 7; bitPtr -= 8) { indx--; }
            // From there the order is rw, select bit 0, select bit 1, then data bits 0 to 31,
            // rising through each byte and stepping back a byte after bit 7. With no downstream
            // devices, a write of 5 to select 3 makes the last byte 0x2E.
            bufPtr[indx] = (byte)(rw << bitPtr++);

            // Select one of 4 interface registers
            for (int cnt = 0; cnt < DP_AP_RegisterSelectShift; cnt++)
            {
                if (bitPtr > 7)
                {
                    bitPtr -= 8;
                    indx--;
                }
                bufPtr[indx] |= (byte)(((regSlct >> cnt) & 0x01) << bitPtr);
                bitPtr++;
            }

            // Load 32 register value bits
            for (int cnt = 0; cnt < DP_AP_DataShift; cnt++)
            {
                if (bitPtr > 7)
                {
                    bitPtr -= 8;
                    indx--;
                }
                bufPtr[indx] |= (byte)(((dataVal >> cnt) & 0x00000001) << bitPtr);
                bitPtr++;
            }
        }    // End encodeDPAPaccess

        /// <summary>
        /// writeSPC_CPU_DATAcmd
        /// Writes the key bytes and the opcode to the SPC data register
        /// </summary>
        /// <param name="opcode"></param>
        private void writeSPC_CPU_DATAcmd(
            uint opcode)
        {
            // Three writes to SPC_CPU_DATA, each a full address scan plus data scan; callers then
            // write the command's argument bytes to the same address in the same way.
            encodeDPAPaccess(
                KeyByte1,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            // The second key byte depends on the opcode: ReadByteOpCode gives 0xD6 and
            // WriteNVLOpCode gives 0xD9.
            encodeDPAPaccess(
                (KeyByte2 + opcode) & OpCodeCmdMask,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);

            encodeDPAPaccess(
                opcode,
                APACC_DATA_RW,
                DP_AP_Write,
                m_DRbytes,
                m_DPAPACC_DataBuf);
            writeAPACCAdrsData(
                m_APACC_SPCDATAadrsBuf,
                m_DPAPACC_DataBuf);
        }    // End writeSPC_CPU_DATAcmd

        /// <summary>
        /// readAckResponseOK compares the acknowledge bits to the AckOK constant
        /// </summary>
        /// <param name="byteLen"></param>
        /// <param name="bufPtr"></param>
        /// <returns></returns>
        private bool readAckResponseOK(
            int byteLen,
            byte[] bufPtr)
        {
            byte response;
            bool returnResponse = false;

            // Above 5 downstream devices the three bits may cross a byte boundary, so they are
            // gathered one at a time. Up to 5, they fit in the last byte and one shift is enough.
            // Example: 2 downstream devices and a last byte of 0x08 shift to 0b10, which equals
            // AckOK.
            if (5 < m_DownstreamDevices)
            {
                int indx;
                int bitPtr;

                indx = byteLen - 1;
                response = 0x00;
                bitPtr = m_DownstreamDevices;
                for (int cnt = 0; cnt < AckBits; cnt++)
                {
                    while (bitPtr > 7)
                    {
                        indx--;
                        bitPtr -= 8;
                    }
                    response |=
                        (byte)(((bufPtr[indx] >> bitPtr) & 0x01) << cnt);
                    bitPtr++;
                }
                if ((response & AckMask) == AckOK)
                {
                    returnResponse = true;
                }
            }
            else
            {
                response = (byte)(bufPtr[byteLen - 1] >>
                    m_DownstreamDevices);
                if ((response & AckMask) == AckOK)
                {
                    returnResponse = true;
                }
            }

            return returnResponse;
        }    // End readAckResponseOK

        /// <summary>
        /// writeAPACCAdrsData...writes to the APACC_TRNS_ADDR Addr and the APACC_DATA_RW Data space.
        /// Each DR path is preceeded by the ExitXRtoShiftDR buffer.
        /// </summary>
        /// <param name="adrsBufr"></param>
        /// <param name="dataBufr"></param>
        private void writeAPACCAdrsData(
        byte[] adrsBufr,
        byte[] dataBufr)
        {
            // The address is shifted again on every call even when it has not changed, so each
            // data scan goes to the address sent with it.
            LenVal X = new LenVal();
            // Transition to shiftDR
            m_EepromLatch.Ctrl(17, m_ExitXRtoShiftDRbuf);

            X.Val = adrsBufr;
            X.Len = (short)m_DRbytes;
            ShiftJtagIoData(m_DRbits, X, null, 1);

            m_EepromLatch.Ctrl(17, m_ExitXRtoShiftDRbuf);

            X.Val = dataBufr;
            X.Len = (short)m_DRbytes;
            ShiftJtagIoData(m_DRbits, X, null, 1);

        }    // End writeAPACCAdrsData

        /// <summary>
        /// Gets the next byte from the APACC
        /// </summary>
        /// <returns></returns>
        private byte readAPACCbyte()
        {
            LenVal X = new LenVal();
            LenVal RESPONSE = new LenVal();
            byte rtnVal = 0x00;

            // Transition to shiftDR through Run-Test/Idle
            m_EepromLatch.Ctrl(17, m_ExitXRtoRTItoShiftDRbuf);

            // The read query goes out and the captured bits land in m_DPAPACC_DataBuf, so anything
            // encoded there before is lost; the write paths encode that buffer again before each
            // use.
            X.Val = m_APACC_QueryBuf;
            X.Len = (short)m_DRbytes;

            RESPONSE.Val = m_DPAPACC_DataBuf;
            RESPONSE.Len = (short)m_DRbytes;

            ShiftJtagIoData(m_DRbits, X, RESPONSE, 1);

            // Here bitPtr is the byte index and indx the bit position. Data starts after the
            // downstream bypass bits and the three acknowledge bits. With 2 downstream devices,
            // result bits 0 to 2 come from bits 5 to 7 of the last byte and bits 3 to 7 from bits
            // 0 to 4 of the byte before.
            int bitPtr = m_DRbytes - 1;
            int indx = m_DownstreamDevices + 3;

            for (int cnt = 0; (uint)cnt < 8; cnt++)
            {
                while (indx > 7)
                {
                    bitPtr--;
                    indx -= 8;
                }

                rtnVal |= (byte)(((m_DPAPACC_DataBuf[bitPtr] >> indx) &
                    0x01) << cnt);

                indx++;
            }

            return rtnVal;

        }    // End readAPACCbyte

        /// <summary>
        /// pollSPC_SR polls the PSoC3_SPC_SR[7:0] status until done or timeout
        /// </summary>
        /// <returns>true if we got a satisfied result in a timely manner</returns>
        private bool pollSPC_SR(
            byte doneStatus,
            double timeout)
        {
            LenVal IR = new LenVal();
            byte result;

            // Points the APACC address at SPC_SR first. After the discarded read, each query
            // returns one status byte until it equals doneStatus or the timer reports done.
            m_EepromLatch.Ctrl(17, m_ExitXRtoShiftDRbuf);
            IR.Val = m_APACC_SPCSRadrsBuf;
            IR.Len = (short)m_DRbytes;
            ShiftJtagIoData(m_DRbits, IR, null, 1);

            // First value does not contain the status
            readAPACCbyte();

            DelayTimer pollingDelayTimer = new DelayTimer(timeout);

            do
            {
                result = readAPACCbyte();

            } while (
                result != doneStatus &&
                 false == pollingDelayTimer.DelayDone());

            // The last byte read decides the result, so a match on the final read before the
            // timeout still counts as success.
            return result == doneStatus;
        }    // End pollSPC_SR

        /// <summary>
        /// readSPC_CPU_DATA
        /// </summary>
        /// <returns></returns>
        private byte readSPC_CPU_DATA()
        {
            // Moves the APACC address to SPC_CPU_DATA; later readAPACCbyte calls keep reading
            // there until a status poll moves it to SPC_SR.
            LenVal X = new LenVal();

            // Prepare Address for DR scan
            m_EepromLatch.Ctrl(17, m_ExitXRtoShiftDRbuf);
            X.Val = m_APACC_SPCDATAadrsBuf;
            X.Len = (short)m_DRbytes;
            ShiftJtagIoData(m_DRbits, X, null, 1);

            // Discard the first byte
            readAPACCbyte();

            // Read data value
            return readAPACCbyte();
        }    // End readSPC_CPU_DATA

        #endregion

        #region Hex file parser private methods

        /// <summary>
        /// Parses the Intel hex file into the address/data container
        /// </summary>
        /// <param name="srcHexFile"></param>
        private void processHexFile(string srcHexFile)
        {
            StreamReader reader;
            string line;
            // Ends holding the key of the last data record parsed.
            uint fileAdrs = NullFileAdrs;
            uint rcrdAdrs;
            uint extndAdrs = 0;
            // Counts lines read, including a failing one, for the error message.
            uint lineNumber = 0;
            int indx;
            int status = NoError;
            ushort rcrdLen = 0;
            ushort rcrdType;
            byte chksum;
            bool eofFound = false;

            // Earlier records are dropped first, so each parse starts with an empty m_AdrsData.
            clearHexFileData();

            try
            {
                // The file is opened twice: a FileStream kept in m_InStream and a separate
                // StreamReader on the same path, both closed in finally. An open failure is
                // rethrown with the path as its message.
                m_InStream = new FileStream(srcHexFile, FileMode.Open, FileAccess.Read, FileShare.Read);
                reader = new StreamReader(srcHexFile);
            }
            catch (Exception ex)
            {
                throw new Exception(srcHexFile, ex);
            }

            try
            {
                // Lines after the end-of-file record are never read.
                while (!eofFound && reader.Peek() >= 0)
                {
                    lineNumber++;
                    // Upper-casing lets lowercase hex digits through decodeByteVal. An empty line
                    // has no character 0 and throws from the index before the ':' test.
                    line = reader.ReadLine().ToUpper();
                    indx = 0;
                    chksum = 0;

                    if (':' != line[indx++])
                    {
                        status = IllFormedLine;
                        break;
                    }

                    // A line is ':' followed by hex byte pairs: length, two address bytes, type,
                    // data, checksum. Every decoded byte is added into chksum.
                    rcrdLen = decodeByteVal(line, ref indx, ref chksum);
                    rcrdAdrs = decodeByteVal(line, ref indx, ref chksum);
                    rcrdAdrs <<= 8;
                    rcrdAdrs |= decodeByteVal(line, ref indx, ref chksum);
                    rcrdType = decodeByteVal(line, ref indx, ref chksum);

                    switch (rcrdType)
                    {
                        case DataRcrd:
                            if (rcrdLen == 0)
                            {
                                status = IllFormedLine;
                            }
                            else
                            {
                                m_DataRcrd = new List<byte>(rcrdLen);
                                for (int cnt = 0; cnt < rcrdLen; cnt++)
                                {
                                    m_DataRcrd.Add(decodeByteVal(line, ref indx, ref chksum));
                                }
                                // Record checksum
                                decodeByteVal(line, ref indx, ref chksum);
                                // The key takes the extended address in its upper 16 bits and the
                                // record address plus one in the lower: a record at 0x0000 after
                                // extended address 0x9030 gets key 0x90300001. A second record
                                // with the same key makes SortedList.Add throw.
                                fileAdrs = (extndAdrs << 16) | (rcrdAdrs + 1);
                                m_AdrsData.Add(fileAdrs, m_DataRcrd);
                            }
                            break;
                        case EofRcrd:
                            // The end-of-file record must have length 0 and address 0; its
                            // checksum byte is still decoded so that the sum can be checked.
                            decodeByteVal(line, ref indx, ref chksum);
                            eofFound = true;
                            if (rcrdLen != 0 || rcrdAdrs != 0)
                            {
                                status = IllFormedLine;
                            }
                            break;
                        case ExtndAdrsRcrd:
                            // An extended-address record sets the upper 16 bits for all data
                            // records after it: ':0200000490303A' sets 0x9030, and 02 + 00 + 00 +
                            // 04 + 90 + 30 + 3A = 0x100 leaves chksum at 0.
                            extndAdrs = decodeByteVal(line, ref indx, ref chksum);
                            extndAdrs <<= 8;
                            extndAdrs |= decodeByteVal(line, ref indx, ref chksum);
                            decodeByteVal(line, ref indx, ref chksum);
                            if (2 != rcrdLen && rcrdAdrs != 0)
                            {
                                status = IllFormedLine;
                            }
                            break;
                        default:
                            status = IllFormedLine;
                            break;
                    }

                    if (status != NoError)
                    {
                        break;
                    }

                    // On a valid line, all bytes including the checksum sum to 0 modulo 256.
                    if (chksum != 0)
                    {
                        status = ChecksumFailed;
                        break;
                    }

                    // Any characters after the checksum also reject the line.
                    if (line.Length != indx)
                    {
                        status = IllFormedLine;
                        break;
                    }
                }

                // Reaching the end of the stream without an end-of-file record is an error.
                if (!eofFound && status == NoError)
                {
                    status = NoEof;
                }

                if (status == NoError)
                {
                    m_MinCacheAdrs = fileAdrs;
                    m_MaxCacheAdrs = fileAdrs + rcrdLen - 1;
                }
                else
                {
                    // On failure the cache window is cleared and the message gives the line count
                    // reached; records parsed before the bad line stay in m_AdrsData until the
                    // next clearHexFileData.
                    m_MinCacheAdrs = m_MaxCacheAdrs = NullFileAdrs;
                    string exceptionString = string.Format("Error at line {0} in {1}", lineNumber.ToString(), srcHexFile);
                    throw new Exception(exceptionString);
                }
            }
            finally
            {
                reader.Close();
                m_InStream.Close();
            }
        }    // End processHexFile

        /// <summary>
        /// Decodes two hex digits into a byte and adds it to the checksum
        /// </summary>
        /// <param name="str"></param>
        /// <param name="indx"></param>
        /// <param name="chksum"></param>
        /// <returns></returns>
        private byte decodeByteVal(string str, ref int indx, ref byte chksum)
        {
            // Reads two characters at indx and advances it by two: '9' and 'A' give 0x9A. A
            // character outside 0-9 and A-F throws a plain Exception, and a line that is too short
            // throws from the string index. The value is added to chksum modulo 256.
            byte val = 0;

            for (int cnt = 0; cnt < 2; cnt++)
            {
                char digit = str[indx++];

                val <<= 4;
                if (digit >= '0' && digit <= '9')
                {
                    val |= (byte)(digit - '0');
                }
                else if (digit >= 'A' && digit <= 'F')
                {
                    val |= (byte)(digit - 'A' + 10);
                }
                else
                {
                    throw new Exception();
                }
            }

            chksum = (byte)(chksum + val);
            return val;
        }    // End decodeByteVal

        /// <summary>
        /// Releases the parsed hex file data
        /// </summary>
        private void clearHexFileData()
        {
            // Each record list is detached from its key before Clear empties the container.
            IList<uint> keys = m_AdrsData.Keys;

            for (int cnt = 0; cnt < keys.Count; cnt++)
            {
                m_AdrsData[keys[cnt]] = null;
            }
            m_AdrsData.Clear();
        }    // End clearHexFileData

        /// <summary>
        /// Copies hex file data starting at a file address
        /// </summary>
        /// <param name="fileAdrs"></param>
        /// <param name="numBytes"></param>
        /// <param name="data"></param>
        /// <returns>true if all bytes were found</returns>
        private bool getHexFileData(uint fileAdrs, int numBytes, byte[] data)
        {
            bool found = true;

            // Addresses are moved up by one to match the key scheme, so a request for 0x90300000
            // looks up 0x90300001.
            fileAdrs++;
            for (int cnt = 0; cnt < numBytes; cnt++)
            {
                // The window is checked for every byte, so a request that spans two records
                // selects the second one when it passes the first record's end.
                if (m_MinCacheAdrs > fileAdrs || m_MaxCacheAdrs < fileAdrs)
                {
                    if (false == cacheHexFileData(fileAdrs))
                    {
                        found = false;
                        break;
                    }
                }

                // Offset within the selected record: with a record keyed 0x11 holding 16 bytes,
                // key 0x15 reads element 4.
                data[cnt] = m_DataRcrd[(int)(fileAdrs - m_MinCacheAdrs)];
                fileAdrs++;
            }

            // Turns false at the first byte that has no record; bytes before it have already been
            // written into data.
            return found;
        }    // End getHexFileData

        /// <summary>
        /// Selects the data record holding a file address
        /// </summary>
        /// <param name="fileAdrs"></param>
        /// <returns>true if a record holds the address</returns>
        private bool cacheHexFileData(uint fileAdrs)
        {
            bool found = false;

            // An address that is exactly a record's start key is found directly.
            if (m_AdrsData.TryGetValue(fileAdrs, out m_DataRcrd))
            {
                m_MinCacheAdrs = fileAdrs;
                m_MaxCacheAdrs = fileAdrs + (uint)m_DataRcrd.Count - 1;
                found = true;
            }
            else
            {
                // Otherwise a binary search finds the largest key not above the address; since
                // keys are sorted, the last such key visited is also the closest one.
                IList<uint> keys = m_AdrsData.Keys;
                int nearest = keys.Count;
                uint minDistance = uint.MaxValue;
                int low = 0;
                int high = m_AdrsData.Count - 1;

                // Binary search for the closest record start below the address
                while (low <= high)
                {
                    // Example: keys 0x01, 0x11, 0x21 and address 0x15. Mid 1 (0x11) is below at
                    // distance 4, so low moves to 2. Mid 2 (0x21) is above, so high drops to 1.
                    // The loop ends with nearest at 1.
                    int mid = (low + high) / 2;

                    if (fileAdrs < keys[mid])
                    {
                        high = mid - 1;
                    }
                    else
                    {
                        if (fileAdrs - keys[mid] < minDistance)
                        {
                            minDistance = fileAdrs - keys[mid];
                            nearest = mid;
                        }
                        low = mid + 1;
                    }
                }

                if (nearest < m_AdrsData.Count)
                {
                    int rcrdLen = m_AdrsData[keys[nearest]].Count;

                    // The nearest record holds the address only if it reaches that far: 0x11 + 16
                    // = 0x21 > 0x15, so 0x15 is inside; an address in a gap between records is not
                    // found.
                    if (keys[nearest] + rcrdLen > fileAdrs)
                    {
                        m_DataRcrd = m_AdrsData[keys[nearest]];
                        m_MinCacheAdrs = keys[nearest];
                        m_MaxCacheAdrs = m_MinCacheAdrs + (uint)rcrdLen - 1;
                        found = true;
                    }
                }

                if (!found)
                {
                    // A miss clears the selection, so no earlier record is indexed by mistake.
                    m_DataRcrd = null;
                    m_MinCacheAdrs = NullFileAdrs;
                    m_MaxCacheAdrs = NullFileAdrs;
                }
            }

            return found;
        }    // End cacheHexFileData

        /// <summary>
        /// Reverses the byte order of a 32 bit value
        /// </summary>
        /// <param name="src"></param>
        /// <returns></returns>
        private uint reOrderIntBytes(uint src)
        {
            // Reverses all four bytes: 0x11223344 becomes 0x44332211.
            return ((src & 0x000000FF) << 24) |
                   ((src & 0x0000FF00) << 8) |
                   ((src & 0x00FF0000) >> 8) |
                   ((src & 0xFF000000) >> 24);
        }    // End reOrderIntBytes

        #endregion
    }
    #endregion
}
