/*
 * Declares the IQ pairs completion delegate, an event-argument interface holding sample arrays in
 * double and float form plus an acquisition point count, chunk position and version, and an
 * interface that registers complete, triggered and wait-for-trigger handlers by Guid.
 */
namespace PelraRel.SAPhysics.IQPairs
{
    using System;

    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface ICompleteEventArgs
    {
        double[] Data { get; }
        float[] DataFloat { get; }
        int AcquisitionPoints { get; }
        int ChunkIndex { get; }
        int ChunkCount { get; }
        Physics.IVersion Version { get; }

        /// <summary>
        /// These setters are the only way the interface offers to fill the data arrays and chunk
        /// position; AcquisitionPoints and Version have no setter here.
        /// </summary>
        void setData(double[] arg);
        void setDataFloat(float[] arg);
        void setChunkIndex(int chunkIndex);
        void setChunkCount(int chunkCount);
    }

    public interface IIQPairsEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void AddTriggeredEventHandler(EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);
        /// <summary>
        /// The wait-for-trigger delegate comes from PelraRel.Physics, so it is the same type used
        /// by SweptBuckets.
        /// </summary>
        void AddWaitForTriggerEventHandler(Physics.WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(Physics.WaitForTriggerEventHandler d, Guid guid);
    }
}
