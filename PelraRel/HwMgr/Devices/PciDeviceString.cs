/*
 * Parses the PCI vendor, device, subsystem device and subsystem vendor ids out of the copied
 * string's Device text during construction. Equality and hashing use only those four ids. As a
 * result, two instances whose strings differ only outside these ids compare equal.
 */
using System;
using System.Linq;


namespace HwMgr.Devices
{
    // derived from device strings returned from EnumDeviceInterfaces()
    // looks like "\\?\pci#ven_1172&dev_1&subsys_10001172&rev_00#2&8&48&9&a#{88affc73-b94e-11e4-86f2-60a44c6b84b7}"
    public class PciDeviceString : DeviceString
    {
        string m_PciVendor;
        string m_PciDevice;
        string m_PciSubsystemVendor;
        string m_PciSubsystemDevice;

        public PciDeviceString(DeviceString orig) : base(orig)
        {
            // This must run after the base copy so that Device is already set, since every id
            // getter returns a field filled here.
            BuildIds();
        }

        public string PciVendor
        {
            get { return m_PciVendor; }
        }

        public string PciDevice
        {
            get { return m_PciDevice; }
        }

        public string PciSubsystemVendor
        {
            get { return m_PciSubsystemVendor; }
        }

        public string PciSubsystemDevice
        {
            get { return m_PciSubsystemDevice; }
        }

        /// <summary>
        /// XORs the hashes of the same four ids that Equals compares, so equal objects hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return m_PciVendor.GetHashCode() ^ m_PciDevice.GetHashCode() ^ m_PciSubsystemVendor.GetHashCode() ^ m_PciSubsystemDevice.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Only another PciDeviceString is compared by its ids; any other object falls back to
            // the base comparison.
            if (obj is PciDeviceString)
            {
                PciDeviceString compObj = obj as PciDeviceString;
                return ((m_PciVendor.Equals(compObj.m_PciVendor)) && (m_PciDevice.Equals(compObj.m_PciDevice)) && (m_PciSubsystemVendor.Equals(compObj.m_PciSubsystemVendor)) && (m_PciSubsystemDevice.Equals(compObj.m_PciSubsystemDevice)));
            }
            else
                return base.Equals(obj);
        }

        /// <summary>
        /// Fixed offsets expect Device to begin with "ven_", then "&amp;dev_", then "&amp;subsys_"
        /// and eight hex digits. For "ven_1172&amp;dev_1&amp;subsys_10001172&amp;rev_00", the
        /// vendor runs from index 4 to the '&amp;' at 8, giving "1172". The device starts at 13,
        /// giving "1". The subsystem device starts at 22, giving "1000", and the subsystem vendor
        /// follows, giving "1172".
        /// </summary>
        private void BuildIds()
        {
            string ids = Device;
            int start = 4;
            int end = ids.IndexOf('&');
            m_PciVendor = ids.Substring(start, end - start);

            start = end + 5;
            end = ids.IndexOf('&', start);
            m_PciDevice = ids.Substring(start, end - start);

            // The first four of the eight subsys digits become the subsystem device and the last
            // four become the subsystem vendor.
            start = end + 8;
            end = start + 4;
            m_PciSubsystemDevice = ids.Substring(start, end - start);

            start = end;
            end = start + 4;
            m_PciSubsystemVendor = ids.Substring(start, end - start);
        }
    }
}
