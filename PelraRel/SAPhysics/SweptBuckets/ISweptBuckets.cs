/*
 * Declares new-data and completion delegates, an event-argument interface holding up to three data
 * arrays in double and float form with per-entry acquisition points and chunk positions, and an
 * interface that registers complete, new-data, trigger and wait-for-trigger handlers by Guid.
 */
namespace PelraRel.SAPhysics.SweptBuckets
{
    using System;

    public delegate void NewDataEventHandler(object sender, object e);
    /// <summary>
    /// Both delegates have the same signature but are distinct types, so a delegate of one cannot
    /// be passed where the other is expected without creating a new delegate from the same method.
    /// </summary>
    public delegate void CompleteEventHandler(object sender, object e);

    public interface IRemotedEventArgs
    {
        int DataTrace { get; }
        double[] RemotedData1 { get; }
        float[] RemotedData1Float { get; }
        double[] RemotedData2 { get; }
        float[] RemotedData2Float { get; }
        double[] RemotedData3 { get; }
        float[] RemotedData3Float { get; }
        /// <summary>
        /// Unlike the IQ pairs arguments, acquisition points, chunk count and chunk index are
        /// arrays rather than single ints.
        /// </summary>
        int[] AcquisitionPoints { get; }
        int[] ChunkCount { get; }
        int[] ChunkIndex { get; }

        void SetDataTrace(int arg);
        void SetRemotedData1(double[] arg);
        void SetRemotedData1Float(float[] arg);
        void SetRemotedData2(double[] arg);
        void SetRemotedData2Float(float[] arg);
        void SetRemotedData3(double[] arg);
        void SetRemotedData3Float(float[] arg);
        void SetAcquisitionPoints(int[] arg);
        void SetChunkCount(int[] arg);
        void SetChunkIndex(int[] arg);
        void SetRemotedData1ToData1(double[] arg);
        void SetRemotedData1FloatToData1Float(float[] arg);
        void SetRemotedData2ToData2(double[] arg);
        void SetRemotedData2FloatToData2Float(float[] arg);
        void SetRemotedData3ToData3(double[] arg);
        void SetRemotedData3FloatToData3Float(float[] arg);
    }

    public interface ISweptBucketsEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void AddNewDataEventHandler(NewDataEventHandler d, Guid guid);
        void RemoveNewDataEventHandler(NewDataEventHandler d, Guid guid);
        void AddTriggerEventHandler(EventHandler d, Guid guid);
        void RemoveTriggerEventHandler(EventHandler d, Guid guid);
        /// <summary>
        /// The wait-for-trigger delegate is the same Physics type used by the IQ pairs interface,
        /// so one delegate instance can be registered with both.
        /// </summary>
        void AddWaitForTriggerEventHandler(Physics.WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(Physics.WaitForTriggerEventHandler d, Guid guid);
    }
}
