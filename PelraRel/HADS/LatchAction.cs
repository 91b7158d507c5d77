using System;

namespace HADS
{
    /// <summary>
    /// Ctrl function codes of a JTAG EepromLatch (the board configuration memory address,
    /// CypressPSoC_ConfigEepromAddress, decodes them as its TransferFunc codes). The "Mem" codes
    /// return the buffer bytes a piece needs, SetttdIOmemEnd allocates the I/O buffer, the "Buf"
    /// codes add a piece to it, StartPollTtd writes it and StopPollTtd frees it. WriteTms (17)
    /// and WriteTmsWait (18) shift a TMS buffer at once.
    /// </summary>
    public enum LatchAction
    {
        SetDlyBits = 16,        // XF_GET_BUS_DELAY_COUNT: seconds in, bus delay count out
        WriteTms = 17,          // XF_TMS_IOCTL_WRITE_DATA
        WriteTmsWait = 18,      // XF_TMS_IOCTL_WRITE_DATA_WAIT
        SetttdTmsMem = 19,      // XF_TMS_IOCTL_BYTE_COUNT
        SetttdDlyMem = 20,      // XF_TDI_IOCTL_BYTE_COUNT
        SetttdIOmem = 21,       // XF_JTAG_IOCTL_BYTE_COUNT
        SetttdIOmemEnd = 22,    // XF_JTAG_IOCTL_SETUP_BUFFER
        SetttdTmsBuf = 23,      // XF_JTAG_IOCTL_BUFFER_TMS_DATA
        SetttdDlyBuf = 24,      // XF_JTAG_IOCTL_BUFFER_TDI_DATA
        SetttdBuf = 25,         // XF_JTAG_IOCTL_BUFFER_WRITE_DATA
        StartPollTtd = 26,      // XF_JTAG_IOCTL_WRITE
        StopPollTtd = 27        // XF_JTAG_IOCTL_FREE_BUFFER
    }
}
