using System;

namespace HwMgr.Addresses
{
    /// <summary>
    /// One serial-bus wire packet of a deferred (echo) write: the bus command word, the width in
    /// bits of the value it carries, and the value. A value type, so a packet reused after
    /// List.Add leaves the added copy untouched.
    /// </summary>
    public struct DataPacket
    {
        public UInt16 ControlSBusWidth;
        public UInt16 ControlSBusCtrl;
        public UInt64 Data;
    }
}
