/*
 * Declares the parameters of a baseband IQ capture request and the data reported when it
 * completes. Each parameter carries a RequestInitString attribute whose argument is C# source text
 * for the default, not the value itself, so string defaults need escaped quotes. The params
 * interfaces form a chain. Each numbered interface inherits the earlier ones and adds a few
 * members, so IBBIQParams3 exposes every parameter declared here. The completion-args interfaces
 * follow the same chain, and each one pairs a read-only property with a Set method that is its
 * only write path.
 */
using System;
using PelraRel.Physics;
using PelraRel.Physics.DataSource;


using PelraRel.SAPhysics.BBIQ;
using PelraRel.SAPhysics.DataMarshalling;

namespace PelraRel.SAPhysics.BBIQ
{
    // Enums
    
    public enum InputConfigEnum
    {
        /// <summary>
        /// Explicit values fix each member's number, so reordering the members does not change what
        /// a stored or marshalled number means. The same holds for every enum in these files.
        /// </summary>
        SingleEnded = 0,
        Differential = 1
    }
    
    public enum InputImpedanceEnum
    {
        FiftyOhm = 0,
        OneMOhm = 1
    }
    
    public enum InputModeEnum
    {
        /// <summary>
        /// Inputs1And2 is 0, so a default-initialised InputModeEnum variable means both inputs, not
        /// disabled.
        /// </summary>
        Inputs1And2 = 0,
        Input1 = 1,
        Input2 = 2,
        InputDisabled = 3
    }

    /// <summary>
    /// Most array parameters default to two entries, and related defaults agree with each other.
    /// For example, BlockSize and HistogramXCount both default to 1024 in each entry.
    /// </summary>
    public interface IBBIQParams
    {
        [RequestInitString("new AccumulationModeEnum[] {AccumulationModeEnum.Off, AccumulationModeEnum.Off}")]
        AccumulationModeEnum[] AccumulationMode { get; set; }

        [RequestInitString("false")]
        bool ADCDirect { get; set; }

        [RequestInitString("false")]
        bool ADCDither { get; set; }

        [RequestInitString("new int[] {1, 1}")]
        int[] BlocksPerCapture { get; set; }

        [RequestInitString("new int[] {1024, 1024}")]
        int[] BlockSize { get; set; }

        [RequestInitString("new double[] {0.0, 0.0}")]
        double[] CenterFrequency { get; set; }

        [RequestInitString("new int[] {0, 0}")]
        int[] CenterFrequencyRatioDenominator { get; set; }

        [RequestInitString("new int[] {0, 0}")]
        int[] CenterFrequencyRatioNumerator { get; set; }

        [RequestInitString("new double[] {0.2, 0.2}")]
        double[] ChannelFilterAlpha { get; set; }

        [RequestInitString("new double[] {0.8, 0.8}")]
        double[] ChannelFilterBandwidth { get; set; }

        [RequestInitString("new double[] {0.0, 0.0}")]
        double[] ChannelFilterDelay { get; set; }

        [RequestInitString("new int[] {256, 256}")]
        int[] ChannelFilterTapCount { get; set; }

        [RequestInitString("new ChannelFilterShapeEnum[] {ChannelFilterShapeEnum.None, ChannelFilterShapeEnum.None}")]
        ChannelFilterShapeEnum[] ChannelFilterShape { get; set; }

        /// <summary>
        /// This default gives 256 zeros, which matches the {256, 256} default of
        /// ChannelFilterTapCount. The ChB array below has the same default.
        /// </summary>
        [RequestInitString("new double[256]")]
        double[] ChannelFilterTapsReceiverChA { get; set; }

        [RequestInitString("new double[256]")]
        double[] ChannelFilterTapsReceiverChB { get; set; }

        [RequestInitString("false")]
        bool ContinuousAcqMode { get; set; }

        /// <summary>
        /// The escaped quotes make the default expression the string literal BBIQTestData.txt
        /// rather than an identifier.
        /// </summary>
        [RequestInitString("\"BBIQTestData.txt\"")]
        string DataSourceLocation { get; set; }

        [RequestInitString("LocationType.Local")]
        LocationType DataSourceLocationType { get; set; }

        [RequestInitString("SimulationType.Noise")]
        SimulationType DataSourceSimulationType { get; set; }

        [RequestInitString("new double[] {0.0, 0.0}")]
        double[] ExternalAtten { get; set; }

        [RequestInitString("10000000.0")]
        double ExternalReferenceFrequency { get; set; }

        [RequestInitString("FrequencyReferenceType.InternalFrequencyReference")]
        FrequencyReferenceType FrequencyReferenceSource { get; set; }

        [RequestInitString("new double[] {1.0, 1.0}")]
        double[] GainRange { get; set; }

        [RequestInitString("new int[] {1024, 1024}")]
        int[] HistogramXCount { get; set; }

        [RequestInitString("new int[] {0, 0}")]
        int[] HistogramYCount { get; set; }

        [RequestInitString("new double[] {1.0, 1.0}")]
        double[] HistogramXGain { get; set; }

        [RequestInitString("new double[] {1.0, 1.0}")]
        double[] HistogramYGain { get; set; }

        [RequestInitString("new InputConfigEnum[] {InputConfigEnum.SingleEnded, InputConfigEnum.SingleEnded}")]
        InputConfigEnum[] InputConfig { get; set; }

        [RequestInitString("new InputImpedanceEnum[] {InputImpedanceEnum.FiftyOhm, InputImpedanceEnum.FiftyOhm}")]
        InputImpedanceEnum[] InputImpedance { get; set; }

        /// <summary>
        /// Unlike the other two-entry defaults, these entries differ: the first is Inputs1And2 and
        /// the second is InputDisabled.
        /// </summary>
        [RequestInitString("new InputModeEnum[] {InputModeEnum.Inputs1And2, InputModeEnum.InputDisabled}")]
        InputModeEnum[] InputMode { get; set; }

        [RequestInitString("true")]
        bool LowFreqAnalyzerScaling { get; set; }

        [RequestInitString("new OutputDataTypeEnum[] {OutputDataTypeEnum.IQ, OutputDataTypeEnum.IQ}")]
        OutputDataTypeEnum[] OutputDataType { get; set; }

        [RequestInitString("new double[] {0.0, 0.0}")]
        double[] PhaseShift { get; set; }

        [RequestInitString("OffLowMedHigh.High")]
        OffLowMedHigh RecycleData { get; set; }

        /// <summary>
        /// 50.0e6 is 50,000,000 for each entry.
        /// </summary>
        [RequestInitString("new double[] {50.0e6, 50.0e6}")]
        double[] SampleRate { get; set; }

        [RequestInitString("new double[] {0.0, 0.0}")]
        double[] Skew { get; set; }

        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger1Output { get; set; }

        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger1OutputPolarity { get; set; }

        [RequestInitString("TriggerOutType.Off")]
        TriggerOutType Trigger2Output { get; set; }

        [RequestInitString("TriggerOutPolarity.Positive")]
        TriggerOutPolarity Trigger2OutputPolarity { get; set; }

        [RequestInitString("0.0")]
        double TriggerDelay { get; set; }

        [RequestInitString("0.0")]
        double TriggerHoldoff { get; set; }

        [RequestInitString("0.5")]
        double TriggerLevel { get; set; }

        [RequestInitString("0.0")]
        double TriggerLevelStable { get; set; }

        [RequestInitString("TriggerModeEnum.PerStart")]
        TriggerModeEnum TriggerMode { get; set; }

        [RequestInitString("0")]
        int TriggerPeriod { get; set; }

        [RequestInitString("0.0")]
        double TriggerPeriodTimeShiftIncrement { get; set; }

        [RequestInitString("TriggerSlope.Positive")]
        PelraRel.Physics.TriggerSlope TriggerSlope { get; set; }

        [RequestInitString("TriggerSource.Free")]
        PelraRel.Physics.TriggerSource TriggerSource { get; set; }

        [RequestInitString("0.0")]
        double TriggerTimeout { get; set; }

        [RequestInitString("System.Guid.Empty")]
        Guid ResourceHandle { get; set; }

        [RequestInitString("false")]
        bool DeepCapture { get; set; }

        [RequestInitString("DataFormat.Double")]
        DataFormat DataFormat { get; set; }
    }

    /// <summary>
    /// Adds reference-lock bandwidth, capture identification and bit packing. CaptureBitPacking
    /// defaults to Pack64Bits in both entries.
    /// </summary>
    public interface IBBIQParams1 : IBBIQParams
    {
        [RequestInitString("ExternalReferenceLockBWType.Narrow")]
        PelraRel.Physics.ExternalReferenceLockBWType ExternalReferenceLockBWType { get; set; }

        [RequestInitString("System.Guid.Empty")]
        Guid CaptureID { get; set; }

        [RequestInitString("\"\"")]
        string CaptureName { get; set; }

        [RequestInitString("new CaptureBitPackingEnum[] {CaptureBitPackingEnum.Pack64Bits, CaptureBitPackingEnum.Pack64Bits}")]
        CaptureBitPackingEnum[] CaptureBitPacking { get; set; }
    }

    /// <summary>
    /// Listing IBBIQParams beside IBBIQParams1 adds nothing in C#, because it is already inherited.
    /// The same repeated listing appears in every later numbered interface.
    /// </summary>
    public interface IBBIQParams2 : IBBIQParams1, IBBIQParams
    {
        /// <summary>
        /// Among the parameters here, only DataMarshallingObject carries Equality(false). Its
        /// default expression constructs a new DataMarshallingObject.
        /// </summary>
        [Equality(false)]
        [RequestInitString("new PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject()")]
        PelraRel.SAPhysics.DataMarshalling.DataMarshallingObject DataMarshallingObject { get; set; }
    }

    public interface IBBIQParams3 : IBBIQParams2, IBBIQParams1, IBBIQParams
    {
        [RequestInitString("new ChannelFilterTapMode[] {ChannelFilterTapMode.Real, ChannelFilterTapMode.Real}")]
        ChannelFilterTapMode[] ChannelFilterMode { get; set; }
    }

    public interface ICompleteEventArgs1 : ICompleteEventArgs
    {
        double[] SampleRate { get; }
        void SetSampleRate(double[] arg);

        double[] TriggerInterpolatorTime { get; }
        void SetTriggerInterpolatorTime(double[] arg);

        bool[] ADCOverRange { get; }
        void SetADCOverRange(bool[] arg);

        bool[] InputOverload { get; }
        void SetInputOverload(bool[] arg);

        DataFormat DataFormat { get; }
        void SetDataFormat(DataFormat arg);
    }

    public interface ICompleteEventArgs2 : ICompleteEventArgs1, ICompleteEventArgs
    {
        /// <summary>
        /// This is a bool array, one flag per entry, whereas the request side sets packing through
        /// the CaptureBitPacking enum array.
        /// </summary>
        bool[] BitPacking32Bits { get; }
        void SetBitPacking32Bits(bool[] arg);
    }
}
