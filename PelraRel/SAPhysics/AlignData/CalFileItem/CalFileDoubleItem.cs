using PelraRel.SAPhysics.AlignData.CalFiles;

namespace PelraRel.SAPhysics.AlignData.CalFileItem
{
    /// <summary>
    /// The double at one index of a BasicCalFile. The value is kept and follows the cal file's
    /// ItemChanged event, so reading it does not query the database again.
    /// </summary>
    public class CalFileDoubleItem : CalFileItem
    {
        private readonly BasicCalFile m_CalFile;
        private readonly int m_Index;
        private double m_Value;
        private bool m_Loaded;

        public CalFileDoubleItem(BasicCalFile calFile, int index)
        {
            m_CalFile = calFile;
            m_Index = index;
            m_Value = double.NaN;
            if (m_CalFile != null)
                m_CalFile.ItemChanged += CalFileItemChanged;
        }

        public int Index
        {
            get { return m_Index; }
        }

        public override double Value
        {
            get
            {
                if (!m_Loaded && m_CalFile != null)
                {
                    m_Value = m_CalFile.GetValue(m_Index);
                    m_Loaded = true;
                }
                return m_Value;
            }
        }

        private void CalFileItemChanged(object sender, CalFileChangedEventArgs e)
        {
            if (e.Index == m_Index)
            {
                m_Value = e.Value;
                m_Loaded = true;
            }
        }
    }
}
