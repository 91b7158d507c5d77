namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
    using PelraRel.Physics;

    /// <summary>
    /// What an Aif255PacketNetwork request offers its client: the request itself, its parameters and its events.
    /// </summary>
    public interface IAif255PacketNetworkRequest : IPhysicsRequest, IAif255PacketNetworkParams, IAif255PacketNetworkEvents
    {
    }
}
