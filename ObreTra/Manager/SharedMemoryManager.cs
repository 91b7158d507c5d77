using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace ObreTra.Manager
{
    /// <summary>
    /// The shared memory block that clients use instead of TCP when the IsUsed setting is 1. The
    /// region offsets are DataManager's (SARequest, Status, Data, ...). The block is backed by the file
    /// MapName in the temp folder, which a client process maps (under Mono a named map without a
    /// file belongs to its own process; on Windows the name opens it as well).
    /// </summary>
    public class SharedMemoryManager
    {
        public const string MapName = "ObreTraSharedMemory";
        /// <summary>
        /// Room for the data region at DataManager.Data (0x2000000) and as much again after it.
        /// </summary>
        public const long Capacity = 0x4000000;

        private static readonly object locker = new object();
        private static SharedMemoryManager instance;
        private MemoryMappedFile file;
        private MemoryMappedViewAccessor accessor;

        private SharedMemoryManager()
        {
        }

        public static SharedMemoryManager GetInstance()
        {
            if (instance == null)
            {
                lock (locker)
                {
                    if (instance == null)
                    {
                        instance = new SharedMemoryManager();
                    }
                }
            }
            return instance;
        }

        public void Init()
        {
            lock (locker)
            {
                if (file != null) return;
                file = MemoryMappedFile.CreateFromFile(Path.Combine(Path.GetTempPath(), MapName), FileMode.OpenOrCreate, MapName, Capacity);
                accessor = file.CreateViewAccessor();
            }
        }

        /// <summary>
        /// Writes array[offset..offset+count) at position; a count of 0 writes the rest of the array.
        /// </summary>
        public void WriteArrayToMemory<T>(long position, T[] array, int offset, int count) where T : struct
        {
            if (count <= 0) count = array.Length - offset;
            accessor.WriteArray(position, array, offset, count);
        }

        public byte[] ReadFromMemory(long position, int length)
        {
            byte[] bytes = new byte[length];
            accessor.ReadArray(position, bytes, 0, length);
            return bytes;
        }
    }
}
