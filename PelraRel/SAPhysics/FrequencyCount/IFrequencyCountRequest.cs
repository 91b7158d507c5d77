namespace PelraRel.SAPhysics.FrequencyCount
{
    using PelraRel.Physics;

    /// <summary>
    /// What a FrequencyCount request offers its client: the request itself, the counter parameters and the FrequencyCount events.
    /// </summary>
    public interface IFrequencyCountRequest : IPhysicsRequest, IFrequencyCountParams, IFrequencyCountEvents
    {
    }
}
