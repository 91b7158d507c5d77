namespace PelraRel.SAPhysics.RealTimeSA
{
    using System;
    using PelraRel.Physics;

    /// <summary>
    /// What a RealTimeSA algorithm offers its requests: handlers added and removed per request,
    /// keyed by the Guid of the request's parameters, and the event data handed out in chunks.
    /// </summary>
    public interface IRealTimeSAEventsAlgorithm
    {
        void AddWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void RemoveWaitForTriggerEventHandler(WaitForTriggerEventHandler d, Guid guid);
        void AddTriggeredEventHandler(EventHandler d, Guid guid);
        void RemoveTriggeredEventHandler(EventHandler d, Guid guid);
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void AddNewPersistenceDataEventHandler(NewPersistenceDataEventHandler d, Guid guid);
        void RemoveNewPersistenceDataEventHandler(NewPersistenceDataEventHandler d, Guid guid);
        void AddNewSpectrumDataEventHandler(NewSpectrumDataEventHandler d, Guid guid);
        void RemoveNewSpectrumDataEventHandler(NewSpectrumDataEventHandler d, Guid guid);
        void AddNewSpectrogramDataEventHandler(NewSpectrogramDataEventHandler d, Guid guid);
        void RemoveNewSpectrogramDataEventHandler(NewSpectrogramDataEventHandler d, Guid guid);

        // A remote client pulls the data of an event in chunks; an empty chunk ends the data.
        byte[] GetPersistenceDataChunk(CompressType compressType);
        byte[] GetSpectrumDataChunk(int traceIndex);
        byte[] GetSpectrogramDataChunk();
        byte[] GetSpectrogramSliceTimeChunk();
        byte[] GetPvTDataChunk();
        byte[] GetPvTSliceTimeChunk();
    }
}
