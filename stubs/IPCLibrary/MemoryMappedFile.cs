// Stand-in for IPCLibrary.MemoryMappedFile, the named shared-memory block that the physics
// server writes result arrays into (PhysicsAlgorithm.SharedMemoryPool_Write) and the event
// shims read them back from (PhysicsResultShim1.SharedMemoryPool_Read). It is built on the
// framework's named memory-mapped files. Offsets and counts are in elements of the array type.
using System;
using System.IO.MemoryMappedFiles;

namespace IPCLibrary
{
    public class MemoryMappedFile : IDisposable
    {
        private readonly System.IO.MemoryMappedFiles.MemoryMappedFile m_File;
        private readonly MemoryMappedViewAccessor m_View;

        /// <summary>Opens the block called name, creating it with size bytes if it does not exist.</summary>
        public MemoryMappedFile(int size, string name)
        {
            Size = size;
            Name = name;
            m_File = System.IO.MemoryMappedFiles.MemoryMappedFile.CreateOrOpen(name, size);
            m_View = m_File.CreateViewAccessor(0, size);
        }

        public int Size { get; private set; }

        public string Name { get; private set; }

        /// <summary>Copies count values from buffer[bufferOffset] to element dataOffset of the block.</summary>
        public void Write(double[] buffer, int bufferOffset, int dataOffset, int count)
        {
            m_View.WriteArray((long)dataOffset * sizeof(double), buffer, bufferOffset, count);
        }

        public void Write(float[] buffer, int bufferOffset, int dataOffset, int count)
        {
            m_View.WriteArray((long)dataOffset * sizeof(float), buffer, bufferOffset, count);
        }

        /// <summary>Copies count values from element dataOffset of the block to buffer[bufferOffset].</summary>
        public void Read(double[] buffer, int bufferOffset, int dataOffset, int count)
        {
            m_View.ReadArray((long)dataOffset * sizeof(double), buffer, bufferOffset, count);
        }

        public void Read(float[] buffer, int bufferOffset, int dataOffset, int count)
        {
            m_View.ReadArray((long)dataOffset * sizeof(float), buffer, bufferOffset, count);
        }

        public void Dispose()
        {
            m_View.Dispose();
            m_File.Dispose();
        }
    }
}
