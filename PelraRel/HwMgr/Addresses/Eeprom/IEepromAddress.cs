
namespace HwMgr.Addresses.Eeprom
{
    public interface IEepromAddress : IAddress
    {
        /// <summary>
        /// Highest address this EEPROM accepts.
        /// </summary>
        int MaxAddress { get; }
        int SlotValue { get; }

        EepromAddress.BusType AddressBusType { get; }

        /// <summary>
        /// Queries the current device status on each call.
        /// </summary>
        EepromAddress.Status GetStatus();

        /// <summary>
        /// read data, this method will read but not write the EEPROM
        /// </summary>
        void read(int byteCount, byte[] trgtPtr, int startOffset);

        /// <summary>
        /// write data, this method will read-modify-write, so it is slower than 
        /// the base implementation, but handles updates that are not aligned to
        /// EEPROM page boundaries
        /// </summary>
        void write(int byteCount, byte[] trgtPtr, int startOffset);
    }
}
