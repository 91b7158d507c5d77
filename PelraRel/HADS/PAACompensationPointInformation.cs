/*
 * Holds one compensation point as a frequency, an amplitude delta and an integer band, each
 * exposed as a plain property with no checks.
 */
namespace HADS
{
    public class PAACompensationPointInformation 
    {
        private double m_Frequency;
        private double m_AmplitudeDelta;
        private int    m_Band;
        public PAACompensationPointInformation()
        {
            // Band starts at 15, while the other two values start at zero.
            m_Band = 15;
            m_Frequency = 0.0f;
            m_AmplitudeDelta = 0.0f;
        }
        public double Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }
        public double AmplitudeDelta
        {
            get { return m_AmplitudeDelta; }
            set { m_AmplitudeDelta = value; }
        }

        public int Band
        {
            get { return m_Band; }
            set { m_Band = value; }
        }

    }
}
