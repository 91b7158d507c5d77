using System;

namespace ObreTra.Communication.Event
{
    /// <summary>
    /// A client went away; AddressPort is its "ip:port".
    /// </summary>
    public class DisconnectionEvent : EventArgs
    {
        public string AddressPort { get; set; }
    }
}
