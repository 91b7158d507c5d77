// Stand-in for the VISA COM library (Ivi.Visa.Interop): a message-based session (text I/O).
namespace Ivi.Visa.Interop
{
    public interface IMessage : IVisaSession
    {
        void WriteString(string data);

        string ReadString(int count);
    }
}
