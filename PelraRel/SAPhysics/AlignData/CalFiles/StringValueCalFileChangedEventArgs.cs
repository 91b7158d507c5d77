/*
 * Holds an index and a string value describing a change, set either through the two-argument
 * constructor or later through the read-write properties; neither value is checked.
 */
using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    public class StringValueCalFileChangedEventArgs
    {
        #region - Fields -

        private int m_Index;

        private string m_Value;

        #endregion
        #region - Properties -

        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        public string Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        #endregion

        #region - Constructors -

        /// <summary>
        /// Leaves Index at 0 and Value null until the properties are assigned.
        /// </summary>
        public StringValueCalFileChangedEventArgs()
        {
        }

        public StringValueCalFileChangedEventArgs(int indexIn, string valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }

        #endregion
    }
}
