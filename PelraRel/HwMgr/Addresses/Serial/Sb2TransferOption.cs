namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Options of a word transfer packet.
    /// </summary>
    public enum Sb2TransferOption : byte
    {
        /// <summary>
        /// The word goes on in the next packet, so it is not checked as complete here (the bus
        /// continue bit).
        /// </summary>
        InhibitWordValidCheck = PcsBits.BusContMask
    }
}
