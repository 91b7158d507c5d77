namespace PelraRel.SAPhysics.AudioAcquisition
{
    using PelraRel.Physics;

    /// <summary>
    /// What an AudioAcquisition request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAudioAcquisitionRequest : IPhysicsRequest, IAudioAcquisitionParams, IAudioAcquisitionEvents
    {
    }
}
