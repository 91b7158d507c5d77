/*
 * Checks how pooled data buffers copy and grow. A buffer made by DataBufferFactory from a
 * MemoryPool or a SegmentedMemoryPool clones into an array of its own while keeping the same pool.
 * Merged buffers place their parts one after another in a single array. DSPSignal.CopyFrom trims
 * its point count to what remains after the start point.
 */
using PelraRel.Common.MemoryManager;
using PelraRel.SAPhysics.DSPSignal;
using Xunit;

namespace Tests.DataBuffers
{
    public class DataBufferTests
    {
        [Fact]
        public void PooledBufferClonesIntoItsOwnArrayAndGrowsOnlyWhenAllowed()
        {
            var pool = new MemoryPool<double>();
            var buffer = (DataBuffer<double>)DataBufferFactory.Create(4, pool);
            buffer[3] = -2.5;

            // The clone gets a different backing array but the same pool object, and element 3 is
            // carried over.
            var clone = (DataBuffer<double>)buffer.Clone();
            Assert.NotSame(buffer.Buffer, clone.Buffer);
            Assert.Same(pool, clone.MemoryPool);
            Assert.Equal(-2.5, clone[3]);

            Assert.True(buffer.Resize(10));
            Assert.Equal(10, buffer.Length);
            // Built with false as its fourth argument, this buffer refuses to resize from 4 to 5,
            // while the factory buffer above grows from 4 to 10.
            Assert.False(new DataBuffer<float>(new float[4], 4, 0, false).Resize(5));
        }

        [Fact]
        public void SegmentedPoolBufferClonesIntoItsOwnArrayAndKeepsItsData()
        {
            var pool = new SegmentedMemoryPool<double>(new ArrayManager<double>(new double[64]));
            var buffer = (DataBuffer<double>)DataBufferFactory.Create(4, pool);
            buffer[3] = -2.5;
            var clone = (DataBuffer<double>)buffer.Clone();
            // Writing 7.0 into the clone leaves the source at -2.5, so the two do not share
            // storage.
            clone[3] = 7.0;
            Assert.Equal(-2.5, buffer[3]);

            // a 4-element window in an 8-element segment, with another segment after it
            var manager = new ArrayManager<double>(new double[64]);
            var shortPool = new SegmentedMemoryPool<double>(manager);
            int offset;
            // Allocate returns the array and puts the window's start in offset; the buffer uses 4
            // of the 8 allocated elements from there.
            var shortBuffer = new DataBuffer<double>((double[])shortPool.Allocate(8, out offset), 4, offset, true, shortPool);
            // Taking a further segment of 4 means the short buffer's segment is no longer the last
            // one in the manager.
            manager.GetSegment(4);
            shortBuffer[1] = 1.5;
            var shortClone = (DataBuffer<double>)shortBuffer.Clone();
            Assert.Equal(1.5, shortClone[1]);
            Assert.Equal(1.5, shortBuffer[1]);
        }

        [Fact]
        public void MergedBufferCutsItsPartsFromOnePooledArray()
        {
            // Lengths 3, 2 and 2 place the parts at offsets 0, 3 and 3+2=5 of one array.
            var merged = (MergedDataBuffer<float>)DataBufferFactory.Create(new[] { 3, 2, 2 }, new MemoryPool<float>());
            var main = merged.GetBuffer(0);
            var second = merged.GetBuffer(2);
            Assert.Same(main.Buffer, second.Buffer);
            Assert.Equal(5, second.Offset);

            merged.ActiveBuffer = 2;
            Assert.Equal(2, merged.Length);
        }

        [Fact]
        public void MergedBufferWithoutMainPartAdoptsTheCopySource()
        {
            var merged = new MergedDataBuffer<double>(null, new DataBuffer<double>(new double[4], 4, 0, false), null);
            var source = new DataBuffer<double>(new double[] { 1, 2, 3, 4 }, 4, 0, false);

            // With no main part, CopyFrom makes part 0 refer to the source's own array instead of
            // copying into a new one.
            Assert.True(merged.CopyFrom(source, 4));
            Assert.Same(source.Buffer, merged.GetBuffer(0).Buffer);
        }

        [Fact]
        public void SignalCopyFromStartPointCountsOnlyThePointsLeftInTheSource()
        {
            var signal = new DSPSignal(10, new DataBuffer<double>(new double[10], 10, 0, false));
            var source = new DataBuffer<double>(new double[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 10, 0, false);

            // Starting at point 4 of 10 leaves 10-4=6 points, and point 0 takes the source value
            // 4.
            Assert.True(signal.CopyFrom(source, 4, 10));
            Assert.Equal(6, signal.NumberOfPoints);
            Assert.Equal(4.0, ((DataBuffer<double>)signal.Data)[0]);
        }
    }
}
