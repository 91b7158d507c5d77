/*
 * Feeds PhysicsChunkStream byte chunks from a queue and checks that CopyTo decodes them as doubles
 * into a client array at an offset, calling the end callback once.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;
using Xunit;

namespace Tests.Measurements
{
    public class ChunkStreamTests
    {
        static byte[] Slice(byte[] bytes, int start, int count)
        {
            byte[] part = new byte[count];
            Array.Copy(bytes, start, part, 0, count);
            return part;
        }

        [Fact]
        public void RemoteChunksAreCopiedIntoTheClientArrayAtItsOffset()
        {
            double[] sent = { 1.5, -2.25, 3.0, 4.75, 5.5 };
            byte[] bytes = new byte[sent.Length * sizeof(double)];
            Buffer.BlockCopy(sent, 0, bytes, 0, bytes.Length);
            // The remote side hands the data out in uneven pieces and then an empty chunk.
            Queue<byte[]> chunks = new Queue<byte[]>();
            // The 40 bytes are split 12/20/8, so the first chunk ends 4 bytes into the second
            // double, and that value must be joined across two chunks.
            chunks.Enqueue(Slice(bytes, 0, 12));
            chunks.Enqueue(Slice(bytes, 12, 20));
            chunks.Enqueue(Slice(bytes, 32, 8));
            int ended = 0;

            double[] client = new double[7];
            // Once the queue is empty, the source returns a zero-length array, which ends the
            // copy; the 5 values land at client indices 2..6.
            new PhysicsChunkStream(() => chunks.Count > 0 ? chunks.Dequeue() : new byte[0], () => ended++)
                .CopyTo(new PhysicsBufferStream<double>(client, 2, sent.Length));

            Assert.Equal(new double[] { 0, 0, 1.5, -2.25, 3.0, 4.75, 5.5 }, client);
            Assert.Equal(1, ended);
        }
    }
}
