/*
 * Turns each sweep segment's internal tracking-generator segments into one flat list of hardware
 * segments and passes that list to ProgramTGController. For each internal segment, the calibration
 * limits that match its frequency band and attenuator band are picked. A frequency-swept segment
 * is then cut at every calibration frequency that falls strictly inside its span, and each piece
 * gets interpolated amplitudes, prorated timing and the calibration points that bracket it. A
 * segment that does not sweep frequency stays whole, and any amplitude ramp is widened by the
 * sweep segment's lead delay. The first resulting segment sets the generator's RF, band,
 * attenuator and ALC state, and pieces shorter than 50 clock ticks are merged into a neighbour
 * before programming.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.Collections.Generic;
using HADS.TrackingGeneratorEnums;


namespace HADS
{
    public partial class TrackingGeneratorLiteRev0 : TrackingGeneratorLite
    {
        #region TG segment management
        /// <summary>
        /// Builds the hardware segment list from the caller's sweep segments. Output order is:
        /// outer sweep segment, then its internal segments, then the pieces of each one. If the
        /// upper and lower limit tables differ in length, frequency or attenuator value, an
        /// exception is thrown, written to the debug output and rethrown, so ProgramTGController is
        /// not reached for that call.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "oResult")]
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "oFP")]
        public override void InitializeFullSweep(IList<SweepSegmentInfo> segments)
        {
            // Cleared once the first element of the built list has set generator-wide state, so
            // later elements never change that state.
            bool firstSegment = true;

            InternalTGSegment[] new_segment;
            // Collects every built segment in output order. It is converted to the typed array
            // new_segment only after all sweep segments have been processed.
            ArrayList icset = new ArrayList();
            // Hold the limits chosen by the band switch below. A frequency band or attenuator band
            // that has no case leaves them unchanged. That segment then reuses the previous
            // segment's limits, or these freshly constructed objects for the first segment.
            CalibrationDataInfo upper_limit = new CalibrationDataInfo();
            CalibrationDataInfo lower_limit = new CalibrationDataInfo();

            icset.Clear();

            try
            {
                // InternalTG Setup
                base.InitializeFullSweep(segments);

                for (int i = 0; i < segments.Count; i++)
                {

                    // Each outer segment is used both as a container of internal segments and as
                    // the source of LeadDelaySecs for its non-swept members.
                    SweepSegmentInfo segment = segments[i];
                    for (int j = 0; j < segment.InternalTGSegments.Count; j++)
                    {

                        // The cast requires every entry of InternalTGSegments to be an
                        // InternalTGSegment; any other entry throws InvalidCastException and
                        // aborts the call.
                        InternalTGSegment TGsegment = (InternalTGSegment)segment.InternalTGSegments[j];
                        // Must run before the switch, because the switch reads
                        // InternalTGAttenuatorBand.
                        TGsegment.GetAttenuatorBand();

                        #region Get different attenuator band
                        // Picks the upper and lower calibration limit tables for the pair of
                        // frequency band and attenuator band. For example, UWBand2 with ATTBand3
                        // selects the UWBand2/AttBand3 tables. Both tables of a pair are later
                        // required to match index by index.
                        switch (TGsegment.InternalTGFrequencyBand)
                        {
                            case FrequencyBandEnum.RFBand0:
                                switch (TGsegment.InternalTGAttenuatorBand)
                                {
                                    case AttenuatorBandEnum.ATTBand0:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand0UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand0LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand1:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand1UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand1LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand2:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand2UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand2LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand3:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand3UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand3LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand4:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand4UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand4LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand5:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand5UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand5LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand6:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand6UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand6LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand7:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand7UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand7LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand8:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand8UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand8LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand9:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand9LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand10:
                                        upper_limit = m_TGCalDataOfRFBand0AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfRFBand0AttBand9LowerLimit;
                                        break;
                                }
                                break;
                            case FrequencyBandEnum.UWBand1:
                                switch (TGsegment.InternalTGAttenuatorBand)
                                {
                                    case AttenuatorBandEnum.ATTBand0:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand0UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand0LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand1:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand1UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand1LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand2:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand2UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand2LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand3:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand3UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand3LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand4:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand4UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand4LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand5:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand5UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand5LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand6:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand6UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand6LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand7:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand7UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand7LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand8:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand8UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand8LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand9:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand9LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand10:
                                        upper_limit = m_TGCalDataOfUWBand1AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand1AttBand9LowerLimit;
                                        break;
                                }
                                break;
                            case FrequencyBandEnum.UWBand2:

                                switch (TGsegment.InternalTGAttenuatorBand)
                                {
                                    case AttenuatorBandEnum.ATTBand0:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand0UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand0LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand1:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand1UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand1LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand2:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand2UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand2LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand3:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand3UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand3LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand4:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand4UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand4LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand5:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand5UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand5LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand6:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand6UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand6LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand7:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand7UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand7LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand8:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand8UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand8LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand9:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand9LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand10:
                                        upper_limit = m_TGCalDataOfUWBand2AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand2AttBand9LowerLimit;
                                        break;
                                }
                                break;
                            case FrequencyBandEnum.UWBand3:
                                switch (TGsegment.InternalTGAttenuatorBand)
                                {
                                    case AttenuatorBandEnum.ATTBand0:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand0UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand0LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand1:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand1UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand1LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand2:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand2UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand2LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand3:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand3UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand3LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand4:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand4UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand4LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand5:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand5UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand5LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand6:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand6UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand6LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand7:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand7UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand7LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand8:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand8UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand8LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand9:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand9LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand10:
                                        upper_limit = m_TGCalDataOfUWBand3AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand3AttBand9LowerLimit;
                                        break;
                                }
                                break;
                            case FrequencyBandEnum.UWBand4:
                                switch (TGsegment.InternalTGAttenuatorBand)
                                {
                                    case AttenuatorBandEnum.ATTBand0:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand0UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand0LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand1:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand1UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand1LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand2:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand2UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand2LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand3:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand3UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand3LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand4:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand4UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand4LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand5:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand5UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand5LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand6:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand6UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand6LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand7:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand7UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand7LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand8:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand8UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand8LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand9:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand9LowerLimit;
                                        break;
                                    case AttenuatorBandEnum.ATTBand10:
                                        upper_limit = m_TGCalDataOfUWBand4AttBand9UpperLimit;
                                        lower_limit = m_TGCalDataOfUWBand4AttBand9LowerLimit;
                                        break;
                                }
                                break;
                        }
                        #endregion

                        // A frequency-swept segment is cut at calibration frequencies, so each
                        // piece runs between neighbouring calibration points or the segment's own
                        // ends.
                        if (TGsegment.InternalTGFrequencySweepState)
                        {
                            double new_fstop = TGsegment.InternalTGFrequencyStop;
                            double new_fstart = TGsegment.InternalTGFrequencyStart;

                            // Breakpoint list: the start frequency, then each calibration
                            // frequency strictly inside the span, then the stop frequency.
                            ArrayList temp_des_freq = new ArrayList();
                            temp_des_freq.Add(new_fstart);

                            ArrayList temp_cal_freq = new ArrayList();

                            // First consistency pass: the two tables must have equal length and
                            // the same frequency at each index, or an exception aborts the whole
                            // call. Only the shared frequencies are kept for choosing breakpoints.
                            if (upper_limit.LengthOfInflectionPoints == lower_limit.LengthOfInflectionPoints)
                            {
                                uint length_cal = upper_limit.LengthOfInflectionPoints;

                                // ToArray with a type throws if any list entry is not an
                                // InflectionPoint, so the tables must hold only that type.
                                InflectionPoint[] temp_upper = (InflectionPoint[])upper_limit.InflectionPoints.ToArray(typeof(InflectionPoint));
                                InflectionPoint[] temp_lower = (InflectionPoint[])lower_limit.InflectionPoints.ToArray(typeof(InflectionPoint));

                                for (uint k = 0; k < length_cal; k++)
                                {
                                    InflectionPoint temp_upper_ip = temp_upper[k];
                                    InflectionPoint temp_lower_ip = temp_lower[k];

                                    if (temp_upper_ip.Frequency == temp_lower_ip.Frequency)
                                    {
                                        temp_cal_freq.Add(temp_upper_ip.Frequency);
                                    }
                                    else
                                    {
                                        throw new Exception("TrackingGeneratorLite::InitializeFullSweep(): Cal data of upper/lower limit has different frequency value"); 
                                    }
                                }
                            }
                            else
                            {
                                throw new Exception("TrackingGeneratorLite::InitializeFullSweep(): Cal data of upper/lower limit has different length"); 
                            }

                            // The strict comparisons drop calibration frequencies equal to start
                            // or stop, which would otherwise make zero-width pieces. Breakpoints
                            // are added in table order, so pieces come out ascending only when the
                            // table is ascending. Example: start 1 GHz, stop 3 GHz and a table at
                            // 0.5, 1.5, 2.5 and 4 GHz give breakpoints 1, 1.5, 2.5 and 3 GHz.
                            double[] cal_table = (double[])(temp_cal_freq.ToArray(typeof(double)));
                            for (int k = 0; k < cal_table.Length; k++)
                            {
                                double temp_cal_data = cal_table[k];

                                if (temp_cal_data > new_fstart && temp_cal_data < new_fstop)
                                {
                                    temp_des_freq.Add(temp_cal_data);
                                }
                            }

                            temp_des_freq.Add(new_fstop);

                            // N breakpoints give N - 1 pieces. The example above gives three
                            // pieces: 1 to 1.5, 1.5 to 2.5 and 2.5 to 3 GHz. With no calibration
                            // frequency inside the span there is one piece covering the whole
                            // segment, and k is then both first and last.
                            double[] des_freq = (double[])(temp_des_freq.ToArray(typeof(double)));
                            for (int k = 0; k < des_freq.Length - 1; k++)
                            {
                                double temp_new_fstart = des_freq[k];
                                double temp_new_fstop = des_freq[k + 1];

                                InternalTGSegment temp_new_tg_segment = new InternalTGSegment();

                                // The RF, state and sweep flags are copied unchanged from the
                                // source segment to every piece.
                                temp_new_tg_segment.InternalTGRFOn = TGsegment.InternalTGRFOn;
                                temp_new_tg_segment.InternalTGState = TGsegment.InternalTGState;
                                temp_new_tg_segment.InternalTGFrequencySweepState = TGsegment.InternalTGFrequencySweepState;

                                // Neighbouring pieces share their boundary frequency, so the
                                // pieces tile the source span without gaps or overlap.
                                temp_new_tg_segment.InternalTGFrequencyStart = temp_new_fstart;
                                temp_new_tg_segment.InternalTGFrequencyStop = temp_new_fstop;
                                temp_new_tg_segment.InternalTGFrequencySpan = temp_new_fstop - temp_new_fstart;

                                temp_new_tg_segment.InternalTGAmplitudeSweepState = TGsegment.InternalTGAmplitudeSweepState;
                                // With an amplitude sweep, each piece's start and stop amplitudes
                                // lie on the straight line running from the source's start
                                // amplitude at its start frequency to its stop amplitude at its
                                // stop frequency. Example: a source ramp of -10 to 0 over 1 to 3
                                // GHz gives the 1.5 to 2.5 GHz piece -10 + 0.5/2 * 10 = -7.5 and
                                // -10 + 1.5/2 * 10 = -2.5.
                                if (temp_new_tg_segment.InternalTGAmplitudeSweepState)
                                {
                                    temp_new_tg_segment.InternalTGAmplitudeStart = TGsegment.InternalTGAmplitudeStart + (temp_new_tg_segment.InternalTGFrequencyStart - TGsegment.InternalTGFrequencyStart) * (TGsegment.InternalTGAmplitudeStop - TGsegment.InternalTGAmplitudeStart) / (TGsegment.InternalTGFrequencyStop - TGsegment.InternalTGFrequencyStart);
                                    temp_new_tg_segment.InternalTGAmplitudeStop = TGsegment.InternalTGAmplitudeStart + (temp_new_tg_segment.InternalTGFrequencyStop - TGsegment.InternalTGFrequencyStart) * (TGsegment.InternalTGAmplitudeStop - TGsegment.InternalTGAmplitudeStart) / (TGsegment.InternalTGFrequencyStop - TGsegment.InternalTGFrequencyStart);
                                }
                                else
                                {
                                    // Without an amplitude sweep, each piece keeps the source's
                                    // start and stop amplitudes as they are.
                                    temp_new_tg_segment.InternalTGAmplitudeStart = TGsegment.InternalTGAmplitudeStart;
                                    temp_new_tg_segment.InternalTGAmplitudeStop = TGsegment.InternalTGAmplitudeStop;
                                }
                                // Span is stored as a magnitude, so a falling ramp such as -2.5 to
                                // -7.5 still gets a span of 5.
                                temp_new_tg_segment.InternalTGAmplitudeSpan = System.Math.Abs(temp_new_tg_segment.InternalTGAmplitudeStop - temp_new_tg_segment.InternalTGAmplitudeStart);

                                // Sweep time and bucket count are shared out in proportion to the
                                // piece's width. Example: a source of 0.2 s and 401 buckets over 2
                                // GHz gives the 1 GHz piece 0.1 s and (int)200.5 = 200 buckets,
                                // because the cast truncates toward zero. The truncated bucket
                                // counts of the pieces can therefore sum to less than the source's
                                // count.
                                temp_new_tg_segment.InternalTGSweepTime = TGsegment.InternalTGSweepTime * (temp_new_tg_segment.InternalTGFrequencyStop - temp_new_tg_segment.InternalTGFrequencyStart) / (TGsegment.InternalTGFrequencyStop - TGsegment.InternalTGFrequencyStart);
                                temp_new_tg_segment.InternalTGBuckets = (int)(TGsegment.InternalTGBuckets * (temp_new_tg_segment.InternalTGFrequencyStop - temp_new_tg_segment.InternalTGFrequencyStart) / (TGsegment.InternalTGFrequencyStop - TGsegment.InternalTGFrequencyStart));
                                // Clock ticks are the piece's sweep time times its
                                // InternalTGClock, truncated to an integer; 0.1 s with a clock of
                                // 1000 gives 100. This total is what the 50-tick merge test
                                // further down checks.
                                temp_new_tg_segment.InternalTGClockTotal = (ulong)(temp_new_tg_segment.InternalTGSweepTime * temp_new_tg_segment.InternalTGClock);
                                temp_new_tg_segment.InternalTGClockNumber = temp_new_tg_segment.GetInternalTGClockNumber();

                                // Bands are copied before Apply, so Apply sees the segment's own
                                // bands; any band lock is applied only afterwards.
                                temp_new_tg_segment.InternalTGFrequencyBand = TGsegment.InternalTGFrequencyBand;
                                temp_new_tg_segment.InternalTGAttenuatorBand = TGsegment.InternalTGAttenuatorBand;

                                // Second pass over the selected tables: picks the calibration
                                // points that bracket this piece. Unlike the first pass, it also
                                // requires matching attenuator values at each index.
                                if (upper_limit.LengthOfInflectionPoints == lower_limit.LengthOfInflectionPoints)
                                {
                                    bool start_segment = false, stop_segment = false;

                                    InflectionPoint[] temp_upper = (InflectionPoint[])upper_limit.InflectionPoints.ToArray(typeof(InflectionPoint));
                                    InflectionPoint[] temp_lower = (InflectionPoint[])lower_limit.InflectionPoints.ToArray(typeof(InflectionPoint));

                                    if (temp_upper.Length == temp_lower.Length)
                                    {
                                        for (int m = 0; m < temp_upper.Length; m++)
                                        {
                                            if ((temp_upper[m].Frequency == temp_lower[m].Frequency) && (temp_upper[m].AttenuatorValue == temp_lower[m].AttenuatorValue))
                                            {
                                                // When the piece starts below the first calibration
                                                // frequency, a synthetic point is made at the piece
                                                // start for both tables, copying the first point's
                                                // attenuator, DAC and amplitude. Setting
                                                // start_segment here also stops the next block from
                                                // running at m == 0, so its temp_upper[m - 1] never
                                                // reads index -1.
                                                if (m == 0 && !start_segment && !stop_segment && temp_new_tg_segment.InternalTGFrequencyStart < temp_upper[m].Frequency)
                                                {
                                                    start_segment = true;

                                                    InflectionPoint temp_upper_inflection_point = new InflectionPoint();
                                                    InflectionPoint temp_lower_inflection_point = new InflectionPoint();

                                                    temp_upper_inflection_point.Frequency = temp_new_tg_segment.InternalTGFrequencyStart;
                                                    temp_upper_inflection_point.AttenuatorValue = temp_upper[m].AttenuatorValue;
                                                    temp_upper_inflection_point.DACValue = temp_upper[m].DACValue;
                                                    temp_upper_inflection_point.Amplitude = temp_upper[m].Amplitude;

                                                    temp_lower_inflection_point.Frequency = temp_new_tg_segment.InternalTGFrequencyStart;
                                                    temp_lower_inflection_point.AttenuatorValue = temp_lower[m].AttenuatorValue;
                                                    temp_lower_inflection_point.DACValue = temp_lower[m].DACValue;
                                                    temp_lower_inflection_point.Amplitude = temp_lower[m].Amplitude;

                                                    temp_new_tg_segment.UpperLimitCalData.Add(temp_upper_inflection_point);
                                                    temp_new_tg_segment.LowerLimitCalData.Add(temp_lower_inflection_point);
                                                }

                                                // At the first point at or above the piece start, an
                                                // exact match contributes itself; otherwise the
                                                // point before it is taken, so the pair brackets the
                                                // start. Example: the 1 to 1.5 GHz piece with a
                                                // table at 0.5, 1.5, 2.5 and 4 GHz adds the 0.5 GHz
                                                // point at m = 1.
                                                if (!start_segment && !stop_segment && temp_upper[m].Frequency >= temp_new_tg_segment.InternalTGFrequencyStart)
                                                {
                                                    start_segment = true;
                                                    if (temp_upper[m].Frequency > temp_new_tg_segment.InternalTGFrequencyStart)
                                                    {
                                                        temp_new_tg_segment.UpperLimitCalData.Add(temp_upper[m - 1]);
                                                        temp_new_tg_segment.LowerLimitCalData.Add(temp_lower[m - 1]);
                                                    }
                                                    else
                                                    {
                                                        temp_new_tg_segment.UpperLimitCalData.Add(temp_upper[m]);
                                                        temp_new_tg_segment.LowerLimitCalData.Add(temp_lower[m]);
                                                    }
                                                }

                                                // The first point at or above the piece stop closes
                                                // the range, and it can be the same m that opened
                                                // it. In the example, m = 1 (1.5 GHz) also closes,
                                                // giving the pair 0.5 and 1.5 GHz. The 1.5 to 2.5
                                                // GHz piece gets the 1.5 and 2.5 GHz points in the
                                                // same way.
                                                if (start_segment && !stop_segment && temp_upper[m].Frequency >= temp_new_tg_segment.InternalTGFrequencyStop)
                                                {
                                                    stop_segment = true;
                                                    temp_new_tg_segment.UpperLimitCalData.Add(temp_upper[m]);
                                                    temp_new_tg_segment.LowerLimitCalData.Add(temp_lower[m]);
                                                }
                                                
                                                // When the piece stops beyond the last calibration
                                                // frequency and no point has closed it, a synthetic
                                                // point at the piece stop copies the last point's
                                                // values. Each table then ends exactly at the piece
                                                // stop.
                                                if (m == (temp_upper.Length - 1) && start_segment && !stop_segment && temp_new_tg_segment.InternalTGFrequencyStop > temp_upper[m].Frequency)
                                                {
                                                    stop_segment = true;

                                                    InflectionPoint temp_upper_inflection_point = new InflectionPoint();
                                                    InflectionPoint temp_lower_inflection_point = new InflectionPoint();

                                                    temp_upper_inflection_point.Frequency = temp_new_tg_segment.InternalTGFrequencyStop;
                                                    temp_upper_inflection_point.AttenuatorValue = temp_upper[m].AttenuatorValue;
                                                    temp_upper_inflection_point.DACValue = temp_upper[m].DACValue;
                                                    temp_upper_inflection_point.Amplitude = temp_upper[m].Amplitude;

                                                    temp_lower_inflection_point.Frequency = temp_new_tg_segment.InternalTGFrequencyStop;
                                                    temp_lower_inflection_point.AttenuatorValue = temp_lower[m].AttenuatorValue;
                                                    temp_lower_inflection_point.DACValue = temp_lower[m].DACValue;
                                                    temp_lower_inflection_point.Amplitude = temp_lower[m].Amplitude;

                                                    temp_new_tg_segment.UpperLimitCalData.Add(temp_upper_inflection_point);
                                                    temp_new_tg_segment.LowerLimitCalData.Add(temp_lower_inflection_point);
                                                }
                                            }
                                            else
                                            {
                                                throw new Exception("TrackingGeneratorLite::InitializeFullSweep(): Cal data of upper/lower limit has different frequency/attenuator value when getting useful data");
                                            }
                                        }
                                    }
                                    else
                                    {
                                        throw new Exception("TrackingGeneratorLite::InitializeFullSweep():Cal data of upper/lower limit has different length when getting useful data"); 
                                    }
                                }
                                else
                                {
                                    throw new Exception("TrackingGeneratorLite::InitializeFullSweep(): Cal data of upper/lower limit has different length"); 
                                }

                                // The attenuator and ALC start values read below come from the
                                // piece after Apply has run with the temperature gain switch and
                                // coefficient.
                                temp_new_tg_segment.Apply(InternalTGTemperatureGainSwitch, TGTemperatureCoefficientOfCurrent);

                                // This is overwritten for every piece, so after the loop the
                                // source segment holds the attenuator of its last piece. The ALC
                                // start is taken only from the first piece.
                                TGsegment.InternalTGAttenuator = temp_new_tg_segment.InternalTGAttenuator;

                                if (k == 0)
                                {
                                    TGsegment.InternalTGALCStart = temp_new_tg_segment.InternalTGALCStart;
                                }

                                // The final piece carries the group data: the number of pieces and
                                // the source's original, unsplit clock total. In the three-piece
                                // example it gets counter 3. The merge pass below depends on every
                                // group ending with a segment flagged last.
                                if (k == (des_freq.Length - 2))
                                {
                                    temp_new_tg_segment.InternalTGLastSegment = true;
                                    temp_new_tg_segment.InternalTGSegmentCounter = des_freq.Length - 1;
                                    temp_new_tg_segment.InternalTGSegmentClockTotal = TGsegment.InternalTGClockTotal;
                                }

                                // A band lock other than -1 forces the hardware band for the
                                // piece. This happens after Apply has already used the segment's
                                // own band.
                                if (InternalTGBandLock != -1)
                                {
                                    temp_new_tg_segment.InternalTGFrequencyBand = (FrequencyBandEnum)InternalTGBandLock;
                                }
                                icset.Add(temp_new_tg_segment);
                            }
                        }
                        else
                        {
                            // A segment that does not sweep frequency becomes a single output
                            // segment carrying the calibration points around its start and stop.
                            InternalTGSegment temp_tg_segment = new InternalTGSegment();
                            temp_tg_segment = TGsegment;

                            // The same length, frequency and attenuator checks as in the swept
                            // path apply here, and each mismatch throws.
                            if (upper_limit.LengthOfInflectionPoints == lower_limit.LengthOfInflectionPoints)
                            {
                                bool start_segment = false;
                                bool stop_segment = false;

                                InflectionPoint[] temp_upper = (InflectionPoint[])upper_limit.InflectionPoints.ToArray(typeof(InflectionPoint));
                                InflectionPoint[] temp_lower = (InflectionPoint[])lower_limit.InflectionPoints.ToArray(typeof(InflectionPoint));
                                
                                if (temp_upper.Length == temp_lower.Length)
                                {
                                    for (int m = 0; m < temp_upper.Length; m++)
                                    {
                                        if ((temp_upper[m].Frequency == temp_lower[m].Frequency) && (temp_upper[m].AttenuatorValue == temp_lower[m].AttenuatorValue))
                                        {
                                            // There is no synthetic start point here. If the first
                                            // calibration frequency is already above the start,
                                            // the m > 0 guard means no start point is added at
                                            // all. Example: a start of 2 GHz with a table at 0.5,
                                            // 1.5 and 2.5 GHz adds the 1.5 GHz point at m = 2.
                                            if (!start_segment && !stop_segment && temp_upper[m].Frequency >= temp_tg_segment.InternalTGFrequencyStart)
                                            {
                                                start_segment = true;

                                                if (temp_upper[m].Frequency > temp_tg_segment.InternalTGFrequencyStart)
                                                {
                                                    if (m > 0)
                                                    {
                                                        temp_tg_segment.UpperLimitCalData.Add(temp_upper[m - 1]);
                                                        temp_tg_segment.LowerLimitCalData.Add(temp_lower[m - 1]);
                                                    }
                                                }
                                                else
                                                {
                                                    temp_tg_segment.UpperLimitCalData.Add(temp_upper[m]);
                                                    temp_tg_segment.LowerLimitCalData.Add(temp_lower[m]);
                                                }
                                            }

                                            // A point above the stop is added to close the range.
                                            // A point exactly at the stop ends the search without
                                            // being added again, and no synthetic stop point is
                                            // made when the stop lies beyond the last calibration
                                            // frequency.
                                            if (start_segment && !stop_segment && temp_upper[m].Frequency >= temp_tg_segment.InternalTGFrequencyStop)
                                            {
                                                stop_segment = true;

                                                if (temp_upper[m].Frequency > temp_tg_segment.InternalTGFrequencyStop)
                                                {
                                                    temp_tg_segment.UpperLimitCalData.Add(temp_upper[m]);
                                                    temp_tg_segment.LowerLimitCalData.Add(temp_lower[m]);
                                                }
                                            }
                                        }
                                        else
                                        {
                                            throw new Exception("TrackingGeneratorLite::InitializeFullSweep(): Cal data of upper/lower limit has different frequency/attenuator value when getting useful data");
                                        }
                                    }
                                }
                                else
                                {
                                    throw new Exception("TrackingGeneratorLite::InitializeFullSweep(): Cal data of upper/lower limit has different length when getting useful data");
                                }
                            }
                            else
                            {
                                throw new Exception("TrackingGeneratorLite::InitializeFullSweep(): Cal data of upper/lower limit has different length");
                            }


                            // With a nonzero amplitude span, the ramp is stretched at both ends by
                            // LeadDelaySecs at its own rate (span divided by sweep time). The
                            // sweep time grows by twice the delay, so the slope stays the same.
                            // Example: 0 to -10 over 1 s with a 0.1 s delay becomes 1 to -11 over
                            // 1.2 s, still 10 per second.
                            if (temp_tg_segment.InternalTGAmplitudeSpan != 0)
                            {
                                // The stretch follows the ramp direction: a falling ramp raises
                                // its start and lowers its stop, and a rising ramp does the
                                // opposite.
                                if (temp_tg_segment.InternalTGAmplitudeStart > temp_tg_segment.InternalTGAmplitudeStop)
                                {
                                    temp_tg_segment.InternalTGAmplitudeStop = temp_tg_segment.InternalTGAmplitudeStop - segment.LeadDelaySecs * (temp_tg_segment.InternalTGAmplitudeSpan / temp_tg_segment.InternalTGSweepTime);
                                    temp_tg_segment.InternalTGAmplitudeStart = temp_tg_segment.InternalTGAmplitudeStart + segment.LeadDelaySecs * (temp_tg_segment.InternalTGAmplitudeSpan / temp_tg_segment.InternalTGSweepTime);
                                }
                                else
                                {
                                    temp_tg_segment.InternalTGAmplitudeStop = temp_tg_segment.InternalTGAmplitudeStop + segment.LeadDelaySecs * (temp_tg_segment.InternalTGAmplitudeSpan / temp_tg_segment.InternalTGSweepTime);
                                    temp_tg_segment.InternalTGAmplitudeStart = temp_tg_segment.InternalTGAmplitudeStart - segment.LeadDelaySecs * (temp_tg_segment.InternalTGAmplitudeSpan / temp_tg_segment.InternalTGSweepTime);
                                }
                                // Both ends were moved by the same amount, so the new span equals
                                // the old span plus twice the delay times the rate; 10 becomes 12
                                // in the example.
                                temp_tg_segment.InternalTGAmplitudeSpan = System.Math.Abs(temp_tg_segment.InternalTGAmplitudeStop - temp_tg_segment.InternalTGAmplitudeStart);
                                temp_tg_segment.InternalTGSweepTime = segment.LeadDelaySecs + temp_tg_segment.InternalTGSweepTime + segment.LeadDelaySecs;
                                // Clock ticks are recomputed from the stretched sweep time. A
                                // segment with zero amplitude span keeps its sweep time and clock
                                // values unchanged.
                                temp_tg_segment.InternalTGClockTotal = (ulong)(temp_tg_segment.InternalTGSweepTime * temp_tg_segment.InternalTGClock);
                                temp_tg_segment.InternalTGClockNumber = temp_tg_segment.GetInternalTGClockNumber();
                            }

                            temp_tg_segment.Apply(InternalTGTemperatureGainSwitch, TGTemperatureCoefficientOfCurrent);

                            // As in the swept path, the attenuator and ALC start chosen by Apply
                            // are written back to the source segment.
                            TGsegment.InternalTGAttenuator = temp_tg_segment.InternalTGAttenuator;

                            // A whole segment forms a group of one: flagged last, counter 1, and a
                            // group clock total equal to its own total taken after any stretch.
                            temp_tg_segment.InternalTGLastSegment = true;
                            temp_tg_segment.InternalTGSegmentCounter = 1;
                            temp_tg_segment.InternalTGSegmentClockTotal = temp_tg_segment.InternalTGClockTotal;

                            // Same band lock override as in the swept path, again applied after
                            // Apply.
                            if (InternalTGBandLock != -1)
                            {
                                temp_tg_segment.InternalTGFrequencyBand = (FrequencyBandEnum)InternalTGBandLock;
                            }

                            TGsegment.InternalTGALCStart = temp_tg_segment.InternalTGALCStart;
                            icset.Add(temp_tg_segment);
                        }
                    }
                }

                // Second pass over the complete list: generator-wide state is taken from the first
                // element, then very short segments are merged.
                new_segment = (InternalTGSegment[])icset.ToArray(typeof(InternalTGSegment));
                for (int i = 0; i < new_segment.Length; i++)
                {
                    if (firstSegment)
                    {
                        firstSegment = false;
                        // RF on/off always comes from the first segment. Band, attenuator and ALC
                        // level are set only when that segment is both enabled and RF on.
                        InternalTGRFOn = new_segment[i].InternalTGRFOn;

                        if (new_segment[i].InternalTGState && new_segment[i].InternalTGRFOn)
                        {
                            // With a band lock, the segment's band already equals the locked band
                            // after the override above, so either branch gives the same band.
                            if (InternalTGBandLock != -1)
                            {
                                FrequencyBand = (FrequencyBandEnum)InternalTGBandLock;
                            }
                            else
                            {
                                FrequencyBand = new_segment[i].InternalTGFrequencyBand;
                            }

                            AttenuatorValue = new_segment[i].InternalTGAttenuator;
                            ALCLevelDacValue = new_segment[i].InternalTGALCStart;
                        }
                    }

                    // Segments shorter than 50 clock ticks are folded into a neighbour by
                    // RebuildTGSegment. A segment with zero sweep time is left alone even when its
                    // tick count is below 50. A segment that is not the last of its group is
                    // merged forward into the segment after it. The last segment of a group with
                    // more than one member is merged backward into the segment before it.
                    if (new_segment[i].InternalTGClockTotal < 50 && new_segment[i].InternalTGSweepTime != 0)
                    {
                        // A segment not flagged last always has a successor in the array, because
                        // every group ends with a flagged segment, so new_segment[i + 1] stays in
                        // range. The following search stops at the first flagged segment, which
                        // ends this same group, and reduces that group's counter by one.
                        if (!new_segment[i].InternalTGLastSegment)
                        {
                            RebuildTGSegment(new_segment[i], new_segment[i + 1]);

                            for (int j = i + 1; j < new_segment.Length; j++)
                            {
                                if (new_segment[j].InternalTGLastSegment)
                                {
                                    new_segment[j].InternalTGSegmentCounter -= 1;
                                    break;
                                }
                            }
                        }
                        else if (new_segment[i].InternalTGSegmentCounter > 1)
                        {
                            // Here new_segment[i - 1] is the previous piece of the same group,
                            // because the counter guarantees at least two members. A group of one
                            // under 50 ticks passes through unchanged.
                            RebuildTGSegment(new_segment[i - 1], new_segment[i]);
                            new_segment[i].InternalTGSegmentCounter -= 1;

                            // The earlier segment's clock total is zeroed after folding. It stays
                            // in the array passed to the controller.
                            new_segment[i - 1].InternalTGClockTotal = 0;
                        }
                    }
                }

                // The whole array, merged segments included, goes to the controller in one call
                // after every merge has been made.
                ProgramTGController(new_segment);
            }
            catch (Exception ex)
            {
                // Writes the message to the debug output, then rethrows with throw;, which keeps
                // the original stack trace for the caller.
                System.Diagnostics.Debug.Write("TG InitializeFullSweep");
                System.Diagnostics.Debug.WriteLine(ex.Message);
                throw;
            }
        }

        #endregion
        
        /// <summary>
        /// Does nothing for this generator after a preview sweep.
        /// </summary>
        public override void PostPreviewFullSweep(SweepSegmentInfo[] segments)
        {
        }

    }
}
