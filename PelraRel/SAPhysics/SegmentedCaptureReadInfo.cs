/*
 * Wraps a segmented capture description so it can be passed on as capture read info. The
 * description is returned untyped through Value, beside a fixed element size of two and sixteen
 * and a generator that callers set afterwards.
 */
using PelraRel.SAPhysics;
using HADS.SigAcq;

namespace PelraRel.SAPhysics
{
    public class SegmentedCaptureReadInfo : HADS.ICaptureReadInfo
    {
        public SegmentedCaptureReadInfo(SegmentedCaptureInfo capInfo)
        {
            m_CapInfo = capInfo;
            m_ElementSize = new int[2] { 2, 16 };
        }

        /// <summary>
        /// Casts the first entry of CaptureInfos, so a first entry of another type makes
        /// construction throw.
        /// </summary>
        public SegmentedCaptureReadInfo(DualSegmentCaptureInfo capInfo)
        {
            // This will only use the first segemented capture.

            m_CapInfo = (SegmentedCaptureInfo)capInfo.CaptureInfos[0];
            m_ElementSize = new int[2] {2,16};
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
        /// Has no body, so removal releases nothing held here.
        /// </summary>
        public void DoRemove()
        {
        }

        private SegmentedCaptureInfo m_CapInfo;
        private HADS.SigAcq.SacqGenerator m_Generator;
        private int[] m_ElementSize;
    }
}
