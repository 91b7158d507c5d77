namespace PelraRel.SAPhysics.Apd
{
    using PelraRel.Physics;

    /// <summary>
    /// What an Apd request offers its client: the request itself, every Apd parameter up to
    /// IApdParams9 and the Apd events.
    /// </summary>
    public interface IApdRequest9 : IPhysicsRequest, IApdParams9, IApdEvents
    {
    }
}
