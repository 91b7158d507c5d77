using PelraRel.SAPhysics.BBIQ;
using PelraRel.Physics;
using System;
using System.Collections;
using System.Runtime.Remoting;

namespace PelraRel.SAPhysics.BBIQ
{
   /// <summary>
   /// Rebuilds chunked channel A and B data from a remote sender and calls the target once, after
   /// both channels are complete.
   /// </summary>
   public class EventShim1 : PhysicsResultShim1
    {
        private CompleteEventHandler m_CompleteEvent;
        private int m_DestIndex;
        private int m_DestIndexChB;
        private int m_DestIndexFloat;
        private int m_DestIndexFloatChB;
        private int m_FinalDataArrayIndex;

        // The following arrays are to support multi-consumer usage of BBIQ from Cube server
        // The challenge is that if BBIQ re-arms (i.e. another BBIQ consumer is requesting data
        // from the same apparatus), we need a unique array for each initialized acquisition
        // so as not to overwrite/corrupt a previous acquisition's data before we are done with 
        // it on the remote side (across the unmanaged/managed divide). Use an integer as a key.
        private static Hashtable m_FinalDataChAArrays = new Hashtable();
        /// <summary>
        /// These tables are static, so every shim sharing an index key also shares the same
        /// buffers.
        /// </summary>
        private static Hashtable m_FinalDataChBArrays = new Hashtable();
        private static Hashtable m_FinalDataChAFloatArrays = new Hashtable();
        private static Hashtable m_FinalDataChBFloatArrays = new Hashtable();

        // Data is not allowed to leave this object until we have all of the arrays (which can come in
        // any order)
        private bool[] m_ChannelReady = new bool[2];

        /// <summary>
        /// Uses key 0, so all shims made through this constructor share one set of buffers.
        /// </summary>
        private EventShim1(CompleteEventHandler completeEvent)
        {
            m_CompleteEvent += completeEvent;
            m_FinalDataArrayIndex = 0;
        }

        private EventShim1(CompleteEventHandler completeEvent, int arrayListIndex)
        {
            m_CompleteEvent += completeEvent;
            m_FinalDataArrayIndex = arrayListIndex;
        }

        public void CompleteEventShim(object sender, object outputs)
        {
            // Throws InvalidCastException if outputs does not implement ICompleteEventArgs.
            ICompleteEventArgs args = (ICompleteEventArgs)outputs;

            //Only bother to chunk if the sender is remote.
            if (RemotingServices.IsTransparentProxy(sender))
            {
                #region OutputsAreDataArrays

                // Double arrays take priority; the float arrays are only looked at when both
                // double channels are null.
                if (args.ReceiverDataChA != null || args.ReceiverDataChB != null)
                {
                    if (args.ReceiverDataChA != null)
                    {
                        // Allocates based on the m_FinalDataArrayIndex variable
                        AllocateFinalDataArrayIfNeeded(m_FinalDataChAArrays, args.AcquisitionPoints[0] * 2);
                        // A single chunk is copied straight in; more than one chunk is appended
                        // piece by piece.
                        if (args.ChunkCount[0] > 1)
                        {
                            ChunkDoubles(sender, args, 0);
                        }
                        else
                        {
                            double[] finalDataArray = (double[])m_FinalDataChAArrays[m_FinalDataArrayIndex];
                            // Copies AcquisitionPoints times two values, so the incoming array
                            // must hold at least that many.
                            System.Array.Copy(args.ReceiverDataChA, 0, finalDataArray, 0, args.AcquisitionPoints[0] * 2);
                            m_ChannelReady[0] = true;
                        }
                    }
                    if (args.ReceiverDataChB != null)
                    {
                        AllocateFinalDataArrayIfNeeded(m_FinalDataChBArrays, args.AcquisitionPoints[1] * 2);
                        if (args.ChunkCount[1] > 1)
                        {
                            ChunkDoubles(sender, args, 1);
                        }
                        else
                        {
                            double[] finalDataArray = (double[])m_FinalDataChBArrays[m_FinalDataArrayIndex];
                            System.Array.Copy(args.ReceiverDataChB, 0, finalDataArray, 0, args.AcquisitionPoints[1] * 2);
                            m_ChannelReady[1] = true;
                        }
                    }

                    // Only fire complete event if we have all data from all remote chunks available
                    if (m_ChannelReady[0] && m_ChannelReady[1])
                    {
                        // Replaces the chunk arrays in args with the whole buffers, which may be
                        // longer than this acquisition because buffers are never shrunk.
                        args.SetReceiverDataChA((double[])m_FinalDataChAArrays[m_FinalDataArrayIndex]);
                        args.SetReceiverDataChB((double[])m_FinalDataChBArrays[m_FinalDataArrayIndex]);
                    }
                }

                    #endregion OutputsAreDataArrays
                #region OutputsAreFloatArrays
                else if (args.ReceiverDataChAFloat != null || args.ReceiverDataChBFloat != null)
                {
                    if (args.ReceiverDataChAFloat != null)
                    {
                        // Allocates based on the m_FinalDataArrayIndex variable
                        AllocateFinalDataFloatArrayIfNeeded(m_FinalDataChAFloatArrays, args.AcquisitionPoints[0] * 2);
                        if (args.ChunkCount[0] > 1)
                        {
                            ChunkFloats(sender, args, 0);
                        }
                        else
                        {
                            float[] finalDataArray = (float[])m_FinalDataChAFloatArrays[m_FinalDataArrayIndex];
                            System.Array.Copy(args.ReceiverDataChAFloat, 0, finalDataArray, 0, args.AcquisitionPoints[0] * 2);
                            m_ChannelReady[0] = true;
                        }
                    }
                    if (args.ReceiverDataChBFloat != null)
                    {
                        AllocateFinalDataFloatArrayIfNeeded(m_FinalDataChBFloatArrays, args.AcquisitionPoints[1] * 2);
                        if (args.ChunkCount[1] > 1)
                        {
                            ChunkFloats(sender, args, 1);
                        }
                        else
                        {
                            float[] finalDataArray = (float[])m_FinalDataChBFloatArrays[m_FinalDataArrayIndex];
                            System.Array.Copy(args.ReceiverDataChBFloat, 0, finalDataArray, 0, args.AcquisitionPoints[1] * 2);
                            m_ChannelReady[1] = true;
                        }
                    }

                    // Only fire complete event if we have all data from all remote chunks available
                    if (m_ChannelReady[0] && m_ChannelReady[1])
                    {
                        args.SetReceiverDataChAFloat((float[])m_FinalDataChAFloatArrays[m_FinalDataArrayIndex]);
                        args.SetReceiverDataChBFloat((float[])m_FinalDataChBFloatArrays[m_FinalDataArrayIndex]);
                    }
                }

                    #endregion OutputsAreFloatArrays
                else //We should never get here. If we do, send it
                {
                    // Releases the event at once when no data arrays are present, so the caller is
                    // never left waiting.
                    m_ChannelReady[0] = true;
                    m_ChannelReady[1] = true;
                }
            }
            // local handler. Simply call the user callback. There are no chunks.
            else
            {
                // A local sender delivers complete data in one call, so both channels count as
                // ready.
                m_ChannelReady[0] = true;
                m_ChannelReady[1] = true;
            }

            // Only fire complete event if we have all data from all remote chunks available
            if (m_ChannelReady[0] && m_ChannelReady[1])
            {
                // The flags are cleared before calling back so the next acquisition starts from
                // empty, even if the handler throws.
                m_ChannelReady[0] = false;
                m_ChannelReady[1] = false;
                m_CompleteEvent(sender, args);
            }
        }

        /// <summary>
        /// Chunks for one channel must arrive in order from index 0; the write position is per shim
        /// and per channel.
        /// </summary>
        public void ChunkDoubles(Object sender, ICompleteEventArgs args, int channel)
        {
            if (args.ChunkIndex[channel] == 0)
            {
                // The first chunk resets the write position so a new acquisition overwrites from
                // the start.
                if (channel == 0)
                    m_DestIndex = 0;
                else
                    m_DestIndexChB = 0;
            }

            if (args.ChunkIndex[channel] == args.ChunkCount[channel] - 1)
            {
                // The last chunk supplies only what is left, e.g. 2000 total minus 1500 already
                // written leaves 500.
                int remainingLength = (args.AcquisitionPoints[channel] * 2) - (channel == 0 ? m_DestIndex : m_DestIndexChB);

                if (channel == 0)
                {
                    double[] finalDataArray = (double[])m_FinalDataChAArrays[m_FinalDataArrayIndex];
                    System.Array.Copy(args.ReceiverDataChA, 0, finalDataArray, m_DestIndex, remainingLength);
                }
                else
                {
                    double[] finalDataArray = (double[])m_FinalDataChBArrays[m_FinalDataArrayIndex];
                    System.Array.Copy(args.ReceiverDataChB, 0, finalDataArray, m_DestIndexChB, remainingLength);
                }
                m_ChannelReady[channel] = true;
            }
            else
            {
                if (channel == 0)
                {
                    double[] finalDataArray = (double[])m_FinalDataChAArrays[m_FinalDataArrayIndex];
                    System.Array.Copy(args.ReceiverDataChA, 0, finalDataArray, m_DestIndex, args.ReceiverDataChA.Length);
                    // Only middle chunks advance the position; the last chunk marks the channel
                    // ready instead.
                    m_DestIndex += args.ReceiverDataChA.Length;
                }
                else
                {
                    double[] finalDataArray = (double[])m_FinalDataChBArrays[m_FinalDataArrayIndex];
                    System.Array.Copy(args.ReceiverDataChB, 0, finalDataArray, m_DestIndexChB, args.ReceiverDataChB.Length);
                    m_DestIndexChB += args.ReceiverDataChB.Length;
                }
            }
        }

        /// <summary>
        /// Float counterpart of ChunkDoubles, with its own write position.
        /// </summary>
        public void ChunkFloats(Object sender, ICompleteEventArgs args, int channel)
        {
            if (args.ChunkIndex[channel] == 0)
            {
                if (channel == 0)
                    m_DestIndexFloat = 0;
                else
                    m_DestIndexFloatChB = 0;
            }

            if (args.ChunkIndex[channel] == args.ChunkCount[channel] - 1)
            {
                int remainingLength = (args.AcquisitionPoints[channel] * 2) - (channel == 0 ? m_DestIndexFloat : m_DestIndexFloatChB);

                if (channel == 0)
                {
                    float[] finalDataArray = (float[])m_FinalDataChAFloatArrays[m_FinalDataArrayIndex];
                    System.Array.Copy(args.ReceiverDataChAFloat, 0, finalDataArray, m_DestIndexFloat, remainingLength);
                }
                else
                {
                    float[] finalDataArray = (float[])m_FinalDataChBFloatArrays[m_FinalDataArrayIndex];
                    System.Array.Copy(args.ReceiverDataChBFloat, 0, finalDataArray, m_DestIndexFloatChB, remainingLength);
                }
                m_ChannelReady[channel] = true;
            }
            else
            {
                if (channel == 0)
                {
                    float[] finalDataArray = (float[])m_FinalDataChAFloatArrays[m_FinalDataArrayIndex];
                    System.Array.Copy(args.ReceiverDataChAFloat, 0, finalDataArray, m_DestIndexFloat, args.ReceiverDataChAFloat.Length);
                    m_DestIndexFloat += args.ReceiverDataChAFloat.Length;
                }
                else
                {
                    float[] finalDataArray = (float[])m_FinalDataChBFloatArrays[m_FinalDataArrayIndex];
                    System.Array.Copy(args.ReceiverDataChBFloat, 0, finalDataArray, m_DestIndexFloatChB, args.ReceiverDataChBFloat.Length);
                    m_DestIndexFloatChB += args.ReceiverDataChBFloat.Length;
                }
            }
        }

        public static CompleteEventHandler Create(CompleteEventHandler target)
        {
            EventShim1 es = new EventShim1(target);
            return new CompleteEventHandler(es.CompleteEventShim);
        }

        /// <summary>
        /// A distinct arrayListIndex gives this consumer its own buffers, so another acquisition
        /// cannot overwrite them.
        /// </summary>
        public static CompleteEventHandler Create(CompleteEventHandler target, int arrayListIndex)
        {
            EventShim1 es = new EventShim1(target, arrayListIndex);
            return new CompleteEventHandler(es.CompleteEventShim);
        }

        /// <summary>
        /// Buffers only grow: a larger length replaces the array, and a smaller one reuses the
        /// existing array.
        /// </summary>
        private void AllocateFinalDataArrayIfNeeded(Hashtable finalDataArrays, int length)
        {
            if (!finalDataArrays.ContainsKey(m_FinalDataArrayIndex))
            {
                finalDataArrays.Add(m_FinalDataArrayIndex, new double[length]);
            }
            // Our length is larger, need a larger final data array for the correspondent index
            else if (((double[])finalDataArrays[m_FinalDataArrayIndex]).Length < length)
            {
                // The old array is dropped, so a reference to it handed out earlier no longer
                // receives new data.
                finalDataArrays.Remove(m_FinalDataArrayIndex);
                finalDataArrays.Add(m_FinalDataArrayIndex, new double[length]);
            }
            // our length is smaller than an existing array for that index.
            // no need to allocate a larger array.
        }

        private void AllocateFinalDataFloatArrayIfNeeded(Hashtable finalDataArrays, int length)
        {
            if (!finalDataArrays.ContainsKey(m_FinalDataArrayIndex))
            {
                finalDataArrays.Add(m_FinalDataArrayIndex, new float[length]);
            }
            // Our length is larger, need a larger final data array for the correspondent index
            else if (((float[])finalDataArrays[m_FinalDataArrayIndex]).Length < length)
            {
                finalDataArrays.Remove(m_FinalDataArrayIndex);
                finalDataArrays.Add(m_FinalDataArrayIndex, new float[length]);
            }
            // our length is smaller than an existing array for that index.
            // no need to allocate a larger array.
        }
    }
}
