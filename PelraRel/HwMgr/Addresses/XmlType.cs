/*
 * Marks an address class with an XML tag name; repeatable on a class, not inherited by subclasses.
 */
using System;

namespace HwMgr.Addresses {
    [AttributeUsage(AttributeTargets.Class , AllowMultiple = true, Inherited = false)]
    class XmlTypeAttribute : Attribute {
        private string m_XmlTag;
        public XmlTypeAttribute(string xmlTagIn) {
            m_XmlTag = xmlTagIn;
        }
        public string XmlTag { get { return m_XmlTag; } }
    }
}
