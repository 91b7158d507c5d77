/*
 * Adapts an IJumboAddress, which is read and written as counted runs of elements from an offset,
 * so that callers of any integer width transfer at DataType's width. Each access first calls
 * CheckAccessSize with the caller's byte width. When that width equals the marshalled size of
 * DataType, the buffer goes straight to the address; otherwise values pass through a DataType
 * staging array or SafeIntegerTypeConverter. Scalar reads go through SingleRead, which fetches
 * element zero at native width as a ulong. Floating-point access throws, and deferred writes and
 * info queries pass the full ulong straight through.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using HwMgr.Addresses;

namespace HwMgr.AddressHandles
{
    /// <summary>
    /// An AddressHandle where the data is directly dereferenced and passed along from the hardware
    /// </summary>
    /// <remarks>
    /// This handle doesn't do any manipulation of the data value.
    /// 
    /// All data transfer sizes are normalized to DataType
    /// </remarks>
    class PassThruJumboAddressHandle<DataType> : AddressHandle
        where DataType : struct
    {
        /// <summary>
        /// Byte size of the jumbo address, assigned only in the constructor. NumBytes reports this
        /// copy, so it does not follow later changes to the address's Size.
        /// </summary>
        private Int32 m_Size;

        public PassThruJumboAddressHandle( IJumboAddress addr )
            : base( addr )
        {
            m_Size = (Int32)addr.Size;

            m_NativeType = (typeof( DataType ));

            this.DetermineNativeSize<DataType>();
        }

        public override int NumBytes
        {
            get
            {
                return this.m_Size;
            }
        }

        public override int NumElements
        {
            get
            {
                // Unlike NumBytes, this is asked of the address on every call.
                return this.HdwJumboAddress.NumElements;
            }
        }

        #region Helper Functions

        /// <summary>
        /// Recovers the jumbo interface from m_Addr with `as`; a non-jumbo m_Addr yields null, and
        /// any member using it throws NullReferenceException.
        /// </summary>
        protected IJumboAddress HdwJumboAddress
        {
            get
            {
                return (this.m_Addr as IJumboAddress);
            }
        }

        #endregion

        #region Read Functions

        /// <summary>
        /// Reads element zero at DataType's width through SingleRead and casts it down; with
        /// DataType uint and element 0x1FF, the default unchecked cast returns 0xFF.
        /// </summary>
        public override void read( out byte value )
        {
            this.CheckAccessSize( 1, LatchAction.Read );

            value = (byte)(this.SingleRead());
        }

        public override void read( out ushort value )
        {
            this.CheckAccessSize( 2, LatchAction.Read );

            value = (ushort)(this.SingleRead());
        }

        public override void read( out uint value )
        {
            this.CheckAccessSize( 4, LatchAction.Read );

            value = (uint)(this.SingleRead());
        }

        public override void read( out ulong value )
        {
            this.CheckAccessSize( 8, LatchAction.Read );

            // No cast is needed because SingleRead already zero-extends narrower native reads to
            // ulong.
            value = this.SingleRead();
        }

        /// <summary>
        /// The path is chosen on sizes, not types, so a direct read happens for any 1-byte
        /// DataType. A count of zero or less also goes straight through, so no staging array is
        /// built for it.
        /// </summary>
        public override void read( int count, byte[] buffer, uint startPos )
        {
            this.CheckAccessSize( 1, LatchAction.Read );

            if ((Marshal.SizeOf( typeof( DataType ) ) == 1) || (count <= 0))
            {
                this.HdwJumboAddress.read( count, buffer, (int)startPos, false );
            }
            else
            {
                // Create array of appropriate data size
                DataType[] typedData;
                // typedData is produced from the caller's buffer by CreateDiscreteData, and the
                // address read fills typedData. The caller's buffer receives the result only
                // through the CopyDiscreteData step, which therefore has to stay after the read.
                AddressHandle.CreateDiscreteData<byte, DataType>( count, buffer, out typedData );

                // Issue read request
                this.HdwJumboAddress.read<DataType>( count, typedData, (int)startPos, false );

                // Copy over data
                AddressHandle.CopyDiscreteData<DataType, byte>( count, typedData, buffer );
            }
        }

        /// <summary>
        /// Same pattern at 2 bytes: any 2-byte DataType, signed or not, reads directly into the
        /// caller's ushort buffer.
        /// </summary>
        public override void read( int count, UInt16[] buffer, uint startPos )
        {
            this.CheckAccessSize( 2, LatchAction.Read );

            if ((Marshal.SizeOf( typeof( DataType ) ) == 2) || (count <= 0))
            {
                this.HdwJumboAddress.read( count, buffer, (int)startPos, false );
            }
            else
            {
                // Create array of appropriate data size
                DataType[] typedData;
                AddressHandle.CreateDiscreteData<ushort, DataType>( count, buffer, out typedData );

                // Issue read request
                this.HdwJumboAddress.read<DataType>( count, typedData, (int)startPos, false );

                // Copy over data
                AddressHandle.CopyDiscreteData<DataType, ushort>( count, typedData, buffer );
            }
        }

        public override void read( int count, UInt32[] buffer, uint startPos )
        {
            this.CheckAccessSize( 4, LatchAction.Read );

            if ((Marshal.SizeOf( typeof( DataType ) ) == 4) || (count <= 0))
            {
                this.HdwJumboAddress.read( count, buffer, (int)startPos, false );
            }
            else
            {
                // Create array of appropriate data size
                DataType[] typedData;
                AddressHandle.CreateDiscreteData<uint, DataType>( count, buffer, out typedData );

                // Issue read request
                this.HdwJumboAddress.read<DataType>( count, typedData, (int)startPos, false );

                // Copy over data
                AddressHandle.CopyDiscreteData<DataType, uint>( count, typedData, buffer );
            }
        }

        /// <summary>
        /// The 8-byte overload mirrors the others; any 8-byte DataType takes the direct path into
        /// the caller's ulong buffer.
        /// </summary>
        public override void read( int count, UInt64[] buffer, uint startPos )
        {
            this.CheckAccessSize( 8, LatchAction.Read );

            if ((Marshal.SizeOf( typeof( DataType ) ) == 8) || (count <= 0))
            {
                this.HdwJumboAddress.read( count, buffer, (Int32)startPos, false );
            }
            else
            {
                // Create array of appropriate data size
                DataType[] typedData;
                AddressHandle.CreateDiscreteData<ulong, DataType>( count, buffer, out typedData );

                // Issue read request
                this.HdwJumboAddress.read<DataType>( count, typedData, (int)startPos, false );

                // Copy over data
                AddressHandle.CopyDiscreteData<DataType, ulong>( count, typedData, buffer );
            }
        }

        #endregion

        #region Write Functions

        /// <summary>
        /// When DataType is 1 byte wide, the value goes out as a one-element byte array at offset
        /// 0. Otherwise a single DataType value is built from it and written at native width, also
        /// at offset 0.
        /// </summary>
        public override void write( byte value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 1, LatchAction.Write );

            if (Marshal.SizeOf( typeof( DataType ) ) == 1)
            {
                this.HdwJumboAddress.write( 1, new byte[] { value }, 0 );
            }
            else
            {
                // Create new data value
                DataType[] newVal = new DataType[1];
                // Conversion, including what happens when value does not fit DataType, is left to
                // SafeIntegerTypeConverter.
                newVal[0] = SafeIntegerTypeConverter.ConvertTo<DataType>( value );

                // Issue write request
                this.HdwJumboAddress.write<DataType>( 1, newVal, 0 );
            }
        }

        public override void write( ushort value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 2, LatchAction.Write );

            if (Marshal.SizeOf( typeof( DataType ) ) == 2)
            {
                this.HdwJumboAddress.write( 1, new ushort[] { value }, 0 );
            }
            else
            {
                // Create new data value
                DataType[] newVal = new DataType[1];
                newVal[0] = SafeIntegerTypeConverter.ConvertTo<DataType>( value );

                // Issue write request
                this.HdwJumboAddress.write<DataType>( 1, newVal, 0 );
            }
        }

        public override void write( uint value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 4, LatchAction.Write );

            if (Marshal.SizeOf( typeof( DataType ) ) == 4)
            {
                this.HdwJumboAddress.write( 1, new uint[] { value }, 0 );
            }
            else
            {
                // Create new data value
                DataType[] newVal = new DataType[1];
                newVal[0] = SafeIntegerTypeConverter.ConvertTo<DataType>( value );

                // Issue write request
                this.HdwJumboAddress.write<DataType>( 1, newVal, 0 );
            }
        }

        /// <summary>
        /// With DataType ushort, a ulong write is converted to one ushort before reaching the
        /// address.
        /// </summary>
        public override void write( ulong value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 8, LatchAction.Write );

            if (Marshal.SizeOf( typeof( DataType ) ) == 8)
            {
                this.HdwJumboAddress.write( 1, new ulong[] { value }, 0 );
            }
            else
            {
                // Create new data value
                DataType[] newVal = new DataType[1];
                newVal[0] = SafeIntegerTypeConverter.ConvertTo<DataType>( value );

                // Issue write request
                this.HdwJumboAddress.write<DataType>( 1, newVal, 0 );
            }
        }

        /// <summary>
        /// Array writes use the same size test and zero-count shortcut as array reads but need no
        /// copy back. typedData from CreateDiscreteData is written at DataType width, with startPos
        /// passed on as the offset argument.
        /// </summary>
        public override void write( int count, byte[] valueArray, uint startPos )
        {
            this.CheckAccessSize( 1, LatchAction.Write );

            if ((Marshal.SizeOf( typeof( DataType ) ) == 1) || (count <= 0))
            {
                this.HdwJumboAddress.write( count, valueArray, (Int32)startPos );
            }
            else
            {
                // Create array of appropriate data size
                DataType[] typedData;
                AddressHandle.CreateDiscreteData<byte, DataType>( count, valueArray, out typedData );

                // Issue write request
                this.HdwJumboAddress.write<DataType>( count, typedData, (Int32)startPos );
            }
        }

        public override void write( int count, UInt16[] valueArray, uint startPos )
        {
            this.CheckAccessSize( 2, LatchAction.Write );

            if ((Marshal.SizeOf( typeof( DataType ) ) == 2) || (count <= 0))
            {
                this.HdwJumboAddress.write( count, valueArray, (Int32)startPos );
            }
            else
            {
                // Create array of appropriate data size
                DataType[] typedData;
                AddressHandle.CreateDiscreteData<ushort, DataType>( count, valueArray, out typedData );

                // Issue write request
                this.HdwJumboAddress.write<DataType>( count, typedData, (Int32)startPos );
            }
        }

        public override void write( int count, UInt32[] valueArray, uint startPos )
        {
            this.CheckAccessSize( 4, LatchAction.Write );

            if ((Marshal.SizeOf( typeof( DataType ) ) == 4) || (count <= 0))
            {
                this.HdwJumboAddress.write( count, valueArray, (Int32)startPos );
            }
            else
            {
                // Create array of appropriate data size
                DataType[] typedData;
                AddressHandle.CreateDiscreteData<uint, DataType>( count, valueArray, out typedData );

                // Issue write request
                this.HdwJumboAddress.write<DataType>( count, typedData, (Int32)startPos );
            }
        }

        public override void write( int count, UInt64[] valueArray, uint startPos )
        {
            this.CheckAccessSize( 8, LatchAction.Write );

            if ((Marshal.SizeOf( typeof( DataType ) ) == 8) || (count <= 0))
            {
                this.HdwJumboAddress.write( count, valueArray, (Int32)startPos );
            }
            else
            {
                // Create array of appropriate data size
                DataType[] typedData;
                AddressHandle.CreateDiscreteData<ulong, DataType>( count, valueArray, out typedData );

                // Issue write request
                this.HdwJumboAddress.write<DataType>( count, typedData, (Int32)startPos );
            }
        }

        #endregion

        #region Real number Read Functions

        /// <summary>
        /// Every floating-point overload throws NotImplementedException.
        /// </summary>
        public override void ReadFloating( out Single rtrn )
        {
            throw new NotImplementedException();
        }

        public override void ReadFloating( out Double rtrn )
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Real number Write Functions
        public override void WriteFloating( Single value, bool bForceWrite = false )
        {
            throw new NotImplementedException();
        }

        public override void WriteFloating( Double value, bool bForceWrite = false )
        {
            throw new NotImplementedException();
        }

        #endregion

        #region Window Address Handle Functions

        public override int DeferWrite(UInt64 value, int pause, System.Collections.Generic.List<DataPacket> stream)
        {
            // Unlike PassThruAddressHandle, the ulong value is not narrowed to DataType before
            // echoWrite.
            return this.HdwJumboAddress.echoWrite(value, pause, stream);
        }

        public override int AdrsInfo(ulong value, int pause, out UInt32 width)
        {
            // Likewise unnarrowed for echoInfo, which supplies width through the out parameter.
            return this.HdwJumboAddress.echoInfo(value, pause, out width);
        }

        #endregion

        #region Internal Helpers

        /// <summary>
        /// Reads element zero of the jumbo address at DataType's width through a one-element array
        /// and zero-extends it to ulong. Only byte, ushort and uint get their own branch. Every
        /// other DataType, including signed, 8-byte or floating types, falls into the final branch
        /// and is read as one UInt64 element.
        /// </summary>
        protected ulong SingleRead()
        {
            if (typeof( DataType ) == typeof( byte ))
            {
                byte[] tunnelReadValue = new byte[1];
                this.HdwJumboAddress.read( 1, tunnelReadValue, 0, false );

                return tunnelReadValue[0];
            }
            else if (typeof( DataType ) == typeof( ushort ))
            {
                ushort[] tunnelReadValue = new ushort[1];
                this.HdwJumboAddress.read( 1, tunnelReadValue, 0, false );

                return tunnelReadValue[0];
            }
            else if (typeof( DataType ) == typeof( uint ))
            {
                UInt32[] tunnelReadValue = new UInt32[1];
                this.HdwJumboAddress.read( 1, tunnelReadValue, 0, false );

                return tunnelReadValue[0];
            }
            else
            {
                UInt64[] tunnelReadValue = new UInt64[1];
                this.HdwJumboAddress.read( 1, tunnelReadValue, 0, false );

                return tunnelReadValue[0];
            }
        }

        #endregion

        #region AddressHandle overrides

        /// <summary>
        /// No mask or shift applies; values pass through whole.
        /// </summary>
        public override void GetShiftAndMask( out ulong ulMask, out uint uShift )
        {
            ulMask = 0;
            uShift = 0;
        }

        #endregion
    }
}
