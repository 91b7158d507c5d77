namespace PelraRel.SAPhysics.NoiseSource
{
    using PelraRel.Physics;

    /// <summary>
    /// What a NoiseSource request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface INoiseSourceRequest2 : IPhysicsRequest, INoiseSourceParams2, INoiseSourceEvents
    {
    }
}
