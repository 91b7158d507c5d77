// Stand-in for WMI's System.Management.ManagementObject: one instance's named properties.
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementObject
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        public ManagementObject(string name, string description)
        {
            properties["Name"] = name;
            properties["Caption"] = name;
            properties["Description"] = description;
        }

        public object this[string propertyName]
        {
            // An unknown property name gives null in this stub, unlike System.Management, which
            // throws ManagementException.
            get { return properties.TryGetValue(propertyName, out object value) ? value : null; }
        }
    }
}
