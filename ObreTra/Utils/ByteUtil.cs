/*
 * Converts bytes to ASCII text, and structs to and from their marshalled bytes through a temporary
 * unmanaged buffer that is freed even when marshalling throws.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ObreTra.Utils
{
    /// <summary>
    /// Byte conversions for the TCP frames and the shared-memory blocks.
    /// </summary>
    public class ByteUtil
    {
        public static string GetStringByAscii(byte[] data)
        {
            // Bytes above 0x7F decode to '?'.
            return Encoding.ASCII.GetString(data);
        }

        /// <summary>
        /// The struct's marshalled layout, byte for byte.
        /// </summary>
        public static byte[] StructToBytes<T>(T structure) where T : struct
        {
            // This is the unmanaged size; with Pack = 1 it is the sum of the fields, e.g. 4 for
            // Tail and 104 for HeadTest.
            int size = Marshal.SizeOf<T>();
            byte[] bytes = new byte[size];
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // false, because the new buffer holds no earlier structure to free.
                Marshal.StructureToPtr(structure, buffer, false);
                Marshal.Copy(buffer, bytes, 0, size);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            return bytes;
        }

        public static T BytesToStuct<T>(byte[] bytes) where T : struct
        {
            int size = Marshal.SizeOf<T>();
            IntPtr buffer = Marshal.AllocHGlobal(size);
            try
            {
                // At most size bytes are copied, so extra bytes in a longer array are ignored.
                Marshal.Copy(bytes, 0, buffer, Math.Min(size, bytes.Length));
                return Marshal.PtrToStructure<T>(buffer);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
