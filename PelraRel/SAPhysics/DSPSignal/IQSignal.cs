/*
 * Holds complex samples as two data elements per point, stored as double by default, and fills
 * them either from another signal of the same class or by converting integer ADC samples. CopyFrom
 * picks a path by source type: same-class sources go to the base copy, ADC sources are resized
 * into this signal and scaled into complex points with zero imaginary parts, and any other source
 * is logged and rejected. ADC conversion has a separate path for merged multi-buffer storage,
 * which works across active buffers 1, 2 and then 0 in a fixed order. Clone builds a fresh
 * instance carrying the cloned data, point count and step.
 */
using System;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace PelraRel.SAPhysics.DSPSignal
{
    public class IQSignal : DSPSignal
    {
        #region Constructors/Destructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public IQSignal() : base()
        {

        }

        public IQSignal(int numPoints) : base(numPoints)
        {

        }

        public IQSignal(IMemoryPool memoryPool) : base(memoryPool)
        {

        }

        public IQSignal(int numPoints, IMemoryPool memoryPool):
            base(numPoints, memoryPool)
        {

        }

        public IQSignal(int numPoints, IDataBuffer dataBuffer):
            base(numPoints, dataBuffer)
        {

        }

        #endregion

        #region Public Properties

        internal override int DataElementsPerPoint
        {
            get
            {
                // Each point is a real and an imaginary value, so the buffer holds two elements
                // per point.
                return 2;
            }
        }


        protected override DataType DefaultDataType
        {
            get { return DataType.Double; }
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
        #endregion

        #region Public Methods

        /// <summary>
        /// The copy is built with the default constructor, so only the data, point count and sample
        /// step carry over; a null buffer stays null in the clone.
        /// </summary>
        public override Signal Clone()
        {
            IQSignal signal = new IQSignal();

            // Copy vector
            if (m_Data != null)
            {
                signal.m_Data = m_Data.Clone();
            }

            // Copy other fields


            signal.m_NumberOfPoints = m_NumberOfPoints;
            signal.m_Xincrement = m_Xincrement;


            return signal;
        }

        public override bool CopyFrom(Signal source)
        {
            // Stays true when nothing needed copying or the copy succeeded; set false only after a
            // logged type mismatch.
            bool returnStatus = true;
            // Copying onto itself is detected by reference and changes nothing.
            if (this == source)
            {
            }
            else if (source is IQSignal)
            {
                returnStatus = base.CopyFrom(source);
            }
            else if (source is ADCSignal)
            {
                ADCSignal adcSource = source as ADCSignal;
                // The merged path needs an integer merged source and a double or float merged
                // destination; every other ADC combination uses the plain indexed path below.
                if ((adcSource.Data is MergedDataBuffer<int>) && (m_Data is MergedDataBuffer<double> || m_Data is MergedDataBuffer<float>))
                {
                    // Packed sources hold one integer per point; otherwise only every second
                    // integer is used, so 1000 unpacked integers give 500 complex points.
                    int numPdata = adcSource.Packed ? adcSource.NumberOfPoints : adcSource.NumberOfPoints / 2;


                    // The destination is resized to the new point count before any of its arrays
                    // are fetched, and the source's sample step is taken over.
                    Resize(numPdata);
                    NumberOfPoints = numPdata;
                    SamplePeriod = adcSource.SamplePeriod;

                    MergedDataBuffer<int> adcSourceBuf = adcSource.Data as MergedDataBuffer<int>;

                    switch (m_Data.DataType)
                    {
                        case DataType.Double:

                            MergedDataBuffer<double> mergedDataInDouble = m_Data as MergedDataBuffer<double>;
                            // time domain time series padded 512
                            int numPdataPad = numPdata / 2 + 512;
                            uint bInd;
                            // Buffers 1 and 2 of source and destination are switched together, and
                            // each receives numPdata / 2 + 512 complex points; for numPdata = 1024
                            // that is 1024 points, or 2048 doubles, written from the buffer's
                            // offset with zero imaginary parts.
                            for (bInd = 1; bInd < 3; bInd++)
                            {
                                adcSourceBuf.ActiveBuffer = mergedDataInDouble.ActiveBuffer = bInd;
                                int[] src;
                                double[] dst;

                                src = (int[])adcSourceBuf.Buffer;
                                dst = (double[])mergedDataInDouble.Buffer;

                                for (int i = 0; i < numPdataPad; i++)
                                {
                                    // Source indexing follows the same packed rule as the point
                                    // count.
                                    int srcIndex = adcSource.Packed ? i : i * 2;
                                    dst[2 * i + mergedDataInDouble.Offset] = src[srcIndex + adcSourceBuf.Offset] * adcSource.ScaleValue;
                                    dst[2 * i + 1 + mergedDataInDouble.Offset] = 0.0;
                                }
                            }
                            
                            // Buffer 0 is filled only after both converted buffers: its first
                            // numPdata values come from buffer 1 and the next numPdata from buffer
                            // 2, so with numPdata = 1024 it receives 2048 values, each run read
                            // from the start of its buffer's offset.
                            mergedDataInDouble.ActiveBuffer = 0;
                            double[] dstReal = (double[])mergedDataInDouble.Buffer;
                            int dstRealOff = mergedDataInDouble.Offset;
                            
                            mergedDataInDouble.ActiveBuffer = 1;
                            double[] FFTp = (double[])mergedDataInDouble.Buffer;
                            int FFTpOff = mergedDataInDouble.Offset;

                            mergedDataInDouble.ActiveBuffer = 2;
                            double[] FFTn = (double[])mergedDataInDouble.Buffer;
                            int FFTnOff = mergedDataInDouble.Offset;
                           

                            for (int i = 0; i < numPdata; i++)
                            {
                                dstReal[i + dstRealOff] = FFTp[i + FFTpOff];
                                dstReal[i + numPdata + dstRealOff] = FFTn[i + FFTnOff];
                            }

                            break;

                        case DataType.Float:

                            // Same steps as the double case, with the scale factor narrowed to
                            // float once before the loops.
                            MergedDataBuffer<float> mergedDataInFloat = m_Data as MergedDataBuffer<float>;

                            // time domain time series padded 512
                            int numPdataPad2 = numPdata / 2 + 512;
                            float scaleVal = (float)adcSource.ScaleValue;
                            uint b;
                            for (b = 1; b < 3; b++)
                            {
                                adcSourceBuf.ActiveBuffer = mergedDataInFloat.ActiveBuffer = b;
                                int[] src = (int[])adcSourceBuf.Buffer;
                                float[] dst = (float[])mergedDataInFloat.Buffer;

                                for (int i = 0; i < numPdataPad2; i++)
                                {
                                    int srcIndex = adcSource.Packed ? i : i * 2;
                                    dst[2 * i + mergedDataInFloat.Offset] = src[srcIndex + adcSourceBuf.Offset] * scaleVal;
                                    dst[2 * i + 1 + mergedDataInFloat.Offset] = 0.0f;
                                }
                            }

                            mergedDataInFloat.ActiveBuffer = 0;
                            float[] dstRealIn = (float[])mergedDataInFloat.Buffer;
                            int dstRealInOff = mergedDataInFloat.Offset;

                            mergedDataInFloat.ActiveBuffer = 1;
                            float[] FFTpIn = (float[])mergedDataInFloat.Buffer;
                            int FFTpOffIn = mergedDataInFloat.Offset;

                            mergedDataInFloat.ActiveBuffer = 2;
                            float[] FFTnIn = (float[])mergedDataInFloat.Buffer;
                            int FFTnOffIn = mergedDataInFloat.Offset;

                            for (int i = 0; i < numPdata; i++)
                            {
                                dstRealIn[i + dstRealInOff] = FFTpIn[i + FFTpOffIn];
                                dstRealIn[i + numPdata + dstRealInOff] = FFTnIn[i + FFTnOffIn];
                            }

                            break;
                    }

                    
                }
                else
                {

                    // Non-merged buffers are addressed through the indexer, which places each
                    // point's real and imaginary parts by IndexerType rather than by raw offsets.
                    int numPointsToCopy = adcSource.Packed ? adcSource.NumberOfPoints : adcSource.NumberOfPoints / 2;

                    Resize(numPointsToCopy);
                    NumberOfPoints = numPointsToCopy;
                    SamplePeriod = adcSource.SamplePeriod;

                    switch (m_Data.DataType)
                    {
                        case DataType.Double:
                            // The source is cast to an integer buffer here; any other source
                            // element type makes the cast throw, and this method does not catch
                            // it.
                            DataBuffer<int> adcSourceBuf = (DataBuffer<int>)adcSource.Data;

                            DataBuffer<double> dataInDouble = (DataBuffer<double>)m_Data;
                            double localScale = adcSource.ScaleValue;
                            // The scale factor is read once into a local and applied to every real
                            // part; imaginary parts are set to zero.
                            for (int i = 0; i < numPointsToCopy; i++)
                            {
                                int srcIndex = adcSource.Packed ? i : i * 2;
                                dataInDouble[i, IndexerType.ComplexReal] = adcSourceBuf[srcIndex] * localScale;
                                dataInDouble[i, IndexerType.ComplexImaginary] = 0.0;
                            }
                            break;

                        case DataType.Float:
                            DataBuffer<int> adcSourceBuf2 = (DataBuffer<int>)adcSource.Data;

                            DataBuffer<float> dataInFloat = (DataBuffer<float>)m_Data;

                            // Float destinations take the scale narrowed to float once before the
                            // loop.
                            float localScaleF = (float)adcSource.ScaleValue;
                            for (int i = 0; i < numPointsToCopy; i++)
                            {
                                int srcIndex = adcSource.Packed ? i : i * 2;
                                dataInFloat[i, IndexerType.ComplexReal] = adcSourceBuf2[srcIndex] * localScaleF;
                                dataInFloat[i, IndexerType.ComplexImaginary] = 0.0f;
                            }
                            break;

                        default:
                            // Any other destination element type is logged as critical and
                            // reported as false, after the resize, point count and sample step
                            // have already been changed.
                            PhysicsTrace.Trace(TraceEventType.Critical, "IQSignal.CopyFrom() - " +
                                "Destination data buffer type is invalid. Use double or float");
                            returnStatus = false;
                            break;

                    }
                }
            }
            else
            {

                // Sources that are neither IQSignal nor ADCSignal are left unread; the trace is
                // critical and the result false.
                PhysicsTrace.Trace(TraceEventType.Critical, "IQSignal.CopyFrom() - " +
                    "Source signal type does not match destination type");
                returnStatus = false;

            }


            return returnStatus;

        }


        #endregion
    }
}
