using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace HADS
{
    /// <summary>
    /// Checks the flash against known golden images by hash and updates only when the file's image
    /// is not already installed.
    /// </summary>
    public class SpiBasedHexLatchGoldenFpgaUpdate : SpiBasedHexLatchFpgaUpdate, GoldenFpgaUpdate.IDataProvider
    {
        public GoldenFpgaUpdate GoldenFpga;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public override ushort ControlCodeVersion
        {
            get
            {
                // Identified once on first access and then cached; an unknown image gets a default
                // entry whose version is 0.
                if (GoldenFpga.InstalledVersion==null)
                {
                    GoldenFpga.InstalledVersion = DetermineCurrentImage();
                }
                return GoldenFpga.InstalledVersion.ControlCodeVersion;
            }
        }

        private GoldenFpgaUpdate.GoldenImageInfo DetermineCurrentImage()
        {
            foreach (var image in GoldenFpga.m_GoldenImages)
            {
                byte[] hashVal = Convert.FromBase64String(image.HashValue);
                byte[] fastHashVal = Convert.FromBase64String(image.FastHashValue);
                var hashInfo = new GoldenFpgaUpdate.HashInfo(hashVal, fastHashVal, image.Regions);
                // Fast hash covers only the first FastHashLength bytes, so matching uses a short
                // flash read instead of the whole image.
                if (GoldenFpga.VerifyFastHash(hashInfo, this))
                {
                    return image;
                }
            }
            return new GoldenFpgaUpdate.GoldenImageInfo();
        }

        public override void UpdateAssembly(String srcFile)
        {
            var hashInfo = ComputeHash(srcFile);

            // Skips the full write when the flash already holds exactly the file's data at the
            // file's addresses.
            if (!GoldenFpga.VerifyHash(hashInfo, this))
            {
                base.UpdateAssembly(srcFile);
            }
        }

        #region IDataProvider implementation
        public bool Read(UInt32 address, byte[] buffer)
        {
            return m_SpiConfEeprom.Get(buffer.Length, buffer, (int)address);
        }
        #endregion
        public GoldenFpgaUpdate.HashInfo ComputeHash(String srcFile)
        {
            List<HexChunk> lines;
            if (ParseMcsFile(srcFile, out lines))
            {
                List<DataChunk> chunks = ConvertHexChunks(lines);

                return GoldenFpga.ComputeHash(chunks);
            }
            // On parse failure this gives an empty hash with one zero-length region, which cannot
            // match any hash read from flash, so an update is then attempted.
            return new GoldenFpgaUpdate.HashInfo();
        }

    }
}
