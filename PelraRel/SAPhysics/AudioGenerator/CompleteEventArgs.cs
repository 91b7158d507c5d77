using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.AudioGenerator
{
    /// <summary>
    /// The arguments of the Complete event.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PelraRel.Physics.PhysicsResultEventArgs, ICompleteEventArgs, System.Runtime.Serialization.ISerializable
    {
        // Private fields.
        private ICompleteEventArgs m_CompleteEventArgs01;
        /// <summary>
        /// These fields are serialized under "CompleteEventArgs+" keys, and the same names must be
        /// used in GetObjectData and in the constructor.
        /// </summary>
        private double m_ActualSampleRate;
        private double m_ActualHwRange;
        private double[] m_SimulationWaveform;
        private int m_SimSamples;

        /// <summary>
        /// Gets the ICompleteEventArgs view of this instance.
        /// </summary>
        public ICompleteEventArgs CompleteEventArgs01
        {
            get
            {
                return m_CompleteEventArgs01;
            }
        }

        /// <summary>
        /// Gets the value of the ActualSampleRate.
        /// </summary>
        public double ActualSampleRate
        {
            get
            {
                return m_ActualSampleRate;
            }
        }

        /// <summary>
        /// Sets the value of the ActualSampleRate.
        /// </summary>
        public void SetActualSampleRate(double arg)
        {
            m_ActualSampleRate = arg;
        }

        /// <summary>
        /// Gets the value of the ActualHwRange.
        /// </summary>
        public double ActualHwRange
        {
            get
            {
                return m_ActualHwRange;
            }
        }

        /// <summary>
        /// Sets the value of the ActualHwRange.
        /// </summary>
        public void SetActualHwRange(double arg)
        {
            m_ActualHwRange = arg;
        }

        /// <summary>
        /// Gets the value of the SimulationWaveform.
        /// </summary>
        public double[] SimulationWaveform
        {
            get
            {
                return m_SimulationWaveform;
            }
        }

        /// <summary>
        /// Sets the value of the SimulationWaveform.
        /// </summary>
        public void SetSimulationWaveform(double[] arg)
        {
            // The waveform array is stored by reference and is not copied.
            m_SimulationWaveform = arg;
        }

        /// <summary>
        /// Gets the value of the SimSamples.
        /// </summary>
        public int SimSamples
        {
            get
            {
                return m_SimSamples;
            }
        }

        /// <summary>
        /// Sets the value of the SimSamples.
        /// </summary>
        public void SetSimSamples(int arg)
        {
            // SimSamples is stored on its own and is not checked against the SimulationWaveform
            // length.
            m_SimSamples = arg;
        }

        /// <summary>
        /// Public constructor for ICompleteEventArgs when used in any other way than this.
        /// </summary>
        public CompleteEventArgs()
        {
            // CompleteEventArgs01 refers back to this instance and is null only after a failed
            // deserialization.
            m_CompleteEventArgs01 = this;
        }

        /// <summary>
        /// Serialization constructor of the class.
        /// </summary>
        /// <param name="info">The SerializationInfo used by the deserializer.</param>
        /// <param name="context">The StreamingContext used by the deserializer.</param>
        public CompleteEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // A missing key or bad cast ends up in the catch. The values read before the failure
            // are kept, later ones keep their defaults, and CompleteEventArgs01 becomes null.
            try
            {
                m_CompleteEventArgs01 = this;
                m_ActualSampleRate = (double)info.GetValue("CompleteEventArgs+m_ActualSampleRate", typeof(double));
                m_ActualHwRange = (double)info.GetValue("CompleteEventArgs+m_ActualHwRange", typeof(double));
                m_SimulationWaveform = (double[])info.GetValue("CompleteEventArgs+m_SimulationWaveform", typeof(double[]));
                m_SimSamples = (int)info.GetValue("CompleteEventArgs+m_SimSamples", typeof(int));
            }
            catch
            {
                m_CompleteEventArgs01 = null;
            }
        }

        /// <summary>
        /// Used by the serializer to serialize this class.
        /// </summary>
        /// <param name="info">The SerializationInfo used by the serializer.</param>
        /// <param name="context">The StreamingContext used by the serializer.</param>
        public new void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base data is written first, and each key must match the one the serialization
            // constructor reads.
            base.GetObjectData(info, context);
            info.AddValue("CompleteEventArgs+m_ActualSampleRate", m_ActualSampleRate);
            info.AddValue("CompleteEventArgs+m_ActualHwRange", m_ActualHwRange);
            info.AddValue("CompleteEventArgs+m_SimulationWaveform", m_SimulationWaveform);
            info.AddValue("CompleteEventArgs+m_SimSamples", m_SimSamples);
        }
    }
}
