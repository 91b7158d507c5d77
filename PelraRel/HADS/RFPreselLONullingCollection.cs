/*
 * Holds LO nulling calibration values for RF preselector paths. They are filled from change events
 * of two cal files and looked up by frequency and attenuation. Bind hooks the filter file, whose
 * entry 0 gives the filter count, and the nulling file, whose entries become values grouped in a
 * dictionary by each value's Key. GetRFPreselLONullingBestValue returns an exact match from the
 * matching group, or a point interpolated from the nearest neighbours in attenuation and
 * frequency, then retries at attenuation 10 before giving null. RFPreselPersist writes the values
 * back while a flag makes both change handlers drop events, and the clear methods drop groups and
 * can overwrite their cal-file slots with -99999.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{
    #region RF Presel 
    /// <summary>
    /// Contains, Add, Update, GetValue and the interpolation lookup each work inside one bucket,
    /// chosen by the Key of the value passed in; only the clear methods work across buckets.
    /// </summary>
    public class RFPreselLONullingCollection : LONullingCollection
    {
        /// <summary>
        /// Nulling cal file found in Bind; it stays null if the factory returns no BasicCalFile.
        /// RFPreselPersist and DeleteValues write to it.
        /// </summary>
        private BasicCalFile m_RFPreselLONullingFile;
        /// <summary>
        /// Buckets of values keyed by RFPreselLONullingValue.Key. Inside a list, a match is decided
        /// by the value type's equality through List.Contains and IndexOf, and Add appends without
        /// checking for duplicates.
        /// </summary>
        private Dictionary<int, List<RFPreselLONullingValue>> m_RFPreselLONullingValues;
        /// <summary>
        /// True only while RFPreselPersist is writing. It is reset in a finally block so a failed
        /// write cannot leave both change handlers muted.
        /// </summary>
        private bool m_RFPreselDoingPersist;
        private BasicCalFile m_RFPreselLONullingFilters;
        /// <summary>
        /// Taken from entry 0 of the filter cal file. It caps the nulling entries accepted and the
        /// filter slots filled, and stays 0 until that entry arrives, so every nulling event before
        /// then is dropped.
        /// </summary>
        private int m_numberOfRFPreselFilters;
        /// <summary>
        /// Band-lock setting per filter, with cal-file index i stored in slot i - 1.
        /// </summary>
        private RFPresel_BandLockEnum[] m_rfpFilters;

        /// <summary>
        /// Number of nulling cal-file entries per filter. With 4 filters,
        /// RFPreselLONullingRowChanged accepts indexes 1 to 4 * 18 = 72.
        /// </summary>
        readonly uint RFPRESELLONULLING_CF_SIZE;

        /// <summary>
        /// C'tor
        /// </summary>
        public RFPreselLONullingCollection()
        {
            // The persist flag starts false so change events are handled as soon as Bind
            // subscribes.
            m_RFPreselLONullingValues = new Dictionary<int, List<RFPreselLONullingValue>>();
            m_RFPreselDoingPersist = false;
            RFPRESELLONULLING_CF_SIZE = 18;
        }
        /// <summary>
        /// RFPreselLONullingValues
        /// </summary>
        public IEnumerable<RFPreselLONullingValue> RFPreselNullingValues
        {
            // Flattens every bucket lazily. Enumerating it while the dictionary is being changed
            // throws InvalidOperationException.
            get { return m_RFPreselLONullingValues.SelectMany(pair => pair.Value); }
        }

        /// <summary>
        /// Initialization (calfile opening)
        /// </summary>
        public override void Init()
        {
        }
        /// <summary>
        /// Binding
        /// </summary>
        /// <param name="hwMgr"></param>
        public override void Bind(HardwareManager hwMgr)
        {
            // The filter file is subscribed first, since the filter count it supplies bounds which
            // nulling-file entries are kept.
            m_RFPreselLONullingFilters = AlignDataFactory.Instance.GetCalFile("RFPreselLONullingFilters") as BasicCalFile;
            if (m_RFPreselLONullingFilters != null)
            {
                m_RFPreselLONullingFilters.ItemChanged += RFPreselLONullingFiltersRowChanged;
            }

            // The name and the BasicCalFile cast decide whether the handler is hooked; a missing
            // or differently typed file leaves this field null.
            m_RFPreselLONullingFile = AlignDataFactory.Instance.GetCalFile("RFPreselLONulling") as BasicCalFile;
            if(m_RFPreselLONullingFile != null)
            {
                m_RFPreselLONullingFile.ItemChanged += RFPreselLONullingRowChanged;
            }
        }
        /// <summary>
        /// set value from calfile
        /// </summary>
        /// <param name="entry"></param>
        /// <param name="e"></param>
        void SetValueFromCalFile(RFPreselLONullingValue entry, CalFileChangedEventArgs e)
        {
            // Sorts one cal-file value into I/Q or Mag/Phase. An integral value in [0, 4096) is
            // always taken as an I/Q count, and anything else as Mag or Phase. Odd indexes feed
            // IVal or Mag, and even indexes feed QVal or Phase. Example: index 3 with 2048 sets
            // IVal = 2048, and index 4 with 1.57 sets Phase = 1.57.
            double tempVal = e.Value;
            if (tempVal >= 0 && tempVal < 4096 && Math.Floor(tempVal) == tempVal)
            {
                if (e.Index % 2 == 1)
                    entry.IVal = (int)tempVal;
                else
                    entry.QVal = (int)tempVal;
            }
            else
            {
                if (e.Index % 2 == 1)
                    entry.Mag = tempVal;
                else
                    entry.Phase = tempVal;
            }
        }
        /// <summary>
        /// Event handler for changes to rfpresel nulling cal file
        /// </summary>
        /// <param name="e"></param>
        private void RFPreselLONullingRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // Events arriving while RFPreselPersist writes are ignored, so the values being
            // written are not read back into the collection.
            if (m_RFPreselDoingPersist)
            {
                return;
            }
            int calFileIndex = e.Index;

            if (calFileIndex == 0)
            {
                return; // first entry in file in hz
            }
            // -99999 is the marker DeleteValues writes, so cleared slots never come back as
            // entries.
            if (e.Value == -99999L)
            {
                return; // unused calfile entry
            }

            // Indexes above filters * 18 are dropped. The check is inclusive, so index 72 is still
            // kept with 4 filters.
            int numberOfRFPreselValuesinCalFile = m_numberOfRFPreselFilters * (int)RFPRESELLONULLING_CF_SIZE;
            if (calFileIndex > numberOfRFPreselValuesinCalFile)
            {
                return;
            }

            double value = e.Value;
            // Builds a probe from the index and the total entry count. Contains and GetValue then
            // find the stored entry equal to it, if there is one.
            var entry = new RFPreselLONullingValue(calFileIndex, numberOfRFPreselValuesinCalFile);

            // An existing entry is changed in place through the reference GetValue returns, so it
            // needs no re-add. GetValue is reached only after Contains succeeded, so its
            // ArgumentException cannot fire here.
            if (Contains(entry))
            {
                RFPreselLONullingValue val = GetValue(entry);
                SetValueFromCalFile(val, e);
            }
            else
            {
                SetValueFromCalFile(entry, e); //first update the entry and then add completely updated entry
                Add(entry);
            }
        }
        /// <summary>
        /// Event handler for changes to the RFPreSel Nulling Path Filter
        /// </summary>
        /// <param name="e"></param>
        private void RFPreselLONullingFiltersRowChanged(object sender, CalFileChangedEventArgs e)
        {
            if (m_RFPreselDoingPersist)
            {
                return;
            }
            int calFileIndex = e.Index;
       
            // Entry 0 holds the filter count. Entries 1 to count hold one band-lock value each,
            // cast from the double through int to the enum. Example: count 3, then index 2 with
            // value 5 stores (RFPresel_BandLockEnum)5 in slot 1.
            if(calFileIndex == 0)
            {
                m_numberOfRFPreselFilters = (int)e.Value;
            }
            else if(calFileIndex <= m_numberOfRFPreselFilters)
            {
                // The array is created once, sized by the filter count known when the first filter
                // entry arrives.
                if(m_rfpFilters == null)
                {
                    m_rfpFilters = new RFPresel_BandLockEnum[m_numberOfRFPreselFilters];
                }
                m_rfpFilters[calFileIndex - 1] = (RFPresel_BandLockEnum)(int)e.Value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a particular nulling value is contained in the LONullingCollection
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public bool Contains(RFPreselLONullingValue value)
        {
            // Looks in the value's Key bucket only, then tests the list with the value type's
            // equality. It is false when the bucket is absent.
            bool valueExists = false;

            if (m_RFPreselLONullingValues.ContainsKey(value.Key))
            {
                List<RFPreselLONullingValue> keyValuePairs = m_RFPreselLONullingValues[value.Key];
                if (keyValuePairs.Contains(value))
                {
                    valueExists = true;
                }
            }

            return valueExists;
        }

        /// <summary>
        /// Adds a new entry to the collection
        /// </summary>
        /// <param name="value"></param>
        public void Add(RFPreselLONullingValue value)
        {
            // Appends to the bucket for value.Key, creating it on first use. An equal value
            // already in the list is not replaced; it stays and the new one is added beside it.
            if (m_RFPreselLONullingValues.ContainsKey(value.Key))
            {
                List<RFPreselLONullingValue> keyValuePairs = m_RFPreselLONullingValues[value.Key];
                keyValuePairs.Add(value);
            }
            else
            {
                List<RFPreselLONullingValue> temp = new List<RFPreselLONullingValue>();
                temp.Add(value);
                m_RFPreselLONullingValues[value.Key] = temp;
            }
        }

        /// <summary>
        /// Updates existing values in the collection or adds new value if it does nto already exist
        /// </summary>
        /// <param name="value"></param>
        public void Update(RFPreselLONullingValue value)
        {
            // Copies Mag and Phase or IVal and QVal into the stored equal entry, as the incoming
            // value's MagPhaseMode selects; the other pair is left untouched. If there is no
            // bucket or no equal entry, the value itself is added.
            bool success = false;
            List<RFPreselLONullingValue> entry;
            if(m_RFPreselLONullingValues.TryGetValue(value.Key, out entry))
            {
                RFPreselLONullingValue update;
                int index = entry.IndexOf(value);
                if(index >= 0)
                {
                    update = entry[index];
                    if(value.MagPhaseMode)
                    {
                        update.Mag = value.Mag;
                        update.Phase = value.Phase;
                    }
                    else
                    {
                        update.IVal = value.IVal;
                        update.QVal = value.QVal;
                    }
                    success = true;
                }
            }

            if(!success)
            {
                this.Add(value);
            }
        }

        /// <summary>
        /// Gets the actual value stored in the collection based on equality
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public RFPreselLONullingValue GetValue(RFPreselLONullingValue value)
        {
            // Returns the stored instance equal to the probe, so callers can change it in place.
            // It throws ArgumentException when the bucket or the entry is missing.
            if (m_RFPreselLONullingValues.ContainsKey(value.Key))
            {
                List<RFPreselLONullingValue> keyValuePairs = m_RFPreselLONullingValues[value.Key];
                int index = keyValuePairs.IndexOf(value);
                if (index >= 0)
                {
                    return keyValuePairs[index];
                }
            }

            throw new ArgumentException("Value not found");
        }

        #region RFPresel LO Nulling Loops

        /// <summary>
        /// Performs the LO Nulling lookup for RFPresel paths
        /// </summary>
        /// <param name="frequency"></param>
        /// <param name="eAttenBypass"></param>
        /// <param name="preamp"></param>
        /// <param name="eAttenValue"></param>
        /// <param name="ifType"></param>
        /// <param name="RFPreselFilterBand"></param>
        /// <returns></returns>
        public RFPreselLONullingValue GetRFPreselLONullingBestValue(double frequency, bool eAttenBypass, PreampSetting preamp, int eAttenValue, IFTypes ifType, RFPreselectorBand RFPreselFilterBand)
        {
            // The probe's Key selects the bucket of stored points that this lookup and the
            // interpolation may use.
            RFPreselLONullingValue value = new RFPreselLONullingValue(frequency, eAttenBypass, preamp, eAttenValue, ifType, RFPreselFilterBand);
            List<RFPreselLONullingValue> stateValues;
            if (m_RFPreselLONullingValues.TryGetValue(value.Key, out stateValues))
            {
                // first check to see if the values exist for a certain setting
                int index = stateValues.IndexOf(value);
                if (index >= 0)
                {
                    return stateValues[index];
                }

                // No exact match, so an estimate is built from the nearest points in this bucket.
                // Only Mag and Phase are interpolated.
                RFPreselLONullingValue interpolatedValue = InterpolateFrequencyValue(frequency, eAttenValue, stateValues, RFPreselFilterBand);
                if (interpolatedValue == null)
                {
                    // Falls back to attenuation 10 once. The recursive call passes 10, so the
                    // recursion always ends after at most one extra level.
                    if(eAttenValue != 10)
                    {
                        return this.GetRFPreselLONullingBestValue(frequency, eAttenBypass, preamp, 10, ifType, RFPreselFilterBand);
                    }
                    else
                    { 
                        return null;
                    }
                }
                else
                {
                    // Only interpolated results are normalized. Exact matches are returned as
                    // stored.
                    interpolatedValue.Normalize();
                    return interpolatedValue;
                }
            }
            else
            {
                // No bucket for this Key at this attenuation, so the lookup is tried again at
                // attenuation 10 before giving null.
                if (eAttenValue != 10)
                {
                    return this.GetRFPreselLONullingBestValue(frequency, eAttenBypass, preamp, 10, ifType, RFPreselFilterBand);
                }
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region Interpolation
        /// <summary>
        /// Interpolates the null value of a frequency point
        /// </summary>
        /// <param name="frequency"></param>
        /// <param name="attenValue"></param>
        /// <returns></returns>
        private RFPreselLONullingValue InterpolateFrequencyValue(double frequency, int attenValue, List<RFPreselLONullingValue> stateValues, RFPreselectorBand RFPreselFilterBand)
        {
            // Picks one of the four corner points from FindNearestStates or interpolates between
            // two or four of them. A bucket with a single point returns that point whatever the
            // requested frequency or attenuation. An empty bucket gives four null corners and so
            // returns null.
            Func<RFPreselLONullingValue, bool> hasValue = val => val != null;
            if (stateValues.Count == 1)
            {
                // only one point exists -> output it
                return stateValues[0];
            }
            else
            {
                // Corners are 0: atten <= target and freq <= target; 1: atten >= target and freq
                // <= target; 2: atten <= target and freq >= target; 3: atten >= target and freq >=
                // target. One stored point can fill two corners when its attenuation or frequency
                // equals the target.
                RFPreselLONullingValue[] sourcePoints = FindNearestStates(frequency, attenValue, stateValues);
                if (sourcePoints[0] != null &&
                    sourcePoints[0].Attenuation == attenValue && sourcePoints[0].Frequency == frequency)
                {
                    // identical point exists -> output it
                    return sourcePoints[0];
                }
                else if (sourcePoints.All(x => !hasValue(x)))
                {
                    // no points exist -> null
                    return null;
                }
                else
                {
                    // check for each combination of that available points to get the best interpolation
                    bool hasAllValues = hasValue(sourcePoints[0]) && hasValue(sourcePoints[1]) && hasValue(sourcePoints[2]) && hasValue(sourcePoints[3]);
                    // As coded, hasOnlyAboveFreq means corners 0 and 2 are missing, so nothing has
                    // attenuation at or below the target. hasOnlyBelowFreq means 1 and 3 are
                    // missing, so nothing is at or above it. hasOnlyBelowAtten means 0 and 1 are
                    // missing, so nothing has frequency at or below the target. hasOnlyAboveAtten
                    // means 2 and 3 are missing.
                    bool hasOnlyAboveFreq = !hasValue(sourcePoints[0]) && !hasValue(sourcePoints[2]);
                    bool hasOnlyBelowFreq = !hasValue(sourcePoints[1]) && !hasValue(sourcePoints[3]);
                    bool hasOnlyBelowAtten = !hasValue(sourcePoints[0]) && !hasValue(sourcePoints[1]);
                    bool hasOnlyAboveAtten = !hasValue(sourcePoints[2]) && !hasValue(sourcePoints[3]);

                    // Each of these four pairings leaves exactly one corner, which is returned
                    // unchanged.
                    if (hasOnlyAboveFreq && hasOnlyBelowAtten)
                    {
                        return sourcePoints[3]; // only one point -> take it
                    }
                    else if (hasOnlyBelowFreq && hasOnlyBelowAtten)
                    {
                        return sourcePoints[2]; // only one point -> take it
                    }
                    else if (hasOnlyAboveFreq && hasOnlyAboveAtten)
                    {
                        return sourcePoints[1]; // only one point -> take it
                    }
                    else if (hasOnlyBelowFreq && hasOnlyAboveAtten)
                    {
                        return sourcePoints[0]; // only one point -> take it
                    }
                    else if (hasOnlyAboveFreq)
                    {
                        // Two corners on the same attenuation side but on opposite frequency sides
                        // give a frequency interpolation. Two on the same frequency side give an
                        // attenuation interpolation.
                        return InterpolateFrequency(frequency, attenValue, sourcePoints[1], sourcePoints[3], RFPreselFilterBand); // interpolate between freq points
                    }
                    else if (hasOnlyBelowFreq)
                    {
                        return InterpolateFrequency(frequency, attenValue, sourcePoints[0], sourcePoints[2], RFPreselFilterBand); // interpolate between freq points
                    }
                    else if (hasOnlyBelowAtten)
                    {
                        return InterpolateAttenuation(frequency, attenValue, sourcePoints[2], sourcePoints[3], RFPreselFilterBand); // interpolate beween attenuation points
                    }
                    else if (hasOnlyAboveAtten)
                    {
                        return InterpolateAttenuation(frequency, attenValue, sourcePoints[0], sourcePoints[1], RFPreselFilterBand); // interpolate beween attenuation points
                    }
                    else if (hasAllValues)
                    {
                        // Reached only when all four corners exist. Three corners or two
                        // diagonal corners are interpolated in frequency below.
                        return BilinearInterpolate(frequency, attenValue, sourcePoints, RFPreselFilterBand); // interpolate between attenuation and then between freq
                    }
                    else if (hasValue(sourcePoints[0]) && hasValue(sourcePoints[2]))
                    {
                        // Three corners always include 0 and 2 or 1 and 3, so they end up in one
                        // of these first two frequency interpolations. Diagonal pairs use the last
                        // two.
                        return InterpolateFrequency(frequency, attenValue, sourcePoints[0], sourcePoints[2], RFPreselFilterBand);
                    }
                    else if (hasValue(sourcePoints[1]) && hasValue(sourcePoints[3]))
                    {
                        return InterpolateFrequency(frequency, attenValue, sourcePoints[1], sourcePoints[3], RFPreselFilterBand);
                    }
                    else if (hasValue(sourcePoints[0]) && hasValue(sourcePoints[3]))
                    {
                        return InterpolateFrequency(frequency, attenValue, sourcePoints[0], sourcePoints[3], RFPreselFilterBand);
                    }
                    else if (hasValue(sourcePoints[1]) && hasValue(sourcePoints[2]))
                    {
                        return InterpolateFrequency(frequency, attenValue, sourcePoints[1], sourcePoints[2], RFPreselFilterBand);
                    }
                    return null;
                }
            }
        }

        /// <summary>
        /// Finds 4 points around frequency and attenuation
        /// </summary>
        /// <param name="frequency"></param>
        /// <param name="attenValue"></param>
        /// <param name="stateValues"></param>
        /// <returns></returns>
        private static RFPreselLONullingValue[] FindNearestStates(double frequency, int attenValue, List<RFPreselLONullingValue> stateValues)
        {
            // Each bound is inclusive, which lets a point on the target attenuation or frequency
            // land in two quadrants.
            Func<RFPreselLONullingValue, bool> belowAtten = val => val.Attenuation <= attenValue;
            Func<RFPreselLONullingValue, bool> aboveAtten = val => val.Attenuation >= attenValue;
            Func<RFPreselLONullingValue, bool> belowFreq = val => val.Frequency <= frequency;
            Func<RFPreselLONullingValue, bool> aboveFreq = val => val.Frequency >= frequency;
            // In each quadrant, the nearest attenuation is preferred first and the nearest
            // frequency breaks ties. A point closer in attenuation therefore wins over one closer
            // in frequency.
            var sampleSets = new[]
            {
                stateValues
                .Where(val => belowAtten(val) && belowFreq(val))
                .OrderByDescending(val => val.Attenuation)
                .ThenByDescending(val => val.Frequency),
                stateValues
                .Where(val => aboveAtten(val) && belowFreq(val))
                .OrderBy(val => val.Attenuation)
                .ThenByDescending(val => val.Frequency),
                stateValues
                .Where(val => belowAtten(val) && aboveFreq(val))
                .OrderByDescending(val => val.Attenuation)
                .ThenBy(val => val.Frequency),
                stateValues
                .Where(val => aboveAtten(val) && aboveFreq(val))
                .OrderBy(val => val.Attenuation)
                .ThenBy(val => val.Frequency),
            };
            
            // FirstOrDefault yields null for an empty quadrant. The caller tests these nulls to
            // choose its case.
            return sampleSets.Select(sets => sets.FirstOrDefault()).ToArray();
        }

        /// <summary>
        /// Interpolates frequency entries between two points
        /// </summary>
        /// <param name="frequency"></param>
        /// <param name="attenValue"></param>
        /// <param name="pointA"></param>
        /// <param name="pointB"></param>
        /// <returns></returns>
        private static RFPreselLONullingValue InterpolateFrequency(double frequency, int attenValue, RFPreselLONullingValue pointA, RFPreselLONullingValue pointB, RFPreselectorBand RFPreselFilterBand)
        {
            // Equal frequencies would make freqRange zero, so pointA itself is returned rather
            // than a new value at the requested frequency.
            if (pointA.Frequency == pointB.Frequency)
            {
                return pointA;
            }
            else
            {
                // Linear in frequency from pointA. Example: mag 1.0 at 100 and 2.0 at 200 give 1.5
                // at 150. The phase step is wrapped first, so 3.0 to -3.0 uses +0.283 rather than
                // -6.0. The result is not wrapped again, and at 150 it is 3.142.
                double freqRange = pointB.Frequency - pointA.Frequency;
                double magDiff = pointB.Mag - pointA.Mag;
                double phase = MinPhase(pointB.Phase - pointA.Phase);

                double magVal = (frequency - pointA.Frequency) * magDiff / freqRange + pointA.Mag;
                double phaseVal = (frequency - pointA.Frequency) * phase / freqRange + pointA.Phase;

                // The new value is made for the requested frequency and attenuation from pointA
                // and the band. The initializer then overwrites its Mag and Phase with the
                // interpolated results.
                return new RFPreselLONullingValue(frequency, attenValue, pointA, RFPreselFilterBand) { Mag = magVal, Phase = phaseVal };
            }

        }
        /// <summary>
        /// Interpolates attenuation entries between two points
        /// </summary>
        /// <param name="frequency"></param>
        /// <param name="attenValue"></param>
        /// <param name="pointA"></param>
        /// <param name="pointB"></param>
        /// <returns></returns>
        private static RFPreselLONullingValue InterpolateAttenuation(double frequency, int attenValue, RFPreselLONullingValue pointA, RFPreselLONullingValue pointB, RFPreselectorBand RFPreselFilterBand)
        {
            // Equal attenuations would make attenRange zero, so pointA is returned as is.
            if (pointA.Attenuation == pointB.Attenuation)
            {
                return pointA;
            }
            else
            {

                // Linear in attenuation. Example: mag 1.0 at 0 and 3.0 at 20 give 2.0 at 10, and
                // phase follows the same wrapped-step rule as InterpolateFrequency.
                double attenRange = pointB.Attenuation - pointA.Attenuation;
                double magDiff = pointB.Mag - pointA.Mag;
                double phase = MinPhase(pointB.Phase - pointA.Phase);

                double magVal = (attenValue - pointA.Attenuation) * magDiff / attenRange + pointA.Mag;
                double phaseVal = (attenValue - pointA.Attenuation) * phase / attenRange + pointA.Phase;

                return new RFPreselLONullingValue(frequency, attenValue, pointA, RFPreselFilterBand) { Mag = magVal, Phase = phaseVal };
            }
        }

        /// <summary>
        /// Normalize phase between -pi and pi
        /// </summary>
        /// <param name="phase"></param>
        /// <returns></returns>
        private static double MinPhase(double phase)
        {
            // Adds or removes whole turns of 2π until the phase lies in [-π, π]. Example: 4.0
            // becomes 4.0 - 2π = -2.283. Both loops run in turn, so any finite input ends in
            // range.
            while (phase > Math.PI)
            {
                phase -= 2 * Math.PI;
            }

            while (phase < -Math.PI)
            {
                phase += 2 * Math.PI;
            }

            return phase;
        }

        /// <summary>
        /// Bilinear interpolation between 4 points
        /// </summary>
        /// <param name="frequency"></param>
        /// <param name="attenValue"></param>
        /// <param name="corners"></param>
        /// <returns></returns>
        private static RFPreselLONullingValue BilinearInterpolate(double frequency, int attenValue, RFPreselLONullingValue[] corners, RFPreselectorBand RFPreselFilterBand)
        {
            // The early returns cover corners that share attenuation or frequency, for instance
            // when one point fills two corners, since the two-step path would divide by zero
            // there.
            if (corners[0].Attenuation == corners[3].Attenuation)
            {
                return InterpolateFrequency(frequency, attenValue, corners[0], corners[3], RFPreselFilterBand);
            }
            if (corners[0].Frequency == corners[3].Frequency)
            {
                return InterpolateAttenuation(frequency, attenValue, corners[0], corners[3], RFPreselFilterBand);
            }
            // First interpolates in attenuation on the low-frequency side (corners 0 and 1) at
            // corner 0's frequency, and on the high side (2 and 3) at corner 2's frequency. It
            // then interpolates those two results in frequency to the target.
            double freq1 = corners[0].Frequency;
            double freq2 = corners[2].Frequency;

            return InterpolateFrequency(frequency, attenValue,
                 InterpolateAttenuation(freq1, attenValue, corners[0], corners[1], RFPreselFilterBand),
                 InterpolateAttenuation(freq2, attenValue, corners[2], corners[3], RFPreselFilterBand), RFPreselFilterBand);
        }

        /// <summary>
        /// Magnitude is the weighted sum of the corner magnitudes. Phase is the angle of the sum of
        /// vectors whose length is each weight and whose angle is each corner's phase, so it
        /// averages correctly across the ±π wrap. Zip stops at the shorter of the two arrays.
        /// </summary>
        private static Complex WeightedAverage(double[] weights, RFPreselLONullingValue[] corners)
        {
            double mag = corners.Zip(weights, (corner, weight) => new { weight, corner.Mag })
                .Sum(value => value.weight * value.Mag);
            Func<double, double, Complex> vector = Complex.FromPolarCoordinates;
            double phase = corners.Zip(weights, (corner, weight) => new { weight, corner.Phase })
                .Select(value => vector(value.weight, value.Phase))
                .Aggregate((a, b) => a + b).Phase;
            return vector(mag, phase);
        }

        /// <summary>
        /// Convenience method for persisting rfpresel lo nulling values back to cal file
        /// </summary>
        public void RFPreselPersist()
        {
            try
            {
                // The flag is set before the first SetValue so that both change handlers ignore
                // the events these writes may raise.
                m_RFPreselDoingPersist = true;
                foreach (KeyValuePair<int, List<RFPreselLONullingValue>> keyValuePair in m_RFPreselLONullingValues)
                {
                    foreach (RFPreselLONullingValue value in keyValuePair.Value)
                    {
                        // Each value takes two adjacent slots, CalFileIndex and the one after it.
                        // The value's own MagPhaseMode decides whether the pair written is
                        // Mag/Phase or IVal/QVal.
                        int calFileIndex = value.CalFileIndex;
                        if (value.MagPhaseMode)
                        {
                            m_RFPreselLONullingFile.SetValue(calFileIndex, value.Mag, true);
                            m_RFPreselLONullingFile.SetValue(calFileIndex + 1, value.Phase, true);
                        }
                        else
                        {
                            m_RFPreselLONullingFile.SetValue(calFileIndex, value.IVal, true);
                            m_RFPreselLONullingFile.SetValue(calFileIndex + 1, value.QVal, true);
                        }
                    }
                }
                // Update runs once after all values are written, and only if no write threw first.
                m_RFPreselLONullingFile.Update();
            }
            finally
            {
                m_RFPreselDoingPersist = false;
            }
        }
        /// <summary>
        /// Clears all LO Nulling entries of the given path
        /// </summary>
        /// <param name="clearDatabase"></param>
        public void RFPreselLONullingClearPath(IFTypes path, bool clearDatabase = false)
        {
            // Keys are collected first and removed afterwards, because removing from a Dictionary
            // while enumerating its Keys throws InvalidOperationException.
            List<RFPreselLONullingValue> valuesToClear = new List<RFPreselLONullingValue>();
            List<int> keysToRemove = new List<int>();
            foreach (int key in m_RFPreselLONullingValues.Keys)
            {
                // A bucket is cleared when the IF path encoded in its key equals the path derived
                // from the requested IFTypes.
                if (RFPreselLONullingValue.IFPathFromKey(key) == RFPreselLONullingValue.IFPathFromType(path))
                {
                    valuesToClear.AddRange(m_RFPreselLONullingValues[key]);
                    keysToRemove.Add(key);
                }
            }
            foreach (int key in keysToRemove)
            {
                m_RFPreselLONullingValues.Remove(key);
            }
            // The cleared values were gathered before their buckets were removed, so their
            // cal-file slots can still be overwritten here. Without clearDatabase, only memory is
            // cleared.
            if (clearDatabase)
            {
                DeleteValues(valuesToClear);
            }
        }
        /// <summary>
        /// Clears all the RFPreSel Entries
        /// </summary>
        /// <param name="clearDatabase"></param>
        public void RFPreselLONulingClear(bool clearDatabase = false)
        {
            // DeleteValues runs before Clear because the SelectMany query is lazy; clearing first
            // would leave it nothing to enumerate.
            if (clearDatabase)
            {
                IEnumerable<RFPreselLONullingValue> values = m_RFPreselLONullingValues.SelectMany(pair => pair.Value);
                DeleteValues(values);
            }
            m_RFPreselLONullingValues.Clear();
        }
        /// <summary>
        /// Removes values from the Calfiles
        /// </summary>
        /// <param name="entries"></param>
        private void DeleteValues(IEnumerable<RFPreselLONullingValue> entries)
        {
            // Both slots of each value get -99999, the marker RFPreselLONullingRowChanged skips,
            // so change events from these writes do not recreate entries even though the persist
            // flag is not set.
            foreach (RFPreselLONullingValue val in entries)
            {
                int calFileIndex = val.CalFileIndex;
                m_RFPreselLONullingFile.SetValue(calFileIndex, -99999, false);
                m_RFPreselLONullingFile.SetValue(calFileIndex + 1, -99999, false);
            }
        }
        #endregion
    }
    #endregion
}
