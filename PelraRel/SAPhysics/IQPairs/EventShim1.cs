/*
 * Forwards complete events to a wrapped CompleteEventHandler, first rebuilding the event's data
 * when the sender is a remoting proxy. A remote event carries a whole double or float array, one
 * of several chunks that are gathered into a static output buffer keyed by m_OutputBufferIndex, or
 * no array at all, in which case the data is read from the shared memory pool. The handler runs
 * once per complete set of data: after a single-packet event, after the last chunk, or after a
 * shared-memory read. The buffer helpers and the pool reader come from PhysicsResultShim1.
 */
using System;
using System.Runtime.Remoting;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.IQPairs
{
    public class EventShim1 : PhysicsResultShim1
    {
        protected CompleteEventHandler m_CompleteEvent;
        /// <summary>
        /// Key into the base class's static buffer dictionaries; any shim of any subclass using the
        /// same key reads and writes the same array. Defaults to 0.
        /// </summary>
        protected int m_OutputBufferIndex;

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
        /// Set by whichever branch completes the data and cleared just before the handler runs; it
        /// stays false between chunks, so partial data is not forwarded.
        /// </summary>
        private bool m_ReadyToSend = false;

        protected EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = 0;
        }

        protected EventShim1(CompleteEventHandler completeEvent, int index)
        {
            m_CompleteEvent += completeEvent;
            m_OutputBufferIndex = index;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            // Explicit cast: outputs that do not implement ICompleteEventArgs throw
            // InvalidCastException before the handler is reached.
            ICompleteEventArgs eventArgs = (ICompleteEventArgs)outputs;

            // True only when the sender is a remoting proxy; local events skip all rebuilding and
            // are forwarded as they are.
            bool isRemote = (System.Runtime.Remoting.RemotingServices.IsTransparentProxy(sender));

            if (isRemote)
            {
                if (eventArgs.Data != null)
                {
                    // The buffer needs AcquisitionPoints * 2 values and only grows. For 1000
                    // points it needs 2000, and a 4000-element buffer from an earlier event is
                    // kept.
                    AllocateOutputBufferDoubleIfNeeded(PhysicsResultShim1.m_OutputBuffersDouble, eventArgs.AcquisitionPoints * 2, m_OutputBufferIndex);
                    
                    // With one chunk the event already holds all its data and goes through
                    // untouched. With more chunks nothing is forwarded until ChunkDoubles sees the
                    // last one.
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
                    AllocateOutputBufferFloatIfNeeded(PhysicsResultShim1.m_OutputBuffersFloat, eventArgs.AcquisitionPoints * 2, m_OutputBufferIndex);

                    if (eventArgs.ChunkCount > 1)
                    {
                        ChunkFloats(sender, eventArgs);
                    }
                    else
                    {
                        m_ReadyToSend = true;
                    }
                }
                else if (eventArgs.ChunkCount == -1)
                {
                    // No Data in the Event, read through shared memory
                    RetrieveFromSharedMemory(eventArgs);
                    // Marked ready even when ChunkIndex is neither -1 nor -2 and nothing was read.
                    m_ReadyToSend = true;
                }
                else
                {
                    // A remote event with no array and a ChunkCount other than -1 is forwarded as
                    // received.
                    m_ReadyToSend = true;
                }
            }
            else
            {
                m_ReadyToSend = true;
            }

            if (m_ReadyToSend)
            {
                // Cleared before the call, so the next event starts out not ready even if the
                // handler throws.
                m_ReadyToSend = false;
                m_CompleteEvent(sender, eventArgs);
            }
        }

        /// <summary>
        /// ChunkIndex picks the element type: -1 reads doubles, -2 reads floats, and any other
        /// value reads nothing. Each read copies AcquisitionPoints * 2 values from offset 0 of the
        /// pool on port -1 (the pool is created on first use) into this index's static buffer, then
        /// hands that buffer to the event args. Subclasses may override this method.
        /// </summary>
        protected virtual void RetrieveFromSharedMemory(ICompleteEventArgs eventArgs)
        {
            if (eventArgs.ChunkIndex == -1)
            {
                AllocateOutputBufferDoubleIfNeeded(PhysicsResultShim1.m_OutputBuffersDouble, eventArgs.AcquisitionPoints * 2, m_OutputBufferIndex);
                
                SharedMemoryPool_Read(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex], 0, 0, eventArgs.AcquisitionPoints * 2);

                eventArgs.setData(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex]);
            }
            else if (eventArgs.ChunkIndex == -2)
            {
                AllocateOutputBufferFloatIfNeeded(PhysicsResultShim1.m_OutputBuffersFloat, eventArgs.AcquisitionPoints * 2, m_OutputBufferIndex);

                SharedMemoryPool_Read(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex], 0, 0, eventArgs.AcquisitionPoints * 2);

                eventArgs.setDataFloat(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex]);
            }
        }

        /// <summary>
        /// Write positions for the chunk series being gathered. They are kept per shim instance,
        /// separately for doubles and floats, and are reset by chunk 0.
        /// </summary>
        int m_DestinationIndex;
        int m_DestinationIndexFloat;

        // ****************************************************************************
        private void ChunkDoubles(object sender, ICompleteEventArgs eventArgs)
        {
            // Chunks must arrive in order, starting at index 0, because each one is appended at
            // m_DestinationIndex. Example: 1000 values sent in chunks of 400, 400 and 200 are
            // written at 0 and then 400, and the last chunk copies 1000 - 800 = 200.
            if (eventArgs.ChunkIndex == 0)
            {
                m_DestinationIndex = 0;
            }

            // The last chunk copies only the remaining count, so it must hold at least that many
            // values or Array.Copy throws. Only here is the buffer passed to setData and the event
            // released.
            if (eventArgs.ChunkIndex == (eventArgs.ChunkCount - 1))
            {
                int length = (eventArgs.AcquisitionPoints * 2) - m_DestinationIndex;

                Array.Copy(eventArgs.Data, 0, PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex], m_DestinationIndex, length);
                
                eventArgs.setData(PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex]);
                m_ReadyToSend = true;
            }
            else
            {
                Array.Copy(eventArgs.Data, 0, PhysicsResultShim1.m_OutputBuffersDouble[m_OutputBufferIndex], m_DestinationIndex, eventArgs.Data.Length);
                m_DestinationIndex += eventArgs.Data.Length;
            }
        }


        // Same as ChunkDoubles for a Float Array
        private void ChunkFloats(object sender, ICompleteEventArgs eventArgs)
        {
            // Float counterpart of ChunkDoubles, with its own write position.
            if (eventArgs.ChunkIndex == 0)
            { m_DestinationIndexFloat = 0; }

            if (eventArgs.ChunkIndex == (eventArgs.ChunkCount - 1))
            {
                int length = (eventArgs.AcquisitionPoints * 2) - m_DestinationIndexFloat;
                
                Array.Copy(eventArgs.DataFloat, 0, PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex], m_DestinationIndexFloat, length);
                
                eventArgs.setDataFloat(PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex]);
                m_ReadyToSend = true;
            }
            else
            {
                Array.Copy(eventArgs.DataFloat, 0, PhysicsResultShim1.m_OutputBuffersFloat[m_OutputBufferIndex], m_DestinationIndexFloat, eventArgs.DataFloat.Length);
                m_DestinationIndexFloat += eventArgs.DataFloat.Length;
            }
        }


    }
}
