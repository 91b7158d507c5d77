/*
 * Write-only address that sends SYST:RST for any nonzero value and does nothing for zero; reads
 * return 0.
 */
using System;

using System.Threading;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbPreampReset")]
    public class UsbPreampResetAddress: WinUsbAddress
    {
        public UsbPreampResetAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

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
            if (value != 0)
            {
                String sendString = "SYST:RST";

                // No reply is read after this command, unlike the other preamp writes.
                m_UsbDevice.Send(sendString, sendString.Length, m_WritePipe);
            }
        }
    }
}
