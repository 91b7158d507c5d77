/*
 * Sends a bare SCPI command with no argument, acting as a write-only trigger with a fixed size of
 * 1.
 */
using System;
using System.Text;
using HwMgr.Devices;
using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("WinUsbScpiNoParam")]
    public class WinUsbScpiNoParamAddress : WinUsbScpiAddress
    {
        public WinUsbScpiNoParamAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteOnly;
            }
        }

        public override uint Size
        {
            get
            {
                return 1;
            }
            set
            {
                // discard setting, size can only be 1 for this address type
            }
        }

        protected override void doRead(out ulong rtrn)
        {
            // Queries are not supported, so any read throws NotSupportedException.
            throw new NotSupportedException();
        }

        protected override void doWrite(ulong value)
        {
            // The written value is ignored: only "SYST:" plus Command is sent, and the device
            // reply is received and dropped.
            StringBuilder txBuf = GetTxBufferBase();
            string rxBuf;
            int bytesReceived;
            SendAndReceiveScpi(txBuf, out rxBuf, out bytesReceived);
        }
    }
}
