/*
 * Owns a native resample block held by pointer and frees it through the dispose pattern, where
 * Dispose routes to ReleaseState.
 */
using System;
using System.Runtime.InteropServices;
using PelraRel.NativeMemory.Arrays;

namespace PelraRel.SA.BelneRel
{
    public partial class DspResampleState : IDisposable
    {
        internal Type StateType;
        /// <summary>
        /// Must point to memory from Marshal.AllocHGlobal, since ReleaseState frees it with
        /// FreeHGlobal.
        /// </summary>
        internal unsafe NativeResampleBlock* NativeState;
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // With disposing false, nothing is freed here.
            if (disposing)
            {
                this.ReleaseState();
            }
        }
        internal unsafe void ReleaseState()
        {
            // Frees the native block once; later calls find the pointer cleared.
            if (this.NativeState != null)
            {
                Marshal.FreeHGlobal(new IntPtr(this.NativeState));
                this.NativeState = null;
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            // Dispose(true) has already released the native block.
            GC.SuppressFinalize(this);
        }
    }
}
