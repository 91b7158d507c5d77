/*
 * Alignment notifications: Begin and End use plain EventHandler, while Complete uses its own
 * handler type.
 */
namespace PelraRel.SAPhysics.Alignment
{
    using System;

    public interface IAlignmentEvents
    {
        event EventHandler Begin;

        event CompleteEventHandler Complete;

        event EventHandler End;
    }
}
