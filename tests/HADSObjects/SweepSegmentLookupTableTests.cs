/*
 * Gives SweepSegmentLookupTable an inner 1 to 2 GHz segment followed by an outer 0.5 to 3 GHz one;
 * 1.5 GHz lies in both, and 2.5 GHz only in the outer.
 */
using System.Collections.Generic;
using HADS;
using Xunit;

namespace Tests.HADSObjects
{
    public class SweepSegmentLookupTableTests
    {
        [Fact]
        public void ASegmentEnclosingAnEarlierOneKeepsBothInTheMiddle()
        {
            var inner = new SweepSegmentInfo { StartFreq = 1e9, StopFreq = 2e9 };
            var outer = new SweepSegmentInfo { StartFreq = 0.5e9, StopFreq = 3e9 };
            var table = new SweepSegmentLookupTable();

            table.SetSegments(new List<SweepSegmentInfo> { inner, outer });

            IList<SweepSegmentInfo> found = table.GetSegments(1.5e9);
            Assert.Contains(inner, found);
            Assert.Contains(outer, found);
            // The result must be exactly the outer segment.
            Assert.Equal(new[] { outer }, table.GetSegments(2.5e9));
        }
    }
}
