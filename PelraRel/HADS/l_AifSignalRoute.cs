using System;

using PelraRel.Physics;


using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.RealTimeSA;



namespace HADS
{
    /// <summary>
    /// Contains IF Path Settings for the anaylzer
    /// </summary>
    [Serializable]
    public class AIFSignalRouteConfig
    {
        #region Enums (1) 

        /// <summary>
        /// Enum that describes several dual IF configurations
        /// </summary>
        public enum DualIFConfiguration
        {
            Single = 0,
            Dual,
            Duplicate,
            NA_SINGLE_IF = Single, DualIFWithEPreAmp = Dual, DualIFWithoutEPreAmp = Dual, // AIF route config names: single IF, dual IF with or without the external preamp
        };

        #endregion Enums


        #region Member variables

        private IFTypes m_IFType;
        private bool m_IFWide;
        private bool m_IFACPFilter;
        private PreFilterEnable m_PrefilterMode;
        private double m_PrefilterBW;
        private double m_IFBW;
        private RBWType m_IFBWShape;
        private double m_IFGain;
        private int  m_IFGainOffset;
        private AuxIFOutType m_AuxIFOutType;
        private ADCDitherMode m_DitherMode;
        private TriggerSource m_TriggerSourceSetting;
        private GateSource m_GateTrigSource;
        private PeriodTrigSyncSource m_PeriodTrigSyncSource;
        private bool m_EMCTimeDomainMode;
        /// <summary>
        /// This field has no default in the constructor; it is left at Single until it is set from
        /// the hardware.
        /// </summary>
        private DualIFConfiguration m_DualIFSetting;                //must ask the hardware if its VMC-D
        private double m_SamplePeriod;
        private FFTWindowType m_FFTWindowType;
        private int m_FFTWindowLength;
        private SigAcq.SacqReqTypes m_SacqType;
        private PreampSetting m_Preamp;
        private bool m_DodgeSpurs;
        private ImageShiftFrequency m_ImageShiftType;
        private double m_ImageShiftCustom;

        #endregion Member variables

        #region Constructors (1) 

        /// <summary>
        /// Defines aspects of one signals complete route through the IF hardware
        /// </summary>
        public AIFSignalRouteConfig()
        {

            // Default values when the hardware doesn't assign them
            m_IFType  = IFTypes.IFWide;              // Wide IF or EMC IF
            m_IFWide  = true;                        // IF to use in IF mode 
            // IFACPFilter is LIA specific
            m_PrefilterMode = PreFilterEnable.AutoPreFilter;
            // Zero is taken as the automatic prefilter bandwidth.
            m_PrefilterBW = 0;                          // 0 is Auto otherwise count baseband DSP tps
            // IFBW is LIA specific
            // IFBWShape is LIA specific
            m_IFGain = 0.0;
            m_IFGainOffset = 0;
            // m_DualIFSettings must be accessed via hardware on init, so default values depend on VMC-D
            // m_SamplePeriod is general baseband processes specific
            m_DitherMode = ADCDitherMode.Enabled;
            // Trigger source changes as the trigger condition is set
            m_TriggerSourceSetting = default(TriggerSource);
            // Gate trigger source defaults to none
            m_GateTrigSource = default(GateSource);
            // PeriodTrigSyncSource defaults to none
            m_PeriodTrigSyncSource = default(PeriodTrigSyncSource);
            m_EMCTimeDomainMode = false; 
            m_FFTWindowType = FFTWindowType.HANN;       // default FFT Window
            // Zero is taken as using the full capture length.
            m_FFTWindowLength = 0;                      // defaults to full capture length
            m_SacqType = SigAcq.SacqReqTypes.SAAcq;     // Type of signal acquisition to perform
            m_Preamp = new PreampSetting(PreAmpMode.Off);
        }

        #endregion Constructors


        #region Properties (24) 

        /// <summary>
        /// Gets or sets IFType.
        /// </summary>	
        public IFTypes IFType
        {
            get { return m_IFType; }
            set { m_IFType = value; }
        }

        /// <summary>
        /// Gets or sets IFWide.
        /// </summary>	
        public bool IFWide
        {
            get { return m_IFWide; }
            set { m_IFWide = value; }
        }

        /// <summary>
        /// Gets or sets DualIFSetting.
        /// </summary>	
        public DualIFConfiguration DualIFSetting
        {
            get { return m_DualIFSetting; }
            set { m_DualIFSetting = value;}
        }

        /// <summary>
        /// Gets or sets SamplePeriod.
        /// </summary>	
        public double SamplePeriod
        {
            get { return m_SamplePeriod; }
            set { m_SamplePeriod = value; }
        }

        /// <summary>
        /// Gets or sets IFACPFilter.
        /// </summary>	
        public bool IFACPFilter
        {
            get { return m_IFACPFilter; }
            set { m_IFACPFilter = value; }
        }

        /// <summary>
        /// Gets or sets PrefilterMode.
        /// </summary>	
        public PreFilterEnable PrefilterMode
        {
            get { return m_PrefilterMode; }
            set { m_PrefilterMode = value; }
        }

        /// <summary>
        /// Gets or sets PrefilterBW.
        /// </summary>	
        public double PrefilterBW
        {
            get { return m_PrefilterBW; }
            set { m_PrefilterBW = value; }
        }

        /// <summary>
        /// Gets or sets IFBW.
        /// </summary>	
        public double IFBW
        {
            get { return m_IFBW; }
            set { m_IFBW = value; }
        }

        /// <summary>
        /// Gets or sets IFBWShape.
        /// </summary>	
        public RBWType IFBWShape
        {
            get { return m_IFBWShape; }
            set { m_IFBWShape = value; }
        }

        /// <summary>
        /// Gets or sets IFGain.
        /// </summary>	
        public double IFGain
        {
            get { return m_IFGain; }
            set { m_IFGain = value; }
        }

        /// <summary>
        /// Gets or sets IFGainOffset.
        /// </summary>	
        public int IFGainOffset
        {
            get { return m_IFGainOffset; }
            set { m_IFGainOffset = value; }
        }

        /// <summary>
        /// Gets or sets AuxIFOutType.
        /// </summary>	
        public AuxIFOutType AuxIFOutType
        {
            get { return m_AuxIFOutType; }
            set { m_AuxIFOutType = value; }
        }

        /// <summary>
        /// Gets or sets DitherMode.
        /// </summary>	
        public ADCDitherMode DitherMode
        {
            get { return m_DitherMode; }
            set { m_DitherMode = value; }
        }

        /// <summary>
        /// Gets or sets TriggerSourceSetting.
        /// </summary>	
        public TriggerSource TriggerSourceSetting
        {
            get { return m_TriggerSourceSetting; }
            set { m_TriggerSourceSetting = value; }
        }

        /// <summary>
        /// Gets or sets GateTrigSource.
        /// </summary>	
        public GateSource GateTrigSource
        {
            get { return m_GateTrigSource; }
            set { m_GateTrigSource = value; }
        }

        /// <summary>
        /// Gets or sets PeriodTrigSyncSource.
        /// </summary>	
        public PeriodTrigSyncSource PeriodTrigSyncSource
        {
            get { return m_PeriodTrigSyncSource; }
            set { m_PeriodTrigSyncSource = value; }
        }

        /// <summary>
        /// Gets or sets EMCTimeDomainMode.
        /// </summary>	
        public bool EMCTimeDomainMode
        {
            get { return m_EMCTimeDomainMode; }
            set { m_EMCTimeDomainMode = value; }
        }

        /// <summary>
        /// Gets or sets FFTWindowType.
        /// </summary>	
        public FFTWindowType FFTWindowType
        {
            get { return m_FFTWindowType; }
            set { m_FFTWindowType = value; }
        }

        /// <summary>
        /// Gets or sets FFTWindowLength.
        /// </summary>	
        public int FFTWindowLength
        {
            get { return m_FFTWindowLength; }
            set { m_FFTWindowLength = value; }
        }

        /// <summary>
        /// Gets or sets SacqType.
        /// </summary>	
        public SigAcq.SacqReqTypes SacqType
        {
            get { return m_SacqType; }
            set { m_SacqType = value; }
        }

        /// <summary>
        /// Gets or sets the preamp settings
        /// </summary>
        public PreampSetting Preamp
        {
            get { return m_Preamp; }
            set { m_Preamp = value;}
        }

        /// <summary>
        /// Gets or sets DodgeSpurs.
        /// </summary>	
        public bool DodgeSpurs
        {
            get { return m_DodgeSpurs; }
            set { m_DodgeSpurs = value; }
        }

        /// <summary>
        /// Gets or sets ImageShiftType.
        /// </summary>	
        public ImageShiftFrequency ImageShiftType
        {
            get { return m_ImageShiftType; }
            set { m_ImageShiftType = value; }
        }

        /// <summary>
        /// Gets or sets ImageShiftCustom.
        /// </summary>	
        public double ImageShiftCustom
        {
            get { return m_ImageShiftCustom; }
            set { m_ImageShiftCustom = value; }
        }

        #endregion Properties

        #region Methods (1) 

        // Public Methods (1) 

        /// <summary>
        /// Copys data from another instance of an AIFSignalRouteConfig into this instance
        /// </summary>
        /// <param name="sourceConfig">Config to copy from</param>
        public void CopyFrom(AIFSignalRouteConfig sourceConfig)
        {
            if (sourceConfig == null)
            {
                return;
            }
            this.m_IFType = sourceConfig.m_IFType;
            this.m_IFWide = sourceConfig.m_IFWide;
            this.m_IFACPFilter = sourceConfig.m_IFACPFilter;
            this.m_PrefilterMode = sourceConfig.m_PrefilterMode;
            this.m_PrefilterBW = sourceConfig.m_PrefilterBW;
            this.m_IFBW = sourceConfig.m_IFBW;
            this.m_IFBWShape = sourceConfig.m_IFBWShape;
            this.m_IFGain = sourceConfig.m_IFGain;
            // This line reads the property, unlike the other lines, which read the source's
            // fields; the value copied is the same.
            this.m_IFGainOffset = sourceConfig.IFGainOffset;
            this.m_DualIFSetting = sourceConfig.m_DualIFSetting;
            this.m_SamplePeriod = sourceConfig.m_SamplePeriod;
            this.m_DitherMode = sourceConfig.m_DitherMode;
            this.m_TriggerSourceSetting = sourceConfig.m_TriggerSourceSetting;
            this.m_GateTrigSource = sourceConfig.m_GateTrigSource;
            this.m_PeriodTrigSyncSource = sourceConfig.m_PeriodTrigSyncSource;
            this.m_EMCTimeDomainMode = sourceConfig.m_EMCTimeDomainMode;
            this.m_FFTWindowType = sourceConfig.m_FFTWindowType;
            this.m_FFTWindowLength = sourceConfig.m_FFTWindowLength;
            this.m_SacqType = sourceConfig.m_SacqType;
            this.m_AuxIFOutType = sourceConfig.m_AuxIFOutType;
            // The preamp setting is constructed afresh rather than shared, so the two configs can
            // change their preamp independently.
            this.m_Preamp = new PreampSetting(sourceConfig.Preamp);
            this.m_DodgeSpurs = sourceConfig.m_DodgeSpurs;
            this.m_ImageShiftType = sourceConfig.m_ImageShiftType;
            this.m_ImageShiftCustom = sourceConfig.m_ImageShiftCustom;
            return;
        }


        #endregion Methods

    }

    /// <summary>
    /// Object that manages a particular dataflow via the IF and other analyzer hardware
    /// components that may affect it (so far only the gain compensator).
    /// </summary>
	public abstract class AifSignalRoute : LogicalMeasHW
	{

        /// <summary>
        /// Controls whether or not the next set of IQ pairs will have the cal 
        /// signal applied to them or not.
        /// </summary>
        public virtual bool CalSignalState
        {
            get; set;
        }

        /// <summary>
        /// Controls which signal to use if the cal signal is on.
        /// </summary>
        public virtual CalSignals.CalSignalTypes CalSignalSelection
        {
            get; set;
        }

        public abstract double AifVarAttenInDB
        {
            get; set;
        }
        public virtual double ReferenceAifVarAttenInDB
        {
            get { return 0.0; }
        }
      
        public abstract double IFGainAdjust
        {
            get;
        }

        public abstract int IFGainOffset
        {
            get;
        }

        public virtual int InternalPathIndex
        { 
            get { return 0; }
        }

        public virtual SAGainCompensator.AifAttenuationAlgorithmSelection AifAttenuationAlgorithm
        {
            get { return SAGainCompensator.AifAttenuationAlgorithmSelection.StandardSystemGain; }
        }

        public virtual double TargetADCHeadroom
        {
            // The default ADC headroom target is 2.0; subclasses override it per route.
            get { return 2.0; }
        }

        public virtual double CurrentIFBWInHz
        {
            get;
        }

        public abstract override void Bind(HardwareManager hardwareManager);

		/// <summary>
        /// Set up signal routing related hardware for use with a specific sample path type.
        /// </summary>
        /// <param name="ifPath">IF path chosen by the user.</param>
        /// <param name="aifConfig">IF path filter setting parameters to use.</param>
        public abstract void SetupIFSignalPath(IFPathSelection ifPath, AIFSignalRouteConfig aifConfig);

        /// <summary>
        /// Set up related hardware that may be affected by the IF path chosen for an IQ capture.
        /// </summary>
        /// <param name="ifPath">IF path chosen by the user.</param>
        /// <param name="aifConfig">IF path filter setting parameters to use.</param>
        public abstract void SetupIFPathDependencies(IFPathSelection ifPath, AIFSignalRouteConfig aifConfig);

        /// <summary>
        /// Launches any controlling elements in the AIF and then calls the appropriate AIF launch method
        /// with the condition index that corresponds with the given segment.
        /// </summary>
        /// <param name="segment"></param>
        public virtual void Launch(SweepSegmentInfo segment)
        {
            return;
        }

        /// <summary>
        /// Returns the amount of custom attenuation that would be applied during the
        /// given segment if the Launch method were called. The attenuation is not actually 
        /// applied by this method.
        /// </summary>
        /// <param name="segment">The SweepSegmentInfo for which custom attenuation needs
        /// to be calculated.</param>
        /// <returns></returns>
        public virtual double ComputeCustomAttenuation(SweepSegmentInfo segment)
        {
            // By default the custom attenuation is only the reference attenuation, 0.0 unless a
            // subclass overrides it.
            return this.ReferenceAifVarAttenInDB;
        }

        public virtual void SetSignalInput(SignalInput input)
        {
            return;
        }
	}
}
