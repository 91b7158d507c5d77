using System;
using System.ComponentModel;
using System.Globalization;
using HwMgr.Addresses.Serial;

namespace HwMgr.TypeConverters
{
    /// <summary>
    /// Sets a bit order from the device file's direction element: "MsbFirst" or "LsbFirst",
    /// in any case, or just "msb" / "lsb".
    /// </summary>
    public class DataOrderTypeConverter : EnumConverter
    {
        public DataOrderTypeConverter() : base(typeof(SerialAddress.DataOrder))
        {
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                text = text.Trim();
                if (text.StartsWith("msb", StringComparison.OrdinalIgnoreCase))
                    return SerialAddress.DataOrder.MsbFirst;
                if (text.StartsWith("lsb", StringComparison.OrdinalIgnoreCase))
                    return SerialAddress.DataOrder.LsbFirst;
            }
            return base.ConvertFrom(context, culture, value);
        }
    }
}
