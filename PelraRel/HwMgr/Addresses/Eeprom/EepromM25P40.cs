
/*
 * Describes a serial flash part: 256-byte pages, 8-bit commands, addresses 0 to 0x7FFFF (524,288
 * bytes), and write-enable, read, write and status opcodes. ReadPageCmd returns the plain read
 * opcode. BulkEraseCmd and ReleaseCmd exist only on this class, so drivers test for and cast to
 * this type to reach them. A subclass, such as the larger part derived from it, inherits both
 * along with every opcode.
 */
namespace HwMgr.Addresses.Eeprom
{
	public class EepromM25P40 : EepromPart
	{
		private const int pageLen = 256;			// in Bytes
		private const int cmdBits = 8;				// in Bits.
		private const int maxAdrs = 0x7FFFF;		// in Bytes.

		private const int writeEnable = 0x06;
		private const int writeDisable = 0x04;
		private const int writeOpCd = 0x02;
		private const int readOpCd = 0x03;
		private const int writeStat = 0x01;
		private const int readStat = 0x05;
		private const int bulkErase = 0xc7;
		private const int releaseFromPowerDown =0xab;

		#region Properties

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
		  get { return readOpCd; }
	  }

	  public override uint WriteStatusCmd
		{
		  get { return writeStat; }
		}

		public override uint ReadStatusCmd
		{
		  get { return readStat; }
		}

		public uint BulkEraseCmd
		{
		  get { return bulkErase; }
		}

		public uint ReleaseCmd
		{
		  get {return releaseFromPowerDown; }
		}

		#endregion
	}
}
