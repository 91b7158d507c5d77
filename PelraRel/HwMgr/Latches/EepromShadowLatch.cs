using HwMgr.Addresses.Eeprom;

namespace HwMgr.Latches
{
    /// <summary>
    /// EEPROM latch whose contents are mirrored into a register latch (the shadow, named by the
    /// device file's shadow element; the first EEPROM's extension string is appended), so the
    /// hardware that uses the value sees each successful write at once.
    /// </summary>
    public class EepromShadowLatch : EepromLatch
    {
        private Latch m_ShadowLatch;

        public EepromShadowLatch(string nameIn, IEepromAddress[] addrIn, uint byteOffsetIn, uint byteCountIn, EepromLatch.Header isHeaderIn, object lockIn)
            : base(nameIn, addrIn, byteOffsetIn, byteCountIn, isHeaderIn, lockIn)
        {
            m_ShadowLatch = null;
        }

        public string ShadowName { get; set; }

        /// <summary>
        /// Writes the EEPROM; when that succeeds, the same bytes go to the shadow latch. A shadow
        /// that can't be found yet is looked up again on the next write.
        /// </summary>
        public override bool Set(int byteCount, byte[] srcPtr, int startOffset = 0)
        {
            if (!base.Set(byteCount, srcPtr, startOffset))
            {
                return false;
            }

            if (m_ShadowLatch == null && ShadowName != null)
            {
                m_ShadowLatch = HardwareManager.Instance.GetLatch(ShadowName + m_Addr[0].ExtensionString);
            }
            if (m_ShadowLatch != null)
            {
                return m_ShadowLatch.Set(byteCount, srcPtr);
            }
            return true;
        }
    }
}
