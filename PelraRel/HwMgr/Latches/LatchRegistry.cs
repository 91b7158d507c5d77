using System;
using System.Collections.Generic;
using System.Linq;

namespace HwMgr.Latches
{
    /// <summary>
    /// Flat list of registered latches; duplicate names are allowed.
    /// </summary>
    internal class LatchRegistry
    {
        private List<LatchBase> m_list;


        public LatchRegistry()
        {
            m_list = new List<LatchBase>();
        }

        public void Add(List<LatchBase> newLatches)
        {
            foreach (LatchBase latch in newLatches)
            {
                m_list.Add(latch);
            }

        }

        /// <summary>
        /// Removes and returns only the first exact name match, or null if there is none.
        /// </summary>
        public LatchBase Remove(string latchName)
        {
            LatchBase retVal = null;
            IEnumerable<LatchBase> temp = from latch in m_list
                                      where latch.Name == latchName
                                      select latch;

            retVal = temp.FirstOrDefault();
            if (retVal != null)
                m_list.Remove(retVal);

            return retVal;
        }

        public LatchBase Find(string name)
        {
            LatchBase prefixMatch = null;
            foreach (LatchBase latch in m_list)
            {
                if (latch.Name == name)
                    return latch;

                // A prefix match counts as found only when no latch has the exact name; then the
                // first list entry whose name starts with the requested name wins.
                if (prefixMatch == null && latch.Name.StartsWith(name))
                    prefixMatch = latch;
            }

            return prefixMatch;
        }
    }
}
