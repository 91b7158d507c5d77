/*
 * Keeps per-port RF preselector overload DAC calibration in step with cal-file row events and
 * turns it into a temperature-corrected DAC setting. Bind subscribes row handlers. Filter-path
 * rows create raw entries keyed by row index minus one, frequency and DAC rows fill those entries
 * in, and each of these handlers sets a per-port change flag. GenerateOverloadDacValue rebuilds
 * the per-band frequency/DAC lists from the raw entries only when that flag is set, so it must run
 * before lookups can see new rows. CalculatedOverloadDacValueWithTempCoeff reads a base DAC for a
 * band, scales it by ten to the power of temperature drift times slope, and clamps the result to
 * 0-255.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics;

namespace HADS
{
	/// <summary>
	/// State is kept as two parallel sets of fields, one per RF input. Every reader uses the port 2
	/// set only when port 2 is requested and m_Rf2OverloadDataValid is true, and uses the port 1
	/// set otherwise.
	/// </summary>
	public class RFPreselOverload : LogicalMeasHW
	{
		/// <summary>
		/// Port1 and Port2 are aliases with the same underlying values as RFInput1 and RFInput2, so
		/// a comparison against RFInput1 also matches Port1.
		/// </summary>
		public enum InputPortSelectEnum
		{
            RFInput1,
            RFInput2,
            Port1 = RFInput1, Port2 = RFInput2 // RFPreselectorRev4/Rev5 names
		};
		/// <summary>
		/// Shared evaluator, used only for the in-range zero-span lookup in
		/// GetInterpolatedOverloadDAC.
		/// </summary>
		private FreqRespUtility m_Evaluator = FreqRespUtility.Instance;
		/// <summary>
		/// Reference temperatures in degrees C, read from row 1 of the matching
		/// TempAtTimeOfOverload cal files; they stay at 0 until that row arrives.
		/// </summary>
		protected double m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
		protected double m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
        protected double m_Rf2RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
        protected double m_Rf2ConductedTempAtTimeOfOverloadAdjustmentInDegC;
		/// <summary>
		/// Temperature slopes per band, filled from both the conducted and the radiated slope files
		/// of the port. A band with no entry is read as slope 0.
		/// </summary>
		protected Dictionary<RFPreselectorBand, double> m_Rf1RFPreselOverloadTempSlope;
        protected Dictionary<RFPreselectorBand, double> m_Rf2RFPreselOverloadTempSlope;
        /// <summary>
        /// Latest system temperature, taken from row 2 of the SystemTemperature cal file; it holds
        /// 25.0 until that row arrives.
        /// </summary>
        protected double m_currentTemperature;
        /// <summary>
        /// Cleared when row 0 of the port 2 DAC file holds 0, which sends every port 2 lookup to
        /// port 1 data.
        /// </summary>
        protected bool m_Rf2OverloadDataValid;

        /// <summary>
        /// Raw rows per port, keyed by the cal-file row index minus one as a string ("0", "1",
        /// ...), each value an OverloadDACData.
        /// </summary>
        private Hashtable m_Rf1OverloadHashTable;
        private Hashtable m_Rf2OverloadHashTable;
        /// <summary>
        /// Per-band frequency/DAC lists built from the hash tables by ExtractFreqDacPairsData.
        /// Lookups read only these lists, so they lag the raw rows until GenerateOverloadDacValue
        /// runs.
        /// </summary>
        private Dictionary<RFPreselectorBand, ArrayFreqDacPairs> m_Rf1FreqDacDictionary;
        private Dictionary<RFPreselectorBand, ArrayFreqDacPairs> m_Rf2FreqDacDictionary;
        /// <summary>
        /// Set by each row handler that edits a port's raw data and cleared after a successful
        /// rebuild. A failed lookup also sets it again, so the next GenerateOverloadDacValue
        /// retries the rebuild.
        /// </summary>
        private bool m_Rf1OverloadDataChange;
        private bool m_Rf2OverloadDataChange;

		/// <summary>
		/// Starts with no calibration rows, port 2 data assumed valid and both change flags clear,
		/// so GenerateOverloadDacValue does nothing until a row event arrives.
		/// </summary>
		public RFPreselOverload()
		{
            m_Rf1OverloadDataChange= false;
            m_Rf2OverloadDataChange= false;
            m_currentTemperature = 25.0;
            m_Rf2OverloadDataValid = true;
			m_Rf1OverloadHashTable = new Hashtable();
			m_Rf2OverloadHashTable = new Hashtable();
			m_Rf1RFPreselOverloadTempSlope = new Dictionary<RFPreselectorBand, double>();
            m_Rf2RFPreselOverloadTempSlope = new Dictionary<RFPreselectorBand, double>();
            m_Rf1FreqDacDictionary = new Dictionary<RFPreselectorBand, ArrayFreqDacPairs>();
            m_Rf2FreqDacDictionary = new Dictionary<RFPreselectorBand, ArrayFreqDacPairs>();
		}

        public bool Rf1OverloadDACDataChanged
        {
            get { return m_Rf1OverloadDataChange; }
        }

        public bool Rf2OverloadDACDataChanged
        {
            get { return m_Rf2OverloadDataChange; }
        }

		/// <summary>
		/// Hooks one handler per cal file. A file that GetCalFile does not return as a BasicCalFile
		/// is skipped, and the fields it would feed keep their constructor defaults. The handlers
		/// fire on each ItemChanged event and only update raw state; nothing is rebuilt here.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile theCalFile;

            theCalFile = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(SystemTemperatureRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadFilterPath") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselOverloadFilterPathRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadFrequency") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselOverloadFrequencyRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselOverloadDAC") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselOverloadDACRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselConductedOverloadTempSlope") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselConductedOverloadTempSlopeRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedOverloadTempSlope") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRadiatedOverloadTempSlopeRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselConductedTempAtTimeOfOverload") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselConductedTempAtTimeOfOverloadRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedTempAtTimeOfOverload") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRadiatedTempAtTimeOfOverloadRowChanged);
			}

            // RF Port 2
            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadFilterPath") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadFilterPathRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadFrequency") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadFrequencyRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2OverloadDAC") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRf2OverloadDACRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2ConductedOverloadTempSlope") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRf2ConductedOverloadTempSlopeRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2RadiatedOverloadTempSlope") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRf2RadiatedOverloadTempSlopeRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2ConductedTempAtTimeOfOverload") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRf2ConductedTempAtTimeOfOverloadRowChanged);
			}

            theCalFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2RadiatedTempAtTimeOfOverload") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
			if( theCalFile != null )
			{
                theCalFile.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselRf2RadiatedTempAtTimeOfOverloadRowChanged);
			}
		}

		public override void Init()
		{
		}
		/// <summary>
		/// Turns a raw cal value into a band. An integer equal to one of BAND_0 through BAND_25
		/// maps to that band, and any integer matching none of them maps to BAND_ERROR. The method
		/// is virtual, so a subclass can supply its own mapping.
		/// </summary>
		public virtual RFPreselectorBand MapPhysicsEnumToFilterBand(int enumIdx)
		{
            RFPresel_BandLockEnum physicsEnum = RFPresel_BandLockEnum.BAND_ERROR;

            switch (enumIdx)
            {
                case (int) RFPresel_BandLockEnum.BAND_0:
                    physicsEnum = RFPresel_BandLockEnum.BAND_0;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_1:
                    physicsEnum = RFPresel_BandLockEnum.BAND_1;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_2:
                    physicsEnum = RFPresel_BandLockEnum.BAND_2;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_3:
                    physicsEnum = RFPresel_BandLockEnum.BAND_3;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_4:
                    physicsEnum = RFPresel_BandLockEnum.BAND_4;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_5:
                    physicsEnum = RFPresel_BandLockEnum.BAND_5;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_6:
                    physicsEnum = RFPresel_BandLockEnum.BAND_6;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_7:
                    physicsEnum = RFPresel_BandLockEnum.BAND_7;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_8:
                    physicsEnum = RFPresel_BandLockEnum.BAND_8;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_9:
                    physicsEnum = RFPresel_BandLockEnum.BAND_9;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_10:
                    physicsEnum = RFPresel_BandLockEnum.BAND_10;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_11:
                    physicsEnum = RFPresel_BandLockEnum.BAND_11;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_12:
                    physicsEnum = RFPresel_BandLockEnum.BAND_12;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_13:
                    physicsEnum = RFPresel_BandLockEnum.BAND_13;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_14:
                    physicsEnum = RFPresel_BandLockEnum.BAND_14;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_15:
                    physicsEnum = RFPresel_BandLockEnum.BAND_15;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_16:
                    physicsEnum = RFPresel_BandLockEnum.BAND_16;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_17:
                    physicsEnum = RFPresel_BandLockEnum.BAND_17;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_18:
                    physicsEnum = RFPresel_BandLockEnum.BAND_18;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_19:
                    physicsEnum = RFPresel_BandLockEnum.BAND_19;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_20:
                    physicsEnum = RFPresel_BandLockEnum.BAND_20;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_21:
                    physicsEnum = RFPresel_BandLockEnum.BAND_21;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_22:
                    physicsEnum = RFPresel_BandLockEnum.BAND_22;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_23:
                    physicsEnum = RFPresel_BandLockEnum.BAND_23;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_24:
                    physicsEnum = RFPresel_BandLockEnum.BAND_24;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_25:
                    physicsEnum = RFPresel_BandLockEnum.BAND_25;
                    break;

                case (int) RFPresel_BandLockEnum.BAND_ERROR:
                default:
                    physicsEnum = RFPresel_BandLockEnum.BAND_ERROR;
                    break;
            }

            return (new RFPreselectorBand(physicsEnum));
		}

        /// <summary>
        /// Rebuilds the per-band lists for one port, but only when that port's change flag is set.
        /// Port 2 with invalid data rebuilds port 1 instead. If extraction throws, the exception
        /// propagates, the flag stays set and the lists may be left partly filled.
        /// </summary>
        public void GenerateOverloadDacValue(InputPortSelectEnum rfPort)
        {
            if( rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid == true)
            {
                if (m_Rf2OverloadDataChange == false)
                {
                    return;
                }

                ExtractFreqDacPairsData(m_Rf2OverloadHashTable, m_Rf2FreqDacDictionary);
                // Cleared only after ExtractFreqDacPairsData returns without throwing.
                m_Rf2OverloadDataChange = false;
            }
            else
            {
                if (m_Rf1OverloadDataChange == false)
                {
                    return;
                }

                ExtractFreqDacPairsData(m_Rf1OverloadHashTable, m_Rf1FreqDacDictionary);
                m_Rf1OverloadDataChange = false;
            }
        }

        /// <summary>
        /// Returns a DAC for a band from the rebuilt lists, or defaultDacValue when the band has no
        /// list or the lookup throws. In zero span the result depends on frequency. Otherwise it is
        /// the first DAC stored for the band, in row order, whatever the frequency.
        /// </summary>
        public double GetInterpolatedOverloadDAC(RFPreselectorBand band, double frequency, bool zeroSpan, InputPortSelectEnum rfPort, double defaultDacValue)
        {
            double overloadDAC = defaultDacValue;

            try
            {
                Dictionary<RFPreselectorBand, ArrayFreqDacPairs> tempDictionary;
                // Same port choice as GenerateOverloadDacValue, so this reads the lists that call
                // rebuilt.
                if (rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid == true)
                {
                    tempDictionary = m_Rf2FreqDacDictionary;
                }
                else
                {
                    tempDictionary = m_Rf1FreqDacDictionary;
                }

                // Throws KeyNotFoundException when the band has no list, and the catch below turns
                // that into the default.
                ArrayFreqDacPairs FreqDacPairsArray = tempDictionary[band];

                int count = FreqDacPairsArray.FrequencyArray.Count;
                if (zeroSpan)
                {
                    // ToArray(typeof(double)) copies the lists, so sorting leaves the stored lists
                    // in row order for the non-zero-span branch. Every element must be a double
                    // for this conversion to succeed.
                    double[] frequencyArray = (double[])FreqDacPairsArray.FrequencyArray.ToArray(typeof(double));
                    double[] OverloadDACArray = (double[])FreqDacPairsArray.OverloadDacArray.ToArray(typeof(double));

                    SortByAccending(frequencyArray, OverloadDACArray);

                    double interpolatedDAC = 0.0;
                    // A frequency outside the calibrated range takes the nearest end value instead
                    // of extrapolating. With points at 1e9 and 2e9, a request at 3e9 gets the DAC
                    // stored for 2e9.
                    if (frequency > frequencyArray[frequencyArray.Length - 1])
                    {
                        interpolatedDAC = OverloadDACArray[frequencyArray.Length - 1];
                    }
                    else if (frequency < frequencyArray[0])
                    {
                        interpolatedDAC = OverloadDACArray[0];
                    }
                    else
                    {
                        interpolatedDAC = m_Evaluator.DetermineValue(frequencyArray, OverloadDACArray, frequency);
                    }
                    // Rounded to a whole DAC step but kept as a double, e.g. 127.6 becomes 128.
                    overloadDAC = (int)Math.Round(interpolatedDAC);
                }
                else
                {
                    // An empty list throws here and falls into the catch.
                    overloadDAC = Convert.ToDouble(FreqDacPairsArray.OverloadDacArray[0]);
                }
            }
            catch
            {
                // Marks the same port's data as changed, so the next GenerateOverloadDacValue
                // rebuilds its lists before another lookup.
                if (rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid == true)
                {
                    m_Rf2OverloadDataChange = true;
                }
                else
                {
                    m_Rf1OverloadDataChange = true;
                }

                System.Diagnostics.Debug.WriteLine("Overload Frequency Dac values are not found in the cal table, value is set to default");
                return defaultDacValue;
            }
            return (overloadDAC);
        }

        /// <summary>
        /// Gets a base DAC with a default of 255, then applies the temperature correction. A start
        /// frequency equal to the stop frequency is treated as zero span and uses the
        /// frequency-dependent lookup. Any other span uses the band's first stored DAC.
        /// </summary>
        public virtual int CalculatedOverloadDacValueWithTempCoeff(RFPreselectorBand band, double startFrequency, double stopFrequency, InputPortSelectEnum rfPort, double rbw, RFPreselectorBand bandlock)
        {
            double adjustedOffset = 0.0;
            double tempOffset = 0.0;
            double dacValue = 255.0;
            double tempDeviation = 0.0;

            if (startFrequency == stopFrequency)
            {
                dacValue = GetInterpolatedOverloadDAC(band, startFrequency, true, rfPort, 255.0);
            }
            else
            {
                dacValue = GetInterpolatedOverloadDAC(band, 0.0, false, rfPort, 255.0);
            }

            // The reference temperature depends on the band type and the port; port 2 with invalid
            // data uses port 1's references. A band that is neither radiated nor conducted returns
            // 255 with no correction.
            if (band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput1)
            {
                tempOffset = m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid==true)
            {
                tempOffset = m_Rf2RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsRadiatedBand && rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid==false)
            {
                tempOffset = m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput1)
            {
                tempOffset = m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid==true)
            {
                tempOffset = m_Rf2ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else if (band.IsConductedBand && rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid==false)
            {
                tempOffset = m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC;
            }
            else
            {
                return (255);
            }

            // Choose the  adjustment based on the RF port
            if (rfPort == InputPortSelectEnum.RFInput2 && m_Rf2OverloadDataValid==true)
            {
                // If no slope row has arrived for this band, the slope is taken as zero. Rows
                // equal to -99999 are skipped when loaded, so a band whose slope was NA
                // has no entry here.
                m_Rf2RFPreselOverloadTempSlope.TryGetValue(band, out tempDeviation);
            }
            else
            {
                m_Rf1RFPreselOverloadTempSlope.TryGetValue(band, out tempDeviation);
            }
            // Worked example: with reference 25, current 35 and slope 0.01, the offset is 0.1. A
            // base DAC of 100 then becomes round(100 * 10^0.1) = round(125.89) = 126. A zero slope
            // leaves the DAC unchanged.
            adjustedOffset = (m_currentTemperature - tempOffset) * tempDeviation;

            int roundOff = (int)(Math.Round(dacValue * Math.Pow(10, adjustedOffset)));
            // Clamps to 0-255, so a large positive offset saturates at 255 and a result below 0
            // becomes 0.
            if (roundOff > 255)
            {
                roundOff = 255;
            }
            else if (roundOff < 0)
            {
                roundOff = 0;
            }

            return (roundOff);
        }

        /// <summary>
        /// Groups raw rows by band into parallel frequency and DAC lists, keeping row order within
        /// each band. Keys are read as "0" through count-1, so the rows must use contiguous indices
        /// from 0. A missing key yields null, the field access throws, and the catch rethrows a
        /// plain Exception. resultPairs is cleared first, so a failure leaves it partly filled.
        /// </summary>
        private void ExtractFreqDacPairsData(Hashtable allData, Dictionary<RFPreselectorBand, ArrayFreqDacPairs> resultPairs)
        {
            int count = allData.Count;
            resultPairs.Clear();

            try
            {
                for (int i = 0; i < count; i++)
                {
                    OverloadDACData data = (OverloadDACData)(allData[i.ToString()]);
                    RFPreselectorBand filterBand = data.RfPreselFilterBand;
                    double frequency = data.Frequency;
                    double dacValue = data.OverloadDAC;

                    ArrayFreqDacPairs temp;

                    // Bands are dictionary keys, so grouping relies on RFPreselectorBand's
                    // equality. The first row of each band creates fresh lists for it.
                    if (resultPairs.ContainsKey(filterBand))
                    {
                        temp = resultPairs[filterBand];
                        temp.FrequencyArray.Add(frequency);
                        temp.OverloadDacArray.Add(dacValue);
                    }
                    else
                    {
                        temp = new ArrayFreqDacPairs();
                        temp.FrequencyArray.Add(frequency);
                        temp.OverloadDacArray.Add(dacValue);
                        resultPairs[filterBand] = temp;
                    }
                }
            }
            catch
            {
                throw (new Exception("Exception in Extract Overload Frequency and Dac value"));
            }
        }

        /// <summary>
        /// Only row 2 of the SystemTemperature file is taken as the current temperature; other rows
        /// are ignored.
        /// </summary>
        protected void SystemTemperatureRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			if( e.Index == 2 )
			{
				m_currentTemperature = e.Value;
			}
		}

        /// <summary>
        /// Bubble sort of two parallel arrays that swaps each DAC together with its frequency, so
        /// pairs stay matched. It runs n-1 passes of n-1 comparisons, and the strict &gt; keeps
        /// equal frequencies in input order. For example, freqs {3,1,2} with dacs {30,10,20} end as
        /// {1,2,3} and {10,20,30}.
        /// </summary>
        private void SortByAccending(double[] freqs, double[] dacs)
        {
            int count = freqs.Length;

            for (int i = 0; i < (count - 1); i++)
            {
                for (int j = 0; j < (count - 1); j++)
                {
                    if (freqs[j] > freqs[j + 1])
                    {
                        double tempFreq = freqs[j + 1];
                        freqs[j + 1] = freqs[j];
                        freqs[j] = tempFreq;

                        double tempDac = dacs[j + 1];
                        dacs[j + 1] = dacs[j];
                        dacs[j] = tempDac;
                    }
                }
            }
        }

        #region Overload Filter Path Events
		/// <summary>
		/// Creates or updates the raw entry for a row, with row 1 stored under key "0"; row 0 and
		/// negative indices are ignored. This is the only port 1 handler that adds entries, so a
		/// row's filter path must arrive before its frequency and DAC rows or those values are
		/// dropped. New entries start with frequency 0 and DAC 0.
		/// </summary>
		protected void RFPreselOverloadFilterPathRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			int filterBand = e.Index;

			if( filterBand <= 0 )
				return;

			string index = (filterBand - 1).ToString();

			if (m_Rf1OverloadHashTable.Contains(index))
			{
                OverloadDACData tempData = (OverloadDACData)(m_Rf1OverloadHashTable[index]);
				// Entries are class instances held by reference, so setting the band here updates
				// the table without reassigning the key.
				tempData.RfPreselFilterBand = MapPhysicsEnumToFilterBand((int)e.Value);
			}
			else
			{
                RFPreselectorBand filterPath = MapPhysicsEnumToFilterBand((int)e.Value);
                OverloadDACData newFreqDac = new OverloadDACData(filterPath, 0.0, 0);
				m_Rf1OverloadHashTable[index] = newFreqDac;
			}

            m_Rf1OverloadDataChange = true;
		}

        /// <summary>
        /// Port 2 counterpart of the filter-path handler, with the same key scheme and the same
        /// ordering rule for later frequency and DAC rows.
        /// </summary>
        protected void RFPreselRf2OverloadFilterPathRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			int filterBand = e.Index;

			if( filterBand <= 0 )
				return;

			string index = (filterBand - 1).ToString();

			if (m_Rf2OverloadHashTable.Contains(index))
			{
                OverloadDACData tempData = (OverloadDACData)(m_Rf2OverloadHashTable[index]);
				tempData.RfPreselFilterBand = MapPhysicsEnumToFilterBand((int)e.Value);
			}
			else
			{
                RFPreselectorBand filterPath = MapPhysicsEnumToFilterBand((int)e.Value);
                OverloadDACData newFreqDac = new OverloadDACData(filterPath, 0.0, 0);
				m_Rf2OverloadHashTable[index] = newFreqDac;
			}

            m_Rf2OverloadDataChange = true;
		}

        /// <summary>
        /// Sets the frequency of an existing entry only. The change flag is set even when no entry
        /// exists, so a rebuild still happens.
        /// </summary>
        protected void RFPreselOverloadFrequencyRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int filterBand = e.Index;
            if (filterBand <= 0) return;
            string index = (filterBand - 1).ToString();

            if (m_Rf1OverloadHashTable.Contains(index))
            {
                OverloadDACData tempData = (OverloadDACData)(m_Rf1OverloadHashTable[index]);
                tempData.Frequency = e.Value;
            }
            m_Rf1OverloadDataChange = true;
        }

        /// <summary>
        /// Port 2 counterpart; it too updates only existing entries and always marks port 2 changed
        /// for rows above 0.
        /// </summary>
        protected void RFPreselRf2OverloadFrequencyRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int filterBand = e.Index;
            if (filterBand <= 0) return;
            string index = (filterBand - 1).ToString();

            if (m_Rf2OverloadHashTable.Contains(index))
            {
                OverloadDACData tempData = (OverloadDACData)(m_Rf2OverloadHashTable[index]);
                tempData.Frequency = e.Value;
            }

            m_Rf2OverloadDataChange = true;
        }

        /// <summary>
        /// Sets the DAC of an existing entry. Like the frequency handler, it marks the port changed
        /// even when nothing was stored.
        /// </summary>
        protected void RFPreselOverloadDACRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int filterBand = e.Index;
            if (filterBand <= 0) return;

            string index = (filterBand - 1).ToString();
            if (m_Rf1OverloadHashTable.Contains(index))
            {
                OverloadDACData tempData = (OverloadDACData)(m_Rf1OverloadHashTable[index]);
                tempData.OverloadDAC = e.Value;
                
            }
            m_Rf1OverloadDataChange = true;
        }
        /// <summary>
        /// Row 0 is a validity switch for port 2: a value of 0 sends all port 2 lookups to port 1
        /// data, and any other value restores port 2. That row does not set the change flag. Other
        /// rows update the DAC of an existing entry, as the port 1 handler does.
        /// </summary>
        protected void RFPreselRf2OverloadDACRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int filterBand = e.Index;

            if (filterBand == 0)
            {
                if (e.Value == 0)
                {
                    m_Rf2OverloadDataValid = false;
                }
                else
                {
                    m_Rf2OverloadDataValid = true;
                }
            }
            else
            {
                string index = (filterBand - 1).ToString();
                if (m_Rf2OverloadHashTable.Contains(index))
                {
                    OverloadDACData tempData = (OverloadDACData)(m_Rf2OverloadHashTable[index]);
                    tempData.OverloadDAC = e.Value;

                }
                m_Rf2OverloadDataChange = true;
            }
        }

        /// <summary>
        /// Stores a port 1 slope under the conducted band key for row index minus one. A later row
        /// for the same key overwrites the earlier value.
        /// </summary>
        protected void RFPreselConductedOverloadTempSlopeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			int filterBand = e.Index;

			if( filterBand <= 0 )
				return;

			// -99999 marks an NA entry. Leaving the previous slope in place means a band that only
			// ever had NA gets no entry, which makes the slope lookup use a zero slope.
			if( e.Value == -99999.0 )
			{
				// We don't like NA entries
				return;
			}

            RFPreselectorBand range = BandPathHashKey.GetConductedBandPathKey(filterBand - 1);
			m_Rf1RFPreselOverloadTempSlope[range] = e.Value;
		}

        /// <summary>
        /// Port 2 conducted slopes, with NA rows skipped the same way as for port 1.
        /// </summary>
        protected void RFPreselRf2ConductedOverloadTempSlopeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			int filterBand = e.Index;

			if( filterBand <= 0 )
				return;

			if( e.Value == -99999.0 )
			{
				// We don't like NA entries
				return;
			}

            RFPreselectorBand range = BandPathHashKey.GetConductedBandPathKey(filterBand - 1);
			m_Rf2RFPreselOverloadTempSlope[range] = e.Value;
		}

        /// <summary>
        /// Radiated slopes share m_Rf1RFPreselOverloadTempSlope with the conducted ones and are
        /// told apart only by the key GetRadiatedBandPathKey returns.
        /// </summary>
        protected void RFPreselRadiatedOverloadTempSlopeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			int filterBand = e.Index;

			if( filterBand <= 0 )
				return;

			if( e.Value == -99999.0 )
			{
				// We don't like NA entries
				return;
			}

            RFPreselectorBand range = BandPathHashKey.GetRadiatedBandPathKey(filterBand - 1);
            m_Rf1RFPreselOverloadTempSlope[range] = e.Value;
		}

        /// <summary>
        /// Port 2 radiated slopes, sharing m_Rf2RFPreselOverloadTempSlope with the port 2 conducted
        /// slopes.
        /// </summary>
        protected void RFPreselRf2RadiatedOverloadTempSlopeRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			int filterBand = e.Index;

			if( filterBand <= 0 )
				return;

			if( e.Value == -99999.0 )
			{
				// We don't like NA entries
				return;
			}

            RFPreselectorBand range = BandPathHashKey.GetRadiatedBandPathKey(filterBand - 1);
            m_Rf2RFPreselOverloadTempSlope[range] = e.Value;
		}

        /// <summary>
        /// Only row 1 carries the reference temperature; CalculatedOverloadDacValueWithTempCoeff
        /// subtracts it from the current temperature.
        /// </summary>
        protected void RFPreselConductedTempAtTimeOfOverloadRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			if( e.Index == 1 )
			{
				m_Rf1ConductedTempAtTimeOfOverloadAdjustmentInDegC = e.Value;
			}
		}

        /// <summary>
        /// Port 2 conducted reference, also taken only from row 1.
        /// </summary>
        protected void RFPreselRf2ConductedTempAtTimeOfOverloadRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			if( e.Index == 1 )
			{
				m_Rf2ConductedTempAtTimeOfOverloadAdjustmentInDegC = e.Value;
			}
		}

        /// <summary>
        /// Port 1 radiated reference, also taken only from row 1; port 2 radiated bands with
        /// invalid port 2 data use it too.
        /// </summary>
        protected void RFPreselRadiatedTempAtTimeOfOverloadRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			if( e.Index == 1 )
			{
				m_Rf1RadiatedTempAtTimeOfOverloadAdjustmentInDegC = e.Value;
			}
		}

        /// <summary>
        /// Port 2 radiated reference, used only while port 2 data is valid.
        /// </summary>
        protected void RFPreselRf2RadiatedTempAtTimeOfOverloadRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			if( e.Index == 1 )
			{
				m_Rf2RadiatedTempAtTimeOfOverloadAdjustmentInDegC = e.Value;
			}
		}
        #endregion

    }

    /// <summary>
    /// One raw calibration row holding a band, a frequency and a DAC; the filter-path, frequency
    /// and DAC handlers each set one of its three fields.
    /// </summary>
    public class OverloadDACData: System.IComparable
    {
        public double m_Frequency;
        public double m_OverloadDAC;
        public RFPreselectorBand m_rfpFilterBand;

        /// <summary>
        /// A default entry has band BAND_ERROR and zero frequency and DAC.
        /// </summary>
        public OverloadDACData()
        {
            m_rfpFilterBand = new RFPreselectorBand(RFPresel_BandLockEnum.BAND_ERROR);
        }

        /// <summary>
        /// The DAC arrives as an int and is stored as a double.
        /// </summary>
        public OverloadDACData(RFPreselectorBand filterPath, double freq, int dac)
        {
            RfPreselFilterBand = filterPath;
            Frequency = freq;
            OverloadDAC = dac;
        }

        public double Frequency
        {
            get { return m_Frequency; }

            set { m_Frequency = value; }
        }

        public double OverloadDAC
        {
            get { return m_OverloadDAC; }

            set { m_OverloadDAC = value; }
        }

        public RFPreselectorBand RfPreselFilterBand
        {
            get { return m_rfpFilterBand; }

            set { m_rfpFilterBand = value; }
        }

        /// <summary>
        /// Orders entries by Frequency only. The type check is exact, so an instance of any other
        /// type, subclasses included, throws ArgumentException, and a null argument throws
        /// NullReferenceException from GetType.
        /// </summary>
        public int CompareTo(object obj)
        {
            if (obj.GetType() == typeof(OverloadDACData))
            {
                OverloadDACData other = obj as OverloadDACData;
                return this.Frequency.CompareTo(other.Frequency);
            }
            else
            {
                throw new ArgumentException("object is not a OverloadDACData");
            }
        }
    }


    /// <summary>
    /// Two parallel lists for one band, where index i of each list holds the same row.
    /// ExtractFreqDacPairsData adds to both together, which keeps their lengths equal.
    /// </summary>
    public class ArrayFreqDacPairs
    {
        public ArrayList m_frequency;
        public ArrayList m_dacValue;

        public ArrayFreqDacPairs()
        {
            m_frequency = new ArrayList();
            m_dacValue = new ArrayList();
        }

        public ArrayList FrequencyArray
        {
            get { return m_frequency; }

            set { m_frequency = value; }
        }

        public ArrayList OverloadDacArray
        {
            get { return m_dacValue; }

            set { m_dacValue = value; }
        }
    }
}
