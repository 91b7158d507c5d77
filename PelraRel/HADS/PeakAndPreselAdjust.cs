using System;

namespace HADS
{
    /// <summary>
    /// Holds the peak and preselector adjustment result for one centre frequency and span. UsePeak
    /// selects between PeakAdjust and CenterAdjust.
    /// </summary>
    public class PeakAndPreselAdjust
    {
        // a struction to save Peak Adjust and Presel Adjust info.
        public bool UsePeak;
        public double CenterAdjust;
        public double PeakAdjust;
        public double MaxTempDelta;
        public DateTime LatestPeakTime;
        public double CenterFreq;
        public double Span;
    }
}
