/*
 * Carries a row index and a SourceSelfTestCalFile.CalRow value, both set only by the constructor
 * and exposed read-only.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class SourceSelfTestCalFileChangedEventArgs
    {
        private int m_Index;
        public int Index
        {
            get { return m_Index; } 
        }
        private SourceSelfTestCalFile.CalRow m_Value;
        public SourceSelfTestCalFile.CalRow Value
        {
            get { return m_Value; }    
        }

        /// <summary>
        /// Leaves Index at 0 and Value at its type's default, since nothing else writes either
        /// field.
        /// </summary>
        public SourceSelfTestCalFileChangedEventArgs()
        {

        }
        public SourceSelfTestCalFileChangedEventArgs(int indexIn, SourceSelfTestCalFile.CalRow valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }
    }
}
