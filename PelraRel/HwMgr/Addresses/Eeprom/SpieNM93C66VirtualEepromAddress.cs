/*
 * Simulated counterpart of SpieNM93C66EepromAddress that gives EepromRamAddress a new
 * EepromNM93C66 part; it defines only a constructor.
 */
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
    /// <summary>
    /// EepromNM93C66 eeprom ram simulation.
    /// </summary>
    public class SpieNM93C66VirtualEepromAddress : EepromRamAddress
    {
        public SpieNM93C66VirtualEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle, new EepromNM93C66())
        { }
    }
}
