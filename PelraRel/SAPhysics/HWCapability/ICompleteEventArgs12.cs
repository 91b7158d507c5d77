using PelraRel.Physics;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.TDSBuckets;
using System.Collections.Generic;

namespace PelraRel.SAPhysics.HWCapability
{
    #region Complete interface declaration

    /// <summary>
    /// Complete event interface for HW Capability.  
    /// </summary>
    public interface ICompleteEventArgs12 : ICompleteEventArgs11
    {
        /// <summary>Gets the EMI Chunk table that describes which VBW averaging mode to use for a given RBW.</summary>
        Dictionary<int, TDSChunkTable> EMIChunkTable
        {
            // This is keyed by an int, for each RBW according to the summary. A lookup for a
            // missing key throws KeyNotFoundException, so use TryGetValue.
            get;
        }

        /// <summary>Sets the EMI Chunk table.</summary>
        /// <param name="arg"></param>
        void SetEMIChunkTable(Dictionary<int, TDSChunkTable> arg);
    }
    #endregion  // Complete interface declaration
}
