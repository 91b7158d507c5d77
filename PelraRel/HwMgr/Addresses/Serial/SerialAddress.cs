/*
 * Base class for addresses on a slotted serial bus. Each instance captures the shared bus baud
 * rate, a bit order and a primary sub-address, and gets its buffer manager from a SerialDevice.
 * Subclasses build packet buffers with SetupAddressAndDirection and SetupHeader, call
 * SetupBlockingIo before a blocking read, and hand the buffer to BufferMgr. Static helpers pack
 * and unpack slot and sub-address bus addresses and convert delays into clock counts, which
 * DoSbusDelay sends as pause packets.
 */
using PelraRel.Physics.Logging;

using HwMgr.Devices;

using System;
using System.Collections.Generic;
using System.Diagnostics;

using System.Runtime.InteropServices;
using System.Threading;
using System.ComponentModel;


using HwMgr.TypeConverters;

namespace HwMgr.Addresses.Serial
{
  [SimulationType(typeof(RamAddress))]
  public abstract class SerialAddress : Address
  {

    /// <summary>
    /// Low bits of a bus command word: clock a data field out, and send it least significant
    /// bit first.
    /// </summary>
    public enum HardwareCommands
    {
      ControlData = PcsBits.BusDataMask,
      LsbOnFirstBit = PcsBits.BusDirMask,
    }

    [System.ComponentModel.TypeConverter(typeof(DataOrderTypeConverter))]
    public enum DataOrder
    {
      MsbFirst = 0,
      LsbFirst,
    }

    /// <summary>
    /// Shared by all instances and copied into m_Speed when an address is constructed, so changing
    /// BusBaudRate affects only addresses created afterward.
    /// </summary>
    protected static uint m_BaudRate = 3750000;

    /// <summary>
    /// Three sub-address bits (ILB_SUBADDRESS_MASK 0x07) give 8 sub-addresses per slot.
    /// </summary>
    public const uint NumSubAdrs = 8;

    /// <summary>
    /// Packets that open every transfer before its data: the master address and the
    /// sub-address (see SetupAddressAndDirection), so data starts at packet 2.
    /// </summary>
    protected const int spieHeaderNumPackets = 2;

    public const byte HdwrIdInRegister = 0x00;
    public const byte HdwrIdNotFound = 0x0F;
    public const int NULL_ASSEMBLY = 0;

    public const int BOARD_ADDRESS_HEADER_LENGTH = 1;
    public const int DEVICE_ADDRESS_HEADER_LENGTH = 2;

    public const int BITS_PER_BYTE = 8;
    public const int NUM_BITS_SHIFT = 8;

    public const int ASSEMBLY_ADDRESS_BITS = 8;
    public const int DEVICE_ADDRESS_BITS = 8;

#pragma warning disable
    public const int CSS_ILB_PCI_DEVICE_ID = 0x0D00;
    public const int WBU_ILB_PCI_DEVICE_ID = 0x0D04;
    public const int AGILENT_PCI_VENDOR_ID = 0x15CC;
#pragma warning restore

    public const int PAUSE_DATA_WIDTH = 16;
    public const Int32 SLOT_SHIFT = 3;

    /// <summary>
    /// Slot bits sit above the three sub-address bits; 0xF8 keeps five of them, which covers slots
    /// 0 to 31.
    /// </summary>
    public const Int32 ILB_SLOT_MASK = 0xF8;
    public const Int32 ILB_SUBADDRESS_MASK = 0x07;


    public const Int32 ILB_MAX_PAUSE_COUNT = 65535;

    
    protected HwMgr.Devices.SerialDevice m_SerialDevice;

    protected SerialBusSpeed m_Speed;
    /// <summary>
    /// Zero until the Speed setter runs; after that it holds the explicitly set speed.
    /// </summary>
    protected uint m_SetSpeed = 0;

    protected uint m_SubAddress;

    protected uint m_WriteEEPROMAddress;
    protected uint m_ReadEEPROMAddress;

    /// <summary>
    /// Holds every value assigned to SubAddress, including the first, which also becomes
    /// m_SubAddress.
    /// </summary>
    protected System.Collections.Generic.List<uint> m_ExtraSubAddresses = new List<uint>();

    DataOrder m_Order;


    SerialAddressBufferMgr m_BufferManager;

    protected EventWaitHandle m_AbortEvent;

    SerialAddressBufferMgr.IoCtrlStruct m_IoCtrl;

    ManualResetEvent m_ReadEvent;


    public SerialAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
      : base(devIn)
    {
      // If the device is not a SerialDevice, m_SerialDevice and m_BufferManager stay null, and
      // BufferMgr and DevSBus return null.
      if (devIn is HwMgr.Devices.SerialDevice)
      {
        m_SerialDevice = devIn as SerialDevice;
        m_BufferManager = m_SerialDevice.SerialBufferManager;
      }
      m_SetSpeed = 0;
      m_Speed = new SerialBusSpeed();
      m_Speed.Value = m_BaudRate;
      m_Order = DefaultOrder;

      m_AbortEvent = abortHandle;

      m_IoCtrl = new SerialAddressBufferMgr.IoCtrlStruct();
      m_ReadEvent = new ManualResetEvent(false);

      // The read event is added before the optional abort event, so the read event is always first
      // in the list.
      lock (devIn)
      {

        m_IoCtrl.Events.Add(m_ReadEvent);

        if (m_AbortEvent != null)
        {
          m_IoCtrl.Events.Add(m_AbortEvent);
        }
      }
    }


    public static uint BusBaudRate
    {
      get
      {
        return m_BaudRate;
      }
      set
      {
        // The value is limited by LimitSerialBusSpeed before it is stored.
        m_BaudRate = HwMgr.Addresses.Serial.SerialBusSpeed.LimitSerialBusSpeed(value);
      }
    }


    public virtual DataOrder DefaultOrder
    {
      get
      {
        return DataOrder.MsbFirst;
      }
    }


    public uint DevSpeed
    {
      get
      {
        return m_Speed.Value;
      }
    }


    [XmlProperty("speed")]
    public virtual SerialBusSpeed Speed
    {
      get
      {
        return m_Speed;
      }
      set
      {
        m_Speed = value;
        m_SetSpeed = m_Speed.Value;
      }
    }


    [XmlProperty("subaddress")]
    public uint SubAddress
    {
      get
      {
        return m_SubAddress;
      }
      // Only the first assignment sets the primary sub-address; later ones are only appended to
      // m_ExtraSubAddresses. Control's setter changes the primary directly.
      set
      {
        if (m_ExtraSubAddresses.Count == 0)
        {
          m_SubAddress = value;
        }
        m_ExtraSubAddresses.Add(value);
      }
    }


    [XmlProperty("writeaddress")]
    public ushort WriteEEPROMAddress
    {
      get
      {
        return (ushort)m_WriteEEPROMAddress;
      }
      set
      {
        m_WriteEEPROMAddress = value;
      }
    }

    [XmlProperty("readaddress")]
    public ushort ReadEEPROMAddress
    {
      get
      {
        return (ushort)m_ReadEEPROMAddress;
      }
      set
      {
        m_ReadEEPROMAddress = value;
      }
    }


    /// <summary>
    /// Exposes the primary sub-address truncated to 16 bits; this is the value placed in the
    /// sub-address packet.
    /// </summary>
    public ushort Control
    {
      get
      {
        return (ushort)m_SubAddress;
      }
      set
      {
        m_SubAddress = value;
      }
    }


    [XmlProperty("direction")]
    public virtual DataOrder Order
    {
      get
      {
        return m_Order;
      }
      set
      {
        m_Order = value;
      }
    }


    /// <summary>
    /// Puts the slot in the upper bits and the sub-address in the low three: slot 5 and sub 2 give
    /// 42 (0x2A). Inputs are not masked, so a subAdrs above 7 spills into the slot bits.
    /// </summary>
    public static int SerialBusAddress(int slotAdrs, int subAdrs)
    {
      return ((slotAdrs << SLOT_SHIFT) | subAdrs);
    }

    /// <summary>
    /// Reverses SerialBusAddress: 42 &amp; 0xF8 is 40, and shifting right by 3 gives slot 5.
    /// </summary>
    public static int SerialBusSlotAddress(int busAddress)
    {
      return ((busAddress & ILB_SLOT_MASK) >> SLOT_SHIFT);
    }

    public static int SerialBusSubAddress(int busAddress)
    {
      return (busAddress & ILB_SUBADDRESS_MASK);
    }

    /// <summary>
    /// Converts seconds to clock periods, rounded to nearest. For example, 1 ms at 3,750,000 gives
    /// 3750.5, which truncates to 3750.
    /// </summary>
    public static uint SBusDelayCount(double delay, uint baudRate)
    {

      return (uint)(0.5 + (delay * baudRate));
    }

    /// <summary>
    /// Function 0 returns the sub-address; every other code goes to Address.Ctrl.
    /// </summary>
    public override Int32 Ctrl(int function, ref object data)
    {
      if (function == 0)
      {
        return Control;
      }
      return base.Ctrl(function, ref data);
    }

    
    #region Protected

    protected SerialAddressBufferMgr.IoCtrlStruct BufferIoCtrl
    {
      get
      {
        return m_IoCtrl;
      }
    }


    protected SerialBusDevice DevSBus
    {
      get
      {
        if (m_BufferManager != null)
        {
          return m_BufferManager.GetFileDevice();
        }
        return null;
      }
    }


    protected SerialAddressBufferMgr BufferMgr
    {
      get
      {
        return m_BufferManager;
      }
    }


    /// <summary>
    /// Call before each blocking read. It resets the abort event so an earlier abort does not end
    /// the new wait, and clears the overlapped state.
    /// </summary>
    protected void SetupBlockingIo()
    {
      if (m_AbortEvent != null)
      {
        m_AbortEvent.Reset();
      }
      m_IoCtrl.ClearOverlap();
    }


    /// <summary>
    /// numPacks must match the number of packets filled. The baud rate comes from this address's
    /// speed, not the shared rate.
    /// </summary>
    protected void SetupHeader<PackType>(SpieDataBuffer<PackType> ioBufr, Int32 numPacks)
      where PackType : struct, IPackInterface
    {
      ioBufr.head.packetCount = numPacks;
      ioBufr.head.packetSize = Marshal.SizeOf(typeof(PackType));
      ioBufr.head.useDTL = false;
      ioBufr.head.useDSCKL = false;
      ioBufr.head.baudRate = DevSpeed;
    }


    /// <summary>
    /// Fills packet 0 with the device's master address and packet 1 with Control. A non-zero
    /// bitsOfData sets packet 2 to width &lt;&lt; 8 | 0x1B, plus 0x80 when setContinueMask is set;
    /// for example, 16 bits gives 0x101B. setupOrder then adds 0x20 for LSB first. The buffer needs
    /// a third packet whenever bitsOfData or setupOrder is set.
    /// </summary>
    protected void SetupAddressAndDirection<PackType>(
      SpieDataBuffer<PackType> ioBufr,
      ushort bitsOfData = 0,
      bool setupOrder = false,
      bool setContinueMask = false)
      where PackType : struct, IPackInterface
    {

      ioBufr.data[0].cmdVal = 0x080E;  // Control 8-bit master address
      ioBufr.data[0].dataVal = (ushort)m_SerialDevice.DeviceAddress;
      ioBufr.data[1].cmdVal = 0x080D;  // Control 8-bit sub-address
      ioBufr.data[1].dataVal = Control;

      if (0 != bitsOfData)
      {
        ushort continueMask = (ushort)(setContinueMask ? 0x80 : 0);
        ioBufr.data[2].cmdVal = (ushort)(bitsOfData << 8 | 0x1B | continueMask);
      }
      if (setupOrder)
      {
        if (DataOrder.LsbFirst == Order)
        {
          ioBufr.data[2].cmdVal |= 0x20;
        }
      }
    }

    /// <summary>
    /// Sends a pause of secDelay seconds as 16-bit 0x104F packets, optionally preceded by a packet
    /// with master address 0. The count is at least 1. Its upper bits give the number of full
    /// 0xFFFF packets, and any nonzero low 16 bits go in one more packet. For example, 70000
    /// (0x11170) gives one 0xFFFF packet plus one 0x1170 packet, three packets in all with the
    /// unaddress packet.
    /// </summary>
    protected void DoSbusDelay(double secDelay, bool unaddressAssy = true)
    {
      UInt32 delayCnt = SBusDelayCount(secDelay, DevSpeed);
      if (0 == delayCnt)
      {
        delayCnt = 1;
      }

      UInt16 dataHigh = (UInt16)(delayCnt >> PAUSE_DATA_WIDTH);
      UInt16 dataLow = (UInt16)delayCnt;

      int delayPcks = dataHigh;
      if (0 != dataLow)
      {
        delayPcks += 1;
      }
      if (unaddressAssy)
      {
        delayPcks += 1;
      }

      using (SpieDataBuffer<WordPack> buffr = new SpieDataBuffer<WordPack>(delayPcks))
      {
        SetupHeader(buffr, delayPcks);

        int ddx = 0;
        if (unaddressAssy)
        {
          buffr.data[ddx].cmdVal = 0x080E;
          buffr.data[ddx].dataVal = 0;
          ddx += 1;
        }


        for (int i = 0; i < dataHigh; i++)
        {
          buffr.data[ddx].cmdVal = 0x104F;
          buffr.data[ddx].dataVal = 0xFFFF;
          ddx += 1;
        }
        if (0 != dataLow)
        {
          buffr.data[ddx].cmdVal = 0x104F;
          buffr.data[ddx].dataVal = dataLow;
        }

        try
        {
          BufferMgr.WriteNoWait(buffr, buffr.Size);
        }
        catch (System.Exception exc)
        {
          SerialAddressBufferMgr.TimeStampRuntimeError("SerialAddress.DoSbusDelay, " + exc.Message);
        }
      }
      return;
    }

    /// <summary>
    /// Copies each echo packet's control word and data into a pack, appends it to data, then
    /// empties stream; ControlSBusWidth is not carried over. packSize is 2, 4 or 8 depending on the
    /// pack type and 0 for any other, and the debug assertion checks it against DataType's size.
    /// </summary>
    protected void MoveStream<PackType, DataType>(List<DataPacket> stream, List<PackType> data)
      where PackType : struct, IPackInterface
      where DataType : struct
    {
      PackType tmpPack = new PackType();
      int packSize = 0;
      if (typeof(PackType) == typeof(WordPack))
      {
        packSize = 2;
      }
      else if (typeof(PackType) == typeof(LongPack))
      {
        packSize = 4;
      }
      else if (typeof(PackType) == typeof(LongLongPack))
      {
        packSize = 8;
      }
      Debug.Assert(Marshal.SizeOf(typeof(DataType)) == packSize);

      foreach (DataPacket pkt in stream)
      {
        tmpPack.cmdVal = pkt.ControlSBusCtrl;
        tmpPack.dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(pkt.Data);
        // PackType is a struct, so each Add stores a copy, and reusing tmpPack leaves earlier
        // entries unchanged.
        data.Add(tmpPack);
      }
      stream.Clear();
    }
    #endregion
  }

  

}
