/*
 * Drives a YIG-tuned preselector. It turns a frequency adjustment into a tuning-offset latch value
 * and routes the signal through or around the filter using whichever bypass switch object was
 * found. It also rescales the tuning slope from drift history read off the filter hardware.
 * Calibration-file row events fill most fields, and the impulse-response coefficients they set are
 * turned into weight arrays only when next needed, inside ConvolveDrift and
 * CalculateSelfHeatingDelta. Delay compensation uses one index space, 4 to 51, shared by
 * m_AlignedDelayCoefficients, m_CurrentDelayCoefficients and the latch map, and
 * FindDelayCompLatchIndex and ConvertDelayCompLatchIndexToCoeffTypes translate between that index
 * and band, coefficient type and start or scan set. Bind must run before Init, because Init reads
 * the thermometer and may write through the latch map that Bind creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using PelraRel.SAPhysics.AlignData;

namespace HADS
{
  public class uWaveYtf : Ytf
  {
    #region Private Constants for uWave and the cubefork

    /// <summary>
    /// Clamping limits applied by SetDelayCompLatch to each coefficient slot, where the slot is
    /// (index - 4) % 6; a step value ends up held to -256..255.
    /// </summary>
    public const int MAX_STEP_COEFF = 255;
    public const int MIN_STEP_COEFF = -256;

    /// <summary>
    /// Slope coefficients are held to 0..511; 511 is also the index that the two-argument
    /// GenerateSettlingCurve_Hz overload forces to zero.
    /// </summary>
    public const int MAX_SLOPE_COEFF = 511;
    public const int MIN_SLOPE_COEFF = 0;

    public const int MAX_RAMP_COEFF = 255;
    public const int MIN_RAMP_COEFF = 0;

    /// <summary>
    /// Ramp time is held to 14337..16384, so 20000 is written as 16384 and 10000 as 14337.
    /// </summary>
    public const int MAX_RAMP_TIME_COEFF = 16384;
    public const int MIN_RAMP_TIME_COEFF = 14337;

    public const int MAX_ADD_RAMP_COEFF = 255;
    public const int MIN_ADD_RAMP_COEFF = 0;

    /// <summary>
    /// Additional ramp time allows a wider range than ramp time, 8193..16384.
    /// </summary>
    public const int MAX_ADD_RAMP_TIME_COEFF = 16384;
    public const int MIN_ADD_RAMP_TIME_COEFF = 8193;

    #endregion

    #region Other uWave specific member variables

    // uWave specific delay compensation latches, since there are two extra ramp operations but no intermediate fractional delay
    public Latch YtfDelayCompBand1AddRampLatch;
    /// <summary>
    /// Add-ramp and add-ramp-time latches for the backed-up-to-start set;
    /// SetupDelayCompLatchMapping places them at slots 4 and 5 of each band's group, indices 8/9,
    /// 14/15, 20/21 and 26/27.
    /// </summary>
    public Latch YtfDelayCompBand1AddRampTimeLatch;
    public Latch YtfDelayCompBand2AddRampLatch;
    public Latch YtfDelayCompBand2AddRampTimeLatch;
    public Latch YtfDelayCompBand3AddRampLatch;
    public Latch YtfDelayCompBand3AddRampTimeLatch;
    public Latch YtfDelayCompBand4AddRampLatch;
    public Latch YtfDelayCompBand4AddRampTimeLatch;
    /// <summary>
    /// The Scan variants belong to the set used when a segment is not backed up to start, mapped 24
    /// indices higher at 32/33, 38/39, 44/45 and 50/51.
    /// </summary>
    public Latch YtfDelayCompBand1AddRampScanLatch;
    public Latch YtfDelayCompBand1AddRampTimeScanLatch;
    public Latch YtfDelayCompBand2AddRampScanLatch;
    public Latch YtfDelayCompBand2AddRampTimeScanLatch;
    public Latch YtfDelayCompBand3AddRampScanLatch;
    public Latch YtfDelayCompBand3AddRampTimeScanLatch;
    public Latch YtfDelayCompBand4AddRampScanLatch;
    public Latch YtfDelayCompBand4AddRampTimeScanLatch;

    /// <summary>
    /// Set to 1 by UpdateDelayCompLatches when the aligned coefficient table is in use and to 0
    /// when it is not.
    /// </summary>
    public Latch m_YtfDelayCompForceCobaltCoeffsLatch;

    /// <summary>
    /// Receives m_DelayCompSpeedAdjustDivider only while aligned coefficients are in use; otherwise
    /// UpdateDelayCompLatches writes 0 to it.
    /// </summary>
    public Latch YtfDelayCompSpeedAdjustDividerLatch;
    #endregion

    #region Protected members

    /// <summary>
    /// Both bypass switch fields are looked up under the same hardware name in Bind and filled by
    /// an as-cast, so which one is non-null depends on the runtime type of that object; the route
    /// and bypass-present logic checks m_YtfBypassSwitch first.
    /// </summary>
    protected PreselectorBypassSwitch m_YtfBypassSwitch;

    protected WidebandPreselectorBypassSwitchControl m_WBYtfBypassSwitch;

    /// <summary>
    /// Source of ByfaDriftHistory, which AdjustPreselectorSlope reads repeatedly to fill the drift
    /// queues.
    /// </summary>
    protected BasicYigFilterAssy m_YigFilter;

    /// <summary>
    /// Name of the aligned delay coefficient cal file, read by PullDelayCompCalFiles and subscribed
    /// to at the end of Init.
    /// </summary>
    protected string m_YtfAlignedDelayCalFileName;

    #region Temp Drift Stuff
    /// <summary>
    /// Parallel queues sized from row 0 of YtfFreqDriftMeasurement in Init; each new drift element
    /// read from hardware also adds one self-heating element, and ConvolveDrift does nothing if
    /// their lengths differ.
    /// </summary>
    private DriftQueue m_FreqDriftQueue;
    private DriftQueue m_SelfHeatQueue;
    /// <summary>
    /// Gains and time constants of the three-term drift impulse response, set from
    /// YtfFreqDriftImpulseResponse rows 1 to 6.
    /// </summary>
    private double m_ImpK1;
    private double m_ImpK2;
    private double m_ImpK3;
    private double m_ImpT1;
    private double m_ImpT2;
    private double m_ImpT3;
    /// <summary>
    /// Weights and time constants of the three-term self-heating response, set from rows 8 to 13 of
    /// the same file.
    /// </summary>
    private double m_Temp1;
    private double m_Temp2;
    private double m_Temp3;
    private double m_TempTau1;
    private double m_TempTau2;
    private double m_TempTau3;
    /// <summary>
    /// Ambient scale and time constant, loaded from rows 6 and 5 of YtfFreqDriftMeasurement in Init
    /// and updated by its row handler.
    /// </summary>
    private double m_AmbDelta;
    private double m_AmbTau;
    /// <summary>
    /// Tuning slope with drift taken out; AdjustPreselectorSlope multiplies it by m_AdjustFactor to
    /// get the slope it writes.
    /// </summary>
    private int m_OrigTuningSlope;
    private double m_AdjustFactor;
    /// <summary>
    /// Latest ambient and drift estimates from ConvolveDrift, in MHz at 26.5 GHz; both feed
    /// m_AdjustFactor and are set to 0 when their adjustment is disabled or the result is not
    /// finite.
    /// </summary>
    private double m_AmbientDriftAt26pt5GHz_MHz;
    private double m_DriftAt26pt5GHz_MHz;
    /// <summary>
    /// Thermometer reading taken in Init and at each tuning slope change; the ambient term measures
    /// temperature relative to it.
    /// </summary>
    private double m_TempAtLastTwoPoint;
    /// <summary>
    /// Seconds between drift history samples; used as the dt in every impulse response and as the
    /// minimum wait between timed slope adjustments.
    /// </summary>
    private readonly double DRIFT_HIST_TIME_INTERVAL = 1.6777216;
    /// <summary>
    /// Ambient drift captured right after a tuning slope change and subtracted from later ambient
    /// estimates, so the ambient correction restarts near zero from that point.
    /// </summary>
    private double m_AmbientZeroOffset;

    /// <summary>
    /// impulse response data for PreselectorDriftAdjust
    /// </summary>
    private double[] m_Impulse;

    /// <summary>
    /// impulse response data for PreselectorTempDriftAdj
    /// </summary>
    private double[] m_AmbientImpulse;

    /// <summary>
    /// impulse response data for SelfHeatCompensation
    /// </summary>
    private double[] m_SelfHeatImpulse;

    /// <summary>
    /// flag indicating whether or not to recalculate the impulse responses
    /// </summary>
    private bool m_RecalcImpulse = true;
    /// <summary>
    /// Set by cal file handlers so the self-heating and ambient weight arrays are rebuilt on their
    /// next use.
    /// </summary>
    private bool m_RecalcTempImp;
    private bool m_RecalcAmbImp;
    /// <summary>
    /// Enable flags from row 0 of YtfFreqDrift and YtfFreqTempDrift; when a flag is off,
    /// ConvolveDrift zeroes the matching estimate.
    /// </summary>
    private bool m_PreselDriftAdjEnabled = false;
    private bool m_PreselTempDriftAdjEnabled = false;
    /// <summary>
    /// Time of the last slope adjustment, checked by AdjustmentTimeElapsed.
    /// </summary>
    private DateTime m_AdjustmentTime = DateTime.Now;
    private bool m_ForcePreselectorCalculation = false; //Added for AMOD, predict settling time has to recalculate the tuning slope without settling delays
    #endregion

    /// <summary>
    /// Impulse-weighted average of recent BYFA temperatures from ConvolveDrift;
    /// YtfTempDeltaSinceAlign compares it against the snapshot taken by UpdateTwoPointCoilTemp.
    /// </summary>
    private double m_CoilTempEstimate;
    private double m_CoilTempAtLastAlign = 0;

    /// <summary>
    /// Slope in effect when the tuning offset latch was last written, so a slope change makes the
    /// PreselectorAdjustInHz setter rewrite the latch even when the adjustment itself is unchanged.
    /// </summary>
    private double m_PreselAdjustPrevSlope = 0;

    /// <summary>
    /// Per-band gains from three cal files, multiplied by the segment's GHz offset from its band
    /// edge in programRampAdjustRegisters.
    /// </summary>
    private RFBandDictionary<double> m_RampAdjustments = new RFBandDictionary<double>();
    private RFBandDictionary<double> m_AddRampAdjustments = new RFBandDictionary<double>();
    private RFBandDictionary<double> m_RampTimeAdjustments = new RFBandDictionary<double>();

    /// <summary>
    /// Cached from YtfDelayCompSpeedAdjustDivider row 1 so that UpdateDelayCompLatches can write it
    /// when aligned mode turns on.
    /// </summary>
    private int m_DelayCompSpeedAdjustDivider = 0;

    #endregion
    #region Constructor

    public uWaveYtf()
    {
      m_PreselDriftAdjEnabled = false;
      m_AdjustFactor = 0;
      m_OrigTuningSlope = 0;
      m_RecalcImpulse = true;
      m_AdjustmentTime = DateTime.Now;
      m_AmbientZeroOffset = 0;
      m_ForcePreselectorCalculation = false;

      m_PreselAdjustPrevSlope = 0;

      m_YtfAlignedDelayCalFileName = "YtfAlignedDelayComp";

      m_RampAdjustments = new RFBandDictionary<double>();
      m_AddRampAdjustments = new RFBandDictionary<double>();
      m_RampTimeAdjustments = new RFBandDictionary<double>();
    }

    #endregion
    #region Public overridden commands

    /// <summary>
    /// Get/Set Preselector Adjustment in Hz
    /// </summary>
    public override double PreselectorAdjustInHz
    {
      get { return m_PreselectorAdjustInHz; }
      set
      {
        // Clamped to ±500 MHz before the comparison, so 7e8 is stored and used as 5e8.
        if (value > 5e8) value = 5e8;
        if (value < -5e8) value = -5e8;

        // The latch is rewritten when the value changed, when the slope differs from the one used
        // last time, or when m_sync forces a resend.
        if (value != m_PreselectorAdjustInHz || m_PreselAdjustPrevSlope != m_TuningSlope || m_sync)
        {
          if (YtfTuningSlopeLatch != null && YtfTuningSlopeLatch.Bound &&
            YtfTuningOffsetLatch != null && YtfTuningOffsetLatch.Bound)
          {
            // Fields update only when both latches are bound, so a call while they are unbound
            // leaves the old value and the next call retries. The offset is recomputed from the
            // unadjusted m_TuningOffset each time, so adjustments do not accumulate: offset 100,
            // slope 20000 and 1e8 Hz give 100 + 1e8*20000/4/2.7e10 = 118.52, written as 119.
            m_PreselectorAdjustInHz = value;
            m_PreselAdjustPrevSlope = m_TuningSlope;
            // (Tuning Offset) + (Preselector Adjust x Tuning Slope / 4 / 27 GHz)
            Int16 newTuningOffset = (Int16)Math.Round(m_TuningOffset + (m_PreselectorAdjustInHz * m_TuningSlope / 4 / 2.7e10));

            //Set the offset
            YtfTuningOffsetLatch.Set(newTuningOffset, false);
          }
        }
      }
    }

    /// <summary>
    /// Get/Set Preselector Route as defined in enumeration PreselectorRouteSelectEnum
    /// </summary>
    public override Preselector.PreselectorRouteSelectEnum PreselectorRoute
    {
      get
      {
        // The getter reads the physical switch and refreshes the cached route; a position other
        // than Closed or Opened, or no switch at all, returns the cached value.
        if (m_YtfBypassSwitch != null)
        {
          switch (m_YtfBypassSwitch.SwitchPosition)
          {
            case BasicSwitch.PositionEnum.Closed:
              m_PreselectorRoute = Preselector.PreselectorRouteSelectEnum.Presel;
              break;
            case BasicSwitch.PositionEnum.Opened:
              m_PreselectorRoute = Preselector.PreselectorRouteSelectEnum.PreselBypass;
              break;
          }
        }
        else if (m_WBYtfBypassSwitch != null)
        {
          switch (m_WBYtfBypassSwitch.SwitchPosition)
          {
            case BasicSwitch.PositionEnum.Closed:
              m_PreselectorRoute = Preselector.PreselectorRouteSelectEnum.Presel;
              break;
            case BasicSwitch.PositionEnum.Opened:
              m_PreselectorRoute = Preselector.PreselectorRouteSelectEnum.PreselBypass;
              break;
          }
        }

        return m_PreselectorRoute;
      }

      set
      {
        // Unchanged routes are skipped unless m_sync is set. Any value other than PreselBypass
        // closes the switch, and every switch write bumps the bypass-switch statistic. With no
        // switch object, the cached route becomes Presel whatever was requested.
        if (value != m_PreselectorRoute || m_sync)
        {
          if (m_YtfBypassSwitch != null)
          {
            switch (value)
            {
              case Preselector.PreselectorRouteSelectEnum.PreselBypass:
                m_YtfBypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened; //SW101 goes to Bypass.
                m_hardwareStatistics.IncrementPreselectorBypassSwith();
                break;
              case Preselector.PreselectorRouteSelectEnum.Presel:
              default:
                m_YtfBypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed; //SW101 Goes to YTF
                m_hardwareStatistics.IncrementPreselectorBypassSwith();
                break;
            }

            // The requested value is cached as given, even when the default branch closed the
            // switch for a value that is not listed.
            m_PreselectorRoute = value;
          }
          else if (m_WBYtfBypassSwitch != null)
          {
            switch (value)
            {
              case Preselector.PreselectorRouteSelectEnum.PreselBypass:
                m_WBYtfBypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Opened; //SW101 goes to Bypass.
                m_hardwareStatistics.IncrementPreselectorBypassSwith();
                break;
              case Preselector.PreselectorRouteSelectEnum.Presel:
              default:
                m_WBYtfBypassSwitch.SwitchPosition = BasicSwitch.PositionEnum.Closed; //SW101 Goes to YTF
                m_hardwareStatistics.IncrementPreselectorBypassSwith();
                break;
            }

            m_PreselectorRoute = value;
          }
          else
          {
            //Bypass switch not present, so always use the preselector--which it will
            //have to do because the bypass doesn't exist!
            m_PreselectorRoute = Preselector.PreselectorRouteSelectEnum.Presel;
          }
        }
      }
    }

    /// <summary>
    /// Is a Bypass Switch present in the Preselector?
    /// </summary>
    public override bool PreselectorBypassPresent
    {
      get
      {
        bool returnValue = false;

        // True when either switch object exists and reports PreselectorBypass; false when neither
        // switch is present.
        if (m_YtfBypassSwitch != null
        && m_YtfBypassSwitch.PreselectorBypass == true)
        {
          returnValue = true;
        }
        else if (m_WBYtfBypassSwitch != null
        && m_WBYtfBypassSwitch.PreselectorBypass == true)
        {
          returnValue = true;
        }

        return returnValue;
      }
    }

    public double AdjustFactor { get { return m_AdjustFactor; } }

    public override double YtfTempDeltaSinceAlign
    {
      get
      {
        // Reading this may refresh the drift state and write TuningSlope, because
        // AdjustPreselectorSlope runs first whenever its interval has elapsed; the result is the
        // coil temperature change since UpdateTwoPointCoilTemp.
        AdjustPreselectorSlope();
        return (m_CoilTempEstimate - m_CoilTempAtLastAlign);
      }
    }

    #region Delay Compensation Latch Override Protected Members

    protected virtual int Ramp1Value
    {
      // These accessors read the cached value last written for the set chosen by
      // m_BackedUpToStart, which is -1 until written. They write through SetDelayCompLatch, so
      // values are clamped and only changed ones reach the hardware.
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(1, DelayCoefficientType.Ramp, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 1, DelayCoefficientType.Ramp, m_BackedUpToStart); }
    }

    protected virtual int RampTime1Value
    {
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(1, DelayCoefficientType.RampTime, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 1, DelayCoefficientType.RampTime, m_BackedUpToStart); }
    }

    protected virtual int RampTime2Value
    {
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(2, DelayCoefficientType.RampTime, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 2, DelayCoefficientType.RampTime, m_BackedUpToStart); }
    }

    protected virtual int RampTime3Value
    {
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(3, DelayCoefficientType.RampTime, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 3, DelayCoefficientType.RampTime, m_BackedUpToStart); }
    }

    protected virtual int RampTime4Value
    {
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(4, DelayCoefficientType.RampTime, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 4, DelayCoefficientType.RampTime, m_BackedUpToStart); }
    }

    /// <summary>
    /// The AddRamp accessors use slot 4; for example, band 2 backed up to start maps to index 4 + 4
    /// + 6 = 14.
    /// </summary>
    protected int AddRamp1Value
    {
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(1, DelayCoefficientType.AddRamp, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 1, DelayCoefficientType.AddRamp, m_BackedUpToStart); }
    }

    protected int AddRamp2Value
    {
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(2, DelayCoefficientType.AddRamp, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 2, DelayCoefficientType.AddRamp, m_BackedUpToStart); }
    }

    protected int AddRamp3Value
    {
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(3, DelayCoefficientType.AddRamp, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 3, DelayCoefficientType.AddRamp, m_BackedUpToStart); }
    }

    protected int AddRamp4Value
    {
      get { return m_CurrentDelayCoefficients[FindDelayCompLatchIndex(4, DelayCoefficientType.AddRamp, m_BackedUpToStart)]; }
      set { SetDelayCompLatch(value, 4, DelayCoefficientType.AddRamp, m_BackedUpToStart); }
    }

    #endregion

    #endregion
    #region Public Overridden Methods

    public override void Bind(HardwareManager hwMgr)
    {
      // Base binding runs first; the latches bound and mapped below are used later by Init and by
      // the row handlers.
      base.Bind(hwMgr);

      m_YtfTherm = hwMgr.GetHardware("ByfaThermometer") as Thermometer;
      m_YtfBypassSwitch = hwMgr.GetHardware("YtfBypassSwitch") as PreselectorBypassSwitch;
      m_WBYtfBypassSwitch = hwMgr.GetHardware("YtfBypassSwitch") as WidebandPreselectorBypassSwitchControl;
      m_YigFilter = hwMgr.GetHardware("BasicYigFilter") as BasicYigFilterAssy;

      // register for cal file notifications
      PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile cf = AlignDataFactory.Instance.GetCalFile("YtfDehysteresisPulseWidth") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      // Each cal file is optional here: when a file is missing, its handler is simply not
      // subscribed.
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfDehysteresisPulseWidthRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfTuningCoefficients") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfTuningCoefficientsRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfDelayCoefficients") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfDelayCoefficientsRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfBandwidthModel") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfBandwidthModelRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("MaximumSweepRate") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(MaximumSweepRateRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfBfcSettleTimes") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfBfcSettleTimesRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfOffFrequency") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfOffFrequencyRowChanged);

      //YtfFreqDriftImpulseResponse//
      cf = AlignDataFactory.Instance.GetCalFile("YtfFreqDriftImpulseResponse") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfFreqDriftImpulseResponseRowChanged);

      // PredictSettings instances stop here, so they do not subscribe to the delay comp adjustment
      // files, bind the extra latches or build the latch map.
      if (Name.IndexOf("PredictSettings") >= 0) return;

      cf = AlignDataFactory.Instance.GetCalFile("YtfDelayCompStepScanAdjust") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfDelayCompStepScanAdjustRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfDelayCompAlignedRampAdjust") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfDelayCompAlignedRampAdjust);

      cf = AlignDataFactory.Instance.GetCalFile("YtfDelayCompAdditionalStepAdjust") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfDelayCompAdditionalStepAdjustRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfDelayCompAddRampAdjust") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfDelayCompAddRampAdjustRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfDelayCompRampTimeAdjust") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfDelayCompRampTimeAdjustRowChanged);

      cf = AlignDataFactory.Instance.GetCalFile("YtfDelayCompSpeedAdjustDivider") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      if (cf != null)
        cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfDelayCompSpeedAdjustDividerRowChanged);

      //bind uWave specific delay compensation latches
      YtfDelayCompBand1AddRampLatch.Bind(hwMgr);
      YtfDelayCompBand1AddRampTimeLatch.Bind(hwMgr);
      YtfDelayCompBand2AddRampLatch.Bind(hwMgr);
      YtfDelayCompBand2AddRampTimeLatch.Bind(hwMgr);
      YtfDelayCompBand3AddRampLatch.Bind(hwMgr);
      YtfDelayCompBand3AddRampTimeLatch.Bind(hwMgr);
      YtfDelayCompBand4AddRampLatch.Bind(hwMgr);
      YtfDelayCompBand4AddRampTimeLatch.Bind(hwMgr);
      YtfDelayCompBand1AddRampScanLatch.Bind(hwMgr);
      YtfDelayCompBand1AddRampTimeScanLatch.Bind(hwMgr);
      YtfDelayCompBand2AddRampScanLatch.Bind(hwMgr);
      YtfDelayCompBand2AddRampTimeScanLatch.Bind(hwMgr);
      YtfDelayCompBand3AddRampScanLatch.Bind(hwMgr);
      YtfDelayCompBand3AddRampTimeScanLatch.Bind(hwMgr);
      YtfDelayCompBand4AddRampScanLatch.Bind(hwMgr);
      YtfDelayCompBand4AddRampTimeScanLatch.Bind(hwMgr);
      m_YtfDelayCompForceCobaltCoeffsLatch.Bind(hwMgr);

      // SetupDelayCompLatchMapping, which follows, builds the index-to-latch map and seeds the
      // coefficient cache with -1; both must exist before any SetDelayCompLatch call.
      YtfDelayCompSpeedAdjustDividerLatch.Bind(hwMgr);

      //setup latch mapping for variables which are different for this uWave
      SetupDelayCompLatchMapping();
    }

    public override void Init()
    {
      base.Init();

      // init the temp drift stuff
      PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile cf = AlignDataFactory.Instance.GetCalFile("YtfFreqDriftMeasurement") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      // Unlike Bind, Init reads these files without null checks, so YtfFreqDriftMeasurement,
      // YtfFreqDrift, YtfFreqTempDrift and the aligned delay file must exist. Row 0 sets the queue
      // size, and rows 5 and 6 load the ambient parameters before any row event.
      cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfFreqDriftMeasurementRowChanged);
      m_FreqDriftQueue = new DriftQueue((int)cf[0]);
      m_SelfHeatQueue = new DriftQueue((int)cf[0]);
      m_AmbTau = cf[5];
      m_AmbDelta = cf[6];
      // Initial ambient reference temperature; this requires m_YtfTherm, which is set in Bind.
      m_TempAtLastTwoPoint = m_YtfTherm.TemperatureReading;

      // drift enable/disable flag
      cf = AlignDataFactory.Instance.GetCalFile("YtfFreqDrift") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfFreqDriftRowChanged);
      PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile cf2 = AlignDataFactory.Instance.GetCalFile("YtfFreqTempDrift") as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      cf2.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfFreqTempDriftRowChanged);

      // PredictSettings instances return here, before the enable flags are read or delay comp
      // hardware is touched. For other instances, a row 0 value of NaN or -1 in YtfFreqDrift or
      // YtfFreqTempDrift disables the matching adjustment.
      if (Name.IndexOf("PredictSettings") >= 0) return;

      //if this is negative one, then disable YTF drift adjustment
      m_PreselDriftAdjEnabled = !(double.IsNaN(cf.GetValue(0)) || (cf.GetValue(0) == -1));

      //if this is negative one, then disable Ambient Temp drift adjustment
      m_PreselTempDriftAdjEnabled = !(double.IsNaN(cf2.GetValue(0)) || (cf2.GetValue(0) == -1));

      //Turn off Step-Scan adjust for boards without delay comp
      if (YtfDelayCompStepScanAdjust != null && YtfDelayCompStepScanAdjust.Bound)
      {
        YtfDelayCompStepScanAdjust.Set(0);
      }

      //preload the delay compensation cal files into the aligned delay compensation table ahead of time
      PullDelayCompCalFiles();
      // Loads the aligned table and its mode flag first, then either pushes the table to the
      // latches or clears the cobalt flag and the divider.
      UpdateDelayCompLatches();

      //The Aligned Delay Comp Coefficients file is a changeable file.
      //Pull that file, and program the coefficients flagged for updates in that file, i.e. N150 will have flag turn on to trigger the calibrator to make coarse adjustment on all 3 bands.
      cf = AlignDataFactory.Instance.GetCalFile(m_YtfAlignedDelayCalFileName) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      // Subscribed only after the preload, so later row changes update single coefficients or
      // toggle aligned mode.
      cf.ItemChanged += new PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile.ItemChangedEventHandler(YtfAlignedDelayCoefficientsRowChanged);
    }

    /// <summary>
    /// Program preselector for a given segment
    /// </summary>
    protected override void ProgramPreselector(PreselectorSegment preselectorSegment, int preselectorSegmentCount)
    {
      // delay comp stuff
      if (m_UseAlignedDelayCoefficients)
      {
        // The low bits hold the segment's band, and bit 3 is set below for segments backed up to
        // start; for example, band 2 backed up gives 0x2 | 0x8 = 10.
        int bandBits = preselectorSegment.Band;

        //if this is a zero span segment, then leave the current settings on whatever the current band is
        if (preselectorSegment.StartFreq == preselectorSegment.StopFreq)
        {
          //don't reprogram anything since this is a zero span segment -- we want to continue whatever it was doing
        }
        else
        {
          if (preselectorSegment.BackedUpToStart)
          {
            //bit 3 selects between Start and Stop processing
            bandBits |= 0x8;
            // m_BackedUpToStart also steers the Ramp and AddRamp accessors to the start set
            // (indices 4-27) instead of the scan set (28-51).
            m_BackedUpToStart = true;

          }
          else
            m_BackedUpToStart = false;

          PreselectorDelayCompBandSelect = bandBits;

          int stepScanAdjust;

          if (EnableDebugOutput)
          {
            StringBuilder sb = new StringBuilder();
            sb.Append("Additional Step Adjust: ");
            sb.Append(preselectorSegment.AdditionalStepAdjust.ToString());
            sb.Append("\n\n");
            System.Diagnostics.Debug.WriteLine(sb.ToString());
          }

          stepScanAdjust = preselectorSegment.DelayCompStepAdjustScan + preselectorSegment.AdditionalStepAdjust;

          // The total step adjust is clamped to the signed 8-bit range, -128..127.
          if (stepScanAdjust > 127)
            stepScanAdjust = 127;
          else if (stepScanAdjust < -128)
            stepScanAdjust = -128;

          // In the default unchecked context the byte cast stores negative values in two's
          // complement, so -5 becomes 251.
          YtfDelayCompStepScanAdjust.Set((byte)stepScanAdjust);

          // The clamped signed value, not the byte, is passed on for the ramp arithmetic.
          programRampAdjustRegisters(preselectorSegment, DisableStepScanAdjust, stepScanAdjust);
        }
      }
      // Base programming runs for every segment, including zero span segments and non-aligned
      // mode.
      base.ProgramPreselector(preselectorSegment, preselectorSegmentCount);
    }

    /// <summary>
    /// Finalize ramps programming of the ramp registers.
    /// </summary>
    /// <param name="segment">The preselector sweep segment.</param>
    private void programRampAdjustRegisters(PreselectorSegment segment, bool disableStepAdjust, int stepScanAdjust)
    {
      int coeffs_index;

      // 6 is band 1's ramp slot in the start set (4 + 2), and 30 is the same slot in the scan set
      // (6 + 24). Each later band adds 6, and offsets +1 and +2 reach ramp time and add ramp.
      coeffs_index = 6;//Band 1, Aligned Start

      if (!segment.BackedUpToStart)
        coeffs_index = 30;

      Dictionary<int, int> coeffs;

      coeffs = m_AlignedDelayCoefficients;

      // With step adjust disabled, the aligned coefficients for the segment's band are copied
      // unchanged; bands outside 1-4 program nothing.
      if (disableStepAdjust)
      {
        switch (segment.Band)
        {
          case 1:
            this.Ramp1Value = coeffs[coeffs_index];
            this.RampTime1Value = coeffs[coeffs_index + 1];
            this.AddRamp1Value = coeffs[coeffs_index + 2];
            break;
          case 2:
            this.Ramp2Value = coeffs[coeffs_index + 6];
            this.RampTime2Value = coeffs[coeffs_index + 7];
            this.AddRamp2Value = coeffs[coeffs_index + 8];
            break;
          case 3:
            this.Ramp3Value = coeffs[coeffs_index + 12];
            this.RampTime3Value = coeffs[coeffs_index + 13];
            this.AddRamp3Value = coeffs[coeffs_index + 14];
            break;
          case 4:
            this.Ramp4Value = coeffs[coeffs_index + 18];
            this.RampTime4Value = coeffs[coeffs_index + 19];
            this.AddRamp4Value = coeffs[coeffs_index + 20];
            break;
        }
      }
      else
      {
        // Otherwise the step-scan adjust is added to ramp and subtracted from add ramp, and each
        // coefficient gets a per-band gain times the GHz offset from the band edge; ramp and add
        // ramp also scale with SweepRateFactor, while ramp time does not.
        double frequencyOffsetFromBandEdge_GHz = GetSegmentOffsetFromBandEdge_GHz(segment);

        switch (segment.Band)
        {
          case 1:
            // Example: coefficient 100, step adjust 10, gain 2, offset 1.5 GHz and factor 1 give
            // 100 + 10 + 3 = 113. The int cast truncates toward zero, and SetDelayCompLatch then
            // clamps the result to 0..255.
            this.Ramp1Value = (int)(coeffs[coeffs_index] + stepScanAdjust + m_RampAdjustments[1] * frequencyOffsetFromBandEdge_GHz * segment.SweepRateFactor);
            this.RampTime1Value = (int)(coeffs[coeffs_index + 1] + m_RampTimeAdjustments[1] * frequencyOffsetFromBandEdge_GHz);
            this.AddRamp1Value = (int)(coeffs[coeffs_index + 2] - stepScanAdjust + m_AddRampAdjustments[1] * frequencyOffsetFromBandEdge_GHz * segment.SweepRateFactor);
            break;
          case 2:
            this.Ramp2Value = (int)(coeffs[coeffs_index + 6] + stepScanAdjust + m_RampAdjustments[2] * frequencyOffsetFromBandEdge_GHz * segment.SweepRateFactor);
            this.RampTime2Value = (int)(coeffs[coeffs_index + 7] + m_RampTimeAdjustments[2] * frequencyOffsetFromBandEdge_GHz);
            this.AddRamp2Value = (int)(coeffs[coeffs_index + 8] - stepScanAdjust + m_AddRampAdjustments[2] * frequencyOffsetFromBandEdge_GHz * segment.SweepRateFactor);
            break;
          case 3:
            this.Ramp3Value = (int)(coeffs[coeffs_index + 12] + stepScanAdjust + m_RampAdjustments[3] * frequencyOffsetFromBandEdge_GHz * segment.SweepRateFactor);
            this.RampTime3Value = (int)(coeffs[coeffs_index + 13] + m_RampTimeAdjustments[3] * frequencyOffsetFromBandEdge_GHz);
            this.AddRamp3Value = (int)(coeffs[coeffs_index + 14] - stepScanAdjust + m_AddRampAdjustments[3] * frequencyOffsetFromBandEdge_GHz * segment.SweepRateFactor);
            break;
          case 4:
            this.Ramp4Value = (int)(coeffs[coeffs_index + 18] + stepScanAdjust + m_RampAdjustments[4] * frequencyOffsetFromBandEdge_GHz * segment.SweepRateFactor);
            this.RampTime4Value = (int)(coeffs[coeffs_index + 19] + m_RampTimeAdjustments[4] * frequencyOffsetFromBandEdge_GHz);
            this.AddRamp4Value = (int)(coeffs[coeffs_index + 20] - stepScanAdjust + m_AddRampAdjustments[4] * frequencyOffsetFromBandEdge_GHz * segment.SweepRateFactor);
            break;
        }
      }
    }

    public override void AdjustPreselectorSlope()
    {
      // Runs at most once per DRIFT_HIST_TIME_INTERVAL unless forced by TuningSlopeChanged; the
      // timestamp is reset before the work starts.
      if (AdjustmentTimeElapsed() || m_ForcePreselectorCalculation)
      {
        m_AdjustmentTime = DateTime.Now;

        // update the frequency drift queue
        DriftElement de;

        //read until two consecutive elements have already been retrieved
        de = new DriftElement(m_YigFilter.ByfaDriftHistory);
        // Each read of ByfaDriftHistory yields one element, and new elements are queued. The loop
        // stops only after two consecutive reads report already retrieved, so a single stale read
        // does not end the loop.
        while (true)
        {
          if (de.AlreadyRetrieved)
          {
            de = new DriftElement(m_YigFilter.ByfaDriftHistory);
            if (de.AlreadyRetrieved)
              break;
          }

          if (!de.AlreadyRetrieved)
          {
            m_FreqDriftQueue.Enqueue(de);
            // The self-heating delta is computed after the new drift element is queued, so that
            // element is included in the array but weighted by m_SelfHeatImpulse[0], which is 0;
            // both queues grow together.
            m_SelfHeatQueue.Enqueue(new DriftElement(0.0, 0.0, CalculateSelfHeatingDelta()));
          }

          de = new DriftElement(m_YigFilter.ByfaDriftHistory);
        }

        // convolve the stuff
        if (ConvolveDrift(m_FreqDriftQueue.ToArray(), m_SelfHeatQueue.ToArray()))
        {
          // Scales the drift-free slope by the combined drift at 26.5 GHz: 10 MHz of drift plus 3
          // MHz of ambient gives 1 - 13/26500 = 0.99951, so 20000 becomes 19990.
          m_AdjustFactor = 1.0 - (m_DriftAt26pt5GHz_MHz + m_AmbientDriftAt26pt5GHz_MHz) / 26500.0;
          int tuningSlope = (int)Math.Round(m_OrigTuningSlope * m_AdjustFactor);

          // A forced run only refreshes the estimates and m_AdjustFactor; the slope is left for
          // the next timed run.
          if (!m_ForcePreselectorCalculation)
          {
            TuningSlope = tuningSlope;

          }
        }
      }
    }

    public override double[] GenerateSettlingCurve_Hz(double ampl_MHz, double tau, double[] timeArray_s)
    {
      double[] settlingCurve = new double[timeArray_s.Length];

      // Evaluates ComputeSettlingCurve with zero offset at each time, converting seconds to ms on
      // the way in and MHz to Hz on the way out; the output has the same length as the input.
      for (int i = 0; i < timeArray_s.Length; ++i)
      {
        double time_ms = timeArray_s[i] * 1000;
        double freq_MHz = ComputeSettlingCurve(ampl_MHz, tau, 0, time_ms);

        settlingCurve[i] = freq_MHz * 1e6;
      }

      return settlingCurve;
    }

    public override double[] GenerateSettlingCurve_Hz(double ampl_MHz, double tau)
    {
      // Builds DELAY_COMP_RAM_SIZE time points spaced 0.4096 ms apart, starting at 0.
      double[] timeArray_s = new double[DELAY_COMP_RAM_SIZE];
      double interval_s = 0.4096 / 1000d;

      for (int i = 0; i < DELAY_COMP_RAM_SIZE; ++i)
      {
        double time_s = i * interval_s;
        timeArray_s[i] = time_s;
      }

      double[] settlingCurve = GenerateSettlingCurve_Hz(ampl_MHz, tau, timeArray_s);
      // The point at index 511 is forced to 0, so DELAY_COMP_RAM_SIZE must exceed 511.
      settlingCurve[MAX_SLOPE_COEFF] = 0; 

      return settlingCurve;
    }

    public override double ComputeSettlingCurve(double ampl_MHz, double tau, double offset_MHz, double time_ms)
    {
      // Decays with the square root of the time in ms: amplitude 2 MHz, tau 1 and offset 0 at 4 ms
      // give 2 * e^-2 = 0.271 MHz.
      return ampl_MHz * Math.Exp(-Math.Sqrt(time_ms) / tau) + offset_MHz;
    }
    public override void UpdateTwoPointCoilTemp()
    {
      // Sets the reference used by YtfTempDeltaSinceAlign; the estimate itself is refreshed only
      // in ConvolveDrift.
      m_CoilTempAtLastAlign = m_CoilTempEstimate;
    }

    public void ClearDriftQueues()
    {
      // The queues exist only after Init, hence the null checks.
      if (m_FreqDriftQueue != null)
        m_FreqDriftQueue.Clear();
      if (m_SelfHeatQueue != null)
        m_SelfHeatQueue.Clear();
    }

    public override UInt32 ComputeFreqCount4Register(Double freqInHz)
    {
      // Scales the frequency to 18 bits of 27 GHz: 13.5 GHz gives 131072, and 27 GHz gives 262144,
      // one above the cap that LimitFreq applies.
      return (UInt32)Math.Round((freqInHz / 2.7e10) * (Math.Pow(2, 18)));
    }

    protected override void LimitFreq(ref UInt32 freq)
    {
      // Caps the count at 2^18 - 1; because the value is unsigned, the second test can match only
      // 0.
      if (freq > 262143)
        freq = 262143;

      if (freq <= 0)
        freq = 0;
    }
    #endregion
    #region Private Methods

    private bool ConvolveDrift(DriftElement[] drift, DriftElement[] tempDrift)
    {
      // Both queues must be equally long; otherwise no estimate changes, and the caller leaves the
      // slope alone.
      if (drift.Length != tempDrift.Length)
        return false;

      double exp;
      double sum = 0;
      double at = 0;
      m_CoilTempEstimate = 0;

      double impSumSum = 0;
      double impAtSum = 0;

      // make sure we have the impulse response
      if (m_RecalcImpulse || m_Impulse == null || m_Impulse.Length != m_FreqDriftQueue.MaxSize())
      {
        // Rebuilt when coefficients changed or the queue size differs; each entry is dt times a
        // sum of three exponentials in the sample age i*dt.
        m_Impulse = new double[m_FreqDriftQueue.MaxSize()];

        for (int i = 0; i < m_Impulse.Length; ++i)
        {
          // exp*dt - for a constant dt of DRIFT_HIST_TIME_INTERVAL
          exp = i * DRIFT_HIST_TIME_INTERVAL;
          m_Impulse[i] = DRIFT_HIST_TIME_INTERVAL
            * ((m_ImpK1 + m_ImpK2 + m_ImpK3) / (2 * m_ImpK1 * m_ImpT1) * Math.Exp(-exp / m_ImpT1)
            + (m_ImpK1 - m_ImpK2 + m_ImpK3) / (2 * m_ImpK1 * m_ImpT2) * Math.Exp(-exp / m_ImpT2)
            - m_ImpK3 / (m_ImpK1 * m_ImpT3) * Math.Exp(-exp / m_ImpT3));
        }

        m_RecalcImpulse = false;
      }

      // make sure we have the ambient impulse response
      if (m_RecalcAmbImp || m_AmbientImpulse == null || m_AmbientImpulse.Length != m_FreqDriftQueue.MaxSize())
      {
        // The ambient weights are a single normalized exponential, dt * e^(-t/tau) / tau.
        m_AmbientImpulse = new double[m_FreqDriftQueue.MaxSize()];

        for (int i = 0; i < m_AmbientImpulse.Length; ++i)
        {
          exp = i * DRIFT_HIST_TIME_INTERVAL;
          m_AmbientImpulse[i] = DRIFT_HIST_TIME_INTERVAL * Math.Exp(-exp / m_AmbTau) / m_AmbTau;
        }

        m_RecalcAmbImp = false;
      }

      int maxIndex = drift.Length - 1;
      for (int i = maxIndex; i >= 0; --i)
      {
        // Array element i is weighted by impulse[maxIndex - i], so the last element gets
        // impulse[0]; with 3 elements, drift[2] uses m_Impulse[0] and drift[0] uses m_Impulse[2].
        int index = maxIndex - i;

        double impulse = m_Impulse[index];
        impSumSum += impulse;
        sum += drift[i].ExpectedOffset_MHz * impulse;

        // ambient temp
        impulse = m_AmbientImpulse[index];
        impAtSum += impulse;
        // The ambient term is the temperature change since the last two-point reference, minus the
        // self-heating estimate stored for that sample, times m_AmbDelta. The coil temperature
        // estimate uses the same ambient weights.
        at += (drift[i].ByfaTemp_C - m_TempAtLastTwoPoint - tempDrift[i].ByfaTemp_C) * m_AmbDelta * impulse;
        m_CoilTempEstimate += (drift[i].ByfaTemp_C * impulse);
      }

      // adjust the tuning slope
      if (m_PreselDriftAdjEnabled)
      {
        // Dividing by the weight sum turns the sum into a weighted average; NaN or infinity, for
        // example 0/0 from an empty queue, is reset to 0.
        m_DriftAt26pt5GHz_MHz = sum / impSumSum;

        if (double.IsNaN(m_DriftAt26pt5GHz_MHz) ||
          double.IsPositiveInfinity(m_DriftAt26pt5GHz_MHz) || double.IsNegativeInfinity(m_DriftAt26pt5GHz_MHz))
        {
          m_DriftAt26pt5GHz_MHz = 0;
        }
      }
      else
      {
        m_DriftAt26pt5GHz_MHz = 0;
      }

      // Uses the same weights as the ambient term, giving the weighted average BYFA temperature.
      m_CoilTempEstimate /= impAtSum;

      if (m_PreselTempDriftAdjEnabled)
      {
        // The zero offset captured in TuningSlopeChanged is removed, so the ambient drift starts
        // from about 0 after each slope change.
        m_AmbientDriftAt26pt5GHz_MHz = at / impAtSum - m_AmbientZeroOffset;

        if (double.IsNaN(m_AmbientDriftAt26pt5GHz_MHz) ||
          double.IsPositiveInfinity(m_AmbientDriftAt26pt5GHz_MHz) || double.IsNegativeInfinity(m_AmbientDriftAt26pt5GHz_MHz))
        {
          m_AmbientDriftAt26pt5GHz_MHz = 0;
        }
      }
      else
      {
        m_AmbientDriftAt26pt5GHz_MHz = 0;
      }

      return true;
    }

    private double CalculateSelfHeatingDelta()
    {
      double sum = 0;
      double impSumSum = 0;
      // make sure we have the self-heating impulse response
      if (m_RecalcTempImp || m_SelfHeatImpulse == null || m_SelfHeatImpulse.Length != m_SelfHeatQueue.MaxSize())
      {
        // Rebuilt when flagged or resized; the three exponentials are weighted by m_Temp1..3 over
        // their taus and divided by the total of the three weights.
        m_SelfHeatImpulse = new double[m_SelfHeatQueue.MaxSize()];
        m_SelfHeatImpulse[0] = 0;   // let's cut the response off at the last sample - no 2nd order stuff

        for (int i = 1; i < m_SelfHeatImpulse.Length; ++i)
        {
          double exp = i * DRIFT_HIST_TIME_INTERVAL;
          m_SelfHeatImpulse[i] = DRIFT_HIST_TIME_INTERVAL * ((m_Temp1 / m_TempTau1) * Math.Exp(-exp / m_TempTau1) +
            (m_Temp2 / m_TempTau2) * Math.Exp(-exp / m_TempTau2) + (m_Temp3 / m_TempTau3) * Math.Exp(-exp / m_TempTau3)) /
            (m_Temp1 + m_Temp2 + m_Temp3);
        }

        m_RecalcTempImp = false;
      }

      // calculate the self-heating delta
      DriftElement[] queueElements = m_FreqDriftQueue.ToArray();

      // Uses the same age ordering as ConvolveDrift: the last queued element gets weight 0, so the
      // newest sample never contributes.
      int maxIndex = queueElements.Length - 1;
      for (int i = maxIndex; i >= 0; --i)
      {
        int index = maxIndex - i;
        double sh = m_SelfHeatImpulse[index];
        impSumSum += sh;
        sum += queueElements[i].ExpectedTempDrift_C * sh;
      }

      // The divisor is floored at 1.0, so a weight sum of 0.4 divides by 1 rather than 0.4, and an
      // empty queue returns 0.
      return sum / ((impSumSum > 1.0) ? impSumSum : 1.0);
    }

    private bool AdjustmentTimeElapsed()
    {
      // True only when strictly more than DRIFT_HIST_TIME_INTERVAL seconds have passed since
      // m_AdjustmentTime.
      if ((DateTime.Now - m_AdjustmentTime).TotalSeconds > DRIFT_HIST_TIME_INTERVAL)
        return true;

      return false;
    }

    private void TuningSlopeChanged(int newSlope)
    {
      // the original tuning slope will only respect maximum accuracy when
      // the preselector is invaribly adjusted for tuning slope changes.
      if (m_OrigTuningSlope == 0 || m_AdjustFactor == 0 || !m_PreselDriftAdjEnabled)
      {
        // When no drift correction is in effect, the new slope is taken as drift-free.
        m_OrigTuningSlope = newSlope;
      }
      else
      {
        // Otherwise the current drift is divided out: a new slope of 19990 with 10 MHz of drift
        // gives 19990 / (1 - 10/26500) = 19997.5, truncated to 19997.
        m_OrigTuningSlope = (int)(newSlope / (1.0 - m_DriftAt26pt5GHz_MHz / 26500.0));
      }

      // Resets the ambient reference temperature to the current reading.
      m_TempAtLastTwoPoint = m_YtfTherm.TemperatureReading;

      // reset the original tuning slope if a drift queue exists
      // recall that the calibration or AA will write the NON-drift adjusted
      // value to the file since the tuning slope changed event is broadcast
      // where the YTF conversion factor object is changed.  since we don't know
      // what we might have written to the file, we have to recalculate it.
      if (m_FreqDriftQueue != null)
      {
        // the tuning slope will have been adjusted when the YTF calibration
        // properties was updated, so we need to adjust it by forcing a
        // recalculation of the slope.

        // force the recalcuation since there was a change
        m_AmbientZeroOffset = 0;
        // The forced run refreshes the drift estimates without writing TuningSlope. The zero
        // offset is cleared first, so the ambient estimate taken here is the raw value, which is
        // then saved as the new zero.
        m_ForcePreselectorCalculation = true;
        AdjustPreselectorSlope();
        m_ForcePreselectorCalculation = false;
        m_AmbientZeroOffset = m_AmbientDriftAt26pt5GHz_MHz;
      }
    }

    protected void PullDelayCompCalFiles()
    {
      PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile alignedDelayCompFile = m_AlignDataFactory.GetCalFile(m_YtfAlignedDelayCalFileName) as PelraRel.SAPhysics.AlignData.CalFiles.BasicCalFile;
      // The table must contain key 1 and keys 4 through 51, because the Dictionary indexer throws
      // for a missing key. Row 1 equal to 1.0 turns aligned mode on, and the coefficient rows are
      // truncated to int and copied into the shared table whether or not aligned mode is on.
      Dictionary<int, double> alignedTable = alignedDelayCompFile.GetTable();

      //add header flag
      if (alignedTable[1] == 1.0)
      {
        m_UseAlignedDelayCoefficients = true;
      }
      else
      {
        m_UseAlignedDelayCoefficients = false;
      }

      // add the latch coefficients to the common table
      for (int i = 4; i < 52; ++i)
        m_AlignedDelayCoefficients[i] = (int)alignedTable[i];
    }

    protected void SetDelayCompLatch(int value, int latchIndex)
    {
      int band;
      DelayCoefficientType type;
      bool backedUpToStart;

      // Indices outside 4..51 are ignored.
      if (!ConvertDelayCompLatchIndexToCoeffTypes(latchIndex, out band, out type, out backedUpToStart))
        return;

      SetDelayCompLatch(value, band, type, backedUpToStart);
    }

    protected override void SetDelayCompLatch(int value, int band, DelayCoefficientType type, bool backedUpToStart)
    {
      int index = FindDelayCompLatchIndex(band, type, backedUpToStart);

      //find correct type in delay compensation //
      int maxValue = 0x7FFF;
      int minValue = 0;

      // Finds the slot within the band group: 0 step, 1 slope, 2 ramp, 3 ramp time, 4 add ramp, 5
      // add ramp time. Index 31 gives (31 - 4) % 6 = 3, which is ramp time.
      switch ((index - 4) % 6)
      {
        case 0:    // step
          maxValue = MAX_RAMP_COEFF;
          minValue = MIN_STEP_COEFF;
          break;
        case 1:    // slope
          maxValue = MAX_SLOPE_COEFF;
          minValue = MIN_SLOPE_COEFF;
          break;
        case 2:    // ramp
          maxValue = MAX_RAMP_COEFF;
          minValue = MIN_RAMP_COEFF;
          break;
        case 3:    // ramp time
          maxValue = MAX_RAMP_TIME_COEFF;
          minValue = MIN_RAMP_TIME_COEFF;
          break;
        case 4:    // additional ramp
          maxValue = MAX_ADD_RAMP_COEFF;
          minValue = MIN_ADD_RAMP_COEFF;
          break;
        case 5:    // additional ramp time
          maxValue = MAX_ADD_RAMP_TIME_COEFF;
          minValue = MIN_ADD_RAMP_TIME_COEFF;
          break;
      }
      // For index 31, a value of 20000 is clamped to 16384 and 10000 to 14337.
      value = (value > maxValue) ? maxValue : value;
      value = (value < minValue) ? minValue : value;

      // set the latch
      Latch latch = m_DelayCoeffIndexLatchMapping[index];

      // The hardware is written only when the clamped value differs from the cache and the latch
      // is bound; when the latch is unbound the cache is not updated, so a later call tries again.
      if ((m_CurrentDelayCoefficients[index] != value) && latch != null && latch.Bound)
      {
        m_CurrentDelayCoefficients[index] = value;
        latch.Set(value);
      }
    }

    protected override int FindDelayCompLatchIndex(int band, DelayCoefficientType type, bool backedUpToStart)
    {
      // The index is 4, plus the type slot, plus 24 if not backed up to start, plus 6 for each
      // band above 1. Band 3 ramp time in the scan set gives 4 + 3 + 24 + 12 = 43, the
      // Band3RampTimeScan latch; Step adds nothing.
      int index = 4;

      //add delay coefficient latch index offset
      switch (type)
      {
        case DelayCoefficientType.Slope:
          ++index;
          break;
        case DelayCoefficientType.Ramp:
          index += 2;
          break;
        case DelayCoefficientType.RampTime:
          index += 3;
          break;
        case DelayCoefficientType.AddRamp:
          index += 4;
          break;
        case DelayCoefficientType.AddRampTime:
          index += 5;
          break;
      }

      //if not backing up to start, add 24
      if (!backedUpToStart)
        index += 24;

      //add default band offset
      index += ((band - 1) * 6);

      return index;
    }

    protected bool ConvertDelayCompLatchIndexToCoeffTypes(int latchIdx, out int band, out DelayCoefficientType type, out bool backedUpToStart)
    {
      // Inverse of FindDelayCompLatchIndex; out-of-range indices return false with band 0.
      if (latchIdx < 4 || latchIdx > 51)
      {
        band = 0;
        type = DelayCoefficientType.Step;
        backedUpToStart = false;
        return false;
      }

      latchIdx -= 4;

      if (latchIdx >= 24)
      {
        backedUpToStart = false;
        latchIdx -= 24;
      }
      else
        backedUpToStart = true;

      // The enum cast relies on DelayCoefficientType's values matching slots 0-5. For 43: 43 - 4 =
      // 39, which is 24 or more, so the scan set applies and 24 is subtracted to give 15; 15 % 6 =
      // 3 gives the slot, and 15 / 6 + 1 = 3 gives the band.
      type = (DelayCoefficientType)(latchIdx % 6);
      band = (latchIdx / 6) + 1;

      return true;
    }

    protected void UpdateDelayCompLatches()
    {
      Dictionary<int, int> hashtable;

      // Aligned mode sets the cobalt flag and the divider, then writes every stored coefficient
      // through the clamping and the cache check. Otherwise both latches are cleared and no
      // coefficient is written.
      if (m_UseAlignedDelayCoefficients)
      {
        hashtable = m_AlignedDelayCoefficients;

        //enable use of the cobalt coefficients
        m_YtfDelayCompForceCobaltCoeffsLatch.Set(1);

        YtfDelayCompSpeedAdjustDividerLatch.Set(m_DelayCompSpeedAdjustDivider);
      }
      else
      {
        //clear the cobalt coefficient validity
        m_YtfDelayCompForceCobaltCoeffsLatch.Set(0);

        //clear speed adjust divider for smooth operations
        YtfDelayCompSpeedAdjustDividerLatch.Set(0);

        return;
      }

      // Only changed values reach the hardware; on the first call after mapping the cache holds
      // -1, so every coefficient other than -1 is written.
      foreach (int latchIdx in hashtable.Keys)
        SetDelayCompLatch(hashtable[latchIdx], latchIdx);
    }

    private void SetupDelayCompLatchMapping()
    {
      //N5196-2104 - Use new CPLD for cubefork delay comp
      m_DelayCoeffIndexLatchMapping = new Dictionary<int, Latch>(48);

      // Each band takes six consecutive indices in the order step, slope, ramp, ramp time, add
      // ramp, add ramp time, starting at 4 for band 1 of the start set.
      m_DelayCoeffIndexLatchMapping.Add(4, YtfDelayCompBand1StepLatch);
      m_DelayCoeffIndexLatchMapping.Add(5, YtfDelayCompBand1SlopeLatch);
      m_DelayCoeffIndexLatchMapping.Add(6, YtfDelayCompBand1RampLatch);
      m_DelayCoeffIndexLatchMapping.Add(7, YtfDelayCompBand1RampTimeLatch);
      m_DelayCoeffIndexLatchMapping.Add(8, YtfDelayCompBand1AddRampLatch);
      m_DelayCoeffIndexLatchMapping.Add(9, YtfDelayCompBand1AddRampTimeLatch);

      m_DelayCoeffIndexLatchMapping.Add(10, YtfDelayCompBand2StepLatch);
      m_DelayCoeffIndexLatchMapping.Add(11, YtfDelayCompBand2SlopeLatch);
      m_DelayCoeffIndexLatchMapping.Add(12, YtfDelayCompBand2RampLatch);
      m_DelayCoeffIndexLatchMapping.Add(13, YtfDelayCompBand2RampTimeLatch);
      m_DelayCoeffIndexLatchMapping.Add(14, YtfDelayCompBand2AddRampLatch);
      m_DelayCoeffIndexLatchMapping.Add(15, YtfDelayCompBand2AddRampTimeLatch);

      m_DelayCoeffIndexLatchMapping.Add(16, YtfDelayCompBand3StepLatch);
      m_DelayCoeffIndexLatchMapping.Add(17, YtfDelayCompBand3SlopeLatch);
      m_DelayCoeffIndexLatchMapping.Add(18, YtfDelayCompBand3RampLatch);
      m_DelayCoeffIndexLatchMapping.Add(19, YtfDelayCompBand3RampTimeLatch);
      m_DelayCoeffIndexLatchMapping.Add(20, YtfDelayCompBand3AddRampLatch);
      m_DelayCoeffIndexLatchMapping.Add(21, YtfDelayCompBand3AddRampTimeLatch);

      m_DelayCoeffIndexLatchMapping.Add(22, YtfDelayCompBand4StepLatch);
      m_DelayCoeffIndexLatchMapping.Add(23, YtfDelayCompBand4SlopeLatch);
      m_DelayCoeffIndexLatchMapping.Add(24, YtfDelayCompBand4RampLatch);
      m_DelayCoeffIndexLatchMapping.Add(25, YtfDelayCompBand4RampTimeLatch);
      m_DelayCoeffIndexLatchMapping.Add(26, YtfDelayCompBand4AddRampLatch);
      m_DelayCoeffIndexLatchMapping.Add(27, YtfDelayCompBand4AddRampTimeLatch);

      // The scan set repeats the same layout 24 higher, at indices 28-51.
      m_DelayCoeffIndexLatchMapping.Add(28, YtfDelayCompBand1StepScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(29, YtfDelayCompBand1SlopeScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(30, YtfDelayCompBand1RampScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(31, YtfDelayCompBand1RampTimeScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(32, YtfDelayCompBand1AddRampScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(33, YtfDelayCompBand1AddRampTimeScanLatch);

      m_DelayCoeffIndexLatchMapping.Add(34, YtfDelayCompBand2StepScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(35, YtfDelayCompBand2SlopeScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(36, YtfDelayCompBand2RampScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(37, YtfDelayCompBand2RampTimeScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(38, YtfDelayCompBand2AddRampScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(39, YtfDelayCompBand2AddRampTimeScanLatch);

      m_DelayCoeffIndexLatchMapping.Add(40, YtfDelayCompBand3StepScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(41, YtfDelayCompBand3SlopeScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(42, YtfDelayCompBand3RampScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(43, YtfDelayCompBand3RampTimeScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(44, YtfDelayCompBand3AddRampScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(45, YtfDelayCompBand3AddRampTimeScanLatch);

      m_DelayCoeffIndexLatchMapping.Add(46, YtfDelayCompBand4StepScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(47, YtfDelayCompBand4SlopeScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(48, YtfDelayCompBand4RampScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(49, YtfDelayCompBand4RampTimeScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(50, YtfDelayCompBand4AddRampScanLatch);
      m_DelayCoeffIndexLatchMapping.Add(51, YtfDelayCompBand4AddRampTimeScanLatch);

      // The cache is seeded with -1 for all 48 indices, which is what the Ramp and AddRamp getters
      // return before any write.
      m_CurrentDelayCoefficients = new Dictionary<int, int>(48);

      for (int i = 4; i < 52; ++i)
        m_CurrentDelayCoefficients[i] = -1; //Initialize the Hardware Current Delay Coefficients to -1, so we can undo them in subsequent operations...
    }

    private void YtfDehysteresisPulseWidthRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      // Rows 0 and below are ignored, and rows 1-5 are converted to internal units.
      if (index <= 0) return;

      double calValue = e.Value;

      switch (index)
      {
        case 1:   // pulse width in ms
          // pulse width will never become zero length since we do not want the YIG to become unstable
          if (calValue < 1)
            calValue = 1;

          m_dehysteresisPulseWidthInMilliSecs = calValue;
          break;
        case 2:   // min span in MHz
          m_dehysteresisPulseMinSpanInHz = calValue * 1e6;
          break;
        case 3:   // sweep rate threshold in MHz per ms
          // 1 MHz per ms is 1e6 Hz per 1e-3 s, hence the factor 1e9 to get Hz per second.
          m_sweepRateInHzPerSecDehysterisisThreshold = calValue * 1e9;
          break;
        case 4:   // backup starting frequency threshold in MHz
          m_backupPresweepFrequencyInHzDehysterisisThreshold = calValue * 1e6;
          break;
        case 5:   // retrace frequency delta threshold in MHz
          m_retraceFrequencyDeltaInHzDehysterisisThreshold = calValue * 1e6;
          break;
      }
    }

    private void YtfDelayCoefficientsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      if (index <= 0) return;

      double calValue = e.Value;

      // Rows 4-23 go straight to their latch when it exists and is bound; when the latch is
      // unbound the write is skipped, and nothing retries it.
      switch (index)
      {
        case 4:
          if (YtfDelayCompSlowSweepRateLatch != null && YtfDelayCompSlowSweepRateLatch.Bound)
          {
            YtfDelayCompSlowSweepRateLatch.Set((UInt32)calValue);
          }
          break;
        case 5:
          if (YtfDelayCompSlowSweepStepLatch != null && YtfDelayCompSlowSweepStepLatch.Bound)
          {
            YtfDelayCompSlowSweepStepLatch.Set((UInt32)calValue);
          }
          break;
        case 6:
          if (YtfDelayCompLowFreqLatch != null && YtfDelayCompLowFreqLatch.Bound)
          {
            YtfDelayCompLowFreqLatch.Set((UInt32)calValue);
          }
          break;
        case 7:
          if (YtfDelayCompLowFreqStepLatch != null && YtfDelayCompLowFreqStepLatch.Bound)
          {
            YtfDelayCompLowFreqStepLatch.Set((int)calValue);
          }
          break;
        case 8:
          if (YtfDelayCompSweepRate1Latch != null && YtfDelayCompSweepRate1Latch.Bound)
          {
            YtfDelayCompSweepRate1Latch.Set((UInt32)calValue);
          }
          break;
        case 9:
          if (YtfDelayCompFreq1Latch != null && YtfDelayCompFreq1Latch.Bound)
          {
            YtfDelayCompFreq1Latch.Set((UInt32)calValue);
          }
          break;
        case 10:
          if (YtfDelayCompFreqStep1Latch != null && YtfDelayCompFreqStep1Latch.Bound)
          {
            YtfDelayCompFreqStep1Latch.Set((int)calValue);
          }
          break;
        case 11:
          if (YtfDelayCompSweepRate2Latch != null && YtfDelayCompSweepRate2Latch.Bound)
          {
            YtfDelayCompSweepRate2Latch.Set((UInt32)calValue);
          }
          break;
        case 12:
          if (YtfDelayCompFreq2Latch != null && YtfDelayCompFreq2Latch.Bound)
          {
            YtfDelayCompFreq2Latch.Set((UInt32)calValue);
          }
          break;
        case 13:
          if (YtfDelayCompFreqStep2Latch != null && YtfDelayCompFreqStep2Latch.Bound)
          {
            YtfDelayCompFreqStep2Latch.Set((int)calValue);
          }
          break;
        case 14:
          if (YtfDelayCompSweepRate3Latch != null && YtfDelayCompSweepRate3Latch.Bound)
          {
            YtfDelayCompSweepRate3Latch.Set((UInt32)calValue);
          }
          break;
        case 15:
          if (YtfDelayCompFreq3Latch != null && YtfDelayCompFreq3Latch.Bound)
          {
            YtfDelayCompFreq3Latch.Set((UInt32)calValue);
          }
          break;
        case 16:
          if (YtfDelayCompFreqStep3Latch != null && YtfDelayCompFreqStep3Latch.Bound)
          {
            YtfDelayCompFreqStep3Latch.Set((int)calValue);
          }
          break;
        case 17:
          if (YtfDelayCompSlopeRampFreqLatch != null && YtfDelayCompSlopeRampFreqLatch.Bound)
          {
            YtfDelayCompSlopeRampFreqLatch.Set((UInt32)calValue);
          }
          break;
        case 18:
          if (YtfDelayCompSlopeRampLatch != null && YtfDelayCompSlopeRampLatch.Bound)
          {
            YtfDelayCompSlopeRampLatch.Set((UInt32)calValue);
          }
          break;
        case 19:
          // Row 19 goes to DelayCompSlopeReg and is also kept as the cal file value, rather than
          // being written to a latch here.
          DelayCompSlopeReg = (UInt32)calValue;
          ytfDelayCompSlopeCalFileValue = (UInt32)calValue;
          break;
        case 20:
          if (YtfDelayCompReserved1Latch != null && YtfDelayCompReserved1Latch.Bound)
          {
            YtfDelayCompReserved1Latch.Set((UInt32)calValue);
          }
          break;
        case 21:
          if (YtfDelayCompReserved2Latch != null && YtfDelayCompReserved2Latch.Bound)
          {
            YtfDelayCompReserved2Latch.Set((UInt32)calValue);
          }
          break;
        case 22:
          if (YtfDelayCompReserved3Latch != null && YtfDelayCompReserved3Latch.Bound)
          {
            YtfDelayCompReserved3Latch.Set((UInt32)calValue);
          }
          break;
        case 23:
          if (YtfDelayCompReserved4Latch != null && YtfDelayCompReserved4Latch.Bound)
          {
            YtfDelayCompReserved4Latch.Set((UInt32)calValue);
          }
          break;
        default: break; //Protect against out of bounds indexes!
      }
    }

    private void YtfTuningCoefficientsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;
      double calValue = e.Value;

      // Row 0 is used here, unlike in most handlers; rows 4 and up fill the ARR lookup table at
      // row - 4, so row 7 sets entry 3.
      switch (index)
      {
        case 0:         // temperature
          TemperatureOfCharacterization = calValue;
          break;
        case 1:         // date & time
          DateTimeOfCharacterization = calValue;
          break;
        case 2:         // tuning slope
          // The slope is set to the cal value first. TuningSlopeChanged then derives the
          // drift-free slope from it, and its forced run leaves TuningSlope as set here until the
          // next timed adjustment.
          TuningSlope = (int)calValue;
          TuningSlopeChanged((int)calValue);
          break;
        case 3:         // tuning offset
          TuningOffset = (Int16)calValue;
          break;
        default:        // arr tuning offset
          index -= 4;
          SetArrTuningOffsetLookupTableData((UInt32)index, (int)calValue);
          break;
      }
    }

    private void YtfBandwidthModelRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      if (index <= 0) return;

      double calValue = e.Value;

      switch (index)
      {
        // Rows 1-3 set the zero-, first- and second-order coefficients; other rows are ignored.
        case 1:
          m_zeroOrderCoeff = calValue;
          break;
        case 2:
          m_firstOrderCoeff = calValue;
          break;
        case 3:
          m_secondOrderCoeff = calValue;
          break;
      }
    }

    private void MaximumSweepRateRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      if (index <= 0) return;

      int keyValue = 0;

      // Rows come in four groups of eight: rows 1-8, 9-16, 17-24 and 25-32 give positions 0-7 with
      // the flag pairs (false, false), (true, false), (false, true) and (true, true). For example,
      // row 11 gives position 2 with true, false.
      switch (index)
      {
        case 1: case 2: case 3: case 4: case 5: case 6: case 7: case 8:
          keyValue = AssembleMaximumSweepRatesHashKey(index - 1, false, false);
          break;
        case 9: case 10: case 11: case 12: case 13: case 14: case 15: case 16:
          keyValue = AssembleMaximumSweepRatesHashKey(index - 9, true, false);
          break;
        case 17: case 18: case 19: case 20: case 21: case 22: case 23: case 24:
          keyValue = AssembleMaximumSweepRatesHashKey(index - 17, false, true);
          break;
        case 25: case 26: case 27: case 28: case 29: case 30: case 31: case 32:
          keyValue = AssembleMaximumSweepRatesHashKey(index - 25, true, true);
          break;
      }

      double calValue = e.Value;
      calValue *= 1e9;

      m_SavedMaxSweepRates[keyValue] = calValue;
    }

    private void YtfBfcSettleTimesRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      if (index < 2) return;

      double calValue = e.Value;

      switch (index)
      {
        case 2:
          // Rows below 2 are ignored. Convert.ToInt32 rounds to the nearest integer with ties to
          // even, so 2.5 becomes 2.
          BfcSettlingNormalMode = Convert.ToInt32(calValue);
          break;
        case 3:
          BfcSettlingAccuracyMode = Convert.ToInt32(calValue);
          break;
        case 4:
          BfcSettlingAlignmentMode = Convert.ToInt32(calValue);
          break;
      }
    }

    private void YtfOffFrequencyRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      // Only row 1 is used, and it is stored unscaled.
      if (index != 1) // offset freq
        return;

      m_ytfOffFrequency = e.Value;
    }

    private void YtfFreqDriftRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      if (index != 0) // enable/disable
        return;

      // A value of exactly -1 disables drift adjustment; any other value enables it.
      m_PreselDriftAdjEnabled = !(e.Value == -1);
    }

    private void YtfFreqDriftImpulseResponseRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      // Rows 1-6 set the drift response and rows 8-13 the self-heating response; row 7 and all
      // others are ignored.
      switch (index)
      {
        case 1:
          m_ImpK1 = e.Value;
          break;
        case 2:
          m_ImpK2 = e.Value;
          break;
        case 3:
          m_ImpK3 = e.Value;
          break;
        case 4:
          m_ImpT1 = e.Value;
          break;
        case 5:
          m_ImpT2 = e.Value;
          break;
        case 6:
          m_ImpT3 = e.Value;
          break;
        case 8:
          m_Temp1 = e.Value;
          break;
        case 9:
          m_Temp2 = e.Value;
          break;
        case 10:
          m_Temp3 = e.Value;
          break;
        case 11:
          m_TempTau1 = e.Value;
          break;
        case 12:
          m_TempTau2 = e.Value;
          break;
        case 13:
          m_TempTau3 = e.Value;
          break;
      }

      // Every row event, even for an ignored row, flags both arrays for rebuild; the ambient array
      // is flagged by YtfFreqDriftMeasurementRowChanged instead.
      m_RecalcImpulse = true;
      m_RecalcTempImp = true;
    }

    private void YtfFreqTempDriftRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      if (index != 0) // enable/disable
        return;

      m_PreselTempDriftAdjEnabled = !(e.Value == -1);
    }

    private void YtfFreqDriftMeasurementRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      // Only rows 5 and 6 are handled; the queue size from row 0 stays as set in Init.
      switch (index)
      {
        case 5:
          m_AmbTau = e.Value;
          m_RecalcAmbImp = true;
          break;
        case 6:
          m_AmbDelta = e.Value;
          m_RecalcAmbImp = true;
          break;
      }
    }

    private void YtfDelayCompStepScanAdjustRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;
      double calValue = e.Value;

      int tunMode = 0;
      int bandNum = 0;

      // Row 0 sets the maximum start delta, and rows 1-7 each pick a (tuning mode, band) pair; for
      // example, row 5 is mode 3, band 2. Row 0 and any other row also write m_stepFactors under
      // the key for (0, 0).
      switch (index)
      {
        case 0:
          m_MaxStartDelta = calValue;
          break;
        case 1:
          tunMode = 1;
          bandNum = 1;
          break;
        case 2:
          tunMode = 2;
          bandNum = 2;
          break;
        case 3:
          tunMode = 2;
          bandNum = 1;
          break;
        case 4:
          tunMode = 3;
          bandNum = 3;
          break;
        case 5:
          tunMode = 3;
          bandNum = 2;
          break;
        case 6:
          tunMode = 4;
          bandNum = 4;
          break;
        case 7:
          tunMode = 4;
          bandNum = 3;
          break;
        default:
          tunMode = 0;
          bandNum = 0;
          break;
      }

      UInt32 key = ConstructHashKey(tunMode, bandNum);

      m_stepFactors[key] = calValue;
    }

    private void YtfDelayCompAlignedRampAdjust(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int bandNum = e.Index;
      double calValue = e.Value;
      // The row index is taken as the band number; programRampAdjustRegisters reads bands 1-4.
      m_RampAdjustments[bandNum] = calValue;
    }

    private void YtfDelayCompAdditionalStepAdjustRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;
      // The value is truncated toward zero, and the row index is used as the key.
      int calValue = (int)e.Value;

      m_AdditionalStepAdjust[index] = calValue;
    }

    private void YtfAlignedDelayCoefficientsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int index = e.Index;

      // Row 1 is the mode flag, rows 2 and 3 are ignored, and rows 4-51 are coefficients.
      if (index <= 0)
        return;

      int calValue = (int)e.Value;

      if (index == 1)
      {
        bool priorUse = m_UseAlignedDelayCoefficients;

        // The latches are refreshed only when the mode actually changes: turning it on pushes the
        // whole cached table, and turning it off clears the cobalt flag and the divider.
        if (calValue == 1)
        {
          m_UseAlignedDelayCoefficients = true;
        }
        else
        {
          m_UseAlignedDelayCoefficients = false;
        }

        //update the latches if the state of m_UseAlignedDelayCoeffcients changed
        if (priorUse != m_UseAlignedDelayCoefficients)
          UpdateDelayCompLatches();
        return;
      }
      else if (index == 2)
        return;

      if (index > 3 && index < 52)
      {
        m_AlignedDelayCoefficients[index] = calValue;

        // The cache is always updated, but the hardware is written only in aligned mode; otherwise
        // the new value waits until the mode turns on.
        if (m_UseAlignedDelayCoefficients)
        {
          SetDelayCompLatch(calValue, index); //Write the register value... This method will internally assemble the address...
          // cross reference -> FindDelayCompLatchIndex
        }
      }
    }

    private void YtfDelayCompAddRampAdjustRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int bandNum = e.Index;
      double calValue = e.Value;
      // The row index is taken as the band number, as for the ramp adjustments.
      m_AddRampAdjustments[bandNum] = calValue;
    }

    private void YtfDelayCompRampTimeAdjustRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      int bandNum = e.Index;
      double calValue = e.Value;
      // The row index is taken as the band number; ramp time gains are not scaled by
      // SweepRateFactor when applied.
      m_RampTimeAdjustments[bandNum] = calValue;
    }

    private void YtfDelayCompSpeedAdjustDividerRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
    {
      // Only row 1 is used. The hardware is written in aligned mode when the latch differs, with
      // the value cast to its low 8 bits; otherwise UpdateDelayCompLatches writes the cached value
      // when aligned mode turns on.
      if (e.Index == 1)
      {
        m_DelayCompSpeedAdjustDivider = (int)e.Value;

        if (m_UseAlignedDelayCoefficients && (int)YtfDelayCompSpeedAdjustDividerLatch.Value != m_DelayCompSpeedAdjustDivider)
        {
          YtfDelayCompSpeedAdjustDividerLatch.Set((byte)m_DelayCompSpeedAdjustDivider);
        }
      }
    }

    #endregion
  }
}
