/*
 * Looks up values in frequency-sorted calibration tables by binary-searching for the two entries
 * that bracket a query frequency. Outside the table it returns the edge value. Inside, it
 * interpolates linearly between the neighbours or, when they belong to different RF bands, takes
 * the neighbour on the query's band. Tables are either CorrectionCoefficient lists carrying
 * frequency, band and correction, or parallel frequency, amplitude and optional phase lists with
 * offsets and optional per-point band numbers; phase is unwrapped before it is interpolated. One
 * shared instance is exposed through Instance, and it can remember the last index found so that
 * repeated nearby queries search a small window first.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;

namespace HADS
{
    public class FreqRespUtility
    {
        /// <summary>
        /// Built once by the static constructor, so every caller of Instance shares this object and
        /// its cached index.
        /// </summary>
        static FreqRespUtility m_Instance;
	    /// <summary>
	    /// Index found by the most recent DetermineValue call that requested the optimization; null
	    /// until such a call. It is not tied to a particular list, so a value left by another table
	    /// only makes the search fall back to a wider range.
	    /// </summary>
	    private int? m_LastIndexResult;
        /// <summary>
        /// Half-width of the fast search window. At 1 the window covers the cached index and one
        /// entry on each side, three in all.
        /// </summary>
        private int m_IndexSearchDelta = 1;

        private FreqRespUtility()
	    {
	    }

        public static FreqRespUtility Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// Runs before Instance is first read, so the getter never returns null.
        /// </summary>
        static FreqRespUtility()
        {
            m_Instance = new FreqRespUtility();
        }

        /// <summary>
        /// Returns the index of the Freq entry nearest to point, with Freq assumed ascending, or -1
        /// when either array is null or empty. Amp is checked for content but never read.
        /// </summary>
        public int DetermineNearestIndex(double[] Freq, double[] Amp, double point)
        {
	        if(!(Freq != null && Freq.Length > 0 &&
	            Amp != null && Amp.Length > 0))
	        {
		        return -1;
	        }

            // FindIndex gives the first index whose frequency exceeds point. For Freq {1,2,4},
            // both point 2.9 and an exact hit on 2 give 2.
            int ind1 = FindIndex(Freq, point);

	        // Beyond the last entry the last index is used; at or below the first entry, index 0
	        // is used.
	        if(ind1 == Freq.Length)
	        {
		        ind1--;
	        }
	        else if(ind1 == 0)
	        {
		        ind1 = 0;
	        }
	        else
	        {
                if (Freq.Length < 2)
                {
                    return -1;
                }

		        double fdiff = point - Freq[ind1-1];
		        double fdiff2 = Freq[ind1] - point;

		        // Ties go to the upper entry. For {1,2,4} and point 3, both distances are 1 and
		        // the result stays 2, while point 2.9 (0.9 against 1.1) moves down to 1.
		        if(fdiff < fdiff2)
		        {
			        ind1--;
		        }
		        else if(fdiff2 < fdiff || fdiff2 == fdiff)
		        {
		        }
	        }
            return ind1;
        }

        /// <summary>
        /// Same nearest-entry search over CorrectionCoefficient entries, using their Frequency for
        /// distances and -1 for a null or empty list.
        /// </summary>
        public int DetermineNearestIndex(IList<CorrectionCoefficient> corrections, CorrectionCoefficient point)
        {
            if (corrections == null || corrections.Count == 0)
                return -1;//error

            int ind1 = FindIndex(corrections, point);

            if (ind1 == corrections.Count)
            {
                ind1--;
            }
            else if (ind1 == 0)
            {
                ind1 = 0;
            }
            else
            {
                if (corrections.Count < 2)
                {
                    return -1;
                }

                double fdiff = point.Frequency - corrections[ind1 - 1].Frequency;
                double fdiff2 = corrections[ind1].Frequency - point.Frequency;

                // The lower neighbour wins only when it is strictly closer and on point.Band.
                // Across a band change the result therefore stays on the upper entry even when the
                // lower one is nearer.
                if (fdiff < fdiff2 && corrections[ind1 - 1].Band == point.Band)
                {
                    ind1--;
                }
                else if (fdiff2 < fdiff || fdiff2 == fdiff)
                {
                }
            }
            return ind1;
        }

        public double DetermineValue(IList<CorrectionCoefficient> corrections, CorrectionCoefficient point, bool useLastIndexOptimization = false)
        {
            // Searches the whole list, starting at index 0 with its full count.
            return DetermineValue(corrections, 0, corrections.Count, point, useLastIndexOptimization);
        }

        [Obsolete]
        public double DetermineValue(IList<CorrectionCoefficient> correction, double frequencyOnly)
        {
            // Projects the entries into frequency and correction lists and interpolates on
            // frequency alone. Band changes between neighbours are ignored and the cached index is
            // neither read nor written.
            return DetermineValue(correction.Select(c => c.Frequency).ToList(), correction.Select(c => c.Correction).ToList(), frequencyOnly);
        }

        /// <summary>
        /// Returns the correction at point.Frequency within corrections[offset, offset+size).
        /// Outside that range it returns the edge entry's correction; inside, an interpolated or
        /// band-selected value. An invalid range or a null point gives 0.0.
        /// </summary>
        public double DetermineValue(IList<CorrectionCoefficient> corrections, int offset, int size, CorrectionCoefficient point, bool useLastIndexOptimization = false)
        {
	        double retVal = 0.0;

	        if(!(corrections != null && offset >= 0 && offset <= corrections.Count && size > 0 && size <= corrections.Count && offset+size <= corrections.Count && point != null))
	        {
		        return 0.0;
	        }

            int ind;

            // Fast path: search only the window around the previous result, then widen to the rest
            // of the range if the answer lies outside the window.
            if (useLastIndexOptimization && m_LastIndexResult.HasValue)
            {
                int fastIndex = m_LastIndexResult.Value - m_IndexSearchDelta;
                int fastSize = 2 * m_IndexSearchDelta + 1;
                
                // Clamps the window to the range. With offset 0 and a cached index of 0, the
                // window starts at -1 with size 3 and becomes index 0 with size 2.
                if(fastIndex < offset)
                {
                    fastSize -= offset - fastIndex;
                    fastIndex = offset;
                }

                if(fastSize + fastIndex > offset + size)
                {
                    fastSize = offset + size - fastIndex;
                }

                // A negative size means the cached index lies wholly outside the range, so the
                // full range is searched instead.
                if(fastSize < 0)
                {
                    fastIndex = offset;
                    fastSize = size;
                }

                ind = FindIndex(corrections, fastIndex, fastSize, point);
                bool unsuccessfulSearch = false;

                // A result at the window's upper edge means the target is at or above the window's
                // end. The exception is when the entry just before compares equal: FindIndex steps
                // past an exact match, so that result is already correct. Otherwise the search
                // continues from there to the end of the range.
                if(ind == fastIndex + fastSize && ind < offset + size)
                {
                    if (ind > fastIndex && corrections[ind - 1].CompareTo(point) == 0)
                    {
                        // successful immediate find!
                    }
                    else
                    {
                        unsuccessfulSearch = true;
                        fastIndex = ind;
                        fastSize = offset + size - ind;
                    }
                }
                else if(ind == fastIndex && fastIndex > offset)
                {
                    unsuccessfulSearch = true;
                    fastSize = ind - offset;
                    fastIndex = offset;
                }

                // Only search outside of range if we failed to find the target inside the range..
                // Otherwise if the target is the first or last point, then we will waste time searching outside the search
                // range. Remember that in the case that we exactly matched the target then we can detect the
                // successful find..
                if(unsuccessfulSearch)
                {
                    ind = FindIndex(corrections, fastIndex, fastSize, point);
                }
            }
            else
            {
                ind = FindIndex(corrections, offset, size, point);
            }
	        
            // Stored only when the caller opts in, and also after a full search, so the first
            // optimized call seeds the next one.
            if(useLastIndexOptimization)
            {
                m_LastIndexResult = ind;
            }

	        // Past the last entry the last correction is held, and at or below the first entry the
	        // first correction is held; there is no extrapolation.
	        if (ind == size + offset)
	        {
		        retVal = corrections[ind - 1].Correction;
	        }
	        else if (ind == offset)
	        {
		        retVal = corrections[ind].Correction;
	        }
	        else
	        {
                if (size < 2)
                {
                    return 0;
                }

		        // Neighbours on different bands are not blended: the one whose band matches
		        // point.Band is used, otherwise the lower one.
		        if (corrections[ind].Band != corrections[ind-1].Band)
		        {
			        if (corrections[ind].Band == point.Band)
			        {
				        retVal = corrections[ind].Correction;
			        }
			        else
			        {
				        retVal = corrections[ind-1].Correction;
			        }
		        }
		        else
		        { 
			        // On one band the correction is interpolated by frequency. For example,
			        // entries at 100 (1.0) and 200 (3.0) with point 150 give ratio 0.5 and 2.0.
			        retVal = LinearInterpolate(corrections[ind-1].Correction, corrections[ind].Correction, FindRatio(corrections, ind, point.Frequency));
		        }
	        }

	        return retVal;
        }

        /// <summary>
        /// The phase list is null, so the phase output is 0 and is discarded here.
        /// </summary>
        public double DetermineValue(IList<double> Freq, IList<double> Amp, double point)
        {
	        // This version only works for frequency and magnitude relations.
            double PhaseValueResult = 0;

            return DetermineValue(Freq, Amp, null, point, out PhaseValueResult);
        }

        /// <summary>
        /// Without band data the band-boundary rule is off, and every point strictly inside the
        /// table is interpolated.
        /// </summary>
        public double DetermineValue(IList<double> Freq, IList<double> Amp, IList<double> phase, double point, out double PhaseValue)
        {
            return  DetermineValue(Freq, Amp, phase, point, null,
                                     MixFreqBandRouteSelectEnum.InvalidBand, null, out PhaseValue);
        }

        public double DetermineValue(IList<double> Freq, IList<double> Amp, IList<double> Phase, double point,  
                                                        IList<FreqRespBand> bandBreaks, MixFreqBandRouteSelectEnum band, 
                                                        IList<int> freqRFBands, out double PhaseValue)
        {
            // Uses each list in full from offset 0. A null Phase gets size 0, which marks phase as
            // invalid below.
            return DetermineValue(Freq, 0, Freq.Count, Amp, 0, Amp.Count, Phase, 0, Phase == null ? 0 : Phase.Count, point, bandBreaks, band, freqRFBands, out PhaseValue);
        }

        public double DetermineValue(IList<double> Freq, int FreqOffset, int FreqSize, IList<double> Amp, int AmpOffset, int AmpSize, IList<double> Phase, int PhaseOffset, int PhaseSize, double point, out double PhaseValue)
        {
            return DetermineValue(Freq, FreqOffset, FreqSize, Amp, AmpOffset, AmpSize, Phase, PhaseOffset, PhaseSize, point, null,
                                     MixFreqBandRouteSelectEnum.InvalidBand, null, out PhaseValue);
        }
        
        /// <summary>
        /// Freq, Amp and Phase are parallel windows of equal length, each starting at its own
        /// offset. The index found in the Freq window is shifted into the Amp and Phase windows,
        /// and freqRFBands is indexed relative to the Freq window.
        /// </summary>
        public double DetermineValue(IList<double> Freq, int FreqOffset, int FreqSize, IList<double> Amp, int AmpOffset, int AmpSize, IList<double> Phase, int PhaseOffset, int PhaseSize, double point, 
                                                        IList<FreqRespBand> bandBreaks, MixFreqBandRouteSelectEnum band, 
                                                        IList<int> freqRFBands, out double PhaseValue)
        {
	        double retVal = 0.0, ratio;

            // Checked only in debug builds; release builds go on with whatever sizes were passed.
            Debug.Assert(FreqSize == AmpSize && (Phase == null || PhaseSize == FreqSize));

	        int ind1 = FindIndex(Freq, FreqOffset, FreqSize, point);

	        // Converts to a window-relative position. For example, FreqOffset 10 and ind1 13 give
	        // ind2 3, and with AmpOffset 0 the amplitude index is 3.
	        int ind2 = ind1 - FreqOffset;
	        int ampind = ind2 + AmpOffset;
	        int phaseind = ind2 + PhaseOffset;
	        PhaseValue = 0.0;

            if (Freq == null || !(Freq.Count > 0 && FreqOffset >= 0 && FreqOffset <= Freq.Count && FreqSize > 0 && FreqSize <= Freq.Count &&
                Amp != null && Amp.Count > 0 && AmpOffset >= 0 && AmpOffset <= Amp.Count && AmpSize > 0 && AmpSize <= Amp.Count))
	        {
		        return 0.0;
	        }

            // When no usable phase range is given, the phase output stays 0.0 while the amplitude
            // is still computed.
            bool invalidPhaseOffsetSize = !(Phase != null && Phase.Count > 0 && PhaseOffset >= 0 && PhaseOffset <= Phase.Count && PhaseSize > 0 && PhaseSize <= Phase.Count);

	        if (ind1 == FreqOffset + FreqSize) /*last point*/
	        {
		        retVal = Amp[ampind - 1];
		        PhaseValue = invalidPhaseOffsetSize ? 0.0 : Phase[phaseind - 1];
	        }
	        else if (ind1 == FreqOffset) /*first point*/
	        {
		        retVal = Amp[ampind];
		        PhaseValue = invalidPhaseOffsetSize ? 0.0 : Phase[phaseind];
	        }
	        else
	        {
                if (FreqSize < 2)
                {
                    return 0;
                }
                
                // Band selection needs a real band, more than one band break, per-point band
                // numbers and an ind2 inside freqRFBands. Otherwise the code falls through to
                // plain interpolation; bandBreaks is used only for its count.
                if (band != MixFreqBandRouteSelectEnum.InvalidBand && bandBreaks.Count > 1 && freqRFBands != null && (ind2 > 0 && ind2 < freqRFBands.Count))
                {
                    // Neighbours on different bands: the neighbour whose band number equals band
                    // is used, otherwise the lower one. Amplitude and phase always come from the
                    // same entry.
                    if (freqRFBands[ind2] != freqRFBands[ind2-1])
                    {
                        if (freqRFBands[ind2] == (int)band)
                        {
                            retVal = Amp[ampind];
                            PhaseValue = invalidPhaseOffsetSize ? 0.0 : Phase[phaseind];
                        }
                        else
                        {
                            retVal = Amp[ampind - 1];
                            PhaseValue = invalidPhaseOffsetSize ? 0.0 : Phase[phaseind - 1];
                        }
                    }
                    else
                    {
                        ratio = FindRatio(Freq, ind1, point);
                        retVal = LinearInterpolate(Amp[ampind - 1], Amp[ampind], ratio);

                        if (!invalidPhaseOffsetSize)
                        {
                            double phase1 = Phase[phaseind - 1];
                            double phase2 = Phase[phaseind];
                            // unwrap moves the second phase by whole turns before blending, so the
                            // interpolation takes the short way round the circle.
                            PhaseValue = LinearInterpolate(phase1, unwrap(phase1, phase2), ratio);
                        }
                    }
                    
                }
                else
                {
                    ratio = FindRatio(Freq, ind1, point);
                    retVal = LinearInterpolate(Amp[ampind - 1], Amp[ampind], ratio);

                    if (!invalidPhaseOffsetSize)
                    {
                        double phase1 = Phase[phaseind - 1];
                        double phase2 = Phase[phaseind];
                        PhaseValue = LinearInterpolate(phase1, unwrap(phase1, phase2), ratio);
                    }
                }
	        }
	        
	        return retVal;
        }

        /// <summary>
        /// function for finding index for a sorted array
        /// </summary>
        /// <typeparam name="T">element type of the array</typeparam>
        /// <param name="array">array with 2 or more points</param>
        /// <param name="point">amplitude</param>
        /// <returns>the lower base 0 index</returns>
        /// <remarks>If one tries to find index greater than max amplitude(Point) then size of array will be returned</remarks>
        public int FindIndex<T>(T[] array, T point) where T: IEquatable<T>
        {
            return FindIndex(array, 0, array.Length, point);
        }

        /// <summary>
        /// Returns the first position whose element is greater than point, so element ret-1 &lt;=
        /// point &lt; element ret. A negative BinarySearch result is the complement of the
        /// insertion point, and a hit is stepped past by one. With duplicate values BinarySearch
        /// may land on any of them, and the step goes past only that one.
        /// </summary>
        public int FindIndex<T>(T[] array, int arrayOffset, int arraySize, T point) where T : IEquatable<T>
        {
            int ret = Array.BinarySearch(array, arrayOffset, arraySize, point);
            if (ret < 0)
            {
                ret = ~ret;
            }
            else
            {
                if (array[ret].Equals(point))
                {
                    ret++;
                }
            }
            return ret;
        }

        public int FindIndex<T>(IList<T> list, T point) where T : IEquatable<T>
        {
            return FindIndex(list, 0, list.Count, point);
        }

        /// <summary>
        /// Follows the same rule as the array version, choosing a typed BinarySearch by runtime
        /// type. It handles List&lt;double&gt;, double[], List&lt;CorrectionCoefficient&gt;,
        /// CorrectionCoefficient[] and other read-only CorrectionCoefficient collections; anything
        /// else, such as a ReadOnlyCollection&lt;double&gt;, throws NotSupportedException.
        /// </summary>
        public int FindIndex<T>(IList<T> list, int offset, int count, T point) where T : IEquatable<T>
        {
            int index = 0;

            if (list is List<double>)
            {
                List<double> aList = list as List<double>;
                index = aList.BinarySearch(offset, count, Convert.ToDouble(point), Comparer<double>.Default);
            }
            else if (list is double[])
            {
                double[] array = list as double[];
                index = Array.BinarySearch(array, offset, count, point);
            }
            else if (list is List<CorrectionCoefficient>)
            {
                List<CorrectionCoefficient> aList = list as List<CorrectionCoefficient>;
                index = aList.BinarySearch(offset, count, point as CorrectionCoefficient, Comparer<CorrectionCoefficient>.Default);
            }
            else if(list is CorrectionCoefficient[])
            {
                CorrectionCoefficient[] array = list as CorrectionCoefficient[];
                index = Array.BinarySearch(array, offset, count, point);
            }
            else if(list is IReadOnlyCollection<CorrectionCoefficient>)
            {
                IReadOnlyCollection<CorrectionCoefficient> aList = list as IReadOnlyCollection<CorrectionCoefficient>;
                // Copies the collection to an array on every call, so the cost grows with its
                // size. The index found in the copy is then used on the original list.
                index = Array.BinarySearch(aList.ToArray(), offset, count, point);
            }
            else
            {
                throw new NotSupportedException();
            }

            if (index < 0)
            {
                index = ~index;
            }
            else
            {
                // A non-negative index is an exact hit, so the result is moved one past it.
                if (list[index].Equals(point))
                {
                    ++index;
                }
            }
            return index;
        }

        //function for finding interpolated amplitude point
        public double GetInterpolatedValue(double f1, double f2, double a1, double a2, double point)
        {
            // Interpolated
            double Diff_2 = point - f2;
	        // The ratio (point - f2)/(f1 - f2) runs from f2 toward f1 and is not clamped. For
	        // example, f1=10, f2=20, a1=1, a2=3 and point 15 give 0.5 and 2.0. When f1 equals f2
	        // the ratio stays 0 and a2 is returned.
	        double Diff_1 = f1 - f2;
            if(Diff_1 != 0)
                Diff_1 = Diff_2 / Diff_1;
	        return LinearInterpolate(a2, a1, Diff_1);
        }

        //Private utility routines..
        private double FindRatio(IList<double> array, int index, double point)
        {
	        // Gives the fraction of the way from array[index-1] to array[index]. When the two
	        // frequencies are equal it returns 0, so the lower entry's value is used.
	        double dif1 = array[index] - array[index - 1];
            double dif2 = point - array[index - 1];
            if (dif1 != 0)
                dif1 = dif2 / dif1;
            return dif1;
        }
        /// <summary>
        /// Same fraction computed on the entries' Frequency, with 0 again for equal frequencies.
        /// </summary>
        private double FindRatio(IList<CorrectionCoefficient> array, int index, double freqPoint)
        {
            double dif1 = array[index].Frequency - array[index - 1].Frequency;
            double dif2 = freqPoint - array[index - 1].Frequency;
            if (dif1 != 0)
                dif1 = dif2 / dif1;
            return dif1;
        }
        
        /// <summary>
        /// Ratio 0 gives p1 and 1 gives p2; ratios outside 0..1 extrapolate along the same line.
        /// </summary>
        private double LinearInterpolate(double p1, double p2, double ratio)
        {
            return p1 * (1.0 - ratio) + p2 * ratio;
        }

        /// <summary>
        /// Shifts phaseB by whole multiples of 2π so it lies within π of phaseA. For example, 3.0
        /// and -3.0 differ by -6.0, which rounds to -1 turn, so phaseB becomes about 3.283. Halfway
        /// interpolation then gives about 3.142 instead of 0.
        /// </summary>
        private double unwrap(double phaseA, double phaseB)
        {
            const double twoPi = (2.0 * Math.PI);

            double diff = phaseB - phaseA;
            phaseB -= Math.Round(diff / twoPi) * twoPi;
            return phaseB;
        }
    }
}
