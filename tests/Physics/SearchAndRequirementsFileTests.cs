/*
 * Covers three things: an integer golden-section minimizer, reading a requirements XML file
 * through a RegistryAccess instance swapped in by reflection, and many threads taking and clearing
 * byte segments in PelraRel.Physics.MemoryManager at once.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Threading;
using PelraRel.Physics;
using PelraRel.Physics.AdvancedMath;
using Xunit;

namespace Tests.Physics
{
    [Collection("Shared hardware state")]
    public class SearchAndRequirementsFileTests
    {
        [Fact]
        public void GoldenSectionSearchFindsAMinimumLyingLowInTheRange()
        {
            var minimizer = new IntegerGoldenSectionMinimizer(false, 8);
            // (i − 10)² is 100 at 0, 8100 at 100 and 0 at 10, so the minimum lies near the low end
            // of the range.
            Assert.True(minimizer.Minimize(i => (i - 10) * (i - 10), 0, 100));
            Assert.Equal(10, minimizer.MinPosition);
            Assert.Equal(0.0, minimizer.MinValue);
        }

        [Fact]
        public void RequirementsFileWithoutWhitespaceKeepsEveryElement()
        {
            // The path ends with a separator because the file path below is built as dir + name.
            string dir = Path.Combine(Path.GetTempPath(), "Requirements029_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            // The XML has no whitespace between elements, yet both Alg elements must still be
            // read.
            File.WriteAllText(dir + "GenovaAlgManager.xml",
                "<GenovaAlgManager>" +
                "<Alg name=\"Sweep\"><Requires>ADC</Requires><Family>MXA</Family></Alg>" +
                "<Alg name=\"Tune\"><Requires>YIG</Requires></Alg>" +
                "</GenovaAlgManager>");

            RegistryAccess access = new RegistryAccess();
            // The instance's private key table is replaced so HardwarePath points at the temporary
            // folder. The static instance is swapped and then restored in finally.
            typeof(RegistryAccess).GetField("m_saPhysicsRegKeys", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(access, new Hashtable { { "HardwarePath", dir } });
            FieldInfo instance = typeof(RegistryAccess).GetField("m_Instance", BindingFlags.NonPublic | BindingFlags.Static);
            object saved = instance.GetValue(null);
            instance.SetValue(null, access);
            try
            {
                var factory = new RequirementsFactory("Alg");
                factory.Build();
                // On family EXA with only an ADC present, Sweep, listed with family MXA, and Tune,
                // which requires YIG, are both expected to report false.
                factory.Bind(new[] { "HADS.Adc" }, new[] { "ADC" }, "EXA", new string[0]);

                var algorithms = factory.GetAlgorithmList();
                Assert.Equal(2, algorithms.Count);
                Assert.False(algorithms["Sweep"]);
                Assert.False(algorithms["Tune"]);
            }
            finally
            {
                instance.SetValue(null, saved);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ThreadsTakingTheirFirstSlicesTogetherReleaseThemAll()
        {
            int before = PelraRel.Physics.MemoryManager.SegmentsByte.Count;
            Exception failure = null;
            for (int round = 0; round < 20 && failure == null; round++)
            {
                // The barrier makes all 32 threads take their first segment together. Its second
                // use keeps any thread from clearing before every thread has taken one.
                var start = new Barrier(32);
                var threads = new Thread[32];
                for (int t = 0; t < threads.Length; t++)
                {
                    threads[t] = new Thread(() =>
                    {
                        try
                        {
                            start.SignalAndWait();
                            PelraRel.Physics.MemoryManager.GetSegmentByte(1);
                            start.SignalAndWait();
                            PelraRel.Physics.MemoryManager.ClearAllThreadSegments();
                        }
                        catch (Exception e) { failure = e; }
                    });
                    threads[t].Start();
                }
                foreach (Thread thread in threads)
                    thread.Join();
            }
            // Any exception from any thread fails the test. After 20 rounds the segment count must
            // be back at its starting value, so every segment taken was released.
            Assert.Null(failure);
            Assert.Equal(before, PelraRel.Physics.MemoryManager.SegmentsByte.Count);
        }
    }
}
