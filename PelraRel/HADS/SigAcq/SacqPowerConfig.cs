/*
 * Configuration for a power acquisition, extending the IQ configuration. It covers the center
 * frequency, timing, detector, RBW, per-channel parameters, flatness and window arrays, and
 * correction traces. TotalBandwidthNeeded derives the symmetric span that covers every configured
 * channel. copyFrom copies from another SacqPowerConfig, rebuilding channel entries and arrays,
 * and then calls the base copy. If the source is of another type, neither this class's fields nor
 * the base fields are copied.
 */
using System;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{

    public class SacqPowerConfig : SacqIQConfig
    {
        /// <summary>
        /// copyFrom shares the stored delegate reference rather than wrapping it.
        /// </summary>
        public delegate double GetFEGainDelegate();

        // Power-specific configurations
        private double m_CenterFreq_Hz = 1e9;	// Hz
        private double m_DigitalLoShiftFreq_Hz = 0; // extra LO shift in hz
        private double m_AcquisitionTime_s = 1e-3;	// seconds
        private int m_PointsPerChannel = 1;	// points worth of data
        private PowerDetectorType m_DetectorType = PowerDetectorType.RmsAverage;
        private PowerMeasurementMethod m_MeasurementMethod = PowerMeasurementMethod.RRC;

        // if m_resolutionBandwidthMode == RBW_ANALYSIS_BANDWIDTH, then this controls the
        // actual RBW that the sacq code will allocate. (it results in the filter alpha for
        // the RRC filter implementation.)
        private PowerResolutionBandwidthMode m_ResolutionBandwidthMode = PowerResolutionBandwidthMode.Explicit;

        /// <summary>
        /// There is no initializer, so this is 0 until it is set.
        /// </summary>
        private double m_ResolutionBandwith_Hz;

        /// <summary>
        /// This stays null until assigned, and TotalBandwidthNeeded reads its Length, so it must be
        /// set first.
        /// </summary>
        private SacqPowerChannelConfig[] m_ChannelParameters = null;

        /// <summary>
        /// Because this is a struct, Array.Copy in copyFrom copies each point's values rather than
        /// references.
        /// </summary>
        public struct CompensationPoint
        {
            public double Frequency;
            public double Gain;
        }
        private CompensationPoint[] m_RfFlatnessPoints;

        private double[] m_ReceiverWindow;

        // Sometimes you want to include the full spectrum, other times you don't.
        private bool m_IncludePowerSpectrum = false;

        private bool m_SyncHW = false;

        private bool m_SyncReceiver = true;


        /// <summary>
        /// Constructor
        /// </summary>
        public SacqPowerConfig()
            : base()
        {
            m_SacqReqType = SacqReqTypes.PowerAcq;
        }

        public double CenterFreq_Hz
        {
            get { return m_CenterFreq_Hz; }
            set { m_CenterFreq_Hz = value; }
        }
        public double DigitalLoShiftFreq_Hz
        {
            get { return m_DigitalLoShiftFreq_Hz; }
            set { m_DigitalLoShiftFreq_Hz = value; }
        }
        public double AcquisitionTime_s
        {
            get { return m_AcquisitionTime_s; }
            set { m_AcquisitionTime_s = value; }
        }
        public int PointsPerChannel
        {
            get { return m_PointsPerChannel; }
            set { m_PointsPerChannel = value; }
        }
        public PowerDetectorType DetectorType
        {
            get { return m_DetectorType; }
            set { m_DetectorType = value; }
        }
        public PowerMeasurementMethod MeasurementMethod
        {
            get { return m_MeasurementMethod; }
            set { m_MeasurementMethod = value; }
        }
        public PowerResolutionBandwidthMode ResolutionBandwidthMode
        {
            get { return m_ResolutionBandwidthMode; }
            set { m_ResolutionBandwidthMode = value; }
        }

        public double ResolutionBandwith_Hz
        {
            get { return m_ResolutionBandwith_Hz; }
            set { m_ResolutionBandwith_Hz = value; }
        }

        public SacqPowerChannelConfig[] ChannelParameters
        {
            get { return m_ChannelParameters; }
            set { m_ChannelParameters = value; }
        }

        public bool SyncHW
        {
            get { return m_SyncHW; }
            set { m_SyncHW = value; }
        }

        public bool SyncReceiver
        {
            get { return m_SyncReceiver; }
            set { m_SyncReceiver = value; }
        }

        public CompensationPoint[] RfFlatnessPoints
        {
            get { return m_RfFlatnessPoints; }
            set { m_RfFlatnessPoints = value; }
        }

        public double[] ReceiverWindow
        {
            get { return m_ReceiverWindow; }
            set { m_ReceiverWindow = value; }
        }

        public bool IncludePowerSpectrum
        {
            get { return m_IncludePowerSpectrum; }
            set { m_IncludePowerSpectrum = value; }
        }

        public double[] SpurSuppressionTrace_mW { get; set; }

        public double[] NoiseCorrectionTrace_mW { get; set; }

        // If true, then SERFMgr will not issue any commands to the hardware. This is useful in cases
        // (e.g. during calibration) where the hardware is already in the correct state, and no further
        // hardware settling would be needed.
        public bool IgnoreHardwareSettledLine { get; set; }

        /// <summary>
        /// copyFrom shares this delegate between the source and the copy.
        /// </summary>
        public GetFEGainDelegate FEGainGetter { get; set; }

        /// <summary>
        /// Example: a channel at +2 MHz with a 1 MHz integration bandwidth needs 2.5 MHz. A channel
        /// at -1 MHz with a 1 MHz RRC bandwidth and alpha 0.22 needs 1 + 1.22 / 2 = 1.61 MHz. The
        /// larger value, 2.5 MHz, gives a 5 MHz total, and an empty array gives 0.
        /// </summary>
        public double TotalBandwidthNeeded
        {
            get
            {
                double maxNeededFrequencyOffset_Hz = 0;

                for (int ii = 0; ii < ChannelParameters.Length; ii++)
                {
                    double bw = ChannelParameters[ii].Bandwidth_Hz;
                    if (ChannelParameters[ii].FilterType == PowerChannelFilterType.RootRaisedCosineWeighted)
                    {
                        // The "1+alpha" value is the same value the IqTracker app uses. So the value chosen by this
                        // code should match what the IqTracker would choose, including filter edges.
                        bw *= (1.0 + ChannelParameters[ii].FilterAlpha);
                    }

                    // Using the absolute offset treats negative and positive offsets alike, so one
                    // figure covers both sides of the center.
                    double maxNeededFrequencyOffsetForChannel_Hz = Math.Abs( ChannelParameters[ii].OffsetFreq_Hz) + bw / 2;
                    if (maxNeededFrequencyOffsetForChannel_Hz > maxNeededFrequencyOffset_Hz)
                    {
                        maxNeededFrequencyOffset_Hz = maxNeededFrequencyOffsetForChannel_Hz;
                    }
                }

                // The span is doubled because it is centered on the acquisition center frequency.
                return 2 * maxNeededFrequencyOffset_Hz;
            }
        }

        public override void copyFrom(SacqBaseConfig source)
        {
            SacqPowerConfig sourcec = source as SacqPowerConfig;
            if (sourcec != null)
            {
                m_AcquisitionTime_s = sourcec.m_AcquisitionTime_s;
                m_PointsPerChannel = sourcec.m_PointsPerChannel;
                m_CenterFreq_Hz = sourcec.m_CenterFreq_Hz;
                m_DigitalLoShiftFreq_Hz = sourcec.m_DigitalLoShiftFreq_Hz;
                m_DetectorType = sourcec.m_DetectorType;
                m_MeasurementMethod = sourcec.m_MeasurementMethod;
                m_SyncHW = sourcec.SyncHW;
                m_SyncReceiver = sourcec.SyncReceiver;
                m_DetectorType = sourcec.DetectorType;
                m_ResolutionBandwidthMode = sourcec.ResolutionBandwidthMode;
                m_ResolutionBandwith_Hz = sourcec.m_ResolutionBandwith_Hz;
                m_IncludePowerSpectrum = sourcec.IncludePowerSpectrum;
                // IgnoreHardwareSettledLine is not among the copied values, so the target keeps
                // its own setting.
                FEGainGetter = sourcec.FEGainGetter;

                // A null source array leaves this object's current channel parameters in place
                // rather than clearing them; the window and flatness arrays below behave the same
                // way.
                if (sourcec.m_ChannelParameters != null)
                {
                    m_ChannelParameters = new SacqPowerChannelConfig[sourcec.m_ChannelParameters.Length];
                    for (int ii = 0; ii < sourcec.m_ChannelParameters.Length; ++ii)
                    {
                        // Each entry is a new object built with defaults and then overwritten, so
                        // FilterWeights is not carried over and stays null in the copy.
                        SacqPowerChannelConfig item = new SacqPowerChannelConfig();
                        SacqPowerChannelConfig originalItem = sourcec.m_ChannelParameters[ii];
                        {
                            item.Bandwidth_Hz = originalItem.Bandwidth_Hz;
                            item.FilterAlpha = originalItem.FilterAlpha;
                            item.FilterType = originalItem.FilterType;
                            item.OffsetFreq_Hz = originalItem.OffsetFreq_Hz;
                                                    item.Function = originalItem.Function;
                            item.XdBBandwidth = originalItem.XdBBandwidth;
                            item.OccupiedBandwidthPercent = originalItem.OccupiedBandwidthPercent;
                        }

                        m_ChannelParameters[ii] = item;
                    }
                }
                
                if (sourcec.m_ReceiverWindow != null)
                {
                    this.m_ReceiverWindow = new Double[sourcec.m_ReceiverWindow.Length];
                    // The window is copied into a new array, so later edits to the source window
                    // do not reach this config.
                    Array.Copy(sourcec.m_ReceiverWindow, m_ReceiverWindow, sourcec.m_ReceiverWindow.Length);
                }

                if (sourcec.m_RfFlatnessPoints != null)
                {
                    this.m_RfFlatnessPoints = new CompensationPoint[sourcec.m_RfFlatnessPoints.Length];
                    Array.Copy(sourcec.m_RfFlatnessPoints, m_RfFlatnessPoints, sourcec.m_RfFlatnessPoints.Length);
                }
                // The correction traces are assigned by reference, including null, so both configs
                // share the same arrays.
                this.SpurSuppressionTrace_mW = sourcec.SpurSuppressionTrace_mW;
                this.NoiseCorrectionTrace_mW = sourcec.NoiseCorrectionTrace_mW;

                // copy parent's data
                base.copyFrom(source);
            }
        }
    }
}
