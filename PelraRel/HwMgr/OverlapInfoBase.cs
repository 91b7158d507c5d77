using System;
using System.Threading;

namespace HwMgr
{
    public abstract class OverlapInfoBase: IDisposable
    {
        //A pinned buffer which will be passed in to the native thread
        protected SafePinnedObject m_PinnedObject;        
        
        unsafe private NativeOverlapped* m_NativeOverlapped;
        bool m_WaitForCompletion;

        //Wait handle used for signaling event handle
        ManualResetEvent m_waitHandle;

        //Cleanup flags
        private bool m_disposed = false;
        private bool m_eventHandleRefAdded = false;
        private IntPtr m_eventHandle = IntPtr.Zero;

        public abstract void CleanupBuffer();

        //Allocate overlap slot
        unsafe
        public OverlapInfoBase()
        {
            m_eventHandle = IntPtr.Zero;
            m_waitHandle = new ManualResetEvent(false);
            Overlapped overlap = new Overlapped();
            // The callback sets m_waitHandle when the native transfer completes. UnsafePack does
            // not capture the caller's execution context.
            m_NativeOverlapped = overlap.UnsafePack(TaskCompletionCallback, null);
            m_WaitForCompletion = true;
        }

        //No-Derive finalizer
        ~OverlapInfoBase()
        {
            Dispose(false);
        }

        //Public void overload of IDisposable
        //This call frees up the unmanaged memory 
        //and also suppresses finalization for this instance
        public void Dispose()
        {
            if (!m_disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
                m_disposed = true;
            }
        }

        unsafe
        //Dispose(bool disposing) executed when
        //1) disposing == true - called by Dispose
        //2) disposing == false - called by finalizer to clean up unmanaged resources
        protected virtual void Dispose(Boolean disposing)
        {
            if (disposing)
            {
            }

            // This also runs from the finalizer, so derived implementations must not rely on other
            // managed objects that may already be finalized.
            CleanupBuffer();

            if (m_NativeOverlapped != null)
            {
                Overlapped.Unpack(m_NativeOverlapped);
                Overlapped.Free(m_NativeOverlapped);
                // Nulling the pointer keeps a later Dispose call from freeing the same structure
                // twice.
                m_NativeOverlapped = null;
            }

            //Dereference the event handle
            if (m_eventHandleRefAdded)
            {
                m_waitHandle.SafeWaitHandle.DangerousRelease();
                // After the release, the cached raw handle may be closed and must not be used.
                m_eventHandle = IntPtr.Zero;
                m_eventHandleRefAdded = false;
            }
        }

        unsafe
        public NativeOverlapped* OverlapBuffer
        {
            get
            {
                return m_NativeOverlapped;
            }
        }

        public SafePinnedObject PinnedDataBuffer
        {
            get
            {
                return this.m_PinnedObject;
            }
        }

        public bool WaitForCompletion
        {
            get
            {
                return m_WaitForCompletion;
            }
            set
            {
                m_WaitForCompletion = value;
            }
        }

        public EventWaitHandle WaitHandle
        {
            get
            {
                return m_waitHandle;
            }
        }

        public IntPtr EventHandle
        {
            get
            {
                if (!m_eventHandleRefAdded)
                {
                    m_eventHandleRefAdded = false;
                    // DangerousAddRef stops the handle from being closed while native code holds
                    // its raw value. It runs only once, so that the single DangerousRelease in
                    // Dispose balances it.
                    m_waitHandle.SafeWaitHandle.DangerousAddRef(ref m_eventHandleRefAdded);
                    if (m_eventHandleRefAdded)
                        m_eventHandle = m_waitHandle.SafeWaitHandle.DangerousGetHandle();
                    else
                        throw new Exception("OverlapInfo.EventHandle: Unable to add reference to retrieve handle");
                }
                return m_eventHandle;
            }
        }

        unsafe
        //To be used in cases wherein the same overlap buffer is to be reused - e.g looped reads
        public void ClearOverlap()
        {
            // Reset comes first so the signal from the previous transfer is not mistaken for
            // completion of the next one.
            m_waitHandle.Reset();
            // The old structure is unpacked and freed before it is replaced, so repeated reads do
            // not leak native overlapped memory.
            Overlapped.Unpack(m_NativeOverlapped);
            Overlapped.Free(m_NativeOverlapped);
            Overlapped call = new Overlapped();

            m_NativeOverlapped = call.UnsafePack(TaskCompletionCallback, null);
        }

        unsafe
        //Signals the wait handle when the operation completes
        void TaskCompletionCallback(UInt32 errorCode, UInt32 numBytes, NativeOverlapped* pOVERLAP)
        {
            m_waitHandle.Set();
        }
    }
}
