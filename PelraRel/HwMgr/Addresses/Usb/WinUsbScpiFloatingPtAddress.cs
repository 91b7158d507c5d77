/*
 * Reads SCPI queries whose replies are floating-point numbers. The constructor marks the address
 * as using floating-point values, and both vread overloads send "SYST:<Command>?" through
 * GetReturnString and parse the text reply.
 */
using System;
using System.Text;
using System.Globalization;
using HwMgr.Devices;
using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("WinUsbScpiFloatingPt")]
    public class WinUsbScpiFloatingPtAddress : WinUsbScpiAddress
    {
        public WinUsbScpiFloatingPtAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_UsesFloatingPointNumbers = true;
        }

        protected override void vread(out float rtrn)
        {
            // Parsing uses the invariant culture, so "1.5" reads the same in every
            // locale.
            rtrn = float.Parse(GetReturnString(), CultureInfo.InvariantCulture);
        }

        protected override void vread(out double rtrn)
        {
            // Double.Parse with default styles accepts surrounding whitespace but throws
            // FormatException on non-numeric text.
            rtrn = Double.Parse(GetReturnString(), CultureInfo.InvariantCulture);
        }

        private string GetReturnString()
        {
            StringBuilder txBuf = GetTxBufferBase();
            txBuf.Append("?");
            string rxBuf;
            int bytesReceived;
            SendAndReceiveScpi(txBuf, out rxBuf, out bytesReceived);

            return rxBuf;
        }
    }
}
