/*
 * Packet network completion result carrying a byte buffer, read through Data and assigned through
 * SetData.
 */
namespace PelraRel.SAPhysics.Aif255PacketNetwork
{
    public interface ICompleteEventArgs1
    {
        byte[] Data { get; }

        void SetData(byte[] arg);
    }
}
