// Stand-in for the VISA COM library (Ivi.Visa.Interop): the number type FormattedIO488 reads.
namespace Ivi.Visa.Interop
{
    public enum IEEEASCIIType
    {
        ASCIIType_I2 = 2,
        ASCIIType_I4 = 3,
        ASCIIType_R4 = 4,
        ASCIIType_R8 = 5,
        ASCIIType_Any = 12
    }
}
