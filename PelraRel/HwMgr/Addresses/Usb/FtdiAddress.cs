/*
 * Abstract base for USB addresses on FTDI devices; it keeps the device cast to FtdiUsbDevice, or
 * null for any other type.
 */
using HwMgr.Devices;

namespace HwMgr.Addresses.Usb {
    public abstract class FtdiAddress : UsbAddress {
        #region Member Variables
        protected FtdiUsbDevice m_UsbDevice;
        #endregion //Member Variables

        public FtdiAddress(HardwareDevice devIn) : base(devIn) {
            m_UsbDevice = devIn as FtdiUsbDevice;
        }
    }
}
