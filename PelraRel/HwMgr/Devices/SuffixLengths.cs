/*
 * Holds two byte constants, the PCI and ILB suffix lengths.
 */
namespace HwMgr.Devices
{
    public class SuffixLengths
    {
        public const byte PCI_SUFFIX_LEN = 1;
        public const byte ILB_SUFFIX_LEN = 4;
    }
}
