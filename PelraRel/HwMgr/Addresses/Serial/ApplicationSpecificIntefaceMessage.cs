/*
 * Describes serial bus speeds and gives typed access to unmanaged message buffers laid out as a
 * SpieDataBufferHead followed by a run of fixed-size entries. SpieDataBuffer either allocates such
 * a buffer from a count or wraps an existing pointer after checking its length, and hands out a
 * SpieDataBufferIndexer. Each index yields a new PackTypeSetter whose cmdVal and dataVal read and
 * write the entry's memory directly, with nothing cached. SpieDataBufferOverlay allocates raw
 * bytes that can be viewed as a SpieDataBuffer<IPackInterface> over the same memory.
 */
using System;
using System.Linq;
using HwMgr.Devices;
using HwMgr.TypeConverters;

using System.Runtime.InteropServices;
using System.ComponentModel;

namespace HwMgr.Addresses.Serial
{
	//Serial Bus Configuration Message Structure (1 Byte Payload)
	//        15      14     13     12     11     10      9      8      7      6      5      4      3      2      1      0
	//     +------+------+------+------+------+------+------+------+------+------+------+------+------+------+------+------+
	//   0 |     Main Serial Bus Clock Speed in Hz (bit 0 = 250kHz, Max = 16.5MHz)           |   SB_FREQ                    |
	//     +------+------+------+------+------+------+------+------+------+------+------+------+------+------+------+------+
	//   1 |      ADC Serial Bus Clock Speed in Hz (bit 0 = 250kHz)                         | SB_ADC                       |
	//     +------+------+------+------+------+------+------+------+------+------+------+------+------+------+------+------+
	//
	//Message Bit Map
	//
	[TypeConverter (typeof(SerialBusSpeedTypeConverter))]
    public class SerialBusSpeed
    {
		public const uint SBUS_TRUE_MAX_SPD = 16500000;
		public const uint SBUS_BUS_SPD = 3750000;
		public const uint SBUS_MIN_SPD = 250000;
		public const uint SBUS_MAX_ADC_SPD = 2000000;
		public const uint SBUS_MID_ADC_SPD = 1000000;
		public const uint SBUS_EEPROM_SPD = 1000000;
		public const uint SBUS_NSC_EEPROM_SPD = 1000000;
		public const uint ANTLES_MAX_SPD = 4000000;
		public const uint ANTLES_BUS_SPD = 1000000;
		public const uint ANTLES_LOW_SPD = 250000;

        uint m_SpeedValue;

		public SerialBusSpeed() { }

		public SerialBusSpeed(uint speed) { m_SpeedValue = speed; }

        public uint Value { get { return m_SpeedValue; } set { m_SpeedValue = value; } }

        /// <summary>
        /// Clamps to 250 kHz..16.5 MHz: 20000000 becomes 16500000 and 100000 becomes 250000.
        /// </summary>
        public static uint LimitSerialBusSpeed(uint value)
        {
            value = Math.Min(value, SBUS_TRUE_MAX_SPD);
            value = Math.Max(value, SBUS_MIN_SPD);
            return value;
        }
	}


	/// <summary>
	/// Entry layout: a 16-bit command at offset 0, and data filling the second half of the entry,
	/// so the data width is half the entry size.
	/// </summary>
	public class PackTypeSetter<PackType> : IPackInterface
	{
		IntPtr m_Buffer;
		int m_MarshalSize;

		public PackTypeSetter(IntPtr BufferIn)
		{
			m_Buffer = BufferIn;
			// For entry sizes other than 4, 8 or 16 bytes, dataVal throws NotImplementedException;
			// cmdVal works for any size.
			m_MarshalSize = Marshal.SizeOf(typeof(PackType));
		}
		public UInt16 cmdVal
		{
			get
			{
				return (UInt16)(Marshal.ReadInt16(m_Buffer, 0));
			}
			set 
			{
				Marshal.WriteInt16(m_Buffer, 0, (Int16)value);
			}
		}
		public UInt64 dataVal
		{
			get 
			{
				UInt64 data = 0;
				switch (m_MarshalSize)
				{
					case 4:
						data = (UInt16)(Marshal.ReadInt16(m_Buffer, 2));
						break;
					case 8:
						data = (UInt32)(Marshal.ReadInt32(m_Buffer, 4));
						break;
					case 16:
						data = (UInt64)(Marshal.ReadInt64(m_Buffer, 8));
						break;
					default:
						throw new System.NotImplementedException();
				}
				return data;
			}
			// Values are truncated to the data width: in a 4-byte entry, 0x12345 is stored as
			// 0x2345.
			set 
			{
				switch (m_MarshalSize)
				{
					case 4:
						Marshal.WriteInt16(m_Buffer, 2, (Int16)value);
						break;
					case 8:
						Marshal.WriteInt32(m_Buffer, 4, (Int32)value);
						break;
					case 16:
						Marshal.WriteInt64(m_Buffer, 8, (Int64)value);
						break;
					default:
						throw new System.NotImplementedException();
				}
			}
		}
	}
	public class SpieDataBufferIndexer<PackType> where PackType : IPackInterface
	{
		IntPtr m_Buffer;
		int m_Count;
		int m_Stride;
		public SpieDataBufferIndexer(IntPtr bufferIn, int countIn)
		{
			m_Buffer = bufferIn;
			m_Count = countIn;
			m_Stride = Marshal.SizeOf(typeof(PackType));
		}
		public PackTypeSetter<PackType> this[int index]
		{
			get
			{
				// Only the count bounds the index; the buffer length is not consulted here.
				if ((index < 0) || (index >= m_Count))
					throw new IndexOutOfRangeException();
				IntPtr pointer;
				// Entries start right after the header: index 3 with a stride of 8 is at
				// StructSize + 24 bytes.
				pointer = IntPtr.Add(m_Buffer, SpieDataBufferHead.StructSize + index * m_Stride);
				return new PackTypeSetter<PackType>(pointer);
			}
		}
	}


	public class SpieDataBuffer<PackType> : SpieDataBufferBase, IDisposable, IAutoMarshal where PackType : IPackInterface
	{
		SpieDataBufferIndexer<PackType> m_Indexer;
		public SpieDataBuffer(int cntIn)
			: base(cntIn)
		{
			m_Size = (uint)(Marshal.SizeOf(typeof(PackType)) * cntIn + SpieDataBufferHead.StructSize);
			m_Buffer = System.Runtime.InteropServices.Marshal.AllocHGlobal((Int32)m_Size);
			m_Head = new SpieDataBufferHead(m_Buffer);
			m_Indexer = new SpieDataBufferIndexer<PackType>(m_Buffer, cntIn);
		}

		public SpieDataBuffer(int size, IntPtr bufferIn)
			: base((size - SpieDataBufferHead.StructSize) / Marshal.SizeOf(typeof(PackType)))
		{
			m_Size = (uint)size;
			if ((m_Count * Marshal.SizeOf(typeof(PackType))) + SpieDataBufferHead.StructSize != m_Size)
				throw new Exception("Size mismatch when SpieDataBuffer");
			// The caller's memory is wrapped, not copied or allocated.
			m_Buffer = bufferIn;
			m_Head = new SpieDataBufferHead(m_Buffer);
			m_Indexer = new SpieDataBufferIndexer<PackType>(m_Buffer, m_Count);
		}
		public SpieDataBufferIndexer<PackType> data {get { return m_Indexer; }}
	}

	public class SpieDataBufferOverlay : SpieDataBufferBase
	{
		public SpieDataBufferOverlay(int sizeInBytes)
			: base(sizeInBytes)
		{
			m_Size = (uint)sizeInBytes;
			m_Buffer = Marshal.AllocHGlobal(sizeInBytes);
			m_Head = new SpieDataBufferHead(m_Buffer);
		}
		static public explicit operator SpieDataBuffer<IPackInterface>(SpieDataBufferOverlay source)
		{
			// The result points at the same unmanaged memory as the overlay, and the
			// SpieDataBuffer size check applies to the overlay's byte length.
			return new SpieDataBuffer<IPackInterface>((int)source.m_Size, source.m_Buffer);
		}
	}


}
