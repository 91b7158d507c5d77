/*
 * Read-only address that sends SYST:UCTEMP? and parses the reply as a number. It then adds Offset,
 * divides by Scale and truncates the result to an integer.
 */
using System;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampTemp")]
    public class UsbPreampTempAddress : WinUsbAddress
    {
        public UsbPreampTempAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadOnly; }
        }

        [XmlProperty("scale")]
        public double Scale
        {
            get;
            set;
        }

        [XmlProperty("offset")]
        public double Offset
        {
            get;
            set;
        }

        protected override void doRead(out UInt64 rtrn)
        {
            string sendString = "SYST:UCTEMP?";
            m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);
            string recvBuf;
            int bytesTransferred;
            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred, m_ReadPipe);
            double inval;
            // A failed parse leaves inval at 0, so the read returns Offset / Scale, truncated.
            double.TryParse(recvBuf.ToString(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out inval);
            // For example, 25.0 with Offset 0 and Scale 0.25 returns 100. Unlike Overload, this
            // read applies Offset before the division.
            rtrn = (ulong)((inval + Offset) / Scale);
        }

        protected override void doWrite(UInt64 value)
        {
        }
    }
}
