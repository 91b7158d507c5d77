namespace HADS
{
    /// <summary>
    /// Class used to interface with Noise Model Physics section and instrument software.
    /// </summary>
    public class NoiseModelParameters
    {
        /// <summary>
        /// Per band path store of noise model calibration values, filled field by field as
        /// calibration rows arrive.
        /// </summary>
        private double m_inputNoiseDensityNPRU;
        private double m_backEndNoiseDensityNPRU;
        private double m_flatInputNoiseNPRU;
        private double m_slopedInputNoiseNPRU;
        private double m_eLONoiseDensityNPRU;
        private double m_tempAtNoiseCorrectionAdj;
        private double m_noiseCorrectionTempSlope;

        /// <summary>
        /// Constructor
        /// </summary>
        public NoiseModelParameters()
        {
            // Every value starts at zero, so a band path that has received only some rows reads
            // zero for the rest, which adds no noise term and no temperature slope.
            m_inputNoiseDensityNPRU = 0;
            m_backEndNoiseDensityNPRU = 0;
            m_flatInputNoiseNPRU = 0;
            m_slopedInputNoiseNPRU = 0;
            m_tempAtNoiseCorrectionAdj = 0;
            m_noiseCorrectionTempSlope = 0;
            m_eLONoiseDensityNPRU = 0;
        }

        /// <summary>
        /// Input Noise density interface
        /// </summary>
        public double InputNoiseDensity
        {
            get { return m_inputNoiseDensityNPRU; }
            set { m_inputNoiseDensityNPRU = value; }
        }

        /// <summary>
        /// Backend Noise density interface
        /// </summary>
        public double BackEndNoiseDensity
        {
            get { return m_backEndNoiseDensityNPRU; }
            set { m_backEndNoiseDensityNPRU = value; }
        }

        /// <summary>
        /// Flat input noise density interface
        /// </summary>
        public double FlatInputNoiseDensity
        {
            get { return m_flatInputNoiseNPRU; }
            set { m_flatInputNoiseNPRU = value; }
        }

        /// <summary>
        /// Sloped input noise density interface
        /// </summary>
        public double SlopedInputNoiseDensity
        {
            get { return m_slopedInputNoiseNPRU; }
            set { m_slopedInputNoiseNPRU = value; }
        }

        /// <summary>
        /// Temperature at noise correction adjustment interface
        /// </summary>
        public double TempAtNoiseCorrectionAdj
        {
            get { return m_tempAtNoiseCorrectionAdj; }
            set { m_tempAtNoiseCorrectionAdj = value; }
        }

        /// <summary>
        /// Noise correction temperature coefficient interface
        /// </summary>
        public double NoiseCorrectionTempSlope
        {
            get { return m_noiseCorrectionTempSlope; }
            set { m_noiseCorrectionTempSlope = value; }
        }

        /// <summary>
        /// LO Noise density interface
        /// </summary>
        public double LONoiseDensity
        {
            get { return m_eLONoiseDensityNPRU; }
            set { m_eLONoiseDensityNPRU = value; }
        }
    }
}
