using System;

namespace ObreTra.Communication.Event
{
    /// <summary>
    /// Bytes received from one client; Address is the client's "ip:port".
    /// </summary>
    public class ReceiveEvent : EventArgs
    {
        public string Address { get; set; }

        public byte[] Data { get; set; }
    }
}
