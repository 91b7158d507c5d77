/*
 * Exercises Antic's spectrum stages on hand-built FftSweepSpec values: SiglockFactory finding a
 * peak, FftInterpolator's average and sample detectors filling buckets, and FftSweepProcessor
 * averaging two passes of a tone. Each test sets only the spec fields it needs and creates the
 * policy or processor itself, calling setup before use. No state is shared between tests. The
 * expected numbers follow from the inputs, as traced in the comments.
 */
using System;
using System.Collections.Generic;
using Antic;
using PelraRel.NativeMemory.Arrays;
using Xunit;

namespace Tests.Antic
{
    public class AnticTests
    {
        [Fact]
        public void SiglockFactoryFindsTheParabolicPeak()
        {
            using (var bins = new SingleArray(100))
            {
                // A Gaussian window's main lobe is a parabola in dB; the noise floor sits far below.
                for (int i = 0; i < 100; i++) bins[i] = Math.Max(-3.58f * (i - 50) * (i - 50), -100f);
                // With -3.58·(i-50)² clamped at -100, only bins 45 to 55 lie on the parabola (bin
                // 44 would give -128.9). Its vertex is bin 50 at 0, well inside ilower 4 and
                // iupper 95.
                var spec = new FftSweepSpec { ilower = 4, iupper = 95, inpLength = 100, fftLength = 100, windowAlphaGauss = 3.5 };
                var siglocks = new List<Tuple<float, float>>();

                new SiglockFactory(2).GenerateSiglocks(bins, spec, siglocks);

                var siglock = Assert.Single(siglocks);
                // A symmetric parabola puts the interpolated peak exactly on bin 50 at level 0,
                // hence three-decimal precision.
                Assert.Equal(50f, siglock.Item1, 3);
                Assert.Equal(0f, siglock.Item2, 3);
            }
        }

        [Fact]
        public void AverageDetectorAveragesBinsIntoBucketsInPowerOrInDb()
        {
            // Bucket 0 covers bins 4..6 with weights 1, 2, 1 (half of bins 4 and 6 lie inside).
            var spec = new FftSweepSpec
            {
                fftLength = 16, nbuckets = 4, binsPerBucket = 2, bucketsPerFft = 4, imid = 8,
                ilower = 0, iupper = 15, fftPerSpan = 1, binsWorking = new SingleArray(0)
            };
            var policy = new FftDetectorPolicy();
            // Four buckets of 2 bins centred on imid 8 cover bins 4 to 12, so bucket 0 runs from 4
            // to 6.
            policy.Setup(new UserConfig { Span = 1e6, DataAmount = 4 }, Detector.Average, spec);
            using (var bins = new SingleArray(16))
            using (var dest = new DoubleArray(4))
            {
                // The other bins are 0, read as 0 dBm, which is 1 mW; bin 5 at 10 dBm is 10 mW.
                bins[5] = 10f;   // 10 mW between two 0 dBm bins

                var power = new FftInterpolator(policy);
                power.NewSweepSetup(spec);
                Assert.Equal(4, power.Interpolate(bins, dest, 4, Detector.Average, 1, AverageType.Power));
                // Power average: (1·1 + 2·10 + 1·1) / 4 = 5.5 mW, which is about 7.404 dBm.
                Assert.Equal(10 * Math.Log10((1 + 2 * 10 + 1) / 4.0), dest[0], 4);

                // A fresh interpolator, set up again for the sweep, keeps the second average type
                // apart from the first run.
                var logPower = new FftInterpolator(policy);
                logPower.NewSweepSetup(spec);
                logPower.Interpolate(bins, dest, 4, Detector.Average, 1, AverageType.LogPower);
                // Log-power average works in dB: (1·0 + 2·10 + 1·0) / 4 = 5.
                Assert.Equal(5.0, dest[0], 4);
            }
        }

        [Fact]
        public void SampleDetectorInterpolatesBetweenBinsAlongTheCubic()
        {
            // Bucket centres fall at bins 4.25, 6.75, 9.25 and 11.75; the cubic through four bins
            // reproduces a quadratic exactly, so bins i*i give the centre squared.
            var spec = new FftSweepSpec
            {
                fftLength = 16, nbuckets = 4, binsPerBucket = 2.5, bucketsPerFft = 4, imid = 8,
                ilower = 0, iupper = 15, fftPerSpan = 1, binsWorking = new SingleArray(0)
            };
            var policy = new FftDetectorPolicy();
            // Four buckets of 2.5 bins around imid 8 span bins 3 to 13, so the centres are 3 +
            // 1.25 + 2.5k.
            policy.Setup(new UserConfig { Span = 1e6, DataAmount = 4 }, Detector.Sample, spec);
            using (var bins = new SingleArray(16))
            using (var dest = new DoubleArray(4))
            {
                for (int i = 0; i < 16; i++) bins[i] = i * i;

                var sample = new FftInterpolator(policy);
                sample.NewSweepSetup(spec);
                Assert.Equal(4, sample.Interpolate(bins, dest, 4, Detector.Sample, 1, AverageType.Power));
                // 4.25² = 18.0625; only the first two buckets are checked.
                Assert.Equal(4.25 * 4.25, dest[0], 4);
                Assert.Equal(6.75 * 6.75, dest[1], 4);
            }
        }

        [Fact]
        public void VideoAveragingOfTwoPassesAveragesTheirPower()
        {
            // A tone of amplitude 1, then of amplitude 2: the averaged power is (1 + 4) / 2 of the first.
            float[] single = RunPasses(1f);
            // Powers 1 and 4 average to 2.5, so the two-pass run should sit 10·log10(2.5) ≈ 3.979
            // dB above the single pass.
            float[] averaged = RunPasses(1f, 2f);
            // The tone's bin is taken from the single-pass result rather than fixed, so the check
            // doesn't depend on the processor's bin order.
            int peak = Array.IndexOf(single, Max(single));
            Assert.InRange(averaged[peak] - single[peak], 10 * Math.Log10(2.5) - 0.01, 10 * Math.Log10(2.5) + 0.01);
        }

        private static float[] RunPasses(params float[] amplitudes)
        {
            const int n = 16;
            var spec = new FftSweepSpec
            {
                fftLength = n, inpLength = n, iqCapture = true, sampleRate = 1, averagePasses = amplitudes.Length,
                numVbwAvgsBeforeDetector = 1, nbuckets = 4, binsPerBucket = 4, bucketsPerFft = 4, imid = 8,
                ilower = 0, iupper = n - 1, fftPerSpan = 1, coherentGain = 1, rbwShape = RbwShape.Flattop,
                doPeakOverwrite = false, doLEBleedthru = false, doREBleedthru = false
            };
            // A window of 1 in every bin, with peak overwrite and bleedthrough turned off, leaves
            // the tone's level to the passes alone.
            spec.freqDomainWindow.Resize(n);
            for (int i = 0; i < n; i++) spec.freqDomainWindow[i] = 1f;
            spec.SetBuffers(new SingleArray(0), new SingleArray(0), new SingleArray(0), new SingleArray(0));
            var config = new UserConfig { Span = 1e6, DataAmount = 4, Detector1 = Detector.Average, VbwAverageType = AverageType.Power };
            var processor = new FftSweepProcessor();
            processor.PrepareResources();
            processor.Setup(config, spec, new FftSweepResults());
            for (int pass = 0; pass < amplitudes.Length; pass++)
            {
                var iq = new float[2 * n];
                for (int i = 0; i < n; i++)
                {
                    iq[2 * i] = amplitudes[pass] * (float)Math.Cos(2 * Math.PI * 3 * i / n);
                    iq[2 * i + 1] = amplitudes[pass] * (float)Math.Sin(2 * Math.PI * 3 * i / n);
                }
                // Every pass must report success; the pass number is counted from 1.
                Assert.True(processor.Execute(iq, 1, pass + 1, double.MinValue));
            }
            var bins = new float[n];
            // The diagnostic bins are copied out, so the returned array stays independent of the
            // processor.
            Array.Copy(processor.DIAGBins, bins, n);
            return bins;
        }

        private static float Max(float[] values)
        {
            // Starting at float.MinValue lets all-negative dB values still yield their maximum.
            float max = float.MinValue;
            foreach (var v in values) max = Math.Max(max, v);
            return max;
        }
    }
}
