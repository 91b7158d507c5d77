/*
 * Walks RtsaCaptureSectionIterator over slices 10 to 13 with one capture covering 11 and 12. It
 * checks each section's offset and the slice it names, including the uncovered slices at both
 * ends.
 */
using System.Collections.Generic;
using HADS.SigAcq;
using Xunit;

namespace Tests.HADSObjects
{
    public class RtsaCaptureSectionIteratorTests
    {
        [Fact]
        public void AnUncoveredSliceNamesItsOwnSliceNumber()
        {
            // Slices 10 to 13 are requested; only 11 and 12 are covered by a capture.
            var list = new SortedList<RtsaCaptureRange, RtsaCaptureInfo>();
            list.Add(new RtsaCaptureRange(11, 12, true), new RtsaCaptureInfo());
            // Starts at slice 10 and spans 4 slices.
            var sections = new RtsaCaptureSectionIterator(10, 4, list, true);

            Assert.True(sections.MoveNext());
            Assert.Equal(0, sections.Current.Start);
            Assert.Equal(1, sections.Current.End);
            Assert.Equal(10, sections.Current.Slice);

            Assert.True(sections.MoveNext());
            Assert.Equal(11, sections.Current.Slice);

            Assert.True(sections.MoveNext());
            // Offsets count from slice 10, so slice 13 starts at 3.
            Assert.Equal(3, sections.Current.Start);
            Assert.Equal(13, sections.Current.Slice);
            Assert.False(sections.MoveNext());
        }
    }
}
