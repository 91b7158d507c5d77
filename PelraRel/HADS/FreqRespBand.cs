/*
 * Holds one frequency span for a mixing band route, together with its sweep mode and IF frequency,
 * as a mutable record. Other code reads it, edits it through properties, or overwrites it whole
 * with CopyParameters. The band-and-range constructor fills in SWEEP_NORMAL and an IF frequency of
 * -1. The parameterless constructor also sets the band to InvalidBand with a span of 0 to 0.
 */
using PelraRel.Physics;

namespace HADS
{
    public class FreqRespBand
    {
        #region constructor
        public FreqRespBand(MixFreqBandRouteSelectEnum band, double start, double stop, UserSweepTypeEnum sMixingMode, int sIFFrequency)
        {
            m_Band = band;
            m_Start = start;
            m_Stop = stop;
            m_SMixingMode = sMixingMode;
            m_SIFFrequency = sIFFrequency;
        }

        public FreqRespBand(MixFreqBandRouteSelectEnum band, double start, double stop)
        {
            m_Band = band;
            m_Start = start;
            m_Stop = stop;
            m_SMixingMode = UserSweepTypeEnum.SWEEP_NORMAL;
            m_SIFFrequency = -1;
        }

        public FreqRespBand()
        {
            m_Band = MixFreqBandRouteSelectEnum.InvalidBand;
            m_Start = 0;
            m_Stop = 0;
            m_SMixingMode = UserSweepTypeEnum.SWEEP_NORMAL;
            m_SIFFrequency = -1;
        }
        #endregion

        #region properties
        public MixFreqBandRouteSelectEnum MixingBand
        {
            get { return m_Band; }
            set { m_Band = value; }
        }
        public double Start
        {
            get { return m_Start; }
            set { m_Start = value; }
        }
        public double Stop
        {
            get { return m_Stop; }
            set { m_Stop = value; }
        }
        public UserSweepTypeEnum SMixingMode
        {
            get { return m_SMixingMode; }
            set { m_SMixingMode = value; }
        }
        public int SIFFrequency
        {
            get { return m_SIFFrequency; }
            set { m_SIFFrequency = value; }
        }
        #endregion

        #region methods
        /// <summary>
        /// Copies all five values from arg, so afterwards this instance and arg agree on band,
        /// span, sweep mode and IF frequency. A null arg throws NullReferenceException when its
        /// first property is read.
        /// </summary>
        public void CopyParameters(FreqRespBand arg)
        {
            m_Band = arg.MixingBand;
            m_Start = arg.Start;
            m_Stop = arg.Stop;
            m_SMixingMode = arg.SMixingMode;
            m_SIFFrequency = arg.SIFFrequency;
        }
        public override string ToString()
        {
            // SIFFrequency is not part of the text, so two bands that differ only in IF frequency
            // print the same.
            return string.Format("{0} Start:{1} Stop:{2} MixMode:{3}", MixingBand, Start, Stop, SMixingMode);
        }
        #endregion

        /// <summary>
        /// Every constructor assigns m_Band, so a caller never sees this RFBand0 initializer.
        /// </summary>
        private MixFreqBandRouteSelectEnum m_Band = MixFreqBandRouteSelectEnum.RFBand0;
        /// <summary>
        /// Neither the constructors nor the setters check that Start is below Stop.
        /// </summary>
        private double m_Start, m_Stop;
        private UserSweepTypeEnum m_SMixingMode;
        private int m_SIFFrequency;
    }
}
