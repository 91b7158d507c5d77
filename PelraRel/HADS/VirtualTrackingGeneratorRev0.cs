/*
 * Drives a virtual tracking generator through a CAL source hardware object. Bind fetches that
 * object and subscribes to temperature-coefficient calibration files. Init then loads delay clocks
 * and calibration points through it. InitializeFullSweep turns each internal TG segment into
 * evenly spaced configuration points carrying PLL, delay clock, temperature correction, DAC and
 * attenuator values, and SetupSweep levels their edge attenuators and writes them to the hardware.
 * The low, normal and high coefficient objects are static and shared by all instances, while the
 * current coefficient list belongs to each instance and is rebuilt row by row by a
 * calibration-file callback.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Xml.Serialization;

namespace HADS
{
    using SigAcq;
    using CALSourceEnums;
    using AlignDataFactory = PelraRel.SAPhysics.AlignData.AlignDataFactory;
    using BasicCalFile = PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
    using CalFiles = PelraRel.SAPhysics.AlignData.CalFiles;

    public class VirtualTrackingGeneratorRev0 : HADS.TrackingGeneratorLite
    {
        #region const defined in logic design
        /// <summary>
        /// How many leading VTG frequency breaks CalculateFrequencyCapability scans for each
        /// frequency option.
        /// </summary>
        private const int VTGBandNumber_OptionT03 = 16;
        private const int VTGBandNumber_OptionT07 = 17;
        private const int VTGBandNumber_OptionT13 = 18;
        private const int VTGBandNumber_OptionT26 = 20;
        #endregion

        #region private fields
        private double m_FreqOffset = 0.0;
        private bool m_ZeroSpanFlag = false;
        /// <summary>
        /// Filled by Init from calibration data. If no data is returned it keeps its previous
        /// value, and while it is null GetCalData leaves DAC and attenuator untouched.
        /// </summary>
        public  CalibrationPoint[] m_VTGCalPoints;
        /// <summary>
        /// Set by Bind, and null when the hardware found is not a CALSourceRev2; the
        /// hardware-facing members here all read through it.
        /// </summary>
        public CALSourceRev2 m_CALSource;
        /// <summary>
        /// Loaded by Init and dereferenced by GetDelayClock, so Init must run before
        /// InitializeFullSweep.
        /// </summary>
        private DelayClock m_DelayClock;
        /// <summary>
        /// Static, so one set of low, normal and high coefficients is shared by every instance; the
        /// first constructor that finds it null creates it.
        /// </summary>
        private static TemperatureCoefficient m_VTGTemperatureCoefficientsOfLowTemperature;
        /// <summary>
        /// Each sm_ field keeps the delegate most recently subscribed by Bind.
        /// </summary>
        private static BasicCalFile.ItemChangedEventHandler sm_VTGTemperatureCoefficientsOfLowTemperature;
        private static TemperatureCoefficient m_VTGTemperatureCoefficientsOfNormalTemperature;
        private static BasicCalFile.ItemChangedEventHandler sm_VTGTemperatureCoefficientsOfNormalTemperature;
        private static TemperatureCoefficient m_VTGTemperatureCoefficientsOfHighTemperature;
        private static BasicCalFile.ItemChangedEventHandler sm_VTGTemperatureCoefficientsOfHighTemperature;
        private static BasicCalFile.ItemChangedEventHandler sm_VTGTemperatureCoefficient;
        /// <summary>
        /// FrequencyPoint entries (frequency, delta DAC) built by
        /// VTGTemperatureCoefficientRowChanged and read by GetTemperatureCoefficient.
        /// </summary>
        private ArrayList m_VTGTemperatureCoefficientOfCurrent;
        #endregion

        #region public properties
        public bool ZeroSpanFlag
        {
            get { return m_ZeroSpanFlag; }
            set { m_ZeroSpanFlag = value;}
        }

        // Required by capability call.
        public double[] VTGFrequencyBreaks
        {
            get { return m_CALSource.CALSourceFrequencyBreaks; }
        }

        // Required by alignment and attenuator capability calls.
        public double[] VTGAmplitudeBreaks
        {
            get { return m_CALSource.CALSourceAmplitudeBreaks; }
        }

        public override double FreqOffset
        {
            get { return m_FreqOffset; }
            set 
            {
                m_FreqOffset = value;   
            }
        }

        /// <summary>
        /// Only a changed value is stored, and it reaches the hardware only while the internal TG
        /// state is on.
        /// </summary>
        public override bool InternalTGRFOn
        {
            get { return m_InternalTGRFOn; }
            set
            {
                if (m_InternalTGRFOn != value)
                {
                    m_InternalTGRFOn = value;
                    if (m_InternalTGState)
                    {
                        m_CALSource.TrackingGeneratorRFOn = m_InternalTGRFOn;
                    }
                }
            }
        }

        public override int AttenuatorValue // only every 5 dB is legal
        {
            get { return m_AttenuatorValue; }
            set
            {
                if (m_AttenuatorValue != value)
                {
                    m_AttenuatorValue = value;
                    // Values above 35 are clamped to 35. The dB value maps to hardware index 7 -
                    // value / 5 with integer division: 35 gives 0, 20 gives 3, 0 gives 7, and 12
                    // gives 5 just like 10. Hardware is written only while both TG state and RF
                    // are on.
                    if (m_AttenuatorValue > 35)
                        m_AttenuatorValue = 35; // +40 not computed since lowest VTG atten value == 35
                    if (m_InternalTGState && m_InternalTGRFOn)
                    {
                        m_CALSource.AttenuatorValue = (HADS.CALSourceEnums.AttenuatorEnum)((
                            7 - m_AttenuatorValue / 5));
                    }
                }
            }
        }

        public ArrayList TGTemperatureCoefficientOfCurrent
        {
            get { return m_VTGTemperatureCoefficientOfCurrent; }
        }

        /// <summary>
        /// These getters return the static objects, so every instance sees the same coefficients.
        /// </summary>
        public override TemperatureCoefficient TGTemperatureCoefficientsOfLowTemperature
        {
            get { return m_VTGTemperatureCoefficientsOfLowTemperature; }
        }

        public override TemperatureCoefficient TGTemperatureCoefficientsOfNormalTemperature
        {
            get { return m_VTGTemperatureCoefficientsOfNormalTemperature; }
        }

        public override TemperatureCoefficient TGTemperatureCoefficientsOfHighTemperature
        {
            get { return m_VTGTemperatureCoefficientsOfHighTemperature; }
        }

        #endregion

        #region constructor
        /// <summary>
        /// Starts at 35 dB attenuation, 1001 points per segment and zero offset. The static
        /// coefficient objects are created only if no earlier instance made them, so later
        /// instances reuse them.
        /// </summary>
        public VirtualTrackingGeneratorRev0()
        {
            m_ZeroSpanFlag = false;
            m_AttenuatorValue = 35;
            m_MaxSweepPointsPerSegment = 1001;
            m_FreqOffset = 0;

            if (m_VTGTemperatureCoefficientsOfLowTemperature == null)
            {
                m_VTGTemperatureCoefficientsOfLowTemperature = new TemperatureCoefficient();
            }
            if (m_VTGTemperatureCoefficientsOfNormalTemperature == null)
            {
                m_VTGTemperatureCoefficientsOfNormalTemperature = new TemperatureCoefficient();
            }
            if (m_VTGTemperatureCoefficientsOfHighTemperature == null)
            {
                m_VTGTemperatureCoefficientsOfHighTemperature = new TemperatureCoefficient();
            }
            if (m_VTGTemperatureCoefficientOfCurrent == null)
            {
                m_VTGTemperatureCoefficientOfCurrent = new ArrayList();
            }
        }
        #endregion

        #region public methods from TrackingGeneratorLite

        /// <summary>
        /// Returns the VTG breaks that fall inside the user span, compared with FreqOffset added
        /// and returned with it removed. The first option found in the order T26, T13, T07, T03
        /// sets how many breaks are scanned, and T26's count is also the default.
        /// VTGFrequencyBreaks must hold at least that many entries and needs Bind.
        /// </summary>
        public override double[] CalculateFrequencyCapability()
        {
            int bandNumber;
            bool start = false;
            bool end = false;
            ArrayList tmpBreaks = new ArrayList();
            PathModelOptions model_options = PathModelOptions.Instance;

            if (model_options.IsOption("T26"))
            {
                bandNumber = VTGBandNumber_OptionT26;
            }
            else if (model_options.IsOption("T13"))
            {
                bandNumber = VTGBandNumber_OptionT13;
            }
            else if (model_options.IsOption("T07"))
            {
                bandNumber = VTGBandNumber_OptionT07;
            }
            else if (model_options.IsOption("T03"))
            {
                bandNumber = VTGBandNumber_OptionT03;
            }
            else  // default case
            {
                bandNumber = VTGBandNumber_OptionT26; //VCO T26
            }
            // A break is kept from the first one at or above start + offset, up to but not
            // including the first one above stop + offset. For breaks 0, 1, 2, 3 GHz, offset 0 and
            // a 0.5–2 GHz span, 1 GHz opens the range, 2 GHz is kept and 3 GHz closes it, giving
            // {1 GHz, 2 GHz}.
            for (int index = 0; index < bandNumber; index++)
            {
                if (start == false)
                {
                    if (VTGFrequencyBreaks[index] >= (UserStartCenterFreq + FreqOffset))
                    {
                        start = true;
                    }
                }
                if (end == false)
                {
                    if (VTGFrequencyBreaks[index] > (UserStopCenterFreq + FreqOffset))
                    {
                        end = true;
                    }
                }
                if (start && !(end))
                {
                    tmpBreaks.Add(VTGFrequencyBreaks[index] - FreqOffset);
                }
            }
            return (double[])tmpBreaks.ToArray(typeof(double));
        }

        public override double[] CalculateAttenuatorCapability()
        {
            return VTGAmplitudeBreaks;
        }

        /// <summary>
        /// Each call adds one more handler to every calibration file found and overwrites the
        /// static handler fields; files that are not found are skipped.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            // bind to VTG hardware
            m_CALSource = hwMgr.GetHardware("CALSource") as CALSourceRev2;

            // Attached alignment callback methods
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("VTGTemperatureCoefficientsOfLowTemperature") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += sm_VTGTemperatureCoefficientsOfLowTemperature = new BasicCalFile.ItemChangedEventHandler(
                    VTGTemperatureCoefficientsOfLowTemperatureRowChanged);
            }

            calFile = AlignDataFactory.Instance.GetCalFile("VTGTemperatureCoefficientsOfNormalTemperature") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += sm_VTGTemperatureCoefficientsOfNormalTemperature = new BasicCalFile.ItemChangedEventHandler(
                    VTGTemperatureCoefficientsOfNormalTemperatureRowChanged);
            }

            calFile = AlignDataFactory.Instance.GetCalFile("VTGTemperatureCoefficientsOfHighTemperature") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += sm_VTGTemperatureCoefficientsOfHighTemperature = new BasicCalFile.ItemChangedEventHandler(
                    VTGTemperatureCoefficientsOfHighTemperatureRowChanged);
            }

            calFile = AlignDataFactory.Instance.GetCalFile("VTGTemperatureCoefficient") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += sm_VTGTemperatureCoefficient = new BasicCalFile.ItemChangedEventHandler(
                    VTGTemperatureCoefficientRowChanged);
            }
        }

        /// <summary>
        /// Must follow Bind, because calibration data is read through m_CALSource.
        /// </summary>
        public override void Init()
        {

            m_DelayClock = GetDelayClcokFromFile("VTGDelayClock");

            ArrayList calPoints = GetCalDataFromFile("VTGCalibrationData");
            if (calPoints != null)
            {
                m_VTGCalPoints = (CalibrationPoint[])calPoints.ToArray(typeof(CalibrationPoint));
            }
            
        }

        /// <summary>
        /// Acts only when the segment has both TG state and RF on. It uses the configuration points
        /// that InitializeFullSweep built for each internal TG segment, so that method must run
        /// first.
        /// </summary>
        public override void SetupSweep(SweepSegmentInfo segment)
        {
            try
            {
                if (segment.InternalTGState && segment.InternalTGRFOn)
                {
                    for (int index = 0; index < segment.InternalTGSegments.Count; index++)
                    {
                        ZeroSpanFlag = false;
                        InternalTGSegment tgSeg = (InternalTGSegment)segment.InternalTGSegments[index];
                        ConfigurationPoint[] configPoints = (ConfigurationPoint[])tgSeg.ConfigPoints.ToArray(typeof(ConfigurationPoint));

                        // Works inward from both ends while i < Length / 2. A point whose
                        // attenuator differs from its inner neighbour takes that neighbour's DAC,
                        // attenuator and temperature coefficient. For example, attenuators
                        // A,B,B,B,B,A become all B, but A,A,B,B becomes A,B,B,B and fails the
                        // check below.
                        for (int i = 0; i < configPoints.Length / 2; i++)
                        {
                            ConfigurationPoint leftConfigPoint = configPoints[i];
                            ConfigurationPoint rightConfigPoint = configPoints[i + 1];
                            if (leftConfigPoint.AttenuatorValue != rightConfigPoint.AttenuatorValue)
                            {
                                leftConfigPoint.DACValue = rightConfigPoint.DACValue;
                                leftConfigPoint.AttenuatorValue = rightConfigPoint.AttenuatorValue;
                                leftConfigPoint.TemperatureCoefficient = rightConfigPoint.TemperatureCoefficient;
                            }

                            ConfigurationPoint configPointFirst = configPoints[configPoints.Length - 1 - i];
                            ConfigurationPoint configPointSecond = configPoints[configPoints.Length - 2 - i];
                            if (configPointSecond.AttenuatorValue != configPointFirst.AttenuatorValue)
                            {
                                configPointFirst.DACValue = configPointSecond.DACValue;
                                configPointFirst.AttenuatorValue = configPointSecond.AttenuatorValue;
                                configPointFirst.TemperatureCoefficient = configPointSecond.TemperatureCoefficient;
                            }
                        }

                        // Once the edges are levelled, the first and last points must share one
                        // attenuator. Otherwise the segment is rejected, and the catch below logs
                        // and rethrows the error.
                        if (configPoints[0].AttenuatorValue == configPoints[configPoints.Length - 1].AttenuatorValue)
                        {
                            // Only the first point is written directly; the whole array goes to
                            // the controller afterwards.
                            ConfigurationPoint currentPoint = configPoints[0];
                            if (tgSeg.InternalTGState && tgSeg.InternalTGRFOn)
                            {
                                InternalTGRFOn = tgSeg.InternalTGRFOn;

                                if (!ZeroSpanFlag)
                                {
                                    m_CALSource.DoublerMode = currentPoint.DoublerMode;
                                    m_CALSource.SetPLLRegisterLatch(currentPoint.VCORegister); 
                                    m_CALSource.DividerMode = currentPoint.DividerMode;
                                }
                                // pre-configuration for the DAC
                                m_CALSource.DACValue = 3000;
                                m_CALSource.AttenuatorValue = AttenuatorEnum.Attenuator35dB;
                                // The DAC written is the calibrated value plus the temperature
                                // correction, e.g. 2000 + (-15) = 1985.
                                m_CALSource.DACValue = (currentPoint.DACValue + currentPoint.TemperatureCoefficient);
                                m_CALSource.AttenuatorValue = currentPoint.AttenuatorValue;

                                // Equal start and stop frequency means zero span, which
                                // ProgramTGController sends as mode 0 instead of 1.
                                ZeroSpanFlag = (tgSeg.InternalTGFrequencyStart == tgSeg.InternalTGFrequencyStop) ? true : false;

                                ProgramTGController(configPoints, ZeroSpanFlag);
                            }
                            
                        }
                        else
                        {
                            throw new Exception("Different attentuator value in all config points");
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is only logged to debug output, and the bare throw keeps the original
                // stack trace.
                Debug.Write("VirtualTrackingGeneratorRev0 SetupSweep");
                Debug.WriteLine(e.Message);
                throw;
            }

        }

        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            try
            {
                // Only the first segment's TG state decides whether config points are built for
                // the whole list. An empty list throws; the error is logged and rethrown.
                if (segments[0].InternalTGState && segments[0].InternalTGRFOn)
                {
                    // The base class runs before any configuration point is appended here.
                    base.InitializeFullSweep(segments);

                    foreach (SweepSegmentInfo segment in segments)
                    {
                        // One configuration point is appended per bucket, so each internal TG
                        // segment's list follows sweep order.
                        for (int j = 0; j < segment.InternalTGSegments.Count; j++)
                        {
                            InternalTGSegment currentInternalTG = (InternalTGSegment)segment.InternalTGSegments[j];
                            // Start and stop are shifted by the segment's frequency offset, and
                            // amplitude is ramped linearly across the buckets.
                            SweepPoint[] sweepPoints = CalculateSweepPoints(currentInternalTG.InternalTGFrequencyStart + currentInternalTG.InternalTGFrequencyOffset,
                                                              currentInternalTG.InternalTGFrequencyStop + currentInternalTG.InternalTGFrequencyOffset,
                                                              currentInternalTG.InternalTGAmplitudeStart,
                                                              currentInternalTG.InternalTGAmplitudeStop,
                                                              currentInternalTG.InternalTGBuckets);

                            //准备cs583a寄存器值 doublerMode,dividerMode
                            double centerFrequency = currentInternalTG.InternalTGFrequencyOffset + ((currentInternalTG.InternalTGFrequencyStart + currentInternalTG.InternalTGFrequencyStop) / 2);
                            // Doubler and divider modes come once from the offset center frequency
                            // and apply to every bucket of the segment. For example, offset 0 and
                            // 1–3 GHz gives a 2 GHz center.
                            bool doublerMode = m_CALSource.GetDoublerMode(centerFrequency);
                            DividerModeEnum dividerMode = m_CALSource.GetDividerMode(centerFrequency);

                            //准备每个bucket内的DAC值和Attenuator
                            for (int index = 0; index < currentInternalTG.InternalTGBuckets; index++)
                            {
                                SweepPoint currentSweepPoint = sweepPoints[index];
                                ConfigurationPoint configPoint = new ConfigurationPoint();

                                configPoint.Frequency = currentSweepPoint.Frequency;
                                configPoint.Amplitude = currentSweepPoint.Amplitude;
                                configPoint.DividerMode = dividerMode;
                                configPoint.DoublerMode = doublerMode;
                                configPoint.VCOFrequency = configPoint.GetVCOFrequency(configPoint.Frequency, configPoint.DividerMode, configPoint.DoublerMode);
                                // The PLL register is built from the CAL source setting for this
                                // VCO frequency and the R2 value the new point already holds.
                                configPoint.VCORegister = configPoint.GetPllRegisterData(
                                                                                        (uint)(int)m_CALSource.GetCurrentSetting(configPoint.VCOFrequency),
                                                                                        configPoint.VCORegister.R2,
                                                                                        configPoint.VCOFrequency);
                                // Equal offset start and stop give the zero-span delay clock for
                                // every bucket of the segment.
                                bool zeroSpan = (currentInternalTG.InternalTGFrequencyOffset + currentInternalTG.InternalTGFrequencyStart
                                                == currentInternalTG.InternalTGFrequencyOffset + currentInternalTG.InternalTGFrequencyStop) ? true : false;
                                

                                configPoint.DelayClock = GetDelayClock(zeroSpan, configPoint.Frequency);
                                // Gives 0 unless the gain switch is on and the frequency lies
                                // within the current coefficient list.
                                configPoint.TemperatureCoefficient = GetTemperatureCoefficient(
                                    InternalTGTemperatureGainSwitch,
                                    TGTemperatureCoefficientOfCurrent,
                                    configPoint.Frequency);

                                // With no calibration data, or a frequency outside it, DAC and
                                // attenuator are not set here.
                                GetCalData(m_VTGCalPoints, configPoint, currentInternalTG);
                                currentInternalTG.ConfigPoints.Add(configPoint);
                            }
                        }
                    }
                }
                else
                {
                    // When the first segment is off, only its RF state is passed on and no
                    // configuration points are built.
                    InternalTGRFOn = segments[0].InternalTGRFOn;
                }
            }
            catch (Exception e)
            {
                Debug.Write("VirtualTrackingGeneratorRev0 InitializeFullSweep");
                Debug.WriteLine(e.Message);
                throw;
            }
        }

        public override void SetupInterruptRegister()
        {
            // Both interrupt members pass straight to the CAL source, so Bind must have run.
            m_CALSource.SetupInterruptRegister();
        }

        /// <summary>
        /// Handles a control port interrupt.  This is from the data ready line
        /// </summary>
        public override void StatusInterrupt(object obj, EventArgs ev)
        {
            m_CALSource.StatusInterrupt(obj, ev);
        }


        /// <summary>
        // get the DAC value through current config point
        /// </summary>
        /// <param name="calPoints">calibrationPoints, store all cal data</param>
        /// <param name="configPoint">ConfigurationPoint, store frequency,amplitude,attenuator value,and will fill field : DACValue.</param>
        /// <param name="tgSegment">Internal Tracking generator Segment, store all configpoints,contain amplitude (start,stop) and frequency</param> 
        public void GetCalData(CalibrationPoint[] calPoints, ConfigurationPoint configPoint, InternalTGSegment tgSegment)
        {
            // Finds the interval [f(i), f(i+1)) that holds the point's frequency. For each end it
            // picks the amplitude point covering the segment's whole amplitude range, then
            // interpolates the DAC linearly in frequency. A frequency below the first or at or
            // above the last calibration frequency matches no interval and leaves the point
            // unchanged.
            if (calPoints != null)
            {
                for (int i = 0; i < calPoints.Length - 1; i++)
                {
                    double lowerFrequency = calPoints[i].Frequency;
                    double upperFrequency = calPoints[i + 1].Frequency;
                    if (configPoint.Frequency >= lowerFrequency && configPoint.Frequency < upperFrequency)
                    {
                        CalibrationPoint left = calPoints[i];
                        CalibrationPoint right = calPoints[i + 1];

                        AmplitudePoint amplitudePointLeft = GetAmplitudePoint(left, tgSegment);
                        AmplitudePoint amplitudePointRight = GetAmplitudePoint(right, tgSegment);

                        // For calibration at 1 and 2 GHz with DAC 1000 and 2000, a point at 1.25
                        // GHz gets 2000 - 0.75e9 × 1000 / 1e9 = 1250, truncated toward zero by the
                        // int cast.
                        int dacValueLeft = GetDACValue(configPoint.Amplitude, amplitudePointLeft);
                        int dacValueRight = GetDACValue(configPoint.Amplitude, amplitudePointRight);

                        // use frequency to calculate dac value
                        configPoint.DACValue = dacValueRight-(int)((upperFrequency - configPoint.Frequency) * ((dacValueRight - dacValueLeft) / (upperFrequency - lowerFrequency)));

                        // bigger one would be the value to be set
                        AttenuatorEnum attenuatorValueOfAmplitude1 = GetAttenuatorValue(configPoint.Amplitude, amplitudePointLeft);
                        AttenuatorEnum attenuatorValueOfAmplitude2 = GetAttenuatorValue(configPoint.Amplitude, amplitudePointRight);

                        // Equal attenuators on both sides are kept; otherwise enum value 0 is
                        // stored.
                        configPoint.AttenuatorValue = (attenuatorValueOfAmplitude1 == attenuatorValueOfAmplitude2) ? attenuatorValueOfAmplitude1 : 0;
                    }
                }
            }
        }

        /// <summary>
        /// get TemperatureCoefficient for current frequency from all frequency points
        /// </summary>
        /// <param name="TGTemperatureGainSwitch"> Enable or disable temperature gain swith,it's not set by this method. </param>
        /// <param name="temperatureCoefficients">all frequency points.</param>
        /// <param name="frequency">current frequency</param>
        public int GetTemperatureCoefficient(bool TGTemperatureGainSwitch, ArrayList temperatureCoefficients, double frequency)
        {
            // Interpolates DeltaDACValue piecewise-linearly between neighbouring points in list
            // order. The first interval includes both ends and later ones exclude their lower end,
            // so a shared boundary takes the lower interval's value. Outside the points, or with
            // the switch off, the result is 0. For example, (1 GHz, 10) and (2 GHz, 20) give 15 at
            // 1.5 GHz.
            int temperatureCoefficientValue = 0;
            if (TGTemperatureGainSwitch)
            {
                FrequencyPoint[] points = (FrequencyPoint[])temperatureCoefficients.ToArray(typeof(FrequencyPoint));
                for (int i = 0; i < points.Length - 1; i++)
                {
                    if (i == 0)
                    {
                        if (frequency >= points[i].Frequency && frequency <= points[i + 1].Frequency)
                        {
                            temperatureCoefficientValue = (int)(points[i].DeltaDACValue
                                + (points[i + 1].DeltaDACValue - points[i].DeltaDACValue) * ((frequency - points[i].Frequency) / (points[i + 1].Frequency - points[i].Frequency)));
                        }
                    }
                    else
                    {
                        if (frequency > points[i].Frequency && frequency <= points[i + 1].Frequency)
                        {
                            temperatureCoefficientValue = (int)(points[i].DeltaDACValue
                                + (points[i + 1].DeltaDACValue - points[i].DeltaDACValue) * ((frequency - points[i].Frequency) / (points[i + 1].Frequency - points[i].Frequency)));
                        }
                    }
                }
            }
            return temperatureCoefficientValue;
        }




        #endregion

        #region private methods
        /// <summary>
        /// program the TG controller with all config points
        ///</summary> 
        private void ProgramTGController(ConfigurationPoint[] configPoints,bool zeroSpanFlag)
        {
            byte tgMode = zeroSpanFlag ? (byte)0 : (byte)1;//0 == zero span;1 == sweep;

            m_CALSource.Config(configPoints, tgMode);
        }


        /// <summary>
        /// get the DAC value
        /// </summary> 
        private int GetDACValue(double amplitude, AmplitudePoint currentAmplitudePoint)
        {
            // Goes linearly from LowerDACValue at LowerAmplitude to UpperDACValue at
            // UpperAmplitude, and throws outside that range. Amplitudes -30 and -10 with DACs 1000
            // and 3000 give 2000 at -20.
            int DACValue = 0;
            if (amplitude <= currentAmplitudePoint.UpperAmplitude && amplitude >= currentAmplitudePoint.LowerAmplitude)
            {
                DACValue = (int)(currentAmplitudePoint.LowerDACValue - ((currentAmplitudePoint.LowerAmplitude - amplitude) * ((currentAmplitudePoint.LowerDACValue - currentAmplitudePoint.UpperDACValue) / (currentAmplitudePoint.LowerAmplitude - currentAmplitudePoint.UpperAmplitude))));
            }
            else
            {
                throw new Exception("Different amplitude point in method GetDACValue()");
            }
            return DACValue;
        }

        /// <summary>
        /// get VTG hardware's delay clock value.
        /// </summary> 
        private int GetDelayClock(bool zeroSpan, double currentFrequency)
        {
            // The starting 100 is always replaced. Exactly 50 MHz takes the below-50 MHz value,
            // and zero span overrides both.
            int delayClock = 100;
            if (zeroSpan)
            {
                delayClock = m_DelayClock.DelayClockForZeroSpan;
            }
            else
            {
                if (currentFrequency > 50.0e6)
                {
                    delayClock = m_DelayClock.DelayClockForUpon50MHz;
                }
                else
                {
                    delayClock = m_DelayClock.DelayClockForBelow50MHz;
                }
            }
            return delayClock;
        }

        /// <summary>
        /// get VTG hardware's attenuatorValue;
        /// </summary> 
        private AttenuatorEnum GetAttenuatorValue(double amplitude, AmplitudePoint currentAmplitudePoint)
        {
            // Uses the same dB-to-index mapping as the AttenuatorValue setter, so 20 maps to 3. An
            // out-of-range amplitude throws, so InvalidValue is never returned.
            AttenuatorEnum attenuatorValue = AttenuatorEnum.InvalidValue;
            if (amplitude <= currentAmplitudePoint.UpperAmplitude && amplitude >= currentAmplitudePoint.LowerAmplitude)
            {
                attenuatorValue = (AttenuatorEnum)((7 - currentAmplitudePoint.AttenuatorValue / 5));
            }
            else
            {
                throw new Exception("Different amplitude point in method GetAttenuatorValue()");
            }
            return attenuatorValue;
        }

        /// <summary>
        /// get current amplitude point from all cal data.
        /// </summary> 
        private AmplitudePoint GetAmplitudePoint(CalibrationPoint calibrationPoint, InternalTGSegment internalTgSegment)
        {

            // The first amplitude point whose range holds both the start and stop amplitude wins.
            // If none does, a newly constructed AmplitudePoint is returned, and GetDACValue and
            // GetAttenuatorValue then throw unless the amplitude fits its range.
            AmplitudePoint amplitudePoint = new AmplitudePoint();
            AmplitudePoint[] points = (AmplitudePoint[])calibrationPoint.AmplitudePoints.ToArray(typeof(AmplitudePoint));
            for (int i = 0; i < points.Length; i++)
            {
                AmplitudePoint p = points[i];
                if ((internalTgSegment.InternalTGAmplitudeStart <= p.UpperAmplitude &&
                    internalTgSegment.InternalTGAmplitudeStart >= p.LowerAmplitude) &&
                    (internalTgSegment.InternalTGAmplitudeStop <= p.UpperAmplitude &&
                    internalTgSegment.InternalTGAmplitudeStop >= p.LowerAmplitude))
                {
                    amplitudePoint = p;
                    break;
                }

            }

            return amplitudePoint;
        }

        private SweepPoint[] CalculateSweepPoints(double StartFrequency, double StopFrequency, double StartAmplitude, double StopAmplitude, int Points)
        {
            SweepPoint point;
            SweepPoint[] Result;
            ArrayList Temp = new ArrayList();
            double FreqStep = 0;
            double AmptStep = 0;

            // Points are spaced evenly and include both ends, e.g. 100 to 200 MHz with 5 points
            // gives 100, 125, 150, 175 and 200 MHz. One point yields only the start values, and
            // zero or fewer points yield an empty array.
            if (Points > 1)
            {
                FreqStep = (StopFrequency - StartFrequency) / (Points - 1);
                AmptStep = (StopAmplitude - StartAmplitude) / (Points - 1);
            }
            for (int i = 0; i < Points; i++)
            {
                point = new SweepPoint(StartFrequency + (i * FreqStep), StartAmplitude + (i * AmptStep));
                Temp.Add(point);
            }
            Result = (SweepPoint[])Temp.ToArray(typeof(HADS.SweepPoint));

            return Result;
        }

        private ArrayList GetCalDataFromFile(string calFileName)
        {
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile(calFileName) as BasicCalFile;
            // Needs m_CALSource from Bind, which parses the file contents.
            return m_CALSource.GetCalDataFromFile(2019, calFile);
        }

        private DelayClock GetDelayClcokFromFile(string calFileName)
        {
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile(calFileName) as BasicCalFile;
            DelayClock delayClock = new DelayClock();
            // The file's first three entries are the zero-span, above-50 MHz and at-or-below-50
            // MHz delay clocks, in that order.
            delayClock.DelayClockForZeroSpan = (int)calFile[0];
            delayClock.DelayClockForUpon50MHz = (int)calFile[1];
            delayClock.DelayClockForBelow50MHz = (int)calFile[2];
            return delayClock;
        }

        #region Alignment Callback methods

        /// <summary>
        /// The low, normal and high callbacks each pass the changed row to
        /// GetTemperatureCoefficientRowChanged with their matching static coefficient object.
        /// </summary>
        private void VTGTemperatureCoefficientsOfLowTemperatureRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
        {
            GetTemperatureCoefficientRowChanged(m_VTGTemperatureCoefficientsOfLowTemperature, e);
        }

        private void VTGTemperatureCoefficientsOfNormalTemperatureRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
        {
            GetTemperatureCoefficientRowChanged(m_VTGTemperatureCoefficientsOfNormalTemperature, e);
        }

        private void VTGTemperatureCoefficientsOfHighTemperatureRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
        {
            GetTemperatureCoefficientRowChanged(m_VTGTemperatureCoefficientsOfHighTemperature, e);
        }

        private void VTGTemperatureCoefficientRowChanged(object sender, CalFiles.CalFileChangedEventArgs e)
        {
            Int32 index = e.Index;
            Double value = e.Value;
            // Rows are expected in ascending index order. Row 1 clears the list so a full reload
            // rebuilds it, and row 0 is skipped.
            if (index == 1)
            {
                m_VTGTemperatureCoefficientOfCurrent.Clear();
            }
            if (index > 0)  // we ignore the 0th cal constant in tgCoefficients cal file.
            {
                /*
                 * The array size in .xml file is "2021", but actually it's 1010 element,   
                 * There are 1010 pairs,every pair has a frequencyPoint's 
                 * value and temperatureCoefficientValue,  
                 */
                FrequencyPoint currentFrequencyPoint;
                // From row 1 on, odd rows carry a pair's frequency and even rows its delta DAC:
                // row 1 is pair 0 frequency, row 2 pair 0 delta, row 3 pair 1 frequency.
                UInt32 currentFrequencyPointIndex = (UInt32)(index - 1) / 2;
                UInt32 currentDeltaValueIndex = (UInt32)(index - 1) % 2;

                if (currentDeltaValueIndex == 0)
                {
                    // A frequency row appends a new point unless its pair is already last in the
                    // list, in which case that point is reused. After row 1 the list holds one
                    // point, so row 3 (pair 1) appends a second. A delta row whose pair was never
                    // added throws on the list index.
                    if (currentFrequencyPointIndex != m_VTGTemperatureCoefficientOfCurrent.Count - 1)
                    {
                        currentFrequencyPoint = new FrequencyPoint();
                        m_VTGTemperatureCoefficientOfCurrent.Add(currentFrequencyPoint);
                    }
                    else
                    {
                        currentFrequencyPoint = (FrequencyPoint)m_VTGTemperatureCoefficientOfCurrent[(Int32)currentFrequencyPointIndex];
                    }
                }
                else
                {
                    currentFrequencyPoint = (FrequencyPoint)m_VTGTemperatureCoefficientOfCurrent[(Int32)currentFrequencyPointIndex];
                }
                switch (currentDeltaValueIndex)
                {
                    case 0:
                        currentFrequencyPoint.Frequency = value;
                        break;
                    case 1:
                        currentFrequencyPoint.DeltaDACValue = value;
                        break;
                    default:
                        break;
                }
            }
        }        
        #endregion
        #endregion
    }
}
