/*
 * Adds two LO noise density values to the base noise model parameters. Both start at 0.0 and use
 * plain get/set properties with no range checks.
 */
using PelraRel.Physics;
using PelraRel.SA.BackusDsp;

namespace HADS
{
    public class RfPreselNoiseModelParameters : NoiseModelParameters
    {
        private double m_eLONoiseDensity1NPRU;
        private double m_eLONoiseDensity2NPRU;

        public RfPreselNoiseModelParameters()
            : base()
        {
            m_eLONoiseDensity1NPRU = 0.0;
            m_eLONoiseDensity2NPRU = 0.0;
        }

        /// <summary>
        /// The value is stored and returned as given, with no conversion.
        /// </summary>
        public double LONoiseDensity1
        {
            get { return m_eLONoiseDensity1NPRU; }
            set { m_eLONoiseDensity1NPRU = value; }
        }

        public double LONoiseDensity2
        {
            get { return m_eLONoiseDensity2NPRU; }
            set { m_eLONoiseDensity2NPRU = value; }
        }
    }
}
