/*
 * Read-only address that sends SYST:OVERLOAD?, parses the reply as a number and divides it by
 * Scale. It returns the result as a truncated integer, unlike the raw double bits that DetV and
 * the threshold voltage return.
 */
using System;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampOverload")]
    public class UsbPreampOverloadAddress: WinUsbAddress
    {
        public UsbPreampOverloadAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        [XmlProperty("scale")]
        public double Scale
        {
            get;
            set;
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadOnly; }
        }

        protected override void doRead(out UInt64 rtrn)
        {
            String sendString = "SYST:OVERLOAD?";
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);

            string recvBuf;
            int bytesTransferred;
            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred, m_ReadPipe);
            double outval;
            // A failed parse leaves outval at 0, so the read returns 0 instead of throwing.
            double.TryParse(recvBuf.ToString(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out outval);
            // For example, a reply of 2.5 with Scale 0.5 returns 5; any fraction is dropped.
            rtrn = (UInt64)(outval / Scale);
        }

        protected override void doWrite(UInt64 value)
        {
        }
    }
}
