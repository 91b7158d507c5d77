namespace HADS.SigAcq
{
    using PelraRel.Physics;
    
    /// <summary>
    /// Acquisition Properties - configures the acquisition using base class properties
    /// There are generally some more specialized properties in derived classes below
    /// </summary>
    public class SacqBaseConfig
    {
        /// <summary>
        /// The type of hardware that this acquisition is assigned to
        /// </summary>
        protected DIFHwTypes m_DIFHwType;
        /// <summary>
        /// Indicates which acquisition class has been requested
        /// </summary>
        protected SacqReqTypes m_SacqReqType;

        /// <summary>
        /// Number of points to be acquired (log mag or IQ), 32 bit
        /// </summary>
        private int m_AcquisitionPoints;
        /// <summary>
        /// Number of points to be acquired (log mag or IQ), 64 bit version
        /// </summary>
        private long m_AcquisitionPoints64;
        /// <summary>
        /// Used for partial acquisition where only a portion of an acquisition is acquired (which is also
        /// used for iq->signal which can be huge so a smaller chunk is processed at a time)
        /// </summary>
        private int m_PointOffset;
        /// <summary>
        /// IFBW for the acquisition.
        /// </summary>
        private double m_IfBw;
        /// <summary>
        /// sample period for the acquisition.  default to 0 so alternate API's can be used for setting this.
        /// </summary>
        private double m_SampleTime;
        /// <summary>
        /// indicates if we should use IF BW max instead.  IFBW is set to Max differently based on type
        /// of hardware (21G substitutes SampleRate)
        /// </summary>
        private bool m_IfWideMax;
        /// <summary>
        /// Indicates which type of IFBW settings we have:
        /// Flattop IFBW is traditional, SSB-AM is based on Fourier BW.
        /// </summary>
        private IfBwTypeSELECT m_IfBwType;
        /// <summary>
        /// If this acquisition is for a calibration, then flag it - Isn't used much now
        /// </summary>
        private bool m_IsCalCapture;
        /// <summary>
        /// used to indicate if we should use a thread for the acquisition
        /// </summary>
        private bool m_UseAcqThread;
        /// <summary>
        /// sets the video decimation - in many cases only used by backus
        /// odd cases (e.g. 97 Standard SA or Alpha Park) leave specifics in those DLL's - common handling is
        /// up to DLL's
        /// auto video decimation - only used by backus where applicable
        /// </summary>
        private AutoManual m_VideoDecimationMode;
        /// <summary>
        /// Manages video decimation factor for DiF/Backus hw.  If in auto, then this is ignored.
        /// </summary>
        private int m_VideoDecimation;
        /// <summary>
        /// Where an external gain control is available this will set the value.  For K501, for example this is the Front
        /// End control.
        /// </summary>
        private double m_FeGain;
        /// <summary>
        /// Used by DiF and Backus for external gain, but set based on acquisition frequency, so set by the
        /// acquisition, instead of on a per acquisition basis but global settings
        /// </summary>
        private double m_StartFreqRfFlatGain;
        /// <summary>
        /// Used by 21G type hardware
        /// </summary>
        private ADCDitherMode m_AdcDitherMode;
        /// <summary>
        /// Indicates if we should perform spectral inversion (if needed) during acquisition
        /// </summary>
        private bool m_SpectralInversion;
        /// <summary>
        /// Indicates if we should use corrections or not
        /// </summary>
        private bool m_UseCorrections;
        /// <summary>
        /// Indicates if we should use PAA corrections or not
        /// </summary>
        private bool m_UsePAACorrections;
        /// <summary>
        /// Indicates if we should use prefilter compensation or not.
        /// </summary>
        private bool m_UsePrefilterCompensation;
        /// <summary>
        /// Recycle Mode used where applicable - by Backus/DiF type hw
        /// </summary>
        private OffLowMedHigh m_RecycleMode;
        /// <summary>
        /// Only used on OXYGEN/Backus type hardware - how video samples are recycled.
        /// </summary>
        private IFTypes m_IFType;
        /// <summary>
        /// Determines which EMI card is being used on Oxygen hardware
        /// </summary>
        private EmiBand m_emiBand;
        /// <summary>
        /// Trigger configuration - used for all acquisitions where applicable
        /// </summary>
        private SacqTriggerConfig m_TriggerConfig = null;
        /// <summary>
        /// gate configuration - not used as much - pulsed upgrades only
        /// </summary>
        private SacqGateConfig m_GateConfig;
        /// <summary>
        /// indicates if this is a continuous capture or not
        /// </summary>
        private bool m_ContinuousCapture;
        /// <summary>
        /// Used by Backus code to indicate a slightly different measurement when it needs to reset the IFBW/etc settings
        /// </summary>
        private bool m_IsFirstAcquisition;
        /// <summary>
        /// Specifies we should be able to use a non-standard acquisition rate based on the IFBW automatically selecting the
        /// sample rate. (e.g. a 3123456 Hz capture).
        /// </summary>
        private bool m_ArbitrarySampleRate;
        /// <summary>
        /// Specifies that APD mode is used - e.g. avg detectors/no peakers or logmag.
        /// </summary>
        private bool m_ApdMode;
        /// <summary>
        /// Specifies the purge quantity of IF BW filters
        /// </summary>
        private uint m_DIFInvQ;
        /// <summary>
        /// Specifies which IF's should be acquired - DLLs handle specifics
        /// </summary>
        private AIFSignalRouteConfig.DualIFConfiguration m_DualIFSetting;
        /// <summary>
        /// specific to signal analyzer acquisitions - specifies use of sample time rather than IFBW
        /// </summary>
        private bool m_UseSampleTime;
        

        /// <summary>
        /// Constructor that specifies some initial settings
        /// </summary>
        public SacqBaseConfig()
        {
            // The hardware and request types start as unknown; derived constructors set the
            // request type, and copyFrom never changes it.
            m_DIFHwType = DIFHwTypes.UnknownHW;
            m_SacqReqType = SacqReqTypes.UnknownAcq;
            // Only the 32-bit count gets a non-zero default. The 64-bit count stays 0 until one of
            // the point setters runs.
            m_AcquisitionPoints = 1000;
            m_AcquisitionPoints64 = 0;
            m_PointOffset = 0;
            m_IfBw = 1e6;
            // A sample time of 0 leaves the IFBW in charge unless a caller sets one.
            m_SampleTime = 0.0;
            m_IfWideMax = false;
            m_IfBwType = IfBwTypeSELECT.ifbwFLATTOP;
            m_IsCalCapture = false;
            m_UseAcqThread = false;
            m_VideoDecimation = 1;
            m_VideoDecimationMode = AutoManual.Manual;
            m_FeGain = 0;
            m_StartFreqRfFlatGain = 0;
            m_AdcDitherMode = ADCDitherMode.Off;
            m_UseCorrections = true;
            m_UsePAACorrections = true;
            m_UsePrefilterCompensation = true;
            m_RecycleMode = OffLowMedHigh.Off;
            m_IFType = IFTypes.IF1;
            m_emiBand = EmiBand.EMI_BAND_A;
            m_ContinuousCapture = false;
            m_IsFirstAcquisition = true;
            m_ArbitrarySampleRate = false;
            m_SpectralInversion = true;
            m_ApdMode = false;
            // Both sub-configurations are created here so they are never null on a new instance.
            // copyFrom relies on that when it copies into them.
            m_TriggerConfig = new SacqTriggerConfig();
            m_GateConfig = new SacqGateConfig();
            m_DIFInvQ = 2;
            m_DualIFSetting = AIFSignalRouteConfig.DualIFConfiguration.Single;
            m_UseSampleTime = false;
        }


        #region properties
        
        /// <summary>
        /// configures number of points to be acquired (32 bit value)
        /// </summary>
        public int AcquisitionPoints
        {
            get
            {
                return m_AcquisitionPoints;
            }
            set
            {
                // Keeps the 64-bit count in step with the 32-bit one. Any int fits in a long, so
                // no coercion is needed in this direction.
                m_AcquisitionPoints = value;
                m_AcquisitionPoints64 = value;
            }
        }
        /// <summary>
        /// specify points for the 64 bit base acquisitions
        /// </summary>
        public long AcquisitionPoints64
        {
            get
            {
                return m_AcquisitionPoints64;
            }
            set
            {
                // The 64-bit value is always stored exactly as given. Only the 32-bit mirror is
                // adjusted.
                m_AcquisitionPoints64 = value;

                //coerce if needed
                if (value != 0)
                {
                    int temp = (int)value;

                    // Counts above int.MaxValue are clamped rather than wrapped. For example,
                    // 5,000,000,000 stays 5,000,000,000 here but reads back as 2,147,483,647
                    // through AcquisitionPoints.
                    if (value > int.MaxValue)
                    {
                        temp = int.MaxValue;
                    }
                    m_AcquisitionPoints = temp;
                }
            }
        }

        /// <summary>
        /// Allows retrieval of acquisition request type
        /// </summary>
        public SacqReqTypes SacqReqType => m_SacqReqType;

        /// <summary>
        /// configures desired point offset
        /// used by IQ -> Signal resampling
        /// </summary>
        public int PointOffset
        {
            get
            {
                return m_PointOffset;
            }
            set
            {
                m_PointOffset = value;
            }
        }
        /// <summary>
        /// convenience routine for trigger delay time standard
        /// </summary>
        public double TriggerDelaySec
        {
            get
            {
                // Forwards to the trigger configuration, so TriggerConfig must not be null when
                // this is read or written.
                return m_TriggerConfig.TriggerDelaySec;
            }
            set
            {
                m_TriggerConfig.TriggerDelaySec = value;
            }
        }
        /// <summary>
        /// configures trigger
        /// </summary>
        public SacqTriggerConfig TriggerConfig
        {
            get
            {
                return m_TriggerConfig;
            }
            set
            {
                // Stores the caller's object by reference, so later changes the caller makes to it
                // show up here. copyFrom does not do this; it copies values into the existing
                // object instead.
                m_TriggerConfig = value;
            }
        }

        /// <summary>
        /// configures gate
        /// </summary>
        public SacqGateConfig GateConfig
        {
            get
            {
                return m_GateConfig;
            }
            set
            {
                // Stores the caller's object by reference, the same as TriggerConfig. copyFrom
                // needs a non-null gate configuration on both sides.
                m_GateConfig = value;
            }
        }

        /// <summary>
        /// configures IFBW
        /// </summary>
        public virtual double IfBw
        {
            get
            {
                return this.m_IfBw;
            }
            set
            {
                this.m_IfBw = value;
            }
        }

        /// <summary>
        /// configures sample time - only used where approps
        /// </summary>
        public virtual double SampleTime
        {
            get
            {
                return this.m_SampleTime;
            }
            set
            {
                this.m_SampleTime = value;
            }
        }

        /// <summary>
        /// used to set ifbw - param based on hw requirements for aif/dif type hw
        /// </summary>
        public bool IfWideMax
        {
            get
            {
                return m_IfWideMax;
            }
            set
            {
                m_IfWideMax = value;
            }
        }

        /// <summary>
        /// some approved IF BW sets allow flattop or faster acquisition (big Hear) - ease of use now
        /// but not so much flexibility for DSP
        /// </summary>
        public IfBwTypeSELECT IfBwType
        {
            get
            {
                return m_IfBwType;
            }
            set
            {
                m_IfBwType = value;
            }
        }

        /// <summary>
        /// specify video decimation if needed
        /// </summary>
        public int VideoDecimation
        {
            get
            {
                return this.m_VideoDecimation;
            }
            set
            {
                this.m_VideoDecimation = value;
            }
        }

        /// <summary>
        /// video decimation mode Auto/manual
        /// </summary>
        public AutoManual VideoDecimationMode
        {
            get
            {
                return this.m_VideoDecimationMode;
            }
            set
            {
                this.m_VideoDecimationMode = value;
            }
        }

        /// <summary>
        /// convenience flag
        /// useful sometimes, but don't remember exactly when
        /// </summary>
        public bool IsCalCapture
        {
            get
            {
                return this.m_IsCalCapture;
            }
            set
            {
                this.m_IsCalCapture = value;
            }
        }
        /// <summary>
        /// flag to use thread (only set per acquisition)
        /// </summary>
        public bool UseAcqThread
        {
            get
            {
                return this.m_UseAcqThread;
            }
            set
            {
                m_UseAcqThread = value;
            }
        }

        /// <summary>
        /// the type of hardware associated with this acquisition
        /// </summary>
        public DIFHwTypes DIFHwType
        {
            get
            {
                return m_DIFHwType;
            }
            set
            {
                m_DIFHwType = value;
            }
        }

        /// <summary>
        /// Used by 21G Hardware
        /// </summary>
        public ADCDitherMode AdcDitherMode
        {
            get
            {
                return m_AdcDitherMode;
            }
            set
            {
                m_AdcDitherMode = value;
            }
        }

        /// <summary>
        /// Sets Front End Gain - typically cable gain
        /// assumed to be set per acquisition for a 21gig
        /// </summary>
        public double FeGain
        {
            get
            {
                return this.m_FeGain;
            }
            set
            {
                this.m_FeGain = value;
            }
        }

        /// <summary>
        /// Used by K2/K500/K501 type hardware
        /// </summary>
        public double StartFreqRfFlatGain
        {
            get
            {
                return this.m_StartFreqRfFlatGain;
            }
            set
            {
                this.m_StartFreqRfFlatGain = value;
            }
        }

        /// <summary>
        /// allows disabling of spectral inversion
        /// </summary>
        public bool SpectralInversion
        {
            get
            {
                return this.m_SpectralInversion;
            }
            set
            {
                this.m_SpectralInversion = value;
            }
        }

        /// <summary>
        /// indicates if we should use corrections or not
        /// use True/defaults wherever possible based on the acquisition
        /// noting that backus hw always returns corrected data
        /// </summary>
        public bool UseCorrections
        {
            get
            {
                return this.m_UseCorrections;
            }
            set
            {
                this.m_UseCorrections = value;
            }
        }

        /// <summary>
        /// use PAA corrections if available.  some hardware, e.g. 21G does not have PAA corrections
        /// </summary>
        public bool UsePAACorrections
        {
            get
            {
                return this.m_UsePAACorrections;
            }
            set
            {
                this.m_UsePAACorrections = value;
            }
        }

        /// <summary>
        /// Indicates whether or not we should use prefilter compensation
        /// </summary>
        public bool UsePrefilterCompensation
        {
            get
            {
                return this.m_UsePrefilterCompensation;
            }
            set
            {
                this.m_UsePrefilterCompensation = value;
            }
        }

        /// <summary>
        /// used/available on newer backus type hardware/DLLs.  Older hardware can ignore it as it was added to fix
        /// pulsed measurements.  Defaults to OFF, generally backus code doesn't recycle samples
        /// </summary>
        public OffLowMedHigh RecycleMode
        {
            get
            {
                return m_RecycleMode;
            }
            set
            {
                m_RecycleMode = value;
            }
        }

        /// <summary>
        /// legacy backus unique parameter - when recycle mode is on, this is important, otherwise you don't have to be too
        /// concerned with it, defaults to IF1
        /// </summary>
        public IFTypes IFType
        {
            get
            {
                return this.m_IFType;
            }
            set
            {
                m_IFType = value;
            }
        }
        /// <summary>
        /// Which channel on the EMI should we be using - defaults to band A on an oxygen.
        /// </summary>
        public EmiBand emiBand
        {
            get
            {
                return this.m_emiBand;
            }
            set
            {
                this.m_emiBand = value;
            }
        }
        /// <summary>
        /// required by backus - if a syngle shot gets configured before streaming, then it doesn't properly configure
        /// for streaming - this indicates whether we should configure it for streaming or single shot - no
        /// status indicated whether it was continuous or not.  We can *really* only determine it
        /// based on the number of points to get.
        /// </summary>
        public bool ContinuousCapture
        {
            get
            {
                return this.m_ContinuousCapture;
            }
            set
            {
                m_ContinuousCapture = value;
            }
        }

        /// <summary>
        /// Flag we use from the C# side to short-circuit hw configuration that might not be needed during the first
        /// acquisition.  Indicates if this is the first acquisition to take place - required for 21G type
        /// hardware.
        /// </summary>
        public bool IsFirstAcquisition
        {
            get
            {
                return this.m_IsFirstAcquisition;
            }
            set
            {
                this.m_IsFirstAcquisition = value;
            }
        }

        /// <summary>
        /// flag that allows non-standard capture rates such as 3123456 Hz
        /// </summary>
        public bool ArbitrarySampleRate
        {
            get
            {
                return this.m_ArbitrarySampleRate;
            }
            set
            {
                this.m_ArbitrarySampleRate = value;
            }
        }

        /// <summary>
        /// Flag for specifying if we should set up the acquisition for APD mode - currently really used
        /// by hardware in DLLs like backus, but in the future it might be interesting for higher level code
        /// to set the flag to, e.g., not use peakers.  So, this is set by C#, used by backus,
        /// we won't know what the outcome is at the level above, just what we are requesting at the approp time.
        /// </summary>
        public bool ApdMode
        {
            get
            {
                return this.m_ApdMode;
            }
            set
            {
                this.m_ApdMode = value;
            }
        }

        /// <summary>
        /// way for higher level code to specify the DIF inverse q factor, based on available ifbw/sample rate settings
        /// </summary>
        public uint DIFInvQ
        {
            get
            {
                return this.m_DIFInvQ;
            }
            set
            {
                m_DIFInvQ = value;
            }
        }

        /// <summary>
        /// way for acquisition code to specify how the IF should be monitored - it is up to the DLL's to decide what to do with it -
        /// generally defaults to "Single" -- user can select IF1/IF2/Both
        /// </summary>
        public AIFSignalRouteConfig.DualIFConfiguration DualIFSetting
        {
            get
            {
                return m_DualIFSetting;
            }
            set
            {
                m_DualIFSetting = value;
            }
        }

        /// <summary>
        /// Spec Anly only flag - trying to remove this functionality
        /// </summary>
        public virtual bool UseSampleTime
        {
            get
            {
                return this.m_UseSampleTime;
            }
            set
            {
                m_UseSampleTime = value;
            }
        }

        #endregion

        /// <summary>
        /// Helper function that makes copying acq request details easier
        /// </summary>
        /// <param name="source"></param>
        public virtual void copyFrom(SacqBaseConfig source)
        {
            // Copies field by field into this instance. source must not be null, and neither may
            // either side's trigger or gate configuration.
            this.m_DIFHwType = source.m_DIFHwType;
            this.m_AcquisitionPoints = source.m_AcquisitionPoints;
            this.m_AcquisitionPoints64 = source.m_AcquisitionPoints64;
            this.m_PointOffset = source.m_PointOffset;
            this.m_IfBw = source.m_IfBw;
            this.m_SampleTime = source.m_SampleTime;
            this.m_IfWideMax = source.m_IfWideMax;
            this.m_IfBwType = source.m_IfBwType;
            this.m_IsCalCapture = source.m_IsCalCapture;
            this.m_UseAcqThread = source.m_UseAcqThread;
            this.m_VideoDecimation = source.m_VideoDecimation;
            this.m_VideoDecimationMode = source.m_VideoDecimationMode;
            this.m_FeGain = source.m_FeGain;
            this.m_StartFreqRfFlatGain = source.m_StartFreqRfFlatGain;
            this.m_AdcDitherMode = source.m_AdcDitherMode;
            this.m_SpectralInversion = source.m_SpectralInversion;
            this.m_UseCorrections = source.m_UseCorrections;
            this.m_UsePAACorrections = source.m_UsePAACorrections;
            this.m_UsePrefilterCompensation = source.m_UsePrefilterCompensation;
            this.m_RecycleMode = source.m_RecycleMode;
            this.m_IFType = source.m_IFType;
            this.m_emiBand = source.m_emiBand;
            this.m_ContinuousCapture = source.m_ContinuousCapture;
            this.m_IsFirstAcquisition = source.m_IsFirstAcquisition;
            this.m_ArbitrarySampleRate = source.m_ArbitrarySampleRate;
            this.m_ApdMode = source.m_ApdMode;
            this.m_DIFInvQ = source.m_DIFInvQ;
            this.m_DualIFSetting = source.m_DualIFSetting;
            // The request type is left alone because it identifies the derived class that owns
            // this instance. Copying it would let a chirp-cal config claim to be a hardware FFT
            // request.
            this.m_UseSampleTime = source.m_UseSampleTime;
            //intentionally don't copy request type

            this.m_TriggerConfig.copyFrom(source.m_TriggerConfig);
            // The trigger and gate settings are copied into the objects this instance already
            // holds. The source's objects are never taken over, so the two configs stay
            // independent. copyFrom is virtual, so a derived trigger config also copies its own
            // fields.
            this.m_GateConfig.copyFrom(source.m_GateConfig);
        }
    }   
}
