namespace PelraRel.SAPhysics.Alignment
{
    using PelraRel.Physics;

    /// <summary>
    /// What an Alignment request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAlignmentRequest : IPhysicsRequest, IAlignmentParams, IAlignmentEvents
    {
    }
}
