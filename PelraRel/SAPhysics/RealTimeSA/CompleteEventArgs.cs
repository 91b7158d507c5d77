/*
 * Carries the outcome of a RealTimeSA acquisition: a sample payload in double and float arrays
 * with a chunk index and count, the acquisition settings actually applied, FFT and bin counts, and
 * a server port. Values go in through the set methods (ServerPort through its own setter) and come
 * out through get-only properties and GetObjectData. Every interface version has an accessor
 * property that returns either this instance or null. The deserialization constructor reads stored
 * keys group by group and nulls an accessor when its group's read throws. Both constructors share
 * the sentinel defaults: -1 port, -999 clipping level, double.MinValue DBFS and one FFT.
 */
using System;
using System.Runtime.Serialization;

using PelraRel.Physics;

namespace PelraRel.SAPhysics.RealTimeSA
{
    /// <summary>
    /// Implements every numbered interface version from both namespaces so callers built against
    /// any of them can use one instance. Each version also has a matching accessor property that is
    /// null when that group's data was missing from a restored stream.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs13, ICompleteEventArgs12, ICompleteEventArgs11, ICompleteEventArgs10, ICompleteEventArgs9, ICompleteEventArgs8, ICompleteEventArgs7, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs,
        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs,
        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17, PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18,
        PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1, ISerializable
    {
 
        /// <summary>
        /// Holds the payload as passed to setData, and is null until then. The deserializer reads
        /// this key in two groups, the IQPairs.ICompleteEventArgs group and the local
        /// ICompleteEventArgs group, and both assign the same stored value.
        /// </summary>
        private double[] m_Data;
        /// <summary>
        /// Returns the held array itself, so a caller that writes into its elements changes what
        /// every other reader of this object sees.
        /// </summary>
        public double[] Data
        {
            get { return m_Data; }
        }
        /// <summary>
        /// The array reference is stored, not copied, so later changes made by the caller show
        /// through Data.
        /// </summary>
        public void setData(double[] arg)
        {
            m_Data = arg;
        }
        #region
        /// <summary>
        /// This is the float form of the payload. Nothing ties it to Data: either, both or neither
        /// may be set, and no length is checked against the other array or against
        /// AcquisitionPoints.
        /// </summary>
        private float[] m_DataFloat;
        public float[] DataFloat
        {
            get
            {
                return m_DataFloat;
            }
        }
        /// <summary>
        /// As with setData, the reference is kept; DataFloat may be null because the constructor
        /// and the fallback path both leave it null.
        /// </summary>
        public void setDataFloat(float[] arg)
        {
            m_DataFloat = arg;
        }
        /// <summary>
        /// Stored exactly as given. No setter compares it with Data.Length or with
        /// ActualAcquisitionPoints64, which is a separate 64-bit value restored by its own group.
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
        /// <summary>
        /// ChunkIndex and ChunkCount are independent plain integers. Nothing here requires the
        /// index to be below the count, or either value to be non-negative.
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
        #endregion

        #region
        /// <summary>
        /// The only member with a public setter; the others change only through their set methods
        /// or through deserialization.
        /// </summary>
        private int m_ServerPort;
        /// <summary>
        /// ServerPort has both accessors, so any holder of the object can change the port after
        /// construction. GetObjectData writes whatever value it holds, -1 included.
        /// </summary>
        public int ServerPort
        {
            get { return m_ServerPort; }
            set { m_ServerPort = value; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// From here on, the properties read fields declared near the end of the class. The set
        /// method beside each property is its only writer apart from the deserialization
        /// constructor. The method names begin with either set or Set, so callers must match the
        /// exact casing.
        /// </summary>
        public double ActualAcqTime
        {
            get { return m_ActualAcqTime; }
        }
        public void setActualAcqTime(double arg)
        {
            m_ActualAcqTime = arg;
        }
        public double ActualIFBW
        {
            get { return m_ActualIFBW; }
        }
        public void setActualIFBW(double arg)
        {
            m_ActualIFBW = arg;
        }
        public double ActualPreFilterBW
        {
            get { return m_ActualPreFilterBW; }
        }
        public void setActualPreFilterBW(double arg)
        {
            m_ActualPreFilterBW = arg;
        }
        public double SampleInterval
        {
            get { return m_SampleInterval; }
        }
        public void setSampleInterval(double arg)
        {
            m_SampleInterval = arg;
        }
        /// <summary>
        /// Typed as IQPairs.DataFormat, and the deserializer asks GetValue for that same type.
        /// Changing the enum type here means changing the read in group 1 too.
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat
        {
            get { return m_DataFormat; }
        }
        public void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg)
        {
            m_DataFormat = arg;
        }
        public bool PredictSettings
        {
            get { return m_PredictSettings; }
        }
        public void setPredictSettings(bool arg)
        {
            m_PredictSettings = arg;
        }
        public bool RealNumbers
        {
            get { return m_RealNumbers; }
        }
        public void setRealNumbers(bool arg)
        {
            m_RealNumbers = arg;
        }
        public bool InvertedSpectrum
        {
            get { return m_InvertedSpectrum; }
        }
        public void setInvertedSpectrum(bool arg)
        {
            m_InvertedSpectrum = arg;
        }
        public bool ADCOverRange
        {
            get { return m_ADCOverRange; }
        }
        public void setADCOverRange(bool arg)
        {
            m_ADCOverRange = arg;
        }
        public double TriggerInterpolatorTime
        {
            get { return m_TriggerInterpolatorTime; }
        }
        public void setTriggerInterpolatorTime(double arg)
        {
            m_TriggerInterpolatorTime = arg;
        }
        public double AuxTriggerDelay
        {
            get { return m_AuxTriggerDelay; }
        }
        public void setAuxTriggerDelay(double arg)
        {
            m_AuxTriggerDelay = arg;
        }
        public PelraRel.Physics.IFTypes ActualIFType
        {
            get { return m_ActualIFType; }
        }
        public void setActualIFType(PelraRel.Physics.IFTypes arg)
        {
            m_ActualIFType = arg;
        }
        public bool LowBandSwitchBypassUsed
        {
            get { return m_LowBandSwitchBypassUsed; }
        }
        public void SetLowBandSwitchBypassUsed(bool arg)
        {
            m_LowBandSwitchBypassUsed = arg;
        }
        public bool MechanicalAttenuatorBypassUsed
        {
            get { return m_MechanicalAttenuatorBypassUsed; }
        }
        public void SetMechanicalAttenuatorBypassUsed(bool arg)
        {
            m_MechanicalAttenuatorBypassUsed = arg;
        }
        public double InputClippingLevel
        {
            get { return m_InputClippingLevel; }
        }
        public void SetInputClippingLevel(double arg)
        {
            m_InputClippingLevel = arg;
        }
        public bool ExternalSwitchBoxUsed
        {
            get { return m_ExternalSwitchBoxUsed; }
        }
        public void SetExternalSwitchBoxUsed(bool arg)
        {
            m_ExternalSwitchBoxUsed = arg;
        }
        public bool ExternalAmpCorApplied
        {
            get { return m_ExternalAmpCorApplied; }
        }
        public void SetExternalAmpCorApplied(bool arg)
        {
            m_ExternalAmpCorApplied = arg;
        }
        public bool IFFlatnessExtended
        {
            get { return m_IFFlatnessExtended; }
        }
        public void SetIFFlatnessExtended(bool arg)
        {
            m_IFFlatnessExtended = arg;
        }
        /// <summary>
        /// Reads double.MinValue until SetDBFS runs or a stored value is restored. That is the most
        /// negative finite double, about -1.8e308, not the smallest positive one.
        /// </summary>
        public double DBFS
        {
            get { return m_DBFS; }
        }
        public void SetDBFS(double arg)
        {
            m_DBFS = arg;
        }
        public double SyncTriggerTime
        {
            get { return m_SyncTriggerTime; }
        }
        public void SetSyncTriggerTime(double arg)
        {
            m_SyncTriggerTime = arg;
        }
        public int RFPreselIOBInput
        {
            get { return m_RFPreselIOBInput; }
        }
        public void SetRFPreselIOBInput(int arg)
        {
            m_RFPreselIOBInput = arg;
        }
        public bool RFPreselInputOverload
        {
            get { return m_RFPreselInputOverload; }
        }
        public void SetRFPreselInputOverload(bool arg)
        {
            m_RFPreselInputOverload = arg;
        }
        public bool IsDualAcquisition
        {
            get { return m_IsDualAcquisition; }
        }
        public void setIsDualAcquisition(bool arg)
        {
            m_IsDualAcquisition = arg;
        }
        public double TQTTimeStepSize
        {
            get { return m_TQTTimeStepSize; }
        }
        public void setTQTTimeStepSize(double arg)
        {
            m_TQTTimeStepSize = arg;
        }
        public double MaxSpurFreeBW
        {
            get { return m_MaxSpurFreeBW; }
        }
        public void setMaxSpurFreeBW(double arg)
        {
            m_MaxSpurFreeBW = arg;
        }
        public double MaxDodgableSpurFreeBW
        {
            get { return m_MaxDodgableSpurFreeBW; }
        }
        public void setMaxDodgableSpurFreeBW(double arg)
        {
            m_MaxDodgableSpurFreeBW = arg;
        }
        /// <summary>
        /// A 64-bit count kept apart from the 32-bit AcquisitionPoints, so values above
        /// Int32.MaxValue (2,147,483,647) fit here but not there. If its key is missing on restore,
        /// it stays at the field initializer's 0.
        /// </summary>
        public long ActualAcquisitionPoints64
        {
            get { return m_ActualAcquisitionPoints64; }
        }
        public void setActualAcquisitionPoints64(long arg)
        {
            m_ActualAcquisitionPoints64 = arg;
        }
        public int ActualFFTOverlapPoints
        {
            get { return m_ActualFFTOverlapPoints; }
        }
        public void setActualFFTOverlapPoints(int arg)
        {
            m_ActualFFTOverlapPoints = arg;
        }
        public int ActualFFTWindowLength
        {
            get { return m_ActualFFTWindowLength; }
        }
        public void setActualFFTWindowLength(int arg)
        {
            m_ActualFFTWindowLength = arg;
        }
        public double ActualResultsUpdateRate
        {
            get { return m_ActualResultsUpdateRate; }
        }
        public void setActualResultsUpdateRate(double arg)
        {
            m_ActualResultsUpdateRate = arg;
        }
        public double MinSignalDurationForFullPOI
        {
            get { return m_MinSignalDurationForFullPOI; }
        }
        public void setMinSignalDurationForFullPOI(double arg)
        {
            m_MinSignalDurationForFullPOI = arg;
        }
        /// <summary>
        /// Both constructors start this at 1, not 0, but SetMinNumberOfFFTs stores any value it is
        /// given, including 0 or a negative number.
        /// </summary>
        public int MinNumberOfFFTs
        {
            get { return m_MinNumberOfFFTs; }
        }
        public void setMinNumberOfFFTs(int arg)
        {
            m_MinNumberOfFFTs = arg;
        }
        public int ActualFrequencyBins
        {
            get { return m_ActualFrequencyBins; }
        }
        public void setActualFrequencyBins(int arg)
        {
            m_ActualFrequencyBins = arg;
        }
        public int ActualAmplitudeBins
        {
            get { return m_ActualAmplitudeBins; }
        }
        public void setActualAmplitudeBins(int arg)
        {
            m_ActualAmplitudeBins = arg;
        }
        /// <summary>
        /// Unsigned 64-bit, so it holds 0 up to 18,446,744,073,709,551,615, which reaches past the
        /// largest long that ActualAcquisitionPoints64 can hold.
        /// </summary>
        public ulong ActualMaxCaptureSamples
        {
            get { return m_ActualMaxCaptureSamples; }
        }
        public void setActualMaxCaptureSamples(ulong arg)
        {
            m_ActualMaxCaptureSamples = arg;
        }
        /// <summary>
        /// A plain int with no fallback on restore. A missing key leaves 0 and nulls only the
        /// IQPairs.ICompleteEventArgs16 accessor.
        /// </summary>
        public int ActualMixerState
        {
            get { return m_ActualMixerState; }
        }
        public void setActualMixerState(int arg)
        {
            m_ActualMixerState = arg;
        }
        /// <summary>
        /// AuxActualResultsUpdateRate and ActualResultsUpdateRatePostFirstSlice are restored by the
        /// local ICompleteEventArgs11 and ICompleteEventArgs12 groups respectively, and each stays
        /// 0 when its key is missing.
        /// </summary>
        public double AuxActualResultsUpdateRate
        {
            get { return m_AuxActualResultsUpdateRate; }
        }
        public void setAuxActualResultsUpdateRate(double arg)
        {
            m_AuxActualResultsUpdateRate = arg;
        }
        public double ActualResultsUpdateRatePostFirstSlice
        {
            get { return m_ActualResultsUpdateRatePostFirstSlice; }
        }
        public void setActualResultsUpdateRatePostFirstSlice(double arg)
        {
            m_ActualResultsUpdateRatePostFirstSlice = arg;
        }
        #endregion

        /// <summary>
        /// Every accessor is set to this so a freshly built object reports all groups as present;
        /// only the deserializing constructor can leave an accessor null.
        /// </summary>
        public CompleteEventArgs()
        {
            // explicit constructor (required due to cross assembly serialization complexity)
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
            // The remote accessor is paired with the -1 port below. On restore, a missing port key
            // nulls this accessor and writes the same -1.
            this.m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
            // -1 is what callers see for a port that was never set; the deserializer uses the same
            // value when the key is missing.
            this.m_ServerPort = -1;

            // Each accessor assignment is followed by the defaults of the fields its group
            // restores. Where no default follows, as here and for IQPairs groups 15, 16, 17 and 18
            // and the local versions, the fields keep their initializers of zero, false or the
            // enum's zero value.
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
            // Explicitly null, which is also the field's default, so DataFloat reports null until
            // setDataFloat is called.
            this.m_DataFloat = null;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
            this.m_AuxTriggerDelay = 0;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
            this.m_ActualIFType = IFTypes.AutoIF;
            this.m_LowBandSwitchBypassUsed = false;
            this.m_MechanicalAttenuatorBypassUsed = false;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
            this.m_InputClippingLevel = -999;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
            this.m_ExternalSwitchBoxUsed = false;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
            this.m_ExternalAmpCorApplied = false;
            this.m_IFFlatnessExtended = false;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
            this.m_DBFS = double.MinValue;
            this.m_SyncTriggerTime = 0;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
            this.m_RFPreselIOBInput = 0;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
            this.m_RFPreselInputOverload = false;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
            this.m_IsDualAcquisition = false;

            // No IQPairs.ICompleteEventArgs12 line appears here. That accessor is set further down
            // next to MinNumberOfFFTs, so the assignments are grouped by field rather than by
            // interface number.
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
            this.m_TQTTimeStepSize = 0;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;

            // The local ICompleteEventArgs versions get accessors only. The fields their groups
            // restore keep their initializer values in a freshly built object.
            this.m_CompleteEventArgs01 = this;
            this.m_CompleteEventArgs2 = this;
            this.m_CompleteEventArgs3 = this;
            this.m_CompleteEventArgs4 = this;
            this.m_CompleteEventArgs5 = this;
            this.m_CompleteEventArgs6 = this;
            this.m_CompleteEventArgs7 = this;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
            // MinNumberOfFFTs is the one count that does not start at zero; the deserializer's
            // fallback uses the same 1.
            this.m_MinNumberOfFFTs = 1;

            this.m_CompleteEventArgs8 = this;
            this.m_CompleteEventArgs9 = this;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
            // Because the field is unsigned, 0 is the smallest value it can hold.
            this.m_ActualMaxCaptureSamples = 0;

            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;

            this.m_CompleteEventArgs10 = this;
            this.m_CompleteEventArgs11 = this;
            this.m_CompleteEventArgs12 = this;
            this.m_CompleteEventArgs13 = this;
        }
        #region
        /// <summary>
        /// Deserialization constructor used by ISerializable. The base part is restored first, then
        /// each interface group on its own, in an order that differs from GetObjectData; the order
        /// does not matter because lookups are by key name.
        /// </summary>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs
            try
            {
                // Each group of fields is read in its own try block so saved data that lacks the
                // later keys still loads: a missing key makes GetValue throw, and only that group
                // falls back while every earlier group keeps the values it already read.
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
                // If this key is missing, GetValue throws before the other four keys of the group
                // are read, so AcquisitionPoints, ChunkIndex and ChunkCount stay 0. The later
                // local ICompleteEventArgs group tries the same keys and fails at the same point.
                this.m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
                // The inner empty catch lets a stream without the float array go on to
                // AcquisitionPoints and the chunk values. This group's accessor is therefore not
                // nulled for that key alone.
                try { this.m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(Single[])); } catch { }
                this.m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
                this.m_ChunkIndex = (int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
                this.m_ChunkCount = (int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
            }
            catch
            {
                // Nulling this accessor tells callers the payload group was absent from the
                // stream; the object itself is still usable, so the accessor is the only way to
                // know whether the values behind it came from the saved data.
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
            }
            //PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1
            try
            {
                this.m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
                // GetObjectData writes whatever ServerPort held, so a stored -1 comes back as -1
                // with the remote accessor still set. Only a missing key nulls it.
                this.m_ServerPort = (int)info.GetValue("CompleteEventArgs+m_ServerPort", typeof(int));
            }
            catch
            {
                // ServerPort gets -1 here to match the parameterless constructor, so a missing
                // port reads the same whether the object was built fresh or restored from older
                // data.
                this.m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = null;
                this.m_ServerPort = -1;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
                this.m_ActualAcqTime = (double)info.GetValue("CompleteEventArgs+m_ActualAcqTime", typeof(double));
                this.m_ActualIFBW= (double)info.GetValue("CompleteEventArgs+m_ActualIFBW", typeof(double));
                this.m_ActualPreFilterBW  = (double)info.GetValue("CompleteEventArgs+m_ActualPreFilterBW", typeof(double));
                this.m_SampleInterval = (double)info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(double));
                // Worked case with this key missing: ActualAcqTime, ActualIFBW, ActualPreFilterBW
                // and SampleInterval keep their stored values. PredictSettings, RealNumbers,
                // InvertedSpectrum and ADCOverRange stay false, and TriggerInterpolatorTime stays
                // 0.
                this.m_DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)info.GetValue("CompleteEventArgs+m_DataFormat", typeof(PelraRel.SAPhysics.IQPairs.DataFormat));
                this.m_PredictSettings = (bool)info.GetValue("CompleteEventArgs+m_PredictSettings", typeof(bool));
                this.m_RealNumbers = (bool)info.GetValue("CompleteEventArgs+m_RealNumbers", typeof(bool));
                this.m_InvertedSpectrum = (bool)info.GetValue("CompleteEventArgs+m_InvertedSpectrum", typeof(bool));
                this.m_ADCOverRange = (bool)info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool));
                this.m_TriggerInterpolatorTime = (double)info.GetValue("CompleteEventArgs+m_TriggerInterpolatorTime", typeof(double));
            }
            catch
            {
                // No fallback values are assigned here, so whichever fields were read before the
                // failing key keep the saved values and the rest stay at their field defaults of
                // zero, false or the enum's zero value.
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
                // m_DataFloat was already read in the first group; reading it again here means a
                // stream without this key ends with null and the group-2 accessor null, even if
                // the first group had failed earlier.
                this.m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(Single[]));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
                // Setting null matters because the first group may have assigned an array before a
                // later key in that group threw.
                this.m_DataFloat = null;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
                this.m_AuxTriggerDelay = (double)info.GetValue("CompleteEventArgs+m_AuxTriggerDelay", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
                // This 0 matches both the field initializer and the constructor default, so
                // AuxTriggerDelay reads 0 whether its key was absent or it was never set.
                this.m_AuxTriggerDelay = 0;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
                // On failure the IF type falls back to AutoIF rather than the enum's zero value,
                // matching the parameterless constructor.
                this.m_ActualIFType = (IFTypes)info.GetValue("CompleteEventArgs+m_ActualIFType", typeof(IFTypes));
                // If ActualIFType was read but this key is missing, the catch below also resets
                // ActualIFType to AutoIF. A stored IF type therefore survives only when all three
                // keys exist.
                this.m_LowBandSwitchBypassUsed = (Boolean)info.GetValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", typeof(Boolean));
                this.m_MechanicalAttenuatorBypassUsed = (Boolean)info.GetValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(Boolean));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = null;
                this.m_ActualIFType = IFTypes.AutoIF;
                this.m_LowBandSwitchBypassUsed = false;
                this.m_MechanicalAttenuatorBypassUsed = false;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
                this.m_InputClippingLevel = (double)info.GetValue("CompleteEventArgs+m_InputClippingLevel", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
                // -999.0 is the same value the parameterless constructor uses, so a restored
                // object without this key reads like a fresh one; code that checks for it must use
                // this exact number.
                this.m_InputClippingLevel = -999.0;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
                // A single-key group whose fallback of false equals the constructor default, so
                // ExternalSwitchBoxUsed reads false whether it was absent or never set.
                this.m_ExternalSwitchBoxUsed = (Boolean)info.GetValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", typeof(Boolean));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
                this.m_ExternalSwitchBoxUsed = false;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
                this.m_ExternalAmpCorApplied = (Boolean)info.GetValue("CompleteEventArgs+m_ExternalAmpCorApplied", typeof(Boolean));
                // The same all-or-nothing reset applies here: a stored ExternalAmpCorApplied of
                // true becomes false if this second key is missing.
                this.m_IFFlatnessExtended = (Boolean)info.GetValue("CompleteEventArgs+m_IFFlatnessExtended", typeof(Boolean));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
                this.m_ExternalAmpCorApplied = false;
                this.m_IFFlatnessExtended = false;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
                this.m_DBFS = (double)info.GetValue("CompleteEventArgs+m_DBFS", typeof(double));
                // If DBFS was read and this key is missing, the catch replaces the stored DBFS
                // with double.MinValue. DBFS is kept only together with SyncTriggerTime.
                this.m_SyncTriggerTime = (double)info.GetValue("CompleteEventArgs+m_SyncTriggerTime", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
                // double.MinValue matches the constructor default and is not zero, so it stays
                // apart from any real level that was stored.
                this.m_DBFS = double.MinValue;
                this.m_SyncTriggerTime = 0.0;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
                this.m_RFPreselIOBInput = (int)info.GetValue("CompleteEventArgs+m_RFPreselIOBInput", typeof(int));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
                this.m_RFPreselIOBInput = 0;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
                this.m_RFPreselInputOverload = (Boolean)info.GetValue("CompleteEventArgs+m_RFPreselInputOverload", typeof(Boolean));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
                // Groups 9, 10 and 11 each read a single key, so their fallbacks overwrite nothing
                // that was read. They only repeat the field defaults.
                this.m_RFPreselInputOverload = false;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
                this.m_IsDualAcquisition = (Boolean)info.GetValue("CompleteEventArgs+m_IsDualAcquisition", typeof(Boolean));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
                this.m_IsDualAcquisition = false;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
                this.m_TQTTimeStepSize = (double)info.GetValue("CompleteEventArgs+m_TQTTimeStepSize", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
                this.m_TQTTimeStepSize = 0.0;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
                this.m_MaxSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxSpurFreeBW", typeof(double));
                this.m_MaxDodgableSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
            }
            catch
            {
                // Unlike most groups, this catch resets no fields; if only the second key is
                // missing, m_MaxSpurFreeBW keeps the saved value and m_MaxDodgableSpurFreeBW stays
                // 0.
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
                // If this read throws, it assigns nothing, and the catch below resets nothing.
                // ActualAcquisitionPoints64 therefore stays at its initializer of 0.
                this.m_ActualAcquisitionPoints64= (Int64)info.GetValue("CompleteEventArgs+m_ActualAcquisitionPoints64", typeof(Int64));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18
            try
            {
                // This group reads no key, so the try cannot fail and the accessor is always set
                // to this after deserialization; the same is true for ICompleteEventArgs4, 6, 7,
                // 9, 10 and 13 below.
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = null;
            }
            //ICompleteEventArgs
            try
            {
                // These are the same five keys the first group reads; doing it again sets a
                // separate accessor, so both CompleteEventArgs01 and
                // Agilent_SAPhysics_IQPairs_CompleteEventArgs report on the same stored values and
                // are null together when a key is missing.
                this.m_CompleteEventArgs01 = this;
                this.m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
                // Worked case for a stream without the float key: the first group's inner catch
                // leaves DataFloat null and keeps its accessor, and group 2 sets DataFloat null
                // and nulls its own accessor. This read then throws, nulling CompleteEventArgs01,
                // while Data holds its stored value and the chunk fields keep the values the first
                // group read.
                this.m_DataFloat = (Single[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(Single[]));
                // typeof(Int32) here and typeof(int) in the first group name the same type, so
                // both reads convert the stored value identically.
                this.m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(Int32));
                this.m_ChunkIndex = (int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(Int32));
                this.m_ChunkCount = (int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(Int32));
            }
            catch
            {
                this.m_CompleteEventArgs01 = null;
            }
            //ICompleteEventArgs2
            try
            {
                this.m_CompleteEventArgs2 = this;
                // Overlap and window length are read independently, and nothing checks one against
                // the other. If only the window key is missing, overlap keeps its stored value and
                // window length stays 0.
                this.m_ActualFFTOverlapPoints = (int)info.GetValue("CompleteEventArgs+m_ActualFFTOverlapPoints", typeof(Int32));
                this.m_ActualFFTWindowLength = (int)info.GetValue("CompleteEventArgs+m_ActualFFTWindowLength", typeof(Int32));
            }
            catch
            {
                this.m_CompleteEventArgs2 = null;
            }
            //ICompleteEventArgs3
            try
            {
                this.m_CompleteEventArgs3 = this;
                // There is no fallback value here: a missing key leaves 0 and nulls
                // CompleteEventArgs3.
                this.m_ActualResultsUpdateRate = (double)info.GetValue("CompleteEventArgs+m_ActualResultsUpdateRate", typeof(double));
            }
            catch
            {
                this.m_CompleteEventArgs3 = null;
            }
            //ICompleteEventArgs4
            try
            {
                this.m_CompleteEventArgs4 = this;
            }
            catch
            {
                this.m_CompleteEventArgs4 = null;
            }
            //ICompleteEventArgs5
            try
            {
                this.m_CompleteEventArgs5 = this;
                // MinSignalDurationForFullPOI likewise stays 0 when its key is missing. Only the
                // CompleteEventArgs5 accessor records that absence.
                this.m_MinSignalDurationForFullPOI = (double)info.GetValue("CompleteEventArgs+m_MinSignalDurationForFullPOI", typeof(double));
            }
            catch
            {
                this.m_CompleteEventArgs5 = null;
            }
            //ICompleteEventArgs6
            try
            {
                this.m_CompleteEventArgs6 = this;
            }
            catch
            {
                this.m_CompleteEventArgs6 = null;
            }
            //ICompleteEventArgs7
            try
            {
                this.m_CompleteEventArgs7 = this;
            }
            catch
            {
                this.m_CompleteEventArgs7 = null;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
                // The fallback of 1 matches the constructor default and stays clear of zero, so a
                // missing value never yields a count of zero FFTs.
                this.m_MinNumberOfFFTs = (int)info.GetValue("CompleteEventArgs+m_MinNumberOfFFTs", typeof(Int32));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
                this.m_MinNumberOfFFTs = 1;
            }
            //ICompleteEventArgs8
            try
            {
                this.m_CompleteEventArgs8 = this;
                // If ActualFrequencyBins is read but ActualAmplitudeBins is missing, the frequency
                // count keeps its stored value, the amplitude count stays 0, and
                // CompleteEventArgs8 is null.
                this.m_ActualFrequencyBins = (int)info.GetValue("CompleteEventArgs+m_ActualFrequencyBins", typeof(Int32));
                this.m_ActualAmplitudeBins = (int)info.GetValue("CompleteEventArgs+m_ActualAmplitudeBins", typeof(Int32));
            }
            catch
            {
                this.m_CompleteEventArgs8 = null;
            }
            //ICompleteEventArgs9
            try
            {
                this.m_CompleteEventArgs9 = this;
            }
            catch
            {
                this.m_CompleteEventArgs9 = null;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
                // The value is stored as UInt64, so the type passed to GetValue must stay UInt64;
                // if it were changed to Int64, GetValue would convert values up to Int64.MaxValue,
                // but a stored value above that cannot convert and the group falls back to 0.
                this.m_ActualMaxCaptureSamples = (UInt64)info.GetValue("CompleteEventArgs+m_ActualMaxCaptureSamples", typeof(UInt64));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
                this.m_ActualMaxCaptureSamples = 0;
            }
            //PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
                this.m_ActualMixerState = (int)info.GetValue("CompleteEventArgs+m_ActualMixerState", typeof(Int32));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
            }
            //ICompleteEventArgs10
            try
            {
                this.m_CompleteEventArgs10 = this;
            }
            catch
            {
                this.m_CompleteEventArgs10 = null;
            }
            //ICompleteEventArgs11
            try
            {
                this.m_CompleteEventArgs11 = this;
                // This group and the next are independent. A stream holding only the
                // post-first-slice rate sets CompleteEventArgs12 while CompleteEventArgs11 stays
                // null.
                this.m_AuxActualResultsUpdateRate = (double)info.GetValue("CompleteEventArgs+m_AuxActualResultsUpdateRate", typeof(double));
            }
            catch
            {
                this.m_CompleteEventArgs11 = null;
            }
            //ICompleteEventArgs12
            try
            {
                this.m_CompleteEventArgs12 = this;
                this.m_ActualResultsUpdateRatePostFirstSlice = (double)info.GetValue("CompleteEventArgs+m_ActualResultsUpdateRatePostFirstSlice", typeof(double));
            }
            catch
            {
                this.m_CompleteEventArgs12 = null;
            }
            //ICompleteEventArgs13
            try
            {
                this.m_CompleteEventArgs13 = this;
            }
            catch
            {
                this.m_CompleteEventArgs13 = null;
            }
        }
        #endregion

        /// <summary>
        /// Every key written here must match, in name and type, the key its group reads in the
        /// deserialization constructor; renaming one makes old and new data silently fall back to
        /// defaults for that whole group.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its own entries first; the prefixed key names keep these from
            // clashing with them.
            base.GetObjectData(info, context);

            // Every key the deserialization constructor reads is written here unconditionally, so
            // restoring this output finds all of them. The accessor fields themselves are never
            // written; on restore they are rebuilt from which keys are present.
            info.AddValue("CompleteEventArgs+m_Data", m_Data);
            // A null array is written as-is and comes back as null, which the readers cast without
            // a check.
            info.AddValue("CompleteEventArgs+m_DataFloat", m_DataFloat);
            info.AddValue("CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue("CompleteEventArgs+m_ChunkIndex", m_ChunkIndex);
            info.AddValue("CompleteEventArgs+m_ChunkCount", m_ChunkCount);

			// Written even when it holds the -1 default, so a restored object finds the key and
			// keeps its remote accessor set.
			info.AddValue("CompleteEventArgs+m_ServerPort", m_ServerPort);

            info.AddValue("CompleteEventArgs+m_ActualAcqTime", m_ActualAcqTime);
            info.AddValue("CompleteEventArgs+m_ActualIFBW", m_ActualIFBW);
            info.AddValue("CompleteEventArgs+m_ActualPreFilterBW", m_ActualPreFilterBW);
            info.AddValue("CompleteEventArgs+m_SampleInterval", m_SampleInterval);
            info.AddValue("CompleteEventArgs+m_DataFormat", m_DataFormat);
            info.AddValue("CompleteEventArgs+m_PredictSettings", m_PredictSettings);
            info.AddValue("CompleteEventArgs+m_RealNumbers", m_RealNumbers);
            info.AddValue("CompleteEventArgs+m_InvertedSpectrum", m_InvertedSpectrum);
            info.AddValue("CompleteEventArgs+m_ADCOverRange", m_ADCOverRange);
			// This is the last of group 1's ten keys. Data lacking only this key keeps the other
			// nine stored values, yet the group-1 accessor still comes back null.
			info.AddValue("CompleteEventArgs+m_TriggerInterpolatorTime", m_TriggerInterpolatorTime);

			info.AddValue("CompleteEventArgs+m_AuxTriggerDelay", m_AuxTriggerDelay);
			info.AddValue("CompleteEventArgs+m_ActualIFType", m_ActualIFType);
			info.AddValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", m_LowBandSwitchBypassUsed);
			info.AddValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", m_MechanicalAttenuatorBypassUsed);
			info.AddValue("CompleteEventArgs+m_InputClippingLevel", m_InputClippingLevel);
			info.AddValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", m_ExternalSwitchBoxUsed);
			info.AddValue("CompleteEventArgs+m_ExternalAmpCorApplied", m_ExternalAmpCorApplied);
			info.AddValue("CompleteEventArgs+m_IFFlatnessExtended", m_IFFlatnessExtended);
			// double.MinValue is written as it is, so the sentinel survives a round trip
			// unchanged.
			info.AddValue("CompleteEventArgs+m_DBFS", m_DBFS);
			info.AddValue("CompleteEventArgs+m_SyncTriggerTime", m_SyncTriggerTime);
			info.AddValue("CompleteEventArgs+m_RFPreselIOBInput", m_RFPreselIOBInput);
			info.AddValue("CompleteEventArgs+m_RFPreselInputOverload", m_RFPreselInputOverload);
			info.AddValue("CompleteEventArgs+m_IsDualAcquisition", m_IsDualAcquisition);
			info.AddValue("CompleteEventArgs+m_TQTTimeStepSize", m_TQTTimeStepSize);
			info.AddValue("CompleteEventArgs+m_MaxSpurFreeBW", m_MaxSpurFreeBW);
			info.AddValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", m_MaxDodgableSpurFreeBW);
			// Written as Int64, and group 17 reads it back with typeof(Int64).
			info.AddValue("CompleteEventArgs+m_ActualAcquisitionPoints64", m_ActualAcquisitionPoints64);
			info.AddValue("CompleteEventArgs+m_ActualFFTOverlapPoints", m_ActualFFTOverlapPoints);
			info.AddValue("CompleteEventArgs+m_ActualFFTWindowLength", m_ActualFFTWindowLength);
			info.AddValue("CompleteEventArgs+m_ActualResultsUpdateRate", m_ActualResultsUpdateRate);
			info.AddValue("CompleteEventArgs+m_MinSignalDurationForFullPOI", m_MinSignalDurationForFullPOI);
			// The value is written even when it is the default 1, so restoring this output never
			// reaches group 12's fallback.
			info.AddValue("CompleteEventArgs+m_MinNumberOfFFTs", m_MinNumberOfFFTs);
			info.AddValue("CompleteEventArgs+m_ActualFrequencyBins", m_ActualFrequencyBins);
			info.AddValue("CompleteEventArgs+m_ActualAmplitudeBins", m_ActualAmplitudeBins);
			// Written as UInt64; the reader asks for typeof(UInt64) with the same key.
			info.AddValue("CompleteEventArgs+m_ActualMaxCaptureSamples", m_ActualMaxCaptureSamples);
			info.AddValue("CompleteEventArgs+m_ActualMixerState", m_ActualMixerState);
			info.AddValue("CompleteEventArgs+m_AuxActualResultsUpdateRate", m_AuxActualResultsUpdateRate);
			// A new field needs an AddValue here and a matching GetValue in a constructor group.
			// Without the write, every restore of new data takes that group's catch.
			info.AddValue("CompleteEventArgs+m_ActualResultsUpdateRatePostFirstSlice", m_ActualResultsUpdateRatePostFirstSlice);
        }

        #region Member Variables(Generated)
        /// <summary>
        /// Both constructors overwrite this initializer. Null survives only when the group's read
        /// throws during deserialization.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
		/// <summary>
		/// Each accessor property of this kind returns this instance or null. A non-null result
		/// carries no data of its own and acts only as a flag that the group's values came through.
		/// </summary>
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs Agilent_SAPhysics_IQPairs_CompleteEventArgs {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;}
		}

		/// <summary>
		/// Tied only to ServerPort. If it is null, the port reads -1.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = null;
		public PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 Keysight_SAPhysics_IQPairs_RemoteEventArgs1 {
			get{ return this.m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;}
		}

		/// <summary>
		/// Null means at least one of the ten group-1 keys was missing. Some of those fields may
		/// still hold stored values, because that group's catch resets none of them.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 Agilent_SAPhysics_IQPairs_CompleteEventArgs1 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;}
		}

		/// <summary>
		/// Depends only on the group-2 read of the float array, so it can be null while the
		/// IQPairs.ICompleteEventArgs accessor is set.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 Agilent_SAPhysics_IQPairs_CompleteEventArgs2 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 Agilent_SAPhysics_IQPairs_CompleteEventArgs3 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;}
		}

		/// <summary>
		/// Null means a group-4 key was missing, and all three group-4 fields then hold their
		/// fallbacks.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 Agilent_SAPhysics_IQPairs_CompleteEventArgs4 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 Agilent_SAPhysics_IQPairs_CompleteEventArgs5 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 Agilent_SAPhysics_IQPairs_CompleteEventArgs6 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 Agilent_SAPhysics_IQPairs_CompleteEventArgs7 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 Agilent_SAPhysics_IQPairs_CompleteEventArgs8 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 Agilent_SAPhysics_IQPairs_CompleteEventArgs9 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;}
		}

		/// <summary>
		/// Null only when RFPreselInputOverload was missing, in which case that flag reads false.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 Agilent_SAPhysics_IQPairs_CompleteEventArgs10 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 Agilent_SAPhysics_IQPairs_CompleteEventArgs11 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 Agilent_SAPhysics_IQPairs_CompleteEventArgs13 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;}
		}

		/// <summary>
		/// Null when a spur bandwidth key was missing. Because this group has no fallback, one of
		/// the two bandwidths may still hold a stored value.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 Agilent_SAPhysics_IQPairs_CompleteEventArgs15 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 Agilent_SAPhysics_IQPairs_CompleteEventArgs17 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 Agilent_SAPhysics_IQPairs_CompleteEventArgs18 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;}
		}

		/// <summary>
		/// Covers the same payload keys as the IQPairs.ICompleteEventArgs accessor, but reads the
		/// float array without an inner catch. It turns null when only the float key is missing,
		/// while that other accessor stays set.
		/// </summary>
		private ICompleteEventArgs m_CompleteEventArgs01 = null;
		public ICompleteEventArgs CompleteEventArgs01 {
			get{ return this.m_CompleteEventArgs01;}
		}

		private ICompleteEventArgs2 m_CompleteEventArgs2 = null;
		public ICompleteEventArgs2 CompleteEventArgs2 {
			get{ return this.m_CompleteEventArgs2;}
		}

		private ICompleteEventArgs3 m_CompleteEventArgs3 = null;
		public ICompleteEventArgs3 CompleteEventArgs3 {
			get{ return this.m_CompleteEventArgs3;}
		}

		private ICompleteEventArgs4 m_CompleteEventArgs4 = null;
		public ICompleteEventArgs4 CompleteEventArgs4 {
			get{ return this.m_CompleteEventArgs4;}
		}

		private ICompleteEventArgs5 m_CompleteEventArgs5 = null;
		public ICompleteEventArgs5 CompleteEventArgs5 {
			get{ return this.m_CompleteEventArgs5;}
		}

		private ICompleteEventArgs6 m_CompleteEventArgs6 = null;
		public ICompleteEventArgs6 CompleteEventArgs6 {
			get{ return this.m_CompleteEventArgs6;}
		}

		private ICompleteEventArgs7 m_CompleteEventArgs7 = null;
		public ICompleteEventArgs7 CompleteEventArgs7 {
			get{ return this.m_CompleteEventArgs7;}
		}

		/// <summary>
		/// Null only when the MinNumberOfFFTs key was missing, in which case the count is 1.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 Agilent_SAPhysics_IQPairs_CompleteEventArgs12 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;}
		}

		private ICompleteEventArgs8 m_CompleteEventArgs8 = null;
		public ICompleteEventArgs8 CompleteEventArgs8 {
			get{ return this.m_CompleteEventArgs8;}
		}

		private ICompleteEventArgs9 m_CompleteEventArgs9 = null;
		public ICompleteEventArgs9 CompleteEventArgs9 {
			get{ return this.m_CompleteEventArgs9;}
		}

		/// <summary>
		/// Null when the capture-samples key was missing or could not be read as UInt64; the count
		/// is then 0.
		/// </summary>
		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 Agilent_SAPhysics_IQPairs_CompleteEventArgs14 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;}
		}

		private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
		public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 Agilent_SAPhysics_IQPairs_CompleteEventArgs16 {
			get{ return this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;}
		}

		private ICompleteEventArgs10 m_CompleteEventArgs10 = null;
		public ICompleteEventArgs10 CompleteEventArgs10 {
			get{ return this.m_CompleteEventArgs10;}
		}

		private ICompleteEventArgs11 m_CompleteEventArgs11 = null;
		public ICompleteEventArgs11 CompleteEventArgs11 {
			get{ return this.m_CompleteEventArgs11;}
		}

		private ICompleteEventArgs12 m_CompleteEventArgs12 = null;
		public ICompleteEventArgs12 CompleteEventArgs12 {
			get{ return this.m_CompleteEventArgs12;}
		}

		private ICompleteEventArgs13 m_CompleteEventArgs13 = null;
		public ICompleteEventArgs13 CompleteEventArgs13 {
			get{ return this.m_CompleteEventArgs13;}
		}



		/// <summary>
		/// These initializers run before either constructor's body, even before the base
		/// constructor call, so groups without a fallback leave their fields at these values.
		/// </summary>
		private double m_ActualAcqTime = default(double);
		private double m_ActualIFBW = default(double);
		private double m_ActualPreFilterBW = default(double);
		private double m_SampleInterval = default(double);
		private PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat = default(PelraRel.SAPhysics.IQPairs.DataFormat);
		private bool m_PredictSettings = default(bool);
		/// <summary>
		/// A second name for PredictSettings that returns the same field.
		/// </summary>
		public bool PreviewSettings {
			get { return this.PredictSettings; } }
		private bool m_RealNumbers = default(bool);
		private bool m_InvertedSpectrum = default(bool);
		private bool m_ADCOverRange = default(bool);
		private double m_TriggerInterpolatorTime = default(double);
		private double m_AuxTriggerDelay = default(double);
		private PelraRel.Physics.IFTypes m_ActualIFType = default(PelraRel.Physics.IFTypes);
		private bool m_LowBandSwitchBypassUsed = default(bool);
		private bool m_MechanicalAttenuatorBypassUsed = default(bool);
		/// <summary>
		/// default(double) here is 0, but both constructors replace it with -999, so the property
		/// reads 0 only after a 0 has been set or restored.
		/// </summary>
		private double m_InputClippingLevel = default(double);
		private bool m_ExternalSwitchBoxUsed = default(bool);
		private bool m_ExternalAmpCorApplied = default(bool);
		private bool m_IFFlatnessExtended = default(bool);
		/// <summary>
		/// Replaced by double.MinValue in both constructors, in the same way as the clipping level
		/// above.
		/// </summary>
		private double m_DBFS = default(double);
		private double m_SyncTriggerTime = default(double);
		private int m_RFPreselIOBInput = default(int);
		private bool m_RFPreselInputOverload = default(bool);
		private bool m_IsDualAcquisition = default(bool);
		private double m_TQTTimeStepSize = default(double);
		private double m_MaxSpurFreeBW = default(double);
		private double m_MaxDodgableSpurFreeBW = default(double);
		private Int64 m_ActualAcquisitionPoints64 = default(Int64);
		private int m_ActualFFTOverlapPoints = default(int);
		private int m_ActualFFTWindowLength = default(int);
		private double m_ActualResultsUpdateRate = default(double);
		private double m_MinSignalDurationForFullPOI = default(double);
		/// <summary>
		/// Unlike its neighbours, this field has no initializer because both constructors set it to
		/// 1.
		/// </summary>
		private int m_MinNumberOfFFTs;
		private int m_ActualFrequencyBins = default(int);
		private int m_ActualAmplitudeBins = default(int);
		private UInt64 m_ActualMaxCaptureSamples = default(UInt64);
		private int m_ActualMixerState = default(int);
		private double m_AuxActualResultsUpdateRate = default(double);
		/// <summary>
		/// Like AuxActualResultsUpdateRate above, this rate has no fallback assignment in its
		/// group, so a missing key leaves the 0 set here.
		/// </summary>
		private double m_ActualResultsUpdateRatePostFirstSlice = default(double);
		#endregion



		#region IQPairs implementations

		/// <summary>
		/// The explicit implementation sends this interface's Version to the base class Version.
		/// </summary>
		PelraRel.Physics.IVersion PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Version { get { return base.Version; } }

		#endregion
    }
}
