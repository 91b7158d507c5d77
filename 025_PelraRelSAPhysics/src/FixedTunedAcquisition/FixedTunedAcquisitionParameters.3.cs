using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.Apd;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.FrequencyMaskTrigger;
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.Power;
using PelraRel.SAPhysics.PowerRanging;
using PelraRel.SAPhysics.RealTimeSA;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface, IPhysicsParameters4, IPhysicsParameters3, IPhysicsParameters2, IPhysicsParameters, ICloneable
    {
		#region Public
        /// <summary>
        /// Each property routes to the one contained object picked by m_selector. The getter reads
        /// from that object alone, and the setter writes to that object alone. Setting a value and
        /// then changing the selector does not carry the value over; the newly selected object
        /// keeps whatever it already held.
        /// </summary>
        public double ExternalAtten
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ExternalAtten;
                    case 1:
                        return m_p1.ExternalAtten;
                    case 2:
                        return m_p2.ExternalAtten;
                    case 3:
                        return m_p3.ExternalAtten;
                    case 4:
                        return m_p4.ExternalAtten;
                    case 5:
                        return m_p5.ExternalAtten;
                    case 6:
                        return m_p6.ExternalAtten;
                    case 7:
                        return m_p7.ExternalAtten;
                    default:
                        // Any selector value without a case lands here, including negative values
                        // and values above 7. The caller gets InvalidOperationException, not a
                        // silently ignored setting.
                        throw new InvalidOperationException("Contained type does not implement");
                }

            }
            // Only the selected object is updated. The other contained objects keep their own
            // attenuation, so the values can differ between selections.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ExternalAtten = value;
                        break;
                    case 1:
                        m_p1.ExternalAtten = value;
                        break;
                    case 2:
                        m_p2.ExternalAtten = value;
                        break;
                    case 3:
                        m_p3.ExternalAtten = value;
                        break;
                    case 4:
                        m_p4.ExternalAtten = value;
                        break;
                    case 5:
                        m_p5.ExternalAtten = value;
                        break;
                    case 6:
                        m_p6.ExternalAtten = value;
                        break;
                    case 7:
                        m_p7.ExternalAtten = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }

            }
        }

        /// <summary>
        /// This property has no case for selector 7, unlike ExternalAtten. Reading or writing it
        /// while 7 is selected throws.
        /// </summary>
        public Guid[] ExternalCombCalibrationCorrections
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ExternalCombCalibrationCorrections;
                    case 1:
                        return m_p1.ExternalCombCalibrationCorrections;
                    case 2:
                        return m_p2.ExternalCombCalibrationCorrections;
                    case 3:
                        return m_p3.ExternalCombCalibrationCorrections;
                    case 4:
                        return m_p4.ExternalCombCalibrationCorrections;
                    case 5:
                        return m_p5.ExternalCombCalibrationCorrections;
                    case 6:
                        return m_p6.ExternalCombCalibrationCorrections;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // The array reference is handed over unchanged. Null or empty input is not checked
            // here, so any handling of it belongs to the selected object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ExternalCombCalibrationCorrections = value;
                        break;
                    case 1:
                        m_p1.ExternalCombCalibrationCorrections = value;
                        break;
                    case 2:
                        m_p2.ExternalCombCalibrationCorrections = value;
                        break;
                    case 3:
                        m_p3.ExternalCombCalibrationCorrections = value;
                        break;
                    case 4:
                        m_p4.ExternalCombCalibrationCorrections = value;
                        break;
                    case 5:
                        m_p5.ExternalCombCalibrationCorrections = value;
                        break;
                    case 6:
                        m_p6.ExternalCombCalibrationCorrections = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Selector 7 is supported here, which matches ExternalAtten but not the other
        /// external-signal settings around it.
        /// </summary>
        public double ExternalReferenceFrequency
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ExternalReferenceFrequency;
                    case 1:
                        return m_p1.ExternalReferenceFrequency;
                    case 2:
                        return m_p2.ExternalReferenceFrequency;
                    case 3:
                        return m_p3.ExternalReferenceFrequency;
                    case 4:
                        return m_p4.ExternalReferenceFrequency;
                    case 5:
                        return m_p5.ExternalReferenceFrequency;
                    case 6:
                        return m_p6.ExternalReferenceFrequency;
                    case 7:
                        return m_p7.ExternalReferenceFrequency;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ExternalReferenceFrequency = value;
                        break;
                    case 1:
                        m_p1.ExternalReferenceFrequency = value;
                        break;
                    case 2:
                        m_p2.ExternalReferenceFrequency = value;
                        break;
                    case 3:
                        m_p3.ExternalReferenceFrequency = value;
                        break;
                    case 4:
                        m_p4.ExternalReferenceFrequency = value;
                        break;
                    case 5:
                        m_p5.ExternalReferenceFrequency = value;
                        break;
                    case 6:
                        m_p6.ExternalReferenceFrequency = value;
                        break;
                    case 7:
                        m_p7.ExternalReferenceFrequency = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }


            }
        }

        /// <summary>
        /// Selectors 0 through 6 are supported; 7 throws, even though ExternalReferenceFrequency
        /// accepts 7.
        /// </summary>
        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ExternalReferenceLockBWType;
                    case 1:
                        return m_p1.ExternalReferenceLockBWType;
                    case 2:
                        return m_p2.ExternalReferenceLockBWType;
                    case 3:
                        return m_p3.ExternalReferenceLockBWType;
                    case 4:
                        return m_p4.ExternalReferenceLockBWType;
                    case 5:
                        return m_p5.ExternalReferenceLockBWType;
                    case 6:
                        return m_p6.ExternalReferenceLockBWType;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ExternalReferenceLockBWType = value;
                        break;
                    case 1:
                        m_p1.ExternalReferenceLockBWType = value;
                        break;
                    case 2:
                        m_p2.ExternalReferenceLockBWType = value;
                        break;
                    case 3:
                        m_p3.ExternalReferenceLockBWType = value;
                        break;
                    case 4:
                        m_p4.ExternalReferenceLockBWType = value;
                        break;
                    case 5:
                        m_p5.ExternalReferenceLockBWType = value;
                        break;
                    case 6:
                        m_p6.ExternalReferenceLockBWType = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6 only.
        /// </summary>
        public ExternalSignalInput ExternalRxInSwitch
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ExternalRxInSwitch;
                    case 1:
                        return m_p1.ExternalRxInSwitch;
                    case 2:
                        return m_p2.ExternalRxInSwitch;
                    case 3:
                        return m_p3.ExternalRxInSwitch;
                    case 4:
                        return m_p4.ExternalRxInSwitch;
                    case 5:
                        return m_p5.ExternalRxInSwitch;
                    case 6:
                        return m_p6.ExternalRxInSwitch;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ExternalRxInSwitch = value;
                        break;
                    case 1:
                        m_p1.ExternalRxInSwitch = value;
                        break;
                    case 2:
                        m_p2.ExternalRxInSwitch = value;
                        break;
                    case 3:
                        m_p3.ExternalRxInSwitch = value;
                        break;
                    case 4:
                        m_p4.ExternalRxInSwitch = value;
                        break;
                    case 5:
                        m_p5.ExternalRxInSwitch = value;
                        break;
                    case 6:
                        m_p6.ExternalRxInSwitch = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6 only. This matches ExternalRxPreampOn, so the level
        /// and the on flag always fail or succeed together.
        /// </summary>
        public ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ExternalRxPreampLevel;
                    case 1:
                        return m_p1.ExternalRxPreampLevel;
                    case 2:
                        return m_p2.ExternalRxPreampLevel;
                    case 3:
                        return m_p3.ExternalRxPreampLevel;
                    case 4:
                        return m_p4.ExternalRxPreampLevel;
                    case 5:
                        return m_p5.ExternalRxPreampLevel;
                    case 6:
                        return m_p6.ExternalRxPreampLevel;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ExternalRxPreampLevel = value;
                        break;
                    case 1:
                        m_p1.ExternalRxPreampLevel = value;
                        break;
                    case 2:
                        m_p2.ExternalRxPreampLevel = value;
                        break;
                    case 3:
                        m_p3.ExternalRxPreampLevel = value;
                        break;
                    case 4:
                        m_p4.ExternalRxPreampLevel = value;
                        break;
                    case 5:
                        m_p5.ExternalRxPreampLevel = value;
                        break;
                    case 6:
                        m_p6.ExternalRxPreampLevel = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6 only, the same range as ExternalRxPreampLevel.
        /// </summary>
        public bool ExternalRxPreampOn
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ExternalRxPreampOn;
                    case 1:
                        return m_p1.ExternalRxPreampOn;
                    case 2:
                        return m_p2.ExternalRxPreampOn;
                    case 3:
                        return m_p3.ExternalRxPreampOn;
                    case 4:
                        return m_p4.ExternalRxPreampOn;
                    case 5:
                        return m_p5.ExternalRxPreampOn;
                    case 6:
                        return m_p6.ExternalRxPreampOn;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ExternalRxPreampOn = value;
                        break;
                    case 1:
                        m_p1.ExternalRxPreampOn = value;
                        break;
                    case 2:
                        m_p2.ExternalRxPreampOn = value;
                        break;
                    case 3:
                        m_p3.ExternalRxPreampOn = value;
                        break;
                    case 4:
                        m_p4.ExternalRxPreampOn = value;
                        break;
                    case 5:
                        m_p5.ExternalRxPreampOn = value;
                        break;
                    case 6:
                        m_p6.ExternalRxPreampOn = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Selector 7 is accepted, the same as FixedSegmentLength. The two segment settings
        /// therefore share one range, 0 through 7.
        /// </summary>
        public bool FastSegmentRearm
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FastSegmentRearm;
                    case 1:
                        return m_p1.FastSegmentRearm;
                    case 2:
                        return m_p2.FastSegmentRearm;
                    case 3:
                        return m_p3.FastSegmentRearm;
                    case 4:
                        return m_p4.FastSegmentRearm;
                    case 5:
                        return m_p5.FastSegmentRearm;
                    case 6:
                        return m_p6.FastSegmentRearm;
                    case 7:
                        return m_p7.FastSegmentRearm;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FastSegmentRearm = value;
                        break;
                    case 1:
                        m_p1.FastSegmentRearm = value;
                        break;
                    case 2:
                        m_p2.FastSegmentRearm = value;
                        break;
                    case 3:
                        m_p3.FastSegmentRearm = value;
                        break;
                    case 4:
                        m_p4.FastSegmentRearm = value;
                        break;
                    case 5:
                        m_p5.FastSegmentRearm = value;
                        break;
                    case 6:
                        m_p6.FastSegmentRearm = value;
                        break;
                    case 7:
                        m_p7.FastSegmentRearm = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6; selector 7 throws, although ExternalAtten accepts
        /// it.
        /// </summary>
        public double FeElectAttenuation
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FeElectAttenuation;
                    case 1:
                        return m_p1.FeElectAttenuation;
                    case 2:
                        return m_p2.FeElectAttenuation;
                    case 3:
                        return m_p3.FeElectAttenuation;
                    case 4:
                        return m_p4.FeElectAttenuation;
                    case 5:
                        return m_p5.FeElectAttenuation;
                    case 6:
                        return m_p6.FeElectAttenuation;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FeElectAttenuation = value;
                        break;
                    case 1:
                        m_p1.FeElectAttenuation = value;
                        break;
                    case 2:
                        m_p2.FeElectAttenuation = value;
                        break;
                    case 3:
                        m_p3.FeElectAttenuation = value;
                        break;
                    case 4:
                        m_p4.FeElectAttenuation = value;
                        break;
                    case 5:
                        m_p5.FeElectAttenuation = value;
                        break;
                    case 6:
                        m_p6.FeElectAttenuation = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// FFT overlap is supported only when the selector is 3. All other selections, including 4
        /// and 5, which do expose FFTSize, throw InvalidOperationException on both get and set.
        /// </summary>
        public bool FFTOverlapEnabled
        {
            get
            {
                switch (m_selector)
                {
                    case 3:
                        return m_p3.FFTOverlapEnabled;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }

            }
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_p3.FFTOverlapEnabled = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }


            }
        }

        /// <summary>
        /// Like FFTOverlapEnabled, this is available only for selector 3. The value goes straight
        /// to that object, so any range rule on the point count is enforced there and not here.
        /// </summary>
        public int FFTOverlapPoints
        {
            get
            {
                switch (m_selector)
                {
                    case 3:
                        return m_p3.FFTOverlapPoints;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }

            }
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_p3.FFTOverlapPoints = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }


            }
        }

        /// <summary>
        /// Only selector values 4 and 5 carry an FFT size; every other selection, including 3,
        /// which does carry the other FFT settings, throws here. Code that sets FFT size and FFT
        /// window together must expect one of the two to fail for any single selection.
        /// </summary>
        public int FFTSize
        {
            get
            {
                switch (m_selector)
                {
                        
                    case 4:
                        return m_p4.FFTSize;
                    case 5:
                        return m_p5.FFTSize;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            set
            {
                switch (m_selector)
                {
                        
                    case 4:
                        m_p4.FFTSize = value;
                        break;
                    case 5:
                        m_p5.FFTSize = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }

            }
        }

        /// <summary>
        /// The window type is readable and writable only for selector 3; any other selection
        /// throws.
        /// </summary>
        public FFTWindowType FFTWindow
        {
            get
            {
                switch (m_selector)
                {
                    case 3:
                        return m_p3.FFTWindow;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }

            }
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_p3.FFTWindow = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }


            }
        }

        /// <summary>
        /// The window length is tied to selector 3 alone, the same as the window type, so the two
        /// can always be read together when either one can.
        /// </summary>
        public int FFTWindowLength
        {
            get
            {
                switch (m_selector)
                {
                    case 3:
                        return m_p3.FFTWindowLength;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }

            }
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_p3.FFTWindowLength = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }


            }
        }

        /// <summary>
        /// Filter shape is accepted for selectors 0 through 6. Unlike the FFT settings, it is not
        /// limited to 3 or to 4 and 5.
        /// </summary>
        public RBWType FilterShape
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FilterShape;
                    case 1:
                        return m_p1.FilterShape;
                    case 2:
                        return m_p2.FilterShape;
                    case 3:
                        return m_p3.FilterShape;
                    case 4:
                        return m_p4.FilterShape;
                    case 5:
                        return m_p5.FilterShape;
                    case 6:
                        return m_p6.FilterShape;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FilterShape = value;
                        break;
                    case 1:
                        m_p1.FilterShape = value;
                        break;
                    case 2:
                        m_p2.FilterShape = value;
                        break;
                    case 3:
                        m_p3.FilterShape = value;
                        break;
                    case 4:
                        m_p4.FilterShape = value;
                        break;
                    case 5:
                        m_p5.FilterShape = value;
                        break;
                    case 6:
                        m_p6.FilterShape = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Accepts every selector from 0 to 7, the same as FastSegmentRearm.
        /// </summary>
        public bool FixedSegmentLength
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FixedSegmentLength;
                    case 1:
                        return m_p1.FixedSegmentLength;
                    case 2:
                        return m_p2.FixedSegmentLength;
                    case 3:
                        return m_p3.FixedSegmentLength;
                    case 4:
                        return m_p4.FixedSegmentLength;
                    case 5:
                        return m_p5.FixedSegmentLength;
                    case 6:
                        return m_p6.FixedSegmentLength;
                    case 7:
                        return m_p7.FixedSegmentLength;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FixedSegmentLength = value;
                        break;
                    case 1:
                        m_p1.FixedSegmentLength = value;
                        break;
                    case 2:
                        m_p2.FixedSegmentLength = value;
                        break;
                    case 3:
                        m_p3.FixedSegmentLength = value;
                        break;
                    case 4:
                        m_p4.FixedSegmentLength = value;
                        break;
                    case 5:
                        m_p5.FixedSegmentLength = value;
                        break;
                    case 6:
                        m_p6.FixedSegmentLength = value;
                        break;
                    case 7:
                        m_p7.FixedSegmentLength = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6; 7 throws. The same holds for every frame-trigger
        /// setting below.
        /// </summary>
        public bool ForceFrameTrigSync
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.ForceFrameTrigSync;
                    case 1:
                        return m_p1.ForceFrameTrigSync;
                    case 2:
                        return m_p2.ForceFrameTrigSync;
                    case 3:
                        return m_p3.ForceFrameTrigSync;
                    case 4:
                        return m_p4.ForceFrameTrigSync;
                    case 5:
                        return m_p5.ForceFrameTrigSync;
                    case 6:
                        return m_p6.ForceFrameTrigSync;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.ForceFrameTrigSync = value;
                        break;
                    case 1:
                        m_p1.ForceFrameTrigSync = value;
                        break;
                    case 2:
                        m_p2.ForceFrameTrigSync = value;
                        break;
                    case 3:
                        m_p3.ForceFrameTrigSync = value;
                        break;
                    case 4:
                        m_p4.ForceFrameTrigSync = value;
                        break;
                    case 5:
                        m_p5.ForceFrameTrigSync = value;
                        break;
                    case 6:
                        m_p6.ForceFrameTrigSync = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6 only, matching ForceFrameTrigSync and
        /// FrameTriggerSync.
        /// </summary>
        public double FrameTriggerPeriod
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FrameTriggerPeriod;
                    case 1:
                        return m_p1.FrameTriggerPeriod;
                    case 2:
                        return m_p2.FrameTriggerPeriod;
                    case 3:
                        return m_p3.FrameTriggerPeriod;
                    case 4:
                        return m_p4.FrameTriggerPeriod;
                    case 5:
                        return m_p5.FrameTriggerPeriod;
                    case 6:
                        return m_p6.FrameTriggerPeriod;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FrameTriggerPeriod = value;
                        break;
                    case 1:
                        m_p1.FrameTriggerPeriod = value;
                        break;
                    case 2:
                        m_p2.FrameTriggerPeriod = value;
                        break;
                    case 3:
                        m_p3.FrameTriggerPeriod = value;
                        break;
                    case 4:
                        m_p4.FrameTriggerPeriod = value;
                        break;
                    case 5:
                        m_p5.FrameTriggerPeriod = value;
                        break;
                    case 6:
                        m_p6.FrameTriggerPeriod = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6 only.
        /// </summary>
        public PeriodTrigSyncSource FrameTriggerSync
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FrameTriggerSync;
                    case 1:
                        return m_p1.FrameTriggerSync;
                    case 2:
                        return m_p2.FrameTriggerSync;
                    case 3:
                        return m_p3.FrameTriggerSync;
                    case 4:
                        return m_p4.FrameTriggerSync;
                    case 5:
                        return m_p5.FrameTriggerSync;
                    case 6:
                        return m_p6.FrameTriggerSync;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FrameTriggerSync = value;
                        break;
                    case 1:
                        m_p1.FrameTriggerSync = value;
                        break;
                    case 2:
                        m_p2.FrameTriggerSync = value;
                        break;
                    case 3:
                        m_p3.FrameTriggerSync = value;
                        break;
                    case 4:
                        m_p4.FrameTriggerSync = value;
                        break;
                    case 5:
                        m_p5.FrameTriggerSync = value;
                        break;
                    case 6:
                        m_p6.FrameTriggerSync = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6 only.
        /// </summary>
        public double FrameTrigOffsetOnce
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FrameTrigOffsetOnce;
                    case 1:
                        return m_p1.FrameTrigOffsetOnce;
                    case 2:
                        return m_p2.FrameTrigOffsetOnce;
                    case 3:
                        return m_p3.FrameTrigOffsetOnce;
                    case 4:
                        return m_p4.FrameTrigOffsetOnce;
                    case 5:
                        return m_p5.FrameTrigOffsetOnce;
                    case 6:
                        return m_p6.FrameTrigOffsetOnce;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FrameTrigOffsetOnce = value;
                        break;
                    case 1:
                        m_p1.FrameTrigOffsetOnce = value;
                        break;
                    case 2:
                        m_p2.FrameTrigOffsetOnce = value;
                        break;
                    case 3:
                        m_p3.FrameTrigOffsetOnce = value;
                        break;
                    case 4:
                        m_p4.FrameTrigOffsetOnce = value;
                        break;
                    case 5:
                        m_p5.FrameTrigOffsetOnce = value;
                        break;
                    case 6:
                        m_p6.FrameTrigOffsetOnce = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Shares the 0 through 6 range with FrameTrigSyncGlitchMaskLow. The high and low masks can
        /// therefore always be set as a pair under the same selection.
        /// </summary>
        public double FrameTrigSyncGlitchMaskHigh
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FrameTrigSyncGlitchMaskHigh;
                    case 1:
                        return m_p1.FrameTrigSyncGlitchMaskHigh;
                    case 2:
                        return m_p2.FrameTrigSyncGlitchMaskHigh;
                    case 3:
                        return m_p3.FrameTrigSyncGlitchMaskHigh;
                    case 4:
                        return m_p4.FrameTrigSyncGlitchMaskHigh;
                    case 5:
                        return m_p5.FrameTrigSyncGlitchMaskHigh;
                    case 6:
                        return m_p6.FrameTrigSyncGlitchMaskHigh;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 1:
                        m_p1.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 2:
                        m_p2.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 3:
                        m_p3.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 4:
                        m_p4.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 5:
                        m_p5.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 6:
                        m_p6.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6 only, the same as the high mask.
        /// </summary>
        public double FrameTrigSyncGlitchMaskLow
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FrameTrigSyncGlitchMaskLow;
                    case 1:
                        return m_p1.FrameTrigSyncGlitchMaskLow;
                    case 2:
                        return m_p2.FrameTrigSyncGlitchMaskLow;
                    case 3:
                        return m_p3.FrameTrigSyncGlitchMaskLow;
                    case 4:
                        return m_p4.FrameTrigSyncGlitchMaskLow;
                    case 5:
                        return m_p5.FrameTrigSyncGlitchMaskLow;
                    case 6:
                        return m_p6.FrameTrigSyncGlitchMaskLow;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 1:
                        m_p1.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 2:
                        m_p2.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 3:
                        m_p3.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 4:
                        m_p4.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 5:
                        m_p5.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 6:
                        m_p6.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// The setup object reference is passed through as given, without a null check here.
        /// Selector 7 throws.
        /// </summary>
        public FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FrequencyMaskTriggerSetup;
                    case 1:
                        return m_p1.FrequencyMaskTriggerSetup;
                    case 2:
                        return m_p2.FrequencyMaskTriggerSetup;
                    case 3:
                        return m_p3.FrequencyMaskTriggerSetup;
                    case 4:
                        return m_p4.FrequencyMaskTriggerSetup;
                    case 5:
                        return m_p5.FrequencyMaskTriggerSetup;
                    case 6:
                        return m_p6.FrequencyMaskTriggerSetup;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FrequencyMaskTriggerSetup = value;
                        break;
                    case 1:
                        m_p1.FrequencyMaskTriggerSetup = value;
                        break;
                    case 2:
                        m_p2.FrequencyMaskTriggerSetup = value;
                        break;
                    case 3:
                        m_p3.FrequencyMaskTriggerSetup = value;
                        break;
                    case 4:
                        m_p4.FrequencyMaskTriggerSetup = value;
                        break;
                    case 5:
                        m_p5.FrequencyMaskTriggerSetup = value;
                        break;
                    case 6:
                        m_p6.FrequencyMaskTriggerSetup = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
        }

        /// <summary>
        /// One of the few settings that also accepts selector 7, together with ExternalAtten,
        /// ExternalReferenceFrequency, the segment flags and FrontEndSetup.
        /// </summary>
        public FrequencyReferenceType FrequencyReferenceSource
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FrequencyReferenceSource;
                    case 1:
                        return m_p1.FrequencyReferenceSource;
                    case 2:
                        return m_p2.FrequencyReferenceSource;
                    case 3:
                        return m_p3.FrequencyReferenceSource;
                    case 4:
                        return m_p4.FrequencyReferenceSource;
                    case 5:
                        return m_p5.FrequencyReferenceSource;
                    case 6:
                        return m_p6.FrequencyReferenceSource;
                    case 7:
                        return m_p7.FrequencyReferenceSource;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FrequencyReferenceSource = value;
                        break;
                    case 1:
                        m_p1.FrequencyReferenceSource = value;
                        break;
                    case 2:
                        m_p2.FrequencyReferenceSource = value;
                        break;
                    case 3:
                        m_p3.FrequencyReferenceSource = value;
                        break;
                    case 4:
                        m_p4.FrequencyReferenceSource = value;
                        break;
                    case 5:
                        m_p5.FrequencyReferenceSource = value;
                        break;
                    case 6:
                        m_p6.FrequencyReferenceSource = value;
                        break;
                    case 7:
                        m_p7.FrequencyReferenceSource = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
        }

        /// <summary>
        /// Accepts selectors 0 through 7. The reference is stored in the selected object as given,
        /// so the caller and that object refer to the same setup instance.
        /// </summary>
        public IFrontEndSetup FrontEndSetup
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.FrontEndSetup;
                    case 1:
                        return m_p1.FrontEndSetup;
                    case 2:
                        return m_p2.FrontEndSetup;
                    case 3:
                        return m_p3.FrontEndSetup;
                    case 4:
                        return m_p4.FrontEndSetup;
                    case 5:
                        return m_p5.FrontEndSetup;
                    case 6:
                        return m_p6.FrontEndSetup;
                    case 7:
                        return m_p7.FrontEndSetup;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.FrontEndSetup = value;
                        break;
                    case 1:
                        m_p1.FrontEndSetup = value;
                        break;
                    case 2:
                        m_p2.FrontEndSetup = value;
                        break;
                    case 3:
                        m_p3.FrontEndSetup = value;
                        break;
                    case 4:
                        m_p4.FrontEndSetup = value;
                        break;
                    case 5:
                        m_p5.FrontEndSetup = value;
                        break;
                    case 6:
                        m_p6.FrontEndSetup = value;
                        break;
                    case 7:
                        m_p7.FrontEndSetup = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Supported for selectors 0 through 6 only; any other selection throws
        /// InvalidOperationException.
        /// </summary>
        public double GateDelay
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_p0.GateDelay;
                    case 1:
                        return m_p1.GateDelay;
                    case 2:
                        return m_p2.GateDelay;
                    case 3:
                        return m_p3.GateDelay;
                    case 4:
                        return m_p4.GateDelay;
                    case 5:
                        return m_p5.GateDelay;
                    case 6:
                        return m_p6.GateDelay;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_p0.GateDelay = value;
                        break;
                    case 1:
                        m_p1.GateDelay = value;
                        break;
                    case 2:
                        m_p2.GateDelay = value;
                        break;
                    case 3:
                        m_p3.GateDelay = value;
                        break;
                    case 4:
                        m_p4.GateDelay = value;
                        break;
                    case 5:
                        m_p5.GateDelay = value;
                        break;
                    case 6:
                        m_p6.GateDelay = value;
                        break;
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }
        #endregion
    }
}
