/*
 * Turns TMS bytes and TDI or data bit strings into command/data word packs and sends them through
 * the serial buffer manager. Callers go through Ctrl with a TransferFunc code. The BYTE_COUNT
 * codes size a transfer, SETUP_BUFFER allocates a shared pack buffer, and the BUFFER_* codes
 * append packs to it. WRITE then sends the buffer in one blocking transfer, and FREE disposes of
 * it. The TMS write codes skip the shared buffer and send a one-off buffer. Every append keeps
 * m_IoBuffer's index, byte count and pack count in step, and the virtual class below answers the
 * same codes by only summing sizes.
 */
#define DEBUG

using System;
using System.Xml.Serialization;
using System.Runtime.InteropServices;
using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
  /// <summary>
  /// The SimulationType attribute names the virtual class at the end of this file as this class's
  /// simulation type.
  /// </summary>
  [XmlType("CypressPSoC_ConfigEeprom")]
  [SimulationType(typeof(CypressPSoC_ConfigEepromVirtualAddress))]
  public class CypressPSoC_ConfigEepromAddress : XilinxConfigEepromAddress
  {
    #region Constructors

    /// <summary>
    /// Starts with no shared buffer; m_IoBufferIndex keeps its default of 0 until SetupIoBuffer
    /// sets it.
    /// </summary>
    public CypressPSoC_ConfigEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
      : base(devIn, abortHandle)
    {
      m_IoBuffer = null;
      m_IoBufferByteSize = 0;
      m_IoBufferNumBytes = 0;
      m_NumPacks = 0;
    }
    #endregion
    #region Properties

    private const byte TDIdummyWidth = 1; // in Bits;
    private const byte JtagOff = 0;
    private const byte TmsLo = 1;
    private const byte TmsHi = 3;

    // Header followed by TMS reset sequence.
    private SpieDataBuffer<WordPack> m_IoBuffer;
    /// <summary>
    /// Slot of the last pack written to m_IoBuffer. Each append pre-increments it, so after
    /// SetupIoBuffer it is 1 and the first appended pack lands in slot 2.
    /// </summary>
    private int m_IoBufferIndex;
    /// <summary>
    /// Capacity in bytes set by SetupIoBuffer: requested bytes plus header plus two packs. The TMS
    /// and write-data appends stop rather than go past it.
    /// </summary>
    private int m_IoBufferByteSize;                 // maximum
    /// <summary>
    /// Bytes queued so far, including the header and the two setup packs; XF_JTAG_IOCTL_WRITE sends
    /// exactly this many.
    /// </summary>
    private int m_IoBufferNumBytes; // in bytes
    /// <summary>
    /// Packs queued after the header; XF_JTAG_IOCTL_WRITE copies it into the header's packetCount
    /// just before sending.
    /// </summary>
    private int m_NumPacks;
    #endregion
    #region Methods

    /// <summary>
    /// Two packs per TMS byte, one with TMS high carrying the byte and one with TMS low, e.g. 3
    /// bytes give 6 packs.
    /// </summary>
    public static int calculateTmsBytes(int byteCount)       // input in bytes (8 bits)
    {
      return 2 * byteCount * Marshal.SizeOf(typeof(WordPack));
    }

    // Calculate the length of the output buffer in bytes
    public static int calculateTdiBytes(int byteCount)       // input in bytes (8 bits)
    {
      // Three extra packs plus one per two data bytes, rounded up. 5 bytes give 3 + 3 = 6 packs; 3
      // bytes give 5, which is what BufferTDIdata appends for a 20-bit width.
      uint buffByteCount = 3 + (uint)((byteCount + 2 - 1) / 2);      // header, dummy, data rounded to packets

      return (int)(buffByteCount * WordPack.Size);
    }

    // Calculate the length of the output buffer in bytes
    public static int calculateIoBytes(int byteCount)       // input in bytes (8 bits)
    {
      // Reduces to 1 + byteCount / 2 packs, matching BufferWriteData's leading pack plus
      // packetCount; 4 bytes (a 20-bit width plus one) give 3 packs.
      uint buffByteCount = 1 + (uint)((byteCount - 1 + 2 - 1) / 2); // Header uses 1, 2, rounded

      return (int)(buffByteCount * WordPack.Size);
    }

    /// <summary>
    /// Dispatches on a TransferFunc code, and codes not listed here go to the base class. The
    /// buffered codes expect the order SETUP_BUFFER, any mix of BUFFER_TMS/TDI/WRITE_DATA, WRITE,
    /// then FREE.
    /// </summary>
    public override int Ctrl(int function, ref Object data)
    {
      switch((TransferFunc)function)
      {
        case TransferFunc.XF_GET_BUS_DELAY_COUNT:
          {
            double delay = (double)data;
            return (int)SerialAddress.SBusDelayCount(delay, DevSpeed);
          }

        case TransferFunc.XF_TMS_IOCTL_WRITE_DATA:
          {
            byte[] tmsBuffer = (byte[])data;
            // Element 0 holds the TMS byte count, so at most 255, and the TMS bytes follow from
            // index 1.
            int byteCount = tmsBuffer[0];

            return TransmitTMSdata(byteCount, tmsBuffer, 1);
          }

        case TransferFunc.XF_TMS_IOCTL_WRITE_DATA_WAIT:
          {
            byte[] tmsBuffer = (byte[])data;
            int byteCount = tmsBuffer[0];

            // Same layout as above, but sent through the blocking path.
            return TransmitTMSdata(byteCount, tmsBuffer, 1, true);
          }

        case TransferFunc.XF_TMS_IOCTL_BYTE_COUNT:                    // in: int *, out: int
          {
            int byteCount = (int)data;
            return calculateTmsBytes(byteCount);
          }

        case TransferFunc.XF_TDI_IOCTL_BYTE_COUNT:                    // in: int *, out: int
          {
            int byteCount = (int)data;
            return calculateTdiBytes(byteCount);
          }

        case TransferFunc.XF_JTAG_IOCTL_BYTE_COUNT:                    // in: int *, out: int
          {
            int byteCount = (int)data;
            return calculateIoBytes(byteCount);
          }

        case TransferFunc.XF_JTAG_IOCTL_SETUP_BUFFER:   // Used with bufferxxx functions 
          {
            int byteCount = (int)data;
            // A count of 0 or less allocates nothing and leaves any existing buffer in place; the
            // count is echoed back either way.
            if(0 < byteCount)
            {
              SetupIoBuffer(byteCount);
            }
            return byteCount;
          }

        case TransferFunc.XF_JTAG_IOCTL_BUFFER_TMS_DATA:
          {
            byte[] bufferIn = (byte[])data;           // array has Byte Count, buffer passed
            int byteCount = bufferIn[0];

            return BufferTMSdata(byteCount, bufferIn, 1);
          }

        case TransferFunc.XF_JTAG_IOCTL_BUFFER_TDI_DATA:
          {
            byte[] bufferIn = (byte[])data;

            return BufferTDIdata(bufferIn);
          }

        case TransferFunc.XF_JTAG_IOCTL_BUFFER_WRITE_DATA:
          {
            byte[] bufferIn = (byte[])data;

            return BufferWriteData(bufferIn);
          }

        case TransferFunc.XF_JTAG_IOCTL_WRITE:
          {
            // Write buffer to target.
            if(null != m_IoBuffer)
            {
              SetupBlockingIo();
              // The header was written with a pack count of 0 at setup, because the real count is
              // only known now.
              m_IoBuffer.head.packetCount = m_NumPacks;
              try
              {
                // Failures are logged, not rethrown, so the caller still gets the queued byte
                // count.
                BufferMgr.WriteWait(m_IoBuffer, (uint)m_IoBufferNumBytes, BufferIoCtrl);
              }
              catch(Exception e)
              {
                SerialAddressBufferMgr.TimeStampRuntimeError("DeviceProgramControl::WriteBuffer, " + e.Message);
              }
            }
            // With no buffer this is 0, whether right after construction or after FREE.
            return m_IoBufferNumBytes;
          }

        case TransferFunc.XF_JTAG_IOCTL_FREE_BUFFER:
          {
            // Resets every counter so a later SETUP_BUFFER starts fresh; works with no buffer as
            // well.
            if(null != m_IoBuffer)
            {
              m_IoBuffer.Dispose();
            }
            m_IoBuffer = null;
            m_IoBufferByteSize = 0;
            m_IoBufferNumBytes = 0;
            m_NumPacks = 0;

            return 0;
          }
      }// end switch

      return base.Ctrl(function, ref data);
    }

    // work routines
    private int TransmitTMSdata(int byteCount, byte[] tmsData, int tmsDataOffset, bool wait = false)
    {
      // Nothing is built or sent for a count of 0 or less.
      if(0 >= byteCount)
        return 0;

      // Two setup packs plus a high/low pair per byte. For 3 bytes that is 8 packs: slots 0 and 1
      // for setup, 2 to 7 for the pairs.
      int numPacks = 2 + (2 * byteCount);     // data, plus address x2

      using(SpieDataBuffer<WordPack> transmitBuffer
          = new SpieDataBuffer<WordPack>(numPacks))
      {
        int i = 0;
        SetupHeader(transmitBuffer, numPacks);
        // The setup call takes the first two packs. i moves to 1 so the loop's pre-increments
        // start at slot 2.
        SetupAddressAndDirection(transmitBuffer, 0, false, false);
        i += 1;
        for(uint j = 0; j < byteCount; j++)
        {
          i += 1;
          // Each byte rides on the TMS-high pack; the following TMS-low pack carries 0.
          transmitBuffer.data[i].cmdVal = 0x021B;  // Set TMS high.
          transmitBuffer.data[i].dataVal = tmsData[tmsDataOffset++];
          i += 1;
          transmitBuffer.data[i].cmdVal = 0x011B;  // Set TMS low.
          transmitBuffer.data[i].dataVal = 0;
        }

        // wait selects the blocking WriteWait path, otherwise WriteNoWait is used. In both paths
        // an exception is only logged.
        if(wait)
        {
          SetupBlockingIo();
          try
          {
            BufferMgr.WriteWait(transmitBuffer, transmitBuffer.Size, BufferIoCtrl);
          }
          catch(Exception e)
          {
            SerialAddressBufferMgr.TimeStampRuntimeError("CypressPSoC_ConfigEepromAddress::transmitTMSdata, " + e.Message);
          }
        }
        else
        {
          try
          {
            BufferMgr.WriteNoWait<WordPack>(transmitBuffer, transmitBuffer.Size);
          }
          catch(Exception e)
          {
            SerialAddressBufferMgr.TimeStampRuntimeError("CypressPSoC_ConfigEepromAddress::transmitTMSdata, " + e.Message);
          }
        }

        // Returns the buffer's Size whether or not the write succeeded.
        return (int)transmitBuffer.Size;
      }
    }

    /// <summary>
    /// Appends TMS high/low pairs to the shared buffer and returns how many TMS bytes fit. It
    /// returns 0 with no buffer or a count of 0 or less. A return below byteCount means the buffer
    /// filled and the rest was dropped.
    /// </summary>
    private int BufferTMSdata(int byteCount, byte[] tmsData, int tmsDataOffset)
    {
      int i = 0;
      if(0 >= byteCount || null == m_IoBuffer)
        return i;

      for(i = 0; i < byteCount; i++)
      {
        // Test if enough room in the Buffer
        if((m_IoBufferNumBytes + (2 * Marshal.SizeOf(typeof(WordPack)))) > m_IoBufferByteSize)
          break;                        // request not adequately filled for TMS command.

        m_IoBufferIndex += 1;
        m_IoBuffer.data[m_IoBufferIndex].cmdVal = 0x021B; // Set TMS High
        m_IoBuffer.data[m_IoBufferIndex].dataVal = tmsData[tmsDataOffset++];
        m_NumPacks++;
        m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits ; out byte already counted

        m_IoBufferIndex += 1;
        m_IoBuffer.data[m_IoBufferIndex].cmdVal = 0x011B; // Set TMS to low (was high).
        m_IoBuffer.data[m_IoBufferIndex].dataVal = 0;
        m_NumPacks++;
        m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits ; out byte already counted
      }//end loop;

      return i;
    }

    /// <summary>
    /// Input layout: an int byte count at offset 0, an int bit width at offset 4, and data bytes
    /// from offset 8. Bytes are consumed from the last one backwards, and a width of 0 or less
    /// throws. It writes straight into m_IoBuffer, so SETUP_BUFFER must first make room, sized with
    /// calculateTdiBytes. Returns the count of input bytes read.
    /// </summary>
    private int BufferTDIdata(byte[] buffer)
    {
      int byteCount = BitConverter.ToInt32(buffer, 0); // bytes used to do the transfer.
      int dataWidth = BitConverter.ToInt32(buffer, 4);
      byte[] data = new byte[byteCount];

      Buffer.BlockCopy(buffer, 8, data, 0, byteCount);

      int numBytes = 0;

      if(0 < dataWidth)
      {
        // Example with width 20 and 3 bytes: leftoverBits = 27 % 8 = 3. After the decrement the
        // width is 19, dataBits 26, dataBytes 3 and packetCount 2.
        int leftoverBits = (dataWidth + 7) % 8;
        // dataWidth itself drops by one here, and all later steps use the reduced value.
        int dataBits = (dataWidth = dataWidth - 1) + 8 - 1;           // Significant bits less start bit, rounded up
        uint dataBytes = (uint)dataBits / 8;          // Round to next byte.
        byte[] byteData = data;                                        // Get a reference
        int bytecl = byteCount - 1;                             // Input byte counter
        uint packetCount = (dataBytes + 2 - 1) / 2;                // Round to next packet.
        ushort wordData;

        // False only when the original width was 1; then only the two closing packs are appended.
        if(0 < dataWidth)
        {
          // TDI Data
          // Value already in bufferIO

          m_IoBufferIndex += 1;
          m_IoBuffer.data[m_IoBufferIndex].cmdVal = 0x021B; // Bits available
          m_IoBuffer.data[m_IoBufferIndex].dataVal = 0x01;
          m_NumPacks++;
          m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits

          // Fill Buffer with Data
          for(int i = 1; i < packetCount; ++i)
          // Don't send couple bits at end of array -> dataWidth<2
          {
            // Each full pack takes two bytes, the later one low and the earlier one shifted high,
            // and removes 16 bits from the width. In the example one pass packs byte 2 | byte 1 <<
            // 8 and leaves width 3.
            m_IoBufferIndex += 1;
            m_IoBuffer.data[m_IoBufferIndex].cmdVal = 0x10BB;
            dataWidth -= 16;
            m_IoBuffer.data[m_IoBufferIndex].dataVal = byteData[bytecl--];
            numBytes += 1;
            wordData = byteData[bytecl--];
            numBytes += 1;
            wordData <<= 8;
            m_IoBuffer.data[m_IoBufferIndex].dataVal = (ushort)(wordData | m_IoBuffer.data[m_IoBufferIndex].dataVal);
            m_NumPacks++;
            m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits
          }

          // Send last bit
          m_IoBufferIndex += 1;
          // The remaining width goes in cmdVal's high byte: width 3 gives 0x033B, with byte 0 as
          // the value. A second byte is added only when more than 8 bits remain.
          m_IoBuffer.data[m_IoBufferIndex].cmdVal
              = (ushort)((dataWidth << 8) | 0x1B | 0x20); // Bits available

          m_IoBuffer.data[m_IoBufferIndex].dataVal = byteData[bytecl];
          numBytes += 1;
          if(8 < dataWidth)
          {
            wordData = byteData[--bytecl];
            numBytes += 1;
            wordData <<= 8;
            m_IoBuffer.data[m_IoBufferIndex].dataVal
                       = (ushort)(wordData | m_IoBuffer.data[m_IoBufferIndex].dataVal);
          }
          m_NumPacks++;
          m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits
        }

        // Send leftover bits w/stop bit
        m_IoBufferIndex += 1;
        // Two closing packs follow: one with value 3, then one holding the next byte back when the
        // original width is one more than a multiple of 8, else the current byte shifted right by
        // leftoverBits. In the example that is byte 0 >> 3, giving 5 packs in all.
        m_IoBuffer.data[m_IoBufferIndex].cmdVal = 0x021B;
        m_IoBuffer.data[m_IoBufferIndex].dataVal = 3;
        m_NumPacks++;
        m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits

        m_IoBufferIndex += 1;
        m_IoBuffer.data[m_IoBufferIndex].cmdVal = 0x013B;
        if(leftoverBits == 0)
        {
          m_IoBuffer.data[m_IoBufferIndex].dataVal = byteData[--bytecl];
          numBytes += 1;
        }
        else
          m_IoBuffer.data[m_IoBufferIndex].dataVal = (ushort)(byteData[bytecl] >> leftoverBits);

        m_NumPacks++;
        m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits
      }
      else
      {
        throw new Exception("CypressPSoC_ConfigEepromAddress::bufferTDIdata");
      }

      return numBytes;
    }

    /// <summary>
    /// Same input layout as BufferTDIdata, but the width must not be negative and the byte count
    /// must be exactly one more than the width rounded up to bytes, else ArgumentException. It
    /// returns 0 and appends nothing when there is no buffer or packetCount + 1 packs would pass
    /// the capacity.
    /// </summary>
    private int BufferWriteData(byte[] buffer)
    {
      int byteCount = BitConverter.ToInt32(buffer, 0); // bytes used to do the transfer.
      int dataWidth = BitConverter.ToInt32(buffer, 4);
      byte[] data = new byte[byteCount];

      Buffer.BlockCopy(buffer, 8, data, 0, byteCount);

      int numBytes = 0;
      byte[] byteData = data;                 // to reference as byte array, on 2 byte handling.
      // Example: width 20 gives dataBytes 3, so byteCount must be 4 and packetCount is 2.
      int dataBytes = (dataWidth + 7) / 8;   // Round to next byte.
      int bytecl = byteCount - 1;             // Correct for Header, start at last byte.
      int packetCount = (dataBytes + 2 - 1) / 2;     // Round to next packet.
      ushort value;

      if((0 <= dataWidth) && (byteCount == (dataBytes + 1)))
      // Dont even attempt to process with fewer bits than desired.
      {
        if(null == m_IoBuffer
        || (m_IoBufferNumBytes + ((packetCount + 1) * Marshal.SizeOf(typeof(WordPack)))) > m_IoBufferByteSize)
        {
          return numBytes;
        }

        m_IoBufferIndex += 1;
        m_IoBuffer.data[m_IoBufferIndex].cmdVal = 0x021B; // Bits available
        // The last input byte goes alone in a leading pack: byte 3 in the example.
        m_IoBuffer.data[m_IoBufferIndex].dataVal = byteData[bytecl--];

        numBytes += 1;
        m_NumPacks++;
        m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits

        // packetCount is 0 only for width 0, where byteCount is 1 and the leading pack is all that
        // is appended.
        if(0 < packetCount)
        {
          // Fill Buffer with Data
          for(int i = 1; i < packetCount; ++i)
          {
            // In the example one pass packs byte 2 | byte 1 << 8 and leaves width 4.
            m_IoBufferIndex += 1;
            m_IoBuffer.data[m_IoBufferIndex].cmdVal = 0x10BB;
            dataWidth -= 16;
            m_IoBuffer.data[m_IoBufferIndex].dataVal = byteData[bytecl--];
            numBytes += 1;
            value = byteData[bytecl--];
            numBytes += 1;
            value <<= 8;
            m_IoBuffer.data[m_IoBufferIndex].dataVal = (ushort)(value | m_IoBuffer.data[m_IoBufferIndex].dataVal);

            m_NumPacks++;
            m_IoBufferNumBytes += Marshal.SizeOf(typeof(WordPack)); // 4bits
          }

          // Send last bit
          m_IoBufferIndex += 1;
          // Width 4 gives cmdVal 0x043B with byte 0 as the value, so numBytes ends at 4 with 3
          // packs, as calculateIoBytes(4) predicts. Width 16 would instead give one pack, 0x103B,
          // combining bytes 1 and 0.
          m_IoBuffer.data[m_IoBufferIndex].cmdVal = (ushort)(
                    (dataWidth << 8) | 0x1B | 0x20); // Bits available
          m_IoBuffer.data[m_IoBufferIndex].dataVal = byteData[bytecl--];
          numBytes += 1;

          if(8 < dataWidth)
          {
            value = byteData[bytecl];
            numBytes += 1;
            value <<= 8;
            m_IoBuffer.data[m_IoBufferIndex].dataVal = (ushort)(value | m_IoBuffer.data[m_IoBufferIndex].dataVal);
          }
          m_NumPacks++;
          m_IoBufferNumBytes += WordPack.Size; // 4bits
        }// end packetCount>0
      }
      else
      {
        throw new ArgumentException("CypressPSoC_ConfigEepromAddress::bufferWriteData");
      }

      return numBytes;
    }

    /// <summary>
    /// Allocates a fresh shared buffer, disposing of any old one, then writes the header and the
    /// two setup packs so appends start at slot 2. byteCount is the payload size in bytes, as
    /// returned by the BYTE_COUNT codes.
    /// </summary>
    private void SetupIoBuffer(int byteCount)
    {
      // Header added elsewhere.
      m_IoBufferByteSize
        = byteCount + Marshal.SizeOf(typeof(SpieDataHeader)) + (2 * Marshal.SizeOf(typeof(WordPack)));

      if(null != m_IoBuffer)
      {
        m_IoBuffer.Dispose();
      }

      m_IoBufferIndex = 0;
      m_IoBufferNumBytes = 0;
      m_NumPacks = 0;

      // The pack count is the capacity less 16 bytes, rounded up to whole packs.
      int wordsIn = (int)Math.Ceiling((m_IoBufferByteSize - 16) / (double)(Marshal.SizeOf(typeof(WordPack))));
      m_IoBuffer = new SpieDataBuffer<WordPack>(wordsIn);

      // The header's pack count starts at 0; XF_JTAG_IOCTL_WRITE fills in the final count.
      SetupHeader(m_IoBuffer, 0);
      m_IoBufferNumBytes = Marshal.SizeOf(typeof(SpieDataHeader));

      // Reset Idle
      SetupAddressAndDirection(m_IoBuffer, 0, false, false);
      // The counters take in the two packs the setup call filled.
      m_NumPacks += 2;
      m_IoBufferNumBytes += 2 * Marshal.SizeOf(typeof(WordPack));
      m_IoBufferIndex += 1;
    }

    #endregion
  }


  /// <summary>
  /// Answers the same Ctrl codes as the class above without any device traffic. It only totals the
  /// bytes that class would queue, using its static size formulas.
  /// </summary>
  public class CypressPSoC_ConfigEepromVirtualAddress : XilinxConfigEepromVirtualAddress
  {
    public CypressPSoC_ConfigEepromVirtualAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
      : base(devIn, abortHandle)
    {
      m_BufferByteCount = 0;
    }

    /// <summary>
    /// Running byte total: set to header plus two packs by SETUP_BUFFER, grown by each BUFFER_*
    /// code, returned by WRITE and zeroed by FREE.
    /// </summary>
    private int m_BufferByteCount;

    public override int Ctrl(int function, ref Object data)
    {
      switch((TransferFunc)function)
      {
        case TransferFunc.XF_GET_BUS_DELAY_COUNT:
          {
            double delay = (double)data;
            return (int)SerialAddress.SBusDelayCount(delay, DevSpeed);
          }

        case TransferFunc.XF_TMS_IOCTL_WRITE_DATA:
          {
            byte[] tmsBuffer = (byte[])data;

            // Reports element 0's TMS count without sending. XF_TMS_IOCTL_WRITE_DATA_WAIT has no
            // case here and goes to the base class.
            return tmsBuffer[0];
          }

        case TransferFunc.XF_TMS_IOCTL_BYTE_COUNT:                    // in: int *, out: int
          {
            int byteCount = (int)data;
            return CypressPSoC_ConfigEepromAddress.calculateTmsBytes(byteCount);
          }

        case TransferFunc.XF_TDI_IOCTL_BYTE_COUNT:                    // in: int *, out: int
          {
            int byteCount = (int)data;
            return CypressPSoC_ConfigEepromAddress.calculateTdiBytes(byteCount);
          }

        case TransferFunc.XF_JTAG_IOCTL_BYTE_COUNT:                    // in: int *, out: int
          {
            int byteCount = (int)data;
            return CypressPSoC_ConfigEepromAddress.calculateIoBytes(byteCount);
          }

        case TransferFunc.XF_JTAG_IOCTL_SETUP_BUFFER:   // Used with bufferxxx functions 
          {
            int byteCount = (int)data;
            // The requested count plays no part in the total, which restarts at the fixed header
            // plus two packs.
            m_BufferByteCount = Marshal.SizeOf(typeof(SpieDataHeader)) + (2 * WordPack.Size);
            return byteCount;
          }

        case TransferFunc.XF_JTAG_IOCTL_BUFFER_TMS_DATA:
          {
            byte[] bufferIn = (byte[])data;           // array has Byte Count, buffer passed

            // Adds the TMS size for element 0's count, e.g. 6 packs for 3 bytes.
            m_BufferByteCount += CypressPSoC_ConfigEepromAddress.calculateTmsBytes(bufferIn[0]);
            return bufferIn[0];
          }

        case TransferFunc.XF_JTAG_IOCTL_BUFFER_TDI_DATA:
          {
            byte[] bufferIn = (byte[])data;
            // Reads the byte count from the int at offset 0, the same field the real appenders
            // read.
            m_BufferByteCount += CypressPSoC_ConfigEepromAddress.calculateTdiBytes(BitConverter.ToInt32(bufferIn, 0));

            return BitConverter.ToInt32(bufferIn, 0);
          }

        case TransferFunc.XF_JTAG_IOCTL_BUFFER_WRITE_DATA:
          {
            byte[] bufferIn = (byte[])data;

            m_BufferByteCount += CypressPSoC_ConfigEepromAddress.calculateIoBytes(BitConverter.ToInt32(bufferIn, 0));

            return BitConverter.ToInt32(bufferIn, 0);
          }

        case TransferFunc.XF_JTAG_IOCTL_WRITE:
          {
            // Write buffer to target.
            return m_BufferByteCount;
          }

        case TransferFunc.XF_JTAG_IOCTL_FREE_BUFFER:
          {
            m_BufferByteCount = 0;
            return 0;
          }
      }// end switch

      return base.Ctrl(function, ref data);
    }
  }
}
