using System;
using System.Collections.Generic;
using System.Threading;

using PelraRel.Physics;
using PelraRel.Physics.Timing;

using HwMgr;
using HwMgr.NativeWrapper;

namespace HADS.SigAcq
{
	/// <summary>
	/// The digital IF "super trigger": times the sweep (sweep and bucket lengths, pre- and
	/// post-trigger delays), selects the sweep trigger source and its slope, holdoff and glitch
	/// masks, runs the frame timer, and arms and verifies the trigger through the trigger
	/// driver's interrupts. Sources outside the digital IF (external inputs, burst, line, card
	/// cage and PXI lines) are routed to it by the DifTrigger.
	/// </summary>
	public class ToronadoTrigger : LogicalMeasHW, IDisposable
	{
		/// <summary>
		/// Sweep timing, all in sample clocks. Written to the trigger FPGA by SetupTiming.
		/// </summary>
		public class TimingConfig
		{
			public ulong SweepLength;
			public uint BucketLength;
			public uint CompLagDelay;
			public uint CompLeadDelay;
			public uint PostSweepCapture;
			public uint VariableFirstBucketLength;
			public uint PreTriggerDelay;
			public uint PostTriggerDelay;
			public uint FirstBucketOdd;

			public TimingConfig()
			{
				Reset();
			}

			public void Reset()
			{
				SweepLength = 0;
				BucketLength = 0;
				CompLagDelay = 0;
				CompLeadDelay = 0;
				PostSweepCapture = 0;
				VariableFirstBucketLength = 0;
				PreTriggerDelay = 0;
				PostTriggerDelay = 0;
				FirstBucketOdd = 0;
			}

			public TimingConfig Clone()
			{
				return (TimingConfig)MemberwiseClone();
			}
		}

		/// <summary>
		/// Trigger mux codes. They share the code space of the gate trigger mux (ToronadoGate's
		/// GateConsts), since both select from the same trigger bus; the frame sync source uses
		/// the same codes.
		/// </summary>
		private class TrigConsts
		{
			public const uint MagTrig = 0;
			public const uint AuxTrig = 1;
			public const uint FrameTrig = 2;
			public const uint ExtTrig = 3;
			public const uint ASG = 4;
			public const uint FreeRun = 5;
			public const uint TVTrigger = 6;
			public const uint Disabled = 15;

			public const uint AdcToMag = 0;
			public const uint LogMagToMag_PhaseToAux = 1;
			public const uint LogMagToMag_FreqToAux = 2;
			public const uint LogMagToMag_VideoToAux = 3;

			// Holdoff, glitch mask and frame counters are 24 bits wide, as the gate's.
			public const uint MaxCount24 = 0x0FFFFFF;
			public const double FrameCountRange = 16777216.0;

			// Interrupt bits of the trigger driver (IOSession control code 0x226014 plus the bit).
			public const uint SweepBeginInterrupt = 0x1;
			public const uint SweepEndInterrupt = 0x4;
			public const uint InterruptControlCode = 0x226014u;
		}

		public string DriverName;
		public string DifTriggerName;

		public Latch ml_SweepTrigMux;
		public Latch ml_SweepTrigInvert;
		public Latch ml_SweepTrigEnable;
		public Latch ml_SweepCpuTrig;
		public Latch ml_SweepCpuStop;
		public Latch ml_PreVbwTrigMode;

		public Latch ml_TrigHoldoff;
		public Latch ml_TrigMaskHi;
		public Latch ml_TrigMaskHiEnable;
		public Latch ml_TrigMaskLo;
		public Latch ml_TrigMaskLoEnable;

		public Latch ml_MagTrgHiLvl;
		public Latch ml_MagTrgLoLvl;
		public Latch ml_AuxTrgHiLvl;
		public Latch ml_AuxTrgLoLvl;

		public Latch ml_SweepLength;
		public Latch ml_BucketLength;
		public Latch ml_CompLagDelay;
		public Latch ml_CompLeadDelay;
		public Latch ml_PostSweepCapture;
		public Latch ml_VarFirstBucketLength;
		public Latch ml_FirstBucketOdd;
		public Latch ml_PreTrigDelay;
		public Latch ml_PostTrigDelay;

		public Latch ml_FrameSyncSource;
		public Latch ml_FrameSyncInvert;
		public Latch ml_FrameSyncEnable;
		public Latch ml_FrameSyncMaskHi;
		public Latch ml_FrameSyncMaskHiEnable;
		public Latch ml_FrameSyncMaskLo;
		public Latch ml_FrameSyncMaskLoEnable;
		public Latch ml_FrameLength;
		public Latch ml_FrameFraction;
		public Latch ml_FrameOffset;

		public Latch ml_TrigValid;

		/// <summary>
		/// Capture buffer trigger address, buffer base and DMA start address, used when the
		/// pre-trigger start of a capture is set after the trigger (SetCaptureStartAddress).
		/// </summary>
		public Latch ml_CaptureTrigAddress;
		public Latch ml_CaptureBase;
		public Latch ml_CaptureStartAddress;
		public Latch ml_CaptureChannel;

		/// <summary>
		/// Magnitude trigger hysteresis in magnitude trigger level codes (the 16-bit level that
		/// EnableGate and ArmTrigger write). Set by the hardware description; 16 codes is the
		/// value chosen when none is given.
		/// </summary>
		public uint MagnitudeTriggerHysteresis = 16;

		/// <summary>
		/// Synchronizer latency of a trigger routed into the digital IF from outside it, and the
		/// extra latency of triggers that come over a card cage or PXI bus line, in sample clocks.
		/// Chosen values (two- and four-stage synchronizers); the description may override them.
		/// </summary>
		public uint ExternalTriggerSyncCount = 2;
		public uint BusTriggerSyncCount = 4;

		/// <summary>
		/// Master/slave trigger delays in seconds (post-trigger delay the master applies so that
		/// master and slave start together, and the narrow and wide band trigger delays of the
		/// pair). Zero unless the hardware description gives them.
		/// </summary>
		public double MasterSlavePostTriggerDelay = 0.0;
		public double MasterSlaveTriggerDelayNarrow = 0.0;
		public double MasterSlaveTriggerDelayWide = 0.0;

		/// <summary>
		/// Longest pre-trigger the capture hardware keeps, in sample clocks (24-bit counter).
		/// </summary>
		public uint MaxPreTriggerCount = TrigConsts.MaxCount24;

		private IOSession m_TriggerSession;
		private DifTrigger m_DifTrigger;
		private TimingConfig m_Timing;
		private TriggerSource m_TriggerType;
		private uint m_TrigMux;
		private bool m_IsTriggerExternal;
		private bool m_FrameSyncEnabled;
		private double m_AutoTriggerTime;
		private int m_SixtyFourByteBoundaryAlignment;
		private bool m_disposed = false;

		public ToronadoTrigger()
		{
			m_TriggerSession = null;
			m_DifTrigger = null;
			m_Timing = new TimingConfig();
			m_TriggerType = TriggerSource.Free;
			m_TrigMux = TrigConsts.Disabled;
			m_IsTriggerExternal = false;
			m_FrameSyncEnabled = false;
			m_AutoTriggerTime = 0.0;
			m_SixtyFourByteBoundaryAlignment = 0;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!m_disposed)
			{
				if (disposing)
				{
					if (m_TriggerSession != null)
					{
						m_TriggerSession.Dispose();
						m_TriggerSession = null;
					}
				}
				m_disposed = true;
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// True when the trigger driver session is open; simulated hardware has none.
		/// </summary>
		public bool ValidHardware
		{
			get { return (m_TriggerSession != null); }
		}

		/// <summary>
		/// True when the current sweep trigger comes into the digital IF from outside it (routed
		/// by the DifTrigger), which is when the fractional trigger interpolator applies.
		/// </summary>
		public bool IsTriggerExternalToToronado
		{
			get { return m_IsTriggerExternal; }
		}

		/// <summary>
		/// Points (per channel) between the 64-byte aligned DMA start address and the first
		/// pre-trigger point, set by SetCaptureStartAddress.
		/// </summary>
		public int SixtFourByteBoundaryAlignment
		{
			get { return m_SixtyFourByteBoundaryAlignment; }
			set { m_SixtyFourByteBoundaryAlignment = value; }
		}

		public double DelayMin
		{
			get { return -(double)MaxPreTriggerCount / ToronadoDigitalIf.SampleClockRate; }
		}

		public double DelayMax
		{
			get { return uint.MaxValue / ToronadoDigitalIf.SampleClockRate; }
		}

		public double HoldoffMin
		{
			get { return 0.0; }
		}

		public double HoldoffMax
		{
			get { return TrigConsts.MaxCount24 / ToronadoDigitalIf.SampleClockRate; }
		}

		public double GlitchMaskMin
		{
			get { return 0.0; }
		}

		public double GlitchMaskMax
		{
			get { return TrigConsts.MaxCount24 / ToronadoDigitalIf.SampleClockRate; }
		}

		/// <summary>
		/// The frame length register holds the count minus one, so the shortest period is two
		/// clocks and the longest the full 24-bit count.
		/// </summary>
		public double PeriodMin
		{
			get { return 2.0 / ToronadoDigitalIf.SampleClockRate; }
		}

		public double PeriodMax
		{
			get { return TrigConsts.FrameCountRange / ToronadoDigitalIf.SampleClockRate; }
		}

		public double OffsetMin
		{
			get { return 0.0; }
		}

		public double OffsetMax
		{
			get { return PeriodMax; }
		}

		/// <summary>
		/// External trigger level range in volts: the DifTrigger level DAC spans -5 V to +5 V.
		/// </summary>
		public double ExtLevelMin
		{
			get { return -5.0; }
		}

		public double ExtLevelMax
		{
			get { return 5.0; }
		}

		/// <summary>
		/// RF burst (analog IF burst carrier) trigger level range in dBm; chosen values.
		/// </summary>
		public double RFBurstLevelMin
		{
			get { return -70.0; }
		}

		public double RFBurstLevelMax
		{
			get { return 10.0; }
		}

		/// <summary>
		/// Video (magnitude) trigger level range in dBm; chosen values.
		/// </summary>
		public double LevelMin
		{
			get { return -170.0; }
		}

		public double LevelMax
		{
			get { return 30.0; }
		}

		#endregion

		#region LogicalHardware Overrides

		public override void Bind(HardwareManager hwMgr)
		{
			m_DifTrigger = hwMgr.GetHardware(DifTriggerName ?? "DifTrigger") as DifTrigger;

			ml_SweepTrigMux.Bind(hwMgr);
			ml_SweepTrigInvert.Bind(hwMgr);
			ml_SweepTrigEnable.Bind(hwMgr);
			ml_SweepCpuTrig.Bind(hwMgr);
			ml_SweepCpuStop.Bind(hwMgr);
			ml_PreVbwTrigMode.Bind(hwMgr);

			ml_TrigHoldoff.Bind(hwMgr);
			ml_TrigMaskHi.Bind(hwMgr);
			ml_TrigMaskHiEnable.Bind(hwMgr);
			ml_TrigMaskLo.Bind(hwMgr);
			ml_TrigMaskLoEnable.Bind(hwMgr);

			ml_MagTrgHiLvl.Bind(hwMgr);
			ml_MagTrgLoLvl.Bind(hwMgr);
			ml_AuxTrgHiLvl.Bind(hwMgr);
			ml_AuxTrgLoLvl.Bind(hwMgr);

			ml_SweepLength.Bind(hwMgr);
			ml_BucketLength.Bind(hwMgr);
			ml_CompLagDelay.Bind(hwMgr);
			ml_CompLeadDelay.Bind(hwMgr);
			ml_PostSweepCapture.Bind(hwMgr);
			ml_VarFirstBucketLength.Bind(hwMgr);
			ml_FirstBucketOdd.Bind(hwMgr);
			ml_PreTrigDelay.Bind(hwMgr);
			ml_PostTrigDelay.Bind(hwMgr);

			ml_FrameSyncSource.Bind(hwMgr);
			ml_FrameSyncInvert.Bind(hwMgr);
			ml_FrameSyncEnable.Bind(hwMgr);
			ml_FrameSyncMaskHi.Bind(hwMgr);
			ml_FrameSyncMaskHiEnable.Bind(hwMgr);
			ml_FrameSyncMaskLo.Bind(hwMgr);
			ml_FrameSyncMaskLoEnable.Bind(hwMgr);
			ml_FrameLength.Bind(hwMgr);
			ml_FrameFraction.Bind(hwMgr);
			ml_FrameOffset.Bind(hwMgr);

			ml_TrigValid.Bind(hwMgr);

			ml_CaptureTrigAddress.Bind(hwMgr);
			ml_CaptureBase.Bind(hwMgr);
			ml_CaptureStartAddress.Bind(hwMgr);
			ml_CaptureChannel.Bind(hwMgr);

			m_TriggerSession = null;
			DriverName += HardwareSuffix;
			if (!SimulatedHardware)
			{
				// A session that cannot be opened leaves ValidHardware false.
				try
				{
					m_TriggerSession = new IOSession(DriverName);
				}
				catch
				{
					m_TriggerSession = null;
				}
			}
		}

		public override void Init()
		{
			DisarmTrigger();
			m_Timing.Reset();
			m_TrigMux = TrigConsts.Disabled;
			ml_SweepTrigMux.Set(m_TrigMux);
			ml_SweepTrigInvert.Set(0);
			ml_TrigHoldoff.Set(0);
			ml_TrigMaskHiEnable.Set(0);
			ml_TrigMaskLoEnable.Set(0);
			ml_PreTrigDelay.Set(0);
			ml_PostTrigDelay.Set(0);
			DisableFrameSync();
			ml_FrameOffset.Set(0);
			m_IsTriggerExternal = false;
			m_SixtyFourByteBoundaryAlignment = 0;
		}

		#endregion

		#region Trigger timing and setup

		/// <summary>
		/// Writes the sweep timing to the trigger FPGA. A sweep of no length cannot run, and
		/// pre- and post-trigger delays exclude each other.
		/// </summary>
		public bool SetupTiming(TimingConfig timing)
		{
			if ((timing == null) || (timing.SweepLength == 0) ||
				((timing.PreTriggerDelay != 0) && (timing.PostTriggerDelay != 0)))
			{
				return false;
			}

			m_Timing = timing.Clone();

			ml_SweepLength.Set(timing.SweepLength);
			ml_BucketLength.Set(timing.BucketLength);
			ml_CompLagDelay.Set(timing.CompLagDelay);
			ml_CompLeadDelay.Set(timing.CompLeadDelay);
			ml_PostSweepCapture.Set(timing.PostSweepCapture);
			ml_VarFirstBucketLength.Set(timing.VariableFirstBucketLength);
			ml_FirstBucketOdd.Set(timing.FirstBucketOdd);
			ml_PreTrigDelay.Set((timing.PreTriggerDelay > MaxPreTriggerCount) ? MaxPreTriggerCount : timing.PreTriggerDelay);
			ml_PostTrigDelay.Set(timing.PostTriggerDelay);
			return true;
		}

		/// <summary>
		/// Selects the sweep trigger source with its slope, holdoff and glitch masks, and the frame
		/// timer for frame triggers. Levels are written when the trigger is armed, since the video
		/// scaling is known only then.
		/// </summary>
		public bool SetupTrigger(SacqTriggerConfig trigger, AbortHandler abortHandler)
		{
			bool rv = true;
			bool invert = trigger.TriggerSlopeInvert;

			DisarmTrigger();
			m_TriggerType = trigger.TriggerType;
			m_IsTriggerExternal = false;
			m_AutoTriggerTime = trigger.AutoTrigger;

			switch (trigger.TriggerType)
			{
				case TriggerSource.Free:
				case TriggerSource.Get:
					// Free run, and software (bus) triggers, start on the CPU trigger given when
					// the trigger is armed.
					m_TrigMux = TrigConsts.FreeRun;
					invert = false;
					break;

				case TriggerSource.Video:
				case TriggerSource.LogMag:
				case TriggerSource.Adc:
				case TriggerSource.Phase:
				case TriggerSource.Freq:
					m_TrigMux = SelectMagnitudeSource(TrigDataOf(trigger));
					break;

				case TriggerSource.TV:
					m_TrigMux = TrigConsts.TVTrigger;
					break;

				case TriggerSource.ASG:
					m_TrigMux = TrigConsts.ASG;
					break;

				case TriggerSource.Frame:
				case TriggerSource.Period:
					m_TrigMux = TrigConsts.FrameTrig;
					rv = SetupFrame(trigger);
					// The frame pulse has no slope of its own; a sync slope goes to the frame
					// sync inversion.
					invert = false;
					break;

				case TriggerSource.Off:
					m_TrigMux = TrigConsts.Disabled;
					invert = false;
					break;

				case TriggerSource.Line:
					// The DifTrigger's own setup has no line source (it uses its line trigger for
					// its free run), so the line trigger is selected on its sweep mux here.
					m_TrigMux = TrigConsts.ExtTrig;
					m_IsTriggerExternal = true;
					invert = false;
					if (m_DifTrigger != null)
					{
						m_DifTrigger.SetSweepTrigMux((ushort)DifTrigger.DifTrigMux.LineTrig);
						m_DifTrigger.SetSweepTriggerPolarity(trigger.TriggerSlopeInvert);
						m_DifTrigger.SetSweepTrigQualMux(0);
						m_DifTrigger.SetSweepTrigQualInv(0);
						m_DifTrigger.SetSweepArmMux((ushort)(trigger.UseSettled ? DifTrigger.DifTrigMux.Settled : DifTrigger.DifTrigMux.Off));
						m_DifTrigger.SetSweepArmInv(0);
					}
					else
					{
						rv = false;
					}
					break;

				default:
					// Every other source enters from outside the digital IF through the DifTrigger,
					// which also applies its level and slope.
					m_TrigMux = TrigConsts.ExtTrig;
					m_IsTriggerExternal = true;
					invert = false;
					if (m_DifTrigger != null)
					{
						rv = m_DifTrigger.SetupTrigger(trigger);
					}
					else
					{
						rv = false;
					}
					break;
			}

			ml_SweepTrigMux.Set(m_TrigMux);
			ml_SweepTrigInvert.Set(invert ? 1u : 0u);

			ReloadTriggerHoldoff(trigger.TriggerHoldoff);

			uint maskHi = SecondsToCount(trigger.GlitchMaskHigh);
			uint maskLo = SecondsToCount(trigger.GlitchMaskLow);
			SetMask(ml_TrigMaskHi, ml_TrigMaskHiEnable, maskHi);
			SetMask(ml_TrigMaskLo, ml_TrigMaskLoEnable, maskLo);

			return rv;
		}

		/// <summary>
		/// Writes the trigger levels, enables the frame sync when used, and arms the sweep
		/// trigger. Free run and software triggers are given their CPU trigger here.
		/// </summary>
		public bool ArmTrigger(SacqTriggerConfig trigger, AbortHandler abortHandler)
		{
			if (abortHandler != null && abortHandler.abortRequested())
			{
				return false;
			}

			trigger.SignalWaitingToArmTriggerState(true);

			if ((m_TrigMux == TrigConsts.MagTrig) || (m_TrigMux == TrigConsts.AuxTrig))
			{
				SetMagnitudeLevel(m_TrigMux, trigger.TriggerLevel, trigger.VideoScale, trigger.VideoOffset, trigger.TriggerSlopeInvert);
			}
			else if ((m_TrigMux == TrigConsts.FrameTrig) && m_FrameSyncEnabled && (trigger.FrameSyncMode == PeriodTrigSyncSource.Video))
			{
				SetMagnitudeLevel(TrigDataOf(trigger) == SacqTriggerConfig.TrigDataType.LogMag ? TrigConsts.MagTrig : TrigConsts.AuxTrig,
					trigger.TriggerLevel, trigger.VideoScale, trigger.VideoOffset, trigger.TriggerSlopeInvert);
			}

			if (m_FrameSyncEnabled)
			{
				ml_FrameSyncEnable.Set(1);
			}

			ml_SweepCpuStop.Set(0);
			ml_SweepTrigEnable.Set(1);

			if (m_TrigMux == TrigConsts.FreeRun)
			{
				PulseCpuTrigger();
			}

			trigger.SignalWaitingToArmTriggerState(false);
			trigger.SignalWaitForTriggerState(true);
			return true;
		}

		/// <summary>
		/// Waits for the sweep to begin. With an auto trigger time the wait ends after that time
		/// with a CPU trigger, and the sweep is waited for again.
		/// </summary>
		public SacqReturnCODE VerifyTrigger(SacqTriggerConfig trigger, AbortHandler abortHandler)
		{
			SacqReturnCODE rv;
			int timeout = Timeout.Infinite;

			if (m_AutoTriggerTime > 0.0 && m_TrigMux != TrigConsts.FreeRun)
			{
				timeout = (int)Math.Ceiling(m_AutoTriggerTime * 1000.0);
			}

			rv = WaitInterrupt(TrigConsts.SweepBeginInterrupt, abortHandler, timeout);
			if (rv == SacqReturnCODE.sacqReturnTRIGGER_TIMEOUT)
			{
				// Auto trigger: force the sweep, then wait for it to begin.
				PulseCpuTrigger();
				rv = WaitInterrupt(TrigConsts.SweepBeginInterrupt, abortHandler, Timeout.Infinite);
			}

			trigger.SignalWaitForTriggerState(false);
			if (rv == SacqReturnCODE.sacqReturnOK)
			{
				trigger.SignalTriggeredState(true);
			}
			return rv;
		}

		/// <summary>
		/// For continuous capture, waits until the capture reports a valid trigger (the
		/// pre-trigger part of the buffer has been filled).
		/// </summary>
		public SacqReturnCODE VerifyTrigValid(AbortHandler abortHandler)
		{
			if (m_TriggerSession == null)
			{
				return SacqReturnCODE.sacqReturnOK;
			}

			uint valid = 0;
			ml_TrigValid.Get(ref valid);
			while (valid == 0)
			{
				if (abortHandler != null && abortHandler.abortRequested())
				{
					return SacqReturnCODE.sacqReturnABORTED;
				}
				Thread.Sleep(1);
				ml_TrigValid.Get(ref valid);
			}
			return SacqReturnCODE.sacqReturnOK;
		}

		/// <summary>
		/// Waits for the end of the sweep.
		/// </summary>
		public bool VerifySweepEnd(AbortHandler abortHandler)
		{
			return (WaitInterrupt(TrigConsts.SweepEndInterrupt, abortHandler, Timeout.Infinite) == SacqReturnCODE.sacqReturnOK);
		}

		/// <summary>
		/// Stops and disarms the sweep trigger and ends the trigger states of the acquisition.
		/// </summary>
		public bool ShutdownTrigger(SacqTriggerConfig trigger)
		{
			DisarmTrigger();
			if (trigger != null)
			{
				trigger.SignalWaitForTriggerState(false);
				trigger.SignalTriggeredState(false);
			}
			return true;
		}

		/// <summary>
		/// Writes the trigger holdoff, in seconds, as sample clocks.
		/// </summary>
		public void ReloadTriggerHoldoff(double holdoffSeconds)
		{
			ml_TrigHoldoff.Set(SecondsToCount(holdoffSeconds));
		}

		#endregion

		#region Frame timer

		public void DisableFrameSync()
		{
			m_FrameSyncEnabled = false;
			ml_FrameSyncEnable.Set(0);
			ml_FrameSyncInvert.Set(0);
			SetFrameSyncGlitchMasks(0.0, 0.0);
		}

		/// <summary>
		/// Frame sync glitch masks in seconds; a mask of zero is disabled.
		/// </summary>
		public void SetFrameSyncGlitchMasks(double maskLow, double maskHigh)
		{
			SetMask(ml_FrameSyncMaskLo, ml_FrameSyncMaskLoEnable, SecondsToCount(maskLow));
			SetMask(ml_FrameSyncMaskHi, ml_FrameSyncMaskHiEnable, SecondsToCount(maskHigh));
		}

		/// <summary>
		/// Places the frame trigger at the offset (seconds) within a period of periodCount sample
		/// clocks; offsets outside one period wrap into it.
		/// </summary>
		public void SetFrameTriggerOffset(double offset, double period, int periodCount)
		{
			long count = periodCount;
			if (count <= 0)
			{
				count = (long)Math.Round(period * ToronadoDigitalIf.SampleClockRate);
			}
			long offsetCount = (long)Math.Round(offset * ToronadoDigitalIf.SampleClockRate);
			if (count > 0)
			{
				offsetCount = ((offsetCount % count) + count) % count;
			}
			else
			{
				offsetCount = 0;
			}
			ml_FrameOffset.Set((uint)offsetCount);
		}

		private bool SetupFrame(SacqTriggerConfig trigger)
		{
			double frameLength = trigger.FramePeriod * ToronadoDigitalIf.SampleClockRate;
			int count = (int)frameLength;
			UInt16 fraction = (UInt16)((frameLength - count) * 65536);
			if (frameLength < 0.0)
			{
				count = 0;
				fraction = 0;
			}
			else if (frameLength >= TrigConsts.FrameCountRange)
			{
				count = (int)TrigConsts.MaxCount24;
				fraction = UInt16.MaxValue;
			}
			// The frame length register holds the count minus one.
			ml_FrameLength.Set((count > 1) ? (uint)(count - 1) : 0u);
			ml_FrameFraction.Set(fraction);
			SetFrameTriggerOffset(trigger.FrameTrigOffset, trigger.FramePeriod, count + ((fraction < 32768) ? 0 : 1));

			bool rv = true;
			switch (trigger.FrameSyncMode)
			{
				case PeriodTrigSyncSource.None:
					DisableFrameSync();
					break;

				case PeriodTrigSyncSource.Video:
					ml_FrameSyncSource.Set(SelectMagnitudeSource(TrigDataOf(trigger)));
					ml_FrameSyncInvert.Set(trigger.TriggerSlopeInvert ? 1u : 0u);
					SetFrameSyncGlitchMasks(trigger.FrameGlitchMaskLow, trigger.FrameGlitchMaskHigh);
					m_FrameSyncEnabled = true;
					break;

				default:
					// External, burst and bus sync sources are routed by the DifTrigger, which
					// also applies the slope; the frame sync is not inverted again here.
					ml_FrameSyncSource.Set(TrigConsts.ExtTrig);
					ml_FrameSyncInvert.Set(0);
					SetFrameSyncGlitchMasks(trigger.FrameGlitchMaskLow, trigger.FrameGlitchMaskHigh);
					m_FrameSyncEnabled = true;
					m_IsTriggerExternal = true;
					rv = (m_DifTrigger != null) && m_DifTrigger.SetupTrigger(trigger);
					break;
			}
			return rv;
		}

		#endregion

		#region Capture addressing

		/// <summary>
		/// After the trigger, starts the capture read at the first pre-trigger point: the trigger
		/// address less the pre-trigger size, moved down to a 64-byte boundary for the DMA. The
		/// points skipped by that move are kept in SixtFourByteBoundaryAlignment.
		/// </summary>
		public void SetCaptureStartAddress()
		{
			uint trigAddress = 0;
			uint baseAddress = 0;
			uint channels = 1;
			ml_CaptureTrigAddress.Get(ref trigAddress);
			ml_CaptureBase.Get(ref baseAddress);
			ml_CaptureChannel.Get(ref channels);
			if (channels == 0)
			{
				channels = 1;
			}

			// Swept buckets: one point per channel and bucket, four bytes each.
			uint preTriggerCount = m_Timing.PreTriggerDelay;
			if (m_Timing.BucketLength > 0)
			{
				preTriggerCount = (uint)((double)m_Timing.PreTriggerDelay / m_Timing.BucketLength + 0.5);
			}
			uint pointBytes = 4 * channels;
			uint preTriggerBytes = preTriggerCount * pointBytes;

			uint start = ((trigAddress - baseAddress) >= preTriggerBytes) ? (trigAddress - preTriggerBytes) : baseAddress;
			uint alignedStart = start & ~63u;
			if (alignedStart < baseAddress)
			{
				alignedStart = baseAddress;
			}
			m_SixtyFourByteBoundaryAlignment = (int)((start - alignedStart) / pointBytes);
			ml_CaptureStartAddress.Set(alignedStart);
		}

		/// <summary>
		/// Index (per channel) of the first valid point in the captured buffer. A capture read
		/// from its start address begins at the alignment points; otherwise the buffer is a ring
		/// and the first point lies the pre-trigger count before the trigger offset. RosenFell
		/// detection delivers point pairs, so with pre-trigger the odd leading point is skipped.
		/// </summary>
		public uint FirstSampleIndex(ToronadoDmaDriver.CaptureConfig config, uint triggerOffset, bool rosenFellActive)
		{
			long total = config.TotalCount;
			long first;

			if (config.PreTriggerAdjusted)
			{
				first = m_SixtyFourByteBoundaryAlignment;
			}
			else
			{
				first = triggerOffset - (long)config.PreTriggerCount;
			}

			if (rosenFellActive && config.PreTriggerCount > 0)
			{
				first += 1;
			}

			if (total > 0)
			{
				first = ((first % total) + total) % total;
			}
			else
			{
				first = 0;
			}
			return (uint)first;
		}

		#endregion

		#region Delays

		/// <summary>
		/// True for trigger sources whose timing must be corrected for the signal path delay;
		/// free run and disabled triggers have no relation to the signal.
		/// </summary>
		public static bool SystemPathDelayCompRequired(TriggerSource trigger)
		{
			switch (trigger)
			{
				case TriggerSource.Free:
				case TriggerSource.Off:
					return false;
				default:
					return true;
			}
		}

		/// <summary>
		/// The trigger hardware's share of the system delay: a trigger entering the digital IF
		/// from outside arrives late by its synchronizer latency (and bus lines by more), so the
		/// delay between trigger and signal is shorter by that much. Internal triggers add none.
		/// </summary>
		public double GetSystemDelay(TriggerSource trigger)
		{
			if (IsInternalTrigger(trigger))
			{
				return 0.0;
			}
			uint count = ExternalTriggerSyncCount;
			if (IsBusTrigger(trigger))
			{
				count += BusTriggerSyncCount;
			}
			return -(double)count / ToronadoDigitalIf.SampleClockRate;
		}

		/// <summary>
		/// The post-trigger delay a master applies so master and slaves start together; slaves
		/// (triggered over a bus line) and other sources use none.
		/// </summary>
		public double GetMasterSlavePostTriggerDelay(TriggerSource trigger)
		{
			return (trigger == TriggerSource.Free) ? MasterSlavePostTriggerDelay : 0.0;
		}

		public double GetMasterSlaveTriggerDelayNarrow(TriggerSource trigger)
		{
			return IsMasterSlaveTrigger(trigger) ? MasterSlaveTriggerDelayNarrow : 0.0;
		}

		public double GetMasterSlaveTriggerDelayWide(TriggerSource trigger)
		{
			return IsMasterSlaveTrigger(trigger) ? MasterSlaveTriggerDelayWide : 0.0;
		}

		#endregion

		#region Helpers

		private static bool IsInternalTrigger(TriggerSource trigger)
		{
			switch (trigger)
			{
				case TriggerSource.Free:
				case TriggerSource.Get:
				case TriggerSource.Video:
				case TriggerSource.LogMag:
				case TriggerSource.Adc:
				case TriggerSource.Phase:
				case TriggerSource.Freq:
				case TriggerSource.TV:
				case TriggerSource.ASG:
				case TriggerSource.Frame:
				case TriggerSource.Period:
				case TriggerSource.Off:
					return true;
				default:
					return false;
			}
		}

		private static bool IsBusTrigger(TriggerSource trigger)
		{
			return (trigger == TriggerSource.Card1) || (trigger == TriggerSource.Card2) ||
				((trigger >= TriggerSource.PxiTrig0) && (trigger <= TriggerSource.PxiTrig7));
		}

		/// <summary>
		/// A master runs free and drives its slaves over a bus line.
		/// </summary>
		private static bool IsMasterSlaveTrigger(TriggerSource trigger)
		{
			return (trigger == TriggerSource.Free) || IsBusTrigger(trigger);
		}

		private static SacqTriggerConfig.TrigDataType TrigDataOf(SacqTriggerConfig trigger)
		{
			switch (trigger.TriggerType)
			{
				case TriggerSource.LogMag:
					return SacqTriggerConfig.TrigDataType.LogMag;
				case TriggerSource.Adc:
					return SacqTriggerConfig.TrigDataType.ADC;
				case TriggerSource.Phase:
					return SacqTriggerConfig.TrigDataType.Phase;
				case TriggerSource.Freq:
					return SacqTriggerConfig.TrigDataType.Freq;
				default:
					return trigger.TrigData;
			}
		}

		/// <summary>
		/// Routes the trigger data to the magnitude or auxiliary level comparator, as the gate
		/// does, and returns the comparator's mux code.
		/// </summary>
		private uint SelectMagnitudeSource(SacqTriggerConfig.TrigDataType trigData)
		{
			switch (trigData)
			{
				case SacqTriggerConfig.TrigDataType.LogMag:
					ml_PreVbwTrigMode.Set(TrigConsts.LogMagToMag_VideoToAux);
					return TrigConsts.MagTrig;
				case SacqTriggerConfig.TrigDataType.Phase:
					ml_PreVbwTrigMode.Set(TrigConsts.LogMagToMag_PhaseToAux);
					return TrigConsts.AuxTrig;
				case SacqTriggerConfig.TrigDataType.Freq:
					ml_PreVbwTrigMode.Set(TrigConsts.LogMagToMag_FreqToAux);
					return TrigConsts.AuxTrig;
				case SacqTriggerConfig.TrigDataType.Video:
					ml_PreVbwTrigMode.Set(TrigConsts.LogMagToMag_VideoToAux);
					return TrigConsts.AuxTrig;
				default:
					ml_PreVbwTrigMode.Set(TrigConsts.AdcToMag);
					return TrigConsts.MagTrig;
			}
		}

		/// <summary>
		/// Level codes as the gate computes them, with the hysteresis below the level on a
		/// positive slope and above it on a negative one.
		/// </summary>
		private void SetMagnitudeLevel(uint comparator, double level, double videoScale, double videoOffset, bool negativeSlope)
		{
			if (videoScale == 0.0)
			{
				return;
			}
			double raw = ((level - videoOffset) / videoScale) + 0.5;
			if (raw < 0.0)
			{
				raw = 0.0;
			}
			else if (raw > UInt32.MaxValue - 32768.0)
			{
				raw = UInt32.MaxValue - 32768.0;
			}
			UInt32 high = ((UInt32)raw + 32768u) >> 16;
			UInt32 low = high;
			if (negativeSlope)
			{
				high = high + MagnitudeTriggerHysteresis;
			}
			else
			{
				low = (low > MagnitudeTriggerHysteresis) ? (low - MagnitudeTriggerHysteresis) : 0u;
			}
			if (comparator == TrigConsts.MagTrig)
			{
				ml_MagTrgHiLvl.Set(high);
				ml_MagTrgLoLvl.Set(low);
			}
			else
			{
				ml_AuxTrgHiLvl.Set(high);
				ml_AuxTrgLoLvl.Set(low);
			}
		}

		private static uint SecondsToCount(double seconds)
		{
			double count = seconds * ToronadoDigitalIf.SampleClockRate;
			if (count <= 0.0)
			{
				return 0;
			}
			if (count >= TrigConsts.MaxCount24)
			{
				return TrigConsts.MaxCount24;
			}
			return (uint)Math.Round(count);
		}

		private static void SetMask(Latch mask, Latch enable, uint count)
		{
			if (count != 0)
			{
				mask.Set(count);
				enable.Set(1);
			}
			else
			{
				enable.Set(0);
			}
		}

		private void DisarmTrigger()
		{
			ml_SweepTrigEnable.Set(0);
			ml_SweepCpuStop.Set(1);
			ml_FrameSyncEnable.Set(0);
		}

		/// <summary>
		/// A low-high-low pulse, so the hardware sees one rising edge.
		/// </summary>
		private void PulseCpuTrigger()
		{
			ml_SweepCpuTrig.Set(0);
			ml_SweepCpuTrig.Set(1);
			ml_SweepCpuTrig.Set(0);
		}

		/// <summary>
		/// Waits for a trigger driver interrupt, or the abort event, or the timeout (ms).
		/// Without a driver session (simulated hardware) there is nothing to wait for.
		/// </summary>
		private SacqReturnCODE WaitInterrupt(uint whichBit, AbortHandler abortHandler, int msTimeout)
		{
			if (m_TriggerSession == null)
			{
				return SacqReturnCODE.sacqReturnOK;
			}

			try
			{
				bool cancelled = false;
				List<WaitHandle> waitHandleList = new List<WaitHandle>();
				if (abortHandler != null)
				{
					waitHandleList.Add(abortHandler.getAbortEvent(ref cancelled));
				}
				if (cancelled)
				{
					return SacqReturnCODE.sacqReturnABORTED;
				}

				uint response = 0;
				IOResult oResult = m_TriggerSession.BeginControl(
					TrigConsts.InterruptControlCode,
					new SafePinnedObject(whichBit, 0, 0),
					new SafePinnedObject(response, 0, 0));
				if (oResult.IOPending)
				{
					int waitStatus = m_TriggerSession.EndIO(oResult, waitHandleList, msTimeout);
					if (waitStatus == 0)
					{
						return SacqReturnCODE.sacqReturnOK;
					}
					m_TriggerSession.CancelIO();
					if (waitStatus == WaitHandle.WaitTimeout)
					{
						return SacqReturnCODE.sacqReturnTRIGGER_TIMEOUT;
					}
					if (waitStatus == 1)
					{
						return SacqReturnCODE.sacqReturnABORTED;
					}
					return SacqReturnCODE.sacqReturnTRIGGER_FAILURE;
				}
				if (!oResult.CompletedSynchronously)
				{
					return SacqReturnCODE.sacqReturnTRIGGER_FAILURE;
				}
				return SacqReturnCODE.sacqReturnOK;
			}
			finally
			{
				if (abortHandler != null)
				{
					abortHandler.releaseAbortEvent();
				}
			}
		}

		#endregion
	}
}
