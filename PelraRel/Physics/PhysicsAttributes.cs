using System;

namespace PelraRel.Physics
{

    /// <summary>
    /// PHYSICS TYPE INFORMATION
    /// This object will contain the ClientGuid that will allow the client to
    /// presubscribe to any Complete Events that will be raised from any Physics
    /// routine. The information will be serialized as each Physics routine is
    /// initialized and the information will be sent to the client before any other
    /// data.
    /// </summary>
    /// 
    /// <remarks>
    /// When a physics test is initiated, a guid and an array of interface type names 
    /// are serialized as part of the physics object attributes. The StartTest method determines
    /// what events are supported by the guid and the interface type names, then uses
    /// runtime type casting to determine the events supported and subscribes to those
    /// events.
    /// </remarks>
    [Serializable]
    public class ClientEventSupport : System.Runtime.Serialization.ISerializable
    {
        private Guid m_Guid;
        private string[] m_Interfaces;

        public ClientEventSupport(Guid clientGuid, Type completeEvent)
        {
            m_Guid = clientGuid;
            // A null type leaves m_Interfaces null, and TypeInterfaceSupported then returns false
            // for every type.
            if (completeEvent != null)
            {
                Type[] interfaces = completeEvent.GetInterfaces();
                m_Interfaces = new string[interfaces.Length];
                for (int i = 0; i < m_Interfaces.Length; i++)
                {
                    // Interfaces are stored as full names so the list can be serialized and
                    // compared on the other side without loading the types.
                    m_Interfaces[i] = interfaces[i].FullName;
                }
            }
        }

        /// <summary>
        /// The serialization keys must match those written in GetObjectData exactly, or
        /// deserialization fails.
        /// </summary>
        protected ClientEventSupport(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            m_Guid = (Guid)info.GetValue("ClientEventSupport+m_Guid", typeof(Guid));
            m_Interfaces = (string[])info.GetValue("ClientEventSupport+m_Interfaces", typeof(string[]));
        }

        public Guid GUID { get { return m_Guid; } }

        public bool TypeInterfaceSupported(Type completeEventArg)
        {
            // Matching is by exact FullName only. Generic interfaces are compared by their full
            // name strings.
            string requiredType = completeEventArg.FullName;

            if (m_Interfaces != null)
            {
                bool isImplemented = false;

                foreach (string anInterface in m_Interfaces)
                {
                    if (anInterface == requiredType)
                    {
                        isImplemented = true;
                        break;
                    }
                }
                return isImplemented;
            }
            else
            {
                return false;
            }
        }

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            info.AddValue("ClientEventSupport+m_Guid", m_Guid);
            info.AddValue("ClientEventSupport+m_Interfaces", m_Interfaces);
        }
    }

    /// <summary>
    /// Physics Test Editor Attribute Usage:
    /// 
    /// 1) On Assemblies - Used if the assembly is not in the same context as the 
    ///    full set of phsyics tests. Phsyics Test in this context are ones that have 
    ///    PhysicsResults class that is set up and utilized along with this attribute.
    /// 
    /// 2) On Physics Objects - Used if EXCLUDED from the above attribute. the object 
    ///    will not show up in any of the editors. It is up to the object to set enable
    ///    and all its variables and other enabling conditions. 
    /// 
    /// 3) On Classes - Used if the class inherits the above object but want to have a 
    ///    specific editor locked on to it.  Also supports the case of locking user interface 
    ///    objects to a physics object. Does not always need an EditorName.
    /// </summary>
    public class PhysicsTestEditorAttribute : System.Attribute
    {
        private string m_EditorName = null;
        private bool m_EnumerableSupported;

        /// <summary>
        /// The single-argument form leaves EnumerableSupported false.
        /// </summary>
        public PhysicsTestEditorAttribute(string editorIn)
        {
            m_EditorName = editorIn;
            m_EnumerableSupported = false;
        }

        public PhysicsTestEditorAttribute(string editorIn, bool enumerableSupportedIn)
        {
            m_EditorName = editorIn;
            m_EnumerableSupported = enumerableSupportedIn;
        }

        public string EditorName { get { return m_EditorName; } }
        public bool EnumerableSupported { get { return m_EnumerableSupported; } }
    }

    /// <summary>
    /// PhysicsTestStringConverter Attribute: This attribute is used to specify to a 
    /// particular property to use a converter.
    /// </summary>
    public class PhysicsTestStringConverterAttribute : System.Attribute
    {
        private string m_ConvertIn = null;

        public PhysicsTestStringConverterAttribute(string convertIn)
        {
            m_ConvertIn = convertIn;
        }

        public string ConvertName { get { return m_ConvertIn; } }
    }

    // ************************** Package Generating Attributes *******************************************/

    /// <summary>
    /// This attribute is used to tell the Hardware Discovery Engine in the Physics Domain
    /// to use to object's fully qualified name namespace when disecting and generating the 
    /// StdIfaces dll and the Packager Dll.
    /// </summary>
    public class PreserveNamespaceOverClassAttribute : System.Attribute
    {
        public PreserveNamespaceOverClassAttribute() : base() { }
    }

    public class EqualityAttribute : System.Attribute
    {
        /// <summary>
        /// When the attribute is applied, the constructor argument always sets this value; the true
        /// initializer never reaches callers.
        /// </summary>
        private bool m_UseInEquality = true;
        public EqualityAttribute(bool arg)
        {
            m_UseInEquality = arg;
        }
        public bool UseInEquality
        {
            get { return m_UseInEquality;  }
        }
    }

    // ************************** Package Generating Attributes *******************************************/
}
