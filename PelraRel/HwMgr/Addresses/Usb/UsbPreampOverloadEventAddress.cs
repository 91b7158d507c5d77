namespace HwMgr.Addresses.Usb
{
    /// <summary>
    /// Address to allow for read of PreAmpOverload Event
    /// </summary>
    [HwMgr.Addresses.XmlType("UsbPreampOverloadEvent")]
    public class UsbPreampOverloadEventAddress : WinUsbAddress, System.IDisposable
    {
        private const int ERROR_BAD_COMMAND = 22;
        private const int ERROR_GEN_FAILURE = 31;
        private const int ERROR_IO_PENDING = 997;
        private const int ERROR_DEVICE_NOT_CONNECTED = 1167;

        private System.Threading.AutoResetEvent m_ReadEvent;
        private unsafe System.Threading.NativeOverlapped* m_Overlap = null;
        nint m_OverlapPtr;

        private bool m_Disposed = false;

        public unsafe UsbPreampOverloadEventAddress(HwMgr.Devices.HardwareDevice devIn,
                                                    System.Threading.EventWaitHandle abortHandle)
                                                    : base(devIn, abortHandle)
        {
            m_ReadEvent = new System.Threading.AutoResetEvent(false);
            // The packed overlapped structure is reused by every Receive call, and its completion
            // callback sets m_ReadEvent. It stays allocated until Dispose unpacks and frees it, so
            // the guard below keeps it from being freed twice.
            m_Overlap = new System.Threading.Overlapped()
                .UnsafePack(TaskCompletionCallback, null);
            m_OverlapPtr = new System.IntPtr(m_Overlap);
        }

#region Abstract - Public Members

        /// <value>Divisor applied to the value read from the device</value>
        [HwMgr.Addresses.XmlProperty("scale")]
        public double Scale { get; set; } = 0;

        public override AccessType DefaultAccess
        {
            get
            {
                return AccessType.ReadOnly;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
#endregion

#region Custom Public Methods

        /// <summary>Used to abort the read event OR to signal that the event has occurred.
        /// This call blocks until one of those two things occur</summary>
        public override int Ctrl(int function, ref object data)
        {
            int result = 0;
            string lockReadValue;
            // Blocks until the completion callback sets m_ReadEvent or the abort handle is
            // signalled, reading at most 64 bytes.
            bool bResult = m_UsbDevice.Receive(out lockReadValue, 64, out int numBytesRead,
                                                m_ReadPipe, m_AbortHandle, m_OverlapPtr,
                                                new System.Threading.WaitHandle[]
                                                { m_ReadEvent, m_AbortHandle });
            if( !bResult )
            {
                result = System.Runtime.InteropServices.Marshal.GetLastWin32Error();
                // For these codes pending I/O is cancelled and the code is returned to the caller
                // with data left unchanged. Any other code throws.
                switch( result )
                {
                    case ERROR_BAD_COMMAND:
                    case ERROR_GEN_FAILURE:
                    case ERROR_IO_PENDING:
                    case ERROR_DEVICE_NOT_CONNECTED:
                        m_UsbDevice.CancelIo();
                        break;
                    default:
                        // Some other unknown error occurred
                         throw new HardwareManagerException(nameof(UsbPreampOverloadEventAddress)+"::doRead");
                }
            }
            else
            {
                // Example: a reply of "1250" with Scale 100 gives data = 12, because the ulong
                // cast truncates 12.5. An unparsable reply leaves freq at 0.
                double.TryParse(lockReadValue.ToString(), System.Globalization.NumberStyles.Float | System.Globalization.NumberStyles.AllowThousands, System.Globalization.CultureInfo.InvariantCulture, out double freq);
                data = (ulong)(freq/Scale);
            }

            // Returns 0 on success, otherwise the Win32 error from the failed receive.
            return result;
        }
#endregion

#region IDispose Implementation

        protected virtual void Dispose(bool disposing)
        {
            if ( !m_Disposed )
            {
                if ( disposing )
                {
                    m_ReadEvent = null;
                }

                // Runs whether or not disposing, because the native overlapped structure is
                // unmanaged memory.
                unsafe
                {
                    System.Threading.Overlapped.Unpack(m_Overlap);
                    System.Threading.Overlapped.Free(m_Overlap);
                }
                m_Disposed = true;
            }
        }
#endregion

#region Custom Non-Public Members

        /// <summary>Read is disabled for this address type. Instead, this address provides an interface
        /// for checking for new preamp overload events.  Hence, this function just returns 0</summary>
	    /// <param name="rtrn">The instrument's output.</param>
        protected override void doRead(out ulong rtrn)
        {
            rtrn = 0;
        }

        /// <summary>Default do-nothing implementation for a write</summary>
        protected override void doWrite(ulong value)
        {
        }

        /// <summary>Called by the I/O completion port from the operating system
        /// This callback actually runs in the Thread Pool - not the calling thread</summary>
        private unsafe void TaskCompletionCallback(uint errorCode, uint numBytes,
                                                System.Threading.NativeOverlapped* overlapped)
        {
            // errorCode and numBytes are not inspected here. The callback only wakes the blocked
            // Ctrl call.
            m_ReadEvent.Set();
        }

#endregion
    }
}
