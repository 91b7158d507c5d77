/*
 * Builds a complex frequency-domain correction kernel from per-seed magnitudes and phases. The
 * Bandwidth setter must run first: it picks the 256-bin or 2048-bin set of preallocated arrays,
 * and until then FftCount is 0 and the working arrays are null. CreateFlatnessCorrection pads the
 * seeds by three on each side and cubic-interpolates them onto the FFT grid in FFT order. It then
 * extends the magnitudes outside the channel with a sinusoidal roll-off and the phases by further
 * interpolation. Finally it converts the result to interleaved real/imaginary pairs and either
 * copies it to Kernel or smooths it through WindowResponse (inverse FFT, Tukey window, truncation,
 * forward FFT).
 */
using System;
using System.Numerics;
using PelraRel.SA.BackusDsp;
using HADS.SigAcq;

namespace HADS
{
    /// <summary>
    /// This class encapsulates the calculations necessary to create the equalization kernel from the calibrated
    /// NBW and WBW kernels in TorSa2.
    /// </summary>
    public class CorrectionKernel
    {
        /// <summary>
        /// Parameters of the sinusoid A*sin(omega*offset + theta) + C used for out-of-band
        /// magnitudes, which holds at constant once offset passes xEnd.
        /// </summary>
        private struct BandEdge
        {
            public double A; // Amplitude of half of the cosine wave
            public double C; // Average value of the cosine wave
            /// <summary>
            /// Phase at the band-edge bin (offset 0).
            /// </summary>
            public double theta;
            /// <summary>
            /// Phase step per bin moving away from the band.
            /// </summary>
            public double omega;
            /// <summary>
            /// Level reached at the sinusoid's minimum and held beyond xEnd.
            /// </summary>
            public double constant;
            public double xEnd; // x value at which the constant takes over
        }

        /// <summary>
        /// Coefficients of a*x*x + b*x + c fitted through three points at x = 0, 1 and 2.
        /// </summary>
        private struct Parabola
        {
            public double a;
            public double b;
            public double c;
        }

        /// <summary>
        /// Bandwidths up to and including this value use the 256-bin arrays; larger ones use the
        /// 2048-bin arrays.
        /// </summary>
        private const double m_IfbwForSmallArrays = 2000;

        private const int m_FftCountLarge = 2048; // The size of the impulse responses in NBW mode.
        private const int m_FftCountSmall = 256; // The size of the impulse responses in WBW mode.

        // Magnitudes are normalized to 1,
        // this value represents the smallest value allowed as a result of the filtering.
        private const double sm_ConstMag = 1.0;

        private const double sm_MaxSeedMag = 4.0; // Equivalent to a 12 dB gain in linear space
        private const int sm_SeedMargin = 3;

        /// <summary>
        /// Stays 0 until Bandwidth is first set.
        /// </summary>
        private int m_FftCount;

        /// <summary>
        /// The maximum number of FFT bins.
        /// </summary>
        public static int FftCountLarge { get { return m_FftCountLarge; } }

        /// <summary>
        /// The minimum number of FFT bins.
        /// </summary>
        public static int FftCountSmall { get { return m_FftCountSmall; } }

        /// <summary>
        /// The number of FFT bins in this instance.
        /// </summary>
        public int FftCount { get { return m_FftCount; } }

        /// <summary>
        /// The number of FFT bins on one side of the FFT center and zero.
        /// </summary>
        public int FftOneSide { get { return (FftCount / 2); } }

        /// <summary>
        /// The size of the window function. This is slightly larger than half the FFT size since
        /// DC is also part of the signal.
        /// </summary>
        public int WindowSize { get { return (FftOneSide + 1); } }

        /// <summary>
        /// Counted in doubles, because each bin is stored as an interleaved real/imaginary pair.
        /// </summary>
        public int KernelSize { get { return (m_FftCount * 2); } }

        /// <summary>
        /// Maps a natural-order index with the band centre at FftCount/2 to FFT order with the
        /// centre at 0; for 256 bins, 128 maps to 0, 0 maps to 128 and 200 maps to 72.
        /// </summary>
        public int FftShift(int index)
        {
            return ((m_FftCount / 2 + index) % m_FftCount);
        }

        private double[] m_Kernel; // Enough space for the complex array that constitutes the kernel.
        /// <summary>
        /// The complex array that is the final result.
        /// </summary>
        public double[] Kernel
        {
            // Returns the instance's working array, which each CreateFlatnessCorrection call
            // overwrites; the next Bandwidth set replaces any array assigned here.
            get { return (m_Kernel); }
            set { m_Kernel = value; }
        }

        private double[] m_KernelLarge = null;
        private double[] m_KernelSmall = null;

        private double m_Bandwidth;
        public double Bandwidth
        {
            get { return m_Bandwidth; }
            set 
            { 
                // Switches only references between the two preallocated sets, so results computed
                // at one size remain in that set's arrays after switching away.
                m_Bandwidth = value;
                if (m_Bandwidth <= m_IfbwForSmallArrays)
                {
                    m_FftCount = m_FftCountSmall;
                    m_Kernel = m_KernelSmall;

                    m_ImpulseResponse = m_ImpulseResponseSmall;
                    m_InterpMags = m_InterpMagsSmall;
                    m_InterpPhases = m_InterpPhasesSmall;
                }
                else
                {
                    m_FftCount = m_FftCountLarge;
                    m_Kernel = m_KernelLarge;

                    m_ImpulseResponse = m_ImpulseResponseLarge;
                    m_InterpMags = m_InterpMagsLarge;
                    m_InterpPhases = m_InterpPhasesLarge;
                }
            }
        }
        
        private bool m_Wideband;
        public bool Wideband
        {
            get { return (m_Wideband); }
            set { m_Wideband = value; }
        }

        /// <summary>
        /// The active working arrays; each points at either the Large or the Small array of the
        /// same role.
        /// </summary>
        private double[] m_InterpMags = null;

        private double[] m_InterpPhases = null;

        private double[] m_ImpulseResponse = null;

        private double[] m_InterpMagsLarge = null;

        private double[] m_InterpPhasesLarge = null;

        private double[] m_ImpulseResponseLarge = null;

        private double[] m_InterpMagsSmall = null;

        private double[] m_InterpPhasesSmall = null;

        private double[] m_ImpulseResponseSmall = null;

        private DspVector m_Dsp; // Needed for the FFT.

        /// <summary>
        /// Constructor.
        /// </summary>
        public CorrectionKernel()
        {
            if (m_Dsp == null)
            {
                m_Dsp = new DspVector();
            }

            // Our constraint will be that the filter length must be twice the size of the seeds.
            m_KernelLarge = new double[FftCountLarge * 2];

            // Both sizes are allocated once here so that Bandwidth changes never allocate.
            m_ImpulseResponseLarge = new double[FftCountLarge * 2];
            m_InterpMagsLarge = new double[FftCountLarge];
            m_InterpPhasesLarge = new double[FftCountLarge];

            m_KernelSmall = new double[FftCountSmall * 2];

            m_ImpulseResponseSmall = new double[FftCountSmall * 2];
            m_InterpMagsSmall = new double[FftCountSmall];
            m_InterpPhasesSmall = new double[FftCountSmall];
        }

        /// <summary>
        /// seedMags needs at least three entries for the parabolic extrapolation, and seedPhases is
        /// indexed with the same positions. ptsBetweenSeeds is the number of FFT bins per seed
        /// step. coeffsLPF is applied only in wideband mode and only when it has exactly FftCount
        /// entries.
        /// </summary>
        public void CreateFlatnessCorrection(double[] seedMags, double[] seedPhases, double channelWidth, double ptsBetweenSeeds, bool window, double[] coeffsLPF)
        {
            double[] tempMags, tempPhases;
            double interpStart, interpFraction;
            int interpIndex, correctionIndex;
            double tempStart;
            int interpStartIndex;
            int dataStartIndex;
            int dataEndIndex;
            BandEdge loEdge, hiEdge;
            double vertOffset;

            // Rounds channelWidth down to an odd seed count: 10 gives 9 and 11 gives 11.
            int numSeeds = (int)((channelWidth - 1) / 2) * 2 + 1;
            // Adds three padding seeds on each side so the four-point cubic always has neighbours
            // at the channel edges.
            int numPaddedSeeds = numSeeds + 3 + 3;
            
            tempMags = new double[numPaddedSeeds];
            tempPhases = new double[numPaddedSeeds];

            double seedHalfWidth;
            // The middle seed's magnitude is the reference for the 4x magnitude clamp and for the
            // out-of-band constant level.
            seedHalfWidth = seedMags[seedMags.Length / 2];

            // padding0 is the index of the first seed used, and padding1 is the index of the last;
            // for 13 seeds and numSeeds 9 they are 2 and 10.
            int remainder = seedMags.Length - numSeeds;
            int padding0 = remainder / 2;
            int padding1 = seedMags.Length - padding0 - 1;

            double tempValue;

            Parabola para;
            int lastIndex;

            for (int i = 0; i < numPaddedSeeds; i++)
            {
                // Maps padded position i to a seed index; with padding0 = 2, positions 0 to 14 map
                // to seeds -1 to 13, so both ends fall outside the array.
                tempValue = i - 3 + padding0;
                if ((tempValue >= 0) && (tempValue < seedMags.Length))
                {
                    // In-range magnitudes are clamped to sm_MaxSeedMag times the middle seed;
                    // extrapolated values are not clamped.
                    if (seedMags[(int)tempValue] <= sm_MaxSeedMag * seedHalfWidth)
                    {
                        tempMags[i] = seedMags[(int)tempValue];
                    }
                    else
                    {
                        tempMags[i] = sm_MaxSeedMag * seedHalfWidth;
                    }
                }
                else if (tempValue < 0)
                {
                   
                    para = new Parabola();
                    // Fits a parabola through seeds 0, 1 and 2 and evaluates it at the negative
                    // index to extrapolate below the array.
                    InitializeParabola(ref para, seedMags[0], seedMags[1], seedMags[2]);

                    tempMags[i] = FindParabolaValue(ref para, tempValue);

                }
                else if (tempValue >= seedMags.Length)
                {
                    para = new Parabola();
                    lastIndex = seedMags.Length - 1;
                    // Fits the last three seeds in reverse order so that x = lastIndex -
                    // tempValue, which is negative, extrapolates past the end.
                    InitializeParabola(ref para, seedMags[lastIndex], seedMags[lastIndex - 1], seedMags[lastIndex - 2]);

                    tempMags[i] = FindParabolaValue(ref para, lastIndex - tempValue);

                }
                // Phases are 0 for out-of-range positions. Interior positions take the matching
                // seed phase, and positions 1 and length-2 read seedPhases at padding0-1 and
                // padding1+1.
                if ((tempValue < 0) || (tempValue >= seedMags.Length))
                {
                    tempPhases[i] = 0;    
                }
                else if ((i >= 2) && (i < (tempPhases.Length - 3 + 1)))
                {
                    tempPhases[i] = seedPhases[(int)tempValue];
                }
                else if (i == 1)
                {
                    tempPhases[i] = seedPhases[padding0 - 1];
                }
                else if (i == (tempPhases.Length - 3 + 1))
                {
                    tempPhases[i] = seedPhases[padding1 + 1];
                }
                else
                {
                    tempPhases[i] = 0;
                }
            }
            
            // First FFT bin of the centred channel: with 256 bins, channelWidth 10 and 20 points
            // per seed, this is (256-200)/2 = 28.
            interpStart = (FftCount - ((double)channelWidth) * ptsBetweenSeeds) / 2;
            // Padded-seed coordinate that lines up with interpStart; with 15 padded seeds and
            // channelWidth 10 it is 2, so bin 128 maps to 2 + 100/20 = 7, the middle seed.
            tempStart = (tempMags.Length - ((double)channelWidth) - 1) / 2;

            // Nudges the coordinates slightly upward so that bins meant to land exactly on a seed
            // truncate to that seed rather than to the one below.
            interpStart += 1E-10;
            tempStart += 1E-10;

            // Index in the interpolated array to point to:
            interpStartIndex = (int)(channelWidth * ptsBetweenSeeds / 2) * 2;
            // Centres the even-rounded in-band span; for the example, a span of 200 gives bins 28
            // to 227.
            dataStartIndex = (FftCount - interpStartIndex) / 2;
            dataEndIndex = dataStartIndex + interpStartIndex - 1;

            // Out-of-band phase bins skipped by the loops below stay 0.
            Array.Clear(m_InterpPhases, 0, m_InterpPhases.Length);
            
            double ratio2 = 1 / ptsBetweenSeeds;

            // Create the interpolated arrays for magnitudes and phases:
            for (int i = 0; i < interpStartIndex; i++)
            {

                correctionIndex = i + dataStartIndex;

                if ((correctionIndex < 0) || (correctionIndex >= FftCount))
                {
                    continue;
                }

                // Maps the bin to a fractional padded-seed coordinate; the integer part picks the
                // segment and the remainder is the cubic parameter.
                double index = (correctionIndex - interpStart) * ratio2 + tempStart;
                interpIndex = (int)index;
                interpFraction = index - interpIndex;

                // Index 0 has no left neighbour, so the segment is moved to 1 with a negative
                // fraction, which extrapolates the 1-to-2 cubic backwards.
                if (interpIndex == 0)
                {
                    interpIndex = 1;
                    interpFraction--;
                }

                // Don't interpolate if the fractional part is close to the indices the actual data sits on:
                if (Math.Abs(interpFraction) > 1E-10)
                {
                    // Results are stored in FFT order through FftShift.
                    m_InterpMags[FftShift(correctionIndex)] = Interpolate(interpFraction, tempMags[interpIndex - 1], tempMags[interpIndex], tempMags[interpIndex + 1], tempMags[interpIndex + 2]);
                    m_InterpPhases[FftShift(correctionIndex)] = Interpolate(interpFraction, tempPhases[interpIndex - 1], tempPhases[interpIndex], tempPhases[interpIndex + 1], tempPhases[interpIndex + 2]);
                }
                else
                {
                    m_InterpMags[FftShift(correctionIndex)] = tempMags[interpIndex];
                    m_InterpPhases[FftShift(correctionIndex)] = tempPhases[interpIndex];
                }
            }

            // Compute the last portions of the band:
            if ((dataStartIndex >= 0) && (dataEndIndex < FftCount))
            {
                hiEdge = new BandEdge();
                loEdge = new BandEdge();
                vertOffset = 1.0;

                double rate;

                // Padded-seed coordinate 2.5% of the channel width below the low edge; for 15
                // padded seeds and width 10 it is (15 - 10.5 - 1)/2 = 1.75, which uses the cubic
                // on seeds 0 to 3 at fraction 0.75.
                rate = (tempMags.Length - channelWidth * 1.05 - 1) / 2;
                if (rate > 1.0)
                {
                    interpIndex = (int)rate;
                    interpFraction = rate - interpIndex;
                    vertOffset = Interpolate(interpFraction, tempMags[interpIndex - 1], tempMags[interpIndex], tempMags[interpIndex + 1], tempMags[interpIndex + 2]);
                }
                else
                {
                    Parabola loPara = new Parabola();
                    InitializeParabola(ref loPara, tempMags[0], tempMags[1], tempMags[2]);

                    // At or below coordinate 1 the cubic would need index -1, so the parabola
                    // through the first three padded magnitudes is used.
                    vertOffset = FindParabolaValue(ref loPara, rate);
                }

                // Need to interpolate on magnitude if we want smooth transitions.
                InitializeEdge(ref loEdge, m_InterpMags[FftShift(dataStartIndex + 1)], m_InterpMags[FftShift(dataStartIndex)], vertOffset, seedHalfWidth);
                
                // Offset counts outward from the low edge, so the bin just below dataStartIndex
                // gets offset 1.
                for (int i = 0; i < dataStartIndex; i++)
                {
                    m_InterpMags[FftShift(i)] = FindOutOfBandValue(loEdge, dataStartIndex - i);

                }

                for (int i = 0; i < dataStartIndex; i++)
                {
                    double coef1 = 0.0;
                    double coef2 = 0.0;
                    double coef3 = 0.0;
                    double coef4 = 0.0;

                    
                    double xValue = (i - interpStart) * ratio2 + tempStart;
                    // A true floor, since the coordinate can be negative here.
                    int floorX = xValue >= 0 ? (int)xValue : (int)xValue - 1;
                    double fraction = xValue - floorX;

                    // Bins whose coordinate lies more than two seeds below the array keep the
                    // phase 0 set by Array.Clear.
                    if (floorX < -2)
                    {
                        continue;
                    }

                    // Each neighbour is read only when floorX passes its own threshold; otherwise
                    // that neighbour stays 0 in the cubic.
                    if (floorX > 1)
                    {
                        coef1 = tempPhases[floorX - 1];
                    }
                    if (floorX > 0)
                    {
                        coef2 = tempPhases[floorX];
                    }
                    if (floorX > -1)
                    {
                        coef3 = tempPhases[floorX + 1];
                    }
                    if (floorX > -2)
                    {
                        coef4 = tempPhases[floorX + 2];
                    }
                    

                    if (Math.Abs(fraction) > 1E-10)
                    {
                        m_InterpPhases[FftShift(i)] = Interpolate(fraction, coef1, coef2, coef3, coef4);
                    }
                    else
                    {
                        m_InterpPhases[FftShift(i)] = coef2;
                    }
                }

                // Mirror of the low-side coordinate; for 15 padded seeds and width 10 it is 12.25.
                rate = (tempMags.Length + channelWidth * 1.05 - 1) / 2;
                if (rate < tempMags.Length - 1 - 1.0)
                {
                    interpIndex = (int)rate + 1;
                    interpFraction = interpIndex - rate;
                    // Evaluates the cubic walking backwards from interpIndex; with interpIndex 13
                    // and fraction 0.75 this lands at 12.25.
                    vertOffset = Interpolate(interpFraction, tempMags[interpIndex + 1], tempMags[interpIndex], tempMags[interpIndex - 1], tempMags[interpIndex - 2]);
                }
                else
                {
                    Parabola hiPara = new Parabola();
                    InitializeParabola(ref hiPara, tempMags[tempMags.Length - 3], tempMags[tempMags.Length - 2], tempMags[tempMags.Length - 1]);

                    // Near the top of the array, the parabola through the last three magnitudes is
                    // evaluated relative to index length-3.
                    vertOffset = FindParabolaValue(ref hiPara, rate - (tempMags.Length - 3));
                }

                // Need to interpolate on magnitude if we want smooth transitions.
                InitializeEdge(ref hiEdge, m_InterpMags[FftShift(dataEndIndex - 1)], m_InterpMags[FftShift(dataEndIndex)], vertOffset, seedHalfWidth);

                for (int i = 0; i < m_InterpMags.Length - dataEndIndex; i++)
                {
                    // Offset 1 is the bin just above dataEndIndex.
                    m_InterpMags[FftShift(i + dataEndIndex + 1)] = FindOutOfBandValue(hiEdge, i + 1);
                }

                // Compute the phases between the kernel using the phase seeds:
                for (int i = 0; i < m_InterpPhases.Length - dataEndIndex; i++)
                {
                    double coef1 = 0.0;
                    double coef2 = 0.0;
                    double coef3 = 0.0;
                    double coef4 = 0.0;

                    correctionIndex = dataEndIndex + i;
                    double xValue = (correctionIndex - interpStart) * ratio2 + tempStart;
                    // Neighbours past the end of the padded array stay 0, and the loop stops once
                    // floorX exceeds the array length.
                    int floorX = (int)xValue;
                    double fraction = xValue - floorX;

                    if (floorX > tempPhases.Length)
                    {
                        break;
                    }

                    if (floorX <= tempPhases.Length)
                    {
                        coef1 = tempPhases[floorX - 1];
                    }
                    if (floorX < tempPhases.Length)
                    {
                        coef2 = tempPhases[floorX];
                    }
                    if (floorX < tempPhases.Length - 1)
                    {
                        coef3 = tempPhases[floorX + 1];
                    }
                    if (floorX < tempPhases.Length - 2)
                    {
                        coef4 = tempPhases[floorX + 2];
                    }

                    if (Math.Abs(fraction) > 1E-10)
                    {
                        m_InterpPhases[FftShift(correctionIndex)] = Interpolate(fraction, coef1, coef2, coef3, coef4);
                    }
                    else
                    {
                        m_InterpPhases[FftShift(correctionIndex)] = coef2;
                    }
                }
            }

            // Compute the final impulse response:
            for (int i = 0; i < m_InterpMags.Length; i++)
            {
                // Converts polar magnitude/phase to rectangular form, with real parts at even
                // indices and imaginary parts at odd ones.
                m_ImpulseResponse[i * 2] = m_InterpMags[i] * Math.Cos(m_InterpPhases[i]);
                m_ImpulseResponse[i * 2 + 1] = m_InterpMags[i] * Math.Sin(m_InterpPhases[i]);
            }

            // The low-pass coefficients are applied per bin in FFT order and scale both parts
            // equally.
            if (Wideband && coeffsLPF != null && m_ImpulseResponse.Length == coeffsLPF.Length * 2)
            {
                for (int i = 0; i < coeffsLPF.Length; i++)
                {
                    m_ImpulseResponse[i * 2] *= coeffsLPF[i];
                    m_ImpulseResponse[i * 2 + 1] *= coeffsLPF[i];
                }
            }

            if (window)
            {
                // Windowing smooths the response by limiting its time-domain length, while the
                // unwindowed path copies the frequency response unchanged.
                WindowResponse(m_ImpulseResponse, m_Kernel);
            }
            else
            {
                Array.Copy(m_ImpulseResponse, m_Kernel, m_ImpulseResponse.Length);
            }
        }

        /// <summary>
        /// Expects interleaved arrays of KernelSize doubles. After the inverse FFT the loop below
        /// reads input as the time-domain response.
        /// </summary>
        public void WindowResponse(double[] input, double[] output)
        {
            m_Dsp.SetData(input);
            m_Dsp.IsComplex = true;
            // Delta is the bin spacing for the inverse transform here and the sample period for
            // the forward transform later.
            m_Dsp.Delta = ToronadoDigitalIf.UndecimatedSampleClockRate / m_FftCount;
            m_Dsp.Points = input.Length / 2;
            m_Dsp.Inplace_FFT(DirectionType.Inverse);

            // Window the FFT output:
            int windowSize = m_FftCount / 2 + 1;

            // For 256 bins the window has 129 points and startIndex is 63, so FftShift reads input
            // samples 191 to 255 and then 0 to 63, wrapping around sample 0.
            int startIndex = ((input.Length / 2 - windowSize) / 2); // Ignore the flanking zeroes.
            
            double ratio = 0.2;
            double value;

            for (int i = 0; i < windowSize; i++)
            {

                value = TukeyWindow(i, windowSize, ratio);

                // Windowed samples are packed at the start of output, and the rest is zeroed
                // before the forward transform.
                output[i * 2] = input[FftShift(i + startIndex) * 2] * value;
                output[i * 2 + 1] = input[FftShift(i + startIndex) * 2 + 1] * value;
            }

            for (int i = windowSize; i < output.Length / 2; i++)
            {
                output[i * 2] = 0.0;
                output[i * 2 + 1] = 0.0;
            }

            m_Dsp.SetData(output);
            m_Dsp.IsComplex = true;
            m_Dsp.Delta = 1 / ToronadoDigitalIf.UndecimatedSampleClockRate;
            m_Dsp.Points = output.Length / 2;
            // Turns the truncated, windowed response back into the frequency-domain kernel.
            m_Dsp.Inplace_FFT(DirectionType.Forward);
        }

        /// <summary>
        /// Static counterpart of WindowSize for callers that only have a bandwidth; it returns 129
        /// or 1025, which matches FftCount/2 + 1 for each size.
        /// </summary>
        public static int CalculateWindowSize(double ifbw)
        {
            if (ifbw <= m_IfbwForSmallArrays)
            {
                return 129; // FftCount / 2 + 1
            }
            else
            {
                return (1025);
            }
        }

        /// <summary>
        /// Catmull-Rom cubic on the segment from current (fraction 0) to next (fraction 1), using
        /// central-difference slopes; for 0, 1, 2, 3 it gives a = b = 0 and returns 1.5 at fraction
        /// 0.5.
        /// </summary>
        public static double Interpolate(double fraction, double previous, double current, double next, double nextAfter)
        {
            double d = current;
            double c = (next - previous) / 2;
            double a = c + 2 * d + (nextAfter - current) / 2 - 2 * next;
            double b = next - a - c - d;

            return a * fraction * fraction * fraction + b * fraction * fraction + c * fraction + d;
        }

        /// <summary>
        /// With ratio 0.2 and size 129, the thresholds are 12.8 and 115.2: the first and last 13
        /// samples taper and the rest stay 1. With ratio 0, neither taper branch is reachable, so
        /// no division by zero happens.
        /// </summary>
        private double TukeyWindow(int current, int size, double ratio)
        {
            // ratio of 0.0 is a rectangular window
            // ratio of 1.0 is a hann window
            double lowerThreshold = (ratio / 2 * (size - 1));
            double upperThreshold = ((size - 1) - ratio / 2 * (size - 1));

            double retVal = 0.0;

            if (current < lowerThreshold)
            {
                // Rising half-cosine, 0 at current 0.
                retVal = 0.5 * (1.0 + Math.Cos(2.0 * Math.PI / ratio * (current / (double)(size - 1)) - Math.PI));
            }
            else if (current > upperThreshold)
            {
                // Mirror of the rising taper, reaching 0 at current = size - 1.
                retVal = 0.5 * (1.0 + Math.Cos(2.0 * Math.PI / ratio - ((2.0 * Math.PI / ratio * (current / (double)(size - 1)) - Math.PI))));
            }
            else
            {
                retVal = 1.0;
            }

            return retVal;
        }

        /// <summary>
        /// Fits the sinusoid so that offset 0 gives bandEdgeMag and offset -1 gives inBandMag.
        /// </summary>
        private void InitializeEdge(ref BandEdge edge, double inBandMag, double bandEdgeMag, double outBandMag, double offset)
        {
            edge.constant = sm_ConstMag * offset;

            // C and A place the sinusoid's maximum at outBandMag and its minimum at constant.
            edge.A = (outBandMag - edge.constant) / 2.0;
            edge.C = edge.A + edge.constant;

            // Math.Asin returns NaN when its argument lies outside [-1, 1], which happens when a
            // magnitude falls outside the range between constant and outBandMag.
            edge.theta = Math.Asin((bandEdgeMag - edge.C) / edge.A);

            edge.omega = -Math.Asin((inBandMag - edge.C) / edge.A) + edge.theta;

            // xEnd is the offset where the phase reaches 3π/2, the sine is -1 and the value equals
            // constant, so the switch to the constant is continuous.
            edge.xEnd = (3.0 / 2.0 * Math.PI - edge.theta) / edge.omega;
        }

        private double FindOutOfBandValue(BandEdge edge, int offset)
        {
            
            double retValue = sm_ConstMag;

            // Offsets up to xEnd follow the sinusoid; larger offsets return the constant.
            if (offset <= edge.xEnd)
            {
                retValue = edge.A * Math.Sin(edge.omega * offset + edge.theta) + edge.C;
            }
            else
            {
                retValue = edge.constant;
            }

            return retValue;
        }

        private void InitializeParabola(ref Parabola para, double point0, double point1, double point2)
        {
            // Chosen so the parabola passes through point0, point1 and point2 at x = 0, 1 and 2.
            para.a = point2 / 2 - point1 + point0 / 2;
            para.b = -point2 / 2 + 2 * point1 - 3 * point0 / 2;
            para.c = point0;
        }

        private double FindParabolaValue(ref Parabola para, double xvalue)
        {
            return para.a * xvalue * xvalue + para.b * xvalue + para.c;
        }

    }
}
