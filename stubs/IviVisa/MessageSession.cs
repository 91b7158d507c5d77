// Stand-in for the VISA COM library (Ivi.Visa.Interop): the message session object that
// ResourceManager.Open returns, talking to a SimulatedInstrument.
using System;
using System.Runtime.InteropServices;

namespace Ivi.Visa.Interop
{
    internal class MessageSession : IMessage
    {
        internal const int VI_ERROR_TMO = unchecked((int)0xBFFF0015);
        internal const int VI_ERROR_INV_OBJECT = unchecked((int)0xBFFF000E);

        private readonly SimulatedInstrument m_Instrument;
        private bool m_Closed;

        internal MessageSession(SimulatedInstrument instrument)
        {
            m_Instrument = instrument;
            Timeout = 2000;
        }

        public string ResourceName { get { return m_Instrument.Address; } }

        public short HardwareInterfaceType
        {
            get
            {
                string address = m_Instrument.Address.ToUpperInvariant();
                if (address.StartsWith("GPIB")) return 1;
                if (address.StartsWith("ASRL")) return 4;
                if (address.StartsWith("TCPIP")) return 6;
                if (address.StartsWith("USB")) return 7;
                return 0;
            }
        }

        /// <summary>
        /// The timeout is only stored; a read with nothing queued fails at once with VI_ERROR_TMO,
        /// where VISA waits up to this many milliseconds.
        /// </summary>
        public int Timeout { get; set; }

        public void Close()
        {
            m_Closed = true;
        }

        public void WriteString(string data)
        {
            CheckOpen();
            m_Instrument.Write(data);
        }

        public string ReadString(int count)
        {
            CheckOpen();
            string reply = m_Instrument.Read();
            if (reply == null)
            {
                throw new COMException("VI_ERROR_TMO: Timeout expired before operation completed.", VI_ERROR_TMO);
            }
            return reply.Length > count ? reply.Substring(0, count) : reply;
        }

        private void CheckOpen()
        {
            if (m_Closed)
            {
                throw new COMException("VI_ERROR_INV_OBJECT: The given session or object reference is invalid.", VI_ERROR_INV_OBJECT);
            }
        }
    }
}
