/*
 * Drives five request types through an in-process PhysicsServer built in the constructor. xUnit
 * creates a new instance per test, so each test gets its own server, initialised and then stopped
 * in Dispose. Run subscribes to Complete, calls Process, waits up to 10 s and returns the typed
 * event args; Lock wraps Run for ResourceLock acquire and release calls. Several tests change
 * process-wide singletons (StatusReporter, CaptureManager, the RegistryAccess instance), so each
 * one restores them in finally, and the class sits in the shared collection so that no other test
 * runs against them at the same time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using HADS;
using PelraRel.Physics;
using PelraRel.SAPhysics.AssemblyUpdate;
using PelraRel.SAPhysics.FrequencyCount;
using PelraRel.SAPhysics.PhysicsStatus;
using PelraRel.SAPhysics.ResourceLock;
using PelraRel.SAPhysics.VersionInformation;
using Xunit;

namespace Tests.SAPhysicsServer
{
    /// <summary>
    /// The ResourceLock, PhysicsStatus, VersionInformation, AssemblyUpdate and FrequencyCount requests, each built by
    /// PhysicsRequestFactory over a running PhysicsServer whose builders include theirs.
    /// </summary>
    [Collection("Shared hardware state")]
    public class ServerRequestTests : IDisposable
    {
        // The server needs an "Alignment" builder to build its alignments list.
        private class NoAlignments : PhysicsAlignmentAlgorithmBuilder
        {
            /// <summary>
            /// Every method returns null and both collections are empty, so the server gets its
            /// required Alignment builder but ends up with no alignments.
            /// </summary>
            public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, Hashtable args) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithm(PhysicsServer server, string s) { return null; }
            public override IPhysicsAlgorithm ConstructAlgorithmForInternalUse(PhysicsServer server, string s, Hashtable args) { return null; }
            public override ArrayList GroupsList { get { return new ArrayList(); } }
            public override Hashtable AlignmentsHT { get { return new Hashtable(); } }
        }

        /// <summary>
        /// Created anew for each test and stopped in Dispose.
        /// </summary>
        private readonly PhysicsServer m_Server;
        private readonly PhysicsRequestFactory m_Factory;

        public ServerRequestTests()
        {
            // The keys are the names later passed to ConstructRequest; the factory can build only
            // requests whose name has a builder here.
            m_Server = new PhysicsServer(new Hashtable
            {
                { "Alignment", new NoAlignments() },
                { "ResourceLock", new ResourceLockAlgorithmBuilder() },
                { "PhysicsStatus", new PhysicsStatusAlgorithmBuilder() },
                { "VersionInformation", new VersionInformationAlgorithmBuilder() },
                { "AssemblyUpdate", new AssemblyUpdateAlgorithmBuilder() },
                { "FrequencyCount", new FrequencyCountAlgorithmBuilder() },
            });
            // Init has to run before the factory builds requests over the server.
            m_Server.Init();
            m_Factory = new PhysicsRequestFactory(m_Server);
        }

        public void Dispose()
        {
            // xUnit calls Dispose after every test, so each test's server is stopped before the
            // next one builds its own.
            m_Server.Stop();
        }

        /// <summary>Processes the request and waits for the args its Complete event brings.</summary>
        private static T Run<T>(IPhysicsRequest request, Action<Action<object>> subscribe) where T : class
        {
            // The subscription is made before Process, so a Complete raised during Process itself
            // is still caught.
            ManualResetEvent completed = new ManualResetEvent(false);
            object args = null;
            subscribe(e => { args = e; completed.Set(); });
            request.Process();
            // Ten seconds is the upper limit; if it runs out, the test fails with the message
            // rather than hanging.
            Assert.True(completed.WaitOne(10000), "no Complete event");
            // IsType fails on null or on args of another type, and otherwise returns the args
            // already cast.
            return Assert.IsType<T>(args);
        }

        /// <summary>
        /// ReleaseResource is set exactly when a release list is given: Lock(r, true, null) asks
        /// for NoiseSource, and Lock(r, false, [h]) releases handle h with an empty acquire flag.
        /// </summary>
        private PelraRel.SAPhysics.ResourceLock.CompleteEventArgs Lock(ResourceLockRequest request, bool acquire, List<Guid> release)
        {
            request.AcquireResource = acquire;
            request.ReleaseResource = release != null;
            request.ResourcesToAcquire = new List<ResourcesToAcquireEnum> { ResourcesToAcquireEnum.NoiseSource };
            request.ResourcesToRelease = release ?? new List<Guid>();
            PelraRel.SAPhysics.ResourceLock.CompleteEventHandler handler = null;
            try
            {
                return Run<PelraRel.SAPhysics.ResourceLock.CompleteEventArgs>(request,
                    done => { handler = (s, e) => done(e); request.Complete += handler; });
            }
            finally
            {
                // The handler is removed so that a later Lock on the same request does not also
                // signal this call's finished wait.
                request.Complete -= handler;
            }
        }

        [Fact]
        public void ResourceLockHoldsTheResourceForItsHandleUntilReleased()
        {
            // Two requests act as two separate clients of the one resource manager.
            ResourceLockRequest clientA = (ResourceLockRequest)m_Factory.ConstructRequest("ResourceLock");
            ResourceLockRequest clientB = (ResourceLockRequest)m_Factory.ConstructRequest("ResourceLock");
            // Both clients are live: the manager polls a holder through its polling handler.
            int polledA = 0;
            // Counts how often the manager polls A while A holds the resource; it is checked after
            // B's refused attempt.
            PelraRel.SAPhysics.ResourceLock.PollingEventHandler pollA = (s, e) => polledA++;
            PelraRel.SAPhysics.ResourceLock.PollingEventHandler pollB = (s, e) => { };
            clientA.Polling += pollA;
            clientB.Polling += pollB;
            try
            {
                var acquiredA = Lock(clientA, true, null);
                Assert.True(acquiredA.SuccessfulAcquire);
                Assert.NotEqual(Guid.Empty, acquiredA.ResourcesAcquiredHandle);

                // A live holder keeps the resource: B is refused and told what it could not have.
                var refusedB = Lock(clientB, true, null);
                Assert.False(refusedB.SuccessfulAcquire);
                Assert.Equal(Guid.Empty, refusedB.ResourcesAcquiredHandle);
                Assert.Equal(ResourcesToAcquireEnum.NoiseSource, Assert.Single(refusedB.FailedToAcquire));
                Assert.True(polledA > 0);

                // ResourcesReleased pairs the list of released resources (Key) with the handle
                // they were held under (Value).
                var releasedA = Lock(clientA, false, new List<Guid> { acquiredA.ResourcesAcquiredHandle });
                Assert.True(releasedA.SuccessfulRelease);
                Assert.Equal(acquiredA.ResourcesAcquiredHandle, releasedA.ResourcesReleased.Single().Value);
                Assert.Equal(ResourcesToAcquireEnum.NoiseSource, Assert.Single(releasedA.ResourcesReleased.Single().Key));

                // Once A has released, B can acquire; B then releases at once so nothing is left
                // held.
                var acquiredB = Lock(clientB, true, null);
                Assert.True(acquiredB.SuccessfulAcquire);
                Assert.True(Lock(clientB, false, new List<Guid> { acquiredB.ResourcesAcquiredHandle }).SuccessfulRelease);
            }
            finally
            {
                clientA.Polling -= pollA;
                clientB.Polling -= pollB;
            }
        }

        [Fact]
        public void ResourceLockTakesOverBothResourcesOfADroppedClientAndCancelsItsCapture()
        {
            ResourceLockRequest clientA = (ResourceLockRequest)m_Factory.ConstructRequest("ResourceLock");
            ResourceLockRequest clientB = (ResourceLockRequest)m_Factory.ConstructRequest("ResourceLock");
            // Empty handlers are enough for a client to count as live; only subscribing matters.
            PelraRel.SAPhysics.ResourceLock.PollingEventHandler pollA = (s, e) => { };
            PelraRel.SAPhysics.ResourceLock.PollingEventHandler pollB = (s, e) => { };
            clientA.Polling += pollA;
            clientB.Polling += pollB;
            try
            {
                // As CPAAnalyzerIQManager locks: ADC and ExtIFOut under one handle.
                Func<ResourceLockRequest, PelraRel.SAPhysics.ResourceLock.CompleteEventArgs> acquirePair = request =>
                {
                    request.AcquireResource = true;
                    request.ReleaseResource = false;
                    request.ResourcesToAcquire = new List<ResourcesToAcquireEnum> { ResourcesToAcquireEnum.ADC, ResourcesToAcquireEnum.ExtIFOut };
                    return Run<PelraRel.SAPhysics.ResourceLock.CompleteEventArgs>(request,
                        done => request.Complete += (s, e) => done(e));
                };
                // A holds ADC and ExtIFOut under this one handle.
                Guid handleA = acquirePair(clientA).ResourcesAcquiredHandle;
                Guid captureId = Guid.NewGuid();
                // The capture is registered in the CaptureManager singleton under A's handle, so
                // its removal shows that A's handle was dropped.
                Assert.True(CaptureManager.Instance.AddCapture(
                    new PelraRel.SAPhysics.CapturePlayback.Capture { CaptureID = captureId, ResourceHandle = handleA }, null, null));

                // A drops out: B gets both resources, and A's capture goes with A's handle.
                clientA.Polling -= pollA;
                // A no longer has a Polling handler, so B's request takes over both resources
                // instead of being refused.
                var acquiredB = acquirePair(clientB);
                Assert.True(acquiredB.SuccessfulAcquire);
                Assert.Null(CaptureManager.Instance.FindCapture(captureId));
                Assert.True(Lock(clientB, false, new List<Guid> { acquiredB.ResourcesAcquiredHandle }).SuccessfulRelease);
            }
            finally
            {
                // Removing pollA a second time does nothing; it is kept so that the finally block
                // also covers failures before the earlier removal.
                clientA.Polling -= pollA;
                clientB.Polling -= pollB;
            }
        }

        [Fact]
        public void PhysicsStatusReportsWhatTheStatusReporterHolds()
        {
            // StatusReporter is a singleton; both flags are set before the request and cleared in
            // finally so that other tests see the default state.
            StatusReporter.Instance.SetAdcOverload();
            StatusReporter.Instance.SetAligning(true);
            try
            {
                PhysicsStatusRequest request = (PhysicsStatusRequest)m_Factory.ConstructRequest("PhysicsStatus");
                var status = Run<PelraRel.SAPhysics.PhysicsStatus.CompleteEventArgs>(request,
                    done => request.Complete += (s, e) => done(e));
                Assert.True(status.AdcOverload);
                Assert.True(status.Aligning);
            }
            finally
            {
                StatusReporter.Instance.ClearAdcOverload();
                StatusReporter.Instance.SetAligning(false);
            }
        }

        [Fact]
        public void VersionInformationReturnsTheAssembliesHwMgrReports()
        {
            // The expected list comes from the same HwMgr singleton before the request, and a null
            // HeaderString becomes empty; the comparison needs the same count and order.
            List<string> expected = HwMgr.HardwareManager.Instance.GetLocalBusAssemblies()
                .Select(h => h.HeaderString ?? string.Empty).ToList();

            VersionInformationRequest request = (VersionInformationRequest)m_Factory.ConstructRequest("VersionInformation");
            var info = Run<PelraRel.SAPhysics.VersionInformation.CompleteEventArgs>(request,
                done => request.Complete += (s, e) => done(e));

            Assert.Equal(expected, info.HardwareAssemblies.Cast<HardwareAssembly>()
                .Select(a => a.IdentificationInformation.HeaderString).ToList());
        }

        [Fact]
        public void AssemblyUpdateReportsATargetThatIsNotThere()
        {
            // The Guid suffix ensures that no real target has this specifier.
            AssemblyUpdateRequest request = (AssemblyUpdateRequest)m_Factory.ConstructRequest("AssemblyUpdate");
            request.Command = PelraRel.SAPhysics.AssemblyUpdate.CommandEnum.UpdateTarget;
            request.TargetLocation = new TargetAssembly { TargetSpecifier = "NoSuchTarget" + Guid.NewGuid().ToString("N") };
            request.DataFileName = "update.bit";
            var result = Run<PelraRel.SAPhysics.AssemblyUpdate.CompleteEventArgs>(request,
                done => request.Complete += (s, e) => done(e));

            Assert.Equal(PelraRel.SAPhysics.AssemblyUpdate.CommandEnum.UpdateTarget, result.CommandExecuted);
            // The result has to name the missing target in some information text and must leave it
            // out of the reported target list.
            Assert.Contains(result.ResultInformation, i => i.OptionalText != null && i.OptionalText.Contains(request.TargetLocation.TargetSpecifier));
            Assert.DoesNotContain(result.TargetAssemblies.Cast<TargetAssembly>(), t => t.TargetSpecifier == request.TargetLocation.TargetSpecifier);
        }

        [Fact]
        public void FrequencyCountWithSimulatedHardwareReportsThatNoCounterIsThere()
        {
            // This replaces the RegistryAccess instance the same way as
            // SweptBucketsThroughServerTests.SetRegistryValues, but saves the previous instance
            // and puts it back in finally instead of emptying the cache.
            RegistryAccess simulated = new RegistryAccess();
            typeof(RegistryAccess).GetField("m_saPhysicsRegKeys", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(simulated, new Hashtable { { "SimulatedHardware", "1" } });
            FieldInfo instance = typeof(RegistryAccess).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = instance.GetValue(null);
            instance.SetValue(null, simulated);
            try
            {
                FrequencyCountRequest request = (FrequencyCountRequest)m_Factory.ConstructRequest("FrequencyCount");
                request.CenterFrequency = 1e9;
                var result = Run<PelraRel.SAPhysics.FrequencyCount.CompleteEventArgs>(request,
                    done => request.Complete += (s, e) => done(e));

                // On simulated hardware the measured value stays 0.0, and an Error entry explains
                // that there is no counter.
                Assert.Equal(0.0, result.MeasuredFrequency);
                Assert.Contains(result.ResultInformation, i => i.Severity == InformationType.Error
                    && i.OptionalText != null && i.OptionalText.Contains("no frequency counter"));
            }
            finally
            {
                instance.SetValue(null, saved);
            }
        }
    }
}
