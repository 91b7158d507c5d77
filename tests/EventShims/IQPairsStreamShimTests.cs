/*
 * Checks that IQPairsStream's EventShim1 collects chunked ICompleteEventArgs and calls its handler
 * only once, after the last chunk. It joins float chunks into AcquisitionPoints × 2 values, taking
 * from each chunk only what is still missing. A single double chunk is handed on as the same
 * object. Chunk is a settable ICompleteEventArgs, so each test builds chunks with exactly the
 * index, count and size it needs.
 */
using System;
using PelraRel.SAPhysics.IQPairsStream;
using Xunit;

namespace Tests.EventShims
{
    public class IQPairsStreamShimTests
    {
        /// <summary>
        /// Plain property bag; the set methods just assign, matching the interface.
        /// </summary>
        private class Chunk : ICompleteEventArgs
        {
            public double[] Data { get; set; }
            public float[] DataFloat { get; set; }
            public int AcquisitionPoints { get; set; }
            public int ChunkIndex { get; set; }
            public int ChunkCount { get; set; }
            public void setData(double[] arg) { Data = arg; }
            public void setDataFloat(float[] arg) { DataFloat = arg; }
            public void setChunkIndex(int chunkIndex) { ChunkIndex = chunkIndex; }
            public void setChunkCount(int chunkCount) { ChunkCount = chunkCount; }
        }

        [Fact]
        public void FloatChunksAreJoinedAndHandedOnOnceAfterTheLastChunk()
        {
            float[] received = null;
            int calls = 0;
            var shim = EventShim1.Create((s, o) => { calls++; received = ((ICompleteEventArgs)o).DataFloat; }, 18001);

            // 5 IQ pairs = 10 values in chunks of 4; only the 2 values still missing are taken from the last.
            for (int i = 0; i < 3; i++)
            {
                // Chunks hold 0–3, 4–7 and 8–11: 12 values for the 10 needed, so 10 and 11 of the
                // last chunk must be dropped.
                var values = new float[4];
                for (int k = 0; k < 4; k++) values[k] = i * 4 + k;
                shim(this, new Chunk { DataFloat = values, AcquisitionPoints = 5, ChunkIndex = i, ChunkCount = 3 });
            }

            // A single call proves chunks 0 and 1 were buffered rather than forwarded.
            Assert.Equal(1, calls);
            Assert.Equal(new float[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 }, received);
        }

        [Fact]
        public void NewDataShimHandsJoinedFloatChunksToItsHandler()
        {
            float[] received = null;
            int calls = 0;
            var shim = EventShim1.Create((NewDataEventHandler)((s, o) => { calls++; received = ((ICompleteEventArgs)o).DataFloat; }));

            // 2 IQ pairs = 4 values in two chunks of 2.
            shim(this, new Chunk { DataFloat = new float[] { 1, 2 }, AcquisitionPoints = 2, ChunkIndex = 0, ChunkCount = 2 });
            // The handler fires on chunk index 1 of 2, with both chunks joined in index order.
            shim(this, new Chunk { DataFloat = new float[] { 3, 4 }, AcquisitionPoints = 2, ChunkIndex = 1, ChunkCount = 2 });

            Assert.Equal(1, calls);
            Assert.Equal(new float[] { 1, 2, 3, 4 }, received);
        }

        [Fact]
        public void SingleChunkDoublesPassThroughUntouched()
        {
            var data = new double[] { 1, 2 };
            ICompleteEventArgs received = null;
            var shim = EventShim1.Create((CompleteEventHandler)((s, o) => received = (ICompleteEventArgs)o));
            // One IQ pair is two values, matching the data, and a single chunk is also the last.
            var args = new Chunk { Data = data, AcquisitionPoints = 1, ChunkIndex = 0, ChunkCount = 1 };

            shim(this, args);

            // Same instance, not a copy: the double array passes through unjoined.
            Assert.Same(args, received);
            Assert.Same(data, received.Data);
        }
    }
}
