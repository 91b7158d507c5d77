namespace HADS.SigAcq
{
    /// <summary>
    /// This class holds the metadata needed to configure a channel's receiver (e.g. DDC) for acquisition.
    /// Different sub-types of SacqReceiverAdcChannelConfig are defined for each acquisition mode.
    /// </summary>
    public class SacqReceiverAdcChannelConfig
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SacqReceiverAdcChannelConfig()
        {
            // Defaults applied to every new channel: a 1024-sample block at 625000 samples/s, with
            // no digital frequency shift.
            BlockSize = 1024;
            SampleRate = 625000;
            CenterFrequency = 0;
        }

        private int m_BlockSize;
        /// <summary>
        /// Number of samples to acquire
        /// </summary>
        public int BlockSize
        {
            get { return m_BlockSize; }
            set { m_BlockSize = value; }
        }

        private double m_SampleRate;
        /// <summary>
        /// Sample rate of the acquisition
        /// </summary>
        public double SampleRate
        {
            get { return m_SampleRate; }
            set { m_SampleRate = value; }
        }

        private double m_CenterFrequency;
        /// <summary>
        /// Digital center frequency of the acquisition
        /// </summary>
        public double CenterFrequency
        {
            get { return m_CenterFrequency; }
            set { m_CenterFrequency = value; }
        }

        /// <summary>
        /// Copy the settings from a similar object
        /// </summary>
        /// <param name="source"></param>
        public virtual void copyFrom(SacqReceiverAdcChannelConfig source)
        {
            // copy local data
            m_BlockSize = source.m_BlockSize;
            m_SampleRate = source.m_SampleRate;
            m_CenterFrequency = source.m_CenterFrequency;
        }
    }
}
