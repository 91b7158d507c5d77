using System;

namespace PelraRel.BasebandStudio.Visa
{
    /// <summary>
    /// An instrument named by a VISA resource string. Sessions are raw SCPI sockets, so the
    /// resource has the socket form TCPIP[board]::host::port::SOCKET, e.g.
    /// TCPIP0::192.168.1.20::5025::SOCKET.
    /// </summary>
    public class VisaDeviceResource
    {
        private readonly string m_host;
        private readonly int m_port;

        public VisaDeviceResource(string resourceName)
        {
            string[] parts = resourceName.Split(new[] { "::" }, StringSplitOptions.None);
            if (parts.Length != 4 || !parts[0].StartsWith("TCPIP", StringComparison.OrdinalIgnoreCase)
                || !parts[3].Equals("SOCKET", StringComparison.OrdinalIgnoreCase)
                || !int.TryParse(parts[2], out m_port))
            {
                throw new ArgumentException("Not a TCPIP socket resource: " + resourceName);
            }
            m_host = parts[1];
        }

        public InstrumentIOSession CreateSession()
        {
            return new InstrumentIOSession(m_host, m_port);
        }
    }
}
