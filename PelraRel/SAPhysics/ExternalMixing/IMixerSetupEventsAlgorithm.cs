using System;
using PelraRel.Physics;

namespace PelraRel.SAPhysics.ExternalMixing
{
    /// <summary>
    /// Events of the mixer setup algorithm: handlers of the Complete event are added and
    /// removed with the Guid of the request's parameters.
    /// </summary>
    public interface IMixerSetupEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, Guid guid);

        void RemoveCompleteEventHandler(CompleteEventHandler d, Guid guid);
    }
}
