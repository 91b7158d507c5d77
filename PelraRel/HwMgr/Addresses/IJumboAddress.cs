namespace HwMgr.Addresses
{
    /// <summary>
    /// Two basic access patterns should be available, singular read and write for a data type, or read and write of an array of data types
    /// </summary>
    public interface IJumboAddress : IAddress
    {
        /// <summary>
        /// Copies count elements from the address into value, starting at index startPos, so
        /// startPos plus count must fit in the array.
        /// </summary>
        void read(int count, byte[] value, int startPos, bool maskedWrite = false);
        void read(int count, ushort[] value, int startPos, bool maskedWrite = false);
        void read(int count, uint[] value, int startPos, bool maskedWrite = false);
        void read(int count, ulong[] value, int startPos, bool maskedWrite = false);

        void write(int count, byte[] value, int startPos);
        void write(int count, ushort[] value, int startPos);
        void write(int count, uint[] value, int startPos);
        void write(int count, ulong[] value, int startPos);

        /// <summary>
        /// Size of one element in bytes; with NumElements this gives ByteSize.
        /// </summary>
        int ElementSize { get; }

        int NumElements { get; }

        int ByteSize { get; }

        /// <summary>
        /// Generic form of the typed overloads above, limited to value types.
        /// </summary>
        void read<DataType>(int count, DataType[] value, int startPos, bool maskedWrite = false)
         where DataType : struct;

        void write<DataType>(int count, DataType[] value, int startPos)
         where DataType : struct;
    }
}
