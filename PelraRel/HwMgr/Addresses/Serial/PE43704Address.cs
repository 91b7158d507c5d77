using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Serialization;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
    // <summary>
    // An PE43704Address reads the integer from label5.value in the xxx.xml file.
    // The value of the label5.value is used to spi-write an integer value to the PE43704 attenuator to set its state. 
    // 
    // </summary>
    // <remarks>
    // This class has no public methods and properties, the HardwareDevice calls them via the IAddress.read/write interface.
    // To make sure an address is instantiated at initialization, call <see cref="HardwareDevice.addAddress"/>.
    // </remarks> 
    // 
    [XmlType("PE43704")]
    public class PE43704Address : SerialAddress
    {
        #region constants
        /// <summary>
        /// Number of leading packets, the header and the address/direction, that vwriteArray
        /// reserves before the data packets.
        /// </summary>
        protected const int EchoCount = 2;
        #endregion
        #region constructors
        /// <summary>
        /// Constructor arguments are stored for later
        /// </summary>
        /// <param name="hdwDevIn">Containing HardwareDevice</param>
        public PE43704Address(HardwareDevice hdwDevIn, EventWaitHandle abortHandle) : base(hdwDevIn, abortHandle)
        {
        }
        #endregion
        #region public methods and properties
        /// <summary>
        /// Indicates the default access is WriteOnly
        /// </summary>
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }
        #endregion
        /// <summary>
        /// Read from the address. Since this address is Write Only, any injected value is ignored. A 0 is always injected.
        /// </summary>
        /// <param name="rtrn">Value always returned is 0.</param>
        protected override void vread(out byte rtrn)
        {
            // The zero passed in serves only to pick the generic type; the outgoing word comes
            // from Shadow or is zero, depending on Access.
            UInt16 value = 0;
            ulong retVal;
            // The byte overload reads with a 16-bit WordPack, and the result is narrowed to a
            // byte.
            vreadValue<UInt16, WordPack>(out retVal, typeof(byte), value, new WordPack());
            rtrn = (byte)retVal;
        }

        /// <summary>
        /// Read from the address. Since this address is Write Only, any injected value is ignored. A 0 is always injected.
        /// </summary>
        /// <param name="rtrn">Value always returned is 0.</param>
        protected override void vread(out UInt16 rtrn)
        {
            UInt16 value = 0;
            ulong retVal;
            vreadValue<UInt16, WordPack>(out retVal, typeof(UInt16), value, new WordPack());
            rtrn = (UInt16)retVal;
        }

        /// <summary>
        /// Read from the address. Since this address is Write Only, any injected value is ignored. A 0 is always injected.
        /// </summary>
        /// <param name="rtrn">Value always returned is 0.</param>
        protected override void vread(out UInt32 rtrn)
        {
            UInt32 value = 0;
            ulong retVal;
            vreadValue<UInt32, LongPack>(out retVal, typeof(UInt32), value, new LongPack());
            rtrn = (UInt32)retVal;
        }

        /// <summary>
        /// Read from the address. Since this address is Write Only, any injected value is ignored. A 0 is always injected.
        /// </summary>
        /// <param name="rtrn">Value always returned is 0.</param>
        protected override void vread(out UInt64 rtrn)
        {
            UInt64 value = 0;
            ulong retVal;
            vreadValue<UInt64, LongLongPack>(out retVal, typeof(UInt64), value, new LongLongPack());
            rtrn = retVal;
        }

        /// <summary>
        /// Writes a byte value to the specified address/register.
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">Not used by this address</param>
        protected override void vwrite(byte value, uint bitEnable = 0x00)
        {
            // Only the UInt16 overload reverses bits; byte, UInt32 and UInt64 values go out in the
            // order given.
            vwriteValue<byte, WordPack>(value, new WordPack());
        }

        /// <summary>
        /// Writes a UInt16 value to the specified address/register.
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">Not used by this address</param>
        protected override void vwrite(UInt16 value, uint bitEnable = 0x00)
        {
            // The attenuator takes the word with its bit order reversed, so 0x0001 is sent as
            // 0x8000.
            UInt16 value_reverse_order = ReverseBits(value);
            vwriteValue<UInt16, WordPack>(value_reverse_order, new WordPack());
        }

        /// <summary>
        /// Writes a UInt32 value to the specified address/register.
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">Not used by this address</param>
        protected override void vwrite(UInt32 value, uint bitEnable = 0x00)
        {
            vwriteValue<UInt32, LongPack>(value, new LongPack());
        }

        /// <summary>
        /// Writes a UInt64 value to the specified address/register.
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">Not used by this address</param>
        protected override void vwrite(UInt64 value, uint bitEnable = 0x00)
        {
            vwriteValue<UInt64, LongLongPack>(value, new LongLongPack());
        }

        /// <summary>
        /// Gets the control word and data that would be generated by writing the specified
        /// byte value to this address.
        /// </summary>
        /// <param name="value">Value to be written</param>
        /// <param name="pause">After payload pause, only used by reads</param>
        /// <param name="stream">A List<DataPacket></param>
        /// <returns>Number of DataPackets added to the list</returns>
        protected override int vecho(byte value, int pause, List<DataPacket> stream)
        {
            return vechoValue(value, pause, stream);
        }

        /// <summary>
        /// Gets the control word and data that would be generated by writing the specified
        /// UInt16 value to this address.
        /// </summary>
        /// <param name="value">Value to be written</param>
        /// <param name="pause">After payload pause, only used by reads</param>
        /// <param name="stream">A List<DataPacket></param>
        /// <returns>Number of DataPackets added to the list</returns>
        protected override int vecho(UInt16 value, int pause, List<DataPacket> stream)
        {
            return vechoValue(ReverseBits(value), pause, stream);
        }

        /// <summary>
        /// Gets the control word and data that would be generated by writing the specified
        /// UInt32 value to this address.
        /// </summary>
        /// <param name="value">Value to be written</param>
        /// <param name="pause">After payload pause, only used by reads</param>
        /// <param name="stream">A List<DataPacket></param>
        /// <returns>Number of DataPackets added to the list</returns>
        protected override int vecho(UInt32 value, int pause, List<DataPacket> stream)
        {
            return vechoValue(value, pause, stream);
        }

        /// <summary>
        /// Gets the control word and data that would be generated by writing the specified
        /// UInt64 value to this address.
        /// </summary>
        /// <param name="value">Value to be written</param>
        /// <param name="pause">After payload pause, only used by reads</param>
        /// <param name="stream">A List<DataPacket></param>
        /// <returns>Number of DataPackets added to the list</returns>
        protected override int vecho(UInt64 value, int pause, List<DataPacket> stream)
        {
            return vechoValue(value, pause, stream);
        }

        /// <summary>
        /// Gets the control word and data that would be generated by writing the specified
        /// value of any supported integer type to this address.
        /// </summary>
        /// <typeparam name="DataType">byte, UInt16, UInt32 or UInt64.</typeparam>
        /// <param name="value">Value to be written</param>
        /// <param name="pause">After payload pause, only used by reads</param>
        /// <param name="stream">A List<DataPacket></param>
        /// <returns>Number of DataPackets added to the list</returns>
        protected int vecho<DataType>(DataType value, int pause, List<DataPacket> stream) where DataType : struct
        {
            // Sends each supported unsigned type to its own vechoValue; any other type throws, and
            // the exception text names Sb2Address.
            Type dType = typeof(DataType);
            if (dType == typeof(byte))
            {
                return vechoValue(SafeIntegerTypeConverter.ConvertTo<byte>(value), pause, stream);
            }
            else if (dType == typeof(UInt16))
            {
                return vechoValue(SafeIntegerTypeConverter.ConvertTo<UInt16>(value), pause, stream);
            }
            else if (dType == typeof(UInt32))
            {
                return vechoValue(SafeIntegerTypeConverter.ConvertTo<UInt32>(value), pause, stream);
            }
            else if (dType == typeof(UInt64))
            {
                return vechoValue(SafeIntegerTypeConverter.ConvertTo<UInt64>(value), pause, stream);
            }
            else
            {
                throw new Exception("Sb2Address.vecho: Unknown data type - " + dType.ToString());
            }
        }

        /// <summary>
        /// Gets the lengths of the transmit and receive data that would be required to
        /// read or write the specified value to the current address.
        /// </summary>
        /// <param name="value">Value of the data element to be written</param>
        /// <param name="pause">Pause, in cycles, between write and read operations</param>
        /// <param name="width">Returned set to the receive data length required on the readback of a write operation</param>
        /// <returns>Length of the serial output stream for this data</returns>
        protected override int vinfo(byte value, int pause, out uint width)
        {
            // A byte is sized as UInt16, so a byte value reports the same width and packet count
            // as a 16-bit value.
            return vinfoValue<UInt16>(value, pause, out width);
        }

        /// <summary>
        /// Gets the lengths of the transmit and receive data that would be required to
        /// read or write the specified value to the current address.
        /// </summary>
        /// <param name="value">Value of the data element to be written</param>
        /// <param name="pause">Pause, in cycles, between write and read operations</param>
        /// <param name="width">Returned set to the receive data length required on the readback of a write operation</param>
        /// <returns>Length of the serial output stream for this data</returns>
        protected override int vinfo(UInt16 value, int pause, out uint width)
        {
            return vinfoValue<UInt16>(value, pause, out width);
        }

        /// <summary>
        /// Gets the lengths of the transmit and receive data that would be required to
        /// read or write the specified value to the current address.
        /// </summary>
        /// <param name="value">Value of the data element to be written</param>
        /// <param name="pause">Pause, in cycles, between write and read operations</param>
        /// <param name="width">Returned set to the receive data length required on the readback of a write operation</param>
        /// <returns>Length of the serial output stream for this data</returns>
        protected override int vinfo(UInt32 value, int pause, out uint width)
        {
            return vinfoValue<UInt32>(value, pause, out width);
        }

        /// <summary>
        /// Gets the lengths of the transmit and receive data that would be required to
        /// read or write the specified value to the current address.
        /// </summary>
        /// <param name="value">Value of the data element to be written</param>
        /// <param name="pause">Pause, in cycles, between write and read operations</param>
        /// <param name="width">Returned set to the receive data length required on the readback of a write operation</param>
        /// <returns>Length of the serial output stream for this data</returns>
        protected override int vinfo(UInt64 value, int pause, out uint width)
        {
            return vinfoValue<UInt64>(value, pause, out width);
        }

        /// <summary>
        /// Gets the lengths of the transmit and receive data that would be required to
        /// read or write the specified value of any supported integer type to the current address.
        /// </summary>
        /// <typeparam name="DataType">byte, UInt16, UInt32 or UInt64.</typeparam>
        /// <param name="value">Value of the data element to be written</param>
        /// <param name="pause">Pause, in cycles, between write and read operations</param>
        /// <param name="width">Returned set to the receive data length required on the readback of a write operation</param>
        /// <returns>Length of the serial output stream for this data</returns>
        protected int vinfo<DataType>(DataType value, int pause, out uint width) where DataType : struct
        {
            // Same type dispatch as vecho, calling vinfoValue; any other type throws with the same
            // message text.
            Type dType = typeof(DataType);
            if (dType == typeof(byte))
            {
                return vinfoValue(SafeIntegerTypeConverter.ConvertTo<byte>(value), pause, out width);
            }
            else if (dType == typeof(UInt16))
            {
                return vinfoValue(SafeIntegerTypeConverter.ConvertTo<UInt16>(value), pause, out width);
            }
            else if (dType == typeof(UInt32))
            {
                return vinfoValue(SafeIntegerTypeConverter.ConvertTo<UInt32>(value), pause, out width);
            }
            else if (dType == typeof(UInt64))
            {
                return vinfoValue(SafeIntegerTypeConverter.ConvertTo<UInt64>(value), pause, out width);
            }
            else
            {
                throw new Exception("Sb2Address.vecho: Unknown data type - " + dType.ToString());
            }
        }



        #region helper functions

        //The following helper functions definitions look nearly identical to those in AD7824.

        /// <summary>
        /// Template function for read.
        /// </summary>
        /// <typeparam name="DataType">Size of the output data value.</typeparam>
        /// <typeparam name="PackType">Type of the Write data structure for data transfers.</typeparam>
        /// <param name="value">The value to be read into.</param>
        /// <param name="returnType">The type that the returned value should be converted into.</param>
        /// <param name="dType">A parameter of the output data type.</param>
        /// <param name="pkg">A parameter of the transfer package type.</param>
        private void vreadValue<DataType, PackType>(out ulong value, Type returnType, DataType dType, PackType pkg)
            where PackType : struct, IPackInterface
        {
            // Three words come back, one per packet, and only the third, which holds the data, is
            // returned.
            DataType[] miso = new DataType[3];

            using (SpieDataBuffer<PackType> buffer =
                new SpieDataBuffer<PackType>(3))
            {
                // The bit width comes from returnType, not DataType, so a byte read sends an 8-bit
                // data packet while receiving into a UInt16 buffer.
                SetupAddressAndDirection(buffer, (UInt16)(Marshal.SizeOf(returnType) * 8), true, false);
                if ((Access == AccessType.ReadOnly) || (Access == AccessType.WriteRead))
                {
                    // For readable access the current Shadow value is sent with the read;
                    // otherwise zero is sent.
                    value = (ulong)Shadow;
                }
                else
                {
                    value = 0;
                }
                buffer.data[2].dataVal = value;
                SetupHeader(buffer, 3);
                SetupBlockingIo();

                try
                {
                    // The length is three words of DataType in bytes, so 6 bytes for UInt16 and 24
                    // for UInt64.
                    BufferMgr.ReadWait(buffer, buffer.Size, miso, (uint)(Marshal.SizeOf(typeof(DataType)) * 3), BufferIoCtrl);
                }
                catch (Exception hwMgrCommunicationsFailure)
                {
                    // A failure is logged and not rethrown; miso[2] then keeps its default of zero
                    // and that is what is returned.
                    SerialAddressBufferMgr.TimeStampRuntimeError("Sb2Address.vReadValue, " + hwMgrCommunicationsFailure.Message);
                }
            }
            // Only miso[2] is returned, because the data packet is the third of the three.
            value = SafeIntegerTypeConverter.ConvertTo<UInt64>(miso[2]);
        }

        /// <summary>
        /// Template function to write a value.
        /// </summary>
        /// <typeparam name="DataType">Size/structure of the output data.</typeparam>
        /// <typeparam name="PackType">Type of the Write data structure for data transfers.</typeparam>
        /// <param name="value">Signal value to be written.</param>
        /// <param name="pkg">Destination data type.</param>
        private void vwriteValue<DataType, PackType>(DataType value, PackType pkg)
            where PackType : struct, IPackInterface
        {
            using (SpieDataBuffer<PackType> buffer =
                new SpieDataBuffer<PackType>(3))
            {
                // Packet width in bits follows DataType, so 8 for a byte, 16 for UInt16, 32 for
                // UInt32 and 64 for UInt64.
                SetupAddressAndDirection(buffer, (UInt16)(Marshal.SizeOf(typeof(DataType)) * 8), true, false);
                buffer.data[2].dataVal = SafeIntegerTypeConverter.ConvertTo<UInt64>(value);
                SetupHeader(buffer, 3);

                try
                {
                    // WriteNoWait does not wait for completion; only exceptions it throws are
                    // caught and logged.
                    BufferMgr.WriteNoWait(buffer, buffer.Size);
                }
                catch (Exception hwMgrCommunicationsFailure)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("Sb2Address.vWriteValue, " + hwMgrCommunicationsFailure.Message);
                }
            }
        }

        /// <summary>
        /// Template function to write an array.
        /// </summary>
        /// <typeparam name="Type">Size/structure of the output array elements.</typeparam>
        /// <typeparam name="PackType">Type of the Write data structure for data transfers.</typeparam>
        /// <param name="count">The number of elements in the array.</param>
        /// <param name="valueArray">Array of signal values to be written.</param>
        /// <param name="pkg">Data package structure.</param>
        private void vwriteArray<Type, PackType>(int count, Type[] valueArray, ref PackType pkg)
            where PackType : struct, IPackInterface
        {
            // EchoCount packets come before the data, so count values need EchoCount + count
            // packets; with count 4 that is 6.
            using (SpieDataBuffer<PackType> buffer = new SpieDataBuffer<PackType>(EchoCount + count))
            {
                // A width of zero is passed because each data packet sets its own width below.
                SetupAddressAndDirection(buffer, 0, false, false);
                // Starts one below EchoCount because the loop increments before use, so the first
                // value lands at index EchoCount.
                int packetIndex = EchoCount - 1;
                int valueIndex = 0;
                for (int i = 0; i < count; ++i)
                {
                    ++packetIndex;
                    // The width sits in the high byte of the command word: a 16-bit element gives
                    // (16 << 8) | ControlData.
                    buffer.data[packetIndex].cmdVal = (UInt16)((Marshal.SizeOf(typeof(Type)) * 8 << 8) | (int)HardwareCommands.ControlData);
                    // LSB-first order adds the LsbOnFirstBit flag to each data packet.
                    if (DataOrder.LsbFirst == Order)
                    {
                        buffer.data[packetIndex].cmdVal |= (UInt16)HardwareCommands.LsbOnFirstBit;
                    }
                    buffer.data[packetIndex].dataVal = SafeIntegerTypeConverter.ConvertTo<UInt64>(valueArray[valueIndex++]);
                }
                // The header is built after the data packets, with the total packet count.
                SetupHeader(buffer, EchoCount + count);

                try
                {
                    BufferMgr.WriteNoWait(buffer, buffer.Size);
                }
                catch (Exception hwMgrCommunicationsFailure)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("Sb2Address::vwriteArray, " + hwMgrCommunicationsFailure.Message);
                }
            }
        }

        /// <summary>
        /// Template for write echo.
        /// </summary>
        /// <typeparam name="Type">Size/structure of the output data prototyped to this address.</typeparam>
        /// <param name="value">Signal value to be written.</param>
        /// <param name="pause">After payload pause, only used by reads.</param>
        /// <param name="stream">List into which wire packet is added.</param>
        /// <returns>Number of wire packets used to carry the value.</returns>
        private int vechoValue<Type>(Type value, int pause, List<DataPacket> stream)
        {
            // The first packet carries Control as 8 bits with command byte 0x0D.
            DataPacket packet = new DataPacket();
            packet.ControlSBusWidth = 8;
            packet.ControlSBusCtrl = (8 << 8) | 0x0D;
            packet.Data = Control;
            stream.Add(packet);
            packet = new DataPacket();
            // The data packet width follows the type of value, 8 bits per byte of the type.
            packet.ControlSBusWidth = (UInt16)(8 * Marshal.SizeOf(typeof(Type)));
            packet.ControlSBusCtrl = (UInt16)((Marshal.SizeOf(typeof(Type)) * 8 << 8) | (int)SerialAddress.HardwareCommands.ControlData);
            if (DataOrder.LsbFirst == Order)
            {
                packet.ControlSBusCtrl |= (UInt16)HardwareCommands.LsbOnFirstBit;
            }
            // Convert.ToUInt64 accepts any unsigned integer type passed in, up to 64 bits.
            packet.Data = Convert.ToUInt64(value);
            stream.Add(packet);

            // A pause adds a third packet of 16 bits with command 0x4F holding the pause count;
            // the return value matches the number of packets added.
            if (0 != pause)
            {
                packet = new DataPacket();
                packet.ControlSBusWidth = 16;
                packet.ControlSBusCtrl = (16 << 8) | 0x4F;
                packet.Data = (ulong)pause;
                stream.Add(packet);
                return 3;
            }
            return 2;
        }

        /// <summary>
        /// Template for write info.
        /// </summary>
        /// <typeparam name="Type">Size/structure of the output data prototyped to this address.</typeparam>
        /// <param name="value">Signal value to be written.</param>
        /// <param name="pause">Pause between write/read operations.</param>
        /// <param name="width">Returned set to the width of the receive data if a readback is desired.</param>
        /// <returns>Number of packets sent for this write.</returns>
        private int vinfoValue<Type>(Type value, int pause, out uint width)
        {
            int numPackets;
            // With a pause, the width is at least 16 bits: a byte gives 16, a UInt32 gives 32;
            // without a pause the width is the type's own size.
            if (0 != pause)
            {
                numPackets = 3;
                // Not sure if this is a read - probably can't tell at this point so go for the minimum bit count
                if ((8 * Marshal.SizeOf(typeof(Type))) < 16)
                {
                    width = 16;
                }
                else
                {
                    width = (UInt32)(8 * Marshal.SizeOf(typeof(Type)));
                }
            }
            else
            {
                numPackets = 2;
                width = (UInt32)(8 * Marshal.SizeOf(typeof(Type)));
            }

            return numPackets;
        }
        #endregion

        /// <summary>
        /// Reverse the bits of ushort n that is passed in as the args
        /// </summary>
        /// <param name="n">the origin ushort need to be reversed.</param>
        /// <returns></returns>
        public ushort ReverseBits(ushort n)
        {
            ushort result = 0;
            for (int i = 0; i < 16; i++)
            {
                result <<= 1;
                result |= (ushort)(n & 1);
                n >>= 1;
            }
            return result;
        }


        
    }
}
