/*
 * Plans and loads the internal tracking generator's part of a swept measurement, and defines the
 * data types that hold its calibration values. PreviewFullSweep turns the LO segments of each
 * sweep segment into generator sub-segments. It takes their amplitudes, bucket counts and sweep
 * times from the user's start and stop center frequency and amplitude. InitializeFullSweep then
 * applies each LO segment and, for data-acquisition ones, the first stored sub-segment, so the
 * preview must run first. GetTemperatureCoefficientRowChanged rebuilds a TemperatureCoefficient
 * from calibration-file rows, one value per call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Holds generator settings in protected fields behind virtual properties. Delay, offset and
    /// capability members return zero or empty defaults here, and the hardware-facing overrides do
    /// nothing, until a subclass replaces them.
    /// </summary>
    public abstract class TrackingGeneratorLite : SweptLogicalMeasHW
    {
        #region fields
        protected bool m_InternalTGRFOn;
        protected bool m_InternalTGState;
        protected bool m_InternalTGTemperatureGainSwitch;
        protected int m_AttenuatorValue;
        /// <summary>
        /// Starts at -1, the same starting value InternalTGInformation uses for its band lock.
        /// </summary>
        protected int m_InternalTGBandLock;
        /// <summary>
        /// Has only a getter below, so only a subclass can change it, through this field.
        /// </summary>
        protected int m_MaxSweepPointsPerSegment;
        protected TrackingGeneratorEnums.FrequencyBandEnum m_FrequencyBand;
        #endregion
        #region properties

        /// <summary>
        /// This property and the other delay-time properties below return 0.0 and discard any
        /// assigned value unless a subclass overrides them.
        /// </summary>
        public virtual double TGDelayTimeOfStandardCableForRFBand0
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }
        public virtual double TGDelayTimeOfStandardCableForUWBand1
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }

        public virtual double TGDelayTimeOfStandardCableForUWBand2
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }

        public virtual double TGDelayTimeOfStandardCableForUWBand3
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }

        public virtual double TGDelayTimeOfStandardCableForUWBand4
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }

        public virtual double TGDelayTimeOfDUTForRFBand0
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }

        public virtual double TGDelayTimeOfDUTForUWBand1
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }
        public virtual double TGDelayTimeOfDUTForUWBand2
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }
        public virtual double TGDelayTimeOfDUTForUWBand3
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }
        public virtual double TGDelayTimeOfDUTForUWBand4
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }

        /// <summary>
        /// Each read builds a new, empty TemperatureCoefficient, so changes made to one result are
        /// not seen by the next read of this or the other two coefficient properties.
        /// </summary>
        public virtual TemperatureCoefficient TGTemperatureCoefficientsOfLowTemperature
        {
            get
            {
                return new TemperatureCoefficient();
            }
        }
        public virtual TemperatureCoefficient TGTemperatureCoefficientsOfNormalTemperature
        {
            get
            {
                return new TemperatureCoefficient();
            }
        }
        public virtual TemperatureCoefficient TGTemperatureCoefficientsOfHighTemperature
        {
            get
            {
                return new TemperatureCoefficient();
            }
        }

        public virtual int MaxSweepPointsPerSegment
        {
            get { return this.m_MaxSweepPointsPerSegment; }
        }

        public virtual bool InternalTGRFOn
        {
            get { return this.m_InternalTGRFOn; }
            set { this.m_InternalTGRFOn = value; }
        }

        public virtual bool InternalTGState
        {
            get { return this.m_InternalTGState; }
            set { this.m_InternalTGState = value; }
        }

        public virtual TrackingGeneratorEnums.FrequencyBandEnum FrequencyBand
        {
            get { return m_FrequencyBand; }
            set { m_FrequencyBand = value; }
        }

        public virtual int InternalTGBandLock
        {
            get { return m_InternalTGBandLock; }
            set { m_InternalTGBandLock = value; }
        }

        public virtual bool InternalTGTemperatureGainSwitch
        {
            get { return this.m_InternalTGTemperatureGainSwitch; }
            set { this.m_InternalTGTemperatureGainSwitch = value; }
        }

        /// <summary>
        /// PreviewFullSweep copies this value, and FreqOffset below, into every generator
        /// sub-segment it builds. With the base getters, each sub-segment gets 0.0.
        /// </summary>
        public virtual double ManualTrackDelayTime
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }

        public virtual int AttenuatorValue
        {
            get { return this.m_AttenuatorValue; }
            set { this.m_AttenuatorValue = value; }
        }

        public virtual double FreqOffset
        {
            get
            {
                return 0.0;
            }
            set
            { }
        }

        #endregion

        /// <summary>
        /// Starting values stay in place until a subclass or caller sets them. The frequency band
        /// starts as InvalidBand, and the temperature gain switch starts on.
        /// </summary>
        public TrackingGeneratorLite()
        {
            m_AttenuatorValue = 50;
            m_InternalTGRFOn = false;
            m_InternalTGState = false;
            m_InternalTGBandLock = -1;
            m_MaxSweepPointsPerSegment = 40001;
            m_InternalTGTemperatureGainSwitch = true;
            m_FrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.InvalidBand;
        }

        /// <summary>
        /// The base versions of Bind, Init, SetupSweep and Tune do nothing, so calling them on this
        /// class leaves the generator untouched.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {

        }

        public override void Init()
        {

        }

        public override void SetupSweep(double startFrequency, double stopFrequency, double sweepTime,
            int nBuckets)
        {

        }

        public override void Tune(double centerFrequency)
        {

        }

        public virtual void SetupInterruptRegister()
        {

        }

        public virtual void StatusInterrupt(Object obj, EventArgs ev)
        {

        }
        public virtual void SetupSweep(SweepSegmentInfo segment)
        {

        }

        /// <summary>
        /// Rebuilds the InternalTGSegments list of every sweep segment, adding entries for its LO
        /// segments. Equal user center frequencies with different amplitudes split the amplitude
        /// range at attenuator values. Equal frequencies with equal amplitudes give one flat
        /// sub-segment per LO segment. Different frequencies give amplitudes interpolated along the
        /// user's frequency-to-amplitude line. Errors are written to the debug output and not
        /// passed on.
        /// </summary>
        public virtual void PreviewFullSweep(IList<SweepSegmentInfo> segments)
        {
            // Sums the buckets given to sub-segments of every non-last sweep segment across the
            // whole call, so the last sweep segment can take the remainder.
            int NBucketsNonLastSegment = 0;
            try
            {
                for (int i = 0; i < segments.Count; i++)
                {
                    SweepSegmentInfo segment = segments[i];
                    // Clearing first means a repeated preview replaces the sub-segments instead of
                    // appending to them.
                    if (segment.InternalTGSegments != null)
                    {
                        segment.InternalTGSegments.Clear();
                    }
                    else
                    {
                        // This is caught at the end of the method. Segments before this one keep
                        // their new sub-segments, and segments after it are left as they were.
                        throw new Exception("TrackingGeneratorLite::PreviewFullSweep(); missing container");
                    }

                    for (int j = 0; j < segment.LOSegments.Count; j++)
                    {
                        LODataAcqSegment LOSec = (LODataAcqSegment)segment.LOSegments[j];
                        if (UserStartCenterFreq == UserStopCenterFreq)
                        {
                            if (UserStartCenterAmpl != UserStopCenterAmpl)
                            {
                                //当出现StartCenterFreq和StopCenterFreq相同的情况时，寻找衰减列表，进行分段；
                                double[] attenuatorValues = this.CalculateAttenuatorCapability();
                                // The list holds the start amplitude, the attenuator values
                                // strictly between start and stop, and the stop amplitude. With
                                // the base capability {0.0}, start -10 and stop 10 give {-10, 0,
                                // 10}, which is two sub-ranges. Start -10 and stop -5 give {-10,
                                // -5}, which is one.
                                ArrayList list = new ArrayList();
                                list.Add(UserStartCenterAmpl);
                                for (int m = 0; m < attenuatorValues.Length; m++)
                                {
                                    double atten = attenuatorValues[m];
                                    // Strict comparisons keep an attenuator value equal to either
                                    // end from being added twice.
                                    if (UserStartCenterAmpl < UserStopCenterAmpl)
                                    {
                                        if (atten > UserStartCenterAmpl && atten < UserStopCenterAmpl)
                                        {
                                            list.Add(atten);
                                        }
                                    }
                                    else if (UserStartCenterAmpl > UserStopCenterAmpl)
                                    {
                                        if (atten > UserStopCenterAmpl && atten < UserStartCenterAmpl)
                                        {
                                            list.Add(atten);
                                        }
                                    }
                                }
                                list.Add(UserStopCenterAmpl);
                                // For a falling range, sorting and then reversing puts the values
                                // in descending order. For example, {0, -10, -5} becomes {0, -5,
                                // -10}, so each pair runs from the start side toward the stop
                                // side.
                                if (UserStartCenterAmpl > UserStopCenterAmpl)
                                {
                                    list.Sort();
                                    list.Reverse();
                                }
                                double[] temp = (double[])list.ToArray(typeof(double));
                                //Segment个数比attenuatorValues.Length少1.
                                for (int p = 0; p < temp.Length - 1; p++)
                                {
                                    double d1 = temp[p];
                                    double d2 = temp[p + 1];
                                    // Sweep segment i takes only the i-th amplitude pair. If i is
                                    // not below the number of pairs, no sub-segment is added for
                                    // this LO segment.
                                    if (p == i)
                                    {
                                        InternalTGSegment tgSegment = new InternalTGSegment();
                                        tgSegment.InternalTGRFOn = segment.InternalTGRFOn;
                                        tgSegment.InternalTGState = segment.InternalTGState;
                                        tgSegment.InternalTGFrequencyStart = LOSec.TGStart;
                                        tgSegment.InternalTGFrequencyStop = LOSec.TGStop;
                                        tgSegment.InternalTGAmplitudeStart = d1;
                                        tgSegment.InternalTGAmplitudeStop = d2;
                                        //计算每个子段点数；最后一个子段是两个衰减量程中的循环间隔点；
                                        if (i != segments.Count - 1)
                                        {
                                            // The pair's share of the amplitude span sets the
                                            // bucket count, truncated to int. For a range from -10
                                            // to 0 and the pair (-10, -5), 1001 buckets give
                                            // (int)(1001 * 5 / 10) = 500. The sign cancels for
                                            // falling ranges, since both differences are negative.
                                            tgSegment.InternalTGBuckets = (int)(LOSec.NBuckets *
                                                       (tgSegment.InternalTGAmplitudeStop - tgSegment.InternalTGAmplitudeStart) / (UserStopCenterAmpl - UserStartCenterAmpl));
                                            NBucketsNonLastSegment += tgSegment.InternalTGBuckets;
                                        }
                                        else
                                        {
                                            // The last sweep segment takes what is left of its LO
                                            // segment's buckets. Continuing the example, 1001 -
                                            // 500 = 501.
                                            tgSegment.InternalTGBuckets = LOSec.NBuckets - NBucketsNonLastSegment;
                                        }
                                        //计算每个子段扫描时间；
                                        double InternalTGSweepTime_d = LOSec.NBuckets;
                                        double InternalTGSweepTime_n = tgSegment.InternalTGBuckets;
                                        // Sweep time is split in the same ratio as the buckets. A
                                        // segment sweep time of 1.001 s with 500 of 1001 buckets
                                        // gives 0.5 s.
                                        tgSegment.InternalTGSweepTime = segment.SweepTime * (InternalTGSweepTime_n / InternalTGSweepTime_d);
                                        tgSegment.ManualTrackDelayTime = this.ManualTrackDelayTime;
                                        tgSegment.InternalTGFrequencyOffset = FreqOffset;
                                        // The LO segment's RF band is cast to the route enum that
                                        // the sub-segment uses to set itself up.
                                        tgSegment.Apply((MixFreqBandRouteSelectEnum)LOSec.RFBand);
                                        segment.InternalTGSegments.Add(tgSegment);
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Equal amplitudes need no split, so one sub-segment covers the
                                // whole LO segment with the segment's full sweep time and buckets.
                                InternalTGSegment tgSegment = new InternalTGSegment();
                                tgSegment.InternalTGRFOn = segment.InternalTGRFOn;
                                tgSegment.InternalTGState = segment.InternalTGState;
                                tgSegment.InternalTGFrequencyStart = LOSec.TGStart;
                                tgSegment.InternalTGFrequencyStop = LOSec.TGStop;
                                tgSegment.InternalTGAmplitudeStart = UserStartCenterAmpl;
                                tgSegment.InternalTGAmplitudeStop = UserStopCenterAmpl;
                                tgSegment.InternalTGSweepTime = segment.SweepTime;
                                tgSegment.InternalTGBuckets = LOSec.NBuckets;
                                tgSegment.ManualTrackDelayTime = this.ManualTrackDelayTime;
                                tgSegment.InternalTGFrequencyOffset = FreqOffset;
                                tgSegment.Apply((MixFreqBandRouteSelectEnum)LOSec.RFBand);
                                segment.InternalTGSegments.Add(tgSegment);
                            }
                        }
                        //当出现StartCenterFreq和StopCenterFreq不相同的情况时, 则不分子段；
                        else
                        {
                            InternalTGSegment tgSegment = new InternalTGSegment();
                            tgSegment.InternalTGRFOn = segment.InternalTGRFOn;
                            tgSegment.InternalTGState = segment.InternalTGState;
                            tgSegment.InternalTGFrequencyStart = LOSec.TGStart;
                            tgSegment.InternalTGFrequencyStop = LOSec.TGStop;
                            // Evaluates the straight line through (UserStartCenterFreq,
                            // UserStartCenterAmpl) and (UserStopCenterFreq, UserStopCenterAmpl) at
                            // the sub-segment's start frequency. For example, with a start of 1
                            // GHz at -10 and a stop of 3 GHz at 0, a TGStart of 2 GHz gives -10 -
                            // 10 * (1 - 2) / 2 = -5.
                            tgSegment.InternalTGAmplitudeStart = UserStartCenterAmpl
                                - (UserStopCenterAmpl - UserStartCenterAmpl) * (UserStartCenterFreq - tgSegment.InternalTGFrequencyStart) /
                                (UserStopCenterFreq - UserStartCenterFreq);
                            tgSegment.InternalTGAmplitudeStop = UserStartCenterAmpl -
                                (UserStopCenterAmpl - UserStartCenterAmpl) * (UserStartCenterFreq - tgSegment.InternalTGFrequencyStop) /
                                (UserStopCenterFreq - UserStartCenterFreq);
                            // In this case the time comes from the LO segment's own TGSweepTime,
                            // not from the sweep segment's SweepTime.
                            tgSegment.InternalTGSweepTime = LOSec.TGSweepTime;
                            tgSegment.InternalTGBuckets = LOSec.NBuckets;
                            tgSegment.ManualTrackDelayTime = this.ManualTrackDelayTime;
                            tgSegment.InternalTGFrequencyOffset = FreqOffset;
                            tgSegment.Apply((MixFreqBandRouteSelectEnum)LOSec.RFBand);
                            segment.InternalTGSegments.Add(tgSegment);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so callers cannot tell a failed preview from a
                // finished one.
                Debug.Write("TrackingGeneratorLite PreviewFullSweep");
                Debug.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Writes the planned segments to the hardware. Every LO segment is applied, and only
        /// data-acquisition segments also apply a generator sub-segment. Exceptions are written to
        /// the debug output and passed on to the caller.
        /// </summary>
        public virtual void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            try
            {
                for (int i = 0; i < segments.Count; i++)
                {
                    SweepSegmentInfo segment = segments[i];
                    for (int j = 0; j < segment.LOSegments.Count; j++)
                    {
                        LODataAcqSegment LOSec = (LODataAcqSegment)segment.LOSegments[j];
                        // Each LO segment is applied before the generator sub-segment that is
                        // given it.
                        LOSec.Apply();
                        if (LOSec.SegmentType == SegmentType.DataAcq)
                        {
                            // Needs at least one entry in InternalTGSegments, as filled by
                            // PreviewFullSweep. Every data-acquisition LO segment of this sweep
                            // segment gets the first entry.
                            InternalTGSegment TGSec = (InternalTGSegment)segment.InternalTGSegments[0];
                            TGSec.Apply(LOSec);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Debug.Write("TrackingGeneratorLite InitializeFullSweep");
                Debug.WriteLine(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Does nothing in the base class.
        /// </summary>
        public virtual void PostPreviewFullSweep(SweepSegmentInfo[] segments)
        {
            ;
        }

        /// <summary>
        /// The base capability is one value, 0.0. In PreviewFullSweep this splits an amplitude
        /// range only when the range crosses zero.
        /// </summary>
        public virtual double[] CalculateAttenuatorCapability()
        {
            return new double[1];
        }

        /// <summary>
        /// Like the attenuator capability, the base version returns a single 0.0 entry.
        /// </summary>
        public virtual double[] CalculateFrequencyCapability()
        {
            return new double[1];
        }

        /// <summary>
        /// The base version reports no settling time for any frequency range.
        /// </summary>
        public virtual double GetSettlingTime(double startFreq, double stopFreq)
        {
            return 0.0;
        }

        /// <summary>
        /// Handles one changed calibration row. Index 0 is the temperature. After it, the rows
        /// alternate between frequency and DAC delta for successive frequency points. For example,
        /// index 1 sets point 0's frequency, index 2 sets point 0's DAC delta, and index 3 sets
        /// point 1's frequency.
        /// </summary>
        public virtual void GetTemperatureCoefficientRowChanged(TemperatureCoefficient tempTGData, CalFileChangedEventArgs e)
        {
            int i = e.Index;
            double coefficient = e.Value;
            if(0 == i)
            {
                tempTGData.Temperature = coefficient;
            }
            else
            {
                FrequencyPoint frequencyPoint;
                // Removing the temperature row first makes index/2 the point number and index%2
                // the field, 0 for frequency and 1 for DAC delta.
                int j = i - 1;
                uint pointOfTotalFreqPoints = (uint)(j / 2);
                uint isFrequencyOrDDA = (uint)(j % 2);

                if(0 == isFrequencyOrDDA)
                {
                    // A frequency row whose point is already the last one in the list updates it,
                    // so a repeated frequency row for the newest point does not add a duplicate.
                    // Otherwise a new point is appended; with an empty list, no index matches.
                    if(pointOfTotalFreqPoints != (UInt64)(tempTGData.FrequencyPoint.Count - 1))
                    {
                        frequencyPoint = new FrequencyPoint();
                        tempTGData.FrequencyPoint.Add(frequencyPoint);
                    }
                    else
                    {
                        frequencyPoint = (FrequencyPoint)(tempTGData.FrequencyPoint[(int)pointOfTotalFreqPoints]);
                    }
                }
                else
                {
                    // A DAC-delta row only looks its point up, so the frequency row for that point
                    // must have arrived first. Otherwise the ArrayList indexer throws for a
                    // missing index.
                    frequencyPoint = (FrequencyPoint)(tempTGData.FrequencyPoint[(int)pointOfTotalFreqPoints]);
                }

                switch (isFrequencyOrDDA)
                {
                    case 0:
                        frequencyPoint.Frequency = coefficient;
                        break;
                    case 1:
                        frequencyPoint.DeltaDACValue = coefficient;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// One entry of a temperature coefficient: a frequency and the DAC delta for it, both starting
    /// at 0.0.
    /// </summary>
    public class FrequencyPoint
    {
        private double m_Frequency;
        private double m_DeltaDACValue;

        public FrequencyPoint()
        {
            m_Frequency = 0.0;
            m_DeltaDACValue = 0.0;
        }

        public double Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        public double DeltaDACValue
        {
            get { return m_DeltaDACValue; }
            set { m_DeltaDACValue = value; }
        }
    }

    /// <summary>
    /// A temperature and its list of FrequencyPoint entries, built up row by row by
    /// GetTemperatureCoefficientRowChanged.
    /// </summary>
    public class TemperatureCoefficient
    {
        private double m_Temperature;
        private ArrayList m_FrequencyPoint;

        public TemperatureCoefficient()
        {
            m_Temperature = 0.0;
            if (m_FrequencyPoint == null)
            {
                m_FrequencyPoint = new ArrayList();
            }
        }

        public double Temperature
        {
            get { return m_Temperature; }
            set { m_Temperature = value; }
        }

        /// <summary>
        /// There is no setter, so the list object stays the same for the life of the instance, and
        /// callers change it in place.
        /// </summary>
        public ArrayList FrequencyPoint
        {
            get { return m_FrequencyPoint; }
        }
    }

    /// <summary>
    /// Plain holder for one calibration point's frequency, attenuator value, DAC value and
    /// amplitude, all starting at zero.
    /// </summary>
    public class InflectionPoint
    {
        private double m_Frequency;
        private uint m_AttenuatorValue;
        private uint m_DACValue;
        private double m_Amplitude;

        public InflectionPoint()
        {
            m_Frequency = 0.0;
            m_AttenuatorValue = 0;
            m_DACValue = 0;
            m_Amplitude = 0.0;
        }

        public double Frequency
        {
            get { return m_Frequency; }
            set { m_Frequency = value; }
        }

        public uint AttenuatorValue
        {
            get { return m_AttenuatorValue; }
            set { m_AttenuatorValue = value; }
        }

        public uint DACValue
        {
            get { return m_DACValue; }
            set { m_DACValue = value; }
        }
        
        public double Amplitude
        {
            get { return m_Amplitude; }
            set { m_Amplitude = value; }
        }
    }

    /// <summary>
    /// Holds a list of inflection points together with a separately stored length.
    /// </summary>
    public class CalibrationDataInfo
    {
        private uint m_LengthOfInflectionPoints;
        private ArrayList m_InflectionPoints;

        public CalibrationDataInfo()
        {
            m_LengthOfInflectionPoints = 0;
            if (m_InflectionPoints == null)
            {
                m_InflectionPoints = new ArrayList();
            }
        }

        /// <summary>
        /// This is set on its own. Nothing shown here keeps it equal to InflectionPoints.Count.
        /// </summary>
        public uint LengthOfInflectionPoints
        {
            get { return m_LengthOfInflectionPoints; }
            set { m_LengthOfInflectionPoints = value; }
        }

        public ArrayList InflectionPoints
        {
            get { return m_InflectionPoints; }
        }
    }

    /// <summary>
    /// Plain holder for one set of internal generator settings: switches, frequency and amplitude
    /// range, band lock, manual delay and frequency offset.
    /// </summary>
    public class InternalTGInformation
    {
        protected bool m_InternalTGRFOn;
        protected bool m_InternalTGState;
        protected bool m_InternalTGTemperatureGainSwitch;
        protected double m_InternalTGStartFreq;
        protected double m_InternalTGStopFreq;
        protected double m_InternalTGStartAmpl;
        protected double m_InternalTGStopAmpl;
        protected int m_InternalTGBandLock;
        protected double m_ManualTrackDelayTime;
        protected double m_TGFreqOffset;

        public InternalTGInformation()
        {
            m_InternalTGRFOn = false;
            m_InternalTGState = false;
            // Starts off, whereas TrackingGeneratorLite starts its temperature gain switch on.
            m_InternalTGTemperatureGainSwitch = false;
            m_InternalTGStartFreq = 0.0;
            m_InternalTGStopFreq = 0.0;
            m_InternalTGStartAmpl = 0.0;
            m_InternalTGStopAmpl = 0.0;
            m_InternalTGBandLock = -1;
            m_ManualTrackDelayTime = 0.0;
            m_TGFreqOffset = 0;
        }

        public bool InternalTGRFOn
        {
            get { return m_InternalTGRFOn; }
            set { m_InternalTGRFOn = value; }
        }

        public bool InternalTGState
        {
            get { return m_InternalTGState; }
            set { m_InternalTGState = value; }
        }
        public bool InternalTGTemperatureGainSwitch
        {
            get { return m_InternalTGTemperatureGainSwitch; }
            set { m_InternalTGTemperatureGainSwitch = value; }
        }
        public double InternalTGStartFreq
        {
            get { return m_InternalTGStartFreq; }
            set { m_InternalTGStartFreq = value; }
        }

        public double InternalTGStopFreq
        {
            get { return m_InternalTGStopFreq; }
            set { m_InternalTGStopFreq = value; }
        }

        public double InternalTGStartAmpl
        {
            get { return m_InternalTGStartAmpl; }
            set { m_InternalTGStartAmpl = value; }
        }

        public double InternalTGStopAmpl
        {
            get { return m_InternalTGStopAmpl; }
            set { m_InternalTGStopAmpl = value; }
        }

        public int InternalTGBandLock
        {
            get { return m_InternalTGBandLock; }
            set { m_InternalTGBandLock = value; }
        }

        public double ManualTrackDelayTime
        {
            get { return this.m_ManualTrackDelayTime; }
            set { this.m_ManualTrackDelayTime = value; }
        }

        public double TGFreqOffset
        {
            get { return this.m_TGFreqOffset; }
            set { this.m_TGFreqOffset = value; }
        }
    }
}
