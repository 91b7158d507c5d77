/*
 * Checks DataMarshallingObject holding ClientSideBuffer entries: what a BinaryFormatter round trip
 * keeps of each buffer, and what Clone shares with the original.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using PelraRel.SAPhysics.DataMarshalling;
using Xunit;

namespace Tests.SAPhysics
{
    public class DataMarshallingTests
    {
        static ClientSideBuffer Buffer(object data)
        {
            // Fixed settings, so the round trip can compare DataOffset 16, the address and socket
            // 5025 against the received copy.
            ClientSideBuffer buffer = new ClientSideBuffer(data, 64, 16, 128, 1, 2, Guid.NewGuid(), "10.0.0.5", 5025);
            // Non-default trace settings, so a round trip that dropped them would be caught.
            buffer.ImageTrace = ClientSideBuffer.ImageTraceEnum.HighSide;
            buffer.DetectorTrace = ClientSideBuffer.DetectorTraceEnum.MaxHold;
            return buffer;
        }

        // Crossing a serialization boundary ships only the array's type and length; the receiving
        // side gets a fresh array of that shape, while every other setting travels as is.
        [Fact]
        public void SerializedBuffersArriveAsEmptyArraysOfTheSameShape()
        {
            DataMarshallingObject marshal = new DataMarshallingObject();
            ClientSideBuffer sent = Buffer(new float[] { 1f, 2f, 3f });
            marshal.AddBuffer(sent);

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, marshal);
            stream.Position = 0;
            DataMarshallingObject received = (DataMarshallingObject)formatter.Deserialize(stream);

            ClientSideBuffer got = received.GetBuffer(0);
            // The received array is a new float[3] of zeros, so the values 1, 2, 3 are not
            // expected to arrive.
            Assert.Equal(new float[3], Assert.IsType<float[]>(got.ClientBuffer));
            // CaptureID must be equal on both sides of the round trip.
            Assert.Equal(sent.CaptureID, got.CaptureID);
            Assert.Equal(16, got.DataOffset);
            Assert.Equal("10.0.0.5", got.IPAddressValue);
            Assert.Equal(5025, got.SocketNumber);
            Assert.Equal(ClientSideBuffer.ImageTraceEnum.HighSide, got.ImageTrace);
            Assert.Equal(ClientSideBuffer.DetectorTraceEnum.MaxHold, got.DetectorTrace);
        }

        // An int buffer arrives as a fresh int array of the same length.
        [Fact]
        public void SerializedIntBufferArrivesAsEmptyIntArray()
        {
            DataMarshallingObject marshal = new DataMarshallingObject();
            marshal.AddBuffer(Buffer(new int[] { 1, 2, 3 }));

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            formatter.Serialize(stream, marshal);
            stream.Position = 0;
            DataMarshallingObject received = (DataMarshallingObject)formatter.Deserialize(stream);

            // IsType fails if the array arrives with any element type other than int.
            Assert.Equal(new int[3], Assert.IsType<int[]>(received.GetBuffer(0).ClientBuffer));
        }

        // Clone copies each buffer (with its trace settings) but starts without DataConsumed subscribers.
        [Fact]
        public void CloneCopiesBuffersButNotSubscribers()
        {
            DataMarshallingObject marshal = new DataMarshallingObject();
            marshal.AddBuffer(Buffer(new double[4]));
            int fired = 0;
            marshal.DataConsumed += (sender, e) => fired++;

            DataMarshallingObject clone = (DataMarshallingObject)marshal.Clone();
            // Firing on the clone must not reach the original's subscriber. Only the second call
            // counts, so fired ends at 1.
            clone.FireDataConsumed(null);
            marshal.FireDataConsumed(null);

            Assert.Equal(1, fired);
            Assert.NotSame(marshal.GetBuffer(0), clone.GetBuffer(0));
            // The clone holds new ClientSideBuffer objects that share the same ClientBuffer array,
            // so writes into that array show through both.
            Assert.Same(marshal.GetBuffer(0).ClientBuffer, clone.GetBuffer(0).ClientBuffer);
            Assert.Equal(ClientSideBuffer.DetectorTraceEnum.MaxHold, clone.GetBuffer(0).DetectorTrace);
            // Equal text shows the clone reports the same buffers and settings as the original.
            Assert.Equal(marshal.ToString(), clone.ToString());
        }
    }
}
