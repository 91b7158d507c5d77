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
            foreach (LatchBase latch in m_list)
            {
                if (latch.Name == name)
                    return latch;

                // A prefix match counts as found. The first list entry matching either way wins,
                // so an earlier latch whose name only starts with the requested name beats a later
                // exact match.
                if (latch.Name.StartsWith(name))
                    return latch;
            }

            return null;
        }
    }
}
