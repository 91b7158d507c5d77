/*
 * Controls front-panel LEDs through a HID USB device as a write-only address that remembers what
 * was last written. Writes of every width go through doWrite, which caches the low byte and sends
 * the value with WriteLED. Reads never touch the device and just return that cache.
 */
using HwMgr.Devices;
using System;
using System.Threading;
using Utils;

namespace HwMgr.Addresses.Usb
{
    [XmlType("UsbFrontpanelLedAddress")]
    public class UsbFrontpanelLedAddress : UsbAddress
    {
        private HidUsbDevice m_UsbDevice;
        private byte m_CachedValue;

        public UsbFrontpanelLedAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_UsbDevice = devIn as HidUsbDevice;
            Size = sizeof(UInt64);
            // Reads made before any write return 0.
            m_CachedValue = 0;
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }

        protected override void vread(out byte rtrn)
        {
            rtrn = m_CachedValue;
        }

        protected override void vread(out UInt16 rtrn)
        {
            rtrn = m_CachedValue;
        }

        protected override void vread(out UInt32 rtrn)
        {
            rtrn = m_CachedValue;
        }

        protected override void vread(out UInt64 rtrn)
        {
            rtrn = m_CachedValue;
        }

        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            doWrite(value);
        }

        protected override void vwrite(UInt16 value, uint bitEnable = 0)
        {
            doWrite(value);
        }

        protected override void vwrite(UInt32 value, uint bitEnable = 0)
        {
            doWrite(value);
        }

        protected override void vwrite(UInt64 value, uint bitEnable = 0)
        {
            // 64-bit values are cut to their low 32 bits before WriteLED.
            doWrite((UInt32)value);
        }

        protected void doWrite(UInt32 value)
        {
            // Only the low byte is cached, so after writing 0x1234 a read returns 0x34.
            m_CachedValue = (byte)value;
            m_UsbDevice.WriteLED(value);
        }
    }
}
