using System;
using System.Runtime.InteropServices;
using System.Reflection;
namespace HwMgr
{
	public class AutoPin : IDisposable
	{
		enum PinType { pinned, marshalled, autoMarshalled, prePinned, ArraySegmentPinned, nullObject}
		private IntPtr ptr = new IntPtr();
		private GCHandle pinnedHandle;
		private PinType m_pinType;
		private IAutoMarshal m_AutoMarshalObject;
		public AutoPin(Object obj)
		{
			// NOTE: Passing in NULL is OK
			if(obj != null)
			{
				Type t = obj.GetType();
				// This check must stay ahead of the IsPrimitive test, because IntPtr counts as
				// primitive and would otherwise be pinned as a boxed value rather than passed
				// through.
				if(obj is IntPtr)
				{
					// pinned object ("IntPtr") -- pinned by definition
					ptr = (IntPtr)obj;
					m_pinType = PinType.prePinned;
				}
				else if(t.GetInterface("IAutoMarshal")!= null)
				{
					// object marshalled into byte[] (cast)
					m_AutoMarshalObject = obj as IAutoMarshal;
					m_pinType = PinType.autoMarshalled;
				}
				else if((t.IsArray) || (t.IsPrimitive))
				{
					// array types "pinned"
					pinnedHandle = GCHandle.Alloc(obj, GCHandleType.Pinned);
					ptr = IntPtr.Zero;
					m_pinType = PinType.pinned;
				}
				else if(t.IsGenericType && t.GetGenericTypeDefinition() == typeof(ArraySegment<>))
				{
					PropertyInfo arrayProperty = t.GetProperty("Array");
					Object array = arrayProperty.GetValue(obj, null);
					PropertyInfo offsetProperty = t.GetProperty("Offset");
					int offset = (int)offsetProperty.GetValue(obj, null);
					pinnedHandle = GCHandle.Alloc(array, GCHandleType.Pinned);
					// The segment offset counts elements, so it is scaled to bytes, e.g.
					// ArraySegment<int> with offset 3 gives 3 * 4 = 12 bytes.
					int offsetBytes = offset * Marshal.SizeOf(t.GetGenericArguments()[0]);

					ptr = IntPtr.Add(pinnedHandle.AddrOfPinnedObject(), offsetBytes);
					m_pinType = PinType.ArraySegmentPinned;
				}
				else
				{
					// other object types "marshalled"
					m_pinType = PinType.marshalled;
					ptr = Marshal.AllocHGlobal(Marshal.SizeOf(obj));
					// The block is freshly allocated, so there is no old content to delete.
					Marshal.StructureToPtr(obj, ptr, false);
				}
			}
			else
			{
				m_pinType = PinType.nullObject;
				ptr = IntPtr.Zero;	// NULL
			}
		}

		// destructor
		~AutoPin()
		{
			// the finalizer (destructor) has to call the "virtual" dispose function when 
			// the object is being finalized (disposing == false, as you can't touch non-null
			// kept pointers any more)
			Dispose(false);
		}

		[CLSCompliant(false)]
		// Access copy of pinned object pointer
		public IntPtr Ptr
		{
			get
			{
				switch(m_pinType)
				{
					case PinType.autoMarshalled:
						return m_AutoMarshalObject.GetPtr();
					case PinType.marshalled:
						return ptr;
					case PinType.pinned:
						// ptr stays zero for this kind, so the address is always read from the
						// handle.
						return pinnedHandle.AddrOfPinnedObject();
					case PinType.prePinned:
						return ptr;
					case PinType.ArraySegmentPinned:
						return ptr;
					default:
						return IntPtr.Zero;

				}
			}
		}
        #region IDisposable Members
        private bool disposed = false;
		public void Dispose()
		{
			Dispose(true);

			// remove the finalizer (destructor) since everything is now cleaned up
			GC.SuppressFinalize(this);

		}		


		protected virtual void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed)
			{
				// Only managed resources need to be explicitly disposed
				// however, AutoPin doesn't use any managed resources
				if(disposing)
				{
				} // end if

				switch(m_pinType)
				{
					case PinType.autoMarshalled:
						m_AutoMarshalObject.FreePtr();
						break;
					case PinType.marshalled:
						// Unmanaged part can be performed as a desctructor
						if(ptr != IntPtr.Zero)
						{
							Marshal.FreeHGlobal(ptr);
						} // end if
						break;
					case PinType.pinned:
						pinnedHandle.Free();
						break;
					case PinType.ArraySegmentPinned:
						ptr = IntPtr.Zero;
						pinnedHandle.Free();
						break;
				} // end switch
			} // end if
			// A second Dispose call finds this flag set and releases nothing again.
			disposed = true;
		}
        #endregion

    }
    } // Namespace ends
