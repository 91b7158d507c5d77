using System;

namespace PelraRel.SAPhysics.AlignData.CalFiles
{
    /// <summary>
    /// Index and integer value of a row of an IntegerCalFile that changed.
    /// </summary>
    public class IntegerCalFileChangedEventArgs
    {
        private int m_Index;

        private int m_Value;

        public int Index
        {
            get { return m_Index; }
            set { m_Index = value; }
        }

        public int Value
        {
            get { return m_Value; }
            set { m_Value = value; }
        }

        public IntegerCalFileChangedEventArgs()
        {
        }

        public IntegerCalFileChangedEventArgs(int indexIn, int valueIn)
        {
            m_Index = indexIn;
            m_Value = valueIn;
        }
    }
}
