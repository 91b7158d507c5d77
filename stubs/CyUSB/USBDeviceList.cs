// Stand-in for the CyUSB driver library and the analyzer's USB device behind it:
// the list of attached devices. The stand-in has one device attached, always the same
// object, so a re-enumeration finds the device (and its memory) the project used before.
using System;
using System.Collections.Generic;

namespace CyUSB
{
    public class USBDeviceList : IDisposable
    {
        private readonly List<CyUSBDevice> m_devices = new List<CyUSBDevice>();

        /// <summary>Raised when a device is plugged in; the stand-in device never comes or goes.</summary>
        public event EventHandler DeviceAttached;

        /// <summary>Raised when a device is unplugged; the stand-in device never comes or goes.</summary>
        public event EventHandler DeviceRemoved;

        public USBDeviceList(byte deviceMask)
        {
            if ((deviceMask & CyConst.DEVICES_CYUSB) != 0)
            {
                m_devices.Add(CyUSBDevice.Attached);
            }
        }

        public int Count
        {
            get { return m_devices.Count; }
        }

        public CyUSBDevice this[int index]
        {
            get { return m_devices[index]; }
        }

        /// <summary>Position of the device in the list, 0xFF when it is not in the list.</summary>
        public byte DeviceIndex(CyUSBDevice device)
        {
            int index = m_devices.IndexOf(device);
            return index < 0 ? (byte)0xFF : (byte)index;
        }

        public void Dispose()
        {
            m_devices.Clear();
        }
    }
}
