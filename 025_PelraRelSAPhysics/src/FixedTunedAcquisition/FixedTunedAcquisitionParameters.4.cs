using System;

using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.FixedTunedAcquisition;

// Using statements here add
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.Apd;
using PelraRel.SAPhysics.Power;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.EMCMonitorSpectrum;


namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
  public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface
  {
    public double GateDuration
    {
      get
      {
        switch (m_selector) 
        {
          // Gate settings reach modes 0 to 6 only. Selector 7 has no gate settings, so it lands in
          // the default and throws, as does any selector outside 0 to 7.
          case 0 : return m_p0.GateDuration;
          case 1 : return m_p1.GateDuration;
          case 2 : return m_p2.GateDuration;
          case 3 : return m_p3.GateDuration;
          case 4 : return m_p4.GateDuration;
          case 5 : return m_p5.GateDuration;
          case 6 : return m_p6.GateDuration;
          // Thrown for mode 7 and for any unknown selector, so a caller can't read a gate value
          // that the active mode lacks.
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          // The value goes only to the active mode's settings. The other modes keep their own
          // GateDuration, so switching modes brings back that mode's earlier value rather than
          // this one.
          case 0 : m_p0.GateDuration = value; break;
          case 1 : m_p1.GateDuration = value; break;
          case 2 : m_p2.GateDuration = value; break;
          case 3 : m_p3.GateDuration = value; break;
          case 4 : m_p4.GateDuration = value; break;
          case 5 : m_p5.GateDuration = value; break;
          case 6 : m_p6.GateDuration = value; break;
          // The setter throws before any mode's settings change, so a failed write leaves every
          // mode as it was.
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double GateGlitchMaskHigh
    {
      get
      {
        switch (m_selector) 
        {
          // Same dispatch as GateDuration: modes 0 to 6 only, and mode 7 throws.
          case 0 : return m_p0.GateGlitchMaskHigh;
          case 1 : return m_p1.GateGlitchMaskHigh;
          case 2 : return m_p2.GateGlitchMaskHigh;
          case 3 : return m_p3.GateGlitchMaskHigh;
          case 4 : return m_p4.GateGlitchMaskHigh;
          case 5 : return m_p5.GateGlitchMaskHigh;
          case 6 : return m_p6.GateGlitchMaskHigh;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateGlitchMaskHigh = value; break;
          case 1 : m_p1.GateGlitchMaskHigh = value; break;
          case 2 : m_p2.GateGlitchMaskHigh = value; break;
          case 3 : m_p3.GateGlitchMaskHigh = value; break;
          case 4 : m_p4.GateGlitchMaskHigh = value; break;
          case 5 : m_p5.GateGlitchMaskHigh = value; break;
          case 6 : m_p6.GateGlitchMaskHigh = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double GateGlitchMaskLow
    {
      get
      {
        switch (m_selector) 
        {
          // Low and high glitch masks are forwarded separately. Each goes only to the active mode,
          // and no ordering between them is checked here.
          case 0 : return m_p0.GateGlitchMaskLow;
          case 1 : return m_p1.GateGlitchMaskLow;
          case 2 : return m_p2.GateGlitchMaskLow;
          case 3 : return m_p3.GateGlitchMaskLow;
          case 4 : return m_p4.GateGlitchMaskLow;
          case 5 : return m_p5.GateGlitchMaskLow;
          case 6 : return m_p6.GateGlitchMaskLow;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateGlitchMaskLow = value; break;
          case 1 : m_p1.GateGlitchMaskLow = value; break;
          case 2 : m_p2.GateGlitchMaskLow = value; break;
          case 3 : m_p3.GateGlitchMaskLow = value; break;
          case 4 : m_p4.GateGlitchMaskLow = value; break;
          case 5 : m_p5.GateGlitchMaskLow = value; break;
          case 6 : m_p6.GateGlitchMaskLow = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double GateHoldOff
    {
      get
      {
        switch (m_selector) 
        {
          // Forwarded without checks for range or sign. Any validation rests with the active
          // mode's own settings.
          case 0 : return m_p0.GateHoldOff;
          case 1 : return m_p1.GateHoldOff;
          case 2 : return m_p2.GateHoldOff;
          case 3 : return m_p3.GateHoldOff;
          case 4 : return m_p4.GateHoldOff;
          case 5 : return m_p5.GateHoldOff;
          case 6 : return m_p6.GateHoldOff;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateHoldOff = value; break;
          case 1 : m_p1.GateHoldOff = value; break;
          case 2 : m_p2.GateHoldOff = value; break;
          case 3 : m_p3.GateHoldOff = value; break;
          case 4 : m_p4.GateHoldOff = value; break;
          case 5 : m_p5.GateHoldOff = value; break;
          case 6 : m_p6.GateHoldOff = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public GateHoldOffMode GateHoldOffMode
    {
      get
      {
        switch (m_selector) 
        {
          // Hold-off mode and hold-off value are stored per mode. Changing the mode here leaves
          // GateHoldOff as it was.
          case 0 : return m_p0.GateHoldOffMode;
          case 1 : return m_p1.GateHoldOffMode;
          case 2 : return m_p2.GateHoldOffMode;
          case 3 : return m_p3.GateHoldOffMode;
          case 4 : return m_p4.GateHoldOffMode;
          case 5 : return m_p5.GateHoldOffMode;
          case 6 : return m_p6.GateHoldOffMode;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateHoldOffMode = value; break;
          case 1 : m_p1.GateHoldOffMode = value; break;
          case 2 : m_p2.GateHoldOffMode = value; break;
          case 3 : m_p3.GateHoldOffMode = value; break;
          case 4 : m_p4.GateHoldOffMode = value; break;
          case 5 : m_p5.GateHoldOffMode = value; break;
          case 6 : m_p6.GateHoldOffMode = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double GateLevel
    {
      get
      {
        switch (m_selector) 
        {
          // Modes 0 to 6 only. Reading GateLevel in mode 7 throws.
          case 0 : return m_p0.GateLevel;
          case 1 : return m_p1.GateLevel;
          case 2 : return m_p2.GateLevel;
          case 3 : return m_p3.GateLevel;
          case 4 : return m_p4.GateLevel;
          case 5 : return m_p5.GateLevel;
          case 6 : return m_p6.GateLevel;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateLevel = value; break;
          case 1 : m_p1.GateLevel = value; break;
          case 2 : m_p2.GateLevel = value; break;
          case 3 : m_p3.GateLevel = value; break;
          case 4 : m_p4.GateLevel = value; break;
          case 5 : m_p5.GateLevel = value; break;
          case 6 : m_p6.GateLevel = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public GateMethod GateMethod
    {
      get
      {
        switch (m_selector) 
        {
          // GateMethod is held per mode. Setting it in one mode does not carry over to the others.
          case 0 : return m_p0.GateMethod;
          case 1 : return m_p1.GateMethod;
          case 2 : return m_p2.GateMethod;
          case 3 : return m_p3.GateMethod;
          case 4 : return m_p4.GateMethod;
          case 5 : return m_p5.GateMethod;
          case 6 : return m_p6.GateMethod;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateMethod = value; break;
          case 1 : m_p1.GateMethod = value; break;
          case 2 : m_p2.GateMethod = value; break;
          case 3 : m_p3.GateMethod = value; break;
          case 4 : m_p4.GateMethod = value; break;
          case 5 : m_p5.GateMethod = value; break;
          case 6 : m_p6.GateMethod = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double GateRecovery
    {
      get
      {
        switch (m_selector) 
        {
          // Recovery value and GateRecoveryMode are separate properties, forwarded independently
          // to the same active mode.
          case 0 : return m_p0.GateRecovery;
          case 1 : return m_p1.GateRecovery;
          case 2 : return m_p2.GateRecovery;
          case 3 : return m_p3.GateRecovery;
          case 4 : return m_p4.GateRecovery;
          case 5 : return m_p5.GateRecovery;
          case 6 : return m_p6.GateRecovery;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateRecovery = value; break;
          case 1 : m_p1.GateRecovery = value; break;
          case 2 : m_p2.GateRecovery = value; break;
          case 3 : m_p3.GateRecovery = value; break;
          case 4 : m_p4.GateRecovery = value; break;
          case 5 : m_p5.GateRecovery = value; break;
          case 6 : m_p6.GateRecovery = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public GateRecoveryMode GateRecoveryMode
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_p0.GateRecoveryMode;
          case 1 : return m_p1.GateRecoveryMode;
          case 2 : return m_p2.GateRecoveryMode;
          case 3 : return m_p3.GateRecoveryMode;
          case 4 : return m_p4.GateRecoveryMode;
          case 5 : return m_p5.GateRecoveryMode;
          case 6 : return m_p6.GateRecoveryMode;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateRecoveryMode = value; break;
          case 1 : m_p1.GateRecoveryMode = value; break;
          case 2 : m_p2.GateRecoveryMode = value; break;
          case 3 : m_p3.GateRecoveryMode = value; break;
          case 4 : m_p4.GateRecoveryMode = value; break;
          case 5 : m_p5.GateRecoveryMode = value; break;
          case 6 : m_p6.GateRecoveryMode = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public GateSlope GateSlope
    {
      get
      {
        switch (m_selector) 
        {
          // Same seven-mode dispatch as the other gate settings.
          case 0 : return m_p0.GateSlope;
          case 1 : return m_p1.GateSlope;
          case 2 : return m_p2.GateSlope;
          case 3 : return m_p3.GateSlope;
          case 4 : return m_p4.GateSlope;
          case 5 : return m_p5.GateSlope;
          case 6 : return m_p6.GateSlope;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateSlope = value; break;
          case 1 : m_p1.GateSlope = value; break;
          case 2 : m_p2.GateSlope = value; break;
          case 3 : m_p3.GateSlope = value; break;
          case 4 : m_p4.GateSlope = value; break;
          case 5 : m_p5.GateSlope = value; break;
          case 6 : m_p6.GateSlope = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public GateSource GateSource
    {
      get
      {
        switch (m_selector) 
        {
          // GateSource is per mode, with no sharing across modes.
          case 0 : return m_p0.GateSource;
          case 1 : return m_p1.GateSource;
          case 2 : return m_p2.GateSource;
          case 3 : return m_p3.GateSource;
          case 4 : return m_p4.GateSource;
          case 5 : return m_p5.GateSource;
          case 6 : return m_p6.GateSource;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateSource = value; break;
          case 1 : m_p1.GateSource = value; break;
          case 2 : m_p2.GateSource = value; break;
          case 3 : m_p3.GateSource = value; break;
          case 4 : m_p4.GateSource = value; break;
          case 5 : m_p5.GateSource = value; break;
          case 6 : m_p6.GateSource = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public GateType GateType
    {
      get
      {
        switch (m_selector) 
        {
          // GateType follows the gate pattern: modes 0 to 6, and mode 7 throws.
          case 0 : return m_p0.GateType;
          case 1 : return m_p1.GateType;
          case 2 : return m_p2.GateType;
          case 3 : return m_p3.GateType;
          case 4 : return m_p4.GateType;
          case 5 : return m_p5.GateType;
          case 6 : return m_p6.GateType;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.GateType = value; break;
          case 1 : m_p1.GateType = value; break;
          case 2 : m_p2.GateType = value; break;
          case 3 : m_p3.GateType = value; break;
          case 4 : m_p4.GateType = value; break;
          case 5 : m_p5.GateType = value; break;
          case 6 : m_p6.GateType = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public FeldsparHardbopControl HardbopControl
    {
      get
      {
        switch (m_selector) 
        {
          // HardbopControl is passed through by reference in both directions for modes 0 to 6.
          // Mode 7 throws.
          case 0 : return m_p0.HardbopControl;
          case 1 : return m_p1.HardbopControl;
          case 2 : return m_p2.HardbopControl;
          case 3 : return m_p3.HardbopControl;
          case 4 : return m_p4.HardbopControl;
          case 5 : return m_p5.HardbopControl;
          case 6 : return m_p6.HardbopControl;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.HardbopControl = value; break;
          case 1 : m_p1.HardbopControl = value; break;
          case 2 : m_p2.HardbopControl = value; break;
          case 3 : m_p3.HardbopControl = value; break;
          case 4 : m_p4.HardbopControl = value; break;
          case 5 : m_p5.HardbopControl = value; break;
          case 6 : m_p6.HardbopControl = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public bool HighPassFilterMode
    {
      get
      {
        switch (m_selector) 
        {
          // Modes 0 to 6 only. Mode 7 lacks this filter setting.
          case 0 : return m_p0.HighPassFilterMode;
          case 1 : return m_p1.HighPassFilterMode;
          case 2 : return m_p2.HighPassFilterMode;
          case 3 : return m_p3.HighPassFilterMode;
          case 4 : return m_p4.HighPassFilterMode;
          case 5 : return m_p5.HighPassFilterMode;
          case 6 : return m_p6.HighPassFilterMode;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.HighPassFilterMode = value; break;
          case 1 : m_p1.HighPassFilterMode = value; break;
          case 2 : m_p2.HighPassFilterMode = value; break;
          case 3 : m_p3.HighPassFilterMode = value; break;
          case 4 : m_p4.HighPassFilterMode = value; break;
          case 5 : m_p5.HighPassFilterMode = value; break;
          case 6 : m_p6.HighPassFilterMode = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public int HistogramCount
    {
      get
      {
        switch (m_selector) 
        {
          // Only mode 3 has HistogramCount. Every other selector, including 6, which has its own
          // histogram settings, throws here.
          case 3 : return m_p3.HistogramCount;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 3 : m_p3.HistogramCount = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public int HistogramFrequencyBins
    {
      get
      {
        switch (m_selector) 
        {
          // HistogramFrequencyBins exists only in mode 3's settings. Any other active mode throws
          // rather than returning a default.
          case 3 : return m_p3.HistogramFrequencyBins;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 3 : m_p3.HistogramFrequencyBins = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public bool HistogramLinearMagnitudeMode
    {
      get
      {
        switch (m_selector) 
        {
          // Mode 3 alone has HistogramLinearMagnitudeMode. Setting it while another mode is active
          // throws and stores nothing.
          case 3 : return m_p3.HistogramLinearMagnitudeMode;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 3 : m_p3.HistogramLinearMagnitudeMode = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public int HistogramMagnitudeBins
    {
      get
      {
        switch (m_selector) 
        {
          // HistogramMagnitudeBins is mode 3 only. Callers switching modes must set it while
          // selector is 3, or the write throws.
          case 3 : return m_p3.HistogramMagnitudeBins;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 3 : m_p3.HistogramMagnitudeBins = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public bool HistogramOutOfRange
    {
      get
      {
        switch (m_selector) 
        {
          // HistogramOutOfRange belongs to mode 6, not mode 3. The two histogram families are
          // separate, and neither is reachable from the other mode.
          case 6 : return m_p6.HistogramOutOfRange;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 6 : m_p6.HistogramOutOfRange = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double HistogramSize
    {
      get
      {
        switch (m_selector) 
        {
          // HistogramSize is mode 6 only. It is a double here, while mode 3's bin counts are ints.
          case 6 : return m_p6.HistogramSize;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 6 : m_p6.HistogramSize = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double HistogramUpdateRate
    {
      get
      {
        switch (m_selector) 
        {
          // HistogramUpdateRate exists only in mode 6's settings. All other selectors throw.
          case 6 : return m_p6.HistogramUpdateRate;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 6 : m_p6.HistogramUpdateRate = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public HWAccListIQInfo[] HWAccListIQConfig
    {
      get
      {
        switch (m_selector) 
        {
          // The getter returns whatever array the active mode holds, with no copy made here. Null
          // or empty arrays are passed through unchanged.
          case 0 : return m_p0.HWAccListIQConfig;
          case 1 : return m_p1.HWAccListIQConfig;
          case 2 : return m_p2.HWAccListIQConfig;
          case 3 : return m_p3.HWAccListIQConfig;
          case 4 : return m_p4.HWAccListIQConfig;
          case 5 : return m_p5.HWAccListIQConfig;
          case 6 : return m_p6.HWAccListIQConfig;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          // The assigned array is handed straight to the active mode's settings. Modes 0 to 6
          // only.
          case 0 : m_p0.HWAccListIQConfig = value; break;
          case 1 : m_p1.HWAccListIQConfig = value; break;
          case 2 : m_p2.HWAccListIQConfig = value; break;
          case 3 : m_p3.HWAccListIQConfig = value; break;
          case 4 : m_p4.HWAccListIQConfig = value; break;
          case 5 : m_p5.HWAccListIQConfig = value; break;
          case 6 : m_p6.HWAccListIQConfig = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double IFBW
    {
      get
      {
        switch (m_selector) 
        {
          // IFBW has no case 7, even though IFGain and IFType below do. Reading or setting IF
          // bandwidth in mode 7 throws.
          case 0 : return m_p0.IFBW;
          case 1 : return m_p1.IFBW;
          case 2 : return m_p2.IFBW;
          case 3 : return m_p3.IFBW;
          case 4 : return m_p4.IFBW;
          case 5 : return m_p5.IFBW;
          case 6 : return m_p6.IFBW;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.IFBW = value; break;
          case 1 : m_p1.IFBW = value; break;
          case 2 : m_p2.IFBW = value; break;
          case 3 : m_p3.IFBW = value; break;
          case 4 : m_p4.IFBW = value; break;
          case 5 : m_p5.IFBW = value; break;
          case 6 : m_p6.IFBW = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double IFGain
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_p0.IFGain;
          case 1 : return m_p1.IFGain;
          case 2 : return m_p2.IFGain;
          case 3 : return m_p3.IFGain;
          case 4 : return m_p4.IFGain;
          case 5 : return m_p5.IFGain;
          case 6 : return m_p6.IFGain;
          // Selector 7 is handled here, unlike most properties in this file: IFGain is one of only
          // three settings (with IFType and ImageProtect) that all eight modes, 0 to 7, carry.
          // Removing this case would make IFGain throw in mode 7.
          case 7 : return m_p7.IFGain;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.IFGain = value; break;
          case 1 : m_p1.IFGain = value; break;
          case 2 : m_p2.IFGain = value; break;
          case 3 : m_p3.IFGain = value; break;
          case 4 : m_p4.IFGain = value; break;
          case 5 : m_p5.IFGain = value; break;
          case 6 : m_p6.IFGain = value; break;
          case 7 : m_p7.IFGain = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public int IFGainOffset
    {
      get
      {
        switch (m_selector) 
        {
          // IFGainOffset is an int, while IFGain is a double. It also stops at mode 6, whereas
          // IFGain reaches mode 7.
          case 0 : return m_p0.IFGainOffset;
          case 1 : return m_p1.IFGainOffset;
          case 2 : return m_p2.IFGainOffset;
          case 3 : return m_p3.IFGainOffset;
          case 4 : return m_p4.IFGainOffset;
          case 5 : return m_p5.IFGainOffset;
          case 6 : return m_p6.IFGainOffset;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.IFGainOffset = value; break;
          case 1 : m_p1.IFGainOffset = value; break;
          case 2 : m_p2.IFGainOffset = value; break;
          case 3 : m_p3.IFGainOffset = value; break;
          case 4 : m_p4.IFGainOffset = value; break;
          case 5 : m_p5.IFGainOffset = value; break;
          case 6 : m_p6.IFGainOffset = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public bool IFMixACPFilter
    {
      get
      {
        switch (m_selector) 
        {
          // Modes 0 to 6 only.
          case 0 : return m_p0.IFMixACPFilter;
          case 1 : return m_p1.IFMixACPFilter;
          case 2 : return m_p2.IFMixACPFilter;
          case 3 : return m_p3.IFMixACPFilter;
          case 4 : return m_p4.IFMixACPFilter;
          case 5 : return m_p5.IFMixACPFilter;
          case 6 : return m_p6.IFMixACPFilter;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.IFMixACPFilter = value; break;
          case 1 : m_p1.IFMixACPFilter = value; break;
          case 2 : m_p2.IFMixACPFilter = value; break;
          case 3 : m_p3.IFMixACPFilter = value; break;
          case 4 : m_p4.IFMixACPFilter = value; break;
          case 5 : m_p5.IFMixACPFilter = value; break;
          case 6 : m_p6.IFMixACPFilter = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public IFTypes IFType
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_p0.IFType;
          case 1 : return m_p1.IFType;
          case 2 : return m_p2.IFType;
          case 3 : return m_p3.IFType;
          case 4 : return m_p4.IFType;
          case 5 : return m_p5.IFType;
          case 6 : return m_p6.IFType;
          // Selector 7 supports IFType, so this switch covers all eight modes. Any other selector
          // value, including one outside 0 to 7, falls to the default and throws.
          case 7 : return m_p7.IFType;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.IFType = value; break;
          case 1 : m_p1.IFType = value; break;
          case 2 : m_p2.IFType = value; break;
          case 3 : m_p3.IFType = value; break;
          case 4 : m_p4.IFType = value; break;
          case 5 : m_p5.IFType = value; break;
          case 6 : m_p6.IFType = value; break;
          case 7 : m_p7.IFType = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public bool IFWideMax
    {
      get
      {
        switch (m_selector) 
        {
          // Modes 0 to 6 only. Mode 7 throws.
          case 0 : return m_p0.IFWideMax;
          case 1 : return m_p1.IFWideMax;
          case 2 : return m_p2.IFWideMax;
          case 3 : return m_p3.IFWideMax;
          case 4 : return m_p4.IFWideMax;
          case 5 : return m_p5.IFWideMax;
          case 6 : return m_p6.IFWideMax;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.IFWideMax = value; break;
          case 1 : m_p1.IFWideMax = value; break;
          case 2 : m_p2.IFWideMax = value; break;
          case 3 : m_p3.IFWideMax = value; break;
          case 4 : m_p4.IFWideMax = value; break;
          case 5 : m_p5.IFWideMax = value; break;
          case 6 : m_p6.IFWideMax = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public ImageProtectMode ImageProtect
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_p0.ImageProtect;
          case 1 : return m_p1.ImageProtect;
          case 2 : return m_p2.ImageProtect;
          case 3 : return m_p3.ImageProtect;
          case 4 : return m_p4.ImageProtect;
          case 5 : return m_p5.ImageProtect;
          case 6 : return m_p6.ImageProtect;
          // ImageProtect is shared by all eight modes, so selector 7 is included. ImageShiftCustom
          // just below stops at 6, so mode 7 can set the protect mode but not a custom shift.
          case 7 : return m_p7.ImageProtect;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.ImageProtect = value; break;
          case 1 : m_p1.ImageProtect = value; break;
          case 2 : m_p2.ImageProtect = value; break;
          case 3 : m_p3.ImageProtect = value; break;
          case 4 : m_p4.ImageProtect = value; break;
          case 5 : m_p5.ImageProtect = value; break;
          case 6 : m_p6.ImageProtect = value; break;
          case 7 : m_p7.ImageProtect = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    public double ImageShiftCustom
    {
      get
      {
        switch (m_selector) 
        {
          // Unlike ImageProtect, ImageShiftCustom has no case 7. Reading or writing it while mode
          // 7 is active throws, even though ImageProtect works in that mode.
          case 0 : return m_p0.ImageShiftCustom;
          case 1 : return m_p1.ImageShiftCustom;
          case 2 : return m_p2.ImageShiftCustom;
          case 3 : return m_p3.ImageShiftCustom;
          case 4 : return m_p4.ImageShiftCustom;
          case 5 : return m_p5.ImageShiftCustom;
          case 6 : return m_p6.ImageShiftCustom;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_p0.ImageShiftCustom = value; break;
          case 1 : m_p1.ImageShiftCustom = value; break;
          case 2 : m_p2.ImageShiftCustom = value; break;
          case 3 : m_p3.ImageShiftCustom = value; break;
          case 4 : m_p4.ImageShiftCustom = value; break;
          case 5 : m_p5.ImageShiftCustom = value; break;
          case 6 : m_p6.ImageShiftCustom = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }


}
}
