using System.Collections.Generic;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// The detector traces of a swept acquisition, in trace order.
    /// </summary>
    public class DetectorList : List<IDetectorData>
    {
        /// <summary>
        /// The active traces, in order.
        /// </summary>
        public IEnumerable<IDetectorData> AllActiveDetectorTraces()
        {
            foreach (IDetectorData detector in this)
            {
                if (detector != null && detector.Active)
                    yield return detector;
            }
        }
    }
}
