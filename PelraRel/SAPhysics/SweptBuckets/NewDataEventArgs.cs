/*
 * Carries one sweep's results from the algorithm to the NewData handler as plain fields. Each
 * field has a get-only property and a separate SetX method that writes it with no checks. A field
 * that is never set keeps its default: null for arrays, zero for numbers, false for flags and
 * Guid.Empty for the identifier. The double and float forms of each trace are independent fields,
 * so setting one leaves the other untouched. The Remoted fields form a second, separate store:
 * nothing in the class copies them into Data1..Data3, and the SetRemotedDataNToDataN methods write
 * their argument rather than the Remoted field.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.SweptBuckets
{
    /// <summary>
    /// The bucket data of one sweep, raised with the NewData event (INewDataEventArgs8) and
    /// marshalled trace by trace (IRemotedEventArgs): DataTrace names the trace (0..2) a packet
    /// carries, the Remoted arrays hold its data, and the SetRemotedDataNToDataN setters hand the
    /// gathered trace on as DataN. Setters store the arrays by reference.
    /// </summary>
    [Serializable]
    public class NewDataEventArgs : PhysicsResultEventArgs, INewDataEventArgs8
    {
        /// <summary>
        /// SweptBucketsAlgorithm.Execute sets this to the request's sweep time, not to a measured
        /// one.
        /// </summary>
        private double m_ActualSweepTime;
        private string m_SelectedAutorangeMode;
        private bool m_SelectedDitherState;
        private string m_TriggerTime;
        private bool m_ADCOverRange;
        private double m_MaximumSweepRateInHzPerSec;
        private double m_TriggerInterpolatorTime;
        /// <summary>
        /// Execute fills this with the first detector's trace, an array of NumberOfBuckets values
        /// handed over without a copy.
        /// </summary>
        private double[] m_Data1;
        /// <summary>
        /// Execute sets Data2 only when the request has at least two detectors (clamped to 1..3),
        /// and Data3 only with three; with NumDetectors 2, Data3 stays null.
        /// </summary>
        private double[] m_Data2;
        private double[] m_Data3;
        /// <summary>
        /// The flag is stored apart from NoiseFactorBuckets; setting it does not check that the
        /// array is non-null.
        /// </summary>
        private bool m_NoiseFactorBucketsReturned;
        private float[] m_NoiseFactorBuckets;
        /// <summary>
        /// Execute copies the request's sweep identifier here; left unset it reads as Guid.Empty.
        /// </summary>
        private Guid m_SweepIdentifier;
        /// <summary>
        /// Execute sets this to the trace length it used, Math.Max(1, DataAmount), so a DataAmount
        /// of 0 reports 1 bucket.
        /// </summary>
        private int m_NumberOfBuckets;
        private bool m_RFPreselectorOverloaded;
        private bool m_ExtSwitchBoxUsed;
        private float[] m_Data1Float;
        private float[] m_Data2Float;
        private float[] m_Data3Float;
        private int m_NumberOfBackgroundBuckets;
        private double m_RBWNoiseBandwidth;
        /// <summary>
        /// Plain int with no range check; whatever the setter is given is kept.
        /// </summary>
        private int m_DataTrace;
        /// <summary>
        /// Separate from m_Data1: nothing in this class moves a Remoted array into Data1 on its
        /// own.
        /// </summary>
        private double[] m_RemotedData1;
        private float[] m_RemotedData1Float;
        private double[] m_RemotedData2;
        private float[] m_RemotedData2Float;
        private double[] m_RemotedData3;
        private float[] m_RemotedData3Float;
        /// <summary>
        /// These three int arrays are stored by reference like the data arrays, and their lengths
        /// are not checked against each other.
        /// </summary>
        private int[] m_AcquisitionPoints;
        private int[] m_ChunkCount;
        private int[] m_ChunkIndex;

        /// <summary>
        /// Getters return the stored field itself, so an array read from a property is the same
        /// object the setter received.
        /// </summary>
        public double ActualSweepTime { get { return m_ActualSweepTime; } }
        public void SetActualSweepTime(double arg) { m_ActualSweepTime = arg; }
        public string SelectedAutorangeMode { get { return m_SelectedAutorangeMode; } }
        public void SetSelectedAutorangeMode(string arg) { m_SelectedAutorangeMode = arg; }
        public bool SelectedDitherState { get { return m_SelectedDitherState; } }
        public void SetSelectedDitherState(bool arg) { m_SelectedDitherState = arg; }
        public string TriggerTime { get { return m_TriggerTime; } }
        public void SetTriggerTime(string arg) { m_TriggerTime = arg; }
        public bool ADCOverRange { get { return m_ADCOverRange; } }
        public void SetADCOverRange(bool arg) { m_ADCOverRange = arg; }
        public double MaximumSweepRateInHzPerSec { get { return m_MaximumSweepRateInHzPerSec; } }
        public void SetMaximumSweepRateInHzPerSec(double arg) { m_MaximumSweepRateInHzPerSec = arg; }
        public double TriggerInterpolatorTime { get { return m_TriggerInterpolatorTime; } }
        public void SetTriggerInterpolatorTime(double arg) { m_TriggerInterpolatorTime = arg; }
        public double[] Data1 { get { return m_Data1; } }
        public void SetData1(double[] arg) { m_Data1 = arg; }
        public double[] Data2 { get { return m_Data2; } }
        public void SetData2(double[] arg) { m_Data2 = arg; }
        public double[] Data3 { get { return m_Data3; } }
        public void SetData3(double[] arg) { m_Data3 = arg; }
        public bool NoiseFactorBucketsReturned { get { return m_NoiseFactorBucketsReturned; } }
        public void SetNoiseFactorBucketsReturned(bool arg) { m_NoiseFactorBucketsReturned = arg; }
        public float[] NoiseFactorBuckets { get { return m_NoiseFactorBuckets; } }
        public void SetNoiseFactorBuckets(float[] arg) { m_NoiseFactorBuckets = arg; }
        public Guid SweepIdentifier { get { return m_SweepIdentifier; } }
        public void SetSweepIdentifier(Guid arg) { m_SweepIdentifier = arg; }
        public int NumberOfBuckets { get { return m_NumberOfBuckets; } }
        public void SetNumberOfBuckets(int arg) { m_NumberOfBuckets = arg; }
        public bool RFPreselectorOverloaded { get { return m_RFPreselectorOverloaded; } }
        public void SetRFPreselectorOverloaded(bool arg) { m_RFPreselectorOverloaded = arg; }
        public bool ExtSwitchBoxUsed { get { return m_ExtSwitchBoxUsed; } }
        public void SetExtSwitchBoxUsed(bool arg) { m_ExtSwitchBoxUsed = arg; }
        public float[] Data1Float { get { return m_Data1Float; } }
        public void SetData1Float(float[] arg) { m_Data1Float = arg; }
        public float[] Data2Float { get { return m_Data2Float; } }
        public void SetData2Float(float[] arg) { m_Data2Float = arg; }
        public float[] Data3Float { get { return m_Data3Float; } }
        public void SetData3Float(float[] arg) { m_Data3Float = arg; }
        public int NumberOfBackgroundBuckets { get { return m_NumberOfBackgroundBuckets; } }
        public void SetNumberOfBackgroundBuckets(int arg) { m_NumberOfBackgroundBuckets = arg; }
        public double RBWNoiseBandwidth { get { return m_RBWNoiseBandwidth; } }
        public void SetRBWNoiseBandwidth(double arg) { m_RBWNoiseBandwidth = arg; }
        public int DataTrace { get { return m_DataTrace; } }
        public void SetDataTrace(int arg) { m_DataTrace = arg; }
        public double[] RemotedData1 { get { return m_RemotedData1; } }
        public void SetRemotedData1(double[] arg) { m_RemotedData1 = arg; }
        public float[] RemotedData1Float { get { return m_RemotedData1Float; } }
        public void SetRemotedData1Float(float[] arg) { m_RemotedData1Float = arg; }
        public double[] RemotedData2 { get { return m_RemotedData2; } }
        public void SetRemotedData2(double[] arg) { m_RemotedData2 = arg; }
        public float[] RemotedData2Float { get { return m_RemotedData2Float; } }
        public void SetRemotedData2Float(float[] arg) { m_RemotedData2Float = arg; }
        public double[] RemotedData3 { get { return m_RemotedData3; } }
        public void SetRemotedData3(double[] arg) { m_RemotedData3 = arg; }
        public float[] RemotedData3Float { get { return m_RemotedData3Float; } }
        public void SetRemotedData3Float(float[] arg) { m_RemotedData3Float = arg; }
        public int[] AcquisitionPoints { get { return m_AcquisitionPoints; } }
        public void SetAcquisitionPoints(int[] arg) { m_AcquisitionPoints = arg; }
        public int[] ChunkCount { get { return m_ChunkCount; } }
        public void SetChunkCount(int[] arg) { m_ChunkCount = arg; }
        public int[] ChunkIndex { get { return m_ChunkIndex; } }
        public void SetChunkIndex(int[] arg) { m_ChunkIndex = arg; }
        /// <summary>
        /// Writes m_Data1 exactly as SetData1 does; Data1 then returns the argument, and
        /// RemotedData1 is left as it was.
        /// </summary>
        public void SetRemotedData1ToData1(double[] arg) { m_Data1 = arg; }
        /// <summary>
        /// The float counterpart writes m_Data1Float, the same field that SetData1Float writes.
        /// </summary>
        public void SetRemotedData1FloatToData1Float(float[] arg) { m_Data1Float = arg; }
        public void SetRemotedData2ToData2(double[] arg) { m_Data2 = arg; }
        public void SetRemotedData2FloatToData2Float(float[] arg) { m_Data2Float = arg; }
        /// <summary>
        /// Same pattern for trace 3, writing m_Data3 here and m_Data3Float on the next line.
        /// </summary>
        public void SetRemotedData3ToData3(double[] arg) { m_Data3 = arg; }
        public void SetRemotedData3FloatToData3Float(float[] arg) { m_Data3Float = arg; }
    }
}
