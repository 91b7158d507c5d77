/*
 * Write-only address that sends SYST:LEDCTRL with the configured lednumber, plus 1 for any nonzero
 * value or 0 for zero. It then reads a reply of up to 64 characters and ignores it. Reads return 0
 * without contacting the device.
 */
using System;
using System.Text;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampLed")]
    public class UsbPreampLedAddress : WinUsbAddress
    {
        public UsbPreampLedAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        [XmlProperty("lednumber")]
        public int LedNumber
        {
            get;
            set;
        }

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
            StringBuilder sbSend = new StringBuilder();
            // For example, LedNumber 2 with value 5 sends SYST:LEDCTRL 2,1.
            sbSend.AppendFormat("SYST:LEDCTRL {0},{1}", LedNumber, tempVal);

            m_UsbDevice.Send(sbSend.ToString(), sbSend.Length, m_WritePipe);
            string recvBuf;
            int bytesTransferred;

            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred, m_ReadPipe);

        }
    }
}
