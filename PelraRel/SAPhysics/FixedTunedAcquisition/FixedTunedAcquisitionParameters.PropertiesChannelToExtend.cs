/*
 * Exposes one set of settings over eight parameter objects, one per mode, with m_selector choosing
 * which object each get or set reaches. Every property is a switch on m_selector that forwards the
 * read or write to the object of a mode holding that setting, and throws InvalidOperationException
 * for any other value. This layer copies nothing between objects, so m_selector must be set to the
 * intended mode first, and a value written under one mode is not seen under another. Most settings
 * take modes 0 through 6, the coupling and attenuator settings take all eight, and others take one
 * or two.
 */
using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;
using PelraRel.SAPhysics.DataMarshalling;
using PelraRel.SAPhysics.IQPairsStream;
using PelraRel.SAPhysics.RealTimeSA;
using PelraRel.SAPhysics.EMCMonitorSpectrum;
using PelraRel.SAPhysics.EMCTimeDomain;
using PelraRel.SAPhysics.Power;
using PelraRel.SAPhysics.HardwareFFT;
using PelraRel.SAPhysics.Apd;

namespace PelraRel.SAPhysics.FixedTunedAcquisition
{
    /// <summary>
    /// All instrument and measurement parameters dealing with <see cref="FixedTunedAcquisitionCharacterization"/>
    /// </summary>
    public partial class FixedTunedAcquisitionParameters : IFixedTunedAcquisitionInterface
    {
        /// <summary>
        /// Channel Filter Delay (us)
        /// </summary>
        public double ChannelFilterDelay
        {
            get
            {
                // The active mode is chosen only by m_selector, and each case reads the object for
                // that one mode. Modes 0 through 6 carry the channel filter settings and mode 7
                // does not, so this getter throws under mode 7 even though that mode holds
                // DCCoupled and the attenuator settings. Any selector outside 0 to 7 also falls to
                // default and throws.
                switch (m_selector)
                {
                    // The case number is the only link between a mode and its object: 0 is
                    // IQPairs, 1 HardwareFFT, 2 IQPairsStream, 3 RealTimeSA, 4 EMCTimeDomain, 5
                    // EMCMonitorSpectrum and 6 Apd, with 7 as Power in the properties that accept
                    // it.
                    case 0: return m_IQPairsParameters.ChannelFilterDelay;
                    case 1: return m_HardwareFFTParameters.ChannelFilterDelay;
                    case 2: return m_IQPairsStreamParameters.ChannelFilterDelay;
                    case 3: return m_RealTimeSAParameters.ChannelFilterDelay;
                    // Mode 4 reads the EMCTimeDomain object, the same one that answers
                    // DetectorMode1 through DetectorMode4 and DwellTime under mode 4 further down.
                    case 4: return m_EMCTimeDomainParameters.ChannelFilterDelay;
                    case 5: return m_EMCMonitorSpectrumParameters.ChannelFilterDelay;
                    case 6: return m_ApdParameters.ChannelFilterDelay;
                    // Every unsupported case throws the same message without naming the property.
                    // A caller that sets several values in a row cannot tell from the exception
                    // alone which one the mode rejected.
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                // The write reaches only the object matching m_selector, and the other mode
                // objects keep their own delay. For example, setting 5.0 under mode 2 and then
                // switching m_selector to 3 reads mode 3's own value, not 5.0.
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.ChannelFilterDelay = value; break;
                    case 1: m_HardwareFFTParameters.ChannelFilterDelay = value; break;
                    case 2: m_IQPairsStreamParameters.ChannelFilterDelay = value; break;
                    case 3: m_RealTimeSAParameters.ChannelFilterDelay = value; break;
                    case 4: m_EMCTimeDomainParameters.ChannelFilterDelay = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ChannelFilterDelay = value; break;
                    // Each case ends in break, so one set writes exactly one contained object and
                    // never falls through to a later mode's object.
                    case 6: m_ApdParameters.ChannelFilterDelay = value; break;
                    // The setter throws before any write, so an unsupported mode leaves every
                    // contained object unchanged. Callers cannot use a failed set to learn
                    // anything but that the mode lacks the setting.
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Channel Filter Mode
        /// </summary>
        public ChannelFilterTapMode ChannelFilterMode
        {
            get
            {
                // The case list in the getter and the setter must stay identical for each
                // property. If a mode were added to only one of them, a value could be written but
                // not read back, or read but never changed.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ChannelFilterMode;
                    case 1: return m_HardwareFFTParameters.ChannelFilterMode;
                    case 2: return m_IQPairsStreamParameters.ChannelFilterMode;
                    case 3: return m_RealTimeSAParameters.ChannelFilterMode;
                    case 4: return m_EMCTimeDomainParameters.ChannelFilterMode;
                    case 5: return m_EMCMonitorSpectrumParameters.ChannelFilterMode;
                    case 6: return m_ApdParameters.ChannelFilterMode;
                    // Mode 7 and an out-of-range selector such as 9 both land here with the same
                    // exception, so a handler catching it cannot tell a wrongly set selector from
                    // a mode that lacks the setting.
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The value is a ChannelFilterTapMode enum, and this layer does not check that it is a
            // defined member, so an integer cast to the enum is passed on as it is.
            set
            {
                switch (m_selector)
                {
                    // Each setter case must write the same object its getter case reads. If two
                    // case bodies were swapped, a value set under mode 0 would land in the
                    // HardwareFFT object and the mode 0 read would not return it.
                    case 0: m_IQPairsParameters.ChannelFilterMode = value; break;
                    case 1: m_HardwareFFTParameters.ChannelFilterMode = value; break;
                    case 2: m_IQPairsStreamParameters.ChannelFilterMode = value; break;
                    case 3: m_RealTimeSAParameters.ChannelFilterMode = value; break;
                    case 4: m_EMCTimeDomainParameters.ChannelFilterMode = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ChannelFilterMode = value; break;
                    case 6: m_ApdParameters.ChannelFilterMode = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// FIR Shape (filter shape)
        /// </summary>
        public ChannelFilterShapeEnum ChannelFilterShape
        {
            // The shape and the tap mode are separate values in each object, and changing one here
            // leaves the other as it was stored.
            get
            {
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ChannelFilterShape;
                    case 1: return m_HardwareFFTParameters.ChannelFilterShape;
                    case 2: return m_IQPairsStreamParameters.ChannelFilterShape;
                    case 3: return m_RealTimeSAParameters.ChannelFilterShape;
                    case 4: return m_EMCTimeDomainParameters.ChannelFilterShape;
                    case 5: return m_EMCMonitorSpectrumParameters.ChannelFilterShape;
                    case 6: return m_ApdParameters.ChannelFilterShape;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Only the active object gets the new shape. A caller that later moves m_selector to
            // another mode sets the shape again there if that mode should use it too.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.ChannelFilterShape = value; break;
                    case 1: m_HardwareFFTParameters.ChannelFilterShape = value; break;
                    case 2: m_IQPairsStreamParameters.ChannelFilterShape = value; break;
                    case 3: m_RealTimeSAParameters.ChannelFilterShape = value; break;
                    case 4: m_EMCTimeDomainParameters.ChannelFilterShape = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ChannelFilterShape = value; break;
                    case 6: m_ApdParameters.ChannelFilterShape = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Channel Filter Tap Count
        /// </summary>
        public int ChannelFilterTapCount
        {
            get
            {
                // This layer checks no range. A zero or negative tap count passes straight through
                // to the active mode object.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ChannelFilterTapCount;
                    case 1: return m_HardwareFFTParameters.ChannelFilterTapCount;
                    case 2: return m_IQPairsStreamParameters.ChannelFilterTapCount;
                    case 3: return m_RealTimeSAParameters.ChannelFilterTapCount;
                    case 4: return m_EMCTimeDomainParameters.ChannelFilterTapCount;
                    case 5: return m_EMCMonitorSpectrumParameters.ChannelFilterTapCount;
                    case 6: return m_ApdParameters.ChannelFilterTapCount;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    // Nothing here ties the tap count to the length of ChannelFilterTaps, and
                    // setting one leaves the other as it was. A caller changing the filter sets
                    // both, under the same mode.
                    case 0: m_IQPairsParameters.ChannelFilterTapCount = value; break;
                    // Example: setting 64 under mode 1 stores 64 in the HardwareFFT object only,
                    // and ChannelFilterTaps under mode 1 still returns whatever array that object
                    // held, of whatever length.
                    case 1: m_HardwareFFTParameters.ChannelFilterTapCount = value; break;
                    case 2: m_IQPairsStreamParameters.ChannelFilterTapCount = value; break;
                    case 3: m_RealTimeSAParameters.ChannelFilterTapCount = value; break;
                    case 4: m_EMCTimeDomainParameters.ChannelFilterTapCount = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ChannelFilterTapCount = value; break;
                    case 6: m_ApdParameters.ChannelFilterTapCount = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// CH Filter Taps Name
        /// </summary>
        public double[] ChannelFilterTaps
        {
            get
            {
                // The array is handed back as the contained object returns it, and this layer
                // makes no copy of its own.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ChannelFilterTaps;
                    case 1: return m_HardwareFFTParameters.ChannelFilterTaps;
                    case 2: return m_IQPairsStreamParameters.ChannelFilterTaps;
                    case 3: return m_RealTimeSAParameters.ChannelFilterTaps;
                    case 4: return m_EMCTimeDomainParameters.ChannelFilterTaps;
                    case 5: return m_EMCMonitorSpectrumParameters.ChannelFilterTaps;
                    case 6: return m_ApdParameters.ChannelFilterTaps;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    // A null or empty array is not rejected at this level. It reaches the active
                    // mode object unchanged.
                    case 0: m_IQPairsParameters.ChannelFilterTaps = value; break;
                    // Taps set under mode 1 go to the HardwareFFT object and leave the IQPairs
                    // object's taps, which mode 0 reads, as they were.
                    case 1: m_HardwareFFTParameters.ChannelFilterTaps = value; break;
                    case 2: m_IQPairsStreamParameters.ChannelFilterTaps = value; break;
                    case 3: m_RealTimeSAParameters.ChannelFilterTaps = value; break;
                    case 4: m_EMCTimeDomainParameters.ChannelFilterTaps = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ChannelFilterTaps = value; break;
                    case 6: m_ApdParameters.ChannelFilterTaps = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Channels belongs to mode 7 only, the reverse of the filter settings above. Modes 0
        /// through 6 throw on both read and write, so code that lists channels must first be under
        /// mode 7.
        /// </summary>
        public ChannelInfo[] Channels
        {
            // Under mode 7, the four channel filter properties throw here while this one succeeds.
            // Code that walks all settings must handle the exception per property rather than per
            // mode.
            get
            {
                switch (m_selector)
                {
                    // The ChannelInfo array goes to the Power object as given. This layer checks
                    // neither null nor an empty array.
                    case 7: return m_PowerParameters.Channels;
                    // Code that lists channels while mode 6 is selected gets an
                    // InvalidOperationException here, not an empty array.
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Setting Channels under modes 0 through 6 throws before anything is stored, so the
            // Power object's channel list stays as it was.
            set
            {
                switch (m_selector)
                {
                    case 7: m_PowerParameters.Channels = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Continuous Capture
        /// </summary>
        public bool ContinuousCapture
        {
            get
            {
                // Only mode 6 holds ContinuousCapture. Every other mode, including 7, throws on
                // read and write.
                switch (m_selector)
                {
                    case 6: return m_ApdParameters.ContinuousCapture;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Code that turns on continuous capture must first put m_selector at 6, since a set
            // under any other mode throws and stores nothing.
            set
            {
                switch (m_selector)
                {
                    case 6: m_ApdParameters.ContinuousCapture = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Allow Custom User Port Setting
        /// </summary>
        public bool CustomUserPortEnabled
        {
            get
            {
                // Modes 0 through 6 hold this flag, and mode 7 throws.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.CustomUserPortEnabled;
                    case 1: return m_HardwareFFTParameters.CustomUserPortEnabled;
                    case 2: return m_IQPairsStreamParameters.CustomUserPortEnabled;
                    case 3: return m_RealTimeSAParameters.CustomUserPortEnabled;
                    case 4: return m_EMCTimeDomainParameters.CustomUserPortEnabled;
                    case 5: return m_EMCMonitorSpectrumParameters.CustomUserPortEnabled;
                    case 6: return m_ApdParameters.CustomUserPortEnabled;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The flag is kept per mode. Enabling the custom port under mode 0 leaves the other
            // six objects with whatever value they held before.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.CustomUserPortEnabled = value; break;
                    case 1: m_HardwareFFTParameters.CustomUserPortEnabled = value; break;
                    case 2: m_IQPairsStreamParameters.CustomUserPortEnabled = value; break;
                    case 3: m_RealTimeSAParameters.CustomUserPortEnabled = value; break;
                    case 4: m_EMCTimeDomainParameters.CustomUserPortEnabled = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.CustomUserPortEnabled = value; break;
                    case 6: m_ApdParameters.CustomUserPortEnabled = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Output Data Format
        /// </summary>
        public DataFormat DataFormat
        {
            get
            {
                // The output format is held by modes 0 through 6, and mode 7 throws on both read
                // and write.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DataFormat;
                    case 1: return m_HardwareFFTParameters.DataFormat;
                    case 2: return m_IQPairsStreamParameters.DataFormat;
                    case 3: return m_RealTimeSAParameters.DataFormat;
                    case 4: return m_EMCTimeDomainParameters.DataFormat;
                    case 5: return m_EMCMonitorSpectrumParameters.DataFormat;
                    case 6: return m_ApdParameters.DataFormat;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // A format set under one mode stays with that mode's object. For example, Float
            // written under mode 4 leaves mode 5's DataFormat unchanged.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DataFormat = value; break;
                    case 1: m_HardwareFFTParameters.DataFormat = value; break;
                    case 2: m_IQPairsStreamParameters.DataFormat = value; break;
                    case 3: m_RealTimeSAParameters.DataFormat = value; break;
                    case 4: m_EMCTimeDomainParameters.DataFormat = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DataFormat = value; break;
                    case 6: m_ApdParameters.DataFormat = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Data Marshalling Info
        /// </summary>
        public DataMarshallingObject DataMarshallingObject
        {
            get
            {
                // The object reference passes through in both directions, and null is not rejected
                // here.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DataMarshallingObject;
                    case 1: return m_HardwareFFTParameters.DataMarshallingObject;
                    case 2: return m_IQPairsStreamParameters.DataMarshallingObject;
                    case 3: return m_RealTimeSAParameters.DataMarshallingObject;
                    case 4: return m_EMCTimeDomainParameters.DataMarshallingObject;
                    case 5: return m_EMCMonitorSpectrumParameters.DataMarshallingObject;
                    case 6: return m_ApdParameters.DataMarshallingObject;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The given object is stored only in the active mode. Using one DataMarshallingObject
            // for several modes means setting it once under each of them.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DataMarshallingObject = value; break;
                    case 1: m_HardwareFFTParameters.DataMarshallingObject = value; break;
                    case 2: m_IQPairsStreamParameters.DataMarshallingObject = value; break;
                    case 3: m_RealTimeSAParameters.DataMarshallingObject = value; break;
                    case 4: m_EMCTimeDomainParameters.DataMarshallingObject = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DataMarshallingObject = value; break;
                    case 6: m_ApdParameters.DataMarshallingObject = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Data Source location
        /// </summary>
        public string DataSourceLocation
        {
            get
            {
                // A null or empty string is passed on unchecked. The location and its type are
                // separate settings, and setting one does not change the other, so callers set
                // both under the same mode.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DataSourceLocation;
                    case 1: return m_HardwareFFTParameters.DataSourceLocation;
                    case 2: return m_IQPairsStreamParameters.DataSourceLocation;
                    case 3: return m_RealTimeSAParameters.DataSourceLocation;
                    case 4: return m_EMCTimeDomainParameters.DataSourceLocation;
                    case 5: return m_EMCMonitorSpectrumParameters.DataSourceLocation;
                    case 6: return m_ApdParameters.DataSourceLocation;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DataSourceLocation = value; break;
                    case 1: m_HardwareFFTParameters.DataSourceLocation = value; break;
                    case 2: m_IQPairsStreamParameters.DataSourceLocation = value; break;
                    case 3: m_RealTimeSAParameters.DataSourceLocation = value; break;
                    case 4: m_EMCTimeDomainParameters.DataSourceLocation = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DataSourceLocation = value; break;
                    case 6: m_ApdParameters.DataSourceLocation = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Data Source Location Type
        /// </summary>
        public PelraRel.Physics.DataSource.LocationType DataSourceLocationType
        {
            get
            {
                // Like DataSourceLocation, this setting exists only for modes 0 through 6.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DataSourceLocationType;
                    case 1: return m_HardwareFFTParameters.DataSourceLocationType;
                    case 2: return m_IQPairsStreamParameters.DataSourceLocationType;
                    case 3: return m_RealTimeSAParameters.DataSourceLocationType;
                    case 4: return m_EMCTimeDomainParameters.DataSourceLocationType;
                    case 5: return m_EMCMonitorSpectrumParameters.DataSourceLocationType;
                    case 6: return m_ApdParameters.DataSourceLocationType;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The LocationType value is passed on without any check that it fits the string held
            // in DataSourceLocation for the same mode.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DataSourceLocationType = value; break;
                    case 1: m_HardwareFFTParameters.DataSourceLocationType = value; break;
                    case 2: m_IQPairsStreamParameters.DataSourceLocationType = value; break;
                    case 3: m_RealTimeSAParameters.DataSourceLocationType = value; break;
                    case 4: m_EMCTimeDomainParameters.DataSourceLocationType = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DataSourceLocationType = value; break;
                    case 6: m_ApdParameters.DataSourceLocationType = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Data Source Simulation Type
        /// </summary>
        public PelraRel.Physics.DataSource.SimulationType DataSourceSimulationType
        {
            get
            {
                // Modes 0 through 6 hold the simulation type. Mode 7 throws even when its data
                // source is otherwise configured.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DataSourceSimulationType;
                    case 1: return m_HardwareFFTParameters.DataSourceSimulationType;
                    case 2: return m_IQPairsStreamParameters.DataSourceSimulationType;
                    case 3: return m_RealTimeSAParameters.DataSourceSimulationType;
                    case 4: return m_EMCTimeDomainParameters.DataSourceSimulationType;
                    case 5: return m_EMCMonitorSpectrumParameters.DataSourceSimulationType;
                    case 6: return m_ApdParameters.DataSourceSimulationType;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // In each object the location, the location type and the simulation type are three
            // independent values, and this layer never sets one as a side effect of another.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DataSourceSimulationType = value; break;
                    case 1: m_HardwareFFTParameters.DataSourceSimulationType = value; break;
                    case 2: m_IQPairsStreamParameters.DataSourceSimulationType = value; break;
                    case 3: m_RealTimeSAParameters.DataSourceSimulationType = value; break;
                    case 4: m_EMCTimeDomainParameters.DataSourceSimulationType = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DataSourceSimulationType = value; break;
                    case 6: m_ApdParameters.DataSourceSimulationType = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// AC / DC coupling
        /// </summary>
        public bool DCCoupled
        {
            get
            {
                // DCCoupled is one of three settings in this file that every selector from 0 to 7
                // accepts. The other two are ElecAttBypass and ElecAttenuation.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DCCoupled;
                    case 1: return m_HardwareFFTParameters.DCCoupled;
                    case 2: return m_IQPairsStreamParameters.DCCoupled;
                    case 3: return m_RealTimeSAParameters.DCCoupled;
                    case 4: return m_EMCTimeDomainParameters.DCCoupled;
                    case 5: return m_EMCMonitorSpectrumParameters.DCCoupled;
                    case 6: return m_ApdParameters.DCCoupled;
                    // Case 7 is what lets the coupling be read while the Power object is selected.
                    // Without it, DCCoupled would throw under mode 7 like the channel filter
                    // properties do.
                    case 7: return m_PowerParameters.DCCoupled;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Coupling is not shared between modes. For example, true set under mode 7 leaves the
            // DCCoupled value of mode 0 as it was.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DCCoupled = value; break;
                    case 1: m_HardwareFFTParameters.DCCoupled = value; break;
                    case 2: m_IQPairsStreamParameters.DCCoupled = value; break;
                    case 3: m_RealTimeSAParameters.DCCoupled = value; break;
                    case 4: m_EMCTimeDomainParameters.DCCoupled = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DCCoupled = value; break;
                    case 6: m_ApdParameters.DCCoupled = value; break;
                    case 7: m_PowerParameters.DCCoupled = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// DEEP Capture
        /// </summary>
        public bool DeepCapture
        {
            get
            {
                // DeepCapture is held by modes 0 through 6. It is separate from ContinuousCapture,
                // which only mode 6 holds.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DeepCapture;
                    case 1: return m_HardwareFFTParameters.DeepCapture;
                    case 2: return m_IQPairsStreamParameters.DeepCapture;
                    case 3: return m_RealTimeSAParameters.DeepCapture;
                    case 4: return m_EMCTimeDomainParameters.DeepCapture;
                    case 5: return m_EMCMonitorSpectrumParameters.DeepCapture;
                    case 6: return m_ApdParameters.DeepCapture;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // A DeepCapture write under mode 7 throws before storing, so the seven objects that
            // hold the flag keep their values.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DeepCapture = value; break;
                    case 1: m_HardwareFFTParameters.DeepCapture = value; break;
                    case 2: m_IQPairsStreamParameters.DeepCapture = value; break;
                    case 3: m_RealTimeSAParameters.DeepCapture = value; break;
                    case 4: m_EMCTimeDomainParameters.DeepCapture = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DeepCapture = value; break;
                    case 6: m_ApdParameters.DeepCapture = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Demod enable
        /// </summary>
        public bool DemodEnabled
        {
            get
            {
                // Only mode 5 holds DemodEnabled. Reading it to test for demodulation under any
                // other mode throws instead of returning false.
                switch (m_selector)
                {
                    // Mode 5 is the EMCMonitorSpectrum object. The EMCTimeDomain object at mode 4
                    // also holds the four detector slots and a dwell time, but not this flag.
                    case 5: return m_EMCMonitorSpectrumParameters.DemodEnabled;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Writing the flag requires m_selector at 5. The value is stored in the same object as
            // mode 5's detector slots and dwell time.
            set
            {
                switch (m_selector)
                {
                    case 5: m_EMCMonitorSpectrumParameters.DemodEnabled = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Detector Mode
        /// </summary>
        public DetectorMode DetectorMode
        {
            get
            {
                // DetectorMode belongs to mode 3 alone and is a separate setting from
                // DetectorMode1 through DetectorMode4. Those four exist only under modes 4 and 5,
                // so mode 3 throws for them and modes 4 and 5 throw here.
                switch (m_selector)
                {
                    // Mode 3 is the RealTimeSA object, which holds this single detector instead of
                    // the four numbered slots.
                    case 3: return m_RealTimeSAParameters.DetectorMode;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The type here is DetectorMode, not the EMIDetector used by the numbered slots, so a
            // value cannot be moved between the two kinds of property without a conversion.
            set
            {
                switch (m_selector)
                {
                    case 3: m_RealTimeSAParameters.DetectorMode = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Mode-1 Detection Value
        /// </summary>
        public EMIDetector DetectorMode1
        {
            get
            {
                // Modes 4 and 5 each keep their own set of four detector values. Switching
                // m_selector between them does not carry the values across.
                switch (m_selector)
                {
                    case 4: return m_EMCTimeDomainParameters.DetectorMode1;
                    case 5: return m_EMCMonitorSpectrumParameters.DetectorMode1;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_EMCTimeDomainParameters.DetectorMode1 = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DetectorMode1 = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Mode-2 Detection Value
        /// </summary>
        public EMIDetector DetectorMode2
        {
            // Each of the four slots is a separate value in both objects. Setting slot 2 leaves
            // slots 1, 3 and 4 as they were.
            get
            {
                switch (m_selector)
                {
                    case 4: return m_EMCTimeDomainParameters.DetectorMode2;
                    case 5: return m_EMCMonitorSpectrumParameters.DetectorMode2;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_EMCTimeDomainParameters.DetectorMode2 = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DetectorMode2 = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Mode-3 Detection Value
        /// </summary>
        public EMIDetector DetectorMode3
        {
            get
            {
                switch (m_selector)
                {
                    case 4: return m_EMCTimeDomainParameters.DetectorMode3;
                    case 5: return m_EMCMonitorSpectrumParameters.DetectorMode3;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_EMCTimeDomainParameters.DetectorMode3 = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DetectorMode3 = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Mode-4 Detection Value
        /// </summary>
        public EMIDetector DetectorMode4
        {
            // A caller that fills all four slots keeps m_selector fixed at 4 or 5 for the whole
            // sequence. If it changes partway, the later writes land in the other object or throw.
            get
            {
                switch (m_selector)
                {
                    case 4: return m_EMCTimeDomainParameters.DetectorMode4;
                    case 5: return m_EMCMonitorSpectrumParameters.DetectorMode4;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_EMCTimeDomainParameters.DetectorMode4 = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DetectorMode4 = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Average Power / RMS Average Power
        /// </summary>
        public PowerDetectorType DetectorType
        {
            get
            {
                // DetectorType exists only under mode 7 and has a different type from
                // DetectorMode. Neither property answers for the other's mode.
                switch (m_selector)
                {
                    case 7: return m_PowerParameters.DetectorType;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // PowerDetectorType values reach only the Power object. Under mode 3 the detector is
            // set through DetectorMode, and under modes 4 and 5 through the four numbered slots.
            set
            {
                switch (m_selector)
                {
                    case 7: m_PowerParameters.DetectorType = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Diagnostic Mode
        /// </summary>
        public bool DiagnosticMode
        {
            get
            {
                // Modes 0 through 6 hold this flag, and mode 7 throws.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DiagnosticMode;
                    case 1: return m_HardwareFFTParameters.DiagnosticMode;
                    case 2: return m_IQPairsStreamParameters.DiagnosticMode;
                    case 3: return m_RealTimeSAParameters.DiagnosticMode;
                    case 4: return m_EMCTimeDomainParameters.DiagnosticMode;
                    case 5: return m_EMCMonitorSpectrumParameters.DiagnosticMode;
                    case 6: return m_ApdParameters.DiagnosticMode;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The diagnostic flag is per mode. Turning it on under mode 2 leaves it as it was in
            // every other object.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DiagnosticMode = value; break;
                    case 1: m_HardwareFFTParameters.DiagnosticMode = value; break;
                    case 2: m_IQPairsStreamParameters.DiagnosticMode = value; break;
                    case 3: m_RealTimeSAParameters.DiagnosticMode = value; break;
                    case 4: m_EMCTimeDomainParameters.DiagnosticMode = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DiagnosticMode = value; break;
                    case 6: m_ApdParameters.DiagnosticMode = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Enable Spur Avoidance
        /// </summary>
        public bool DodgeSpurs
        {
            get
            {
                // Mode 7 does not accept DodgeSpurs. DoSpurSuppression is the spur setting that
                // mode 7 does accept, and it throws under modes 0 through 6.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.DodgeSpurs;
                    case 1: return m_HardwareFFTParameters.DodgeSpurs;
                    case 2: return m_IQPairsStreamParameters.DodgeSpurs;
                    case 3: return m_RealTimeSAParameters.DodgeSpurs;
                    case 4: return m_EMCTimeDomainParameters.DodgeSpurs;
                    case 5: return m_EMCMonitorSpectrumParameters.DodgeSpurs;
                    case 6: return m_ApdParameters.DodgeSpurs;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Code that enables spur handling for whatever mode is active must choose between
            // DodgeSpurs and DoSpurSuppression by m_selector, since each throws where the other
            // succeeds.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.DodgeSpurs = value; break;
                    case 1: m_HardwareFFTParameters.DodgeSpurs = value; break;
                    case 2: m_IQPairsStreamParameters.DodgeSpurs = value; break;
                    case 3: m_RealTimeSAParameters.DodgeSpurs = value; break;
                    case 4: m_EMCTimeDomainParameters.DodgeSpurs = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DodgeSpurs = value; break;
                    case 6: m_ApdParameters.DodgeSpurs = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Do Amplifier Noise Correction
        /// </summary>
        public bool DoNoiseCorrection
        {
            get
            {
                // DoNoiseCorrection is held by mode 7 only. Every other mode throws on read and
                // write.
                switch (m_selector)
                {
                    case 7: return m_PowerParameters.DoNoiseCorrection;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The flag is stored in the Power object next to DoSpurSuppression and DetectorType,
            // which also need m_selector at 7.
            set
            {
                switch (m_selector)
                {
                    case 7: m_PowerParameters.DoNoiseCorrection = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Do Spur Suppression
        /// </summary>
        public bool DoSpurSuppression
        {
            // Read and written only through the Power object. Any other selector, including one
            // outside 0 to 7, throws the same InvalidOperationException.
            get
            {
                switch (m_selector)
                {
                    case 7: return m_PowerParameters.DoSpurSuppression;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 7: m_PowerParameters.DoSpurSuppression = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Dwell Time (ms)
        /// </summary>
        public double DwellTime
        {
            get
            {
                // Only modes 4 and 5 hold DwellTime. Its unit is milliseconds, while
                // ChannelFilterDelay is in microseconds, so the two are not interchangeable.
                switch (m_selector)
                {
                    // Modes 4 and 5 keep separate dwell times. For example, 100 ms set under mode
                    // 4 does not appear when reading under mode 5.
                    case 4: return m_EMCTimeDomainParameters.DwellTime;
                    case 5: return m_EMCMonitorSpectrumParameters.DwellTime;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // No range check is made, so a zero or negative dwell time reaches the EMCTimeDomain
            // or EMCMonitorSpectrum object unchanged.
            set
            {
                switch (m_selector)
                {
                    case 4: m_EMCTimeDomainParameters.DwellTime = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.DwellTime = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Enable electronic attenuator mechanical bypass
        /// </summary>
        public bool ElecAttBypass
        {
            get
            {
                // This property accepts all eight modes, so the bypass can be read or changed
                // whatever m_selector holds between 0 and 7.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ElecAttBypass;
                    case 1: return m_HardwareFFTParameters.ElecAttBypass;
                    case 2: return m_IQPairsStreamParameters.ElecAttBypass;
                    case 3: return m_RealTimeSAParameters.ElecAttBypass;
                    case 4: return m_EMCTimeDomainParameters.ElecAttBypass;
                    case 5: return m_EMCMonitorSpectrumParameters.ElecAttBypass;
                    case 6: return m_ApdParameters.ElecAttBypass;
                    // Case 7 sends the bypass to the Power object. Without it the bypass could not
                    // be read or set while mode 7 is selected.
                    case 7: return m_PowerParameters.ElecAttBypass;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The bypass flag and ElecAttenuation are separate values in each object. This layer
            // does not tie one to the other, so setting one leaves the other unchanged.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.ElecAttBypass = value; break;
                    case 1: m_HardwareFFTParameters.ElecAttBypass = value; break;
                    case 2: m_IQPairsStreamParameters.ElecAttBypass = value; break;
                    case 3: m_RealTimeSAParameters.ElecAttBypass = value; break;
                    case 4: m_EMCTimeDomainParameters.ElecAttBypass = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ElecAttBypass = value; break;
                    case 6: m_ApdParameters.ElecAttBypass = value; break;
                    case 7: m_PowerParameters.ElecAttBypass = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Electronic Attenuator (dB)
        /// </summary>
        public double ElecAttenuation
        {
            get
            {
                // All eight modes hold this value, in dB. This layer checks no range, so any
                // double, including a negative one, reaches the active object.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ElecAttenuation;
                    case 1: return m_HardwareFFTParameters.ElecAttenuation;
                    case 2: return m_IQPairsStreamParameters.ElecAttenuation;
                    case 3: return m_RealTimeSAParameters.ElecAttenuation;
                    case 4: return m_EMCTimeDomainParameters.ElecAttenuation;
                    case 5: return m_EMCMonitorSpectrumParameters.ElecAttenuation;
                    case 6: return m_ApdParameters.ElecAttenuation;
                    case 7: return m_PowerParameters.ElecAttenuation;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // Example: with m_selector at 7, setting 10.0 writes only the Power object. After
            // switching to 0, the getter returns the IQPairs object's own attenuation, not 10.0.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.ElecAttenuation = value; break;
                    case 1: m_HardwareFFTParameters.ElecAttenuation = value; break;
                    case 2: m_IQPairsStreamParameters.ElecAttenuation = value; break;
                    case 3: m_RealTimeSAParameters.ElecAttenuation = value; break;
                    case 4: m_EMCTimeDomainParameters.ElecAttenuation = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ElecAttenuation = value; break;
                    case 6: m_ApdParameters.ElecAttenuation = value; break;
                    case 7: m_PowerParameters.ElecAttenuation = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Enable Aux Trigger Delay
        /// </summary>
        public bool EnableAuxTriggerDelay
        {
            get
            {
                // This flag is held by modes 0 through 6, and mode 7 throws on both read and
                // write.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.EnableAuxTriggerDelay;
                    case 1: return m_HardwareFFTParameters.EnableAuxTriggerDelay;
                    case 2: return m_IQPairsStreamParameters.EnableAuxTriggerDelay;
                    case 3: return m_RealTimeSAParameters.EnableAuxTriggerDelay;
                    case 4: return m_EMCTimeDomainParameters.EnableAuxTriggerDelay;
                    case 5: return m_EMCMonitorSpectrumParameters.EnableAuxTriggerDelay;
                    case 6: return m_ApdParameters.EnableAuxTriggerDelay;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The flag is stored per mode. Enabling it under mode 3 leaves the other six objects
            // as they were, and a set under mode 7 throws before storing.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.EnableAuxTriggerDelay = value; break;
                    case 1: m_HardwareFFTParameters.EnableAuxTriggerDelay = value; break;
                    case 2: m_IQPairsStreamParameters.EnableAuxTriggerDelay = value; break;
                    case 3: m_RealTimeSAParameters.EnableAuxTriggerDelay = value; break;
                    case 4: m_EMCTimeDomainParameters.EnableAuxTriggerDelay = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.EnableAuxTriggerDelay = value; break;
                    case 6: m_ApdParameters.EnableAuxTriggerDelay = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Ext Amp Correction ID Strings
        /// </summary>
        public string[] ExtAmpCorIDs
        {
            get
            {
                // The string array passes through without a copy at this level. Null is not
                // rejected here.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ExtAmpCorIDs;
                    case 1: return m_HardwareFFTParameters.ExtAmpCorIDs;
                    case 2: return m_IQPairsStreamParameters.ExtAmpCorIDs;
                    case 3: return m_RealTimeSAParameters.ExtAmpCorIDs;
                    case 4: return m_EMCTimeDomainParameters.ExtAmpCorIDs;
                    case 5: return m_EMCMonitorSpectrumParameters.ExtAmpCorIDs;
                    case 6: return m_ApdParameters.ExtAmpCorIDs;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // The ID array is stored per mode. Applying the same corrections under several modes
            // means setting the array once under each of them.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.ExtAmpCorIDs = value; break;
                    case 1: m_HardwareFFTParameters.ExtAmpCorIDs = value; break;
                    case 2: m_IQPairsStreamParameters.ExtAmpCorIDs = value; break;
                    case 3: m_RealTimeSAParameters.ExtAmpCorIDs = value; break;
                    case 4: m_EMCTimeDomainParameters.ExtAmpCorIDs = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ExtAmpCorIDs = value; break;
                    case 6: m_ApdParameters.ExtAmpCorIDs = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Extend Into Attenuator To Achieve Flatness
        /// </summary>
        public bool ExtendIfFlatness
        {
            get
            {
                // Modes 0 through 6 hold this flag, and mode 7 throws.
                switch (m_selector)
                {
                    case 0: return m_IQPairsParameters.ExtendIfFlatness;
                    case 1: return m_HardwareFFTParameters.ExtendIfFlatness;
                    case 2: return m_IQPairsStreamParameters.ExtendIfFlatness;
                    case 3: return m_RealTimeSAParameters.ExtendIfFlatness;
                    case 4: return m_EMCTimeDomainParameters.ExtendIfFlatness;
                    case 5: return m_EMCMonitorSpectrumParameters.ExtendIfFlatness;
                    case 6: return m_ApdParameters.ExtendIfFlatness;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            // This setter follows the same rule as the others: the write goes only to the object
            // m_selector picks, and mode 7 throws before storing.
            set
            {
                switch (m_selector)
                {
                    case 0: m_IQPairsParameters.ExtendIfFlatness = value; break;
                    case 1: m_HardwareFFTParameters.ExtendIfFlatness = value; break;
                    case 2: m_IQPairsStreamParameters.ExtendIfFlatness = value; break;
                    case 3: m_RealTimeSAParameters.ExtendIfFlatness = value; break;
                    case 4: m_EMCTimeDomainParameters.ExtendIfFlatness = value; break;
                    case 5: m_EMCMonitorSpectrumParameters.ExtendIfFlatness = value; break;
                    case 6: m_ApdParameters.ExtendIfFlatness = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
    }
}
