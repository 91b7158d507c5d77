
/*
 * Describes a larger serial flash part: 1024-byte pages, 8-bit commands and byte addresses up to
 * 0x7FFFFF (8,388,608 bytes), with a page-read opcode and 32-bit write-enable and write-disable
 * values. Four getters (enable, disable, read and page read) return literals equal to the private
 * constants rather than the constants, so a changed value must be edited in both places.
 */
namespace HwMgr.Addresses.Eeprom
{
	public class EepromAT45DB642D : EepromPart
	{
		private const int pageLen = 1024;			// in Bytes
		private const int cmdBits = 8;			// in Bits.
		private const int maxAdrs = 0x7FFFFF;		// in Bytes.

		private const int writeEnable = 0x3D2A7F9A;
		private const int writeDisable = 0x3D2A7FA9;
		private const int writeOpCd = 0x82;
		private const int readOpCd = 0x03;
		private const int writeStat = 0x00;
		private const int readStat = 0xd7;
		private const int readPageOpCd = 0xd2;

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
      get { return 0x3D2A7F9A; }
		}

		public override uint WriteDisableCmd
		{
      get { return 0x3D2A7FA9; }
		}

		public override uint WriteCmd
		{
		  get { return writeOpCd; }
		}

		public override uint ReadCmd
		{
      get { return 0x03; }
		}

		public override uint ReadPageCmd
	  {
		  get { return 0xd2; }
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
