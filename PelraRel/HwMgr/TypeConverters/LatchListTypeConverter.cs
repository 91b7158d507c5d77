using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Linq;
using HwMgr.Addresses;

namespace HwMgr.TypeConverters
{
    /// <summary>
    /// Builds a latch name/value list from a device-file element whose children each name a
    /// latch and the value for it, as attributes (name="..." value="...") or as child elements
    /// (name, value); a child without a value element carries the value as its text.
    /// </summary>
    public class LatchListTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(XElement) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            XElement listElement = value as XElement;
            if (listElement == null)
            {
                return base.ConvertFrom(context, culture, value);
            }

            InternalLatchList list = new InternalLatchList();
            foreach (XElement entry in listElement.Elements())
            {
                string name = (string)entry.Attribute("name") ?? (string)entry.Element("name");
                string text = (string)entry.Attribute("value") ?? (string)entry.Element("value");
                if (text == null && !entry.HasElements)
                {
                    text = entry.Value;
                }
                if (name == null || text == null)
                {
                    throw new FormatException(String.Format("Latch list entry {0} needs a name and a value", entry));
                }
                list.List[name.Trim()] = NumberText.Parse(text);
            }
            return list;
        }
    }
}
