/*
 * Finds the maximum sweep rate allowed for a set of sweep segments by asking the preselector. With
 * no band lock, each segment's own band and stop frequency are used, and the lowest rate found
 * wins. With a locked band, one query is made with the highest stop frequency of all segments.
 * Double.MaxValue, meaning no limit, is returned when there is no preselector, when the band lock
 * is out of range, or when no segment has a band from 0 to 21.
 */
using System;
using System.Collections.Generic;

namespace HADS
{
    public class SweepRateLimiter : LogicalMeasHW
	{
		#region private data

		Preselector	m_preselector;

		#endregion

		#region public interface

        public override void Bind(HardwareManager hwMgr)
		{		
            // The as cast leaves the field null when the hardware is missing or not a Preselector,
            // and GetMaximumSweepRateInHzPerSec then returns Double.MaxValue.
            m_preselector = hwMgr.GetHardware("Preselector") as Preselector;
		}

        public double GetMaximumSweepRateInHzPerSec(IList<SweepSegmentInfo> segments, int bandLock, bool accuracyMode, bool gatedMode, bool usePreselector)
        {
            double maxSweepRate = Double.MaxValue;
            if (m_preselector != null)
            {
                if (-1 == bandLock)
                {
                    for (int i = 0; i < segments.Count; ++i)
                    {
                        int band = (int)segments[i].MixFreqBandRoute;
                        double bandMaxFreq = segments[i].StopFreq;

                        // Segments whose band is outside 0 to 21 are skipped and do not lower the
                        // result.
                        if (band >= 0 && band < 22)
                        {
                            double bandSweepRate = m_preselector.GetMaximumSweepRate(band, accuracyMode, gatedMode, bandMaxFreq, usePreselector);
                            if (bandSweepRate < maxSweepRate)
                            {
                                maxSweepRate = bandSweepRate;
                            }
                        }
                    }
                }
                else if (bandLock >= 0 && bandLock < 22)
                {
                    // With a locked band the highest stop frequency of all segments is used, so
                    // segments must not be empty.
                    double bandMaxFreq = (double)segments[0].StopFreq;
                    for (int i = 1; i < segments.Count; ++i)
                    {
                        bandMaxFreq = Math.Max(bandMaxFreq, (double)segments[i].StopFreq);
                    }
                    // For example, a locked band of 3 with stop frequencies of 2 GHz and 5 GHz
                    // gives a single query for band 3 at 5 GHz.
                    maxSweepRate = m_preselector.GetMaximumSweepRate(bandLock, accuracyMode, gatedMode, bandMaxFreq, usePreselector);
                }
            }
            return maxSweepRate;
        }

	#endregion
	}
}
