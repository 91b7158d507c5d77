/*
 * Adapts a completion callback so that results arriving through a .NET Remoting transparent proxy
 * are reassembled into one full buffer before the wrapped handler sees them. Create builds a shim
 * and hands back a delegate bound to its CompleteEventShim, so the shim and its state live as long
 * as that delegate. A proxied event carries a whole result, a chunk that is copied into the
 * base-class output buffer at a running offset, or a marker that tells the shim to read the whole
 * result from the shared memory pool. The wrapped handler is called only once a complete result is
 * in hand, and non-proxied events pass straight through.
 */
using System;
using System.Runtime.Remoting;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.MMRXInputDigitizer
{
    public class EventShim1 : PhysicsResultShim1
    {
        /// <summary>
        /// The returned delegate is what callers register, and it always writes into output buffer
        /// slot 0.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 shim = new EventShim1(target);
            return new CompleteEventHandler(shim.CompleteEventShim);
        }

        /// <summary>
        /// Wrapped handler, invoked with the possibly rewritten event args once the data are
        /// complete.
        /// </summary>
        private CompleteEventHandler m_CompleteEvent;
        /// <summary>
        /// Selects which slot of the base-class double and float output buffers this shim fills.
        /// </summary>
        private int m_OutputBufferIndex;

        /// <summary>
        /// Next write offset into the double buffer while chunks arrive; chunk 0 resets it and it
        /// carries across calls, so the chunks of one result must come in index order.
        /// </summary>
        private int m_DestinationIndex;
        private int m_DestinationIndexFloat;

        /// <summary>
        /// Set by whichever branch or chunk helper decides the result is whole, and cleared before
        /// forwarding.
        /// </summary>
        private bool m_ReadyToSend = false;

        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = 0;
        }

        private EventShim1(CompleteEventHandler completeEvent, int index)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = index;
        }

        /// <summary>
        /// Entry point for every completion event; intermediate chunks return here without calling
        /// the wrapped handler.
        /// </summary>
        public void CompleteEventShim(object sender, object outputs)
        {
            // Throws InvalidCastException unless outputs implements ICompleteEventArgs.
            ICompleteEventArgs eventArgs = (ICompleteEventArgs)outputs;
            IPhysicsAlgorithm algo = (IPhysicsAlgorithm)sender;
            if (RemotingServices.IsTransparentProxy(sender))
            {
                // We need to allocate memory for output data buffers
                if (eventArgs.Data != null)
                {
                    // Double data take precedence: when both Data and DataFloat are set, only the
                    // double path runs.
                    AllocateOutputBufferDoubleIfNeeded(m_OutputBuffersDouble, eventArgs.AcquisitionPoints,
                        m_OutputBufferIndex);

                    // A single-chunk result is forwarded as received and is not copied into the
                    // shim's buffer.
                    if (eventArgs.ChunkCount > 1)
                    {
                        ChunkDoubles(sender, eventArgs);
                    }
                    else
                    {
                        m_ReadyToSend = true;
                    }
                }
                else if (eventArgs.DataFloat != null)
                {
                    AllocateOutputBufferFloatIfNeeded(m_OutputBuffersFloat, eventArgs.AcquisitionPoints,
                        m_OutputBufferIndex);

                    if (eventArgs.ChunkCount > 1)
                    {
                        ChunkFloats(sender, eventArgs);
                    }
                    else
                    {
                        m_ReadyToSend = true;
                    }
                }
                    //Special flag for concatenated shim. The output data lives in the shared memory pool. 
                    //Read out the entire stream of data into large local array.
                else if (eventArgs.ChunkCount == -1)
                {
                    // ChunkIndex -1 selects the double buffer and -2 the float buffer; any other
                    // index is forwarded without reading the pool.
                    if (eventArgs.ChunkIndex == -1)
                    {

                        AllocateOutputBufferDoubleIfNeeded(m_OutputBuffersDouble, eventArgs.AcquisitionPoints,
                            m_OutputBufferIndex);
                        SharedMemoryPool_Read(m_OutputBuffersDouble[m_OutputBufferIndex], 0, 0,
                            eventArgs.AcquisitionPoints);
                        eventArgs.setData(m_OutputBuffersDouble[m_OutputBufferIndex]);
                    }
                    else if (eventArgs.ChunkIndex == -2)
                    {
                        AllocateOutputBufferFloatIfNeeded(m_OutputBuffersFloat, eventArgs.AcquisitionPoints,
                            m_OutputBufferIndex);
                        SharedMemoryPool_Read(m_OutputBuffersFloat[m_OutputBufferIndex], 0, 0,
                            eventArgs.AcquisitionPoints);
                        eventArgs.setDataFloat(m_OutputBuffersFloat[m_OutputBufferIndex]);
                    }
                    m_ReadyToSend = true;
                }
                else
                {
                    // Proxied event with no payload and no pool marker, forwarded as received.
                    m_ReadyToSend = true;
                }
            }
            else
            {
                m_ReadyToSend = true;
            }

            if (m_ReadyToSend)
            {
                // Cleared before the call so the next intermediate chunk is not forwarded early,
                // even if the handler throws.
                m_ReadyToSend = false;
                m_CompleteEvent(sender, eventArgs);
            }
        }

        /// <summary>
        /// Worked example with 10 points in chunks of 4, 4 and 4 (ChunkCount 3): chunk 0 copies 4
        /// values at offset 0, chunk 1 copies 4 at offset 4, and the last copies only 10 - 8 = 2
        /// values at offset 8, ignoring the rest of its array, then swaps the full buffer into the
        /// event args.
        /// </summary>
        private void ChunkDoubles(object sender, ICompleteEventArgs eventArgs)
        {
            if (eventArgs.ChunkIndex == 0)
            {
                m_DestinationIndex = 0;
            }
            // The last chunk contributes only the remainder up to AcquisitionPoints, whatever its
            // array length.
            if (eventArgs.ChunkIndex == eventArgs.ChunkCount - 1)
            {
                int chunkSize = eventArgs.AcquisitionPoints - m_DestinationIndex;
                Array.Copy(eventArgs.Data, 0, m_OutputBuffersDouble[m_OutputBufferIndex], m_DestinationIndex, chunkSize);
                eventArgs.setData(m_OutputBuffersDouble[m_OutputBufferIndex]);
                m_ReadyToSend = true;
            }
            else
            {
                // Intermediate chunks are copied whole and advance the offset by their own length;
                // the ready flag stays false, so nothing is forwarded yet.
                Array.Copy(eventArgs.Data, 0, m_OutputBuffersDouble[m_OutputBufferIndex], m_DestinationIndex,
                    eventArgs.Data.Length);
                m_DestinationIndex += eventArgs.Data.Length;
            }
        }

        /// <summary>
        /// Same chunk assembly as ChunkDoubles, applied to DataFloat, the float buffer and its own
        /// offset.
        /// </summary>
        private void ChunkFloats(object sender, ICompleteEventArgs eventArgs)
        {
            if (eventArgs.ChunkIndex == 0)
            {
                m_DestinationIndexFloat = 0;
            }
            if (eventArgs.ChunkIndex == eventArgs.ChunkCount - 1)
            {
                int chunkSize = eventArgs.AcquisitionPoints - m_DestinationIndexFloat;
                Array.Copy(eventArgs.DataFloat, 0, m_OutputBuffersFloat[m_OutputBufferIndex], m_DestinationIndexFloat,
                    chunkSize);
                eventArgs.setDataFloat(m_OutputBuffersFloat[m_OutputBufferIndex]);
                m_ReadyToSend = true;
            }
            else
            {
                Array.Copy(eventArgs.DataFloat, 0, m_OutputBuffersFloat[m_OutputBufferIndex], m_DestinationIndexFloat,
                    eventArgs.DataFloat.Length);
                m_DestinationIndexFloat += eventArgs.DataFloat.Length;
            }
        }
    }
}
