/*
 * Drives the gate hardware of a signal acquisition path by writing named Latch registers and
 * calling peer trigger objects resolved from the hardware manager. Bind resolves the peers, binds
 * every latch and opens the driver session, and Init then idles the gate and checks the gate
 * support flags. SetupGate turns a SacqGateConfig into mux, mode, length, delay, holdoff and
 * recovery settings, calling SetGateSource and FinishGateSetup along the way. EnableGate then sets
 * trigger thresholds and arms the gate, and VerifyGateEnd waits on the driver for the gate-stop
 * interrupt. The mode, mux, mask and cached counter fields carry state between these calls, so
 * SetupGate must run before EnableGate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

using PelraRel.Physics;
using PelraRel.Physics.Timing;

using HwMgr;
using HwMgr.NativeWrapper;

namespace HADS.SigAcq
{
	/// <summary>
	/// The public Latch fields are never assigned in this class, so they must be set before Bind;
	/// every one except ml_AvgLatchBypass is bound without a null check.
	/// </summary>
	public class ToronadoGate : LogicalMeasHW, IDisposable
	{
		/// <summary>
		/// Register codes grouped by the latch they are written to, plus limits used to clamp
		/// computed sample counts. Some names share a value (FreeRun and AlwaysArmed,
		/// LineTrigGlitchCount and IntGateStop) because they are used in different registers.
		/// </summary>
		private class GateConsts
		{
			/// <summary>
			/// Values for ml_GateTrigMode. m_GateMode holds one of these, and Disarmed (0) makes
			/// EnableGate and VerifyGateEnd do nothing.
			/// </summary>
			public const uint Disarmed = 0;
			public const uint EdgeTrigger = 1;
			public const uint StateTrigger = 2;
			public const uint DelayedTrigger = 3;

			/// <summary>
			/// Values for ml_PreVbwTrigMode, chosen in SetGateSource from TrigData. LogMag and
			/// Video both use LogMagToMag_VideoToAux, and any unlisted data type falls back to
			/// AdcToMag.
			/// </summary>
			public const uint AdcToMag = 0;
			public const uint LogMagToMag_PhaseToAux = 1;
			public const uint LogMagToMag_FreqToAux = 2;
			public const uint LogMagToMag_VideoToAux = 3;

			/// <summary>
			/// Selections for ml_GateTrigMux and for the frame sync source. Magnitude-based sources
			/// pick MagTrig or AuxTrig to match the pre-VBW mode chosen alongside them.
			/// </summary>
			public const uint MagTrig = 0;
			public const uint AuxTrig = 1;

			/// <summary>
			/// Further ml_GateTrigMux selections. ExtTrig hands the choice to the DIF trigger's own
			/// mux through m_ExtGateTrigMux, FreeRun is used for CPU control, and Disabled is used
			/// for unknown sources and by DisableGate.
			/// </summary>
			public const uint FrameTrig = 2;
			public const uint ExtTrig = 3;
			public const uint ASG = 4;
			public const uint FreeRun = 5;
			public const uint AlwaysArmed = 5;

			public const uint TVTrigger = 6;
			public const uint Disabled = 15;

			public const uint ExtGateTrigger = 0;
			public const uint ExtGateArm = 1;
			public const uint ExtSweepTrigger = 2;
			public const uint ExtSweepArm = 3;
			public const uint SweepOn = 4;

			/// <summary>
			/// LineTrigGlitchCount replaces both glitch masks for the ASGen source. IntGateStop is
			/// the arm mux value for internal gate stop and also the interrupt bit that
			/// VerifyGateEnd waits for.
			/// </summary>
			public const uint LineTrigGlitchCount = 8;
			public const uint IntGateStop = 8;

			/// <summary>
			/// Used only to report the required revision in Init's error messages.
			/// </summary>
			public const uint GateSyncToronadoRev = 0x3502; // 0.5 Fix
			public const uint GateArmCpuToronadoRev = 0x350A; // firmware that supports gate arm cpu

			/// <summary>
			/// Holdoff and recovery are clamped to 24 bits (16777215 counts), while the delay limit
			/// is the full 32-bit range.
			/// </summary>
			public const UInt32 MaxGateLength = 0x0FFFFFF;

			public const UInt32 MaxGateHoldoff = 0x0FFFFFF;
	
			public const UInt32 MaxGateDelay = UInt32.MaxValue;
	
			public const UInt32 MaxGateRecovery = 0x0FFFFFF;
		}

		/// <summary>
		/// Device path for the IOSession. Bind appends HardwareSuffix to it in place, so Bind must
		/// run only once per instance.
		/// </summary>
		public string DriverName;

		public Latch ml_HoldSuppress;
		public Latch ml_GateNegInf;
		public Latch ml_ClearDetBtwnGates;
        public Latch ml_AvgLatchBypass;                     //R5.07FA-106012: Add control bit for AvgLatch
		public Latch ml_Ddc_En;

		public Latch ml_PreVbwTrigMode;

		public Latch ml_bvwCtl_vbwGateEn0;
		public Latch ml_bvwCtl_vbwGateEn1;

		public Latch ml_bvwCtl_vbwGateEn0_2;
		public Latch ml_bvwCtl_vbwGateEn1_2;

        public Latch ml_GatedVidDetEn;
        public Latch ml_GatedVidDetEn_2; 
        
        public Latch ml_GateControl;
		public Latch ml_GateTrigMux;
		public Latch ml_GateTrigInvert;
		public Latch ml_GateTrigMode;
		public Latch ml_GateEventHoldoff;
		public Latch ml_GateLevel;
		public Latch ml_GateTrigWithSweep;
		public Latch ml_GateTrigEnable;
		public Latch ml_GateCpuStop;
		public Latch ml_GateSyncEn;
		public Latch ml_GateCpuTrig;
		public Latch ml_GateArmMux;
		public Latch ml_GateArmInvert;
		public Latch ml_GateArmCpuEnable;
		public Latch ml_GateArmCpuRdy;

		public Latch ml_GateEnableQualified;
		public Latch ml_GateQualifyMux;
		public Latch ml_GateMaskHi;
		public Latch ml_GateMaskHiEnable;
		public Latch ml_GateMaskLo;
		public Latch ml_GateMaskLoEnable;
		public Latch ml_GateEventCount;
        public Latch ml_GateHoldoff;
        public Latch ml_GateRecovery;
        public Latch ml_GateRecovery2;
        public Latch ml_GateAltRecovery;
        public Latch ml_GateTrigMux2;
        public Latch ml_GateAltTrigStretch;

		public Latch ml_GateRecoveryStretch;
		public Latch ml_GateAltTrig;

		public Latch ml_GateDelay;
		public Latch ml_GateLength;

		public Latch ml_GateListAddress;
		public Latch ml_GateListLength;
		public Latch ml_GateListValue;
        public Latch ml_GateListEndRepeat;

		public Latch ml_GateArmStatus;

		public Latch ml_SweepGateSweep;
		public Latch ml_SweepTrgWGate;

		public Latch ml_FrameSyncEnable;
		public Latch ml_FrameLength;
		public Latch ml_FrameFraction;

		public Latch ml_MagTrgHiLvl;
		public Latch ml_MagTrgLoLvl;
		public Latch ml_AuxTrgHiLvl;
		public Latch ml_AuxTrgLoLvl;

		public Latch ml_IQGateEn;

		public Latch ml_GateRecoveryEdgeEn;
		public Latch ml_GateRecoveryEdgePol;
		public Latch ml_GateRecoveryEdgeSel;

		public Latch ml_IntSwpTrigOutEnCntr; // less 1, to be added as per documentation

        public string DifTriggerName;

		/// <summary>
		/// Peer hardware objects resolved by name in Bind. The as-casts leave a field null when the
		/// lookup fails or the type differs. The paths that use m_ToronadoTrigger, and m_DifTrigger
		/// in the TG branch, call them without a check, so those peers must be present there.
		/// </summary>
		private DifTrigger m_DifTrigger;
		private ToronadoTrigger m_ToronadoTrigger;
		private SABurstCarrierTrigger m_BurstCarrierTrigger;
		private ToronadoDigitalIf m_ToronadoDigitalIf;
		private ToronadoAnalogDemodControl m_ToronadoAnalogDemod;
		private RFBurstTrigger m_WBBurstTrigger;
		private IFMuxSignalRoute m_IFMuxSignalRoute;
		private SharedTriggerManager m_SharedTrigMgr;

		/// <summary>
		/// Driver session used only by VerifyInterruptBit. It stays null for simulated hardware,
		/// which makes ValidHardware false and makes interrupt waits succeed at once.
		/// </summary>
		private IOSession m_GateSession;
		/// <summary>
		/// Both flags are set together in Init. SetupGate's internal method needs gate sync, and
		/// software gate arming needs CPU arm support.
		/// </summary>
		private bool m_GateSyncSupported;
		private bool m_GateArmCpuSupported;
		/// <summary>
		/// Set by SetGateSource when a frame source syncs to an external, burst, magnitude or
		/// limit-scaler signal, and cleared by Init and the no-sync case. EnableGate reads it to
		/// turn frame sync on.
		/// </summary>
		private bool m_FrameSyncEnabled;
		/// <summary>
		/// ShutdownGate releases this trigger line when m_IsWBBurstTrig is set.
		/// </summary>
		private PelraRel.Physics.SharedCardCageTrigger m_WBBurstTrigLine = PelraRel.Physics.SharedCardCageTrigger.CUBE_DEBUG_PORT_J3;
		private bool m_IsWBBurstTrig = false;
		private bool m_disposed = false;

		/// <summary>
		/// Glitch mask counts computed by SetGateSource and written by FinishGateSetup; a value of
		/// zero leaves the matching mask disabled.
		/// </summary>
		private uint m_GateMaskHi;
        private uint m_GateMaskLo;
        /// <summary>
        /// Last holdoff and recovery counts written to hardware, so SetupGate rewrites those
        /// latches only when a value changes. Init zeroes the holdoff and first recovery caches
        /// along with their latches.
        /// </summary>
        private uint m_GateHoldoff;
        private uint m_GateRecovery;
        private uint m_GateRecovery2;
		/// <summary>
		/// DIF gate trigger mux selection. It is cleared at the start of SetupGate, set by
		/// SetGateSource or the TG branch, and applied to m_DifTrigger at the end of SetupGate.
		/// </summary>
		private UInt16 m_ExtGateTrigMux;
		/// <summary>
		/// m_GateMode is the trigger mode SetupGate chose, and m_LastGateMode is the mode
		/// EnableGate last applied. A difference makes EnableGate write 0 to ml_GateTrigMode before
		/// the new mode, and SetupGate forces that difference by zeroing m_LastGateMode when
		/// holdoff changes.
		/// </summary>
		private UInt32 m_GateMode, m_LastGateMode;

		#region LogicalHardware Overrides
		/// <summary>
		/// Clears peers and cached state; the latches stay as assigned and unbound until Bind runs.
		/// </summary>
		public ToronadoGate()
		{
			m_DifTrigger = null;
			m_ToronadoTrigger = null;
			m_BurstCarrierTrigger = null;
			m_ToronadoDigitalIf = null;
			m_WBBurstTrigger = null;
			m_IFMuxSignalRoute = null;
			m_SharedTrigMgr = null;

			m_GateSyncSupported = false;
			m_GateArmCpuSupported = false;
			m_GateMaskHi = 0;
			m_GateMaskLo = 0;
			m_GateHoldoff = 0;
			m_GateRecovery = 0;
			m_GateRecovery2 = 0;
			m_ExtGateTrigMux = 0;
			m_GateMode = 0;
			m_LastGateMode = 0;
		}

		#region IDisposable Members

		/// <summary>
		/// Releases the driver session. There is no finalizer, so the session is freed only when a
		/// caller disposes the object.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// m_disposed turns repeated calls into no-ops, and the session is released only on the
		/// disposing path.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing)
				{
					if (m_GateSession != null)
					{
						m_GateSession.Dispose();
						m_GateSession = null;
					}
				}
				m_disposed = true;
			}
		}

		#endregion

		/// <summary>
		/// True only when Bind opened a driver session, which never happens for simulated hardware.
		/// </summary>
		public bool ValidHardware
		{
			get
			{
				return ((m_GateSession != null));
			}
		}

		/// <summary>
		/// Resolves peers and binds each latch against hwMgr. It must run before Init or any setup
		/// call, since every later method writes through these latches.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			m_DifTrigger = hwMgr.GetHardware(DifTriggerName) as DifTrigger;
			// until we can remove this, we need to cast to the abstract DIF trigger because
			// we don't yet have things like the burst trigger dac instance.
			m_ToronadoTrigger = hwMgr.GetHardware("ToronadoTrigger") as ToronadoTrigger;
			m_BurstCarrierTrigger = hwMgr.GetHardware("BurstCarrierTrigger") as SABurstCarrierTrigger;
			m_ToronadoDigitalIf = hwMgr.GetHardware("ToronadoDigitalIf") as ToronadoDigitalIf;
			m_ToronadoAnalogDemod = hwMgr.GetHardware("ToronadoAnalogDemodControl") as ToronadoAnalogDemodControl;
			m_WBBurstTrigger = hwMgr.GetHardware("RFBurstTrigger") as RFBurstTrigger;
			m_IFMuxSignalRoute = hwMgr.GetHardware("IFMuxSignalRoute") as IFMuxSignalRoute;

			// get a ref to the shared trigger mgr:
			m_SharedTrigMgr = SharedTriggerManager.Instance;

			ml_PreVbwTrigMode.Bind(hwMgr);
			ml_bvwCtl_vbwGateEn0.Bind(hwMgr);
			ml_bvwCtl_vbwGateEn1.Bind(hwMgr);
			ml_bvwCtl_vbwGateEn0_2.Bind(hwMgr);
			ml_bvwCtl_vbwGateEn1_2.Bind(hwMgr);
			ml_GatedVidDetEn.Bind(hwMgr);
            ml_GatedVidDetEn_2.Bind(hwMgr);
            ml_GateControl.Bind(hwMgr);
			ml_GateTrigMux.Bind(hwMgr);
			ml_GateTrigMux2.Bind(hwMgr);
			ml_GateAltTrig.Bind(hwMgr);

			ml_GateTrigInvert.Bind(hwMgr);
			ml_GateTrigMode.Bind(hwMgr);
			ml_GateEventHoldoff.Bind(hwMgr);
			ml_GateLevel.Bind(hwMgr);
			ml_GateTrigWithSweep.Bind(hwMgr);
			ml_GateTrigEnable.Bind(hwMgr);
			ml_GateCpuStop.Bind(hwMgr);
			ml_GateCpuTrig.Bind(hwMgr);
			ml_GateSyncEn.Bind(hwMgr);
			ml_GateArmMux.Bind(hwMgr);
			ml_GateArmInvert.Bind(hwMgr);
			ml_GateArmCpuEnable.Bind(hwMgr);
			ml_GateArmCpuRdy.Bind(hwMgr);
			ml_GateEnableQualified.Bind(hwMgr);
			ml_GateQualifyMux.Bind(hwMgr);

			ml_GateMaskHi.Bind(hwMgr);
			ml_GateMaskHiEnable.Bind(hwMgr);
			ml_GateMaskLo.Bind(hwMgr);
			ml_GateMaskLoEnable.Bind(hwMgr);
			ml_GateEventCount.Bind(hwMgr);
			ml_GateHoldoff.Bind(hwMgr);
			ml_GateRecovery.Bind(hwMgr);
			ml_GateRecovery2.Bind(hwMgr);
			ml_GateAltRecovery.Bind(hwMgr);
			ml_GateRecoveryStretch.Bind(hwMgr);
			ml_GateAltTrigStretch.Bind(hwMgr);
			ml_GateDelay.Bind(hwMgr);
			ml_GateLength.Bind(hwMgr);
			ml_GateArmStatus.Bind(hwMgr);

			ml_SweepGateSweep.Bind(hwMgr);
			ml_SweepTrgWGate.Bind(hwMgr);

			ml_FrameSyncEnable.Bind(hwMgr);
			ml_FrameLength.Bind(hwMgr);
			ml_FrameFraction.Bind(hwMgr);

			ml_GateNegInf.Bind(hwMgr);
			ml_HoldSuppress.Bind(hwMgr);
			ml_ClearDetBtwnGates.Bind(hwMgr);
			//Control bit for Avg Latch
			if (ml_AvgLatchBypass != null)
			{
				ml_AvgLatchBypass.Bind(hwMgr);
			}
			ml_Ddc_En.Bind(hwMgr);

			ml_GateListAddress.Bind(hwMgr);
			ml_GateListLength.Bind(hwMgr);
			ml_GateListValue.Bind(hwMgr);
            ml_GateListEndRepeat.Bind(hwMgr);

			ml_IQGateEn.Bind(hwMgr);

			ml_GateRecoveryEdgeEn.Bind(hwMgr);
			ml_GateRecoveryEdgePol.Bind(hwMgr);
			ml_GateRecoveryEdgeSel.Bind(hwMgr);

			ml_IntSwpTrigOutEnCntr.Bind(hwMgr);
			
			m_GateSession = null;
			DriverName += HardwareSuffix;
			// Simulated hardware skips the driver and keeps the session null.
			if (!SimulatedHardware)
			{
				m_GateSession = new IOSession(DriverName);
				if (m_GateSession == null)
				{
					throw new Exception("Unable to open trigger device driver with path:" + DriverName);
				}
			}
		}

		/// <summary>
		/// Returns the gate to a known idle state. ShutdownGate disarms it, then the mode, holdoff
		/// and recovery latches and their cached copies are zeroed so the next SetupGate and
		/// EnableGate rewrite them. It ends by checking the support flags that SetupGate's internal
		/// path depends on.
		/// </summary>
		public override void Init()
		{
			ShutdownGate();
			m_FrameSyncEnabled = false;
			m_GateRecovery = 0;
			ml_GateRecovery.Set(m_GateRecovery);
			m_GateHoldoff = 0;
			ml_GateHoldoff.Set(m_GateHoldoff);
			m_GateMode = m_LastGateMode = 0;
			ml_GateTrigMode.Set(m_GateMode);
			ml_GateSyncEn.Set(0);

			// When the digital IF peer exists, both support flags are set true. Without it the
			// flags keep their constructor value of false, and the checks below raise an
			// exception.
			if (m_ToronadoDigitalIf != null)
			{
				UInt32 revCode = m_ToronadoDigitalIf.ControlCodeVersion;
			    m_GateSyncSupported = true;
			    m_GateArmCpuSupported = true;
			}
			if (!m_GateSyncSupported)
			{
				UInt16 requiredRev = (ushort)GateConsts.GateSyncToronadoRev;
				throw new Exception(String.Format("Gated LO Not Supported: Incorrect DIF FPGA. Required version = 0x{0,4:X}; Current version = 0x{1,4:X}", requiredRev, m_ToronadoDigitalIf.ControlCodeVersion));
			}
			if (!m_GateArmCpuSupported)
			{
				UInt16 requiredRev = (ushort)GateConsts.GateArmCpuToronadoRev;
				throw new Exception(String.Format("Software Gated LO Not Supported: Incorrect DIF FPGA. Required version = 0x{0,4:X}; Current version = 0x{1,4:X}", requiredRev, m_ToronadoDigitalIf.ControlCodeVersion));
			}
		}

		/// <summary>
		/// Programs the gate from a configuration without arming it; EnableGate arms it afterwards.
		/// It returns false, after disabling the gate, when the method, TG trigger source or CPU
		/// arm support rules out the request. The common tail after the switch still writes mux,
		/// length, holdoff and recovery settings on every path.
		/// </summary>
		public bool SetupGate(SacqGateConfig gate)
		{
			bool result = true;
			uint recovery = 0;
            uint recovery2 = 0;
			uint holdoff = 0;
			UInt16 armQualMux = 0;
			byte armQualInv = 0;
			UInt16 armMux = 0;
			m_ExtGateTrigMux = 0;
			// Durations become sample clock counts, rounded up. For example, if SampleClockRate
			// were 100e6, a 2.5 µs gate would give 250. When a gate list is given, the loop below
			// leaves length holding the last list entry, and internal gate types later replace it
			// with 0.
			uint length = (uint)(Math.Ceiling(gate.GateDuration * ToronadoDigitalIf.SampleClockRate));

            // Quiesces the gate before reprogramming: triggering is disabled and the CPU stop bit
            // is pulsed high then low. Detector clearing and the avg-latch bypass are also
            // cleared, so only the branches below turn them back on.
            ml_GateRecoveryEdgeEn.Set(0); 
            ml_IntSwpTrigOutEnCntr.Set(0);
            ml_GateTrigEnable.Set(0);
			ml_GateCpuStop.Set(1);
			ml_GateCpuStop.Set(0);
            ml_ClearDetBtwnGates.Set(0);
            //Control bit for Avg Latch
            if (ml_AvgLatchBypass != null)
            {
                ml_AvgLatchBypass.Set(0);
            }
            // A gate list is used when GateDurationsSec has entries, but the loop walks
            // GateDurationsCount, so both arrays must be present with matching length. Each entry
            // is written by setting the list address and then the value.
            if ((gate.GateDurationsSec != null) && (gate.GateDurationsSec.Length > 0))
			{
				for (Int32 count = 0; count < gate.GateDurationsCount.Length; count++)
				{
					length = gate.GateDurationsCount[count];
					
					// The first entry is lengthened by 1 count always, 6 more in TG state, or 1
					// more in RF preselector step mode. A first count of 1000 is written as 1007
					// in TG, 1002 in step mode and 1001 otherwise.
					if (0 == count)
					{
						length++;
						if (gate.TGState)
						{
							length += 6;
						}
						else if (gate.RFPreselStepMode)
						{
							length += 1;
						}
					}
					ml_GateListAddress.Set(count);
					ml_GateListValue.Set(length);
				}
				ml_GateListLength.Set(gate.GateDurationsCount.Length);
				//Gives the correct gate time
				if (gate.TGState || gate.RFPreselStepMode)
				{
					// End-repeat is set only for TG and preselector step mode, the same two modes
					// whose first entry was padded.
					ml_GateListEndRepeat.Set(1);
				}
				else
				{
					ml_GateListEndRepeat.Set(0);
				}
			}
			else
			{
				ml_GateListLength.Set(0);
			}
				
			switch (gate.GateMethod)
			{
				case GateMethod.Internal:
					// Internal gating requires the gate sync flag set in Init; otherwise the gate
					// is disabled and false is returned.
					if (m_GateSyncSupported)
					{

						if (gate.AlternatingGateSource)
						{
							// set up Trigger mux2 for alternating gate
							GateSource gs = gate.GateSource;
							// SetGateSource reads only gate.GateSource, so the secondary source is
							// swapped in, programmed, and the primary restored on the caller's
							// object. The second call below then overwrites the shared mux, mask
							// and polarity values with those of the primary source.
							gate.GateSource = gate.GateSource2;
							SetGateSource(gate);
							gate.GateSource = gs;
                        }

						SetGateSource(gate);

						// Recovery counts are rounded up and clamped to 24 bits, so a value worth
						// 20,000,000 counts becomes 16777215. They reach hardware only in the
						// tail, and only when they differ from the cached value.
						recovery = (uint)(Math.Ceiling(gate.GateRecovery * ToronadoDigitalIf.SampleClockRate));
						if (recovery > GateConsts.MaxGateRecovery)
						{
							recovery = GateConsts.MaxGateRecovery;
						}

                        recovery2 = (uint)(Math.Ceiling(gate.GateRecovery2 * ToronadoDigitalIf.SampleClockRate));
                        if (recovery2 > GateConsts.MaxGateRecovery)
                        {
                            recovery2 = GateConsts.MaxGateRecovery;
                        }

                        // The alternate trigger mux is set only for CPU control, frame and burst
                        // carrier secondary sources. Any other secondary source leaves
                        // ml_GateTrigMux2 at its previous value.
                        ml_GateAltTrig.Set((uint)(gate.AlternatingGateSource ? 1:0));
                        if (gate.AlternatingGateSource)
                        {
                            ml_GateAltTrigStretch.Set(gate.GateAltTrigStretch);
                            switch (gate.GateSource2)
                            {
                                case GateSource.CpuControl:
                                    ml_GateTrigMux2.Set(5);
                                    break;
                                case GateSource.Frame:
                                    ml_GateTrigMux2.Set(2);
                                    break;
                                case GateSource.BurstCarrier:
                                    ml_GateTrigMux2.Set(3);
                                    break;
                            }
                        }
                      
						// In TG state, the sweep trigger-out counter is loaded with NBuckets minus
						// 1. The gate is then armed either by the CPU or by an external trigger
						// that qualifies arming through the DIF arm mux. An unusable TG trigger
						// source disables the gate and leaves through the break below.
						if (gate.TGState)
						{
							ml_IntSwpTrigOutEnCntr.Set(gate.NBuckets - 1);

							// TG always enables detector clearing between gates when the latch is
							// present and bound.
							if (ml_ClearDetBtwnGates != null && ml_ClearDetBtwnGates.Bound)
							{
								ml_ClearDetBtwnGates.Set(1);
							}
							// CPU arming needs both an internal TG trigger and CPU arm support.
							// Otherwise the else path edge-qualifies arming with an external
							// trigger. An internal trigger without CPU arm support also reaches
							// that path and falls to the illegal-source exit.
							if (gate.TGTriggerType == SourceTriggerSource.Internal &&
								m_GateArmCpuSupported)
							{
								ml_GateArmCpuEnable.Set(1);
								ml_GateArmMux.Set(3);
								armQualMux = 0;
								ml_GateRecoveryEdgeEn.Set(0);
							}
							else
							{
								ml_GateArmCpuEnable.Set(0);
								ml_GateArmMux.Set(3);
								ml_GateRecoveryEdgeEn.Set(1);
								ml_GateRecoveryEdgePol.Set(1); // positive edges
								ml_GateRecoveryEdgeSel.Set(2); // use internal gate stop when trig is recognized.

								m_DifTrigger.SetGateTriggerPolarity(true);
								if (gate.TGTriggerType == SourceTriggerSource.External1)
								{
									armQualMux = 1;
									m_DifTrigger.SetExtTrigLevel(DifTrigger.ExtTrigPort.ExtTrig1, gate.GateLevel);
									m_ExtGateTrigMux = 1; // ext trig 1
								}
								else if (gate.TGTriggerType == SourceTriggerSource.External2)
								{
									armQualMux = 2;
									m_DifTrigger.SetExtTrigLevel(DifTrigger.ExtTrigPort.ExtTrig2, gate.GateLevel);
									m_ExtGateTrigMux = 2; // ext trig 2
								}
								else
								{
									// illegal trigger source specifief for TG
									DisableGate();
									result = false;
									// This break leaves the outer GateMethod switch, skipping
									// qualification, detector settings and FinishGateSetup. The
									// common tail after the switch still runs with the values set
									// so far.
									break;
								}
								armQualInv = 1;
							}
							
							// Both TG arming paths use internal gate stop as the arm mux source
							// and run in state-trigger mode with gate level 0. Holdoff is
							// truncated rather than rounded up as recovery is, then clamped to 24
							// bits.
							armMux = (UInt16)GateConsts.IntGateStop;
							holdoff = (uint)(gate.GateHoldoff * ToronadoDigitalIf.SampleClockRate);
							if (holdoff > GateConsts.MaxGateHoldoff)
							{
								holdoff = GateConsts.MaxGateHoldoff;
							}
							ml_GateLevel.Set(0);
							m_GateMode = GateConsts.StateTrigger;

							// Disable both detectors for TG
							ml_bvwCtl_vbwGateEn0.Set(0);
							ml_bvwCtl_vbwGateEn1.Set(0);
							ml_bvwCtl_vbwGateEn0_2.Set(0);
							ml_bvwCtl_vbwGateEn1_2.Set(0);

							// Gives the correct TG position jitter - START
							if (gate.ClearDetectorsBetweenGates && ml_ClearDetBtwnGates != null && ml_ClearDetBtwnGates.Bound)
							{
								// When detector clearing is requested, the averaging latch is
								// bypassed as well, but only if that optional latch is bound.
								ml_ClearDetBtwnGates.Set(1);

								//Control bit for Avg Latch
								if (ml_AvgLatchBypass != null && ml_AvgLatchBypass.Bound)
								{
									ml_AvgLatchBypass.Set(1);
								}
							}		
							// Gives the correct TG position jitter - END
						}
						else if (gate.RFPreselStepMode) // RF Preselector Step Mode - gate stop - external input - delayed trigger
						{
							// Resolves the BSS and SweptSA Amp Accuracy failure
							// Clear bucket per frame setting is 1
							if (ml_ClearDetBtwnGates != null && ml_ClearDetBtwnGates.Bound)
							{
								// Step mode always clears detectors between gates when the latch
								// is bound, and bypasses the avg latch with it.
								ml_ClearDetBtwnGates.Set(1);
								 //Control bit for AVG Latch
								if (ml_AvgLatchBypass != null && ml_AvgLatchBypass.Bound)
								{
									ml_AvgLatchBypass.Set(1);
								}
							}   
							// Step mode mirrors the CPU-armed TG setup: counter at NBuckets minus
							// 1, CPU arm enabled, arm mux 3, qualification mux 0, internal gate
							// stop and state trigger.
							ml_IntSwpTrigOutEnCntr.Set(gate.NBuckets - 1);

							ml_GateArmCpuEnable.Set(1);
							ml_GateArmMux.Set(3);
							armQualMux = 0;
							ml_GateRecoveryEdgeEn.Set(0);

							armMux = (UInt16)GateConsts.IntGateStop;
							holdoff = (uint)(gate.GateHoldoff * ToronadoDigitalIf.SampleClockRate);
							if (holdoff > GateConsts.MaxGateHoldoff)
							{
								holdoff = GateConsts.MaxGateHoldoff;
							}
							ml_GateLevel.Set(0);
							m_GateMode = GateConsts.StateTrigger;


							// start enabled since gate window is a don't care in Fixed TBW mode...
							ml_GateTrigEnable.Set(0);
							// Trigger enable is dropped, CPU stop is pulsed, and trigger enable is
							// raised again here, so in step mode the gate is enabled before
							// EnableGate runs.
							ml_GateCpuStop.Set(1);
							ml_GateCpuStop.Set(0);
							ml_GateTrigEnable.Set(1);
							// Disable both detectors for TG
							ml_bvwCtl_vbwGateEn0.Set(0);
							ml_bvwCtl_vbwGateEn1.Set(0);
							ml_bvwCtl_vbwGateEn0_2.Set(0);
							ml_bvwCtl_vbwGateEn1_2.Set(0);
						}
						else
						{
							// Not TG - clear only when doing sweep stepped timing...
							if (ml_ClearDetBtwnGates != null && ml_ClearDetBtwnGates.Bound)
							{
								ml_ClearDetBtwnGates.Set(0);
							}
							// An internal gate type uses length 0 and level 1 with edge
							// triggering. Other types keep the computed length and choose between
							// CPU-armed state triggering and plain edge triggering.
							if (GateType.Internal == gate.GateType)
							{
								length = 0;
								ml_GateLevel.Set(1);
								m_GateMode = GateConsts.EdgeTrigger;
								ml_GateArmCpuEnable.Set(0);
							}
							else
							{
								holdoff = (uint)(gate.GateHoldoff * ToronadoDigitalIf.SampleClockRate);
								if (holdoff > GateConsts.MaxGateHoldoff)
								{
									holdoff = GateConsts.MaxGateHoldoff;
								}
								ml_GateLevel.Set(0);

								// Software gate control needs CPU arm support. Without it, the
								// gate is disabled and the break exits the GateMethod switch, as
								// in the TG case.
								if (gate.SoftwareGateControl)
								{
									if (m_GateArmCpuSupported)
									{
										m_GateMode = GateConsts.StateTrigger;
										ml_GateArmCpuEnable.Set(1);
										ml_GateArmMux.Set(5);
									}
									else
									{
										DisableGate();
										result = false;
										break;
									}
								}
								else
								{
									m_GateMode = GateConsts.EdgeTrigger;
									ml_GateArmCpuEnable.Set(0);
								}
								// enable bvw samples in detector if averaging
								if (gate.AvgDetectorChannels == 0)
								{
									// AvgDetectorChannels 0 gates no VBW detector, 1 gates all
									// four enables, and 2 gates only the En0 pair. Any other value
									// leaves the enables as they were.
									ml_bvwCtl_vbwGateEn0.Set(0);
									ml_bvwCtl_vbwGateEn1.Set(0);
									ml_bvwCtl_vbwGateEn0_2.Set(0);
									ml_bvwCtl_vbwGateEn1_2.Set(0);
								}
								else if (gate.AvgDetectorChannels == 1)
								{
									ml_bvwCtl_vbwGateEn0.Set(1);
									ml_bvwCtl_vbwGateEn1.Set(1);
									ml_bvwCtl_vbwGateEn0_2.Set(1);
									ml_bvwCtl_vbwGateEn1_2.Set(1);
								}
								else if (gate.AvgDetectorChannels == 2)
								{
									ml_bvwCtl_vbwGateEn0.Set(1);
									ml_bvwCtl_vbwGateEn1.Set(0);
									ml_bvwCtl_vbwGateEn0_2.Set(1);
									ml_bvwCtl_vbwGateEn1_2.Set(0);
								}
							}
						}
						// Internal gating always enables qualification, through qualify mux 4, and
						// sets ml_SweepGateSweep.
						SetupGateQualification(true);
						ml_SweepGateSweep.Set(1);
						// Enable detector gating if TG or 
						if (gate.ClearDetectorsBetweenGates && (gate.RFPreselStepMode || gate.TGState))
						{
							// Gated video detection is enabled only when detector clearing is
							// requested in TG or step mode.
							ml_GatedVidDetEn.Set(1);
							ml_GatedVidDetEn_2.Set(1);
						}
						else
						{
							ml_GatedVidDetEn.Set(0);
							ml_GatedVidDetEn_2.Set(0);
						}
						// FinishGateSetup writes the delay and the glitch masks that SetGateSource
						// computed above, and releases the CPU stop.
						FinishGateSetup(gate);
					}
					else
					{
						// gate sync not supported... 
						DisableGate();
						result = false;
					}
					break;
				case GateMethod.External:
					// setup based on Gate Source and Gate Type
					SetGateSource(gate);
					
					if (GateType.Internal == gate.GateType)
					{
						length = 0;
						ml_GateLevel.Set(1);
					}
					else
					{
						ml_GateLevel.Set(0);
					}
					// External gating always uses edge triggering with CPU arming and
					// qualification off, and it gates all four VBW detector enables.
					m_GateMode = GateConsts.EdgeTrigger;
					ml_GateArmCpuEnable.Set(0);

					SetupGateQualification(false);

					ml_SweepGateSweep.Set(0);

					// Enable both detectors for external gating
					ml_bvwCtl_vbwGateEn0.Set(1);
					ml_bvwCtl_vbwGateEn1.Set(1);
					ml_bvwCtl_vbwGateEn0_2.Set(1);
					ml_bvwCtl_vbwGateEn1_2.Set(1);


					ml_GatedVidDetEn.Set(1);
					ml_GatedVidDetEn_2.Set(1);

					FinishGateSetup(gate);


					// After setup, GateNegInf and HoldSuppress are raised together for 100 µs and
					// then dropped in reverse order.
					ml_GateNegInf.Set(1);
					ml_HoldSuppress.Set(1);
					SystemTimer.Tarry(0.0001); // wait 100 us
					ml_HoldSuppress.Set(0);
					ml_GateNegInf.Set(0);
					break;
				case GateMethod.Disabled:
					// DisableGate leaves the mode disarmed. Only when the source is also Disabled
					// are qualification, delay, polarity, masks, CPU stop and level reset too.
					// Gated video detection is turned on in every Disabled case.
					DisableGate();
					if (GateSource.Disabled == gate.GateSource)
					{
						SetupGateQualification(false);
						m_GateMode = GateConsts.EdgeTrigger;
						ml_GateArmCpuEnable.Set(0);
						ml_GateDelay.Set(0);
						SetTriggerPolarity(false);
						ml_GateMaskHiEnable.Set(0);
						ml_GateMaskLoEnable.Set(0);
						ml_GateCpuStop.Set(0);
						ml_GateLevel.Set(0);
					}
					ml_GatedVidDetEn.Set(1);
					ml_GatedVidDetEn_2.Set(1);

					// When continuous capture is off, HoldSuppress is cleared only if the demod
					// peer exists and reports a false status; otherwise it keeps its previous
					// value.
					if (gate.ContinuousCapture)
					{
						// Activate continuous capture by setting HoldSuppression
						ml_HoldSuppress.Set(1);

						// wait 100 us for continuous capture to actually start Holding off trace
						SystemTimer.Tarry(0.0001);
					}
					else
					{
						// Resolves an (insignificant) noise floor failure
						if (m_ToronadoAnalogDemod != null && !m_ToronadoAnalogDemod.GetDemodStatus())
						{
							ml_HoldSuppress.Set(0);
							SystemTimer.Tarry(0.0001);
						}
					}

					break;
				// Unknown methods disable the gate but keep gated video detection on, and report
				// false.
				default:
					DisableGate();
					ml_GatedVidDetEn.Set(1);
					ml_GatedVidDetEn_2.Set(1);
					result = false;
					break;
			}
			// The common tail runs for every method, including the early-break failure paths. It
			// writes DDC enable, the DIF arm and trigger muxes from the locals, the length, and
			// any changed holdoff or recovery.
			ml_Ddc_En.Set((byte)1);
			
			// The arm locals keep their zero defaults unless the TG or step-mode branch changed
			// them. Every other path selects qualification mux 0, no inversion and arm mux 0.
			if (m_DifTrigger != null)
			{
				m_DifTrigger.SetGateArmQualMux(armQualMux);
				m_DifTrigger.SetGateArmQualInv(armQualInv);
				m_DifTrigger.SetGateArmMux(armMux);
				m_DifTrigger.SetGateTrigMux(m_ExtGateTrigMux);
			}
			ml_GateLength.Set(length);
			// A holdoff change also zeroes m_LastGateMode, so the next EnableGate rewrites
			// ml_GateTrigMode starting from 0.
			if (holdoff != m_GateHoldoff)
			{
				ml_GateHoldoff.Set(holdoff);
				m_LastGateMode = 0;
				m_GateHoldoff = holdoff;
			}
			if (recovery != m_GateRecovery)
			{
				ml_GateRecovery.Set(recovery);
				m_GateRecovery = recovery;
			}
            // The alternate-recovery flag is updated only when the recovery2 count changes, and it
            // is 1 when GateRecovery2 is positive.
            if (recovery2 != m_GateRecovery2)
            {
                ml_GateRecovery2.Set(recovery2);
                m_GateRecovery2 = recovery2;
                ml_GateAltRecovery.Set((gate.GateRecovery2 > 0.0) ? 1u:0u);
            }
			ml_GateRecoveryStretch.Set(gate.GateRecoveryStretch);

			return result;
		}

		/// <summary>
		/// Arms the gate prepared by SetupGate, and does nothing when the mode is disarmed.
		/// Otherwise it sets trigger thresholds for magnitude-driven sources, enables frame sync if
		/// SetGateSource requested it, writes the trigger mode, and enables triggering for each
		/// gate method. It always returns true.
		/// </summary>
		public bool EnableGate(SacqGateConfig gate, AbortHandler abortHandler)
		{
			// When the mode changed since the last call, the mode latch is written to 0 here and
			// then to the new mode below.
			if (m_LastGateMode != m_GateMode)
			{
				// Reset GateTrigMode Latch to ContTriggering Setup value.
				ml_GateTrigMode.Set(0);
				m_LastGateMode = m_GateMode;
			}

			if (m_GateMode != 0)
			{
				// setup magnitude trigger level if necessary
				if ((GateSource.Magnitude == gate.GateSource) ||
					(GateSource.Frame == gate.GateSource && PeriodTrigSyncSource.Magnitude == gate.FrameSyncMode))
				{
					// The level is scaled into detector units and rounded, then shifted right by
					// 16 with rounding, since + binds tighter than >>. A scaled value of 655360
					// gives (655360 + 32768) >> 16 = 10.
					UInt32 magnitude = (UInt32)(((gate.GateLevel - gate.VideoOffset) / gate.VideoScale) + 0.5) + 32768u >> 16;
					UInt32 minLevel = magnitude;
					// Hysteresis widens the band on one side: a negative slope raises the high
					// level, otherwise the low level drops. With level 10 and hysteresis 3, the
					// result is 13/10 or 10/7.
					if (GateSlope.Negative == gate.GateSlope)
					{
						magnitude = (magnitude + m_ToronadoTrigger.MagnitudeTriggerHysteresis);
					}
					else
					{
						minLevel = (minLevel - m_ToronadoTrigger.MagnitudeTriggerHysteresis);
					}
					// LogMag and ADC data use the magnitude trigger thresholds and other types use
					// the auxiliary ones, matching the mux choices made in SetGateSource.
					if ((gate.TrigData == SacqTriggerConfig.TrigDataType.LogMag) ||
						(gate.TrigData == SacqTriggerConfig.TrigDataType.ADC))
					{
						ml_MagTrgHiLvl.Set(magnitude);
						ml_MagTrgLoLvl.Set(minLevel);
					}
					else
					{
						ml_AuxTrgHiLvl.Set(magnitude);
						ml_AuxTrgLoLvl.Set(minLevel);
					}
				}

				// Enable frame sync if selected - enabled in all cases but must be 
				// selected only when frame is used as source trigger
				if (m_FrameSyncEnabled)
				{
					ml_FrameSyncEnable.Set(1);
				}
                ml_GateTrigMode.Set(m_GateMode);
				switch (gate.GateMethod)
				{
					case GateMethod.Disabled:
						// This will trigger the Hades gate task in the next 
						// acquisition - also must set mode to a trigger state to get the right latching...
						ml_IQGateEn.Set(0);
						// With a Disabled source, triggering is enabled and the gate is fired once
						// by pulsing the CPU trigger 0-1-0.
						if (GateSource.Disabled == gate.GateSource)
						{
                            ml_GateTrigEnable.Set(1);
                            ml_GateCpuTrig.Set(0);
							ml_GateCpuTrig.Set(1);
							ml_GateCpuTrig.Set(0);
						}
						break;
					case GateMethod.Internal:
						ml_GateTrigEnable.Set(1);
						ml_IQGateEn.Set(1);
						// Software-controlled internal gates wait for the arm handshake and fire a
						// CPU trigger before this method returns.
						if (gate.SoftwareGateControl)
						{
							AssertGateArmSignal(abortHandler);
						}
						break;
					case GateMethod.External:
						ml_IQGateEn.Set(0);
						ml_GateTrigEnable.Set(1);
						break;
				}
			}
			return true;
		}

		/// <summary>
		/// Blocks until the driver reports the internal gate stop interrupt or an abort occurs. A
		/// disarmed gate returns true at once.
		/// </summary>
		public bool VerifyGateEnd(AbortHandler abortHandler)
		{
			if (m_GateMode != 0)
			{
				return VerifyInterruptBit(GateConsts.IntGateStop, abortHandler);
			}
			return true;
		}

		/// <summary>
		/// Stops the gate, leaving CPU stop high until SetupGate pulses it. It also turns off
		/// triggering, sweep gating, VBW gating and IQ gating, and always returns true.
		/// </summary>
		public bool ShutdownGate()
		{
			ml_GateCpuStop.Set((byte)1);
			ml_GateTrigEnable.Set(0);
			ml_SweepGateSweep.Set(0);
			
			// Disable both detectors for external gating
			ml_bvwCtl_vbwGateEn0.Set(0);
			ml_bvwCtl_vbwGateEn1.Set(0);
			ml_bvwCtl_vbwGateEn0_2.Set(0);
			ml_bvwCtl_vbwGateEn1_2.Set(0);

			ml_IQGateEn.Set(0);

			// release wb burst trigger if necessary, based on m_IsWBBurstTrig flag
			if(m_IsWBBurstTrig)
            {
                m_SharedTrigMgr.ReleaseSharedCardCageTriggerLine(this.Name, m_WBBurstTrigLine);
			}
			return true;
		}

		/// <summary>
		/// Raises the CPU-ready signal and repeats it every millisecond until the arm status latch
		/// reads nonzero or an abort is requested. It then enables triggering and pulses the CPU
		/// trigger, even after an abort. abortHandler must not be null here.
		/// </summary>
		public void AssertGateArmSignal(AbortHandler abortHandler)
		{
			ml_GateArmCpuRdy.Set(1);
			while ((ml_GateArmStatus.Value == 0) && (!abortHandler.abortRequested()))
			{
				Thread.Sleep(1);
				ml_GateArmCpuRdy.Set(1);
			}
			ml_GateTrigEnable.Set(1);
			ml_GateCpuTrig.Set(0);
			ml_GateCpuTrig.Set(1);
			ml_GateCpuTrig.Set(0);
		}

		/// <summary>
		/// Sets only the IQ gate enable ahead of full setup: on for internal gating, off for
		/// disabled and external gating. Other methods leave it unchanged, and the method always
		/// returns true.
		/// </summary>
		public bool EarlyConfigure(SacqGateConfig gateConfig)
		{
			switch (gateConfig.GateMethod)
			{
			case GateMethod.Disabled:
			case GateMethod.External:
				ml_IQGateEn.Set(0);
				break;
			case GateMethod.Internal:
				ml_IQGateEn.Set(1);
				break;
			}
			return true;
		}

		/// <summary>
		/// Routes the chosen gate source into the trigger muxes and sets its polarity, level and,
		/// for frame sources, period and sync. It also recomputes the glitch mask counts that
		/// FinishGateSetup writes later. Sources that need the DIF trigger do nothing when it is
		/// missing.
		/// </summary>
		public void SetGateSource(SacqGateConfig gate)
		{
			// Mask times are truncated to whole sample counts, so a time shorter than one sample
			// gives 0, which leaves that mask disabled.
			m_GateMaskHi = (uint)(gate.GateGlitchMaskHigh * ToronadoDigitalIf.SampleClockRate);
			m_GateMaskLo = (uint)(gate.GateGlitchMaskLow * ToronadoDigitalIf.SampleClockRate);
					
			switch (gate.GateSource)
			{
				case GateSource.Magnitude:
					switch (gate.TrigData)
					{
						case SacqTriggerConfig.TrigDataType.LogMag:
							ml_PreVbwTrigMode.Set(GateConsts.LogMagToMag_VideoToAux);
							ml_GateTrigMux.Set(GateConsts.MagTrig);
							break;
						case SacqTriggerConfig.TrigDataType.Phase:
							ml_PreVbwTrigMode.Set(GateConsts.LogMagToMag_PhaseToAux);
							ml_GateTrigMux.Set(GateConsts.AuxTrig);
							break;
						case SacqTriggerConfig.TrigDataType.Freq:
							ml_PreVbwTrigMode.Set(GateConsts.LogMagToMag_FreqToAux);
							ml_GateTrigMux.Set(GateConsts.AuxTrig);
							break;
						case SacqTriggerConfig.TrigDataType.Video:
							ml_PreVbwTrigMode.Set(GateConsts.LogMagToMag_VideoToAux);
							ml_GateTrigMux.Set(GateConsts.AuxTrig);
							break;
						default:
							ml_PreVbwTrigMode.Set(GateConsts.AdcToMag);
							ml_GateTrigMux.Set(GateConsts.MagTrig);
							break;
					}
					// Magnitude sources invert in the gate logic for a negative slope. The
					// DIF-routed sources below invert at the DIF trigger instead and keep this
					// inversion off.
					SetTriggerPolarity(GateSlope.Negative == gate.GateSlope);
					break;
				case GateSource.ASGen:
					if (m_DifTrigger != null)
					{
						// this mux select is used throughout the hades gate trigger
						// setup and shutdown routines - since it is so wide spread,
						// we can set it here with confidence that it will always
						// be the setting expected.
						m_GateMaskHi = m_GateMaskLo = GateConsts.LineTrigGlitchCount;
						ml_GateTrigMux.Set(GateConsts.ExtTrig);
						m_ExtGateTrigMux = 5; // select AS Gen trig
						m_DifTrigger.SetGateTriggerPolarity(GateSlope.Negative == gate.GateSlope);
						SetTriggerPolarity(false);
					}
					break;
				case GateSource.External1:
					if (m_DifTrigger != null)
					{
						ml_GateTrigMux.Set(GateConsts.ExtTrig);
						m_ExtGateTrigMux = 2; // select ExtTrig2
						m_DifTrigger.SetGateTriggerPolarity(GateSlope.Negative == gate.GateSlope);
						SetTriggerPolarity(false);
						m_DifTrigger.SetExtTrigLevel(DifTrigger.ExtTrigPort.ExtTrig2, gate.GateLevel);
					}
					break;
				case GateSource.External2:
					if (m_DifTrigger != null)
					{
						ml_GateTrigMux.Set(GateConsts.ExtTrig);
						m_ExtGateTrigMux = 1; // select ExtTrig1
						m_DifTrigger.SetGateTriggerPolarity(GateSlope.Negative == gate.GateSlope);
						SetTriggerPolarity(false);
						m_DifTrigger.SetExtTrigLevel(DifTrigger.ExtTrigPort.ExtTrig1, gate.GateLevel);
					}
					break;
				case GateSource.BurstCarrier:
					if (m_BurstCarrierTrigger != null && m_DifTrigger != null)
					{
						// this mux select is used throughout the hades gate trigger
						// setup and shutdown routines - since it is so wide spread,
						// we can set it here with confidence that it will always
						// be the setting expected.
						ml_GateTrigMux.Set(GateConsts.ExtTrig);
						m_ExtGateTrigMux = 6; // select carrier power trigger
						// for CXA, the burst trigger is routed through the banana input to the MXA RF input.
						// we need to instead select the external trigger input
						string productFamily = PathModelOptions.Instance.ProductFamily;
						if (productFamily.CompareTo("CXA") ==0 || productFamily.CompareTo("CXA_m") == 0)
						{
							m_ExtGateTrigMux = 3; // Route external trigger input through debug port 4
						}
						// For burst carrier, polarity is passed as true for a positive slope. The
						// other DIF sources pass true for a negative slope.
						m_DifTrigger.SetGateTriggerPolarity(gate.GateSlope == GateSlope.Positive);
						SetTriggerPolarity(false);
						m_BurstCarrierTrigger.SetBurstCarrierTriggerDac(gate.GateLevel);
					}
					break;
				case GateSource.Frame:
					// Frame sources feed the gate from the frame bus, and the frame period is
					// split into an integer count and a 16-bit fraction.
					m_ToronadoTrigger.ml_FrameSyncSource.Set(GateConsts.FrameTrig);
					ml_GateTrigMux.Set(GateConsts.FrameTrig); // trig mux follows the frame bus in this mode
					SetTriggerPolarity(false);
					double frameLength = gate.FramePeriod * ToronadoDigitalIf.SampleClockRate;
					// convert into minus 1 counter and remainder
					int count = (int)frameLength;
					// For example, 1234.25 counts gives count 1234 and fraction 16384 (0.25 ×
					// 65536), and the frame length latch then receives count minus 1, which is
					// 1233.
					UInt16 fraction = (UInt16)((frameLength - count) * 65536);
					// Negative periods give zero. Periods of 2^24 counts or more clamp to
					// 0x00FFFFFF with the largest fraction.
					if (frameLength < 0.0)
					{
						count = 0;
						fraction = 0;
					}
					else if (frameLength >= (16777216))
					{
						count = 0x00FFFFFF; // one less than max
						fraction = UInt16.MaxValue;
					}
					// Counts of 0 or 1 both write 0, so the minus-one value never goes negative.
					ml_FrameLength.Set((count > 1) ? (uint)(count - 1) : 0);
					ml_FrameFraction.Set(fraction);
					// All sync mode choices below are skipped when the DIF trigger peer is
					// missing, which leaves the frame sync state as it was.
					if (m_DifTrigger != null)
					{
						switch (gate.FrameSyncMode)
						{
						case PeriodTrigSyncSource.External1:
							m_ExtGateTrigMux = 2; // select ExtTrig2
							m_DifTrigger.SetGateTriggerPolarity(GateSlope.Negative == gate.GateSlope);
							m_ToronadoTrigger.ml_FrameSyncInvert.Set(0); // don't invert - will do it with the trigger itself
							m_DifTrigger.SetExtTrigLevel(DifTrigger.ExtTrigPort.ExtTrig2, gate.GateLevel);
							m_ToronadoTrigger.SetFrameSyncGlitchMasks(gate.FrameGlitchMaskLow, gate.FrameGlitchMaskHigh);
							m_FrameSyncEnabled = true;
							break;
						case PeriodTrigSyncSource.External2:
							m_ExtGateTrigMux = 1; // select ExtTrig1
							m_DifTrigger.SetGateTriggerPolarity(GateSlope.Negative == gate.GateSlope);
							m_ToronadoTrigger.ml_FrameSyncInvert.Set(0); // don't invert - will do it with the trigger itself
							m_DifTrigger.SetExtTrigLevel(DifTrigger.ExtTrigPort.ExtTrig1, gate.GateLevel);
							m_ToronadoTrigger.SetFrameSyncGlitchMasks(gate.FrameGlitchMaskLow, gate.FrameGlitchMaskHigh);
							m_FrameSyncEnabled = true;
							break;
						case PeriodTrigSyncSource.BurstCarrier:
							if (m_BurstCarrierTrigger != null)
							{
								m_ExtGateTrigMux = 6; // select carrier power trigger
								// for CXA, the burst trigger is routed through the banana input to the MXA RF input.
								// we need to instead select the external trigger input
								string frameProductFamily = PathModelOptions.Instance.ProductFamily;
								if (frameProductFamily.CompareTo("CXA") == 0 || frameProductFamily.CompareTo("CXA_m") == 0)
								{
									m_ExtGateTrigMux = 3; // Route external trigger input through debug port 4
								}
								m_DifTrigger.SetGateTriggerPolarity(gate.GateSlope == GateSlope.Positive);
								m_ToronadoTrigger.ml_FrameSyncInvert.Set(0); // don't invert - will do it with the trigger itself
								m_BurstCarrierTrigger.SetBurstCarrierTriggerDac(gate.GateLevel);
								m_ToronadoTrigger.SetFrameSyncGlitchMasks(gate.FrameGlitchMaskLow, gate.FrameGlitchMaskHigh);
								m_FrameSyncEnabled = true;
							}
							break;
						case PeriodTrigSyncSource.Magnitude:
							switch (gate.TrigData)
							{
							case SacqTriggerConfig.TrigDataType.LogMag:
								ml_PreVbwTrigMode.Set(GateConsts.LogMagToMag_VideoToAux);
								m_ToronadoTrigger.ml_FrameSyncSource.Set(GateConsts.MagTrig);
								break;
							case SacqTriggerConfig.TrigDataType.Phase:
								ml_PreVbwTrigMode.Set(GateConsts.LogMagToMag_PhaseToAux);
								m_ToronadoTrigger.ml_FrameSyncSource.Set(GateConsts.AuxTrig);
								break;
							case SacqTriggerConfig.TrigDataType.Freq:
								ml_PreVbwTrigMode.Set(GateConsts.LogMagToMag_FreqToAux);
								m_ToronadoTrigger.ml_FrameSyncSource.Set(GateConsts.AuxTrig);
								break;
							case SacqTriggerConfig.TrigDataType.Video:
								ml_PreVbwTrigMode.Set(GateConsts.LogMagToMag_VideoToAux);
								m_ToronadoTrigger.ml_FrameSyncSource.Set(GateConsts.AuxTrig);
								break;
							default:
								ml_PreVbwTrigMode.Set(GateConsts.AdcToMag);
								m_ToronadoTrigger.ml_FrameSyncSource.Set(GateConsts.MagTrig);
								break;
							}
							m_ToronadoTrigger.SetFrameSyncGlitchMasks(gate.FrameGlitchMaskLow, gate.FrameGlitchMaskHigh);
							m_FrameSyncEnabled = true;
							if (GateSlope.Negative == gate.GateSlope)
							{
								m_ToronadoTrigger.ml_FrameSyncInvert.Set(1);
							}
							else
							{
								m_ToronadoTrigger.ml_FrameSyncInvert.Set(0);
							}
							break;
							//LimitsTest's SA paths are a 'toronado gate' derived class that simply extends the gate to add the extra frame triggers
							//TrigMux2 gets huge - the limits test paths need TrigMux2 but do not instance it.
							//we issue this 'special case' routing blindly rather than have LimitsPath instance TrigMux2.
						case PeriodTrigSyncSource.LimScalerTrig0:
						case PeriodTrigSyncSource.LimScalerTrig1:
						case PeriodTrigSyncSource.LimScalerTrig2:
						case PeriodTrigSyncSource.LimScalerTrig3:
						case PeriodTrigSyncSource.LimScalerTrig4:
						case PeriodTrigSyncSource.LimScalerTrig5:
						case PeriodTrigSyncSource.LimScalerTrig6:
						case PeriodTrigSyncSource.LimScalerTrig7:
							// The limit-scaler index, 0 to 7, is its offset from LimScalerTrig0 in
							// the enum, so those members must stay contiguous. It takes effect
							// only when the DIF trigger is a DifTriggerLite.
							int trigMux = gate.FrameSyncMode - PeriodTrigSyncSource.LimScalerTrig0;
							DifTriggerLite difTriggerLite = m_DifTrigger as DifTriggerLite;
							if (difTriggerLite != null)
							{
                                // this mux select is used throughout the hades gate trigger
                                // setup and shutdown routines - since it is so wide spread,
                                // we can set it here with confidence that it will always
                                // be the setting expected.
                                ml_GateTrigMux.Set(GateConsts.ExtTrig);
                                m_ExtGateTrigMux = 4;  // index 3 is not expected to be used externally so index 4 should be adequate for all cases (global scope)

                                m_DifTrigger.SetGateTriggerPolarity(GateSlope.Negative == gate.GateSlope);
								m_ToronadoTrigger.ml_FrameSyncInvert.Set(0); // don't invert - will do it with the trigger itself
								SetTriggerPolarity(false);
								m_DifTrigger.SetExtTrigLevel(DifTrigger.ExtTrigPort.ExtTrig2, gate.GateLevel);
								m_ToronadoTrigger.SetFrameSyncGlitchMasks(gate.FrameGlitchMaskLow, gate.FrameGlitchMaskHigh);
								m_FrameSyncEnabled = true;
								difTriggerLite.SetGateTrigMux((byte)(trigMux));
							}
							break;
						// Without sync, the frame trigger offset uses the count rounded by the
						// fraction: 1234 with fraction 16384, or 1235 when the fraction is 32768
						// or more.
						case PeriodTrigSyncSource.None:
						default:
							// Disable frame sync if it was ever enabled.
							m_ToronadoTrigger.SetFrameSyncGlitchMasks(0, 0);
							m_FrameSyncEnabled = false;
							m_ToronadoTrigger.ml_FrameSyncInvert.Set(0);

							//PR-5.07fa-105181
							//Applied Timing Change to support 316 BSS
							m_ToronadoTrigger.SetFrameTriggerOffset(gate.FrameTrigOffset, gate.FramePeriod,
								(count + ((fraction < 32768) ? 0 : 1)));
							break;
						}
					}
					break;
				case GateSource.CpuControl:
					ml_GateTrigMux.Set(GateConsts.FreeRun);
					SetTriggerPolarity(false);
					break;
				case GateSource.DebugPortJ3j4:
				case GateSource.DebugPortJ3:
				case GateSource.DebugPortJ2:
				case GateSource.DebugPortJ1:
				case GateSource.DebugPortJ0:
				case GateSource.BlockingTrigInDPort4:
				case GateSource.BlockingTrigInDPort3:
				case GateSource.WBBurstTrig:
					// The DIF mux index is the source's offset from DebugPortJ3j4, so these enum
					// members must stay contiguous in this order. Nothing is set unless the DIF
					// trigger is a DifTriggerLite.
					int trigMuxVal = gate.GateSource - GateSource.DebugPortJ3j4;
					DifTriggerLite difTriggerLiteVal = m_DifTrigger as DifTriggerLite;
					if (difTriggerLiteVal != null)
					{
                        // this mux select is used throughout the hades gate trigger
                        // setup and shutdown routines - since it is so wide spread,
                        // we can set it here with confidence that it will always
                        // be the setting expected.
                        ml_GateTrigMux.Set(GateConsts.ExtTrig);
                        m_ExtGateTrigMux = 4;  // index 3 is not expected to be used externally so index 4 should be adequate for all cases (global scope)

                        m_DifTrigger.SetGateTriggerPolarity(GateSlope.Negative == gate.GateSlope);
						SetTriggerPolarity(false);
						difTriggerLiteVal.SetGateTrigMux((byte)(trigMuxVal));
					}
					break;
				default:
					// Any other source selects the Disabled trigger mux with no inversion.
					ml_GateTrigMux.Set(GateConsts.Disabled);
					SetTriggerPolarity(false);
					break;
			}
		}

		/// <summary>
		/// Discards buckets by running one CPU-triggered gate long enough to cover them, then
		/// restores the configured source and gate length and re-arms. The caller's GateSource is
		/// changed temporarily and restored before return.
		/// </summary>
		public void FillUpDiscardedBucketsWithCPUGateTrigger(SacqBucketConfig config, AbortHandler abortHandler)
		{
			GateSource internalGateSource = config.GateConfig.GateSource;
			// For example, 4 discard buckets of 500 counts give a 2000-count gate. The wait below
			// is 2000 / SampleClockRate, which is 20 µs at 100 MHz.
			UInt64 internalGateLength = (uint)(config.DiscardBuckets *
				(int)config.BucketLengthCount);
			UInt64 origGateLength = ml_GateLength.Value;

			// With the source set to Disabled, SetGateSource selects the Disabled trigger mux, so
			// the gate is started by the CPU trigger pulse below.
			config.GateConfig.GateSource = GateSource.Disabled;
			ml_GateLength.Set(internalGateLength);
			SetGateSource(config.GateConfig);
			EnableGate(config.GateConfig, abortHandler);

			ml_GateArmCpuRdy.Set(1);
			ml_GateTrigEnable.Set(1);
			ml_GateCpuTrig.Set(0);
			ml_GateCpuTrig.Set(1);
			ml_GateCpuTrig.Set(0);
			ml_GateTrigEnable.Set(0);

			double waitTime = config.DiscardBuckets * config.BucketLengthCount / ToronadoDigitalIf.SampleClockRate;
			// The wait lets the discard gate run out before the original length and source are
			// restored.
			SystemTimer.Tarry(waitTime);

			config.GateConfig.GateSource = internalGateSource;
			ml_GateLength.Set(origGateLength);

			SetGateSource(config.GateConfig);
			EnableGate(config.GateConfig, abortHandler);
		}
		#endregion // LogicalHardware Overrides

		/// <summary>
		/// Asks the driver to wait for the given interrupt bit and blocks until the request
		/// completes or the abort event is signalled. It returns true for simulated hardware,
		/// immediate success or a wait result of 0, and false on abort, cancellation or a failed
		/// call. The abort event is released whenever an abort handler was given.
		/// </summary>
		private bool VerifyInterruptBit(uint whichBit, AbortHandler abortHandler)
		{
			if (m_GateSession != null)
			{
				IOResult oResult = null;
				try
				{
					uint response = 0;
					bool cancelled = false;
					List<WaitHandle> waitHandleList = new List<WaitHandle>();
					if (abortHandler != null)
					{
						// getAbortEvent can report that cancellation is already pending; in that
						// case no request is sent.
						waitHandleList.Add(abortHandler.getAbortEvent(ref cancelled));
					}
					if (cancelled)
					{
						// If the 'A' key is hit, then we are in an error state. Break out
						// to allow Cov to try again.
						return false;
					}

					uint waitForID = whichBit;

					// Sends the bit number as input with a response word as output. A pending
					// request is then waited on with no timeout (-1), alongside the abort event.
					oResult = m_GateSession.BeginControl(
						0x226014u,
						new SafePinnedObject(waitForID, 0, 0),
						new SafePinnedObject(response, 0, 0));
					if (oResult.IOPending)
					{
						int waitStatus = m_GateSession.EndIO(oResult, waitHandleList, -1);
						// A wait result of 0 counts as completion. A result of 1, or any other
						// value, cancels the pending request and returns false.
						switch (waitStatus)
						{
							case 0:
								break;
							case 1:
								//response == M_KEYREQUEST, cancel the call
								{
									bool ok = m_GateSession.CancelIO();
									if (!ok)
									{
										int err = m_GateSession.GetLastError();
										System.Diagnostics.Debug.WriteLine("CancelIo failed with error: {0}", err);
									}
									return false;
								}
							default:
								//Resolves the aborted tests state
								{
									bool ok = m_GateSession.CancelIO();
									return false;
								}
						}
					}
					else
					{
						// A request that neither pends nor completes synchronously is logged and
						// treated as a failure.
						if (!oResult.CompletedSynchronously)
						{
							System.Diagnostics.Debug.WriteLine("INTERRUPT_SIGNAL error: " + oResult.ErrorCode);
							return false;
						}
					}
				}
				finally
				{
					if (abortHandler != null)
					{
						abortHandler.releaseAbortEvent();
					}
				}
			}
			// return ok
			return true;
		}

		/// <summary>
		/// Enabling qualification also selects qualify mux 4; disabling it leaves the mux as it
		/// was.
		/// </summary>
		private void SetupGateQualification(bool qualify)
		{
			if (qualify)
			{
				ml_GateQualifyMux.Set(4);
				ml_GateEnableQualified.Set(1);
			}
			else
			{
				ml_GateEnableQualified.Set(0);
			}
		}

		/// <summary>
		/// Disarms the gate: no sweep gating, Disabled trigger mux, all VBW gate enables off, and a
		/// Disarmed mode so EnableGate and VerifyGateEnd become no-ops. Trigger enable, CPU stop
		/// and delay are left as they were.
		/// </summary>
		private void DisableGate()
		{
			ml_SweepGateSweep.Set(0);
			ml_GateTrigMux.Set(GateConsts.Disabled);
			ml_bvwCtl_vbwGateEn0.Set(0);
			ml_bvwCtl_vbwGateEn1.Set(0);
			ml_bvwCtl_vbwGateEn0_2.Set(0);
			ml_bvwCtl_vbwGateEn1_2.Set(0);
			m_GateMode = GateConsts.Disarmed;
		}

		/// <summary>
		/// Writes the delay rounded up to an even sample count, so 7 becomes 8, while
		/// UInt32.MaxValue, which is odd, steps down to 4294967294. Glitch masks from SetGateSource
		/// are written and enabled only when nonzero, and CPU stop is released last.
		/// </summary>
		private void FinishGateSetup(SacqGateConfig gate)
		{
			uint delay = (uint)(Math.Ceiling(gate.GateDelay * ToronadoDigitalIf.SampleClockRate));
			if ((delay % 2) != 0)
			{
				if (delay < UInt32.MaxValue)
				{
					delay++;
				}
				else
				{
					delay--;
				}
			}
			if (delay > GateConsts.MaxGateDelay)
			{
				delay = GateConsts.MaxGateDelay;
			}
			ml_GateDelay.Set(delay);
			if (m_GateMaskHi != 0)
			{
				ml_GateMaskHi.Set(m_GateMaskHi);
				ml_GateMaskHiEnable.Set(1);
			}
			else
			{
				ml_GateMaskHiEnable.Set(0);
			}
			if (m_GateMaskLo != 0)
			{
				ml_GateMaskLo.Set(m_GateMaskLo);
				ml_GateMaskLoEnable.Set(1);
			}
			else
			{
				ml_GateMaskLoEnable.Set(0);
			}
			ml_GateCpuStop.Set(0);
		}

		/// <summary>
		/// Maps the flag to the gate logic's trigger inversion bit. DIF-routed sources pass false
		/// and handle polarity at the DIF trigger instead.
		/// </summary>
		private void SetTriggerPolarity(bool invert)
		{
			if (invert)
			{
				ml_GateTrigInvert.Set(1);
			}
			else
			{
				ml_GateTrigInvert.Set(0);
			}
		}
	}
}
