/*
 * Checks how ArrayManager hands out ranges of one shared pool, including the reserve and child
 * managers, and how SpannedArray splits its elements into blocks.
 */
using System;
using PelraRel.Common.MemoryManager;
using Xunit;

namespace Tests.MemoryManager
{
    public class MemoryManagerTests
    {
        [Fact]
        public void ArrayManagerHandsOutRangesOfItsPoolAndRefusesPastTheEnd()
        {
            var pool = new float[100];
            var manager = new ArrayManager<float>(pool);
            // Segments are handed out in order: 60 elements, then 30 right after them, which
            // leaves 10 of the 100, so a request for 20 throws.
            var first = manager.GetSegment(60);
            var second = manager.GetSegment(30);
            first[0] = 1f;
            second[0] = 2f;
            Assert.Equal(1f, pool[first.InnerLowerBound]);
            Assert.Equal(2f, pool[second.InnerLowerBound]);
            Assert.Equal(first.InnerLowerBound + 60, second.InnerLowerBound);
            Assert.Throws<InsufficientSizeException>(() => manager.GetSegment(20));
        }

        [Fact]
        public void ChildManagerStartsAfterItsParentsReserve()
        {
            // The first 40 elements are a reserve, and the child's first segment starts at index
            // 40 even though the parent has already handed out a segment of 10.
            var manager = new ArrayManager<int>(new int[100], 40);
            manager.GetSegment(10);
            var child = manager.GetArrayManager(10);
            Assert.Equal(40, child.GetSegment(5).InnerLowerBound);
            // A reserve as large as the whole pool is refused at construction.
            Assert.Throws<InsufficientSizeException>(() => new ArrayManager<int>(new int[10], 10));
        }

        [Fact]
        public void SecondChildOfTheSameParentDoesNotShareTheFirstChildsRange()
        {
            var manager = new ArrayManager<int>(new int[100], 40);
            var child = manager.GetArrayManager(10);
            Assert.Equal(40, child.GetSegment(5).InnerLowerBound);
            // Once the first child is in place, asking the same parent for a second child of 10
            // throws.
            Assert.Throws<InsufficientSizeException>(() => manager.GetArrayManager(10));
        }

        [Fact]
        public void SpannedArraySplitsIntoBlocksAndKeepsValuesAcrossThem()
        {
            var array = new SpannedArray<double>(2500);
            // ToArray returns the blocks, not the elements, and 2500 elements take 3 of them.
            Assert.Equal(3, array.ToArray().Length);
            for (int i = 0; i < array.Length; i++) array[i] = i;
            var copy = new double[2500];
            array.CopyTo(copy);
            Assert.Equal(1999.0, copy[1999]);
            array.Resize(10);
            Assert.Equal(10, array.Length);
        }
    }
}
