/*
 * Stands in for a configuration eeprom without touching any hardware. MaxAddress reports the fixed
 * 70000 set in the constructor. Write and read do nothing, so a read leaves the target buffer
 * exactly as the caller passed it.
 */
using System.Threading;
using HwMgr.Addresses.Pci;

using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
	public class XilinxConfigEepromVirtualAddress : EepromAddress
	{
        private int m_MaxByteCount;

		public XilinxConfigEepromVirtualAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
        {
            m_MaxByteCount = 70000;
        }

        #region virtual address interface

        public override int MaxAddress
        {
            get { return m_MaxByteCount; }
        }
        #endregion

        #region Intermediate IO Protocols
        /// <summary>
        /// Does nothing for the virtual address.
        /// </summary>
        public override void write( int byteCount, byte[] jtagData, int jtagDataBitCount)
        {
        }

        /// <summary>
        /// Does nothing for the virtual address.
        /// </summary>
        public override void read( int byteCount, byte[] jtagData, int jtagDataBitCount )
        {
        }

        #endregion
	}
}
