/*
 * Drives one model of frequency reference board through hardware latches. It translates the public
 * counter clock-source enums to register codes, reads detector voltages through the diagnostic
 * multiplexer, and tracks which reference is present and whether the VCXO and second-LO loops are
 * locked. Init zeroes the external count limits and calls SetupInterruptRegister, which reads the
 * real-time status word once to seed the reported state. It then arms each interrupt for the
 * opposite edge of the current condition. HandleSRQ services one condition group per call and
 * re-arms the opposite edge, so the status reporter follows the hardware. Bind binds the extra
 * latches and subscribes to calibration-file changes that flag a PLL gain recalculation.
 */
using System;
using System.Diagnostics;

using PelraRel.Physics;
using PelraRel.Physics.Timing;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	public class GenovaFrequencyReferenceP2 : GenovaFrequencyReference
	{
		#region TimeDomain constants

		/// <summary>
		/// Shared scale factor that the three detector-voltage properties pass to ReadDiagADC, so
		/// changing it rescales all of them at once.
		/// </summary>
		public const double TimebaseDetectorVoltageScaling = 0.1637;
		/// <summary>
		/// Diagnostic multiplexer selector codes passed as the first ReadDiagADC argument to choose
		/// which detector is sampled.
		/// </summary>
		public const int DiagMux100MHZVoltageLatchValue = 4;
		public const int DiagMuxInternalTimebaseVoltageLatchValue = 1;
		public const int DiagMuxExternalTimebaseVoltageLatchValue = 0;

		#endregion ----

		#region Latches

		/// <summary>
		/// These latches are bound in Bind. RefJTAGioPort is also handed to the bus controller for
		/// JTAG updates, and its Bound state is one of the IsProgramable conditions.
		/// </summary>
		public EepromLatch RefJTAGioPort;
		/// <summary>
		/// Written with 1 or 0 only by the DisableExternalReferencePath setter.
		/// </summary>
		public Latch DisableExtRefPath;
		/// <summary>
		/// Written with 1 or 0 only by the MaskOscillatorUnlocks setter, on every set.
		/// </summary>
		public Latch MaskUnlocks;

		#endregion Latches

		/// <summary>
		/// Register codes for the counter gate clock; the numbers match the literals used in the
		/// gate setter. Codes 2 and 3 have no member, so reading either one falls through the
		/// switch and reports Default.
		/// </summary>
		private enum GateClockSourceControl
		{
			Default = 0,
			ExternalPPSReference = 1,
			System100MHzRefClock = 4,
			Internal10MHzTimebase = 5,
			ExternalRFReference = 6,
			PhaseDet4800MHzOutput = 7
		}

		/// <summary>
		/// Register codes for the counter clock. Codes 1 to 3 have no member and read back as
		/// Default.
		/// </summary>
		private enum CounterClockSourceControl
		{
			Default = 0,
			System100MHzReferenceClock = 4,
			Internal10MHzTimebase = 5,
			ExternalReference = 6,
			PhaseDet4800MHzOutput = 7
		}

		/// <summary>
		/// Cached so the DisableExternalReferencePath setter can skip writing an unchanged value
		/// unless m_sync forces it.
		/// </summary>
		private bool m_ExtRefPathDisabled;
		/// <summary>
		/// Both lock flags start true and are updated by SetupInterruptRegister and HandleSRQ. The
		/// overall state is reported as Locked only when both are true.
		/// </summary>
		private bool m_SecondLOLockStatus;
		private bool m_VCXOLockStatus;

		/// <summary>
		/// Minimum ProgramableControlCode that IsProgramable accepts for JTAG programming.
		/// </summary>
		protected enum ProgSupport
		{
			FirstProgramableVersion = 9
		}


        public GenovaFrequencyReferenceP2()
            : base()
        {
			// VCXOTuningCurveRowChanged stores calibration row n at index n-1, so this array holds
			// rows 1 through 8.
			m_TuningCurveCoefficients = new double[8];
			// Both loops are assumed locked until SetupInterruptRegister reads the real status.
			m_SecondLOLockStatus = true;
			m_VCXOLockStatus = true;
			m_ExtRefPulseCapable = true; // P2 Refs respond to external 1PPS
        }

		#region Properties
		[AnalogDebugTestpoint( "RefInternalTimebaseDetVolts" )]
		public virtual double InternalTimebaseDetVoltage
		{
			get
			{
				// about 0.1637 volts per volt at detector
				return ReadDiagADC( DiagMuxInternalTimebaseVoltageLatchValue, TimebaseDetectorVoltageScaling );
			}
		}
		
		[AnalogDebugTestpoint( "RefExternalTimebaseDetVolts" )]
		public virtual double ExternalTimebaseDetVoltage
		{
			get
			{
				// about 0.1637 volts per volt at detector
				return ReadDiagADC( DiagMuxExternalTimebaseVoltageLatchValue, TimebaseDetectorVoltageScaling );
			}
		}
		
		[AnalogDebugTestpoint( "Ref100MHZDetVolts" )]
		public virtual double Ref100MHZDetVoltage
		{
			get
			{
				// about 0.1637 volts per volt at detector
				return ReadDiagADC( DiagMux100MHZVoltageLatchValue, TimebaseDetectorVoltageScaling );
			}
		}

		/// <summary>
		/// Writes the latch only when the value changes or m_sync is set. The double is cast to
		/// uint, so a fractional part is dropped: 12.7 writes 12.
		/// </summary>
		public override double ExtCountLowLimit
		{
			get
			{
				return m_ExtCountLowLimit;
			}
			set
			{
				if(m_ExtCountLowLimit != value || m_sync)
				{
					m_ExtCountLowLimit = value;
					RefExtCountLowLimit.Set((uint)value, false);
				}
			}
		}

		/// <summary>
		/// Same write-on-change rule as ExtCountLowLimit, with the same truncation when the double
		/// is cast to uint.
		/// </summary>
		public override double ExtCountHighLimit
		{
			get
			{
				return m_ExtCountHighLimit;
			}
			set
			{
				if(m_ExtCountHighLimit != value || m_sync)
				{
					m_ExtCountHighLimit = value;
					RefExtCountHighLimit.Set((uint)value, false);
				}
			}
		}

		/// <summary>
		/// The enum is cast straight to a byte and back, so its numeric values must equal the
		/// hardware gate-length codes.
		/// </summary>
		public override CounterGateLength RefGeneralPurposeCounterGateLength
		{
			get
			{
				return (CounterGateLength)RefGeneralCounterGateLength.Value;
			}
			set
			{
				RefGeneralCounterGateLength.Set((byte)value, false);
			}
		}

		/// <summary>
		/// The getter decodes the register through CounterClockSourceControl, and the setter writes
		/// the same codes as literals. For example, ExternalReference writes 6, which reads back as
		/// ExternalReference. A value not listed in the setter's switch leaves the register
		/// untouched.
		/// </summary>
		public override CounterClockSource RefGeneralPurposeCounterClockSource
		{
			get
			{
				CounterClockSource retVal = CounterClockSource.Default;
				CounterClockSourceControl regValue = (CounterClockSourceControl)RefGeneralCounterClockSource.Value;
				switch(regValue)
				{
					case CounterClockSourceControl.Default:
						retVal = CounterClockSource.Default;
						break;
					case CounterClockSourceControl.ExternalReference:
						retVal = CounterClockSource.ExternalReference;
						break;
					case CounterClockSourceControl.Internal10MHzTimebase:
						retVal = CounterClockSource.Internal10MHzTimebase;
						break;
					case CounterClockSourceControl.PhaseDet4800MHzOutput:
						retVal = CounterClockSource.PhaseDet4800MHzOutput;
						break;
					case CounterClockSourceControl.System100MHzReferenceClock:
						retVal = CounterClockSource.System100MHzRefClock;
						break;
				}
				return retVal;
			}
			set
			{
				switch(value)
				{
                    case CounterClockSource.Default:
                        RefGeneralCounterClockSource.Set((uint)System.Convert.ToUInt16(0), false);
                        break;
                    case CounterClockSource.ExternalReference:
                        RefGeneralCounterClockSource.Set((uint)System.Convert.ToUInt16(6), false);
                        break;
                    case CounterClockSource.Internal10MHzTimebase:
                        RefGeneralCounterClockSource.Set((uint)System.Convert.ToUInt16(5), false);
                        break;
                    case CounterClockSource.PhaseDet4800MHzOutput:
                        RefGeneralCounterClockSource.Set((uint)System.Convert.ToUInt16(7), false);
                        break;
                    case CounterClockSource.System100MHzRefClock:
                        RefGeneralCounterClockSource.Set((uint)System.Convert.ToUInt16(4), false);
                        break;
				}
			}
		}

		/// <summary>
		/// Same mapping scheme as the counter clock source. ExternalPPSReference, code 1, exists
		/// only for the gate clock.
		/// </summary>
		public override CounterGateClockSource RefGeneralPurposeCounterGateClockSource
		{
			get
			{
				CounterGateClockSource retVal = CounterGateClockSource.Default;
				GateClockSourceControl regValue = (GateClockSourceControl)RefGeneralCounterGateClockSource.Value;
				switch(regValue)
				{
					case GateClockSourceControl.Default:
						retVal = CounterGateClockSource.Default;
						break;
					case GateClockSourceControl.ExternalPPSReference:
						retVal = CounterGateClockSource.ExternalPPSReference;
						break;
					case GateClockSourceControl.ExternalRFReference:
						retVal = CounterGateClockSource.ExternalRFReference;
						break;
					case GateClockSourceControl.Internal10MHzTimebase:
						retVal = CounterGateClockSource.Internal10MHzTimebase;
						break;
					case GateClockSourceControl.PhaseDet4800MHzOutput:
						retVal = CounterGateClockSource.PhaseDet4800MHzOutput;
						break;
					case GateClockSourceControl.System100MHzRefClock:
						retVal = CounterGateClockSource.System100MHzRefClock;
						break;
				}
				return retVal;
			}
			set
			{
				switch(value)
				{
					case CounterGateClockSource.Default:
						RefGeneralCounterGateClockSource.Set((uint)System.Convert.ToUInt16(0), false);
						break;
					case CounterGateClockSource.ExternalPPSReference:
						RefGeneralCounterGateClockSource.Set((uint)System.Convert.ToUInt16(1), false);
						break;
					case CounterGateClockSource.ExternalRFReference:
						RefGeneralCounterGateClockSource.Set((uint)System.Convert.ToUInt16(6), false);
						break;
					case CounterGateClockSource.Internal10MHzTimebase:
						RefGeneralCounterGateClockSource.Set((uint)System.Convert.ToUInt16(5), false);
						break;
					case CounterGateClockSource.PhaseDet4800MHzOutput:
						RefGeneralCounterGateClockSource.Set((uint)System.Convert.ToUInt16(7), false);
						break;
					case CounterGateClockSource.System100MHzRefClock:
						RefGeneralCounterGateClockSource.Set((uint)System.Convert.ToUInt16(4), false);
						break;
				}
			}
		}

		/// <summary>
		/// Always returns 14 and overwrites the stored field on each read, giving a DAC code range
		/// of 0 to 16383.
		/// </summary>
		public override int RefTimebaseDACBitness
		{
			get
			{
				m_RefTimebaseDACBitness = 14;
				return m_RefTimebaseDACBitness;
			}
		}

		/// <summary>
		/// Always reports false, resetting the stored field on each read.
		/// </summary>
		public override bool IsExtRefLockBWPathWideAvailable
		{
			get
			{
				m_IsExtRefLockBWPathWideAvailable = false;
				return m_IsExtRefLockBWPathWideAvailable;
			}
		}

		/// <summary>
		/// Only stores the mode in the field; no latch is written here.
		/// </summary>
		public override Vcxo100MHzPLLMode Ref100MHZPLLAmpMode
		{
			get
			{
				return m_Ref100MHZPLLAmpMode;
			}
			set
			{
				m_Ref100MHZPLLAmpMode = value;
			}
		}
		#endregion

        #region Overriden Public Methods

		/// <summary>
		/// Write-only. It drives the latch to 1 to disable the path and 0 to enable it, and skips
		/// repeats unless m_sync is set.
		/// </summary>
		public override bool DisableExternalReferencePath
		{
			set
			{
				if(m_ExtRefPathDisabled != value || m_sync)
				{
					m_ExtRefPathDisabled = value;
					if(m_ExtRefPathDisabled)
					{
						DisableExtRefPath.Set(1, false);
					}
					else
					{
						DisableExtRefPath.Set(0, false);
					}
				}
			}
		}

		/// <summary>
		/// Write-only and uncached, so every set writes the latch.
		/// </summary>
		public override bool MaskOscillatorUnlocks
		{
			set
			{
				if(value)
				{
					MaskUnlocks.Set(1, false);
				}
				else
				{
					MaskUnlocks.Set(0, false);
				}
			}
		}

		/// <summary>
		/// Checks the ExtRFRefDetected bit, 0x02, against the real-time status word. It reports
		/// only ExternalRF or None, never ExternalPPS.
		/// </summary>
		private DetectedRefSource DetectedReference
		{
			get
			{
				uint statusWord = 0;
				DetectedRefSource CurRef = DetectedRefSource.None;
				RealTimeStatusLatch.Get(ref statusWord);
				if((statusWord & StatusBits.ExtRFRefDetected) != 0)
				{
					CurRef = DetectedRefSource.ExternalRF;
				}
				return CurRef;
			}
		}

		/// <summary>
		/// If m_sync is set on entry, the two limit writes reach hardware even when the values are
		/// already zero. Clearing m_sync last makes later setters write only on change.
		/// </summary>
		public override void Init()
        {
			base.Init();
			ExtCountLowLimit = 0;
			ExtCountHighLimit = 0;
			SetupInterruptRegister();
			m_sync = false;
        }

        /// <summary>
        /// The calibration files are looked up by name. If either is missing or is not a
        /// BasicCalFile, no handler is attached, and changes to that file will not flag a PLL gain
        /// recalculation.
        /// </summary>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
			RefExtCountLowLimit.Bind(hwMgr);
			RefExtCountHighLimit.Bind(hwMgr);
			DisableExtRefPath.Bind(hwMgr);
			MaskUnlocks.Bind(hwMgr);
			RefJTAGioPort.Bind(hwMgr);

			//It is necessary to calc the PLL gain on the FPGA if
			//the VCXO tuning curve or the VCXO Loop BW cal file changes
			BasicCalFile tuningCurveFile = AlignDataFactory.Instance.GetCalFile("VCXOTuningCurve") as BasicCalFile;
			if(tuningCurveFile != null)
			{
				tuningCurveFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(VCXOTuningCurveRowChanged);
			}
			BasicCalFile lockBwFile = AlignDataFactory.Instance.GetCalFile("VCXOLoopBandwidth") as BasicCalFile;
			if(lockBwFile != null)
			{
				lockBwFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(VCXOLoopBandwidthRowChanged);
			}
		}

		public override void SetupInterruptRegister()
		{
			uint statusWord = 0;
			uint enableMask = 0;
			// SRQ is disabled and pending interrupts are cleared before the status is sampled, so
			// the mask built below matches the sampled state.
			SRQ_EnableLatch.Set(0, false);
			InterruptClear = 0;
			RealTimeStatusLatch.Get(ref statusWord);

			// For each condition, the opposite edge is armed. When the unlock bit 0x40 is set,
			// VCXOLocked (0x800) is armed to report the return to lock, and vice versa.
			if((statusWord & (uint)RealTimeStatus.RealTimeVCXOUnlockStatus) != 0)
			{
				enableMask |= StatusBits.VCXOLocked;
				m_StatusReporter.Set100MHzFreqRefLockStatus( FrequencyReferenceLockStatus.Ref100MHzUnlocked );
				m_VCXOLockStatus = false;
			}
			else
			{
				enableMask |= StatusBits.VCXOUnlocked;
				m_StatusReporter.Set100MHzFreqRefLockStatus( FrequencyReferenceLockStatus.Ref100MHzLocked );
				m_VCXOLockStatus = true;
			}

			// Reference priority is RF, then PPS, then internal. The DAC-updated interrupt is
			// armed only while PPS is the reference, and in the internal case both detected edges
			// are armed so either reference is caught. Worked example: status 0x02 (RF present,
			// VCXO and LO locked, frequency not valid) gives the mask 0x1000 | 0x4 | 0x08000000 |
			// 0x40000 = 0x08041004.
			if((statusWord & (uint)RealTimeStatus.RealTimeExtRFRefDetectedStatus) != 0)
			{
				enableMask |= StatusBits.ExtRFRefNotDetected;
				m_StatusReporter.SetFreqRefSource( FrequencyReferenceType.ExternalRF );
				CurrentReference = DetectedRefSource.ExternalRF;
			}
			else if((statusWord & (uint)RealTimeStatus.RealTimeExtPPSRefDetectedStatus) != 0)
			{
				enableMask = enableMask | StatusBits.ExtPPSRefNotDetected | StatusBits.TimebaseDACUpdatedInterrupt;
				m_StatusReporter.SetFreqRefSource( FrequencyReferenceType.ExternalPPS );
				CurrentReference = DetectedRefSource.ExternalPPS;
			}
			else
			{
				enableMask = enableMask | StatusBits.ExtRFRefDetected | StatusBits.ExtPPSRefDetected;
				m_StatusReporter.SetFreqRefSource( FrequencyReferenceType.InternalRef );
				CurrentReference = DetectedRefSource.None;
			}

			if((statusWord & (uint)RealTimeStatus.RealTimeExtRefFreqValidStatus) != 0)
			{
				enableMask |= StatusBits.ExtFreqRefNotValid;
				m_StatusReporter.SetExtFreqRefValid( true );
				ExternalFrequencyValid = true;
			}
			else
			{
				enableMask |= StatusBits.ExtFreqRefValid;
				m_StatusReporter.SetExtFreqRefValid( false );
				ExternalFrequencyValid = false;
			}

			if((statusWord & (uint)RealTimeStatus.RealTimeSecondLOUnlockStatus) != 0)
			{
				enableMask |= StatusBits.SecondLOLocked;
				m_StatusReporter.Set4800MHzSecondLOLockStatus( FrequencyReferenceLockStatus.SecondLO4800MHzUnlocked );
				m_SecondLOLockStatus = false;
			}
			else
			{
				enableMask |= StatusBits.SecondLOUnlocked;
				m_StatusReporter.Set4800MHzSecondLOLockStatus( FrequencyReferenceLockStatus.SecondLO4800MHzLocked );
				m_SecondLOLockStatus = true;
			}

			// The overall lock state is derived from the two loop flags just set.
			if(m_SecondLOLockStatus && m_VCXOLockStatus)
			{
				m_StatusReporter.SetFreqRefLockStatus( FrequencyReferenceLockStatus.Locked );
			}
			else
			{
				m_StatusReporter.SetFreqRefLockStatus( FrequencyReferenceLockStatus.Unlocked );
			}

			InterruptEnableMask = enableMask;
		}

		/// <summary>
		/// Returns true only when a bus controller exists, supports JTAG, the JTAG port latch is
		/// bound and the control code is at least 9.
		/// </summary>
		public override bool IsProgramable()
		{
			bool programable = false;
			if(m_BusCtrl != null)
			{
				programable = m_BusCtrl.JTAGcapable() && RefJTAGioPort.Bound && ProgramableControlCode >= (int)ProgSupport.FirstProgramableVersion;
			}
			return programable;
		}

		/// <summary>
		/// Programs over JTAG through RefJTAGioPort when possible; otherwise the base update path
		/// is used.
		/// </summary>
		public override void UpdateAssembly(string srcFile)
		{
			if(IsProgramable())
			{
				m_BusCtrl.AssemblyUpdate(srcFile, RefJTAGioPort);
			}
			else
			{
				base.UpdateAssembly(srcFile);
			}
		}

		/// <summary>
		/// Each mask is ANDed into the enable mask to clear one edge pair. For example, 0xFFFFE7FF
		/// clears 0x1800 (VCXOUnlocked | VCXOLocked), 0xFFFFFFF9 clears 0x6 (the RF pair) and
		/// 0xFFFFFFE7 clears 0x18 (the PPS pair).
		/// </summary>
		private static class DisableInterruptEnums
		{
			public const uint ClearVCXOInterrupt = 0xFFFFE7FF;
			public const uint ClearSecondLOInterrupt = 0xFFF9FFFF;
			public const uint ClearExtRFDetectedInterrupt = 0xFFFFFFF9;
			public const uint ClearExtPPSDetectedInterrupt = 0xFFFFFFE7;
			public const uint ClearExtFreqRefValidStatus = 0xE7FFFFFF;
			public const uint Clear10MHzInternalTimebase = 0xFFFFFF9F;
		}
		#endregion -- Public Methods

		#region Overriden Protected Methods

		/// <summary>
		/// Tests the live PPS-detected bit, 0x04, of the real-time status rather than the latched
		/// interrupt bits.
		/// </summary>
		protected override bool ExternalPulseValid
		{
			get
			{
				if(((uint)RealTimeStatusLatch.Value & (uint)RealTimeStatus.RealTimeExtPPSRefDetectedStatus) != 0)
					return true;
				else
					return false;
			}
		}

		protected override void WaitForInternal10MHzPower()
        {
            #region Wait for internal timebase to turn on
            uint statusWord = 0;
			// After a 5 ms settle, polls with no delay between reads for up to 500 ms until the
			// no-signal bit 0x08 clears. A timeout is only logged, so callers continue either way.
			DelayTimer OscTimeout = new DelayTimer();
			SystemTimer.Tarry(5 * 1e-3);
			OscTimeout.SetDelay(500 * 1e-3);
			while(true)
			{
				RealTimeStatusLatch.Get(ref statusWord);
				bool TimedOut = OscTimeout.DelayDone();
				if(((statusWord & (uint)RealTimeStatus.RealTimeInternal10MHzNoSignalStatus) == 0) || TimedOut)
				{
					if(TimedOut)
					{
						Debug.WriteLine("GenovaFrequencyReferenceP2::WaitForInternal10MHzPower - Internal 10MHz timebase failed to turn on");
					}
					break;
				}
			}
            #endregion
        }

		protected override void WaitForVCXOUnlockStatus()
		{
            #region Wait For PLL lock
			// debounce PLL status signal
			int LockCounter = 0;
			uint RtStatusWord = 0;
			DelayTimer pllTimeout = new DelayTimer(2.0);
			while(true)
			{
				RtStatusWord = (uint)RealTimeStatusLatch.Value;
				if((RtStatusWord & (uint)RealTimeStatus.RealTimeVCXOUnlockStatus) == 0)
				{
					// unlock signal not active; VCXO locked
					++LockCounter; // increment count for debounce
				}
				else
				{
					LockCounter = 0;
				}
				bool TimedOut = pllTimeout.DelayDone();
				if(LockCounter == 20 || TimedOut)
				{
					if(TimedOut)
					{
						Debug.WriteLine("GenovaFrequencyReferenceP2::WaitForVCXOUnlockStatus - PLL failed to acquire phase lock");
					}
					break;
				}
				SystemTimer.Tarry(5 * 1e-3);
			}
            #endregion
        }

		protected override void HandleSRQ(uint SRQstatus)
        {
			// SRQ is disabled first. After masking with m_SRQnMask, only the highest-priority
			// group is handled per call, and within a group the first matching bit wins. Each
			// branch removes both edge bits from the enable mask, clears both latched bits, and
			// then arms the opposite edge.
			SRQ_EnableLatch.Set(0, false);
            #region Handle interrupts
            // Reference Source Change
            // interrupt priority:
            // section 1 have priority
            SRQstatus &= m_SRQnMask;
            // 0x1E covers the detected and not-detected bits for both RF and PPS.
            if((SRQstatus & StatusBits.ExtRefDetection) != 0)
            {
                if((SRQstatus & StatusBits.ExtRFRefNotDetected) != 0)
                {
                    // RF lost: falls back to internal and arms both detected edges, so whichever
                    // reference appears next is caught.
                    InterruptEnableMask &= DisableInterruptEnums.ClearExtRFDetectedInterrupt;
                    InterruptClear = StatusBits.ExtRFRefDetected | StatusBits.ExtRFRefNotDetected;
                    InterruptEnableMask |= StatusBits.ExtRFRefDetected | StatusBits.ExtPPSRefDetected;
					m_StatusReporter.SetFreqRefSource( FrequencyReferenceType.InternalRef );
					CurrentReference = DetectedRefSource.None;
                }
				else if((SRQstatus & StatusBits.ExtRFRefDetected) != 0)
                {
					// RF found: arms RF loss and stops watching PPS detection, since RF outranks
					// PPS, as in SetupInterruptRegister.
					InterruptEnableMask &= DisableInterruptEnums.ClearExtRFDetectedInterrupt;
					InterruptClear = StatusBits.ExtRFRefDetected | StatusBits.ExtRFRefNotDetected;
					InterruptEnableMask = (InterruptEnableMask | StatusBits.ExtRFRefNotDetected) & ~StatusBits.ExtPPSRefDetected; 
					m_StatusReporter.SetFreqRefSource( FrequencyReferenceType.ExternalRF );
					CurrentReference = DetectedRefSource.ExternalRF;
                }
                else if((SRQstatus & StatusBits.ExtPPSRefNotDetected) != 0)
                {
					// PPS lost: re-arms both detections and drops the DAC-updated interrupt, which
					// is kept only while PPS is the reference, then notifies the pulse-reference
					// logic.
					InterruptEnableMask &= DisableInterruptEnums.ClearExtPPSDetectedInterrupt;
					InterruptClear = StatusBits.ExtPPSRefDetected | StatusBits.ExtPPSRefNotDetected;
					InterruptEnableMask = (InterruptEnableMask | StatusBits.ExtPPSRefDetected | StatusBits.ExtRFRefDetected) & ~StatusBits.TimebaseDACUpdatedInterrupt;
					m_StatusReporter.SetFreqRefSource( FrequencyReferenceType.InternalRef );
					CurrentReference = DetectedRefSource.None;
					PulseRefLost();
                }
                else if((SRQstatus & StatusBits.ExtPPSRefDetected) != 0)
                {
					// PPS found: arms PPS loss, RF detection (so RF can take over) and DAC
					// updates, then restarts the pulse state machine with the requested setting.
					InterruptEnableMask &= DisableInterruptEnums.ClearExtPPSDetectedInterrupt;
					InterruptClear = StatusBits.ExtPPSRefDetected | StatusBits.ExtPPSRefNotDetected;
					InterruptEnableMask |= StatusBits.ExtPPSRefNotDetected | StatusBits.ExtRFRefDetected | StatusBits.TimebaseDACUpdatedInterrupt;
					m_StatusReporter.SetFreqRefSource( FrequencyReferenceType.ExternalPPS );
					CurrentReference = DetectedRefSource.ExternalPPS;
					SetPulseRefStateMachine(m_PulseRefRequested);
                }
            }
            // section 2 have priority if section 1 are disabled
            else if((SRQstatus & StatusBits.LockStatus) != 0)
            {
                // VCXO and second-LO edges each toggle their own flag and arm the opposite edge;
                // the aggregate is recomputed below after any change.
                if((SRQstatus & StatusBits.VCXOUnlocked) != 0)
                {
                    InterruptEnableMask &= DisableInterruptEnums.ClearVCXOInterrupt;
                    InterruptClear = StatusBits.VCXOUnlocked | StatusBits.VCXOLocked;
                    InterruptEnableMask |= StatusBits.VCXOLocked;
					m_StatusReporter.Set100MHzFreqRefLockStatus( FrequencyReferenceLockStatus.Ref100MHzUnlocked );
					m_VCXOLockStatus = false;
                }
                else if((SRQstatus & StatusBits.VCXOLocked) != 0)
                {
                    InterruptEnableMask &= DisableInterruptEnums.ClearVCXOInterrupt;
                    InterruptClear = StatusBits.VCXOUnlocked | StatusBits.VCXOLocked;
                    InterruptEnableMask |= StatusBits.VCXOUnlocked;
					m_StatusReporter.Set100MHzFreqRefLockStatus( FrequencyReferenceLockStatus.Ref100MHzLocked );
					m_VCXOLockStatus = true;
                }
                else if((SRQstatus & StatusBits.SecondLOUnlocked) != 0)
                {
                    InterruptEnableMask &= DisableInterruptEnums.ClearSecondLOInterrupt;
                    InterruptClear = StatusBits.SecondLOUnlocked | StatusBits.SecondLOLocked;
                    InterruptEnableMask |= StatusBits.SecondLOLocked;
					m_StatusReporter.Set4800MHzSecondLOLockStatus( FrequencyReferenceLockStatus.SecondLO4800MHzUnlocked );
					m_SecondLOLockStatus = false;
                }
                else if((SRQstatus & StatusBits.SecondLOLocked) != 0)
                {
                    InterruptEnableMask &= DisableInterruptEnums.ClearSecondLOInterrupt;
                    InterruptClear = StatusBits.SecondLOUnlocked | StatusBits.SecondLOLocked;
                    InterruptEnableMask |= StatusBits.SecondLOUnlocked;
					m_StatusReporter.Set4800MHzSecondLOLockStatus( FrequencyReferenceLockStatus.SecondLO4800MHzLocked );
					m_SecondLOLockStatus = true;
                }
				if(m_SecondLOLockStatus && m_VCXOLockStatus)
				{
					m_StatusReporter.SetFreqRefLockStatus( FrequencyReferenceLockStatus.Locked );
				}
				else
				{
					m_StatusReporter.SetFreqRefLockStatus( FrequencyReferenceLockStatus.Unlocked );
				}
            }
            // section 3 have priority if section 1 + 2 are disabled
            else if((SRQstatus & StatusBits.ExtFreqRefValidStatus) != 0)
            {
                // The valid and not-valid edges swap which one is armed and mirror the result into
                // ExternalFrequencyValid.
                if((SRQstatus & StatusBits.ExtFreqRefNotValid) != 0)
                {
                    InterruptEnableMask &= DisableInterruptEnums.ClearExtFreqRefValidStatus;
                    InterruptClear = StatusBits.ExtFreqRefValid | StatusBits.ExtFreqRefNotValid;
                    InterruptEnableMask |= StatusBits.ExtFreqRefValid;
					m_StatusReporter.SetExtFreqRefValid( false );
					ExternalFrequencyValid = false;
                }
                else if((SRQstatus & StatusBits.ExtFreqRefValid) != 0)
                {
                    InterruptEnableMask &= DisableInterruptEnums.ClearExtFreqRefValidStatus;
                    InterruptClear = StatusBits.ExtFreqRefValid | StatusBits.ExtFreqRefNotValid;
                    InterruptEnableMask |= StatusBits.ExtFreqRefNotValid;
					m_StatusReporter.SetExtFreqRefValid( true );
					ExternalFrequencyValid = true;
                }
            }
            // section 4 have priority if section 1 + 2 + 3 are disabled
            else if((SRQstatus & StatusBits.TimebaseDACUpdatedInterrupt) != 0)
            {
				// clear interrupt first
				InterruptEnableMask &= ~StatusBits.TimebaseDACUpdatedInterrupt;
				// The enable bit is dropped before reading the shadow DAC latch. If the
				// update-status latch is non-zero, an update was in progress, so the shadow is
				// read again to take the new value.
				uint shadowDacValue = 0;

				// read latch
				Ref10MHZTuneDacShadowLatch.Get( ref shadowDacValue );

				// get update status, if set repeat reading latch
				int latchValue = 0;
				TimebaseDACUpdateStatusLatch.Get( ref latchValue );
				if(latchValue != 0)
				{
					Ref10MHZTuneDacShadowLatch.Get( ref shadowDacValue );
				}

				// Clears and re-arms only after the value is captured, then caches it and reports
				// it.
				InterruptClear = StatusBits.TimebaseDACUpdatedInterrupt;
				InterruptEnableMask |= StatusBits.TimebaseDACUpdatedInterrupt;
				m_InternalTimebaseDacValue = shadowDacValue;
				m_StatusReporter.SetTimebaseDacValue( shadowDacValue );
            }
            else
            {
                // No known group matched after masking: clears every enabled bit and writes the
                // enable mask back unchanged.
                InterruptClear = InterruptEnableMask;
                InterruptEnableMask = InterruptEnableMask;
            }
            #endregion
        }

		//The following are event handlers for changes on the VCXOTuningCurve
		//and VCXOLoopBandwidth cal files.
		protected void VCXOTuningCurveRowChanged(object sender, CalFileChangedEventArgs e)
		{
			// Row 0 is ignored. Row n goes to coefficient n-1 and flags the PLL gain for
			// recalculation.
			int row = e.Index;
			double fCalValue = e.Value;

			if(row > 0)
			{
				m_NeedPllGainCalc = true;
				m_TuningCurveCoefficients[row-1] = fCalValue;
			}
		}

		protected void VCXOLoopBandwidthRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int row = e.Index;
			double fCalValue = e.Value;

			// The value is always stored, but recalculation is flagged only for a change of 0.1 or
			// more. For example, a change from 2.00 to 2.05 stores 2.05 without flagging; a later
			// 2.12 differs from 2.05 by 0.07, so it does not flag either.
			if(row > 0)
			{
				//Maintain the original caching info that was done when this value was generated
				// because of a set.  However, recalc if the control data has changed
				if(Math.Abs(fCalValue - RefVCXOTuneVoltage) >= 0.1)
					m_NeedPllGainCalc = true;
				RefVCXOTuneVoltage = fCalValue;
			}
		}
		#endregion

		/// <summary>
		/// Bit positions in the latched interrupt status and enable words, which differ from
		/// RealTimeStatus. Composites are ORs of their parts: ExtRefDetection 0x1E =
		/// 0x2|0x4|0x8|0x10, ExtRefNotDetected 0x14 = 0x4|0x10, RefUnlockedStatus 0x41000 =
		/// VCXOUnlocked|SecondLOUnlocked and RefLockedStatus 0x20800 = VCXOLocked|SecondLOLocked.
		/// </summary>
		private static class StatusBits
        {
            public const uint ExtRFRefDetected = 0x00000002;
            public const uint ExtRFRefNotDetected = 0x00000004;
            public const uint ExtPPSRefDetected = 0x00000008;
            public const uint ExtPPSRefNotDetected = 0x00000010;
			public const uint ExtRefNotDetected = 0x00000014;
            public const uint ExtRefDetection = 0x0000001E;
            public const uint Internal10MHzTimebaseAlive = 0x00000020;
            public const uint Internal10MHzTimebaseDead = 0x00000040;
			public const uint DROFrequencyHigh = 0x00004000;
			public const uint DROFrequencyLow = 0x00002000;
			public const uint InternalTimebaseUnlocked = 0x00000100;
			public const uint InternalTimebaseLocked = 0x00000080;
			public const uint VCXOUnlocked = 0x00001000;
			public const uint VCXOLocked = 0x00000800;
			public const uint SecondLOUnlocked = 0x00040000;
			public const uint SecondLOLocked = 0x00020000;
			public const uint TimebaseDACUpdatedStatus = 0x00800000;
			public const uint ExtFreqRefValid = 0x08000000;
			public const uint ExtFreqRefNotValid = 0x10000000;
			public const uint ExtFreqRefValidStatus = 0x18000000;
			public const uint RefUnlockedStatus = 0x00041000;
			public const uint RefLockedStatus = 0x00020800;
			public const uint LockStatus = (VCXOUnlocked | VCXOLocked | SecondLOUnlocked | SecondLOLocked);
			public const uint TimebaseDACUpdatedInterrupt = 0x80000000;
		}

		/// <summary>
		/// Level bits in RealTimeStatusLatch. Several are active when a signal is absent or a loop
		/// is unlocked, and positions differ from StatusBits: PPS detected is 0x04 here but 0x08 as
		/// a latched event.
		/// </summary>
		private enum RealTimeStatus
        {
            RealTimeExtRFRefDetectedStatus = 0x02,
            RealTimeExtPPSRefDetectedStatus = 0x04,
            RealTimeInternal10MHzNoSignalStatus = 0x08,
            RealTimeVCXOUnlockStatus = 0x40,
            RealTimeSecondLOUnlockStatus = 0x800,
            RealTimeExtRefFreqValidStatus = 0x100000
        }
    }
}
