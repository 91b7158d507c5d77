/*
 * Wraps a simulated capture description so it can be passed on as capture read info. Value returns
 * it untyped, beside a fixed element size and a generator that callers set afterwards.
 */
using PelraRel.SAPhysics;
using HADS.SigAcq;

namespace PelraRel.SAPhysics
{
    public class SimulatedCaptureReadInfo : HADS.ICaptureReadInfo
    {
        public SimulatedCaptureReadInfo(SimulatedCaptureInfo capInfo)
        {
            m_CapInfo = capInfo;
            // Both entries are 2, whereas the segmented reader uses 16 for its second entry.
            m_ElementSize = new int[2] { 2, 2};
        }

        public object Value
        {
            get { return m_CapInfo; }
        }
        public int[] ElementSize
        {
            get { return m_ElementSize; }
        }
        public HADS.SigAcq.SacqGenerator Generator
        {
            get { return m_Generator; }
            set { m_Generator = value; }
        }

        /// <summary>
        /// Has no body, so the capture and generator references stay in place.
        /// </summary>
        public void DoRemove()
        {
        }

        private SimulatedCaptureInfo m_CapInfo;
        private HADS.SigAcq.SacqGenerator m_Generator;
        private int[] m_ElementSize;
    }
}
