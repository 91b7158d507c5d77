using System;
using System.Threading;
using HwMgr;
using HwMgr.Latches;
using PelraRel.Physics;
using System.Linq;


namespace HADS
{
    /// <summary>
    /// Polls the overload event latch on a background thread and raises OverloadEvent with each
    /// state it reads, until aborted or a read fails.
    /// </summary>
    public class ExternalUsbPreampOLMonitor
    {
        private const int NORMSLEEP = 50;

        private Latch m_OverloadEventLatch;
        private Latch m_OverloadLatch;

        private AutoResetEvent cancel = new AutoResetEvent(false);
        private bool m_AbortRequest = false;
        IntPtr AbortHandle;
        bool using_abort = true;
        int m_loopInterval = 50;

        Thread m_OLMonitorThread;

        public event OverloadEventHandler OverloadEvent;
        public bool IsUsingAbortHandle { get { return using_abort; } }

        public ExternalUsbPreampOLMonitor()
        {
            // DangerousAddRef sets using_abort to whether the reference was taken; only then is
            // the raw handle taken, else -1 is used.
            cancel.SafeWaitHandle.DangerousAddRef(ref using_abort);
            // get the native handle
            if (using_abort)
            {
                AbortHandle = cancel.SafeWaitHandle.DangerousGetHandle();
            }
            else
            {
                AbortHandle = (IntPtr)(-1);
            }
            // prepare the thread for this object
            m_OLMonitorThread = new Thread(Run);
            m_OLMonitorThread.CurrentCulture = PhysicsCulture.DefaultCulture;
            // This property indicates that the thread shall be a background thread,
            //  and that it shall be terminated as soon as the application is no
            //  longer active, ie. all foreground threads have been terminated.
            m_OLMonitorThread.IsBackground = true;
            m_OLMonitorThread.Name = "PA Overload detect thread ";
        }

        /// <summary>
        /// Balances the DangerousAddRef taken in the constructor.
        /// </summary>
        ~ExternalUsbPreampOLMonitor()
        {
            cancel.SafeWaitHandle.DangerousRelease();
        }


        /// <summary>
        /// Delegate for the overload event (not EventHandler, because that one takes EventArgs)
        /// </summary>
        /// <param name="sender">the object that raised the event</param>
        /// <param name="e">the new error state</param>
        // we are calling this e instead of state so we can use the default event handler pattern
        public delegate void OverloadEventHandler(object sender, int e);

        public bool AbortRequest
        {
            get
            {
                return m_AbortRequest;
            }
            set
            {
                m_AbortRequest = value;
            }
        }

        /// <summary>
        /// OL event latch register
        /// </summary>
        public Latch OLEventLatch
        {
            get { return m_OverloadEventLatch; }
            set { m_OverloadEventLatch = value; }
        }

        public Latch OverloadLatch { set { m_OverloadLatch = value; } }

        /// <summary>
        /// Busy-waits until the thread reports alive, so Start returns only after Run can begin.
        /// Start can be called only once per instance because a Thread cannot be restarted.
        /// </summary>
        public void Start()
        {
            m_loopInterval = NORMSLEEP;
            m_OLMonitorThread.Start();
            while ((m_OLMonitorThread.ThreadState & ThreadState.Unstarted) != 0) Thread.Sleep(1);
        }

        /// <summary>
        /// Stop does not set AbortRequest itself. It first waits one second for Run to end; Run
        /// ends on AbortRequest, a null event latch, or a failed read.
        /// </summary>
        public void Stop()
        {
            try
            {
                if (m_OLMonitorThread != null)
                {
                    if (!m_OLMonitorThread.Join(1000))
                    {
                        // Run waits on the cancel event between polls, so signalling it ends the
                        // loop; the second Join has no timeout.
                        cancel.Set();
                        m_OLMonitorThread.Join();
                    }
                }
                else
                {
                    throw new Exception("ExternalUsbPreampOLMonitor.Stop() - thread is null");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the null-thread case above, is rethrown wrapped with this
                // message.
                throw new Exception("ExternalUsbPreampOLMonitor.Stop() - Unhandled exception: ", ex);
            }
        }

        /// <summary>
        /// the background thread routine
        /// </summary>
        private void Run()
        {
            int epfvState = 0;
            int retVal = 0;

            // A null event latch ends the thread at once, so OLEventLatch must be set before
            // Start.
            while (!m_AbortRequest && m_OverloadEventLatch != null)
            {
                try
                {
                    retVal = m_OverloadEventLatch.Ctrl(0, ref epfvState);
                }
                catch (HardwareManagerException)
                {
                    // A hardware manager failure ends monitoring without raising an event.
                    return;
                }
                catch (System.Exception)
                {
                    // make another attempt to get the state
                    if (m_OverloadLatch != null && m_OverloadLatch.Bound)
                    {
                        // Fallback read: Get returning true maps to retVal 0 and fires the event.
                        // If the fallback latch is absent or unbound, retVal keeps its previous
                        // value, so a first-pass failure exits while later failures repeat the
                        // last state.
                        retVal = m_OverloadLatch.Get(ref epfvState) ? 0 : 1;
                    }
                }

                // AbortRequest is checked again so no event fires after an abort set during the
                // read.
                if (retVal == 0 && (!m_AbortRequest))
                {
                    fireOverloadEvent(epfvState);
                }
                else
                { 
                    // stop the thread and don't reset the state
                    return;
                }
                // Poll period is NORMSLEEP, 50 ms, as set in Start.
                if (cancel.WaitOne(m_loopInterval))
                {
                    return;
                }
            }
        }

        /// <summary>
        /// utility function to fire the event
        /// </summary>
        /// <param name="state">the new error monitor state</param>
        private void fireOverloadEvent(int state)
        {
            // the delegate may be null if there are no subscribers, so check
            if (OverloadEvent != null)
            {
                // Raised on the monitor thread, so handlers must marshal to other threads
                // themselves.
                OverloadEvent(this, state);
            }
        }
    }
}
