/*
 * Defines the acquisition generator base that bucket generators derive from, plus small result and
 * slice-timing helpers. SacqGenerator sets out the steps of one acquisition as virtual methods
 * that succeed by default, so a subclass overrides only the steps its hardware needs.
 * ClearDetectors drives these steps in the order EarlyConfigure, LateConfigure, SetupTrigger,
 * ArmTrigger, VerifyTrigger, AutoRetrieval, DoneWithHw, FinalPostProcess. IQSegmentResult unpacks
 * a fixed 24-byte record from a byte buffer. SliceTimeInfo keeps, for each value of an
 * enumeration, a sorted table of event times keyed by slice number, which callers fill, trim and
 * search backward to find the trigger for a slice.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PelraRel.Physics;
using PelraRel.SAPhysics.DSPSignal;

namespace HADS.SigAcq
{
    public abstract class SacqBucketGenerator : SacqGenerator
    {
        /// <summary>
        /// Subclasses must supply this callback; it has the shape of an event handler taking
        /// IncrementalUpdateEventArgs.
        /// </summary>
        public abstract void IncrementalUpdate(object sender, IncrementalUpdateEventArgs eventArgs);

        public SacqBucketGenerator()
        {
        }

        /// <summary>
        /// Only SAAcq requests are accepted; every other request type is refused.
        /// </summary>
        public override bool SupportedAcquisition(SacqBaseConfig config)
        {
            if (config.SacqReqType == SacqReqTypes.SAAcq)
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Every step method here does nothing and returns success (true or sacqReturnOK). A derived
    /// generator that skips a step therefore still passes when callers AND the results together, as
    /// ClearDetectors does.
    /// </summary>
    public abstract class SacqGenerator : LogicalMeasHW
    {
        /// <summary>
        /// Set to null in the constructor and never assigned in this class, so a derived class that
        /// uses it must set it first.
        /// </summary>
        protected ILBControl m_BusCtrl;

        /// <summary>
        /// Channel indexes for derived generators: 0 for the main channel, 1 for the alternate.
        /// </summary>
        protected const int sm_MainChannel = 0;
        protected const int sm_AlternateChannel = 1;

        public SacqGenerator()
            : base()
        {
            m_BusCtrl = null;
        }

        public abstract bool SupportedAcquisition(SacqBaseConfig config);

        /// <summary>
        /// The base reports no valid hardware and null current capture info, config and result;
        /// derived generators override these to expose their own state.
        /// </summary>
        public virtual bool ValidHardware
        {
            get { return false; }
        }

        public virtual DeepCaptureInfo CurrentCaptureInfo
        {
            get { return null; }
        }

        public virtual SacqBaseConfig CurrentConfig
        {
            get { return null; }
        }

        public virtual SacqBaseResult CurrentResult
        {
            get { return null; }
        }

        /// <summary>
        /// Binding does nothing here and does not call the base Bind; a derived generator fetches
        /// the hardware it needs from the manager in its override.
        /// </summary>
        public override void Bind(HardwareManager hwMgrPtr)
        {
        }

        public virtual bool EarlyConfigure(SacqBaseConfig config, SacqBaseResult result)
        {
            return true;
        }
        /// <summary>
        /// The loop variants (NextConfigure, ArmNextTrigger, VerifyNextTrigger,
        /// WaitForAcquisitionComplete, StopLastAcquisition) take a loopCount for acquisitions
        /// repeated in passes, and all default to success.
        /// </summary>
        public virtual bool NextConfigure(SacqBaseConfig config, SacqBaseResult result, int loopCount)
        {
            return true;
        }
        public virtual bool LateConfigure(AbortHandler abortHandler)
        {
            return true;
        }

        public virtual bool LateConfigureForAnalogDemod(AbortHandler abortHandler)
        {
            return true;
        }

        public virtual bool PreAlign(AbortHandler abortHandler)
        {
            return true;
        }

        public virtual SacqReturnCODE SetupTrigger(AbortHandler abortHandler)
        {
            return SacqReturnCODE.sacqReturnOK;
        }

        public virtual SacqReturnCODE ArmTrigger(AbortHandler abortHandler)
        {
            return SacqReturnCODE.sacqReturnOK;
        }

        public virtual SacqReturnCODE ArmNextTrigger(AbortHandler abortHandler, int loopCount)
        {
            return SacqReturnCODE.sacqReturnOK;
        }

        public virtual SacqReturnCODE VerifyTrigger(AbortHandler abortHandler)
        {
            return SacqReturnCODE.sacqReturnOK;
        }

        public virtual SacqReturnCODE VerifyNextTrigger(AbortHandler abortHandler, int loopCount)
        {
            return SacqReturnCODE.sacqReturnOK;
        }

        public virtual SacqReturnCODE WaitForAcquisitionComplete(AbortHandler abortHandler, int loopCount)
        {
            return SacqReturnCODE.sacqReturnOK;
        }

        public virtual bool AutoRetrieval(AbortHandler abortHandler)
        {
            return true;
        }

        public virtual bool PostAcquire()
        {
            return true;
        }

        public virtual SacqReturnCODE StopLastAcquisition(AbortHandler abortHandler, int loopCount)
        {
            return SacqReturnCODE.sacqReturnOK;
        }
        public virtual bool DoneWithHw()
        {
            return true;
        }

        public virtual bool FinalPostProcess()
        {
            return true;
        }

        public virtual bool PreviewSetupData(SacqBaseConfig config, SacqBaseResult result)
        {
            return true;
        }

        public virtual void ClearAlignments()
        {
        }

        public virtual bool NextConfigureBeforeSignalPathSetup(SacqBaseConfig config, int loopCount)
        {
            return true;
        }

        /// <summary>
        /// No-op by default. It is separate from the ClearDetectors class, which clears detectors
        /// by running a short acquisition through a bucket generator.
        /// </summary>
        public virtual void ClearDetectors(AbortHandler abortHandler)
        {
        }
    }

    /// <summary>
    /// This class is used to read the trigger assertion and deassertion points,
    /// the count of the asserted triggers.
    /// </summary>
    public class IQSegmentResult
    {
        public IQSegmentResult()
        {
            ;
        }
        int m_TriggerAssertionPoint;
        int m_TriggerDeassertionPoint;
        long m_TriggerAssertionCount;
        long m_AccumulatedMagnitude;

        public int TriggerAssertionPoint
        {
            get { return m_TriggerAssertionPoint; }
            set { m_TriggerAssertionPoint = value; }
        }

        public int TriggerDeassertionPoint
        {
            get { return m_TriggerDeassertionPoint; }
            set { m_TriggerDeassertionPoint = value; }
        }

        public long TriggerAssertionCount
        {
            get { return m_TriggerAssertionCount; }
            set { m_TriggerAssertionCount = value; }
        }

        public long AccumulatedMagnitude
        {
            get { return m_AccumulatedMagnitude; }
            set { m_AccumulatedMagnitude = value; }
        }

        /// <summary>
        /// Size in bytes of one packed record: 2 longs of 8 bytes plus 2 ints of 4 bytes = 24.
        /// CopyFrom reads exactly this many bytes.
        /// </summary>
        public int BufferSize()
        {
            return (sizeof(long) * 2) + (sizeof(int) * 2);
        }

        /// <summary>
        /// Reads the assertion point at offset, the deassertion point at offset+4, the count at
        /// offset+8 and the magnitude at offset+16, in BitConverter's machine byte order. The
        /// caller's offset is not advanced, so the caller adds BufferSize itself when walking
        /// several records. BitConverter throws if fewer than 8 bytes remain for a long read.
        /// </summary>
        public void CopyFrom(Byte[] buffer, int offset)
        {
            m_TriggerAssertionPoint = BitConverter.ToInt32(buffer, offset);
            offset += sizeof(int);
            m_TriggerDeassertionPoint = BitConverter.ToInt32(buffer, offset);
            offset += sizeof(int);
            m_TriggerAssertionCount = BitConverter.ToInt64(buffer, offset);
            offset += sizeof(long);
            m_AccumulatedMagnitude = BitConverter.ToInt64(buffer, offset);
        }
    }

    /// <summary>
    /// Plain holder of slice-pipeline counters and the first slice time; it has no behavior of its
    /// own.
    /// </summary>
    public class SliceInfo
    {
        public long MaxSliceAvailable;
        public long CurrentSliceNumber;
        public uint CurrentNumberOfSlices;
        public ulong FirstSliceTime;
        public long FirstSliceNumber;
        public long SpillOver;

        public SliceInfo()
        {
        }
    }

    // T is expected to be an enumeration, it specifies the different types of events that have times.
    public class SliceTimeInfo<T> where T : struct, IConvertible
    {
        /// <summary>
        /// One recorded event: its captured time, fixed once created, and whether the slice was
        /// marked as the first slice.
        /// </summary>
        private class SliceTimeEntry
        {
            private ulong m_Time;
            private bool m_IsFirstSlice;

            public SliceTimeEntry(ulong timeIn)
            {
                m_Time = timeIn;
                m_IsFirstSlice = false;
            }

            public ulong Time { get { return m_Time; } }
            public bool IsFirstSlice
            {
                get { return m_IsFirstSlice; }
                set { m_IsFirstSlice = value; }
            }
        }

        /// <summary>
        /// Store for one event type. Times is sorted by slice number, and KeyList caches its keys
        /// as an array for binary search; the cache is set to null whenever Times changes. On gates
        /// most writes and first-slice queries, and every container starts Off.
        /// </summary>
        private class SliceTimeContainer
        {
            public SortedList<ulong, SliceTimeEntry> Times;
            public ulong[] KeyList;
            public bool On;

            public SliceTimeContainer()
            {
                this.Times = new SortedList<ulong, SliceTimeEntry>();
                this.On = false;
            }
        }
        private Dictionary<T, SliceTimeContainer> m_TimeContainers;

        /// <summary>
        /// Throws ArgumentException unless T is an enum, then creates one empty, switched-off
        /// container per enum value. An undefined value makes every method do nothing or return 0
        /// or false.
        /// </summary>
        public SliceTimeInfo()
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("T must be an enumerated type");
            }

            m_TimeContainers = new Dictionary<T, SliceTimeContainer>();
            foreach (var val in Enum.GetValues(typeof(T)))
            {
                m_TimeContainers.Add((T)val, new SliceTimeContainer());
            }
        }

        // T refers to a particular type of event.
        // sliceNum is the slice at which this occurred.
        // sliceTime is the captured time for this event.
        public void SetSliceTime(T which, ulong sliceNum, ulong sliceTime)
        {
            // Ignored unless the event type is On. Writing a slice that already exists replaces
            // its entry, which also clears any first-slice mark on it.
            SliceTimeContainer container = null;
            if (m_TimeContainers.TryGetValue(which, out container))
            {
                if (container.On)
                {
                    // Drop the cached key array so the next FindTrigger rebuilds it with the new
                    // key.
                    container.KeyList = null;
                    if (container.Times.ContainsKey(sliceNum))
                    {
                        container.Times[sliceNum] = new SliceTimeEntry(sliceTime);
                    }
                    else
                    {
                        container.Times.Add(sliceNum, new SliceTimeEntry(sliceTime));
                    }
                }
            }
        }
        // This method will make sure that there are no times available before slice.
        // In particular, slice could be the released slice from the slice pipleine, and
        // incase of delays, it could be that a time for the released slice might not
        // be available yet.  If we look for triggers on that slice at that point, we could
        // find a trigger for an even older slice if we did not trim.
        public void TrimTimes(T which, long slice)
        {
            SliceTimeContainer container;
            if (m_TimeContainers.TryGetValue(which, out container))
            {
                // A slice of zero or below trims nothing. Because Times is sorted, removing from
                // index 0 until the first key reaches slice removes exactly the keys below it;
                // e.g. keys 3, 5, 9 trimmed at 6 leave only 9. Unlike the setters, this runs even
                // when the type is Off.
                if (slice > 0)
                {
                    while ((container.Times.Count > 0) &&
                        (container.Times.Keys[0] < (ulong)slice))
                    {
                        container.Times.RemoveAt(0);
                    }
                    container.KeyList = null;
                }
            }
        }

        /// <summary>
        /// Only an existing entry of an On type is marked; otherwise nothing is marked and
        /// IsFirstSlice later reports false.
        /// </summary>
        public void SetAsFirstSlice(T which, ulong sliceNum)
        {
            SliceTimeContainer container = null;
            if (m_TimeContainers.TryGetValue(which, out container))
            {
                if (container.On)
                {
                    if (container.Times.Keys.Contains(sliceNum))
                    {
                        container.Times[sliceNum].IsFirstSlice = true;
                    }
                }
            }   
        }
        public Boolean IsFirstSlice(T which, ulong sliceNum)
        {
            SliceTimeContainer container = null;
            if (m_TimeContainers.TryGetValue(which, out container))
            {
                if (container.On && 
                    container.Times.ContainsKey(sliceNum))
                {
                    return container.Times[sliceNum].IsFirstSlice;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the nearest recorded slice at or before sliceNum, or 0 if there is none, whether
        /// or not the type is On. Example with keys 4, 8, 12: sliceNum 8 returns 8 directly. For
        /// sliceNum 10, BinarySearch returns ~2, so i = 1 and 8 is returned. For sliceNum 2 it
        /// returns ~0, so i = -1 and 0 is returned.
        /// </summary>
        public ulong FindTrigger(T which, ulong sliceNum)
        {
            SliceTimeContainer container = null;
            if (m_TimeContainers.TryGetValue(which, out container))
            {
                // The key array is rebuilt only after a change has nulled it, so repeated searches
                // between changes reuse one array.
                if (container.KeyList == null)
                {
                    container.KeyList = container.Times.Keys.ToArray();
                }

                if (container.Times.ContainsKey(sliceNum))
                {
                    return sliceNum;
                }
                int i = Array.BinarySearch(container.KeyList, sliceNum);
                if (i < 0)
                {
                    // No match, ~i is the index of the next larger key, so the preceding key is one before it.
                    i = ~i - 1;
                    if (i < 0)
                    {
                        return 0;
                    }
                    return container.KeyList[i];
                } 
                else
                {
                    return container.KeyList[i];
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the stored time for that exact slice, or 0 when none is recorded; unlike
        /// FindTrigger it does not search backward.
        /// </summary>
        public ulong TriggerTime(T which, ulong sliceNum)
        {
            SliceTimeContainer container = null;
            if (m_TimeContainers.TryGetValue(which, out container))
            {
                if (container.Times.ContainsKey(sliceNum))
                {
                    return container.Times[sliceNum].Time;
                }
            }
            return 0;
        }

        /// <summary>
        /// Switching a type Off keeps its stored times. FindTrigger, TriggerTime and TrimTimes
        /// still see them, but they are no longer set, marked or removed by ClearTimes.
        /// </summary>
        public void SetMode(T which, Boolean on)
        {
            SliceTimeContainer container = null;
            if (m_TimeContainers.TryGetValue(which, out container))
            {
                container.On = on;
            }
        }

        /// <summary>
        /// Does nothing when Off. A numSlices of 0 removes every key at or above startSlice,
        /// walking back from the largest key. Otherwise it removes each slice in the range
        /// startSlice to startSlice + numSlices - 1; e.g. start 10 with 3 slices removes 10, 11 and
        /// 12.
        /// </summary>
        public void ClearTimes(T which, ulong startSlice, ulong numSlices)
        {
            SliceTimeContainer container = null;
            if (m_TimeContainers.TryGetValue(which, out container))
            {
                if (container.On)
                {
                    container.KeyList = null;
                    if (numSlices == 0)
                    {
                        while ((container.Times.Count > 0) &&
                            (container.Times.Keys[container.Times.Count - 1] >= startSlice))
                        {
                            container.Times.RemoveAt(container.Times.Count - 1);
                        }
                    }
                    else
                    {
                        for (ulong slice = startSlice; slice < startSlice + numSlices; ++slice)
                        {
                            if (container.Times.ContainsKey(slice))
                            {
                                container.Times.Remove(slice);
                            }
                        }
                    }
                }
            }
        }
    }
}
