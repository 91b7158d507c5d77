/*
 * Holds the noise-model parameters for one RF preselector path. It adds three LO noise density
 * values, each starting at 0 and read and written through plain properties, to the fields
 * inherited from NoiseModelParamsG2, such as the back-end, dither, prefilter and front-end values
 * the compensator fills when loading calibration data.
 */
namespace HADS
{
    public class RFPreselNoiseModelParamsG2 : NoiseModelParamsG2
    {
        private double m_eLONoiseDensityNPRU; //from calculation model
        private double m_eLONoiseDensity1NPRU; //from calculation model
        private double m_eLONoiseDensity2NPRU; //from calculation model
        public RFPreselNoiseModelParamsG2()
        {
            m_eLONoiseDensityNPRU = 0.0;
            m_eLONoiseDensity1NPRU = 0;
            m_eLONoiseDensity2NPRU = 0;
        }

        public double LONoiseDensity
        {
            get
            {
                return m_eLONoiseDensityNPRU;
            }
            set
            {
                m_eLONoiseDensityNPRU = value;
            }
        }

        public double LONoiseDensity1
        {
            get
            {
                return m_eLONoiseDensity1NPRU;
            }
            set
            {
                m_eLONoiseDensity1NPRU = value;
            }
        }

        public double LONoiseDensity2
        {
            get
            {
                return m_eLONoiseDensity2NPRU;
            }
            set
            {
                m_eLONoiseDensity2NPRU = value;
            }
        }

    }
}
