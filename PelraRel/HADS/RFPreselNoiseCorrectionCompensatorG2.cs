/*
 * Computes a per-bucket noise correction in dB for the RF preselector path and writes it into each
 * data bucket's detector fields. Bind subscribes to two calibration files whose row edits update
 * the shared aligned flag, the temperature-compensation switch, the alignment timestamp and the
 * second-input gain offset. Init, which must follow Bind, reads the aligned flag and loads the
 * noise model. LoadRFPreselNoiseModelParameters merges six tables per RF input, plus per-key
 * front-end density files, into a hashtable of RFPreselNoiseModelParamsG2 keyed by an integer path
 * hash. CalculateDANL rebuilds that hash from the current path state for each sweep segment, takes
 * the matching parameters and combines them in linear power with gain, attenuation and temperature
 * terms before converting back to dB.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;


namespace HADS
{
    public class RFPreselNoiseCorrectionCompensatorG2 : NoiseCorrectionCompensatorG2
    {
        /// <summary>
        /// Filter-path rows equal to this value or to -99999 are not recorded, and slope rows with
        /// either value create no new parameter entry.
        /// </summary>
        public const double  INVALID_CAL_VALUE = 99999.0;

        /// <summary>
        /// Static, so the aligned state set by Init or by row 1 of the alignment-info file is
        /// shared by every instance; CalculateDANL writes nothing while it is false.
        /// </summary>
        protected static bool m_RFPreselAligned = false;

        /// <summary>
        /// Maps the integer path hash to the RFPreselNoiseModelParamsG2 for that path; loading only
        /// adds or updates entries, so keys dropped from newer tables keep their old values.
        /// </summary>
        private System.Collections.Hashtable m_RFPreselNoiseModelParameters;

        protected RFPreselFreqRespCompensator m_RFPreselFreqRespComp;

        /// <summary>
        /// Rebuilt from the RF1 filter-path file on each load, leaving out row 0 and the invalid
        /// marker rows.
        /// </summary>
        private List<int> m_RFPreselAlignmentfilterPath;

        /// <summary>
        /// Offset in dB from the second-RF gain-offset file; CalculateDANL applies it only when the
        /// second input is selected.
        /// </summary>
        private double m_rfpRf2GainOffset;

        public RFPreselNoiseCorrectionCompensatorG2()
        {
            m_RFPreselNoiseModelParameters = new System.Collections.Hashtable();
            m_RFPreselAlignmentfilterPath = new List<int>();
        }

        /// <summary>
        /// The base binding runs first; then the preselector flatness compensator is fetched by
        /// name and both calibration files are subscribed, so later row edits reach this object
        /// without another Bind.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            m_RFPreselFreqRespComp = hwMgr.GetHardware("RFPreselFreqRespCompensator") as RFPreselFreqRespCompensator;
            AlignDataFactory af = AlignDataFactory.Instance;
            AlignmentInfo = af.GetCalFile("RFPreselSystemNoiseModelAlignmentInfo") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            // The handler is attached only when the file exists; its rows 0, 1 and 2 are then
            // routed to RFPreselSystemNoiseModelAlignmentInfoRowChanged.
            if (AlignmentInfo != null)
            {
                AlignmentInfo.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(RFPreselSystemNoiseModelAlignmentInfoRowChanged);
            }

            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile tempCalfile = PelraRel.SAPhysics.AlignData.AlignDataFactory.Instance.GetCalFile("RFPreselSecondRfGainOffset") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            if (tempCalfile != null)
            {
                tempCalfile.ItemChanged += RFPreselSecondRfGainOffsetRowChanged;
            }
        }

        public override void Init()
        {
            base.Init();

            // Only an exact 1 in row 1 loads the model here, while the row-change handler accepts
            // any value of at least 1.
            if (AlignmentInfo[1] == 1)
            {
                m_RFPreselAligned = true;
                LoadRFPreselNoiseModelParameters();
            }
        }

        /// <summary>
        /// Writes a noise correction into each RFBand0 bucket from startIdx onward, once per active
        /// sweep type, so with several sweep types the last one that produces a value leaves it in
        /// the bucket.
        /// </summary>
        public override void CalculateDANL(NoiseCorrectionCompensatorParams parms
                                          , List<DataBucket> bucketList
                                          , SweepSegmentLookupTable segmentTable
                                          , int startIdx
                                          , bool flagError)
        {
            double frontEndNoise = 0;
            double totalNoise = 0;
            double ntt = 0;
            double nt = 0;
            double tc = 0;
            double TC = 0;
            double iff = 0;
            double excessADCNoise = 0;
            double backendNoise = 0;
            double ditherNoise = 0;
            double prefilterNoise = 0;
            double gPreamp = 0;
            double Gpreamp = 0;
            double tp = 0;
            double Tp = 0;
            double G = 0;
            double o = 0;
            double powerN1 = 0;
            double oC = 0;
            double o1tt = 0;
            double noiseCorrection = 0;

            int frontEndNoiseIndex = 0;


            // With no aligned model there is nothing to apply; the error report is raised only
            // when the caller asks for it through flagError.
            if (!m_RFPreselAligned)
            {
                if (flagError)
                    HadsErrorBuilder.Instance.insertReport(ReportEnumType.Error, "Please run the SystemNoiseDensityModelAlignment before turning on the Noise Reduction feature");
                return;
            }
            else
            {
                // An empty bucket list or an empty parameter table returns without touching any
                // bucket, while parameters of the wrong type throw.
                if (bucketList.Count < 1)
                    return;

                RFPreselNoiseCorrectionCompensatorParams rfparms = parms as RFPreselNoiseCorrectionCompensatorParams;
                if (rfparms == null)
                {
                    throw new Exception("Not a RFPreselNoiseCorrectionModelParameters");
                }

                if (m_RFPreselNoiseModelParameters.Count < 1)
                    return;

                // Later code treats a nonzero offset as the sign that the second input is in use,
                // so a calibrated offset of exactly 0 dB makes the path hash match the first
                // input.
                if (rfparms.RfPreselSecondInputSelected)
                {
                    RfPreselSecondInputOffset = m_rfpRf2GainOffset;
                }
                else
                {
                    RfPreselSecondInputOffset = 0.0;
                }

                // The attenuation correction depends only on the band, so it is computed once per
                // distinct MixFreqBand in the list, not once per bucket.
                System.Collections.Generic.Dictionary<MixFreqBandRouteSelectEnum, double> attencorrlist = new System.Collections.Generic.Dictionary<MixFreqBandRouteSelectEnum, double>();
                foreach (DataBucket bucket in bucketList)
                {
                    if (!attencorrlist.ContainsKey(bucket.MixFreqBand))
                        attencorrlist.Add(bucket.MixFreqBand, CalculateAttenuationCorrection(rfparms, bucket.MixFreqBand));
                }

                // One correction per detector; indices 0 to 2 are added below according to
                // NumDetectors.
                double[] markerNoisecorr = base.CalculateMarkerNoiseCorrection(rfparms);

                int rudirectindex;
                // Chooses the DitherNoiseNPRU slot: Auto gives 0 with IF step gain on and 2 with
                // it off, ForceOff gives 1 and 3, and any other mode gives -1, which zeroes the
                // dither term.
                switch (rfparms.ADCDither)
                {
                    case ADCDitherMode.Auto:
                        if (rfparms.IFStepGainState)
                            rudirectindex = 0;
                        else
                            rudirectindex = 2;
                        break;
                    case ADCDitherMode.ForceOff:
                        if (rfparms.IFStepGainState)
                            rudirectindex = 1;
                        else
                            rudirectindex = 3;
                        break;
                    default:
                        rudirectindex = -1;
                        break;
                }

                int preselectorIndex;
                // Maps RBW to a PrefilterNoiseNPRU slot: RBW 3000 gives 3, 100000 gives 1, 500000
                // gives 0, and any RBW above 167360 up to 411920 gives -1, which zeroes the
                // prefilter term.
                if (rfparms.RBW <= 4008)
                    preselectorIndex = 3;
                else if (rfparms.RBW <= 28816)
                    preselectorIndex = 2;
                else if (rfparms.RBW <= 167360)
                    preselectorIndex = 1;
                else if (rfparms.RBW <= 411920)
                    preselectorIndex = -1;
                else
                    preselectorIndex = 0;

                // Hashtable indexing returns null for a missing key; this starting value is
                // replaced at the first new segment.
                RFPreselNoiseModelParamsG2 tempParms = m_RFPreselNoiseModelParameters[0] as RFPreselNoiseModelParamsG2;

                SweepSegmentInfo oldSweepSeg = null;
                RFPreselectorBand oldPresel = new RFPreselectorBand(RFPresel_BandLockEnum.Undefined);

                //Skip
                double[] powerBackup = new double[16384];
                double skippoint = 0;

                // In zero span every bucket uses the middle bucket's segment and takes an extra
                // per-point term from GetIfFlatnessCorr, which replaces the default 16384-entry
                // array of zeros.
                bool ifflatness = false;
                if (parms.SweptMode == AcquisitionType.Zerospan)
                {
                    ifflatness = true;
                }

                if (ifflatness)
                {
                    powerBackup = parms.GetIfFlatnessCorr();

                }
                foreach (UserSweepTypeEnum transitem in rfparms.ActiveSweepTypes)
                {
                    // Both are reset so each sweep type rebuilds its segment values at its first
                    // bucket and restarts the flatness index at 0.
                    oldSweepSeg = null;
                    skippoint = 0;
                    for (int i = startIdx; i < bucketList.Count; i++)
                    {
                        DataBucket b = bucketList[i];

                        // Buckets are processed only while they stay in RFBand0; the first bucket
                        // of another band ends the pass for this sweep type.
                        if (b.MixFreqBand != MixFreqBandRouteSelectEnum.RFBand0)
                            break;

                        // The bucket is tagged with the current sweep type even when it is skipped
                        // later.
                        b.CurrentMixingMode = transitem;

                        SweepSegmentInfo seg;
                        if (ifflatness)
                        {
                            seg = rfparms.GetSegment(bucketList[bucketList.Count / 2], segmentTable);
                        }
                        else
                        {

                            seg = rfparms.GetSegment(b, segmentTable);
                        }

                        // A bucket with no segment keeps whatever noise correction it already had.
                        if (seg == null)
                            continue;

                        int storeFilterIndex = 0;
                        // Segment-level terms are rebuilt only when the segment object changes;
                        // oldSweepSeg advances only after a bucket is fully computed, so a segment
                        // whose parameter lookup fails is retried on its next bucket.
                        if (seg != oldSweepSeg)
                        {
                            oldPresel = b.RfPreselFilterBand;

                            // Attenuation is rounded up to a whole dB before the measured value is
                            // looked up, so 10.2 becomes 11.
                            double attenValue = Math.Ceiling(seg.AifAttenValue);
                            G = m_GainComp.GetMeasuredAifAttenValueInDB((int)attenValue);

                            o1tt = attencorrlist[b.MixFreqBand];
                            // dB to linear power: a correction of 10 dB gives oC = 10.
                            oC = Math.Pow(10.0, (o1tt / 10.0));

                            bool preampEnabled = rfparms.GetRFPreselPreampMode();
                            bool preselEnabled = rfparms.PreSelectorState;

                            bool eAttenState = rfparms.EAttenState;
                            bool LowBandSwitchOff = rfparms.LowBandSwitchOff;
                            bool lowNoisePreamp = rfparms.LowNoisePreampEnabled;
                            bool hasSecondSelected = RfPreselSecondInputOffset != 0.0;

                            // The key combines preselector band, enable states, sweep type and
                            // second-input use; it has to match a key loaded from the calibration
                            // tables or the bucket is skipped.
                            storeFilterIndex = BandPathHashKey.BuildRFPreselInputPathHashKeyInt(oldPresel, preselEnabled, preampEnabled, eAttenState, LowBandSwitchOff, transitem, lowNoisePreamp, hasSecondSelected);

                            tempParms = null;
                            if (m_RFPreselNoiseModelParameters.ContainsKey(storeFilterIndex))
                            {
                                tempParms = m_RFPreselNoiseModelParameters[storeFilterIndex] as RFPreselNoiseModelParamsG2;
                            }

                            if (tempParms == null)
                                continue;

                            if (tempParms != null)
                            {
                                // The excess ADC term applies only when IF step gain is off.
                                if (!rfparms.IFStepGainState)
                                    excessADCNoise = tempParms.ExcessADCNoiseNPRU;
                                else
                                    excessADCNoise = 0;

                                backendNoise = tempParms.BackEndNoiseNPRU;

                                if (rudirectindex >= 0)
                                    ditherNoise = tempParms.DitherNoiseNPRU[rudirectindex];
                                else
                                    ditherNoise = 0;

                                if (preselectorIndex >= 0)
                                    prefilterNoise = tempParms.PrefilterNoiseNPRU[preselectorIndex];
                                else
                                    prefilterNoise = 0;

                                double Ta = tempParms.TempOfAlign;
                                double Ts = m_FreqRespComp.CurrentTemperature;
                                double Ssys = tempParms.TempSlope;

                                // When row 2 of the alignment-info file turns temperature
                                // compensation off, the slope is zeroed so TC becomes 1.
                                if (NoiseCorrectionCompensatorG2.m_NotApplyTC)
                                    Ssys = 0.0;

                                // Temperature drift in dB: with Ts 35, Ta 25 and a slope of 0.02
                                // dB per degree, tc is 0.2 dB and TC about 1.047.
                                tc = ((Ts - Ta)) * Ssys;
                                TC = Math.Pow(10.0, (tc / 10.0));
                                // System gain in dB, always taken for the wide-band, single-IF,
                                // RFBand0 route; it is subtracted from the per-bucket corrections
                                // to form ntt.
                                tp = m_GainComp.GetRFPreselSystemGainInDBPerPath(preampEnabled, eAttenState, rfparms.LowNoisePreampEnabled, oldPresel, IFTypes.WideBand, AIFSignalRouteConfig.DualIFConfiguration.Single, MixFreqBandRouteSelectEnum.RFBand0);
                                Gpreamp = rfparms.GetRFPreselPreampGain(oldPresel);

                                // Both preamp gains are added in dB; Tp is their linear power, by
                                // which the total noise is later divided.
                                gPreamp = rfparms.GetRFPreselLowNoisePreampGain(oldPresel);
                                gPreamp = gPreamp + Gpreamp;

                                Tp = Math.Pow(10, (gPreamp / 10));

                                // Restarts the front-end density lookup for the new segment; the
                                // index is passed by reference, so it carries over between buckets
                                // of the same segment.
                                frontEndNoiseIndex = 0;
                            }
                        }
                        else if (tempParms == null)
                        {
                            continue;
                        }

                        // Sum in dB of only the corrections the preselector flatness compensator
                        // has enabled; 0 when both are off.
                        frontEndNoise = 0;

                        if (m_RFPreselFreqRespComp.FlatnessCorrections)
                            frontEndNoise += b.FlatnessCorrection;

                        if (m_RFPreselFreqRespComp.TemperatureCorrections)
                            frontEndNoise += b.TemperatureCorrection;

                        ntt = (frontEndNoise - tp);

                        // Zero span adds the next stored flatness point; once skippoint passes the
                        // array end the extra term is 0.
                        if (ifflatness && powerBackup != null)
                        {
                            if (skippoint > powerBackup.Length - 1)
                            {
                                o = 0;
                            }
                            else
                            {
                                o = powerBackup[(int)skippoint];
                                skippoint++;
                            }

                            // iff turns the summed dB into linear power: with ntt = -20, G = 10
                            // and o = 0 it is 0.1.
                            iff = Math.Pow(10.0, (ntt + G + o) / 10.0);
                        }
                        else
                        {
                            iff = Math.Pow(10.0, (ntt + G) / 10.0);
                        }

                        // A 0 dB offset gives powerN1 = 1, so the first input is not scaled.
                        powerN1 = Math.Pow(10.0, (RfPreselSecondInputOffset / 10.0));

                        // Without a front-end density array the bucket keeps its old values and
                        // oldSweepSeg does not advance.
                        if (tempParms != null && tempParms.FrontEndNoiseNPRU != null)
                        {
                            nt = ComputeFrontEndNoiseDensity(b.Frequency, tempParms.FrontEndNoiseNPRU, ref frontEndNoiseIndex);
                            nt *= Math.Pow(10.0, (frontEndNoise) / 10);
                            // Back-end, excess ADC, dither and prefilter densities are summed in
                            // linear power and scaled by the bucket's gain term iff before being
                            // added to the front-end density nt.
                            noiseCorrection = (backendNoise + excessADCNoise + ditherNoise + prefilterNoise) * iff;

                            // The combined linear noise is scaled by the second-input offset,
                            // divided by the preamp gain, and scaled by the temperature and
                            // attenuation factors.
                            totalNoise = nt + noiseCorrection;
                            totalNoise *= powerN1;
                            totalNoise /= Tp;
                            totalNoise *= TC;
                            totalNoise *= oC;

                            // With an external mixer on the two-port IF input, the total is
                            // referred through that mixer's preamp gain and its own noise density
                            // is added.
                            if (m_ExtUsbComp != null)
                            {
                                if (rfparms.SignalInput == SignalInput.TwoPortExtMixerIF)
                                {
                                    totalNoise = (totalNoise - 0.005) / m_ExtUsbComp.GetPreampGainAsPower(b.Frequency) + m_ExtUsbComp.GetNoiseDensity_NPRU(b.Frequency);
                                }
                            }
                            // Clamping at 0.001 keeps Log10 finite; that floor gives 10 ×
                            // log10(0.001) − 150 = −180 dB.
                            totalNoise = Math.Max(totalNoise, 0.001);
                            totalNoise = 10.0 * Math.Log10(totalNoise) + -150.0;

                            // Marker corrections are added per detector; detectors 2 and 3 are
                            // written only when NumDetectors reaches 2 or 3.
                            b.NoiseCorrectionForDetector1 = totalNoise + markerNoisecorr[0];
                            if (rfparms.NumDetectors >= 2)
                                b.NoiseCorrectionForDetector2 = totalNoise + markerNoisecorr[1];
                            if (rfparms.NumDetectors >= 3)
                                b.NoiseCorrectionForDetector3 = totalNoise + markerNoisecorr[2];

                            oldSweepSeg = seg;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Starts from the measured mechanical attenuation. For RFBand0 it adds the AC-coupling
        /// difference when not DC-coupled, the measured electronic attenuation when enabled, and
        /// the full-band mechanical setting for the two-port auto-offset input. Other bands get
        /// only the mechanical term.
        /// </summary>
        protected override double CalculateAttenuationCorrection(NoiseCorrectionCompensatorParams parms, MixFreqBandRouteSelectEnum rfBand)
        {
            double attenCorrection = 0.0;

            attenCorrection = m_GainComp.GetRFPreselMeasuredMechAttenValueInDB(parms.MechAttenSetting);

            switch (rfBand)
            {
                case MixFreqBandRouteSelectEnum.RFBand0:
                    {
                        if (!parms.DCCoupled)
                            attenCorrection += m_GainComp.MeasuredMechAttenACPathValueInDB - m_GainComp.ReferenceMechAttenValueInDB;

                        if (parms.EAttenState)
                            attenCorrection += m_GainComp.GetRFPreselMeasuredElecAttenValueInDB(parms.EAttenSetting);

                        if (parms.SignalInput == SignalInput.TwoPortAutoOffsetRFIF)
                            attenCorrection += parms.FullBandMechAttenSetting;
                    }
                    break;
                default:
                    break;
            }


            return attenCorrection;
        }

        /// <summary>
        /// Row 0 is an alignment timestamp: a value above 1 reloads the model unless the stored
        /// timestamp is negative, and the new value is stored afterwards for the next comparison.
        /// Row 1 sets the aligned flag for any value of at least 1, and row 2 at 1 or above turns
        /// temperature compensation off through the static base flag.
        /// </summary>
        void RFPreselSystemNoiseModelAlignmentInfoRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int rowIndex = e.Index;
            double value = e.Value;

            switch (rowIndex)
            {
                case 0:
                    if (value > 1 && NoiseCorrectionCompensatorG2.m_LastAlignTimeStamp >= 0)
                    {
                        LoadRFPreselNoiseModelParameters();
                    }
                    NoiseCorrectionCompensatorG2.m_LastAlignTimeStamp = value;
                    break;
                case 1:
                    m_RFPreselAligned = value >= 1;
                    break;
                case 2:
                    NoiseCorrectionCompensatorG2.m_NotApplyTC = value >= 1;
                    break;
            }
        }

        /// <summary>
        /// Merges RF1 then RF2 tables into m_RFPreselNoiseModelParameters, keeping existing entries
        /// and overwriting their fields. Order matters: the back-end and excess-ADC loops create
        /// entries, but the dither, prefilter and alignment-temperature loops only index existing
        /// ones, so their keys must already have come from those earlier loops.
        /// </summary>
        private void LoadRFPreselNoiseModelParameters()
        {
            RFPreselNoiseModelParamsG2 parms = null;
            PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile tmpCalFile = null;

            AlignDataFactory af = AlignDataFactory.Instance;
            //-----------Load the data for the first RF path----------//
            tmpCalFile = af.GetCalFile("RFPreselRf1SystemNoiseModelBackEndNoiseDensity") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF1_BEND = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf1SystemNoiseModelExcessADCNoiseDensity") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF1_EADC = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf1SystemNoiseModelDitherNoiseDensity") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF1_DITH = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf1SystemNoiseModelPrefilterNoiseDensity") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF1_Prefilter = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("TempOfRFPreselRf1SystemNoiseModelAlignment") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF1_TA = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf1SystemNoiseTemperatureSlope") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF1_Slope = tmpCalFile.GetTable();

            //-----------Load the data for the second RF path----------//
            tmpCalFile = af.GetCalFile("RFPreselRf2SystemNoiseModelBackEndNoiseDensity") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF2_BEND = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf2SystemNoiseModelExcessADCNoiseDensity") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF2_EADC = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf2SystemNoiseModelDitherNoiseDensity") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF2_DITH = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf2SystemNoiseModelPrefilterNoiseDensity") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF2_Prefilter = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("TempOfRFPreselRf2SystemNoiseModelAlignment") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF2_TA = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf2SystemNoiseTemperatureSlope") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
            System.Collections.Generic.Dictionary<int, double> RFPreselRF2_Slope = tmpCalFile.GetTable();

            tmpCalFile = af.GetCalFile("RFPreselRf1SystemNoiseModelFilterPath") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;

            //get signal size and fill to List
            int Rf1_filterpresetcount = tmpCalFile.Indices.Count;
            // Row 0 is skipped, and rows equal to -99999 or INVALID_CAL_VALUE are left out.
            m_RFPreselAlignmentfilterPath.Clear();
            for (int Rf1_filterpreseti = 0; Rf1_filterpreseti < Rf1_filterpresetcount; Rf1_filterpreseti++)
            {
                if (Rf1_filterpreseti <= 0)
                    continue;
                else if (tmpCalFile[Rf1_filterpreseti] == -99999)
                {
                    continue;
                }

                if (tmpCalFile[Rf1_filterpreseti] != INVALID_CAL_VALUE)
                    m_RFPreselAlignmentfilterPath.Add((int)tmpCalFile[Rf1_filterpreseti]);
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> bendkeypair in RFPreselRF1_BEND)
            {
                // Creates the entry the first time a key appears; the lookup just after returns
                // the same object either way.
                if (m_RFPreselNoiseModelParameters.ContainsKey(bendkeypair.Key) == true)
                    parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[bendkeypair.Key];
                else
                {
                    parms = new RFPreselNoiseModelParamsG2();
                    m_RFPreselNoiseModelParameters.Add(bendkeypair.Key, parms);
                }
                parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[bendkeypair.Key];

                parms.BackEndNoiseNPRU = bendkeypair.Value;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The file name is the prefix followed by the key with at least two digits: key 7
                // gives suffix 07, key 123 stays 123.
                sb.AppendFormat(@"RFPreselRf1SystemNoiseModelFrontEndNoiseDensity{0:D2}", bendkeypair.Key);
                tmpCalFile = af.GetCalFile(sb.ToString()) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                if (tmpCalFile != null)
                {
                    System.Collections.Generic.Dictionary<int, double> femap = tmpCalFile.GetTable();
                    // An empty front-end table leaves FrontEndNoiseNPRU unchanged, and
                    // CalculateDANL skips any path where it is null.
                    if (femap.Count != 0)
                    {
                        if (!m_RFPreselNoiseModelParameters.ContainsKey(bendkeypair.Key))
                        {
                            parms = new RFPreselNoiseModelParamsG2();
                            m_RFPreselNoiseModelParameters.Add(bendkeypair.Key, parms);
                        }
                        parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[bendkeypair.Key];
                        parms.FrontEndNoiseNPRU = new double[femap.Count];
                        // Only the values are kept, copied in the dictionary's enumeration order.
                        femap.Values.CopyTo(parms.FrontEndNoiseNPRU, 0);
                    }
                }
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF1_EADC)
            {
                if (m_RFPreselNoiseModelParameters.ContainsKey(item.Key) == true)
                    parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[item.Key];
                else
                {
                    parms = new RFPreselNoiseModelParamsG2();
                    m_RFPreselNoiseModelParameters.Add(item.Key, parms);
                }

                parms.ExcessADCNoiseNPRU = item.Value;
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF1_DITH)
            {
                // The key holds the slot in its hundred-thousands digit: key 1300042 gives parmIDX
                // 300042, parmRM 42, base key 1000042 and slot 3, so the value goes to
                // DitherNoiseNPRU[3] of entry 1000042.
                int parmIDX = item.Key % 1000000;
                int parmRM = item.Key % 100000;
                int parmHashCode = item.Key - parmIDX + parmRM;
                int ditName = (item.Key - 1000000) / 100000;
                parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[parmHashCode];
                parms.DitherNoiseNPRU[ditName] = item.Value;
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF1_Prefilter)
            {
                // Same key split as the dither loop, writing into PrefilterNoiseNPRU.
                int parmHashIdx = item.Key % 1000000;
                int parmHashRM = item.Key % 100000;
                int parmHashCode = item.Key - parmHashIdx + parmHashRM;
                int preName = (item.Key - 1000000) / 100000;
                parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[parmHashCode];
                parms.PrefilterNoiseNPRU[preName] = item.Value;
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF1_TA)
            {
                parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[item.Key];
                parms.TempOfAlign = item.Value;
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF1_Slope)
            {
                // An exception on any slope row is caught and ignored, and the loop moves on to
                // the next row.
                try
                {
                    if (m_RFPreselNoiseModelParameters.ContainsKey(item.Key) == true)
                    {
                        parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[item.Key];
                    }
                    else
                    {
                        // No new entry is made for key 0 or for either invalid marker; an existing
                        // entry takes the value as it is.
                        if (item.Value == -99999 || item.Value == INVALID_CAL_VALUE || item.Key == 0)
                            continue;

                        parms = new RFPreselNoiseModelParamsG2();
                        m_RFPreselNoiseModelParameters.Add(item.Key, parms);
                    }
                    parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[item.Key];
                    parms.TempSlope = item.Value;
                }
                catch
                {
                }
            }

            //---- FOR SECOND INPUT PATH ---//
            foreach (System.Collections.Generic.KeyValuePair<int, double> bendkeypair in RFPreselRF2_BEND)
            {
                // RF2 keys share the same hashtable as RF1, so a key present for both inputs ends
                // up with the RF2 values.
                if (m_RFPreselNoiseModelParameters.ContainsKey(bendkeypair.Key) == true)
                    parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[bendkeypair.Key];
                else
                {
                    parms = new RFPreselNoiseModelParamsG2();
                    m_RFPreselNoiseModelParameters.Add(bendkeypair.Key, parms);
                }
                parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[bendkeypair.Key];

                parms.BackEndNoiseNPRU = bendkeypair.Value;

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                sb.AppendFormat(@"RFPreselRf2SystemNoiseModelFrontEndNoiseDensity{0:D2}", bendkeypair.Key);
                tmpCalFile = af.GetCalFile(sb.ToString()) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
                if (tmpCalFile != null)
                {
                    System.Collections.Generic.Dictionary<int, double> femap = tmpCalFile.GetTable();
                    if (femap.Count != 0)
                    {
                        if (!m_RFPreselNoiseModelParameters.ContainsKey(bendkeypair.Key))
                        {
                            parms = new RFPreselNoiseModelParamsG2();
                            m_RFPreselNoiseModelParameters.Add(bendkeypair.Key, parms);
                        }
                        parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[bendkeypair.Key];
                        parms.FrontEndNoiseNPRU = new double[femap.Count];
                        femap.Values.CopyTo(parms.FrontEndNoiseNPRU, 0);
                    }
                }
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF2_EADC)
            {
                if (m_RFPreselNoiseModelParameters.ContainsKey(item.Key) == true)
                    parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[item.Key];
                else
                {
                    parms = new RFPreselNoiseModelParamsG2();
                    m_RFPreselNoiseModelParameters.Add(item.Key, parms);
                }

                parms.ExcessADCNoiseNPRU = item.Value;
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF2_DITH)
            {
                // Same split as for RF1 but based on 2000000: key 2100042 gives base key 2000042
                // and slot 1.
                int parmIDX = item.Key % 2000000;
                int parmRM = item.Key % 100000;
                int parmHashCode = item.Key - parmIDX + parmRM;
                int ditName = (item.Key - 2000000) / 100000;
                parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[parmHashCode];
                parms.DitherNoiseNPRU[ditName] = item.Value;
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF2_Prefilter)
            {
                int parmHashIdx = item.Key % 2000000;
                int parmHashRM = item.Key % 100000;
                int parmHashCode = item.Key - parmHashIdx + parmHashRM;
                int preName = (item.Key - 2000000) / 100000;
                parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[parmHashCode];
                parms.PrefilterNoiseNPRU[preName] = item.Value;
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF2_TA)
            {
                parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[item.Key];
                parms.TempOfAlign = item.Value;
            }

            foreach (System.Collections.Generic.KeyValuePair<int, double> item in RFPreselRF2_Slope)
            {
                try
                {
                    if (m_RFPreselNoiseModelParameters.ContainsKey(item.Key) == true)
                    {
                        parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[item.Key];
                    }
                    else
                    {
                        if (item.Value == -99999 || item.Value == INVALID_CAL_VALUE || item.Key == 0)
                            continue;

                        parms = new RFPreselNoiseModelParamsG2();
                        m_RFPreselNoiseModelParameters.Add(item.Key, parms);
                    }
                    parms = (RFPreselNoiseModelParamsG2)m_RFPreselNoiseModelParameters[item.Key];
                    parms.TempSlope = item.Value;
                }
                catch
                {
                }
            }
        }

        private void RFPreselSecondRfGainOffsetRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int rowindex = e.Index;
            // Row 0 and negative indices are ignored; any later row overwrites the offset, so the
            // last row changed wins.
            if (rowindex <= 0)
                return;

            double value = e.Value;
            m_rfpRf2GainOffset = value;
        }


    }


}
