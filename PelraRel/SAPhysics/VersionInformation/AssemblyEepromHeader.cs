/*
 * Holds one header string and carries it through custom serialization. GetObjectData stores the
 * string under "AssemblyEepromHeader+m_HeaderString", and the serialization constructor reads it
 * back from that key, so the two key strings must stay identical. Both constructors point
 * AssemblyEepromHeader1 at the object itself.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace PelraRel.SAPhysics.VersionInformation
{
    [Serializable]
    public class AssemblyEepromHeader : IAssemblyEepromHeader, ISerializable
    {
        private IAssemblyEepromHeader m_AssemblyEepromHeader1;

        private string m_HeaderString;

        public IAssemblyEepromHeader AssemblyEepromHeader1
        {
            get
            {
                return this.m_AssemblyEepromHeader1;
            }
        }

        public string HeaderString
        {
            get
            {
                return this.m_HeaderString;
            }
            set
            {
                this.m_HeaderString = value;
            }
        }

        public AssemblyEepromHeader()
        {
            this.m_AssemblyEepromHeader1 = this;

        }

        public AssemblyEepromHeader(SerializationInfo info, 
            StreamingContext context)
        {
            this.m_AssemblyEepromHeader1 = this;
            // GetString throws SerializationException when the key is absent, so a stream without
            // this entry cannot be read back.
            this.m_HeaderString = info.GetString(
                "AssemblyEepromHeader+m_HeaderString");

        }

        [SecurityPermission(SecurityAction.Demand, 
            SerializationFormatter=true)]
        public void GetObjectData(SerializationInfo info, 
            StreamingContext context)
        {
            info.AddValue("AssemblyEepromHeader+m_HeaderString", 
                this.m_HeaderString);

        }
    }
}
