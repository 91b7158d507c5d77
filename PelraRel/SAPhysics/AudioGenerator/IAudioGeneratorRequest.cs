namespace PelraRel.SAPhysics.AudioGenerator
{
    using PelraRel.Physics;

    /// <summary>
    /// What an AudioGenerator request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAudioGeneratorRequest : IPhysicsRequest, IAudioGeneratorParams, IAudioGeneratorEvents
    {
    }
}
