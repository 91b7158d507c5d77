using System;

namespace csmatio.types
{
    /// <summary>
    /// Describes how values of a storage type are converted to and from bytes.
    /// </summary>
    public interface ByteStorageSupport
    {
        /// <summary>
        /// The number of bytes allocated for a single value
        /// </summary>
        int GetBytesAllocated { get; }

        /// <summary>
        /// Builds a value from its byte representation
        /// </summary>
        /// <param name="bytes">The bytes of the value</param>
        /// <returns>The value</returns>
        object BuildFromBytes(byte[] bytes);

        /// <summary>
        /// Gets the byte representation of a value
        /// </summary>
        /// <param name="val">The value</param>
        /// <returns>The bytes of the value</returns>
        byte[] GetByteArray(object val);

        /// <summary>
        /// The type of the stored values
        /// </summary>
        Type GetStorageType { get; }
    }

    /// <summary>
    /// Creates arrays of a generic element type.
    /// </summary>
    /// <typeparam name="T">The element type</typeparam>
    public interface GenericArrayCreator<T>
    {
        /// <summary>
        /// Creates an array for an m by n matrix
        /// </summary>
        /// <param name="m">Number of rows</param>
        /// <param name="n">Number of columns</param>
        /// <returns>The new array</returns>
        T[] CreateArray(int m, int n);
    }
}
