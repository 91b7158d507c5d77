/*
 * Handles PSoC devices reached through AIF packets, with one class serving four XML type names
 * that differ only in device endpoint. SetAddressTypeString maps the name to an endpoint. Init
 * checks the commands the access type needs, then calls the virtual ConfigureTransport, which
 * sizes and builds a packet transport from the request command. Single-value transfers go to the
 * base readValue and writeValue. Subclasses replace ConfigureTransport to use other transports
 * while keeping the Init checks, and they reuse the protected size constants.
 */
using System;
using System.Xml.Serialization;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial.Aif255
{
    [XmlType("AIFPSoCMA")]
    [XmlType("AIFPSoCMD")]
    [XmlType("AIFPSoCA")]
    [XmlType("AIFPSoCD")]
    [SimulationType(typeof(RamAddress))]
    public class PSoCAIFPacketAddress : AIFPacket
    {
        /// <summary>
        /// Register address size in bytes, passed to the transport constructor here and to the
        /// register transport configuration in the Spartan6 subclass.
        /// </summary>
        protected const ushort SPIRegisterAddressSize = 1;
        /// <summary>
        /// Element size and count for the Spartan6 register transport built in that subclass.
        /// </summary>
        protected const ushort Spartan6RegisterDataElementSize = 2;
        protected const ushort Spartan6RegisterDataElementCount = 1;
        protected const ushort RegDataSize3 = 3;      // endpoint of the Spartan6 register transport
        /// <summary>
        /// Extra read data size passed to the transport; it stays zero except for the extended data
        /// 2 read command.
        /// </summary>
        protected int m_ReadDataBytes;

        public PSoCAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_ReadDataBytes = 0;
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadOnly; }
        }

        public override void Init()
        {
            // Called after all generic address values have been statically set
            // Used to set address specific transport setup
            base.Init();

            // set transport specific configuration
            if (!(((this.Access == AccessType.WriteOnly) || ((m_RequestCmdSet) && (m_ReplyCmdSet))) &&
                    ((this.Access == AccessType.ReadOnly) || (m_WriteCmdSet))))
            {
                // Reads need request and reply commands unless access is WriteOnly, and writes
                // need the write command unless access is ReadOnly.
                HardwareManager.ReportError("AifPacket Init: Missing command values based on Access type");
            }

            // initialize transport with common address info
            ConfigureTransport();
        }

        public override void SetAddressTypeString(string type)
        {
            // Overlays several addresses into the common subclass - preserve XML compatibility
            base.SetAddressTypeString(type);

            // The endpoint is set only here, so SetAddressTypeString must run before Init; an
            // unlisted name leaves m_DeviceEndpoint unchanged.
            switch (type)
            {
                default:
                    // Ignore, it may be a higher parent class
                    break;
                case "AIFPSoCMA":
                    m_DeviceEndpoint = 8;
                    break;
                case "AIFPSoCMD":
                    m_DeviceEndpoint = 9;
                    break;
                case "AIFPSoCA":
                    m_DeviceEndpoint = 3;
                    break;
                case "AIFPSoCD":
                    m_DeviceEndpoint = 2;
                    break;
            }
        }

        protected virtual void ConfigureTransport()
        {
            // The request command fixes the data size: extended data 2 reads use 8 data bytes and
            // 8 read bytes, writes use 1 data byte, and other commands keep the existing
            // m_DataBytes.
            switch (RequestCmd)
            {
                case (byte)AIFPacketTransportEnum.ReadExtendedData2TransportFunction:
                    m_DataBytes = 8;
                    m_ReadDataBytes = 8;
                    break;
                case (byte)AIFPacketTransportEnum.WriteTransportFunction:
                    m_DataBytes = 1;
                    break;
                case (byte)AIFPacketTransportEnum.ReadTransportFunction:
                case (byte)AIFPacketTransportEnum.ReadExtendedDataTransportFunction:
                default:
                    break;
            }

            // create transport object
            m_Transport = new ILBAIFPacketAddress(m_SerialDevice, m_AbortEvent, m_DataBytes, SPIRegisterAddressSize);
            m_Transport.Control = 0;
            // CommonTransportSetup runs after the transport is created and its Control set, and
            // before its ConfigureTransport call, as in the other addresses here.
            CommonTransportSetup();

            // initialize transport with common address info
            m_Transport.ConfigureTransport(m_DeviceEndpoint, RequestCmd, ReplyCmd, WriteCmd, 0, m_ReadDataBytes);
        }

        protected override void vwrite(Byte value, uint bitEnable = 0)
        {
            // The base writeValue takes each of the four widths, so the overloads only forward.
            writeValue(value);
        }

        protected override void vwrite(UInt16 value, uint bitEnable = 0)
        {
            writeValue(value);
        }

        protected override void vwrite(UInt32 value, uint bitEnable = 0)
        {
            writeValue(value);
        }

        protected override void vwrite(UInt64 value, uint bitEnable = 0)
        {
            writeValue(value);
        }

        protected override void vread(out byte value)
        {
            // Reads likewise forward to the base readValue for each width.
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
