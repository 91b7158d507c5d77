/*
 * Connects an IDataStreamAddress to the AddressHandle interface without changing the data. Every
 * scalar integer read or write is wrapped in a one-element array of the caller's type and sent as
 * a single stream element. Array transfers hand the caller's count and buffer straight to the
 * stream address. The stream's own ByteSize and NumElements are reported as the handle's sizes,
 * the handle declares itself a continuous data stream, and floating-point transfers throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using HwMgr.Addresses;

namespace HwMgr.AddressHandles
{
    /// <summary>
    /// An AddressHandle where the data is directly dereferenced and passed along from the hardware
    /// </summary>
    /// <remarks>
    /// This handle doesn't do any manipulation of the data value.
    /// </remarks>
    class PassThruDataStreamAddressHandle : AddressHandle
    {
        public PassThruDataStreamAddressHandle (IDataStreamAddress addr)
            : base( addr )
        {
        }

        public override int NumBytes
        {
            get
            {
                return HdwDataStreamAddress.ByteSize;
            }
        }

        public override int NumElements
        {
            get
            {
                return HdwDataStreamAddress.NumElements;
            }
        }

        public override Boolean ContinuousDataStream
        {
            get
            {
                return true;
            }
        }

        #region Helper Functions

        /// <summary>
        /// Recovers the stream interface from m_Addr with `as`; if m_Addr is not an
        /// IDataStreamAddress this yields null, and every member that uses it throws
        /// NullReferenceException.
        /// </summary>
        protected IDataStreamAddress HdwDataStreamAddress
        {
            get
            {
                return (this.m_Addr as IDataStreamAddress);
            }
        }

        #endregion

        #region Read Functions

        /// <summary>
        /// The stream is read through a one-element buffer of the caller's type and that element is
        /// returned, so the transfer's element type follows the overload called.
        /// </summary>
        public override void read( out byte value )
        {
            byte[] buffer = new byte[1];
            HdwDataStreamAddress.read( 1, buffer, false );
            value = buffer[0];
        }

        public override void read( out ushort value )
        {
            ushort[] buffer = new ushort[1];
            HdwDataStreamAddress.read( 1, buffer, false );
            value = buffer[0];
        }

        public override void read( out uint value )
        {
            uint[] buffer = new uint[1];
            HdwDataStreamAddress.read( 1, buffer, false );
            value = buffer[0];
        }

        public override void read( out ulong value )
        {
            ulong[] buffer = new ulong[1];
            HdwDataStreamAddress.read( 1, buffer, false );
            value = buffer[0];
        }

        /// <summary>
        /// The caller's count and buffer go to the stream unchanged, with the element type of the
        /// buffer.
        /// </summary>
        public override void read( int count, byte[] buffer, uint startPos )
        {
            HdwDataStreamAddress.read( count, buffer, false );
        }

        public override void read( int count, ushort[] buffer, uint startPos )
        {
            HdwDataStreamAddress.read( count, buffer, false );
        }

        public override void read( int count, uint[] buffer, uint startPos )
        {
            HdwDataStreamAddress.read( count, buffer, false );
        }

        public override void read( int count, ulong[] buffer, uint startPos )
        {
            HdwDataStreamAddress.read( count, buffer, false );
        }

        #endregion

        #region Write Functions

        /// <summary>
        /// Each scalar write sends a newly allocated one-element array of the caller's type, so a
        /// ushort write sends one ushort element.
        /// </summary>
        public override void write( byte value, bool bForceWrite = false )
        {
            HdwDataStreamAddress.write( 1, new byte[] { value } );
        }

        public override void write( ushort value, bool bForceWrite = false )
        {
            HdwDataStreamAddress.write( 1, new ushort[] { value } );
        }

        public override void write( uint value, bool bForceWrite = false )
        {
            HdwDataStreamAddress.write( 1, new uint[] { value } );
        }

        public override void write( ulong value, bool bForceWrite = false )
        {
            HdwDataStreamAddress.write( 1, new ulong[] { value } );
        }

        public override void write( int count, byte[] valueArray, uint startPos )
        {
            HdwDataStreamAddress.write( count, valueArray );
        }

        public override void write( int count, ushort[] valueArray, uint startPos )
        {
            HdwDataStreamAddress.write( count, valueArray );
        }

        public override void write( int count, uint[] valueArray, uint startPos )
        {
            HdwDataStreamAddress.write( count, valueArray );
        }

        public override void write( int count, ulong[] valueArray, uint startPos )
        {
            HdwDataStreamAddress.write( count, valueArray );
        }

        #endregion

        #region Real number Read Functions

        /// <summary>
        /// All floating-point reads and writes throw NotImplementedException; only integer element
        /// types travel over the stream.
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

        /// <summary>
        /// The full 64-bit value goes to echoWrite without narrowing, and its return value is
        /// passed back.
        /// </summary>
        public override int DeferWrite(UInt64 value, int pause, System.Collections.Generic.List<DataPacket> stream)
        {
            return this.HdwDataStreamAddress.echoWrite(value, pause, stream);
        }

        public override int AdrsInfo(ulong value, int pause, out UInt32 width)
        {
            // Same as DeferWrite but through echoInfo, which fills width via the out parameter.
            return this.HdwDataStreamAddress.echoInfo(value, pause, out width);
        }

        #endregion

        #region AddressHandle overrides

        /// <summary>
        /// No mask or shift is reported, matching the unmodified pass-through of data.
        /// </summary>
        public override void GetShiftAndMask( out ulong ulMask, out uint uShift )
        {
            ulMask = 0;
            uShift = 0;
        }

        #endregion
    }
}
