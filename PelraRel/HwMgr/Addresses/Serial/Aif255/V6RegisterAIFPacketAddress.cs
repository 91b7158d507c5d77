/*
 * Presents a 32-bit V6 register through the V6 AIF address, using a register transport of one
 * 4-byte element with a 2-byte register address at endpoint 6. It replaces ConfigureTransport, so
 * the parent's command-based data sizing is skipped, while the inherited Init still runs the
 * command check and then calls this override. Each single-value read or write passes through a
 * UInt32: other widths are widened or truncated and traced, with warnings where bits can be lost.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Threading;
using PelraRel.Physics.Logging;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255
{
    [XmlType("AIFV6Reg")]
    public class V6RegisterAIFPacketAddress : V6AIFPacketAddress
    {
        private const byte V6RegisterReadCmd = 10;
        private const byte V6RegisterReplyCmd = 11;
        private const byte V6RegisterWriteCmd = 12;
        /// <summary>
        /// Passed as the register address size: two bytes here against one for the PSoC register
        /// addresses.
        /// </summary>
        private const byte V6RegisterAddressBytes = 2;
        /// <summary>
        /// Transport element size; it matches the fixed Size of 4.
        /// </summary>
        private const byte V6RegisterDataElementBytes = 4;
        private const byte V6RegisterDataElementCount = 1;

        public V6RegisterAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        /// <summary>
        /// The setter discards assigned values, so Size stays 4.
        /// </summary>
        public override UInt32 Size
        {
            get
            {
                // Fix the size to 4 bytes for GUI ease-of-use
                return 4;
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

        /// <summary>
        /// RegAddress becomes the transport's Control, and the data bits and clock read data size
        /// are both zero.
        /// </summary>
        public override void ConfigureTransport()
        {
            // create transport object
            m_Transport = new ILBAIFPacketRegisterAddress(m_SerialDevice, m_AbortEvent, V6RegisterDataElementBytes, V6RegisterDataElementCount);
            ((ILBAIFPacketRegisterAddress)m_Transport).Control = RegAddress;
            CommonTransportSetup();

            // initialize transport with common address info
            if (m_Transport != null)
            {
                ((ILBAIFPacketRegisterAddress)m_Transport).ConfigureTransport(6, RequestCmd, ReplyCmd, WriteCmd, 0, 0, V6RegisterAddressBytes);
            }
        }

        protected override void vwrite(Byte value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "V6RegisterAIFPacketAddress::vwrite(byte) size mismatch");
            // Widened with zero upper bits, so only a verbose trace is written.
            m_Transport.write((UInt32)value, false, 0);
        }

        protected override void vwrite(UInt16 value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "V6RegisterAIFPacketAddress::vwrite(UInt16) size mismatch");
            m_Transport.write((UInt32)value, false, 0);
        }

        protected override void vwrite(UInt32 value, uint bitEnable = 0)
        {
            m_Transport.write(value, false, 0);
        }

        protected override void vwrite(UInt64 value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Warning, "V6RegisterAIFPacketAddress::vwrite(UInt64) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Warning, "  WARNING: Potential data magnitude loss");
            // Truncates to the low 32 bits; 0x0000000100000002 is written as 0x00000002.
            m_Transport.write((UInt32)value, false, 0);
        }

        protected override void vread(out byte rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Warning, "V6RegisterAIFPacketAddress::vread(byte&) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Warning, "  WARNING: Potential return magnitude loss");
            UInt32 temp;
            m_Transport.read(out temp, false);
            // Keeps the low 8 bits of the 32-bit read; 0x12345678 gives 0x78.
            rtrn = (Byte)temp;
        }
        protected override void vread(out UInt16 rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Warning, "V6RegisterAIFPacketAddress::vread(UInt16&) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Warning, "  WARNING: Potential return magnitude loss");
            UInt32 temp;
            m_Transport.read(out temp, false);
            // Keeps the low 16 bits; 0x12345678 gives 0x5678.
            rtrn = (UInt16)temp;
        }

        protected override void vread(out UInt32 rtrn)
        {
            m_Transport.read(out rtrn, false);
        }

        protected override void vread(out UInt64 rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "V6RegisterAIFPacketAddress::vread(UInt64&) size mismatch");
            UInt32 temp;
            m_Transport.read(out temp, false);
            // Zero-extends the 32-bit read into the 64-bit result, so nothing is lost.
            rtrn = temp;
        }
    }
}
