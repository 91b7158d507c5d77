/*
 * Packs an index and a CheckSumCalFile.CalRow into one object whose values are only set through
 * the constructor and read through get-only properties.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class CheckSumCalFileChangedEventArgs
    {
        #region Private Members
        private int m_Index;
        private CheckSumCalFile.CalRow m_Value;
        #endregion Private Members

        #region Public Properties
        public int Index
        {
            get
            {
                return m_Index;
            }
        }
        public CheckSumCalFile.CalRow Value
        {
            get
            {
                return m_Value;
            }
        }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Nothing is assigned here, so Index stays 0 and Value keeps its type's default.
        /// </summary>
        public CheckSumCalFileChangedEventArgs()
        {

        }

        /// <summary>
        /// Stores both arguments unchanged, with no check on indexIn; with no setters, they stay
        /// fixed afterward.
        /// </summary>
        public CheckSumCalFileChangedEventArgs(int indexIn, CheckSumCalFile.CalRow valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }
        #endregion Constructors
    }
}
