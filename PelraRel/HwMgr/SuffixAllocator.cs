using System;
using System.Collections.Generic;

namespace HwMgr
{
    /// <summary>
    /// Hands out names "_0", "_1" and so on, one counter per assembly name, shared by all
    /// instances.
    /// </summary>
    public class SuffixAllocator
    {
        //
        // It is assumed that on a modern machine there will never be a problem with this
        // semantically being the suffix list...
        //
        protected static Dictionary<string, UInt32> sm_SuffixTable;

        private string m_AssemblyName;

        public SuffixAllocator(string assembly)
        {
            m_AssemblyName = assembly;
            if (sm_SuffixTable == null)
            {
                // The static table is created lazily without locking; concurrent first
                // construction may race.
                sm_SuffixTable = new Dictionary<string, uint>();
            }

            if (!sm_SuffixTable.ContainsKey(m_AssemblyName))
            {
                // A second allocator for the same assembly keeps the existing count and does not
                // restart at zero.
                sm_SuffixTable[m_AssemblyName] = 0;
            }
        }

        public string GetSuffix()
        {
            // Post-increment returns the current number and then advances, so the first call gives
            // "_0".
            return CreateSuffix(sm_SuffixTable[m_AssemblyName]++);
        }

        public string PeekSuffix()
        {
            // Shows the next suffix without consuming it.
            return CreateSuffix(sm_SuffixTable[m_AssemblyName]);
        }

        protected static string CreateSuffix(UInt32 i)
        {
            return String.Format("_{0}", i);
        }
    }
}
