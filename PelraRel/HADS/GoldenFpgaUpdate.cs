using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.IO;

namespace HADS
{
    public class GoldenFpgaUpdate
    {

        public class GoldenImageRegion
        {
            public UInt32 StartAddress { get; set; }
            public UInt32 Length { get; set; }
        }

        public class GoldenImageInfo
        {
            string m_ReportedVerion;

            public string ReportedVersion {
                get { return m_ReportedVerion; }
                set
                {
                    m_ReportedVerion = value;
                    ComputeControlCodeVersion();
                }
            }

            public string HashValue { get; set; }
            public string FastHashValue { get; set; }
            public ushort ControlCodeVersion { get { return m_ControlCodeVersion; } }
            List<GoldenImageRegion> m_Regions;
            public List<GoldenImageRegion> Regions { get { return m_Regions; } set { m_Regions = value; } }

            ushort m_ControlCodeVersion;

            private void ComputeControlCodeVersion()
            {
                String[] parts = m_ReportedVerion.Split('.');
                if (parts == null || parts.Length != 4)
                {
                    m_ControlCodeVersion = 0;
                }
                try
                {
                    m_ControlCodeVersion = (ushort)(ushort.Parse(parts[0]) << 12 |
                                                    ushort.Parse(parts[1]) << 8  |
                                                    ushort.Parse(parts[2]) << 4  |
                                                    ushort.Parse(parts[3]));
                }
                catch
                {
                    m_ControlCodeVersion = 0;
                }
            }
        }

        public interface IDataProvider
        {
            bool Read(UInt32 address, byte[] buffer);
        }

        public List<GoldenImageInfo> m_GoldenImages;

        GoldenImageInfo m_InstalledVersion;
        public GoldenImageInfo InstalledVersion
        {
            get { return m_InstalledVersion; }
            set { m_InstalledVersion = value; }
        }

        public class HashInfo
        {
            public enum WhichHash
            {
                Complete,
                Fast
            }
            /// <summary>
            /// Number of leading image bytes, taken across regions in order, covered by the fast
            /// hash.
            /// </summary>
            public const int FastHashLength = 10240;        // length of initial section of flash to compare to make quick determination of whether to update anything

            byte[] m_HashValue;
            byte[] m_FastHashValue;
            List<UInt32> m_Offsets;
            List<UInt32> m_Lengths;

            public  byte[] HashValue { get { return m_HashValue; } }
            public byte[] FastHashValue { get { return m_FastHashValue; } }

            public IList<UInt32> Offsets { get { return m_Offsets; } }
            public IList<UInt32> Lengths { get { return m_Lengths; } }

            internal HashInfo(byte[] hashIn, byte[] fastHashIn, List<McsFpgaUpdate.DataChunk> chunks)
            {
                m_HashValue = hashIn;
                m_FastHashValue = fastHashIn;
                m_Offsets = new List<UInt32>();
                m_Lengths = new List<UInt32>();
                foreach (var chunk in chunks)
                {
                    m_Offsets.Add(chunk.Address);
                    m_Lengths.Add((uint)chunk.Data.Length);
                }
            }
            internal HashInfo(byte[] hashIn, byte[] fastHashIn, List<GoldenImageRegion> regions)
            {
                m_HashValue = hashIn;
                m_FastHashValue = fastHashIn;
                m_Offsets = new List<UInt32>();
                m_Lengths = new List<UInt32>();
                foreach (var region in regions)
                {
                    m_Offsets.Add(region.StartAddress);
                    m_Lengths.Add(region.Length);
                }
            }
            internal HashInfo()
            {
                m_HashValue = new byte[] { };
                m_FastHashValue = new byte[] { };
                m_Offsets = new List<UInt32>();
                m_Lengths = new List<UInt32>();
                m_Offsets.Add(0);
                m_Lengths.Add(0);
            }
        }

        /// <summary>
        /// Hashes the chunks as one continuous byte stream, addresses excluded, so VerifyHash must
        /// read flash regions in the same order and lengths. The fast hash stops after the first
        /// FastHashLength bytes.
        /// </summary>
        public HashInfo ComputeHash(List<McsFpgaUpdate.DataChunk> dataChunks)
        {
            byte[] hash = null;
            byte[] fastHash = null;
            HashInfo info = null;

            int fastHashLength = HashInfo.FastHashLength;       // hash computations need to be in terms of blocks, that's how the FPGA will do it so we can't change the length of the values we hash
            using (SHA256 sha256 = SHA256.Create())
            {
                using (SHA256 fastSha = SHA256.Create())
                {
                    // toss all the bytes through
                    if (dataChunks.Count > 1)                              // if there's more than one inner data chunk...compute
                    {
                        // all the data chunks but the last are hashed with transform block
                        for (int chunkIdx = 0; chunkIdx < dataChunks.Count - 1; chunkIdx++)
                        {
                            sha256.TransformBlock(dataChunks[chunkIdx].Data, 0, dataChunks[chunkIdx].Data.Length, dataChunks[chunkIdx].Data, 0);
                            if (fastHashLength > dataChunks[chunkIdx].Data.Length)
                            {
                                fastSha.TransformBlock(dataChunks[chunkIdx].Data, 0, dataChunks[chunkIdx].Data.Length, dataChunks[chunkIdx].Data, 0);
                                fastHashLength -= dataChunks[chunkIdx].Data.Length;
                            }
                            else if (fastHashLength > 0)
                            {
                                // Completes the fast hash inside this chunk once the remaining
                                // byte budget fits in it, e.g. 10240 left of a 20000-byte chunk.
                                fastSha.TransformFinalBlock(dataChunks[chunkIdx].Data, 0, fastHashLength);
                                fastHashLength = 0;     // this serves as a message to not calc any more fast hashes
                            }
                        }
                        int chunkNum = dataChunks.Count - 1;
                        sha256.TransformFinalBlock(dataChunks[chunkNum].Data, 0, dataChunks[chunkNum].Data.Length);
                        if (fastHashLength > 0)                                 // message means that we need to keep going...
                        {
                            fastSha.TransformFinalBlock(dataChunks[chunkNum].Data, 0, Math.Min(fastHashLength, dataChunks[chunkNum].Data.Length));
                        }
                        hash = sha256.Hash;
                        fastHash = fastSha.Hash;
                    }
                    else
                    {
                        // A lone chunk must be at least FastHashLength bytes long, or the ranged
                        // hash throws.
                        hash = sha256.ComputeHash(dataChunks[0].Data);
                        fastHash = fastSha.ComputeHash(dataChunks[0].Data,0,HashInfo.FastHashLength);
                    }
                }
            }

            info = new HashInfo(hash, fastHash, dataChunks);
            return info;
        }

        /// <summary>
        /// Reads each recorded region from flash in order and compares the SHA-256 of the joined
        /// bytes with the stored full hash.
        /// </summary>
        public bool VerifyHash(HashInfo hashInfo, IDataProvider flash)
        {
            byte[] hash = null;
            byte[] inMemoBytes = null;
            using (SHA256 sha256 = SHA256.Create())
            {
                if (hashInfo.Offsets.Count > 1)                 // multiple regions on flash
                {
                    for (int chunkIdx = 0; chunkIdx < hashInfo.Offsets.Count - 1; chunkIdx++)
                    {
                        if (inMemoBytes == null || inMemoBytes.Length != hashInfo.Lengths[chunkIdx])
                        {
                            inMemoBytes = new byte[hashInfo.Lengths[chunkIdx]];
                        }

                        flash.Read(hashInfo.Offsets[chunkIdx], inMemoBytes);
                        sha256.TransformBlock(inMemoBytes, 0, inMemoBytes.Length, inMemoBytes, 0);
                    }
                    int chunkNum = hashInfo.Offsets.Count - 1;
                    inMemoBytes = new byte[hashInfo.Lengths[chunkNum]];
                    flash.Read(hashInfo.Offsets[chunkNum], inMemoBytes);
                    sha256.TransformFinalBlock(inMemoBytes, 0, inMemoBytes.Length);

                    hash = sha256.Hash;
                }
                else
                {
                    inMemoBytes = new byte[hashInfo.Lengths[0]];
                    flash.Read(hashInfo.Offsets[0], inMemoBytes);
                    hash = sha256.ComputeHash(inMemoBytes);
                }
            }

            return HashEqual(hashInfo, HashInfo.WhichHash.Complete, hash);
        }

        /// <summary>
        /// Reads only as much of each region as the FastHashLength budget still allows, in order,
        /// so the result matches the fast hash ComputeHash made.
        /// </summary>
        public Boolean VerifyFastHash(HashInfo hashInfo, IDataProvider flash)
        {
            byte[] hash = null;
            byte[] inMemoBytes = null;
            int fastHashLengthLeft = HashInfo.FastHashLength;
            using (SHA256 sha256 = SHA256.Create())
            {
                if (hashInfo.Offsets.Count > 1)                  // multiple sections in flash
                {
                    for (int chunkIdx = 0; chunkIdx < hashInfo.Offsets.Count-1; chunkIdx++)
                    {
                        int chunkLen = (int)Math.Min(fastHashLengthLeft, hashInfo.Lengths[chunkIdx]);       // read as much of a chunk as necessary
                        if (chunkLen>0)
                        {
                            if (inMemoBytes == null || inMemoBytes.Length !=chunkLen)
                            {
                                inMemoBytes = new byte[chunkLen];
                            }
                            flash.Read(hashInfo.Offsets[chunkIdx], inMemoBytes);                    
                            sha256.TransformBlock(inMemoBytes, 0, inMemoBytes.Length, inMemoBytes, 0);
                            fastHashLengthLeft -= chunkLen;
                        }
                    }
                    int chunkNum = hashInfo.Offsets.Count - 1;
                    int nBytes = (int)Math.Min(fastHashLengthLeft, hashInfo.Lengths[chunkNum]);       // read as much of a chunk as necessary
                    inMemoBytes = new byte[nBytes];
                    flash.Read(hashInfo.Offsets[chunkNum], inMemoBytes);
                    sha256.TransformFinalBlock(inMemoBytes, 0, inMemoBytes.Length);
                    hash = sha256.Hash;
                }
                else
                {
                    inMemoBytes = new byte[fastHashLengthLeft];
                    flash.Read(hashInfo.Offsets[0], inMemoBytes);                    
                    hash = sha256.ComputeHash(inMemoBytes);
                }
            }

            return HashEqual(hashInfo, HashInfo.WhichHash.Fast, hash);
        }

        /// <summary>
        /// Any length mismatch counts as unequal, including an empty stored hash.
        /// </summary>
        private bool HashEqual(HashInfo hashInfo, HashInfo.WhichHash which, byte[] otherHashVal)
        {
            byte[] hashToCompare = hashInfo.HashValue;
            if (which == HashInfo.WhichHash.Fast)
            {
                hashToCompare = hashInfo.FastHashValue;
            }

            if (hashToCompare.Length != otherHashVal.Length)
            {
                return false;
            }
            for (int byteIdx = 0; byteIdx < hashToCompare.Length; byteIdx++)
            {
                if (hashToCompare[byteIdx] != otherHashVal[byteIdx])
                {
                    return false;
                }
            }
            return true;
       }
    }
}
