namespace PelraRel.DriverInterfaces
{
    /// <summary>
    /// Definitions shared with the PCI board driver.
    /// </summary>
    public static class Circe
    {
        /// <summary>
        /// Bytes in one element of a PCI memory transfer.
        /// </summary>
        public enum Size
        {
            Bytes = 1,
            Words = 2,
            DoubleWords = 4,
            QuadWords = 8
        }

        /// <summary>
        /// Driver I/O control codes for single PCI accesses, built as CTL_CODE(0x22, function,
        /// METHOD_BUFFERED, access) like the board's other codes (see FeldsparIoctls). The function
        /// numbers (0x800, 0x801) are not given in the sources; they are chosen here.
        /// </summary>
        public enum Ioctl : uint
        {
            PCI_READ = 0x226000,    // function 0x800, read access
            PCI_WRITE = 0x22A004    // function 0x801, write access
        }

        /// <summary>
        /// The board's PCI memory regions (base address registers).
        /// </summary>
        public enum PCI_MEM_TYPE : uint
        {
            PCI_MEM0 = 0,
            PCI_MEM1 = 1
        }
    }
}
