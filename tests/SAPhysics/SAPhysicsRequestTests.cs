/*
 * Tests the settings objects of the SAPhysics requests without a server: requests built with a
 * null argument are saved to a temporary file and recalled into a fresh instance, parameter
 * objects are cloned or compared, and event-args and parameter objects are pushed through a
 * BinaryFormatter and read back. Each test sets a few values that differ from a fresh instance's,
 * so only a working round trip can produce what the assertions expect. Three tests switch the
 * thread culture to de-DE and restore it in a finally block, because the culture is per-thread
 * state that later tests on the same thread would inherit.
 */
using System;
using System.IO;
using PelraRel.Physics;
using PelraRel.SAPhysics.AssemblyUpdate;
using PelraRel.SAPhysics.FrequencyCount;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.TDSBuckets;
using PelraRel.SAPhysics.ResourceLock;
using PelraRel.SAPhysics.SweptBuckets;
using PelraRel.SAPhysics.VersionInformation;
using Xunit;

namespace Tests.SAPhysics
{
    public class SAPhysicsRequestTests
    {
        // Save writes the request's settings as name=value lines, Recall reads them back into a
        // fresh request through its ParsePropertyFromString.
        static T RoundTrip<T>(T request, Func<T> fresh) where T : PhysicsRequest
        {
            // GetTempFileName creates an empty file, so Save writes to a path that already exists;
            // the finally block deletes it even when Save or Recall throws.
            string path = Path.GetTempFileName();
            try
            {
                request.Save(path);
                // The copy comes from the caller's factory, not from request, so any value it
                // holds afterwards came through the file; a factory can also preset a value that
                // Recall then has to overwrite.
                T copy = fresh();
                copy.Recall(path);
                return copy;
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void SweptBucketsSettingsSurviveSaveAndRecall()
        {
            SweptBucketsRequest request = new SweptBucketsRequest(null);
            request.CenterFrequency = 1.5e9;
            request.Span = 20e6;
            request.ResolutionBW = 30e3;
            request.SweepTime = 0.125;
            // Every value set here is one the test then expects back after Recall.
            request.LOMode = LOMode.Fast;

            SweptBucketsRequest copy = RoundTrip(request, () => new SweptBucketsRequest(null));

            Assert.Equal(1.5e9, copy.CenterFrequency);
            Assert.Equal(20e6, copy.Span);
            Assert.Equal(30e3, copy.ResolutionBW);
            Assert.Equal(0.125, copy.SweepTime);
            Assert.Equal(LOMode.Fast, copy.LOMode);
        }

        [Fact]
        public void SweptBucketsRequestStartsWithThreeImageSuppressionPasses()
        {
            SweptBucketsRequest request = new SweptBucketsRequest(null);

            // A new request already holds three passes, and the first is ClearWrite with a count
            // of 1.
            Assert.Equal(3, request.SoftwareImageSuppressionInfo.Count);
            Assert.Equal(ImageProtectedTraceMode.ClearWrite, request.SoftwareImageSuppressionInfo[0].ImageProtectedTraceType);
            Assert.Equal(1u, request.SoftwareImageSuppressionInfo[0].ImageProtectedTraceCount);
        }

        [Fact]
        public void SweptBucketsTextFormListsItsImageSuppressionPasses()
        {
            string text = new SweptBucketsRequest(null).ToString();

            // Each pass appears as trace mode, colon, count, the passes are joined by commas, and
            // the entry ends the line with Environment.NewLine.
            Assert.Contains("SoftwareImageSuppressionInfo=ClearWrite:1,ClearWrite:1,ClearWrite:1" + Environment.NewLine, text);
        }

        [Fact]
        public void RealTimeSAUpdateRatesSurviveSaveAndRecallUnderADecimalCommaCulture()
        {
            System.Globalization.CultureInfo saved = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator, so 2.25 written with the thread culture
            // would read "2,25". The test passes only if the saved rates read back unchanged under
            // this culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                RealTimeSARequest request = new RealTimeSARequest(null);
                request.ResultsUpdateRate = new double[] { 0.5, 2.25 };

                RealTimeSARequest copy = RoundTrip(request, () => new RealTimeSARequest(null));

                Assert.Equal(new double[] { 0.5, 2.25 }, copy.ResultsUpdateRate);
            }
            finally
            {
                // Restores the culture even when an assertion fails, so later tests on this thread
                // keep their own.
                System.Threading.Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void TDSBucketsParametersWithAnEmptyDetectorEntryCloneAndCompare()
        {
            TDSBucketsParameters parameters = new TDSBucketsParameters();
            // The single comma splits into two detector entries, both parsed from empty text.
            parameters.ParsePropertyFromString("TDSDetectorInfoConfig", ",");

            TDSBucketsParameters copy = (TDSBucketsParameters)parameters.Clone();

            Assert.Equal(2, copy.TDSDetectorInfoConfig.Length);
            // Equals and GetHashCode have to agree on the clone even though both of its entries
            // came from empty text.
            Assert.True(parameters.Equals(copy));
            Assert.Equal(parameters.GetHashCode(), copy.GetHashCode());
        }

        [Fact]
        public void AudioGeneratorCompleteEventArgsKeepTheirValuesThroughAFormatter()
        {
            PelraRel.SAPhysics.AudioGenerator.CompleteEventArgs args = new PelraRel.SAPhysics.AudioGenerator.CompleteEventArgs();
            args.SetActualSampleRate(48000.0);
            args.SetSimSamples(12);
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, args);
            // Rewinds the stream so Deserialize reads from the first byte written.
            stream.Position = 0;

            PelraRel.SAPhysics.AudioGenerator.CompleteEventArgs copy = (PelraRel.SAPhysics.AudioGenerator.CompleteEventArgs)formatter.Deserialize(stream);

            Assert.Equal(48000.0, copy.ActualSampleRate);
            Assert.Equal(12, copy.SimSamples);
        }

        [Fact]
        public void FreshCRFSPlayParametersCompareEqualAndHash()
        {
            PelraRel.SAPhysics.CRFSPlay.CRFSPlayParameters first = new PelraRel.SAPhysics.CRFSPlay.CRFSPlayParameters();
            PelraRel.SAPhysics.CRFSPlay.CRFSPlayParameters second = new PelraRel.SAPhysics.CRFSPlay.CRFSPlayParameters();

            // Two default instances compare equal and give the same hash code.
            Assert.True(first.Equals(second));
            Assert.Equal(first.GetHashCode(), second.GetHashCode());
        }

        [Fact]
        public void FrequencyCountSettingsSurviveSaveAndRecall()
        {
            FrequencyCountRequest request = new FrequencyCountRequest(null);
            request.CenterFrequency = 915e6;
            request.ResolutionBW = 1e3;
            request.LOMode = LOMode.Res;

            FrequencyCountRequest copy = RoundTrip(request, () => new FrequencyCountRequest(null));

            Assert.Equal(915e6, copy.CenterFrequency);
            Assert.Equal(1e3, copy.ResolutionBW);
            Assert.Equal(LOMode.Res, copy.LOMode);
        }

        [Fact]
        public void IQPairsSettingsSurviveSaveAndRecall()
        {
            IQPairsRequest request = new IQPairsRequest(null);
            request.CenterFrequency = 2.412e9;
            request.AcquisitionPoints = 8192;
            request.IFBW = 10e6;

            IQPairsRequest copy = RoundTrip(request, () => new IQPairsRequest(null));

            Assert.Equal(2.412e9, copy.CenterFrequency);
            Assert.Equal(8192, copy.AcquisitionPoints);
            Assert.Equal(10e6, copy.IFBW);
        }

        [Fact]
        public void IQPairsStreamFilterTapsSurviveSaveAndRecallUnderADecimalCommaCulture()
        {
            System.Globalization.CultureInfo saved = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Same culture switch as the RealTimeSA test; the taps include a negative value, -1.5,
            // so the sign also has to survive the text form.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                PelraRel.SAPhysics.IQPairsStream.IQPairsStreamRequest request = new PelraRel.SAPhysics.IQPairsStream.IQPairsStreamRequest(null);
                request.ChannelFilterTaps = new double[] { 0.25, -1.5, 3.0 };

                PelraRel.SAPhysics.IQPairsStream.IQPairsStreamRequest copy = RoundTrip(request, () => new PelraRel.SAPhysics.IQPairsStream.IQPairsStreamRequest(null));

                Assert.Equal(new double[] { 0.25, -1.5, 3.0 }, copy.ChannelFilterTaps);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void FrequencyCountCloneChangedThroughItsViewLeavesTheOriginal()
        {
            FrequencyCountParameters original = new FrequencyCountParameters();
            original.CenterFrequency = 1e9;

            FrequencyCountParameters copy = (FrequencyCountParameters)original.Clone();
            // FrequencyCountParams on the clone writes into the clone: 2e9 shows up in
            // copy.CenterFrequency while the original keeps 1e9.
            copy.FrequencyCountParams.CenterFrequency = 2e9;

            Assert.Equal(1e9, original.CenterFrequency);
            Assert.Equal(2e9, copy.CenterFrequency);
        }

        [Fact]
        public void DebugInformationCompleteEventArgsKeepTheirValuesThroughAFormatter()
        {
            PelraRel.SAPhysics.DebugInformation.CompleteEventArgs args = new PelraRel.SAPhysics.DebugInformation.CompleteEventArgs();
            args.SetFamily("Genova");
            args.SetHWPath("/hw/0");
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, args);
            stream.Position = 0;

            PelraRel.SAPhysics.DebugInformation.CompleteEventArgs copy = (PelraRel.SAPhysics.DebugInformation.CompleteEventArgs)formatter.Deserialize(stream);

            Assert.Equal("Genova", copy.Family);
            Assert.Equal("/hw/0", copy.HWPath);
        }

        [Fact]
        public void ResourceLockFlagsSurviveSaveAndRecall()
        {
            ResourceLockRequest request = new ResourceLockRequest(null);
            request.AcquireResource = true;
            request.ReleaseResource = false;

            ResourceLockRequest copy = RoundTrip(request, () =>
            {
                ResourceLockRequest fresh = new ResourceLockRequest(null);
                // The fresh instance starts with ReleaseResource true, so the False assertion
                // below holds only if Recall replaced it with the saved false.
                fresh.ReleaseResource = true;
                return fresh;
            });

            Assert.True(copy.AcquireResource);
            Assert.False(copy.ReleaseResource);
            // ResourcesToAcquire was never set, and the test expects it to come back empty.
            Assert.Empty(copy.ResourcesToAcquire);
        }

        [Fact]
        public void VersionInformationCommandSurvivesSaveAndRecall()
        {
            VersionInformationRequest request = new VersionInformationRequest(null);
            request.Command = PelraRel.SAPhysics.VersionInformation.CommandEnum.UpdateAssembly;
            // false is set explicitly so the assertion shows the flag came from the file.
            request.EnablePciLocations = false;

            VersionInformationRequest copy = RoundTrip(request, () => new VersionInformationRequest(null));

            Assert.Equal(PelraRel.SAPhysics.VersionInformation.CommandEnum.UpdateAssembly, copy.Command);
            Assert.False(copy.EnablePciLocations);
        }

        [Fact]
        public void AssemblyUpdateRecallSetsOnlyTheCommand()
        {
            AssemblyUpdateRequest request = new AssemblyUpdateRequest(null);
            request.Command = PelraRel.SAPhysics.AssemblyUpdate.CommandEnum.UpdateTarget;
            request.DataFileName = "board.bin";

            AssemblyUpdateRequest copy = RoundTrip(request, () => new AssemblyUpdateRequest(null));

            Assert.Equal(PelraRel.SAPhysics.AssemblyUpdate.CommandEnum.UpdateTarget, copy.Command);
            // DataFileName was set to "board.bin" but reads back as it is on a fresh request, so
            // the round trip restores Command and not the file name.
            Assert.Equal("", copy.DataFileName);
        }

        [Fact]
        public void PowerRangingArraysSurviveSaveAndRecallUnderADecimalCommaCulture()
        {
            System.Globalization.CultureInfo before = System.Threading.Thread.CurrentThread.CurrentCulture;
            // A negative value, -10.5, is included alongside 2.25, so both the sign and the
            // decimal separator are tested under de-DE.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                var request = new PelraRel.SAPhysics.PowerRanging.PowerRangingRequest(null);
                request.PeakPower = new double[] { -10.5, 2.25 };

                var copy = RoundTrip(request, () => new PelraRel.SAPhysics.PowerRanging.PowerRangingRequest(null));

                Assert.Equal(new double[] { -10.5, 2.25 }, copy.PeakPower);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void PowerRangingCloneViewWritesTheCloneNotTheOriginal()
        {
            var original = new PelraRel.SAPhysics.PowerRanging.PowerRangingParameters();
            original.NumAcquisitions = 1;

            var copy = (PelraRel.SAPhysics.PowerRanging.PowerRangingParameters)original.Clone();
            // Writing through the clone's PowerRangingParams changes the clone to 4 and leaves the
            // original at 1.
            copy.PowerRangingParams.NumAcquisitions = 4;

            Assert.Equal(4, copy.NumAcquisitions);
            Assert.Equal(1, original.NumAcquisitions);
        }

        [Fact]
        public void PowerRangingParametersSurviveBinarySerialization()
        {
            var original = new PelraRel.SAPhysics.PowerRanging.PowerRangingParameters();
            original.NumAcquisitions = 3;
            // Both a scalar and an array field are set, so the test covers each kind through the
            // formatter.
            original.PeakPower = new double[] { -10, -20 };
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            MemoryStream stream = new MemoryStream();

            formatter.Serialize(stream, original);
            stream.Position = 0;
            var copy = (PelraRel.SAPhysics.PowerRanging.PowerRangingParameters)formatter.Deserialize(stream);

            Assert.Equal(3, copy.NumAcquisitions);
            Assert.Equal(new double[] { -10, -20 }, copy.PeakPower);
        }

        [Fact]
        public void HardwareAssemblyPciLocationSurvivesTwoRoundTripsAndReadsBackWhenSuppressed()
        {
            var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            // Each call serializes into a new stream and reads back a new object, so calls can be
            // nested.
            Func<HardwareAssembly, HardwareAssembly> roundTrip = assembly =>
            {
                MemoryStream stream = new MemoryStream();
                formatter.Serialize(stream, assembly);
                stream.Position = 0;
                return (HardwareAssembly)formatter.Deserialize(stream);
            };
            HardwareAssembly original = new HardwareAssembly();
            original.LocationInformation = new PciBusLocation { DeviceName = "dif", Instance = 2 };

            // Two passes check that a deserialized assembly can itself be serialized again with
            // its location intact.
            HardwareAssembly twice = roundTrip(roundTrip(original));
            // With the flag cleared on the same object, the third pass is expected to bring back
            // no location at all.
            original.EnablePciBusLocations = false;
            HardwareAssembly suppressed = roundTrip(original);

            Assert.Equal(2, ((PciBusLocation)twice.LocationInformation).Instance);
            Assert.Null(suppressed.LocationInformation);
        }
    }
}
