/*
 * Simulates the AT25080 SPI EEPROM. All behaviour comes from the EepromRamAddress base, which is
 * given a new EepromAT25080A at construction.
 */
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
    // Simulator of the AT25080 SPI EEProm
    public class AT25080VirtualEepromAddress : EepromRamAddress
    {
        public AT25080VirtualEepromAddress(HardwareDevice hdwIn, EventWaitHandle abortHandle)
            : base(hdwIn, abortHandle, new EepromAT25080A())
        { }
    }
}
