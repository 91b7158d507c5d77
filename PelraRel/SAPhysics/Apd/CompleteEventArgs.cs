#region AssemblyInfoAttributes
using System;
using PelraRel.Physics;
#endregion
namespace PelraRel.SAPhysics.Apd
{
    /// <summary>
    /// Result object for a completed acquisition. It implements every version of the result
    /// interfaces at once, so clients built against any one of them can consume it. Custom
    /// ISerializable handling lets it cross a remoting boundary between peers that know different
    /// sets of fields.
    /// </summary>
    [Serializable]
    public class CompleteEventArgs
        : PhysicsResultEventArgs
        , ICompleteEventArgs7
        , ICompleteEventArgs6
        , ICompleteEventArgs5
        , ICompleteEventArgs4
        , ICompleteEventArgs3
        , ICompleteEventArgs2
        , ICompleteEventArgs
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17
        , PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18
        , PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1
        , System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// Each interface-level field refers back to this instance when its data is present and is
        /// null when deserialization could not read that level's keys. A client can test a level
        /// before using its members.
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs m_Agilent_SAPhysics_IQPairs_CompleteEventArgs;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs Agilent_SAPhysics_IQPairs_CompleteEventArgs { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs; } }
        private PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1;
        public PelraRel.SAPhysics.IQPairs.IRemoteEventArgs1 Keysight_SAPhysics_IQPairs_RemoteEventArgs1 { get { return m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs1 Agilent_SAPhysics_IQPairs_CompleteEventArgs1 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs2 Agilent_SAPhysics_IQPairs_CompleteEventArgs2 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs3 Agilent_SAPhysics_IQPairs_CompleteEventArgs3 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs4 Agilent_SAPhysics_IQPairs_CompleteEventArgs4 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs5 Agilent_SAPhysics_IQPairs_CompleteEventArgs5 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs6 Agilent_SAPhysics_IQPairs_CompleteEventArgs6 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs7 Agilent_SAPhysics_IQPairs_CompleteEventArgs7 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs8 Agilent_SAPhysics_IQPairs_CompleteEventArgs8 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs9 Agilent_SAPhysics_IQPairs_CompleteEventArgs9 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs10 Agilent_SAPhysics_IQPairs_CompleteEventArgs10 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs11 Agilent_SAPhysics_IQPairs_CompleteEventArgs11 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs12 Agilent_SAPhysics_IQPairs_CompleteEventArgs12 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12; } }
        private ICompleteEventArgs m_CompleteEventArgs01;
        public ICompleteEventArgs CompleteEventArgs01 { get { return m_CompleteEventArgs01; } }
        private ICompleteEventArgs2 m_CompleteEventArgs2;
        public ICompleteEventArgs2 CompleteEventArgs2 { get { return m_CompleteEventArgs2; } }
        private ICompleteEventArgs3 m_CompleteEventArgs3;
        public ICompleteEventArgs3 CompleteEventArgs3 { get { return m_CompleteEventArgs3; } }
        private ICompleteEventArgs4 m_CompleteEventArgs4;
        public ICompleteEventArgs4 CompleteEventArgs4 { get { return m_CompleteEventArgs4; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs13 Agilent_SAPhysics_IQPairs_CompleteEventArgs13 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs14 Agilent_SAPhysics_IQPairs_CompleteEventArgs14 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs15 Agilent_SAPhysics_IQPairs_CompleteEventArgs15 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs16 Agilent_SAPhysics_IQPairs_CompleteEventArgs16 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs18 Agilent_SAPhysics_IQPairs_CompleteEventArgs18 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18; } }
        private ICompleteEventArgs5 m_CompleteEventArgs5;
        public ICompleteEventArgs5 CompleteEventArgs5 { get { return m_CompleteEventArgs5; } }
        private PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17;
        public PelraRel.SAPhysics.IQPairs.ICompleteEventArgs17 Agilent_SAPhysics_IQPairs_CompleteEventArgs17 { get { return m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17; } }
        private ICompleteEventArgs6 m_CompleteEventArgs6;
        public ICompleteEventArgs6 CompleteEventArgs6 { get { return m_CompleteEventArgs6; } }
        private ICompleteEventArgs7 m_CompleteEventArgs7;
        public ICompleteEventArgs7 CompleteEventArgs7 { get { return m_CompleteEventArgs7; } }
        /// <summary>
        /// Raw, unprocessed data acquired by the analyzer
        /// </summary>
        private double[] m_Data;
        /// <summary>
        /// Raw, unprocessed data acquired by the analyzer
        /// </summary>
        public double[] Data { get { return m_Data; } }
        /// <summary>
        /// Raw, unprocessed data acquired by the analyzer
        /// </summary>
        public void setData(double[] arg) { m_Data = arg; }
        /// <summary>
        /// Unprocessed power data acquired by the analyzer in **float precision**.
        /// </summary>
        /// <remarks>The value of this property is only set when the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat) is set to [Real Float](xref:PelraRel.SAPhysics.IQPairs.DataFormat.DataFormatRealFloat) .</remarks>
        private float[] m_DataFloat;
        /// <summary>
        /// Unprocessed power data acquired by the analyzer in **float precision**.
        /// </summary>
        /// <remarks>The value of this property is only set when the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat) is set to [Real Float](xref:PelraRel.SAPhysics.IQPairs.DataFormat.DataFormatRealFloat) .</remarks>
        public float[] DataFloat { get { return m_DataFloat; } }
        /// <summary>
        /// Unprocessed power data acquired by the analyzer in **float precision**.
        /// </summary>
        /// <remarks>The value of this property is only set when the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat) is set to [Real Float](xref:PelraRel.SAPhysics.IQPairs.DataFormat.DataFormatRealFloat) .</remarks>
        public void setDataFloat(float[] arg) { m_DataFloat = arg; }
        /// <summary>
        /// Number of valid data points acquired during the measurement.
        /// </summary>
        /// <remarks>
        /// <para>This property always shows the number of acquired data points, regardless of the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat).</para>
        /// <para>Not all acquired data points of the arrays [Data Power](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Data) or [Complex Data](xref:PelraRel.SAPhysics.IQPairs.ComplexFloatVector) are valid. Only n data points are valid, with n = [Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints). All first n data points of the arrays contain valid data.</para>
        /// </remarks>
        private int m_AcquisitionPoints;
        /// <summary>
        /// Number of valid data points acquired during the measurement.
        /// </summary>
        /// <remarks>
        /// <para>This property always shows the number of acquired data points, regardless of the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat).</para>
        /// <para>Not all acquired data points of the arrays [Data Power](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Data) or [Complex Data](xref:PelraRel.SAPhysics.IQPairs.ComplexFloatVector) are valid. Only n data points are valid, with n = [Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints). All first n data points of the arrays contain valid data.</para>
        /// </remarks>
        public int AcquisitionPoints { get { return m_AcquisitionPoints; } }
        /// <summary>
        /// Number of valid data points acquired during the measurement.
        /// </summary>
        /// <remarks>
        /// <para>This property always shows the number of acquired data points, regardless of the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat).</para>
        /// <para>Not all acquired data points of the arrays [Data Power](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Data) or [Complex Data](xref:PelraRel.SAPhysics.IQPairs.ComplexFloatVector) are valid. Only n data points are valid, with n = [Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints). All first n data points of the arrays contain valid data.</para>
        /// </remarks>
        public void setAcquisitionPoints(int arg) { m_AcquisitionPoints = arg; }
        /// <summary>
        /// In realtime mode, *ChunkIndex* is the zero based index of the actual data block (chunk) within the segment.
        /// </summary>
        /// <remarks>In realtime operation, usually the segment cannot be acquisited with one measurement. The ChunkIndex tells the client which part(chunk) is currently transferred after an update event. A segment has a maximum of 300 chunks. The upper limit results from the [Data Memory](xref:PelraRel.SAPhysics.IQPairs.ISettings.RTHDataMemory) setting of 120 MSa. Thus 300ChunkCount * 400 kSa(ChunkSize) = 120 MSa. The client can calculate the exact ChunkCount by taking the actual sample rate at the [Update Event](xref:PelraRel.SAPhysics.IServer.UpdateCompleteArgs). Usually, *ChunkIndex* is zero based, but in case of the *ACPR_RT* and *PowerWithPower_RT* measure functions *ChunkIndex* represents the offset to the power samples.</remarks>
        private int m_ChunkIndex;
        /// <summary>
        /// In realtime mode, *ChunkIndex* is the zero based index of the actual data block (chunk) within the segment.
        /// </summary>
        /// <remarks>In realtime operation, usually the segment cannot be acquisited with one measurement. The ChunkIndex tells the client which part(chunk) is currently transferred after an update event. A segment has a maximum of 300 chunks. The upper limit results from the [Data Memory](xref:PelraRel.SAPhysics.IQPairs.ISettings.RTHDataMemory) setting of 120 MSa. Thus 300ChunkCount * 400 kSa(ChunkSize) = 120 MSa. The client can calculate the exact ChunkCount by taking the actual sample rate at the [Update Event](xref:PelraRel.SAPhysics.IServer.UpdateCompleteArgs). Usually, *ChunkIndex* is zero based, but in case of the *ACPR_RT* and *PowerWithPower_RT* measure functions *ChunkIndex* represents the offset to the power samples.</remarks>
        public int ChunkIndex { get { return m_ChunkIndex; } }
        /// <summary>
        /// In realtime mode, *ChunkIndex* is the zero based index of the actual data block (chunk) within the segment.
        /// </summary>
        /// <remarks>In realtime operation, usually the segment cannot be acquisited with one measurement. The ChunkIndex tells the client which part(chunk) is currently transferred after an update event. A segment has a maximum of 300 chunks. The upper limit results from the [Data Memory](xref:PelraRel.SAPhysics.IQPairs.ISettings.RTHDataMemory) setting of 120 MSa. Thus 300ChunkCount * 400 kSa(ChunkSize) = 120 MSa. The client can calculate the exact ChunkCount by taking the actual sample rate at the [Update Event](xref:PelraRel.SAPhysics.IServer.UpdateCompleteArgs). Usually, *ChunkIndex* is zero based, but in case of the *ACPR_RT* and *PowerWithPower_RT* measure functions *ChunkIndex* represents the offset to the power samples.</remarks>
        public void setChunkIndex(int arg) { m_ChunkIndex = arg; }
        /// <summary>
        /// In realtime mode, *ChunkCount* is the actual number of data blocks (chunks) within the segment.
        /// </summary>
        /// <remarks>In realtime operation, usually the segment cannot be acquisited with one measurement. The ChunkIndex tells the client which part(chunk) is currently transferred after an update event. A segment has a maximum of 300 chunks. The upper limit results from the [Data Memory](xref:PelraRel.SAPhysics.IQPairs.ISettings.RTHDataMemory) setting of 120 MSa. Thus 300ChunkCount * 400 kSa(ChunkSize) = 120 MSa. The client can calculate the exact ChunkCount by taking the actual sample rate at the [Update Event](xref:PelraRel.SAPhysics.IServer.UpdateCompleteArgs). Usually, *ChunkIndex* is zero based, but in case of the *ACPR_RT* and *PowerWithPower_RT* measure functions *ChunkIndex* represents the offset to the power samples.</remarks>
        private int m_ChunkCount;
        /// <summary>
        /// In realtime mode, *ChunkCount* is the actual number of data blocks (chunks) within the segment.
        /// </summary>
        /// <remarks>In realtime operation, usually the segment cannot be acquisited with one measurement. The ChunkIndex tells the client which part(chunk) is currently transferred after an update event. A segment has a maximum of 300 chunks. The upper limit results from the [Data Memory](xref:PelraRel.SAPhysics.IQPairs.ISettings.RTHDataMemory) setting of 120 MSa. Thus 300ChunkCount * 400 kSa(ChunkSize) = 120 MSa. The client can calculate the exact ChunkCount by taking the actual sample rate at the [Update Event](xref:PelraRel.SAPhysics.IServer.UpdateCompleteArgs). Usually, *ChunkIndex* is zero based, but in case of the *ACPR_RT* and *PowerWithPower_RT* measure functions *ChunkIndex* represents the offset to the power samples.</remarks>
        public int ChunkCount { get { return m_ChunkCount; } }
        /// <summary>
        /// In realtime mode, *ChunkCount* is the actual number of data blocks (chunks) within the segment.
        /// </summary>
        /// <remarks>In realtime operation, usually the segment cannot be acquisited with one measurement. The ChunkIndex tells the client which part(chunk) is currently transferred after an update event. A segment has a maximum of 300 chunks. The upper limit results from the [Data Memory](xref:PelraRel.SAPhysics.IQPairs.ISettings.RTHDataMemory) setting of 120 MSa. Thus 300ChunkCount * 400 kSa(ChunkSize) = 120 MSa. The client can calculate the exact ChunkCount by taking the actual sample rate at the [Update Event](xref:PelraRel.SAPhysics.IServer.UpdateCompleteArgs). Usually, *ChunkIndex* is zero based, but in case of the *ACPR_RT* and *PowerWithPower_RT* measure functions *ChunkIndex* represents the offset to the power samples.</remarks>
        public void setChunkCount(int arg) { m_ChunkCount = arg; }
        /// <summary>
        /// Holds -1 until a port is known. Both constructors use that value when nothing else is
        /// set.
        /// </summary>
        private int m_ServerPort;
        /// <summary>
        /// The port used for remote control of the Spectrum Analysis Firmware. The value is -1 if remote control is not enabled.
        /// </summary>
        public int ServerPort { get => m_ServerPort; set => m_ServerPort = value; }
        /// <summary>
        /// Actual elapsed time for the acquisition. This value can defer from the acquisition time setting in [Capture Time](xref:PelraRel.SAPhysics.IQPairs.ISettings.CaptureTime) depending on how many points are captured (see [ActualAcquisitionPoints64](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.ActualAcquisitionPoints64)) and on the configured IF bandwidth (see [Actual IF Bandwidth](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.ActualIFBW).)
        /// </summary>
        private double m_ActualAcqTime;
        /// <summary>
        /// Actual elapsed time for the acquisition. This value can defer from the acquisition time setting in [Capture Time](xref:PelraRel.SAPhysics.IQPairs.ISettings.CaptureTime) depending on how many points are captured (see [ActualAcquisitionPoints64](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.ActualAcquisitionPoints64)) and on the configured IF bandwidth (see [Actual IF Bandwidth](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.ActualIFBW).)
        /// </summary>
        public double ActualAcqTime { get { return m_ActualAcqTime; } }
        /// <summary>
        /// Actual elapsed time for the acquisition. This value can defer from the acquisition time setting in [Capture Time](xref:PelraRel.SAPhysics.IQPairs.ISettings.CaptureTime) depending on how many points are captured (see [ActualAcquisitionPoints64](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.ActualAcquisitionPoints64)) and on the configured IF bandwidth (see [Actual IF Bandwidth](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.ActualIFBW).)
        /// </summary>
        public void setActualAcqTime(double arg) { m_ActualAcqTime = arg; }
        /// <summary>
        /// Actual IF bandwidth applied in the measurement. The internal acquisition system rates the requested IF bandwidth to the next higher value of one of the following sample rates: 25 MSa/s, 40 MSa/s, 80 MSa/s, 160 MSa/s, or 500 MSa/s. It then configures the resampling filter to use that sample rate.  (see [Actual Sample Rate](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.SampleInterval)). Depending on the IF bandwidth, the set capture time, and the [Actual Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints), the actual IF bandwidth applied .
        /// </summary>
        private double m_ActualIFBW;
        /// <summary>
        /// Actual IF bandwidth applied in the measurement. The internal acquisition system rates the requested IF bandwidth to the next higher value of one of the following sample rates: 25 MSa/s, 40 MSa/s, 80 MSa/s, 160 MSa/s, or 500 MSa/s. It then configures the resampling filter to use that sample rate.  (see [Actual Sample Rate](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.SampleInterval)). Depending on the IF bandwidth, the set capture time, and the [Actual Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints), the actual IF bandwidth applied .
        /// </summary>
        public double ActualIFBW { get { return m_ActualIFBW; } }
        /// <summary>
        /// Actual IF bandwidth applied in the measurement. The internal acquisition system rates the requested IF bandwidth to the next higher value of one of the following sample rates: 25 MSa/s, 40 MSa/s, 80 MSa/s, 160 MSa/s, or 500 MSa/s. It then configures the resampling filter to use that sample rate.  (see [Actual Sample Rate](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.SampleInterval)). Depending on the IF bandwidth, the set capture time, and the [Actual Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints), the actual IF bandwidth applied .
        /// </summary>
        public void setActualIFBW(double arg) { m_ActualIFBW = arg; }
        /// <summary>
        /// Actual pre-filter bandwidth applied in the measurement
        /// </summary>
        private double m_ActualPreFilterBW;
        /// <summary>
        /// Actual pre-filter bandwidth applied in the measurement
        /// </summary>
        public double ActualPreFilterBW { get { return m_ActualPreFilterBW; } }
        /// <summary>
        /// Actual pre-filter bandwidth applied in the measurement
        /// </summary>
        public void setActualPreFilterBW(double arg) { m_ActualPreFilterBW = arg; }
        /// <summary>
        /// Actual sample rate applied in the measurement.
        /// </summary>
        private double m_SampleInterval;
        /// <summary>
        /// Actual sample rate applied in the measurement.
        /// </summary>
        public double SampleInterval { get { return m_SampleInterval; } }
        /// <summary>
        /// Actual sample rate applied in the measurement.
        /// </summary>
        public void setSampleInterval(double arg) { m_SampleInterval = arg; }
        /// <summary>
        /// *Deprecated. Superseded by [DataFormat](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat)
        /// </summary>
        private PelraRel.SAPhysics.IQPairs.DataFormat m_DataFormat;
        /// <summary>
        /// *Deprecated. Superseded by [DataFormat](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat)
        /// </summary>
        public PelraRel.SAPhysics.IQPairs.DataFormat DataFormat { get { return m_DataFormat; } }
        /// <summary>
        /// *Deprecated. Superseded by [DataFormat](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat)
        /// </summary>
        public void setDataFormat(PelraRel.SAPhysics.IQPairs.DataFormat arg) { m_DataFormat = arg; }
        /// <summary>
        /// Shared by PredictSettings and PreviewSettings, so setting either view changes both.
        /// </summary>
        private bool m_PredictSettings;
        /// <summary>
        /// Indicates whether the measurement was a predict settings measurement
        /// </summary>
        public bool PredictSettings { get => m_PredictSettings; }
        /// <summary>
        /// Indicates whether the measurement was a predict settings measurement
        /// </summary>
        public void setPredictSettings(bool arg) { m_PredictSettings = arg; }
        /// <summary>
        /// Indicates whether the measurment was a preview measurement
        /// </summary>
        public bool PreviewSettings { get => PredictSettings; }
        /// <summary>
        /// The layout of the data arrays is decided by DataFormat. This flag only describes the
        /// representation.
        /// </summary>
        private bool m_RealNumbers;
        /// <summary>
        /// Indicates whether the complex data is represented in rectangular (*true*) or polar (*false*) form.  Use always the [DataFormat](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat) to determine the layout of the acquired data.
        /// </summary>
        /// <value>*true* or *false*.</value>
        public bool RealNumbers { get { return m_RealNumbers; } }
        /// <summary>
        /// Indicates whether the complex data is represented in rectangular (*true*) or polar (*false*) form.  Use always the [DataFormat](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat) to determine the layout of the acquired data.
        /// </summary>
        /// <value>*true* or *false*.</value>
        public void setRealNumbers(bool arg) { m_RealNumbers = arg; }
        /// <summary>
        /// Indicates whether the IQ signal is inverted. It doesn't depend on the acquisition configuration.
        /// </summary>
        /// <value>*true* or *false*.</value>
        private bool m_InvertedSpectrum;
        /// <summary>
        /// Indicates whether the IQ signal is inverted. It doesn't depend on the acquisition configuration.
        /// </summary>
        /// <value>*true* or *false*.</value>
        public bool InvertedSpectrum { get { return m_InvertedSpectrum; } }
        /// <summary>
        /// Indicates whether the IQ signal is inverted. It doesn't depend on the acquisition configuration.
        /// </summary>
        /// <value>*true* or *false*.</value>
        public void setInvertedSpectrum(bool arg) { m_InvertedSpectrum = arg; }
        /// <summary>
        /// Indicates if an overflow has occured in the ADC during the acquisition
        /// </summary>
        /// <value>*true* if overflow has occured, *false* otherwise.</value>
        /// <remarks>Indicates if an overflow has occured in the ADC during the acquisition. You can use this information to trigger replacing attenuators with the instrument's internal attenuator. (Also see [SetAttenuatorExt](xref:PelraRel.SAPhysics.IServer.SetAttenuatorExt*)). If ADC overflow occurs during an unmodulated continuous wave signal (non TDMA) the attenuation needs to be increased by at least 10 dB because of the peak-to-average ratio of the acquired signal.(2012-06-25)
        /// </remarks>
        private bool m_ADCOverRange;
        /// <summary>
        /// Indicates if an overflow has occured in the ADC during the acquisition
        /// </summary>
        /// <value>*true* if overflow has occured, *false* otherwise.</value>
        /// <remarks>Indicates if an overflow has occured in the ADC during the acquisition. You can use this information to trigger replacing attenuators with the instrument's internal attenuator. (Also see [SetAttenuatorExt](xref:PelraRel.SAPhysics.IServer.SetAttenuatorExt*)). If ADC overflow occurs during an unmodulated continuous wave signal (non TDMA) the attenuation needs to be increased by at least 10 dB because of the peak-to-average ratio of the acquired signal.(2012-06-25)
        /// </remarks>
        public bool ADCOverRange { get { return m_ADCOverRange; } }
        /// <summary>
        /// Indicates if an overflow has occured in the ADC during the acquisition
        /// </summary>
        /// <value>*true* if overflow has occured, *false* otherwise.</value>
        /// <remarks>Indicates if an overflow has occured in the ADC during the acquisition. You can use this information to trigger replacing attenuators with the instrument's internal attenuator. (Also see [SetAttenuatorExt](xref:PelraRel.SAPhysics.IServer.SetAttenuatorExt*)). If ADC overflow occurs during an unmodulated continuous wave signal (non TDMA) the attenuation needs to be increased by at least 10 dB because of the peak-to-average ratio of the acquired signal.(2012-06-25)
        /// </remarks>
        public void setADCOverRange(bool arg) { m_ADCOverRange = arg; }
        /// <summary>
        /// Time delay of the trigger after a cross correlation of the trigger data with the data after the trigger. 0 means there is no correlation. The resolution is 1ns.
        /// </summary>
        private double m_TriggerInterpolatorTime;
        /// <summary>
        /// Time delay of the trigger after a cross correlation of the trigger data with the data after the trigger. 0 means there is no correlation. The resolution is 1ns.
        /// </summary>
        public double TriggerInterpolatorTime { get { return m_TriggerInterpolatorTime; } }
        /// <summary>
        /// Time delay of the trigger after a cross correlation of the trigger data with the data after the trigger. 0 means there is no correlation. The resolution is 1ns.
        /// </summary>
        public void setTriggerInterpolatorTime(double arg) { m_TriggerInterpolatorTime = arg; }
        /// <summary>
        /// The time after [Trigger Time](xref:PelraRel.SAPhysics.IQPairs.CallbackArgs.TriggerTime) when the acquisition actually starts. The property represents the time delay between an acquisition start trigger and the start of real data acquisition. This delay results from storing trigger data in case of a pre- or midamble trigger. In case of a pre-trigger, the prestored trigger is located within the acquired data. In the other cases, the trigger data is located in the first partition prior the acquisition. The property [Actual Start Time](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AuxTriggerDelay) is zero in all other cases. For GPS trigger, the delay resolution is 100 us, and the double value gives noisy digits. So show the delay in integer except for other RF triggers.
        /// </summary>
        private double m_AuxTriggerDelay;
        /// <summary>
        /// The time after [Trigger Time](xref:PelraRel.SAPhysics.IQPairs.CallbackArgs.TriggerTime) when the acquisition actually starts. The property represents the time delay between an acquisition start trigger and the start of real data acquisition. This delay results from storing trigger data in case of a pre- or midamble trigger. In case of a pre-trigger, the prestored trigger is located within the acquired data. In the other cases, the trigger data is located in the first partition prior the acquisition. The property [Actual Start Time](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AuxTriggerDelay) is zero in all other cases. For GPS trigger, the delay resolution is 100 us, and the double value gives noisy digits. So show the delay in integer except for other RF triggers.
        /// </summary>
        public double AuxTriggerDelay { get { return m_AuxTriggerDelay; } }
        /// <summary>
        /// The time after [Trigger Time](xref:PelraRel.SAPhysics.IQPairs.CallbackArgs.TriggerTime) when the acquisition actually starts. The property represents the time delay between an acquisition start trigger and the start of real data acquisition. This delay results from storing trigger data in case of a pre- or midamble trigger. In case of a pre-trigger, the prestored trigger is located within the acquired data. In the other cases, the trigger data is located in the first partition prior the acquisition. The property [Actual Start Time](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AuxTriggerDelay) is zero in all other cases. For GPS trigger, the delay resolution is 100 us, and the double value gives noisy digits. So show the delay in integer except for other RF triggers.
        /// </summary>
        public void setAuxTriggerDelay(double arg) { m_AuxTriggerDelay = arg; }
        /// <summary>
        /// Actual intermediate frequency applied in the measurement
        /// </summary>
        private PelraRel.Physics.IFTypes m_ActualIFType;
        /// <summary>
        /// Actual intermediate frequency applied in the measurement
        /// </summary>
        public PelraRel.Physics.IFTypes ActualIFType { get { return m_ActualIFType; } }
        /// <summary>
        /// Actual intermediate frequency applied in the measurement
        /// </summary>
        public void setActualIFType(PelraRel.Physics.IFTypes arg) { m_ActualIFType = arg; }
        /// <summary>
        /// Indicating if low band switch bypass was used
        /// </summary>
        private bool m_LowBandSwitchBypassUsed;
        /// <summary>
        /// Indicating if low band switch bypass was used
        /// </summary>
        public bool LowBandSwitchBypassUsed { get { return m_LowBandSwitchBypassUsed; } }
        /// <summary>
        /// Indicating if low band switch bypass was used
        /// </summary>
        public void SetLowBandSwitchBypassUsed(bool arg) { m_LowBandSwitchBypassUsed = arg; }
        /// <summary>
        /// Indicating if mechanical attenuator bypass was used
        /// </summary>
        private bool m_MechanicalAttenuatorBypassUsed;
        /// <summary>
        /// Indicating if mechanical attenuator bypass was used
        /// </summary>
        public bool MechanicalAttenuatorBypassUsed { get { return m_MechanicalAttenuatorBypassUsed; } }
        /// <summary>
        /// Indicating if mechanical attenuator bypass was used
        /// </summary>
        public void SetMechanicalAttenuatorBypassUsed(bool arg) { m_MechanicalAttenuatorBypassUsed = arg; }
        /// <summary>
        /// Input clipping level (dBm). The lowest settable value is -20 dBm or lower.
        /// </summary>
        private double m_InputClippingLevel;
        /// <summary>
        /// Input clipping level (dBm). The lowest settable value is -20 dBm or lower.
        /// </summary>
        public double InputClippingLevel { get { return m_InputClippingLevel; } }
        /// <summary>
        /// Input clipping level (dBm). The lowest settable value is -20 dBm or lower.
        /// </summary>
        public void SetInputClippingLevel(double arg) { m_InputClippingLevel = arg; }
        /// <summary>
        /// Indicating if external switch box was used (2012-06-25)
        /// </summary>
        private bool m_ExternalSwitchBoxUsed;
        /// <summary>
        /// Indicating if external switch box was used (2012-06-25)
        /// </summary>
        public bool ExternalSwitchBoxUsed { get { return m_ExternalSwitchBoxUsed; } }
        /// <summary>
        /// Indicating if external switch box was used (2012-06-25)
        /// </summary>
        public void SetExternalSwitchBoxUsed(bool arg) { m_ExternalSwitchBoxUsed = arg; }
        /// <summary>
        /// Indicator whether external amplitude correction was applied to the result
        /// </summary>
        private bool m_ExternalAmpCorApplied;
        /// <summary>
        /// Indicator whether external amplitude correction was applied to the result
        /// </summary>
        public bool ExternalAmpCorApplied { get { return m_ExternalAmpCorApplied; } }
        /// <summary>
        /// Indicator whether external amplitude correction was applied to the result
        /// </summary>
        public void SetExternalAmpCorApplied(bool arg) { m_ExternalAmpCorApplied = arg; }
        /// <summary>
        /// Indicator whether IF flatness extension data was used for correction
        /// </summary>
        private bool m_IFFlatnessExtended;
        /// <summary>
        /// Indicator whether IF flatness extension data was used for correction
        /// </summary>
        public bool IFFlatnessExtended { get { return m_IFFlatnessExtended; } }
        /// <summary>
        /// Indicator whether IF flatness extension data was used for correction
        /// </summary>
        public void SetIFFlatnessExtended(bool arg) { m_IFFlatnessExtended = arg; }
        /// <summary>
        /// dBFS value of the input signal without any regard to center frequency or RBW settings, etc. Use as the basis of level/damage checking, etc.
        /// </summary>
        private double m_DBFS;
        /// <summary>
        /// dBFS value of the input signal without any regard to center frequency or RBW settings, etc. Use as the basis of level/damage checking, etc.
        /// </summary>
        public double DBFS { get { return m_DBFS; } }
        /// <summary>
        /// dBFS value of the input signal without any regard to center frequency or RBW settings, etc. Use as the basis of level/damage checking, etc.
        /// </summary>
        public void SetDBFS(double arg) { m_DBFS = arg; }
        /// <summary>
        /// The time at which the received sync trigger is executed relative to the beginning of interleaving periodic time
        /// </summary>
        private double m_SyncTriggerTime;
        /// <summary>
        /// The time at which the received sync trigger is executed relative to the beginning of interleaving periodic time
        /// </summary>
        public double SyncTriggerTime { get { return m_SyncTriggerTime; } }
        /// <summary>
        /// The time at which the received sync trigger is executed relative to the beginning of interleaving periodic time
        /// </summary>
        public void SetSyncTriggerTime(double arg) { m_SyncTriggerTime = arg; }
        /// <summary>
        /// Actual RF preselector I/O B input in 103RF or 503RF
        /// </summary>
        private int m_RFPreselIOBInput;
        /// <summary>
        /// Actual RF preselector I/O B input in 103RF or 503RF
        /// </summary>
        public int RFPreselIOBInput { get { return m_RFPreselIOBInput; } }
        /// <summary>
        /// Actual RF preselector I/O B input in 103RF or 503RF
        /// </summary>
        public void SetRFPreselIOBInput(int arg) { m_RFPreselIOBInput = arg; }
        /// <summary>
        /// Indicates whether input overload has been detected by 103RF or 503RF
        /// </summary>
        private bool m_RFPreselInputOverload;
        /// <summary>
        /// Indicates whether input overload has been detected by 103RF or 503RF
        /// </summary>
        public bool RFPreselInputOverload { get { return m_RFPreselInputOverload; } }
        /// <summary>
        /// Indicates whether input overload has been detected by 103RF or 503RF
        /// </summary>
        public void SetRFPreselInputOverload(bool arg) { m_RFPreselInputOverload = arg; }
        /// <summary>
        /// Returns true if there was a dual (2*N) measurement
        /// </summary>
        private bool m_IsDualAcquisition;
        /// <summary>
        /// Returns true if there was a dual (2*N) measurement
        /// </summary>
        public bool IsDualAcquisition { get { return m_IsDualAcquisition; } }
        /// <summary>
        /// Returns true if there was a dual (2*N) measurement
        /// </summary>
        public void setIsDualAcquisition(bool arg) { m_IsDualAcquisition = arg; }
        /// <summary>
        /// Minumum number of FFTs actually taken (IF in incremental FFT mode)
        /// </summary>
        private int m_MinNumberOfFFTs;
        /// <summary>
        /// Minumum number of FFTs actually taken (IF in incremental FFT mode)
        /// </summary>
        public int MinNumberOfFFTs { get { return m_MinNumberOfFFTs; } }
        /// <summary>
        /// Minumum number of FFTs actually taken (IF in incremental FFT mode)
        /// </summary>
        public void setMinNumberOfFFTs(int arg) { m_MinNumberOfFFTs = arg; }
        /// <summary>
        /// Array of Histogram types
        /// </summary>
        private int[] m_Histogram;
        /// <summary>
        /// Array of Histogram types
        /// </summary>
        public int[] Histogram { get { return m_Histogram; } }
        /// <summary>
        /// Array of Histogram types
        /// </summary>
        public void setHistogram(int[] arg) { m_Histogram = arg; }
        /// <summary>
        /// Actual TQT time step size. Actual sample rate will be "(1.0/m_TQTTimeStepSize)*RecordLength".
        /// </summary>
        private double m_TQTTimeStepSize;
        /// <summary>
        /// Actual TQT time step size. Actual sample rate will be "(1.0/m_TQTTimeStepSize)*RecordLength".
        /// </summary>
        public double TQTTimeStepSize { get { return m_TQTTimeStepSize; } }
        /// <summary>
        /// Actual TQT time step size. Actual sample rate will be "(1.0/m_TQTTimeStepSize)*RecordLength".
        /// </summary>
        public void setTQTTimeStepSize(double arg) { m_TQTTimeStepSize = arg; }
        /// <summary>
        /// Actual Max Capture Samples 
        /// 
        /// </summary>
        private ulong m_ActualMaxCaptureSamples;
        /// <summary>
        /// Actual Max Capture Samples 
        /// 
        /// </summary>
        public ulong ActualMaxCaptureSamples { get { return m_ActualMaxCaptureSamples; } }
        /// <summary>
        /// Actual Max Capture Samples 
        /// 
        /// </summary>
        public void setActualMaxCaptureSamples(ulong arg) { m_ActualMaxCaptureSamples = arg; }
        /// <summary>
        /// The maximum spur free bandwidth that can be applied to a given request
        /// </summary>
        private double m_MaxSpurFreeBW;
        /// <summary>
        /// The maximum spur free bandwidth that can be applied to a given request
        /// </summary>
        public double MaxSpurFreeBW { get { return m_MaxSpurFreeBW; } }
        /// <summary>
        /// The maximum spur free bandwidth that can be applied to a given request
        /// </summary>
        public void setMaxSpurFreeBW(double arg) { m_MaxSpurFreeBW = arg; }
        /// <summary>
        /// The maximum dodgable spur free bandwidth that can be applied to a given request
        /// </summary>
        private double m_MaxDodgableSpurFreeBW;
        /// <summary>
        /// The maximum dodgable spur free bandwidth that can be applied to a given request
        /// </summary>
        public double MaxDodgableSpurFreeBW { get { return m_MaxDodgableSpurFreeBW; } }
        /// <summary>
        /// The maximum dodgable spur free bandwidth that can be applied to a given request
        /// </summary>
        public void setMaxDodgableSpurFreeBW(double arg) { m_MaxDodgableSpurFreeBW = arg; }
        /// <summary>
        /// Actual mixer state applied in the measurement
        /// </summary>
        private int m_ActualMixerState;
        /// <summary>
        /// Actual mixer state applied in the measurement
        /// </summary>
        public int ActualMixerState { get { return m_ActualMixerState; } }
        /// <summary>
        /// Actual mixer state applied in the measurement
        /// </summary>
        public void setActualMixerState(int arg) { m_ActualMixerState = arg; }
        /// <summary>
        /// The actual amount of acquired data points. Use this property instead of the existing AcquisitionPoints property, if you need a Int64 precision.
        /// </summary>
        /// <remarks>
        /// <para>The value of this property remains zero using the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat) set to [Real Float](xref:PelraRel.SAPhysics.IQPairs.DataFormat.DataFormatRealFloat) .</para>
        /// <para>Not all acquired data points of the arrays [Data Power](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Data) or [Complex Data](xref:PelraRel.SAPhysics.IQPairs.ComplexFloatVector) are valid. Only n data points are valid, with n = [Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints). All first n data points of the arrays contain valid data.</para>
        /// </remarks>
        private long m_ActualAcquisitionPoints64;
        /// <summary>
        /// The actual amount of acquired data points. Use this property instead of the existing AcquisitionPoints property, if you need a Int64 precision.
        /// </summary>
        /// <remarks>
        /// <para>The value of this property remains zero using the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat) set to [Real Float](xref:PelraRel.SAPhysics.IQPairs.DataFormat.DataFormatRealFloat) .</para>
        /// <para>Not all acquired data points of the arrays [Data Power](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Data) or [Complex Data](xref:PelraRel.SAPhysics.IQPairs.ComplexFloatVector) are valid. Only n data points are valid, with n = [Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints). All first n data points of the arrays contain valid data.</para>
        /// </remarks>
        public long ActualAcquisitionPoints64 { get { return m_ActualAcquisitionPoints64; } }
        /// <summary>
        /// The actual amount of acquired data points. Use this property instead of the existing AcquisitionPoints property, if you need a Int64 precision.
        /// </summary>
        /// <remarks>
        /// <para>The value of this property remains zero using the setting [Data Type](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.DataFormat) set to [Real Float](xref:PelraRel.SAPhysics.IQPairs.DataFormat.DataFormatRealFloat) .</para>
        /// <para>Not all acquired data points of the arrays [Data Power](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.Data) or [Complex Data](xref:PelraRel.SAPhysics.IQPairs.ComplexFloatVector) are valid. Only n data points are valid, with n = [Acquisition Points](xref:PelraRel.SAPhysics.IQPairs.ICompleteEventArgs.AcquisitionPoints). All first n data points of the arrays contain valid data.</para>
        /// </remarks>
        public void setActualAcquisitionPoints64(long arg) { m_ActualAcquisitionPoints64 = arg; }
        /// <summary>
        /// Construct an instance of CompleteEventArgs
        /// </summary>
        /// <remarks>This constructor is used internally by PelraRel.NET Simple Acquisition Api to construct the instance of CompleteEventArgs.</remarks>
        public CompleteEventArgs()
            : base()
        {
            // In a freshly built instance every interface level is present, so every marker refers
            // to this object. The defaults set here must equal those in the deserialization catch
            // blocks so both paths produce the same object.
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
            this.m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
            // Default value restore
            this.m_ServerPort = -1; // Not yet determined
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
            // Default value restore
            this.m_DataFloat = null;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
            // Default value restore
            this.m_AuxTriggerDelay = 0.0;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
            // Default value restore
            this.m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
            this.m_LowBandSwitchBypassUsed = false;
            this.m_MechanicalAttenuatorBypassUsed = false;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
            // Default value restore
            this.m_InputClippingLevel = -999.0;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
            // Default value restore
            this.m_ExternalSwitchBoxUsed = false;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
            // Default value restore
            this.m_ExternalAmpCorApplied = false;
            this.m_IFFlatnessExtended = false;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
            // Default value restore
            this.m_DBFS = double.MinValue;
            this.m_SyncTriggerTime = 0.0;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
            // Default value restore
            this.m_RFPreselIOBInput = 0;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
            // Default value restore
            this.m_RFPreselInputOverload = false;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
            // Default value restore
            this.m_IsDualAcquisition = false;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
            // Default value restore
            this.m_MinNumberOfFFTs = 1;
            this.m_CompleteEventArgs01 = this;
            this.m_CompleteEventArgs2 = this;
            this.m_CompleteEventArgs3 = this;
            this.m_CompleteEventArgs4 = this;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
            // Default value restore
            this.m_TQTTimeStepSize = 0.0; //default
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
            // Default value restore
            this.m_ActualMaxCaptureSamples = 0; //default
            // These levels have no explicit defaults. Their fields start at the CLR defaults of
            // zero and null.
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
            this.m_CompleteEventArgs5 = this;
            this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
            this.m_CompleteEventArgs6 = this;
            this.m_CompleteEventArgs7 = this;
        }
        /// <summary>
        /// Construct an instance of CompleteEventArgs
        /// </summary>
        /// <param name="info">Serialized data of the object being deserialized.</param>
        /// <param name="context">The source and destination of the serialized stream.</param>
        /// <remarks>This constructor is used internally by PelraRel.NET Simple Acquisition Api to construct the instance of CompleteEventArgs.</remarks>
        public CompleteEventArgs(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // Each field group is read in its own try block, so a stream from an older writer that
            // lacks a group's keys still deserializes. A missing key makes GetValue throw, and
            // only that group falls back to its defaults.
            try
            {
                // The self-reference is set before any read, so the catch below can clear it.
                // After deserialization, a null marker means this group's keys were not all in the
                // stream, and callers can test the marker before trusting these values.
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = this;
                // Key strings must match the ones written in GetObjectData character for
                // character, or the read throws and the whole group falls back.
                this.m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
                // This key is read again in a later group with its own marker. The later read
                // overwrites this one with the same stored value.
                this.m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
                this.m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
                this.m_ChunkIndex = (int)info.GetValue("CompleteEventArgs+m_ChunkIndex", typeof(int));
                this.m_ChunkCount = (int)info.GetValue("CompleteEventArgs+m_ChunkCount", typeof(int));
            }
            catch
            {
                // No defaults are restored here. A value read before the failing key keeps what
                // was read, and the rest keep their CLR defaults of null or zero.
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs = null;
            }
            // The port group is separate, so streams without it yield -1 here, the same value the
            // parameterless constructor sets.
            try
            {
                this.m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = this;
                this.m_ServerPort = (int)info.GetValue("CompleteEventArgs+m_ServerPort", typeof(int));
            }
            catch
            {
                this.m_Keysight_SAPhysics_IQPairs_RemoteEventArgs1 = null;
                // Default value restore
                this.m_ServerPort = -1;
            }
            // Ten fields share one marker. The first missing key leaves the fields read before it
            // with their stored values and the fields after it at zero or false, because this
            // catch restores nothing.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = this;
                this.m_ActualAcqTime = (double)info.GetValue("CompleteEventArgs+m_ActualAcqTime", typeof(double));
                this.m_ActualIFBW = (double)info.GetValue("CompleteEventArgs+m_ActualIFBW", typeof(double));
                this.m_ActualPreFilterBW = (double)info.GetValue("CompleteEventArgs+m_ActualPreFilterBW", typeof(double));
                this.m_SampleInterval = (double)info.GetValue("CompleteEventArgs+m_SampleInterval", typeof(double));
                this.m_DataFormat = (PelraRel.SAPhysics.IQPairs.DataFormat)info.GetValue("CompleteEventArgs+m_DataFormat", typeof(PelraRel.SAPhysics.IQPairs.DataFormat));
                // PreviewSettings returns this same field, so it needs no key of its own.
                this.m_PredictSettings = (bool)info.GetValue("CompleteEventArgs+m_PredictSettings", typeof(bool));
                this.m_RealNumbers = (bool)info.GetValue("CompleteEventArgs+m_RealNumbers", typeof(bool));
                this.m_InvertedSpectrum = (bool)info.GetValue("CompleteEventArgs+m_InvertedSpectrum", typeof(bool));
                this.m_ADCOverRange = (bool)info.GetValue("CompleteEventArgs+m_ADCOverRange", typeof(bool));
                this.m_TriggerInterpolatorTime = (double)info.GetValue("CompleteEventArgs+m_TriggerInterpolatorTime", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs1 = null;
            }
            // This group re-reads the float data key so that its own marker shows whether float
            // data was present. On failure the array is forced back to null, which also discards
            // any value the first group read.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = this;
                this.m_DataFloat = (float[])info.GetValue("CompleteEventArgs+m_DataFloat", typeof(float[]));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs2 = null;
                // Default value restore
                this.m_DataFloat = null;
            }
            // The trigger delay falls back to 0.0, the value the field documents for cases without
            // pre- or midamble trigger data.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = this;
                this.m_AuxTriggerDelay = (double)info.GetValue("CompleteEventArgs+m_AuxTriggerDelay", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs3 = null;
                // Default value restore
                this.m_AuxTriggerDelay = 0.0;
            }
            // All three fields are restored together, so a partial read never mixes a stored IF
            // type with default bypass flags.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = this;
                this.m_ActualIFType = (PelraRel.Physics.IFTypes)info.GetValue("CompleteEventArgs+m_ActualIFType", typeof(PelraRel.Physics.IFTypes));
                this.m_LowBandSwitchBypassUsed = (bool)info.GetValue("CompleteEventArgs+m_LowBandSwitchBypassUsed", typeof(bool));
                this.m_MechanicalAttenuatorBypassUsed = (bool)info.GetValue("CompleteEventArgs+m_MechanicalAttenuatorBypassUsed", typeof(bool));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs4 = null;
                // Default value restore
                this.m_ActualIFType = PelraRel.Physics.IFTypes.AutoIF;
                this.m_LowBandSwitchBypassUsed = false;
                this.m_MechanicalAttenuatorBypassUsed = false;
            }
            // The clipping level has a sentinel default rather than zero. Zero would be a real
            // level in dBm, so use the sentinel to tell "not reported" from a measured value.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = this;
                this.m_InputClippingLevel = (double)info.GetValue("CompleteEventArgs+m_InputClippingLevel", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs5 = null;
                // Default value restore
                this.m_InputClippingLevel = -999.0;
            }
            // One key per group keeps an older stream that lacks only the switch box flag from
            // resetting unrelated fields.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = this;
                this.m_ExternalSwitchBoxUsed = (bool)info.GetValue("CompleteEventArgs+m_ExternalSwitchBoxUsed", typeof(bool));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs6 = null;
                // Default value restore
                this.m_ExternalSwitchBoxUsed = false;
            }
            // Both correction flags fall back to false together, meaning no correction is
            // reported.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = this;
                this.m_ExternalAmpCorApplied = (bool)info.GetValue("CompleteEventArgs+m_ExternalAmpCorApplied", typeof(bool));
                this.m_IFFlatnessExtended = (bool)info.GetValue("CompleteEventArgs+m_IFFlatnessExtended", typeof(bool));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs7 = null;
                // Default value restore
                this.m_ExternalAmpCorApplied = false;
                this.m_IFFlatnessExtended = false;
            }
            // DBFS and the sync trigger time were added together and fail together.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = this;
                this.m_DBFS = (double)info.GetValue("CompleteEventArgs+m_DBFS", typeof(double));
                this.m_SyncTriggerTime = (double)info.GetValue("CompleteEventArgs+m_SyncTriggerTime", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs8 = null;
                // Default value restore
                this.m_DBFS = double.MinValue;
                this.m_SyncTriggerTime = 0.0;
            }
            // Input index 0 is the default on both construction paths.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = this;
                this.m_RFPreselIOBInput = (int)info.GetValue("CompleteEventArgs+m_RFPreselIOBInput", typeof(int));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs9 = null;
                // Default value restore
                this.m_RFPreselIOBInput = 0;
            }
            // The overload flag defaults to false when absent, so older streams report no
            // preselector overload.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = this;
                this.m_RFPreselInputOverload = (bool)info.GetValue("CompleteEventArgs+m_RFPreselInputOverload", typeof(bool));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs10 = null;
                // Default value restore
                this.m_RFPreselInputOverload = false;
            }
            // A missing dual acquisition flag reads as a single acquisition.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = this;
                this.m_IsDualAcquisition = (bool)info.GetValue("CompleteEventArgs+m_IsDualAcquisition", typeof(bool));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs11 = null;
                // Default value restore
                this.m_IsDualAcquisition = false;
            }
            // At least one FFT is always taken, so the default is 1 rather than 0. Keep this equal
            // to the constructor's value.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = this;
                this.m_MinNumberOfFFTs = (int)info.GetValue("CompleteEventArgs+m_MinNumberOfFFTs", typeof(int));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs12 = null;
                // Default value restore
                this.m_MinNumberOfFFTs = 1;
            }
            // This marker covers only Data and AcquisitionPoints, read again under their existing
            // keys. It is null only if those keys are missing, which also nulls the first group's
            // marker.
            try
            {
                this.m_CompleteEventArgs01 = this;
                this.m_Data = (double[])info.GetValue("CompleteEventArgs+m_Data", typeof(double[]));
                this.m_AcquisitionPoints = (int)info.GetValue("CompleteEventArgs+m_AcquisitionPoints", typeof(int));
            }
            catch
            {
                this.m_CompleteEventArgs01 = null;
            }
            // The histogram is not among the values written by GetObjectData, so after
            // deserialization it is always null, whatever the sender held.
            try
            {
                this.m_CompleteEventArgs2 = this;
                this.m_Histogram = null;
            }
            catch
            {
                this.m_CompleteEventArgs2 = null;
            }
            // No reads in this group, so the marker is always set. The try/catch keeps the same
            // shape as the other groups, so reads can be added here without restructuring.
            try
            {
                this.m_CompleteEventArgs3 = this;
            }
            catch
            {
                this.m_CompleteEventArgs3 = null;
            }
            try
            {
                this.m_CompleteEventArgs4 = this;
            }
            catch
            {
                this.m_CompleteEventArgs4 = null;
            }
            // A time step of 0.0 means no TQT step was reported. Any rate derived from it must
            // guard against dividing by zero.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = this;
                this.m_TQTTimeStepSize = (double)info.GetValue("CompleteEventArgs+m_TQTTimeStepSize", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs13 = null;
                // Default value restore
                this.m_TQTTimeStepSize = 0.0; //default
            }
            // The key is read as ulong to match the type written. If it is absent, the count falls
            // back to 0.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = this;
                this.m_ActualMaxCaptureSamples = (ulong)info.GetValue("CompleteEventArgs+m_ActualMaxCaptureSamples", typeof(ulong));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs14 = null;
                // Default value restore
                this.m_ActualMaxCaptureSamples = 0; //default
            }
            // There is no default restore here. If either key is missing, both bandwidths stay at
            // 0.0, or the first keeps its stored value if only the second is missing.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = this;
                this.m_MaxSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxSpurFreeBW", typeof(double));
                this.m_MaxDodgableSpurFreeBW = (double)info.GetValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", typeof(double));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs15 = null;
            }
            // If the key is missing, the mixer state stays at 0, the int default, because no
            // explicit default is set.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = this;
                this.m_ActualMixerState = (int)info.GetValue("CompleteEventArgs+m_ActualMixerState", typeof(int));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs16 = null;
            }
            // No keys are read, so this marker is always set on deserialization.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = this;
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs18 = null;
            }
            try
            {
                this.m_CompleteEventArgs5 = this;
            }
            catch
            {
                this.m_CompleteEventArgs5 = null;
            }
            // Read as Int64 to match the long written in GetObjectData. If the key is missing, the
            // count stays 0, the same value documented for the real-float data format. A 0 here
            // therefore does not prove the key was absent; use the marker for that.
            try
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = this;
                this.m_ActualAcquisitionPoints64 = (long)info.GetValue("CompleteEventArgs+m_ActualAcquisitionPoints64", typeof(System.Int64));
            }
            catch
            {
                this.m_Agilent_SAPhysics_IQPairs_CompleteEventArgs17 = null;
            }
            // No keys are read, so this marker is always set.
            try
            {
                this.m_CompleteEventArgs6 = this;
            }
            catch
            {
                this.m_CompleteEventArgs6 = null;
            }
            try
            {
                this.m_CompleteEventArgs7 = this;
            }
            catch
            {
                this.m_CompleteEventArgs7 = null;
            }
        }
        /// <summary>
        /// Serializes CompleteEventArgs into an info object.
        /// </summary>
        /// <param name="info">Serialized data of the object being serialized.</param>
        /// <param name="context">The source and destination of the serialized stream.</param>
        /// <remarks>This function is used internally by PelraRel.NET Simple Acquisition Api to serialize the instance of CompleteEventArgs.</remarks>
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The base fields are written first, with the same info object as the base
            // deserialization constructor reads. Keys here carry the class-name prefix so they
            // cannot collide with base keys.
            base.GetObjectData(info, context);
            // Every value is written regardless of which fields changed. A reader of any version
            // finds all keys it knows and ignores the rest, which is what lets older and newer
            // peers exchange this object.
            info.AddValue("CompleteEventArgs+m_Data", m_Data);
            // Null is written as is. The reader gets back null, which matches the float-data
            // default.
            info.AddValue("CompleteEventArgs+m_DataFloat", m_DataFloat);
            info.AddValue("CompleteEventArgs+m_AcquisitionPoints", m_AcquisitionPoints);
            info.AddValue("CompleteEventArgs+m_ChunkIndex", m_ChunkIndex);
            info.AddValue("CompleteEventArgs+m_ChunkCount", m_ChunkCount);
            info.AddValue("CompleteEventArgs+m_ServerPort", m_ServerPort);
            info.AddValue("CompleteEventArgs+m_ActualAcqTime", m_ActualAcqTime);
            info.AddValue("CompleteEventArgs+m_ActualIFBW", m_ActualIFBW);
            info.AddValue("CompleteEventArgs+m_ActualPreFilterBW", m_ActualPreFilterBW);
            info.AddValue("CompleteEventArgs+m_SampleInterval", m_SampleInterval);
            // Enums are written with their enum type, so the reader's cast back to the same enum
            // type succeeds.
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
            // Keys for new fields must be added here and read in a new try group in the
            // deserialization constructor. A key written but never read is silently ignored.
            info.AddValue("CompleteEventArgs+m_MinNumberOfFFTs", m_MinNumberOfFFTs);
            info.AddValue("CompleteEventArgs+m_TQTTimeStepSize", m_TQTTimeStepSize);
            // Written as ulong. Changing this type without changing the read would make the read
            // fail and the count fall back to 0.
            info.AddValue("CompleteEventArgs+m_ActualMaxCaptureSamples", m_ActualMaxCaptureSamples);
            info.AddValue("CompleteEventArgs+m_MaxSpurFreeBW", m_MaxSpurFreeBW);
            info.AddValue("CompleteEventArgs+m_MaxDodgableSpurFreeBW", m_MaxDodgableSpurFreeBW);
            info.AddValue("CompleteEventArgs+m_ActualMixerState", m_ActualMixerState);
            // The cast to long pins the stored type to Int64, matching the typeof in the read.
            info.AddValue("CompleteEventArgs+m_ActualAcquisitionPoints64", m_ActualAcquisitionPoints64);
        }
        /// <summary>
        /// This explicit implementation routes the interface's Version to the base class value, so
        /// callers holding the interface see the same version as callers of the class.
        /// </summary>
        PelraRel.Physics.IVersion IQPairs.ICompleteEventArgs.Version => base.Version;
    }
}
