/*
 * Gives typed access to fixed-size records laid out in unmanaged memory. SpieDataBufferIndexer
 * turns an index into a record address and returns a PackTypeSetter for it. That address skips a
 * 16-byte area at the buffer start and steps by the marshalled size of PackType. PackTypeSetter
 * reads and writes a 16-bit command at offset 0 and a data value whose width and offset depend on
 * that same size. Neither class allocates or frees the buffer, so the caller must keep it valid
 * and large enough for every index used.
 */
using System;
using System.Runtime.InteropServices;
using HwMgr.Addresses;

namespace Cypress_USB
{
    class SpieDataBuffer
    {
    }

    #region different package type setter
    /// <summary>
    /// Represent a pack type setter to spidataBuffer
    /// </summary>
    /// <typeparam name="PackType"></typeparam>
    public class PackTypeSetter<PackType>:IPackInterface
    {
        private IntPtr m_Buffer;
        /// <summary>
        /// Record size in bytes, taken once at construction; dataVal uses it to pick the width and
        /// offset of the data field.
        /// </summary>
        private int m_MarshalSize;

        public PackTypeSetter(IntPtr BufferIn)
        {
            this.m_Buffer = BufferIn;
            this.m_MarshalSize = Marshal.SizeOf(typeof(PackType));
        }

        #region property
        public UInt16 cmdVal {
            get 
            {
                // The cast to UInt16 makes the read zero-extend, so a stored 0xFFFF comes back as
                // 65535, not -1.
                return (UInt16)Marshal.ReadInt16(this.m_Buffer, 0);
            }
            set
            {
                Marshal.WriteInt16(this.m_Buffer, 0, (Int16)value);
            }
        }

        public UInt64 dataVal {
            get
            {
                UInt64 _dataVal = 0;
                // The data field fills the second half of the record: size 4 gives 2 bytes at
                // offset 2, size 8 gives 4 bytes at 4, and size 16 gives 8 bytes at 8; any other
                // size throws.
                switch (this.m_MarshalSize)
                {
                    case 4:
                        _dataVal = (UInt16)Marshal.ReadInt16(this.m_Buffer, 2);
                        break;
                    case 8:
                        _dataVal = (UInt32)Marshal.ReadInt32(this.m_Buffer, 4);
                        break;
                    case 16:
                        _dataVal = (UInt64)Marshal.ReadInt64(this.m_Buffer, 8);
                        break;
                    default:
                        throw new System.NotImplementedException();
                }
                return _dataVal;
            }
            set
            {
                // Values wider than the field are truncated by the casts: with size 4, 0x12345
                // stores 0x2345.
                switch (this.m_MarshalSize)
                {
                    case 4:
                        Marshal.WriteInt16(this.m_Buffer, 2, (Int16)value);
                        break;
                    case 8:
                        Marshal.WriteInt32(this.m_Buffer, 4, (Int32)value);
                        break;
                    case 16:
                        Marshal.WriteInt64(this.m_Buffer, 8, (Int64)value);
                        break;
                    default:
                        throw new System.NotImplementedException();
                }
            }
        }
        #endregion
    }

    /// <summary>
    ///  Represent a indexer with \PackType as return type
    /// </summary>
    /// <typeparam name="PackType"></typeparam>
    public class SpieDataBufferIndexer<PackType> where PackType:IPackInterface
    {
        private IntPtr m_Buffer;
        private int m_Count;
        private int m_Stride;

        public SpieDataBufferIndexer(IntPtr bufferIn, int countIn)
        {
            this.m_Buffer = bufferIn;
            this.m_Count = countIn;
            this.m_Stride = Marshal.SizeOf(typeof(PackType));
        }

        public PackTypeSetter<PackType> this[int index]
        {
            get
            {
                // Only the count passed to the constructor is checked; the real length of the
                // buffer is not known here.
                if (index < 0 || index >= m_Count)
                {
                    throw new IndexOutOfRangeException();
                }
                // Example: with stride 8, index 3 gives base + 16 + 24 = base + 40.
                return new PackTypeSetter<PackType>(IntPtr.Add(this.m_Buffer, 16 + index * this.m_Stride));
            }
        }
    }
    #endregion
}
