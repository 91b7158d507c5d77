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
                    case 0: return m_p0.ChannelFilterDelay;
                    case 1: return m_p1.ChannelFilterDelay;
                    case 2: return m_p2.ChannelFilterDelay;
                    case 3: return m_p3.ChannelFilterDelay;
                    case 4: return m_p4.ChannelFilterDelay;
                    case 5: return m_p5.ChannelFilterDelay;
                    case 6: return m_p6.ChannelFilterDelay;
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
                    case 0: m_p0.ChannelFilterDelay = value; break;
                    case 1: m_p1.ChannelFilterDelay = value; break;
                    case 2: m_p2.ChannelFilterDelay = value; break;
                    case 3: m_p3.ChannelFilterDelay = value; break;
                    case 4: m_p4.ChannelFilterDelay = value; break;
                    case 5: m_p5.ChannelFilterDelay = value; break;
                    case 6: m_p6.ChannelFilterDelay = value; break;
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
                    case 0: return m_p0.ChannelFilterMode;
                    case 1: return m_p1.ChannelFilterMode;
                    case 2: return m_p2.ChannelFilterMode;
                    case 3: return m_p3.ChannelFilterMode;
                    case 4: return m_p4.ChannelFilterMode;
                    case 5: return m_p5.ChannelFilterMode;
                    case 6: return m_p6.ChannelFilterMode;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.ChannelFilterMode = value; break;
                    case 1: m_p1.ChannelFilterMode = value; break;
                    case 2: m_p2.ChannelFilterMode = value; break;
                    case 3: m_p3.ChannelFilterMode = value; break;
                    case 4: m_p4.ChannelFilterMode = value; break;
                    case 5: m_p5.ChannelFilterMode = value; break;
                    case 6: m_p6.ChannelFilterMode = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// FIR Shape (filter shape)
        /// </summary>
        public ChannelFilterShapeEnum ChannelFilterShape
        {
            get
            {
                switch (m_selector)
                {
                    case 0: return m_p0.ChannelFilterShape;
                    case 1: return m_p1.ChannelFilterShape;
                    case 2: return m_p2.ChannelFilterShape;
                    case 3: return m_p3.ChannelFilterShape;
                    case 4: return m_p4.ChannelFilterShape;
                    case 5: return m_p5.ChannelFilterShape;
                    case 6: return m_p6.ChannelFilterShape;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.ChannelFilterShape = value; break;
                    case 1: m_p1.ChannelFilterShape = value; break;
                    case 2: m_p2.ChannelFilterShape = value; break;
                    case 3: m_p3.ChannelFilterShape = value; break;
                    case 4: m_p4.ChannelFilterShape = value; break;
                    case 5: m_p5.ChannelFilterShape = value; break;
                    case 6: m_p6.ChannelFilterShape = value; break;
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
                    case 0: return m_p0.ChannelFilterTapCount;
                    case 1: return m_p1.ChannelFilterTapCount;
                    case 2: return m_p2.ChannelFilterTapCount;
                    case 3: return m_p3.ChannelFilterTapCount;
                    case 4: return m_p4.ChannelFilterTapCount;
                    case 5: return m_p5.ChannelFilterTapCount;
                    case 6: return m_p6.ChannelFilterTapCount;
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
                    case 0: m_p0.ChannelFilterTapCount = value; break;
                    case 1: m_p1.ChannelFilterTapCount = value; break;
                    case 2: m_p2.ChannelFilterTapCount = value; break;
                    case 3: m_p3.ChannelFilterTapCount = value; break;
                    case 4: m_p4.ChannelFilterTapCount = value; break;
                    case 5: m_p5.ChannelFilterTapCount = value; break;
                    case 6: m_p6.ChannelFilterTapCount = value; break;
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
                    case 0: return m_p0.ChannelFilterTaps;
                    case 1: return m_p1.ChannelFilterTaps;
                    case 2: return m_p2.ChannelFilterTaps;
                    case 3: return m_p3.ChannelFilterTaps;
                    case 4: return m_p4.ChannelFilterTaps;
                    case 5: return m_p5.ChannelFilterTaps;
                    case 6: return m_p6.ChannelFilterTaps;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    // A null or empty array is not rejected at this level. It reaches the active
                    // mode object unchanged.
                    case 0: m_p0.ChannelFilterTaps = value; break;
                    case 1: m_p1.ChannelFilterTaps = value; break;
                    case 2: m_p2.ChannelFilterTaps = value; break;
                    case 3: m_p3.ChannelFilterTaps = value; break;
                    case 4: m_p4.ChannelFilterTaps = value; break;
                    case 5: m_p5.ChannelFilterTaps = value; break;
                    case 6: m_p6.ChannelFilterTaps = value; break;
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
                    case 7: return m_p7.Channels;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 7: m_p7.Channels = value; break;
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
                    case 6: return m_p6.ContinuousCapture;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 6: m_p6.ContinuousCapture = value; break;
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
                    case 0: return m_p0.CustomUserPortEnabled;
                    case 1: return m_p1.CustomUserPortEnabled;
                    case 2: return m_p2.CustomUserPortEnabled;
                    case 3: return m_p3.CustomUserPortEnabled;
                    case 4: return m_p4.CustomUserPortEnabled;
                    case 5: return m_p5.CustomUserPortEnabled;
                    case 6: return m_p6.CustomUserPortEnabled;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.CustomUserPortEnabled = value; break;
                    case 1: m_p1.CustomUserPortEnabled = value; break;
                    case 2: m_p2.CustomUserPortEnabled = value; break;
                    case 3: m_p3.CustomUserPortEnabled = value; break;
                    case 4: m_p4.CustomUserPortEnabled = value; break;
                    case 5: m_p5.CustomUserPortEnabled = value; break;
                    case 6: m_p6.CustomUserPortEnabled = value; break;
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
                    case 0: return m_p0.DataFormat;
                    case 1: return m_p1.DataFormat;
                    case 2: return m_p2.DataFormat;
                    case 3: return m_p3.DataFormat;
                    case 4: return m_p4.DataFormat;
                    case 5: return m_p5.DataFormat;
                    case 6: return m_p6.DataFormat;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DataFormat = value; break;
                    case 1: m_p1.DataFormat = value; break;
                    case 2: m_p2.DataFormat = value; break;
                    case 3: m_p3.DataFormat = value; break;
                    case 4: m_p4.DataFormat = value; break;
                    case 5: m_p5.DataFormat = value; break;
                    case 6: m_p6.DataFormat = value; break;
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
                    case 0: return m_p0.DataMarshallingObject;
                    case 1: return m_p1.DataMarshallingObject;
                    case 2: return m_p2.DataMarshallingObject;
                    case 3: return m_p3.DataMarshallingObject;
                    case 4: return m_p4.DataMarshallingObject;
                    case 5: return m_p5.DataMarshallingObject;
                    case 6: return m_p6.DataMarshallingObject;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DataMarshallingObject = value; break;
                    case 1: m_p1.DataMarshallingObject = value; break;
                    case 2: m_p2.DataMarshallingObject = value; break;
                    case 3: m_p3.DataMarshallingObject = value; break;
                    case 4: m_p4.DataMarshallingObject = value; break;
                    case 5: m_p5.DataMarshallingObject = value; break;
                    case 6: m_p6.DataMarshallingObject = value; break;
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
                    case 0: return m_p0.DataSourceLocation;
                    case 1: return m_p1.DataSourceLocation;
                    case 2: return m_p2.DataSourceLocation;
                    case 3: return m_p3.DataSourceLocation;
                    case 4: return m_p4.DataSourceLocation;
                    case 5: return m_p5.DataSourceLocation;
                    case 6: return m_p6.DataSourceLocation;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DataSourceLocation = value; break;
                    case 1: m_p1.DataSourceLocation = value; break;
                    case 2: m_p2.DataSourceLocation = value; break;
                    case 3: m_p3.DataSourceLocation = value; break;
                    case 4: m_p4.DataSourceLocation = value; break;
                    case 5: m_p5.DataSourceLocation = value; break;
                    case 6: m_p6.DataSourceLocation = value; break;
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
                    case 0: return m_p0.DataSourceLocationType;
                    case 1: return m_p1.DataSourceLocationType;
                    case 2: return m_p2.DataSourceLocationType;
                    case 3: return m_p3.DataSourceLocationType;
                    case 4: return m_p4.DataSourceLocationType;
                    case 5: return m_p5.DataSourceLocationType;
                    case 6: return m_p6.DataSourceLocationType;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DataSourceLocationType = value; break;
                    case 1: m_p1.DataSourceLocationType = value; break;
                    case 2: m_p2.DataSourceLocationType = value; break;
                    case 3: m_p3.DataSourceLocationType = value; break;
                    case 4: m_p4.DataSourceLocationType = value; break;
                    case 5: m_p5.DataSourceLocationType = value; break;
                    case 6: m_p6.DataSourceLocationType = value; break;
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
                    case 0: return m_p0.DataSourceSimulationType;
                    case 1: return m_p1.DataSourceSimulationType;
                    case 2: return m_p2.DataSourceSimulationType;
                    case 3: return m_p3.DataSourceSimulationType;
                    case 4: return m_p4.DataSourceSimulationType;
                    case 5: return m_p5.DataSourceSimulationType;
                    case 6: return m_p6.DataSourceSimulationType;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DataSourceSimulationType = value; break;
                    case 1: m_p1.DataSourceSimulationType = value; break;
                    case 2: m_p2.DataSourceSimulationType = value; break;
                    case 3: m_p3.DataSourceSimulationType = value; break;
                    case 4: m_p4.DataSourceSimulationType = value; break;
                    case 5: m_p5.DataSourceSimulationType = value; break;
                    case 6: m_p6.DataSourceSimulationType = value; break;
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
                    case 0: return m_p0.DCCoupled;
                    case 1: return m_p1.DCCoupled;
                    case 2: return m_p2.DCCoupled;
                    case 3: return m_p3.DCCoupled;
                    case 4: return m_p4.DCCoupled;
                    case 5: return m_p5.DCCoupled;
                    case 6: return m_p6.DCCoupled;
                    case 7: return m_p7.DCCoupled;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DCCoupled = value; break;
                    case 1: m_p1.DCCoupled = value; break;
                    case 2: m_p2.DCCoupled = value; break;
                    case 3: m_p3.DCCoupled = value; break;
                    case 4: m_p4.DCCoupled = value; break;
                    case 5: m_p5.DCCoupled = value; break;
                    case 6: m_p6.DCCoupled = value; break;
                    case 7: m_p7.DCCoupled = value; break;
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
                    case 0: return m_p0.DeepCapture;
                    case 1: return m_p1.DeepCapture;
                    case 2: return m_p2.DeepCapture;
                    case 3: return m_p3.DeepCapture;
                    case 4: return m_p4.DeepCapture;
                    case 5: return m_p5.DeepCapture;
                    case 6: return m_p6.DeepCapture;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DeepCapture = value; break;
                    case 1: m_p1.DeepCapture = value; break;
                    case 2: m_p2.DeepCapture = value; break;
                    case 3: m_p3.DeepCapture = value; break;
                    case 4: m_p4.DeepCapture = value; break;
                    case 5: m_p5.DeepCapture = value; break;
                    case 6: m_p6.DeepCapture = value; break;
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
                    case 5: return m_p5.DemodEnabled;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 5: m_p5.DemodEnabled = value; break;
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
                    case 3: return m_p3.DetectorMode;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 3: m_p3.DetectorMode = value; break;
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
                    case 4: return m_p4.DetectorMode1;
                    case 5: return m_p5.DetectorMode1;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_p4.DetectorMode1 = value; break;
                    case 5: m_p5.DetectorMode1 = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Mode-2 Detection Value
        /// </summary>
        public EMIDetector DetectorMode2
        {
            get
            {
                switch (m_selector)
                {
                    case 4: return m_p4.DetectorMode2;
                    case 5: return m_p5.DetectorMode2;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_p4.DetectorMode2 = value; break;
                    case 5: m_p5.DetectorMode2 = value; break;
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
                    case 4: return m_p4.DetectorMode3;
                    case 5: return m_p5.DetectorMode3;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_p4.DetectorMode3 = value; break;
                    case 5: m_p5.DetectorMode3 = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Mode-4 Detection Value
        /// </summary>
        public EMIDetector DetectorMode4
        {
            get
            {
                switch (m_selector)
                {
                    case 4: return m_p4.DetectorMode4;
                    case 5: return m_p5.DetectorMode4;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_p4.DetectorMode4 = value; break;
                    case 5: m_p5.DetectorMode4 = value; break;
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
                    case 7: return m_p7.DetectorType;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 7: m_p7.DetectorType = value; break;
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
                    case 0: return m_p0.DiagnosticMode;
                    case 1: return m_p1.DiagnosticMode;
                    case 2: return m_p2.DiagnosticMode;
                    case 3: return m_p3.DiagnosticMode;
                    case 4: return m_p4.DiagnosticMode;
                    case 5: return m_p5.DiagnosticMode;
                    case 6: return m_p6.DiagnosticMode;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DiagnosticMode = value; break;
                    case 1: m_p1.DiagnosticMode = value; break;
                    case 2: m_p2.DiagnosticMode = value; break;
                    case 3: m_p3.DiagnosticMode = value; break;
                    case 4: m_p4.DiagnosticMode = value; break;
                    case 5: m_p5.DiagnosticMode = value; break;
                    case 6: m_p6.DiagnosticMode = value; break;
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
                    case 0: return m_p0.DodgeSpurs;
                    case 1: return m_p1.DodgeSpurs;
                    case 2: return m_p2.DodgeSpurs;
                    case 3: return m_p3.DodgeSpurs;
                    case 4: return m_p4.DodgeSpurs;
                    case 5: return m_p5.DodgeSpurs;
                    case 6: return m_p6.DodgeSpurs;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.DodgeSpurs = value; break;
                    case 1: m_p1.DodgeSpurs = value; break;
                    case 2: m_p2.DodgeSpurs = value; break;
                    case 3: m_p3.DodgeSpurs = value; break;
                    case 4: m_p4.DodgeSpurs = value; break;
                    case 5: m_p5.DodgeSpurs = value; break;
                    case 6: m_p6.DodgeSpurs = value; break;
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
                    case 7: return m_p7.DoNoiseCorrection;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 7: m_p7.DoNoiseCorrection = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }

        /// <summary>
        /// Do Spur Suppression
        /// </summary>
        public bool DoSpurSuppression
        {
            get
            {
                switch (m_selector)
                {
                    case 7: return m_p7.DoSpurSuppression;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 7: m_p7.DoSpurSuppression = value; break;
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
                    case 4: return m_p4.DwellTime;
                    case 5: return m_p5.DwellTime;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 4: m_p4.DwellTime = value; break;
                    case 5: m_p5.DwellTime = value; break;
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
                    case 0: return m_p0.ElecAttBypass;
                    case 1: return m_p1.ElecAttBypass;
                    case 2: return m_p2.ElecAttBypass;
                    case 3: return m_p3.ElecAttBypass;
                    case 4: return m_p4.ElecAttBypass;
                    case 5: return m_p5.ElecAttBypass;
                    case 6: return m_p6.ElecAttBypass;
                    case 7: return m_p7.ElecAttBypass;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.ElecAttBypass = value; break;
                    case 1: m_p1.ElecAttBypass = value; break;
                    case 2: m_p2.ElecAttBypass = value; break;
                    case 3: m_p3.ElecAttBypass = value; break;
                    case 4: m_p4.ElecAttBypass = value; break;
                    case 5: m_p5.ElecAttBypass = value; break;
                    case 6: m_p6.ElecAttBypass = value; break;
                    case 7: m_p7.ElecAttBypass = value; break;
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
                    case 0: return m_p0.ElecAttenuation;
                    case 1: return m_p1.ElecAttenuation;
                    case 2: return m_p2.ElecAttenuation;
                    case 3: return m_p3.ElecAttenuation;
                    case 4: return m_p4.ElecAttenuation;
                    case 5: return m_p5.ElecAttenuation;
                    case 6: return m_p6.ElecAttenuation;
                    case 7: return m_p7.ElecAttenuation;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.ElecAttenuation = value; break;
                    case 1: m_p1.ElecAttenuation = value; break;
                    case 2: m_p2.ElecAttenuation = value; break;
                    case 3: m_p3.ElecAttenuation = value; break;
                    case 4: m_p4.ElecAttenuation = value; break;
                    case 5: m_p5.ElecAttenuation = value; break;
                    case 6: m_p6.ElecAttenuation = value; break;
                    case 7: m_p7.ElecAttenuation = value; break;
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
                    case 0: return m_p0.EnableAuxTriggerDelay;
                    case 1: return m_p1.EnableAuxTriggerDelay;
                    case 2: return m_p2.EnableAuxTriggerDelay;
                    case 3: return m_p3.EnableAuxTriggerDelay;
                    case 4: return m_p4.EnableAuxTriggerDelay;
                    case 5: return m_p5.EnableAuxTriggerDelay;
                    case 6: return m_p6.EnableAuxTriggerDelay;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.EnableAuxTriggerDelay = value; break;
                    case 1: m_p1.EnableAuxTriggerDelay = value; break;
                    case 2: m_p2.EnableAuxTriggerDelay = value; break;
                    case 3: m_p3.EnableAuxTriggerDelay = value; break;
                    case 4: m_p4.EnableAuxTriggerDelay = value; break;
                    case 5: m_p5.EnableAuxTriggerDelay = value; break;
                    case 6: m_p6.EnableAuxTriggerDelay = value; break;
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
                    case 0: return m_p0.ExtAmpCorIDs;
                    case 1: return m_p1.ExtAmpCorIDs;
                    case 2: return m_p2.ExtAmpCorIDs;
                    case 3: return m_p3.ExtAmpCorIDs;
                    case 4: return m_p4.ExtAmpCorIDs;
                    case 5: return m_p5.ExtAmpCorIDs;
                    case 6: return m_p6.ExtAmpCorIDs;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.ExtAmpCorIDs = value; break;
                    case 1: m_p1.ExtAmpCorIDs = value; break;
                    case 2: m_p2.ExtAmpCorIDs = value; break;
                    case 3: m_p3.ExtAmpCorIDs = value; break;
                    case 4: m_p4.ExtAmpCorIDs = value; break;
                    case 5: m_p5.ExtAmpCorIDs = value; break;
                    case 6: m_p6.ExtAmpCorIDs = value; break;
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
                    case 0: return m_p0.ExtendIfFlatness;
                    case 1: return m_p1.ExtendIfFlatness;
                    case 2: return m_p2.ExtendIfFlatness;
                    case 3: return m_p3.ExtendIfFlatness;
                    case 4: return m_p4.ExtendIfFlatness;
                    case 5: return m_p5.ExtendIfFlatness;
                    case 6: return m_p6.ExtendIfFlatness;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
            set
            {
                switch (m_selector)
                {
                    case 0: m_p0.ExtendIfFlatness = value; break;
                    case 1: m_p1.ExtendIfFlatness = value; break;
                    case 2: m_p2.ExtendIfFlatness = value; break;
                    case 3: m_p3.ExtendIfFlatness = value; break;
                    case 4: m_p4.ExtendIfFlatness = value; break;
                    case 5: m_p5.ExtendIfFlatness = value; break;
                    case 6: m_p6.ExtendIfFlatness = value; break;
                    default: throw new InvalidOperationException("Contained type does not implement");
                }
            }
        }
    }
}
