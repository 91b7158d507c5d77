/*
 * Turns an ADC's positive and negative peak codes into dBFS levels against each side's full scale
 * and reports the larger of the two. Derived classes supply the peak codes, and Init must run
 * before DBFS is read so that the negative offset is set.
 */
using System;

namespace HADS
{
    public abstract class DBFSDetector : LogicalMeasHW
    {
        public int AdcNumBits;
        public int AdcPosFullScale;
        public int AdcNegFullScale;

        protected int m_NegativePeakOffset;

        #region Constructors
        public DBFSDetector()
            : base()
        {
        }
        #endregion

        public abstract uint PeakPositiveAdcCode
        {
            get;
        }

        public abstract uint PeakNegativeAdcCode
        {
            get;
        }

        /// <summary>
        /// Return dBFS value
        /// Calculated based on the negative/positive peaks.
        /// dbFS = 20 * log10 (abs(x/full_scale)) whether this is an positive of a negative peak. 
        /// </summary>
        /// <returns></returns>
        public virtual double DBFS
        {
            get
            {
                double dbfs = 0.0;
                int peakPos = (int)PeakPositiveAdcCode; ;
                // The negative peak code is shifted down by 2^AdcNumBits. For 12 bits, a code of
                // 3072 becomes 3072 - 4096 = -1024, and with AdcNegFullScale -2048 the ratio is
                // 0.5, which is about -6.02 dB.
                int peakNeg = (int)PeakNegativeAdcCode - m_NegativePeakOffset;
                double dbfsPos = 20.0 * Math.Log10(Math.Abs(peakPos / ((double)AdcPosFullScale)));
                double dbfsNeg = 20.0 * Math.Log10(Math.Abs(peakNeg / ((double)AdcNegFullScale)));
                if (dbfsPos > dbfsNeg)
                    dbfs = dbfsPos;
                else
                    dbfs = dbfsNeg;

                return dbfs;
            }
        }

        public override void Init()
        {
            base.Init();
            m_NegativePeakOffset = (int)Math.Pow(2.0, AdcNumBits);
        }
    }
}
