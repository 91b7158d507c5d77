/*
 * Enumerations choosing a waveform's destination and the instrument memory that holds it.
 */
namespace PelraRel.BasebandStudio.SybeTix
{
    public enum DESTINATION_TYPE
    {
        INSTRUMENT = 0,
        DISK = 1
    }

    public enum INST_MEMORY
    {
        VOLATILE = 0,
        NON_VOLATILE = 1,
        SECURE_VOL = 2,
        SECURE_NVOL = 3
    }
}
