/*
 * Holds the index and calibration row of a changed entry, fixed at construction and exposed only
 * through read-only properties.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class SynthCalFileChangedEventArgs
    {
        private int m_Index;
        private SynthCalFile.CalRow m_Value;
       
        public int Index
        {
            get
            {
                return m_Index;
            }
        }

        public SynthCalFile.CalRow Value
        {
            get
            {
                return m_Value;
            }
        }

        /// <summary>
        /// Leaves Index at 0 and Value at its type's default.
        /// </summary>
        public SynthCalFileChangedEventArgs()
        { 
        }

        /// <summary>
        /// Stores both arguments as given, without range or null checks.
        /// </summary>
        public SynthCalFileChangedEventArgs(int indexIn, SynthCalFile.CalRow valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }

    }
}
