/*
 * Supplies the frequency plan for a double-VCO lite synthesizer on top of
 * DoubleVCOBaseSynthesizer. It provides a 15-entry initial band-break table, the IF frequencies,
 * per-band LO-spur and residual-response frequency lists, and the notch widths used to move the
 * 2nd LO around those frequencies. CalculateCapability takes the base class's break list, adds
 * moving-2nd-LO breaks and then tracking-generator breaks, and stores both lists.
 * MapLOBandToHarmonicBand and GetBandBreakByCenterFreqForInternalTG read those stored lists.
 * BandLock steers the hardware-band mapping, the cal priority at shared breaks and the 50 MHz edge
 * adjustments. Cal-file change handlers are attached once for all instances through static fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using PelraRel.SA.BackusDsp;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
    // Double VCO_Lite
    public class DoubleVCOLiteSynthesizer : DoubleVCOBaseSynthesizer
    {
        /// <summary>
        /// Hardware LO bands of the synthesizer (BandLock values); -1 is no band.
        /// </summary>
        protected static class SynthBands
        {
            /// <summary>
            /// Band6 is the highest band that MapLOBandToHarmonicBand accepts from BandLock; any
            /// locked value outside Band0..Band6 maps to UndefinedBand.
            /// </summary>
            public const int UndefinedBand = -1;
            public const int Band0 = 0;
            public const int Band1 = 1;
            public const int Band2 = 2;
            public const int Band3 = 3;
            public const int Band4 = 4;
            public const int Band5 = 5;
            public const int Band6 = 6;
        }

        /// <summary>
        /// BandLock value for automatic band choice (-1, as Synthesizer treats BandLock).
        /// </summary>
        protected static class UdSettings
        {
            public const int AutomaticSetting = -1;
        }


        // Move 2nd LO Width for Different Break Frequency
        private const double m_Move2ndLOWidth_InRFBand0ResidualResp = 3.5e6;
        /// <summary>
        /// Half-widths passed to FreqToFreqBandWidthOfMoving2ndLO. Segments 0–3 use the Band0
        /// values (2.5 MHz for LO spurs, 3.5 MHz for residual responses); all higher segments use
        /// 2.0 MHz for both.
        /// </summary>
        private const double m_Move2ndLOWidth_InRBBand0LOSpur = 2.5e6;
        private const double m_Move2ndLOWidth_In1651M = 3.5e6;
        private const double m_Move2ndLOWidth_InRFResidualResp = 2.0e6;
        private const double m_Move2ndLOWidth_InLOSpur = 2.0e6;

        /// <summary>
        /// Returned by NarrowBandIfFreq and WideBandIfFreq below.
        /// </summary>
        private const double DOUBLENARROWBANDIFFREQ = 322.5e6;
        private const double DOUBLEWIDEBANDIFFREQ = 250.0e6;
        /// <summary>
        /// Calibrated band counts returned by GetMaxBandBasedOnOptions: 5 with option 503 alone,
        /// otherwise 14.
        /// </summary>
        private const int DoubleVCOBandNumber_Option503 = 5;
        private const int DoubleVCOBandNumber_Option507 = 14;  

        /// <summary>
        /// The delegates are kept in static fields so that UnbindTables can remove the exact
        /// instances that BindTables attached. They are shared by every instance of this class.
        /// </summary>
        static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_NarrowIFBandBreaks = null;
        static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_SynthBandBreaksLOFreq = null;
        static PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler sm_InternalTgAttenuatorBreaks = null;
        static PelraRel.SAPhysics.AlignData.CalFiles.SynthCalFile.ItemChangedEventHandler sm_SynthInternalFactors = null;

        /// <summary>
        /// The attenuator-break hashtable is static and shared, so it is created only by the first
        /// instance and reused by later ones.
        /// </summary>
        public DoubleVCOLiteSynthesizer()
        {
            if (sm_InternalTGAttenuatorBreaksHt == null)
            {
                sm_InternalTGAttenuatorBreaksHt = new Hashtable();
            }
            m_StatusReporter = StatusReporter.Instance;
        }

        /// <summary>
        /// Fixed 2nd LO frequency of 3.625 GHz, used whenever the moving-2nd-LO logic does not
        /// shift it.
        /// </summary>
        protected override double Default2ndLoFreq
        {
            get
            {
                return 3.625E9;
            }
        }
        protected override double NarrowBandIfFreq
        {
            get
            {
                return DOUBLENARROWBANDIFFREQ;
            }
        }
        protected override double WideBandIfFreq
        {
            get
            {
                return DOUBLEWIDEBANDIFFREQ;
            }
        }
        /// <summary>
        /// The base binding runs first. The AIF signal route is looked up only for hardware not
        /// named with "PredictSettings". The 'as' cast leaves m_AifSignalRoute null if the object
        /// returned is not an SAAifSignalRouteLite.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // Predicted Settings cofiguaration files do not have a AifSignalRoute adjustment;
            if (this.Name.IndexOf("PredictSettings") >= 0)
                return;

            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRouteLite;
        }

        /// <summary>
        /// Turns a break index into a hardware LO band. The index is checked against
        /// m_BandBreakArrForLOSpurAndRFResidResp, and AdjustBandBreakIndex then refines it using
        /// the start and next break frequencies. The refined index must fall in 0–13, even when
        /// BandLock is set.
        /// </summary>
        public override int MapLOBandToHarmonicBand(int bandBreakIndex)
        {
            int hwBandIndex;            

            int currIndex = bandBreakIndex;
            int nextIndex = bandBreakIndex + 1;
            if ((currIndex < 0) || (currIndex >= this.m_BandBreakArrForLOSpurAndRFResidResp.Count))
            {
                throw new Exception(String.Format("DoubleVCOLiteSynthesizer::MapLOBandToHarmonicBand(): Invalid bandBreakIndex = {0}", bandBreakIndex));
            }
            // At the last break there is no next entry, so the current one is reused and
            // AdjustBandBreakIndex receives the same frequency twice.
            if (nextIndex >= this.m_BandBreakArrForLOSpurAndRFResidResp.Count)
            {
                nextIndex = currIndex;
            }

            bandBreakIndex = AdjustBandBreakIndex(this.m_BandBreakArrForLOSpurAndRFResidResp[currIndex].Frequency, this.m_BandBreakArrForLOSpurAndRFResidResp[nextIndex].Frequency, currIndex);

            if (bandBreakIndex < 0 || bandBreakIndex > 13)
            {
                throw new Exception(String.Format("DoubleVCOLiteSynthesizer::MapLOBandToHarmonicBand(): Invalid bandBreakIndex = {0}", bandBreakIndex));
            }

            if (BandLock == UdSettings.AutomaticSetting)
            {
                if (bandBreakIndex < 0)
                    hwBandIndex = SynthBands.UndefinedBand;
                // Index-to-band ranges: 0–4 → Band0, 5 → Band1, 6–7 → Band2, 8–9 → Band3, 10 →
                // Band4, 11 → Band5, 12–13 → Band6. For example, a refined index of 9 gives Band3.
                if (bandBreakIndex <= 4)
                    hwBandIndex = SynthBands.Band0;
                else if (bandBreakIndex <= 5)
                    hwBandIndex = SynthBands.Band1;
                else if (bandBreakIndex <= 7)
                    hwBandIndex = SynthBands.Band2;
                else if (bandBreakIndex <= 9)
                    hwBandIndex = SynthBands.Band3;
                else if (bandBreakIndex <= 10)
                    hwBandIndex = SynthBands.Band4;
                else if (bandBreakIndex <= 11)
                    hwBandIndex = SynthBands.Band5;
                else if (bandBreakIndex <= 13)
                    hwBandIndex = SynthBands.Band6;
                else
                    hwBandIndex = SynthBands.UndefinedBand;
            }
            else if ((BandLock < SynthBands.Band0) || (BandLock > SynthBands.Band6))
            {
                // A manual lock outside Band0..Band6 yields -1 rather than throwing.
                hwBandIndex = SynthBands.UndefinedBand;
            }
            else
            {
                // A valid lock overrides the computed mapping, although the index check above has
                // already run.
                hwBandIndex = BandLock;
            }           
            return hwBandIndex;
        }

        /// <summary>
        /// Finds i such that break[i] &lt;= centerFrequency &lt; break[i+1]. The intervals are
        /// half-open, so a frequency exactly on a break belongs to the upper band. It searches the
        /// break list that includes the moving-2nd-LO breaks unless moving is set to RemoveNothing.
        /// It returns 0 when the frequency is below the first break, at or above the last break, or
        /// when there are fewer than two breaks.
        /// </summary>
        public override int GetBandBreakByCenterFreqForInternalTG(double centerFrequency)
        {
            int index = 0;
            if (m_moving2ndLOSelect != Moving2ndLOSelectEnum.RemoveNothing)
            {
                for (int i = 0; i < m_BandBreakArrForLOSpurAndRFResidResp.Count - 1; i++)
                {
                    double startHz = m_BandBreakArrForLOSpurAndRFResidResp[i].Frequency;
                    double stopHz = m_BandBreakArrForLOSpurAndRFResidResp[i + 1].Frequency;
                    if (centerFrequency >= startHz && centerFrequency < stopHz)
                    {
                        index = i;
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < m_BandBreakArr.Count - 1; i++)
                {
                    double startHz = m_BandBreakArr[i].Frequency;
                    double stopHz = m_BandBreakArr[i + 1].Frequency;
                    if (centerFrequency >= startHz && centerFrequency < stopHz)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }
        /// <summary>
        /// Restores the saved state. The lock and moving-2nd-LO settings are applied before the
        /// segments, so the sweep is rebuilt under the restored settings. Saved segments require at
        /// least one entry, because element 0 starts the new sweep. SSM is enabled only after the
        /// sweep is rebuilt.
        /// </summary>
        public void RecallSynthesizerState()
        {
            if (m_SynthesizerState != null && m_SynthesizerState.Count != 0)
            {
                if (m_SynthesizerState.ContainsKey("LOBandLock"))
                    LOBandLock = (int)m_SynthesizerState["LOBandLock"];
                if (m_SynthesizerState.ContainsKey("BandLock"))
                    BandLock = (int)m_SynthesizerState["BandLock"];
                if (m_SynthesizerState.ContainsKey("Moving2ndLOSelect"))
                    m_moving2ndLOSelect = (Moving2ndLOSelectEnum)m_SynthesizerState["Moving2ndLOSelect"];
                if (m_SynthesizerState.ContainsKey("SegmentsInfo"))
                {
                    m_SegmentsInfo = m_SynthesizerState["SegmentsInfo"] as IList<SweepSegmentInfo>;
                    InitializeFullSweep(m_SegmentsInfo);
                    InitNewSweep(m_SegmentsInfo[0]);
                    EnableSSM();
                }
            }
        }

        /// <summary>
		/// Calculate Capability's break
		/// </summary>
        public override IList<CapabilityItem> CalculateCapability(LOMode mode, PreampSetting preamp)
        {
            // Call CalculateCapability in the base class
            this.m_BandBreakArr = base.CalculateCapability(mode, preamp);
            // Must follow the base call: the moving-2nd-LO breaks are derived from m_BandBreakArr,
            // and the TG breaks are derived from that result.
            IList<CapabilityItem> additionalBreak = CalculateAdditionalBreakForMoving2ndLO(this.m_BandBreakArr);
            // Both the base list and this extended list are kept.
            // GetBandBreakByCenterFreqForInternalTG chooses between them.
            this.m_BandBreakArrForLOSpurAndRFResidResp = CalculateCapabilityForTG(additionalBreak);
            return this.m_BandBreakArrForLOSpurAndRFResidResp;
        }

        protected override void BindTables()
        {
            // Only the first instance to get here subscribes. It records itself as the connecter,
            // and later calls do nothing until UnbindTables clears the connecter.
            if (sm_DataTableEventsConnecter == null)
            {
                sm_DataTableEventsConnecter = this;

                BasicCalFile calFileLocal = AlignDataFactory.Instance.GetCalFile("DoubleVCOLiteNarrowIFBandBreaks") as BasicCalFile;
                if (calFileLocal != null)
                {
                    // The handler is stored in the static field in the same expression that
                    // subscribes it, so UnbindTables can later unsubscribe it.
                    calFileLocal.ItemChanged += sm_NarrowIFBandBreaks = new BasicCalFile.ItemChangedEventHandler(this.NarrowBandBreaksRowChanged);
                }

                calFileLocal = AlignDataFactory.Instance.GetCalFile("DoubleVCOLiteSynthBandBreaksLOFreq") as BasicCalFile;
                if (calFileLocal != null)
                {
                    calFileLocal.ItemChanged += sm_SynthBandBreaksLOFreq = new BasicCalFile.ItemChangedEventHandler(this.LOBandBreaksRowChanged);
                }

                SynthCalFile synthCalFileLocal = AlignDataFactory.Instance.GetCalFile("DoubleVCOLiteSynthInternalFactors") as SynthCalFile;
                if (synthCalFileLocal != null)
                {
                    synthCalFileLocal.ItemChanged += sm_SynthInternalFactors = new SynthCalFile.ItemChangedEventHandler(this.SynthInternalFactorsRowChanged);
                }
                calFileLocal = AlignDataFactory.Instance.GetCalFile("SweptResidualsFreq") as BasicCalFile;
                if (calFileLocal != null)
                {
                    // These three subscriptions store their handlers in fields not declared in
                    // this class.
                    calFileLocal.ItemChanged += sm_EconUWSweptResidualsFreq = new BasicCalFile.ItemChangedEventHandler(this.EconUWSweptResidualsFreqRowChanged);
                }
                calFileLocal = AlignDataFactory.Instance.GetCalFile("FftResidualsFreq") as BasicCalFile;
                if (calFileLocal != null)
                {
                    calFileLocal.ItemChanged += sm_EconUWFftResidualsFreq = new BasicCalFile.ItemChangedEventHandler(this.EconUWFftResidualsFreqRowChanged);
                }
                calFileLocal = AlignDataFactory.Instance.GetCalFile("TrackingGeneratorAttenuatorBreaks") as BasicCalFile;
                if (calFileLocal != null)
                {
                    calFileLocal.ItemChanged += sm_InternalTgAttenuatorBreaks = new BasicCalFile.ItemChangedEventHandler(this.TGAttenuatorBreaksRowChanged);
                }
            }
        }
        
        /// <summary>
        /// Only the instance that subscribed can unsubscribe. It removes the handlers of the three
        /// DoubleVCOLite cal files held in this class's static fields, then clears the connecter so
        /// a later BindTables subscribes again.
        /// </summary>
        protected override void UnbindTables()
        {
            if (this == sm_DataTableEventsConnecter) //This will happen if constructor of this instance is invoked after BindTable() method is called
            {
                if (sm_NarrowIFBandBreaks != null)
                {
                    BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("DoubleVCOLiteNarrowIFBandBreaks") as BasicCalFile;
                    calFile.ItemChanged -= sm_NarrowIFBandBreaks;
                    sm_NarrowIFBandBreaks = null;
                }
                if (sm_SynthBandBreaksLOFreq != null)
                {
                    BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("DoubleVCOLiteSynthBandBreaksLOFreq") as BasicCalFile;
                    calFile.ItemChanged -= sm_SynthBandBreaksLOFreq;
                    sm_SynthBandBreaksLOFreq = null;
                }
                if (sm_SynthInternalFactors != null)
                {
                    SynthCalFile calFile = AlignDataFactory.Instance.GetCalFile("DoubleVCOLiteSynthInternalFactors") as SynthCalFile;
                    calFile.ItemChanged -= sm_SynthInternalFactors;
                    sm_SynthInternalFactors = null;
                }
                sm_DataTableEventsConnecter = null;
            }
        }
        /// <summary>
        /// Breaks are listed in ascending order with indices 0–14. Consecutive entries bound the
        /// bands that MapLOBandToHarmonicBand and the spur lists below work with. The -80 MHz start
        /// places 0 Hz (CW) inside band 0.
        /// </summary>
        protected override IList<CapabilityItem> GetInitialBandBreakArrays()
        {
            List<CapabilityItem> breakList = new List<CapabilityItem>();
                        
            breakList.Add(new CapabilityItem(-80e6, 0));                    // Band0 for RF Spur and Residual Response
            breakList.Add(new CapabilityItem(WideBandIFreq, 1));            // WideBandIFreq: 250M            
            breakList.Add(new CapabilityItem(850.0e6, 2));
            breakList.Add(new CapabilityItem(1700.0e6, 3));
            breakList.Add(new CapabilityItem(2150.0e6, 4));
            breakList.Add(new CapabilityItem(3080.0e6, 5));
            breakList.Add(new CapabilityItem(HighEndVCOBreakF, 6));
            breakList.Add(new CapabilityItem(4350.0e6, 7));
            breakList.Add(new CapabilityItem(4550.0e6, 8));
            breakList.Add(new CapabilityItem(4850.0e6, 9));
            breakList.Add(new CapabilityItem(5300.0e6, 10));
            breakList.Add(new CapabilityItem(6050.0e6, 11));
            breakList.Add(new CapabilityItem(6800.0e6, 12));
            breakList.Add(new CapabilityItem(7250.0e6, 13));
            breakList.Add(new CapabilityItem(7580.0e6, 14));

            return breakList;
        }
        /// <summary>
        /// Applies only under a manual BandLock. At the listed break indices, two cal entries
        /// (index and index+1) compete. The first set covers the break below each locked band and
        /// moves priority up: BandLock 2, index 5, priority 5 gives 6. The second set covers the
        /// break at the top of each locked band and moves priority down: BandLock 1, index 5,
        /// priority 6 gives 5.
        /// </summary>
        protected override int SetPriority(int index, int priority)
        {
            int b = priority;
            if (this.BandLock != UdSettings.AutomaticSetting)
            {
                // For LOCK to Band 1 and 2 and 3 and 4 and 5 and 6, no need to handle multiple cal at 1.7GHz
                if (((this.BandLock == 1) && (index == 4)) || ((this.BandLock == 2) && (index == 5)) ||
                    ((this.BandLock == 3) && (index == 7)) || ((this.BandLock == 4) && (index == 9)) ||
                    ((this.BandLock == 5) && (index == 10)) || ((this.BandLock == 6) && (index == 11)))
                {
                    if (index == priority) b = priority + 1;
                }
                // For LOCK to Band 0 and 1 and 2 and 3 and 4 and 5, all pick up second cal at 1.7GHz
                else if (((this.BandLock == 0) && (index == 4)) || ((this.BandLock == 1) && (index == 5)) ||
                    ((this.BandLock == 2) && (index == 7)) || ((this.BandLock == 3) && (index == 9)) ||
                    ((this.BandLock == 4) && (index == 10)) || ((this.BandLock == 5) && (index == 11)))
                {
                    if (priority == index + 1) b = priority - 1;
                }                
            }
            return b;
        }
        /// <summary>
        /// Under a manual lock, returns 50 MHz at the top break index of the locked band. The pairs
        /// (0,4), (1,5), (2,7), (3,9), (4,10), (5,11) and (6,13) match the upper ends of the ranges
        /// in MapLOBandToHarmonicBand. All other cases return 0.
        /// </summary>
        protected override double BandLockAdjustStopHz(int index)
        {
            double adjustHz = 0.0;
            if (this.BandLock != UdSettings.AutomaticSetting)
            {
                if (((this.BandLock == 0) && (index == 4)) || ((this.BandLock == 1) && (index == 5)) ||
                    ((this.BandLock == 2) && (index == 7)) || ((this.BandLock == 3) && (index == 9)) ||
                    ((this.BandLock == 4) && (index == 10)) || ((this.BandLock == 5) && (index == 11)) || 
                    ((this.BandLock == 6) && (index == 13)))
                {
                    adjustHz = 50.0e6;
                }
            }
            return adjustHz;
        }
        /// <summary>
        /// Mirrors BandLockAdjustStopHz at the lower break index of each locked band: 5, 6, 8, 10,
        /// 11 and 12 for bands 1–6. Band 0 gets no start adjustment, because it begins at the first
        /// break.
        /// </summary>
        protected override double BandLockAdjustStartHz(int index)
        {
            double adjustHz = 0.0;
            if (this.BandLock != UdSettings.AutomaticSetting)
            {
                if (((this.BandLock == 1) && (index == 5)) || ((this.BandLock == 2) && (index == 6)) ||
                    ((this.BandLock == 3) && (index == 8)) || ((this.BandLock == 4) && (index == 10)) ||
                    ((this.BandLock == 5) && (index == 11)) || ((this.BandLock == 6) && (index == 12)))
                {
                    adjustHz = 50.0e6;
                }
            }
            return adjustHz;
        }

        protected override int GetMaxBandBasedOnOptions()
        {
            int maxBand = DoubleVCOBandNumber_Option507;

            // Option 507 ==>> 14 Calibrated Bands
            // Option 503 ==>>  5 Calibrated Bands
            // Non  503   ==>> 14 Calibrated Bands

            PathModelOptions options = PathModelOptions.Instance;
            // Option 507 is checked first, so it wins if both options are present.
            if (options.IsOption("507"))
            {
                maxBand = DoubleVCOBandNumber_Option507;
            }
            else if (options.IsOption("503"))
            {
                maxBand = DoubleVCOBandNumber_Option503;
            }
            else
            {
                maxBand = DoubleVCOBandNumber_Option507;
            }
            return maxBand;
        }

        /// <summary>
        /// The returned list is the caller's LOSpurFreqList itself. ArrayList is a reference type,
        /// so the removal, the appended residuals and the sort all change the passed list.
        /// </summary>
        protected override ArrayList GetLOAndRFResidualSpurList(ArrayList LOSpurFreqList, ArrayList RFResidualResponseFreqList, int segmentIndex)
        {
            ArrayList CalFreqArray = LOSpurFreqList;

            if (segmentIndex == 2)
            {
                // Remove compares boxed doubles with Equals, so only an exact 1652.5e6 entry is
                // dropped, and nothing happens if it is absent. 1652.5e6 is also the first LO spur
                // point set up for band 3.
                CalFreqArray.Remove(1652.5E6);
            }
            
            CalFreqArray.AddRange(RFResidualResponseFreqList);
            CalFreqArray.Sort();  // Sort the Array
            return CalFreqArray;
        }
        /// <summary>
        /// The segment is built from the bucket count, the IF frequency, the current band's LO and
        /// VCO harmonics, and the LO mode. loFreqOffset does not enter into it.
        /// </summary>
        protected override LODataAcqSegment CreateLOSegment(SweepSegmentInfo segment, Synthesizer.InternalTable currentBand, double ifFreq, bool loFreqOffset)
        {
            return new DoubleVCOLiteSynthLODataAcqSegment(segment.NBuckets, ifFreq, currentBand.LOHarmonic, currentBand.VCOHarmonic, segment.LOMode);
        }

        protected override LODataAcqSegment[] CalcTransitionSegments(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment)
        {
            // For CW mode, only one TG to be calc by DSP
            if (loSegment.TGStart == loSegment.TGStop)
            {
                return base.CalcTransitionSegments(loSegment, nextLoSegment);
            }
            // For Num_of_Sweeptime Mode, two TGs to be calculated by DSP
            else
            {
                return base.CalcRetraceSegments(loSegment, nextLoSegment);
            }
        }

        /// <summary>
        /// Fills the 14 per-band LO-spur point lists (bands 0–13) with a 200 MHz step, then builds
        /// swept and FFT residual lists for the same 14 bands. Residual band edges overlap their
        /// neighbours: band 3 starts at 1600 MHz, below band 2's 1700 MHz top. The swept and FFT
        /// tables use identical edges and differ only in the source hashtable passed to
        /// AddFrequenciesAndSort.
        /// </summary>
        protected override void InitializeFreqInLOSpurAndRFResidualResponse()
        {
            // Initializing all static variables for each section.
            SetupLoSpurPoints(52.5E6,  WideBandIFreq, 200.0E6, ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand0);
            // Bands 0–8 fill lists declared on VCOLiteBaseSynthesizer, and bands 9–13 fill lists
            // on DoubleVCOBaseSynthesizer.
            SetupLoSpurPoints(352.5E6, 800.0E6,  200.0E6, ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand1);
            SetupLoSpurPoints(852.5E6, 1700.0E6, 200.0E6, ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand2);
            SetupLoSpurPoints(1652.5E6,2150.0E6, 200.0E6, ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand3);
            SetupLoSpurPoints(2052.5E6,3080.0E6, 200.0E6, ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand4);
            SetupLoSpurPoints(2971.25E6, HighEndVCOBreakF, 200.0E6, ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand5);
            SetupLoSpurPoints(3771.25E6, 4350.0E6, 200.0E6, ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand6);
            SetupLoSpurPoints(4371.25E6, 4550.0E6, 200.0E6, ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand7);
            SetupLoSpurPoints(4571.25E6, 4850.0E6, 200.0E6,  ref VCOLiteBaseSynthesizer.m_LOSpurFreqPointInBand8);
            SetupLoSpurPoints(4771.25E6, 5300.0E6, 200.0E6,  ref DoubleVCOBaseSynthesizer.m_LOSpurFreqPointInBand9);
            SetupLoSpurPoints(5228.75E6, 6050.0E6, 200.0E6, ref DoubleVCOBaseSynthesizer.m_LOSpurFreqPointInBand10);
            SetupLoSpurPoints(6028.75E6, 6800.0E6, 200.0E6, ref DoubleVCOBaseSynthesizer.m_LOSpurFreqPointInBand11);
            SetupLoSpurPoints(6828.75E6, 7250.0E6, 200.0E6, ref DoubleVCOBaseSynthesizer.m_LOSpurFreqPointInBand12);
            SetupLoSpurPoints(7228.75E6, 7580.0E6, 200.0E6, ref DoubleVCOBaseSynthesizer.m_LOSpurFreqPointInBand13);

            // Create 2D ArrayList for holding RF Residual Response in each band
            InstantiateResidualsLists();

            List<Tuple<ArrayList, Tuple<double, double>>> bandEdgesList = new List<Tuple<ArrayList, Tuple<double, double>>>();
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand0, new Tuple<double, double>(-80.0E6, WideBandIFreq)));              //Because CW is 0Hz;             
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand1, new Tuple<double, double>(200.0E6, 850.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand2, new Tuple<double, double>(UltraWideBandIFreq, 1700.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand3, new Tuple<double, double>(1600.0E6, 2150.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand4, new Tuple<double, double>(2050.0E6, 3080.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand5, new Tuple<double, double>(HighEndVCOFreqL, HighEndVCOBreakF)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand6, new Tuple<double, double>(3700.0E6, 4350.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand7, new Tuple<double, double>(4250.0E6, 4550.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand8, new Tuple<double, double>(4450.0E6, 4850.0E6)));
			bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand9, new Tuple<double, double>(4750.0E6, 5300.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand10, new Tuple<double, double>(5200.0E6, 6050.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand11, new Tuple<double, double>(5950.0E6, 6800.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand12, new Tuple<double, double>(6700.0E6, 7250.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand13, new Tuple<double, double>(7150.0E6, 7580.0E6)));

            // Each (list, edges) pair receives the frequencies from the given hashtable, ranged by
            // its edges and then sorted.
            AddFrequenciesAndSort(bandEdgesList, DoubleVCOBaseSynthesizer.sm_EconUWSweptResidualsFreqHt);

            bandEdgesList = new List<Tuple<ArrayList, Tuple<double, double>>>();
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand0, new Tuple<double, double>(-80.0E6, WideBandIFreq)));              //Because CW is 0Hz;             
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand1, new Tuple<double, double>(200.0E6, 850.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand2, new Tuple<double, double>(UltraWideBandIFreq, 1700.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand3, new Tuple<double, double>(1600.0E6, 2150.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand4, new Tuple<double, double>(2050.0E6, 3080.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand5, new Tuple<double, double>(HighEndVCOFreqL, HighEndVCOBreakF)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand6, new Tuple<double, double>(3700.0E6, 4350.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand7, new Tuple<double, double>(4250.0E6, 4550.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand8, new Tuple<double, double>(4450.0E6, 4850.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand9, new Tuple<double, double>(4750.0E6, 5300.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand10, new Tuple<double, double>(5200.0E6, 6050.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand11, new Tuple<double, double>(5950.0E6, 6800.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand12, new Tuple<double, double>(6700.0E6, 7250.0E6)));
            bandEdgesList.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand13, new Tuple<double, double>(7150.0E6, 7580.0E6)));

            AddFrequenciesAndSort(bandEdgesList, DoubleVCOBaseSynthesizer.sm_EconUWFftResidualsFreqHt);
        }

        /// <summary>
        /// Builds the frequency/width pairs for the notches of the moving 2nd LO in one segment.
        /// The selector decides whether LO spurs, RF residuals or both contribute. Segments 0–3 use
        /// the wider Band0 widths. RemoveNothing, or any other value, leaves the list empty and
        /// returns a zero-length array.
        /// </summary>
        protected override double[] GetCurrentSegmentFreqArrOfMoving2ndLO(int segIndex, Moving2ndLOSelectEnum arg)
        {
            double[] FreqArr;
            ArrayList freqArrFilterBandWidth = new ArrayList();
            ArrayList LOSpurFreqInBand = GetLOSpurFreqList(segIndex);
            ArrayList RFResidualResponseFreqInBand = GetRFResidualResponseFreqList(segIndex);

            if ((segIndex == 0) || (segIndex == 1) || (segIndex == 2) || (segIndex == 3))
            {
                if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
                {
                    freqArrFilterBandWidth = FreqToFreqBandWidthOfMoving2ndLO(LOSpurFreqInBand, m_Move2ndLOWidth_InRBBand0LOSpur);
                }
                else if (arg == Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
                {
                    freqArrFilterBandWidth = FreqToFreqBandWidthOfMoving2ndLO(RFResidualResponseFreqInBand, m_Move2ndLOWidth_InRFBand0ResidualResp);
                }
                else if (arg == Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
                {
                    // This assignment aliases the list returned by GetLOSpurFreqList, so the
                    // Remove below acts on that list object, not on a copy.
                    freqArrFilterBandWidth = LOSpurFreqInBand;
                    freqArrFilterBandWidth.Remove(1652.5E6);

                    // The LO-spur and residual sets are widened separately with their own widths
                    // before being merged and sorted.
                    freqArrFilterBandWidth = FreqToFreqBandWidthOfMoving2ndLO(freqArrFilterBandWidth, m_Move2ndLOWidth_InRBBand0LOSpur);
                    freqArrFilterBandWidth.AddRange(FreqToFreqBandWidthOfMoving2ndLO(RFResidualResponseFreqInBand, m_Move2ndLOWidth_InRFBand0ResidualResp));
                    freqArrFilterBandWidth.Sort();
                }
            }
            else
            {
                if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
                {
                    freqArrFilterBandWidth = FreqToFreqBandWidthOfMoving2ndLO(LOSpurFreqInBand, m_Move2ndLOWidth_InLOSpur);
                }
                if (arg == Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
                {
                    freqArrFilterBandWidth = FreqToFreqBandWidthOfMoving2ndLO(RFResidualResponseFreqInBand, m_Move2ndLOWidth_InRFResidualResp);
                }
                else if (arg == Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
                {
                    freqArrFilterBandWidth = FreqToFreqBandWidthOfMoving2ndLO(LOSpurFreqInBand, m_Move2ndLOWidth_InLOSpur);
                    freqArrFilterBandWidth.AddRange(FreqToFreqBandWidthOfMoving2ndLO(RFResidualResponseFreqInBand, m_Move2ndLOWidth_InRFResidualResp));
                    freqArrFilterBandWidth.Sort();
                }
            }
            // ToArray(typeof(double)) requires every element to be a boxed double; any other
            // element type raises InvalidCastException.
            FreqArr = (double[])(freqArrFilterBandWidth.ToArray(typeof(double)));
            return FreqArr;
        }

        /// <summary>
        /// Maps the LO mode to a cycle-slip time: 1 ms for Normal or External, and 100 µs / 3 ≈
        /// 33.3 µs for the mixed modes, which is 1/30 of the normal value. Any other mode throws.
        /// </summary>
        protected override double GetCycleSlipFromLoMode(LOMode loMode)
        {
            double cs;
            switch (loMode)
            {
                case LOMode.Normal:
                case LOMode.External:
                    // 1 ms;
                    cs = 1.0E-3;
                    break;
                case LOMode.MixedNormal:
                case LOMode.MixedExternal:
                    // 33.333333333 us
                    cs = 100.0E-6 / 3.0;
                    break;
                default:
                    throw new Exception("Invalid LO Mode");
            }
            return cs;
        }

        #region Event handler
        /// <summary>
        /// Each handler forwards a changed row to the shared BandBreaksRowChanged, together with
        /// the dictionary to update and the cal-file name.
        /// </summary>
        private void NarrowBandBreaksRowChanged(object sender, CalFileChangedEventArgs e)
        {
            this.BandBreaksRowChanged(sm_NarrowBandBreaksDict, e, "DoubleVCOLiteNarrowIFBandBreaks");
        }
        private void WideBandBreaksRowChanged(object sender, CalFileChangedEventArgs e)
        {
            this.BandBreaksRowChanged(sm_WideBandBreaksDict, e, "DoubleVCOLiteWideIFBandBreaks");
        }
        private void LOBandBreaksRowChanged(object sender, CalFileChangedEventArgs e)
        {
            // This is the only handler here that passes true, which marks the LO-frequency break
            // table for BandBreaksRowChanged.
            this.BandBreaksRowChanged(sm_LOBandBreaksDict, e, "DoubleVCOLiteSynthBandBreaksLOFreq", true);
        }
        #endregion
    }
    // Double VCO_lite Synthesizer Rev_1
    public class DoubleVCOLiteSynthesizerRev1 : DoubleVCOLiteSynthesizer
    {
        /// <summary>
        /// Adds no behaviour; it runs the base constructor, which creates the shared attenuator
        /// hashtable on first use and takes the StatusReporter instance.
        /// </summary>
        public DoubleVCOLiteSynthesizerRev1() : base()
        { }
    }    
}
