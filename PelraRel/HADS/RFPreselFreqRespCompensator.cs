/*
 * Builds frequency-response (flatness) corrections for acquisitions that go through or around an
 * RF preselector, and computes RBand polynomial compensation for time-domain swept acquisitions.
 * Bind hooks cal-file change events that fill the temperature and slope tables, and Init loads the
 * RBand passband tables only when the preselector revision name contains "Rev0".
 * GetRFFlatnessCorrection walks the band or filter-path list, loads cal-file flatness pieces into
 * the components of a CorrectionVector, and sets temperature compensation. It then merges
 * base-class flatness where needed, caches single-band TD results and stores the composite in
 * m_RFPreselFlatness, which GetFlatnessPoint and GetCalFlatnessPoints read afterwards.
 * ComputeRBandCompensationFactors sets m_RBandIndex, which ApplyRFPreselCenteringforTDS later uses
 * to retune the preselector, so the two must be called in that order.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;

using PelraRel.Physics;

using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    /// <summary>
    /// Extends FreqRespCompensator and leans on its inherited gain compensator, temperature tables,
    /// base flatness, AC-coupling value and current temperature; the fields below add
    /// preselector-specific temperature tables, RBand polynomial data and a keyed cache of finished
    /// time-domain corrections.
    /// </summary>
    [Serializable()]
    public class RFPreselFreqRespCompensator : FreqRespCompensator
    {
        // GetRFFlatnessCorrection value needs determination on every acquisition.
        private bool m_getInputThruFlatness;

        // Radiator (RBand) related members
		private double[] m_rfpRBandBorders;
		/// <summary>
		/// m_rfpRBandBorders, m_rfpRBandRBW and m_rfpRBandCenterFreq are parallel arrays indexed by
		/// passband, filled in Init from consecutive triplets of the
		/// RFPreselRBandCompensationFactors cal file. Borders act as lower bounds in
		/// ComputeRBandIndex, and the RBW value sets the width the compensation vector is clipped
		/// to around the center frequency. Outside Rev0 each holds a single zero.
		/// </summary>
		private double[] m_rfpRBandRBW;
		private double[] m_rfpRBandCenterFreq;
		/// <summary>
		/// m_alpha0 through m_alpha4 are the per-passband coefficients of the fourth-order
		/// polynomial a0 + a1*f + a2*f^2 + a3*f^3 + a4*f^4 that ComputeRBandCompensationFactors
		/// evaluates; LoadRBandCompensationExponents fills them.
		/// </summary>
		private double[] m_alpha0;
		private double[] m_alpha1;
		private double[] m_alpha2;
		private double[] m_alpha3;
		private double[] m_alpha4;
		/// <summary>
		/// Per-passband frequency at which the polynomial is evaluated to get the normalization, so
		/// the compensation equals zero exactly there; ApplyRFPreselCenteringforTDS also tunes the
		/// preselector to this value.
		/// </summary>
		private double[] m_rfpAdjustedRBandCenterFreq;

		/// <summary>
		/// When false, GetRFFlatnessCorrection ignores any RBand factors passed to it. Init forces
		/// it true for Rev0 and false for every other revision.
		/// </summary>
		private bool m_RBandCorrectionState;
		/// <summary>
		/// Passband chosen by the last ComputeRBandCompensationFactors call. It is reset to 0 when
		/// the center frequency is out of range and left at -1 when no passband matches.
		/// </summary>
		private int m_RBandIndex;
        /// <summary>
        /// Passband count, and so the length of every RBand array on the Rev0 path; Init reads it
        /// from row 1 of RFPreselRBandNumOfPassbands.
        /// </summary>
        private int m_RBandPassbandsNumber;

        // The RF preselector used in the compensator
        private RFPreselector m_RFPreselector;

        /// <summary>
        /// RF1 and RF2 input-thru flatness lists. Both are filled together on the first
        /// mechanical-attenuation preselected call and then reused until RFFlatnessValuesRowChanged
        /// sets m_getInputThruFlatness again.
        /// </summary>
        private List<CorrectionCoefficient> m_rfPreselRF1InputThruFlatness;
        private List<CorrectionCoefficient> m_rfPreselRF2InputThruFlatness;

        // optimization
        private Hashtable m_rfpTempAtTimeOfFlatnessHT;
        private Hashtable m_rfpFlatnessTempSlopeHT;
        private Hashtable m_rfpBypassRf2TempAtTimeOfFlatnessHT;
        private Hashtable m_rfpBypassRf2FlatnessTempSlopeHT;
        /// <summary>
        /// Slope tables keyed by the RFPreselectorBand enumerated value. When a table exists for
        /// the current filter band, it takes precedence over m_rfpFlatnessTempSlopeHT.
        /// </summary>
        private Dictionary<int, Hashtable> m_drfpFlatnessTempSlopeHT;

        /// <summary>
        /// Cache of finished corrections for single-band time-domain swept acquisitions. The key
        /// includes the temperatures and slopes in effect, so a temperature change gives a new key
        /// rather than a stale hit. The cache is cleared on RFFlatness changes and on
        /// RBandCorrectionState changes.
        /// </summary>
        protected Dictionary<RFPreselFlatnessCorrectionKey, CorrectionVector> m_RFPreselFlatnessCorrections;
        protected const int RFPreselMaxNumFlatnessVecton = 2800;

        /// <summary>
        /// Composite correction last produced or fetched from cache by GetRFFlatnessCorrection.
        /// GetFlatnessPoint and GetCalFlatnessPoints read it, and it is null until the first call.
        /// </summary>
        private CorrectionVector m_RFPreselFlatness;
        
        #region Public Constructor

        /// <summary>
        /// Sets Rev0-style RBand defaults; Init replaces them once the preselector revision is
        /// known, and the RBand arrays stay null until Init runs.
        /// </summary>
        public RFPreselFreqRespCompensator()
        {
            m_rfpTempAtTimeOfFlatnessHT = new Hashtable();
            m_rfpFlatnessTempSlopeHT = new Hashtable();
            m_rfpBypassRf2TempAtTimeOfFlatnessHT = new Hashtable();
            m_rfpBypassRf2FlatnessTempSlopeHT = new Hashtable();
            m_rfPreselRF1InputThruFlatness = new List<CorrectionCoefficient>();
            m_rfPreselRF2InputThruFlatness = new List<CorrectionCoefficient>();

            m_drfpFlatnessTempSlopeHT = new Dictionary<int, Hashtable>();

            m_getInputThruFlatness = true;

            // RBand compensation variables
            m_RBandCorrectionState = true;
            m_RBandIndex = 0;
            m_RBandPassbandsNumber = 135;

            m_RFPreselFlatnessCorrections = new Dictionary<RFPreselFlatnessCorrectionKey, CorrectionVector>();
        }

        #endregion

        #region Public Properties

        public virtual bool RBandCorrectionState
        {
            get { return m_RBandCorrectionState; }
            set
            {
                // This stores the flag and drops the cached TD corrections, so it takes effect at
                // the next GetRFFlatnessCorrection call.
                if (m_RBandCorrectionState != value)
                {
                    m_RBandCorrectionState = value;
                    m_RFPreselFlatnessCorrections.Clear();
                }
            }
        }

        /// <summary>
        /// Read-only from outside; only ComputeRBandCompensationFactors changes the value.
        /// </summary>
        public virtual int RBandIndex
        {
            get { return m_RBandIndex; }
        }


        /// <summary>
        /// The latest calculated composite flatness of the RF-preselector.
        /// </summary>
        public CorrectionVector RFPreselFlatness
        {
            get { return m_RFPreselFlatness; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Bind must run before Init, because Init dereferences m_RFPreselector. Each cal file is
        /// looked up by name, and its handler is attached only when the lookup returns a file of
        /// the expected type. A missing file leaves its table empty, so the lookups that read it
        /// yield 0.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {            
            base.Bind(hwMgr);

            // Get the preselector hardware.
            m_RFPreselector = hwMgr.GetHardware("RFPreselector") as RFPreselector;

            // Monitor Calibration-file updates.
            BasicCalFile temps;

            temps = AlignDataFactory.Instance.GetCalFile("RFPreselTempAtTimeOfFlatness") as BasicCalFile;
            if (temps != null)
            {
                temps.ItemChanged += RFPreselTempAtTimeOfFlatnessRowChanged;
            }

            temps = AlignDataFactory.Instance.GetCalFile("RFPreselFlatnessTemperatureSlope") as BasicCalFile;
            if (temps != null)
            {
                temps.ItemChanged += RFPreselFlatnessTemperatureSlopeRowChanged;
            }

            temps = AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2TempAtTimeOfFlatness") as BasicCalFile;
            if (temps != null)
            {
                temps.ItemChanged += RFPreselBypassRf2TempAtTimeOfFlatnessRowChanged;
            }

            temps = AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2FlatnessTemperatureSlope") as BasicCalFile;
            if (temps != null)
            {
                temps.ItemChanged += RFPreselBypassRf2FlatnessTemperatureSlopeRowChanged;
            }

            temps = AlignDataFactory.Instance.GetCalFile("SystemTemperature") as BasicCalFile;
            if (temps != null)
            {
                temps.ItemChanged += SystemTemperatureRowChanged;
            }

            // An RFFlatness change drops both the TD correction cache and the cached RF1/RF2
            // input-thru flatness; see RFFlatnessValuesRowChanged.
            FlatnessCalFile calData = AlignDataFactory.Instance.GetCalFile("RFFlatness") as FlatnessCalFile;
            if( calData != null )
            { calData.ItemChanged += RFFlatnessValuesRowChanged; }

        }

        /// <summary>
        /// Chooses one of two configurations from the revision name. For Rev0, the passband count
        /// must come from RFPreselRBandNumOfPassbands, otherwise a FileNotFoundException is thrown.
        /// The border/RBW/center triplets and the polynomial rows are then loaded. For any other
        /// revision, every RBand array becomes a single zero and correction is off, so
        /// ComputeRBandCompensationFactors still has an element 0 to read.
        /// </summary>
        public override void Init()
        {
            base.Init();

            if (m_RFPreselector.RFPreselRevName.Contains("Rev0"))
            {
                m_RBandCorrectionState = true;
                m_RBandIndex = 0;
                m_RBandPassbandsNumber = 135;  // set to a default value, may be updated via cal. file below
                BasicCalFile tempData;

                // The direct cast throws InvalidCastException if the file is of another type; only
                // a null lookup reaches the FileNotFoundException below.
                tempData = (BasicCalFile)AlignDataFactory.Instance.GetCalFile("RFPreselRBandNumOfPassbands");
                if (tempData == null)
                {
                    throw new System.IO.FileNotFoundException("Unable to load RFPreselRBandNumOfPassbands cal file");
                }
                // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to
                // the even neighbour, so 134.5 becomes 134.
                m_RBandPassbandsNumber = Convert.ToInt32(tempData[1]);

                tempData = AlignDataFactory.Instance.GetCalFile("RFPreselRBandCompensationFactors") as BasicCalFile;
                if (tempData != null)
                {
                    // Row 0 is skipped, so passband cnt reads rows 1+3cnt, 2+3cnt and 3+3cnt; with
                    // 135 passbands the last row read is 405. If this file is absent, the three
                    // arrays keep their earlier contents.
                    int baseIndex = 1;  // skip empty index0
                    m_rfpRBandBorders = new double[m_RBandPassbandsNumber];
                    m_rfpRBandRBW = new double[m_RBandPassbandsNumber];
                    m_rfpRBandCenterFreq = new double[m_RBandPassbandsNumber];

                    for (int cnt = 0; cnt < m_RBandPassbandsNumber; cnt++)
                    {
                        m_rfpRBandBorders[cnt] = tempData[baseIndex];
                        m_rfpRBandRBW[cnt] = tempData[baseIndex + 1];
                        m_rfpRBandCenterFreq[cnt] = tempData[(baseIndex + 2)];
                        baseIndex += 3;
                    }
                }

                // Runs after m_RBandPassbandsNumber is final, because it sizes the coefficient
                // arrays from that count.
                LoadRBandCompensationExponents();
            }
            else
            {
                m_RBandCorrectionState = false;
                m_RBandIndex = 0;
                m_RBandPassbandsNumber = 0;
                // Single-element zero arrays keep index 0 valid for code that reads element 0
                // before checking any state, such as the range test in
                // ComputeRBandCompensationFactors.
                m_rfpRBandBorders = new double[1];
                m_rfpRBandRBW = new double[1];
                m_rfpRBandCenterFreq = new double[1];
                m_alpha0 = new double[1];
                m_alpha1 = new double[1];
                m_alpha2 = new double[1];
                m_alpha3 = new double[1];
                m_alpha4 = new double[1];
                m_rfpAdjustedRBandCenterFreq = new double[1];
            }

        }

        /// <summary>
        /// Returns the normalized value for a given frequency.  This returned value is in
        /// absolute dbm.  Will take the AC compensation as well as the compensation factor
        /// from the ModFreqBand enum into account when calculating this value.
        /// </summary>
        /// <param name="freq">The frequency for which the absolute flatness is returned.</param>
        /// <returns>An absolute dbm amplitude for a given frequency with flatness applied.</returns>
        public override double GetFlatnessPoint(double freq, MixFreqBandRouteSelectEnum band, bool dcCoupled, ImageShiftFrequency imageShiftType = ImageShiftFrequency.None, IFTypes ifType = IFTypes.NORMAL)
        {
            // All four terms come from m_RFPreselFlatness, so GetRFFlatnessCorrection must have
            // run first. The terms are summed in dB. For example, a flatness of 1.2, an offset of
            // 0.3, a slope term of -0.1 and a PAA delta of 0.05 give 1.45; AC coupling outside
            // RFBand0 and InvalidBand adds ACCoupling4800MHz on top.
            FreqRespUtility flatnessUtil = FreqRespUtility.Instance;
            // The image-shift type is mapped to a sweep type so that the temperature terms are
            // taken for the matching mixing mode.
            UserSweepTypeEnum SweepType = MapImageShiftTypeToSweepType(imageShiftType);
            double result;
            double tempCompOffset;
            double tempCompSlope;
            double paaCompensaton;

            // DetermineValue looks up freq among the composite entries, with the band carried
            // inside the probe coefficient.
            result = flatnessUtil.DetermineValue(m_RFPreselFlatness.CorrectionEntries, new CorrectionCoefficient(freq, (int)band), false);
            tempCompOffset = m_RFPreselFlatness.GetTemperatureOffsetCompensation(CurrentTemperature, band, PAACorrections, SweepType);
            tempCompSlope = m_RFPreselFlatness.GetTemperatureSlopeCompensation(CurrentTemperature, freq, band, PAACorrections, SweepType);
            paaCompensaton = m_RFPreselFlatness.GetDeltPAACompensation(freq, band);

            if (!dcCoupled && band != MixFreqBandRouteSelectEnum.RFBand0 && band != MixFreqBandRouteSelectEnum.InvalidBand)
            {
                result += ACCoupling4800MHz;
            }

            return result + tempCompOffset + tempCompSlope + paaCompensaton;
        }

        public override double[] GetCalFlatnessPoints(MixFreqBandRouteSelectEnum band, bool dcCoupled, ImageShiftFrequency imageShiftType = ImageShiftFrequency.None)
        {
            UserSweepTypeEnum SweepType = MapImageShiftTypeToSweepType(imageShiftType);
            // Works on ReferenceCalFileVector. The result therefore has one value per calibration
            // frequency rather than per requested point, and each value gets the same compensation
            // terms as GetFlatnessPoint.
            CorrectionPoints corrPoints = new CorrectionPoints(this.m_RFPreselFlatness.ReferenceCalFileVector, false);

            //Get an amplitude array with the amplitude values and a frequency array with the flatness frequency values in Hz
            double[] freqArray = new double[corrPoints.Frequency.Count];
            double[] ampCorrectionArray = new double[corrPoints.Amplitude.Count];
            corrPoints.Amplitude.CopyTo(ampCorrectionArray, 0);
            corrPoints.Frequency.CopyTo(freqArray, 0);

            //Interporlate the flatness for the flatness frequency values in Hz
            double[] interpolationAmpArray = new double[ampCorrectionArray.Length];
            for (int curFlatFreqIndex = 0; curFlatFreqIndex < freqArray.Length; curFlatFreqIndex++)
            {
                // Array.IndexOf returns the first index holding that frequency, so each entry
                // takes the amplitude at the first occurrence of its frequency; with distinct
                // frequencies the array is copied unchanged.
                interpolationAmpArray[curFlatFreqIndex] = ampCorrectionArray[Array.IndexOf(freqArray, freqArray[curFlatFreqIndex])];
            }

            // The offset depends only on temperature, band and sweep type, so it is computed once;
            // the slope and PAA terms vary with frequency and are computed per point below.
            double tempCompOffset = this.m_RFPreselFlatness.GetTemperatureOffsetCompensation(CurrentTemperature, band, PAACorrections, SweepType);

            double[] finalCorrectionArray = new double[freqArray.Length];
            //Add the compensatio factors to the interpolated flatness in dB Scale
            for (int curFlatFreqIndex = 0; curFlatFreqIndex < freqArray.Length; curFlatFreqIndex++)
            {
                double tempCompSlope = this.m_RFPreselFlatness.GetTemperatureSlopeCompensation(CurrentTemperature, freqArray[curFlatFreqIndex], band, PAACorrections, SweepType);
                double paaCompensaton = this.m_RFPreselFlatness.GetDeltPAACompensation(freqArray[curFlatFreqIndex], band);

                finalCorrectionArray[curFlatFreqIndex] = interpolationAmpArray[curFlatFreqIndex] + tempCompOffset + tempCompSlope + paaCompensaton;

                if (!dcCoupled && band != MixFreqBandRouteSelectEnum.RFBand0 && band != MixFreqBandRouteSelectEnum.InvalidBand)
                {
                    finalCorrectionArray[curFlatFreqIndex] += this.m_ACCoupling4800MHz;
                }
            }
            return finalCorrectionArray;
        }
        
        /// <summary>
        /// Builds the composite flatness correction for one acquisition. A non-preselected route
        /// drives the loop from bands, and a preselected route from rfFilterPaths; an empty
        /// rfFilterPaths gives zero iterations. Each RFBand0 entry adds reference, relative, thru,
        /// EAtten and coupling pieces and sets temperature compensation, and the first non-RFBand0
        /// entry ends the loop. The pieces are then combined, merged with the base-class flatness
        /// for preselected routes, cached for single-band TD sweeps and stored in
        /// m_RFPreselFlatness.
        /// </summary>
        public virtual CorrectionVector GetRFFlatnessCorrection(FlatnessSignalRouteConfig flatnessSignalRouteConfig,
                                                        IList<FreqRespBand> bands, bool[] preamps, bool[] rfPreselPreamps, ArrayList rfFilterPaths,
                                                        List<CorrectionCoefficient> rfPreselRBandCompensationFactors, AcquisitionType SweptMode, double CenterFrequency)
        {
            CorrectionVector correction = new CorrectionVector();
            RFPreselFreqRespBand prevBand = new RFPreselFreqRespBand();
            List<CorrectionCoefficient> freqRespFlatnessList = new List<CorrectionCoefficient>();
            StringBuilder bandPathHashKey = new StringBuilder();
            string attenType;
            int atten;
            bool preamp = false;

            // The attenuator type string selects which flatness table GetRFPreselFlatnessData
            // reads, and atten is the matching setting; later branches compare against "elec" to
            // pick their route.
            if (flatnessSignalRouteConfig.EAtten)
            {
                attenType = "elec";
                atten = flatnessSignalRouteConfig.EAttenSetting;
            }
            else
            {
                attenType = "mech";
                atten = flatnessSignalRouteConfig.MAttenSetting;
            }

            // RF Preselector update
            RFPreselFreqRespBand currentBand = new RFPreselFreqRespBand();  // new 09/16/15
            int bandsNum = 0;  // new 09/09/15

            // prevBand starts as a copy of the first entry, so on index 0 the trim calls see the
            // same band as both previous and current. Preselected routes with no filter paths
            // leave bandsNum at 0.
            if (!flatnessSignalRouteConfig.RfPreselected)
            {
                prevBand.CopyParameters(bands[0]);
                bandsNum = bands.Count;
            }
            else
            {
                if (rfFilterPaths.Count > 0)
                {
                    prevBand.CopyParameters((RFPreselFreqRespBand)rfFilterPaths[0]);
                    bandsNum = rfFilterPaths.Count;
                }
            }
            
            RFPreselFlatnessCorrectionKey rfPreselFlatnessCorrectionKey = null;

            FreqRespBand fgBand;
            CorrectionVector cVect;
            bool rfBand0;
            bool nonRfBand0;
            bool rfPathsCombined;

            for (int index = 0; index < bandsNum; index++)
            {
                if (index > 0)
                {
                    // prevBand takes the band handled in the previous iteration before currentBand
                    // is overwritten. TrimFlatnessData receives both, so this order must hold.
                    prevBand.CopyParameters(currentBand);
                }
                
                if (!flatnessSignalRouteConfig.RfPreselected)
                {
                    // On non-preselected routes each band sets the mixing mode, so the last band
                    // handled wins; preselected routes always report NON_SWEEPING.
                    correction.MixingModeType = bands[index].SMixingMode;
                    currentBand.CopyParameters(bands[index]);
                }
                else
                {
                    correction.MixingModeType = UserSweepTypeEnum.NON_SWEEPING;
                    currentBand.CopyParameters((RFPreselFreqRespBand)rfFilterPaths[index]);
                }


                var refCorrectionVect = correction.ReferenceComponent;
                var relativeComponent = correction.RelativeComponent;
                var cplgCorrectionVect = correction.CouplingComponent;

                var rfPreselInputThruCompnentVect = correction.RFPreselThruPathComponent;
                var rfPreselRefEAttenCorrectionVect = correction.RFPreselReferenceEAttenComponent;
                var rfPreselRelativeEAttenCorrectionVect = correction.RFPreselRelativeEAttenComponent;

                // Two consecutive entries with the same filter band, when that band's enumerated
                // value is 3, end the loop before any data for the second entry is loaded.
                if (index > 0)
                {
                    // 09/22/15 fix to overcome exceptions at TRIM_FLATNESS_DATA
                    if (prevBand.FilterBand == currentBand.FilterBand &&
                        (int)prevBand.FilterBand.EnumeratedValue == 3)
                    { break; }
                }

                // In auto front-end gain mode, rfPreselPreamps is not read here and the path key
                // comes from the gain scheduler's band-path index. Otherwise the key is built from
                // the preamp flags, attenuator type, low-band switch and ULNP state. If the
                // scheduler is null in auto mode, the explicit key is built with currentPreamp
                // still false.
                var feGainMode = flatnessSignalRouteConfig.AutoFeGainMode;
                bool currentPreamp = false;  // 06/06/05 for AGC

                if (!feGainMode)
                {
                    currentPreamp = rfPreselPreamps[index];
                }

                string hashKey;

                if (feGainMode && (m_GainScheduler != null))
                {
                    hashKey = BandPathHashKey.BuildBandPathHashKey(currentBand.FreqRespBand.MixingBand, m_GainScheduler.GetBandPathIndex(flatnessSignalRouteConfig.AutoFeGain));
                }
                else
                {
                    hashKey = BandPathHashKey.BuildBandPathHashKey(currentBand.FreqRespBand.MixingBand, preamp, currentPreamp, flatnessSignalRouteConfig.EAtten,
                                    flatnessSignalRouteConfig.LowBandSwitchOff, flatnessSignalRouteConfig.UlnpEnabled);
                }

                double relSystGTempSlope = 0;
                double refSystGain = 0;
                double systGainTempAtTimeOfFlatness = 0;
                double systGainTemp = 0;
                double refSystGTempSlope = 0;

                // Set the reference band to RBand0
                // 1200 MHz preselector feature to get AC coupling flatness
                MixFreqBandRouteSelectEnum refBand = MixFreqBandRouteSelectEnum.RFBand0;

                // ConfigureTemCompRefBandRoute replaces the RFBand0 default with the reference
                // band for the current mixing band, and the reference key, slope and gain are
                // looked up for that band.
                refBand = ConfigureTemCompRefBandRoute(currentBand.FreqRespBand.MixingBand);
                string refSystBandPathHashKey = BandPathHashKey.BuildBandPathHashKey(refBand, preamp, currentPreamp, flatnessSignalRouteConfig.EAtten,
                                                                                     flatnessSignalRouteConfig.LowBandSwitchOff, flatnessSignalRouteConfig.UlnpEnabled);
                relSystGTempSlope = m_GainComp.GetSystemGainTemperatureSlope(refSystBandPathHashKey);
                refSystGain = ConfigureRefSystGainTemp(flatnessSignalRouteConfig, currentBand.FreqRespBand.MixingBand, hashKey, refBand, currentPreamp, preamp, false);

                // TryGetValue leaves 0 when the key is absent, so a path with no calibration row
                // gets a temperature-at-flatness of 0; the same holds for the slope and
                // temperature lookups below.
                m_TempAtTimeOfFlatness.TryGetValue(refSystBandPathHashKey, out systGainTempAtTimeOfFlatness);

                // Get temperature offset
                systGainTemp = m_GainComp.GetTemperatureOfSystemGain(flatnessSignalRouteConfig, currentBand.FreqRespBand.MixingBand, currentPreamp, preamp, false);

                double tempSlope;
                m_FlatnessTempSlope.TryGetValue(hashKey, out tempSlope);

                double tempAtTimeOfFlatness;
                m_TempAtTimeOfFlatness.TryGetValue(hashKey, out tempAtTimeOfFlatness);

                double systGainTempSlope = m_GainComp.GetSystemGainTemperatureSlope(hashKey);

                // 09/09/15
                if ((bands.Count == 1) &&
                    ((SweptMode == AcquisitionType.TDSWEPT_SPECTRUM) || (SweptMode == AcquisitionType.TDSWEPT_SPECTROGRAM)))
                {
                    // Only single-band TD swept acquisitions use the cache. The key combines the
                    // route config, first preamp, mixing band, filter band, center frequency,
                    // loopback corrections and every temperature and slope value just read. On a
                    // hit, the stored vector is recorded in m_RFPreselFlatness and returned at
                    // once, without loading any flatness data.
                    rfPreselFlatnessCorrectionKey = new RFPreselFlatnessCorrectionKey(flatnessSignalRouteConfig, preamps[0],
                                    currentBand.FreqRespBand.MixingBand, preamp, false, currentBand.FilterBand, CenterFrequency,
                                    RFIOLoopbackCorrections, tempSlope, tempAtTimeOfFlatness, systGainTemp, refSystGain, systGainTempSlope, relSystGTempSlope,
                                    systGainTempAtTimeOfFlatness, m_UseHighBandCalibrator, AlignHighBandPaths);
                
                    if ( m_RFPreselFlatnessCorrections.ContainsKey(rfPreselFlatnessCorrectionKey))
                    {
                        correction = m_RFPreselFlatnessCorrections[rfPreselFlatnessCorrectionKey];
                        m_RFPreselFlatness = correction;
                        return correction;
                    }
                }

                // Preset band
                if (currentBand.FreqRespBand.MixingBand != MixFreqBandRouteSelectEnum.RFBand0)
                {
                    // Only RFBand0 entries load flatness in this loop, and the first other band
                    // stops it. When that band is UWBand1 and not the first entry, each of the six
                    // components is first passed through TrimFlatnessData against it with an empty
                    // list, and the result is appended.
                    if (index > 0 && currentBand.FreqRespBand.MixingBand == MixFreqBandRouteSelectEnum.UWBand1)
                    {
                        // 09/10/15
                        freqRespFlatnessList.Clear();

                        refCorrectionVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData(refCorrectionVect, prevBand.FreqRespBand,
                                                                freqRespFlatnessList, currentBand.FreqRespBand, true), null);

                        relativeComponent.AddCalFileEntries(FlatnessPieces.TrimFlatnessData(relativeComponent, prevBand.FreqRespBand,
                                                                    freqRespFlatnessList, currentBand.FreqRespBand, true), null);

                        cplgCorrectionVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData(cplgCorrectionVect, prevBand.FreqRespBand,
                                                                    freqRespFlatnessList, currentBand.FreqRespBand, true), null);

                        rfPreselInputThruCompnentVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData(rfPreselInputThruCompnentVect, prevBand.FreqRespBand,
                                                                    freqRespFlatnessList, currentBand.FreqRespBand, true), null);

                        rfPreselRefEAttenCorrectionVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData(rfPreselRefEAttenCorrectionVect, prevBand.FreqRespBand,
                                                                    freqRespFlatnessList, currentBand.FreqRespBand, true), null);

                        rfPreselRelativeEAttenCorrectionVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData(rfPreselRelativeEAttenCorrectionVect, prevBand.FreqRespBand,
                                                                    freqRespFlatnessList, currentBand.FreqRespBand, true), null);

                    }
                    break; //gaurd against adding correctionsEntries after the UW band
                }
                else if (currentBand.FreqRespBand.MixingBand == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    // preamp is false until an RFBand0 entry is seen and then stays true for the
                    // rest of the call, so later keys and flatness lookups use true.
                    preamp = true;
                }


                // currentPreamp is reread from rfPreselPreamps even in auto gain mode, after the
                // keys were built. The flatness lookups below therefore always use the per-entry
                // flag, and rfPreselPreamps needs at least as many entries as the loop runs.
                currentPreamp = rfPreselPreamps[index];  // 06/06/05 for AGC
                #region Get flatness data
                // Any exception here is written to debug output, which is emitted only in DEBUG
                // builds, and then swallowed. The entry keeps whatever pieces were added before
                // the throw, and the loop continues.
                try
                {
                    // Three routes follow: non-preselected with electronic attenuation,
                    // preselected with electronic attenuation, and mechanical attenuation whether
                    // preselected or not.
                    if (!flatnessSignalRouteConfig.RfPreselected && attenType.CompareTo("elec") == 0)
                    {
                        // Reference comes from the electronic table at the configured setting and
                        // relative comes from the mechanical table at MAttenSetting, both with
                        // filter path 0. Neither passes through TrimFlatnessData or a non-zero
                        // check, so the entries are appended exactly as read.
                        refCorrectionVect.AddCalFileEntries(GetRFPreselFlatnessData(attenType, false, currentPreamp, false,  // no DC coupling
                                                                flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, atten,
                                                                true, false, new RFPreselectorBand(0), IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled), null);

                        relativeComponent.AddCalFileEntries(GetRFPreselFlatnessData("mech", true, currentPreamp, false,     // no DC coupling
                                                                flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, flatnessSignalRouteConfig.MAttenSetting,
                                                                true, false, new RFPreselectorBand(0), IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled), null);
                    }
                    else
                    {
                        if (attenType.CompareTo("elec") == 0)
                        {
                            // RFPresel input thru case, so only apply the Rf2 (or Rf1) input thru flatess.
                            freqRespFlatnessList.Clear();
                            // The thru-path piece is read at atten 0 from the wideband input and
                            // added only if some value is non-zero. VectorIsNonZero keeps an
                            // all-zero table out of the component.
                            freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, false, false, false,
                                                                flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, 0, // atten = 0
                                                                flatnessSignalRouteConfig.RfPreselSecondInputSelected, true, new RFPreselectorBand(RFPresel_BandLockEnum.FROM_WIDEBAND_INPUT), 
                                                                IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));

                            if (FlatnessPieces.VectorIsNonZero(freqRespFlatnessList))
                            {
                                rfPreselInputThruCompnentVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData
                                                                (rfPreselInputThruCompnentVect, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true), null);
                            }

                            // RFPreselReferenceEAtten case - no DC coupling, 4800 MHz coupling
                            freqRespFlatnessList.Clear();
                            // The reference piece uses the fixed atten argument 99 together with
                            // the current filter band and the second-input flag.
                            freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, false, currentPreamp, false,
                                                                flatnessSignalRouteConfig.LowBandSwitchOff,  false, (int)currentBand.FreqRespBand.MixingBand, 99,
                                                                flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, currentBand.FilterBand, 
                                                                IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));

                            if (FlatnessPieces.VectorIsNonZero(freqRespFlatnessList))
                            {
                                refCorrectionVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData
                                                                (refCorrectionVect, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true), null);
                            }

                            if (currentBand.FilterBand != RFPresel_BandLockEnum.FROM_WIDEBAND_INPUT)
                            {
                                // RFPreselRelativeEAtten - no DC coupling
                                freqRespFlatnessList.Clear();
                                freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, false, currentPreamp, false,
                                                                flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, flatnessSignalRouteConfig.EAttenSetting,
                                                                flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, currentBand.FilterBand,
                                                                IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));

                                if (FlatnessPieces.VectorIsNonZero(freqRespFlatnessList))
                                {
                                    rfPreselRelativeEAttenCorrectionVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData
                                                                (rfPreselRelativeEAttenCorrectionVect, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true), null);
                                }
                            }

                            // RFPreselRelAtten - no DC coupling and 4800 MHz coupling
                            freqRespFlatnessList.Clear();
                            // This mechanical relative piece is read even though attenuation is
                            // electronic. It lands in relativeComponent, while the EAtten relative
                            // piece above lands in rfPreselRelativeEAttenCorrectionVect.
                            freqRespFlatnessList.AddRange(GetRFPreselFlatnessData("mech", preamp, currentPreamp, false,    // 6/8/17 changes_for_ulnp_1000040_release:  Enabled UlnpEnabled
                                                            flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, flatnessSignalRouteConfig.MAttenSetting,
                                                            flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, currentBand.FilterBand,
                                                            IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));

                            if (FlatnessPieces.VectorIsNonZero(freqRespFlatnessList))
                            {
                                relativeComponent.AddCalFileEntries(FlatnessPieces.TrimFlatnessData
                                                                (relativeComponent, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true), null);
                            }
                        }
                        else
                        {
                            // RFPreselSecondInput enabled and that is a preselector path. RFP IO switch set to RF2 input.
                            if (flatnessSignalRouteConfig.RfPreselected)
                            {
                                // This flatness is constant for every acquisition, so no need to re-calculate it every time
                                if (m_getInputThruFlatness)
                                {
                                    // RFPresel input thru case, only apply the Rf2 or Rf1 input thru flatness
                                    m_rfPreselRF2InputThruFlatness.Clear();
                                    // with JA_NPR_LOOPBACK_FIX - updated last two varaible to OptionPresel_Only and FROM_WIDEBAND_INPUT
                                    m_rfPreselRF2InputThruFlatness.AddRange(GetRFPreselFlatnessData(attenType, preamp, false, false,
                                                                            flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, 10, // atten=10
                                                                            true, true, new RFPreselectorBand(RFPresel_BandLockEnum.FROM_WIDEBAND_INPUT), IFTypes.NORMAL,
                                                                            flatnessSignalRouteConfig.UlnpEnabled));


                                    m_rfPreselRF1InputThruFlatness.Clear();
                                    m_rfPreselRF1InputThruFlatness.AddRange(GetRFPreselFlatnessData(attenType, preamp, false, false,  // no DC coupling
                                                                            flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, 10, // atten=10
                                                                            false, true, new RFPreselectorBand(RFPresel_BandLockEnum.FROM_WIDEBAND_INPUT), IFTypes.NORMAL,
                                                                            flatnessSignalRouteConfig.UlnpEnabled));

                                    // RF1 and RF2 are both loaded in one pass at atten 10, so
                                    // switching inputs between calls needs no reload; only
                                    // RFFlatnessValuesRowChanged triggers a reload.
                                    m_getInputThruFlatness = false;
                                }
                                freqRespFlatnessList.Clear();
                                // The cached list for the selected input is copied into the
                                // working list, so the later Clear calls never empty the cache.
                                if (flatnessSignalRouteConfig.RfPreselSecondInputSelected)
                                {
                                    freqRespFlatnessList.AddRange(m_rfPreselRF2InputThruFlatness);
                                }
                                else
                                {
                                    freqRespFlatnessList.AddRange(m_rfPreselRF1InputThruFlatness);
                                }

                                if (FlatnessPieces.VectorIsNonZero(freqRespFlatnessList))
                                {
                                    rfPreselInputThruCompnentVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData
                                                                                        (rfPreselInputThruCompnentVect, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true), null);
                                }
                            }

                            // RFPreset Reference EAtten - no DC and 4800 MHz coupling - preamp = rfPreselPreamps[index], atten = 99
                            freqRespFlatnessList.Clear();
                            if (flatnessSignalRouteConfig.RfPreselected)
                            {
                                freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, preamp, currentPreamp, false,
                                                                flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, 99,
                                                                flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, currentBand.FilterBand,
                                                                IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));
                            }
                            else
                            {
                                freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, preamp, currentPreamp, false,
                                                                flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, 99,
                                                                flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, new RFPreselectorBand(0),
                                                                IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));
                            }

                            // In TD swept modes, RemoveOverlapRegionCorrection zeroes points
                            // outside a fixed window for filter path 5 before trimming; other
                            // filter paths pass through unchanged.
                            if ((SweptMode == AcquisitionType.TDSWEPT_SPECTRUM) || (SweptMode == AcquisitionType.TDSWEPT_SPECTROGRAM))
                            {
                                RemoveOverlapRegionCorrection(freqRespFlatnessList, currentBand.FilterBand);
                            }

                            // Here the trimmed list replaces the working list and is added if it
                            // is non-empty. The other pieces are instead gated by VectorIsNonZero
                            // on the untrimmed list.
                            freqRespFlatnessList = FlatnessPieces.TrimFlatnessData(refCorrectionVect, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true);
                            if (freqRespFlatnessList.Count > 0)
                            {
                                refCorrectionVect.AddCalFileEntries(freqRespFlatnessList, null);
                            }

                            // RFPreset RelAtten - no DC and 4800 MHz coupling - preamp = rfPreselPreamps[index], atten = atten = flatnessSignalRouteConfig.EAttenSetting
                            freqRespFlatnessList.Clear();
                            if (flatnessSignalRouteConfig.RfPreselected)
                            {
                                freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, preamp, currentPreamp, false,
                                                                flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, atten,
                                                                flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, currentBand.FilterBand,
                                                                IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));
                            }
                            else
                            {
                                freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, preamp, currentPreamp, false,
                                                                flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, atten,
                                                                flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, new RFPreselectorBand(0),
                                                                IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));
                            }

                            // The relative piece is added only if non-zero, and overlap removal
                            // runs after that check, so the check always sees the full list.
                            if (FlatnessPieces.VectorIsNonZero(freqRespFlatnessList))
                            {
                                if ((SweptMode == AcquisitionType.TDSWEPT_SPECTRUM) || (SweptMode == AcquisitionType.TDSWEPT_SPECTROGRAM))
                                {
                                    RemoveOverlapRegionCorrection(freqRespFlatnessList, currentBand.FilterBand);
                                }

                                relativeComponent.AddCalFileEntries(FlatnessPieces.TrimFlatnessData
                                                                (relativeComponent, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true), null);
                            }
                        }
                    }

                    // AC coupling reads the table with atten argument 98 and the ac flag set; DC
                    // coupling uses 97 with the flag cleared. Both results go to the coupling
                    // component, and overlap removal applies in TD swept modes.
                    if (!flatnessSignalRouteConfig.DCCoupling)
                    {
                        freqRespFlatnessList.Clear();
                        if (flatnessSignalRouteConfig.RfPreselected)
                        {
                            freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, preamp, currentPreamp, !flatnessSignalRouteConfig.DCCoupling,
                                                            flatnessSignalRouteConfig.LowBandSwitchOff,  false, (int)currentBand.FreqRespBand.MixingBand, 98,
                                                            flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, currentBand.FilterBand,
                                                            IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));
                        }
                        else
                        {
                            freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, preamp, currentPreamp, !flatnessSignalRouteConfig.DCCoupling,
                                                            flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, 98,
                                                            flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, new RFPreselectorBand(0),
                                                            IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));
                        }

                        if (FlatnessPieces.VectorIsNonZero(freqRespFlatnessList))
                        {
                            if ((SweptMode == AcquisitionType.TDSWEPT_SPECTRUM) || (SweptMode == AcquisitionType.TDSWEPT_SPECTROGRAM))
                            {
                                RemoveOverlapRegionCorrection(freqRespFlatnessList, currentBand.FilterBand);
                            }
                            cplgCorrectionVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData(cplgCorrectionVect, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true), null);
                        }
                    }
                    else
                    {
                        freqRespFlatnessList.Clear();
                        if (flatnessSignalRouteConfig.RfPreselected)
                        {
                            freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, preamp, currentPreamp, !flatnessSignalRouteConfig.DCCoupling,
                                                            flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, 97,
                                                            flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, currentBand.FilterBand,
                                                            IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));
                        }
                        else
                        {
                            freqRespFlatnessList.AddRange(GetRFPreselFlatnessData(attenType, preamp, currentPreamp, !flatnessSignalRouteConfig.DCCoupling,
                                                            flatnessSignalRouteConfig.LowBandSwitchOff, false, (int)currentBand.FreqRespBand.MixingBand, 97,
                                                            flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.RfPreselected, new RFPreselectorBand(0), 
                                                            IFTypes.NORMAL, flatnessSignalRouteConfig.UlnpEnabled));
                        }

                        if (FlatnessPieces.VectorIsNonZero(freqRespFlatnessList))
                        {
                            if ((SweptMode == AcquisitionType.TDSWEPT_SPECTRUM) || (SweptMode == AcquisitionType.TDSWEPT_SPECTROGRAM))
                            {
                                RemoveOverlapRegionCorrection(freqRespFlatnessList, currentBand.FilterBand);
                            }
                            cplgCorrectionVect.AddCalFileEntries(FlatnessPieces.TrimFlatnessData(cplgCorrectionVect, prevBand.FreqRespBand, freqRespFlatnessList, currentBand.FreqRespBand, true), null);
                        }
                    }

                    // correct the RF preselector temperature compensation if the system determined it
                    // was 30 c and the module was actually at another temperature.

                    var tempMixFreqBandRouteSelEnum = MixFreqBandRouteSelectEnum.RFBand0;   // 6/8/17 changes_for_ulnp_1000040_release: previous to this one was invalid band

                    // This key depends only on attenuation type, second-input selection and ULNP
                    // state. It sets relSystGTempSlope for the preselected case, and the bypass
                    // case below overwrites it.
                    string rfPreSelFeModulePathSystemTempHashKey = BandPathHashKey.BuildRFPreselInputPathHashKey(flatnessSignalRouteConfig.EAtten, flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.UlnpEnabled);

                    relSystGTempSlope = m_GainComp.GetRFPreselSystemGainTemperatureSlope(rfPreSelFeModulePathSystemTempHashKey, currentBand.FilterBand);

                    if (flatnessSignalRouteConfig.RfPreselected)
                    {
                        // RFPreselInput and entire app cases.   In these two cases using RFPresel input.
                        // Since temperature sensors are on RF PWRDIV1, and the bulk of the gain/flatness
                        // is there, we are using the PWRDIV to get the temperature.

                        string rfPreSelInputPathHashKey = BandPathHashKey.BuildRFPreselInputPathHashKey(flatnessSignalRouteConfig.EAtten, flatnessSignalRouteConfig.RfPreselSecondInputSelected, flatnessSignalRouteConfig.UlnpEnabled);
                        // This writes to the route config, so later iterations of this call see
                        // LowBandSwitchOff as false, including in their path keys and flatness
                        // lookups.
                        flatnessSignalRouteConfig.LowBandSwitchOff = false;  // 06/06/05 for AGC

                        refSystGain = m_GainComp.GetTemperatureOfSystemGain(flatnessSignalRouteConfig, tempMixFreqBandRouteSelEnum, false, preamp, false);
                        systGainTempAtTimeOfFlatness = Convert.ToDouble(m_rfpTempAtTimeOfFlatnessHT[rfPreSelInputPathHashKey]);

                        systGainTemp = refSystGain;
                        // The per-filter-band table wins when one exists for the current filter
                        // band. A missing path key inside it still reads as 0, with no fallback to
                        // the general table.
                        if ((m_drfpFlatnessTempSlopeHT.ContainsKey((int)currentBand.FilterBand.EnumeratedValue)) == true)
                        {
                            // new temp comp in V2.15.4b.7
                            tempSlope = Convert.ToDouble(m_drfpFlatnessTempSlopeHT[(int)currentBand.FilterBand.EnumeratedValue][rfPreSelInputPathHashKey]);
                        }
                        else
                        {
                            tempSlope = Convert.ToDouble(m_rfpFlatnessTempSlopeHT[rfPreSelInputPathHashKey]);
                        }
                        tempAtTimeOfFlatness = Convert.ToDouble(m_rfpTempAtTimeOfFlatnessHT[rfPreSelInputPathHashKey]);

                        refSystGTempSlope = Convert.ToDouble(m_GainComp.GetRFPreselSystemGainTemperatureSlope(rfPreSelInputPathHashKey, currentBand.FilterBand));

                        // Configure temperature compensation
                        ConfigureTemperatureCompensation(correction, tempSlope, tempAtTimeOfFlatness,
                                systGainTemp, refSystGain, refSystGTempSlope, relSystGTempSlope,
                                systGainTempAtTimeOfFlatness, currentBand.FreqRespBand.MixingBand, flatnessSignalRouteConfig.Presel,
                                currentPreamp, flatnessSignalRouteConfig.LowBandSwitchOff, flatnessSignalRouteConfig.UlnpEnabled);
                    }
                    else if (!flatnessSignalRouteConfig.RfPreselected && flatnessSignalRouteConfig.RfPreselSecondInputSelected)
                    {
                        // RFPreselector bypass is case.  Use the remote temperature sensors to compensate for Input
                        // thru path flatness which are located at the preselector and add the preselector to the
                        // RFPresel R Band PWRDIV2 (gain/flatness born there)

                        string rfPreSelInputPathHashKey = BandPathHashKey.BuildBandPathHashKey(tempMixFreqBandRouteSelEnum, preamp, currentPreamp, flatnessSignalRouteConfig.EAtten, false, false);
                        // The bypass-on-RF2 case keys its tables with the RFBand0 band-path hash,
                        // with low-band switch and ULNP off.
                        relSystGTempSlope = m_GainComp.GetRFPreselBypassRf2SystemGainTemperatureSlope(rfPreSelInputPathHashKey);

                        flatnessSignalRouteConfig.LowBandSwitchOff = false;  // 06/06/05 for AGC

                        refSystGain = m_GainComp.GetTemperatureOfSystemGain(flatnessSignalRouteConfig, tempMixFreqBandRouteSelEnum, currentPreamp, preamp, false);

                        systGainTempAtTimeOfFlatness = Convert.ToDouble(m_rfpBypassRf2TempAtTimeOfFlatnessHT[rfPreSelInputPathHashKey]);

                        // Configure temperature compensation
                        ConfigureTemperatureCompensation(correction, Convert.ToDouble(m_rfpBypassRf2FlatnessTempSlopeHT[rfPreSelInputPathHashKey]),
                                                        Convert.ToDouble(m_rfpBypassRf2TempAtTimeOfFlatnessHT[rfPreSelInputPathHashKey]),
                                                        Convert.ToDouble(m_GainComp.GetTemperatureOfSystemGain(flatnessSignalRouteConfig, tempMixFreqBandRouteSelEnum, currentPreamp, preamp, false)), 
                                                        refSystGain, Convert.ToDouble(m_GainComp.GetRFPreselBypassRf2SystemGainTemperatureSlope(rfPreSelInputPathHashKey)),
                                                        relSystGTempSlope, systGainTempAtTimeOfFlatness, tempMixFreqBandRouteSelEnum, preamp, currentPreamp,
                                                        false, flatnessSignalRouteConfig.UlnpEnabled);
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine("GetRFFlatnessCorrection error:");
                    Debug.WriteLine(e.Message);
                }
                #endregion
            }

            // Tweak the correction vectors to fit their associated bands
            if (rfPreselRBandCompensationFactors.Count != 0 && m_RBandCorrectionState == true)
            {
                // RBand factors are applied only when some were supplied and the state is on;
                // ParseRFPreselCalFileVector hands them to the correction's radiated-path setter.
                ParseRFPreselCalFileVector(correction, rfPreselRBandCompensationFactors, FlatnessCorrFactors.RFPreselRBandCompensationData);
            }
            // Combines the component vectors filled above into the composite correction; this runs
            // even when the loop added nothing.
            correction.CreateRFPreselFlatnessCorrection();

            // Band0 should be moved to the front if there's a RFPreselMonoAlign range.
            // This is done here instead of in the above since it's possible to
            // have a RFPreselMonoAlign range in the middle of an over-the-band sweep.
            // In this case we would want the Band0 corrections to be put in the sweep
            // correctly and it would also be possible to get a duplicate Band0
            // in the middle of an over-the-band sweep.  That case should be rare, but
            // isn't totally impossible.
            fgBand = new FreqRespBand();
            cVect = new CorrectionVector();

            // Scans every requested band, not only those handled by the loop, to see whether
            // RFBand0 and other bands are mixed in this request.
            bandsNum = bands.Count;
            rfBand0 = false;
            nonRfBand0 = false;
            rfPathsCombined = false;
            for (int index = 0; index < bandsNum; index++)
            {
                fgBand.CopyParameters(bands[index]);
                if (fgBand.MixingBand == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    rfBand0 = true;
                }
                else
                {
                    nonRfBand0 = true;
                }
            }
            rfPathsCombined = rfBand0 && nonRfBand0;

            // For a preselected mix of RFBand0 and other bands, the base class builds its own
            // flatness. That flatness is trimmed to start at the last loop band, and its entries
            // and temperature compensation are appended to this correction.
            if (flatnessSignalRouteConfig.RfPreselected && rfPathsCombined)
            {
                base.GetRFFlatnessCorrection(flatnessSignalRouteConfig, bands, preamps);
                cVect = Flatness;

                int matchIndex = 0;
                for (int index = 0; index < cVect.FrequencyList.Count; index++)
                {
                    // currentBand still holds the last entry the loop handled, so its Start is the
                    // cut point. Every base point below it is counted; with ascending frequencies
                    // 1, 2, 3, 4 GHz and Start 2.5 GHz, matchIndex is 2, and the first two points
                    // are removed.
                    if (cVect.FrequencyList[index] < currentBand.FreqRespBand.Start)
                        matchIndex++;
                }
                cVect.RemoveCorrectionPointRange(0, matchIndex);

                // The base RFBand0 temperature compensation is dropped before merging, so this
                // correction keeps its own entry for that key.
                int hashKey = BandPathHashKey.BuildMixingModePathHashKey(MixFreqBandRouteSelectEnum.RFBand0, UserSweepTypeEnum.NON_SWEEPING);

                if (cVect.TempCompensation.ContainsKey(hashKey))
                {
                    cVect.TempCompensation.Remove(hashKey);
                }
                correction.AppendFrequencyList(cVect.CorrectionEntries);
                foreach (KeyValuePair<int, TemperatureCompensation> pair in cVect.TempCompensation)
                {
                    // Dictionary.Add throws on a key already present. This code sits outside the
                    // try block, so such an exception reaches the caller.
                    correction.TempCompensation.Add(pair.Key, pair.Value);
                }
            }
            else if (flatnessSignalRouteConfig.RfPreselected && nonRfBand0)
            {
                // A preselected request without RFBand0 takes the base-class flatness whole,
                // discarding everything built above.
                base.GetRFFlatnessCorrection(flatnessSignalRouteConfig, bands, preamps);
                correction = Flatness;
            }

            // 09/07/15 Save time while TD acquisition
            if ((bands.Count == 1) && (rfPreselFlatnessCorrectionKey != null) &&
                ((SweptMode == AcquisitionType.TDSWEPT_SPECTRUM) || (SweptMode == AcquisitionType.TDSWEPT_SPECTROGRAM)))
            {
                // The cache is dropped whole once it holds RFPreselMaxNumFlatnessVecton (2800)
                // entries; it never evicts single entries. The key is null when the loop above
                // did not run, and nothing is stored then.
                if ( m_RFPreselFlatnessCorrections.Count >= RFPreselMaxNumFlatnessVecton)
                {
                    m_RFPreselFlatnessCorrections.Clear();
                }
            
                // The key is null when the loop did not run, and the enclosing test then skips
                // storing. After a clear at the limit, the new vector becomes the first entry.
                if ( !m_RFPreselFlatnessCorrections.ContainsKey(rfPreselFlatnessCorrectionKey))
                {
                    m_RFPreselFlatnessCorrections.Add(rfPreselFlatnessCorrectionKey, correction);
                }
            }

            // Stored for GetFlatnessPoint and GetCalFlatnessPoints, which read this field rather
            // than the return value.
            m_RFPreselFlatness = correction;

            return correction;
        }

        /// <summary>
        /// Wraps a single frequency into one-element lists with Start equal to Stop. Both bands and
        /// rfFilterPaths are filled, so either routing works, and the frequency is also passed as
        /// CenterFrequency for the cache key.
        /// </summary>
        public virtual CorrectionVector GetRFFlatnessCorrection(FlatnessSignalRouteConfig flatnessSignalRouteConfig,
                                                            bool preamp, bool rfPreselPreamp, double frequency, MixFreqBandRouteSelectEnum band, 
                                                            List<CorrectionCoefficient> rfPreselRBandCompensationFactors, AcquisitionType SweptMode)
        {
            IList<FreqRespBand> bands = new List<FreqRespBand>();
            bool[] preamps = new bool[1];
            bool[] rfPreselPreamps = new bool[1];
            ArrayList rfFilterPaths = new ArrayList();

            bands.Add(new FreqRespBand(band, frequency, frequency));
            preamps[0] = preamp;
            rfPreselPreamps[0] = rfPreselPreamp;

            rfFilterPaths.Add(new RFPreselFreqRespBand(new RFPreselectorBand(
                                                        flatnessSignalRouteConfig.RfPreselFilterPath), band, frequency, frequency));

            return GetRFFlatnessCorrection(flatnessSignalRouteConfig, bands, preamps, rfPreselPreamps, rfFilterPaths,
                                            rfPreselRBandCompensationFactors, SweptMode, frequency);
        }

        /// <summary>
        /// Load a cal file vector and use it to populate the necessary parts
        /// of a correction vector.  Each cal file vector is composed of leading
        /// and training triplets that surround the actual data of interest.  
        /// The data of interest consists of another set of triplets that contain
        /// a frequency and its associated flatness value.
        /// </summary>
        /// <param name="correction">The correction vector to modify.</param>
        /// <param name="list">The cal file vector to parse.</param>
        /// <param name="flatnessType">One of several cases indicating what type of data to parse.</param>
        public void ParseRFPreselCalFileVector(CorrectionVector correction, List<CorrectionCoefficient> list, FlatnessCorrFactors flatnessType)
        {
            // Does no parsing itself: an empty list returns at once, the RBand type is handed to
            // SetAsRFPreselRadiatedPathCorrections, and every other flatness type leaves the
            // vector unchanged.
            if (list.Count == 0)
            {
                return;
            }

            switch (flatnessType)
            {
                case FlatnessCorrFactors.RFPreselRBandCompensationData:
                    correction.SetAsRFPreselRadiatedPathCorrections(list);
                    break;
                default:
                    break;
            }
        }

        // 09/10/15 added control for max number of RBand states - 135
        public List<CorrectionCoefficient> ComputeRBandCompensationFactors(double CenterFreq, double Span, int FFTSize)
        {
            // Produces a polynomial compensation curve on the FFT bin grid. A center outside the
            // first border to 1 GHz resets the index to 0 and returns empty, and no passband match
            // leaves the index at -1 with an empty result. Otherwise the curve spans 80% of the
            // span, clipped to the passband RBW, padded with five points before and five after.
            List<CorrectionCoefficient> correctionFactors = new List<CorrectionCoefficient>();

            // Check for a valid frequency limit
            if (CenterFreq < m_rfpRBandBorders[0] || CenterFreq > 1.0E9)
            {
                m_RBandIndex = 0;  // because of a bug - 01/09/15
                return correctionFactors;
            }

            // Span 1 MHz with FFTSize 1000 gives a bin width of 1 kHz; an FFTSize of 0 yields an
            // infinite width.
            double binWidth = Span / FFTSize;

            // Track the proper RBandIndex
            m_RBandIndex = ComputeRBandIndex(CenterFreq);
            if (m_RBandIndex == -1)
            {
                return correctionFactors;
            }

            double frequency;
            double correction = 0.0;

            // A center of 500 MHz and a span of 1 MHz give 499.6 to 500.4 MHz. With an RBW of 200
            // kHz, the RBand window is 499.9 to 500.1 MHz, and the clipping below narrows the
            // range to that window.
            double startTDSFrequency = CenterFreq - (Span * 0.8) / 2;
            double stopTDSFrequency = CenterFreq + (Span * 0.8) / 2;

            double startRBandFrequency = CenterFreq - (m_rfpRBandRBW[m_RBandIndex] / 2);
            double stopRBandFrequency = CenterFreq + (m_rfpRBandRBW[m_RBandIndex] / 2);

            if (startTDSFrequency < startRBandFrequency)
            {
                startTDSFrequency = startRBandFrequency; // align with the start of RBand fromulation
            }
            if (stopTDSFrequency > stopRBandFrequency)
            {
                stopTDSFrequency = stopRBandFrequency; // align with the end of RBand fromulation
            }

            frequency = startTDSFrequency; // horizontal position in the correction-vector

            // compute the normalization to apply to the compensation curve
            double normFactor = m_alpha0[m_RBandIndex] +
                                (m_alpha1[m_RBandIndex] * m_rfpAdjustedRBandCenterFreq[m_RBandIndex]) +
                                (m_alpha2[m_RBandIndex] * Math.Pow(m_rfpAdjustedRBandCenterFreq[m_RBandIndex], 2.0)) +
                                (m_alpha3[m_RBandIndex] * Math.Pow(m_rfpAdjustedRBandCenterFreq[m_RBandIndex], 3.0)) +
                                (m_alpha4[m_RBandIndex] * Math.Pow(m_rfpAdjustedRBandCenterFreq[m_RBandIndex], 4.0));

            // Add the steadying frequency values a little bit before the vector start and after the vector end
            for (int x = 5; x > 0; x--)
            {
                // The padding points sit 5 down to 1 bins below the start, and all carry the value
                // at the start frequency. Each value is normFactor minus the polynomial, where
                // normFactor is the polynomial at the adjusted center, so the curve is 0 at that
                // center.
                frequency = startTDSFrequency - ((binWidth) * x);

                // Get the values using the exponent
                correction = m_alpha0[m_RBandIndex] +
                                  (m_alpha1[m_RBandIndex] * startTDSFrequency) + (m_alpha2[m_RBandIndex] * Math.Pow(startTDSFrequency, 2.0)) + (m_alpha3[m_RBandIndex] * Math.Pow(startTDSFrequency, 3.0)) +
                                  (m_alpha4[m_RBandIndex] * Math.Pow(startTDSFrequency, 4.0));
                correction = normFactor - correction;
                // Add to the collection
                correctionFactors.Add(new CorrectionCoefficient(frequency, correction, 0));
            }

            // The start point repeats the value just computed for the padding, because both are
            // evaluated at startTDSFrequency.
            correctionFactors.Add(new CorrectionCoefficient(startTDSFrequency, correction, 0));  // start point

            var rBandVectorPoint= 1;
            // frequency enters this loop one bin below the start, so it runs at least once. It
            // adds start + k bins for k = 1, 2, …, and the first point past stopTDSFrequency is
            // also added before the test fails.
            while (frequency <= stopTDSFrequency)
            {
                frequency = startTDSFrequency + (binWidth * rBandVectorPoint);
                // Get the values using the exponent
                correction = m_alpha0[m_RBandIndex] +
                                  (m_alpha1[m_RBandIndex] * frequency) + (m_alpha2[m_RBandIndex] * Math.Pow(frequency, 2.0)) + (m_alpha3[m_RBandIndex] * Math.Pow(frequency, 3.0)) +
                                  (m_alpha4[m_RBandIndex] * Math.Pow(frequency, 4.0));
                correction = normFactor - correction;
                // Add to the collection
                correctionFactors.Add(new CorrectionCoefficient(frequency, correction, 0));
                rBandVectorPoint++;
            }

            // Add steadying corrections after the vector is done.
            for (int x = 1; x < 6; x++)
            {
                // frequency accumulates, so the trailing points sit 1, 3, 6, 10 and 15 bins beyond
                // the last curve point, all with the last curve value.
                frequency += (binWidth) * x;
                correctionFactors.Add(new CorrectionCoefficient(frequency, correction, 0));
            }
            return correctionFactors;
        }

        /// <summary>
        /// Determines which radiation band is currently active.
        /// </summary>
        /// <param name="CenterFreq">The sweep center frequency.</param>
        /// <returns>The current band index.</returns>
        // 09/16/15 fixed array out of bounds error
        public int ComputeRBandIndex(double CenterFreq)
        {
            //Determine the RBand index that we should use for calculating the compensation factors
            // this function essentially takes the center frequency of the spectrum and compares it
            // against the calibrated bands that represent the various bands that do in fact need our
            // radiation compensation. 

            // Max radiator frequency
            var limitFreq = 1e+9;

            // Returns the first passband whose border range holds the frequency, with both ends
            // inclusive; the last passband extends to 1 GHz. With borders 10, 20 and 30 MHz, 20
            // MHz gives 0, 25 MHz gives 1, 35 MHz gives 2 and 5 MHz gives -1.
            for (int cnt = 0; cnt < m_rfpRBandBorders.Length; cnt++)
            {
                if (cnt == m_rfpRBandBorders.Length - 1)     // 09/16/15
                {
                    if (CenterFreq >= m_rfpRBandBorders[cnt] && CenterFreq <= limitFreq)
                    {
                        return cnt;
                    }
                }
                else
                {
                    if (CenterFreq >= m_rfpRBandBorders[cnt] && CenterFreq <= m_rfpRBandBorders[cnt + 1])
                    {
                        return cnt;
                    }
                }
            }

            return -1;
        }

        public void LoadRBandCompensationExponents()
        {
            // Each passband takes six consecutive rows after the skipped row 0: the adjusted
            // center frequency, then alpha0 through alpha4. Passband cnt starts at row 1+6cnt. If
            // the file is absent, all six arrays keep their previous contents.
            BasicCalFile tempData = AlignDataFactory.Instance.GetCalFile("RFPreselRBandCompensationExponents") as BasicCalFile;
            if (tempData != null)
            {
                int index = 1;  // skip the first index - empty

                m_alpha0 = new double[m_RBandPassbandsNumber];
                m_alpha1 = new double[m_RBandPassbandsNumber];
                m_alpha2 = new double[m_RBandPassbandsNumber];
                m_alpha3 = new double[m_RBandPassbandsNumber];
                m_alpha4 = new double[m_RBandPassbandsNumber];
                m_rfpAdjustedRBandCenterFreq = new double[m_RBandPassbandsNumber];

                for (int cnt = 0; cnt < m_RBandPassbandsNumber; cnt++)
                {
                    m_rfpAdjustedRBandCenterFreq[cnt] = tempData[index];
                    m_alpha0[cnt] = tempData[(index + 1)];
                    m_alpha1[cnt] = tempData[(index + 2)];
                    m_alpha2[cnt] = tempData[(index + 3)];
                    m_alpha3[cnt] = tempData[(index + 4)];
                    m_alpha4[cnt] = tempData[(index + 5)];
                    index += 6;
                }
            }
        }

        /// <summary>
        /// Uses m_RBandIndex from the last ComputeRBandCompensationFactors call. It returns without
        /// retuning when that index is 0 and the radiated filter tuning frequency is above 1 GHz.
        /// </summary>
        public void ApplyRFPreselCenteringforTDS()
        {
            // 09/15 - if band0 and above 1 GHz - don't perform preselector centering for RBand compensation
            if ((m_RBandIndex == 0) && (m_RFPreselector.RadiatedFilterTuningFrequency > 1e9))
            { return; }

            // The preselector is moved to the adjusted center of the selected passband, and the
            // overload DAC is then set for the same frequency with a fixed value of 120000.0.
            m_RFPreselector.MapRBandRFPreselectorCenterFrequency(m_rfpAdjustedRBandCenterFreq[m_RBandIndex]);
            m_RFPreselector.ConfigurePreselOverloadDACforTDS(m_rfpAdjustedRBandCenterFreq[m_RBandIndex], 120000.0);
        }

        #endregion

        #region Private And Protected Members


        // with JA_NPR_LOOPBACK_FIX - added lowNoisePA attribute as defaulted to true
        private List<CorrectionCoefficient> GetRFPreselFlatnessData(string attenType, bool preselector, bool pa, bool ac, 
                                                                    bool LowBandSwitchOff, bool preselectorAbsent, int band, int atten,
                                                                     bool rfPreselSecondInputSelected, bool rfPreselected, RFPreselectorBand rfPreselFilterPath, IFTypes ifType, bool lowNoisePA)
        {
            // Wraps CompensatorHw.GetFlatnessData with the YIG-offset and LA-converter flags fixed
            // at false, and reorders the preselector arguments to the end of the call.
            bool yigOffset = false;
            bool laConverter = false;

            return CompensatorHw.GetFlatnessData(attenType, preselector, pa, ac, LowBandSwitchOff, preselectorAbsent, band, atten, yigOffset, laConverter,
                                                ifType, lowNoisePA, rfPreselSecondInputSelected, rfPreselected, rfPreselFilterPath);
        }

        /// <summary>
        /// Row 0 of the cal file goes under the "DateTime" key, and every other row under the
        /// input-path hash key built from its index; each change overwrites the earlier value.
        /// </summary>
        private void RFPreselTempAtTimeOfFlatnessRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // 6/8/17 changes_for_ulnp_1000040_release
            int index = e.Index;
            double value = e.Value;
            string key;

            if (index == 0)
            {
                key = "DateTime";
            }
            else
            {
                key = BandPathHashKey.BuildRFPreselInputPathHashKey(index);
            }

            // The system update time gets stuffed into the hashtable with a key of "DateTime"
            m_rfpTempAtTimeOfFlatnessHT[key] = value;
        }

        private void RFPreselFlatnessTemperatureSlopeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // 6/8/17 changes_for_ulnp_1000040_release
            int index = e.Index;
            double value = e.Value;

            // Hands both slope tables by reference to BandPathHashKey.BuildRFPreselInputPath,
            // which decides from the row index where the value goes.
            BandPathHashKey.BuildRFPreselInputPath(index, value, ref m_drfpFlatnessTempSlopeHT,  ref m_rfpFlatnessTempSlopeHT);
        }

        private void SystemTemperatureRowChanged(object sender, CalFileChangedEventArgs e)
        {
            int index = e.Index;
            double value = e.Value;

            // Only row 1 of SystemTemperature updates CurrentTemperature, which feeds the
            // temperature terms and the cache key; other rows are ignored.
            if (index == 1)
            {
                CurrentTemperature = value;
            }
        }

        /// <summary>
        /// Same row-0 "DateTime" rule as above, but ordinary rows are keyed by band-path hash,
        /// matching the bypass lookups in GetRFFlatnessCorrection.
        /// </summary>
        private void RFPreselBypassRf2TempAtTimeOfFlatnessRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // 6/8/17 changes_for_ulnp_1000040_release
            int index = e.Index;
            double value = e.Value;
            string key;

            if (index == 0)
            {
                key = "DateTime";
            }
            else
            {
                key = BandPathHashKey.BuildBandPathHashKey(index);
            }

            // The system update time gets stuffed into the hashtable with a key of "DateTime"
            m_rfpBypassRf2TempAtTimeOfFlatnessHT[key] = value;
        }

        private void RFPreselBypassRf2FlatnessTemperatureSlopeRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // 6/8/17 changes_for_ulnp_1000040_release
            int index = e.Index;
            double value = e.Value;
            string key;

            if (index == 0)
            {
                key = "DateTime";
            }
            else
            {
                key = BandPathHashKey.BuildBandPathHashKey(index);
            }

            // The system update time gets stuffed into the hashtable with a key of "DateTime"
            m_rfpBypassRf2FlatnessTempSlopeHT[key] = value;
        }

        private void RFFlatnessValuesRowChanged(object sender, FlatnessCalFileChangedEventArgs e)
        { 
            // 09/09/15
            if (m_RFPreselFlatnessCorrections.Count > 0)
            { 
                // Any flatness change invalidates every cached TD correction, because the cache
                // key does not include the flatness data itself.
                m_RFPreselFlatnessCorrections.Clear();  
            }

            // Check for new input thru flatness
            if (!m_getInputThruFlatness)
            {
                // Forces the next mechanical preselected call to reload both RF1 and RF2
                // input-thru lists.
                m_getInputThruFlatness = true;
            }
        }

        private void RemoveOverlapRegionCorrection( List<CorrectionCoefficient> list, RFPreselectorBand rfPreselFilterPath)
        {
            double overlapFreqMin = 0.0;
            double overlapFreqMax = 0.0;


            // Only filter path 5 is changed. Entries outside 1.8 to 5.5 MHz are set to 0 in place
            // and kept in the list, so entries at 1, 3 and 6 MHz end as 0, unchanged and 0.
            switch ((int)rfPreselFilterPath.EnumeratedValue)
            {
                case 5:
                    overlapFreqMin = 1.8E6;
                    overlapFreqMax = 5.5E6;
                    double testFreq = 0.0;

                    for (int i = 0; i < list.Count; i++)
                    {
                        testFreq = list[i].Frequency;

                        if (testFreq < overlapFreqMin || testFreq > overlapFreqMax)
                            list[i].Correction = 0.0;

                    }
                    break;
                default:
                    break;
            }
        }

        #endregion
    }
}
