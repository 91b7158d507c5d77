namespace HwMgr.Addresses
{
    /// <summary>
    /// An address carrying a stream of equal-sized elements rather than one value: whole-stream
    /// reads and writes in each integer width, and the stream's shape.
    /// </summary>
    public interface IDataStreamAddress : IAddress
    {
        void read(int count, byte[] data, bool maskedWrite = false);
        void read(int count, ushort[] data, bool maskedWrite = false);
        void read(int count, uint[] data, bool maskedWrite = false);
        void read(int count, ulong[] data, bool maskedWrite = false);

        void write(int count, byte[] data);
        void write(int count, ushort[] data);
        void write(int count, uint[] data);
        void write(int count, ulong[] data);

        int ElementSize { get; }
        int NumElements { get; }
        int ByteSize { get; }

        /// <summary>
        /// Bytes per element of the stream (0 when it has no elements).
        /// </summary>
        int GetStreamElementSize();
    }
}
