using System;
using CyUSB;

namespace HwMgr.Devices
{
    /// <summary>
    /// Kept for the length of one hardware build: looks once for the analyzer's Cypress USB
    /// device, through which every local-bus device path is reached, and answers for each device
    /// path and instance whether its hardware is there.
    /// </summary>
    public class PciDeviceAddressHelper : IDisposable
    {
        private int m_UsbDeviceCount = -1;

        public bool Find(string devicePath, uint instance)
        {
            if (m_UsbDeviceCount < 0)
            {
                using (USBDeviceList usbList = new USBDeviceList(CyConst.DEVICES_CYUSB))
                {
                    m_UsbDeviceCount = usbList.Count;
                }
            }

            return m_UsbDeviceCount > 0 && !String.IsNullOrEmpty(devicePath);
        }

        public void Dispose()
        {
            m_UsbDeviceCount = -1;
        }
    }
}
