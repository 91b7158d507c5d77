/*
 * Describes a small serial memory part: 32-byte pages, 8-bit commands, byte addresses 0 to 1023
 * (1024 bytes), and fixed opcodes for write enable/disable, read, write and status access. The
 * ushort constants widen to the int and uint the base class expects. There is no page-read opcode,
 * so ReadPageCmd throws NotSupportedException.
 */
using System;

namespace HwMgr.Addresses.Eeprom
{
	public class EepromAT25080A : EepromPart
	{
		private const ushort pageLen = 32;			// in Bytes
		private const ushort cmdBits = 8;			// in Bits.
		private const ushort maxAdrs = 1023;			// in Bytes.

		private const ushort writeEnable = 0x06;
		private const ushort writeDisable = 0x04;
		private const ushort writeOpCd = 0x02;
		private const ushort readOpCd = 0x03;
		private const ushort writeStat = 0x01;
		private const ushort readStat = 0x05;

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
	    get { throw new NotSupportedException();  }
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
