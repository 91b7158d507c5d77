/*
 * Presents a 16-bit Spartan6 register through the PSoC AIF packet address, using endpoint 3 and a
 * register transport of one 2-byte element. It replaces the parent's ConfigureTransport, so the
 * parent's command-based data sizing is skipped, while the inherited Init still runs the command
 * check first. Each single-value read or write passes through a UInt16: other widths are widened
 * or truncated and traced, with warnings where bits can be lost.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Threading;
using PelraRel.Physics.Logging;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255
{
    [XmlType("AIFSpartan6Reg")]
    public class Spartan6RegisterAIFPacketAddress : PSoCAIFPacketAddress
    {
        protected UInt32 m_RegisterBitWidth;
        /// <summary>
        /// Checked in ConfigureTransport, which reports an error when width was never set.
        /// </summary>
        protected Boolean m_IsRegisterBitWidthSet = false;

        public Spartan6RegisterAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        /// <summary>
        /// Reports 2 bytes whatever is assigned; the setter discards values.
        /// </summary>
        public override UInt32 Size
        {
            get
            {
                return 2;
            }
            set
            {
            }
        }

        /// <summary>
        /// Overrides the parent's read-only default.
        /// </summary>
        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadWrite; }
        }

        [XmlProperty("width")]
        public UInt32 BitWidth
        {
            get
            {
                return m_RegisterBitWidth;
            }
            set
            {
                m_RegisterBitWidth = value;
                m_IsRegisterBitWidthSet = true;
            }
        }

        /// <summary>
        /// Endpoint 3 is passed directly instead of m_DeviceEndpoint, and the 2-byte element size
        /// is also passed as the clock read data size.
        /// </summary>
        protected override void ConfigureTransport()
        {
            // create transport object
            m_Transport = new ILBAIFPacketRegisterAddress(m_SerialDevice, m_AbortEvent, Spartan6RegisterDataElementSize, Spartan6RegisterDataElementCount);
            ((ILBAIFPacketRegisterAddress)m_Transport).Control = RegAddress;
            CommonTransportSetup();

            // The check runs after the transport exists, so a missing width is reported, but the
            // transport is still configured with a width of zero.
            if (m_IsRegisterBitWidthSet == false)
            {
                HardwareManager.ReportError("Spartan6RegisterAIFPacketAddress - Register bit width (width) xml attribute not set");
            }

            // initialize transport with common address info
            if (m_Transport != null)
            {
                ((ILBAIFPacketRegisterAddress)m_Transport).ConfigureTransport(3, RequestCmd, ReplyCmd, WriteCmd, m_RegisterBitWidth, Spartan6RegisterDataElementSize, SPIRegisterAddressSize);
            }
        }

        protected override void vread(out byte rtrn)
        {
            // A byte read keeps only the low 8 bits; a register value of 0x1234 comes back as
            // 0x34.
            PhysicsTrace.Trace(TraceEventType.Warning, "Spartan6RegisterAIFPacketAddress::vread(byte&) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Warning, "  WARNING: Potential return magnitude loss");
            UInt16 temp;
            m_Transport.read(out temp, false);
            rtrn = (Byte)temp;
        }
        protected override void vread(out UInt16 rtrn)
        {
            m_Transport.read(out rtrn, false);
        }


        protected override void vread(out UInt32 rtrn)
        {
            // Widening from 16 bits loses nothing, so only a verbose trace is written.
            PhysicsTrace.Trace(TraceEventType.Verbose, "Spartan6RegisterAIFPacketAddress::vread(UInt32&) size mismatch");
            UInt16 temp;
            m_Transport.read(out temp, false);
            rtrn = temp;
        }

        protected override void vread(out UInt64 rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "Spartan6RegisterAIFPacketAddress::vread(UInt64&) size mismatch");
            UInt16 temp;
            m_Transport.read(out temp, false);
            rtrn = temp;
        }

        protected override void vwrite(Byte value, UInt32 bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "Spartan6RegisterAIFPacketAddress::vwrite(byte) size mismatch");
            // Widened to 16 bits with a zero upper byte, so no data is lost.
            m_Transport.write((UInt16)value, false, 0);
        }

        protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
        {
            m_Transport.write(value, false, 0);
        }

        protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
        {
            // Truncates to the low 16 bits; 0x00012345 is written as 0x2345.
            PhysicsTrace.Trace(TraceEventType.Warning, "Spartan6RegisterAIFPacketAddress::vwrite(UInt32) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Warning, "  WARNING: Potential data magnitude loss");
            m_Transport.write((UInt16)value, false, 0);
        }

        protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Warning, "Spartan6RegisterAIFPacketAddress::vwrite(UInt64) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Warning, "  WARNING: Potential data magnitude loss");
            m_Transport.write((UInt16)value, false, 0);
        }
    }
}
