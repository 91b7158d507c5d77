/*
 * Binds the NM93C66 part to the shared SpieNM93Cx6EepromAddress driver by passing a new
 * EepromNM93C66. Its SimulationType attribute names SpieNM93C66VirtualEepromAddress as the
 * counterpart.
 */
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
    /// <summary>
    /// NM93C66 serial eeprom.
    /// </summary>
    [XmlType("SpieNM93C66")]
    [SimulationType(typeof(SpieNM93C66VirtualEepromAddress))]
    public class SpieNM93C66EepromAddress : SpieNM93Cx6EepromAddress
    {
        public SpieNM93C66EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle, new EepromNM93C66())
        { }
    }
}
