using System;
using PelraRel.Common.MemoryManager;
using PelraRel.NativeMemory.Arrays;

namespace PelraRel.SA.BackusDsp
{
    /// <summary>
    /// A DSP vector over float or double data held in a managed array, an array segment or a native
    /// array. The data is not copied: operations work in place on the caller's storage. Complex data is
    /// interleaved (re, im), so a complex vector of N points uses 2N elements starting at Offset.
    /// Points are clipped to the capacity (MaxPoints) of the storage.
    /// </summary>
    public class DspVector : IDisposable
    {
        private Array _array;                 // float[] or double[] (managed storage)
        private NativeArray<float> _native;   // native storage
        private ArraySegmentEx<float> _segment;
        private int _offset;
        private int _points;
        private bool _complex;
        private double _delta = 1.0;

        #region Constructors

        public DspVector()
        {
        }

        public DspVector(float[] data, bool isComplex = false)
        {
            SetManaged(data, 0, isComplex);
            Points = MaxPoints;
        }

        public DspVector(float[] data, bool isComplex, int points, double delta = 1.0)
        {
            SetManaged(data, 0, isComplex);
            Points = points;
            _delta = delta;
        }

        public DspVector(ArraySegmentEx<float> data, bool isComplex = false)
        {
            SetSegment(data, isComplex);
            Points = MaxPoints;
        }

        public DspVector(ArraySegmentEx<float> data, bool isComplex, int points, double delta = 1.0)
        {
            SetSegment(data, isComplex);
            Points = points;
            _delta = delta;
        }

        public DspVector(NativeArray<float> data, bool isComplex = false)
        {
            SetNative(data, isComplex);
            Points = MaxPoints;
        }

        public DspVector(NativeArray<float> data, bool isComplex, int points, double delta = 1.0)
        {
            SetNative(data, isComplex);
            Points = points;
            _delta = delta;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The managed array behind the vector (float[] or double[]); null for native storage.
        /// </summary>
        public Array Data
        {
            get { return _segment != null ? _segment.InnerArray() : _array; }
        }

        public ArraySegmentEx<float> ArraySegmentFloat
        {
            get { return _segment; }
        }

        public bool IsComplex
        {
            get { return _complex; }
            set
            {
                _complex = value;
                if (_points > MaxPoints) _points = MaxPoints;
            }
        }

        public double Delta
        {
            get { return _delta; }
            set { _delta = value; }
        }

        /// <summary>
        /// Index of the first element used in the storage.
        /// </summary>
        public int Offset
        {
            get { return _offset; }
        }

        /// <summary>
        /// Number of elements available from Offset.
        /// </summary>
        public int Count
        {
            get
            {
                if (_native != null) return _native.Length - _offset;
                if (_segment != null) return _segment.Length;
                if (_array != null) return _array.Length - _offset;
                return 0;
            }
        }

        public int MaxPoints
        {
            get { return Count / ElementsPerPoint; }
        }

        public int Points
        {
            get { return Math.Min(_points, MaxPoints); }
            set { _points = Math.Min(Math.Max(value, 0), MaxPoints); }
        }

        private int ElementsPerPoint
        {
            get { return _complex ? 2 : 1; }
        }

        #endregion

        #region SetData

        public void SetData(NativeArray<float> data)
        {
            if (data == null) throw new ArgumentException("argument is null");
            SetNative(data, false);
            Points = MaxPoints;
        }

        public void SetData(float[] data)
        {
            if (data == null) throw new ArgumentException("argument is null");
            SetManaged(data, 0, false);
            Points = MaxPoints;
        }

        public void SetData(double[] data)
        {
            if (data == null) throw new ArgumentException("argument is null");
            SetManaged(data, 0, false);
            Points = MaxPoints;
        }

        private void SetManaged(Array data, int offset, bool isComplex)
        {
            _array = data;
            _native = null;
            _segment = null;
            _offset = offset;
            _complex = isComplex;
        }

        private void SetSegment(ArraySegmentEx<float> data, bool isComplex)
        {
            if (data == null) throw new ArgumentException("argument is null");
            _array = null;
            _native = null;
            _segment = data;
            _offset = data.InnerLowerBound;
            _complex = isComplex;
        }

        private void SetNative(NativeArray<float> data, bool isComplex)
        {
            if (data == null) throw new ArgumentException("argument is null");
            _array = null;
            _segment = null;
            _native = data;
            _offset = 0;
            _complex = isComplex;
        }

        #endregion

        #region Element access

        private Type ElementType
        {
            get { return _array is double[] ? typeof(double) : typeof(float); }
        }

        private unsafe double Get(int i)
        {
            int k = _offset + i;
            if (_native != null) return ((float*)_native.Handle.ToPointer())[k];
            if (_segment != null) return _segment.InnerArray()[k];
            var f = _array as float[];
            if (f != null) return f[k];
            return ((double[])_array)[k];
        }

        private unsafe void Set(int i, double value)
        {
            int k = _offset + i;
            if (_native != null) { ((float*)_native.Handle.ToPointer())[k] = (float)value; return; }
            if (_segment != null) { _segment.InnerArray()[k] = (float)value; return; }
            var f = _array as float[];
            if (f != null) { f[k] = (float)value; return; }
            ((double[])_array)[k] = value;
        }

        /// <summary>
        /// Number of elements holding the vector's points.
        /// </summary>
        private int UsedElements
        {
            get { return Points * ElementsPerPoint; }
        }

        /// <summary>
        /// Makes this a one-element real result, reusing a managed array already there when it fits.
        /// </summary>
        private void SetScalarResult(double value, Type type)
        {
            if (_native == null && _segment == null && _array != null && _array.Length - _offset >= 1)
            {
                _complex = false;
                _points = 1;
                Set(0, value);
                return;
            }
            SetManaged(Array.CreateInstance(type, 1), 0, false);
            _points = 1;
            Set(0, value);
        }

        #endregion

        #region Creation

        /// <summary>
        /// Fills the points with the line slope * index + intercept (imaginary parts 0).
        /// </summary>
        public void Create_Line(double slope, double intercept)
        {
            int n = Points;
            for (int i = 0; i < n; i++)
            {
                if (_complex)
                {
                    Set(2 * i, slope * i + intercept);
                    Set(2 * i + 1, 0.0);
                }
                else
                {
                    Set(i, slope * i + intercept);
                }
            }
        }

        #endregion

        #region In-place element operations

        public void Inplace_Scale(double scale)
        {
            int n = UsedElements;
            for (int i = 0; i < n; i++) Set(i, Get(i) * scale);
        }

        /// <summary>
        /// Adds a constant to every real value (the real parts of a complex vector).
        /// </summary>
        public void Inplace_Offset(double offset)
        {
            int n = Points;
            int step = ElementsPerPoint;
            for (int i = 0; i < n; i++) Set(i * step, Get(i * step) + offset);
        }

        /// <summary>
        /// x = 10^x.
        /// </summary>
        public void Inplace_Exp10()
        {
            int n = UsedElements;
            for (int i = 0; i < n; i++) Set(i, Math.Pow(10.0, Get(i)));
        }

        /// <summary>
        /// x = scale * log10(x); a complex vector is first reduced to its magnitudes.
        /// </summary>
        public void Inplace_Decibels(double scale)
        {
            if (_complex)
            {
                Inplace_MagnitudeSquared();
                scale *= 0.5;
            }
            int n = Points;
            for (int i = 0; i < n; i++) Set(i, scale * Math.Log10(Get(i)));
        }

        /// <summary>
        /// Complex points become their power re² + im² (the vector turns real); real values are squared.
        /// </summary>
        public void Inplace_MagnitudeSquared()
        {
            int n = Points;
            if (_complex)
            {
                for (int i = 0; i < n; i++)
                {
                    double re = Get(2 * i), im = Get(2 * i + 1);
                    Set(i, re * re + im * im);
                }
                _complex = false;
                _points = n;
            }
            else
            {
                for (int i = 0; i < n; i++)
                {
                    double v = Get(i);
                    Set(i, v * v);
                }
            }
        }

        /// <summary>
        /// Rotates the points by half their number (an FFT shift): point i moves to (i + n/2) mod n.
        /// </summary>
        public void Inplace_SwapHalves()
        {
            int n = Points;
            int step = ElementsPerPoint;
            var copy = CopyPoints(n);
            int half = n / 2;
            for (int i = 0; i < n; i++)
            {
                int j = (i + half) % n;
                for (int e = 0; e < step; e++) Set(j * step + e, copy[i * step + e]);
            }
        }

        /// <summary>
        /// Reverses the order of the points.
        /// </summary>
        public void Inplace_Reverse()
        {
            int n = Points;
            int step = ElementsPerPoint;
            var copy = CopyPoints(n);
            for (int i = 0; i < n; i++)
                for (int e = 0; e < step; e++) Set((n - 1 - i) * step + e, copy[i * step + e]);
        }

        /// <summary>
        /// Turns a real vector into a complex one of the same points with zero imaginary parts.
        /// </summary>
        public void Inplace_RealToComplex()
        {
            if (_complex) return;
            int n = Points;
            _complex = true;
            if (n > MaxPoints) throw new InvalidOperationException("vector too small for complex data");
            for (int i = n - 1; i >= 0; i--)
            {
                double v = Get(i);
                Set(2 * i + 1, 0.0);
                Set(2 * i, v);
            }
            _points = n;
        }

        /// <summary>
        /// Grows the vector to <paramref name="points"/> points with zeros, placed as <paramref name="type"/> says.
        /// </summary>
        public void Inplace_ZeroPad2(int points, ZeroPadType type)
        {
            int n = Points;
            if (points <= n) return;
            if (points > MaxPoints) throw new InvalidOperationException("vector too small for the zero pad");
            int step = ElementsPerPoint;
            var copy = CopyPoints(n);
            for (int i = 0; i < points * step; i++) Set(i, 0.0);
            if (type == ZeroPadType.PAD_UPPER)
            {
                for (int i = 0; i < n * step; i++) Set(i, copy[i]);
            }
            else
            {
                // The second half goes to the start and the first half to the end.
                int half = n / 2;
                for (int i = half; i < n; i++)
                    for (int e = 0; e < step; e++) Set((i - half) * step + e, copy[i * step + e]);
                for (int i = 0; i < half; i++)
                    for (int e = 0; e < step; e++) Set((points - half + i) * step + e, copy[i * step + e]);
            }
            _points = points;
        }

        private double[] CopyPoints(int n)
        {
            int count = n * ElementsPerPoint;
            var copy = new double[count];
            for (int i = 0; i < count; i++) copy[i] = Get(i);
            return copy;
        }

        #endregion

        #region Windows

        /// <summary>
        /// Multiplies the points by a Kaiser window of shape parameter <paramref name="beta"/>.
        /// </summary>
        public void Inplace_WindowKaiser(double beta, WindowCorrType scale_type)
        {
            int n = Points;
            bool periodic = (scale_type & WindowCorrType.FftShift) != 0;
            double m = periodic ? n : n - 1;
            double i0Beta = BesselI0(beta);
            var w = new double[n];
            for (int i = 0; i < n; i++)
            {
                double r = m > 0 ? 2.0 * i / m - 1.0 : 0.0;
                double arg = 1.0 - r * r;
                w[i] = BesselI0(beta * Math.Sqrt(arg < 0 ? 0 : arg)) / i0Beta;
            }
            ApplyWindow(w, scale_type);
        }

        /// <summary>
        /// Multiplies the points by a fixed-shape window.
        /// </summary>
        public void Inplace_Window(WindowType type, WindowCorrType scale_type)
        {
            int n = Points;
            bool periodic = (scale_type & WindowCorrType.FftShift) != 0;
            double m = periodic ? n : n - 1;
            var w = new double[n];
            // Five-term flat top, peak 1.0.
            double[] a = { 0.21557895, 0.41663158, 0.277263158, 0.083578947, 0.006947368 };
            for (int i = 0; i < n; i++)
            {
                double phase = m > 0 ? 2.0 * Math.PI * i / m : 0.0;
                w[i] = a[0] - a[1] * Math.Cos(phase) + a[2] * Math.Cos(2 * phase) - a[3] * Math.Cos(3 * phase) + a[4] * Math.Cos(4 * phase);
            }
            ApplyWindow(w, scale_type);
        }

        private void ApplyWindow(double[] w, WindowCorrType scale_type)
        {
            int n = w.Length;
            if ((scale_type & WindowCorrType.FlatPower) != 0 && n > 0)
            {
                double power = 0;
                for (int i = 0; i < n; i++) power += w[i] * w[i];
                double s = 1.0 / Math.Sqrt(power / n);
                for (int i = 0; i < n; i++) w[i] *= s;
            }
            int step = ElementsPerPoint;
            for (int i = 0; i < n; i++)
                for (int e = 0; e < step; e++) Set(i * step + e, Get(i * step + e) * w[i]);
            if ((scale_type & WindowCorrType.FftShift) != 0 && (scale_type & WindowCorrType.DisableInplaceSwap) == 0)
                Inplace_SwapHalves();
        }

        private static double BesselI0(double x)
        {
            // Power series of the modified Bessel function of the first kind, order 0.
            double sum = 1.0, term = 1.0, q = x * x / 4.0;
            for (int k = 1; k < 500; k++)
            {
                term *= q / ((double)k * k);
                sum += term;
                if (term < sum * 1e-17) break;
            }
            return sum;
        }

        #endregion

        #region FFT

        /// <summary>
        /// Fourier transform of the points in place; a real vector is made complex first. The forward
        /// transform is unscaled, the inverse one is scaled by 1/N.
        /// </summary>
        public void Inplace_FFT(DirectionType direction)
        {
            if (!_complex) Inplace_RealToComplex();
            int n = Points;
            if (n == 0) return;
            var re = new double[n];
            var im = new double[n];
            for (int i = 0; i < n; i++)
            {
                re[i] = Get(2 * i);
                im[i] = Get(2 * i + 1);
            }
            double sign = direction == DirectionType.Forward ? -1.0 : 1.0;
            if ((n & (n - 1)) == 0)
                Radix2(re, im, sign);
            else
                Dft(ref re, ref im, sign);
            double scale = direction == DirectionType.Forward ? 1.0 : 1.0 / n;
            for (int i = 0; i < n; i++)
            {
                Set(2 * i, re[i] * scale);
                Set(2 * i + 1, im[i] * scale);
            }
        }

        private static void Radix2(double[] re, double[] im, double sign)
        {
            int n = re.Length;
            for (int i = 1, j = 0; i < n; i++)
            {
                int bit = n >> 1;
                for (; (j & bit) != 0; bit >>= 1) j ^= bit;
                j ^= bit;
                if (i < j)
                {
                    double t = re[i]; re[i] = re[j]; re[j] = t;
                    t = im[i]; im[i] = im[j]; im[j] = t;
                }
            }
            for (int len = 2; len <= n; len <<= 1)
            {
                double ang = sign * 2 * Math.PI / len;
                double wr = Math.Cos(ang), wi = Math.Sin(ang);
                for (int i = 0; i < n; i += len)
                {
                    double cr = 1.0, ci = 0.0;
                    for (int k = 0; k < len / 2; k++)
                    {
                        int a = i + k, b = i + k + len / 2;
                        double xr = re[b] * cr - im[b] * ci;
                        double xi = re[b] * ci + im[b] * cr;
                        re[b] = re[a] - xr; im[b] = im[a] - xi;
                        re[a] += xr; im[a] += xi;
                        double ncr = cr * wr - ci * wi;
                        ci = cr * wi + ci * wr;
                        cr = ncr;
                    }
                }
            }
        }

        private static void Dft(ref double[] re, ref double[] im, double sign)
        {
            int n = re.Length;
            var outRe = new double[n];
            var outIm = new double[n];
            for (int k = 0; k < n; k++)
            {
                double sr = 0, si = 0;
                for (int t = 0; t < n; t++)
                {
                    double ang = sign * 2 * Math.PI * ((long)k * t % n) / n;
                    double c = Math.Cos(ang), s = Math.Sin(ang);
                    sr += re[t] * c - im[t] * s;
                    si += re[t] * s + im[t] * c;
                }
                outRe[k] = sr;
                outIm[k] = si;
            }
            re = outRe;
            im = outIm;
        }

        #endregion

        #region Statistics, copies and combinations

        /// <summary>
        /// This vector becomes one real value: the mean of <paramref name="source"/>'s values.
        /// </summary>
        public void Stat_Mean(DspVector source)
        {
            int n = source.UsedElements;
            double sum = 0;
            for (int i = 0; i < n; i++) sum += source.Get(i);
            SetScalarResult(n > 0 ? sum / n : 0.0, source.ElementType);
        }

        /// <summary>
        /// This vector becomes one real value: the largest of <paramref name="source"/>'s values.
        /// </summary>
        public void Stat_Max(DspVector source)
        {
            int n = source.UsedElements;
            double max = double.NegativeInfinity;
            for (int i = 0; i < n; i++) max = Math.Max(max, source.Get(i));
            SetScalarResult(max, source.ElementType);
        }

        /// <summary>
        /// Copies <paramref name="source"/>'s points into this vector's storage.
        /// </summary>
        public void Misc_Copy(DspVector source)
        {
            int n = source.Points;
            _complex = source._complex;
            _points = n;
            if (n > MaxPoints) throw new InvalidOperationException("destination vector too small");
            int count = n * ElementsPerPoint;
            for (int i = 0; i < count; i++) Set(i, source.Get(i));
        }

        /// <summary>
        /// this = <paramref name="x"/> * weight + <paramref name="y"/> * (1 - weight): one step of a
        /// running average when weight is 1/K.
        /// </summary>
        public void Binary_AverageAdd(DspVector x, DspVector y, double weight)
        {
            int count = x.UsedElements;
            for (int i = 0; i < count; i++)
                Set(i, x.Get(i) * weight + y.Get(i) * (1.0 - weight));
            _complex = x._complex;
            _points = x.Points;
        }

        /// <summary>
        /// This vector receives the second derivatives of the cubic spline through (x, y), with the first
        /// derivatives at the ends fixed to <paramref name="yp1"/> and <paramref name="ypn"/> (clamped).
        /// </summary>
        public void Binary_CubicSpline2D(DspVector x, DspVector y, float yp1, float ypn, CubicSplineType startType, CubicSplineType endType)
        {
            int n = x.Points;
            var u = new double[n];
            var y2 = new double[n];
            y2[0] = -0.5;
            u[0] = (3.0 / (x.Get(1) - x.Get(0))) * ((y.Get(1) - y.Get(0)) / (x.Get(1) - x.Get(0)) - yp1);
            for (int i = 1; i < n - 1; i++)
            {
                double sig = (x.Get(i) - x.Get(i - 1)) / (x.Get(i + 1) - x.Get(i - 1));
                double p = sig * y2[i - 1] + 2.0;
                y2[i] = (sig - 1.0) / p;
                u[i] = (y.Get(i + 1) - y.Get(i)) / (x.Get(i + 1) - x.Get(i)) - (y.Get(i) - y.Get(i - 1)) / (x.Get(i) - x.Get(i - 1));
                u[i] = (6.0 * u[i] / (x.Get(i + 1) - x.Get(i - 1)) - sig * u[i - 1]) / p;
            }
            double h = x.Get(n - 1) - x.Get(n - 2);
            double un = (3.0 / h) * (ypn - (y.Get(n - 1) - y.Get(n - 2)) / h);
            y2[n - 1] = (un - 0.5 * u[n - 2]) / (0.5 * y2[n - 2] + 1.0);
            for (int k = n - 2; k >= 0; k--) y2[k] = y2[k] * y2[k + 1] + u[k];

            _complex = false;
            _points = n;
            if (n > MaxPoints) throw new InvalidOperationException("destination vector too small");
            for (int i = 0; i < n; i++) Set(i, y2[i]);
        }

        /// <summary>
        /// This vector receives the spline through (x, y) with second derivatives y2 evaluated at the
        /// abscissas of <paramref name="xNew"/>.
        /// </summary>
        public void Misc_Interpolate(DspVector xNew, DspVector x, DspVector y, DspVector y2, InterpType type)
        {
            int m = xNew.Points;
            int n = x.Points;
            _complex = false;
            _points = m;
            if (m > MaxPoints) throw new InvalidOperationException("destination vector too small");
            int lo = 0;
            for (int j = 0; j < m; j++)
            {
                double xv = xNew.Get(j);
                while (lo < n - 2 && x.Get(lo + 1) < xv) lo++;
                while (lo > 0 && x.Get(lo) > xv) lo--;
                int hi = lo + 1;
                double h = x.Get(hi) - x.Get(lo);
                double a = (x.Get(hi) - xv) / h;
                double b = (xv - x.Get(lo)) / h;
                double v = a * y.Get(lo) + b * y.Get(hi) +
                           ((a * a * a - a) * y2.Get(lo) + (b * b * b - b) * y2.Get(hi)) * (h * h) / 6.0;
                Set(j, v);
            }
        }

        #endregion

        public void Dispose()
        {
            _array = null;
            _native = null;
            _segment = null;
            _points = 0;
        }
    }
}
