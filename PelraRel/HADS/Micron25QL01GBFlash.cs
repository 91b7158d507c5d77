using System;
using System.Data;
using System.Text;
using System.Threading.Tasks;
using System.Net;

namespace HADS
{
    /// <summary>
    /// Flash driver using 3-byte-address commands plus an upper-address register (byte 24-31) to
    /// reach the full address range.
    /// </summary>
    public class Micron25QL01GBFlash : AxiSpiBridgeBasedFpgaUpdate.IFlashDriver
    {
        AxiSpiBridge m_Bridge;
        int m_SlaveAddr;

        // INTERNAL CONSTANTS
        const int FlashPageLength = 0x10000;
        /// <summary>
        /// Power-of-two size lets address &amp; mask give the offset within a page, e.g. 0x12345
        /// &amp; 0xFFFF = 0x2345.
        /// </summary>
        const int FlashPageMask = FlashPageLength - 1;          // Assumes a power of 2 sized page

        public int PageLength { get { return FlashPageLength; } }

        #region ObjectLifetime
        //! Constructor for class to represent a flash non-volatile memory connected to a SPI Bridge object

        public Micron25QL01GBFlash(AxiSpiBridge bridgeIn, int slaveAddrIn)
        {
            m_Bridge = bridgeIn;
            m_SlaveAddr = slaveAddrIn;
            m_Bridge.SpiInit();
        }

        #endregion

        #region PublicMethods
        public bool EraseChip()
        {
            // 128 MiB erased in 64 KiB sector steps.
            return EraseChip(0, 128 * 1024 * 1024);
        }

        /// <summary>
        /// Loops in 0x10000 steps from the start, so a start that is not sector-aligned also erases
        /// partly into the sector holding it; stops on the first sector that times out.
        /// </summary>
        public bool EraseChip(uint startingSectorAddress, uint sizeInBytes)
        {
            uint curAddr;
            for (curAddr = startingSectorAddress; curAddr < startingSectorAddress + sizeInBytes; curAddr += 0x10000)
            {
                SetUpperAddress(curAddr);       // this will also do a write enable
                WriteEnable();

                //send sector erase command
                byte[] tempBuffer = new byte[4] { 0xd8, 0x00, 0x00, 0x00 };
                // Network order puts the most significant byte first; skipping it keeps the low 3
                // address bytes, e.g. 0x01234567 sends 23 45 67, while 0x01 goes through
                // SetUpperAddress.
                Array.Copy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)curAddr)), 1, tempBuffer, 1, 3);
                m_Bridge.SpiSelectSlave(m_SlaveAddr);
                m_Bridge.TransferData(new AxiSpiBridge.SpiDataBuffer(tempBuffer, 0), new AxiSpiBridge.SpiDataBuffer(), false);
                m_Bridge.SpiDeselectSlave();

                if (!this.WaitForWriteComplete())
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reset-enable (0x66) must come directly before reset (0x99), each in its own select
        /// cycle.
        /// </summary>
        public void Reset()
        {
            byte[] resetCmd = new byte[1] { 0x66 };
            m_Bridge.SpiSelectSlave(m_SlaveAddr);
            m_Bridge.TransferData(new AxiSpiBridge.SpiDataBuffer(resetCmd, 0), new AxiSpiBridge.SpiDataBuffer(), false);
            m_Bridge.SpiDeselectSlave();

            resetCmd[0] = 0x99;
            m_Bridge.SpiSelectSlave(m_SlaveAddr);
            m_Bridge.TransferData(new AxiSpiBridge.SpiDataBuffer(resetCmd, 0), new AxiSpiBridge.SpiDataBuffer(), false);
            m_Bridge.SpiDeselectSlave();
        }

        /// <summary>
        /// Splits data at page boundaries so each ProgramPage call stays in one page, e.g. 0x30000
        /// bytes at 0xF000 give 0x1000, two full pages, then 0xF000.
        /// </summary>
        public bool Write(UInt32 address, byte[] data)
        {
            var flashAddress = (int)address;
            int byteCount = data.Length;
            int bufferPos = 0;

            // check and do operation for partial page
            if ((flashAddress & FlashPageMask) != 0)
            {
                int partialPageLen = FlashPageLength - (flashAddress & FlashPageMask);

                // ensure that the partial page fits the data
                if (partialPageLen > byteCount)
                {
                    partialPageLen = byteCount;
                }

                // program the partial page
                if (!ProgramPage(flashAddress, data, bufferPos, partialPageLen))
                {
                    return false;
                }
                // advance past the partial page
                flashAddress += partialPageLen;
                bufferPos += partialPageLen;
                byteCount -= partialPageLen;
            }

            // program the full pages
            while (byteCount >= FlashPageLength)
            {
                int size = FlashPageLength;
                if (!ProgramPage(flashAddress, data, bufferPos, size))
                {
                    return false;
                }
                flashAddress += FlashPageLength;
                bufferPos += FlashPageLength;
                byteCount -= FlashPageLength;
            }

            // program any remaining bytes
            if (byteCount > 0)
            {
                if (!ProgramPage(flashAddress, data, bufferPos, byteCount))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reissues write enable and the page-program command for every FIFO load, since each slave
        /// deselect ends the program cycle; the address moves forward by the bytes sent.
        /// </summary>
        private bool ProgramPage(int eepromAddr, byte[] buffer, int bufferOffset, int len)
        {
            int pos = bufferOffset;

            int byteCount = len;
            while (byteCount > 0)
            {
                this.SetUpperAddress((uint)eepromAddr);       // this will also do a write enable
                this.WriteEnable();

                // do page things
                byte[] tempBuffer = new byte[4];                              // page prog requires a command, a 3 byte addr, and a data buffer
                Array.Copy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder(eepromAddr)), 1, tempBuffer, 1, 3);
                tempBuffer[0] = 0x02;
                m_Bridge.SpiSelectSlave(m_SlaveAddr);
                WriteEepromCmd(tempBuffer);
                byte[] chunk = new byte[Math.Min(byteCount, m_Bridge.FifoDepth)];
                Array.Copy(buffer, pos, chunk, 0, chunk.Length);
                var txBuffer = new AxiSpiBridge.SpiDataBuffer(chunk, 0);
                // The continuation flag keeps the FIFO from being reset between the command bytes
                // and the data in the same select cycle.
                int count = m_Bridge.TransferData(txBuffer, new AxiSpiBridge.SpiDataBuffer(), true);
                m_Bridge.SpiDeselectSlave();            

                 if (!this.WaitForWriteComplete())
                 {
                    return false;
                 }

                byteCount -= count;
                pos += count;
                eepromAddr += count;
            }

            return true;
        }

        /// <summary>
        /// A single read command streams the whole buffer while the slave stays selected, in
        /// FIFO-sized pieces; it always returns true.
        /// </summary>
        public bool Read(UInt32 offset, byte[] buffer)
        {
            SetUpperAddress(offset);

            byte[] tempBuffer = new byte[4];                              // read requires a command and a 3 byte addr
            Array.Copy(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)offset)), 1, tempBuffer, 1, 3);
            tempBuffer[0] = 0x03;
            m_Bridge.SpiSelectSlave(m_SlaveAddr);
            WriteEepromCmd(tempBuffer);

            int pos = 0;
            int byteCount = buffer.Length;
            while (byteCount > 0)
            {
                AxiSpiBridge.SpiDataBuffer rxBuffer = new AxiSpiBridge.SpiDataBuffer(buffer, (uint)pos);
                var count = m_Bridge.TransferData(new AxiSpiBridge.SpiDataBuffer(), rxBuffer);
                byteCount -= count;
                pos += count;
            }

            m_Bridge.SpiDeselectSlave();

            return true;
        }
        #endregion

        #region HelpMethods

        /// <summary>
        /// Writes the top address byte into the extended address register; the device needs a write
        /// enable before that write.
        /// </summary>
        private void SetUpperAddress(UInt32 address)
        {
            byte[] tempBufferToWrite = new byte[] { 0xc5, (byte)(address >> 24) };
            this.WriteEnable();
            m_Bridge.SpiSelectSlave(m_SlaveAddr);
            m_Bridge.TransferData(new AxiSpiBridge.SpiDataBuffer(tempBufferToWrite, 0), new AxiSpiBridge.SpiDataBuffer(), false);
            m_Bridge.SpiDeselectSlave();
        }

        private void WriteEnable()
        {
            byte[] tempBuffer = new byte[] { 0x06 };
            m_Bridge.SpiSelectSlave(m_SlaveAddr);
            m_Bridge.TransferData(new AxiSpiBridge.SpiDataBuffer(tempBuffer, 0), new AxiSpiBridge.SpiDataBuffer(), false);
            m_Bridge.SpiDeselectSlave();
        }

        /// <summary>
        /// Polls status register 0x05 until the write-in-progress bit (bit 0) clears, giving up
        /// after 1,000,000 polls.
        /// </summary>
        private bool WaitForWriteComplete()
        {
            const int maxReadLoopCnt = 1000000;
            int readLoops = 0;
            // read the status until we successfully read it or we time out
            byte[] tempBuffer = new byte[1];
            do
            {
                tempBuffer[0] = 0x05;
                m_Bridge.SpiSelectSlave(m_SlaveAddr);
                m_Bridge.TransferData(new AxiSpiBridge.SpiDataBuffer(tempBuffer, 0), new AxiSpiBridge.SpiDataBuffer(), false);
                // The separate receive transfer clocks out the status byte into tempBuffer,
                // overwriting the command byte, which is why it is set again each loop.
                m_Bridge.TransferData(new AxiSpiBridge.SpiDataBuffer(), new AxiSpiBridge.SpiDataBuffer(tempBuffer, 0), false);
                m_Bridge.SpiDeselectSlave();

                // check if write in progress bit is clear
                if ((tempBuffer[0] & 0x1) == 0)     // already done
                {
                    break;
                }
                else {
                    System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(0.001));
                }
            } while (readLoops++ < maxReadLoopCnt);

            if (readLoops >= maxReadLoopCnt)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sends the whole command across as many FIFO loads as needed, waiting for Tx to drain
        /// after each.
        /// </summary>
        private bool WriteEepromCmd(byte[] data)
        {
            int pos = 0;
            int byteCount = data.Length;

            do
            {
                var txBuffer = new AxiSpiBridge.SpiDataBuffer(data, (uint)pos);
                var count = m_Bridge.TransferData(txBuffer, new AxiSpiBridge.SpiDataBuffer(), false);

                byteCount -= count;
                pos += count;

                if (byteCount <= 0)
                    break;

                m_Bridge.WaitForTxReady();

            } while (true);

            m_Bridge.WaitForTxReady();

            return true;
        }
        #endregion
    }
}
