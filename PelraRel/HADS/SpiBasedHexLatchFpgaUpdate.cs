/*
 * Programs an FPGA configuration image from an .mcs file into a serial configuration EEPROM latch.
 * Bind makes the updater programmable only when that latch is present and binds. UpdateAssembly
 * then parses the file into hex chunks, converts them to data chunks and writes each chunk at its
 * own address, stopping at the first failed write.
 */
using System;
using System.Collections.Generic;

namespace HADS
{
    public class SpiBasedHexLatchFpgaUpdate : McsFpgaUpdate
    {
        public EepromLatch m_SpiConfEeprom;

        public override void Bind(HardwareManager hardwareManager)
        {
            base.Bind(hardwareManager);

            if (m_SpiConfEeprom != null)
            {
                m_SpiConfEeprom.Bind(hardwareManager);

                // If the EEPROM is absent or fails to bind, the programmable flag keeps whatever
                // value base.Bind left.
                if (m_SpiConfEeprom.Bound)
                {
                    m_IsProgramable = true;
                }
            }
        }

        /// <summary>
        /// Only .mcs files are accepted. Each parsed chunk is written to the serial configuration
        /// memory at its own address.
        /// </summary>
        public override void UpdateAssembly(string srcFile)
        {
            // When not programmable, the call returns without writing anything or reporting it.
            if (IsProgramable())
            {
                // The check is case-sensitive, so a name ending in .MCS is rejected.
                if (!srcFile.EndsWith(".mcs"))
                {
                    throw new Exception("Wrong FPGA file extension");
                }

                List<DataChunk> dataChunks;
                if (!GenerateDataChunksHexParsed(srcFile, out dataChunks))
                {
                    throw new Exception("Could not parse file into data chunks");
                }

                // A failed chunk write is passed on to the caller as an exception, so a failed
                // chunk stops the update.
                foreach (DataChunk dataChunk in dataChunks)
                {
                    try
                    {
                        if (!m_SpiConfEeprom.Set(dataChunk.Data.Length, dataChunk.Data, (int)dataChunk.Address))
                            throw new Exception("Could not write data chunk");
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.Message;
                        throw;
                    }
                }

            }
        }

        protected bool GenerateDataChunksHexParsed(string srcFile, out List<DataChunk> dataChunks)
        {
            // Left null when parsing fails, so callers must check the return value before using
            // the list.
            dataChunks = null;

            List<HexChunk> hexChunks;
            bool result = ParseMcsFile(srcFile, out hexChunks);
            if (result)
            {
                dataChunks = ConvertHexChunks(hexChunks);
            }

            return result;
        }
    }
}
