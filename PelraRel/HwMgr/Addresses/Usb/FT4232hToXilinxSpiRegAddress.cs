/*
 * Combines a fixed register number and a shifted data field into one word, then sends that word
 * with the parent class's Xilinx SPI write. Init derives the masks from the XML-set properties and
 * must run before any write; until it does, both masks are zero and every write sends zero. All
 * reads throw.
 */
using System;

using HwMgr.Devices;

namespace HwMgr.Addresses.Usb {
    /// <summary>
    /// Address for access to a register that contains a register number and the data to be written to that register.
    /// e.g.: In one register the upper nibble contains the register number and the lower nibble contains the data
    /// that will be written to that register specified by the register number.
    /// </summary>
    [XmlType("FtdiUsbToXilinxSpiReg")]
    public class FT4232hToXilinxSpiRegAddress : FT4232hToXilinxSpiAddress {
        #region Member Variables
        /// <summary>
        /// Register number already masked to RegisterWidth bits and shifted to RegisterStart; it is
        /// ORed unchanged into every written word.
        /// </summary>
        protected int m_RegisterMask;
        protected int m_DataShift;
        /// <summary>
        /// DataWidth one-bits shifted up to DataStart, marking which bits of the written word carry
        /// data.
        /// </summary>
        protected int m_DataMask;
        #endregion //Member Variables

        public FT4232hToXilinxSpiRegAddress(HardwareDevice devIn) : base(devIn) { }
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

        [XmlProperty("register")]
        public int RegisterNum { get; set; }

        [XmlProperty("registerstart")]
        public int RegisterStart { get; set; }

        [XmlProperty("registerwidth")]
        public int RegisterWidth { get; set; }

        [XmlProperty("datastart")]
        public int DataStart { get; set; }

        [XmlProperty("datawidth")]
        public int DataWidth { get; set; }


        public override void Init() {
            base.Init();

            m_DataShift = DataStart;

            // Example: RegisterNum 5, RegisterWidth 4, RegisterStart 4, DataStart 0 and DataWidth
            // 4 give m_RegisterMask 0x50 and m_DataMask 0x0F. Int shift counts are taken modulo
            // 32, so a width of 32 yields a mask of zero.
            int regMask = ((1 << RegisterWidth) - 1);
            m_RegisterMask = (RegisterNum & regMask) << RegisterStart;

            int dataMask = ((1 << DataWidth) - 1);
            m_DataMask = dataMask << m_DataShift;
        }

        protected override void vread(out byte rtrn) {
            throw new System.Exception("FT4232hToXilinxSpiRegAddress::vread is unsupported");
        }
        protected override void vread(out ushort rtrn) {
            throw new System.Exception("FT4232hToXilinxSpiRegAddress::vread is unsupported");
        }
        protected override void vread(out uint rtrn) {
            throw new System.Exception("FT4232hToXilinxSpiRegAddress::vread is unsupported");
        }
        protected override void vread(out ulong rtrn) {
            throw new System.Exception("FT4232hToXilinxSpiRegAddress::vread is unsupported");
        }
        protected override void vwrite(byte value, uint bitEnable = 0) {
            // The base overload receives the already merged value, so the parent's width-based
            // widening applies to the merged word.
            byte regValue = CreateRegisterValue(value);
            base.vwrite(regValue, 0);
        }
        protected override void vwrite(ushort value, uint bitEnable = 0) {
            ushort regValue = CreateRegisterValue(value);
            base.vwrite(regValue, 0);
        }
        protected override void vwrite(uint value, uint bitEnable = 0) {
            uint regValue = CreateRegisterValue(value);
            base.vwrite(regValue, 0);
        }
        protected override void vwrite(ulong value, uint bitEnable = 0) {
            ulong regValue = CreateRegisterValue(value);
            base.vwrite(regValue, 0);
        }

        #region Helper Functions
        byte CreateRegisterValue(byte value) {
            // With the example masks, writing 0x13 gives ((0x13 << 0) & 0x0F) | 0x50 = 0x53; data
            // bits above DataWidth are dropped.
            return (byte)(((value << m_DataShift) & m_DataMask) | m_RegisterMask);
        }
        ushort CreateRegisterValue(ushort value) {
            return (ushort)(((value << m_DataShift) & m_DataMask) | m_RegisterMask);
        }
        uint CreateRegisterValue(uint value) {
            return (uint)(((value << m_DataShift) & m_DataMask) | m_RegisterMask);
        }
        ulong CreateRegisterValue(ulong value) {
            return ((value << m_DataShift) & (ulong)m_DataMask) | (uint)m_RegisterMask;
        }

        /// <summary>
        /// Reverse of CreateRegisterValue for the data field: 0x53 yields 0x3.
        /// </summary>
        byte ExtractData(byte regValue) {
            return (byte)((regValue & m_DataMask) >> m_DataShift);
        }
        ushort ExtractData(ushort regValue) {
            return (ushort)((regValue & m_DataMask) >> m_DataShift);
        }
        uint ExtractData(uint regValue) {
            return (uint)((regValue & m_DataMask) >> m_DataShift);
        }
        ulong ExtractData(ulong regValue) {
            return (regValue & (uint)m_DataMask) >> m_DataShift;
        }
        #endregion //Helper Functions
    }
}
