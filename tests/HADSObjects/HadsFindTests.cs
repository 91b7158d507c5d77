using System.Collections.Generic;
using HADS;
using HADS.SigAcq;
using PelraRel.Physics;
using Xunit;

namespace Tests.HADSObjects
{
    public class HadsFindTests
    {
        private static Synthesizer.InternalTableContainer Routes(params int[] rfBands)
        {
            var table = new Synthesizer.InternalTableContainer();
            for (int i = 0; i < rfBands.Length; i++)
                table.Add(i, new Synthesizer.InternalTable { Index = i, RFBand = rfBands[i] });
            return table;
        }

        [Fact]
        public void RemapSegmentKeepsSearchingUntilTheOriginalRouteIsFound()
        {
            // Breaks 0 and 1 route to RFBand0, breaks 2 and 3 to UWBand1.
            var mapper = new BandTableMapper();
            mapper.AddBand(SoftwarePreselectionConfig.PreselectorMixerState.Normal,
                new Dictionary<int, BandBreakInfo> { { 2, new BandBreakInfo { Start = 10, Stop = 15 } } },
                Routes(0, 0, 1, 1));
            mapper.AddBand(SoftwarePreselectionConfig.PreselectorMixerState.MixAlternate,
                new Dictionary<int, BandBreakInfo>
                {
                    { 0, new BandBreakInfo { Start = 0, Stop = 20 } },
                    { 1, new BandBreakInfo { Start = 5, Stop = 20 } },
                    { 2, new BandBreakInfo { Start = 10, Stop = 20 } },
                    { 3, new BandBreakInfo { Start = 15, Stop = 20 } },
                },
                Routes(0, 0, 1, 1));
            var segment = new SweepSegmentInfo { StartFreq = 11, StopFreq = 14, MixFreqBandRoute = MixFreqBandRouteSelectEnum.UWBand1 };
            segment.BandBreakIndex = 2;
            var config = new SoftwarePreselectionConfig { ImageShiftType = ImageShiftFrequency.AlternateMixerInput };

            mapper.RemapSegment(segment, config, 0.1);

            Assert.Equal(2, segment.BandBreakIndex);
            Assert.Equal(MixFreqBandRouteSelectEnum.UWBand1, segment.MixFreqBandRoute);
        }

        // Rev0 gives its transitions an LO mode the DDS segment's own Apply rejects, so Apply is
        // left out here; only which pairs get a transition is checked.
        private class UnappliedSegment : DDSSynthLODataAcqSegment
        {
            public UnappliedSegment(LOMode mode) : base(100, 0, 1, 1, mode) { }
            public override void Apply() { }
        }

        private static DDSSynthLODataAcqSegment LoSegment(double startLO, double stopLO, LOMode mode)
        {
            var seg = new UnappliedSegment(mode);
            seg.Start.LOFreq = startLO;
            seg.Stop.LOFreq = stopLO;
            return seg;
        }

        [Theory]
        // Each pair is joined both ways: forward and wrapping back from the last to the first.
        [InlineData(4.5e9, LOMode.DdsSrW, 4)]      // jumps above 1 GHz get transitions
        [InlineData(3.5e9, LOMode.External, 4)]    // external IF pairs get transitions
        [InlineData(3.5e9, LOMode.DdsSrW, 2)]      // small jumps between internal segments get none
        public void Rev0InsertsTransitionsOnlyForLargeJumpsOrExternalIF(double nextStart, LOMode mode, int expectedCount)
        {
            var sweep = new SweepSegmentInfo();
            sweep.LOSegments.Add(LoSegment(2.9e9, 3.0e9, mode));
            sweep.LOSegments.Add(LoSegment(nextStart, nextStart + 0.1e9, mode));

            new DDSSynthesizerRev0().PostPreviewFullSweep(new List<SweepSegmentInfo> { sweep });

            Assert.Equal(expectedCount, sweep.LOSegments.Count);
        }
    }
}
