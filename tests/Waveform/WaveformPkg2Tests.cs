/*
 * Writes a waveform to disk through the package API in the order begin, one block, settings, end,
 * then reads the file back. The header bytes are parsed by a new WaveformHeader, the first samples
 * are compared byte for byte, and the embedded settings are extracted again with UploadSettingsTo.
 * The temporary directory is deleted in finally.
 */
using System;
using System.IO;
using System.Linq;
using PelraRel.BasebandStudio.SybeTix;
using Xunit;

namespace Tests.Waveform
{
    public class WaveformPkg2Tests
    {
        [Fact]
        public void WaveformFileWrittenToDiskReadsBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), "wfm_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                string settings = Path.Combine(dir, "settings.bin");
                File.WriteAllBytes(settings, new byte[] { 1, 2, 3, 4, 5 });

                IWaveformPkg2 pkg = WaveformPkg2.CreateInstance();
                pkg.FileName = "tone.wfm";
                pkg.FilePath = dir + Path.DirectorySeparatorChar;
                pkg.DestinationType = DESTINATION_TYPE.DISK;
                IWaveformHeader header = pkg.GetWaveformHeader();
                header.Platform_SampleRate = 1.25e6;
                header.Platform_Description = "tone";
                Assert.True(pkg.DownloadWaveformBegin(2.0, 2, false));
                // The test expects 1.0 to become 0x4000, -1.0 to become 0xC000 (−16384 in two's
                // complement), 2.0 to become 0x7FFF and 0.0 to become 0x0000.
                double[] iq = { 1.0, -1.0, 2.0, 0.0 };
                Assert.True(pkg.DownloadWaveformBlock(ref iq));
                pkg.DownloadSettingsFrom(settings);
                pkg.DownloadWaveformEnd();

                byte[] file = File.ReadAllBytes(Path.Combine(dir, "tone.wfm"));
                // The header length taken from the written header marks where the header ends and
                // the sample data begins in the file.
                int headerLength = header.HeaderLength;
                var readHeader = new WaveformHeader();
                readHeader.Header = file.Take(headerLength).ToArray();
                Assert.Equal(1.25e6, readHeader.Platform_SampleRate);
                // half scale 16384 and full scale 32767, big-endian
                Assert.Equal(new byte[] { 0x40, 0x00, 0xC0, 0x00, 0x7F, 0xFF, 0x00, 0x00 },
                             file.Skip(headerLength).Take(8).ToArray());

                string settingsBack = Path.Combine(dir, "settings.back");
                // Extracts the settings stored inside the .wfm file; the bytes must match the five
                // that were written.
                pkg.UploadSettingsTo(Path.Combine(dir, "tone.wfm"), settingsBack);
                Assert.Equal(new byte[] { 1, 2, 3, 4, 5 }, File.ReadAllBytes(settingsBack));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
