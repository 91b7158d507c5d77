/*
 * Moves a 64-bit value to or from four consecutive serial-bus registers at 16 bits per register.
 * The lowest 16 bits go to Register and each higher 16 bits go to the next register number. Init
 * first brings Register into the set 16, 20 or 24, and every transfer counts up from it. Writes
 * fill a seven-packet buffer and send it without waiting; reads send request and response packets
 * in pairs, block for the reply and rebuild the value from the four responses. vecho appends the
 * same write to a packet stream, and vinfo reports the width and count that vecho produces.
 */
namespace HwMgr.Addresses.Serial
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading;
    using HwMgr.Devices;

    //----------------
    // Parentheon Frequency Address
    /// <summary>
    /// SPIE transaction address where 64-bit data spans the width of the four frequency address registers
    /// </summary>
    [XmlType("SpieParenFreqAddress")]
    public class ParenFreqAddress : SerialAddress
    {
        /// <summary>
        /// Packets vecho appends: one control packet, four data packets and one strobe packet make
        /// 6; with a pause, each of the five 24-bit packets is followed by a pause packet, giving 1
        /// + 5 × 2 = 11.
        /// </summary>
        protected const ushort echoCount = 6;
        protected const ushort pauseEchoCount = 11;

        /// <summary>
        /// Width of each data packet in bits: the 16-bit value field shifted left by writeDataShift
        /// (8) ends at bit 23.
        /// </summary>
        protected const ushort packetWidth = 24;
        private const ushort readDataShift = 1;
        private const ushort regShift = 2;
        private const ushort writePackets = 7;
        private const ushort readPackets = 10;
        private const ushort writeDataShift = 8;
        private const ushort dummyReg = 8;
        private const ushort readRegBits = 8;
        private const ushort readDataBits = 17;
        private const ushort valueShift = 16;

        /// <summary>
        /// Valid base registers sit four apart because each value occupies four register numbers,
        /// e.g. 16 through 19 for startFreqReg.
        /// </summary>
        private const ushort startFreqReg = 16;
        private const ushort stopFreqReg = 20;
        private const ushort stepFreqReg = 24;

        /// <summary>
        /// Equals dummyReg &lt;&lt; regShift (8 &lt;&lt; 2 = 32), so in the packet layout vwrite
        /// uses it names register 8 with a zero data field.
        /// </summary>
        private const ushort dummyStrobe = 32;

        private const ushort valueMask = 0xffff;

        public ParenFreqAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
        }

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.WriteOnly;
            }
        }

        [XmlProperty("register")]
        public int Register { get; set; }

        #region SerialAddress implementation - superclass of I/O methods
        public override void Init()
        {
            base.Init();

            // Debug.Assert only acts in debug builds; in any build an unexpected Register such as
            // 18 is then replaced by stopFreqReg (20), so transfers still start on a valid base.
            if ((Register != startFreqReg) &&
                (Register != stopFreqReg) &&
                (Register != stepFreqReg))
            {
                Debug.Assert((Register == startFreqReg) ||
                             (Register == stopFreqReg) ||
                             (Register == stepFreqReg));
                Register = stopFreqReg;
            }
        }

        /// <summary>
        /// The narrower writes zero-extend to 64 bits and forward; bitEnable is not passed on, and
        /// 0 is sent in its place.
        /// </summary>
        protected override void vwrite(byte value, uint bitEnable = 0)
        {
            vwrite((ulong)value, 0);
        }

        protected override void vwrite(ushort value, uint bitEnable = 0)
        {
            vwrite((ulong)value, 0);
        }

        protected override void vwrite(uint value, uint bitEnable = 0)
        {
            vwrite((ulong)value, 0);
        }

        protected override void vwrite(ulong value, uint bitEnable = 0)
        {
            uint packetShadow;
            uint curRegister = (uint)Register;
            using (var bufMgr = new SpieDataBuffer<LongPack>(writePackets))
            {
                SetupAddressAndDirection(bufMgr, 0, false, false);
                // Example with Register 16 and value 0x0001000200030004: packets 2 to 5 carry
                // 0x0440, 0x0344, 0x0248 and 0x014C, each (chunk << 8) | (register << 2) for
                // registers 16 to 19, followed by the strobe in packet 6.
                for (int i = 2; i < 6; i++)
                {
                    // Take the low 16 bits, then shift them out so the next pass sees the
                    // following 16; curRegister advances in step.
                    packetShadow = (uint)(value & valueMask) << writeDataShift;
                    value >>= valueShift;
                    packetShadow |= (curRegister++) << regShift;
                    bufMgr.data[i].cmdVal = 0x181B;
                    // The 0x0020 bit is added to the command word only when Order is LsbFirst; the
                    // same rule is applied to every command word set in this class.
                    if (DataOrder.LsbFirst == Order)
                        bufMgr.data[i].cmdVal |= 0x0020;
                    bufMgr.data[i].dataVal = packetShadow;
                }
                // The trailing strobe packet follows the four data packets and uses the same
                // command word.
                bufMgr.data[6].cmdVal = 0x181B;
                if (DataOrder.LsbFirst == Order)
                    bufMgr.data[6].cmdVal |= 0x0020;
                bufMgr.data[6].dataVal = dummyStrobe;
                SetupHeader(bufMgr, writePackets);
                try
                {
                    // Exceptions are logged with a timestamp and not rethrown, so the method
                    // returns normally either way.
                    BufferMgr.WriteNoWait(bufMgr, bufMgr.Size);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("ParenFreqAddress::vwrite(u64), " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Narrower reads run the full 64-bit read and keep only the low bits, e.g. the low 16 for
        /// ushort.
        /// </summary>
        protected override void vread(out byte rtrn)
        {
            ulong value;
            vread(out value);
            rtrn = (byte)value;
        }

        protected override void vread(out ushort rtrn)
        {
            ulong value;
            vread(out value);
            rtrn = (ushort)value;
        }

        protected override void vread(out uint rtrn)
        {
            ulong value;
            vread(out value);
            rtrn = (uint)value;
        }

        /// <summary>
        /// Reads the four registers from Register upward in one blocking transaction and joins
        /// their 16-bit fields into one 64-bit value.
        /// </summary>
        protected override void vread(out ulong rtrn)
        {
            uint curRegister = (uint)Register;
            uint[] readData = new uint[readPackets];
            using (var bufMgr = new SpieDataBuffer<LongPack>(readPackets))
            {
                SetupAddressAndDirection(bufMgr, 0, false, false);
                // Each pass fills two packets, a request at i and a response slot at i + 1, so
                // passes start at 2, 4, 6 and 8 and request Register to Register + 3.
                for (int i = 2; i < readPackets; i++)
                {
                    bufMgr.data[i].cmdVal = 0x081B;
                    if (DataOrder.LsbFirst == Order)
                        bufMgr.data[i].cmdVal |= 0x0020;
                    // Request data is the register number shifted left by 2 with bit 0 set from
                    // readDataShift (1); e.g. register 17 gives 0x45.
                    bufMgr.data[i++].dataVal = (curRegister++ << regShift) | readDataShift;
                    bufMgr.data[i].cmdVal = 0x111B;
                    if (DataOrder.LsbFirst == Order)
                        bufMgr.data[i].cmdVal |= 0x0020;
                    bufMgr.data[i].dataVal = 0;
                }
                SetupHeader(bufMgr, readPackets);
                // Blocking I/O is set up before ReadWait, which waits for 4 bytes per packet (40
                // here) into readData.
                SetupBlockingIo();
                try
                {
                    BufferMgr.ReadWait(bufMgr, bufMgr.Size, readData, 4 * (uint)(readData.Length), BufferIoCtrl);
                }
                catch (Exception ex)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("ParenFreqAddress::vread(u64), " + ex.Message);
                }
            }
            // readData starts as all zeros and is filled only by ReadWait, so a logged failure
            // that wrote nothing yields 0.
            rtrn = 0;
            // Responses sit at indices 3, 5, 7 and 9; starting from 9 puts Register + 3 in the top
            // 16 bits and Register in the bottom 16, matching vwrite. Each word is shifted right
            // by 1 before masking, e.g. 0x2468 becomes 0x1234.
            for (int j = 9; j > 2; j -= 2)
            {
                rtrn <<= valueShift;
                rtrn |= (readData[j] >> readDataShift) & valueMask;
            }
        }

        protected override int vecho(byte value, int pause, List<DataPacket> stream)
        {
            return vecho((ulong)value, pause, stream);
        }

        protected override int vecho(ushort value, int pause, List<DataPacket> stream)
        {
            return vecho((ulong)value, pause, stream);
        }

        protected override int vecho(uint value, int pause, List<DataPacket> stream)
        {
            return vecho((ulong)value, pause, stream);
        }

        /// <summary>
        /// Appends the write to stream as DataPackets instead of sending it and returns how many
        /// packets were appended.
        /// </summary>
        protected override int vecho(ulong value, int pause, List<DataPacket> stream)
        {
            DataPacket packet = new DataPacket();

            uint packetShadow;
            uint curRegister = (uint)Register;

            // The first packet is 8 bits wide and carries Control.
            packet.ControlSBusWidth = 8;
            packet.ControlSBusCtrl = 0x080D;
            packet.Data = Control;
            stream.Add(packet);

            for (int i = 0; i < 4; i++)
            {
                packetShadow = (uint)(value & valueMask) << writeDataShift;
                value >>= valueShift;
                packetShadow |= curRegister++ << regShift;

                packet.ControlSBusWidth = 24;
                packet.ControlSBusCtrl = 0x181B;
                if (DataOrder.LsbFirst == Order) packet.ControlSBusCtrl |= 0x0020;
                packet.Data = packetShadow;
                stream.Add(packet);
                // A nonzero pause adds a 16-bit packet holding the pause value after each data
                // packet and after the strobe.
                if (pause != 0)
                {
                    packet.ControlSBusWidth = 16;
                    packet.ControlSBusCtrl = 0x104F;
                    packet.Data = (ulong)(pause);
                    stream.Add(packet);
                }
            }
            packet.ControlSBusWidth = 24;
            packet.ControlSBusCtrl = 0x181B;
            if (DataOrder.LsbFirst == Order) packet.ControlSBusCtrl |= 0x0020;
            packet.Data = dummyStrobe;
            stream.Add(packet);
            if (pause != 0)
            {
                packet.ControlSBusWidth = 16;
                packet.ControlSBusCtrl = 0x104F;
                packet.Data = (ulong)(pause);
                stream.Add(packet);
                return pauseEchoCount;
            }
            return echoCount;
        }

        protected override int vinfo(byte value, int pause, out uint width)
        {
            return vinfo((ulong)value, pause, out width);
        }

        protected override int vinfo(ushort value, int pause, out uint width)
        {
            return vinfo((ulong)value, pause, out width);
        }

        protected override int vinfo(uint value, int pause, out uint width)
        {
            return vinfo((ulong)value, pause, out width);
        }

        /// <summary>
        /// Width is 24 in both cases; only the count depends on pause, matching what vecho appends
        /// for the same pause.
        /// </summary>
        protected override int vinfo(ulong value, int pause, out uint width)
        {
            if (pause != 0)
            {
                width = packetWidth;
                return pauseEchoCount;
            }

            width = packetWidth;
            return echoCount;
        }
        #endregion
    }
}
