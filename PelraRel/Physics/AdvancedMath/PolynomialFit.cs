using System;
using PelraRel.Common.MemoryManager;
using PelraRel.Physics.BasicMath;
using Mapack;

namespace PelraRel.Physics.AdvancedMath
{
    /// <summary>Routines to fit data to a variety of different functional forms</summary>
    public static class PolynomialFit
    {
        /// <summary>Linear fit on array segment of yIn</summary>
        /// <param name="slope">slope</param>
        /// <param name="offset">x offset</param>
        /// <param name="yIn">y data</param>
        /// <param name="arrayOffset">Start of yIn to operate on</param>
        /// <param name="length">How many cells to include yIn fit</param>
        public static void LinearFit(out double slope, out double offset, double[] yIn, int arrayOffset, int length)
        {
            // The segment's indices are mapped onto a normalised axis from -1 to +1, and step is the
            // spacing between cells. Because the axis is centred on zero, the mean of xp is zero and
            // the slope and intercept can be solved separately.
            double step = 2 / (double)(length - 1);
            var xp = -1.0;
            double sum = 0, sxx = 0, sxy = 0;
            for (int i = 0; i < length; i++, xp += step)
            {
                double p = yIn[i + arrayOffset];
                sum += p;
                sxx += xp * xp;
                sxy += xp * p;
            }
            // The slope here is per normalised unit. It is rescaled to per cell further down.
            slope = sxy / sxx;
            // Sum / length is the fitted value at the centre (xp = 0). Subtracting one normalised
            // slope moves it to xp = -1, which is cell arrayOffset. For y = 3, 5, 7: sum = 15, sxx
            // = 2, sxy = 4, slope = 2, offset = 5 - 2 = 3.
            offset = sum / length - slope;
            // Converts to change per cell, so that y ≈ offset + i * slope with i counted from
            // arrayOffset. In the example step = 1, so the slope stays 2.
            slope = slope * step;
        }

        /// <summary>Remove the linear trend from an array segment of yIn</summary>
        /// <param name="yIn"> y data to detrend </param>
        /// <param name="arrayOffset"> Start of yIn to operate on </param>
        /// <param name="length"> How many cells to include in detrended output </param>
        public static void Detrend(double[] yIn, int arrayOffset, int length)
        {
            double slope, offset;
            LinearFit(out slope, out offset, yIn, arrayOffset, length);
            // The fitted line is indexed from zero relative to arrayOffset, the same origin that
            // LinearFit uses for offset.
            for (int i = 0; i < length; i++)
                yIn[i + arrayOffset] -= i * slope + offset;
        }

        /// <summary>Linear fit on array segment of yIn</summary>
        /// <param name="slope">slope</param>
        /// <param name="offset">x offset</param>
        /// <param name="xIn">x data</param>
        /// <param name="yIn">y data</param>
        public static void LinearFit(out double slope, out double offset, double[] xIn, double[] yIn)
        {
            // The design matrix has one row per point: column 0 holds x (the slope) and column 1
            // holds 1 (the offset). xIn and yIn are expected to have the same length.
            var x = new Matrix(xIn.Length, 2);
            var y = new Matrix(yIn.Length, 1);
            for (int i = 0; i < xIn.Length; i++)
            {
                x[i, 0] = xIn[i];
                x[i, 1] = 1.0;
                y[i, 0] = yIn[i];
            }
            // With more rows than columns, Mapack's Inverse solves against the identity by QR, so
            // x.Inverse * y is the least-squares solution rather than an exact inverse.
            var answer = x.Inverse*y;
            slope = answer[0, 0];
            offset = answer[1, 0];
        }
        /// <summary>Linear fit on array segment of xIn and yIn</summary>
        /// <param name="slope">slope</param>
        /// <param name="offset">x offset</param>
        /// <param name="xIn">x array segment data</param>
        /// <param name="yIn">y array segment data</param>
        public static void LinearFit(out double slope, out double offset, ArraySegment<double> xIn, ArraySegment<double> yIn)
        {
            var x = new Matrix(xIn.Count, 2);
            var y = new Matrix(yIn.Count, 1);
            for (int i = 0; i < xIn.Count; i++)
            {
                // ArraySegment indices are relative, so each read adds the segment's own Offset.
                // The x and y segments may start at different places in their arrays.
                x[i, 0] = xIn.Array[i + xIn.Offset];
                x[i, 1] = 1.0;
                y[i, 0] = yIn.Array[i + yIn.Offset];
            }
            var answer = x.Inverse*y;
            slope = answer[0, 0];
            offset = answer[1, 0];
        }

        /// <summary>Arbitrary order polynomial fit
        /// 
        /// Solution has coefficients of the form
        /// answer[0] + answer[1]*x + answer[2]*x^2 ... answer[order]*x^order
        /// </summary>
        /// <param name="order">Polynonial order</param>
        /// <param name="xIn">x data</param>
        /// <param name="yIn">y data</param>
        /// <returns>Polynomial coefficients</returns>
        public static double[] Fit(int order, double[] xIn, double[] yIn)
        {
            // This is a Vandermonde matrix: column o holds x^o, built by repeated multiplication
            // so no Pow call is needed. The answer is returned lowest power first.
            var x = new Matrix(xIn.Length, order + 1);
            var y = new Matrix(yIn.Length, 1);
            for (int i = 0; i < xIn.Length; i++)
            {
                x[i, 0] = 1.0;
                double xp = xIn[i];
                double z = 1.0;
                for (int o=1; o <= order; o++)
                {
                    z *= xp;
                    x[i, o] = z;
                }
                y[i, 0] = yIn[i];
            }
            // For a non-square matrix this is the QR least-squares pseudo-inverse, as in
            // LinearFit.
            var answer = x.Inverse*y;
            var ans = new double[order + 1];
            for (int o=0; o <= order; o++ )
                ans[o] = answer[o, 0];
            return ans;
        }

        /// <summary>Parabolic fit through three equally spaced points</summary>
        /// <param name="y0">Value at x=-1</param>
        /// <param name="y1">Value at x=0</param>
        /// <param name="y2">Value at x=1</param>
        /// <param name="a">a*x^2 + b*x + c</param>
        /// <param name="b">a*x^2 + b*x + c</param>
        /// <param name="c">a*x^2 + b*x + c</param>
        public static void ParabolicFit(double y0, double y1, double y2, out double a, out double b, out double c)
        {
            // c = y1
            // b = (y2-y0) / 2
            // a = (y0 + y2)/2 - y1
            c = y1;
            // These are the central-difference first derivative and half the second difference for
            // unit spacing.
            b = 0.5*(y2-y0);
            a = 0.5*(y0+y2)-y1;
        }

        /// <summary>Parabolic interpolation finding peak value</summary>
        /// <param name="y0">Value at x=-1</param>
        /// <param name="y1">Value at x=0</param>
        /// <param name="y2">Value at x=1</param>
        /// <returns>x value corresponding to the parabolic peak, relative to the position of y1</returns>
        public static double FindParabolicPeak(double y0, double y1, double y2)
        {
            // The peak will occur where the derivative equals zero
            // dP/dx = 2*a*x + b = 0
            // x = -b/2/a

            double a, b, c;
            ParabolicFit(y0, y1, y2, out a, out b, out c);
            // double.Epsilon is the smallest positive subnormal, so in practice only a == 0
            // exactly (three collinear points) is rejected.
            if (Math.Abs(a)<double.Epsilon)
                throw new DivideByZeroException("y0, y1, and y2 are colinear.");
            // For y0 = 1, y1 = 3, y2 = 2: b = 0.5, a = -1.5, so x = 0.5 / 3 ≈ 0.167, a little to
            // the right of y1. The result is not limited to the range -1 to 1.
            return -b / (2.0*a);
        }

        /// <summary>
        /// Compute least-squares fit of function of arbitrary terms
        /// </summary>
        /// <param name="x">independant variable - x-axis</param>
        /// <param name="y">dependant variable</param>
        /// <param name="terms">model has the form y = a1 + a2*x + a3*x^2 + a4*x^3 ...
        /// terms=3 means fit to line=a1 + a2*x + a3*x*x</param>
        /// <returns>terms coefficients a1/a2/a3...
        /// if the fit fails, all coefficients are 0 except a2, which is 1</returns>
        public static double[] LeastSquaresFit(ArraySegmentEx<double> x, ArraySegmentEx<double> y, int terms)
        {
            return LeastSquaresFit(x, y, terms, 0);
        }

        /// <summary>
        /// Compute least-squares fit of function of arbitrary terms
        /// </summary>
        /// <param name="x">Independant variable - x-axis</param>
        /// <param name="y">Dependant variable</param>
        /// <param name="terms">model has the form y = a1 + a2*x + a3*x^2 + a4*x^3 ...
        /// terms=3 means fit to line=a1 + a2*x + a3*x*x</param>
        /// <param name="start">Starting point within y</param>
        /// <returns>terms coefficients a1/a2/a3...
        /// if the fit fails, all coefficients are 0 except a2, which is 1</returns>
        public static double[] LeastSquaresFit(ArraySegmentEx<double> x, ArraySegmentEx<double> y, int terms, int start)
        {
            Matrix a = new Matrix(terms, terms);
            Matrix b = new Matrix(terms, 1);
            double[] sums = new double[terms*2];
            double[] result = new double[terms];

            double[] arrayX = x.InnerArray();
            int innerOffsetX = x.InnerLowerBound;
            double[] arrayY = y.InnerArray();
            // Start shifts only the y read position. x is still read from its own lower bound, so
            // x[i] pairs with y[start + i].
            int innerOffsetY = y.InnerLowerBound+start;

            // compute the sums of x[i]^n;
            for (int i = 0; i < x.Length; i++)
            {
                double z = 1;
                // Powers x^1 upward accumulate into sums[t]. The normal matrix uses sums up to
                // index 2 * terms - 2.
                for (int t = 1; t < 2 * terms; t++)
                {
                    z = z * arrayX[innerOffsetX + i];
                    sums[t] += z;
                }
            }
            // The zeroth power sum is the point count. It is set after the loop because the loop
            // only fills powers 1 and above.
            sums[0] = x.Length;
            // setup the a matrix
            for (int t = 0; t < terms; t++)
            {
                for (int s = 0; s < terms; s++)
                    a[t, s] = sums[t+s];
                for (int i = 0; i < x.Length; i++)
                {
                    // The right-hand side is b[t] = Σ y·x^t. Low powers are multiplied out
                    // directly, and higher ones go through FastPow.
                    switch (t)
                    {
                        case 0:
                            b[t, 0] += arrayY[innerOffsetY + i];
                            break;
                        case 1:
                            b[t, 0] += arrayY[innerOffsetY + i] * arrayX[innerOffsetX + i];
                            break;
                        case 2:
                            b[t, 0] += arrayY[innerOffsetY + i] * arrayX[innerOffsetX + i] * arrayX[innerOffsetX + i];
                            break;
                        case 3:
                            b[t, 0] += arrayY[innerOffsetY + i] * arrayX[innerOffsetX + i] * arrayX[innerOffsetX + i] * arrayX[innerOffsetX + i];
                            break;
                        default:
                            b[t, 0] += arrayY[innerOffsetY + i] * MathFunctions.FastPow(arrayX[innerOffsetX + i], t);
                            break;
                    }
                }
            }
            try
            {
                // Solve throws when the matrix is singular, for example when there are fewer
                // distinct x values than terms. That case falls through to the fallback below.
                Matrix c = a.Solve(b);

                //load c matrix into the result array
                for (int t = 0; t < terms; t++)
                {
                    result[t] = c[t, 0];
                }
            }
            catch (Exception)
            {
                //ensure that every term has been set to zero
                for (int t = 0; t < terms; t++)
                    result[t] = 0.0;
                // The fallback is the identity line y = x: every coefficient is zero except the
                // linear one.
                result[1] = 1;
            }

            return result;
        }

        /// <summary>Compute second order Lagrange interpolation</summary>
        /// <param name="xPoints">Array of 3 x points</param>
        /// <param name="yPoints">Array of 3 y points</param>
        /// <param name="x">Output x value to interpolate at</param>
        /// <returns>Interpolated value at x</returns>
        public static double SecondOrderLagrangeInterpolation(double[] xPoints, double[] yPoints, double x)
        {
            if (xPoints == null || yPoints == null || xPoints.Length != 3 || yPoints.Length != 3)
                throw new ArgumentException("Interpolation array null or wrong length");

            // Each bracket is a Lagrange basis polynomial that equals 1 at its own node and 0 at
            // the other two. Repeated x points make a denominator zero, which yields Infinity or
            // NaN rather than an exception.
            return ((x - xPoints[1])*(x - xPoints[2])/((xPoints[0] - xPoints[1])*(xPoints[0] - xPoints[2])))*yPoints[0] +
                       ((x - xPoints[0])*(x - xPoints[2])/((xPoints[1] - xPoints[0])*(xPoints[1] - xPoints[2])))*yPoints[1] +
                       ((x - xPoints[0])*(x - xPoints[1])/((xPoints[2] - xPoints[0])*(xPoints[2] - xPoints[1])))*yPoints[2];
        }
    }
}
