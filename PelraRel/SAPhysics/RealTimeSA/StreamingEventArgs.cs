/*
 * Streaming-result event data that adds a volts-per-count scale factor to PhysicsResultEventArgs
 * and carries it through .NET serialization along with the base data.
 */
namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using Physics;
    using System.Runtime.Serialization;

    [Serializable]
    public class StreamingEventArgs : PhysicsResultEventArgs, IStreamingEventArgs2, ISerializable
    {
        /// <summary>
        /// Refers to this instance after construction, or null when deserialization could not read
        /// the scale factor.
        /// </summary>
        private IStreamingEventArgs2 m_StreamingEventArgs2;

        public IStreamingEventArgs2 StreamingEventArgs2
        {
            get
            {
                return m_StreamingEventArgs2;
            }
        }

        private double m_VoltsPerCount;
        public double VoltsPerCount
        {
            get { return m_VoltsPerCount; }
        }

        public void setVoltsPerCount(double arg)
        {
            m_VoltsPerCount = arg;
        }

        public StreamingEventArgs()
        {
             m_StreamingEventArgs2 = this;
        }
        public StreamingEventArgs(SerializationInfo info, StreamingContext context) : base (info, context)
        {
            try
            {
                m_StreamingEventArgs2 = this;
                m_VoltsPerCount = (double)info.GetValue("StreamingEventArgs+m_VoltsPerCount", typeof(double));
            }
            catch
            {
                m_StreamingEventArgs2 = null;
            }
        }

        /// <summary>
        /// Hides the base method with new. Because the class lists ISerializable again,
        /// serialization calls reach this method, which writes the base data before the scale
        /// factor.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            info.AddValue("StreamingEventArgs+m_VoltsPerCount", m_VoltsPerCount);
        }
    }
}
