/*
 * Fixes the RAM-backed store to the 0x7FFFF serial flash part, so it holds 524,288 bytes.
 */
using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;
using PelraRel.Physics.Timing;

namespace HwMgr.Addresses.Eeprom
{
	public class M25P40VirtualEepromAddress : EepromRamAddress
	{
		public M25P40VirtualEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
			: base(devIn, abortHandle, new EepromM25P40())
		{ }



	}
}
