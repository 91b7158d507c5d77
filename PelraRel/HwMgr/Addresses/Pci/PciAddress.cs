using HwMgr.Devices;

namespace HwMgr.Addresses.Pci
{
    /// <summary>
    /// Base of single-register addresses on a PCI device: the device (null when the address was
    /// built on another kind of device) and the register's offset from the device file.
    /// </summary>
    public abstract class PciAddress : Address
    {
        protected PciDevice m_PciDevice;
        protected PciOffset m_Offset;

        protected PciAddress(HardwareDevice devIn)
            : base(devIn)
        {
            m_PciDevice = devIn as PciDevice;
            m_Offset = new PciOffset(0);
        }

        [XmlProperty("offset")]
        public PciOffset Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        /// <summary>
        /// Function 0 returns the register offset, as the other register addresses do.
        /// </summary>
        public override int Ctrl(int function, ref object data)
        {
            if (function == 0)
                return (int)m_Offset.Value;
            return base.Ctrl(function, ref data);
        }
    }
}
