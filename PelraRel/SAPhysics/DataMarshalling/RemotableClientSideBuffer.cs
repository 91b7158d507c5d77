#region

using System;
using System.IO;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics;

#endregion

namespace PelraRel.SAPhysics.DataMarshalling
{
    /// <summary>
    ///  Defines a remotable version of the client side buffer.
    /// </summary>
    [Serializable]
    public class RemotableClientSideBuffer : ClientSideBuffer, IRemotableClientSideBuffer1
    {
        /// <summary>
        ///  A stream that defines the marshaler data specs for the client side buffer.
        /// </summary>
        private Stream m_Marshaller;

        /// <summary>
        ///  Constructor for the remotable client side buffer.
        /// </summary>
        /// <param name="clientBuffer">The buffer needed for data collection.</param>
        /// <param name="dataLength">The length of the buffer given.</param>
        /// <param name="dataOffset">The offset of the client buffer where data should fill</param>
        /// <param name="clientBufferOffset">The offset of the buffer.</param>
        /// <param name="detector">Detector this is intended for.</param>
        /// <param name="captureID">Which capture does this buffer Apply</param>
        /// <param name="marshaller">The stream that will dictate the marshaller specs for raw data
        /// marshalling.</param>
        /// <param name="dns">The dns of the remote host.</param>
        /// <param name="socketNumber">The socket number to connect to the remote host.</param>
        public RemotableClientSideBuffer(object clientBuffer,
            long dataLength,
            long dataOffset,
            long clientBufferOffset,
            int channel,
            int detector,
            Guid captureID,
            Stream marshaller,
            string dns = "",
            int socketNumber = 0)
            : base(clientBuffer,
                   dataLength,
                   dataOffset,
                   clientBufferOffset,
                   channel,
                   detector,
                   captureID,
                   dns,
                   socketNumber)
        {
            // The stream is stored by reference; the caller still owns it and must keep it open
            // while this buffer is in use.
            m_Marshaller = marshaller;
        }

        /// <summary>
        ///  The stream that defines the client buffer marshaler data specs.
        /// </summary>
        public Stream MarshallerStream
        {
            // Returns the same stream instance that was passed in or set, not a copy.
            get
            {
                return m_Marshaller;
            }
            set
            {
                m_Marshaller = value;
            }
        }

        /// <summary>
        ///  Constructor for use for serialization and deserialization only.
        /// </summary>
        /// <param name="info">Serialization information.</param>
        /// <param name="context">Streaming context.</param>
        public RemotableClientSideBuffer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData exactly, or deserialization
            // fails to find the value.
            m_Marshaller = (Stream)info.GetValue("RemotableClientSideBuffer+m_Marshaller",
                                                 typeof(Stream));
        }

        /// <summary>
        ///  Serialization function. Used to translate the class to a byte-stream.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base state is written first so that the base constructor can read it back before
            // the marshaller is restored here.
            base.GetObjectData(info, context);
            // The stream is added as an object value, so serialization succeeds only if the
            // stream's runtime type can itself be serialized.
            info.AddValue("RemotableClientSideBuffer+m_Marshaller",
                          m_Marshaller);
        }

        /// <summary>
        ///  Creates a copy of the object.
        /// </summary>
        /// <returns>cloned object.</returns>
        public override object Clone()
        {
            // A shallow copy: the clone shares the client buffer object and the marshaller stream
            // with the original.
            return new RemotableClientSideBuffer(ClientBuffer,
                                                 DataLength,
                                                 DataOffset,
                                                 ClientBufferOffset,
                                                 Channel,
                                                 Detector,
                                                 CaptureID,
                                                 m_Marshaller,
                                                 IPAddressValue,
                                                 SocketNumber);
        }
    }
}
