/*
 * Reduces the address base's four integer read/write hooks to one 64-bit pair, doRead and doWrite,
 * which concrete instrument addresses implement against the USB instrument device. Reads fetch a
 * ulong and truncate it to the requested width. Writes widen the value to ulong before passing it
 * on.
 */
using System.Threading;

using HwMgr.Devices;

namespace HwMgr.Addresses.Usb
{
    public abstract class InstrumentUsbAddress : UsbAddress
    {
        protected InstrumentUSBDevice m_UsbDevice;

        public InstrumentUsbAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle)
        {
            // The as cast leaves m_UsbDevice null when devIn is not an InstrumentUSBDevice.
            m_UsbDevice = devIn as InstrumentUSBDevice;
            // Set the size of the shadow, in element of 8 bits and element value matching ulong case
            Size = 8;
        }

        protected override void vread(out byte rtrn)
        {
            ulong longValue;
            this.doRead(out longValue);
            // Narrower reads keep only the low bits, so a device value of 0x1234 read as a byte
            // gives 0x34.
            rtrn = (byte)longValue;
        }

        protected override void vread(out ushort rtrn)
        {
            ulong longValue;
            this.doRead(out longValue);
            rtrn = (ushort)longValue;
        }

        protected override void vread(out uint rtrn)
        {
            ulong longValue;
            this.doRead(out longValue);
            rtrn = (uint)longValue;
        }

        protected override void vread(out ulong rtrn)
        {
            this.doRead(out rtrn);
        }

        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            // bitEnable is not passed on, and every width is widened to ulong, so doWrite always
            // sees the full value.
            this.doWrite(value);
        }

        protected override void vwrite(ushort value, uint bitEnable = 0)
        {
            this.doWrite(value);
        }

        protected override void vwrite(uint value, uint bitEnable = 0)
        {
            this.doWrite(value);
        }
        protected override void vwrite(ulong value, uint bitEnable = 0)
        {
            this.doWrite(value);
        }

        protected abstract void doRead(out ulong rtrn);
        protected abstract void doWrite(ulong value);
    }
}
