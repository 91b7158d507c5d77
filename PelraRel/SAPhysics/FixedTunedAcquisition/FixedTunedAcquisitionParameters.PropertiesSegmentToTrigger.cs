  /*
   * Presents one set of acquisition settings whose storage depends on the integer m_selector:
   * every property here reads and writes one of eight contained parameter objects, picked by
   * m_selector. The mapping is 0 IQPairs, 1 HardwareFFT, 2 IQPairsStream, 3 RealTimeSA, 4
   * EMCTimeDomain, 5 EMCMonitorSpectrum, 6 Apd and 7 Power. Most properties forward for cases 0
   * through 6, three also forward for case 7, and several forward for a single case only. Every
   * other selector value makes both the getter and the setter throw InvalidOperationException.
   * This file holds no state of its own, so a value written under one selector is not seen after
   * the selector changes.
   */
  using System;
  using PelraRel.Physics;
  using PelraRel.SAPhysics.IQPairs;
  using PelraRel.SAPhysics.IQPairsStream;
  using PelraRel.SAPhysics.RealTimeSA;
  using PelraRel.SAPhysics.EMCTimeDomain;
  using PelraRel.SAPhysics.EMCMonitorSpectrum;
  using PelraRel.SAPhysics.HardwareFFT;
  using PelraRel.SAPhysics.Apd;
  using PelraRel.SAPhysics.Power;

  namespace PelraRel.SAPhysics.FixedTunedAcquisition
  {
      public partial class FixedTunedAcquisitionParameters : PelraRel.SAPhysics.FixedTunedAcquisition.IFixedTunedAcquisitionInterface, PelraRel.Physics.IPhysicsParameters4, PelraRel.Physics.IPhysicsParameters3, PelraRel.Physics.IPhysicsParameters2, PelraRel.Physics.IPhysicsParameters, ICloneable
      {
          /// <summary>
          /// Forwards to the SegmentTimeout of the contained object chosen by m_selector, for cases
          /// 0 through 6. Case 7 (m_PowerParameters) is not handled, so reading or writing this
          /// property while m_selector is 7 throws. Only the selected object is written. If
          /// m_selector is 1 and 0.5 is assigned, m_HardwareFFTParameters gets 0.5, and
          /// m_IQPairsParameters keeps whatever timeout it already had.
          /// </summary>
          public double SegmentTimeout
          {
              // The getter returns from inside each case. Any selector with no case leaves the
              // switch and reaches the throw after it, so there is no default label here.
              get
              {
                  // m_selector is read once per access. The chosen field must not be null when its
                  // case runs, or the member access throws NullReferenceException.
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SegmentTimeout;
                      case 1:
                          return this.m_HardwareFFTParameters.SegmentTimeout;
                      case 2:
                          return this.m_IQPairsStreamParameters.SegmentTimeout;
                      case 3:
                          return this.m_RealTimeSAParameters.SegmentTimeout;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SegmentTimeout;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SegmentTimeout;
                      case 6:
                          return this.m_ApdParameters.SegmentTimeout;
                  }
                  // Reached for case 7 and for any value outside 0 to 6. The message is the same
                  // in every property of this file, so it does not say which property was asked
                  // for.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The setter covers the same cases as the getter, so a value that can be written
                  // can also be read back while m_selector stays the same.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SegmentTimeout = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SegmentTimeout = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SegmentTimeout = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SegmentTimeout = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SegmentTimeout = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SegmentTimeout = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SegmentTimeout = value;
                          break;
                      // Throws before anything is assigned, so an unsupported selector leaves all
                      // contained objects unchanged.
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the segment trigger source to the selected object for all eight cases, 0
          /// through 7. It is one of the few properties here that also works when m_selector is 7
          /// and the settings live in m_PowerParameters. The value is a TriggerSource taken from
          /// the contained object, not one held in this class.
          /// </summary>
          public TriggerSource SegmentTrigger
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SegmentTrigger;
                      case 1:
                          return this.m_HardwareFFTParameters.SegmentTrigger;
                      case 2:
                          return this.m_IQPairsStreamParameters.SegmentTrigger;
                      case 3:
                          return this.m_RealTimeSAParameters.SegmentTrigger;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SegmentTrigger;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SegmentTrigger;
                      case 6:
                          return this.m_ApdParameters.SegmentTrigger;
                      // Case 7 reaches m_PowerParameters, which the neighbouring segment-trigger
                      // properties (hysteresis, level, slope) do not handle.
                      case 7:
                          return this.m_PowerParameters.SegmentTrigger;
                  }
                  // Reached only when m_selector lies outside 0 to 7.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Writing while m_selector is 3 changes only m_RealTimeSAParameters. If the
                  // selector is later set to 6, this getter returns m_ApdParameters' own trigger,
                  // not the one written here.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SegmentTrigger = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SegmentTrigger = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SegmentTrigger = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SegmentTrigger = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SegmentTrigger = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SegmentTrigger = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SegmentTrigger = value;
                          break;
                      // Keeps the setter in step with the getter's case 7, so a trigger source
                      // written under the Power selection can be read back.
                      case 7:
                          this.m_PowerParameters.SegmentTrigger = value;
                          break;
                      // Any selector without a case throws here without assigning, so the caller
                      // sees an exception and no stored value changes.
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards trigger hysteresis to the selected object for cases 0 through 6. Because
          /// SegmentTrigger accepts case 7 and this property does not, code that copies a full
          /// trigger setup while m_selector is 7 must set the trigger source alone, or it will
          /// throw here.
          /// </summary>
          public double SegmentTriggerHysteresis
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SegmentTriggerHysteresis;
                      case 1:
                          return this.m_HardwareFFTParameters.SegmentTriggerHysteresis;
                      case 2:
                          return this.m_IQPairsStreamParameters.SegmentTriggerHysteresis;
                      case 3:
                          return this.m_RealTimeSAParameters.SegmentTriggerHysteresis;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SegmentTriggerHysteresis;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SegmentTriggerHysteresis;
                      case 6:
                          return this.m_ApdParameters.SegmentTriggerHysteresis;
                  }
                  // Reached for case 7 and for any selector outside the listed cases.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The double is passed through unchanged. No range or unit check is made at this
                  // level, so any checking happens in the contained object.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SegmentTriggerHysteresis = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SegmentTriggerHysteresis = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SegmentTriggerHysteresis = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SegmentTriggerHysteresis = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SegmentTriggerHysteresis = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SegmentTriggerHysteresis = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SegmentTriggerHysteresis = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the segment trigger level to the selected object for cases 0 through 6. As
          /// with hysteresis, m_selector 7 throws even though SegmentTrigger accepts it. No
          /// conversion or clamping happens here.
          /// </summary>
          public double SegmentTriggerLevel
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SegmentTriggerLevel;
                      case 1:
                          return this.m_HardwareFFTParameters.SegmentTriggerLevel;
                      case 2:
                          return this.m_IQPairsStreamParameters.SegmentTriggerLevel;
                      case 3:
                          return this.m_RealTimeSAParameters.SegmentTriggerLevel;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SegmentTriggerLevel;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SegmentTriggerLevel;
                      case 6:
                          return this.m_ApdParameters.SegmentTriggerLevel;
                  }
                  // Covers case 7 and every selector value outside 0 to 6.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Writes to exactly one contained object. The other six objects keep their
                  // previous levels and come back into use if m_selector switches to them.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SegmentTriggerLevel = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SegmentTriggerLevel = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SegmentTriggerLevel = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SegmentTriggerLevel = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SegmentTriggerLevel = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SegmentTriggerLevel = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SegmentTriggerLevel = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the trigger slope (a TriggerSlope value) to the selected object for cases 0
          /// through 6. The getter and setter list the same cases, so values written round-trip as
          /// long as m_selector does not change between the calls.
          /// </summary>
          public TriggerSlope SegmentTriggerSlope
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SegmentTriggerSlope;
                      case 1:
                          return this.m_HardwareFFTParameters.SegmentTriggerSlope;
                      case 2:
                          return this.m_IQPairsStreamParameters.SegmentTriggerSlope;
                      case 3:
                          return this.m_RealTimeSAParameters.SegmentTriggerSlope;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SegmentTriggerSlope;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SegmentTriggerSlope;
                      case 6:
                          return this.m_ApdParameters.SegmentTriggerSlope;
                  }
                  // Case 7 and out-of-range selectors end here.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The enum value is passed on as given. Whether an undefined TriggerSlope value
                  // is rejected depends on the contained object, not on this switch.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SegmentTriggerSlope = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SegmentTriggerSlope = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SegmentTriggerSlope = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SegmentTriggerSlope = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SegmentTriggerSlope = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SegmentTriggerSlope = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SegmentTriggerSlope = value;
                          break;
                      // Unsupported selectors throw before any field is touched.
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the SetupOnly flag to the selected object for all eight cases, 0 through 7.
          /// This is one of three properties in this file, with SegmentTrigger and SignalInput,
          /// that accept the Power selection.
          /// </summary>
          public bool SetupOnly
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SetupOnly;
                      case 1:
                          return this.m_HardwareFFTParameters.SetupOnly;
                      case 2:
                          return this.m_IQPairsStreamParameters.SetupOnly;
                      case 3:
                          return this.m_RealTimeSAParameters.SetupOnly;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SetupOnly;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SetupOnly;
                      case 6:
                          return this.m_ApdParameters.SetupOnly;
                      // Case 7 reads m_PowerParameters, which keeps its own flag apart from the
                      // other seven objects.
                      case 7:
                          return this.m_PowerParameters.SetupOnly;
                  }
                  // Only selector values outside 0 to 7 reach this throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Setting the flag affects only the currently selected object. If SetupOnly is
                  // true under selector 0 and the selector then becomes 2, reading returns
                  // m_IQPairsStreamParameters' flag, which may still be false.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SetupOnly = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SetupOnly = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SetupOnly = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SetupOnly = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SetupOnly = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SetupOnly = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SetupOnly = value;
                          break;
                      // Mirrors getter case 7, so the flag can be written while the Power
                      // selection is active.
                      case 7:
                          this.m_PowerParameters.SetupOnly = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards Shift only when m_selector is 6 (m_ApdParameters). Every other selector,
          /// including 0 through 5 and 7, throws. Callers should therefore check or set the
          /// selector before touching this property.
          /// </summary>
          public double Shift
          {
              get
              {
                  switch (m_selector)
                  {
                      // The single supported case. No other contained object is reached by this
                      // property.
                      case 6:
                          return this.m_ApdParameters.Shift;
                  }
                  // Any selector other than 6 reaches this throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Writing under any selector other than 6 throws through default and stores
                  // nothing.
                  switch (m_selector)
                  {
                      case 6:
                          this.m_ApdParameters.Shift = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the signal input choice to the selected object for all eight cases, 0 through
          /// 7. Like SegmentTrigger and SetupOnly, it stays usable under the Power selection.
          /// </summary>
          public SignalInput SignalInput
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SignalInput;
                      case 1:
                          return this.m_HardwareFFTParameters.SignalInput;
                      case 2:
                          return this.m_IQPairsStreamParameters.SignalInput;
                      case 3:
                          return this.m_RealTimeSAParameters.SignalInput;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SignalInput;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SignalInput;
                      case 6:
                          return this.m_ApdParameters.SignalInput;
                      // Case 7 returns m_PowerParameters' own SignalInput, which is kept apart
                      // from the value in the other seven objects.
                      case 7:
                          return this.m_PowerParameters.SignalInput;
                  }
                  // Only selector values outside 0 to 7 reach this throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Each contained object keeps its own input setting. If case 0 is given one
                  // input and case 7 another, the value returned depends only on which selector is
                  // active at read time.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SignalInput = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SignalInput = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SignalInput = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SignalInput = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SignalInput = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SignalInput = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SignalInput = value;
                          break;
                      case 7:
                          this.m_PowerParameters.SignalInput = value;
                          break;
                      // Throws without assigning when the selector has no case.
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the signal path optimisation mode to the selected object for cases 0 through
          /// 6. Unlike SignalInput just above, case 7 is not handled here, so reading or writing it
          /// under the Power selection throws.
          /// </summary>
          public SignalPathOptimizationMode SignalPathOptimization
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SignalPathOptimization;
                      case 1:
                          return this.m_HardwareFFTParameters.SignalPathOptimization;
                      case 2:
                          return this.m_IQPairsStreamParameters.SignalPathOptimization;
                      case 3:
                          return this.m_RealTimeSAParameters.SignalPathOptimization;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SignalPathOptimization;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SignalPathOptimization;
                      case 6:
                          return this.m_ApdParameters.SignalPathOptimization;
                  }
                  // Reached for case 7 and any out-of-range selector.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The mode is handed to one contained object only. The other objects are not
                  // updated to match.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SignalPathOptimization = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SignalPathOptimization = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SignalPathOptimization = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SignalPathOptimization = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SignalPathOptimization = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SignalPathOptimization = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SignalPathOptimization = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards SingleCapture only for m_selector 6 (m_ApdParameters), in the same way as
          /// Shift. Every other selection, including 7, throws on both get and set.
          /// </summary>
          public bool SingleCapture
          {
              get
              {
                  switch (m_selector)
                  {
                      case 6:
                          return this.m_ApdParameters.SingleCapture;
                  }
                  // Any selector other than 6 leaves the switch and ends here.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The one supported write goes to m_ApdParameters. Other selectors fall to
                  // default and throw.
                  switch (m_selector)
                  {
                      case 6:
                          this.m_ApdParameters.SingleCapture = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the software FIR filter selection to the selected object for cases 0 through
          /// 6. Case 7 is not handled. Each contained object keeps its own SoftwareFirFilterType,
          /// so changing the selector changes which filter value is seen.
          /// </summary>
          public SoftwareFirFilterType SoftwareFilterSelect
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SoftwareFilterSelect;
                      case 1:
                          return this.m_HardwareFFTParameters.SoftwareFilterSelect;
                      case 2:
                          return this.m_IQPairsStreamParameters.SoftwareFilterSelect;
                      case 3:
                          return this.m_RealTimeSAParameters.SoftwareFilterSelect;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SoftwareFilterSelect;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SoftwareFilterSelect;
                      case 6:
                          return this.m_ApdParameters.SoftwareFilterSelect;
                  }
                  // Case 7 and out-of-range selectors throw here.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Passes the enum through unchanged. No validation happens at this level.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SoftwareFilterSelect = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SoftwareFilterSelect = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SoftwareFilterSelect = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SoftwareFilterSelect = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SoftwareFilterSelect = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SoftwareFilterSelect = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SoftwareFilterSelect = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards SpectrogramOffset only for m_selector 3 (m_RealTimeSAParameters). It is a
          /// uint, so a negative offset cannot reach the contained object through this property.
          /// </summary>
          public uint SpectrogramOffset
          {
              get
              {
                  switch (m_selector)
                  {
                      // The single supported case. The streaming mark properties below are limited
                      // to this same selector.
                      case 3:
                          return this.m_RealTimeSAParameters.SpectrogramOffset;
                  }
                  // Every selector other than 3 throws.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Writes succeed only under selector 3. All others throw before assigning.
                  switch (m_selector)
                  {
                      case 3:
                          this.m_RealTimeSAParameters.SpectrogramOffset = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards SpurSuppressionShiftFrequency only for m_selector 7 (m_PowerParameters). It
          /// is the one property in this file that works for case 7 alone, so selectors 0 through 6
          /// throw.
          /// </summary>
          public double SpurSuppressionShiftFrequency
          {
              get
              {
                  switch (m_selector)
                  {
                      // The only case handled. Other selectors fall through to the throw below.
                      case 7:
                          return this.m_PowerParameters.SpurSuppressionShiftFrequency;
                  }
                  // Reached for every selector except 7.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Only the Power selection accepts a write. Other selections throw and change
                  // nothing.
                  switch (m_selector)
                  {
                      case 7:
                          this.m_PowerParameters.SpurSuppressionShiftFrequency = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the first streaming mark's trigger source, and only for m_selector 3
          /// (m_RealTimeSAParameters). It uses the same TriggerSource type as SegmentTrigger, but
          /// it is a separate setting in the contained object.
          /// </summary>
          public TriggerSource StreamingMark1
          {
              get
              {
                  switch (m_selector)
                  {
                      case 3:
                          return this.m_RealTimeSAParameters.StreamingMark1;
                  }
                  // Every selector other than 3 throws here.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Both mark sources, and their levels and slopes, are only written under
                  // selector 3. A full mark setup therefore needs that selection for every step.
                  switch (m_selector)
                  {
                      case 3:
                          this.m_RealTimeSAParameters.StreamingMark1 = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Same forwarding as StreamingMark1 but for the second mark. Only m_selector 3 is
          /// accepted, and the two marks are stored apart in m_RealTimeSAParameters.
          /// </summary>
          public TriggerSource StreamingMark2
          {
              get
              {
                  switch (m_selector)
                  {
                      case 3:
                          return this.m_RealTimeSAParameters.StreamingMark2;
                  }
                  // Any selector other than 3 reaches this throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Selectors other than 3 throw without changing the second mark.
                  switch (m_selector)
                  {
                      case 3:
                          this.m_RealTimeSAParameters.StreamingMark2 = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the level for the first streaming mark, and only for m_selector 3. It pairs
          /// with StreamingMark1 and StreamingMarkSlope1, all held in m_RealTimeSAParameters.
          /// </summary>
          public double StreamingMarkLevel1
          {
              get
              {
                  switch (m_selector)
                  {
                      case 3:
                          return this.m_RealTimeSAParameters.StreamingMarkLevel1;
                  }
                  // Selectors other than 3 end here.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The double is passed on unchanged to m_RealTimeSAParameters. No range check
                  // happens here.
                  switch (m_selector)
                  {
                      case 3:
                          this.m_RealTimeSAParameters.StreamingMarkLevel1 = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the second streaming mark level, and only for m_selector 3. It is set apart
          /// from StreamingMarkLevel1, so writing one level leaves the other as it was.
          /// </summary>
          public double StreamingMarkLevel2
          {
              get
              {
                  switch (m_selector)
                  {
                      case 3:
                          return this.m_RealTimeSAParameters.StreamingMarkLevel2;
                  }
                  // Selectors other than 3 throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Only selector 3 writes. Any other value throws before assignment.
                  switch (m_selector)
                  {
                      case 3:
                          this.m_RealTimeSAParameters.StreamingMarkLevel2 = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the first streaming mark's slope for m_selector 3 only. It is stored in
          /// m_RealTimeSAParameters apart from SegmentTriggerSlope, which covers cases 0 through 6.
          /// </summary>
          public TriggerSlope StreamingMarkSlope1
          {
              get
              {
                  switch (m_selector)
                  {
                      case 3:
                          return this.m_RealTimeSAParameters.StreamingMarkSlope1;
                  }
                  // Any selector other than 3 ends here.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The TriggerSlope value goes straight to m_RealTimeSAParameters when the
                  // selector is 3. Otherwise default throws.
                  switch (m_selector)
                  {
                      case 3:
                          this.m_RealTimeSAParameters.StreamingMarkSlope1 = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the second streaming mark's slope for m_selector 3 only, apart from
          /// StreamingMarkSlope1.
          /// </summary>
          public TriggerSlope StreamingMarkSlope2
          {
              get
              {
                  switch (m_selector)
                  {
                      case 3:
                          return this.m_RealTimeSAParameters.StreamingMarkSlope2;
                  }
                  // Selectors other than 3 throw here.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Writes only under selector 3. Other selectors throw and leave the slope
                  // unchanged.
                  switch (m_selector)
                  {
                      case 3:
                          this.m_RealTimeSAParameters.StreamingMarkSlope2 = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the streaming port only for m_selector 2 (m_IQPairsStreamParameters). This
          /// differs from the mark properties above, which need selector 3. Any other selector
          /// throws.
          /// </summary>
          public StreamPort StreamingPort
          {
              get
              {
                  switch (m_selector)
                  {
                      // The only case handled. StreamLength below is limited to the same selector.
                      case 2:
                          return this.m_IQPairsStreamParameters.StreamingPort;
                  }
                  // Every selector other than 2 reaches this throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The StreamPort value is written only under selector 2. Other selectors throw
                  // without assigning.
                  switch (m_selector)
                  {
                      case 2:
                          this.m_IQPairsStreamParameters.StreamingPort = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the stream length, a long, only for m_selector 2. Like StreamingPort, it
          /// lives in m_IQPairsStreamParameters, so both need the same selection to be set
          /// together.
          /// </summary>
          public long StreamLength
          {
              get
              {
                  switch (m_selector)
                  {
                      case 2:
                          return this.m_IQPairsStreamParameters.StreamLength;
                  }
                  // Selectors other than 2 throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The long is passed on unchanged. Any limit on length, zero or negative values
                  // is left to the contained object.
                  switch (m_selector)
                  {
                      case 2:
                          this.m_IQPairsStreamParameters.StreamLength = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the sync routing configuration to the selected object for cases 0 through 6.
          /// It belongs with SyncRouteConnectedModules and SyncRouteGroup below, which cover the
          /// same cases. Under m_selector 7 all three throw.
          /// </summary>
          public SyncConfig SyncRoute
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SyncRoute;
                      case 1:
                          return this.m_HardwareFFTParameters.SyncRoute;
                      case 2:
                          return this.m_IQPairsStreamParameters.SyncRoute;
                      case 3:
                          return this.m_RealTimeSAParameters.SyncRoute;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SyncRoute;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SyncRoute;
                      case 6:
                          return this.m_ApdParameters.SyncRoute;
                  }
                  // Case 7 and out-of-range selectors throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Only the selected object gets the new SyncConfig. The matching
                  // connected-modules and group settings are not changed by this setter.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SyncRoute = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SyncRoute = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SyncRoute = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SyncRoute = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SyncRoute = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SyncRoute = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SyncRoute = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the connected module list for cases 0 through 6. The getter returns whatever
          /// array reference the contained object returns, and the setter passes the caller's array
          /// on, with no copy made at this level. Changing an array after assigning it may
          /// therefore reach the contained object, depending on how that object stores it.
          /// </summary>
          public Int32[] SyncRouteConnectedModules
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SyncRouteConnectedModules;
                      case 1:
                          return this.m_HardwareFFTParameters.SyncRouteConnectedModules;
                      case 2:
                          return this.m_IQPairsStreamParameters.SyncRouteConnectedModules;
                      case 3:
                          return this.m_RealTimeSAParameters.SyncRouteConnectedModules;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SyncRouteConnectedModules;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SyncRouteConnectedModules;
                      case 6:
                          return this.m_ApdParameters.SyncRouteConnectedModules;
                  }
                  // Reached for case 7 and any selector outside 0 to 6.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // A null array is passed on as given. Whether null is accepted is decided by the
                  // contained object.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SyncRouteConnectedModules = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SyncRouteConnectedModules = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SyncRouteConnectedModules = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SyncRouteConnectedModules = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SyncRouteConnectedModules = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SyncRouteConnectedModules = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SyncRouteConnectedModules = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the sync route group for cases 0 through 6, together with SyncRoute and
          /// SyncRouteConnectedModules. Each contained object keeps its own group, so the value
          /// depends on the selector at the time of access.
          /// </summary>
          public SyncRouteGroup SyncRouteGroup
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.SyncRouteGroup;
                      case 1:
                          return this.m_HardwareFFTParameters.SyncRouteGroup;
                      case 2:
                          return this.m_IQPairsStreamParameters.SyncRouteGroup;
                      case 3:
                          return this.m_RealTimeSAParameters.SyncRouteGroup;
                      case 4:
                          return this.m_EMCTimeDomainParameters.SyncRouteGroup;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.SyncRouteGroup;
                      case 6:
                          return this.m_ApdParameters.SyncRouteGroup;
                  }
                  // Case 7 and out-of-range selectors throw here.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Writes the group to one contained object. The others keep their earlier
                  // groups.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.SyncRouteGroup = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.SyncRouteGroup = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.SyncRouteGroup = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.SyncRouteGroup = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.SyncRouteGroup = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.SyncRouteGroup = value;
                          break;
                      case 6:
                          this.m_ApdParameters.SyncRouteGroup = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the on/off time-corrections switch (an OnOff value) to the selected object
          /// for cases 0 through 6. Case 7 is not handled.
          /// </summary>
          public OnOff TimeCorrections
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.TimeCorrections;
                      case 1:
                          return this.m_HardwareFFTParameters.TimeCorrections;
                      case 2:
                          return this.m_IQPairsStreamParameters.TimeCorrections;
                      case 3:
                          return this.m_RealTimeSAParameters.TimeCorrections;
                      case 4:
                          return this.m_EMCTimeDomainParameters.TimeCorrections;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.TimeCorrections;
                      case 6:
                          return this.m_ApdParameters.TimeCorrections;
                  }
                  // Reached for case 7 and any selector with no case.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Turning corrections on under one selector does not affect the other six
                  // objects. Each one has to be set under its own selection.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.TimeCorrections = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.TimeCorrections = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.TimeCorrections = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.TimeCorrections = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.TimeCorrections = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.TimeCorrections = value;
                          break;
                      case 6:
                          this.m_ApdParameters.TimeCorrections = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the mode of the first LISN transceiver to the selected object for cases 0
          /// through 6. It is stored apart from Transceiver2Mode, so each of the two modes has to
          /// be set on its own.
          /// </summary>
          public LISNTransceiverMode Transceiver1Mode
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.Transceiver1Mode;
                      case 1:
                          return this.m_HardwareFFTParameters.Transceiver1Mode;
                      case 2:
                          return this.m_IQPairsStreamParameters.Transceiver1Mode;
                      case 3:
                          return this.m_RealTimeSAParameters.Transceiver1Mode;
                      case 4:
                          return this.m_EMCTimeDomainParameters.Transceiver1Mode;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.Transceiver1Mode;
                      case 6:
                          return this.m_ApdParameters.Transceiver1Mode;
                  }
                  // Case 7 and out-of-range selectors throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Assigns the LISNTransceiverMode to the selected object only. Unsupported
                  // selectors reach default and throw.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.Transceiver1Mode = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.Transceiver1Mode = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.Transceiver1Mode = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.Transceiver1Mode = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.Transceiver1Mode = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.Transceiver1Mode = value;
                          break;
                      case 6:
                          this.m_ApdParameters.Transceiver1Mode = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the second LISN transceiver mode for cases 0 through 6, in the same way as
          /// Transceiver1Mode but as a separate setting.
          /// </summary>
          public LISNTransceiverMode Transceiver2Mode
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.Transceiver2Mode;
                      case 1:
                          return this.m_HardwareFFTParameters.Transceiver2Mode;
                      case 2:
                          return this.m_IQPairsStreamParameters.Transceiver2Mode;
                      case 3:
                          return this.m_RealTimeSAParameters.Transceiver2Mode;
                      case 4:
                          return this.m_EMCTimeDomainParameters.Transceiver2Mode;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.Transceiver2Mode;
                      case 6:
                          return this.m_ApdParameters.Transceiver2Mode;
                  }
                  // Reached for case 7 and any selector outside 0 to 6.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Changing this mode leaves Transceiver1Mode and the other contained objects as
                  // they were.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.Transceiver2Mode = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.Transceiver2Mode = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.Transceiver2Mode = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.Transceiver2Mode = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.Transceiver2Mode = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.Transceiver2Mode = value;
                          break;
                      case 6:
                          this.m_ApdParameters.Transceiver2Mode = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the output type for trigger output 1 for cases 0 through 6. It pairs with
          /// Trigger1OutputPolarity. Each is a separate property, so setting the type does not set
          /// the polarity.
          /// </summary>
          public TriggerOutType Trigger1Output
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.Trigger1Output;
                      case 1:
                          return this.m_HardwareFFTParameters.Trigger1Output;
                      case 2:
                          return this.m_IQPairsStreamParameters.Trigger1Output;
                      case 3:
                          return this.m_RealTimeSAParameters.Trigger1Output;
                      case 4:
                          return this.m_EMCTimeDomainParameters.Trigger1Output;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.Trigger1Output;
                      case 6:
                          return this.m_ApdParameters.Trigger1Output;
                  }
                  // Case 7 and out-of-range selectors throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The TriggerOutType is written to the selected object only.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.Trigger1Output = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.Trigger1Output = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.Trigger1Output = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.Trigger1Output = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.Trigger1Output = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.Trigger1Output = value;
                          break;
                      case 6:
                          this.m_ApdParameters.Trigger1Output = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the polarity of trigger output 1 for cases 0 through 6. The value is stored
          /// in the same contained object as Trigger1Output, so both follow the current selector.
          /// </summary>
          public TriggerOutPolarity Trigger1OutputPolarity
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.Trigger1OutputPolarity;
                      case 1:
                          return this.m_HardwareFFTParameters.Trigger1OutputPolarity;
                      case 2:
                          return this.m_IQPairsStreamParameters.Trigger1OutputPolarity;
                      case 3:
                          return this.m_RealTimeSAParameters.Trigger1OutputPolarity;
                      case 4:
                          return this.m_EMCTimeDomainParameters.Trigger1OutputPolarity;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.Trigger1OutputPolarity;
                      case 6:
                          return this.m_ApdParameters.Trigger1OutputPolarity;
                  }
                  // Reached for case 7 and any selector with no case.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Writes the polarity to one object. If the selector changes between setting
                  // Trigger1Output and this property, the two values end up in different contained
                  // objects.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.Trigger1OutputPolarity = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.Trigger1OutputPolarity = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.Trigger1OutputPolarity = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.Trigger1OutputPolarity = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.Trigger1OutputPolarity = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.Trigger1OutputPolarity = value;
                          break;
                      case 6:
                          this.m_ApdParameters.Trigger1OutputPolarity = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the output type for trigger output 2 for cases 0 through 6. It is kept apart
          /// from outputs 1 and 3 and pairs with Trigger2OutputPolarity.
          /// </summary>
          public TriggerOutType Trigger2Output
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.Trigger2Output;
                      case 1:
                          return this.m_HardwareFFTParameters.Trigger2Output;
                      case 2:
                          return this.m_IQPairsStreamParameters.Trigger2Output;
                      case 3:
                          return this.m_RealTimeSAParameters.Trigger2Output;
                      case 4:
                          return this.m_EMCTimeDomainParameters.Trigger2Output;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.Trigger2Output;
                      case 6:
                          return this.m_ApdParameters.Trigger2Output;
                  }
                  // Case 7 and out-of-range selectors throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // The value goes only to the selected object. Unsupported selectors throw
                  // through default.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.Trigger2Output = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.Trigger2Output = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.Trigger2Output = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.Trigger2Output = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.Trigger2Output = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.Trigger2Output = value;
                          break;
                      case 6:
                          this.m_ApdParameters.Trigger2Output = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the polarity of trigger output 2 for cases 0 through 6, alongside
          /// Trigger2Output in the same contained object.
          /// </summary>
          public TriggerOutPolarity Trigger2OutputPolarity
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.Trigger2OutputPolarity;
                      case 1:
                          return this.m_HardwareFFTParameters.Trigger2OutputPolarity;
                      case 2:
                          return this.m_IQPairsStreamParameters.Trigger2OutputPolarity;
                      case 3:
                          return this.m_RealTimeSAParameters.Trigger2OutputPolarity;
                      case 4:
                          return this.m_EMCTimeDomainParameters.Trigger2OutputPolarity;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.Trigger2OutputPolarity;
                      case 6:
                          return this.m_ApdParameters.Trigger2OutputPolarity;
                  }
                  // Reached for case 7 and any selector outside 0 to 6.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Assigns to the selected object only. The polarities of outputs 1 and 2 are
                  // separate values.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.Trigger2OutputPolarity = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.Trigger2OutputPolarity = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.Trigger2OutputPolarity = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.Trigger2OutputPolarity = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.Trigger2OutputPolarity = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.Trigger2OutputPolarity = value;
                          break;
                      case 6:
                          this.m_ApdParameters.Trigger2OutputPolarity = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          }
  
          /// <summary>
          /// Forwards the output type for trigger output 3 for cases 0 through 6, in the same way
          /// as the first two outputs. Case 7 throws.
          /// </summary>
          public TriggerOutType Trigger3Output
          {
              get
              {
                  switch (m_selector)
                  {
                      case 0:
                          return this.m_IQPairsParameters.Trigger3Output;
                      case 1:
                          return this.m_HardwareFFTParameters.Trigger3Output;
                      case 2:
                          return this.m_IQPairsStreamParameters.Trigger3Output;
                      case 3:
                          return this.m_RealTimeSAParameters.Trigger3Output;
                      case 4:
                          return this.m_EMCTimeDomainParameters.Trigger3Output;
                      case 5:
                          return this.m_EMCMonitorSpectrumParameters.Trigger3Output;
                      case 6:
                          return this.m_ApdParameters.Trigger3Output;
                  }
                  // Case 7 and out-of-range selectors throw.
                  throw new InvalidOperationException("Contained type does not implement");
              }
              set
              {
                  // Writes Trigger3Output to the selected object only. An unsupported selector
                  // throws before anything is assigned.
                  switch (m_selector)
                  {
                      case 0:
                          this.m_IQPairsParameters.Trigger3Output = value;
                          break;
                      case 1:
                          this.m_HardwareFFTParameters.Trigger3Output = value;
                          break;
                      case 2:
                          this.m_IQPairsStreamParameters.Trigger3Output = value;
                          break;
                      case 3:
                          this.m_RealTimeSAParameters.Trigger3Output = value;
                          break;
                      case 4:
                          this.m_EMCTimeDomainParameters.Trigger3Output = value;
                          break;
                      case 5:
                          this.m_EMCMonitorSpectrumParameters.Trigger3Output = value;
                          break;
                      case 6:
                          this.m_ApdParameters.Trigger3Output = value;
                          break;
                      default:
                          throw new InvalidOperationException("Contained type does not implement");
                  }
              }
          } 
      }
  }
