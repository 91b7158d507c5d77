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
                // Reads go only to the parameter object picked by m_selector. The other m_pN
                // objects keep their own values, so switching modes brings back that mode's last
                // setting instead of carrying this value over.
                switch (m_selector)
                {
                    // Cases 0 through 6 are handled here, but 7 is not. With m_selector at 7, this
                    // property throws, even though TriggerDelay, TriggerLevel and others do accept
                    // 7.
                    case 0:
                        return m_p0.Trigger3OutputPolarity;
                    case 1:
                        return m_p1.Trigger3OutputPolarity;
                    case 2:
                        return m_p2.Trigger3OutputPolarity;
                    case 3:
                        return m_p3.Trigger3OutputPolarity;
                    case 4:
                        return m_p4.Trigger3OutputPolarity;
                    case 5:
                        return m_p5.Trigger3OutputPolarity;
                    case 6:
                        return m_p6.Trigger3OutputPolarity;
                    // This catches selector 7 as well as any value outside 0 to 7. A caller
                    // therefore cannot tell "this mode lacks the setting" apart from "the selector
                    // is out of range".
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // The setter must list the same cases as the getter. Otherwise a value could be
                // written but not read back, or read but never written.
                switch (m_selector)
                {
                    case 0:
                        m_p0.Trigger3OutputPolarity = value;
                        break;
                    case 1:
                        m_p1.Trigger3OutputPolarity = value;
                        break;
                    case 2:
                        m_p2.Trigger3OutputPolarity = value;
                        break;
                    case 3:
                        m_p3.Trigger3OutputPolarity = value;
                        break;
                    case 4:
                        m_p4.Trigger3OutputPolarity = value;
                        break;
                    case 5:
                        m_p5.Trigger3OutputPolarity = value;
                        break;
                    case 6:
                        m_p6.Trigger3OutputPolarity = value;
                        break;
                    // The throw happens before anything is assigned, so a rejected write leaves
                    // every contained parameter object unchanged.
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
            // This uses the same 0 to 6 dispatch as Trigger3OutputPolarity. Selector 7 throws
            // here.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.Trigger4Output;
                    case 1:
                        return m_p1.Trigger4Output;
                    case 2:
                        return m_p2.Trigger4Output;
                    case 3:
                        return m_p3.Trigger4Output;
                    case 4:
                        return m_p4.Trigger4Output;
                    case 5:
                        return m_p5.Trigger4Output;
                    case 6:
                        return m_p6.Trigger4Output;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // This setter keeps the same 0 to 6 case set as the getter above.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.Trigger4Output = value;
                        break;
                    case 1:
                        m_p1.Trigger4Output = value;
                        break;
                    case 2:
                        m_p2.Trigger4Output = value;
                        break;
                    case 3:
                        m_p3.Trigger4Output = value;
                        break;
                    case 4:
                        m_p4.Trigger4Output = value;
                        break;
                    case 5:
                        m_p5.Trigger4Output = value;
                        break;
                    case 6:
                        m_p6.Trigger4Output = value;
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
            // Cases 0 to 6 only. Selector 7 falls through to the throw.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.Trigger4OutputPolarity;
                    case 1:
                        return m_p1.Trigger4OutputPolarity;
                    case 2:
                        return m_p2.Trigger4OutputPolarity;
                    case 3:
                        return m_p3.Trigger4OutputPolarity;
                    case 4:
                        return m_p4.Trigger4OutputPolarity;
                    case 5:
                        return m_p5.Trigger4OutputPolarity;
                    case 6:
                        return m_p6.Trigger4OutputPolarity;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.Trigger4OutputPolarity = value;
                        break;
                    case 1:
                        m_p1.Trigger4OutputPolarity = value;
                        break;
                    case 2:
                        m_p2.Trigger4OutputPolarity = value;
                        break;
                    case 3:
                        m_p3.Trigger4OutputPolarity = value;
                        break;
                    case 4:
                        m_p4.Trigger4OutputPolarity = value;
                        break;
                    case 5:
                        m_p5.Trigger4OutputPolarity = value;
                        break;
                    case 6:
                        m_p6.Trigger4OutputPolarity = value;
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
            // TriggerDelay is one of the settings that also forwards to m_p7, so selectors 0 to 7
            // are all valid here.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerDelay;
                    case 1:
                        return m_p1.TriggerDelay;
                    case 2:
                        return m_p2.TriggerDelay;
                    case 3:
                        return m_p3.TriggerDelay;
                    case 4:
                        return m_p4.TriggerDelay;
                    case 5:
                        return m_p5.TriggerDelay;
                    case 6:
                        return m_p6.TriggerDelay;
                    // Case 7 appears only in TriggerDelay, TriggerLevel, TriggerSlope,
                    // TriggerSource, TriggerTimeout and UsePreSelector. Any other property throws
                    // when m_selector is 7.
                    case 7:
                        return m_p7.TriggerDelay;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // This setter accepts 0 to 7, matching the getter. If case 7 is removed from one, it
            // must be removed from the other.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerDelay = value;
                        break;
                    case 1:
                        m_p1.TriggerDelay = value;
                        break;
                    case 2:
                        m_p2.TriggerDelay = value;
                        break;
                    case 3:
                        m_p3.TriggerDelay = value;
                        break;
                    case 4:
                        m_p4.TriggerDelay = value;
                        break;
                    case 5:
                        m_p5.TriggerDelay = value;
                        break;
                    case 6:
                        m_p6.TriggerDelay = value;
                        break;
                    // This case keeps writes to m_p7 symmetric with the read in the getter.
                    case 7:
                        m_p7.TriggerDelay = value;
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
            // TriggerDelayPoints stops at 6, unlike TriggerDelay. With selector 7 the delay can be
            // set in time units but not in points.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerDelayPoints;
                    case 1:
                        return m_p1.TriggerDelayPoints;
                    case 2:
                        return m_p2.TriggerDelayPoints;
                    case 3:
                        return m_p3.TriggerDelayPoints;
                    case 4:
                        return m_p4.TriggerDelayPoints;
                    case 5:
                        return m_p5.TriggerDelayPoints;
                    case 6:
                        return m_p6.TriggerDelayPoints;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter has the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerDelayPoints = value;
                        break;
                    case 1:
                        m_p1.TriggerDelayPoints = value;
                        break;
                    case 2:
                        m_p2.TriggerDelayPoints = value;
                        break;
                    case 3:
                        m_p3.TriggerDelayPoints = value;
                        break;
                    case 4:
                        m_p4.TriggerDelayPoints = value;
                        break;
                    case 5:
                        m_p5.TriggerDelayPoints = value;
                        break;
                    case 6:
                        m_p6.TriggerDelayPoints = value;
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
            // Cases 0 to 6 only. Setting the high limit while selector 7 is active throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerGlitchMaskHigh;
                    case 1:
                        return m_p1.TriggerGlitchMaskHigh;
                    case 2:
                        return m_p2.TriggerGlitchMaskHigh;
                    case 3:
                        return m_p3.TriggerGlitchMaskHigh;
                    case 4:
                        return m_p4.TriggerGlitchMaskHigh;
                    case 5:
                        return m_p5.TriggerGlitchMaskHigh;
                    case 6:
                        return m_p6.TriggerGlitchMaskHigh;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The high and low glitch mask limits go to whichever object is active at the moment
            // of each call. If m_selector changes between the two writes, the limits land in
            // different objects.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerGlitchMaskHigh = value;
                        break;
                    case 1:
                        m_p1.TriggerGlitchMaskHigh = value;
                        break;
                    case 2:
                        m_p2.TriggerGlitchMaskHigh = value;
                        break;
                    case 3:
                        m_p3.TriggerGlitchMaskHigh = value;
                        break;
                    case 4:
                        m_p4.TriggerGlitchMaskHigh = value;
                        break;
                    case 5:
                        m_p5.TriggerGlitchMaskHigh = value;
                        break;
                    case 6:
                        m_p6.TriggerGlitchMaskHigh = value;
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
            // Cases 0 to 6 only, matching TriggerGlitchMaskHigh.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerGlitchMaskLow;
                    case 1:
                        return m_p1.TriggerGlitchMaskLow;
                    case 2:
                        return m_p2.TriggerGlitchMaskLow;
                    case 3:
                        return m_p3.TriggerGlitchMaskLow;
                    case 4:
                        return m_p4.TriggerGlitchMaskLow;
                    case 5:
                        return m_p5.TriggerGlitchMaskLow;
                    case 6:
                        return m_p6.TriggerGlitchMaskLow;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerGlitchMaskLow = value;
                        break;
                    case 1:
                        m_p1.TriggerGlitchMaskLow = value;
                        break;
                    case 2:
                        m_p2.TriggerGlitchMaskLow = value;
                        break;
                    case 3:
                        m_p3.TriggerGlitchMaskLow = value;
                        break;
                    case 4:
                        m_p4.TriggerGlitchMaskLow = value;
                        break;
                    case 5:
                        m_p5.TriggerGlitchMaskLow = value;
                        break;
                    case 6:
                        m_p6.TriggerGlitchMaskLow = value;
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
            // Cases 0 to 6 only. Selector 7 throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerHoldoff;
                    case 1:
                        return m_p1.TriggerHoldoff;
                    case 2:
                        return m_p2.TriggerHoldoff;
                    case 3:
                        return m_p3.TriggerHoldoff;
                    case 4:
                        return m_p4.TriggerHoldoff;
                    case 5:
                        return m_p5.TriggerHoldoff;
                    case 6:
                        return m_p6.TriggerHoldoff;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerHoldoff = value;
                        break;
                    case 1:
                        m_p1.TriggerHoldoff = value;
                        break;
                    case 2:
                        m_p2.TriggerHoldoff = value;
                        break;
                    case 3:
                        m_p3.TriggerHoldoff = value;
                        break;
                    case 4:
                        m_p4.TriggerHoldoff = value;
                        break;
                    case 5:
                        m_p5.TriggerHoldoff = value;
                        break;
                    case 6:
                        m_p6.TriggerHoldoff = value;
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
            // TriggerLevel accepts selectors 0 to 7.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerLevel;
                    case 1:
                        return m_p1.TriggerLevel;
                    case 2:
                        return m_p2.TriggerLevel;
                    case 3:
                        return m_p3.TriggerLevel;
                    case 4:
                        return m_p4.TriggerLevel;
                    case 5:
                        return m_p5.TriggerLevel;
                    case 6:
                        return m_p6.TriggerLevel;
                    // This case forwards to m_p7, as in the other trigger settings that accept
                    // selector 7.
                    case 7:
                        return m_p7.TriggerLevel;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter accepts 0 to 7, matching the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerLevel = value;
                        break;
                    case 1:
                        m_p1.TriggerLevel = value;
                        break;
                    case 2:
                        m_p2.TriggerLevel = value;
                        break;
                    case 3:
                        m_p3.TriggerLevel = value;
                        break;
                    case 4:
                        m_p4.TriggerLevel = value;
                        break;
                    case 5:
                        m_p5.TriggerLevel = value;
                        break;
                    case 6:
                        m_p6.TriggerLevel = value;
                        break;
                    case 7:
                        m_p7.TriggerLevel = value;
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
            // TriggerSlope accepts selectors 0 to 7.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerSlope;
                    case 1:
                        return m_p1.TriggerSlope;
                    case 2:
                        return m_p2.TriggerSlope;
                    case 3:
                        return m_p3.TriggerSlope;
                    case 4:
                        return m_p4.TriggerSlope;
                    case 5:
                        return m_p5.TriggerSlope;
                    case 6:
                        return m_p6.TriggerSlope;
                    case 7:
                        return m_p7.TriggerSlope;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter accepts 0 to 7, matching the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerSlope = value;
                        break;
                    case 1:
                        m_p1.TriggerSlope = value;
                        break;
                    case 2:
                        m_p2.TriggerSlope = value;
                        break;
                    case 3:
                        m_p3.TriggerSlope = value;
                        break;
                    case 4:
                        m_p4.TriggerSlope = value;
                        break;
                    case 5:
                        m_p5.TriggerSlope = value;
                        break;
                    case 6:
                        m_p6.TriggerSlope = value;
                        break;
                    case 7:
                        m_p7.TriggerSlope = value;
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
            // TriggerSource accepts selectors 0 to 7.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerSource;
                    case 1:
                        return m_p1.TriggerSource;
                    case 2:
                        return m_p2.TriggerSource;
                    case 3:
                        return m_p3.TriggerSource;
                    case 4:
                        return m_p4.TriggerSource;
                    case 5:
                        return m_p5.TriggerSource;
                    case 6:
                        return m_p6.TriggerSource;
                    case 7:
                        return m_p7.TriggerSource;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter accepts 0 to 7, matching the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerSource = value;
                        break;
                    case 1:
                        m_p1.TriggerSource = value;
                        break;
                    case 2:
                        m_p2.TriggerSource = value;
                        break;
                    case 3:
                        m_p3.TriggerSource = value;
                        break;
                    case 4:
                        m_p4.TriggerSource = value;
                        break;
                    case 5:
                        m_p5.TriggerSource = value;
                        break;
                    case 6:
                        m_p6.TriggerSource = value;
                        break;
                    case 7:
                        m_p7.TriggerSource = value;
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
            // TriggerTimeout accepts selectors 0 to 7.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerTimeout;
                    case 1:
                        return m_p1.TriggerTimeout;
                    case 2:
                        return m_p2.TriggerTimeout;
                    case 3:
                        return m_p3.TriggerTimeout;
                    case 4:
                        return m_p4.TriggerTimeout;
                    case 5:
                        return m_p5.TriggerTimeout;
                    case 6:
                        return m_p6.TriggerTimeout;
                    case 7:
                        return m_p7.TriggerTimeout;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter accepts 0 to 7, matching the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerTimeout = value;
                        break;
                    case 1:
                        m_p1.TriggerTimeout = value;
                        break;
                    case 2:
                        m_p2.TriggerTimeout = value;
                        break;
                    case 3:
                        m_p3.TriggerTimeout = value;
                        break;
                    case 4:
                        m_p4.TriggerTimeout = value;
                        break;
                    case 5:
                        m_p5.TriggerTimeout = value;
                        break;
                    case 6:
                        m_p6.TriggerTimeout = value;
                        break;
                    case 7:
                        m_p7.TriggerTimeout = value;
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
            // Cases 0 to 6 only. With selector 7 the trigger can still be sourced, levelled and
            // sloped, but not time-qualified.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerTimeQualificationCriterion;
                    case 1:
                        return m_p1.TriggerTimeQualificationCriterion;
                    case 2:
                        return m_p2.TriggerTimeQualificationCriterion;
                    case 3:
                        return m_p3.TriggerTimeQualificationCriterion;
                    case 4:
                        return m_p4.TriggerTimeQualificationCriterion;
                    case 5:
                        return m_p5.TriggerTimeQualificationCriterion;
                    case 6:
                        return m_p6.TriggerTimeQualificationCriterion;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerTimeQualificationCriterion = value;
                        break;
                    case 1:
                        m_p1.TriggerTimeQualificationCriterion = value;
                        break;
                    case 2:
                        m_p2.TriggerTimeQualificationCriterion = value;
                        break;
                    case 3:
                        m_p3.TriggerTimeQualificationCriterion = value;
                        break;
                    case 4:
                        m_p4.TriggerTimeQualificationCriterion = value;
                        break;
                    case 5:
                        m_p5.TriggerTimeQualificationCriterion = value;
                        break;
                    case 6:
                        m_p6.TriggerTimeQualificationCriterion = value;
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
            // Cases 0 to 6 only, the same as TriggerTimeQualificationCriterion.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerTimeQualifyDuration1;
                    case 1:
                        return m_p1.TriggerTimeQualifyDuration1;
                    case 2:
                        return m_p2.TriggerTimeQualifyDuration1;
                    case 3:
                        return m_p3.TriggerTimeQualifyDuration1;
                    case 4:
                        return m_p4.TriggerTimeQualifyDuration1;
                    case 5:
                        return m_p5.TriggerTimeQualifyDuration1;
                    case 6:
                        return m_p6.TriggerTimeQualifyDuration1;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 1:
                        m_p1.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 2:
                        m_p2.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 3:
                        m_p3.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 4:
                        m_p4.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 5:
                        m_p5.TriggerTimeQualifyDuration1 = value;
                        break;
                    case 6:
                        m_p6.TriggerTimeQualifyDuration1 = value;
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
            // Cases 0 to 6 only, the same as TriggerTimeQualifyDuration1.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TriggerTimeQualifyDuration2;
                    case 1:
                        return m_p1.TriggerTimeQualifyDuration2;
                    case 2:
                        return m_p2.TriggerTimeQualifyDuration2;
                    case 3:
                        return m_p3.TriggerTimeQualifyDuration2;
                    case 4:
                        return m_p4.TriggerTimeQualifyDuration2;
                    case 5:
                        return m_p5.TriggerTimeQualifyDuration2;
                    case 6:
                        return m_p6.TriggerTimeQualifyDuration2;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 1:
                        m_p1.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 2:
                        m_p2.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 3:
                        m_p3.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 4:
                        m_p4.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 5:
                        m_p5.TriggerTimeQualifyDuration2 = value;
                        break;
                    case 6:
                        m_p6.TriggerTimeQualifyDuration2 = value;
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
            // Cases 0 to 6 only. Selector 7 throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.TRPortPathSelect;
                    case 1:
                        return m_p1.TRPortPathSelect;
                    case 2:
                        return m_p2.TRPortPathSelect;
                    case 3:
                        return m_p3.TRPortPathSelect;
                    case 4:
                        return m_p4.TRPortPathSelect;
                    case 5:
                        return m_p5.TRPortPathSelect;
                    case 6:
                        return m_p6.TRPortPathSelect;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.TRPortPathSelect = value;
                        break;
                    case 1:
                        m_p1.TRPortPathSelect = value;
                        break;
                    case 2:
                        m_p2.TRPortPathSelect = value;
                        break;
                    case 3:
                        m_p3.TRPortPathSelect = value;
                        break;
                    case 4:
                        m_p4.TRPortPathSelect = value;
                        break;
                    case 5:
                        m_p5.TRPortPathSelect = value;
                        break;
                    case 6:
                        m_p6.TRPortPathSelect = value;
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
            // Only selector 2 supports UpdateRate. Every other selector value, including 0 and 7,
            // throws.
            get
            {
                switch (m_selector)
                {
                    case 2:
                        return m_p2.UpdateRate;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Writes are accepted only when m_selector is 2. In every other mode, assigning this
            // property throws instead of being ignored.
            set
            {
                switch (m_selector)
                {
                    case 2:
                        m_p2.UpdateRate = value;
                        break;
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
            // Only selector 3 supports UpdatesPerTrigger. All other selectors throw.
            get
            {
                switch (m_selector)
                {
                    case 3:
                        return m_p3.UpdatesPerTrigger;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Writes are accepted only when m_selector is 3. The value is unsigned, so negative
            // counts cannot reach m_p3.
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_p3.UpdatesPerTrigger = value;
                        break;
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
            // Cases 0 to 6 only. Selector 7 throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.UseExternalSwitchBox;
                    case 1:
                        return m_p1.UseExternalSwitchBox;
                    case 2:
                        return m_p2.UseExternalSwitchBox;
                    case 3:
                        return m_p3.UseExternalSwitchBox;
                    case 4:
                        return m_p4.UseExternalSwitchBox;
                    case 5:
                        return m_p5.UseExternalSwitchBox;
                    case 6:
                        return m_p6.UseExternalSwitchBox;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.UseExternalSwitchBox = value;
                        break;
                    case 1:
                        m_p1.UseExternalSwitchBox = value;
                        break;
                    case 2:
                        m_p2.UseExternalSwitchBox = value;
                        break;
                    case 3:
                        m_p3.UseExternalSwitchBox = value;
                        break;
                    case 4:
                        m_p4.UseExternalSwitchBox = value;
                        break;
                    case 5:
                        m_p5.UseExternalSwitchBox = value;
                        break;
                    case 6:
                        m_p6.UseExternalSwitchBox = value;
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
            // Only selector 5 supports UseMeterBinIndex. All other selectors throw.
            get
            {
                switch (m_selector)
                {
                    case 5:
                        return m_p5.UseMeterBinIndex;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Writes are accepted only when m_selector is 5.
            set
            {
                switch (m_selector)
                {
                    case 5:
                        m_p5.UseMeterBinIndex = value;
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
            // Cases 0 to 6 only. Selector 7 throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.UsePortInSharedMemoryMap;
                    case 1:
                        return m_p1.UsePortInSharedMemoryMap;
                    case 2:
                        return m_p2.UsePortInSharedMemoryMap;
                    case 3:
                        return m_p3.UsePortInSharedMemoryMap;
                    case 4:
                        return m_p4.UsePortInSharedMemoryMap;
                    case 5:
                        return m_p5.UsePortInSharedMemoryMap;
                    case 6:
                        return m_p6.UsePortInSharedMemoryMap;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.UsePortInSharedMemoryMap = value;
                        break;
                    case 1:
                        m_p1.UsePortInSharedMemoryMap = value;
                        break;
                    case 2:
                        m_p2.UsePortInSharedMemoryMap = value;
                        break;
                    case 3:
                        m_p3.UsePortInSharedMemoryMap = value;
                        break;
                    case 4:
                        m_p4.UsePortInSharedMemoryMap = value;
                        break;
                    case 5:
                        m_p5.UsePortInSharedMemoryMap = value;
                        break;
                    case 6:
                        m_p6.UsePortInSharedMemoryMap = value;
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
            // UsePreSelector accepts selectors 0 to 7, but UseRFPreselector below stops at 6. The
            // two flags are therefore not interchangeable when selector 7 is active.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.UsePreSelector;
                    case 1:
                        return m_p1.UsePreSelector;
                    case 2:
                        return m_p2.UsePreSelector;
                    case 3:
                        return m_p3.UsePreSelector;
                    case 4:
                        return m_p4.UsePreSelector;
                    case 5:
                        return m_p5.UsePreSelector;
                    case 6:
                        return m_p6.UsePreSelector;
                    // This case forwards to m_p7. It is the only port or preselector setting in
                    // this file that does.
                    case 7:
                        return m_p7.UsePreSelector;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter accepts 0 to 7, matching the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.UsePreSelector = value;
                        break;
                    case 1:
                        m_p1.UsePreSelector = value;
                        break;
                    case 2:
                        m_p2.UsePreSelector = value;
                        break;
                    case 3:
                        m_p3.UsePreSelector = value;
                        break;
                    case 4:
                        m_p4.UsePreSelector = value;
                        break;
                    case 5:
                        m_p5.UsePreSelector = value;
                        break;
                    case 6:
                        m_p6.UsePreSelector = value;
                        break;
                    case 7:
                        m_p7.UsePreSelector = value;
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
            // Cases 0 to 6 only. Selector 7 throws here even though UsePreSelector accepts it.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.UseRFPreselector;
                    case 1:
                        return m_p1.UseRFPreselector;
                    case 2:
                        return m_p2.UseRFPreselector;
                    case 3:
                        return m_p3.UseRFPreselector;
                    case 4:
                        return m_p4.UseRFPreselector;
                    case 5:
                        return m_p5.UseRFPreselector;
                    case 6:
                        return m_p6.UseRFPreselector;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.UseRFPreselector = value;
                        break;
                    case 1:
                        m_p1.UseRFPreselector = value;
                        break;
                    case 2:
                        m_p2.UseRFPreselector = value;
                        break;
                    case 3:
                        m_p3.UseRFPreselector = value;
                        break;
                    case 4:
                        m_p4.UseRFPreselector = value;
                        break;
                    case 5:
                        m_p5.UseRFPreselector = value;
                        break;
                    case 6:
                        m_p6.UseRFPreselector = value;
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
            // Cases 0 to 6 only. Selector 7 throws.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.UserPort1Direction;
                    case 1:
                        return m_p1.UserPort1Direction;
                    case 2:
                        return m_p2.UserPort1Direction;
                    case 3:
                        return m_p3.UserPort1Direction;
                    case 4:
                        return m_p4.UserPort1Direction;
                    case 5:
                        return m_p5.UserPort1Direction;
                    case 6:
                        return m_p6.UserPort1Direction;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.UserPort1Direction = value;
                        break;
                    case 1:
                        m_p1.UserPort1Direction = value;
                        break;
                    case 2:
                        m_p2.UserPort1Direction = value;
                        break;
                    case 3:
                        m_p3.UserPort1Direction = value;
                        break;
                    case 4:
                        m_p4.UserPort1Direction = value;
                        break;
                    case 5:
                        m_p5.UserPort1Direction = value;
                        break;
                    case 6:
                        m_p6.UserPort1Direction = value;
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
            // Cases 0 to 6 only, the same as UserPort1Direction.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.UserPort2Direction;
                    case 1:
                        return m_p1.UserPort2Direction;
                    case 2:
                        return m_p2.UserPort2Direction;
                    case 3:
                        return m_p3.UserPort2Direction;
                    case 4:
                        return m_p4.UserPort2Direction;
                    case 5:
                        return m_p5.UserPort2Direction;
                    case 6:
                        return m_p6.UserPort2Direction;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter uses the same 0 to 6 case set as the getter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.UserPort2Direction = value;
                        break;
                    case 1:
                        m_p1.UserPort2Direction = value;
                        break;
                    case 2:
                        m_p2.UserPort2Direction = value;
                        break;
                    case 3:
                        m_p3.UserPort2Direction = value;
                        break;
                    case 4:
                        m_p4.UserPort2Direction = value;
                        break;
                    case 5:
                        m_p5.UserPort2Direction = value;
                        break;
                    case 6:
                        m_p6.UserPort2Direction = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion Public Properties

    }
}
