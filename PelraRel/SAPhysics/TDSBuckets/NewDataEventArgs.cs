using System;
using System.Collections.Generic;
using PelraRel.Physics;
using System.Runtime.Serialization;
namespace PelraRel.SAPhysics.TDSBuckets
{
    /// <summary>
    /// Marked Serializable and implementing ISerializable, so the formatter always uses
    /// GetObjectData and the (info, context) constructor rather than copying fields.
    /// </summary>
    [Serializable]
    public class NewDataEventArgs : PelraRel.Physics.PhysicsResultEventArgs, INewDataEventArgs1, INewDataEventArgs, ISerializable
    {
        #region Properties
        /// <summary>Gets an interface to the instance of the object.</summary>
        public INewDataEventArgs NewDataEventArgs01
        {
            get { return this.m_NewDataEventArgs01; }
        }
        /// <summary>Gets an interface to the instance of the object.</summary>
        public INewDataEventArgs1 NewDataEventArgs1
        {
            get { return this.m_NewDataEventArgs1; }
        }
        /// <summary>The first array of data (see DataFormat)</summary>
        public double[] Data1
        {
            // Read Data1 starting at Data1Offset; the array can hold values that belong to other
            // scans before that index.
            get { return m_Data1; }
        }
        /// <summary>The offset of the first value in the Data1 array.</summary>
        public int Data1Offset
        {
            get { return m_Data1Offset; }
        }
        /// <summary>The second array of data (see DataFormat)</summary>
        public double[] Data2
        {
            get { return m_Data2; }
        }
        /// <summary>The offset of the first value in the Data2 array.</summary>
        public int Data2Offset
        {
            get { return m_Data2Offset; }
        }
        /// <summary>The third array of data (see DataFormat)</summary>
        public double[] Data3
        {
            get { return m_Data3; }
        }
        /// <summary>The offset of the first value in the Data3 array.</summary>
        public int Data3Offset
        {
            get { return m_Data3Offset; }
        }
        /// <summary>The fourth array of data (see DataFormat)</summary>
        public double[] Data4
        {
            get { return m_Data4; }
        }
        /// <summary>The offset of the first value in the Data4 array.</summary>
        public int Data4Offset
        {
            get { return m_Data4Offset; }
        }
        /// <summary>The first array of data (see DataFormat)</summary>
        public float[] Data1Float
        {
            get { return m_Data1Float; }
        }
        /// <summary>The second array of data (see DataFormat)</summary>
        public float[] Data2Float
        {
            get { return m_Data2Float; }
        }
        /// <summary>The third array of data (see DataFormat)</summary>
        public float[] Data3Float
        {
            get { return m_Data3Float; }
        }
        /// <summary>The fourth array of data (see DataFormat)</summary>
        public float[] Data4Float
        {
            get { return m_Data4Float; }
        }
        /// <summary>Gets the number of EMC data points.</summary>
        public int EMCDataPoints
        {
            get { return m_EMCDataPoints; }
        }

        /// <summary>Gets the total number of EMC data points.</summary>
        public int EMCTotalDataPoints
        {
            get { return this.m_EMCTotalDataPoints; }
        }

        /// <summary>Used to display noise flatness and fidelity traces. Only traces with EMCMeasurementFloor option will have these traces.</summary>
        public List<float[]> PredictedNoiseTraces
        {
            get { return this.m_PredictedNoiseTraces; }
        }

        /// <summary>Gets the IOB input used for RF Preselection</summary>
        public int RFPreselIOBInput
        {
            get { return this.m_RFPreselIOBInput; }
        }
        /// <summary>sets the PreselIOB input...not put in interfaces due to not meant for user code</summary>
        public void SetRFPreselIOBInput(int arg)
        {
            // Like every setter here, it only assigns. Array and list arguments are stored by
            // reference, so later changes by the caller show through the getters.
            this.m_RFPreselIOBInput = arg;
        }

        /// <summary>Gets the calculated dbfs (RBW and attenuation not considered).</summary>
        public double DBFS
        {
            get { return this.m_DBFS; }
        }
        /// <summary>sets the DBFS...not put in interfaces due to not meant for user code</summary>
        public void SetDBFS(double arg)
        {
            this.m_DBFS = arg;
        }

        /// <summary>Gets whether or not the IF Flatness was extended</summary>
        public bool IFFlatnessExtended
        {
            get { return this.m_IFFlatnessExtended; }
        }
        /// <summary>sets the IFFlatnessExtended...not put in interfaces due to not meant for user code</summary>
        public void SetIFFlatnessExtended(bool arg)
        {
            this.m_IFFlatnessExtended = arg;
        }

        /// <summary>Gets the level at which clipping will occur</summary>
        public double InputClippingLevel
        {
            get { return this.m_InputClippingLevel; }
        }
        /// <summary>sets the input clipping level...not put in interfaces due to not meant for user code</summary>
        public void SetInputClippingLevel(double arg)
        {
            this.m_InputClippingLevel = arg;
        }

        /// <summary>Gets the actual IF in use</summary>
        public PelraRel.Physics.IFTypes ActualIFType
        {
            get { return this.m_ActualIFType; }
        }

        /// <summary>Sets the actual IF in use</summary>
        public void setActualIFType(PelraRel.Physics.IFTypes arg)
        {
            this.m_ActualIFType = arg;
        }

        /// <summary>Gets whether or not the low band bypass was used</summary>
        public bool LowBandSwitchBypassUsed
        {
            get { return this.m_LowBandSwitchBypassUsed; }
        }
        /// <summary>sets the LowBandBypassUsed...not put in interfaces due to not meant for user code</summary>
        public void SetLowBandSwitchBypassUsed(bool arg)
        {
            this.m_LowBandSwitchBypassUsed = arg;
        }

        /// <summary>Gets whether or not the Mechanical Attenuator bypass was used</summary>
        public bool MechanicalAttenuatorBypassUsed
        {
            get { return this.m_MechanicalAttenuatorBypassUsed; }
        }
        /// <summary>sets the MechanicalAttenuatorBypassUsed...not put in interfaces due to not meant for user code</summary>
        public void SetMechanicalAttenuatorBypassUsed(bool arg)
        {
            this.m_MechanicalAttenuatorBypassUsed = arg;
        }
        /// <summary>Gets the Data in UI data points.</summary>
        public float[] DataFloat
        {
            get { return m_DataFloat; }
        }
        /// <summary>
        /// A plain copy of the stored count, set through setAcquisitionPoints.
        /// </summary>
        public int AcquisitionPoints
        {
            get { return m_AcquisitionPoints; }
        }
        /// <summary>
        /// Held as a long, unlike AcquisitionPoints, so counts above int.MaxValue still fit.
        /// </summary>
        public long ActualAcquisitionPoints64
        {
            get { return m_ActualAcquisitionPoints64; }
        }
        /// <summary>
        /// ChunkIndex and ChunkCount are stored as given; nothing here checks that the index is
        /// below the count.
        /// </summary>
        public int ChunkIndex
        {
            get { return m_ChunkIndex; }
        }
        public int ChunkCount
        {
            get { return m_ChunkCount; }
        }
        /// <summary>Gets the Data as per the set data format (DataFormat) object.</summary>
        public double[] Data
        {
            get { return m_Data; }
        }
        /// <summary>
        /// Stored as a raw int; this class gives its values no meaning.
        /// </summary>
        public int ActualMixerState
        {
            get { return m_ActualMixerState; }
        }
        public bool IsDualAcquisition
        {
            get { return m_IsDualAcquisition; }
        }
        /// <summary>Gets the max frequency that the scan can go above/below the spur frequency without having the spur show up.</summary>
        public double MaxSpurFreeBW
        {
            get { return m_MaxSpurFreeBW; }
        }
        /// <summary>Gets the max frequency that the scan can go above/below the spur frequency without having the spur show up, if we are near a spur and able to dodge it.</summary>
        public double MaxDodgableSpurFreeBW
        {
            get { return m_MaxDodgableSpurFreeBW; }
        }
        /// <summary>Gets whether this series of data was just used to predict settings.</summary>
        public bool PredictSettings
        {
            get { return m_PredictSettings; }
        }
        /// <summary>Gets whether this scan was just previewing settings.</summary>
        public bool PreviewSettings
        {
            // PreviewSettings has no field of its own. It always equals PredictSettings, and
            // setPredictSettings changes both.
            get { return this.PredictSettings; }
        }
        /// <summary>Gets the RF Preselection Input Overload.</summary>
        public bool RFPreselInputOverload
        {
            get { return this.m_RFPreselInputOverload; }
        }
        /// <summary>sets the RFPreselInputOverload...not put in interfaces due to not meant for user code</summary>
        public void SetRFPreselInputOverload(bool arg)
        {
            this.m_RFPreselInputOverload = arg;
        }

        /// <summary>Gets the used acquisition time. This is just a double check against use not getting good data due to exceeding the max time....typically used when iterations are in use.</summary>
        public double ActualAcqTime
        {
            get { return m_ActualAcqTime; }
        }
        /// <summary>Gets the actual IFBW set on the hardware.</summary>
        public double ActualIFBW
        {
            get { return m_ActualIFBW; }
        }
        /// <summary>Gets the actual pre filter BW set on the hardware.</summary>
        public double ActualPreFilterBW
        {
            get { return m_ActualPreFilterBW; }
        }
        /// <summary>Gets the sample interval.</summary>
        public double SampleInterval
        {
            get { return m_SampleInterval; }
        }
        /// <summary>Gets the data format used to represent data arrays.</summary>
        public DataFormat DataFormat
        {
            get { return this.m_DataFormat; }
        }
        /// <summary>Sets the data format used to represent data arrays.</summary>
        public void setDataFormat(DataFormat arg)
        {
            this.m_DataFormat = arg;
        }
        /// <summary>Gets whether data is in real numbers or not.</summary>
        public bool RealNumbers
        {
            get { return m_RealNumbers; }
        }
        /// <summary>Gets whether the spectrum is inverted.</summary>
        public bool InvertedSpectrum
        {
            get { return m_InvertedSpectrum; }
        }
        /// <summary>Gets whether the input data was too large for the ADC or not.</summary>
        public bool ADCOverRange
        {
            get { return m_ADCOverRange; }
        }
        /// <summary>Gets the Data as per the set detector data format (DataFormat) object.</summary>
        public double[] DetectorData
        {
            // Read DetectorData starting at DetectorDataOffset; the offset is kept on
            // deserialization, but the array is not.
            get { return this.m_DetectorData; }
        }
        /// <summary>Gets the detector data array offset.</summary>
        public int DetectorDataOffset
        {
            get { return this.m_DetectorDataOffset; }
        }
        /// <summary>Gets the detector data array in UI data points.</summary>
        public float[] DetectorDataFloat
        {
            get { return m_DetectorDataFloat; }
        }
        /// <summary>Gets the detection mode for this Data or DetectorData array.</summary>
        public PelraRel.Physics.EMIDetector DetectorMode
        {
            get { return this.m_DetectorMode; }
        }
        /// <summary>Gets the number of data iterations for this acquisition.</summary>
        public int NumberOfScanLines
        {
            get { return this.m_NumberOfScanLines; }
        }
        /// <summary>Gets the number of frequency bins in the Data/Detector Data array</summary>
        public int FrequencyBins
        {
            // Not checked against the length of Data or DetectorData.
            get { return this.m_FrequencyBins; }
        }
        /// <summary>Gets the maximum numbered scan the data repository can still hold before it must start over</summary>
        public long MaxScanNumber
        {
            // The scan number fields are stored as given, with no check that Min is at most Max or
            // that Next follows Scan.
            get { return this.m_MaxScanNumber; }
        }
        /// <summary>Gets the lowest scan number, but the next scan may not occur there due to memory wrap around</summary>
        public long MinScanNumber
        {
            get { return this.m_MinScanNumber; }
        }
        /// <summary>Gets the scan number of this data</summary>
        public long ScanNumber
        {
            get { return this.m_ScanNumber; }
        }
        /// <summary>sets this scan to given value..not put in interfaces due to not meant for user code</summary>
        public void setScanNumber(long arg)
        {
            this.m_ScanNumber = arg;
        }
        /// <summary>Gets the number of the next scan after this.</summary>
        public long NextScanNumber
        {
            get { return this.m_NextScanNumber; }
        }
        /// <summary>Gets the amount of time to wait after tuning before starting acquisition, in terms of dwell (sweepinterterm) times</summary>
        public int SettlingTimeInDwellTimeCount
        {
            // A count of dwell times, not a time unit; multiply by the dwell time to get a
            // duration.
            get { return this.m_SettlingTimeInDwellTimeCount; }
        }
        /// <summary>Gets the time in long as returned by DateTime.Ticks which corresponds to the start of the acquisition of this scan line......the last number in the array corresponds to when the scan was logged, the first is the time of the beginning of the acquisition and the middle number is the time of the end of the acquisition, each is in DateTime.Ticks for time. Each value is offset from the PhysicsResultEventArgs start time.</summary>
        public long[] ScanTimes
        {
            // Entries for this scan start at ScanTimeOffset, not at index zero. Each value is a
            // tick offset from the base class start time, not an absolute DateTime.Ticks value.
            get { return this.m_ScanTimes; }
        }
        /// <summary>Gets an offset to where in the ScanTime array the scan times start.</summary>
        public int ScanTimeOffset
        {
            get { return this.m_ScanTimeOffset; }
        }
        #endregion Properties

        #region Private Members
        private INewDataEventArgs m_NewDataEventArgs01;
        private INewDataEventArgs1 m_NewDataEventArgs1;
        private double[] m_Data1;
        private int m_Data1Offset;
        private double[] m_Data2;
        private int m_Data2Offset;
        private double[] m_Data3;
        private int m_Data3Offset;
        private double[] m_Data4;
        private int m_Data4Offset;
        private float[] m_Data1Float;
        private float[] m_Data2Float;
        private float[] m_Data3Float;
        private float[] m_Data4Float;
        private int m_EMCDataPoints;
        private int m_EMCTotalDataPoints;
        private List<float[]> m_PredictedNoiseTraces;
        private int m_RFPreselIOBInput;
        private double m_DBFS;
        private bool m_IFFlatnessExtended;
        private double m_InputClippingLevel;
        private PelraRel.Physics.IFTypes m_ActualIFType;
        private bool m_LowBandSwitchBypassUsed;
        private bool m_MechanicalAttenuatorBypassUsed;
        private float[] m_DataFloat;
        private int m_AcquisitionPoints;
        private long m_ActualAcquisitionPoints64;
        private int m_ChunkIndex;
        private int m_ChunkCount;
        private double[] m_Data;
        private int m_ActualMixerState;
        private bool m_IsDualAcquisition;
        private double m_MaxSpurFreeBW;
        private double m_MaxDodgableSpurFreeBW;
        private bool m_PredictSettings;
        private bool m_RFPreselInputOverload;
        private double m_ActualAcqTime;
        private double m_ActualIFBW;
        private double m_ActualPreFilterBW;
        private double m_SampleInterval;
        private DataFormat m_DataFormat;
        private bool m_RealNumbers;
        private bool m_InvertedSpectrum;
        private bool m_ADCOverRange;
        private double[] m_DetectorData;
        private int m_DetectorDataOffset;
        private float[] m_DetectorDataFloat;
        private EMIDetector m_DetectorMode;
        private int m_NumberOfScanLines;
        private int m_FrequencyBins;
        private long m_MaxScanNumber;
        private long m_MinScanNumber;
        private long m_ScanNumber;
        private long m_NextScanNumber;
        private int m_SettlingTimeInDwellTimeCount;
        private long[] m_ScanTimes;
        private int m_ScanTimeOffset;

        /// <summary>sets the Data1...not put in interfaces due to not meant for user code</summary>
        public void setData1(double[] arg)
        {
            this.m_Data1 = arg;
        }
        /// <summary>sets the Data1Offset...not put in interfaces due to not meant for user code</summary>
        public void setData1Offset(int arg)
        {
            this.m_Data1Offset = arg;
        }
        /// <summary>sets the Data2...not put in interfaces due to not meant for user code</summary>
        public void setData2(double[] arg)
        {
            this.m_Data2 = arg;
        }
        /// <summary>sets the Data2Offset...not put in interfaces due to not meant for user code</summary>
        public void setData2Offset(int arg)
        {
            this.m_Data2Offset = arg;
        }
        /// <summary>sets the Data3...not put in interfaces due to not meant for user code</summary>
        public void setData3(double[] arg)
        {
            this.m_Data3 = arg;
        }
        /// <summary>sets the Data3Offset...not put in interfaces due to not meant for user code</summary>
        public void setData3Offset(int arg)
        {
            this.m_Data3Offset = arg;
        }
        /// <summary>sets the Data4...not put in interfaces due to not meant for user code</summary>
        public void setData4(double[] arg)
        {
            this.m_Data4 = arg;
        }
        /// <summary>sets the Data4Offset...not put in interfaces due to not meant for user code</summary>
        public void setData4Offset(int arg)
        {
            this.m_Data4Offset = arg;
        }
        /// <summary>sets the Data1Float...not put in interfaces due to not meant for user code</summary>
        public void setData1Float(float[] arg)
        {
            this.m_Data1Float = arg;
        }
        /// <summary>sets the Data2Float...not put in interfaces due to not meant for user code</summary>
        public void setData2Float(float[] arg)
        {
            this.m_Data2Float = arg;
        }
        /// <summary>sets the Data3Float...not put in interfaces due to not meant for user code</summary>
        public void setData3Float(float[] arg)
        {
            this.m_Data3Float = arg;
        }
        /// <summary>sets the Data4Float...not put in interfaces due to not meant for user code</summary>
        public void setData4Float(float[] arg)
        {
            this.m_Data4Float = arg;
        }
        /// <summary>sets the EMCDataPoints...not put in interfaces due to not meant for user code</summary>
        public void setEMCDataPoints(int arg)
        {
            this.m_EMCDataPoints = arg;
        }
        /// <summary>sets the EMCTotalDataPoints...not put in interfaces due to not meant for user code</summary>
        public void setEMCTotalDataPoints(int arg)
        {
            this.m_EMCTotalDataPoints = arg;
        }
        /// <summary>sets the PredictedNoiseTraces...not put in interfaces due to not meant for user code</summary>
        public void setPredictedNoiseTraces(List<float[]> arg)
        {
            this.m_PredictedNoiseTraces = arg;
        }
        /// <summary>sets the DataFloat...not put in interfaces due to not meant for user code</summary>
        public void setDataFloat(float[] arg)
        {
            this.m_DataFloat = arg;
        }
        /// <summary>sets the AcquisitionPoints...not put in interfaces due to not meant for user code</summary>
        public void setAcquisitionPoints(int arg)
        {
            this.m_AcquisitionPoints = arg;
        }
        /// <summary>sets the ActualAcquisitionPoints64...not put in interfaces due to not meant for user code</summary>
        public void setActualAcquisitionPoints64(long arg)
        {
            this.m_ActualAcquisitionPoints64 = arg;
        }
        /// <summary>sets the ChunkIndex...not put in interfaces due to not meant for user code</summary>
        public void setChunkIndex(int arg)
        {
            this.m_ChunkIndex = arg;
        }
        /// <summary>sets the ChunkCount...not put in interfaces due to not meant for user code</summary>
        public void setChunkCount(int arg)
        {
            this.m_ChunkCount = arg;
        }
        /// <summary>sets the Data...not put in interfaces due to not meant for user code</summary>
        public void setData(double[] arg)
        {
            this.m_Data = arg;
        }
        /// <summary>sets the ActualMixerState...not put in interfaces due to not meant for user code</summary>
        public void setActualMixerState(int arg)
        {
            this.m_ActualMixerState = arg;
        }
        /// <summary>sets the IsDualAcquisition...not put in interfaces due to not meant for user code</summary>
        public void setIsDualAcquisition(bool arg)
        {
            this.m_IsDualAcquisition = arg;
        }
        /// <summary>Sets the max frequency that the scan can go above/below the spur frequency without having the spur show up.</summary>
        public void setMaxSpurFreeBW(double arg)
        {
            this.m_MaxSpurFreeBW = arg;
        }
        /// <summary>Sets the max frequency that the scan can go above/below the spur frequency without having the spur show up, if we are near a spur and able to dodge it.</summary>
        public void setMaxDodgableSpurFreeBW(double arg)
        {
            this.m_MaxDodgableSpurFreeBW = arg;
        }
        /// <summary>sets whether this series of data was just used to predict settings.</summary>
        public void setPredictSettings(bool arg)
        {
            this.m_PredictSettings = arg;
        }
        /// <summary>Sets the used acquisition time ... typically used when iterations are in use, this number should never exceed AcquisitionTimeMax or real data is not being returned.</summary>
        public void setActualAcqTime(double arg)
        {
            this.m_ActualAcqTime = arg;
        }
        /// <summary>sets the actual IFBW set on the hardware.</summary>
        public void setActualIFBW(double arg)
        {
            this.m_ActualIFBW = arg;
        }
        /// <summary>sets the actual pre filter BW set on the hardware.</summary>
        public void setActualPreFilterBW(double arg)
        {
            this.m_ActualPreFilterBW = arg;
        }
        /// <summary>sets the sample interval.</summary>
        public void setSampleInterval(double arg)
        {
            this.m_SampleInterval = arg;
        }
        /// <summary>Sets whether data is in real numbers or not.</summary>
        public void setRealNumbers(bool arg)
        {
            this.m_RealNumbers = arg;
        }
        /// <summary>Sets whether the spectrum is inverted.</summary>
        public void setInvertedSpectrum(bool arg)
        {
            this.m_InvertedSpectrum = arg;
        }
        /// <summary>Sets whether the input data was too large for the ADC or not.</summary>
        public void setADCOverRange(bool arg)
        {
            this.m_ADCOverRange = arg;
        }
        /// <summary>sets the detector data values...not put in interfaces due to not meant for user code</summary>
        public void setDetectorData(double[] arg)
        {
            this.m_DetectorData = arg;
        }
        /// <summary>sets the detector data offset...not put in interfaces due to not meant for user code</summary>
        public void setDetectorDataOffset(int arg)
        {
            this.m_DetectorDataOffset = arg;
        }
        /// <summary>sets the DetectorDataFloat...not put in interfaces due to not meant for user code</summary>
        public void setDetectorDataFloat(float[] arg)
        {
            this.m_DetectorDataFloat = arg;
        }
        /// <summary>Sets the detector mode for this DetectorData</summary>
        public void setDetectorMode(PelraRel.Physics.EMIDetector arg)
        {
            this.m_DetectorMode = arg;
        }
        /// <summary>sets the scan lines...not put in interfaces due to not meant for user code</summary>
        public void setNumberOfScanLines(int arg)
        {
            this.m_NumberOfScanLines = arg;
        }
        /// <summary>sets the frequency bins...not put in interfaces due to not meant for user code</summary>
        public void setFrequencyBins(int arg)
        {
            this.m_FrequencyBins = arg;
        }
        /// <summary>sets the scan numbers....not put in interfaces due to not meant for user code</summary>
        public void setMaxScanNumber(long arg)
        {
            this.m_MaxScanNumber = arg;
        }
        /// <summary>sets the scan numbers...not put in interfaces due to not meant for user code</summary>
        public void setMinScanNumber(long arg)
        {
            this.m_MinScanNumber = arg;
        }
        /// <summary>sets the scan numbers...not put in interfaces due to not meant for user code</summary>
        public void setNextScanNumber(long arg)
        {
            this.m_NextScanNumber = arg;
        }
        /// <summary>sets the settling time...not put in interfaces due to not meant for user code</summary>
        public void setSettlingTimeInDwellTimeCount(int arg)
        {
            this.m_SettlingTimeInDwellTimeCount = arg;
        }
        /// <summary>sets the ScanTime Array...not put in interfaces due to not meant for user code</summary>
        public void setScanTimes(long[] arg)
        {
            this.m_ScanTimes = arg;
        }
        /// <summary>sets the scantime array offset...not put in interfaces due to not meant for user code</summary>
        public void setScanTimeOffset(int arg)
        {
            this.m_ScanTimeOffset = arg;
        }
        #endregion Private Members

        #region Constructors
        /// <summary>Generic Constructor</summary>
        public NewDataEventArgs()
        {
            // The two interface properties hand back this same object, so a caller holding
            // NewDataEventArgs01 or NewDataEventArgs1 sees every later setter call on it.
            this.m_NewDataEventArgs01 = this;
            this.m_PredictedNoiseTraces = null;
            this.m_RFPreselIOBInput = 0;
            // double.MinValue and -999.0 are the defaults for DBFS and InputClippingLevel; the
            // deserialization fallback uses the same values, so both paths agree on what "not set"
            // looks like.
            this.m_DBFS = double.MinValue;
            this.m_IFFlatnessExtended = false;
            this.m_InputClippingLevel = -999.0;
            // AutoIF is the IF type reported until setActualIFType is called.
            this.m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
            this.m_LowBandSwitchBypassUsed = false;
            this.m_MechanicalAttenuatorBypassUsed = false;
            // DataFloat and PredictedNoiseTraces stay null until set, so readers must allow for a
            // null array or list.
            this.m_DataFloat = null;
            this.m_IsDualAcquisition = false;
            this.m_RFPreselInputOverload = false;
            // Set last, but like NewDataEventArgs01 it only refers back to this instance.
            this.m_NewDataEventArgs1 = this;
        }
        /// <summary>Deserialization Constructor</summary>
        public NewDataEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // The first block reads the keys that GetObjectData writes for the INewDataEventArgs
            // part. If any one key is missing or has the wrong type, control jumps to the catch.
            // Fields read before the failing key keep their values. The others keep the defaults
            // the catch sets, or zero.
            try
            {
                this.m_NewDataEventArgs01 = this;
                // Data1 to Data4, their Float copies, DetectorData, DetectorDataFloat and
                // ScanTimes are never written by GetObjectData. After a round trip they are always
                // null, and only their offsets survive.
                this.m_Data1 = null;
                // Each key string must match its counterpart in GetObjectData exactly. Renaming
                // one side alone makes that read throw and sends the whole block to its catch.
                this.m_Data1Offset = (int)info.GetValue("NewDataEventArgs+m_Data1Offset", typeof(int));
                this.m_Data2 = null;
                this.m_Data2Offset = (int)info.GetValue("NewDataEventArgs+m_Data2Offset", typeof(int));
                this.m_Data3 = null;
                this.m_Data3Offset = (int)info.GetValue("NewDataEventArgs+m_Data3Offset", typeof(int));
                this.m_Data4 = null;
                this.m_Data4Offset = (int)info.GetValue("NewDataEventArgs+m_Data4Offset", typeof(int));
                this.m_Data1Float = null;
                this.m_Data2Float = null;
                this.m_Data3Float = null;
                this.m_Data4Float = null;
                this.m_EMCDataPoints = (int)info.GetValue("NewDataEventArgs+m_EMCDataPoints", typeof(int));
                this.m_EMCTotalDataPoints = (int)info.GetValue("NewDataEventArgs+m_EMCTotalDataPoints", typeof(int));
                // This may come back null, because a null list is written as is.
                this.m_PredictedNoiseTraces = (List<float[]>)info.GetValue("NewDataEventArgs+m_PredictedNoiseTraces", typeof(List<float[]>));
                this.m_RFPreselIOBInput = (int)info.GetValue("NewDataEventArgs+m_RFPreselIOBInput", typeof(int));
                this.m_DBFS = (double)info.GetValue("NewDataEventArgs+m_DBFS", typeof(double));
                this.m_IFFlatnessExtended = (bool)info.GetValue("NewDataEventArgs+m_IFFlatnessExtended", typeof(bool));
                this.m_InputClippingLevel = (double)info.GetValue("NewDataEventArgs+m_InputClippingLevel", typeof(double));
                this.m_ActualIFType = (PelraRel.Physics.IFTypes)info.GetValue("NewDataEventArgs+m_ActualIFType", typeof(PelraRel.Physics.IFTypes));
                this.m_LowBandSwitchBypassUsed = (bool)info.GetValue("NewDataEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
                this.m_MechanicalAttenuatorBypassUsed = (bool)info.GetValue("NewDataEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
                this.m_DataFloat = (float[])info.GetValue("NewDataEventArgs+m_DataFloat", typeof(float[]));
                this.m_AcquisitionPoints = (int)info.GetValue("NewDataEventArgs+m_AcquisitionPoints", typeof(int));
                this.m_ActualAcquisitionPoints64 = (long)info.GetValue("NewDataEventArgs+m_ActualAcquisitionPoints64", typeof(long));
                this.m_ChunkIndex = (int)info.GetValue("NewDataEventArgs+m_ChunkIndex", typeof(int));
                this.m_ChunkCount = (int)info.GetValue("NewDataEventArgs+m_ChunkCount", typeof(int));
                // Only Data and DataFloat among the sample arrays travel with the object.
                this.m_Data = (double[])info.GetValue("NewDataEventArgs+m_Data", typeof(double[]));
                this.m_ActualMixerState = (int)info.GetValue("NewDataEventArgs+m_ActualMixerState", typeof(int));
                this.m_IsDualAcquisition = (bool)info.GetValue("NewDataEventArgs+m_IsDualAcquisition", typeof(bool));
                this.m_MaxSpurFreeBW = (double)info.GetValue("NewDataEventArgs+m_MaxSpurFreeBW", typeof(double));
                this.m_MaxDodgableSpurFreeBW = (double)info.GetValue("NewDataEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
                this.m_PredictSettings = (bool)info.GetValue("NewDataEventArgs+m_PredictSettings", typeof(bool));
                this.m_RFPreselInputOverload = (bool)info.GetValue("NewDataEventArgs+m_RFPreselInputOverload", typeof(bool));
                this.m_ActualAcqTime = (double)info.GetValue("NewDataEventArgs+m_ActualAcqTime", typeof(double));
                this.m_ActualIFBW = (double)info.GetValue("NewDataEventArgs+m_ActualIFBW", typeof(double));
                this.m_ActualPreFilterBW = (double)info.GetValue("NewDataEventArgs+m_ActualPreFilterBW", typeof(double));
                this.m_SampleInterval = (double)info.GetValue("NewDataEventArgs+m_SampleInterval", typeof(double));
                // DataFormat must itself be serializable, or the write in GetObjectData fails.
                this.m_DataFormat = (DataFormat)info.GetValue("NewDataEventArgs+m_DataFormat", typeof(DataFormat));
                this.m_RealNumbers = (bool)info.GetValue("NewDataEventArgs+m_RealNumbers", typeof(bool));
                this.m_InvertedSpectrum = (bool)info.GetValue("NewDataEventArgs+m_InvertedSpectrum", typeof(bool));
                this.m_ADCOverRange = (bool)info.GetValue("NewDataEventArgs+m_ADCOverRange", typeof(bool));
            }
            catch
            {
                // A null NewDataEventArgs01 after deserialization marks that the first key group
                // could not be read in full. Callers can test it instead of trusting the values.
                // The reset values match the generic constructor.
                this.m_NewDataEventArgs01 = null;
                this.m_PredictedNoiseTraces = null;
                this.m_RFPreselIOBInput = 0;
                this.m_DBFS = double.MinValue;
                this.m_IFFlatnessExtended = false;
                this.m_InputClippingLevel = -999.0;
                this.m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
                this.m_LowBandSwitchBypassUsed = false;
                this.m_MechanicalAttenuatorBypassUsed = false;
                this.m_DataFloat = null;
                this.m_IsDualAcquisition = false;
                this.m_RFPreselInputOverload = false;
            }
            // The detector and scan-number keys are read in a separate try. A stream that lacks
            // them still keeps everything read in the first block, and only NewDataEventArgs1 is
            // cleared.
            try
            {
                // Assigned before any read, so it points to this only if every key below is
                // present.
                this.m_NewDataEventArgs1 = this;
                this.m_DetectorData = null;
                this.m_DetectorDataOffset = (int)info.GetValue("NewDataEventArgs+m_DetectorDataOffset", typeof(int));
                this.m_DetectorDataFloat = null;
                this.m_DetectorMode = (PelraRel.Physics.EMIDetector)info.GetValue("NewDataEventArgs+m_DetectorMode", typeof(PelraRel.Physics.EMIDetector));
                this.m_NumberOfScanLines = (int)info.GetValue("NewDataEventArgs+m_NumberOfScanLines", typeof(int));
                this.m_FrequencyBins = (int)info.GetValue("NewDataEventArgs+m_FrequencyBins", typeof(int));
                this.m_MaxScanNumber = (long)info.GetValue("NewDataEventArgs+m_MaxScanNumber", typeof(long));
                this.m_MinScanNumber = (long)info.GetValue("NewDataEventArgs+m_MinScanNumber", typeof(long));
                this.m_ScanNumber = (long)info.GetValue("NewDataEventArgs+m_ScanNumber", typeof(long));
                this.m_NextScanNumber = (long)info.GetValue("NewDataEventArgs+m_NextScanNumber", typeof(long));
                this.m_SettlingTimeInDwellTimeCount = (int)info.GetValue("NewDataEventArgs+m_SettlingTimeInDwellTimeCount", typeof(int));
                // ScanTimes is not carried across; ScanTimeOffset is, so it points into an array
                // that is null on the receiving side.
                this.m_ScanTimes = null;
                this.m_ScanTimeOffset = (int)info.GetValue("NewDataEventArgs+m_ScanTimeOffset", typeof(int));
            }
            catch
            {
                // A null NewDataEventArgs1 marks that the detector and scan group failed. Fields
                // after the failing key keep their zero defaults.
                this.m_NewDataEventArgs1 = null;
            }
        }


        #endregion Constructors
        #region Functions
        /// <summary>
        /// This writes the state for ISerializable. Every key added here must be read back by the
        /// deserialization constructor under the same name and type. It is not virtual, so a
        /// subclass adding fields has to hide it or reimplement the interface.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data is written first. The deserialization constructor reads it back through
            // base(info, context), so both sides rely on the base class using keys that do not
            // clash with the "NewDataEventArgs+" prefix.
            base.GetObjectData(info, context);
            info.AddValue("NewDataEventArgs+m_Data1Offset", this.m_Data1Offset);
            info.AddValue("NewDataEventArgs+m_Data2Offset", this.m_Data2Offset);
            info.AddValue("NewDataEventArgs+m_Data3Offset", this.m_Data3Offset);
            info.AddValue("NewDataEventArgs+m_Data4Offset", this.m_Data4Offset);
            info.AddValue("NewDataEventArgs+m_EMCDataPoints", this.m_EMCDataPoints);
            info.AddValue("NewDataEventArgs+m_EMCTotalDataPoints", this.m_EMCTotalDataPoints);
            // Null is allowed here, and the reader casts it back to a null list.
            info.AddValue("NewDataEventArgs+m_PredictedNoiseTraces", this.m_PredictedNoiseTraces);
            info.AddValue("NewDataEventArgs+m_RFPreselIOBInput", this.m_RFPreselIOBInput);
            info.AddValue("NewDataEventArgs+m_DBFS", this.m_DBFS);
            info.AddValue("NewDataEventArgs+m_IFFlatnessExtended", this.m_IFFlatnessExtended);
            info.AddValue("NewDataEventArgs+m_InputClippingLevel", this.m_InputClippingLevel);
            info.AddValue("NewDataEventArgs+m_ActualIFType", this.m_ActualIFType);
            info.AddValue("NewDataEventArgs+m_LowBandSwitchBypassUsed", this.m_LowBandSwitchBypassUsed);
            info.AddValue("NewDataEventArgs+m_MechanicalAttenuatorBypassUsed", this.m_MechanicalAttenuatorBypassUsed);
            info.AddValue("NewDataEventArgs+m_DataFloat", this.m_DataFloat);
            info.AddValue("NewDataEventArgs+m_AcquisitionPoints", this.m_AcquisitionPoints);
            info.AddValue("NewDataEventArgs+m_ActualAcquisitionPoints64", this.m_ActualAcquisitionPoints64);
            info.AddValue("NewDataEventArgs+m_ChunkIndex", this.m_ChunkIndex);
            info.AddValue("NewDataEventArgs+m_ChunkCount", this.m_ChunkCount);
            info.AddValue("NewDataEventArgs+m_Data", this.m_Data);
            info.AddValue("NewDataEventArgs+m_ActualMixerState", this.m_ActualMixerState);
            info.AddValue("NewDataEventArgs+m_IsDualAcquisition", this.m_IsDualAcquisition);
            info.AddValue("NewDataEventArgs+m_MaxSpurFreeBW", this.m_MaxSpurFreeBW);
            info.AddValue("NewDataEventArgs+m_MaxDodgableSpurFreeBW", this.m_MaxDodgableSpurFreeBW);
            info.AddValue("NewDataEventArgs+m_PredictSettings", this.m_PredictSettings);
            info.AddValue("NewDataEventArgs+m_RFPreselInputOverload", this.m_RFPreselInputOverload);
            info.AddValue("NewDataEventArgs+m_ActualAcqTime", this.m_ActualAcqTime);
            info.AddValue("NewDataEventArgs+m_ActualIFBW", this.m_ActualIFBW);
            info.AddValue("NewDataEventArgs+m_ActualPreFilterBW", this.m_ActualPreFilterBW);
            info.AddValue("NewDataEventArgs+m_SampleInterval", this.m_SampleInterval);
            info.AddValue("NewDataEventArgs+m_DataFormat", this.m_DataFormat);
            info.AddValue("NewDataEventArgs+m_RealNumbers", this.m_RealNumbers);
            info.AddValue("NewDataEventArgs+m_InvertedSpectrum", this.m_InvertedSpectrum);
            info.AddValue("NewDataEventArgs+m_ADCOverRange", this.m_ADCOverRange);
            // These keys form the second group that the constructor reads in its own try. Adding a
            // key here without reading it is harmless. Reading a key that is never written clears
            // NewDataEventArgs1.
            info.AddValue("NewDataEventArgs+m_DetectorDataOffset", this.m_DetectorDataOffset);
            info.AddValue("NewDataEventArgs+m_DetectorMode", this.m_DetectorMode);
            info.AddValue("NewDataEventArgs+m_NumberOfScanLines", this.m_NumberOfScanLines);
            info.AddValue("NewDataEventArgs+m_FrequencyBins", this.m_FrequencyBins);
            info.AddValue("NewDataEventArgs+m_MaxScanNumber", this.m_MaxScanNumber);
            info.AddValue("NewDataEventArgs+m_MinScanNumber", this.m_MinScanNumber);
            info.AddValue("NewDataEventArgs+m_ScanNumber", this.m_ScanNumber);
            info.AddValue("NewDataEventArgs+m_NextScanNumber", this.m_NextScanNumber);
            info.AddValue("NewDataEventArgs+m_SettlingTimeInDwellTimeCount", this.m_SettlingTimeInDwellTimeCount);
            info.AddValue("NewDataEventArgs+m_ScanTimeOffset", this.m_ScanTimeOffset);

        }

        #endregion Functions
    }
}
