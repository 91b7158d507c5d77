using System;

namespace HwMgr.Latches
{
    public class LatchBase
    {
        private object m_LockObject;
        private string m_Name;
        private string m_ExceptionMsg;
        private bool m_ExceptionReported;

        public LatchBase(string nameIn)
        {
            m_Name = nameIn;
            // No lock object is given, so ResourceLock returns null for latches built this way.
            m_LockObject = null;
        }

        public LatchBase(string nameIn, object lockIn)
        {
            m_Name = nameIn;
            m_LockObject = lockIn;
        }

        public string Name
        {
            get { return m_Name; }
        }

        public virtual bool reportErrors
        {
            get{ return true; }
        }

        public string LastException
        {
            // Read once: the first read after LogException returns the stored message and marks it
            // reported, and later reads clear it and return empty. Before anything is logged, the
            // first read returns null.
            get
            {
                if (m_ExceptionReported)
                {
                    m_ExceptionMsg = string.Empty;
                }
                m_ExceptionReported = true;
                return m_ExceptionMsg;
            }
        }

        protected object ResourceLock
        {
            get { return m_LockObject; }
        }

        /// <summary>
        /// Stores the message as unreported, then always throws it, so code calling this never
        /// continues past the call.
        /// </summary>
        protected void LogException(string exception)
        {
            m_ExceptionMsg = exception;
            m_ExceptionReported = false;
            throw new Exception(exception);
        }

    }
}
