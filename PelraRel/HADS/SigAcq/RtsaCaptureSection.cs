namespace HADS.SigAcq
{
    /// <summary>
    /// A run of requested slices that share one capture's metadata, or a single slice with no
    /// metadata.
    /// </summary>
    public class RtsaCaptureSection
    {
        // Constructor
        public RtsaCaptureSection(long startIn, long endIn, long sliceIn, RtsaCaptureInfo infoIn)
        {
            m_Start = startIn;
            m_End = endIn;
            m_Slice = sliceIn;
            m_Info = infoIn;
        }

        private long m_Start;   // First point in buffer
        public long Start
        {
            get { return m_Start; }
        }

        /// <summary>
        /// Start and End are offsets relative to the requested start slice, not absolute slice
        /// numbers.
        /// </summary>
        private long m_End;     // One past last point in buffer
        public long End
        {
            get { return m_End; }
        }

        private long m_Slice;   // First buffer slice
        public long Slice
        {
            get { return m_Slice; }
        }

        private RtsaCaptureInfo m_Info; // Corresponding metadata
        public RtsaCaptureInfo Info
        {
            get { return m_Info; }
        }

        /// <summary>
        /// Indicates that the resurned capture section is null
        /// </summary>
        public bool IsNull
        {
            get { return m_Info == null; }
        }
    }
}
