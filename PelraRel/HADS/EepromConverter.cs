using System;
using System.Net;

namespace HADS
{
    /// <summary>
    /// EEPROM data conversion methods.
    /// </summary>
    public static class EepromConverter
    {
        public enum EepromDataType
        {
            UInt64,
            UInt32
        }

        #region Methods
        /// <summary>
        /// Convert calibration data to EEPROM binary data.
        /// </summary>
        /// <param name="value">Calibration data.</param>
        /// <param name="toType">EEPROM binary type to convert to.</param>
        /// <returns>An EEPROM binary value of the specified type.</returns>
        static public Object ConvertCalDataToEepromData
            (double value, EepromDataType toType = EepromDataType.UInt64)
        {
            // The result is boxed: a UInt64 or UInt32 depending on toType. An unlisted type would
            // return null.
            Object retValObj = null;

            switch (toType)
            {
                case EepromDataType.UInt64:
                    LogicalMeasHW.DoubleToInt64 dToI;
                    dToI = new LogicalMeasHW.DoubleToInt64();
                    LogicalMeasHW.Int64ToUInt64 iToU;
                    iToU = new LogicalMeasHW.Int64ToUInt64();
                    dToI.DoubleField = value;
                    // The double's bits are reinterpreted rather than converted. They are then
                    // swapped to network order.
                    iToU.Int64Field = System.Net.IPAddress.HostToNetworkOrder(dToI.Int64Field);
                    retValObj = iToU.UInt64Field;
                    break;
                case EepromDataType.UInt32:
                    LogicalMeasHW.FloatToInt32 fToI;
                    fToI = new LogicalMeasHW.FloatToInt32();
                    LogicalMeasHW.Int32ToUInt32 iToUInt;
                    iToUInt = new LogicalMeasHW.Int32ToUInt32();
                    fToI.FloatField = (Single)value;
                    iToUInt.Int32Field = System.Net.IPAddress.HostToNetworkOrder(fToI.Int32Field);
                    retValObj = iToUInt.UInt32Field;
                    break;
            }
            return retValObj;
        }
        /// <summary>
        /// Convert EEPROM binary data to calibration data.
        /// </summary>
        /// <param name="value">64-bit binary integer.</param>
        /// <returns>Converted calibration data.</returns>
        static public double ConvertEepromDataToCalData(UInt64 value)
        {
            LogicalMeasHW.DoubleToInt64 toDouble;
            toDouble = new LogicalMeasHW.DoubleToInt64();
            LogicalMeasHW.Int64ToUInt64 toInt;
            toInt = new LogicalMeasHW.Int64ToUInt64();
            toInt.UInt64Field = value;
            // This reverses the 64-bit encoding. The value must come from the UInt64 path, not the
            // UInt32 one.
            toDouble.Int64Field = System.Net.IPAddress.NetworkToHostOrder(toInt.Int64Field);
            return toDouble.DoubleField;
        }
        /// <summary>
        /// Convert EEPROM binary data to calibration data.
        /// </summary>
        /// <param name="value">32-bit binary integer.</param>
        /// <returns>Converted calibration data.</returns>
        static public float ConvertEepromDataToCalData(UInt32 value)
        {
            LogicalMeasHW.FloatToInt32 toFloat;
            toFloat = new LogicalMeasHW.FloatToInt32();
            LogicalMeasHW.Int32ToUInt32 toUint;
            toUint = new LogicalMeasHW.Int32ToUInt32();
            toUint.UInt32Field = value;
            // This reverses the 32-bit encoding and returns the float without widening it.
            toFloat.Int32Field = System.Net.IPAddress.NetworkToHostOrder(toUint.Int32Field);
            return toFloat.FloatField;
        }
        #endregion
    }
}
