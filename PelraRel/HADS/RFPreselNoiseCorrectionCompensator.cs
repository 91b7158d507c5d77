/*
 * Turns calibration data into per-bucket noise-floor corrections for the RF preselector path,
 * writing one dB value per active detector into each DataBucket. Bind subscribes a handler to each
 * of 23 cal files; each handler stores a row either in a scalar field or, lazily creating the
 * entry, in a dictionary keyed by a (band, bool, bool) tuple, kept separately for the first and
 * second RF input. Init builds per-band detector offset tables from four further cal files.
 * CalculateDANL selects the dictionaries for the chosen input and LO type, copies temperature
 * slopes into the noise entries, sums linear noise terms per bucket, converts to dB, adds detector
 * offsets, and hands later buckets to the base class. Bind and Init must both run before
 * CalculateDANL, which dereferences the hardware objects and offset tables they set up.
 */
using System;
using System.Collections.Generic;
using PelraRel.SA.BackusDsp;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Fields used below but not declared here, such as m_GainComp, m_FreqRespComp, m_ExtUsbComp,
    /// m_BandStopFrequencies and RfPreselSecondInputOffset, come from the base class. Calibration
    /// state lives in two parallel sets of structures, one for the first RF input (Rf1) and one for
    /// the second (Rf2). CalculateDANL reads only the set that matches RfPreselSecondInputSelected.
    /// </summary>
    public class RFPreselNoiseCorrectionCompensator : NoiseCorrectionCompensator
    {

        #region Members

        /// <summary>
        /// Sentinel row value. The offset loader and several cal-file handlers compare against it
        /// with exact equality and drop matching rows, so the stored value for that key stays as it
        /// was, or the entry is never created.
        /// </summary>
        private const double kCalDefault = -99999.0;

        /// <summary>
        /// Per-path noise model for the first input, keyed by the tuple from
        /// BandPathHashKey.BuildRFPreselFilterPathHashKey. Entries are created lazily by whichever
        /// handler first sees a key, and each later handler fills in a different field of the same
        /// object. CalculateDANL indexes it directly, so a band/preamp/attenuator combination that
        /// no cal row ever created throws KeyNotFoundException there.
        /// </summary>
        private Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> m_RFPreselRf1NoiseModelParameters;
        /// <summary>
        /// Same layout as the Rf1 dictionary, filled from the Rf2 cal files and read when the
        /// second input is selected.
        /// </summary>
        private Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> m_RFPreselRf2NoiseModelParameters;
        /// <summary>
        /// Temperature-slope tables, in plain and crusher variants for each input. Only
        /// NoiseCorrectionTempSlope is set on their entries; at the start of each CalculateDANL the
        /// chosen table's slopes are copied into the matching noise model entries.
        /// </summary>
        private Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> m_RFPreselRf1TempCoefficientParameters;
        private Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> m_RFPreselRf2TempCoefficientParameters;
        private Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> m_RFPreselRf1TempCoefficientCrusherParameters;
        private Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> m_RFPreselRf2TempCoefficientCrusherParameters;
        /// <summary>
        /// Single values, not per band: the handlers overwrite them on every non-zero row, so the
        /// last row delivered wins.
        /// </summary>
        private double m_RFPreselRf1ExcessADCNoiseDensityNPRU;
        private double m_RFPreselRf2ExcessADCNoiseDensityNPRU;
        /// <summary>
        /// Per-band detector offsets added in CalculateMarkerNoiseCorrectionFromCalFle. They are
        /// created in Init rather than in the constructor, so they are null until Init runs.
        /// </summary>
        private Dictionary<RFPreselectorBand, double> m_RFPreselQPDOffsetValuesRF1;
        private Dictionary<RFPreselectorBand, double> m_RFPreselQPDOffsetValuesRF2;
        private Dictionary<RFPreselectorBand, double> m_RFPreselRMSOffsetValuesRF1;
        private Dictionary<RFPreselectorBand, double> m_RFPreselRMSOffsetValuesRF2;
        /// <summary>
        /// Gain offset for the second input. CalculateDANL copies it into RfPreselSecondInputOffset
        /// when that input is selected and adds it, in dB, to the ADC gain term; the first input
        /// uses 0.
        /// </summary>
        private double m_rfpRf2GainOffset;

        private double m_eLONoiseDensity1NPRU;
        private double m_eLONoiseDensity2NPRU;
        /// <summary>
        /// Set in Bind; HasCrusherLO reads it, so that property needs Bind to have run first.
        /// </summary>
        private Synthesizer m_Synthesizer;

        /// <summary>
        /// Set in Bind; its FlatnessCorrections and TemperatureCorrections flags decide which
        /// per-bucket corrections feed tsys in CalculateDANL.
        /// </summary>
        private RFPreselFreqRespCompensator m_RFPreselFreqRespComp;

        #endregion Members

        #region Constructor

        /// <summary>
        /// Creates the six model and coefficient dictionaries so the cal-file handlers can add
        /// entries as soon as Bind subscribes them. The offset tables and hardware references are
        /// left for Init and Bind.
        /// </summary>
        public RFPreselNoiseCorrectionCompensator()
        {
            m_RFPreselRf1NoiseModelParameters = new Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters>();
            m_RFPreselRf2NoiseModelParameters = new Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters>();
            m_RFPreselRf1TempCoefficientParameters = new Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters>();
            m_RFPreselRf2TempCoefficientParameters = new Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters>();
            m_RFPreselRf1TempCoefficientCrusherParameters = new Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters>();
            m_RFPreselRf2TempCoefficientCrusherParameters = new Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters>();

            m_RFPreselRf1ExcessADCNoiseDensityNPRU = 0.0;
            m_RFPreselRf2ExcessADCNoiseDensityNPRU = 0.0;

            m_eLONoiseDensity1NPRU = 0.0;
            m_eLONoiseDensity2NPRU = 0.0;
        }

        #endregion Constructor

        #region Public Properties

        public double LONoiseDensity1
        {
            get
            {
                return m_eLONoiseDensity1NPRU;
            }
            set
            {
                m_eLONoiseDensity1NPRU = value;
            }
        }

        public double LONoiseDensity2
        {
            get
            {
                return m_eLONoiseDensity2NPRU;
            }
            set
            {
                m_eLONoiseDensity2NPRU = value;
            }
        }

        /// <summary>
        /// True when the synthesizer's Requires contains "Crusher". CalculateDANL reads it once to
        /// pick the temperature-coefficient table and again for every bucket to decide whether the
        /// two extra LO terms apply. Throws NullReferenceException if Bind has not set
        /// m_Synthesizer or the hardware lookup returned null.
        /// </summary>
        public bool HasCrusherLO
        {
            get
            {
                return m_Synthesizer.Requires.Contains("Crusher");
            }
        }

        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Fills the four per-band offset tables from the QPD and RMS offset cal files for both
        /// inputs. The RF1 QPD file decides which rows are loaded: for each of its indices, except
        /// 0 and rows holding kCalDefault, the band is looked up and all four files are read at
        /// that same index. Writing through the indexer replaces an existing band entry instead of
        /// throwing on duplicates.
        /// </summary>
        public void LoadOffsetValuesforNegativePolarity()
        {
            BasicCalFile eRFPreselRF1NFEOffsetQPDDetector = AlignDataFactory.Instance.GetCalFile("RFPreselRF1NFEOffsetQPDDetector") as BasicCalFile;
            BasicCalFile eRFPreselRF2NFEOffsetQPDDetector = AlignDataFactory.Instance.GetCalFile("RFPreselRF2NFEOffsetQPDDetector") as BasicCalFile;

            BasicCalFile eRFPreselRF1NFEOffsetRMSDetector = AlignDataFactory.Instance.GetCalFile("RFPreselRF1NFEOffsetRMSDetector") as BasicCalFile;
            BasicCalFile eRFPreselRF2NFEOffsetRMSDetector = AlignDataFactory.Instance.GetCalFile("RFPreselRF2NFEOffsetRMSDetector") as BasicCalFile;

            // Only the RF1 QPD file is tested for presence. When it is missing the tables stay
            // empty, and the offset lookup in CalculateMarkerNoiseCorrectionFromCalFle then throws
            // KeyNotFoundException for any band.
            if (eRFPreselRF1NFEOffsetQPDDetector != null)
            {
                int count = eRFPreselRF1NFEOffsetQPDDetector.Indices.Count;
                for (int freqNode = 0; freqNode < count; ++freqNode)
                {
                    // Index 0 is skipped, and node n maps to band position n - 1, so node 1 gives
                    // the band at position 0 and node 3 gives the band at position 2.
                    if (freqNode <= 0)
                    {
                        continue;
                    }
                    // The sentinel test applies to the RF1 QPD value only; the other three values
                    // at this index are copied whatever they hold.
                    if (eRFPreselRF1NFEOffsetQPDDetector[freqNode] == kCalDefault)
                    {
                        continue;
                    }
                    RFPreselectorBand eRFPreselBand = BandPathHashKey.GetRFPreselFilterBandPathKey(freqNode - 1);
                    m_RFPreselQPDOffsetValuesRF1[eRFPreselBand] = eRFPreselRF1NFEOffsetQPDDetector[freqNode];
                    m_RFPreselQPDOffsetValuesRF2[eRFPreselBand] = eRFPreselRF2NFEOffsetQPDDetector[freqNode];

                    m_RFPreselRMSOffsetValuesRF1[eRFPreselBand] = eRFPreselRF1NFEOffsetRMSDetector[freqNode];
                    m_RFPreselRMSOffsetValuesRF2[eRFPreselBand] = eRFPreselRF2NFEOffsetRMSDetector[freqNode];
                }
            }
        }

        /// <summary>
        /// Adds the selected input's per-band offsets into MarkerNoiseCorrection in place. The QPD
        /// offset goes to every detector slot in PeakNegative mode and the RMS offset to every slot
        /// in RMS mode; slots 1 and 2 are considered only when NumDetectors reaches 2 or 3.
        /// Example: with Detector1 PeakNegative, Detector2 RMS, NumDetectors 2, QPD offset 1.2 and
        /// RMS offset -0.3, [a, b] becomes [a + 1.2, b - 0.3]. The array must hold at least
        /// NumDetectors items, and the band must be in the tables or the lookup throws.
        /// </summary>
        public void CalculateMarkerNoiseCorrectionFromCalFle(NoiseCorrectionCompensatorParams parms, RFPreselectorBand index, double[] MarkerNoiseCorrection, bool RF1)
        {
            double nfeQPDOffset;
            double nfeRMSOffset;


            if (RF1)
            {
                nfeQPDOffset = m_RFPreselQPDOffsetValuesRF1[index];
                nfeRMSOffset = m_RFPreselRMSOffsetValuesRF1[index];
            }
            else
            {
                nfeQPDOffset = m_RFPreselQPDOffsetValuesRF2[index];
                nfeRMSOffset = m_RFPreselRMSOffsetValuesRF2[index];
            }

            // A detector has a single mode, so each slot gets at most one of the two offsets per
            // call, and slots in any other mode are left untouched.
            if (parms.Detector1 == DetectorMode.PeakNegative)
            {
                MarkerNoiseCorrection[0] = MarkerNoiseCorrection[0] + nfeQPDOffset;
            }
            if (parms.NumDetectors >= 2 && parms.Detector2 == DetectorMode.PeakNegative)
            {
                MarkerNoiseCorrection[1] = MarkerNoiseCorrection[1] + nfeQPDOffset;
            }
            if (parms.NumDetectors >= 3 && parms.Detector3 == DetectorMode.PeakNegative)
            {
                MarkerNoiseCorrection[2] = MarkerNoiseCorrection[2] + nfeQPDOffset;
            }
            if (parms.Detector1 == DetectorMode.RMS)
            {
                MarkerNoiseCorrection[0] = MarkerNoiseCorrection[0] + nfeRMSOffset;
            }
            if (parms.NumDetectors >= 2 && parms.Detector2 == DetectorMode.RMS)
            {
                MarkerNoiseCorrection[1] = MarkerNoiseCorrection[1] + nfeRMSOffset;
            }
            if (parms.NumDetectors >= 3 && parms.Detector3 == DetectorMode.RMS)
            {
                MarkerNoiseCorrection[2] = MarkerNoiseCorrection[2] + nfeRMSOffset;
            }
        }

        #endregion Public Methods

        #region Protected Methods
        #region Overrides of HardwareDependentCompensator

        /// <summary>
        /// Calls the base Bind first, then fetches the two hardware objects and subscribes one
        /// handler to each of 23 cal files: eleven for each input plus the second-input gain
        /// offset. A file the factory does not return is skipped silently, and the fields its
        /// handler would set keep their defaults. No values are read here; the model is built only
        /// from the ItemChanged events the handlers receive.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            // The as casts yield null when the hardware is absent or of another type.
            // CalculateDANL and HasCrusherLO dereference both without a check.
            m_RFPreselFreqRespComp = hwMgr.GetHardware("RFPreselFreqRespCompensator") as RFPreselFreqRespCompensator;
            m_Synthesizer = hwMgr.GetHardware("Synthesizer") as Synthesizer;

            BasicCalFile calFile;

            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2InputNoiseDensity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2InputNoiseDensityRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2BackEndNoiseDensity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2BackEndNoiseDensityRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2FlatInputNoise") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2FlatInputNoiseRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2InputNoiseSlope") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2InputNoiseSlopeRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2ExcessADCNoiseDensity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2ExcessADCNoiseDensityRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2TempAtTimeOfDANL") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2TempAtTimeOfDANLRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2TempCoefficient") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2TempCoefficientRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2TempCoefficientCrusher") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2TempCoefficientCrusherRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2LONoiseDensity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2LONoiseDensityRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2LONoiseDensity1") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2LONoiseDensity1RowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf2LONoiseDensity2") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf2LONoiseDensity2RowChanged;
            }


            // Same subscription pattern for the first input's files.
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1InputNoiseDensity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1InputNoiseDensityRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1BackEndNoiseDensity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1BackEndNoiseDensityRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1FlatInputNoise") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1FlatInputNoiseRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1InputNoiseSlope") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1InputNoiseSlopeRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1ExcessADCNoiseDensity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1ExcessADCNoiseDensityRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1TempAtTimeOfDANL") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1TempAtTimeOfDANLRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1TempCoefficient") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1TempCoefficientRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1TempCoefficientCrusher") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1TempCoefficientCrusherRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1LONoiseDensity") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1LONoiseDensityRowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1LONoiseDensity1") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1LONoiseDensity1RowChanged;
            }
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselRf1LONoiseDensity2") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselRf1LONoiseDensity2RowChanged;
            }
            // Scalar gain offset, used only when the second input is selected.
            calFile = AlignDataFactory.Instance.GetCalFile("RFPreselSecondRfGainOffset") as BasicCalFile;
            if (calFile != null)
            {
                calFile.ItemChanged += RFPreselSecondRfGainOffsetRowChanged;
            }
        }

        /// <summary>
        /// Rebuilds the four offset tables empty and reloads them, so a second Init discards the
        /// earlier offsets rather than merging with them. It must run before CalculateDANL, which
        /// reads these tables on every band change.
        /// </summary>
        public override void Init()
        {
            m_RFPreselQPDOffsetValuesRF1 = new Dictionary<RFPreselectorBand, double>();
            m_RFPreselQPDOffsetValuesRF2 = new Dictionary<RFPreselectorBand, double>();
            m_RFPreselRMSOffsetValuesRF1 = new Dictionary<RFPreselectorBand, double>();
            m_RFPreselRMSOffsetValuesRF2 = new Dictionary<RFPreselectorBand, double>();
            LoadOffsetValuesforNegativePolarity();
        }

        #endregion Overrides of HardwareDependentComponet

        #region Overrides of NoiseCorrectionCompensator

        /// <summary>
        /// Computes noise corrections for the run of buckets that starts at startIdx and has
        /// MixFreqBand 0, then passes the rest to the base implementation. Band-dependent values
        /// (model parameters, attenuation, temperature, gain, detector offsets) are recomputed only
        /// when a bucket's band differs from the previous one. Per-bucket values (flatness,
        /// temperature, frequency terms) are computed every time. All noise terms are summed in
        /// linear units, scaled, floored and converted to dB before the detector offsets are added.
        /// </summary>
        public override void CalculateDANL(NoiseCorrectionCompensatorParams parms, List<DataBucket> bucketList, SweepSegmentLookupTable segmentTable, int startIdx, bool flagError)
        {
            double Foffset = 0;
            double finalAdj = 0;
            double aifAttenAdj = 0;
            double tsys = 0;
            double tnf = 0;
            double tadc = 0;
            double tamp = 0;
            double tinSlope = 0;
            double tflatIn = 0;
            double tflatInSloped = 0;
            double tslopedIn = 0;
            double tback = 0;
            double tbackScaled = 0;
            double trfAmp = 0;
            double trfAtten = 0;
            double tel = 0;
            double torg = 0;
            double tQ = 0;
            double tIfGain = 0;
            double tQ1_squared = 0;
            double tQ2_3rd_order = 0;
            double tRF2_ELO_NoiseAtPipelineSlope = 0;
            double tRF2_SLO_NoiseAtPipelineSlope = 0;
            double tRF2_ELO_3rd_order = 0;
            double tRF2_SLO_3rd_order = 0;
            double frqRatio = 0;
            double frqLogRatio = 0;
            double tNoiseAtPipelineSlope = 0;
            double ComparedNoiseCorrection = 1;

            // An empty list returns at once; nothing is written and the base is not called.
            if (bucketList.Count < 1)
            {
                return;
            }

            // Only the preselector-specific parameter type carries the input selection, preamp
            // data and flatness queries used below, so any other type throws.
            RFPreselNoiseCorrectionCompensatorParams parameters = parms as RFPreselNoiseCorrectionCompensatorParams;
            if (parameters == null)
            {
                throw new Exception("Not a RFPreselNoiseCorrectionModelParameters");
            }

            RfPreselNoiseModelParameters hiBandParam;
            Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> tempCoefficients;
            Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> noiseParameters;
            // The temperature-coefficient table depends on both the LO type and the input, while
            // the noise table depends on the input only.
            if (HasCrusherLO)
            {
                if (parameters.RfPreselSecondInputSelected)
                {
                    tempCoefficients = m_RFPreselRf2TempCoefficientCrusherParameters;
                    noiseParameters = m_RFPreselRf2NoiseModelParameters;
                }
                else
                {
                    tempCoefficients = m_RFPreselRf1TempCoefficientCrusherParameters;
                    noiseParameters = m_RFPreselRf1NoiseModelParameters;
                }
            }
            else
            {
                if (parameters.RfPreselSecondInputSelected)
                {
                    tempCoefficients = m_RFPreselRf2TempCoefficientParameters;
                    noiseParameters = m_RFPreselRf2NoiseModelParameters;
                }
                else
                {
                    tempCoefficients = m_RFPreselRf1TempCoefficientParameters;
                    noiseParameters = m_RFPreselRf1NoiseModelParameters;
                }
            }

            // Copies every slope from the chosen coefficient table into the noise table, creating
            // a noise entry for keys that so far have only a coefficient. This changes the shared
            // dictionaries: a later call with the other LO type overwrites the slope, and keys
            // missing from the current table keep whatever slope an earlier call left.
            foreach (var entry in tempCoefficients)
            {
                if (noiseParameters.ContainsKey(entry.Key))
                {
                    hiBandParam = noiseParameters[entry.Key];
                }
                else
                {
                    hiBandParam = new RfPreselNoiseModelParameters();
                    noiseParameters.Add(entry.Key, hiBandParam);
                }

                NoiseModelParameters coefficients = entry.Value;
                hiBandParam.NoiseCorrectionTempSlope = coefficients.NoiseCorrectionTempSlope;
            }

            Dictionary<Tuple<RFPreselectorBand, bool, bool>, RfPreselNoiseModelParameters> noiseModelParameters;
            // Picks the same input-specific noise table as above and sets the inherited
            // second-input gain offset. For the first input the offset is 0, which leaves the dB
            // sum in tamp unchanged.
            if (parameters.RfPreselSecondInputSelected)
            {
                noiseModelParameters = m_RFPreselRf2NoiseModelParameters;
                RfPreselSecondInputOffset = m_rfpRf2GainOffset;
            }
            else
            {
                noiseModelParameters = m_RFPreselRf1NoiseModelParameters;
                RfPreselSecondInputOffset = 0.0;
            }

            // Index 0 carries the mechanical plus electronic attenuation correction; only that
            // element is used below.
            double[] attenCorr = CalculateAttenuationCorrection(parms);
            // The base. prefix calls the base implementation rather than the override defined
            // further down in this class.
            double[] MarkerNoise = base.CalculateMarkerNoiseCorrection(parms);
            // Keeps an untouched copy so that each band change can start again from the base
            // values before adding that band's offsets.
            double[] baseMarkerNoise = (double[])MarkerNoise.Clone();
            // Excess ADC noise counts only when IFStepGainState is false. Otherwise tnf is 0 and
            // the tadc term drops out of the sum.
            if (!parms.IFStepGainState)
            {
                if (parameters.RfPreselSecondInputSelected)
                {
                    tnf = m_RFPreselRf2ExcessADCNoiseDensityNPRU;
                }
                else
                {
                    tnf = m_RFPreselRf1ExcessADCNoiseDensityNPRU;
                }
            }
            else
            {
                tnf = 0;
            }

            // Starts from a band built from -1 so that the first bucket normally triggers the band
            // block. If a bucket carried a band equal to this one, the block would be skipped and
            // the per-band terms would keep their zero start values.
            RFPreselectorBand rfPreselBand = new RFPreselectorBand((RFPresel_BandLockEnum)(-1));
            int flatIndex = 0;
            // Read only in realtime mode, where it is replaced by the values from
            // GetIfFlatnessCorr; flatIndex walks it once across all buckets.
            double[] flatArray = new double[1024];
            double flatDelta = 0;
            bool IfCorrectionAvailable = false;

            bool realtimeMode = parms.SweptMode == AcquisitionType.Realtime;
            if (realtimeMode)
            {
                flatArray = parms.GetIfFlatnessCorr();
            }
            // Declared outside the loop so that the index where the loop stopped is known for the
            // hand-off to the base class.
            int bucketIdx;
            for (bucketIdx = startIdx; bucketIdx < bucketList.Count; bucketIdx++)
            {
                DataBucket currBucket = bucketList[bucketIdx];

                // The first bucket with a non-zero MixFreqBand ends this pass; it and all later
                // buckets are left for the base implementation.
                if(currBucket.MixFreqBand != 0)
                {
                    break;
                }

                // Runs on the first bucket and whenever the band changes. Buckets grouped by band
                // pay this cost once per group; alternating bands simply rerun it.
                if (rfPreselBand != currBucket.RfPreselFilterBand)
                {
                    rfPreselBand = currBucket.RfPreselFilterBand;

                    // Together with a negative back-end density, this value decides below whether
                    // the back-end term is folded into the flat input term.
                    ComparedNoiseCorrection = parameters.GetRFPreselFlatnessVariation(rfPreselBand);

                    // This will fill in MarkerNoise if the cal file has anything in it.
                    MarkerNoise = (double[])baseMarkerNoise.Clone();
                    // The bool argument selects the RF1 offset tables when true and the RF2 tables
                    // when false.
                    if (parameters.RfPreselSecondInputSelected)
                    {
                        // This adds the cal offsets into MarkerNoise in place. MarkerNoise is
                        // reset from the base values on every band change, so the offsets are
                        // applied once per band.
                        CalculateMarkerNoiseCorrectionFromCalFle(parms, rfPreselBand, MarkerNoise, false);
                    }
                    else
                    {
                        CalculateMarkerNoiseCorrectionFromCalFle(parms, rfPreselBand, MarkerNoise, true);
                    }

                    // Get Input Atten
                    double AifAtten = Math.Ceiling(parameters.GetAifAtten(currBucket, segmentTable));
                    double RefAifAtten = m_GainComp.ReferenceAifAttenValueInDB;
                    // AifAtten was rounded up, so 10.2 becomes 11, while the reference is
                    // truncated by the int cast, so 10.7 becomes 10. aifAttenAdj is the measured
                    // difference between those two settings.
                    aifAttenAdj = m_GainComp.GetMeasuredAifAttenValueInDB((int)AifAtten) - m_GainComp.GetMeasuredAifAttenValueInDB((int)RefAifAtten);

                    // Get Input Attenuation Correction
                    Foffset = attenCorr[0];
                    // Converts the dB attenuation correction to a linear factor for the final
                    // product: Foffset 3 gives about 1.995, and Foffset 0 gives 1.
                    torg = Math.Pow(10, Foffset / 10.0);

                    // Default to Band0
                    tQ = m_BandStopFrequencies[0];

                    // Updating Noise Parameters
                    bool preampMode = parameters.GetRFPreselPreampMode();
                    bool eAttenState = parameters.EAttenState;
                    // The key uses the bucket's band with the current preamp mode and electronic
                    // attenuator state. The direct indexer throws KeyNotFoundException if no cal
                    // row created that entry.
                    Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(rfPreselBand, preampMode, eAttenState);
                    hiBandParam = noiseModelParameters[hashKey];

                    // Loads this band's linear densities. tflatIn is reloaded on every band
                    // change, so the fold of tback below is applied once per band and never
                    // accumulates.
                    tinSlope = hiBandParam.InputNoiseDensity;
                    tback = hiBandParam.BackEndNoiseDensity;
                    tflatIn = hiBandParam.FlatInputNoiseDensity;
                    tflatInSloped = hiBandParam.SlopedInputNoiseDensity;
                    tNoiseAtPipelineSlope = hiBandParam.LONoiseDensity;
                    // The two extra LO densities are used only when HasCrusherLO is true.
                    tRF2_ELO_NoiseAtPipelineSlope = hiBandParam.LONoiseDensity1;
                    tRF2_SLO_NoiseAtPipelineSlope = hiBandParam.LONoiseDensity2;

                    // Get Temperature Correction
                    double coeff = hiBandParam.NoiseCorrectionTempSlope;
                    // The temperature correction in dB is the difference between the current
                    // temperature and the temperature stored with the cal, times the slope copied
                    // in above; frqLogRatio is its linear factor. Example: 35 against 25 with
                    // slope 0.02 gives 0.2 dB, a factor of about 1.047.
                    double Tadj = (m_FreqRespComp.CurrentTemperature - hiBandParam.TempAtNoiseCorrectionAdj) * coeff;
                    frqLogRatio = Math.Pow(10, Tadj / 10);

                    // Get Gain
                    trfAmp = m_GainComp.GetRFPreselSystemGainInDBPerPath(preampMode, eAttenState, parms.LowNoisePreampEnabled, rfPreselBand, IFTypes.NOM_BW, AIFSignalRouteConfig.DualIFConfiguration.Single, MixFreqBandRouteSelectEnum.RFBand0);

                    // Get Preamp Gain
                    trfAtten = parameters.GetRFPreselPreampGain(rfPreselBand);

                    // trfAmp is the path gain in dB, with bandwidth, IF route and mix band fixed;
                    // trfAtten is taken from GetRFPreselPreampGain. Both feed tsys and tamp per
                    // bucket. When ComparedNoiseCorrection exceeds 1 and tback is negative, tback
                    // is added into tflatIn and the scaled back-end term is zeroed for each
                    // bucket. Example: tflatIn 2.0 and tback -0.5 give tflatIn 1.5.
                    if (ComparedNoiseCorrection > 1 && tback < 0)
                    {
                        //When the noise correclation is enabled, then for the sub- Ghz band 
                        //keep the nominal value-6.5 dB + PreFilterCorrection (no digital component)
                        tflatIn += tback;
                        IfCorrectionAvailable = true;
                    }
                    else
                    {
                        // Otherwise the back-end term is scaled by the IF gain for each bucket.
                        IfCorrectionAvailable = false;
                    }
                }

                // Get Flatness Correction
                tsys = 0.0;
                // tsys starts at 0 and sums, in dB, only the corrections that the preselector
                // response compensator has enabled.
                if (m_RFPreselFreqRespComp.FlatnessCorrections) tsys += currBucket.FlatnessCorrection;

                // Get Temperature Correction
                if (m_RFPreselFreqRespComp.TemperatureCorrections) tsys += currBucket.TemperatureCorrection;

                // Subtracting the path gain makes tsys a dB value relative to that gain. Example:
                // corrections of 1.5 dB with trfAmp 20 give -18.5.
                tsys = tsys - trfAmp;

                // In realtime mode one flatness value is consumed per bucket, in bucket order and
                // without resetting at band changes. A null array skips this branch.
                if (realtimeMode && flatArray != null)
                {
                    // If we have run out of flatness correction, assume 0.
                    if (flatIndex <= flatArray.Length - 1)
                    {
                        // Past the end of the array the delta is 0, so with 1024 values the 1025th
                        // bucket and later ones get none.
                        flatDelta = flatArray[flatIndex];
                        flatIndex = flatIndex + 1;
                    }
                    else
                    {
                        flatDelta = 0.0;
                    }

                    // frqRatio here holds the IF gain in dB; it is reused for a frequency ratio
                    // further down. tamp adds the second-input offset and removes the preamp gain.
                    frqRatio = tsys + aifAttenAdj + flatDelta;
                    tamp = tsys + aifAttenAdj + flatDelta - trfAtten + RfPreselSecondInputOffset;
                }
                else
                {
                    frqRatio = tsys + aifAttenAdj;
                    tamp = tsys + aifAttenAdj - trfAtten + RfPreselSecondInputOffset;
                }

                // dB to linear: tsys -20 gives tel 0.01, and tsys 0 gives 1.
                tel = Math.Pow(10, tsys / 10.0);
                tamp = Math.Pow(10, tamp / 10.0);
                tIfGain = Math.Pow(10, frqRatio / 10.0);
                // Input noise density scaled by the linear system factor.
                tQ1_squared = tinSlope * tel;

                // When the back-end density was folded into tflatIn for this band, its IF-scaled
                // term is dropped so that it is not counted twice.
                if (IfCorrectionAvailable)
                {
                    tbackScaled = 0;
                }
                else
                {
                    tbackScaled = tback * tIfGain;
                }

                double rfFreq = Math.Max(currBucket.Frequency, 1); //Warning! 0 could zero out the entire noise object or may introduce some error.
                // tQ holds the first entry of m_BandStopFrequencies, so the sloped input term
                // grows linearly with frequency relative to it. A bucket at half of tQ gets half
                // of tflatInSloped.
                tslopedIn = tflatInSloped * (rfFreq / tQ);

                // Excess ADC noise scaled by the linear tamp gain; it is 0 whenever tnf is 0.
                tadc = tnf * tamp;

                // frqRatio becomes the frequency divided by 1e6, floored at 0.1, which caps the
                // inverse powers below. 50e6 gives 50, and 10e3 gives 0.01, which is raised to
                // 0.1, so 1/frqRatio^3 never exceeds 1000.
                frqRatio = Math.Max(currBucket.Frequency / 1e6, 0.1);

                // LO noise falls with the cube of frqRatio: at frqRatio 10 the term is a
                // thousandth of the stored density.
                tQ2_3rd_order = tNoiseAtPipelineSlope * (1 / Math.Pow(frqRatio, 3));
                // With a crusher LO, two more terms fall as 1/frqRatio and 1/frqRatio^2; at
                // frqRatio 10 they are a tenth and a hundredth of their densities. Without a
                // crusher LO both are zeroed so they add nothing.
                if (HasCrusherLO)
                {
                    tRF2_ELO_3rd_order = tRF2_ELO_NoiseAtPipelineSlope * (1 / frqRatio);
                    tRF2_SLO_3rd_order = tRF2_SLO_NoiseAtPipelineSlope * (1 / Math.Pow(frqRatio, 2));
                }
                else
                {
                    tRF2_ELO_3rd_order = 0;
                    tRF2_SLO_3rd_order = 0;
                }

                // All terms are linear and add directly; the temperature factor and then the
                // attenuation factor scale the total.
                finalAdj = tQ1_squared + tbackScaled + tflatIn + tslopedIn + tadc + tQ2_3rd_order + tRF2_ELO_3rd_order + tRF2_SLO_3rd_order;


                finalAdj = finalAdj * frqLogRatio;

                finalAdj = finalAdj * torg;

                // External mixing applies only when that compensator exists and the signal comes
                // in on the low port.
                if (m_ExtUsbComp != null && parms.SignalInput == SignalInput.LowPort)
                {
                    // A zero model result is replaced outright by the external density at this
                    // frequency.
                    if (finalAdj == 0)
                    {
                        finalAdj = m_ExtUsbComp.GetNoiseDensity_NPRU(currBucket.Frequency);
                    }
                    else
                    {
                        // Otherwise the model total minus 0.005 is divided by the external gain,
                        // taken as a linear power ratio, and the external density is added.
                        double ExtMixGain = m_ExtUsbComp.GetPreampGainAsPower(currBucket.Frequency);
                        double NoiseDensity = m_ExtUsbComp.GetNoiseDensity_NPRU(currBucket.Frequency);

                        //  Our correction code subtracts 0.005 so we don't apply this
                        //  correction to the RFMarker noise density table.  But we want
                        //  the correction for the 20dB gain loss from the external mixing
                        //  module, so we need to add the 0.005 back into our computation.

                        finalAdj = (finalAdj - 0.005) / ExtMixGain + NoiseDensity;
                    }
                }

                // The floor keeps Log10 defined for zero or negative sums. A total of 0.001
                // becomes 10*log10(0.001) - 150 = -180, and a total of 1 becomes -150.
                if (finalAdj < 0.001)
                {
                    finalAdj = 0.001;
                }
                finalAdj = 10 * Math.Log10(finalAdj) - 150;

                // Each active detector gets the same dB value plus its own per-band offset; slots
                // beyond NumDetectors are not written.
                currBucket.NoiseCorrectionForDetector1 = finalAdj + MarkerNoise[0];
                if (parms.NumDetectors >= 2)
                {
                    currBucket.NoiseCorrectionForDetector2 = finalAdj + MarkerNoise[1];
                }
                if (parms.NumDetectors >= 3)
                {
                    currBucket.NoiseCorrectionForDetector3 = finalAdj + MarkerNoise[2];
                }
            }

            // After a break, this hands the buckets from bucketIdx onward to the base
            // implementation. When the loop ran through every bucket, bucketIdx equals Count and
            // no call is made.
            if (bucketIdx < bucketList.Count - 1)
            {
                base.CalculateDANL(parms, bucketList, segmentTable, bucketIdx, flagError);
            }
        }
        #endregion Overrides of NoiseCorrectionCompensator

        /// <summary>
        /// Builds a two-element array. Element 1 holds the measured mechanical attenuation
        /// correction alone; element 0 adds the measured electronic attenuation correction when
        /// EAttenState is true. Example: mechanical 10.1 and electronic 5.05 with EAttenState true
        /// give [15.15, 10.1]; with EAttenState false both elements are 10.1.
        /// </summary>
        protected override double[] CalculateAttenuationCorrection(NoiseCorrectionCompensatorParams parms)
        {
            double[] attenCorrArray = new double[2];
            double mechAttenCorrectionValue = m_GainComp.GetRFPreselMeasuredMechAttenValueInDB(parms.MechAttenSetting);

            attenCorrArray[1] = mechAttenCorrectionValue;

            if (parms.EAttenState)
            {
                mechAttenCorrectionValue += m_GainComp.GetRFPreselMeasuredElecAttenValueInDB(parms.EAttenSetting);
            }

            attenCorrArray[0] = mechAttenCorrectionValue;

            return attenCorrArray;
        }

        /// <summary>
        /// Starts from the base result and lowers each active PeakNegative detector slot by 0.5.
        /// Slots in other modes, and slots beyond NumDetectors, are returned as the base produced
        /// them.
        /// </summary>
        protected override double[] CalculateMarkerNoiseCorrection(NoiseCorrectionCompensatorParams parms)
        {
            double[] markerNoiseCorrectionArray = base.CalculateMarkerNoiseCorrection(parms);

            if (parms.Detector1 == DetectorMode.PeakNegative)
            {
                markerNoiseCorrectionArray[0] = markerNoiseCorrectionArray[0] - 0.5;
            }

            if (parms.NumDetectors >= 2 && parms.Detector2 == DetectorMode.PeakNegative)
            {
                markerNoiseCorrectionArray[1] = markerNoiseCorrectionArray[1] - 0.5;
            }

            if (parms.NumDetectors >= 3 && parms.Detector3 == DetectorMode.PeakNegative)
            {
                markerNoiseCorrectionArray[2] = markerNoiseCorrectionArray[2] - 0.5;
            }

            return markerNoiseCorrectionArray;
        }

        #endregion Protected Methods

        #region CalFile Events
        /// <summary>
        /// Handler pattern shared by the per-band rows: index 0 is ignored, the row index is turned
        /// into a dictionary key, the entry for that key is fetched or created and added, and one
        /// field of it is set. Because entries are shared, rows from different files at the same
        /// index build up one parameter object. This handler does not test for kCalDefault, so any
        /// value is stored.
        /// </summary>
        private void RFPreselRf1InputNoiseDensityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.InputNoiseDensity = value;
        }

        /// <summary>
        /// Sets BackEndNoiseDensity on the shared first-input entry. CalculateDANL scales it by the
        /// IF gain or, for a negative value under the flatness condition, folds it into the flat
        /// input term.
        /// </summary>
        private void RFPreselRf1BackEndNoiseDensityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.BackEndNoiseDensity = value;
        }

        /// <summary>
        /// Sets FlatInputNoiseDensity, the constant term of the sum, for the first input.
        /// </summary>
        private void RFPreselRf1FlatInputNoiseRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;

            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.FlatInputNoiseDensity = value;
        }

        /// <summary>
        /// Fills SlopedInputNoiseDensity, the term that CalculateDANL scales by frequency over the
        /// first band stop frequency.
        /// </summary>
        private void RFPreselRf1InputNoiseSlopeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;

            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.SlopedInputNoiseDensity = value;
        }

        /// <summary>
        /// Stores a single value for the whole first input. The row index only needs to be
        /// non-zero, and each non-zero row overwrites the previous one.
        /// </summary>
        private void RFPreselRf1ExcessADCNoiseDensityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;

            m_RFPreselRf1ExcessADCNoiseDensityNPRU = value;
        }

        /// <summary>
        /// Stores the reference temperature that CalculateDANL subtracts from the current
        /// temperature before applying the slope.
        /// </summary>
        private void RFPreselRf1TempAtTimeOfDANLRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;

            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.TempAtNoiseCorrectionAdj = value;
        }

        /// <summary>
        /// Writes to the coefficient table, not the noise table; the value reaches the noise model
        /// only when CalculateDANL copies the slopes over. Sentinel rows are dropped, so an entry
        /// keeps its previous slope or is never created.
        /// </summary>
        private void RFPreselRf1TempCoefficientRowChanged(object sender, CalFileChangedEventArgs e)
        {

            int freqNode = e.Index;
            if (freqNode <= 0)  return;

            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }

            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1TempCoefficientParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1TempCoefficientParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1TempCoefficientParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.NoiseCorrectionTempSlope = value;
        }

        /// <summary>
        /// Same as the plain coefficient handler, but feeds the table used when HasCrusherLO is
        /// true.
        /// </summary>
        private void RFPreselRf1TempCoefficientCrusherRowChanged(object sender, CalFileChangedEventArgs e)
        {
            
            int freqNode = e.Index;
            if (freqNode <= 0)  return;

            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }

            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1TempCoefficientCrusherParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1TempCoefficientCrusherParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1TempCoefficientCrusherParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.NoiseCorrectionTempSlope = value;
        }

        /// <summary>
        /// LONoiseDensity is the cube-law LO term, applied with or without a crusher LO.
        /// </summary>
        private void RFPreselRf1LONoiseDensityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;

            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.LONoiseDensity = value;
        }

        /// <summary>
        /// LONoiseDensity1 feeds the 1/frqRatio term, which is used only with a crusher LO.
        /// </summary>
        private void RFPreselRf1LONoiseDensity1RowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;

            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.LONoiseDensity1 = value;
        }

        /// <summary>
        /// LONoiseDensity2 feeds the 1/frqRatio^2 term, which is used only with a crusher LO.
        /// </summary>
        private void RFPreselRf1LONoiseDensity2RowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;

            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf1NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf1NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf1NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.LONoiseDensity2 = value;
        }


        /// <summary>
        /// Second-input version of the input density handler. Like its first-input counterpart, it
        /// stores every value, including kCalDefault.
        /// </summary>
        private void RFPreselRf2InputNoiseDensityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.InputNoiseDensity = value;
        }

        /// <summary>
        /// Back-end density for the second input; this handler has no sentinel test either.
        /// </summary>
        private void RFPreselRf2BackEndNoiseDensityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.BackEndNoiseDensity = value;
        }

        /// <summary>
        /// Drops kCalDefault rows before touching the dictionary, so a sentinel row neither
        /// overwrites a value nor creates an entry.
        /// </summary>
        private void RFPreselRf2FlatInputNoiseRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.FlatInputNoiseDensity = value;
        }

        /// <summary>
        /// Sloped input density for the second input, with the same sentinel filtering.
        /// </summary>
        private void RFPreselRf2InputNoiseSlopeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0) {
                return;
            }

            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.SlopedInputNoiseDensity = value;
        }

        /// <summary>
        /// Single excess ADC value for the second input. As with the first input, the last non-zero
        /// row wins and kCalDefault is not filtered.
        /// </summary>
        private void RFPreselRf2ExcessADCNoiseDensityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0) {
                return;
            }

            double value = e.Value;

            m_RFPreselRf2ExcessADCNoiseDensityNPRU = value;
        }

        /// <summary>
        /// Reference temperature for the second input's temperature correction.
        /// </summary>
        private void RFPreselRf2TempAtTimeOfDANLRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.TempAtNoiseCorrectionAdj = value;
        }

        /// <summary>
        /// Plain temperature slope for the second input, copied into the noise table by
        /// CalculateDANL when no crusher LO is present.
        /// </summary>
        private void RFPreselRf2TempCoefficientRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0)  return;
            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2TempCoefficientParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2TempCoefficientParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2TempCoefficientParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.NoiseCorrectionTempSlope = value;
        }

        /// <summary>
        /// Crusher temperature slope for the second input, copied over when HasCrusherLO is true.
        /// </summary>
        private void RFPreselRf2TempCoefficientCrusherRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0) {
                return;
            }

            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2TempCoefficientCrusherParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2TempCoefficientCrusherParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2TempCoefficientCrusherParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.NoiseCorrectionTempSlope = value;
        }

        /// <summary>
        /// Cube-law LO density for the second input.
        /// </summary>
        private void RFPreselRf2LONoiseDensityRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0) {
                return;
            }

            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.LONoiseDensity = value;
        }

        /// <summary>
        /// Density for the 1/frqRatio crusher term on the second input.
        /// </summary>
        private void RFPreselRf2LONoiseDensity1RowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0) {
                return;
            }

            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.LONoiseDensity1 = value;
        }

        /// <summary>
        /// Density for the 1/frqRatio^2 crusher term on the second input.
        /// </summary>
        private void RFPreselRf2LONoiseDensity2RowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0) {
                return;
            }
            
            double value = e.Value;
            if (value == kCalDefault)
            {
                return;
            }
            Tuple<RFPreselectorBand, bool, bool> hashKey = BandPathHashKey.BuildRFPreselFilterPathHashKey(freqNode);
            RfPreselNoiseModelParameters hiBandParam;
            if (m_RFPreselRf2NoiseModelParameters.ContainsKey(hashKey))
            {
                hiBandParam = m_RFPreselRf2NoiseModelParameters[hashKey];
            }
            else
            {
                hiBandParam = new RfPreselNoiseModelParameters();
                m_RFPreselRf2NoiseModelParameters.Add(hashKey, hiBandParam);
            }

            hiBandParam.LONoiseDensity2 = value;
        }

        /// <summary>
        /// Holds one gain offset for the second input. CalculateDANL copies it into
        /// RfPreselSecondInputOffset and adds it in dB to tamp; the last non-zero row wins.
        /// </summary>
        private void RFPreselSecondRfGainOffsetRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int freqNode = e.Index;
            if (freqNode <= 0) {
                return;
            }

            double value = e.Value;

            m_rfpRf2GainOffset = value;
        }
        
        #endregion CalFile Events
    }

}
