/*
 * Reads and writes single bits of a byte or an int, with bit 0 as the least significant bit.
 * GetBit shifts the bit down and tests it; SetBit builds a one-bit mask and either ORs it in or
 * clears it. Both reject indexes outside the type's width with ArgumentOutOfRangeException.
 */
using System;

namespace ObreTra.Utils
{
    public class BitUtil
    {
        /// <summary>
        /// 获取指定的bit位数据
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool GetBit(byte value, int index)
        {
            if (index < 0 || index > 7)
            {
                throw new ArgumentOutOfRangeException();
            }
            return ((value >> index) & 1) == 1;
        }

        /// <summary>
        /// 设置指定的bit位数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static byte SetBit(byte data, int index, bool flag)
        {
            // The index becomes 1-based before the range check, so valid input is 0 to 7. The mask
            // equals 1 << original index: index 0 gives 1, index 3 gives 2 << 2 = 8, and index 7
            // gives 128.
            ++index;
            if (index > 8 || index < 1)
            {
                throw new ArgumentOutOfRangeException();
            }
            int mask = (index < 2) ? index : (2 << (index - 2));
            return flag ? ((byte)(data | mask)) : ((byte)(data & ~mask));
        }

        /// <summary>
        /// 获取指定的bit位数据
        /// </summary>
        /// <param name="value"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static bool GetBit(int value, int index)
        {
            if (index < 0 || index > 31)
            {
                throw new ArgumentOutOfRangeException();
            }
            // In the int overload, index 31 tests the sign bit, so GetBit(-1, 31) is true.
            return ((value >> index) & 1) == 1;
        }

        /// <summary>
        /// 设置指定的bit位数据
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <param name="flag"></param>
        /// <returns></returns>
        public static int SetBit(int data, int index, bool flag)
        {
            ++index;
            if (index > 32 || index < 1)
            {
                throw new ArgumentOutOfRangeException();
            }
            // Same mask rule as the byte overload. Index 31 gives 2 << 30, which is int.MinValue,
            // so setting that bit makes the result negative.
            int mask = (index < 2) ? index : (2 << (index - 2));
            return flag ? (data | mask) : (data & ~mask);
        }
    }
}
