/*
 * Describes a direct FPGA data address on the V6 device reached through AIF packets at endpoint 6.
 * Init checks the commands the access type needs, then calls ConfigureTransport, which sizes the
 * data from the request command, builds a packet transport with one address byte and configures
 * it. Single-value reads and writes use the base readValue and writeValue. ConfigureTransport is
 * public and virtual, and the register subclass replaces it with a register transport.
 */
using System;
using System.Xml.Serialization;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255
{
    [XmlType("AIFV6")]
    [SimulationType(typeof(RamAddress))]
    public class V6AIFPacketAddress : AIFPacket
    {
        public V6AIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            // The endpoint is fixed here because no type-name mapping is overridden;
            // ConfigureTransport also passes the literal 6.
            m_DeviceEndpoint = 6;
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadOnly; }
        }

        /// <summary>
        /// base.Init runs first, so the command values are set before the check and the transport
        /// build.
        /// </summary>
        public override void Init()
        {
            // Called after all generic address values have been statically set
            // Used to set address specific transport setup
            base.Init();

            // set transport specific configuration
            if (!(((this.Access == AccessType.WriteOnly) || ((m_RequestCmdSet) && (m_ReplyCmdSet))) &&
                ((this.Access == AccessType.ReadOnly) || (m_WriteCmdSet))))
            {
                HardwareManager.ReportError("V6AIFPacketAddress Init: Missing command values based on Access type");
            }

            ConfigureTransport();
        }

        public virtual void ConfigureTransport()
        {
            // Read data size passed to the transport; it stays zero for writes and for commands
            // not listed below.
            int sizeCount = 0;

            int requestedTransport = RequestCmd;

            // Extended data reads take 4 bytes and extended data 2 reads take 8; writes take 1
            // data byte, and any other command leaves m_DataBytes as it was.
            switch (requestedTransport)
            {
                case (int)AIFPacketTransportEnum.ReadExtendedDataTransportFunction:
                    // Direct fpga access, hardwired to number of bytes
                    m_DataBytes = 4;
                    sizeCount = 4;
                    break;
                case (int)AIFPacketTransportEnum.ReadExtendedData2TransportFunction:
                    // Direct fpga access, hardwired to number of bytes
                    m_DataBytes = 8;
                    sizeCount = 8;
                    break;
                case (int)AIFPacketTransportEnum.WriteTransportFunction:
                    // Direct fpga access, hardwired to number of bytes
                    m_DataBytes = 1;
                    break;
            }


            // create transport object
            m_Transport = new ILBAIFPacketAddress(m_SerialDevice, m_AbortEvent, m_DataBytes, 1);

            ((ILBAIFPacketAddress)m_Transport).Control = 0;
            // Runs after the transport is created and its Control set, and before the transport is
            // configured.
            CommonTransportSetup();

            // initialize transport with common address info
            if (m_Transport != null)
            {
                ((ILBAIFPacketAddress)m_Transport).ConfigureTransport(6,
                        RequestCmd,
                        ReplyCmd,
                        WriteCmd,
                        0,
                        sizeCount);
            }
        }

        protected override void vwrite(Byte value, UInt32 bitEnable = 0)
        {
            // The base writeValue takes each width, so these overloads only forward.
            writeValue(value);
        }

        protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
        {
            writeValue(value);
        }

        protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
        {
            writeValue(value);
        }

        protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
        {
            writeValue(value);
        }

        protected override void vread(out byte value)
        {
            // Reads likewise forward to the base readValue.
            readValue(out value);
        }

        protected override void vread(out UInt16 value)
        {
            readValue(out value);
        }

        protected override void vread(out UInt32 value)
        {
            readValue(out value);
        }

        protected override void vread(out UInt64 value)
        {
            readValue(out value);
        }

    }
}
