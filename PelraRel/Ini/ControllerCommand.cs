namespace Ini
{
    /// <summary>
    /// Serial-bus controller commands, sent in the high byte of a pack's command word.
    /// The value is not given anywhere in the sources; it is chosen to stay clear of the bit
    /// counts that data packs carry in the same byte for the widths used (up to 32 bits).
    /// </summary>
    public enum ControllerCommand : byte
    {
        CmdLongIOPack = 0xC0
    }
}
