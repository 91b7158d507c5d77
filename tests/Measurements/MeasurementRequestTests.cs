/*
 * Round-trips several measurement request types through Save and Recall into a freshly built
 * request and compares their settings, including nested mixer, frequency mask and auxiliary
 * setups. RoundTrip owns the temporary file for one save and recall, and TwoBandMixer builds a
 * mixer setup that two tests share. The last test checks MixerSetup's own change tracking, cloning
 * and clearing.
 */
using System;
using System.IO;
using PelraRel.Physics;
using PelraRel.SAPhysics.Apd;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.ExternalMixing;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.RealTimeSA;
using Xunit;

namespace Tests.Measurements
{
    public class MeasurementRequestTests
    {
        // Save writes the request's settings as name=value lines, Recall reads them back into a
        // fresh request through its ParsePropertyFromString.
        static T RoundTrip<T>(T request, Func<T> fresh) where T : PhysicsRequest
        {
            // GetTempFileName creates an empty file whose path Save then writes, and the finally
            // deletes it even when Save or Recall throws.
            string path = Path.GetTempFileName();
            try
            {
                request.Save(path);
                // The copy comes from the caller's factory, so it shares nothing with the saved
                // request except what the file carries.
                T copy = fresh();
                copy.Recall(path);
                return copy;
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Only some band-array entries are set (harmonics for both bands, the doubler on band 1,
        /// band 0's lower limit and band 1's upper limit), which is what makes SetupArraysChanged
        /// report a change below.
        /// </summary>
        static MixerSetup TwoBandMixer()
        {
            MixerSetup mixer = new MixerSetup();
            mixer.MixerID = MixerSelection.OTHER_SETUP;
            mixer.NumBands = 2;
            mixer.Harmonic[0] = 6;
            mixer.Harmonic[1] = 8;
            mixer.LODoubler[1] = true;
            mixer.MinFreq[0] = 26.5e9;
            mixer.MaxFreq[1] = 60e9;
            return mixer;
        }

        [Fact]
        public void ApdSettingsAndNestedSetupsSurviveSaveAndRecall()
        {
            ApdRequest request = new ApdRequest(null);
            request.CenterFrequency = 2.4e9;
            request.CenterAmptd = -20.0;
            request.BlocksPerCapture = 7;
            request.MixerSetup = TwoBandMixer();
            // A nested mask setup with an enum criterion and a three-point array checks that
            // nested objects and arrays round-trip, not only scalars.
            FrequencyMaskTriggerSetup mask = new FrequencyMaskTriggerSetup();
            mask.TriggerCriteria = TriggerCriteriaEnum.Leave;
            mask.UpperFrequencyPoints = new double[] { 1e6, 2e6, 3e6 };
            request.FrequencyMaskTriggerSetup = mask;

            ApdRequest copy = RoundTrip(request, () => new ApdRequest(null));

            Assert.Equal(2.4e9, copy.CenterFrequency);
            Assert.Equal(-20.0, copy.CenterAmptd);
            Assert.Equal(7, copy.BlocksPerCapture);
            // The whole setup is compared against the original, so every band-array entry that
            // TwoBandMixer set must come back.
            Assert.Equal(request.MixerSetup, copy.MixerSetup);
            Assert.Equal(TriggerCriteriaEnum.Leave, copy.FrequencyMaskTriggerSetup.TriggerCriteria);
            Assert.Equal(new double[] { 1e6, 2e6, 3e6 }, copy.FrequencyMaskTriggerSetup.UpperFrequencyPoints);
        }

        [Fact]
        public void EMCTimeDomainSettingsSurviveSaveAndRecall()
        {
            EMCTimeDomainRequest request = new EMCTimeDomainRequest(null);
            request.RBW = 9000;
            request.FFTSize = 256;
            request.NumIterations = 3;
            request.CenterFrequency = 150e6;

            EMCTimeDomainRequest copy = RoundTrip(request, () => new EMCTimeDomainRequest(null));

            Assert.Equal(9000, copy.RBW);
            Assert.Equal(256, copy.FFTSize);
            Assert.Equal(3, copy.NumIterations);
            Assert.Equal(150e6, copy.CenterFrequency);
        }

        [Fact]
        public void EMCMonitorSpectrumSettingsSurviveSaveAndRecall()
        {
            EMCMonitorSpectrumRequest request = new EMCMonitorSpectrumRequest(null);
            request.MeterBinIndex = 12;
            request.UseMeterBinIndex = true;
            request.DemodEnabled = false;
            request.CenterFrequency = 98.1e6;

            EMCMonitorSpectrumRequest copy = RoundTrip(request, () => new EMCMonitorSpectrumRequest(null));

            Assert.Equal(12, copy.MeterBinIndex);
            Assert.True(copy.UseMeterBinIndex);
            Assert.False(copy.DemodEnabled);
            Assert.Equal(98.1e6, copy.CenterFrequency);
        }

        [Fact]
        public void IQPairsStreamSettingsSurviveSaveAndRecall()
        {
            IQPairsStreamRequest request = new IQPairsStreamRequest(null);
            request.StreamingPort = StreamPort.PciExpress;
            request.StreamLength = 123456789L;
            request.UpdateRate = 0.25;
            request.CenterFrequency = 5.8e9;

            IQPairsStreamRequest copy = RoundTrip(request, () => new IQPairsStreamRequest(null));

            Assert.Equal(StreamPort.PciExpress, copy.StreamingPort);
            Assert.Equal(123456789L, copy.StreamLength);
            Assert.Equal(0.25, copy.UpdateRate);
            Assert.Equal(5.8e9, copy.CenterFrequency);
        }

        [Fact]
        public void HardwareFFTSettingsSurviveSaveAndRecall()
        {
            HardwareFFTRequest request = new HardwareFFTRequest(null);
            request.CenterFrequency = 1.25e9;
            request.AcquisitionPoints = 4096;
            request.MixerSetup = TwoBandMixer();

            HardwareFFTRequest copy = RoundTrip(request, () => new HardwareFFTRequest(null));

            Assert.Equal(1.25e9, copy.CenterFrequency);
            Assert.Equal(4096, copy.AcquisitionPoints);
            Assert.Equal(request.MixerSetup, copy.MixerSetup);
        }

        [Fact]
        public void RealTimeSASettingsAndAuxiliarySetupSurviveSaveAndRecall()
        {
            RealTimeSARequest request = new RealTimeSARequest(null);
            // The two combined flags must come back as the same combined value, not as only one of
            // them.
            request.ActiveResults = ActiveResults.Spectrogram | ActiveResults.PowerVsTime;
            request.FFTWindow = FFTWindowType.Kaiser;
            request.FFTWindowLength = 2048;
            AuxiliaryRealTimeSASetup aux = new AuxiliaryRealTimeSASetup();
            aux.IFBW = 40e6;
            aux.ActiveResults = ActiveResults.Persistence;
            // The auxiliary setup carries its own IFBW and an ActiveResults value that differs
            // from the main request's.
            request.AuxiliaryRealTimeSA = aux;

            RealTimeSARequest copy = RoundTrip(request, () => new RealTimeSARequest(null));

            Assert.Equal(ActiveResults.Spectrogram | ActiveResults.PowerVsTime, copy.ActiveResults);
            Assert.Equal(FFTWindowType.Kaiser, copy.FFTWindow);
            Assert.Equal(2048, copy.FFTWindowLength);
            Assert.Equal(aux, copy.AuxiliaryRealTimeSA);
        }

        [Fact]
        public void MixerSetupKnowsWhenItsBandArraysChangedAndClearsBackToNoMixer()
        {
            MixerSetup mixer = TwoBandMixer();
            Assert.True(mixer.SetupArraysChanged());
            MixerSetup copy = (MixerSetup)mixer.Clone();
            // Changing the clone's Harmonic leaves the original's entry at 6, so Clone gives the
            // copy arrays of its own.
            copy.Harmonic[0] = 10;
            Assert.Equal(6, mixer.Harmonic[0]);
            // Clear sets MixerID back to NONE and leaves SetupArraysChanged false, after which the
            // cleared setup no longer equals the clone.
            mixer.Clear();
            Assert.Equal(MixerSelection.NONE, mixer.MixerID);
            Assert.False(mixer.SetupArraysChanged());
            Assert.NotEqual(copy, mixer);
        }
    }
}
