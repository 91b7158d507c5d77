/*
 * Describes a part with 32-byte pages, 16-bit commands and byte addresses 0 to 4095 (4096 bytes).
 * Every opcode property returns 0 and ReadPageCmd throws NotSupportedException. Only the page
 * size, address range and command width carry values specific to this part.
 */
using System;

namespace HwMgr.Addresses.Eeprom
{
	public class EepromM24C32 : EepromPart
	{
		private const ushort pageLen = 32;			// in Bytes
		private const ushort cmdBits = 16;			// in Bits.
		private const ushort maxAdrs = 4095;		// in Bytes.

		private const ushort writeEnable = 0;
		private const ushort writeDisable = 0;
		private const ushort writeOpCd = 0;
		private const ushort readOpCd = 0;
		private const ushort writeStat = 0;
		private const ushort readStat = 0;

		public override int CmdWidth
		{
		  get { return cmdBits; }
		}

		public override int MaxByteAdrs
		{
		  get { return maxAdrs; }
		}

		public override int BytesPerPage
		{
		  get { return pageLen; }
		}

		public override uint WriteEnableCmd
		{
		  get { return writeEnable; }
		}

		public override uint WriteDisableCmd
		{
		  get { return writeDisable; }
		}

		public override uint WriteCmd
		{
		  get { return writeOpCd; }
		}

		public override uint ReadCmd
		{
		  get { return readOpCd; }
		}

		public override uint ReadPageCmd
	  {
		  get { throw new NotSupportedException(); }
	  }

	  public override uint WriteStatusCmd
		{
		  get { return writeStat; }
		}

		public override uint ReadStatusCmd
		{
		  get { return readStat; }
		}

	}
}
