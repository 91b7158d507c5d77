namespace HADS.SigAcq
{
    using System;
    using System.ComponentModel;
    using PelraRel.Physics;

    /// <summary>
    /// acquisition configuration options for gate specific acquisition properties.
    /// defaults are same as epsilon instrument.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SacqGateConfig
    {
        /// <summary>
        /// What type of gate are we using (level vs edge)
        /// </summary>
        private GateType m_gateType = GateType.Pulse;
        /// <summary>
        /// On the edge, are we rising or falling?
        /// </summary>
        private GateSlope m_gateSlope = GateSlope.Positive;
        /// <summary>
        /// Method for capturing gated data, as defined by the GateMethod enum
        /// </summary>
        private GateMethod m_gateMethod = GateMethod.Both;
        /// <summary>
        /// Collection method for the depth of the gated signal.
        /// </summary>
        private GateSource m_gateSource = GateSource.OutputA;
        /// <summary>
        /// Type of trigger data to use -- defaults to traditional Log Mag samplEs.
        /// </summary>
        private SacqTriggerConfig.TrigDataType m_GateTrigDataType = SacqTriggerConfig.TrigDataType.LogMag;
        /// <summary>
        /// Used by backus - absore mask high for the gate - defaults to 0 - Note that you cannot
        /// set different paration masks for backus
        /// hardware - instead all masking is on the low end
        /// </summary>
        private double m_GateGlitchMaskHigh = 0.0;
        /// <summary>
        /// Absolute mask low for gate - defaults to 0
        /// </summary>
        private double m_GateGlitchMaskLow = 0.0;
        /// <summary>
        /// Specifies what type of periodic trigger we are using - typically
        /// line or master, but can also be RF in reverse power situations
        /// </summary>
        private PeriodTrigSyncSource m_GateFrameSyncMode = PeriodTrigSyncSource.LineSync;
        /// <summary>
        /// Use the Gate API instead of the Yawg driver's configuration - note that this
        /// removes the ability to actually use the yawg system for checking timing
        /// and also removes the ability to configure absolute timing in this code, must be done
        /// via the gate api.
        /// </summary>
        private bool m_SoftwareGateControl;
        /// <summary>
        /// Gate Level setting, in Volts
        /// </summary>
        private double m_gateLevel;
        /// <summary>
        /// Gate Delay, in Seconds
        /// </summary>
        private double m_gateDelay;
        /// <summary>
        /// Requested Gate Durations, in Seconds
        /// </summary>
        private double[] m_GateDurationsSec;
        /// <summary>
        /// Requested Gate Duration counts (Reserved for future use)
        /// </summary>
        private uint[] m_GateDurationsCount;
        /// <summary>
        /// Gate Duration, in Seconds
        /// </summary>
        private double m_gateDuration;

        /// <summary>
        /// Time between frame pulses - based on line or master period trigger - used for spec anal
        /// primarily
        /// </summary>
        private double m_GateFramePeriod;
        /// <summary>
        /// trigger offset on the frame period so we can do things like trigg at -2 msec and delay 5msec, etc.
        /// </summary>
        private double m_GateFrameTrigOffset;

        /// <summary>
        /// Used by backus - masks frame periodic glitches hitting the high limit. default is 0 (disabled)
        /// </summary>
        private double m_FrameGlitchMaskHigh;
        /// <summary>
        /// Used by backus - masks frame periofic glitches hitting the low limit.  default is 0
        /// </summary>
        private double m_FrameGlitchMaskLow;
        /// <summary>
        /// amplifies the gate pulses sent to setup sigan/switch card.  default is 1.0 
        /// </summary>
        private double m_VideoScale;
        /// <summary>
        /// Decreases/increases the gate pulse sent to the separate logic setup - default is 0.0
        /// </summary>
        private double m_VideoOffset;

        /// <summary>
        /// Time to wait after first GATE pulse occurrence prior to enabling the gate detection logic.
        /// </summary>
        private double m_GateHoldoff;
        /// <summary>
        /// How much additional averaging to run through the averaging detector - defaults to 0
        /// </summary>
        private int m_AvgDetectorChannels;
        /// <summary>
        /// How much low frequency additional averaging to run through the averaging detector - defaults to 0
        /// </summary>
        private double m_GateRecovery;
        /// <summary>
        /// How much additional high frequency recovery should run through the averager - defaults to 0
        /// </summary>
        private double m_GateRecovery2;
        /// <summary>
        /// defaults to false - means no alternating gate output
        /// </summary>
        private bool m_AlternatingGateSource;
        /// <summary>
        /// defaults to 0 - stretches alt trig
        /// </summary>
        private int m_GateAltTrigStretch;
        /// <summary>
        /// defaults to 0 - stretches recovery stretch
        /// </summary>
        private int m_GateRecoveryStretch;
        /// <summary>
        /// Defaults to false - means we should clear detectors between gates for non-continuous captures.
        /// </summary>
        private bool m_ClearDetectorsBetweenGates;
        /// <summary>
        /// track state of the TOUCHSTONE-CW source - on or off - allows us to leave the source enabled for a gated logmag
        /// acquisition to refine the traces
        /// </summary>
        private bool m_TGState;

        /// <summary>
        /// track trigger config - internal vs external - many situations we just want internal, but for some ffts
        /// we might be able to use the external trigger too
        /// </summary>
        private SourceTriggerSource m_TGTriggerType;
        /// <summary>
        /// tracks whether we should take the RF preselector in/out of step mode prior to changing the state -- generally not true except for
        /// historical cases where this has been used
        /// </summary>
        private bool m_RFPreselStepMode;
        /// <summary>
        /// allows 'SOURCE' gating to be used for setting EMI pulse, etc where needed -- VIDEO/SOURCE OUT where available, etc.
        /// </summary>
        private GateSource m_GateSource2;

        /// <summary>
        /// DSA - track if user wants continuous capture or not so we can reconfigure TD trace scaling appropriately for sample times/etc
        /// </summary>
        private bool m_ContinuousCapture;

        /// <summary>
        /// Used by DSA upgrades only to pass in a gate config that prevents samples from being recaptured
        /// ability to specify how many buckets we want for two-bucket type measurements...
        /// </summary>
        private int m_NBuckets;
        /// <summary>
        /// Flag to specify if we should require the matching gates or to continue capture with zeroed out data - 
        /// used for DSA upgrade
        /// </summary>
        private bool m_ExactNumberOfGates;


        /// <summary>
        /// constructor - specifies default params
        /// </summary>
        public SacqGateConfig()
        {
            // These repeat the field initializers, so both places must change together if a
            // default changes.
            m_gateType = GateType.Pulse;
            m_gateSlope = GateSlope.Positive;
            m_gateMethod = GateMethod.Both;
            m_gateSource = GateSource.OutputA;
            m_GateTrigDataType = SacqTriggerConfig.TrigDataType.LogMag;
            m_GateFrameSyncMode = PeriodTrigSyncSource.LineSync;
            m_SoftwareGateControl = false;
            m_gateLevel = 0;
            m_gateDelay = 0;
            m_gateDuration = 0;
            m_GateFramePeriod = 0;
            m_GateFrameTrigOffset = 0;
            m_FrameGlitchMaskHigh = 0;
            m_FrameGlitchMaskLow = 0;
            // A scale of 1.0 and an offset of 0.0 leave the gate pulse as it is.
            m_VideoScale = 1.0;
            m_VideoOffset = 0.0;
            m_GateHoldoff = 0;
            m_AvgDetectorChannels = 0;
            m_GateRecovery = 0;
            m_GateRecovery2 = 0;
            m_GateSource2 = GateSource.OutputA;
            m_AlternatingGateSource = false;
            m_TGState = false;
            m_TGTriggerType = SourceTriggerSource.Local;
            m_GateAltTrigStretch = 0;
            m_GateRecoveryStretch = 0;
            m_ContinuousCapture = false;
            m_RFPreselStepMode = false;
        }

        #region properties
        /// <summary>
        /// gate type - level vs. pulse
        /// </summary>
        public GateType GateType
        {
            get
            {
                return this.m_gateType;
            }
            set
            {
                this.m_gateType = value;
            }
        }

        /// <summary>
        /// Slope to look for on the gate - only applies to pulse gates
        /// </summary>
        public GateSlope GateSlope
        {
            get
            {
                return this.m_gateSlope;
            }
            set
            {
                this.m_gateSlope = value;
            }
        }

        /// <summary>
        /// Track Level setting
        /// </summary>
        public double GateLevel
        {
            get
            {
                return this.m_gateLevel;
            }
            set
            {
                this.m_gateLevel = value;
            }
        }

        /// <summary>
        /// Track Delay after timeout period
        /// </summary>
        public double GateDelay
        {
            get
            {
                return this.m_gateDelay;
            }
            set
            {
                this.m_gateDelay = value;
            }
        }

        /// <summary>
        /// Track duration for the gate - used by level gates and futube DSA work
        /// </summary>
        public double GateDuration
        {
            get
            {
                return this.m_gateDuration;
            }
            set
            {
                this.m_gateDuration = value;
            }
        }

        /// <summary>
        /// For very fast yawg control - since our UI only allows us to hit the gate > video, this stretches the LO side
        /// while we go through the yawg mode.
        /// </summary>
        public double[] GateDurationsSec
        {
            get
            {
                return this.m_GateDurationsSec;
            }
            set
            {
                // The caller's array is stored by reference, not copied. Only copyFrom makes its
                // own copy.
                this.m_GateDurationsSec = value;
            }
        }

        /// <summary>
        /// For very fast yawg control - DSA only - indicates whether we should require 'exactly' the defined number of gates
        /// or if we should proceed using zero'ed in traces (if not continuous capture)
        /// </summary>
        public bool ExactNumberOfGates
        {
            get
            {
                return this.m_ExactNumberOfGates;
            }
            set
            {
                this.m_ExactNumberOfGates = value;
            }
        }

        /// <summary>
        /// For very fast yawg control - number of times through each one of the buckets for video setup
        /// </summary>
        public uint[] GateDurationsCount
        {
            get
            {
                return this.m_GateDurationsCount;
            }
            set
            {
                // Stored by reference, the same as GateDurationsSec.
                this.m_GateDurationsCount = value;
            }
        }

        /// <summary>
        /// Track gate method setting
        /// </summary>
        public GateMethod GateMethod
        {
            get
            {
                return this.m_gateMethod;
            }
            set
            {
                this.m_gateMethod = value;
            }
        }

        /// <summary>
        /// Track organ pipe or whatever we want to band-pass the gate input signal to hardware 
        /// </summary>
        public GateSource GateSource
        {
            get
            {
                return this.m_gateSource;
            }
            set
            {
                this.m_gateSource = value;
            }
        }

        /// <summary>
        /// Track gate glitch mask settings
        /// </summary>
        public double GateGlitchMaskHigh
        {
            get
            {
                return this.m_GateGlitchMaskHigh;
            }
            set
            {
                this.m_GateGlitchMaskHigh = value;
            }
        }

        /// <summary>
        /// Track gate glitch mask settings
        /// </summary>
        public double GateGlitchMaskLow
        {
            get
            {
                return this.m_GateGlitchMaskLow;
            }
            set
            {
                this.m_GateGlitchMaskLow = value;
            }
        }

        /// <summary>
        /// Other random gate to use like video or source out
        /// </summary>
        public GateSource GateSource2
        {
            get
            {
                return this.m_GateSource2;
            }
            set
            {
                this.m_GateSource2 = value;
            }
        }

        /// <summary>
        /// Track input trigger data type (normal vs averaging)
        /// </summary>
        public SacqTriggerConfig.TrigDataType TrigData
        {
            get
            {
                return this.m_GateTrigDataType;
            }
            set
            {
                this.m_GateTrigDataType = value;
            }
        }

        /// <summary>
        /// time between gate pulses
        /// </summary>
        public double FramePeriod
        {
            get
            {
                return this.m_GateFramePeriod;
            }
            set
            {
                this.m_GateFramePeriod = value;
            }
        }

        /// <summary>
        /// ability to set the frame sync source
        /// </summary>
        public PeriodTrigSyncSource FrameSyncMode
        {
            get
            {
                return this.m_GateFrameSyncMode;
            }
            set
            {
                this.m_GateFrameSyncMode = value;
            }
        }

        /// <summary>
        /// masking on the high limit of the frame periodic pulse in sec
        /// </summary>
        public double FrameGlitchMaskHigh
        {
            get
            {
                return this.m_FrameGlitchMaskHigh;
            }
            set
            {
                this.m_FrameGlitchMaskHigh = value;
            }
        }

        /// <summary>
        /// masking on the low limit of the frame periodic pulse (sec)
        /// </summary>
        public double FrameGlitchMaskLow
        {
            get
            {
                return this.m_FrameGlitchMaskLow;
            }
            set
            {
                this.m_FrameGlitchMaskLow = value;
            }
        }
        /// <summary>
        /// indicates if we should use the gate API or the yawg driver...:]
        /// </summary>
        public bool SoftwareGateControl
        {
            get
            {
                return this.m_SoftwareGateControl;
            }
            set
            {
                this.m_SoftwareGateControl = value;
            }
        }

        /// <summary>
        /// Track frame trigger offset
        /// </summary>
        public double FrameTrigOffset
        {
            get
            {
                return this.m_GateFrameTrigOffset;
            }
            set
            {
                this.m_GateFrameTrigOffset = value;
            }
        }

        /// <summary>
        /// track video scale value portion of LO line level setup for sigan
        /// </summary>
        public double VideoScale
        {
            get
            {
                return this.m_VideoScale;
            }
            set
            {
                this.m_VideoScale = value;
            }
        }

        /// <summary>
        /// track video offset portion of LO line level setup for sigan
        /// </summary>
        public double VideoOffset
        {
            get
            {
                return this.m_VideoOffset;
            }
            set
            {
                this.m_VideoOffset = value;
            }
        }

        /// <summary>
        /// apply gate holdoff to logmag analysis
        /// </summary>
        public double GateHoldoff
        {
            get
            {
                return this.m_GateHoldoff;
            }
            set
            {
                this.m_GateHoldoff = value;
            }
        }

        /// <summary>
        /// Track averaging channels for a level gated acquisition
        /// </summary>
        public int AvgDetectorChannels
        {
            get
            {
                return this.m_AvgDetectorChannels;
            }
            set
            {
                this.m_AvgDetectorChannels = value;
            }
        }

        /// <summary>
        /// Track how long we should do recovery/averaging on the low limit period (defaults to, e.g. 6ms on epsilons)
        /// </summary>
        public double GateRecovery
        {
            get
            {
                return this.m_GateRecovery;
            }
            set
            {
                this.m_GateRecovery = value;
            }
        }

        /// <summary>
        /// Track how long we should do recovery/averaging on the high limit period (no default defined - DSA upgrade required)
        /// </summary>
        public double GateRecovery2
        {
            get
            {
                return this.m_GateRecovery2;
            }
            set
            {
                this.m_GateRecovery2 = value;
            }
        }

        /// <summary>
        /// Track whether a second gate should exist or not
        /// </summary>
        public bool AlternatingGateSource
        {
            get
            {
                return m_AlternatingGateSource;
            }
            set
            {
                m_AlternatingGateSource = value;
            }
        }

        /// <summary>
        /// Track the stretch on the alternating gate trigger
        /// </summary>
        public int GateAltTrigStretch
        {
            get
            {
                return this.m_GateAltTrigStretch;
            }
            set
            {
                this.m_GateAltTrigStretch = value;
            }
        }

        /// <summary>
        /// track how much the low limit gate pulse should be stretched by
        /// </summary>
        public int GateRecoveryStretch
        {
            get
            {
                return this.m_GateRecoveryStretch;
            }
            set
            {
                this.m_GateRecoveryStretch = value;
            }
        }

        /// <summary>
        /// Track whether detectors should be cleared between gates or if we can use returned data
        /// </summary>
        public bool ClearDetectorsBetweenGates
        {
            get
            {
                return m_ClearDetectorsBetweenGates;
            }
            set
            {
                m_ClearDetectorsBetweenGates = value;
            }
        }

        /// <summary>
        /// track TG on/off state
        /// </summary>
        public bool TGState
        {
            get
            {
                return this.m_TGState;
            }
            set
            {
                this.m_TGState = value;
            }
        }
        /// <summary>
        /// track TG trigger source
        /// </summary>
        public SourceTriggerSource TGTriggerType
        {
            get
            {
                return this.m_TGTriggerType;
            }
            set
            {
                this.m_TGTriggerType = value;
            }
        }
        /// <summary>
        /// track whether or not we should put the preselector in step 
        /// </summary>
        public bool RFPreselStepMode
        {
            get
            {
                return this.m_RFPreselStepMode;
            }
            set
            {
                m_RFPreselStepMode = value;
            }
        }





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
        /// ability to specify how many buckets we want for two-bucket type measurements...
        /// </summary>
        public int NBuckets
        {
            get
            {
                return this.m_NBuckets;
            }
            set
            {
                this.m_NBuckets = value;
            }
        }

        #endregion

        /// <summary>
        /// convenience routine for copying base class gate settings to a passed in instance
        /// </summary>
        /// <param name="source"></param>
        public void copyFrom(SacqGateConfig source)
        {
            // Scalar settings are copied one by one. Some are read through their properties and
            // some through their fields, but each property returns its field as is, so both give
            // the same result.
            this.m_NBuckets = source.NBuckets;
            this.m_gateType = source.m_gateType;
            this.m_gateSlope = source.m_gateSlope;
            this.m_gateMethod = source.m_gateMethod;
            this.m_gateSource = source.m_gateSource;
            this.m_GateGlitchMaskHigh = source.GateGlitchMaskHigh;
            this.m_GateGlitchMaskLow = source.GateGlitchMaskLow;
            this.m_GateTrigDataType = source.m_GateTrigDataType;
            this.m_GateFrameSyncMode = source.m_GateFrameSyncMode;
            this.m_SoftwareGateControl = source.m_SoftwareGateControl;
            this.m_gateLevel = source.m_gateLevel;
            this.m_gateDelay = source.m_gateDelay;
            this.m_gateDuration = source.m_gateDuration;
            this.m_GateFramePeriod = source.m_GateFramePeriod;
            this.m_GateFrameTrigOffset = source.m_GateFrameTrigOffset;
            this.m_FrameGlitchMaskHigh = source.m_FrameGlitchMaskHigh;
            this.m_FrameGlitchMaskLow = source.m_FrameGlitchMaskLow;
            this.m_VideoScale = source.m_VideoScale;
            this.m_VideoOffset = source.m_VideoOffset;
            this.m_GateHoldoff = source.m_GateHoldoff;
            this.m_AvgDetectorChannels = source.AvgDetectorChannels;
            this.m_GateRecovery = source.m_GateRecovery;
            this.m_GateRecovery2 = source.m_GateRecovery2;
            this.m_TGState = source.m_TGState;
            this.m_TGTriggerType = source.m_TGTriggerType;
            this.m_AlternatingGateSource = source.AlternatingGateSource;
            this.m_GateAltTrigStretch = source.GateAltTrigStretch;
            this.m_GateRecoveryStretch = source.GateRecoveryStretch;
            this.m_GateSource2 = source.GateSource2;
            this.m_ContinuousCapture = source.ContinuousCapture;
            this.m_RFPreselStepMode = source.RFPreselStepMode;
            this.m_ExactNumberOfGates = source.ExactNumberOfGates;
            this.m_ClearDetectorsBetweenGates = source.ClearDetectorsBetweenGates;
            
            // The array is cloned so this instance and the source never share one. A later change
            // to either array will not affect the other. A null array stays null.
            if (source.m_GateDurationsSec != null)
            {
                this.m_GateDurationsSec = (double[])source.m_GateDurationsSec.Clone();
            }

            else
            {
                this.m_GateDurationsSec = null;
            }

            // Cloned for the same reason as the durations array; null is carried over as null.
            if (source.m_GateDurationsCount != null)
            {
                this.m_GateDurationsCount = (uint[])source.m_GateDurationsCount.Clone();
            }

            else
            {
                this.m_GateDurationsCount = null;
            }
        }
    }    
}
