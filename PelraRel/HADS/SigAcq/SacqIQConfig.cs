/*
 * Holds the settings of one IQ acquisition request as private fields behind plain get/set
 * properties, on top of the settings kept by SacqBaseConfig. The constructor fills in defaults and
 * sets the inherited request type to IQAcq, so a new object is already an IQ request. copyFrom
 * copies each field declared here from another SacqIQConfig and then lets the base class copy its
 * own part, so a caller can clone a whole request with one call. No property checks its value or
 * keeps related fields in step, so any consistency between them is up to the caller.
 */
using System.Diagnostics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.Physics;
using PelraRel.Physics.Logging;

namespace HADS.SigAcq
{
    /// <summary>
    /// Groups the ADC range and gain, channel and software filter, accumulation, chirp delay,
    /// streaming, segmented capture and aux IF output settings of an IQ capture.
    /// </summary>
    public class SacqIQConfig : SacqBaseConfig
    {
        private int m_DecimationRatio;

        private int m_AutoPeakLockRangingTime;

        /// <summary>
        /// The initializer gives ADCAUTO_OFF, but field initializers run before the constructor
        /// body, which sets ADCAUTO_ON, so a new object reports ADCAUTO_ON.
        /// </summary>
        private ADCAutoRangeMode m_AdcRangeMode = ADCAutoRangeMode.ADCAUTO_OFF;

        private SacqAdcGainSELECT m_AdcGainSelect;

        private SacqDmaPackMODE m_DmaPackMode;

        private SacqAdcGainSELECT m_AutoPeakLockMaxGainRange;

        private double m_RfFlatnessAtCenter;

        /// <summary>
        /// The constructor does not set the channel filter fields, so a new object has shape
        /// ChannelFilter_Off, zero alpha, bandwidth, delay and tap count, and a null taps array.
        /// </summary>
        private ChannelFilterShapeEnum m_ChannelFilterShape = ChannelFilterShapeEnum.ChannelFilter_Off;

        private double m_ChannelFilterAlpha;

        private double m_ChannelFilterBandwidth;

        private double m_ChannelFilterDelay;

        private int m_ChannelFilterTapCount;

        /// <summary>
        /// Holds whatever array is handed in; nothing here ties its length to
        /// m_ChannelFilterTapCount.
        /// </summary>
        private double[] m_ChannelFilterTaps;

        private SoftwareFirFilterType m_SoftwareFilterSelect = SoftwareFirFilterType.SoftwareFir_Off;

        private bool m_DeepCapture;

        /// <summary>
        /// The accumulation settings are also left to their initializers: mode
        /// AccumulationModeNone, with count and period both zero.
        /// </summary>
        private AccumulationModeEnum m_AccumulationMode = AccumulationModeEnum.AccumulationModeNone;

        private int m_AccumulationCount;

        private int m_AccumulationPeriod;

        private CaptureBitPackingEnum m_BitPacking = CaptureBitPackingEnum.CaptureBitPacking_PackMSB;

        /// <summary>
        /// Starts null, so code that reads HardbopControl must allow for no control object being
        /// set.
        /// </summary>
        private FeldsparHardbopControl m_HardbopControl;

        private bool m_CalFilterAutoScaling;

        private bool m_ExtendIfFlatness;

        /// <summary>
        /// Unsigned, so these two delays cannot hold a negative value; both start at zero.
        /// </summary>
        private ulong m_CompLeadDelayForChirp;

        private ulong m_CompLagDelayForChirp;

        private bool m_disableSoftwareFilter;

        private IQStreamingState m_IQStreaming;

        private bool m_SegmentedCapture;

        private int m_SegmentCount;

        private double m_SegmentPreTriggerTime;

        /// <summary>
        /// Each segment span is stored both as a time and as a point count, and nothing in this
        /// class converts one into the other, so a caller that sets one and later reads the other
        /// gets whatever was last written there.
        /// </summary>
        private int m_SegmentPreTriggerPoints;

        private double m_SegmentPostTriggerTime;

        private int m_SegmentPostTriggerPoints;

        private bool m_FixedSegmentLength;

        private bool m_FastSegmentRearm;

        private TriggerSource m_SegmentTrigger;

        private double m_SegmentLengthTime;

        private int m_SegmentLengthPoints;

        /// <summary>
        /// Starts at -1.0, while the other segment values start at zero, false or None.
        /// </summary>
        private double m_SegmentTimeout;

        private AuxIFOutType m_AuxIFOutType;

        /// <summary>
        /// Copies only when the source is a SacqIQConfig or a subclass of it; for any other type,
        /// or a null source, the fields here keep their current values, a trace message is written,
        /// and the base copy still runs.
        /// </summary>
        public override void copyFrom(SacqBaseConfig source)
		{
			// The as cast gives null instead of throwing when the source has another type, which
			// is what lets the else branch log and carry on.
			SacqIQConfig sacqIQConfig = source as SacqIQConfig;
			if (sacqIQConfig != null)
			{
				m_DecimationRatio = sacqIQConfig.m_DecimationRatio;
				m_AutoPeakLockRangingTime = sacqIQConfig.m_AutoPeakLockRangingTime;
				m_AdcRangeMode = sacqIQConfig.m_AdcRangeMode;
				m_AdcGainSelect = sacqIQConfig.m_AdcGainSelect;
				m_DmaPackMode = sacqIQConfig.m_DmaPackMode;
				m_AutoPeakLockMaxGainRange = sacqIQConfig.m_AutoPeakLockMaxGainRange;
				m_RfFlatnessAtCenter = sacqIQConfig.m_RfFlatnessAtCenter;
				m_ChannelFilterAlpha = sacqIQConfig.m_ChannelFilterAlpha;
				m_ChannelFilterBandwidth = sacqIQConfig.m_ChannelFilterBandwidth;
				m_ChannelFilterDelay = sacqIQConfig.m_ChannelFilterDelay;
				m_ChannelFilterTapCount = sacqIQConfig.m_ChannelFilterTapCount;
				m_ChannelFilterShape = sacqIQConfig.m_ChannelFilterShape;
				// Copies the array reference, not its elements, so both objects share one taps
				// array afterwards and a change to an element through either shows in both.
				m_ChannelFilterTaps = sacqIQConfig.m_ChannelFilterTaps;
				// Read through the property instead of the field; the getter only returns the
				// field, so the copied value is the same.
				m_SoftwareFilterSelect = sacqIQConfig.SoftwareFilterSelect;
				m_DeepCapture = sacqIQConfig.m_DeepCapture;
				m_AccumulationMode = sacqIQConfig.m_AccumulationMode;
				m_AccumulationCount = sacqIQConfig.m_AccumulationCount;
				m_AccumulationPeriod = sacqIQConfig.m_AccumulationPeriod;
				m_BitPacking = sacqIQConfig.m_BitPacking;
				// Also a reference copy: afterwards both configs point to the same control object,
				// or both hold null.
				m_HardbopControl = sacqIQConfig.m_HardbopControl;
				m_CalFilterAutoScaling = sacqIQConfig.m_CalFilterAutoScaling;
				m_ExtendIfFlatness = sacqIQConfig.m_ExtendIfFlatness;
				m_CompLeadDelayForChirp = sacqIQConfig.m_CompLeadDelayForChirp;
				m_CompLagDelayForChirp = sacqIQConfig.m_CompLagDelayForChirp;
				m_disableSoftwareFilter = sacqIQConfig.m_disableSoftwareFilter;
				m_IQStreaming = sacqIQConfig.m_IQStreaming;
				m_SegmentedCapture = sacqIQConfig.m_SegmentedCapture;
				m_SegmentCount = sacqIQConfig.m_SegmentCount;
				m_SegmentPreTriggerPoints = sacqIQConfig.m_SegmentPreTriggerPoints;
				m_SegmentPreTriggerTime = sacqIQConfig.m_SegmentPreTriggerTime;
				m_SegmentPostTriggerPoints = sacqIQConfig.m_SegmentPostTriggerPoints;
				m_SegmentPostTriggerTime = sacqIQConfig.m_SegmentPostTriggerTime;
				m_FastSegmentRearm = sacqIQConfig.m_FastSegmentRearm;
				m_FixedSegmentLength = sacqIQConfig.m_FixedSegmentLength;
				m_SegmentTrigger = sacqIQConfig.m_SegmentTrigger;
				m_SegmentLengthPoints = sacqIQConfig.m_SegmentLengthPoints;
				m_SegmentLengthTime = sacqIQConfig.m_SegmentLengthTime;
				m_SegmentTimeout = sacqIQConfig.m_SegmentTimeout;
				m_AuxIFOutType = sacqIQConfig.m_AuxIFOutType;
			}
			else
			{
				// Reached for a null source as well, because the as cast returns null in that
				// case.
				PhysicsTrace.Trace(TraceEventType.Information, "SacqTornadoIQConfig::copyFrom()source not same type.");
			}
			// Runs after the IQ fields whichever branch was taken, so the base settings are copied
			// even when the source is another kind of SacqBaseConfig.
			base.copyFrom(source);
		}

        /// <summary>
        /// Defaults: decimation ratio 1, peak-lock ranging time 1, auto ranging on, gain
        /// sacqAdcGainP0DB with peak-lock maximum sacqAdcGainP18DB, deep capture off, streaming
        /// disabled, segmented capture off with zero counts, lengths and trigger points, no segment
        /// trigger, and aux IF output disabled.
        /// </summary>
        public SacqIQConfig()
        {
            m_DecimationRatio = 1;
            m_AutoPeakLockRangingTime = 1;
            // Overrides the ADCAUTO_OFF initializer on the field, so ADCAUTO_ON is the value a new
            // object actually has.
            m_AdcRangeMode = PelraRel.Physics.ADCAutoRangeMode.ADCAUTO_ON;
            m_AdcGainSelect = SacqAdcGainSELECT.sacqAdcGainP0DB;
            m_DmaPackMode = SacqDmaPackMODE.sacqDmaPackDEFAULT;
            m_AutoPeakLockMaxGainRange = SacqAdcGainSELECT.sacqAdcGainP18DB;
            m_RfFlatnessAtCenter = 0.0;
            m_DeepCapture = false;
            m_SoftwareFilterSelect = PelraRel.Physics.SoftwareFirFilterType.SoftwareFir_Off;
            m_HardbopControl = null;
            m_CalFilterAutoScaling = false;
            m_ExtendIfFlatness = false;
            m_CompLeadDelayForChirp = 0uL;
            m_CompLagDelayForChirp = 0uL;
            // m_SacqReqType is an inherited field; setting it here marks a new SacqIQConfig as an
            // IQAcq request.
            m_SacqReqType = SacqReqTypes.IQAcq;
            m_disableSoftwareFilter = false;
            m_IQStreaming = IQStreamingState.Disabled;
            m_SegmentedCapture = false;
            m_SegmentCount = 0;
            m_SegmentPreTriggerPoints = 0;
            m_SegmentPreTriggerTime = 0.0;
            m_SegmentPostTriggerPoints = 0;
            m_SegmentPostTriggerTime = 0.0;
            m_FastSegmentRearm = false;
            m_FixedSegmentLength = false;
            m_SegmentLengthTime = 0.0;
            m_SegmentLengthPoints = 0;
            m_SegmentTrigger = TriggerSource.None;
            // Set to -1.0, not zero, so code that reads SegmentTimeout should not assume a
            // non-negative value.
            m_SegmentTimeout = -1.0;
            m_AuxIFOutType = AuxIFOutType.Disable;
        }

        public AuxIFOutType AuxIFOutType
		{
			get
			{
				return m_AuxIFOutType;
			}
			set
			{
				m_AuxIFOutType = value;
			}
		}

        /// <summary>
        /// Stored as given; nothing here rejects a zero or negative ratio.
        /// </summary>
        public int DecimationRatio
		{
			get
			{
				return m_DecimationRatio;
			}
			set
			{
				m_DecimationRatio = value;
			}
		}

        public ADCAutoRangeMode AdcRangeMode
		{
			get
			{
				return m_AdcRangeMode;
			}
			set
			{
				m_AdcRangeMode = value;
			}
		}

        public SacqAdcGainSELECT AdcGainSelect
		{
			get
			{
				return m_AdcGainSelect;
			}
			set
			{
				m_AdcGainSelect = value;
			}
		}

        public SacqDmaPackMODE DmaPackMode
		{
			get
			{
				return m_DmaPackMode;
			}
			set
			{
				m_DmaPackMode = value;
			}
		}

        public SacqAdcGainSELECT AutoPeakLockMaxGainRange
		{
			get
			{
				return m_AutoPeakLockMaxGainRange;
			}
			set
			{
				m_AutoPeakLockMaxGainRange = value;
			}
		}

        public int AutoPeakLockRangingTime
		{
			get
			{
				return m_AutoPeakLockRangingTime;
			}
			set
			{
				m_AutoPeakLockRangingTime = value;
			}
		}

        public double RfFlatnessAtCenter
		{
			get
			{
				return m_RfFlatnessAtCenter;
			}
			set
			{
				m_RfFlatnessAtCenter = value;
			}
		}

        public double ChannelFilterAlpha
		{
			get
			{
				return m_ChannelFilterAlpha;
			}
			set
			{
				m_ChannelFilterAlpha = value;
			}
		}

        public double ChannelFilterBandwidth
		{
			get
			{
				return m_ChannelFilterBandwidth;
			}
			set
			{
				m_ChannelFilterBandwidth = value;
			}
		}

        public double ChannelFilterDelay
		{
			get
			{
				return m_ChannelFilterDelay;
			}
			set
			{
				m_ChannelFilterDelay = value;
			}
		}

        /// <summary>
        /// Kept apart from ChannelFilterTaps; setting one neither resizes nor recounts the other.
        /// </summary>
        public int ChannelFilterTapCount
		{
			get
			{
				return m_ChannelFilterTapCount;
			}
			set
			{
				m_ChannelFilterTapCount = value;
			}
		}

        public ChannelFilterShapeEnum ChannelFilterShape
		{
			get
			{
				return m_ChannelFilterShape;
			}
			set
			{
				m_ChannelFilterShape = value;
			}
		}

        /// <summary>
        /// The getter and setter hand over the array reference itself, so a caller that edits the
        /// returned array changes this config's taps in place.
        /// </summary>
        public double[] ChannelFilterTaps
		{
			get
			{
				return m_ChannelFilterTaps;
			}
			set
			{
				m_ChannelFilterTaps = value;
			}
		}

        public SoftwareFirFilterType SoftwareFilterSelect
		{
			get
			{
				return m_SoftwareFilterSelect;
			}
			set
			{
				m_SoftwareFilterSelect = value;
			}
		}

        public bool DeepCapture
		{
			get
			{
				return m_DeepCapture;
			}
			set
			{
				m_DeepCapture = value;
			}
		}

        public AccumulationModeEnum AccumulationMode
		{
			get
			{
				return m_AccumulationMode;
			}
			set
			{
				m_AccumulationMode = value;
			}
		}

        public int AccumulationCount
		{
			get
			{
				return m_AccumulationCount;
			}
			set
			{
				m_AccumulationCount = value;
			}
		}

        public int AccumulationPeriod
		{
			get
			{
				return m_AccumulationPeriod;
			}
			set
			{
				m_AccumulationPeriod = value;
			}
		}

        /// <summary>
        /// Returns null until a control object is assigned, because the constructor sets null.
        /// </summary>
        public FeldsparHardbopControl HardbopControl
		{
			get
			{
				return m_HardbopControl;
			}
			set
			{
				m_HardbopControl = value;
			}
		}

        public bool CalFilterAutoScaling
		{
			get
			{
				return m_CalFilterAutoScaling;
			}
			set
			{
				m_CalFilterAutoScaling = value;
			}
		}

        public bool ExtendIfFlatness
		{
			get
			{
				return m_ExtendIfFlatness;
			}
			set
			{
				m_ExtendIfFlatness = value;
			}
		}

        public ulong CompLeadDelayForChirp
		{
			get
			{
				return m_CompLeadDelayForChirp;
			}
			set
			{
				m_CompLeadDelayForChirp = value;
			}
		}

        public ulong CompLagDelayForChirp
		{
			get
			{
				return m_CompLagDelayForChirp;
			}
			set
			{
				m_CompLagDelayForChirp = value;
			}
		}

        /// <summary>
        /// Kept apart from SoftwareFilterSelect; setting this flag neither clears nor changes the
        /// selected filter.
        /// </summary>
        public bool DisableSoftwareFilter
		{
			get
			{
				return m_disableSoftwareFilter;
			}
			set
			{
				m_disableSoftwareFilter = value;
			}
		}

        public IQStreamingState IQStreaming
		{
			get
			{
				return m_IQStreaming;
			}
			set
			{
				m_IQStreaming = value;
			}
		}

        /// <summary>
        /// Turning this on sets neither SegmentCount nor any segment length; those keep their
        /// earlier values, zero by default.
        /// </summary>
        public bool SegmentedCapture
		{
			get
			{
				return m_SegmentedCapture;
			}
			set
			{
				m_SegmentedCapture = value;
			}
		}

        public int SegmentCount
		{
			get
			{
				return m_SegmentCount;
			}
			set
			{
				m_SegmentCount = value;
			}
		}

        public int SegmentPreTriggerPoints
		{
			get
			{
				return m_SegmentPreTriggerPoints;
			}
			set
			{
				m_SegmentPreTriggerPoints = value;
			}
		}

        public double SegmentPreTriggerTime
		{
			get
			{
				return m_SegmentPreTriggerTime;
			}
			set
			{
				m_SegmentPreTriggerTime = value;
			}
		}

        public int SegmentPostTriggerPoints
		{
			get
			{
				return m_SegmentPostTriggerPoints;
			}
			set
			{
				m_SegmentPostTriggerPoints = value;
			}
		}

        public double SegmentPostTriggerTime
		{
			get
			{
				return m_SegmentPostTriggerTime;
			}
			set
			{
				m_SegmentPostTriggerTime = value;
			}
		}

        public bool FastSegmentRearm
		{
			get
			{
				return m_FastSegmentRearm;
			}
			set
			{
				m_FastSegmentRearm = value;
			}
		}

        public bool FixedSegmentLength
		{
			get
			{
				return m_FixedSegmentLength;
			}
			set
			{
				m_FixedSegmentLength = value;
			}
		}

        public TriggerSource SegmentTrigger
		{
			get
			{
				return m_SegmentTrigger;
			}
			set
			{
				m_SegmentTrigger = value;
			}
		}

        /// <summary>
        /// Not linked to SegmentLengthPoints or FixedSegmentLength; each of these setters writes
        /// only its own field.
        /// </summary>
        public double SegmentLengthTime
		{
			get
			{
				return m_SegmentLengthTime;
			}
			set
			{
				m_SegmentLengthTime = value;
			}
		}

        public int SegmentLengthPoints
		{
			get
			{
				return m_SegmentLengthPoints;
			}
			set
			{
				m_SegmentLengthPoints = value;
			}
		}

        /// <summary>
        /// No range check; the -1.0 from the constructor is returned until a caller sets another
        /// value.
        /// </summary>
        public double SegmentTimeout
		{
			get
			{
				return m_SegmentTimeout;
			}
			set
			{
				m_SegmentTimeout = value;
			}
		}
	}
}
