/*
 * Drives serial-bus registers through two address types that share one packet layout: the register
 * number at bit 2 and data at bit 8, with reads also sending a separate read device address. Init
 * takes that read address from the second extra subaddress, so Init must run before reads on
 * either type. PrestoAddress also needs Init before writes, because Init precomputes its register
 * field. PrestoAddress moves a 16-bit value to a single register in the range 0 to 63.
 * PrestoFreqAddress moves a 64-bit value across four consecutive registers, starting at one of
 * seven base registers, with 16 bits per register. Writes are sent without waiting; reads block
 * and rebuild the value from the response packets.
 */
namespace HwMgr.Addresses.Serial
{
    using System;
    using System.Diagnostics;
    using System.Threading;
    using PelraRel.Physics.Logging;
    using HwMgr.Devices;

    //----------------
    // Presto Address
    /// <summary>
    /// SPIE transaction address for a single presto register
    ///  -- Write using register address (8-bit control reg) + data region
    ///     -- Register address is supplied by user
    /// </summary>

    [XmlType("SpiePrestoAddress")]
    public class PrestoAddress : SerialAddress
    {
        /// <summary>
        /// Width passed to SetupAddressAndDirection for writes: 16 data bits placed above bit 8 end
        /// at bit 23.
        /// </summary>
        protected const byte packetWidth = 24;

        private const ushort readCommand = 1;
        private const ushort readDataShift = readCommand;
        private const ushort regShift = 2;
        private const ushort writePackets = 3;
        private const ushort readPackets = 5;
        private const ushort writeDataShift = 8;
        private const ushort readRegBits = 8;
        private const ushort readDataBits = 17;
        /// <summary>
        /// Register numbers must fit 6 bits; clearMask keeps bits 2 to 7, the register field after
        /// the shift by 2.
        /// </summary>
        private const ushort maxRegValue = 0x003f;
        private const ushort clearMask = 0x00fc;

        /// <summary>
        /// Read device address, taken from the second extra subaddress; reads send it after the
        /// register request.
        /// </summary>
        private ushort m_ReadDevAdrs;

        /// <summary>
        /// Register field set once in Init with bits 0 and 1 clear; writes OR the data above it and
        /// reads OR in the read command bit.
        /// </summary>
        private uint packetShadow;

        public PrestoAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteRead;
            }
        }

        [XmlProperty("register")]
        public int Register { get; set; }

        protected ushort ReadAddress
        {
            get
            {
                return m_ReadDevAdrs;
            }
        }

        #region SerialAddress implementation - superclass of I/O methods

        public override void Init()
        {
            base.Init();

            // Throws unless the latch defines at least two extra subaddresses; index 1 becomes the
            // read device address.
            if (m_ExtraSubAddresses.Count < 2)
            {
                throw new Exception("PrestoAddress.Init(): Two subaddress entries required in latch definition");
            }

            m_ReadDevAdrs = (ushort)m_ExtraSubAddresses[1];

            // An out-of-range Register fails the debug assertion and is then masked to 6 bits,
            // e.g. 70 (0x46) becomes 6.
            if ((Register < 0) || (Register > maxRegValue))
            {
                Debug.Assert((Register >= 0) && (Register <= maxRegValue));
                Register &= maxRegValue;
            }
            // Example: Register 5 gives 5 << 2 = 0x14.
            packetShadow = (uint)((Register << regShift) & clearMask);
        }

        /// <summary>
        /// The byte write zero-extends to 16 bits with a verbose trace; the 32- and 64-bit writes
        /// below keep only the low 16 bits and trace a warning.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "PrestoAddress::vwrite(byte) size mismatch");
            vwrite((ushort)value, 0);
        }

        /// <summary>
        /// Writes one 16-bit value to Register in a single three-packet buffer sent without
        /// waiting; exceptions are logged with a timestamp and not rethrown.
        /// </summary>
        protected override void vwrite(ushort value, uint bitEnable = 0)
        {
            using (var bufMgr = new SpieDataBuffer<LongPack>(writePackets))
            {
                SetupAddressAndDirection(bufMgr, packetWidth, true, false);
                // Example: Register 5 and value 0x1234 give 0x14 | 0x123400 = 0x123414.
                bufMgr.data[2].dataVal = packetShadow | ((uint)value << writeDataShift);
                SetupHeader(bufMgr, writePackets);
                try
                {
                    BufferMgr.WriteNoWait(bufMgr, bufMgr.Size);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("PrestoAddress::vwrite(u16), " + ex.Message);
                }
            }
        }

        protected override void vwrite(uint value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Information,"PrestoAddress::vwrite(UInt32) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information,"  WARNING: Potential data magnitude loss");
            vwrite((ushort)value, 0);
        }

        protected override void vwrite(ulong value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Information,"PrestoAddress::vwrite(UInt64) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information,"  WARNING: Potential data magnitude loss");
            vwrite((ushort)value,0);
        }

        /// <summary>
        /// The byte read runs the 16-bit read and keeps the low 8 bits; the 32- and 64-bit reads
        /// below zero-extend it.
        /// </summary>
        protected override void vread(out byte rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Information,"PrestoAddress::vread(byte&) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            ushort tmp;
            vread(out tmp);
            rtrn = (byte)tmp;
        }

        /// <summary>
        /// Reads Register in one blocking five-packet transaction. The packets are the request with
        /// the read bit set, then the read device address, then a response slot whose reply lands
        /// in readData[4].
        /// </summary>
        protected override void vread(out ushort rtrn)
        {
            uint[] readData = new uint[readPackets];
            using (var bufMgr = new SpieDataBuffer<LongPack>(readPackets))
            {
                // Width 8 here, against packetWidth for writes; packet 2 holds only the register
                // field and read bit, e.g. 0x15 for Register 5.
                SetupAddressAndDirection(bufMgr, readRegBits, true, false);
                bufMgr.data[2].dataVal = packetShadow | readCommand;        // set command = read
                bufMgr.data[3].cmdVal = 0x080D;                             // packet 3, read address again (signals Presto to start ADC sample)
                bufMgr.data[3].dataVal = m_ReadDevAdrs;
                bufMgr.data[4].cmdVal = 0x111B;                             // require by control logic to create a 32-bit return packet
                if (DataOrder.LsbFirst == Order)
                    bufMgr.data[4].cmdVal |= 0x0020;
                bufMgr.data[4].dataVal = 0;                                 // width & value don't matter
                SetupHeader(bufMgr, readPackets);
                SetupBlockingIo();
                try
                {
                    BufferMgr.ReadWait(bufMgr, bufMgr.Size, readData, 4 * (uint)(readData.Length), BufferIoCtrl);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("PrestoAddress::vread(u16), " + ex.Message);
                }
            }

            // Only the low 16 bits of the reply are kept; readData starts zeroed, so a logged
            // failure that wrote nothing yields 0.
            rtrn = (ushort)readData[4];
        }

        protected override void vread(out uint rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "PrestoAddress::vread(UInt32&) size mismatch");
            ushort tmp;
            vread(out tmp);
            rtrn = tmp;
        }

        protected override void vread(out ulong rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "PrestoAddress::vread(UInt64&) size mismatch");
            ushort tmp;
            vread(out tmp);
            rtrn = tmp;
        }

        #endregion
    }

    //----------------
    // Presto Frequency Address
    [XmlType("SpiePrestoFreqAddress")]
    public class PrestoFreqAddress : SerialAddress
    {
        protected const byte packetWidth = 24;

        private const ushort readCommand = 1;
        private const ushort regShift = 2;
        private const ushort writePackets = 6;
        /// <summary>
        /// Reads use one device-address packet plus four packets for each of four registers: 1 + 4
        /// × 4 = 17.
        /// </summary>
        private const ushort readPackets = 17;
        private const ushort readRegBits = 8;
        private const ushort readDataBits = 17;
        private const ushort writeDataShift = 8;
        private const ushort valueShift = 16;

        /// <summary>
        /// Valid base registers; each starts a block of four consecutive register numbers used by a
        /// 64-bit transfer, e.g. 6 to 9 for startFreqReg.
        /// </summary>
        private const ushort preStartReg = 2;
        private const ushort startFreqReg = 6;
        private const ushort incrementFreqReg = 10;
        private const ushort stopFreqReg = 14;
        private const ushort postStopReg = 18;
        private const ushort stepFreqReg = 22;
        private const ushort ramLoadReg = 30;

        private const ushort valueMask = 0xffff;

        /// <summary>
        /// Read device address from the second extra subaddress; every register read sends it after
        /// its request packet.
        /// </summary>
        private ushort m_ReadDevAdrs;

        public PrestoFreqAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteRead;
            }
        }

        [XmlProperty("register")]
        public int Register { get; set; }

        protected ushort ReadAddress
        {
            get
            {
                return m_ReadDevAdrs;
            }
        }

        #region SerialAddress implementation - superclass of I/O methods

        public override void Init()
        {
            base.Init();

            // Same subaddress rule as PrestoAddress: fewer than two extra subaddresses throws
            // before Register is checked.
            if (m_ExtraSubAddresses.Count < 2)
            {
                throw new Exception("PrestoAddress.Init(): Two subaddress entries required in latch definition");
            }

            m_ReadDevAdrs = (ushort)m_ExtraSubAddresses[1];

            // A Register outside the seven bases fails the debug assertion and is then replaced by
            // postStopReg (18).
            if ((Register != preStartReg) &&
                (Register != startFreqReg) &&
                (Register != incrementFreqReg) &&
                (Register != stopFreqReg) && 
                (Register != postStopReg) &&
                (Register != stepFreqReg) &&
                (Register != ramLoadReg))
            {
                Debug.Assert((Register == preStartReg) ||
                             (Register == startFreqReg) ||
                             (Register == incrementFreqReg) ||
                             (Register == stopFreqReg) ||
                             (Register == postStopReg) ||
                             (Register == stepFreqReg) ||
                             (Register == ramLoadReg));
                Register = postStopReg;
            }
        }

        /// <summary>
        /// Narrower writes trace at verbose level, zero-extend to 64 bits and send the full
        /// four-register write, so the upper registers receive zeros.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "PrestoFreqAddress::vwrite(byte) size mismatch");
            vwrite((ulong)value, 0);
        }

        protected override void vwrite(ushort value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "PrestoFreqAddress::vwrite(UInt16) size mismatch");
            vwrite((ulong)value, 0);
        }

        protected override void vwrite(uint value, uint bitEnable = 0)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "PrestoFreqAddress::vwrite(UInt32) size mismatch");
            vwrite((ulong)value, 0);
        }

        protected override void vwrite(ulong value, uint bitEnable = 0)
        {
            uint packetShadow;
            uint curRegister = (uint)Register;
            using (var bufMgr = new SpieDataBuffer<LongPack>(writePackets))
            {
                SetupAddressAndDirection(bufMgr, 0, false, false);
                // Fills from the last packet downward until the header packets are reached. The
                // low 16 bits go into the last packet with Register, the next 16 into the packet
                // before it with Register + 1, and so on. With Register 6 and value
                // 0x0001000200030004, the last packet holds (0x0004 << 8) | (6 << 2) = 0x0418.
                for (int i = writePackets; i > spieHeaderNumPackets; )
                {
                    packetShadow = (uint)(value & valueMask) << writeDataShift;
                    value >>= valueShift;
                    packetShadow |= (curRegister++) << regShift;
                    bufMgr.data[--i].cmdVal = 0x181B;
                    if (DataOrder.LsbFirst == Order)
                        bufMgr.data[i].cmdVal |= 0x0020;
                    bufMgr.data[i].dataVal = packetShadow;
                }
                SetupHeader(bufMgr, writePackets);
                try
                {
                    // Sent without waiting; exceptions are logged with a timestamp and not
                    // rethrown.
                    BufferMgr.WriteNoWait(bufMgr, bufMgr.Size);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("PrestoFreqAddress::vwrite(u64), " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Narrower reads trace a warning, run the full 64-bit read and keep only the low bits.
        /// </summary>
        protected override void vread(out byte rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Information,"PrestoFreqAddress::vread(byte&) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            ulong tmp;
            vread(out tmp);
            rtrn = (byte)tmp;
        }

        protected override void vread(out ushort rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Information,"PrestoFreqAddress::vread(UInt16&) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            ulong tmp;
            vread(out tmp);
            rtrn = (ushort)tmp;
        }

        protected override void vread(out uint rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Information, "PrestoFreqAddress::vread(UInt32&) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential return magnitude loss");
            ulong tmp;
            vread(out tmp);
            rtrn = (uint)tmp;
        }

        /// <summary>
        /// Reads four registers from Register upward in one blocking 17-packet transaction and
        /// joins their 16-bit replies into a 64-bit value.
        /// </summary>
        protected override void vread(out ulong rtrn)
        {
            rtrn = 0;
            uint curRegister = (uint)Register;
            uint[] readData = new uint[readPackets];
            using (var bufMgr = new SpieDataBuffer<LongPack>(readPackets))
            {
                // Packet 0 is built here with the device address; this method does not call
                // SetupAddressAndDirection.
                bufMgr.data[0].cmdVal = 0x080E;
                bufMgr.data[0].dataVal = (ushort)m_SerialDevice.DeviceAddress;
                // Each pass fills four packets: Control, the register request with the read bit,
                // the read device address, then a response slot. i advances three times inside the
                // body and once in the loop header, so passes start at 1, 5, 9 and 13 and
                // responses land at 4, 8, 12 and 16.
                for (int i = 1; i < readPackets; i++)
                {
                    bufMgr.data[i].cmdVal = 0x080D;
                    bufMgr.data[i++].dataVal = Control;
                    bufMgr.data[i].cmdVal = 0x081B;
                    if (DataOrder.LsbFirst == Order)
                        bufMgr.data[i].cmdVal |= 0x0020;
                    // e.g. register 7 gives (7 << 2) | 1 = 0x1D.
                    bufMgr.data[i++].dataVal = (curRegister++ << regShift) | readCommand;
                    bufMgr.data[i].cmdVal = 0x080D;
                    bufMgr.data[i++].dataVal = m_ReadDevAdrs;
                    bufMgr.data[i].cmdVal = 0x111B;
                    if (DataOrder.LsbFirst == Order)
                        bufMgr.data[i].cmdVal |= 0x0020;
                    bufMgr.data[i].dataVal = 0;
                }
                SetupHeader(bufMgr, readPackets);
                // Blocking I/O is set before ReadWait, which waits for 4 bytes per packet, 68
                // here.
                SetupBlockingIo();
                try
                {
                    BufferMgr.ReadWait(bufMgr, bufMgr.Size, readData, 4 * (uint)(readData.Length), BufferIoCtrl);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("PrestoFreqAddress::vread(u64), " + ex.Message);
                }
            }
            // Starting at index 16 puts the reply for Register + 3 in the top 16 bits and
            // Register's reply in the bottom 16, matching vwrite's order. Replies are masked
            // without a shift, and zeros remain if nothing was read.
            for (int j = 16; j > 0; j -= 4)
            {
                rtrn <<= valueShift;
                rtrn |= readData[j] & valueMask;
            }
        }

        #endregion
    }
}
