using System;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface, PelraRel.Physics.IPhysicsParameters4, PelraRel.Physics.IPhysicsParameters3, PelraRel.Physics.IPhysicsParameters2, PelraRel.Physics.IPhysicsParameters, System.ICloneable
    {
        /// <summary>
        /// Forwards the PXI trigger output polarity to the parameter set chosen by m_selector.
        /// Every property in this file follows the same pattern: the set of selector cases decides
        /// which measurement modes support the setting.
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get
            {
                // This property is served for selectors 0 through 6. Selector 7, and any value
                // outside 0 to 7, falls to the default branch and throws.
                switch (m_selector)
                {
                    case 0:
                        return m_p0.PxiTriggerOutputPolarity;
                    case 1:
                        return m_p1.PxiTriggerOutputPolarity;
                    case 2:
                        return m_p2.PxiTriggerOutputPolarity;
                    case 3:
                        return m_p3.PxiTriggerOutputPolarity;
                    case 4:
                        return m_p4.PxiTriggerOutputPolarity;
                    case 5:
                        return m_p5.PxiTriggerOutputPolarity;
                    case 6:
                        return m_p6.PxiTriggerOutputPolarity;
                    // The default branch covers both a selector whose parameter set lacks this
                    // setting and a selector outside the known range. The message is the same in
                    // both cases, so the exception alone does not say which one happened.
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // The setter switches on the same selector as the getter. A value written here is
                // stored only in the active parameter set. After m_selector changes, the getter
                // reads a different object and will not return this value.
                switch (m_selector)
                {
                    case 0:
                        m_p0.PxiTriggerOutputPolarity = value;
                        break;
                    case 1:
                        m_p1.PxiTriggerOutputPolarity = value;
                        break;
                    case 2:
                        m_p2.PxiTriggerOutputPolarity = value;
                        break;
                    case 3:
                        m_p3.PxiTriggerOutputPolarity = value;
                        break;
                    case 4:
                        m_p4.PxiTriggerOutputPolarity = value;
                        break;
                    case 5:
                        m_p5.PxiTriggerOutputPolarity = value;
                        break;
                    case 6:
                        m_p6.PxiTriggerOutputPolarity = value;
                        break;
                    // An unsupported selector throws before anything is assigned. A refused write
                    // leaves every parameter set unchanged.
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public double RBW
        {
            get
            {
                switch (m_selector)
                {
                    // RBW is served only when m_selector is 4 or 5. Every other selector,
                    // including 7, reaches the default branch and throws. Callers must check the
                    // active selector before reading this, or catch the exception.
                    case 4:
                        return m_p4.RBW;
                    case 5:
                        return m_p5.RBW;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4:
                        m_p4.RBW = value;
                        break;
                    case 5:
                        m_p5.RBW = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RecycleData is forwarded for selectors 0 through 6. Selector 7 throws.
        /// </summary>
        public PelraRel.Physics.OffLowMedHigh RecycleData
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RecycleData;
                    case 1:
                        return m_p1.RecycleData;
                    case 2:
                        return m_p2.RecycleData;
                    case 3:
                        return m_p3.RecycleData;
                    case 4:
                        return m_p4.RecycleData;
                    case 5:
                        return m_p5.RecycleData;
                    case 6:
                        return m_p6.RecycleData;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RecycleData = value;
                        break;
                    case 1:
                        m_p1.RecycleData = value;
                        break;
                    case 2:
                        m_p2.RecycleData = value;
                        break;
                    case 3:
                        m_p3.RecycleData = value;
                        break;
                    case 4:
                        m_p4.RecycleData = value;
                        break;
                    case 5:
                        m_p5.RecycleData = value;
                        break;
                    case 6:
                        m_p6.RecycleData = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RelativeWBBurstTrigger and RelativeWBBurstTriggerPeakHoldTime are forwarded for
        /// selectors 0 through 6 and throw for 7. Each parameter set keeps its own pair, so setting
        /// one does not reach the other sets.
        /// </summary>
        public bool RelativeWBBurstTrigger
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RelativeWBBurstTrigger;
                    case 1:
                        return m_p1.RelativeWBBurstTrigger;
                    case 2:
                        return m_p2.RelativeWBBurstTrigger;
                    case 3:
                        return m_p3.RelativeWBBurstTrigger;
                    case 4:
                        return m_p4.RelativeWBBurstTrigger;
                    case 5:
                        return m_p5.RelativeWBBurstTrigger;
                    case 6:
                        return m_p6.RelativeWBBurstTrigger;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RelativeWBBurstTrigger = value;
                        break;
                    case 1:
                        m_p1.RelativeWBBurstTrigger = value;
                        break;
                    case 2:
                        m_p2.RelativeWBBurstTrigger = value;
                        break;
                    case 3:
                        m_p3.RelativeWBBurstTrigger = value;
                        break;
                    case 4:
                        m_p4.RelativeWBBurstTrigger = value;
                        break;
                    case 5:
                        m_p5.RelativeWBBurstTrigger = value;
                        break;
                    case 6:
                        m_p6.RelativeWBBurstTrigger = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// This holds for selectors 0 through 6. A peak hold time set while one selector is active
        /// is not seen after switching to another.
        /// </summary>
        public double RelativeWBBurstTriggerPeakHoldTime
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RelativeWBBurstTriggerPeakHoldTime;
                    case 1:
                        return m_p1.RelativeWBBurstTriggerPeakHoldTime;
                    case 2:
                        return m_p2.RelativeWBBurstTriggerPeakHoldTime;
                    case 3:
                        return m_p3.RelativeWBBurstTriggerPeakHoldTime;
                    case 4:
                        return m_p4.RelativeWBBurstTriggerPeakHoldTime;
                    case 5:
                        return m_p5.RelativeWBBurstTriggerPeakHoldTime;
                    case 6:
                        return m_p6.RelativeWBBurstTriggerPeakHoldTime;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 1:
                        m_p1.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 2:
                        m_p2.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 3:
                        m_p3.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 4:
                        m_p4.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 5:
                        m_p5.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 6:
                        m_p6.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public double ResolutionBW
        {
            get
            {
                switch (m_selector)
                {
                    case 7:
                        return m_p7.ResolutionBW;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 7:
                        m_p7.ResolutionBW = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public PelraRel.Physics.PowerResolutionBandwidthMode ResolutionBWMode
        {
            get
            {
                switch (m_selector)
                {
                    case 7:
                        return m_p7.ResolutionBWMode;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 7:
                        m_p7.ResolutionBWMode = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// ResourceHandle is one of the few settings served by all eight selectors, 0 through 7.
        /// Code that only needs an identity for the capture can read it without checking which
        /// selector is active.
        /// </summary>
        public Guid ResourceHandle
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ResourceHandle;
                    case 1:
                        return m_p1.ResourceHandle;
                    case 2:
                        return m_p2.ResourceHandle;
                    case 3:
                        return m_p3.ResourceHandle;
                    case 4:
                        return m_p4.ResourceHandle;
                    case 5:
                        return m_p5.ResourceHandle;
                    case 6:
                        return m_p6.ResourceHandle;
                    case 7:
                        return m_p7.ResourceHandle;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ResourceHandle = value;
                        break;
                    case 1:
                        m_p1.ResourceHandle = value;
                        break;
                    case 2:
                        m_p2.ResourceHandle = value;
                        break;
                    case 3:
                        m_p3.ResourceHandle = value;
                        break;
                    case 4:
                        m_p4.ResourceHandle = value;
                        break;
                    case 5:
                        m_p5.ResourceHandle = value;
                        break;
                    case 6:
                        m_p6.ResourceHandle = value;
                        break;
                    case 7:
                        m_p7.ResourceHandle = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public double[] ResultsUpdateRate
        {
            get
            {
                switch (m_selector)
                {
                    // ResultsUpdateRate is served only when m_selector is 3. The getter hands back
                    // the array that m_p3 returns, and the setter passes the caller's array
                    // straight through.
                    case 3:
                        return m_p3.ResultsUpdateRate;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_p3.ResultsUpdateRate = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RFGain is forwarded for selectors 0 through 6. Selector 7 throws, even though selector 7
        /// does accept SecondInputAttenuation.
        /// </summary>
        public double RFGain
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RFGain;
                    case 1:
                        return m_p1.RFGain;
                    case 2:
                        return m_p2.RFGain;
                    case 3:
                        return m_p3.RFGain;
                    case 4:
                        return m_p4.RFGain;
                    case 5:
                        return m_p5.RFGain;
                    case 6:
                        return m_p6.RFGain;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RFGain = value;
                        break;
                    case 1:
                        m_p1.RFGain = value;
                        break;
                    case 2:
                        m_p2.RFGain = value;
                        break;
                    case 3:
                        m_p3.RFGain = value;
                        break;
                    case 4:
                        m_p4.RFGain = value;
                        break;
                    case 5:
                        m_p5.RFGain = value;
                        break;
                    case 6:
                        m_p6.RFGain = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// The RFPresel_* settings (band lock, cal path, DDS frequency, filter selection, filter
        /// tuning frequency) are all served for selectors 0 through 6 only. Selector 7 throws for
        /// each of them.
        /// </summary>
        public PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RFPresel_BandLock;
                    case 1:
                        return m_p1.RFPresel_BandLock;
                    case 2:
                        return m_p2.RFPresel_BandLock;
                    case 3:
                        return m_p3.RFPresel_BandLock;
                    case 4:
                        return m_p4.RFPresel_BandLock;
                    case 5:
                        return m_p5.RFPresel_BandLock;
                    case 6:
                        return m_p6.RFPresel_BandLock;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RFPresel_BandLock = value;
                        break;
                    case 1:
                        m_p1.RFPresel_BandLock = value;
                        break;
                    case 2:
                        m_p2.RFPresel_BandLock = value;
                        break;
                    case 3:
                        m_p3.RFPresel_BandLock = value;
                        break;
                    case 4:
                        m_p4.RFPresel_BandLock = value;
                        break;
                    case 5:
                        m_p5.RFPresel_BandLock = value;
                        break;
                    case 6:
                        m_p6.RFPresel_BandLock = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public PelraRel.Physics.RFPresel_CalPathEnum RFPresel_CalPath
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RFPresel_CalPath;
                    case 1:
                        return m_p1.RFPresel_CalPath;
                    case 2:
                        return m_p2.RFPresel_CalPath;
                    case 3:
                        return m_p3.RFPresel_CalPath;
                    case 4:
                        return m_p4.RFPresel_CalPath;
                    case 5:
                        return m_p5.RFPresel_CalPath;
                    case 6:
                        return m_p6.RFPresel_CalPath;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RFPresel_CalPath = value;
                        break;
                    case 1:
                        m_p1.RFPresel_CalPath = value;
                        break;
                    case 2:
                        m_p2.RFPresel_CalPath = value;
                        break;
                    case 3:
                        m_p3.RFPresel_CalPath = value;
                        break;
                    case 4:
                        m_p4.RFPresel_CalPath = value;
                        break;
                    case 5:
                        m_p5.RFPresel_CalPath = value;
                        break;
                    case 6:
                        m_p6.RFPresel_CalPath = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public double RFPresel_DDSFrequency
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RFPresel_DDSFrequency;
                    case 1:
                        return m_p1.RFPresel_DDSFrequency;
                    case 2:
                        return m_p2.RFPresel_DDSFrequency;
                    case 3:
                        return m_p3.RFPresel_DDSFrequency;
                    case 4:
                        return m_p4.RFPresel_DDSFrequency;
                    case 5:
                        return m_p5.RFPresel_DDSFrequency;
                    case 6:
                        return m_p6.RFPresel_DDSFrequency;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RFPresel_DDSFrequency = value;
                        break;
                    case 1:
                        m_p1.RFPresel_DDSFrequency = value;
                        break;
                    case 2:
                        m_p2.RFPresel_DDSFrequency = value;
                        break;
                    case 3:
                        m_p3.RFPresel_DDSFrequency = value;
                        break;
                    case 4:
                        m_p4.RFPresel_DDSFrequency = value;
                        break;
                    case 5:
                        m_p5.RFPresel_DDSFrequency = value;
                        break;
                    case 6:
                        m_p6.RFPresel_DDSFrequency = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RFPresel_Filter_Selection;
                    case 1:
                        return m_p1.RFPresel_Filter_Selection;
                    case 2:
                        return m_p2.RFPresel_Filter_Selection;
                    case 3:
                        return m_p3.RFPresel_Filter_Selection;
                    case 4:
                        return m_p4.RFPresel_Filter_Selection;
                    case 5:
                        return m_p5.RFPresel_Filter_Selection;
                    case 6:
                        return m_p6.RFPresel_Filter_Selection;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RFPresel_Filter_Selection = value;
                        break;
                    case 1:
                        m_p1.RFPresel_Filter_Selection = value;
                        break;
                    case 2:
                        m_p2.RFPresel_Filter_Selection = value;
                        break;
                    case 3:
                        m_p3.RFPresel_Filter_Selection = value;
                        break;
                    case 4:
                        m_p4.RFPresel_Filter_Selection = value;
                        break;
                    case 5:
                        m_p5.RFPresel_Filter_Selection = value;
                        break;
                    case 6:
                        m_p6.RFPresel_Filter_Selection = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public double RFPresel_FilterTuningFrequency
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.RFPresel_FilterTuningFrequency;
                    case 1:
                        return m_p1.RFPresel_FilterTuningFrequency;
                    case 2:
                        return m_p2.RFPresel_FilterTuningFrequency;
                    case 3:
                        return m_p3.RFPresel_FilterTuningFrequency;
                    case 4:
                        return m_p4.RFPresel_FilterTuningFrequency;
                    case 5:
                        return m_p5.RFPresel_FilterTuningFrequency;
                    case 6:
                        return m_p6.RFPresel_FilterTuningFrequency;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 1:
                        m_p1.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 2:
                        m_p2.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 3:
                        m_p3.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 4:
                        m_p4.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 5:
                        m_p5.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 6:
                        m_p6.RFPresel_FilterTuningFrequency = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public double SampleRate
        {
            get
            {
                switch (m_selector)
                {
                    // SampleRate is served only when m_selector is 6. Any other selector throws
                    // InvalidOperationException, so a generic caller cannot treat this as a common
                    // setting.
                    case 6:
                        return m_p6.SampleRate;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 6:
                        m_p6.SampleRate = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SampleTime is forwarded for selectors 0 through 6. Selector 7 throws, while selector 7
        /// still accepts the segment length and trigger settings below.
        /// </summary>
        public double SampleTime
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SampleTime;
                    case 1:
                        return m_p1.SampleTime;
                    case 2:
                        return m_p2.SampleTime;
                    case 3:
                        return m_p3.SampleTime;
                    case 4:
                        return m_p4.SampleTime;
                    case 5:
                        return m_p5.SampleTime;
                    case 6:
                        return m_p6.SampleTime;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SampleTime = value;
                        break;
                    case 1:
                        m_p1.SampleTime = value;
                        break;
                    case 2:
                        m_p2.SampleTime = value;
                        break;
                    case 3:
                        m_p3.SampleTime = value;
                        break;
                    case 4:
                        m_p4.SampleTime = value;
                        break;
                    case 5:
                        m_p5.SampleTime = value;
                        break;
                    case 6:
                        m_p6.SampleTime = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SecondInputAttenuation and every Segment* property below accept selectors 0 through 7.
        /// The other RF settings in this file stop at 6, so selector 7 shares only this subset with
        /// the others.
        /// </summary>
        public double SecondInputAttenuation
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SecondInputAttenuation;
                    case 1:
                        return m_p1.SecondInputAttenuation;
                    case 2:
                        return m_p2.SecondInputAttenuation;
                    case 3:
                        return m_p3.SecondInputAttenuation;
                    case 4:
                        return m_p4.SecondInputAttenuation;
                    case 5:
                        return m_p5.SecondInputAttenuation;
                    case 6:
                        return m_p6.SecondInputAttenuation;
                    case 7:
                        return m_p7.SecondInputAttenuation;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SecondInputAttenuation = value;
                        break;
                    case 1:
                        m_p1.SecondInputAttenuation = value;
                        break;
                    case 2:
                        m_p2.SecondInputAttenuation = value;
                        break;
                    case 3:
                        m_p3.SecondInputAttenuation = value;
                        break;
                    case 4:
                        m_p4.SecondInputAttenuation = value;
                        break;
                    case 5:
                        m_p5.SecondInputAttenuation = value;
                        break;
                    case 6:
                        m_p6.SecondInputAttenuation = value;
                        break;
                    case 7:
                        m_p7.SecondInputAttenuation = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Like the other Segment* properties, SegmentCount is forwarded for all selectors 0
        /// through 7. Only a selector outside that range throws.
        /// </summary>
        public int SegmentCount
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SegmentCount;
                    case 1:
                        return m_p1.SegmentCount;
                    case 2:
                        return m_p2.SegmentCount;
                    case 3:
                        return m_p3.SegmentCount;
                    case 4:
                        return m_p4.SegmentCount;
                    case 5:
                        return m_p5.SegmentCount;
                    case 6:
                        return m_p6.SegmentCount;
                    case 7:
                        return m_p7.SegmentCount;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SegmentCount = value;
                        break;
                    case 1:
                        m_p1.SegmentCount = value;
                        break;
                    case 2:
                        m_p2.SegmentCount = value;
                        break;
                    case 3:
                        m_p3.SegmentCount = value;
                        break;
                    case 4:
                        m_p4.SegmentCount = value;
                        break;
                    case 5:
                        m_p5.SegmentCount = value;
                        break;
                    case 6:
                        m_p6.SegmentCount = value;
                        break;
                    case 7:
                        m_p7.SegmentCount = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        public bool SegmentedCapture
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SegmentedCapture;
                    case 1:
                        return m_p1.SegmentedCapture;
                    case 2:
                        return m_p2.SegmentedCapture;
                    case 3:
                        return m_p3.SegmentedCapture;
                    case 4:
                        return m_p4.SegmentedCapture;
                    case 5:
                        return m_p5.SegmentedCapture;
                    case 6:
                        return m_p6.SegmentedCapture;
                    case 7:
                        return m_p7.SegmentedCapture;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SegmentedCapture = value;
                        break;
                    case 1:
                        m_p1.SegmentedCapture = value;
                        break;
                    case 2:
                        m_p2.SegmentedCapture = value;
                        break;
                    case 3:
                        m_p3.SegmentedCapture = value;
                        break;
                    case 4:
                        m_p4.SegmentedCapture = value;
                        break;
                    case 5:
                        m_p5.SegmentedCapture = value;
                        break;
                    case 6:
                        m_p6.SegmentedCapture = value;
                        break;
                    case 7:
                        m_p7.SegmentedCapture = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// The time-based and point-based segment settings are separate properties on the target
        /// parameter set. This wrapper forwards each one on its own and does not convert between
        /// them.
        /// </summary>
        public double SegmentLength
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SegmentLength;
                    case 1:
                        return m_p1.SegmentLength;
                    case 2:
                        return m_p2.SegmentLength;
                    case 3:
                        return m_p3.SegmentLength;
                    case 4:
                        return m_p4.SegmentLength;
                    case 5:
                        return m_p5.SegmentLength;
                    case 6:
                        return m_p6.SegmentLength;
                    case 7:
                        return m_p7.SegmentLength;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SegmentLength = value;
                        break;
                    case 1:
                        m_p1.SegmentLength = value;
                        break;
                    case 2:
                        m_p2.SegmentLength = value;
                        break;
                    case 3:
                        m_p3.SegmentLength = value;
                        break;
                    case 4:
                        m_p4.SegmentLength = value;
                        break;
                    case 5:
                        m_p5.SegmentLength = value;
                        break;
                    case 6:
                        m_p6.SegmentLength = value;
                        break;
                    case 7:
                        m_p7.SegmentLength = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Forwards the point-count form of the segment length for selectors 0 through 7.
        /// </summary>
        public int SegmentLengthPoints
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SegmentLengthPoints;
                    case 1:
                        return m_p1.SegmentLengthPoints;
                    case 2:
                        return m_p2.SegmentLengthPoints;
                    case 3:
                        return m_p3.SegmentLengthPoints;
                    case 4:
                        return m_p4.SegmentLengthPoints;
                    case 5:
                        return m_p5.SegmentLengthPoints;
                    case 6:
                        return m_p6.SegmentLengthPoints;
                    case 7:
                        return m_p7.SegmentLengthPoints;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SegmentLengthPoints = value;
                        break;
                    case 1:
                        m_p1.SegmentLengthPoints = value;
                        break;
                    case 2:
                        m_p2.SegmentLengthPoints = value;
                        break;
                    case 3:
                        m_p3.SegmentLengthPoints = value;
                        break;
                    case 4:
                        m_p4.SegmentLengthPoints = value;
                        break;
                    case 5:
                        m_p5.SegmentLengthPoints = value;
                        break;
                    case 6:
                        m_p6.SegmentLengthPoints = value;
                        break;
                    case 7:
                        m_p7.SegmentLengthPoints = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Forwards the time-based post-trigger length for selectors 0 through 7.
        /// </summary>
        public double SegmentPostTrigger
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SegmentPostTrigger;
                    case 1:
                        return m_p1.SegmentPostTrigger;
                    case 2:
                        return m_p2.SegmentPostTrigger;
                    case 3:
                        return m_p3.SegmentPostTrigger;
                    case 4:
                        return m_p4.SegmentPostTrigger;
                    case 5:
                        return m_p5.SegmentPostTrigger;
                    case 6:
                        return m_p6.SegmentPostTrigger;
                    case 7:
                        return m_p7.SegmentPostTrigger;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SegmentPostTrigger = value;
                        break;
                    case 1:
                        m_p1.SegmentPostTrigger = value;
                        break;
                    case 2:
                        m_p2.SegmentPostTrigger = value;
                        break;
                    case 3:
                        m_p3.SegmentPostTrigger = value;
                        break;
                    case 4:
                        m_p4.SegmentPostTrigger = value;
                        break;
                    case 5:
                        m_p5.SegmentPostTrigger = value;
                        break;
                    case 6:
                        m_p6.SegmentPostTrigger = value;
                        break;
                    case 7:
                        m_p7.SegmentPostTrigger = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Forwards the point-count post-trigger length for selectors 0 through 7.
        /// </summary>
        public int SegmentPostTriggerPoints
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SegmentPostTriggerPoints;
                    case 1:
                        return m_p1.SegmentPostTriggerPoints;
                    case 2:
                        return m_p2.SegmentPostTriggerPoints;
                    case 3:
                        return m_p3.SegmentPostTriggerPoints;
                    case 4:
                        return m_p4.SegmentPostTriggerPoints;
                    case 5:
                        return m_p5.SegmentPostTriggerPoints;
                    case 6:
                        return m_p6.SegmentPostTriggerPoints;
                    case 7:
                        return m_p7.SegmentPostTriggerPoints;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SegmentPostTriggerPoints = value;
                        break;
                    case 1:
                        m_p1.SegmentPostTriggerPoints = value;
                        break;
                    case 2:
                        m_p2.SegmentPostTriggerPoints = value;
                        break;
                    case 3:
                        m_p3.SegmentPostTriggerPoints = value;
                        break;
                    case 4:
                        m_p4.SegmentPostTriggerPoints = value;
                        break;
                    case 5:
                        m_p5.SegmentPostTriggerPoints = value;
                        break;
                    case 6:
                        m_p6.SegmentPostTriggerPoints = value;
                        break;
                    case 7:
                        m_p7.SegmentPostTriggerPoints = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Forwards the time-based pre-trigger length for selectors 0 through 7.
        /// </summary>
        public double SegmentPreTrigger
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SegmentPreTrigger;
                    case 1:
                        return m_p1.SegmentPreTrigger;
                    case 2:
                        return m_p2.SegmentPreTrigger;
                    case 3:
                        return m_p3.SegmentPreTrigger;
                    case 4:
                        return m_p4.SegmentPreTrigger;
                    case 5:
                        return m_p5.SegmentPreTrigger;
                    case 6:
                        return m_p6.SegmentPreTrigger;
                    case 7:
                        return m_p7.SegmentPreTrigger;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SegmentPreTrigger = value;
                        break;
                    case 1:
                        m_p1.SegmentPreTrigger = value;
                        break;
                    case 2:
                        m_p2.SegmentPreTrigger = value;
                        break;
                    case 3:
                        m_p3.SegmentPreTrigger = value;
                        break;
                    case 4:
                        m_p4.SegmentPreTrigger = value;
                        break;
                    case 5:
                        m_p5.SegmentPreTrigger = value;
                        break;
                    case 6:
                        m_p6.SegmentPreTrigger = value;
                        break;
                    case 7:
                        m_p7.SegmentPreTrigger = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Forwards the point-count pre-trigger length for selectors 0 through 7.
        /// </summary>
        public int SegmentPreTriggerPoints
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.SegmentPreTriggerPoints;
                    case 1:
                        return m_p1.SegmentPreTriggerPoints;
                    case 2:
                        return m_p2.SegmentPreTriggerPoints;
                    case 3:
                        return m_p3.SegmentPreTriggerPoints;
                    case 4:
                        return m_p4.SegmentPreTriggerPoints;
                    case 5:
                        return m_p5.SegmentPreTriggerPoints;
                    case 6:
                        return m_p6.SegmentPreTriggerPoints;
                    case 7:
                        return m_p7.SegmentPreTriggerPoints;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.SegmentPreTriggerPoints = value;
                        break;
                    case 1:
                        m_p1.SegmentPreTriggerPoints = value;
                        break;
                    case 2:
                        m_p2.SegmentPreTriggerPoints = value;
                        break;
                    case 3:
                        m_p3.SegmentPreTriggerPoints = value;
                        break;
                    case 4:
                        m_p4.SegmentPreTriggerPoints = value;
                        break;
                    case 5:
                        m_p5.SegmentPreTriggerPoints = value;
                        break;
                    case 6:
                        m_p6.SegmentPreTriggerPoints = value;
                        break;
                    case 7:
                        m_p7.SegmentPreTriggerPoints = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }
    }
}
