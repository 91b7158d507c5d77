/*
 * Checks that cloning physics parameter objects gives copies that do not share mutable members
 * with the original (front-end setup, harmonic acquisition info, channel filter taps). Each clone
 * test changes a value through the copy, then asserts that the original still holds its first
 * value. The last test checks that two default SweptBucketsParameters are equal with equal hash
 * codes, and that adding a suppression-info array to one makes them unequal.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.Power;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.PowerServo;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.SteppedBuckets;
using PelraRel.SAPhysics.SweptBuckets;
using PelraRel.SAPhysics.TDSBuckets;
using Xunit;

namespace Tests.SAPhysics
{
    public class SAPhysicsFindTests2
    {
        /// <summary>
        /// Each listed type is built through its parameterless constructor, and FrontEndSetup is
        /// reached by reflection. A type with no public FrontEndSetup property leaves property
        /// null, and the SetValue call then throws.
        /// </summary>
        [Theory]
        [InlineData(typeof(EMCTimeDomainParameters))]
        [InlineData(typeof(IQPairsStreamParameters))]
        [InlineData(typeof(PowerServoParameters))]
        [InlineData(typeof(IQPairsParameters))]
        [InlineData(typeof(RealTimeSAParameters))]
        [InlineData(typeof(HardwareFFTParameters))]
        [InlineData(typeof(SweptBucketsParameters))]
        [InlineData(typeof(SteppedBucketsParameters))]
        [InlineData(typeof(TDSBucketsParameters))]
        [InlineData(typeof(PowerParameters))]
        public void CloneHasItsOwnFrontEndSetup(Type parametersType)
        {
            PhysicsParameters original = (PhysicsParameters)Activator.CreateInstance(parametersType);
            var property = original.GetType().GetProperty("FrontEndSetup");
            ManualFrontEndSetup setup = new ManualFrontEndSetup();
            setup.SetInputPower(-10);
            property.SetValue(original, setup);

            PhysicsParameters copy = (PhysicsParameters)original.Clone();
            ((ManualFrontEndSetup)property.GetValue(copy)).SetInputPower(5);

            Assert.Equal(-10, setup.InputPower);
        }

        [Fact]
        public void PowerServoCloneHasItsOwnAcquisitionInfo()
        {
            PowerServoParameters original = new PowerServoParameters();
            original.HarmonicAcquisitionInfo = new AcquisitionInfo();
            original.HarmonicAcquisitionInfo.SpectrumSpan = 1e6;

            PowerServoParameters copy = (PowerServoParameters)original.Clone();
            // Changing the copy's span to 5e6 must leave the original's 1e6, so
            // HarmonicAcquisitionInfo has to be duplicated and not shared.
            copy.HarmonicAcquisitionInfo.SpectrumSpan = 5e6;

            Assert.Equal(1e6, original.HarmonicAcquisitionInfo.SpectrumSpan);
        }

        [Fact]
        public void ListSequenceAcquisitionInfoCloneHasItsOwnSetupAndTaps()
        {
            ManualFrontEndSetup setup = new ManualFrontEndSetup();
            setup.SetInputPower(-10);
            ListSequenceAcquisitionInfo original = new ListSequenceAcquisitionInfo();
            original.FrontEndSetup = setup;
            original.ChannelFilterTaps = new double[] { 1.0, 2.0 };

            ListSequenceAcquisitionInfo copy = (ListSequenceAcquisitionInfo)original.Clone();
            ((ManualFrontEndSetup)copy.FrontEndSetup).SetInputPower(5);
            // The element is changed in place, so a copy that shared the taps array would show 9.0
            // at original[0].
            copy.ChannelFilterTaps[0] = 9.0;

            Assert.Equal(-10, setup.InputPower);
            Assert.Equal(1.0, original.ChannelFilterTaps[0]);
        }

        [Fact]
        public void DefaultSweptBucketsParametersCompareAndHash()
        {
            SweptBucketsParameters first = new SweptBucketsParameters();
            SweptBucketsParameters second = new SweptBucketsParameters();

            Assert.True(first.Equals(second));
            Assert.Equal(first.GetHashCode(), second.GetHashCode());

            // A one-element suppression-info array on only one side must break equality, so Equals
            // has to take that array into account.
            second.SoftwareImageSuppressionInfo = new SoftwareImageSuppressionInfo[] { new SoftwareImageSuppressionInfo() };
            Assert.False(first.Equals(second));
        }
    }
}
