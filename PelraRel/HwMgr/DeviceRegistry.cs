using System;
using System.Collections.Generic;
using System.Linq;
using HwMgr.Devices;
using System.Collections.Concurrent;
using Cypress_USB_LIB;


namespace HwMgr
{
    /// <summary>
    /// Keeps the online device list and a separate offline list; a device moves from offline to
    /// online only through BringOnline.
    /// </summary>
    public class DeviceRegistry
    {
        /// <summary>
        /// Assemblies stored in the registry
        /// </summary>
        List<HardwareDevice> m_Registry = new List<HardwareDevice>();

        /// <summary>
        /// Assemblies which have been removed from the registry
        /// </summary>
        List<HardwareDevice> m_OfflineDevices = new List<HardwareDevice>();

        /// <summary>
        /// Constructor, clears the assembly list
        /// </summary>
        public DeviceRegistry()
        {
            m_Registry.Clear();
        }

        /// <summary>
        /// Accessor property for the assembly list
        /// </summary>
        public List<HardwareDevice> Devices
        {
            // Returns the live list, so callers that modify it change the registry itself.
            get { return m_Registry; }
        }

        /// <summary>
        /// Accessor property for the removed assemblies list
        /// </summary>
        public List<HardwareDevice> OfflineDevices
        {
            get { return m_OfflineDevices; }
        }

        /// <summary>
        /// Add an assembly to the registry
        /// </summary>
        /// <param name="assy">assembly to add</param>
        /// <returns>true on success</returns>
        public bool AddDevice(HardwareDevice assy)
        {
            if (assy != null)
            {
                try
                {
                    m_Registry.Add(assy);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Methods to add an offline assembly. Adds the specified assembly to the offline registry
        /// </summary>
        /// <param name="assy">assembly to add to the offline list</param>
        /// <returns>true, always</returns>
        public bool AddOfflineDevice(HardwareDevice assy)
        {
            // Accepts null and duplicates, and never fails.
            m_OfflineDevices.Add(assy);
            return true;
        }

        /// <summary>
        /// Brings the specified assemblies online. This removes them from the offline registry, marks them as built
        /// and puts them in the main online registry
        /// </summary>
        /// <param name="newAssemblies"></param>
        /// <returns>false if an assembly is already online or not in the offline registry</returns>
        public bool BringOnline(IList<HardwareDevice> newAssemblies)
        {
            // Stops at the first failing device, so devices handled before it stay online and the
            // rest stay offline.
            foreach (HardwareDevice newAssembly in newAssemblies)
            {
                // A device already online makes the whole call return false, even if it is also in
                // the offline list.
                if (m_Registry.Contains(newAssembly)) return false;
                if (!m_OfflineDevices.Remove(newAssembly)) return false;
                // Marks the device as built so DeleteUnsupported keeps it.
                newAssembly.HardwareBuilt = true;
                m_Registry.Add(newAssembly);
            }
            return true;
        }

        /// <summary>
        /// Finds and returns the first USB assembly in the registry which has the specified device
        /// </summary>
        /// <param name="dev">device string to search for</param>
        /// <returns></returns>
        public UsbDevice FindUsbDevice(DeviceString dev)
        {
            UsbDevice usbDev = null; // return value

            // Only UsbDevice entries are compared, matched by Identifier against dev.Device;
            // returns null when none matches.
            IEnumerable<UsbDevice> query = from UsbDevice device in (from HardwareDevice hwDevice in m_Registry where hwDevice is UsbDevice select hwDevice).ToList()
                                           where device.Identifier == dev.Device
                                           select device;

            usbDev = query.FirstOrDefault();

            return usbDev;
        }

        /// <summary>
        /// Finds and returns the first NT Bridge using the supplied device string
        /// </summary>
        /// <param name="dev">device string to search for</param>
        /// <returns>the device, or null if not found</returns>
        /// <remarks>this function is used when we are only interested in the devices DeviceManager name (e.g, DDR903), and don't care about that devices (PCI) VID or DID</remarks>
        public PciDevice FindNtbDevice(PciDeviceString dev)
        {
            PciDevice pciDev = null; // return value

            // Matches only PCI devices whose extension is a non-transparent bridge, comparing by
            // device string so PCI vendor and device IDs play no part.
            pciDev = (from PciDevice device in (from HardwareDevice hwDevice in m_Registry
                                                where hwDevice is PciDevice select hwDevice).ToList() where device.ExtensionInfo is NonTransparentBridgeDevice && (device.ExtensionInfo as NonTransparentBridgeDevice).DeviceString == dev
                      select device).FirstOrDefault();

            return pciDev;
        }

        /// <summary>
        /// Delete the assembly from the list
        /// </summary>
        /// <param name="assy"></param>
        /// <returns></returns>
        public bool DeleteDevice(HardwareDevice assy)
        {
            bool rtnVal = false;
            // Removes only the first matching entry; null returns false, unlike RemoveDevice.
            if (assy != null) rtnVal = m_Registry.Remove(assy);
            return rtnVal;
        }

        /// <summary>
        /// Remove an assembly from the registry
        /// </summary>
        /// <param name="assy">assembly to delete</param>
        /// <returns>true on success</returns>
        public bool RemoveDevice(HardwareDevice assy)
        {
            bool rtnVal = false;
            if (assy != null)
                rtnVal = m_Registry.Remove(assy);
            else rtnVal = true;
            return rtnVal;
        }

        /// <summary>
        /// Delete unsupported devices from the registry, i.e. every device whose hardware has not been built
        /// </summary>
        public void DeleteUnsupported()
        {
            // Unbuilt devices are collected first and removed afterwards, because removing from
            // m_Registry while enumerating it would throw.
            List<HardwareDevice> assemblyList = new List<HardwareDevice>();

            foreach (HardwareDevice registryAssembly in m_Registry)
            {
                if (registryAssembly.HardwareBuilt == false)
                    assemblyList.Add(registryAssembly);
            }
            foreach (HardwareDevice registryAssembly in assemblyList)
                m_Registry.Remove(registryAssembly);
        }

        /// <summary>
        /// Copies the online devices into trgt only when trgt is empty; a non-empty target returns
        /// false and is left unchanged.
        /// </summary>
        public bool CopyDevices(ref List<HardwareDevice> trgt)
        {
            bool rtnVal = false;

            if (trgt.Count == 0)
            {
                rtnVal = true;
                foreach (HardwareDevice device in m_Registry)
                {
                    try
                    {
                        trgt.Add(device);
                    }
                    catch
                    {
                        // On a failed add the target is emptied so the caller never gets a partial
                        // copy.
                        trgt.Clear();
                        rtnVal = false;
                        break;
                    }
                }
            }
            return rtnVal;
        }
    }
}
