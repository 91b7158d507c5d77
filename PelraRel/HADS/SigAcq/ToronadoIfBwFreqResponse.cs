/*
 * Computes the complex frequency response of an IF filter chain, with frequencies normalized so
 * that 1.0 equals half of the 30 MHz sample clock. FrequencyResponsePoint builds one point as the
 * product of a fixed Hilbert-tap response, optional peaking and flattop responses, and real sinc
 * factors whose exponents come from digits decoded out of info.alignCode, inverting it when
 * compensation is asked for. FrequencyResponse samples that point function on a grid from 0 to
 * 1/(2M) and fills an interleaved real/imaginary array from both ends, optionally replacing values
 * past the half-bandwidth with a sinusoidal roll-off that settles at 1.0. MagResponsePoint and
 * PhaseResponsePoint evaluate single points given in Hz.
 */
using System;

namespace HADS.SigAcq
{
    public class ToronadoIfBwFreqResponse
    {
        #region Public Member Functions
        /// <summary>
        /// Fills response with Length/2 complex bins, real at even and imaginary at odd slots.
        /// Example: coarseDec=1, fineDec=1, videoDecimation=1 and Length=16 give N=4, M=4, Fs=0.125
        /// and deltaF=1/32, so the loop walks i=4..0 across frequencies 0, 1/32, ... 0.125.
        /// </summary>
        public void FrequencyResponse(
            ref ToronadoIfBwInfo info,
            bool flattop,
            bool peaking,
            int videoDecimation,
            bool forCompensation,
            bool bandLimit,
            bool removePhaseShift,
            double[] response
        )
        {
            int N = (info.coarseDec + 1) * (info.fineDec + 1);
            int M = N * videoDecimation;

            double Fs = 1.0 / (2.0 * M); // start of half-BW
            // Length/4 steps of deltaF span exactly 0..Fs, because (Length/4)/(M*Length/2) =
            // 1/(2M).
            double deltaF = 1.0 / ((M) * (response.Length / 2));

            double gateFactor;
            double badFactor;

            double halfBw = info.ifBw / 2.0 / (T_SAMPLECLOCKRATE / 2.0);
            // With ifBw=3e6, halfBw=0.1; in the example above steps=ceil(0.025/0.03125)=1 and
            // halfBw snaps down to 0.09375, so the band edge lands on a grid point at or below the
            // requested half-bandwidth.
            int steps = (int)Math.Ceiling((Fs - halfBw) / deltaF); // rounds up.

            halfBw = Fs - steps * deltaF;

            FrequencyResponsePoint(
                ref info,
                flattop,
                peaking,
                forCompensation,
                halfBw,
                out gateFactor,
                out badFactor
            );

            double inBandMag = Math.Sqrt(
                gateFactor * gateFactor +
                badFactor * badFactor);

            // One grid step inside the band; together with the edge point it fixes the slope the
            // roll-off curve must match.
            double inBandLowest = halfBw - deltaF;

            FrequencyResponsePoint(
                ref info,
                flattop,
                peaking,
                forCompensation,
                inBandLowest,
                out gateFactor,
                out badFactor
            );

            double inBandMagLowest = Math.Sqrt(
                gateFactor * gateFactor +
                badFactor * badFactor);

            // Taken 5% beyond the nominal half-bandwidth and not snapped to the grid; its
            // magnitude sets the far extreme of the roll-off curve.
            double bandEdge = info.ifBw * 1.05 / 2.0 / (T_SAMPLECLOCKRATE / 2.0);
            FrequencyResponsePoint(
                ref info,
                flattop,
                peaking,
                forCompensation,
                bandEdge,
                out gateFactor,
                out badFactor
            );

            double outBparams = Math.Sqrt(
                gateFactor * gateFactor +
                badFactor * badFactor);

            BandEdge edge = new BandEdge();

            // The lowest in-band magnitude goes to the inBandMag parameter and the magnitude at
            // the snapped edge goes to bandEdgeMag.
            InitializeEdge(ref edge, inBandMagLowest, inBandMag, outBparams);

            double respReal = 1.0;
            double respImag = 0.0;
            double angle;

            // Runs from i = Length/4 (frequency 0) down to i = 0 (frequency Fs).
            for (int i = response.Length / 4; i >= 0; --i)
            {
                double freq = Fs - i * deltaF;
                if (bandLimit && freq > halfBw)
                {
                    // steps - i is the number of grid steps above the snapped halfBw, so it is at
                    // least 1 here.
                    double delta = FindOutOfBandValue(edge, steps - i);
                    if (removePhaseShift)
                    {
                        // Use the real number in place of the magnitude
                        respReal = delta;
                        respImag = 0.0;
                    }
                    else
                    {
                        FrequencyResponsePoint(
                            ref info,
                            flattop,
                            peaking,
                            forCompensation,
                            freq,
                            out gateFactor,
                            out badFactor);

                        // Keeps the phase of the unshaped response while taking the magnitude from
                        // the roll-off curve.
                        angle = Math.Atan2(badFactor, gateFactor);
                        respReal = delta * Math.Cos(angle);
                        respImag = delta * Math.Sin(angle);
                    }
                }
                else
                {
                    FrequencyResponsePoint(
                        ref info,
                        flattop,
                        peaking,
                        forCompensation,
                        freq,
                        out respReal,
                        out respImag
                    );
                    if (removePhaseShift)
                    {
                        respReal = Math.Sqrt(respReal * respReal +
                                             respImag * respImag);
                        respImag = 0.0;
                    }
                }

                // Positive
                int index = ((response.Length / 2) & ~1) - i;
                // index is Length/2 rounded down to even, minus i; at i=0 with an even Length/2 it
                // equals Length/2 and is skipped as out of range.
                if (index < response.Length / 2)
                {
                    response[index * 2] = respReal;
                    response[index * 2 + 1] = respImag;
                }

                // Bin i receives the conjugate, so the low end mirrors the high end; in the
                // example, i=4 writes bin 4 twice and the conjugate write is the one kept.
                index = i;
                response[index * 2] = respReal;
                response[index * 2 + 1] = -respImag;
            }
        }

        /// <summary>
        /// Returns the unshaped magnitude at one frequency in Hz; the band-edge roll-off is not
        /// applied here.
        /// </summary>
        public double MagResponsePoint(
            ref ToronadoIfBwInfo info,
            bool flattop,
            bool peaking,
            int videoDecimation,
            bool forCompensation,
            bool bandLimit,
            double frequencyOffset
        )
        {
            int N = (info.coarseDec + 1) * (info.fineDec + 1);
            int M = N * videoDecimation;
            // Example: 1.5 MHz normalizes to 2*1.5e6/30e6 = 0.1.
            double normalizedFreq =
              2.0 * frequencyOffset / T_SAMPLECLOCKRATE;
            double reponseReal = sm_ConstMag;
            double reponseImag = 0.0;
            FrequencyResponsePoint(
              ref info,
              flattop,
              peaking,
              forCompensation,
              normalizedFreq,
              out reponseReal,
              out reponseImag
            );
            return Math.Sqrt(
                reponseReal * reponseReal + reponseImag * reponseImag);
        }

        /// <summary>
        /// Returns the phase in radians, in the range given by Math.Atan2.
        /// </summary>
        public double PhaseResponsePoint(
            ref ToronadoIfBwInfo info,
            bool flattop,
            bool peaking,
            int videoDecimation,
            bool forCompensation,
            bool bandLimit,
            double frequencyOffset
        )
        {
            int N = (info.coarseDec + 1) * (info.fineDec + 1);
            int M = N * videoDecimation;
            double normalizedFreq =
              2.0 * frequencyOffset / T_SAMPLECLOCKRATE;
            double reponseReal = sm_ConstMag;
            double reponseImag = 0.0;
            FrequencyResponsePoint(
              ref info,
              flattop,
              peaking,
              forCompensation,
              normalizedFreq,
              out reponseReal,
              out reponseImag
            );
            return Math.Atan2(reponseImag, reponseReal);
        }
        #endregion
        #region Private Member Functions
        /// <summary>
        /// Fits magnitude = A*sin(omega*x + theta) + C, where x counts grid steps above the edge.
        /// A=(out-1)/2 and C=(out+1)/2 put the curve's extremes at 1.0 and outBandMag; theta makes
        /// x=0 hit bandEdgeMag and omega makes x=-1 hit inBandMag.
        /// </summary>
        private void InitializeEdge(
            ref BandEdge edge,
            double inBandMag,
            double bandEdgeMag,
            double outBandMag
        )
        {
            edge.A = (outBandMag - 1.0) / 2.0;
            edge.C = edge.A + 1.0;
            edge.theta = Math.Asin((bandEdgeMag - edge.C) / edge.A);
            edge.omega = -Math.Asin((inBandMag - edge.C) / edge.A) + edge.theta;
            // xEnd is the x where the phase reaches 270 degrees, the point where the sine is -1
            // and the curve equals C-A = 1.0.
            edge.xEnd = (270.0 * Math.PI / 180.0 - edge.theta) / edge.omega;
        }

        private double FindOutOfBandValue(
            BandEdge edge, // in
            int offset  // in
        )
        {
            double magnitude = 1.0;
            // Past xEnd the curve would swing away again, so the value is held at the 1.0 it
            // reached there.
            if (offset <= edge.xEnd)
            {
                magnitude = edge.A * Math.Sin(edge.omega * offset + edge.theta) + edge.C;
            }
            else
            {
                magnitude = 1.0;
            }

            return magnitude;
        }

        /// <summary>
        /// The sinc factors are real, so only the filter responses contribute phase; with
        /// forCompensation the result is replaced by its complex reciprocal.
        /// </summary>
        private void FrequencyResponsePoint(
            ref ToronadoIfBwInfo info,    // in
            bool flattop,                // in
            bool peaking,                // in
            bool forCompensation,        // in
            double offset,               // in
            out double responseReal,      // out
            out double responseImag       // out
        )
        {
            int N = (info.coarseDec + 1) * (info.fineDec + 1);

            int codeMSD;
            int codeLSD;
            SincFactorsFromAlignCodes(out codeMSD, out codeLSD, info.alignCode);

            double decGateIF;
            // Above 3.11 MHz the flattop frequency scale is a fixed 0.5; otherwise it grows with
            // the decimation product N.
            if (info.ifBw > 3.11e+06) 
              decGateIF = 0.5;
            else 
              decGateIF = 1.0 * N;

            double hilbReal = 1.0;
            double hilbImag = 0.0;
            double hilbPeakingReal = 1.0;
            double hilbPeakingImag = 0.0;
            double presincFactor = 1.0;
            double postsincFactor = 1.0;
            double flatReal = 1.0;
            double flatImag = 0.0;

            responseReal = 1.0;
            responseImag = 0.0;

            Hilbert(offset, out hilbReal, out hilbImag);

            if (peaking)
            {
                HilbertPeaking(offset,
                               out hilbPeakingReal,
                               out hilbPeakingImag);
            }

            presincFactor = PreDecSinc5(offset, N, codeLSD);
            postsincFactor = PostDecSinc3(offset, N, codeMSD);
            if (flattop)
            {
                Flattop(offset, decGateIF, out flatReal, out flatImag);
            }

            // combine
            Multiply(out responseReal, out responseImag, 
                     hilbReal, hilbImag, 
                     hilbPeakingReal, hilbPeakingImag);
            // The inputs are passed by value, so reading them after outReal is written still uses
            // the previous product.
            Multiply(out responseReal, out responseImag,
                     responseReal, responseImag,
                     flatReal, flatImag);
            
            responseReal *= presincFactor * postsincFactor;
            responseImag *= presincFactor * postsincFactor;

            if (forCompensation)
                Reciprocal(out responseReal, out responseImag, 
                           responseReal, responseImag);
        }

        /// <summary>
        /// Evaluates the tap sum at angle -pi*freq*i and divides by the tap sum (144), so the
        /// result at freq 0 is exactly 1+0j; returns the magnitude.
        /// </summary>
        private double Hilbert(
            double freq, // in
            out double real, // out
            out double imag    // out
        )
        {
            double numTapsSum = 0.0;
            real = 0.0;
            imag = 0.0;
            for (int i = 0; i < NUM_HILB_TAPS; ++i)
            {
                real += sm_HilbertTaps[i] * Math.Cos(-Math.PI * freq * i);
                imag += sm_HilbertTaps[i] * Math.Sin(-Math.PI * freq * i);
                numTapsSum += sm_HilbertTaps[i];
            }

            // normalize
            real /= numTapsSum;
            imag /= numTapsSum;
            return Math.Sqrt(real * real + imag * imag);
        }

        /// <summary>
        /// Same scheme with angle -2*pi*freq*i; the taps sum to -3, and dividing by it still makes
        /// the value at freq 0 equal to 1.
        /// </summary>
        private double HilbertPeaking(
            double freq,
            out double real,
            out double imag
        )
        {
            double numTapsSum = 0.0;
            real = 0.0;
            imag = 0.0;

            for (int i = 0; i < NUM_HILBP_TAPS; ++i)
            {
                real += sm_HilbPeakingTaps[i] * Math.Cos(-2.0 * Math.PI * freq * i);
                imag += sm_HilbPeakingTaps[i] * Math.Sin(-2.0 * Math.PI * freq * i);
                numTapsSum += sm_HilbPeakingTaps[i];
            }

            // normalize
            real /= numTapsSum;
            imag /= numTapsSum;
            return Math.Sqrt(real * real + imag * imag);
        }

        /// <summary>
        /// Multiplies presinc(i*scale) raised to the decimal digit of codeLSD selected by i: i=2
        /// takes the thousands digit and i=5 the units. Example: codeLSD=1200 gives presinc(2N)^1 *
        /// presinc(3N)^2.
        /// </summary>
        private double PreDecSinc5(
            double freq,
            int scale,
            int codeLSD            // factors as a single integer
        )
        {
            double result = 1.0;
            // presinc would be 0/0 at freq 0; its limit there is 1, so 1 is returned directly.
            if (freq == 0.0)
                return result;

            for (int i = 2; i <= 5; i++)
                result *= Math.Pow(presinc(i * scale, freq),
                                      floor5(codeLSD, i) -
                                      10 * floor6(codeLSD, i));
            return result;
        }

        /// <summary>
        /// Same digit scheme as PreDecSinc5, using postsinc with the decimation dec and delay i.
        /// </summary>
        private double PostDecSinc3(
            double freq,
              int dec,
              int codeMSD
            )
        {
            double result = 1.0;
            if (freq == 0.0)
                return result;

            for (int i = 2; i <= 5; i++)
                result *= Math.Pow(postsinc(dec, i, freq),
                                      floor5(codeMSD, i) -
                                      10 * floor6(codeMSD, i));
            return result;
        }

        /// <summary>
        /// Taps sum to 6, so the normalized response at freq 0 is 1; dec scales how fast the angle
        /// turns with frequency.
        /// </summary>
        private double Flattop(
            double freq,      // in
            double dec,    // in
            out double real,   // out
            out double imag   // out
        )
        {
            double numTapsSum = 0.0;
            real = 0.0;
            imag = 0.0;

            for (int i = 0; i < NUM_FLATTOP_TAPS; ++i)
            {
                real += sm_FlattopTaps[i] * Math.Cos(-4 * dec * Math.PI * freq * i);
                imag += sm_FlattopTaps[i] * Math.Sin(-4 * dec * Math.PI * freq * i);
                numTapsSum += sm_FlattopTaps[i];
            }

            // normalize
            real /= numTapsSum;
            imag /= numTapsSum;

            return Math.Sqrt(real * real + imag * imag);
        }

        /// <summary>
        /// Ratio of sines that equals 1 in the limit freq to 0 and falls off with scale.
        /// </summary>
        private double presinc(int scale, double freq)
        {
            return Math.Sin(scale * Math.PI * freq) /
                      (scale * Math.Sin(Math.PI * freq));
        }

        private double postsinc(int scale, int delay, double freq)
        {
            return Math.Sin(scale * delay * Math.PI * freq) /
              (delay * Math.Sin(scale * Math.PI * freq));
        }

        /// <summary>
        /// floor5 minus ten times floor6 isolates one decimal digit of code.
        /// </summary>
        private int floor5(int code, int i4)
        {
            return (int)Math.Floor(code / Math.Pow(10, 5 - i4));
        }

        private int floor6(int code, int i4)
        {
            return (int)Math.Floor(code / Math.Pow(10, 6 - i4));
        }

        /// <summary>
        /// Reads 4-bit fields of alignCode from bits 16-19 downward, first gathering a count of 3
        /// and then 5, recording how much each field supplies at a decimal weight that drops
        /// tenfold per field. Example: 0x00012500 gives fields 1 then 2 for the first count (12000)
        /// and 5 for the second (500), so codeMSD=12000 and codeLSD=500.
        /// </summary>
        private void SincFactorsFromAlignCodes(
            out int codeMSD,
            out int codeLSD,
            int alignCode
        )
        {

            // LSD magic numbers
            double lsdFactor = 10000.0;
            // LSD hexadecimal mask for the LSD
            int lsdMask = 0x000F0000;
            // LSD count
            int lsdCount = 3;
            int scaled;

            // MSD Count
            int msdCount = 5;
            int shiftCount = 16;
            var lsdValue = 0.0;
            var msdValue = 0.0;


            // Leftover from a field larger than the first count carries into the second loop
            // without moving to the next field.
            int shiftedSpilloverFactor = (alignCode & lsdMask) >> shiftCount;

            // Save the LSD factors
            while (lsdCount > 0)
            {
                scaled = shiftedSpilloverFactor - lsdCount;

                if (scaled < 0)
                { // Oops, used more than are available
                    if (lsdMask == 0)
                    {
                        codeMSD = 0;
                        codeLSD = 0;
                        return;
                    }
                    lsdValue += lsdFactor * shiftedSpilloverFactor;
                    lsdCount -= shiftedSpilloverFactor;
                    lsdMask = lsdMask >> 4;
                    shiftCount -= 4;
                    shiftedSpilloverFactor =
                        (alignCode & lsdMask) >> shiftCount;
                    lsdFactor *= 0.1;
                }
                else if (scaled > 0)
                { // factor was bigger than the count
                    lsdValue += lsdFactor * lsdCount;
                    lsdCount = 0;
                    shiftedSpilloverFactor = scaled; // leftovers
                }
                else
                { // These are exactly even values so use all codes
                    lsdValue += lsdFactor * lsdCount;
                    lsdCount = 0;
                    lsdMask = lsdMask >> 4;
                    shiftCount -= 4;
                    shiftedSpilloverFactor =
                        (alignCode & lsdMask) >> shiftCount;
                    lsdFactor *= 0.1;
                }
            }
            // Save the MSD factors
            while (msdCount > 0)
            {

                // In this loop a field larger than the remaining count makes both outputs 0, as
                // does running out of fields.
                scaled = shiftedSpilloverFactor - msdCount;

                if (scaled < 0)
                { // Oops, used more than are available
                    if (lsdMask == 0)
                    {
                        codeMSD = 0;
                        codeLSD = 0;
                        return;
                    }
                    msdValue += lsdFactor * shiftedSpilloverFactor;
                    msdCount -= shiftedSpilloverFactor;
                    lsdMask = lsdMask >> 4;
                    shiftCount -= 4;
                    shiftedSpilloverFactor =
                        (alignCode & lsdMask) >> shiftCount;
                    lsdFactor *= 0.1;
                }
                else if (scaled == 0)
                { // These are exactly even values so use all codes
                    msdValue += lsdFactor * msdCount;
                    msdCount = 0;
                }
                else
                {
                    // Too many resets to the prefactors
                    codeMSD = 0;
                    codeLSD = 0;
                    return;
                }
            }

            // Store them off right now
            codeMSD = (int)lsdValue;
            codeLSD = (int)msdValue;
        }

        private void Multiply(
            out double outReal,
            out double outImag,
            double in1Real,
            double in1Imag,
            double in2Real,
            double in2Imag
        )
        {
            outReal = in1Real * in2Real - in1Imag * in2Imag;
            outImag = in1Real * in2Imag + in1Imag * in2Real;
        }

        /// <summary>
        /// 1/(a+bj) = (a-bj)/(a^2+b^2).
        /// </summary>
        private void Reciprocal(
          out double outReal,
          out double outImag,
          double inReal,
          double inImag
        )
        {
            double mag = inReal * inReal + inImag * inImag;
            outReal = inReal / mag;
            outImag = -inImag / mag;
        }
        #endregion
        private readonly double[] sm_HilbertTaps =
        {
          1.0, 6.0, 17.0, 30.0, 36.0, 30.0, 17.0, 6.0, 1.0
        };
        private readonly double[] sm_HilbPeakingTaps =
        {
          1.0, -5.0, 1.0
        };
        private readonly double[] sm_FlattopTaps =
        {
          5.0, -26.0, 48.0, -26.0, 5.0
        };

        /// <summary>
        /// These counts must match the lengths of the tap arrays above.
        /// </summary>
        private const int NUM_HILB_TAPS = 9;
        private const int NUM_HILBP_TAPS = 3;
        private const int NUM_FLATTOP_TAPS = 5;

        private const double T_SAMPLECLOCKRATE = 30.0e+06;
        private const double sm_ConstMag = 1.0;
        /// <summary>
        /// Parameters of the roll-off sinusoid built by InitializeEdge and read by
        /// FindOutOfBandValue.
        /// </summary>
        private struct BandEdge
        {
            public double A;
            public double C;
            public double theta;
            public double omega;
            public double xEnd;
        };
    } //end of class ToronadoIfBwFreqResponse
} // end of namespace HADS.SigAcq
