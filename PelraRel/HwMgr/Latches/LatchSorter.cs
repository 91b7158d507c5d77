/*
 * Orders latches by Name using culture-sensitive String.Compare, for sorting lists or ordered
 * collections.
 */
using System;
using System.Collections.Generic;

namespace HwMgr.Latches
{
    public class LatchSorter : IComparer<LatchBase>
    {
        public LatchSorter()
        {
        }
        public int Compare(LatchBase firstLatch, LatchBase secondLatch)
        {
            return String.Compare(firstLatch.Name, secondLatch.Name);
        }

    }
}
