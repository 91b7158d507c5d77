using System;
using System.ComponentModel;
using System.Globalization;

namespace Utils
{
    /// <summary>
    /// A number given in the device files as hex text, with or without a "0x" prefix
    /// (e.g. "0xF0" or "F0").
    /// </summary>
    [TypeConverter(typeof(HexStringContainer.Converter))]
    public class HexStringContainer
    {
        public HexStringContainer(string text)
        {
            string digits = text.Trim();
            if (digits.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                digits = digits.Substring(2);
            }
            Value = UInt64.Parse(digits, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public UInt64 Value { get; private set; }

        /// <summary>
        /// Lets the device-file loader turn the element text into a container.
        /// </summary>
        public class Converter : TypeConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                string text = value as string;
                if (text != null)
                {
                    return new HexStringContainer(text);
                }
                return base.ConvertFrom(context, culture, value);
            }
        }
    }
}
