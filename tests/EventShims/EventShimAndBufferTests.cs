/*
 * Checks two things. SteppedBuckets' EventShim1.Create turns each handler type into a delegate on
 * a shim object that calls that handler. A RemotableClientSideBuffer survives BinaryFormatter
 * serialization with its marshaller stream's bytes, capture ID and channel intact. Clone, by
 * contrast, keeps the very same stream object.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PelraRel.SAPhysics.DataMarshalling;
using SteppedBuckets = PelraRel.SAPhysics.SteppedBuckets;
using Xunit;

namespace Tests.EventShims
{
    public class EventShimAndBufferTests
    {
        [Fact]
        public void SteppedBucketsShimsForwardCompleteAndNewDataToTheirOwnHandlers()
        {
            // One accumulating string records both which handler ran and in what order.
            string seen = "";
            var complete = SteppedBuckets.EventShim1.Create((SteppedBuckets.CompleteEventHandler)((s, o) => seen += "complete:" + o));
            var newData = SteppedBuckets.EventShim1.Create((SteppedBuckets.NewDataEventHandler)((s, o) => seen += "new:" + o));

            newData(this, 1);
            complete(this, 2);

            Assert.Equal("new:1complete:2", seen);
            // The delegate's Target being a shim shows that Create wraps the lambda instead of
            // returning it.
            Assert.IsType<SteppedBuckets.EventShim1>(complete.Target);
        }

        [Fact]
        public void RemotableBufferCarriesItsMarshallerStreamThroughSerialization()
        {
            var marshaller = new MemoryStream(new byte[] { 7, 8, 9 });
            // Of the constructor's numbers, only the 2 is checked, as Channel.
            var buffer = new RemotableClientSideBuffer(new double[4], 4, 1, 0, 2, 3, Guid.NewGuid(), marshaller);
            var formatter = new BinaryFormatter();
            var wire = new MemoryStream();

            formatter.Serialize(wire, buffer);
            wire.Position = 0;
            var copy = (RemotableClientSideBuffer)formatter.Deserialize(wire);

            Assert.Equal(new byte[] { 7, 8, 9 }, ((MemoryStream)copy.MarshallerStream).ToArray());
            Assert.Equal(buffer.CaptureID, copy.CaptureID);
            Assert.Equal(2, copy.Channel);
            // Serialization rebuilds the stream from its bytes, but Clone keeps the same
            // MemoryStream object.
            Assert.Same(marshaller, ((RemotableClientSideBuffer)buffer.Clone()).MarshallerStream);
        }
    }
}
