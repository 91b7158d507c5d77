/*
 * Subscribes to a capture-playback request's completion events and lets a caller block until a
 * scan is ready. A Complete event passes the stored screen position and scan count to the caller's
 * callback, then releases one waiter; a BaseComplete event releases a waiter without any callback.
 * Dispose detaches both handlers.
 */
using System;
using System.Threading;

using PelraRel.Physics;
using PelraRel.SAPhysics.CapturePlayback;


namespace windowsTest
{
    public class ExposeScanHandler : IDisposable
    {
        public delegate void ExposeHandler(CompleteEventArgs eventArgs, uint screenPosition, uint numberOfScans);

        public ExposeScanHandler(
            CapturePlaybackRequest request,
            uint screenPositionIn,
            uint numberOfScansIn)
        {
            m_ScreenPosition = screenPositionIn;
            m_NumberOfScans = numberOfScansIn;
            m_Request = request;
            // The wrapped delegates are kept in fields so Dispose can remove the same instances it
            // added.
            m_PlaybackHandler = EventShim.Create(PlaybackHandler);
            m_BaseCompleteEventHandler = PhysicsResultShim.Create(new BaseCompleteEventHandler(BaseCompleted));
            request.Complete += m_PlaybackHandler;
            request.BaseComplete += m_BaseCompleteEventHandler;
            // Starts unsignalled, and each Set releases exactly one WaitOne before resetting, so
            // one signal serves one waiting call.
            m_ScanAvailable = new AutoResetEvent(false);
        }

        public ExposeHandler OnExpose
        {
            set
            {
                m_Handler = value;
            }
        }

        public void WaitForScan()
        {
            m_ScanAvailable.WaitOne();
        }

        void PlaybackHandler(object sender, object args)
        {
            // With no OnExpose callback set, Complete neither reports nor signals, so waiters are
            // released only by BaseComplete.
            if (m_Handler != null)
            {
                m_Handler((CompleteEventArgs)args, m_ScreenPosition, m_NumberOfScans);
                m_ScanAvailable.Set();
            }
        }

        void BaseCompleted(object sender, object args)
        {
            m_ScanAvailable.Set();
        }

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                m_Request.Complete -= m_PlaybackHandler;
                m_Request.BaseComplete -= m_BaseCompleteEventHandler;
            }
        }

        #endregion

        uint m_ScreenPosition;
        uint m_NumberOfScans;
        CapturePlaybackRequest m_Request;
        CompleteEventHandler m_PlaybackHandler;
        BaseCompleteEventHandler m_BaseCompleteEventHandler;
        AutoResetEvent m_ScanAvailable;
        ExposeHandler m_Handler;
    }
}
