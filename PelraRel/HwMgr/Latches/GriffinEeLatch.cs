/*
 * Wraps every EEPROM Get and Set in a switch of a separate control latch. Before the access, that
 * latch is driven to SafeState and then EepromReadWrite; afterwards, to SafeState and then
 * RealTimeControl. The control latch is looked up by its name plus the first address's extension
 * string and cached. If the lookup finds nothing, the access goes ahead unswitched, and the lookup
 * is tried again on the next call.
 */
using HwMgr.Addresses;

namespace HwMgr.Latches
{
    public class GriffinEeLatch : EepromLatch
    {
        #region Constants
        private const byte EepromReadWrite = 0;
        private const byte RealTimeControl = 1;
        private const byte SafeState = 3;
        #endregion

        #region Member Variables
        /// <summary>
        /// Null until the first successful lookup. Once it is found it is kept, so changing
        /// RtcmLatchName afterwards does not switch to a different latch.
        /// </summary>
        private Latch m_RtcmLatch;
        private string m_RtcmLatchName;
        #endregion

        public GriffinEeLatch(string nameIn, Addresses.Eeprom.IEepromAddress[] addrIn, uint byteOffsetIn, uint byteCountIn, EepromLatch.Header isHeaderIn, object lockIn)
            :base(nameIn, addrIn, byteOffsetIn, byteCountIn, isHeaderIn, lockIn)
        {
            // Default base name; the first address's ExtensionString is appended to it at lookup
            // time.
            m_RtcmLatchName = "LO_DB CTRL_RTCM_SELECT";
            m_RtcmLatch = null;
        }

        #region Property Accessors
        [XmlProperty("RtcmLatchName")]
        public string RtcmLatchName
        {
            get { return m_RtcmLatchName; }
            set { m_RtcmLatchName = value; }
        }
        #endregion

        #region Data Access
        /// <summary>
        /// The finally block puts the control latch back to RealTimeControl even if the write path
        /// throws.
        /// </summary>
        public override bool Set(int byteCount, byte[] srcPtr, int startOffset = 0)
        {
            SetRtcmLatchBeforeReadWrite();
            try 
            {
                base.Set(byteCount, srcPtr, startOffset);
            }
            finally
            {
                SetRtcmLatchAfterReadWrite();
            }
            return true;
        }

        /// <summary>
        /// Uses the same bracketing as Set, around the base read.
        /// </summary>
        public override bool Get(int byteCount, byte[] trgtPtr, int startOffset = 0)
        {
            SetRtcmLatchBeforeReadWrite();
            try
            {
                base.Get(byteCount, trgtPtr, startOffset);
            }
            finally
            {
                SetRtcmLatchAfterReadWrite();
            }
            return true;
        }

        #endregion

        #region Protected Helper Methods

        protected void SetRtcmLatchBeforeReadWrite()
        {
            // Get RTCM Latch.
            if (m_RtcmLatch == null)
            {
                m_RtcmLatch = HardwareManager.Instance.GetLatch(m_RtcmLatchName + m_Addr[0].ExtensionString);
            }

            // Set RTCM Latch to 0.
            if (m_RtcmLatch != null)
            {
                // The constants are bytes, so Latch.Set(byte, bool) is used, and a locked control
                // latch skips these writes. Passing through SafeState means these methods never
                // switch directly between EepromReadWrite and RealTimeControl.
                m_RtcmLatch.Set(SafeState, false);      // First to safe state
                m_RtcmLatch.Set(EepromReadWrite, false);
            }
        }

        protected void SetRtcmLatchAfterReadWrite()
        {
            // Reset the RTCM latch back to 1.
            if (m_RtcmLatch != null)
            {
                m_RtcmLatch.Set(SafeState, false); // First to safe state
                m_RtcmLatch.Set(RealTimeControl, false);
            }
        }

        #endregion
    }
}
