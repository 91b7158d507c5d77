using System;
using System.Threading;
using System.Xml.Serialization;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;
using PelraRel.Physics.Timing;

namespace HwMgr.Addresses.Eeprom
{
	[XmlType("M25P40")]
	[SimulationType(typeof(M25P40VirtualEepromAddress))]
	public class M25P40EepromAddress : AT45DB642DEepromAddress
	{
    #region Constructors

	  /// <summary>
	  /// Uses 24-bit addressing with 8-bit commands; the page divider converts a page into packets.
	  /// </summary>
	  public M25P40EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle) 
      : base(devIn, abortHandle,new EepromM25P40())
    {
      adrsBits = 24;
	    adrsMask = 0xFFFFFF;
      m_CommandMultiplier = 1;		// 8 bit cmd.
      m_PageDivider = 4;				// to pkts.
    }

	  public M25P40EepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle, EepromPart partIn) 
      : base(devIn, abortHandle, partIn)
    {
      adrsBits = 24;
	    adrsMask = 0xFFFFFF;
      m_CommandMultiplier = 1;		// 8 bit cmd.
      m_PageDivider = 4;				// to pkts.
    }

    #endregion
    #region Methods

    /// <summary>
    /// The power-down release must come before any other command. Write enable is then needed
    /// before writing status, and status 0 clears the protect bits.
    /// </summary>
    public override void Init()
    {
      AddressInit();

      // process DevSpeed (0-).
      pauseCount = (ushort)SerialAddress.SBusDelayCount(0.005,DevSpeed);             // 0.5 -> 0.005 minimum pause of 10 uS usually, 1/hz nominal.
      ReleaseFromPowerDown();
      WriteEnable();
      WriteStatus(0);
    }

	  protected virtual void ReleaseFromPowerDown()
	  {
	    // Sends only for M25P40-family parts; any other part skips this step.
	    if(m_Part is EepromM25P40)
	    {
        // The three packets are the header, the address and length setup, and the single command
        // byte.
        using(SpieDataBuffer<WordPack> transmitBuffer = new SpieDataBuffer<WordPack>(3)) // No data, just 3 wordPacks for Header, Addr and Data
	      {
	          SetupHeader(transmitBuffer, 3);
	          SetupAddressAndDirection(transmitBuffer, (ushort)m_Part.CmdWidth, false, false);  // SPI:Setup addres and length register
            transmitBuffer.data[2].dataVal = (ushort)((EepromM25P40)m_Part).ReleaseCmd;

						SetupBlockingIo();
						try     //Start Trasfer
						{
							BufferMgr.WriteWait(transmitBuffer, transmitBuffer.Size, BufferIoCtrl);
						}
						catch (Exception e)
						{
							SerialAddressBufferMgr.TimeStampRuntimeError("M25P40EepromAddress.WriteDisable, " + e.Message);
						}
	      }
	    }
	  }

	  protected virtual void WriteEnable()
    {
      using(SpieDataBuffer<WordPack> transmitBuffer = new SpieDataBuffer<WordPack>(3)) // No data, just 3 wordPacks for Header, Addr and Data
      {
          SetupHeader(transmitBuffer, 3);
          SetupAddressAndDirection(transmitBuffer, (ushort)m_Part.CmdWidth, false, false);  // SPI:Setup addres and length register
        transmitBuffer.data[2].dataVal = (ushort)m_Part.WriteEnableCmd;

					SetupBlockingIo();
					try     //Start Trasfer
					{
						BufferMgr.WriteWait(transmitBuffer, transmitBuffer.Size, BufferIoCtrl);
					}
					catch (Exception e)
					{
						SerialAddressBufferMgr.TimeStampRuntimeError("M25P40EepromAddress.WriteEnable, " + e.Message);
					}
      }
    }

	  protected virtual void Erase(int byteCount, byte[] srcPtr, int startOffset)
	  {
		  BulkErase();
	  }

    protected virtual void BulkErase()
	  {
		  // The chip takes an erase only after write enable has been set.
		  WriteEnable();

	    if (m_Part is EepromM25P40)
	    {
        using(SpieDataBuffer<WordPack> transmitBuffer = new SpieDataBuffer<WordPack>(3)) // No data, just 3 wordPacks for Header, Addr and Data
	      {
	          SetupHeader(transmitBuffer, 3);
	          SetupAddressAndDirection(transmitBuffer, (ushort)m_Part.CmdWidth, false, false);  // SPI:Setup addres and length register
            transmitBuffer.data[2].dataVal = (ushort)((EepromM25P40)m_Part).BulkEraseCmd;;

						SetupBlockingIo();
						try     //Start Trasfer
						{
							BufferMgr.WriteWait(transmitBuffer, transmitBuffer.Size, BufferIoCtrl);
							//We need check bit BUSY. It need about 5-7sec.

							WaitForWriteDone();
						}
						catch (Exception e)
						{
							SerialAddressBufferMgr.TimeStampRuntimeError("M25P40EepromAddress.BulkErase, " + e.Message);
						}
	      }
	    }
	  }

    protected override void WriteData( int byteCount, Byte[] srcPtr, int startOffset)
    {
      // Every data write first erases the whole chip, so all earlier content is lost.
      Erase(byteCount, srcPtr,startOffset);

      base.WriteData(byteCount,srcPtr,startOffset);
    }

	  protected override void WaitForWriteDone()
	  {
      byte status = 0x00;

	    // Polls every 5 ms until status bit 0, the busy flag, clears. There is no timeout, so a
	    // chip that never clears the bit blocks forever.
	    do
	    {
        SystemTimer.Tarry(0.005);
        status = ReadStatus();
        status = (byte)(status & 0x01);
	    } while (status != 0);
	  }

	  protected override void WriteStatus( byte value )
    {
	    using(SpieDataBuffer<WordPack> transmitBuffer = new SpieDataBuffer<WordPack>(3)) // No data, just 3 wordPacks for Header, Addr and Data
	    {
	      SetupHeader(transmitBuffer, 3);
	      // Sends the command byte and then the value byte, 16 bits in all.
	      SetupAddressAndDirection(transmitBuffer, (ushort)(m_Part.CmdWidth + 8), false, false);  // SPI: Setup addres and length register
	      transmitBuffer.data[2].dataVal = (ushort)(m_Part.WriteStatusCmd << 8 | value);

				SetupBlockingIo();
				try     //Start Trasfer
				{
					BufferMgr.WriteWait(transmitBuffer, transmitBuffer.Size, BufferIoCtrl);
				}
				catch (Exception e)
				{
					SerialAddressBufferMgr.TimeStampRuntimeError("M25P40EepromAddress.WriteStatus, " + e.Message);
				}
	    }

	  }
    #endregion
  }// end M25P40EepromAddress
}
