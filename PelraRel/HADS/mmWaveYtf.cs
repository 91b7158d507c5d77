#pragma warning disable 618, 1591

using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	public class mmWaveYtf : Ytf
	{
		#region Latches
		public string DelayCoefficientTable;
		#region BFC Latches

		public Latch YtfBfcEnableLatch;
		private bool m_BfcEnable;
		private bool m_bfcCalFileEnabled;

		/// <summary>
		/// BFC time after tuning to allow for accuracy. Accuracy is nominal.
		/// </summary>
		public Latch YtfBfcSettlingAccuracyModeLatch;
		/// <summary>
		/// BFC time after tuning to allow for normal mode, does not include accuracy mode.
		/// </summary>
		public Latch YtfBfcSettlingNormalModeLatch;
		/// <summary>
		/// BFC time after tuning to allow for alignment. Accuracy is nominal.
		/// </summary>
		public Latch YtfBfcSettlingAlignmentModeLatch;

		#endregion
		#region Dehysteresis Latches
		public Latch YtfMaxFreqDwellTimeLatch;
		public Latch YtfDehysteresisScanUpSweepRateLatch;
		public Latch YtfDehysteresisScanDownSweepRateLatch;
		public Latch YtfScanDownSweepRateNormalLatch;
		public Latch YtfScanDownSweepRateAccuracyLatch;
		public Latch YtfScanDownSweepRateAlignmentLatch;
		public Latch YtfMiniDehysteresisBackupFrequency;
		public Latch YtfDehysteresisBackupFreqThreshold;
		public Latch YtfDehysteresisBackupMaxFrequency;
		#endregion
		#endregion

		#region Private Variables
		protected mmWavePreselectorBypassSwitch m_YtfBypassSwitch;
		protected Dictionary<int, int> m_OriginalDelayCoefficients;
		protected bool m_UseAlignedScanRates;
		protected double m_DefaultNormalScanUpRate;
		protected double m_AlignedNormalScanUpRate;
		#region Members with custom get/set properties

		// Dehysteresis Init parameters
		private int m_dehysteresisPulseShape;
		private double m_dehysteresisMaxFreqInHz;
		private double m_maxFreqDwellTimeInMilliSec;
		private double m_dehysteresisScanUpSweepRateInMHzPerMilliSec;
		private double m_dehysteresisScanDownSweepRateInMHzPerMilliSec;
		private double m_ScanDownRateNormalInMHzPerMilliSec;
		private double m_ScanDownRateAccuracyInMHzPerMilliSec;
		private double m_ScanDownRateAlignmentInMHzPerMilliSec;
		private double m_ScanUpRateNormalInMHzPerMilliSec;
		private double m_ScanUpRateAccuracyInMHzPerMilliSec;
		private double m_ScanUpRateAlignmentInMHzPerMilliSec;
		private double m_ytfMiniDehysteresisBackupFrequency;
		private double m_dehysteresisBackupFrequencyThreshold;
		private double m_dehysteresisBackupMaxFreq;

		private double m_Ramp2Adjust;
		private double m_Ramp3Adjust;
		private double m_Ramp4Adjust;
		private double m_Ramp5Adjust;
		private double m_Ramp6Adjust;

		// Two Point YTF Thermometer Cal over temp variables.
		private double m_CoilTempAtLastAlign;

		// This is used to make sure the external BFC settling does not affect our internal settling
		private bool m_BfcLatchLockStatusBeforeAlign;

		#endregion
		#endregion

		public mmWaveYtf()
		{
			m_BfcEnable = false;
			m_bfcCalFileEnabled = false;
			m_highBandScanUpTimeInMilliSecs = 30.0;
			m_highBandFastScanUpTimeInMilliSecs = 7.0;
			m_OriginalDelayCoefficients = new Dictionary<int,int>();
            m_UseAlignedScanRates = false;
		}

		#region Public Properties

		#region Public Property Set/Get
		#region Public Property - PreselectorAdjustInHz Override

		/// <summary>
		/// This overrides the base property to avoid the Min/Max stuff galore.
		/// </summary>
		public override double PreselectorAdjustInHz
		{
			get
			{
				return m_PreselectorAdjustInHz;
			}
			set
			{
				// Clamp to ±500 MHz before the duplicate check, so an out-of-range request that
				// clamps to the current value is treated as unchanged.
				if (value > 5e8) value = 5e8;
				if (value < -5e8) value = -5e8;

				// Can't set it to its same value and change
				// the actual preselector correction unless we're
				// externally syncing all of the preselector
				// values.
                if (value != m_PreselectorAdjustInHz || m_sync)
                {
					// The stored adjust only changes when both tuning latches are bound. Otherwise
					// the old value is kept, so a later set of the same value will still reach
					// hardware.
					if (YtfTuningSlopeLatch != null && YtfTuningSlopeLatch.Bound &&
						YtfTuningOffsetLatch != null && YtfTuningOffsetLatch.Bound)
					{
						m_PreselectorAdjustInHz = value;
						// Converts the Hz adjustment into tuning-offset counts scaled by the
						// tuning slope, then rounds to the nearest count. The result is cast to
						// short, so a large slope times the ±5e8 clamp must stay within ±32767.
						short offset = (short) System.Math.Round(m_TuningOffset + m_PreselectorAdjustInHz * m_TuningSlope / 4 / 2.7e10);
						YtfTuningOffsetLatch.Set(offset, false);
					}
				}
			}
		}

		#endregion
		#region Public Property - PreselectorRoute Override

		/// <summary>
		/// This overrides the base property so we can utilize our switches.
		/// </summary>
		public override Preselector.PreselectorRouteSelectEnum PreselectorRoute
		{
			get
			{
				// With a switch present, the route is rebuilt from the live switch position on
				// every read, so the cached route never wins over the hardware. Positions other
				// than Opened or Closed leave the cache as it was.
				if (m_YtfBypassSwitch != null)
				{
					switch (m_YtfBypassSwitch.SwitchPosition)
					{
						case BasicSwitch.PositionEnum.Opened:
							m_PreselectorRoute = Preselector.PreselectorRouteSelectEnum.PreselBypass;
							break;
						case BasicSwitch.PositionEnum.Closed:
							m_PreselectorRoute = Preselector.PreselectorRouteSelectEnum.Presel;
							break;
					}
				}
	
				return m_PreselectorRoute;
			}
			set
			{
				if (value != m_PreselectorRoute || m_sync)
				{
					if (m_YtfBypassSwitch != null)
					{
						switch (value)
						{
							case Preselector.PreselectorRouteSelectEnum.PreselBypass:
								m_YtfBypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
								m_hardwareStatistics.IncrementPreselectorBypassSwith();
								break;
							// Any route value other than PreselBypass closes the switch. Only
							// bypass opens it.
							default:
							case Preselector.PreselectorRouteSelectEnum.Presel:
								m_YtfBypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
								m_hardwareStatistics.IncrementPreselectorBypassSwith();
								break;
						}
	
						// The requested value is cached only when a switch exists. Without one the
						// route is forced to Presel whatever was asked for.
						m_PreselectorRoute = value;
					}
					else
						m_PreselectorRoute = Preselector.PreselectorRouteSelectEnum.Presel;
				}
			}
		}

		#endregion
		#region Public Property - PreselectorBypassPresent Override

		/// <summary>
		/// This overrides the base property so we can utilize our switches.
		/// </summary>
		public override bool PreselectorBypassPresent
		{
			get
			{
				bool hasBypass = false;
	
				// Bypass is reported present only if the switch hardware was found at Bind and
				// itself reports a bypass path.
				if (m_YtfBypassSwitch != null)
					if (m_YtfBypassSwitch.PreselectorBypass)
						hasBypass = true;
	
				return hasBypass;
			}
		}

		#endregion
		#region Public Property - YtfTempDeltaSinceAlign

		/// <summary>
		/// Get the Coil temperature based on the YTF thermometer in the preselector.
		/// </summary>
		public override double YtfTempDeltaSinceAlign
		{
			get
			{
				// Positive means the coil is warmer than at the last UpdateTwoPointCoilTemp call.
				// Before the first call the reference is 0, so the raw reading is returned.
				return (m_YtfTherm.TemperatureReading - m_CoilTempAtLastAlign);
			}
		}

		#endregion
		#region Public Property - BfcSettlingAccuracyMode
		/// <summary>
		/// This specifies the minimum settling time when the BFC is 
		/// reprogrammed in a slow sweep environment.  The settling time
		/// is a function of that requested plus the worst case from
		/// the BFC following the tune voltage.  This routine translates
		/// from a requested msec time to an 8 bit register format that
		/// is specified in units of 25.6 microseconds.  Discussions
		/// with RF have indicated that dealing with slow sweep rates
		/// we do not need a separate fast vs slow settling term.
		/// This is the value for accuracy mode.
		/// </summary>
		public override int BfcSettlingAccuracyMode
		{
			get
			{
				// When in local mode we need to track the programmed value
				if (this.ReadLatchValue)
					if ((YtfBfcSettlingAccuracyModeLatch != null)
						&& YtfBfcSettlingAccuracyModeLatch.Bound)
					{
						uint data = 0;
						YtfBfcSettlingAccuracyModeLatch.Get(ref data);
						// Register counts are 25.6 µs each, so counts times 25.6 over 1000 gives
						// ms, truncated to int. For example, 100 counts gives 2.56 ms, read back
						// as 2.
						m_YtfBfcSettlingAccuracyMode = (int)(Convert.ToInt32(data) * 25.6 / 1E3);
					}

				return(m_YtfBfcSettlingAccuracyMode);
			}
			set
			{
				if (value != m_YtfBfcSettlingAccuracyMode || m_sync)
				{
					if ((YtfBfcSettlingAccuracyModeLatch != null)
						&& (YtfBfcSettlingAccuracyModeLatch.Bound))
					{
						// ms to 25.6 µs counts, for example 5 ms / 25.6e-6 s gives 195.3, which
						// Convert rounds to 195. A negative value makes Convert.ToUInt32 throw.
						uint data = Convert.ToUInt32(value / 1E3 / 25.6E-6);
						YtfBfcSettlingAccuracyModeLatch.Set(data, false);

						// The cached value changes only when the latch is bound. An unbound latch
						// leaves the old value, so the next set of the same value will retry.
						m_YtfBfcSettlingAccuracyMode = value;
					}
				}
			}
		}

		#endregion

		#region Public Property - BfcSettlingNormalMode
		/// <summary>
		/// This specifies the minimum settling time when the BFC is 
		/// reprogrammed in a slow sweep environment.  The settling time
		/// is a function of that requested plus the worst case from
		/// the BFC following the tune voltage.  This routine translates
		/// from a requested msec time to an 8 bit register format that
		/// is specified in units of 25.6 microseconds.  Discussions
		/// with RF have indicated that dealing with slow sweep rates
		/// we do not need a separate fast vs slow settling term.
		/// This is the value for normal mode.
		/// </summary>
		public override int BfcSettlingNormalMode
		{
			get
			{
				// When in local mode we need to track the programmed value
				if (this.ReadLatchValue)
					if ((YtfBfcSettlingNormalModeLatch != null)
						&& YtfBfcSettlingNormalModeLatch.Bound)
					{
						uint data = 0;
						YtfBfcSettlingNormalModeLatch.Get(ref data);
						// Same 25.6 µs-count to ms conversion as accuracy mode. The readback
						// truncates, so a set of 5 reads back as 4 (195 × 25.6 µs = 4.99 ms).
						m_YtfBfcSettlingNormalMode = (int)(Convert.ToInt32(data) * 25.6 / 1E3);
					}

				return(m_YtfBfcSettlingNormalMode);
			}
			set
			{
				if (value != m_YtfBfcSettlingNormalMode || m_sync)
				{
					if ((YtfBfcSettlingNormalModeLatch != null)
						&& (YtfBfcSettlingNormalModeLatch.Bound))
					{
						// ms to 25.6 µs counts, rounded by Convert. A negative value throws.
						uint data = Convert.ToUInt32(value / 1E3 / 25.6E-6);
						YtfBfcSettlingNormalModeLatch.Set(data, false);

						m_YtfBfcSettlingNormalMode = value;
					}
				}
			}
		}

		#endregion
		#region Public Property - BfcSettlingAlignmentMode
		/// <summary>
		/// This specifies the minimum settling time when the BFC is 
		/// reprogrammed in a slow sweep environment.  The settling time
		/// is a function of that requested plus the worst case from
		/// the BFC following the tune voltage.  This routine translates
		/// from a requested msec time to an 8 bit register format that
		/// is specified in units of 25.6 microseconds.  Discussions
		/// with RF have indicated that dealing with slow sweep rates
		/// we do not need a separate fast vs slow settling term.
		/// This is the value for alignment mode.
		/// </summary>
		public override int BfcSettlingAlignmentMode
		{
			get
			{
				// When in local mode we need to track the programmed value
				if (this.ReadLatchValue)
					if ((YtfBfcSettlingAlignmentModeLatch != null)
						&& YtfBfcSettlingAlignmentModeLatch.Bound)
					{
						uint data = 0;
						YtfBfcSettlingAlignmentModeLatch.Get(ref data);
						// Same 25.6 µs-count to ms conversion, with truncation on readback.
						m_YtfBfcSettlingAlignmentMode = (int)(Convert.ToInt32(data) * 25.6 / 1E3);
					}

				return(m_YtfBfcSettlingAlignmentMode);
			}
			set
			{
				if (value != m_YtfBfcSettlingAlignmentMode || m_sync)
				{
					if ((YtfBfcSettlingAlignmentModeLatch != null)
						&& (YtfBfcSettlingAlignmentModeLatch.Bound))
					{
						// ms to 25.6 µs counts, rounded by Convert. A negative value throws.
						uint data = Convert.ToUInt32(value / 1E3 / 25.6E-6);
						YtfBfcSettlingAlignmentModeLatch.Set(data, false);

						m_YtfBfcSettlingAlignmentMode = value;
					}
				}
			}
		}

		#endregion
		#region Public Property - LockBfcForAlignment

		/// <summary>
		/// Lock down the BFC setting to the last predicted state as seen from external clients.
		/// </summary>
		public override bool LockBfcForAlignment
		{
			set
			{
				// Save the latch's own lock state only on the first lock request. Repeated true
				// sets must not overwrite the saved state with the forced lock.
				if (value && (m_BfcLockOverrideForAlign == false))
				{
					m_BfcLatchLockStatusBeforeAlign = YtfBfcEnableLatch.Lock;
					YtfBfcEnableLatch.Lock = true;
				}
				else if (!value)
				{
					// Unlocking restores the lock state saved at lock time, so an external lock
					// held before alignment survives it. An unlock with no prior lock restores
					// false.
					YtfBfcEnableLatch.Lock = m_BfcLatchLockStatusBeforeAlign;
				}

				m_BfcLockOverrideForAlign = value;
			}
		}
		#endregion

		#endregion
		#region Protected or Internal Property Set/Get

		#region Protected Property - Dehysteresis Parameter Initialization Property Get/Set

		protected virtual int DehysteresisPulseShape
		{
			get
			{
				return m_dehysteresisPulseShape;
			}
			set
			{
				if (YtfDehysteresisPulseShapeLatch != null && YtfDehysteresisPulseShapeLatch.Bound)
				{
					YtfDehysteresisPulseShapeLatch.Set(value, false);
					m_dehysteresisPulseShape = value;
				}
			}
		}

		protected virtual double ZeroFrequencyDwellTimeInMilliSec
		{
			get
			{
				// Always 0, and the setter discards its value. Calibration row 7 has no effect
				// here unless a subclass overrides this.
				return 0;
			}
			set
			{
				// This property normally does nothing
			}
		}

		protected virtual double DehysteresisMaxFreqInHz
		{
			get
			{
				return m_dehysteresisMaxFreqInHz;
			}
			set
			{
				if (YtfDehysteresisMaxFreqLatch != null && YtfDehysteresisMaxFreqLatch.Bound)
				{
					// Frequency to a 19-bit count over a 54 GHz full scale, truncated. For
					// example, 27 GHz gives 2^18 = 262144.
					uint reg = (uint) (value * Math.Pow(2, 19) / 5.4E10);
					YtfDehysteresisMaxFreqLatch.Set(reg, false);
					m_dehysteresisMaxFreqInHz = value;
				}
			}
		}

		protected virtual double MaxFreqDwellTimeInMilliSec
		{
			get
			{
				return m_maxFreqDwellTimeInMilliSec;
			}
			set
			{
				if (YtfMaxFreqDwellTimeLatch != null && YtfMaxFreqDwellTimeLatch.Bound)
				{
					// Dwell ms to ticks of 200 ns × 8 = 1.6 µs. For example, 1 ms gives 625 ticks.
					uint time = (uint) (value * 1E-3 / (200e-9 * 8));
					YtfMaxFreqDwellTimeLatch.Set(time, false);
					m_maxFreqDwellTimeInMilliSec = value;
				}
			}
		}

		protected virtual double DehysteresisScanUpSweepRateInMHzPerMilliSec
		{
			get
			{
				return m_dehysteresisScanUpSweepRateInMHzPerMilliSec;
			}
			set
			{
				if (YtfDehysteresisScanUpSweepRateLatch != null && YtfDehysteresisScanUpSweepRateLatch.Bound)
				{
					// Rate units are 2.3981e-7 MHz/ms per count. For example, 1 MHz/ms gives about
					// 4169963. The cast truncates.
					uint reg = (uint) (value / 2.3981e-7);
					YtfDehysteresisScanUpSweepRateLatch.Set(reg, false);
					m_dehysteresisScanUpSweepRateInMHzPerMilliSec = value;
				}
			}
		}

		protected virtual double DehysteresisScanDownSweepRateInMHzPerMilliSec
		{
			get
			{
				return m_dehysteresisScanDownSweepRateInMHzPerMilliSec;
			}
			set
			{
				if (YtfDehysteresisScanDownSweepRateLatch != null && YtfDehysteresisScanDownSweepRateLatch.Bound)
				{
					uint reg = (uint) (value / 2.3981e-7);
					YtfDehysteresisScanDownSweepRateLatch.Set(reg, false);
					m_dehysteresisScanDownSweepRateInMHzPerMilliSec = value;
				}
			}
		}

		protected virtual double MiniDehysteresisBackupFrequency
		{
			get
			{
				return m_ytfMiniDehysteresisBackupFrequency;
			}
			set
			{
				if (YtfMiniDehysteresisBackupFrequency != null && YtfMiniDehysteresisBackupFrequency.Bound)
				{
					// Same 54 GHz / 2^19 frequency scale as the dehysteresis max frequency,
					// truncated rather than rounded.
					uint reg = (uint) (value / 5.4e10 * Math.Pow(2, 19));
					YtfMiniDehysteresisBackupFrequency.Set(reg, false);
					m_ytfMiniDehysteresisBackupFrequency = value;
				}
			}
		}

		protected virtual double DehysteresisBackupFrequencyThreshold
		{
			get
			{
				return m_dehysteresisBackupFrequencyThreshold;
			}
			set
			{
				if (YtfDehysteresisBackupFreqThreshold != null && YtfDehysteresisBackupFreqThreshold.Bound)
				{
					uint reg = (uint) (value / 5.4e10 * Math.Pow(2, 19));
					YtfDehysteresisBackupFreqThreshold.Set(reg, false);
					m_dehysteresisBackupFrequencyThreshold = value;
				}
			}
		}

		protected virtual double DehysteresisBackupMaxFreq
		{
			get
			{
				return m_dehysteresisBackupMaxFreq;
			}
			set
			{
				if (YtfDehysteresisBackupMaxFrequency != null && YtfDehysteresisBackupMaxFrequency.Bound)
				{
					uint reg = (uint) (value / 5.4e10 * Math.Pow(2, 19));
					YtfDehysteresisBackupMaxFrequency.Set(reg, false);
					m_dehysteresisBackupMaxFreq = value;
				}
			}
		}

		protected virtual double ScanUpRateNormal
		{
			get
			{
				return m_ScanUpRateNormalInMHzPerMilliSec;
			}
			set
			{
				// Unlike the other scan-rate setters, this skips the write when the value is
				// unchanged. An unbound latch leaves the cached rate stale, so the next same-value
				// set retries.
				if (value != m_ScanUpRateNormalInMHzPerMilliSec)
				{
					uint reg = ComputeScanRate4Register(value);
					if (YtfScanUpSweepRateNormalLatch != null && YtfScanUpSweepRateNormalLatch.Bound)
					{
						YtfScanUpSweepRateNormalLatch.Set(reg, false);
						m_ScanUpRateNormalInMHzPerMilliSec = value;
					}
				}
			}
		}

		protected virtual double ScanUpRateAccuracy
		{
			get
			{
				return m_ScanUpRateAccuracyInMHzPerMilliSec;
			}
			set
			{
				// No change check here. Every calibration update rewrites the latch.
				uint reg = ComputeScanRate4Register(value);
				if (YtfScanUpSweepRateAccuracyLatch != null && YtfScanUpSweepRateAccuracyLatch.Bound)
				{
					YtfScanUpSweepRateAccuracyLatch.Set(reg, false);
					m_ScanUpRateAccuracyInMHzPerMilliSec = value;
				}
			}
		}

		protected virtual double ScanUpRateAlignment
		{
			get
			{
				return m_ScanUpRateAlignmentInMHzPerMilliSec;
			}
			set
			{
				uint reg = ComputeScanRate4Register(value);
				if (YtfScanUpSweepRateAlignmentLatch != null && YtfScanUpSweepRateAlignmentLatch.Bound)
				{
					YtfScanUpSweepRateAlignmentLatch.Set(reg, false);
					m_ScanUpRateAlignmentInMHzPerMilliSec = value;
				}
			}
		}

		protected virtual double ScanDownRateNormal
		{
			get
			{
				return m_ScanDownRateNormalInMHzPerMilliSec;
			}
			set
			{
				uint reg = ComputeScanRate4Register(value);
				if (YtfScanDownSweepRateNormalLatch != null && YtfScanDownSweepRateNormalLatch.Bound)
				{
					YtfScanDownSweepRateNormalLatch.Set(reg, false);
					m_ScanDownRateNormalInMHzPerMilliSec = value;
				}
			}
		}

		protected virtual double ScanDownRateAccuracy
		{
			get
			{
				return m_ScanDownRateAccuracyInMHzPerMilliSec;
			}
			set
			{
				uint reg = ComputeScanRate4Register(value);
				if (YtfScanDownSweepRateAccuracyLatch != null && YtfScanDownSweepRateAccuracyLatch.Bound)
				{
					YtfScanDownSweepRateAccuracyLatch.Set(reg, false);
					m_ScanDownRateAccuracyInMHzPerMilliSec = value;
				}
			}
		}

		protected virtual double ScanDownRateAlignment
		{
			get
			{
				return m_ScanDownRateAlignmentInMHzPerMilliSec;
			}
			set
			{
				uint reg = ComputeScanRate4Register(value);
				if (YtfScanDownSweepRateAlignmentLatch != null && YtfScanDownSweepRateAlignmentLatch.Bound)
				{
					YtfScanDownSweepRateAlignmentLatch.Set(reg, false);
					m_ScanDownRateAlignmentInMHzPerMilliSec = value;
				}
			}
		}

		protected virtual int Ramp5Value
		{
			get
			{
				// Reads the cached coefficient for band 5 at the current backed-up state. Cached
				// entries start at -1 until a write happens.
				return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(5, DelayCoefficientType.Ramp, m_BackedUpToStart)];
			}
			set
			{
				SetDelayCompLatch(value, 5, DelayCoefficientType.Ramp, m_BackedUpToStart);
			}
		}

		protected virtual int Ramp6Value
		{
			get
			{
				return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(6, DelayCoefficientType.Ramp, m_BackedUpToStart)];
			}
			set
			{
				SetDelayCompLatch(value, 6, DelayCoefficientType.Ramp, m_BackedUpToStart);
			}
		}
		#endregion
		#endregion
		#endregion

		#region Public Methods
		#region Public Method - Bind Mandatory

		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind(hwMgr);

			// The casts give null if the named hardware is missing or of another type. The route
			// and bypass properties tolerate a null switch, but the thermometer members do not.
			m_YtfTherm = hwMgr.GetHardware("CobaltYtfThermistor") as Thermometer;
			m_YtfBypassSwitch = hwMgr.GetHardware("YtfBypassSwitch") as mmWavePreselectorBypassSwitch;

			// hook onto Dehysteresis Init parameters file change so can update latches accordingly
			BasicCalFile calfile;
			// Each calibration file is hooked only if it exists. A missing file leaves its
			// parameters at defaults without error.
			calfile = AlignDataFactory.Instance.GetCalFile("CobaltYtfDehysteresisPulseWidth") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CobaltYtfDehysteresisPulseWidthRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("CobaltYtfTuningCoefficients") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(YtfTuningCoefficientsRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("CobaltYtfBandwidthModel") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CobaltYtfBandwidthModelRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("MaximumSweepRateMMWave") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(MaximumSweepRateMMWaveRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("CobaltYtfBfcSettleTimes") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(mmWaveYtfBfcSettleTimesRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("CobaltYtfOffFrequency") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(mmWaveYtfOffFrequencyRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("CobaltYtfScanRates") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CobaltYtfScanRatesRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("CobaltBiasBoardConfig") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CobaltBiasBoardConfigRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("DelayCompStepScanAdjustConstants") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DelayCompStepScanAdjustConstantsRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("DelayCompRampAdjustConstants") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(DelayCompRampAdjustConstantsRowChanged);

			calfile = AlignDataFactory.Instance.GetCalFile("CobaltAdditionalStepAdjust") as BasicCalFile;
			if (calfile != null)
				calfile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(CobaltAdditionalStepAdjustRowChanged);


			// The delay-comp map is built before the PredictSettings early return, so the predict
			// instance can still compute latch indexes without binding hardware.
			SetupDelayCompLatchMapping();
			// If the YTF Name has PredictSettings in it, then it's a stand-in YTF that is passed to the
			// sweep predict routines which are actually static so they do not have a copy of the Hardware Manager
			// or anything.
			// We short circuit this otherwise we can't create a hardware manager copy in our instance
			if (!(Name.IndexOf("PredictSettings") < 0)) return;

			// These latches are bound unconditionally. They must be non-null here or Bind throws.
			YtfBfcEnableLatch.Bind(hwMgr);
			YtfBfcSettlingAccuracyModeLatch.Bind(hwMgr);
			YtfBfcSettlingNormalModeLatch.Bind(hwMgr);
			YtfBfcSettlingAlignmentModeLatch.Bind(hwMgr);
			YtfDehysteresisPulseShapeLatch.Bind(hwMgr);
			YtfDehysteresisMaxFreqLatch.Bind(hwMgr);
			YtfMaxFreqDwellTimeLatch.Bind(hwMgr);
			YtfDehysteresisScanUpSweepRateLatch.Bind(hwMgr);
			YtfDehysteresisScanDownSweepRateLatch.Bind(hwMgr);
			YtfScanDownSweepRateNormalLatch.Bind(hwMgr);
			YtfScanDownSweepRateAccuracyLatch.Bind(hwMgr);
			YtfScanDownSweepRateAlignmentLatch.Bind(hwMgr);
			YtfMiniDehysteresisBackupFrequency.Bind(hwMgr);
			YtfDehysteresisBackupFreqThreshold.Bind(hwMgr);
			YtfDehysteresisBackupMaxFrequency.Bind(hwMgr);
			// Delay Compensation Latches
			// Step
			YtfDelayCompBand5StepLatch.Bind(hwMgr);
			YtfDelayCompBand5SlopeLatch.Bind(hwMgr);
			YtfDelayCompBand5RampLatch.Bind(hwMgr);
			YtfDelayCompBand5RampTimeLatch.Bind(hwMgr);
			YtfDelayCompBand6StepLatch.Bind(hwMgr);
			YtfDelayCompBand6SlopeLatch.Bind(hwMgr);
			YtfDelayCompBand6RampLatch.Bind(hwMgr);
			YtfDelayCompBand6RampTimeLatch.Bind(hwMgr);
			// Step in Scan
			YtfDelayCompBand5StepScanLatch.Bind(hwMgr);
			YtfDelayCompBand5SlopeScanLatch.Bind(hwMgr);
			YtfDelayCompBand5RampScanLatch.Bind(hwMgr);
			YtfDelayCompBand5RampTimeScanLatch.Bind(hwMgr);
			YtfDelayCompBand6StepScanLatch.Bind(hwMgr);
			YtfDelayCompBand6SlopeScanLatch.Bind(hwMgr);
			YtfDelayCompBand6RampScanLatch.Bind(hwMgr);
			YtfDelayCompBand6RampTimeScanLatch.Bind(hwMgr);
		}
		#endregion

		public override void Init()
		{
			base.Init();

			// Temperature compensation is forced on at Init. A later CobaltBiasBoardConfig row 9
			// change can turn it off.
			TemperatureCompensationEnable = true;

			// BFC always starts disabled. If the latch was at 1 this also queues the disable
			// settling delay.
			setupBfc(false);

			// 31250 counts at the 1.6 µs tick used by ComputeScanUpSettlingTime is 50 ms.
			uint temp = 31250;
			if (YtfScanUpSettlingTimeAccuracy != null && YtfScanUpSettlingTimeAccuracy.Bound)
				YtfScanUpSettlingTimeAccuracy.Set(temp, false);

			// 43750 counts at the same 1.6 µs tick is 70 ms.
			temp = 43750;
			if (YtfScanUpSettlingTimeAlignment != null && YtfScanUpSettlingTimeAlignment.Bound)
			{
				YtfScanUpSettlingTimeAlignment.Set(temp, false);
			}

			if (YtfDelayCompStepScanAdjust != null && YtfDelayCompStepScanAdjust.Bound)
			{
				YtfDelayCompStepScanAdjust.Set(0, false);
			}

			// Coefficients must be pulled into the dictionaries before UpdateDelayCompLatches
			// chooses between original and aligned sets.
			PullDelayCompCalFiles();
			UpdateDelayCompLatches();

			BasicCalFile compensationCalFile;
			// Unlike Bind, these lookups are not null-checked. A missing table throws here.
			compensationCalFile = AlignDataFactory.Instance.GetCalFile(DelayCoefficientTable) as BasicCalFile;
			compensationCalFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(YtfDelayCoefficientsRowChanged);
			compensationCalFile = AlignDataFactory.Instance.GetCalFile("CobaltYtfAlignedDelayComp") as BasicCalFile;
			compensationCalFile.ItemChanged += new BasicCalFile.ItemChangedEventHandler(YtfAlignedDelayCoefficientsRowChanged);
			compensationCalFile = AlignDataFactory.Instance.GetCalFile("CobaltYtfScanRates") as BasicCalFile;
			double value = compensationCalFile.GetValue(0);
			// NaN leaves the default normal scan-up rate unset (0).
			if (!double.IsNaN(value))
			{
				m_DefaultNormalScanUpRate = value;
			}
		}

		/// Gets the scan up time for Exciter Sweeps Calibration.
		public override double GetScanUpTimeForESCInSecs(double tgStartFreq, double tgStopFreq)
		{
			double scanUpTime = 0.0;
			// A zero span (start equals stop) needs no scan up and returns 0 s. Otherwise the
			// fixed high-band time converted from ms to s (30 ms gives 0.03 s).
			if (tgStartFreq != tgStopFreq)
			{
				scanUpTime = m_highBandScanUpTimeInMilliSecs;
			}
			return scanUpTime / 1000.0;
		}

		/// <summary>
		/// Update Two Point Temp Thermometer Reading.
		/// </summary>
		public override void UpdateTwoPointCoilTemp()
		{
			m_CoilTempAtLastAlign = m_YtfTherm.TemperatureReading;
		}

		#endregion

		#region Protected Methods

		protected override double clampPreselectorSweepRate(double sweepRate, bool accyMode, bool gatedMode, double stopFrequency)
		{
			double clampedSweepRate = sweepRate;
			// Outside accuracy mode, a stop above 49 GHz replaces the rate with 300e9 whatever was
			// requested, even a lower one. In accuracy mode the rate passes through unchanged.
			if (!accyMode && stopFrequency > 49e9)
			{
				clampedSweepRate = 300e9;
			}

			return clampedSweepRate;
		}
		#region Protected Method - setupBfc

		/// If the CalFile for BFC has success (if the CalFile is not disabled) then the BFC will be set 
		/// as enabled and if not then it will be disabled.
		protected override void setupBfc(bool bfcRequested)
		{
			// BFC comes on only when both the caller asks for it and calibration row 1 enabled it.
			// Either one false disables it.
			if (bfcRequested && m_bfcCalFileEnabled)
				setBfcEnable(true);
			else
				setBfcEnable(false);
		}
		#endregion

		#region Protected Method - ProgramPreselector

		/*<NCrunch_Ignore>*/
		protected override void ProgramPreselector(PreselectorSegment preselectorSegment, int preselectorSegmentCount)
		{
			int band = preselectorSegment.Band;
			if (preselectorSegment.BackedUpToStart)
			{
				// Bit 3 marks the backed-up-to-start variant in the band select. Bands must fit in
				// the low 3 bits for this flag to be unambiguous.
				band |= 0x08;
				m_BackedUpToStart = true;
			}
			else
			{
				m_BackedUpToStart = false;
			}
			// m_BackedUpToStart must be set before Ramp5Value/Ramp6Value are written in
			// programRampAdjustRegisters, because they index by it.
			this.PreselectorDelayCompBandSelect = band;
			this.ScanUpRateNormal = preselectorSegment.ScanUpSweepRateNormal;

			if (this.EnableDebugOutput)
			{
				StringBuilder bldr = new StringBuilder();
				bldr.Append("Additional Step Adjust: ");
				bldr.Append(preselectorSegment.AdditionalStepAdjust.ToString());
				bldr.Append("\n\n");

				System.Diagnostics.Debug.WriteLine(bldr.ToString());
			}

			// The latch is used without a null or Bound check, so ProgramPreselector requires it
			// to be present.
			YtfDelayCompStepScanAdjust.Set(preselectorSegment.DelayCompStepAdjustScan + preselectorSegment.AdditionalStepAdjust, false);

			programRampAdjustRegisters(preselectorSegment.DelayCompStepAdjustScan, preselectorSegment.SweepRateFactor, preselectorSegment.BackedUpToStart);

			// The base runs last, after the band select, rates and delay comps for this segment
			// are in place.
			base.ProgramPreselector(preselectorSegment, preselectorSegmentCount);
		}
		/*</NCrunch_Ignore>*/
		#endregion

		#region Protected Method - ComputeScanUpSettlingTime

		/// <summary>
		/// Computes the scan up settling time register value for a segment.
		/// </summary>
		/// <param name="segment"></param>
		/// <returns></returns>
		protected override uint ComputeScanUpSettlingTime(SweepSegmentInfo segment, bool stepMode)
		{
			uint settlingTimeRegister = 0;
			double scanUpTime = 0.0;

			MixFreqBandRouteSelectEnum band = segment.MixFreqBandRoute;
			if (!stepMode)
			{
			    if (band == MixFreqBandRouteSelectEnum.UWBand6 ||
				    band == MixFreqBandRouteSelectEnum.UWBand5 ||
				    band == MixFreqBandRouteSelectEnum.UWBand4 ||
				    band == MixFreqBandRouteSelectEnum.UWBand3 ||
				    band == MixFreqBandRouteSelectEnum.UWBand2 ||
				    band == MixFreqBandRouteSelectEnum.UWBand1)
				{
					if (segment.YtfFreqStepSegment)
					{
						// Within a frequency-step sequence only the first segment gets the full
						// settling time. Later steps use the fast time.
						if (segment.Index == 0)
						{
							scanUpTime = this.m_highBandScanUpTimeInMilliSecs;
						}
						else
						{
							scanUpTime = this.m_highBandFastScanUpTimeInMilliSecs;
						}
					}
					else if (m_prevIQPairsOrPresActive && segment.IQPairs && UserCenterFrequencyInHz >= m_prevFreqForFastScanInHz
							&& ((UserCenterFrequencyInHz - m_prevFreqForFastScanInHz) <= m_fastScanUpStepThreshold))
					{
						scanUpTime = this.m_highBandFastScanUpTimeInMilliSecs;
					}
					else
					{
						scanUpTime = this.m_highBandScanUpTimeInMilliSecs;
					}
					// Records IQ state for the next segment's decision. Only high-band non-step
					// segments update it.
					m_prevIQPairsOrPresActive = segment.IQPairs;
				}
				else
				{
					scanUpTime = this.m_defaultScanUpTimeInMilliSecs;
				}
			}

			// ms to 1.6 µs ticks. For example, 30 ms gives 18750 and 7 ms gives 4375. Step mode
			// leaves the time 0 and so returns 0.
			settlingTimeRegister = (uint)(scanUpTime / 0.0016);

			return settlingTimeRegister;
		}

		#endregion

		#region Protected Method - LimitFreq
		/// <summary>
		/// For an 11GHz RFYTF, LO1 has 19 bits.
		/// LOs have a max. frequency of 2^19.  Use this function to limit them.
		/// </summary>
		protected override void LimitFreq(ref uint freq)
		{
			// 524287 is 2^19 − 1, the largest 19-bit count. A uint can never be below 0, so only
			// the upper clamp acts.
			if(freq > 524287)
				freq = 524287;
			if (freq < 0)
				freq = 0;
		}
		#endregion

		#region Protected Method - ComputeFreqCount4Register

		public override uint ComputeFreqCount4Register(double freqInHz)
		{
			// Rounded 19-bit count over a 54 GHz span, for example 13.5 GHz gives 131072. The
			// result is not clamped here, and 54 GHz or more needs LimitFreq.
			return (uint) (Math.Round(freqInHz / 54E9 * Math.Pow(2, 19)));
		}

		protected uint ComputeScanRate4Register(double scanRateInMHzPerMilliSec)
		{
			return (uint) (scanRateInMHzPerMilliSec / 2.3981e-7);
		}
		#endregion

		#region Protected Method - PullDelayCompCalFiles
		protected void PullDelayCompCalFiles()
		{
			BasicCalFile compensationCalFile = m_AlignDataFactory.GetCalFile(DelayCoefficientTable) as BasicCalFile;
			Dictionary<int, double> originalDelayCoefficients = compensationCalFile.GetTable();
			compensationCalFile = m_AlignDataFactory.GetCalFile("CobaltYtfAlignedDelayComp") as BasicCalFile;
			Dictionary<int, double> AlignedDelayCoefficients = compensationCalFile.GetTable();

			if (YtfDelayCompSlowSweepRateLatch != null && YtfDelayCompSlowSweepRateLatch.Bound)
			{
				// Key 4 of the original table drives the slow-sweep-rate latch directly. The
				// aligned table has no say in it.
				YtfDelayCompSlowSweepRateLatch.Set((uint) originalDelayCoefficients[4], false);
			}

			// Aligned-table key 2 selects the mode: 1 uses aligned delays with default scan rates,
			// 2 uses aligned delays and scan rates, anything else uses originals. In that last
			// case the scan-rate flag is left as it was.
			if (AlignedDelayCoefficients[2] == 1)
			{
				m_UseAlignedDelayCoefficients = true;
				m_UseAlignedScanRates = false;
			}
			else if (AlignedDelayCoefficients[2] == 2)
			{
				m_UseAlignedDelayCoefficients = true;
				m_UseAlignedScanRates = true;
			}
			else
				m_UseAlignedDelayCoefficients = false;

			// Keys 6 to 49 must exist in both tables or the indexer throws. Values are truncated
			// to int.
			for (int dictIndex = 6; dictIndex < 50; dictIndex++)
			{
				m_OriginalDelayCoefficients[dictIndex] = (int) originalDelayCoefficients[dictIndex];
				m_AlignedDelayCoefficients[dictIndex] = (int) AlignedDelayCoefficients[dictIndex];
			}
		}
		#endregion

		protected override void SetDelayCompLatch(int value, int band, DelayCoefficientType type, bool backedUpToStart)
		{
			int dictIndex = FindDelayCompLatchIndex(band, type, backedUpToStart);
			// The limit comes from the slot's position within its group of 4 keys. Step, ramp and
			// ramp time are byte-wide (255), slope allows 16383. Only the upper bound is clamped,
			// so negatives pass through.
			int actualMax = short.MaxValue;//32767
			switch (dictIndex%4)
			{
				case 0:
				case 2:
				case 3:
					actualMax = byte.MaxValue;
					break;
				case 1:
					actualMax = 16383;
					break;
			}
			value = value > actualMax ? actualMax : value;

			Latch useLatch = m_DelayCoeffIndexLatchMapping[dictIndex];
			// The cache is updated only when the latch is actually written, so an unbound latch
			// keeps -1 and is retried next time.
			if (m_CurrentDelayCoefficients[dictIndex] != value && useLatch != null && useLatch.Bound)
			{
				m_CurrentDelayCoefficients[dictIndex] = value;
				useLatch.Set(value, false);

				// Band 1 keys 6 to 9 are mirrored to their scan copies at 50 to 53 (offset 44).
				// The mirror is not recorded in the current-value cache.
				if (dictIndex >= 6 && dictIndex < 10)
				{ // modifying a delay comp coefficient in [6:9] requires us to also set in [50:53], which are backups for BackToStart when in Scans
					int scanDictIndex = dictIndex + 44;
					useLatch = m_DelayCoeffIndexLatchMapping[scanDictIndex];
					if (useLatch != null && useLatch.Bound)
					{
						useLatch.Set(value, false);
					}
				}

			}
		}

		protected override int FindDelayCompLatchIndex(int band, DelayCoefficientType type, bool backedUpToStart)
		{
			// Key layout: band 1 at 6 to 9. Bands 2 to 6 backed up at 10 to 29, not backed up at
			// 30 to 49. For example, band 5 Ramp not backed up is 6+2+4+20+12 = 44.
			int dictIndex = 6;
			switch (type)
			{
				case DelayCoefficientType.Slope:
					dictIndex += 1;
					break;
				case DelayCoefficientType.Ramp:
					dictIndex += 2;
					break;
				case DelayCoefficientType.RampTime:
					dictIndex += 3;
					break;
			}
			// Band 1 has a single set regardless of backedUpToStart. Bands below 1 also fall here.
			if (band > 1)
			{
				dictIndex += 4;
				if (!backedUpToStart)
				{
					dictIndex += 20;
				}
				dictIndex += (band - 2) * 4;
			}
			return dictIndex;
		}

		protected void UpdateDelayCompLatches()
		{
			Dictionary<int, int> useCoefficients;
			if (m_UseAlignedDelayCoefficients)
			{
				useCoefficients = m_AlignedDelayCoefficients;
			}
			else
			{
				useCoefficients = m_OriginalDelayCoefficients;
			}

			// Compares against the cache and, like SetDelayCompLatch, updates it when the latch
			// is written.
			foreach (int dictIndex in useCoefficients.Keys)
			{
				Latch useLatch = m_DelayCoeffIndexLatchMapping[dictIndex];
				if (m_CurrentDelayCoefficients[dictIndex] != useCoefficients[dictIndex] && useLatch != null && useLatch.Bound)
				{
					m_CurrentDelayCoefficients[dictIndex] = useCoefficients[dictIndex];
					useLatch.Set(useCoefficients[dictIndex], false);
					if (dictIndex >= 6 && dictIndex < 10)
					{ // modifying a delay comp coefficient in [6:9] requires us to also set in [50:53], which are backups for BackToStart when in Scans
						int scanDictIndex = dictIndex + 44;
						useLatch = m_DelayCoeffIndexLatchMapping[scanDictIndex];
						if (useLatch != null && useLatch.Bound)
						{
							useLatch.Set(useCoefficients[dictIndex], false);
						}
					}
				}
			}
		}

		protected override int DetermineAdditionalStepAdjust(PreselectorSegment preselectorSegment)
		{
			// Calibration step adjust for the band scaled by sweep rate and rounded, for example
			// 10 × 1.26 gives 13.
			return (int) Math.Round(RetrieveAdditionalStepAdjust(preselectorSegment.Band) * preselectorSegment.SweepRateFactor);
		}
		#endregion

		#region Private Methods

		private void SetupDelayCompLatchMapping()
		{
			// Keys 6 to 53 (48 entries) are filled. The 44 is only the starting capacity.
			m_DelayCoeffIndexLatchMapping = new Dictionary<int, Latch>(44);

			m_DelayCoeffIndexLatchMapping[6] = YtfDelayCompBand1StepLatch;
			m_DelayCoeffIndexLatchMapping[7] = YtfDelayCompBand1SlopeLatch;
			m_DelayCoeffIndexLatchMapping[8] = YtfDelayCompBand1RampLatch;
			m_DelayCoeffIndexLatchMapping[9] = YtfDelayCompBand1RampTimeLatch;
			m_DelayCoeffIndexLatchMapping[10] = YtfDelayCompBand2StepLatch;
			m_DelayCoeffIndexLatchMapping[11] = YtfDelayCompBand2SlopeLatch;
			m_DelayCoeffIndexLatchMapping[12] = YtfDelayCompBand2RampLatch;
			m_DelayCoeffIndexLatchMapping[13] = YtfDelayCompBand2RampTimeLatch;
			m_DelayCoeffIndexLatchMapping[14] = YtfDelayCompBand3StepLatch;
			m_DelayCoeffIndexLatchMapping[15] = YtfDelayCompBand3SlopeLatch;
			m_DelayCoeffIndexLatchMapping[16] = YtfDelayCompBand3RampLatch;
			m_DelayCoeffIndexLatchMapping[17] = YtfDelayCompBand3RampTimeLatch;
			m_DelayCoeffIndexLatchMapping[18] = YtfDelayCompBand4StepLatch;
			m_DelayCoeffIndexLatchMapping[19] = YtfDelayCompBand4SlopeLatch;
			m_DelayCoeffIndexLatchMapping[20] = YtfDelayCompBand4RampLatch;
			m_DelayCoeffIndexLatchMapping[21] = YtfDelayCompBand4RampTimeLatch;
			m_DelayCoeffIndexLatchMapping[22] = YtfDelayCompBand5StepLatch;
			m_DelayCoeffIndexLatchMapping[23] = YtfDelayCompBand5SlopeLatch;
			m_DelayCoeffIndexLatchMapping[24] = YtfDelayCompBand5RampLatch;
			m_DelayCoeffIndexLatchMapping[25] = YtfDelayCompBand5RampTimeLatch;
			m_DelayCoeffIndexLatchMapping[26] = YtfDelayCompBand6StepLatch;
			m_DelayCoeffIndexLatchMapping[27] = YtfDelayCompBand6SlopeLatch;
			m_DelayCoeffIndexLatchMapping[28] = YtfDelayCompBand6RampLatch;
			m_DelayCoeffIndexLatchMapping[29] = YtfDelayCompBand6RampTimeLatch;
			// modifying coefficients in indes 6 - 9 requires us to also set 50 - 53, which are backups for BackToStart when in Scans
			m_DelayCoeffIndexLatchMapping[30] = YtfDelayCompBand2StepScanLatch;
			m_DelayCoeffIndexLatchMapping[31] = YtfDelayCompBand2SlopeScanLatch;
			m_DelayCoeffIndexLatchMapping[32] = YtfDelayCompBand2RampScanLatch;
			m_DelayCoeffIndexLatchMapping[33] = YtfDelayCompBand2RampTimeScanLatch;
			m_DelayCoeffIndexLatchMapping[34] = YtfDelayCompBand3StepScanLatch;
			m_DelayCoeffIndexLatchMapping[35] = YtfDelayCompBand3SlopeScanLatch;
			m_DelayCoeffIndexLatchMapping[36] = YtfDelayCompBand3RampScanLatch;
			m_DelayCoeffIndexLatchMapping[37] = YtfDelayCompBand3RampTimeScanLatch;
			m_DelayCoeffIndexLatchMapping[38] = YtfDelayCompBand4StepScanLatch;
			m_DelayCoeffIndexLatchMapping[39] = YtfDelayCompBand4SlopeScanLatch;
			m_DelayCoeffIndexLatchMapping[40] = YtfDelayCompBand4RampScanLatch;
			m_DelayCoeffIndexLatchMapping[41] = YtfDelayCompBand4RampTimeScanLatch;
			m_DelayCoeffIndexLatchMapping[42] = YtfDelayCompBand5StepScanLatch;
			m_DelayCoeffIndexLatchMapping[43] = YtfDelayCompBand5SlopeScanLatch;
			m_DelayCoeffIndexLatchMapping[44] = YtfDelayCompBand5RampScanLatch;
			m_DelayCoeffIndexLatchMapping[45] = YtfDelayCompBand5RampTimeScanLatch;
			m_DelayCoeffIndexLatchMapping[46] = YtfDelayCompBand6StepScanLatch;
			m_DelayCoeffIndexLatchMapping[47] = YtfDelayCompBand6SlopeScanLatch;
			m_DelayCoeffIndexLatchMapping[48] = YtfDelayCompBand6RampScanLatch;
			m_DelayCoeffIndexLatchMapping[49] = YtfDelayCompBand6RampTimeScanLatch;
			// Setting up the scan delay backup latches as they are coming out in CobaltYtf Delays CalFile
			m_DelayCoeffIndexLatchMapping[50] = YtfDelayCompBand1StepScanLatch;
			m_DelayCoeffIndexLatchMapping[51] = YtfDelayCompBand1SlopeScanLatch;
			m_DelayCoeffIndexLatchMapping[52] = YtfDelayCompBand1RampScanLatch;
			m_DelayCoeffIndexLatchMapping[53] = YtfDelayCompBand1RampTimeScanLatch;


			m_CurrentDelayCoefficients = new Dictionary<int,int>(44);
			//Set default values to force setting of latches on first change.
			for (int index = 6; index < 50; index++)
			{
				m_CurrentDelayCoefficients[index] = -1;
			}

		}

		/// <summary>
		/// enable/disable the LOBFC via the LOBFC_ENABLE latch.
		/// arg: The desired state of the LOBFC chassis.  True for on, false for off.
		/// </summary>
		private void setBfcEnable(bool arg)
		{
			if (YtfBfcEnableLatch != null && YtfBfcEnableLatch.Bound)
			{
				int bfcEnableVal = 0;

				//The desired state of the LOBFC.  True for on, false for off.
				bool bfcDelayNeeded = false;
				// if bfcEnable is already enabled and we are disabling, start a delay
				if (arg)  // desire is bfc enable
				{
					bfcEnableVal = 1;
				}
				else if (YtfBfcEnableLatch.Value == 1)
				{
					//Everything is destabilized, delay queued for after the BFC is first disabled!
					bfcDelayNeeded = true;
				}

				YtfBfcEnableLatch.Set(bfcEnableVal, false);
				m_BfcEnable = arg;
				if (bfcDelayNeeded)
				{
					// The settling delay is queued after the latch write so it times from the
					// actual disable.
					HadsHardwareSettling.Instance.QueueSettlingTimemSec(BfcDisableSettlingMSec);
				}
			}
		}

		/// <summary>
		/// Special handline for Ramp2value, Ramp3Value, and Ramp4Value because we implement step adjust differently for them.  Instead of
		/// being an add we have to do a multiply with sweepRateFactor.  Ramp5Value and Ramp6Value will be handled as a normal latch.
		/// </summary>
		/// <param name="stepAdjust"></param>
		/// <param name="sweepRateFactor"></param>
		/// <param name="backedUp"></param>
		private void programRampAdjustRegisters(int stepAdjust, double sweepRateFactor, bool backedUp)
		{
			//Need to access top half of table [12 - 31], also doing this per segment allows RBW adjusts
			int startingIndex = 12;
			// The backed-up set starts at key 12 (band 2 ramp) and the not-backed-up set at 32.
			// Steps of 4 walk bands 2 to 6.
			if (!backedUp)
			{
				startingIndex = 32;
			}
			Dictionary<int, int> useCoefficients = m_OriginalDelayCoefficients;
			if (m_UseAlignedDelayCoefficients)
			{
				useCoefficients = m_AlignedDelayCoefficients;
			}
			// Only a positive step adjust adds the sweep-scaled ramp constant plus the step. Zero
			// or negative restores the plain table values.
			if (stepAdjust > 0)
			{
				//Ramp2
				Ramp2Value = (int) (useCoefficients[startingIndex] + (m_Ramp2Adjust*sweepRateFactor) + stepAdjust);
				//Ramp3
				Ramp3Value = (int) (useCoefficients[startingIndex + 4] + (m_Ramp3Adjust*sweepRateFactor) + stepAdjust);
				//Ramp4
				Ramp4Value = (int) (useCoefficients[startingIndex + 8] + (m_Ramp4Adjust*sweepRateFactor) + stepAdjust);
				//Ramp5
				Ramp5Value = (int) (useCoefficients[startingIndex + 12] + (m_Ramp5Adjust*sweepRateFactor) + stepAdjust);
				//Ramp6
				Ramp6Value = (int) (useCoefficients[startingIndex + 16] + (m_Ramp6Adjust*sweepRateFactor) + stepAdjust);
			}
			else
			{
				Ramp2Value = useCoefficients[startingIndex];
				Ramp3Value = useCoefficients[startingIndex + 4];
				Ramp4Value = useCoefficients[startingIndex + 8];
				Ramp5Value = useCoefficients[startingIndex + 12];
				Ramp6Value = useCoefficients[startingIndex + 16];
			}
		}

		#endregion

		#region Update Methods

		private void CobaltYtfDehysteresisPulseWidthRowChanged(object sender, CalFileChangedEventArgs e)
		{
			// Update if row is nonzero (row 0 being the title row ie. HAARP Dehysteresis Pulse Width)
			if (e.Index <= 0) return;

			// For all other rows update value
			double value = e.Value;
			switch (e.Index)
			{
				case 1:
					m_dehysteresisPulseWidthInMilliSecs = value;
					break;
				case 2:
					m_dehysteresisPulseMinSpanInHz = value*1e6;
					break;
				case 3:
					m_sweepRateInHzPerSecDehysterisisThreshold = value*1e9;
					break;
				case 4:
					m_backupPresweepFrequencyInHzDehysterisisThreshold = value*1e6;
					break;
				case 5:
					m_retraceFrequencyDeltaInHzDehysterisisThreshold = value*1e6;
					break;
				case 6:
					DehysteresisPulseShape = (int) value;
					break;
				case 7:
					ZeroFrequencyDwellTimeInMilliSec = value;
					break;
				case 8:
					DehysteresisMaxFreqInHz = value*1e6;
					break;
				case 9:
					MaxFreqDwellTimeInMilliSec = value;
					break;
				case 10:
					DehysteresisScanUpSweepRateInMHzPerMilliSec = value;
					break;
				case 11:
					DehysteresisScanDownSweepRateInMHzPerMilliSec = value;
					break;
				case 12:
					MiniDehysteresisBackupFrequency = value*1e9;
					break;
				case 13:
					DehysteresisBackupFrequencyThreshold = value*1e9;
					break;
				case 14:
					DehysteresisBackupMaxFreq = value*1e9;
					break;
			}
		}

		private void CobaltYtfScanRatesRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			double value = e.Value;
			switch (index)
			{
				case 0:
					// value saved for default normal scan ramp when not using aligned scan rates!
					if (!m_UseAlignedScanRates)
					{
						ScanUpRateNormal = value;
						m_scanUpRateNormal = value;
					}
					m_DefaultNormalScanUpRate = value;
					break;
				case 1:
					ScanUpRateAccuracy = value;
					break;
				case 2:
					ScanUpRateAlignment = value;
					break;
				case 3:
					ScanDownRateNormal = value;
					break;
				case 4:
					ScanDownRateAccuracy = value;
					break;
				case 5:
					ScanDownRateAlignment = value;
					break;
				case 6:
					m_scanUpRateNormalClampedRate = value;
					break;
			}
		}

		private void YtfDelayCoefficientsRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int inputIndex = e.Index;
			//skip title row
			if (inputIndex <= 0) return;

			int value = (int) e.Value;
			// Key 4 with an unbound latch falls through to the later checks, which ignore it.
			if (inputIndex == 4 && YtfDelayCompSlowSweepRateLatch != null && YtfDelayCompSlowSweepRateLatch.Bound)
			{
				YtfDelayCompSlowSweepRateLatch.Set((uint) value, false);
			}
			else if (inputIndex == 5)
			{
				PreselectorDelayCompBandSelect = value;
			}
			else if (inputIndex > 5 && inputIndex < 50)
			{ //input 0-3, 50-53 are band slow sweep latches, 4-5 are delay comp select, and 56 - 93 are not used
				m_OriginalDelayCoefficients[inputIndex] = value;
				if (!m_UseAlignedDelayCoefficients)
				{ //Only update the latch if we are using the original values, otherwise we will need to update the latch whenever it's time to use the old values
					Latch useLatch = m_DelayCoeffIndexLatchMapping[inputIndex];
					if (m_CurrentDelayCoefficients[inputIndex] != value && useLatch != null && useLatch.Bound)
					{
						m_CurrentDelayCoefficients[inputIndex] = value;
						useLatch.Set(value, false);
						if (inputIndex >= 6 && inputIndex < 10)
						{ // modifying a delay comp coefficient in [6:9] requires us to also set in [50:53], which are backups for BackToStart when in Scans
							int scanDictIndex = inputIndex + 44;
							useLatch = m_DelayCoeffIndexLatchMapping[scanDictIndex];
							if (useLatch != null && useLatch.Bound)
							{
								useLatch.Set(value, false);
							}
						}
					}
				}
			}

		}

		private void YtfAlignedDelayCoefficientsRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int inputIndex = e.Index;
			int value = (int) e.Value;
			//skip title row
			if (inputIndex <= 0) return;
			if (inputIndex == 2)
			{
				bool wasUsingAlignedDelayCoefficients = m_UseAlignedDelayCoefficients;
                //if zero then use un-aligned delayCoefficients, else use aligned delayCoefficients
				//if value = 2 then will also use aligned scan up rates!
                if (value == 0)
                {
					m_UseAlignedDelayCoefficients = false;
					ScanUpRateNormal = m_DefaultNormalScanUpRate;
					m_scanUpRateNormal = m_DefaultNormalScanUpRate;
                }
                else
                {
					m_UseAlignedDelayCoefficients = true;
					if (value == 2)
					{
						m_UseAlignedScanRates = true;
						ScanUpRateNormal = m_AlignedNormalScanUpRate;
						m_scanUpRateNormal = m_AlignedNormalScanUpRate;
					}
					else
					{
						m_UseAlignedScanRates = false;
						ScanUpRateNormal = m_DefaultNormalScanUpRate;
						m_scanUpRateNormal = m_DefaultNormalScanUpRate;
					}
                }
				//Delay values will be conditionally updated depending on if we already were using those coefficients
				if (wasUsingAlignedDelayCoefficients != m_UseAlignedDelayCoefficients)
				{
					UpdateDelayCompLatches();
				}
			}
			else if (inputIndex == 3)
			{
				//for now show that scan up normal is never slower than normal set via SCAN_UP_SWEEP_RATE_NORMAL
				m_AlignedNormalScanUpRate = Math.Max(m_DefaultNormalScanUpRate, value);
				if (m_UseAlignedScanRates)
				{
					ScanUpRateNormal = value;
					m_scanUpRateNormal = value;
				}
			}
			else if (inputIndex > 5 && inputIndex < 50)
			{ //input 0-3, 50-53 are band slow sweep latches, 4-5 are delay comp select, and 56 - 93 are not used
				m_AlignedDelayCoefficients[inputIndex] = value;
				if (m_UseAlignedDelayCoefficients)
				{ //Only update the latch if we are using the aligned values, otherwise we will need to update the latch when we transition to using the aligned values
					Latch useLatch = m_DelayCoeffIndexLatchMapping[inputIndex];
					if (m_CurrentDelayCoefficients[inputIndex] != value && useLatch != null && useLatch.Bound)
					{
						m_CurrentDelayCoefficients[inputIndex] = value;
						useLatch.Set(value, false);
						// The lower bound is guaranteed by the >5 check, so keys 6 to 9 mirror to
						// 50 to 53.
						if (inputIndex < 10)
						{ // modifying a delay comp coefficient in [6:9] requires us to also set in [50:53], which are backups for BackToStart when in Scans
							inputIndex = inputIndex + 44;
							useLatch = m_DelayCoeffIndexLatchMapping[inputIndex];
							if (useLatch != null && useLatch.Bound)
							{
								useLatch.Set(value, false);
							}
						}
					}
				}
			}

		}

		private void YtfTuningCoefficientsRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			double value = e.Value;
			switch (index)
			{
				case 0:
					TemperatureOfCharacterization = value;
					break;
				case 1:
					DateTimeOfCharacterization = value;
					break;
				case 2:
					TuningSlope = (int) value;
					break;
				case 3:
					TuningOffset = (short) value;
					break;
				default:
					// temp, lut0, lut1, ...
					index -= 4;
					SetArrTuningOffsetLookupTableData((uint) index, (int) value);
					break;
			}
		}

		private void CobaltYtfBandwidthModelRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			//skip title row
			if (index <= 0) return;

			double value = e.Value;
			switch (index)
			{
				case 1:
					m_zeroOrderCoeff = value;
					break;
				case 2:
					m_firstOrderCoeff = value;
					break;
				case 3:
					m_secondOrderCoeff = value;
					break;
			}
		}

		private void MaximumSweepRateMMWaveRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int rowNum = e.Index;

			if (rowNum <= 0)
				return;

			int keyValue = 0;

			// Format data and save it in a hash table.
			switch (rowNum)
			{
				case 1:
				case 2:
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
					// Rows are four groups of 8 indexes, one for each flag pair: (false, false),
					// (true, false), (false, true), (true, true). Rows above 32 fall to key 0 and
					// overwrite it.
					keyValue = AssembleMaximumSweepRatesHashKey(rowNum - 1, false, false);
					break;

				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
					keyValue = AssembleMaximumSweepRatesHashKey(rowNum - 9, true, false);
					break;
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
				case 23:
				case 24:
					keyValue = AssembleMaximumSweepRatesHashKey(rowNum - 17, false, true);
					break;
				case 25:
				case 26:
				case 27:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
					keyValue = AssembleMaximumSweepRatesHashKey(rowNum - 25, true, true);
					break;
			}

			double maxSweepRate = e.Value;
			// The file holds GHz/s, stored here in Hz/s.
			maxSweepRate *= 1E9;

			// Save the data.
			m_SavedMaxSweepRates[keyValue] = maxSweepRate;
		}

		private void mmWaveYtfBfcSettleTimesRowChanged(object sender, CalFileChangedEventArgs e)
		{
			// Update if row is nonzero (row 0 being the title row)
			if (e.Index < 1) return;

			// For all other rows update value
			double value = e.Value;
			switch (e.Index)
			{
				case 1: // Enable disable, 0 or 1
					// Any nonzero value enables it. This only changes the gate used by the next
					// setupBfc call, not the latch itself.
					m_bfcCalFileEnabled = Convert.ToBoolean(value);
					break;
				case 2: // Normal Mode (There is no fast on this)
					BfcSettlingNormalMode = Convert.ToInt32(value);
					break;
				case 3: // Accuracy Mode
					BfcSettlingAccuracyMode = Convert.ToInt32(value);
					break;
				case 4: // Alignment
					BfcSettlingAlignmentMode = Convert.ToInt32(value);
					break;
			}
		}

		/// <summary>
		/// Update the YTF off frequency.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mmWaveYtfOffFrequencyRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int row = e.Index;
			if (row == 1)
			{
				m_ytfOffFrequency = e.Value;
			}
		}

		private void CobaltBiasBoardConfigRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			if (index == 9)
			{
				int temperatureCompensationEnable = (int) e.Value;
				if (temperatureCompensationEnable == 1)
				{
					TemperatureCompensationEnable = true;
				}
				else
				{
					TemperatureCompensationEnable = false;
				}
			}
		}

		private void DelayCompStepScanAdjustConstantsRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			double value = e.Value;
			int stages = 0;
			int rbw = 0;
			uint key;
			switch (index)
			{
				case 0:
					m_MaxStartDelta = value;
					break;
				case 1:
					stages = 1;
					rbw = 1;
					break;
				case 2:
					stages = 2;
					rbw = 2;
					break;
				case 3:
					stages = 2;
					rbw = 1;
					break;
				case 4:
					stages = 3;
					rbw = 3;
					break;
				case 5:
					stages = 3;
					rbw = 2;
					break;
				case 6:
					stages = 4;
					rbw = 4;
					break;
				case 7:
					stages = 4;
					rbw = 3;
					break;
				case 8:
					stages = 4;
					rbw = 2;
					break;
				case 9:
					stages = 5;
					rbw = 5;
					break;
				case 10:
					stages = 5;
					rbw = 4;
					break;
				case 11:
					stages = 6;
					rbw = 6;
					break;
				case 12:
					stages = 6;
					rbw = 5;
					break;
				case 13:
					stages = 6;
					rbw = 4;
					break;
				default:
					stages = 0;
					rbw = 0;
					break;
			}
			// Rows outside 1 to 13, including row 0, also store under the (0,0) key. The
			// ContainsKey check uses the key's string form while the store uses the uint key.
			key = ConstructHashKey(stages, rbw);
			if (!m_stepFactors.ContainsKey(key.ToString()))
			{
				m_stepFactors[key] = value;
			}
		}

		private void DelayCompRampAdjustConstantsRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			double value = e.Value;
			switch (index)
			{
				case 0:
					m_Ramp2Adjust = value;
					break;
				case 1:
					m_Ramp3Adjust = value;
					break;
				case 2:
					m_Ramp4Adjust = value;
					break;
				case 3:
					m_Ramp5Adjust = value;
					break;
				case 4:
					m_Ramp6Adjust = value;
					break;
			}
		}

		private void CobaltAdditionalStepAdjustRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			int value = (int) e.Value;
			// The row index is used directly as the key, so rows map one-to-one with no title-row
			// skip.
			m_AdditionalStepAdjust[index] = value;
		}

		#endregion
	}
}
