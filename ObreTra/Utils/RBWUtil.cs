/*
 * Chooses an RBW value for a given span. GetRBWBySpan divides the span by 106 and splits the
 * result into a mantissa and a power of ten with DoubToPow. It then locates the mantissa in a
 * table of preferred steps with VarFindPos, rounds down to a table entry, and clamps the result to
 * the 100000 to 3000000 range.
 */
using System;

namespace ObreTra.Utils 
{
    /// <summary>
    /// RBW
    /// </summary>
    public class RBWUtil
    {
        private static double[] bw_lis_5x_3M_more = new double[] { 3, 4, 5, 6, 8 };

        /// <summary>
        /// Ascending step values for one decade; VarFindPos relies on this order.
        /// </summary>
        private static double[] bw_lis_5x_3M_less = new double[] { 1, 1.1, 1.2, 1.3, 1.5, 1.6, 1.8, 2, 2.2, 2.4, 2.7, 3, 3.3, 3.6, 3.9, 4.3, 4.7, 5.1, 5.6, 6.2, 6.8, 7.5, 8.2, 9.1 };

        /// <summary>
        /// 点数最低RBW
        /// </summary>
        private static double MINRBWInFreqCount = 100 * 1000;

        /// <summary>
        /// 获取span对应的RBW
        /// </summary>
        /// <param name="span"></param>
        /// <returns></returns>
        public static double GetRBWBySpan(double span)
        {
            // Example: span 100000000 gives bw ≈ 943396, mantissa ≈ 9.434 and power 5. Since 9.434
            // is above 9.1, pos is clamped to the last entry and the result is 9.1 × 10^5 =
            // 910000.
            var bw = span / 106.0;

            DoubToPow(bw, out var bw_base, out var bw_pow);

            var pos = VarFindPos(bw_base, bw_lis_5x_3M_less, bw_lis_5x_3M_less.Length);
            if (pos < 0.0) // 超出左侧边界，取上一量级的最后一个
            {
                pos = bw_lis_5x_3M_less.Length - 1;
                bw_pow--;
            }
            else if (pos >= bw_lis_5x_3M_less.Length) // 超出右侧边界，取最后一个
            {
                pos = bw_lis_5x_3M_less.Length - 1;
            }
            else
            {
                // Flooring picks the largest table entry not above the mantissa: a mantissa of 2.1
                // lands at 7.5 and selects 2.
                pos = Math.Floor(pos);
            }
            var res = bw_lis_5x_3M_less[(int)pos] * Math.Pow(10, bw_pow);
            // Example: span 10000000 gives 9.1 × 10^4 = 91000, which is raised to the 100000
            // minimum.
            if (res < MINRBWInFreqCount)
            {
                res = MINRBWInFreqCount;
            }
            else if (res > (3 * 1e6))
            {
                res = 3 * 1e6;
            }
            return res;
        }

        public static void DoubToPow(double val, out double mantissa, out long exponent)
        {
            // Example: 943396 gives mantissa ≈ 9.434 and exponent = 5.
            double pow = Math.Floor(Math.Log10(Math.Abs(val)));
            mantissa = val / Math.Pow(10, pow);
            exponent = (long)pow;
        }

        /// <summary>
        /// Returns a fractional index. An exact match gives its index, a value below the first
        /// entry gives -1, and a value above the last gives size. A value between entries i and i+1
        /// gives i plus its linear fraction of that gap. The comparisons against double.Epsilon
        /// amount to exact equality.
        /// </summary>
        public static double VarFindPos(double var, double[] arr, int size)
        {
            if (Math.Abs(var - arr[0]) < double.Epsilon) // var == arr[0]
                return 0;
            else if (var < arr[0]) // var < arr[0]
                return -1;
            else if (var > arr[size - 1]) // var > arr[size - 1]
                return size;
            else
            {
                int i;
                for (i = 0; i < size; i++)
                {
                    if (Math.Abs(var - arr[i]) < double.Epsilon) // var == arr[i]
                        return i;
                    else if (Math.Abs(var - arr[i + 1]) < double.Epsilon) // var == arr[i + 1]
                        return i + 1;
                    else if ((var > arr[i]) && (var < arr[i + 1]))
                        break;
                }

                // For 2.1, which lies between 2 (index 7) and 2.2 (index 8): delta = 0.1 / 0.2 =
                // 0.5, so 7.5 is returned.
                double delta = (var - arr[i]) / (arr[i + 1] - arr[i]);
                return i + delta;
            }
        }
    }
}
