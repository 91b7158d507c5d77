using System;
using System.IO;
using PelraRel.Physics;
using PelraRel.SAPhysics.AssemblyUpdate;
using PelraRel.SAPhysics.FrequencyCount;
using PelraRel.SAPhysics.IQPairs;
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
            string path = Path.GetTempFileName();
            try
            {
                request.Save(path);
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

            Assert.Equal(3, request.SoftwareImageSuppressionInfo.Count);
            Assert.Equal(ImageProtectedTraceMode.ClearWrite, request.SoftwareImageSuppressionInfo[0].ImageProtectedTraceType);
            Assert.Equal(1u, request.SoftwareImageSuppressionInfo[0].ImageProtectedTraceCount);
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
        public void ResourceLockFlagsSurviveSaveAndRecall()
        {
            ResourceLockRequest request = new ResourceLockRequest(null);
            request.AcquireResource = true;
            request.ReleaseResource = false;

            ResourceLockRequest copy = RoundTrip(request, () =>
            {
                ResourceLockRequest fresh = new ResourceLockRequest(null);
                fresh.ReleaseResource = true;
                return fresh;
            });

            Assert.True(copy.AcquireResource);
            Assert.False(copy.ReleaseResource);
            Assert.Empty(copy.ResourcesToAcquire);
        }

        [Fact]
        public void VersionInformationCommandSurvivesSaveAndRecall()
        {
            VersionInformationRequest request = new VersionInformationRequest(null);
            request.Command = PelraRel.SAPhysics.VersionInformation.CommandEnum.UpdateAssembly;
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
            Assert.Equal("", copy.DataFileName);
        }
    }
}
