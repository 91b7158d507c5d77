/*
 * Extends the list-sequence events contract with adding and removing a sequence-prepared handler,
 * keyed by Guid.
 */
using System;

namespace PelraRel.SAPhysics.ListSequence
{
    public interface IListSequenceEventsAlgorithm2 : IListSequenceEventsAlgorithm
    {
        void AddSequencePreparedEventHandler(EventHandler d, Guid guid);

        void RemoveSequencePreparedEventHandler(EventHandler d, Guid guid);
    }
}
