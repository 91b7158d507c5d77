using System;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
	/// <summary>
	/// Configuration memory reached over JTAG. Bytes go out as one JTAG buffer built through the
	/// TransferFunc Ctrl codes the derived address handles; the port has no path back, so nothing
	/// can be read.
	/// </summary>
	public class XilinxConfigEepromAddress : EepromAddress
	{
        private int m_MaxByteCount;

		public XilinxConfigEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_MaxByteCount = 70000;
        }

        public override int MaxAddress
        {
            get { return m_MaxByteCount; }
        }

        /// <summary>
        /// Shifts jtagDataBitCount bits of jtagData out as TDI data in one buffered write.
        /// </summary>
        public override void write(int byteCount, byte[] jtagData, int jtagDataBitCount)
        {
            // The write layout: byte count (data bytes plus one), bit width, then the data bytes.
            byte[] buffer = new byte[8 + byteCount + 1];
            BitConverter.GetBytes(byteCount + 1).CopyTo(buffer, 0);
            BitConverter.GetBytes(jtagDataBitCount).CopyTo(buffer, 4);
            Buffer.BlockCopy(jtagData, 0, buffer, 9, byteCount);

            object data = byteCount + 1;
            data = Ctrl((int)TransferFunc.XF_JTAG_IOCTL_BYTE_COUNT, ref data);
            Ctrl((int)TransferFunc.XF_JTAG_IOCTL_SETUP_BUFFER, ref data);
            data = buffer;
            Ctrl((int)TransferFunc.XF_JTAG_IOCTL_BUFFER_WRITE_DATA, ref data);
            Ctrl((int)TransferFunc.XF_JTAG_IOCTL_WRITE, ref data);
            Ctrl((int)TransferFunc.XF_JTAG_IOCTL_FREE_BUFFER, ref data);
        }

        public override void read(int byteCount, byte[] jtagData, int jtagDataBitCount)
        {
            throw new NotSupportedException("The configuration memory is written over JTAG only.");
        }
	}
}
