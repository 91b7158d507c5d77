/*
 * Holds LO nulling calibration entries in memory, grouped by a key built from input path and IF
 * bandwidth class, and keeps them in step with the "LONulling" cal file. Bind subscribes to the
 * file's item changes, so each edited cell is decoded into an entry. Persist writes entries back
 * and raises a flag that makes the change handler ignore its own writes. GetBestValue looks for an
 * exact frequency and attenuation match within a key's list, otherwise interpolates magnitude and
 * phase from up to four surrounding entries, and falls back to 10 dB attenuation. ClearPath and
 * Clear drop entries and can mark their cells with -99999, the value the handler skips.
 */
namespace HADS
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Numerics;

	using PelraRel.SAPhysics.AlignData;
	using PelraRel.SAPhysics.AlignData.CalFiles;

	using PelraRel.Physics;


	public class LONullingCollection : LogicalMeasHW
	{
		/// <summary>
		/// Null until Bind runs, and stays null if the factory's "LONulling" file is not a
		/// BasicCalFile.
		/// </summary>
		private BasicCalFile m_LONullingFile;

		/// <summary>
		/// Maps LONullingValue.Key (input switch bits 4-5, IF bits 6-7) to the entries sharing that
		/// state; lists are created on first Add and only ever removed whole, so a list present in
		/// the map is never empty.
		/// </summary>
		private Dictionary<int, List<LONullingValue>> m_LONullingValues;

		/// <summary>
		/// True only while Persist runs, so change events raised by its own SetValue calls are not
		/// read back into the entries.
		/// </summary>
		private bool m_DoingPersist;

		
		public LONullingCollection()
		{
			m_LONullingValues = new Dictionary<int, List<LONullingValue>>();
			m_DoingPersist = false;
		}

		/// <summary>
		/// Lazy flattened view over all lists; enumerating it while Add or Clear changes the map or
		/// a list makes the enumerator throw.
		/// </summary>
		public IEnumerable<LONullingValue> NullingValues => m_LONullingValues.SelectMany(pair => pair.Value);

		public override void Init()
		{
		}

		/// <summary>
		/// Bind reads no existing rows itself; entries come from later ItemChanged events or from
		/// Add and Update calls.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			m_LONullingFile = AlignDataFactory.Instance.GetCalFile("LONulling") as BasicCalFile;
			if (m_LONullingFile != null)
			{
				m_LONullingFile.ItemChanged += LONullingRowChanged;
			}
		}

		/// <summary>
		/// Each entry spans two adjacent cells: the parity of the changed cell picks the component,
		/// and the form of the value picks the representation. A whole number in 0..4095 is taken
		/// as raw I (odd cell) or Q (even cell), anything else as Mag (odd) or Phase (even); e.g.
		/// 2100.0 in cell 21 sets IVal, 0.75 in cell 22 sets Phase. Each setter switches the
		/// entry's mode, so the cell written last decides it.
		/// </summary>
		private void SetValueFromCalFile(LONullingValue entry, CalFileChangedEventArgs e)
		{
			double value = e.Value;

			// I/Q values are stored as integers in the range of 0 to 4095
			if (value >= 0 && value < 4096 && Math.Floor(value) == value)
			{
				if (e.Index % 2 == 1)
				{
					entry.IVal = (int)value;
				}
				else
				{
					entry.QVal = (int)value;
				}
			}
			else
			{
				if (e.Index % 2 == 1)
				{
					entry.Mag = value;
				}
				else
				{
					entry.Phase = value;
				}
			}
		}

		/// <summary>
		/// Cells 1-18 are the fixed-state rows and cells from 64 up carry packed indices;
		/// LONullingValue(int) decodes either form and ignores bits 0-3, so both cells of a pair
		/// resolve to the same entry.
		/// </summary>
		private void LONullingRowChanged(object sender, CalFileChangedEventArgs e)
		{
			if (m_DoingPersist)
			{
				return;
			}

			int index = e.Index;

			// Only interested in changes to the LONulling entries
			if (index == 0 || (index > 18 && index < 64))
			{
				return;
			}

			// Deleted entries are not of interest
			if (e.Value == -99999)
			{
				return;
			}

			// temp is a probe for the Equals-based lookup (attenuation, MHz frequency, input
			// switch, IF); it is stored only when no equal entry exists.
			LONullingValue temp = new LONullingValue(index);
			if (Contains(temp))
			{
				LONullingValue value = GetValue(temp);
				SetValueFromCalFile(value, e);
			}
			else
			{
				SetValueFromCalFile(temp, e);
				Add(temp);
			}
		}

		/// <summary>
		/// List.Contains uses LONullingValue.Equals, so stored I/Q or magnitude/phase data play no
		/// part in the match.
		/// </summary>
		public bool Contains(LONullingValue value)
		{
			bool contains = false;
			if (m_LONullingValues.ContainsKey(value.Key))
			{
				List<LONullingValue> valueList = m_LONullingValues[value.Key];
				if (valueList.Contains(value))
				{
					contains = true;
				}
			}

			return contains;
		}

		/// <summary>
		/// No duplicate check is made: an equal entry added twice is kept twice, and IndexOf-based
		/// lookups then find the first.
		/// </summary>
		public void Add(LONullingValue value)
		{
			if (m_LONullingValues.ContainsKey(value.Key))
			{
				List<LONullingValue> valueList = m_LONullingValues[value.Key];
				valueList.Add(value);
			}
			else
			{
				List<LONullingValue> valueList = new List<LONullingValue>();
				valueList.Add(value);

				m_LONullingValues[value.Key] = valueList;
			}
		}

		/// <summary>
		/// Copies only the pair matching the incoming value's mode into the stored instance, whose
		/// setters switch its mode to match; when no equal entry exists the caller's object itself
		/// is stored.
		/// </summary>
		public void Update(LONullingValue value)
		{
			bool found = false;
			List<LONullingValue> valueList;
			if (m_LONullingValues.TryGetValue(value.Key, out valueList))
			{
				int index = valueList.IndexOf(value);
				if (index >= 0)
				{

					LONullingValue current = valueList[index];

					if (value.MagPhaseMode)
					{
						current.Mag = value.Mag;
						current.Phase = value.Phase;
					}
					else
					{
						current.IVal = value.IVal;
						current.QVal = value.QVal;
					}
					found = true;
				}
			}

			if (!found)
			{
				Add(value);
			}
		}

		/// <summary>
		/// Returns the stored instance, so changes made to it alter the collection; throws
		/// ArgumentException rather than returning null when no equal entry exists.
		/// </summary>
		public LONullingValue GetValue(LONullingValue value)
		{
			if (m_LONullingValues.ContainsKey(value.Key))
			{
				List<LONullingValue> valueList = m_LONullingValues[value.Key];
				int index = valueList.IndexOf(value);
				if (index >= 0)
				{
					return valueList[index];
				}
			}

			throw new ArgumentException("Value not found");
		}

		/// <summary>
		/// frequency is in Hz and the probe truncates it to whole MHz, so 1234.7e6 matches an entry
		/// at 1234 MHz exactly. A request at an attenuation other than 10 with no key list or no
		/// interpolation result is retried at 10 dB, and a miss at 10 dB returns null, so the
		/// recursion goes at most one level deep.
		/// </summary>
		public LONullingValue GetBestValue(double frequency, bool eAttenBypass, PreampSetting preamp, int eAttenValue, IFTypes ifType)
		{
			LONullingValue probe = new LONullingValue(frequency, eAttenBypass, preamp, eAttenValue, ifType);

			List<LONullingValue> valueList;
			if (m_LONullingValues.TryGetValue(probe.Key, out valueList))
			{
				int index = valueList.IndexOf(probe);
				if (index >= 0)
				{
					return valueList[index];
				}
				else
				{
					// An inexact match can come back as one of the list's own objects (one-entry
					// list, single corner, equal frequencies or attenuations), in which case the
					// Normalize call below acts on the stored entry.
					LONullingValue result = InterpolateFrequencyValue(frequency, eAttenValue, valueList);

					if (result == null)
					{
						if (eAttenValue != 10)
						{
							return GetBestValue(frequency, eAttenBypass, preamp, 10, ifType);
						}
						else
						{
							return null;
						}
					}
					
					result.Normalize();

					return result;
				}
			}
			else
			{
				// Fall through to using 10dB atten value
				if (eAttenValue != 10)
				{
					return GetBestValue(frequency, eAttenBypass, preamp, 10, ifType);
				}
				else
				{
					// We'll allow a "default to zero" if we don't even have values for a
					// 10 dB eAtten setting.
					return null;
				}
			}
		}

		/// <summary>
		/// Slots follow FindNearestStates: 0 = attenuation and frequency at or below the request, 1
		/// = higher attenuation and lower frequency, 2 = lower attenuation and higher frequency, 3
		/// = both at or above. A "row" below is the pair with one attenuation side (0 and 2 low, 1
		/// and 3 high), a "column" the pair with one frequency side (0 and 1 low, 2 and 3 high).
		/// Helper-built results carry attenValue and the requested frequency; single-slot cases
		/// return the stored entry unchanged.
		/// </summary>
		private LONullingValue InterpolateFrequencyValue(double frequency, int attenValue, List<LONullingValue> stateValues)
		{
			Func<LONullingValue, bool> hasValue;
			// A single entry is used whatever its frequency or attenuation.
			if (stateValues.Count == 1)
			{
				return stateValues[0];
			}

			hasValue = val => val != null;

			LONullingValue[] cornerValues = FindNearestStates(frequency, attenValue, stateValues);

			if (cornerValues[0] != null && cornerValues[0].Attenuation == attenValue && cornerValues[0].Frequency == frequency)
			{
				return cornerValues[0];
			}

			if (cornerValues.All(x => !hasValue(x)))
			{
				return null;
			}

			// Missing corners are handled by the single-corner, one-row or one-column and partial
			// grid cases below, so full bilinear use needs all four.
			bool fullInterp = hasValue(cornerValues[0]) && hasValue(cornerValues[1]) && hasValue(cornerValues[2]) && hasValue(cornerValues[3]);

			// Determine which rows and columns of corners are missing.
			bool lowRow = !hasValue(cornerValues[0]) && !hasValue(cornerValues[2]);
			bool highRow = !hasValue(cornerValues[1]) && !hasValue(cornerValues[3]);
			bool leftColumn = !hasValue(cornerValues[0]) && !hasValue(cornerValues[1]);
			bool rightColumn = !hasValue(cornerValues[2]) && !hasValue(cornerValues[3]);

			// Only a single corner is available -- use it
			if (lowRow && leftColumn)
			{
				// Slots 0, 1 and 2 are empty here, so slot 3 alone remains; the next three checks
				// are the other single-slot cases.
				return cornerValues[3];
			}

			if (highRow && leftColumn)
			{
				return cornerValues[2];
			}

			if (lowRow && rightColumn)
			{
				return cornerValues[1];
			}

			if (highRow && rightColumn)
			{
				return cornerValues[0];
			}

			// Two corners available in either the same row or column
			if (lowRow)
			{
				// After the single-slot checks an empty low row means both high-attenuation slots
				// are filled; they are blended across frequency only, so the attenuation gap is
				// not interpolated.
				return InterpolateFrequency(frequency, attenValue, cornerValues[1], cornerValues[3]);
			}

			if (highRow)
			{
				return InterpolateFrequency(frequency, attenValue, cornerValues[0], cornerValues[2]);
			}

			if (leftColumn)
			{
				// Only the high-frequency column remains, so values are blended across attenuation
				// and the frequency gap is ignored.
				return InterpolateAttenuation(frequency, attenValue, cornerValues[2], cornerValues[3]);
			}

			if (rightColumn)
			{
				return InterpolateAttenuation(frequency, attenValue, cornerValues[0], cornerValues[1]);
			}

			// Finally we have four values we can try to do to bilinear interpolation.
			if (fullInterp)
			{
				return BilinearInterpolate(frequency, attenValue, cornerValues);
			}

			// Three corners leave one full row; otherwise two diagonal corners remain.
			if (hasValue(cornerValues[0]) && hasValue(cornerValues[2]))
			{
				// Reached with exactly three slots, where one of the first two pairs always
				// exists, or with two diagonal slots, which are blended by frequency alone
				// although their attenuations differ.
				return InterpolateFrequency(frequency, attenValue, cornerValues[0], cornerValues[2]);
			}

			if (hasValue(cornerValues[1]) && hasValue(cornerValues[3]))
			{
				return InterpolateFrequency(frequency, attenValue, cornerValues[1], cornerValues[3]);
			}

			if (hasValue(cornerValues[0]) && hasValue(cornerValues[3]))
			{
				return InterpolateFrequency(frequency, attenValue, cornerValues[0], cornerValues[3]);
			}

			if (hasValue(cornerValues[1]) && hasValue(cornerValues[2]))
			{
				return InterpolateFrequency(frequency, attenValue, cornerValues[1], cornerValues[2]);
			}

			return null;
		}
		/// <summary>
		/// Finds the nearest entry in each quadrant around (attenValue, frequency): attenuation
		/// closeness ranks first and frequency only breaks ties, so a slot may hold an entry
		/// farther in frequency than one at a more distant attenuation. Bounds are inclusive, so an
		/// entry exactly at the request fills all four slots, and an empty quadrant yields null via
		/// FirstOrDefault.
		/// </summary>
		private static LONullingValue[] FindNearestStates(double frequency, int attenValue, List<LONullingValue> stateValues)
		{
			Func<LONullingValue, bool> belowAtten = val => val.Attenuation <= attenValue;
			Func<LONullingValue, bool> aboveAtten = val => val.Attenuation >= attenValue;

			Func<LONullingValue, bool> belowFreq = val => val.Frequency <= frequency;
			Func<LONullingValue, bool> aboveFreq = val => val.Frequency >= frequency;

			var comparisons = new[]
			{
				stateValues.Where(val => belowAtten(val) && belowFreq(val)).OrderByDescending(val => val.Attenuation).ThenByDescending(val => val.Frequency),
				stateValues.Where(val => aboveAtten(val) && belowFreq(val)).OrderBy(val => val.Attenuation).ThenByDescending(val => val.Frequency),
				stateValues.Where(val => belowAtten(val) && aboveFreq(val)).OrderByDescending(val => val.Attenuation).ThenBy(val => val.Frequency),
				stateValues.Where(val => aboveAtten(val) && aboveFreq(val)).OrderBy(val => val.Attenuation).ThenBy(val => val.Frequency)
			};

			return comparisons.Select(Enumerable.FirstOrDefault).ToArray();
		}

		/// <summary>
		/// Linear in Hz, with the phase step wrapped to [-π, π] so it takes the shorter way round.
		/// Example: A at 1000 MHz, Mag 100, Phase 3.0 and B at 1100 MHz, Mag 200, Phase -3.0 give a
		/// raw step of -6.0 wrapped to about 0.283, so at 1050 MHz Mag is 150 and Phase about
		/// 3.142. The result phase is not wrapped again; equal frequencies return pointA itself and
		/// avoid a zero divisor.
		/// </summary>
		private static LONullingValue InterpolateFrequency(double frequency, int attenValue, LONullingValue pointA, LONullingValue pointB)
		{
			if (pointA.Frequency == pointB.Frequency)
			{
				return pointA;
			}

			double freqDiff = pointB.Frequency - pointA.Frequency;

			double magDiff = pointB.Mag - pointA.Mag;
			double phaseDiff = MinPhase(pointB.Phase - pointA.Phase);

			double mag = (((frequency - pointA.Frequency) * magDiff) / freqDiff) + pointA.Mag;
			double phase = ((frequency - pointA.Frequency) * phaseDiff / freqDiff) + pointA.Phase;

			// Input switch and IF come from pointA, and the constructor truncates the frequency to
			// whole MHz.
			return new LONullingValue(frequency, attenValue, pointA)
			                        {
				                        Mag = mag,
				                        Phase = phase
			                        };
		}

		/// <summary>
		/// Same scheme as InterpolateFrequency with attenuation in dB as the axis; equal
		/// attenuations return pointA itself.
		/// </summary>
		private static LONullingValue InterpolateAttenuation(double frequency, int attenValue, LONullingValue pointA, LONullingValue pointB)
		{
			if (pointA.Attenuation == pointB.Attenuation)
			{
				return pointA;
			}

			double attenDiff = pointB.Attenuation - pointA.Attenuation;

			double magDiff = pointB.Mag - pointA.Mag;
			double phaseDiff = MinPhase(pointB.Phase - pointA.Phase);

			double mag = (((attenValue - pointA.Attenuation) * magDiff) / attenDiff) + pointA.Mag;
			double phase = ((attenValue - pointA.Attenuation) * phaseDiff / attenDiff) + pointA.Phase;

			return new LONullingValue(frequency, attenValue, pointA)
			                        {
				                        Mag = mag,
				                        Phase = phase
			                        };
		}

		/// <summary>
		/// Adds or subtracts whole turns until the angle lies in [-π, π]; e.g. 4.0 becomes about
		/// -2.283.
		/// </summary>
		private static double MinPhase(double phase)
		{
			while (phase > Math.PI)
			{
				phase -= 2*Math.PI;
			}

			while (phase < -Math.PI)
			{
				phase += 2*Math.PI;
			}

			return phase;
		}

		/// <summary>
		/// Blends attenuation at each frequency side first, labelling slots 0 and 1 with slot 0's
		/// frequency and slots 2 and 3 with slot 2's, then blends those two results across
		/// frequency.
		/// </summary>
		private static LONullingValue BilinearInterpolate(double frequency, int attenValue, LONullingValue[] corners)
		{
			//Catch this case first to avoid NAN altogether
			if (corners[0].Attenuation == corners[3].Attenuation)
			{
				// Slot 0 is at or below the requested attenuation and slot 3 at or above it, so
				// equality means both sit at the request and a frequency blend suffices; the next
				// check is the frequency mirror of this.
				return InterpolateFrequency(frequency, attenValue, corners[0], corners[3]);
			}
			if (corners[0].Frequency == corners[3].Frequency)
			{
				return InterpolateAttenuation(frequency, attenValue, corners[0], corners[3]);
			}

			double freqA = corners[0].Frequency;
			double freqB = corners[2].Frequency;

			return InterpolateFrequency(frequency, attenValue, InterpolateAttenuation(freqA, attenValue, corners[0], corners[1]), InterpolateAttenuation(freqB, attenValue, corners[2], corners[3]));
		}

		/// <summary>
		/// Magnitude is the weight-scaled sum of corner magnitudes; the phase is that of the sum of
		/// vectors whose lengths are the weights and whose angles are the corner phases, so phases
		/// are averaged on the circle. Zip pairs weights with corners by position and drops extra
		/// items of the longer array.
		/// </summary>
		private static Complex WeightedAverage(double[] weights, LONullingValue[] corners)
		{
			double magnitude = corners.Zip(weights, (corner, weight) => new { Weight = weight, Mag = corner.Mag }).Select(value => value.Weight * value.Mag).Sum();

			Func<double, double, Complex> vector = Complex.FromPolarCoordinates;
			double sum = corners.Zip(weights, (corner, weight) => new{Weight=weight,Phase=corner.Phase}).Select(value => vector(value.Weight, value.Phase)).Aggregate((a, b) => a + b).Phase;

			return vector(magnitude, sum);
		}

		/// <summary>
		/// Writes each entry as two adjacent cells from CalFileIndex in whichever representation it
		/// currently holds, then commits with Update.
		/// </summary>
		public void Persist()
		{
			try
			{
				// Set before the first SetValue so the change handler ignores every echo; the
				// finally block clears it even if a write throws.
				m_DoingPersist = true;
				// Iterate over all contained values
				foreach (var value in m_LONullingValues)
				{
					// For each value...
				    foreach (var value2 in value.Value)
				    {
				        // ...convert the index to a cal file index...
				        int index = value2.CalFileIndex;

				        // ...and set the value in the cal file to the value member.
				        if (value2.MagPhaseMode)
				        {
				            m_LONullingFile.SetValue(index, value2.Mag, true);
				            m_LONullingFile.SetValue(index + 1, value2.Phase, true);
				        }
				        else
				        {
				            m_LONullingFile.SetValue(index, value2.IVal, true);
				            m_LONullingFile.SetValue(index + 1, value2.QVal, true);
				        }
				    }
				}

				// Commit these changes to be written out.
				m_LONullingFile.Update();
			}
			finally
			{
				m_DoingPersist = false;
			}
		}

		/// <summary>
		/// Matches on the IF bits of each key only, so entries for every input switch setting on
		/// that IF path are removed. Keys are collected first because removing from the dictionary
		/// while enumerating Keys throws.
		/// </summary>
		public void ClearPath(IFTypes path, bool clearDatabase = false)
		{
			List<LONullingValue> entriesToDelete = new List<LONullingValue>();
			List<int> keysToRemove = new List<int>();

			foreach (int pathKey in m_LONullingValues.Keys)
			{
				if (LONullingValue.IFPathFromKey(pathKey) == LONullingValue.IFPathFromType(path))
				{
					entriesToDelete.AddRange(m_LONullingValues[pathKey]);
					keysToRemove.Add(pathKey);
				}
			}

			foreach (int key in keysToRemove)
			{
				m_LONullingValues.Remove(key);
			}

			if (clearDatabase)
			{
				// Overwrites the removed entries' cells with the -99999 marker; no Update call
				// follows here.
				DeleteValues(entriesToDelete);
			}
		}

		public void Clear(bool clearDatabase = false)
		{
			if (clearDatabase)
			{
				// allValues is lazy, so DeleteValues has to run before Clear; after Clear it would
				// enumerate nothing.
				var allValues = m_LONullingValues.SelectMany(pair => pair.Value);
				DeleteValues(allValues);
			}

			m_LONullingValues.Clear();
		}

		/// <summary>
		/// Uses -99999, the value LONullingRowChanged skips, so these writes do not recreate
		/// entries even though m_DoingPersist is not set.
		/// </summary>
		private void DeleteValues(IEnumerable<LONullingValue> entries)
		{
			foreach (LONullingValue entry in entries)
			{
				int index = entry.CalFileIndex;
				m_LONullingFile.SetValue(index, -99999, false);
				m_LONullingFile.SetValue(index + 1, -99999, false);
			}
		}
	}
}
