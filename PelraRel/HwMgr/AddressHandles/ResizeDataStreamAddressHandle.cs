/*
 * Adapts a serial DataStreamAddress so callers can use element types and counts whose total byte
 * size differs from the stream's ByteSize. When the caller's byte total matches ByteSize, the
 * transfer goes straight to the stream. Otherwise ResizeRead or ResizeWrite stage the data in a
 * byte buffer of exactly ByteSize bytes and copy between it and the caller's array with
 * CopyContinuousData. Reads accept only a caller total at least as large as ByteSize and throw
 * otherwise, while writes resize in both directions. Floating-point access throws, and deferred
 * writes and info queries forward to the stream.
 */
using System;
using System.Collections.Generic;
using HwMgr.Addresses;

namespace HwMgr.AddressHandles
{
    /// <summary>
    /// An AddressHandle that resizes the transfered data to the right size even if they don't agree
    /// </summary>
    /// <remarks>
    /// This handle doesn't do any byte manipulation, it just resizes it
    /// </remarks>
    class ResizeDataStreamAddressHandle : AddressHandle
    {
        public ResizeDataStreamAddressHandle (IDataStreamAddress addr)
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
        /// Unlike the pass-through stream handle, this casts m_Addr to the concrete
        /// Addresses.Serial.DataStreamAddress, not the interface. Any other IDataStreamAddress
        /// implementation given to the constructor yields null here and a NullReferenceException on
        /// first use.
        /// </summary>
        protected Addresses.Serial.DataStreamAddress HdwDataStreamAddress
        {
            get
            {
                return (this.m_Addr as Addresses.Serial.DataStreamAddress);
            }
        }

        #endregion

        #region Read Functions

        /// <summary>
        /// A byte read has no resize branch, so any ByteSize other than 1, including 0, throws.
        /// </summary>
        public override void read( out byte value )
        {
            if (1 == HdwDataStreamAddress.ByteSize)
            {
                byte[] buffer = new byte[1];
                HdwDataStreamAddress.read( 1, buffer, false );
                value = buffer[0];
            }
            else
            {
                throw new System.Exception( "ResizeDataStreamAddressHandle::read(byte&), Inadequate return data allocation" );
            }
        }

        /// <summary>
        /// The caller's 2 bytes must hold the whole stream value: ByteSize 2 reads directly, a
        /// smaller ByteSize goes through ResizeRead, and anything larger throws.
        /// </summary>
        public override void read( out ushort value )
        {
            if (2 == HdwDataStreamAddress.ByteSize)
            {
                ushort[] buffer = new ushort[1];
                HdwDataStreamAddress.read( 1, buffer, false );
                value = buffer[0];
            }
            else if (2 > HdwDataStreamAddress.ByteSize)
            {
                ResizeRead( out value );
            }
            else
            {
                throw new System.Exception( "ResizeDataStreamAddressHandle::read(UInt16&), Inadequate return data allocation" );
            }
        }

        public override void read( out uint value )
        {
            if (4 == HdwDataStreamAddress.ByteSize)
            {
                uint[] buffer = new uint[1];
                HdwDataStreamAddress.read( 1, buffer, false );
                value = buffer[0];
            }
            else if (4 > HdwDataStreamAddress.ByteSize)
            {
                ResizeRead( out value );
            }
            else
            {
                throw new System.Exception( "ResizeDataStreamAddressHandle::read(UInt32&), Inadequate return data allocation" );
            }
        }

        /// <summary>
        /// With ByteSize 5, for example, 8 &gt; 5 sends the read through a 5-byte staging buffer
        /// whose contents are then copied into the ulong.
        /// </summary>
        public override void read( out ulong value )
        {
            if (8 == HdwDataStreamAddress.ByteSize)
            {
                ulong[] buffer = new ulong[1];
                HdwDataStreamAddress.read( 1, buffer, false );
                value = buffer[0];
            }
            else if (8 > HdwDataStreamAddress.ByteSize)
            {
                ResizeRead( out value );
            }
            else
            {
                throw new System.Exception( "ResizeDataStreamAddressHandle::read(UInt64&), Inadequate return data allocation" );
            }
        }

        /// <summary>
        /// Array reads compare the caller's total bytes, count times element size, with ByteSize.
        /// Equal reads directly, a larger total goes through ResizeRead, and a smaller one throws.
        /// With ByteSize 6 and read(2, uint[]), 8 &gt; 6, so six bytes are read and copied into the
        /// two uints.
        /// </summary>
        public override void read( int count, byte[] buffer, uint startPos )
        {
            if (count == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.read( count, buffer, false );
            }
            else if (count > HdwDataStreamAddress.ByteSize)
            {
                ResizeRead( count, buffer );
            }
            else
            {
                throw new System.Exception( "ResizeDataStreamAddressHandle::read(uint, byte*), Inadequate return data allocation" );
            }
        }

        public override void read( int count, ushort[] buffer, uint startPos )
        {
            if (count * 2 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.read( count, buffer, false );
            }
            else if (count * 2 > HdwDataStreamAddress.ByteSize)
            {
                ResizeRead( count, buffer );
            }
            else
            {
                throw new System.Exception( "ResizeDataStreamAddressHandle::read(uint, UInt16*), Inadequate return data allocation" );
            }
        }

        public override void read( int count, uint[] buffer, uint startPos )
        {
            if (count * 4 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.read( count, buffer, false );
            }
            else if (count * 4 > HdwDataStreamAddress.ByteSize)
            {
                ResizeRead( count, buffer );
            }
            else
            {
                throw new System.Exception( "ResizeDataStreamAddressHandle::read(uint, UInt32*), Inadequate return data allocation" );
            }
        }

        public override void read( int count, ulong[] buffer, uint startPos )
        {
            if (count * 8 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.read( count, buffer, false );
            }
            else if (count * 8 > HdwDataStreamAddress.ByteSize)
            {
                ResizeRead( count, buffer );
            }
            else
            {
                throw new System.Exception( "ResizeDataStreamAddressHandle::read(uint, UInt64*), Inadequate return data allocation" );
            }
        }

        #endregion

        #region Write Functions

        /// <summary>
        /// Writes have no error branch: any ByteSize other than 1 goes to ResizeWrite, which sends
        /// exactly ByteSize bytes whether that is more or fewer than the one supplied.
        /// </summary>
        public override void write( byte value, bool bForceWrite = false )
        {
            if (1 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.write( 1, new byte[] { value } );
            }
            else
            {
                ResizeWrite( value );
            }
        }

        public override void write( ushort value, bool bForceWrite = false )
        {
            if (2 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.write( 1, new ushort[] { value } );
            }
            else
            {
                ResizeWrite( value );
            }
        }

        public override void write( uint value, bool bForceWrite = false )
        {
            if (4 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.write( 1, new uint[] { value } );
            }
            else
            {
                ResizeWrite( value );
            }
        }

        public override void write( ulong value, bool bForceWrite = false )
        {
            if (8 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.write( 1, new ulong[] { value } );
            }
            else
            {
                ResizeWrite( value );
            }
        }

        /// <summary>
        /// Same rule for arrays: with ByteSize 3, write(2, ushort[]) supplies 4 bytes, so
        /// ResizeWrite builds a 3-byte buffer from them and writes only that.
        /// </summary>
        public override void write( int count, byte[] valueArray, uint startPos )
        {
            if (count == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.write( count, valueArray );
            }
            else
            {
                ResizeWrite( count, valueArray );
            }
        }

        public override void write( int count, ushort[] valueArray, uint startPos )
        {
            if (count * 2 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.write( count, valueArray );
            }
            else
            {
                ResizeWrite( count, valueArray );
            }
        }

        public override void write( int count, uint[] valueArray, uint startPos )
        {
            if (count * 4 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.write( count, valueArray );
            }
            else
            {
                ResizeWrite( count, valueArray );
            }
        }

        public override void write( int count, ulong[] valueArray, uint startPos )
        {
            if (count * 8 == HdwDataStreamAddress.ByteSize)
            {
                HdwDataStreamAddress.write( count, valueArray );
            }
            else
            {
                ResizeWrite( count, valueArray );
            }
        }

        #endregion

        #region Real number Read Functions

        /// <summary>
        /// All floating-point overloads throw NotImplementedException.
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
            // The ulong value is forwarded to echoWrite unchanged and its result returned.
            return this.HdwDataStreamAddress.echoWrite(value, pause, stream);
        }

        public override int AdrsInfo(ulong value, int pause, out UInt32 width)
        {
            return this.HdwDataStreamAddress.echoInfo(value, pause, out width);
        }

        #endregion

        #region Internal Helpers
        
        /// <summary>
        /// Wraps a scalar in a one-element array so scalar and array writes share one resize path.
        /// </summary>
        private void ResizeWrite<DataType>( DataType srcData )
        {
            DataType[] srcArray = new DataType[1];
            srcArray[0] = srcData;

            ResizeWrite<DataType>( 1, srcArray );
        }

        /// <summary>
        /// Allocates a zero-filled buffer of exactly ByteSize bytes and lets CopyContinuousData
        /// fill it from srcCount source elements. The buffer is then written as array_size byte
        /// elements, so the stream always receives its full length whatever the caller's total.
        /// </summary>
        private void ResizeWrite<DataType>( int srcCount, DataType[] srcData )
        {
            byte[] buffer;
            int array_size = HdwDataStreamAddress.ByteSize;
            buffer = new byte[array_size];

            AddressHandle.CopyContinuousData<DataType, byte>( srcCount, srcData, array_size, buffer );

            HdwDataStreamAddress.write( array_size, buffer );
        }

        /// <summary>
        /// Scalar counterpart of the array ResizeRead: the result lands in a newly allocated
        /// one-element array whose element is returned.
        /// </summary>
        private void ResizeRead<DataType>( out DataType rtrnData )
        {
            DataType[] rtrnArray = new DataType[1];

            ResizeRead<DataType>( 1, rtrnArray );

            rtrnData = rtrnArray[0];
        }

        /// <summary>
        /// The order matters. The caller's current contents are first copied into the ByteSize-byte
        /// buffer, the stream read is done into that buffer, and only the final CopyContinuousData
        /// moves the bytes back into rtrnCount caller elements. For the scalar overloads the caller
        /// array is newly allocated, so those starting contents are zero.
        /// </summary>
        private void ResizeRead<DataType>( int rtrnCount, DataType[] rtrnData )
        {
            byte[] readBuffer;
            int array_size = HdwDataStreamAddress.ByteSize;
            readBuffer = new byte[array_size];

            AddressHandle.CopyContinuousData<DataType, byte>( rtrnCount, rtrnData, array_size, readBuffer );

            HdwDataStreamAddress.read( array_size, readBuffer, false );

            AddressHandle.CopyContinuousData<byte, DataType>( array_size, readBuffer, rtrnCount, rtrnData );
        }

        #endregion

        #region AddressHandle overrides

        /// <summary>
        /// Resizing happens in the copy helpers rather than by masking, so no mask or shift is
        /// reported.
        /// </summary>
        public override void GetShiftAndMask( out ulong ulMask, out uint uShift )
        {
            ulMask = 0;
            uShift = 0;
        }

        #endregion
    }
}
