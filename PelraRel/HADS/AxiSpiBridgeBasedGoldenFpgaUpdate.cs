/*
 * Adds golden-image checks to the bridge-based update. Before programming, the file's contents are
 * hashed and compared against flash, and the installed image is identified lazily on first use.
 * This class passes itself to GoldenFpgaUpdate as an IDataProvider, so GoldenFpga reads flash back
 * through Read. ComputeHash turns an MCS file into data chunks the same way the base update does
 * and hands them to GoldenFpga.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace HADS
{
    public class AxiSpiBridgeBasedGoldenFpgaUpdate : AxiSpiBridgeBasedFpgaUpdate, GoldenFpgaUpdate.IDataProvider
    {
        public GoldenFpgaUpdate GoldenFpga;

        /// <summary>
        /// Identifies the installed image on first access and caches it in
        /// GoldenFpga.InstalledVersion. If no known image matches, an empty GoldenImageInfo is
        /// cached, so the scan does not repeat while that value stays set.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public override UInt16 ControlCodeVersion
        {
            get
            {
                if (GoldenFpga.InstalledVersion == null)
                {
                    GoldenFpga.InstalledVersion = DetermineCurrentImage();
                }
                return GoldenFpga.InstalledVersion.ControlCodeVersion;
            }
        }

        /// <summary>
        /// Runs the base Init, then repeats the driver selection needing only the bridge. This
        /// variant therefore becomes programmable even when the FPGA version latch is unbound.
        /// </summary>
        public override void Init()
        {
            base.Init();

            if (m_Bridge != null)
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
        /// A file that fails to parse yields a default HashInfo rather than null.
        /// </summary>
        public GoldenFpgaUpdate.HashInfo ComputeHash(string srcFile)
        {
            List<McsFpgaUpdate.HexChunk> hexChunks;
            if (ParseMcsFile(srcFile, out hexChunks))
            {
                List<McsFpgaUpdate.DataChunk> dataChunks = ConvertHexChunks(hexChunks);
                return GoldenFpga.ComputeHash(dataChunks);
            }

            return new GoldenFpgaUpdate.HashInfo();
        }

        /// <summary>
        /// Walks GoldenFpga.m_GoldenImages in order and returns the first image whose stored Base64
        /// hashes pass the fast-hash check against flash. A malformed Base64 string in an entry
        /// throws FormatException from Convert.FromBase64String.
        /// </summary>
        private GoldenFpgaUpdate.GoldenImageInfo DetermineCurrentImage()
        {
            foreach (GoldenFpgaUpdate.GoldenImageInfo imageInfo in GoldenFpga.m_GoldenImages)
            {
                byte[] hashValue = Convert.FromBase64String(imageInfo.HashValue);
                byte[] fastHashValue = Convert.FromBase64String(imageInfo.FastHashValue);
                GoldenFpgaUpdate.HashInfo hashInfo = new GoldenFpgaUpdate.HashInfo(hashValue, fastHashValue, imageInfo.Regions);
                if (GoldenFpga.VerifyFastHash(hashInfo, this))
                {
                    return imageInfo;
                }
            }

            return new GoldenFpgaUpdate.GoldenImageInfo();
        }

        /// <summary>
        /// Programs only when flash does not already match the file's hash, so installing the same
        /// image again is skipped. The programmable check and the per-chunk erase and write happen
        /// in the base method.
        /// </summary>
        public override void UpdateAssembly(string srcFile)
        {
            GoldenFpgaUpdate.HashInfo localHashInfo = ComputeHash(srcFile);
            if (!GoldenFpga.VerifyHash(localHashInfo, this))
            {
                base.UpdateAssembly(srcFile);
            }
        }

        /// <summary>
        /// The IDataProvider read path GoldenFpga uses for hashing; it passes straight through to
        /// the flash driver.
        /// </summary>
        public bool Read(uint address, byte[] buffer)
        {
            return m_Flash.Read(address, buffer);
        }
    }
}
