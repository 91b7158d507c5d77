/*
 * Wraps caller-supplied completion and new-data event handlers in shim objects whose methods are
 * what the event source actually invokes. EventShim exposes only the two buffer-free factories and
 * hands them on to EventShim1, whose Create overloads build one shim per call and return a
 * delegate bound to that shim. When a new-data event comes from a remoting transparent proxy, the
 * shim pulls the detector samples and any scan times through chunk streams into newly allocated
 * local arrays. It then attaches those arrays to the event args and calls the wrapped handler.
 * Events from a local sender, and all completion events, are forwarded without copying.
 */
using System;
using System.Collections.Generic;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.TDSBuckets
{
    public class EventShim : PelraRel.Physics.PhysicsResultShim
    {
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            // Passes straight through to the matching EventShim1 overload, so both classes produce
            // the same kind of delegate.
            return PelraRel.SAPhysics.TDSBuckets.EventShim1.Create(target);
        }

        public static NewDataEventHandler Create(NewDataEventHandler target)
        {
            return PelraRel.SAPhysics.TDSBuckets.EventShim1.Create(target);
        }
    }

    public class EventShim1 : PelraRel.Physics.PhysicsResultShim1
    {
        /// <summary>
        /// Holds the caller's four double buffers for data1 to data4 in slots 0 to 3, and only when
        /// a double overload built the shim. It stays null for the buffer-free and float overloads.
        /// </summary>
        private double[][] m_DataBuffers;
        /// <summary>
        /// The float counterpart of the double buffers; an instance sets at most one of the two.
        /// </summary>
        private float[][] m_DataBuffersFloat;
        /// <summary>
        /// The double and float variants share the offsets and lengths, so slot i here, in the
        /// lengths and in whichever buffer array is set all describe the same caller buffer.
        /// </summary>
        private int[] m_DataOffsets; 
        private int[] m_DataLengths;

        /// <summary>
        /// Starts null and gets exactly one target through +=. A null target leaves it null, so
        /// invoking it in a shim method throws NullReferenceException.
        /// </summary>
        private CompleteEventHandler m_CompleteEvent;
        private NewDataEventHandler m_NewDataEvent;

        private EventShim1 (CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }
        private EventShim1 (NewDataEventHandler newDataEvent)
        {
            m_NewDataEvent += newDataEvent;
        }
       
        private EventShim1 (CompleteEventHandler completeEvent,  
            double[] data1Buffer, int data1Offset, int data1Length,  
            double[] data2Buffer, int data2Offset, int data2Length,  
            double[] data3Buffer, int data3Offset, int data3Length,  
            double[] data4Buffer, int data4Offset, int data4Length)
        {
            m_CompleteEvent += completeEvent;
            // The element order fixes the slot index, data1 at 0 through data4 at 3. The offset
            // and length arrays below use the same order.
            m_DataBuffers = new double[][] { data1Buffer, data2Buffer, data3Buffer, data4Buffer, };
            m_DataOffsets = new int[] { data1Offset, data2Offset, data3Offset, data4Offset, };
            m_DataLengths = new int[] { data1Length, data2Length, data3Length, data4Length, };
        }
        private EventShim1(CompleteEventHandler completeEvent,  
            float[] data1Buffer, int data1Offset, int data1Length,  
            float[] data2Buffer, int data2Offset, int data2Length,  
            float[] data3Buffer, int data3Offset, int data3Length,  
            float[] data4Buffer, int data4Offset, int data4Length)
        {
            m_CompleteEvent += completeEvent;
            m_DataBuffersFloat = new float[][] { data1Buffer, data2Buffer, data3Buffer, data4Buffer, };
            m_DataOffsets = new int[] { data1Offset, data2Offset, data3Offset, data4Offset, };
            m_DataLengths = new int[] { data1Length, data2Length, data3Length, data4Length, };
        }
        private EventShim1(NewDataEventHandler newDataEvent,  
            double[] data1Buffer, int data1Offset, int data1Length,  
            double[] data2Buffer, int data2Offset, int data2Length,  
            double[] data3Buffer, int data3Offset, int data3Length,  
            double[] data4Buffer, int data4Offset, int data4Length)
        {
            m_NewDataEvent += newDataEvent;
            m_DataBuffers = new double[][] { data1Buffer, data2Buffer, data3Buffer, data4Buffer, };
            m_DataOffsets = new int[] { data1Offset, data2Offset, data3Offset, data4Offset, };
            m_DataLengths = new int[] { data1Length, data2Length, data3Length, data4Length, };
        }
        private EventShim1(NewDataEventHandler newDataEvent,  
            float[] data1Buffer, int data1Offset, int data1Length,  
            float[] data2Buffer, int data2Offset, int data2Length,  
            float[] data3Buffer, int data3Offset, int data3Length,  
            float[] data4Buffer, int data4Offset, int data4Length)
        {
            m_NewDataEvent += newDataEvent;
            m_DataBuffersFloat = new float[][] { data1Buffer, data2Buffer, data3Buffer, data4Buffer, };
            m_DataOffsets = new int[] { data1Offset, data2Offset, data3Offset, data4Offset, };
            m_DataLengths = new int[] { data1Length, data2Length, data3Length, data4Length, };
        }

            

        public void CompleteEventShim(object sender, object outputs) 
        {
            // Throws InvalidCastException when outputs does not implement ICompleteEventArgs; a
            // null outputs passes the cast and reaches the handler as null.
            ICompleteEventArgs outputs1 = ((ICompleteEventArgs)outputs);
            
            m_CompleteEvent(sender, outputs1);
        }
            

        public void NewDataEventShim(object sender, ref object outputs)
        {
            // IsTransparentProxy is true when sender is a proxy for an object living in another
            // app domain or process. Only then is data copied locally, and a local sender's args
            // reach the handler unchanged.
            if (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(sender))
            {
                // Prepare local buffers for the new data. We don't want to share the shim's buffer here because the user might keep the reference and modify it later.
                double[] detectorData = null;
                float[] detectorDataFloat = null;
                // The offset and length describe the region the buffer stream may write. Both
                // branches below set them to cover the whole array from index 0.
                int detectorDataOffset = 0;
                int detectorDataLength = 0;

                // Hookup the data streams to the remote buffers, when they are available.
                ITDSBucketsEventsAlgorithm trans = (ITDSBucketsEventsAlgorithm)sender;
                INewDataEventArgs1 newDataEventArgs = (INewDataEventArgs1)outputs;

                // Only the Double and Float formats fetch detector data. Any other format goes
                // straight to the scan-time step and leaves the args' detector fields as they
                // were.
                switch (newDataEventArgs.DataFormat)
                {
                    case DataFormat.Double:
                        if (detectorData == null)
                        {
                            // The array is sized by AcquisitionPoints, so 2048 acquisition points
                            // give a double[2048] that is filled from index 0.
                            detectorData = new double[newDataEventArgs.AcquisitionPoints];
                        }
                        else
                        {
                            System.Array.Resize(ref detectorData, newDataEventArgs.AcquisitionPoints);
                        }
                        detectorDataOffset = 0;
                        detectorDataLength = newDataEventArgs.AcquisitionPoints;

                        // The chunk stream gets its data by calling this lambda, which asks the
                        // remote sender for new-data chunks for these same args. The lambda
                        // captures trans and the args.
                        System.IO.Stream detectorDataChunkStream = new PhysicsChunkStream(() => trans.GetNewDataChunk(newDataEventArgs, 0), null);
                        System.IO.Stream detectorDataBufferStream = new PhysicsBufferStream<double>(detectorData, detectorDataOffset, detectorDataLength);

                        // Stream.CopyTo reads the chunk stream until it reports its end and writes
                        // each read into the buffer stream over detectorData. The local array is
                        // therefore filled before the args are changed.
                        detectorDataChunkStream.CopyTo(detectorDataBufferStream);
                        // The args now point at the local copy, so the handler works on an
                        // ordinary in-process array. The offset of 0 matches where the buffer
                        // stream started writing.
                        newDataEventArgs.setDetectorData(detectorData);
                        newDataEventArgs.setDetectorDataOffset(0);

                        break;

                    case DataFormat.Float:

                        if (detectorDataFloat == null)
                        {
                            detectorDataFloat = new float[newDataEventArgs.AcquisitionPoints];
                        }
                        else
                        {
                            System.Array.Resize(ref detectorDataFloat, newDataEventArgs.AcquisitionPoints);
                        }
                        // The float path writes starting at index 0 of the local array and
                        // reports that same offset back. Any change here has to keep the write
                        // position and the reported offset equal.
                        detectorDataOffset = 0;
                        detectorDataLength = newDataEventArgs.AcquisitionPoints;

                        // This follows the double branch but uses GetNewDataFloatChunk and a
                        // float-typed buffer stream over detectorDataFloat.
                        System.IO.Stream detectorDataChunkStreamFloat = new PhysicsChunkStream(() => trans.GetNewDataFloatChunk(newDataEventArgs, 0), null);
                        System.IO.Stream detectorDataBufferStreamFloat = new PhysicsBufferStream<float>(detectorDataFloat, detectorDataOffset, detectorDataLength);

                        detectorDataChunkStreamFloat.CopyTo(detectorDataBufferStreamFloat);
                        // The float array goes through setDetectorDataFloat, not setDetectorData,
                        // so the format the handler reads matches DataFormat.
                        newDataEventArgs.setDetectorDataFloat(detectorDataFloat);
                        newDataEventArgs.setDetectorDataOffset(detectorDataOffset);
                        
                        break;
                }
                // Scan times are fetched only when the args already carry a non-null ScanTimes,
                // and that value is then replaced by the local copy.
                if (newDataEventArgs.ScanTimes != null)
                {
                    // One long per scan line, so 512 scan lines give a long[512] written from
                    // index 0.
                    long[] scanTimes = new long[newDataEventArgs.NumberOfScanLines];

                    // Unlike the detector chunks, the scan-time chunks are requested from the
                    // sender without passing the args.
                    System.IO.Stream scanTimesChunkStream = new PhysicsChunkStream(() => trans.GetScanTimeChunk(), null);
                    System.IO.Stream scanTimesBufferStream = new PhysicsBufferStream<long>(scanTimes, 0, newDataEventArgs.NumberOfScanLines);

                    scanTimesChunkStream.CopyTo(scanTimesBufferStream);
                    newDataEventArgs.setScanTimes(scanTimes);
                    // The offset is 0 because the buffer stream above writes from the start of
                    // scanTimes.
                    newDataEventArgs.setScanTimeOffset(0);
                }

            }

            // This runs for remote and local senders alike, after any copying. Because outputs is
            // passed by ref, the handler can replace the args object and the event source sees the
            // replacement.
            m_NewDataEvent(sender, ref outputs);
        }
        
        // shim for Complete event without extra buffers
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            // Each call creates its own shim, and the returned delegate holds that instance, so
            // the shim lives as long as the delegate is subscribed.
            EventShim1 shim = new EventShim1(target);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        // shim for New data event without extra buffers
        public static NewDataEventHandler Create(NewDataEventHandler target)
        {
            // The delegate binds NewDataEventShim, so the proxy check and the copying run before
            // the target on every event.
            EventShim1 shim = new EventShim1(target);
            return new NewDataEventHandler(shim.NewDataEventShim);
        }

        // shim for Complete event with buffers
        public static CompleteEventHandler Create(CompleteEventHandler target, 
        double[] data1Buffer, int data1Offset, int data1Length, 
        double[] data2Buffer, int data2Offset, int data2Length, 
        double[] data3Buffer, int data3Offset, int data3Length, 
        double[] data4Buffer, int data4Offset, int data4Length)
        {
            // The constructor stores the array references themselves, so the shim and the caller
            // share the same four buffer objects.
            EventShim1 shim = new EventShim1(target, data1Buffer, data1Offset, data1Length, data2Buffer, data2Offset, data2Length, data3Buffer, data3Offset, data3Length, data4Buffer, data4Offset, data4Length);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }
        public static CompleteEventHandler Create(CompleteEventHandler target, 
        float[] data1Buffer, int data1Offset, int data1Length, 
        float[] data2Buffer, int data2Offset, int data2Length, 
        float[] data3Buffer, int data3Offset, int data3Length, 
        float[] data4Buffer, int data4Offset, int data4Length)
        {
            // This is the same as the double overload, but it fills the float buffer array and
            // leaves the double one null.
            EventShim1 shim = new EventShim1(target, data1Buffer, data1Offset, data1Length, data2Buffer, data2Offset, data2Length, data3Buffer, data3Offset, data3Length, data4Buffer, data4Offset, data4Length);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        // shim for New data event with buffers
        public static NewDataEventHandler Create(NewDataEventHandler target,  
        double[] data1Buffer, int data1Offset, int data1Length,  
        double[] data2Buffer, int data2Offset, int data2Length,  
        double[] data3Buffer, int data3Offset, int data3Length,  
        double[] data4Buffer, int data4Offset, int data4Length)
        {
            // This keeps the double buffers on a new-data shim, while NewDataEventShim still
            // writes remote data into arrays it allocates per event.
            EventShim1 shim = new EventShim1(target, data1Buffer, data1Offset, data1Length, data2Buffer, data2Offset, data2Length, data3Buffer, data3Offset, data3Length, data4Buffer, data4Offset, data4Length);
            return new NewDataEventHandler(shim.NewDataEventShim);
        }
        public static NewDataEventHandler Create(NewDataEventHandler target,  
        float[] data1Buffer, int data1Offset, int data1Length,  
        float[] data2Buffer, int data2Offset, int data2Length,  
        float[] data3Buffer, int data3Offset, int data3Length,  
        float[] data4Buffer, int data4Offset, int data4Length)
        {
            // This is the float buffer variant for new-data events, with the same slot order data1
            // to data4.
            EventShim1 shim = new EventShim1(target, data1Buffer, data1Offset, data1Length, data2Buffer, data2Offset, data2Length, data3Buffer, data3Offset, data3Length, data4Buffer, data4Offset, data4Length);
            return new NewDataEventHandler(shim.NewDataEventShim);
        }
    }
}
