/*
 * Holds the state of a TrackingGeneratorLiteRev0 object, which extends TrackingGeneratorLite and
 * declares no methods of its own here. Instance fields keep public Latch references for safe
 * state, interrupts, SRQ, status, power, temperature, ALC, clock, segment and sweep control,
 * references to the check, bridge, amplitude and frequency objects, timing values, the selected
 * channel and bridge, a bus control object and an SRQ mask. Static fields hold calibration data
 * for five bands by ten attenuator bands, each with an upper and a lower limit, plus three
 * temperature coefficient sets and an attenuator breaks Hashtable, so every instance shares them.
 * Each static CalibrationDataInfo or TemperatureCoefficient field sits next to a
 * BasicCalFile.ItemChangedEventHandler with the same suffix, so adding a band means adding both
 * members of each pair.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System.Numerics;

namespace HADS
{
    /// <summary>
    /// Tracking generator Lite revision 0 logical capabilities container
    /// </summary>
    public partial class TrackingGeneratorLiteRev0 : TrackingGeneratorLite
    {
	    /// <summary>
	    /// Public and null until assigned, so any member access through this field before it is set
	    /// throws a NullReferenceException. Because the field is public rather than a property, any
	    /// caller can also replace the reference, and nothing here is notified when that happens.
	    /// </summary>
	    public Latch SafeStateLatch = null;

        /// <summary>
        /// The interrupt latches below fall into status, enable and clear groups by name, but each
        /// is a separate public field rather than a collection, so code that handles all of them
        /// has to name every field.
        /// </summary>
        public Latch InterruptsStatusLatch = null;
        /// <summary>
        /// The SRQ status latch sits beside the combined interrupts status latch; both start null
        /// and are held in their own fields.
        /// </summary>
        public Latch SRQ_StatusLatch = null;

        /// <summary>
        /// Four enable latches: a combined interrupts enable plus separate SRQ, PLL unlock and PLL
        /// lock enables. Each is its own field, distinct from the matching status latch above, and
        /// each starts null.
        /// </summary>
        public Latch InterruptsEnableLatch = null;
        public Latch SRQ_EnableLatch = null;
        public Latch PLLUnlock_EnableLatch = null;
        public Latch PLLLock_EnableLatch = null;

        /// <summary>
        /// Only one clear latch is declared, with no separate SRQ or PLL clear fields, unlike the
        /// enable group above, which has four.
        /// </summary>
        public Latch InterruptsClearLatch = null;

        /// <summary>
        /// Status1Latch is set to null explicitly, as are most public latches here.
        /// </summary>
        public Latch Status1Latch = null; 
        /// <summary>
        /// Status2Latch has no initializer, but as a reference-type field it still starts null,
        /// exactly like Status1Latch; the missing initializer makes no difference at run time.
        /// </summary>
        public Latch Status2Latch;

        /// <summary>
        /// Power and temperature sensor latches, both public and null until assigned.
        /// </summary>
        public Latch TGPowerLatch = null;
        public Latch TemperatureSensorLatch = null;

        /// <summary>
        /// Four ALC-related latches: level, start, DAC config flag and step. All four are
        /// independent public fields, and each starts null.
        /// </summary>
        public Latch ALCLevelLatch = null;
        public Latch ALCStartLatch = null;
        public Latch DACConfigFlagLatch = null;
        public Latch ALCStepLatch = null;

        /// <summary>
        /// Clock number, step and total latches, each null until assigned.
        /// </summary>
        public Latch ClockNumberLatch = null;
        public Latch ClockStepLatch = null;
        public Latch ClockTotalLatch = null;

        /// <summary>
        /// Segment clock total, segment counter and sweep enable latches close the public Latch
        /// group; all start null.
        /// </summary>
        public Latch SegmentClockTotalLatch = null;
        public Latch SegmentCounterLatch = null;
        public Latch TGSweepEnableLatch = null;

        /// <summary>
        /// Although its name ends in Latch, this field's type is BasicMux, not Latch, and it
        /// carries the m_ prefix unlike the public latches above. It has no initializer, so it is
        /// null until assigned.
        /// </summary>
        public BasicMux m_OutputSwitchLatch;

        /// <summary>
        /// Check and bridge helper objects, public and null until assigned, like the amplitude and
        /// frequency containers that follow.
        /// </summary>
        public TrackingGeneratorCheck m_TrackingGeneratorCheck = null;
        public TrackingGeneratorBridge m_TrackingGeneratorBridge = null;

        /// <summary>
        /// Tracling generator amplitude parameters container
        /// </summary>
        public TrackingGeneratorAmplitude m_TrackingGeneratorAmplitude = null;

        /// <summary>
        /// Tracking generator frequency parameters container
        /// </summary>
        public TrackingGeneratorFrequency m_TrackingGeneratorFrequency = null;

        #region Variables
        /// <summary>
        /// HW capabilities container
        /// </summary>
        protected HWCapabilitiesContainer m_HwCapabilities;

        /// <summary>
        /// The only field here with a nonzero default. 336.0e6 is 336,000,000 in exponent form, and
        /// as a double it is stored exactly, since whole numbers of that size lie far inside the
        /// 2^53 range that a double holds without rounding. Each new instance gets its own copy of
        /// this starting value.
        /// </summary>
        private double m_VCOFrequency = 336.0e6;

        /// <summary>
        /// Every settle time starts at 0.0, so reading one before it is assigned yields zero, which
        /// cannot be told apart from a value that was deliberately set to zero.
        /// </summary>
        private double m_TGALCSettleTime = 0.0;
        private double m_TGAttenuatorSettleTime = 0.0;
        private double m_TGChannelSettleTime = 0.0;
        private double m_TGFrequencyBandSettleTime = 0.0;
        private double m_TGPLLSettleTime = 0.0;
        /// <summary>
        /// The minimum sweep time also starts at 0.0 and is per instance; a static handler named
        /// sm_TGMinSweepTime is declared further down with a matching suffix.
        /// </summary>
        private double m_TGMinSweepTime = 0.0;
        /// <summary>
        /// ArrayList stores its elements as object, so each read needs a cast to the element type,
        /// and a wrong cast fails only at run time. The field is null until a list is created, so
        /// enumerating it before then throws.
        /// </summary>
        private ArrayList m_TGTemperatureCoefficientOfCurrent = null;

        /// <summary>
        /// Manual track delay time, zero by default and held per instance rather than shared.
        /// </summary>
        private double m_ManualTrackDelayTime = 0.0;

        /// <summary>
        /// No initializer, so the field holds the enum value 0 until assigned: whichever
        /// OutputChannelEnum member is numbered 0, or an unnamed 0 if no member is.
        /// </summary>
        private TrackingGeneratorEnums.OutputChannelEnum m_Channel;

        /// <summary>
        /// Same default rule as m_Channel: the BridgeChannelEnum value 0 until assigned.
        /// </summary>
        private TrackingGeneratorEnums.BridgeChannelEnum m_Bridge;

        /// <summary>
        /// No access modifier is written, so in C# the field is private; it is null until assigned.
        /// </summary>
        ILBControl m_BusCtrl = null;

        /// <summary>
        /// A 16-bit unsigned mask with a range of 0 to 65535, starting with no bits set. In C# an |
        /// on two ushort values yields an int, so storing a result back needs a cast, for example
        /// m_SRQnMask = (ushort)(m_SRQnMask | 0x0004) sets bit 2 and gives 4 when starting from 0.
        /// </summary>
        ushort m_SRQnMask = 0;
        /// <summary>
        /// Delegate reference that starts null; invoking it while null throws a
        /// NullReferenceException.
        /// </summary>
        EventHandler m_EventHandler = null;

        /// <summary>
        /// Bridge attenuator breal hashtable
        /// </summary>
        static private Hashtable m_AttenuatorBreaksHt = new Hashtable();

        /// <summary>
        /// Static and of this class's own type, so a single reference is shared by every instance;
        /// assigning it from a second instance replaces whatever the first stored.
        /// </summary>
        private static TrackingGeneratorLiteRev0 sm_DataTableEventsConnecter = null;
        /// <summary>
        /// Handler for attenuator break changes. It is static like the Hashtable above it, so one
        /// handler reference serves all instances.
        /// </summary>
        private static BasicCalFile.ItemChangedEventHandler sm_TrackingGeneratorAttenuatorBreaks = null;

        #region UWBand0 calibration data
        /// <summary>
        /// The band 0 fields use the prefix RFBand0 although the region is named UWBand0, while
        /// bands 1 to 4 use UWBand1 to UWBand4, so a text search for UWBand0 finds none of these
        /// fields.
        /// </summary>
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand0UpperLimit;
        /// <summary>
        /// Each handler directly follows its data field and shares its name after the m_ or sm_
        /// prefix. Ten attenuator bands times two limits give 20 data fields and 20 handlers per
        /// band, 40 declarations per region.
        /// </summary>
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand0UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand0LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand0LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand1UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand1UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand1LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand1LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand2UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand2UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand2LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand2LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand3UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand3UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand3LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand3LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand4UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand4UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand4LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand4LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand5UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand5UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand5LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand5LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand6UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand6UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand6LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand6LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand7UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand7UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand7LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand7LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand8UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand8UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand8LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand8LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand9UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand9UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfRFBand0AttBand9LowerLimit;
        /// <summary>
        /// Attenuator band 9 is the last in every band, so indices run 0 to 9 with no gaps, in each
        /// of the five regions.
        /// </summary>
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfRFBand0AttBand9LowerLimit;
        #endregion UWBand0 calibration data

        #region UWBand1 calibration data
        /// <summary>
        /// Same layout as band 0, with UWBand1 in each name. The five regions together declare 100
        /// CalibrationDataInfo fields and 100 handlers, all static and without initializers, so
        /// each is null until assigned.
        /// </summary>
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand0UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand0UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand0LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand0LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand1UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand1UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand1LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand1LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand2UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand2UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand2LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand2LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand3UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand3UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand3LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand3LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand4UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand4UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand4LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand4LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand5UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand5UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand5LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand5LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand6UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand6UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand6LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand6LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand7UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand7UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand7LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand7LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand8UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand8UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand8LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand8LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand9UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand9UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand1AttBand9LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand1AttBand9LowerLimit;
        #endregion UWBand1 calibration data

        #region UWBand2 calibration data
        /// <summary>
        /// UWBand2 repeats the pattern: attenuator band n is found in the AttBandnUpperLimit and
        /// AttBandnLowerLimit fields, for example n = 3 gives
        /// m_TGCalDataOfUWBand2AttBand3UpperLimit and its handler
        /// sm_TGCalDataOfUWBand2AttBand3UpperLimit.
        /// </summary>
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand0UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand0UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand0LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand0LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand1UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand1UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand1LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand1LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand2UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand2UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand2LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand2LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand3UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand3UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand3LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand3LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand4UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand4UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand4LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand4LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand5UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand5UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand5LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand5LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand6UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand6UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand6LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand6LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand7UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand7UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand7LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand7LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand8UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand8UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand8LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand8LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand9UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand9UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand2AttBand9LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand2AttBand9LowerLimit;
        #endregion UWBand2 calibration data

        #region UWBand3 calibration data
        /// <summary>
        /// UWBand3 has the same 20 data and handler pairs, in the same order of attenuator band,
        /// then upper limit before lower limit.
        /// </summary>
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand0UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand0UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand0LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand0LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand1UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand1UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand1LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand1LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand2UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand2UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand2LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand2LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand3UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand3UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand3LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand3LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand4UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand4UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand4LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand4LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand5UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand5UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand5LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand5LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand6UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand6UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand6LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand6LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand7UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand7UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand7LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand7LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand8UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand8UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand8LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand8LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand9UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand9UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand3AttBand9LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand3AttBand9LowerLimit;
        #endregion UWBand3 calibration data

        #region UWBand4 calibration data
        /// <summary>
        /// UWBand4 is the highest band declared, so band numbers 0 to 4 each have a set of fields
        /// and a band number of 5 or more has none here.
        /// </summary>
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand0UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand0UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand0LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand0LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand1UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand1UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand1LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand1LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand2UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand2UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand2LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand2LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand3UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand3UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand3LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand3LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand4UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand4UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand4LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand4LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand5UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand5UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand5LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand5LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand6UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand6UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand6LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand6LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand7UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand7UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand7LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand7LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand8UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand8UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand8LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand8LowerLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand9UpperLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand9UpperLimit;
        static private CalibrationDataInfo m_TGCalDataOfUWBand4AttBand9LowerLimit;
        static private BasicCalFile.ItemChangedEventHandler sm_TGCalDataOfUWBand4AttBand9LowerLimit;
        #endregion UWBand4 calibration data

        /// <summary>
        /// Three temperature coefficient sets for low, normal and high temperature, each paired
        /// with a handler as the calibration limits are. These three are static and shared, while
        /// m_TGTemperatureCoefficientOfCurrent is held per instance.
        /// </summary>
        static private TemperatureCoefficient m_TGTemperatureCoefficientsOfLowTemperature;
        static private BasicCalFile.ItemChangedEventHandler sm_TGTemperatureCoefficientsOfLowTemperature;
        static private TemperatureCoefficient m_TGTemperatureCoefficientsOfNormalTemperature;
        static private BasicCalFile.ItemChangedEventHandler sm_TGTemperatureCoefficientsOfNormalTemperature;
        static private TemperatureCoefficient m_TGTemperatureCoefficientsOfHighTemperature;
        static private BasicCalFile.ItemChangedEventHandler sm_TGTemperatureCoefficientsOfHighTemperature;

        /// <summary>
        /// Tracking Generator Temperature Coefficient 
        /// </summary>
        static private BasicCalFile.ItemChangedEventHandler sm_TGTemperatureCoefficient;
        /// <summary>
        /// Unlike the calibration handlers, sm_TGSettleTime and sm_TGMinSweepTime have no static
        /// data field with the same suffix; their names line up instead with the per-instance
        /// settle time fields and m_TGMinSweepTime.
        /// </summary>
        static private BasicCalFile.ItemChangedEventHandler sm_TGSettleTime;
        /// <summary>
        /// The last static handler. Like every static field above it, it is null until assigned,
        /// and any value stored in it is shared by all instances.
        /// </summary>
        static private BasicCalFile.ItemChangedEventHandler sm_TGMinSweepTime;

        #endregion Variables
    }
}
