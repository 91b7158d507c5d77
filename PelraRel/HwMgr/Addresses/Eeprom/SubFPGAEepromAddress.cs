/*
 * Defines a 64-byte part with every command set to zero, a virtual address over a RAM-backed base
 * for simulation, and a PCI address that builds its header from a version register instead of
 * stored bytes. SubFPGAEepromAddress.read reads one 32-bit register at the offset set from XML and
 * maps it to a major version of 0 or 1. It then formats a fixed header string around that version
 * and copies the requested slice.
 */
using System;
using System.Threading;

using HwMgr.Addresses.Pci;
using HwMgr.Devices;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Eeprom
{
    public class SubFPGAEepromPart : EepromPart
    {
        public SubFPGAEepromPart()
        { }

        public override int BytesPerPage
        {
            get { return 64; }
        }

        public override int CmdWidth
        {
            get { return 0x00; }    // not applicable
        }

        public override int MaxByteAdrs
        {
            get { return 64; }
        }

        public override UInt32 ReadCmd
        {
            get { return 0x0; }
        }

        public override UInt32 ReadPageCmd
        {
            get { return 0x0; }
        }

        public override UInt32 WriteCmd
        {
            get { return 0x0; }     //not applicable
        }

        public override UInt32 WriteDisableCmd
        {
            get { return 0x0000; }
        }

        public override UInt32 WriteEnableCmd
        {
            get { return 0x0000; }
        }

        public override UInt32 WriteStatusCmd
        {
            get { return 0x0000; }
        }

        public override UInt32 ReadStatusCmd
        {
            get { return 0x0000; }
        }
    }

    // This device has not yet been defined (09/09/2019)
    // We are generating one virtual class off it so we can develop the SIL tests.
    public class SubFPGAVirtualEepromAddress : EepromRamAddress
    {
        public SubFPGAVirtualEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle, new SubFPGAEepromPart())
        {
        }
    }

    [XmlType("SubFPGAEeprom")]
    [SimulationType(typeof(SubFPGAVirtualEepromAddress))]
    public class SubFPGAEepromAddress : EepromRamAddress
    {
        PciDevice m_Device = null;
        PciOffset m_Offset;

        public SubFPGAEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle, new SubFPGAEepromPart())
        {
            m_BusType = BusType.PciBus;
            // A direct cast, so a device that is not a PciDevice throws InvalidCastException here.
            m_Device = (PciDevice)devIn;
        }

        /// <summary>
        /// Must be set from the XML offset before read, which reads the register at this offset's
        /// value.
        /// </summary>
        [XmlProperty("offset")]
        public PciOffset Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }


        public override int SlotValue
        {
            get { return 0; }
        }


        public override void read(int byteCount, byte[] trgtPtr, int startOffset)
        {
            UInt32 fpgaVersionMajor;
            int simVersionMajor = 0;

            fpgaVersionMajor = (UInt32)m_Device.MemReadInt((int)m_Offset.Value);
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, string.Format("Pinky Version {0:x}", fpgaVersionMajor));

            // The 0xffffffff check must stay ahead of the >= 1 test, which that value would also
            // pass. A register value of 0 keeps the initial 0.
            if (fpgaVersionMajor == 0xdeadbeef)
            {
                simVersionMajor = 0;
            }
            else if (fpgaVersionMajor == 0xffffffff)
            {
                simVersionMajor = 0;
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Error, "Undefined version returned???");
            }
            else if (fpgaVersionMajor >= 1 )
            {
                simVersionMajor = 1;
            }

            EepromHeader.EeHeader hdr;
            // Only the second field varies; for version 1 the string is "1,1,2,3,4,5,6,0,0".
            EepromHeader.StringToHeader(string.Format("1,{0:d},{1:d},{2:d},{3:d},{4:d},{5:d},0,0", simVersionMajor, 2, 3, 4, 5, 6), out hdr);
            
            // Copies from startOffset in the header buffer to index 0 of trgtPtr. Buffer.BlockCopy
            // throws if the range runs past the end of either array.
            Buffer.BlockCopy(hdr.ByteBuffer, startOffset, trgtPtr, 0, byteCount);
        }
    }

}
