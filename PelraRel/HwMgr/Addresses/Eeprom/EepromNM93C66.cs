/*
 * Describes a part with 2-byte pages, 12-bit command words and byte addresses 0 to 511 (512
 * bytes); its opcodes are 12-bit words such as 0x04C0, not single bytes. Neither status command
 * exists: both status getters trip Debug.Assert in debug builds and otherwise return 0, and
 * ReadPageCmd throws NotSupportedException.
 */
using System;

namespace HwMgr.Addresses.Eeprom
{
	public class EepromNM93C66 : EepromPart
	{
		private const ushort pageLen = 2;		// in Bytes
		private const ushort cmdBits = 12;	// in Bits.
		private const ushort maxAdrs = 511;	// in Bytes.

		private const ushort writeEnable = 0x04C0;
		private const ushort writeDisable = 0x0400;
		private const ushort writeOpCd = 0x0500;
		private const ushort readOpCd = 0x0600;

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
			get
			{
				System.Diagnostics.Debug.Assert(false);
				return 0;
			}
		}

		public override uint ReadStatusCmd
		{
			get
			{
				System.Diagnostics.Debug.Assert(false);
				return 0;
			}
		}

	}
}
