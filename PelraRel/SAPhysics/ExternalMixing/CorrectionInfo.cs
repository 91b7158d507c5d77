using System;

namespace PelraRel.SAPhysics.ExternalMixing
{
    /// <summary>
    /// The class ICorrectionInfoInterface describes: the amplitude (and phase) corrections of
    /// one RF frequency and harmonic over the auxiliary IFs. The arrays start empty.
    /// </summary>
    [Serializable()]
    public class CorrectionInfo : ICorrectionInfoInterface
    {
        private double m_RfFrequency;
        private int m_Harmonic;
        private double[] m_IfFrequencies = new double[0];
        private double[] m_MagnitudeCorrections = new double[0];
        private double[] m_PhaseCorrections = new double[0];

        public double RfFrequency
        {
            get { return m_RfFrequency; }
            set { m_RfFrequency = value; }
        }

        public int Harmonic
        {
            get { return m_Harmonic; }
            set { m_Harmonic = value; }
        }

        public double[] IfFrequencies
        {
            get { return m_IfFrequencies; }
            set { m_IfFrequencies = value; }
        }

        public double[] MagnitudeCorrections
        {
            get { return m_MagnitudeCorrections; }
            set { m_MagnitudeCorrections = value; }
        }

        public double[] PhaseCorrections
        {
            get { return m_PhaseCorrections; }
            set { m_PhaseCorrections = value; }
        }
    }
}
