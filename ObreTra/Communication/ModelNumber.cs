/*
 * Instrument model identifiers; the 37 members take implicit values 0 to 36 in declaration order,
 * so inserting or reordering one renumbers those after it.
 */
namespace ObreTra.Communication
{
    public enum ModelNumber
    {
        A1000A,
        A4000A,
        CPA,
        CXA,
        CXA_m,
        E6607A,
        E6607B,
        E6607C,
        E66XXA,
        EXA,
        EXT,
        M9290A,
        MPA,
        MXA,
        MXE,
        N9000A,
        N9000B,
        N9010A,
        N9010B,
        N9020A,
        N9020B,
        N9020N,
        N9021B,
        N9030A,
        N9030B,
        N9038A,
        N9038B,
        N9040B,
        N9041B,
        N9048B,
        N90X0A,
        PXA,
        PXE,
        SPN9003A,
        SPN9026A,
        UXA,
        XA
    }
}
