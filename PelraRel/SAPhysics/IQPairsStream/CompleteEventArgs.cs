using System;
using System.Runtime.Serialization;

using PelraRel.SAPhysics.IQPairs;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.IQPairsStream
{
    /// <summary>
    /// Provides the results of an I/Q pairs stream acquisition.
    /// </summary>
    [Serializable()]
    public class CompleteEventArgs : PelraRel.Physics.PhysicsResultEventArgs,
                                     ICompleteEventArgs,
                                     ICompleteEventArgs2,
                                     ICompleteEventArgs3,
                                     ICompleteEventArgs4,
                                     ICompleteEventArgs5,
                                     ICompleteEventArgs6,
                                     ICompleteEventArgs7,
                                     ICompleteEventArgs8,
                                     ICompleteEventArgs9,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17,
                                     PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18,
                                     PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1,
                                     ISerializable
    {
        #region Interface Members

        // Like the other self-typed fields below, this holds this object or null. A null value
        // means the sending side did not supply the values of that interface group when the object
        // was deserialized.
        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;
        // Callers should test for null before using this view of a deserialized object.
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs Agilent_SAPhysics_IQPairs_CompleteEventArgs { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs; } }

        PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;
        public PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 Keysight_SAPhysics_IQPairs_RemoteEventArgs1 { get { return m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 Agilent_SAPhysics_IQPairs_CompleteEventArgs1 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 Agilent_SAPhysics_IQPairs_CompleteEventArgs2 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 Agilent_SAPhysics_IQPairs_CompleteEventArgs3 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 Agilent_SAPhysics_IQPairs_CompleteEventArgs4 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 Agilent_SAPhysics_IQPairs_CompleteEventArgs5 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 Agilent_SAPhysics_IQPairs_CompleteEventArgs6 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 Agilent_SAPhysics_IQPairs_CompleteEventArgs7 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 Agilent_SAPhysics_IQPairs_CompleteEventArgs8 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 Agilent_SAPhysics_IQPairs_CompleteEventArgs9 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 Agilent_SAPhysics_IQPairs_CompleteEventArgs10 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 Agilent_SAPhysics_IQPairs_CompleteEventArgs11 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 Agilent_SAPhysics_IQPairs_CompleteEventArgs12 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12; } }

        // This reference is decided by its own read of the data keys, separately from the matching
        // group above.
        ICompleteEventArgs m_CompleteEventArgs01;
        public ICompleteEventArgs CompleteEventArgs01 { get { return m_CompleteEventArgs01; } }

        ICompleteEventArgs2 m_CompleteEventArgs2;
        public ICompleteEventArgs2 CompleteEventArgs2 { get { return m_CompleteEventArgs2; } }

        ICompleteEventArgs3 m_CompleteEventArgs3;
        public ICompleteEventArgs3 CompleteEventArgs3 { get { return m_CompleteEventArgs3; } }

        ICompleteEventArgs4 m_CompleteEventArgs4;
        public ICompleteEventArgs4 CompleteEventArgs4 { get { return m_CompleteEventArgs4; } }

        ICompleteEventArgs5 m_CompleteEventArgs5;
        public ICompleteEventArgs5 CompleteEventArgs5 { get { return m_CompleteEventArgs5; } }

        ICompleteEventArgs6 m_CompleteEventArgs6;
        public ICompleteEventArgs6 CompleteEventArgs6 { get { return m_CompleteEventArgs6; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 Agilent_SAPhysics_IQPairs_CompleteEventArgs13 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 Agilent_SAPhysics_IQPairs_CompleteEventArgs14 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 Agilent_SAPhysics_IQPairs_CompleteEventArgs15 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 Agilent_SAPhysics_IQPairs_CompleteEventArgs16 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 Agilent_SAPhysics_IQPairs_CompleteEventArgs18 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18; } }

        ICompleteEventArgs7 m_CompleteEventArgs7;
        public ICompleteEventArgs7 CompleteEventArgs7 { get { return m_CompleteEventArgs7; } }

        PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 Agilent_SAPhysics_IQPairs_CompleteEventArgs17 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17; } }

        ICompleteEventArgs8 m_CompleteEventArgs8;
        public ICompleteEventArgs8 CompleteEventArgs8 { get { return m_CompleteEventArgs8; } }

        ICompleteEventArgs9 m_CompleteEventArgs9;
        public ICompleteEventArgs9 CompleteEventArgs9 { get { return m_CompleteEventArgs9; } }

        // The array is stored and returned as given, with no copy made, so the caller and this
        // object share it.
        double[] m_Data;
        /// <summary>
        /// The data output.
        /// </summary>
        public double[] Data { get { return m_Data; } }
        /// <summary>
        /// Sets the Data property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setData(double[] arg) { m_Data = arg; }

        // This is null unless it is set or deserialized from a stream that carries float data.
        float[] m_DataFloat;
        /// <summary>
        /// The data output.
        /// </summary>
        public float[] DataFloat { get { return m_DataFloat; } }
        /// <summary>
        /// Sets the DataFloat property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setDataFloat(float[] arg) { m_DataFloat = arg; }

        int m_AcquisitionPoints;
        /// <summary>
        /// The number of points in the acquisition.
        /// </summary>
        public int AcquisitionPoints { get { return m_AcquisitionPoints; } }
        /// <summary>
        /// Sets the AcquisitionPoints property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setAcquisitionPoints(int arg) { m_AcquisitionPoints = arg; }

        // With 1000 points per chunk, a ChunkIndex of 2 covers points 2000 to 2999.
        int m_ChunkIndex;
        /// <summary>
        /// The 0-based index of the chunk where each chunk represents 1000 points.
        /// Note: Only applies to Agilent_PSA_J7229Family, Agilent_PXA_N900xAFamily, Agilent_PXA_N902xFamily, Agilent_MXA_N903xAFamily, Agilent_EXA_N901xAFamily.
        /// </summary>
        public int ChunkIndex { get { return m_ChunkIndex; } }
        /// <summary>
        /// Sets the ChunkIndex property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setChunkIndex(int arg) { m_ChunkIndex = arg; }
        int m_ChunkCount;
        /// <summary>
        /// The chunk count.
        /// Note: Only applies to Agilent_PSA_J7229Family, Agilent_PXA_N900xAFamily, Agilent_PXA_N902xFamily, Agilent_MXA_N903xAFamily, Agilent_EXA_N901xAFamily.
        /// </summary>
        public int ChunkCount { get { return m_ChunkCount; } }
        /// <summary>
        /// Sets the ChunkCount property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setChunkCount(int arg) { m_ChunkCount = arg; }

        // This has a public setter, unlike the other values, which use set methods.
        int m_ServerPort;
        /// <summary>
        /// The server port where I/Q pairs are streamed, or -1 when not set.
        /// </summary>
        public int ServerPort { get { return m_ServerPort; } set { m_ServerPort = value; } }

        double m_ActualAcqTime;
        /// <summary>
        /// The actual captured time.
        /// Note: Only applies to Keysight_DXA.
        /// </summary>
        public double ActualAcqTime { get { return m_ActualAcqTime; } }
        /// <summary>
        /// Sets the ActualAcqTime property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setActualAcqTime(double arg) { m_ActualAcqTime = arg; }

        double m_ActualIFBW;
        /// <summary>
        /// The actual I/Q resolution bandwidth.
        /// Note: Only applies to Keysight_DXA.
        /// </summary>
        public double ActualIFBW { get { return m_ActualIFBW; } }
        /// <summary>
        /// Sets the ActualIFBW property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setActualIFBW(double arg) { m_ActualIFBW = arg; }

        double m_ActualPreFilterBW;
        /// <summary>
        /// The actual pre-filter bandwidth.
        /// Note: Only applies to Keysight_DXA.
        /// </summary>
        public double ActualPreFilterBW { get { return m_ActualPreFilterBW; } }
        /// <summary>
        /// Sets the ActualPreFilterBW property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setActualPreFilterBW(double arg) { m_ActualPreFilterBW = arg; }

        double m_SampleInterval;
        /// <summary>
        /// The actual sample interval in the acquisition.
        /// Note: Only applies to Keysight_DXA.
        /// </summary>
        public double SampleInterval { get { return m_SampleInterval; } }
        /// <summary>
        /// Sets the SampleInterval property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setSampleInterval(double arg) { m_SampleInterval = arg; }

        PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat;
        /// <summary>
        /// The Data format.
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat { get { return m_DataFormat; } }
        /// <summary>
        /// Sets the DataFormat property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg) { m_DataFormat = arg; }

        // PreviewSettings returns this same value, so both properties always agree.
        bool m_PredictSettings;
        /// <summary>
        /// True when the analyzer settings were only predicted, false otherwise.
        /// </summary>
        public bool PredictSettings { get { return m_PredictSettings; } }
        /// <summary>
        /// Sets the PredictSettings property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setPredictSettings(bool arg) { m_PredictSettings = arg; }

        /// <summary>
        /// True when the analyzer settings were only previewed, using analyzer calculations, false otherwise.
        /// </summary>
        public bool PreviewSettings { get { return PredictSettings; } }

        bool m_RealNumbers;
        /// <summary>
        /// True when the data is represented as real numbers, false otherwise.
        /// Note: Only applies to Agilent_MXA_N903xAFamily, Agilent_EXA_N901xAFamily.
        /// false for complex data with I and Q components.
        /// true for real data with the specified reference level offset applied.
        /// </summary>
        public bool RealNumbers { get { return m_RealNumbers; } }
        /// <summary>
        /// Sets the RealNumbers property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setRealNumbers(bool arg) { m_RealNumbers = arg; }

        bool m_InvertedSpectrum;
        /// <summary>
        /// True when the spectrum is inverted, false otherwise.
        /// Note: Only applies to Keysight_DXA_Specific.
        /// </summary>
        public bool InvertedSpectrum { get { return m_InvertedSpectrum; } }
        /// <summary>
        /// Sets the InvertedSpectrum property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setInvertedSpectrum(bool arg) { m_InvertedSpectrum = arg; }

        bool m_ADCOverRange;
        /// <summary>
        /// True when the ADC is over ranged, false otherwise.
        /// </summary>
        public bool ADCOverRange { get { return m_ADCOverRange; } }
        /// <summary>
        /// Sets the ADCOverRange property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setADCOverRange(bool arg) { m_ADCOverRange = arg; }

        /// <summary>
        /// The trigger delay that results when interpolating the sampling period containing the
        /// real edge of the trigger.
        /// Note: Only applies to Agilent_PSA_J7229Family, Agilent_PXA_N900xAFamily,
        /// Agilent_PXA_N902xFamily, Agilent_MXA_N903xAFamily, Agilent_EXA_N901xAFamily.
        /// </summary>
        double m_TriggerInterpolatorTime;
        public double TriggerInterpolatorTime { get { return m_TriggerInterpolatorTime; } }
        /// <summary>
        /// Sets the TriggerInterpolatorTime property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setTriggerInterpolatorTime(double arg) { m_TriggerInterpolatorTime = arg; }

        double m_AuxTriggerDelay;
        /// <summary>
        /// Aux Trigger Delay.
        /// </summary>
        public double AuxTriggerDelay { get { return m_AuxTriggerDelay; } }
        /// <summary>
        /// Sets the AuxTriggerDelay property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setAuxTriggerDelay(double arg) { m_AuxTriggerDelay = arg; }

        PelraRel.Physics.IFTypes m_ActualIFType;
        /// <summary>
        /// Actual IF Type
        /// Note: Only applies to Anritsu_MS2830_RealTime_Family, Anritsu_MS2850_RealTime_Family,
        /// Anritsu_MS2470_RealTime_Family, Anritsu_MS2691_RealTime_Family, Anritsu_MS269x_RealTime_Family.
        /// </summary>
        public PelraRel.Physics.IFTypes ActualIFType { get { return m_ActualIFType; } }
        /// <summary>
        /// Sets the ActualIFType property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setActualIFType(PelraRel.Physics.IFTypes arg) { m_ActualIFType = arg; }

        bool m_LowBandSwitchBypassUsed;
        /// <summary>
        /// True when low-band switch bypass was used, false otherwise.
        /// Note: Only applies to Anritsu_MS2830_RealTime_Family, Anritsu_MS2850_RealTime_Family,
        /// Anritsu_MS2470_RealTime_Family, Anritsu_MS2691_RealTime_Family, Anritsu_MS269x_RealTime_Family.
        /// </summary>
        public bool LowBandSwitchBypassUsed { get { return m_LowBandSwitchBypassUsed; } }
        /// <summary>
        /// Sets the LowBandSwitchBypassUsed property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetLowBandSwitchBypassUsed(bool arg) { m_LowBandSwitchBypassUsed = arg; }

        bool m_MechanicalAttenuatorBypassUsed;
        /// <summary>
        /// True when mechanical attenuator bypass was used, false otherwise.
        /// Note: Only applies to Anritsu_MS2830_RealTime_Family, Anritsu_MS2850_RealTime_Family,
        /// Anritsu_MS2470_RealTime_Family, Anritsu_MS2691_RealTime_Family, Anritsu_MS269x_RealTime_Family.
        /// </summary>
        public bool MechanicalAttenuatorBypassUsed { get { return m_MechanicalAttenuatorBypassUsed; } }
        /// <summary>
        /// Sets the MechanicalAttenuatorBypassUsed property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetMechanicalAttenuatorBypassUsed(bool arg) { m_MechanicalAttenuatorBypassUsed = arg; }

        double m_InputClippingLevel;
        /// <summary>
        /// The input clipping level measured at the input connector.
        /// Note: Only applies to Anritsu_MS2830_RealTime_Family, Anritsu_MS2850_RealTime_Family.
        /// </summary>
        public double InputClippingLevel { get { return m_InputClippingLevel; } }
        /// <summary>
        /// Sets the InputClippingLevel property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetInputClippingLevel(double arg) { m_InputClippingLevel = arg; }

        bool m_ExternalSwitchBoxUsed;
        /// <summary>
        /// True when external switch box was used, false otherwise.
        /// Note: Only applies to Anritsu_MS2830_RealTime_Family, Anritsu_MS2850_RealTime_Family.
        /// </summary>
        public bool ExternalSwitchBoxUsed { get { return m_ExternalSwitchBoxUsed; } }
        /// <summary>
        /// Sets the ExternalSwitchBoxUsed property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetExternalSwitchBoxUsed(bool arg) { m_ExternalSwitchBoxUsed = arg; }

        bool m_ExternalAmpCorApplied;
        /// <summary>
        /// True when the output lv were amplitude corrected, false otherwise.
        /// Note: Only applies to Anritsu_ME7873L_VectorSource_Family when PhysicalInterface is Freeform and AmpCorOverride is ExternalTable or ExternalTableExtended.
        /// </summary>
        public bool ExternalAmpCorApplied { get { return m_ExternalAmpCorApplied; } }
        /// <summary>
        /// Sets the ExternalAmpCorApplied property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetExternalAmpCorApplied(bool arg) { m_ExternalAmpCorApplied = arg; }

        bool m_IFFlatnessExtended;
        /// <summary>
        /// True when the extended flatness correction data table for the calibrated specified IF bandwidth,
        /// to enable testing at RF frequencies out of the guaranteed flatness correction range of the instrument.
        /// Note: Only applies to Anritsu_MS2830_RealTime_Family, Anritsu_MS2850_RealTime_Family.
        /// </summary>
        public bool IFFlatnessExtended { get { return m_IFFlatnessExtended; } }
        /// <summary>
        /// Sets the IFFlatnessExtended property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetIFFlatnessExtended(bool arg) { m_IFFlatnessExtended = arg; }

        double m_DBFS;
        /// <summary>
        /// Actual value of the DBFS.
        /// Note: Only applies to Anritsu_MS2830_RealTime_Family.
        /// </summary>
        public double DBFS { get { return m_DBFS; } }
        /// <summary>
        /// Sets the DBFS property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetDBFS(double arg) { m_DBFS = arg; }

        double m_SyncTriggerTime;
        /// <summary>
        /// How long the sync trigger took to occur.
        /// </summary>
        public double SyncTriggerTime { get { return m_SyncTriggerTime; } }
        /// <summary>
        /// Sets the SyncTriggerTime property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetSyncTriggerTime(double arg) { m_SyncTriggerTime = arg; }

        int m_RFPreselIOBInput;
        /// <summary>
        /// The RF Preselector IOB input that was used.
        /// Note: Only applies to Anritsu_MS2850_RealTime_Family.
        /// </summary>
        public int RFPreselIOBInput { get { return m_RFPreselIOBInput; } }
        /// <summary>
        /// Sets the RFPreselIOBInput property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetRFPreselIOBInput(int arg) { m_RFPreselIOBInput = arg; }

        bool m_RFPreselInputOverload;
        /// <summary>
        /// True if the RF Preselector input overloaded, false if not.
        /// Note: Only applies to Anritsu_MS2850_RealTime_Family.
        /// </summary>
        public bool RFPreselInputOverload { get { return m_RFPreselInputOverload; } }
        /// <summary>
        /// Sets the RFPreselInputOverload property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void SetRFPreselInputOverload(bool arg) { m_RFPreselInputOverload = arg; }

        bool m_IsDualAcquisition;
        /// <summary>
        /// True when this is a dual acquisition, false otherwise.
        /// </summary>
        public bool IsDualAcquisition { get { return m_IsDualAcquisition; } }
        /// <summary>
        /// Sets the IsDualAcquisition property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setIsDualAcquisition(bool arg) { m_IsDualAcquisition = arg; }

        int m_MinNumberOfFFTs;
        /// <summary>
        /// The minimum number of FFTs used.
        /// </summary>
        public int MinNumberOfFFTs { get { return m_MinNumberOfFFTs; } }
        /// <summary>
        /// Sets the MinNumberOfFFTs property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setMinNumberOfFFTs(int arg) { m_MinNumberOfFFTs = arg; }

        double m_TQTTimeStepSize;
        /// <summary>
        /// The time step size used to implement the Triq algorithm.
        /// Note: Only applies to Keysight_UXA.
        /// </summary>
        public double TQTTimeStepSize { get { return m_TQTTimeStepSize; } }
        /// <summary>
        /// Sets the TQTTimeStepSize property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setTQTTimeStepSize(double arg) { m_TQTTimeStepSize = arg; }

        // This is unsigned and 64-bit, so it cannot be negative. The fallback value is 0.
        ulong m_ActualMaxCaptureSamples;
        /// <summary>
        /// The actual maximum number of acquisition points the instrument is capable of capturing.
        /// Note: Only applies to Keysight_PSA.
        /// </summary>
        public ulong ActualMaxCaptureSamples { get { return m_ActualMaxCaptureSamples; } }
        /// <summary>
        /// Sets the ActualMaxCaptureSamples property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setActualMaxCaptureSamples(ulong arg) { m_ActualMaxCaptureSamples = arg; }

        double m_MaxSpurFreeBW;
        /// <summary>
        /// The actual maximum spur-free bandwidth for the selected acquisition mode.
        /// Note: Only applies to Keysight_PSA.
        /// </summary>
        public double MaxSpurFreeBW { get { return m_MaxSpurFreeBW; } }
        /// <summary>
        /// Sets the MaxSpurFreeBW property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setMaxSpurFreeBW(double arg) { m_MaxSpurFreeBW = arg; }

        double m_MaxDodgableSpurFreeBW;
        /// <summary>
        /// The actual maximum spur-free bandwidth, using spur dodging, for the selected acquisition mode.
        /// Note: Only applies to Keysight_PSA.
        /// </summary>
        public double MaxDodgableSpurFreeBW { get { return m_MaxDodgableSpurFreeBW; } }
        /// <summary>
        /// Sets the MaxDodgableSpurFreeBW property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setMaxDodgableSpurFreeBW(double arg) { m_MaxDodgableSpurFreeBW = arg; }

        int m_ActualMixerState;
        /// <summary>
        /// The actual mixer state the instrument is using.
        /// Note: Only applies to Keysight_PSA.
        /// </summary>
        public int ActualMixerState { get { return m_ActualMixerState; } }
        /// <summary>
        /// Sets the ActualMixerState property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setActualMixerState(int arg) { m_ActualMixerState = arg; }

        // This is the 64-bit form of the point count, for acquisitions larger than an int can
        // hold.
        long m_ActualAcquisitionPoints64;
        /// <summary>
        /// The number of points in the acquisition.
        /// </summary>
        public long ActualAcquisitionPoints64 { get { return m_ActualAcquisitionPoints64; } }
        /// <summary>
        /// Sets the ActualAcquisitionPoints64 property.
        /// </summary>
        /// <param name="arg">the arg to set it to.</param>
        public void setActualAcquisitionPoints64(long arg) { m_ActualAcquisitionPoints64 = arg; }

        #endregion
        #region Event Members

        /// <summary>
        /// Initializes a new instance of <see cref="CompleteEventArgs"/>.
        /// </summary>
        public CompleteEventArgs() : base()
        {
            // Each interface view starts out pointing at this object. Only the deserialization
            // constructor can leave one null, when its group is absent from the stream.
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
            m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
            // -1 means no streaming port has been assigned yet, as stated on ServerPort.
            m_ServerPort = -1;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
            m_DataFloat = null;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
            m_AuxTriggerDelay = 0.0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
            m_ActualIFType = IFTypes.AutoIF;
            m_LowBandSwitchBypassUsed = false;
            m_MechanicalAttenuatorBypassUsed = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
            // -999.0 is the "not reported" value for the clipping level. The deserialization
            // fallback uses the same number.
            m_InputClippingLevel = -999.0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
            m_ExternalSwitchBoxUsed = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
            m_ExternalAmpCorApplied = false;
            m_IFFlatnessExtended = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
            // double.MinValue marks DBFS as not reported. Any real reading compares greater than
            // it.
            m_DBFS = double.MinValue;
            m_SyncTriggerTime = 0.0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
            m_RFPreselIOBInput = 0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
            m_RFPreselInputOverload = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
            m_IsDualAcquisition = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
            // At least one FFT is assumed until the instrument reports otherwise.
            m_MinNumberOfFFTs = 1;
            m_CompleteEventArgs01 = this;
            m_CompleteEventArgs2 = this;
            m_CompleteEventArgs3 = this;
            m_CompleteEventArgs4 = this;
            m_CompleteEventArgs5 = this;
            m_CompleteEventArgs6 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
            m_TQTTimeStepSize = 0.0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
            m_ActualMaxCaptureSamples = 0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
            m_CompleteEventArgs7 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
            m_CompleteEventArgs8 = this;
            m_CompleteEventArgs9 = this;
        }

        /// <summary>
        /// Initializes a new instance of <see cref="CompleteEventArgs"/>.
        /// </summary>
        /// <param name="info">The Serialization Info</param>
        /// <param name="context">The Streaming Context</param>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                // Each try block that follows handles one interface group. It sets the
                // self-reference first and clears it only if a read fails, so a stream from a
                // sender that never wrote a group still deserializes, with that group marked as
                // absent.
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
                // The first group is read together; if any key is missing or of the wrong type,
                // GetValue throws, the group's self-reference below becomes null, and the fields
                // read before the failure keep whatever was loaded.
                m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
                try
                {
                    m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
                }
                catch (System.Exception)
                {
                    m_DataFloat = null;
                }
                m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
                m_ChunkIndex = (int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
                m_ChunkCount = (int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
            }
            catch (System.Exception)
            {
                // A null self-reference tells callers that the stream did not carry this group, so
                // its values should not be relied on. The fields are not reset here, so Data,
                // DataFloat and the counts may be partly filled.
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
            }

            try
            {
                // ServerPort is read alone so that a stream without it still yields the other
                // groups.
                m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
                m_ServerPort = (int)info.GetValue("CompleteEventArgs+m_ServerPort", typeof(int));
            }
            catch (System.Exception)
            {
                m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = null;
                // -1 is the same "not set" value the default constructor uses. Both places must
                // agree so callers can test for one value.
                m_ServerPort = -1;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
                // These eleven values are one group. A failure on any of them nulls the group's
                // reference but leaves the values already read in place, because this catch resets
                // nothing.
                m_ActualAcqTime = (double)info.GetValue("CompleteEventArgs+m_ActualAcqTime", typeof(double));
                m_ActualIFBW = (double)info.GetValue("CompleteEventArgs+m_ActualIFBW", typeof(double));
                m_ActualPreFilterBW = (double)info.GetValue("CompleteEventArgs+m_ActualPreFilterBW", typeof(double));
                m_SampleInterval = (double)info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(double));
                m_DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)info.GetValue("CompleteEventArgs+m_DataFormat", typeof(PelraRel.SAPhysics.IQPairs.DataFormat));
                m_PredictSettings = (bool)info.GetValue("CompleteEventArgs+m_PredictSettings", typeof(bool));
                m_RealNumbers = (bool)info.GetValue("CompleteEventArgs+m_RealNumbers", typeof(bool));
                m_InvertedSpectrum = (bool)info.GetValue("CompleteEventArgs+m_InvertedSpectrum", typeof(bool));
                m_ADCOverRange = (bool)info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool));
                m_TriggerInterpolatorTime = (double)info.GetValue("CompleteEventArgs+m_TriggerInterpolatorTime", typeof(double));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
                // DataFloat is read a second time here, and this block decides its final value. A
                // stream without the key ends with DataFloat null, even if the first group had
                // already loaded it.
                m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
                // This keeps the default-constructor state of null when the sender sent no float
                // data.
                m_DataFloat = null;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
                m_AuxTriggerDelay = (double)info.GetValue("CompleteEventArgs+m_AuxTriggerDelay", typeof(double));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
                m_AuxTriggerDelay = 0.0;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
                // The IF type and the two bypass flags succeed or fail together. On failure all
                // three go back to their constructor defaults, so a partial read is never left
                // visible.
                m_ActualIFType = (IFTypes)info.GetValue("CompleteEventArgs+m_ActualIFType", typeof(IFTypes));
                m_LowBandSwitchBypassUsed = (bool)info.GetValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
                m_MechanicalAttenuatorBypassUsed = (bool)info.GetValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = null;
                m_ActualIFType = IFTypes.AutoIF;
                m_LowBandSwitchBypassUsed = false;
                m_MechanicalAttenuatorBypassUsed = false;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
                m_InputClippingLevel = (double)info.GetValue("CompleteEventArgs+m_InputClippingLevel", typeof(double));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
                // -999.0 matches the constructor default and marks a clipping level that was never
                // reported.
                m_InputClippingLevel = -999.0;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
                m_ExternalSwitchBoxUsed = (bool)info.GetValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
                m_ExternalSwitchBoxUsed = false;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
                m_ExternalAmpCorApplied = (bool)info.GetValue("CompleteEventArgs+m_ExternalAmpCorApplied", typeof(bool));
                m_IFFlatnessExtended = (bool)info.GetValue("CompleteEventArgs+m_IFFlatnessExtended", typeof(bool));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
                m_ExternalAmpCorApplied = false;
                m_IFFlatnessExtended = false;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
                // DBFS and SyncTriggerTime are reset together on failure. double.MinValue is the
                // constructor's "not reported" value for DBFS.
                m_DBFS = (double)info.GetValue("CompleteEventArgs+m_DBFS", typeof(double));
                m_SyncTriggerTime = (double)info.GetValue("CompleteEventArgs+m_SyncTriggerTime", typeof(double));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
                // This must stay equal to the constructor default so that a deserialized object
                // and a fresh one read the same when the value is absent.
                m_DBFS = double.MinValue;
                m_SyncTriggerTime = 0.0;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
                m_RFPreselIOBInput = (int)info.GetValue("CompleteEventArgs+m_RFPreselIOBInput", typeof(int));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
                m_RFPreselIOBInput = 0;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
                m_RFPreselInputOverload = (bool)info.GetValue("CompleteEventArgs+m_RFPreselInputOverload", typeof(bool));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
                m_RFPreselInputOverload = false;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
                m_IsDualAcquisition = (bool)info.GetValue("CompleteEventArgs+m_IsDualAcquisition", typeof(bool));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
                m_IsDualAcquisition = false;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
                // The fallback of 1 matches the constructor default, so a stream without this key
                // reports one FFT rather than zero.
                m_MinNumberOfFFTs = (int)info.GetValue("CompleteEventArgs+m_MinNumberOfFFTs", typeof(int));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
                m_MinNumberOfFFTs = 1;
            }

            try
            {
                m_CompleteEventArgs01 = this;
                // The same keys as the first group are read again to decide this reference on its
                // own. When the keys are present, the values are simply loaded twice.
                m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
                m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
                m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
                m_ChunkIndex = (int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
                m_ChunkCount = (int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs01 = null;
            }

            try
            {
                // No keys belong to this group, so nothing here can throw and this reference is
                // always set after deserialization.
                m_CompleteEventArgs2 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs2 = null;
            }

            try
            {
                m_CompleteEventArgs3 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs3 = null;
            }

            try
            {
                m_CompleteEventArgs4 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs4 = null;
            }

            try
            {
                m_CompleteEventArgs5 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs5 = null;
            }

            try
            {
                m_CompleteEventArgs6 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs6 = null;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
                // On failure the time step goes back to the constructor default of 0.0.
                m_TQTTimeStepSize = (double)info.GetValue("CompleteEventArgs+m_TQTTimeStepSize", typeof(double));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
                m_TQTTimeStepSize = 0.0;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
                // The value is read as ulong to match the type that GetObjectData stores. A stored
                // value of another type would throw and reset the value to 0.
                m_ActualMaxCaptureSamples = (ulong)info.GetValue("CompleteEventArgs+m_ActualMaxCaptureSamples", typeof(ulong));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
                m_ActualMaxCaptureSamples = 0;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
                // Both spur-free bandwidths form one group. On failure the reference is nulled but
                // neither field is reset, so they keep 0 or whatever was read first.
                m_MaxSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxSpurFreeBW", typeof(double));
                m_MaxDodgableSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
                // On failure the mixer state is left at its field default of 0, because the catch
                // does not reset it.
                m_ActualMixerState = (int)info.GetValue("CompleteEventArgs+m_ActualMixerState", typeof(int));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
            }

            try
            {
                // Nothing is read for this group, so the reference is always this.
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = null;
            }

            try
            {
                m_CompleteEventArgs7 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs7 = null;
            }

            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
                // The 64-bit point count is kept apart from the int AcquisitionPoints. An int tops
                // out at 2,147,483,647 points, and this field carries counts beyond that.
                m_ActualAcquisitionPoints64 = (long)info.GetValue("CompleteEventArgs+m_ActualAcquisitionPoints64", typeof(long));
            }
            catch (System.Exception)
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
            }

            try
            {
                m_CompleteEventArgs8 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs8 = null;
            }

            try
            {
                m_CompleteEventArgs9 = this;
                // not serialized
            }
            catch (System.Exception)
            {
                m_CompleteEventArgs9 = null;
            }
        }
        /// <summary>
        /// Override Class containing properties that define a serialization object of a type.
        /// </summary>
        /// <param name="info">The Serialization Info</param>
        /// <param name="context">The Streaming Context</param>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // If you are the Base override, then you must call your base implementation of GetData
            base.GetObjectData(info, context);

            // Every key is written on every call, so a round trip through this class fills every
            // group and leaves all self-references non-null. The key strings must match the
            // constructor byte for byte. Renaming one makes its group read as missing on the
            // receiving side.
            info.AddValue("CompleteEventArgs+m_Data", m_Data);
            info.AddValue("CompleteEventArgs+m_DataFloat", m_DataFloat);
            info.AddValue("CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue("CompleteEventArgs+m_ChunkIndex", m_ChunkIndex);
            info.AddValue("CompleteEventArgs+m_ChunkCount", m_ChunkCount);
            info.AddValue("CompleteEventArgs+m_ServerPort", m_ServerPort);
            info.AddValue("CompleteEventArgs+m_ActualAcqTime", m_ActualAcqTime);
            info.AddValue("CompleteEventArgs+m_ActualIFBW", m_ActualIFBW);
            info.AddValue("CompleteEventArgs+m_ActualPreFilterBW", m_ActualPreFilterBW);
            info.AddValue("CompleteEventArgs+m_SampleInterval", m_SampleInterval);
            // Enum values are stored as their enum type, and the reader casts back to the same
            // type. Changing the enum's type would make older streams fail that group.
            info.AddValue("CompleteEventArgs+m_DataFormat", m_DataFormat);
            info.AddValue("CompleteEventArgs+m_PredictSettings", m_PredictSettings);
            info.AddValue("CompleteEventArgs+m_RealNumbers", m_RealNumbers);
            info.AddValue("CompleteEventArgs+m_InvertedSpectrum", m_InvertedSpectrum);
            info.AddValue("CompleteEventArgs+m_ADCOverRange", m_ADCOverRange);
            info.AddValue("CompleteEventArgs+m_TriggerInterpolatorTime", m_TriggerInterpolatorTime);
            info.AddValue("CompleteEventArgs+m_AuxTriggerDelay", m_AuxTriggerDelay);
            info.AddValue("CompleteEventArgs+m_ActualIFType", m_ActualIFType);
            info.AddValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", m_LowBandSwitchBypassUsed);
            info.AddValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", m_MechanicalAttenuatorBypassUsed);
            info.AddValue("CompleteEventArgs+m_InputClippingLevel", m_InputClippingLevel);
            info.AddValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", m_ExternalSwitchBoxUsed);
            info.AddValue("CompleteEventArgs+m_ExternalAmpCorApplied", m_ExternalAmpCorApplied);
            info.AddValue("CompleteEventArgs+m_IFFlatnessExtended", m_IFFlatnessExtended);
            info.AddValue("CompleteEventArgs+m_DBFS", m_DBFS);
            info.AddValue("CompleteEventArgs+m_SyncTriggerTime", m_SyncTriggerTime);
            info.AddValue("CompleteEventArgs+m_RFPreselIOBInput", m_RFPreselIOBInput);
            info.AddValue("CompleteEventArgs+m_RFPreselInputOverload", m_RFPreselInputOverload);
            info.AddValue("CompleteEventArgs+m_IsDualAcquisition", m_IsDualAcquisition);
            info.AddValue("CompleteEventArgs+m_MinNumberOfFFTs", m_MinNumberOfFFTs);
            info.AddValue("CompleteEventArgs+m_TQTTimeStepSize", m_TQTTimeStepSize);
            info.AddValue("CompleteEventArgs+m_ActualMaxCaptureSamples", m_ActualMaxCaptureSamples);
            info.AddValue("CompleteEventArgs+m_MaxSpurFreeBW", m_MaxSpurFreeBW);
            info.AddValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", m_MaxDodgableSpurFreeBW);
            info.AddValue("CompleteEventArgs+m_ActualMixerState", m_ActualMixerState);
            // Adding a new value means writing it here and reading it in its own try block in the
            // deserialization constructor, with a default in both the catch and the default
            // constructor.
            info.AddValue("CompleteEventArgs+m_ActualAcquisitionPoints64", m_ActualAcquisitionPoints64);
        }

        #endregion        
        #region ICompleteEventArgs Members

        // The explicit implementation forwards to the base class Version, so this interface
        // reports the same version as the base event arguments.
        PelraRel.Physics.IVersion PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Version { get { return base.Version; } }

        #endregion
    }
}
