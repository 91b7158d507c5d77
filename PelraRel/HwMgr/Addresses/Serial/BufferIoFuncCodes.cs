using System;

namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Ctrl function codes of the SRQ_n interrupt queue addresses. The first three are the driver's
    /// LSRQ I/O controls (wait, set, go); ForceInterruptReturn is handled locally, in the 0x0D04xxxx
    /// range that BusSyncAddress uses for its local buffer codes.
    /// </summary>
    public static class BufferIoFuncCodes
    {
        public const int QueueOnInterrupt = 0x0022600F;       // SpieLSrqWait
        public const int SetInterrupt = 0x0022A010;           // SpieLSrqSet
        public const int ReleaseInterrupt = 0x0022A017;       // SpieLSrqGo
        public const int ForceInterruptReturn = 0x0D040004;
    }
}
