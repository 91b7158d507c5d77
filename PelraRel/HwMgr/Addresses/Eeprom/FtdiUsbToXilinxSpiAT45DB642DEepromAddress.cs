/*
 * Reads and writes a flash memory over an FTDI-to-SPI link by going through a Xilinx block RAM
 * that holds one 1024-byte page at a time. For each page, an access first copies the page from
 * flash into block RAM. It then moves 32-bit words between the host and block RAM through
 * registers at GetDeviceAddress() plus a fixed offset, and a write finally commits the page back
 * to flash. Each step is a control packet or read request sent through the base class's
 * CommonControl, CommonWrite and CommonRead. These calls share m_ControlBuffer and the data
 * buffers, so two calls on one instance must not overlap. Waits poll status registers and stop on
 * an abort signal, a loop limit or a 5 second timer.
 */
using System;
using System.Diagnostics;
using System.Threading;
using HwMgr.Addresses.Usb;
using HwMgr.Devices;
using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;

namespace HwMgr.Addresses.Eeprom
{
    /// <summary>
    /// Init must run after SubAddress is set, because Init derives m_DeviceNumber from m_SubAddress
    /// and sets Width to 32.
    /// </summary>
    [XmlType("FtdiUsbToXilinxSpiAT45DB642D")]
    public class FtdiUsbToXilinxSpiAT45DB642DEepromAddress : FT4232hToSpiAddress, IEepromAddress
    {
        /// <summary>
        /// Placed in the upper nibble of every control byte; device 2 gives 0x20 before the
        /// operation bits are ORed in.
        /// </summary>
        private byte m_DeviceNumber = 0;
        /// <summary>
        /// abortHandle may be null, but then both wait methods return 0x14 without polling.
        /// LoadDataIntoXilinx then fails, so every read and write throws.
        /// </summary>
        public FtdiUsbToXilinxSpiAT45DB642DEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn)
        {
            m_AbortEvent = abortHandle;
        }

        public override AccessType DefaultAccess
        {
            get { return AccessType.ReadWrite; }
        }

        public EepromAddress.BusType AddressBusType
        {
            get { return EepromAddress.BusType.Usb; }
        }

        private uint m_SubAddress;
        /// <summary>
        /// Checked with a zero timeout between status polls, so a signal ends a wait loop without
        /// blocking it.
        /// </summary>
        private EventWaitHandle m_AbortEvent;

        [XmlProperty("subaddress")]
        public uint SubAddress
        {
            get { return m_SubAddress; }
            set
            {
                // Example: SubAddress 0x1A gives m_DeviceAddress 6 and, after Init, m_DeviceNumber
                // 2. The upper bits choose the register block and the low two bits choose the
                // device.
                m_SubAddress = value;
                m_DeviceAddress = value >> 2;  // convert byte address into long address
            }
        }

        public int MaxAddress
        {
            // 0x800000 bytes, which is 8192 pages of mc_PageSize.
            get { return 0x800000; }
        }
        public int SlotValue
        {
            get { return 0; }
        }
        /// <summary>
        /// If SubAddress changes after Init, m_DeviceAddress follows but m_DeviceNumber keeps the
        /// old low bits.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Width = 32;
            m_DeviceNumber = (byte)(m_SubAddress & 3);
        }
        /// <summary>
        /// Bytes per flash page and per block RAM load; page index = byte offset / 1024 and flash
        /// address = page &lt;&lt; 10.
        /// </summary>
        const ushort mc_PageSize = 1024;
        const byte mc_WriteOpcode = 0x86;
        const byte mc_ReadRegOpcode = 0xa9;
        const byte mc_ReadOpcode = 0xa9;
        /// <summary>
        /// Control register low bits are ORed with the device nibble. Bit 0 selects memory read
        /// versus write, bit 1 requests flash-to-RAM and bit 2 requests RAM-to-flash. ResetFlash is
        /// zero, so the reset packet resends the byte without a transfer bit.
        /// </summary>
        const byte mc_IACtrl_MemoryWrite = 0b0000;
        const byte mc_IACtrl_MemoryRead = 0b0001;
        const byte mc_IACtrl_ResetFlash = 0b0000;
        const byte mc_IACtrl_GetFromFlash = 0b0010;
        const byte mc_IACtrl_SendToFlash = 0b0100;
        const byte mc_IAStatus_Done = 0b0001;
        const byte mc_IAStatus_Error = 0b0010;
        const byte mc_IAStatus_Flash_SPI_Busy = 0b0100;

        /// <summary>
        /// Offsets are added to GetDeviceAddress() in packet byte 1; with device address 6, data is
        /// register 7 and status is register 9.
        /// </summary>
        const byte mc_EepromAddressOffset = 0;
        const byte mc_EepromDataOffset = 1;
        const byte mc_EepromControlOffset = 2;
        const byte mc_EepromStatusOffset = 3;

        /// <summary>
        /// Register that takes a flash opcode in byte 2 and a 24-bit big-endian address in bytes 3
        /// to 5.
        /// </summary>
        const byte mc_EepromFlashCommand = 4;

        const byte mc_EepromFlashCommandPageWrite = 0x82;
        const byte mc_EepromFlashCommandPageRead = 0xD2;
        const byte mc_EepromFlashCommandStatusRead = 0xD7;

        const byte mc_StatusDoneMask = 0x01;
        /// <summary>
        /// Bit 7 of a byte returned after the flash status read; any of the four bytes having it
        /// set counts as ready.
        /// </summary>
        const byte mc_FlashStatusDoneMask = 0x80;

        /// <summary>
        /// Works page by page: load the page into block RAM, set memory-write mode and the word
        /// address, push 4-byte words to the data register, then commit the page. Partial words at
        /// either end are merged with the stored aligned word, so neighbouring bytes are written
        /// back unchanged. Example: startOffset 5, byteCount 6 reads words 4 and 8. Word 4 becomes
        /// cachedStart[0], src[0..2] and word 8 becomes src[3..5], cachedEnd[3]. With byteCount 0
        /// the loop never runs, so no page is loaded or committed.
        /// </summary>
        public void write(int byteCount, byte[] srcPtr, int startOffset)
        {
            uint status = 0;
            // The edge words are read before any page is loaded, because read reloads pages into
            // block RAM and would overwrite the page being built.
            byte[] cachedStart = new byte[4];
            byte[] cachedEnd = new byte[4];
            if ((startOffset % 4) != 0)
            {
                read(4, cachedStart, (startOffset & ~0x3));
            }
            if (((startOffset + byteCount) % 4) != 0)
            {
                // Aligned word holding the last written byte; 5 + 6 - 1 = 10 gives 8.
                read(4, cachedEnd, ((startOffset + byteCount) - 1) & (~0x3));
            }


            int coalesceCount = 0;
            // Page of the first byte, e.g. offset 2050 gives page 2. It advances only at each
            // commit, so a page's load and commit use the same index.
            ushort page = (ushort)(startOffset / (double)mc_PageSize);

            for (int n = 0; n < byteCount; n++)
            {
                int linearAddress = n + startOffset;

                // new page/start of array
                if ((linearAddress % mc_PageSize == 0) || (n == 0))
                {
                    // Loading the whole page first means the commit writes back its untouched
                    // bytes as they were.
                    if ((status = LoadDataIntoXilinx(page)) != 0)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write error LoadDataIntoXilinx");
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write: " + ErrorString(status));
                    }

                    // Write the EEPROM address location only on a new page
                    m_ControlBuffer.Buffer[0] = mc_WriteOpcode;
                    m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromControlOffset);
                    m_ControlBuffer.Buffer[2] = 0;
                    m_ControlBuffer.Buffer[3] = 0;
                    m_ControlBuffer.Buffer[4] = 0;
                    // Device number in the upper nibble with the memory-write direction (0);
                    // device 2 gives 0x20.
                    m_ControlBuffer.Buffer[5] = (byte)((m_DeviceNumber << 4) | mc_IACtrl_MemoryWrite);

                    if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
                    {
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write: " + ErrorString(status));
                    }

                    // Word index within the page, e.g. linear 1029 gives (1029 % 1024) / 4 = 1,
                    // which fits a byte because the maximum is 255. The address is only sent at a
                    // page start, so later words depend on the data register stepping through
                    // consecutive words.
                    int wordAddress = (linearAddress % mc_PageSize) / 4;

                    m_ControlBuffer.Buffer[0] = mc_WriteOpcode;
                    m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromAddressOffset);
                    m_ControlBuffer.Buffer[2] = 0;
                    m_ControlBuffer.Buffer[3] = 0;
                    m_ControlBuffer.Buffer[4] = 0;
                    m_ControlBuffer.Buffer[5] = (byte)wordAddress;

                    if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write error CommonControl");
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write: " + ErrorString(status));
                    }


                }

                // On a misaligned start, the word buffer is prefilled with the stored aligned word
                // and filling begins at startOffset % 4.
                if ((n == 0) && (startOffset % 4 != 0))
                {
                    coalesceCount = startOffset % 4;
                    m_WriteDataBuffer.Buffer[0] = cachedStart[0];
                    m_WriteDataBuffer.Buffer[1] = cachedStart[1];
                    m_WriteDataBuffer.Buffer[2] = cachedStart[2];
                    m_WriteDataBuffer.Buffer[3] = cachedStart[3];
                }
                m_WriteDataBuffer.Buffer[coalesceCount] = srcPtr[n];


                // The test uses the value before the increment: 3 means the fourth byte was just
                // placed, so the whole word goes to the data register.
                if (coalesceCount++ % 4 == 3)
                {
                    m_ControlBuffer.Buffer[0] = mc_WriteOpcode;
                    m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromDataOffset);

                    if ((status = CommonWrite(m_ControlBuffer, 2, (8 * 2), m_WriteDataBuffer, 4, 32)) != 0)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write error CommonWrite");
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write: " + ErrorString(status));
                    }
                    coalesceCount = 0;
                }
                else if ((n == (byteCount - 1)) && ((linearAddress + 1) % 4 != 0))
                {
                    // For example, coalesceCount 3 copies only index 3.
                    for (uint m = 0; m < (4 - coalesceCount); m++)
                    {
                        m_WriteDataBuffer.Buffer[coalesceCount + m] = cachedEnd[coalesceCount + m];
                    }

                    m_ControlBuffer.Buffer[0] = mc_WriteOpcode;
                    m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromDataOffset);

                    if ((status = CommonWrite(m_ControlBuffer, 2, (8 * 2), m_WriteDataBuffer, 4, 32)) != 0)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write error CommonWrite");
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write: " + ErrorString(status));
                    }
                    coalesceCount = 0;
                }


                // on page break or after writing last byte, write page to flash
                if ((linearAddress % mc_PageSize == mc_PageSize - 1) || (n == (byteCount - 1)))
                {

                    if ((status = WriteDataToFlash(page++)) != 0)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, "FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write error WriteDataToFlash");
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::write: " + ErrorString(status));
                    }
                }
            }
        }

        /// <summary>
        /// Loads each page into block RAM and sets the word address at the page start. It fetches 4
        /// bytes from the data register whenever the current word is used up and hands them out one
        /// at a time. Example: startOffset 6, byteCount 3 sets word 1 and returns its bytes 2 and
        /// 3, then fetches the next word for byte 0. On any failure trgtPtr[0..byteCount) is
        /// cleared before the exception.
        /// </summary>
        public void read(int byteCount, byte[] trgtPtr, int startOffset)
        {
            uint status = 0;
            // Unlike write, page advances right at each load, because read never commits.
            ushort page = (ushort)(startOffset / (double)mc_PageSize);
            int bufferCount = 0;

            for (int n = 0; n < byteCount; n++)
            {
                int linearAddress = n + startOffset;

                // new page/start of array
                if ((linearAddress % mc_PageSize == 0) || (n == 0))
                {
                    if ((status = LoadDataIntoXilinx(page++)) != 0)
                    {
                        // Clear the read buffer if a bad read is requested
                        Array.Clear(trgtPtr, 0, byteCount);
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::read: " + ErrorString(status));
                    }

                    // Write the EEPROM address location only on a new page
                    int wordAddress = (linearAddress % mc_PageSize) / 4;

                    m_ControlBuffer.Buffer[0] = mc_WriteOpcode;
                    m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromAddressOffset);
                    m_ControlBuffer.Buffer[2] = 0;
                    m_ControlBuffer.Buffer[3] = 0;
                    m_ControlBuffer.Buffer[4] = 0;
                    m_ControlBuffer.Buffer[5] = (byte)wordAddress;

                    if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, string.Format("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::read error CommonControl ({0})", status));
                        Array.Clear(trgtPtr, 0, byteCount);
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::read: " + ErrorString(status));
                    }
                }

                // bufferCount counts bytes taken from the current word; at 4 the next word is
                // fetched without sending an address.
                if ((bufferCount % 4 == 0) || (n == 0))
                {
                    m_ControlBuffer.Buffer[0] = mc_ReadOpcode;
                    m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromDataOffset);
                    m_ControlBuffer.Buffer[2] = 0;

                    if ((status = CommonRead(m_ControlBuffer, 3, 17, m_ReadDataBuffer, 4, 32)) != 0)
                    {
                        PhysicsTrace.Trace(TraceEventType.Critical, string.Format("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::read error CommonRead ({0})", status));
                        Array.Clear(trgtPtr, 0, byteCount);
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::read: " + ErrorString(status));
                    }
                    bufferCount = 0;
                }

                // On a misaligned start, skip the leading bytes of the first word; offset 6 starts
                // at index 2.
                if ((n == 0) && (startOffset % 4 != 0))
                {
                    bufferCount = startOffset % 4;
                }


                trgtPtr[n] = m_ReadDataBuffer.Buffer[bufferCount++];
            }
        }

        /// <summary>
        /// Returns StatusDefault without querying the hardware.
        /// </summary>
        public EepromAddress.Status GetStatus()
        {
            return EepromAddress.Status.StatusDefault;
        }


        // writes requested page into Xilinx block ram
        protected uint LoadDataIntoXilinx(ushort page)
        {
            // Steps: wait for flash ready, load the page-read opcode and address, request the
            // transfer, resend the control byte without the transfer bit, then wait for SPI idle.
            // Returns the first nonzero status, or 0.
            uint status = 0;
            // Set up flash page address, and LoadData Operation
            uint address = (uint)page << 10;
            byte command = (byte)((m_DeviceNumber << 4));

            // The flash must report ready before the command register is loaded with a new opcode.
            if ((status = WaitForFlashReady()) != 0)
            {
                return status;
            }

            // Load Read Page For Xilinx Command
            m_ControlBuffer.Buffer[0] = mc_WriteOpcode;
            m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromFlashCommand);
            m_ControlBuffer.Buffer[2] = mc_EepromFlashCommandPageRead;
            // Big-endian address from page << 10; page 3 gives 0x000C00, sent as 0x00, 0x0C, 0x00.
            m_ControlBuffer.Buffer[3] = (byte)(address >> 16);
            m_ControlBuffer.Buffer[4] = (byte)(address >> 8);
            m_ControlBuffer.Buffer[5] = (byte)(address >> 0);

            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                return status;
            }

            // Set up the initiate data transfer command
            m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromControlOffset);
            m_ControlBuffer.Buffer[2] = 0;
            m_ControlBuffer.Buffer[3] = 0;
            m_ControlBuffer.Buffer[4] = 0;
            // For device 1: 0x10 | 0x01 | 0x02 = 0x13.
            m_ControlBuffer.Buffer[5] = (byte)(command | mc_IACtrl_MemoryRead | mc_IACtrl_GetFromFlash);

            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                return status;
            }

            // Set up the reset command
            m_ControlBuffer.Buffer[5] = (byte)(command | mc_IACtrl_MemoryRead | mc_IACtrl_ResetFlash);

            // This packet reuses bytes 0 to 4 from the previous one and changes only byte 5.
            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                return status;
            }

            // Wait for the flash SPI operation to be complete
            status = WaitForFlashCommandDone();
            return status;
        }

        // writes data into flash from buffer page
        protected uint WriteDataToFlash(ushort page)
        {
            // Same packet sequence as LoadDataIntoXilinx with the page-write opcode and the
            // send-to-flash bit. It does not wait for ready first; completion is awaited
            // afterwards through the SPI status.
            uint status = 0;
            // Set up flash page address, and WriteData Operation
            uint address = (uint)page << 10;
            byte command = (byte)((m_DeviceNumber << 4));

            // Load Write Page For Xilinx Command
            m_ControlBuffer.Buffer[0] = mc_WriteOpcode;
            m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromFlashCommand);
            m_ControlBuffer.Buffer[2] = mc_EepromFlashCommandPageWrite;
            m_ControlBuffer.Buffer[3] = (byte)(address >> 16);
            m_ControlBuffer.Buffer[4] = (byte)(address >> 8);
            m_ControlBuffer.Buffer[5] = (byte)(address >> 0);

            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                return status;
            }

            // Set up the initiate data transfer command
            m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromControlOffset);
            m_ControlBuffer.Buffer[2] = 0;
            m_ControlBuffer.Buffer[3] = 0;
            m_ControlBuffer.Buffer[4] = 0;
            // For device 2: 0x20 | 0x00 | 0x04 = 0x24.
            m_ControlBuffer.Buffer[5] = (byte)(command | mc_IACtrl_MemoryWrite | mc_IACtrl_SendToFlash);

            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                return status;
            }

            // Set up the reset command
            m_ControlBuffer.Buffer[5] = (byte)(command | mc_IACtrl_MemoryRead | mc_IACtrl_ResetFlash);

            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                return status;
            }

            // Wait for the flash command to be complete
            status = WaitForFlashCommandDone();
            return status;
        }

        /// <summary>
        /// Polls until the ready bit is seen, abort is signalled or the limit passes. It returns 0
        /// only if ready was seen; otherwise 0x14, or 4 if the -1 case was hit.
        /// </summary>
        protected uint WaitForFlashReady()
        {
            uint status = 0x14;
            int waitCondition;
            bool readyFlag = false;
            bool abort = false;
            int loopCount = 0;

            if (m_AbortEvent != null)
            {
                while (!(readyFlag = QueryFlashStatusReadyBit()) && !abort)
                {

                    // The zero timeout only checks the event, so the polling pace comes from the
                    // hardware round trips.
                    waitCondition = WaitHandle.WaitAny(new WaitHandle[] { m_AbortEvent }, 0);
                    switch (waitCondition)
                    {
                        case WaitHandle.WaitTimeout:
                            break;

                        case 0:     // Abort Signaled
                            abort = true;
                            break;

                        case -1:
                            status = 0x0004;
                            break;
                    }

                    // Too Many Failiures
                    if (++loopCount > 1000)
                    {
                        // Each poll can itself make up to 256 data reads, so this caps the wait by
                        // a count rather than by time.
                        break;
                    }
                }

                // we're ok
                if (readyFlag)
                {
                    status = 0;
                }
            }

            return status;
        }

        /// <summary>
        /// Loads the status-read opcode, then requests and resets a get-from-flash transfer and
        /// waits for it. It then reads the data register up to 256 times until a byte has bit 7
        /// set. Setup failures throw; a failed read only counts as another attempt.
        /// </summary>
        protected bool QueryFlashStatusReadyBit()
        {
            uint status = 0;
            bool abort = false;
            bool readyFlag = false;
            int loopCount = 0;
            byte command = (byte)((m_DeviceNumber << 4));

            // Load Read Register Command into Xilinx
            m_ControlBuffer.Buffer[0] = mc_WriteOpcode;
            m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromFlashCommand);
            m_ControlBuffer.Buffer[2] = mc_EepromFlashCommandStatusRead;
            m_ControlBuffer.Buffer[3] = 0;
            m_ControlBuffer.Buffer[4] = 0;
            m_ControlBuffer.Buffer[5] = 0;

            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::QueryFlashStatusReadyBit: " + ErrorString(status));
            }

            // Initiate the Flash Attrib Reg Read
            m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromControlOffset);
            m_ControlBuffer.Buffer[2] = 0;
            m_ControlBuffer.Buffer[3] = 0;
            m_ControlBuffer.Buffer[4] = 0;
            m_ControlBuffer.Buffer[5] = (byte)(command | mc_IACtrl_MemoryRead | mc_IACtrl_GetFromFlash);

            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::QueryFlashStatusReadyBit: " + ErrorString(status));
            }

            // Reset the Xilinx Status Register
            m_ControlBuffer.Buffer[5] = (byte)(command | mc_IACtrl_MemoryRead | mc_IACtrl_ResetFlash);

            if ((status = CommonControl(m_ControlBuffer, 6, 48)) != 0)
            {
                throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::QueryFlashStatusReadyBit: " + ErrorString(status));
            }

            if ((status = WaitForFlashCommandDone()) != 0)
            {
                throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::QueryFlashStatusReadyBit: " + ErrorString(status));
            }

            // Read Back the Flash Attrib Reg
            m_ControlBuffer.Buffer[0] = mc_ReadOpcode;
            m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromDataOffset);
            m_ControlBuffer.Buffer[2] = 0;

            while ((loopCount < 256) && !readyFlag)
            {
                if ((status = CommonRead(m_ControlBuffer, 3, 17, m_ReadDataBuffer, 4, 32)) == 0)
                {
                    if (status != 0)
                    {
                        throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::QueryFlashStatusReadyBit: " + ErrorString(status));
                    }
                    for (int n = 0; n < 4; n++)
                    {
                        // Any byte can set the flag; for example, bytes 0x00, 0x00, 0x9C, 0x00
                        // give true.
                        readyFlag = ((m_ReadDataBuffer.Buffer[n] & mc_FlashStatusDoneMask) != 0) ? true : false;
                        if (readyFlag)
                        {
                            break;
                        }
                    }
                }
                loopCount++;
            }

            return readyFlag;
        }

        /// <summary>
        /// Polls QueryFlashToSpiStatus until it is not busy, abort is signalled or the 5 second
        /// DelayTimer expires. It returns 0 only when done was seen; otherwise 0x14, or 4 from the
        /// -1 case.
        /// </summary>
        protected uint WaitForFlashCommandDone()
        {
            uint status = 0x14;
            int waitCondition;
            bool commandDone = false;
            bool abort = false;

            if (m_AbortEvent != null)
            {
                // Don't wait more than 5 seconds
                DelayTimer globalErrorTimer = new DelayTimer(5.0);
                while (!(commandDone = QueryFlashToSpiStatus()) && !abort && !globalErrorTimer.DelayDone())
                {

                    waitCondition = WaitHandle.WaitAny(new WaitHandle[] { m_AbortEvent }, 0);
                    switch (waitCondition)
                    {
                        case WaitHandle.WaitTimeout:
                            break;

                        case 0:     // Abort Signaled
                            abort = true;
                            break;

                        case -1:
                            status = 4;
                            break;
                    }
                }

                // we're ok
                if (commandDone)
                {
                    status = 0;
                }
            }

            return status;
        }

        /// <summary>
        /// Reads the 4-byte status register (device address + 3) and reports ready when
        /// mc_IAStatus_Flash_SPI_Busy is clear. The buffer is zeroed first so every byte starts
        /// from a known value; a read failure throws.
        /// </summary>
        protected bool QueryFlashToSpiStatus()
        {
            uint status;
            bool abort = false;
            bool readyFlag = false;

            m_ReadDataBuffer.Buffer[3] = 0;     // Flash To SPI Status
            m_ReadDataBuffer.Buffer[2] = 0;     // Flash Activity Status
            m_ReadDataBuffer.Buffer[1] = 0;     // Reserved
            m_ReadDataBuffer.Buffer[0] = 0;     // Reserved

            byte deviceAddress = (byte)(GetDeviceAddress());

            m_ControlBuffer.Buffer[0] = mc_ReadOpcode;
            m_ControlBuffer.Buffer[1] = (byte)((byte)GetDeviceAddress() + mc_EepromStatusOffset);
            m_ControlBuffer.Buffer[2] = 0;

            if ((status = CommonRead(m_ControlBuffer, 3, 17, m_ReadDataBuffer, 4, 32)) != 0)
            {
                throw new Exception("FtdiUsbToXilinxSpiAT45DB642DEepromAddress::QueryFlashToSpiStatus: " + ErrorString(status));
            }

            // Byte 0 is most significant, so bit 2 comes only from Buffer[3]; 0x00000004 means
            // busy.
            uint readVal = (uint)((m_ReadDataBuffer.Buffer[0] << 24) |
                    (m_ReadDataBuffer.Buffer[1] << 16) |
                    (m_ReadDataBuffer.Buffer[2] << 8) |
                    (m_ReadDataBuffer.Buffer[3]));

            readyFlag = (readVal & mc_IAStatus_Flash_SPI_Busy) == mc_IAStatus_Flash_SPI_Busy ? false : true;
            return readyFlag;
        }


    }
}
