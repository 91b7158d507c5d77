/*
 * Wraps a single IAddress so that every scalar integer or floating access happens at the width of
 * DataType, the handle's native type. Each read and write first calls CheckAccessSize with the
 * caller's byte width. A boxed `is DataType` test then picks between two paths: a direct transfer
 * when the caller's type is exactly DataType, or one of the private MismatchedSize helpers, which
 * widen or narrow the value through ulong or double to the native width. Array transfers are
 * limited to one element at position zero. Deferred writes and info queries narrow their ulong
 * value to DataType before reaching the address.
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
    /// <typeparam name="DataType">The type of data being passed</typeparam>
    /// <remarks>
    /// This handle doesn't do any manipulation of the data value.
    /// 
    /// All data transfer sizes are normalized to DataType
    /// </remarks>
    class PassThruAddressHandle<DataType> : AddressHandle
        where DataType : struct
    {
        public PassThruAddressHandle( IAddress addrIn )
            : base( addrIn )
        {
            // m_NativeType, which every MismatchedSize helper branches on, is taken from DataType
            // here, and DetermineNativeSize is then called with the same type.
            m_NativeType = (typeof( DataType ));

            this.DetermineNativeSize<DataType>();
        }

        /// <summary>
        /// Reports the marshalled size of DataType, for example 2 for ushort or 8 for double,
        /// whichever overload a caller uses.
        /// </summary>
        public override int NumBytes
        {
            get
            {
                return Marshal.SizeOf( typeof( DataType ) );
            }
        }

        /// <summary>
        /// The zero assigned to rtrn only meets the out-parameter rule so that rtrn can be tested.
        /// A boxed byte passes `is DataType` only when DataType is byte. For any other native type
        /// the read happens at native width and is cast down: with DataType ushort and the address
        /// holding 0x1234, the default unchecked cast yields 0x34.
        /// </summary>
        public override void read( out byte rtrn )
        {
            this.CheckAccessSize( 1, LatchAction.Read );

            rtrn = 0;
            if (rtrn is DataType)
            {
                m_Addr.read( out rtrn, false );
            }
            else
            {
                rtrn = (byte)this.MismatchedSizeRead();
            }
        }

        /// <summary>
        /// Same pattern at 2 bytes: a native byte read is widened to ushort, while a native uint or
        /// ulong read keeps only its low 16 bits.
        /// </summary>
        public override void read( out ushort rtrn )
        {
            this.CheckAccessSize( 2, LatchAction.Read );

            rtrn = 0;
            if (rtrn is DataType)
            {
                m_Addr.read( out rtrn, false );
            }
            else
            {
                rtrn = (ushort)this.MismatchedSizeRead();
            }
        }

        public override void read( out uint rtrn )
        {
            this.CheckAccessSize( 4, LatchAction.Read );

            rtrn = 0;
            if (rtrn is DataType)
            {
                m_Addr.read( out rtrn, false );
            }
            else
            {
                rtrn = (uint)this.MismatchedSizeRead();
            }
        }

        /// <summary>
        /// No cast is needed here because MismatchedSizeRead already returns ulong; a narrower
        /// native read arrives zero-extended.
        /// </summary>
        public override void read( out ulong rtrn )
        {
            this.CheckAccessSize( 8, LatchAction.Read );

            rtrn = 0;
            if (rtrn is DataType)
            {
                m_Addr.read( out rtrn, false );
            }
            else
            {
                rtrn = this.MismatchedSizeRead();
            }
        }

        /// <summary>
        /// Floating reads follow the same split with float. A native double is read and narrowed to
        /// float, which can lose precision. An integer DataType makes MismatchedSizeRealRead throw
        /// NotImplementedException.
        /// </summary>
        public override void ReadFloating( out Single rtrn )
        {
            this.CheckAccessSize( 4, LatchAction.Read );

            rtrn = 0;
            if (rtrn is DataType)
            {
                this.m_Addr.ReadReal( out rtrn, false );
            }
            else
            {
                rtrn = (Single)this.MismatchedSizeRealRead();
            }
        }

        /// <summary>
        /// A native float is widened exactly to double; integer native types throw as in the float
        /// overload.
        /// </summary>
        public override void ReadFloating( out Double rtrn )
        {
            this.CheckAccessSize( 8, LatchAction.Read );

            rtrn = 0;
            if (rtrn is DataType)
            {
                this.m_Addr.ReadReal( out rtrn, false );
            }
            else
            {
                rtrn = this.MismatchedSizeRealRead();
            }
        }

        /// <summary>
        /// Array reads of every element type are rejected outright; only the scalar overloads reach
        /// the address.
        /// </summary>
        public override void read( int count, byte[] buffer, uint startPos )
        {
            throw new System.Exception( "PassThruAddressHandle array read not supported" );
        }

        public override void read( int count, UInt16[] buffer, uint startPos )
        {
            throw new System.Exception( "PassThruAddressHandle array read not supported" );
        }

        public override void read( int count, UInt32[] buffer, uint startPos )
        {
            throw new System.Exception( "PassThruAddressHandle array read not supported" );
        }

        public override void read( int count, UInt64[] buffer, uint startPos )
        {
            throw new System.Exception( "PassThruAddressHandle array read not supported" );
        }

        /// <summary>
        /// A byte value matches only when DataType is byte. Otherwise it is widened to ulong and
        /// MismatchedSizeWrite narrows it to the native width, so with DataType ushort a byte 0xAB
        /// is written as 0x00AB.
        /// </summary>
        public override void write( byte value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 1, LatchAction.Write );

            if (value is DataType)
            {
                m_Addr.write( value, false );
            }
            else
            {
                this.MismatchedSizeWrite( value );
            }
        }

        public override void write( ushort value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 2, LatchAction.Write );

            if (value is DataType)
            {
                m_Addr.write( value, false );
            }
            else
            {
                this.MismatchedSizeWrite( value );
            }
        }

        /// <summary>
        /// A uint written to a byte native type keeps only its low byte, so 0x1FF is written as
        /// 0xFF.
        /// </summary>
        public override void write( uint value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 4, LatchAction.Write );

            if (value is DataType)
            {
                m_Addr.write( value, false );
            }
            else
            {
                this.MismatchedSizeWrite( value );
            }
        }

        public override void write( ulong value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 8, LatchAction.Write );

            if (value is DataType)
            {
                m_Addr.write( value, false );
            }
            else
            {
                this.MismatchedSizeWrite( value );
            }
        }

        /// <summary>
        /// A float written to a double native type is widened exactly; written to an integer native
        /// type it throws NotImplementedException.
        /// </summary>
        public override void WriteFloating( Single value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 4, LatchAction.Write );

            if (value is DataType)
            {
                m_Addr.WriteReal( value, false );
            }
            else
            {
                this.MismatchedSizeRealWrite( value );
            }
        }

        public override void WriteFloating( Double value, bool bForceWrite = false )
        {
            this.CheckAccessSize( 8, LatchAction.Write );

            if (value is DataType)
            {
                m_Addr.WriteReal( value, false );
            }
            else
            {
                this.MismatchedSizeRealWrite( value );
            }
        }

        /// <summary>
        /// Only one element at position zero is accepted, and it behaves exactly like the scalar
        /// write of that element. Any other count or start position throws. With count 1, an empty
        /// valueArray throws IndexOutOfRangeException at the element access.
        /// </summary>
        public override void write( Int32 count, byte[] valueArray, UInt32 startPos )
        {
            if ((count == 1) && (startPos == 0))
            {
                if (valueArray[0] is DataType)
                {
                    this.m_Addr.write( valueArray[0], false );
                }
                else
                {
                    this.MismatchedSizeWrite( valueArray[0] );
                }
            }
            else
            {
                throw new System.Exception( "PassThruAddressHandle: array write not supported on this AddressHandle" );
            }
        }

        public override void write( Int32 count, UInt16[] valueArray, UInt32 startPos )
        {
            if ((count == 1) && (startPos == 0))
            {
                if (valueArray[0] is DataType)
                {
                    this.m_Addr.write( valueArray[0], false );
                }
                else
                {
                    this.MismatchedSizeWrite( valueArray[0] );
                }
            }
            else
            {
                throw new System.Exception( "PassThruAddressHandle: array write not supported on this AddressHandle" );
            }
        }

        public override void write( Int32 count, UInt32[] valueArray, UInt32 startPos )
        {
            if ((count == 1) && (startPos == 0))
            {
                if (valueArray[0] is DataType)
                {
                    this.m_Addr.write( valueArray[0], false );
                }
                else
                {
                    this.MismatchedSizeWrite( valueArray[0] );
                }
            }
            else
            {
                throw new System.Exception( "PassThruAddressHandle: array write not supported on this AddressHandle" );
            }
        }

        public override void write( Int32 count, UInt64[] valueArray, UInt32 startPos )
        {
            if ((count == 1) && (startPos == 0))
            {
                if (valueArray[0] is DataType)
                {
                    this.m_Addr.write( valueArray[0], false );
                }
                else
                {
                    this.MismatchedSizeWrite( valueArray[0] );
                }
            }
            else
            {
                throw new System.Exception( "PassThruAddressHandle: array write not supported on this AddressHandle" );
            }
        }

        /// <summary>
        /// Narrows value to DataType's width before handing it to echoWrite, so 0x12345678 becomes
        /// 0x78 for a byte handle. A floating or other non-integer DataType throws
        /// NotImplementedException. The address's return value is passed back unchanged.
        /// </summary>
        public override int DeferWrite(UInt64 value, int pause, System.Collections.Generic.List<DataPacket> stream)
        {
            if (typeof(DataType) == typeof(byte))
            {
                return this.m_Addr.echoWrite((byte)value, pause, stream);
            }
            else if (typeof(DataType) == typeof(ushort))
            {
                return this.m_Addr.echoWrite((ushort)value, pause, stream);
            }
            else if (typeof(DataType) == typeof(uint))
            {
                return this.m_Addr.echoWrite((uint)value, pause, stream);
            }
            else if (typeof(DataType) == typeof(ulong))
            {
                return this.m_Addr.echoWrite(value, pause, stream);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Same narrowing as DeferWrite but calls echoInfo, which supplies width through the out
        /// parameter.
        /// </summary>
        public override int AdrsInfo(ulong value, int pause, out UInt32 width)
        {
            if (typeof(DataType) == typeof(byte))
            {
                return this.m_Addr.echoInfo((byte)value, pause, out width);
            }
            else if (typeof(DataType) == typeof(ushort))
            {
                return this.m_Addr.echoInfo((ushort)value, pause, out width);
            }
            else if (typeof(DataType) == typeof(uint))
            {
                return this.m_Addr.echoInfo((uint)value, pause, out width);
            }
            else if (typeof(DataType) == typeof(ulong))
            {
                return this.m_Addr.echoInfo(value, pause, out width);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        #region Internal Helpers

        /// <summary>
        /// Picks the native width from m_NativeType, casts the ulong down to it and writes once;
        /// with native uint, 0x100000002 is written as 2. A floating or other native type throws
        /// NotImplementedException.
        /// </summary>
        private void MismatchedSizeWrite( ulong value )
        {
            if (m_NativeType.IsValueType)
            {
                if (m_NativeType.Equals( typeof( byte ) ))
                {
                    byte bVal = (byte)value;
                    m_Addr.write( bVal, false );
                }
                else if (m_NativeType.Equals( typeof( ushort ) ))
                {
                    ushort uVal = (ushort)value;
                    m_Addr.write( uVal, false );
                }
                else if (m_NativeType.Equals( typeof( uint ) ))
                {
                    uint uiVal = (uint)value;
                    m_Addr.write( uiVal, false );
                }
                else if (m_NativeType.Equals( typeof( ulong ) ))
                {
                    m_Addr.write(value, false );
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Floating counterpart: the double is narrowed to float for a float native type or written
        /// unchanged for double, and integer native types throw.
        /// </summary>
        private void MismatchedSizeRealWrite( double value )
        {
            if (m_NativeType.IsValueType)
            {
                if (m_NativeType.Equals( typeof( float ) ))
                {
                    float fVal = (float)value;
                    m_Addr.WriteReal( fVal, false );
                }
                else if (m_NativeType.Equals( typeof( double ) ))
                {
                    m_Addr.WriteReal( (double)value, false );
                }
                else
                {
                    throw new NotImplementedException();
                }
            }
        }

        /// <summary>
        /// Reads once at the native integer width and zero-extends the result into a ulong, so a
        /// native ushort 0xBEEF returns 0xBEEF for the caller to cast to its own width. Floating
        /// native types throw.
        /// </summary>
        private ulong MismatchedSizeRead()
        {
            ulong returnData = 0;

            if (m_NativeType.IsValueType)
            {
                if (m_NativeType.Equals( typeof( byte ) ))
                {
                    byte bVal;
                    m_Addr.read( out bVal, false );
                    returnData = bVal;
                }
                else if (m_NativeType.Equals( typeof( ushort ) ))
                {
                    UInt16 uVal;
                    m_Addr.read( out uVal, false );
                    returnData = uVal;
                }
                else if (m_NativeType.Equals( typeof( uint ) ))
                {
                    uint uiVal;
                    m_Addr.read( out uiVal, false );
                    returnData = uiVal;
                }
                else if (m_NativeType.Equals( typeof( ulong ) ))
                {
                    m_Addr.read( out returnData, false );
                }
                else
                {
                    throw new NotImplementedException();
                }
            }

            return (returnData);
        }

        /// <summary>
        /// Reads once at the native floating width; a float is widened exactly to double, and
        /// integer native types throw.
        /// </summary>
        private double MismatchedSizeRealRead()
        {
            double returnData = 0;

            if (m_NativeType.IsValueType)
            {
                if (m_NativeType.Equals( typeof( float ) ))
                {
                    float fVal;
                    this.m_Addr.ReadReal( out fVal, false );

                    returnData = fVal;
                }
                else if (m_NativeType.Equals( typeof( double ) ))
                {
                    this.m_Addr.ReadReal( out returnData, false );
                }
                else
                {
                    throw new NotImplementedException();
                }
            }

            return (returnData);
        }

        #endregion

        #region AddressHandle overrides

        /// <summary>
        /// Both outputs are zero: this handle moves the value whole and applies no mask or shift of
        /// its own.
        /// </summary>
        public override void GetShiftAndMask( out ulong ulMask, out uint uShift )
        {
            ulMask = 0;
            uShift = 0;
        }

        #endregion
    }
}
