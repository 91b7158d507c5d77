namespace PelraRel.SAPhysics.TDSBuckets
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// What an algorithm serving TDSBuckets requests offers: its events, with handlers added and
    /// removed under the Guid of the request's parameters, and the chunks a remote client reads
    /// the detector data (double or float, from the given offset) and the scan times through.
    /// </summary>
    public interface ITDSBucketsEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void AddNewDataEventHandler(NewDataEventHandler d, Guid guid);
        void RemoveNewDataEventHandler(NewDataEventHandler d, Guid guid);
        void AddTriggeredEventHandler(EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);
        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void AddWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);
        void RemoveWaitingToArmTriggerEventHandler(WaitingToArmTriggerEventHandler d, Guid guid);

        byte[] GetNewDataChunk(INewDataEventArgs1 newDataEventArgs, int offset);
        byte[] GetNewDataFloatChunk(INewDataEventArgs1 newDataEventArgs, int offset);
        byte[] GetScanTimeChunk();
    }
}
