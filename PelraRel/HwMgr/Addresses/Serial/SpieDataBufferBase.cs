/*
 * Base type for an unmanaged packet buffer: it holds a pointer, a byte size, a count and a header
 * view, and copies raw bytes between such buffers. The first 16 bytes are the header that
 * SpieDataBufferHead reads, and the payload follows it.
 */
using System;
using System.Runtime.InteropServices;

namespace HwMgr.Addresses.Serial
{
    public abstract class SpieDataBufferBase : IDisposable, IAutoMarshal
    {
        protected int m_Count;
        protected UInt32 m_Size;
        protected IntPtr m_Buffer;
        protected SpieDataBufferHead m_Head;
        private bool disposed = false;

        /// <summary>
        /// Only the count is set here, while the pointer, size and header view are left for derived
        /// types to assign.
        /// </summary>
        public SpieDataBufferBase(int cntIn)
        {
            this.m_Count = cntIn;
        }

        /// <summary>
        /// The finalizer calls Dispose(false), which does not free the unmanaged memory.
        /// </summary>
        ~SpieDataBufferBase()
        {
            this.Dispose(false);
        }

        public SpieDataBufferHead head
        {
            get { return this.m_Head; }
        }
        public IntPtr Ptr
        {
            get { return this.m_Buffer; }
        }
        public UInt32 Size
        {
            get { return this.m_Size; }
        }

        public IntPtr GetPtr()
        {
            return this.m_Buffer;
        }
        /// <summary>
        /// Does nothing, and the memory stays allocated until Dispose.
        /// </summary>
        public void FreePtr()
        {
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Copies from the start of this buffer, header included, into the start of the target. It
        /// returns false and copies nothing if the target is smaller than length.
        /// </summary>
        public bool CopyTo(SpieDataBufferBase targetBuffer, UInt32 length)
        {
            if (targetBuffer.Size < length)
            {
                return false;
            }
            SpieDataHelper.CopyMemory(targetBuffer.m_Buffer, this.m_Buffer, length);
            return true;
        }

        /// <summary>
        /// Skips the source's 16-byte header and writes its payload at targetDestOffset. Example:
        /// Size 256, offset 100 and 32 bytes end at 132, so the copy succeeds, while 240 plus 32
        /// would return false.
        /// </summary>
        public bool AppendDataFrom(SpieDataBufferBase sourceBuffer, Int32 targetDestOffset, uint bytes)
        {
            if (this.Size < (targetDestOffset + bytes))
            {
                return false;
            }
            SpieDataHelper.CopyMemory(IntPtr.Add(this.m_Buffer, targetDestOffset), IntPtr.Add(sourceBuffer.m_Buffer, 16), bytes);
            return true;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    // Memory is released only on an explicit Dispose.
                    Marshal.FreeHGlobal(this.m_Buffer);
                }
            }
            disposed = true;
        }
    }
}
