/*
 * Wraps a CompleteEventHandler so that, when the completing sender is a transparent remoting
 * proxy, the data for four detector slots is pulled from the sender chunk by chunk and stored on
 * the event arguments before the wrapped handler runs. A caller gets the wrapping delegate from
 * one of the Create methods and can pass its own double or float buffers, each with an offset and
 * length. Those buffers are kept on the shim instance and reused on every later invocation. Slots
 * without a caller buffer get a fresh array sized from the event's data point count. For any other
 * sender the arguments pass through unchanged.
 */
using System;
using System.IO;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCTimeDomain
{
    /// <summary>
    /// Entry point that forwards to EventShim1 with no caller-supplied buffers, so every slot gets
    /// a newly allocated array on each proxied completion.
    /// </summary>
    public class EventShim : PhysicsResultShim
    {
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            return EventShim1.Create(target);
        }
    }

    /// <summary>
    /// One instance is created per Create call and lives as the target of the returned delegate, so
    /// its buffer fields are shared by every invocation of that delegate.
    /// </summary>
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// Matches the four entries in each buffer array and the cases 0 to 3 in the slot switches;
        /// a larger value would index past those arrays and fall through both switches.
        /// </summary>
        static int m_MaxNumDetectors = 4;

        /// <summary>
        /// Only one of these two is set, by whichever constructor ran; the other stays null, so a
        /// completion in the other format allocates new arrays for all four slots.
        /// </summary>
        double[][] m_DataBuffers = null;
        float[][] m_DataBuffersFloat = null;
        /// <summary>
        /// Parallel to the buffer arrays by slot index and read only when that slot's buffer is
        /// non-null.
        /// </summary>
        int[] m_DataOffsets = null;
        int[] m_DataLengths = null;

        /// <summary>
        /// Invoked directly at the end of CompleteEventShim, so the target passed to Create must
        /// not be null.
        /// </summary>
        CompleteEventHandler m_CompleteEvent;
        EventShim1(CompleteEventHandler completeEvent)
        {
            this.m_CompleteEvent += completeEvent;
        }

        /// <summary>
        /// Captures four caller double buffers; a null entry makes that slot fall back to a fresh
        /// array.
        /// </summary>
        EventShim1(CompleteEventHandler completeEvent,
            double[] data1Buffer, int data1Offset, int data1Length,
            double[] data2Buffer, int data2Offset, int data2Length,
            double[] data3Buffer, int data3Offset, int data3Length,
            double[] data4Buffer, int data4Offset, int data4Length)
        {
            this.m_CompleteEvent += completeEvent;
            m_DataBuffers = new double[][] { data1Buffer, data2Buffer, data3Buffer, data4Buffer };
            m_DataOffsets = new int[] { data1Offset, data2Offset, data3Offset, data4Offset };
            m_DataLengths = new int[] { data1Length, data2Length, data3Length, data4Length };
        }

        /// <summary>
        /// Float counterpart of the double constructor; it leaves m_DataBuffers null.
        /// </summary>
        EventShim1(CompleteEventHandler completeEvent,
            float[] data1Buffer, int data1Offset, int data1Length,
            float[] data2Buffer, int data2Offset, int data2Length,
            float[] data3Buffer, int data3Offset, int data3Length,
            float[] data4Buffer, int data4Offset, int data4Length)
        {
            this.m_CompleteEvent += completeEvent;
            m_DataBuffersFloat = new float[][] { data1Buffer, data2Buffer, data3Buffer, data4Buffer };
            m_DataOffsets = new int[] { data1Offset, data2Offset, data3Offset, data4Offset };
            m_DataLengths = new int[] { data1Length, data2Length, data3Length, data4Length };
        }


        /// <summary>
        /// outputs must implement ICompleteEventArgs or the cast throws InvalidCastException before
        /// the wrapped handler is reached.
        /// </summary>
        public void CompleteEventShim(object sender, object outputs)
        {
            ICompleteEventArgs args = (ICompleteEventArgs)outputs;

            // Only a proxied sender has its data fetched here; a local sender's arguments go
            // straight to the wrapped handler.
            if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(sender))
            {
                double[] dataBuffer = null;
                float[] dataBufferFloat = null;
                int dataOffset = 0;
                int dataLength = 0;

                // Casting the proxy to the algorithm interface lets the chunk lambdas call back
                // into it once per slot.
                IEMCTimeDomainEventsAlgorithm algo = (IEMCTimeDomainEventsAlgorithm)sender;

                // The slot index selects both the caller buffer and the setter pair that receives
                // the result.
                for (int ind = 0; ind < m_MaxNumDetectors; ind++)
                {
                    switch (args.DataFormat)
                    {
                        case DataFormat.Double:
                            {
                                // Example: with a caller buffer of offset 16 and length 1024 in
                                // slot 0, the copy writes into elements 16 through 1039 and args
                                // records that same buffer and offset 16.
                                if (m_DataBuffers != null && m_DataBuffers[ind] != null)
                                {
                                    dataBuffer = m_DataBuffers[ind];
                                    dataOffset = m_DataOffsets[ind];
                                    dataLength = m_DataLengths[ind];
                                }
                                else
                                {
                                    // Example: with EMCDataPoints of 1024 and no caller buffer, a
                                    // new double[1024] is filled from offset 0 across all 1024
                                    // elements.
                                    dataBuffer = new double[args.EMCDataPoints];
                                    dataOffset = 0;
                                    dataLength = args.EMCDataPoints;
                                }

                                // The lambda fetches a chunk for this slot whenever the stream
                                // needs more data; CopyTo drains it into the target window of
                                // dataBuffer.
                                PhysicsChunkStream dataStream = new PhysicsChunkStream(
                                    () => { return algo.GetDataChunk(outputs, ind); });
                                PhysicsBufferStream<double> resultStream = new PhysicsBufferStream<double>(dataBuffer, dataOffset, dataLength);
                                dataStream.CopyTo(resultStream);

                                // The buffer and offset are handed to args so the wrapped handler
                                // reads the data in place; the length is not passed on.
                                switch (ind)
                                {
                                    case 0:
                                        args.setData1(dataBuffer);
                                        args.setData1Offset(dataOffset);
                                        break;
                                    case 1:
                                        args.setData2(dataBuffer);
                                        args.setData2Offset(dataOffset);
                                        break;
                                    case 2:
                                        args.setData3(dataBuffer);
                                        args.setData3Offset(dataOffset);
                                        break;
                                    case 3:
                                        args.setData4(dataBuffer);
                                        args.setData4Offset(dataOffset);
                                        break;
                                }
                            }
                            break;
                        case DataFormat.Float:
                            {
                                // Same selection as the double path, using the float buffer set
                                // with the shared offset and length arrays.
                                if (m_DataBuffersFloat != null && m_DataBuffersFloat[ind] != null)
                                {
                                    dataBufferFloat = m_DataBuffersFloat[ind];
                                    dataOffset = m_DataOffsets[ind];
                                    dataLength = m_DataLengths[ind];
                                }
                                else
                                {
                                    dataBufferFloat = new float[args.EMCDataPoints];
                                    dataOffset = 0;
                                    dataLength = args.EMCDataPoints;
                                }

                                // Uses GetDataFloatChunk so the float slots are fetched in float
                                // form rather than double.
                                PhysicsChunkStream dataStream = new PhysicsChunkStream(
                                    () => { return algo.GetDataFloatChunk(outputs, ind); });
                                PhysicsBufferStream<float> resultStream = new PhysicsBufferStream<float>(dataBufferFloat, dataOffset, dataLength);
                                dataStream.CopyTo(resultStream);

                                switch (ind)
                                {
                                    case 0:
                                        args.setData1Float(dataBufferFloat);
                                        args.setData1Offset(dataOffset);
                                        break;
                                    case 1:
                                        args.setData2Float(dataBufferFloat);
                                        args.setData2Offset(dataOffset);
                                        break;
                                    case 2:
                                        args.setData3Float(dataBufferFloat);
                                        args.setData3Offset(dataOffset);
                                        break;
                                    case 3:
                                        args.setData4Float(dataBufferFloat);
                                        args.setData4Offset(dataOffset);
                                        break;
                                }
                            }
                            break;
                        // For an unrecognised format every slot is cleared to null buffers and
                        // zero offsets; this runs once per loop pass, so the clearing repeats four
                        // times with the same result.
                        default:
                            {
                                args.setData1(null);
                                args.setData1Float(null);
                                args.setData1Offset(0);
                                args.setData2(null);
                                args.setData2Float(null);
                                args.setData2Offset(0);
                                args.setData3(null);
                                args.setData3Float(null);
                                args.setData3Offset(0);
                                args.setData4(null);
                                args.setData4Float(null);
                                args.setData4Offset(0);
                            }
                            break;
                    }
                }


            }

            // Runs for proxied and local senders alike, after any slot data has been stored on
            // args.
            m_CompleteEvent(sender, args);
        }

        /// <summary>
        /// Returns a delegate bound to a new shim; the caller subscribes this delegate in place of
        /// its own handler.
        /// </summary>
        static public CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        /// <summary>
        /// Keeps the four double buffers on the shim, so each proxied completion overwrites the
        /// same windows; data from an earlier event must be read before the next one fires.
        /// </summary>
        static public CompleteEventHandler Create(CompleteEventHandler target,
            double[] data1Buffer, int data1Offset, int data1Length,
            double[] data2Buffer, int data2Offset, int data2Length,
            double[] data3Buffer, int data3Offset, int data3Length,
            double[] data4Buffer, int data4Offset, int data4Length)
        {
            EventShim1 shim = new EventShim1(target,
            data1Buffer, data1Offset, data1Length,
            data2Buffer, data2Offset, data2Length,
            data3Buffer, data3Offset, data3Length,
            data4Buffer, data4Offset, data4Length);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        /// <summary>
        /// Float counterpart; with these buffers, a completion in Double format still allocates new
        /// double arrays because m_DataBuffers stays null.
        /// </summary>
        static public CompleteEventHandler Create(CompleteEventHandler target,
            float[] data1Buffer, int data1Offset, int data1Length,
            float[] data2Buffer, int data2Offset, int data2Length,
            float[] data3Buffer, int data3Offset, int data3Length,
            float[] data4Buffer, int data4Offset, int data4Length)
        {
            EventShim1 shim = new EventShim1(target,
            data1Buffer, data1Offset, data1Length,
            data2Buffer, data2Offset, data2Length,
            data3Buffer, data3Offset, data3Length,
            data4Buffer, data4Offset, data4Length);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

    }
}
