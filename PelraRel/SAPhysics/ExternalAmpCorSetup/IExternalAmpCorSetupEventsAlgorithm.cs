/*
 * Declares the completion delegate and a contract for adding and removing such handlers, each call
 * paired with a Guid.
 */
using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalAmpCorSetup
{
    public delegate void CompleteEventHandler(object sender, object outputs);

    public interface IExternalAmpCorSetupEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
