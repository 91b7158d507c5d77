using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PelraRel.Physics
{
    /// <summary>
    /// Keeps one XmlSerializer per type. A serializer built with attribute overrides generates a
    /// new assembly each time, so it is cached too; one set of overrides per type is assumed (the
    /// first set given for a type is the one kept).
    /// </summary>
    public sealed class XmlSerializerCache
    {
        private static readonly XmlSerializerCache sm_Current = new XmlSerializerCache();

        private readonly Dictionary<Type, XmlSerializer> m_Plain = new Dictionary<Type, XmlSerializer>();
        private readonly Dictionary<Type, XmlSerializer> m_Overridden = new Dictionary<Type, XmlSerializer>();

        private XmlSerializerCache()
        {
        }

        public static XmlSerializerCache Current
        {
            get { return sm_Current; }
        }

        public XmlSerializer GetSerializer(Type type)
        {
            lock (m_Plain)
            {
                XmlSerializer serializer;
                if (!m_Plain.TryGetValue(type, out serializer))
                {
                    serializer = new XmlSerializer(type);
                    m_Plain.Add(type, serializer);
                }
                return serializer;
            }
        }

        public XmlSerializer GetSerializer(Type type, XmlAttributeOverrides overrides)
        {
            lock (m_Overridden)
            {
                XmlSerializer serializer;
                if (!m_Overridden.TryGetValue(type, out serializer))
                {
                    serializer = new XmlSerializer(type, overrides);
                    m_Overridden.Add(type, serializer);
                }
                return serializer;
            }
        }
    }
}
