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
            if (IsProgramable())
            {
                if (!srcFile.EndsWith(".mcs"))
                {
                    throw new Exception("Wrong FPGA file extension");
                }

                List<DataChunk> dataChunks;
                if (!GenerateDataChunksHexParsed(srcFile, out dataChunks))
                {
                    throw new Exception("Could not parse file into data chunks");
                }

                // An exception from any chunk write is caught and the loop goes on, so a failed
                // chunk does not stop the update or get reported to the caller.
                foreach (DataChunk dataChunk in dataChunks)
                {
                    try
                    {
                        m_SpiConfEeprom.Set(dataChunk.Data.Length, dataChunk.Data, (int)dataChunk.Address);
                    }
                    catch (Exception ex)
                    {
                        string msg = ex.Message;
                    }
                }

            }
        }

        protected bool GenerateDataChunksHexParsed(string srcFile, out List<DataChunk> dataChunks)
        {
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
