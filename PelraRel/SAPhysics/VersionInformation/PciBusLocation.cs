/*
 * Location that names a device and an instance number, serialized on top of AssemblyLocation. Its
 * serialization constructor and GetObjectData first run the base versions. They then read or write
 * "PciBusLocation+m_DeviceName" and "PciBusLocation+m_Instance". PciBusLocation1 returns the
 * object itself.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;


namespace PelraRel.SAPhysics.VersionInformation
{
    [Serializable]
    public class PciBusLocation : AssemblyLocation, IPciBusLocation, ISerializable
    {
        private IPciBusLocation m_PciBusLocation1;

        private string m_DeviceName;

        private int m_Instance;

        public IPciBusLocation PciBusLocation1
        {
            get
            {
                return this.m_PciBusLocation1;
            }
        }

        public string DeviceName
        {
            get
            {
                return this.m_DeviceName;
            }
            set
            {
                this.m_DeviceName = value;
            }
        }

        public int Instance
        {
            get
            {
                return this.m_Instance;
            }
            set
            {
                this.m_Instance = value;
            }
        }

        public PciBusLocation()
        {
            this.m_PciBusLocation1 = this;
        }

        public PciBusLocation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.m_PciBusLocation1 = this;
            this.m_DeviceName = info
                .GetString("PciBusLocation+m_DeviceName");
            // GetInt32 throws when the key is missing, so both keys must be present to read an
            // instance.
            this.m_Instance = info.GetInt32("PciBusLocation+m_Instance");
        }

        /// <summary>
        /// Declared with new, this hides the base method. Because the class lists ISerializable
        /// again, the formatter's interface call reaches this version, which chains to the base
        /// before adding its two keys.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand,
            SerializationFormatter = true)]
        public new void GetObjectData(SerializationInfo info,
            StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("PciBusLocation+m_DeviceName", this.m_DeviceName);
            info.AddValue("PciBusLocation+m_Instance", this.m_Instance);
        }
    }
}
