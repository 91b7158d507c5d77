using System;
using System.ComponentModel;
using System.Globalization;

namespace HwMgr.Addresses.Pci
{
    /// <summary>
    /// Byte offset of a register in a device's address space, as the device file's offset element
    /// gives it: decimal ("4212") or hex with a 0x prefix ("0x1074"), optionally preceded by the
    /// region (sub-channel) it lies in and a colon ("2:0x40").
    /// </summary>
    [TypeConverter(typeof(PciOffsetTypeConverter))]
    public class PciOffset
    {
        public PciOffset(uint valueIn, uint regionIn = 0)
        {
            Value = valueIn;
            Region = regionIn;
        }

        public uint Value { get; set; }
        public uint Region { get; set; }

        public static PciOffset Parse(string text)
        {
            string[] parts = text.Trim().Split(':');
            if (parts.Length == 2)
            {
                return new PciOffset(ParseNumber(parts[1]), ParseNumber(parts[0]));
            }
            return new PciOffset(ParseNumber(parts[0]));
        }

        private static uint ParseNumber(string text)
        {
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return uint.Parse(text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            }
            return uint.Parse(text, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// Lets the device-file reader set PciOffset properties from element text.
    /// </summary>
    public class PciOffsetTypeConverter : TypeConverter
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
                return PciOffset.Parse(text);
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
