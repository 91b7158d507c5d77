namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Low bits of a serial-bus packet command that say what the packet transfers.
    /// </summary>
    public static class Sb2TransferCode
    {
        /// <summary>
        /// Clocks the packet's data field out as a whole word (the bus data command).
        /// </summary>
        public const uint VariableCompleteWordTransfer = PcsBits.BusDataMask;
    }
}
