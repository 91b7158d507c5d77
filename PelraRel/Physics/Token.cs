/*
 * Pairs a new Guid with an optional stack trace and raises Released once, on the first Dispose;
 * later Dispose calls do nothing. Destroy removes all Released handlers before disposing, so it
 * ends the token without notifying anyone.
 */
namespace PelraRel.Physics
{
    using System;
    using System.Diagnostics;

    internal sealed class Token : IDisposable
    {
        private StackTrace m_StackTrace;
        private readonly Guid m_Guid;

        public Token()
            : this(null)
        {
        }
        private bool m_disposed = false;

        public Token(StackTrace stackTrace)
        {
            m_StackTrace = stackTrace;
            m_Guid = Guid.NewGuid();
        }

        public Guid Guid
        {
            get
            {
                return m_Guid;
            }
        }

        public StackTrace StackTrace
        {
            get
            {
                return m_StackTrace;
            }
        }

        public event EventHandler Released;

        public void Destroy()
        {
            Released = null;
            Dispose();
        }

        public void Dispose()
        {
            if (!m_disposed)
            {
                if (Released != null)
                {
                    // The event arguments are null, so handlers must not read them.
                    Released(this, null);
                }

                m_StackTrace = null;

                m_disposed = true;
            }
        }
    }
}
