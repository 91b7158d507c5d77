/*
 * Sends and reads variable-width data words as one packet stream per call, with a fixed size of
 * one and a write-only default access. Single-value and typed array reads and writes are routed to
 * two generic workers, choosing the pack type and return-buffer type from the element size. The
 * workers reserve packets 0 and 1 for the header and the address and direction, then add one
 * transfer packet per element whose high byte holds the element's bit width. A read sends the same
 * packet stream as a write, returns one value per packet, and copies back the entries after the
 * first two.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
    [XmlType("Sb2VariableDataStream")]
    public class Sb2VariableDataStreamAddress : DataStreamAddress
    {
        public Sb2VariableDataStreamAddress(HardwareDevice hdwIn, System.Threading.EventWaitHandle abortHandle) : base(hdwIn, abortHandle, 1, 0)
        {
        }
        /// <summary>
        /// Size is pinned at 1, and assignments are ignored.
        /// </summary>
        public override uint Size
        {
            get
            {
                return 1;
            }
            set
            { }
        }
        public override AccessType DefaultAccess
        {
            get { return AccessType.WriteOnly; }
        }
        #region Init
        /// <summary>
        /// Shadowing is turned off before base.Init runs, so base initialization already sees it
        /// disabled.
        /// </summary>
        public override void Init()
        {
            DoShadow = false;
            base.Init();
        }
        #endregion
        #region vread
        /// <summary>
        /// Single-value reads and writes wrap the value in a one-element array and go through the
        /// array overloads, so they use the same packet stream with count 1.
        /// </summary>
        protected override void vread(out byte rtrn)
        {
            byte[] data = new byte[1];
            vread(1, data);
            rtrn = data[0];
        }
        protected override void vread(out ushort rtrn)
        {
            ushort[] data = new ushort[1];
            vread(1, data);
            rtrn = data[0];
        }
        protected override void vread(out uint rtrn)
        {
            uint[] data = new uint[1];
            vread(1, data);
            rtrn = data[0];
        }
        protected override void vread(out ulong rtrn)
        {
            ulong[] data = new ulong[1];
            vread(1, data);
            rtrn = data[0];
        }
        #endregion
        #region vwrite
        protected override void vwrite(byte value, uint bitEnable = 0u)
        {
            byte[] data = { value };
            vwrite(1, data);
        }
        protected override void vwrite(ushort value, uint bitEnable = 0u)
        {
            ushort[] data = { value };
            vwrite(1, data);
        }
        protected override void vwrite(uint value, uint bitEnable = 0u)
        {
            uint[] data = { value };
            vwrite(1, data);
        }
        protected override void vwrite(ulong value, uint bitEnable = 0u)
        {
            ulong[] data = { value };
            vwrite(1, data);
        }
        #endregion
        #region vread+!vread
        /// <summary>
        /// Byte elements share WordPack and a ushort return buffer with ushort elements, and each
        /// returned word is converted down to a byte.
        /// </summary>
        protected override void vread(int count, byte[] buffer)
        {
            vreadValues<Byte, ushort, WordPack>(count, buffer);
        }
        protected override void vread(int count, ushort[] buffer)
        {
            vreadValues<ushort, ushort, WordPack>(count, buffer);
        }
        protected override void vread(int count, uint[] buffer)
        {
            vreadValues<uint, uint, LongPack>(count, buffer);
        }
        protected override void vread(int count, ulong[] buffer)
        {
            vreadValues<ulong, ulong, LongLongPack>(count, buffer);
        }
        /// <summary>
        /// Reads into a temporary array of the matching type, then copies count times the element
        /// size in bytes into data. Buffer.BlockCopy requires a primitive element type, and for any
        /// type other than the four listed, data is left untouched.
        /// </summary>
        protected override void vread<DataType>(int count, DataType[] data)
        {
            Type type = typeof(DataType);
            if (type == typeof(byte))
            {
                byte[] buffer = new byte[count];
                vreadValues<Byte, ushort, WordPack>(count, buffer);
                Buffer.BlockCopy(buffer, 0, data, 0, count);
            }
            else if (type == typeof(ushort))
            {
                ushort[] buffer = new ushort[count];
                vreadValues<ushort, ushort, WordPack>(count, buffer);
                Buffer.BlockCopy(buffer, 0, data, 0, count * 2);
            }
            else if (type == typeof(uint))
            {
                uint[] buffer = new uint[count];
                vreadValues<uint, uint, LongPack>(count, buffer);
                Buffer.BlockCopy(buffer, 0, data, 0, count * 4);
            }
            else if (type == typeof(ulong))
            {
                ulong[] buffer = new ulong[count];
                vreadValues<ulong, ulong, LongLongPack>(count, buffer);
                Buffer.BlockCopy(buffer, 0, data, 0, count * 8);
            }
        }
        protected override void vwrite(int count, byte[] valueArray)
        {
            vwriteValues<byte, WordPack>(count, valueArray);
        }
        protected override void vwrite(int count, ushort[] valueArray)
        {
            vwriteValues<ushort, WordPack>(count, valueArray);
        }
        protected override void vwrite(int count, uint[] valueArray)
        {
            vwriteValues<uint, LongPack>(count, valueArray);
        }
        protected override void vwrite(int count, ulong[] valueArray)
        {
            vwriteValues<ulong, LongLongPack>(count, valueArray);
        }
        /// <summary>
        /// Copies the whole input into a typed array and calls the matching overload, which sends
        /// only count elements. Any type not matched earlier is handled as ulong.
        /// </summary>
        protected override void vwrite<DataType>(int count, DataType[] data)
        {
            Type type = typeof(DataType);
            if (type == typeof(byte))
            {
                byte[] buffer = new byte[data.Length];
                data.CopyTo(buffer, 0);
                vwrite(count, buffer);
            }
            else if (type == typeof(ushort))
            {
                ushort[] buffer = new ushort[data.Length];
                data.CopyTo(buffer, 0);
                vwrite(count, buffer);
            }
            else if (type == typeof(uint))
            {
                uint[] buffer = new uint[data.Length];
                data.CopyTo(buffer, 0);
                vwrite(count, buffer);
            }
            else
            {
                ulong[] buffer = new ulong[data.Length];
                data.CopyTo(buffer, 0);
                vwrite(count, buffer);
            }
        }
        #endregion
        #region vwriteValues
        private void vwriteValues<DataType, PackType>(int count, DataType[] buffer)
            where DataType : struct
            where PackType : struct, IPackInterface
        {
            // Bit width of one element: 8 for byte, 16 for ushort, 32 for uint, 64 for ulong. It
            // is shifted into the high byte of each command word, so byte gives 0x0800.
            uint cmdWidth = (uint)(8 * Marshal.SizeOf(typeof(DataType)));
            // Two packets are set aside ahead of the data (header, then address and direction),
            // plus one packet per element.
            int numPackets = 2 + count;

            using (SpieDataBuffer<PackType> wrBuf = new SpieDataBuffer<PackType>(numPackets))
            {
                SetupHeader(wrBuf, numPackets);
                SetupAddressAndDirection(wrBuf);
                int wbIdx = 1;
                int bufIdx = 0;
                // Worked example for count 3: packets 2 and 3 carry buffer[0] and buffer[1] with
                // InhibitWordValidCheck, and packet 4 carries buffer[2] without it. That makes 5
                // packets, 2 plus 3. For count 1 this loop does not run and packet 2 is the final
                // one.
                for (uint i = 1; i < count; i++)
                {
                    wbIdx++;
                    wrBuf.data[wbIdx].cmdVal = (ushort)((cmdWidth << 8) | Sb2TransferCode.VariableCompleteWordTransfer
                        | (byte)Sb2TransferOption.InhibitWordValidCheck);
                    // With LsbFirst ordering each data packet also gets the Bit0First flag, and
                    // other orders leave it clear.
                    if (DataOrder.LsbFirst == Order) wrBuf.data[wbIdx].cmdVal |= (byte)DataStreamConfig.Bit0First;
                    wrBuf.data[wbIdx].dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(buffer[bufIdx++]);
                }
                // The last element goes in its own packet without the inhibit option, which marks
                // where the stream ends.
                wbIdx++;
                wrBuf.data[wbIdx].cmdVal = (ushort)((cmdWidth << 8) | Sb2TransferCode.VariableCompleteWordTransfer);
                if (DataOrder.LsbFirst == Order) wrBuf.data[wbIdx].cmdVal |= (byte)DataStreamConfig.Bit0First;
                wrBuf.data[wbIdx].dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(buffer[bufIdx]);

                // Write errors are logged with a timestamp and not rethrown, so the caller cannot
                // tell a failed write from a completed one.
                SetupBlockingIo();
                try
                {
                    BufferMgr.WriteWait(wrBuf, wrBuf.Size, BufferIoCtrl, -1);
                }
                catch (Exception e)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("Sb2VariableDataStreamAddress::vwriteValues, " + e.Message);
                }
            }
        }

        #endregion
        #region vreadValues
        private void vreadValues<DataType, RtrnBufType, PackType>(int count, DataType[] buffer)
            where DataType : struct
            where RtrnBufType : struct
            where PackType : struct, IPackInterface
        {
            RtrnBufType[] rtnBuffer = null;
            uint cmdWidth = (uint)(8 * Marshal.SizeOf(typeof(DataType)));
            int bufferIndex = 0;

            int numPackets = 2 + count;

            // The return buffer holds one RtrnBufType entry per packet, header and address slots
            // included, and its byte length goes to ReadWait as the element size times numPackets.
            rtnBuffer = new RtrnBufType[numPackets];
            using (SpieDataBuffer<PackType> wrBuf = new SpieDataBuffer<PackType>(numPackets))
            {
                SetupHeader(wrBuf, numPackets);
                SetupAddressAndDirection(wrBuf);
                int wbIdx = 1;
                for (uint i = 1; i < count; i++)
                {
                    wbIdx++;
                    wrBuf.data[wbIdx].cmdVal = (ushort)((cmdWidth << 8) | Sb2TransferCode.VariableCompleteWordTransfer
                        | (byte)Sb2TransferOption.InhibitWordValidCheck);
                    if (DataOrder.LsbFirst == Order) wrBuf.data[wbIdx].cmdVal |= (byte)DataStreamConfig.Bit0First;
                    // Outgoing data packets are loaded from the caller's buffer, which still holds
                    // its input values at this point, before it is overwritten with the returned
                    // values.
                    wrBuf.data[wbIdx].dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(buffer[bufferIndex++]);
                }
                wbIdx++;
                wrBuf.data[wbIdx].cmdVal = (ushort)((cmdWidth << 8) | Sb2TransferCode.VariableCompleteWordTransfer);
                if (DataOrder.LsbFirst == Order) wrBuf.data[wbIdx].cmdVal |= (byte)DataStreamConfig.Bit0First;
                wrBuf.data[wbIdx].dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(buffer[bufferIndex]);

                SetupBlockingIo();
                try
                {
                    BufferMgr.ReadWait(wrBuf, wrBuf.Size, rtnBuffer, (uint)(Marshal.SizeOf(typeof(RtrnBufType)) * numPackets), BufferIoCtrl, -1);
                }
                catch (Exception e)
                {
                    // After a failed read the error is logged and passed on to the caller, so the
                    // copy loop below is not reached.
                    rtnBuffer = null;
                    SerialAddressBufferMgr.TimeStampRuntimeError("Sb2VariableDataStreamAddress::vreadValues, " + e.Message);
                    throw;
                }
            }
            // Return entries 0 and 1 belong to the header and address packets and are skipped. For
            // example, with count 3 and ushort, the 5-entry (10-byte) return buffer fills
            // buffer[0..2] from entries 2 to 4.
            int rtnIndex = 2;
            bufferIndex = 0;
            for (uint i = 0; i < count; i++)
            {
                buffer[bufferIndex++] = SafeIntegerTypeConverter.ConvertTo<DataType>(rtnBuffer[rtnIndex++]);
            }
            rtnBuffer = null;
        }
        #endregion
    }
}
