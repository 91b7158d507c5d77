/*
 * Represents a sampled signal whose points are one int each by default, adding a scale value and a
 * packed flag to what DSPSignal stores. Every constructor forwards to the matching base
 * constructor and then sets the scale to 1.0 and packed to false. Because of that, Clone and
 * CopyFrom must carry these two fields over by hand, and both do so after the base data.
 */
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.DSPSignal
{
    public class ADCSignal : DSPSignal
    {		
        protected double m_ScaleValue;
        protected bool m_Packed;

        #region Constructors
		
		public ADCSignal() :
            base()
        {
            m_ScaleValue = 1.0;
            m_Packed = false; 
        }

        public ADCSignal(int numPoints) :
            base(numPoints)
        {
            m_ScaleValue = 1.0;
            m_Packed = false;
        }

        public ADCSignal(IMemoryPool memoryPool) :
            base(memoryPool)
        {
            m_ScaleValue = 1.0;
            m_Packed = false;
        }

        public ADCSignal(int numPoints, IMemoryPool memoryPool) :
            base(numPoints, memoryPool)
        {
            m_ScaleValue = 1.0;
            m_Packed = false;
        }

        public ADCSignal(int numPoints, IDataBuffer dataBuffer) :
            base(numPoints, dataBuffer)
        {
            m_ScaleValue = 1.0;
            m_Packed = false;
        }
		
        #endregion
        #region Protected Functions

        /// <summary>
        /// Each point takes a single data element, so a buffer of N points holds N values.
        /// </summary>
        internal override int DataElementsPerPoint
        {
            get { return 1; }
        }
        /// <summary>
        /// When no explicit type is given, the base class is told to store the samples as ints.
        /// </summary>
        protected override DataType DefaultDataType
        {
            get { return DataType.Int; }
        }

        #endregion
        #region Public Functions
        
        /// <summary>
        /// Casts the stored buffer to DataBuffer&lt;int&gt; and returns null when there is no
        /// buffer; when the buffer holds another type it logs a critical trace and still returns
        /// null rather than throwing.
        /// </summary>
        public DataBuffer<int> DefaultData
        {
           get
           {
               DataBuffer<int> data = null;
               try
               {
                   if(m_Data != null)
                   {
                      data = (DataBuffer<int>)m_Data;
                   }
               }
               catch
               {
                   PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "ADCSignal.DefaultDataBuffer() - Data buffer type does not equal default data type. Invalid cast");
               }
               return data;
           }

        }
        /// <summary>
        /// Another name for the base x-increment: reading or setting one reads or sets the other.
        /// </summary>
        public double SamplePeriod
        {
            get { return m_Xincrement; }
            set { m_Xincrement = value; }
        }
        public double ScaleValue
        {
            get { return m_ScaleValue; }
            set { m_ScaleValue = value; }
        }

        public bool Packed
        {
            get { return m_Packed; }
            set { m_Packed = value; }
        }

        /// <summary>
        /// Builds the copy through the parameterless constructor, clones the data buffer only when
        /// one exists, then copies point count, x-increment, packed flag and scale by hand; a
        /// source with no buffer gives a clone with no buffer.
        /// </summary>
        public override Signal Clone()
        {
            ADCSignal signal = new ADCSignal();

            if (m_Data != null)
            {
                signal.m_Data = m_Data.Clone();
            }
            
            signal.m_NumberOfPoints = m_NumberOfPoints;
            signal.m_Xincrement = m_Xincrement;
            signal.m_Packed = m_Packed;
            signal.m_ScaleValue = m_ScaleValue;

            return signal;
        }
        public override bool CopyFrom(Signal source)
        {
            bool success = true;

            if (this == source)
            {
                // don't copy
                return true;
            }

            // A source of any other signal type is rejected with a critical trace and leaves this
            // signal unchanged.
            if (!(source is ADCSignal))
            {
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "ADCSignal.CopyFrom() - Source signal type does not match destination type");
                return false;
            }

            success = base.CopyFrom(source);

            // The packed flag and scale are taken even when the base copy reported failure; only
            // the return value carries that result.
            m_Packed = ((ADCSignal)source).m_Packed;
            m_ScaleValue = ((ADCSignal)source).m_ScaleValue;
          
            return success;
        }
        #endregion
    }
}
