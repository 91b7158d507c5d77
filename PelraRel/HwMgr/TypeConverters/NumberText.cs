using System;
using System.Globalization;

namespace HwMgr.TypeConverters
{
    /// <summary>
    /// Reads the numbers of the device files: decimal, or hex with a 0x prefix.
    /// </summary>
    static class NumberText
    {
        public static ulong Parse(string text)
        {
            text = text.Trim();
            if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                return ulong.Parse(text.Substring(2), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            }
            return ulong.Parse(text, CultureInfo.InvariantCulture);
        }
    }
}
