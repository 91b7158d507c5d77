namespace PelraRel.SAPhysics.BBIQ
{
    using PelraRel.Physics;

    /// <summary>
    /// What a BBIQ request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IBBIQRequest3 : IPhysicsRequest, IBBIQParams3, IBBIQEvents
    {
    }
}
