/*
 * Rebuilds sample data that arrives in chunks through completion or new-data events into one
 * buffer before passing it on. Each Create overload wraps a caller's handler in a new shim and
 * returns a delegate bound to that shim, so the shim's write offsets live as long as the delegate.
 * CompleteEventShim and NewDataEventShim pass single-chunk data straight through and send
 * multi-chunk double or float data to ChunkDoubles or ChunkFloats. Those copy each chunk into a
 * static, grow-only buffer picked by the shim's slot index, and hand it on through setData or
 * setDataFloat only after the last chunk.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;

using PelraRel.Physics;



namespace PelraRel.SAPhysics.IQPairsStream
{
	public class EventShim1 : PhysicsResultShim1
	{
	    // static is needed to ensure garbage collection does not delete the array 
		// before the datawriter gets to it since we are handing off the data pointer.
		private static Hashtable m_FinalDataArrays = new Hashtable();
		/// <summary>
		/// Same role as the double table, but for float data; both tables use the same slot index,
		/// so one slot can hold one double buffer and one float buffer.
		/// </summary>
		private static Hashtable m_FinalDataFloatArrays = new Hashtable();

	    /// <summary>
	    /// Only one of the two handlers is set, depending on which constructor ran; ChunkDoubles
	    /// and ChunkFloats test m_CompleteEvent for null to choose between them.
	    /// </summary>
	    private CompleteEventHandler m_CompleteEvent;
	    private NewDataEventHandler m_NewDataEvent;

	    /// <summary>
	    /// Next write offsets into the double and float buffers; chunk 0 resets them and each
	    /// non-final chunk advances them by its length.
	    /// </summary>
	    private int m_DestIndex;
	    private int m_DestIndexFloat;

	    /// <summary>
	    /// Key into both static tables; it stays 0 unless the arrayListIndex constructor sets it,
	    /// so shims built by the other Create overloads all use slot 0's buffers.
	    /// </summary>
	    private int m_FinalDataArrayIndex;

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

		private EventShim1(NewDataEventHandler newDataEvent)
	    {
	        m_NewDataEvent += newDataEvent;
	    }

	    public void CompleteEventShim(object sender, object outputs)
	    {
	        // The cast throws InvalidCastException when outputs does not implement
	        // ICompleteEventArgs.
	        ICompleteEventArgs args = (ICompleteEventArgs)outputs;

	        if (args.Data != null) // if double[] arrary
	        {
	            // if the IWorker object returns a proxy, and the # of chunks is not 1
	            if ((RemotingServices.IsTransparentProxy(sender)) && (args.ChunkCount > 1))
	            {
	                // This runs on every chunk, not just the first; the buffer holds two values
	                // per acquisition point, so 1000 points need 2000 elements.
	                AllocateFinalDataArrayIfNeeded(args.AcquisitionPoints * 2);

	                ChunkDoubles(sender, args);
	            }
	            else
	            {
	                // With one chunk, or with a sender that is not a remoting proxy, args are
	                // passed on with Data unchanged.
	                m_CompleteEvent.Invoke(sender, args);
	            }
	        }
	        else if (args.DataFloat != null) // if float[] data
	        {
	            // there are no proxies in this case, so we only have to check the chunk count.
	            if (args.ChunkCount > 1)
	            {
	                AllocateFinalDataFloatArrayIfNeeded(args.AcquisitionPoints * 2);

	                ChunkFloats(sender, args);
	            }
	            else
	            {
	                m_CompleteEvent.Invoke(sender, args);
	            }
	        }
	        else
	        {
	            m_CompleteEvent.Invoke(sender, args);
	        }
	    }

		/// <summary>
		/// Chunked data is rebuilt here the same way, and the finished buffer goes to the
		/// handler this shim was created with.
		/// </summary>
		public void NewDataEventShim(object sender, object outputs)
	    {
	        ICompleteEventArgs args = (ICompleteEventArgs)outputs;

	        if (args.Data != null) // if double[] arrary
	        {
	            // if the IWorker object returns a proxy, and the # of chunks is not 1
	            if ((RemotingServices.IsTransparentProxy(sender)) && (args.ChunkCount > 1))
	            {
	                AllocateFinalDataArrayIfNeeded(args.AcquisitionPoints * 2);

	                ChunkDoubles(sender, args);
	            }
	            else
	            {
	                m_NewDataEvent.Invoke(sender, args);
	            }
	        }
	        else if (args.DataFloat != null) // if float[] data
	        {
	            // there are no proxies in this case, so we only have to check the chunk count.
	            if (args.ChunkCount > 1)
	            {
	                AllocateFinalDataFloatArrayIfNeeded(args.AcquisitionPoints * 2);

	                ChunkFloats(sender, args);
	            }
	            else
	            {
	                m_NewDataEvent.Invoke(sender, args);
	            }
	        }
	        else
	        {
	            m_NewDataEvent.Invoke(sender, args);
	        }
	    }

	    public void ChunkDoubles(object sender, ICompleteEventArgs args)
	    {
	        // Chunks are placed at a running offset in the order they arrive, so they must come in
	        // index order starting at 0; chunk 0 restarts the offset.
	        if (args.ChunkIndex == 0)
	        {
	            m_DestIndex = 0;
	        }

	        // Middle chunks are only copied, and no handler is called until the last one.
	        if (args.ChunkIndex == (args.ChunkCount - 1)) // last chunk
	        {
	            // The last chunk supplies only what is left to fill. For 2000 values sent in
	            // chunks of 800, the first two chunks land at offsets 0 and 800, and then 2000 -
	            // 1600 = 400 values come from the start of the final chunk.
	            int count = args.AcquisitionPoints * 2 - m_DestIndex;

	            double[] finalData = (double[])m_FinalDataArrays[m_FinalDataArrayIndex];

	            Array.Copy(args.Data, 0, finalData, m_DestIndex, count);

	            // The args now carry the whole shared buffer, which can be longer than
	            // AcquisitionPoints * 2 if an earlier call grew it; elements past that point are
	            // not written here.
	            args.setData(finalData);

	            // Shims built from a NewDataEventHandler have no completion handler, so the
	            // finished buffer goes to the new-data handler instead.
	            if (m_CompleteEvent != null)
	                m_CompleteEvent.Invoke(sender, args);
	            else
	                m_NewDataEvent.Invoke(sender, args);
	        }
	        else
	        {
	            double[] finalData = (double[])m_FinalDataArrays[m_FinalDataArrayIndex];

	            Array.Copy(args.Data, 0, finalData, m_DestIndex, args.Data.Length);

	            // Non-final chunks are copied whole, so their combined length must fit within the
	            // buffer, or Array.Copy throws.
	            m_DestIndex += args.Data.Length;
	        }
	    }

	    public void ChunkFloats(object sender, ICompleteEventArgs args)
	    {
	        if (args.ChunkIndex == 0)
	        {
	            m_DestIndexFloat = 0;
	        }

	        if (args.ChunkIndex == (args.ChunkCount - 1)) // last chunk
	        {
	            int count = args.AcquisitionPoints * 2 - m_DestIndexFloat;

	            float[] finalData = (float[])
	                                m_FinalDataFloatArrays[
	                                    m_FinalDataArrayIndex];

	            Array.Copy(args.DataFloat, 0, finalData, m_DestIndexFloat, count);

	            args.setDataFloat(finalData);

	            if (m_CompleteEvent != null)
	                m_CompleteEvent.Invoke(sender, args);
	            else
	                m_NewDataEvent.Invoke(sender, args);
	        }
	        else
	        {
	            float[] finalData = (float[])
	                                m_FinalDataFloatArrays[
	                                    m_FinalDataArrayIndex];

	            Array.Copy(args.DataFloat, 0, finalData, m_DestIndexFloat,
	                       args.DataFloat.Length);

	            m_DestIndexFloat += args.DataFloat.Length;
	        }
	    }

	    /// <summary>
	    /// This variant of the double path allocates and resets only at chunk 0, copies every chunk
	    /// whole including the last, ignores DataFloat and always delivers through m_CompleteEvent.
	    /// </summary>
	    public void CompleteEventShimOld(object sender, object outputs)
	    {
	        // if the count is greater than 1 and the IWorker object returns a proxy
	        if ((((ICompleteEventArgs)outputs).ChunkCount > 1)
	            && (RemotingServices.IsTransparentProxy(sender)))
	        {
	            if (((ICompleteEventArgs)outputs).ChunkIndex == 0)
	            {
	                AllocateFinalDataArrayIfNeeded(
	                    ((ICompleteEventArgs)outputs).AcquisitionPoints * 2);

	                m_DestIndex = 0;
	            }

	            double[] finalData = (double[])m_FinalDataArrays[m_FinalDataArrayIndex];

	            Array.Copy(((ICompleteEventArgs)outputs).Data, 0, finalData, m_DestIndex,
	                       ((ICompleteEventArgs)outputs).Data.Length);

	            m_DestIndex += ((ICompleteEventArgs)outputs).Data.Length;

	            if (((ICompleteEventArgs)outputs).ChunkIndex
	                == ((ICompleteEventArgs)outputs).ChunkCount - 1)
	            {
	                ((ICompleteEventArgs)outputs).setData(finalData);

	                m_CompleteEvent.Invoke(sender, outputs);
	            }
	        }
	        else
	        {
	            m_CompleteEvent.Invoke(sender, outputs);
	        }
	    }

	    // these two functions return the event handler function.
	    public static CompleteEventHandler Create(CompleteEventHandler target)
	    {
	        // Each call makes a fresh shim with its own offsets, but its buffers come from slot 0,
	        // which every shim built this way shares.
	        EventShim1 shim = new EventShim1(target);
	        return new CompleteEventHandler(shim.CompleteEventShim);
	    }

	    // these two functions return the event handler function.
	    public static NewDataEventHandler Create(NewDataEventHandler target)
	    {
	        EventShim1 shim = new EventShim1(target);
	        return new NewDataEventHandler(shim.NewDataEventShim);
	    }

	    public static CompleteEventHandler Create(CompleteEventHandler target,
	                                              int arrayListIndex)
	    {
	        // Different arrayListIndex values give shims separate buffer slots in both static
	        // tables.
	        EventShim1 shim = new EventShim1(target, arrayListIndex);
	        return
	            new CompleteEventHandler(
	                shim.CompleteEventShim);
	    }

	    private void AllocateFinalDataArrayIfNeeded(int length)
	    {
	        // Buffers only grow: a missing slot gets a new array, a shorter one is replaced by a
	        // new zero-filled array, and a long enough one is kept as it is.
	        if (m_FinalDataArrays.ContainsKey(m_FinalDataArrayIndex) == false)
	        {
	            m_FinalDataArrays.Add(
	                m_FinalDataArrayIndex, new double[length]);
	        }
	        else if (((double[])m_FinalDataArrays[m_FinalDataArrayIndex]).Length <
	                 length)
	        {
	            // The old entry is removed before the new one is added, because Hashtable.Add
	            // throws on an existing key.
	            m_FinalDataArrays.Remove(m_FinalDataArrayIndex);

	            m_FinalDataArrays.Add(
	                m_FinalDataArrayIndex, new double[length]);
	        }
	    }

	    private void AllocateFinalDataFloatArrayIfNeeded(int length)
	    {
	        // The float table follows the same grow-only rule as the double buffer.
	        if (m_FinalDataFloatArrays.ContainsKey(m_FinalDataArrayIndex) == false)
	        {
	            m_FinalDataFloatArrays.Add(
	                m_FinalDataArrayIndex, new float[length]);
	        }
	        else if (((float[])m_FinalDataFloatArrays[m_FinalDataArrayIndex]).Length <
	                 length)
	        {
	            m_FinalDataFloatArrays.Remove(m_FinalDataArrayIndex);

	            m_FinalDataFloatArrays.Add(
	                m_FinalDataArrayIndex, new float[length]);
	        }
	    }
	}
}
