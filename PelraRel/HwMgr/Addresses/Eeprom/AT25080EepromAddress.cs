/*
 * Binds the AT25xxx eeprom access to the AT25080A part description, passing the device and abort
 * handle through unchanged.
 */
using System.Threading;

using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
	[XmlType ( "AT25080" ), SimulationType ( typeof ( AT25080VirtualEepromAddress ) )]
	internal class AT25080EepromAddress : AT25xxxEepromAddress
	{
        public AT25080EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle) 
            : base(devIn, abortHandle, new EepromAT25080A())
        {
		}
    }
}
