/*
 * Measures and caches the gain difference between a fixed reference IF path and the IF path in
 * use, and holds several plain data records for calibration and alignment settings.
 * IfBwSwitchingGain.getGainError saves the acquisition, routing, compensation and trigger state,
 * then runs a narrow-band reference acquisition with the internal calibrator as the source. It
 * then repeats the acquisition on the caller's bandwidth and gain path, and both times retries
 * with longer settling until the samples are steady. The dB difference of the two averages is
 * cached in a Hashtable and reused until its BandwidthInfo reports Expired. Bind must run before
 * getGainError, and every setting the alignment changes is written back in a finally block.
 */
using System;
using System.Collections;
using System.Text;
using HADS;
using PelraRel.SAPhysics.DSPSignal;
using PelraRel.Physics.Timing;

namespace HADS.SigAcq
{
    /// <summary>
    /// Mutable holder of four numeric settings, all zero after construction; it does no validation,
    /// so any range rules for the deltas, the reference bandwidth or the sleep time must be kept by
    /// whoever fills it.
    /// </summary>
    public class PAADefaultSetting
    {
        #region 成员

        private double m_TemperatureDelta;
        private double m_TimeDeltaInSecond;
        private double m_RBWReferenceInHz;
        private double m_SleepTimeInMilliSecond;

        #endregion 

        #region 构造函数

        public PAADefaultSetting()
        {
            m_TemperatureDelta = 0;
            m_TimeDeltaInSecond = 0;
            m_RBWReferenceInHz = 0;
            m_SleepTimeInMilliSecond = 0;
        }

        #endregion

        #region 属性

        public double TemperatureDelta
        {
            get
            {
                return m_TemperatureDelta;
            }
            set
            {
                m_TemperatureDelta = value;
            }
        }

        public double TimeDeltaInSecond
        {
            get
            {
                return m_TimeDeltaInSecond;
            }
            set
            {
                m_TimeDeltaInSecond = value;
            }
        }

        public double RBWReferenceInHz
        {
            get
            {
                return m_RBWReferenceInHz;
            }
            set
            {
                m_RBWReferenceInHz = value;
            }
        }

        public double SleepTimeInMilliSecond
        {
            get
            {
                return m_SleepTimeInMilliSecond;
            }
            set
            {
                m_SleepTimeInMilliSecond = value;
            }
        }

        #endregion

    }

    /// <summary>
    /// Mutable record for one frequency point: its band, a DAC value, one double for the preamp-on
    /// 30 dB setting and one for each preamp-off setting from 0 to 70 in steps of 2, which is 36
    /// values. Every value starts at zero and the band at RFBand0, so an unfilled record can't be
    /// told apart from one whose readings really are zero in band RFBand0.
    /// </summary>
    public class PAACalibrationDataInformation
    {
        #region 成员

        private double m_Frequency;
        private MixFreqBandRouteSelectEnum m_FrequencyBand;
        private int m_DACValue;
        private double m_PreampOn_30dB;
        private double m_PreampOff_0dB;
        private double m_PreampOff_2dB;
        private double m_PreampOff_4dB;
        private double m_PreampOff_6dB;
        private double m_PreampOff_8dB;
        private double m_PreampOff_10dB;
        private double m_PreampOff_12dB;
        private double m_PreampOff_14dB;
        private double m_PreampOff_16dB;
        private double m_PreampOff_18dB;
        private double m_PreampOff_20dB;
        private double m_PreampOff_22dB;
        private double m_PreampOff_24dB;
        private double m_PreampOff_26dB;
        private double m_PreampOff_28dB;
        private double m_PreampOff_30dB;
        private double m_PreampOff_32dB;
        private double m_PreampOff_34dB;
        private double m_PreampOff_36dB;
        private double m_PreampOff_38dB;
        private double m_PreampOff_40dB;
        private double m_PreampOff_42dB;
        private double m_PreampOff_44dB;
        private double m_PreampOff_46dB;
        private double m_PreampOff_48dB;
        private double m_PreampOff_50dB;
        private double m_PreampOff_52dB;
        private double m_PreampOff_54dB;
        private double m_PreampOff_56dB;
        private double m_PreampOff_58dB;
        private double m_PreampOff_60dB;
        private double m_PreampOff_62dB;
        private double m_PreampOff_64dB;
        private double m_PreampOff_66dB;
        private double m_PreampOff_68dB;
        private double m_PreampOff_70dB;

        #endregion

        #region 构造函数

        public PAACalibrationDataInformation()  
        {
            m_Frequency = 0;
            m_FrequencyBand = MixFreqBandRouteSelectEnum.RFBand0;
            m_DACValue = 0;
            m_PreampOn_30dB = 0;
            m_PreampOff_0dB = 0;
            m_PreampOff_2dB = 0;
            m_PreampOff_4dB = 0;
            m_PreampOff_6dB = 0;
            m_PreampOff_8dB = 0;
            m_PreampOff_10dB = 0;
            m_PreampOff_12dB = 0;
            m_PreampOff_14dB = 0;
            m_PreampOff_16dB = 0;
            m_PreampOff_18dB = 0;
            m_PreampOff_20dB = 0;
            m_PreampOff_22dB = 0;
            m_PreampOff_24dB = 0;
            m_PreampOff_26dB = 0;
            m_PreampOff_28dB = 0;
            m_PreampOff_30dB = 0;
            m_PreampOff_32dB = 0;
            m_PreampOff_34dB = 0;
            m_PreampOff_36dB = 0;
            m_PreampOff_38dB = 0;
            m_PreampOff_40dB = 0;
            m_PreampOff_42dB = 0;
            m_PreampOff_44dB = 0;
            m_PreampOff_46dB = 0;
            m_PreampOff_48dB = 0;
            m_PreampOff_50dB = 0;
            m_PreampOff_52dB = 0;
            m_PreampOff_54dB = 0;
            m_PreampOff_56dB = 0;
            m_PreampOff_58dB = 0;
            m_PreampOff_60dB = 0;
            m_PreampOff_62dB = 0;
            m_PreampOff_64dB = 0;
            m_PreampOff_66dB = 0;
            m_PreampOff_68dB = 0;
            m_PreampOff_70dB = 0;
        }

        #endregion 

        #region 属性

        public double Frequency
        {
            get
            {
                return m_Frequency;
            }
            set
            {
                m_Frequency = value;
            }
        }

        public MixFreqBandRouteSelectEnum FrequencyBand
        {
            get
            {
                return m_FrequencyBand;
            }
            set
            {
                m_FrequencyBand = value;
            }
        }

        public int DACValue
        {
            get
            {
                return m_DACValue;
            }
            set 
            {
                m_DACValue = value;
            }
        }

        public double PreampOn_30dB
        {
            get
            {
                return m_PreampOn_30dB;
            }
            set 
            {
                m_PreampOn_30dB = value;
            }
        }

        public double PreampOff_0dB
        {
            get
            {
                return m_PreampOff_0dB;
            }
            set 
            {
                m_PreampOff_0dB = value;
            }
        }
        public double PreampOff_2dB
        {
            get
            {
                return m_PreampOff_2dB;
            }
            set
            {
                m_PreampOff_2dB = value;
            }
        }
        public double PreampOff_4dB
        {
            get
            {
                return m_PreampOff_4dB;
            }
            set
            {
                m_PreampOff_4dB = value;
            }
        }
        public double PreampOff_6dB
        {
            get
            {
                return m_PreampOff_6dB;
            }
            set
            {
                m_PreampOff_6dB = value;
            }
        }
        public double PreampOff_8dB
        {
            get
            {
                return m_PreampOff_8dB;
            }
            set
            {
                m_PreampOff_8dB = value;
            }
        }
        public double PreampOff_10dB
        {
            get
            {
                return m_PreampOff_10dB;
            }
            set
            {
                m_PreampOff_10dB = value;
            }
        }
        public double PreampOff_12dB
        {
            get
            {
                return m_PreampOff_12dB;
            }
            set
            {
                m_PreampOff_12dB = value;
            }
        }
        public double PreampOff_14dB
        {
            get
            {
                return m_PreampOff_14dB;
            }
            set
            {
                m_PreampOff_14dB = value;
            }
        }
        public double PreampOff_16dB
        {
            get
            {
                return m_PreampOff_16dB;
            }
            set
            {
                m_PreampOff_16dB = value;
            }
        }
        public double PreampOff_18dB
        {
            get
            {
                return m_PreampOff_18dB;
            }
            set
            {
                m_PreampOff_18dB = value;
            }
        }
        public double PreampOff_20dB
        {
            get
            {
                return m_PreampOff_20dB;
            }
            set
            {
                m_PreampOff_20dB = value;
            }
        }
        public double PreampOff_22dB
        {
            get
            {
                return m_PreampOff_22dB;
            }
            set
            {
                m_PreampOff_22dB = value;
            }
        }
        public double PreampOff_24dB
        {
            get
            {
                return m_PreampOff_24dB;
            }
            set
            {
                m_PreampOff_24dB = value;
            }
        }
        public double PreampOff_26dB
        {
            get
            {
                return m_PreampOff_26dB;
            }
            set
            {
                m_PreampOff_26dB = value;
            }
        }
        public double PreampOff_28dB
        {
            get
            {
                return m_PreampOff_28dB;
            }
            set
            {
                m_PreampOff_28dB = value;
            }
        }
        public double PreampOff_30dB
        {
            get
            {
                return m_PreampOff_30dB;
            }
            set
            {
                m_PreampOff_30dB = value;
            }
        }
        public double PreampOff_32dB
        {
            get
            {
                return m_PreampOff_32dB;
            }
            set
            {
                m_PreampOff_32dB = value;
            }
        }
        public double PreampOff_34dB
        {
            get
            {
                return m_PreampOff_34dB;
            }
            set
            {
                m_PreampOff_34dB = value;
            }
        }
        public double PreampOff_36dB
        {
            get
            {
                return m_PreampOff_36dB;
            }
            set
            {
                m_PreampOff_36dB = value;
            }
        }
        public double PreampOff_38dB
        {
            get
            {
                return m_PreampOff_38dB;
            }
            set
            {
                m_PreampOff_38dB = value;
            }
        }
        public double PreampOff_40dB
        {
            get
            {
                return m_PreampOff_40dB;
            }
            set
            {
                m_PreampOff_40dB = value;
            }
        }
        public double PreampOff_42dB
        {
            get
            {
                return m_PreampOff_42dB;
            }
            set
            {
                m_PreampOff_42dB = value;
            }
        }
        public double PreampOff_44dB
        {
            get
            {
                return m_PreampOff_44dB;
            }
            set
            {
                m_PreampOff_44dB = value;
            }
        }
        public double PreampOff_46dB
        {
            get
            {
                return m_PreampOff_46dB;
            }
            set
            {
                m_PreampOff_46dB = value;
            }
        }
        public double PreampOff_48dB
        {
            get
            {
                return m_PreampOff_48dB;
            }
            set
            {
                m_PreampOff_48dB = value;
            }
        }
        public double PreampOff_50dB
        {
            get
            {
                return m_PreampOff_50dB;
            }
            set
            {
                m_PreampOff_50dB = value;
            }
        }
        public double PreampOff_52dB
        {
            get
            {
                return m_PreampOff_52dB;
            }
            set
            {
                m_PreampOff_52dB = value;
            }
        }
        public double PreampOff_54dB
        {
            get
            {
                return m_PreampOff_54dB;
            }
            set
            {
                m_PreampOff_54dB = value;
            }
        }
        public double PreampOff_56dB
        {
            get
            {
                return m_PreampOff_56dB;
            }
            set
            {
                m_PreampOff_56dB = value;
            }
        }
        public double PreampOff_58dB
        {
            get
            {
                return m_PreampOff_58dB;
            }
            set
            {
                m_PreampOff_58dB = value;
            }
        }
        public double PreampOff_60dB
        {
            get
            {
                return m_PreampOff_60dB;
            }
            set
            {
                m_PreampOff_60dB = value;
            }
        }
        public double PreampOff_62dB
        {
            get
            {
                return m_PreampOff_62dB;
            }
            set
            {
                m_PreampOff_62dB = value;
            }
        }
        public double PreampOff_64dB
        {
            get
            {
                return m_PreampOff_64dB;
            }
            set
            {
                m_PreampOff_64dB = value;
            }
        }
        public double PreampOff_66dB
        {
            get
            {
                return m_PreampOff_66dB;
            }
            set
            {
                m_PreampOff_66dB = value;
            }
        }
        public double PreampOff_68dB
        {
            get
            {
                return m_PreampOff_68dB;
            }
            set
            {
                m_PreampOff_68dB = value;
            }
        }
        public double PreampOff_70dB
        {
            get
            {
                return m_PreampOff_70dB;
            }
            set
            {
                m_PreampOff_70dB = value;
            }
        }   

        #endregion
    }

    /// <summary>
    /// Mutable record of one alignment point: the settings used there (DAC value, band, preamp
    /// route, frequency, mechanical and electronic attenuation) together with the measured and the
    /// calibrated amplitude; nothing here computes one amplitude from the other.
    /// </summary>
    public class PAAAlignmentPointInformation
    {
        #region 成员

        private int m_Index;
        private int m_DACValue;
        private MixFreqBandRouteSelectEnum m_FrequencyBand;
        private FESignalRoute.PreampRouteSelectEnum m_PreampRoute;
        private double m_Frequency;
        private double m_MechAttenuator;
        private double m_ElecAttenuator;
        private double m_AmplitudeMeasured;
        private double m_AmplitudeCalibrated;

        #endregion

        #region 构造函数

        /// <summary>
        /// Route defaults to PreampBypass and band to RFBand0; all numbers start at zero, so Index
        /// 0 is also what an unnumbered point reports.
        /// </summary>
        public PAAAlignmentPointInformation()
        {
            m_Index = 0;
            m_DACValue = 0;
            m_FrequencyBand = MixFreqBandRouteSelectEnum.RFBand0;
            m_PreampRoute = FESignalRoute.PreampRouteSelectEnum.PreampBypass;
            m_Frequency = 0;
            m_MechAttenuator = 0;
            m_ElecAttenuator = 0;
            m_AmplitudeMeasured = 0;
            m_AmplitudeCalibrated = 0;
        }

        #endregion

        #region 属性

        public int Index     
        {
            get
            {
                return m_Index;
            }
            set
            {
                m_Index = value;
            }
        }

        public int DACValue
        {
            get
            {
                return m_DACValue;
            }
            set
            {
                m_DACValue = value;
            }
        }

        public MixFreqBandRouteSelectEnum FrequencyBand
        {
            get
            {
                return m_FrequencyBand;
            }
            set
            {
                m_FrequencyBand = value;
            }
        }

        public FESignalRoute.PreampRouteSelectEnum PreampRoute
        {
            get
            {
                return m_PreampRoute;
            }
            set
            {
                m_PreampRoute = value;
            }
        }

        public double Frequency
        {
            get
            {
                return m_Frequency;
            }
            set
            {
                m_Frequency = value;
            }
        }

        public double MechAttenuator
        {
            get
            {
                return m_MechAttenuator;
            }
            set
            {
                m_MechAttenuator = value;
            }
        }

        public double ElecAttenuator
        {
            get
            {
                return m_ElecAttenuator;
            }
            set
            {
                m_ElecAttenuator = value;
            }
        }

        public double AmplitudeMeasured
        {
            get
            {
                return m_AmplitudeMeasured;
            }
            set
            {
                m_AmplitudeMeasured = value;
            }
        }

        public double AmplitudeCalibrated
        {
            get
            {
                return m_AmplitudeCalibrated;
            }
            set
            {
                m_AmplitudeCalibrated = value;
            }
        }

        #endregion
    }

    /// <summary>
    /// Key built from a preamp route, an attenuator value and a temperature factor, each narrowed
    /// to short. It is a different type from the HashtableKey nested in IfBwSwitchingGain; inside
    /// that class the nested name hides this one, so getGainError builds the nested key.
    /// </summary>
    public class HashtableKey
    {
        #region 成员
        private short m_PreampRouteIndex;
        private short m_AttenuatorValueIndex;
        private short m_TemperatureFactorIndex;
        #endregion

        #region 构造函数
        public HashtableKey(FESignalRoute.PreampRouteSelectEnum PreampRoute, double AttenuatorValue, int TemperatureFactor)
        {
            m_PreampRouteIndex = (short)PreampRoute;
            // The cast truncates toward zero, so attenuator values 10.0 and 10.9 both give index
            // 10 and therefore equal keys.
            m_AttenuatorValueIndex = (short)AttenuatorValue;
            // int to short keeps only the low 16 bits in the default unchecked context, so values
            // outside -32768..32767 wrap around.
            m_TemperatureFactorIndex = (short)TemperatureFactor;
        }

        #endregion

        #region 方法
        /// <summary>
        /// Uses only the stored fields, so equal keys always hash equal; unequal keys that collide
        /// are still told apart by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return ((UInt16)(m_PreampRouteIndex << 16) | (UInt16)(m_AttenuatorValueIndex << 8) | (UInt16)(m_TemperatureFactorIndex));
        }

        /// <summary>
        /// Compares all three indices. The cast throws InvalidCastException for an argument of
        /// another type, and a null argument passes the cast but then fails on the field access, so
        /// only HashtableKey instances should be compared with it.
        /// </summary>
        public override bool Equals(object arg)
        {
            HashtableKey HashKeyArg = (HashtableKey)arg;

            return ((m_PreampRouteIndex == HashKeyArg.m_PreampRouteIndex) &&
                    (m_AttenuatorValueIndex == HashKeyArg.m_AttenuatorValueIndex) &&
                    (m_TemperatureFactorIndex == HashKeyArg.m_TemperatureFactorIndex));
        }

        #endregion
    }

    /// <summary>
    /// Runs and caches the IF gain alignment; subclasses can change its behaviour through the
    /// virtual hooks saveCurrentState, RecallCurrentState, AdjustSettingInAcq and
    /// EnableCalibaratorForFastAlingment, and through m_AmplitudeDelta.
    /// </summary>
    public class IfBwSwitchingGain: SnapshotAlignment
    {
        /// <summary>
        /// Interval handed to every new BandwidthInfo created for the cache; 600 seconds is ten
        /// minutes.
        /// </summary>
        readonly TimeSpan sm_AlignInterval = new TimeSpan(0, 0, 600);  // time between self alignments
        /// <summary>
        /// Number of complex samples per acquisition; it sizes both the IQ signal and the amplitude
        /// array, and every average and deviation divides by it.
        /// </summary>
        const int sm_AcqCount = 20;
        /// <summary>
        /// Limit on the standard deviation of the 20 dB readings; a pass whose spread exceeds it is
        /// repeated with more settling.
        /// </summary>
        const double sm_DeviationTolerance = 0.1;             // +/- 0.1 db = 0.2 db, 2 sigma
        /// <summary>
        /// Added to the settling time before each retry; after five retries the settling is 5 ms
        /// longer than where that loop started.
        /// </summary>
        const double sm_SettlingTimeIncrease = 0.001;         // 1 ms
        const int sm_MaxLoopCount = 10;
        /// <summary>
        /// Largest change of the average between two consecutive passes, in dB, that still ends a
        /// loop; protected so a subclass can tighten or loosen convergence.
        /// </summary>
        protected double m_AmplitudeDelta = 0.01;

        #region 成员

        // Actual hardware to take data and do the alignment
        private SacqIQGenerator m_IQGenerator;
        private SAAifSignalRoute m_AifSignalRoute;
        private AlignmentSequenceGenerator m_SequenceGenerator;
        private GainCompensator m_GainCompensator;
        private TriggerOutManager m_TriggerOutManager;
        private IFFreqRespCompensator m_IFFreqRespCompensator;
        private ToronadoAnalogDemodControl m_ToronadoAnalogDemodControl;
        /// <summary>
        /// Its full state is saved with SaveState before RF and IF compensation are switched off,
        /// and it is given back with RecallState in finally.
        /// </summary>
        private CompensatorList m_CompensatorList;
        private ToronadoTrigger m_ToronadoTrigger;
        private Synthesizer m_synth;

        // Data for keeping track of gains
        private Hashtable m_SavedGains;

        #endregion

        #region 构造函数

        public IfBwSwitchingGain()
        {
            // Cache of measured deltas, keyed by the nested HashtableKey with BandwidthInfo
            // values; it starts empty, so the first call for each key works with a fresh
            // BandwidthInfo.
            m_SavedGains = new Hashtable();
        }

        #endregion

        #region 方法

        /// <summary>
        /// Calls the base binding first, then looks up each device by its registered name. The
        /// lookups use as, so a missing or mistyped entry leaves a null field instead of throwing;
        /// getGainError allows null only for the IF response compensator, the Toronado trigger, the
        /// synthesizer and the analog demod control, and uses the others without checking. Must run
        /// before any getGainError call.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;

            m_IQGenerator = hwMgr.GetHardware("SacqIQGenerator") as SacqIQGenerator;
            m_SequenceGenerator = hwMgr.GetHardware("SequenceGenerator") as AlignmentSequenceGenerator;
            m_GainCompensator = hwMgr.GetHardware("GainCompensator") as GainCompensator;
            m_TriggerOutManager = hwMgr.GetHardware("TriggerOutManager") as TriggerOutManager;
            m_IFFreqRespCompensator = hwMgr.GetHardware("IFFreqRespCompensator") as IFFreqRespCompensator;
            m_ToronadoAnalogDemodControl = hwMgr.GetHardware("ToronadoAnalogDemodControl") as ToronadoAnalogDemodControl;
            m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as ToronadoTrigger;
            m_synth = hwMgr.GetHardware("Synthesizer") as Synthesizer;
            m_CompensatorList = hwMgr.GetHardware("CompensatorList") as CompensatorList;
        }

        /// <summary>
        /// Drops every cached delta, so the next getGainError for any key starts from a new
        /// BandwidthInfo instead of a stored one.
        /// </summary>
        public virtual void Clear()
        {
            m_SavedGains.Clear();
        }

        /// <summary>
        /// Uses the bound IQ generator and turns inter-sweep off during the alignment.
        /// </summary>
        public virtual double getGainError(PelraRel.Physics.AbortHandler abortHandler)
        {
            return getGainError(abortHandler, false);
        }

        /// <summary>
        /// Uses the IQ generator obtained in Bind.
        /// </summary>
        public virtual double getGainError(PelraRel.Physics.AbortHandler abortHandler, bool intSweepOnDuringAlignment)
        {
            return getGainError(m_IQGenerator, abortHandler, intSweepOnDuringAlignment);
        }

        /// <summary>
        /// Returns the cached gain delta in dB for the generator's present bandwidth, gain path,
        /// dither mode and attenuation, and measures it first when the cached entry is expired. The
        /// measurement takes a reference average through the calibrator on a narrow-band path at
        /// the reference bandwidth, then an average on the caller's path and bandwidth, and returns
        /// the second minus the first. On failure the key caches 0 and the exception propagates;
        /// either way finally restores the generator, routing, compensators, triggers and
        /// synthesizer.
        /// </summary>
        public virtual double getGainError(SacqIQGenerator iqGenerator, PelraRel.Physics.AbortHandler abortHandler, bool intSweepOnDuringAlignment)
        {
            // The saved configuration feeds both the bandwidth key and the restore in finally; it
            // must be a SacqIQConfig, because its fields are read right away.
            SacqIQConfig prevConfig = iqGenerator.CurrentConfig as SacqIQConfig;
            SacqIQResult prevResult = iqGenerator.CurrentResult as SacqIQResult;

            // save the current Dither state
            PelraRel.Physics.ADCDitherMode prevDitherMode = m_AifSignalRoute.AifDitherMode;
            
            // save the current gain path & varAtten
            AifSignalRouteEnums.AifSignalRouteSelectEnum prevGainPath = m_AifSignalRoute.AifSignalRoute;
            // Truncated to whole dB for the key, so 10.9 dB and 10.0 dB share one cached delta.
            int prevVarAttenInDB = (int)m_AifSignalRoute.AifVarAttenInDB;
            // calculate the hash table values
            double ifBw = iqGenerator.PreviewIfBandwidth(
                prevConfig.IfBw,
                prevConfig.SampleTime,
                prevConfig.IfBwType,
                prevConfig.IfWideMax,
                prevConfig.IFType,
                prevConfig.ArbitrarySampleRate);

            // Resolves to the nested IfBwSwitchingGain.HashtableKey. Its bandwidth part is the
            // value PreviewIfBandwidth derives from the saved config rather than the raw IfBw, and
            // that value is quantized, so close bandwidths share one entry.
            HashtableKey key = new HashtableKey(ifBw, prevGainPath, prevDitherMode, prevVarAttenInDB);

            // The Hashtable indexer returns null for an absent key, which the cast turns into a
            // null BandwidthInfo; a newly made info enters the cache only once the measurement
            // finishes or fails.
            BandwidthInfo info = (BandwidthInfo)m_SavedGains[key];
            if (info == null)
            {
               info = new BandwidthInfo(sm_AlignInterval);
            }

            // An entry that has not expired skips all hardware work, and its stored Delta is
            // returned directly.
            if (info.Expired)
            {
                bool prevCompensationState = false;
                // Taken before the try, so finally can always recall it, even if switching
                // compensation off throws.
                Hashtable prevCompensatorListState = m_CompensatorList.SaveState();
                if (m_IFFreqRespCompensator != null)
                {
                    // Held locked for the whole alignment and released in finally.
                    m_IFFreqRespCompensator.Lock();
                    prevCompensationState = m_IFFreqRespCompensator.CompensationState;
                }

                // Initial values that finally writes back if the try throws before the real
                // settings are read into them, so the capture lines need to stay early in the try.
                double prevRBWSettlingTimeSec = 0;
                AifSignalRouteEnums.StepGainSelectEnum prevStepGain = AifSignalRouteEnums.StepGainSelectEnum.StepGainDisabled;
                AifSignalRouteEnums.IFInputRouteSelectEnum prevIFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.UserInput;
                AifSignalRouteEnums.IFCalSignalLevelSelectEnum prevIFCalSignalLevel = AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalHigh;
                AlignmentSequenceGenerator.AlignmentSequenceTypes prevAlignmentSequence = AlignmentSequenceGenerator.AlignmentSequenceTypes.CW22pt5MHzSignal;
                bool prevEnableAlignmentSequence = false;
                // Copied from the current trigger configs inside the try and switched to
                // AfterCalculationsSettling for the alignment; finally puts the saved
                // TriggerOutSetting back into these same objects and applies them again.
                TriggerOutConfig newTrigger1 = new TriggerOutConfig();
                TriggerOutConfig newTrigger2 = new TriggerOutConfig();
                PelraRel.Physics.TriggerOutType prevTrigger1Setting = PelraRel.Physics.TriggerOutType.AttenuatorSettling;
                PelraRel.Physics.TriggerOutType prevTrigger2Setting = PelraRel.Physics.TriggerOutType.AttenuatorSettling;


                // Every hardware step ANDs its outcome into this flag; once it is false, both
                // retry loops stop after the current pass and the method throws before a delta is
                // cached.
                bool success = true;

                PelraRel.Physics.Timing.CodeTimer timer = new PelraRel.Physics.Timing.CodeTimer();
                // Collects the sigma, the change of the average and the elapsed time for each pass
                // after the first, in both loops.
                StringBuilder sb = new StringBuilder();
                try
                {
                    //关闭RFCompensation和IFCompensation
                    m_CompensatorList.SetState(CompensatorListTypes.RFCompensation, false);
                    m_CompensatorList.SetState(CompensatorListTypes.IFCompensation, false);

                    // disable interSweep in the beginning of the alignment
                    //关闭中间扫频
                    if (!intSweepOnDuringAlignment) ml_IntSwpEnable.Set(0, false);

                    //设置一out2设置为所有结果都准备好后的输出（也就是反扫了）
                    newTrigger1.copyFrom(m_TriggerOutManager.CurrentTrigger1OutConfig);
                    newTrigger2.copyFrom(m_TriggerOutManager.CurrentTrigger2OutConfig);
                    prevTrigger1Setting = newTrigger1.TriggerOutSetting;
                    prevTrigger2Setting = newTrigger2.TriggerOutSetting;
                    newTrigger1.TriggerOutSetting = PelraRel.Physics.TriggerOutType.AfterCalculationsSettling;
                    newTrigger2.TriggerOutSetting = PelraRel.Physics.TriggerOutType.AfterCalculationsSettling;
                    m_TriggerOutManager.SetupTrigger1Out(newTrigger1);
                    m_TriggerOutManager.SetupTrigger2Out(newTrigger2);

                    //记下需要改变的设置
                    prevStepGain = m_AifSignalRoute.StepGain;
                    prevIFInputRoute = m_AifSignalRoute.IFInputRoute;
                    prevIFCalSignalLevel = m_AifSignalRoute.IFCalSignalLevel;
                    prevAlignmentSequence = m_SequenceGenerator.AlignmentSequence;
                    prevEnableAlignmentSequence = m_SequenceGenerator.EnableAlignmentSequence;
                    // The global RBW settling time is overwritten on every pass of both loops, so
                    // its original value is kept here and written back in finally.
                    prevRBWSettlingTimeSec = HadsHardwareSettling.Instance.RBWSettlingTimeSec;

                    // save the current states
                    saveCurrentState();

                    // set up the data to be read in
                    //
                    // We are looking only at the magnitude response so that we don't have
                    // to worry about frequency errors.  At the same time, it's the fastest way to do all this.

                    m_AifSignalRoute.AifDitherMode = PelraRel.Physics.ADCDitherMode.Off;
                    // 主信号赋值为带通窄带
                    m_AifSignalRoute.AifSignalRoute = AifSignalRouteEnums.AifSignalRouteSelectEnum.NarrowBandDemod;
                    // 关闭步进增益
                    m_AifSignalRoute.StepGain = AifSignalRouteEnums.StepGainSelectEnum.StepGainDisabled;

                    // 设置成中频路线
                    EnableCalibaratorForFastAlingment();

                    // 设置采集信息
                    SacqIQConfig alignConfig = new SacqIQConfig();

                    // Reference acquisition: 20 points at the reference IF bandwidth with a
                    // flat-top filter, a free-run trigger that waits for settling, no trigger
                    // delay and no corrections, so corrections don't enter the averages.
                    alignConfig.DIFHwType = DIFHwTypes.BorisHWConfig;
                    alignConfig.AcquisitionPoints = sm_AcqCount;
                    alignConfig.IfBw = ToronadoDigitalIf.ReferenceIFBWInHz;
                    alignConfig.IfBwType = IfBwTypeSELECT.ifbwFLATTOP;
                    alignConfig.IfWideMax = false;
                    alignConfig.VideoDecimation = 1;
                    alignConfig.VideoDecimationMode = PelraRel.Physics.AutoManual.Auto;
                    alignConfig.TriggerDelaySec = 0.0;
                    alignConfig.UseCorrections = false;
                    alignConfig.TriggerConfig.TriggerType = PelraRel.Physics.TriggerSource.Free;
                    alignConfig.TriggerConfig.UseSettled = true;
                    alignConfig.TriggerConfig.AutoTrigger = 0.0;
                    // FeGain follows the gain compensator with dither already switched off above.
                    alignConfig.FeGain = m_GainCompensator.CurrentDitherLevelFractionInDB;

                    // 设置其他共同条件
                    AdjustSettingInAcq(alignConfig);

                    // 赋值一个结果实例
                    SacqIQResult result = new SacqIQResult();
                    // One result buffer, drawn from the inherited segmented memory pool, is sized
                    // to the acquisition points and reused by both loops.
                    result.Signal = new PelraRel.SAPhysics.DSPSignal.IQSignal(
                       alignConfig.AcquisitionPoints,
                       m_SegmentedMemoryPool);

                    // Each pass overwrites all 20 entries before the average and the deviation are
                    // computed.
                    double[] dataAmp = new double[sm_AcqCount];
                    double sigma = 0.0;
                    double averageFirst2 = 0.0;
                    // The first loop's settling starts at the reference bandwidth's settling time
                    // and grows by 1 ms per retry.
                    double SettlingBeforeCalibrateInSecond = ToronadoDigitalIf.ReferenceIFBWSettlingInSecs;
                    int loop = 0;

                    // EarlyConfigure runs once per loop; each pass then repeats only LateConfigure
                    // and the trigger and retrieval steps.
                    success &= iqGenerator.EarlyConfigure(alignConfig, result);
                    double averageBefore = 0.0;
                    // Holds the previous pass's average for the convergence test; its initial zero
                    // is never compared, because the test requires loop > 0.
                    double averageAfter = 0.0;  //for first iteration
                    // True only from the second pass on, when the average moved by less than
                    // m_AmplitudeDelta since the previous pass; a loop can end only while it is
                    // true, so every loop takes at least two acquisitions.
                    bool amplitudeChanged;

                    do
                    {
                        timer.Start();
                        averageFirst2 = 0.0;

                        // A failed step does not skip the remaining steps or the data read in this
                        // pass; it only ends the loop once the pass is done.
                        success &= iqGenerator.LateConfigure(abortHandler);

                        // Set globally before triggering, so the acquisition waits the current,
                        // possibly increased, settling time.
                        HadsHardwareSettling.Instance.RBWSettlingTimeSec = SettlingBeforeCalibrateInSecond;

                        success &= iqGenerator.SetupTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= iqGenerator.ArmTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= iqGenerator.VerifyTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= iqGenerator.AutoRetrieval(abortHandler);
                        success &= iqGenerator.DoneWithHw();
                        success &= iqGenerator.FinalPostProcess();

                        // look at the magnitude response
                        double[] I_and_Q = (double[])result.Signal.Data.Buffer;
                        // Samples are interleaved as I, Q from the buffer offset, so sample i sits
                        // at offset + 2i and offset + 2i + 1.
                        int offset = result.Signal.Data.Offset;
                        for (int i = 0; i < sm_AcqCount; i++)
                        {
                            double I = I_and_Q[offset + i * 2 + 0];
                            double Q = I_and_Q[offset + i * 2 + 1];

                            // Example: I = 0.1 and Q = 0 give power 0.01 and a reading of
                            // 10·log10(0.01) + 10 = -10 dB.
                            double power = I * I + Q * Q;
                            if (power != 0.0)
                            {
                                dataAmp[i] = (10.0 * Math.Log10(power) + 10);
                                averageFirst2 += dataAmp[i];
                            }
                            else
                            {
                                // Zero power has no logarithm, so the sample takes the fixed floor
                                // -174.0 instead of minus infinity, which keeps the average and
                                // the deviation finite.
                                dataAmp[i] = -174.0;
                                averageFirst2 += -174.0;
                            }
                        }

                        // Mean of the 20 dB readings; the deviation on the next line is measured
                        // around it.
                        averageFirst2 = averageFirst2 / sm_AcqCount;
                        sigma = FindStandardDeviation(averageFirst2, dataAmp, sm_AcqCount);
                        // Example: previous average -10.004 and this one -10.010 differ by 0.006,
                        // which is below 0.01, so the pass counts as steady provided sigma is at
                        // most 0.1.
                        amplitudeChanged = ((loop > 0) && (Math.Abs((averageFirst2 - averageAfter)) < m_AmplitudeDelta));

                        if (loop > 0)
                        {
                            // Logging starts on the second pass, when there is a previous average
                            // to compare with; the timer is started on every pass but read only
                            // here.
                            sb.Append(String.Format("{0:e}", sigma));
                            sb.Append(",");
                            sb.Append(Math.Abs(averageFirst2 - averageAfter));
                            sb.Append(",");
                            sb.Append("Time: " + timer.Stop().ToString() + " sec");
                        }

                        // if the deviation is to high, increse the trigger delay and go for another acquisition
                        if (sigma > sm_DeviationTolerance || (!amplitudeChanged))
                        {
                            // Each retry lengthens settling by 1 ms. The check loop > 10 first
                            // fires on the twelfth pass (loop == 11), which sets success to false
                            // and ends the loop, so the first loop takes at most twelve
                            // acquisitions.
                            SettlingBeforeCalibrateInSecond += sm_SettlingTimeIncrease;
                            if (loop > 10)
                            {
                                //if more than 10 times failed, then failed
                                success = false;
                            }
                        }

                        // Remembered for the next pass's convergence test; after the loop,
                        // averageFirst2 still holds the last pass's mean, which is the reference
                        // side of the delta.
                        averageAfter = averageFirst2;
                        loop++;

                    } while (((sigma > sm_DeviationTolerance) || (!amplitudeChanged)) && success);

                    // need to do another acquisition with the gain path you will actually be making a measurement at.
                    m_AifSignalRoute.AifDitherMode = prevDitherMode;
                    // Only dither and the route change back here; step gain stays disabled and the
                    // calibrator input stays selected, so the second pass differs from the
                    // reference in path and bandwidth but not in source.
                    m_AifSignalRoute.AifSignalRoute = prevGainPath;

                    // The key bandwidth and the caller's filter type and wide setting replace the
                    // reference ones; the point count and trigger settings of the first pass are
                    // kept.
                    alignConfig.IfBw = ifBw;
                    alignConfig.IfBwType = prevConfig.IfBwType;
                    alignConfig.IfWideMax = prevConfig.IfWideMax;
                    alignConfig.TriggerDelaySec = 0.0;
                    // Read again because dither was just restored.
                    alignConfig.FeGain = m_GainCompensator.CurrentDitherLevelFractionInDB;

                    loop = 0;
                    double averageSecond = 0.0;

                    // Starts from the longer of the caller's RBW settling time and the reference
                    // settling, for example 0.002 s and 0.001 s give 0.002 s, and then grows by 1
                    // ms per retry.
                    SettlingBeforeCalibrateInSecond = Math.Max(prevRBWSettlingTimeSec, ToronadoDigitalIf.ReferenceIFBWSettlingInSecs);

                    success &= iqGenerator.EarlyConfigure(alignConfig, result);
                    do
                    {
                        timer.Start();
                        averageSecond = 0.0;

                        // From the second pass on, the previous trigger is shut down before
                        // LateConfigure sets it up again; skipped when no Toronado trigger was
                        // bound.
                        if ((loop > 0) && (m_ToronadoTrigger != null))
                        {
                            m_ToronadoTrigger.ShutdownTrigger(alignConfig.TriggerConfig);
                        }

                        success &= iqGenerator.LateConfigure(abortHandler);

                        HadsHardwareSettling.Instance.RBWSettlingTimeSec = SettlingBeforeCalibrateInSecond;

                        success &= iqGenerator.SetupTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= iqGenerator.ArmTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= iqGenerator.VerifyTrigger(abortHandler) == SacqReturnCODE.sacqReturnOK;
                        success &= iqGenerator.AutoRetrieval(abortHandler);
                        success &= iqGenerator.DoneWithHw();
                        success &= iqGenerator.FinalPostProcess();

                        // look at the magnitude response
                        double[] I_and_Q = (double[])result.Signal.Data.Buffer;
                        int offset = result.Signal.Data.Offset;
                        for (int i = 0; i < sm_AcqCount; i++)
                        {
                            double I = I_and_Q[offset + i * 2 + 0];
                            double Q = I_and_Q[offset + i * 2 + 1];

                            double power = I * I + Q * Q;
                            if (power != 0.0)
                            {
                                dataAmp[i] = (10.0 * Math.Log10(power) + 10);
                                averageSecond += dataAmp[i];
                            }
                            else
                            {
                                dataAmp[i] = -174.0;
                                averageSecond += -174.0;
                            }
                        }

                        averageSecond = averageSecond / sm_AcqCount;
                        sigma = FindStandardDeviation(averageSecond, dataAmp, sm_AcqCount);

                        // if the deviation is to high, increse the trigger delay and go for another acquisition
                        if (sigma > sm_DeviationTolerance)
                        {
                            // Same 1 ms growth and the same twelve-pass limit as the first loop
                            // when the spread is too large.
                            SettlingBeforeCalibrateInSecond += sm_SettlingTimeIncrease;
                            if (loop > 10)
                            {
                                //if more than 10 times failed, then failed
                                success = false;
                            }
                        }

                        if (loop > 0)
                        {
                            // Here sigma is appended in the default number format, not the
                            // exponent format the first loop uses.
                            sb.Append(sigma);
                            sb.Append(",");
                            sb.Append(Math.Abs(averageSecond - averageBefore));
                            sb.Append(",");
                            sb.Append("Time: " + timer.Stop().ToString() + " sec");
                        }

                        // Compared with averageBefore, which the first loop never changes; as
                        // there, loop > 0 keeps its initial zero out of the test.
                        amplitudeChanged = ((loop > 0) && (Math.Abs((averageSecond - averageBefore)) < m_AmplitudeDelta));
                        // Separate limit for an average that keeps drifting while the spread is
                        // fine: past the twelfth pass this also fails.
                        if ((!amplitudeChanged) && (loop > 10))
                        {
                            success = false;
                        }

                        averageBefore = averageSecond;
                        loop++;

                    } while ((sigma > sm_DeviationTolerance || (!amplitudeChanged)) && success);

                    // A failed step or an exhausted retry limit ends here, so no measured delta is
                    // cached from a failing run; the catch below stores 0 instead.
                    if (!success)
                    {
                        throw new Exception("在getGainError()中出错，可能原因是采集的数据有问题!");
                    }

                    // Delta in dB of the measurement path over the reference; for example averages
                    // of -10.35 and -10.00 give -0.35.
                    info.Delta = averageSecond - averageFirst2;
                    //将增益差值存储
                    m_SavedGains[key] = info;
                    // The Hashtable holds the same object, so the stamp applied after storing
                    // still reaches the cached entry.
                    info.StampTime();
                    
                }
                catch (System.Exception)
                {
                    // Caches a zero delta and resets the timestamp for this key before rethrowing,
                    // so the caller sees the exception while the table holds 0 for the key.
                    info.Delta = 0;
                    m_SavedGains[key] = info;
                    info.ResetTime();
                    throw;
                }
                finally
                {
                    // Runs on success and on failure alike; every setting the try changed is
                    // written back here.
                    if (m_IFFreqRespCompensator != null)
                    {
                        m_IFFreqRespCompensator.Unlock();
                    }
                    //恢復RFCompensation和IFCompensation
                    m_CompensatorList.RecallState(prevCompensatorListState);

                    // Subclass hook paired with saveCurrentState, called after the compensator
                    // list has been recalled.
                    RecallCurrentState();

                    HadsHardwareSettling.Instance.RBWSettlingTimeSec = prevRBWSettlingTimeSec;
                    m_AifSignalRoute.AifDitherMode = prevDitherMode;
                    m_AifSignalRoute.AifSignalRoute = prevGainPath;
                    m_AifSignalRoute.StepGain = prevStepGain;
                    m_AifSignalRoute.IFInputRoute = prevIFInputRoute;
                    m_AifSignalRoute.IFCalSignalLevel = prevIFCalSignalLevel;
                    m_SequenceGenerator.AlignmentSequence = prevAlignmentSequence;
                    m_SequenceGenerator.EnableAlignmentSequence = prevEnableAlignmentSequence;

                    // re-configure states back to original settings
                    iqGenerator.EarlyConfigure(prevConfig, prevResult);
                    // Reapplies the caller's saved configuration and result to the generator; the
                    // return values of both calls are not checked.
                    iqGenerator.LateConfigure(abortHandler);

                    // Reset the synthesizer

                    if (m_synth != null)
                    {
                        // ForceResetSSM is raised only for the restart and then set back to its
                        // previous value.
                        bool prevFreset = m_synth.ForceResetSSM;
                        m_synth.ForceResetSSM = true;
                        m_synth.ResetStartCounter();
                        m_synth.EnableSSM();
                        m_synth.ForceResetSSM = prevFreset;
                    }

                    // re-enable INTSWP
                    if (!intSweepOnDuringAlignment) ml_IntSwpEnable.Set(1, false);

                    // recover the trigger out
                    newTrigger1.TriggerOutSetting = prevTrigger1Setting;
                    // Same config objects as at the start, now carrying the saved settings again.
                    newTrigger2.TriggerOutSetting = prevTrigger2Setting;
                    m_TriggerOutManager.SetupTrigger1Out(newTrigger1);
                    m_TriggerOutManager.SetupTrigger2Out(newTrigger2);
                    if (m_ToronadoAnalogDemodControl != null)
                    {
                        // The analog demod is resynchronised only when it reports itself active.
                        if (m_ToronadoAnalogDemodControl.GetDemodStatus() == true)
                        {
                            m_ToronadoAnalogDemodControl.ADemodSync = true;
                        }
                    }
                }
            }
            // Either the freshly measured delta or the cached one when the entry had not expired.
            return info.Delta;
        }

        /// <summary>
        /// Selects the internal CW calibrator as the IF input at its high level for the reference
        /// pass; getGainError restores both settings from the values it saved, and a subclass may
        /// choose another source.
        /// </summary>
        public virtual void EnableCalibaratorForFastAlingment()
        {
            m_AifSignalRoute.IFInputRoute = AifSignalRouteEnums.IFInputRouteSelectEnum.IF22pt5MHzCWCal;
            m_AifSignalRoute.IFCalSignalLevel = AifSignalRouteEnums.IFCalSignalLevelSelectEnum.IFCalSignalHigh;
        }

        /// <summary>
        /// Hook called inside the try after the routing settings are captured; empty here.
        /// </summary>
        public virtual void saveCurrentState()
        {
        }

        /// <summary>
        /// Hook called from finally on success and on failure; empty here.
        /// </summary>
        public virtual void RecallCurrentState()
        {
        }

        /// <summary>
        /// Applied to the reference config before EarlyConfigure; its changes carry into the second
        /// pass, except for the fields getGainError sets again there (bandwidth, filter type, wide
        /// setting, trigger delay and FeGain).
        /// </summary>
        public virtual void AdjustSettingInAcq(SacqIQConfig alignConfig)
        {
        }

        /// <summary>
        /// Population standard deviation around the given mean over the first count entries.
        /// Example: readings -10.1 and -9.9 with mean -10 give sqrt((0.01 + 0.01) / 2) = 0.1. A
        /// count of zero gives NaN, and a count larger than the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public double FindStandardDeviation(double average, double[] data, int count)
        {
            double deviation = 0.0;
            for (int i = 0; i < count; i++)
            {
                deviation = deviation + (data[i] - average) * (data[i] - average);
            }

            deviation = deviation / count;
            deviation = Math.Sqrt(deviation);

            return deviation;
        }

        /// <summary>
        /// Cache key for getGainError made of a quantized bandwidth, the gain path, the dither mode
        /// and the whole-dB attenuation; two configurations share one cached delta exactly when all
        /// four indices match.
        /// </summary>
        public class HashtableKey
        {
            #region 成员
            short m_IfBwIndex;
            short m_GainPathIndex;
            short m_Dither;
            short m_VarAtten;
            #endregion

            #region 构造函数
            public HashtableKey(double ifBw, AifSignalRouteEnums.AifSignalRouteSelectEnum route, PelraRel.Physics.ADCDitherMode dither, int varAtten)
            {
                // Quantizes the bandwidth on a base-1.1 log scale with two steps per power, so
                // each index step is a factor of about 1.049. Example: 1 MHz gives 2 × 144.95 +
                // 0.5 = 290.4, which truncates to 290.
                m_IfBwIndex = (short)((2.0 * Math.Log(ifBw, 1.1) + 0.5));
                m_GainPathIndex = (short)route;
                m_Dither = (short)dither;
                m_VarAtten = (short)varAtten;
            }
            #endregion

            #region 方法
            public override int GetHashCode()
            {
                 // The shifts are 16, 10, 8 and 0 bits; field values wider than their slot
                 // overlap, which only adds collisions that Equals resolves.
                 return ((UInt16)m_IfBwIndex << 16) | ((UInt16)m_GainPathIndex << 10) | ((UInt16)m_Dither << 8)
                        | ((UInt16)m_VarAtten << 0);
            }

            public override bool Equals(object arg)
            {
                // Same rule as the outer key: the argument must be a non-null instance of this
                // nested HashtableKey.
                HashtableKey HashKeyArg = (HashtableKey)arg;

                return ((m_IfBwIndex == HashKeyArg.m_IfBwIndex) &&
                        (m_GainPathIndex == HashKeyArg.m_GainPathIndex) &&
                        (m_Dither == HashKeyArg.m_Dither) &&
                        (m_VarAtten == HashKeyArg.m_VarAtten));
            }
            #endregion
        }

        #endregion
    }
}
