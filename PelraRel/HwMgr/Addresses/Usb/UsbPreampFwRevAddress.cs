/*
 * Read-only address that sends SYST:FWREV? and consumes a reply of up to 64 characters; writes do
 * nothing.
 */
using System;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampFwRev")]
    public class UsbPreampFwRevAddress: WinUsbAddress
    {
        public UsbPreampFwRevAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadOnly; }
        }

        protected override void doRead(out UInt64 rtrn)
        {
            String sendString = "SYST:FWREV?";
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);

            string recvBuf;
            int bytesTransferred;
            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred, m_ReadPipe);
            // The reply text is not parsed, so every read returns 0.
            rtrn = 0;
        }

        protected override void doWrite(UInt64 value)
        {
        }
    }
}
