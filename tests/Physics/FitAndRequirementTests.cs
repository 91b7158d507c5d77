/*
 * Checks polynomial and least-squares fitting on exact data, hardware requirement matching,
 * streaming of a remote client buffer, and reading the serial number from a flash header. The
 * class is in the "Shared hardware state" collection, so xUnit does not run it in parallel with
 * other classes in that collection.
 */
using System;
using System.Collections;
using System.IO;
using System.Runtime.InteropServices;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.Common.MemoryManager;
using PelraRel.Physics;
using PelraRel.Physics.AdvancedMath;
using Xunit;

namespace Tests.Physics
{
    [Collection("Shared hardware state")]
    public class FitAndRequirementTests
    {
        [Fact]
        public void PolynomialFitRecoversAQuadraticAndALine()
        {
            double[] x = { -2, -1, 0, 1, 2, 3 };
            double[] y = new double[x.Length];
            // y = 1.5 − 2x + 0.5x² holds exactly, so the degree-2 fit must return {1.5, −2, 0.5},
            // constant term first, to nine decimals. For example, x = 2 gives 1.5 − 4 + 2 = −0.5.
            for (int i = 0; i < x.Length; i++) y[i] = 1.5 - 2 * x[i] + 0.5 * x[i] * x[i];

            double[] c = PolynomialFit.Fit(2, x, y);
            Assert.Equal(1.5, c[0], 9);
            Assert.Equal(-2.0, c[1], 9);
            Assert.Equal(0.5, c[2], 9);

            double slope, offset;
            // The points lie on y = 2x + 3 (x = 1 gives 5, x = 4 gives 11), so slope 2 and offset
            // 3 come out exactly.
            PolynomialFit.LinearFit(out slope, out offset, new double[] { 1, 2, 3, 4 }, new double[] { 5, 7, 9, 11 });
            Assert.Equal(2.0, slope, 9);
            Assert.Equal(3.0, offset, 9);
        }

        [Fact]
        public void LeastSquaresFitFallsBackToTheIdentityLineWhenTheSystemIsSingular()
        {
            // Both four-element segments come from one 16-element ArrayManager pool and are
            // rewritten in place between the two fits.
            var manager = new ArrayManager<double>(new double[16]);
            var x = manager.GetSegment(4);
            var y = manager.GetSegment(4);
            // Every x equals 2, so a line fit has no unique solution. The expected fallback is c =
            // {0, 1}, the line y = x.
            for (int i = 0; i < 4; i++) { x[i] = 2.0; y[i] = i; }

            double[] c = PolynomialFit.LeastSquaresFit(x, y, 2);
            Assert.Equal(new[] { 0.0, 1.0 }, c);

            // x = 0..3 with y = 4 + 3x gives 4, 7, 10, 13, a well-posed line with offset 4 and
            // slope 3.
            for (int i = 0; i < 4; i++) { x[i] = i; y[i] = 4 + 3 * i; }
            c = PolynomialFit.LeastSquaresFit(x, y, 2);
            Assert.Equal(4.0, c[0], 9);
            Assert.Equal(3.0, c[1], 9);
        }

        [Fact]
        public void RequirementMatchesHardwareAndOrdinalVerifierCountsBoards()
        {
            string[] types = { "HADS.Adc", "HADS.Lo", "HADS.Lo" };
            string[] names = { "ADC", "LO_1", "LO_2" };
            var req = new GeneralRequirement("Sweep", "ADC+LO|YIG+!SIM", null, "MXA", null, new Hashtable());
            // An ADC and two LO boards on family MXA satisfy the requirement, and the two LO names
            // reduce to a single "LO" in MatchedHardwareNames. The same hardware on family EXA
            // fails.
            Assert.True(req.CheckRequirements(types, names, "MXA", new string[0], true));
            Assert.Equal(new[] { "ADC", "LO" }, req.MatchedHardwareNames);
            Assert.False(req.CheckRequirements(types, names, "EXA", new string[0], true));

            // OrdinalRequirement:2 passes with the two LO boards present, while
            // OrdinalRequirement:3 below fails on the same hardware.
            var twoLos = new GeneralRequirement("Dual", "LO", "OrdinalRequirement:2", null, null, new Hashtable());
            Assert.True(twoLos.CheckRequirements(types, names, "MXA", null, true));
            var threeLos = new GeneralRequirement("Triple", "LO", "OrdinalRequirement:3", null, null, new Hashtable());
            Assert.False(threeLos.CheckRequirements(types, names, "MXA", null, true));
        }

        [Fact]
        public void RemoteBufferHelperStreamsTheBufferFromItsOffset()
        {
            var stream = new MemoryStream();
            var data = new double[] { 9, 1.5, -2.25 };
            var marshaller = new DataMarshallingObject();
            // The stream is expected to receive 16 bytes, the doubles 1.5 and −2.25. The first
            // value, 9, is not written.
            marshaller.AddBuffer(new RemotableClientSideBuffer(data, 3, 0, 1, 0, 0, Guid.NewGuid(), stream));
            RemoteClientSideBufferHelper.HandleRemoteClientBuffers(marshaller);
            byte[] bytes = stream.ToArray();
            Assert.Equal(16, bytes.Length);
            Assert.Equal(1.5, BitConverter.ToDouble(bytes, 0));
            Assert.Equal(-2.25, BitConverter.ToDouble(bytes, 8));
        }

        [Fact]
        public void SerialNumberIsReadFromTheFlashHeader()
        {
            // EndPointManager reads the USB index from BaseDirectory\Basicsconfig\systemInfo.config.
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            // The config file holding USB index 0 is written before the EndPointManager instance
            // is fetched below.
            Directory.CreateDirectory(Path.Combine(baseDir, "Basicsconfig"));
            File.WriteAllText(Path.Combine(baseDir, "Basicsconfig", "systemInfo.config"),
                "<configuration><usbInfo><index value=\"0\" /></usbInfo></configuration>");
            // The header is marshalled into the start of a 4096-byte block, then packed into the
            // 1024 words written to flash at address 0.
            var header = new Cypress_USB.HeadTest { nLength = 0, nVersion = 1, nTime = "1", sSn = "CPA1234567", sModel = "A1000" };
            var bytes = new byte[4096];
            IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(header));
            Marshal.StructureToPtr(header, p, false);
            Marshal.Copy(p, bytes, 0, Marshal.SizeOf(header));
            Marshal.FreeHGlobal(p);
            var words = new uint[1024];
            Buffer.BlockCopy(bytes, 0, words, 0, bytes.Length);
            var flash = Cypress_USB_LIB.EndPointManager.GetInstance();
            try
            {
                Assert.True(flash.WriteDataToFlash(0, words, 1024));
                Assert.Equal("CPA1234567", PhysicsModelFamilyConverter.Instance.GetModelSerialNumber());
                Assert.True(PhysicsModelFamilyConverter.Instance.IsReadDataFromFlashSuccess());
            }
            finally
            {
                // Writes zeros back over the block so later tests do not read this serial number.
                flash.WriteDataToFlash(0, new uint[1024], 1024);
            }
        }
    }
}
