/*
 * A signal type with one data element per point, stored as double by default, whose Span is kept
 * in the inherited x-increment field. Clone builds a fresh instance and carries over the data
 * buffer, point count and x-increment. CopyFrom accepts only another BucketSignal, or a subclass
 * of it, and passes the actual copy to the base class.
 */
using System;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.DSPSignal
{
    public class BucketSignal : DSPSignal
    {
        #region "Constructors & Destructors"
        /// <summary>
        /// Creates a signal instance with 0 samples.
        /// </summary>
        public BucketSignal() 
            : base()
        {
        }
        /// <summary>
        /// Creates a signal instance with the specified number of samples.
        /// </summary>
        /// <param name="numPoints">The number of signal samples.</param>
        public BucketSignal(int numPoints)
            : base(numPoints)
        {
        }

        public BucketSignal(IMemoryPool memoryPool)
            : base(memoryPool)
        {
        }

        public BucketSignal(int numPoints, IMemoryPool memoryPool)
            : base(numPoints, memoryPool)
        {
        }

        public BucketSignal(int numPoints, IDataBuffer dataBuffer)
            : base(numPoints, dataBuffer)
        {
        }
        #endregion

        #region "Properties"
        /// <summary>
        /// Each point takes exactly one data element of the buffer.
        /// </summary>
        internal override int DataElementsPerPoint
        {
            get { return 1; }
        }

        protected override DataType DefaultDataType
        {
            get { return DataType.Double; }
        }

        /// <summary>
        /// Span and the x-increment are one stored value, so setting either changes the other.
        /// </summary>
        public double Span
        {
            get { return m_Xincrement; }
            set { m_Xincrement = value; }
        }

        #endregion

        public override Signal Clone()
        {
            BucketSignal clonedSignal = new BucketSignal();

            // With no data buffer, the clone is left without one instead of calling Clone on null.
            if (m_Data != null)
            {
                clonedSignal.m_Data = m_Data.Clone();
            }

            clonedSignal.m_NumberOfPoints = m_NumberOfPoints;
            clonedSignal.m_Xincrement = m_Xincrement;

            return clonedSignal;
        }

        public override bool CopyFrom(Signal source)
        {
            // Return value to indicate success or failure
            bool successful = true;

            // Reference equality: copying a signal onto itself reports success without touching
            // any data.
            if (this == source)
            {
                // copying to self - do nothing
                successful = true;
            }
            else
            {
                // A source of any other signal type is rejected with a critical trace and false
                // before the base copy runs.
                if (!(source is BucketSignal))
                {
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical,
                        "BucketSignal.CopyFrom() - Source signal type does not match destination type");
                    return false;
                }

                // Whatever the base copy reports becomes this method's result.
                successful = base.CopyFrom(source);
            }
            return successful;
        }
    }
}
