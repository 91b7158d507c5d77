/*
 * Presents one fixed-tuned capture configuration through a single set of properties, whatever kind
 * of capture parameters it wraps. A constructor receives one of eight parameter objects, stores it
 * in the matching field and records a kind number in m_selector, and nothing later changes either
 * of them. Every property getter and setter then switches on that number and forwards the read or
 * write to the stored object, so data goes straight through and nothing is cached here. A kind
 * with no case for a property lands in the default branch and gets InvalidOperationException,
 * which is how callers learn that a setting does not apply to what they hold.
 */
using System;
using System.Xml.Serialization;

using PelraRel;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.RealTimeSA;

using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.Apd;
using PelraRel.SAPhysics.Power;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    /// <summary>
    /// Summary description for FixedTunedAcquisitionParameters.
    /// </summary>
    public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface, Physics.IPhysicsParameters4, Physics.IPhysicsParameters3, Physics.IPhysicsParameters2, Physics.IPhysicsParameters, ICloneable
    {
        /// <summary>
        /// Exactly one of these eight fields is set, by the constructor that takes its type. The
        /// others stay null for the life of the object.
        /// </summary>
        private IQPairsParameters m_IQPairsParameters;
        private HardwareFFTParameters m_HardwareFFTParameters;
        private IQPairsStreamParameters m_IQPairsStreamParameters;
        private RealTimeSAParameters m_RealTimeSAParameters;
        private EMCTimeDomainParameters m_EMCTimeDomainParameters;
        private EMCMonitorSpectrumParameters m_EMCMonitorSpectrumParameters;
        private ApdParameters m_ApdParameters;
        private PowerParameters m_PowerParameters;

        /// <summary>
        /// Says which field is live. 0 to 7 match the constructors below, in field order, and every
        /// property switches on it. 0 means m_IQPairsParameters, and so on up to 7 for m_PowerParameters. -1 means nothing is
        /// held. Any new capture kind needs its own number here, a constructor that sets it, and a
        /// case in each property it supports.
        /// </summary>
        private int m_selector;

        /// <summary>
        /// Leaves the selector at -1, so every property on this object throws
        /// InvalidOperationException, because no case matches. Nothing in this class sets the
        /// selector or a field after construction.
        /// </summary>
        public FixedTunedAcquisitionParameters()
        {
            // -1 matches no case in any switch, so each access falls through to the default throw
            // instead of reading a null field.
            m_selector = -1;
        }
        
        /// <summary>
        /// Stores pIn and sets the selector to 0. pIn is not checked. If it is null, the selector
        /// still says kind 0, so a supported property fails with NullReferenceException rather than
        /// the InvalidOperationException for an unsupported one. The same holds for every typed
        /// constructor below.
        /// </summary>
        public FixedTunedAcquisitionParameters(IQPairsParameters pIn)
        {
            // Only this field is assigned, so the other seven keep their default null. Properties
            // read only the field that their selector case names, so those nulls are never
            // dereferenced while the selector stays 0.
            m_IQPairsParameters = pIn;
            // Must stay paired with m_IQPairsParameters. A mismatched number would make every case 0 read a null
            // field.
            m_selector = 0;
        }
        
        /// <summary>
        /// Kind 1. Traced: built from HardwareFFTParameters, AcquisitionTime reaches case 1 and
        /// returns m_HardwareFFTParameters.AcquisitionTime. ActiveResults, AvailableIFBW and
        /// BlockSize have no case 1 and throw InvalidOperationException. Of the 29 properties in
        /// this file, this kind works with 20: the sixteen open to kinds 0 to 6 and the four open
        /// to every kind.
        /// </summary>
        public FixedTunedAcquisitionParameters(HardwareFFTParameters pIn)
        {
            m_HardwareFFTParameters = pIn;
            m_selector = 1;
        }
        
        /// <summary>
        /// Kind 2 supports the same 20 properties as kinds 0 and 1 and none of the kind-specific
        /// ones. A call such as AmptdBinRes or AmplitudeScale on it therefore throws.
        /// </summary>
        public FixedTunedAcquisitionParameters(IQPairsStreamParameters pIn)
        {
            m_IQPairsStreamParameters = pIn;
            m_selector = 2;
        }
        
        /// <summary>
        /// Kind 3 has the widest reach, together with kind 6: 24 of the 29 properties. Besides the
        /// twenty that kinds 0 to 6 all share, it alone answers ActiveResults, AmplitudeOffset,
        /// AmplitudeScale and AuxiliaryRealTimeSA. It still throws for AvailableIFBW and for the
        /// four settings kept for kind 6.
        /// </summary>
        public FixedTunedAcquisitionParameters(RealTimeSAParameters pIn)
        {
            m_RealTimeSAParameters = pIn;
            m_selector = 3;
        }
        
        /// <summary>
        /// Kind 4. Apart from the twenty settings common to kinds 0 to 6, it supports
        /// AvailableIFBW, which it shares only with kind 5. That gives it 21 working properties.
        /// </summary>
        public FixedTunedAcquisitionParameters(EMCTimeDomainParameters pIn)
        {
            m_EMCTimeDomainParameters = pIn;
            m_selector = 4;
        }
        
        /// <summary>
        /// Kind 5 matches kind 4 property for property: the same 21 settings, AvailableIFBW
        /// included. In AvailableIFBW it is the second case and reads
        /// m_EMCMonitorSpectrumParameters.
        /// </summary>
        public FixedTunedAcquisitionParameters(EMCMonitorSpectrumParameters pIn)
        {
            m_EMCMonitorSpectrumParameters = pIn;
            m_selector = 5;
        }
        
        /// <summary>
        /// Kind 6 also reaches 24 of the 29 properties. These are the twenty common ones plus
        /// AmptdBinRes, BlockSize, BlocksPerCapture and CenterAmptd, which no other kind answers.
        /// </summary>
        public FixedTunedAcquisitionParameters(ApdParameters pIn)
        {
            m_ApdParameters = pIn;
            m_selector = 6;
        }
        
        /// <summary>
        /// The Power kind supports only AcquisitionTime, ArbIFOutFreq, AuxIFOutType and
        /// CenterFrequency in this file. Every other shared setting throws
        /// InvalidOperationException when this constructor was used.
        /// </summary>
        public FixedTunedAcquisitionParameters(PowerParameters pIn)
        {
            // Kind 7 answers 4 of the 29 properties, while every other kind answers at least 20.
            // Code that treats all kinds alike therefore fails here first. Example:
            // AccumulationCount on a Power object throws InvalidOperationException, while
            // AcquisitionTime on the same object returns a value.
            m_PowerParameters = pIn;
            // Kind 7 is left out of most switches below. Only the four properties that list case 7
            // work for it.
            m_selector = 7;
        }

        #region IFixedTunedAcquisitionInterface Members

        /// <summary>
        /// Forwards to the held kind. Kinds 0 to 6 support this setting. Kind 7, and an object from
        /// the parameterless constructor, throw InvalidOperationException from both get and set.
        /// </summary>
        public int AccumulationCount
        {
            // Each case returns directly, so no break is needed, and the only other way out is the
            // default throw. The value comes fresh from the held object on every read, because
            // this class stores no setting values of its own.
            get
            {
                // Any selector other than 0 to 6 falls to the default, including 7, -1 and any
                // other number. If the field for a matching case is null, the read fails with
                // NullReferenceException on that case line instead.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AccumulationCount;
                    case 1: return m_HardwareFFTParameters.AccumulationCount;
                    case 2: return m_IQPairsStreamParameters.AccumulationCount;
                    case 3: return m_RealTimeSAParameters.AccumulationCount;
                    case 4: return m_EMCTimeDomainParameters.AccumulationCount;
                    case 5: return m_EMCMonitorSpectrumParameters.AccumulationCount;
                    case 6: return m_ApdParameters.AccumulationCount;
                    default:
                        // The message text is the same in every property of this class, so only
                        // the stack trace tells a caller which setting was refused.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // The cases here must match the getter's, so that every readable kind is also writable
            // and the reverse.
            set
            {
                // A write for kinds 0 to 6 goes straight to the held object. No range or sign
                // check is made here, so a zero or negative count reaches it unchanged.
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AccumulationCount = value;
                    break;
                case 1: m_HardwareFFTParameters.AccumulationCount = value;
                    break;
                case 2: m_IQPairsStreamParameters.AccumulationCount = value;
                    break;
                case 3: m_RealTimeSAParameters.AccumulationCount = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AccumulationCount = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AccumulationCount = value;
                    break;
                case 6: m_ApdParameters.AccumulationCount = value;
                    break;
                    // Reached for kind 7 and for -1. The value is not stored anywhere.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public Physics.AccumulationModeEnum AccumulationMode
        {
            // The enum value is returned as the held kind stores it. This class does not map
            // between kinds, so each kind keeps its own AccumulationModeEnum value.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AccumulationMode;
                    case 1: return m_HardwareFFTParameters.AccumulationMode;
                    case 2: return m_IQPairsStreamParameters.AccumulationMode;
                    case 3: return m_RealTimeSAParameters.AccumulationMode;
                    case 4: return m_EMCTimeDomainParameters.AccumulationMode;
                    case 5: return m_EMCMonitorSpectrumParameters.AccumulationMode;
                    case 6: return m_ApdParameters.AccumulationMode;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // C# allows any integer to be cast to an enum type. This setter passes such a value on
            // without checking that it names a defined member.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AccumulationMode = value;
                    break;
                case 1: m_HardwareFFTParameters.AccumulationMode = value;
                    break;
                case 2: m_IQPairsStreamParameters.AccumulationMode = value;
                    break;
                case 3: m_RealTimeSAParameters.AccumulationMode = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AccumulationMode = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AccumulationMode = value;
                    break;
                case 6: m_ApdParameters.AccumulationMode = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public int AccumulationPeriod
        {
            // This follows the same 0 to 6 pattern as AccumulationCount but is a separate switch.
            // Supporting a new kind therefore means adding it to both accessors of this property
            // as well.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AccumulationPeriod;
                    case 1: return m_HardwareFFTParameters.AccumulationPeriod;
                    case 2: return m_IQPairsStreamParameters.AccumulationPeriod;
                    case 3: return m_RealTimeSAParameters.AccumulationPeriod;
                    case 4: return m_EMCTimeDomainParameters.AccumulationPeriod;
                    case 5: return m_EMCMonitorSpectrumParameters.AccumulationPeriod;
                    case 6: return m_ApdParameters.AccumulationPeriod;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // The int is forwarded unchanged, with no unit conversion or bounds check at this
            // layer.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AccumulationPeriod = value;
                    break;
                case 1: m_HardwareFFTParameters.AccumulationPeriod = value;
                    break;
                case 2: m_IQPairsStreamParameters.AccumulationPeriod = value;
                    break;
                case 3: m_RealTimeSAParameters.AccumulationPeriod = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AccumulationPeriod = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AccumulationPeriod = value;
                    break;
                case 6: m_ApdParameters.AccumulationPeriod = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw. The 32-bit and 64-bit point
        /// counts are forwarded as separate properties. This class does not convert one into the
        /// other, so the held kind decides how they relate.
        /// </summary>
        public int AcquisitionPoints
        {
            // Example: with kind 4 held, this returns m_EMCTimeDomainParameters.AcquisitionPoints.
            // With kind 7 held, it throws before any field is read.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AcquisitionPoints;
                    case 1: return m_HardwareFFTParameters.AcquisitionPoints;
                    case 2: return m_IQPairsStreamParameters.AcquisitionPoints;
                    case 3: return m_RealTimeSAParameters.AcquisitionPoints;
                    case 4: return m_EMCTimeDomainParameters.AcquisitionPoints;
                    case 5: return m_EMCMonitorSpectrumParameters.AcquisitionPoints;
                    case 6: return m_ApdParameters.AcquisitionPoints;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // A write to this and a write to AcquisitionPoints64 reach the held kind in the order
            // the caller makes them. This class adds no ordering of its own.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AcquisitionPoints = value;
                    break;
                case 1: m_HardwareFFTParameters.AcquisitionPoints = value;
                    break;
                case 2: m_IQPairsStreamParameters.AcquisitionPoints = value;
                    break;
                case 3: m_RealTimeSAParameters.AcquisitionPoints = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AcquisitionPoints = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AcquisitionPoints = value;
                    break;
                case 6: m_ApdParameters.AcquisitionPoints = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Same kinds as AcquisitionPoints, 0 to 6. It is forwarded independently of the 32-bit
        /// count.
        /// </summary>
        public long AcquisitionPoints64
        {
            // The 64-bit count follows the same seven-case pattern. The long is returned as is,
            // with no narrowing to int here.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AcquisitionPoints64;
                    case 1: return m_HardwareFFTParameters.AcquisitionPoints64;
                    case 2: return m_IQPairsStreamParameters.AcquisitionPoints64;
                    case 3: return m_RealTimeSAParameters.AcquisitionPoints64;
                    case 4: return m_EMCTimeDomainParameters.AcquisitionPoints64;
                    case 5: return m_EMCMonitorSpectrumParameters.AcquisitionPoints64;
                    case 6: return m_ApdParameters.AcquisitionPoints64;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Values above int.MaxValue pass through this setter untouched. Nothing here narrows
            // them or compares them with AcquisitionPoints.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AcquisitionPoints64 = value;
                    break;
                case 1: m_HardwareFFTParameters.AcquisitionPoints64 = value;
                    break;
                case 2: m_IQPairsStreamParameters.AcquisitionPoints64 = value;
                    break;
                case 3: m_RealTimeSAParameters.AcquisitionPoints64 = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AcquisitionPoints64 = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AcquisitionPoints64 = value;
                    break;
                case 6: m_ApdParameters.AcquisitionPoints64 = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// One of four settings that every kind, 0 to 7, supports. Only -1 throws.
        /// </summary>
        public double AcquisitionTime
        {
            // Trace for kind 7: the selector matches case 7, and the getter returns
            // m_PowerParameters.AcquisitionTime as a double. For -1 no case matches, and the
            // default throws.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AcquisitionTime;
                    case 1: return m_HardwareFFTParameters.AcquisitionTime;
                    case 2: return m_IQPairsStreamParameters.AcquisitionTime;
                    case 3: return m_RealTimeSAParameters.AcquisitionTime;
                    case 4: return m_EMCTimeDomainParameters.AcquisitionTime;
                    case 5: return m_EMCMonitorSpectrumParameters.AcquisitionTime;
                    case 6: return m_ApdParameters.AcquisitionTime;
                    // Power is included here, unlike in most properties.
                    case 7: return m_PowerParameters.AcquisitionTime;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Case 7 here mirrors the getter's case 7. That keeps AcquisitionTime both readable
            // and writable for Power objects.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AcquisitionTime = value;
                    break;
                case 1: m_HardwareFFTParameters.AcquisitionTime = value;
                    break;
                case 2: m_IQPairsStreamParameters.AcquisitionTime = value;
                    break;
                case 3: m_RealTimeSAParameters.AcquisitionTime = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AcquisitionTime = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AcquisitionTime = value;
                    break;
                case 6: m_ApdParameters.AcquisitionTime = value;
                    break;
                case 7: m_PowerParameters.AcquisitionTime = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only the real-time kind, 3, supports this setting. Every other kind throws
        /// InvalidOperationException.
        /// </summary>
        public ActiveResults ActiveResults
        {
            // Only case 3 exists, so for kind 0, for example, the switch goes straight to the
            // default and throws. m_RealTimeSAParameters is read only when the selector is 3, so
            // its null in the other kinds is never dereferenced.
            get
            {
                switch (m_selector)
                {
                    case 3: return m_RealTimeSAParameters.ActiveResults;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // The assignment is reached only for kind 3. Any other kind throws before the value is
            // stored anywhere.
            set
            {
                switch (m_selector)
                {
                case 3: m_RealTimeSAParameters.ActiveResults = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public bool ADCDirect
        {
            // The bool comes from the held kind unchanged. A false result means the held kind
            // reported false, never that the kind lacks the setting, because a kind that lacks it
            // throws instead.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ADCDirect;
                    case 1: return m_HardwareFFTParameters.ADCDirect;
                    case 2: return m_IQPairsStreamParameters.ADCDirect;
                    case 3: return m_RealTimeSAParameters.ADCDirect;
                    case 4: return m_EMCTimeDomainParameters.ADCDirect;
                    case 5: return m_EMCMonitorSpectrumParameters.ADCDirect;
                    case 6: return m_ApdParameters.ADCDirect;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // For kinds 0 to 6 the flag is written to exactly one field, the one named by the
            // selector. The other seven fields are not touched.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.ADCDirect = value;
                    break;
                case 1: m_HardwareFFTParameters.ADCDirect = value;
                    break;
                case 2: m_IQPairsStreamParameters.ADCDirect = value;
                    break;
                case 3: m_RealTimeSAParameters.ADCDirect = value;
                    break;
                case 4: m_EMCTimeDomainParameters.ADCDirect = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.ADCDirect = value;
                    break;
                case 6: m_ApdParameters.ADCDirect = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public Physics.ADCDitherMode ADCDither
        {
            // Like the other Physics enums here, ADCDitherMode is forwarded with no translation,
            // so kinds 0 to 6 all take and return the same enum type.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ADCDither;
                    case 1: return m_HardwareFFTParameters.ADCDither;
                    case 2: return m_IQPairsStreamParameters.ADCDither;
                    case 3: return m_RealTimeSAParameters.ADCDither;
                    case 4: return m_EMCTimeDomainParameters.ADCDither;
                    case 5: return m_EMCMonitorSpectrumParameters.ADCDither;
                    case 6: return m_ApdParameters.ADCDither;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.ADCDither = value;
                    break;
                case 1: m_HardwareFFTParameters.ADCDither = value;
                    break;
                case 2: m_IQPairsStreamParameters.ADCDither = value;
                    break;
                case 3: m_RealTimeSAParameters.ADCDither = value;
                    break;
                case 4: m_EMCTimeDomainParameters.ADCDither = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.ADCDither = value;
                    break;
                case 6: m_ApdParameters.ADCDither = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only kind 3 supports this setting. Every other kind throws.
        /// </summary>
        public double AmplitudeOffset
        {
            // This throws for every kind except 3, including kinds 4 and 5, which do support
            // AvailableIFBW. No other held type gives access to this value.
            get
            {
                switch (m_selector)
                {
                    case 3: return m_RealTimeSAParameters.AmplitudeOffset;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 3: m_RealTimeSAParameters.AmplitudeOffset = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only kind 3 supports this setting. Every other kind throws.
        /// </summary>
        public double AmplitudeScale
        {
            // This is read and written through the same single case as AmplitudeOffset. The two
            // values are forwarded independently, and this class does not combine them.
            get
            {
                switch (m_selector)
                {
                    case 3: return m_RealTimeSAParameters.AmplitudeScale;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 3: m_RealTimeSAParameters.AmplitudeScale = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only the Apd kind, 6, supports this setting. Every other kind throws.
        /// </summary>
        public double AmptdBinRes
        {
            // A kind 3 object throws here even though kind 3 supports four settings of its own.
            // The kind-specific sets for kinds 3 and 6 share no property.
            get
            {
                switch (m_selector)
                {
                    case 6: return m_ApdParameters.AmptdBinRes;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 6: m_ApdParameters.AmptdBinRes = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Every kind, 0 to 7, supports this setting. Only -1 throws.
        /// </summary>
        public double ArbIFOutFreq
        {
            // Trace for kind 2: the switch picks case 2 and returns
            // m_IQPairsStreamParameters.ArbIFOutFreq. No frequency is converted or clamped on the
            // way.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ArbIFOutFreq;
                    case 1: return m_HardwareFFTParameters.ArbIFOutFreq;
                    case 2: return m_IQPairsStreamParameters.ArbIFOutFreq;
                    case 3: return m_RealTimeSAParameters.ArbIFOutFreq;
                    case 4: return m_EMCTimeDomainParameters.ArbIFOutFreq;
                    case 5: return m_EMCMonitorSpectrumParameters.ArbIFOutFreq;
                    case 6: return m_ApdParameters.ArbIFOutFreq;
                    case 7: return m_PowerParameters.ArbIFOutFreq;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Writes for kind 7 land on m_PowerParameters through case 7. Every numbered kind has
            // a case here, so of the objects whose selector was set by a constructor, only one
            // built with no argument gets InvalidOperationException.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.ArbIFOutFreq = value;
                    break;
                case 1: m_HardwareFFTParameters.ArbIFOutFreq = value;
                    break;
                case 2: m_IQPairsStreamParameters.ArbIFOutFreq = value;
                    break;
                case 3: m_RealTimeSAParameters.ArbIFOutFreq = value;
                    break;
                case 4: m_EMCTimeDomainParameters.ArbIFOutFreq = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.ArbIFOutFreq = value;
                    break;
                case 6: m_ApdParameters.ArbIFOutFreq = value;
                    break;
                case 7: m_PowerParameters.ArbIFOutFreq = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public bool ArbitrarySampleRate
        {
            // This getter covers kinds 0 to 6. As with ADCDirect, a false result is the held
            // kind's own value, because unsupported kinds throw rather than report false.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ArbitrarySampleRate;
                    case 1: return m_HardwareFFTParameters.ArbitrarySampleRate;
                    case 2: return m_IQPairsStreamParameters.ArbitrarySampleRate;
                    case 3: return m_RealTimeSAParameters.ArbitrarySampleRate;
                    case 4: return m_EMCTimeDomainParameters.ArbitrarySampleRate;
                    case 5: return m_EMCMonitorSpectrumParameters.ArbitrarySampleRate;
                    case 6: return m_ApdParameters.ArbitrarySampleRate;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.ArbitrarySampleRate = value;
                    break;
                case 1: m_HardwareFFTParameters.ArbitrarySampleRate = value;
                    break;
                case 2: m_IQPairsStreamParameters.ArbitrarySampleRate = value;
                    break;
                case 3: m_RealTimeSAParameters.ArbitrarySampleRate = value;
                    break;
                case 4: m_EMCTimeDomainParameters.ArbitrarySampleRate = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.ArbitrarySampleRate = value;
                    break;
                case 6: m_ApdParameters.ArbitrarySampleRate = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public bool AutoAttenuator
        {
            // The held kind's flag is returned for kinds 0 to 6. With kind 7 the call throws, so
            // reading false here never stands for a Power object.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AutoAttenuator;
                    case 1: return m_HardwareFFTParameters.AutoAttenuator;
                    case 2: return m_IQPairsStreamParameters.AutoAttenuator;
                    case 3: return m_RealTimeSAParameters.AutoAttenuator;
                    case 4: return m_EMCTimeDomainParameters.AutoAttenuator;
                    case 5: return m_EMCMonitorSpectrumParameters.AutoAttenuator;
                    case 6: return m_ApdParameters.AutoAttenuator;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Only the flag is forwarded. This class has no attenuation value of its own to adjust
            // when the flag changes.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AutoAttenuator = value;
                    break;
                case 1: m_HardwareFFTParameters.AutoAttenuator = value;
                    break;
                case 2: m_IQPairsStreamParameters.AutoAttenuator = value;
                    break;
                case 3: m_RealTimeSAParameters.AutoAttenuator = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AutoAttenuator = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AutoAttenuator = value;
                    break;
                case 6: m_ApdParameters.AutoAttenuator = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw. The gain value and
        /// AutoFeGainMode below are forwarded separately, and this class does not tie one to the
        /// other.
        /// </summary>
        public double AutoFeGain
        {
            // The stored gain is returned directly from the held kind. This getter does not check
            // AutoFeGainMode first.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AutoFeGain;
                    case 1: return m_HardwareFFTParameters.AutoFeGain;
                    case 2: return m_IQPairsStreamParameters.AutoFeGain;
                    case 3: return m_RealTimeSAParameters.AutoFeGain;
                    case 4: return m_EMCTimeDomainParameters.AutoFeGain;
                    case 5: return m_EMCMonitorSpectrumParameters.AutoFeGain;
                    case 6: return m_ApdParameters.AutoFeGain;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // A gain written here is passed on whatever the value of AutoFeGainMode, because this
            // setter never reads the mode.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AutoFeGain = value;
                    break;
                case 1: m_HardwareFFTParameters.AutoFeGain = value;
                    break;
                case 2: m_IQPairsStreamParameters.AutoFeGain = value;
                    break;
                case 3: m_RealTimeSAParameters.AutoFeGain = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AutoFeGain = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AutoFeGain = value;
                    break;
                case 6: m_ApdParameters.AutoFeGain = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public bool AutoFeGainMode
        {
            // This works for kinds 0 to 6 only. The mode flag and the gain value each have their
            // own switch, so changing one never causes a write to the other.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AutoFeGainMode;
                    case 1: return m_HardwareFFTParameters.AutoFeGainMode;
                    case 2: return m_IQPairsStreamParameters.AutoFeGainMode;
                    case 3: return m_RealTimeSAParameters.AutoFeGainMode;
                    case 4: return m_EMCTimeDomainParameters.AutoFeGainMode;
                    case 5: return m_EMCMonitorSpectrumParameters.AutoFeGainMode;
                    case 6: return m_ApdParameters.AutoFeGainMode;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AutoFeGainMode = value;
                    break;
                case 1: m_HardwareFFTParameters.AutoFeGainMode = value;
                    break;
                case 2: m_IQPairsStreamParameters.AutoFeGainMode = value;
                    break;
                case 3: m_RealTimeSAParameters.AutoFeGainMode = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AutoFeGainMode = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AutoFeGainMode = value;
                    break;
                case 6: m_ApdParameters.AutoFeGainMode = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Every kind, 0 to 7, supports this setting. Only -1 throws.
        /// </summary>
        public Physics.AuxIFOutType AuxIFOutType
        {
            // Trace for kind 7: case 7 returns m_PowerParameters.AuxIFOutType, one of the four
            // settings a Power object can report.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.AuxIFOutType;
                    case 1: return m_HardwareFFTParameters.AuxIFOutType;
                    case 2: return m_IQPairsStreamParameters.AuxIFOutType;
                    case 3: return m_RealTimeSAParameters.AuxIFOutType;
                    case 4: return m_EMCTimeDomainParameters.AuxIFOutType;
                    case 5: return m_EMCMonitorSpectrumParameters.AuxIFOutType;
                    case 6: return m_ApdParameters.AuxIFOutType;
                    case 7: return m_PowerParameters.AuxIFOutType;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Case 7 appears in both accessors here, so Power objects can change their aux IF
            // output type as well as read it.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.AuxIFOutType = value;
                    break;
                case 1: m_HardwareFFTParameters.AuxIFOutType = value;
                    break;
                case 2: m_IQPairsStreamParameters.AuxIFOutType = value;
                    break;
                case 3: m_RealTimeSAParameters.AuxIFOutType = value;
                    break;
                case 4: m_EMCTimeDomainParameters.AuxIFOutType = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AuxIFOutType = value;
                    break;
                case 6: m_ApdParameters.AuxIFOutType = value;
                    break;
                case 7: m_PowerParameters.AuxIFOutType = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only kind 3 supports this setting. Every other kind throws.
        /// </summary>
        public AuxiliaryRealTimeSASetup AuxiliaryRealTimeSA
        {
            // The setup value is handed back as the held kind returns it. This class keeps nothing
            // of its own to compare it with or reset it from.
            get
            {
                switch (m_selector)
                {
                    case 3: return m_RealTimeSAParameters.AuxiliaryRealTimeSA;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Only kind 3 accepts a new setup. For any other kind nothing is assigned, and
            // InvalidOperationException goes back to the caller.
            set
            {
                switch (m_selector)
                {
                case 3: m_RealTimeSAParameters.AuxiliaryRealTimeSA = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only the two EMC kinds, 4 and 5, support this setting. Every other kind throws.
        /// </summary>
        public double AvailableIFBW
        {
            // There are two cases only: 4 reads m_EMCTimeDomainParameters and 5 reads
            // m_EMCMonitorSpectrumParameters. Kind 3, for example, matches neither and throws.
            get
            {
                switch (m_selector)
                {
                    case 4: return m_EMCTimeDomainParameters.AvailableIFBW;
                    case 5: return m_EMCMonitorSpectrumParameters.AvailableIFBW;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Writes are accepted for the same two EMC kinds that the getter reads. Anything else
            // throws before the value reaches a field.
            set
            {
                switch (m_selector)
                {
                case 4: m_EMCTimeDomainParameters.AvailableIFBW = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.AvailableIFBW = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only kind 6 supports this setting. Every other kind throws.
        /// </summary>
        public double BlockSize
        {
            // This works for kind 6 only. Example: a RealTimeSA object, kind 3, reading BlockSize
            // ends in the default branch and throws.
            get
            {
                switch (m_selector)
                {
                    case 6: return m_ApdParameters.BlockSize;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 6: m_ApdParameters.BlockSize = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only kind 6 supports this setting. Every other kind throws.
        /// </summary>
        public int BlocksPerCapture
        {
            // The int count is returned from m_ApdParameters. No relation to BlockSize is computed
            // here, because each value is forwarded on its own.
            get
            {
                switch (m_selector)
                {
                    case 6: return m_ApdParameters.BlocksPerCapture;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 6: m_ApdParameters.BlocksPerCapture = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public Physics.CaptureBitPackingEnum CaptureBitPacking
        {
            // The packing enum passes unchanged in both directions for kinds 0 to 6.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.CaptureBitPacking;
                    case 1: return m_HardwareFFTParameters.CaptureBitPacking;
                    case 2: return m_IQPairsStreamParameters.CaptureBitPacking;
                    case 3: return m_RealTimeSAParameters.CaptureBitPacking;
                    case 4: return m_EMCTimeDomainParameters.CaptureBitPacking;
                    case 5: return m_EMCMonitorSpectrumParameters.CaptureBitPacking;
                    case 6: return m_ApdParameters.CaptureBitPacking;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.CaptureBitPacking = value;
                    break;
                case 1: m_HardwareFFTParameters.CaptureBitPacking = value;
                    break;
                case 2: m_IQPairsStreamParameters.CaptureBitPacking = value;
                    break;
                case 3: m_RealTimeSAParameters.CaptureBitPacking = value;
                    break;
                case 4: m_EMCTimeDomainParameters.CaptureBitPacking = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.CaptureBitPacking = value;
                    break;
                case 6: m_ApdParameters.CaptureBitPacking = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw. The value is passed through
        /// unchanged, and this class neither generates nor checks it.
        /// </summary>
        public System.Guid CaptureID
        {
            // Guid is a value type, so the caller receives its own copy of the identifier.
            // Changing the held identifier needs a call to the setter below.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.CaptureID;
                    case 1: return m_HardwareFFTParameters.CaptureID;
                    case 2: return m_IQPairsStreamParameters.CaptureID;
                    case 3: return m_RealTimeSAParameters.CaptureID;
                    case 4: return m_EMCTimeDomainParameters.CaptureID;
                    case 5: return m_EMCMonitorSpectrumParameters.CaptureID;
                    case 6: return m_ApdParameters.CaptureID;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.CaptureID = value;
                    break;
                case 1: m_HardwareFFTParameters.CaptureID = value;
                    break;
                case 2: m_IQPairsStreamParameters.CaptureID = value;
                    break;
                case 3: m_RealTimeSAParameters.CaptureID = value;
                    break;
                case 4: m_EMCTimeDomainParameters.CaptureID = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.CaptureID = value;
                    break;
                case 6: m_ApdParameters.CaptureID = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw. A null value is passed through
        /// to the held kind without a check here.
        /// </summary>
        public string CaptureName
        {
            // The getter returns whatever string reference the held kind gives, null included. No
            // default name is substituted here.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.CaptureName;
                    case 1: return m_HardwareFFTParameters.CaptureName;
                    case 2: return m_IQPairsStreamParameters.CaptureName;
                    case 3: return m_RealTimeSAParameters.CaptureName;
                    case 4: return m_EMCTimeDomainParameters.CaptureName;
                    case 5: return m_EMCMonitorSpectrumParameters.CaptureName;
                    case 6: return m_ApdParameters.CaptureName;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.CaptureName = value;
                    break;
                case 1: m_HardwareFFTParameters.CaptureName = value;
                    break;
                case 2: m_IQPairsStreamParameters.CaptureName = value;
                    break;
                case 3: m_RealTimeSAParameters.CaptureName = value;
                    break;
                case 4: m_EMCTimeDomainParameters.CaptureName = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.CaptureName = value;
                    break;
                case 6: m_ApdParameters.CaptureName = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Only kind 6 supports this setting. Every other kind throws.
        /// </summary>
        public double CenterAmptd
        {
            // This works for kind 6 only, like AmptdBinRes. The double passes both ways unchanged.
            get
            {
                switch (m_selector)
                {
                    case 6: return m_ApdParameters.CenterAmptd;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 6: m_ApdParameters.CenterAmptd = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Every kind, 0 to 7, supports this setting. Only -1 throws.
        /// </summary>
        public double CenterFrequency
        {
            // Trace: for kind 5 the getter returns m_EMCMonitorSpectrumParameters.CenterFrequency,
            // for kind 7 it returns m_PowerParameters.CenterFrequency, and for -1 it throws.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.CenterFrequency;
                    case 1: return m_HardwareFFTParameters.CenterFrequency;
                    case 2: return m_IQPairsStreamParameters.CenterFrequency;
                    case 3: return m_RealTimeSAParameters.CenterFrequency;
                    case 4: return m_EMCTimeDomainParameters.CenterFrequency;
                    case 5: return m_EMCMonitorSpectrumParameters.CenterFrequency;
                    case 6: return m_ApdParameters.CenterFrequency;
                    case 7: return m_PowerParameters.CenterFrequency;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // Every kind from 0 to 7 has a case, so after construction with any typed argument
            // this setter never reaches the default. Only the parameterless object throws.
            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.CenterFrequency = value;
                    break;
                case 1: m_HardwareFFTParameters.CenterFrequency = value;
                    break;
                case 2: m_IQPairsStreamParameters.CenterFrequency = value;
                    break;
                case 3: m_RealTimeSAParameters.CenterFrequency = value;
                    break;
                case 4: m_EMCTimeDomainParameters.CenterFrequency = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.CenterFrequency = value;
                    break;
                case 6: m_ApdParameters.CenterFrequency = value;
                    break;
                case 7: m_PowerParameters.CenterFrequency = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public double ChannelFilterAlpha
        {
            // This covers kinds 0 to 6. The alpha value is forwarded with no range check and no
            // comparison against ChannelFilterBandwidth.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ChannelFilterAlpha;
                    case 1: return m_HardwareFFTParameters.ChannelFilterAlpha;
                    case 2: return m_IQPairsStreamParameters.ChannelFilterAlpha;
                    case 3: return m_RealTimeSAParameters.ChannelFilterAlpha;
                    case 4: return m_EMCTimeDomainParameters.ChannelFilterAlpha;
                    case 5: return m_EMCMonitorSpectrumParameters.ChannelFilterAlpha;
                    case 6: return m_ApdParameters.ChannelFilterAlpha;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.ChannelFilterAlpha = value;
                    break;
                case 1: m_HardwareFFTParameters.ChannelFilterAlpha = value;
                    break;
                case 2: m_IQPairsStreamParameters.ChannelFilterAlpha = value;
                    break;
                case 3: m_RealTimeSAParameters.ChannelFilterAlpha = value;
                    break;
                case 4: m_EMCTimeDomainParameters.ChannelFilterAlpha = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.ChannelFilterAlpha = value;
                    break;
                case 6: m_ApdParameters.ChannelFilterAlpha = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        
        /// <summary>
        /// Kinds 0 to 6 support this setting. Kind 7 and -1 throw.
        /// </summary>
        public double ChannelFilterBandwidth
        {
            // This is the last of the twenty-setting group. As with ChannelFilterAlpha, the two
            // filter values are forwarded separately.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ChannelFilterBandwidth;
                    case 1: return m_HardwareFFTParameters.ChannelFilterBandwidth;
                    case 2: return m_IQPairsStreamParameters.ChannelFilterBandwidth;
                    case 3: return m_RealTimeSAParameters.ChannelFilterBandwidth;
                    case 4: return m_EMCTimeDomainParameters.ChannelFilterBandwidth;
                    case 5: return m_EMCMonitorSpectrumParameters.ChannelFilterBandwidth;
                    case 6: return m_ApdParameters.ChannelFilterBandwidth;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_IQPairsParameters.ChannelFilterBandwidth = value;
                    break;
                case 1: m_HardwareFFTParameters.ChannelFilterBandwidth = value;
                    break;
                case 2: m_IQPairsStreamParameters.ChannelFilterBandwidth = value;
                    break;
                case 3: m_RealTimeSAParameters.ChannelFilterBandwidth = value;
                    break;
                case 4: m_EMCTimeDomainParameters.ChannelFilterBandwidth = value;
                    break;
                case 5: m_EMCMonitorSpectrumParameters.ChannelFilterBandwidth = value;
                    break;
                case 6: m_ApdParameters.ChannelFilterBandwidth = value;
                    break;
                    default:
                        // A new kind that shares the channel filter needs a case in this setter
                        // and in the getter above. Without one it falls here and throws.
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
    }
}
