/*
 * Represents a histogram as a signal whose default sample storage is 32-bit integers, with
 * constructors that only pass sizing, memory pool or buffer arguments on to the base signal. Typed
 * access to the stored data goes through DefaultData, the x-axis step is exposed as SamplePeriod,
 * and a separately held count of histogram values sits beside the base point count.
 */
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.DSPSignal
{
    /// <summary>
    /// HistogramSignal class
    /// </summary>
    public class HistogramSignal : DSPSignal
    {
        /// <summary>
        /// Held only in this class; nothing here checks it against the base point count or against
        /// the range given in the property comment.
        /// </summary>
        private int m_HistogramMemorySize;

        public HistogramSignal()
        {

        }

        public HistogramSignal(int numPoints)
            : base(numPoints)
        {

        }

        public HistogramSignal(IMemoryPool memoryPool)
            : base(memoryPool)
        {
        }

        public HistogramSignal(int numPoints, IMemoryPool memoryPool)
            : base(numPoints, memoryPool)
        {
        }

        public HistogramSignal(int numPoints, IDataBuffer dataBuffer) :
            base(numPoints, dataBuffer)
        {

        }

        #region Public Properties

        // Data type, 32-bit int
        protected override DataType DefaultDataType
        {
            get { return DataType.Int; }
        }

        /// <summary>
        /// Returns reference to the default data buffer - DataType.Int
        /// </summary>
        public DataBuffer<int> DefaultData
        {
            get
            {
                DataBuffer<int> defaultDataBuffer = null;
                // The explicit cast throws when the stored buffer holds another element type; the
                // catch turns that into a critical trace and a null result, and a missing buffer
                // also yields null.
                try
                {

                    if (m_Data != null)
                    {
                        defaultDataBuffer = (DataBuffer<int>)m_Data;
                    }

                }
                catch
                {
                    PhysicsTrace.Trace(TraceEventType.Critical, "DSPSignal.DefaultDataBuffer() - Data buffer type does " +
                        "not equal default data type. Invalid cast");
                }
                return defaultDataBuffer;
            }

        }

        public double SamplePeriod
        {
            get
            {
                return m_Xincrement;
            }
            set
            {
                m_Xincrement = value;
            }
        }
        /// <summary>
        /// Number of the values in the histogram. Values are 1..+infinity
        /// m_NumberOfPoints contains the number of the histogram bins
        /// </summary>
        public int HistogramMemorySize
        {
            get { return m_HistogramMemorySize; }
            set { m_HistogramMemorySize = value; }
        }
        #endregion
    }
}
