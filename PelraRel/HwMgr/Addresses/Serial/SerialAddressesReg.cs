/*
 * Provides two serial-bus address types. RegSb2Address keeps a 32-bit packet image holding a fixed
 * register field and a data field, whose positions and widths come from configuration. Init builds
 * the masks and places the register field, and every later write or read reuses that image, so
 * Init must run first. Writes merge the masked value into the image and send it without waiting;
 * reads send a request, block for a 32-bit reply and extract the data field. SafeStateAddress
 * carries no data: each write sends the same zero-payload packet and blocks until done, and each
 * read returns 0 without bus traffic.
 */
namespace HwMgr.Addresses.Serial
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using PelraRel.Physics.Logging;
    using HwMgr.Devices;

    //----------------
    // General transaction classes


    // Register-based devices with separated Register (command word) and Value (data word)
    //  Receive 32-bit response packet
    [XmlType("RegSb2")]
    internal class RegSb2Address : SerialAddress
    {
        private int m_Register;
        private int m_RegisterStart;
        private int m_RegisterWidth;
        private int m_DataStart;
        private int m_DataWidth;
        /// <summary>
        /// m_SetMask holds DataWidth low-order ones; m_ClearMask is the complement of that mask
        /// moved to DataStart, used to clear the data field in the image.
        /// </summary>
        private uint m_SetMask;
        private uint m_ClearMask;
        private int m_Shift;
        /// <summary>
        /// Packet image kept between calls: the register field set in Init plus the data field from
        /// the latest write, or cleared by a read outside ReadOnly and WriteRead access.
        /// </summary>
        private uint m_PacketShadow;
        private int m_PacketWidth;

        public RegSb2Address(HardwareDevice hdwIn, EventWaitHandle abortHandle)
            : base(hdwIn, abortHandle)
        {
        }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteOnly;
            }
        }

        #region SerialAddress implementation - superclass of I/O methods

        public override void Init()
        {
            base.Init();
            // Width is the higher end bit of the two fields and must lie between 1 and 32; the
            // assertion only acts in debug builds.
            Debug.Assert((Width > 0) && (Width <= 32));

            m_Shift = m_DataStart;
            // The image starts from InitialValue, so bits outside both fields keep their
            // configured values in every packet sent.
            m_PacketShadow = (uint)InitialValue;
            m_PacketWidth = Width;

            // Set up the set mask and adjust shadow
            int i = 0;
            m_SetMask = 0;
            // Builds DataWidth ones, e.g. DataWidth 12 gives 0xFFF and, with DataStart 0, a clear
            // mask of ~0xFFF.
            for (; i < m_DataWidth; i++)
            {
                m_SetMask = (m_SetMask << 1) | 0x1;
            }
            m_ClearMask = ~(m_SetMask << m_Shift);

            // Set up the register selection fields
            i = 0;
            uint regMask = 0;
            for (; i < m_RegisterWidth; i++)
            {
                regMask = (regMask << 1) | 0x1;
            }
            // The register number is cut to RegisterWidth bits and written into its field,
            // replacing what InitialValue had there. Example: RegisterStart 12, RegisterWidth 4
            // and Register 0x1A keep 0xA, so a zero image becomes 0xA000.
            m_Register &= (int)regMask;

            m_PacketShadow &= ~(regMask << m_RegisterStart);
            m_PacketShadow |= (uint)(m_Register << m_RegisterStart);
        }

        [XmlProperty("register")]
        public int Register
        {
            get { return m_Register; }
            set { m_Register = value; }
        }

        [XmlProperty("registerstart")]
        public int RegisterStart
        {
            get { return m_RegisterStart; }
            set { m_RegisterStart = value; }
        }

        [XmlProperty("registerwidth")]
        public int RegisterWidth
        {
            get { return m_RegisterWidth; }
            set { m_RegisterWidth = value; }
        }

        [XmlProperty("datastart")]
        public int DataStart
        {
            get { return m_DataStart; }
            set { m_DataStart = value; }
        }

        [XmlProperty("datawidth")]
        public int DataWidth 
        {
            get { return m_DataWidth; }
            set { m_DataWidth = value; }
        }

        /// <summary>
        /// Bit count covering both fields, the larger of their end positions: register 12 + 4 and
        /// data 0 + 12 give 16. Transfers pass it as the packet width.
        /// </summary>
        public int Width
        {
            get 
            {
                if ((m_RegisterStart + m_RegisterWidth) > (m_DataStart + m_DataWidth))
                    return m_RegisterStart + m_RegisterWidth;
                else
                    return m_DataStart + m_DataWidth;
            }
        }

        /// <summary>
        /// The byte read runs the 32-bit read and keeps the low 8 bits; the ulong and ushort reads
        /// below zero-extend or truncate it.
        /// </summary>
        protected override void vread(out byte rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Information, "RegSb2Address::vread(uint8&) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            uint tmp;
            vread(out tmp);
            rtrn = (byte)tmp;
        }

        protected override void vread(out uint rtrn)
        {
            uint[] data = new uint[spieHeaderNumPackets + 1];

            using (var bufMgr = new SpieDataBuffer<LongPack>(spieHeaderNumPackets + 1))
            {
                SetupAddressAndDirection(bufMgr, (ushort)m_PacketWidth, true, false);

                // In ReadOnly or WriteRead access the request payload is the base shadow's 32-bit
                // value. Otherwise the payload is the image with its data field cleared, and the
                // image keeps that cleared field.
                if ((Access == AccessType.ReadOnly) || (AccessType.WriteRead == Access))
                    rtrn = Shadow.u32;
                else
                {
                    rtrn = 0;
                    m_PacketShadow &= m_ClearMask;
                    m_PacketShadow |= rtrn << m_Shift;
                    rtrn = m_PacketShadow;
                }
                bufMgr.data[2].dataVal = rtrn;

                SetupHeader(bufMgr, spieHeaderNumPackets + 1);
                SetupBlockingIo();
                try
                {
                    // Blocking read of 4 bytes per packet into data; exceptions are logged with a
                    // timestamp and not rethrown.
                    BufferMgr.ReadWait(bufMgr, bufMgr.Size, data, 4 * (uint)(data.Length), BufferIoCtrl);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("RegSb2Address.vRead, " + ex.Message);
                }
            }

            // The reply in data[2] is shifted down by DataStart and masked to DataWidth bits, e.g.
            // 0xA5C3 with DataStart 0 and DataWidth 12 yields 0x5C3. data starts zeroed, so a
            // failure that wrote nothing yields 0.
            rtrn = data[2];
            rtrn = rtrn >> m_Shift;
            rtrn = rtrn & m_SetMask;
        }

        protected override void vread(out ulong rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "RegSb2Address::vread(ulong) size mismatch");
            uint tmp;
            vread(out tmp);
            rtrn = tmp;
        }

        protected override void vread(out ushort rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Information, "RegSb2Address::vread(ushort) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            uint tmp;
            vread(out tmp);
            rtrn = (ushort)tmp;
        }

        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "RegSb2Address::vwrite(uint8) size mismatch");
            vwrite((uint)value, 0);
        }

        protected override void vwrite(uint value, uint bitEnable = 0)
        {
            using (var bufMgr = new SpieDataBuffer<LongPack>(spieHeaderNumPackets + 1))
            {
                // Bits above DataWidth are dropped, while the register field and other image bits
                // stay: with image 0xA000, DataStart 0 and DataWidth 12, value 0x1234 sends
                // 0xA234.
                value &= m_SetMask;
                m_PacketShadow &= m_ClearMask;
                m_PacketShadow |= value << m_Shift;
                SetupAddressAndDirection(bufMgr, (ushort)m_PacketWidth, true, false);
                bufMgr.data[2].dataVal = m_PacketShadow;
                SetupHeader(bufMgr, spieHeaderNumPackets + 1);
                try
                {
                    // Sent without waiting; exceptions are logged with a timestamp and not
                    // rethrown.
                    BufferMgr.WriteNoWait(bufMgr, bufMgr.Size);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("RegSb2Address.vWrite, " + ex.Message);
                }
            }
       }

        /// <summary>
        /// 64-bit writes truncate to 32 bits with a warning trace, and the DataWidth masking then
        /// applies.
        /// </summary>
        protected override void vwrite(ulong value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Information, "RegSb2Address::vwrite(ulong) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
            vwrite((uint)value, 0);
        }

        protected override void vwrite(ushort value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "RegSb2Address::vwrite(ushort) size mismatch");
            vwrite((uint)value, 0);
        }

        /// <summary>
        /// Values handed to the base update are cut to DataWidth bits first, e.g. DataWidth 4 turns
        /// 0xFF into 0x0F.
        /// </summary>
        protected override void update(byte value)
        {
            base.update((byte)(value & m_SetMask));
        }

        protected override void update(ushort value)
        {
            base.update((ushort)(value & m_SetMask));
        }

        protected override void update(uint value)
        {
            base.update(value & m_SetMask);
        }

        protected override void update(ulong value)
        {
            base.update(value & m_SetMask);
        }

        #endregion
    }



    // Register-based devices with single latch with separated Register (command word) and Value (data word)
    //  No response packet is expected
    [XmlType("SafeState")]
    internal class SafeStateAddress : SerialAddress
    {
        public SafeStateAddress(HardwareDevice deviceIn, EventWaitHandle abortHandle)
            : base(deviceIn, abortHandle)
        {
        }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteOnly;
            }
        }

        #region SerialAddress implementation - superclass of I/O methods

        /// <summary>
        /// Every read returns 0 and sends nothing on the bus.
        /// </summary>
        protected override void vread(out byte rtrn)
        {
            rtrn = 0;
        }

        protected override void vread(out ushort rtrn)
        {
            rtrn = 0;
        }

        protected override void vread(out uint rtrn)
        {
            rtrn = 0;
        }

        protected override void vread(out ulong rtrn)
        {
            rtrn = 0;
        }

        /// <summary>
        /// Every write ignores value and bitEnable and sends the same packet.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            setSafeState();
        }

        protected override void vwrite(ushort value, uint bitEnable = 0)
        {
            setSafeState();
        }

        protected override void vwrite(uint value, uint bitEnable = 0)
        {
            setSafeState();
        }

        protected override void vwrite(ulong value, uint bitEnable = 0)
        {
            setSafeState();
        }

        /// <summary>
        /// Sends one WordPack payload packet of 0 with a width argument of 1. Unlike the
        /// RegSb2Address writes, it sets up blocking I/O and waits in WriteWait; exceptions are
        /// logged and not rethrown.
        /// </summary>
        private void setSafeState()
        {
            using (var bufMgr = new SpieDataBuffer<WordPack>(spieHeaderNumPackets + 1))
            {
                SetupAddressAndDirection(bufMgr, 1, false, false);
                bufMgr.data[2].dataVal = 0;
                SetupHeader(bufMgr, spieHeaderNumPackets + 1);
                SetupBlockingIo();
                try
                {
                    BufferMgr.WriteWait(bufMgr, bufMgr.Size, BufferIoCtrl);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("SafeStateAddress.setSafeState, " + ex.Message);
                }
            }
        }
        #endregion
    }
}
