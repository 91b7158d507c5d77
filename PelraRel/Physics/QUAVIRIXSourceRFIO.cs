namespace PelraRel.Physics
{
    /// <summary>
    /// The front panel port the internal source drives: the first RF output, the RF output
    /// through the RFIO switch, or one of the two RF input/output ports.
    /// </summary>
    public enum QUAVIRIXSourceRFIO
    {
        RFO_1,
        RFOutN,
        RFIO1,
        RFIO2
    }
}
