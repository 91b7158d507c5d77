namespace HwMgr.Addresses.Eeprom
{
   using System;
   using System.Linq;
   using System.Runtime.InteropServices;
   using HwMgr.Addresses.Serial;
   using HwMgr.Devices;
   using HwMgr.Mgrs;
   using Ini;
   using System.Threading;
   using PelraRel.Physics.Timing;

   /// <summary>
   /// A class to talk to the Atmel AT45DB642D EEPROM
   /// </summary> 
   [XmlType("AT45DB642DSlug")]
   [SimulationType(typeof(AT45DB642DVirtualEepromAddress))]
   public class AT45DB642DSlugEepromAddress : AT25xxxEepromAddress
   {
      #region Constants

      /// <summary>
      /// Bridge register addresses and command bytes used through the buffered bridge.
      /// </summary>
      private const ushort ByteCountRegister = 0x0A;
      private const byte DeviceIDCommand = 0x9F;
      private const byte ResetMISOFIFO = 0x0B;
      private const byte ReadSlugBusyRegister = 0x0C;
      private const uint statusInit = 0x00;
      private const uint headOfst = 2;
      private const uint initialReadBytes = 3;
      private const uint binaryPageSize = 256;
      private const uint binaryPageSizeCmd = 0x3D2A80A6;
      private const uint flashPageSize = 264;
      private const uint flashPageSizeCmd = 0x3D2A80A7;

      #endregion

      private ushort m_PauseCount;

      /// <summary>
      /// Specifies the ratio of the default page size to the page size of the current device.
      /// </summary>
      private byte m_PageDivider;

      /// <summary>
      /// Constructs an object to talk to a specific address on the EEPROM.
      /// </summary>
      /// <param name="devIn">The hardware device</param>
      /// <param name="abortHandle">Handle to EventSet to indicate exit()</param>
      public AT45DB642DSlugEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
         : base(devIn, abortHandle, new EepromAT45DB642D())
      {
         adrsBits = 24;
         adrsMask = 0xffffff;
      }

      /// <summary>
      /// Initializes private and protect fields, variables of the AT45DB642DEepromAddress
      /// </summary> 
      public override void Init()
      {
         base.Init();
         m_PauseCount = (ushort)SerialAddress.SBusDelayCount(5e-3, DevSpeed);
         byte status = ReadDeviceID();
         // The page size is set before the divider is computed, matching the direct variant.
         if (status == 0x01)
         {
            byte tmp = ReadStatus();
            tmp &= 0x01; //Mask to see if page size is 256
            if (tmp == 0x00)
            {
               SetPageSize((ushort)binaryPageSize);
            }
         }
         m_PageDivider = GetPageDivider(status);
      }

      /// <summary>
      /// Resets the MISO FIFO.
      /// </summary>
      private void ResetFIFO()
      {
         using (SpieDataBuffer<WordPack> request = new SpieDataBuffer<WordPack>(3))
         {
            SetupHeader(request, 3);
            // Register write: the register number goes in the low-address pack and the 16-bit
            // value in the data pack.
            SetupAddressAndDirection(request, (ushort)(Marshal.SizeOf(typeof(ushort))*8));
            request.data[1].dataVal = ResetMISOFIFO;
            request.data[2].dataVal = 0XFF;
            try
            {
               BufferMgr.WriteNoWait(request, request.Size);
            } catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM.ResetFFIFO, " + e.Message);
            } finally 
            {
               // Runs even after a failed send, polling every 5 ms until the bridge clears busy;
               // there is no timeout.
               do
               {
                  SystemTimer.Tarry(5e-3);
               } while (SlugBusy());
            }
         }
      }

      private bool SlugBusy()
      {
         bool busy = true;
         ushort dType = 0;
         ulong val;
         Read<ushort,WordPack>(out val, ReadSlugBusyRegister, typeof(byte), dType, default(WordPack));
         byte u8 = (byte)val;
         // Busy is bit 4 of the busy register.
         u8 >>= 4;
         int i = u8 & 0x1;
         if (i == 0)
         {
            busy = false;
         } else
         {
            busy = true;
         }
         return busy;
      }

      /// <summary>
      /// This function is not defined for the Atmel AT45DB642D.
      /// </summary>
      /// <param name="value"></param>
      protected override void WriteStatus(byte value) { }

      /// <summary>
      /// Write data to the Eeprom at a specific offset of the Eeprom address.
      /// </summary>
      /// <param name="byteCount">The number of bytes to be written the Eeprom.</param>
      /// <param name="trgtPtr">A pointer to the structure with the bytes to be written to the Eeprom.</param>
      /// <param name="startOffset">The address on the Eeprom from where the write will begin.</param>
      public override void write(int byteCount, byte[] trgtPtr, int startOffset)
      {
         // Non-positive counts or negative offsets are dropped without writing.
         if ((byteCount > 0) && (startOffset >= 0))
         {
            WriteData(byteCount, trgtPtr, startOffset);
         }
      }

      /// <summary>
      /// Write disable data to the Eeprom.
      /// </summary>
      protected override void WriteDisable()
      {
         using (SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(3))
         {
            SetupHeader(request, 3);
            // Sends a 32-bit write disable through the bridge write register; WriteData never
            // calls it.
            SetupWriteAddressAndDirection(request, 32);
            request.data[2].dataVal = m_Part.WriteDisableCmd;
            try
            {
               BufferMgr.WriteNoWait(request, request.Size);
            } catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("AT45DB642DEepromAddress.writeDisable, " + e.Message);
            }
         }
      }

      /// <summary>
      /// Like SetupAddressAndDirection but aims at the bridge write register; the read version
      /// below differs only in using ReadEEPROMAddress.
      /// </summary>
      protected void SetupWriteAddressAndDirection<PackType>(SpieDataBuffer<PackType> ioBufr, ushort bitsOfData = 0, bool setupOrder = false, bool setContinueMask = false) where PackType : struct, IPackInterface
      {
         // Setup address op
         ioBufr.data[0].cmdVal = ((byte)ControllerCommand.CmdLongIOPack << 8) + ((byte)Alignment.o_DevAdrsHigh);
         ioBufr.data[0].dataVal = (ushort)m_SerialDevice.DeviceAddress;
         ioBufr.data[1].cmdVal = ((byte)ControllerCommand.CmdLongIOPack << 8) + ((byte)Alignment.o_DevAdrsLow);
         ioBufr.data[1].dataVal = WriteEEPROMAddress;
         if (bitsOfData != 0)
         {
            ushort contMsk = (ushort)(setContinueMask ? 0x80 : 0);
            // Bits of data in the high byte, type 0x1B below, and 0x80 to keep chip select
            // asserted after this pack.
            ioBufr.data[2].cmdVal = (ushort)((bitsOfData << 8) + 0x1B + contMsk);
         }

         if (setupOrder)
         {
            if (Order == SerialAddress.DataOrder.LsbFirst)
            {
               // LSB-first order is set with bit 0x20 on the data pack command.
               ioBufr.data[2].cmdVal |= 0x20;
            }
         }
      }

      protected void SetupReadAddressAndDirection<PackType>(SpieDataBuffer<PackType> ioBufr, ushort bitsOfData = 0, bool setupOrder = false, bool setContinueMask = false) where PackType : struct, IPackInterface
      {
         // Setup address op
         ioBufr.data[0].cmdVal = ((byte)ControllerCommand.CmdLongIOPack << 8) + ((byte)Alignment.o_DevAdrsHigh);
         ioBufr.data[0].dataVal = (ushort)m_SerialDevice.DeviceAddress;
         ioBufr.data[1].cmdVal = ((byte)ControllerCommand.CmdLongIOPack << 8) + ((byte)Alignment.o_DevAdrsLow);
         ioBufr.data[1].dataVal = ReadEEPROMAddress;
         if (bitsOfData != 0)
         {
            ushort contMsk = (ushort)(setContinueMask ? 0x80 : 0);
            ioBufr.data[2].cmdVal = (ushort)((bitsOfData << 8) + 0x1B + contMsk);
         }

         if (setupOrder)
         {
            if (Order == SerialAddress.DataOrder.LsbFirst)
            {
               ioBufr.data[2].cmdVal |= 0x20;
            }
         }
      }

      private void ProgramReadCountRegister(int byteCount)
      {
         // The bridge counts in bits, so e.g. 10 bytes programs 80.
         ushort bitCnt = (ushort)(byteCount*8);
         using (SpieDataBuffer<WordPack> request = new SpieDataBuffer<WordPack>(3))
         {
            SetupHeader(request, 3);
            SetupAddressAndDirection(request, (ushort)(Marshal.SizeOf(typeof(ushort)) * 8));
            request.data[1].dataVal = ByteCountRegister;
            request.data[2].dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(bitCnt);
            try
            {
               BufferMgr.WriteNoWait(request, request.Size);
            } catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM.ProgramReadCount, " + e.Message);
            } finally
            {
               do
               {
                  SystemTimer.Tarry(5e-3);
               } while (SlugBusy());  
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
         int numCycles = (byteCount - 1) / 4 + 1;
         // Only the two address packs precede the data, so the replies start at index 2, not 3 as
         // in the direct variant.
         int packCount = 2 + numCycles;
         uint[] rBuffer = new uint[packCount];
         int rBuffIdx;
         uint tmpRBuff;
         int trgtCount;

         // Program read byte count register
         ProgramReadCountRegister(byteCount);

         // Reset MISO FIFO
         ResetFIFO();

         // Read page to buffer
         ReadPageToBuffer(startOffset);

         using (SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(packCount))
         {
            SetupHeader(request, packCount);
            SetupReadAddressAndDirection(request, (ushort)(Marshal.SizeOf(typeof(uint))*8));

            int reqIdx = 2;
            request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord;
            request.data[reqIdx].dataVal = 0;

            // Loop runs numCycles - 2 times; with the packs at index 2 and the last one this fills
            // numCycles data packs. No pack sets ContMask.
            for (int i = 1; i < numCycles - 1; i++)
            {
               reqIdx++;
               request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord;
               request.data[reqIdx].dataVal = 0;
            }

            if (numCycles > 1)
            {
               reqIdx++;
               request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord;
               request.data[reqIdx].dataVal = 0;
            }

            SetupBlockingIo();
            try
            {
               BufferMgr.ReadWait(request, request.Size, rBuffer, (uint)(packCount * 4), BufferIoCtrl);
            }
            catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM::readData, " + e.Message);
            }
         }

         trgtCount = 0;
         for(int rBuffCtr = 2; rBuffCtr < packCount; rBuffCtr++)
         {
            rBuffIdx = 0;
            tmpRBuff = rBuffer[rBuffCtr];
            while ((rBuffIdx < 4) && (byteCount != 0))
            {
               trgtPtr[trgtCount++] = (byte)(tmpRBuff >> 24);
               tmpRBuff <<= 8;
               byteCount--;
               rBuffIdx++;
            }
         }
      }

      /// <summary>
      /// Load selected page of EEPROM to buffer
      /// </summary>
      private void ReadPageToBuffer(int startOffset)
      {
         int packCount = 3;
         // pageSize and pageAdrs are computed but not used; the command carries startOffset.
         int pageSize = (m_Part.BytesPerPage / m_PageDivider);
         int pageAdrs = (pageSize * (startOffset / pageSize));

         using (SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(packCount))
         {
            SetupHeader(request, packCount);
            SetupWriteAddressAndDirection(request, (ushort)(m_Part.CmdWidth + adrsBits));

            int reqIdx = 2;
            // The address is not masked with adrsMask, unlike the direct variant.
            request.data[reqIdx].dataVal = (uint)((m_Part.ReadCmd << adrsBits) | startOffset);

            try
            {
               BufferMgr.WriteNoWait(request, request.Size);
            }
            catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM.ReadPageToBuffer, " + e.Message);
            }finally 
            {
               do
               {
                  SystemTimer.Tarry(5e-3);
               } while (SlugBusy()); 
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
         int pageSize = (m_Part.BytesPerPage / m_PageDivider);
         int pageAdrs = (pageSize * (startOffset / pageSize));
         buffIn = new byte[pageSize];

         // Same read-modify-write page split as the direct variant, except no write disable
         // follows.
         if (startOffset != pageAdrs)
         {
            int buffOffset = startOffset - pageAdrs;

            read(buffOffset, buffIn, pageAdrs);

            writeBuffIdx = buffOffset;
            if ((byteCount + buffOffset) >= pageSize)
            {
               for (int i = buffOffset; i < pageSize; ++i)
               {
                  buffIn[writeBuffIdx++] = srcPtr[srcPtrIdx++];
                  byteCount--;
               }
               WritePage(buffIn, pageAdrs);
               pageAdrs += pageSize;
               writeBuffIdx = 0;
            }
         }

         while (byteCount >= pageSize)
         {
            for (int i = 0; i < pageSize; ++i)
            {
               buffIn[writeBuffIdx++] = srcPtr[srcPtrIdx++];
               byteCount--;
            }
            WritePage(buffIn, pageAdrs);
            pageAdrs += pageSize;
            writeBuffIdx = 0;
         }

         // Handle remaining bytes    
         if(byteCount > 0)
         {
            // must pad end of write page...read out where we'll stop
            int pBuffIdx = writeBuffIdx;
            // Example: pageSize 256, writeBuffIdx 0, byteCount 100 reads back the 156 bytes at
            // pageAdrs + 100.
            byte[] pBuff = new byte[pageSize - pBuffIdx - byteCount];
            read(pageSize - pBuffIdx - byteCount, pBuff, pageAdrs + pBuffIdx + byteCount);
            Buffer.BlockCopy(pBuff, 0, buffIn, pBuffIdx + byteCount, pBuff.Length);
            for(int i = 0; i < byteCount; ++i)
            {
               buffIn[writeBuffIdx++] = srcPtr[srcPtrIdx++];
            }
            WritePage(buffIn, pageAdrs);
         }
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
         int pageSize = (m_Part.BytesPerPage / m_PageDivider);
         int fillCnt = pageSize / 4;
         // Two address packs, command/address pack, then fillCnt - 1 data words; the extra pack is
         // unused.
         int packCount = 2 + fillCnt + 1;

         // The FIFO is cleared before each page program.
         ResetFIFO();

         using (SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(packCount))
         {
            SetupHeader(request, packCount);
            // Sized with the constant 4 in place of m_CommandMultiplier; the command pack is
            // rewritten below anyway.
            SetupWriteAddressAndDirection(request, (ushort)(m_Part.CmdWidth * 4));
            

            int reqIdx = 2;
            // Setup initial toss with data bits enough to cover rest of command and address
            request.data[reqIdx].cmdVal = (ushort)(((m_Part.CmdWidth + adrsBits) << 8)
                                                    + ((byte)PackType.LongWord + (byte)PackType.ContMask));
            request.data[reqIdx].dataVal = (uint)((m_Part.WriteCmd << adrsBits) | pageStart);

            // Fill the write page
            for (int i = 1; i < fillCnt; i++)
            {
               reqIdx++;
               request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord + (byte)PackType.ContMask;
               tmpSend = 0;
               for (int j = 0; j < 4; j++)
               {
                  tmpSend <<= 8;
                  tmpSend |= srcPtr[srcIdx++];
               }
               request.data[reqIdx].dataVal = tmpSend;
            }
            reqIdx++;
            request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord;
            tmpSend = 0;
            for (int j = 0; j < 4; j++)
            {
               tmpSend <<= 8;
               tmpSend |= srcPtr[srcIdx++];
            }
            request.data[reqIdx].dataVal = tmpSend;
           
            SetupBlockingIo();
            try
            {
               BufferMgr.WriteWait(request, request.Size, BufferIoCtrl);
            }
            catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM::writePage, " + e.Message);
            }
            finally
            {
               // The bridge busy flag stands in for the status polling used by the direct variant.
               do
               {
                  SystemTimer.Tarry(5e-3);
               } while (SlugBusy());
            }
         }
      }
      /// <summary>
      /// Sets the size of a page of memory on an AT45DB642D that supports two page size modes.
      /// </summary>
      /// <param name="pageSize">The size of the page</param>
      private void SetPageSize(ushort pageSize)
      {
         uint opcode = 0x00;
         if (pageSize == flashPageSize)
            opcode = flashPageSizeCmd;
         else if (pageSize == binaryPageSize)
            opcode = binaryPageSizeCmd;

         ResetFIFO();
         using (SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(3))
         {
            SetupHeader(request, 3);
            SetupWriteAddressAndDirection(request, (ushort)(m_Part.CmdWidth * 4));
            request.data[2].dataVal = opcode;
            try
            {
               BufferMgr.WriteNoWait(request, request.Size);
            } catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM::setPageSize, " + e.Message);
            }
            finally
            {
               do
               {
                  SystemTimer.Tarry(5e-3);
               } while (SlugBusy());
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
         ResetFIFO();

         // The status command is written first; the read below only clocks the reply out of the
         // bridge.
         WriteReadCommand<byte, WordPack>((byte)m_Part.ReadStatusCmd, default(WordPack));
         using (SpieDataBuffer<WordPack> request = new SpieDataBuffer<WordPack>(3))
         {
            SetupHeader(request, 3);
            SetupReadAddressAndDirection(request, 8, false, true);

            request.data[2].cmdVal = (32 << 8) + (byte)PackType.LongWord;
            request.data[2].dataVal = 0;

            SetupBlockingIo();
            try
            {
               BufferMgr.ReadWait(request, request.Size, rBuffer, (uint)(2 * rBuffer.Length), BufferIoCtrl);
            } catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM::readStatus, " + e.Message);
            }
         }
         return (byte)rBuffer[2];

      }

      /// <summary>
      /// Performs write enable command  
      /// </summary>
      private void WriteEnable()
      {
         ResetFIFO();
         using (SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(3))
         {
            SetupHeader(request, 3);
            SetupWriteAddressAndDirection(request, 32 );
            request.data[2].dataVal = m_Part.WriteEnableCmd;
            try 
            {

               BufferMgr.WriteNoWait(request, request.Size);
            } catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM.WriteEnable, " + e.Message);
            }finally 
            {
               do
               {
                  SystemTimer.Tarry(5e-3);
               } while (SlugBusy());
            }
         }
      }

      /// <summary>
      /// Reads the Atmel Product Identification command
      /// </summary>
      /// <returns>Device ID</returns>
      private byte ReadDeviceID()
      {
         ResetFIFO();
         // The ID command is sent separately and the reply is clocked out afterwards.
         WriteReadCommand<byte, WordPack>(DeviceIDCommand, default(WordPack));
         int numCycles = 1;
         int packCount = 3 + numCycles;
         uint[] rBuffer = new uint[packCount];

         using (SpieDataBuffer<LongPack> request = new SpieDataBuffer<LongPack>(packCount))
            {
               SetupHeader(request, packCount);
               SetupReadAddressAndDirection(request, 32);

               int reqIdx = 2;
               request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord + (byte)PackType.ContMask;
               request.data[reqIdx].dataVal = 0;
               reqIdx++;
               request.data[reqIdx].cmdVal = (32 << 8) + (byte)PackType.LongWord;
               request.data[reqIdx].dataVal = 0;

               SetupBlockingIo();
               try
               {
                  BufferMgr.ReadWait(request, request.Size, rBuffer, (uint)(4 *rBuffer.Length), BufferIoCtrl);
               }
               catch (Exception e)
               {
                  SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM::readStatus, " + e.Message);
               }
            }
         // Only the low two bits of the first data word are kept, so the result is 0 to 3;
         // GetPageDivider maps only 0 and 1.
         return (byte)(rBuffer[2] & 0x03);
      }

      /// <summary>
      /// Reads the value of a 16-bit register
      /// </summary>
      /// <param name="value"> Output </param>
      /// <param name="register"> complete register address, including command </param>
      private void Read<DataType,PackType>(out ulong value, byte register, Type returnType, DataType dType, PackType pkg) where PackType: struct, IPackInterface
      {
         // Reply buffer of three DataType elements; the value is the third, after the two address
         // packs.
         DataType[] rBuffer = new DataType[3];
         using(SpieDataBuffer<PackType> request = new SpieDataBuffer<PackType>(3))
         {
            SetupAddressAndDirection(request, (ushort)(Marshal.SizeOf(returnType)*8));
            request.data[1].dataVal = register;
            value = 0;
            request.data[2].dataVal = value;
            // The header is written after the address packs here, the reverse of the other
            // methods.
            SetupHeader(request, 3);

            SetupBlockingIo();
            try
            {
               BufferMgr.ReadWait(request, request.Size, rBuffer, (uint)Marshal.SizeOf(typeof(DataType)) * 3, BufferIoCtrl);
            } catch(Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM.READ, " + e.Message);
            }
         }
         value = SafeIntegerTypeConverter.ConvertTo<ulong>(rBuffer[2]);
      }

      private byte GetPageDivider(byte status)
      {
         // Unknown IDs give 0xFF, so BytesPerPage / 0xFF sets the page size.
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

      /// <summary>
      /// Writes a command value to the EEPROM
      /// </summary>
      /// <param name="value"> Input </param>
      private void WriteReadCommand<DataType, PackType>(DataType value, PackType pkg) where PackType: struct, IPackInterface
      {
         using (SpieDataBuffer<PackType> request = new SpieDataBuffer<PackType>(3))
         {
            SetupWriteAddressAndDirection(request, setupOrder:true, bitsOfData:(ushort)(Marshal.SizeOf(typeof(DataType)) * 8));
            request.data[2].dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(value);
            SetupHeader(request, 3);
            try 
            {
               BufferMgr.WriteNoWait(request, request.Size);
            } catch (Exception e)
            {
               SerialAddressBufferMgr.TimeStampRuntimeError("SlugEEPROM.WriteReadCommand, " + e.Message);
            } finally 
            {
               do
               {
                  SystemTimer.Tarry(5e-3);
               } while (SlugBusy());
            }
         }
      }
   }
}
