/*
 * Totals the timing of a list of sweep segments: acquisition, dead, retrace, preselector and
 * settling times, plus bucket and accumulation-segment counts. The static constructor loads two
 * settling times from a calibration file once for all instances. The instance constructor walks
 * the segments in order, counts attenuator and band changes between neighbours, and splits each LO
 * segment's time into acquisition, dead or retrace time. Every result is fixed once construction
 * ends and is read through the properties. CompleteSweepTime adds the settling time for each
 * counted change to the other totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
 
namespace HADS.SigAcq
{
    /// <summary>
    /// Class used to determine sweep duration times.
    /// </summary>
    public class SweepTimeCalculator
    {
        /// <summary>
        /// The two settling times are read from this calibration file, at the two indices below.
        /// </summary>
        private const int SweepTimeCalFileId = 1509;
        private const int AttenSettleIndex = 0;
        private const int RFBandSettleIndex = 1;

        /// <summary>
        /// Shared by all instances. They stay 0 if the read fails or gives NaN, and
        /// CompleteSweepTime then adds no settling time.
        /// </summary>
        private static double sm_AifAttenSettlingTime;
        private static double sm_RFBandSwitchSettlingTime;
        
        //A sweep output
        private double m_TotalSweepTime;
        private double m_TotalDeadTime;
        private double m_TotalRetraceTime;
        /// <summary>
        /// Largest sum of dead and retrace time gathered before any one accumulation segment. It
        /// stays 0 when there is no accumulation segment.
        /// </summary>
        private double m_MaxDeadTime;
        private int m_NumAccumulationSegments;
        private int m_TotalBuckets;
        private int m_TotalAifAttenChanges;
        private int m_TotalRFBandChanges;
        private double m_DehysteresisPulsePeriod;
        private double m_PreselectorPreSweep;

        public double TotalSweepTime 
        { get { return m_TotalSweepTime; } }

        public double TotalDeadTime
        { get { return m_TotalDeadTime; } }

        public double TotalRetraceTime
        { get { return m_TotalRetraceTime; } }

        public double MaxDeadTime
        { get { return m_MaxDeadTime; } }

        /// <summary>
        /// Example: 2 attenuator changes at 1 ms settling and 1 band change at 5 ms add 7 ms to the
        /// other totals.
        /// </summary>
        public double CompleteSweepTime
        { get { return m_TotalSweepTime + m_TotalDeadTime + m_TotalRetraceTime + m_DehysteresisPulsePeriod + m_PreselectorPreSweep + (sm_AifAttenSettlingTime * m_TotalAifAttenChanges) + (sm_RFBandSwitchSettlingTime * m_TotalRFBandChanges); } }

        public int NumAccumulationSegments
        { get { return m_NumAccumulationSegments; } }

        public int TotalBuckets
        { get { return m_TotalBuckets; } }

        // constructor
        static SweepTimeCalculator()
        {
            // The as cast gives null for a file of another type. The GetValue call then throws
            // inside the try, and both settling times stay 0.
            BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile(SweepTimeCalFileId.ToString()) as BasicCalFile;
            try
            {
                double result = calFile.GetValue(AttenSettleIndex);
                if (!Double.IsNaN(result))
                {
                    sm_AifAttenSettlingTime = result;
                    // The band-switch time is read only when the attenuator time was a number.
                    result = calFile.GetValue(RFBandSettleIndex);
                    if (!Double.IsNaN(result))
                    {
                        sm_RFBandSwitchSettlingTime = result;
                    }
                }
            }
            // if there were issues reading from the file, just proceed...
            catch
            {
            }
        }

        public SweepTimeCalculator(IList<SweepSegmentInfo> segments)
        {
            // Hold the dead and retrace time gathered since the last accumulation segment, for the
            // MaxDeadTime check.
            double deadSegment = 0;
            double retraceSegment = 0;
            double leadDelays = 0;
            double lagDelays = 0;
          
            for (int i = 0; i < segments.Count; i++)
            {
                SweepSegmentInfo segment = segments[i];

                leadDelays += segment.LeadDelaySecs;
                lagDelays += segment.LagDelaySecs;

                // The first segment counts as one attenuator change and one band change, since
                // both are set at sweep start.
                if (i == 0)
                {    // First segment
                    m_TotalAifAttenChanges = 1;
                    m_TotalRFBandChanges = 1;
                }
                else
                {
                    // Each segment is compared only with the one before it. Two segments that
                    // alternate values count every switch, and repeated equal values count
                    // nothing.
                    if (segments[i].AifAttenValue != segments[i-1].AifAttenValue)
                    {
                        m_TotalAifAttenChanges++;
                    }
                    if (segments[i].MixFreqBandRoute != segments[i-1].MixFreqBandRoute)
                    {
                        m_TotalRFBandChanges++;
                    }
                }

                // NBuckets is added for every segment, including the segments added for
                // preselection.
                m_TotalBuckets += segment.NBuckets;
                // Dead time and retrace collected since the previous accumulation segment are
                // checked against the maximum, then reset. What follows the last accumulation
                // segment is never checked.
                if (segment.SoftwarePreselectionState == SoftwarePreselectionType.AccumulationSegment)
                {
                    m_NumAccumulationSegments++;
                    // Example: 2 ms of dead time and 3 ms of retrace before this segment give 5
                    // ms, which becomes the maximum if it is larger. Time before the first
                    // accumulation segment counts too.
                    double dead = deadSegment + retraceSegment;
                    if (dead > 0 && dead > m_MaxDeadTime)
                    {
                        m_MaxDeadTime = dead;
                    }
                    retraceSegment = deadSegment = 0;
                }
                // Stops at the first LO segment that is neither DDS nor VCO type; later entries
                // are not counted.
                for (int j = 0; j < segment.LOSegments.Count; j++)
                {
                    if (segment.LOSegments[j] is DDSSynthLODataAcqSegment)
                    {
                        DDSSynthLODataAcqSegment ddsSynthSegment = segment.LOSegments[j] as DDSSynthLODataAcqSegment;
                        if (ddsSynthSegment.SegmentType == SegmentType.DataAcq)
                        {
                            m_TotalSweepTime += ddsSynthSegment.DataAcqSweepTime;
                            // The dead part is the whole LO sweep time minus its acquisition time.
                            // A segment of any other type counts all of its sweep time as retrace.
                            m_TotalDeadTime += ddsSynthSegment.SweepTime - ddsSynthSegment.DataAcqSweepTime;
                            deadSegment += ddsSynthSegment.SweepTime - ddsSynthSegment.DataAcqSweepTime;
                        }
                        else
                        {
                            m_TotalRetraceTime += ddsSynthSegment.SweepTime;
                            retraceSegment += ddsSynthSegment.SweepTime;
                        }
                    }
                    else if (segment.LOSegments[j] is VCOSynthLODataAcqSegment)
                    {
                        VCOSynthLODataAcqSegment vcoSynthSegment = segment.LOSegments[j] as VCOSynthLODataAcqSegment;
                        if (vcoSynthSegment.SegmentType == SegmentType.DataAcq)
                        {
                            m_TotalSweepTime += vcoSynthSegment.DataAcqSweepTime;
                            m_TotalDeadTime += vcoSynthSegment.SweepTime - vcoSynthSegment.DataAcqSweepTime;
                            deadSegment += vcoSynthSegment.SweepTime - vcoSynthSegment.DataAcqSweepTime;
                        }
                        else
                        {
                            m_TotalRetraceTime += vcoSynthSegment.SweepTime;
                            retraceSegment += vcoSynthSegment.SweepTime;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // Only active preselector segments add dehysteresis-pulse and pre-sweep time. A
                // null list adds nothing.
                if (segment.PreselectorSegments != null)
                {
                    foreach (PreselectorSegment pre in segment.PreselectorSegments)
                    {
                        if (pre.PreselectorActive)
                        {
                            m_DehysteresisPulsePeriod += pre.DehysteresisPulsePeriod;
                            m_PreselectorPreSweep += pre.PreSweepTime;
                        }
                    }
                }
                }
        }
    }
}
