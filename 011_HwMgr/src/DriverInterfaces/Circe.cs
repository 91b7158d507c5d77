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
    }
}
