/*
 * Commands for a packet network request; Read is zero and the request default.
 */
namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
    public enum PacketNetworkCommands
    {
        Read,
        Write,
        Reset
    }
}
