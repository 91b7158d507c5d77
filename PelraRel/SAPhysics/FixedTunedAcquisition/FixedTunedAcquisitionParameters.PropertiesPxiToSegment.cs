/*
 * Forwards a block of acquisition settings to one of eight contained parameter objects, chosen per
 * call by the integer m_selector. Each getter and setter switches on m_selector, then reads or
 * writes the property of the same name on the object for that case. If that object is not routed
 * for the property, or m_selector lies outside 0 to 7, it throws InvalidOperationException. In
 * every switch here the mapping is the same: 0 to m_IQPairsParameters, 1 to
 * m_HardwareFFTParameters, 2 to m_IQPairsStreamParameters, 3 to m_RealTimeSAParameters, 4 to
 * m_EMCTimeDomainParameters, 5 to m_EMCMonitorSpectrumParameters, 6 to m_ApdParameters and 7 to
 * m_PowerParameters. This code checks, converts and caches no value, so each read shows the
 * selected object's current state. m_selector is read at the moment of each call, so a value
 * written under one selector is stored only in that selector's object.
 */
using System;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface, PelraRel.Physics.IPhysicsParameters4, PelraRel.Physics.IPhysicsParameters3, PelraRel.Physics.IPhysicsParameters2, PelraRel.Physics.IPhysicsParameters, System.ICloneable
    {
        /// <summary>
        /// PxiTriggerOutputPolarity is routed for selectors 0 through 6. Selector 7
        /// (m_PowerParameters) has no case, so both getter and setter throw there. The
        /// PelraRel.Physics.TriggerOutPolarity value passes through unchanged in both directions.
        /// </summary>
        public PelraRel.Physics.TriggerOutPolarity PxiTriggerOutputPolarity
        {
            get
            {
                // The switch evaluates m_selector once per call, so two reads can come from
                // different contained objects if m_selector changes between them. Example: a read
                // with selector 1 returns m_HardwareFFTParameters' polarity, and after the
                // selector becomes 4 the same property returns m_EMCTimeDomainParameters'
                // polarity.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.PxiTriggerOutputPolarity;
                    case 1:
                        return m_HardwareFFTParameters.PxiTriggerOutputPolarity;
                    case 2:
                        return m_IQPairsStreamParameters.PxiTriggerOutputPolarity;
                    case 3:
                        return m_RealTimeSAParameters.PxiTriggerOutputPolarity;
                    case 4:
                        return m_EMCTimeDomainParameters.PxiTriggerOutputPolarity;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.PxiTriggerOutputPolarity;
                    case 6:
                        return m_ApdParameters.PxiTriggerOutputPolarity;
                    default:
                        // The default arm covers selector 7 and any value outside 0 to 7, such as
                        // -1 or 8. Every property in this file uses the same message text, so only
                        // the stack trace shows which property failed.
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter writes only the object chosen by m_selector. The other six objects that
            // also carry this property keep their previous values, so after m_selector changes, a
            // read can show a different polarity from the one last set.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.PxiTriggerOutputPolarity = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.PxiTriggerOutputPolarity = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.PxiTriggerOutputPolarity = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.PxiTriggerOutputPolarity = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.PxiTriggerOutputPolarity = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.PxiTriggerOutputPolarity = value;
                        break;
                    case 6:
                        m_ApdParameters.PxiTriggerOutputPolarity = value;
                        break;
                    default:
                        // The throw happens before any assignment, so an unsupported selector
                        // leaves every contained object unchanged.
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RBW answers only for selectors 4 and 5. ResolutionBW below answers only for selector 7,
        /// so no selector serves both. For selectors 0 to 3 and 6, neither property works.
        /// </summary>
        public double RBW
        {
            get
            {
                // Example: with m_selector 5 the getter returns
                // m_EMCMonitorSpectrumParameters.RBW. With m_selector 0 the same call reaches the
                // default arm and throws, because case 0 is not listed here.
                switch (m_selector)
                {
                    case 4:
                        return m_EMCTimeDomainParameters.RBW;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RBW;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter repeats the getter's two cases, and the two case lists must stay
            // identical. A case added to only one of them would make the property readable but not
            // writable, or writable but not readable.
            set
            {
                switch (m_selector)
                {
                    case 4:
                        m_EMCTimeDomainParameters.RBW = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RBW = value;
                        break;
                    default:
                        // An RBW written while m_selector is 4 is stored only in
                        // m_EMCTimeDomainParameters. It is not copied to
                        // m_EMCMonitorSpectrumParameters, so after a switch to 5 the getter reads
                        // that object's own value.
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RecycleData carries a PelraRel.Physics.OffLowMedHigh and uses the same 0 to 6 routing as
        /// PxiTriggerOutputPolarity, so selector 7 throws.
        /// </summary>
        public PelraRel.Physics.OffLowMedHigh RecycleData
        {
            get
            {
                // Every case returns and the default throws, so the getter never yields a default
                // OffLowMedHigh for an unrouted selector; the caller gets an exception instead.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RecycleData;
                    case 1:
                        return m_HardwareFFTParameters.RecycleData;
                    case 2:
                        return m_IQPairsStreamParameters.RecycleData;
                    case 3:
                        return m_RealTimeSAParameters.RecycleData;
                    case 4:
                        return m_EMCTimeDomainParameters.RecycleData;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RecycleData;
                    case 6:
                        return m_ApdParameters.RecycleData;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The enum value is forwarded without any check against its defined members. A value
            // cast from an integer outside those members still reaches the selected object's
            // setter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RecycleData = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RecycleData = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RecycleData = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RecycleData = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RecycleData = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RecycleData = value;
                        break;
                    case 6:
                        m_ApdParameters.RecycleData = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RelativeWBBurstTrigger is a bool on the 0 to 6 routing.
        /// RelativeWBBurstTriggerPeakHoldTime below has the identical case list, so for any
        /// selector both work or both throw.
        /// </summary>
        public bool RelativeWBBurstTrigger
        {
            get
            {
                // Example: with m_selector 3 the getter returns
                // m_RealTimeSAParameters.RelativeWBBurstTrigger. With 7 it throws rather than
                // returning false.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RelativeWBBurstTrigger;
                    case 1:
                        return m_HardwareFFTParameters.RelativeWBBurstTrigger;
                    case 2:
                        return m_IQPairsStreamParameters.RelativeWBBurstTrigger;
                    case 3:
                        return m_RealTimeSAParameters.RelativeWBBurstTrigger;
                    case 4:
                        return m_EMCTimeDomainParameters.RelativeWBBurstTrigger;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RelativeWBBurstTrigger;
                    case 6:
                        return m_ApdParameters.RelativeWBBurstTrigger;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Setting the flag here writes only the flag. RelativeWBBurstTriggerPeakHoldTime and
            // every other property in this file are left untouched.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RelativeWBBurstTrigger = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RelativeWBBurstTrigger = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RelativeWBBurstTrigger = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RelativeWBBurstTrigger = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RelativeWBBurstTrigger = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RelativeWBBurstTrigger = value;
                        break;
                    case 6:
                        m_ApdParameters.RelativeWBBurstTrigger = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// The hold time is a double passed through unchanged, with no unit conversion, rounding or
        /// range check. Zero, negative and NaN values all reach the selected object.
        /// </summary>
        public double RelativeWBBurstTriggerPeakHoldTime
        {
            get
            {
                // The getter reads from whichever object m_selector picks at call time; this class
                // holds no copy of the value.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RelativeWBBurstTriggerPeakHoldTime;
                    case 1:
                        return m_HardwareFFTParameters.RelativeWBBurstTriggerPeakHoldTime;
                    case 2:
                        return m_IQPairsStreamParameters.RelativeWBBurstTriggerPeakHoldTime;
                    case 3:
                        return m_RealTimeSAParameters.RelativeWBBurstTriggerPeakHoldTime;
                    case 4:
                        return m_EMCTimeDomainParameters.RelativeWBBurstTriggerPeakHoldTime;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RelativeWBBurstTriggerPeakHoldTime;
                    case 6:
                        return m_ApdParameters.RelativeWBBurstTriggerPeakHoldTime;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The assignment happens only in the matched case, so if the default arm throws,
            // nothing was stored in any object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    case 6:
                        m_ApdParameters.RelativeWBBurstTriggerPeakHoldTime = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// ResolutionBW and ResolutionBWMode answer only when m_selector is 7, the single case
        /// routed to m_PowerParameters. Every other selector, 0 to 6 included, throws from both
        /// getter and setter.
        /// </summary>
        public double ResolutionBW
        {
            get
            {
                // With m_selector 7 the getter returns m_PowerParameters.ResolutionBW. With 4 or 5
                // it still throws, because RBW above, not this property, is the one routed to
                // those two objects.
                switch (m_selector)
                {
                    case 7:
                        return m_PowerParameters.ResolutionBW;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Writing ResolutionBW does not set ResolutionBWMode here. The two are forwarded
            // independently even though both go to m_PowerParameters.
            set
            {
                switch (m_selector)
                {
                    case 7:
                        m_PowerParameters.ResolutionBW = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// ResolutionBWMode carries a PelraRel.Physics.PowerResolutionBandwidthMode and has the
        /// same single-case routing as ResolutionBW.
        /// </summary>
        public PelraRel.Physics.PowerResolutionBandwidthMode ResolutionBWMode
        {
            get
            {
                switch (m_selector)
                {
                    case 7:
                        return m_PowerParameters.ResolutionBWMode;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // When m_selector is 7, the setter forwards the enum unchanged to m_PowerParameters.
            // For any other selector it throws without writing.
            set
            {
                switch (m_selector)
                {
                    case 7:
                        m_PowerParameters.ResolutionBWMode = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// ResourceHandle is routed for all eight selectors, 0 through 7, so only a selector
        /// outside that range reaches the default arm and throws.
        /// </summary>
        public Guid ResourceHandle
        {
            get
            {
                // The Guid comes from the selected object. Guid is a value type, so the caller
                // gets its own copy, and changing that copy cannot alter the contained object.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ResourceHandle;
                    case 1:
                        return m_HardwareFFTParameters.ResourceHandle;
                    case 2:
                        return m_IQPairsStreamParameters.ResourceHandle;
                    case 3:
                        return m_RealTimeSAParameters.ResourceHandle;
                    case 4:
                        return m_EMCTimeDomainParameters.ResourceHandle;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ResourceHandle;
                    case 6:
                        return m_ApdParameters.ResourceHandle;
                    case 7:
                        return m_PowerParameters.ResourceHandle;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Setting the handle under one selector leaves the other seven objects as they were.
            // In this code, reaching another object means changing m_selector and setting the
            // handle again.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ResourceHandle = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ResourceHandle = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ResourceHandle = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ResourceHandle = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ResourceHandle = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ResourceHandle = value;
                        break;
                    case 6:
                        m_ApdParameters.ResourceHandle = value;
                        break;
                    case 7:
                        m_PowerParameters.ResourceHandle = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// ResultsUpdateRate is the only property in this file typed as an array, and the only one
        /// routed solely to m_RealTimeSAParameters.
        /// </summary>
        public double[] ResultsUpdateRate
        {
            get
            {
                switch (m_selector)
                {
                    // ResultsUpdateRate is served only when m_selector is 3. The getter hands back
                    // the array that m_RealTimeSAParameters returns, and the setter passes the caller's array
                    // straight through.
                    case 3:
                        return m_RealTimeSAParameters.ResultsUpdateRate;
                    default:
                        // Every selector other than 3, meaning 0 to 2, 4 to 7 and out-of-range
                        // values, lands here and throws.
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The setter has the same single case 3 as the getter, so the property is writable
            // under exactly the selector where it is readable.
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_RealTimeSAParameters.ResultsUpdateRate = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RFGain, a double, and the five RFPresel_ properties after it all use the 0 to 6 routing.
        /// For m_selector 7 that whole group throws together.
        /// </summary>
        public double RFGain
        {
            get
            {
                // Example: m_selector 6 returns m_ApdParameters.RFGain. m_selector 7 throws, even
                // though ResourceHandle and SecondInputAttenuation do answer for 7.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RFGain;
                    case 1:
                        return m_HardwareFFTParameters.RFGain;
                    case 2:
                        return m_IQPairsStreamParameters.RFGain;
                    case 3:
                        return m_RealTimeSAParameters.RFGain;
                    case 4:
                        return m_EMCTimeDomainParameters.RFGain;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RFGain;
                    case 6:
                        return m_ApdParameters.RFGain;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The gain is stored exactly as given; this forwarding code does no clamping and no
            // unit change.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RFGain = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RFGain = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RFGain = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RFGain = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RFGain = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RFGain = value;
                        break;
                    case 6:
                        m_ApdParameters.RFGain = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RFPresel_BandLock forwards a PelraRel.Physics.RFPresel_BandLockEnum over selectors 0 to
        /// 6.
        /// </summary>
        public PelraRel.Physics.RFPresel_BandLockEnum RFPresel_BandLock
        {
            get
            {
                // The getter returns only the selected object's current setting; it never combines
                // or compares the values held by the other objects.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RFPresel_BandLock;
                    case 1:
                        return m_HardwareFFTParameters.RFPresel_BandLock;
                    case 2:
                        return m_IQPairsStreamParameters.RFPresel_BandLock;
                    case 3:
                        return m_RealTimeSAParameters.RFPresel_BandLock;
                    case 4:
                        return m_EMCTimeDomainParameters.RFPresel_BandLock;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RFPresel_BandLock;
                    case 6:
                        return m_ApdParameters.RFPresel_BandLock;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Only the object chosen by m_selector is written. Band-lock settings can therefore
            // differ between selectors, and a read after a selector change may show a different
            // value.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RFPresel_BandLock = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RFPresel_BandLock = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RFPresel_BandLock = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RFPresel_BandLock = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RFPresel_BandLock = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RFPresel_BandLock = value;
                        break;
                    case 6:
                        m_ApdParameters.RFPresel_BandLock = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RFPresel_CalPath forwards a PelraRel.Physics.RFPresel_CalPathEnum over selectors 0 to 6;
        /// selector 7 throws.
        /// </summary>
        public PelraRel.Physics.RFPresel_CalPathEnum RFPresel_CalPath
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RFPresel_CalPath;
                    case 1:
                        return m_HardwareFFTParameters.RFPresel_CalPath;
                    case 2:
                        return m_IQPairsStreamParameters.RFPresel_CalPath;
                    case 3:
                        return m_RealTimeSAParameters.RFPresel_CalPath;
                    case 4:
                        return m_EMCTimeDomainParameters.RFPresel_CalPath;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RFPresel_CalPath;
                    case 6:
                        return m_ApdParameters.RFPresel_CalPath;
                    default:
                        // Selector 7, negative values and values above 7 reach this arm before any
                        // object is touched.
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The enum value is passed as it is, with no check against its defined members.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RFPresel_CalPath = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RFPresel_CalPath = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RFPresel_CalPath = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RFPresel_CalPath = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RFPresel_CalPath = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RFPresel_CalPath = value;
                        break;
                    case 6:
                        m_ApdParameters.RFPresel_CalPath = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RFPresel_DDSFrequency is a double forwarded over selectors 0 to 6 without conversion, so
        /// the selected object receives the value in the caller's units.
        /// </summary>
        public double RFPresel_DDSFrequency
        {
            get
            {
                // Example: m_selector 2 returns m_IQPairsStreamParameters.RFPresel_DDSFrequency,
                // and m_selector 5 returns m_EMCMonitorSpectrumParameters.RFPresel_DDSFrequency.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RFPresel_DDSFrequency;
                    case 1:
                        return m_HardwareFFTParameters.RFPresel_DDSFrequency;
                    case 2:
                        return m_IQPairsStreamParameters.RFPresel_DDSFrequency;
                    case 3:
                        return m_RealTimeSAParameters.RFPresel_DDSFrequency;
                    case 4:
                        return m_EMCTimeDomainParameters.RFPresel_DDSFrequency;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RFPresel_DDSFrequency;
                    case 6:
                        return m_ApdParameters.RFPresel_DDSFrequency;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // This setter and the RFPresel_FilterTuningFrequency setter are independent; writing
            // one frequency here does not change the other.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RFPresel_DDSFrequency = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RFPresel_DDSFrequency = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RFPresel_DDSFrequency = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RFPresel_DDSFrequency = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RFPresel_DDSFrequency = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RFPresel_DDSFrequency = value;
                        break;
                    case 6:
                        m_ApdParameters.RFPresel_DDSFrequency = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Forwards a value of the enum PelraRel.Physics.RFPresel_Filter_Selection, which has the
        /// same name as this property, over selectors 0 to 6.
        /// </summary>
        public PelraRel.Physics.RFPresel_Filter_Selection RFPresel_Filter_Selection
        {
            get
            {
                // The getter returns the filter choice of the selected object only.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RFPresel_Filter_Selection;
                    case 1:
                        return m_HardwareFFTParameters.RFPresel_Filter_Selection;
                    case 2:
                        return m_IQPairsStreamParameters.RFPresel_Filter_Selection;
                    case 3:
                        return m_RealTimeSAParameters.RFPresel_Filter_Selection;
                    case 4:
                        return m_EMCTimeDomainParameters.RFPresel_Filter_Selection;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RFPresel_Filter_Selection;
                    case 6:
                        return m_ApdParameters.RFPresel_Filter_Selection;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Setting the filter here does not change RFPresel_FilterTuningFrequency. A caller
            // that needs both must set both, under the same m_selector, to reach the same object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RFPresel_Filter_Selection = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RFPresel_Filter_Selection = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RFPresel_Filter_Selection = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RFPresel_Filter_Selection = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RFPresel_Filter_Selection = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RFPresel_Filter_Selection = value;
                        break;
                    case 6:
                        m_ApdParameters.RFPresel_Filter_Selection = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// RFPresel_FilterTuningFrequency is a double forwarded over selectors 0 to 6; selector 7
        /// throws.
        /// </summary>
        public double RFPresel_FilterTuningFrequency
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.RFPresel_FilterTuningFrequency;
                    case 1:
                        return m_HardwareFFTParameters.RFPresel_FilterTuningFrequency;
                    case 2:
                        return m_IQPairsStreamParameters.RFPresel_FilterTuningFrequency;
                    case 3:
                        return m_RealTimeSAParameters.RFPresel_FilterTuningFrequency;
                    case 4:
                        return m_EMCTimeDomainParameters.RFPresel_FilterTuningFrequency;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.RFPresel_FilterTuningFrequency;
                    case 6:
                        return m_ApdParameters.RFPresel_FilterTuningFrequency;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The value is passed through without conversion, and a value set under one selector
            // is not written to any other selector's object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.RFPresel_FilterTuningFrequency = value;
                        break;
                    case 6:
                        m_ApdParameters.RFPresel_FilterTuningFrequency = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SampleRate answers only for m_selector 6, which routes to m_ApdParameters. It is the
        /// only property here with case 6 alone, while SampleTime below is routed for 0 through 6.
        /// </summary>
        public double SampleRate
        {
            get
            {
                // Example: m_selector 6 returns m_ApdParameters.SampleRate. m_selector 0 throws,
                // even though SampleTime answers for 0.
                switch (m_selector)
                {
                    case 6:
                        return m_ApdParameters.SampleRate;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Writing SampleRate does not update SampleTime here; this code enforces no relation
            // between rate and time.
            set
            {
                switch (m_selector)
                {
                    case 6:
                        m_ApdParameters.SampleRate = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SampleTime is a double forwarded over selectors 0 to 6; selector 7 throws.
        /// </summary>
        public double SampleTime
        {
            get
            {
                // The getter returns the selected object's value at call time, with no caching on
                // this class.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SampleTime;
                    case 1:
                        return m_HardwareFFTParameters.SampleTime;
                    case 2:
                        return m_IQPairsStreamParameters.SampleTime;
                    case 3:
                        return m_RealTimeSAParameters.SampleTime;
                    case 4:
                        return m_EMCTimeDomainParameters.SampleTime;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SampleTime;
                    case 6:
                        return m_ApdParameters.SampleTime;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // No conversion between SampleTime and SampleRate happens on write; each property is
            // forwarded on its own.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SampleTime = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SampleTime = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SampleTime = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SampleTime = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SampleTime = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SampleTime = value;
                        break;
                    case 6:
                        m_ApdParameters.SampleTime = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SecondInputAttenuation is routed for all eight selectors, 0 through 7, unlike RFGain,
        /// which stops at 6.
        /// </summary>
        public double SecondInputAttenuation
        {
            get
            {
                // Case 7 reads m_PowerParameters.SecondInputAttenuation, so this value stays
                // available when selector 7 is active, even though the gain and RFPresel_
                // properties throw there.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SecondInputAttenuation;
                    case 1:
                        return m_HardwareFFTParameters.SecondInputAttenuation;
                    case 2:
                        return m_IQPairsStreamParameters.SecondInputAttenuation;
                    case 3:
                        return m_RealTimeSAParameters.SecondInputAttenuation;
                    case 4:
                        return m_EMCTimeDomainParameters.SecondInputAttenuation;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SecondInputAttenuation;
                    case 6:
                        return m_ApdParameters.SecondInputAttenuation;
                    case 7:
                        return m_PowerParameters.SecondInputAttenuation;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The value is stored as given in the selected object only; the attenuation held by
            // the other seven objects is unchanged.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SecondInputAttenuation = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SecondInputAttenuation = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SecondInputAttenuation = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SecondInputAttenuation = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SecondInputAttenuation = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SecondInputAttenuation = value;
                        break;
                    case 6:
                        m_ApdParameters.SecondInputAttenuation = value;
                        break;
                    case 7:
                        m_PowerParameters.SecondInputAttenuation = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SegmentCount starts a group of eight properties that are all routed for selectors 0
        /// through 7: SegmentCount, SegmentedCapture, SegmentLength, SegmentLengthPoints, and the
        /// pre-trigger and post-trigger values with their point counts.
        /// </summary>
        public int SegmentCount
        {
            get
            {
                // The selected object's int is returned unchanged. Zero and negative counts are
                // not filtered here.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SegmentCount;
                    case 1:
                        return m_HardwareFFTParameters.SegmentCount;
                    case 2:
                        return m_IQPairsStreamParameters.SegmentCount;
                    case 3:
                        return m_RealTimeSAParameters.SegmentCount;
                    case 4:
                        return m_EMCTimeDomainParameters.SegmentCount;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SegmentCount;
                    case 6:
                        return m_ApdParameters.SegmentCount;
                    case 7:
                        return m_PowerParameters.SegmentCount;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Setting SegmentCount does not turn SegmentedCapture on or off; this code writes the
            // count and the flag independently.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SegmentCount = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SegmentCount = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SegmentCount = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SegmentCount = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SegmentCount = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SegmentCount = value;
                        break;
                    case 6:
                        m_ApdParameters.SegmentCount = value;
                        break;
                    case 7:
                        m_PowerParameters.SegmentCount = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SegmentedCapture is a bool forwarded over selectors 0 to 7; with selector 7 it reads and
        /// writes m_PowerParameters.
        /// </summary>
        public bool SegmentedCapture
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SegmentedCapture;
                    case 1:
                        return m_HardwareFFTParameters.SegmentedCapture;
                    case 2:
                        return m_IQPairsStreamParameters.SegmentedCapture;
                    case 3:
                        return m_RealTimeSAParameters.SegmentedCapture;
                    case 4:
                        return m_EMCTimeDomainParameters.SegmentedCapture;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SegmentedCapture;
                    case 6:
                        return m_ApdParameters.SegmentedCapture;
                    case 7:
                        return m_PowerParameters.SegmentedCapture;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Changing the flag changes no segment length or trigger value here; those keep
            // whatever was last set on the selected object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SegmentedCapture = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SegmentedCapture = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SegmentedCapture = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SegmentedCapture = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SegmentedCapture = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SegmentedCapture = value;
                        break;
                    case 6:
                        m_ApdParameters.SegmentedCapture = value;
                        break;
                    case 7:
                        m_PowerParameters.SegmentedCapture = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SegmentLength is a double, and SegmentLengthPoints right after it is an int. This code
        /// forwards them separately and converts between neither, so it does not keep them
        /// consistent.
        /// </summary>
        public double SegmentLength
        {
            get
            {
                // Example: m_selector 7 returns m_PowerParameters.SegmentLength, while m_selector
                // 3 returns m_RealTimeSAParameters.SegmentLength.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SegmentLength;
                    case 1:
                        return m_HardwareFFTParameters.SegmentLength;
                    case 2:
                        return m_IQPairsStreamParameters.SegmentLength;
                    case 3:
                        return m_RealTimeSAParameters.SegmentLength;
                    case 4:
                        return m_EMCTimeDomainParameters.SegmentLength;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SegmentLength;
                    case 6:
                        return m_ApdParameters.SegmentLength;
                    case 7:
                        return m_PowerParameters.SegmentLength;
                    default:
                        // Only a selector below 0 or above 7 can reach this arm, since all eight
                        // values in that range have a case.
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Writing a length leaves SegmentLengthPoints at its previous value as far as this
            // code is concerned.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SegmentLength = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SegmentLength = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SegmentLength = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SegmentLength = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SegmentLength = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SegmentLength = value;
                        break;
                    case 6:
                        m_ApdParameters.SegmentLength = value;
                        break;
                    case 7:
                        m_PowerParameters.SegmentLength = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SegmentLengthPoints forwards an int over selectors 0 to 7.
        /// </summary>
        public int SegmentLengthPoints
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SegmentLengthPoints;
                    case 1:
                        return m_HardwareFFTParameters.SegmentLengthPoints;
                    case 2:
                        return m_IQPairsStreamParameters.SegmentLengthPoints;
                    case 3:
                        return m_RealTimeSAParameters.SegmentLengthPoints;
                    case 4:
                        return m_EMCTimeDomainParameters.SegmentLengthPoints;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SegmentLengthPoints;
                    case 6:
                        return m_ApdParameters.SegmentLengthPoints;
                    case 7:
                        return m_PowerParameters.SegmentLengthPoints;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The int is passed as given. Nothing here checks that it matches SegmentLength or the
            // sum of the pre-trigger and post-trigger point counts.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SegmentLengthPoints = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SegmentLengthPoints = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SegmentLengthPoints = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SegmentLengthPoints = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SegmentLengthPoints = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SegmentLengthPoints = value;
                        break;
                    case 6:
                        m_ApdParameters.SegmentLengthPoints = value;
                        break;
                    case 7:
                        m_PowerParameters.SegmentLengthPoints = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SegmentPostTrigger is a double, paired by name with the int SegmentPostTriggerPoints.
        /// Both are routed for selectors 0 through 7 and forwarded independently.
        /// </summary>
        public double SegmentPostTrigger
        {
            get
            {
                // The getter reads the post-trigger value of the selected object only.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SegmentPostTrigger;
                    case 1:
                        return m_HardwareFFTParameters.SegmentPostTrigger;
                    case 2:
                        return m_IQPairsStreamParameters.SegmentPostTrigger;
                    case 3:
                        return m_RealTimeSAParameters.SegmentPostTrigger;
                    case 4:
                        return m_EMCTimeDomainParameters.SegmentPostTrigger;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SegmentPostTrigger;
                    case 6:
                        return m_ApdParameters.SegmentPostTrigger;
                    case 7:
                        return m_PowerParameters.SegmentPostTrigger;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Nothing here checks that the pre-trigger and post-trigger amounts fit within
            // SegmentLength; the value goes straight to the selected object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SegmentPostTrigger = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SegmentPostTrigger = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SegmentPostTrigger = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SegmentPostTrigger = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SegmentPostTrigger = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SegmentPostTrigger = value;
                        break;
                    case 6:
                        m_ApdParameters.SegmentPostTrigger = value;
                        break;
                    case 7:
                        m_PowerParameters.SegmentPostTrigger = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SegmentPostTriggerPoints forwards an int over selectors 0 to 7.
        /// </summary>
        public int SegmentPostTriggerPoints
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SegmentPostTriggerPoints;
                    case 1:
                        return m_HardwareFFTParameters.SegmentPostTriggerPoints;
                    case 2:
                        return m_IQPairsStreamParameters.SegmentPostTriggerPoints;
                    case 3:
                        return m_RealTimeSAParameters.SegmentPostTriggerPoints;
                    case 4:
                        return m_EMCTimeDomainParameters.SegmentPostTriggerPoints;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SegmentPostTriggerPoints;
                    case 6:
                        return m_ApdParameters.SegmentPostTriggerPoints;
                    case 7:
                        return m_PowerParameters.SegmentPostTriggerPoints;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // Setting the point count does not update SegmentPostTrigger here.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SegmentPostTriggerPoints = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SegmentPostTriggerPoints = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SegmentPostTriggerPoints = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SegmentPostTriggerPoints = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SegmentPostTriggerPoints = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SegmentPostTriggerPoints = value;
                        break;
                    case 6:
                        m_ApdParameters.SegmentPostTriggerPoints = value;
                        break;
                    case 7:
                        m_PowerParameters.SegmentPostTriggerPoints = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SegmentPreTrigger is a double routed for selectors 0 through 7. It is paired by name
        /// with SegmentPostTrigger above and with SegmentPreTriggerPoints below.
        /// </summary>
        public double SegmentPreTrigger
        {
            get
            {
                // The getter reads the selected object's value at call time.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SegmentPreTrigger;
                    case 1:
                        return m_HardwareFFTParameters.SegmentPreTrigger;
                    case 2:
                        return m_IQPairsStreamParameters.SegmentPreTrigger;
                    case 3:
                        return m_RealTimeSAParameters.SegmentPreTrigger;
                    case 4:
                        return m_EMCTimeDomainParameters.SegmentPreTrigger;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SegmentPreTrigger;
                    case 6:
                        return m_ApdParameters.SegmentPreTrigger;
                    case 7:
                        return m_PowerParameters.SegmentPreTrigger;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // The value is written to the selected object only; SegmentPreTriggerPoints keeps its
            // previous value.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SegmentPreTrigger = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SegmentPreTrigger = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SegmentPreTrigger = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SegmentPreTrigger = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SegmentPreTrigger = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SegmentPreTrigger = value;
                        break;
                    case 6:
                        m_ApdParameters.SegmentPreTrigger = value;
                        break;
                    case 7:
                        m_PowerParameters.SegmentPreTrigger = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// SegmentPreTriggerPoints, the last property in this file, forwards an int over selectors
        /// 0 to 7.
        /// </summary>
        public int SegmentPreTriggerPoints
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.SegmentPreTriggerPoints;
                    case 1:
                        return m_HardwareFFTParameters.SegmentPreTriggerPoints;
                    case 2:
                        return m_IQPairsStreamParameters.SegmentPreTriggerPoints;
                    case 3:
                        return m_RealTimeSAParameters.SegmentPreTriggerPoints;
                    case 4:
                        return m_EMCTimeDomainParameters.SegmentPreTriggerPoints;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.SegmentPreTriggerPoints;
                    case 6:
                        return m_ApdParameters.SegmentPreTriggerPoints;
                    case 7:
                        return m_PowerParameters.SegmentPreTriggerPoints;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
            // As with every setter in this file, the value reaches exactly one contained object,
            // or none when the selector is outside 0 to 7, because the default arm throws before
            // any write.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.SegmentPreTriggerPoints = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.SegmentPreTriggerPoints = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.SegmentPreTriggerPoints = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.SegmentPreTriggerPoints = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.SegmentPreTriggerPoints = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.SegmentPreTriggerPoints = value;
                        break;
                    case 6:
                        m_ApdParameters.SegmentPreTriggerPoints = value;
                        break;
                    case 7:
                        m_PowerParameters.SegmentPreTriggerPoints = value;
                        break;
                    default:
                        throw new System.InvalidOperationException("Contained type does not implement");
                }
            }
        }
    }
}
