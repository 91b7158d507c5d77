using System.Xml.Serialization;
using PelraRel.Physics.Logging;
using PelraRel.Common.MemoryManager;
using System.Diagnostics;

namespace PelraRel.SAPhysics.DSPSignal
{
    /// <summary>
    /// DSP (Digital Signal Processing) signal class
    /// </summary>
    public class DSPSignal : Signal
    {
		/// <summary>
		/// X increment starts at 0, meaning the spacing is unknown until a caller sets it.
		/// </summary>
		public DSPSignal()
             :
             base()
        {
            m_Xincrement = 0.0;
        }

        public DSPSignal(int numPoints)
            :
            base(numPoints)
        {
            m_Xincrement = 0.0;
        }

        public DSPSignal(IMemoryPool memoryPool)
            :
            base(memoryPool)
	    {
            m_Xincrement = 0.0;
        }

        public DSPSignal(int numPoints, IMemoryPool memoryPool)
            :
            base(numPoints, memoryPool)
        {
            m_Xincrement = 0.0;
        }

		public DSPSignal(int numPoints, IDataBuffer dataBuffer)
            :
            base(numPoints, dataBuffer)
        {
            m_Xincrement = 0.0;
        }

        /// <summary>
        /// Number of data elements per point
        /// </summary>
        internal override int DataElementsPerPoint
        {
            // One element per point: a real signal is stored as a flat array of values, so points
            // and elements have the same count.
            get { return 1; }
        }

        /// <summary>
        /// Default data type (real double)
        /// </summary>
        protected override DataType DefaultDataType
        {
            get { return DataType.Double; }
        }

        /// <summary>
        /// Get the segment buffer, to resize, for example
        /// </summary>
        [XmlIgnore]
        public ArraySegmentEx<double> SegmentAsDouble
        {
            get
            {
                // Throws unless this signal's buffer sits in a segmented double pool. It also
                // throws with a null reference if no buffer has been created yet.
                return m_Data.CurrentDoubleSegment;
            }
        }

        /// <summary>
        /// Get the segment buffer, to resize, for example
        /// </summary>
        [XmlIgnore]
        public ArraySegmentEx<float> SegmentAsFloat
        {
            get
            {
                return m_Data.CurrentFloatSegment;
            }
        }

        /// <summary>
        /// Get the data buffer solely as type double
        /// </summary>
		public DataBuffer<double> DefaultData
		{
            get
            {
                // Returns null both when no buffer exists and when the buffer is not double; the
                // second case is also traced as critical.
                DataBuffer<double> data = null;
                try
                {
                    if (m_Data != null)
                        data = (DataBuffer<double>)m_Data;
                }
                catch
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "DSPSignal.DefaultDataBuffer() - Data buffer type does not equal default data type. Invalid cast");
                }
                return data;
            }
        }

        /// <summary>
        /// Get/Set Xincrement for the data to reconstruct x values (time)
        /// </summary>
        public double Xincrement
        {
            get
            {
                return m_Xincrement;
            }
            set
            {
                // The spacing is stored as given; no range check is made, so zero or negative
                // values are kept.
                m_Xincrement = value;
            }
        }

        /// <summary>
        /// Clone a DSP signal
        /// </summary>
        /// <returns></returns>
        public override Signal Clone()
        {
            // The clone copies the data into new memory (a segmented pool's clone gets a pool of its own), so changes to one
            // signal do not show in the other. Point count and spacing are carried over.
            DSPSignal signal = new DSPSignal();

            if (m_Data != null)
                signal.m_Data = m_Data.Clone();

			signal.m_NumberOfPoints = m_NumberOfPoints;
            signal.m_Xincrement = m_Xincrement;
            return signal;
        }

        /// <summary>
        /// Copy the signal from another DSP signal
        /// </summary>
        /// <param name="source">source signal to copy from</param>
        /// <returns>true if the copy was successful, false otherwise</returns>
        public override bool CopyFrom(Signal source)
        {
            bool success = true;
            // Copying onto itself is success with nothing to do. A source of another Signal
            // subclass is refused, since its point layout may differ.
            if (this == source)
            {
                // nothing to do, same as source
            }
            else if (source as DSPSignal == null)
            {
                PhysicsTrace.Trace(TraceEventType.Critical, "DSPSignal.CopyFrom() - Source signal type does not match destination type");
                success = false;
            }
            else
            {
                success = base.CopyFrom(source);
                // The spacing is taken from the source even when the base copy reports failure.
                m_Xincrement = (source as DSPSignal).m_Xincrement;
            }

            return success;
        }

        /// <summary>
        /// Xincrement increment in x-axis increment (time for sweep signal, frequency for spectrum, etc.)
        /// </summary>
        protected double m_Xincrement;
    }
}
