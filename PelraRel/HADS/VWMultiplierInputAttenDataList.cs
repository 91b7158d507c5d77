/*
 * Builds and maintains a list of calibration bands from several cal files. The constructor walks
 * all bands in (start, stop) order while holding one pending band: bands with identical ranges are
 * merged, and overlapping ones are split at every edge so that each piece carries the states of
 * every band covering it. Add and PopLast keep each Id equal to its list position, and SyncIds
 * realigns a list onto another list's positions.
 */
using System;
namespace HADS
{
using System.Collections.Generic;
using System.Linq;
using PelraRel.SAPhysics.AlignData.CalFiles;

    public class VWMultiplierInputAttenDataList
    {
        private List<HADS.VWMultiplierInputAttenData> m_List;
        private int m_NextIndex;
        

        public int Count
        {
            get
            {
                return m_List.Count;
            }
        }

        public VWMultiplierInputAttenDataList()
        {
            m_List = new List<HADS.VWMultiplierInputAttenData>();
            m_NextIndex = 0;
        }
#pragma warning disable MA0051 // Method is too long
        public VWMultiplierInputAttenDataList(IList<VWMultiplierInputAttenFile> calFileData)
#pragma warning restore MA0051 // Method is too long
        {
            HADS.VWMultiplierInputAttenData lastFreq = null;
            m_List = new List<HADS.VWMultiplierInputAttenData>();
            m_NextIndex = 0;

            // Bands are sorted with VWMultiplierInputAttenData.CompareTo, so the pending band
            // lastFreq never starts after d.
            foreach(HADS.VWMultiplierInputAttenData d in calFileData.SelectMany(t => t.MultiplierAttenData.Values).OrderBy(t => t))
            {
                if(lastFreq == null)
                {
                    lastFreq = new HADS.VWMultiplierInputAttenData(d);
                }
                else if((lastFreq.StartFrequency == d.StartFrequency) && (lastFreq.StopFrequency == d.StopFrequency))
                {
                    // For an identical range, d's states are added to the pending band; where a
                    // key already exists, the earlier value is kept.
                    this.CopyAttenData(lastFreq, d);
                }
                else if(d.StartFrequency >= lastFreq.StopFrequency)
                {
                    // d touches or follows the pending band, so the pending band is final and d
                    // becomes the new pending band.
                    this.Add(lastFreq);
                    lastFreq = new HADS.VWMultiplierInputAttenData(d);
                }
                else
                {
                    // The last stored band is only taken back when the new band overlaps it;
                    // otherwise the pending band stands in for it.
                    HADS.VWMultiplierInputAttenData prevData = ((this.Count > 0) && (this[this.Count - 1].StopFrequency > d.StartFrequency)) ? this.PopLast() : lastFreq;
                    // Up to six edges, sorted and made distinct, bound consecutive sub-bands.
                    // Example: pending [10,20] and d [15,30] with no overlapping stored band give
                    // edges 10, 15, 20, 30. The sub-bands are [10,15] with the pending band's
                    // states, [15,20] with both bands' states and [20,30] with d's states.
                    List<double> freqList = new List<double>() { prevData.StartFrequency, prevData.StopFrequency, lastFreq.StartFrequency, lastFreq.StopFrequency, d.StartFrequency, d.StopFrequency };
                    freqList.Sort();
                    freqList = freqList.Distinct().ToList();

                    List<HADS.VWMultiplierInputAttenData> newDataList = new List<HADS.VWMultiplierInputAttenData>(freqList.Count);

                    // Each pass takes the lowest edge as a start and the next as a stop, so n
                    // distinct edges yield n-1 sub-bands. A sub-band takes states only from a
                    // source band that fully contains it.
                    do
                    {
                        HADS.VWMultiplierInputAttenData newData = new VWMultiplierInputAttenData();
                        newData.StartFrequency = freqList[0];
                        freqList.RemoveAt(0);
                        newData.StopFrequency = freqList[0];

                        List<HADS.VWMultiplierInputAttenData> originalDataList = new List<VWMultiplierInputAttenData>();
                        originalDataList.Add(prevData);
                        originalDataList.Add(lastFreq);
                        originalDataList.Add(d);

                        foreach (VWMultiplierInputAttenData origData in originalDataList)
                        {
                            if ((newData.StartFrequency >= origData.StartFrequency) && (newData.StopFrequency <= origData.StopFrequency))
                            {
                                this.CopyAttenData(newData, origData);
                            }
                        }

                        newDataList.Add(newData);
                    }while(freqList.Count >= 2);

                    // All pieces but the last are stored; the last stays pending because the next
                    // input band may still overlap it.
                    for(int i=0; i <  newDataList.Count - 1; i++)
                    {
                        this.Add(newDataList[i]);
                    }

                    lastFreq = new HADS.VWMultiplierInputAttenData(newDataList[newDataList.Count -1]);
                }
            }

            if(lastFreq != null)
            {
                this.Add(lastFreq);
            }
        }
        public IEnumerable<VWMultiplierInputAttenData> OrderByFreq()
        {
            return m_List.OrderBy(t => t.StartFrequency);
        }

        public VWMultiplierInputAttenData this[int i]
        {
            get
            {
                return m_List[i];
            }
        }

        /// <summary>
        /// Overwrites newData.Id with the next sequential number, which matches the band's position
        /// while only Add and PopLast have changed the list.
        /// </summary>
        public void Add(HADS.VWMultiplierInputAttenData newData)
        {
            newData.Id = m_NextIndex++;
            m_List.Add(newData);
        }

        /// <summary>
        /// Removes the last band and releases its Id number; on an empty list the indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public HADS.VWMultiplierInputAttenData PopLast()
        {
            HADS.VWMultiplierInputAttenData retVal = m_List[m_List.Count-1];
            m_List.RemoveAt(m_List.Count - 1);
            m_NextIndex--;
            return retVal;
        }

        public bool IsValidBand(int item)
        {
            return ((item >= 0) && (item < m_List.Count));
        }

        public void CopyToList(List<HADS.VWMultiplierInputAttenData> list)
        {
            list.Clear();
            list.AddRange(m_List);
        }

        /// <summary>
        /// Resizes this list to master's length and moves each band to the index where master holds
        /// a band with the same start and stop, setting its Id to that index. BinarySearch needs
        /// master sorted in that range order. Bands with no match are dropped, master slots with no
        /// match stay null, and a later band with a duplicate range overwrites an earlier one.
        /// </summary>
        public void SyncIds(VWMultiplierInputAttenDataList master)
        {
            List<HADS.VWMultiplierInputAttenData> updatedList = new List<HADS.VWMultiplierInputAttenData>(master.m_List.Count);

            for(int i=0; i < master.m_List.Count; i++)
            {
                updatedList.Add(null);
            }

            foreach(VWMultiplierInputAttenData d in m_List)
            {
                int masterIdx = master.m_List.BinarySearch(d);

                if(masterIdx >= 0)
                {
                    d.Id = masterIdx;
                    updatedList[masterIdx] = d;
                }
            }

            m_List = updatedList;
        }

        /// <summary>
        /// Adds each of second's states that first lacks; keys and AttenDetectorValue objects are
        /// shared rather than copied, and keys already in first keep their values.
        /// </summary>
        private void CopyAttenData(VWMultiplierInputAttenData first, VWMultiplierInputAttenData second)
        {
            foreach(KeyValuePair<VWMultiplierInputAttenData.AttenuationStateData, VWMultiplierInputAttenData.AttenDetectorValue> keyValue in second.AttenStates)
            {
                if(!first.AttenStates.ContainsKey(keyValue.Key))
                {
                    first.AttenStates.Add(keyValue.Key, keyValue.Value);
                }
            }
        }
    }
}
