/*
 * Holds one baseband I/Q capture request, lets callers read and change its settings, and turns
 * those settings into text and back. The constructor builds a BBIQParameters object and fills it
 * with defaults. Every interface property then reads or writes that same object through
 * PhysicsParameters. ToString writes one Name=value line per setting, and ParsePropertyFromString
 * takes one name and value pair, so each written line can be fed back to it. The events, DataRead,
 * DataReadFloat, DataReadLength and PreviewSettings keep no state of their own: they cast the
 * algorithm to a wider interface and forward to it, and do nothing or return null or 0 when the
 * cast fails.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.BBIQ
{
    /// <summary>
    /// Holds the settings for one baseband I/Q capture. Every setting is stored in the
    /// BBIQParameters object created by the constructor, and the properties below only forward to
    /// it, so this class keeps no copy of its own.
    /// </summary>
    public class BBIQRequest : PhysicsRequest, IBBIQRequest3
    {
        /// <summary>
        /// Sets a default for every setting so that a new request can be used, turned to text or
        /// previewed before the caller sets anything.
        /// </summary>
        public BBIQRequest(IPhysicsAlgorithm algorithm)
            :base(algorithm)
        {
            // Set defaults
            m_Parameters = new BBIQParameters();
            // The parameters object is handed the algorithm before any setting is assigned, so it
            // is linked to its engine from the moment it exists.
            m_Parameters.Algorithm = m_algorithm;

            // Each per-input array starts with two elements, and the arrays whose defaults are not
            // spelled out stay at their type's default for both elements.
            PhysicsParameters.AccumulationMode = new AccumulationModeEnum[2];
            // ADCDirect and ADCDither both start false, and bool.ToString writes them as
            // "ADCDirect=False" and "ADCDither=False", which Boolean.Parse reads back unchanged.
            PhysicsParameters.ADCDirect = false;
            PhysicsParameters.ADCDither = false;
            // One block per capture on each input gives the text "BlocksPerCapture=1,1". The two
            // elements are separate slots, so a caller can change one input's count and leave the
            // other as it is.
            PhysicsParameters.BlocksPerCapture = new int[]{1, 1};
            // The block size of 1024 per input is the same number the constructor uses below for
            // HistogramXCount. Nothing in this class ties the two together, so changing one leaves
            // the other unchanged.
            PhysicsParameters.BlockSize = new int[]{1024, 1024};
            // Both center frequencies start at 0.0. ToString writes them in the invariant culture
            // as "CenterFrequency=0,0".
            PhysicsParameters.CenterFrequency = new double[2];
            // The numerator and the denominator both start at 0, so the default ratio has a zero
            // denominator. No code in this class divides by it, and ToString writes each array as
            // "0,0".
            PhysicsParameters.CenterFrequencyRatioDenominator = new int[2];
            PhysicsParameters.CenterFrequencyRatioNumerator = new int[2];
            // The two filter arrays that follow hold the same values in both elements: alpha 0.2
            // and bandwidth 0.8.
            PhysicsParameters.ChannelFilterAlpha = new double[]{0.2, 0.2};
            PhysicsParameters.ChannelFilterBandwidth = new double[]{0.8, 0.8};
            // ChannelFilterDelay starts at 0.0 on both inputs and, like every double array here,
            // is written with the invariant culture so that it reads back on any machine.
            PhysicsParameters.ChannelFilterDelay = new double[2];
            // The tap count of 256 matches the length of the two tap arrays set below, which start
            // with every coefficient at 0.0.
            PhysicsParameters.ChannelFilterTapCount = new int[]{256, 256};
            // If no member of ChannelFilterShapeEnum has the value 0, Enum's ToString writes the
            // default elements as "0,0". Enum.Parse accepts that numeric text, so the defaults
            // still read back.
            PhysicsParameters.ChannelFilterShape = new ChannelFilterShapeEnum[2];
            // If ChannelFilterTapCount is changed, these arrays are not resized to match.
            PhysicsParameters.ChannelFilterTapsReceiverChA = new double[256];
            PhysicsParameters.ChannelFilterTapsReceiverChB = new double[256];
            // ContinuousAcqMode starts false and is written as "ContinuousAcqMode=False".
            PhysicsParameters.ContinuousAcqMode = false;
            // The default location, the local location type and the noise simulation are set
            // together. The location is a scalar string that ParsePropertyFromString never splits
            // on commas, so a comma inside a path is kept whole when it is read back.
            PhysicsParameters.DataSourceLocation = "BBIQTestData.txt";
            PhysicsParameters.DataSourceLocationType = DataSource.LocationType.Local;
            PhysicsParameters.DataSourceSimulationType = DataSource.SimulationType.Noise;
            // ExternalAtten starts at 0.0 on both inputs, written as "ExternalAtten=0,0".
            PhysicsParameters.ExternalAtten = new double[2];
            // 10e6 is 10,000,000. ToString writes this scalar without a culture argument as
            // "ExternalReferenceFrequency=10000000", and ParsePropertyFromString reads it back
            // with double.Parse in the current culture.
            PhysicsParameters.ExternalReferenceFrequency = 10e6;
            // The internal reference is the starting source, but ExternalReferenceFrequency above
            // and ExternalReferenceLockBWType below still get values, so all three settings are
            // defined whichever source a caller chooses later.
            PhysicsParameters.FrequencyReferenceSource = FrequencyReferenceType.InternalFrequencyReference;
            // GainRange starts at 1.0 on each input. The invariant format drops the trailing zero,
            // so ToString writes "GainRange=1,1".
            PhysicsParameters.GainRange = new double[]{1.0, 1.0};
            // HistogramXCount starts at 1024 per input, while HistogramYCount on the next line
            // stays at 0 for both inputs and is written as "HistogramYCount=0,0".
            PhysicsParameters.HistogramXCount = new int[]{1024, 1024};
            PhysicsParameters.HistogramYCount = new int[2];
            // Both histogram gains start at 1.0 on each input, so the X and Y gain lines both read
            // "1,1" by default.
            PhysicsParameters.HistogramXGain = new double[]{1.0, 1.0};
            PhysicsParameters.HistogramYGain = new double[]{1.0, 1.0};
            // InputConfig and InputImpedance take the enum value 0 for both elements. That is the
            // member whose value is 0, or a bare 0 when the enum has no such member.
            PhysicsParameters.InputConfig = new InputConfigEnum[2];
            PhysicsParameters.InputImpedance = new InputImpedanceEnum[2];
            // Only the first element enables inputs; the second starts as InputDisabled.
            PhysicsParameters.InputMode = new InputModeEnum[]{InputModeEnum.Inputs1And2, InputModeEnum.InputDisabled};
            // LowFreqAnalyzerScaling is the only bool setting that starts true. ADCDirect,
            // ADCDither, ContinuousAcqMode and DeepCapture all start false.
            PhysicsParameters.LowFreqAnalyzerScaling = true;
            // OutputDataType and PhaseShift keep their type defaults for both elements: the enum
            // value 0 and 0.0.
            PhysicsParameters.OutputDataType = new OutputDataTypeEnum[2];
            PhysicsParameters.PhaseShift = new double[2];
            // RecycleData starts at High and is written as "RecycleData=High". It is read back
            // with Enum.Parse, which matches member names with case, so "high" would not parse.
            PhysicsParameters.RecycleData = OffLowMedHigh.High;
            // Both elements start at 50e6, and 10e6 is used above as the external reference
            // frequency.
            PhysicsParameters.SampleRate = new double[]{50e6, 50e6};
            // Skew starts at 0.0 on both inputs and is written as "Skew=0,0".
            PhysicsParameters.Skew = new double[2];
            // Both trigger outputs start Off with positive polarity, so the trigger 1 pair and the
            // trigger 2 pair match by default.
            PhysicsParameters.Trigger1Output = TriggerOutType.Off;
            PhysicsParameters.Trigger1OutputPolarity = TriggerOutPolarity.Positive;
            PhysicsParameters.Trigger2Output = TriggerOutType.Off;
            PhysicsParameters.Trigger2OutputPolarity = TriggerOutPolarity.Positive;
            // Delay, holdoff, stable level, period, period time-shift increment and timeout all
            // start at zero. TriggerLevel is the only trigger number with a nonzero default.
            PhysicsParameters.TriggerDelay = 0.0;
            PhysicsParameters.TriggerHoldoff = 0.0;
            // With TriggerSource set to Free below, the level, slope and timeout defaults are only
            // a starting point for when another source is chosen.
            PhysicsParameters.TriggerLevel = 0.5;
            PhysicsParameters.TriggerLevelStable = 0.0;
            // PerStart is the starting trigger mode, with TriggerPeriod at 0 and no time-shift
            // increment.
            PhysicsParameters.TriggerMode = TriggerModeEnum.PerStart;
            PhysicsParameters.TriggerPeriod = 0;
            PhysicsParameters.TriggerPeriodTimeShiftIncrement = 0.0;
            PhysicsParameters.TriggerSlope = TriggerSlope.Positive;
            PhysicsParameters.TriggerSource = TriggerSource.Free;
            PhysicsParameters.TriggerTimeout = 0.0;
            // new Guid() gives Guid.Empty, not a newly generated identifier, so every new request
            // starts with the same ResourceHandle until a caller assigns one.
            PhysicsParameters.ResourceHandle = new Guid();
            // DeepCapture starts false and DataFormat starts at Double, written as
            // "DeepCapture=False" and "DataFormat=Double".
            PhysicsParameters.DeepCapture = false;
            PhysicsParameters.DataFormat = DataFormat.Double;
            PhysicsParameters.ExternalReferenceLockBWType = ExternalReferenceLockBWType.Narrow;
            // CaptureID also starts as new Guid(), so it holds the same value as ResourceHandle's
            // default until either one is set.
            PhysicsParameters.CaptureID = new Guid();
            // An empty name is written as "CaptureName=". ParsePropertyFromString turns an empty
            // value into null, so after a round trip through text this default comes back as null,
            // not as an empty string.
            PhysicsParameters.CaptureName = "";
            // Along with InputMode, this is one of the two enum arrays given explicit values
            // rather than the type default. Both inputs start with 64-bit packing.
            PhysicsParameters.CaptureBitPacking = new CaptureBitPackingEnum[]{CaptureBitPackingEnum.Pack64Bits, CaptureBitPackingEnum.Pack64Bits};
            // DataMarshallingObject is the only setting that ToString does not write and
            // ParsePropertyFromString does not read. A request rebuilt from text keeps the
            // marshalling object its own constructor made.
            PhysicsParameters.DataMarshallingObject = new DataMarshalling.DataMarshallingObject();
            // ChannelFilterMode is set last and holds ChannelFilterTapMode values, left at that
            // enum's value 0 for both elements.
            PhysicsParameters.ChannelFilterMode = new ChannelFilterTapMode[2];
        }


        /// <summary>
        /// Hides the base property with the derived type so callers can reach the BBIQ-only
        /// settings without a cast.
        /// </summary>
        public new BBIQParameters PhysicsParameters
        {
            get
            {
                // The 'as' cast yields null if m_Parameters has been replaced by a different
                // parameters type, and every property below would then throw.
                return m_Parameters as BBIQParameters;
            }
        }

        #region IBBIQRequest Members

        /// <summary>
        /// The array properties return and store the array reference itself. A caller that changes
        /// an element of the array it gets back changes the request's setting directly.
        /// </summary>
        public AccumulationModeEnum[] AccumulationMode
        {
            get
            {
                return PhysicsParameters.AccumulationMode;
            }
            set
            {
                PhysicsParameters.AccumulationMode = value;
            }
        }

        /// <summary>
        /// Scalar settings such as this bool are returned by value. Unlike with the array
        /// properties, a caller cannot change the request through a value it has read and must
        /// assign through the setter.
        /// </summary>
        public bool ADCDirect
        {
            get
            {
                return PhysicsParameters.ADCDirect;
            }
            set
            {
                PhysicsParameters.ADCDirect = value;
            }
        }

        public bool ADCDither
        {
            get
            {
                return PhysicsParameters.ADCDither;
            }
            set
            {
                PhysicsParameters.ADCDither = value;
            }
        }

        /// <summary>
        /// Assigning an array replaces the stored reference outright. This class does not compare
        /// its length with the two elements the constructor creates, so a one-element or
        /// three-element array is accepted here.
        /// </summary>
        public int[] BlocksPerCapture
        {
            get
            {
                return PhysicsParameters.BlocksPerCapture;
            }
            set
            {
                PhysicsParameters.BlocksPerCapture = value;
            }
        }

        public int[] BlockSize
        {
            get
            {
                return PhysicsParameters.BlockSize;
            }
            set
            {
                PhysicsParameters.BlockSize = value;
            }
        }

        /// <summary>
        /// Each element is written with the invariant culture and read back the same way, so a
        /// value such as 2.4e9 keeps '.' as its decimal separator in the text.
        /// </summary>
        public double[] CenterFrequency
        {
            get
            {
                return PhysicsParameters.CenterFrequency;
            }
            set
            {
                PhysicsParameters.CenterFrequency = value;
            }
        }

        /// <summary>
        /// This class forwards the numerator and denominator arrays separately and never compares
        /// their lengths, so after separate assignments they can hold different numbers of
        /// elements.
        /// </summary>
        public int[] CenterFrequencyRatioDenominator
        {
            get
            {
                return PhysicsParameters.CenterFrequencyRatioDenominator;
            }
            set
            {
                PhysicsParameters.CenterFrequencyRatioDenominator = value;
            }
        }

        public int[] CenterFrequencyRatioNumerator
        {
            get
            {
                return PhysicsParameters.CenterFrequencyRatioNumerator;
            }
            set
            {
                PhysicsParameters.CenterFrequencyRatioNumerator = value;
            }
        }

        public double[] ChannelFilterAlpha
        {
            get
            {
                return PhysicsParameters.ChannelFilterAlpha;
            }
            set
            {
                PhysicsParameters.ChannelFilterAlpha = value;
            }
        }

        /// <summary>
        /// Bandwidth and alpha are separate arrays. Nothing here keeps their lengths equal to each
        /// other or to the two inputs the constructor sets up.
        /// </summary>
        public double[] ChannelFilterBandwidth
        {
            get
            {
                return PhysicsParameters.ChannelFilterBandwidth;
            }
            set
            {
                PhysicsParameters.ChannelFilterBandwidth = value;
            }
        }

        public double[] ChannelFilterDelay
        {
            get
            {
                return PhysicsParameters.ChannelFilterDelay;
            }
            set
            {
                PhysicsParameters.ChannelFilterDelay = value;
            }
        }

        public int[] ChannelFilterTapCount
        {
            get
            {
                return PhysicsParameters.ChannelFilterTapCount;
            }
            set
            {
                PhysicsParameters.ChannelFilterTapCount = value;
            }
        }

        public ChannelFilterShapeEnum[] ChannelFilterShape
        {
            get
            {
                return PhysicsParameters.ChannelFilterShape;
            }
            set
            {
                PhysicsParameters.ChannelFilterShape = value;
            }
        }

        /// <summary>
        /// The taps for channels A and B are separate arrays. Each has its own text line and its
        /// own parse branch, so the two channels can hold different numbers of coefficients.
        /// </summary>
        public double[] ChannelFilterTapsReceiverChA
        {
            get
            {
                return PhysicsParameters.ChannelFilterTapsReceiverChA;
            }
            set
            {
                PhysicsParameters.ChannelFilterTapsReceiverChA = value;
            }
        }

        public double[] ChannelFilterTapsReceiverChB
        {
            get
            {
                return PhysicsParameters.ChannelFilterTapsReceiverChB;
            }
            set
            {
                PhysicsParameters.ChannelFilterTapsReceiverChB = value;
            }
        }

        public bool ContinuousAcqMode
        {
            get
            {
                return PhysicsParameters.ContinuousAcqMode;
            }
            set
            {
                PhysicsParameters.ContinuousAcqMode = value;
            }
        }

        public string DataSourceLocation
        {
            get
            {
                return PhysicsParameters.DataSourceLocation;
            }
            set
            {
                PhysicsParameters.DataSourceLocation = value;
            }
        }

        public DataSource.LocationType DataSourceLocationType
        {
            get
            {
                return PhysicsParameters.DataSourceLocationType;
            }
            set
            {
                PhysicsParameters.DataSourceLocationType = value;
            }
        }

        public Physics.DataSource.SimulationType DataSourceSimulationType
        {
            get
            {
                return PhysicsParameters.DataSourceSimulationType;
            }
            set
            {
                PhysicsParameters.DataSourceSimulationType = value;
            }
        }

        public double[] ExternalAtten
        {
            get
            {
                return PhysicsParameters.ExternalAtten;
            }
            set
            {
                PhysicsParameters.ExternalAtten = value;
            }
        }

        public double ExternalReferenceFrequency
        {
            get
            {
                return PhysicsParameters.ExternalReferenceFrequency;
            }
            set
            {
                PhysicsParameters.ExternalReferenceFrequency = value;
            }
        }

        public FrequencyReferenceType FrequencyReferenceSource
        {
            get
            {
                return PhysicsParameters.FrequencyReferenceSource;
            }
            set
            {
                PhysicsParameters.FrequencyReferenceSource = value;
            }
        }

        public double[] GainRange
        {
            get
            {
                return PhysicsParameters.GainRange;
            }
            set
            {
                PhysicsParameters.GainRange = value;
            }
        }

        public int[] HistogramXCount
        {
            get
            {
                return PhysicsParameters.HistogramXCount;
            }
            set
            {
                PhysicsParameters.HistogramXCount = value;
            }
        }

        public int[] HistogramYCount
        {
            get
            {
                return PhysicsParameters.HistogramYCount;
            }
            set
            {
                PhysicsParameters.HistogramYCount = value;
            }
        }

        public double[] HistogramXGain
        {
            get
            {
                return PhysicsParameters.HistogramXGain;
            }
            set
            {
                PhysicsParameters.HistogramXGain = value;
            }
        }

        public double[] HistogramYGain
        {
            get
            {
                return PhysicsParameters.HistogramYGain;
            }
            set
            {
                PhysicsParameters.HistogramYGain = value;
            }
        }

        public InputConfigEnum[] InputConfig
        {
            get
            {
                return PhysicsParameters.InputConfig;
            }
            set
            {
                PhysicsParameters.InputConfig = value;
            }
        }

        public InputImpedanceEnum[] InputImpedance
        {
            get
            {
                return PhysicsParameters.InputImpedance;
            }
            set
            {
                PhysicsParameters.InputImpedance = value;
            }
        }

        /// <summary>
        /// InputMode is the only array whose two default elements differ. As with the other array
        /// setters, a replacement of any length is stored without a check.
        /// </summary>
        public InputModeEnum[] InputMode
        {
            get
            {
                return PhysicsParameters.InputMode;
            }
            set
            {
                PhysicsParameters.InputMode = value;
            }
        }

        public bool LowFreqAnalyzerScaling
        {
            get
            {
                return PhysicsParameters.LowFreqAnalyzerScaling;
            }
            set
            {
                PhysicsParameters.LowFreqAnalyzerScaling = value;
            }
        }

        public OutputDataTypeEnum[] OutputDataType
        {
            get
            {
                return PhysicsParameters.OutputDataType;
            }
            set
            {
                PhysicsParameters.OutputDataType = value;
            }
        }

        public double[] PhaseShift
        {
            get
            {
                return PhysicsParameters.PhaseShift;
            }
            set
            {
                PhysicsParameters.PhaseShift = value;
            }
        }

        public OffLowMedHigh RecycleData
        {
            get
            {
                return PhysicsParameters.RecycleData;
            }
            set
            {
                PhysicsParameters.RecycleData = value;
            }
        }

        /// <summary>
        /// SampleRate is per input, so each element can be changed on its own. Scalar settings such
        /// as ExternalReferenceFrequency hold one value for the whole request.
        /// </summary>
        public double[] SampleRate
        {
            get
            {
                return PhysicsParameters.SampleRate;
            }
            set
            {
                PhysicsParameters.SampleRate = value;
            }
        }

        public double[] Skew
        {
            get
            {
                return PhysicsParameters.Skew;
            }
            set
            {
                PhysicsParameters.Skew = value;
            }
        }

        public TriggerOutType Trigger1Output
        {
            get
            {
                return PhysicsParameters.Trigger1Output;
            }
            set
            {
                PhysicsParameters.Trigger1Output = value;
            }
        }
    
        public TriggerOutPolarity Trigger1OutputPolarity
        {
            get
            {
                return PhysicsParameters.Trigger1OutputPolarity;
            }
            set
            {
                PhysicsParameters.Trigger1OutputPolarity = value;
            }
        }

        public TriggerOutType Trigger2Output
        {
            get
            {
                return PhysicsParameters.Trigger2Output;
            }
            set
            {
                PhysicsParameters.Trigger2Output = value;
            }
        }

        public TriggerOutPolarity Trigger2OutputPolarity
        {
            get
            {
                return PhysicsParameters.Trigger2OutputPolarity;
            }
            set
            {
                PhysicsParameters.Trigger2OutputPolarity = value;
            }
        }

        /// <summary>
        /// TriggerDelay and the other trigger timing values are single doubles for the whole
        /// request, not per-input arrays. Each is written as one number on its own line.
        /// </summary>
        public double TriggerDelay
        {
            get
            {
                return PhysicsParameters.TriggerDelay;
            }
            set
            {
                PhysicsParameters.TriggerDelay = value;
            }
        }

        public double TriggerHoldoff
        {
            get
            {
                return PhysicsParameters.TriggerHoldoff;
            }
            set
            {
                PhysicsParameters.TriggerHoldoff = value;
            }
        }

        public double TriggerLevel
        {
            get
            {
                return PhysicsParameters.TriggerLevel;
            }
            set
            {
                PhysicsParameters.TriggerLevel = value;
            }
        }

        public double TriggerLevelStable
        {
            get
            {
                return PhysicsParameters.TriggerLevelStable;
            }
            set
            {
                PhysicsParameters.TriggerLevelStable = value;
            }
        }

        public TriggerModeEnum TriggerMode
        {
            get
            {
                return PhysicsParameters.TriggerMode;
            }
            set
            {
                PhysicsParameters.TriggerMode = value;
            }
        }

        /// <summary>
        /// TriggerPeriod is the only trigger number held as an int; the other numeric trigger
        /// settings are doubles.
        /// </summary>
        public int TriggerPeriod
        {
            get
            {
                return PhysicsParameters.TriggerPeriod;
            }
            set
            {
                PhysicsParameters.TriggerPeriod = value;
            }
        }

        public double TriggerPeriodTimeShiftIncrement
        {
            get
            {
                return PhysicsParameters.TriggerPeriodTimeShiftIncrement;
            }
            set
            {
                PhysicsParameters.TriggerPeriodTimeShiftIncrement = value;
            }
        }

        public TriggerSlope TriggerSlope
        {
            get
            {
                return PhysicsParameters.TriggerSlope;
            }
            set
            {
                PhysicsParameters.TriggerSlope = value;
            }
        }

        public TriggerSource TriggerSource
        {
            get
            {
                return PhysicsParameters.TriggerSource;
            }
            set
            {
                PhysicsParameters.TriggerSource = value;
            }
        }

        public double TriggerTimeout
        {
            get
            {
                return PhysicsParameters.TriggerTimeout;
            }
            set
            {
                PhysicsParameters.TriggerTimeout = value;
            }
        }

        /// <summary>
        /// ResourceHandle is a Guid held by value. DataRead and DataReadFloat take their own
        /// resourceHandle argument and do not read this property.
        /// </summary>
        public Guid ResourceHandle
        {
            get
            {
                return PhysicsParameters.ResourceHandle;
            }
            set
            {
                PhysicsParameters.ResourceHandle = value;
            }
        }

        public bool DeepCapture
        {
            get
            {
                return PhysicsParameters.DeepCapture;
            }
            set
            {
                PhysicsParameters.DeepCapture = value;
            }
        }

        public DataFormat DataFormat
        {
            get
            {
                return PhysicsParameters.DataFormat;
            }
            set
            {
                PhysicsParameters.DataFormat = value;
            }
        }

        public ExternalReferenceLockBWType ExternalReferenceLockBWType
        {
            get
            {
                return PhysicsParameters.ExternalReferenceLockBWType;
            }
            set
            {
                PhysicsParameters.ExternalReferenceLockBWType = value;
            }
        }

        /// <summary>
        /// CaptureID is separate from the parameter Guid the events are keyed on. The event
        /// accessors read PhysicsParameters.Guid, not this property.
        /// </summary>
        public Guid CaptureID
        {
            get
            {
                return PhysicsParameters.CaptureID;
            }
            set
            {
                PhysicsParameters.CaptureID = value;
            }
        }

        /// <summary>
        /// CaptureName is a plain string and may be null, which ToString writes as "CaptureName="
        /// with nothing after it.
        /// </summary>
        public string CaptureName
        {
            get
            {
                return PhysicsParameters.CaptureName;
            }
            set
            {
                PhysicsParameters.CaptureName = value;
            }
        }

        public CaptureBitPackingEnum[] CaptureBitPacking
        {
            get
            {
                return PhysicsParameters.CaptureBitPacking;
            }
            set
            {
                PhysicsParameters.CaptureBitPacking = value;
            }
        }

        public DataMarshalling.DataMarshallingObject DataMarshallingObject
        {
            get
            {
                return PhysicsParameters.DataMarshallingObject;
            }
            set
            {
                PhysicsParameters.DataMarshallingObject = value;
            }
        }

        public ChannelFilterTapMode[] ChannelFilterMode
        {
            get
            {
                return PhysicsParameters.ChannelFilterMode;
            }
            set
            {
                PhysicsParameters.ChannelFilterMode = value;
            }
        }

        #endregion

        #region IBBIQEvents Members
        /// <summary>
        /// Handlers are not kept here. They are registered with the algorithm under this request's
        /// parameter Guid, so the engine can tell which request each handler belongs to.
        /// </summary>
        public event WaitForTriggerEventHandler WaitForTrigger
        {
            add
            {
                // Taking the lock makes add and remove on this request run one at a time; it does
                // not stop other requests from registering with the same algorithm at the same
                // moment.
                System.Threading.Monitor.Enter(m_eventLock);
                // Monitor.Enter runs before the try, and the finally always calls Monitor.Exit. If
                // the algorithm's add method throws, the lock is still released and the exception
                // goes on to the caller.
                try
                {
                    // If the algorithm does not implement IBBIQEventsAlgorithm, the handler is dropped
                    // and nothing reports it.
                    IBBIQEventsAlgorithm bbiqAlg = m_algorithm as IBBIQEventsAlgorithm;

                    // This class keeps no record of the handlers it passes on. Adding the same
                    // handler twice hands it to the algorithm twice, and whether that means two
                    // registrations is up to the algorithm.
                    if (bbiqAlg != null)
                        bbiqAlg.AddWaitForTriggerEventHandler(value, this.PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                // A handler is removed under the same Guid it was added with, so the parameter
                // Guid must not change while handlers are attached.
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // The algorithm is cast again on each call rather than cached, so a remove
                    // goes to whatever m_algorithm refers to at that moment.
                    IBBIQEventsAlgorithm bbiqAlg = m_algorithm as IBBIQEventsAlgorithm;

                    // When the cast fails, remove returns without any signal, just as add dropped
                    // the handler in the same case. The two stay consistent even when the
                    // algorithm lacks the events interface.
                    if (bbiqAlg != null)
                        bbiqAlg.RemoveWaitForTriggerEventHandler(value, this.PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// Registered and removed like WaitForTrigger: under the lock and keyed by the parameter
        /// Guid.
        /// </summary>
        public event EventHandler Triggered
        {
            // Triggered uses the plain EventHandler delegate type. Its registration follows the
            // same lock, cast and Guid key as the other two events.
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    // A handler added while the algorithm lacks IBBIQEventsAlgorithm is never
                    // passed to the algorithm at all, so nothing is registered for it.
                    IBBIQEventsAlgorithm bbiqAlg = m_algorithm as IBBIQEventsAlgorithm;

                    if (bbiqAlg != null)
                        bbiqAlg.AddTriggeredEventHandler(value, this.PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IBBIQEventsAlgorithm bbiqAlg = m_algorithm as IBBIQEventsAlgorithm;

                    if (bbiqAlg != null)
                        bbiqAlg.RemoveTriggeredEventHandler(value, this.PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        /// <summary>
        /// Registered and removed like the other events. A handler is dropped when the algorithm
        /// does not support BBIQ events.
        /// </summary>
        public event CompleteEventHandler Complete
        {
            // Complete shares m_eventLock with the other two events. An add on Complete waits
            // while an add or remove on WaitForTrigger or Triggered of the same request holds the
            // lock.
            add
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IBBIQEventsAlgorithm bbiqAlg = m_algorithm as IBBIQEventsAlgorithm;

                    if (bbiqAlg != null)
                        bbiqAlg.AddCompleteEventHandler(value, this.PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(m_eventLock);
                try
                {
                    IBBIQEventsAlgorithm bbiqAlg = m_algorithm as IBBIQEventsAlgorithm;

                    if (bbiqAlg != null)
                        bbiqAlg.RemoveCompleteEventHandler(value, this.PhysicsParameters.Guid);
                }
                finally
                {
                    System.Threading.Monitor.Exit(m_eventLock);
                }
            }
        }
        public bool notifyFlag;
        /// <summary>
        /// There is one lock per request, created by the field initializer before the constructor
        /// body runs, so it exists before any handler can be added. Because it is private, no
        /// outside code can take it and block these accessors.
        /// </summary>
        private object m_eventLock = new object();

        #endregion

        #region IBBIQParams2 Members

        /// <summary>
        /// Reads a run of samples for one channel from the engine, given an offset and a length. It
        /// returns null, rather than throwing, when the algorithm does not implement
        /// IPhysicsAlgorithm2, so callers must check for null.
        /// </summary>
        public double[] DataRead(int channel, int offset, int length, Guid resourceHandle)
        {
            // sampleData stays null unless the algorithm implements IPhysicsAlgorithm2. Channel,
            // offset and length are not checked here and reach the algorithm exactly as given.
            double[] sampleData = null;
            IPhysicsAlgorithm2 phyAlg2 = m_algorithm as IPhysicsAlgorithm2;

            if (phyAlg2 != null)
            {
                // Whatever array the algorithm returns goes back to the caller as it is. Its
                // length is not checked here against the requested length.
                sampleData = phyAlg2.DataRead(channel, offset, length, resourceHandle);
            }
            return sampleData;
        }
        #endregion

        #region IBBIQRequest2 Members


        /// <summary>
        /// Returns 0 when the algorithm cannot read data. That 0 cannot be told apart from a real
        /// length of zero.
        /// </summary>
        public int DataReadLength()
        {
            // requiredLength starts at 0 and is replaced only by the algorithm's answer. For
            // example, an algorithm reporting 4096 makes this method return 4096, and one without
            // IPhysicsAlgorithm2 makes it return 0.
            int requiredLength = 0;
            IPhysicsAlgorithm2 phyAlg2 = m_algorithm as IPhysicsAlgorithm2;

            if (phyAlg2 != null)
            {
                requiredLength = phyAlg2.DataReadLength();
            }
            return requiredLength;
        }

        #endregion

        #region IBBIQParams2 Members


        /// <summary>
        /// The float counterpart of DataRead, with the same null result when the algorithm lacks
        /// IPhysicsAlgorithm2.
        /// </summary>
        public float[] DataReadFloat(int channel, int offset, int length, Guid resourceHandle)
        {
            // DataReadFloat has the same shape as DataRead but calls the algorithm's
            // DataReadFloat, so both read paths take the same channel, offset, length and handle
            // arguments.
            float[] sampleData = null;
            IPhysicsAlgorithm2 phyAlg2 = m_algorithm as IPhysicsAlgorithm2;

            if (phyAlg2 != null)
            {
                // The float array is returned as the algorithm gives it, with no conversion from
                // or comparison with the double path.
                sampleData = phyAlg2.DataReadFloat(channel, offset, length, resourceHandle);
            }
            return sampleData;
        }


        /// <summary>
        /// The algorithm works on a clone of the parameters, so a preview cannot change this
        /// request's settings.
        /// </summary>
        public CompleteEventArgs PreviewSettings()
        {
            // The 'as' casts make the result null when the algorithm returns something other than
            // CompleteEventArgs; a failed inner cast passes null to PreviewSettings.
            return m_algorithm.PreviewSettings(m_Parameters.Clone() as Physics.PhysicsParameters) as CompleteEventArgs;
        }

        #endregion

        #region IPhysicsRequest Members

        /// <summary>
        /// Writes one "Name=value" line per setting. Array elements are joined by commas, and a
        /// null array or string is written as "Name=" with nothing after it.
        /// ParsePropertyFromString reads each line back, turning "Name=" into null. For example,
        /// the default BlockSize is written as "BlockSize=1024,1024".
        /// </summary>
        public override string ToString()
        {
            // One StringBuilder collects every line in a fixed order that matches the order of the
            // branches in ParsePropertyFromString. The parser handles one name at a time, so it
            // does not rely on that order.
            StringBuilder sb = new StringBuilder();

            // An array with no elements is also written as "Name=", so it reads back as null
            // rather than as an empty array.
            if (AccumulationMode == null) { sb.AppendLine("AccumulationMode="); } else
            {
                // For an array {A, B} the loop writes "A", then ",B". A two-element array
                // therefore gives "AccumulationMode=A,B", with a comma only between elements and
                // none at the end.
                sb.Append("AccumulationMode=");
                for (int j = 0; j < AccumulationMode.Length; j++)
                    sb.Append((j>0 ? "," : "") + AccumulationMode[j].ToString());
                // AppendLine("") ends the line begun by Append, so each setting takes exactly one
                // line.
                sb.AppendLine("");
            }
            // Scalar settings skip the null branch because bool, double, int, enum and Guid values
            // cannot be null; only arrays and strings get a "Name=" case.
            sb.AppendLine("ADCDirect=" + ADCDirect.ToString());

            sb.AppendLine("ADCDither=" + ADCDither.ToString());

            if (BlocksPerCapture == null) { sb.AppendLine("BlocksPerCapture="); } else
            {
                sb.Append("BlocksPerCapture=");
                // int elements use ToString without a culture argument. With the default format,
                // only the minus sign of a negative value could depend on the current culture.
                for (int j = 0; j < BlocksPerCapture.Length; j++)
                    sb.Append((j>0 ? "," : "") + BlocksPerCapture[j].ToString());
                sb.AppendLine("");
            }
            if (BlockSize == null) { sb.AppendLine("BlockSize="); } else
            {
                sb.Append("BlockSize=");
                for (int j = 0; j < BlockSize.Length; j++)
                    sb.Append((j>0 ? "," : "") + BlockSize[j].ToString());
                sb.AppendLine("");
            }
            // Double elements are formatted with CultureInfo.InvariantCulture, so the decimal
            // separator is '.' and cannot be confused with the ',' that separates elements.
            if (CenterFrequency == null) { sb.AppendLine("CenterFrequency="); } else
            {
                sb.Append("CenterFrequency=");
                for (int j = 0; j < CenterFrequency.Length; j++)
                    sb.Append((j>0 ? "," : "") + CenterFrequency[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (CenterFrequencyRatioDenominator == null) { sb.AppendLine("CenterFrequencyRatioDenominator="); } else
            {
                sb.Append("CenterFrequencyRatioDenominator=");
                for (int j = 0; j < CenterFrequencyRatioDenominator.Length; j++)
                    sb.Append((j>0 ? "," : "") + CenterFrequencyRatioDenominator[j].ToString());
                sb.AppendLine("");
            }
            if (CenterFrequencyRatioNumerator == null) { sb.AppendLine("CenterFrequencyRatioNumerator="); } else
            {
                sb.Append("CenterFrequencyRatioNumerator=");
                for (int j = 0; j < CenterFrequencyRatioNumerator.Length; j++)
                    sb.Append((j>0 ? "," : "") + CenterFrequencyRatioNumerator[j].ToString());
                sb.AppendLine("");
            }
            // With the defaults this writes "ChannelFilterAlpha=0.2,0.2".
            if (ChannelFilterAlpha == null) { sb.AppendLine("ChannelFilterAlpha="); } else
            {
                sb.Append("ChannelFilterAlpha=");
                for (int j = 0; j < ChannelFilterAlpha.Length; j++)
                    sb.Append((j>0 ? "," : "") + ChannelFilterAlpha[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (ChannelFilterBandwidth == null) { sb.AppendLine("ChannelFilterBandwidth="); } else
            {
                sb.Append("ChannelFilterBandwidth=");
                for (int j = 0; j < ChannelFilterBandwidth.Length; j++)
                    sb.Append((j>0 ? "," : "") + ChannelFilterBandwidth[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (ChannelFilterDelay == null) { sb.AppendLine("ChannelFilterDelay="); } else
            {
                sb.Append("ChannelFilterDelay=");
                for (int j = 0; j < ChannelFilterDelay.Length; j++)
                    sb.Append((j>0 ? "," : "") + ChannelFilterDelay[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (ChannelFilterTapCount == null) { sb.AppendLine("ChannelFilterTapCount="); } else
            {
                sb.Append("ChannelFilterTapCount=");
                for (int j = 0; j < ChannelFilterTapCount.Length; j++)
                    sb.Append((j>0 ? "," : "") + ChannelFilterTapCount[j].ToString());
                sb.AppendLine("");
            }
            if (ChannelFilterShape == null) { sb.AppendLine("ChannelFilterShape="); } else
            {
                sb.Append("ChannelFilterShape=");
                for (int j = 0; j < ChannelFilterShape.Length; j++)
                    sb.Append((j>0 ? "," : "") + ChannelFilterShape[j].ToString());
                sb.AppendLine("");
            }
            // With the default 256 zero taps, this line is "ChannelFilterTapsReceiverChA="
            // followed by 256 zeros joined by 255 commas.
            if (ChannelFilterTapsReceiverChA == null) { sb.AppendLine("ChannelFilterTapsReceiverChA="); } else
            {
                sb.Append("ChannelFilterTapsReceiverChA=");
                for (int j = 0; j < ChannelFilterTapsReceiverChA.Length; j++)
                    sb.Append((j>0 ? "," : "") + ChannelFilterTapsReceiverChA[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (ChannelFilterTapsReceiverChB == null) { sb.AppendLine("ChannelFilterTapsReceiverChB="); } else
            {
                sb.Append("ChannelFilterTapsReceiverChB=");
                for (int j = 0; j < ChannelFilterTapsReceiverChB.Length; j++)
                    sb.Append((j>0 ? "," : "") + ChannelFilterTapsReceiverChB[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            sb.AppendLine("ContinuousAcqMode=" + ContinuousAcqMode.ToString());

            // A null location and an empty location both produce "DataSourceLocation=", and both
            // read back as null.
            if (DataSourceLocation == null) { sb.AppendLine("DataSourceLocation="); } else sb.AppendLine("DataSourceLocation=" + DataSourceLocation);
            // Enum scalars are written with Enum's ToString, which gives the member name, the same
            // text Enum.Parse expects when the line is read back.
            sb.AppendLine("DataSourceLocationType=" + DataSourceLocationType.ToString());

            sb.AppendLine("DataSourceSimulationType=" + DataSourceSimulationType.ToString());

            if (ExternalAtten == null) { sb.AppendLine("ExternalAtten="); } else
            {
                sb.Append("ExternalAtten=");
                for (int j = 0; j < ExternalAtten.Length; j++)
                    sb.Append((j>0 ? "," : "") + ExternalAtten[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            // Scalar doubles such as this one are written without a culture argument, unlike the
            // array elements above, so their decimal separator follows the current culture.
            sb.AppendLine("ExternalReferenceFrequency=" + ExternalReferenceFrequency.ToString());

            sb.AppendLine("FrequencyReferenceSource=" + FrequencyReferenceSource.ToString());

            if (GainRange == null) { sb.AppendLine("GainRange="); } else
            {
                sb.Append("GainRange=");
                for (int j = 0; j < GainRange.Length; j++)
                    sb.Append((j>0 ? "," : "") + GainRange[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            // Integer arrays such as HistogramXCount are written without a culture argument; the
            // default gives "HistogramXCount=1024,1024".
            if (HistogramXCount == null) { sb.AppendLine("HistogramXCount="); } else
            {
                sb.Append("HistogramXCount=");
                for (int j = 0; j < HistogramXCount.Length; j++)
                    sb.Append((j>0 ? "," : "") + HistogramXCount[j].ToString());
                sb.AppendLine("");
            }
            if (HistogramYCount == null) { sb.AppendLine("HistogramYCount="); } else
            {
                sb.Append("HistogramYCount=");
                for (int j = 0; j < HistogramYCount.Length; j++)
                    sb.Append((j>0 ? "," : "") + HistogramYCount[j].ToString());
                sb.AppendLine("");
            }
            if (HistogramXGain == null) { sb.AppendLine("HistogramXGain="); } else
            {
                sb.Append("HistogramXGain=");
                for (int j = 0; j < HistogramXGain.Length; j++)
                    sb.Append((j>0 ? "," : "") + HistogramXGain[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (HistogramYGain == null) { sb.AppendLine("HistogramYGain="); } else
            {
                sb.Append("HistogramYGain=");
                for (int j = 0; j < HistogramYGain.Length; j++)
                    sb.Append((j>0 ? "," : "") + HistogramYGain[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (InputConfig == null) { sb.AppendLine("InputConfig="); } else
            {
                sb.Append("InputConfig=");
                for (int j = 0; j < InputConfig.Length; j++)
                    sb.Append((j>0 ? "," : "") + InputConfig[j].ToString());
                sb.AppendLine("");
            }
            if (InputImpedance == null) { sb.AppendLine("InputImpedance="); } else
            {
                sb.Append("InputImpedance=");
                for (int j = 0; j < InputImpedance.Length; j++)
                    sb.Append((j>0 ? "," : "") + InputImpedance[j].ToString());
                sb.AppendLine("");
            }
            // The default InputMode gives "InputMode=Inputs1And2,InputDisabled", one member name
            // per element.
            if (InputMode == null) { sb.AppendLine("InputMode="); } else
            {
                sb.Append("InputMode=");
                for (int j = 0; j < InputMode.Length; j++)
                    sb.Append((j>0 ? "," : "") + InputMode[j].ToString());
                sb.AppendLine("");
            }
            sb.AppendLine("LowFreqAnalyzerScaling=" + LowFreqAnalyzerScaling.ToString());

            if (OutputDataType == null) { sb.AppendLine("OutputDataType="); } else
            {
                sb.Append("OutputDataType=");
                for (int j = 0; j < OutputDataType.Length; j++)
                    sb.Append((j>0 ? "," : "") + OutputDataType[j].ToString());
                sb.AppendLine("");
            }
            if (PhaseShift == null) { sb.AppendLine("PhaseShift="); } else
            {
                sb.Append("PhaseShift=");
                for (int j = 0; j < PhaseShift.Length; j++)
                    sb.Append((j>0 ? "," : "") + PhaseShift[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            sb.AppendLine("RecycleData=" + RecycleData.ToString());

            // In the invariant culture, 50e6 prints as "50000000", so the default line is
            // "SampleRate=50000000,50000000".
            if (SampleRate == null) { sb.AppendLine("SampleRate="); } else
            {
                sb.Append("SampleRate=");
                for (int j = 0; j < SampleRate.Length; j++)
                    sb.Append((j>0 ? "," : "") + SampleRate[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            if (Skew == null) { sb.AppendLine("Skew="); } else
            {
                sb.Append("Skew=");
                for (int j = 0; j < Skew.Length; j++)
                    sb.Append((j>0 ? "," : "") + Skew[j].ToString(CultureInfo.InvariantCulture));
                sb.AppendLine("");
            }
            // Each trigger's output and polarity get separate lines: output, then polarity for
            // trigger 1, then the same two for trigger 2.
            sb.AppendLine("Trigger1Output=" + Trigger1Output.ToString());

            sb.AppendLine("Trigger1OutputPolarity=" + Trigger1OutputPolarity.ToString());

            sb.AppendLine("Trigger2Output=" + Trigger2Output.ToString());

            sb.AppendLine("Trigger2OutputPolarity=" + Trigger2OutputPolarity.ToString());

            sb.AppendLine("TriggerDelay=" + TriggerDelay.ToString());

            sb.AppendLine("TriggerHoldoff=" + TriggerHoldoff.ToString());

            // TriggerLevel's default 0.5 shows the culture effect on scalars. It prints as "0.5"
            // where '.' is the decimal separator and as "0,5" where ',' is, and it is read back in
            // whatever culture is current at parse time.
            sb.AppendLine("TriggerLevel=" + TriggerLevel.ToString());

            sb.AppendLine("TriggerLevelStable=" + TriggerLevelStable.ToString());

            sb.AppendLine("TriggerMode=" + TriggerMode.ToString());

            // TriggerPeriod is an int, so it prints with no decimal point, as "TriggerPeriod=0" by
            // default, and is read back with int.Parse.
            sb.AppendLine("TriggerPeriod=" + TriggerPeriod.ToString());

            sb.AppendLine("TriggerPeriodTimeShiftIncrement=" + TriggerPeriodTimeShiftIncrement.ToString());

            sb.AppendLine("TriggerSlope=" + TriggerSlope.ToString());

            sb.AppendLine("TriggerSource=" + TriggerSource.ToString());

            sb.AppendLine("TriggerTimeout=" + TriggerTimeout.ToString());

            // A Guid is written in its default hyphenated form, which the Guid string constructor
            // accepts when the text is parsed back.
            sb.AppendLine("ResourceHandle=" + ResourceHandle.ToString());

            sb.AppendLine("DeepCapture=" + DeepCapture.ToString());

            sb.AppendLine("DataFormat=" + DataFormat.ToString());

            sb.AppendLine("ExternalReferenceLockBWType=" + ExternalReferenceLockBWType.ToString());

            sb.AppendLine("CaptureID=" + CaptureID.ToString());

            // A non-null CaptureName is written as it stands, so any leading or trailing spaces in
            // the name stay in the written text.
            if (CaptureName == null) { sb.AppendLine("CaptureName="); } else sb.AppendLine("CaptureName=" + CaptureName);
            // Each CaptureBitPacking element is written by name, so the default line is
            // "CaptureBitPacking=Pack64Bits,Pack64Bits".
            if (CaptureBitPacking == null) { sb.AppendLine("CaptureBitPacking="); } else
            {
                sb.Append("CaptureBitPacking=");
                for (int j = 0; j < CaptureBitPacking.Length; j++)
                    sb.Append((j>0 ? "," : "") + CaptureBitPacking[j].ToString());
                sb.AppendLine("");
            }
            // ChannelFilterMode is written last, so with the settings unchanged the text always
            // ends with this line and its trailing newline.
            if (ChannelFilterMode == null) { sb.AppendLine("ChannelFilterMode="); } else
            {
                sb.Append("ChannelFilterMode=");
                for (int j = 0; j < ChannelFilterMode.Length; j++)
                    sb.Append((j>0 ? "," : "") + ChannelFilterMode[j].ToString());
                sb.AppendLine("");
            }
            // Each line ends with Environment.NewLine, including the last.
            return sb.ToString();
        }

        /// <summary>
        /// Sets one setting from its name and its text as written by ToString. Names are matched
        /// exactly and with case, and a name that matches nothing is ignored. A value that cannot
        /// be parsed throws the parse method's exception, and the setting keeps whatever it held
        /// before.
        /// </summary>
        public override void ParsePropertyFromString(string name, string val)
        {
            // Each branch uses String.Compare, a culture-aware, case-sensitive comparison. A null
            // name compares as less than any string, so it matches no branch and nothing changes.
            if (String.Compare(name, "AccumulationMode") == 0)
            {
                // Text that is empty or only white space sets the array to null, which mirrors the
                // "Name=" that ToString writes for null.
                if (val.Trim() == String.Empty)
                    AccumulationMode = null;
                else
                {
                    // Splitting on ',' gives one element per entry. Entries are not trimmed, so
                    // Enum.Parse sees any space that follows a comma.
                    string[] valChildren = val.Split(',');
                    // If the existing array already has the same length it is filled in place, so
                    // any caller still holding that array sees the new values. Only a change in
                    // length replaces the array.
                    if ((AccumulationMode == null) || (AccumulationMode.Length != valChildren.Length))
                    {
                        AccumulationMode = new AccumulationModeEnum[valChildren.Length];
                    }
                    for (int i = 0; i < AccumulationMode.Length; i++)
                    {
                        // Enum.Parse is case-sensitive here and throws on an unknown name. It also
                        // accepts a numeric string, even one that names no member.
                        AccumulationMode[i] = (AccumulationModeEnum)Enum.Parse(typeof(AccumulationModeEnum), valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "ADCDirect") == 0)
            {
                // Boolean.Parse accepts "True" or "False" in any case, which covers what
                // bool.ToString writes.
                ADCDirect = Boolean.Parse(val);
            }
            else if (String.Compare(name, "ADCDither") == 0)
            {
                // A null val reaches Boolean.Parse, which throws ArgumentNullException, so the
                // bool settings never become null or change on null input.
                ADCDither = Boolean.Parse(val);
            }
            else if (String.Compare(name, "BlocksPerCapture") == 0)
            {
                // val.Trim() is called before any null check, so a null val throws
                // NullReferenceException in every array branch before the array is touched.
                if (val.Trim() == String.Empty)
                    BlocksPerCapture = null;
                else
                {
                    // For example, "2048,2048" splits into two entries. That matches the default
                    // two-element array, so the existing array is refilled in place as {2048,
                    // 2048}.
                    string[] valChildren = val.Split(',');
                    // For example, "512" gives one entry. The length differs from 2, so a new
                    // one-element array {512} replaces the old one, and callers holding the old
                    // array no longer see the setting.
                    if ((BlocksPerCapture == null) || (BlocksPerCapture.Length != valChildren.Length))
                    {
                        BlocksPerCapture = new int[valChildren.Length];
                    }
                    for (int i = 0; i < BlocksPerCapture.Length; i++)
                    {
                        // When an element fails to parse, the elements before it have already been
                        // written into the array.
                        BlocksPerCapture[i] = int.Parse(valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "BlockSize") == 0)
            {
                if (val.Trim() == String.Empty)
                    BlockSize = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((BlockSize == null) || (BlockSize.Length != valChildren.Length))
                    {
                        BlockSize = new int[valChildren.Length];
                    }
                    for (int i = 0; i < BlockSize.Length; i++)
                    {
                        // int.Parse uses the current culture and allows white space before and
                        // after the digits, so an entry such as " 1024" after a comma still
                        // parses.
                        BlockSize[i] = int.Parse(valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "CenterFrequency") == 0)
            {
                // A trailing comma, as in "1e6,", splits into two entries with an empty second
                // one. The first element is set to 1000000, then double.Parse throws
                // FormatException on the empty entry.
                if (val.Trim() == String.Empty)
                    CenterFrequency = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((CenterFrequency == null) || (CenterFrequency.Length != valChildren.Length))
                    {
                        CenterFrequency = new double[valChildren.Length];
                    }
                    for (int i = 0; i < CenterFrequency.Length; i++)
                    {
                        // Array elements are read in the invariant culture, as ToString writes
                        // them.
                        CenterFrequency[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "CenterFrequencyRatioDenominator") == 0)
            {
                if (val.Trim() == String.Empty)
                    CenterFrequencyRatioDenominator = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((CenterFrequencyRatioDenominator == null) || (CenterFrequencyRatioDenominator.Length != valChildren.Length))
                    {
                        CenterFrequencyRatioDenominator = new int[valChildren.Length];
                    }
                    for (int i = 0; i < CenterFrequencyRatioDenominator.Length; i++)
                    {
                        CenterFrequencyRatioDenominator[i] = int.Parse(valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "CenterFrequencyRatioNumerator") == 0)
            {
                if (val.Trim() == String.Empty)
                    CenterFrequencyRatioNumerator = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((CenterFrequencyRatioNumerator == null) || (CenterFrequencyRatioNumerator.Length != valChildren.Length))
                    {
                        CenterFrequencyRatioNumerator = new int[valChildren.Length];
                    }
                    for (int i = 0; i < CenterFrequencyRatioNumerator.Length; i++)
                    {
                        CenterFrequencyRatioNumerator[i] = int.Parse(valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "ChannelFilterAlpha") == 0)
            {
                // For example, "0.25,0.3" fills the default two-element alpha array in place as
                // {0.25, 0.3}.
                if (val.Trim() == String.Empty)
                    ChannelFilterAlpha = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((ChannelFilterAlpha == null) || (ChannelFilterAlpha.Length != valChildren.Length))
                    {
                        ChannelFilterAlpha = new double[valChildren.Length];
                    }
                    for (int i = 0; i < ChannelFilterAlpha.Length; i++)
                    {
                        ChannelFilterAlpha[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "ChannelFilterBandwidth") == 0)
            {
                if (val.Trim() == String.Empty)
                    ChannelFilterBandwidth = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((ChannelFilterBandwidth == null) || (ChannelFilterBandwidth.Length != valChildren.Length))
                    {
                        ChannelFilterBandwidth = new double[valChildren.Length];
                    }
                    for (int i = 0; i < ChannelFilterBandwidth.Length; i++)
                    {
                        ChannelFilterBandwidth[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "ChannelFilterDelay") == 0)
            {
                if (val.Trim() == String.Empty)
                    ChannelFilterDelay = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((ChannelFilterDelay == null) || (ChannelFilterDelay.Length != valChildren.Length))
                    {
                        ChannelFilterDelay = new double[valChildren.Length];
                    }
                    for (int i = 0; i < ChannelFilterDelay.Length; i++)
                    {
                        ChannelFilterDelay[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "ChannelFilterTapCount") == 0)
            {
                if (val.Trim() == String.Empty)
                    ChannelFilterTapCount = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((ChannelFilterTapCount == null) || (ChannelFilterTapCount.Length != valChildren.Length))
                    {
                        ChannelFilterTapCount = new int[valChildren.Length];
                    }
                    for (int i = 0; i < ChannelFilterTapCount.Length; i++)
                    {
                        ChannelFilterTapCount[i] = int.Parse(valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "ChannelFilterShape") == 0)
            {
                if (val.Trim() == String.Empty)
                    ChannelFilterShape = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((ChannelFilterShape == null) || (ChannelFilterShape.Length != valChildren.Length))
                    {
                        ChannelFilterShape = new ChannelFilterShapeEnum[valChildren.Length];
                    }
                    for (int i = 0; i < ChannelFilterShape.Length; i++)
                    {
                        ChannelFilterShape[i] = (ChannelFilterShapeEnum)Enum.Parse(typeof(ChannelFilterShapeEnum), valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "ChannelFilterTapsReceiverChA") == 0)
            {
                if (val.Trim() == String.Empty)
                    ChannelFilterTapsReceiverChA = null;
                else
                {
                    // For example, a value holding 128 comma-separated coefficients splits into
                    // 128 entries, so the 256-element default is replaced by a new 128-element
                    // array.
                    string[] valChildren = val.Split(',');
                    if ((ChannelFilterTapsReceiverChA == null) || (ChannelFilterTapsReceiverChA.Length != valChildren.Length))
                    {
                        // When the entry count differs, a new array of that length replaces the
                        // taps. ChannelFilterTapCount is not updated to match it.
                        ChannelFilterTapsReceiverChA = new double[valChildren.Length];
                    }
                    for (int i = 0; i < ChannelFilterTapsReceiverChA.Length; i++)
                    {
                        ChannelFilterTapsReceiverChA[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "ChannelFilterTapsReceiverChB") == 0)
            {
                if (val.Trim() == String.Empty)
                    ChannelFilterTapsReceiverChB = null;
                else
                {
                    // Channel B is read separately from channel A, so loading one channel's line
                    // leaves the other channel's taps as they were.
                    string[] valChildren = val.Split(',');
                    if ((ChannelFilterTapsReceiverChB == null) || (ChannelFilterTapsReceiverChB.Length != valChildren.Length))
                    {
                        ChannelFilterTapsReceiverChB = new double[valChildren.Length];
                    }
                    for (int i = 0; i < ChannelFilterTapsReceiverChB.Length; i++)
                    {
                        ChannelFilterTapsReceiverChB[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "ContinuousAcqMode") == 0)
            {
                ContinuousAcqMode = Boolean.Parse(val);
            }
            else if (String.Compare(name, "DataSourceLocation") == 0)
            {
                // Only an empty value maps to null. White space is kept as the location itself,
                // unlike the array settings, which Trim first.
                if (val == null || val.Length == 0) { DataSourceLocation = null; }
                else { DataSourceLocation = val; }
            }
            else if (String.Compare(name, "DataSourceLocationType") == 0)
            {
                // Scalar enum settings are parsed without splitting, so the whole value must be a
                // single member name.
                DataSourceLocationType = (DataSource.LocationType)Enum.Parse(typeof(DataSource.LocationType), val);
            }
            else if (String.Compare(name, "DataSourceSimulationType") == 0)
            {
                // Enum.Parse throws ArgumentException for text that names no member and is not a
                // number. The assignment then never runs, so the scalar keeps its previous value.
                DataSourceSimulationType = (DataSource.SimulationType)Enum.Parse(typeof(DataSource.SimulationType), val);
            }
            else if (String.Compare(name, "ExternalAtten") == 0)
            {
                if (val.Trim() == String.Empty)
                    ExternalAtten = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((ExternalAtten == null) || (ExternalAtten.Length != valChildren.Length))
                    {
                        ExternalAtten = new double[valChildren.Length];
                    }
                    for (int i = 0; i < ExternalAtten.Length; i++)
                    {
                        ExternalAtten[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "ExternalReferenceFrequency") == 0)
            {
                // A scalar number is parsed without a null or empty check, so an empty value
                // throws and leaves the old value in place.
                ExternalReferenceFrequency = double.Parse(val);
            }
            else if (String.Compare(name, "FrequencyReferenceSource") == 0)
            {
                FrequencyReferenceSource = (FrequencyReferenceType)Enum.Parse(typeof(FrequencyReferenceType), val);
            }
            else if (String.Compare(name, "GainRange") == 0)
            {
                // For example, "1,0.5" gives GainRange {1.0, 0.5}. Because parsing is invariant
                // and splitting comes first, "0,5" becomes the two entries 0 and 5, not one value
                // of one half.
                if (val.Trim() == String.Empty)
                    GainRange = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((GainRange == null) || (GainRange.Length != valChildren.Length))
                    {
                        GainRange = new double[valChildren.Length];
                    }
                    for (int i = 0; i < GainRange.Length; i++)
                    {
                        GainRange[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "HistogramXCount") == 0)
            {
                if (val.Trim() == String.Empty)
                    HistogramXCount = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((HistogramXCount == null) || (HistogramXCount.Length != valChildren.Length))
                    {
                        HistogramXCount = new int[valChildren.Length];
                    }
                    for (int i = 0; i < HistogramXCount.Length; i++)
                    {
                        HistogramXCount[i] = int.Parse(valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "HistogramYCount") == 0)
            {
                if (val.Trim() == String.Empty)
                    HistogramYCount = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((HistogramYCount == null) || (HistogramYCount.Length != valChildren.Length))
                    {
                        HistogramYCount = new int[valChildren.Length];
                    }
                    for (int i = 0; i < HistogramYCount.Length; i++)
                    {
                        HistogramYCount[i] = int.Parse(valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "HistogramXGain") == 0)
            {
                if (val.Trim() == String.Empty)
                    HistogramXGain = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((HistogramXGain == null) || (HistogramXGain.Length != valChildren.Length))
                    {
                        HistogramXGain = new double[valChildren.Length];
                    }
                    for (int i = 0; i < HistogramXGain.Length; i++)
                    {
                        HistogramXGain[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "HistogramYGain") == 0)
            {
                if (val.Trim() == String.Empty)
                    HistogramYGain = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((HistogramYGain == null) || (HistogramYGain.Length != valChildren.Length))
                    {
                        HistogramYGain = new double[valChildren.Length];
                    }
                    for (int i = 0; i < HistogramYGain.Length; i++)
                    {
                        HistogramYGain[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "InputConfig") == 0)
            {
                if (val.Trim() == String.Empty)
                    InputConfig = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((InputConfig == null) || (InputConfig.Length != valChildren.Length))
                    {
                        InputConfig = new InputConfigEnum[valChildren.Length];
                    }
                    for (int i = 0; i < InputConfig.Length; i++)
                    {
                        InputConfig[i] = (InputConfigEnum)Enum.Parse(typeof(InputConfigEnum), valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "InputImpedance") == 0)
            {
                if (val.Trim() == String.Empty)
                    InputImpedance = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((InputImpedance == null) || (InputImpedance.Length != valChildren.Length))
                    {
                        InputImpedance = new InputImpedanceEnum[valChildren.Length];
                    }
                    for (int i = 0; i < InputImpedance.Length; i++)
                    {
                        InputImpedance[i] = (InputImpedanceEnum)Enum.Parse(typeof(InputImpedanceEnum), valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "InputMode") == 0)
            {
                // The default text "Inputs1And2,InputDisabled" splits into two names and parses
                // back into the same two members, in the same order.
                if (val.Trim() == String.Empty)
                    InputMode = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((InputMode == null) || (InputMode.Length != valChildren.Length))
                    {
                        InputMode = new InputModeEnum[valChildren.Length];
                    }
                    for (int i = 0; i < InputMode.Length; i++)
                    {
                        InputMode[i] = (InputModeEnum)Enum.Parse(typeof(InputModeEnum), valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "LowFreqAnalyzerScaling") == 0)
            {
                LowFreqAnalyzerScaling = Boolean.Parse(val);
            }
            else if (String.Compare(name, "OutputDataType") == 0)
            {
                if (val.Trim() == String.Empty)
                    OutputDataType = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((OutputDataType == null) || (OutputDataType.Length != valChildren.Length))
                    {
                        OutputDataType = new OutputDataTypeEnum[valChildren.Length];
                    }
                    for (int i = 0; i < OutputDataType.Length; i++)
                    {
                        OutputDataType[i] = (OutputDataTypeEnum)Enum.Parse(typeof(OutputDataTypeEnum), valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "PhaseShift") == 0)
            {
                if (val.Trim() == String.Empty)
                    PhaseShift = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((PhaseShift == null) || (PhaseShift.Length != valChildren.Length))
                    {
                        PhaseShift = new double[valChildren.Length];
                    }
                    for (int i = 0; i < PhaseShift.Length; i++)
                    {
                        PhaseShift[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "RecycleData") == 0)
            {
                RecycleData = (OffLowMedHigh)Enum.Parse(typeof(OffLowMedHigh), val);
            }
            else if (String.Compare(name, "SampleRate") == 0)
            {
                if (val.Trim() == String.Empty)
                    SampleRate = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((SampleRate == null) || (SampleRate.Length != valChildren.Length))
                    {
                        SampleRate = new double[valChildren.Length];
                    }
                    for (int i = 0; i < SampleRate.Length; i++)
                    {
                        SampleRate[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "Skew") == 0)
            {
                if (val.Trim() == String.Empty)
                    Skew = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((Skew == null) || (Skew.Length != valChildren.Length))
                    {
                        Skew = new double[valChildren.Length];
                    }
                    for (int i = 0; i < Skew.Length; i++)
                    {
                        Skew[i] = double.Parse(valChildren[i], CultureInfo.InvariantCulture);
                    }
                }
            }
            else if (String.Compare(name, "Trigger1Output") == 0)
            {
                // Trigger 1 and trigger 2 use the same TriggerOutType and TriggerOutPolarity
                // enums, so the same member names are valid on both lines.
                Trigger1Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (String.Compare(name, "Trigger1OutputPolarity") == 0)
            {
                Trigger1OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "Trigger2Output") == 0)
            {
                Trigger2Output = (TriggerOutType)Enum.Parse(typeof(TriggerOutType), val);
            }
            else if (String.Compare(name, "Trigger2OutputPolarity") == 0)
            {
                Trigger2OutputPolarity = (TriggerOutPolarity)Enum.Parse(typeof(TriggerOutPolarity), val);
            }
            else if (String.Compare(name, "TriggerDelay") == 0)
            {
                // Scalar doubles go through double.Parse with the current culture, which is how
                // ToString wrote them, so the text is read with the separators of the culture
                // current at parse time.
                TriggerDelay = double.Parse(val);
            }
            else if (String.Compare(name, "TriggerHoldoff") == 0)
            {
                TriggerHoldoff = double.Parse(val);
            }
            else if (String.Compare(name, "TriggerLevel") == 0)
            {
                TriggerLevel = double.Parse(val);
            }
            else if (String.Compare(name, "TriggerLevelStable") == 0)
            {
                TriggerLevelStable = double.Parse(val);
            }
            else if (String.Compare(name, "TriggerMode") == 0)
            {
                TriggerMode = (TriggerModeEnum)Enum.Parse(typeof(TriggerModeEnum), val);
            }
            else if (String.Compare(name, "TriggerPeriod") == 0)
            {
                // TriggerPeriod is an int, so a fractional value in the text throws a
                // FormatException.
                TriggerPeriod = int.Parse(val);
            }
            else if (String.Compare(name, "TriggerPeriodTimeShiftIncrement") == 0)
            {
                TriggerPeriodTimeShiftIncrement = double.Parse(val);
            }
            else if (String.Compare(name, "TriggerSlope") == 0)
            {
                // The property and its enum type both have the name TriggerSlope. In the cast and
                // in typeof, the name refers to the enum type.
                TriggerSlope = (TriggerSlope)Enum.Parse(typeof(TriggerSlope), val);
            }
            else if (String.Compare(name, "TriggerSource") == 0)
            {
                TriggerSource = (TriggerSource)Enum.Parse(typeof(TriggerSource), val);
            }
            else if (String.Compare(name, "TriggerTimeout") == 0)
            {
                TriggerTimeout = double.Parse(val);
            }
            else if (String.Compare(name, "ResourceHandle") == 0)
            {
                // The Guid constructor throws a FormatException on text that is not a Guid, so a
                // blank ResourceHandle line cannot be read back.
                ResourceHandle = new Guid(val);
            }
            else if (String.Compare(name, "DeepCapture") == 0)
            {
                DeepCapture = Boolean.Parse(val);
            }
            else if (String.Compare(name, "DataFormat") == 0)
            {
                // DataFormat, like TriggerSlope, is the name of both the property and its enum
                // type, and the cast and typeof resolve to the type.
                DataFormat = (DataFormat)Enum.Parse(typeof(DataFormat), val);
            }
            else if (String.Compare(name, "ExternalReferenceLockBWType") == 0)
            {
                ExternalReferenceLockBWType = (ExternalReferenceLockBWType)Enum.Parse(typeof(ExternalReferenceLockBWType), val);
            }
            else if (String.Compare(name, "CaptureID") == 0)
            {
                // Parsed like ResourceHandle, so a blank value throws instead of clearing the ID.
                CaptureID = new Guid(val);
            }
            else if (String.Compare(name, "CaptureName") == 0)
            {
                // As with DataSourceLocation, an empty value becomes null while white space is
                // kept as the name.
                if (val == null || val.Length == 0) { CaptureName = null; }
                else { CaptureName = val; }
            }
            else if (String.Compare(name, "CaptureBitPacking") == 0)
            {
                if (val.Trim() == String.Empty)
                    CaptureBitPacking = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((CaptureBitPacking == null) || (CaptureBitPacking.Length != valChildren.Length))
                    {
                        CaptureBitPacking = new CaptureBitPackingEnum[valChildren.Length];
                    }
                    for (int i = 0; i < CaptureBitPacking.Length; i++)
                    {
                        // Each entry must be a CaptureBitPackingEnum member name, such as the
                        // Pack64Bits written by default.
                        CaptureBitPacking[i] = (CaptureBitPackingEnum)Enum.Parse(typeof(CaptureBitPackingEnum), valChildren[i]);
                    }
                }
            }
            else if (String.Compare(name, "ChannelFilterMode") == 0)
            {
                // This is the last branch. A name that fails every comparison runs through the
                // whole chain, and the method returns without changing any setting.
                if (val.Trim() == String.Empty)
                    ChannelFilterMode = null;
                else
                {
                    string[] valChildren = val.Split(',');
                    if ((ChannelFilterMode == null) || (ChannelFilterMode.Length != valChildren.Length))
                    {
                        ChannelFilterMode = new ChannelFilterTapMode[valChildren.Length];
                    }
                    for (int i = 0; i < ChannelFilterMode.Length; i++)
                    {
                        // The text is parsed as ChannelFilterTapMode, which is the element type of
                        // ChannelFilterMode, even though the names differ.
                        ChannelFilterMode[i] = (ChannelFilterTapMode)Enum.Parse(typeof(ChannelFilterTapMode), valChildren[i]);
                    }
                }
            }
        }
        #endregion
    }
}
