/*
 * Holds the calibration data for one frequency bucket of a sweep. The bucket is a centre frequency
 * with a span, and its edges are half the span either side. Init sets the edges and the
 * low-frequency flag, then clears the scalar corrections. Flatness and noise corrections are
 * stored per mixing mode, and their properties read and write the entry for whatever
 * CurrentMixingMode holds at the moment of the call. Callers must therefore set CurrentMixingMode
 * before they touch those properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelraRel.Physics;

namespace HADS
{
    public class DataBucket
    {
        #region member variable

        /// <summary>
        /// Selects which point of the bucket Init compares against the low-frequency threshold: the
        /// left edge, the centre or the right edge.
        /// </summary>
        public enum LowFreqMeasurePosition
        {
            LeftSide = 0,
            Center = 1,
            RightSide = 2
        }
        private double m_Frequency;
        private double m_LeftSide;
        private double m_RightSide;
        /// <summary>
        /// Keyed by mixing mode, so one bucket can hold a separate flatness value for each mode;
        /// only the FlatnessCorrection property reaches it.
        /// </summary>
        private Dictionary<UserSweepTypeEnum, double> m_FlatnessCorrection;
        private double m_TemperatureSlopeCorrection;
        private double m_TemperatureOffsetCorrection;
        private double m_PAACorrection;
        private double m_ExtPreampGain;
        private double m_ExtPreampTempCorrection;
        private double m_BucketSpan;
        /// <summary>
        /// Keyed by mixing mode and detector index, where index 0, 1 and 2 back the three
        /// NoiseCorrectionForDetector properties.
        /// </summary>
        private Dictionary<Tuple<UserSweepTypeEnum, int>, double> m_NoiseCorrection;
        private double m_NoiseFactor;
        private double m_DoublyFlatnessPeak;
        private double m_DoublyFlatnessCenter;
        private bool m_LowFreq;
        private UserSweepTypeEnum m_CurrentMixingMode;

        private MixFreqBandRouteSelectEnum m_MixFreqBand = MixFreqBandRouteSelectEnum.RFBand0;

        RFPreselectorBand m_rfpFilterBand = new RFPreselectorBand();

        #endregion

        #region Constructor

        /// <summary>
        /// Leaves frequency, edges and span at zero and LowFreq false until Init is called; both
        /// dictionaries start empty.
        /// </summary>
        public DataBucket()
        {
            m_FlatnessCorrection = new Dictionary<UserSweepTypeEnum, double>();
            m_NoiseCorrection = new Dictionary<Tuple<UserSweepTypeEnum, int>, double>();
        }
        public DataBucket(
          double frequencyPoint
        , double bucketWidth
        , MixFreqBandRouteSelectEnum band
        , double lowFreqForDataBucket
        , LowFreqMeasurePosition position)

        {
           // The dictionaries must exist before Init runs, because Init resets the flatness value
           // through the property, which writes into the dictionary.
           m_FlatnessCorrection = new Dictionary<UserSweepTypeEnum, double>();
            m_NoiseCorrection = new Dictionary<Tuple<UserSweepTypeEnum, int>, double>();

            Init(
                  frequencyPoint
                , bucketWidth
                , band
                , lowFreqForDataBucket
                , position);
        }
        #endregion

        #region Properties

        public double Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        public double LeftSide
        {
            get { return m_LeftSide; }
            set { m_LeftSide = value; }
        }

        public double RightSide
        {
            get { return m_RightSide; }
            set { m_RightSide = value; }
        }
        /// <summary>
        /// Returns 0.0 when the current mixing mode has no entry, so a missing value reads the same
        /// as a stored zero.
        /// </summary>
        public double FlatnessCorrection
        {
            get
            {
                double flatnessCorrection;
                if (m_FlatnessCorrection.TryGetValue(m_CurrentMixingMode, out flatnessCorrection))
                {
                    return flatnessCorrection;
                }
                else
                    return 0.0;

            }
            set { m_FlatnessCorrection[m_CurrentMixingMode] = value; }
        }

        /// <summary>
        /// Switching this changes which stored entry the flatness and noise properties read and
        /// write; it does not copy any values between modes.
        /// </summary>
        public UserSweepTypeEnum CurrentMixingMode
        {
            get { return m_CurrentMixingMode; }
            set { m_CurrentMixingMode = value; }
        }

        /// <summary>
        /// Sum of the slope and offset parts, for example 0.3 + (-0.1) = 0.2; there is no setter,
        /// so set the two parts separately.
        /// </summary>
        public double TemperatureCorrection
        {
            get
            {
                return m_TemperatureSlopeCorrection + m_TemperatureOffsetCorrection;

            }
        }
        public double PAACorrection
        {
            get { return m_PAACorrection; }
            set { m_PAACorrection = value; }
        }
        public double TemperatureSlopeCorrection
        {
            get { return m_TemperatureSlopeCorrection; }
            set { m_TemperatureSlopeCorrection = value; }
        }
        public double TemperatureOffsetCorrection
        {
            get { return m_TemperatureOffsetCorrection; }
            set { m_TemperatureOffsetCorrection = value; }
        }
        public double ExternalPreampTempCorrection
        {
            get { return m_ExtPreampTempCorrection; }
            set { m_ExtPreampTempCorrection = value; }
        }
        public double ExternalPreampGain
        {
            get { return m_ExtPreampGain; }
            set { m_ExtPreampGain = value; }
        }
        public double DoublyFlatnessPeak
        {
            get { return m_DoublyFlatnessPeak; }
            set { m_DoublyFlatnessPeak = value; }
        }
        public double DoublyFlatnessCenter
        {
            get { return m_DoublyFlatnessCenter; }
            set { m_DoublyFlatnessCenter = value; }
        }

        public double BucketSpan
        {
            get { return m_BucketSpan; }
            set { m_BucketSpan = value; }
        }

        /// <summary>
        /// Reads detector index 0 for the current mode and returns -200 when nothing has been
        /// stored for that pair.
        /// </summary>
        public double NoiseCorrectionForDetector1
        {
            get
            {
                double ncfd1;
                if (!m_NoiseCorrection.TryGetValue(Tuple.Create<UserSweepTypeEnum, int>(m_CurrentMixingMode, 0), out ncfd1))
                    ncfd1 = -200;
                return ncfd1;
            }
            set { m_NoiseCorrection[Tuple.Create<UserSweepTypeEnum, int>(m_CurrentMixingMode, 0)] = value; }
        }

        /// <summary>
        /// Same as detector 1 but keyed on index 1, with the same -200 fallback.
        /// </summary>
        public double NoiseCorrectionForDetector2
        {
            get
            {
                double ncfd2;
                if (!m_NoiseCorrection.TryGetValue(Tuple.Create<UserSweepTypeEnum, int>(m_CurrentMixingMode, 1), out ncfd2))
                    ncfd2 = -200;
                return ncfd2;
            }
            set { m_NoiseCorrection[Tuple.Create<UserSweepTypeEnum, int>(m_CurrentMixingMode, 1)] = value; }
        }

        /// <summary>
        /// Same as detector 1 but keyed on index 2, with the same -200 fallback.
        /// </summary>
        public double NoiseCorrectionForDetector3
        {
            get
            {
                double ncfd3;
                if (!m_NoiseCorrection.TryGetValue(Tuple.Create<UserSweepTypeEnum, int>(m_CurrentMixingMode, 2), out ncfd3))
                    ncfd3 = -200;
                return ncfd3;
            }
            set { m_NoiseCorrection[Tuple.Create<UserSweepTypeEnum, int>(m_CurrentMixingMode, 2)] = value; }
        }

        public double NoiseFactor
        {
            get { return m_NoiseFactor; }
            set { m_NoiseFactor = value; }
        }

        public bool LowFreq
        {
            get { return m_LowFreq; }
            set { m_LowFreq = value; }
        }

        public MixFreqBandRouteSelectEnum MixFreqBand
        {
            get { return m_MixFreqBand; }
            set { m_MixFreqBand = value; }
        }

        public RFPreselectorBand RfPreselFilterBand
        {
            get { return m_rfpFilterBand; }
            set { m_rfpFilterBand = value; }
        }

        /// <summary>
        /// this info is to merge low & and other freq band sweep result.
        /// </summary>
        public IList<SweepSegmentInfo> SegmentInfo { get; set; }

        public SweepSegmentLookupTable SegmentTable { get; set; }

        #endregion

        #region public Function

        /// <summary>
        /// Produces "frequency,flatness". The flatness part is the value for the current mixing
        /// mode, so the same bucket can print different text after the mode changes.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bore = new StringBuilder();
            bore.Append(this.Frequency);
            bore.Append(",");
            bore.Append(this.FlatnessCorrection);
            return bore.ToString();
        }

        /// <summary>
        /// Can be called again to reuse a bucket. For example, frequency 100 and width 10 give
        /// edges 95 and 105. With a threshold of 100, LeftSide and Center set LowFreq true, and
        /// RightSide sets it false.
        /// </summary>
        public void Init(double frequencyPoint, double bucketWidth, MixFreqBandRouteSelectEnum band, double lowFreqForDataBucket, LowFreqMeasurePosition position)
        {
            this.m_Frequency = frequencyPoint;
            this.m_BucketSpan = bucketWidth;
            this.m_LeftSide = frequencyPoint - this.m_BucketSpan / 2;
            this.m_RightSide = frequencyPoint + this.m_BucketSpan / 2;
            switch (position)
            {
                case LowFreqMeasurePosition.LeftSide:
                    // Uses <=, so a point that lies exactly on the threshold counts as low
                    // frequency.
                    m_LowFreq = (this.m_LeftSide <= lowFreqForDataBucket);
                    break;
                case LowFreqMeasurePosition.Center:
                    m_LowFreq = (this.m_Frequency <= lowFreqForDataBucket);
                    break;
                case LowFreqMeasurePosition.RightSide:
                // Any value outside the three named positions is handled the same way as
                // RightSide.
                default:
                    m_LowFreq = (this.m_RightSide <= lowFreqForDataBucket);
                    break;
            }

            this.m_MixFreqBand = band;
            // Goes through the property, so only the current mixing mode's flatness entry is
            // zeroed; entries stored for other modes remain.
            this.FlatnessCorrection = 0.0;
            // Noise corrections, noise factor, external preamp values and the preselector band are
            // not reset here and keep whatever they held before.
            this.m_TemperatureSlopeCorrection = 0.0;
            this.m_TemperatureOffsetCorrection = 0.0;
            this.m_PAACorrection = 0.0;
            this.m_DoublyFlatnessPeak = 0.0;
            this.m_DoublyFlatnessCenter = 0.0;
        }


        #endregion

    }
}
