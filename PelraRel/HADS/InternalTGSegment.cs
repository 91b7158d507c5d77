/*
 * Keeps the settings of one internal tracking generator segment and turns them into hardware
 * values: total clock ticks, clock step and count, frequency band, attenuator and ALC DAC start,
 * stop and step. Apply(LODataAcqSegment) copies sweep time, start, stop and bucket count from an
 * acquisition segment and rescales the amplitude endpoints. Apply(MixFreqBandRouteSelectEnum)
 * recomputes spans, sweep flags, clock figures and band. Apply(bool, ArrayList) reads the
 * calibration lists. The first two call GetInternalTGClockNumber, which may rescale
 * m_InternalTGClockStep, and the calibration overload divides by whatever clock number is stored,
 * which is 0 until one of them or the setter changes it.
 */
using System;
using System.Collections;

namespace HADS
{
    //===================================================================
    //mainly base function of internal tracking generator settings.
    //and based on this configure, local extenal board and lo board
    //should apply corresponding configure
    public class InternalTGSegment
    {
        protected bool m_InternalTGRFOn;// turn on line of tracking generator
        protected bool m_InternalTGState;
        /// <summary>
        /// Span is recomputed as stop minus start by the first two Apply overloads, so it keeps its
        /// sign when stop is below start.
        /// </summary>
        protected double m_InternalTGFrequencyStart;
        protected double m_InternalTGFrequencyStop;
        protected double m_InternalTGFrequencySpan;
        protected bool m_InternalTGFrequencySweepState;

        /// <summary>
        /// Amplitude span, unlike frequency span, is always stored as an absolute value by the
        /// Apply overloads.
        /// </summary>
        protected double m_InternalTGAmplitudeStart;
        protected double m_InternalTGAmplitudeStop;
        protected double m_InternalTGAmplitudeSpan;
        protected bool m_InternalTGAmplitudeSweepState;

        /// <summary>
        /// Sweep time times m_InternalTGClock gives m_InternalTGClockTotal, e.g. 0.02 × 50,000,000
        /// = 1,000,000 ticks.
        /// </summary>
        protected double m_InternalTGSweepTime;
        protected double m_ManualTrackDelayTime;
        protected double m_InternalTGFrequencyOffset;
        protected bool m_InternalTGLastSegment;

        /// <summary>
        /// The attenuator comes from the first calibration pair; ALC start and stop are DAC codes
        /// interpolated from calibration; ALC step is the packed per-clock increment built at the
        /// end of the calibration Apply.
        /// </summary>
        protected int m_InternalTGAttenuator;
        protected int m_InternalTGALCStart;
        protected int m_InternalTGALCStop;
        protected int m_InternalTGALCStep;

        /// <summary>
        /// Clock number is how many clock steps fit in the total; clock step starts at 200 and is
        /// rescaled by GetInternalTGClockNumber; clock defaults to 50,000,000.
        /// </summary>
        protected int m_InternalTGClockNumber;
        protected int m_InternalTGClockStep;
        protected int m_InternalTGClock;
        protected int m_InternalTGBuckets;
        protected int m_InternalTGSegmentCounter;

        /// <summary>
        /// Whole ticks for the sweep, truncated by the cast from sweep time times clock; zero makes
        /// GetInternalTGClockNumber return 0.
        /// </summary>
        protected ulong m_InternalTGClockTotal;
        protected ulong m_InternalTGSegmentClockTotal;

        /// <summary>
        /// Both bands start as InvalidBand until an Apply overload or GetAttenuatorBand assigns
        /// them.
        /// </summary>
        protected TrackingGeneratorEnums.FrequencyBandEnum m_InternalTGFrequencyBand;
        protected TrackingGeneratorEnums.AttenuatorBandEnum m_InternalTGAttenuatorBand;

        /// <summary>
        /// Upper and lower lists must hold InflectionPoint items that pair up index by index;
        /// ConfigPoints is only stored and exposed here.
        /// </summary>
        protected ArrayList m_UpperLimitCalData;
        protected ArrayList m_LowerLimitCalData;
        protected ArrayList m_ConfigPoints;

        public InternalTGSegment()
        {
            m_InternalTGRFOn = false;
            m_InternalTGState = false;
            m_InternalTGFrequencyStart = 0.0;
            m_InternalTGFrequencyStop = 0.0;
            m_InternalTGFrequencySpan = 0.0;
            m_InternalTGFrequencySweepState = false;

            m_InternalTGAmplitudeStart = 0.0;
            m_InternalTGAmplitudeStop = 0.0;
            m_InternalTGAmplitudeSpan = 0.0;
            m_InternalTGAmplitudeSweepState = false;

            m_InternalTGSweepTime = 0.0;
            m_ManualTrackDelayTime = 0.0;
            m_InternalTGFrequencyOffset = 0.0;
            m_InternalTGLastSegment = false;

            m_InternalTGAttenuator = 0;
            m_InternalTGALCStart = 0;
            m_InternalTGALCStop = 0;
            m_InternalTGALCStep = 0;

            m_InternalTGClockNumber = 0;
            m_InternalTGClockStep = 200;
            m_InternalTGClock = 50000000;
            m_InternalTGClockTotal = 0;
            m_InternalTGSegmentClockTotal = 0;

            m_InternalTGSegmentCounter = 0;
            m_InternalTGBuckets = 0;

            m_InternalTGFrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.InvalidBand;
            m_InternalTGAttenuatorBand = TrackingGeneratorEnums.AttenuatorBandEnum.InvalidBand;

            // No field has an initializer, so all three are still null here and each list is
            // always created empty.
            if (m_UpperLimitCalData == null)
            {
                m_UpperLimitCalData = new ArrayList();
            }

            if (m_LowerLimitCalData == null)
            {
                m_LowerLimitCalData = new ArrayList();
            }

            if (m_ConfigPoints == null)
            {
                m_ConfigPoints = new ArrayList();
            }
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

        public double InternalTGFrequencyStart
        {
            get { return m_InternalTGFrequencyStart; }
            set { m_InternalTGFrequencyStart = value; }
        }

        public double InternalTGFrequencyStop
        {
            get { return m_InternalTGFrequencyStop; }
            set { m_InternalTGFrequencyStop = value; }
        }

        public double InternalTGFrequencySpan
        {
            get { return m_InternalTGFrequencySpan; }
            set { m_InternalTGFrequencySpan = value; }
        }

        public bool InternalTGFrequencySweepState
        {
            get { return m_InternalTGFrequencySweepState; }
            set { m_InternalTGFrequencySweepState = value; }
        }

        public double InternalTGAmplitudeStart
        {
            get { return m_InternalTGAmplitudeStart; }
            set { m_InternalTGAmplitudeStart = value; }
        }

        public double InternalTGAmplitudeStop
        {
            get { return m_InternalTGAmplitudeStop; }
            set { m_InternalTGAmplitudeStop = value; }
        }

        public double InternalTGAmplitudeSpan
        {
            get { return m_InternalTGAmplitudeSpan; }
            set { m_InternalTGAmplitudeSpan = value; }
        }

        public bool InternalTGAmplitudeSweepState
        {
            get { return m_InternalTGAmplitudeSweepState; }
            set { m_InternalTGAmplitudeSweepState = value; }
        }

        public double InternalTGSweepTime
        {
            get { return m_InternalTGSweepTime; }
            set { m_InternalTGSweepTime = value; }
        }

        public double ManualTrackDelayTime
        {
            get { return m_ManualTrackDelayTime; }
            set { m_ManualTrackDelayTime = value; }
        }

        public double InternalTGFrequencyOffset
        {
            get { return m_InternalTGFrequencyOffset; }
            set { m_InternalTGFrequencyOffset = value; }
        }

        public bool InternalTGLastSegment
        {
            get { return m_InternalTGLastSegment; }
            set { m_InternalTGLastSegment = value; }
        }

        public int InternalTGAttenuator
        {
            get { return m_InternalTGAttenuator; }
            set { m_InternalTGAttenuator = value; }
        }

        public int InternalTGALCStart
        {
            get { return m_InternalTGALCStart; }
            set { m_InternalTGALCStart = value; }
        }

        public int InternalTGALCStop
        {
            get { return m_InternalTGALCStop; }
            set { m_InternalTGALCStop = value; }
        }

        public int InternalTGALCStep
        {
            get { return m_InternalTGALCStep; }
            set { m_InternalTGALCStep = value; }
        }

        public int InternalTGClockNumber
        {
            get { return m_InternalTGClockNumber; }
            set { m_InternalTGClockNumber = value; }
        }

        public int InternalTGClockStep
        {
            // Setting the clock step changes the divisor the next GetInternalTGClockNumber call
            // starts scaling from.
            get { return m_InternalTGClockStep; }
            set { m_InternalTGClockStep = value; }
        }

        public int InternalTGClock
        {
            get { return m_InternalTGClock; }
            set { m_InternalTGClock = value; }
        }

        public int InternalTGBuckets
        {
            get { return m_InternalTGBuckets; }
            set { m_InternalTGBuckets = value; }
        }

        public int InternalTGSegmentCounter
        {
            get { return m_InternalTGSegmentCounter; }
            set { m_InternalTGSegmentCounter = value; }
        }

        public ulong InternalTGClockTotal
        {
            get { return m_InternalTGClockTotal; }
            set { m_InternalTGClockTotal = value; }
        }

        public ulong InternalTGSegmentClockTotal
        {
            get { return m_InternalTGSegmentClockTotal; }
            set { m_InternalTGSegmentClockTotal = value; }
        }

        public TrackingGeneratorEnums.FrequencyBandEnum InternalTGFrequencyBand
        {
            get { return m_InternalTGFrequencyBand; }
            set { m_InternalTGFrequencyBand = value; }
        }

        public TrackingGeneratorEnums.AttenuatorBandEnum InternalTGAttenuatorBand
        {
            get { return m_InternalTGAttenuatorBand; }
            set { m_InternalTGAttenuatorBand = value; }
        }

        /// <summary>
        /// Setters replace a list outright; a null list makes the calibration Apply throw when it
        /// calls ToArray.
        /// </summary>
        public ArrayList UpperLimitCalData
        {
            get { return m_UpperLimitCalData; }
            set { m_UpperLimitCalData = value; }
        }

        public ArrayList LowerLimitCalData
        {
            get { return m_LowerLimitCalData; }
            set { m_LowerLimitCalData = value; }
        }

        public ArrayList ConfigPoints
        {
            get { return m_ConfigPoints; }
            set { m_ConfigPoints = value; }
        }

        //this is for new rf model
        public void GetAttenuatorBand()
        {
            // The int cast applies to the sum before the integer division, e.g. start -12.7 and
            // stop -23.4 sum to -36.1, cast to -36, halve to -18, then Abs gives 18 and /5 gives
            // band 3; the enum cast accepts any integer.
            int attBand = (int)((m_InternalTGAmplitudeStart + m_InternalTGAmplitudeStop)) / 2;
            attBand = Math.Abs(attBand);
            attBand = attBand / 5;
            m_InternalTGAttenuatorBand = (TrackingGeneratorEnums.AttenuatorBandEnum)attBand;

        }

        /// <summary>
        /// Finds how many whole steps of m_InternalTGClockStep fit in m_InternalTGClockTotal,
        /// halving or doubling the step until the count lies between 1 and 4000, and leaves the
        /// adjusted step in the field for later calls.
        /// </summary>
        public int GetInternalTGClockNumber()
        {
            int tmpClockNumber;
            // A zero total returns 0 and leaves the step untouched, so no division runs.
            if (m_InternalTGClockTotal != 0)
            {
                tmpClockNumber = (int)(m_InternalTGClockTotal / (ulong)m_InternalTGClockStep);
                // Example: total 50 with step 200 gives 0, step 100 gives 0, step 50 gives 1 and
                // the loop stops; a step of 1 always ends the loop since the total is at least 1
                // here.
                while (tmpClockNumber < 1)
                {
                    m_InternalTGClockStep /= 2;
                    tmpClockNumber = (int)(m_InternalTGClockTotal / (ulong)m_InternalTGClockStep);
                }
                // Example: total 1,000,000 with step 200 gives 5000, so the step doubles to 400
                // and the count becomes 2500.
                while (tmpClockNumber > 4000)
                {
                    m_InternalTGClockStep *= 2;
                    tmpClockNumber = (int)(m_InternalTGClockTotal / (ulong)m_InternalTGClockStep);
                }
            }
            else
            {
                tmpClockNumber = 0;
            }
            return tmpClockNumber;
        }

        //when RAW frame coming, call this function to get parsed and settled by TG
        //sweep time, frequency start/stop
        public void Apply(LODataAcqSegment loSegment)
        {
            // Acts only when the generator is on and sweeping frequency; otherwise every field
            // keeps its previous value.
            if (m_InternalTGState && m_InternalTGFrequencySweepState)
            {
                // The old endpoints are saved because the amplitude rescale below needs the
                // frequency range as it was before the fields are overwritten.
                double originalTGFrequencyStart = m_InternalTGFrequencyStart;
                double originalTGFrequencyStop = m_InternalTGFrequencyStop;
                double originalTGAmplitudeStart = m_InternalTGAmplitudeStart;
                double originalTGAmplitudeStop = m_InternalTGAmplitudeStop;

                m_InternalTGSweepTime = loSegment.TGSweepTime;
                m_InternalTGFrequencyStart = loSegment.TGStart;
                m_InternalTGFrequencyStop = loSegment.TGStop;
                m_InternalTGBuckets = loSegment.NBuckets;

                m_InternalTGFrequencySpan = m_InternalTGFrequencyStop - m_InternalTGFrequencyStart;
                // Evaluates the straight amplitude-versus-frequency line through the old endpoints
                // at the new start and stop: old 1000–2000 with amplitude -10 to -20 and new start
                // 1500 gives -10 - (-10)(-500)/1000 = -15.
                m_InternalTGAmplitudeStart = originalTGAmplitudeStart - (originalTGAmplitudeStop - originalTGAmplitudeStart) * (originalTGFrequencyStart - m_InternalTGFrequencyStart) / (originalTGFrequencyStop - originalTGFrequencyStart);
                m_InternalTGAmplitudeStop = originalTGAmplitudeStart - (originalTGAmplitudeStop - originalTGAmplitudeStart) * (originalTGFrequencyStart - m_InternalTGFrequencyStop) / (originalTGFrequencyStop - originalTGFrequencyStart);
                m_InternalTGAmplitudeSpan = Math.Abs(m_InternalTGAmplitudeStop - m_InternalTGAmplitudeStart);
                // The cast truncates the tick count; the clock number is then recomputed from it,
                // possibly rescaling the clock step.
                m_InternalTGClockTotal = (ulong)(m_InternalTGSweepTime * m_InternalTGClock);
                m_InternalTGClockNumber = GetInternalTGClockNumber();
            }
        }

        //when RAW frame coming, call this function to get parsed and settled by TG
        //mix band and amplitude offset
        public void Apply(MixFreqBandRouteSelectEnum bandRoute)
        {
            // Recomputed from the current start and stop, so callers set those first.
            m_InternalTGFrequencySpan = m_InternalTGFrequencyStop - m_InternalTGFrequencyStart;
            // The sweep flags are only ever set here, never cleared, so a flag raised by an
            // earlier call stays true even when the span is now zero.
            if (m_InternalTGFrequencySpan != 0.0)
            {
                m_InternalTGFrequencySweepState = true;
            }

            m_InternalTGAmplitudeSpan = Math.Abs(m_InternalTGAmplitudeStop - m_InternalTGAmplitudeStart);
            if (m_InternalTGAmplitudeSpan != 0.0)
            {
                m_InternalTGAmplitudeSweepState = true;
            }

            // Same clock derivation as the acquisition-segment overload, so both leave the clock
            // number ready for the ALC step.
            m_InternalTGClockTotal = (ulong)(m_InternalTGSweepTime * m_InternalTGClock);
            m_InternalTGClockNumber = GetInternalTGClockNumber();


            // Route values without a case leave the frequency band as it was.
            switch (bandRoute)
            {
                case MixFreqBandRouteSelectEnum.RFBand0:
                    m_InternalTGFrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.RFBand0;
                    break;
                case MixFreqBandRouteSelectEnum.UWBand1:
                    m_InternalTGFrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.UWBand1;
                    break;
                case MixFreqBandRouteSelectEnum.UWBand2:
                    m_InternalTGFrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.UWBand2;
                    break;
                case MixFreqBandRouteSelectEnum.UWBand3:
                    m_InternalTGFrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.UWBand3;
                    break;
                case MixFreqBandRouteSelectEnum.UWBand4:
                    m_InternalTGFrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.UWBand4;
                    break;
                case MixFreqBandRouteSelectEnum.UWBand5:
                    m_InternalTGFrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.UWBand4;
                    break;
            }
        }

        /// <summary>
        /// Converts the paired calibration tables into attenuator and ALC DAC values for the
        /// current start and stop frequency and amplitude, then optionally subtracts temperature
        /// corrections and packs the ALC step. Start or stop outside the table range never sets its
        /// flag, so the ALC step is then not computed and keeps its old value.
        /// </summary>
        public void Apply(bool TGTemperatureGainSwitch, ArrayList TemperatureCoefficient)
        {


            // Both lists are copied into typed arrays, so each element must be an InflectionPoint.
            InflectionPoint[] uppers = (InflectionPoint[])m_UpperLimitCalData.ToArray(typeof(InflectionPoint));
            InflectionPoint[] lowers = (InflectionPoint[])m_LowerLimitCalData.ToArray(typeof(InflectionPoint));

            // Lengths must match because index i of each list is treated as one upper/lower pair.
            if (uppers.Length == lowers.Length)
            {
                bool isATTBandApplied = false;
                bool isStartApplied = false;
                bool isStopApplied = false;

                bool isStart = false;
                bool isStop = false;

                for (int i = 0, I = uppers.Length; i < I; i++)
                {
                    // Each pair must share frequency and attenuator; a mismatch throws below,
                    // after earlier indices may already have changed the attenuator or ALC fields.
                    if (uppers[i].Frequency == lowers[i].Frequency && uppers[i].AttenuatorValue == lowers[i].AttenuatorValue)
                    {
                        // Only the first pair sets the attenuator.
                        if (!isATTBandApplied)
                        {
                            isATTBandApplied = true;
                            m_InternalTGAttenuator = (int)uppers[i].AttenuatorValue;
                        }


                        int DACSpan;
                        int DACStart;
                        int DACStop;
                        double frequencySpan;
                        double frequencyShift;

                        // Start exactly on a calibration point uses that point's upper and lower
                        // DAC codes directly.
                        if (m_InternalTGFrequencyStart == uppers[i].Frequency)
                        {
                            DACStart = (int)uppers[i].DACValue;
                            DACStop = (int)lowers[i].DACValue;
                            // Interpolates between upper and lower DAC by amplitude: DAC 3000 at
                            // amplitude 0, DAC 1000 at -30, and start amplitude -15 give 3000 +
                            // (-2000)(-15)/(-30) = 2000.
                            m_InternalTGALCStart = (int)(DACStart + (DACStop - DACStart) * (m_InternalTGAmplitudeStart - uppers[i].Amplitude) / (lowers[i].Amplitude - uppers[i].Amplitude));
                            isStart = true;
                        }
                        else if (i + 1 < I && m_InternalTGFrequencyStart > uppers[i].Frequency && m_InternalTGFrequencyStart < uppers[i + 1].Frequency)
                        {
                            // Start between points i and i+1: the upper DAC is interpolated in
                            // frequency, e.g. 3000 at 1000 and 3400 at 2000 give 3000 + 250 × 400
                            // / 1000 = 3100 for start 1250; the DAC span is truncated to int
                            // first.
                            frequencySpan = uppers[i + 1].Frequency - uppers[i].Frequency;
                            frequencyShift = m_InternalTGFrequencyStart - uppers[i].Frequency;
                            DACSpan = (int)(uppers[i + 1].DACValue - uppers[i].DACValue);
                            DACStart = (int)(uppers[i].DACValue + frequencyShift * DACSpan / frequencySpan);

                            // The same frequency interpolation is done on the lower list to get
                            // the other DAC end.
                            frequencySpan = lowers[i + 1].Frequency - lowers[i].Frequency;
                            frequencyShift = m_InternalTGFrequencyStart - lowers[i].Frequency;
                            DACSpan = (int)(lowers[i + 1].DACValue - lowers[i].DACValue);
                            DACStop = (int)(lowers[i].DACValue + frequencyShift * DACSpan / frequencySpan);

                            // The amplitude interpolation uses the amplitudes stored at point i,
                            // not values interpolated between i and i+1.
                            m_InternalTGALCStart = (int)(DACStart + (DACStop - DACStart) * (m_InternalTGAmplitudeStart - uppers[i].Amplitude) / (lowers[i].Amplitude - uppers[i].Amplitude));
                            isStart = true;
                        }

                        // Stop is resolved with the same exact-match or interval rule as start,
                        // independently, so the two may land on different indices.
                        if (m_InternalTGFrequencyStop == uppers[i].Frequency)
                        {
                            DACStart = (int)uppers[i].DACValue;
                            DACStop = (int)lowers[i].DACValue;
                            m_InternalTGALCStop = (int)(DACStart + (DACStop - DACStart) * (m_InternalTGAmplitudeStop - uppers[i].Amplitude) / (lowers[i].Amplitude - uppers[i].Amplitude));
                            isStop = true;
                        }
                        else if (i + 1 < I && m_InternalTGFrequencyStop > uppers[i].Frequency && m_InternalTGFrequencyStop < uppers[i + 1].Frequency)
                        {
                            // The strict bounds mean a stop equal to point i+1 is resolved on the
                            // next iteration by exact match.
                            frequencySpan = uppers[i + 1].Frequency - uppers[i].Frequency;
                            frequencyShift = m_InternalTGFrequencyStop - uppers[i].Frequency;
                            DACSpan = (int)(uppers[i + 1].DACValue - uppers[i].DACValue);
                            DACStart = (int)(uppers[i].DACValue + frequencyShift * DACSpan / frequencySpan);

                            frequencySpan = lowers[i + 1].Frequency - lowers[i].Frequency;
                            frequencyShift = m_InternalTGFrequencyStop - lowers[i].Frequency;
                            DACSpan = (int)(lowers[i + 1].DACValue - lowers[i].DACValue);
                            DACStop = (int)(lowers[i].DACValue + frequencyShift * DACSpan / frequencySpan);

                            m_InternalTGALCStop = (int)(DACStart + (DACStop - DACStart) * (m_InternalTGAmplitudeStop - uppers[i].Amplitude) / (lowers[i].Amplitude - uppers[i].Amplitude));
                            isStop = true;
                        }


                        // The start and stop flags persist across iterations, so this block runs
                        // once, on the first index where both have been resolved.
                        if (!isStartApplied && isStart && isStop)
                        {
                            //Add for Deal With temperature
                            if (TGTemperatureGainSwitch)
                            {
                                // The temperature table must hold FrequencyPoint items; each one
                                // carries a DAC delta to subtract at its frequency.
                                FrequencyPoint[] TemperatureCoef = (FrequencyPoint[])TemperatureCoefficient.ToArray(typeof(FrequencyPoint));

                                // The loop walks adjacent coefficient pairs, so fewer than two
                                // coefficients apply no correction.
                                for (int j = 0; j < TemperatureCoef.Length - 1; j++)
                                {
                                    // Start at or below the first coefficient frequency subtracts
                                    // the first delta unchanged.
                                    if (m_InternalTGFrequencyStart <= TemperatureCoef[j].Frequency && j == 0)
                                    {
                                        DACSpan = (int)TemperatureCoef[j].DeltaDACValue;
                                        m_InternalTGALCStart = m_InternalTGALCStart - DACSpan;
                                    }
                                    // Start inside (f[j], f[j+1]] subtracts a linearly
                                    // interpolated delta, e.g. deltas 10 at 1000 and 30 at 2000
                                    // give 20 for start 1500; start above the last frequency gets
                                    // no correction.
                                    if (m_InternalTGFrequencyStart > TemperatureCoef[j].Frequency && m_InternalTGFrequencyStart <= TemperatureCoef[j + 1].Frequency)
                                    {
                                        DACStop = (int)(TemperatureCoef[j].DeltaDACValue + (TemperatureCoef[j + 1].DeltaDACValue - TemperatureCoef[j].DeltaDACValue) * ((m_InternalTGFrequencyStart - TemperatureCoef[j].Frequency) / (TemperatureCoef[j + 1].Frequency - TemperatureCoef[j].Frequency)));
                                        m_InternalTGALCStart = m_InternalTGALCStart - DACStop;
                                    }
                                    // Stop uses the half-open interval [f[j], f[j+1]) so a value
                                    // on a point is matched once.
                                    if (m_InternalTGFrequencyStop >= TemperatureCoef[j].Frequency && m_InternalTGFrequencyStop < TemperatureCoef[j + 1].Frequency)
                                    {
                                        DACStop = (int)(TemperatureCoef[j].DeltaDACValue + (TemperatureCoef[j + 1].DeltaDACValue - TemperatureCoef[j].DeltaDACValue) * ((m_InternalTGFrequencyStop - TemperatureCoef[j].Frequency) / (TemperatureCoef[j + 1].Frequency - TemperatureCoef[j].Frequency)));
                                        m_InternalTGALCStop = m_InternalTGALCStop - DACStop;
                                    }
                                    // Stop at or above the last coefficient frequency, checked
                                    // only on the final pair, subtracts the last delta; stop below
                                    // the first frequency gets no correction.
                                    if (m_InternalTGFrequencyStop >= TemperatureCoef[j + 1].Frequency && j == TemperatureCoef.Length - 2)
                                    {
                                        DACStop = (int)TemperatureCoef[j + 1].DeltaDACValue;
                                        m_InternalTGALCStop = m_InternalTGALCStop - DACStop;
                                    }
                                }
                            }

                            isStartApplied = true;

                            // A zero clock number, as left when the total clock count is zero,
                            // yields a zero step instead of dividing by zero.
                            if (m_InternalTGClockNumber != 0)
                            {
                                // Integer arithmetic truncates toward zero: ALC start 2000, stop
                                // 2500 and clock number 2500 give 4096 × 500 / 2500 = 819.
                                m_InternalTGALCStep = (4096 * (m_InternalTGALCStop - m_InternalTGALCStart)) / m_InternalTGClockNumber;
                            }
                            else
                            {
                                m_InternalTGALCStep = 0;
                            }

                            // A falling or flat ALC ramp stores only the magnitude, with bit 24
                            // clear.
                            if (m_InternalTGALCStep <= 0)
                            {
                                m_InternalTGALCStep = Math.Abs(m_InternalTGALCStep);
                            }
                            else
                            {
                                // A rising ramp sets bit 24 as a direction flag above the
                                // magnitude: 819 becomes 16,777,216 + 819 = 16,778,035.
                                m_InternalTGALCStep = (1 << 24) | m_InternalTGALCStep;
                            }
                        }
                    }
                    else
                    {
                        throw new System.Exception("InternalTGSegment::Apply(): Different frequency point or attenuator band");
                    }
                }
            }
            else
            {
                throw new System.Exception("InternalTGSegment::Apply():Calibration data length is different between up limited and down limited.");
            }
        }
    }
}
