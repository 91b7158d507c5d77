namespace HwMgr.Mgrs
{
    /// <summary>
    /// Parts of a serial-bus packet command word (width in the high byte, command in the low
    /// byte), as the flash parts build them: (32 &lt;&lt; 8) + LongWord clocks a 32-bit data word,
    /// + ContMask keeps the part selected for the next word, and (delayCount &lt;&lt; 8) + Word is
    /// the 16-bit bus pause (0x104F).
    /// </summary>
    public enum PackType : byte
    {
        LongWord = HwMgr.Addresses.PcsBits.BusDataMask,
        ContMask = HwMgr.Addresses.PcsBits.BusContMask,
        Word = HwMgr.Addresses.PcsBits.BusPauseMask | HwMgr.Addresses.PcsBits.BusIdleMask,
        delayCount = 16
    }
}
