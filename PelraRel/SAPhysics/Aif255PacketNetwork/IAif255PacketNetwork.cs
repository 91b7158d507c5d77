/*
 * Declares this algorithm's completion callback and its handler registration contract, where each
 * Add is paired with a Remove.
 */
using PelraRel.Physics;
using System;
using System.Diagnostics.CodeAnalysis;

namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
    /// <summary>
    /// A separate type from the same-named delegates in other namespaces, so those are not
    /// assignable to it without wrapping.
    /// </summary>
    public delegate void CompleteEventHandler(Object sender, Object outputs);

    public interface IAif255PacketNetworkEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);
        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
