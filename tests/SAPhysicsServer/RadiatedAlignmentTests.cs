using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.Alignment;
using Tests.ObreTra;
using Xunit;

namespace Tests.SAPhysicsServer
{
    /// <summary>
    /// The radiated RF preselector amplitude alignment over the program's physics server (ProgramFixture; needs the
    /// MariaDB of .ci/run with the cal files of AlignData.sql).
    /// </summary>
    [Collection("Shared hardware state")]
    public class RadiatedAlignmentTests
    {
        [Fact]
        public void RadiatedAlignment_MeasuresEveryReferenceFrequency_AndStoresItsDeltasAfterTheTimeAndTemperature()
        {
            // As the program's alignment manager asks for it.
            IPhysicsRequest alignment = new PhysicsRequestFactory(ProgramFixture.Analyzer.m_ConnectTo, false).ConstructAlignment("RadiatedAmplitudeAlgorithmRev4");
            Assert.NotNull(alignment);
            ManualResetEvent completed = new ManualResetEvent(false);
            CompleteEventArgs result = null;
            ((IAlignmentEvents)alignment).Complete += EventShim.Create((sender, e) => { result = e as CompleteEventArgs; completed.Set(); });
            DateTime start = DateTime.Now.AddSeconds(-1);
            alignment.Process();
            Assert.True(completed.WaitOne(120000));

            // The stand-in gives the through and each filter path the same noise: each of the 18 reference frequencies is
            // measured twice through the IQ pairs acquisition and its delta lies within the limits, so the run stores the
            // deltas from entry 25 on, after the temperature (0) and time (1) of the alignment.
            string report = string.Concat(result.ResultInformation.Select(i => i.OptionalText));
            double[] deltas = Regex.Matches(report, @"delta = (\S+)").Cast<Match>().Select(m => double.Parse(m.Groups[1].Value)).ToArray();
            Assert.True(deltas.Length == 18 && !report.Contains("out of limits"), report);
            BasicCalFile file = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP0");
            for (int i = 0; i < deltas.Length; i++)
                Assert.Equal(deltas[i], file[25 + i], 3);
            Assert.InRange(DateTime.FromOADate(file[1]), start, DateTime.Now);
        }
    }
}
