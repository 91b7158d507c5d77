/*
 * Exposes gate, histogram, hardware list and IF settings through one object by forwarding each
 * property get and set to whichever contained parameter object the integer m_selector currently
 * picks. Selector values 0 through 6 map, in the same order in every switch, to
 * m_IQPairsParameters, m_HardwareFFTParameters, m_IQPairsStreamParameters, m_RealTimeSAParameters,
 * m_EMCTimeDomainParameters, m_EMCMonitorSpectrumParameters and m_ApdParameters. Value 7 maps to
 * m_PowerParameters for the few settings that object carries. Nothing is stored here: reads and
 * writes land on the selected object, so changing m_selector changes which object later calls
 * reach. Any selector a property does not list makes both its getter and setter throw
 * InvalidOperationException.
 */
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
    /// <summary>
    /// Gate length for the active acquisition kind. Every gate and IF property below has the same
    /// shape: a switch on m_selector picks one contained object, and the value is read from or
    /// written to that object alone. For example, with m_selector at 4 a set writes
    /// m_EMCTimeDomainParameters.GateDuration and leaves the other six objects unchanged. Each kind
    /// therefore keeps its own gate duration across selector changes.
    /// </summary>
    public double GateDuration
    {
      // The getter keeps no cached copy and re-reads the selected object on every call, so a
      // change made directly on that object shows up here at once.
      get
      {
        // Case order 0 to 6 must match the setter's switch below and every other property in this
        // file. Swapping two case labels in only one place would make a property read one object
        // and write another.
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateDuration;
          case 1 : return m_HardwareFFTParameters.GateDuration;
          case 2 : return m_IQPairsStreamParameters.GateDuration;
          case 3 : return m_RealTimeSAParameters.GateDuration;
          case 4 : return m_EMCTimeDomainParameters.GateDuration;
          case 5 : return m_EMCMonitorSpectrumParameters.GateDuration;
          case 6 : return m_ApdParameters.GateDuration;
          // Selector 7 and any out-of-range value, negative ones included, end up here because the
          // power parameters are not listed for gate duration. This throw is the only sign that
          // the active kind lacks the setting.
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      // The value is passed on unchanged, with no range or sign check at this level; any
      // validation is left to the contained object's own setter.
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateDuration = value; break;
          case 1 : m_HardwareFFTParameters.GateDuration = value; break;
          case 2 : m_IQPairsStreamParameters.GateDuration = value; break;
          case 3 : m_RealTimeSAParameters.GateDuration = value; break;
          case 4 : m_EMCTimeDomainParameters.GateDuration = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateDuration = value; break;
          case 6 : m_ApdParameters.GateDuration = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Upper glitch mask of the gate, routed like GateDuration to the one object chosen by
    /// m_selector, for selectors 0 to 6 only. High and low masks are separate properties, so
    /// setting one never touches the other, and no order between them is enforced here.
    /// </summary>
    public double GateGlitchMaskHigh
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateGlitchMaskHigh;
          case 1 : return m_HardwareFFTParameters.GateGlitchMaskHigh;
          case 2 : return m_IQPairsStreamParameters.GateGlitchMaskHigh;
          case 3 : return m_RealTimeSAParameters.GateGlitchMaskHigh;
          case 4 : return m_EMCTimeDomainParameters.GateGlitchMaskHigh;
          case 5 : return m_EMCMonitorSpectrumParameters.GateGlitchMaskHigh;
          case 6 : return m_ApdParameters.GateGlitchMaskHigh;
          // With m_selector at 7 this throws, even though IFGain, IFType and ImageProtect accept
          // that selector.
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateGlitchMaskHigh = value; break;
          case 1 : m_HardwareFFTParameters.GateGlitchMaskHigh = value; break;
          case 2 : m_IQPairsStreamParameters.GateGlitchMaskHigh = value; break;
          case 3 : m_RealTimeSAParameters.GateGlitchMaskHigh = value; break;
          case 4 : m_EMCTimeDomainParameters.GateGlitchMaskHigh = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateGlitchMaskHigh = value; break;
          case 6 : m_ApdParameters.GateGlitchMaskHigh = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Lower glitch-mask counterpart of GateGlitchMaskHigh, routed through the same 0-to-6 switch.
    /// Each kind holds its own pair. If both values are written while m_selector is 2 and the
    /// selector then moves to 5, reads return the values held by m_EMCMonitorSpectrumParameters,
    /// not the pair just written.
    /// </summary>
    public double GateGlitchMaskLow
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateGlitchMaskLow;
          case 1 : return m_HardwareFFTParameters.GateGlitchMaskLow;
          case 2 : return m_IQPairsStreamParameters.GateGlitchMaskLow;
          case 3 : return m_RealTimeSAParameters.GateGlitchMaskLow;
          case 4 : return m_EMCTimeDomainParameters.GateGlitchMaskLow;
          case 5 : return m_EMCMonitorSpectrumParameters.GateGlitchMaskLow;
          case 6 : return m_ApdParameters.GateGlitchMaskLow;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateGlitchMaskLow = value; break;
          case 1 : m_HardwareFFTParameters.GateGlitchMaskLow = value; break;
          case 2 : m_IQPairsStreamParameters.GateGlitchMaskLow = value; break;
          case 3 : m_RealTimeSAParameters.GateGlitchMaskLow = value; break;
          case 4 : m_EMCTimeDomainParameters.GateGlitchMaskLow = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateGlitchMaskLow = value; break;
          case 6 : m_ApdParameters.GateGlitchMaskLow = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Gate hold-off amount for the selected kind. It is stored on the same contained object as
    /// GateHoldOffMode, so while the selector stays fixed, setting the two in either order affects
    /// only that object.
    /// </summary>
    public double GateHoldOff
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateHoldOff;
          case 1 : return m_HardwareFFTParameters.GateHoldOff;
          case 2 : return m_IQPairsStreamParameters.GateHoldOff;
          case 3 : return m_RealTimeSAParameters.GateHoldOff;
          case 4 : return m_EMCTimeDomainParameters.GateHoldOff;
          case 5 : return m_EMCMonitorSpectrumParameters.GateHoldOff;
          case 6 : return m_ApdParameters.GateHoldOff;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateHoldOff = value; break;
          case 1 : m_HardwareFFTParameters.GateHoldOff = value; break;
          case 2 : m_IQPairsStreamParameters.GateHoldOff = value; break;
          case 3 : m_RealTimeSAParameters.GateHoldOff = value; break;
          case 4 : m_EMCTimeDomainParameters.GateHoldOff = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateHoldOff = value; break;
          case 6 : m_ApdParameters.GateHoldOff = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Hold-off mode enum, passed through as received. This switch checks only the selector, not
    /// whether the enum value is one of the declared members.
    /// </summary>
    public GateHoldOffMode GateHoldOffMode
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateHoldOffMode;
          case 1 : return m_HardwareFFTParameters.GateHoldOffMode;
          case 2 : return m_IQPairsStreamParameters.GateHoldOffMode;
          case 3 : return m_RealTimeSAParameters.GateHoldOffMode;
          case 4 : return m_EMCTimeDomainParameters.GateHoldOffMode;
          case 5 : return m_EMCMonitorSpectrumParameters.GateHoldOffMode;
          case 6 : return m_ApdParameters.GateHoldOffMode;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateHoldOffMode = value; break;
          case 1 : m_HardwareFFTParameters.GateHoldOffMode = value; break;
          case 2 : m_IQPairsStreamParameters.GateHoldOffMode = value; break;
          case 3 : m_RealTimeSAParameters.GateHoldOffMode = value; break;
          case 4 : m_EMCTimeDomainParameters.GateHoldOffMode = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateHoldOffMode = value; break;
          case 6 : m_ApdParameters.GateHoldOffMode = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Gate level as a double, for selectors 0 to 6. For example, after a set of 0.5 with
    /// m_selector at 1, a read with m_selector still at 1 returns whatever
    /// m_HardwareFFTParameters.GateLevel now reports, which may differ if that setter adjusts the
    /// value.
    /// </summary>
    public double GateLevel
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateLevel;
          case 1 : return m_HardwareFFTParameters.GateLevel;
          case 2 : return m_IQPairsStreamParameters.GateLevel;
          case 3 : return m_RealTimeSAParameters.GateLevel;
          case 4 : return m_EMCTimeDomainParameters.GateLevel;
          case 5 : return m_EMCMonitorSpectrumParameters.GateLevel;
          case 6 : return m_ApdParameters.GateLevel;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateLevel = value; break;
          case 1 : m_HardwareFFTParameters.GateLevel = value; break;
          case 2 : m_IQPairsStreamParameters.GateLevel = value; break;
          case 3 : m_RealTimeSAParameters.GateLevel = value; break;
          case 4 : m_EMCTimeDomainParameters.GateLevel = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateLevel = value; break;
          case 6 : m_ApdParameters.GateLevel = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Gate method enum, forwarded per kind. Like all gate settings here it has no entry for the
    /// power parameters, so selector 7 throws on both get and set.
    /// </summary>
    public GateMethod GateMethod
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateMethod;
          case 1 : return m_HardwareFFTParameters.GateMethod;
          case 2 : return m_IQPairsStreamParameters.GateMethod;
          case 3 : return m_RealTimeSAParameters.GateMethod;
          case 4 : return m_EMCTimeDomainParameters.GateMethod;
          case 5 : return m_EMCMonitorSpectrumParameters.GateMethod;
          case 6 : return m_ApdParameters.GateMethod;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateMethod = value; break;
          case 1 : m_HardwareFFTParameters.GateMethod = value; break;
          case 2 : m_IQPairsStreamParameters.GateMethod = value; break;
          case 3 : m_RealTimeSAParameters.GateMethod = value; break;
          case 4 : m_EMCTimeDomainParameters.GateMethod = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateMethod = value; break;
          case 6 : m_ApdParameters.GateMethod = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Gate recovery amount, stored on the selected object next to GateRecoveryMode. The two are
    /// independent properties, and neither forwarder adjusts the other.
    /// </summary>
    public double GateRecovery
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateRecovery;
          case 1 : return m_HardwareFFTParameters.GateRecovery;
          case 2 : return m_IQPairsStreamParameters.GateRecovery;
          case 3 : return m_RealTimeSAParameters.GateRecovery;
          case 4 : return m_EMCTimeDomainParameters.GateRecovery;
          case 5 : return m_EMCMonitorSpectrumParameters.GateRecovery;
          case 6 : return m_ApdParameters.GateRecovery;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateRecovery = value; break;
          case 1 : m_HardwareFFTParameters.GateRecovery = value; break;
          case 2 : m_IQPairsStreamParameters.GateRecovery = value; break;
          case 3 : m_RealTimeSAParameters.GateRecovery = value; break;
          case 4 : m_EMCTimeDomainParameters.GateRecovery = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateRecovery = value; break;
          case 6 : m_ApdParameters.GateRecovery = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Recovery mode enum, routed through the same seven-case switch. A set with an unlisted
    /// selector throws before any contained object is touched, so a failed write leaves all objects
    /// as they were.
    /// </summary>
    public GateRecoveryMode GateRecoveryMode
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateRecoveryMode;
          case 1 : return m_HardwareFFTParameters.GateRecoveryMode;
          case 2 : return m_IQPairsStreamParameters.GateRecoveryMode;
          case 3 : return m_RealTimeSAParameters.GateRecoveryMode;
          case 4 : return m_EMCTimeDomainParameters.GateRecoveryMode;
          case 5 : return m_EMCMonitorSpectrumParameters.GateRecoveryMode;
          case 6 : return m_ApdParameters.GateRecoveryMode;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateRecoveryMode = value; break;
          case 1 : m_HardwareFFTParameters.GateRecoveryMode = value; break;
          case 2 : m_IQPairsStreamParameters.GateRecoveryMode = value; break;
          case 3 : m_RealTimeSAParameters.GateRecoveryMode = value; break;
          case 4 : m_EMCTimeDomainParameters.GateRecoveryMode = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateRecoveryMode = value; break;
          case 6 : m_ApdParameters.GateRecoveryMode = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Gate slope enum for selectors 0 to 6. The getter and setter must list the same cases;
    /// otherwise a value could be writable but not readable for some kind.
    /// </summary>
    public GateSlope GateSlope
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateSlope;
          case 1 : return m_HardwareFFTParameters.GateSlope;
          case 2 : return m_IQPairsStreamParameters.GateSlope;
          case 3 : return m_RealTimeSAParameters.GateSlope;
          case 4 : return m_EMCTimeDomainParameters.GateSlope;
          case 5 : return m_EMCMonitorSpectrumParameters.GateSlope;
          case 6 : return m_ApdParameters.GateSlope;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateSlope = value; break;
          case 1 : m_HardwareFFTParameters.GateSlope = value; break;
          case 2 : m_IQPairsStreamParameters.GateSlope = value; break;
          case 3 : m_RealTimeSAParameters.GateSlope = value; break;
          case 4 : m_EMCTimeDomainParameters.GateSlope = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateSlope = value; break;
          case 6 : m_ApdParameters.GateSlope = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Gate source enum for the selected kind. Reads and writes reach one object only, so a caller
    /// who wants the same source on several kinds must set it once under each selector value.
    /// </summary>
    public GateSource GateSource
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateSource;
          case 1 : return m_HardwareFFTParameters.GateSource;
          case 2 : return m_IQPairsStreamParameters.GateSource;
          case 3 : return m_RealTimeSAParameters.GateSource;
          case 4 : return m_EMCTimeDomainParameters.GateSource;
          case 5 : return m_EMCMonitorSpectrumParameters.GateSource;
          case 6 : return m_ApdParameters.GateSource;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateSource = value; break;
          case 1 : m_HardwareFFTParameters.GateSource = value; break;
          case 2 : m_IQPairsStreamParameters.GateSource = value; break;
          case 3 : m_RealTimeSAParameters.GateSource = value; break;
          case 4 : m_EMCTimeDomainParameters.GateSource = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateSource = value; break;
          case 6 : m_ApdParameters.GateSource = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Gate type enum, the last of the gate settings. Like the others, it is unavailable for
    /// selector 7.
    /// </summary>
    public GateType GateType
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.GateType;
          case 1 : return m_HardwareFFTParameters.GateType;
          case 2 : return m_IQPairsStreamParameters.GateType;
          case 3 : return m_RealTimeSAParameters.GateType;
          case 4 : return m_EMCTimeDomainParameters.GateType;
          case 5 : return m_EMCMonitorSpectrumParameters.GateType;
          case 6 : return m_ApdParameters.GateType;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.GateType = value; break;
          case 1 : m_HardwareFFTParameters.GateType = value; break;
          case 2 : m_IQPairsStreamParameters.GateType = value; break;
          case 3 : m_RealTimeSAParameters.GateType = value; break;
          case 4 : m_EMCTimeDomainParameters.GateType = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.GateType = value; break;
          case 6 : m_ApdParameters.GateType = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Forwards the FeldsparHardbopControl value held by the selected kind, for selectors 0 to 6.
    /// No null check or copy is made here; the value passes straight to and from the selected
    /// object.
    /// </summary>
    public FeldsparHardbopControl HardbopControl
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.HardbopControl;
          case 1 : return m_HardwareFFTParameters.HardbopControl;
          case 2 : return m_IQPairsStreamParameters.HardbopControl;
          case 3 : return m_RealTimeSAParameters.HardbopControl;
          case 4 : return m_EMCTimeDomainParameters.HardbopControl;
          case 5 : return m_EMCMonitorSpectrumParameters.HardbopControl;
          case 6 : return m_ApdParameters.HardbopControl;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.HardbopControl = value; break;
          case 1 : m_HardwareFFTParameters.HardbopControl = value; break;
          case 2 : m_IQPairsStreamParameters.HardbopControl = value; break;
          case 3 : m_RealTimeSAParameters.HardbopControl = value; break;
          case 4 : m_EMCTimeDomainParameters.HardbopControl = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.HardbopControl = value; break;
          case 6 : m_ApdParameters.HardbopControl = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Boolean high-pass filter flag, kept separately by each of the seven kinds. With m_selector
    /// at 7 it throws instead of returning false.
    /// </summary>
    public bool HighPassFilterMode
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.HighPassFilterMode;
          case 1 : return m_HardwareFFTParameters.HighPassFilterMode;
          case 2 : return m_IQPairsStreamParameters.HighPassFilterMode;
          case 3 : return m_RealTimeSAParameters.HighPassFilterMode;
          case 4 : return m_EMCTimeDomainParameters.HighPassFilterMode;
          case 5 : return m_EMCMonitorSpectrumParameters.HighPassFilterMode;
          case 6 : return m_ApdParameters.HighPassFilterMode;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.HighPassFilterMode = value; break;
          case 1 : m_HardwareFFTParameters.HighPassFilterMode = value; break;
          case 2 : m_IQPairsStreamParameters.HighPassFilterMode = value; break;
          case 3 : m_RealTimeSAParameters.HighPassFilterMode = value; break;
          case 4 : m_EMCTimeDomainParameters.HighPassFilterMode = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.HighPassFilterMode = value; break;
          case 6 : m_ApdParameters.HighPassFilterMode = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Histogram count exists only on m_RealTimeSAParameters, so the switch lists only case 3.
    /// Every other selector throws on both get and set, including 6, whose object has its own
    /// histogram settings further down.
    /// </summary>
    public int HistogramCount
    {
      get
      {
        switch (m_selector) 
        {
          case 3 : return m_RealTimeSAParameters.HistogramCount;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 3 : m_RealTimeSAParameters.HistogramCount = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Frequency-bin count of the RealTimeSA histogram, reachable only when m_selector is 3. No
    /// range check is made here, so zero or negative counts reach the contained setter unchanged.
    /// </summary>
    public int HistogramFrequencyBins
    {
      get
      {
        switch (m_selector) 
        {
          case 3 : return m_RealTimeSAParameters.HistogramFrequencyBins;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 3 : m_RealTimeSAParameters.HistogramFrequencyBins = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Boolean magnitude-mode flag of the RealTimeSA histogram, case 3 only. Selector 6 throws here
    /// even though m_ApdParameters carries histogram properties of its own.
    /// </summary>
    public bool HistogramLinearMagnitudeMode
    {
      get
      {
        switch (m_selector) 
        {
          case 3 : return m_RealTimeSAParameters.HistogramLinearMagnitudeMode;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 3 : m_RealTimeSAParameters.HistogramLinearMagnitudeMode = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Magnitude-bin count of the RealTimeSA histogram, case 3 only, forwarded with no bounds check
    /// at this level.
    /// </summary>
    public int HistogramMagnitudeBins
    {
      get
      {
        switch (m_selector) 
        {
          case 3 : return m_RealTimeSAParameters.HistogramMagnitudeBins;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 3 : m_RealTimeSAParameters.HistogramMagnitudeBins = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// The histogram properties from here on belong to m_ApdParameters and list only case 6.
    /// Selector 3, the only one the four histogram properties above accept, throws here, so the two
    /// histogram groups never share storage.
    /// </summary>
    public bool HistogramOutOfRange
    {
      get
      {
        switch (m_selector) 
        {
          case 6 : return m_ApdParameters.HistogramOutOfRange;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 6 : m_ApdParameters.HistogramOutOfRange = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Apd histogram size, case 6 only. It is a double, unlike the integer bin counts of the
    /// RealTimeSA group, and no conversion between the two groups happens here.
    /// </summary>
    public double HistogramSize
    {
      get
      {
        switch (m_selector) 
        {
          case 6 : return m_ApdParameters.HistogramSize;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 6 : m_ApdParameters.HistogramSize = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Apd histogram update rate, case 6 only. Every other selector throws, including 0 to 5, which
    /// accept the gate settings.
    /// </summary>
    public double HistogramUpdateRate
    {
      get
      {
        switch (m_selector) 
        {
          case 6 : return m_ApdParameters.HistogramUpdateRate;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 6 : m_ApdParameters.HistogramUpdateRate = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Array of HWAccListIQInfo entries for the selected kind, for selectors 0 to 6. Arrays are
    /// reference types, so the getter returns whatever array reference the contained property
    /// gives. Editing its elements changes that object's data only if the contained property hands
    /// out its own array instead of a copy. The setter passes the reference along with no copy,
    /// length check or null check here.
    /// </summary>
    public HWAccListIQInfo[] HWAccListIQConfig
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.HWAccListIQConfig;
          case 1 : return m_HardwareFFTParameters.HWAccListIQConfig;
          case 2 : return m_IQPairsStreamParameters.HWAccListIQConfig;
          case 3 : return m_RealTimeSAParameters.HWAccListIQConfig;
          case 4 : return m_EMCTimeDomainParameters.HWAccListIQConfig;
          case 5 : return m_EMCMonitorSpectrumParameters.HWAccListIQConfig;
          case 6 : return m_ApdParameters.HWAccListIQConfig;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.HWAccListIQConfig = value; break;
          case 1 : m_HardwareFFTParameters.HWAccListIQConfig = value; break;
          case 2 : m_IQPairsStreamParameters.HWAccListIQConfig = value; break;
          case 3 : m_RealTimeSAParameters.HWAccListIQConfig = value; break;
          case 4 : m_EMCTimeDomainParameters.HWAccListIQConfig = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.HWAccListIQConfig = value; break;
          case 6 : m_ApdParameters.HWAccListIQConfig = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// IF bandwidth for selectors 0 to 6. The power parameters are not listed here, even though
    /// they carry IFGain and IFType, so reading IFBW with m_selector at 7 throws.
    /// </summary>
    public double IFBW
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.IFBW;
          case 1 : return m_HardwareFFTParameters.IFBW;
          case 2 : return m_IQPairsStreamParameters.IFBW;
          case 3 : return m_RealTimeSAParameters.IFBW;
          case 4 : return m_EMCTimeDomainParameters.IFBW;
          case 5 : return m_EMCMonitorSpectrumParameters.IFBW;
          case 6 : return m_ApdParameters.IFBW;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.IFBW = value; break;
          case 1 : m_HardwareFFTParameters.IFBW = value; break;
          case 2 : m_IQPairsStreamParameters.IFBW = value; break;
          case 3 : m_RealTimeSAParameters.IFBW = value; break;
          case 4 : m_EMCTimeDomainParameters.IFBW = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.IFBW = value; break;
          case 6 : m_ApdParameters.IFBW = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// IF gain is one of three properties in this file that also accept selector 7 and route it to
    /// m_PowerParameters; the other two are IFType and ImageProtect. So with m_selector at 7,
    /// IFGain works while IFBW and IFGainOffset throw.
    /// </summary>
    public double IFGain
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.IFGain;
          case 1 : return m_HardwareFFTParameters.IFGain;
          case 2 : return m_IQPairsStreamParameters.IFGain;
          case 3 : return m_RealTimeSAParameters.IFGain;
          case 4 : return m_EMCTimeDomainParameters.IFGain;
          case 5 : return m_EMCMonitorSpectrumParameters.IFGain;
          case 6 : return m_ApdParameters.IFGain;
          // The power parameters sit at selector 7, after the kinds 0 to 6 that most properties
          // share. This case must match the one in the setter below.
          case 7 : return m_PowerParameters.IFGain;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.IFGain = value; break;
          case 1 : m_HardwareFFTParameters.IFGain = value; break;
          case 2 : m_IQPairsStreamParameters.IFGain = value; break;
          case 3 : m_RealTimeSAParameters.IFGain = value; break;
          case 4 : m_EMCTimeDomainParameters.IFGain = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.IFGain = value; break;
          case 6 : m_ApdParameters.IFGain = value; break;
          case 7 : m_PowerParameters.IFGain = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Integer IF gain offset, kept apart from the double IFGain. It accepts selectors 0 to 6 only,
    /// so, unlike IFGain, it throws for the power parameters at 7.
    /// </summary>
    public int IFGainOffset
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.IFGainOffset;
          case 1 : return m_HardwareFFTParameters.IFGainOffset;
          case 2 : return m_IQPairsStreamParameters.IFGainOffset;
          case 3 : return m_RealTimeSAParameters.IFGainOffset;
          case 4 : return m_EMCTimeDomainParameters.IFGainOffset;
          case 5 : return m_EMCMonitorSpectrumParameters.IFGainOffset;
          case 6 : return m_ApdParameters.IFGainOffset;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.IFGainOffset = value; break;
          case 1 : m_HardwareFFTParameters.IFGainOffset = value; break;
          case 2 : m_IQPairsStreamParameters.IFGainOffset = value; break;
          case 3 : m_RealTimeSAParameters.IFGainOffset = value; break;
          case 4 : m_EMCTimeDomainParameters.IFGainOffset = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.IFGainOffset = value; break;
          case 6 : m_ApdParameters.IFGainOffset = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Boolean IFMixACPFilter flag, forwarded to the selected kind for selectors 0 to 6.
    /// </summary>
    public bool IFMixACPFilter
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.IFMixACPFilter;
          case 1 : return m_HardwareFFTParameters.IFMixACPFilter;
          case 2 : return m_IQPairsStreamParameters.IFMixACPFilter;
          case 3 : return m_RealTimeSAParameters.IFMixACPFilter;
          case 4 : return m_EMCTimeDomainParameters.IFMixACPFilter;
          case 5 : return m_EMCMonitorSpectrumParameters.IFMixACPFilter;
          case 6 : return m_ApdParameters.IFMixACPFilter;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.IFMixACPFilter = value; break;
          case 1 : m_HardwareFFTParameters.IFMixACPFilter = value; break;
          case 2 : m_IQPairsStreamParameters.IFMixACPFilter = value; break;
          case 3 : m_RealTimeSAParameters.IFMixACPFilter = value; break;
          case 4 : m_EMCTimeDomainParameters.IFMixACPFilter = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.IFMixACPFilter = value; break;
          case 6 : m_ApdParameters.IFMixACPFilter = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// IF type enum, accepted for all eight selector values 0 to 7. With m_selector at 7, a set
    /// writes only m_PowerParameters.IFType; the seven other objects keep their own IF type.
    /// </summary>
    public IFTypes IFType
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.IFType;
          case 1 : return m_HardwareFFTParameters.IFType;
          case 2 : return m_IQPairsStreamParameters.IFType;
          case 3 : return m_RealTimeSAParameters.IFType;
          case 4 : return m_EMCTimeDomainParameters.IFType;
          case 5 : return m_EMCMonitorSpectrumParameters.IFType;
          case 6 : return m_ApdParameters.IFType;
          case 7 : return m_PowerParameters.IFType;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.IFType = value; break;
          case 1 : m_HardwareFFTParameters.IFType = value; break;
          case 2 : m_IQPairsStreamParameters.IFType = value; break;
          case 3 : m_RealTimeSAParameters.IFType = value; break;
          case 4 : m_EMCTimeDomainParameters.IFType = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.IFType = value; break;
          case 6 : m_ApdParameters.IFType = value; break;
          case 7 : m_PowerParameters.IFType = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Boolean IFWideMax flag per kind, for selectors 0 to 6. Unlike IFType, it is not offered for
    /// the power parameters.
    /// </summary>
    public bool IFWideMax
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.IFWideMax;
          case 1 : return m_HardwareFFTParameters.IFWideMax;
          case 2 : return m_IQPairsStreamParameters.IFWideMax;
          case 3 : return m_RealTimeSAParameters.IFWideMax;
          case 4 : return m_EMCTimeDomainParameters.IFWideMax;
          case 5 : return m_EMCMonitorSpectrumParameters.IFWideMax;
          case 6 : return m_ApdParameters.IFWideMax;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.IFWideMax = value; break;
          case 1 : m_HardwareFFTParameters.IFWideMax = value; break;
          case 2 : m_IQPairsStreamParameters.IFWideMax = value; break;
          case 3 : m_RealTimeSAParameters.IFWideMax = value; break;
          case 4 : m_EMCTimeDomainParameters.IFWideMax = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.IFWideMax = value; break;
          case 6 : m_ApdParameters.IFWideMax = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Image protection mode enum, the third setting that reaches m_PowerParameters at selector 7,
    /// so it covers all eight selector values.
    /// </summary>
    public ImageProtectMode ImageProtect
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.ImageProtect;
          case 1 : return m_HardwareFFTParameters.ImageProtect;
          case 2 : return m_IQPairsStreamParameters.ImageProtect;
          case 3 : return m_RealTimeSAParameters.ImageProtect;
          case 4 : return m_EMCTimeDomainParameters.ImageProtect;
          case 5 : return m_EMCMonitorSpectrumParameters.ImageProtect;
          case 6 : return m_ApdParameters.ImageProtect;
          case 7 : return m_PowerParameters.ImageProtect;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.ImageProtect = value; break;
          case 1 : m_HardwareFFTParameters.ImageProtect = value; break;
          case 2 : m_IQPairsStreamParameters.ImageProtect = value; break;
          case 3 : m_RealTimeSAParameters.ImageProtect = value; break;
          case 4 : m_EMCTimeDomainParameters.ImageProtect = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.ImageProtect = value; break;
          case 6 : m_ApdParameters.ImageProtect = value; break;
          case 7 : m_PowerParameters.ImageProtect = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }

    /// <summary>
    /// Custom image shift as a double, for selectors 0 to 6 only. It is kept apart from
    /// ImageProtect, so with m_selector at 7 ImageProtect can be read while ImageShiftCustom
    /// throws.
    /// </summary>
    public double ImageShiftCustom
    {
      get
      {
        switch (m_selector) 
        {
          case 0 : return m_IQPairsParameters.ImageShiftCustom;
          case 1 : return m_HardwareFFTParameters.ImageShiftCustom;
          case 2 : return m_IQPairsStreamParameters.ImageShiftCustom;
          case 3 : return m_RealTimeSAParameters.ImageShiftCustom;
          case 4 : return m_EMCTimeDomainParameters.ImageShiftCustom;
          case 5 : return m_EMCMonitorSpectrumParameters.ImageShiftCustom;
          case 6 : return m_ApdParameters.ImageShiftCustom;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
      set
      {
        switch (m_selector) 
        {
          case 0 : m_IQPairsParameters.ImageShiftCustom = value; break;
          case 1 : m_HardwareFFTParameters.ImageShiftCustom = value; break;
          case 2 : m_IQPairsStreamParameters.ImageShiftCustom = value; break;
          case 3 : m_RealTimeSAParameters.ImageShiftCustom = value; break;
          case 4 : m_EMCTimeDomainParameters.ImageShiftCustom = value; break;
          case 5 : m_EMCMonitorSpectrumParameters.ImageShiftCustom = value; break;
          case 6 : m_ApdParameters.ImageShiftCustom = value; break;
          default: throw new InvalidOperationException("Contained type does not implement");
        }
      }
    }


}
}
