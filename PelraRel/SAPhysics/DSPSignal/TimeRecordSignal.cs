using System;
using System.Linq;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.DSPSignal
{
    /// <summary>
    /// Time Record signal contains one block of data acquired utilizing a single acquisition session and analog tuning setting.
    /// </summary>
    public class TimeRecordSignal : DSPSignal
    {
        /// <summary>
        /// Default constructor. Composes TimeRecord signal instance with zero allocated buffers.
        /// </summary>
        public TimeRecordSignal() 
            : base() 
        {
        }

        /// <summary>
        /// Optional constructor. Composes TimeRecord signal instance with requested data buffer. 
        /// Note. Allocated memory could not be shared between several signals. 
        /// Use different constructor with shared pool if intention to share allocated memory between different signals
        /// </summary>
        /// <param name="numPoints">Length of the requested Signal</param>
        public TimeRecordSignal(int numPoints) : base(numPoints) 
        {
        }

        /// <summary>
        /// Optional constructor. Composes TimeRecord signal instance 
        /// </summary>
        /// <param name="memoryPool">Shared pool to create buffers from for data on the given Signal instance </param>
        public TimeRecordSignal(IMemoryPool memoryPool) : base(memoryPool)
        {
        }

        /// <summary>
        /// Optional constructor. Composes TimeRecord signal instance with requested data buffer 
        /// </summary>
        /// <param name="numPoints">Length of the requested Signal</param>
        /// <param name="memoryPool">Shared pool to create buffers from for data on the given Signal instance </param>
        public TimeRecordSignal(int numPoints, IMemoryPool memoryPool) : base(numPoints, memoryPool)
        {
        }

        /// <summary>
        /// Optional constructor. Composes TimeRecord signal instance with requested data buffer 
        /// </summary>
        /// <param name="numPoints">Length of the requested Signal</param>
        /// <param name="dataBuffer">Buffer with data for the given Signal instance </param>
        public TimeRecordSignal(int numPoints, IDataBuffer dataBuffer) : base(numPoints, dataBuffer)
        {
        }

        /// <summary>
        /// Internal Signal property. Used to filter out signals not containing IQ data.
        /// </summary>
        internal override int DataElementsPerPoint
        {
            // Each point holds one real sample rather than an I/Q pair.
            get { return 1; }
        }

        /// <summary>
        /// Internal Signal property. Use to request default data type of the given Signal.
        /// </summary>
        protected override DataType DefaultDataType
        {
            get { return DataType.Double; }
        }

        /// <summary>
        /// Gets or sets the sample period of the data in the signal.
        /// </summary>
        public double SamplePeriod
        {
            // The sample period is kept as the X-axis increment between consecutive points.
            get { return this.m_Xincrement; }
            set { this.m_Xincrement = value; }
        }

        /// <summary>
        /// Memory management method. Clone creates new signal instance and copy all signal data to it.
        /// </summary>
        /// <returns>New instance of the same TimeRecordSignal having all data cloned (deep copy)</returns>
        public override Signal Clone()
        {
            // The constructor already allocates a buffer of the same length, so a source without
            // data still yields a clone with an allocated buffer.
            TimeRecordSignal newTimeRecordSignal = new TimeRecordSignal(this.m_NumberOfPoints);

            if (this.m_Data != null)
                newTimeRecordSignal.m_Data = this.m_Data.Clone();
            newTimeRecordSignal.m_NumberOfPoints = this.m_NumberOfPoints;
            newTimeRecordSignal.m_Xincrement = this.m_Xincrement;
            
            return newTimeRecordSignal;
        }

        /// <summary>
        /// Memory management method. Copies all signal data to this instance.
        /// </summary>
        /// <param name="source">Reference to the source TimeRecordSignal or ADCSignal instance to copy data from. 
        /// Types of signals should match to make it happen</param>
        /// <returns>Returns 'true' if success and 'false' if Data Buffers are incompatible and could not be copied</returns>
        public override bool CopyFrom(Signal source)
        {
            bool result = true;
            // Copying a signal onto itself does nothing and reports success.
            if (this != source)
            {
                // An ADC source is not copied as-is. Its raw Int32 samples are multiplied by its
                // ScaleValue into this signal's own double or float buffer, e.g. a raw 1000 with
                // scale 0.0005 becomes 0.5.
                if (source is ADCSignal)
                {
                    ADCSignal adcSrc = source as ADCSignal;
                    int numPoints = adcSrc.NumberOfPoints;

                    // Size and sample period are set before the data type is checked, so a false
                    // return from the default branch still leaves this signal resized to the
                    // source length.
                    this.Resize(numPoints);
                    this.NumberOfPoints = numPoints;
                    this.SamplePeriod = adcSrc.SamplePeriod;

                    switch ( m_Data.DataType )
                    {
                        case DataType.Double:
                            {
                                // The explicit cast throws InvalidCastException unless the ADC
                                // data is an Int32 buffer.
                                DataBuffer<Int32> adcInt32 = (DataBuffer<Int32>)(adcSrc.Data);
                                DataBuffer<double> adcDouble = (DataBuffer<double>)(m_Data);
                                double scale = adcSrc.ScaleValue;

                                for (int i = 0; i < numPoints; i++)
                                {
                                    adcDouble[i] = adcInt32[i] * scale;
                                }
                            }
                            break;

                        case DataType.Float:
                            {
                                DataBuffer<Int32> adcInt32 = (DataBuffer<Int32>)(adcSrc.Data);
                                DataBuffer<float> adcFloat = (DataBuffer<float>)(m_Data);
                                // The scale is narrowed to float once, and each product is
                                // computed in float, so raw values above 2^24 lose low-order
                                // precision.
                                float scale = (float)adcSrc.ScaleValue;

                                for (int i = 0; i < numPoints; i++)
                                {
                                    adcFloat[i] = adcInt32[i] * scale;
                                }
                            }
                            break;

                        default:
                            PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "IQSignal.CopyFrom() - Destination data buffer type is invalid. Use double or float");
                            result = false;
                            break;
                    }
                }
                else if (source is TimeRecordSignal)
                {
                    // For a TimeRecordSignal source, the base class copy is used and its result is
                    // returned as is.
                    result = base.CopyFrom(source);
                }
                else
                {
                    PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Critical, "TimeRecordSignal.CopyFrom() - Source signal type does not match destination type");
                    result = false;
                }
            }
            return result;
        }
    }
}
