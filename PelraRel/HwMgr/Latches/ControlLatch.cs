/*
 * Extends Latch with two pass-throughs to its address handle. deferSet forwards a value, a pause
 * and a packet list to DeferWrite, and ioInfo returns what AdrsInfo returns, along with its width.
 */
using System.Collections.Generic;
using HwMgr.AddressHandles;
using HwMgr.Addresses;
using PelraRel.Physics.Logging;

namespace HwMgr.Latches
{
    public class ControlLatch : Latch
    {
        public ControlLatch(string lchName, AddressHandle aHandle, object lockPtr=null, bool errRpt = true): base(lchName, aHandle, lockPtr, errRpt) { }
        public int deferSet(ulong value, int pause, List<DataPacket> stream) { return m_AddrHandle.DeferWrite (value, pause, stream); }
        public int ioInfo(ulong value, int pause, out uint width) { return m_AddrHandle.AdrsInfo(value, pause, out width); }
    }
}
