using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using Newtonsoft.Json.Linq;
using PelraRel.Physics;
using PelraRel.SAPhysics.Alignment;
using ObreTra.Common;
using ObreTra.Device.CPAAnalyzer;
using ObreTra.Manager;
using ObreTra.Utils;
using Xunit;

namespace Tests.ObreTra
{
    /// <summary>
    /// The Align (106) and FreqCount (108) requests, through TcpServerManager.
    /// </summary>
    [Collection("Shared hardware state")]
    public class AlignFreqCountRequestTests
    {
        /// <summary>Next status broadcast (401) whose status satisfies the test, or null.</summary>
        static JObject ExpectStatus(FrameClient c, Func<int, bool> test, int ms)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
            JObject f;
            while ((f = c.Expect(401, Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds))) != null)
            {
                if (test((int)f["Data"]["Status"])) return f;
            }
            return null;
        }

        /// <summary>Next message (402) with the text, or null; other messages (the physics trace's too) are skipped.</summary>
        static JObject ExpectMessage(FrameClient c, string text, int ms)
        {
            DateTime end = DateTime.UtcNow.AddMilliseconds(ms);
            JObject f;
            while ((f = c.Expect(402, Math.Max(1, (int)(end - DateTime.UtcNow).TotalMilliseconds))) != null)
            {
                if ((string)f["Data"]["Message"] == text) return f;
            }
            return null;
        }

        [Fact]
        public void Align_WithAllSevenBits_RunsThePowerUpAlignments_StatusShowsTheRunAndItsEnd()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            AlignmentManager alignments = AlignmentManager.GetInstance();
            // The start's own power-up run must have ended, or the request is ignored.
            for (int i = 0; i < 600 && alignments.m_alignmentRunning; i++) System.Threading.Thread.Sleep(100);
            Assert.False(alignments.m_alignmentRunning);
            using (var c = new FrameClient())
            {
                Assert.NotNull(c.Expect(401, 5000));
                // 127 (bits 0-6) asks for the power-up batch (the LO pretune alignment): bit 12 of the status is set
                // while it runs and cleared when its batch completes, with bit 0 set.
                c.SendFrame("{\"Code\":106,\"Data\":{\"Align\":127}}");
                Assert.NotNull(ExpectStatus(c, s => BitUtil.GetBit(s, 12), 20000));
                Assert.NotNull(ExpectStatus(c, s => !BitUtil.GetBit(s, 12) && BitUtil.GetBit(s, 0), 60000));
            }
            // The batch task clears the flag after its clean-up, which follows the status.
            for (int i = 0; i < 600 && alignments.m_alignmentRunning; i++) System.Threading.Thread.Sleep(100);
            Assert.False(alignments.m_alignmentRunning);
        }

        [Fact]
        public void Align_WithAllSevenBits_RunsThePowerUpAlignments_TheirBeginAndCompletionAreSentToTheClients()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            AlignmentManager alignments = AlignmentManager.GetInstance();
            for (int i = 0; i < 600 && alignments.m_alignmentRunning; i++) System.Threading.Thread.Sleep(100);
            Assert.False(alignments.m_alignmentRunning);
            using (var c = new FrameClient())
            {
                // The power-up batch's alignments, the LO pretune (CrusherPretuneDAC over the description's
                // CrusherVCOSynthesizer) and the two radiated RF preselector amplitude alignments, run in turn from their
                // begin to their completion and tell both to the clients (402).
                c.SendFrame("{\"Code\":106,\"Data\":{\"Align\":127}}");
                foreach (string name in new[] { "PretuneDAC", "RadiatedAmplitudeAlgorithmRev4", "RadiatedPreampAmplitudeAlgorithmRev4" })
                {
                    Assert.NotNull(ExpectMessage(c, name + " BeginAlignment", 60000));
                    Assert.NotNull(ExpectMessage(c, name + " CompletedAlignment", 60000));
                }
            }
        }

        [Fact]
        public void Alignments_AskedForByName_OverTheProgramsRemotingFactory_RunToTheirOwnResult()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            // The program's own request factory: by remoting to its physics server, so the Complete crosses it.
            PhysicsRequestFactory factory = new PhysicsRequestFactory(ProgramFixture.Analyzer.m_ConnectTo, false);
            // On the stand-in the LO tuning curve ends without a word; the preselector center finds no passband
            // (no noise source) and says so.
            foreach (var alignment in new[] { Tuple.Create("VCOTuningCurve", ""), Tuple.Create("PreselectorCenterAlgorithm", "no passband found") })
            {
                AlignmentRequest request = (AlignmentRequest)factory.ConstructAlignment(alignment.Item1);
                PelraRel.SAPhysics.Alignment.CompleteEventArgs result = null;
                ManualResetEvent completed = new ManualResetEvent(false);
                request.Complete += EventShim.Create((s, e) => { result = e as PelraRel.SAPhysics.Alignment.CompleteEventArgs; completed.Set(); });
                request.Process();
                Assert.True(completed.WaitOne(TimeSpan.FromMinutes(2)), alignment.Item1 + ": no Complete");
                // As a client in another process gets it: through the remoting channel's binary formatter.
                BinaryFormatter formatter = new BinaryFormatter();
                MemoryStream stream = new MemoryStream();
                formatter.Serialize(stream, result);
                stream.Position = 0;
                result = (PelraRel.SAPhysics.Alignment.CompleteEventArgs)formatter.Deserialize(stream);
                string information = string.Join(Environment.NewLine, (result.ResultInformation ?? new PhysicsInformation[0]).Select(i => i.ToString()));
                Assert.DoesNotContain("Exception", information);
                if (alignment.Item2 == "") Assert.Equal("", information);
                else Assert.Contains(alignment.Item2, information);
            }
        }

        [Fact]
        public void Align_WithAllSevenBits_ThePowerUpAlignmentsOutsideTheEnum_LeaveTheStatusBitsOfTheFirstEnumAlignment()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            AlignmentManager alignments = AlignmentManager.GetInstance();
            for (int i = 0; i < 600 && alignments.m_alignmentRunning; i++) System.Threading.Thread.Sleep(100);
            Assert.False(alignments.m_alignmentRunning);
            DataManager data = DataManager.GetInstance();
            // AifFlatnessCube (enum value 0) needs alignment (bit 16) and has no error (bit 24).
            data.CpaStatus = BitUtil.SetBit(BitUtil.SetBit(data.CpaStatus, 16, true), 24, false);
            try
            {
                using (var c = new FrameClient())
                {
                    // The power-up batch (PretuneDAC and the two radiated amplitude alignments, none of the seven)
                    // runs to its end; the status then still shows AifFlatnessCube's bits as they were.
                    c.SendFrame("{\"Code\":106,\"Data\":{\"Align\":127}}");
                    Assert.NotNull(ExpectMessage(c, "RadiatedPreampAmplitudeAlgorithmRev4 CompletedAlignment", 60000));
                }
                for (int i = 0; i < 600 && alignments.m_alignmentRunning; i++) System.Threading.Thread.Sleep(100);
                Assert.True(BitUtil.GetBit(data.CpaStatus, 16), "bit 16 cleared");
                Assert.False(BitUtil.GetBit(data.CpaStatus, 24), "bit 24 set");
            }
            finally
            {
                data.CpaStatus = BitUtil.SetBit(data.CpaStatus, 16, false);
            }
        }

        [Fact]
        public void AlignmentStatusBits_OfAnAlignmentOutsideTheEnumOrOfTheEmptyName_AreLookedUpWithoutThrowing()
        {
            // CompletedAlignment looks up the status bits of every completed alignment (the empty name when it
            // reported nothing) before it sends "<name> CompletedAlignment" to the clients.
            Assert.Equal(AlignmentNameEnum.LowBandPreampPathSystemGainCube,
                AlignmentNameMethods.GetEnumValue<AlignmentNameEnum>("LowBandPreampPathSystemGainCubeAlgorithm"));
            Assert.Equal(default(AlignmentNameEnum), AlignmentNameMethods.GetEnumValue<AlignmentNameEnum>("PretuneDAC"));
            Assert.Equal(default(AlignmentNameEnum), AlignmentNameMethods.GetEnumValue<AlignmentNameEnum>(""));
        }

        [Fact]
        public void FreqCount_BelowTheCountersLowestFrequency_IsAnsweredWithTheRequestedFrequency()
        {
            using (var c = new FrameClient())
            {
                c.SendFrame("{\"Code\":108,\"Data\":{\"Freq\":8500.5,\"RBW\":1000,\"Gate\":0.1,\"Span\":10000}}");
                JObject reply = c.Expect(207, 5000);
                Assert.NotNull(reply);
                Assert.Equal(8500.5, (double)reply["Data"]["FreqCount"]);
            }
        }

        [Fact]
        public void FreqCount_At1GHz_ZoomsAndCountsOverTheStandIn_IsAnsweredWithTheCountedFrequency()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            // One zoom sweep around 1 GHz over the sweep request's points, then the count at its peak. The stand-in has
            // no signal input: the zoom trace is flat, so its peak is the zoom window's first point, and the counter's
            // IF count is 0. The answer is sent only when the count's Complete carries no result information.
            int points = CPAAnalyzerManager.GetInstance().m_sweptbuckets_request.DataAmount;
            int zoomSpan = (int)(2 * 1e6 * (0.005 + 1.0 / points));
            using (var c = new FrameClient())
            {
                c.SendFrame("{\"Code\":108,\"Data\":{\"Freq\":1000000000,\"RBW\":1000,\"Gate\":0.1,\"Span\":1000000}}");
                JObject reply = c.Expect(207, 60000);
                Assert.NotNull(reply);
                Assert.Equal(1e9 - zoomSpan / 2.0, (double)reply["Data"]["FreqCount"]);
            }
        }

        [Fact]
        public void FreqCount_At1GHz_WithASpanTooNarrowToZoom_SweepsTheSpanOnce_IsAnsweredWithItsPeak()
        {
            Assert.NotNull(ProgramFixture.Analyzer);
            // Span / RBW = 1 needs no zoom: one sweep over the requested 1000 Hz, whose flat trace peaks at its first
            // point, half the span below the centre.
            using (var c = new FrameClient())
            {
                c.SendFrame("{\"Code\":108,\"Data\":{\"Freq\":1000000000,\"RBW\":1000,\"Gate\":0.1,\"Span\":1000}}");
                JObject reply = c.Expect(207, 60000);
                Assert.NotNull(reply);
                Assert.Equal(1e9 - 500, (double)reply["Data"]["FreqCount"]);
            }
        }
    }
}
