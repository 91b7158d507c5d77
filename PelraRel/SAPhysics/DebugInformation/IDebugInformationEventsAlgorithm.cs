/*
 * Declares the debug-information completion callback and an interface that adds or removes such
 * callbacks, each paired with a Guid.
 */
using PelraRel.Physics;
using System;

namespace PelraRel.SAPhysics.DebugInformation
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IDebugInformationEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
