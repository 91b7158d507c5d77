using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using Microsoft.Win32.SafeHandles;

namespace HwMgr
{
    /// <summary>
    /// Wraps pinned GCHandle class in a Safe Handle object in order to ensure proper memory deallocation when 
    /// this object is no longer used.
    /// Once deallocated the memory is deallocated and a kernel mode driver pointing to this memory would be pointing
    /// to memory that is no longer valid or supposed to be used.  Use this memorty keep the Garbage Collector from
    /// moving this object and having a kernel mode drive pointing to an invalid location
    /// </summary>
    public sealed class SafePinnedObject : SafeHandleZeroOrMinusOneIsInvalid
    {
        private GCHandle m_GCHandle; // object that keeps the garbage collector at bay
        private int m_Length;        // Number of bytes or number of elements 
        private int m_Offset;

        public SafePinnedObject(object obj, int length = 0, int offset = 0)
            : base(true)
        {
            // A null object leaves the handle at zero, so IsInvalid is true, Target is null and
            // Size is 0.
            if (obj == null)
            {
                return;
            }

            m_Length = length;
            m_Offset = offset;
            // Length and offset are checked before pinning so a bad argument never leaves a pinned
            // handle behind.
            if (m_Length < 0)
            {
                throw new ArgumentException(
                    "SafePinnedObject() - Length parameter is less than '0': length - " + m_Length, "length");
            }
            if (m_Offset < 0)
            {
                throw new ArgumentException(
                    "SafePinnedObject() - Offset parameter is less than '0': offset - " + m_Offset, "offset");
            }

            // GCHandle.Alloc with Pinned throws for objects that hold references, so only
            // blittable data can be pinned here.
            m_GCHandle = GCHandle.Alloc(obj, GCHandleType.Pinned);  // Pin this object

            if (obj.GetType().IsArray) // Taking an array which is actually a pointer and offsetting it
            {
                Array arr = (Array)obj;
                IntPtr ptr;

                // The offset counts elements, not bytes; for an int array with offset 3 the handle
                // is the base address plus 12.
                int numEles = ((m_Offset > 0) ? m_Offset : 0);
                ptr = new IntPtr(m_GCHandle.AddrOfPinnedObject().ToInt64() + (Marshal.SizeOf(arr.GetType().GetElementType()) * numEles));
                SetHandle(ptr);
            }
            else
            {
                // Non-array objects ignore the offset and point at the start of the pinned object.
                SetHandle(m_GCHandle.AddrOfPinnedObject());
            }
        }

        /// <summary>
        /// Once released or never pinned, Target is null instead of touching a freed GCHandle.
        /// </summary>
        public object Target { get { return (IsInvalid ? null : m_GCHandle.Target); } }

        public UInt32 Size
        {
            get
            {
                object o = Target;
                if (o == null)
                {
                    return 0;
                }
                else if (!o.GetType().IsArray)
                {
                    return (UInt32)Marshal.SizeOf(o);
                }
                else
                {
                    Array objArray = (Array)o;
                    // A length of 0 means the whole array; a 10 element ushort array gives 20
                    // bytes. Without a length, the elements before the offset are left out of the size.
                    int numEles = ((m_Length > 0) ? m_Length : Math.Max(0, objArray.Length - m_Offset));
                    return (UInt32)(numEles * Marshal.SizeOf(objArray.GetType().GetElementType()));
                }
            }
        }

        /// <summary> 
        /// When overridden in a derived class, executes the code required to free the handle.
        /// </summary>
        /// <returns>
        /// true if the handle is released successfully; otherwise, in the 
        /// event of a catastrophic failure, false. In this case, it generates a releaseHandleFailed MDA Managed Debugging Assistant.
        /// </returns>
        /// <remarks>
        /// In this derived class the member GCHandle object must freed.
        /// </remarks>
        protected override bool ReleaseHandle()
        {
            // The handle is cleared before freeing so the stored pointer never refers to unpinned
            // memory.
            SetHandle(IntPtr.Zero);
            m_GCHandle.Free();

            return true;
        }
    }
}
