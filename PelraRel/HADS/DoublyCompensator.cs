using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.Timing;

namespace HADS
{
	/// <summary>
	/// Software-only RF compensator that selects stored doubly flatness rows per frequency and
	/// decides between peaking and centring the preselector.
	/// </summary>
	[CompensatorTypeAttribute(CompensatorAttributeType.CompensatorType.RFCompensator,
		CompensatorAttributeType.CompensatorImplementationType.SoftwareCompensation)]
	public class DoublyCompensator : CompensatorHw
	{
		#region Constants
		/// <summary>
		/// Frequencies below this get no doubly correction: lookups return -1 or 0 and the peak
		/// decision returns a default result.
		/// </summary>
		public const double MINDATAFREQ = 3.5e9;
		#endregion

		#region Private & Protected Variables

		/// <summary>
		/// Cache of calibration rows keyed by (centre frequency, band), so one frequency can hold a
		/// separate row for each band at a band break.
		/// </summary>
		protected SortedDictionary<Tuple<double, int>, DoublyFlatnessCalRow> m_DoublyCompensations;
		protected double m_LowerFreq;
		protected double m_UpperFreq;
		protected double m_PreselMaxFreq;
		protected bool m_DoublyCorrectionEnabled;
		protected bool m_DoublyCalFlatnessOverride;
		protected bool m_DoublyCalForcePeakForCalibration;
		protected bool m_DoublyFlatnessDataCalibrated;
		protected bool m_DoublyFlatnessDataChanged;

		// calfile variables
		protected double m_SpanLimit;
		protected double m_AlignAgeLimit;
		protected double m_AdjustedAgeFreqLimit;
		protected double m_TuningUncertaintyFactor;
		protected double m_Ytf3dbFactor;
		protected double m_AmpUncertaintyLimit;
		protected Dictionary<int, Tuple<double, double>> m_BandBreaks;
		protected DoublyFlatnessCalFile m_MeasurementCalFile;
		protected BasicCalFile m_DcfBandBreaksCalFile;

		/// <summary>
		/// Half-width in Hz of the window searched around a frequency, 200 MHz by default; index 4
		/// of the enable cal file can change it at run time.
		/// </summary>
		protected double m_SearchCorrectionFreqRange = 200e6;
		protected Ytf m_Preselector;
		#endregion

		public DoublyCompensator()
		{
			m_DoublyCorrectionEnabled = true;
			m_DoublyFlatnessDataCalibrated = false;
			m_DoublyCompensations = new SortedDictionary<Tuple<double, int>, DoublyFlatnessCalRow>();
		}

		#region Properties
		public override bool CompensationState
		{
			get
			{
				return m_DoublyCorrectionEnabled;
			}
			set
			{
				m_DoublyCorrectionEnabled = value;
			}
		}

		public bool DoublyCompensationEnabled
		{
			get
			{
				// Correction is active only once the data is marked calibrated; the override can
				// enable it when CompensationState is off, but it cannot stand in for calibration.
				return (m_DoublyCorrectionEnabled | m_DoublyCalFlatnessOverride) & m_DoublyFlatnessDataCalibrated;
			}
		}

		public bool InvalidData
		{
			get
			{
				return m_DoublyFlatnessDataChanged;
			}
		}
		#endregion

		public override void Bind(HardwareManager hwManager)
		{
			// Init subscribes to this file without a null check, so Bind must run before Init.
			m_MeasurementCalFile = AlignDataFactory.Instance.GetCalFile("YtfDoublyFlatnessValues") as DoublyFlatnessCalFile;
			BasicCalFile enabledCalFile = AlignDataFactory.Instance.GetCalFile("YtfDoublyCalibrated") as BasicCalFile;
			if (enabledCalFile != null)
			{
				enabledCalFile.ItemChanged += EnabledCalFileChanged;
			}

			m_DcfBandBreaksCalFile = AlignDataFactory.Instance.GetCalFile("YtfDoublyCalBandBreaks") as BasicCalFile;
			if (m_DcfBandBreaksCalFile != null)
			{
				m_DcfBandBreaksCalFile.ItemChanged += DcfBandBreaksCalFileChanged;
			}

			m_Preselector = hwManager.GetHardware("Preselector") as Ytf;
		}

		public override void Init()
		{
			// Load cal file variables
			BasicCalFile yTFpeakLimits = AlignDataFactory.Instance.GetCalFile("YtfDoublyPeakLimits") as BasicCalFile;
			m_SpanLimit = yTFpeakLimits[1];
			m_AlignAgeLimit = yTFpeakLimits[2];
			m_AdjustedAgeFreqLimit = yTFpeakLimits[3];
			m_TuningUncertaintyFactor = yTFpeakLimits[4];
			m_Ytf3dbFactor = yTFpeakLimits[5];
			m_AmpUncertaintyLimit = yTFpeakLimits[6];

			m_MeasurementCalFile.ItemChanged += YtfDoublyTuningCurveAlignFileChanged;

			// Calculate preselector max freq
			if (m_Preselector is mmWaveYtf)
				m_PreselMaxFreq = 50e9;
			else
				m_PreselMaxFreq = 26.5e9;

			// Replaces the cache built by the constructor with the cal file's full frequency/band
			// table.
			m_DoublyCompensations = new SortedDictionary<Tuple<double, int>, DoublyFlatnessCalRow>(m_MeasurementCalFile.GetFreqIndexTable());
		}

		public double GetDoublyCorrectionForPoint(double freq, bool usePeaking, bool usePreselector, DoublyFlatnessCalRow[] doublyTable, int band)
		{
			// Check if lookup has to be done (NOT preselId && !dcorectionEnabled)
			if (!usePreselector || doublyTable == null)
				return 0;

			int cIndex = FindBestIndex(freq, doublyTable, band);
			if (cIndex >= 0)
			{
				if (usePeaking)
					return doublyTable[cIndex].PeakGain;
				else
					return doublyTable[cIndex].CenterGain;
			}

			return 0;
		}

		public DoublyFlatnessCalRow[] GetDoublyCorrections(double startFreq, double stopFreq, bool usePreselector)
		{
			return GetDoublyCorrections(startFreq, stopFreq, usePreselector, false);
		}

		public DoublyFlatnessCalRow[] GetDoublyCorrections(double startFreq, double stopFreq, bool usePreselector, bool clearFlag)
		{
			DoublyFlatnessCalRow[] retVal = null;
			List<DoublyFlatnessCalRow> corrections = null;

			// Check if lookup has to be done (NOT preselId && !dcorectionEnabled)
			if (!usePreselector || !DoublyCompensationEnabled)
				return retVal;

			// Determine whether we need to get new data
			if (CalculateMinMaxBuffer(startFreq, stopFreq))
			{
				if (clearFlag)
					m_DoublyFlatnessDataChanged = false;
					
				corrections = new List<DoublyFlatnessCalRow>();
				// Try and get all the bands we will need for this sweep
				for (double currentFreq = m_LowerFreq; currentFreq <= m_UpperFreq; currentFreq += 10e6)
				{
					double temp = currentFreq;
					int[] bands = FindBandsForFreq(temp);

					// Cheat the point just to get the current doubly at this point
					if (bands.Length > 0)
					{
						// If we do not already have the data cached for part of the range, get it
						if (!m_DoublyCompensations.ContainsKey(new Tuple<double, int>(temp, bands[0])))
						{
							DoublyFlatnessCalRow calRow = m_MeasurementCalFile[FindAlignTableIndex(currentFreq, bands[0])];
							m_DoublyCompensations.Add(new Tuple<double, int>(calRow.CenterFreq, bands[0]), calRow);
							corrections.Add(calRow);
						}
						else
							corrections.Add(m_DoublyCompensations[new Tuple<double, int>(temp, bands[0])]);
					}

					// This means it is a band break and we need the doublys for the other band as well
					if (bands.Length > 1)
					{
						if (!m_DoublyCompensations.ContainsKey(new Tuple<double, int>(temp, bands[1])))
						{
							DoublyFlatnessCalRow calRow = m_MeasurementCalFile[FindAlignTableIndex(currentFreq, bands[1])];
							m_DoublyCompensations.Add(new Tuple<double, int>(calRow.CenterFreq, bands[1]), calRow);
							corrections.Add(calRow);
						}
						else
							corrections.Add(m_DoublyCompensations[new Tuple<double, int>(temp, bands[1])]);
					}
				}
			}

			// Convert list to array and sort by band, then center freq
			if (corrections != null)
			{
				retVal = corrections.ToArray();
				// Sorting relies on the row type's own comparison, which the comment above takes
				// as band first, then centre frequency.
				Array.Sort(retVal);
			}

			return retVal;
		}

		public int FindAlignTableIndex(double freq, int band)
		{
			// Check if the freq is a match on a 10 MHz frequency
			if (Math.Floor(freq / 10e6) * 10e6 != freq)
				return -1;
			else
				return m_MeasurementCalFile.GetIndexForFreqBand(freq, band);
		}

		public PeakAndPreselAdjust UseDoublyPeak(double freq, double span, PeakAndPreselAdjust previous)
		{
			return UseDoublyPeak(freq, span, previous, false);
		}

		public PeakAndPreselAdjust UseDoublyPeak(double freq, double span, PeakAndPreselAdjust previous, bool forceCenter)
		{
			// Check if recalculations should be done
			// will be true on the first ever calc
			bool reCalculate = ((previous != null) ? (previous.CenterFreq != freq || previous.Span != span) : true) || InvalidData; // will be true on first ever run
			if (!reCalculate && previous.UsePeak && !m_DoublyCalForcePeakForCalibration)
				reCalculate = HasPeakingExpired(previous);

			if (reCalculate)
			{
				DoublyFlatnessCalRow[] corrections = GetDoublyCorrections(freq - span / 2.0, freq + span / 2.0, true);
				return UseDoublyPeak(freq, span, corrections, forceCenter);
			}

			return previous;
		}

		public PeakAndPreselAdjust UseDoublyPeak(double freq, double span, DoublyFlatnessCalRow[] doublyTable)
		{
			return UseDoublyPeak(freq, span, doublyTable, false);
		}

		public PeakAndPreselAdjust UseDoublyPeak(double freq, double span, DoublyFlatnessCalRow[] doublyTable, bool forceCenter)
		{
			PeakAndPreselAdjust returnVal = new PeakAndPreselAdjust();

			// Check if lookup has to be done (NOT preselId && !dcorectionEnabled)
			if (doublyTable == null || doublyTable.Length < 1 || freq < MINDATAFREQ || !DoublyCompensationEnabled)
				return returnVal;

			returnVal.CenterFreq = freq;
			returnVal.Span = span;

			int lower = FindBestIndex(freq, doublyTable);

			DateTime currentTime = DateTime.Now;

			bool usePeak = false;
			double peakAdjust = 0.0;
			double centerAdjust = 0.0;

			if (lower != -1)
			{
				// Get the most recent date/time
				DateTime latestAlign = CalFileTimeConverter.CalFileEntryToDateTime(doublyTable[lower].AlignmentTime);
				// Age in seconds, plus 20 s, multiplied by the frequency distance plus 30 MHz. For
				// example, a row 100 s old and 50 MHz away gives 120 × 80e6 = 9.6e9, which is
				// compared with m_AdjustedAgeFreqLimit.
				double subSpanWarp = (currentTime.AddSeconds(20) - latestAlign).TotalSeconds * (Math.Abs(doublyTable[lower].CenterFreq - freq) + 30e6);
				double subSpanWarp1 = (currentTime.AddSeconds(20) - latestAlign).TotalSeconds;
				double subSpanWarp2 = Math.Abs(doublyTable[lower].CenterFreq - freq) + 30e6;

				usePeak = true;
				peakAdjust = doublyTable[lower].DeltaPeak;
				centerAdjust = doublyTable[lower].DeltaCenter;

				// Peaking needs all of these: span within its limit, centring not forced, the row
				// younger than the age limit, the age-distance product within its limit, and
				// amplitude uncertainty within its limit. Force-peak-for-calibration bypasses all
				// of them.
				if (!m_DoublyCalForcePeakForCalibration && (span <= m_SpanLimit && !forceCenter && currentTime.AddSeconds(-m_AlignAgeLimit) <= CalFileTimeConverter.CalFileEntryToDateTime(doublyTable[lower].AlignmentTime) && subSpanWarp <= m_AdjustedAgeFreqLimit && CalculateAmpUncertainty(doublyTable[lower].CenterFreq) <= m_AmpUncertaintyLimit) == false)
				{
					usePeak = false;
				}
				else
				{
					DateTime ageLimit = CalFileTimeConverter.CalFileEntryToDateTime(doublyTable[lower].AlignmentTime).AddSeconds(m_AlignAgeLimit);
					DateTime freqLimit = new DateTime(0);
					// The time at which the age-distance product reaches its limit: the alignment
					// time minus 20 s, plus the limit divided by (distance + 30 MHz).
					freqLimit = freqLimit.Add(TimeSpan.FromSeconds((m_AdjustedAgeFreqLimit / (Math.Abs(doublyTable[lower].CenterFreq - freq) + 30e6)) + (CalFileTimeConverter.CalFileEntryToDateTime(doublyTable[lower].AlignmentTime).AddSeconds(-20) - freqLimit).TotalSeconds));
					
					// pick the closer one
					if (ageLimit > freqLimit)
						returnVal.LatestPeakTime = freqLimit;
					else
						returnVal.LatestPeakTime = ageLimit;

					returnVal.MaxTempDelta = CalcMaxTempDeltaForUncertainty(doublyTable[lower].CenterFreq);
					if (m_DoublyCalForcePeakForCalibration)
						peakAdjust = 0;
				}

				// Spans wider than the limit get no delta adjustment in either mode.
				if (span > m_SpanLimit)
				{
					peakAdjust = 0;
					centerAdjust = 0;
				}
			}

			returnVal.UsePeak = usePeak;
			returnVal.PeakAdjust = peakAdjust;
			returnVal.CenterAdjust = centerAdjust;

			return returnVal;
		}


		public double CalculateGain(double freq, DoublyFlatnessCalRow[] doublyTable, bool peaking, int band)
		{
			double returnVal = 0;

			int index = FindBestIndex(freq, doublyTable, band);
			if (index != -1)
				returnVal = peaking ? doublyTable[index].PeakGain : doublyTable[index].CenterGain;

			return returnVal;
		}

		public int FindBestIndex(double freq, DoublyFlatnessCalRow[] doublyTable)
		{
			return FindBestIndex(freq, doublyTable, -1);
		}

		public int FindBestIndex(double freq, DoublyFlatnessCalRow[] doublyTable, int band)
		{
			int returnVal = -1;
			// Check if lookup has to be done (NOT preselId && !dcorectionEnabled)
			if (doublyTable == null || doublyTable.Length < 1 || freq < MINDATAFREQ || !DoublyCompensationEnabled)
				return returnVal;

			// Determine the frequency we are looking for closely matching doublys at
			// Round to the nearest 10 MHz to make this quick and easy
			double temp = Math.Floor(freq / 10.0e6) * 10.0e6;

			int[] bandBreaks = FindBandsForFreq(temp);

			// Guess where the index is, should be close since this is a table with 10 MHz step sizes...
			double firstFreq = doublyTable[0].CenterFreq;
			// The first guess assumes a gapless 10 MHz table. When the guessed row has a different
			// frequency, one correction step is applied, and the result is then clamped into the
			// array.
			int guess = (int)((temp - firstFreq) / 10.0e6);
			if (guess >= 0 && guess < doublyTable.Length && doublyTable[guess].CenterFreq != temp)
				guess += (int)((temp - doublyTable[guess].CenterFreq) / 10.0e6);

			if (guess >= doublyTable.Length)
				guess = doublyTable.Length - 1;
			else if (guess < 0)
				guess = 0;

			// Now see if frequency is within +/- 200 MHz...  If it is the best, if not the match was not found or it is conjugated
			int lower;
			int upper;
			int correctionSpan = (int)(m_SearchCorrectionFreqRange / 10.0e6);

			if (band == -1)
			{
				if (guess != 0 && guess != doublyTable.Length - 1)
				{
					lower = Math.Max(0, guess - correctionSpan);
					upper = Math.Min(doublyTable.Length - 1, guess + correctionSpan);
				}
				else if (guess == 0 && temp < doublyTable[guess].CenterFreq)
				{
					lower = guess;
					int tempCorrectionSpan = correctionSpan - (int)((doublyTable[guess].CenterFreq - temp) / 10.0e6);
					upper = Math.Min(doublyTable.Length - 1, guess + tempCorrectionSpan);
				}
				else if (guess == doublyTable.Length - 1 && temp > doublyTable[guess].CenterFreq)
				{
					upper = guess;
					int tempCorrectionSpan = correctionSpan - (int)((temp - doublyTable[guess].CenterFreq) / 10.0e6);
					lower = Math.Max(0, guess - tempCorrectionSpan);
				}
				else
				{
					lower = Math.Max(0, guess - correctionSpan);
					upper = Math.Min(doublyTable.Length - 1, guess + correctionSpan);
				}

				// No band [0,N] => just start at the appropriate band
				while (doublyTable[lower].Band != bandBreaks[0])
					lower++;
				while (doublyTable[upper].Band != bandBreaks[0])
					upper--;

				// Bands [0,N] try to use only the band that matches this data point first
				if (bandBreaks.Length == 2)
				{ // [0,N]
					// In a band overlap, rows below the start of the upper band are dropped.
					while (doublyTable[lower].CenterFreq < GetDcfBandBreaks()[bandBreaks[1]].Item1)
						++lower;
				}
			}
			else
			{
				// Bands [0,N] moving > break point
				if (doublyTable[guess].Band == band)
				{
					lower = Math.Max(0, guess - correctionSpan);
					upper = Math.Min(doublyTable.Length - 1, guess + correctionSpan);
				}
				// Bands [0,N] moving < break point
				else if (doublyTable[guess].Band == (band - 1))
				{
					// Find the point below where we broke (band-1)
					while (guess < doublyTable.Length && (doublyTable[guess].CenterFreq < temp || doublyTable[guess].Band != band))
						++guess;

					if (guess >= doublyTable.Length)
						return -1;

					// Walk back to the correct band
					if (doublyTable[guess].CenterFreq > temp && doublyTable[guess].Band == band)
					{
						lower = guess;
						int tempCorrectionSpan = correctionSpan - (int)((doublyTable[guess].CenterFreq - temp) / 10.0e6);
						upper = Math.Min(doublyTable.Length - 1, guess + tempCorrectionSpan);
					}
					else
					{
						lower = Math.Max(0, guess - correctionSpan);
						upper = Math.Min(doublyTable.Length - 1, guess + correctionSpan);
					}
				}
				// Bands 0,[N+1] moving < break point
				else if (doublyTable[guess].Band == (band + 1))
				{
					// Find the point above where we broke (band-1)
					while (guess >= 0 && (doublyTable[guess].CenterFreq > temp || doublyTable[guess].Band != band))
						--guess;

					if (guess < 0)
						return -1;

					// Walk back to the correct band
					if (doublyTable[guess].CenterFreq < temp && doublyTable[guess].Band == band)
					{
						upper = guess;
						int tempCorrectionSpan = correctionSpan - (int)((temp - doublyTable[guess].CenterFreq) / 10.0e6);
						lower = Math.Max(0, guess - tempCorrectionSpan);
					}
					else
					{
						lower = Math.Max(0, guess - correctionSpan);
						upper = Math.Min(doublyTable.Length - 1, guess + correctionSpan);
					}
				}
				else
					return -1;

				// [band,N] will get all the way to band
				while (doublyTable[lower].Band != band)
					++lower;
				while (doublyTable[upper].Band != band)
					--upper;


				if (bandBreaks.Length == 2)
				{ // [0,N]
					int otherBand = (bandBreaks[0] == band) ? bandBreaks[1] : bandBreaks[0];
					int breakBelow = band;
					int breakAbove = otherBand;
					if (band > otherBand)
					{
						breakAbove = band;
						breakBelow = otherBand;
					}
					// In an overlap, the window is limited to the shared span, from the start of
					// the higher band to the end of the lower band.
					double lowFreq = GetDcfBandBreaks()[breakAbove].Item1;
					double upFreq = GetDcfBandBreaks()[breakBelow].Item2;

					while (doublyTable[lower].CenterFreq < lowFreq)
						++lower;
					while (doublyTable[upper].CenterFreq > upFreq)
						--upper;
				}

			}

			double timeMatch = double.MaxValue;
			DateTime currentTime = DateTime.Now;
			// Could just use a binary search, but prefer precedence to newest when within 10 MHz
			for (int i = lower; i <= upper; ++i)
			{
				// Rows with a zero alignment time have never been aligned and are never selected.
				if (doublyTable[i].AlignmentTime == 0)
					continue; // prefer not to choose this

				{
					DateTime alignTime = CalFileTimeConverter.CalFileEntryToDateTime(doublyTable[i].AlignmentTime);
					double temporalAlignDelta = ((currentTime.AddSeconds(20) - alignTime).TotalSeconds) * (Math.Abs(doublyTable[i].CenterFreq - freq) + 30e6);
					if (temporalAlignDelta < timeMatch)
					{
						timeMatch = temporalAlignDelta;
						returnVal = i;
					}
				}
			}

			return returnVal;
		}

		/// <summary>
		/// Returns true when a peak decision must be remade because peaking is off, its time limit
		/// has passed, or the preselector temperature has drifted beyond the allowed delta.
		/// </summary>
		public bool HasPeakingExpired(PeakAndPreselAdjust info)
		{
			// We shouldn't have called this function in the first place if its set to false, but return true anyway...
			if (!info.UsePeak)
				return true;

			// Check the time appropriate to the freq
			if (info.LatestPeakTime < DateTime.Now)
				return true;

			// Check the temp associated with the freq
			if (info.MaxTempDelta < Math.Abs(m_Preselector.YtfTempDeltaSinceAlign))
				return true;

			return false;
		}

		public bool NeedNewData(double freq, DoublyFlatnessCalRow[] doublyTable)
		{
			return NeedNewData(freq, freq, doublyTable);
		}

		public bool NeedNewData(double startFreq, double stopFreq, DoublyFlatnessCalRow[] doublyTable)
		{
			bool retVal = false;

			// This should never occur unless cal file is bad as we will always calculate a delta factors for band 0
			if (doublyTable.Length < 1)
				return true;

			double tableStartFreq = doublyTable[0].CenterFreq;
			double tableStopFreq = doublyTable[doublyTable.Length - 1].CenterFreq;

			// Only do the recalc if it is appropriate
			if (InvalidData)
				retVal = true;
			else if (CalculateMinMaxBuffer(startFreq, stopFreq))
			{
				// New data is needed when the padded range reaches past either end of the table,
				// or when the range lies entirely below MINDATAFREQ.
				if (m_LowerFreq < tableStartFreq || m_UpperFreq > tableStopFreq)
					retVal = true;
			}
			else
				retVal = true;

			return retVal;
		}

		public Dictionary<int, Tuple<double, double>> GetDcfBandBreaks()
		{
			if (m_BandBreaks == null)
			{
				m_BandBreaks = new Dictionary<int, Tuple<double, double>>();
				int length = m_DcfBandBreaksCalFile.Indices.Count;
				// The band break file is read in triples of lower frequency, upper frequency and
				// band number. The result is cached until the file changes.
				for (int i = 0; i + 2 <= length; i = i + 3)
				{
					m_BandBreaks[(int)m_DcfBandBreaksCalFile[i + 2]] = new Tuple<double, double>(m_DcfBandBreaksCalFile[i], m_DcfBandBreaksCalFile[i + 1]);
				}
			}

			return m_BandBreaks;
		}

		public virtual string CompensationsToString()
		{
			if(m_DoublyCompensations.Count == 0)
				return this.GetType().ToString();

			var s = new StringBuilder();
			s.Append("CenterFreq\tDeltaCenter\tCenterGain\tDeltaPeak\tPeakGain\tCalTime\n");
			var ie = m_DoublyCompensations.GetEnumerator();
			while(ie.MoveNext()) 
			{
				var row = ie.Current.Value;
				s.Append(row.ToString());
			}

			return s.ToString();
		}

		#region Private Functions
		protected double CalculateAmpUncertainty(double curFreq)
		{
			// Calculate total uncertainty
			double absTempDelta = Math.Abs(m_Preselector.YtfTempDeltaSinceAlign);
			double tempUncertainty = absTempDelta * m_TuningUncertaintyFactor; // MHz
			double tempUncertProp = tempUncertainty * curFreq / m_PreselMaxFreq; // MHz
			double spanInMHz = m_Preselector.ExpectedBandwidthInHz(curFreq) / 1e6;
			// The uncertainty is 3 × drift² / (3 dB factor × bandwidth in MHz / 2)². Drift is the
			// temperature delta times the tuning factor, scaled by curFreq / max preselector
			// frequency.
			double corrFactor = 3.0 / Math.Pow(m_Ytf3dbFactor * spanInMHz / 2.0, 2.0);
			return tempUncertProp * tempUncertProp * corrFactor;
		}

		/// <summary>
		/// Solves CalculateAmpUncertainty for the temperature delta that makes the uncertainty
		/// exactly equal the limit.
		/// </summary>
		protected double CalcMaxTempDeltaForUncertainty(double curFreq)
		{
			double spanInMHz = m_Preselector.ExpectedBandwidthInHz(curFreq) / 1e6;
			double corrFactor = 3.0 / Math.Pow(m_Ytf3dbFactor * spanInMHz / 2.0, 2.0);
			double tempUncertProp = Math.Sqrt(m_AmpUncertaintyLimit / corrFactor); // MHz
			double tempUncert = tempUncertProp / (curFreq / m_PreselMaxFreq);
			return tempUncert / m_TuningUncertaintyFactor;
		}

		bool CalculateMinMaxBuffer(double lowerFreq, double upperFreq)
		{
			// Do not calculate for intervals with upper below the minimum data freq
			if (upperFreq < MINDATAFREQ)
				return false;

			// Look for the highest freq in the cal file
			int length = m_MeasurementCalFile.Indices.Count;
			// The cal file index is taken at Indices.Count, so the table is indexed from 1.
			double topFreq = m_MeasurementCalFile[length].CenterFreq;

			// The range is floored or ceiled to the 10 MHz grid, padded by the search range, and
			// clamped to MINDATAFREQ and the top table frequency.
			m_LowerFreq = Math.Max(MINDATAFREQ, (Math.Floor(lowerFreq / 10e6) * 10e6) - m_SearchCorrectionFreqRange);
			m_UpperFreq = Math.Min(topFreq, (Math.Ceiling(upperFreq / 10e6) * 10e6) + m_SearchCorrectionFreqRange);

			return true;
		}

		private int[] FindBandsForFreq(double freq)
		{
			int[] retVal = null;
			// Look for the band containing the freq
			Dictionary<int, Tuple<double, double>>.Enumerator e = GetDcfBandBreaks().GetEnumerator();
			int lowBand = -1;
			bool borderFreq = false;
			while (e.MoveNext())
			{
				if (freq >= e.Current.Value.Item1 && freq <= e.Current.Value.Item2)
				{
					lowBand = e.Current.Key;
					break;
				}
			}
			if (lowBand != -1)
			{
				// A frequency at or above the start of the next band is in both bands, and the
				// lower band is listed first.
				if (GetDcfBandBreaks().ContainsKey(lowBand + 1))
				{
					if (freq >= GetDcfBandBreaks()[lowBand + 1].Item1)
						borderFreq = true;
				}
			}
			if (lowBand != -1)
			{
				if (borderFreq == true)
					retVal = new int[] { lowBand, lowBand + 1 };
				else
					retVal = new int[] { lowBand };
			}
			else
			{
				// Outside every band: below the first band maps to the first band, and anything
				// else maps to the last one in enumeration order.
				e = GetDcfBandBreaks().GetEnumerator();
				if (e.MoveNext())
				{
					if (freq < e.Current.Value.Item1)
						retVal = new int[] { e.Current.Key };
					else
					{
						int highBand = -1;
						while (e.MoveNext())
							highBand = e.Current.Key;
						retVal = new int[] { highBand };
					}
				}
			}
			return retVal;
		}
		#endregion

		#region AlignData Notifications
		private void EnabledCalFileChanged(object sender, CalFileChangedEventArgs e)
		{
			 switch(e.Index)
			 {
			 case 1://enabled
				 // Index 1 of the enable file is the calibrated flag, and any nonzero value counts
				 // as true.
				 m_DoublyFlatnessDataCalibrated = e.Value == 0 ? false : true;
				break;
			case 3:
				m_DoublyCalFlatnessOverride = (e.Value == 1);
				break;
			case 4:
				m_SearchCorrectionFreqRange = e.Value;
				break;
			case 5:
				m_DoublyCalForcePeakForCalibration = (e.Value == 1);
				break;
			 }
		}

		private void YtfDoublyTuningCurveAlignFileChanged(object sender, DoublyFlatnessCalFileChangedEventArgs e)
		{
			if(e != null)
			{
				// Any change marks the cached data invalid, and that flag is cleared only through
				// GetDoublyCorrections with clearFlag set.
				m_DoublyFlatnessDataChanged = true; 

				if(e.Value == null)
					return;

				Tuple<double, int> key = new Tuple<double, int>(e.Value.CenterFreq, e.Value.Band);
				if (m_DoublyCompensations.ContainsKey(key))
					m_DoublyCompensations.Remove(key);

				m_DoublyCompensations.Add(key, e.Value);
			}
		}

		private void DcfBandBreaksCalFileChanged(object sender, CalFileChangedEventArgs e)
		{
			// Clearing the cache makes GetDcfBandBreaks rebuild it on the next call.
			m_BandBreaks = null;
		}
		#endregion

	}
}
