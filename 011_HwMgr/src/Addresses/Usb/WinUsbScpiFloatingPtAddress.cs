using System;
using System.Text;
using HwMgr.Devices;
using System.Threading;

namespace HwMgr.Addresses.Usb
{
    /// <summary>
    /// Text register whose reply is parsed as a floating-point number.
    /// </summary>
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
            // Parsing follows the current culture, so a decimal comma locale reads "1.5"
            // differently.
            rtrn = float.Parse(GetReturnString());
        }

        protected override void vread(out double rtrn)
        {
            rtrn = Double.Parse(GetReturnString());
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
