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
            Assert.NotSame(buffer.Buffer, clone.Buffer);
            Assert.Same(pool, clone.MemoryPool);
            Assert.Equal(-2.5, clone[3]);

            Assert.True(buffer.Resize(10));
            Assert.Equal(10, buffer.Length);
            Assert.False(new DataBuffer<float>(new float[4], 4, 0, false).Resize(5));
        }

        [Fact]
        public void MergedBufferCutsItsPartsFromOnePooledArray()
        {
            var merged = (MergedDataBuffer<float>)DataBufferFactory.Create(new[] { 3, 2, 2 }, new MemoryPool<float>());
            var main = merged.GetBuffer(0);
            var second = merged.GetBuffer(2);
            Assert.Same(main.Buffer, second.Buffer);
            Assert.Equal(5, second.Offset);

            merged.ActiveBuffer = 2;
            Assert.Equal(2, merged.Length);
        }
    }
}
