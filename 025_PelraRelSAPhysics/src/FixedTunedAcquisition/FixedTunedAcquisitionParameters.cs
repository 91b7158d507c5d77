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
        private IQPairsParameters m_p0;
        private HardwareFFTParameters m_p1;
        private IQPairsStreamParameters m_p2;
        private RealTimeSAParameters m_p3;
        private EMCTimeDomainParameters m_p4;
        private EMCMonitorSpectrumParameters m_p5;
        private ApdParameters m_p6;
        private PowerParameters m_p7;

        /// <summary>
        /// Says which field is live. 0 to 7 match the constructors below, in field order, and every
        /// property switches on it. 0 means m_p0, and so on up to 7 for m_p7. -1 means nothing is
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
            m_p0 = pIn;
            // Must stay paired with m_p0. A mismatched number would make every case 0 read a null
            // field.
            m_selector = 0;
        }
        
        public FixedTunedAcquisitionParameters(HardwareFFTParameters pIn)
        {
            m_p1 = pIn;
            m_selector = 1;
        }
        
        public FixedTunedAcquisitionParameters(IQPairsStreamParameters pIn)
        {
            m_p2 = pIn;
            m_selector = 2;
        }
        
        public FixedTunedAcquisitionParameters(RealTimeSAParameters pIn)
        {
            m_p3 = pIn;
            m_selector = 3;
        }
        
        public FixedTunedAcquisitionParameters(EMCTimeDomainParameters pIn)
        {
            m_p4 = pIn;
            m_selector = 4;
        }
        
        public FixedTunedAcquisitionParameters(EMCMonitorSpectrumParameters pIn)
        {
            m_p5 = pIn;
            m_selector = 5;
        }
        
        public FixedTunedAcquisitionParameters(ApdParameters pIn)
        {
            m_p6 = pIn;
            m_selector = 6;
        }
        
        /// <summary>
        /// The Power kind supports only AcquisitionTime, ArbIFOutFreq, AuxIFOutType and
        /// CenterFrequency in this file. Every other shared setting throws
        /// InvalidOperationException when this constructor was used.
        /// </summary>
        public FixedTunedAcquisitionParameters(PowerParameters pIn)
        {
            m_p7 = pIn;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AccumulationCount;
                    case 1: return m_p1.AccumulationCount;
                    case 2: return m_p2.AccumulationCount;
                    case 3: return m_p3.AccumulationCount;
                    case 4: return m_p4.AccumulationCount;
                    case 5: return m_p5.AccumulationCount;
                    case 6: return m_p6.AccumulationCount;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            // The cases here must match the getter's, so that every readable kind is also writable
            // and the reverse.
            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AccumulationCount = value;
                    break;
                case 1: m_p1.AccumulationCount = value;
                    break;
                case 2: m_p2.AccumulationCount = value;
                    break;
                case 3: m_p3.AccumulationCount = value;
                    break;
                case 4: m_p4.AccumulationCount = value;
                    break;
                case 5: m_p5.AccumulationCount = value;
                    break;
                case 6: m_p6.AccumulationCount = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AccumulationMode;
                    case 1: return m_p1.AccumulationMode;
                    case 2: return m_p2.AccumulationMode;
                    case 3: return m_p3.AccumulationMode;
                    case 4: return m_p4.AccumulationMode;
                    case 5: return m_p5.AccumulationMode;
                    case 6: return m_p6.AccumulationMode;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AccumulationMode = value;
                    break;
                case 1: m_p1.AccumulationMode = value;
                    break;
                case 2: m_p2.AccumulationMode = value;
                    break;
                case 3: m_p3.AccumulationMode = value;
                    break;
                case 4: m_p4.AccumulationMode = value;
                    break;
                case 5: m_p5.AccumulationMode = value;
                    break;
                case 6: m_p6.AccumulationMode = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AccumulationPeriod;
                    case 1: return m_p1.AccumulationPeriod;
                    case 2: return m_p2.AccumulationPeriod;
                    case 3: return m_p3.AccumulationPeriod;
                    case 4: return m_p4.AccumulationPeriod;
                    case 5: return m_p5.AccumulationPeriod;
                    case 6: return m_p6.AccumulationPeriod;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AccumulationPeriod = value;
                    break;
                case 1: m_p1.AccumulationPeriod = value;
                    break;
                case 2: m_p2.AccumulationPeriod = value;
                    break;
                case 3: m_p3.AccumulationPeriod = value;
                    break;
                case 4: m_p4.AccumulationPeriod = value;
                    break;
                case 5: m_p5.AccumulationPeriod = value;
                    break;
                case 6: m_p6.AccumulationPeriod = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AcquisitionPoints;
                    case 1: return m_p1.AcquisitionPoints;
                    case 2: return m_p2.AcquisitionPoints;
                    case 3: return m_p3.AcquisitionPoints;
                    case 4: return m_p4.AcquisitionPoints;
                    case 5: return m_p5.AcquisitionPoints;
                    case 6: return m_p6.AcquisitionPoints;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AcquisitionPoints = value;
                    break;
                case 1: m_p1.AcquisitionPoints = value;
                    break;
                case 2: m_p2.AcquisitionPoints = value;
                    break;
                case 3: m_p3.AcquisitionPoints = value;
                    break;
                case 4: m_p4.AcquisitionPoints = value;
                    break;
                case 5: m_p5.AcquisitionPoints = value;
                    break;
                case 6: m_p6.AcquisitionPoints = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AcquisitionPoints64;
                    case 1: return m_p1.AcquisitionPoints64;
                    case 2: return m_p2.AcquisitionPoints64;
                    case 3: return m_p3.AcquisitionPoints64;
                    case 4: return m_p4.AcquisitionPoints64;
                    case 5: return m_p5.AcquisitionPoints64;
                    case 6: return m_p6.AcquisitionPoints64;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AcquisitionPoints64 = value;
                    break;
                case 1: m_p1.AcquisitionPoints64 = value;
                    break;
                case 2: m_p2.AcquisitionPoints64 = value;
                    break;
                case 3: m_p3.AcquisitionPoints64 = value;
                    break;
                case 4: m_p4.AcquisitionPoints64 = value;
                    break;
                case 5: m_p5.AcquisitionPoints64 = value;
                    break;
                case 6: m_p6.AcquisitionPoints64 = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AcquisitionTime;
                    case 1: return m_p1.AcquisitionTime;
                    case 2: return m_p2.AcquisitionTime;
                    case 3: return m_p3.AcquisitionTime;
                    case 4: return m_p4.AcquisitionTime;
                    case 5: return m_p5.AcquisitionTime;
                    case 6: return m_p6.AcquisitionTime;
                    // Power is included here, unlike in most properties.
                    case 7: return m_p7.AcquisitionTime;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AcquisitionTime = value;
                    break;
                case 1: m_p1.AcquisitionTime = value;
                    break;
                case 2: m_p2.AcquisitionTime = value;
                    break;
                case 3: m_p3.AcquisitionTime = value;
                    break;
                case 4: m_p4.AcquisitionTime = value;
                    break;
                case 5: m_p5.AcquisitionTime = value;
                    break;
                case 6: m_p6.AcquisitionTime = value;
                    break;
                case 7: m_p7.AcquisitionTime = value;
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
            get
            {
                switch (m_selector)
                {
                    case 3: return m_p3.ActiveResults;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 3: m_p3.ActiveResults = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.ADCDirect;
                    case 1: return m_p1.ADCDirect;
                    case 2: return m_p2.ADCDirect;
                    case 3: return m_p3.ADCDirect;
                    case 4: return m_p4.ADCDirect;
                    case 5: return m_p5.ADCDirect;
                    case 6: return m_p6.ADCDirect;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.ADCDirect = value;
                    break;
                case 1: m_p1.ADCDirect = value;
                    break;
                case 2: m_p2.ADCDirect = value;
                    break;
                case 3: m_p3.ADCDirect = value;
                    break;
                case 4: m_p4.ADCDirect = value;
                    break;
                case 5: m_p5.ADCDirect = value;
                    break;
                case 6: m_p6.ADCDirect = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.ADCDither;
                    case 1: return m_p1.ADCDither;
                    case 2: return m_p2.ADCDither;
                    case 3: return m_p3.ADCDither;
                    case 4: return m_p4.ADCDither;
                    case 5: return m_p5.ADCDither;
                    case 6: return m_p6.ADCDither;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.ADCDither = value;
                    break;
                case 1: m_p1.ADCDither = value;
                    break;
                case 2: m_p2.ADCDither = value;
                    break;
                case 3: m_p3.ADCDither = value;
                    break;
                case 4: m_p4.ADCDither = value;
                    break;
                case 5: m_p5.ADCDither = value;
                    break;
                case 6: m_p6.ADCDither = value;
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
            get
            {
                switch (m_selector)
                {
                    case 3: return m_p3.AmplitudeOffset;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 3: m_p3.AmplitudeOffset = value;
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
            get
            {
                switch (m_selector)
                {
                    case 3: return m_p3.AmplitudeScale;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 3: m_p3.AmplitudeScale = value;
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
            get
            {
                switch (m_selector)
                {
                    case 6: return m_p6.AmptdBinRes;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 6: m_p6.AmptdBinRes = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.ArbIFOutFreq;
                    case 1: return m_p1.ArbIFOutFreq;
                    case 2: return m_p2.ArbIFOutFreq;
                    case 3: return m_p3.ArbIFOutFreq;
                    case 4: return m_p4.ArbIFOutFreq;
                    case 5: return m_p5.ArbIFOutFreq;
                    case 6: return m_p6.ArbIFOutFreq;
                    case 7: return m_p7.ArbIFOutFreq;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.ArbIFOutFreq = value;
                    break;
                case 1: m_p1.ArbIFOutFreq = value;
                    break;
                case 2: m_p2.ArbIFOutFreq = value;
                    break;
                case 3: m_p3.ArbIFOutFreq = value;
                    break;
                case 4: m_p4.ArbIFOutFreq = value;
                    break;
                case 5: m_p5.ArbIFOutFreq = value;
                    break;
                case 6: m_p6.ArbIFOutFreq = value;
                    break;
                case 7: m_p7.ArbIFOutFreq = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.ArbitrarySampleRate;
                    case 1: return m_p1.ArbitrarySampleRate;
                    case 2: return m_p2.ArbitrarySampleRate;
                    case 3: return m_p3.ArbitrarySampleRate;
                    case 4: return m_p4.ArbitrarySampleRate;
                    case 5: return m_p5.ArbitrarySampleRate;
                    case 6: return m_p6.ArbitrarySampleRate;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.ArbitrarySampleRate = value;
                    break;
                case 1: m_p1.ArbitrarySampleRate = value;
                    break;
                case 2: m_p2.ArbitrarySampleRate = value;
                    break;
                case 3: m_p3.ArbitrarySampleRate = value;
                    break;
                case 4: m_p4.ArbitrarySampleRate = value;
                    break;
                case 5: m_p5.ArbitrarySampleRate = value;
                    break;
                case 6: m_p6.ArbitrarySampleRate = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AutoAttenuator;
                    case 1: return m_p1.AutoAttenuator;
                    case 2: return m_p2.AutoAttenuator;
                    case 3: return m_p3.AutoAttenuator;
                    case 4: return m_p4.AutoAttenuator;
                    case 5: return m_p5.AutoAttenuator;
                    case 6: return m_p6.AutoAttenuator;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AutoAttenuator = value;
                    break;
                case 1: m_p1.AutoAttenuator = value;
                    break;
                case 2: m_p2.AutoAttenuator = value;
                    break;
                case 3: m_p3.AutoAttenuator = value;
                    break;
                case 4: m_p4.AutoAttenuator = value;
                    break;
                case 5: m_p5.AutoAttenuator = value;
                    break;
                case 6: m_p6.AutoAttenuator = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AutoFeGain;
                    case 1: return m_p1.AutoFeGain;
                    case 2: return m_p2.AutoFeGain;
                    case 3: return m_p3.AutoFeGain;
                    case 4: return m_p4.AutoFeGain;
                    case 5: return m_p5.AutoFeGain;
                    case 6: return m_p6.AutoFeGain;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AutoFeGain = value;
                    break;
                case 1: m_p1.AutoFeGain = value;
                    break;
                case 2: m_p2.AutoFeGain = value;
                    break;
                case 3: m_p3.AutoFeGain = value;
                    break;
                case 4: m_p4.AutoFeGain = value;
                    break;
                case 5: m_p5.AutoFeGain = value;
                    break;
                case 6: m_p6.AutoFeGain = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AutoFeGainMode;
                    case 1: return m_p1.AutoFeGainMode;
                    case 2: return m_p2.AutoFeGainMode;
                    case 3: return m_p3.AutoFeGainMode;
                    case 4: return m_p4.AutoFeGainMode;
                    case 5: return m_p5.AutoFeGainMode;
                    case 6: return m_p6.AutoFeGainMode;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AutoFeGainMode = value;
                    break;
                case 1: m_p1.AutoFeGainMode = value;
                    break;
                case 2: m_p2.AutoFeGainMode = value;
                    break;
                case 3: m_p3.AutoFeGainMode = value;
                    break;
                case 4: m_p4.AutoFeGainMode = value;
                    break;
                case 5: m_p5.AutoFeGainMode = value;
                    break;
                case 6: m_p6.AutoFeGainMode = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.AuxIFOutType;
                    case 1: return m_p1.AuxIFOutType;
                    case 2: return m_p2.AuxIFOutType;
                    case 3: return m_p3.AuxIFOutType;
                    case 4: return m_p4.AuxIFOutType;
                    case 5: return m_p5.AuxIFOutType;
                    case 6: return m_p6.AuxIFOutType;
                    case 7: return m_p7.AuxIFOutType;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.AuxIFOutType = value;
                    break;
                case 1: m_p1.AuxIFOutType = value;
                    break;
                case 2: m_p2.AuxIFOutType = value;
                    break;
                case 3: m_p3.AuxIFOutType = value;
                    break;
                case 4: m_p4.AuxIFOutType = value;
                    break;
                case 5: m_p5.AuxIFOutType = value;
                    break;
                case 6: m_p6.AuxIFOutType = value;
                    break;
                case 7: m_p7.AuxIFOutType = value;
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
            get
            {
                switch (m_selector)
                {
                    case 3: return m_p3.AuxiliaryRealTimeSA;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 3: m_p3.AuxiliaryRealTimeSA = value;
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
            get
            {
                switch (m_selector)
                {
                    case 4: return m_p4.AvailableIFBW;
                    case 5: return m_p5.AvailableIFBW;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 4: m_p4.AvailableIFBW = value;
                    break;
                case 5: m_p5.AvailableIFBW = value;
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
            get
            {
                switch (m_selector)
                {
                    case 6: return m_p6.BlockSize;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 6: m_p6.BlockSize = value;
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
            get
            {
                switch (m_selector)
                {
                    case 6: return m_p6.BlocksPerCapture;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 6: m_p6.BlocksPerCapture = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.CaptureBitPacking;
                    case 1: return m_p1.CaptureBitPacking;
                    case 2: return m_p2.CaptureBitPacking;
                    case 3: return m_p3.CaptureBitPacking;
                    case 4: return m_p4.CaptureBitPacking;
                    case 5: return m_p5.CaptureBitPacking;
                    case 6: return m_p6.CaptureBitPacking;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.CaptureBitPacking = value;
                    break;
                case 1: m_p1.CaptureBitPacking = value;
                    break;
                case 2: m_p2.CaptureBitPacking = value;
                    break;
                case 3: m_p3.CaptureBitPacking = value;
                    break;
                case 4: m_p4.CaptureBitPacking = value;
                    break;
                case 5: m_p5.CaptureBitPacking = value;
                    break;
                case 6: m_p6.CaptureBitPacking = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.CaptureID;
                    case 1: return m_p1.CaptureID;
                    case 2: return m_p2.CaptureID;
                    case 3: return m_p3.CaptureID;
                    case 4: return m_p4.CaptureID;
                    case 5: return m_p5.CaptureID;
                    case 6: return m_p6.CaptureID;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.CaptureID = value;
                    break;
                case 1: m_p1.CaptureID = value;
                    break;
                case 2: m_p2.CaptureID = value;
                    break;
                case 3: m_p3.CaptureID = value;
                    break;
                case 4: m_p4.CaptureID = value;
                    break;
                case 5: m_p5.CaptureID = value;
                    break;
                case 6: m_p6.CaptureID = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.CaptureName;
                    case 1: return m_p1.CaptureName;
                    case 2: return m_p2.CaptureName;
                    case 3: return m_p3.CaptureName;
                    case 4: return m_p4.CaptureName;
                    case 5: return m_p5.CaptureName;
                    case 6: return m_p6.CaptureName;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.CaptureName = value;
                    break;
                case 1: m_p1.CaptureName = value;
                    break;
                case 2: m_p2.CaptureName = value;
                    break;
                case 3: m_p3.CaptureName = value;
                    break;
                case 4: m_p4.CaptureName = value;
                    break;
                case 5: m_p5.CaptureName = value;
                    break;
                case 6: m_p6.CaptureName = value;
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
            get
            {
                switch (m_selector)
                {
                    case 6: return m_p6.CenterAmptd;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 6: m_p6.CenterAmptd = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.CenterFrequency;
                    case 1: return m_p1.CenterFrequency;
                    case 2: return m_p2.CenterFrequency;
                    case 3: return m_p3.CenterFrequency;
                    case 4: return m_p4.CenterFrequency;
                    case 5: return m_p5.CenterFrequency;
                    case 6: return m_p6.CenterFrequency;
                    case 7: return m_p7.CenterFrequency;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.CenterFrequency = value;
                    break;
                case 1: m_p1.CenterFrequency = value;
                    break;
                case 2: m_p2.CenterFrequency = value;
                    break;
                case 3: m_p3.CenterFrequency = value;
                    break;
                case 4: m_p4.CenterFrequency = value;
                    break;
                case 5: m_p5.CenterFrequency = value;
                    break;
                case 6: m_p6.CenterFrequency = value;
                    break;
                case 7: m_p7.CenterFrequency = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.ChannelFilterAlpha;
                    case 1: return m_p1.ChannelFilterAlpha;
                    case 2: return m_p2.ChannelFilterAlpha;
                    case 3: return m_p3.ChannelFilterAlpha;
                    case 4: return m_p4.ChannelFilterAlpha;
                    case 5: return m_p5.ChannelFilterAlpha;
                    case 6: return m_p6.ChannelFilterAlpha;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.ChannelFilterAlpha = value;
                    break;
                case 1: m_p1.ChannelFilterAlpha = value;
                    break;
                case 2: m_p2.ChannelFilterAlpha = value;
                    break;
                case 3: m_p3.ChannelFilterAlpha = value;
                    break;
                case 4: m_p4.ChannelFilterAlpha = value;
                    break;
                case 5: m_p5.ChannelFilterAlpha = value;
                    break;
                case 6: m_p6.ChannelFilterAlpha = value;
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
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.ChannelFilterBandwidth;
                    case 1: return m_p1.ChannelFilterBandwidth;
                    case 2: return m_p2.ChannelFilterBandwidth;
                    case 3: return m_p3.ChannelFilterBandwidth;
                    case 4: return m_p4.ChannelFilterBandwidth;
                    case 5: return m_p5.ChannelFilterBandwidth;
                    case 6: return m_p6.ChannelFilterBandwidth;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }

            set
            {
                switch (m_selector)
                {
                case 0: m_p0.ChannelFilterBandwidth = value;
                    break;
                case 1: m_p1.ChannelFilterBandwidth = value;
                    break;
                case 2: m_p2.ChannelFilterBandwidth = value;
                    break;
                case 3: m_p3.ChannelFilterBandwidth = value;
                    break;
                case 4: m_p4.ChannelFilterBandwidth = value;
                    break;
                case 5: m_p5.ChannelFilterBandwidth = value;
                    break;
                case 6: m_p6.ChannelFilterBandwidth = value;
                    break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
        #endregion
    }
}
