#region

using System;
using PelraRel.Physics;
using PelraRel.SAPhysics.ExternalMixing;

#endregion

namespace PelraRel.SAPhysics.ExternalMixing
{
    /// <summary>
    ///  physics algorithm events algorithm use for recording external mixer data.
    /// </summary>
    public interface IMixerSetupEventsAlgorithm2 : IMixerSetupEventsAlgorithm
    {
        /// <summary>
        ///  Add an event handler for client defined complete events.
        /// </summary>
        /// <param name="d">The delegate to use as a callback for the event.</param>
        /// <param name="clientInfo">Enumerator for the client type.</param>
        void AddCompleteEventHandler(CompleteEventHandler d,
                                     ClientEventSupport clientInfo);

        /// <summary>
        /// Preview mixer settings.
        /// </summary>
        /// <param name="parameters">The physics library parameters (to pass to the mixer for proper
        /// preview).</param>
        /// <param name="client">The client type that is receiving the response.</param>
        /// <returns>An event args object that is used when running the physics library in
        /// asynchronous mode. It allows for two way communication.</returns>
        EventArgs PreviewSettings(IPhysicsParameters parameters, ClientEventSupport client);
    }
}
