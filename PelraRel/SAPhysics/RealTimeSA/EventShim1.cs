/*
 * Wraps result event handlers so that, when the sender is a remoting transparent proxy, the result
 * data is pulled from it in chunks and placed into the event args before the target runs.
 * In-process senders pass their args through unchanged. Each static Create builds a private
 * instance holding one target and returns a delegate bound to the matching shim method. Completion
 * data split over several events is gathered into arrays in two static tables that all instances
 * share, keyed by an index, and is delivered in one call on the last chunk.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;
using System.IO.Compression;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.RealTimeSA
{
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// Shared by every instance and keyed by m_FinalDataArrayIndex, so shims created with the
        /// same index fill the same double array. An array stays in the table after delivery and is
        /// reused by later acquisitions.
        /// </summary>
        static Hashtable m_FinalDataArrays = new Hashtable();
        /// <summary>
        /// Float counterpart of m_FinalDataArrays, filled by ChunkFloats and keyed by the same
        /// index in a separate table.
        /// </summary>
        static Hashtable m_FinalDataFloatArrays = new Hashtable();

        private CompleteEventHandler m_CompleteEvent;
        private NewPersistenceDataEventHandler m_NewPersistenceDataEvent;
        private NewSpectrumDataEventHandler m_NewSpectrumDataEvent;
        private NewSpectrogramDataEventHandler m_NewSpectrogramDataEvent;
        private NewPowerVsTimeDataEventHandler m_NewPowerVsTimeDataEvent;
        private NewRealTimePowerVsTimeDataEventHandler m_NewRealTimePowerVsTimeDataEvent;

        private StreamingEventHandler m_StreamingEvent;

        /// <summary>
        /// Caller-supplied histogram target; when it is null, NewPersistenceDataEventShim allocates
        /// a new array for each event.
        /// </summary>
        private int[] m_ClientBuffer;
        private int m_ClientOffset;
        private int m_ClientLength;
        /// <summary>
        /// Slots are 0 average, 1 peak, 2 pit and 3 sample, matching the trace index in
        /// NewSpectrumDataEventShim; a null table or a null slot makes that trace use a new array.
        /// </summary>
        private double[][] m_SpectrumTraceBuffer;
        private int[] m_SpectrumTraceOffset;
        private int[] m_SpectrumTraceLength;

        /// <summary>
        /// Write positions into the shared final arrays; they carry over between the chunk events
        /// of one acquisition and restart at chunk index 0.
        /// </summary>
        private int m_DestIndex;
        private int m_DestIndexFloat;
        /// <summary>
        /// Key into the static tables; it stays 0 unless the Create overload with arrayListIndex is
        /// used.
        /// </summary>
        private int m_FinalDataArrayIndex;

        private EventShim1(CompleteEventHandler completeEvent)
        {
            // Using += on the still-null field simply stores the delegate.
            m_CompleteEvent += completeEvent;
            m_FinalDataArrayIndex = 0;
        }
        private EventShim1(CompleteEventHandler completeEvent, int arrayListIndex)
        {
            m_CompleteEvent += completeEvent;
            m_FinalDataArrayIndex = arrayListIndex;
        }
        private EventShim1(NewPersistenceDataEventHandler newPersistenceDataEvent)
        {
            m_ClientBuffer = null;
            m_NewPersistenceDataEvent += newPersistenceDataEvent;
        }
        private EventShim1(
            NewPersistenceDataEventHandler newPersistenceDataEvent,
            int[] buffer,
            int offset,
            int length)
        {
            m_ClientBuffer = buffer;
            m_ClientOffset = offset;
            m_ClientLength = length;
            m_NewPersistenceDataEvent += newPersistenceDataEvent;
        }
        private EventShim1(NewSpectrumDataEventHandler newSpectrumDataEvent)
        {
            m_NewSpectrumDataEvent += newSpectrumDataEvent;
        }
        private EventShim1(NewSpectrumDataEventHandler newSpectrumDataEvent,
            double[] averageBuffer, int averageOffset, int averageLength,
            double[] peakBuffer, int peakOffset, int peakLength,
            double[] pitBuffer, int pitOffset, int pitLength,
            double[] sampleBuffer, int sampleOffset, int sampleLength)
        {
            m_NewSpectrumDataEvent += newSpectrumDataEvent;
            m_SpectrumTraceBuffer = new double[4][]
                { averageBuffer, peakBuffer, pitBuffer, sampleBuffer };
            m_SpectrumTraceOffset = new int[4]
                { averageOffset, peakOffset, pitOffset, sampleOffset };
            m_SpectrumTraceLength = new int[4]
                { averageLength, peakLength, pitLength, sampleLength };
        }
        private EventShim1(NewSpectrogramDataEventHandler newSpectrogramDataEvent)
        {
            m_NewSpectrogramDataEvent += newSpectrogramDataEvent;
        }
        private EventShim1(NewPowerVsTimeDataEventHandler newPowerVsTimeDataEvent)
        {
            m_NewPowerVsTimeDataEvent += newPowerVsTimeDataEvent;
        }
        private EventShim1(NewRealTimePowerVsTimeDataEventHandler newRealTimePowerVsTimeDataEvent)
        {
            m_NewRealTimePowerVsTimeDataEvent += newRealTimePowerVsTimeDataEvent;
        }
        private EventShim1(StreamingEventHandler streamingEvent)
        {
            m_StreamingEvent += streamingEvent;
        }
        public void CompleteEventShim(object sender, object outputs)
        {
            ICompleteEventArgs args = (ICompleteEventArgs)outputs;
            // Double data is gathered across chunks only when the sender is a transparent proxy
            // and more than one chunk is expected; otherwise the args go straight to the target.
            if (args.Data != null)
            {
                if (RemotingServices.IsTransparentProxy(sender)
                    && args.ChunkCount > 1)
                {
                    // Sized for two values per acquisition point, e.g. 1000 points need 2000
                    // doubles. This runs on every chunk, but it allocates only when the stored
                    // array is missing or too small.
                    AllocateFinalDataArrayIfNeeded(args.AcquisitionPoints * 2);
                    ChunkDoubles(sender, args);
                }
                else
                    m_CompleteEvent(sender, args);
            }
            else if (args.DataFloat != null)
            {
                // Float data is gathered whenever more than one chunk is expected, whether or not
                // the sender is remote.
                if (args.ChunkCount > 1)
                {
                    AllocateFinalDataFloatArrayIfNeeded(args.AcquisitionPoints * 2); 
                    ChunkFloats(sender, args);
                }
                else
                    m_CompleteEvent(sender, args);
            }
            else
                m_CompleteEvent(sender, args);
        }
        public void NewPersistenceDataEventShim(object sender, object outputs)
        {
            // For remote senders the histogram in the args is replaced with decompressed data from
            // the algorithm before the same args are raised to the target.
            INewPersistenceDataEventArgs2 args = (INewPersistenceDataEventArgs2)outputs;
            if (RemotingServices.IsTransparentProxy(sender))
            {
                IRealTimeSAEventsAlgorithm algo = (IRealTimeSAEventsAlgorithm)sender;

                int[] buffer;
                int offset, length;
                // With a client buffer the data goes to its offset. Otherwise a new array holds
                // AmplitudeBins × FrequencyBins ints starting at 0, e.g. 100 × 801 = 80100.
                if (m_ClientBuffer != null)
                {
                    buffer = m_ClientBuffer;
                    offset = m_ClientOffset;
                    length = m_ClientLength;
                }
                else
                {
                    buffer = new int[args.AmplitudeBins * args.FrequencyBins];
                    offset = 0;
                    length = args.AmplitudeBins * args.FrequencyBins;
                }

                // The chunk stream is built on a delegate that asks the remote algorithm for
                // Deflate-compressed chunks. The DeflateStream decompresses them as CopyTo reads
                // and writes into the int buffer stream.
                PhysicsChunkStream inputStream =
                    new PhysicsChunkStream(() => algo.GetPersistenceDataChunk(CompressType.Deflate), null);
                PhysicsBufferStream<int> outputStream =
                    new PhysicsBufferStream<int>(buffer, offset, length);
                DeflateStream decompStream =
                    new DeflateStream(inputStream, CompressionMode.Decompress);
                decompStream.CopyTo(outputStream);
                // Closing the DeflateStream also closes the chunk stream it wraps, because it was
                // created without leaveOpen.
                decompStream.Close();

                // The offset is set together with the buffer so that a handler reading a client
                // buffer starts at the right element.
                args.setHistogram(buffer);
                args.setHistogramOffset(offset);
                m_NewPersistenceDataEvent(sender, args);
            }
            else
            {
                // In-process senders already carry the histogram in the args.
                m_NewPersistenceDataEvent(sender, args);
            }
        }
        public void NewSpectrumDataEventShim(object sender, object outputs)
        {
            NewSpectrumDataEventArgs args = (NewSpectrumDataEventArgs)outputs;

            if (RemotingServices.IsTransparentProxy(sender))
            {
                IRealTimeSAEventsAlgorithm algo = (IRealTimeSAEventsAlgorithm)sender;

                // Fetches the four detector traces in turn. Each uses its caller buffer if one was
                // given, or else a new array of FrequencyBins doubles.
                for (int traceIndex = 0; traceIndex < 4; traceIndex++)
                {
                    double[] buffer;
                    int offset, length;
                    if (m_SpectrumTraceBuffer != null && m_SpectrumTraceBuffer[traceIndex] != null)
                    {
                        buffer = m_SpectrumTraceBuffer[traceIndex];
                        offset = m_SpectrumTraceOffset[traceIndex];
                        length = m_SpectrumTraceLength[traceIndex];
                    }
                    else
                    {
                        buffer = new double[args.FrequencyBins];
                        offset = 0;
                        length = args.FrequencyBins;
                    }

                    // A for loop shares one variable across all iterations, so the lambda captures
                    // this per-iteration copy to keep the index it was built for.
                    int traceIndexLocal = traceIndex;
                    PhysicsChunkStream inputStream =
                        new PhysicsChunkStream(() => algo.GetSpectrumDataChunk(traceIndexLocal), null);
                    PhysicsBufferStream<double> outputStream =
                        new PhysicsBufferStream<double>(buffer, offset, length);
                    // Unlike the persistence path, spectrum chunks are copied without
                    // decompression.
                    inputStream.CopyTo(outputStream);

                    // The case order must match the buffer order set in the spectrum constructor:
                    // 0 average, 1 peak, 2 pit, 3 sample.
                    switch (traceIndex)
                    {
                        case 0:
                            args.setAverageDetectorTrace(buffer);
                            args.setAverageDetectorOffset(offset);
                            break;
                        case 1:
                            args.setPeakDetectorTrace(buffer);
                            args.setPeakDetectorOffset(offset);
                            break;
                        case 2:
                            args.setPitDetectorTrace(buffer);
                            args.setPitDetectorOffset(offset);
                            break;
                        case 3:
                            args.setSampleDetectorTrace(buffer);
                            args.setSampleDetectorOffset(offset);
                            break;
                    }
                }
            }
            // Raised for both remote and in-process senders; the trace arrays are filled only for
            // remote ones.
            m_NewSpectrumDataEvent(sender, args);
        }
        public void NewSpectrogramDataEventShim(object sender, ref object outputs)
        {
            NewSpectrogramDataEventArgs args = (NewSpectrogramDataEventArgs)outputs;

            // Spectrogram data requires no transformations if not remote
            if (RemotingServices.IsTransparentProxy(sender))
            {
                IRealTimeSAEventsAlgorithm algo = (IRealTimeSAEventsAlgorithm)sender;
                {
                    // One double per frequency bin per scan line, e.g. 801 bins × 50 lines = 40050
                    // values.
                    double[] buffer = new double[args.FrequencyBins * args.NumberOfScanLines];
                    int offset = 0;
                    int length = args.NumberOfScanLines * args.FrequencyBins;

                    // The using statements dispose both streams once the copy finishes.
                    using (PhysicsChunkStream inputStream =
                        new PhysicsChunkStream(() => algo.GetSpectrogramDataChunk(), null))
                    using (PhysicsBufferStream<double> outputStream =
                        new PhysicsBufferStream<double>(buffer, offset, length))
                        inputStream.CopyTo(outputStream);
                    args.setSpectrogramData(buffer);
                    args.setSpectrogramDataOffset(offset);
                }

                {
                    // One slice time per scan line, fetched in a second chunked transfer after the
                    // spectrogram data.
                    long[] buffer = new long[args.NumberOfScanLines];
                    int offset = 0;
                    int length = args.NumberOfScanLines;

                    using (PhysicsChunkStream inputStream =
                        new PhysicsChunkStream(() => algo.GetSpectrogramSliceTimeChunk(), null))
                    using (PhysicsBufferStream<long> outputStream =
                        new PhysicsBufferStream<long>(buffer, offset, length))
                        inputStream.CopyTo(outputStream);
                    args.setSliceTimes(buffer);
                    args.setSliceTimeOffset(offset);
                }
            }
            // args and outputs refer to the same object, so the arrays set above reach the
            // handler. Because outputs is passed by ref, the handler may replace it.
            m_NewSpectrogramDataEvent(sender, ref outputs);
        }
        public void NewPowerVsTimeDataEventShim(object sender, ref object outputs)
        {
            NewPowerVsTimeDataEventArgs args 
                = (NewPowerVsTimeDataEventArgs)outputs;

            // PvT data requires no transformations if not remote
            if (RemotingServices.IsTransparentProxy(sender))
            {
                IRealTimeSAEventsAlgorithm algo 
                    = (IRealTimeSAEventsAlgorithm)sender;
                // Optional: only senders that also implement IRealTimeSAEventsAlgorithm4 supply
                // scan durations, so a failed as-cast gives null instead of throwing.
                IRealTimeSAEventsAlgorithm4 algo4 
                    = sender as IRealTimeSAEventsAlgorithm4;

                {
                    // ScanLength values per scan line, e.g. 20 lines × 1000 points = 20000
                    // doubles.
                    double[] buffer = new double[args.NumberOfScanLines * 
                                                 args.ScanLength];
                    int offset = 0;
                    int length = args.NumberOfScanLines * args.ScanLength;

                    using (PhysicsChunkStream inputStream =
                      new PhysicsChunkStream(() => algo.GetPvTDataChunk(), null))
                    using (PhysicsBufferStream<double> outputStream =
                      new PhysicsBufferStream<double>(buffer, offset, length))
                        inputStream.CopyTo(outputStream);
                    args.setPvTData(buffer);
                    args.setPvTDataOffset(offset);
                }

                {
                    long[] buffer = new long[args.NumberOfScanLines];
                    int offset = 0;
                    int length = args.NumberOfScanLines;

                    using (PhysicsChunkStream inputStream =
                      new PhysicsChunkStream(() => algo.GetPvTSliceTimeChunk(), null))
                    using (PhysicsBufferStream<long> outputStream =
                      new PhysicsBufferStream<long>(buffer, offset, length))
                        inputStream.CopyTo(outputStream);
                    args.setSliceTimes(buffer);
                    args.setSliceTimeOffset(offset);
                }

                // Without the newer interface, scan durations are not fetched and the args keep
                // what they already held.
                if (algo4 != null)
                {
                    double[] buffer = new double[args.NumberOfScanLines];
                    int offset = 0;
                    int length = args.NumberOfScanLines;

                    using (PhysicsChunkStream inputStream =
                        new PhysicsChunkStream(() => algo4.GetPvtScanDurationsChunk(), null))
                    using (PhysicsBufferStream<double> outputStream =
                        new PhysicsBufferStream<double>(buffer, offset, length))
                        inputStream.CopyTo(outputStream);
                    args.setScanDurations(buffer);
                    args.setScanDurationsOffset(offset);
                }
            }
            m_NewPowerVsTimeDataEvent(sender, ref outputs);
        }
        public void NewRealTimePowerVsTimeDataEventShim(object sender, object outputs)
        {
            NewRealTimePowerVsTimeDataEventArgs args = (NewRealTimePowerVsTimeDataEventArgs)outputs;

            if (RemotingServices.IsTransparentProxy(sender))
            {
                IRealTimeSAEventsAlgorithm5 algo5 = sender as IRealTimeSAEventsAlgorithm5;
                if (algo5 != null)
                {
                    // A single scan of ScanLength values, unlike the multi-line buffer used for
                    // power-vs-time data.
                    double[] buffer = new double[args.ScanLength];
                    int offset = 0;
                    int length = args.ScanLength;

                    PhysicsChunkStream inputStream =
                        new PhysicsChunkStream(() => algo5.GetRealTimePvTDataChunk(), null);
                    PhysicsBufferStream<double> outputStream =
                        new PhysicsBufferStream<double>(buffer, offset, length);
                    inputStream.CopyTo(outputStream);
                    args.setPvTData(buffer);
                    args.setPvTDataOffset(offset);

                    m_NewRealTimePowerVsTimeDataEvent(sender, outputs);
                }
            }
            else
            {
                m_NewRealTimePowerVsTimeDataEvent(sender, outputs);
            }
        }
        /// <summary>
        /// Streaming events need no data transfer, so this only forwards to the target.
        /// </summary>
        public void StreamingEventShim(object sender, object args)
        {
            m_StreamingEvent(sender, args);
        }
        /// <summary>
        /// Each non-final chunk is appended after the data gathered so far. The last chunk copies
        /// only what is left to fill AcquisitionPoints × 2 values, swaps the gathered array into
        /// the args and raises the target once. Example: 1000 points arriving in chunks of 800, 800
        /// and 400 move m_DestIndex to 800 and then 1600, and the last copy writes 2000 − 1600 =
        /// 400 values.
        /// </summary>
        public void ChunkDoubles(object sender, ICompleteEventArgs args)
        {
            // Restarting at chunk 0 keeps a new acquisition from being appended after the previous
            // one.
            if (args.ChunkIndex == 0)
                m_DestIndex = 0;

            if (args.ChunkIndex == args.ChunkCount - 1)
            {
                int count = args.AcquisitionPoints * 2 - m_DestIndex;
                double[] finalData = ((double[])m_FinalDataArrays[m_FinalDataArrayIndex]);
                Array.Copy(args.Data,
                    0, finalData, m_DestIndex, count);
                // The gathered array can be longer than AcquisitionPoints × 2 if an earlier
                // acquisition on this index needed more. In that case older values remain past the
                // new end.
                args.setData(finalData);
                m_CompleteEvent(sender, args);
            }
            else
            {
                double[] finalData = ((double[])m_FinalDataArrays[m_FinalDataArrayIndex]);
                Array.Copy(args.Data,
                    0, finalData, m_DestIndex, args.Data.Length);
                m_DestIndex += args.Data.Length;
            }

        }
        /// <summary>
        /// Gathers chunks the same way as ChunkDoubles, but uses the float table and its own write
        /// position, so double and float acquisitions on one index do not move each other's
        /// positions.
        /// </summary>
        public void ChunkFloats(object sender, ICompleteEventArgs args)
        {
            if (args.ChunkIndex == 0)
                m_DestIndexFloat = 0;

            if (args.ChunkIndex == args.ChunkCount - 1)
            {
                int count = args.AcquisitionPoints * 2 - m_DestIndexFloat;
                float[] finalDataFloat = ((float[])m_FinalDataFloatArrays[m_FinalDataArrayIndex]);
                Array.Copy(args.DataFloat,
                    0, finalDataFloat, m_DestIndexFloat, count);
                args.setDataFloat(finalDataFloat);
                m_CompleteEvent(sender, args);
            }
            else
            {
                float[] finalDataFloat = ((float[])m_FinalDataFloatArrays[m_FinalDataArrayIndex]);
                Array.Copy(args.DataFloat,
                    0, finalDataFloat, m_DestIndexFloat, args.DataFloat.Length);
                m_DestIndexFloat += args.DataFloat.Length;
            }
        }
        /// <summary>
        /// Handles double data only. It allocates on chunk 0, appends every chunk in full,
        /// including the last one, and raises the target once on the last chunk. Single-chunk or
        /// in-process results go straight through.
        /// </summary>
        public void CompleteEventShimOld(object sender, object outputs)
        {
            if (((ICompleteEventArgs)outputs).ChunkCount > 1
                && RemotingServices.IsTransparentProxy(sender))
            {
                if (((ICompleteEventArgs)outputs).ChunkIndex == 0)
                {
                    AllocateFinalDataArrayIfNeeded(((ICompleteEventArgs)outputs).AcquisitionPoints * 2);
                    m_DestIndex = 0;
                }

                double[] finalData = ((double[])m_FinalDataArrays[m_FinalDataArrayIndex]);
                Array.Copy(((ICompleteEventArgs)outputs).Data,
                    0, finalData, m_DestIndex, ((ICompleteEventArgs)outputs).Data.Length);
                m_DestIndex += ((ICompleteEventArgs)outputs).Data.Length;

                if (((ICompleteEventArgs)outputs).ChunkIndex == ((ICompleteEventArgs)outputs).ChunkCount - 1)
                {
                    ((ICompleteEventArgs)outputs).setData(finalData);
                    m_CompleteEvent(sender, outputs);
                }
            }
            else
            {
                m_CompleteEvent(sender, outputs);
            }
        }
        /// <summary>
        /// Each Create builds a separate instance, so every wrapper has its own target and write
        /// positions. The returned delegate keeps that instance alive for as long as it is
        /// subscribed.
        /// </summary>
        new public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 c = new EventShim1(target);
            return new CompleteEventHandler(c.CompleteEventShim);
        }
        /// <summary>
        /// Wrappers whose chunked completions must not share a gathered array need distinct
        /// arrayListIndex values.
        /// </summary>
        new public static CompleteEventHandler Create(CompleteEventHandler target, int arrayListIndex)
        {
            EventShim1 c = new EventShim1(target, arrayListIndex);
            return new CompleteEventHandler(c.CompleteEventShim);
        }
        new public static NewPersistenceDataEventHandler Create(NewPersistenceDataEventHandler target)
        {
            EventShim1 c = new EventShim1(target);
            return new NewPersistenceDataEventHandler(c.NewPersistenceDataEventShim);
        }
        new public static NewPersistenceDataEventHandler Create(
            NewPersistenceDataEventHandler target,
            int[] buffer, int offset, int length)
        {
            EventShim1 c = new EventShim1(target, buffer, offset, length);
            return new NewPersistenceDataEventHandler(c.NewPersistenceDataEventShim);
        }
        new public static NewSpectrumDataEventHandler Create(NewSpectrumDataEventHandler target)
        {
            EventShim1 c = new EventShim1(target);
            return new NewSpectrumDataEventHandler(c.NewSpectrumDataEventShim);
        }
        new public static NewSpectrogramDataEventHandler Create(NewSpectrogramDataEventHandler target)
        {
            EventShim1 c = new EventShim1(target);
            return new NewSpectrogramDataEventHandler(c.NewSpectrogramDataEventShim);
        }
        new public static NewPowerVsTimeDataEventHandler Create(NewPowerVsTimeDataEventHandler target)
        {
            EventShim1 c = new EventShim1(target);
            return new NewPowerVsTimeDataEventHandler(c.NewPowerVsTimeDataEventShim);
        }
        new public static NewRealTimePowerVsTimeDataEventHandler Create(NewRealTimePowerVsTimeDataEventHandler target)
        {
            EventShim1 c = new EventShim1(target);
            return new NewRealTimePowerVsTimeDataEventHandler(c.NewRealTimePowerVsTimeDataEventShim);
        }
        new public static StreamingEventHandler Create(StreamingEventHandler target)
        {
            EventShim1 c = new EventShim1(target);
            return new StreamingEventHandler(c.StreamingEventShim);
        }
        /// <summary>
        /// Grows but never shrinks. A missing entry gets a new array, a shorter one is replaced,
        /// and a longer one is kept; e.g. after a 3000-value run, a 2000-value run reuses the
        /// 3000-element array. A replacement starts empty, so its earlier contents are lost.
        /// </summary>
        void AllocateFinalDataArrayIfNeeded(int length)
        {
            if (!m_FinalDataArrays.ContainsKey(m_FinalDataArrayIndex))
            {
                m_FinalDataArrays.Add(m_FinalDataArrayIndex,
                    new double[length]);
            }
            else if (((double[])m_FinalDataArrays[m_FinalDataArrayIndex]).Length < length)
            {
                m_FinalDataArrays.Remove(m_FinalDataArrayIndex);
                m_FinalDataArrays.Add(m_FinalDataArrayIndex,
                    new double[length]);
            }
        }
        /// <summary>
        /// Float counterpart with the same grow-only rule, keyed by the same index in its own
        /// table.
        /// </summary>
        void AllocateFinalDataFloatArrayIfNeeded(int length)
        {
            if (!m_FinalDataFloatArrays.ContainsKey(m_FinalDataArrayIndex))
            {
                m_FinalDataFloatArrays.Add(m_FinalDataArrayIndex,
                    new float[length]);
            }
            else if (((float[])m_FinalDataFloatArrays[m_FinalDataArrayIndex]).Length < length)
            {
                m_FinalDataFloatArrays.Remove(m_FinalDataArrayIndex);
                m_FinalDataFloatArrays.Add(m_FinalDataArrayIndex,
                    new float[length]);
            }
        }
    }
}
