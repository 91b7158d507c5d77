namespace HADS
{
    /// <summary>
    /// A flatness band of the RF preselector: the preselector filter path in use and the mixing
    /// band (with its Start and Stop) it covers. FreqRespBand is the band object itself, so a
    /// change made to its Start or Stop stays in this band.
    /// </summary>
    public class RFPreselFreqRespBand
    {
        private RFPreselectorBand m_FilterBand;
        private FreqRespBand m_FreqRespBand;

        /// <summary>
        /// A default band is filter path Band0 over an InvalidBand of zero span.
        /// </summary>
        public RFPreselFreqRespBand()
        {
            m_FilterBand = new RFPreselectorBand();
            m_FreqRespBand = new FreqRespBand();
        }

        public RFPreselFreqRespBand(RFPreselectorBand filterBand, MixFreqBandRouteSelectEnum band, double start, double stop)
        {
            m_FilterBand = filterBand;
            m_FreqRespBand = new FreqRespBand(band, start, stop);
        }

        public RFPreselectorBand FilterBand
        {
            get { return m_FilterBand; }
            set { m_FilterBand = value; }
        }

        public FreqRespBand FreqRespBand
        {
            get { return m_FreqRespBand; }
        }

        /// <summary>
        /// Copies the filter path and every field of the mixing band of arg.
        /// </summary>
        public void CopyParameters(RFPreselFreqRespBand arg)
        {
            m_FilterBand = arg.FilterBand;
            m_FreqRespBand.CopyParameters(arg.FreqRespBand);
        }

        /// <summary>
        /// Copies a plain mixing band; the filter path is left as it is.
        /// </summary>
        public void CopyParameters(FreqRespBand arg)
        {
            m_FreqRespBand.CopyParameters(arg);
        }
    }
}
