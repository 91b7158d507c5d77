namespace HwMgr.Addresses.Eeprom
{
   using System;
   using System.Linq;
   using HwMgr.Addresses.Serial;
   using HwMgr.Devices;
   using HwMgr.Mgrs;
   using System.Threading;
   using PelraRel.Physics.Timing;
   
   /// <summary>
   /// A class to talk to the Atmel AT45DB642D EEPROM
   /// </summary> 
   [XmlType("AT45DB642D")]
   [SimulationType(typeof(AT45DB642DVirtualEepromAddress))]
   public class AT45DB642DEepromAddress : AT25xxxEepromAddress
   {
      private const uint statusInit = 0x00;
      private const uint headOfst = 2;
      private const uint initialReadBytes = 3;
      private const uint binaryPageSize = 256;
      private const uint binaryPageSizeCmd = 0x3D2A80A6;
      private const uint flashPageSize = 264;
      private const uint flashPageSizeCmd = 0x3D2A80A7;
      private ushort m_PauseCount;

      /// <summary>
      /// Specifies the ratio of the default page size to the page size of the current device.
      /// </summary>
      protected byte m_PageDivider;

      /// <summary>
      /// Multiplier applied to CmdWidth for the four-byte commands (write disable, page size, write
      /// page). Set only by the two-argument constructor; the partIn constructor leaves it at zero.
      /// </summary>
      protected int m_CommandMultiplier;

      /// <summary>
      /// Constructs an object to talk to a specific address on the EEPROM.
      /// </summary>
      /// <param name="devIn">The hardware device</param>
      /// <param name="abortHandle">Handle to EventSet to indicate exit()</param>
      public AT45DB642DEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
         : base(devIn, abortHandle, new EepromAT45DB642D())
      {
         adrsBits = 24;
         adrsMask = 0xffffff;

         m_CommandMultiplier = 4;
      }

      public AT45DB642DEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle, EepromPart partIn)
         : base(devIn, abortHandle, partIn)
      {
      }

      /// <summary>
      /// Initializes private and protect fields, variables of the AT45DB642DEepromAddress
      /// </summary>
      public override void Init()
      {
         base.Init();
         // Delay count for 5 ms at the current bus speed, used as the pause packs after a page
         // program.
         m_PauseCount = (ushort)SerialAddress.SBusDelayCount(5e-3, DevSpeed);
         // Device ID 0x01 selects the 256/264 capable part; 0x00 or any other value skips the page
         // size check.
         byte status = ReadDeviceID();
         if(status == 0x01)
         {
            byte tmp = ReadStatus();
            tmp &= 0x01; //Mask to see if page size is 256
            // Status bit 0 clear means the part is in 264-byte mode, so switch it to 256-byte
            // pages.
            if(tmp == 0x00)
            {
               SetPageSize((ushort)binaryPageSize);
            }
         }
         // 0x00 gives divider 1, 0x01 gives 4, anything else 0xFF; page size is BytesPerPage
         // divided by this.
         m_PageDivider = GetPageDivider(status);
      }

      /// <summary>
      /// This function is not defined for the Atmel AT45DB642D.
      /// </summary>
      /// <param name="value"></param>
      protected override void WriteStatus(byte value) { }

      /// <summary>
      /// Write disable data to the Eeprom.
      /// </summary>
      protected override void WriteDisable()
      {
         // Three packs: two address packs plus one four-byte opcode sized by CmdWidth *
         // m_CommandMultiplier.
         using(SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(3))
         {
            SetupHeader(request, 3);
            SetupAddressAndDirection(request, (ushort)(m_Part.CmdWidth * m_CommandMultiplier));
            request.data[2].dataVal = m_Part.WriteDisableCmd;
            try
            {
               BufferMgr.WriteNoWait(request, request.Size);
            } catch(Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("AT45DB642DEepromAddress.writeDisable, " + e.Message);
            }
         }
      }

      /// <summary>
      /// Read data from the Eeprom at a specific offset of the Eeprom address.
      /// </summary>
      /// <param name="byteCount">The number of bytes to be read from the Eeprom.</param>
      /// <param name="trgtPtr">A pointer to the structure where the bytes read from the Eeprom will be stored.</param>
      /// <param name="startOffset">The address on the Eeprom from where the read will begin.</param>
      protected override void ReadData(int byteCount, byte[] trgtPtr, int startOffset)
      {
         // Rounds up to whole 32-bit words, e.g. byteCount 5 gives 2 cycles, byteCount 8 gives 2,
         // byteCount 1 gives 1.
         int numCycles = (byteCount - 1) / 4 + 1;
         // Two address packs and the command/address pack come before the data words, so data
         // replies start at index 3.
         int packCount = 3 + numCycles;
         uint[] rBuffer = new uint[packCount];
         int rBuffIdx;
         uint tmpRBuff;
         int trgtCount;
         using(SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(packCount))
         {
            SetupHeader(request, packCount);
            // Command plus 24 address bits go in one pack with the continue mask set, so chip
            // select stays asserted into the data words.
            SetupAddressAndDirection(request, (ushort)(m_Part.CmdWidth + adrsBits), false, true);

            int reqIdx = 2;
            request.data[reqIdx].dataVal = (uint)((m_Part.ReadCmd << adrsBits) | (startOffset & adrsMask));

            // All but the last data word carry ContMask; the last one drops it to end the
            // transfer.
            for(int i = 1; i < numCycles; i++)
            {
               reqIdx++;
               request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord + (byte)PackType.ContMask;
               request.data[reqIdx].dataVal = 0;
            }

            reqIdx++;
            request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord;
            request.data[reqIdx].dataVal = 0;

            SetupBlockingIo();
            try
            {
               // The reply buffer holds one 32-bit word per pack, echoes included, hence packCount
               // * 4 bytes.
               BufferMgr.ReadWait(request, request.Size, rBuffer, (uint)(packCount * 4), BufferIoCtrl);
            } catch(Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("AT45DB642DEepromAddress::readData, " + e.Message);
            }
         }

         trgtCount = 0;
         // Bytes are taken most significant first from each word; byteCount stops the copy in the
         // final partial word.
         for(int rBuffCtr = 3; rBuffCtr < packCount; rBuffCtr++)
         {
            rBuffIdx = 0;
            tmpRBuff = rBuffer[rBuffCtr];
            while((rBuffIdx < 4) && (byteCount != 0))
            {
               trgtPtr[trgtCount++] = (byte)(tmpRBuff >> 24);
               tmpRBuff <<= 8;
               byteCount--;
               rBuffIdx++;
            }
         }
      }

      /// <summary>
      /// Write data to the Eeprom at a specific offset of the Eeprom address.
      /// </summary>
      /// <param name="byteCount">The number of bytes to be written the Eeprom.</param>
      /// <param name="srcPtr">A pointer to the structure with the bytes to be written to the Eeprom.</param>
      /// <param name="startOffset">The address on the Eeprom from where the write will begin.</param>
      protected override void WriteData(int byteCount, byte[] srcPtr, int startOffset)
      {
         // Make reasonable attempts at doing the write in as few programming episodes
         // as possible.  Side stepping the first page since it could begin in the middle.
         // Following this, write full pages at a time, filling the last page at the end
         byte[] buffIn;
         int srcPtrIdx = 0;
         int writeBuffIdx = 0;
         // Example: BytesPerPage 1024 with divider 4 gives 256-byte pages; startOffset 600 then
         // gives pageAdrs 512.
         int pageSize = m_Part.BytesPerPage / m_PageDivider;
         int pageAdrs = (pageSize * (startOffset / pageSize));
         buffIn = new byte[pageSize];

         // A write starting mid-page reads back the bytes before it so the page write keeps them.
         if(startOffset != pageAdrs)
         {
            int buffOffset = startOffset - pageAdrs;

            read(buffOffset, buffIn, pageAdrs);

            writeBuffIdx = buffOffset;
            // Only a head run that reaches the page end is written here; a shorter one falls
            // through to the tail step with writeBuffIdx already at buffOffset.
            if((byteCount + buffOffset) >= pageSize)
            {
               for(int i = buffOffset; i < pageSize; ++i)
               {
                  buffIn[writeBuffIdx++] = srcPtr[srcPtrIdx++];
                  byteCount--;
               }
               WritePage(buffIn, pageAdrs);
               pageAdrs += pageSize;
               writeBuffIdx = 0;
            }
         }

         while(byteCount >= pageSize)
         {
            for(int i = 0; i < pageSize; ++i)
            {
               buffIn[writeBuffIdx++] = srcPtr[srcPtrIdx++];
               byteCount--;
            }
            WritePage(buffIn, pageAdrs);
            pageAdrs += pageSize;
            writeBuffIdx = 0;
         }

         // Tail step: the rest of the page after the new bytes is read back first, so the
         // full-page write leaves it unchanged.
         if(byteCount > 0)
         {
            // must pad end of write page...read out where we'll stop
            int pBuffIdx = writeBuffIdx;
            // Example: pageSize 256, writeBuffIdx 10, byteCount 20 reads 226 bytes starting at
            // pageAdrs + 30.
            byte[] pBuff = new byte[pageSize - pBuffIdx - byteCount];
            read(pageSize - pBuffIdx - byteCount, pBuff, pageAdrs + pBuffIdx + byteCount);
            Buffer.BlockCopy(pBuff, 0, buffIn, pBuffIdx + byteCount, pBuff.Length);
            for(int i = 0; i < byteCount; ++i)
            {
               buffIn[writeBuffIdx++] = srcPtr[srcPtrIdx++];
            }
            WritePage(buffIn, pageAdrs);
         }

         // Sent once after all page writes, never between pages.
         WriteDisable();

      }

      /// <summary>
      /// Writes a page worth of data if forcePage has been enabled
      /// </summary>
      /// <param name="srcPtr">A pointer to the structure with the bytes to be written to the Eeprom.</param>
      /// <param name="pageStart">The address on the Eeprom from where the writing page will begin.</param>
      protected override void WritePage(byte[] srcPtr, int pageStart)
      {
         int srcIdx = 0;
         uint tmpSend;
         // Number of 32-bit words in one page; the page buffer must hold at least fillCnt * 4
         // bytes.
         int fillCnt = m_Part.BytesPerPage / m_PageDivider / 4;
         // Two address packs, write enable, command/address pack, fillCnt - 1 further data words,
         // and two pause packs, totalling fillCnt + 4 used packs.
         int packCount = 4 + fillCnt + 2;

         using(SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(packCount))
         {
            SetupHeader(request, packCount);
            SetupAddressAndDirection(request, (ushort)(m_Part.CmdWidth * m_CommandMultiplier));

            int reqIdx = 2;
            // Write enable goes in the same request, just ahead of the program command.
            request.data[reqIdx++].dataVal = m_Part.WriteEnableCmd;

            // Setup initial toss with data bits enough to cover rest of command and address
            request.data[reqIdx].cmdVal = (ushort)(((m_Part.CmdWidth + adrsBits) << 8) + ((byte)PackType.LongWord + (byte)PackType.ContMask));
            request.data[reqIdx].dataVal = (uint)((m_Part.WriteCmd << adrsBits) | (pageStart & adrsMask));

            // Fill the write page
            for(int i = 1; i < fillCnt; i++)
            {
               reqIdx++;
               request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord + (byte)PackType.ContMask;
               tmpSend = 0;
               for(int j = 0; j < 4; j++)
               {
                  tmpSend <<= 8;
                  tmpSend |= srcPtr[srcIdx++];
               }
               request.data[reqIdx].dataVal = tmpSend;
            }
            reqIdx++;
            request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord;
            tmpSend = 0;
            for(int j = 0; j < 4; j++)
            {
               tmpSend <<= 8;
               tmpSend |= srcPtr[srcIdx++];
            }
            request.data[reqIdx].dataVal = tmpSend;


            // Put in minimum pauses for device to internally relax
            reqIdx++;
            // Two delay packs of m_PauseCount, each about 5 ms at bus speed, follow the page data.
            request.data[reqIdx].cmdVal = ((byte)PackType.delayCount << 8) + ((byte)PackType.Word);
            request.data[reqIdx].dataVal = m_PauseCount;
            reqIdx++;
            request.data[reqIdx].cmdVal = ((byte)PackType.delayCount << 8) + ((byte)PackType.Word);
            request.data[reqIdx].dataVal = m_PauseCount;

            SetupBlockingIo();
            try
            {
               BufferMgr.WriteWait(request, request.Size, BufferIoCtrl);
               // Polls until the status ready bit (0x80) is set, giving up after 1000 polls or on
               // abort.
               WaitForWriteDone();
            }catch(Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("AT45DB642DEepromAddress::writePage, " + e.Message);
            }
         }
      }

      protected virtual void WaitForWriteDone()
      {
         byte status = 0;
         int polls = 0;
         do
         {
            SystemTimer.Tarry(5e-3);
            status = ReadStatus();
            status &= 0x80;
         } while(status == 0 && ++polls < 1000 && (m_AbortEvent == null || !m_AbortEvent.WaitOne(0)));
         if(status == 0)
         {
            throw new TimeoutException("AT45DB642DEepromAddress::WaitForWriteDone, device not ready");
         }
      }

      /// <summary>
      /// Sets the size of a page of memory on an AT45DB642D that supports two page size modes.
      /// </summary>
      /// <param name="pageSize">The size of the page</param>
      private void SetPageSize(ushort pageSize)
      {
         uint opcode = 0x00;
         // Any size other than 264 or 256 sends opcode 0.
         if(pageSize == flashPageSize)
            opcode = flashPageSizeCmd;
         else if(pageSize == binaryPageSize)
            opcode = binaryPageSizeCmd;
         using(SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(3))
         {
            SetupHeader(request, 3);
            SetupAddressAndDirection(request, (ushort)(m_Part.CmdWidth * m_CommandMultiplier));
            request.data[2].dataVal = opcode;
            try
            {
               BufferMgr.WriteNoWait(request, request.Size);
            } catch(Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("AT45DB642DEepromAddress::setPageSize, " + e.Message);
            }
         }
      }

      /// <summary>
      /// Reads the Status register of the Atmel AT45DB642D
      /// </summary>
      /// <returns>A byte of status information about the EEPROM</returns>
      protected override byte ReadStatus()
      {
         ushort[] rBuffer = new ushort[3];
         using(SpieDataBuffer<WordPack> request = new SpieDataBuffer<WordPack>(3))
         {
            SetupHeader(request, 3);
            SetupAddressAndDirection(request, (ushort)(m_Part.CmdWidth + 8));

            request.data[2].dataVal = (ushort)(m_Part.ReadStatusCmd << 8);

            SetupBlockingIo();
            try
            {
               BufferMgr.ReadWait(request, request.Size, rBuffer, (uint)(2 * rBuffer.Length), BufferIoCtrl);
            } catch(Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("AT45DB642DEepromAddress::readStatus, " + e.Message);
            }
         }
         // The third reply word carries the status byte in its low 8 bits.
         return (byte)rBuffer[2];
      }

      /// <summary>
      /// Reads the Atmel Product Identification command
      /// </summary>
      /// <returns>Device ID</returns>
      private byte ReadDeviceID()
      {
         ushort[] rBuffer = new ushort[5];
         using(SpieDataBuffer<WordPack> request = new SpieDataBuffer<WordPack>(5))
         {
            SetupHeader(request, 5);
            SetupAddressAndDirection(request, (ushort)(m_Part.CmdWidth + 8), false, true);
            // 0x9F is the identification read command, placed in the high byte of the word.
            request.data[2].dataVal = 0x9F << 8;
            request.data[3].cmdVal = (32 << 8) + (byte)PackType.LongWord + (byte)PackType.ContMask;
            request.data[3].dataVal = 0;
            request.data[4].cmdVal = (32 << 8) + (byte)PackType.LongWord;
            request.data[4].dataVal = 0;
            SetupBlockingIo();
            try
            {
               BufferMgr.ReadWait(request, request.Size, rBuffer, (uint)(2 * rBuffer.Length), BufferIoCtrl);
            } catch(Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("AT45DB642DEepromAddress::readStatus, " + e.Message);
            }
         }

         // The device ID byte is taken from the high byte of the last reply word.
         return (byte)(rBuffer[4] >> 8);
      }

      private byte GetPageDivider(byte status)
      {
         byte retVal = 0xFF;
         if(status == 0x00)
         {
            retVal = 1;
         } else if(status == 0x01)
         {
            retVal = 4;
         }
         return retVal;
      }
   }
}
