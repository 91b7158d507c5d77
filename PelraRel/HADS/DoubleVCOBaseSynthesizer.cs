/*
 * Programs a two-VCO local-oscillator synthesizer. It chooses a second LO frequency that moves 5
 * MHz away from listed LO spurs and RF residual responses, and it builds retrace transition
 * segments that are split where they cross a VCO break frequency. It then loads each segment's
 * filter, loop bandwidth, VCO band, loop gain and segment-control bits into hardware latches.
 * CalcRetraceSegments drives CalcTransitionSegment, GetTransitionSegment and
 * BreakSegmentsBasedLoopGain, which append to one shared list and rewrite the endpoints of the
 * caller's segments. ProgramLOController then strobes the segments in one at a time and starts the
 * sweep. The per-band spur and residual lists and the residual hashtables are static, so every
 * instance shares them.
 */
using System;
using System.Collections;

using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	/// <summary>
	/// Adds two VCO bands (0 low, 1 high) to the lite synthesizer base, plus band-lock rejection
	/// and spur-avoidance lists for segment indices 9 to 13.
	/// </summary>
	public abstract class DoubleVCOBaseSynthesizer : VCOLiteBaseSynthesizer
	{
		/// <summary>
		/// Strobe bits of the LO controller strobe latch, laid out as the Synergy controller's
		/// (segment data 1, sweep run 2, register load 4, cycle counter reset 8); values chosen.
		/// </summary>
		protected enum Strobe : byte
		{
			dataRegStrobe = 0x01,
			sweepRunStrobe = 0x02,
			lsbRegStrobe = 0x04,
			/// <summary>
			/// ProgramLOController writes this bit alone right after zeroing StartCountLatch, both
			/// before loading segments and again before the sweep-run strobe.
			/// </summary>
			lsbReg15Strobe = 0x08,
		}


		#region Constants

		/// <summary>
		/// VCO band 0 range is 1.9 to 3.1 GHz. Band-0 transitions starting inside it are split at
		/// 2.7 GHz; the high edge 3.1 GHz is also the hand-over point when a band-0 transition
		/// starts outside the range.
		/// </summary>
		protected const double LowEndVCOFreqL  = 1.9e9;
		protected const double LowEndVCOFreqH	= 3.1e9;
		protected const double LowEndVCOBreakF = 2.7e9;

		/// <summary>
		/// VCO band 1 range is 2.95 to 4.2 GHz, overlapping band 0 between 2.95 and 3.1 GHz. Band-1
		/// transitions are split at 3.8 GHz, and 2.95 GHz is the hand-over point back to band 0.
		/// </summary>
		protected const double HighEndVCOFreqL  = 2.95e9;
		protected const double HighEndVCOFreqH	= 4.2e9;
		protected const double HighEndVCOBreakF = 3.8e9;

		protected const double LowEndVCOBreakF1 = 2.1e9;  // 2.1G
		protected const double LowEndVCOBreakF0 = 2.5e9; //2.5G,19Ghz-25Ghz

		/// <summary>
		/// Served by InitialReferenceFrequency and passed to every DualLoopLOFracNSweepInfo built
		/// in ProgramLOController.
		/// </summary>
		protected const double InitialRefFreq = 50e6;

		#endregion
		#region Members

		/// <summary>
		/// Written 0 for segments in PFD PLL mode and 1 for any other mode (XOR transitions
		/// included). InitializeLoopLatches also writes 0 to both. Not bound when the synthesizer
		/// name contains "PredictSettings".
		/// </summary>
		public Latch LoCrusherModeCtrlLatch;
		public Latch LoCrusherWorkModeCtrlLatch;

		/// <summary>
		/// LO spur frequencies for segment indices 9 to 13, shared by all instances.
		/// GetLOSpurFreqList copies them into a new list, so callers never get these objects
		/// themselves.
		/// </summary>
		protected static ArrayList m_LOSpurFreqPointInBand9;
		protected static ArrayList m_LOSpurFreqPointInBand10;
		protected static ArrayList m_LOSpurFreqPointInBand11;
		protected static ArrayList m_LOSpurFreqPointInBand12;
		protected static ArrayList m_LOSpurFreqPointInBand13;

		/// <summary>
		/// Residual-response frequencies used when the user start and stop center frequencies
		/// differ. InstantiateResidualsLists creates them empty if they are null.
		/// </summary>
		protected static ArrayList m_SweptRFResiRespFreqInBand9;
		protected static ArrayList m_SweptRFResiRespFreqInBand10;
		protected static ArrayList m_SweptRFResiRespFreqInBand11;
		protected static ArrayList m_SweptRFResiRespFreqInBand12;
		protected static ArrayList m_SweptRFResiRespFreqInBand13;

		/// <summary>
		/// Residual-response frequencies used when the user start and stop center frequencies are
		/// equal within 1e-6.
		/// </summary>
		protected static ArrayList m_FftRFResiRespFreqInBand9;
		protected static ArrayList m_FftRFResiRespFreqInBand10;
		protected static ArrayList m_FftRFResiRespFreqInBand11;
		protected static ArrayList m_FftRFResiRespFreqInBand12;
		protected static ArrayList m_FftRFResiRespFreqInBand13;

		/// <summary>
		/// Several names share a value, which C# allows. The binary comments give the bit patterns
		/// written to the latches. LOBPF codes are picked by LOBand in LoopControlBand, and the
		/// loop-gain codes are picked by VCO center frequency in LoopGain.
		/// </summary>
		protected enum LOControlValues
		{
			LOBPF_2000_4000M	   = 145, //10010001
			LOBPF_3950_5050M	   = 160, //10100000
			LOBPF_4700_5800M	   = 136, //10001000
			LOBPF_5400_7000M       = 66,  //01000010
			LOBPF_6950_8000M       = 6,   //00000110	

			VCO0LoopGainSegment0_Ctrl  = 6,
			VCO0LoopGainSegment1_Ctrl  = 7,
			VCO0LoopGainSegment2_Ctrl  = 4,
			VCO0LoopGainSegment3_Ctrl  = 5,
			VCO0LoopGainSegment4_Ctrl  = 5,
			VCO0LoopGainSegment5_Ctrl  = 2,

			VCO1LoopGainSegment0_Ctrl  = 1,
			VCO1LoopGainSegment1_Ctrl  = 14,
			VCO1LoopGainSegment2_Ctrl  = 14, 
			VCO1LoopGainSegment3_Ctrl  = 14, 
			VCO1LoopGainSegment4_Ctrl  = 13,
			VCO1LoopGainSegment5_Ctrl  = 13, 
			VCOLoopGain_2000M  = 5, 

			/// <summary>
			/// SLN (6) is returned for fractional-N modes and as the fallback. SLW (1) is written
			/// only by InitializeLoopLatches.
			/// </summary>
			LoopBandWidth_SLN = 6, 
			LoopBandWidth_SLW = 1, 

			CPALoopGainSegment1 = 6,  //00000110
			CPALoopGainSegment2 = 7,  //00000111
			CPALoopGainSegment3 = 4,  //00000100
			CPALoopGainSegment4 = 4,
			CPALoopGainSegment5 = 4,
			CPALoopGainSegment6 = 4,
			CPALoopGainSegment7 = 0,  //00000000
			CPALoopGainSegment8 = 11, //00001011
			CPALoopGainSegment9 = 15, //00001111
			CPALoopGainSegment10 = 0, //00000000
			CPALoopGainSegment11 = 1, //00000001
			CPALoopGainSegment12 = 1, //00000001
			CPALoopGainSegment13 = 15,//00001111
			CPALoopGainSegment14 = 13,//00001101	
		}

		/// <summary>
		/// Created on the first construction only, then shared. Each row-changed handler passes one
		/// of them to ResidualsFreqRowChanged.
		/// </summary>
		protected static Hashtable sm_EconUWSweptResidualsFreqHt;
		protected static Hashtable sm_EconUWFftResidualsFreqHt;

		protected static BasicCalFile.ItemChangedEventHandler
			sm_EconUWSweptResidualsFreq;
		protected static BasicCalFile.ItemChangedEventHandler
			sm_EconUWFftResidualsFreq;
		#endregion

		/// <summary>
		/// GetSecondLOFreq returns either this value or this value minus 5 MHz.
		/// </summary>
		protected abstract double Default2ndLoFreq { get;  }

		/// <summary>
		/// The null checks create the shared hashtables once, so later instances keep their
		/// contents. The three capability slots are then overwritten for this synthesizer type.
		/// </summary>
		public DoubleVCOBaseSynthesizer()
		{
			if (sm_EconUWSweptResidualsFreqHt == null)
			{
				sm_EconUWSweptResidualsFreqHt = new Hashtable();
			}

			if (sm_EconUWFftResidualsFreqHt == null)
			{
				sm_EconUWFftResidualsFreqHt = new Hashtable();
			}

			m_Capabilities[0] = "DoubleVCO_PN1";
			m_Capabilities[1] = "FixedTuned,Swept";
			m_Capabilities[2] = "SLW,SLN";
		}

		protected override double InitialReferenceFrequency {
			get
			{
				return InitialRefFreq;
			}
		}

		/// <summary>
		/// ProgramLOController divides the result by 1e-7 and truncates to get a timer count; for
		/// example 2e-6 gives 20.
		/// </summary>
		protected abstract double GetCycleSlipFromLoMode(PelraRel.Physics.LOMode mode);

		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind(hwMgr);
			// When the name contains "PredictSettings" only the base is bound, and the VCO band
			// and crusher latches stay unbound.
			if (Name.IndexOf("PredictSettings") >= 0) return;

			VcoBandCtrlLatch.Bind(hwMgr);

			LoCrusherModeCtrlLatch.Bind(hwMgr);
			LoCrusherWorkModeCtrlLatch.Bind(hwMgr);
		}

		protected override void SetupInitialTransitionSegment(ref
			LODataAcqSegment transitionLOSegment)
		{
			// Every field here overrides what was cloned from the next segment. FractionalN mode
			// makes LoopControlBandWidth pick SLN, and LOReadyEnable false keeps the
			// segment-control LO-ready bit clear.
			transitionLOSegment.SweepRate = 2.0E+12;
			transitionLOSegment.Sync = HADS.Sync.Auto;
			transitionLOSegment.ApplyDelayCompensation = true;
			transitionLOSegment.LOReadyEnable = false;
			transitionLOSegment.LOMode = LOMode.FractionalN;
			transitionLOSegment.SegmentType = SegmentType.Transition;
			transitionLOSegment.LOSegmentErrorMode = LOSegmentErrorMode.None;
			transitionLOSegment.PostSweepDelay = 0;
			transitionLOSegment.SweepDelay = 0;
			transitionLOSegment.SkipIntSwpCount = 0;
		}

		protected override void FindBandInfoWhenBandLocked(ref Synthesizer.InternalTable currentBand, ref int realBandBreakIndex)
		{
			// Band locking is rejected outright, so any configuration that reaches these overrides
			// fails.
			throw new Exception("Configuration error: don't support" +
				" LOBandLock funtion");
		}

		protected override void GetStartStopIndicesWhenBandLocked(int LOBandLock,
			int BandLock, ref int startSegIndex, ref int stopSegIndex)
		{
			throw new Exception("Configuration error: don't support" +
				" LOBandLock funtion");
		}

		protected override double GetSecondLOFreq(double segmentStartFreq,
			double segmentStopFreq,
			VCOLiteBaseSynthesizer.Moving2ndLOSelectEnum arg, int segmentIndex)
		{
			// Starts from the default; every path that finds a nearby frequency sets default minus
			// 5 MHz and stops scanning, so the result takes only these two values.
			double ret2ndLoFreq = Default2ndLoFreq;

			// Prediction instances and the No selection never consult the spur lists.
			if (arg == Moving2ndLOSelectEnum.No ||
				Name.IndexOf("PredictSettings") >= 0)
			{
				return ret2ndLoFreq;
			}

			// Start and stop equal within 1e-6 is treated as zero span: the window is widened by
			// SegmentEdgeAdjustment on each side before matching.
			if (Math.Abs(segmentStopFreq - segmentStartFreq) < 1e-6)
			{
				segmentStartFreq -= SegmentEdgeAdjustment;
				segmentStopFreq += SegmentEdgeAdjustment;

				ArrayList spurAndResponseList = new ArrayList();
				ArrayList spurList = GetLOSpurFreqList(segmentIndex);
				ArrayList responseList =
					GetRFResidualResponseFreqList(segmentIndex);

				// An enum value matching none of the three branches leaves the list empty, so the
				// default is returned.
				if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
				{
					spurAndResponseList = spurList;
				}
				else if (arg ==
					Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
				{
					spurAndResponseList = responseList;
				}
				else if (arg ==
					Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
				{
					spurAndResponseList = GetLOAndRFResidualSpurList(spurList,
						responseList, segmentIndex);
				}

				// ArrayList.ToArray(typeof(double)) throws InvalidCastException if any element is
				// not a double.
				double[] freqsArr = (double[])
					spurAndResponseList.ToArray(typeof(double));

				for (int i = 0; i < freqsArr.Length; i ++)
				{
					// A match is a frequency strictly inside the widened window or within 1e-6 of
					// either widened edge.
					if (freqsArr[i] > segmentStartFreq &&
						freqsArr[i] < segmentStopFreq)
					{
						ret2ndLoFreq =
							Default2ndLoFreq - 5e6;
						break;
					}
					if (Math.Abs(segmentStartFreq - freqsArr[i]) < 1e-6 ||
						Math.Abs(segmentStopFreq - freqsArr[i]) < 1e-6)
					{
						ret2ndLoFreq =
							Default2ndLoFreq - 5e6;
						break;
					}
				}
			}
			else
			{
				ArrayList LOSpurAndRFSpurList = new ArrayList();
				ArrayList ArrLoSpur = new ArrayList();
				ArrayList ArrRFSpur = new ArrayList();
				ArrayList LoSpurList = GetLOSpurFreqList(segmentIndex);
				ArrayList RFResidualResponseFreqList =
					GetRFResidualResponseFreqList(segmentIndex);

				// Swept segment, LO spurs only. Each spur gets a guard band and the segment is
				// compared against it.
				if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
				{
					LOSpurAndRFSpurList = LoSpurList;
					double[] spurArr = (double[])
						LOSpurAndRFSpurList.ToArray(typeof(double));

					double DiffFreq;
					// Spans of at least 666 kHz use a ±0.8 MHz guard and narrower spans use ±2.5
					// MHz. For example, a 100.0–101.0 MHz span gets 0.8 MHz: a spur at 101.5 MHz
					// catches the stop edge (101.0 ≥ 100.7), but a spur at 102.0 MHz does not
					// (101.0 < 101.2).
					if ( ( segmentStopFreq - segmentStartFreq ) >= 666000d)
					{
						DiffFreq = 0.8e6;
					}
					else
					{
						DiffFreq = 2.5e6;
					}
					for (int i = 0; i < spurArr.Length; i ++)
					{
						// Shifts if the start edge or the stop edge falls inside the guard band,
						// or if the segment fully covers the guard band.
						if ((segmentStartFreq >= (spurArr[i] - DiffFreq) &&
						    segmentStartFreq <= (spurArr[i] + DiffFreq)) ||
						    (segmentStopFreq >= (spurArr[i] - DiffFreq) &&
						    segmentStopFreq <= (spurArr[i] + DiffFreq)) ||
						    (segmentStartFreq <= (spurArr[i] - DiffFreq) &&
						    segmentStopFreq >= (spurArr[i] + DiffFreq)))
						{
							ret2ndLoFreq =
								Default2ndLoFreq - 5e6;
							break;
						}
						if (Math.Abs(segmentStartFreq - spurArr[i]) < 1e-6 ||
							Math.Abs(segmentStopFreq - spurArr[i]) < 1e-6)
						{
							ret2ndLoFreq =
								Default2ndLoFreq - 5e6;
							break;
						}
					}
				}
				else if (arg ==
					Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
				{
					ArrRFSpur = RFResidualResponseFreqList;

					double[] spurArr = (double[])
						ArrRFSpur.ToArray(typeof(double));
					for (int i = 0; i < spurArr.Length; i ++)
					{
						// RF residual responses get no guard band: only a frequency strictly
						// inside the segment or within 1e-6 of an edge causes the shift.
						if (spurArr[i] > segmentStartFreq &&
						    spurArr[i] < segmentStopFreq)
						{
							ret2ndLoFreq =
								Default2ndLoFreq - 5e6;
							break;
						}
						if (Math.Abs(segmentStartFreq - spurArr[i]) < 1e-6 ||
							Math.Abs(segmentStopFreq - spurArr[i]) < 1e-6)
						{
							ret2ndLoFreq =
								Default2ndLoFreq - 5e6;
							break;
						}
					}
				}
				else if (arg ==
					Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
				{
					// Checks LO spurs with the guard band first, then RF residuals without one.
					// Both loops can only set the same shifted value, so a hit in either gives the
					// same result.
					ArrLoSpur = LoSpurList;
					double[] spurArr = (double[])
						ArrLoSpur.ToArray(typeof(double));

					double DiffFreq;
					// The threshold here is 666 kHz, the same as in the LO-spur-only case, so a
					// span gets the same guard width in either mode.
					if ( ( segmentStopFreq - segmentStartFreq ) >= 666000d)
					{
						DiffFreq = 0.8e6;
					}
					else
					{
						DiffFreq = 2.5e6;
					}
					for (int i = 0; i < spurArr.Length; i ++)
					{
						if ((segmentStartFreq >= (spurArr[i] - DiffFreq) &&
							segmentStartFreq <= (spurArr[i] + DiffFreq)) ||
							(segmentStopFreq >= (spurArr[i] - DiffFreq) &&
							segmentStopFreq <= (spurArr[i] + DiffFreq)) ||
							(segmentStartFreq <= (spurArr[i] - DiffFreq) &&
							segmentStopFreq >= (spurArr[i] + DiffFreq)))
						{
							ret2ndLoFreq = Default2ndLoFreq - 5e6;
							break;
						}
						if (Math.Abs(segmentStartFreq - spurArr[i]) < 1e-6 ||
							Math.Abs(segmentStopFreq - spurArr[i]) < 1e-6)
						{
							ret2ndLoFreq = Default2ndLoFreq - 5e6;
							break;
						}
					}

					ArrRFSpur = RFResidualResponseFreqList;
					double[] RFSpurArr = (double[])
						ArrRFSpur.ToArray(typeof(double));
					for (int i = 0; i < RFSpurArr.Length; i ++)
					{
						if (RFSpurArr[i] > segmentStartFreq &&
						    RFSpurArr[i] < segmentStopFreq)
						{
							ret2ndLoFreq = Default2ndLoFreq - 5e6;
							break;
						}
						if (Math.Abs(segmentStartFreq - RFSpurArr[i]) < 1e-6 ||
							Math.Abs(segmentStopFreq - RFSpurArr[i]) < 1e-6)
						{
							ret2ndLoFreq = Default2ndLoFreq - 5e6;
							break;
						}
					}
				}
			}
			return ret2ndLoFreq;
		}

		protected virtual ArrayList GetLOAndRFResidualSpurList(
			ArrayList LOSpurFreqList, ArrayList RFResidualResponseFreqList,
			int segmentIndex)
		{
			// ret is the same object as LOSpurFreqList, so the caller's spur list is extended in
			// place. For indices 9 to 13 that list is a fresh copy, so the static band tables do
			// not change.
			ArrayList ret = LOSpurFreqList;
			ret.AddRange(RFResidualResponseFreqList);

			// Sorts ascending with the default comparer. Mixed element types would throw here.
			ret.Sort();

			return ret;
		}

		/// <summary>
		/// Calculate retrace segments for one sweep.
		/// Only the last transition segment between LODataAcqSegments of the sweep
		/// will be calculated.  Before programming this transition, it will update
		/// the endpoints of the band change segments.  These updated segments are
		/// used to calculate the following transition segment.
		/// </summary>
		/// <returns>An array of LODataAcqSegments</returns>
		protected override LODataAcqSegment[]
			CalcRetraceSegments(LODataAcqSegment loSegment,
			LODataAcqSegment nextLoSegment)
		{
			// Collects the transitions appended by every BreakSegmentsBasedLoopGain call below.
			// The array returned by those calls is not used.
			ArrayList arrLOSegments = new ArrayList();

			LODataAcqSegment transitionLOSegment = CalcTransitionSegment(loSegment,
				nextLoSegment, true);

			// Band 0 starting inside 1.9–3.1 GHz is split only at 2.7 GHz. Otherwise the retrace
			// is routed through 3.1 GHz in two legs. For example, with a 3.5 GHz start and a 2.2
			// GHz stop, the band-1 leg 3.5→3.1 is not split at 3.8, and the band-0 leg 3.1→2.2 is
			// split at 2.7, giving three transitions.
			if (transitionLOSegment.VCOBand == 0)
			{
				if (transitionLOSegment.Start.VCOFreq >=
					LowEndVCOFreqL && transitionLOSegment.Start.VCOFreq <=
					LowEndVCOFreqH)
				{
					BreakSegmentsBasedLoopGain(transitionLOSegment, loSegment,
						nextLoSegment, arrLOSegments, LowEndVCOBreakF);
				}
				else
				{
					// Kept so the second leg can end at the transition's original stop after the
					// first leg redirects nextLoSegment.
					double oldStopFreq = transitionLOSegment.Stop.VCOFreq;
					nextLoSegment.Start.VCOFreq = LowEndVCOFreqH;
					nextLoSegment.VCOBand = 1;

					transitionLOSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					BreakSegmentsBasedLoopGain(transitionLOSegment, loSegment,
						nextLoSegment, arrLOSegments, HighEndVCOBreakF);

					// Leaves loSegment.Stop at 3.1 GHz and nextLoSegment back on band 0. These
					// segment objects belong to the caller and keep the changes.
					loSegment.Stop.VCOFreq = LowEndVCOFreqH;
					nextLoSegment.Start.VCOFreq = oldStopFreq;
					nextLoSegment.VCOBand = 0;

					transitionLOSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					BreakSegmentsBasedLoopGain(transitionLOSegment, loSegment,
						nextLoSegment, arrLOSegments, LowEndVCOBreakF);
				}
			}
			if (transitionLOSegment.VCOBand == 1)
			{
				// Mirror of the band-0 case: band 1 starting inside 2.95–4.2 GHz is split only at
				// 3.8 GHz. Otherwise a band-0 leg runs to 2.95 GHz (split at 2.7 GHz), then a
				// band-1 leg runs from there to the original stop (split at 3.8 GHz).
				if (transitionLOSegment.Start.VCOFreq >=
					HighEndVCOFreqL && transitionLOSegment.Start.VCOFreq <=
					HighEndVCOFreqH)
				{
					BreakSegmentsBasedLoopGain(transitionLOSegment, loSegment,
						nextLoSegment, arrLOSegments, HighEndVCOBreakF);
				}
				else
				{
					double tempStopFreq = transitionLOSegment.Stop.VCOFreq;
					nextLoSegment.Start.VCOFreq = HighEndVCOFreqL;
					nextLoSegment.VCOBand = 0;

					transitionLOSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					BreakSegmentsBasedLoopGain(transitionLOSegment, loSegment,
						nextLoSegment, arrLOSegments, LowEndVCOBreakF);

					loSegment.Stop.VCOFreq = HighEndVCOFreqL;
					nextLoSegment.Start.VCOFreq = tempStopFreq;
					nextLoSegment.VCOBand = 1;

					transitionLOSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					BreakSegmentsBasedLoopGain(transitionLOSegment, loSegment,
						nextLoSegment, arrLOSegments, HighEndVCOBreakF);
				}
			}
			return (LODataAcqSegment[])arrLOSegments.ToArray(
				typeof(LODataAcqSegment));
		}

		/// <summary>
		/// Calculates a retrace transition segment
		/// </summary>
		/// <param name="loSegment">the start of the transition segment</param>
		/// <param name="nextLoSegment">the end of the transition segment</param>
		/// <returns>the retrace transition segment</returns>
		protected override LODataAcqSegment CalcTransitionSegment(
			LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment,
			bool retraceSegment)
		{
			// Returns null when there is nothing to traverse: the LO frequencies are exactly equal
			// and both the LO band and VCO band match.
			if (loSegment.Stop.LOFreq == nextLoSegment.Start.LOFreq &&
				loSegment.LOBand == nextLoSegment.LOBand &&
				loSegment.VCOBand == nextLoSegment.VCOBand)
			{
				return null;
			}

			LODataAcqSegment transitionSegment = null;
			// A change of LO band, IF frequency or VCO band always gets a transition. Same-band
			// steps get one only when retraceSegment is true.
			if (loSegment.LOBand != nextLoSegment.LOBand ||
				loSegment.IFFreq != nextLoSegment.IFFreq || loSegment.VCOBand !=
				nextLoSegment.VCOBand)
			{

				// Dividing by each segment's VCO harmonic gives fundamental frequencies.
				// GetTransitionSegment multiplies them back by the harmonic of the cloned next
				// segment; for example, a 6 GHz stop on harmonic 2 becomes 3 GHz, then 3 GHz on a
				// harmonic-1 next segment.
				transitionSegment = GetTransitionSegment(
					loSegment.Stop.LOFreq/loSegment.VCOHarmonic,
					nextLoSegment.Start.LOFreq/nextLoSegment.VCOHarmonic,
					nextLoSegment);
			}
			else
			{
				if (!retraceSegment)
					return transitionSegment;

				transitionSegment = GetTransitionSegment(loSegment.Stop.LOFreq /
					loSegment.VCOHarmonic, nextLoSegment.Start.LOFreq /
					nextLoSegment.VCOHarmonic, nextLoSegment);
			}

			transitionSegment.Apply();
			return transitionSegment;
		}

		/// <summary>
		/// Creates a retrace transition segment based on the fromLOSegment's
		/// settings.
		/// </summary>
		/// <param name="startFreq">the start frequency of this transition
		/// segment</param>
		/// <param name="stopFreq">the stop frequency of this transition
		/// segment</param>
		/// <param name="fromLOSegment">the LODataAcqSegment from which to base
		/// this segment's programed sweep rate and point parameters.</param>
		/// <returns>transition LODataAcqSegment</returns>
		protected override LODataAcqSegment GetTransitionSegment(
			double startFreq, double stopFreq, LODataAcqSegment fromLOSegment)
		{
			// Cloning the next segment carries over its bands, harmonic and other settings. The
			// transition-specific fields are then overwritten.
			LODataAcqSegment transitionSegment =
				(LODataAcqSegment)fromLOSegment.Clone();
			transitionSegment.Start.LOFreq =
				startFreq * transitionSegment.VCOHarmonic;
			transitionSegment.Stop.LOFreq =
				stopFreq * transitionSegment.VCOHarmonic;

			SetupInitialTransitionSegment(ref transitionSegment);
			// XOR mode makes ProgramLOController set both crusher latches to 1 for transition
			// segments.
			transitionSegment.PLLMode = PLLMode.XOR;
			transitionSegment.Apply();
			return transitionSegment;
		}

		protected override void ProgramLOController(
			LODataAcqSegment[] loSegments)
		{
			SegmentControl segmentControl = new SegmentControl();
			LOMode mode = LOMode.Fixed;
			FracNSweepInfo[] LoFracNSweepInfoArray =
				new DualLoopLOFracNSweepInfo[loSegments.Length];
			// Stays 0 unless some segment is DataAcq, and is written to m_FracN.DitherRun after
			// the loop.
			int ditherRoundLSBs = 0;

			uint gateLOEnable;

			// Loading begins with SSM disabled, the start count zeroed and the register-15 strobe.
			// The same count-and-strobe pair is repeated before the sweep-run strobe at the end.
			DisableSSM();

			StartCountLatch.Set(0, false);
			StrobeLatch.Set((byte)(Strobe.lsbReg15Strobe), false);

			// Only the latching gate method enables the LO gate bit, and only for segments that
			// are not hardware-accelerated list sweeps.
			if (GateMethod == PelraRel.Physics.GateMethod.Latching)
			{
				gateLOEnable = 1;
			}
			else
			{
				gateLOEnable = 0;
			}

			for (int index = 0; index < loSegments.Length; index++)
			{
				segmentControl = new SegmentControl();				
				LODataAcqSegment segment = loSegments[index];
				mode = segment.LOMode;

				// One sweep-info object per segment, indexed like loSegments. Entry 0 starts the
				// sweep and the whole array is passed to InitializeFullSweep.
				LoFracNSweepInfoArray[index] =
					new DualLoopLOFracNSweepInfo(InitialRefFreq);
				ProgramFracNSweepInfo(LoFracNSweepInfoArray[index], segment);

				if (!segment.HwAccListSweep)
				{
					segmentControl.LOGateEnable = (byte)gateLOEnable;
				}
				double cycleSlipTime = GetCycleSlipFromLoMode(mode);
				// Truncating division into a count; for example, 1.5e-6 s gives 15.
				CycleSlipTimerCountLatch.Set((int)(cycleSlipTime / 1e-7),
					false);

				// All of these latches are overwritten for each segment. The lsbReg and dataReg
				// strobes at the end of the iteration commit the values before the next segment
				// overwrites them.
				LoVcoBandsFilterSwitchLatch.Set(LoopControlBand(segment),
					false);
				LoSLW_SLN_LoopBWSelectLatch.Set(LoopControlBandWidth(segment),
					false);

				VcoBandCtrlLatch.Set(LoopControlVCOBand(segment), false);
				LoLoopGainControlLatch.Set(LoopGain(segment), false);

				if (segment.SegmentType == SegmentType.DataAcq)
				{
					ditherRoundLSBs = m_SigmaDeltaOrder;
				}

				if (segment.SkipIntSwpCount != 0)
				{ 
					segmentControl.IntSwpSkipEnable = 1;
				}
				PostSweepDelayCounterLatch.Set(segment.PostSweepDelay, false);
				StepStrobeCountLatch.Set
					((byte)(segment.StepStrobeCount), false);

				segmentControl.GateStepEnable = 0;
				// Tune is tested before ZeroSpan, so a mode carrying both flags takes the tune
				// path. Swept must match exactly, and any other combination throws.
				if ((segment.SweepMode &
					LOSweepMode.Tune) == LOSweepMode.Tune)
				{
					//The Rev 1.6.01 FRS requires Tune Always hold
					//Also for segmented source measurements a Tune Segment is 
					//needed that has same start/stop tune freq
					segmentControl.ZeroSpan = 1;
					if (segment.HwAccListSweep == false)
						segmentControl.StopFreqHold = 1;
				}
				else if ((segment.SweepMode &
					LOSweepMode.ZeroSpan) == LOSweepMode.ZeroSpan)
				{
					segmentControl.ZeroSpan = 1;
				}
				else if (segment.SweepMode == LOSweepMode.Swept)
				{
					// In latching gate mode, a gate segment with TGState set, or with a gate
					// length below the short-gate switch point, is held in zero span at the stop
					// frequency.
					if (GateMethod == PelraRel.Physics.GateMethod.Latching &&
						segment.GateType == PelraRel.Physics.GateType.Gate &&
						!segment.HwAccListSweep)
					{
						if (segment.TGState == true)
						{
							segmentControl.ZeroSpan = 1;
							segmentControl.StopFreqHold = 1;
							segmentControl.GateStepEnable = 1;
						}

						if (segment.GateLengthUISecs <
							segment.ShortGateLengthSwitchPoint)
						{
							segmentControl.ZeroSpan = 1;
							segmentControl.StopFreqHold = 1;
						}
					}
				}
				else
				{
					throw new Exception("DoubleVCOLiteSynthesizer::" +
						"ProgramLOController: Invalid sweep mode");
				}

				// Marks the final array entry so the controller knows where the segment list ends.
				if (index == loSegments.Length - 1)
				{
					segmentControl.LastSegment = 1;
				}

				if (segment.Sync == HADS.Sync.Auto)
				{
					segmentControl.SyncMode = 0;
				}
				else
				{
					segmentControl.SyncMode = 3;
				}

				if (segment.PLLMode == PLLMode.PFD)
				{
					LoCrusherWorkModeCtrlLatch.Set(0, false);
					LoCrusherModeCtrlLatch.Set(0, false);
				}
				else
				{
					//The last segment in the Array for internal calibration because LoCrusherCtrlLatch
					//bit gets changed the second to the last time
					LoCrusherWorkModeCtrlLatch.Set(1, false);
					LoCrusherModeCtrlLatch.Set(1, false);
				}
				
				// Stop-frequency hold is forced for every latching-gate segment that is not a list
				// sweep, whatever the sweep mode set above.
				if (GateMethod == PelraRel.Physics.GateMethod.Latching &&
					!segment.HwAccListSweep)
				{
					segmentControl.StopFreqHold = 1;
				}

				if (segment.LOReadyEnable == true)
				{
					segmentControl.LOReadyEnable = 1;
				}

				// Error mode is set only when the segment's error-mode flags include
				// LOUnlockBlanking.
				if (((int)(LOSegmentErrorMode.LOUnlockBlanking) &
					(int)segment.LOSegmentErrorMode) > 0)
				{
					segmentControl.ErrorMode = 1;
				}

				if (segment.DitherResetEnable == true)
				{
					segmentControl.DitherResetEnable = 1;
				}

				if (segment.ExtendLOReady == true)
				{
					segmentControl.ExtendLOReady = 1;
				}

				if (segment.FastLockEnable == true)
				{
					segmentControl.FastLockEnable = 1;
				}

				SegmentControlLatch.Set(segmentControl.LatchValue, false);
				// Load time times 5e7, rounded up; for example, 1e-6 gives a count of 50.
				LoadTimerCountLatch.Set
					((ushort)(Math.Ceiling(segment.LoadTimer*5e7)), false);

				// In sweep-accuracy mode, zero-span and tune segments wait at least the cycle-slip
				// count. The larger delay is written back into the caller's segment.
				if (SweepAccuracyMode && !(segment.HwAccListSweep) &&
					(((segment.SweepMode & LOSweepMode.ZeroSpan) ==
					LOSweepMode.ZeroSpan) || ((segment.SweepMode &
					LOSweepMode.Tune) == LOSweepMode.Tune)))
				{
					uint cycleSlipSweepDelayCnt = (uint)
						(cycleSlipTime / 1e-7);
					if(cycleSlipSweepDelayCnt > segment.SweepDelay)
					{
						segment.SweepDelay = cycleSlipSweepDelayCnt;
					}
				}
				SweepDelayCounterLatch.Set(segment.SweepDelay, false);

				// Setup Frac-N Divider

				StrobeLatch.Set((byte)Strobe.lsbRegStrobe, false);
				StrobeLatch.Set((byte)Strobe.dataRegStrobe, false);

			}//end of for 

			if (m_FracN != null)
			{
				// Set before the sweep-run strobe so the dither setting is in place when the sweep
				// starts.
				m_FracN.DitherRun = ditherRoundLSBs;
			}

			// Start sweep
			StartCountLatch.Set(0, false);
			StrobeLatch.Set((byte)Strobe.lsbReg15Strobe, false);
			StrobeLatch.Set((byte)Strobe.sweepRunStrobe, false);

			if (m_FracN != null)
			{
				// With an empty loSegments array this index throws once m_FracN is set.
				m_FracN.SetupSweep(
					LoFracNSweepInfoArray[0]);
			}

			// A lock failure throws before InitializeFullSweep unless unlock reporting is
			// suppressed.
			if (!WaitForLock(2) && (!SuppressUnlockReporting))
			{
				throw new Exception("LO Unlock");
			}

			if (m_FracN != null)
			{
				m_FracN.InitializeFullSweep
					(LoFracNSweepInfoArray);
			}
		}

		protected virtual int LoopGain(LODataAcqSegment loSegment)
		{
			ushort loopGainControl = 0;

			// The loop gain is chosen from the VCO frequency at the midpoint of the
			// data-acquisition start and stop. For example, a 3.3–3.5 GHz span has a 3.4 GHz
			// center and selects VCO1 segment 2 (14).
			SynergySynthLOFreqInfo segStart = new SynergySynthLOFreqInfo(loSegment);
			segStart.Freq = loSegment.DataAcqStart.Freq;
			double SegFStart = segStart.VCOFreq;

			SynergySynthLOFreqInfo segStop = new SynergySynthLOFreqInfo(loSegment);
			segStop.Freq = loSegment.DataAcqStop.Freq;
			double SegFStop = segStop.VCOFreq;
			double SegFCenter = SegFStart + ((SegFStop-SegFStart)/2f);

			// Any center below 2.2 GHz, including negative values, gets CPA segment 1.
			if (SegFCenter < 2.2e9)
			{
				loopGainControl = (ushort)LOControlValues.CPALoopGainSegment1;
			}
			else if (SegFCenter >= 2.2e9 && SegFCenter < 2.4e9)
			{
				loopGainControl = (ushort)LOControlValues.CPALoopGainSegment2;
			}
			else if (SegFCenter >= 2.4e9 && SegFCenter < 2.6e9)
			{
				loopGainControl = (ushort)LOControlValues.CPALoopGainSegment3;
			}
			else if (SegFCenter >= 2.6e9 && SegFCenter < 2.8e9)
			{
				loopGainControl = (ushort)LOControlValues.VCO0LoopGainSegment3_Ctrl;
			}
			else if (SegFCenter >= 2.8e9 && SegFCenter < 3.0e9)
			{
				loopGainControl = (ushort)LOControlValues.VCO0LoopGainSegment4_Ctrl;
			}
			else if (SegFCenter >= 3.0e9 && SegFCenter < LowEndVCOFreqH && loSegment.VCOBand == 0)
			{
				loopGainControl = (ushort)LOControlValues.VCO0LoopGainSegment5_Ctrl;
			}
			else if (SegFCenter >= 3.0e9 && SegFCenter < 3.2e9 && loSegment.VCOBand == 1)
			{
				loopGainControl = (ushort)LOControlValues.VCO1LoopGainSegment0_Ctrl;
			}
			else if (SegFCenter >= 3.2e9 && SegFCenter < 3.4e9)
			{
				loopGainControl = (ushort)LOControlValues.VCO1LoopGainSegment1_Ctrl;
			}
			else if (SegFCenter >=  3.4e9 && SegFCenter < 3.6e9)
			{
				loopGainControl = (ushort)LOControlValues.VCO1LoopGainSegment2_Ctrl;
			}
			else if (SegFCenter >= 3.6e9 && SegFCenter < HighEndVCOBreakF)
			{
				loopGainControl = (ushort)LOControlValues.VCO1LoopGainSegment3_Ctrl;
			}
			else if (SegFCenter >= HighEndVCOBreakF && SegFCenter < InitialStartFreq)
			{
				loopGainControl = (ushort)LOControlValues.VCO1LoopGainSegment4_Ctrl;
			}
			else if (SegFCenter >= InitialStartFreq && SegFCenter < HighEndVCOFreqH)
			{
				loopGainControl = (ushort)LOControlValues.VCO1LoopGainSegment5_Ctrl;
			}
			else
			{
				// A center that matches none of the ranges throws rather than writing an arbitrary
				// gain.
				throw new Exception(String.Format("LoopGain(): " + "Invalid VCOFreq = {0}", SegFCenter));
			}
			return loopGainControl;
		}

		/// <summary>
		/// Breaks a segment into multiple segments until the loop gain can be applied.
		/// </summary>
		protected virtual LODataAcqSegment[] BreakSegmentsBasedLoopGain(LODataAcqSegment transitionSegment,
			LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment,
			ArrayList arrLOSegments, double BreakF)
		{			
			// Only the two break constants are handled. Any other BreakF appends nothing and
			// returns the list as it is.
			if (BreakF == LowEndVCOBreakF) // Point between two VCO harmonics
			{
				// make sure the Start / Stop frequency is actually above / below break frequency
				if (transitionSegment.Start.VCOFreq >= LowEndVCOFreqL &&
					transitionSegment.Start.VCOFreq <= BreakF &&
					transitionSegment.Stop.VCOFreq > BreakF &&
					transitionSegment.Stop.VCOFreq <= LowEndVCOFreqH ||
					transitionSegment.Start.VCOFreq > BreakF &&
					transitionSegment.Start.VCOFreq <= LowEndVCOFreqH &&
					transitionSegment.Stop.VCOFreq >= LowEndVCOFreqL &&
					transitionSegment.Stop.VCOFreq <= BreakF)
				{
					double oldStopFreq = transitionSegment.Stop.VCOFreq;

					// Redirects the next segment to the break frequency to build the first leg.
					// Then loSegment's stop becomes the break frequency and the original stop is
					// restored for the second leg. Both changes stay on the caller's segments.
					nextLoSegment.Start.VCOFreq = BreakF;
					transitionSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					arrLOSegments.Add(transitionSegment);

					loSegment.Stop.VCOFreq = BreakF;
					nextLoSegment.Start.VCOFreq = oldStopFreq;

					transitionSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					arrLOSegments.Add(transitionSegment);
				}
				else
				{
					arrLOSegments.Add(transitionSegment);
				}
			}
			else if (BreakF == HighEndVCOBreakF) // Point between two VCO harmonics
			{
				// make sure the Start / Stop frequency is actually above / below break frequency
				if ((transitionSegment.Start.VCOFreq >= HighEndVCOFreqL &&
					transitionSegment.Start.VCOFreq <= BreakF &&
					transitionSegment.Stop.VCOFreq > BreakF &&
					transitionSegment.Stop.VCOFreq <= HighEndVCOFreqH))
				{
					double oldStopFreq = transitionSegment.Stop.VCOFreq;

					nextLoSegment.Start.VCOFreq = BreakF;
					transitionSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					arrLOSegments.Add(transitionSegment);

					loSegment.Stop.VCOFreq = BreakF;
					nextLoSegment.Start.VCOFreq = oldStopFreq;

					transitionSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					arrLOSegments.Add(transitionSegment);
				}
				else if (transitionSegment.Start.VCOFreq > BreakF &&
					transitionSegment.Start.VCOFreq <= HighEndVCOFreqH &&
					transitionSegment.Stop.VCOFreq >= HighEndVCOFreqL &&
					transitionSegment.Stop.VCOFreq <= BreakF)
				{
					double oldStopFreq = transitionSegment.Stop.VCOFreq;

					nextLoSegment.Start.VCOFreq = BreakF;
					transitionSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					arrLOSegments.Add(transitionSegment);

					loSegment.Stop.VCOFreq = BreakF;
					nextLoSegment.Start.VCOFreq = oldStopFreq;

					transitionSegment = CalcTransitionSegment(loSegment,
						nextLoSegment, true);
					arrLOSegments.Add(transitionSegment);
				}
				else
				{
					arrLOSegments.Add(transitionSegment);
				}
			}
			// Returns everything in arrLOSegments, including entries appended by earlier calls
			// that shared the list.
			return (LODataAcqSegment[])arrLOSegments.ToArray(typeof(LODataAcqSegment));
		}

		protected override ArrayList GetLOSpurFreqList(int segIndex)
		{
			// Indices outside 0–13 throw. Indices 0–8 are served by the base class, and 9–13 come
			// from this class's static lists.
			if ( segIndex < 0 || segIndex > 13 )
			{
				throw new Exception(String.Format("DoubleVCOBaseSynthesizer::GetLOSpurFreqList(): " +
					"Invalid segIndex = {0}", segIndex));
			}

			if(segIndex < 9)
			{
				return base.GetLOSpurFreqList(segIndex);
			}

			// A new list, so callers may modify it (GetLOAndRFResidualSpurList does) without
			// touching the static table.
			ArrayList spurList = new ArrayList();

			switch(segIndex)
			{
				case 9:
					spurList.AddRange(m_LOSpurFreqPointInBand9);
					break;
				case 10:
					spurList.AddRange(m_LOSpurFreqPointInBand10);
					break;
				case 11:
					spurList.AddRange(m_LOSpurFreqPointInBand11);
					break;
				case 12:
					spurList.AddRange(m_LOSpurFreqPointInBand12);
					break;
				case 13:
					spurList.AddRange(m_LOSpurFreqPointInBand13);
					break;

				default:
					break;
			}

			return spurList;
		}

		protected override ArrayList GetRFResidualResponseFreqList(int segIndex)
		{
			if ( segIndex < 0 || segIndex > 13)
			{
				throw new Exception(String.Format("DoubleVCOBaseSynthesizer::GetRFResidualResponseFreqList(): " +
					"Invalid segIndex = {0}", segIndex));
			}
			if(segIndex < 9)
			{
				return base.GetRFResidualResponseFreqList(segIndex);
			}

			ArrayList responseList = new ArrayList();

			// Equal user start and stop center frequencies (within 1e-6) select the FFT residual
			// lists; otherwise the swept lists are used.
			if (Math.Abs(UserStopCenterFreq - UserStartCenterFreq) < 1e-6)
			{
				switch(segIndex)
				{
					case 9:
						responseList.AddRange(m_FftRFResiRespFreqInBand9);
						break;
					case 10:
						responseList.AddRange(m_FftRFResiRespFreqInBand10);
						break;
					case 11:
						responseList.AddRange(m_FftRFResiRespFreqInBand11);
						break;
					case 12:
						responseList.AddRange(m_FftRFResiRespFreqInBand12);
						break;
					case 13:
						responseList.AddRange(m_FftRFResiRespFreqInBand13);
						break;

					default:
						break;
				}
			}
			else
			{
				switch(segIndex)
				{
					case 9:
						responseList.AddRange(m_SweptRFResiRespFreqInBand9);
						break;
					case 10:
						responseList.AddRange(m_SweptRFResiRespFreqInBand10);
						break;
					case 11:
						responseList.AddRange(m_SweptRFResiRespFreqInBand11);
						break;
					case 12:
						responseList.AddRange(m_SweptRFResiRespFreqInBand12);
						break;
					case 13:
						responseList.AddRange(m_SweptRFResiRespFreqInBand13);
						break;

					default:
						break;
				}
			}

			return responseList;
		}

		protected int LoopControlBand(LODataAcqSegment loSegment)
		{
			ushort correctionControl = 0;
			// LOBand 0–4 selects one filter code; for example, band 2 gives 136. Any other band
			// throws.
			switch (loSegment.LOBand)
			{
				case 0:
					correctionControl = (ushort)LOControlValues.LOBPF_2000_4000M;
					break;
				case 1:
					correctionControl = (ushort)LOControlValues.LOBPF_3950_5050M;
					break;
				case 2:
					correctionControl = (ushort)LOControlValues.LOBPF_4700_5800M;
					break;
				case 3:
					correctionControl = (ushort)LOControlValues.LOBPF_5400_7000M;
					break;
				case 4:
					correctionControl = (ushort)LOControlValues.LOBPF_6950_8000M;
					break;
				default:
					throw new Exception("Invalid loop control band");
			}
			return correctionControl;
		}

		protected override int LoopControlBandWidth(LODataAcqSegment loSegment)
		{
			// Fractional-N modes and any unlisted mode give the SLN code 6. Fixed modes give the
			// value 3.
			if (loSegment.LOMode == PelraRel.Physics.LOMode.FractionalN ||
				loSegment.LOMode == PelraRel.Physics.LOMode.FractionalNTimeout)
			{
				return (int)LOControlValues.LoopBandWidth_SLN;
			}
			else if (loSegment.LOMode == PelraRel.Physics.LOMode.Fixed ||
				loSegment.LOMode == PelraRel.Physics.LOMode.FixedTimeout)
			{
				return 3;
			}
			else
			{
				return (int)LOControlValues.LoopBandWidth_SLN;
			}
		}

		protected int LoopControlVCOBand(LODataAcqSegment loSegment)
		{
			ushort segmentVCOBand = 0;
			// Any nonzero VCOBand is written as 1.
			if (loSegment.VCOBand == 0)
			{
				segmentVCOBand = 0;
			}
			else                          
			{
				segmentVCOBand = 1;
			}	  
			return segmentVCOBand;
		}

		protected override void InstantiateResidualsLists()
		{
			// Base lists are created first. Lists are created only when null, so contents loaded
			// by one instance survive constructing another. The LO spur lists are not created
			// here.
			base.InstantiateResidualsLists();

			if (m_SweptRFResiRespFreqInBand9 == null)
			{
				m_SweptRFResiRespFreqInBand9 = new ArrayList();
			}
			if (m_SweptRFResiRespFreqInBand10 == null)
			{
				m_SweptRFResiRespFreqInBand10 = new ArrayList();
			}
			if (m_SweptRFResiRespFreqInBand11 == null)
			{
				m_SweptRFResiRespFreqInBand11 = new ArrayList();
			}
			if (m_SweptRFResiRespFreqInBand12 == null)
			{
				m_SweptRFResiRespFreqInBand12 = new ArrayList();
			}
			if (m_SweptRFResiRespFreqInBand13 == null)
			{
				m_SweptRFResiRespFreqInBand13 = new ArrayList();
			}

			if (m_FftRFResiRespFreqInBand9 == null)
			{
				m_FftRFResiRespFreqInBand9 = new ArrayList();
			}
			if (m_FftRFResiRespFreqInBand10 == null)
			{
				m_FftRFResiRespFreqInBand10 = new ArrayList();
			}
			if (m_FftRFResiRespFreqInBand11 == null)
			{
				m_FftRFResiRespFreqInBand11 = new ArrayList();
			}
			if (m_FftRFResiRespFreqInBand12 == null)
			{
				m_FftRFResiRespFreqInBand12 = new ArrayList();
			}
			if (m_FftRFResiRespFreqInBand13 == null)
			{
				m_FftRFResiRespFreqInBand13 = new ArrayList();
			}
		}

		protected void EconUWSweptResidualsFreqRowChanged(object sender,
			PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			// Swept residual row changes update the swept hashtable; the handler below does the
			// same for the FFT table.
			ResidualsFreqRowChanged(sm_EconUWSweptResidualsFreqHt, e);
		}
		protected void EconUWFftResidualsFreqRowChanged(object sender,
			PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
		{
			ResidualsFreqRowChanged(sm_EconUWFftResidualsFreqHt, e);
		}

		protected override bool SaveBandBreakAndVCOBandInSegment
		{
			get
			{
				// Always true for this synthesizer.
				return true;
			}
		}

		protected override void InitializeLoopLatches()
		{
			// Starting state: crusher latches 0, the 6950–8000 filter code (6), SLW bandwidth (1)
			// and CPA segment 9 gain (15). ProgramLOController later overwrites each of them per
			// segment.
			LoCrusherWorkModeCtrlLatch.Set(0, false);
			LoCrusherModeCtrlLatch.Set(0, false);

			LoVcoBandsFilterSwitchLatch.Set((ushort)
				LOControlValues.LOBPF_6950_8000M, false);
			LoSLW_SLN_LoopBWSelectLatch.Set((ushort)
				LOControlValues.LoopBandWidth_SLW, false);
			LoLoopGainControlLatch.Set((ushort)
				LOControlValues.CPALoopGainSegment9, false);
		}
	}
}
