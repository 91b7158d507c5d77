/*
 * Drives a serial device whose command word packs a register field and a data field at bit
 * positions set from XML. Init sizes the masks, then seeds a persistent packet shadow from
 * InitialValue with the register bits in place. Each write splices a masked value into the
 * shadow's data field and queues it in a three-entry buffer without waiting. A 32-bit read sends a
 * four-entry buffer, blocks for the reply and extracts the data field from its last word. The
 * other widths route through the 32-bit read and write, and update masks values to the data field
 * width, so Init must run before any access.
 */
using System;
using System.Threading;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Serial
{
    [XmlType("AD5721")]
    class AD5721Address : SerialAddress
    {
        int m_register;
        int m_registerStart;
        int m_registerWidth;
        int m_dataStart;
        int m_dataWidth;
        UInt32 m_dacSetMask;
        UInt32 m_dacClearMask;
        int m_shift;
        /// <summary>
        /// Whole packet word kept between calls: its register bits are set once in Init, and its
        /// data bits are replaced on each write or write-only read.
        /// </summary>
        UInt32 m_packetShadow;
        int m_packetWidth;

        public AD5721Address(HwMgr.Devices.HardwareDevice hdwIn, EventWaitHandle abortHandle) : base(hdwIn, abortHandle) { }

        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

        public override void Init()
        {
            base.Init();
            // Width is the higher end of the two fields; keeping it within 1 to 32 lets every
            // field and shift fit the UInt32 packet.
            System.Diagnostics.Debug.Assert(Width >= 1 && Width <= 32);

            //Compute some constant values:
            m_shift = m_dataStart;
            m_packetShadow = (UInt32)InitialValue;
            m_packetWidth = Width;

            int i = 0;
            m_dacSetMask = 0;
            // Builds m_dataWidth low ones by shifting, so a width of 32 gives 0xFFFFFFFF without a
            // 32-bit shift. With data start 4 and width 16, the set mask is 0xFFFF and the clear
            // mask is ~0x000FFFF0 = 0xFFF0000F.
            while (i < m_dataWidth) { m_dacSetMask = (m_dacSetMask << 1) | 1; ++i; }
            m_dacClearMask = ~(m_dacSetMask << m_shift);

            i = 0;
            UInt32 regMask = 0;
            while (i < m_registerWidth) { regMask = (regMask << 1) | 1; ++i; }

            // Truncating the register keeps it from spilling into other fields. For example,
            // register width 3 at start 20 with Register 5 leaves 101 in bits 20 to 22 and the
            // rest of the shadow as it was.
            m_register &= (int)regMask;
            m_packetShadow &= ~(regMask << m_registerStart);//Clear the register location
            m_packetShadow |= (UInt32)(m_register << m_registerStart);//Set the register
        }

        [XmlProperty("register")]
        public int Register
        {
            get
            {
                return m_register;
            }
            set
            {
                m_register = value;
            }
        }

        [XmlProperty("registerstart")]
        public int RegisterStart
        {
            get
            {
                return m_registerStart;
            }
            set
            {
                m_registerStart = value;
            }
        }

        [XmlProperty("registerwidth")]
        public int RegisterWidth
        {
            get
            {
                return m_registerWidth;
            }
            set
            {
                m_registerWidth = value;
            }
        }

        [XmlProperty("datastart")]
        public int DataStart
        {
            get
            {
                return m_dataStart;
            }
            set
            {
                m_dataStart = value;
            }
        }

        [XmlProperty("datawidth")]
        public int DataWidth
        {
            get
            {
                return m_dataWidth;
            }
            set
            {
                m_dataWidth = value;
            }
        }

        public int Width
        {
            get
            {
                // For example, a register field ending at 20+3 = 23 and a data field ending at
                // 4+16 = 20 give a width of 23 bits.
                if ((m_registerStart + m_registerWidth) > (m_dataStart + m_dataWidth))
                {
                    return m_registerStart + m_registerWidth;
                }
                else
                {
                    return m_dataStart + m_dataWidth;
                }
            }
        }

        protected override void vread(out byte rtrn )
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "AD5721Address::vread(uint8&) size mismatch");
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            UInt32 tmpRtrn;
            vread(out tmpRtrn);
            // Keeps only the low 8 bits of the 32-bit result.
            rtrn = (byte)tmpRtrn;
        }

        protected override void vread(out UInt32 rtrn)
        {
            var register = new UInt32[4];
            using (var buffer = new SpieDataBuffer<LongPack>(4))
            {
                SetupAddressAndDirection(buffer, (ushort)m_packetWidth, true, false);

                // Readable access sends the base shadow value as the write word. Otherwise the
                // stored packet shadow gets a zero data field and is sent, and it keeps that zero
                // afterwards.
                if (Access == AccessType.ReadOnly || Access == AccessType.WriteRead)
                {
                    rtrn = Shadow.u32;
                }
                else
                {
                    rtrn = 0;
                    m_packetShadow &= m_dacClearMask;//clear the data.
                    m_packetShadow |= rtrn << m_shift;//Set the desired portion of the packet
                    rtrn = m_packetShadow;//Write the shadow.
                }

                buffer.data[2].dataVal = rtrn;//Set the write word
                // Fourth entry: the packet width goes in the upper byte with a fixed low byte, and
                // the data is zero.
                buffer.data[3].cmdVal = (ushort)((m_packetWidth << 8) | 0x1B);
                buffer.data[3].dataVal = 0;

                SetupHeader(buffer, 4);

                SetupBlockingIo();
                try
                {
                    // Failures are time-stamped and logged, not rethrown, so the method still
                    // returns whatever the reply array holds; the array is zero-filled when it is
                    // created.
                    BufferMgr.ReadWait(buffer,
                        buffer.Size, register, (UInt32)(sizeof(UInt32) * register.Length), BufferIoCtrl);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("AD5721Address.vRead, " + ex.Message);
                }
            }
            // The fourth reply word carries the data field: with start 4 and width 16, 0x00A12340
            // >> 4 = 0x000A1234, which masks to 0x1234.
            rtrn = register[3];
            rtrn = rtrn >> m_shift;
            rtrn = rtrn & m_dacSetMask;
        }

        protected override void vread(out UInt64 rtrn)
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD5721Address::vread(ulong) size mismatch");
            UInt32 ret;
            vread(out ret);
            // This is a widening conversion, so no bits are lost.
            rtrn = ret;
        }

        protected override void vread(out UInt16 rtrn )
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "AD5721Address::vread(ushort) size mismatch");
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            UInt32 ret;
            vread(out ret);
            rtrn = (UInt16)ret;
        }

        protected override void vwrite( byte value, UInt32 bitEnable = 0 )
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD5721Address::vwrite(uint8) size mismatch");
            // bitEnable is dropped here, and the 32-bit write ignores it too.
            vwrite((UInt32)value, 0);
        }

        protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
        {
            using (var buffer = new SpieDataBuffer<LongPack>(3))
            {
                // Masking first keeps oversized values out of the register bits: 0x12345 with
                // width 16 becomes 0x2345 before the shift.
                value &= m_dacSetMask;
                m_packetShadow &= m_dacClearMask;//Clear the data.
                m_packetShadow |= value << m_shift;//Set the desired portion of the packet

                SetupAddressAndDirection(buffer, (ushort)m_packetWidth, true, false);
                buffer.data[2].dataVal = m_packetShadow;
                SetupHeader(buffer, 3);

                try
                {
                    // Send failures are logged, not rethrown, and by then the shadow already holds
                    // the new value.
                    BufferMgr.WriteNoWait(buffer, buffer.Size);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("AD5721Address.vWrite, " + ex.Message);
                }
            }
        }

        protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "AD5721Address::vwrite(ulong) size mismatch");
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, "  WARNING: Potential data magnitude loss");
            vwrite((UInt32)value, 0);
        }

        protected override void vwrite(UInt16 value, UInt32 bitEnable = 0 )
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD5721Address::vwrite(ushort) size mismatch");
            vwrite((UInt32)value, 0);
        }        

        protected override void update( byte value )
        {
            // Values reaching the base update are cut to the data field width, matching what a
            // write sends.
            base.update((byte)(value & m_dacSetMask));
        }

        protected override void update( UInt16 value )
        {
            base.update((UInt16)(value & m_dacSetMask));
        }

        protected override void update( UInt32 value )
        {
            base.update(value & m_dacSetMask);
        }

        protected override void update(UInt64 value)
        {
            base.update(value & m_dacSetMask);
        }
    }
}
