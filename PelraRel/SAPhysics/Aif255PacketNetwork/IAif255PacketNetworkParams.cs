/*
 * Packet network request parameters: a command defaulting to Read, and a data buffer whose initial
 * value is null rather than an empty array.
 */
namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
    using PelraRel.Physics;

    public interface IAif255PacketNetworkParams
    {
        [RequestInitString("PelraRel.SAPhysics.Aif255PacketNetwork.PacketNetworkCommands.Read")]
        PacketNetworkCommands Command { get; set; }

        [RequestInitString("null")]
        byte[] Data { get; set; }
    }
}
