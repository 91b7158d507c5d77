/*
 * Converts a block of raw ADC counts into a fixed number of output buckets, with the method chosen
 * by detector mode: peak or pit search, cubic resampling, window averaging, or an alternating
 * min/max scheme driven by hysteresis. Interpolate packs its arguments into one InterpolatorParams
 * value, works out how many samples fall per bucket, and dispatches. The mode routines take that
 * struct by ref and reuse each other: the peak, pit and low-density average paths call
 * SampleInterpolate, and the AutoPeak/MaxMin routine falls back to PosPeakInterpolate. Samples are
 * read as unsigned counts at stride Ninterleaves from yOffset, and results are written into Z,
 * usually for Nbuck plus discards buckets. The threshold, hysteresis and scaling fields are set at
 * construction and never change afterwards.
 */
using System;
using System.Diagnostics;

using PelraRel.Physics;
using PelraRel.Common.MemoryManager;




namespace HADS.SigAcq
{
    /// <summary>
    /// Instances hold only read-only configuration, so one instance can serve any number of
    /// Interpolate calls.
    /// </summary>
    public class Interpolator
    {
        #region Constant Members

        /// <summary>
        /// Sample density above which the peak and pit modes search every sample of each bucket;
        /// RosenfellInterpolate compares against it with &gt;= instead of &gt;.
        /// </summary>
        private readonly double cm_highDensityThreshold;

        /// <summary>
        /// Density at or below which the peak and pit modes only resample with SampleInterpolate;
        /// densities between the two thresholds take the resample-then-overlay path.
        /// </summary>
        private readonly double cm_lowDensityThreshold;

        /// <summary>
        /// Base-2 exponent from which cm_hysteresis is derived.
        /// </summary>
        private readonly double cm_rosenfellHyst2power;

        /// <summary>
        /// Base-2 exponent that sets the scale of log-power averaging; the default 26 yields
        /// cm_twoNeg26 and cm_twoPos26.
        /// </summary>
        private readonly double cm_powerAverage2power;

        /// <summary>
        /// Base-2 exponent for voltage averaging; by default it is one more than the power
        /// exponent, so each code maps to the square root of its power-domain value, since
        /// 2^(c/2^27) = sqrt(2^(c/2^26)).
        /// </summary>
        private readonly double cm_voltageAverage2power;

        /// <summary>
        /// Used as conversion Constant for transforming the power to voltage average. The value must be an exact power of 2.
        /// </summary>
        private readonly double cm_twoNeg26;

        /// <summary>
        /// Used as conversion Constant for transforming the power to voltage average. The value must be an exact power of 2.
        /// </summary>
        private readonly double cm_twoPos26;

        /// <summary>
        /// Used as conversion Constant for transforming the power to voltage average. The value must be an exact power of 2.
        /// </summary>
        private readonly double cm_twoNeg27;

        /// <summary>
        /// Used as conversion Constant for transforming the power to voltage average. The value must be an exact power of 2.
        /// </summary>
        private readonly double cm_twoPos27;

        /// <summary>
        /// Hysteresis in ADC's least significant bits.
        /// </summary>
        private readonly double cm_hysteresis;

        #endregion

        #region Construction
        /// <summary>
        /// Constructs this interpolator instance and sets the constant values used internally.
        /// </summary>
        public Interpolator()
        {
            //Set constant values.
            cm_highDensityThreshold = 3.0;
            // One third is the reciprocal of the high threshold, so the middle band spans a factor
            // of nine in density.
            cm_lowDensityThreshold = 1.0 / 3.0;
            cm_rosenfellHyst2power = 23.0;
            cm_powerAverage2power = 26.0;
            cm_voltageAverage2power = 27.0;

            //Set conversion constants, based on the power constants.
            cm_twoNeg26 = Math.Pow(2, -cm_powerAverage2power);
            // Each pair is reciprocal: the negative power scales a code into an exponent before
            // Math.Pow, and the positive power scales the base-2 log back into code units, so
            // averaging identical codes returns that same code.
            cm_twoPos26 = Math.Pow(2, cm_powerAverage2power);
            cm_twoNeg27 = Math.Pow(2, -cm_voltageAverage2power);
            cm_twoPos27 = Math.Pow(2, cm_voltageAverage2power);
            // The default hysteresis is 2^23 = 8,388,608 counts, the distance a sample must move
            // past the running min or max in RosenfellInterpolate to set a flag.
            cm_hysteresis = Math.Pow(2, cm_rosenfellHyst2power);
        }

        /// <summary>
        /// Constructs this interpolator instance to use the given values internally.
        /// </summary>
        public Interpolator(double highDensityThreshold, double lowDensityThreshold, double rosenfellHyst2power, double powerAverage2power, double voltageAverage2power)
        {
            //Set constant values.
            cm_highDensityThreshold = highDensityThreshold;
            cm_lowDensityThreshold = lowDensityThreshold;
            // Values are stored without range checks, and the derived constants follow whatever
            // exponents are given, so non-integer exponents yield factors that are not powers of
            // two.
            cm_rosenfellHyst2power = rosenfellHyst2power;
            cm_powerAverage2power = powerAverage2power;
            cm_voltageAverage2power = voltageAverage2power;

            //Set conversion constants, based on the power constants.
            cm_twoNeg26 = Math.Pow(2, -cm_powerAverage2power);
            cm_twoPos26 = Math.Pow(2, cm_powerAverage2power);
            cm_twoNeg27 = Math.Pow(2, -cm_voltageAverage2power);
            cm_twoPos27 = Math.Pow(2, cm_voltageAverage2power);
            cm_hysteresis = Math.Pow(2, cm_rosenfellHyst2power);
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Bundles one Interpolate call's arguments; each private interpolator receives it by ref,
        /// reads y at sample * Ninterleaves + yOffset and writes Z by bucket index.
        /// </summary>
        private struct InterpolatorParams
        {
            /// <summary>
            /// Raw ADC words; every reader casts them to uint, so values are treated as unsigned
            /// counts.
            /// </summary>
            public ArraySegmentEx<int> y;
            public int yOffset;
            public ArraySegmentEx<double> Z;
            /// <summary>
            /// Sweep time; SampleClock * ST / (2 * Nbuck) is the samples-per-bucket scale used by
            /// every index mapping below.
            /// </summary>
            public double ST;
            public int Nbuck;
            public int Nsamples;
            public int Ninterleaves;
            public double SampleClock;
            /// <summary>
            /// Extra buckets past Nbuck that most modes also fill, so Z must hold at least Nbuck +
            /// discards entries.
            /// </summary>
            public int discards;
            public InterpolatorParams(ArraySegmentEx<int> input, int offset, int sampleCount, int interleaves, ArraySegmentEx<double> output,
                                        int bucketCount, double sweepTime, double sampleClock, int discardedBuckets)
            {
                this.y = input;
                this.yOffset = offset;
                this.Z = output;
                this.ST = sweepTime;
                this.Nbuck = bucketCount;
                this.Nsamples = sampleCount;
                this.Ninterleaves = interleaves;
                this.SampleClock = sampleClock;
                this.discards = discardedBuckets;
            }
        }
        #endregion

        #region Public Members
        
        /// <summary>
        /// Constant 42, independent of any instance settings.
        /// </summary>
        public static uint InterpolationPoints
        {
            get { return 42; }
        }

        /// <summary>
        /// Perform data point interpolation for the specified detector type.
        /// </summary>
        /// <param name="input">the ADC samples (24-bit counts in 32-bit words)</param>
        /// <param name="inputOffset">offset within the input array to the start of ADC sample data</param>
        /// <param name="sampleCount">the size of the input data</param>
        /// <param name="interleaves">the number of interleaved variables in each input ADC sample, </param>
        /// <param name="output">the output array of data</param>
        /// <param name="bucketCount">the size of the output data</param>
        /// <param name="sweepTime">the ADC sweep time</param>
        /// <param name="sampleClock">the clock rate (if input is not sweeping)</param>
        /// <param name="discardedBuckets">the number of initial output buckets to over-sample</param>
        /// <param name="detectorMode">enum of the detector mode - used to determine the type of interpolation</param>
        /// <param name="averageMode">enum to determine how to execute super-sample interpolation</param>
        public int Interpolate( ArraySegmentEx<int> input, int inputOffset, int sampleCount, int interleaves,
                                ArraySegmentEx<double> output, int bucketCount, double sweepTime, double sampleClock, int discardedBuckets, 
                                DetectorMode detectorMode, VBWAverageType averageMode, double maxPeakDelta)
        {
            // prep a struct for passing parameters
            InterpolatorParams IParams = new InterpolatorParams(input, inputOffset, sampleCount, interleaves, output,
                                        bucketCount, sweepTime, sampleClock, discardedBuckets);

            //calculate sample density
            double nSamplesNpts = (sweepTime / (bucketCount - 1)) / (2 / sampleClock);

            // nSamplesNpts is the bucket spacing sweepTime/(bucketCount-1) divided by the sample
            // period 2/sampleClock. Example: sweepTime 0.01, bucketCount 1001 and sampleClock 1e6
            // give 1e-5 / 2e-6 = 5 samples per bucket, so MaxPeak takes the high-density path.
            // With bucketCount 1 the divisor is 0, and the double division yields infinity for a
            // positive sweepTime.
            switch (detectorMode)
            {
                case DetectorMode.MaxPeak:
                case DetectorMode.ExtendedMaxPeak:
                    PosPeakInterpolate(ref IParams, nSamplesNpts, maxPeakDelta);
                    break;
                case DetectorMode.MinPeak:
                case DetectorMode.ExtendedMinPeak:
                    NegPeakInterpolate(ref IParams, nSamplesNpts, maxPeakDelta);
                    break;
                case DetectorMode.Sample:
                    SampleInterpolate(ref IParams);
                    break;
                case DetectorMode.Average:
                    AverageInterpolate(ref IParams, averageMode);
                    break;
                // AutoPeak and MaxMin share the same hysteresis routine; only the peak, pit and
                // this routine use nSamplesNpts and maxPeakDelta.
                case DetectorMode.AutoPeak:
                    RosenfellInterpolate(ref IParams, nSamplesNpts, maxPeakDelta);
                    break;
                case DetectorMode.MaxMin:
                    RosenfellInterpolate(ref IParams, nSamplesNpts, maxPeakDelta);
                    break;
                // An unknown mode only asserts in debug builds, and Z is left as the caller
                // supplied it.
                default:
                    Debug.Assert(false);
                    break;
            }

            // Always returns 0; results are delivered only through the output segment.
            return 0;
        }

        #endregion

        #region Private Interpolators

        /// <summary>
        /// Interpolator to use for MaxPeak detection. Does not perform any averaging.
        /// </summary>
        private void PosPeakInterpolate(ref InterpolatorParams interpParams, double density, double maxPeakDelta)
        {
            // With more than three samples per bucket, each bucket's own sample range is searched,
            // so no sample-level peak is lost between buckets.
            if (density > cm_highDensityThreshold)
            {
                // compute each output bucket maximum peak detection
                for (int ibuck = 0; ibuck < (interpParams.Nbuck + interpParams.discards); ibuck++)
                {
                    // The bucket range starts one sample past the floor of the bucket's start
                    // position and ends at the floor of its end, both clamped to the last sample.
                    // Example: at 5 samples per bucket, ibuck 3 covers samples 16 through 20, and
                    // sample 15 belongs to bucket 2.
                    int ysample = Math.Min((int)(interpParams.SampleClock * interpParams.ST * ibuck / (interpParams.Nbuck * 2)) + 1, interpParams.Nsamples - 1);
                    int ysampMax = Math.Min((int)(interpParams.SampleClock * interpParams.ST * (ibuck + 1) / (interpParams.Nbuck * 2)), interpParams.Nsamples - 1);

                    // The result is the largest count in the range, refined by a parabola and
                    // capped by maxPeakDelta.
                    interpParams.Z[ibuck] = FindPeakOverBucket(interpParams.y, interpParams.yOffset, interpParams.Nsamples, ysample, ysampMax, interpParams.Ninterleaves, maxPeakDelta);
                }
            }
            else if (density <= cm_lowDensityThreshold)
            {
                // low density has no interpolation
                SampleInterpolate(ref interpParams);
            }
            else
            {
                // figure out peaks using sample data
                SampleInterpolate(ref interpParams);

                int xtmp;

                // In the middle band, Z already holds resampled values, and each strict local
                // maximum of the raw samples is refined and raised into the bucket it falls in.
                // The previous-neighbour index clamps to 0 at istep 0, and the next-neighbour
                // index wraps to 0 at the last sample.
                for (int istep = 0; istep < interpParams.Nsamples; istep++)
                {
                    // compute peak
                    if (((uint)interpParams.y[istep * interpParams.Ninterleaves + interpParams.yOffset] > (uint)interpParams.y[(((istep - 1) < 0) ? 0 : (istep - 1)) * interpParams.Ninterleaves + interpParams.yOffset])
                            &&
                        ((uint)interpParams.y[istep * interpParams.Ninterleaves + interpParams.yOffset] > (uint)interpParams.y[(((istep + 1) >= interpParams.Nsamples) ? (istep + 1 - interpParams.Nsamples) : (istep + 1)) * interpParams.Ninterleaves + interpParams.yOffset])
                       )
                    {
                        double Fpeak;
                        double FxPeak = 0.0;
                        double Fy = 0.0;
                        // fR0m1 = 2L + 2R - 4C for left L, centre C and right R, which is twice
                        // the second difference; it is negative at a strict maximum.
                        double fR0m1 = 2.0 * (uint)interpParams.y[(((istep - 1) < 0) ? 0 : (istep - 1)) * interpParams.Ninterleaves + interpParams.yOffset]
                                        + 2.0 * (uint)interpParams.y[(((istep + 1) >= interpParams.Nsamples) ? (istep + 1 - interpParams.Nsamples) : (istep + 1)) * interpParams.Ninterleaves + interpParams.yOffset]
                                       - 4.0 * (uint)interpParams.y[istep * interpParams.Ninterleaves + interpParams.yOffset];

                        // compute Fpeak as it is common at the end of the calculation
                        if (fR0m1 == 0.0)
                        {
                            // Zero curvature leaves no vertex to fit, so the raw centre count is
                            // the peak and FxPeak stays 0.
                            Fpeak = (uint)interpParams.y[istep * interpParams.Ninterleaves + interpParams.yOffset];
                        }
                        else
                        {
                            // Vertex offset, in samples, of the parabola through the three points:
                            // (L - R) / fR0m1. Example: L 8, C 10, R 6 give fR0m1 -12 and FxPeak
                            // -1/6, a shift toward the larger left neighbour.
                            FxPeak = ((interpParams.y[(((istep - 1) < 0) ? 0 : (istep - 1)) * interpParams.Ninterleaves + interpParams.yOffset]
                                      - interpParams.y[(((istep + 1) >= interpParams.Nsamples) ? (istep + 1 - interpParams.Nsamples) : (istep + 1)) * interpParams.Ninterleaves + interpParams.yOffset])
                                     / (fR0m1));


                            // Height gain at the vertex, -0.25 * FxPeak * (L - R); continuing the
                            // example, this is 1/12, so Fpeak is about 10.083.
                            Fy = -0.25 * FxPeak * (int)(interpParams.y[(((istep - 1) < 0) ? 0 : (istep - 1)) * interpParams.Ninterleaves + interpParams.yOffset]
                                                    - (uint)interpParams.y[(((istep + 1) >= interpParams.Nsamples) ? (istep + 1 - interpParams.Nsamples) : (istep + 1)) * interpParams.Ninterleaves + interpParams.yOffset]);

                            // Only the upward correction is capped at maxPeakDelta.
                            if (Fy > maxPeakDelta)
                            {
                                Fy = maxPeakDelta;
                            }

                            Fpeak = (uint)interpParams.y[istep * interpParams.Ninterleaves + interpParams.yOffset] + Fy;

                        }
                        // Maps the refined sample position back to a bucket by inverting the
                        // samples-per-bucket scale, then adds one. Example: at one sample per
                        // bucket, istep 10 and FxPeak -1/6 give (int)9.83 + 1 = 10.
                        xtmp = (int)((FxPeak + istep) * (interpParams.Nbuck * 2) / (interpParams.SampleClock * interpParams.ST)) + 1;

                        // Positions at or past Nbuck are dropped, so the discard buckets keep
                        // their resampled values.
                        if (xtmp < interpParams.Nbuck)
                        {
                            // Only raises a bucket, so when several peaks land in one bucket the
                            // largest remains.
                            if ((double)(interpParams.Z[xtmp]) < (Fpeak))
                            {
                                interpParams.Z[xtmp] = Fpeak;
                            }

                        }

                    }
                }
            }
        }

        /// <summary>
        /// Interpolator for use with MinPeak detection.
        /// </summary>
        private void NegPeakInterpolate(ref InterpolatorParams inParams, double density, double maxPitDelta)
        {
            // Mirror of PosPeakInterpolate for minima: same density bands, range mapping and
            // bucket mapping, but every comparison is reversed.
            if (density > cm_highDensityThreshold)
            {
                // compute each output bucket maximum minimum detection
                for (int ibuck = 0; ibuck < (inParams.Nbuck + inParams.discards); ibuck++)
                {
                    int ysample = Math.Min((int)(inParams.SampleClock * inParams.ST * ibuck / (inParams.Nbuck * 2)) + 1, inParams.Nsamples - 1);
                    int ysampMax = Math.Min((int)(inParams.SampleClock * inParams.ST * (ibuck + 1) / (inParams.Nbuck * 2)), inParams.Nsamples - 1);

                    // FindPitOverBucket takes no delta argument, so the high-density path applies
                    // its parabolic correction uncapped.
                    inParams.Z[ibuck] = FindPitOverBucket(inParams.y, inParams.yOffset, inParams.Nsamples, ysample, ysampMax, inParams.Ninterleaves);
                }
            }
            else if (density <= cm_lowDensityThreshold)
            {
                // low density has no interpolation
                SampleInterpolate(ref inParams);
            }
            else
            {
                // The middle band overlays refined local minima onto the resampled Z.
                SampleInterpolate(ref inParams);

                int xtmp;

                for (int istep = 0; istep < inParams.Nsamples; istep++)
                {
                    // compute pit
                    if (((uint)inParams.y[istep * inParams.Ninterleaves + inParams.yOffset] < (uint)inParams.y[((((istep - 1) < 0) ? 0 : (istep - 1))) * inParams.Ninterleaves + inParams.yOffset])
                        && ((uint)inParams.y[istep * inParams.Ninterleaves + inParams.yOffset] < (uint)inParams.y[(((istep + 1) >= inParams.Nsamples) ? (istep + 1 - inParams.Nsamples) : (istep + 1)) * inParams.Ninterleaves + inParams.yOffset])
                        )
                    {
                        double Fpit;
                        double FxPit = 0.0;
                        double Fy = 0.0;
                        // J has the same 2L + 2R - 4C form as fR0m1 and is positive at a strict
                        // minimum. FxPit is the vertex offset, and Fy, the vertex height change,
                        // comes out negative at a pit.
                        double J = 2.0 * (uint)inParams.y[((((istep - 1) < 0) ? 0 : (istep - 1))) * inParams.Ninterleaves + inParams.yOffset] + 2.0 * (uint)inParams.y[(((istep + 1) >= inParams.Nsamples) ? (istep + 1 - inParams.Nsamples) : (istep + 1)) * inParams.Ninterleaves + inParams.yOffset] - 4.0 * (uint)inParams.y[istep * inParams.Ninterleaves + inParams.yOffset];

                        // compute Fpit as it is common at the end of the calculation
                        if (J == 0.0)
                        {
                            Fpit = (uint)inParams.y[istep * inParams.Ninterleaves + inParams.yOffset];
                        }
                        else
                        {
                            FxPit = ((inParams.y[((((istep - 1) < 0) ? 0 : (istep - 1))) * inParams.Ninterleaves + inParams.yOffset]
                                                        - inParams.y[(((istep + 1) >= inParams.Nsamples) ? (istep + 1 - inParams.Nsamples) : (istep + 1)) * inParams.Ninterleaves + inParams.yOffset]) / J);

                            Fy = -0.25 * FxPit * ((inParams.y[((((istep - 1) < 0) ? 0 : (istep - 1))) * inParams.Ninterleaves + inParams.yOffset]
                                                        - inParams.y[(((istep + 1) >= inParams.Nsamples) ? (istep + 1 - inParams.Nsamples) : (istep + 1)) * inParams.Ninterleaves + inParams.yOffset]));

                            // Unlike the peak path, the correction is clamped on both sides, to
                            // the range [-maxPitDelta, maxPitDelta].
                            if (Fy < -maxPitDelta)
                            {
                                Fy = -maxPitDelta;
                            }
                            else if (Fy > maxPitDelta)
                            {
                                Fy = maxPitDelta;
                            }


                            Fpit = (uint)inParams.y[istep * inParams.Ninterleaves + inParams.yOffset] + Fy;

                        }

                        // Same position-to-bucket mapping as the peak overlay.
                        xtmp = (int)((FxPit + istep) * (inParams.Nbuck * 2) / (inParams.SampleClock * inParams.ST)) + 1;

                        if (xtmp < inParams.Nbuck)
                        {
                            // Only lowers a bucket, keeping the smallest pit per bucket.
                            if ((double)(inParams.Z[xtmp]) > (Fpit))
                            {
                                inParams.Z[xtmp] = Fpit;
                            }

                        }
                    }

                }


            }
        }

        /// <summary>
        /// Interpolator for use with Sample detection. 
        /// </summary>
        private void SampleInterpolate(ref InterpolatorParams inParams)
        {
            // Stride between consecutive samples of the selected variable.
            int Nsamples_int = inParams.Ninterleaves;

            // Every bucket is filled, the discards included.
            int SamplingLimit = inParams.Nbuck + inParams.discards;

            // oldm holds the sample index of the last fitted segment; -32768 never equals a
            // non-negative k, which forces a fit on the first pass.
            int k, oldm = -32768;

            // f, q, g and h are the cubic's coefficients; they persist across iterations, so a
            // bucket that stays in the same sample interval reuses them.
            double a, b, c, d, e, f = 0.0, g = 0.0, q = 0.0, h = 0.0, k1 = 0.0;

            for (int i = 0; i < SamplingLimit; i++)
            {
                // k1 is the end of bucket i in sample units, (i + 1) times samples-per-bucket; k
                // is its whole part and a its fraction within the interval k to k+1. Example: at
                // 0.5 samples per bucket, i 0 gives k1 0.5, k 0 and a 0.5, and i 1 gives k 1 and a
                // 0.
                k1 = (((inParams.SampleClock * inParams.ST) * (i + 1) / ((inParams.Nbuck) * 2)));
                k = Math.Abs((int)k1);
                a = k1 - k;

                // Coefficients are refitted only when the interval changes; below one sample per
                // bucket, consecutive buckets often share k.
                if (k != oldm) //modified to avoid recalc
                {
                    // Four points surround the interval: idx = k-1, idm1 = k, idp1 = k+1, idp2 =
                    // k+2. For the first bucket the left point is sample k itself, a negative left
                    // index wraps to the end, and right indices past the end wrap back by one
                    // Nsamples.
                    int idx = k - 1;

                    if (i == 0)
                        idx = k;

                    else if (idx < 0)
                        idx += inParams.Nsamples;



                    int idm1 = k;
                    if (!(idm1 < inParams.Nsamples))
                        idm1 -= inParams.Nsamples;


                    int idp1 = k + 1;
                    if (!(idp1 < inParams.Nsamples))
                        idp1 -= inParams.Nsamples;

                    int idp2 = k + 2;
                    if (!(idp2 < inParams.Nsamples))
                        idp2 -= inParams.Nsamples;

                    // c, b, d and e are the counts at k-1, k, k+1 and k+2.
                    c = (uint)inParams.y[idx * Nsamples_int + inParams.yOffset];
                    b = (uint)inParams.y[idm1 * Nsamples_int + inParams.yOffset];
                    d = (uint)inParams.y[idp1 * Nsamples_int + inParams.yOffset];
                    e = (uint)inParams.y[idp2 * Nsamples_int + inParams.yOffset];

                    // The fit is a Catmull-Rom cubic from b to d: h = P(0) = b and g = P'(0) = (d
                    // - c)/2, while f and q are chosen so that P(1) = d and P'(1) = (e - b)/2.
                    h = b;

                    g = .5 * (d - c);

                    f = g + 2 * h + 0.5 * (e - b) - 2 * d;

                    q = d - f - g - h;
                }
                oldm = k;
                // Evaluates the cubic at fraction a in expanded form; a = 0 returns sample k
                // exactly.
                inParams.Z[i] = f * (a * a * a) + q * (a * a) + g * a + h;
            }

        }

        /// <summary>
        /// Interpolator for use with Average detection.
        /// Performs split-sample averaging.
        /// </summary>
        private void AverageInterpolate(ref InterpolatorParams intParams, VBWAverageType avgMode)
        {
            // With no more samples than buckets there is nothing to average, so cubic resampling
            // is used instead.
            if (!(intParams.Nsamples > intParams.Nbuck))
            {
                SampleInterpolate(ref intParams);
            }
            else
            {
                // Smooth the data by averaging the code (voltage) or power
                // using a overlapping window.

                double x1;
                double x2;
                double y;
                double w1;
                double w2;
                double yi;

                int i, j;

                int SamplingLimit = intParams.Nbuck + intParams.discards;
                int interleaves = intParams.Ninterleaves;

                switch (avgMode)
                {
                    case VBWAverageType.PowerAverage:

                        for (i = 0; i < SamplingLimit; i++)
                        {

                            // Bucket i covers [x1, x2] in sample units. Each sample j is treated
                            // as covering [j - 0.5, j + 0.5] and weighted by its overlap with the
                            // bucket divided by the bucket width, so the weights sum to 1.
                            // Example: at 2.5 samples per bucket, i 1 gives x1 2.5 and x2 5.0, so
                            // j runs 3 to 5 with weights 0.4, 0.4 and 0.2.
                            x1 = (intParams.SampleClock * intParams.ST * i / (intParams.Nbuck * 2));
                            x2 = (intParams.SampleClock * intParams.ST * (i + 1) / (intParams.Nbuck * 2));

                            y = 0;
                            for (j = (int)(x1 + 0.5); j <= (int)(x2 + 0.5); j++)
                            {
                                // w2 and w1 are the lower and upper ends of the overlap, clipped
                                // to the bucket window.
                                w2 = ((j - 0.5));

                                if (x1 > w2)
                                {
                                    w2 = (x1);
                                }

                                w1 = (j + 0.5);
                                if (x2 < w1)
                                {
                                    w1 = (x2);
                                }

                                yi = (w1 - w2) / (x2 - x1);

                                y = y + ((uint)intParams.y[j * interleaves + intParams.yOffset] * (yi));
                            }

                            // PowerAverage is the weighted mean of the raw counts themselves.
                            intParams.Z[i] = y;

                        }
                        break;
                    case VBWAverageType.LogPowerAverage:
                        for (i = 0; i < SamplingLimit; i++)
                        {
                            x1 = (intParams.SampleClock * intParams.ST * i / (intParams.Nbuck * 2));
                            x2 = (intParams.SampleClock * intParams.ST * (i + 1) / (intParams.Nbuck * 2));

                            y = 0;
                            for (j = (int)(x1 + 0.5); j <= (int)(x2 + 0.5); j++)
                            {
                                w2 = ((j - 0.5));

                                if (x1 > w2)
                                {
                                    w2 = (x1);
                                }

                                w1 = (j + 0.5);
                                if (x2 < w1)
                                {
                                    w1 = (x2);
                                }

                                yi = (w1 - w2) / (x2 - x1);

                                // Each code c is mapped to 2^(c * 2^-26), averaged, and mapped
                                // back by 2^26 * log2, so a bucket of identical codes returns that
                                // code. Because 2^x is convex, unequal codes yield a result at or
                                // above their linear mean.
                                y = y + ((Math.Pow(2, cm_twoNeg26 * (uint)intParams.y[j * interleaves + intParams.yOffset]) * yi));
                            }

                            intParams.Z[i] = cm_twoPos26 * (Math.Log(y, 2));
                        }
                        break;
                    case VBWAverageType.VoltageAverage:

                        for (i = 0; i < SamplingLimit; i++)
                        {
                            x1 = (intParams.SampleClock * intParams.ST * i / (intParams.Nbuck * 2));
                            x2 = (intParams.SampleClock * intParams.ST * (i + 1) / (intParams.Nbuck * 2));

                            y = 0;
                            for (j = (int)(x1 + 0.5); j <= (int)(x2 + 0.5); j++)
                            {
                                w2 = ((j - 0.5));

                                if (x1 > w2)
                                {
                                    w2 = (x1);
                                }

                                w1 = (j + 0.5);
                                if (x2 < w1)
                                {
                                    w1 = (x2);
                                }

                                yi = (w1 - w2) / (x2 - x1);

                                // Same as the log-power case but with scale 2^27; the result lies
                                // between the linear mean and the log-power average of the same
                                // codes.
                                y = y + ((Math.Pow(2, cm_twoNeg27 * (uint)intParams.y[j * interleaves + intParams.yOffset]) * yi));
                            }

                            intParams.Z[i] = (cm_twoPos27 * (Math.Log(y, 2)));


                        }
                        break;
                    default:
                        // An unknown average mode leaves Z unchanged apart from the debug
                        // assertion.
                        Debug.Assert(false);
                        break;
                }

            }
        }

        /// <summary>
        /// Interpolator for use with Rosenfell detection.
        /// </summary>
        private void RosenfellInterpolate(ref InterpolatorParams intParams, double density, double maxPeakDelta)
        {
            int interleaves = intParams.Ninterleaves;

            int minHyst = 0;
            int maxHyst = 0;

            // Uses >=, so a density of exactly 3 takes this path, whereas the high path inside
            // PosPeakInterpolate needs more than 3.
            if (density >= cm_highDensityThreshold)
            {
                int Ilow = 0, Ihigh = 0, Ilowsave = 0;
                int odd;
                double max, min = 0.0;
                int i;

                for (i = 0; i < (intParams.Nbuck + intParams.discards); i++)
                {
                    // Buckets work in pairs: only odd buckets scan their samples and reset the
                    // flags, and the even bucket after each one reads the flags that scan left.
                    odd = (i % 2);
                    // Ilowsave keeps the previous bucket's start, so an even bucket can widen its
                    // search back over the odd bucket before it.
                    Ilowsave = Ilow;
                    Ilow = Math.Min((int)(intParams.SampleClock * intParams.ST * i / (intParams.Nbuck * 2)) + 1, intParams.Nsamples - 1);
                    Ihigh = Math.Min((int)(intParams.SampleClock * intParams.ST * (i + 1) / (intParams.Nbuck * 2)), intParams.Nsamples - 1);

                    if (odd != 0)
                    {
                        int j2 = Ilow;

                        max = min = (uint)intParams.y[Ilow * interleaves + intParams.yOffset];
                        minHyst = maxHyst = 0;
                        // The do-while reads samples Ilow+1 through Ihigh, reading at least one
                        // even when Ihigh <= Ilow, with min and max seeded from sample Ilow.
                        do
                        {
                            j2++;
                            double ytmp = (uint)intParams.y[j2 * interleaves + intParams.yOffset];

                            // maxHyst marks a rise of more than cm_hysteresis above the lowest
                            // value seen so far, and minHyst a fall of more than that below the
                            // highest; both set means the bucket swings both ways by more than the
                            // hysteresis.
                            if (ytmp > min + cm_hysteresis)
                            {
                                maxHyst = 1;
                            }

                            if (ytmp < max - cm_hysteresis)
                            {
                                minHyst = 1;
                            }

                            if (ytmp > max)
                            {
                                max = ytmp;
                            }

                            if (ytmp < min)
                            {
                                min = ytmp;
                            }
                        }
                        while (j2 < (Ihigh));
                    }


                    // An odd bucket that swings both ways reports its minimum.
                    if (((odd != 0) && (maxHyst != 0) && (minHyst != 0)))
                    {
                        intParams.Z[i] = min;
                    }
                    else if (((odd != 0) && ((maxHyst == 0) || (minHyst == 0))))
                    {
                        // An odd bucket without both flags reports its refined peak.
                        intParams.Z[i] = FindPeakOverBucket(intParams.y, intParams.yOffset, intParams.Nsamples, Ilow, Ihigh, intParams.Ninterleaves, maxPeakDelta);
                    }
                    else if (((odd == 0) && (maxHyst != 0) && (minHyst != 0)))
                    {
                        // An even bucket after a both-ways odd bucket searches from the odd
                        // bucket's start, so the pair reports the minimum and then the peak of the
                        // combined span.
                        Ilow = Ilowsave;
                        intParams.Z[i] = FindPeakOverBucket(intParams.y, intParams.yOffset, intParams.Nsamples, Ilow, Ihigh, intParams.Ninterleaves, maxPeakDelta);
                    }
                    else if (((odd == 0) && ((maxHyst == 0) || (minHyst == 0))))
                    {
                        // Any other even bucket reports the peak of its own range; bucket 0 always
                        // lands here because the flags start at 0.
                        intParams.Z[i] = FindPeakOverBucket(intParams.y, intParams.yOffset, intParams.Nsamples, Ilow, Ihigh, intParams.Ninterleaves, maxPeakDelta);
                    }
                }
            }
            else
            {
                //Oversample - rosenfell not effective when density too low
                PosPeakInterpolate(ref intParams, density, maxPeakDelta);
            }
        }

        #endregion

        #region Private Helpers

        /// <summary>
        /// Returns the largest count among samples Imin to Imax of the strided input, refined by a
        /// parabola through its neighbours unless the maximum sits on a range edge with a larger
        /// sample just outside.
        /// </summary>
        private double FindPeakOverBucket(ArraySegmentEx<int> input, int inputOffset, int count, int Imin, int Imax, int skipCnt, double maxPeakDelta)
        {
            int istepPeak = 0;
            double ymax = 0.0;

            double xPeak;

            // Reads the segment's backing storage directly as uint[], the same bits taken as
            // unsigned, and adds the segment's lower bound to inputOffset to index it.
            uint[] ys = (uint[])(object)input.InnerArray();
            int ysOff = input.InnerLowerBound + inputOffset;

            // Strict > keeps the first of equal maxima; ymax starts at 0, so if no sample in range
            // exceeds 0, istepPeak stays 0 rather than Imin.
            for (int istep = Imin; istep <= Imax; istep++)
            {
                if (ys[istep * skipCnt + ysOff] > ymax)
                {
                    istepPeak = istep;
                    ymax = ys[istep * skipCnt + ysOff];
                }
            }

            // Of the outside neighbours, the one before clamps to 0, and the one after wraps to
            // the start once it reaches count.
            int ylsample = Imin - 1;
            if (ylsample < 0)
                ylsample = 0;


            int yhsample = Imax + 1;
            if (yhsample >= count)
                yhsample -= count;

            // An edge maximum with a larger neighbour outside lies on a slope that continues past
            // the bucket, so the edge count is returned unrefined.
            if ((istepPeak == Imin) && (ys[ylsample * skipCnt + ysOff] > ys[Imin * skipCnt + ysOff]))
            {
                xPeak = ys[Imin * skipCnt + ysOff];
            }
            else if ((istepPeak == Imax) && (ys[yhsample * skipCnt + ysOff] > ys[Imax * skipCnt + ysOff]))
            {
                xPeak = ys[Imax * skipCnt + ysOff];
            }
            else
            {
                int idm1 = istepPeak - 1;

                if (idm1 < 0)
                    idm1 = 0;


                int idp1 = istepPeak + 1;

                if (idp1 >= count)
                    idp1 -= count;

                double J = 2.0 * ys[idm1 * skipCnt + ysOff] + 2.0 * ys[idp1 * skipCnt + ysOff] - 4.0 * ys[istepPeak * skipCnt + ysOff];

                if (J == 0.0)
                {
                    xPeak = ys[istepPeak * skipCnt + ysOff];
                }
                else
                {
                    // The neighbours are cast to int before subtracting, so the difference can be
                    // negative.
                    double I = (((int)ys[idm1 * skipCnt + ysOff]

                                - (int)(ys[idp1 * skipCnt + ysOff])) / J);
                    double y = -0.25 * I * (int)(ys[idm1 * skipCnt + ysOff]

                                - (int)ys[idp1 * skipCnt + ysOff]);

                    if (y > maxPeakDelta)
                        y = maxPeakDelta;

                    xPeak = ys[istepPeak * skipCnt + ysOff] + y;
                }
            }

            return xPeak;
        }

        /// <summary>
        /// Minimum counterpart of FindPeakOverBucket: the same range, edge and neighbour rules with
        /// reversed comparisons, and the vertex correction applied without a cap.
        /// </summary>
        private double FindPitOverBucket(ArraySegmentEx<int> input, int inputOffset, int count, int Imin, int Imax, int skipCnt)
        {
            int istepPeak = 0;
            // Starting at double.MaxValue makes the first sample of a non-empty range the initial
            // minimum.
            double ymin = double.MaxValue;
            double yPeak;

            uint[] ys = (uint[])(object)input.InnerArray();
            int ysOff = input.InnerLowerBound + inputOffset;

            for (int istep = Imin; istep <= Imax; istep++)
            {
                if (ys[istep * skipCnt + ysOff] < ymin)
                {
                    istepPeak = istep;
                    ymin = ys[istep * skipCnt + ysOff];
                }
            }

            int ylsample = Imin - 1;
            if (ylsample < 0)
                ylsample = 0;


            int yhsample = Imax + 1;
            if (yhsample >= count)
                yhsample -= count;

            // An edge minimum with a smaller neighbour outside is returned as is.
            if ((istepPeak == Imin) && (ys[ylsample * skipCnt + ysOff] < ys[Imin * skipCnt + ysOff]))
            {
                yPeak = ys[Imin * skipCnt + ysOff];
            }
            else if ((istepPeak == Imax) && (ys[yhsample * skipCnt + ysOff] < ys[Imax * skipCnt + ysOff]))
            {
                yPeak = ys[Imax * skipCnt + ysOff];
            }
            else
            {

                int idm1 = istepPeak - 1;

                if (idm1 < 0)
                    idm1 = 0;

                int idp1 = istepPeak + 1;

                if (idp1 >= count)
                    idp1 -= count;

                double J = 2.0 * ys[idm1 * skipCnt + ysOff] + 2.0 * ys[idp1 * skipCnt + ysOff] - 4.0 * ys[istepPeak * skipCnt + ysOff];

                if (J == 0.0)
                {
                    yPeak = ys[istepPeak * skipCnt + ysOff];
                }
                else
                {
                    double I = (((int)ys[idm1 * skipCnt + ysOff]

                                - (int)(ys[idp1 * skipCnt + ysOff])) / J);

                    double y = -0.25 * I * (int)(ys[idm1 * skipCnt + ysOff]

                                - (int)(ys[idp1 * skipCnt + ysOff]));

                    yPeak = ys[istepPeak * skipCnt + ysOff] + y;
                }
            }

            return yPeak;
        }

        /// <summary>
        /// Restrict the passed value to the range [-32,32].
        /// </summary>
        /// <param name="x">the value to restrict</param>
        /// <returns></returns>
        private double limit32(double x)
        {
            // Values of exactly 32 or -32 are returned unchanged.
            if (x > 32.0)
                return 32.0;
            else if (x < -32.0)
                return -32.0;
            else return x;
        }

        /// <summary>
        /// Piecewise-linear lookup of yAxisData against ascending x, with k as a cursor the caller
        /// keeps between calls; k only moves forward, so calls with non-decreasing desiredWl resume
        /// where the last one stopped.
        /// </summary>
        private double Interpolate(double desiredWl, ref Int32 k, double[] x, double[] yAxisData)
        {
            double y = 0;

            // Moves k forward while the next x is still below desiredWl, stopping at the last
            // index.
            if (desiredWl > x[k])
            {
                while (k < (yAxisData.Length - 1) && (x[k + 1] < desiredWl))
                    k = k + 1;
            }

            // While k is 0, the first y is returned without interpolating, and at the last index
            // the last y is returned. Example: x {0,10,20}, y {0,100,200}, k 0 and desiredWl 15
            // move k to 1 and give y = 100 + 5 * 100 / 10 = 150.
            if (k == 0)
            {
                y = yAxisData[0];
            }
            else if (k < (yAxisData.Length - 1))
            {
                y = yAxisData[k] + (desiredWl - x[k]) * (yAxisData[k + 1] - yAxisData[k]) / (x[k + 1] - x[k]);
            }
            else
            {
                y = yAxisData[yAxisData.Length - 1];
            }

            return y;
        }

        #endregion


    }
}
