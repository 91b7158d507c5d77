using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Cypress_USB_LIB;
using PelrarelNativeWin32;
using Microsoft.Win32.SafeHandles;
using HwMgr.Latches;

namespace HwMgr.NativeWrapper
{
    /// <summary>
    /// Represents the state of a kernel mode driver connection in the IRQL_PASSIVE_LEVEL.
    /// </summary>
    public class IOSession : IDisposable
    {
        private string m_DriverName;
        private const string INTERRUPT_REQUEST_LATCH_KEY = "REQUEST";
        private const string INTERRUPT_ENABLE_LATCH_KEY = "ENABLE";
        private const string INTERRUPT_CLEAR_LATCH_KEY = "CLEAR";
        private Dictionary<uint, Dictionary<string, Latch>> m_InterruptLatchDic;
        private bool m_IsCancelIo = false;

        /// <summary>
        /// Initializes and determinesthe communication channel implementation among driver types.
        /// ExternalSourceType Driver doesn't need to the communication.
        /// </summary>
        /// <param name="driverName">A registered device-driver name for kernel mode driver connection.</param>
        public IOSession(string driverName)
        {
            m_DriverName = driverName;

            // The name is matched by substring and "DigitalIf" is tested first. A name containing
            // both words therefore gets the digital-interface table.
            if (m_DriverName.Contains("DigitalIf"))
            { 
                // Latches are looked up once, when the session is built. Both tables use some of
                // the same keys, but each table maps them to its own latches.
                m_InterruptLatchDic = new Dictionary<uint, Dictionary<string, Latch>>()
                {
                    { 0x226015u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_ENABLE_BUCKET_0") },     { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_REQ_BUCKET_0") }, {   INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_CLR_BUCKET_0") } } },
                    { 0x226016u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_ENABLE_OVL_DET_0") },     { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_REQ_OVL_DET_0") }, {    INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_CLR_OVL_DET_0") } } },
                    { 0x226018u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_ENABLE_DMA_DONE0_0") },     { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_REQ_DMA_DONE0_0") }, {    INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_CLR_DMA_DONE0_0") } } },
                    { 0x22601Cu, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_ENABLE_DMA_DONE1_0") },     { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_REQ_DMA_DONE1_0") }, {    INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_CLR_DMA_DONE1_0") } } },
                    { 0x226024u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_ENABLE_CB_DONE_0") },         { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_REQ_CB_DONE_0") }, {      INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_CLR_CB_DONE_0") } } },
                    { 0x226034u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_ENABLE_COUNT_DONE_0") },     { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_REQ_COUNT_DONE_0") }, {   INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_CLR_COUNT_DONE_0") } } },
                    { 0x226054u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_ENABLE_GATE_END_0") },      { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_REQ_GATE_END_0") }, {    INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_CLR_GATE_END_0") } } },
                    { 0x226094u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_ENABLE_CB_TRG_VALID_0") }, { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_REQ_CB_TRG_VALID_0") }, {   INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("DIF INT_CLR_CB_TRG_VALID_0") } } }
                };
            }
            else if(m_DriverName.Contains("Trigger"))
            {
                m_InterruptLatchDic = new Dictionary<uint, Dictionary<string, Latch>>()
                {
                    { 0x226015u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_EN_SWEEP_BEGIN_0") },     { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_REQ_SWEEP_BEGIN_0") }, {   INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_CLR_SWEEP_BEGIN_0") } } },
                    { 0x226016u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_EN_SWEEP_PAUSE_0") },     { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_REQ_SWEEP_PAUSE_0") }, {   INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_CLR_SWEEP_PAUSE_0") } } },
                    { 0x226018u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_EN_SWEEP_END_0") },        { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_REQ_SWEEP_END_0") }, {     INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_CLR_SWEEP_END_0") } } },
                    { 0x22601Cu, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_EN_GATE_END_0") },        { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_REQ_GATE_END_0") }, {     INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_CLR_GATE_END_0") } } },
                    { 0x226814u, new Dictionary<string, Latch>(){ { INTERRUPT_ENABLE_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_EN_LXI_TICK_0") },        { INTERRUPT_REQUEST_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_REQ_LXI_TICK_0") }, {     INTERRUPT_CLEAR_LATCH_KEY, HardwareManager.Instance.GetLatch("TRIG INT_CLR_LXI_TICK_0") } } }
                };
            }
            else
            {
                // No session can be built for any other driver name.
                throw new Exception("Unrecognized IOSession driver name");
            }
        }

        /// <summary>
        /// Frees, releases, or resets unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            // There is nothing to release. SuppressFinalize keeps the standard dispose pattern for
            // derived classes.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Frees, releases, or resets unmanaged resources.
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Gets an interrupt latch instance according to a driver type.
        /// </summary>
        /// <param name="controlCode">I/O control code.</param>
        /// <param name="inBuffer">Buffer which is used to transmit data to device side.</param>
        /// <returns>Interrupt latch instance.</returns>
        Latch GetInterruptLatch(uint controlCode, SafePinnedObject inBuffer, string type)
        {
            // The lookup key is the control code plus the value held by the input buffer, so one
            // control code reaches several interrupts. For example, a control code of 0x226000
            // with an input value of 0x15 gives 0x226015, and 0x226000 with 0x24 gives 0x226024.
            uint key = controlCode + (uint)inBuffer.Target;

            // Control and BeginControl call this before their try blocks, so an unknown key
            // reaches the caller as this plain Exception, not as a Win32Exception.
            if (!m_InterruptLatchDic.ContainsKey(key))
                throw new Exception("Unrecognized interrupt control code");

            // Each table entry holds all three keys, so a type equal to one of the three latch-key
            // constants always resolves.
            return m_InterruptLatchDic[key][type];
        }

        bool WaitInterruptLatchSignal(Latch enableLatch, Latch requestLatch, Latch clearLatch)
        {
            // This polls the request latch with no sleep and no timeout. It ends only when the
            // request reads 1 or when CancelIO sets the shared flag.
            while (!m_IsCancelIo)
            {
                byte request = 0;
                requestLatch.Get(ref request);
                
                if (request == 1)
                {
                    // The clear is written as soon as the request is seen, so this wait consumes
                    // the flag. Another wait on the same key will not see the same request.
                    clearLatch.Set(1, true);
                    break;
                }
            }

            // The flag is read again after the loop, so a cancel that arrives just after the clear
            // still makes this return false.
            return !m_IsCancelIo;
        }

        /// <summary>
        /// Sends a I/O control code directly to a specified device driver, causing the corresponding device to perform the corresponding operation.
        /// This function is used to get device driver’s status synchronously. Control function will not return until I/O operation has been done and I/O status is known.
        /// </summary>
        /// <param name="controlCode">I/O control code.</param>
        /// <param name="inBuffer">Buffer which is used to transmit data to device side.</param>
        /// <param name="outBuffer">Buffer which is used to receive data from device side.</param>
        /// <returns></returns>
        public IOResult Control(uint controlCode, SafePinnedObject inBuffer, SafePinnedObject outBuffer)
        {
            // The cancel flag belongs to the whole session. One CancelIO ends every latch wait in
            // progress on it, and resetting it here also discards a cancel that another wait has
            // not yet seen.
            m_IsCancelIo = false;
            Latch enableLatch = GetInterruptLatch(controlCode, inBuffer, INTERRUPT_ENABLE_LATCH_KEY);
            Latch reqestLatch = GetInterruptLatch(controlCode, inBuffer, INTERRUPT_REQUEST_LATCH_KEY);
            Latch clearLatch = GetInterruptLatch(controlCode, inBuffer, INTERRUPT_CLEAR_LATCH_KEY);
            ControlIOTask task = null;
            ControlIOTask taskResult = null;
            bool internalReferences1 = false, internalReferences2 = false;

            try
            {
                task = new ControlIOTask(inBuffer, outBuffer, false);
                inBuffer.DangerousAddRef(ref internalReferences1);
                outBuffer.DangerousAddRef(ref internalReferences2);
                bool fSuccess = this.WaitInterruptLatchSignal(enableLatch, reqestLatch, clearLatch);
                // A cancelled wait is reported as ERROR_OPERATION_ABORTED, not as an exception.
                task.ErrorCode = fSuccess == true ? (uint)Win32Error.ERROR_SUCCESS : (uint)Win32Error.ERROR_OPERATION_ABORTED;
                // Nothing is copied into outBuffer on this path. The reported count is always
                // outBuffer.Size, whatever the interrupt carries.
                task.NumBytesTransferred = outBuffer.Size;
                task.IsCompleted = true;
                task.IOPending = false;
                
                taskResult = task;
            }
            catch (Exception e)
            {
                // Only the message of the caught exception is kept; it is not attached as the
                // inner exception. The error number is whatever the last P/Invoke on this thread
                // left behind.
                throw new Win32Exception(Marshal.GetLastWin32Error(), "IOSession.Control() - Unexpected failure occurred: " + e.Message);
            }
            finally
            {
                // Cleanup if the overlapped could not be submitted to the kernel
                if (task != null)
                {
                    // The returned result is still readable after this call, because
                    // IOTask.Dispose only sets its disposed flag.
                    task.Dispose();
                }
                inBuffer.DangerousRelease();
                outBuffer.DangerousRelease();
            
            }
            return taskResult;
        }

        /// <summary>
        /// Reads data synchronously from the device.
        /// This function is used to get device driver’s status synchronously. Read function will not return until I/O operation has been done and I/O status is known.
        /// </summary>
        /// <param name="buffer">A buffer that receives the data read from a file or device.</param>
        /// <param name="numBytesToRead">The maximum number of bytes to be read.</param>
        /// <returns></returns>
        public IOResult Read(SafePinnedObject buffer, uint numBytesToRead)
        {
            ReadIOTask task = null;
            ReadIOTask taskResult = null;
            bool internalReferences = false;

            try
            {
                // Create a wrapper task to manage the native callback
                task = new ReadIOTask(buffer, true);

                // Start the actual native asynchronous operation
                UInt32 numBytesRead = 0;
                buffer.DangerousAddRef(ref internalReferences);
                // The read runs on the calling thread and passes no overlapped structure, so this
                // call returns only when the endpoint read finishes.
                bool fSuccess = EndPointManager.GetInstance().DSPDeviceCtrl.ReadFile(null, buffer.DangerousGetHandle(), numBytesToRead, out numBytesRead, IntPtr.Zero);

                // Every failure is reported as ERROR_OPERATION_ABORTED. The endpoint's own error
                // code is not kept.
                task.ErrorCode = fSuccess == true ? (uint)Win32Error.ERROR_SUCCESS : (uint)Win32Error.ERROR_OPERATION_ABORTED;
                task.NumBytesTransferred = numBytesRead;
                // A failed read leaves the result neither completed nor pending.
                task.IsCompleted = fSuccess;
                task.IOPending = false;
                
                taskResult = task;
            }
            catch (Exception e)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "IOSession.Read() - Unexpected failure occurred: " + e.Message);
            }
            finally
            {
                // Cleanup if the overlapped could not be submitted to the kernel
                if (task != null)
                {
                    task.Dispose();
                }
                buffer.DangerousRelease();
            }

            return taskResult;
        }

        public IOResult BeginControl(uint controlCode, SafePinnedObject inBuffer, SafePinnedObject outBuffer)
        {
            m_IsCancelIo = false;
            Latch enableLatch = GetInterruptLatch(controlCode, inBuffer, INTERRUPT_ENABLE_LATCH_KEY);
            Latch reqestLatch = GetInterruptLatch(controlCode, inBuffer, INTERRUPT_REQUEST_LATCH_KEY);
            Latch clearLatch = GetInterruptLatch(controlCode, inBuffer, INTERRUPT_CLEAR_LATCH_KEY);
            ControlIOTask task = null;
            IOResult taskResult = null;
            bool synchronousSuccess, internalReferences1 = false, internalReferences2 = false;

            try
            {
                // Create a wrapper task to manage the native callback
                task = new ControlIOTask(inBuffer, outBuffer, true);

                synchronousSuccess = false;
                inBuffer.DangerousAddRef(ref internalReferences1);
                outBuffer.DangerousAddRef(ref internalReferences2);

                ControlIOTask runningTask = task;
                // The latch wait runs on the thread pool, so this method returns before the
                // interrupt is raised. The caller learns of completion through EndIO or
                // AsyncWaitHandle.
                Task.Run(() =>
                {
                    // Start the actual native asynchronous operation if not already complete
                    bool success = this.WaitInterruptLatchSignal(enableLatch, reqestLatch, clearLatch);
                    // Cancellation maps to ERROR_OPERATION_ABORTED. The byte count is always the
                    // full output buffer size.
                    runningTask.TaskCompletionCallback(success == true ? (uint)Win32Error.ERROR_SUCCESS : (uint)Win32Error.ERROR_OPERATION_ABORTED, outBuffer.Size);
                });

                // Set the I/O pending state
                // When 'synchronousSuccess' is true, it causes a synchronization bug with Overlapped.Dispose() func.
                // The handle in the overlapped can be signaled by IOThread before Overlapped.Dispose() called. 
                // Even if Task to wait I/O event by using WaitHandle doesn't exit.
                // What is work-around about this problem, set CompletedSynchronously as false.                    
                if (synchronousSuccess)
                {
                    task.CompletedSynchronously = true;
                }
                else
                {
                    // This always marks the result pending. It only stops being pending through
                    // TaskCompletionCallback.
                    CheckIOPending(task);
                }
                
                // Return
                taskResult = task;
                // Clearing the local keeps the finally block from disposing the result that is
                // being returned. Completion arrives later through TaskCompletionCallback.
                task = null;
            }
            catch (Exception e)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "IOSession.BeginControl() - Unexpected failure occurred: " + e.Message);
            }
            finally
            {
                // Cleanup if the overlapped could not be submitted to the kernel
                if (task != null)
                {
                    task.Dispose();
                }
                inBuffer.DangerousRelease();
                outBuffer.DangerousRelease();
            }
            

            return taskResult;
        }

        /// <summary>
        /// Reads data asynchronously from the device.
        /// This function is used to read huge data asynchornously. You can implement custorm behavior by using this function.
        /// </summary>
        /// <param name="buffer">A buffer that receives the data read from a file or device.</param>
        /// <param name="numBytesToRead">The maximum number of bytes to be read.</param>
        /// <param name="overlapInfo">overlapInfo</param>
        /// <returns></returns>
        public IOResult BeginRead(SafePinnedObject buffer, uint numBytesToRead, OverlapInfoBase overlapInfo = null)
        {
            ReadIOTask task = null;
            IOResult taskResult = null;
            bool synchronousSuccess, internalReferences = false;

            try
            {
                UInt32 numBytesRead;
                // Create a wrapper task to manage the native callback
                task = new ReadIOTask(buffer, true);

                // Start the actual native asynchronous operation if not already complete
                synchronousSuccess = false;
                buffer.DangerousAddRef(ref internalReferences);

                ReadIOTask runningTask = task;
                Task.Run(() =>
                {
                    // numBytesRead is a local of this call, so concurrent BeginRead calls do not
                    // share the count.
                    try
                    {
                        bool success = EndPointManager.GetInstance().DSPDeviceCtrl.ReadFile(null, buffer.DangerousGetHandle(), numBytesToRead, out numBytesRead, IntPtr.Zero);
                        runningTask.TaskCompletionCallback(success == true ? (uint)Win32Error.ERROR_SUCCESS : (uint)Win32Error.ERROR_OPERATION_ABORTED, numBytesRead);
                    }
                    finally
                    {
                        // The reference is held until the background read has finished
                        buffer.DangerousRelease();
                    }
                });


                // Set the I/O pending state
                // When 'synchronousSuccess' is true, it causes a synchronization bug with Overlapped.Dispose() func.
                // The handle in the overlapped can be signaled by IOThread before Overlapped.Dispose() called. 
                // Even if Task to wait I/O event by using WaitHandle doesn't exit.
                // What is work-around about this problem, set CompletedSynchronously as false.
                if (synchronousSuccess)
                {
                    task.CompletedSynchronously = true;
                }
                else
                {
                    CheckIOPending(task);
                }

                taskResult = task;
                task = null;

            }
            catch (Exception e)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "IOSession.BeginRead() - Unexpected failure occurred: " + e.Message);
            }
            finally
            {
                // Cleanup if the overlapped could not be submitted to the kernel
                if (task != null)
                {
                    task.Dispose();

                    // Release strong refs if not already done so by kernel ioctl
                    buffer.DangerousRelease();
                }
            }
            return taskResult;
        }

        /// <summary>
        /// This overload takes no reference on the memory. The caller must keep the memory at
        /// pointer valid until the completion signal.
        /// </summary>
        public IOResult BeginRead(IntPtr pointer, uint numBytesToRead, OverlapInfoBase overlapInfo = null)
        {
            ReadIOTaskFromPointer task = null;
            IOResult taskResult = null;
            bool synchronousSuccess;

            try
            {
                UInt32 numBytesRead;
                // Create a wrapper task to manage the native callback
                task = new ReadIOTaskFromPointer(pointer, true);

                // Start the actual native asynchronous operation if not already complete
                synchronousSuccess = false;

                ReadIOTaskFromPointer runningTask = task;
                Task.Run(() =>
                {
                    // The pointer is passed to the endpoint read unchanged. numBytesToRead must
                    // not exceed the memory behind it.
                    bool success = EndPointManager.GetInstance().DSPDeviceCtrl.ReadFile(null, pointer, numBytesToRead, out numBytesRead, IntPtr.Zero);
                    runningTask.TaskCompletionCallback(success == true ? (uint)Win32Error.ERROR_SUCCESS : (uint)Win32Error.ERROR_OPERATION_ABORTED, numBytesRead);
                });


                // Set the I/O pending state
                // When 'synchronousSuccess' is true, it causes a synchronization bug with Overlapped.Dispose() func.
                // The handle in the overlapped can be signaled by IOThread before Overlapped.Dispose() called. 
                // Even if Task to wait I/O event by using WaitHandle doesn't exit.
                // What is work-around about this problem, set CompletedSynchronously as false.
                if (synchronousSuccess)
                {
                    task.CompletedSynchronously = true;
                }
                else
                {
                    CheckIOPending(task);
                }

                taskResult = task;
                task = null;

            }
            catch (Exception e)
            {
                throw new Win32Exception(Marshal.GetLastWin32Error(), "IOSession.BeginRead() - Unexpected failure occurred: " + e.Message);
            }
            finally
            {
                // Cleanup if the overlapped could not be submitted to the kernel
                if (task != null)
                {
                    task.Dispose();
                }
            }
            return taskResult;
        }

        /// <summary>
        /// Waits for any events which are signaled. A time-out value can be set.
        /// EndIO function is used to check if asynchronous I/O pending is finished and
        /// I/O is completed before get I/O status. This function can wait for multiple I/O pending.
        /// It can use to implement custom behavior when asynchronous I/O pending.
        /// </summary>
        /// <param name="ioResult">An instance of IOResult type which is returned from BeginIo functions.</param>
        /// <param name="optionalWaitEvents">optionalWaitEvents</param>
        /// <param name="msTimeout">msTimeout</param>
        /// <returns>The array index of the object that satisfied the wait. The
        /// return value is WaitTimeout if none of the objects satisfied the wait and a timeout interval elapsed.</returns>
        public int EndIO(IOResult ioResult, List<WaitHandle> optionalWaitEvents = null, int msTimeout = Timeout.Infinite)
        {
            IOTask task = ioResult as IOTask;

            if (task == null)
            {
                throw new ArgumentException("IOSession.EndIO() - Invalid argument", "ioResult");
            }

            /// Wait for any events
            List<WaitHandle> waitHandles = new List<WaitHandle>();
            // The result's own handle is always at index 0, and optional events follow from index
            // 1. A result built as non-asynchronous has a null handle here, which WaitAny rejects.
            // WaitAny also throws if the total number of handles is more than 64.
            waitHandles.Add(task.AsyncWaitHandle);
            if (optionalWaitEvents != null)
            {
                waitHandles.AddRange(optionalWaitEvents);
            }
            // The return value is WaitHandle.WaitTimeout when msTimeout elapses with no handle
            // signaled.
            return WaitHandle.WaitAny(waitHandles.ToArray(), msTimeout, false);
        }

        /// <summary>
        /// Used to wait multiple I/O pending signaled by complete I/O status asynchornously using the overlap info.
        /// </summary>
        /// <param name="overlapInfo">Custom instance to be implemented by user</param>
        /// <param name="optionalWaitEvents">optionalWaitEvents</param>
        /// <param name="msTimeout">msTimeout</param>
        /// <returns></returns>
        public int EndIO(OverlapInfoBase overlapInfo, List<WaitHandle> optionalWaitEvents = null, int msTimeout = Timeout.Infinite)
        {
            if (overlapInfo == null)
            {
                throw new ArgumentException("IOSession.EndIO() - Invalid argument", "overlapInfo");
            }

            // Wait for any events
            List<WaitHandle> waitHandles = new List<WaitHandle>();
            // The overlap info's handle is at index 0, and optional events follow from index 1.
            waitHandles.Add(overlapInfo.WaitHandle);
            if (optionalWaitEvents != null)
            {
                waitHandles.AddRange(optionalWaitEvents);
            }
            return WaitHandle.WaitAny(waitHandles.ToArray(), msTimeout, false);
        }

        /// <summary>
        /// Cancels all pending I/O operations that were issued for the given thread within this process by this type.
        /// This means that CancelIO can be used to cancel I/O initiated within any instance of an IOSession on the calling thread within this process.
        /// All outstanding I/O requests are canceled regardless of the thread in which they were issued.
        /// </summary>
        /// <returns>true if the operation successfully canceled all pending I/O operations, false otherwise.</returns>
        public bool CancelIO()
        {
            bool success = true;
            // This only raises the flag checked by the latch wait loop. Endpoint reads already
            // running are not stopped, and the method always returns true.
            m_IsCancelIo = true;
            return success;
        }

        public int GetLastError()
        {
            // This is the error left by the most recent P/Invoke on the calling thread that set
            // the last error, not necessarily one made by this session.
            return Marshal.GetLastWin32Error();
        }

        /// <summary>
        /// Implements internal functions.
        /// </summary>
        /// <param name="task"></param>
        void CheckIOPending(IOTask task)
        {
            bool resultOfCompleteIo = true;

            // Return the correct state
            task.IOPending = resultOfCompleteIo;
        }

        /// <summary>
        /// Convert file access value to win32 api constant.
        /// </summary>
        /// <param name="access"></param>
        /// <returns></returns>
        uint ConvertToWin32ApiConstant(FileAccess access)
        {
            UInt32 win32Access = 0;

            // A value that matches no case returns 0, meaning no access rights.
            switch (access)
            {
                case FileAccess.Read:
                    {
                        win32Access = Win32Constants.GENERIC_READ;
                        break;
                    }
                case FileAccess.Write:
                    {
                        win32Access = Win32Constants.GENERIC_WRITE;
                        break;
                    }
                case FileAccess.ReadWrite:
                    {
                        win32Access = Win32Constants.GENERIC_READ | Win32Constants.GENERIC_WRITE;
                        break;
                    }
            }

            return win32Access;
        }

        /// <summary>
        /// Convert file share value to win32 api constant.
        /// </summary>
        /// <param name="share"></param>
        /// <returns></returns>
        uint ConvertToWin32ApiConstant(FileShare share)
        {
            UInt32 win32Access = 0;

            switch (share)
            {
                case FileShare.Read:
                    {
                        win32Access = Win32Constants.FILE_SHARE_READ;
                        break;
                    }
                case FileShare.Write:
                    {
                        win32Access = Win32Constants.FILE_SHARE_WRITE;
                        break;
                    }
                case FileShare.ReadWrite:
                    {
                        win32Access = Win32Constants.FILE_SHARE_READ | Win32Constants.FILE_SHARE_WRITE;
                        break;
                    }
                default:
                // Values with no case, such as FileShare.Read | FileShare.Delete (1 + 4 = 5), fall
                // through to no sharing.
                case FileShare.None:
                    {
                        win32Access = Win32Constants.FILE_SHARE_NONE;
                        break;
                    }
            }
            return win32Access;
        }
    }

    /// <remarks>
    /// This class has only data members as a data structure, it implements void dispose,
    /// Because it doesn't do the garbage collection.
    /// </remarks>
    internal abstract class IOTask : IOResult, IAsyncResult, IDisposable
    {
        internal readonly EventWaitHandle m_AsyncWaitHandle;
        internal readonly Object m_AsyncState;

        internal uint m_NumBytesTransferred;
        internal uint m_ErrorCode;

        internal bool m_CompletedSynchronously;
        internal bool m_Completed;
        internal Boolean m_IOPending;
        internal Boolean m_Asynchronous;
        private bool m_Disposed = false;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!m_Disposed)
            {
                m_Disposed = true;
            }
        }

        internal IOTask (bool asynchronous)
        {
            m_Asynchronous = asynchronous;
            // This is a fresh placeholder object, not state supplied by the caller.
            m_AsyncState = new Object();

            m_CompletedSynchronously = false;
            m_Completed = false;
            m_IOPending = false;

            m_NumBytesTransferred = 0;
            m_ErrorCode = 0;

            if (m_Asynchronous)
            {
                // Only asynchronous tasks get a wait handle. It is manual-reset, so once it is set
                // it stays set, and every later EndIO on the same result returns 0 at once.
                m_AsyncWaitHandle = new EventWaitHandle(false, EventResetMode.ManualReset);
            }
        }

        public uint NumBytesTransferred
        {
            get { return m_NumBytesTransferred; }
            internal set { m_NumBytesTransferred = value; }
        }

        public uint ErrorCode
        {
            get { return m_ErrorCode; }
            internal set { m_ErrorCode = value; }
        }


        public Boolean IOPending
        {
            get { return m_IOPending; }
            internal set { m_IOPending = value; }
        }

        public Boolean IsCompleted
        {
            get { return m_Completed; }
            internal set { m_Completed = value; }
        }

        public Boolean CompletedSynchronously
        {
            get { return m_CompletedSynchronously; }
            internal set { m_CompletedSynchronously = value; }
        }


        public Object AsyncState
        {
            get { return m_AsyncState; }
        }

        public WaitHandle AsyncWaitHandle
        {
            get { return m_AsyncWaitHandle; }
        }

        /// <summary>
        /// Thread callback used to notify BeginIo of async task completion.
        /// </summary>
        /// <param name="errorCode"></param>
        /// <param name="numBytes"></param>
        internal void TaskCompletionCallback(uint errorCode, uint numBytes)
        {
            try
            {
                this.m_ErrorCode = errorCode;
                this.m_NumBytesTransferred = numBytes;
                this.m_Completed = true;
            }
            finally
            {
                // Dispose only sets a flag, so the wait handle is still usable when it is set
                // below. Because Set is in the finally, waiters are released even if an assignment
                // throws.
                this.Dispose();

                // Signal that IO is complete
                m_AsyncWaitHandle.Set();
            }
        }
    }
}
