/*
 * Widens the inherited part to addresses up to 0x1FFFFFF (33,554,432 bytes). It adds
 * extended-address and sector-erase opcodes with 65,536-byte sectors, 512 in all. Page size,
 * command width and the other opcodes stay inherited.
 */
namespace HwMgr.Addresses.Eeprom
{
	public class EepromMT25QL256 : EepromM25P40
	{
		private const int maxAdrs = 0x1FFFFFF;      // in Bytes.
		// New commands
		private const byte wrExtendedAddressCmd = 0xC5;
		private const byte sectorEraseCmd = 0xD8; 
		private const int sectorSizeInBytes = 0x10000; //65536

		public override int MaxByteAdrs
		{
		  get { return maxAdrs; }
		}
    
    public byte WriteExtendedAddressCmd
    {
      get
      {
        return wrExtendedAddressCmd;
      }
    }


    public byte SectorEraseCmd
    {
      get
      {
        return sectorEraseCmd;
      }
    }

    public uint SectorSizeInBytes
    {
      get
      {
        return sectorSizeInBytes;
      }
    }

  }
}
