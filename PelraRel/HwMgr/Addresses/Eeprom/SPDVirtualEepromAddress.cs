/*
 * Simulated EEPROM that hands a new EepromSPD part to EepromRamAddress; it defines only a
 * constructor.
 */
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
    // This is an I2C EEProm
    public class SPDVirtualEepromAddress : EepromRamAddress
    {
        public SPDVirtualEepromAddress(HardwareDevice hdwIn, EventWaitHandle abortHandle)
            : base(hdwIn, abortHandle, new EepromSPD())
        { }
    }
}
