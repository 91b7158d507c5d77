using System;
using System.Diagnostics;
using System.Linq;
using PelraRel.BasebandStudio.Visa;
using System.IO;


namespace PelraRel.BasebandStudio.SybeTix
{
    /**
 * @brief  Segment types blocks
 */
    public enum WFM_BLK
    {
        HDR,
        WFM,
        MKR
    };

    /**
     * @brief Represents a bit representation
     *
     */
    public enum BIT_RES
    {
        N8_BITS = 8,
        N16_BITS = 16,
        N32_BITS = 32,
        N64_BITS = 64
    }

    /** \addtogroup Waveform_Export <h2>WaveformIO Class</h2>
     *
     * \section intro_sec2 Objective
     * @details Class enables interface between the PC and MXG source.
     * There are member function for reading and writing of waveform header and IQ data.
     *
     * @section begin Get Started
     * First we create an WaveformExport::WaveformIO. Than perform synchronization between PC and MXG source with Open function.
     * Data transfer is preformed by repeated calls of Write and Read function.
     * Close is used for terminating connection.
     */
    public class WaveformIO
    {
        /** Largest package which can be sent with one transfer */
        private const int MAX_BLOCK_LENGTH = 4096;

        private InstrumentIOSession m_io;

        internal bool TargetIsN8300A = false;
        internal bool TargetIsM8190A = false;
        internal bool TargetIsM9381A = false;
        /**
        * @class  WaveformIO
        * @brief WaveformIO constructors
        * @param  visaDeviceResourceName name of the destination source
        */
        public WaveformIO(string visaDeviceResourceName)
        {
            try
            {
                ConnectToInstrument(visaDeviceResourceName);
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                throw(e);
            }
        }

        /**
         * @class  Dispose
         * @brief Destructor calls Close().
         *
         */
        public void Dispose()
        {
            Close();
            m_io = null;
        }

        /**
         * @class  Close
         * @brief Method used for terminating connection
         * @note   must be called at the end of transferring
         *
         */
        public void Close()
        {
            if (m_io != null)
                m_io.Close();
        }

        private bool ConnectToInstrument(string visaDeviceResourceName)
        {
            if (visaDeviceResourceName == "")
                return false;
            if (m_io != null)
                if (m_io.IsConnected)
                    return true;
            m_io = null;
            try
            {
                m_io = new VisaDeviceResource(visaDeviceResourceName).CreateSession();
                m_io.Connect();
                m_io.TimeoutInMs = 60000;
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                throw(e);
            }
            return true;
        }

        /**
       * @brief Method sends data into the source via block transfer.Block size
       * is up to 4K samples large
       *
       * @param  filename name of the waveform
       * @param  memType SCPI memory target
       * @param  wfmBlock SCPI waveform block
       * @param  buff byte type variable that has a waveform in it
       * @param  append append the waveform to the existing waveform with the same name
       * @retval true operation success
       */
        public bool SendToInstrument(string filename, INST_MEMORY memType, WFM_BLK wfmBlock, byte[] buff, bool append)
        {
            string scpi;
            if (m_io == null)
                return  false;
            // Secure memory is refused here; secure targets go through
            // SendEncryptedFileToInstrument, which streams from a file instead of one buffer.
            if (INST_MEMORY.SECURE_VOL == memType || INST_MEMORY.SECURE_NVOL == memType)
                return false;
            if (true == append)
                scpi= ":MEM:DATA:APPEND \"";
            else    
                scpi = ":MEM:DATA \"";
            // The enum name becomes the block prefix, so non-volatile gives "NVHDR", "NVWFM" or
            // "NVMKR" and volatile gives "HDR1", "WFM1" or "MKR1"; renaming a WFM_BLK member
            // changes the command.
            if (INST_MEMORY.NON_VOLATILE == memType)
                scpi += "NV" + wfmBlock.ToString();
            else
                scpi += wfmBlock.ToString() + "1";
            scpi += ":" + filename + "\",";
            m_io.WriteBlock(scpi, buff);

            return true;
        }
        public bool SendEncryptedFileToInstrument(string tmpFilename, string instFilename,
            INST_MEMORY memType)
        {
            return SendEncryptedFileToInstrument(tmpFilename, instFilename, memType, null, null);
        }

        public bool SendEncryptedFileToInstrument(string tmpFilename, string instFilename,
            INST_MEMORY memType, bool append)
        {
            return SendEncryptedFileToInstrument(tmpFilename, instFilename, string.Empty, memType, null, null, append);
        }
        public bool SendEncryptedFileToInstrument(string tmpFilename, string instFilename, string instPath,
          INST_MEMORY memType, bool append)
        {
            return SendEncryptedFileToInstrument(tmpFilename, instFilename, instPath, memType, null, null, append);
        }
        public bool SendEncryptedFileToInstrument(string tmpFilename, string instFilename, string instPath,
            INST_MEMORY memType, string nvSuffix, string nvExtension, bool append)
        {
            string scpi;
            if (m_io == null)
                return false;
            // Plain memory types are mapped to their secure counterparts, so this path always
            // writes SWFM1 or SNVWFM1 targets.
            if (INST_MEMORY.NON_VOLATILE == memType)
                memType = INST_MEMORY.SECURE_NVOL;
            if (INST_MEMORY.VOLATILE == memType)
                memType = INST_MEMORY.SECURE_VOL;
            UInt32 bytesRead = 0;

            byte[] buff = new byte[MAX_BLOCK_LENGTH];
            m_io.TimeoutInMs = 60000;

            string instFileNameExtension = new FileInfo(instFilename).Name;
            // Only the file name part of instFilename is used, cut to at most 150 characters
            // before any extension is added.
            if (instFileNameExtension.Length > 150)
                instFileNameExtension = instFileNameExtension.Substring(0, 150);

            FileStream fstreamRead = null;
            try
            {
                fstreamRead = new FileStream(tmpFilename,
                                             FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                System.Console.WriteLine(e.StackTrace);
                throw (e);
            }
            BinaryReader binRead = new BinaryReader(fstreamRead);
            bool first = true;
            string _instFileName = instFileNameExtension;

            // The file is read in 4096-byte chunks. The first chunk opens the block transfer with
            // the whole file length, and later chunks continue it.
            while (fstreamRead.Position != fstreamRead.Length)
            {
                bytesRead = (UInt32)binRead.Read(buff, 0, MAX_BLOCK_LENGTH);
                if (bytesRead == 0)
                {
                    break;
                }
                if(TargetIsM9381A)
                {
                    scpi = "MMEM:DATA \"";
                    // The extension is added only before the first chunk, so the name in later
                    // commands is not extended again.
                    if (first)
                        if (nvExtension != null)
                            if(nvExtension.Length > 0)
                                _instFileName += nvExtension;
                    scpi += _instFileName + "\",";
                }                
                else if(TargetIsM8190A)
                {
                  scpi = "MMEM:DATA \"";
                  scpi += _instFileName + "\",";   
                }
                else
                {
                    if (TargetIsN8300A)
                        scpi = "SOURCE:MMEM:DATA \"";
                    else if (append)
                        scpi = ":MEM:DATA:APPEND \"";
                    else
                        scpi = ":MEM:DATA \"";
                    if (memType == INST_MEMORY.SECURE_NVOL)
                    {
                        scpi += "SNVWFM1";
                        if (nvSuffix != null)
                            if(nvSuffix.Length > 0)
                                scpi += nvSuffix;
                        // This branch appends nvExtension on every pass. Only the command built
                        // for the first chunk is sent, because later chunks go through
                        // WriteManyBlocks without a command.
                        if (nvExtension != null)
                            if (nvExtension.Length > 0)
                            _instFileName += nvExtension;
                    }
                    else
                    {
                        scpi += "SWFM1";
                    }
                    scpi += ":" + _instFileName + "\",";
                }
                // A short read marks the end of the file. A file whose length is an exact multiple
                // of 4096 ends instead through the Position check in the loop condition.
                if (bytesRead < MAX_BLOCK_LENGTH)
                {
                    // last package
                    byte[] bytes = new byte[bytesRead];
                    Array.Copy(buff, bytes, bytesRead);
                    if (first)
                    {
                        // On these targets an existing file of the same name is deleted before the
                        // new one is written.
                        if (TargetIsM8190A || TargetIsM9381A)
                            RemoveM8190AFiles(_instFileName, instPath);
                        m_io.WriteManyBlocksStart(scpi, bytes, (int)fstreamRead.Length);

                        first = false;
                    }
                    else
                        m_io.WriteManyBlocks(bytes);
                    break;
                }
                else
                {
                    if (first)
                    {
                        if (TargetIsM8190A || TargetIsM9381A)
                            RemoveM8190AFiles(_instFileName, instPath);

                        m_io.WriteManyBlocksStart(scpi, buff, (int)fstreamRead.Length);
                        first = false;
                    }
                    else
                        m_io.WriteManyBlocks(buff);
                }
            }

            // The transfer is closed only if one was opened. An empty file sends nothing and skips
            // straight to the *OPC? query.
            if (!first)
                m_io.WriteManyBlocksEnd();

            // *OPC? blocks until the instrument has finished the write. Its reply is not checked,
            // so this method returns true whenever it gets this far.
            m_io.Query("*OPC?");
            binRead.Close();
            fstreamRead.Close();
            return true;
        }
        /**
       * @brief Method sends data into the source via block transfer.Block size
       * is up to 4K samples large
       *
       * @param  filename name of the waveform
       * @param  memType SCPI memory target
       * @retval true operation success
       */
        public bool SendEncryptedFileToInstrument(string tmpFilename, string instFilename,
            INST_MEMORY memType, string nvSuffix, string nvExtension)
        {
            if (m_io == null)
                return false;
            if (INST_MEMORY.NON_VOLATILE == memType)
                memType = INST_MEMORY.SECURE_NVOL;
            if (INST_MEMORY.VOLATILE == memType)
                memType = INST_MEMORY.SECURE_VOL;
            string scpiLoad, scpiAppend;


            string instFileNameExtension = new FileInfo(instFilename).Name;
            if (instFileNameExtension.Length > 150)
                instFileNameExtension = instFileNameExtension.Substring(0, 150);

            FileStream fstreamRead = null;
            try
            {
                fstreamRead = new FileStream(tmpFilename,
                                             FileMode.Open, FileAccess.Read);
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
                System.Console.WriteLine(e.StackTrace);
                throw (e);
            }
            Int64 transferLength;

            BinaryReader binRead = new BinaryReader(fstreamRead);
            // Secure non-volatile data goes out in segments of 5 MiB (5,242,880 bytes). The first
            // segment uses a load command and each later one uses an append command.
            Int64 nBytesOfData = 1024 * 1024 * 5;
            bool first = true;
            string _instFileName = instFileNameExtension;

            scpiLoad = ":MEM:DATA \"";
            scpiAppend = ":MEM:DATA:APP \"";
            if (memType == INST_MEMORY.SECURE_NVOL)
            {
                scpiLoad += "SNVWFM";
                scpiAppend += "SNVWFM";

                if (nvSuffix != null)
                    if (nvSuffix.Length > 0)
                    {
                        scpiLoad += nvSuffix;
                        scpiAppend += nvSuffix;
                    }
                if (nvExtension != null)
                    if (nvExtension.Length > 0)
                        _instFileName += nvExtension;
            }
            else
            {
                scpiLoad += "SWFM1";
                // For volatile secure memory the segment size becomes the whole file, so the
                // append loop below never runs.
                nBytesOfData = fstreamRead.Length;
            }
            scpiLoad += ":" + _instFileName + "\",";
            scpiAppend += ":" + _instFileName + "\",";
            // The declared block length is the segment size, or the whole file if it is shorter.
            // For example, a 3 MB file declares 3,145,728 bytes.
            transferLength = nBytesOfData;
            if (fstreamRead.Length < nBytesOfData)
                transferLength = fstreamRead.Length;
            while ((fstreamRead.Position < nBytesOfData) &&
                   (fstreamRead.Position != fstreamRead.Length))
                TransferSecureWaveformBlocks(ref first, binRead, scpiLoad, (int)transferLength);
            if (!first)
                m_io.WriteManyBlocksEnd();

            // We still need to load the SNVWFM files on PSG.
            transferLength = nBytesOfData;
            // Each remaining segment opens a new block transfer whose declared length is the bytes
            // left, capped at 5 MiB. A 12 MiB file is sent as load 5 MiB, append 5 MiB, append 2
            // MiB.
            while (fstreamRead.Position != fstreamRead.Length)
            {
                first = true;
                if ((fstreamRead.Length - fstreamRead.Position) < nBytesOfData)
                    transferLength = fstreamRead.Length - fstreamRead.Position;
                do
                {
                    TransferSecureWaveformBlocks(ref first, binRead, scpiAppend, (int)transferLength);

                } while ((fstreamRead.Position % nBytesOfData != 0) &&
                         (fstreamRead.Position != fstreamRead.Length));
                if (!first)
                    m_io.WriteManyBlocksEnd();
            }

            m_io.Query("*OPC?");
            binRead.Close();
            fstreamRead.Close();
            return true;
        }

        /// <summary>
        /// The catalog is matched case-insensitively against a quoted name followed by a comma, so
        /// a name that only begins with instFile does not match.
        /// </summary>
        void RemoveM8190AFiles(string instFile, string instPath)
        {
            string catalogCmd = "MMEM:CAT?";
            string removeCmd = ":MMEMory:DELete ";
            if (!string.IsNullOrEmpty(instPath))
            {
                catalogCmd += " ";
                catalogCmd += "\"" + instPath + "\"";
            }
            m_io.WriteLine(catalogCmd);

            string catalog = m_io.ReadLine().ToLower();
            if (catalog.Contains("\""+instFile.ToLower()+","))
            {
                removeCmd += "\"" + instFile + "\"";
                if (!string.IsNullOrEmpty(instPath))
                    removeCmd += ",\"" + instPath + "\"";
                m_io.WriteLine(removeCmd);
            }
            
        }
        /// <summary>
        /// Sends one chunk of at most 4096 bytes. The first call opens the transfer with blockSize
        /// as the declared total length and clears first.
        /// </summary>
        void TransferSecureWaveformBlocks(ref bool first,
                                          BinaryReader binRead,
                                          string scpi, int blockSize)
        {
            UInt32 bytesRead = 0;
            byte[] buff = new byte[MAX_BLOCK_LENGTH];
            bytesRead = (UInt32)binRead.Read(buff, 0, MAX_BLOCK_LENGTH);
            if (bytesRead == 0)
                return;
            if (bytesRead < MAX_BLOCK_LENGTH)
            {
                // last package
                byte[] bytes = new byte[bytesRead];
                Array.Copy(buff, bytes, bytesRead);
                if (first)
                {
                    m_io.WriteManyBlocksStart(scpi, bytes, blockSize);
                    first = false;
                }
                else
                    m_io.WriteManyBlocks(bytes);
            }
            else
            {
                if (first)
                {
                    m_io.WriteManyBlocksStart(scpi, buff, blockSize);
                    first = false;
                }
                else
                    m_io.WriteManyBlocks(buff);
            }
        }

       
        /**
       * @brief Method queries data from the source via block transfer.Block size
       * is up to 4K samples large
       *
       * @param  filename name of the waveform
       * @param  memType SCPI memory target
       * @param  wfmBlock SCPI waveform block
       * @param  buff byte type variable that has a waveform in it
       * @retval true operation success
       */
        public bool QueryInstrument(string filename, INST_MEMORY memType, WFM_BLK wfmBlock, out byte[] buff)
        {
            buff = null;
            if (m_io == null)
                return false;
            string scpi = ":MEM:DATA? \"";
            string input;
            if (INST_MEMORY.NON_VOLATILE == memType)
                input = "NV" + wfmBlock.ToString();
            else if (INST_MEMORY.SECURE_NVOL == memType)
                input = "SNVWFM";
            else if (INST_MEMORY.SECURE_VOL == memType)
                input = "SWFM1";
            else
                input = wfmBlock.ToString() + "1";
            input += ":" + filename + "\"";
            // The waveform is read back only if the private-header query reply contains a "1".
            // Otherwise buff stays null and false is returned.
            string ret = m_io.Query("MMEM:HEAD:PRIV? \"" + input);
            // The check is for the character "1" anywhere in the reply.
            if (-1 == ret.IndexOf("1"))
                return false;
            m_io.ReadIEEEBlock(scpi + input, out buff);
            return true;
        }

        /**
        * @brief Method sends any scpi command to source
        *
        * @param  str scpi command
        * @note   Example: to check instrument errors use scpi command SYSTem:ERRor?
        */
        /// The SCPI command string to be sent to the source. This function 
        /// appends "\n" to the string passed in.
        public void SendSCPI(string str)
        {
            m_io.WriteLine(str);
        }

        /**
        * @param  str scpi command
        */
        public string QueryScpi(string str)
        {
            return m_io.Query(str);
        }
    }
}
