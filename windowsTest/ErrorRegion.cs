/*
 * Pairs a text label with an integer offset, both set only by the constructor and exposed
 * read-only.
 */
namespace windowsTest
{
    public class ErrorRegion
    {
        string m_Label;
        int m_Offset;

        public string Label
        {
            get { return m_Label; }
        }

        public int Offset
        {
            get { return m_Offset; }
        }
 
        public ErrorRegion (string labelIn, int offsetIn)
        {
            m_Label = labelIn;
            m_Offset = offsetIn;
        }

        /// <summary>
        /// Returns just the label, so string conversion drops the offset; a null label yields null.
        /// </summary>
        override public string ToString()
        {
            return(m_Label);
        }

    }   // end ErrorRegion
}   // end windowsTest
