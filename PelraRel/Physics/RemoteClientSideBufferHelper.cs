/*
 * Sends each remotable client buffer of a marshalling object either over a new TCP connection or
 * into the buffer's own marshaller stream. Buffers that are not IRemotableClientSideBuffer1, or
 * that have no marshaller stream, are skipped. When the buffer carries a non-empty IP address and
 * a nonzero port, double and float arrays are streamed through PhysicsBufferStream from their
 * offset to the end, and ISerializable objects or arrays are written with BinaryFormatter.
 * Otherwise only double and float arrays are copied into the marshaller stream. The first
 * exception stops the loop and is traced without being rethrown, so any remaining buffers are not
 * sent.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization.Formatters.Binary;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.Physics
{
    public class RemoteClientSideBufferHelper
    {
        // Helper function to handle remote client buffer for the IQPairs service and attach service
        public static void HandleRemoteClientBuffers(DataMarshallingObject marshaller)
        {
            try
            {
                foreach (ClientSideBuffer buffer in marshaller.ClientBuffers)
                {
                    IRemotableClientSideBuffer1 remotableBuffer = buffer as IRemotableClientSideBuffer1;
                    if (remotableBuffer != null)
                    {
                        if (remotableBuffer.MarshallerStream != null)
                        {
                            // Copy to socket stream or stream
                            string strHostIp = buffer.IPAddressValue;
                            // The socket path needs both an address and a port. A null or empty
                            // address, or a port of 0, sends the buffer to the marshaller stream
                            // instead, even when the other value is set.
                            if (strHostIp != null && !strHostIp.Equals("") && buffer.SocketNumber != 0)
                            {
                                // Parse throws on text that is not an IP address, and the catch
                                // below then ends processing of all remaining buffers.
                                IPAddress ipHost = IPAddress.Parse(strHostIp);
                                IPEndPoint epServer = new IPEndPoint(ipHost, buffer.SocketNumber);
                                // Need to convert double double float float byte short in to double[] float[] order in servier side
                                if (buffer.ClientBuffer.GetType().Equals(typeof(double[])))
                                {
                                    // This is an exact type match, so any other array type falls
                                    // through to the later branches.
                                    double[] doubleBuffer = (double[])buffer.ClientBuffer;
                                    // The stream covers the elements from offset to the end of the
                                    // array. For example, a 1000-element array with offset 200
                                    // sends 800 values.
                                    int offset = (int)buffer.ClientBufferOffset;
                                    using (PhysicsBufferStream<double> bufferStream = new PhysicsBufferStream<double>(doubleBuffer, offset, doubleBuffer.Length - offset))
                                    {
                                        // Each buffer opens its own connection, and the using
                                        // blocks close it after the copy, so the receiver reads
                                        // end of stream after every buffer.
                                        using (Socket clientSocket = new Socket(ipHost.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                                        {
                                            // Setting NoDelay to false keeps Nagle's algorithm on,
                                            // so small writes may be combined before sending.
                                            clientSocket.NoDelay = false;
                                            clientSocket.Connect(epServer);
                                            using (NetworkStream netStream = new NetworkStream(clientSocket))
                                            {
                                                bufferStream.CopyTo(netStream);
                                            }
                                        }
                                    }
                                }
                                else if (buffer.ClientBuffer.GetType().Equals(typeof(float[])))
                                {
                                    float[] floatBuffer = (float[])buffer.ClientBuffer;
                                    int offset = (int)buffer.ClientBufferOffset;
                                    using (PhysicsBufferStream<float> bufferStream = new PhysicsBufferStream<float>(floatBuffer, offset, floatBuffer.Length - offset))
                                    {
                                        using (Socket clientSocket = new Socket(ipHost.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                                        {
                                            clientSocket.NoDelay = false;
                                            clientSocket.Connect(epServer);
                                            using (NetworkStream netStream = new NetworkStream(clientSocket))
                                            {
                                                bufferStream.CopyTo(netStream);
                                            }
                                        }
                                    }
                                }
                                else if (buffer.ClientBuffer is System.Runtime.Serialization.ISerializable || buffer.ClientBuffer is System.Runtime.Serialization.ISerializable[])
                                {
                                    // The object is serialized whole; no offset is applied on this
                                    // path.
                                    using (Socket clientSocket = new Socket(ipHost.AddressFamily, SocketType.Stream, ProtocolType.Tcp))
                                    {
                                        clientSocket.NoDelay = false;
                                        clientSocket.Connect(epServer);
                                        using (NetworkStream netStream = new NetworkStream(clientSocket))
                                        {
                                            BinaryFormatter bf = new BinaryFormatter();
                                            bf.Serialize(netStream, buffer.ClientBuffer);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // copy to stream based
                                System.IO.Stream marshallerStream = remotableBuffer.MarshallerStream;
                                // The marshaller stream is written to but not closed here; it
                                // stays with the buffer.
                                if (buffer.ClientBuffer.GetType().Equals(typeof(double[])))
                                {
                                    double[] doubleBuffer = (double[])buffer.ClientBuffer;
                                    PhysicsBufferStream<double> bufferStream = new PhysicsBufferStream<double>(doubleBuffer, (int)buffer.ClientBufferOffset, doubleBuffer.Length - (int)buffer.ClientBufferOffset);
                                    bufferStream.CopyTo(marshallerStream);
                                }
                                else if (buffer.ClientBuffer.GetType().Equals(typeof(float[])))
                                {
                                    float[] floatBuffer = (float[])buffer.ClientBuffer;
                                    PhysicsBufferStream<float> bufferStream = new PhysicsBufferStream<float>(floatBuffer, (int)buffer.ClientBufferOffset, floatBuffer.Length - (int)buffer.ClientBufferOffset);
                                    bufferStream.CopyTo(marshallerStream);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is traced under this fixed label and is not passed back to the
                // caller.
                PhysicsTrace.TraceException("IQPairsAlgorithm.HandleRemoteClientBuffers()", e);
            }
        }
    }
}
