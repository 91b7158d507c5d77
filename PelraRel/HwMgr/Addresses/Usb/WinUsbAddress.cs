/*
 * Base class for USB addresses that funnels every width of read and write into one 64-bit doRead
 * or doWrite implemented by subclasses. XML sets the endpoint pipes, and Init then checks them
 * against the access type and gives the read pipe a default. Narrower reads keep only the low bits
 * of the 64-bit value, and every write ignores bitEnable.
 */
using System;

using HwMgr.Devices;
using System.Threading;

namespace HwMgr.Addresses.Usb
{
    public abstract class WinUsbAddress : UsbAddress
    {
        public const int MAX_PACKET_SIZE = 64;

        protected WinUsbDevice m_UsbDevice;
        protected byte m_ReadPipe;
        protected bool m_ReadPipeSet;
        protected byte m_WritePipe;
        protected bool m_WritePipeSet;

        public WinUsbAddress(HwMgr.Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle)
        {
            // The as cast leaves m_UsbDevice null when the device is not a WinUsbDevice.
            m_UsbDevice = devIn as WinUsbDevice;
            //in the case of MCU LED I/O, the value is packed into bit zero of a byte.
            //For other classes, this I/O is two doubles, so this is the minimum setting.
            Size = 8;
        }

        [XmlProperty("size")]
        public override UInt32 Size
        {
            get;
            set;
        }

        [XmlProperty("readpipe")]
        public byte ReadPipe
        {
            get { return m_ReadPipe; }
            // Keeps the low four bits and sets bit 7, the USB IN direction bit, so 0x01 and 0x81
            // both give 0x81.
            set { m_ReadPipeSet = true;  m_ReadPipe = (byte)((value & 0x0F) | 0x80); }
        }

        [XmlProperty("writepipe")]
        public byte WritePipe
        {
            get { return m_WritePipe; }
            // Keeps the low four bits with bit 7 clear, so 0x81 gives 0x01.
            set { m_WritePipeSet = true; m_WritePipe = (byte)(value & 0x0F); }
        }


        public override void Init()
        {
            base.Init();
            if (!m_WritePipeSet)
            {
                // Init checks the write pipe for every access type, but the read pipe only for
                // ReadOnly and ReadWrite.
                HardwareManager.ReportError("WinUsbAddress: writepipe must be defined for all access types");
            }
            if (!m_ReadPipeSet && (this.Access == AccessType.ReadOnly || this.Access == AccessType.ReadWrite))
            {
                HardwareManager.ReportError("WinUsbAddress: readpipe not set, must be defined for read types");
            }
            //If it hasn't been set, assume to be the same as the write pipe.
            if(!m_ReadPipeSet)
            {
                // Copies the write pipe unchanged, so the fallback read pipe has bit 7 clear.
                m_ReadPipe = m_WritePipe;
            }
        }

        protected override void vread(out byte rtrn)
        {
            UInt64 val;
            doRead(out val);
            // Truncates to the low 8 bits; the UInt16 and UInt32 overloads likewise keep only
            // their low bits.
            rtrn = (byte)val;
        }

        protected override void vread(out UInt16 rtrn)
        {
            UInt64 val;
            doRead(out val);
            rtrn = (UInt16)val;
        }

        protected override void vread(out UInt32 rtrn)
        {
            UInt64 val;
            doRead(out val);
            rtrn = (UInt32)val;
        }

        protected override void vread(out UInt64 rtrn)
        {
            doRead(out rtrn);
        }

        protected abstract void doRead(out UInt64 rtrn);

        protected override void vwrite(byte value, UInt32 bitEnable = 0)
        {
            doWrite(value);
        }

        protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
        {
            doWrite(value);
        }

        protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
        {
            doWrite(value);
        }

        protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
        {
            doWrite(value);
        }

        protected abstract void doWrite(UInt64 value);
    }
}
