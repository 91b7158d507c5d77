/*
 * Write-only USB address that sends SYST:ADMINSTAT 1 for any nonzero value and SYST:ADMINSTAT 0
 * for zero. It then reads a reply of up to 64 bytes and ignores it; reads return 0 without
 * touching the device.
 */
using System;
using System.Text;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampAdmin")]
    public class UsbPreampAdminAddress: WinUsbAddress
    {
        public UsbPreampAdminAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        /// <summary>
        /// Size is fixed at 8, and the setter discards configured values.
        /// </summary>
        public override UInt32 Size { get { return 8; } set { } }

        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }

        protected override void doRead(out UInt64 rtrn)
        {
            rtrn = 0;
        }

        protected override void doWrite(UInt64 value)
        {
            int tempVal = 0;
            if (value != 0) { tempVal = 1; }
            StringBuilder sbSend = new StringBuilder(String.Format("SYST:ADMINSTAT " + tempVal));

            // Both the send and the receive pass the abort handle.
            m_UsbDevice.Send(sbSend.ToString(), sbSend.Length,
                m_WritePipe, m_AbortHandle);
            Byte[] dummy = new Byte[64];
            int bytesTransferred;
            m_UsbDevice.Receive(dummy, 64, out bytesTransferred,
                m_ReadPipe, m_AbortHandle);
        }
    }
}
