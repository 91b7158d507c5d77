/*
 * Forwards complete and new-data events for three traces, releasing the wrapped handler only once
 * every trace is ready. Each remote event names one trace in DataTrace and brings its data as a
 * whole array, as one of several chunks, or through the shared memory pool. The data is gathered
 * into the base class's static buffers under key m_OutputBufferIndex + trace and handed back
 * through that trace's setter on the event args. Readiness flags are kept per instance, while
 * received counts live in a static table keyed by index. Local events mark all traces ready at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelraRel.Physics;
using IPCLibrary;

namespace PelraRel.SAPhysics.SweptBuckets
{
    public class EventShim1 : PhysicsResultShim1
    {
        private int m_OutputBufferIndex;
        /// <summary>
        /// Number of traces. It sizes m_ReadyToSend and each counter array, and it bounds the
        /// readiness loops.
        /// </summary>
        private static int m_NumTraces = 3;
        /// <summary>
        /// Values received so far for each trace, keyed by m_OutputBufferIndex. Because the table
        /// is static, every shim with the same index, whether it wraps a CompleteEventHandler or a
        /// NewDataEventHandler, shares one counter array.
        /// </summary>
        private static Dictionary<int, int[]> m_ReceivedDataCountTable = new Dictionary<int,int[]>();
        /// <summary>
        /// One flag per trace for this instance; the handler runs only when all of them are true.
        /// </summary>
        private bool[] m_ReadyToSend;

        private CompleteEventHandler m_CompleteEvent;
        private EventShim1(CompleteEventHandler CompleteEventHandler)
        {
            m_CompleteEvent += CompleteEventHandler;
            m_OutputBufferIndex = 0;
            m_ReadyToSend = new bool[m_NumTraces];
            // An existing counter array of the right length is kept, so a new shim picks up counts
            // left by an earlier shim with the same index.
            SetupCounterHashTable(m_ReceivedDataCountTable, m_NumTraces, m_OutputBufferIndex);
        }

        private EventShim1(CompleteEventHandler completeEvent, int index)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = index;
            m_ReadyToSend = new bool[m_NumTraces];
            SetupCounterHashTable(m_ReceivedDataCountTable, m_NumTraces, m_OutputBufferIndex);
        }

        public void CompleteEventShim(object sender, object outputs)
        {	
            SetupDataTransfer(sender, outputs);
			
			// An event that completes only trace 0 is not forwarded. The handler runs on the event
			// that makes the last pending trace ready, and it receives that event's sender and
			// outputs.
			if (AllReadyToSend())
			{
				ResetReadyToSend();
				m_CompleteEvent(sender, outputs);
			}
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target, int index)
        {
            EventShim1 shim = new EventShim1(target, index);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        /// <summary>
        /// Set only by the NewDataEventHandler constructors. A shim built for one handler type
        /// leaves the other handler field null, and each Create binds the matching shim method.
        /// </summary>
        private NewDataEventHandler m_NewDataEvent;
        private EventShim1(NewDataEventHandler NewDataEventHandler)
        {
            m_NewDataEvent += NewDataEventHandler;
            m_OutputBufferIndex = 0;
            m_ReadyToSend = new bool[m_NumTraces];
            SetupCounterHashTable(m_ReceivedDataCountTable, m_NumTraces, m_OutputBufferIndex);
        }

        private EventShim1(NewDataEventHandler NewDataEventHandler, int index)
        {
            m_NewDataEvent += NewDataEventHandler;
            m_OutputBufferIndex = index;
            m_ReadyToSend = new bool[m_NumTraces];
            SetupCounterHashTable(m_ReceivedDataCountTable, m_NumTraces, m_OutputBufferIndex);
        }

        public void NewDataEventShim(object sender, object outputs)
        {
            SetupDataTransfer(sender, outputs);

			if (AllReadyToSend())
			{
				ResetReadyToSend();
				m_NewDataEvent(sender, outputs);
			}	
        }

        public static NewDataEventHandler Create(NewDataEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);
            return new NewDataEventHandler(shim.NewDataEventShim);
        }

        public static NewDataEventHandler Create(NewDataEventHandler target, int index)
        {
            EventShim1 shim = new EventShim1(target, index);
            return new NewDataEventHandler(shim.NewDataEventShim);
        }

        /// <summary>
        /// Delegate types that hold the per-trace setters chosen in SetupDataTransfer; each setter
        /// takes the rebuilt buffer.
        /// </summary>
        public delegate void SendRemoteDataToDataDelegate(double[] data);

        public delegate void SendRemoteDataFloatToDataFloatDelegate(float[] data);

        private void SetupDataTransfer(object sender, object outputs)
        {
            // outputs must implement IRemotedEventArgs. Otherwise eventArgs is null and reading
            // DataTrace throws NullReferenceException.
            IRemotedEventArgs eventArgs = outputs as IRemotedEventArgs;
            bool isRemote = (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(sender));            
            int trace = eventArgs.DataTrace;
            double[] array = null;
            float[] arrayFloat = null;

            SendRemoteDataToDataDelegate sendMethod = null;
            SendRemoteDataFloatToDataFloatDelegate sendMethodFloat = null;

            // Selects the incoming arrays and setter methods for this trace. A DataTrace outside 0
            // to 2 leaves all four null.
            switch(trace)
            {
                case 0:
                    array = eventArgs.RemotedData1;
                    arrayFloat = eventArgs.RemotedData1Float;
                    sendMethod = eventArgs.SetRemotedData1ToData1;
                    sendMethodFloat = eventArgs.SetRemotedData1FloatToData1Float;
                    break;
                case 1:
                    array = eventArgs.RemotedData2;
                    arrayFloat = eventArgs.RemotedData2Float;
                    sendMethod = eventArgs.SetRemotedData2ToData2;
                    sendMethodFloat = eventArgs.SetRemotedData2FloatToData2Float;
                    break;
                case 2:
                    array = eventArgs.RemotedData3;
                    arrayFloat = eventArgs.RemotedData3Float;
                    sendMethod = eventArgs.SetRemotedData3ToData3;
                    sendMethodFloat = eventArgs.SetRemotedData3FloatToData3Float;
                    break;
           }
            
            // For a local sender, or when either chunk array is missing, the else branch marks
            // every trace ready at once.
            if (isRemote && eventArgs.ChunkCount != null && eventArgs.ChunkIndex != null)
            {
                // A ChunkCount of -1 means the data is in the shared memory pool, and ChunkIndex
                // then says whether to read doubles (-1), floats (-2) or nothing (-3). Any other
                // ChunkIndex sets no flag, so the handler keeps waiting.
                if (eventArgs.ChunkCount[trace] == -1)
                {
                    if (eventArgs.ChunkIndex[trace] == -1)
                    {
                        // Swept buffers are replaced whenever their length differs, so afterwards
                        // this buffer holds exactly AcquisitionPoints[trace] values, with no
                        // factor of 2. At index 0, trace 2 uses key 2.
                        AllocateSweptOutputBufferDoubleIfNeeded(PhysicsResultShim1.m_OutputBuffersDouble, eventArgs.AcquisitionPoints[trace], m_OutputBufferIndex + trace);

                        // Every trace reads from offset 0 of the pool on port -1.
                        SharedMemoryPool_Read(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex + trace], 0, 0, eventArgs.AcquisitionPoints[trace]);

                        sendMethod(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex + trace]);
						m_ReadyToSend[trace] = true;
                    }
                    else if (eventArgs.ChunkIndex[trace] == -2)
                    {
                        AllocateSweptOutputBufferFloatIfNeeded(PhysicsResultShim1.m_OutputBuffersFloat, eventArgs.AcquisitionPoints[trace], m_OutputBufferIndex + trace);

                        SharedMemoryPool_Read(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex + trace], 0, 0, eventArgs.AcquisitionPoints[trace] );

                        sendMethodFloat(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex + trace]);
						m_ReadyToSend[trace] = true;
                    }
                    else if (eventArgs.ChunkIndex[trace] == -3)
                    {
                        // Meaningless and useless and doesn't need to raise an event.
						m_ReadyToSend[trace] = true;
                    }
                }
                else if (array == null && arrayFloat == null)
                {
                    // Description: In the case of an empty packet, the eventArgs.ChunkCount and eventArgs.ChunkIndex are greater than 0 and both arrays are indeterminant, no need to act upon this packet any further.
					m_ReadyToSend[trace] = true;
                }
                else if (array != null)
                {
                    // When both arrays are present, the double array takes this branch.
                    AllocateSweptOutputBufferDoubleIfNeeded(PhysicsResultShim1.m_OutputBuffersDouble, eventArgs.AcquisitionPoints[trace], m_OutputBufferIndex + trace); // Change Buffer Sizes if nessecary
                    ChunkDoubles(sender, eventArgs, sendMethod, array, trace);
                }
                else if (arrayFloat != null)  // Description: The data does need to be chunked, we need to keep track of the accumulated data from the trace until all the data packets have arrived, only then will we hand off the gathered data to the Event Raisers.
                {
                    AllocateSweptOutputBufferFloatIfNeeded(PhysicsResultShim1.m_OutputBuffersFloat, eventArgs.AcquisitionPoints[trace], m_OutputBufferIndex + trace);
                    ChunkFloats(sender, eventArgs, sendMethodFloat, arrayFloat, trace);
                }
            }
            else
            {
                SetReadyToSend();
            }
        }

        /// <summary>
        /// Appends chunks in arrival order at the received count; chunk 0 restarts the count and
        /// clears the trace's flag. Example with AcquisitionPoints 1000 and 400-value chunks: the
        /// count becomes 400, then 800, then Math.Min(400, 200) = 200 brings it to 1000, so the
        /// buffer goes to the setter and the trace is ready. Values past AcquisitionPoints are
        /// dropped.
        /// </summary>
        private void ChunkDoubles(object sender, IRemotedEventArgs eventArgs, SendRemoteDataToDataDelegate sendDoublesMethod, double[] array, int trace)
        {
            int[] receivedDataCount = GetCounterArray();
            if (eventArgs.ChunkIndex[trace] == 0)
            {
                receivedDataCount[trace] = 0; m_ReadyToSend[trace] = false;
            }
                                            
            int length = Math.Min(array.Length, eventArgs.AcquisitionPoints[trace] - receivedDataCount[trace]);
            Array.Copy(array, 0, PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex + trace], receivedDataCount[trace], length);
            receivedDataCount[trace] += length;

            // If AcquisitionPoints is 0, the first chunk copies nothing and the trace becomes
            // ready at once.
            if (eventArgs.AcquisitionPoints[trace] == receivedDataCount[trace])  // All of the data has arrived, raise the Events to alert any listeners, not a moment too soon
            {
                sendDoublesMethod(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex + trace]);
                m_ReadyToSend[trace] = true;
            }
        }

        /// <summary>
        /// Float counterpart of ChunkDoubles. It shares the same per-trace counter array, so double
        /// and float chunks count toward one total.
        /// </summary>
        private void ChunkFloats(object sender, IRemotedEventArgs eventArgs, SendRemoteDataFloatToDataFloatDelegate sendFloatsMethod, float[] array, int trace)
        {
            int[] receivedDataCount = GetCounterArray();
            if (eventArgs.ChunkIndex[trace] == 0)
            {
                receivedDataCount[trace] = 0; m_ReadyToSend[trace] = false;
            }

            int length = Math.Min(array.Length, eventArgs.AcquisitionPoints[trace] - receivedDataCount[trace]);
            Array.Copy(array, 0, PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex + trace], receivedDataCount[trace], length);
            receivedDataCount[trace] += length;

            if (eventArgs.AcquisitionPoints[trace] == receivedDataCount[trace])  // All of the data has arrived, raise the Events to alert any listeners, not a moment too soon
            {
                sendFloatsMethod(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex + trace]);
                m_ReadyToSend[trace] = true;
            }
        }


        /// <summary>
        /// Ensures the table has an int array of the given length for this index. An entry of
        /// another length is replaced with zeros, and an entry of the right length keeps its
        /// counts.
        /// </summary>
        private void SetupCounterHashTable(Dictionary<int, int[]> receivedDataCount, int length, int index)
        {
            if (!receivedDataCount.ContainsKey(index))
            {
                receivedDataCount.Add(index, new int[length]);
            }
            else if (receivedDataCount[index].Length != length)
            {
                receivedDataCount.Remove(index);
                receivedDataCount.Add(index, new int[length]);
            }
        }

        /// <summary>
        /// Creates the entry for this shim's index if it is missing, then returns the live array,
        /// so increments are seen by every shim that shares the index.
        /// </summary>
        private int[] GetCounterArray()
        {
            if (!m_ReceivedDataCountTable.ContainsKey(m_OutputBufferIndex))
            {
                m_ReceivedDataCountTable.Add(m_OutputBufferIndex, new int[m_NumTraces]);
            }
            return m_ReceivedDataCountTable[m_OutputBufferIndex];
        }

		/// <summary>
		/// Logical AND over all the trace flags of this instance.
		/// </summary>
		private bool AllReadyToSend()
        {
			bool allReady = true;
            for (int i = 0; i < m_NumTraces; i++)
            {
				allReady = allReady && m_ReadyToSend[i];
			}
            return allReady;
        }
		
		/// <summary>
		/// Called right before the handler, so the next round starts with all three traces pending.
		/// </summary>
		private void ResetReadyToSend()
        {
            for (int i = 0; i < m_NumTraces; i++) 
            { m_ReadyToSend[i] = false; }
        }

        /// <summary>
        /// Used for local events or remote events without chunk arrays, so they pass straight
        /// through to the handler.
        /// </summary>
        private void SetReadyToSend()
        {
            for (int i = 0; i < m_NumTraces; i++) { m_ReadyToSend[i] = true; }
        }
    }
}
