/*
 * Describes a PSoC register reached through AIF packets and moved as a data stream by a packet
 * register transport. Four XML type names select the device endpoint. Init checks the commands the
 * access type needs, then calls the virtual ConfigureTransport, which creates the transport from
 * ElementSize and NumElements, sets its Control to RegAddress and configures it with the endpoint
 * and one address byte. Single-value reads and writes are wrapped in one-element arrays and array
 * transfers go straight to the transport, so subclasses that swap the transport keep the same data
 * path.
 */
using System;
using System.Xml.Serialization;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255
{
    [XmlType("AIFPSoCMAReg")]
    [XmlType("AIFPSoCMDReg")]
    [XmlType("AIFPSoCAReg")]
    [XmlType("AIFPSoCDReg")]
    [SimulationType(typeof(DataStreamRamAddress))]
    public class PSoCRegisterAIFPacketAddress : AIFPacketDataStream
    {
        /// <summary>
        /// Set only by SetAddressTypeString here and in subclasses; it stays zero when no listed
        /// name is applied before Init.
        /// </summary>
        protected UInt16 m_DeviceEndpoint;

        public PSoCRegisterAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        public override void Init()
        {
            base.Init();

            // ReadOnly passes with request and reply commands alone, WriteOnly with the write
            // command alone, and ReadWrite needs all three.
            if (!(((this.Access == AccessType.WriteOnly) || ((m_RequestCmdSet) && (m_ReplyCmdSet))) &&
                ((this.Access == AccessType.ReadOnly) || (m_WriteCmdSet))))
            {
                HardwareManager.ReportError("AifPacket Init: Missing command values based on Access type");
            }

            // Called last, so commands, sizes and endpoint are already in place; the measurement
            // subclass overrides it.
            ConfigureTransport();
        }

        public override void SetAddressTypeString(string type)
        {
            // Overlays several addresses into the common subclass - preserve XML compatibility
            base.SetAddressTypeString(type);

            // Unknown names fall to the default branch, so names handled by a subclass leave the
            // endpoint untouched.
            switch (type)
            {
                default:
                    // Ignore, it may be a higher parent class
                    break;
                case "AIFPSoCMAReg":
                    m_DeviceEndpoint = 8;
                    break;
                case "AIFPSoCMDReg":
                    m_DeviceEndpoint = 9;
                    break;
                case "AIFPSoCAReg":
                    m_DeviceEndpoint = 3;
                    break;
                case "AIFPSoCDReg":
                    m_DeviceEndpoint = 2;
                    break;
            }
        }

        /// <summary>
        /// The trailing arguments are zero data bits, zero read data size and one register address
        /// byte.
        /// </summary>
        protected virtual void ConfigureTransport()
        {
            // create transport object
            m_Transport = new ILBAIFPacketRegisterAddress(m_SerialDevice, m_AbortEvent, ElementSize, NumElements);
            ((ILBAIFPacketRegisterAddress)m_Transport).Control = RegAddress;
            CommonTransportSetup();

            // initialize transport with common address info
            ((ILBAIFPacketRegisterAddress)m_Transport).ConfigureTransport(m_DeviceEndpoint, RequestCmd, ReplyCmd, WriteCmd, 0, 0, 1);
        }

        protected override void vread(out byte rtrn)
        {
            // Reads one element through the array overload, which sends a count of 1 to the
            // transport.
            byte[] rtrnValue = new byte[1];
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
            // A single write takes the array path, so the transport sees a count of 1.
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
        /// The generic overload forwards any element type by the same route.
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
