/*
 * Implements a serial bus address that frames each value as three packets: master address,
 * sub-address, then a data packet. The data packet's command word carries the bit width and, when
 * configured, an LSB-first flag. Reads and writes of each integer width go through vreadValue and
 * vwriteValue, which build the frame with SetupAddressAndDirection and SetupHeader and pass it to
 * the buffer manager. The echo methods send nothing; they append sub-address, data and optional
 * pause packets to a caller's list. The info methods report how many packets that echo would add
 * and how wide its widest field is.
 */
using System;
using System.Collections.Generic;

using System.Threading;

using System.Runtime.InteropServices;


using HwMgr.TypeConverters;


namespace HwMgr.Addresses.Serial
{
  [XmlType("Sb2")]
  public class Sb2Address : SerialAddress
  {

    protected const int EchoCount = 2;


    public Sb2Address(HwMgr.Devices.HardwareDevice hdwDevIn, EventWaitHandle abortHandle)
      : base(hdwDevIn, abortHandle)
    {
    }


    public override AccessType DefaultAccess
    {
      get { return AccessType.WriteOnly; }
    }


    /// <summary>
    /// Reads into a 16-bit WordPack, but the field width comes from typeof(byte), so 8 bits are
    /// requested; the result is then truncated to a byte.
    /// </summary>
    protected override void vread(out byte rtrn)
    {
      ushort emptyValue = 0;
      ulong value;
      vreadValue<ushort, WordPack>(out value, typeof(byte), emptyValue, new WordPack());
      rtrn = (byte)value;
      return;
    }

    protected override void vread(out ushort rtrn)
    {
      ushort emptyValue = 0;
      ulong value;
      vreadValue<ushort, WordPack>(out value, typeof(ushort), emptyValue, new WordPack());
      rtrn = (ushort)value;
      return;
    }

    protected override void vread(out uint rtrn)
    {
      uint emptyValue = 0;
      ulong value;
      vreadValue<uint, LongPack>(out value, typeof(uint), emptyValue, new LongPack());
      rtrn = (uint)value;
      return;
    }

    protected override void vread(out ulong rtrn)
    {
      ulong emptyValue = 0;
      ulong value;
      vreadValue<ulong, LongLongPack>(out value, typeof(ulong), emptyValue, new LongLongPack());
      rtrn = value;
      return;
    }


    /// <summary>
    /// bitEnable is ignored by every write here. A byte goes out in a WordPack with an 8-bit field,
    /// because the width comes from the byte type.
    /// </summary>
    protected override void vwrite(byte value, UInt32 bitEnable = 0)
    {
      vwriteValue<byte, WordPack>(value, new WordPack());
      return;
    }

    protected override void vwrite(ushort value, UInt32 bitEnable = 0)
    {
      vwriteValue<ushort, WordPack>(value, new WordPack());
      return;
    }

    protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
    {
      vwriteValue<uint, LongPack>(value, new LongPack());
      return;
    }

    protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
    {
      vwriteValue<ulong, LongLongPack>(value, new LongLongPack());
      return;
    }


    protected override Int32 vecho(byte value, int pause, List<DataPacket> stream)
    {
      return vechoValue(value, pause, stream);
    }

    protected override Int32 vecho(ushort value, Int32 pause, List<DataPacket> stream)
    {
      return vechoValue(value, pause, stream);
    }

    protected override Int32 vecho(UInt32 value, Int32 pause, List<DataPacket> stream)
    {
      return vechoValue(value, pause, stream);
    }

    protected override Int32 vecho(UInt64 value, Int32 pause, List<DataPacket> stream)
    {
      return vechoValue(value, pause, stream);
    }

    /// <summary>
    /// Dispatches on the runtime type and converts value to that width. Only byte, ushort, uint and
    /// ulong are accepted; any other type throws.
    /// </summary>
    protected int vecho<DataType>(DataType value, Int32 pause, List<DataPacket> stream) where DataType : struct
    {
      System.Type dType = typeof(DataType);
      if (dType == typeof(byte))
      {
        return vechoValue<byte>(
          SafeIntegerTypeConverter.ConvertTo<byte>(value),
          pause,
          stream);
      }
      else if (dType == typeof(ushort))
      {
        return vechoValue<ushort>(
          SafeIntegerTypeConverter.ConvertTo<ushort>(value),
          pause,
          stream);
      }
      else if (dType == typeof(uint))
      {
        return vechoValue<uint>(
          SafeIntegerTypeConverter.ConvertTo<uint>(value),
          pause,
          stream);
      }
      else if (dType == typeof(ulong))
      {
        return vechoValue<ulong>(
          SafeIntegerTypeConverter.ConvertTo<ulong>(value),
          pause,
          stream);
      }

      throw new System.Exception("Sb2Address.vecho: Unknown data type - " + dType.ToString());
    }


    /// <summary>
    /// Sized as ushort, so a byte value reports a 16-bit width whether or not a pause follows.
    /// </summary>
    protected override Int32 vinfo(byte value, int pause, out uint width)
    {
      return vinfoValue<ushort>(value, pause, out width);
    }

    protected override Int32 vinfo(ushort value, int pause, out uint width)
    {
      return vinfoValue<ushort>(value, pause, out width);
    }

    protected override Int32 vinfo(UInt32 value, Int32 pause, out uint width)
    {
      return vinfoValue<uint>(value, pause, out width);
    }

    protected override Int32 vinfo(UInt64 value, Int32 pause, out uint width)
    {
      return vinfoValue<ulong>(value, pause, out width);
    }

    /// <summary>
    /// Uses the same type dispatch as the generic vecho and forwards to vinfoValue; unsupported
    /// types throw.
    /// </summary>
    protected int vinfo<DataType>(DataType value, int pause, out uint width) where DataType : struct
    {
      System.Type dType = typeof(DataType);
      if (dType == typeof(byte))
      {
        return vinfoValue<byte>(
          SafeIntegerTypeConverter.ConvertTo<byte>(value),
          pause,
          out width);
      }
      else if (dType == typeof(ushort))
      {
        return vinfoValue<ushort>(
          SafeIntegerTypeConverter.ConvertTo<ushort>(value),
          pause,
          out width);
      }
      else if (dType == typeof(uint))
      {
        return vinfoValue<uint>(
          SafeIntegerTypeConverter.ConvertTo<uint>(value),
          pause,
          out width);
      }
      else if (dType == typeof(ulong))
      {
        return vinfoValue<ulong>(
          SafeIntegerTypeConverter.ConvertTo<ulong>(value),
          pause,
          out width);
      }

      throw new System.Exception("Sb2Address.vecho: Unknown data type - " + dType.ToString());
    }


    /// <summary>
    /// Builds a three-packet read frame and blocks until the buffer manager fills data. dType only
    /// fixes DataType; the field width comes from returnType. The data array holds one DataType per
    /// packet, so its byte count is three times the element size, for example 6 bytes for ushort.
    /// </summary>
    private void vreadValue<DataType, PackType>
      (
      out ulong value,
      System.Type returnType,
      DataType dType,
      PackType pkg
      )
      where PackType : struct, IPackInterface
    {
      DataType[] data = new DataType[3];
      using (SpieDataBuffer<PackType> buffr = new SpieDataBuffer<PackType>(3))
      {
        SetupAddressAndDirection(
            buffr,
            (ushort)(Marshal.SizeOf(returnType) * 8),
            true
            );

        // With ReadOnly or WriteRead access, the outgoing data packet is seeded with the shadow
        // value; any other access mode sends 0.
        if ((Access == AccessType.ReadOnly) || (Access == AccessType.WriteRead))
        {
          value = (ulong)Shadow;
        }
        else
        {
          value = 0;
        }

        buffr.data[2].dataVal = value;

        SetupHeader(buffr, 3);

        // Must run before ReadWait. It clears a leftover abort signal and the overlapped state so
        // the wait starts fresh.
        SetupBlockingIo();
        try
        {
          BufferMgr.ReadWait(
              buffr,
              buffr.Size,
              data,
              (uint)(Marshal.SizeOf(typeof(DataType)) * 3),
              BufferIoCtrl
              );
        }
        catch (System.Exception exc)
        {
          // A failed read is only logged. data then keeps its zeroed entries, and the method
          // returns 0.
          SerialAddressBufferMgr.TimeStampRuntimeError("Sb2Address.vReadValue, " + exc.Message);
        }
      }

      // Index 2 is the data packet, which follows the master address and sub-address packets.
      value = SafeIntegerTypeConverter.ConvertTo<ulong>(data[2]);

      return;
    }

    /// <summary>
    /// Builds the same three-packet frame as a read, but places the value in the data packet.
    /// WriteNoWait returns without waiting for the transfer. pkg only selects the pack type.
    /// </summary>
    private void vwriteValue<DataType, PackType>(DataType value, PackType pkg)
      where PackType : struct, IPackInterface
    {
      using (SpieDataBuffer<PackType> buffr = new SpieDataBuffer<PackType>(3))
      {

        SetupAddressAndDirection(
            buffr,
            (ushort)(Marshal.SizeOf(typeof(DataType)) * 8),
            true
            );

        buffr.data[2].dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(value);

        SetupHeader(buffr, 3);
        try
        {
          BufferMgr.WriteNoWait(
              buffr,
              buffr.Size
              );
        }
        catch (System.Exception exc)
        {
          // Failures are logged and swallowed, so callers see no error.
          SerialAddressBufferMgr.TimeStampRuntimeError("Sb2Address.vWriteValue, " + exc.Message);
        }
      }
      return;
    }


    /// <summary>
    /// Sends count values after a single address header. No width is passed, so
    /// SetupAddressAndDirection fills only packets 0 and 1, and each value gets its own data
    /// packet. pckIndex is incremented before use, so with count 3 the values land in packets 2, 3
    /// and 4 of a 5-packet buffer.
    /// </summary>
    private void vwriteArray<Type, PackType>(Int32 count, Type[] valueArray, ref PackType pkg)
      where PackType : struct, IPackInterface
    {

      using (SpieDataBuffer<PackType> buffr = new SpieDataBuffer<PackType>(2 + count))
      {
        SetupAddressAndDirection(
            buffr
            );


        int pckIndex = 1;
        int valIndex = 0;
        for (int i = 0; i < count; i++)
        {
          pckIndex++;
          // The high byte is the field width in bits and the low byte is 0x1B. For example, uint
          // gives 0x201B, or 0x203B when sending LSB first.
          buffr.data[pckIndex].cmdVal =
            (ushort)((Marshal.SizeOf(typeof(Type)) * 8) << 8 | 0x1B);
          if (DataOrder.LsbFirst == Order)
          {
            buffr.data[pckIndex].cmdVal |= 0x20;
          }
          buffr.data[pckIndex].dataVal = SafeIntegerTypeConverter.ConvertTo<ulong>(valueArray[valIndex++]);
        }



        SetupHeader(buffr, 2 + count);

        try
        {
          BufferMgr.WriteNoWait(
              buffr,
              buffr.Size
              );
        }
        catch (System.Exception exc)
        {
          SerialAddressBufferMgr.TimeStampRuntimeError("Sb2Address::vwriteArray, " + exc.Message);
        }
      }
      return;
    }


    /// <summary>
    /// Appends packets to stream instead of sending them. It adds a sub-address packet holding
    /// Control, the data packet, and a 16-bit pause packet when pause is non-zero; no master
    /// address packet is added. Returns the number of packets added, 2 or 3, which vinfoValue
    /// predicts for the same input.
    /// </summary>
    private Int32 vechoValue<Type>(Type value, Int32 pause, List<DataPacket> stream)
    {
      DataPacket tmp = new DataPacket();

      tmp.ControlSBusWidth = 8;
      tmp.ControlSBusCtrl = 0x080D;
      tmp.Data = this.Control;
      stream.Add(tmp);

      tmp = new DataPacket();
      tmp.ControlSBusWidth = (ushort)(8 * Marshal.SizeOf(typeof(Type)));
      tmp.ControlSBusCtrl = (ushort)((Marshal.SizeOf(typeof(Type)) * 8) << 8 | 0x1B);
      if (DataOrder.LsbFirst == Order)
      {
        tmp.ControlSBusCtrl |= 0x20;
      }

      tmp.Data = Convert.ToUInt64(value);
      stream.Add(tmp);
      // A zero pause adds no packet.
      if (0 != pause)
      {
        tmp = new DataPacket();
        tmp.ControlSBusWidth = 16;
        tmp.ControlSBusCtrl = 0x104F;
        tmp.Data = (ulong)pause;
        stream.Add(tmp);

        return 3;
      }

      return 2;
    }


    /// <summary>
    /// Predicts vechoValue's output without building it. count is 2, or 3 with a pause. width is
    /// the widest field, and a pause field is 16 bits wide. For example, byte with a pause gives
    /// 16, uint with a pause gives 32, and ushort without a pause gives 16.
    /// </summary>
    private Int32 vinfoValue<Type>(Type value, Int32 pause, out uint width)
    {
      Int32 count;

      if (0 != pause)
      {
        count = 3;
        if ((8 * Marshal.SizeOf(typeof(Type))) < 16)
        {
          width = 16;
        }
        else
        {
          width = (uint)(8 * Marshal.SizeOf(typeof(Type)));
        }
      }
      else
      {
        count = 2;
        width = (uint)(8 * Marshal.SizeOf(typeof(Type)));
      }


      return count;
    }


  }
}
