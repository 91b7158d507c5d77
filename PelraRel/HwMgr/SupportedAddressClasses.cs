using HwMgr.Addresses;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace HwMgr
{
    /// <summary>
    /// Singleton class that is used internally by the system to map all the existing
    /// address classes and how they may be installed to the configuration file reader
    /// </summary>
    public class SupportedAddressClasses
    {
        private Dictionary<AddressKey, Type> m_AddressClasses;

        public SupportedAddressClasses(List<String> errorList)
        {
            m_AddressClasses = new Dictionary<AddressKey, Type>();
            Type[] types = null;

            try
            {
                // Only types in the assembly that defines IAddress are scanned.
                types = Assembly.GetAssembly(typeof(IAddress)).GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                foreach (Exception ex in e.LoaderExceptions)
                {
                    errorList.Add(ex.Message);
                }
                // On partial load failure each loader message is recorded and the types that did
                // load are still registered.
                types = e.Types ?? new Type[0];
            }

            foreach (Type t in types)
            {
                // Unloaded entries are null in the partial result and are skipped, as are abstract
                // types and interfaces.
                if (t == null || t.IsAbstract || t.IsInterface || !typeof(IAddress).IsAssignableFrom(t))
                {
                    continue;
                }

                // only doing single seems stupid, however: 
                //   http://msdn.microsoft.com/en-us/library/system.attribute.getcustomattributes.aspx
                // gives suggestion for how it should be used..
                XmlTypeAttribute[] xtAttributes = (XmlTypeAttribute[])t.GetCustomAttributes(typeof(XmlTypeAttribute), true);
                // Only the first DeviceType attribute is used; each XmlType attribute registers
                // its own key.
                DeviceType[] dtAttributes = (DeviceType[])t.GetCustomAttributes(typeof(DeviceType), true);

                // On second thought, do need to be able to loop over the tags
                foreach (XmlTypeAttribute xtAttr in xtAttributes)
                {
                    String devType = null;

                    if (dtAttributes.Length != 0)
                    {
                        devType = dtAttributes[0].DeviceTag;
                    }

                    // Because of the loose key equality, a tag with no device type collides with
                    // any device type already registered for that tag.
                    if (m_AddressClasses.ContainsKey(new AddressKey(xtAttr.XmlTag, devType)))
                    {
                        errorList.Add(String.Format("Error duplicate definition for address type {0}, {1}",
                            xtAttr.XmlTag, ((devType == null) ? "" : devType)));
                        // On duplicates the first class registered is kept and the error is
                        // reported.
                        continue;
                    }

                    m_AddressClasses.Add(new AddressKey(xtAttr.XmlTag, devType), t);
                }
            }
        }

        /// <summary>
        /// Returns the given IAddress type that is referenced by the XML define class name (xs:type)
        /// </summary>
        /// <param name="className">The type tag defined in the IAddress <see cref="XMlTypeAttribute"/></param>
        /// <param name="devType">the device type (Ie SPIE, FPGA)</param>
        /// <returns>IAddress matching the given className string, or null</returns>
        public Type GetAddressClass(String className, String devType)
        {
            // A null or empty devType matches any registration of the tag, and the first found
            // wins.
            if (m_AddressClasses.ContainsKey(new AddressKey(className, devType)))
            {
                return m_AddressClasses[new AddressKey(className, devType)];
            }

            return null;
        }

        /// <summary>
        /// Private type for looup in the dictionary
        /// </summary>
        private class AddressKey
        {
            public AddressKey(string xmlTag, string devType)
            {
                XmlTag = xmlTag;
                DeviceType = devType;
            }

            public String XmlTag { get; set; }
            public String DeviceType { get; set; }

            /// <summary>
            /// Equality is not transitive: ("A", null) equals both ("A","X") and ("A","Y"), which
            /// are not equal to each other.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is AddressKey)
                {
                    AddressKey other = obj as AddressKey;

                    // If either value is a NULL then just check the other
                    // if xmlTags are not null
                    if (String.IsNullOrEmpty(XmlTag) || String.IsNullOrEmpty(other.XmlTag))
                    {
                        // Null and empty tags are treated as the same tag.
                        if (String.IsNullOrEmpty(XmlTag) && String.IsNullOrEmpty(other.XmlTag))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (XmlTag.Equals(other.XmlTag))
                    {
                        // An empty device type on either side acts as a wildcard.
                        if (String.IsNullOrEmpty(DeviceType) || String.IsNullOrEmpty(other.DeviceType))
                        {
                            return true;
                        }
                        else if (DeviceType.Equals(other.DeviceType))
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }

                return false;
            }

            public override int GetHashCode()
            {
                // The hash uses only the tag, which keeps it consistent with the device-type
                // wildcard in Equals; null and empty tags hash differently even though Equals
                // treats them as equal.
                return (XmlTag == null ? -1 : XmlTag.GetHashCode());
            }
        }
    }
}
