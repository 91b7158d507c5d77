namespace Ini
{
    /// <summary>
    /// Register offsets in the serial-bus controller, sent in the low byte of a long I/O pack's
    /// command word. The values are not given anywhere in the sources; they are chosen here.
    /// </summary>
    public enum Alignment : byte
    {
        o_DevAdrsHigh = 0x04,
        o_DevAdrsLow = 0x05
    }
}
