using System;
using System.Collections.Generic;
using System.Threading;
using PelraRel.Physics;
using Cypress_USB_LIB;

namespace PelraRel.Physics
{

#region  Abort Handler

    /// <summary>
    /// Simple class to actually handle aborting threads
    /// </summary>
    public class AbortHandler : IPhysicsAbortHandler
    {
        protected Guid       runningGuid             = Guid.Empty;
        protected Guid       abortingGuid            = Guid.Empty;
        protected AutoResetEvent m_cancelEvent       = new AutoResetEvent(false);
        protected bool m_eventInUse                  = false;
        private int  m_InUseCount                    = 0;

        private List<IPhysicsAbortHandler> m_ParallelHandlers = new List<IPhysicsAbortHandler>();


        /// <summary>
        /// class constructor
        /// </summary>
        public AbortHandler() { }

        #region Properties

        // expose the current running Guid
        public Guid CurrentRunningGuid
        {
            get { return runningGuid; }
        }

        #endregion


        #region Methods

        /// <summary>
        /// Called by UI/main thread to signal want to abort current test
        /// </summary>
        public bool doAbort(Guid whoToAbort)
        {
            bool bRetVal = false;

            lock (this)
            {
                // With no test running, or a different guid running, the request is dropped and
                // not remembered for a later start.
                if (Guid.Empty != runningGuid)
                {
                    if (whoToAbort == runningGuid)
                    {
                        abortingGuid = whoToAbort;
                        bRetVal = true;

                        // The event is set only while a client holds it. Otherwise abortRequested
                        // polling is the only sign of the abort.
                        if (m_eventInUse)
                        {
                            m_cancelEvent.Set();    // signal the cancel event if the client has requested the abort event handle
                        }

                        // set the child handle abort events
                        foreach (IPhysicsAbortHandler iph in m_ParallelHandlers)
                        {
                            // Only AbortHandler children get their event set, whether or not they
                            // have handed it out. Other handler types in the list are skipped.
                            AbortHandler ah = iph as AbortHandler;
                            if (ah != null)
                            {
                                ah.m_cancelEvent.Set();
                            }
                        }
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// used by client to abort from dialogs started from a parent executing thread.
        /// </summary>
        public void forceAbort()
        {
            lock (this)
            {
                if (Guid.Empty != runningGuid)
                {
                    // Monitor locks are re-entrant, so calling doAbort while already holding this
                    // lock does not deadlock.
                    doAbort(runningGuid);
                }
            }
        }

        /// <summary>
        /// called by executing processing to handle aborts
        /// </summary>
        public bool setExecutingGuid(Guid whoIsExecuting)
        {
            bool bRetVal = false;

            lock (this)
            {
                runningGuid = whoIsExecuting;
                if (Guid.Empty == whoIsExecuting)
                {
                    abortingGuid = Guid.Empty;
                }

                // An abort recorded for a guid stays pending until the running guid is set to
                // empty. Setting the same guid running again reports and signals the abort at
                // once.
                if ((Guid.Empty != runningGuid) && (abortingGuid == runningGuid))
                {
                    bRetVal = true;


                    if (m_eventInUse)
                    {
                        m_cancelEvent.Set();    // signal the cancel event if the client has requested the abort event handle
                    }

                    // set the child handle abort events
                    foreach (IPhysicsAbortHandler iph in m_ParallelHandlers)
                    {
                        AbortHandler ah = iph as AbortHandler;
                        if (ah != null)
                        {
                            ah.m_cancelEvent.Set();
                        }
                    }
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// call from executing code to determine if abort signalled.
        /// </summary>
        public virtual bool abortRequested()
        {
            bool bRetVal = false;

            lock (this)
            {
                if ((Guid.Empty != runningGuid) && (abortingGuid == runningGuid))
                {
                    // This runs on every poll that sees the abort, not only the first, so polling
                    // loops repeat the latch write each time.
                    EndPointManager.GetInstance().setLatches(4212u, 4u, 1, 1, 0u);

                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Called by a thread to get an event handle that signals when the current thread should abort.
        /// </summary>
        public AutoResetEvent getAbortEvent(ref bool abortState)
        {
            lock (this)
            {
                // Set covers an abort that came before the caller started waiting. Reset clears a
                // stale signal from an earlier abort. Being an AutoResetEvent, each Set releases
                // one waiter.
                abortState = abortRequested();
                if (abortState)
                {
                    m_cancelEvent.Set();
                }
                else
                {
                    m_cancelEvent.Reset();
                }

                m_eventInUse = true;
                // Every getAbortEvent must be paired with one releaseAbortEvent. The flag clears
                // only when the count returns to zero.
                ++m_InUseCount;
            }

            return m_cancelEvent;
        }

        /// <summary>
        /// Called by a thread who has already called getAbortEvent to tell
        /// the handler we are done with it.
        /// </summary>
        public void releaseAbortEvent()
        {
            lock (this)
            {
                --m_InUseCount;

                if (0 == m_InUseCount)
                {
                    m_eventInUse = false;
                }
            }
        }



        /// <summary>
        /// Called by a thread to get an event handle that signals when the current 
        /// thread should abort. New version passes IntPtr handle for .Net 4.5.2 compatability.
        /// Existing wrappers compatible with original AutoResetEvent version.
        /// </summary>
        public IntPtr getAbortEventHandle(ref bool abortState)
        {
            IntPtr hRetVal;

            lock (this)
            {
                bool NotUsed = true;

                abortState = abortRequested();
                if (abortState)
                {
                    m_cancelEvent.Set();
                }
                else
                {
                    m_cancelEvent.Reset();
                }

                // The add-ref keeps the native handle open while the caller holds the raw IntPtr.
                // It must be balanced by exactly one releaseAbortEventHandle, which also does the
                // count bookkeeping.
                m_cancelEvent.SafeWaitHandle.DangerousAddRef(ref NotUsed);

                hRetVal = m_cancelEvent.SafeWaitHandle.DangerousGetHandle();

                m_eventInUse = true;
                ++m_InUseCount;
            }

            return hRetVal;
        }





        /// <summary>
        /// Called by a thread who has already called getAbortEventHandle to tell
        /// the handler we are done with it.
        /// </summary>
        public void releaseAbortEventHandle()
        {
            lock (this)
            {
                --m_InUseCount;

                if (0 == m_InUseCount)
                {
                    m_eventInUse = false;
                }

                m_cancelEvent.SafeWaitHandle.DangerousRelease();
            }
        }




        #endregion


        #region Internal cross-object manipulation

        internal void AddParallelHandler(IPhysicsAbortHandler newHandler)
        {
            lock (this)
            {
                m_ParallelHandlers.Add(newHandler);
            }
        }

        internal void RemoveParallelHandler(IPhysicsAbortHandler oldHandler)
        {
            lock (this)
            {
                // Add allows duplicates, and Remove drops only the first match.
                if (m_ParallelHandlers.Contains(oldHandler))
                {
                    m_ParallelHandlers.Remove(oldHandler);
                }
            }
        }

        #endregion
    }

#endregion


#region Timed Out Abort Handler Subclass

    /// <summary>
    /// Implements an abort handler that is derived from a parent (not parallel) for use
    /// in longer procedures that have IO timeouts that need to be overridden.
    /// </summary>
    public class TimedAbortHandler : AbortHandler, IDisposable
    {
        private AbortHandler m_ParentAbortHandler = null;
        private System.Threading.Timer m_AutoTimer;
        private bool m_TimedOut;
        private bool m_Disposed = false;

        #region Constructors
        public TimedAbortHandler(AbortHandler parentIn, TimeSpan timeOut)
        {
            m_ParentAbortHandler = parentIn;
            // The guid is copied once here, so this handler follows the test that was running at
            // construction.
            runningGuid = m_ParentAbortHandler.CurrentRunningGuid;

            // Registering lets the parent's doAbort set this handler's event. The parent's list
            // keeps this object reachable, so it must be disposed to unregister.
            m_ParentAbortHandler.AddParallelHandler(this);

            // This constructor leaves the timer stopped, so the callback cannot run before
            // m_TimedOut is initialised.
            m_AutoTimer = new System.Threading.Timer(this.DoAutoTimeout);
            m_TimedOut = false;

            m_Disposed = false;

            // An infinite period makes the timer fire once, timeOut after construction.
            m_AutoTimer.Change(timeOut, TimeSpan.FromMilliseconds(Timeout.Infinite));
        }

        ~TimedAbortHandler()
        {
            Dispose(false);
        }

        #endregion

        #region Dispose pattern


        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_Disposed)
            {
                return;
            }

            // The finalizer path does nothing, because the timer and the parent's list are managed
            // objects.
            if (disposing)
            {
                m_AutoTimer.Dispose();
                m_ParentAbortHandler.RemoveParallelHandler(this);

                m_Disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Override parent version to signal both parent (for explicit external abort)
        /// and self (if internal timeout).
        /// </summary>
        public override bool abortRequested()
        {
            bool bRetVal = false;

            lock (this)
            {
                // This takes the parent's lock while holding this one, so code must not take them
                // in the reverse order. Inherited getAbortEvent calls this override, so a
                // timed-out child hands back a signalled event.
                if (m_TimedOut || m_ParentAbortHandler.abortRequested())
                {
                    bRetVal = true;
                }
            }

            return bRetVal;
        }

        /// <summary>
        /// Different indication independent of child abort status
        /// </summary>
        public bool TimedOut
        {
            // This is true only for this handler's own timeout, which lets callers tell it apart
            // from an abort of the parent.
            get
            {
                bool bRetVal;
                lock (this)
                {
                    bRetVal = m_TimedOut;
                }

                return bRetVal;
            }
        }

        /// <summary>
        /// Callback for the timing thread to do its time out
        /// </summary>
        private void DoAutoTimeout(object state)
        {
            if (m_Disposed)
            {
                return;
            }

            lock (this)
            {
                // set the flag
                m_TimedOut = true;

                // A timeout sets only this handler's event. It records no aborting guid, so the
                // parent and sibling handlers are not affected.
                if (m_eventInUse)
                {
                    m_cancelEvent.Set();    // signal the cancel event if the client has requested the abort event handle
                }
            }
        }
    }
#endregion
}
