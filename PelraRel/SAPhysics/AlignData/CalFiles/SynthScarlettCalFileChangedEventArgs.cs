/*
 * Carries the position and row of a changed calibration-file entry as read-only values, which only
 * the constructor can set.
 */
using System;


namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class SynthScarlettCalFileChangedEventArgs
    {
        private int m_Index;
        private SynthScarlettCalFile.CalRow m_Value;

        public int Index
        {
            get
            {
                return m_Index;
            }
        }

        public SynthScarlettCalFile.CalRow Value
        {
            get
            {
                return m_Value;
            }
        }

        /// <summary>
        /// Leaves Index at 0 and Value at its type's default, so a handler cannot tell these
        /// arguments apart from a change at index 0.
        /// </summary>
        public SynthScarlettCalFileChangedEventArgs()
        {
        }

        public SynthScarlettCalFileChangedEventArgs(int indexIn, SynthScarlettCalFile.CalRow valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }
    }
}
