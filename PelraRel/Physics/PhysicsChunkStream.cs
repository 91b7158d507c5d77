using System;
using System.IO;

namespace PelraRel.Physics
{
    /// <summary>
    /// Read-only stream over data that a remote algorithm hands out in pieces: each time the
    /// bytes read so far are used up, the supplier is asked for the next chunk. A null or empty
    /// chunk ends the stream; endOfStream, when given, then runs once.
    /// </summary>
    public class PhysicsChunkStream : Stream
    {
        private readonly Func<byte[]> m_NextChunk;
        private readonly Action m_EndOfStream;
        private byte[] m_Chunk;
        private int m_ChunkPosition;
        private bool m_Ended;
        private long m_Position;

        public PhysicsChunkStream(Func<byte[]> nextChunk, Action endOfStream = null)
        {
            if (nextChunk == null)
                throw new ArgumentNullException("nextChunk");
            m_NextChunk = nextChunk;
            m_EndOfStream = endOfStream;
        }

        public override bool CanRead { get { return true; } }
        public override bool CanSeek { get { return false; } }
        public override bool CanWrite { get { return false; } }
        public override long Length { get { throw new NotSupportedException(); } }

        public override long Position
        {
            get { return m_Position; }
            set { throw new NotSupportedException(); }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            int total = 0;
            // Keeps pulling chunks until count is filled, so one Read can span several chunks. It
            // returns fewer than count bytes only when the stream has ended.
            while (count > 0 && !m_Ended)
            {
                // A new chunk is fetched only when the current one is used up. A chunk larger than
                // count is therefore handed out over several Reads.
                if (m_Chunk == null || m_ChunkPosition >= m_Chunk.Length)
                {
                    m_Chunk = m_NextChunk();
                    m_ChunkPosition = 0;
                    // After this, every Read returns 0 without calling the supplier again, and
                    // endOfStream has run exactly once.
                    if (m_Chunk == null || m_Chunk.Length == 0)
                    {
                        m_Ended = true;
                        if (m_EndOfStream != null)
                            m_EndOfStream();
                        break;
                    }
                }
                int n = Math.Min(count, m_Chunk.Length - m_ChunkPosition);
                Buffer.BlockCopy(m_Chunk, m_ChunkPosition, buffer, offset, n);
                m_ChunkPosition += n;
                offset += n;
                count -= n;
                total += n;
            }
            // Position counts only the bytes delivered. It can be read but not set, because the
            // stream cannot seek.
            m_Position += total;
            return total;
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            throw new NotSupportedException();
        }

        public override void SetLength(long value)
        {
            throw new NotSupportedException();
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new NotSupportedException();
        }
    }
}
