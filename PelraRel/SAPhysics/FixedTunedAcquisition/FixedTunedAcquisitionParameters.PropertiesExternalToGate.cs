/*
 * Presents one set of acquisition settings over eight separate parameter objects, and picks which
 * object to read or write from the integer m_selector on every access. Selector values 0 to 7
 * route, in order, to m_IQPairsParameters, m_HardwareFFTParameters, m_IQPairsStreamParameters,
 * m_RealTimeSAParameters, m_EMCTimeDomainParameters, m_EMCMonitorSpectrumParameters,
 * m_ApdParameters and m_PowerParameters. Every property is a pair of switches, and the getter and
 * setter always list the same cases, so a property that can be read under a selector can also be
 * written under it. A selector with no case for a property, including any value outside 0 to 7,
 * makes both accessors throw InvalidOperationException. The wrapper keeps no copy of any value, so
 * m_selector must be set before values are written, and a value written under one selector is not
 * seen after switching to another.
 */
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
        /// Available for all eight selector values, 0 to 7, so it is one of the few properties that
        /// reach m_PowerParameters. For example, with m_selector at 7, assigning 10 writes
        /// m_PowerParameters.ExternalAtten and leaves the other seven objects unchanged.
        /// </summary>
        public double ExternalAtten
        {
            // Reads the selected object's current value on each call, so a change made on that
            // object by other code shows up here too.
            get
            {
                // m_selector is read again on every access and never cached, so changing it
                // between two calls sends the second call to a different object.
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ExternalAtten;
                    case 1:
                        return m_HardwareFFTParameters.ExternalAtten;
                    case 2:
                        return m_IQPairsStreamParameters.ExternalAtten;
                    case 3:
                        return m_RealTimeSAParameters.ExternalAtten;
                    case 4:
                        return m_EMCTimeDomainParameters.ExternalAtten;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ExternalAtten;
                    case 6:
                        return m_ApdParameters.ExternalAtten;
                    case 7:
                        return m_PowerParameters.ExternalAtten;
                    // Reached only for selector values outside 0 to 7, because this property
                    // covers all eight objects.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }

            }
            // Writes only the object chosen by m_selector; the other objects keep their own
            // ExternalAtten. Set 10 under selector 0, switch to 1, and the getter returns whatever
            // m_HardwareFFTParameters holds, not 10.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ExternalAtten = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ExternalAtten = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ExternalAtten = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ExternalAtten = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ExternalAtten = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ExternalAtten = value;
                        break;
                    case 6:
                        m_ApdParameters.ExternalAtten = value;
                        break;
                    case 7:
                        m_PowerParameters.ExternalAtten = value;
                        break;
                    // The throw happens before any assignment, so a set under an unsupported
                    // selector changes no object.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }

            }
        }

        /// <summary>
        /// Covers selectors 0 to 6 only. There is no case for m_PowerParameters, so with m_selector
        /// at 7 both get and set throw InvalidOperationException. The array reference passes
        /// through as it is, with no copy, length check or null check here.
        /// </summary>
        public Guid[] ExternalCombCalibrationCorrections
        {
            // Returns the array reference exactly as the selected object returns it; this wrapper
            // makes no defensive copy of its own.
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ExternalCombCalibrationCorrections;
                    case 1:
                        return m_HardwareFFTParameters.ExternalCombCalibrationCorrections;
                    case 2:
                        return m_IQPairsStreamParameters.ExternalCombCalibrationCorrections;
                    case 3:
                        return m_RealTimeSAParameters.ExternalCombCalibrationCorrections;
                    case 4:
                        return m_EMCTimeDomainParameters.ExternalCombCalibrationCorrections;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ExternalCombCalibrationCorrections;
                    case 6:
                        return m_ApdParameters.ExternalCombCalibrationCorrections;
                    // Catches 7 as well as any value outside the range, so the power case has no
                    // comb calibration corrections through this wrapper.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // A null or empty array goes to the selected object unchanged; whatever validation
            // exists is in that object's own setter, not here.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ExternalCombCalibrationCorrections = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ExternalCombCalibrationCorrections = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ExternalCombCalibrationCorrections = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ExternalCombCalibrationCorrections = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ExternalCombCalibrationCorrections = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ExternalCombCalibrationCorrections = value;
                        break;
                    case 6:
                        m_ApdParameters.ExternalCombCalibrationCorrections = value;
                        break;
                    // Same case list as the getter, so selector 7 fails on write exactly as it
                    // does on read.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Available for all selectors 0 to 7. For example, with m_selector at 2, an assignment
        /// goes to m_IQPairsStreamParameters.ExternalReferenceFrequency, and a read under selector
        /// 2 returns what that object reports.
        /// </summary>
        public double ExternalReferenceFrequency
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ExternalReferenceFrequency;
                    case 1:
                        return m_HardwareFFTParameters.ExternalReferenceFrequency;
                    case 2:
                        return m_IQPairsStreamParameters.ExternalReferenceFrequency;
                    case 3:
                        return m_RealTimeSAParameters.ExternalReferenceFrequency;
                    case 4:
                        return m_EMCTimeDomainParameters.ExternalReferenceFrequency;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ExternalReferenceFrequency;
                    case 6:
                        return m_ApdParameters.ExternalReferenceFrequency;
                    case 7:
                        return m_PowerParameters.ExternalReferenceFrequency;
                    // Reached only outside 0 to 7; each of the eight objects has a case here.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            // This wrapper does no range check and no NaN check: any double, including NaN or
            // infinity, reaches the selected object unchanged.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ExternalReferenceFrequency = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ExternalReferenceFrequency = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ExternalReferenceFrequency = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ExternalReferenceFrequency = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ExternalReferenceFrequency = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ExternalReferenceFrequency = value;
                        break;
                    case 6:
                        m_ApdParameters.ExternalReferenceFrequency = value;
                        break;
                    case 7:
                        m_PowerParameters.ExternalReferenceFrequency = value;
                        break;
                    // Guards the write the same way the getter guards the read, so an out-of-range
                    // selector leaves all eight objects untouched.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }


            }
        }

        /// <summary>
        /// Covers 0 to 6 only, even though ExternalReferenceFrequency above also covers 7. Code
        /// that sets both for m_selector 7 succeeds on the frequency and then throws here, so the
        /// order of such assignments decides what has already been written when the exception
        /// occurs.
        /// </summary>
        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ExternalReferenceLockBWType;
                    case 1:
                        return m_HardwareFFTParameters.ExternalReferenceLockBWType;
                    case 2:
                        return m_IQPairsStreamParameters.ExternalReferenceLockBWType;
                    case 3:
                        return m_RealTimeSAParameters.ExternalReferenceLockBWType;
                    case 4:
                        return m_EMCTimeDomainParameters.ExternalReferenceLockBWType;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ExternalReferenceLockBWType;
                    case 6:
                        return m_ApdParameters.ExternalReferenceLockBWType;
                    // Reached for 7 and for anything outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // The enum value is forwarded without an Enum.IsDefined check in this wrapper, so an
            // undefined numeric value cast to ExternalReferenceLockBWType goes to the object as it
            // is.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ExternalReferenceLockBWType = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ExternalReferenceLockBWType = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ExternalReferenceLockBWType = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ExternalReferenceLockBWType = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ExternalReferenceLockBWType = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ExternalReferenceLockBWType = value;
                        break;
                    case 6:
                        m_ApdParameters.ExternalReferenceLockBWType = value;
                        break;
                    // Throws before writing, matching the getter's case list.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6; under selector 7 both accessors throw, because
        /// m_PowerParameters has no case here.
        /// </summary>
        public ExternalSignalInput ExternalRxInSwitch
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ExternalRxInSwitch;
                    case 1:
                        return m_HardwareFFTParameters.ExternalRxInSwitch;
                    case 2:
                        return m_IQPairsStreamParameters.ExternalRxInSwitch;
                    case 3:
                        return m_RealTimeSAParameters.ExternalRxInSwitch;
                    case 4:
                        return m_EMCTimeDomainParameters.ExternalRxInSwitch;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ExternalRxInSwitch;
                    case 6:
                        return m_ApdParameters.ExternalRxInSwitch;
                    // Reached for 7 and for any value outside the range.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            // Forwards the ExternalSignalInput value to the selected object only; the input switch
            // setting of the other six objects is not touched.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ExternalRxInSwitch = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ExternalRxInSwitch = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ExternalRxInSwitch = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ExternalRxInSwitch = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ExternalRxInSwitch = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ExternalRxInSwitch = value;
                        break;
                    case 6:
                        m_ApdParameters.ExternalRxInSwitch = value;
                        break;
                    // Same guard as the getter, so an unsupported selector fails with nothing
                    // written.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6, the same set as ExternalRxPreampOn below. Both therefore fail
        /// together when m_selector is 7.
        /// </summary>
        public ExternalSwitchBoxPreampLevel ExternalRxPreampLevel
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ExternalRxPreampLevel;
                    case 1:
                        return m_HardwareFFTParameters.ExternalRxPreampLevel;
                    case 2:
                        return m_IQPairsStreamParameters.ExternalRxPreampLevel;
                    case 3:
                        return m_RealTimeSAParameters.ExternalRxPreampLevel;
                    case 4:
                        return m_EMCTimeDomainParameters.ExternalRxPreampLevel;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ExternalRxPreampLevel;
                    case 6:
                        return m_ApdParameters.ExternalRxPreampLevel;
                    // Reached for 7 and for out-of-range selector values.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // The wrapper does not link this level to ExternalRxPreampOn: each is forwarded on its
            // own, and setting one never changes the other here.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ExternalRxPreampLevel = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ExternalRxPreampLevel = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ExternalRxPreampLevel = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ExternalRxPreampLevel = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ExternalRxPreampLevel = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ExternalRxPreampLevel = value;
                        break;
                    case 6:
                        m_ApdParameters.ExternalRxPreampLevel = value;
                        break;
                    // Throws before writing, so a failed set leaves the selected object's previous
                    // level in place.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6. For example, with m_selector at 6, setting true writes
        /// m_ApdParameters.ExternalRxPreampOn, and reading it after a switch to 5 returns
        /// m_EMCMonitorSpectrumParameters' own flag instead.
        /// </summary>
        public bool ExternalRxPreampOn
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ExternalRxPreampOn;
                    case 1:
                        return m_HardwareFFTParameters.ExternalRxPreampOn;
                    case 2:
                        return m_IQPairsStreamParameters.ExternalRxPreampOn;
                    case 3:
                        return m_RealTimeSAParameters.ExternalRxPreampOn;
                    case 4:
                        return m_EMCTimeDomainParameters.ExternalRxPreampOn;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ExternalRxPreampOn;
                    case 6:
                        return m_ApdParameters.ExternalRxPreampOn;
                    // Reached for 7 and for any value outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Only the selected object's flag changes; there is no broadcast to the other
            // parameter objects.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ExternalRxPreampOn = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ExternalRxPreampOn = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ExternalRxPreampOn = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ExternalRxPreampOn = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ExternalRxPreampOn = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ExternalRxPreampOn = value;
                        break;
                    case 6:
                        m_ApdParameters.ExternalRxPreampOn = value;
                        break;
                    // Same case list as the getter, so write and read fail for the same selectors.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Available for all selectors 0 to 7, like ExternalAtten and FixedSegmentLength, so it can
        /// be set for the power case as well.
        /// </summary>
        public bool FastSegmentRearm
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FastSegmentRearm;
                    case 1:
                        return m_HardwareFFTParameters.FastSegmentRearm;
                    case 2:
                        return m_IQPairsStreamParameters.FastSegmentRearm;
                    case 3:
                        return m_RealTimeSAParameters.FastSegmentRearm;
                    case 4:
                        return m_EMCTimeDomainParameters.FastSegmentRearm;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FastSegmentRearm;
                    case 6:
                        return m_ApdParameters.FastSegmentRearm;
                    case 7:
                        return m_PowerParameters.FastSegmentRearm;
                    // Reached only for values outside 0 to 7.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Writes the flag into the selected object alone; a later change of m_selector does
            // not carry the flag over to the newly selected object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FastSegmentRearm = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FastSegmentRearm = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FastSegmentRearm = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FastSegmentRearm = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FastSegmentRearm = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FastSegmentRearm = value;
                        break;
                    case 6:
                        m_ApdParameters.FastSegmentRearm = value;
                        break;
                    case 7:
                        m_PowerParameters.FastSegmentRearm = value;
                        break;
                    // Guard for out-of-range selectors; nothing is written before the throw.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers 0 to 6 only, unlike ExternalAtten, which also covers 7. With m_selector at 7,
        /// reading ExternalAtten succeeds while reading FeElectAttenuation throws.
        /// </summary>
        public double FeElectAttenuation
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FeElectAttenuation;
                    case 1:
                        return m_HardwareFFTParameters.FeElectAttenuation;
                    case 2:
                        return m_IQPairsStreamParameters.FeElectAttenuation;
                    case 3:
                        return m_RealTimeSAParameters.FeElectAttenuation;
                    case 4:
                        return m_EMCTimeDomainParameters.FeElectAttenuation;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FeElectAttenuation;
                    case 6:
                        return m_ApdParameters.FeElectAttenuation;
                    // Reached for 7 and for any value outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The double is passed on unchecked; any limits on it belong to the selected object's
            // own setter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FeElectAttenuation = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FeElectAttenuation = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FeElectAttenuation = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FeElectAttenuation = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FeElectAttenuation = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FeElectAttenuation = value;
                        break;
                    case 6:
                        m_ApdParameters.FeElectAttenuation = value;
                        break;
                    // Throws before any write, matching the getter's cases.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Only selector 3, m_RealTimeSAParameters, supports this. Any code that reads every public
        /// property in turn, such as a property-by-property copy, gets an InvalidOperationException
        /// here for all other selectors.
        /// </summary>
        public bool FFTOverlapEnabled
        {
            get
            {
                switch (m_selector)
                {
                    // The single supported case. With m_selector at 3, the value comes from
                    // m_RealTimeSAParameters.FFTOverlapEnabled.
                    case 3:
                        return m_RealTimeSAParameters.FFTOverlapEnabled;
                    // Every selector other than 3, including the ones that map to FFT-related
                    // objects such as 1, ends up here.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }

            }
            // Write path with the same single case. Setting it under selector 0 throws, and
            // m_IQPairsParameters is left unchanged.
            set
            {
                switch (m_selector)
                {
                    // Writes only m_RealTimeSAParameters; FFTOverlapPoints is a separate property
                    // and is not adjusted here.
                    case 3:
                        m_RealTimeSAParameters.FFTOverlapEnabled = value;
                        break;
                    // Reached for every selector except 3.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }


            }
        }

        /// <summary>
        /// Only selector 3 supports this. For example, with m_selector at 3, assigning 512 writes
        /// m_RealTimeSAParameters.FFTOverlapPoints, while the same assignment under selector 4
        /// throws.
        /// </summary>
        public int FFTOverlapPoints
        {
            get
            {
                switch (m_selector)
                {
                    // Reads the overlap count straight from m_RealTimeSAParameters.
                    case 3:
                        return m_RealTimeSAParameters.FFTOverlapPoints;
                    // Thrown for all selectors but 3.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");
                }

            }
            // Nothing here checks the count against FFTWindowLength or for a negative value; the
            // int goes to the object as it is.
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_RealTimeSAParameters.FFTOverlapPoints = value;
                        break;
                    // Same single-case guard as the getter.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }


            }
        }

        /// <summary>
        /// Only selectors 4 and 5, the two EMC objects, support this. Selector 3 throws here even
        /// though the FFT window and overlap properties are available only under 3, so the
        /// FFT-related properties have no selector that supports all of them.
        /// </summary>
        public int FFTSize
        {
            get
            {
                switch (m_selector)
                {
                        
                    // With m_selector at 4, the size comes from m_EMCTimeDomainParameters.
                    case 4:
                        return m_EMCTimeDomainParameters.FFTSize;
                    // With m_selector at 5, the size comes from m_EMCMonitorSpectrumParameters;
                    // the two EMC objects keep independent sizes.
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FFTSize;
                    // Reached for 0 to 3, 6, 7 and anything out of range.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            // Writes the size to one of the two EMC objects; no check for powers of two or
            // positive values happens in this wrapper.
            set
            {
                switch (m_selector)
                {
                        
                    case 4:
                        m_EMCTimeDomainParameters.FFTSize = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FFTSize = value;
                        break;
                    // Guards the write with the same two cases as the read.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }

            }
        }

        /// <summary>
        /// Only selector 3 supports this; every other selector throws on both read and write.
        /// </summary>
        public FFTWindowType FFTWindow
        {
            get
            {
                switch (m_selector)
                {
                    // Returns m_RealTimeSAParameters.FFTWindow.
                    case 3:
                        return m_RealTimeSAParameters.FFTWindow;
                    // Reached for every selector except 3, including the EMC ones that do support
                    // FFTSize.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }

            }
            // Forwards the FFTWindowType without an Enum.IsDefined check here.
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_RealTimeSAParameters.FFTWindow = value;
                        break;
                    // Single-case guard; nothing is written when m_selector is not 3.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }


            }
        }

        /// <summary>
        /// Only selector 3 supports this, the same case set as FFTWindow and the two overlap
        /// properties.
        /// </summary>
        public int FFTWindowLength
        {
            get
            {
                switch (m_selector)
                {
                    // Returns m_RealTimeSAParameters.FFTWindowLength.
                    case 3:
                        return m_RealTimeSAParameters.FFTWindowLength;
                    // Reached for every selector other than 3.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }

            }
            // The length is forwarded unchecked; its relation to FFTOverlapPoints is not enforced
            // here. For example, under selector 3, setting the length to 256 after overlap points
            // were set to 512 is not rejected by this wrapper.
            set
            {
                switch (m_selector)
                {
                    case 3:
                        m_RealTimeSAParameters.FFTWindowLength = value;
                        break;
                    // Throws before writing for any selector but 3.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }


            }
        }

        /// <summary>
        /// Covers selectors 0 to 6; the power case (7) throws on both accessors.
        /// </summary>
        public RBWType FilterShape
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FilterShape;
                    case 1:
                        return m_HardwareFFTParameters.FilterShape;
                    case 2:
                        return m_IQPairsStreamParameters.FilterShape;
                    case 3:
                        return m_RealTimeSAParameters.FilterShape;
                    case 4:
                        return m_EMCTimeDomainParameters.FilterShape;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FilterShape;
                    case 6:
                        return m_ApdParameters.FilterShape;
                    // Reached for 7 and for values outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Sets the RBWType only on the selected object; the other objects keep their own
            // filter shape.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FilterShape = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FilterShape = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FilterShape = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FilterShape = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FilterShape = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FilterShape = value;
                        break;
                    case 6:
                        m_ApdParameters.FilterShape = value;
                        break;
                    // Same case list as the getter.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Available for all selectors 0 to 7. For example, setting true under selector 7 writes
        /// m_PowerParameters.FixedSegmentLength.
        /// </summary>
        public bool FixedSegmentLength
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FixedSegmentLength;
                    case 1:
                        return m_HardwareFFTParameters.FixedSegmentLength;
                    case 2:
                        return m_IQPairsStreamParameters.FixedSegmentLength;
                    case 3:
                        return m_RealTimeSAParameters.FixedSegmentLength;
                    case 4:
                        return m_EMCTimeDomainParameters.FixedSegmentLength;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FixedSegmentLength;
                    case 6:
                        return m_ApdParameters.FixedSegmentLength;
                    case 7:
                        return m_PowerParameters.FixedSegmentLength;
                    // Reached only outside 0 to 7.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Each object keeps its own flag, so this must be set after m_selector has been chosen
            // for the flag to land in the intended object.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FixedSegmentLength = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FixedSegmentLength = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FixedSegmentLength = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FixedSegmentLength = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FixedSegmentLength = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FixedSegmentLength = value;
                        break;
                    case 6:
                        m_ApdParameters.FixedSegmentLength = value;
                        break;
                    case 7:
                        m_PowerParameters.FixedSegmentLength = value;
                        break;
                    // Throws before any write for out-of-range selectors.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6, like the other frame-trigger properties below. All of them
        /// throw under selector 7.
        /// </summary>
        public bool ForceFrameTrigSync
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.ForceFrameTrigSync;
                    case 1:
                        return m_HardwareFFTParameters.ForceFrameTrigSync;
                    case 2:
                        return m_IQPairsStreamParameters.ForceFrameTrigSync;
                    case 3:
                        return m_RealTimeSAParameters.ForceFrameTrigSync;
                    case 4:
                        return m_EMCTimeDomainParameters.ForceFrameTrigSync;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.ForceFrameTrigSync;
                    case 6:
                        return m_ApdParameters.ForceFrameTrigSync;
                    // Reached for 7 and for any out-of-range value.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Forwards the flag without touching FrameTriggerSync or FrameTriggerPeriod; each
            // frame-trigger setting is routed on its own.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.ForceFrameTrigSync = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.ForceFrameTrigSync = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.ForceFrameTrigSync = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.ForceFrameTrigSync = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.ForceFrameTrigSync = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.ForceFrameTrigSync = value;
                        break;
                    case 6:
                        m_ApdParameters.ForceFrameTrigSync = value;
                        break;
                    // Same guard as the getter.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6. For example, with m_selector at 1, a read returns
        /// m_HardwareFFTParameters.FrameTriggerPeriod.
        /// </summary>
        public double FrameTriggerPeriod
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FrameTriggerPeriod;
                    case 1:
                        return m_HardwareFFTParameters.FrameTriggerPeriod;
                    case 2:
                        return m_IQPairsStreamParameters.FrameTriggerPeriod;
                    case 3:
                        return m_RealTimeSAParameters.FrameTriggerPeriod;
                    case 4:
                        return m_EMCTimeDomainParameters.FrameTriggerPeriod;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FrameTriggerPeriod;
                    case 6:
                        return m_ApdParameters.FrameTriggerPeriod;
                    // Reached for 7 and for values outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            // Any double, including zero or a negative value, is passed on; this wrapper does no
            // range check.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FrameTriggerPeriod = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FrameTriggerPeriod = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FrameTriggerPeriod = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FrameTriggerPeriod = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FrameTriggerPeriod = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FrameTriggerPeriod = value;
                        break;
                    case 6:
                        m_ApdParameters.FrameTriggerPeriod = value;
                        break;
                    // Throws before writing, so an unsupported selector leaves every object's
                    // period unchanged.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6; the PeriodTrigSyncSource value lives in the selected object
        /// only.
        /// </summary>
        public PeriodTrigSyncSource FrameTriggerSync
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FrameTriggerSync;
                    case 1:
                        return m_HardwareFFTParameters.FrameTriggerSync;
                    case 2:
                        return m_IQPairsStreamParameters.FrameTriggerSync;
                    case 3:
                        return m_RealTimeSAParameters.FrameTriggerSync;
                    case 4:
                        return m_EMCTimeDomainParameters.FrameTriggerSync;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FrameTriggerSync;
                    case 6:
                        return m_ApdParameters.FrameTriggerSync;
                    // Reached for 7 and for out-of-range selectors.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Forwards the enum without an Enum.IsDefined check in this wrapper.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FrameTriggerSync = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FrameTriggerSync = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FrameTriggerSync = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FrameTriggerSync = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FrameTriggerSync = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FrameTriggerSync = value;
                        break;
                    case 6:
                        m_ApdParameters.FrameTriggerSync = value;
                        break;
                    // Same case list as the getter.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6, with the same case set as FrameTriggerPeriod.
        /// </summary>
        public double FrameTrigOffsetOnce
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FrameTrigOffsetOnce;
                    case 1:
                        return m_HardwareFFTParameters.FrameTrigOffsetOnce;
                    case 2:
                        return m_IQPairsStreamParameters.FrameTrigOffsetOnce;
                    case 3:
                        return m_RealTimeSAParameters.FrameTrigOffsetOnce;
                    case 4:
                        return m_EMCTimeDomainParameters.FrameTrigOffsetOnce;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FrameTrigOffsetOnce;
                    case 6:
                        return m_ApdParameters.FrameTrigOffsetOnce;
                    // Reached for 7 and for any value outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // The offset is written to the selected object only; nothing here relates it to
            // FrameTriggerPeriod.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FrameTrigOffsetOnce = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FrameTrigOffsetOnce = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FrameTrigOffsetOnce = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FrameTrigOffsetOnce = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FrameTrigOffsetOnce = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FrameTrigOffsetOnce = value;
                        break;
                    case 6:
                        m_ApdParameters.FrameTrigOffsetOnce = value;
                        break;
                    // Throws before any write for unsupported selectors.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6, with the same case set as FrameTrigSyncGlitchMaskLow, so the
        /// pair is always available together or not at all.
        /// </summary>
        public double FrameTrigSyncGlitchMaskHigh
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FrameTrigSyncGlitchMaskHigh;
                    case 1:
                        return m_HardwareFFTParameters.FrameTrigSyncGlitchMaskHigh;
                    case 2:
                        return m_IQPairsStreamParameters.FrameTrigSyncGlitchMaskHigh;
                    case 3:
                        return m_RealTimeSAParameters.FrameTrigSyncGlitchMaskHigh;
                    case 4:
                        return m_EMCTimeDomainParameters.FrameTrigSyncGlitchMaskHigh;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FrameTrigSyncGlitchMaskHigh;
                    case 6:
                        return m_ApdParameters.FrameTrigSyncGlitchMaskHigh;
                    // Reached for 7 and for out-of-range values.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Forwarded on its own; this wrapper does not compare it with the low mask value.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    case 6:
                        m_ApdParameters.FrameTrigSyncGlitchMaskHigh = value;
                        break;
                    // Same guard as the getter.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6. For example, under selector 4, setting Low to 5 and High to 2
        /// is accepted by this wrapper, because each value goes to m_EMCTimeDomainParameters
        /// separately with no ordering check.
        /// </summary>
        public double FrameTrigSyncGlitchMaskLow
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FrameTrigSyncGlitchMaskLow;
                    case 1:
                        return m_HardwareFFTParameters.FrameTrigSyncGlitchMaskLow;
                    case 2:
                        return m_IQPairsStreamParameters.FrameTrigSyncGlitchMaskLow;
                    case 3:
                        return m_RealTimeSAParameters.FrameTrigSyncGlitchMaskLow;
                    case 4:
                        return m_EMCTimeDomainParameters.FrameTrigSyncGlitchMaskLow;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FrameTrigSyncGlitchMaskLow;
                    case 6:
                        return m_ApdParameters.FrameTrigSyncGlitchMaskLow;
                    // Reached for 7 and for anything outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Writes the selected object's low mask only.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    case 6:
                        m_ApdParameters.FrameTrigSyncGlitchMaskLow = value;
                        break;
                    // Throws before writing, matching the getter's cases.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6. The FrequencyMaskTriggerSetup reference passes through in both
        /// directions exactly as it is; the wrapper adds no copy of its own.
        /// </summary>
        public FrequencyMaskTriggerSetup FrequencyMaskTriggerSetup
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FrequencyMaskTriggerSetup;
                    case 1:
                        return m_HardwareFFTParameters.FrequencyMaskTriggerSetup;
                    case 2:
                        return m_IQPairsStreamParameters.FrequencyMaskTriggerSetup;
                    case 3:
                        return m_RealTimeSAParameters.FrequencyMaskTriggerSetup;
                    case 4:
                        return m_EMCTimeDomainParameters.FrequencyMaskTriggerSetup;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FrequencyMaskTriggerSetup;
                    case 6:
                        return m_ApdParameters.FrequencyMaskTriggerSetup;
                    // Reached for 7 and for values outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            // The same reference that is received is handed to the selected object, with no null
            // check here. Assigning one instance under two selectors gives both objects that
            // instance, unless their own setters copy it.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FrequencyMaskTriggerSetup = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FrequencyMaskTriggerSetup = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FrequencyMaskTriggerSetup = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FrequencyMaskTriggerSetup = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FrequencyMaskTriggerSetup = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FrequencyMaskTriggerSetup = value;
                        break;
                    case 6:
                        m_ApdParameters.FrequencyMaskTriggerSetup = value;
                        break;
                    // Same case list as the getter.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
        }

        /// <summary>
        /// Available for all selectors 0 to 7, so the power case can set its frequency reference
        /// source, although ExternalReferenceLockBWType is unavailable there.
        /// </summary>
        public FrequencyReferenceType FrequencyReferenceSource
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FrequencyReferenceSource;
                    case 1:
                        return m_HardwareFFTParameters.FrequencyReferenceSource;
                    case 2:
                        return m_IQPairsStreamParameters.FrequencyReferenceSource;
                    case 3:
                        return m_RealTimeSAParameters.FrequencyReferenceSource;
                    case 4:
                        return m_EMCTimeDomainParameters.FrequencyReferenceSource;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FrequencyReferenceSource;
                    case 6:
                        return m_ApdParameters.FrequencyReferenceSource;
                    case 7:
                        return m_PowerParameters.FrequencyReferenceSource;
                    // Reached only for values outside 0 to 7.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
            // Forwards the FrequencyReferenceType without an Enum.IsDefined check here; only the
            // selected object changes.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FrequencyReferenceSource = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FrequencyReferenceSource = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FrequencyReferenceSource = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FrequencyReferenceSource = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FrequencyReferenceSource = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FrequencyReferenceSource = value;
                        break;
                    case 6:
                        m_ApdParameters.FrequencyReferenceSource = value;
                        break;
                    case 7:
                        m_PowerParameters.FrequencyReferenceSource = value;
                        break;
                    // Throws before any write for out-of-range selectors.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");

                }
            }
        }

        /// <summary>
        /// Available for all selectors 0 to 7, and typed as the IFrontEndSetup interface, so any
        /// implementation can be handed to whichever object is selected.
        /// </summary>
        public IFrontEndSetup FrontEndSetup
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.FrontEndSetup;
                    case 1:
                        return m_HardwareFFTParameters.FrontEndSetup;
                    case 2:
                        return m_IQPairsStreamParameters.FrontEndSetup;
                    case 3:
                        return m_RealTimeSAParameters.FrontEndSetup;
                    case 4:
                        return m_EMCTimeDomainParameters.FrontEndSetup;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.FrontEndSetup;
                    case 6:
                        return m_ApdParameters.FrontEndSetup;
                    case 7:
                        return m_PowerParameters.FrontEndSetup;
                    // Reached only for values outside 0 to 7.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // The interface reference goes to the selected object unchanged, with no null or type
            // check here. Which concrete implementations that object accepts is decided by its own
            // setter.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.FrontEndSetup = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.FrontEndSetup = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.FrontEndSetup = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.FrontEndSetup = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.FrontEndSetup = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.FrontEndSetup = value;
                        break;
                    case 6:
                        m_ApdParameters.FrontEndSetup = value;
                        break;
                    case 7:
                        m_PowerParameters.FrontEndSetup = value;
                        break;
                    // Guard for out-of-range selectors; nothing is written before the throw.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }

        /// <summary>
        /// Covers selectors 0 to 6; under selector 7 both accessors throw, like the other
        /// gate-related and trigger-related settings.
        /// </summary>
        public double GateDelay
        {
            get
            {
                switch (m_selector)
                {
                    case 0:
                        return m_IQPairsParameters.GateDelay;
                    case 1:
                        return m_HardwareFFTParameters.GateDelay;
                    case 2:
                        return m_IQPairsStreamParameters.GateDelay;
                    case 3:
                        return m_RealTimeSAParameters.GateDelay;
                    case 4:
                        return m_EMCTimeDomainParameters.GateDelay;
                    case 5:
                        return m_EMCMonitorSpectrumParameters.GateDelay;
                    case 6:
                        return m_ApdParameters.GateDelay;
                    // Reached for 7 and for values outside 0 to 6.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
            // Forwards the delay unchecked to the selected object. For example, with m_selector at
            // 5, assigning a value changes only m_EMCMonitorSpectrumParameters.GateDelay.
            set
            {
                switch (m_selector)
                {
                    case 0:
                        m_IQPairsParameters.GateDelay = value;
                        break;
                    case 1:
                        m_HardwareFFTParameters.GateDelay = value;
                        break;
                    case 2:
                        m_IQPairsStreamParameters.GateDelay = value;
                        break;
                    case 3:
                        m_RealTimeSAParameters.GateDelay = value;
                        break;
                    case 4:
                        m_EMCTimeDomainParameters.GateDelay = value;
                        break;
                    case 5:
                        m_EMCMonitorSpectrumParameters.GateDelay = value;
                        break;
                    case 6:
                        m_ApdParameters.GateDelay = value;
                        break;
                    // Same case list as the getter, so an unsupported selector fails with nothing
                    // written.
                    default:
                        throw new InvalidOperationException("Contained type does not implement");


                }
            }
        }
        #endregion
    }
}
