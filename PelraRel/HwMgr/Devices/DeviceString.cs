/*
 * Splits a backslash-separated device string into bus, device and ID parts and keeps them, with
 * the full string, in an object whose fields never change after construction. Construct is the
 * public factory, and derived classes can use the protected constructor. The == operator compares
 * only the full string, while Equals and GetHashCode use all four fields.
 */
using System;

namespace HwMgr.Devices
{
    public class DeviceString
    {
        private readonly string m_String;
        private readonly string m_Bus;
        private readonly string m_Device;
        private readonly string m_ID;

        public DeviceString(DeviceString orig)
        {
            m_String = orig.m_String;
            m_Bus = orig.m_Bus;
            m_Device = orig.m_Device;
            m_ID = orig.m_ID;
        }
        protected DeviceString(string str, string bus, string dev, string id)
        {
            m_String = str;
            m_Bus = bus;
            m_Device = dev;
            m_ID = id;
        }

        public string String
        {
            get { return m_String; }
        }

        public string Bus
        {
            get { return m_Bus; }
        }

        public string Device
        {
            get { return m_Device; }
        }

        public string ID
        {
            get { return m_ID; }
        }
        /// <summary>
        /// Splits at the first two backslashes: "PCI\VEN_1\3&amp;1" gives bus "PCI", device "VEN_1"
        /// and ID "3&amp;1"; "USB\ABC" gives ID ""; any later backslashes stay in the ID. Returns
        /// null when the string has no backslash.
        /// </summary>
        static public DeviceString Construct(string str)
        {
            int first = str.IndexOf('\\');

            int secondBackslashPosition = str.IndexOf('\\', first + 1);

            if (first < 0)
            {
                return null;
            }

            string bus;
            string dev;
            string id;

            // A second backslash can only be found after the first, so a found position is at
            // least 1.
            if (secondBackslashPosition > 0)
            {
                int indexOfBusPlusOne = first;
                int subStringdLengthOfInterestFroInterest = (secondBackslashPosition - (first + 1));
                int secondBackslashPositionPlusOne = secondBackslashPosition + 1;

                bus = str.Substring(0, indexOfBusPlusOne);
                dev = str.Substring((first + 1), subStringdLengthOfInterestFroInterest);
                id = str.Substring(secondBackslashPositionPlusOne);
            }
            else
            {
                bus = str.Substring(0, first);
                dev = str.Substring((first + 1));
                id = "";
            }

            return new DeviceString(str, bus, dev, id);
        }

        public static bool operator ==(DeviceString ImpliedObject, DeviceString other)
        {
            if (ReferenceEquals(ImpliedObject, other))
                return true;
            if (ReferenceEquals(ImpliedObject, null) || ReferenceEquals(other, null))
                return false;
            // Only the full strings are compared, with culture-sensitive CompareTo; the split
            // parts are not checked.
            return (ImpliedObject.m_String.CompareTo(other.m_String) == 0);
        }

        public static bool operator !=(DeviceString ImpliedObject, DeviceString other)
        {
            return !(ImpliedObject == other);
        }

        public override int GetHashCode()
        {
            // XORs the hashes of the same four fields that Equals compares.
            return m_String.GetHashCode() ^ m_Bus.GetHashCode() ^ m_Device.GetHashCode() ^ m_ID.GetHashCode();
        }

        // override object.Equals
        public override bool Equals(object obj)
        {
            // A null or non-DeviceString argument goes to object.Equals, which compares
            // references.
            if (obj is DeviceString)
            {
                DeviceString l = (obj as DeviceString);
                // Ordinal comparison of all four fields; for objects built by Construct, the parts
                // follow from the full string.
                return m_String.Equals(l.m_String) && m_Bus.Equals(l.m_Bus) && m_Device.Equals(l.m_Device) && m_ID.Equals(l.m_ID);
            }
            else
                return (base.Equals(obj));
            
        }

        public override string ToString()
        {
            return string.Format("Bus:{0}, Device:{1}, ID:{2}", m_Bus, m_Device, m_ID);
        }
    }
}
