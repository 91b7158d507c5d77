/*
 * Configures a double-VCO synthesizer on top of DoubleVCOBaseSynthesizer. It supplies fixed IF
 * frequencies, the initial band-break table, band-lock rules, and LO spur and RF residual
 * frequency lists for bands 14 to 21, handing bands 0 to 13 to the base class. CalculateCapability
 * builds the break list that MapLOBandToHarmonicBand later indexes: the base capability gets
 * moving-2nd-LO breaks added, then tracking-generator frequency breaks, then attenuator breaks.
 * InitializeFreqInLOSpurAndRFResidualResponse fills static spur and residual lists.
 * GetLOSpurFreqList and GetRFResidualResponseFreqList copy those lists out, and
 * GetCurrentSegmentFreqArrOfMoving2ndLO passes them with a width to
 * FreqToFreqBandWidthOfMoving2ndLO. Cal-file change handlers are attached once per process, by
 * whichever instance first calls BindTables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	/// <summary>
	/// Every ArrayList field and handler field below is static, so all instances read and fill the
	/// same spur and residual lists; only m_TrackingGeneratorLite belongs to a single instance.
	/// </summary>
	public class DoubleVCOSynthesizer : DoubleVCOBaseSynthesizer 
	{
		/// <summary>
		/// Width passed to FreqToFreqBandWidthOfMoving2ndLO for RF residual points in segments 4 to
		/// 7. Other segments use the 1.2 MHz width below, and LO spur points use 4.8 MHz in every
		/// segment.
		/// </summary>
		private const double m_Move2ndLOWidth_InRFBand1ResidualResp = 5e6;	// 5 MHz
        private const double m_Move2ndLOWidth_InRFResidualResp = 1.2e6;	// 1.2 MHz
        private const double m_Move2ndLOWidth_InLOSpur = 4.8e6;			// 4.8 MHz

		/// <summary>
		/// Returned unchanged by NarrowBandIfFreq and WideBandIfFreq.
		/// </summary>
		const double DOUBLENARROWBANDIFFREQ				= 735e6;
		const double DOUBLEWIDEBANDIFFREQ				= 850e06;
      
		/// <summary>
		/// Highest band number for each option set, picked by GetMaxBandBasedOnOptions. The
		/// Option513 value 15 also serves as band index 15 in the break table and the band-lock
		/// tables. The Option526 value 24 is the highest adjusted index MapLOBandToHarmonicBand
		/// accepts.
		/// </summary>
		const int DoubleVCOBandNumber_Option503    = 4;
		const int DoubleVCOBandNumber_Option507    = 8;
		const int DoubleVCOBandNumber_Option513    = 15;
		protected const int DoubleVCOBandNumber_Option526    = 24;

		/// <summary>
		/// Kept so UnbindTables can remove the same delegate instances that BindTables attached;
		/// such a field stays null when its cal file was not found at bind time.
		/// </summary>
		protected static BasicCalFile.ItemChangedEventHandler sm_NarrowIFBandBreaks; 
		protected static BasicCalFile.ItemChangedEventHandler sm_WideIFBandBreaks; 
		protected static BasicCalFile.ItemChangedEventHandler sm_SynthBandBreaksLOFreq; 
		protected static SynthCalFile.ItemChangedEventHandler	sm_SynthInternalFactors; 
		protected static SynthCalFile.ItemChangedEventHandler	sm_SynthInternalFactorsLOFreq; 

		/// <summary>
		/// Static and shared by all instances. Null until
		/// InitializeFreqInLOSpurAndRFResidualResponse passes them by ref to SetupLoSpurPoints;
		/// GetLOSpurFreqList copies them into a new list on each call.
		/// </summary>
		protected static ArrayList m_LOSpurFreqPointInBand14 = null;	// 13.6225 GHz to 13.8 GHz
		protected static ArrayList m_LOSpurFreqPointInBand15 = null;	// 13.6225 GHz to 15.5 GHz

        protected static ArrayList m_LOSpurFreqPointInBand16 = null;	// 16.0225 GHz to 17.05 GHz
        protected static ArrayList m_LOSpurFreqPointInBand17 = null;	// 17.6225 GHz to 19.35 GHz

        protected static ArrayList m_LOSpurFreqPointInBand18 = null;	// 19.9775 GHz to 20.7775 GHz
        protected static ArrayList m_LOSpurFreqPointInBand19 = null;	// 21.6225 GHz to 22.85 GHz
        protected static ArrayList m_LOSpurFreqPointInBand20 = null;	// 23.2225 GHz to 24.25 GHz
        protected static ArrayList m_LOSpurFreqPointInBand21 = null;	// 24.8225 GHz to 26.55 GHz

        /// <summary>
        /// Swept residual-response lists. InstantiateResidualsLists creates them empty while still
        /// null, and AddFrequenciesAndSort fills them with sm_EconUWSweptResidualsFreqHt.
        /// GetRFResidualResponseFreqList returns a copy of them whenever the span is not zero.
        /// </summary>
        protected static ArrayList m_SweptRFResiRespFreqInBand14 = null;
        protected static ArrayList m_SweptRFResiRespFreqInBand15 = null;

        protected static ArrayList m_SweptRFResiRespFreqInBand16 = null;
        protected static ArrayList m_SweptRFResiRespFreqInBand17 = null;

        protected static ArrayList m_SweptRFResiRespFreqInBand18 = null;
        protected static ArrayList m_SweptRFResiRespFreqInBand19 = null;
        protected static ArrayList m_SweptRFResiRespFreqInBand20 = null;
        protected static ArrayList m_SweptRFResiRespFreqInBand21 = null;

        /// <summary>
        /// FFT counterparts of the swept lists, filled with sm_EconUWFftResidualsFreqHt and chosen
        /// by GetRFResidualResponseFreqList only at zero span.
        /// </summary>
        protected static ArrayList m_FftRFResiRespFreqInBand14 = null;
        protected static ArrayList m_FftRFResiRespFreqInBand15 = null;

        protected static ArrayList m_FftRFResiRespFreqInBand16 = null;
        protected static ArrayList m_FftRFResiRespFreqInBand17 = null;      

        protected static ArrayList m_FftRFResiRespFreqInBand18 = null;
        protected static ArrayList m_FftRFResiRespFreqInBand19 = null;
        protected static ArrayList m_FftRFResiRespFreqInBand20 = null;
        protected static ArrayList m_FftRFResiRespFreqInBand21 = null;

		/// <summary>
		/// Resolved in Bind and used only while InternalTGState is true; it stays unset for an
		/// instance whose Name contains PredictSettings.
		/// </summary>
		private TrackingGeneratorLite m_TrackingGeneratorLite;

		/// <summary>
		/// The 2nd LO starts at InitialStartFreq.
		/// </summary>
		protected override double Default2ndLoFreq {
			get {
				return InitialStartFreq;
			}
		}

		protected override double SegmentEdgeAdjustment 
		{
			get {return 0.43e6;}
		}

		protected override bool EnableDitherReset {
			get {
				return true;
			}
		}
     
		protected override double NarrowBandIfFreq 
		{
			get {return DOUBLENARROWBANDIFFREQ;}
		}
     
		protected override double WideBandIfFreq
		{
			get {return DOUBLEWIDEBANDIFFREQ;}
		}

		/// <summary>
		/// Runs the base binding first, then looks up the signal-route and tracking-generator
		/// hardware by name.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind(hwMgr);
            // IndexOf returns -1 when the text is absent, so this returns early whenever Name
            // contains PredictSettings, leaving both hardware fields as they were.
            if (!(Name.IndexOf("PredictSettings") < 0))
            {
                return;
            }
            // The as cast yields null if the found hardware is not SAAifSignalRouteEconUW, whereas
            // the direct cast on the next line throws InvalidCastException for a non-null object
            // of another type.
            m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRouteEconUW;

            m_TrackingGeneratorLite = (TrackingGeneratorLite)hwMgr.GetHardware("TrackingGenerator");
		}

		/// <summary>
		/// Turns a capability break index into a harmonic band number, or -1. The index is checked
		/// against m_BandBreakArrForLOSpurAndRFResidResp, so CalculateCapability must have filled
		/// that list before this runs.
		/// </summary>
		public override int MapLOBandToHarmonicBand(int bandBreakIndex)
		{
            int lowBandBreakIndex = bandBreakIndex;

            // If there is only 1 bandBreak a value of -1 would result in an exception, use
            // if only bandBreak (bandBreakIndex + 1)
            int highBandBreakIndex = bandBreakIndex + 1;

            // Negative indexes and indexes past the end of the break list throw.
            if ((lowBandBreakIndex < 0) || (lowBandBreakIndex >= m_BandBreakArrForLOSpurAndRFResidResp.Count))
            {
                throw new Exception(string.Format("DoubleVCOSynthesizer::MapLOBandToHarmonicBand(): Invalid bandBreakIndex = {0}", bandBreakIndex));
            }

            // The last break has no next entry, so both frequencies handed on come from the same
            // break.
            if (highBandBreakIndex >= m_BandBreakArrForLOSpurAndRFResidResp.Count)
            {
                highBandBreakIndex = lowBandBreakIndex;
            }

            // AdjustBandBreakIndex gets the frequency at this break and at the next one. Its
            // result replaces bandBreakIndex for the range check and the band ladder that follow.
            bandBreakIndex = AdjustBandBreakIndex(m_BandBreakArrForLOSpurAndRFResidResp[lowBandBreakIndex].Frequency, m_BandBreakArrForLOSpurAndRFResidResp[highBandBreakIndex].Frequency, lowBandBreakIndex);

            // The adjusted index must fall in 0 to 24; anything else throws.
            if ((bandBreakIndex < 0) || (bandBreakIndex > DoubleVCOBandNumber_Option526))
            {
                throw new Exception(String.Format("DoubleVCOSynthesizer::MapLOBandToHarmonicBand(): Invalid bandBreakIndex = {0}", bandBreakIndex));
            }

            int retVal;

            // With no band lock (-1) the adjusted index picks the band from the ladder below;
            // otherwise the lock value itself is returned.
            if (BandLock == -1)
			{
				if (bandBreakIndex < 0)
				{
					retVal = -1;          // Band to Trigger
				}

				// The first matching upper bound wins. For example, index 8 gives 2, index 11 or
				// 12 gives 4, index 14 or 15 gives 6, and index 21 to 23 gives 11. Index 24 falls
				// through to -1.
				if (bandBreakIndex <= 3)
					  retVal = 0;
				else if (bandBreakIndex <= 6)
					  retVal = 1;
				else if (bandBreakIndex <= 9)
					  retVal = 2;
				else if (bandBreakIndex <= 10)
					  retVal = 3;
				else if (bandBreakIndex <= 12)
					  retVal = 4;
				else if (bandBreakIndex <= 13)
					  retVal = 5;
				else if (bandBreakIndex <= DoubleVCOBandNumber_Option513)
					  retVal = 6;                      
				else if (bandBreakIndex <= 16)
					  retVal = 7;                      
				else if (bandBreakIndex <= 17)
					  retVal = 8;                      
				else if (bandBreakIndex <= 19)
					  retVal = 9;            
				else if (bandBreakIndex <= 20)
					  retVal = 10;
				else if (bandBreakIndex <= 23)
					  retVal = 11;
				else
					  retVal = -1;				// Band = -1 Band to trigger
			}
			else 
			{
                // A lock outside 0 to 23 maps to -1. A lock inside that range is returned whatever
                // the index, e.g. BandLock 5 returns 5.
                if (BandLock < 0 || BandLock > 23)
                {
                    retVal = -1;                   // Band to Lock
                } 
                else
                {
                    retVal = BandLock;
                } 

			}

			return retVal;
		}

        public override void SaveSynthesizerState()
        {
            base.SaveSynthesizerState();
            // Stored after the base class adds its own entries, under the key
            // RecallSynthesizerState looks for.
            m_SynthesizerState.Add("TGState", TGState);
        }
        
        public void RecallSynthesizerState()
        {
            // Restores values key by key. A missing key leaves that property as it is, and a null
            // or empty dictionary restores nothing.
            if (m_SynthesizerState != null && m_SynthesizerState.Count > 0)
            {
                if (m_SynthesizerState.ContainsKey("LOBandLock"))
                {
                    // Unboxing with (int) or (bool) requires the stored object to be exactly that
                    // type; otherwise InvalidCastException is thrown.
                    LOBandLock = (int)m_SynthesizerState["LOBandLock"];
                }

                if (m_SynthesizerState.ContainsKey("BandLock"))
                {
                    BandLock = (int)m_SynthesizerState["BandLock"];
                }

                if (m_SynthesizerState.ContainsKey("Moving2ndLOSelect"))
                {
                    m_moving2ndLOSelect = (Moving2ndLOSelectEnum)m_SynthesizerState["Moving2ndLOSelect"];
                }

                if (m_SynthesizerState.ContainsKey("TGState"))
                {
                    TGState = (bool)m_SynthesizerState["TGState"];
                }

                if (m_SynthesizerState.ContainsKey("SegmentsInfo"))
                {
                    // The full sweep is set up from the saved list before the first segment is
                    // programmed and SSM is enabled. Index 0 requires the saved list to hold at
                    // least one segment.
                    m_SegmentsInfo = m_SynthesizerState["SegmentsInfo"] as IList<SweepSegmentInfo>;

                    InitializeFullSweep(m_SegmentsInfo);

                    // Programming the First segment. Restore_State may not program the segment, while programming hardware depends
                    // on the correct state of the system.
                    InitNewSweep(m_SegmentsInfo[0]);

                    EnableSSM();
                }
            }
        }

		public override IList<CapabilityItem> CalculateCapability(LOMode mode, PreampSetting preamp)
		{
			// The base result is kept in m_BandBreakArr. The final list is stored in
			// m_BandBreakArrForLOSpurAndRFResidResp and returned, after three merges in this
			// order: moving-2nd-LO breaks, tracking-generator frequency breaks, attenuator breaks.
			m_BandBreakArr = base.CalculateCapability(mode,preamp);

			IList<CapabilityItem> Break = CalculateAdditionalBreakForMoving2ndLO(m_BandBreakArr);

			IList <CapabilityItem> tem = AddCapalibtyfromTGFreqBand(Break);
			m_BandBreakArrForLOSpurAndRFResidResp = AddCapabilityForTGAttenuator(tem);
			return m_BandBreakArrForLOSpurAndRFResidResp;

		}
		/// <summary>
		/// When InternalTGState is false, the input list is returned as it is. Otherwise the input
		/// break frequencies and the tracking generator's frequency capability points are pooled,
		/// sorted ascending and renumbered from 0, so indexes no longer match the input; equal
		/// frequencies appear twice. Example: breaks 1 GHz (0) and 3 GHz (1) plus a point at 2 GHz
		/// give 1 GHz (0), 2 GHz (1), 3 GHz (2).
		/// </summary>
		protected IList <CapabilityItem> AddCapalibtyfromTGFreqBand(IList<CapabilityItem> baseBreak)
		{			
			List <CapabilityItem> list = new List<CapabilityItem>();
			if (InternalTGState)
			{
				m_TrackingGeneratorLite.CalculateFrequencyCapability();

				ArrayList ScartFreqArray = new ArrayList();
			
				for (int i = 0; i < baseBreak.Count; i++)					//Insert YTF Band Center in Scart frequency point
				{
					// Every element is a boxed double, which lets ArrayList.Sort compare
					// numerically and lets the (double) unboxing below succeed.
					ScartFreqArray.Add(baseBreak[i].Frequency);
				}

				for (int j = 0; j < m_TrackingGeneratorLite.CalculateFrequencyCapability().Length; j++)	//Insert TG capability into Scart frequency list
				{
					ScartFreqArray.Add(m_TrackingGeneratorLite.CalculateFrequencyCapability()[j]);
				}

				ScartFreqArray.Sort();																	//Resort the Scart frequency list

				for (int k = 0; k < ScartFreqArray.Count; k++)												//Assign Breaks to each member of Scart(YTF Band + TG breaks)
				{
					// The index given is the sorted position, not the index the break had in the
					// input.
					list.Add(new CapabilityItem((double)ScartFreqArray[k], k));
				}

				return list;
			}
			else
				return baseBreak;
		}

		/// <summary>
		/// Adds breaks where a tracking-generator attenuator point falls on the line running from
		/// the start Ampl value to the stop Ampl value. It acts only with the internal generator on
		/// and with both the frequency pair and the Ampl pair unequal, which also keeps the
		/// interpolation below from dividing by zero. Otherwise the input list is returned
		/// unchanged.
		/// </summary>
		protected IList <CapabilityItem> AddCapabilityForTGAttenuator(IList<CapabilityItem> baseBreak)
		{
			List <CapabilityItem> list = new List<CapabilityItem>();
			if (  InternalTGState 
				&& UserStartCenterFreq != UserStopCenterFreq
				&& UserStartCenterAmpl != UserStopCenterAmpl)
			{
				ArrayList SegCuttingFreqList = new ArrayList();
				for (int i = 0; i < m_TrackingGeneratorLite.CalculateAttenuatorCapability().Length; i++)
				{
					double AttenFC = m_TrackingGeneratorLite.CalculateAttenuatorCapability()[i];
					// Keeps attenuator points inside the closed Ampl range, whichever end is
					// larger; the outer condition already rules out equal ends.
					if (UserStartCenterAmpl < UserStopCenterAmpl)
					{
						if ((AttenFC >= UserStartCenterAmpl) && (AttenFC <= UserStopCenterAmpl))
						{
							SegCuttingFreqList.Add(AttenFC);
						}
					}
					else if (UserStartCenterAmpl > UserStopCenterAmpl)
					{
						if ((AttenFC >= UserStopCenterAmpl) && (AttenFC <= UserStartCenterAmpl))
						{
							SegCuttingFreqList.Add(AttenFC);
						}
					}
				}

				ArrayList CuttingFreqList = new ArrayList();
				for (int j = 0; j < SegCuttingFreqList.Count; j++)
				{
					double dY = (double)SegCuttingFreqList[j];
					// Linear interpolation from Ampl to frequency along the line through (start
					// Ampl, start freq) and (stop Ampl, stop freq). Example: start 1 GHz at -10
					// and stop 3 GHz at -20; point -15 gives (-5 * 2e9 / -10) + 1e9 = 2 GHz.
					double dX = ((dY - UserStartCenterAmpl) * (UserStopCenterFreq - UserStartCenterFreq)/ (UserStopCenterAmpl - UserStartCenterAmpl)) + UserStartCenterFreq;
					CuttingFreqList.Add(dX);
				}
				// The interpolated frequencies are sorted ascending before being merged with the
				// input breaks.
				CuttingFreqList.Sort();

				double[] SegFreqPointArr = (double[])CuttingFreqList.ToArray(typeof(double));

				ArrayList ScartFreqArray = new ArrayList();

				for (int i = 0; i < baseBreak.Count; i++)					//Insert YTF Band Center in Scart frequency point
				{
					ScartFreqArray.Add(baseBreak[i].Frequency);
				}

				for (int j = 0; j < SegFreqPointArr.Length; j++)					//Insert TG capability into Scart frequency list
				{
					ScartFreqArray.Add(SegFreqPointArr[j]);
				}

				// The merged list is sorted and renumbered just as in AddCapalibtyfromTGFreqBand,
				// so every inserted point shifts the indexes of the breaks above it.
				ScartFreqArray.Sort();											//Resort the Scart frequency list

				for (int k = 0; k < ScartFreqArray.Count; k++)					//Assign Breaks to each member of Scart(YTF Band + TG breaks)
				{
					list.Add(new CapabilityItem((double)ScartFreqArray[k], k));
				}

				return list;
			}
			else 
			{
				return baseBreak;
			}

		}

		/// <summary>
		/// The first instance to call this becomes sm_DataTableEventsConnecter and attaches
		/// handlers bound to itself. Later instances find the connector set and attach nothing, so
		/// each cal file gets one handler per process. A cal file that is missing or of another
		/// type is skipped, and its handler field stays null.
		/// </summary>
		protected override void BindTables()
		{
			if (sm_DataTableEventsConnecter == null) 
			{
				sm_DataTableEventsConnecter = this;

				BasicCalFile source = AlignDataFactory.Instance.GetCalFile("DoubleVCONarrowIFBandBreaks") as BasicCalFile;

				if (source != null) 
				{
					source.ItemChanged += (sm_NarrowIFBandBreaks = new BasicCalFile.ItemChangedEventHandler(this.NarrowBandBreaksRowChanged));
				}

				source = AlignDataFactory.Instance.GetCalFile("DoubleVCOSynthBandBreaksLOFreq") as BasicCalFile;

				if (source != null) 
				{
					source.ItemChanged += (sm_SynthBandBreaksLOFreq = new BasicCalFile.ItemChangedEventHandler(this.LOBandBreaksRowChanged));
				}

				SynthCalFile source1 = AlignDataFactory.Instance.GetCalFile("DoubleVCOSynthInternalFactors") as SynthCalFile;

				if (source1 != null) 
				{
					source1.ItemChanged +=(sm_SynthInternalFactors = new SynthCalFile.ItemChangedEventHandler(this.SynthInternalFactorsRowChanged));
				}

				source = AlignDataFactory.Instance.GetCalFile("EconUWSweptResidualsFreq") as BasicCalFile;

				if (source != null) 
				{
					source.ItemChanged += (sm_EconUWSweptResidualsFreq = new BasicCalFile.ItemChangedEventHandler(this.EconUWSweptResidualsFreqRowChanged));
				}

				source = AlignDataFactory.Instance.GetCalFile("EconUWFftResidualsFreq") as BasicCalFile;

				if (source != null) 
				{
					source.ItemChanged += (sm_EconUWFftResidualsFreq = new BasicCalFile.ItemChangedEventHandler(this.EconUWFftResidualsFreqRowChanged));
				}
			}
		}

		/// <summary>
		/// Only the instance that did the binding detaches anything. Each stored handler is removed
		/// from a freshly looked-up cal file and its field is cleared.
		/// </summary>
		protected override void UnbindTables()
		{
			if (this == sm_DataTableEventsConnecter) 
			{
				if (sm_NarrowIFBandBreaks != null) 
				{
					(AlignDataFactory.Instance.GetCalFile("DoubleVCONarrowIFBandBreaks") as BasicCalFile).ItemChanged -= sm_NarrowIFBandBreaks;
					sm_NarrowIFBandBreaks = null;
				}

				if (sm_SynthBandBreaksLOFreq != null) 
				{
					(AlignDataFactory.Instance.GetCalFile("DoubleVCOSynthBandBreaksLOFreq") as BasicCalFile).ItemChanged -= sm_SynthBandBreaksLOFreq;
					sm_SynthBandBreaksLOFreq = null;
				}

				if (sm_SynthInternalFactors != null) 
				{
					(AlignDataFactory.Instance.GetCalFile("DoubleVCOSynthInternalFactors") as SynthCalFile).ItemChanged -= sm_SynthInternalFactors;
					sm_SynthInternalFactors = null;
				}

				// Clearing the connector lets the next BindTables call, from any instance, attach
				// fresh handlers.
				sm_DataTableEventsConnecter = null;
			}
		}  

		/// <summary>
		/// Seventeen breaks, indices 0 to 16, from -80 MHz up to 26.55 GHz. Index 3 takes its
		/// frequency from LowEndVCOBreakF1, and index 15 takes its number from the Option513
		/// constant.
		/// </summary>
		protected override IList<CapabilityItem> GetInitialBandBreakArrays()
		{
			List<CapabilityItem> list = new List<CapabilityItem>();

			list.Add(new CapabilityItem(-80e6, 0));
          
			list.Add(new CapabilityItem(740e6, 1));
          
			list.Add(new CapabilityItem(1.35e9, 2));
          
			list.Add(new CapabilityItem(LowEndVCOBreakF1, 3));

			list.Add(new CapabilityItem(3.05e9, 4));

			list.Add(new CapabilityItem(4.365e9, 5));

			list.Add(new CapabilityItem(7.55e9, 6));

			list.Add(new CapabilityItem(9.25e9, 7));

			list.Add(new CapabilityItem(11.05e9, 8));

			list.Add(new CapabilityItem(12.75e9, 9));

			list.Add(new CapabilityItem(14.55e9, 10));

			list.Add(new CapabilityItem(16.55e9, 11));

			list.Add(new CapabilityItem(18.55e9, 12));

			list.Add(new CapabilityItem(20.55e9, 13));

			list.Add(new CapabilityItem(22.55e9, 14));

			list.Add(new CapabilityItem(24.55e9, DoubleVCOBandNumber_Option513));

			list.Add(new CapabilityItem(26.55e9, 16));
			return list;
		}

		/// <summary>
		/// With a band lock set, adjusts the priority at a break shared by two neighbouring locked
		/// bands (index 3, 7, 10, 12, 14, 15, 17, 18, 19 or 20). For the upper band of the pair, a
		/// priority equal to the index rises by one; for the lower band, a priority of index+1
		/// drops by one. Example: BandLock 2, index 7, priority 7 returns 8; BandLock 1, index 7,
		/// priority 8 returns 7. Any other input returns priority unchanged.
		/// </summary>
		protected override int SetPriority(int index, int priority)
		{
			int newPriority = priority; 
			
			if (BandLock != -1)
			{
				if ((((BandLock == 1) && (index == 3)) || 
					 ((BandLock == 2) && (index == 7)) ||
					 ((BandLock == 3) && (index == 10)) ||
					 ((BandLock == 4) && (index == 12)) ||
					 ((BandLock == 5) && (index == 14)) ||
					 ((BandLock == 6) && (index == DoubleVCOBandNumber_Option513)) ||
					 ((BandLock == 7) && (index == 17)) ||
					 ((BandLock == 8) && (index == 18)) ||
					 ((BandLock == 9) && (index == 19)) ||
					 ((BandLock == 10) && (index == 20))))
				{
					if ((index == priority))
					{
						newPriority = priority + 1; 				// Full contribution
					}
					  
				}
				else if ((((BandLock == 0) && (index == 3)) ||
					 ((BandLock == 1) && (index == 7)) ||
					 ((BandLock == 2) && (index == 10)) ||
					 ((BandLock == 3) && (index == 12)) ||
					 ((BandLock == 4) && (index == 14)) ||
					 ((BandLock == 5) && (index == DoubleVCOBandNumber_Option513)) ||
					 ((BandLock == 6) && (index == 17)) ||
					 ((BandLock == 7) && (index == 18)) ||
					 ((BandLock == 8) && (index == 19)) ||
					 ((BandLock == 9) && (index == 20))))
				{
					if (priority == (index + 1))
					{
					newPriority = priority - 1;						// Partial contribution
					}
				}
			}
       
			return newPriority;
		}
      
		/// <summary>
		/// Returns 10 MHz for the same lower-band pairs that SetPriority lowers, such as BandLock 0
		/// at index 3 or BandLock 9 at index 20. It returns 0 otherwise, including when no lock is
		/// set.
		/// </summary>
		protected override double BandLockAdjustStopHz(int index)
		{
			double adjustStopHz = 0;
			if (BandLock != -1)
			{
				if ((((BandLock == 0) && (index == 3)) || 
					 ((BandLock == 1) && (index == 7)) ||
					 ((BandLock == 2) && (index == 10)) ||
					 ((BandLock == 3) && (index == 12)) ||
					 ((BandLock == 4) && (index == 14)) ||
					 ((BandLock == 5) && (index == DoubleVCOBandNumber_Option513)) ||
					 ((BandLock == 6) && (index == 17)) ||
					 ((BandLock == 7) && (index == 18)) ||
					 ((BandLock == 8) && (index == 19)) ||
					 ((BandLock == 9) && (index == 20))))
				{
					adjustStopHz = 10e6;
				}
					  
			}
			return adjustStopHz;
		}
      
		/// <summary>
		/// Returns 10 MHz for its own pair table, such as BandLock 1 at index 4, BandLock 2 at
		/// index 8 or BandLock 10 at index 21, and 0 otherwise. These pairs differ from
		/// SetPriority's: BandLock 2 at index 7 gives 0 here.
		/// </summary>
		protected override double BandLockAdjustStartHz(int index)
		{
			double adjustStartHz = 0;
			if (BandLock != -1)
			{
                if ((((BandLock == 1) && (index == 4)) ||
					 ((BandLock == 2) && (index == 8)) ||
					 ((BandLock == 3) && (index == 11)) ||
					 ((BandLock == 4) && (index == 13)) ||
					 ((BandLock == 5) && (index == DoubleVCOBandNumber_Option513)) ||
					 ((BandLock == 6) && (index == 16)) ||
					 ((BandLock == 7) && (index == 18)) ||
					 ((BandLock == 8) && (index == 19)) ||
					 ((BandLock == 9) && (index == 20)) ||
					 ((BandLock == 10) && (index == 21))))
				{
					adjustStartHz = 10e6;
				}
					   
			}
			return adjustStartHz;
		}

		protected override int GetMaxBandBasedOnOptions() 
		{
			PathModelOptions pmo = PathModelOptions.Instance;
			// Max LO band based on options
			int retVal;
			// Options are tested in a fixed order and the first match wins: 526 gives 24, 513 or
			// 514 gives 15, 503 gives 4, 507 gives 8. With both 503 and 507 present the result is
			// 4; with none of them it is 24, as for 526.
			if (pmo.IsOption("526"))
			{
				retVal = DoubleVCOBandNumber_Option526;
			}
			else if (pmo.IsOption("513") || pmo.IsOption("514"))
			{
				retVal = DoubleVCOBandNumber_Option513;
			}
			else if (pmo.IsOption("503"))
			{
				retVal = DoubleVCOBandNumber_Option503;
			}
			else if (pmo.IsOption("507"))
			{
				retVal = DoubleVCOBandNumber_Option507;
			}
			else
			{
				retVal = DoubleVCOBandNumber_Option526;
			}

			return retVal;
		}

		/// <summary>
		/// Transitions between two LO segments are always built as retrace segments.
		/// </summary>
		protected override LODataAcqSegment[] CalcTransitionSegments(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment) 
		{
			return CalcRetraceSegments(loSegment, nextLoSegment);
		}
 
		/// <summary>
		/// Builds the LO segment from the sweep segment's bucket count and LO mode, plus the
		/// current band's LO and VCO harmonics.
		/// </summary>
		protected override LODataAcqSegment CreateLOSegment(SweepSegmentInfo segment, Synthesizer.InternalTable currentBand, 
			double ifFreq, bool loFreqOffset)
		{
			return new DoubleVCOSynthLODataAcqSegment(segment.NBuckets,
                ifFreq, currentBand.LOHarmonic, currentBand.VCOHarmonic, segment.LOMode, loFreqOffset);
		}
		
		/// <summary>
		/// These change handlers forward to BandBreaksRowChanged with their own dictionary and
		/// cal-file name; only the LO-frequency handler passes true as the fourth argument.
		/// </summary>
		protected virtual void NarrowBandBreaksRowChanged( object sender, CalFileChangedEventArgs e )
		{         
			BandBreaksRowChanged(sm_NarrowBandBreaksDict, e, "DoubleVCONarrowIFBandBreaks", false, -1);
		}

		protected void WideBandBreaksRowChanged( object sender, CalFileChangedEventArgs e )
		{         
			BandBreaksRowChanged(sm_WideBandBreaksDict, e, "DoubleVCOWideIFBandBreaks", false, -1);
		}

		protected virtual void LOBandBreaksRowChanged(object sender, CalFileChangedEventArgs e )
		{          
			BandBreaksRowChanged(sm_LOBandBreaksDict, e, "DoubleVCOSynthBandBreaksLOFreq", true, -1);
		}


		/// <summary>
		/// Builds the spur lists for bands 0 to 21, then the swept and FFT residual lists for the
		/// same bands. SetupLoSpurPoints gets a start, a stop, and a third value: 200 MHz for bands
		/// 0 to 3, 400 MHz for bands 4 to 13 and 800 MHz for bands 14 to 21.
		/// </summary>
		protected override void InitializeFreqInLOSpurAndRFResidualResponse()
		{     
			SetupLoSpurPoints(-22.5e6, 7.4e+08, 200e6, ref m_LOSpurFreqPointInBand0);
			SetupLoSpurPoints(7.775e+8, 1.25e+09, 200e6, ref m_LOSpurFreqPointInBand1);
			SetupLoSpurPoints(1.1775e+9, 2.05e+9, 200e6, ref m_LOSpurFreqPointInBand2);                  
			SetupLoSpurPoints(1.9775e+9, 3.08e+9, 200e6, ref m_LOSpurFreqPointInBand3);
			SetupLoSpurPoints(3.1775e+9, 3.65e+9, 400e6, ref m_LOSpurFreqPointInBand4);            
			SetupLoSpurPoints(3.5775e+9, 5.1e+9, 400e6, ref m_LOSpurFreqPointInBand5);
			SetupLoSpurPoints(5.1775e+9, 7e+9, 400e6, ref m_LOSpurFreqPointInBand6);            
			SetupLoSpurPoints(7.1775e+9, 7.58e+9, 400e6, ref m_LOSpurFreqPointInBand7);
			SetupLoSpurPoints(7.6225e+9, 8.15e+9, 400e6, ref m_LOSpurFreqPointInBand8);            
			SetupLoSpurPoints(8.4225e+9, 8.95e+9, 400e6, ref m_LOSpurFreqPointInBand9);
			SetupLoSpurPoints(9.2225e+9, 9.55e+9, 400e6, ref m_LOSpurFreqPointInBand10);
			SetupLoSpurPoints(9.6225e+9, 1.085e+10, 400e6, ref m_LOSpurFreqPointInBand11);
			SetupLoSpurPoints(1.08225e+10, 1.26e+10, 400e6, ref m_LOSpurFreqPointInBand12);
			SetupLoSpurPoints(1.28225e+10, 1.305e+10, 400e6, ref m_LOSpurFreqPointInBand13);
			// Bands 14 and 15 both begin at 13.6225 GHz, so their spur ranges overlap up to 13.8
			// GHz.
			SetupLoSpurPoints(1.36225e+10, 1.38e+10, 800e6, ref m_LOSpurFreqPointInBand14);
			SetupLoSpurPoints(1.36225e+10, 1.55e+10, 800e6, ref m_LOSpurFreqPointInBand15); 
            SetupLoSpurPoints(1.60225e+10, 1.705e+10, 800e6, ref m_LOSpurFreqPointInBand16);
            SetupLoSpurPoints(1.76225e+10, 1.935e+10, 800e6, ref m_LOSpurFreqPointInBand17);
            SetupLoSpurPoints(1.99775e+10, 2.07775e+10, 800e6, ref m_LOSpurFreqPointInBand18);
            SetupLoSpurPoints(2.16225e+10, 2.285e+10, 800e6, ref m_LOSpurFreqPointInBand19);
            SetupLoSpurPoints(2.32225e+10, 2.425e+10, 800e6, ref m_LOSpurFreqPointInBand20);
            SetupLoSpurPoints(2.48225e+10, 2.655e+10, 800e6, ref m_LOSpurFreqPointInBand21);

			// Must run before the tuple lists below are built, because each tuple captures the
			// list reference the field holds at that moment; a still-null field would be captured
			// as null.
			InstantiateResidualsLists();

			///////For Swept///////////////////
            List<Tuple<ArrayList, Tuple<double, double>>> listData = new List<Tuple<ArrayList, Tuple<double, double>>>()
                                                                        {
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand0, new Tuple<double, double>(-80e6, 740e6)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand1, new Tuple<double, double>(640e6, 1.25e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand2, new Tuple<double, double>(1.15e9, 2.05e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand3, new Tuple<double, double>(1.95e9, 3.08e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand4, new Tuple<double, double>(HighEndVCOFreqL, 3.65e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand5, new Tuple<double, double>(3.55e9, 5.1e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand6, new Tuple<double, double>(WidebandIFOutputFreq, 7e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand7, new Tuple<double, double>(6.9e9, 7.58e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand8, new Tuple<double, double>(7.45e9, 8.15e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand9, new Tuple<double, double>(8.05e9, 8.95e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand10, new Tuple<double, double>(8.85e9, 9.55e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand11, new Tuple<double, double>(9.45e9, 10.85e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand12, new Tuple<double, double>(10.75e9, 12.6e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand13, new Tuple<double, double>(12.5e9, 13.05e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand14, new Tuple<double, double>(12.95e9, 13.8e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand15, new Tuple<double, double>(13.4e9, 15.5e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand16, new Tuple<double, double>(15.45e9, 17.05e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand17, new Tuple<double, double>(16.95e9, 19.35e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand18, new Tuple<double, double>(19.25e9, 21.05e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand19, new Tuple<double, double>(20.95e9, 22.85e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand20, new Tuple<double, double>(22.75e9, 24.25e9)),
                                                                            new Tuple<ArrayList, Tuple<double, double>>(
                                                                                m_SweptRFResiRespFreqInBand21, new Tuple<double, double>(24.15e9, 26.55e9)),
                                                                        };

			// Each residual list is paired with a low and a high frequency, and neighbouring
			// ranges overlap: band 0 runs to 740 MHz while band 1 starts at 640 MHz. The swept
			// table uses sm_EconUWSweptResidualsFreqHt.
			AddFrequenciesAndSort(listData, sm_EconUWSweptResidualsFreqHt);

			///For FFT/////////////
            listData = new List<Tuple<ArrayList, Tuple<double, double>>>()
                                            {
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand0, new Tuple<double, double>(-80e6, 740e6)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand1, new Tuple<double, double>(640e6, 1.25e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand2, new Tuple<double, double>(1.15e9, 2.05e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand3, new Tuple<double, double>(1.95e9, 3.08e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand4, new Tuple<double, double>(HighEndVCOFreqL, 3.65e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand5, new Tuple<double, double>(3.55e9, 5.1e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand6, new Tuple<double, double>(WidebandIFOutputFreq, 7e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand7, new Tuple<double, double>(6.9e9, 7.58e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand8, new Tuple<double, double>(7.45e9, 8.15e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand9, new Tuple<double, double>(8.05e9, 8.95e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand10, new Tuple<double, double>(8.85e9, 9.55e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand11, new Tuple<double, double>(9.45e9, 10.85e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand12, new Tuple<double, double>(10.75e9, 12.6e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand13, new Tuple<double, double>(12.5e9, 13.05e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand14, new Tuple<double, double>(12.95e9, 13.8e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand15, new Tuple<double, double>(13.4e9, 15.5e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand16, new Tuple<double, double>(15.45e9, 17.05e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand17, new Tuple<double, double>(16.95e9, 19.35e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand18, new Tuple<double, double>(19.25e9, 21.05e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand19, new Tuple<double, double>(20.95e9, 22.85e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand20, new Tuple<double, double>(22.75e9, 24.25e9)),
                                                new Tuple<ArrayList, Tuple<double, double>>(
                                                    m_FftRFResiRespFreqInBand21, new Tuple<double, double>(24.15e9, 26.55e9)),
                                            };
			// The FFT table repeats the swept ranges exactly; it differs only in its target lists
			// and in using sm_EconUWFftResidualsFreqHt.
			AddFrequenciesAndSort(listData, sm_EconUWFftResidualsFreqHt);
		}

		
        /// <summary>
        /// Valid for segments 0 to 21, and 0 to 13 come from the base class. For 14 to 21 it
        /// returns a new ArrayList: the FFT list at zero span, the swept list otherwise. Callers
        /// that add to or sort the result therefore leave the shared static lists untouched.
        /// </summary>
        protected override ArrayList GetRFResidualResponseFreqList(int segIndex)
        {
            if ((segIndex < 0) || (segIndex > 21))
            {
                throw new Exception(string.Format("DoubleVCOSynthesizer::GetRFResidualResponseFreqList(): Invalid segIndex = {0}", segIndex));
            }

            if (segIndex <= 13)
            {
                return base.GetRFResidualResponseFreqList(segIndex);
            }

            ArrayList freqPointArr = new ArrayList();
            // A span under 1e-6 Hz counts as zero span; for example, start and stop both at 1 GHz
            // pick the FFT list.
            if (Math.Abs(UserStopCenterFreq - UserStartCenterFreq) < 1e-6)	// 0 span
            {
                switch (segIndex)
                {
                    case 14:	//  band14
                        // ArrayList.AddRange throws ArgumentNullException if
                        // InstantiateResidualsLists has not yet created this list.
                        freqPointArr.AddRange(m_FftRFResiRespFreqInBand14);
                        break;

                    case 15:	//  band15
                        freqPointArr.AddRange(m_FftRFResiRespFreqInBand15);
                        break;

                    case 16:	//  band16
                        freqPointArr.AddRange(m_FftRFResiRespFreqInBand16);
                        break;

                    case 17:	//  band17
                        freqPointArr.AddRange(m_FftRFResiRespFreqInBand17);
                        break;

                    case 18:	//  band18
                        freqPointArr.AddRange(m_FftRFResiRespFreqInBand18);
                        break;

                    case 19:	//  band19
                        freqPointArr.AddRange(m_FftRFResiRespFreqInBand19);
                        break;

                    case 20:	//  band20
                        freqPointArr.AddRange(m_FftRFResiRespFreqInBand20);
                        break;

                    case 21:	//  band21
                        freqPointArr.AddRange(m_FftRFResiRespFreqInBand21);
                        break;
                }
            }
            else
            {
                switch (segIndex)
                {
                    case 14:	//  band14
                        freqPointArr.AddRange(m_SweptRFResiRespFreqInBand14);
                        break;

                    case 15:	//  band15
                        freqPointArr.AddRange(m_SweptRFResiRespFreqInBand15);
                        break;

                    case 16:	//  band16
                        freqPointArr.AddRange(m_SweptRFResiRespFreqInBand16);
                        break;

                    case 17:	//  band17
                        freqPointArr.AddRange(m_SweptRFResiRespFreqInBand17);
                        break;

                    case 18:	//  band18
                        freqPointArr.AddRange(m_SweptRFResiRespFreqInBand18);
                        break;

                    case 19:	//  band19
                        freqPointArr.AddRange(m_SweptRFResiRespFreqInBand19);
                        break;

                    case 20:	//  band20
                        freqPointArr.AddRange(m_SweptRFResiRespFreqInBand20);
                        break;

                    case 21:	//  band21
                        freqPointArr.AddRange(m_SweptRFResiRespFreqInBand21);
                        break;
                }
            }

            return freqPointArr;
        }

        /// <summary>
        /// Scans the breaks in order and sets each index only while it is still -1, so callers must
        /// pass -1 for an index they want found. The start index is one below the first break at or
        /// above the start frequency, floored at 0. The stop index is one below the first break at
        /// or above the stop frequency. Example with breaks at 0, 1, 2 and 3 GHz: start 1.5 GHz
        /// gives 1 and stop 2.5 GHz gives 2.
        /// </summary>
        protected override void FindStartStopIndices(IList<CapabilityItem> segmentBreak,
            double currentStartCenterFreq, double currentStopCenterFreq,
            ref int startSegIndex, ref int stopSegIndex)
        {
            int i = 0;

            for (i = 0; i < segmentBreak.Count; i++)
            {
                if ((currentStartCenterFreq <= segmentBreak[i].Frequency) && (startSegIndex == -1))
                {
                    // A start at or below the first break gives 0, and a start above the last
                    // break leaves the index at -1.
                    startSegIndex = ((i - 1) >= 0) ? (i - 1) : 0;
                }

                if ((currentStopCenterFreq <= segmentBreak[i].Frequency) && (stopSegIndex == -1))
                {
                    // In an ascending list, a stop at or below the first break yields -1 here, and
                    // the check after the loop leaves it there.
                    stopSegIndex = i - 1;
                }
            }

            // After the loop i equals the count, so a stop above the last break gets count-2, the
            // last segment: breaks 0 to 3 GHz with stop 4 GHz give 2. An empty break list makes
            // segmentBreak[i - 1] throw.
            if (stopSegIndex < 0)
            {
                if (currentStopCenterFreq > segmentBreak[i - 1].Frequency)
                {
                    stopSegIndex = i - 2;
                }
            }
        }
        protected override void SetupMoving2ndLOValue(double ResBW, double span,
            ref double currentStartCenterFreq, ref double currentStopCenterFreq)
        {
            // if span > 75M, only remove the RF residual response
            if ((ResBW <= 500e3) && (span > 75e+6))
            {
                // Only a resolution bandwidth of 500 kHz or less changes m_moving2ndLOSelect; a
                // wider one keeps whatever mode was set before.
                m_moving2ndLOSelect = Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse;
            }

            // At 75 MHz span or less, both LO spurs and RF residuals are handled. A non-zero span
            // is also widened by 2.5 MHz at each end, so 1.000 to 1.050 GHz becomes 0.9975 to
            // 1.0525 GHz; zero span is left as it is.
            if ((span <= 75e+6) && (ResBW <= 500e3))
            {
                m_moving2ndLOSelect = Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse;
                if (Math.Abs(span) >= 1e-06)
                {
                    currentStartCenterFreq -= 0.25e+07;
                    currentStopCenterFreq += 0.25e+07;
                }
            }
        }

        /// <summary>
        /// Adds the 2nd LO frequency to m_CurrentIFreq once, or twice for RF band 1. Example with
        /// m_CurrentIFreq at 735 MHz and a 10 MHz 2nd LO: band 1 gives 755 MHz, any other band 745
        /// MHz.
        /// </summary>
        protected override double CalculateIFFreq(int rfBand, double SecondLOFreq)
        {
            double retVal;

            if (rfBand == 1)
            {
                retVal = (m_CurrentIFreq + (2 * SecondLOFreq));
            }
            else
            {
                retVal = m_CurrentIFreq + SecondLOFreq;
            }

            return retVal;
        }

        /// <summary>
        /// Gets the spur and residual points for a segment (both lookups throw outside 0 to 21) and
        /// passes them to FreqToFreqBandWidthOfMoving2ndLO with a width chosen by segment and mode.
        /// The combined mode joins both results and sorts them. Any other mode returns an empty
        /// array.
        /// </summary>
        protected override double[] GetCurrentSegmentFreqArrOfMoving2ndLO(int segIndex, Moving2ndLOSelectEnum arg)
        {
            double[] retVal;
            ArrayList rfFreqListOfMoving2ndLO = new ArrayList();

            ArrayList loSpurFreqList = GetLOSpurFreqList(segIndex);
            ArrayList rfResidualResponseFreqList = GetRFResidualResponseFreqList(segIndex);

            // in these segments, we need take-off more LO spur
            if ((segIndex >= 4) && (segIndex <= 7))
            {
                // Segments 4 to 7 use the 5 MHz width for residual points; the two single modes
                // each convert one list only.
                if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
                {
                    rfFreqListOfMoving2ndLO = FreqToFreqBandWidthOfMoving2ndLO(loSpurFreqList, m_Move2ndLOWidth_InLOSpur);
                }
                else if (arg == Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
                {
                    rfFreqListOfMoving2ndLO = FreqToFreqBandWidthOfMoving2ndLO(rfResidualResponseFreqList,
                        m_Move2ndLOWidth_InRFBand1ResidualResp);
                }
                else if (arg == Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
                {
                    rfFreqListOfMoving2ndLO = loSpurFreqList;

                    rfFreqListOfMoving2ndLO = FreqToFreqBandWidthOfMoving2ndLO(rfFreqListOfMoving2ndLO,
                        m_Move2ndLOWidth_InLOSpur);

                    rfFreqListOfMoving2ndLO.AddRange(
                        FreqToFreqBandWidthOfMoving2ndLO(rfResidualResponseFreqList, m_Move2ndLOWidth_InRFBand1ResidualResp));
                    rfFreqListOfMoving2ndLO.Sort();
                }
            }
            else	// open more RFResidResp segments
            {
                // Outside 4 to 7 the residual width is 1.2 MHz. The mode tests here are separate
                // ifs, but because the enum values differ, at most one branch runs.
                if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
                {
                    rfFreqListOfMoving2ndLO = FreqToFreqBandWidthOfMoving2ndLO(loSpurFreqList, m_Move2ndLOWidth_InLOSpur);
                }

                if (arg == Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
                {
                    rfFreqListOfMoving2ndLO = FreqToFreqBandWidthOfMoving2ndLO(rfResidualResponseFreqList, m_Move2ndLOWidth_InRFResidualResp);
                }
                else if (arg == Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
                {
                    rfFreqListOfMoving2ndLO = FreqToFreqBandWidthOfMoving2ndLO(loSpurFreqList, m_Move2ndLOWidth_InLOSpur);

                    rfFreqListOfMoving2ndLO.AddRange(
                        FreqToFreqBandWidthOfMoving2ndLO(rfResidualResponseFreqList, m_Move2ndLOWidth_InRFResidualResp));

                    rfFreqListOfMoving2ndLO.Sort();
                }
            }

            // ArrayList.ToArray(typeof(double)) throws InvalidCastException unless every element
            // is a boxed double.
            retVal = (double[])rfFreqListOfMoving2ndLO.ToArray(typeof(double));

            return retVal;
        }

        /// <summary>
        /// Segments 0 to 13 come from the base class. Segments 14 to 21 return a new list copied
        /// from the static spur list, whatever the span, so callers cannot change the shared list
        /// through the result.
        /// </summary>
        protected override ArrayList GetLOSpurFreqList(int segIndex)
        {
            if ((segIndex < 0) || (segIndex > 21))
            {
                throw new Exception(String.Format("DoubleVCOSynthesizer::GetLOSpurFreqList(): Invalid segIndex = {0}", segIndex));
            }

            if (segIndex <= 13)
            {
                return base.GetLOSpurFreqList(segIndex);
            }

            ArrayList freqPointArrInBand = new ArrayList();
            switch (segIndex)
            {
                case 14:	//  band14
                    freqPointArrInBand.AddRange(m_LOSpurFreqPointInBand14);
                    break;

                case 15:	//  band15
                    freqPointArrInBand.AddRange(m_LOSpurFreqPointInBand15);
                    break;

                case 16:	//  band16
                    freqPointArrInBand.AddRange(m_LOSpurFreqPointInBand16);
                    break;

                case 17:	//  band17
                    freqPointArrInBand.AddRange(m_LOSpurFreqPointInBand17);
                    break;

                case 18:	//  band18
                    freqPointArrInBand.AddRange(m_LOSpurFreqPointInBand18);
                    break;

                case 19:	//  band19
                    freqPointArrInBand.AddRange(m_LOSpurFreqPointInBand19);
                    break;

                case 20:	//  band20
                    freqPointArrInBand.AddRange(m_LOSpurFreqPointInBand20);
                    break;

                case 21:	//  band21
                    freqPointArrInBand.AddRange(m_LOSpurFreqPointInBand21);
                    break;
            }
            return freqPointArrInBand;
        }

        protected override void InstantiateResidualsLists()
        {
            // The base lists are created first. Each list here is created only while it is null,
            // so lists already filled by an earlier call or another instance keep their contents.
            base.InstantiateResidualsLists();
            // Swept
            if (m_SweptRFResiRespFreqInBand14 == null)
            {
                m_SweptRFResiRespFreqInBand14 = new ArrayList();
            }

            if (m_SweptRFResiRespFreqInBand15 == null)
            {
                m_SweptRFResiRespFreqInBand15 = new ArrayList();
            }

            if (m_SweptRFResiRespFreqInBand16 == null)
            {
                m_SweptRFResiRespFreqInBand16 = new ArrayList();
            }

            if (m_SweptRFResiRespFreqInBand17 == null)
            {
                m_SweptRFResiRespFreqInBand17 = new ArrayList();
            }

            if (m_SweptRFResiRespFreqInBand18 == null)
            {
                m_SweptRFResiRespFreqInBand18 = new ArrayList();
            }

            if (m_SweptRFResiRespFreqInBand19 == null)
            {
                m_SweptRFResiRespFreqInBand19 = new ArrayList();
            }

            if (m_SweptRFResiRespFreqInBand20 == null)
            {
                m_SweptRFResiRespFreqInBand20 = new ArrayList();
            }

            if (m_SweptRFResiRespFreqInBand21 == null)
            {
                m_SweptRFResiRespFreqInBand21 = new ArrayList();
            }

            // FFT
            if (m_FftRFResiRespFreqInBand14 == null)
            {
                m_FftRFResiRespFreqInBand14 = new ArrayList();
            }

            if (m_FftRFResiRespFreqInBand15 == null)
            {
                m_FftRFResiRespFreqInBand15 = new ArrayList();
            }

            if (m_FftRFResiRespFreqInBand16 == null)
            {
                m_FftRFResiRespFreqInBand16 = new ArrayList();
            }

            if (m_FftRFResiRespFreqInBand17 == null)
            {
                m_FftRFResiRespFreqInBand17 = new ArrayList();
            }

            if (m_FftRFResiRespFreqInBand18 == null)
            {
                m_FftRFResiRespFreqInBand18 = new ArrayList();
            }

            if (m_FftRFResiRespFreqInBand19 == null)
            {
                m_FftRFResiRespFreqInBand19 = new ArrayList();
            }

            if (m_FftRFResiRespFreqInBand20 == null)
            {
                m_FftRFResiRespFreqInBand20 = new ArrayList();
            }

            if (m_FftRFResiRespFreqInBand21 == null)
            {
                m_FftRFResiRespFreqInBand21 = new ArrayList();
            }
        }

        /// <summary>
        /// Maps the LO mode to a cycle-slip value: Normal and PResel give 0.0001, the three modes
        /// tested next give 0.00002, and every other mode throws.
        /// </summary>
        protected override double GetCycleSlipFromLoMode(LOMode loMode)
        {
            double retVal;

            if ((loMode == LOMode.Normal) || (LOMode.PResel == loMode))
            {
                retVal = 0.0001;
            }
            else if (!((LOMode.NormalPhaseNoise != loMode) && (LOMode.DerivedLoFast != loMode)) || (LOMode.NormalNoDither == loMode))
            {
                // Reached for NormalPhaseNoise or DerivedLoFast, since the negated AND is true
                // once either inequality fails, and also for NormalNoDither.
                retVal = 0.00002;
            }
            else
            {
                throw new Exception("Invalid LO Mode");
            }

            return retVal;
        }
	}
          
}
