/*
 * Specialises VCOLiteBaseSynthesizer for one VCO synthesizer design by supplying its IF and
 * reference frequencies, band-break tables, loop-control words, retrace splitting and segment
 * programming. CalculateCapability builds the two band-break arrays that MapLOBandToHarmonicBand
 * and GetBandBreakByCenterFreqForInternalTG search later, so it has to run before either of them.
 * CalcRetraceSegments and CalcTransitionSegment create the connecting segments between data
 * segments. ProgramLOController then writes every segment to hardware latches, starts the counter
 * and waits for lock. The first instance to call BindTables subscribes to calibration-file change
 * events, which fill static tables shared by all instances;
 * InitializeFreqInLOSpurAndRFResidualResponse merges those tables into per-band lists used to pick
 * the second LO frequency.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{	
	/// <summary>
	/// Keeps per-instance latch and state data, while the residual tables and event handlers below
	/// are static and shared by every instance in the process.
	/// </summary>
	public class SynergyVCOSynthesizer : VCOLiteBaseSynthesizer
	{
		/// <summary>
		/// Strobe bits of the LO controller strobe latch; the values are the ones the strobe calls
		/// note beside them.
		/// </summary>
		protected enum SynthWideWidth : byte
		{
			/// <summary>
			/// Each member is a single bit. ProgramLOController writes them to StrobeLatch one at a
			/// time, in the order the hardware sequence needs, rather than OR-ing them together.
			/// </summary>
			SegCtrl = 1,
			StartCntr = 2,
			Load = 4,
			IntCycleCntr = 8,
		}


		/// <summary>
		/// Returned by the NarrowBandIfFreq override, so the base class works with this IF for
		/// narrow-band segments.
		/// </summary>
		private const double SynergyNarrowBandIFreq = 322.5e6;// Hz
		/// <summary>
		/// Returned by the WideBandIfFreq override.
		/// </summary>
		private const double SynergyWideBandIFreq = 250e6;// Hz
		/// <summary>
		/// Reference frequency, which also seeds every DualLoopLOFracNSweepInfo created in
		/// ProgramLOController.
		/// </summary>
		private const double InitialRefFreq = 50e6;// Hz
		/// <summary>
		/// Half-width or width handed to FreqToFreqBandWidthOfMoving2ndLO for LO spur frequencies
		/// in every band.
		/// </summary>
		private const double m_Move2ndLOWidth_InLOSpur = 1e6; // Hz
		/// <summary>
		/// Width used for RF residual responses in bands 0 and 2 to 8.
		/// </summary>
		private const double m_Move2ndLOWidth_InRFResidualResp = 2e6; // Hz
		/// <summary>
		/// Wider residual-response width that applies only in band 1.
		/// </summary>
		private const double m_Move2ndLOWidth_In1651M = 3.5e6; // Hz
		/// <summary>
		/// Highest band number returned by GetMaxBandBasedOnOptions when option 503 or 504 is
		/// fitted.
		/// </summary>
		private const int SynergyVCOBandNumber_Option503 = 3;
		/// <summary>
		/// Highest band number for option 507; it is also the fallback when no listed option is
		/// present.
		/// </summary>
		private const int SynergyVCOBandNumber_Option507 = 9;


		/// <summary>
		/// Bound in Bind and set to 1 or 0 in ProgramLOController from InternalTGState.
		/// </summary>
		public Latch TGDelayCtrLatch;

		/// <summary>
		/// These handler fields keep the exact delegates that BindTables subscribes, so
		/// UnbindTables can detach those same instances later.
		/// </summary>
		private static BasicCalFile.ItemChangedEventHandler sm_NarrowIFBandBreaks;
		private static BasicCalFile.ItemChangedEventHandler sm_WideIFBandBreaks;
		private static BasicCalFile.ItemChangedEventHandler sm_SynthBandBreaksLOFreq;
		private static BasicCalFile.ItemChangedEventHandler sm_SweptResidualsFreq;
		private static BasicCalFile.ItemChangedEventHandler sm_FftResidualsFreq;
		private static BasicCalFile.ItemChangedEventHandler sm_AlterableSweptResidualsFreq;
		private static BasicCalFile.ItemChangedEventHandler sm_AlterableFftResidualsFreq;
		private static BasicCalFile.ItemChangedEventHandler sm_InternalTgAttenuatorBreaks;
		private static SynthCalFile.ItemChangedEventHandler sm_SynthInternalFactors;
		private static SynthCalFile.ItemChangedEventHandler sm_SynthInternalFactorsLOFreq;
		/// <summary>
		/// Process-wide tables keyed by string indices and filled by the row-changed handlers
		/// below. The constructor creates each one only if it is still null, so every instance
		/// shares the same contents.
		/// </summary>
		private static Hashtable sm_SweptResidualsFreqHt;
		private static Hashtable sm_FftResidualsFreqHt;
		private static Hashtable sm_AlterableSweptResidualsFreqHt;
		private static Hashtable sm_AlterableFftResidualsFreqHt;


		public SynergyVCOSynthesizer()
		{
			// A new instance starts with the moving second LO disabled, so GetSecondLOFreq returns
			// its default and GetBandBreakByCenterFreqForInternalTG searches m_BandBreakArr.
			m_moving2ndLOSelect = Moving2ndLOSelectEnum.RemoveNull;
			// Stays null until Bind looks up the route hardware.
			m_AifSignalRoute = null;
			if (sm_SweptResidualsFreqHt == null)
				sm_SweptResidualsFreqHt = new Hashtable ();
			if (sm_FftResidualsFreqHt == null)
				sm_FftResidualsFreqHt = new Hashtable ();
			if (sm_AlterableSweptResidualsFreqHt == null)
				sm_AlterableSweptResidualsFreqHt = new Hashtable ();
			if (sm_AlterableFftResidualsFreqHt == null)
				sm_AlterableFftResidualsFreqHt = new Hashtable ();
			if (m_SynthesizerState == null)
				m_SynthesizerState = new Hashtable ();
			if (sm_InternalTGAttenuatorBreaksHt == null)
				sm_InternalTGAttenuatorBreaksHt = new Hashtable ();
			// Fills the first three slots of the inherited capability array with this
			// synthesizer's identifiers.
			m_Capabilities [0] = "SynergyVCO_PN1";
			m_Capabilities [1] = "FixedTuned,Swept";
			m_Capabilities [2] = "SLW";
		}

		/// <summary>
		/// Raw words written to the LO control latches. LoopControlBand picks one of the four LOBPF
		/// values by LO band, LoopGain picks a gain word by VCO frequency, and several gain
		/// segments share the same word.
		/// </summary>
		protected enum LOControlValues
		{
			LOBPF_3200_4000M = 0x78, // 120 page 106
			LOBPF_3950_5050M = 0x7, // 7
			LOBPF_4700_5800M = 0x43, // 67
			LOBPF_5400_7000M = 0x61, // 97

			VCOLoopGainSegment0_Ctrl = 0x67, // 103, page 113
			VCOLoopGainSegment1_Ctrl = 0x67, // 103
			VCOLoopGainSegment2_Ctrl = 0x64, // 100
			VCOLoopGainSegment3_Ctrl = 0x76, // 118
			VCOLoopGainSegment4_Ctrl = 0x46, // 70
			VCOLoopGainSegment5_Ctrl = 0x26, // 38
			VCOLoopGainSegment6_Ctrl = 0x65, // 101
			VCOLoopGainSegment7_Ctrl = 0x62, // 98
			VCOLoopGainSegment8_Ctrl = 0x6F, // 111
			VCOLoopGainSegment9_Ctrl = 0x72, // 114
			VCOLoopGainSegment10_Ctrl = 0x24, // 36
			VCOLoopGainSegment11_Ctrl = 0x7a, // 122
			VCOLoopGainSegment12_Ctrl = 0x5E, // 94
			VCOLoopGainSegment13_Ctrl = 0x67, // 103
			VCOLoopGainSegment14_Ctrl = 0x76, // 118
			VCOLoopGainSegment15_Ctrl = 0x7a, // 122
			VCOLoopGainSegment16_Ctrl = 0x5E, // 94
			VCOLoopGain_2000M = 0x64, // 100

			/// <summary>
			/// Loop-bandwidth select values. LoopControlBandWidth always returns 0, which equals
			/// LoopBandWidth_SLW.
			/// </summary>
			LoopBandWidth_SLN = 0x1,
			LoopBandWidth_SLW = 0x0
		}

		protected override double NarrowBandIfFreq
		{
			get { return SynergyNarrowBandIFreq; }
		}

		protected override double WideBandIfFreq
		{
			get { return SynergyWideBandIFreq; }
		}

		protected override double InitialReferenceFrequency
		{
			get { return InitialRefFreq; }
		}

		/// <summary>
		/// Bind the page of the Synthesizer
		/// </summary>
		/// <param name="hwMgr">reference to the hardware manager</param>
		/// <exception cref="DuplicateNameException">two objects have the same name</exception>
		/// <exception cref="BindingException">it has a non-existent required hw</exception>
		public override void	Bind(HardwareManager hwMgr)
		{
			// The base binds first. Instances whose Name contains "PredictSettings" stop here, so
			// they never bind the TG latch and m_AifSignalRoute stays null.
			base.Bind(hwMgr);
			if (this.Name.IndexOf("PredictSettings") >= 0)
				return;
			TGDelayCtrLatch.Bind(hwMgr);
			// The 'as' cast leaves m_AifSignalRoute null if the hardware is missing or has another
			// type.
			m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRouteLite; 
		}

		public override void SaveSynthesizerState()
		{
			base.SaveSynthesizerState();
			// Hashtable.Add throws on a duplicate key, so this relies on "TGState" not already
			// being in m_SynthesizerState when it is called.
			m_SynthesizerState.Add("TGState", TGState);
		}

		public void RecallSynthesizerState()
		{
			// A null or empty table means nothing was saved, and the current settings are left as
			// they are.
			if ((m_SynthesizerState == null) || (m_SynthesizerState.Count == 0))
				return;
			// Every key is optional and restored on its own, so a partial save restores only what
			// it holds.
			if (m_SynthesizerState.ContainsKey("LOBandLock"))
				LOBandLock = (int)m_SynthesizerState["LOBandLock"];
			if (m_SynthesizerState.ContainsKey("BandLock"))
				BandLock = (int)m_SynthesizerState["BandLock"];
			if (m_SynthesizerState.ContainsKey("TGState")) 
				TGState = (bool)m_SynthesizerState["TGState"];
			if (m_SynthesizerState.ContainsKey("Moving2ndLOSelect"))
				m_moving2ndLOSelect = (Moving2ndLOSelectEnum)m_SynthesizerState["Moving2ndLOSelect"];
			if (m_SynthesizerState.ContainsKey("SegmentsInfo"))
			{
				// The 'as' cast gives null for any other stored type. The list must hold at least
				// one segment, because element 0 is read right after it.
				m_SegmentsInfo = m_SynthesizerState["SegmentsInfo"] as IList<SweepSegmentInfo>;
				InitializeFullSweep(m_SegmentsInfo);
				InitNewSweep(m_SegmentsInfo[0]);// Even if the sweep is the same as the one before recalling state, we have to have two copies state. One is in LODataAcqSegment type of m_LOSegments, and one is for m_FastLoadSweepLatches. So we need call InitNewSweep to initialize FastLoad state.
				// SSM is turned back on only after the sweep is rebuilt, which mirrors the
				// DisableSSM call at the start of ProgramLOController.
				EnableSSM();
			}
		}

		public override IList<CapabilityItem> CalculateCapability(LOMode mode, PreampSetting preamp)
		{
			// Builds the band breaks in three stages. The base breaks are kept in m_BandBreakArr;
			// breaks for the moving second LO are added to them; TG processing gives
			// m_BandBreakArrForLOSpurAndRFResidResp. Both stored arrays are read by the
			// band-lookup methods later.
			m_BandBreakArr = base.CalculateCapability(mode, preamp);
			IList<CapabilityItem> newArrayWithAddBreak = CalculateAdditionalBreakForMoving2ndLO(m_BandBreakArr);
			m_BandBreakArrForLOSpurAndRFResidResp = CalculateCapabilityForTG(newArrayWithAddBreak);
			return m_BandBreakArrForLOSpurAndRFResidResp;
		}

		public override int MapLOBandToHarmonicBand(int bandBreakIndex)
		{
			int currentBand;
			int startIndex = bandBreakIndex;
			int stopIndex = bandBreakIndex + 1;
			// The start index has to fall inside the extended array. The next break gives the stop
			// edge, and at the last entry start and stop are the same break.
			if (startIndex < 0 || startIndex >= m_BandBreakArrForLOSpurAndRFResidResp.Count)
				throw new Exception(string.Format("SynergyVCOSynthesizer::MapLOBandToHarmonicBand(): Invalid bandBreakIndex = {0}", bandBreakIndex));
			if (stopIndex >= m_BandBreakArrForLOSpurAndRFResidResp.Count)
				stopIndex = startIndex;
			// AdjustBandBreakIndex maps an index in the extended array back to a harmonic-band
			// index, which must then be 0 to 8.
			bandBreakIndex = AdjustBandBreakIndex(m_BandBreakArrForLOSpurAndRFResidResp[startIndex].Frequency,
				m_BandBreakArrForLOSpurAndRFResidResp[stopIndex].Frequency, startIndex);
			if (bandBreakIndex < 0 || bandBreakIndex > 8)
				throw new Exception(string.Format("SynergyVCOSynthesizer::MapLOBandToHarmonicBand(): Invalid bandBreakIndex = {0}", bandBreakIndex));
			if (BandLock == -1)
			{
				// In automatic mode (BandLock -1), indices 0 to 2 all share harmonic band 0 and
				// indices 3 to 8 become 1 to 6. For example, index 4 maps to band 2.
				if (bandBreakIndex <= 2)
					currentBand = 0;
				else if (bandBreakIndex <= 8)
					currentBand = bandBreakIndex - 2;
				else
					currentBand = -1; // bandBreakIndex Invalid
			}
			else if (BandLock < 0 || BandLock > 6)
			{
				currentBand = -1; // band lock invalid
			}
			else
			{
				currentBand = BandLock;
			}
			return currentBand;
		}

		public override int GetBandBreakByCenterFreqForInternalTG(double centerFrequency)
		{
			int bandBreakIndex = 0;
			// With the moving second LO active, the search uses the array that includes the extra
			// breaks. Otherwise it uses the base breaks.
			if (m_moving2ndLOSelect != Moving2ndLOSelectEnum.RemoveNull)
			{
				for (int i = 0; i < m_BandBreakArrForLOSpurAndRFResidResp.Count - 1; i++)
				{
					double startFreq = m_BandBreakArrForLOSpurAndRFResidResp[i].Frequency;
					double StopFreq = m_BandBreakArrForLOSpurAndRFResidResp[i + 1].Frequency;
					// Bands are half-open intervals [start, stop). A frequency below the first
					// break, or at or above the last one, matches nothing and falls back to index
					// 0.
					if (centerFrequency >= startFreq && centerFrequency < StopFreq)
					{
						bandBreakIndex = i;
						break;
					}
				}
			}
			else
			{
				for (int i = 0; i < m_BandBreakArr.Count - 1; i++)
				{
					double startFreq = m_BandBreakArr[i].Frequency;
					double StopFreq = m_BandBreakArr[i + 1].Frequency;
					if (centerFrequency >= startFreq && centerFrequency < StopFreq)
					{
						bandBreakIndex = i;
						break;
					}
				}
			}
			return bandBreakIndex;
		}

		#region Common Functions
		protected int LoopGain(LODataAcqSegment loSegment)
		{
			UInt16 loopGain = 0;
			// Builds a frequency-info object for each end of the segment, so both ends go through
			// the same LO-to-VCO conversion.
			SynergySynthLOFreqInfo synthStartLOFreqInfo = new SynergySynthLOFreqInfo(loSegment);
			synthStartLOFreqInfo.Freq = loSegment.DataAcqStart.Freq;
			double startVCOFreq = synthStartLOFreqInfo.VCOFreq;
			SynergySynthLOFreqInfo synthStopLOFreqInfo = new SynergySynthLOFreqInfo(loSegment);
			synthStopLOFreqInfo.Freq = loSegment.DataAcqStop.Freq;
			double stopVCOFreq = synthStopLOFreqInfo.VCOFreq;
			// Data segments choose a gain from the VCO midpoint. For example, a start of 2.00 GHz
			// and a stop of 2.10 GHz give 2.05 GHz, which falls in [2.05, 2.12) and selects
			// VCOLoopGainSegment3_Ctrl.
			double vcoMidFreqHz = startVCOFreq + (stopVCOFreq - startVCOFreq) / 2;
			if (loSegment.SegmentType == SegmentType.DataAcq)
			{
				// The ranges are contiguous and half-open up to 3.9 GHz. A midpoint at or above
				// 3.9 GHz throws instead of returning a gain.
				if (vcoMidFreqHz < 1.94e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment0_Ctrl;
				else if (vcoMidFreqHz >= 1.94e9 && vcoMidFreqHz < 1.984e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment1_Ctrl;
				else if (vcoMidFreqHz >= 1.984e9 && vcoMidFreqHz < 2.05e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment2_Ctrl;
				else if (vcoMidFreqHz >= 2.05e9 && vcoMidFreqHz < 2.12e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment3_Ctrl;
				else if (vcoMidFreqHz >= 2.12e9 && vcoMidFreqHz < 2.18e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment4_Ctrl;
				else if (vcoMidFreqHz >= 2.18e9 && vcoMidFreqHz < 2.25e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment5_Ctrl;
				else if (vcoMidFreqHz >= 2.25e9 && vcoMidFreqHz < 2.34e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment6_Ctrl;
				else if (vcoMidFreqHz >= 2.34e9 && vcoMidFreqHz < 2.42e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment7_Ctrl;
				else if (vcoMidFreqHz >= 2.42e9 && vcoMidFreqHz < 2.51e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment8_Ctrl;
				else if (vcoMidFreqHz >= 2.51e9 && vcoMidFreqHz < 2.6e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment9_Ctrl;
				else if (vcoMidFreqHz >= 2.6e9 && vcoMidFreqHz < 2.84e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment10_Ctrl;
				else if (vcoMidFreqHz >= 2.84e9 && vcoMidFreqHz < 3.3e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment11_Ctrl;
				else if (vcoMidFreqHz >= 3.3e9 && vcoMidFreqHz < 3.9e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment12_Ctrl;
				else
					throw new Exception(string.Format("LoopGain(): Invalid VCOFreq = {0}", vcoMidFreqHz));
			}
			else if (loSegment.SegmentType == SegmentType.Retrace ||
					loSegment.SegmentType == SegmentType.Transition)
			{
				// It's better to use synthStartLOFreqInfo and synthStopLOFreqInfo,
				// but the correct range of LO frequencies are not known
				if (startVCOFreq >= 1.9e9 && startVCOFreq <= 2.0e9 &&
						stopVCOFreq >= 1.9e9 && stopVCOFreq <= 2.0e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment1_Ctrl;
				else if (startVCOFreq >= 2.0e9 && startVCOFreq <= 2.6e9 &&
						stopVCOFreq >= 2.0e9 && stopVCOFreq <= 2.6e9)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment3_Ctrl;
				else if (startVCOFreq >= 2.6e9 && startVCOFreq <= SweptMinYTOLOFreq &&
						stopVCOFreq >= 2.6e9 && stopVCOFreq <= SweptMinYTOLOFreq)
					loopGain = (UInt16)LOControlValues.VCOLoopGainSegment11_Ctrl;
			}
			return loopGain;
		}

		protected override void ProgramLOController(LODataAcqSegment[] loSegments)
		{
			// FullSweep is only the starting value. Each segment overwrites loMode before it is
			// used.
			LOMode loMode = PelraRel.Physics.LOMode.FullSweep;
			SegmentControl scv;
			FracNSweepInfo[] loD2A = new DualLoopLOFracNSweepInfo[loSegments.Length];	// DAC values.  Calculated for cycle-slip.
			int sigmaOrder = 0;
			uint LOGateEnabled = 0;
			//---------------------------------------
			// Set up some initial conditions and values for this run of segments.
			DisableSSM();

			// Make sure we start with a value
			this.StartCountLatch.Set(0, false);
			this.StrobeLatch.Set((byte)SynthWideWidth.IntCycleCntr, false);// 8

			// Take care of a few things which we need to set up for TG
			// LO/TG amplitude ripple calibration
			if (GateMethod == PelraRel.Physics.GateMethod.TG)
				LOGateEnabled = 1;
			else
				LOGateEnabled = 0;
			if (InternalTGState)
				TGDelayCtrLatch.Set((ushort)1, false);
			else
				TGDelayCtrLatch.Set((ushort)0, false);

			// For each segment, we perform the appropriate computations.
			for (int i = 0; i < loSegments.Length; i++)
			{
				scv = new SegmentControl();
				LODataAcqSegment loSegment = loSegments[i];
				loMode = loSegment.LOMode;
				// Each segment gets its own fractional-N sweep record. The array is passed to
				// m_FracN after the loop, and element 0 seeds SetupSweep.
				loD2A[i] = new DualLoopLOFracNSweepInfo(InitialRefFreq);
				ProgramFracNSweepInfo(loD2A[i], loSegment);
				if (loSegment.HwAccListSweep == false)
				{
					scv.LOGateEnable = (Byte)LOGateEnabled;
				}

				// Choose to use the large path model or one based purely on linear functions.
				// Initial FullSweep delay should be applied regardless the sweep accuracy mode. Whereas sweep delay
				// for CF stop frequency should be applied only if the SweepAccuracyMode is true.
				#region CycleSlipTimerCountCalculations
				// Figure out what CycleSlipTimerCount is -- used to be defined as
				// double syncTimerCount = (Math.Floor(syncTimerLatchValue / someFunctionOfFreq) * someFunctionOfFreq 
				//				+ 2.0 * someFunctionOfFreq);
				// Not exactly sure of this function, but there's some expectation that it will approach a constant
				// value for higher frequencies.
				// Note: This may go away with our new sleuthing or with direct Freq

				double initDAC;
				// Both the full-sweep and sub-sweep mode families currently use
				// InitFullSweepDelay. Any other LO mode throws before any latch is written for
				// this segment.
				if (loMode == PelraRel.Physics.LOMode.FullSweep ||
					PelraRel.Physics.LOMode.FullSweepNoACQS == loMode)
				{
					initDAC = InitFullSweepDelay;
				}
				else if (PelraRel.Physics.LOMode.SubSweep == loMode ||
						 PelraRel.Physics.LOMode.SubSweepNoACQS == loMode)
				{
					initDAC = InitFullSweepDelay;
				}
				else
				{
					throw new Exception("Invalid LO Mode");
				}

				// The delay in seconds is converted to 100 ns counts. For example, a delay of 1e-3
				// s gives (int)(1e-3 / 1e-7) = 10000, and the int cast drops any fraction.
				CycleSlipTimerCountLatch.Set((int)(initDAC / 1e-7), false);
				#endregion
				// These three latches take the words chosen from this segment's LO band, bandwidth
				// and VCO frequency. LoopControlBand throws for LO bands outside 0 to 3.
				LoVcoBandsFilterSwitchLatch.Set(LoopControlBand(loSegment), false);	// Port 052 // This is actually loop control, but names kinda changed
				LoSLW_SLN_LoopBWSelectLatch.Set(LoopControlBandWidth(loSegment), false);		// Port 053
				LoLoopGainControlLatch.Set(LoopGain(loSegment), false);  // Port 071

				if (loSegment.SegmentType == SegmentType.DataAcq)
				{
					// The dither order is set only if some segment is DataAcq. Otherwise it stays
					// 0 when written to m_FracN after the loop.
					sigmaOrder = m_SigmaDeltaOrder;
				}

				// Handle SkipIntCol
				if (loSegment.SkipIntSwpCount != 0)
				{
					// Any non-zero skip count sets the skip-enable bit. The count itself is not
					// written here.
					scv.IntSwpSkipEnable = 1;
				}
				// see comments below
				PostSweepDelayCounterLatch.Set(loSegment.PostSweepDelay, false);
				// see comments below
				StepStrobeCountLatch.Set((byte)loSegment.StepStrobeCount, false);

				// Value of StepStrobeCount should be calculated: The value of StepStrobeCount should be 
				// at least 2 for synthesizer to handle it. i.e. for current value of 35.7 us, the value
				// of StepStrobeCount calculated will be 57.7 (2.7 ms) which is at least 2. However, consider
				// the scenario where we have two segment where in both segment the dwell time is 1ms. In this
				// case StepStrobeCount calculated will be 1.7, which is less than 2 hence we may need to take care
				// of this scenario, we are worried that if we directly apply the round function there may
				// be additional side effect.
				//
				// We may also need to consider adding auto-calculated rate for step strobe by the time the 
				// LO settle is reached in order to cope with certain scenarios.

				scv.GateStepEnable = 0;

				// Tune is checked before ZeroSpan, and both are flag tests. A mode that carries
				// both is handled as Tune, and only Tune also sets StopFreqHold outside hardware
				// list sweeps.
				if ((loSegment.SweepMode & LOSweepMode.Tune) != 0)
				{
					scv.ZeroSpan = 1;
					if (loSegment.HwAccListSweep == false)
					{
						scv.StopFreqHold = 1;
					}
				}
				else if ((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0)
				{
					scv.ZeroSpan = 1;
				}
				else if (loSegment.SweepMode == LOSweepMode.Swept)
				{
					// Plain swept segments change the control word only under TG gating with a
					// trigger gate type, outside hardware list sweeps. An enabled TG, or a gate
					// shorter than the switch point, turns the segment into a held zero-span step.
					if ((GateMethod == PelraRel.Physics.GateMethod.TG) &&
						(loSegment.GateType == PelraRel.Physics.GateType.Trigger) &&
						(loSegment.HwAccListSweep == false))
					{
						if (loSegment.TGState == true)
						{	
							//InternalTG has to stop LO freq hold
							scv.ZeroSpan = 1;
							scv.StopFreqHold = 1;
							scv.GateStepEnable = 1;
						}

						if (loSegment.GateLengthUISecs < loSegment.ShortGateLengthSwitchPoint)
						{
							scv.ZeroSpan = 1;
							scv.StopFreqHold = 1;
						}
					}
				}
				else
				{
					// A sweep mode with neither flag that is also not exactly Swept is rejected.
					throw new Exception("SynergySynthesizer::ProgramLOController: Invalid sweep mode");
				}
				//set the lastSeg bit.
				if (i >= (loSegments.Length - 1))
					scv.LastSegment = 1;
				// Auto sync writes mode 0, and every other Sync value writes 3.
				if (loSegment.Sync == HADS.Sync.Auto) {
					scv.SyncMode = 0;
				} else {
					scv.SyncMode = 3;
				}
				// Under TG gating this sets StopFreqHold for every sweep mode, on top of anything
				// set above, unless the segment is a hardware list sweep.
				if ((GateMethod == PelraRel.Physics.GateMethod.TG && loSegment.HwAccListSweep == false))
				{
					scv.StopFreqHold = 1;
				}

				// Note: I don't believe that we actually use LOReadyEnable
				if (loSegment.LOReadyEnable)
				{
					scv.LOReadyEnable = 1;
				}
				if (LOSegmentErrorMode.LockError == loSegment.LOSegmentErrorMode)
				{
					scv.ErrorMode = 1;
				}
				if (loSegment.DitherResetEnable == true)
				{
					scv.DitherResetEnable = 1;
				}
				if (loSegment.ExtendLOReady == true)
				{
					scv.ExtendLOReady = 1;
				}
				if (loSegment.FastLockEnable == true)
				{
					scv.FastLockEnable = 1;
				}

				// Program Segment Control.
				this.SegmentControlLatch.Set(scv.LatchValue, false);

				// Program Load Timer.
				LoadTimerCountLatch.Set((UInt16)Math.Ceiling(loSegment.LoadTimer * LoadTimerClockRate), false);

				// Apply sweep delay when SweepAccuracyMode is true.
				if ((SweepAccuracyMode == true) && (loSegment.HwAccListSweep == false) &&
					((loSegment.SweepMode & LOSweepMode.ZeroSpan) != 0 ||(loSegment.SweepMode & LOSweepMode.Tune) != 0))
				{
					// For held zero-span or tune segments in accuracy mode, the sweep delay is
					// only ever raised to the cycle-slip delay and never lowered. Note that this
					// changes SweepDelay on the caller's segment object.
					uint sweepDelay = (uint)(initDAC / 1e-7);
					if (sweepDelay > loSegment.SweepDelay) // Calculated value is less than real sweep delay value, so we just updating it.
					{
						loSegment.SweepDelay = sweepDelay;
					}
				}

				// Program Mux Sweep Timer
				SweepDelayCounterLatch.Set(loSegment.SweepDelay, false);
				// Moving LoadTimer strobe above SegmentControl Load to work 
				// around a bug in which the SCNT is not always loaded when 
				// another latch is loaded after the 'load' in SegmentControl strobe.
				this.StrobeLatch.Set((byte)SynthWideWidth.Load, false);// 4
				this.StrobeLatch.Set((byte)SynthWideWidth.SegCtrl, false);// 1
			}
			// Here, segments are loaded, but their active (i.e. regardless of resets, when they become operational).
			// Write the parameters for the dither generator
			// Write the search segment information used to determine LO cycle slip
			if (m_FracN != null)
			{
				// Because sigmaOrder is whatever the loop left, the dither order follows the
				// DataAcq segments, or 0 if there were none.
				m_FracN.DitherRun = sigmaOrder; // Dither Tone Order
			}

			// ----------- Start the Accumulator
			this.StartCountLatch.Set(0, false);// start count just starts with 0, not any nPhi
			this.StrobeLatch.Set((byte)SynthWideWidth.IntCycleCntr, false);// 8
			this.StrobeLatch.Set((byte)SynthWideWidth.StartCntr, false);// 2

			// Initialize the DAC values in each segment's FracN class
			if (m_FracN != null)
			{
				// Loads the first segment's DAC values before the lock wait, so the LO is tuning
				// toward segment 0 while WaitForLock polls.
				m_FracN.SetupSweep(loD2A[0]);
			}
			// Waits up to 2.0 for lock, in whatever units WaitForLock uses. Failing to lock throws
			// unless SuppressUnlockReporting is set, in which case programming carries on to the
			// sweep setup.
			if (WaitForLock(2.0) == false) // reset the sweep if we do not lock to the LO (and we are not suppressing LO Unlock)
			{
				if (SuppressUnlockReporting == false)
				{
					throw new System.Exception ("LO Unlock");
				}
			}

			// ------- Compute the sweep-rate parameters and program the first segment
			if (m_FracN != null)
			{
				// The full set of sweep records reaches m_FracN only after the lock check passes
				// or is suppressed.
				m_FracN.InitializeFullSweep(loD2A);
			}
		}

		/// <summary>
		/// get internal band list data
		/// </summary>
		/// <returns></returns>
		protected override IList<CapabilityItem> GetInitialBandBreakArrays()
		{
			// Lists ten ascending break frequencies tagged 0 to 9. Consecutive pairs bound nine
			// bands, 0 to 8, which matches the nine per-band spur and residual lists set up below.
			List<CapabilityItem> result = new List<CapabilityItem>();
			result.Add(new CapabilityItem(-80.0e6, 0));//based on the FIG-11
			result.Add(new CapabilityItem(1080e6, 1));
			result.Add(new CapabilityItem(1780e6, 2));
			result.Add(new CapabilityItem(3080e6, 3));
			result.Add(new CapabilityItem(3800e6, 4));
			result.Add(new CapabilityItem(4550e6, 5));
			result.Add(new CapabilityItem(5300e6, 6));
			result.Add(new CapabilityItem(6050e6, 7));
			result.Add(new CapabilityItem(6800e6, 8));
			result.Add(new CapabilityItem(7580e6, 9));
			return result;
		}

		protected override void BindTables()
		{
			// Only the first instance to arrive subscribes to the calibration events, and it
			// records itself as the connector. Later instances skip the whole block, so each
			// handler is subscribed once.
			if (sm_DataTableEventsConnecter == null)
			{
				sm_DataTableEventsConnecter = this;

				// A calibration file that is missing, or of another type, is skipped, and its
				// handler field stays null.
				BasicCalFile narrowBandBreaksCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCONarrowIFBandBreaks") as BasicCalFile;
				if (narrowBandBreaksCF != null)
				{
					// The assignment expression stores the delegate in the static field and
					// subscribes that same instance in a single step.
					narrowBandBreaksCF.ItemChanged += sm_NarrowIFBandBreaks = NarrowBandBreaksRowChanged;
				}
				BasicCalFile wideBandBreaksCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCOWideIFBandBreaks") as BasicCalFile;
				if (wideBandBreaksCF != null)
				{
					wideBandBreaksCF.ItemChanged += sm_WideIFBandBreaks = WideBandBreaksRowChanged;
				}
				BasicCalFile loBandBreaksCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCOSynthBandBreaksLOFreq") as BasicCalFile;
				if (loBandBreaksCF != null)
				{
					loBandBreaksCF.ItemChanged += sm_SynthBandBreaksLOFreq = LOBandBreaksRowChanged;
				}

				// Synthesizer Internal factors
				SynthCalFile internalFactorsCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCOSynthInternalFactors") as SynthCalFile;
				if (internalFactorsCF != null)
				{
					internalFactorsCF.ItemChanged += sm_SynthInternalFactors = SynthInternalFactorsRowChanged;
				}
				internalFactorsCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCOSynthInternalLOFreq") as SynthCalFile;
				if (internalFactorsCF != null)
				{
					internalFactorsCF.ItemChanged += sm_SynthInternalFactorsLOFreq = SynthInternalFactorsLOFreqRowChanged;
				}

				BasicCalFile inBandLOSpurCF = AlignDataFactory.Instance.GetCalFile ("SweptResidualsFreq") as BasicCalFile;
				if (inBandLOSpurCF != null)
				{
					inBandLOSpurCF.ItemChanged += sm_SweptResidualsFreq = SweptResidualsFreqRowChanged;
				}
				BasicCalFile inBandRFResidRespCF = AlignDataFactory.Instance.GetCalFile ("FftResidualsFreq") as BasicCalFile;
				if (inBandRFResidRespCF != null)
				{
					inBandRFResidRespCF.ItemChanged += sm_FftResidualsFreq = FftResidualsFreqRowChanged;
				}

				BasicCalFile alterableInBandLOSpurCF = AlignDataFactory.Instance.GetCalFile ("AlterableSweptResidualsFreq") as BasicCalFile;
				if (alterableInBandLOSpurCF != null)
				{
					alterableInBandLOSpurCF.ItemChanged += sm_AlterableSweptResidualsFreq = AlterableSweptResidualsFreqRowChanged;
				}
				BasicCalFile alterableInBandRFResidRespCF = AlignDataFactory.Instance.GetCalFile ("AlterableFftResidualsFreq") as BasicCalFile;
				if (alterableInBandRFResidRespCF != null)
				{
					alterableInBandRFResidRespCF.ItemChanged += sm_AlterableFftResidualsFreq = AlterableFftResidualsFreqRowChanged;
				}

				BasicCalFile tgAttenuatorBreaksCF = AlignDataFactory.Instance.GetCalFile ("TrackingGeneratorAttenuatorBreaks") as BasicCalFile;
				if (tgAttenuatorBreaksCF != null)
				{
					tgAttenuatorBreaksCF.ItemChanged += sm_InternalTgAttenuatorBreaks = TGAttenuatorBreaksRowChanged;
				}
			}
		}

		protected override void UnbindTables()
		{
			// Only the instance that did the binding unsubscribes, and it removes exactly the
			// delegates that BindTables stored.
			if (this == sm_DataTableEventsConnecter)
			{
				// Narrow band breaks
				if (sm_NarrowIFBandBreaks != null)
				{
					BasicCalFile narrowBandBreaksCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCONarrowIFBandBreaks") as BasicCalFile;
					if (narrowBandBreaksCF != null)
					{
						narrowBandBreaksCF.ItemChanged -= sm_NarrowIFBandBreaks;
					}
					sm_NarrowIFBandBreaks = null;
				}
				// Wide band breaks
				if (sm_WideIFBandBreaks != null)
				{
					BasicCalFile wideBandBreaksCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCOWideIFBandBreaks") as BasicCalFile;
					if (wideBandBreaksCF != null)
					{
						wideBandBreaksCF.ItemChanged -= sm_WideIFBandBreaks;
					}
					sm_WideIFBandBreaks = null;
				}
				if (sm_SynthBandBreaksLOFreq != null)
				{
					BasicCalFile loBandBreaksCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCOSynthBandBreaksLOFreq") as BasicCalFile;
					if (loBandBreaksCF != null)
					{
						loBandBreaksCF.ItemChanged -= sm_SynthBandBreaksLOFreq;
					}
					sm_SynthBandBreaksLOFreq = null;
				}

				// Synthesizer Internal factors
				if (sm_SynthInternalFactors != null)
				{
					SynthCalFile internalFactorsCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCOSynthInternalFactors") as SynthCalFile;
					internalFactorsCF.ItemChanged -= sm_SynthInternalFactors;
					sm_SynthInternalFactors = null;
				}
				if (sm_SynthInternalFactorsLOFreq != null)
				{
					SynthCalFile internalFactorsCF = AlignDataFactory.Instance.GetCalFile ("SynergyVCOSynthInternalLOFreq") as SynthCalFile;
					internalFactorsCF.ItemChanged -= sm_SynthInternalFactorsLOFreq;
					sm_SynthInternalFactorsLOFreq = null;
				}
				// reset data reader connector to null
				sm_DataTableEventsConnecter = null;
			}
		}

		protected override LODataAcqSegment CreateLOSegment(SweepSegmentInfo segment, InternalTable currentBand, double ifFreq, bool loFreqOffset)
		{
			// The new segment takes its harmonics from the selected band entry and its bucket
			// count and mode from the sweep segment.
			return new SynergySynthLODataAcqSegment(segment.NBuckets, ifFreq, currentBand.LOHarmonic, currentBand.VCOHarmonic, segment.LOMode);
		}

		protected override void FindBandInfoWhenBandLocked(ref InternalTable currentBand, ref int realBandBreakIndex)
		{
			// Takes the first table entry whose RF band and LO band both match the locks. If none
			// match, currentBand ends as the last entry scanned and realBandBreakIndex is left
			// unchanged.
			for (int i = 0; i < m_InternalFactorList.Count; i++)
			{
				currentBand = m_InternalFactorList[i];
				if (currentBand.RFBand == BandLock && currentBand.LOBand == LOBandLock)
				{
					realBandBreakIndex = i;
					break;
				}
			}
		}

		protected override void GetStartStopIndicesWhenBandLocked(int LOBandLock, int BandLock, ref int startSegIndex, ref int stopSegIndex)
		{
			// Harmonic band 0 selects its segment through the LO band lock, minus 1. Other bands
			// are offset by 2, the inverse of MapLOBandToHarmonicBand. For example, BandLock 3
			// gives index 5, and 5 - 2 = 3.
			if (BandLock == 0)
			{
				startSegIndex = LOBandLock - 1;//LOBandLock - Harmonic Band
				stopSegIndex = LOBandLock - 1;//LOBandLock - Harmonic Band
			}
			else
			{
				startSegIndex = BandLock + 2;//BandLock - YTO Band
				stopSegIndex = BandLock + 2;//BandLock - YTO Band
			}
		}

		protected override int SetPriority(int index, int priority)
		{
			int newPriority = priority;
			// When a band is locked, priorities swap around the locked band's pair of indices. At
			// index BandLock + 1 a priority equal to the index is raised by one, and at index
			// BandLock + 2 a priority of index + 1 is lowered by one. For example, BandLock 2 and
			// index 3 turn priority 3 into 4. With no lock the priority is returned unchanged.
			if (BandLock != -1)
			{
				if (((BandLock == 1) && (index == 2)) ||
					((BandLock == 2) && (index == 3)) ||
					((BandLock == 3) && (index == 4)) ||
					((BandLock == 4) && (index == 5)) ||
					((BandLock == 5) && (index == 6)) ||
					((BandLock == 6) && (index == 7)))
				{
					if (index == priority)
					{
						newPriority = priority + 1;
					}
				}
				else if (((BandLock == 0) && (index == 2)) ||
						((BandLock == 1) && (index == 3)) ||
						((BandLock == 2) && (index == 4)) ||
						((BandLock == 3) && (index == 5)) ||
						((BandLock == 4) && (index == 6)) ||
						((BandLock == 5) && (index == 7)))
				{
					if (priority == (index + 1))
					{
						newPriority = priority - 1;
					}
				}
			}
			return newPriority;
		}

		protected override double BandLockAdjustStopHz(int index)
		{
			double adjHz = 0.0;
			// Only the index BandLock + 2 is widened, for locks 0 to 6, and it gets 50 MHz. All
			// other cases return 0.
			if (BandLock != -1)
			{
				if (((BandLock == 0) && (index == 2)) ||
					((BandLock == 1) && (index == 3)) ||
					((BandLock == 2) && (index == 4)) ||
					((BandLock == 3) && (index == 5)) ||
					((BandLock == 4) && (index == 6)) ||
					((BandLock == 5) && (index == 7)) ||
					((BandLock == 6) && (index == 8)))
				{
					adjHz = 50.0E6;
				}
			}
			return adjHz;
		}

		protected override double BandLockAdjustStartHz(int index)
		{
			double adjHz = 0.0;
			// Applies the same 50 MHz rule at index BandLock + 2 as BandLockAdjustStopHz does.
			if (BandLock != -1)
			{
				if (((BandLock == 0) && (index == 2)) ||
					((BandLock == 1) && (index == 3)) ||
					((BandLock == 2) && (index == 4)) ||
					((BandLock == 3) && (index == 5)) ||
					((BandLock == 4) && (index == 6)) ||
					((BandLock == 5) && (index == 7)) ||
					((BandLock == 6) && (index == 8)))
				{
					adjHz = 50.0E6;
				}
			}
			return adjHz;
		}
		#endregion
        #region Instrument Specific Functions

        protected int LoopControlBand(LODataAcqSegment loSegment)
        {
            UInt16 loopControlBand = 0;
            // Maps LO bands 0 to 3 to the band-pass filter words. Any other band throws, and
            // ProgramLOController calls this for every segment.
            switch (loSegment.LOBand)
            {
                case 0:
                    loopControlBand = (UInt16)LOControlValues.LOBPF_3200_4000M;
                    break;
                case 1:
                    loopControlBand = (UInt16)LOControlValues.LOBPF_3950_5050M;
                    break;
                case 2:
                    loopControlBand = (UInt16)LOControlValues.LOBPF_4700_5800M;
                    break;
                case 3:
                    loopControlBand = (UInt16)LOControlValues.LOBPF_5400_7000M;
                    break;
                default:
                    throw new Exception(String.Format("Invalid loop control band"));
            }
            return loopControlBand;
        }

        protected override int LoopControlBandWidth(LODataAcqSegment loSegment)
		{
			// Always returns 0, which equals LoopBandWidth_SLW. Every segment is therefore
			// programmed with the same bandwidth selection.
			return 0;
		}
		#endregion
		#region Segment Deduction functions
		//Determines if the Input segment is valid (i.e. we need to change state of the synth)
		//If we can handle the input start and stop frequencies, we simply remember them 
		//as the Current start/Stop frequencies, do not change state of the synth.  Note ** 
		//that change in state has been constrained to the change in loModeEnum, Fractional Harmonic,
		//NarrowBand_IFFreq, WideBand_IFFreq, GateTimeDelay.
		protected override LODataAcqSegment CalcTransitionSegment(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment, bool retraceSegment)
		{
			// If the LO is already at the next segment's start in the same band, no connecting
			// segment is needed and null is returned.
			if (loSegment.Stop.LOFreq == nextLoSegment.Start.LOFreq &&
				loSegment.LOBand == nextLoSegment.LOBand)
			{
				return null;
			}
			LODataAcqSegment segment = null;
			// If IFFreq is not same we need transition regardless 'retrace' value in args.
			if ((loSegment.LOBand != nextLoSegment.LOBand) || (loSegment.IFFreq != nextLoSegment.IFFreq))
			{
				//Transition mode.
				segment = GetTransitionSegment(loSegment.Stop.LOFreq, nextLoSegment.Start.LOFreq, nextLoSegment);
			}
			else
			{
				// IFFreq is same so we need transition only when 'retrace' argument is false.
				if (!retraceSegment)
				{
					return segment;
				}
				//Transition mode.
				segment = GetTransitionSegment(loSegment.Stop.LOFreq, nextLoSegment.Start.LOFreq, nextLoSegment);
			}
			// Apply runs again on the result, after the Apply already called inside
			// GetTransitionSegment.
			segment.Apply();
			return segment;
		}

		protected override LODataAcqSegment GetTransitionSegment(double startLOFreq, double stopLOFreq, LODataAcqSegment fromLOSegment)
		{
			// Cloning the target segment makes the transition inherit its band, IF and other
			// settings. Only the endpoints and sweep rate are then overwritten.
			LODataAcqSegment segment = (LODataAcqSegment)fromLOSegment.Clone();
			segment.Start.LOFreq = startLOFreq;
			segment.Stop.LOFreq = stopLOFreq;
			SetupInitialTransitionSegment(ref segment);
			// The fixed sweep rate is set after SetupInitialTransitionSegment, so it overrides any
			// rate that call chose.
			segment.SweepRate = 2e12;
			segment.Apply();
			return segment;
		}

		/// <summary>
		/// Calculate retrace segments as per the specification to handle retrace, once done generate the array of segments else
		/// default behavior in case of empty segment.
		/// </summary>
		/// <param name="loSegment">Current segment</param>
		/// <param name="nextLoSegment">Next segment</param>
		/// <returns>Array of Retrace segments</returns>
		protected override LODataAcqSegment[] CalcRetraceSegments(LODataAcqSegment loSegment, LODataAcqSegment nextLoSegment)
		{
			ArrayList retraceSegments = new ArrayList();
			LODataAcqSegment segment;
			// Saved here because the split branches overwrite loSegment.Stop. It is written back
			// after all branches.
			double loStopFreq = loSegment.Stop.LOFreq;
			// Retrace is split at InitialStartFreq and at 5.2 GHz, so no transition crosses either
			// boundary. The endpoints of the passed-in segments are temporarily rewritten: next
			// start and this segment's stop are both put back. Frequencies
			// at or above 7.5 GHz on either side go straight to one transition. A null from
			// CalcTransitionSegment is also added.
			if (loSegment.Stop.LOFreq >= 5.2e9 && loSegment.Stop.LOFreq < 7.5e9)
			{
				// Regions are [5.2, 7.5) GHz, [InitialStartFreq, 5.2 GHz) and below
				// InitialStartFreq. For example, a stop at 6.0 GHz and a next start of 4.0 GHz in
				// the middle region give 6.0 to 5.2 GHz and then 5.2 to 4.0 GHz.
				if (nextLoSegment.Start.LOFreq >= 5.2e9 && nextLoSegment.Start.LOFreq < 7.5e9)
				{
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
				else if (nextLoSegment.Start.LOFreq >= InitialStartFreq && nextLoSegment.Start.LOFreq < 5.2e9)
				{
					// The true next start is kept in tmp so it can be restored before the last
					// piece, which then ends at the real start.
					double tmp = nextLoSegment.Start.LOFreq;
					nextLoSegment.Start.LOFreq = 5.2e9;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
					loSegment.Stop.LOFreq = 5.2e9;
					nextLoSegment.Start.LOFreq = tmp;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
				else if (nextLoSegment.Start.LOFreq < InitialStartFreq)
				{
					// Crossing from the high region to the low region gives three pieces, split at
					// 5.2 GHz and then at InitialStartFreq.
					double tmp = nextLoSegment.Start.LOFreq;
					nextLoSegment.Start.LOFreq = 5.2e9;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
					loSegment.Stop.LOFreq = 5.2e9;
					nextLoSegment.Start.LOFreq = InitialStartFreq;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
					loSegment.Stop.LOFreq = InitialStartFreq;
					nextLoSegment.Start.LOFreq = tmp;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
			}
			else if (loSegment.Stop.LOFreq >= InitialStartFreq && loSegment.Stop.LOFreq < 5.2e9)
			{
				if (nextLoSegment.Start.LOFreq >= InitialStartFreq && nextLoSegment.Start.LOFreq < 5.2e9)
				{
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
				else if (nextLoSegment.Start.LOFreq >= 5.2e9 && nextLoSegment.Start.LOFreq < 7.5e9)
				{
					double tmp = nextLoSegment.Start.LOFreq;
					nextLoSegment.Start.LOFreq = 5.2e9;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
					loSegment.Stop.LOFreq = 5.2e9;
					nextLoSegment.Start.LOFreq = tmp;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
				else if (nextLoSegment.Start.LOFreq < InitialStartFreq)
				{
					// The low region is reached from the middle with a single split at
					// InitialStartFreq.
					double tmp = nextLoSegment.Start.LOFreq;
					nextLoSegment.Start.LOFreq = InitialStartFreq;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
					loSegment.Stop.LOFreq = InitialStartFreq;
					nextLoSegment.Start.LOFreq = tmp;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
			}
			else if (loSegment.Stop.LOFreq < InitialStartFreq)
			{
				if (nextLoSegment.Start.LOFreq < InitialStartFreq)
				{
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
				else if (nextLoSegment.Start.LOFreq >= InitialStartFreq && nextLoSegment.Start.LOFreq < 5.2e9)
				{
					double tmp = nextLoSegment.Start.LOFreq;
					nextLoSegment.Start.LOFreq = InitialStartFreq;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
					loSegment.Stop.LOFreq = InitialStartFreq;
					nextLoSegment.Start.LOFreq = tmp;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
				else if (nextLoSegment.Start.LOFreq >= 5.2e9 && nextLoSegment.Start.LOFreq < 7.5e9)
				{
					// Going upward from the low region also crosses both boundaries, so it gives
					// three pieces, in the reverse order of the downward case.
					double tmp = nextLoSegment.Start.LOFreq;
					nextLoSegment.Start.LOFreq = InitialStartFreq;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
					loSegment.Stop.LOFreq = InitialStartFreq;
					nextLoSegment.Start.LOFreq = 5.2e9;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
					loSegment.Stop.LOFreq = 5.2e9;
					nextLoSegment.Start.LOFreq = tmp;
					segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
					retraceSegments.Add(segment);
				}
			}
			else
			{
				// A stop at or above 7.5 GHz, or one outside every region, gets one direct
				// transition. When the stop is inside a region but the next start is at or above
				// 7.5 GHz, no inner branch matches and the returned array is empty.
				segment = CalcTransitionSegment(loSegment, nextLoSegment, true);
				retraceSegments.Add(segment);
			}
			// Restores this segment's stop. nextLoSegment.Start was already put back inside each
			// branch.
			loSegment.Stop.LOFreq = loStopFreq;

			return (LODataAcqSegment[])retraceSegments.ToArray(typeof(LODataAcqSegment));
		}

		/// <summary>
		/// Configure narrow band broken tables
		/// </summary>
		/// <param name="sender">broken object</param>
		/// <param name="e">parameters containing alignment data details against change, using which broken to be update</param>
		private void NarrowBandBreaksRowChanged(object sender, CalFileChangedEventArgs e)
		{
			// Forwards the row change to the shared band-break handler with this file's name. The
			// false flag and -1 are the arguments every IF break file passes here.
			BandBreaksRowChanged(sm_NarrowBandBreaksDict, e, "SynergyVCONarrowIFBandBreaks", false, -1);
		}

		protected override void InitializeFreqInLOSpurAndRFResidualResponse()
		{
			// Builds each band's LO spur grid at 50 MHz steps. Each band starts a little below its
			// break, so the grids overlap the previous band.
			SetupLoSpurPoints(-47500000.0, 1080000000.0, 50000000.0, ref m_LOSpurFreqPointInBand0);
			SetupLoSpurPoints(1002500000.0, 1780000000.0, 50000000.0, ref m_LOSpurFreqPointInBand1);
			SetupLoSpurPoints(1702500000.0, 3080000000.0, 50000000.0, ref m_LOSpurFreqPointInBand2);
			SetupLoSpurPoints(2971250000.0, 3800000000.0, 50000000.0, ref m_LOSpurFreqPointInBand3);
			SetupLoSpurPoints(3721250000.0, 4550000000.0, 50000000.0, ref m_LOSpurFreqPointInBand4);
			SetupLoSpurPoints(4471250000.0, 5300000000.0, 50000000.0, ref m_LOSpurFreqPointInBand5);
			SetupLoSpurPoints(5228750000.0, 6050000000.0, 50000000.0, ref m_LOSpurFreqPointInBand6);
			SetupLoSpurPoints(5978750000.0, 6800000000.0, 50000000.0, ref m_LOSpurFreqPointInBand7);
			SetupLoSpurPoints(6728750000.0, 7580000000.0, 50000000.0, ref m_LOSpurFreqPointInBand8);
			InstantiateResidualsLists();
			// update removing frequency in each band of LO spur
			List<Tuple<ArrayList, Tuple<double, double>>> bandsAndFreqs = new List<Tuple<ArrayList, Tuple<double, double>>>();
			// Each residual list is paired with a window from its lower break minus 100 MHz (band
			// 0 starts at -80 MHz) up to its upper break. AddFrequenciesAndSort uses these windows
			// to place table frequencies.
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand0, new Tuple<double,double>(-80000000.0, 1080000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand1, new Tuple<double,double>(980000000.0, 1780000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand2, new Tuple<double,double>(1680000000.0, 3080000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand3, new Tuple<double, double>(2950000000.0, 3800000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand4, new Tuple<double, double>(3700000000.0, 4550000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand5, new Tuple<double, double>(4450000000.0, 5300000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand6, new Tuple<double, double>(5200000000.0, 6050000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand7, new Tuple<double, double>(5950000000.0, 6800000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_SweptRFResiRespFreqInBand8, new Tuple<double, double>(6700000000.0, 7580000000.0)));
			//need to add every altertable frequency for yig ocs.
			int count = sm_SweptResidualsFreqHt.Count;
			for (int i = 0; i < sm_AlterableSweptResidualsFreqHt.Count; i++)
			{
				double value = (double)sm_AlterableSweptResidualsFreqHt[i.ToString()];
				string key = (count + i).ToString();
				sm_SweptResidualsFreqHt.Add(key, value);
			}
			AddFrequenciesAndSort(bandsAndFreqs, sm_SweptResidualsFreqHt);
			// 2.98 GHz is removed from band 3 after sorting, so it is never used as a swept
			// residual there.
			if (m_SweptRFResiRespFreqInBand3.Contains(2980000000.0))
			{
				m_SweptRFResiRespFreqInBand3.Remove (2980000000.0);
			}

			bandsAndFreqs = new List<Tuple<ArrayList, Tuple<double, double>>>();
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand0, new Tuple<double,double>(-80000000.0, 1080000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand1, new Tuple<double,double>(980000000.0, 1780000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand2, new Tuple<double,double>(1680000000.0, 3080000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand3, new Tuple<double, double>(2950000000.0, 3800000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand4, new Tuple<double, double>(3700000000.0, 4550000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand5, new Tuple<double, double>(4450000000.0, 5300000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand6, new Tuple<double, double>(5200000000.0, 6050000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand7, new Tuple<double, double>(5950000000.0, 6800000000.0)));
			bandsAndFreqs.Add(new Tuple<ArrayList, Tuple<double, double>>(m_FftRFResiRespFreqInBand8, new Tuple<double, double>(6700000000.0, 7580000000.0)));
			//need to add every altertable frequency for yig ocs.
			count = sm_FftResidualsFreqHt.Count;
			for (int i = 0; i < sm_AlterableFftResidualsFreqHt.Count; i++)
			{
				double value = (double)sm_AlterableFftResidualsFreqHt[i.ToString()];
				string key = (count + i).ToString();
				sm_FftResidualsFreqHt.Add(key, value);
			}
			AddFrequenciesAndSort(bandsAndFreqs, sm_FftResidualsFreqHt);
			if (m_FftRFResiRespFreqInBand3.Contains(2980000000.0))
			{
				m_FftRFResiRespFreqInBand3.Remove (2980000000.0);
			}
		}

		protected override double[] GetCurrentSegmentFreqArrOfMoving2ndLO(int segIndex, Moving2ndLOSelectEnum arg)
		{
			ArrayList currentFreqList = new ArrayList();
			ArrayList LOSpurFreqList = GetLOSpurFreqList(segIndex);
			ArrayList RFResidualResponseFreqList = GetRFResidualResponseFreqList(segIndex);
			// Band 1 uses the wider 3.5 MHz width for residual responses, while bands 0 and 2 to 8
			// use 2 MHz. RemoveNull, or an index outside 0 to 8, returns an empty array.
			if (segIndex == 1)
			{
				if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
				{
					currentFreqList = FreqToFreqBandWidthOfMoving2ndLO(LOSpurFreqList, m_Move2ndLOWidth_InLOSpur);
				}
				else if (arg == Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
				{
					currentFreqList = FreqToFreqBandWidthOfMoving2ndLO(RFResidualResponseFreqList, m_Move2ndLOWidth_In1651M);
				}
				else if (arg == Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
				{
					//remove LOSpur(1.6525 GHz) in middle of band 1
					currentFreqList = LOSpurFreqList;
					// In the combined mode, the 1.6525 GHz spur is dropped from band 1 before
					// widening, and only there.
					currentFreqList.Remove(1652500000.0);
					currentFreqList = FreqToFreqBandWidthOfMoving2ndLO(currentFreqList, m_Move2ndLOWidth_InLOSpur);
					currentFreqList.AddRange(FreqToFreqBandWidthOfMoving2ndLO(RFResidualResponseFreqList, m_Move2ndLOWidth_In1651M));
					currentFreqList.Sort();
				}
			}
			else if (segIndex == 0 || (segIndex > 1 && segIndex <= 8))
			{
				if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
				{
					currentFreqList = FreqToFreqBandWidthOfMoving2ndLO(LOSpurFreqList, m_Move2ndLOWidth_InLOSpur);
				}
				else if (arg == Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
				{
					currentFreqList = FreqToFreqBandWidthOfMoving2ndLO(RFResidualResponseFreqList, m_Move2ndLOWidth_InRFResidualResp);
				}
				else if (arg == Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
				{
					currentFreqList = FreqToFreqBandWidthOfMoving2ndLO(LOSpurFreqList, m_Move2ndLOWidth_InLOSpur);
					currentFreqList.AddRange(FreqToFreqBandWidthOfMoving2ndLO(RFResidualResponseFreqList, m_Move2ndLOWidth_InRFResidualResp));
					currentFreqList.Sort();
				}
			}
			return (double[])currentFreqList.ToArray(typeof(double));
		}

		protected override double GetSecondLOFreq(double segmentStartFreq, double segmentStopFreq, Moving2ndLOSelectEnum arg, int segmentIndex)
		{
			// Without moving-LO removal, and for PredictSettings instances, the second LO stays at
			// 3.625 GHz.
			double defaultFreq = 3625e6;
			ArrayList listOfFrequency = new ArrayList();
			if ((arg == (int)Moving2ndLOSelectEnum.RemoveNull) || Name.IndexOf("PredictSettings") >= 0)
			{
				return defaultFreq;
			}
			// A zero-width segment is widened by SegmentEdgeAdjustment on each side, so that a
			// spur sitting at the point can still be caught.
			if (Math.Abs(segmentStopFreq - segmentStartFreq) < 1e-6)
			{
				segmentStartFreq -= SegmentEdgeAdjustment;
				segmentStopFreq += SegmentEdgeAdjustment;
			}
			ArrayList LOSpurFreqList = GetLOSpurFreqList(segmentIndex);
			ArrayList RFResidualResponseFreqList = GetRFResidualResponseFreqList(segmentIndex);
			if (arg == Moving2ndLOSelectEnum.OnlyRemoveLOSpur)
			{
				listOfFrequency = LOSpurFreqList;
			}
			else if (arg == Moving2ndLOSelectEnum.OnlyRemoveRFResidualResponse)
			{
				listOfFrequency = RFResidualResponseFreqList;
			}
			else if (arg == Moving2ndLOSelectEnum.RemoveLOSpurAndRFResidualResponse)
			{
				// The combined mode merges spur and residual frequencies into one sorted list. The
				// 1.6525 GHz spur is excluded only in band 1.
				listOfFrequency = LOSpurFreqList;
				if (segmentIndex == 1) //remove LOSpur(1.6525 GHz) in middle of band 1
				{
					listOfFrequency.Remove (1652500000.0);
				}
				listOfFrequency.AddRange(RFResidualResponseFreqList);
				listOfFrequency.Sort ();
			}
			double[] frequencyArray = (double[])listOfFrequency.ToArray(typeof(double));
			for (int i = 0; i < frequencyArray.Length; i++)
			{
				// Any listed frequency strictly inside the segment, or within 1e-6 Hz of an edge,
				// moves the second LO to 3.62 GHz. For example, 1.05 GHz inside a segment from 1.0
				// to 1.1 GHz gives 3.62e9.
				if ((frequencyArray[i] > segmentStartFreq) && (frequencyArray[i] < segmentStopFreq))
				{
					defaultFreq = 3.62e9;
					break;
				}
				else if (Math.Abs(segmentStartFreq - frequencyArray[i]) < 1e-6 || Math.Abs(segmentStopFreq - frequencyArray[i]) < 1e-6)
				{
					defaultFreq = 3.62e9;
					break;
				}
			}
			return defaultFreq;
		}

		protected override int GetMaxBandBasedOnOptions()
		{
			int maxBand;
			PathModelOptions options = PathModelOptions.Instance;
			// Option 507 is checked first, so it wins if 503 or 504 is also present. With none of
			// them, the 507 band count is the default.
			if (options.IsOption("507"))
			{
				maxBand = SynergyVCOBandNumber_Option507;
			}
			else if (options.IsOption("503") || options.IsOption("504"))
			{
				maxBand = SynergyVCOBandNumber_Option503;
			}
			else
			{
				maxBand = SynergyVCOBandNumber_Option507;
			}
			return maxBand;
		}

		protected override void InitializeLoopLatches()
		{
			// Packs the power-on loop-control word: the 3950 to 5050 MHz filter, gain 0x64 and the
			// SLW bandwidth. It is written to the switch-control latch as one value.
			LoopControl loopCtrlLatch = new LoopControl();
			loopCtrlLatch.VcoFilterBand = (int)LOControlValues.LOBPF_3950_5050M;//7
			loopCtrlLatch.LoopGain = 0x64;//100
			loopCtrlLatch.LoopBandWidth = (int)LOControlValues.LoopBandWidth_SLW;//0
			LoSwitchCtrlLatch.Set(loopCtrlLatch.LatchValue, false);
		}

		private void WideBandBreaksRowChanged(object sender, CalFileChangedEventArgs e)
		{
			BandBreaksRowChanged(sm_WideBandBreaksDict, e, "SynergyVCOWideIFBandBreaks", false, -1);
		}

		private void LOBandBreaksRowChanged(object sender, CalFileChangedEventArgs e)
		{
			// The LO break file passes true where the IF break handlers pass false. Otherwise it
			// goes to the same shared handler.
			BandBreaksRowChanged(sm_LOBandBreaksDict, e, "SynergyVCOSynthBandBreaksLOFreq", true, -1);
		}

		private void SweptResidualsFreqRowChanged(object sender, CalFileChangedEventArgs e)
		{
			// Each residual handler updates its own static table. Those tables are merged into the
			// band lists only when InitializeFreqInLOSpurAndRFResidualResponse runs.
			ResidualsFreqRowChanged(sm_SweptResidualsFreqHt, e);
		}

		private void FftResidualsFreqRowChanged(object sender, CalFileChangedEventArgs e)
		{
			ResidualsFreqRowChanged(sm_FftResidualsFreqHt, e);
		}

		private void AlterableSweptResidualsFreqRowChanged(object sender, CalFileChangedEventArgs e)
		{
			ResidualsFreqRowChanged(sm_AlterableSweptResidualsFreqHt, e);
		}

		private void AlterableFftResidualsFreqRowChanged(object sender, CalFileChangedEventArgs e)
		{
			ResidualsFreqRowChanged(sm_AlterableFftResidualsFreqHt, e);
		}
        #endregion

        protected override void ProgramSegmentPage()
        {
        }
    }
}
