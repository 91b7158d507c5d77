// Stand-in for the VISA COM library (Ivi.Visa.Interop): an open session to one instrument.
namespace Ivi.Visa.Interop
{
    public interface IVisaSession
    {
        string ResourceName { get; }

        /// <summary>VISA interface code of the session's bus: 1 GPIB, 4 ASRL, 6 TCPIP, 7 USB.</summary>
        short HardwareInterfaceType { get; }

        int Timeout { get; set; }

        void Close();
    }
}
