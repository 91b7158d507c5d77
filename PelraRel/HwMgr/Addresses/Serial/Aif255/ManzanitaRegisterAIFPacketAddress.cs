/*
 * Describes a register reached through AIF packets, sized from a bit width given in XML and moved
 * by a packet register transport. Setting width derives ElementSize and NumElements. Init then
 * checks the commands the access type needs, builds the transport with those sizes, sets its
 * Control to RegAddress and configures it for destination 6 with one register address byte.
 * Single-value reads and writes are wrapped into one-element arrays, and array transfers go
 * straight to the transport, so width must be set before Init for the sizes to reach the
 * transport.
 */
using System;
using System.Xml.Serialization;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255
{
    [XmlType("AIFV6ManzanitaReg")]
    [SimulationType(typeof(DataStreamRamAddress))]
    public class ManzanitaRegisterAIFPacketAddress : AIFPacketDataStream
    {
        protected UInt32 m_RegisterBitWidth;
        /// <summary>
        /// Stays false until width is assigned; Init reports an error while it is false.
        /// </summary>
        protected Boolean m_IsRegisterBitWidthSet;

        /// <summary>
        /// Passed to the transport configuration as the register address size.
        /// </summary>
        const byte ManzanitaRegisterAddressSize = 1;

        public ManzanitaRegisterAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_IsRegisterBitWidthSet = false;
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

                // Rounds the bit count up to whole bytes: 12 bits give 2 bytes, 24 bits give 3.
                UInt32 byteSize = (m_RegisterBitWidth + 8 - 1) / 8;

                // Sizes are left alone when the current ElementSize times NumElements already
                // equals the byte size.
                if (byteSize != (ElementSize * NumElements))
                {
                    switch (byteSize)
                    {
                        default:
                            // Widths other than 1, 2, 4 or 8 bytes become 16-bit elements when the
                            // byte count is even and single bytes when it is odd; 6 bytes give
                            // ElementSize 2, 3 bytes give ElementSize 1.
                            if ((byteSize % 2) == 0)
                            {
                                ElementSize = 2;
                            }
                            else
                            {
                                ElementSize = 1;
                            }
                            break;
                        case 1:
                            ElementSize = (int)byteSize;
                            break;
                        case 2:
                            ElementSize = (int)byteSize;
                            break;
                        case 4:
                            ElementSize = (int)byteSize;
                            break;
                        case 8:
                            ElementSize = (int)byteSize;
                            break;
                    }

                    // Rounds up: 6 bytes with ElementSize 2 give 3 elements, 3 bytes with
                    // ElementSize 1 give 3, and 8 bytes with ElementSize 8 give 1.
                    NumElements = (int)((byteSize + ElementSize - 1) / ElementSize);
                }
            }
        }

        public override void Init()
        {
            base.Init();

            // Reads need request and reply commands unless access is WriteOnly, and writes need
            // the write command unless access is ReadOnly, so ReadWrite needs all three.
            if (!(((this.Access == AccessType.WriteOnly) || ((m_RequestCmdSet) && (m_ReplyCmdSet))) &&
                ((this.Access == AccessType.ReadOnly) || (m_WriteCmdSet))))
            {
                HardwareManager.ReportError("AifPacket Init: Missing command values based on Access type");
            }

            // The transport takes the current ElementSize and NumElements, so a width set after
            // Init does not resize it.
            m_Transport = new ILBAIFPacketRegisterAddress(m_SerialDevice, m_AbortEvent, ElementSize, NumElements);

            ((ILBAIFPacketRegisterAddress)m_Transport).Control = RegAddress;

            CommonTransportSetup();

            // The transport already exists when this check runs, so a missing width is reported,
            // but configuration still goes ahead with a bit width of zero.
            if (!m_IsRegisterBitWidthSet)
            {
                HardwareManager.ReportError("ManzanitaRegisterAIFPacketAddress - Register bit width (width) xml attribute not set");
            }

            if (m_Transport != null)
            {
                ((ILBAIFPacketRegisterAddress)m_Transport).ConfigureTransport(6, RequestCmd, ReplyCmd, WriteCmd, m_RegisterBitWidth, 0, ManzanitaRegisterAddressSize);
            }
        }

        protected override void vread(out byte rtrn)
        {
            byte[] rtrnValue = new byte[1];
            // Goes through the array overload, which forwards to the transport read with a count
            // of one.
            vread(1, rtrnValue);
            rtrn = rtrnValue[0];
        }
        protected override void vread(out UInt16 rtrn)
        {
            UInt16[] rtrnValue = new UInt16[1];
            vread(1, rtrnValue);
            rtrn = rtrnValue[0];
        }
        protected override void vread(out UInt32 rtrn)
        {
            UInt32[] rtrnValue = new UInt32[1];
            vread(1, rtrnValue);
            rtrn = rtrnValue[0];
        }
        protected override void vread(out UInt64 rtrn)
        {
            UInt64[] rtrnValue = new UInt64[1];
            vread(1, rtrnValue);
            rtrn = rtrnValue[0];
        }

        protected override void vwrite(Byte value, UInt32 bitEnable = 0)
        {
            // A single value takes the same path to the transport as an array write, with a count
            // of one.
            vwrite(1, new byte[] { value });
        }

        protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
        {
            vwrite(1, new UInt16[] { value });
        }

        protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
        {
            vwrite(1, new UInt32[] { value });
        }

        protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
        {
            vwrite(1, new UInt64[] { value });
        }

        protected override void vread(Int32 count, byte[] buffer)
        {
            // count and buffer reach the transport unchanged, with false as the third argument, as
            // in each read overload here.
            m_Transport.read(count, buffer, false);
        }

        protected override void vread(Int32 count, UInt16[] buffer)
        {
            m_Transport.read(count, buffer, false);
        }

        protected override void vread(Int32 count, UInt32[] buffer)
        {
            m_Transport.read(count, buffer, false);
        }

        protected override void vread(Int32 count, UInt64[] buffer)
        {
            m_Transport.read(count, buffer, false);
        }

        /// <summary>
        /// The generic overload forwards any element type by the same route as the fixed-width
        /// overloads.
        /// </summary>
        protected override void vread<DataType>(Int32 count, DataType[] buffer)
        {
            m_Transport.read(count, buffer, false);
        }

        protected override void vwrite(int count, byte[] valueArray)
        {
            // Array writes hand count and values straight to the transport's write.
            m_Transport.write(count, valueArray);
        }

        protected override void vwrite(int count, UInt16[] valueArray)
        {
            m_Transport.write(count, valueArray);
        }

        protected override void vwrite(int count, UInt32[] valueArray)
        {
            m_Transport.write(count, valueArray);
        }

        protected override void vwrite(int count, UInt64[] valueArray)
        {
            m_Transport.write(count, valueArray);
        }

        protected override void vwrite<DataType>(Int32 count, DataType[] valueArray)
        {
            m_Transport.write(count, valueArray);
        }
    }
}
