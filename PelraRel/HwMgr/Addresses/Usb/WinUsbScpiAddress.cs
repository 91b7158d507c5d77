/*
 * Exposes one SCPI command on a WinUSB device as an integer address. Every message starts with the
 * "SYST:" header plus Command. Writes append a space and the value; reads append "?" and parse the
 * reply as decimal or hexadecimal. Both directions go through SendAndReceiveScpi, which always
 * sends and then receives, and subclasses reuse it together with GetTxBufferBase.
 */
using System;
using System.Xml.Linq;
using System.Text;
using HwMgr.Devices;
using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("WinUsbScpi")]
    public class WinUsbScpiAddress : WinUsbAddress
    {
        public readonly string COMMAND_HEADER = "SYST:";

        public WinUsbScpiAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        [XmlProperty("command")]
        public virtual string Command { get; set; }

        [XmlProperty("hexWrite")]
        public Boolean HexFormatWrite { get; set; }

        [XmlProperty("hexRead")]
        public Boolean HexFormatRead { get; set; }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteRead;
            }
        }

        protected override void doWrite(UInt64 value)
        {
            StringBuilder txBuf = GetTxBufferBase();
            if (HexFormatWrite)
            {
                // Hex output is uppercase with no prefix: Command "VOLT" and value 255 give
                // "SYST:VOLT FF".
                txBuf.AppendFormat(" {0:X}", value);
            }
            else
            {
                txBuf.Append(" " + value.ToString());
            }
            string rxBuf;
            int bytesReceived;
            SendAndReceiveScpi(txBuf, out rxBuf, out bytesReceived);
        }

        protected override void doRead(out UInt64 rtrn)
        {
            StringBuilder txBuf = GetTxBufferBase();
            txBuf.Append("?");
            string rxBuf;
            int bytesReceived;
            SendAndReceiveScpi(txBuf, out rxBuf, out bytesReceived);

            if (HexFormatRead)
            {
                // The reply text is parsed as received; Convert.ToUInt64 throws FormatException if
                // it is not a number in the chosen base.
                rtrn = Convert.ToUInt64(rxBuf, 16);
            }
            else
            {
                rtrn = Convert.ToUInt64(rxBuf);
            }
        }

        protected StringBuilder GetTxBufferBase()
        {
            StringBuilder txBuf = new StringBuilder(COMMAND_HEADER);
            txBuf.Append(Command);
            return txBuf;
        }

        protected void SendAndReceiveScpi(StringBuilder txBuf, out string rxBuf, out int bytesReceived)
        {
            m_UsbDevice.Send(txBuf.ToString(), txBuf.Length, m_WritePipe, m_AbortHandle);
            // The length passed to Send is the character count of the message. The reply is
            // received with a limit of 64, and write callers discard it.
            m_UsbDevice.Receive(out rxBuf, 64, out bytesReceived, m_ReadPipe, m_AbortHandle);
        }

    }
}
