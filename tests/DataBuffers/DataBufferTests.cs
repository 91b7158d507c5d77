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

            var clone = (DataBuffer<double>)buffer.Clone();
            // The clone gets its own array but keeps the same pool.
            Assert.NotSame(buffer.Buffer, clone.Buffer);
            Assert.Same(pool, clone.MemoryPool);
            Assert.Equal(-2.5, clone[3]);

            Assert.True(buffer.Resize(10));
            Assert.Equal(10, buffer.Length);
            // A buffer built on a caller's array with false passed here refuses to grow.
            Assert.False(new DataBuffer<float>(new float[4], 4, 0, false).Resize(5));
        }

        [Fact]
        public void MergedBufferCutsItsPartsFromOnePooledArray()
        {
            // Parts of 3, 2 and 2 share one array at offsets 0, 3 and 5.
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
            // With no main part, CopyFrom takes over the source's array instead of copying it, as
            // the Same assertion checks.
            var merged = new MergedDataBuffer<double>(null, new DataBuffer<double>(new double[4], 4, 0, false), null);
            var source = new DataBuffer<double>(new double[] { 1, 2, 3, 4 }, 4, 0, false);

            Assert.True(merged.CopyFrom(source, 4));
            Assert.Same(source.Buffer, merged.GetBuffer(0).Buffer);
        }

        [Fact]
        public void SignalCopyFromStartPointCountsOnlyThePointsLeftInTheSource()
        {
            var signal = new DSPSignal(10, new DataBuffer<double>(new double[10], 10, 0, false));
            var source = new DataBuffer<double>(new double[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, 10, 0, false);

            // Starting at 4 in a 10-point source leaves 6 points, though 10 were asked for.
            Assert.True(signal.CopyFrom(source, 4, 10));
            Assert.Equal(6, signal.NumberOfPoints);
            Assert.Equal(4.0, ((DataBuffer<double>)signal.Data)[0]);
        }
    }
}
