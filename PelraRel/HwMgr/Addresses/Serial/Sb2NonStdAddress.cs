/*
 * Writes and reads a serial register whose on-bus bit width comes from Width rather than from the
 * C# value type. Each vwrite and vread overload compares m_BitWidth with the 16, 32 and 64
 * thresholds and forwards to the overload whose pack fits, narrowing or widening the value on the
 * way. Widths up to 16 use WordPack, 17 to 32 use LongPack, and 33 to 64 use LongLongPack. The
 * chosen overload builds a three-packet buffer with the base class helpers, setting the data
 * command's bit count to m_BitWidth. Writes go out through WriteNoWait, reads through ReadWait
 * after SetupBlockingIo, and buffer manager errors are logged rather than rethrown.
 */
using PelraRel.Physics.Logging;

using HwMgr.Devices;

using System;
using System.Diagnostics;

using System.Threading;




namespace HwMgr.Addresses.Serial
{
  /// <summary>
  /// Register whose transfer width comes from the "width" setting instead of the value type. Calls
  /// for other types are redirected to the overload that matches Width.
  /// </summary>
  [XmlType("Sb2NonStd")]
  public class Sb2NonStdAddress : HwMgr.Addresses.Serial.SerialAddress
  {

    /// <summary>
    /// Bit-count thresholds compared against m_BitWidth. ShortSize, LongSize and LongLongSize
    /// decide which pack type and overload carry a transfer.
    /// </summary>
    public const uint CharSize = 8;
    public const uint ShortSize = 16;
    public const uint LongSize = 32;
    public const uint LongLongSize = 64;


    /// <summary>
    /// Bit width sent on the bus. Init caps it at 64.
    /// </summary>
    private uint m_BitWidth;


    public Sb2NonStdAddress(HardwareDevice hdwIn, EventWaitHandle abortHandle)
      : base(hdwIn, abortHandle)
    {
    }


    /// <summary>
    /// Write-only by default, so reads shift zeros out in the data slot rather than the shadow
    /// value unless Access is set to ReadOnly or WriteRead.
    /// </summary>
    public override AccessType DefaultAccess
    {
      get { return AccessType.WriteOnly; }
    }


    /// <summary>
    /// The setter accepts any value, and the 64-bit cap is applied only when Init runs. The same
    /// value sets both the data command's bit count and which pack type is chosen.
    /// </summary>
    [XmlProperty("width")]
    public uint Width
    {
      get
      {
        return m_BitWidth;
      }
      set
      {
        m_BitWidth = value;
      }
    }


    /// <summary>
    /// A width over 64 asserts in debug builds and is clamped to 64 in release builds.
    /// </summary>
    public override void Init()
    {
      base.Init();

      if (m_BitWidth > LongLongSize)
      {
        Debug.Assert(m_BitWidth <= LongLongSize);
        m_BitWidth = LongLongSize;
      }
    }


    protected override void vwrite(byte value, UInt32 bitEnable = 0)
    {

      PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, 
        "Sb2NonStdAddress::vwrite(uint8) size mismatch");

      // Bytes always go out as at least 16-bit writes. The 0x1B command's width still comes from
      // m_BitWidth.
      vwrite((ushort)value, 0);
    }

    protected override void vwrite(ushort value, UInt32 bitEnable = 0)
    {
      // Widths above 16 escalate to the 32-bit path, which may escalate again to 64.
      if (ShortSize < m_BitWidth)
      {

        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, 
          "Sb2NonStdAddress::vwrite(ushort) size mismatch");

        vwrite((UInt32)value, 0);
        return;
      }

      // Reached only for widths up to 16. For Width 12 and value 0x1234 the data command is 12 <<
      // 8 | 0x1B = 0x0C1B with data 0x1234. The value is not masked to the width here.
      using (SpieDataBuffer<WordPack> buffr = new SpieDataBuffer<WordPack>(3))
      {
        SetupAddressAndDirection(buffr, (ushort)m_BitWidth, true);
        buffr.data[2].dataVal = value;

        SetupHeader(buffr, 3);
        try
        {
          BufferMgr.WriteNoWait(buffr, buffr.Size);
        }
        catch (System.Exception exc)
        {
          SerialAddressBufferMgr.TimeStampRuntimeError("Sb2NonStdAddress::vwrite(u16), " + exc.Message);
        }
      }
      return;
    }

    /// <summary>
    /// Keeps widths 17 to 32. A width of 16 or less narrows through the ushort cast, so value
    /// 0x12345 at width 16 sends 0x2345. That path cannot bounce back, because the 16-bit write
    /// only widens for widths above 16.
    /// </summary>
    protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
    {
      if (LongSize < m_BitWidth)
      {

        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, 
          "Sb2NonStdAddress::vwrite(uint) size mismatch");

        vwrite((UInt64)value, 0);
        return;
      }
      else if (ShortSize >= m_BitWidth)
      {

        // Redirects that can drop high bits trace at Information with a magnitude warning.
        // Widening redirects trace at Verbose.
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "Sb2NonStdAddress::vwrite(uint) size mismatch");
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "  WARNING: Potential data magnitude loss");

        vwrite((ushort)value, 0);
        return;
      }

      using (SpieDataBuffer<LongPack> buffr = new SpieDataBuffer<LongPack>(3))
      {
        SetupAddressAndDirection(buffr, (ushort)m_BitWidth, true);
        buffr.data[2].dataVal = value;

        SetupHeader(buffr, 3);

        try
        {
          BufferMgr.WriteNoWait(buffr, buffr.Size);
        }
        catch (System.Exception exc)
        {
          SerialAddressBufferMgr.TimeStampRuntimeError("Sb2NonStdAddress::vwrite(u32), " + exc.Message);
        }
      }
      return;
    }

    /// <summary>
    /// Widths up to 32 drop to the 32-bit path, which truncates to 32 bits and may step down again
    /// to 16.
    /// </summary>
    protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
    {
      if (LongSize >= m_BitWidth)
      {
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "Sb2NonStdAddress::vwrite(uint) size mismatch");
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "  WARNING: Potential data magnitude loss");

        vwrite((uint)value, 0);
        return;
      }

      // Only widths 33 to 64 get here. Width 40 gives a data command of 40 << 8 | 0x1B = 0x281B in
      // an 8-byte pack.
      using (SpieDataBuffer<LongLongPack> buffr = new SpieDataBuffer<LongLongPack>(3))
      {
        SetupAddressAndDirection(buffr, (ushort)m_BitWidth, true);
        buffr.data[2].dataVal = value;

        SetupHeader(buffr, 3);

        try
        {
          BufferMgr.WriteNoWait(buffr, buffr.Size);
        }
        catch (System.Exception exc)
        {
          SerialAddressBufferMgr.TimeStampRuntimeError("Sb2NonStdAddress::vwrite(u64), " + exc.Message);
        }
      }
      return;
    }


    /// <summary>
    /// Always reads through the 16-bit path, then keeps the low byte.
    /// </summary>
    protected override void vread(out byte rtrn)
    {


      // Warns whenever Width exceeds 8 because only the low byte is kept. The 16-bit read, which
      // hands wider widths on to the wider reads, still fetches the full value before the cast.
      if (8 < Width)
      {
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "Sb2NonStdAddress::vread(byte) size mismatch");
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "  WARNING: Potential data magnitude loss");
      }

      ushort value;
      vread(out value);
      rtrn = (byte)value;
    }

    protected override void vread(out ushort rtrn)
    {
   
      if (ShortSize < Width)
      {
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "Sb2NonStdAddress::vread(ushort) size mismatch");
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "  WARNING: Potential data magnitude loss");
        uint wideValue;
        vread(out wideValue);
        rtrn = (ushort)wideValue;
        return;
      }

      // Three 16-bit slots, 6 bytes in all. The register value lands in dArray[2].
      ushort[] dArray = new ushort[3];
      using (SpieDataBuffer<WordPack> buffr = new SpieDataBuffer<WordPack>(3))
      {
        SetupAddressAndDirection(buffr, (ushort)m_BitWidth, true);
        // Readable accesses shift the shadow's low 16 bits out in the data slot while the register
        // is read, and others shift zeros. rtrn is only a temporary here and is replaced by the
        // read result.
        if ((Access == AccessType.ReadOnly) || (Access == AccessType.WriteRead))
        {
          rtrn = Shadow.u16;
        }
        else
        {
          rtrn = 0;
        }
        buffr.data[2].dataVal = rtrn;

        SetupHeader(buffr, 3);
        SetupBlockingIo();
        try
        {
          BufferMgr.ReadWait(buffr, buffr.Size, dArray, 6, BufferIoCtrl);
        }
        catch (System.Exception exc)
        {
          SerialAddressBufferMgr.TimeStampRuntimeError(
              "Sb2NonStdAddress.vRead, " + exc.Message);
        }
      }
      // If ReadWait threw, dArray[2] is still 0, so a failed read returns 0.
      rtrn = dArray[2];
      return;
    }

    protected override void vread(out UInt32 rtrn)
    {
      // Downcasts between vread overloads cannot loop: width > 32 goes to 64-bit, and width <= 16
      // goes to 16-bit. 64-bit only calls back for widths <= 32, which never call 64-bit.
      if (LongSize < m_BitWidth)
      {
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "Sb2NonStdAddress::vread(uint) size mismatch");
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Information, 
          "  WARNING: Potential data magnitude loss");
        ulong wideValue;
        vread(out wideValue);
        rtrn = (uint)wideValue;
        return;
      }
      else if (ShortSize >= m_BitWidth)
      {
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, 
          "Sb2NonStdAddress::vread(uint) size mismatch");
        ushort wideValue;
        vread(out wideValue);
        rtrn = wideValue;
        return;
      }

      uint[] dArray = new uint[3];
      // rtrn must be definitely assigned before it is copied into the data slot, so it starts at 0
      // and takes Shadow.u32 only on readable accesses.
      rtrn = 0;
      using (SpieDataBuffer<LongPack> buffr = new SpieDataBuffer<LongPack>(3))
      {
        SetupAddressAndDirection(buffr, (ushort)m_BitWidth, true);
        if ((Access == AccessType.ReadOnly) || (Access == AccessType.WriteRead))
        {
          rtrn = Shadow.u32;
        }
        buffr.data[2].dataVal = rtrn;


        SetupHeader(buffr, 3);
        SetupBlockingIo();
        try
        {
          // Byte count is 4 * 3 = 12, one uint per packet.
          BufferMgr.ReadWait(
              buffr,
              buffr.Size,
              dArray,
              4 * (uint)dArray.Length,
              BufferIoCtrl
              );
        }
        catch (System.Exception exc)
        {
          SerialAddressBufferMgr.TimeStampRuntimeError("Sb2NonStdAddress::vread(u32&), " + exc.Message);
        }
      }
      // Slots 0 and 1 match the master address and sub-address packets. Only slot 2, the data
      // packet, is returned, and it stays 0 if ReadWait threw.
      rtrn = dArray[2];
      return;
    }


    protected override void vread(out UInt64 rtrn)
    {
      // Widths of 32 or less go to the 32-bit read, which may step down again to 16. The uint
      // result then widens without loss.
      if (LongSize >= m_BitWidth)
      {
        PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, 
          "Sb2NonStdAddress::vread(uint64) size mismatch");
        uint wideValue;
        vread(out wideValue);
        rtrn = wideValue;
        return;
      }

      ulong[] dArray = new ulong[3];
      rtrn = 0;
      using (SpieDataBuffer<LongLongPack> buffr = new SpieDataBuffer<LongLongPack>(3))
      {
        SetupAddressAndDirection(buffr, (ushort)m_BitWidth, true);
        if ((Access == AccessType.ReadOnly) || (Access == AccessType.WriteRead))
        {
          // Shadow.u64 is shifted out on readable accesses, the same rule the narrower reads
          // follow.
          rtrn = Shadow.u64;
        }
        buffr.data[2].dataVal = rtrn;


        SetupHeader(buffr, 3);
        SetupBlockingIo();
        try
        {
          // Byte count is 8 * 3 = 24.
          BufferMgr.ReadWait(
              buffr,
              buffr.Size,
              dArray,
              8 * (uint)dArray.Length,
              BufferIoCtrl
              );
        }
        catch (System.Exception exc)
        {
          SerialAddressBufferMgr.TimeStampRuntimeError("Sb2NonStdAddress::vread(u64&), " + exc.Message);
        }
      }
      rtrn = dArray[2];
      return;
    }
  }

}
