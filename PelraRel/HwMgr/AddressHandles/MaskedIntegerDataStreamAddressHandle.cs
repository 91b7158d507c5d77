using HwMgr.Addresses;
using PelraRel.Physics.Logging;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using System.Diagnostics;

namespace HwMgr.AddressHandles
{
    /// <summary>
    /// Helper class to handle a masked range of an address, based on an external
    /// shift and mask, instead of a range in bits
    /// </summary>
    /// <typeparam name="DataType">The type of the data</typeparam>
    internal class MaskedIntegerDataStreamAddressHandle<DataType> : AddressHandle where DataType : struct
    {
        /// <summary>The size, in bytes, of the core data-type.  </summary>
        private readonly byte m_DataTypeSize;

        /// <summary>
        /// The size, in bytes, of the data stream address pointed to by the Data-stream Address-Handle
        /// </summary>
        private Int32 m_Size;

        /// <summary>
        /// The start position of the Data Type
        /// </summary>
        private Int32 m_Start;

        /// <summary>
        /// Size of the field in the bit wide
        /// </summary>
        private Int32 m_Width;

        /// <summary>
        /// Constructs Masked Data Stream Access Object
        /// </summary>
        /// <param name="addr"></param>
        /// <param name="start"></param>
        /// <param name="width"></param>
        public MaskedIntegerDataStreamAddressHandle(IDataStreamAddress addr, int start, int width) : base(addr)
        {
            // Size is captured once, when the handle is built. Every read and write moves exactly
            // this many bytes, however narrow the field is.
            m_Size = (Int32)addr.Size;
            m_Start = start;
            m_Width = width;
            // DataType is used only to size and convert values. The field itself is placed by
            // m_Start and m_Width inside the byte stream.
            m_DataTypeSize = (byte) Marshal.SizeOf(typeof(DataType));

            // we only want to create the device if it's a known type.
            Type Ctype = typeof(DataType);
            // The type is checked here so that the SafeIntegerTypeConverter calls in reads and
            // writes only ever see the four unsigned integer types.
            if (!(Ctype == typeof(Byte)) &&
                !(Ctype == typeof(UInt16)) &&
                !(Ctype == typeof(UInt32)) &&
                !(Ctype == typeof(UInt64)))
            {
                
                throw new Exception("MaskedIntegerDataStreamAddressHandle - Unknown Generic type:" + Ctype.ToString());
            }
        }

        /// <summary>
        /// Reads a byte typed data.
        /// </summary>
        /// <param name="value">The byte typed destination where the read data should be returned </param>
        public override void read(out byte value)
        {
            PhysicsTrace.Trace(TraceEventType.Information, "MaskedAddressHandle.write(byte) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");

            // The field is extracted at DataType's width and then converted to the destination
            // type.
            DataType tmp;
            this.DoRead(out tmp);
            value = SafeIntegerTypeConverter.ConvertTo<byte> (tmp);
        }

        /// <summary>
        /// Reads a ushort typed data
        /// </summary>
        /// <param name="value">The ushort typed destination where the read data should be returned </param>
        public override void read(out UInt16 value)
        {
            
            // The warning is logged only when DataType is wider than the 2-byte destination.
            if (Marshal.SizeOf(typeof(DataType)) > 2)
            {
                PhysicsTrace.Trace(TraceEventType.Information, "MaskedAddressHandle.write(ushort) size mismatch");
                PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Verbose, "MaskedAddressHandle.write(ushort) size mismatch");
            }
            
            DataType tmp;
            this.DoRead(out tmp);
            value = SafeIntegerTypeConverter.ConvertTo<ushort>(tmp);
        }

        /// <summary>
        /// Reads a uint typed data 
        /// </summary>
        /// <param name="value">The uint typed destination where the read data should be returned </param>
        public override void read(out UInt32 value)
        {
            // The warning is logged only when DataType is wider than the 4-byte destination.
            if (Marshal.SizeOf(typeof(DataType)) > 4)
            {
                PhysicsTrace.Trace(TraceEventType.Information, "MaskedAddressHandle.write(uint) size mismatch");
                PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Verbose, "MaskedAddressHandle.write(uint) size mismatch");
            }

            DataType tmp;
            this.DoRead(out tmp);
            value = SafeIntegerTypeConverter.ConvertTo<uint>(tmp);
        }

        /// <summary>
        /// Reads a ulong typed data
        /// </summary>
        /// <param name="value">The ulong typed destination where the read data should be returned </param>
        public override void read(out UInt64 value)
        {
            // Any DataType fits in a ulong, so the mismatch is only traced at Verbose level.
            PhysicsTrace.Trace(TraceEventType.Verbose, "MaskedAddressHandle.write(ulong) size mismatch");
            
            DataType tmp;
            this.DoRead(out tmp);
            value = SafeIntegerTypeConverter.ConvertTo<ulong>(tmp);
        }

        /// <summary>
        /// Read a byte array typed data 
        /// </summary>
        /// <param name="buffer">The Byte typed destination where the read data should be returned </param>
        public override void read(int length, byte[] buffer, UInt32 startPos)
        {
            // The field can only be accessed as a single integer. All array overloads throw.
            throw new Exception("MaskedIntegerDataStreamAddressHandle array read not supported");
        }

        /// <summary>
        /// Read a ushort array typed data
        /// </summary>
        /// <param name="buffer">The UShort typed destination where the read data should be returned </param>
        public override void read(int length, ushort[] buffer, UInt32 startPos)
        {
            throw new Exception("MaskedIntegerDataStreamAddressHandle array read not supported");
        }

        /// <summary>
        /// Read a uint array typed data
        /// </summary>
        /// <param name="buffer">The UInt typed destination where the read data should be returned </param>
        public override void read(int length, uint[] buffer, UInt32 startPos)
        {
            throw new Exception("MaskedIntegerDataStreamAddressHandle array read not supported");
        }

        /// <summary>
        /// Read a ulong array typed data 
        /// </summary>
        /// <param name="buffer">The ulong typed destination where the read data should be returned </param>
        public override void read(int length, ulong[] buffer, UInt32 startPos)
        {
            throw new Exception("MaskedIntegerDataStreamAddressHandle array read not supported");
        }

        /// <summary>
        /// Read a void with float data 
        /// </summary>
        /// <param name="rtrn">The float typed destination where the read data should be returned </param>
        public override void ReadFloating(out Single rtrn)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Read a void with double data 
        /// </summary>
        /// <param name="rtrn">The Double typed destination where the read data should be returned </param>
        public override void ReadFloating(out Double rtrn)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes a float typed data
        /// </summary>
        public override void WriteFloating(float value, bool bForceWrite = false)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Writes a double typed data
        /// </summary>
        public override void WriteFloating(double value, bool bForceWrite = false)
        {
            throw new NotImplementedException();
        }


        #region Write functions
        /// <summary>
        /// Writes a byte typed data
        /// </summary>
        /// <param name="value">The byte typed to be written</param>
        public override void write(Byte value, bool bForceWrite = false)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "MaskedAddressHandle.write(ushort) size mismatch");
            // The value is converted to DataType before it is placed. Bits above m_Width are then
            // dropped by the bit loop in DoWrite. bForceWrite is not passed on.
            DoWrite(SafeIntegerTypeConverter.ConvertTo<DataType>(value));
        }

        /// <summary>
        /// Writes a ushort typed data
        /// </summary>
        /// <param name="value">The ushort typed to be written</param>
        public override void write(UInt16 value, bool bForceWrite = false)
        {
            // The warning is logged only when DataType is narrower than the 2-byte value.
            if (Marshal.SizeOf(typeof(DataType)) < 2)
            {
                PhysicsTrace.Trace(TraceEventType.Information, "MaskedAddressHandle.write(ushort) size mismatch");
                PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Verbose, "MaskedAddressHandle.write(ushort) size mismatch");
            }
            DoWrite(SafeIntegerTypeConverter.ConvertTo<DataType>(value));
        }


        /// <summary>
        /// Writes a uint typed data
        /// </summary>
        /// <param name="value">The uint typed to be written</param>
        public override void write(UInt32 value, bool bForceWrite = false)
        {
            // The warning is logged only when DataType is narrower than the 4-byte value.
            if (Marshal.SizeOf(typeof(DataType)) < 4)
            {
                PhysicsTrace.Trace(TraceEventType.Information,
                    "MaskedAddressHandle.write(uint) size mismatch");
                PhysicsTrace.Trace(TraceEventType.Information,
                    "  WARNING: Potential data magnitude loss");
            }
            else
            {
                PhysicsTrace.Trace(TraceEventType.Verbose,
                    "MaskedAddressHandle.write(uint) size mismatch");
            }
            DoWrite(SafeIntegerTypeConverter.ConvertTo<DataType>(value));
        }

        /// <summary>
        /// Writes a uint64 typed data
        /// </summary>
        /// <param name="value">The uint64 typed to be written</param>
        public override void write(UInt64 value, bool bForceWrite = false)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose,
                    "MaskedAddressHandle.write(ulong) size mismatch");
            DoWrite(SafeIntegerTypeConverter.ConvertTo<DataType>(value));
        }

        /// <summary>
        /// Writes a byte array typed data
        /// </summary>
        /// <param name="valueArray">The byte typed to be written</param>
        public override void write(int count, byte[] valueArray, UInt32 startPos)
        {
            throw new Exception("MaskedIntegerDataStreamAddressHandle array write not supported"); 
        }

        /// <summary>
        /// Writes a ushort array typed data
        /// </summary>
        /// <param name="valueArray">The ushort typed to be written</param>
        public override void write(int count, ushort[] valueArray, UInt32 startPos)
        {
            throw new Exception("MaskedIntegerDataStreamAddressHandle array write not supported");
        }

        /// <summary>
        /// Writes a uint array typed data
        /// </summary>
        /// <param name="valueArray">The uint typed to be written</param>
        public override void write(int count, uint[] valueArray, UInt32 startPos)
        {
            throw new Exception("MaskedIntegerDataStreamAddressHandle array write not supported");
        }

        /// <summary>
        /// Writes a ulong array typed data
        /// </summary>
        /// <param name="valueArray">The ulong typed to be written</param>
        public override void write(int count, ulong[] valueArray, UInt32 startPos)
        {
            throw new Exception("MaskedIntegerDataStreamAddressHandle array write not supported");
        }
        #endregion

        /// <summary>
        ///  Deferred write this handle.  
        /// </summary>
        public override int DeferWrite(UInt64 value, int pause, List<DataPacket> stream)
        {
            // This breaks into the debugger in Debug builds on every call. Release builds go on to
            // queue the value.
            System.Diagnostics.Debug.Assert(false);
            Type Ctype = typeof(DataType);
            if (Ctype == typeof(Byte))
            {
                // The value is cast to DataType's width and queued as is. No field masking or
                // merging with current bytes is done here.
                return (m_Addr as IDataStreamAddress).echoWrite((Byte)value, pause, stream);
            }
            else if (Ctype == typeof(UInt16))
            {
                return (m_Addr as IDataStreamAddress).echoWrite((UInt16)value, pause, stream);
            }
            else if (Ctype == typeof(UInt32))
            {
                return (m_Addr as IDataStreamAddress).echoWrite((UInt32)value, pause, stream);
            }
            else
            {
                // UInt64 is the only type left after the constructor check.
                return (m_Addr as IDataStreamAddress).echoWrite(value, pause, stream);
            }
            
        }

        /// <summary>
        /// Used to get hardware information at the given data value
        /// </summary>
        public override int AdrsInfo(UInt64 value, int pause, out UInt32 width)
        {
            // As in DeferWrite, this fires in Debug builds on every call.
            System.Diagnostics.Debug.Assert(false);
            Type Ctype = typeof(DataType);
            if (Ctype == typeof(Byte))
            {
                return (m_Addr as IDataStreamAddress).echoInfo((Byte)value, pause, out width);
            }
            else if (Ctype == typeof(UInt16))
            {
                return (m_Addr as IDataStreamAddress).echoInfo((UInt16)value, pause, out width);
            }
            else if (Ctype == typeof(UInt32))
            {
                return (m_Addr as IDataStreamAddress).echoInfo((UInt32)value, pause, out width);
            }
            else
            {
                return (m_Addr as IDataStreamAddress).echoInfo(value, pause, out width);
            }
        }


        /// <summary>
        /// Number of bytes that are accessed by this access
        /// </summary>
        public override int NumBytes
        {
            get
            {
                // This reports the whole stream length in bytes, not the size of DataType.
                return this.m_Size;
            }
        }

        /// <summary>True for continuous data streams; for these, the transfer is
        /// done via streaming, rather than iteration over a sequence of
        /// discrete addresses. </summary>
        public override bool ContinuousDataStream
        {
            // Tells callers to move the stream as one transfer rather than address by address.
            get { return true; }
        }

        /// <summary>
        /// The doWrite function
        /// </summary>
        /// <param name="val">The MaskedIntegerDataStreamAddressHandle of any type</param>
        private void DoWrite(object val)
        {
            Byte[] dataBytes = null;
            Byte[] maskBytes = null;
            Byte[] valueBytes = null;

            // When the stream length is 0, the method returns without touching the address, so the
            // write has no effect.
            if (m_Size > 0)
            {
                try
                {
                    dataBytes = new Byte[m_Size];
                    maskBytes = new Byte[m_Size];
                    valueBytes = new Byte[m_Size];
                    // Bit positions are counted from the last byte of the stream, with bit 0 as
                    // that byte's least significant bit. Each further 8 bits moves one byte toward
                    // index 0.
                    int bitAddress = m_Start;

                    int target = m_Size -1;
                
                    // For example, with m_Size 4 and m_Start 10, this starts at byte 3, bit 10,
                    // and ends at byte 2, bit 2.
                    while (bitAddress > 7) 
                    {
                        // When the start lies beyond the stream, nothing is written and no error
                        // is raised.
                        if (0 > --target) 
                        { 
                            valueBytes = null;
                            maskBytes = null;
                            dataBytes = null;
                            return;
                        }
                        bitAddress -= 8;
                    }

                    UInt64 valLong = SafeIntegerTypeConverter.ConvertTo<ulong>(val);

                    // Value bits are placed least significant first. Bit index of the value goes
                    // to the current position, and the position then climbs through the byte
                    // before moving to the previous byte.
                    for (int index = 0; index < m_Width; ++index) 
                    {
                        // generate maskBytes
                        maskBytes[target] |= (Byte)(1 << bitAddress); 
                        // generate mask Value
                        valueBytes[target] |= (Byte)(((valLong >> index) & 1) << bitAddress); 
                        if (++bitAddress > 7)
                        {
                            // When the field runs past byte 0, its remaining upper bits are
                            // dropped and the rest is still written.
                            if (0 > --target) 
                            { 
                                break; 
                            }
                            bitAddress -= 8;
                        }
                    }

                    IDataStreamAddress adrs = m_Addr as IDataStreamAddress;

                    if (adrs == null) 
                    {
                        throw new Exception("MaskedIntegerDataStreamAddressHandle::doWrite(), inappropriate Address");
                    }
                    
                    // Read-modify-write over the whole stream. The read passes true like other
                    // pre-write reads, so bits outside the mask are written back as they were.
                    adrs.read(m_Size, dataBytes, true);

                    for(int index = 0; index < m_Size; ++index)
                    {
                        // Masked bits are cleared before the OR, so old 1 bits cannot survive
                        // under new 0 bits.
                        dataBytes[index] &= (Byte)~maskBytes[index];
                        dataBytes[index] |= valueBytes[index];
                    }
                    // The full m_Size bytes are always written, even when the field covers only
                    // one byte.
                    adrs.write(m_Size, dataBytes);
                    valueBytes = null;
                    maskBytes = null;
                    dataBytes = null;
                }
                catch
                {
                    valueBytes = null;
                    maskBytes = null;
                    dataBytes = null;
                    throw;
                }
            }
        }

        /// <summary>
        /// The doRead fucnction 
        /// </summary>
        /// <param name="val">The MaskedIntegerDataStreamAddressHandle of any type</param>
        private void DoRead(out DataType val)
        {
            Byte[] dataBytes = null;
            UInt64 valueBytes = 0;
            val = new DataType();

            // When the stream length is 0, the result stays at DataType's default value of 0.
            if (m_Size > 0)
            {
                try
                {
                    dataBytes = new Byte[m_Size];
                    IDataStreamAddress adrs = m_Addr as IDataStreamAddress;

                    if (adrs == null) 
                    {
                        throw new Exception("MaskedIntegerDataStreamAddressHandle::doRead(), inappropriate Address");
                    }
                    
                    // This read passes false, unlike the read inside DoWrite.
                    adrs.read(m_Size, dataBytes, false);

                    int bitAddress = m_Start;

                    int target = m_Size -1;
                
                    // When the start lies beyond the stream, the result stays 0 without an error.
                    while (bitAddress > 7) 
                    {
                        if (0 > --target) 
                        { 
                            dataBytes = null;
                            return;
                        }
                        bitAddress -= 8;
                    }
                    for (int ii = 0; ii < m_Width; ++ii) 
                    {
                        // For example, when byte 2 is 0x34 with m_Start 10 and width 4, bits 2 to
                        // 5 are 1, 0, 1, 1, which gives 0b1101 = 13.
                        valueBytes |= (((UInt64)(dataBytes[target] >> bitAddress) & 1) << ii);
                        if (++bitAddress > 7) 
                        {
                            // When the field runs past byte 0, its upper bits are read as 0.
                            if (0 > --target) 
                            { 
                                break; 
                            }
                            bitAddress -= 8;
                        }
                    }
                    dataBytes = null;

                    // The assembled value fits DataType as long as m_Width does not exceed
                    // DataType's bit size.
                    val = SafeIntegerTypeConverter.ConvertTo<DataType>(valueBytes);
                }
                catch
                {
                    dataBytes = null;
                    throw;
                }
            }
        }


        #region Protected functions

        /// <summary>
        /// Returns the shift and the mask
        /// </summary>
        public override void GetShiftAndMask(out ulong ulMask, out UInt32 uShift)
        {
            // This handle has no register shift or mask, so both come back as 0.
            ulMask = 0;
            uShift = 0;
        }

        #endregion
    }
}
