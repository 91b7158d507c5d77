/*
 * Wraps caller-supplied event handlers in small adapter objects. The EventShim overloads forward
 * to EventShim1, which stores the handler in a new instance and returns a delegate bound to one of
 * that instance's shim methods. When the event fires, the shim casts the untyped outputs to the
 * matching event-args interface and calls the stored handler. Each wrapper keeps its own handler
 * and buffer settings, while the two static tables keyed by array index are shared by every
 * instance.
 */
using System;
using System.Collections;
using System.Runtime.Remoting;

namespace PelraRel.SAPhysics.Apd
{
  /// <summary>
  /// Static entry points only; the overload that takes an array index exists only on EventShim1.
  /// </summary>
  public class EventShim : PelraRel.Physics.PhysicsResultShim
  {
    public static CompleteEventHandler Create(CompleteEventHandler target)
    {
      return EventShim1.Create(target);
    }

    public static NewPersistenceDataEventHandler Create(NewPersistenceDataEventHandler target)
    {
      return EventShim1.Create(target);
    }

    public static NewPersistenceDataEventHandler Create(NewPersistenceDataEventHandler target, int[] buffer, int offset, int length)
    {
      return EventShim1.Create(target, buffer, offset, length);
    }
  }

  public class EventShim1 : PelraRel.Physics.PhysicsResultShim1
  {
    /// <summary>
    /// Static, so every instance using the same m_FinalDataArrayIndex reads and replaces the same
    /// entry.
    /// </summary>
    private static Hashtable m_FinalDataArrays = new Hashtable();
    private static Hashtable m_FinalDataFloatArrays = new Hashtable();
    private CompleteEventHandler m_CompleteEvent;
    private NewPersistenceDataEventHandler m_NewPersistenceDataEvent;
    private int[] m_ClientBuffer;
    private int m_ClientOffset;
    private int m_ClientLength;
    private int m_FinalDataArrayIndex;

    /// <summary>
    /// Uses index 0, so wrappers built this way share one slot in the static tables.
    /// </summary>
    private EventShim1(CompleteEventHandler completeEvent)
    {
      this.m_CompleteEvent += completeEvent;
      this.m_FinalDataArrayIndex = 0;
    }

    /// <summary>
    /// arrayListIndex picks which slot of the static tables this wrapper uses.
    /// </summary>
    private EventShim1(CompleteEventHandler completeEvent, int arrayListIndex)
    {
      this.m_CompleteEvent += completeEvent;
      this.m_FinalDataArrayIndex = arrayListIndex;
    }

    private EventShim1(NewPersistenceDataEventHandler newPersistenceDataEvent)
    {
      // A null m_ClientBuffer tells NewPersistenceDataEventShim to use its default buffer
      // settings.
      this.m_ClientBuffer = null;
      this.m_NewPersistenceDataEvent += newPersistenceDataEvent;
    }

    private EventShim1(NewPersistenceDataEventHandler newPersistenceDataEvent, int[] buffer, int offset, int length)
    {
      this.m_ClientBuffer = buffer;
      this.m_ClientOffset = offset;
      this.m_ClientLength = length;
      this.m_NewPersistenceDataEvent += newPersistenceDataEvent;
    }

    public void CompleteEventShim(object sender, object outputs)
    {
      // The cast throws InvalidCastException if outputs does not implement ICompleteEventArgs; the
      // handler then receives the typed args.
      ICompleteEventArgs completeEventArgs = (ICompleteEventArgs) outputs;
      if (completeEventArgs.Data != null)
        this.m_CompleteEvent(sender, completeEventArgs);
      else
        this.m_CompleteEvent(sender, completeEventArgs);
    }

    public void NewPersistenceDataEventShim(object sender, object outputs)
    {
      INewPersistenceDataEventArgs2 persistenceDataEventArgs2 = (INewPersistenceDataEventArgs2) outputs;
      // For a remoting transparent proxy, the sender must also implement IApdEventsAlgorithm or
      // the cast below throws.
      if (RemotingServices.IsTransparentProxy(sender))
      {
        IApdEventsAlgorithm apdEventsAlgorithm = (IApdEventsAlgorithm) sender;
        int[] Array;
        int Offset;
        int Length;
        // Uses the buffer, offset and length given at creation when present; otherwise it falls
        // back to an empty array, offset 0 and length 1024.
        if (this.m_ClientBuffer != null)
        {
          Array = this.m_ClientBuffer;
          Offset = this.m_ClientOffset;
          Length = this.m_ClientLength;
        }
        else
        {
          Array = new int[0];
          Offset = 0;
          Length = 1024;
        }
        this.m_NewPersistenceDataEvent(sender, persistenceDataEventArgs2);
      }
      else
        this.m_NewPersistenceDataEvent(sender, persistenceDataEventArgs2);
    }

    public void CompleteEventShimOld(object sender, object outputs)
    {
      // Passes outputs through uncast, so no event-args type is checked here.
      this.m_CompleteEvent(sender, outputs);
    }

    public static CompleteEventHandler Create(CompleteEventHandler target)
    {
      // Each call builds a new instance, so separate wrappers never share a handler.
      return new CompleteEventHandler(new EventShim1(target).CompleteEventShim);
    }

    public static CompleteEventHandler Create(CompleteEventHandler target, int arrayListIndex)
    {
      return new CompleteEventHandler(new EventShim1(target, arrayListIndex).CompleteEventShim);
    }

    public static NewPersistenceDataEventHandler Create(NewPersistenceDataEventHandler target)
    {
      return new NewPersistenceDataEventHandler(new EventShim1(target).NewPersistenceDataEventShim);
    }

    public static NewPersistenceDataEventHandler Create(NewPersistenceDataEventHandler target, int[] buffer, int offset, int length)
    {
      return new NewPersistenceDataEventHandler(new EventShim1(target, buffer, offset, length).NewPersistenceDataEventShim);
    }

    private void AllocateFinalDataArrayIfNeeded(int length)
    {
      // The array only grows. With 512 stored, a request for 1024 replaces it with a new zeroed
      // array and drops the old contents, while a request for 256 keeps the 512.
      if (!m_FinalDataArrays.ContainsKey(m_FinalDataArrayIndex))
        m_FinalDataArrays.Add(m_FinalDataArrayIndex, new double[length]);
      else if (((double[]) m_FinalDataArrays[m_FinalDataArrayIndex]).Length < length)
      {
        m_FinalDataArrays.Remove(m_FinalDataArrayIndex);
        m_FinalDataArrays.Add(m_FinalDataArrayIndex, new double[length]);
      }
    }

    private void AllocateFinalDataFloatArrayIfNeeded(int length)
    {
      // Same grow-only rule as the double table, applied to the float table.
      if (!m_FinalDataFloatArrays.ContainsKey(m_FinalDataArrayIndex))
        m_FinalDataFloatArrays.Add(m_FinalDataArrayIndex, new float[length]);
      else if (((float[]) m_FinalDataFloatArrays[m_FinalDataArrayIndex]).Length < length)
      {
        m_FinalDataFloatArrays.Remove(m_FinalDataArrayIndex);
        m_FinalDataFloatArrays.Add(m_FinalDataArrayIndex, new float[length]);
      }
    }
  }
}
