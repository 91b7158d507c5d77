/*
 * Precomputes the 16-bit read and write command words for one register and picks the EE command
 * codes or the plain ones. It exposes those words with a fixed no-op command and per-access read
 * and write delays. Only the register's low bit goes into the address field at bit 8, which is
 * ORed with a command code held in the top bits.
 */
using System.Xml.Serialization;

namespace HwMgr.Addresses.Serial
{
    public class AD5232Info
    {
        protected bool m_isEeAddress;

        private const int MaxByteLength = 1;

        private const int AdrsBitShift = 8;
        private const int NopCmdVal = 0x0000;
        /// <summary>
        /// Mask applied to the register number, so only bit 0 reaches the command word and
        /// registers that differ only above bit 0 share commands.
        /// </summary>
        private const int AdrsBits = 1;
        // Instructions: using 8-bit adress in MSB followed by 8-bit RDAC value (MSB to LSB)
        private const int EeWriteCmdVal = 0x3000;
        private const int EeReadCmdVal = 0x9000;
        private const int ReadCmdVal = 0xA000;
        private const int WriteCmdVal = 0xB000;

        private int m_Register;
        private ushort m_ReadCmd;
        private ushort m_WriteCmd;
        private double m_ReadDelay;
        private double m_WriteDelay;

        public AD5232Info(int registerIn, bool eeAdrs)
        {
            m_Register = registerIn;
            m_isEeAddress = eeAdrs;
            // Worked example: register 1 with eeAdrs false gives (1 & 1) << 8 = 0x0100, ORed with
            // 0xA000 to make 0xA100. The write word becomes 0xB100, and with eeAdrs true the words
            // are 0x9100 and 0x3100. Register 2 masks to 0 and gives 0xA000.
            m_ReadCmd = (ushort)(((m_Register & AdrsBits) << AdrsBitShift) | (m_isEeAddress ? EeReadCmdVal : ReadCmdVal));
            m_WriteCmd = (ushort)(((m_Register & AdrsBits) << AdrsBitShift) | (m_isEeAddress ? EeWriteCmdVal : WriteCmdVal));
            m_ReadDelay = 1.3E-3;
            // Only EE addresses get a nonzero write delay; the read delay stays the same for both
            // kinds.
            m_WriteDelay = m_isEeAddress ? 0.1 : 0;
        }

        public ushort ReadCmd
        {
            get
            {
                return m_ReadCmd;
            }
        }

        public ushort WriteCmd
        {
            get
            {
                return m_WriteCmd;
            }
        }

        public ushort NopCmd
        {
            get
            {
                return NopCmdVal;
            }
        }

        public double ReadDelay
        {
            get
            {
                return m_ReadDelay;
            }
        }
        public double WriteDelay
        {
            get
            {
                return m_WriteDelay;
            }
        }
        public int MaxByteAdrs
        {
            get { return 0; }
        }
    }

}
