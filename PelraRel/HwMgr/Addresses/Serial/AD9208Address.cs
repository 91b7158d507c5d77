/*
 * Reads and writes one byte of an ADC register through the serial buffer manager. Each access
 * fills a three-word buffer, and word 2 carries a 24-bit frame with the read flag at bit 23, the
 * register number from bit 8 and, for writes, the data byte in bits 0-7. Reads block for three
 * reply words and keep the low byte of the last one, while writes are queued without waiting. The
 * 16-, 32- and 64-bit overloads all pass through the byte versions, widening results or keeping
 * only the low byte of values.
 */
using System;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Byte-wide register of the ADC over the serial bus. Each access is a 24-bit frame holding a
    /// read bit, the register number and a data byte.
    /// </summary>
    [XmlType("AD9208")]
    [SimulationType(typeof(RamAddress))]
    class AD9208Address : SerialAddress
    {
        /// <summary>
        /// Count of 32-bit reply words a read collects, matching the buffer size of 3 and the 3 *
        /// sizeof(UInt32) byte count given to ReadWait.
        /// </summary>
        private const int READ_PACKETS = 3;
        protected int m_RegNum = 0x0000;

        public AD9208Address(HwMgr.Devices.HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        [XmlProperty("register")]
        public int Register
        {
            get
            {
                return m_RegNum;
            }
            set
            {
                m_RegNum = value;
            }
        }

        public override AccessType DefaultAccess { get { return AccessType.ReadWrite; } }
 
        public override void Init()
        {
            base.Init();

        }

        protected override void vread(out byte rtrn )
        {
            UInt32[] value = new UInt32[READ_PACKETS];

            using (var buffer = new SpieDataBuffer<LongPack>(3))
            {
                SetupHeader(buffer, 3);
                // The 24 matches the frame width, from the flag at bit 23 down to data bit 0.
                SetupAddressAndDirection<LongPack>(buffer, 24, true, false);

                //Read bit(MSB), 
                //Pad bits(unused), 
                buffer.data[2].dataVal = (UInt64)((1 << 23) | ((m_RegNum & 0x7FFFF) << 8));

                // For register 0x10 the frame set above is 0x800000 | 0x1000 = 0x801000, with the
                // low byte left zero.
                SetupBlockingIo();
                try
                {
                    BufferMgr.ReadWait(buffer,
                        buffer.Size, value, 3 * sizeof(UInt32), BufferIoCtrl);
                }
                catch (Exception ex)
                {
                    // A failed read is logged, not rethrown, so the caller still gets a byte taken
                    // from the reply array, which starts as all zeros.
                    SerialAddressBufferMgr.TimeStampRuntimeError("AD9208Address.vRead, " + ex.Message);
                }
            }
            // The data byte is the low 8 bits of the third reply word.
            rtrn = (Byte)(value[2] & 0xFF);
        }

        /// <summary>
        /// Wider reads zero-extend the single byte, so the result is never above 0xFF.
        /// </summary>
        protected override void vread(out UInt32 rtrn )
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9208Address::vread(uint) size mismatch");
            byte ret;
            vread(out ret);
            rtrn = ret;
        }

        protected override void vread(out UInt64 rtrn )
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9208Address::vread(ulong) size mismatch");
            byte ret;
            vread(out ret);
            rtrn = ret;
        }

        protected override void vread(out UInt16 rtrn )
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9208Address::vread(ulong) size mismatch");
            byte ret;
            vread(out ret);
            rtrn = ret;
        }

        protected override void vwrite( byte value, UInt32 bitEnable = 0 )
        {
            UInt16[] data = new UInt16[3];

            using (var buffer = new SpieDataBuffer<LongPack>(3))
            {
                SetupHeader(buffer, 3);
                SetupAddressAndDirection<LongPack>(buffer, 24, true, false);

                //Write bit(MSB=0),
                //Mode 3 pad bits(unused), 
                //m_RegNum is the address.
                buffer.data[2].dataVal = (UInt64)((m_RegNum & 0x7FFFF) << 8);
                // The value fills bits 0-7, so writing 0xAB to register 0x10 sends 0x1000 | 0xAB =
                // 0x10AB.
                buffer.data[2].dataVal |= value;

                try
                {
                    // The write is queued and returns without waiting for the device, and failures
                    // are only logged.
                    BufferMgr.WriteNoWait(buffer, buffer.Size);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("AD9208Address.vRead, " + ex.Message);
                }
            }
        }

        protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9208Address::vwrite(uint8) size mismatch");
            // Wider writes keep only the low byte.
            vwrite((byte)value, 0);
        }

        protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9208Address::vwrite(uint8) size mismatch");
            vwrite((byte)value, 0);
        }

        protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
        {
            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9208Address::vwrite(uint8) size mismatch");
            vwrite((byte)value, 0);
        }
    }
}
