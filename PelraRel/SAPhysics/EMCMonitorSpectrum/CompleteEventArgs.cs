/*
 * Holds the results and actual settings of one acquisition in a serializable object. Each value is
 * stored through a setter method and read through a get-only property; ServerPort is the one value
 * with an ordinary property setter. The class implements a long chain of versioned interfaces, and
 * for most of them it exposes a "view" property that returns the instance itself. The
 * deserializing constructor reads the stream in separate groups, each in its own try block. When a
 * group cannot be read, that group's view is set to null, so a consumer can test a view for null
 * to learn whether that group came through. GetObjectData writes every value under the same
 * "CompleteEventArgs+" keys that the deserializing constructor reads, after the base class has
 * written its own state.
 */
using System;
using System.Runtime.Serialization;
using PelraRel.Physics;
using PelraRel.SAPhysics.IQPairs;

namespace PelraRel.SAPhysics.EMCMonitorSpectrum
{
    /// <summary>
    /// Holds the results and the actual settings of a completed acquisition.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs : PhysicsResultEventArgs, ICompleteEventArgs6, ICompleteEventArgs5, ICompleteEventArgs4, ICompleteEventArgs3, ICompleteEventArgs2, ICompleteEventArgs, IQPairs.ICompleteEventArgs9, IQPairs.ICompleteEventArgs8, IQPairs.ICompleteEventArgs7, IQPairs.ICompleteEventArgs6, IQPairs.ICompleteEventArgs5, IQPairs.ICompleteEventArgs4, IQPairs.ICompleteEventArgs3, IQPairs.ICompleteEventArgs2, IQPairs.ICompleteEventArgs1, IQPairs.ICompleteEventArgs, IQPairs.ICompleteEventArgs10, IQPairs.ICompleteEventArgs11, IQPairs.ICompleteEventArgs16, IQPairs.ICompleteEventArgs15, IQPairs.ICompleteEventArgs14, IQPairs.ICompleteEventArgs13, IQPairs.ICompleteEventArgs12, IQPairs.ICompleteEventArgs17, IQPairs.ICompleteEventArgs18, IQPairs.IRemoteEventArgs1, ISerializable
    {
        #region Interface implementation

        // Explicit implementation for interface member.
        PelraRel.Physics.IVersion IQPairs.ICompleteEventArgs.Version
        {
            // Routes this interface's Version member to the Version kept by the base class.
            // Because the member is explicit, it is reached only through a reference typed as the
            // IQPairs ICompleteEventArgs interface, not through the class.
            get { return base.Version; }
        }

        #endregion

        /// <summary>
        /// View for the IQPairs ICompleteEventArgs interface. Both constructors set it to this.
        /// After deserialization it is null if any of the Data, AcquisitionPoints, ChunkIndex or
        /// ChunkCount reads failed.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;
        /// <summary>
        /// Returns the view as stored, so on a deserialized instance callers should check it for
        /// null before relying on Data or the chunk values.
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs Agilent_SAPhysics_IQPairs_CompleteEventArgs
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;
            }
        }
        /// <summary>
        /// View for IQPairs IRemoteEventArgs1. It is null after deserialization only when the
        /// server port key could not be read; in that case ServerPort is also put back to -1.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;
        /// <summary>
        /// Exposes the remote view; a null result means the stream carried no server port.
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 Keysight_SAPhysics_IQPairs_RemoteEventArgs1
        {
            get
            {
                return m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;
            }
        }
        /// <summary>
        /// View guarding the largest group: acquisition time, IF and prefilter bandwidths, sample
        /// interval, format, predict flag, real/inverted flags, ADC over range and trigger
        /// interpolator time. It is null if any of those reads failed.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 Agilent_SAPhysics_IQPairs_CompleteEventArgs1
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;
            }
        }
        /// <summary>
        /// View for the single-precision data. It is null when the DataFloat key could not be read
        /// in its own group, and DataFloat is then null as well.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 Agilent_SAPhysics_IQPairs_CompleteEventArgs2
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;
            }
        }
        /// <summary>
        /// View for AuxTriggerDelay. It is nulled, with the delay reset to 0.0, when that key is
        /// missing from the stream.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 Agilent_SAPhysics_IQPairs_CompleteEventArgs3
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;
            }
        }
        /// <summary>
        /// View for the IF type and the two bypass flags. On a failed read it is nulled and all
        /// three values go back to the default constructor's values.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 Agilent_SAPhysics_IQPairs_CompleteEventArgs4
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;
            }
        }
        /// <summary>
        /// View for InputClippingLevel. It is nulled, and the level reset to -999.0, when the key
        /// is missing.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 Agilent_SAPhysics_IQPairs_CompleteEventArgs5
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;
            }
        }
        /// <summary>
        /// View for ExternalSwitchBoxUsed. It is nulled, and the flag reset to false, when the key
        /// cannot be read.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 Agilent_SAPhysics_IQPairs_CompleteEventArgs6
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;
            }
        }
        /// <summary>
        /// View for the external amplitude correction flag and the IF flatness flag. Both flags
        /// return to false if either read fails.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 Agilent_SAPhysics_IQPairs_CompleteEventArgs7
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;
            }
        }
        /// <summary>
        /// View for DBFS and SyncTriggerTime. On failure both are reset, to double.MinValue and
        /// 0.0.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 Agilent_SAPhysics_IQPairs_CompleteEventArgs8
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;
            }
        }
        /// <summary>
        /// View for RFPreselIOBInput. It is nulled, and the input reset to 0, when the key is
        /// missing.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 Agilent_SAPhysics_IQPairs_CompleteEventArgs9
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;
            }
        }
        /// <summary>
        /// View for RFPreselInputOverload. It is nulled, and the flag reset to false, on a failed
        /// read.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 Agilent_SAPhysics_IQPairs_CompleteEventArgs10
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;
            }
        }
        /// <summary>
        /// View for IsDualAcquisition. It is nulled, and the flag reset to false, on a failed read.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 Agilent_SAPhysics_IQPairs_CompleteEventArgs11
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;
            }
        }
        /// <summary>
        /// View for MinNumberOfFFTs. It is nulled, and the count reset to 1, on a failed read.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 Agilent_SAPhysics_IQPairs_CompleteEventArgs12
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;
            }
        }
        /// <summary>
        /// View for ActualMaxCaptureSamples. It is nulled, and the value reset to 0, on a failed
        /// read.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 Agilent_SAPhysics_IQPairs_CompleteEventArgs14
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;
            }
        }
        /// <summary>
        /// View for the two spur-free bandwidths. On failure only this view is nulled; neither
        /// bandwidth is reassigned.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 Agilent_SAPhysics_IQPairs_CompleteEventArgs15
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;
            }
        }
        /// <summary>
        /// View for ActualMixerState. On failure only the view is nulled; the state keeps its
        /// current value.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 Agilent_SAPhysics_IQPairs_CompleteEventArgs16
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;
            }
        }
        /// <summary>
        /// View with no stream value behind it. The deserializing constructor only assigns this to
        /// it, so it is this after either constructor.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 Agilent_SAPhysics_IQPairs_CompleteEventArgs18
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;
            }
        }
        /// <summary>
        /// View for this namespace's own ICompleteEventArgs. It is assigned this in both
        /// constructors and has no read tied to it.
        /// </summary>
        private ICompleteEventArgs m_CompleteEventArgs01;
        public ICompleteEventArgs CompleteEventArgs01
        {
            get
            {
                return m_CompleteEventArgs01;
            }
        }
        /// <summary>
        /// View for this namespace's ICompleteEventArgs2. It is assigned this in both constructors
        /// with no dependent read.
        /// </summary>
        private ICompleteEventArgs2 m_CompleteEventArgs2;
        public ICompleteEventArgs2 CompleteEventArgs2
        {
            get
            {
                return m_CompleteEventArgs2;
            }
        }
        /// <summary>
        /// View for this namespace's ICompleteEventArgs3. It is assigned this in both constructors
        /// with no dependent read.
        /// </summary>
        private ICompleteEventArgs3 m_CompleteEventArgs3;
        public ICompleteEventArgs3 CompleteEventArgs3
        {
            get
            {
                return m_CompleteEventArgs3;
            }
        }
        /// <summary>
        /// View for TQTTimeStepSize. It is nulled, and the step reset to 0.0, when the key is
        /// missing.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 Agilent_SAPhysics_IQPairs_CompleteEventArgs13
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;
            }
        }
        /// <summary>
        /// View for this namespace's ICompleteEventArgs4. It is always this after construction,
        /// because nothing is read in its block.
        /// </summary>
        private ICompleteEventArgs4 m_CompleteEventArgs4;
        public ICompleteEventArgs4 CompleteEventArgs4
        {
            get
            {
                return m_CompleteEventArgs4;
            }
        }
        /// <summary>
        /// View for ActualAcquisitionPoints64. On a failed read only the view is nulled, and the
        /// value keeps what it held before.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 Agilent_SAPhysics_IQPairs_CompleteEventArgs17
        {
            get
            {
                return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;
            }
        }
        /// <summary>
        /// View for this namespace's ICompleteEventArgs5. It is always this after either
        /// constructor.
        /// </summary>
        private ICompleteEventArgs5 m_CompleteEventArgs5;
        public ICompleteEventArgs5 CompleteEventArgs5
        {
            get
            {
                return m_CompleteEventArgs5;
            }
        }
        /// <summary>
        /// View for this namespace's ICompleteEventArgs6. It is always this after either
        /// constructor.
        /// </summary>
        private ICompleteEventArgs6 m_CompleteEventArgs6;
        public ICompleteEventArgs6 CompleteEventArgs6
        {
            get
            {
                return m_CompleteEventArgs6;
            }
        }

        #region ICompleteEventArgs Members

        /// <summary>
        /// Null on a fresh instance until setData is called. After deserialization it holds
        /// whatever array the stream carried.
        /// </summary>
        private double[] m_Data;
        /// <summary>
        /// The raw data of the spectrum results.
        /// </summary>
        public double[] Data
        {
            // Returns the stored array itself, so changes a caller makes to its elements are
            // visible to every other holder of this object.
            get { return m_Data; }
        }

        /// <summary>
        /// The raw data of the spectrum results.
        /// </summary>
        public void setData(double[] arg)
        {
            // Stores the caller's array reference as given; no length check ties it to
            // AcquisitionPoints.
            m_Data = arg;
        }

        /// <summary>
        /// Explicitly null after the default constructor. It stays null unless setDataFloat is
        /// called or the stream supplies it.
        /// </summary>
        private float[] m_DataFloat;
        /// <summary>
        /// The raw data of the spectrum results in single precision format.
        /// </summary>
        public float[] DataFloat
        {
            // Like Data, this hands out the stored array reference rather than a copy.
            get { return m_DataFloat; }
        }

        /// <summary>
        /// The raw data of the spectrum results in single precision format.
        /// </summary>
        public void setDataFloat(float[] arg)
        {
            // Keeps the reference; nothing here keeps DataFloat consistent with Data, so callers
            // set whichever form they fill.
            m_DataFloat = arg;
        }

        /// <summary>
        /// A 32-bit point count, kept separate from ActualAcquisitionPoints64; neither setter
        /// updates the other.
        /// </summary>
        private int m_AcquisitionPoints;
        /// <summary>
        /// The number of points acquired for this capture.
        /// </summary>
        public int AcquisitionPoints
        {
            get { return m_AcquisitionPoints; }
        }

        /// <summary>
        /// The number of points acquired for this capture.
        /// </summary>
        public void setAcquisitionPoints(int arg)
        {
            // Stored as given, with no check against the length of Data or DataFloat.
            m_AcquisitionPoints = arg;
        }

        /// <summary>
        /// Stored as given; nothing here keeps ChunkIndex below ChunkCount, so the producer must
        /// set both consistently.
        /// </summary>
        private int m_ChunkIndex;
        /// <summary>
        /// When fetching long sweeps, the current chunk of data.
        /// </summary>
        public int ChunkIndex
        {
            get { return m_ChunkIndex; }
        }

        /// <summary>
        /// When fetching long sweeps, the current chunk of data.
        /// </summary>
        public void setChunkIndex(int arg)
        {
            // Callers that split a long sweep into chunks set this together with setChunkCount for
            // each event they raise.
            m_ChunkIndex = arg;
        }

        /// <summary>
        /// Zero until set, because neither constructor assigns it.
        /// </summary>
        private int m_ChunkCount;
        /// <summary>
        /// When fetching long sweeps, the total number of data chunks.
        /// </summary>
        public int ChunkCount
        {
            get { return m_ChunkCount; }
        }

        /// <summary>
        /// When fetching long sweeps, the total number of data chunks.
        /// </summary>
        public void setChunkCount(int arg)
        {
            m_ChunkCount = arg;
        }

        #endregion

        #region IRemoteEventArgs Members

        /// <summary>
        /// Port of the remote server. Both constructors put -1 here unless the stream supplies a
        /// value.
        /// </summary>
        private int m_ServerPort;
        /// <summary>
        /// The server port; -1 when not set.
        /// </summary>
        public int ServerPort
        {
            get { return m_ServerPort; }
            // The only plain property setter in the class; every other value changes through its
            // set method.
            set { m_ServerPort = value; }
        }

        #endregion

        /// <summary>
        /// Reported acquisition time. No default is assigned, so it reads 0.0 until
        /// setActualAcqTime or deserialization sets it.
        /// </summary>
        private double m_ActualAcqTime;
        /// <summary>
        /// The time taken for a given acquisition.
        /// </summary>
        public double ActualAcqTime
        {
            get { return m_ActualAcqTime; }
        }

        /// <summary>
        /// The time taken for a given acquisition.
        /// </summary>
        public void setActualAcqTime(double arg)
        {
            m_ActualAcqTime = arg;
        }

        /// <summary>
        /// IF bandwidth actually used. It belongs to the same read group as ActualAcqTime.
        /// </summary>
        private double m_ActualIFBW;
        /// <summary>
        /// The IF bandwidth used.
        /// </summary>
        public double ActualIFBW
        {
            get { return m_ActualIFBW; }
        }

        /// <summary>
        /// The IF bandwidth used.
        /// </summary>
        public void setActualIFBW(double arg)
        {
            m_ActualIFBW = arg;
        }

        /// <summary>
        /// Prefilter bandwidth actually used. It is in the same group, which is not reset to
        /// defaults on failure.
        /// </summary>
        private double m_ActualPreFilterBW;
        /// <summary>
        /// The actual bandwidth of the prefilter.
        /// </summary>
        public double ActualPreFilterBW
        {
            get { return m_ActualPreFilterBW; }
        }

        /// <summary>
        /// The actual bandwidth of the prefilter.
        /// </summary>
        public void setActualPreFilterBW(double arg)
        {
            m_ActualPreFilterBW = arg;
        }

        /// <summary>
        /// Time between consecutive samples as actually used. It is read in the same group as the
        /// bandwidths.
        /// </summary>
        private double m_SampleInterval;
        /// <summary>
        /// The sample interval actually used, i.e. time between two consecutive samples.
        /// </summary>
        public double SampleInterval
        {
            get { return m_SampleInterval; }
        }

        /// <summary>
        /// The sample interval actually used, i.e. time between two consecutive samples.
        /// </summary>
        public void setSampleInterval(double arg)
        {
            m_SampleInterval = arg;
        }

        /// <summary>
        /// Enum telling how Data is laid out. It is stored boxed under its key and cast back on
        /// read.
        /// </summary>
        private DataFormat m_DataFormat;
        /// <summary>
        /// The format of the data.
        /// </summary>
        public DataFormat DataFormat
        {
            get { return m_DataFormat; }
        }

        /// <summary>
        /// The format of the data.
        /// </summary>
        public void setDataFormat(DataFormat arg)
        {
            m_DataFormat = arg;
        }

        /// <summary>
        /// Backs both PredictSettings and PreviewSettings.
        /// </summary>
        private bool m_PredictSettings;
        /// <summary>
        /// True if the parameters are valid but no acquisition has actually been done.
        /// </summary>
        public bool PredictSettings
        {
            get { return m_PredictSettings; }
        }

        /// <summary>
        /// True if the parameters are valid but no acquisition has actually been done.
        /// </summary>
        public void setPredictSettings(bool arg)
        {
            m_PredictSettings = arg;
        }

        /// <summary>
        /// Has the same meaning as PredictSettings.
        /// </summary>
        public bool PreviewSettings
        {
            // Reads PredictSettings rather than the field, so the two properties can never
            // disagree.
            get
            { return PredictSettings; }
        }

        /// <summary>
        /// Flag read and written in the same group as the acquisition time; false until set.
        /// </summary>
        private bool m_RealNumbers;
        public bool RealNumbers
        {
            get { return m_RealNumbers; }
        }

        public void setRealNumbers(bool arg)
        {
            m_RealNumbers = arg;
        }

        /// <summary>
        /// Flag stored as given, in the same serialized group as RealNumbers.
        /// </summary>
        private bool m_InvertedSpectrum;
        public bool InvertedSpectrum
        {
            get { return m_InvertedSpectrum; }
        }

        public void setInvertedSpectrum(bool arg)
        {
            m_InvertedSpectrum = arg;
        }

        /// <summary>
        /// Flag stored as given, serialized with the bandwidth and time group.
        /// </summary>
        private bool m_ADCOverRange;
        public bool ADCOverRange
        {
            get { return m_ADCOverRange; }
        }

        public void setADCOverRange(bool arg)
        {
            m_ADCOverRange = arg;
        }

        /// <summary>
        /// Last value in the large group; if its key alone is missing, the earlier values in that
        /// group keep what was read.
        /// </summary>
        private double m_TriggerInterpolatorTime;
        public double TriggerInterpolatorTime
        {
            get { return m_TriggerInterpolatorTime; }
        }

        public void setTriggerInterpolatorTime(double arg)
        {
            m_TriggerInterpolatorTime = arg;
        }

        /// <summary>
        /// Defaults to 0.0 in the default constructor and again when its key is missing.
        /// </summary>
        private double m_AuxTriggerDelay;
        public double AuxTriggerDelay
        {
            get { return m_AuxTriggerDelay; }
        }

        public void setAuxTriggerDelay(double arg)
        {
            m_AuxTriggerDelay = arg;
        }

        /// <summary>
        /// Defaults to AutoIF on a fresh instance and again when any value of its group is missing.
        /// </summary>
        private PelraRel.Physics.IFTypes m_ActualIFType;
        /// <summary>
        /// The actual IF type used in the capture.
        /// </summary>
        public PelraRel.Physics.IFTypes ActualIFType
        {
            get { return m_ActualIFType; }
        }

        /// <summary>
        /// The actual IF type used in the capture.
        /// </summary>
        public void setActualIFType(PelraRel.Physics.IFTypes arg)
        {
            m_ActualIFType = arg;
        }

        /// <summary>
        /// Defaults to false; it is read together with ActualIFType and the attenuator bypass flag.
        /// </summary>
        private bool m_LowBandSwitchBypassUsed;
        public bool LowBandSwitchBypassUsed
        {
            get { return m_LowBandSwitchBypassUsed; }
        }

        public void SetLowBandSwitchBypassUsed(bool arg)
        {
            m_LowBandSwitchBypassUsed = arg;
        }

        /// <summary>
        /// Defaults to false; it shares the IF type group and its reset.
        /// </summary>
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
        /// Default -999.0, assigned both in the default constructor and when deserialization cannot
        /// read it.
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
        /// Defaults to false in both constructors when it is not supplied.
        /// </summary>
        private bool m_ExternalSwitchBoxUsed;
        public bool ExternalSwitchBoxUsed
        {
            get { return m_ExternalSwitchBoxUsed; }
        }

        public void SetExternalSwitchBoxUsed(bool arg)
        {
            m_ExternalSwitchBoxUsed = arg;
        }

        /// <summary>
        /// Defaults to false. It is read with IFFlatnessExtended, and both reset together.
        /// </summary>
        private bool m_ExternalAmpCorApplied;
        public bool ExternalAmpCorApplied
        {
            get { return m_ExternalAmpCorApplied; }
        }

        public void SetExternalAmpCorApplied(bool arg)
        {
            m_ExternalAmpCorApplied = arg;
        }

        /// <summary>
        /// Defaults to false. If only this key is missing, ExternalAmpCorApplied is still reset to
        /// false.
        /// </summary>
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
        /// Defaults to double.MinValue in both constructors when it is unset or unreadable.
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

        /// <summary>
        /// Defaults to 0.0. It is reset along with DBFS when either read fails.
        /// </summary>
        private double m_SyncTriggerTime;
        public double SyncTriggerTime
        {
            get { return m_SyncTriggerTime; }
        }

        public void SetSyncTriggerTime(double arg)
        {
            m_SyncTriggerTime = arg;
        }

        /// <summary>
        /// Defaults to 0 in both constructors when absent.
        /// </summary>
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
        /// Defaults to false in both constructors when absent.
        /// </summary>
        private bool m_RFPreselInputOverload;
        public bool RFPreselInputOverload
        {
            get { return m_RFPreselInputOverload; }
        }

        public void SetRFPreselInputOverload(bool arg)
        {
            m_RFPreselInputOverload = arg;
        }

        /// <summary>
        /// Defaults to false in both constructors when absent.
        /// </summary>
        private bool m_IsDualAcquisition;
        public bool IsDualAcquisition
        {
            get { return m_IsDualAcquisition; }
        }

        public void setIsDualAcquisition(bool arg)
        {
            m_IsDualAcquisition = arg;
        }

        /// <summary>
        /// Defaults to 1 rather than 0, in both constructors when absent.
        /// </summary>
        private int m_MinNumberOfFFTs;
        public int MinNumberOfFFTs
        {
            get { return m_MinNumberOfFFTs; }
        }

        public void setMinNumberOfFFTs(int arg)
        {
            m_MinNumberOfFFTs = arg;
        }

        /// <summary>
        /// Unsigned 64-bit count. It defaults to 0 and is read back with typeof(ulong), so the
        /// stored type must match.
        /// </summary>
        private ulong m_ActualMaxCaptureSamples;
        public ulong ActualMaxCaptureSamples
        {
            get { return m_ActualMaxCaptureSamples; }
        }

        public void setActualMaxCaptureSamples(ulong arg)
        {
            m_ActualMaxCaptureSamples = arg;
        }

        /// <summary>
        /// Never given a default by either constructor, so it reads 0.0 until set or deserialized.
        /// </summary>
        private double m_MaxSpurFreeBW;
        public double MaxSpurFreeBW
        {
            get { return m_MaxSpurFreeBW; }
        }

        public void setMaxSpurFreeBW(double arg)
        {
            m_MaxSpurFreeBW = arg;
        }

        /// <summary>
        /// Read right after MaxSpurFreeBW. If only this key is missing, MaxSpurFreeBW keeps the
        /// value already read.
        /// </summary>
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
        /// Not assigned by the default constructor, so it starts at 0.
        /// </summary>
        private int m_ActualMixerState;
        public int ActualMixerState
        {
            get { return m_ActualMixerState; }
        }

        public void setActualMixerState(int arg)
        {
            m_ActualMixerState = arg;
        }

        /// <summary>
        /// Defaults to 0.0 in both constructors when absent.
        /// </summary>
        private double m_TQTTimeStepSize;
        public double TQTTimeStepSize
        {
            get { return m_TQTTimeStepSize; }
        }

        public void setTQTTimeStepSize(double arg)
        {
            m_TQTTimeStepSize = arg;
        }

        /// <summary>
        /// Not assigned by the default constructor, so it starts at 0. On a failed read it keeps
        /// its current value.
        /// </summary>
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
        /// Builds a fresh result. The base state is built first, then every view is pointed at this
        /// object and each value that has a non-zero or explicit default is set.
        /// </summary>
        public CompleteEventArgs() : base()
        {
            // Views are interleaved with the defaults of their groups. After this constructor,
            // every view property returns this and none is null.
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
            m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
            // -1 is the port value both constructors use when no port is known.
            m_ServerPort = -1;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
            m_DataFloat = null;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
            m_AuxTriggerDelay = 0.0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
            // Same default that deserialization restores when the IF type group fails.
            m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
            m_LowBandSwitchBypassUsed = false;
            m_MechanicalAttenuatorBypassUsed = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
            // Matches the fallback used when the clipping level key is missing.
            m_InputClippingLevel = -999.0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
            m_ExternalSwitchBoxUsed = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
            m_ExternalAmpCorApplied = false;
            m_IFFlatnessExtended = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
            // Matches the fallback used when DBFS or SyncTriggerTime cannot be read.
            m_DBFS = double.MinValue;
            m_SyncTriggerTime = 0.0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
            m_RFPreselIOBInput = 0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
            m_RFPreselInputOverload = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
            m_IsDualAcquisition = false;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
            // The minimum FFT count starts at 1 here and in the deserialization fallback.
            m_MinNumberOfFFTs = 1;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
            m_ActualMaxCaptureSamples = 0;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
            m_CompleteEventArgs01 = this;
            m_CompleteEventArgs2 = this;
            m_CompleteEventArgs3 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
            m_TQTTimeStepSize = 0.0;
            m_CompleteEventArgs4 = this;
            m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
            m_CompleteEventArgs5 = this;
            m_CompleteEventArgs6 = this;
        }

        /// <summary>
        /// Rebuilds an instance from a stream. The base constructor restores the inherited state
        /// first. Each group below is then read in its own try block, so a missing key in one group
        /// does not stop the later groups from loading.
        /// </summary>
        public CompleteEventArgs(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            #region S:
            // First group: the data arrays, point count and chunk values.
            try
            {
                //ICompleteEventArgs
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
                // GetValue throws when a key is absent. The catch then nulls this group's view,
                // and the values read before the throw keep their values.
                m_Data = (double[]) info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
                // Wrapped on its own so a missing DataFloat key does not abort the first group.
                // The value is read again in its own group further down.
                try { m_DataFloat = (float[]) info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[])); } catch { }
                m_AcquisitionPoints = (int) info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
                m_ChunkIndex = (int) info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
                m_ChunkCount = (int) info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
            }
            catch
            {
                // For example, a stream that holds m_Data and m_AcquisitionPoints but no
                // m_ChunkIndex keeps both of those values, leaves the chunk values at 0, and nulls
                // this view.
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
            }
            try
            {
                //IRemoteEventArgs1
                m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
                // A stream without this key falls to the catch, which nulls the remote view and
                // puts the port back to -1.
                m_ServerPort = (int) info.GetValue("CompleteEventArgs+m_ServerPort", typeof(int));
            }
            catch
            {
                m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = null;
                m_ServerPort = -1;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
                // Unlike most later groups, the catch for this group reassigns no defaults; any
                // value read before the failing key stays set.
                m_ActualAcqTime = (double) info.GetValue("CompleteEventArgs+m_ActualAcqTime", typeof(double));
                m_ActualIFBW = (double) info.GetValue("CompleteEventArgs+m_ActualIFBW", typeof(double));
                m_ActualPreFilterBW = (double) info.GetValue("CompleteEventArgs+m_ActualPreFilterBW", typeof(double));
                m_SampleInterval = (double) info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(double));
                m_DataFormat = (DataFormat) info.GetValue("CompleteEventArgs+m_DataFormat", typeof(DataFormat));
                m_PredictSettings = (bool) info.GetValue("CompleteEventArgs+m_PredictSettings", typeof(bool));
                m_RealNumbers = (bool) info.GetValue("CompleteEventArgs+m_RealNumbers", typeof(bool));
                m_InvertedSpectrum = (bool) info.GetValue("CompleteEventArgs+m_InvertedSpectrum", typeof(bool));
                m_ADCOverRange = (bool) info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool));
                m_TriggerInterpolatorTime = (double) info.GetValue("CompleteEventArgs+m_TriggerInterpolatorTime", typeof(double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
                // Second read of the same key. Here, failure also forces DataFloat to null and
                // nulls its view.
                m_DataFloat = (float[]) info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
                m_DataFloat = null;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
                // Missing key gives AuxTriggerDelay 0.0 and a null view.
                m_AuxTriggerDelay = (double) info.GetValue("CompleteEventArgs+m_AuxTriggerDelay", typeof(double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
                m_AuxTriggerDelay = 0.0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
                // Three reads in one block. If any of them fails, all three are restored to the
                // default constructor's values.
                m_ActualIFType = (PelraRel.Physics.IFTypes) info.GetValue("CompleteEventArgs+m_ActualIFType", typeof(PelraRel.Physics.IFTypes));
                m_LowBandSwitchBypassUsed = (bool) info.GetValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
                m_MechanicalAttenuatorBypassUsed = (bool) info.GetValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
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
                // Missing key gives -999.0 and a null view.
                m_InputClippingLevel = (double) info.GetValue("CompleteEventArgs+m_InputClippingLevel", typeof(double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
                m_InputClippingLevel = -999.0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
                m_ExternalSwitchBoxUsed = (bool) info.GetValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
                m_ExternalSwitchBoxUsed = false;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
                // If this read succeeds but the flatness read fails, the catch still resets this
                // flag to false.
                m_ExternalAmpCorApplied = (bool) info.GetValue("CompleteEventArgs+m_ExternalAmpCorApplied", typeof(bool));
                m_IFFlatnessExtended = (bool) info.GetValue("CompleteEventArgs+m_IFFlatnessExtended", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
                m_ExternalAmpCorApplied = false;
                m_IFFlatnessExtended = false;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
                // If DBFS reads but SyncTriggerTime does not, the catch still puts DBFS back to
                // double.MinValue.
                m_DBFS = (double) info.GetValue("CompleteEventArgs+m_DBFS", typeof(double));
                m_SyncTriggerTime = (double) info.GetValue("CompleteEventArgs+m_SyncTriggerTime", typeof(double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
                m_DBFS = double.MinValue;
                m_SyncTriggerTime = 0.0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
                // Missing key gives 0 and a null view.
                m_RFPreselIOBInput = (int) info.GetValue("CompleteEventArgs+m_RFPreselIOBInput", typeof(int));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
                m_RFPreselIOBInput = 0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
                // Missing key gives false and a null view.
                m_RFPreselInputOverload = (bool) info.GetValue("CompleteEventArgs+m_RFPreselInputOverload", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
                m_RFPreselInputOverload = false;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
                // Missing key gives false and a null view.
                m_IsDualAcquisition = (bool) info.GetValue("CompleteEventArgs+m_IsDualAcquisition", typeof(bool));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
                m_IsDualAcquisition = false;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
                // Missing key gives 1 and a null view.
                m_MinNumberOfFFTs = (int) info.GetValue("CompleteEventArgs+m_MinNumberOfFFTs", typeof(int));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
                m_MinNumberOfFFTs = 1;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
                // Cast to ulong; a missing key gives 0 and a null view.
                m_ActualMaxCaptureSamples = (ulong) info.GetValue("CompleteEventArgs+m_ActualMaxCaptureSamples", typeof(ulong));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
                m_ActualMaxCaptureSamples = 0;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
                // If the second bandwidth key is missing, the first keeps the value just read, and
                // the second keeps 0.0.
                m_MaxSpurFreeBW = (double) info.GetValue("CompleteEventArgs+m_MaxSpurFreeBW", typeof(double));
                m_MaxDodgableSpurFreeBW = (double) info.GetValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
                // A missing key leaves the mixer state at 0 and only nulls its view.
                m_ActualMixerState = (int) info.GetValue("CompleteEventArgs+m_ActualMixerState", typeof(int));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
            }
            try
            {
                // No key is read for this view, so after deserialization it is this.
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = null;
            }
            try
            {
                // These self views have no stream data of their own and are set to this
                // unconditionally.
                m_CompleteEventArgs01 = this;
            }
            catch
            {
                m_CompleteEventArgs01 = null;
            }
            try
            {
                m_CompleteEventArgs2 = this;
            }
            catch
            {
                m_CompleteEventArgs2 = null;
            }
            try
            {
                m_CompleteEventArgs3 = this;
            }
            catch
            {
                m_CompleteEventArgs3 = null;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
                // Missing key gives 0.0 and a null view.
                m_TQTTimeStepSize = (double) info.GetValue("CompleteEventArgs+m_TQTTimeStepSize", typeof(double));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
                m_TQTTimeStepSize = 0.0;
            }
            try
            {
                m_CompleteEventArgs4 = this;
            }
            catch
            {
                m_CompleteEventArgs4 = null;
            }
            try
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
                // Cast to long. A missing key only nulls the view, leaving the count at 0.
                m_ActualAcquisitionPoints64 = (long) info.GetValue("CompleteEventArgs+m_ActualAcquisitionPoints64", typeof(long));
            }
            catch
            {
                m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
            }
            try
            {
                m_CompleteEventArgs5 = this;
            }
            catch
            {
                m_CompleteEventArgs5 = null;
            }
            try
            {
                m_CompleteEventArgs6 = this;
            }
            catch
            {
                m_CompleteEventArgs6 = null;
            }
            #endregion
        }

        /// <summary>
        /// ISerializable entry point. It writes the inherited state first and then every value
        /// under the keys the deserializing constructor reads. A round trip through this class
        /// therefore finds every key and leaves every view non-null.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context); // PARENT
            //ICompleteEventArgs
            info.AddValue("CompleteEventArgs+m_Data", m_Data);
            // Written even when null, so a reader of this stream finds the key present.
            info.AddValue("CompleteEventArgs+m_DataFloat", m_DataFloat);
            info.AddValue("CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue("CompleteEventArgs+m_ChunkIndex", m_ChunkIndex);
            info.AddValue("CompleteEventArgs+m_ChunkCount", m_ChunkCount);
            //IRemoteEventArgs1
            info.AddValue("CompleteEventArgs+m_ServerPort", m_ServerPort);
            info.AddValue("CompleteEventArgs+m_ActualAcqTime", m_ActualAcqTime);
            info.AddValue("CompleteEventArgs+m_ActualIFBW", m_ActualIFBW);
            info.AddValue("CompleteEventArgs+m_ActualPreFilterBW", m_ActualPreFilterBW);
            info.AddValue("CompleteEventArgs+m_SampleInterval", m_SampleInterval);
            // The enum is written as a boxed value and read back with the same enum type.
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
            // Written as ulong to match the typeof(ulong) read in the deserializing constructor.
            info.AddValue("CompleteEventArgs+m_ActualMaxCaptureSamples", m_ActualMaxCaptureSamples);
            info.AddValue("CompleteEventArgs+m_MaxSpurFreeBW", m_MaxSpurFreeBW);
            info.AddValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", m_MaxDodgableSpurFreeBW);
            info.AddValue("CompleteEventArgs+m_ActualMixerState", m_ActualMixerState);
            info.AddValue("CompleteEventArgs+m_TQTTimeStepSize", m_TQTTimeStepSize);
            // Last key written. Its read is the last one in the deserializing constructor, which
            // guards the view for ActualAcquisitionPoints64.
            info.AddValue("CompleteEventArgs+m_ActualAcquisitionPoints64", m_ActualAcquisitionPoints64);
        }
    }
}
