namespace HADS
{
    /// <summary>
    /// The state of an enumerated SCPI command parameter: its current value and the mnemonics it
    /// accepts. Init ties it to the latch that carries the state and writes the current value.
    /// </summary>
    public class ScpiEnumValue
    {
        private int m_Value;
        private string[] m_Mnemonics;
        private Latch m_Latch;

        public ScpiEnumValue(int value, params string[] mnemonics)
        {
            m_Value = value;
            m_Mnemonics = mnemonics;
        }

        public int Value
        {
            get { return m_Value; }
        }

        public string[] Mnemonics
        {
            get { return m_Mnemonics; }
        }

        public void Init(Latch latch)
        {
            m_Latch = latch;
            if (m_Latch != null && m_Latch.Bound)
                m_Latch.Set(m_Value, false);
        }
    }
}
