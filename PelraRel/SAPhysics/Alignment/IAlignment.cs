/*
 * Declares a completion delegate and an interface through which alignment algorithms accept begin,
 * end and complete handlers, each add and remove taking a Guid.
 */
namespace PelraRel.SAPhysics.Alignment
{
    using System;

    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IAlignmentEventsAlgorithm
    {
        /// <summary>
        /// Begin and end use the standard EventHandler, while completion uses this namespace's own
        /// delegate with an untyped outputs argument.
        /// </summary>
        void AddBeginEventHandler(EventHandler d, Guid guid);
        void RemoveBeginEventHandler(EventHandler d, Guid guid);
        void AddEndEventHandler(EventHandler d, Guid guid);
        void RemoveEndEventHandler(EventHandler d, Guid guid);
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
