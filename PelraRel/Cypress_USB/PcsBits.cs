/*
 * Collects named integer constants: a buffer length, bus bit masks and a default clock frequency.
 * BusDirMask, BusPauseMask and BusContMask are single bits above the five low bits covered by
 * BusPcsMask.
 */
namespace Cypress_USB
{
    public class PcsBits
    {
        public const int BufWordLen = 32;
        public const int BusPcsMask = 0x1F;
        public const int BusIdleMask = 0x0F;
        public const int BusSlctMask = 0x0E;
        public const int BusCtrlMask = 0x0D;
        public const int BusDataMask = 0x1B;
        public const int BusDataMaskNoXclk = 0x0B;
        public const int BusDirMask = 0x20;
        public const int BusPauseMask = 0x40;
        public const int BusContMask = 0x80;
        public const int DefClockFreq = 33000000;
    }

}
