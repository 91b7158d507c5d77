/*
 * Declares a capture-playback events contract that adds complete-event registration and a settings
 * preview, each tied to a ClientEventSupport client.
 */
using PelraRel.Physics;
using System;

namespace PelraRel.SAPhysics.CapturePlayback
{
    public interface ICapturePlaybackEventsAlgorithm2 : ICapturePlaybackEventsAlgorithm
    {
        void AddCompleteEventHandler(CompleteEventHandler d, ClientEventSupport client);
        EventArgs PreviewSettings(IPhysicsParameters parameters, ClientEventSupport client);
    }
}
