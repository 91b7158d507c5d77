/*
 * Read-only address that sends SYST:MAXENTRY?, parses the reply as hexadecimal, and converts the
 * entry count into a byte offset for 64-byte entries.
 */
using System;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampMaxEntry")]
    public class UsbPreampMaxEntryAddress: WinUsbAddress
    {
        private const int m_EntrySize = 64;

        public UsbPreampMaxEntryAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadOnly; }
        }

        protected override void doRead(out UInt64 rtrnArg)
        {
            String sendString = "SYST:MAXENTRY?";
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);
            string recvBuf;
            int bytesTransferred;
            m_UsbDevice.Receive(out recvBuf, m_EntrySize, out bytesTransferred, m_ReadPipe);
            // Convert.ToUInt64 with base 16 throws on text that is not hexadecimal. A reply of 10
            // gives 16 * 64 - 1 = 1023, and zero stays 0 instead of wrapping around.
            UInt64 inVal = Convert.ToUInt64(recvBuf.ToString(), 16);
            //This value returned is one past the maximum record
            rtrnArg = (inVal == 0) ? 0 : inVal * m_EntrySize - 1;//64-byte entries on USB fw
        }

        protected override void doWrite(UInt64 value)
        {
        }
    }
}
