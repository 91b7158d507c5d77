/*
 * Wraps subscriber delegates for EMC monitor spectrum events, giving each wrapped delegate its own
 * EventShim1 instance. Complete events are cast and forwarded unchanged. For new-data events
 * raised through a remoting transparent proxy, the shim first pulls the data from the algorithm
 * chunk by chunk. It fills a double or float array, chosen by the event's DataFormat, and stores
 * that array and its offset in the event arguments before calling the subscriber. Senders that are
 * not proxies go straight to the subscriber. The Create factories build the instance and return
 * its method as the handler.
 */
using System;
using System.Runtime.Remoting;
using System.Diagnostics.CodeAnalysis;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    public class EventShim1 : PhysicsResultShim1
    {
        private double[] m_DataBuffer;
        private float[] m_DataFloatBuffer;
        private int m_DataOffset;
        private int m_DataLength;
        private CompleteEventHandler m_CompleteEvent;
        private NewDataEventHandler m_NewDataEvent;

        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
        }

        private EventShim1(NewDataEventHandler newDataEvent)
        {
            m_NewDataEvent += newDataEvent;
        }

		// Raw buffer, offset, and length constructor
		private EventShim1(NewDataEventHandler newDataEvent, double[] dataBuffer, 
                           int dataOffset, int dataLength)
		{
			m_NewDataEvent += newDataEvent;
			// The caller's array and window are kept and refilled on every double-format event, so
			// data from an earlier event is overwritten in place.
			m_DataBuffer = dataBuffer;
            m_DataOffset = dataOffset;
            m_DataLength = dataLength;
		}

        private EventShim1(NewDataEventHandler newDataEvent, float[] dataBuffer,
                           int dataOffset, int dataLength)
        {
            m_NewDataEvent += newDataEvent;
            m_DataFloatBuffer = dataBuffer;
            m_DataOffset = dataOffset;
            m_DataLength = dataLength;
        }

		[SuppressMessage("Microsoft.Usage", "CA2238:ImplementSerializationMethodsCorrectly")]
        public void CompleteEventShim(object sender, object outputs)
        {
            // Outputs that are not ICompleteEventArgs throw InvalidCastException before the
            // subscriber runs.
            ICompleteEventArgs args = (ICompleteEventArgs)outputs;
            m_CompleteEvent(sender, args);
        }

        // Data processing using raw buffers
        public void NewDataEventShim(object sender, ref object outputs)
        {
            // Only remoted senders get the pull; for any other sender, outputs reaches the
            // subscriber untouched.
            if (RemotingServices.IsTransparentProxy(sender))
            {
                double[] dataBuffer = null;
                float[] dataFloatBuffer = null;
                int dataOffset = 0;
                int dataLength = 0;
                IEMCMonitorSpectrumEventsAlgorithm algo = (IEMCMonitorSpectrumEventsAlgorithm)sender;
                INewDataEventArgs newDataEventArgs = (INewDataEventArgs)outputs;

				switch(newDataEventArgs.DataFormat)
				{
					case DataFormat.Double:
						// Get data buffer
						if (m_DataBuffer != null)
						{
							dataBuffer = m_DataBuffer;
							dataOffset = m_DataOffset;
							dataLength = m_DataLength;
						}
						else
						{
							// Without a caller buffer, a fresh array is allocated for each event,
							// with two elements per acquisition point. For example, 512 points
							// give 1024 elements starting at offset 0.
							dataBuffer = new double[newDataEventArgs.AcquisitionPoints * 2];
							dataOffset = 0;
							dataLength = newDataEventArgs.AcquisitionPoints * 2;
						}

						// Get data from remote algorithm
						{
							// The lambda asks the remote algorithm for each chunk, and CopyTo
							// writes the chunks into a stream limited to the window dataOffset to
							// dataOffset plus dataLength.
							PhysicsChunkStream stream = new PhysicsChunkStream(() => algo.GetNewDataChunk());
							PhysicsBufferStream<double> buffer = new PhysicsBufferStream<double>(dataBuffer, dataOffset, dataLength);
							stream.CopyTo(buffer);
						}

						// Pass PointIQ data to the event subscriber
						newDataEventArgs.setNewData(dataBuffer);
						newDataEventArgs.setNewDataOffset(dataOffset);
						break;

					// A shim built with a double buffer has no float buffer, so float events take
					// the allocation branch below, and the same holds the other way round.
					case DataFormat.Float:
						// Get data buffer
						if (m_DataFloatBuffer != null)
						{
							dataFloatBuffer = m_DataFloatBuffer;
							dataOffset = m_DataOffset;
							dataLength = m_DataLength;
						}
						else
						{
							dataFloatBuffer = new float[newDataEventArgs.AcquisitionPoints * 2];
							dataOffset = 0;
							dataLength = newDataEventArgs.AcquisitionPoints * 2;
						}

						// Get data from remote algorithm
						{
							PhysicsChunkStream stream = new PhysicsChunkStream(() => algo.GetNewDataFloatChunk());
							PhysicsBufferStream<float> buffer = new PhysicsBufferStream<float>(dataFloatBuffer, dataOffset, dataLength);
							stream.CopyTo(buffer);
						}

						// Pass PointIQ data to the event subscriber
						newDataEventArgs.setNewDataFloat(dataFloatBuffer);
						newDataEventArgs.setNewDataOffset(dataOffset);
						break;
					
					default:
						// Formats other than double and float clear both arrays and the offset, so
						// the subscriber receives no data from this event.
						newDataEventArgs.setNewData(null);
						newDataEventArgs.setNewDataFloat(null);
						newDataEventArgs.setNewDataOffset(0);
						break;
				}
            }

            // Pass the event to the event subscriber
            m_NewDataEvent(sender, ref outputs);
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 subscriber = new EventShim1(target);
            return subscriber.CompleteEventShim;
        }

        public static NewDataEventHandler Create(NewDataEventHandler target)
        {
            EventShim1 subscriber = new EventShim1(target);
            return subscriber.NewDataEventShim;
        }

		/// <summary>
		/// Each call makes a new instance, and the returned delegate keeps that instance alive
		/// along with its buffer settings.
		/// </summary>
		public static NewDataEventHandler Create(NewDataEventHandler target, double[] dataBuffer, int dataOffset, int dataLength)
        {
            EventShim1 subscriber = new EventShim1(target, dataBuffer, dataOffset, dataLength);
            return subscriber.NewDataEventShim;
        }

		public static NewDataEventHandler Create(NewDataEventHandler target, float[] dataBuffer, int dataOffset, int dataLength)
        {
            EventShim1 subscriber = new EventShim1(target, dataBuffer, dataOffset, dataLength);
            return subscriber.NewDataEventShim;
        }
    }
}
