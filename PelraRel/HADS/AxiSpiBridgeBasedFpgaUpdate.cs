/*
 * Programs and checks an FPGA configuration flash reached through an AxiSpiBridge. Bind looks up
 * the bridge by BridgeName, and Init must run after it. Init creates the flash driver only when
 * the FPGA version latch is bound and FpgaName names the single supported part; otherwise the unit
 * stays unprogrammable. UpdateAssembly and Verify turn an MCS file into hex chunks and then into
 * address/data chunks through the base class, and erase, write or read back each chunk through
 * IFlashDriver. Erase and VerifyErase work on the whole device and parse no file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Numerics;

namespace HADS
{
    public class AxiSpiBridgeBasedFpgaUpdate : SpiBasedHexLatchFpgaUpdate
    {
        /// <summary>
        /// Hardware names looked up in the HardwareManager: BridgeName during Bind, while FpgaName
        /// picks the flash driver in Init.
        /// </summary>
        public String BridgeName;
        public String FpgaName;

        /// <summary>
        /// Null when the lookup fails or the hardware found is not an AxiSpiBridge; Init then
        /// leaves the unit unprogrammable.
        /// </summary>
        protected AxiSpiBridge m_Bridge;
        /// <summary>
        /// Set only by Init for a supported part. Erase, VerifyErase and Verify use it without a
        /// null check, so they need a successful Init first.
        /// </summary>
        protected IFlashDriver m_Flash;

        public override void Bind(HardwareManager hardwareManager)
        {
            base.Bind(hardwareManager);
            m_Bridge = hardwareManager.GetHardware(BridgeName) as AxiSpiBridge;
        }

        public override void Init()
        {
            base.Init();

            if (m_FPGAVersion != null && m_FPGAVersion.Bound && m_Bridge != null)
            {
                m_IsProgramable = true;
                switch (FpgaName)
                {
                    case "MT25QL01G":
                        m_Flash = new Micron25QL01GBFlash(m_Bridge, 0);
                        break;
                    default:
                        m_IsProgramable = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Does nothing when the unit is not programmable or the file fails to parse. For each
        /// chunk in turn the driver is reset, then the chunk's address range is erased and written.
        /// The first failing erase or write throws, and later chunks stay untouched.
        /// </summary>
        public override void UpdateAssembly(string srcFile)
        {
            if (m_IsProgramable)
            {
                List<McsFpgaUpdate.HexChunk> hexChunks;
                if (ParseMcsFile(srcFile, out hexChunks))
                {
                    List<McsFpgaUpdate.DataChunk> dataChunks = ConvertHexChunks(hexChunks);

                    foreach (McsFpgaUpdate.DataChunk datum in dataChunks)
                    {
                        m_Flash.Reset();

                        if (!m_Flash.EraseChip(datum.Address,(uint)datum.Data.Length))
                        {
                            throw new Exception("Failed to erase flash");
                        }

                        if (!m_Flash.Write(datum.Address, datum.Data))
                        {
                            throw new Exception("Failed to write data to flash");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the first 128 MiB (134,217,728 bytes) one page at a time and traces every byte
        /// that is not 0xFF. A failed read ends the scan early. With a PageLength of 256, for
        /// example, the loop makes 524,288 reads.
        /// </summary>
        public void VerifyErase()
        {
            UInt32 sectorSize = (uint)m_Flash.PageLength;
            UInt32 address = 0;
            byte[] buf = new byte[sectorSize];
            while (address < (128 * 1024 * 1024))
            {
                if (!m_Flash.Read(address, buf))
                {
                    Trace.WriteLine(String.Format("Failed to read from sector 0x{0:x}", address));
                    return;
                }

                for (UInt32 i = 0; i < sectorSize; ++i)
                {
                    if (buf[i] != 0xff)
                    {
                        Trace.WriteLine(String.Format("Erase failure at {0:x}:{1:x}", address, i));
                    }
                }

                address += sectorSize;
            }
        }

        public void Erase()
        {
            m_Flash.EraseChip();
        }

        /// <summary>
        /// Returns false when the file does not parse. Otherwise every chunk is read back and
        /// compared byte by byte, and the loop keeps going past failures so that all mismatches are
        /// traced. The traced index counts from the chunk's start, not from the flash address.
        /// </summary>
        public bool Verify(string srcFile)
        {
            List<McsFpgaUpdate.HexChunk> hexChunks;
            if (ParseMcsFile(srcFile, out hexChunks))
            {
                List<McsFpgaUpdate.DataChunk> dataChunks = ConvertHexChunks(hexChunks);

                bool verified = true;

                foreach(McsFpgaUpdate.DataChunk datum in dataChunks)
                {
                    byte[] buf = new byte[datum.Data.Length];
                    // A failed read or any mismatched byte is traced and makes the method return
                    // false.
                    if (!m_Flash.Read(datum.Address, buf))
                    {
                        Trace.WriteLine(String.Format("Failed to read from address 0x{0:x}", datum.Address));
                        verified = false;
                        continue;
                    }

                    for (int i = 0; i < buf.Length; ++i)
                    {
                        if (buf[i] != datum.Data[i])
                        {
                            Trace.WriteLine(String.Format("Verification failed at byte {0:d} {1:x} {2:x}", i, buf[i], datum.Data[i]));
                            verified = false;
                        }
                    }
                }

                return verified;
            }

            return false;
        }

        /// <summary>
        /// Operations the update code needs from a flash part. Each bool result reports whether the
        /// operation succeeded, and Read fills the buffer the caller passes in.
        /// </summary>
        public interface IFlashDriver
        {
            int PageLength { get; }
            void Reset();
            bool EraseChip();
            bool EraseChip(UInt32 startingSectorAddress,UInt32 sizeInBytes);
            bool Write(UInt32 address, byte[] data);
            bool Read(UInt32 address, byte[] data);
        }
    }
}
