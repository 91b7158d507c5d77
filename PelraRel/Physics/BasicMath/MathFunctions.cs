using System;

namespace PelraRel.Physics.BasicMath
{
    /// <summary>
    /// Small numeric helpers shared by the physics and hardware code.
    /// </summary>
    public static class MathFunctions
    {
        /// <summary>x raised to an integer power by repeated squaring; a negative power gives 1 / x^-n.</summary>
        public static double FastPow(double x, int n)
        {
            bool negative = n < 0;
            long e = Math.Abs((long)n);
            double result = 1.0;
            double b = x;
            while (e > 0)
            {
                if ((e & 1) != 0)
                    result *= b;
                b *= b;
                e >>= 1;
            }
            return negative ? 1.0 / result : result;
        }

        /// <summary>Base-2 logarithm.</summary>
        public static double logTwo(double x)
        {
            return Math.Log(x) / Math.Log(2.0);
        }

        /// <summary>value limited to the range min..max.</summary>
        public static double Bound(double value, double min, double max)
        {
            if (value < min)
                return min;
            if (value > max)
                return max;
            return value;
        }

        /// <summary>
        /// value aligned up to the next multiple of multiple (a value already on a multiple is
        /// kept), so an aligned buffer size never cuts off data.
        /// </summary>
        public static uint RoundToNearestMultiple(uint value, uint multiple)
        {
            if (multiple == 0)
                return value;
            uint remainder = value % multiple;
            return remainder == 0 ? value : value + (multiple - remainder);
        }

        /// <summary>Value at x on the straight line through (x1, y1) and (x2, y2).</summary>
        public static double LinearInterpolate(double x1, double y1, double x2, double y2, double x)
        {
            if (x2 == x1)
                return y1;
            return y1 + (y2 - y1) * (x - x1) / (x2 - x1);
        }
    }
}
