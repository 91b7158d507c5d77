/*
 * Holds the results of a finished acquisition as one event-args object that also implements the
 * new-data interfaces, so the same instance can be handed out as any of them. Each value is
 * written through a setter method and read through a get-only property; the setters check nothing.
 * For binary serialization, GetObjectData writes the offsets, scalar settings and the Data,
 * DataFloat and PredictedNoiseTraces payloads under names prefixed "CompleteEventArgs+", and the
 * serialization constructor reads them back by the same names. Data1 to Data4, their float
 * variants, DetectorData, DetectorDataFloat and ScanTimes are not written, so they are always null
 * after a round trip. The constructor reads in two guarded groups, and a failed read in either
 * group nulls that group's self-reference property.
 */
using PelraRel.Physics;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using PelraRel.SAPhysics.TDSBuckets;

namespace PelraRel
{
  namespace SAPhysics
  {
    namespace TDSBuckets
    {
      /// <summary>
      /// Serialization needs both this attribute and the ISerializable implementation below.
      /// Without the attribute, the formatter refuses the type before it ever calls GetObjectData.
      /// </summary>
      [System.Serializable]
      public class CompleteEventArgs : PelraRel.Physics.PhysicsResultEventArgs,ICompleteEventArgs,INewDataEventArgs1, INewDataEventArgs, ISerializable
      {
        /// <summary>
        /// Self-reference exposed as the INewDataEventArgs view. Both constructors set it to this.
        /// The serialization constructor sets it to null when reading the first group of values
        /// throws, so a null here after deserialization means those values are partly defaults.
        /// </summary>
        private INewDataEventArgs m_NewDataEventArgs;
        public INewDataEventArgs NewDataEventArgs
        {
          get { return m_NewDataEventArgs; }
        }

        /// <summary>
        /// Self-reference for the INewDataEventArgs1 view. It becomes null only when the
        /// serialization constructor fails to read the detector and scan group.
        /// </summary>
        private INewDataEventArgs1 m_NewDataEventArgs1;
        public INewDataEventArgs1 NewDataEventArgs1
        {
          get { return m_NewDataEventArgs1; }
        }

        /// <summary>
        /// Self-reference for the ICompleteEventArgs view. It is assigned this in both
        /// constructors.
        /// </summary>
        private ICompleteEventArgs m_CompleteEventArgs01;
        public ICompleteEventArgs CompleteEventArgs01
        {
          get { return m_CompleteEventArgs01; }
        }

        #region INewDataEventArgs Members

        /// <summary>
        /// The setter stores the caller's array reference without copying it, so later changes the
        /// caller makes to that array show through this property. The same holds for every array
        /// and list setter in this class.
        /// </summary>
        private double[] m_Data1;
        public double[] Data1
        {
          get{return m_Data1;}
        }
        public void setData1(double[] arg)
        {
          m_Data1 = arg;
        }
        /// <summary>
        /// Offset paired with Data1. It is serialized even though Data1 itself is not, so after
        /// deserialization the offset keeps its value while Data1 is null. Data2 to Data4 and their
        /// offsets follow the same pattern.
        /// </summary>
        private int m_Data1Offset;
        public int Data1Offset
        {
          get{return m_Data1Offset;}
        }
        public void setData1Offset(int arg)
        {
          m_Data1Offset = arg;
        }
        private double[] m_Data2;
        public double[] Data2
        {
          get{return m_Data2;}
        }
        public void setData2(double[] arg)
        {
          m_Data2 = arg;
        }
        private int m_Data2Offset;
        public int Data2Offset
        {
          get{return m_Data2Offset;}
        }
        public void setData2Offset(int arg)
        {
          m_Data2Offset = arg;
        }
        private double[] m_Data3;
        public double[] Data3
        {
          get{return m_Data3;}
        }
        public void setData3(double[] arg)
        {
          m_Data3 = arg;
        }
        private int m_Data3Offset;
        public int Data3Offset
        {
          get{return m_Data3Offset;}
        }
        public void setData3Offset(int arg)
        {
          m_Data3Offset = arg;
        }
        private double[] m_Data4;
        public double[] Data4
        {
          get{return m_Data4;}
        }
        public void setData4(double[] arg)
        {
          m_Data4 = arg;
        }
        private int m_Data4Offset;
        public int Data4Offset
        {
          get{return m_Data4Offset;}
        }
        public void setData4Offset(int arg)
        {
          m_Data4Offset = arg;
        }
        #region float Data
        /// <summary>
        /// Single-precision counterparts of Data1 to Data4. None of the four is serialized, and the
        /// serialization constructor explicitly resets all of them to null.
        /// </summary>
        private float[] m_Data1Float;
        public float[] Data1Float
        {
          get{return m_Data1Float;}
        }
        public void setData1Float(float[] arg)
        {
          m_Data1Float = arg;
        }
        private float[] m_Data2Float;
        public float[] Data2Float
        {
          get{return m_Data2Float;}
        }
        public void setData2Float(float[] arg)
        {
          m_Data2Float = arg;
        }
        private float[] m_Data3Float;
        public float[] Data3Float
        {
          get{return m_Data3Float;}
        }
        public void setData3Float(float[] arg)
        {
          m_Data3Float = arg;
        }
        private float[] m_Data4Float;
        public float[] Data4Float
        {
          get{return m_Data4Float;}
        }
        public void setData4Float(float[] arg)
        {
          m_Data4Float = arg;
        }
        #endregion
        /// <summary>
        /// EMCDataPoints and EMCTotalDataPoints are two independent counts. No code here relates
        /// one to the other or checks that one does not exceed the other.
        /// </summary>
        private int m_EMCDataPoints;
        public int EMCDataPoints
        {
          get{return m_EMCDataPoints;}
        }
        public void setEMCDataPoints(int arg)
        {
          m_EMCDataPoints = arg;
        }
        private int m_EMCTotalDataPoints;
        public int EMCTotalDataPoints
        {
          get{return m_EMCTotalDataPoints;}
        }
        public void setEMCTotalDataPoints(int arg)
        {
          m_EMCTotalDataPoints = arg;
        }

        /// <summary>
        /// The list and each float array inside it travel with serialization. The default
        /// constructor starts this as null, so readers must handle a missing list.
        /// </summary>
        private List<float[]> m_PredictedNoiseTraces;
        public List<float[]> PredictedNoiseTraces
        {
          get { return m_PredictedNoiseTraces; }
        }
        public void setPredictedNoiseTraces(List<float[]> arg)
        {
          m_PredictedNoiseTraces = arg;
        }


        private int m_RFPreselIOBInput;
        public int RFPreselIOBInput
        {
          get { return m_RFPreselIOBInput; }
        }
        public void SetRFPreselIOBInput(int arg)
        {
          m_RFPreselIOBInput = arg;
        }

        /// <summary>
        /// Defaults to double.MinValue in the default constructor. The failure path of the
        /// serialization constructor restores that same value.
        /// </summary>
        private double m_DBFS;
        public double DBFS
        {
          get { return m_DBFS; }
        }
        public void SetDBFS(double arg)
        {
          m_DBFS = arg;
        }

        private bool m_IFFlatnessExtended;
        public bool IFFlatnessExtended
        {
          get { return m_IFFlatnessExtended; }
        }
        public void SetIFFlatnessExtended(bool arg)
        {
          m_IFFlatnessExtended = arg;
        }

        /// <summary>
        /// Defaults to -999 in the default constructor, and the failure path of the serialization
        /// constructor sets the same value again.
        /// </summary>
        private double m_InputClippingLevel;
        public double InputClippingLevel
        {
          get { return m_InputClippingLevel; }
        }
        public void SetInputClippingLevel(double arg)
        {
          m_InputClippingLevel = arg;
        }

        /// <summary>
        /// Starts as IFTypes.AutoIF. It is serialized as an enum value, so the IFTypes definition
        /// must still contain that member when the stream is read.
        /// </summary>
        private PelraRel.Physics.IFTypes m_ActualIFType;
        public PelraRel.Physics.IFTypes ActualIFType
        {
          get { return m_ActualIFType; }
        }
        public void setActualIFType(PelraRel.Physics.IFTypes arg)
        {
          m_ActualIFType = arg;
        }

        private bool m_LowBandSwitchBypassUsed;
        public bool LowBandSwitchBypassUsed
        {
          get { return m_LowBandSwitchBypassUsed; }
        }
        public void SetLowBandSwitchBypassUsed(bool arg)
        {
          m_LowBandSwitchBypassUsed = arg;
        }

        private bool m_MechanicalAttenuatorBypassUsed;
        public bool MechanicalAttenuatorBypassUsed
        {
          get { return m_MechanicalAttenuatorBypassUsed; }
        }
        public void SetMechanicalAttenuatorBypassUsed(bool arg)
        {
          m_MechanicalAttenuatorBypassUsed = arg;
        }

        /// <summary>
        /// Unlike Data1Float to Data4Float, this array is serialized and restored. The failure path
        /// of the serialization constructor resets it to null.
        /// </summary>
        private float[] m_DataFloat;
        public float[] DataFloat
        {
          get { return m_DataFloat; }
        }
        public void setDataFloat(float[] arg)
        {
          m_DataFloat = arg;
        }

        /// <summary>
        /// Two separate point counts, one an int and one a long. They are set independently, and
        /// nothing here keeps them in step.
        /// </summary>
        private int m_AcquisitionPoints;
        public int AcquisitionPoints
        {
          get { return m_AcquisitionPoints; }
        }
        public void setAcquisitionPoints(int arg)
        {
          m_AcquisitionPoints = arg;
        }

        private long m_ActualAcquisitionPoints64;
        public long ActualAcquisitionPoints64
        {
          get { return m_ActualAcquisitionPoints64; }
        }
        public void setActualAcquisitionPoints64(long arg)
        {
          m_ActualAcquisitionPoints64 = arg;
        }

        /// <summary>
        /// ChunkIndex and ChunkCount are plain stored values. No code here checks that the index
        /// lies below the count.
        /// </summary>
        private int m_ChunkIndex;
        public int ChunkIndex
        {
          get { return m_ChunkIndex; }
        }
        public void setChunkIndex(int arg)
        {
          m_ChunkIndex = arg;
        }

        private int m_ChunkCount;
        public int ChunkCount
        {
          get { return m_ChunkCount; }
        }
        public void setChunkCount(int arg)
        {
          m_ChunkCount = arg;
        }

        /// <summary>
        /// The double payload; it is serialized whole. A large array makes the serialized stream
        /// grow in proportion to its length.
        /// </summary>
        private double[] m_Data;
        public double[] Data
        {
          get { return m_Data; }
        }
        public void setData(double[] arg)
        {
          m_Data = arg;
        }

        private int m_ActualMixerState;
        public int ActualMixerState
        {
          get { return m_ActualMixerState; }
        }
        public void setActualMixerState(int arg)
        {
          m_ActualMixerState = arg;
        }

        private bool m_IsDualAcquisition;
        public bool IsDualAcquisition
        {
          get { return m_IsDualAcquisition; }
        }
        public void setIsDualAcquisition(bool arg)
        {
          m_IsDualAcquisition = arg;
        }

        private double m_MaxSpurFreeBW;
        public double MaxSpurFreeBW
        {
          get { return m_MaxSpurFreeBW; }
        }
        public void setMaxSpurFreeBW(double arg)
        {
          m_MaxSpurFreeBW = arg;
        }

        private double m_MaxDodgableSpurFreeBW;
        public double MaxDodgableSpurFreeBW
        {
          get { return m_MaxDodgableSpurFreeBW; }
        }
        public void setMaxDodgableSpurFreeBW(double arg)
        {
          m_MaxDodgableSpurFreeBW = arg;
        }

        /// <summary>
        /// PreviewSettings below reads this same field, so the one setter controls both properties.
        /// </summary>
        private bool m_PredictSettings;
        public bool PredictSettings
        {
          get { return m_PredictSettings; }
        }
        public void setPredictSettings(bool arg)
        {
          m_PredictSettings = arg;
        }

        /// <summary>
        /// Read-only alias of PredictSettings with no backing field of its own.
        /// </summary>
        public bool PreviewSettings
        {
          get { return PredictSettings; }
        }

        private bool m_RFPreselInputOverload;
        public bool RFPreselInputOverload
        {
          get { return m_RFPreselInputOverload; }
        }
        public void SetRFPreselInputOverload(bool arg)
        {
          m_RFPreselInputOverload = arg;
        }

        private double m_ActualAcqTime;
        public double ActualAcqTime
        {
          get { return m_ActualAcqTime; }
        }
        public void setActualAcqTime(double arg)
        {
          m_ActualAcqTime = arg;
        }

        private double m_ActualIFBW;
        public double ActualIFBW
        {
          get { return m_ActualIFBW; }
        }
        public void setActualIFBW(double arg)
        {
          m_ActualIFBW = arg;
        }

        private double m_ActualPreFilterBW;
        public double ActualPreFilterBW
        {
          get { return m_ActualPreFilterBW; }
        }
        public void setActualPreFilterBW(double arg)
        {
          m_ActualPreFilterBW = arg;
        }

        private double m_SampleInterval;
        public double SampleInterval
        {
          get { return m_SampleInterval; }
        }
        public void setSampleInterval(double arg)
        {
          m_SampleInterval = arg;
        }

        /// <summary>
        /// Serialized as a DataFormat value read back with a cast, so the constructor relies on the
        /// stored entry having exactly that type.
        /// </summary>
        private DataFormat m_DataFormat;
        public DataFormat DataFormat
        {
          get { return m_DataFormat; }
        }
        public void setDataFormat(DataFormat arg)
        {
          m_DataFormat = arg;
        }

        private bool m_RealNumbers;
        public bool RealNumbers
        {
          get { return m_RealNumbers; }
        }
        public void setRealNumbers(bool arg)
        {
          m_RealNumbers = arg;
        }

        private bool m_InvertedSpectrum;
        public bool InvertedSpectrum
        {
          get { return m_InvertedSpectrum; }
        }
        public void setInvertedSpectrum(bool arg)
        {
          m_InvertedSpectrum = arg;
        }

        private bool m_ADCOverRange;
        public bool ADCOverRange
        {
          get { return m_ADCOverRange; }
        }
        public void setADCOverRange(bool arg)
        {
          m_ADCOverRange = arg;
        }

        #endregion
        #region INewDataEventArgs1 Members
        /// <summary>
        /// DetectorData has no serialized form, and DetectorDataFloat has none either. The
        /// serialization constructor sets both to null while keeping DetectorDataOffset.
        /// </summary>
        private double[] m_DetectorData;
        public double[] DetectorData
        {
          get{return m_DetectorData;}
        }
        public void setDetectorData(double[] arg)
        {
          m_DetectorData = arg;
        }
        private int m_DetectorDataOffset;
        public int DetectorDataOffset
        {
          get{return m_DetectorDataOffset;}
        }
        public void setDetectorDataOffset(int arg)
        {
          m_DetectorDataOffset = arg;
        }
        #region float Data
        private float[] m_DetectorDataFloat;
        public float[] DetectorDataFloat
        {
          get{return m_DetectorDataFloat;}
        }
        public void setDetectorDataFloat(float[] arg)
        {
          m_DetectorDataFloat = arg;
        }
        #endregion
        /// <summary>
        /// Restored in the second guarded group of the serialization constructor. A failure there
        /// leaves this field at whatever was read before the exception.
        /// </summary>
        private PelraRel.Physics.EMIDetector m_DetectorMode;
        public PelraRel.Physics.EMIDetector DetectorMode
        {
          get{return m_DetectorMode;}
        }
        public void setDetectorMode(PelraRel.Physics.EMIDetector arg)
        {
          m_DetectorMode = arg;
        }
        private int m_NumberOfScanLines;
        public int NumberOfScanLines
        {
          get{return m_NumberOfScanLines;}
        }
        public void setNumberOfScanLines(int arg)
        {
          m_NumberOfScanLines = arg;
        }
        private int m_FrequencyBins;
        public int FrequencyBins
        {
          get{return m_FrequencyBins;}
        }
        public void setFrequencyBins(int arg)
        {
          m_FrequencyBins = arg;
        }
        /// <summary>
        /// MaxScanNumber, MinScanNumber, ScanNumber and NextScanNumber are stored exactly as given.
        /// The code does not enforce an ordering between them, such as the minimum being at most
        /// the maximum.
        /// </summary>
        private long m_MaxScanNumber;
        public long MaxScanNumber
        {
          get{return m_MaxScanNumber;}
        }
        public void setMaxScanNumber(long arg)
        {
          m_MaxScanNumber = arg;
        }
        private long m_MinScanNumber;
        public long MinScanNumber
        {
          get{return m_MinScanNumber;}
        }
        public void setMinScanNumber(long arg)
        {
          m_MinScanNumber = arg;
        }
        private long m_ScanNumber;
        public long ScanNumber
        {
          get{return m_ScanNumber;}
        }
        public void setScanNumber(long arg)
        {
          m_ScanNumber = arg;
        }
        private long m_NextScanNumber;
        public long NextScanNumber
        {
          get{return m_NextScanNumber;}
        }
        public void setNextScanNumber(long arg)
        {
          m_NextScanNumber = arg;
        }
        private int m_SettlingTimeInDwellTimeCount;
        public int SettlingTimeInDwellTimeCount
        {
          get{return m_SettlingTimeInDwellTimeCount;}
        }
        public void setSettlingTimeInDwellTimeCount(int arg)
        {
          m_SettlingTimeInDwellTimeCount = arg;
        }
        /// <summary>
        /// Not serialized, so it comes back null after a round trip. Its companion ScanTimeOffset
        /// is serialized and keeps its value.
        /// </summary>
        private long[] m_ScanTimes;
        public long[] ScanTimes
        {
          get{return m_ScanTimes;}
        }
        public void setScanTimes(long[] arg)
        {
          m_ScanTimes = arg;
        }
        private int m_ScanTimeOffset;
        public int ScanTimeOffset
        {
          get{return m_ScanTimeOffset;}
        }
        public void setScanTimeOffset(int arg)
        {
          m_ScanTimeOffset = arg;
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Fields not assigned here keep their language defaults (0, false or null). Examples are
        /// the Data arrays, ChunkCount and the scan numbers.
        /// </summary>
        public CompleteEventArgs() : base()
        {
          // Each view property returns this object itself. Callers that take the INewDataEventArgs
          // view therefore see the same live state and setters.
          this.m_NewDataEventArgs = this;
          this.m_PredictedNoiseTraces = null;
          this.m_RFPreselIOBInput = 0;
          this.m_DBFS = double.MinValue;
          this.m_IFFlatnessExtended = false;
          this.m_InputClippingLevel = -999;
          this.m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
          this.m_LowBandSwitchBypassUsed = false;
          this.m_MechanicalAttenuatorBypassUsed = false;
          this.m_DataFloat = null;
          this.m_IsDualAcquisition = false;
          this.m_RFPreselInputOverload = false;
          // The two remaining self-references are set last, after all field defaults are in place.
          this.m_NewDataEventArgs1 = this;
          this.m_CompleteEventArgs01 = this;
        }
        /// <summary>
        /// Called by the formatter during deserialization, after base(info, context) has restored
        /// the base class state. Each GetValue looks its entry up by name and throws if the name is
        /// absent. Reads happen in order, so a throw partway leaves the earlier fields loaded. For
        /// example, if the m_DBFS entry is missing, the four Data offsets and both EMC counts keep
        /// their stored values. DBFS and the other reset fields go back to defaults, while later
        /// fields such as AcquisitionPoints, which the catch does not list, stay at 0.
        /// </summary>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {
          try
          {
            // Assigned first so the view is available if every read succeeds. The catch below
            // replaces it with null.
            this.m_NewDataEventArgs = this;
            // Payload arrays without a stored entry are set to null explicitly. Their offsets, by
            // contrast, are read from the stream.
            this.m_Data1 = null;
            this.m_Data1Offset = (int)info.GetValue("CompleteEventArgs+m_Data1Offset", typeof(int));
            this.m_Data2 = null;
            this.m_Data2Offset = (int)info.GetValue("CompleteEventArgs+m_Data2Offset", typeof(int));
            this.m_Data3 = null;
            this.m_Data3Offset = (int)info.GetValue("CompleteEventArgs+m_Data3Offset", typeof(int));
            this.m_Data4 = null;
            this.m_Data4Offset = (int)info.GetValue("CompleteEventArgs+m_Data4Offset", typeof(int));
            this.m_Data1Float = null;
            this.m_Data2Float = null;
            this.m_Data3Float = null;
            this.m_Data4Float = null;
            this.m_EMCDataPoints = (int)info.GetValue("CompleteEventArgs+m_EMCDataPoints", typeof(int));
            this.m_EMCTotalDataPoints = (int)info.GetValue("CompleteEventArgs+m_EMCTotalDataPoints", typeof(int));
            // The stored list may itself be null when the sender never called
            // setPredictedNoiseTraces. That null is read back and assigned unchanged.
            this.m_PredictedNoiseTraces = (List<float[]>)info.GetValue("CompleteEventArgs+m_PredictedNoiseTraces", typeof(List<float[]>));
            this.m_RFPreselIOBInput = (int)info.GetValue("CompleteEventArgs+m_RFPreselIOBInput", typeof(int));
            this.m_DBFS = (double)info.GetValue("CompleteEventArgs+m_DBFS", typeof(double));
            this.m_IFFlatnessExtended = (bool)info.GetValue("CompleteEventArgs+m_IFFlatnessExtended", typeof(bool));
            this.m_InputClippingLevel = (double)info.GetValue("CompleteEventArgs+m_InputClippingLevel", typeof(double));
            this.m_ActualIFType = (PelraRel.Physics.IFTypes)info.GetValue("CompleteEventArgs+m_ActualIFType", typeof(PelraRel.Physics.IFTypes));
            this.m_LowBandSwitchBypassUsed = (bool)info.GetValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
            this.m_MechanicalAttenuatorBypassUsed = (bool)info.GetValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
            // The cast on each line must match the type used in GetObjectData. A stored entry of
            // another type makes GetValue throw, which lands in the catch.
            this.m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
            this.m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
            this.m_ActualAcquisitionPoints64 = (long)info.GetValue("CompleteEventArgs+m_ActualAcquisitionPoints64", typeof(long));
            this.m_ChunkIndex = (int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
            this.m_ChunkCount = (int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
            this.m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
            this.m_ActualMixerState = (int)info.GetValue("CompleteEventArgs+m_ActualMixerState", typeof(int));
            this.m_IsDualAcquisition = (bool)info.GetValue("CompleteEventArgs+m_IsDualAcquisition", typeof(bool));
            this.m_MaxSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxSpurFreeBW", typeof(double));
            this.m_MaxDodgableSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
            this.m_PredictSettings = (bool)info.GetValue("CompleteEventArgs+m_PredictSettings", typeof(bool));
            this.m_RFPreselInputOverload = (bool)info.GetValue("CompleteEventArgs+m_RFPreselInputOverload", typeof(bool));
            this.m_ActualAcqTime = (double)info.GetValue("CompleteEventArgs+m_ActualAcqTime", typeof(double));
            this.m_ActualIFBW = (double)info.GetValue("CompleteEventArgs+m_ActualIFBW", typeof(double));
            this.m_ActualPreFilterBW = (double)info.GetValue("CompleteEventArgs+m_ActualPreFilterBW", typeof(double));
            this.m_SampleInterval = (double)info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(double));
            this.m_DataFormat = (DataFormat)info.GetValue("CompleteEventArgs+m_DataFormat", typeof(DataFormat));
            this.m_RealNumbers = (bool)info.GetValue("CompleteEventArgs+m_RealNumbers", typeof(bool));
            this.m_InvertedSpectrum = (bool)info.GetValue("CompleteEventArgs+m_InvertedSpectrum", typeof(bool));
            this.m_ADCOverRange = (bool)info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool));
          }
          catch
          {
            // Resets only the fields that also have explicit defaults in the parameterless
            // constructor. Any other field keeps whatever value was read before the failure.
            this.m_NewDataEventArgs = null;
            this.m_PredictedNoiseTraces = null;
            this.m_RFPreselIOBInput = 0;
            this.m_DBFS = double.MinValue;
            this.m_IFFlatnessExtended = false;
            this.m_InputClippingLevel = -999;
            this.m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
            this.m_LowBandSwitchBypassUsed = false;
            this.m_MechanicalAttenuatorBypassUsed = false;
            this.m_DataFloat = null;
            this.m_IsDualAcquisition = false;
            this.m_RFPreselInputOverload = false;
          }
          // Second guarded group, covering the detector and scan values. It runs even if the first
          // group failed, so this data can load on its own.
          try
          {
            this.m_NewDataEventArgs1 = this;
            // DetectorData and ScanTimes have no stored entries and are always null at this point.
            this.m_DetectorData = null;
            this.m_DetectorDataOffset = (int)info.GetValue("CompleteEventArgs+m_DetectorDataOffset", typeof(int));
            this.m_DetectorDataFloat = null;
            this.m_DetectorMode = (PelraRel.Physics.EMIDetector)info.GetValue("CompleteEventArgs+m_DetectorMode", typeof(PelraRel.Physics.EMIDetector));
            this.m_NumberOfScanLines = (int)info.GetValue("CompleteEventArgs+m_NumberOfScanLines", typeof(int));
            this.m_FrequencyBins = (int)info.GetValue("CompleteEventArgs+m_FrequencyBins", typeof(int));
            this.m_MaxScanNumber = (long)info.GetValue("CompleteEventArgs+m_MaxScanNumber", typeof(long));
            this.m_MinScanNumber = (long)info.GetValue("CompleteEventArgs+m_MinScanNumber", typeof(long));
            this.m_ScanNumber = (long)info.GetValue("CompleteEventArgs+m_ScanNumber", typeof(long));
            this.m_NextScanNumber = (long)info.GetValue("CompleteEventArgs+m_NextScanNumber", typeof(long));
            this.m_SettlingTimeInDwellTimeCount = (int)info.GetValue("CompleteEventArgs+m_SettlingTimeInDwellTimeCount", typeof(int));
            this.m_ScanTimes = null;
            this.m_ScanTimeOffset = (int)info.GetValue("CompleteEventArgs+m_ScanTimeOffset", typeof(int));
          }
          catch
          {
            // Only the self-reference is cleared here. Detector and scan fields read before the
            // failure keep their values, and the ones after it stay at their defaults.
            this.m_NewDataEventArgs1 = null;
          }
          // Third group for the ICompleteEventArgs self-reference, which needs nothing from the
          // stream.
          try
          {
            this.m_CompleteEventArgs01 = this;
          }
          catch
          {
            this.m_CompleteEventArgs01 = null;
          }
        }
        #endregion
        #region ISerializable Members
        /// <summary>
        /// Declared with new and reached because the class lists ISerializable again itself, so the
        /// formatter's interface call maps to this method. A call through a reference typed as the
        /// base class does not reach this method and writes only the base class data. Every name
        /// written here must match the one read in the serialization constructor exactly, or that
        /// read throws and its group falls back to defaults.
        /// </summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
          // Writes the base class entries first, so the base serialization constructor finds them.
          // The prefix on the names below keeps them apart from the base class entries.
          base.GetObjectData(info,context);
          // Offsets are written without their arrays, so a receiver gets positions but no Data1 to
          // Data4 contents.
          info.AddValue("CompleteEventArgs+m_Data1Offset", this.m_Data1Offset);
          info.AddValue("CompleteEventArgs+m_Data2Offset", this.m_Data2Offset);
          info.AddValue("CompleteEventArgs+m_Data3Offset", this.m_Data3Offset);
          info.AddValue("CompleteEventArgs+m_Data4Offset", this.m_Data4Offset);
          info.AddValue("CompleteEventArgs+m_EMCDataPoints", this.m_EMCDataPoints);
          info.AddValue("CompleteEventArgs+m_EMCTotalDataPoints", this.m_EMCTotalDataPoints);
          // Written as the list object itself. The formatter serializes the list and its float
          // arrays, and a null list is stored as null.
          info.AddValue("CompleteEventArgs+m_PredictedNoiseTraces", this.m_PredictedNoiseTraces);
          info.AddValue("CompleteEventArgs+m_RFPreselIOBInput", this.m_RFPreselIOBInput);
          info.AddValue("CompleteEventArgs+m_DBFS", this.m_DBFS);
          info.AddValue("CompleteEventArgs+m_IFFlatnessExtended", this.m_IFFlatnessExtended);
          info.AddValue("CompleteEventArgs+m_InputClippingLevel", this.m_InputClippingLevel);
          info.AddValue("CompleteEventArgs+m_ActualIFType", this.m_ActualIFType);
          info.AddValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", this.m_LowBandSwitchBypassUsed);
          info.AddValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", this.m_MechanicalAttenuatorBypassUsed);
          // DataFloat and Data are the only sample arrays included in the stream. Their size
          // drives the size of the serialized output.
          info.AddValue("CompleteEventArgs+m_DataFloat", this.m_DataFloat);
          info.AddValue("CompleteEventArgs+m_AcquisitionPoints", this.m_AcquisitionPoints);
          info.AddValue("CompleteEventArgs+m_ActualAcquisitionPoints64", this.m_ActualAcquisitionPoints64);
          info.AddValue("CompleteEventArgs+m_ChunkIndex", this.m_ChunkIndex);
          info.AddValue("CompleteEventArgs+m_ChunkCount", this.m_ChunkCount);
          info.AddValue("CompleteEventArgs+m_Data", this.m_Data);
          info.AddValue("CompleteEventArgs+m_ActualMixerState", this.m_ActualMixerState);
          info.AddValue("CompleteEventArgs+m_IsDualAcquisition", this.m_IsDualAcquisition);
          info.AddValue("CompleteEventArgs+m_MaxSpurFreeBW", this.m_MaxSpurFreeBW);
          info.AddValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", this.m_MaxDodgableSpurFreeBW);
          info.AddValue("CompleteEventArgs+m_PredictSettings", this.m_PredictSettings);
          info.AddValue("CompleteEventArgs+m_RFPreselInputOverload", this.m_RFPreselInputOverload);
          info.AddValue("CompleteEventArgs+m_ActualAcqTime", this.m_ActualAcqTime);
          info.AddValue("CompleteEventArgs+m_ActualIFBW", this.m_ActualIFBW);
          info.AddValue("CompleteEventArgs+m_ActualPreFilterBW", this.m_ActualPreFilterBW);
          info.AddValue("CompleteEventArgs+m_SampleInterval", this.m_SampleInterval);
          info.AddValue("CompleteEventArgs+m_DataFormat", this.m_DataFormat);
          info.AddValue("CompleteEventArgs+m_RealNumbers", this.m_RealNumbers);
          info.AddValue("CompleteEventArgs+m_InvertedSpectrum", this.m_InvertedSpectrum);
          info.AddValue("CompleteEventArgs+m_ADCOverRange", this.m_ADCOverRange);
          // The entries from here to the end are the ones read in the second guarded group of the
          // serialization constructor. Adding a field to that group means adding its AddValue here
          // under the same name.
          info.AddValue("CompleteEventArgs+m_DetectorDataOffset", this.m_DetectorDataOffset);
          info.AddValue("CompleteEventArgs+m_DetectorMode", this.m_DetectorMode);
          info.AddValue("CompleteEventArgs+m_NumberOfScanLines", this.m_NumberOfScanLines);
          info.AddValue("CompleteEventArgs+m_FrequencyBins", this.m_FrequencyBins);
          info.AddValue("CompleteEventArgs+m_MaxScanNumber", this.m_MaxScanNumber);
          info.AddValue("CompleteEventArgs+m_MinScanNumber", this.m_MinScanNumber);
          info.AddValue("CompleteEventArgs+m_ScanNumber", this.m_ScanNumber);
          info.AddValue("CompleteEventArgs+m_NextScanNumber", this.m_NextScanNumber);
          info.AddValue("CompleteEventArgs+m_SettlingTimeInDwellTimeCount", this.m_SettlingTimeInDwellTimeCount);
          // The final entry; ScanTimes is not written, matching the null the serialization
          // constructor assigns to it.
          info.AddValue("CompleteEventArgs+m_ScanTimeOffset", this.m_ScanTimeOffset);
        }
        #endregion
      }
    }
  }
}
