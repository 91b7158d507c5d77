/*
 * Read-only address that queries SYST:DETV? and divides the parsed reply by the configured Scale.
 * It returns that double through the overlay's UInt64Field rather than as a converted integer, so
 * callers must reinterpret the bits. Writes do nothing.
 */
using System;
using System.Text;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampDetV")]
    public class UsbPreampDetVAddress: WinUsbAddress
    {
        public UsbPreampDetVAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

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
            DoubleUIntOverlay volt = new DoubleUIntOverlay();
            
            StringBuilder sbSend = new StringBuilder(String.Format("SYST:DETV?"));

            m_UsbDevice.Send(sbSend.ToString(), sbSend.Length,
                m_WritePipe);

            string recvBuf;
            int bytesTransferred;
            m_UsbDevice.Receive(out recvBuf, 64, out bytesTransferred,
                m_ReadPipe);

            // Parsing uses the invariant culture and throws if the reply is not a number.
            double vReal = double.Parse(recvBuf.ToString(), System.Globalization.CultureInfo.InvariantCulture);
            // This is double division, so an unset Scale of 0 yields infinity or NaN rather than
            // an exception.
            volt.DoubleField = vReal / Scale;

            // For example, a reply of 2.5 with Scale 0.5 stores 5.0 in DoubleField before its bits
            // are returned.
            rtrn = volt.UInt64Field;
        }

        protected override void doWrite(UInt64 value)
        {
        }
    }
}
