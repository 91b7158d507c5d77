/*
 * Holds a memory part's contents in a byte array sized MaxByteAdrs + 1, e.g. 524,288 bytes for the
 * 0x7FFFF part, and the virtual flash class builds on it. write copies from the start of the
 * source into the store at startOffset. read copies from startOffset to the start of the target.
 * Buffer.BlockCopy throws if either range runs past its array.
 */
using System;
using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;
using PelraRel.Physics.Timing;

namespace HwMgr.Addresses.Eeprom
{
  public class EepromRamAddress : EepromAddress
	{
    #region Constructors
    protected EepromRamAddress(HardwareDevice devIn, EventWaitHandle abortHandle, EepromPart part)
      : base(devIn, abortHandle)
    {
      eeProm = part;
		  data = new byte[eeProm.MaxByteAdrs + 1];
		}
    #endregion
    #region Properties

    public override int MaxAddress
    {
      get { return eeProm.MaxByteAdrs;  }
    }

      #endregion
    #region Fields

    private readonly EepromPart eeProm;
    private byte[] data;

    #endregion
    #region Methods

    // Read/Write services for other application objects.
    public override void write(int byteCount, byte[] srcPtr, int startOffset)
    {
      Buffer.BlockCopy(srcPtr, 0, data, startOffset, byteCount);
    }

    public override void read(int byteCount, byte[] trgtPtr, int startOffset)
    {
      Buffer.BlockCopy(data, startOffset, trgtPtr, 0, byteCount);
    }

    #endregion
  } // end EepromRamAddress
}
