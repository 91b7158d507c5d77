/*
 * Routes trigger, trigger-output, port-path, preselector, switch-box and shared-memory settings to
 * one of several mode-specific parameter objects, chosen by the integer m_selector. Every getter
 * and setter here is a switch on m_selector. Where a property handles them, selectors 0 to 6 reach
 * the IQ pairs, hardware FFT, IQ pairs stream, real-time SA, EMC time domain, EMC monitor spectrum
 * and APD objects, and selector 7 reaches the power object. Each successful call reads or writes
 * exactly one contained object and keeps no copy of the value in this class. A selector a property
 * does not handle falls to the default branch and throws InvalidOperationException before anything
 * is written, so m_selector must hold the wanted mode before any of these properties is used.
 */
using System;

using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.Apd;
using PelraRel.SAPhysics.Power;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface, IPhysicsParameters4, IPhysicsParameters3, IPhysicsParameters2, IPhysicsParameters, ICloneable
    {

        #region Public Properties

        /// <summary>
        /// Gets or sets the Trigger 3 output polarity.
        /// </summary>
        public TriggerOutPolarity Trigger3OutputPolarity
        {
            get
            {
                // Reads go only to the parameter object picked by m_selector. The other parameter
                // objects keep their own values, so switching modes brings back that mode's last
                // setting instead of carrying this value over.
                switch (m_selector)
                {
                    // The selector numbering is the same in every switch of this class portion: 0
                    // IQ pairs, 1 hardware FFT, 2 IQ pairs stream, 3 real-time SA, 4 EMC time
                    // domain, 5 EMC monitor spectrum, 6 APD and, where present, 7 power. A change
                    // to that mapping has to be made in every getter and setter alike, or a value
                    // written under one selector would be read back from a different object.
                    case 0:
                        return m_IQPairsParameters.Trigger3OutputPolarity;
                    case 1:
                        return m_HardwareFFTParameters.Trigger3OutputPolarity;
                    case 2:
                        return m_IQPairsStreamParameters.Trigger3OutputPolarity;
                    case 3:
                        return m_RealTimeSAParameters.Trigger3OutputPolarity;
                    case 4:
                        return m_EMCTimeDomainParameters.Trigger3OutputPolarity;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.Trigger3OutputPolarity;
                    case 6:
                        return m_ApdParameters.Trigger3OutputPolarity;
                    // Selector 7 has no case here, so reading Trigger3OutputPolarity while the
                    // power object is selected throws instead of returning a default polarity. Any
                    // negative selector, or one above 7, ends here as well.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter has the same case list as the getter, 0 to 6, so a polarity written under
            // a selector can be read back under that same selector. This class does no conversion
            // or range check; the enum value goes to the chosen object as given.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.Trigger3OutputPolarity = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.Trigger3OutputPolarity = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.Trigger3OutputPolarity = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.Trigger3OutputPolarity = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.Trigger3OutputPolarity = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.Trigger3OutputPolarity = value;
                        break;
                    case 6:
                        m_ApdParameters.Trigger3OutputPolarity = value;
                        break;
                    // The throw comes before any assignment, so all contained objects keep the
                    // values they had. A caller that catches this exception has lost no earlier
                    // setting.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Trigger 4 output.
        /// </summary>
        public TriggerOutType Trigger4Output
        {
            // Returns the output type held by the object picked by m_selector. For example, with
            // m_selector at 1 this yields m_HardwareFFTParameters.Trigger4Output, and with
            // m_selector at 7 the default branch throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.Trigger4Output;
                    case 1:
                        return m_HardwareFFTParameters.Trigger4Output;
                    case 2:
                        return m_IQPairsStreamParameters.Trigger4Output;
                    case 3:
                        return m_RealTimeSAParameters.Trigger4Output;
                    case 4:
                        return m_EMCTimeDomainParameters.Trigger4Output;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.Trigger4Output;
                    case 6:
                        return m_ApdParameters.Trigger4Output;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // This setter assigns only Trigger4Output and does not touch Trigger4OutputPolarity,
            // so a caller that needs both the output type and its polarity must make two separate
            // assignments.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.Trigger4Output = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.Trigger4Output = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.Trigger4Output = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.Trigger4Output = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.Trigger4Output = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.Trigger4Output = value;
                        break;
                    case 6:
                        m_ApdParameters.Trigger4Output = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Trigger 4 output polarity.
        /// </summary>
        public TriggerOutPolarity Trigger4OutputPolarity
        {
            // Uses the same 0 to 6 routing as Trigger3OutputPolarity. Both polarities are read
            // from the same selected object, but through different members, so the two can hold
            // different values.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.Trigger4OutputPolarity;
                    case 1:
                        return m_HardwareFFTParameters.Trigger4OutputPolarity;
                    case 2:
                        return m_IQPairsStreamParameters.Trigger4OutputPolarity;
                    case 3:
                        return m_RealTimeSAParameters.Trigger4OutputPolarity;
                    case 4:
                        return m_EMCTimeDomainParameters.Trigger4OutputPolarity;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.Trigger4OutputPolarity;
                    case 6:
                        return m_ApdParameters.Trigger4OutputPolarity;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Under selector 7 this setter throws, while TriggerDelay, TriggerLevel, TriggerSlope,
            // TriggerSource and TriggerTimeout accept 7. Code that applies a whole trigger
            // configuration in power mode has to skip the output polarity settings or catch the
            // exception.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.Trigger4OutputPolarity = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.Trigger4OutputPolarity = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.Trigger4OutputPolarity = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.Trigger4OutputPolarity = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.Trigger4OutputPolarity = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.Trigger4OutputPolarity = value;
                        break;
                    case 6:
                        m_ApdParameters.Trigger4OutputPolarity = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger delay.
        /// </summary>
        public Double TriggerDelay
        {
            // TriggerDelay is one of the settings that also forwards to m_PowerParameters, so selectors 0 to 7
            // are all valid here.
            get
            {
                // For example, with m_selector at 7 and m_PowerParameters.TriggerDelay holding
                // 0.001, the getter returns 0.001. With m_selector at 6 the same call returns the
                // APD object's delay instead.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerDelay;
                    case 1:
                        return m_HardwareFFTParameters.TriggerDelay;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerDelay;
                    case 3:
                        return m_RealTimeSAParameters.TriggerDelay;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerDelay;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerDelay;
                    case 6:
                        return m_ApdParameters.TriggerDelay;
                    case 7:
                        return m_PowerParameters.TriggerDelay;
                    // For TriggerDelay only selector values outside 0 to 7 reach this branch, so
                    // the throw marks a selector that no contained object is tied to.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The delay is passed through as a Double with no unit change. TriggerDelayPoints is
            // routed by its own property and is not recomputed here when the delay changes.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerDelay = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerDelay = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerDelay = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerDelay = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerDelay = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerDelay = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerDelay = value;
                        break;
                    // This case keeps writes to m_PowerParameters symmetric with the read in the getter.
                    case 7:
                        m_PowerParameters.TriggerDelay = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger delay in points .
        /// </summary>
        public Int32 TriggerDelayPoints
        {
            // Unlike TriggerDelay, this count has no selector 7 case. In power mode a delay can
            // therefore be set in time through this class but not in points.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerDelayPoints;
                    case 1:
                        return m_HardwareFFTParameters.TriggerDelayPoints;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerDelayPoints;
                    case 3:
                        return m_RealTimeSAParameters.TriggerDelayPoints;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerDelayPoints;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerDelayPoints;
                    case 6:
                        return m_ApdParameters.TriggerDelayPoints;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The Int32 type lets negative counts pass through to the selected object; this class
            // does not reject them or clamp them.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerDelayPoints = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerDelayPoints = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerDelayPoints = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerDelayPoints = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerDelayPoints = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerDelayPoints = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerDelayPoints = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger glitch suppression mask high limit 
        /// </summary>
        public Double TriggerGlitchMaskHigh
        {
            // The high and low glitch mask limits are two independent properties. Nothing here
            // checks that the low limit stays at or below the high one, and each limit is
            // forwarded to the selected object on its own.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerGlitchMaskHigh;
                    case 1:
                        return m_HardwareFFTParameters.TriggerGlitchMaskHigh;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerGlitchMaskHigh;
                    case 3:
                        return m_RealTimeSAParameters.TriggerGlitchMaskHigh;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerGlitchMaskHigh;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerGlitchMaskHigh;
                    case 6:
                        return m_ApdParameters.TriggerGlitchMaskHigh;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Each call follows m_selector at the moment it runs. Setting the high limit under one
            // selector and the low limit under another therefore leaves the pair split across two
            // contained objects.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerGlitchMaskHigh = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerGlitchMaskHigh = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerGlitchMaskHigh = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerGlitchMaskHigh = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerGlitchMaskHigh = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerGlitchMaskHigh = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerGlitchMaskHigh = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger glitch suppression mask low limit 
        /// </summary>
        public Double TriggerGlitchMaskLow
        {
            // Routed through the same 0 to 6 cases as TriggerGlitchMaskHigh. Both limits come from
            // the same contained object only as long as m_selector does not change between the two
            // reads.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerGlitchMaskLow;
                    case 1:
                        return m_HardwareFFTParameters.TriggerGlitchMaskLow;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerGlitchMaskLow;
                    case 3:
                        return m_RealTimeSAParameters.TriggerGlitchMaskLow;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerGlitchMaskLow;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerGlitchMaskLow;
                    case 6:
                        return m_ApdParameters.TriggerGlitchMaskLow;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // For example, with m_selector at 3, setting 2e-6 here stores it in
            // m_RealTimeSAParameters only. A later read under selector 3 asks that object again,
            // because this class keeps no copy.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerGlitchMaskLow = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerGlitchMaskLow = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerGlitchMaskLow = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerGlitchMaskLow = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerGlitchMaskLow = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerGlitchMaskLow = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerGlitchMaskLow = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger holdoff 
        /// </summary>
        public Double TriggerHoldoff
        {
            // Holdoff is not forwarded to m_PowerParameters, although delay, level, slope, source
            // and timeout are. Under selector 7 this getter throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerHoldoff;
                    case 1:
                        return m_HardwareFFTParameters.TriggerHoldoff;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerHoldoff;
                    case 3:
                        return m_RealTimeSAParameters.TriggerHoldoff;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerHoldoff;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerHoldoff;
                    case 6:
                        return m_ApdParameters.TriggerHoldoff;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter writes the holdoff into the selected object only. No other trigger
            // setting in this class is adjusted when the holdoff changes.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerHoldoff = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerHoldoff = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerHoldoff = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerHoldoff = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerHoldoff = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerHoldoff = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerHoldoff = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger level relative to noise floor (magnitude)
        /// </summary>
        public Double TriggerLevel
        {
            // Returns the level kept by the selected object. No unit conversion happens here, so
            // the scale of the number is whatever the contained object uses.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerLevel;
                    case 1:
                        return m_HardwareFFTParameters.TriggerLevel;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerLevel;
                    case 3:
                        return m_RealTimeSAParameters.TriggerLevel;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerLevel;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerLevel;
                    case 6:
                        return m_ApdParameters.TriggerLevel;
                    // This case forwards to m_PowerParameters, as in the other trigger settings that accept
                    // selector 7.
                    case 7:
                        return m_PowerParameters.TriggerLevel;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter has the same 0 to 7 cases as the getter, so a level written in power mode
            // can be read back in power mode.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerLevel = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerLevel = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerLevel = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerLevel = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerLevel = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerLevel = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerLevel = value;
                        break;
                    // Selector 7 writes into m_PowerParameters, the same object the getter reads
                    // for this selector.
                    case 7:
                        m_PowerParameters.TriggerLevel = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger slope
        /// </summary>
        public TriggerSlope TriggerSlope
        {
            // TriggerSlope handles selectors 0 to 7. Together with TriggerSource, TriggerLevel,
            // TriggerDelay and TriggerTimeout, it is one of the trigger settings in this file that
            // still work when m_selector is 7.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerSlope;
                    case 1:
                        return m_HardwareFFTParameters.TriggerSlope;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerSlope;
                    case 3:
                        return m_RealTimeSAParameters.TriggerSlope;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerSlope;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerSlope;
                    case 6:
                        return m_ApdParameters.TriggerSlope;
                    // m_PowerParameters is reached only by selector 7; no other selector value
                    // routes to it.
                    case 7:
                        return m_PowerParameters.TriggerSlope;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The slope is an enum and is stored as given. A numeric value that was cast to
            // TriggerSlope without being a defined member is not rejected by this class.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerSlope = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerSlope = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerSlope = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerSlope = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerSlope = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerSlope = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerSlope = value;
                        break;
                    case 7:
                        m_PowerParameters.TriggerSlope = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger source
        /// </summary>
        public TriggerSource TriggerSource
        {
            // For example, with m_selector at 5 this returns
            // m_EMCMonitorSpectrumParameters.TriggerSource. With m_selector at 8 or -1 it throws
            // InvalidOperationException.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerSource;
                    case 1:
                        return m_HardwareFFTParameters.TriggerSource;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerSource;
                    case 3:
                        return m_RealTimeSAParameters.TriggerSource;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerSource;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerSource;
                    case 6:
                        return m_ApdParameters.TriggerSource;
                    case 7:
                        return m_PowerParameters.TriggerSource;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // This setter assigns only TriggerSource. Level, slope and delay are not reset when
            // the source changes, so a caller switching source must set those separately if they
            // should differ.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerSource = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerSource = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerSource = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerSource = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerSource = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerSource = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerSource = value;
                        break;
                    case 7:
                        m_PowerParameters.TriggerSource = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger timeout in seconds
        /// </summary>
        public Double TriggerTimeout
        {
            // Reads from the same selected object as the other trigger properties. Selectors 0 to
            // 7 are handled, as for TriggerDelay.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerTimeout;
                    case 1:
                        return m_HardwareFFTParameters.TriggerTimeout;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerTimeout;
                    case 3:
                        return m_RealTimeSAParameters.TriggerTimeout;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerTimeout;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerTimeout;
                    case 6:
                        return m_ApdParameters.TriggerTimeout;
                    case 7:
                        return m_PowerParameters.TriggerTimeout;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Zero and negative timeouts get no special treatment in this class; they are
            // forwarded to the selected object as they are.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerTimeout = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerTimeout = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerTimeout = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerTimeout = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerTimeout = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerTimeout = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerTimeout = value;
                        break;
                    case 7:
                        m_PowerParameters.TriggerTimeout = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger time qualification criterion 
        /// </summary>
        public TriggerTimeQualificationCriteria TriggerTimeQualificationCriterion
        {
            // The criterion and the two qualify durations are separate properties with the same 0
            // to 6 routing. Reading them as a group gives a consistent set only if m_selector is
            // not changed between the reads.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerTimeQualificationCriterion;
                    case 1:
                        return m_HardwareFFTParameters.TriggerTimeQualificationCriterion;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerTimeQualificationCriterion;
                    case 3:
                        return m_RealTimeSAParameters.TriggerTimeQualificationCriterion;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerTimeQualificationCriterion;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerTimeQualificationCriterion;
                    case 6:
                        return m_ApdParameters.TriggerTimeQualificationCriterion;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The criterion cannot be written under selector 7, so time qualification cannot be
            // configured through this class while the power object is selected.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerTimeQualificationCriterion = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerTimeQualificationCriterion = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerTimeQualificationCriterion = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerTimeQualificationCriterion = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerTimeQualificationCriterion = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerTimeQualificationCriterion = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerTimeQualificationCriterion = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger time qualification duration 1 
        /// </summary>
        public Double TriggerTimeQualifyDuration1
        {
            // Duration 1 and duration 2 are forwarded independently, and no ordering or relation
            // between them is enforced here.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerTimeQualifyDuration1;
                    case 1:
                        return m_HardwareFFTParameters.TriggerTimeQualifyDuration1;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerTimeQualifyDuration1;
                    case 3:
                        return m_RealTimeSAParameters.TriggerTimeQualifyDuration1;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerTimeQualifyDuration1;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerTimeQualifyDuration1;
                    case 6:
                        return m_ApdParameters.TriggerTimeQualifyDuration1;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // For example, with m_selector at 0, setting 1e-3 goes into
            // m_IQPairsParameters.TriggerTimeQualifyDuration1 and into no other object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerTimeQualifyDuration1 = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the trigger time qualification duration 2 
        /// </summary>
        public Double TriggerTimeQualifyDuration2
        {
            // Routed over the same 0 to 6 cases as TriggerTimeQualifyDuration1, so both durations
            // are read from one object while m_selector stays put.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TriggerTimeQualifyDuration2;
                    case 1:
                        return m_HardwareFFTParameters.TriggerTimeQualifyDuration2;
                    case 2:
                        return m_IQPairsStreamParameters.TriggerTimeQualifyDuration2;
                    case 3:
                        return m_RealTimeSAParameters.TriggerTimeQualifyDuration2;
                    case 4:
                        return m_EMCTimeDomainParameters.TriggerTimeQualifyDuration2;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TriggerTimeQualifyDuration2;
                    case 6:
                        return m_ApdParameters.TriggerTimeQualifyDuration2;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Like the other time qualification settings, this setter throws under selector 7 and
            // leaves every contained object as it was.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 6:
                        m_ApdParameters.TriggerTimeQualifyDuration2 = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the T/R port input path selection 
        /// </summary>
        public TRPortPathSelection TRPortPathSelect
        {
            // Port path selection follows the 0 to 6 routing. The power object is not reached, so
            // selector 7 ends in the default throw.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.TRPortPathSelect;
                    case 1:
                        return m_HardwareFFTParameters.TRPortPathSelect;
                    case 2:
                        return m_IQPairsStreamParameters.TRPortPathSelect;
                    case 3:
                        return m_RealTimeSAParameters.TRPortPathSelect;
                    case 4:
                        return m_EMCTimeDomainParameters.TRPortPathSelect;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.TRPortPathSelect;
                    case 6:
                        return m_ApdParameters.TRPortPathSelect;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The enum value is stored on the selected object only; the path selection held by
            // each other object is left as it was.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.TRPortPathSelect = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.TRPortPathSelect = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.TRPortPathSelect = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.TRPortPathSelect = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.TRPortPathSelect = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.TRPortPathSelect = value;
                        break;
                    case 6:
                        m_ApdParameters.TRPortPathSelect = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the update rate
        /// </summary>
        public Double UpdateRate
        {
            // Only selector 2 is handled, so UpdateRate is reachable only for the IQ pairs stream
            // object. Every other selector, including 0 and 7, throws.
            get
            {
                switch (m_selector)
                {
                    case 2:
                        return m_IQPairsStreamParameters.UpdateRate;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // For example, with m_selector at 2, setting 10.0 writes
            // m_IQPairsStreamParameters.UpdateRate. With m_selector at 3 the same assignment
            // throws and stores nothing.
            set
            {
                switch (m_selector)
                {
                    case 2:
                        m_IQPairsStreamParameters.UpdateRate = value;
                        break;
                    // Code that walks all of these properties for every mode must expect this
                    // exception for each selector other than 2.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the updates per trigger 
        /// </summary>
        public UInt32 UpdatesPerTrigger
        {
            // Handled only for selector 3, the real-time SA object. Reading it in any other mode
            // throws rather than returning zero.
            get
            {
                switch (m_selector)
                {
                    case 3:
                        return m_RealTimeSAParameters.UpdatesPerTrigger;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Writes are accepted only when m_selector is 3. The value is unsigned, so negative
            // counts cannot reach m_RealTimeSAParameters.
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_RealTimeSAParameters.UpdatesPerTrigger = value;
                        break;
                    // As in the getter, every selector other than 3 ends here, and no contained
                    // object is changed.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// True indicates that an external switch is being used.
        /// </summary>
        public Boolean UseExternalSwitchBox
        {
            // The flag is read from the selected object alone. The same flag on the other objects
            // is not consulted, so true under one mode says nothing about another.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.UseExternalSwitchBox;
                    case 1:
                        return m_HardwareFFTParameters.UseExternalSwitchBox;
                    case 2:
                        return m_IQPairsStreamParameters.UseExternalSwitchBox;
                    case 3:
                        return m_RealTimeSAParameters.UseExternalSwitchBox;
                    case 4:
                        return m_EMCTimeDomainParameters.UseExternalSwitchBox;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.UseExternalSwitchBox;
                    case 6:
                        return m_ApdParameters.UseExternalSwitchBox;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Setting the flag under selector 7 throws, because this property does not reach the
            // power object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.UseExternalSwitchBox = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.UseExternalSwitchBox = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.UseExternalSwitchBox = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.UseExternalSwitchBox = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.UseExternalSwitchBox = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.UseExternalSwitchBox = value;
                        break;
                    case 6:
                        m_ApdParameters.UseExternalSwitchBox = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the use meter bin index value
        /// </summary>
        public Boolean UseMeterBinIndex
        {
            // Only selector 5, the EMC monitor spectrum object, carries this flag; every other
            // selector throws.
            get
            {
                switch (m_selector)
                {
                    case 5:
                        return m_EMCMonitorSpectrumParameters.UseMeterBinIndex;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // For example, with m_selector at 5, assigning true sets
            // m_EMCMonitorSpectrumParameters.UseMeterBinIndex. With m_selector at 4 the assignment
            // throws and nothing is stored.
            set
            {
                switch (m_selector)
                {
                    case 5:
                        m_EMCMonitorSpectrumParameters.UseMeterBinIndex = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether to append the current monitor port to the shared memory data map name.
        /// </summary>
        public Boolean UsePortInSharedMemoryMap
        {
            // Routed over selectors 0 to 6. This class only passes the flag through and does not
            // act on it itself.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.UsePortInSharedMemoryMap;
                    case 1:
                        return m_HardwareFFTParameters.UsePortInSharedMemoryMap;
                    case 2:
                        return m_IQPairsStreamParameters.UsePortInSharedMemoryMap;
                    case 3:
                        return m_RealTimeSAParameters.UsePortInSharedMemoryMap;
                    case 4:
                        return m_EMCTimeDomainParameters.UsePortInSharedMemoryMap;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.UsePortInSharedMemoryMap;
                    case 6:
                        return m_ApdParameters.UsePortInSharedMemoryMap;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // A value set here reaches the selected object only. Selector 7 throws, since the
            // power object is not part of this property's cases.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.UsePortInSharedMemoryMap = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.UsePortInSharedMemoryMap = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.UsePortInSharedMemoryMap = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.UsePortInSharedMemoryMap = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.UsePortInSharedMemoryMap = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.UsePortInSharedMemoryMap = value;
                        break;
                    case 6:
                        m_ApdParameters.UsePortInSharedMemoryMap = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the use pre-selector indicator.
        /// </summary>
        /// <value>The use pre selector indicator.</value>
        public Boolean UsePreSelector
        {
            // UsePreSelector and UseRFPreselector are distinct properties. This one accepts
            // selector 7 and the other does not, so in power mode only this preselector flag can
            // be read or written.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.UsePreSelector;
                    case 1:
                        return m_HardwareFFTParameters.UsePreSelector;
                    case 2:
                        return m_IQPairsStreamParameters.UsePreSelector;
                    case 3:
                        return m_RealTimeSAParameters.UsePreSelector;
                    case 4:
                        return m_EMCTimeDomainParameters.UsePreSelector;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.UsePreSelector;
                    case 6:
                        return m_ApdParameters.UsePreSelector;
                    // This case forwards to m_PowerParameters. It is the only port or preselector setting in
                    // this file that does.
                    case 7:
                        return m_PowerParameters.UsePreSelector;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter has the same 0 to 7 cases as the getter, so a flag written in power mode
            // is stored in m_PowerParameters and read back from it.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.UsePreSelector = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.UsePreSelector = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.UsePreSelector = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.UsePreSelector = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.UsePreSelector = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.UsePreSelector = value;
                        break;
                    case 6:
                        m_ApdParameters.UsePreSelector = value;
                        break;
                    case 7:
                        m_PowerParameters.UsePreSelector = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether to use the internal RF preselector.
        /// </summary>
        /// <value>The use RF preselector indicator.</value>
        public Boolean UseRFPreselector
        {
            // Routed over selectors 0 to 6, so reading it under selector 7 throws even though
            // UsePreSelector does not.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.UseRFPreselector;
                    case 1:
                        return m_HardwareFFTParameters.UseRFPreselector;
                    case 2:
                        return m_IQPairsStreamParameters.UseRFPreselector;
                    case 3:
                        return m_RealTimeSAParameters.UseRFPreselector;
                    case 4:
                        return m_EMCTimeDomainParameters.UseRFPreselector;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.UseRFPreselector;
                    case 6:
                        return m_ApdParameters.UseRFPreselector;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // This setter writes only UseRFPreselector and leaves UsePreSelector untouched, so the
            // two flags are set and read independently through this class.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.UseRFPreselector = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.UseRFPreselector = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.UseRFPreselector = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.UseRFPreselector = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.UseRFPreselector = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.UseRFPreselector = value;
                        break;
                    case 6:
                        m_ApdParameters.UseRFPreselector = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User Port 1 switch direction.
        /// </summary>
        /// <value>The LISN user port direction.</value>
        public LISNUserPortDirection UserPort1Direction
        {
            // Returns the direction held by the selected object. User port 1 and user port 2 are
            // separate properties, each with its own 0 to 6 routing.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.UserPort1Direction;
                    case 1:
                        return m_HardwareFFTParameters.UserPort1Direction;
                    case 2:
                        return m_IQPairsStreamParameters.UserPort1Direction;
                    case 3:
                        return m_RealTimeSAParameters.UserPort1Direction;
                    case 4:
                        return m_EMCTimeDomainParameters.UserPort1Direction;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.UserPort1Direction;
                    case 6:
                        return m_ApdParameters.UserPort1Direction;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The direction is stored only on the selected object; no check here relates it to
            // UserPort2Direction.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.UserPort1Direction = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.UserPort1Direction = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.UserPort1Direction = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.UserPort1Direction = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.UserPort1Direction = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.UserPort1Direction = value;
                        break;
                    case 6:
                        m_ApdParameters.UserPort1Direction = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User Port 2 switch direction.
        /// </summary>
        /// <value>The LISN user port direction.</value>
        public LISNUserPortDirection UserPort2Direction
        {
            // Routed like UserPort1Direction; with m_selector at 7 this getter throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.UserPort2Direction;
                    case 1:
                        return m_HardwareFFTParameters.UserPort2Direction;
                    case 2:
                        return m_IQPairsStreamParameters.UserPort2Direction;
                    case 3:
                        return m_RealTimeSAParameters.UserPort2Direction;
                    case 4:
                        return m_EMCTimeDomainParameters.UserPort2Direction;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.UserPort2Direction;
                    case 6:
                        return m_ApdParameters.UserPort2Direction;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // For example, with m_selector at 6, assigning a direction here writes
            // m_ApdParameters.UserPort2Direction. Under any selector outside 0 to 6 the assignment
            // throws and stores nothing.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.UserPort2Direction = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.UserPort2Direction = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.UserPort2Direction = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.UserPort2Direction = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.UserPort2Direction = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.UserPort2Direction = value;
                        break;
                    case 6:
                        m_ApdParameters.UserPort2Direction = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion Public Properties

    }
}
