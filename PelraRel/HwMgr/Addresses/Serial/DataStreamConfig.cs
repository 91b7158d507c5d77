namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Bit order of a data stream packet.
    /// </summary>
    public enum DataStreamConfig : byte
    {
        /// <summary>
        /// Least significant bit first (the bus direction bit).
        /// </summary>
        Bit0First = PcsBits.BusDirMask
    }
}
