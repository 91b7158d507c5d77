/*
 * Carries a reference to a pooled client buffer from a producer to a consumer, together with its
 * length, offsets, channel and detector numbers, capture id, an optional address and socket
 * number, and image and detector trace kinds. Both public constructors fill the same fields and
 * default the trace kinds, and the properties then let callers change any field. For
 * serialization, GetObjectData writes arrays and segment buffers only as a type-and-length
 * descriptor, so their contents never travel, while other serializable objects are written whole.
 * On the receiving side the OnDeserialized fixup turns that descriptor back into a fresh array of
 * the same length. The deserializing constructor copes with streams that lack the buffer, address
 * or trace entries by falling back to defaults.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using PelraRel.Common.MemoryManager;

namespace PelraRel.SAPhysics.DataMarshalling
{
    /// <summary>
    /// Transfers an address to a client buffer that has been allocated by a SimpleBufferPool class object. Used 
    /// to pass segments of spectrum data around that match the Common.Model->Spectrums.AddSpectrum method.
    /// </summary>
    [Serializable()]
    public class ClientSideBuffer : ISerializable, ICloneable
    {
        /// <summary>
        /// RawTrace is an alias with the same underlying value as Standard, so the two compare
        /// equal and either name may be printed for that value.
        /// </summary>
        public enum ImageTraceEnum { Standard, HighSide, LowSide, Mix322_5, IFShift, Mix9922_5, RawTrace = Standard /* the name ObreTra's CPAAnalyzerManager uses for the plain trace */ };

        /// <summary>
        /// Values run 0 through 7 in declared order, so reordering or inserting members changes
        /// their numeric values.
        /// </summary>
        public enum DetectorTraceEnum { ClearWrite, Average, MaxHold, MinHold, NormalOrDistribution, PositiveDistribution, NegativeDistribution, RawIF /* detector traces ObreTra's CPAAnalyzerManager asks for; nothing above means them */ };


        /// <summary>
        /// Construct the class and hang onto all the parameters to build this client buffer object
        /// </summary>
        /// <param name="clientBuffer">Object reference to array of data within a pool of buffers</param>
        /// <param name="dataLength">Length in bytes of this client buffer including header</param>
        /// <param name="dataOffset">Byte offset into client buffer that points at start of data</param>
        /// <param name="clientBufferOffset">Offset to this buffer within the larger client buffer</param>
        /// <param name="channel">FD channel for the hardware that owns this client buffer</param>
        /// <param name="detector">SD channel for the hardware that owns this client buffer</param>
        /// <param name="captureID">Unique capture id that follows the data through the entire processing pipeline</param>
        public ClientSideBuffer(object clientBuffer,
                           long dataLength, 
                           long dataOffset,
                           long clientBufferOffset,
                           int channel,
                           int detector,
                           Guid captureID)
        {
            // Address and socket default to an empty string and zero, and the trace kinds default
            // to Standard and ClearWrite, so a buffer built here never holds a null address.
            m_ClientBuffer = clientBuffer;                                   // client side buffer pointer
            m_DataLength = dataLength;                                       // this buffers data length
            m_DataOffset = dataOffset;                                       // start of this buffers data
            m_ClientBufferOffset = clientBufferOffset;                       // total buffer offset
            m_Channel = channel;                                             // FD hardware channel number
            m_Detector = detector;                                           // SD hardware channel number
            m_CaptureID = captureID;
            m_IPAddress = "";
            m_socketNumber = 0;
            m_ImageTrace = ImageTraceEnum.Standard;
            m_DetectorTrace = DetectorTraceEnum.ClearWrite;
        }

        // New constructor adds dns and socketNumber for memory passing across PCs with Digitizer.
        public ClientSideBuffer(object clientBuffer,
                           long dataLength,
                           long dataOffset,
                           long clientBufferOffset,
                           int channel,
                           int detector,
                           Guid captureID,
                           string dns = "",
                           int socketNumber = 0)
        {
            // A call that passes only the first seven arguments binds to the constructor above,
            // because C# prefers an overload that needs no default arguments; both constructors
            // leave the same state. A null dns passed explicitly is stored as given.
            m_ClientBuffer = clientBuffer;                                   // client side buffer pointer
            m_DataLength = dataLength;                                       // this buffers data length
            m_DataOffset = dataOffset;                                       // start of this buffers data
            m_ClientBufferOffset = clientBufferOffset;                       // total buffer offset
            m_Channel = channel;                                             // FD hardware channel number
            m_Detector = detector;                                           // SD hardware channel number
            m_CaptureID = captureID;
            m_IPAddress = dns;
            m_socketNumber = socketNumber;
            m_ImageTrace = ImageTraceEnum.Standard;
            m_DetectorTrace = DetectorTraceEnum.ClearWrite;
        }

        /// <summary>
        /// ClientBuffer is a reference to an array of some type based on DataFormat
        /// that has been allocated within the pool class.  Stored as an object
        /// allows the source to query DataFormat and cast to the correct array format.
        /// If serialized and transmitted, then guaranteed that the object received on the
        /// remote side is of the format as defined within DataFormat.
        /// </summary>
        public object ClientBuffer
        {
            // Returns the stored reference itself, so a caller that writes into it changes the
            // pooled buffer for every other holder of that reference.
            get
            {
                return m_ClientBuffer;
            }
            set
            {
                // Any object is accepted here. GetObjectData reduces only arrays, ArraySegmentEx
                // of Single or Double, and lists of those segments to descriptors, and it writes
                // other serializable objects whole.
                m_ClientBuffer = value;
            }
        }


        public long DataLength
        {
            // No check ties this value to the buffer's real size; after deserialization the
            // rebuilt array's length comes from the buffer descriptor, not from this value.
            get { return m_DataLength; }
            set { m_DataLength = value; }
        }


        public long DataOffset
        {
            // No range check against DataLength is made here.
            get { return m_DataOffset; }
            set { m_DataOffset = value; }
        }


        public long ClientBufferOffset
        {
            get { return m_ClientBufferOffset; }
            set { m_ClientBufferOffset = value; }
        }


        public int Channel
        {
            get { return m_Channel; }
            set { m_Channel = value; }
        }


        public int Detector
        {
            get { return m_Detector; }
            set { m_Detector = value; }
        }

        public Guid CaptureID
        {
            get { return m_CaptureID; }
            set { m_CaptureID = value; }
        }

        public int SocketNumber
        {
            get { return m_socketNumber; }
            set { m_socketNumber = value; }
        }

        //Speical properties to pass dns or memory mapped file name across PC's
        public string IPAddressValue
        {
            // Holds a host name, address or memory mapped file name as free text, and it can be
            // null after deserializing a stream that lacked it.
            get { return m_IPAddress; }
            set { m_IPAddress = value; }
        }

        public ImageTraceEnum ImageTrace
        {
            get
            { return m_ImageTrace; }
            set
            { m_ImageTrace = value; }
        }


        public DetectorTraceEnum DetectorTrace
        {
            get
            { return m_DetectorTrace; }
            set
            { m_DetectorTrace = value; }
        }

        #region Serialize/Deserialize

        public ClientSideBuffer(SerializationInfo info, StreamingContext context)
        {
            try
            {
                // The buffer entry is absent when GetObjectData saw a null buffer, an empty
                // segment list or an unsupported non-serializable type; GetValue then throws and
                // the buffer stays null. A descriptor read here remains a Tuple until
                // ClientBufferFixup runs.
                m_ClientBuffer = info.GetValue("ClientSideBuffer+m_ClientBuffer", typeof(object));
            }
            catch
            {
                m_ClientBuffer = null;
            }
            // These six entries are read without a fallback, so a stream missing any of them makes
            // deserialization throw.
            m_DataLength = (long)info.GetValue("ClientSideBuffer+m_DataLength", typeof(long));
            m_DataOffset = (long)info.GetValue("ClientSideBuffer+m_DataOffset", typeof(long));
            m_ClientBufferOffset = (long)info.GetValue("ClientSideBuffer+m_ClientBufferOffset", typeof(long));
            m_Channel = (int)info.GetValue("ClientSideBuffer+m_Channel", typeof(int));
            m_Detector = (int)info.GetValue("ClientSideBuffer+m_Detector", typeof(int));
            m_CaptureID = (Guid)info.GetValue("ClientSideBuffer+m_CaptureID", typeof(Guid));
            try
            {
                // Address and socket share one try block, so if the address key is absent the
                // socket read is skipped too, and the two end up as null and 0.
                m_IPAddress = (string)info.GetValue("ClientSideBuffer+m_IPAddress", typeof(string));
                m_socketNumber = (int)info.GetValue("ClientSideBuffer+m_socketNumber", typeof(int));
            }
            catch
            {
                m_IPAddress = null;
                m_socketNumber = 0;
            }
            try
            {
                // Streams written without trace entries fall back to Standard and ClearWrite,
                // which are the same values the constructors set.
                m_ImageTrace = (ImageTraceEnum)info.GetValue("ClientSideBuffer+m_ImageTrace", typeof(ImageTraceEnum));
                m_DetectorTrace = (DetectorTraceEnum)info.GetValue("ClientSideBuffer+m_DetectorTrace", typeof(DetectorTraceEnum));
            }
            catch
            {
                m_ImageTrace = ImageTraceEnum.Standard;
                m_DetectorTrace = DetectorTraceEnum.ClearWrite;
            }
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A null buffer writes no buffer entry at all, and the deserializing constructor maps
            // that back to null.
            if (m_ClientBuffer != null)
            {
                if (m_ClientBuffer.GetType().IsSerializable)
                {
                    if (m_ClientBuffer.GetType().IsArray)
                    {
                        Array arrayObject = (Array)m_ClientBuffer;
                        // Only the array's runtime type and element count are written, not its
                        // contents. For example, a double[1024] travels as (typeof(double[]),
                        // 1024) and arrives as a new zero-filled double[1024].
                        info.AddValue("ClientSideBuffer+m_ClientBuffer", new Tuple<Type, int>(arrayObject.GetType(), arrayObject.Length));
                    }
                    else
                    {
                        if (m_ClientBuffer is List<ArraySegmentEx<Single>>)
                        {
                            List<ArraySegmentEx<Single>> arraySegWiseList = (List<ArraySegmentEx<Single>>)m_ClientBuffer;
                            // Segment lengths are summed so the receiver gets one flat array;
                            // segments of 100 and 28 floats become a float[] descriptor of length
                            // 128.
                            int totalLength = 0;
                            for (int i = 0; i < arraySegWiseList.Count; i++)
                            {
                                totalLength += arraySegWiseList[i].Length;
                            }
                            // An empty list writes nothing, so the receiver sees a null buffer
                            // rather than a zero-length array.
                            if (arraySegWiseList.Count > 0)
                            {
                                info.AddValue("ClientSideBuffer+m_ClientBuffer", new Tuple<Type, int>(typeof(System.Single[]), totalLength));
                            }
                        }
                        else if (m_ClientBuffer is List<ArraySegmentEx<Double>>)
                        {
                            List<ArraySegmentEx<Double>> arraySegWiseList = (List<ArraySegmentEx<Double>>)m_ClientBuffer;
                            int totalLength = 0;
                            for (int i = 0; i < arraySegWiseList.Count; i++)
                            {
                                totalLength += arraySegWiseList[i].Length;
                            }
                            if (arraySegWiseList.Count > 0)
                            {
                                info.AddValue("ClientSideBuffer+m_ClientBuffer", new Tuple<Type, int>(typeof(System.Double[]), totalLength));
                            }
                        }
                        else
                        {
                        // Any other serializable object, such as a non-array collection, is
                        // serialized in full with its contents.
                        info.AddValue("ClientSideBuffer+m_ClientBuffer", m_ClientBuffer);
                        }
                    }
                }
                else
                {
                    // A lone non-serializable segment is replaced by a descriptor of its own
                    // length; other non-serializable types write no entry and arrive as null.
                    if (m_ClientBuffer is ArraySegmentEx<Double>)
                    {
                        ArraySegmentEx<Double> arraySegmentExObject = (ArraySegmentEx<Double>)m_ClientBuffer;
                        info.AddValue("ClientSideBuffer+m_ClientBuffer", new Tuple<Type, int>(typeof(System.Double[]), arraySegmentExObject.Length));
                    }
                    else if (m_ClientBuffer is ArraySegmentEx<Single>)
                    {
                        ArraySegmentEx<Single> arraySegmentExObject = (ArraySegmentEx<Single>)m_ClientBuffer;
                        info.AddValue("ClientSideBuffer+m_ClientBuffer", new Tuple<Type, int>(typeof(System.Single[]), arraySegmentExObject.Length));
                    }
                }
            }  

            // The scalar fields are always written, and the order of the AddValue calls does not
            // matter because reads are done by key name.
            info.AddValue("ClientSideBuffer+m_DataLength", m_DataLength);
            info.AddValue("ClientSideBuffer+m_DataOffset", m_DataOffset);
            info.AddValue("ClientSideBuffer+m_ClientBufferOffset", m_ClientBufferOffset);
            info.AddValue("ClientSideBuffer+m_Channel", m_Channel);
            info.AddValue("ClientSideBuffer+m_Detector", m_Detector);
            info.AddValue("ClientSideBuffer+m_CaptureID", m_CaptureID);
            // A null address is left out rather than written as null, so the reading side takes
            // its fallback path.
            if (m_IPAddress != null)
            {
                info.AddValue("ClientSideBuffer+m_IPAddress", m_IPAddress);
            }
            info.AddValue("ClientSideBuffer+m_socketNumber", m_socketNumber);
            info.AddValue("ClientSideBuffer+m_ImageTrace", m_ImageTrace);
            info.AddValue("ClientSideBuffer+m_DetectorTrace", m_DetectorTrace);

        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Generate a deep clone of this object to enable circular pipes
        /// </summary>
        /// <returns>Deep cloned version of this object</returns>
        public virtual object Clone()
        {
            // Every field, including the address and socket, is passed to the longer constructor.
            // The buffer reference itself is handed over, so the clone and this object point at
            // the same buffer object.
            ClientSideBuffer returnClientSideBuffer = new ClientSideBuffer(m_ClientBuffer, m_DataLength, m_DataOffset, m_ClientBufferOffset, m_Channel, m_Detector, m_CaptureID, m_IPAddress, m_socketNumber);
            // The trace kinds are set afterwards because the constructor resets them to Standard
            // and ClearWrite.
            returnClientSideBuffer.ImageTrace = m_ImageTrace;
            returnClientSideBuffer.DetectorTrace = m_DetectorTrace;
            return returnClientSideBuffer;
        }

        #endregion

        #region Overrides

        public override string ToString()
        {
            // A null buffer yields an empty string instead of the field list, so such objects
            // print as nothing.
            if (m_ClientBuffer != null)
            {
                return "ClientSideBuffer: DataFormat = " + m_ClientBuffer.GetType() +
                    ", DataLength = " + m_DataLength +
                    ", DataOffset = " + m_DataOffset +
                    ", ClientBufferOffset = " + m_ClientBufferOffset +
                    ", FeldsparChannel = " + m_Channel +
                    ", SweptDetector = " + m_Detector +
                    ", CaptureID = " + m_CaptureID +
                    ", IPAddress = " + m_IPAddress +
                    ", SocketNumber = " + m_socketNumber +
                    ", ImageTrace = " + m_ImageTrace +
                    ", DetectorTrace = " + m_DetectorTrace;
            }
            else
            {
                return String.Empty;
            }
        }

        /// <summary>
        /// Runs after the whole object graph is deserialized and turns a type-and-length descriptor
        /// left in m_ClientBuffer into a real array; any other buffer object is left alone.
        /// </summary>
        [OnDeserialized]
        private void ClientBufferFixup(StreamingContext context)
        {
            if ((m_ClientBuffer != null) && (m_ClientBuffer.GetType().Equals(typeof(Tuple<Type, Int32>))))
            {
                Tuple<Type, Int32> arrayDescriptor = (Tuple<Type, Int32>)m_ClientBuffer;
                // Item1 is an array type, so GetElementType gives its element type, and double and
                // float arrays are allocated directly.
                if( arrayDescriptor.Item1.GetElementType().Equals( typeof(System.Double) ) )
                {
                    m_ClientBuffer = new double[arrayDescriptor.Item2];
                }
                else if( arrayDescriptor.Item1.GetElementType().Equals( typeof(System.Single) ) )
                {
                    m_ClientBuffer = new float[arrayDescriptor.Item2];
                }
                else
                {
                    // Other element types get an array from Array.CreateInstance, and each slot is
                    // filled by invoking the element type's public parameterless constructor. If
                    // there is no such constructor the loop never runs and the slots keep their
                    // default values.
                    Array tempArray = Array.CreateInstance(arrayDescriptor.Item1.GetElementType(), arrayDescriptor.Item2);
                    m_ClientBuffer = tempArray;
                    Type elementType = arrayDescriptor.Item1.GetElementType();
                    System.Reflection.ConstructorInfo constructor = elementType.GetConstructor(Type.EmptyTypes);
                    for (int i = 0; constructor != null && i < arrayDescriptor.Item2; i++)
                    {
                        object arrayElement = constructor.Invoke(null);
                        tempArray.SetValue(arrayElement, i);
                    }
                }
            }
        }    

        public override bool Equals(object obj)
        {
            // Null, or an object of another type, gives false without comparing any fields.
            if (obj == null)
            {
                return false;
            }

            ClientSideBuffer objCast = obj as ClientSideBuffer;
            if (objCast == null)
            {
                return false;
            }


            // Each comparison is combined with &=, which evaluates every term instead of stopping
            // at the first mismatch.
            bool equals = true;

            equals &= base.Equals(obj);
            // object.Equals compares the buffers with their own Equals; for arrays that means the
            // same instance, not equal contents.
            equals &= object.Equals(m_ClientBuffer, objCast.m_ClientBuffer);
            equals &= m_DataLength == objCast.m_DataLength;
            equals &= m_DataOffset == objCast.m_DataOffset;
            equals &= m_ClientBufferOffset == objCast.m_ClientBufferOffset;
            equals &= m_Channel == objCast.m_Channel;
            equals &= m_Detector == objCast.m_Detector;
            equals &= m_CaptureID.Equals(objCast.m_CaptureID);
            equals &= m_socketNumber == objCast.m_socketNumber;
            equals &= string.Equals(m_IPAddress, objCast.m_IPAddress);
            equals &= m_ImageTrace == objCast.m_ImageTrace;
            equals &= m_DetectorTrace == objCast.m_DetectorTrace;

            return equals;

        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion

        #region Private Data

        /// <summary>
        /// Holds an array, an ArraySegmentEx of Single or Double, a list of such segments or some
        /// other object, and may be null.
        /// </summary>
        private object m_ClientBuffer;
        private long m_DataLength;
        private long m_DataOffset;
        private long m_ClientBufferOffset;
        private int m_Channel;
        private int m_Detector;
        private Guid m_CaptureID;
        private int m_socketNumber;
        /// <summary>
        /// Set to an empty string by the constructors unless a dns is passed, but null after
        /// reading a stream without an address entry.
        /// </summary>
        private string m_IPAddress;
        private ImageTraceEnum m_ImageTrace;
        private DetectorTraceEnum m_DetectorTrace;
        #endregion
    }
}
