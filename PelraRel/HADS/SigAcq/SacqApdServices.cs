/*
 * Holds the settings and the output of an APD acquisition request, built on the IQ acquisition
 * config and result types. The config constructor marks the request as ApdAcq and fills in
 * defaults, and its copyFrom copies the base fields before its own. The result holds a histogram
 * signal and a receiver IQ signal. Its copyFrom and SetBufferRef take these two fields over from
 * another APD result by assignment.
 */
using PelraRel.SAPhysics.DSPSignal;

namespace HADS.SigAcq
{
    public class SacqApdConfig : SacqIQConfig
    {
        //Config for ApdAcq
        private double m_SampleRate;
        private double m_HistogramSize;
        private bool m_HistogramOutOfRange;

        private double m_BlockSize;
        private int m_BlocksPerCapture;
        private bool m_ContinuousCapture;
        private double m_Shift;
        private double m_Offset;
        private double m_CenterAmptd;
        private double m_AmptdBinRes; 
        private double m_MeasTime;
        private bool m_SingleCapture;

        public SacqApdConfig():base()
        {
            // The base constructor runs first, so this assignment replaces any request type it set
            // and tags the config as an ApdAcq request.
            m_SacqReqType = SacqReqTypes.ApdAcq;

            // Defaults: block size starts equal to the sample rate, with one block per capture.
            // Capture is continuous rather than single, out-of-range histogram handling is on, and
            // shift, offset and the amplitude settings start at zero.
            m_SampleRate = 50000000;
            m_HistogramSize = 10.0;
            m_HistogramOutOfRange = true;

            m_BlockSize = 50000000;
            m_BlocksPerCapture = 1;
            m_ContinuousCapture = true;
            m_Shift = 0.0;
            m_Offset = 0.0;
            CenterAmptd = 0.0;
            AmptdBinRes = 0.0;
            MeasTime = 0.0;
            m_SingleCapture = false;
        }

        public double SampleRate
        {
            get { return m_SampleRate; }
            set { m_SampleRate = value; }
        }
        public double HistogramSize
        {
            get { return m_HistogramSize; }
            set { m_HistogramSize = value; }
        }
        public double BlockSize
        {
            get { return m_BlockSize; }
            set { m_BlockSize = value; }
        }


        public int BlocksPerCapture
        {
            get { return m_BlocksPerCapture; }
            set { m_BlocksPerCapture = value; }
        }

        public double Shift
        {
            get { return m_Shift; }
            set { m_Shift = value; }
        }

        public double Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        public double CenterAmptd
        {
            get { return m_CenterAmptd; }
            set { m_CenterAmptd = value; }
        }

        public double AmptdBinRes
        {
            get { return m_AmptdBinRes; }
            set { m_AmptdBinRes = value; }
        }

        public double MeasTime
        {
            get { return m_MeasTime; }
            set { m_MeasTime = value; }
        }

        public bool HistogramOutOfRange
        {
            get { return m_HistogramOutOfRange; }
            set { m_HistogramOutOfRange = value; }
        }

        public bool ContinuousCapture
        {
            get { return m_ContinuousCapture; }
            set { m_ContinuousCapture = value; }
        }

        public bool SingleCapture
        {
            get { return m_SingleCapture; }
            set { m_SingleCapture = value; }
        }

        /// <summary>
        /// Copies the base part first, then the APD fields, so one call fully syncs two APD
        /// configs.
        /// </summary>
        public override void copyFrom(SacqBaseConfig source)
        {
            base.copyFrom(source);

            // When source is not a SacqApdConfig, or is null, the cast yields null. Then only the
            // base fields are copied and the APD fields keep their current values.
            SacqApdConfig src = source as SacqApdConfig;
            if (src != null)
            {
                this.m_SampleRate = src.m_SampleRate;
                this.m_HistogramSize = src.m_HistogramSize;
                this.m_HistogramOutOfRange = src.m_HistogramOutOfRange;
                this.m_BlockSize = src.m_BlockSize;
                this.m_BlocksPerCapture = src.m_BlocksPerCapture;
                this.m_ContinuousCapture = src.m_ContinuousCapture;
                this.m_Shift = src.m_Shift;
                this.m_Offset = src.m_Offset;
                this.m_MeasTime = src.m_MeasTime;
                this.m_CenterAmptd = src.m_CenterAmptd;
                this.m_AmptdBinRes = src.m_AmptdBinRes;
                this.m_SingleCapture = src.m_SingleCapture;
            }
        }
    }

    public class SacqApdResult : SacqIQResult
    {
        /// <summary>
        /// The histogram and receiver signal are the APD outputs, on top of whatever the IQ result
        /// base holds.
        /// </summary>
        private HistogramSignal m_HistogramSignal;
        private IQSignal m_ReceiverSignal;

        public HistogramSignal HistogramSignal
        {
            get { return m_HistogramSignal; }
            set { m_HistogramSignal = value; }
        }

        public IQSignal ReceiverSignal
        {
            get { return m_ReceiverSignal; }
            set { m_ReceiverSignal = value; }
        }

        /// <summary>
        /// copyType is only passed on to the base class. The two signal fields are assigned
        /// whatever its value.
        /// </summary>
        public override void copyFrom(SacqBaseResult source, SacqCopyType copyType)
        {
            base.copyFrom(source,copyType);

            SacqApdResult src = source as SacqApdResult;
            if (src != null)
            {
                this.m_HistogramSignal = src.m_HistogramSignal;
                this.m_ReceiverSignal = src.m_ReceiverSignal;
            }
        }

        public override void SetBufferRef(SacqBaseResult src)
        {
            // A hard cast, unlike the as-cast in copyFrom: a result of another type throws
            // InvalidCastException. A null src casts to null and leaves both fields unchanged.
            SacqApdResult srcResult = (SacqApdResult)src;

            if (srcResult != null)
            {
                // Base is not called here, so only these two signal fields are taken from src.
                this.m_HistogramSignal = srcResult.m_HistogramSignal;
                this.m_ReceiverSignal = srcResult.m_ReceiverSignal;
            }
        }
    };

};
