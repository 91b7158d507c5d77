namespace PelraRel.SAPhysics.CapturePlayback
{
    using PelraRel.Physics;

    /// <summary>
    /// What a CapturePlayback request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface ICapturePlaybackRequest4 : IPhysicsRequest, ICapturePlaybackParams3, ICapturePlaybackEvents
    {
    }
}
