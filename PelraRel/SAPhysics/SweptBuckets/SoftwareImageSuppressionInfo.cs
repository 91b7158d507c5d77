using System;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// The class ISoftwareImageSuppressionInfoInterface1 asks to be made from it: the trace
    /// averaging of one software image suppression pass. Starting values are the interface's
    /// RequestInitString values. ResetTraceCount is a one-shot command and, as its Equality(false)
    /// mark says, takes no part in Equals.
    /// </summary>
    [Serializable]
    public class SoftwareImageSuppressionInfo : ISoftwareImageSuppressionInfoInterface1, ICloneable
    {
        private PelraRel.Physics.ImageProtectedTraceMode m_ImageProtectedTraceType = PelraRel.Physics.ImageProtectedTraceMode.ClearWrite;
        private uint m_ImageProtectedTraceCount = 1;
        private bool m_ResetTraceCount = false;

        public PelraRel.Physics.ImageProtectedTraceMode ImageProtectedTraceType
        {
            get { return m_ImageProtectedTraceType; }
            set { m_ImageProtectedTraceType = value; }
        }

        public uint ImageProtectedTraceCount
        {
            get { return m_ImageProtectedTraceCount; }
            set { m_ImageProtectedTraceCount = value; }
        }

        public bool ResetTraceCount
        {
            get { return m_ResetTraceCount; }
            set { m_ResetTraceCount = value; }
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            SoftwareImageSuppressionInfo other = obj as SoftwareImageSuppressionInfo;
            if (other == null)
                return false;
            return m_ImageProtectedTraceType == other.m_ImageProtectedTraceType
                && m_ImageProtectedTraceCount == other.m_ImageProtectedTraceCount;
        }

        public override int GetHashCode()
        {
            return m_ImageProtectedTraceType.GetHashCode() ^ (int)m_ImageProtectedTraceCount;
        }

        public override string ToString()
        {
            return ImageProtectedTraceType.ToString() + ":" + ImageProtectedTraceCount.ToString();
        }
    }
}
