using System;

namespace ObreTra.Communication.Event
{
    /// <summary>
    /// A client connected; Address is its "ip:port".
    /// </summary>
    public class LinkEvent : EventArgs
    {
        public string Address { get; set; }
    }
}
