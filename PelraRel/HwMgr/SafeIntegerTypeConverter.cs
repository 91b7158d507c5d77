using System;
using System.Runtime.InteropServices;

namespace HwMgr
{
    /// <summary>
    /// Provides static SafeConvert function which is capable of converting any built in integer data 
    /// type as well as Boolean into another.  No overflow checking is performed.  Any overflow
    /// will simply be truncated into the converted type.  Example casting a 32bit 0x01020304 into a 
    /// 16bit type will be 0x0304.
    /// </summary>
    /// <example>
    /// SafeIntegerConverter.ConvertTo&lt;DataType&gt;(object value)
    /// </example>
    public static class SafeIntegerTypeConverter
    {
        /// <summary>
        /// Generic method for converting a an unknown built in type to a specified type.  As this uses
        /// object as the souce input to convert any object type supporting the IConvertible interface
        /// could be converted.  If the source is not IConvertible then an error will result.
        /// </summary>
        /// <typeparam name="DataType">The desired destination type</typeparam>
        /// <param name="value">What is being converted to DataType</param>
        /// <returns></returns>
        public static DataType ConvertTo<DataType>(object value)
        {
            object temp;

            // Value must implement IConvertible or this cast throws InvalidCastException.
            var typeCode = ((IConvertible)value).GetTypeCode();

            // Signed sources are sign-extended to 64 bits first, so short -1 becomes all ones and
            // truncates to 0xFF as a byte.
            ulong value64 = (typeCode == TypeCode.SByte || typeCode == TypeCode.Int16 || typeCode == TypeCode.Int32 || typeCode == TypeCode.Int64) ?
                (ulong)Convert.ToInt64(value) : Convert.ToUInt64(value);
            
            // The destination is chosen by size, with signed destinations truncated to their own
            // signed type before ChangeType.
            switch (Marshal.SizeOf(typeof(DataType)))
            {
                case 1: temp = typeof(DataType) == typeof(sbyte) ? unchecked((sbyte)value64) : unchecked((byte)value64); break;
                case 2: temp = typeof(DataType) == typeof(short) ? unchecked((short)value64) : unchecked((UInt16)value64); break;
                case 4: temp = typeof(DataType) == typeof(int) ? unchecked((int)value64) : unchecked((UInt32)value64); break;
                case 8: temp = typeof(DataType) == typeof(long) ? unchecked((long)value64) : value64; break;
                default:
                    // Types of 3, 5 or other odd sizes are rejected.
                    throw new ArgumentException("Invalid DataType");
            }

            // ChangeType is checked, so signed destinations are truncated to their signed type
            // above rather than passed as an unsigned value.
            return (DataType)Convert.ChangeType(temp, typeof(DataType));
        }
    }
}
