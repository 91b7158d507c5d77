/*
 * Adds an index argument ahead of the value in the SCPI messages of WinUsbScpiAddress, so one
 * command can address several numbered slots.
 */
using System;
using System.Xml.Linq;
using System.Text;
using HwMgr.Devices;
using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("WinUsbScpiIndexed")]
    public class WinUsbScpiIndexedAddress : WinUsbScpiAddress
    {
        public WinUsbScpiIndexedAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        [XmlProperty("index")]
        public Int32 Index { get; set; }

        protected override void doWrite(UInt64 value)
        {
            StringBuilder txBuf = GetTxBufferBase();
            if (HexFormatWrite)
            {
                // With Index 2 and value 255 this sends "SYST:<Command> 2,FF"; both numbers follow
                // HexFormatWrite.
                txBuf.AppendFormat(" {0:X},{1:X}", Index, value);
            }
            else
            {
                txBuf.AppendFormat(" {0},{1}", Index, value);
            }
            string rxBuf;
            int bytesReceived;
            SendAndReceiveScpi(txBuf, out rxBuf, out bytesReceived);
        }

        protected override void doRead(out UInt64 rtrn)
        {
            StringBuilder txBuf = GetTxBufferBase();
            // The index in a query is formatted according to HexFormatWrite, while HexFormatRead
            // only governs how the reply is parsed; index 10 in hex mode gives " A?".
            if (HexFormatWrite)
            {
                txBuf.AppendFormat(" {0:X}?", Index);
            }
            else
            {
                txBuf.AppendFormat(" {0}?", Index);
            }
            string rxBuf;
            int bytesReceived;
            SendAndReceiveScpi(txBuf, out rxBuf, out bytesReceived);

            if (HexFormatRead)
            {
                rtrn = Convert.ToUInt64(rxBuf, 16);
            }
            else
            {
                rtrn = Convert.ToUInt64(rxBuf);
            }
        }
    }
}
