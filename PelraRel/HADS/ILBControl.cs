using System;
using System.Threading;
using System.Runtime.InteropServices;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HADS
{
    // Interface Link Board Control Class
    public class ILBControl : LogicalMeasHW
    {
        #region Subtypes

        /// <summary>
        /// Passed as a timeout, -1 means no time limit in the usual .NET wait convention.
        /// </summary>
        const int INFINITE_WAIT = -1;
        const int LO_UNLOCK_WAIT = 700;
        const ushort WBU_ILB_ID = 0x0D04;
        const ushort AGILENT_ID = 0x15BC;
        /// <summary>
        /// The two ushort fields overlay the low and high halves of LongField on a little-endian
        /// machine, so one 32-bit hardware ID splits into vendor (low 16 bits) and device (high 16
        /// bits). For example, 0x0D0415BC gives VendorId 0x15BC and DeviceId 0x0D04.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        private class UIntToPciIds
        {
            [FieldOffset(0)]
            public uint LongField;
            [FieldOffset(0)]
            public ushort VendorId;
            [FieldOffset(2)]
            public ushort DeviceId;
        }
        #endregion

        #region Fields and Constructor

        // Input signal events
        public Latch IlbSrqnLatch;
        public Latch IlbSyncLatch;
        public Latch IlbWaitLatch;

        private Thread m_Thread;

        /// <summary>
        /// Read by the worker loop without a lock. Moving to Shuttingdown is the only stop request
        /// the loop sees, so it has to be set before the queue is cancelled.
        /// </summary>
        enum ThreadState { Undefined, Shuttingdown, Running }
        private ThreadState m_State;
        private int m_JoinWaitMs;

        public event EventHandler SRQnInterrupt;
        public event EventHandler LOUnlockAbort;

        public ILBControl()
        {
            // The thread is created here. A Thread cannot be restarted, so a later Init after
            // Shutdown creates a fresh one.
            m_Thread = new Thread(new ThreadStart(QueueOnInterrupt));
            m_Thread.CurrentCulture = PelraRel.Physics.PhysicsCulture.DefaultCulture;
            m_Thread.IsBackground = true;
            m_State = ThreadState.Undefined;
            m_JoinWaitMs = 1000;
        }
        #endregion

        #region Initilization and shutdown

        public override void Bind(HardwareManager hardwareManager)
        {
            IlbSrqnLatch.Bind(hardwareManager);
            IlbSyncLatch.Bind(hardwareManager);
            IlbWaitLatch.Bind(hardwareManager);
        }

        /// <summary>
        /// Initializes and Starts a Thread that Queues on either the 
        /// SRQ_n or counter interrupt.
        /// </summary>
        public override void Init()
        {
            // The state guard keeps a second Init from calling Start twice while the thread is
            // running.
            if (m_Thread != null && m_State != ThreadState.Running)
            {
                if ((m_Thread.ThreadState & System.Threading.ThreadState.Unstarted) == 0)
                {
                    m_Thread = new Thread(new ThreadStart(QueueOnInterrupt));
                    m_Thread.IsBackground = true;
                }
                m_Thread.Name = "SRQnInterrupt" + Suffix;
                m_Thread.Priority = ThreadPriority.Normal;
                m_Thread.CurrentCulture = PelraRel.Physics.PhysicsCulture.DefaultCulture;
                // Set to Running before Start so the loop condition is already true when the
                // thread begins.
                m_State = ThreadState.Running;
                m_Thread.Start();
            }
        }

        /// <summary>
        /// Requests Cancelation of the IO and Interrupt Queues 
        /// and Stops the Queueing Thread.
        /// </summary>
        public override void Shutdown()
        {
            if (m_Thread != null && m_State == ThreadState.Running)
            {
                // The state changes first so the loop exits after its current pass. The cancel
                // then wakes any blocked interrupt wait, and only then does the join begin.
                m_State = ThreadState.Shuttingdown;
                CancelInterruptQueue();
                StopQueueThread();
                m_State = ThreadState.Undefined;
            }
        }
        #endregion

        #region Assembly update

        /// <summary>
        /// Assembly update using either the Xilinx or the PSoC protocol.
        /// </summary>
        /// <param name="sourceFile">the Xilinx xsvf or the PSoC hex file</param>
        /// <param name="JTAGIoPort">The device that will receive the JTAG </param>
        /// <param name="deviceType">The type of device to be updated</param>
        /// <param name="numChainDevices">The number of devices in the JTAG chain</param>
        /// <param name="deviceChainPosition">This device's position in the device chain</param>
        public void AssemblyUpdate(
            string sourceFile,
            EepromLatch JTAGIoPort,
            UpdateDevice deviceType,
            int numChainDevices,
            int deviceChainPosition)
        {
            // Starts as nonzero, so if the thread is not running, no programming happens and the
            // call still throws with error code -1.
            int errCode = -1;
            // Held for the whole update so SRQ enable/disable, FireIlbEvent and LockIlbThread
            // callers cannot interleave with JTAG traffic. Every exit path below releases it
            // exactly once.
            Monitor.Enter(this);
            if (m_State == ThreadState.Running)
            {
                try
                {
                    // Interrupts stay off while the JTAG port is in use and are turned back on in
                    // both the success and failure paths.
                    SRQDisable();
                    byte val = 0;
                    // Writes a two-byte zero with length 1 on the JTAG port before either
                    // programmer runs.
                    JTAGIoPort.Set(1, BitConverter.GetBytes(val), 0);
                    switch (deviceType)
                    {
                        case UpdateDevice.PSoC3Flash:
                            {
                            PSoC3HexJtagParser re = new PSoC3HexJtagParser(JTAGIoPort);
                            errCode = re.PsocJtagProgram(sourceFile, numChainDevices, deviceChainPosition);
                            re = null;
                            }
                            break;
                        case UpdateDevice.XilinxPROM:
                            {
                            XsvfHandler rem = new XsvfHandler(sourceFile, JTAGIoPort);
                            errCode = rem.XsvfExecute();
                            rem = null;
                            }
                            break;
                        default:
                            throw new Exception("ILBControl.AssemblyUpdate() - Unsupported device type");
                    }

                    SyncIo();
                    SRQEnable();
                }
                catch (Exception e)
                {
                    // The lock is released before rethrowing, because the code after the catch,
                    // which would release it otherwise, is skipped.
                    Monitor.Exit(this);
                    SyncIo();
                    SRQEnable();
                    throw e;
                }
            }
            // Throw an exception evey time because it is a synchronous call
            if (errCode != 0)
            {
                Monitor.Exit(this);
                string message = String.Format("ILBControl.AssemblyUpdate() - Error Code: {0}",
                    errCode.ToString());
                throw new Exception(message);
            }
            Monitor.Exit(this);
        }

        /// <summary>
        /// This overload is for Xilinx devices only and uses the old xsvf reader code.
        /// </summary>
        public void AssemblyUpdate(
            string sourceFile,
            EepromLatch JTAGIoPort)
        {
            // Default to Xilinx device and use unused device chain params:
            // use zero for the device chain length and position
            AssemblyUpdate(sourceFile, JTAGIoPort, UpdateDevice.XilinxPROM, 0, 0);
        }

        /// <summary>
        /// Determine whether this ILB is a JTAG capable device
        /// </summary>
        public bool JTAGcapable()
        {
            UIntToPciIds id = new UIntToPciIds();
            try
            {
                // Any failed or throwing ID query leaves the ID at zero, which never matches and
                // so reports not capable.
                if (IlbSyncLatch.Ctrl(PelraRel.Physics.Enums.DeviceCommands.GET_HW_ID,
                    ref id.LongField) != 0)
                {
                    id.LongField = 0;
                }
            }
            catch
            {
                id.LongField = 0;
            }

            if (id.VendorId == AGILENT_ID && id.DeviceId == WBU_ILB_ID)
            {
                return true;
            }
            else
                return false;
        }
        #endregion

        #region IO and Interrupt control
        /// <summary>
        /// Enables the SRQ_n Interrupt.
        /// Thread Safe.
        /// </summary>
        public void SRQEnable()
        {
            Monitor.Enter(this);
            try
            {
                int arg = 1;
                IlbSrqnLatch.Ctrl(PelraRel.Physics.Enums.DeviceCommands.SET_ILB_INTERRUPT_FLAG,
                    ref arg);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Disables the SRQ_n Interrupt.
        /// Thread Safe.
        /// </summary>
        public void SRQDisable()
        {
            Monitor.Enter(this);
            try
            {
                int arg = 0;
                IlbSrqnLatch.Ctrl(PelraRel.Physics.Enums.DeviceCommands.SET_ILB_INTERRUPT_FLAG,
                    ref arg);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        public void FlushIo()
        {
            // Only syncs when the driver reports queued buffered writes.
            if (0 < IlbSyncLatch.Ctrl(PelraRel.Physics.Enums.DeviceCommands.GET_BUFFER_Q_CNT))
            {
                SyncIo();
            }
        }

        /// <summary>
        /// Queue AWG Writes in a buffered manner.
        /// </summary>
        public void EnableBufferQueue()
        {
            IlbSyncLatch.Ctrl(PelraRel.Physics.Enums.DeviceCommands.SET_BUFFER_QUEUE_ON);
        }

        /// <summary>
        /// Disable buffered AWG writes.
        /// </summary>
        public void DisableBufferQueue()
        {
            IlbSyncLatch.Ctrl(PelraRel.Physics.Enums.DeviceCommands.SET_BUFFER_QUEUE_OFF);
        }

        public void SyncIo()
        {

        }

        public void IoWait(double seconds)
        {
            try
            {
                // The double's raw bits are reinterpreted as a UInt64, not converted, so the latch
                // receives the IEEE-754 pattern of the seconds value. Zeroing UInt64Field first
                // satisfies definite assignment for the struct.
                DoubleToUInt64 inputValue;
                inputValue.UInt64Field = 0;
                inputValue.DoubleField = seconds;

                IlbWaitLatch.Set(inputValue.UInt64Field, false);

            }
            catch (Exception ex)
            {
                throw new Exception("ILBControl.IoWait() - Exception occurred: ", ex);
            }

        }

        #endregion

        #region IO and Interrupt fields

        private void QueueOnInterrupt()
        {
            // Each pass either handles one interrupt or sleeps 5 s. A shutdown can therefore take
            // up to one sleep plus a wait to be noticed, which the join timeout in StopQueueThread
            // allows for.
            while (m_State == ThreadState.Running)
            {
                SqrnProcess();
            }
        }
        #endregion

        #region Interrupt Related
        public void SqrnProcess()
        {
            try
            {
                int result = 0;
                if (IlbSrqnLatch.Ctrl(PelraRel.Physics.Enums.DeviceCommands.GET_INTERRUPT_STATUS,
                    ref result) == 0)
                {
                    FireIlbEvent(SRQnInterrupt);
                }
                else
                {
                    // A nonzero status, such as after a cancel, backs off instead of spinning.
                    Thread.Sleep(5000);
                }
                // The LO unlock check runs on every pass, whether or not an SRQ occurred.
                if (m_StatusReporter.LOUnlockTimedOut())
                {
                    FireIlbEvent(LOUnlockAbort);
                }
            }
            catch (Exception e)
            {
                insertError(PelraRel.Physics.ReportEnumType.ILBCTRL, e.Message);
                PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Critical, "ILBControl.QueueOnInterrupt() - Unhandled exception occurred: " + e.Message);
            }
        }

        public void FireIlbEvent(EventHandler eventHandler)
        {
            // Handlers run under the instance lock, so they are serialized with AssemblyUpdate and
            // the SRQ enable/disable calls. A handler that blocks on another thread that needs
            // this lock will deadlock.
            Monitor.Enter(this);
            try
            {
                FireEvent(eventHandler, this);
            }
            finally
            {
                Monitor.Exit(this);
            }
        }
        #endregion

        #region Threading

        /// <summary>
        /// Cancels The Interrupt Queue.
        /// 
        /// MUST be Thread Safe.
        /// </summary>
        private void CancelInterruptQueue()
        {
            Monitor.Enter(this);
            try
            {
                try
                {
                    // Wake Up the Interrupt Queue with a Signal
                    SRQDisable();
                    IlbSrqnLatch.Ctrl((Int32)PelraRel.Physics.Enums.IlbControlCommand.ILB_CANCEL_INTERRUPT);
                }
                catch (Exception e)
                {
                    throw new Exception("ILBControl.CancelInterruptQueue() - Unhandled exception: ", e);
                }
            }
            finally
            {
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Signals the Interrupt Thread to Quit and Waits For it to do so.
        /// 
        /// MUST be Thred Safe.
        /// </summary>
        private void StopQueueThread()
        {
            try
            {
                if (m_Thread != null)
                {
                    // Waits m_JoinWaitMs (1000 ms). If the thread is still running, for example in
                    // its 5 s sleep, Interrupt breaks the sleep or wait and the join then waits
                    // with no limit.
                    if (!m_Thread.Join(m_JoinWaitMs))
                    {
                        m_Thread.Interrupt();
                        m_Thread.Join();
                    }
                }
                else
                    throw new Exception("ILBControl.StopQueueThread() - SRQ_n thread is null");
            }
            catch (Exception e)
            {
                throw new Exception("ILBControl.StopQueueThread() - Unhandled exception: ", e);
            }
        }

        /// <summary>
        /// Callers must pair true and false on the same thread. Exit without a matching Enter
        /// throws SynchronizationLockException.
        /// </summary>
        public void LockIlbThread(bool lockState)
        {
            if (lockState)
            {
                Monitor.Enter(this);
            }
            else
            {
                Monitor.Exit(this);
            }
        }

        #endregion
    }
}
