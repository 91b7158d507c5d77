using System;



namespace Roles
{
    /// <summary>
    /// Class <c>PreviewSweepParameters</c> defines additional sweep time inputs that the Sweep Time model
    /// needs to account for in its calculation, as a structure holding other parameters derived from the sweep tab in the user interface
    /// </summary>
    public class PreviewSweepParameters

    {
        private bool m_predictSettings;
        private double m_startBucketCenterFreq;
        private double m_stopBucketCenterFreq;
        private bool m_lowBandPreamp;
        private bool m_tgState;
        private double m_sweepTime;
        private int m_nBuckets;
        private PelraRel.Physics.LOMode m_loMode;

        private int m_loBandLock;
        private PelraRel.Physics.GateMethod m_gateMethod;

        private double m_gateDurationSec;
        private PelraRel.Physics.GateType m_gateType;


        private double m_EMIFilterPrechargeTime;
        private double m_EMIEffectiveDelayTime;
        private int m_EMIDecimationFactor;
        private PelraRel.Physics.HWAccListInfo[] m_hwAccListSweep;
        private bool m_RFPreselStepMode;
        /// <summary>
        /// Reset leaves this flag alone, so a value set for the zero-span first step stays set
        /// across Reset calls.
        /// </summary>
        private bool m_ZeroSpanStepSegment = false;// Flag variable for fist step setting in zero span mode.
        private bool m_iqPairs;

        private HADS.SigAcq.SoftwarePreselectionConfig m_SoftwarePreselection;
        private PelraRel.Physics.SWPreselectedBandwidth m_swPreselBandwidth;

        private bool m_widebandIFOut;
        private bool m_LODitherOn;
        private bool m_lowBandSwitchBypassEnabled;
        private bool m_DodgeSpurs;
        private PelraRel.Physics.ImageShiftFrequency m_ImageShiftType;
        private double m_ImageShiftCustom;
        private double m_VWIFStepGain;
        private PelraRel.Physics.SignalInput m_signalInput;
        private PelraRel.Physics.AbortHandler m_AbortHandler;
        private PelraRel.Physics.IFTypes m_IFType;
        private double m_ResBW;
        private HADS.RFPreselectorBand m_RFPreselectorBandLock;
        private HADS.PreampSetting m_PreampSetting;

        /// <summary>
        /// The defaults set here are also the values Reset returns to, for the fields Reset covers.
        /// m_ResBW is not assigned here and starts at 0.0.
        /// </summary>
        public PreviewSweepParameters()
        {
            m_predictSettings = false;
            m_startBucketCenterFreq = 0.0;
            m_stopBucketCenterFreq = 0.0;
            m_lowBandPreamp = false;
            m_tgState = false;
            m_sweepTime = 0.0;
            m_nBuckets = 0;
            m_loMode = PelraRel.Physics.LOMode.r_LockMode;
            // Band lock starts at -1. Reset does not touch it, so a lock set later survives Reset.
            m_loBandLock = -1;
            m_gateMethod = PelraRel.Physics.GateMethod.None;
            m_gateDurationSec = 0.0;
            m_gateType = PelraRel.Physics.GateType.Edge;
            m_EMIFilterPrechargeTime = 0.0;
            m_EMIEffectiveDelayTime = 0.0;
            // A decimation factor of 1 leaves the sample rate unchanged. The 204.8 to 12.8 MSPS
            // reduction named on EMIDecimationFactor is a factor of 16 (204.8 / 12.8 = 16).
            m_EMIDecimationFactor = 1;
            // Stays null until a caller supplies a list, and Reset does not clear it. Readers of
            // HWAccListSweep must handle null.
            m_hwAccListSweep = null;
            m_RFPreselStepMode = false;
            m_iqPairs = false;
            m_LODitherOn = false;
            m_SoftwarePreselection = new HADS.SigAcq.SoftwarePreselectionConfig();
            m_swPreselBandwidth = PelraRel.Physics.SWPreselectedBandwidth.Measurement;
            m_widebandIFOut = false;
            m_DodgeSpurs = false;
            m_ImageShiftType = PelraRel.Physics.ImageShiftFrequency.Auto;
            m_ImageShiftCustom = 0.0;
            m_lowBandSwitchBypassEnabled = false;
            m_VWIFStepGain = 0.0;
            m_signalInput = PelraRel.Physics.SignalInput.RF;
            m_IFType = PelraRel.Physics.IFTypes.SignalID;
            // The abort handler is null by default and again after Reset, so users of AbortHandler
            // must check for null.
            m_AbortHandler = null;


            m_ZeroSpanStepSegment = false;
            // Starts with no RF preselector band lock. Reset keeps any lock set after
            // construction.
            m_RFPreselectorBandLock = new HADS.RFPreselectorBand(PelraRel.Physics.RFPresel_BandLockEnum.Rfp_NoLock);
            m_PreampSetting = new HADS.PreampSetting(PelraRel.Physics.PreAmpMode.Enabled);
        }

        /// <summary>
        /// Reset restores only the EMI timing, preselection, image-shift, input, IF type, abort
        /// handler and preamp settings. Frequencies, sweep time, bucket count, LO mode and band
        /// lock, gating, the HW list, step modes, IQ pairs, LO dither, VWIF step gain, the
        /// zero-span flag, the RF preselector band lock and ResBW keep their values.
        /// </summary>
        public void Reset()
        {
            m_EMIFilterPrechargeTime = 0.0;
            m_EMIEffectiveDelayTime = 0.0;
            m_EMIDecimationFactor = 1;
            m_lowBandSwitchBypassEnabled = false;
            // A new config object is assigned rather than the old one being cleared, so a
            // reference taken earlier from SoftwarePreselection keeps its settings after Reset.
            m_SoftwarePreselection = new HADS.SigAcq.SoftwarePreselectionConfig();
            m_widebandIFOut = false;
            m_DodgeSpurs = false;
            m_ImageShiftType = PelraRel.Physics.ImageShiftFrequency.Auto;
            m_ImageShiftCustom = 0.0;
            m_swPreselBandwidth = PelraRel.Physics.SWPreselectedBandwidth.Measurement;
            m_signalInput = PelraRel.Physics.SignalInput.RF;
            m_IFType = PelraRel.Physics.IFTypes.SignalID;
            m_AbortHandler = null;
            // PreampSetting returns to Enabled through a new object, so a reference taken earlier
            // from PreampSetting keeps its settings after Reset.
            m_PreampSetting = new HADS.PreampSetting(PelraRel.Physics.PreAmpMode.Enabled);
        }

        public bool ZeroSpanStepSegment
        {
            get { return m_ZeroSpanStepSegment; }
            set { m_ZeroSpanStepSegment = value; }
        }

        public PelraRel.Physics.AbortHandler AbortHandler
        {
            get { return m_AbortHandler; }
            set { m_AbortHandler = value; }
        }

        public PelraRel.Physics.SignalInput InputSelection
        {
            get { return m_signalInput; }
            set { m_signalInput = value; }
        }

        public double VWIFStepGain
        {
            get { return m_VWIFStepGain; }
            set { m_VWIFStepGain = value; }
        }

        public bool DodgeSpurs
        {
            get { return m_DodgeSpurs; }
            set { m_DodgeSpurs = value; }
        }

        public PelraRel.Physics.ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        public double ImageShiftCustom
        {
            get { return m_ImageShiftCustom; }
            set { m_ImageShiftCustom = value; }
        }

        public PelraRel.Physics.SWPreselectedBandwidth SoftwarePreselectedBandwidth
        {
            get { return m_swPreselBandwidth; }
            set { m_swPreselBandwidth = value; }
        }

        public bool LowBandSwitchBypassEnabled
        {
            get { return m_lowBandSwitchBypassEnabled; }
            set { m_lowBandSwitchBypassEnabled = value; }
        }

        public bool WidebandIFOut
        {
            get { return m_widebandIFOut; }
            set { m_widebandIFOut = value; }
        }

        public bool PredictSettings
        {
            get { return m_predictSettings; }
            set { m_predictSettings = value; }
        }

        /// <summary>
        /// StartBucketFreq defines the center frequency of the first bucket in the sweep.
        /// The preview sweep calculations compute values for the sweep time.
        /// </summary>
        public double StartBucketFreq
        {
            get { return m_startBucketCenterFreq; }
            set { m_startBucketCenterFreq = value; }
        }

        /// <summary>
        /// Defines the last bucket frequency in the sweep
        /// </summary>
        public double StopBucketFreq
        {
            get { return m_stopBucketCenterFreq; }
            set { m_stopBucketCenterFreq = value; }
        }

        /// <summary>
        /// Defines the state of the lowband preamplifier
        /// </summary>
        public bool LowBandPreamp
        {
            get { return m_lowBandPreamp; }
            set { m_lowBandPreamp = value; }
        }

        /// <summary>
        /// Defines the state of the Tracking Generator
        /// </summary>
        public bool TGState
        {
            get { return m_tgState; }
            set { m_tgState = value; }
        }

        /// <summary>
        /// Sweep Time
        /// </summary>
        public double SweepTime
        {
            get { return m_sweepTime; }
            set { m_sweepTime = value; }
        }

        /// <summary>
        /// Buckets
        /// </summary>
        public int NBuckets
        {
            get { return m_nBuckets; }
            set { m_nBuckets = value; }
        }

        /// <summary>
        /// LO Mode
        /// </summary>
        public PelraRel.Physics.LOMode LOMode
        {
            get { return m_loMode; }
            set { m_loMode = value; }
        }

        /// <summary>
        /// LO Band Lock
        /// </summary>
        public int LOBandLock
        {
            get { return m_loBandLock; }
            set { m_loBandLock = value; }
        }

        /// <summary>
        /// Gate Method
        /// </summary>
        public PelraRel.Physics.GateMethod GateMethod
        {
            get { return m_gateMethod; }
            set { m_gateMethod = value; }
        }


        /// <summary>
        /// Gate duration in seconds
        /// </summary>
        public double GateDurationInSecs
        {
            get { return m_gateDurationSec; }
            set { m_gateDurationSec = value; }
        }


        /// <summary>
        /// Gate Type defines the type of gating: Edge or LevelHigh
        /// </summary>
        public PelraRel.Physics.GateType GateType
        {
            get { return m_gateType; }
            set { m_gateType = value; }
        }

        /// <summary>
        /// Defines the precharge time for the EMI Filter ADCs
        /// </summary>
        public double EMIFilterPrechargeTime
        {
            get { return m_EMIFilterPrechargeTime; }
            set { m_EMIFilterPrechargeTime = value; }
        }

        /// <summary>
        /// Defines the effective delay time after precharge
        /// </summary>
        public double EMIEffectiveDelayTime
        {
            get { return m_EMIEffectiveDelayTime; }
            set { m_EMIEffectiveDelayTime = value; }
        }

        /// <summary>
        /// Defines the decimation factor for downsampling from 204.8MSPS to 12.8MSPS on each ADC
        /// </summary>
        public int EMIDecimationFactor
        {
            // The value is stored without a check, so 0 or a negative factor is accepted as given.
            get { return m_EMIDecimationFactor; }
            set { m_EMIDecimationFactor = value; }
        }

        /// <summary>
        /// Defines the sweep-wide HW list to be considered and the constraints to be accounted for in deciding the IF chain
        /// </summary>
        public PelraRel.Physics.HWAccListInfo[] HWAccListSweep
        {
            // The getter returns the stored array itself, so a caller's change to an element is
            // seen by every other user of this object.
            get { return m_hwAccListSweep; }
            set { m_hwAccListSweep = value; }
        }

        /// <summary>
        /// Defines the status of the RF Preselector step mode
        /// </summary>
        public bool RFPreselStepMode
        {
            get { return m_RFPreselStepMode; }
            set { m_RFPreselStepMode = value; }
        }

        /// <summary>
        /// Defines the IQ mode status
        /// </summary>
        public bool IQPairs
        {
            get { return m_iqPairs; }
            set { m_iqPairs = value; }
        }

        /// <summary>
        /// Defines the status of the software preselection
        /// </summary>
        public HADS.SigAcq.SoftwarePreselectionConfig SoftwarePreselection
        {
            get { return m_SoftwarePreselection; }
            set { m_SoftwarePreselection = value; }
        }

        /// <summary>
        /// Defines the LO dither state
        /// </summary>
        public bool LODitherOn
        {
            get { return m_LODitherOn; }
            set { m_LODitherOn = value; }
        }

        public PelraRel.Physics.IFTypes IFType
        {
            get { return m_IFType; }
            set { m_IFType = value; }
        }

        /// <summary>
        /// Neither the constructor nor Reset assigns this, so it reads 0.0 until set.
        /// </summary>
        public double ResBW
        {
            get { return m_ResBW; }
            set { m_ResBW = value; }
        }

        public HADS.RFPreselectorBand RFPreselectorBandLock
        {
            get { return m_RFPreselectorBandLock; }
            set { m_RFPreselectorBandLock = value; }
        }

        public HADS.PreampSetting PreampSetting
        {
            get { return m_PreampSetting; }
            set { m_PreampSetting = value; }
        }
    } // End PreviewSweepParameters
}
