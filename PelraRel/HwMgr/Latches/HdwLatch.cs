/*
 * Latch whose Lock flag is stored and settable; while it is true, the inherited Set methods skip
 * writing to the address handle. It starts unlocked.
 */
using HwMgr.Addresses;
using HwMgr.AddressHandles;

namespace HwMgr.Latches
{
    public class HdwLatch : Latch
    {
        private bool m_Locked;

        public HdwLatch(string nameIn, AddressHandle addrHandleIn, object lockIn, bool repErrorsIn)
            : base(nameIn, addrHandleIn, lockIn, repErrorsIn)
        {
            m_Locked = false;
        }

        public override bool Lock
        {
            get
            {
                return m_Locked;
            }
            set
            {
                m_Locked = value;
            }
        }
    }
}
