namespace PelraRel.Physics.CalData
{
    /// <summary>
    /// Rows of the DDSInitInfos cal file. Rows 0 to 5 are the temperature-sensor limits that
    /// GriffinDDSControl.DDSInitInfosRowChanged handles by number; the rows after them are chosen.
    /// </summary>
    public enum DDSInitInfos
    {
        gDAC0AHighVal = 6,
        gDAC0ALowVal = 7,
        DDSSerialLink = 8,
    }
}
