using System.Collections.Generic;
using HwMgr.Devices;
using System;

namespace HwMgr
{
    /// <summary>
    /// Provides the linkage to the UsbDevice for the types that use it. To avoid
    /// current issues and scanning for types having linux usb device specification
    /// issues we do a one time scan of the usb bus to collect any UsbDevice.
    /// </summary>
    public class UsbScanner
    {
        // The singleton object that is available via the static
        // properties construct
        private static UsbScanner m_Scanner;

        // Dictionary of devices available for connection.
        // Looking  for a string like 0x03EA_Feldspar_Impulse_GEN3. i.e.
        // vendor id: Device: Optional modifies. This string must be unique for all.
        // modifiers should be omitted in UI
        private readonly Dictionary<String, List<UsbDevice>> m_Devices;

        private UsbScanner()
        {
            m_Devices = new Dictionary<string, List<UsbDevice>>();
        }

        public Dictionary<String, List<UsbDevice>> Devices
        {
            get { return m_Devices; }
        }

        /// <summary>
        /// Get UsbScanner singleton instance
        /// </summary>
        public static UsbScanner Instance
        {
            get
            {
                // Lazy creation without locking; two threads may build separate instances on first
                // access.
                if (m_Scanner == null)
                {
                    m_Scanner = new UsbScanner();
                }

                return m_Scanner;
            }
        }

        /// <summary>
        /// How many usb devices were found
        /// </summary>
        public Int32 Count
        {
            // Counts distinct identifiers, not devices; two devices sharing an identifier count
            // once.
            get { return m_Devices.Count; }
        }

        /// <summary>
        /// Add the given UsbDevice to the list
        /// </summary>
        /// <param name="newDevice">A Usb device found during scan</param>
        public void AddDevice(UsbDevice newDevice)
        {
            // Devices with the same Identifier are grouped under one key in arrival order.
            var id = newDevice.Identifier;
            List<UsbDevice> usbList;

            if (!m_Devices.TryGetValue(id, out usbList))
            {
                usbList = new List<UsbDevice>();
                m_Devices[id] = usbList;
            }
            usbList.Add(newDevice);
        }

        /// <summary>
        /// Connect to the one of the found usb device matching the given device string
        /// </summary>
        /// <param name="devStr">Device string</param>
        /// <returns>UsbDevice or NULL</returns>
        public List<UsbDevice> ConnectToDevice(DeviceString devStr)
        {
            List<UsbDevice> usbList;

            // Lookup is by devStr.Device, so it must be in the same form as the Identifier used
            // when adding.
            if (m_Devices.TryGetValue(devStr.Device, out usbList))
            {
                if (usbList.Count == 0)
                {
                    // we are done...
                    return null;
                }

                // Only the first device in the list is connected, yet the whole list is returned.
                usbList[0].ConnectToUsbDevice(devStr);
                return usbList;
            }
            return null;
        }

        /// <summary>
        /// Release the usb device
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        public bool DisconnectDevice(UsbDevice device)
        {
            // The check uses only the key; the device is released even if it is not in that key's
            // list, and it stays in the dictionary.
            if (m_Devices.ContainsKey(device.DeviceString.Device))
            {
                // HardwareBuilt is cleared before removal so the device does not count as built
                // afterwards.
                device.HardwareBuilt = false;
                device.RemoveUsbDevice();
                return true;
            }
            return false;
        }
    }
}
