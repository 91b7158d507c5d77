/*
 * Holds one signal path's noise model: a front-end frequency/density table, scalar back-end and
 * excess-ADC densities, four-slot dither and prefilter rows, and the alignment temperature and
 * slope.
 */
namespace HADS
{
    public class NoiseModelParamsG2
    {
        /// <summary>
        /// Interleaved frequency/density pairs; null until a front-end cal file is loaded, and a
        /// null table makes CalculateDANL skip the path.
        /// </summary>
        public double[] FrontEndNoiseNPRU
        {
            get { return m_frontEndNoiseNPRU; }
            set { m_frontEndNoiseNPRU = value; }
        } private double[] m_frontEndNoiseNPRU;

        public double BackEndNoiseNPRU
        {
            get { return m_backEndNoiseNPRU; }
            set { m_backEndNoiseNPRU = value; }
        } private double m_backEndNoiseNPRU;

        public double ExcessADCNoiseNPRU
        {
            get { return m_excessADCNoiseNPRU; }
            set { m_excessADCNoiseNPRU = value; }
        } private double m_excessADCNoiseNPRU;

        public double[] DitherNoiseNPRU
        {
            get { return m_ditherNoiseNPRU; }
            set { m_ditherNoiseNPRU = value; }
        } private double[] m_ditherNoiseNPRU;

        public double[] PrefilterNoiseNPRU
        {
            get { return m_prefilterNoiseNPRU; }
            set { m_prefilterNoiseNPRU = value; }
        } private double[] m_prefilterNoiseNPRU;

        public double TempOfAlign
        {
            get { return m_tempOfAlign; }
            set { m_tempOfAlign = value; }
        } private double m_tempOfAlign;

        public double TempSlope
        {
            get { return m_tempSlope; }
            set { m_tempSlope = value; }
        } private double m_tempSlope;

        public NoiseModelParamsG2()
        {
            m_frontEndNoiseNPRU = null;
            m_backEndNoiseNPRU = 0;
            m_excessADCNoiseNPRU = 0;
            // Four slots each, matching the row indexes 0 to 3 chosen from the dither mode and
            // RBW.
            m_ditherNoiseNPRU =  new double[4];
            m_prefilterNoiseNPRU = new double[4];
            m_tempOfAlign = 0;
            m_tempSlope =0;
        }
    }
}
