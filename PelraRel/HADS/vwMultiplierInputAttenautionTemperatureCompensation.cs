using System;
using System.Collections.Generic;
using System.Linq;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics.AdvancedMath;

namespace HADS
{
    /// <summary>
    /// Gives a rounded attenuation correction for temperature drift. It first tries hot and cold
    /// alignment data for the exact hardware state, then falls back to family polynomial curves
    /// keyed by multiplier, mixer, harmonic and band state.
    /// </summary>
    [CompensatorTypeAttribute(CompensatorAttributeType.CompensatorType.GainCompensator,
                              CompensatorAttributeType.CompensatorImplementationType.HardwareCompensation)]
    public class vwMultiplierInputAttenautionTemperatureCompensation : Compensator
    {
        private BasicCalFile m_CalFile;
        private bool m_TableStale;
        private Dictionary<TempCompCurveState, List<double>> m_TempCompCurves;
        private SortedList<double, TempCompAttenDeltas> m_TempCompDeltas;
        private double m_CurrentTemperature;
        private bool m_FamilyOnly;
        /// <summary>
        /// Index order is fixed and other code relies on it: 0 is V hot, 1 is W hot, 2 is V cold, 3
        /// is W cold. ReloadAttenData and GetAttenuatorDelta index into it directly.
        /// </summary>
        private List<VWMultiplierInputAttenFile> m_CalFileData; // This is an ordered list
        private VWMultiplierInputAttenDataList m_HotAttenValuesContainer;
        private VWMultiplierInputAttenDataList m_ColdAttenValuesContainer;
        private bool m_AttenDataDirty;

        private enum ParseState
        {
            Idle,
            CurveSize,
            CurveItems
        }

        /// <summary>
        /// Used to manage the attenuation offset values for a given hardware configuration.
        /// </summary>
        public class TempCompAttenDeltas
        {
            private SortedList<double, Dictionary<VWMultiplierInputAttenData.AttenuationStateData, double>> m_TempCurves;

            /// <summary>
            /// Attenuation value offsets by temperature list.  
            /// Temperature is the base with a list of attenuation offsets for given hardware configurations.
            /// </summary>
            public SortedList<double, Dictionary<VWMultiplierInputAttenData.AttenuationStateData, double>> TemperatureList
            {
                get { return m_TempCurves; }
            }

            public TempCompAttenDeltas()
            {
                m_TempCurves = new SortedList<double, Dictionary<VWMultiplierInputAttenData.AttenuationStateData, double>>();
            }
        }

        /// <summary>
        /// Current temperature of the box.
        /// </summary>
        public double CurrentTemp
        {
            get { return m_CurrentTemperature; }
            set { m_CurrentTemperature = value; }
        }

        // Toggles whether only the family temperature compensation curves are used
        public bool FamilyOnly
        {
            get { return m_FamilyOnly; }
            set { m_FamilyOnly = value; }
        }

        public override void Bind(HardwareManager hwMgr)
        {
            // Starts stale so the first family lookup parses the cal file.
            m_TableStale = true;
            m_TempCompCurves = new Dictionary<TempCompCurveState, List<double>>();
            m_TempCompDeltas = new SortedList<double, TempCompAttenDeltas>();
            m_FamilyOnly = false;
            m_CalFile = AlignDataFactory.Instance.GetCalFile("VWMultiplierInputAttenTemperatureCompensation") as BasicCalFile;
            if (m_CalFile != null)
            {
                // Any later edit of the cal file marks the parsed curves stale, so they are
                // re-read on the next GetFamilyTempComp call.
                m_CalFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CalFileChanged);
            }

            m_CalFileData = new List<VWMultiplierInputAttenFile>();
            // V-Band Hot (ordered for Langrange intepolation
            m_CalFileData.Add(new VWMultiplierInputAttenFile("VWMultiplierInputAttenAdjustV", new Action(AttenDataDirty), 
                                                             VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting.Hot));
            // W-Band Hot
            m_CalFileData.Add(new VWMultiplierInputAttenFile("VWMultiplierInputAttenAdjustW", new Action(AttenDataDirty),
                                                             VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting.Hot));
            // V-Band Cold
            m_CalFileData.Add(new VWMultiplierInputAttenFile("VWMultiplierInputAttenAdjustV", new Action(AttenDataDirty),
                                                             VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting.Cold));
            // W-Band Cold
            m_CalFileData.Add(new VWMultiplierInputAttenFile("VWMultiplierInputAttenAdjustW", new Action(AttenDataDirty),
                                                             VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting.Cold));
        }

        public override void Init()
        {
            base.Init();
        }

        private void AttenDataDirty()
        {
            m_AttenDataDirty = true;
        }

        public void CalFileChanged(object sender, CalFileChangedEventArgs e)
        {
            m_TableStale = true;
        }

        private void LoadCalTable()
        {
            // Entries are walked in ascending key order. The table is a flat run of records: a
            // state key, then a coefficient count N, then N coefficients, then the next record.
            SortedDictionary<int, double> table = new SortedDictionary<int, double>(m_CalFile.GetTable());
            ParseState pState = ParseState.Idle;
            TempCompCurveState currentState = null;
            List<double> currentCurve = null;
            int entries = 0;

            m_TempCompCurves.Clear();
            foreach (KeyValuePair<int, double> kvp in table)
            {
                switch (pState)
                {
                    case ParseState.Idle:
                        // The value is cast to int and decoded bitwise by TempCompCurveState. For
                        // example, 0x85 gives Multiplier1 x1, Multiplier2 x2 and WBand.
                        currentState = new TempCompCurveState((int)kvp.Value);
                        pState = ParseState.CurveSize;
                        break;
                    case ParseState.CurveSize:
                        entries = (int)kvp.Value;
                        currentCurve = new List<double>();
                        pState = ParseState.CurveItems;
                        break;
                    case ParseState.CurveItems:
                        currentCurve.Add(kvp.Value);
                        // A trailing record with fewer than N coefficients is never added. If N is
                        // 0 or less, the count never matches, so every later value is swallowed
                        // into that curve. A repeated state key makes Dictionary.Add throw.
                        if (currentCurve.Count == entries)
                        {
                            m_TempCompCurves.Add(currentState, currentCurve);
                            pState = ParseState.Idle;
                        }
                        break;
                }
            }
        }

        public void AddAttenuatorDelta(double frequency, double currentTemperature, VWMultiplierInputAttenData.AttenuationStateData key, double delta)
        {
            TempCompAttenDeltas deltaValue;
            bool makeNewEntry = false;

            if (!m_TempCompDeltas.TryGetValue(frequency, out deltaValue))
            {
                makeNewEntry = true; 
                deltaValue = new TempCompAttenDeltas();
            }

            // Picks the stored temperature equal to the given one. An existing table at that
            // temperature is therefore updated in place, and no new temperature row is
            // added for it.
            var item = deltaValue.TemperatureList.FirstOrDefault(x => x.Key == currentTemperature);
            // An empty SortedList, or no key equal to the temperature, yields the default pair,
            // which means a new temperature row is needed.
            if (item.Equals(default(KeyValuePair<double, Dictionary<VWMultiplierInputAttenData.AttenuationStateData, double>>)))
            {
                Dictionary<VWMultiplierInputAttenData.AttenuationStateData, double> attenTable = 
                    new Dictionary<VWMultiplierInputAttenData.AttenuationStateData, double>();
                attenTable.Add(key, delta);
                deltaValue.TemperatureList.Add(currentTemperature, attenTable);
            }
            else
            {
                // The indexer overwrites any earlier delta for the same state instead of throwing.
                item.Value[key] = delta;
            }
            
            if (makeNewEntry)
            {
                m_TempCompDeltas.Add(frequency, deltaValue);
            }
        }

        private void ReloadAttenData()
        {
            // The order the list is initialized is critical, it is used for Langrange interpolation
            m_HotAttenValuesContainer = new VWMultiplierInputAttenDataList(new List<VWMultiplierInputAttenFile>() { m_CalFileData[0], m_CalFileData[1] });
            m_ColdAttenValuesContainer = new VWMultiplierInputAttenDataList(new List<VWMultiplierInputAttenFile>() { m_CalFileData[2], m_CalFileData[3] });
            m_AttenDataDirty = false;
        }

        public void SyncAttenuationContainer(VWMultiplierInputAttenDataList masterList)
        {
            if (m_AttenDataDirty)
            {
                ReloadAttenData();
            }
            // Keep the ids of the hot and cold containers in sync with the master list.
            if (m_HotAttenValuesContainer != null)
            {
                m_HotAttenValuesContainer.SyncIds(masterList);
            }
            if (m_ColdAttenValuesContainer != null)
            {
                m_ColdAttenValuesContainer.SyncIds(masterList);
            }
        }

        /// <summary>
        /// Calculates the delta offset from the temperature the box was calibrated at.
        /// This method will call the routine that will look up the delta to offset from the calibration data,
        /// and falls back to a polynomial fit.
        /// </summary>
        /// <param name="temperatureAtAlignment">Box temperature at alignment.</param>
        /// <param name="freq">Current LO frequency.</param>
        /// <param name="id">Mux ID</param>
        /// <param name="mult1State">Current state of multiplier 1</param>
        /// <param name="mult2State">Current state of multiplier 2</param>
        /// <param name="mult3State">Current state of multiplier 3</param>
        /// <param name="mixerState">State of the Vw Mixer</param>
        /// <param name="loHarmonic">Current state of harmonic mixer</param>
        /// <param name="band">Current band selected</param>
        public double DoTempComp(double temperatureAtAlignment, double freq, int id, FirstLOMultiplier.Multiplier1Setting mult1State, 
                                 FirstLOMultiplier.Multiplier2Setting mult2State, VDubbyaMultiplier.Multiplier1Setting mult3State,
                                 VWMultiplierInputAttenData.MixerState mixerState, VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic,
                                 VWMultiplierInputAttenData.AttenuationStateData.BandCalFile band, VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath,
                                 Tuple<double, double, double> attenVals)
        {
            double retVal = 0;
            
            // Returns 0, meaning no correction, when compensation is off, when the alignment
            // temperature is unknown, or when the current temperature holds either of the two
            // excluded values.
            if (!CompensationState)
            {
                return 0;
            }
            if (Double.IsNaN(temperatureAtAlignment))
            {
                return 0;
            }
            if ((m_CurrentTemperature == -275) ||
                (m_CurrentTemperature == 99))
            {
                return 0;
            }
            if (m_AttenDataDirty)
            {
                ReloadAttenData();
            }

            // With FamilyOnly set, the per-state alignment data is skipped and the family curves
            // are always used.
            if (!m_FamilyOnly)
            {
                // Try the attenuator state first
                bool found;
                retVal = GetAttenuatorDelta(temperatureAtAlignment, freq, id, mult1State, mult2State, mult3State,
                                            mixerState, loHarmonic, band, ifPath, attenVals, out found);
                if (found)
                {
                    return retVal;
                }
            }
            // If we can't get the delta value, fall back to the next approach.
            retVal = GetFamilyTempComp(temperatureAtAlignment, mult1State, mult2State, mult3State, mixerState, loHarmonic, band);

            return retVal;
        }

        public double GetFamilyTempComp(double temperatureAtAlignment, FirstLOMultiplier.Multiplier1Setting mult1State, 
                                 FirstLOMultiplier.Multiplier2Setting mult2State, VDubbyaMultiplier.Multiplier1Setting mult3State,
                                 VWMultiplierInputAttenData.MixerState mixerState, VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic,
                                 VWMultiplierInputAttenData.AttenuationStateData.BandCalFile band)
        {
            double retVal = 0;

            if (m_TableStale)
            {
                LoadCalTable();
                m_TableStale = false;
            }
            // First get the calibration curve.
            TempCompCurveState state = new TempCompCurveState(mult1State, mult2State, mult3State, loHarmonic, mixerState, band);
            List<double> curve;
            if (m_TempCompCurves.TryGetValue(state, out curve))
            {
                // Worked example: the curve [a, b, c, d] evaluates to a·t³ + b·t² + c·t + d with t
                // = current minus alignment temperature. With [0, 0, 2, 1] and t = 3, the result
                // is 7.
                double tempDelta = m_CurrentTemperature - temperatureAtAlignment;
                // f(x) = ax^3 + bx^2 + cx + d : curve will contain an explicitly ordered list of [a,b,c,d]
                double power = curve.Count - 1; // start at the highest power
                for (int i = 0; i < curve.Count; i++)
                {
                    retVal += curve[i] * Math.Pow(tempDelta, power);
                    --power;
                }
            }
            // If no curve matches the state, the result is 0.
            return Math.Round(retVal);
        }

        /// <summary>
        /// Gets the attenuation delta offset at the current box temperature from the alignment temperature.
        /// This routine is basically a query into our box alignment output that captures the deltas while 
        /// running working (calibration) mode and then puts it in a nice format to use real-time.
        /// </summary>
        public double GetAttenuatorDeltaFromAlignment(double temperatureAtAlignment, double frequency,
                                 FirstLOMultiplier.Multiplier1Setting mult1State, FirstLOMultiplier.Multiplier2Setting mult2State, 
                                 VDubbyaMultiplier.Multiplier1Setting mult3State, VWMultiplierInputAttenData.MixerState mixerState, 
                                 VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic, 
                                 VWMultiplierInputAttenData.AttenuationStateData.BandCalFile band, VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath,
                                 Tuple<double, double, double> attenVals, out bool found)
        {
            double retVal = 0;
            found = false;

            // Get the deltas associated with this frequency first.
            TempCompAttenDeltas deltaValues;
            // The frequency must match a stored key exactly as a double. Nearby frequencies are
            // not looked up.
            if (m_TempCompDeltas.TryGetValue(frequency, out deltaValues))
            {
                // Only one item in the list
                if (deltaValues.TemperatureList.Count == 1)
                {
                    retVal = GetDeltaFromTempList(deltaValues.TemperatureList.Values[0], mult1State, mult2State, mult3State, 
                                                  mixerState, loHarmonic, band, ifPath, attenVals, out found);
                    // With a single stored temperature, the interpolation runs from that point
                    // toward a delta of 0 at the alignment temperature. If the two temperatures
                    // are equal, the slope divides by zero.
                    return InterpolateAttenuation(deltaValues.TemperatureList.Keys[0], temperatureAtAlignment, retVal, 0, m_CurrentTemperature);
                }
                
                // Find the first best match in the sorted list with the current temperature.
                int index = deltaValues.TemperatureList.Keys.ToList().BinarySearch(m_CurrentTemperature);

                // Found an exact match in the list - just hand it back
                if (index >= 0)
                {
                    return GetDeltaFromTempList(deltaValues.TemperatureList.Values[index], mult1State, mult2State, mult3State, 
                                                mixerState, loHarmonic, band, ifPath, attenVals, out found);
                }
                else // Complement of index points us to where it should be inserted.
                {
                    index = ~index;

                    // No exact temp found - if we didn't go past the end we can interpolate. Otherwise just use the last value.
                    if (index == deltaValues.TemperatureList.Count)
                    {
                        return GetDeltaFromTempList(deltaValues.TemperatureList.Values[deltaValues.TemperatureList.Count - 1], 
                                                    mult1State, mult2State, mult3State, mixerState, loHarmonic, band, ifPath, attenVals,  out found);
                    }
                    if (index == 0)
                    {
                        return GetDeltaFromTempList(deltaValues.TemperatureList.Values[0], mult1State, mult2State, mult3State, 
                                                    mixerState, loHarmonic, band, ifPath, attenVals, out found);
                    }

                    // Get the delta values from the list.
                    double leftDelta = GetDeltaFromTempList(deltaValues.TemperatureList.Values[index - 1],
                                                            mult1State, mult2State, mult3State, mixerState, loHarmonic, band, ifPath, attenVals, out found);
                    if (found)
                    {
                        double rightDelta = GetDeltaFromTempList(deltaValues.TemperatureList.Values[index],
                                                                mult1State, mult2State, mult3State, mixerState, loHarmonic, band, ifPath, attenVals, out found);
                        // now interpolate between the two deltas and the box temperatures
                        return InterpolateAttenuation(deltaValues.TemperatureList.Keys[index - 1], deltaValues.TemperatureList.Keys[index],
                                                      leftDelta, rightDelta, m_CurrentTemperature);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the attenuator delta from the instrument values
        /// </summary>
        public double GetAttenuatorDelta(double temperatureAtAlignment, double frequency, int id,
                                         FirstLOMultiplier.Multiplier1Setting mult1State, FirstLOMultiplier.Multiplier2Setting mult2State,
                                         VDubbyaMultiplier.Multiplier1Setting mult3State, VWMultiplierInputAttenData.MixerState mixerState,
                                         VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic, 
                                         VWMultiplierInputAttenData.AttenuationStateData.BandCalFile band, VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath,
                                         Tuple<double, double, double> attenVals, out bool found)
        {
            double retVal = 0;
            found = false;
            
            VWMultiplierInputAttenData.AttenuationStateData key = new VWMultiplierInputAttenData.AttenuationStateData(mult1State,
                                                                    mult2State, mult3State, mixerState, VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Peak, 
                                                                    loHarmonic, band, ifPath);
            // Both containers must be loaded and hold this id with the same Peak state key.
            // Otherwise found stays false and the caller falls back to the family curve.
            if ((m_HotAttenValuesContainer != null) && (m_ColdAttenValuesContainer != null))
            {
                VWMultiplierInputAttenData.AttenDetectorValue hotState;
                VWMultiplierInputAttenData.AttenDetectorValue coldState;
                if ((m_HotAttenValuesContainer[id] != null) && (m_ColdAttenValuesContainer[id] != null) &&
                    (m_HotAttenValuesContainer[id].AttenStates.TryGetValue(key, out hotState)) &&
                    (m_ColdAttenValuesContainer[id].AttenStates.TryGetValue(key, out coldState)))
                {
                    // Cook the data
                    double[] x = new double[3];
                    double[] y = new double[3];

                    // x holds cold, alignment and hot temperatures in ascending order. This
                    // assumes the cold alignment was run below the box alignment temperature and
                    // the hot one above it. Any other band leaves x[0] and x[2] at 0.
                    switch (band)
                    {
                        case VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.VBand:
                            x[0] = m_CalFileData[2].TemperatureAtAlignment;
                            x[2] = m_CalFileData[0].TemperatureAtAlignment;
                            break;
                        case VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.WBand:
                            x[0] = m_CalFileData[3].TemperatureAtAlignment;
                            x[2] = m_CalFileData[1].TemperatureAtAlignment;
                            break;
                    }
                    // The middle point has a delta of 0, so the box needs no correction at its own
                    // alignment temperature.
                    x[1] = temperatureAtAlignment;
                    // Get the attenuation state deltas
                    y[0] = coldState.Attenuator - attenVals.Item1;
                    y[1] = 0;
                    y[2] = hotState.Attenuator - attenVals.Item1;

                    if (this.m_CurrentTemperature < x[0])
                    {
                        retVal = y[0]; // Clamp to the cold value at low temps
                    }
                    else if (this.m_CurrentTemperature > x[2])
                    {
                        retVal = y[2]; // Clamp to the hot value at high temps
                    }
                    else
                    {
                        // Worked example: with x = [0, 25, 50], y = [-4, 0, 6] and current
                        // temperature 50, the result is 6. At 25 it is 0.
                        retVal = PolynomialFit.SecondOrderLagrangeInterpolation(x, y, m_CurrentTemperature);
                    }
                    found = true;
                }
            }
            return Math.Round(retVal);
        }

        private double GetDeltaFromTempList(Dictionary<VWMultiplierInputAttenData.AttenuationStateData, double> tempList,
                                          FirstLOMultiplier.Multiplier1Setting mult1State, FirstLOMultiplier.Multiplier2Setting mult2State,
                                          VDubbyaMultiplier.Multiplier1Setting mult3State, VWMultiplierInputAttenData.MixerState mixerState,
                                          VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic,
                                          VWMultiplierInputAttenData.AttenuationStateData.BandCalFile band,
                                          VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath,
                                          Tuple<double, double, double> attenVals, out bool found)
        {
            double retVal;
            VWMultiplierInputAttenData.AttenuationStateData key = new VWMultiplierInputAttenData.AttenuationStateData(mult1State, mult2State, 
                    mult3State, mixerState, VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Peak, loHarmonic, band, ifPath);

            found = tempList.TryGetValue(key, out retVal);
            if (found)
            {
                // The step offsets apply only when the three attenuator values are not all equal.
                // When Item1 equals Item2, the result drops by 0.6, and when Item1 equals Item3,
                // it rises by 0.4.
                if (!((attenVals.Item1 == attenVals.Item2) && (attenVals.Item1 == attenVals.Item3)))
                {
                    if (attenVals.Item1 == attenVals.Item2)
                    {
                        retVal -= .6;
                    }
                    if (attenVals.Item1 == attenVals.Item3)
                    {
                        retVal += .4;
                    }
                }
                return retVal;
            }
            return 0;
        }

        private double InterpolateAttenuation(double x0, double x1, double y0, double y1, double x)
        {
            // Linear interpolation, rounded. Worked example: with x0 = 20, x1 = 40, y0 = 2, y1 = 6
            // and x = 30, the result is 4. Equal x0 and x1 give a NaN or infinite result.
            double retVal = y0 + ((x - x0) * (y1 - y0)) / (x1 - x0);
            return Math.Round(retVal);
        }
    }
}
