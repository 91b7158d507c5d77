using System;

namespace HADS
{
    /// <summary>
    /// One TMS entry of a TMS buffer, as the JTAG EepromLatch sends it (CypressPSoC_ConfigEepromAddress
    /// JtagOff, TmsLo, TmsHi).
    /// </summary>
    public enum PinState
    {
        Off = 0,
        Lo = 1,
        Hi = 3
    }
}
