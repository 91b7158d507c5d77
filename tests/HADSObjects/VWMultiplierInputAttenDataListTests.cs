/*
 * Band makes one frequency band holding a single attenuation state of the given index. The test
 * puts three overlapping bands into one file and checks that the list cuts them at every band edge
 * into contiguous pieces. Each piece carries the states of all bands covering it.
 */
using System.Collections.Generic;
using System.Linq;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    public class VWMultiplierInputAttenDataListTests
    {
        private static VWMultiplierInputAttenData Band(double start, double stop, int stateIndex)
        {
            var band = new VWMultiplierInputAttenData();
            band.StartFrequency = start;
            band.StopFrequency = stop;
            band.AttenStates.Add(new VWMultiplierInputAttenData.AttenuationStateData(stateIndex, VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined),
                new VWMultiplierInputAttenData.AttenDetectorValue(1.0, 0.0));
            return band;
        }

        [Fact]
        public void OverlappingFirstBandsSplitIntoContiguousPiecesWithEveryCoveringState()
        {
            // No cal file is listed under this name, so the file holds only the bands added here.
            var file = new VWMultiplierInputAttenFile("NoSuchVWMultiplierFile", null);
            file.MultiplierAttenData[0] = Band(1, 5, 0);
            // 1 << 18 is 262144 and 1 << 19 is 524288; with 0 they give three distinct state
            // indices.
            file.MultiplierAttenData[1] = Band(3, 8, 1 << 18);
            file.MultiplierAttenData[2] = Band(4, 6, 1 << 19);

            var list = new VWMultiplierInputAttenDataList(new List<VWMultiplierInputAttenFile> { file });

            var pieces = list.OrderByFreq().Select(b => b.StartFrequency + "-" + b.StopFrequency).ToList();
            // Edges 1, 3, 4, 5, 6 and 8 give five pieces: 1-3 lies in band 0, 3-4 in bands 0 and
            // 1, 4-5 in all three, 5-6 in bands 1 and 2, and 6-8 in band 1.
            Assert.Equal(new[] { "1-3", "3-4", "4-5", "5-6", "6-8" }, pieces);
            // 4-5 lies in all three bands.
            Assert.Equal(3, list.OrderByFreq().Single(b => b.StartFrequency == 4).AttenStates.Count);
        }
    }
}
