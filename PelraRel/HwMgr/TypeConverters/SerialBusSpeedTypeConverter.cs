/*
 * Turns the speed text from a device file into a SerialBusSpeed, reading it as decimal or
 * 0x-prefixed hex through NumberText.Parse.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using HwMgr.Addresses.Serial;

namespace HwMgr.TypeConverters
{
    /// <summary>
    /// Sets a SerialBusSpeed from the device file's speed element, the bus clock in Hz.
    /// </summary>
    public class SerialBusSpeedTypeConverter : TypeConverter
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
                // Surrounding whitespace is trimmed first. Text that is not a number makes
                // ulong.Parse throw a FormatException.
                return new SerialBusSpeed((uint)NumberText.Parse(text));
            }
            // Values that are not strings go to the base TypeConverter.
            return base.ConvertFrom(context, culture, value);
        }
    }
}
