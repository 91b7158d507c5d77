/*
 * Simulated EEPROM that hands a new EepromM24AA16 part to EepromRamAddress; it defines only a
 * constructor.
 */
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
    // This is an I2C EEProm
    public class M24AA16VirtualEepromAddress : EepromRamAddress
    {
        public M24AA16VirtualEepromAddress(HardwareDevice hdwIn, EventWaitHandle abortHandle)
            : base(hdwIn, abortHandle, new EepromM24AA16())
        { }
    }
}
