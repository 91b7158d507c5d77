/*
 * Defines two serializable event-argument classes for power-versus-time results: one with scan
 * numbering, slice times and scan durations, and a real-time variant that carries a power trace
 * detector mode instead. Each class keeps one field per facet interface, and the field points back
 * at the instance itself, so a caller reaches a group of values through the matching facet
 * property. A producer fills an instance through the set* methods, because every value property is
 * read-only. GetObjectData writes the scalars and the Data and DataFloat arrays under keys
 * prefixed with the class name, and leaves out the PvT data, slice times and scan durations
 * arrays. The deserializing constructor reads the values back one group at a time and sets a
 * group's facet field to null when that group cannot be read.
 */
namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using System.Runtime.Serialization;

    #region PelraRel.SAPhysics.RealTimeSA.NewPowerVsTimeDataEventArgs.cs
    /// <summary>
    /// Works as its own implementation of every facet interface. The constructors assign this to
    /// each facet field, which only compiles because the class implements all of those interfaces.
    /// Values sit in plain fields and are exposed through getter-only properties with separate set*
    /// methods. Custom serialization goes through the info-taking constructor and GetObjectData,
    /// which must agree on every key string.
    /// </summary>
    [System.Serializable]
    public class NewPowerVsTimeDataEventArgs : PelraRel.Physics.PhysicsResultEventArgs, INewPowerVsTimeDataEventArgs7, ISerializable
    {
        /// <summary>
        /// Each facet field holds either this or null. The parameterless constructor sets all of
        /// them to this. The deserializing constructor sets one to null only when reading that
        /// facet's group of values throws, so a null facet property tells a caller that group was
        /// not restored.
        /// </summary>
        IMarkBitEventArgs m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs;
        ICompleteEventArgs m_CompleteEventArgs;
        INewPowerVsTimeDataEventArgs2 m_NewPowerVsTimeDataEventArgs2;
        INewPowerVsTimeDataEventArgs3 m_NewPowerVsTimeDataEventArgs3;
        INewPowerVsTimeDataEventArgs4 m_NewPowerVsTimeDataEventArgs4;
        INewPowerVsTimeDataEventArgs5 m_NewPowerVsTimeDataEventArgs5;
        INewPowerVsTimeDataEventArgs6 m_NewPowerVsTimeDataEventArgs6;
        INewPowerVsTimeDataEventArgs7 m_NewPowerVsTimeDataEventArgs7;

        /// <summary>IMarkBitEventArgs implementation.</summary>
        public IMarkBitEventArgs Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs { get { return m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs; } }

        /// <summary>ICompleteEventArgs implementation.</summary>
        public ICompleteEventArgs CompleteEventArgs { get { return m_CompleteEventArgs; } }

        /// <summary>INewPowerVsTimeDataEventArgs2 implementation.</summary>
        public INewPowerVsTimeDataEventArgs2 NewPowerVsTimeDataEventArgs2 { get { return m_NewPowerVsTimeDataEventArgs2; } }

        /// <summary>INewPowerVsTimeDataEventArgs3 implementation.</summary>
        public INewPowerVsTimeDataEventArgs3 NewPowerVsTimeDataEventArgs3 { get { return m_NewPowerVsTimeDataEventArgs3; } }

        /// <summary>INewPowerVsTimeDataEventArgs4 implementation.</summary>
        public INewPowerVsTimeDataEventArgs4 NewPowerVsTimeDataEventArgs4 { get { return m_NewPowerVsTimeDataEventArgs4; } }

        /// <summary>INewPowerVsTimeDataEventArgs5 implementation.</summary>
        public INewPowerVsTimeDataEventArgs5 NewPowerVsTimeDataEventArgs5 { get { return m_NewPowerVsTimeDataEventArgs5; } }

        /// <summary>INewPowerVsTimeDataEventArgs6 implementation.</summary>
        public INewPowerVsTimeDataEventArgs6 NewPowerVsTimeDataEventArgs6 { get { return m_NewPowerVsTimeDataEventArgs6; } }

        /// <summary>INewPowerVsTimeDataEventArgs7 implementation.</summary>
        public INewPowerVsTimeDataEventArgs7 NewPowerVsTimeDataEventArgs7 { get { return m_NewPowerVsTimeDataEventArgs7; } }

        #region IMarkBitEventArgs
        /// <summary>
        /// Both mark-bit flags are written by GetObjectData and read back together in the first
        /// group of the deserializing constructor.
        /// </summary>
        bool m_StreamingMarkBit1Fired;

        /// <summary>IMarkBitEventArgs.StreamingMarkBit1Fired implementation.</summary>
        public bool StreamingMarkBit1Fired
        {
            get { return m_StreamingMarkBit1Fired; }
        }

        /// <summary>
        /// Sets the m_StreamingMarkBit1Fired backing field.
        /// </summary>
        public void setStreamingMarkBit1Fired(bool arg)
        {
            m_StreamingMarkBit1Fired = arg;
        }

        bool m_StreamingMarkBit2Fired;

        /// <summary>IMarkBitEventArgs.StreamingMarkBit2Fired implementation.</summary>
        public bool StreamingMarkBit2Fired
        {
            get { return m_StreamingMarkBit2Fired; }
        }

        /// <summary>
        /// Sets the m_StreamingMarkBit2Fired backing field.
        /// </summary>
        public void setStreamingMarkBit2Fired(bool arg)
        {
            m_StreamingMarkBit2Fired = arg;
        }
        #endregion

        #region ICompleteEventArgs
        /// <summary>
        /// setData stores the array reference it is given without copying it, so later changes the
        /// caller makes to that array show through Data. This array is serialized.
        /// </summary>
        double[] m_Data;

        /// <summary>ICompleteEventArgs.Data implementation.</summary>
        public double[] Data
        {
            get { return m_Data; }
        }

        /// <summary>
        /// Sets the m_Data backing field.
        /// </summary>
        public void setData(double[] arg)
        {
            m_Data = arg;
        }

        /// <summary>
        /// Kept alongside m_Data as a separate single-precision array. It is serialized under its
        /// own key, and setDataFloat stores the caller's reference in the same way.
        /// </summary>
        float[] m_DataFloat;

        /// <summary>ICompleteEventArgs.DataFloat implementation.</summary>
        public float[] DataFloat
        {
            get { return m_DataFloat; }
        }

        /// <summary>
        /// Sets the m_DataFloat backing field.
        /// </summary>
        public void setDataFloat(float[] arg)
        {
            m_DataFloat = arg;
        }

        /// <summary>
        /// Unlike its neighbours, this field has no set method. Only the deserializing constructor
        /// assigns it, so an instance built with the parameterless constructor reports 0.
        /// </summary>
        int m_AcquisitionPoints;

        /// <summary>ICompleteEventArgs.AcquisitionPoints implementation.</summary>
        public int AcquisitionPoints
        {
            get { return m_AcquisitionPoints; }
        }

        /// <summary>
        /// Written and read together with m_ChunkCount in the ICompleteEventArgs group. Nothing
        /// here checks that the index is below the count.
        /// </summary>
        int m_ChunkIndex;

        /// <summary>ICompleteEventArgs.ChunkIndex implementation.</summary>
        public int ChunkIndex
        {
            get { return m_ChunkIndex; }
        }

        /// <summary>
        /// Sets the m_ChunkIndex backing field.
        /// </summary>
        public void setChunkIndex(int arg)
        {
            m_ChunkIndex = arg;
        }

        int m_ChunkCount;

        /// <summary>ICompleteEventArgs.ChunkCount implementation.</summary>
        public int ChunkCount
        {
            get { return m_ChunkCount; }
        }

        /// <summary>
        /// Sets the m_ChunkCount backing field.
        /// </summary>
        public void setChunkCount(int arg)
        {
            m_ChunkCount = arg;
        }
        #endregion

        #region INewPowerVsTimeDataEventArgs2
        /// <summary>
        /// This array is not written by GetObjectData, and the deserializing constructor sets it to
        /// null. After a round trip PvTData is therefore null while PvTDataOffset keeps its value.
        /// </summary>
        double[] m_PvTData;

        /// <summary>INewPowerVsTimeDataEventArgs2.PvTData implementation.</summary>
        public double[] PvTData
        {
            get { return m_PvTData; }
        }

        /// <summary>
        /// Sets the m_PvTData backing field.
        /// </summary>
        public void setPvTData(double[] arg)
        {
            m_PvTData = arg;
        }

        /// <summary>
        /// Serialized even though m_PvTData is not, so after deserialization this offset no longer
        /// has an array to index into.
        /// </summary>
        int m_PvTDataOffset;

        /// <summary>INewPowerVsTimeDataEventArgs2.PvTDataOffset implementation.</summary>
        public int PvTDataOffset
        {
            get { return m_PvTDataOffset; }
        }

        /// <summary>
        /// Sets the m_PvTDataOffset backing field.
        /// </summary>
        public void setPvTDataOffset(int arg)
        {
            m_PvTDataOffset = arg;
        }

        /// <summary>
        /// The scan-number fields are long, while m_NumberOfScanLines and m_ScanLength are int.
        /// Each one is serialized with its own type and cast back to that same type, so changing a
        /// field's type also means changing both the cast and the typeof in the constructor.
        /// </summary>
        long m_MaxScanNumber;

        /// <summary>INewPowerVsTimeDataEventArgs2.MaxScanNumber implementation.</summary>
        public long MaxScanNumber
        {
            get { return m_MaxScanNumber; }
        }

        /// <summary>
        /// Sets the m_MaxScanNumber backing field.
        /// </summary>
        public void setMaxScanNumber(long arg)
        {
            m_MaxScanNumber = arg;
        }

        long m_MinScanNumber;

        /// <summary>INewPowerVsTimeDataEventArgs2.MinScanNumber implementation.</summary>
        public long MinScanNumber
        {
            get { return m_MinScanNumber; }
        }

        /// <summary>
        /// Sets the m_MinScanNumber backing field.
        /// </summary>
        public void setMinScanNumber(long arg)
        {
            m_MinScanNumber = arg;
        }

        int m_NumberOfScanLines;

        /// <summary>INewPowerVsTimeDataEventArgs2.NumberOfScanLines implementation.</summary>
        public int NumberOfScanLines
        {
            get { return m_NumberOfScanLines; }
        }

        /// <summary>
        /// Sets the m_NumberOfScanLines backing field.
        /// </summary>
        public void setNumberOfScanLines(int arg)
        {
            m_NumberOfScanLines = arg;
        }

        long m_ScanNumber;

        /// <summary>INewPowerVsTimeDataEventArgs2.ScanNumber implementation.</summary>
        public long ScanNumber
        {
            get { return m_ScanNumber; }
        }

        /// <summary>
        /// Sets the m_ScanNumber backing field.
        /// </summary>
        public void setScanNumber(long arg)
        {
            m_ScanNumber = arg;
        }

        long m_NextScanNumber;

        /// <summary>INewPowerVsTimeDataEventArgs2.NextScanNumber implementation.</summary>
        public long NextScanNumber
        {
            get { return m_NextScanNumber; }
        }

        /// <summary>
        /// Sets the m_NextScanNumber backing field.
        /// </summary>
        public void setNextScanNumber(long arg)
        {
            m_NextScanNumber = arg;
        }

        /// <summary>
        /// Part of the INewPowerVsTimeDataEventArgs2 group. If any GetValue in that group throws,
        /// the fields read before it keep their values but NewPowerVsTimeDataEventArgs2 becomes
        /// null.
        /// </summary>
        int m_ScanLength;

        /// <summary>INewPowerVsTimeDataEventArgs2.ScanLength implementation.</summary>
        public int ScanLength
        {
            get { return m_ScanLength; }
        }

        /// <summary>
        /// Sets the m_ScanLength backing field.
        /// </summary>
        public void setScanLength(int arg)
        {
            m_ScanLength = arg;
        }

        double m_ScanDuration;

        /// <summary>INewPowerVsTimeDataEventArgs2.ScanDuration implementation.</summary>
        public double ScanDuration
        {
            get { return m_ScanDuration; }
        }

        /// <summary>
        /// Sets the m_ScanDuration backing field.
        /// </summary>
        public void setScanDuration(double arg)
        {
            m_ScanDuration = arg;
        }

        /// <summary>
        /// Like m_PvTData, this array is not serialized and is reset to null on deserialization,
        /// while m_SliceTimeOffset survives the round trip.
        /// </summary>
        long[] m_SliceTimes;

        /// <summary>INewPowerVsTimeDataEventArgs2.SliceTimes implementation.</summary>
        public long[] SliceTimes
        {
            get { return m_SliceTimes; }
        }

        /// <summary>
        /// Sets the m_SliceTimes backing field.
        /// </summary>
        public void setSliceTimes(long[] arg)
        {
            m_SliceTimes = arg;
        }

        int m_SliceTimeOffset;

        /// <summary>INewPowerVsTimeDataEventArgs2.SliceTimeOffset implementation.</summary>
        public int SliceTimeOffset
        {
            get { return m_SliceTimeOffset; }
        }

        /// <summary>
        /// Sets the m_SliceTimeOffset backing field.
        /// </summary>
        public void setSliceTimeOffset(int arg)
        {
            m_SliceTimeOffset = arg;
        }

        /// <summary>
        /// This is the last value read in the INewPowerVsTimeDataEventArgs2 group. A failure to
        /// read it still nulls that whole facet, even though every earlier field of the group was
        /// already restored.
        /// </summary>
        bool m_ADCOverRange;

        /// <summary>INewPowerVsTimeDataEventArgs2.ADCOverRange implementation.</summary>
        public bool ADCOverRange
        {
            get { return m_ADCOverRange; }
        }

        /// <summary>
        /// Sets the m_ADCOverRange backing field.
        /// </summary>
        public void setADCOverRange(bool arg)
        {
            m_ADCOverRange = arg;
        }
        #endregion

        #region INewPowerVsTimeDataEventArgs3
        /// <summary>
        /// Not serialized. The deserializing constructor sets it to null and restores only
        /// m_ScanDurationsOffset.
        /// </summary>
        double[] m_ScanDurations;

        /// <summary>INewPowerVsTimeDataEventArgs3.ScanDurations implementation.</summary>
        public double[] ScanDurations
        {
            get { return m_ScanDurations; }
        }

        /// <summary>
        /// Sets the m_ScanDurations backing field.
        /// </summary>
        public void setScanDurations(double[] arg)
        {
            m_ScanDurations = arg;
        }

        int m_ScanDurationsOffset;

        /// <summary>INewPowerVsTimeDataEventArgs3.ScanDurationsOffset implementation.</summary>
        public int ScanDurationsOffset
        {
            get { return m_ScanDurationsOffset; }
        }

        /// <summary>
        /// Sets the m_ScanDurationsOffset backing field.
        /// </summary>
        public void setScanDurationsOffset(int arg)
        {
            m_ScanDurationsOffset = arg;
        }
        #endregion

        #region INewPowerVsTimeDataEventArgs5
        /// <summary>
        /// The only field of the INewPowerVsTimeDataEventArgs5 group. INewPowerVsTimeDataEventArgs4
        /// has no fields of its own in this class, so there is no region for it.
        /// </summary>
        bool m_IsAuxiliaryData;

        /// <summary>INewPowerVsTimeDataEventArgs5.IsAuxiliaryData implementation.</summary>
        public bool IsAuxiliaryData
        {
            get { return m_IsAuxiliaryData; }
        }

        /// <summary>
        /// Sets the m_IsAuxiliaryData backing field.
        /// </summary>
        public void setIsAuxiliaryData(bool arg)
        {
            m_IsAuxiliaryData = arg;
        }
        #endregion

        #region INewPowerVsTimeDataEventArgs6
        /// <summary>
        /// The only field of the INewPowerVsTimeDataEventArgs6 group. It is serialized as an int
        /// and cast back to int.
        /// </summary>
        int m_PvTPreTriggerBin;

        /// <summary>INewPowerVsTimeDataEventArgs6.PvTPreTriggerBin implementation.</summary>
        public int PvTPreTriggerBin
        {
            get { return m_PvTPreTriggerBin; }
        }

        /// <summary>
        /// Sets the m_PvTPreTriggerBin backing field.
        /// </summary>
        public void setPvTPreTriggerBin(int arg)
        {
            m_PvTPreTriggerBin = arg;
        }
        #endregion

        #region INewPowerVsTimeDataEventArgs7
        /// <summary>
        /// The only field of the INewPowerVsTimeDataEventArgs7 group. It is read last in the
        /// deserializing constructor.
        /// </summary>
        double m_ScanDurationPostFirstSlice;

        /// <summary>INewPowerVsTimeDataEventArgs7.ScanDurationPostFirstSlice implementation.</summary>
        public double ScanDurationPostFirstSlice
        {
            get { return m_ScanDurationPostFirstSlice; }
        }

        /// <summary>
        /// Sets the m_ScanDurationPostFirstSlice backing field.
        /// </summary>
        public void setScanDurationPostFirstSlice(double arg)
        {
            m_ScanDurationPostFirstSlice = arg;
        }
        #endregion


        #region constructors
        /// <summary>Initializes the object.</summary>
        public NewPowerVsTimeDataEventArgs()
        {


            // Every facet is pointed at this instance, so all facet properties are non-null. All
            // value fields keep their defaults: null arrays, zero numbers and false flags.
            m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs = this;

            m_CompleteEventArgs = this;

            m_NewPowerVsTimeDataEventArgs2 = this;

            m_NewPowerVsTimeDataEventArgs3 = this;

            m_NewPowerVsTimeDataEventArgs4 = this;

            m_NewPowerVsTimeDataEventArgs5 = this;

            m_NewPowerVsTimeDataEventArgs6 = this;

            m_NewPowerVsTimeDataEventArgs7 = this;
        }

        /// <summary>Initializes the object from serialized data.</summary>
        public NewPowerVsTimeDataEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {


            #region IMarkBitEventArgs
            // Each facet group gets its own try block, so a failure in one group does not stop the
            // groups after it. For example, if the pre-trigger bin key is missing,
            // NewPowerVsTimeDataEventArgs6 is null but NewPowerVsTimeDataEventArgs7 is still this,
            // as long as its own key is present.
            try
            {
                // The facet is set to this before reading, so it stays non-null only if every read
                // below succeeds.
                m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs = this;

                // Each key is the class name, a plus sign and the field name. It must match the
                // string that GetObjectData passes to AddValue exactly, or GetValue throws and the
                // group is dropped.
                m_StreamingMarkBit1Fired = (bool)info.GetValue("NewPowerVsTimeDataEventArgs+m_StreamingMarkBit1Fired", typeof(bool));

                m_StreamingMarkBit2Fired = (bool)info.GetValue("NewPowerVsTimeDataEventArgs+m_StreamingMarkBit2Fired", typeof(bool));
            }
            catch
            {
                // The bare catch swallows any exception from the reads, including missing keys and
                // failed casts. Fields assigned earlier in the same group keep their values. For
                // example, m_StreamingMarkBit1Fired may hold a restored flag while this facet is
                // null.
                m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs = null;
            }
            #endregion

            #region ICompleteEventArgs
            try
            {
                // Same pattern as the group above. m_AcquisitionPoints is restored here, and it
                // has no other assignment in this class.
                m_CompleteEventArgs = this;

                m_Data = (double[])info.GetValue("NewPowerVsTimeDataEventArgs+m_Data", typeof(double[]));

                m_DataFloat = (float[])info.GetValue("NewPowerVsTimeDataEventArgs+m_DataFloat", typeof(float[]));

                m_AcquisitionPoints = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_AcquisitionPoints", typeof(int));

                m_ChunkIndex = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_ChunkIndex", typeof(int));

                m_ChunkCount = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_ChunkCount", typeof(int));
            }
            catch
            {
                // A failure in any of the five reads above nulls CompleteEventArgs, while the Data
                // arrays may already have been restored.
                m_CompleteEventArgs = null;
            }
            #endregion

            #region INewPowerVsTimeDataEventArgs2
            try
            {
                // Set to this before the group's reads, so the facet stays non-null only if every
                // read in this group succeeds.
                m_NewPowerVsTimeDataEventArgs2 = this;

                // Assigned null instead of being read, because GetObjectData never writes this
                // array.
                m_PvTData = null;

                m_PvTDataOffset = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_PvTDataOffset", typeof(int));

                m_MaxScanNumber = (long)info.GetValue("NewPowerVsTimeDataEventArgs+m_MaxScanNumber", typeof(long));

                m_MinScanNumber = (long)info.GetValue("NewPowerVsTimeDataEventArgs+m_MinScanNumber", typeof(long));

                m_NumberOfScanLines = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_NumberOfScanLines", typeof(int));

                m_ScanNumber = (long)info.GetValue("NewPowerVsTimeDataEventArgs+m_ScanNumber", typeof(long));

                m_NextScanNumber = (long)info.GetValue("NewPowerVsTimeDataEventArgs+m_NextScanNumber", typeof(long));

                m_ScanLength = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_ScanLength", typeof(int));

                m_ScanDuration = (double)info.GetValue("NewPowerVsTimeDataEventArgs+m_ScanDuration", typeof(double));

                // Also assigned null rather than read, matching its absence from GetObjectData.
                m_SliceTimes = null;

                m_SliceTimeOffset = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_SliceTimeOffset", typeof(int));

                m_ADCOverRange = (bool)info.GetValue("NewPowerVsTimeDataEventArgs+m_ADCOverRange", typeof(bool));
            }
            catch
            {
                // Any failure in the group lands here, including one on the final ADCOverRange
                // read.
                m_NewPowerVsTimeDataEventArgs2 = null;
            }
            #endregion

            #region INewPowerVsTimeDataEventArgs3
            try
            {
                m_NewPowerVsTimeDataEventArgs3 = this;

                // Reset to null like the other unserialized arrays. Only its offset is read back.
                m_ScanDurations = null;

                m_ScanDurationsOffset = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_ScanDurationsOffset", typeof(int));
            }
            catch
            {
                m_NewPowerVsTimeDataEventArgs3 = null;
            }
            #endregion

            #region INewPowerVsTimeDataEventArgs4
            try
            {
                // This block holds only the self-assignment, so it cannot throw, and
                // NewPowerVsTimeDataEventArgs4 is always non-null after deserialization.
                m_NewPowerVsTimeDataEventArgs4 = this;
            }
            catch
            {
                m_NewPowerVsTimeDataEventArgs4 = null;
            }
            #endregion

            #region INewPowerVsTimeDataEventArgs5
            try
            {
                m_NewPowerVsTimeDataEventArgs5 = this;

                // Read on its own in the INewPowerVsTimeDataEventArgs5 group, so a missing key
                // nulls only that facet.
                m_IsAuxiliaryData = (bool)info.GetValue("NewPowerVsTimeDataEventArgs+m_IsAuxiliaryData", typeof(bool));
            }
            catch
            {
                m_NewPowerVsTimeDataEventArgs5 = null;
            }
            #endregion

            #region INewPowerVsTimeDataEventArgs6
            try
            {
                m_NewPowerVsTimeDataEventArgs6 = this;

                // Read on its own in the INewPowerVsTimeDataEventArgs6 group.
                m_PvTPreTriggerBin = (int)info.GetValue("NewPowerVsTimeDataEventArgs+m_PvTPreTriggerBin", typeof(int));
            }
            catch
            {
                m_NewPowerVsTimeDataEventArgs6 = null;
            }
            #endregion

            #region INewPowerVsTimeDataEventArgs7
            try
            {
                m_NewPowerVsTimeDataEventArgs7 = this;

                // Read on its own in the INewPowerVsTimeDataEventArgs7 group, after all the other
                // groups.
                m_ScanDurationPostFirstSlice = (double)info.GetValue("NewPowerVsTimeDataEventArgs+m_ScanDurationPostFirstSlice", typeof(double));
            }
            catch
            {
                m_NewPowerVsTimeDataEventArgs7 = null;
            }
            #endregion

        }
        #endregion

        #region ISerializable Members

        /// <summary>ISerializable member.</summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base values are written first, matching the deserializing constructor, which
            // passes info and context to the base constructor before reading its own keys.
            base.GetObjectData(info, context);

            // The keys below follow the same group order as the constructor reads. Each one must
            // stay identical to the string used there.
            info.AddValue("NewPowerVsTimeDataEventArgs+m_StreamingMarkBit1Fired", m_StreamingMarkBit1Fired);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_StreamingMarkBit2Fired", m_StreamingMarkBit2Fired);

            // Both data arrays are written directly. They are the only arrays this method
            // serializes.
            info.AddValue("NewPowerVsTimeDataEventArgs+m_Data", m_Data);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_DataFloat", m_DataFloat);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_ChunkIndex", m_ChunkIndex);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_ChunkCount", m_ChunkCount);

            // Only the offset is written. m_PvTData itself is left out, so the array is lost on a
            // round trip.
            info.AddValue("NewPowerVsTimeDataEventArgs+m_PvTDataOffset", m_PvTDataOffset);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_MaxScanNumber", m_MaxScanNumber);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_MinScanNumber", m_MinScanNumber);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_NumberOfScanLines", m_NumberOfScanLines);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_ScanNumber", m_ScanNumber);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_NextScanNumber", m_NextScanNumber);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_ScanLength", m_ScanLength);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_ScanDuration", m_ScanDuration);

            // Written without m_SliceTimes, which the constructor resets to null.
            info.AddValue("NewPowerVsTimeDataEventArgs+m_SliceTimeOffset", m_SliceTimeOffset);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_ADCOverRange", m_ADCOverRange);

            // Written without m_ScanDurations, which the constructor resets to null.
            info.AddValue("NewPowerVsTimeDataEventArgs+m_ScanDurationsOffset", m_ScanDurationsOffset);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_IsAuxiliaryData", m_IsAuxiliaryData);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_PvTPreTriggerBin", m_PvTPreTriggerBin);

            info.AddValue("NewPowerVsTimeDataEventArgs+m_ScanDurationPostFirstSlice", m_ScanDurationPostFirstSlice);

            return;
        }
        #endregion
    }
    #endregion

    #region PelraRel.SAPhysics.RealTimeSA.NewRealTimePowerVsTimeDataEventArgs.cs
    /// <summary>
    /// Real-time counterpart of NewPowerVsTimeDataEventArgs, built on the same self-referencing
    /// facet pattern. It has no scan numbers, slice times, scan durations or pre-trigger bin, and
    /// it adds a power trace detector mode. Its serialization keys start with
    /// NewRealTimePowerVsTimeDataEventArgs, so they differ from those of the other class.
    /// </summary>
    [System.Serializable]
    public class NewRealTimePowerVsTimeDataEventArgs : PelraRel.Physics.PhysicsResultEventArgs, INewRealTimePowerVsTimeDataEventArgs5, ISerializable
    {
        /// <summary>
        /// Each facet field holds this, or null after a deserialization in which that facet's group
        /// failed to read.
        /// </summary>
        IMarkBitEventArgs m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs;
        ICompleteEventArgs m_CompleteEventArgs;
        INewRealTimePowerVsTimeDataEventArgs2 m_NewRealTimePowerVsTimeDataEventArgs2;
        INewRealTimePowerVsTimeDataEventArgs3 m_NewRealTimePowerVsTimeDataEventArgs3;
        INewRealTimePowerVsTimeDataEventArgs4 m_NewRealTimePowerVsTimeDataEventArgs4;
        INewRealTimePowerVsTimeDataEventArgs5 m_NewRealTimePowerVsTimeDataEventArgs5;

        /// <summary>IMarkBitEventArgs implementation.</summary>
        public IMarkBitEventArgs Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs { get { return m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs; } }

        /// <summary>ICompleteEventArgs implementation.</summary>
        public ICompleteEventArgs CompleteEventArgs { get { return m_CompleteEventArgs; } }

        /// <summary>INewRealTimePowerVsTimeDataEventArgs2 implementation.</summary>
        public INewRealTimePowerVsTimeDataEventArgs2 NewRealTimePowerVsTimeDataEventArgs2 { get { return m_NewRealTimePowerVsTimeDataEventArgs2; } }

        /// <summary>INewRealTimePowerVsTimeDataEventArgs3 implementation.</summary>
        public INewRealTimePowerVsTimeDataEventArgs3 NewRealTimePowerVsTimeDataEventArgs3 { get { return m_NewRealTimePowerVsTimeDataEventArgs3; } }

        /// <summary>INewRealTimePowerVsTimeDataEventArgs4 implementation.</summary>
        public INewRealTimePowerVsTimeDataEventArgs4 NewRealTimePowerVsTimeDataEventArgs4 { get { return m_NewRealTimePowerVsTimeDataEventArgs4; } }

        /// <summary>INewRealTimePowerVsTimeDataEventArgs5 implementation.</summary>
        public INewRealTimePowerVsTimeDataEventArgs5 NewRealTimePowerVsTimeDataEventArgs5 { get { return m_NewRealTimePowerVsTimeDataEventArgs5; } }

        #region IMarkBitEventArgs
        /// <summary>
        /// Both flags are serialized and read back together in the first group of the deserializing
        /// constructor.
        /// </summary>
        bool m_StreamingMarkBit1Fired;

        /// <summary>IMarkBitEventArgs.StreamingMarkBit1Fired implementation.</summary>
        public bool StreamingMarkBit1Fired
        {
            get { return m_StreamingMarkBit1Fired; }
        }

        /// <summary>
        /// Sets the m_StreamingMarkBit1Fired backing field.
        /// </summary>
        public void setStreamingMarkBit1Fired(bool arg)
        {
            m_StreamingMarkBit1Fired = arg;
        }

        bool m_StreamingMarkBit2Fired;

        /// <summary>IMarkBitEventArgs.StreamingMarkBit2Fired implementation.</summary>
        public bool StreamingMarkBit2Fired
        {
            get { return m_StreamingMarkBit2Fired; }
        }

        /// <summary>
        /// Sets the m_StreamingMarkBit2Fired backing field.
        /// </summary>
        public void setStreamingMarkBit2Fired(bool arg)
        {
            m_StreamingMarkBit2Fired = arg;
        }
        #endregion

        #region ICompleteEventArgs
        /// <summary>
        /// setData keeps the caller's array reference without copying it. The array is serialized.
        /// </summary>
        double[] m_Data;

        /// <summary>ICompleteEventArgs.Data implementation.</summary>
        public double[] Data
        {
            get { return m_Data; }
        }

        /// <summary>
        /// Sets the m_Data backing field.
        /// </summary>
        public void setData(double[] arg)
        {
            m_Data = arg;
        }

        /// <summary>
        /// Serialized under its own key alongside m_Data.
        /// </summary>
        float[] m_DataFloat;

        /// <summary>ICompleteEventArgs.DataFloat implementation.</summary>
        public float[] DataFloat
        {
            get { return m_DataFloat; }
        }

        /// <summary>
        /// Sets the m_DataFloat backing field.
        /// </summary>
        public void setDataFloat(float[] arg)
        {
            m_DataFloat = arg;
        }

        /// <summary>
        /// There is no set method. Only the deserializing constructor assigns it, so an instance
        /// made with the parameterless constructor reports 0.
        /// </summary>
        int m_AcquisitionPoints;

        /// <summary>ICompleteEventArgs.AcquisitionPoints implementation.</summary>
        public int AcquisitionPoints
        {
            get { return m_AcquisitionPoints; }
        }

        /// <summary>
        /// Written and read together with m_ChunkCount in the ICompleteEventArgs group.
        /// </summary>
        int m_ChunkIndex;

        /// <summary>ICompleteEventArgs.ChunkIndex implementation.</summary>
        public int ChunkIndex
        {
            get { return m_ChunkIndex; }
        }

        /// <summary>
        /// Sets the m_ChunkIndex backing field.
        /// </summary>
        public void setChunkIndex(int arg)
        {
            m_ChunkIndex = arg;
        }

        int m_ChunkCount;

        /// <summary>ICompleteEventArgs.ChunkCount implementation.</summary>
        public int ChunkCount
        {
            get { return m_ChunkCount; }
        }

        /// <summary>
        /// Sets the m_ChunkCount backing field.
        /// </summary>
        public void setChunkCount(int arg)
        {
            m_ChunkCount = arg;
        }
        #endregion

        #region INewRealTimePowerVsTimeDataEventArgs2
        /// <summary>
        /// Not written by GetObjectData and reset to null on deserialization, while m_PvTDataOffset
        /// keeps its serialized value.
        /// </summary>
        double[] m_PvTData;

        /// <summary>INewRealTimePowerVsTimeDataEventArgs2.PvTData implementation.</summary>
        public double[] PvTData
        {
            get { return m_PvTData; }
        }

        /// <summary>
        /// Sets the m_PvTData backing field.
        /// </summary>
        public void setPvTData(double[] arg)
        {
            m_PvTData = arg;
        }

        int m_PvTDataOffset;

        /// <summary>INewRealTimePowerVsTimeDataEventArgs2.PvTDataOffset implementation.</summary>
        public int PvTDataOffset
        {
            get { return m_PvTDataOffset; }
        }

        /// <summary>
        /// Sets the m_PvTDataOffset backing field.
        /// </summary>
        public void setPvTDataOffset(int arg)
        {
            m_PvTDataOffset = arg;
        }

        /// <summary>
        /// In this class ScanLength and ScanDuration sit in the
        /// INewRealTimePowerVsTimeDataEventArgs2 group, together with the detector mode.
        /// </summary>
        int m_ScanLength;

        /// <summary>INewRealTimePowerVsTimeDataEventArgs2.ScanLength implementation.</summary>
        public int ScanLength
        {
            get { return m_ScanLength; }
        }

        /// <summary>
        /// Sets the m_ScanLength backing field.
        /// </summary>
        public void setScanLength(int arg)
        {
            m_ScanLength = arg;
        }

        double m_ScanDuration;

        /// <summary>INewRealTimePowerVsTimeDataEventArgs2.ScanDuration implementation.</summary>
        public double ScanDuration
        {
            get { return m_ScanDuration; }
        }

        /// <summary>
        /// Sets the m_ScanDuration backing field.
        /// </summary>
        public void setScanDuration(double arg)
        {
            m_ScanDuration = arg;
        }

        /// <summary>
        /// Restored in the same group as m_PowerTraceDetectorMode. Because it is read before the
        /// mode, it keeps its value even if reading the mode fails.
        /// </summary>
        bool m_ADCOverRange;

        /// <summary>INewRealTimePowerVsTimeDataEventArgs2.ADCOverRange implementation.</summary>
        public bool ADCOverRange
        {
            get { return m_ADCOverRange; }
        }

        /// <summary>
        /// Sets the m_ADCOverRange backing field.
        /// </summary>
        public void setADCOverRange(bool arg)
        {
            m_ADCOverRange = arg;
        }

        /// <summary>
        /// The last value read in the INewRealTimePowerVsTimeDataEventArgs2 group. It is serialized
        /// and cast back as PelraRel.Physics.DetectorMode, so a stream without this key leaves
        /// NewRealTimePowerVsTimeDataEventArgs2 null.
        /// </summary>
        PelraRel.Physics.DetectorMode m_PowerTraceDetectorMode;

        /// <summary>INewRealTimePowerVsTimeDataEventArgs2.PowerTraceDetectorMode implementation.</summary>
        public PelraRel.Physics.DetectorMode PowerTraceDetectorMode
        {
            get { return m_PowerTraceDetectorMode; }
        }

        /// <summary>
        /// Sets the m_PowerTraceDetectorMode backing field.
        /// </summary>
        public void setPowerTraceDetectorMode(PelraRel.Physics.DetectorMode arg)
        {
            m_PowerTraceDetectorMode = arg;
        }
        #endregion

        #region INewRealTimePowerVsTimeDataEventArgs4
        /// <summary>
        /// The only field of the INewRealTimePowerVsTimeDataEventArgs4 group.
        /// INewRealTimePowerVsTimeDataEventArgs3 has no fields in this class.
        /// </summary>
        bool m_IsAuxiliaryData;

        /// <summary>INewRealTimePowerVsTimeDataEventArgs4.IsAuxiliaryData implementation.</summary>
        public bool IsAuxiliaryData
        {
            get { return m_IsAuxiliaryData; }
        }

        /// <summary>
        /// Sets the m_IsAuxiliaryData backing field.
        /// </summary>
        public void setIsAuxiliaryData(bool arg)
        {
            m_IsAuxiliaryData = arg;
        }
        #endregion

        #region INewRealTimePowerVsTimeDataEventArgs5
        /// <summary>
        /// The only field of the INewRealTimePowerVsTimeDataEventArgs5 group, read last during
        /// deserialization.
        /// </summary>
        double m_ScanDurationPostFirstSlice;

        /// <summary>INewRealTimePowerVsTimeDataEventArgs5.ScanDurationPostFirstSlice implementation.</summary>
        public double ScanDurationPostFirstSlice
        {
            get { return m_ScanDurationPostFirstSlice; }
        }

        /// <summary>
        /// Sets the m_ScanDurationPostFirstSlice backing field.
        /// </summary>
        public void setScanDurationPostFirstSlice(double arg)
        {
            m_ScanDurationPostFirstSlice = arg;
        }
        #endregion


        #region constructors
        /// <summary>Initializes the object.</summary>
        public NewRealTimePowerVsTimeDataEventArgs()
        {


            // All facets point at this instance. Value fields stay at their defaults until the
            // set* methods are called.
            m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs = this;

            m_CompleteEventArgs = this;

            m_NewRealTimePowerVsTimeDataEventArgs2 = this;

            m_NewRealTimePowerVsTimeDataEventArgs3 = this;

            m_NewRealTimePowerVsTimeDataEventArgs4 = this;

            m_NewRealTimePowerVsTimeDataEventArgs5 = this;
        }

        /// <summary>Initializes the object from serialized data.</summary>
        public NewRealTimePowerVsTimeDataEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {


            #region IMarkBitEventArgs
            // Same group-by-group pattern as the other class. Each group has its own try block, so
            // a failure in one group leaves the later groups unaffected.
            try
            {
                m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs = this;

                // The key prefix here is NewRealTimePowerVsTimeDataEventArgs and must match the
                // prefix GetObjectData uses.
                m_StreamingMarkBit1Fired = (bool)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_StreamingMarkBit1Fired", typeof(bool));

                m_StreamingMarkBit2Fired = (bool)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_StreamingMarkBit2Fired", typeof(bool));
            }
            catch
            {
                // Any exception nulls the mark-bit facet, but a flag read before the failure keeps
                // its value.
                m_Keysight_SAPhysics_RealTimeSA_MarkBitEventArgs = null;
            }
            #endregion

            #region ICompleteEventArgs
            try
            {
                // Restores m_AcquisitionPoints, which has no other assignment in this class.
                m_CompleteEventArgs = this;

                m_Data = (double[])info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_Data", typeof(double[]));

                m_DataFloat = (float[])info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_DataFloat", typeof(float[]));

                m_AcquisitionPoints = (int)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_AcquisitionPoints", typeof(int));

                m_ChunkIndex = (int)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_ChunkIndex", typeof(int));

                m_ChunkCount = (int)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_ChunkCount", typeof(int));
            }
            catch
            {
                // If any of the five reads fails, CompleteEventArgs is null, though earlier fields
                // may already be restored.
                m_CompleteEventArgs = null;
            }
            #endregion

            #region INewRealTimePowerVsTimeDataEventArgs2
            try
            {
                m_NewRealTimePowerVsTimeDataEventArgs2 = this;

                // Assigned null rather than read, because the array is never written.
                m_PvTData = null;

                m_PvTDataOffset = (int)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_PvTDataOffset", typeof(int));

                m_ScanLength = (int)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_ScanLength", typeof(int));

                m_ScanDuration = (double)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_ScanDuration", typeof(double));

                m_ADCOverRange = (bool)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_ADCOverRange", typeof(bool));

                // The value is cast back to DetectorMode, so this key must hold that type in the
                // stream.
                m_PowerTraceDetectorMode = (PelraRel.Physics.DetectorMode)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_PowerTraceDetectorMode", typeof(PelraRel.Physics.DetectorMode));
            }
            catch
            {
                // Catches failures on any of the five reads above, leaving those already completed
                // in place.
                m_NewRealTimePowerVsTimeDataEventArgs2 = null;
            }
            #endregion

            #region INewRealTimePowerVsTimeDataEventArgs3
            try
            {
                // This block holds only the self-assignment, so
                // NewRealTimePowerVsTimeDataEventArgs3 is always non-null after deserialization.
                m_NewRealTimePowerVsTimeDataEventArgs3 = this;
            }
            catch
            {
                m_NewRealTimePowerVsTimeDataEventArgs3 = null;
            }
            #endregion

            #region INewRealTimePowerVsTimeDataEventArgs4
            try
            {
                m_NewRealTimePowerVsTimeDataEventArgs4 = this;

                // Read on its own in the INewRealTimePowerVsTimeDataEventArgs4 group.
                m_IsAuxiliaryData = (bool)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_IsAuxiliaryData", typeof(bool));
            }
            catch
            {
                m_NewRealTimePowerVsTimeDataEventArgs4 = null;
            }
            #endregion

            #region INewRealTimePowerVsTimeDataEventArgs5
            try
            {
                m_NewRealTimePowerVsTimeDataEventArgs5 = this;

                // Read on its own in the INewRealTimePowerVsTimeDataEventArgs5 group.
                m_ScanDurationPostFirstSlice = (double)info.GetValue("NewRealTimePowerVsTimeDataEventArgs+m_ScanDurationPostFirstSlice", typeof(double));
            }
            catch
            {
                m_NewRealTimePowerVsTimeDataEventArgs5 = null;
            }
            #endregion

        }
        #endregion

        #region ISerializable Members

        /// <summary>ISerializable member.</summary>
        public new void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first, mirroring the base(info, context) call in the
            // deserializing constructor.
            base.GetObjectData(info, context);

            // The keys follow the constructor's group order and must stay in step with the strings
            // used there.
            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_StreamingMarkBit1Fired", m_StreamingMarkBit1Fired);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_StreamingMarkBit2Fired", m_StreamingMarkBit2Fired);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_Data", m_Data);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_DataFloat", m_DataFloat);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_ChunkIndex", m_ChunkIndex);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_ChunkCount", m_ChunkCount);

            // Only the offset is written. m_PvTData is left out and comes back as null.
            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_PvTDataOffset", m_PvTDataOffset);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_ScanLength", m_ScanLength);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_ScanDuration", m_ScanDuration);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_ADCOverRange", m_ADCOverRange);

            // The detector mode is written as its DetectorMode value, and the constructor casts it
            // back to that type.
            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_PowerTraceDetectorMode", m_PowerTraceDetectorMode);

            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_IsAuxiliaryData", m_IsAuxiliaryData);

            // The last key written, matching the last group the constructor reads.
            info.AddValue("NewRealTimePowerVsTimeDataEventArgs+m_ScanDurationPostFirstSlice", m_ScanDurationPostFirstSlice);

            return;
        }
        #endregion
    }
    #endregion
}
