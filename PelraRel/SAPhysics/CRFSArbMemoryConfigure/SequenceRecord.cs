using System;

namespace PelraRel.SAPhysics.CRFSArbMemoryConfigure
{
    /// <summary>
    /// One entry of an ARB sequence: the ID of the waveform (or sequence) to play, how many times
    /// to repeat it, and which of the four markers are enabled while it plays.
    /// </summary>
    [Serializable]
    public class SequenceRecord
    {
        private string m_ID;
        private int m_Repetitions;
        private bool m_Marker1Enabled;
        private bool m_Marker2Enabled;
        private bool m_Marker3Enabled;
        private bool m_Marker4Enabled;

        public string ID { get { return m_ID; } set { m_ID = value; } }
        public int Repetitions { get { return m_Repetitions; } set { m_Repetitions = value; } }
        public bool Marker1Enabled { get { return m_Marker1Enabled; } set { m_Marker1Enabled = value; } }
        public bool Marker2Enabled { get { return m_Marker2Enabled; } set { m_Marker2Enabled = value; } }
        public bool Marker3Enabled { get { return m_Marker3Enabled; } set { m_Marker3Enabled = value; } }
        public bool Marker4Enabled { get { return m_Marker4Enabled; } set { m_Marker4Enabled = value; } }
    }
}
