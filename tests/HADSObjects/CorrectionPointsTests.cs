/*
 * Covers CorrectionPoints band-edge checks and deep copying, CorrectionPointEnumerator at a band
 * break, a windowed FreqRespUtility lookup, GoldenFpgaUpdate's hash over data chunks, and
 * SacqApdConfig copying. Coefficients are built as frequency, correction, band, as the limit
 * assertions show. TwoBands returns new objects on every call, so mutating one test's list leaves
 * the others untouched.
 */
using System.Collections.Generic;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    public class CorrectionPointsTests
    {
        // Two bands meeting at 3.6 GHz: the break frequency stands once in each band.
        private static List<CorrectionCoefficient> TwoBands()
        {
            return new List<CorrectionCoefficient>
            {
                new CorrectionCoefficient(10e6, 0.5, 0),
                new CorrectionCoefficient(3.6e9, 0.7, 0),
                new CorrectionCoefficient(3.6e9, 1.1, 1),
                new CorrectionCoefficient(8.4e9, 1.3, 1),
            };
        }

        [Fact]
        public void PointsOutsideTheirBandEdgesGiveTheEdgeAsLimit()
        {
            var points = new CorrectionPoints(TwoBands());

            CorrectionCoefficient limit;
            // 1 GHz lies between band 0's points at 10 MHz and 3.6 GHz, so it is inside and no
            // limit is given.
            Assert.False(points.CheckCorrectionPointOutsideLimits(new CorrectionCoefficient(1e9, 0.0, 0), out limit));
            Assert.Null(limit);

            // 9 GHz is above band 1's highest point, so the limit is that 8.4 GHz point.
            Assert.True(points.CheckCorrectionPointOutsideLimits(new CorrectionCoefficient(9e9, 0.0, 1), out limit));
            Assert.Equal(8.4e9, limit.Frequency);
            Assert.Equal(1, limit.Band);

            // 3 GHz lies inside band 0 but below the first point of band 1
            Assert.True(points.CheckCorrectionPointOutsideLimits(new CorrectionCoefficient(3e9, 0.0, 1), out limit));
            Assert.Equal(1.1, limit.Correction);
        }

        [Fact]
        public void ABandWithoutPointsIsOutsideWithNoLimit()
        {
            var points = new CorrectionPoints(TwoBands());

            CorrectionCoefficient limit;
            // Band 5 has no points at all: outside, yet there is no edge to return.
            Assert.True(points.CheckCorrectionPointOutsideLimits(new CorrectionCoefficient(1e9, 0.0, 5), out limit));
            Assert.Null(limit);
        }

        [Fact]
        public void ADeepCopyKeepsTheCallersCoefficientsApart()
        {
            var source = TwoBands();
            var points = new CorrectionPoints(source, useDeepCopy: true);

            // Changing the caller's objects after construction must not reach the deep-copied
            // points.
            source[0].Correction = 9.9;
            source[3].Frequency = 20e9;

            Assert.Equal(new[] { 0.5, 0.7, 1.1, 1.3 }, points.Amplitude);
            CorrectionCoefficient limit;
            // The upper edge stays at 8.4 GHz although source[3] was moved to 20 GHz.
            Assert.True(points.CheckCorrectionPointOutsideLimits(new CorrectionCoefficient(9e9, 0.0, 1), out limit));
            Assert.Equal(8.4e9, limit.Frequency);
        }

        [Fact]
        public void AmplitudeAtABandBreakGivesTheCurrentPointNotNaN()
        {
            // Points 1 and 2 are distinct objects at the same 3.6 GHz.
            var enumerator = new CorrectionPointEnumerator(TwoBands(), 2);

            // At index 2 the neighbouring point shares its frequency, so an interpolation span of
            // zero is avoided and the current point's 1.1 is returned.
            Assert.Equal(1.1, enumerator.AmplitudeAt(3.6e9));
        }

        [Theory]
        [InlineData(15.0, 1.5)]
        [InlineData(35.0, 3.0)]
        public void AWindowedLookupUsesThePointsOfItsWindow(double point, double expected)
        {
            // The window is indices 3..5 of each buffer.
            var freq = new[] { 0.0, 1.0, 2.0, 10.0, 20.0, 30.0 };
            var amp = new[] { 0.0, 0.0, 0.0, 1.0, 2.0, 3.0 };

            double phase;
            // Buffers start at 3 with length 3, and no phase buffer is given. 15 lies between 10
            // and 20, giving 1.5. 35 lies beyond 30, where the result holds at 3.0 instead of
            // extrapolating to 3.5.
            double value = FreqRespUtility.Instance.DetermineValue(freq, 3, 3, amp, 3, 3, null, 0, 0, point, out phase);

            Assert.Equal(expected, value, 9);
        }

        [Fact]
        public void AFastHashOverChunksShorterThanItsLengthCoversAllTheirBytes()
        {
            var first = new byte[100];
            var second = new byte[100];
            // The two chunks hold different bytes (0–99 and 200 down to 101), so leaving either
            // out would change the hash.
            for (int i = 0; i < 100; i++) { first[i] = (byte)i; second[i] = (byte)(200 - i); }
            var chunks = new List<McsFpgaUpdate.DataChunk>
            {
                new McsFpgaUpdate.DataChunk { Address = 0, Data = first },
                new McsFpgaUpdate.DataChunk { Address = 0x1000, Data = second },
            };

            // The expected hash covers the chunks' bytes back to back in list order; the address
            // gap up to 0x1000 is not hashed.
            var info = new GoldenFpgaUpdate().ComputeHash(chunks);

            var all = new byte[200];
            first.CopyTo(all, 0);
            second.CopyTo(all, 100);
            using (var sha = System.Security.Cryptography.SHA256.Create())
                Assert.Equal(sha.ComputeHash(all), info.FastHashValue);
        }

        [Fact]
        public void AnApdConfigCopyTakesTheAmplitudeBinResolution()
        {
            var source = new HADS.SigAcq.SacqApdConfig { AmptdBinRes = 0.5 };
            var target = new HADS.SigAcq.SacqApdConfig { AmptdBinRes = 0.1 };

            // Source and target differ beforehand, so an unchanged target would fail.
            target.copyFrom(source);

            Assert.Equal(0.5, target.AmptdBinRes);
        }
    }
}
