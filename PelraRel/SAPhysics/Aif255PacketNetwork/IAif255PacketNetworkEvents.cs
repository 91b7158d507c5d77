/*
 * Event surface for a packet network request: a single Complete notification.
 */
namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
    public interface IAif255PacketNetworkEvents
    {
        event CompleteEventHandler Complete;
    }
}
