using System;

namespace PelraRel.SA.VeldedorCore
{
    /// <summary>
    /// In-place float kernels over a block of a buffer (a native pointer or a managed array), so that
    /// callers can split a large vector into blocks and run them in parallel. Complex data is
    /// interleaved (re, im); counts are in floats.
    /// </summary>
    public static class Dsp
    {
        /// <summary>
        /// x = 10 * log10(x) + offset_dB for count values from offset.
        /// </summary>
        public static unsafe void Inplace_Decibels(IntPtr data, int offset, int count, float offset_dB)
        {
            float* p = (float*)data.ToPointer() + offset;
            for (int i = 0; i < count; i++) p[i] = (float)(10.0 * Math.Log10(p[i]) + offset_dB);
        }

        public static unsafe void Inplace_Decibels(float[] data, int offset, int count, float offset_dB)
        {
            fixed (float* p = data) Inplace_Decibels(new IntPtr(p), offset, count, offset_dB);
        }

        /// <summary>
        /// The count/2 complex values from offset become their powers re² + im², packed from offset.
        /// </summary>
        public static unsafe void Inplace_MagnitudeSquared(IntPtr data, int offset, int count)
        {
            float* p = (float*)data.ToPointer() + offset;
            int points = count / 2;
            for (int i = 0; i < points; i++)
            {
                float re = p[2 * i], im = p[2 * i + 1];
                p[i] = re * re + im * im;
            }
        }

        public static unsafe void Inplace_MagnitudeSquared(float[] data, int offset, int count)
        {
            fixed (float* p = data) Inplace_MagnitudeSquared(new IntPtr(p), offset, count);
        }

        /// <summary>
        /// As <see cref="Inplace_MagnitudeSquared(IntPtr, int, int)"/>, with the halves of the result
        /// swapped so that the first power lands in the middle (an FFT shift).
        /// </summary>
        public static unsafe void Inplace_MagnitudeSquared_SwapHalves(IntPtr data, int offset, int count)
        {
            float* p = (float*)data.ToPointer() + offset;
            int points = count / 2;
            var power = new float[points];
            for (int i = 0; i < points; i++)
            {
                float re = p[2 * i], im = p[2 * i + 1];
                power[i] = re * re + im * im;
            }
            int half = points / 2;
            for (int i = 0; i < points; i++) p[(i + half) % points] = power[i];
        }

        public static unsafe void Inplace_MagnitudeSquared_SwapHalves(float[] data, int offset, int count)
        {
            fixed (float* p = data) Inplace_MagnitudeSquared_SwapHalves(new IntPtr(p), offset, count);
        }

        /// <summary>
        /// Multiplies the complex samples start..end (inclusive) from dataOffset by a window read from a
        /// table of kaiserLength values with linear interpolation. The table position of sample j is the
        /// 32-bit phase j * inc: the top bits index the table and the rest, times the delta table,
        /// give the step towards the next entry.
        /// </summary>
        public static unsafe void Inplace_LinearlyInterpolatedWindow(
            IntPtr kaiser, int kaiserLength,
            IntPtr delta, int deltaLength,
            uint kaiserOffset, uint deltaOffset,
            uint start, uint end,
            IntPtr data, int dataLength, int dataOffset,
            uint inc)
        {
            float* window = (float*)kaiser.ToPointer() + kaiserOffset;
            float* deltas = (float*)delta.ToPointer() + deltaOffset;
            float* p = (float*)data.ToPointer() + dataOffset;
            int indexBits = 0;
            while ((1 << indexBits) < kaiserLength) indexBits++;
            int fractionBits = 32 - indexBits;
            uint fractionMask = (uint)((1L << fractionBits) - 1);
            for (uint j = start; j <= end; j++)
            {
                uint phase = unchecked(j * inc);
                uint index = phase >> fractionBits;
                uint fraction = phase & fractionMask;
                float w = window[index] + deltas[index] * fraction;
                p[2 * j] *= w;
                p[2 * j + 1] *= w;
                if (j == uint.MaxValue) break;
            }
        }
    }
}
