namespace PelraRel.SAPhysics.ListSequence
{
    using PelraRel.Physics;

    /// <summary>
    /// What a ListSequence request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IListSequenceRequest7 : IPhysicsRequest, IListSequenceParams5, IListSequenceEvents3
    {
    }
}
