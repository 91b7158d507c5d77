/*
 * Carries one block of acquired sample data, either as doubles in Data or as floats in DataFloat,
 * together with the acquisition settings that went with it, as event arguments that also work
 * through many versioned interfaces. Producers fill the object through its set methods, and
 * consumers read it through read-only properties or through the view properties that return the
 * same object typed as one interface. Binary serialization stores every field under a
 * "NewPersistenceDataEventArgs+" key. The reading constructor loads the keys in separate groups,
 * and each group decides on its own whether its view is the object itself or null. A stream that
 * lacks some keys therefore still loads, and only the views for those keys come back null.
 */
using System;
using PelraRel.Physics;
using System.Runtime.Serialization;

namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Each interface in this list has a matching view property below. After default construction
    /// every view returns this. After deserialization each view returns this or null, depending on
    /// whether its key group was read without an exception.
    /// </summary>
    [Serializable]
    public class NewPersistenceDataEventArgs : PhysicsResultEventArgs,
                                                INewPersistenceDataEventArgs7,
                                                INewPersistenceDataEventArgs6,
                                                INewPersistenceDataEventArgs5,
                                                INewPersistenceDataEventArgs4,
                                                INewPersistenceDataEventArgs3,
                                                INewPersistenceDataEventArgs2,
                                                IQPairs.ICompleteEventArgs9,
                                                IQPairs.ICompleteEventArgs8,
                                                IQPairs.ICompleteEventArgs7,
                                                IQPairs.ICompleteEventArgs6,
                                                IQPairs.ICompleteEventArgs5,
                                                IQPairs.ICompleteEventArgs4,
                                                IQPairs.ICompleteEventArgs3,
                                                IQPairs.ICompleteEventArgs2,
                                                IQPairs.ICompleteEventArgs1,
                                                IQPairs.ICompleteEventArgs,
                                                IQPairs.ICompleteEventArgs10,
                                                IQPairs.ICompleteEventArgs11,
                                                IQPairs.ICompleteEventArgs16,
                                                IQPairs.ICompleteEventArgs15,
                                                IQPairs.ICompleteEventArgs14,
                                                IQPairs.ICompleteEventArgs13,
                                                IQPairs.ICompleteEventArgs12,
                                                IQPairs.ICompleteEventArgs17,
                                                IQPairs.ICompleteEventArgs18,
                                                IQPairs.IRemoteEventArgs1, ISerializable
    {
        // This is the first of the view fields. The deserializing constructor sets it to this
        // before reading Data, AcquisitionPoints, ChunkIndex and ChunkCount, and resets it to null
        // if any of those four reads throws. A caller can test the property for null to learn
        // whether that group loaded.
        private IQPairs.ICompleteEventArgs m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;
        public IQPairs.ICompleteEventArgs Agilent_SAPhysics_IQPairs_CompleteEventArgs
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs; }
        }
        // Linked only to the ServerPort key. If that key cannot be read, this view is null and
        // ServerPort goes back to -1.
        private IQPairs.IRemoteEventArgs1 m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;
        public IQPairs.IRemoteEventArgs1 Keysight_SAPhysics_IQPairs_RemoteEventArgs1
        {
            get { return m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1; }
        }
        // Linked to the ten keys from ActualAcqTime through TriggerInterpolatorTime. A failure on
        // any one of them makes this view null, but the catch does not reset the fields that were
        // already read.
        private IQPairs.ICompleteEventArgs1 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;
        public IQPairs.ICompleteEventArgs1 Agilent_SAPhysics_IQPairs_CompleteEventArgs1
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1; }
        }
        // Linked to the DataFloat key. When the key is missing, the catch also clears DataFloat.
        private IQPairs.ICompleteEventArgs2 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;
        public IQPairs.ICompleteEventArgs2 Agilent_SAPhysics_IQPairs_CompleteEventArgs2
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2; }
        }
        // Linked to AuxTriggerDelay. If that key fails, this view is null and the delay goes back
        // to 0.0.
        private IQPairs.ICompleteEventArgs3 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;
        public IQPairs.ICompleteEventArgs3 Agilent_SAPhysics_IQPairs_CompleteEventArgs3
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3; }
        }
        // Linked to ActualIFType and the two bypass flags. If any of the three reads fails, all
        // three return to their field defaults.
        private IQPairs.ICompleteEventArgs4 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;
        public IQPairs.ICompleteEventArgs4 Agilent_SAPhysics_IQPairs_CompleteEventArgs4
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4; }
        }
        // Linked to InputClippingLevel. On failure the value goes back to -999.0, the same as the
        // field initializer.
        private IQPairs.ICompleteEventArgs5 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;
        public IQPairs.ICompleteEventArgs5 Agilent_SAPhysics_IQPairs_CompleteEventArgs5
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5; }
        }
        // Linked to ExternalSwitchBoxUsed, which returns to false on failure.
        private IQPairs.ICompleteEventArgs6 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;
        public IQPairs.ICompleteEventArgs6 Agilent_SAPhysics_IQPairs_CompleteEventArgs6
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6; }
        }
        // Linked to ExternalAmpCorApplied and IFFlatnessExtended. Both return to false if either
        // read fails.
        private IQPairs.ICompleteEventArgs7 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;
        public IQPairs.ICompleteEventArgs7 Agilent_SAPhysics_IQPairs_CompleteEventArgs7
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7; }
        }
        // Linked to DBFS and SyncTriggerTime. On failure they return to Double.MinValue and 0.0.
        private IQPairs.ICompleteEventArgs8 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;
        public IQPairs.ICompleteEventArgs8 Agilent_SAPhysics_IQPairs_CompleteEventArgs8
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8; }
        }
        // Linked to RFPreselIOBInput, which returns to 0 on failure.
        private IQPairs.ICompleteEventArgs9 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;
        public IQPairs.ICompleteEventArgs9 Agilent_SAPhysics_IQPairs_CompleteEventArgs9
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9; }
        }
        // Linked to RFPreselInputOverload, which returns to false on failure.
        private IQPairs.ICompleteEventArgs10 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;
        public IQPairs.ICompleteEventArgs10 Agilent_SAPhysics_IQPairs_CompleteEventArgs10
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10; }
        }
        // Linked to IsDualAcquisition, which returns to false on failure.
        private IQPairs.ICompleteEventArgs11 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;
        public IQPairs.ICompleteEventArgs11 Agilent_SAPhysics_IQPairs_CompleteEventArgs11
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11; }
        }
        // Linked to MinNumberOfFFTs, which returns to 1 on failure.
        private IQPairs.ICompleteEventArgs12 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;
        public IQPairs.ICompleteEventArgs12 Agilent_SAPhysics_IQPairs_CompleteEventArgs12
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12; }
        }
        // Linked to TQTTimeStepSize, which returns to 0.0 on failure.
        private IQPairs.ICompleteEventArgs13 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;
        public IQPairs.ICompleteEventArgs13 Agilent_SAPhysics_IQPairs_CompleteEventArgs13
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13; }
        }
        // Linked to ActualMaxCaptureSamples, which returns to 0 on failure.
        private IQPairs.ICompleteEventArgs14 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;
        public IQPairs.ICompleteEventArgs14 Agilent_SAPhysics_IQPairs_CompleteEventArgs14
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14; }
        }
        // Linked to MaxSpurFreeBW and MaxDodgableSpurFreeBW. The catch clears only this view. For
        // example, if the first read succeeds and the second throws, MaxSpurFreeBW keeps the value
        // it read, MaxDodgableSpurFreeBW stays 0.0, and this view is null.
        private IQPairs.ICompleteEventArgs15 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;
        public IQPairs.ICompleteEventArgs15 Agilent_SAPhysics_IQPairs_CompleteEventArgs15
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15; }
        }
        // Linked to ActualMixerState. The catch clears only this view, so the state stays 0 when
        // the key is missing.
        private IQPairs.ICompleteEventArgs16 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;
        public IQPairs.ICompleteEventArgs16 Agilent_SAPhysics_IQPairs_CompleteEventArgs16
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16; }
        }
        // Linked to ActualAcquisitionPoints64. The catch clears only this view, so the value stays
        // 0 when the key is missing.
        private IQPairs.ICompleteEventArgs17 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;
        public IQPairs.ICompleteEventArgs17 Agilent_SAPhysics_IQPairs_CompleteEventArgs17
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17; }
        }
        // The deserializing constructor reads no key for this view, so its try block cannot throw.
        // It returns this after either constructor.
        private IQPairs.ICompleteEventArgs18 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;
        public IQPairs.ICompleteEventArgs18 Agilent_SAPhysics_IQPairs_CompleteEventArgs18
        {
            get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18; }
        }
        // Its try block in the deserializing constructor only sets Histogram to null. Nothing
        // there can throw, so this view returns this after either constructor.
        private INewPersistenceDataEventArgs2 m_NewPersistenceDataEventArgs2;
        public INewPersistenceDataEventArgs2 NewPersistenceDataEventArgs2
        {
            get { return m_NewPersistenceDataEventArgs2; }
        }
        // Views 3 through 7 of INewPersistenceDataEventArgs have no keys of their own, so they are
        // always this.
        private INewPersistenceDataEventArgs3 m_NewPersistenceDataEventArgs3;
        public INewPersistenceDataEventArgs3 NewPersistenceDataEventArgs3
        {
            get { return m_NewPersistenceDataEventArgs3; }
        }
        private INewPersistenceDataEventArgs4 m_NewPersistenceDataEventArgs4;
        public INewPersistenceDataEventArgs4 NewPersistenceDataEventArgs4
        {
            get { return m_NewPersistenceDataEventArgs4; }
        }
        private INewPersistenceDataEventArgs5 m_NewPersistenceDataEventArgs5;
        public INewPersistenceDataEventArgs5 NewPersistenceDataEventArgs5
        {
            get { return m_NewPersistenceDataEventArgs5; }
        }
        private INewPersistenceDataEventArgs6 m_NewPersistenceDataEventArgs6;
        public INewPersistenceDataEventArgs6 NewPersistenceDataEventArgs6
        {
            get { return m_NewPersistenceDataEventArgs6; }
        }
        private INewPersistenceDataEventArgs7 m_NewPersistenceDataEventArgs7;
        public INewPersistenceDataEventArgs7 NewPersistenceDataEventArgs7
        {
            get { return m_NewPersistenceDataEventArgs7; }
        }

        // Holds the sample block as doubles. The Data key is read in the first group, so a missing
        // key nulls the base CompleteEventArgs view along with this value.
        private Double[] m_Data;
        public Double[] Data
        {
            get { return m_Data; }
        }
        // Stores the caller's array reference itself. Later changes the caller makes to that array
        // show through Data.
        public void setData(Double[] arg) { m_Data = arg; }
        // Holds the float form of the samples. It starts null and is set only through setDataFloat
        // or by deserialization.
        private float[] m_DataFloat = null;
        public float[] DataFloat
        {
            get { return m_DataFloat; }
        }
        public void setDataFloat(float[] arg) { m_DataFloat = arg; }
        // Kept separately from Data. Nothing here checks it against Data.Length.
        private int m_AcquisitionPoints;
        public int AcquisitionPoints
        {
            get { return m_AcquisitionPoints; }
        }
        public void setAcquisitionPoints(int arg) { m_AcquisitionPoints = arg; }
        // ChunkIndex and ChunkCount are stored exactly as given. This class neither checks ranges
        // nor relates the two to each other or to Data.
        private int m_ChunkIndex;
        public int ChunkIndex
        {
            get { return m_ChunkIndex; }
        }
        public void setChunkIndex(int arg) { m_ChunkIndex = arg; }
        private int m_ChunkCount;
        public int ChunkCount
        {
            get { return m_ChunkCount; }
        }
        public void setChunkCount(int arg) { m_ChunkCount = arg; }
        // This is the only value with a public property setter; the other values use set methods.
        // The initial value -1 is also what the deserializing constructor restores when the
        // ServerPort key cannot be read.
        private int m_ServerPort = -1;
        public int ServerPort
        {
            get { return m_ServerPort; }
            set { m_ServerPort = value; }
        }
        private Double m_ActualAcqTime;
        public Double ActualAcqTime
        {
            get { return m_ActualAcqTime; }
        }
        public void setActualAcqTime(Double arg) { m_ActualAcqTime = arg; }
        private Double m_ActualIFBW;
        public Double ActualIFBW
        {
            get { return m_ActualIFBW; }
        }
        public void setActualIFBW(Double arg) { m_ActualIFBW = arg; }
        private Double m_ActualPreFilterBW;
        public Double ActualPreFilterBW
        {
            get { return m_ActualPreFilterBW; }
        }
        public void setActualPreFilterBW(Double arg) { m_ActualPreFilterBW = arg; }
        private Double m_SampleInterval;
        public Double SampleInterval
        {
            get { return m_SampleInterval; }
        }
        public void setSampleInterval(Double arg) { m_SampleInterval = arg; }
        // The enum is read by casting the boxed value that GetValue returns, so the stored type
        // must match IQPairs.DataFormat.
        private PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat;
        public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat
        {
            get { return m_DataFormat; }
        }
        public void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg) { m_DataFormat = arg; }
        private bool m_PredictSettings;
        public bool PredictSettings
        {
            get { return m_PredictSettings; }
        }
        public void setPredictSettings(bool arg) { m_PredictSettings = arg; }
        // Returns the same value as PredictSettings. It has no field or setter of its own.
        public bool PreviewSettings
        {
            get { return PredictSettings; }
        }
        private bool m_RealNumbers;
        public bool RealNumbers
        {
            get { return m_RealNumbers; }
        }
        public void setRealNumbers(bool arg) { m_RealNumbers = arg; }
        private bool m_InvertedSpectrum;
        public bool InvertedSpectrum
        {
            get { return m_InvertedSpectrum; }
        }
        public void setInvertedSpectrum(bool arg) { m_InvertedSpectrum = arg; }
        private bool m_ADCOverRange;
        public bool ADCOverRange
        {
            get { return m_ADCOverRange; }
        }
        public void setADCOverRange(bool arg) { m_ADCOverRange = arg; }
        private Double m_TriggerInterpolatorTime;
        public Double TriggerInterpolatorTime
        {
            get { return m_TriggerInterpolatorTime; }
        }
        public void setTriggerInterpolatorTime(Double arg) { m_TriggerInterpolatorTime = arg; }
        // Starts at 0.0, the same value the deserializing constructor restores when the key is
        // missing. The initializers of the other optional fields likewise match their catch
        // defaults.
        private Double m_AuxTriggerDelay = 0.0;
        public Double AuxTriggerDelay
        {
            get { return m_AuxTriggerDelay; }
        }
        public void setAuxTriggerDelay(Double arg) { m_AuxTriggerDelay = arg; }
        // Starts at AutoIF, and the deserializing constructor restores AutoIF if the IF type group
        // cannot be read.
        private PelraRel.Physics.IFTypes m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
        public PelraRel.Physics.IFTypes ActualIFType
        {
            get { return m_ActualIFType; }
        }
        public void setActualIFType(PelraRel.Physics.IFTypes arg) { m_ActualIFType = arg; }
        private bool m_LowBandSwitchBypassUsed = false;
        public bool LowBandSwitchBypassUsed
        {
            get { return m_LowBandSwitchBypassUsed; }
        }
        public void SetLowBandSwitchBypassUsed(bool arg) { m_LowBandSwitchBypassUsed = arg; }
        private bool m_MechanicalAttenuatorBypassUsed = false;
        public bool MechanicalAttenuatorBypassUsed
        {
            get { return m_MechanicalAttenuatorBypassUsed; }
        }
        public void SetMechanicalAttenuatorBypassUsed(bool arg) { m_MechanicalAttenuatorBypassUsed = arg; }
        // Starts at -999.0. This class gives that number no further meaning; it is only the value
        // used when nothing has been set or loaded.
        private Double m_InputClippingLevel = -999.0;
        public Double InputClippingLevel
        {
            get { return m_InputClippingLevel; }
        }
        public void SetInputClippingLevel(Double arg) { m_InputClippingLevel = arg; }
        private bool m_ExternalSwitchBoxUsed = false;
        public bool ExternalSwitchBoxUsed
        {
            get { return m_ExternalSwitchBoxUsed; }
        }
        public void SetExternalSwitchBoxUsed(bool arg) { m_ExternalSwitchBoxUsed = arg; }
        private bool m_ExternalAmpCorApplied = false;
        public bool ExternalAmpCorApplied
        {
            get { return m_ExternalAmpCorApplied; }
        }
        public void SetExternalAmpCorApplied(bool arg) { m_ExternalAmpCorApplied = arg; }
        private bool m_IFFlatnessExtended = false;
        public bool IFFlatnessExtended
        {
            get { return m_IFFlatnessExtended; }
        }
        public void SetIFFlatnessExtended(bool arg) { m_IFFlatnessExtended = arg; }
        // Starts at Double.MinValue, which a missing DBFS key also restores.
        private Double m_DBFS = Double.MinValue;
        public Double DBFS
        {
            get { return m_DBFS; }
        }
        public void SetDBFS(Double arg) { m_DBFS = arg; }
        private Double m_SyncTriggerTime = 0.0;
        public Double SyncTriggerTime
        {
            get { return m_SyncTriggerTime; }
        }
        public void SetSyncTriggerTime(Double arg) { m_SyncTriggerTime = arg; }
        private int m_RFPreselIOBInput = 0;
        public int RFPreselIOBInput
        {
            get { return m_RFPreselIOBInput; }
        }
        public void SetRFPreselIOBInput(int arg) { m_RFPreselIOBInput = arg; }
        private bool m_RFPreselInputOverload = false;
        public bool RFPreselInputOverload
        {
            get { return m_RFPreselInputOverload; }
        }
        public void SetRFPreselInputOverload(bool arg) { m_RFPreselInputOverload = arg; }
        private bool m_IsDualAcquisition = false;
        public bool IsDualAcquisition
        {
            get { return m_IsDualAcquisition; }
        }
        public void setIsDualAcquisition(bool arg) { m_IsDualAcquisition = arg; }
        // Starts at 1 rather than 0, and a missing key restores 1.
        private int m_MinNumberOfFFTs = 1;
        public int MinNumberOfFFTs
        {
            get { return m_MinNumberOfFFTs; }
        }
        public void setMinNumberOfFFTs(int arg) { m_MinNumberOfFFTs = arg; }
        private double m_TQTTimeStepSize = 0.0;
        public double TQTTimeStepSize
        {
            get { return m_TQTTimeStepSize; }
        }
        public void setTQTTimeStepSize(double arg) { m_TQTTimeStepSize = arg; }
        // Unsigned 64-bit, so the unboxing cast in the reading constructor needs a stored UInt64.
        // A value stored as any other integer type throws, which nulls view 14.
        private UInt64 m_ActualMaxCaptureSamples = 0;
        public UInt64 ActualMaxCaptureSamples
        {
            get { return m_ActualMaxCaptureSamples; }
        }
        public void setActualMaxCaptureSamples(UInt64 arg) { m_ActualMaxCaptureSamples = arg; }
        private double m_MaxSpurFreeBW;
        public double MaxSpurFreeBW
        {
            get { return m_MaxSpurFreeBW; }
        }
        public void setMaxSpurFreeBW(double arg) { m_MaxSpurFreeBW = arg; }
        private double m_MaxDodgableSpurFreeBW;
        public double MaxDodgableSpurFreeBW
        {
            get { return m_MaxDodgableSpurFreeBW; }
        }
        public void setMaxDodgableSpurFreeBW(double arg) { m_MaxDodgableSpurFreeBW = arg; }
        private int m_ActualMixerState;
        public int ActualMixerState
        {
            get { return m_ActualMixerState; }
        }
        public void setActualMixerState(int arg) { m_ActualMixerState = arg; }
        // Kept separately from the 32-bit AcquisitionPoints. Neither setter updates the other
        // field.
        private Int64 m_ActualAcquisitionPoints64;
        public Int64 ActualAcquisitionPoints64
        {
            get { return m_ActualAcquisitionPoints64; }
        }
        public void setActualAcquisitionPoints64(Int64 arg) { m_ActualAcquisitionPoints64 = arg; }


        // Stored only in memory. GetObjectData does not write it, and the reading constructor sets
        // it to null, so a deserialized object never has a histogram.
        private Int32[] m_Histogram = null;
        public Int32[] Histogram
        {
            get { return m_Histogram; }
        }
        public void setHistogram(Int32[] arg) { m_Histogram = arg; }

        // Makes every view field point at this new object. From then on each typed view property
        // returns the same instance as this, cast to the matching interface. The data fields keep
        // their initializers until the set methods are called.
        public NewPersistenceDataEventArgs()
            : base()
        {
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
            m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
            m_NewPersistenceDataEventArgs2 = this;
            m_NewPersistenceDataEventArgs3 = this;
            m_NewPersistenceDataEventArgs4 = this;
            m_NewPersistenceDataEventArgs5 = this;
            m_NewPersistenceDataEventArgs6 = this;
            m_NewPersistenceDataEventArgs7 = this;
        }
#region Serialization Implementation
        // Reads the keys in independent try blocks, one block per view, so one missing or mistyped
        // key affects only its own group. SerializationInfo.GetValue throws when a name is absent,
        // and an unboxing cast throws when the stored type differs. In either case control jumps
        // to that block's catch, leaving earlier groups and later groups unaffected.
        public NewPersistenceDataEventArgs(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // First group: the base CompleteEventArgs view plus Data and the acquisition and chunk
            // counts. The catch here only nulls the view, so values read before the failure remain
            // set.
            try
            {
                // Each block sets its view to this before the reads, so the view survives only
                // when every read in the block completes.
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
                m_Data = (Double[])info.GetValue("NewPersistenceDataEventArgs+m_Data", typeof(Double[]));
                m_AcquisitionPoints = (int)info.GetValue("NewPersistenceDataEventArgs+m_AcquisitionPoints", typeof(int));
                m_ChunkIndex = (int)info.GetValue("NewPersistenceDataEventArgs+m_ChunkIndex", typeof(int));
                m_ChunkCount = (int)info.GetValue("NewPersistenceDataEventArgs+m_ChunkCount", typeof(int));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
            }
            // ServerPort is read alone, so streams without it still load all the other groups.
            try
            {
                m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
                m_ServerPort = (int)info.GetValue("NewPersistenceDataEventArgs+m_ServerPort", typeof(int));
            }
            catch
            {
                m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = null;
                m_ServerPort = -1;
            }
            // Ten settings read as one unit. For example, if the stream has ActualAcqTime and
            // ActualIFBW but no ActualPreFilterBW, the first two are set, the third throws, and
            // view 1 becomes null while the later groups still run.
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
                m_ActualAcqTime = (Double)info.GetValue("NewPersistenceDataEventArgs+m_ActualAcqTime", typeof(Double));
                m_ActualIFBW = (Double)info.GetValue("NewPersistenceDataEventArgs+m_ActualIFBW", typeof(Double));
                m_ActualPreFilterBW = (Double)info.GetValue("NewPersistenceDataEventArgs+m_ActualPreFilterBW", typeof(Double));
                m_SampleInterval = (Double)info.GetValue("NewPersistenceDataEventArgs+m_SampleInterval", typeof(Double));
                m_DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)info.GetValue("NewPersistenceDataEventArgs+m_DataFormat", typeof(PelraRel.SAPhysics.IQPairs.DataFormat));
                m_PredictSettings = (bool)info.GetValue("NewPersistenceDataEventArgs+m_PredictSettings", typeof(bool));
                m_RealNumbers = (bool)info.GetValue("NewPersistenceDataEventArgs+m_RealNumbers", typeof(bool));
                m_InvertedSpectrum = (bool)info.GetValue("NewPersistenceDataEventArgs+m_InvertedSpectrum", typeof(bool));
                m_ADCOverRange = (bool)info.GetValue("NewPersistenceDataEventArgs+m_ADCOverRange", typeof(bool));
                m_TriggerInterpolatorTime = (Double)info.GetValue("NewPersistenceDataEventArgs+m_TriggerInterpolatorTime", typeof(Double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
                // DataFloat is read here on its own. If the key is absent, the field becomes null
                // and view 2 is cleared.
                m_DataFloat = (float[])info.GetValue("NewPersistenceDataEventArgs+m_DataFloat", typeof(float[]));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
                m_DataFloat = null;
            }
            // The remaining blocks follow the same pattern with one or a few keys each. Most
            // catches also return their fields to the values from the field initializers.
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
                m_AuxTriggerDelay = (Double)info.GetValue("NewPersistenceDataEventArgs+m_AuxTriggerDelay", typeof(Double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
                m_AuxTriggerDelay = 0.0;
            }
            // The enum and two flags form one group. If any of them fails, the catch resets all
            // three, so partly read values are not kept.
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
                m_ActualIFType = (PelraRel.Physics.IFTypes)info.GetValue("NewPersistenceDataEventArgs+m_ActualIFType", typeof(PelraRel.Physics.IFTypes));
                m_LowBandSwitchBypassUsed = (bool)info.GetValue("NewPersistenceDataEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
                m_MechanicalAttenuatorBypassUsed = (bool)info.GetValue("NewPersistenceDataEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = null;
                m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
                m_LowBandSwitchBypassUsed = false;
                m_MechanicalAttenuatorBypassUsed = false;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
                m_InputClippingLevel = (Double)info.GetValue("NewPersistenceDataEventArgs+m_InputClippingLevel", typeof(Double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
                m_InputClippingLevel = -999.0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
                m_ExternalSwitchBoxUsed = (bool)info.GetValue("NewPersistenceDataEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
                m_ExternalSwitchBoxUsed = false;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
                m_ExternalAmpCorApplied = (bool)info.GetValue("NewPersistenceDataEventArgs+m_ExternalAmpCorApplied", typeof(bool));
                m_IFFlatnessExtended = (bool)info.GetValue("NewPersistenceDataEventArgs+m_IFFlatnessExtended", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
                m_ExternalAmpCorApplied = false;
                m_IFFlatnessExtended = false;
            }
            // Both values return to their defaults if either read fails, so DBFS never keeps a
            // loaded value while SyncTriggerTime falls back.
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
                m_DBFS = (Double)info.GetValue("NewPersistenceDataEventArgs+m_DBFS", typeof(Double));
                m_SyncTriggerTime = (Double)info.GetValue("NewPersistenceDataEventArgs+m_SyncTriggerTime", typeof(Double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
                m_DBFS = Double.MinValue;
                m_SyncTriggerTime = 0.0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
                m_RFPreselIOBInput = (int)info.GetValue("NewPersistenceDataEventArgs+m_RFPreselIOBInput", typeof(int));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
                m_RFPreselIOBInput = 0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
                m_RFPreselInputOverload = (bool)info.GetValue("NewPersistenceDataEventArgs+m_RFPreselInputOverload", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
                m_RFPreselInputOverload = false;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
                m_IsDualAcquisition = (bool)info.GetValue("NewPersistenceDataEventArgs+m_IsDualAcquisition", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
                m_IsDualAcquisition = false;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
                m_MinNumberOfFFTs = (int)info.GetValue("NewPersistenceDataEventArgs+m_MinNumberOfFFTs", typeof(int));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
                m_MinNumberOfFFTs = 1;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
                m_TQTTimeStepSize = (double)info.GetValue("NewPersistenceDataEventArgs+m_TQTTimeStepSize", typeof(double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
                m_TQTTimeStepSize = 0.0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
                m_ActualMaxCaptureSamples = (UInt64)info.GetValue("NewPersistenceDataEventArgs+m_ActualMaxCaptureSamples", typeof(UInt64));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
                m_ActualMaxCaptureSamples = 0;
            }
            // Unlike the earlier blocks, this catch and the next two restore no field values.
            // Whatever was read before the exception stays, and anything not read keeps 0.
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
                m_MaxSpurFreeBW = (double)info.GetValue("NewPersistenceDataEventArgs+m_MaxSpurFreeBW", typeof(double));
                m_MaxDodgableSpurFreeBW = (double)info.GetValue("NewPersistenceDataEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
                m_ActualMixerState = (int)info.GetValue("NewPersistenceDataEventArgs+m_ActualMixerState", typeof(int));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
                m_ActualAcquisitionPoints64 = (Int64)info.GetValue("NewPersistenceDataEventArgs+m_ActualAcquisitionPoints64", typeof(Int64));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
            }
            // No key is read here, so view 18 is always this after deserialization.
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = null;
            }
            // Setting Histogram to null cannot throw, so view 2 of INewPersistenceDataEventArgs is
            // always this.
            try
            {
                m_NewPersistenceDataEventArgs2 = this;
                m_Histogram = null;
            }
            catch
            {
                m_NewPersistenceDataEventArgs2 = null;
            }
            // The last five blocks contain only the view assignment, so these views are always
            // this.
            try
            {
                m_NewPersistenceDataEventArgs3 = this;
            }
            catch
            {
                m_NewPersistenceDataEventArgs3 = null;
            }
            try
            {
                m_NewPersistenceDataEventArgs4 = this;
            }
            catch
            {
                m_NewPersistenceDataEventArgs4 = null;
            }
            try
            {
                m_NewPersistenceDataEventArgs5 = this;
            }
            catch
            {
                m_NewPersistenceDataEventArgs5 = null;
            }
            try
            {
                m_NewPersistenceDataEventArgs6 = this;
            }
            catch
            {
                m_NewPersistenceDataEventArgs6 = null;
            }
            try
            {
                m_NewPersistenceDataEventArgs7 = this;
            }
            catch
            {
                m_NewPersistenceDataEventArgs7 = null;
            }
        }
        // Declared with new rather than override. Because the class lists ISerializable again in
        // its own base list, C# maps ISerializable.GetObjectData to this public method. A
        // formatter calling through the interface reaches it, while a call made through a variable
        // of the base class type runs the base method.
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first under its own keys, and this class then adds its keys
            // with the class-name prefix, so the names do not collide.
            base.GetObjectData(info, context);
            // Every key that the reading constructor looks for is written here, with the same
            // spelling. A change to a key name must be made in both places, or that group's view
            // will come back null.
            info.AddValue("NewPersistenceDataEventArgs+m_Data", m_Data);
            // Written even when DataFloat is null. On reading, GetValue then returns null without
            // throwing, so view 2 stays this with DataFloat null.
            info.AddValue("NewPersistenceDataEventArgs+m_DataFloat", m_DataFloat);
            info.AddValue("NewPersistenceDataEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue("NewPersistenceDataEventArgs+m_ChunkIndex", m_ChunkIndex);
            info.AddValue("NewPersistenceDataEventArgs+m_ChunkCount", m_ChunkCount);
            // ServerPort is always written, including its initial value of -1, so a round trip of
            // an object from this class always keeps view RemoteEventArgs1.
            info.AddValue("NewPersistenceDataEventArgs+m_ServerPort", m_ServerPort);
            info.AddValue("NewPersistenceDataEventArgs+m_ActualAcqTime", m_ActualAcqTime);
            info.AddValue("NewPersistenceDataEventArgs+m_ActualIFBW", m_ActualIFBW);
            info.AddValue("NewPersistenceDataEventArgs+m_ActualPreFilterBW", m_ActualPreFilterBW);
            info.AddValue("NewPersistenceDataEventArgs+m_SampleInterval", m_SampleInterval);
            info.AddValue("NewPersistenceDataEventArgs+m_DataFormat", m_DataFormat);
            info.AddValue("NewPersistenceDataEventArgs+m_PredictSettings", m_PredictSettings);
            info.AddValue("NewPersistenceDataEventArgs+m_RealNumbers", m_RealNumbers);
            info.AddValue("NewPersistenceDataEventArgs+m_InvertedSpectrum", m_InvertedSpectrum);
            info.AddValue("NewPersistenceDataEventArgs+m_ADCOverRange", m_ADCOverRange);
            info.AddValue("NewPersistenceDataEventArgs+m_TriggerInterpolatorTime", m_TriggerInterpolatorTime);
            info.AddValue("NewPersistenceDataEventArgs+m_AuxTriggerDelay", m_AuxTriggerDelay);
            // Enums are stored as their own type, so the reading constructor's unboxing cast to
            // IFTypes succeeds for values written here.
            info.AddValue("NewPersistenceDataEventArgs+m_ActualIFType", m_ActualIFType);
            info.AddValue("NewPersistenceDataEventArgs+m_LowBandSwitchBypassUsed", m_LowBandSwitchBypassUsed);
            info.AddValue("NewPersistenceDataEventArgs+m_MechanicalAttenuatorBypassUsed", m_MechanicalAttenuatorBypassUsed);
            info.AddValue("NewPersistenceDataEventArgs+m_InputClippingLevel", m_InputClippingLevel);
            info.AddValue("NewPersistenceDataEventArgs+m_ExternalSwitchBoxUsed", m_ExternalSwitchBoxUsed);
            info.AddValue("NewPersistenceDataEventArgs+m_ExternalAmpCorApplied", m_ExternalAmpCorApplied);
            info.AddValue("NewPersistenceDataEventArgs+m_IFFlatnessExtended", m_IFFlatnessExtended);
            info.AddValue("NewPersistenceDataEventArgs+m_DBFS", m_DBFS);
            info.AddValue("NewPersistenceDataEventArgs+m_SyncTriggerTime", m_SyncTriggerTime);
            info.AddValue("NewPersistenceDataEventArgs+m_RFPreselIOBInput", m_RFPreselIOBInput);
            info.AddValue("NewPersistenceDataEventArgs+m_RFPreselInputOverload", m_RFPreselInputOverload);
            info.AddValue("NewPersistenceDataEventArgs+m_IsDualAcquisition", m_IsDualAcquisition);
            info.AddValue("NewPersistenceDataEventArgs+m_MinNumberOfFFTs", m_MinNumberOfFFTs);
            info.AddValue("NewPersistenceDataEventArgs+m_TQTTimeStepSize", m_TQTTimeStepSize);
            // Written as UInt64, which matches the type the reading constructor asks for and
            // unboxes.
            info.AddValue("NewPersistenceDataEventArgs+m_ActualMaxCaptureSamples", m_ActualMaxCaptureSamples);
            info.AddValue("NewPersistenceDataEventArgs+m_MaxSpurFreeBW", m_MaxSpurFreeBW);
            info.AddValue("NewPersistenceDataEventArgs+m_MaxDodgableSpurFreeBW", m_MaxDodgableSpurFreeBW);
            info.AddValue("NewPersistenceDataEventArgs+m_ActualMixerState", m_ActualMixerState);
            // This is the last key written. No key is written for Histogram or for any view field,
            // because the views are rebuilt from which groups loaded.
            info.AddValue("NewPersistenceDataEventArgs+m_ActualAcquisitionPoints64", m_ActualAcquisitionPoints64);
        }
#endregion
        // Explicit implementation of the Version member of IQPairs.ICompleteEventArgs. It returns
        // the base class Version, so calls through that interface and calls on the class give the
        // same value.
        PelraRel.Physics.IVersion IQPairs.ICompleteEventArgs.Version
        {
            get { return base.Version; }
        }
    }
}
