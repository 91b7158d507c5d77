/*
 * Checks the order of the trigger events an IQ pairs capture raises on the program's analyzer. A
 * free-running capture of 100 points records each arm and wait state change and the Triggered
 * event in a list, then waits for Complete. The test expects arming to go true then false, waiting
 * to go true then false, and Triggered to come last.
 */
using System.Collections.Generic;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using Tests.ObreTra;
using Xunit;

namespace Tests.SAPhysicsServer
{
    /// <summary>
    /// An IQ pairs capture on the real path, over the program's analyzer (ProgramFixture: the
    /// shipped hardware description on the device stand-in), as windowsTest's TriggerUIComponent
    /// watches it.
    /// </summary>
    [Collection("Shared hardware state")]
    public class IQPairsTriggerEventsTests
    {
        [Fact]
        public void IQPairsCaptureRaisesTheTriggerStatesOfTheDigitalIF()
        {
            IQPairsRequest request = (IQPairsRequest)new PhysicsRequestFactory(ProgramFixture.Analyzer.m_ConnectTo, false).ConstructRequest("IQPairs");
            request.CenterFrequency = 1e9;
            request.IFBW = 1e6;
            request.AcquisitionPoints = 100;
            request.DataFormat = DataFormat.Float;
            request.LOMode = LOMode.ForceLO;
            request.TriggerSource = TriggerSource.Free;

            List<string> states = new List<string>();
            // Each handler goes through PhysicsResultShim and logs its state with a prefix, so the
            // arm and wait events can be told apart in the list.
            request.WaitingToArmTrigger += PhysicsResultShim.Create((WaitingToArmTriggerEventHandler)((s, e) => states.Add("arm " + ((WaitingToArmTriggerEventArgs)e).WaitingToArmTriggerState)));
            request.WaitForTrigger += PhysicsResultShim.Create((WaitForTriggerEventHandler)((s, e) => states.Add("wait " + ((WaitForTriggerEventArgs)e).WaitForTriggerState)));
            request.Triggered += PhysicsResultShim.Create((System.EventHandler)((s, e) => states.Add("triggered")));
            ManualResetEvent completed = new ManualResetEvent(false);
            request.Complete += EventShim.Create((s, e) => completed.Set());
            request.Process();

            Assert.True(completed.WaitOne(30000));
            // A missing, repeated or reordered event changes the list, so the test fails.
            Assert.Equal(new[] { "arm True", "arm False", "wait True", "wait False", "triggered" }, states);
        }
    }
}
