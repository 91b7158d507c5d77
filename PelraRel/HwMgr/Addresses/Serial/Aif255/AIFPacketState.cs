/*
 * Defines serial addresses whose values travel as packets through a transport object. AIFPacket
 * keeps an endpoint and command codes, works out its data size from them, and reads or writes
 * through m_Transport using an integer width chosen by m_DataBytes. Both transfers throw unless a
 * subclass has assigned m_Transport. AIFPacketDataStream carries the same command fields for
 * multi-element streams. AIFPacketTransport packs source id, destination id and a 5-bit command
 * into 16-bit headers in ConfigureTransport, and hands out a rolling packet id held in one static
 * field for all transports.
 */
using HwMgr.Addresses;
using System;
using System.Threading;
using HwMgr.Devices;
using HwMgr.Addresses.Serial;


namespace HwMgr.Addresses.Serial.Aif255
{
    public abstract class AIFPacket : SerialAddress
    {
        public const string PSoCAstr = "PSoCA";
        public const string PSoCDstr = "PSoCD";
        public const string PSoCMAstr = "PSoCMA";
        public const string PSoCMDstr = "PSoCMD";
        public const string V6str = "V6";
        /// <summary>
        /// ConfigureTransport masks ids with 0x0f, so only the low four bits of these values reach
        /// a header.
        /// </summary>
        public enum PacketNetworkEndpoint
        {
            NoControlIDValue = 0x0,
            PSoCDControlIDValue = 0x02,
            PSoCAControlIDValue = 0x03,
            V6ControlIDValue = 0x06,
            PSoCMDControlIDValue = 0x09,
            PSoCMAControlIDValue = 0x08
        };

        /// <summary>
        /// A RequestCmd equal to LoopbackRequest makes Size report LoopbackDataMaxSize whatever the
        /// endpoint.
        /// </summary>
        public const byte PingRequest = 0x01, LoopbackRequest = 0x03, RouterStatusRequest = 0x05;
        public const byte PSoCommandDataSize = 0x01, V6CommandDataSize = 0x04, LoopbackDataMaxSize = 0x08;
        protected ushort m_DeviceEndpoint;
        protected ushort m_RequestCmd;
        protected ushort m_ReplyCmd;
        protected ushort m_WriteCmd;

        /// <summary>
        /// Each flag turns true once its property setter runs, even when the value set is 0, so a
        /// zero command can be told apart from one never set.
        /// </summary>
        protected bool m_RequestCmdSet;
        protected bool m_ReplyCmdSet;
        protected bool m_WriteCmdSet;

        protected AIFPacketTransport m_Transport;
        /// <summary>
        /// Selects the integer width readValue and writeValue use: 0, 1, 2, 4 or 8 bytes; any other
        /// value makes them throw. The constructor starts it at 0.
        /// </summary>
        protected int m_DataBytes;        

        public AIFPacket(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        { m_Transport = null; m_DataBytes = 0; }

        public override uint Size
        {
            // Loopback is tested before the endpoint, so a loopback request to V6 gives 8, not 4.
            // Other V6 requests give 4 and every other endpoint gives 1.
            get { return (m_RequestCmd == LoopbackRequest) ? LoopbackDataMaxSize : ((m_DeviceEndpoint == (ushort)PacketNetworkEndpoint.V6ControlIDValue) ? V6CommandDataSize : PSoCommandDataSize); }
            // Assignments are dropped, so the getter alone decides the size.
            set {  }        // control ID's are a fixed size
        }

        [XmlProperty("register")]
        public ushort RegAddress { get; set; }
        [XmlProperty("requestCmd")]
        public ushort RequestCmd
        { get { return m_RequestCmd; } set { m_RequestCmd = value; m_RequestCmdSet = true; } }            // 5 bits for commands
        [XmlProperty("replyCmd")]
        public ushort ReplyCmd
        { get { return m_ReplyCmd; } set { m_ReplyCmd = value; m_ReplyCmdSet = true; } }     // 5 bits for answers
        [XmlProperty("writeCmd")]
        public ushort WriteCmd { get { return m_WriteCmd; } set { m_WriteCmd = value; m_WriteCmdSet = true; } }    // 5 bits for commands

        /// <summary>
        /// Matching is exact and case-sensitive; null or an unknown string gives NoControlIDValue
        /// (0). For example, "PSoCMA" gives 0x08.
        /// </summary>
        public static ushort ParseEndpoint(string idStr)
        {
            ushort endpoint = (ushort)PacketNetworkEndpoint.NoControlIDValue;
            if (V6str == idStr)
            { endpoint = (ushort)PacketNetworkEndpoint.V6ControlIDValue; }
            else if (PSoCAstr == idStr)
            { endpoint = (ushort)PacketNetworkEndpoint.PSoCAControlIDValue; }
            else if (PSoCDstr == idStr)
            { endpoint = (ushort)PacketNetworkEndpoint.PSoCDControlIDValue; }
            else if (PSoCMAstr == idStr)
            { endpoint = (ushort)PacketNetworkEndpoint.PSoCMAControlIDValue; }
            else if (PSoCMDstr == idStr)
            { endpoint = (ushort)PacketNetworkEndpoint.PSoCMDControlIDValue; }

            return endpoint;
        }

        /// <summary>
        /// Reverses ParseEndpoint, but 0 has no case and throws, so the result of parsing an
        /// unknown string cannot be turned back into a name.
        /// </summary>
        public static string DeviceID(ushort endpoint)
        {
            switch (endpoint)
            {
                case (ushort)PacketNetworkEndpoint.PSoCDControlIDValue: return PSoCDstr;
                case (ushort)PacketNetworkEndpoint.PSoCAControlIDValue: return PSoCAstr;
                case (ushort)PacketNetworkEndpoint.V6ControlIDValue: return V6str;
                case (ushort)PacketNetworkEndpoint.PSoCMDControlIDValue: return PSoCMDstr;
                case (ushort)PacketNetworkEndpoint.PSoCMAControlIDValue: return PSoCMAstr;
                default: throw new Exception("AIF255ParseState::DeviceID");
            }
        }

        /// <summary>
        /// The out value is set to default first, so it is defined even when a throw follows. A
        /// WriteOnly address or a null transport throws before any read.
        /// </summary>
        internal void readValue<SizeType>(out SizeType value)        
        {
            value = default(SizeType);
            if (AccessType.WriteOnly != Access && null != m_Transport)
            {
                switch (m_DataBytes)
                {
                    case 0:
                        // With no width set, a zero-length read is still issued and value stays at
                        // default(SizeType).
                        m_Transport.read(0, new byte[0], false);
                        break;
                    case 1:
                        byte v1; m_Transport.read(out v1, false);
                        // Each branch reads the exact width on the wire, then converts it to the
                        // caller's type.
                        value = SafeIntegerTypeConverter.ConvertTo<SizeType>(v1);
                        break;                            
                    case 2:
                        ushort v2; m_Transport.read(out v2, false);
                        value = SafeIntegerTypeConverter.ConvertTo<SizeType>(v2);
                        break;
                    case 4:
                        uint v4; m_Transport.read(out v4, false);
                        value = SafeIntegerTypeConverter.ConvertTo<SizeType>(v4);
                        break;
                    case 8:
                        ulong v8; m_Transport.read(out v8, false);
                        value = SafeIntegerTypeConverter.ConvertTo<SizeType>(v8);
                        break;
                    default: throw new System.Exception("AIFPacket::readValue. Invalid data type");
                }
            }
            else { throw new System.Exception("AIFPacket::readValue. Object not initialized to read"); }
        }

        /// <summary>
        /// A ReadOnly address or a null transport throws before anything is sent.
        /// </summary>
        internal void writeValue<SizeType>(SizeType value)            
        {
            if (AccessType.ReadOnly != Access && null != m_Transport)
            {
                switch (m_DataBytes)
                {
                    case 0:
		              // With width 0 the value is narrowed to one byte and sent through the array
		              // overload with first argument 0, not through a sized scalar write.
		              m_Transport.write(0, new byte[] {SafeIntegerTypeConverter.ConvertTo<byte>(value)}); break;
                    case 1: 
                        m_Transport.write(SafeIntegerTypeConverter.ConvertTo<byte>(value), false, 0); break;
                    case 2:
                        m_Transport.write(SafeIntegerTypeConverter.ConvertTo<ushort>(value), false, 0); break;
                    case 4:
                        m_Transport.write(SafeIntegerTypeConverter.ConvertTo<uint>(value), false, 0); break;
                    case 8:
                        m_Transport.write(SafeIntegerTypeConverter.ConvertTo<ulong>(value), false, 0); break;
                    default: throw (new System.Exception("AIFPacket::writeValue. Invalid data type"));
                }
            }
            else { throw (new System.Exception("AIFPacket::writeValue. Object not initialized to write")); }
        }

        /// <summary>
        /// Copies the current Speed, InitialValue and Order once, so later changes to this address
        /// do not reach the transport until this runs again. m_Transport must already be assigned.
        /// </summary>
        protected void CommonTransportSetup()
        { m_Transport.Speed = Speed; m_Transport.InitialValue = InitialValue; m_Transport.Order = Order; }
    }


    public abstract class AIFPacketDataStream : DataStreamAddress
    {
        protected ushort m_RequestCmd;
        protected ushort m_ReplyCmd;
        protected ushort m_WriteCmd;

        protected bool m_RequestCmdSet;
        protected bool m_ReplyCmdSet;
        protected bool m_WriteCmdSet;

        protected AIFPacketTransport m_Transport;
        protected int m_DataBytes;

        /// <summary>
        /// Unlike the transport class, which turns shadowing off, streams keep it on.
        /// </summary>
        public AIFPacketDataStream(HardwareDevice devIn, EventWaitHandle abortHandle ) : base(devIn, abortHandle )
        { m_Transport = null; m_DataBytes = 0; DoShadow = true; }

        public override uint Size
        { get { return (uint)(NumElements * (uint)ElementSize); } set { base.Size = value; } }
        [XmlProperty("register")]
        public ushort RegAddress { get; set; }
        [XmlProperty("requestCmd")]
        public ushort RequestCmd
        { get { return m_RequestCmd; } set { m_RequestCmd = value; m_RequestCmdSet = true; } }            // 5 bits for commands
        [XmlProperty("replyCmd")]
        public ushort ReplyCmd
        { get { return m_ReplyCmd; } set { m_ReplyCmd = value; m_ReplyCmdSet = true; } }     // 5 bits for answers
        [XmlProperty("writeCmd")]
        public ushort WriteCmd { get { return m_WriteCmd; } set { m_WriteCmd = value; m_WriteCmdSet = true; } }    // 5 bits for commands

        public override AccessType DefaultAccess { get { return AccessType.ReadWrite; } }
        protected void CommonTransportSetup()
        { m_Transport.Speed = Speed; m_Transport.InitialValue = InitialValue; m_Transport.Order = Order; }
    }

    /// <summary>
    /// Subclasses supply TransportControlId, which becomes the local end of each header.
    /// </summary>
    public abstract class AIFPacketTransport : DataStreamAddress
    {
        /// <summary>
        /// Packet ids run 1 to 7, which fits the three bits between PacketIdShift (5) and the 5-bit
        /// command field.
        /// </summary>
        protected const byte MinPacketIDValue = 0x01, MaxPacketIDValue = 0x07;
        /// <summary>
        /// Header layout: source id in bits 12 to 15, destination in bits 8 to 11, command in bits
        /// 0 to 4.
        /// </summary>
        protected const byte SourceDestIdMask = 0x0f, SourceIdShift = 12, DestIdShift = 8, PacketIdShift = 5, CommandMask = 31;
        /// <summary>
        /// Static, so every transport instance draws from one sequence; it starts at 0, so the
        /// first id handed out is 1.
        /// </summary>
        private static byte sm_packetId;
        private int m_ClockReadDataBytes;
        private ushort m_DataBitCount;

        private ushort m_ReadPacketHeader;
        private ushort m_ReplyPacketHeader;
        private ushort m_WritePacketHeader;

        protected abstract ushort TransportControlId { get; }

        protected AIFPacketTransport(HardwareDevice devIn, EventWaitHandle abortHandle, int dataElementSize, int dataElementCount)
            : base(devIn, abortHandle, dataElementSize, dataElementCount)
        {
            m_ClockReadDataBytes = 0;
            m_DataBitCount = 0;

            m_ReadPacketHeader = m_ReplyPacketHeader = m_WritePacketHeader = 0;
            // The transport is never shadowed and always allows both directions, whatever the
            // address using it allows.
            DoShadow = false; Access = AccessType.ReadWrite;
        }

        public override AccessType DefaultAccess { get { return AccessType.ReadWrite; } }
        protected int PacketReadDataBytes { get { return m_ClockReadDataBytes; } }
        protected ushort DataBitCount { get { return m_DataBitCount; } }

        protected ushort ReadPacketHeader { get { return m_ReadPacketHeader; } }
        protected ushort ReplyPacketHeader { get { return m_ReplyPacketHeader; } }
        protected ushort WritePacketHeader { get { return m_WritePacketHeader; } }

        public void ConfigureTransport(uint destId, uint readCmd, uint replyCmd, uint writeCmd, uint dataBits, int clockReadDataSize)
        {
            m_DataBitCount = (ushort)dataBits;
            m_ClockReadDataBytes = clockReadDataSize;
            // A command of 0 leaves its header at 0. Read and write headers send from this
            // transport to destId. For example, TransportControlId 2, destId 6 and readCmd 1 give
            // 0x2000 | 0x0600 | 0x01 = 0x2601.
            m_ReadPacketHeader = (ushort)((readCmd > 0) ? ((TransportControlId & SourceDestIdMask) << SourceIdShift) | ((destId & SourceDestIdMask) << DestIdShift) | (readCmd & CommandMask) : 0);
            // Source and destination are swapped because the reply travels from the device back
            // here: destId 6, TransportControlId 2 and replyCmd 2 give 0x6202.
            m_ReplyPacketHeader = (ushort)((replyCmd > 0) ? ((destId & SourceDestIdMask) << SourceIdShift) | ((TransportControlId & SourceDestIdMask) << DestIdShift) | (replyCmd & CommandMask) : 0);
            m_WritePacketHeader = (ushort)((writeCmd > 0) ? ((TransportControlId & SourceDestIdMask) << SourceIdShift) | ((destId & SourceDestIdMask) << DestIdShift) | (writeCmd & CommandMask) : 0);
        }

        protected ushort NextPacketId()
        {
            // Pre-increment then wrap: after 7 the counter reaches 8, exceeds MaxPacketIDValue and
            // resets to 1, so 0 is never returned.
            if (MaxPacketIDValue < ++sm_packetId)
            { sm_packetId = MinPacketIDValue; }
            return sm_packetId;
        }
    }
}
