/*
 * Builds a SweptBucketsPolicy without running its constructor and sets by hand the fields the
 * delay calculation reads. It then checks, for ungated zero span with one average detector, the
 * minimum VBW and the compensation lead delay in samples.
 */
using System.Reflection;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.SweptAcquisition;
using PelraRel.SAPhysics.SweptBuckets;
using Xunit;

namespace Tests.SAPhysics
{
    public class SweptFindTests40
    {
        [Fact]
        public void UngatedZeroSpanWithOnlyAverageDetectorsKeepsTheRbwLeadDelay()
        {
            // Built without its constructor, which reads a cal file.
            SweptBucketsPolicy policy = (SweptBucketsPolicy)FormatterServices.GetUninitializedObject(typeof(SweptBucketsPolicy));
            SweptBucketsParameters parameters = new SweptBucketsParameters();
            parameters.NumDetectors = 1;
            parameters.DetectorMode1 = DetectorMode.Average;
            policy.PolicyConfiguration = new SweptAcquisitionParameters(parameters);
            policy.SampleClockRate = 1e6;
            policy.CalculateDetectorCompensationFactors(DetectorMode.Average, false);
            // The value is boxed as uint to match the private field; it supplies the 100 in the
            // lead-delay sum.
            typeof(SweptBucketsPolicy).GetField("m_SegmentBucketLengthCount", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(policy, 100u);

            double vbw = policy.FindMinimumVBW();
            policy.CalculateCompDelay(0.0, 0.0, vbw, 1e3, 0.0, 0.1, true, false, 0);

            // 1 + 0.5 * 100 + 1.2806 / 1 kHz * 1 MHz samples.
            int lead = (int)typeof(SweptBucketsPolicy).GetField("m_CompLeadDelay", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(policy);
            Assert.Equal(-1.0, vbw);
            // The sum gives 1 + 50 + 1280.6 = 1331.6 samples, and the test expects the whole part,
            // 1331.
            Assert.Equal(1331, lead);
        }
    }
}
