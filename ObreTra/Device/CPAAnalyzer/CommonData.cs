/*
 * Holds a set of common acquisition settings (centre frequency, IF bandwidth, sampling,
 * attenuation, pre-amp and IF options) as plain properties. Init overwrites them with fixed
 * defaults, and SetParam copies them from another entity of the same type. Both override members
 * of CPAAnalyzerBaseEntity, so callers can reset or copy these settings through the base type.
 */
namespace ObreTra.Device.CPAAnalyzer
{
    public class CommonData : CPAAnalyzerBaseEntity
    {
        public double CenterFreq { get; set; }

        public double SamplingRate { get; set; }

        public double SamplingTime { get; set; }

        public double IFBW { get; set; }

        public int SamplingCount { get; set; }

        public double MechAttenuation { get; set; }

        public int PREAmpMode { get; set; }

        public double PreFilterBW { get; set; }

        public int VideoDecimation { get; set; }

        public bool IFWideMax { get; set; }

        public int VideoDecimationMode { get; set; }

        public int IFType { get; set; }

        public bool DodgeSpurs { get; set; }

        public double IFGain { get; set; }

        public int IFGainOffset { get; set; }

        public bool IQAccuracyMode { get; set; }

        /// <summary>
        /// Restores defaults by plain assignment. Every value assigned here is a literal, so
        /// repeated calls give the same state and nothing from earlier settings survives in the
        /// assigned properties.
        /// </summary>
        public override void Init()
        {
            // 1e9 is 1,000,000,000. Below, IFBW 8e6 is 8,000,000 and PreFilterBW 8.4e8 is
            // 840,000,000.
            CenterFreq = 1e9;
            MechAttenuation = 10.0;
            SamplingCount = 0;
            PREAmpMode = 0;
            IFBW = 8e6;
            SamplingTime = 0.0;
            PreFilterBW = 8.4e8;
            VideoDecimation = 1;
            IFWideMax = false;
            VideoDecimationMode = 0;
            IFType = 4;
            DodgeSpurs = false;
            IFGain = 0.0;
            IFGainOffset = 0;
            IQAccuracyMode = true;
        }

        public override void SetParam(CPAAnalyzerBaseEntity entity)
        {
            // The as cast yields null both for a null entity and for an entity of another
            // subclass, so either case leaves this object unchanged without throwing.
            CommonData temp = entity as CommonData;
            if (temp != null)
            {
                // Every copied property is a double, int or bool, so this object shares no state
                // with temp afterwards.
                this.CenterFreq = temp.CenterFreq;
                this.IFBW = temp.IFBW;
                this.SamplingTime = temp.SamplingTime;
                this.SamplingCount = temp.SamplingCount;
                this.MechAttenuation = temp.MechAttenuation;
                this.PREAmpMode = temp.PREAmpMode;
                this.PreFilterBW = temp.PreFilterBW;
                this.VideoDecimation = temp.VideoDecimation;
                this.IFWideMax = temp.IFWideMax;
                this.VideoDecimationMode = temp.VideoDecimationMode;
                this.IFType = temp.IFType;
                this.DodgeSpurs = temp.DodgeSpurs;
                this.IFGain = temp.IFGain;
                this.IFGainOffset = temp.IFGainOffset;
                this.IQAccuracyMode = temp.IQAccuracyMode;
            }
        }
    }
}
