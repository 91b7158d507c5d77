/*
 * Sends an array of same-sized elements to a serial-bus device in a single non-blocking buffer
 * write. Single-value writes wrap the value in a one-element array and go through the array
 * overloads. Those overloads check that the element type matches ElementSize, then fill a buffer
 * of count+2 entries, each data entry carrying a command built from ElementBits and the data
 * order. Reads are not supported: the array reads only assert, so the single-value reads return
 * the zero left in their one-element buffer.
 */
using System;
using System.Diagnostics;
using HwMgr.Devices;

namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Size is ElementSize times NumElements, and assigning to it has no effect. Access defaults to
    /// write-only.
    /// </summary>
    [XmlType( "Sb2DownloadArray" )]
    public class Sb2DownloadArrayAddress : JumboSerialAddress
    {
        #region Class data
        /// <summary>
        /// Bit count placed in the high byte of each data command. It is set from the elementBits
        /// XML property, and nothing here checks it against ElementSize.
        /// </summary>
        private int m_ElementBits;
        #endregion // Class data

        #region Constructor
        public Sb2DownloadArrayAddress( HardwareDevice hdwIn, System.Threading.EventWaitHandle abortHandle ) : base( hdwIn, abortHandle, false ) { }
        #endregion // Constructor

        #region Properties
        // Definitions of Address class virtuals
        public override UInt32 Size { get { return (UInt32)(ElementSize * NumElements); } set { } }
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }
        #endregion // Properties

        #region Xml Interface Props - Public
        // xml properties
        [XmlProperty( "elementBits" )]
        public int ElementBits { get { return m_ElementBits; } set { m_ElementBits = value; } }
        #endregion // Xml properties

        #region Access functions
        // Host functions for downloadArray address
        protected override void vread( out byte rtrn )
        {
            // The array overload leaves buf untouched, so rtrn is 0.
            byte[] buf = new byte[1];
            vread( 1, buf, 0 );
            rtrn = buf[0];
        }

        protected override void vread( out UInt16 rtrn )
        {
            UInt16[] buf = new UInt16[1];
            vread( 1, buf, 0 );
            rtrn = buf[0];
        }

        protected override void vread( out UInt32 rtrn )
        {
            UInt32[] buf = new UInt32[1];
            vread( 1, buf, 0 );
            rtrn = buf[0];
        }

        protected override void vread( out UInt64 rtrn )
        {
            UInt64[] buf = new UInt64[1];
            vread( 1, buf, 0 );
            rtrn = buf[0];
        }

        protected override void vwrite( byte value, UInt32 bitEnable = 0 )
        {
            // bitEnable is ignored. The value becomes a one-element array at position 0, which the
            // array overload requires.
            vwrite( 1, new byte[1] { value }, 0 );
        }

        protected override void vwrite( UInt16 value, UInt32 bitEnable = 0 )
        {
            vwrite( 1, new UInt16[1] { value }, 0 );
        }

        protected override void vwrite( UInt32 value, UInt32 bitEnable = 0 )
        {
            vwrite( 1, new UInt32[1] { value }, 0 );
        }

        protected override void vwrite( UInt64 value, UInt32 bitEnable = 0 )
        {
            vwrite( 1, new UInt64[1] { value }, 0 );
        }
        #endregion // Access Functions

        #region Array access functions
        protected override void vread( int count, byte[] valueArray, int startPos = 0 )
        {
            // Array reads are not implemented. A debug build stops on the assert; otherwise the
            // call returns without writing to valueArray.
            Debug.Assert( false );

        }

        protected override void vread( int count, UInt16[] valueArray, int startPos = 0 )
        {
            System.Diagnostics.Debug.Assert( false );

        }

        protected override void vread( int count, UInt32[] valueArray, int startPos = 0 )
        {
            System.Diagnostics.Debug.Assert( false );
        }

        protected override void vread( int count, UInt64[] valueArray, int startPos = 0 )
        {
            System.Diagnostics.Debug.Assert( false );

        }

        protected override void vwrite( int count, byte[] valueArray, int startPos = 0 )
        {
            // startPos is only asserted to be 0; the loop below always starts at valueArray[0].
            Debug.Assert( 0 == startPos );

            // ElementSize must equal the element type's size in bytes, which is 1 here and 2, 4
            // and 8 in the other overloads; otherwise the write throws.
            if( ElementSize != 1 )
            {
                throw new System.Exception( "Sb2DownloadArrayAddress::vwrite(count,byte[]) size mismatch" );
            }

            Debug.Assert( count > 0 );
            // Where the assert is not compiled in, a count of zero or less sends nothing.
            if( count > 0 )
            {
                const int DOWNLOADSIZE = 2;
                // Two entries come before the data, plus one per element; for example, count 3
                // gives 5 entries.
                int sizeBytes = DOWNLOADSIZE + count;

                using( SpieDataBuffer<WordPack> spieBuffer = new SpieDataBuffer<WordPack>( sizeBytes ) )
                {
                    SetupHeader( spieBuffer, sizeBytes );
                    SetupAddressAndDirection( spieBuffer, 0, false, false );

                    // index starts at 1 and is incremented before use, so data fills slots 2
                    // through count+1, the last slot of the buffer. For count 3 those are slots 2,
                    // 3 and 4.
                    int index = 1;
                    // For example, ElementBits 12 gives 12<<8|27 = 0x0C1B, or 0x0C3B when
                    // LsbFirst. Every element uses the same command.
                    UInt16 cmdVal = (UInt16)((m_ElementBits << 8) | 27);
                    if( DataOrder.LsbFirst == Order )
                    {
                        cmdVal |= 0x0020;
                    }

                    // build download array data array
                    for( int i = 0; i < count; i++ )
                    {
                        ++index;
                        spieBuffer.data[index].cmdVal = cmdVal;
                        spieBuffer.data[index].dataVal = valueArray[i];
                    }

                    try
                    {
                        // Written with WriteNoWait and no SetupBlockingIo call. An exception is
                        // time-stamped and logged, not rethrown.
                        BufferMgr.WriteNoWait( spieBuffer, spieBuffer.Size );
                    }
                    catch( Exception inner )
                    {
                        SerialAddressBufferMgr.TimeStampRuntimeError( "Sb2DownloadArrayAddress::vwrite(u8), " + inner.Message );
                    }
                }
            }
        }

        /// <summary>
        /// Same as the byte overload, but for ElementSize 2 with WordPack entries.
        /// </summary>
        protected override void vwrite( int count, UInt16[] valueArray, int startPos = 0 )
        {
            Debug.Assert( 0 == startPos );

            if( ElementSize != 2 )
            {
                throw new System.Exception( "Sb2DownloadArrayAddress::vwrite(count,UInt16*) size mismatch" );
            }

            Debug.Assert( count > 0 );
            if( count > 0 )
            {
                const int DOWNLOADSIZE = 2;
                int sizeBytes = DOWNLOADSIZE + count;   // can't hurt...

                using( SpieDataBuffer<WordPack> spieBuffer = new SpieDataBuffer<WordPack>( sizeBytes ) )
                {
                    SetupHeader( spieBuffer, sizeBytes );
                    SetupAddressAndDirection( spieBuffer, 0, false, false );

                    int index = 1;
                    UInt16 cmdVal = (UInt16)((m_ElementBits << 8) | 27);
                    if( DataOrder.LsbFirst == Order )
                    {
                        cmdVal |= 0x0020;
                    }

                    // build download array data array
                    for( int i = 0; i < count; i++ )
                    {
                        ++index;
                        spieBuffer.data[index].cmdVal = cmdVal;
                        spieBuffer.data[index].dataVal = valueArray[i];
                    }

                    try
                    {
                        BufferMgr.WriteNoWait( spieBuffer, spieBuffer.Size );
                    }
                    catch( Exception inner )
                    {
                        SerialAddressBufferMgr.TimeStampRuntimeError( "Sb2DownloadArrayAddress::vwrite(u16), " + inner.Message );
                    }
                }
            }
        }

        /// <summary>
        /// Same steps with ElementSize 4 and LongPack entries; the command is still built as a
        /// UInt16.
        /// </summary>
        protected override void vwrite( int count, UInt32[] valueArray, int startPos = 0 )
        {
            Debug.Assert( 0 == startPos );

            if( ElementSize != 4 )
            {
                throw new System.Exception( "Sb2DownloadArrayAddress::vwrite(count,UInt32*) size mismatch" );
            }

            Debug.Assert( count > 0 );
            if( count > 0 )
            {
                const int DOWNLOADSIZE = 2;
                int sizeBytes = DOWNLOADSIZE + count;   // can't hurt...

                using( SpieDataBuffer<LongPack> spieBuffer = new SpieDataBuffer<LongPack>( sizeBytes ) )
                {
                    SetupHeader( spieBuffer, sizeBytes );
                    SetupAddressAndDirection( spieBuffer, 0, false, false );

                    int index = 1;
                    UInt16 cmdVal = (UInt16)((m_ElementBits << 8) | 27);
                    if( DataOrder.LsbFirst == Order )
                    {
                        cmdVal |= 0x0020;
                    }

                    // build download array data array
                    for( int i = 0; i < count; i++ )
                    {
                        ++index;
                        spieBuffer.data[index].cmdVal = cmdVal;
                        spieBuffer.data[index].dataVal = valueArray[i];
                    }

                    try
                    {
                        BufferMgr.WriteNoWait( spieBuffer, spieBuffer.Size );
                    }
                    catch( Exception inner )
                    {
                        SerialAddressBufferMgr.TimeStampRuntimeError( "Sb2DownloadArrayAddress::vwrite(u32), " + inner.Message );
                    }
                }
            }
        }

        /// <summary>
        /// Same steps with ElementSize 8 and LongLongPack entries.
        /// </summary>
        protected override void vwrite( int count, UInt64[] valueArray, int startPos = 0 )
        {
            Debug.Assert( 0 == startPos );

            if( ElementSize != 8 )
            {
                throw new System.Exception( "Sb2DownloadArrayAddress::vwrite(count,UInt64*) size mismatch" );
            }

            Debug.Assert( count > 0 );
            if( count > 0 )
            {
                const int DOWNLOADSIZE = 2;
                int sizeBytes = DOWNLOADSIZE + count;   // can't hurt...

                using( SpieDataBuffer<LongLongPack> spieBuffer = new SpieDataBuffer<LongLongPack>( sizeBytes ) )
                {
                    SetupHeader( spieBuffer, sizeBytes );
                    SetupAddressAndDirection( spieBuffer, 0, false, false );

                    int index = 1;
                    UInt16 cmdVal = (UInt16)((m_ElementBits << 8) | 27);
                    if( DataOrder.LsbFirst == Order )
                    {
                        cmdVal |= 0x0020;
                    }

                    // build download array data array
                    for( int i = 0; i < count; i++ )
                    {
                        ++index;
                        spieBuffer.data[index].cmdVal = cmdVal;
                        spieBuffer.data[index].dataVal = valueArray[i];
                    }

                    try
                    {
                        BufferMgr.WriteNoWait( spieBuffer, spieBuffer.Size );
                    }
                    catch( Exception inner )
                    {
                        SerialAddressBufferMgr.TimeStampRuntimeError( "Sb2DownloadArrayAddress::vwrite(u64), " + inner.Message );
                    }
                }
            }
        }
        #endregion // Array access functions
    }
}
