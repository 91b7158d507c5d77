using HwMgr.Devices;
using System;
using System.Collections.Generic;

namespace HwMgr
{
    /// <summary>
    /// For NTB devices that have hot plug support this class is required to map the PcDeviceStrings
    /// to the respective PciDevices.  The capabilities structure is at the top of the hierarchy for
    /// the hot plug PciDevices, so it must be inactive at the start and then have a process hook called
    /// on it when it is removed.  When this device is hooked all the children begin active.  
    /// </summary>
    public static class PciNtbDeviceMapper
    {
        /// <summary>
        /// Map the given pcie device string to the pci device tree that we have in memory
        /// </summary>
        /// <param name="path">The path that the device is located at</param>
        /// <param name="pciDevices">Connected PciDevices we can to check against</param>
        /// <returns>The pci device if found, null otherwise</returns>
        public static PciDevice MapDevice(PciDeviceString path, List<HardwareDevice> pciDevices)
        {
            // Only PciDevice entries whose extension info is a hot-plug enabled
            // NonTransparentBridgeDevice are matched; the first match wins.
            for (var devIdx = 0; devIdx < pciDevices.Count; ++devIdx)
            {
                if (!(pciDevices[devIdx] is PciDevice))
                {
                    continue;
                }

                var pciDev = pciDevices[devIdx] as PciDevice;
                var nti = pciDev.ExtensionInfo as NonTransparentBridgeDevice;

                if (nti == null)
                {
                    continue;
                }

                if (!nti.IsHotplugEnabled())
                {
                    continue;
                }

                // HotplugIsMe decides the match from the path; devices whose extension info is not
                // built yet are skipped, not waited on.
                if (nti.HotplugIsMe(path))
                {
                    return pciDev;
                }
            }
            // Null means no bridge claimed the path, including when the list is empty.
            return null;
        }

        /// <summary>
        /// For Ntb Hot Plug devices.  Scans the list of pciDevices and finds one that is not active.  Inactive
        /// devices are represented by their capabilites structure being unmapped.
        /// </summary>
        /// <param name="pciDevices">connected pci devices</param>
        /// <returns>The inactive PciDevice</returns>
        public static PciDevice FindInactiveDevice(List<HardwareDevice> pciDevices)
        {
            // Same filtering as MapDevice; entries without bridge extension info are passed over.
            for (var devIdx = 0; devIdx < pciDevices.Count; ++devIdx)
            {
                if (!(pciDevices[devIdx] is PciDevice))
                {
                    continue;
                }

                var pciDev = pciDevices[devIdx] as PciDevice;
                var nti = pciDev.ExtensionInfo as NonTransparentBridgeDevice;

                if (nti == null)
                {
                    // Haven't built the extension info yet...
                    continue;
                }

                if (!nti.IsHotplugEnabled())
                {
                    continue;
                }


                // A device counts as inactive when hot plug is active but HotplugDevicePresent
                // reports it absent; the first such device is returned.
                if (nti.HotPlugActive)
                {
                    // These capablilty pointers are used on "hot plug events" to discover the link splits.
                    if (!nti.HotplugDevicePresent(pciDev.DeviceId, false))
                    {
                        return pciDev;
                    }
                }
            }

            // Null when every hot-plug bridge reports its device present, or the list holds none.
            return null;
        }

        /// <summary>
        /// Is the hotplug feature active for the given PciDevice
        /// </summary>
        /// <param name="device">The device to be tested</param>
        /// <returns>True if the hotplug feature is active</returns>
        public static Boolean HotPlugActive(PciDevice device)
        {
            // The cast yields null for a device without bridge extension info, so the next line
            // throws NullReferenceException; callers must pass a bridge device.
            var bridge = device.ExtensionInfo as NonTransparentBridgeDevice;
            return bridge.HotPlugActive;
        }
    }
}
