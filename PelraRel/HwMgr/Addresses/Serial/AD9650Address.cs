/*
 * Adds an optional second step to the single-byte write of HMC7043Address. The value goes to the
 * configured register, and when the XML shadow flag is true, a 1 is then written to register 0xFF.
 */
using System;


namespace HwMgr.Addresses.Serial
{
    [XmlType("AD9650")]
    [SimulationType(typeof(RamAddress))]
    class AD9650Address : HMC7043Address
    {
        private bool m_shadowReg;
            
        [XmlProperty("shadow")]
        public bool ShadowedRegister
        {
            get
            {
                return m_shadowReg;
            }
            set
            {
                m_shadowReg = value;
            }
        }

        public AD9650Address(HwMgr.Devices.HardwareDevice devIn, System.Threading.EventWaitHandle abortHandle) : base(devIn, abortHandle) { }

        protected override void vwrite(byte value, UInt32 bitEnable = 0)
        {
            WriteToReg(m_RegNum, value);
            if (m_shadowReg)
            {
                WriteToReg(0xFF, 1);
            }
        }
    }
}
