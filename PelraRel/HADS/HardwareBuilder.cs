/*
 * Holds the LogicalMeasHW items read from XML elements named HardwareBuilder.
 */
using System.Xml;
using System.Xml.Serialization;

namespace HADS
{
    public sealed class HardwareBuilder
    {
        [XmlElement("HardwareBuilder", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public LogicalMeasHW[] Items;
    }
}
