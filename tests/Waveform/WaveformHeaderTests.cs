/*
 * Sets the Galleon modulation-attenuation and phase-noise fields on one WaveformHeader, copies
 * only its Header to a fresh header, and checks that each value reads back. Every one of these
 * fields must therefore be stored in Header.
 */
using PelraRel.BasebandStudio.SybeTix;
using Xunit;

namespace Tests.Waveform
{
    public class WaveformHeaderTests
    {
        [Fact]
        public void GalleonPhaseNoiseSettingsReadBackFromTheHeader()
        {
            var header = new WaveformHeader();
            header.Galleon_ModAttenuation = 3.5F;
            header.Galleon_PhaseNoiseState = 1;
            header.Galleon_PhaseNoiseF1 = 10e3;
            header.Galleon_PhaseNoiseF2 = 100e3;
            header.Galleon_PhaseNoiseLmid = -80F;

            var readHeader = new WaveformHeader();
            readHeader.Header = header.Header;

            Assert.Equal(3.5F, readHeader.Galleon_ModAttenuation);
            Assert.Equal(1, readHeader.Galleon_PhaseNoiseState);
            Assert.Equal(10e3, readHeader.Galleon_PhaseNoiseF1);
            Assert.Equal(100e3, readHeader.Galleon_PhaseNoiseF2);
            Assert.Equal(-80F, readHeader.Galleon_PhaseNoiseLmid);
        }
    }
}
