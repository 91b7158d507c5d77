/*
 * Batches serial-bus write packets into one unmanaged buffer and sends them to the device with
 * DeviceIoControl. WriteNoWait appends a packet while its header settings match the batch and it
 * fits. Otherwise it sends the batch and starts a new one with that packet. IoCtrlWait,
 * DisableBuffer and WriteNoWait share one lock around the buffer, the free-byte count and the
 * enabled flag. Pending bytes are always sent before a synchronous command or before buffering is
 * turned off, so the device gets the writes in the order they were made. IoCtrlStruct carries a
 * caller's overlapped pointer and events for synchronous calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
    public class SerialAddressBufferMgr : IDisposable
    {
        /// <summary>
        /// Holds one packed native overlapped per instance, whose completion callback signals the
        /// first event in Events. ClearOverlap resets that same event before reuse.
        /// </summary>
        public class IoCtrlStruct : IDisposable
        {
            private unsafe NativeOverlapped* m_Overlap;
            private IntPtr m_OverlapPtr;
            public List<EventWaitHandle> Events = new List<EventWaitHandle>();
            private bool m_Disposed = false;

            public IoCtrlStruct()
            {
                unsafe
                {
                    // UnsafePack ties TaskCompletionCallback to the native structure, and the
                    // pointer stays valid until Dispose frees it.
                    this.m_Overlap = new Overlapped().UnsafePack(TaskCompletionCallback, null);
                    this.m_OverlapPtr = (IntPtr) this.m_Overlap;
                }
            }

            unsafe public IntPtr OverlapPtr
            {
                get { return this.m_OverlapPtr; }
            }

            unsafe public void ClearOverlap()
            {
                if (this.Events.Count > 0)
                {
                    this.Events.ElementAt(0).Reset();
                }
            }

            public void Dispose()
            {
                this.Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// The native overlapped is unpacked and freed whatever the disposing flag is.
            /// m_Disposed keeps a second call from freeing it twice.
            /// </summary>
            protected virtual unsafe void Dispose(bool disposing)
            {
                if (!m_Disposed)
                {
                    if (disposing)
                    {
                        // Only the list reference is dropped here, and the event handles in it are
                        // left as they are.
                        this.Events = null;
                    }

                    Overlapped.Unpack(this.m_Overlap);
                    Overlapped.Free(this.m_Overlap);
                    m_Disposed = true;
                }
            }

            /// <summary>
            /// Only the first event is signalled, matching the one that ClearOverlap resets. An
            /// empty Events list makes the completion a no-op.
            /// </summary>
            private unsafe void TaskCompletionCallback(uint errorCode, uint numBytes, NativeOverlapped* overlapped)
            {
                if (this.Events.Count > 0)
                {
                    this.Events.ElementAt(0).Set();
                }
            }
        }

        private const uint CmdSynchWriteCtrlCode = 0x22A004;
        private const uint CmdReadCtrlCode = 0x226008;

        bool m_Disposed;

        /// <summary>
        /// Total batch size in bytes, and zero when there is no device or no hardware, which turns
        /// all buffering off.
        /// </summary>
        private readonly int m_BufLen;
        private readonly SerialBusDevice m_SbusDev;

        private IntPtr m_FlushOverlap;
        private SpieDataBufferBase m_IoBuf;
        /// <summary>
        /// Free bytes left in the batch. When it equals m_BufLen the batch is empty, so m_BufLen -
        /// m_BytesLeft is the number of bytes queued.
        /// </summary>
        private int m_BytesLeft;
        private Object m_AccessLock;
        private bool m_BufferEnabled;
        unsafe private NativeOverlapped* m_WriteOverlap;

        unsafe protected IntPtr FlushOverlap
        {
            get
            {
                // The write overlapped pointer is cached as an IntPtr on first use, and every
                // flush then shares that one overlapped.
                if (this.m_FlushOverlap == IntPtr.Zero)
                {
                    this.m_FlushOverlap = (IntPtr) this.m_WriteOverlap;
                }
                return this.m_FlushOverlap;
            }
        }

        unsafe public SerialAddressBufferMgr(SerialBusDevice fd, int bufMult)
        {
            // Example: with bufMult 4 the buffer is 4 * 2 * 32 = 256 bytes.
            this.m_BufLen = (null != fd && fd.HardwareFound) ? (bufMult * 2 * 32) : 0;
            this.m_SbusDev = fd;
            this.m_IoBuf = null;
            this.m_BytesLeft = this.m_BufLen;
            this.m_AccessLock = null;
            this.m_BufferEnabled = false;
            // The lock object exists only when there is a buffer, so every path that locks checks
            // m_BufLen or m_BufferEnabled first.
            if (0 < this.m_BufLen)
            {
                this.m_IoBuf = new SpieDataBufferOverlay(this.m_BufLen);
                this.m_AccessLock = new Object();
            }
            this.m_WriteOverlap = new Overlapped().UnsafePack(TaskCompletionCallback, null);
        }

        /// <summary>
        /// Always throws, and never returns. If formatting the time fails, the message gets an
        /// empty stamp.
        /// </summary>
        static public void TimeStampRuntimeError(string message)
        {
            string ts;
            try { ts = DateTime.Now.ToString("mm/dd HH:mm.fff"); }
            catch { ts = string.Empty; }

            // only do this for diagnostics
            throw new HardwareManagerException(string.Format("{0}, {1}", message, ts));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void WriteNoWait<PackType>(SpieDataBuffer<PackType> bufPtr, uint bufLen) where PackType : struct, IPackInterface
        {
            // This is checked once without the lock and again inside it, because DisableBuffer may
            // clear the flag in between. In that case the packet is sent straight away.
            if (this.m_BufferEnabled)
            {
                lock (this.m_AccessLock)
                {
                    if (!this.m_BufferEnabled)
                    {
                        this.FlushBuffer(bufPtr, (int)bufLen);
                    }
                    else if (this.m_BytesLeft < this.m_BufLen)
                    {
                        // buffer has data - see if this packet goes to a different device or has a different size
                        Int32 newSize = bufPtr.head.packetCount * bufPtr.head.packetSize;
                        // A different packet size, baud rate or either flag cannot share the
                        // batch's single header, and a payload bigger than the free space cannot
                        // fit. Either case sends the batch first.
                        if (bufPtr.head.packetSize != this.m_IoBuf.head.packetSize ||
                            bufPtr.head.baudRate != this.m_IoBuf.head.baudRate ||
                            newSize > this.m_BytesLeft ||
                            bufPtr.head.useDTL != this.m_IoBuf.head.useDTL ||
                            bufPtr.head.useDSCKL != this.m_IoBuf.head.useDSCKL)
                        {
                            this.FlushBuffer(this.m_IoBuf, (this.m_BufLen - this.m_BytesLeft));
                            this.m_BytesLeft = this.m_BufLen;
                            this.PostEmpty<PackType>(bufPtr, (int)bufLen);
                        }
                        else
                        {
                            // Only the payload is appended, past the source's 16-byte header, at
                            // the current used offset. Example: 256-byte buffer, 100 used, 4
                            // packets of 8 bytes gives newSize 32, which is written at offset 100,
                            // so the count grows by 4 and BytesLeft drops from 156 to 124.
                            this.m_IoBuf.AppendDataFrom(bufPtr, (this.m_BufLen - this.m_BytesLeft), (uint)newSize);
                            this.m_IoBuf.head.packetCount += bufPtr.head.packetCount;
                            this.m_BytesLeft -= newSize;
                        }
                    }
                    else
                    {
                        // With an empty batch, the packet and its header become the new batch.
                        this.PostEmpty<PackType>(bufPtr, (int)bufLen);
                    }
                }
            }
            else
            {
                this.FlushBuffer(bufPtr, (int)bufLen);
            }
        }
        public void WriteWait(object bufPtr, uint bufLen, IoCtrlStruct ioPtr, int timeout = -1)
        {
            this.IoCtrlWait(CmdSynchWriteCtrlCode, bufPtr, bufLen, null, 0, ioPtr, timeout);
        }
        public void ReadWait(object bufPtr, uint bufLen, object rtrnPtr, uint rtrnLen, IoCtrlStruct ioPtr = null, int timeout = -1)
        {
            this.IoCtrlWait(CmdReadCtrlCode, bufPtr, bufLen, rtrnPtr, rtrnLen, ioPtr, timeout);
        }
        /// <summary>
        /// Queued bytes are flushed before the command so that it follows every earlier buffered
        /// write. A null ioStruct uses the blocking overload with timeout -1, and any other value
        /// passes its overlapped pointer, events and timeout.
        /// </summary>
        public int IoCtrlWait(uint ctrlCode, Object bufPtr, uint bufLen, Object rtrnPtr, uint rtrnLen, IoCtrlStruct ioStruct, int timeout = -1)
        {
            if (0 < this.m_BufLen)
            {
                lock (this.m_AccessLock)
                {
                    if (this.m_BytesLeft < this.m_BufLen)
                    {
                        this.FlushBuffer(this.m_IoBuf, (this.m_BufLen - this.m_BytesLeft));
                        this.m_BytesLeft = this.m_BufLen;
                    }
                }
            }

            bool opSuccess = false;
            if (null == ioStruct)
            {
                opSuccess = this.m_SbusDev.DeviceIoControl(ctrlCode, bufPtr, bufLen, rtrnPtr, rtrnLen, -1);
            }
            else
            {
                opSuccess = this.m_SbusDev.DeviceIoControl(ctrlCode, bufPtr, bufLen, rtrnPtr, rtrnLen, ioStruct.OverlapPtr, ioStruct.Events.ToArray(), timeout, true);
            }

            // The device result is turned into the custom success or failure code as an int, and
            // no other value is returned.
            if (opSuccess)
            {
                return (int)NativeMethods.CUSTOM_RETURN_VALUE.RETURN_SUCCESS;
            }
            else
            {
                return (int)NativeMethods.CUSTOM_RETURN_VALUE.RETURN_FAILURE;
            }
        }

        unsafe public SerialBusDevice GetFileDevice()
        {
            return this.m_SbusDev;
        }
        public int BytesUsed()
        {
            return this.m_BufLen - this.m_BytesLeft;
        }
        /// <summary>
        /// Does nothing when m_BufLen is zero, so on a device without a buffer WriteNoWait always
        /// sends at once.
        /// </summary>
        public void EnableBuffer()
        {
            if (0 < this.m_BufLen)
            {
                lock (this.m_AccessLock)
                {
                    this.m_BufferEnabled = true;
                }
            }
        }
        public void DisableBuffer()
        {
            if (0 < this.m_BufLen)
            {
                lock (this.m_AccessLock)
                {
                    // Pending data is sent before the flag is cleared, so turning buffering off
                    // leaves nothing queued.
                    if (this.m_BytesLeft < this.m_BufLen)
                    {
                        this.FlushBuffer(this.m_IoBuf, (this.m_BufLen - this.m_BytesLeft));
                        this.m_BytesLeft = this.m_BufLen;
                    }
                    this.m_BufferEnabled = false;
                }
            }
        }

        protected virtual unsafe void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                if (disposing)
                {
                    if (null != this.m_IoBuf)
                    {
                        this.m_IoBuf.Dispose();
                    }
                    this.m_IoBuf = null;
                }

                // Runs in both dispose paths, because the native overlapped is not managed memory.
                Overlapped.Unpack(this.m_WriteOverlap);
                Overlapped.Free(this.m_WriteOverlap);
                m_Disposed = true;
            }
        }

        /// <summary>
        /// Sends a synchronous write with no return buffer over the shared flush overlapped and a
        /// timeout of -1. The device result is ignored.
        /// </summary>
        private void FlushBuffer(Object bufPtr, int bufLen)
        {
            this.m_SbusDev.DeviceIoControl(CmdSynchWriteCtrlCode,
                                           bufPtr, (uint)bufLen, null, 0, this.FlushOverlap, null, -1, false);
        }
        /// <summary>
        /// A packet smaller than the whole buffer is copied in, header included, and the free count
        /// becomes m_BufLen - bufLen. Example: a 40-byte packet in a 256-byte buffer leaves 216
        /// free. A packet that is as large as the buffer, or larger, is sent directly.
        /// </summary>
        private void PostEmpty<PackType>(SpieDataBufferBase bufPtr, int bufLen) where PackType : struct, IPackInterface
        {
            if (bufLen < this.m_BufLen)
            {
                bufPtr.CopyTo(this.m_IoBuf, (uint)bufLen);
                this.m_BytesLeft = this.m_BufLen - bufLen;
            }
            else
            {
                this.FlushBuffer(bufPtr, bufLen);
            }
        }
        /// <summary>
        /// Completions of the shared write overlapped are ignored.
        /// </summary>
        unsafe private void TaskCompletionCallback(uint errorCode, uint numBytes, NativeOverlapped* overlapped)
        {

        }
    }
}
