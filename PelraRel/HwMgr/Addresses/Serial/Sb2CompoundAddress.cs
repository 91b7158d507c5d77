/*
 * Drives a serial-bus address whose every transfer is wrapped in four configured latch groups:
 * setup, access, strobe and cleanup. Init sets the pause count and resets the entry count and
 * width. The first access call after Init runs DelayInit, which looks up each latch by name,
 * stores its value in a parallel list, and totals the entry count and the widest group width. Each
 * read or write builds one command list in a fixed order: bus selection, setup and access latches,
 * a control entry, the data entry, an optional pause, then strobe and cleanup latches. The widest
 * group width chooses the pack size, so narrow values are promoted to 32- or 64-bit packs before
 * the list is copied into a buffer and sent blocking.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using HwMgr.Devices;
using HwMgr.Latches;

namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// Access defaults to write-only. The four latch lists and Delay come from XML properties.
    /// Delay must be set before Init, and the lists must be set before the first access call.
    /// </summary>
    public abstract class Sb2CompoundAddress : Sb2Address
    {
        #region Class data
        /// <summary>
        /// Each value list runs parallel to the latch list of the same group: entry i here is the
        /// value deferSet writes to latch i of that group. DelayInit adds to these lists.
        /// </summary>
        List<ulong> m_SetupValues = new List<ulong>();
        List<ulong> m_AccessValues = new List<ulong>();
        List<ulong> m_StrobeValues = new List<ulong>();
        List<ulong> m_CleanupValues = new List<ulong>();

        /// <summary>
        /// Set to true by Init and cleared by DelayInit. Every vwrite, vread, vecho and vinfo
        /// override checks it before doing anything else.
        /// </summary>
        private bool m_DelayInitNeeded;
        /// <summary>
        /// Pause length derived from Delay and the device speed. When it is zero, no pause entry is
        /// sent and the width is not raised to 16.
        /// </summary>
        private UInt16 m_PauseCount;
        /// <summary>
        /// Expected entries per transfer: the 2 set by Init, plus each group's count from
        /// GetLatchInfo, plus 1 when pausing. It is used only to size list capacity.
        /// </summary>
        private int m_XmitCount;
        /// <summary>
        /// Width in bits of the widest latch group, or at least 16 when pausing. The single-value
        /// vwrite and vread overloads compare it with 16 and 32 to choose the pack type.
        /// </summary>
        private UInt32 m_XmitWidth;

        /// <summary>
        /// Built by DelayInit. They stay null until then, so no transfer helper can run before the
        /// first access call has bound them.
        /// </summary>
        private List<ControlLatch> m_SetupLatches;
        private List<ControlLatch> m_AccessLatches;
        private List<ControlLatch> m_StrobeLatches;
        private List<ControlLatch> m_CleanupLatches;
        #endregion // Class data

        #region Constructor
        public Sb2CompoundAddress( HardwareDevice hdwIn, System.Threading.EventWaitHandle abortHandle ) : base( hdwIn, abortHandle ) { }
        #endregion // Constructor

        #region Properties
        // Properties that are not directly XML initialized but are needed for Sb2CompoundAddress
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }
        #endregion // Properties

        #region Xml Interface Props - Public
        /// <summary>
        /// Each list maps a latch name, without the device's extension string, to the value written
        /// to it. DelayInit reads List on all four, so each one must be set.
        /// </summary>
        [XmlProperty("setuplist")]
        public InternalLatchList SetupList { get; set; }
        [XmlProperty("accesslist")]
        public InternalLatchList AccesssList { get; set; }
        [XmlProperty("strobelist")]
        public InternalLatchList StrobeList { get; set; }
        [XmlProperty("cleanuplist")]
        public InternalLatchList CleanupList { get; set; }

        /// <summary>
        /// Passed with DevSpeed to SerialAddress.SBusDelayCount in Init, and the result is cast to
        /// UInt16.
        /// </summary>
        [XmlProperty("delay")]
        public int Delay { get; set; }
        #endregion // Xml Interface Props

        #region Init , DelayInit
        // Setup a number of class values that don't change given the address data value
        public override void Init()
        {
            base.Init();
            m_PauseCount = (UInt16)SerialAddress.SBusDelayCount( Delay, DevSpeed );
            m_XmitCount = 2; // header and bus selection
            m_XmitWidth = 0;
            // Latch binding is left to the first access call. Calling Init again resets the count
            // to 2 and the width to 0 and arms DelayInit once more.
            m_DelayInitNeeded = true;
        }

        /// <summary>
        /// DelayInit is deferred until the first transaction is called as
        /// we want to give the hardware latches and addresses a chance to
        /// finish the intialization process before binding to the parent
        /// elements.
        /// </summary>
        public void DelayInit()
        {
            // Cleared at the start. The count and width computed below build on the values Init
            // left, 2 and 0.
            m_DelayInitNeeded = false;

            m_SetupLatches = new List<ControlLatch>();
            foreach( var nameValuePair in SetupList.List )
            {
                // The full latch name is the list key plus the device's extension string. The
                // as-cast stores null for any latch that is not a ControlLatch. Latch i is paired
                // with the value added on the next line.
                m_SetupLatches.Add( HardwareManager.Instance.GetLatch( nameValuePair.Key + m_SerialDevice.ExtensionString ) as ControlLatch );
                m_SetupValues.Add( nameValuePair.Value );
            }

            m_AccessLatches = new List<ControlLatch>();
            foreach( var nameValuePair in AccesssList.List )
            {
                m_AccessLatches.Add( HardwareManager.Instance.GetLatch( nameValuePair.Key + m_SerialDevice.ExtensionString ) as ControlLatch );
                m_AccessValues.Add( nameValuePair.Value );
            }

            m_StrobeLatches = new List<ControlLatch>();
            foreach( var nameValuePair in StrobeList.List )
            {
                m_StrobeLatches.Add( HardwareManager.Instance.GetLatch( nameValuePair.Key + m_SerialDevice.ExtensionString ) as ControlLatch );
                m_StrobeValues.Add( nameValuePair.Value );
            }

            m_CleanupLatches = new List<ControlLatch>();
            foreach( var nameValuePair in CleanupList.List )
            {
                m_CleanupLatches.Add( HardwareManager.Instance.GetLatch( nameValuePair.Key + m_SerialDevice.ExtensionString ) as ControlLatch );
                m_CleanupValues.Add( nameValuePair.Value );
            }

            // Each call reports its group's width, and m_XmitWidth keeps the widest of the four.
            UInt32 groupWidth;
            // For example, suppose the four calls report 2, 1, 1 and 1 entries with widths 8, 12,
            // 8 and 8. The count becomes 2+2+1+1+1 = 7 and the width becomes 12.
            m_XmitCount += GetLatchInfo( m_SetupLatches.ToArray(), m_SetupValues.ToArray(), m_PauseCount, out groupWidth );
            m_XmitWidth = Math.Max( m_XmitWidth, groupWidth );
            m_XmitCount += GetLatchInfo( m_AccessLatches.ToArray(), m_AccessValues.ToArray(), m_PauseCount, out groupWidth );
            m_XmitWidth = Math.Max( m_XmitWidth, groupWidth );
            m_XmitCount += GetLatchInfo( m_StrobeLatches.ToArray(), m_StrobeValues.ToArray(), m_PauseCount, out groupWidth );
            m_XmitWidth = Math.Max( m_XmitWidth, groupWidth );
            m_XmitCount += GetLatchInfo( m_CleanupLatches.ToArray(), m_CleanupValues.ToArray(), m_PauseCount, out groupWidth );
            m_XmitWidth = Math.Max( m_XmitWidth, groupWidth );

            //If we will be pausing, add pause count and make sure xmiit width is at least 16 bits
            if( m_PauseCount != 0 )
            {
                // The pause entry takes one extra slot in every transfer.
                m_XmitCount++;
                // The pause entry puts the 16-bit m_PauseCount in its data field, so the width is
                // raised to 16 when it is smaller.
                if( 16 > m_XmitWidth )
                {
                    m_XmitWidth = 16;
                }
            }
        }
        #endregion // Init, DelayInit

        #region Access functions
        // Template host functions used to marshal reading/writing different width values over the
        // uniform path through the hardware.
        protected override void vwrite( byte value, UInt32 bitEnable = 0 )
        {
            // Latches are bound before m_XmitWidth is read, because the width is 0 until DelayInit
            // has run.
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            // If any group is wider than 16 bits, the byte is widened and sent through the UInt32
            // overload, which can widen it again to 64. For example, width 24 gives a LongPack and
            // a data command of 32<<8|27 = 0x201B.
            if( m_XmitWidth > 16 )
            {
                vwrite( (UInt32)value, 0 );
                return;
            }

            // index is never read. Its type only fixes DataType as UInt16 for the generic call.
            UInt16 index = 0;
            WordPack pkg = new WordPack() { cmdVal = 0, dataVal = 0 };
            vwriteValue( value, pkg, index );
        }

        protected override void vwrite( UInt16 value, UInt32 bitEnable = 0 )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            // Same promotion as the byte overload: wider groups send the value as a UInt32.
            if( m_XmitWidth > 16 )
            {
                vwrite( (UInt32)value, 0 );
                return;
            }

            UInt16 index = 0;
            WordPack pkg = new WordPack() { cmdVal = 0, dataVal = 0 };
            vwriteValue( value, pkg, index );
        }

        protected override void vwrite( UInt32 value, UInt32 bitEnable = 0 )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }
            // Beyond 32 bits only the 64-bit overload can carry the groups, so the value is
            // widened once more. The UInt64 overload makes no further check.
            if( m_XmitWidth > 32 )
            {
                vwrite( (UInt64)value, 0 );
                return;
            }

            // index only fixes DataType as UInt32 for the generic call.
            UInt32 index = 0;
            LongPack pkg = new LongPack() { cmdVal = 0, dataVal = 0 };
            vwriteValue( value, pkg, index );
        }

        protected override void vwrite( UInt64 value, UInt32 bitEnable = 0 )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            UInt64 index = 0;
            LongLongPack pkg = new LongLongPack() { cmdVal = 0, dataVal = 0 };
            vwriteValue( value, pkg, index );
        }

        protected override void vread( out byte rtrn )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }
            // Reads promote the same way writes do, and the wider result is truncated back to a
            // byte.
            if( m_XmitWidth > 16 )
            {
                UInt32 rtrn32;
                vread( out rtrn32 );
                rtrn = (byte)rtrn32;
                return;
            }

            WordPack pkg = new WordPack() { cmdVal = 0, dataVal = 0 };
            // DataType UInt16 sets the size of each response word that ReadWait fills.
            vreadValue<byte, WordPack, UInt16>( out rtrn, pkg );
        }

        protected override void vread( out UInt16 rtrn )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }
            if( m_XmitWidth > 16 )
            {
                UInt32 rtrn32;
                vread( out rtrn32 );
                rtrn = (UInt16)rtrn32;
                return;
            }

            WordPack pkg = new WordPack() { cmdVal = 0, dataVal = 0 };
            vreadValue<UInt16, WordPack, UInt16>( out rtrn, pkg );
        }

        protected override void vread( out UInt32 rtrn )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }
            // Above 32 bits the read goes through the 64-bit overload, and only the low 32 bits
            // are returned.
            if( m_XmitWidth > 32 )
            {
                UInt64 rtrn64;
                vread( out rtrn64 );
                rtrn = (UInt32)rtrn64;
                return;
            }

            LongPack pkg = new LongPack() { cmdVal = 0, dataVal = 0 };
            vreadValue<UInt32, LongPack, UInt32>( out rtrn, pkg );
        }

        protected override void vread( out UInt64 rtrn )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }
            LongLongPack pkg = new LongLongPack() { cmdVal = 0, dataVal = 0 };
            vreadValue<UInt64, LongLongPack, UInt64>( out rtrn, pkg );
        }

        /// <summary>
        /// Adds this address's packets for one value to a caller's stream without sending them. It
        /// returns the entry count from vechoValue.
        /// </summary>
        protected override int vecho( byte value, int pause, List<DataPacket> stream )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            return vechoValue( value, pause, stream );
        }

        protected override int vecho( UInt16 value, int pause, List<DataPacket> stream )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            return vechoValue( value, pause, stream );
        }

        protected override int vecho( UInt32 value, int pause, List<DataPacket> stream )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            return vechoValue( value, pause, stream );
        }

        protected override int vecho( UInt64 value, int pause, List<DataPacket> stream )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            return vechoValue( value, pause, stream );
        }

        /// <summary>
        /// Returns the entry count for a value and sets width through vinfoValue; see that method
        /// for which width is reported.
        /// </summary>
        protected override int vinfo( byte value, int pause, out UInt32 width )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            return vinfoValue( value, pause, out width );
        }

        protected override int vinfo( UInt16 value, int pause, out UInt32 width )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            return vinfoValue( value, pause, out width );
        }
        protected override int vinfo( UInt32 value, int pause, out UInt32 width )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            return vinfoValue( value, pause, out width );
        }

        protected override int vinfo( UInt64 value, int pause, out UInt32 width )
        {
            if( m_DelayInitNeeded )
            {
                DelayInit();
            }

            return vinfoValue( value, pause, out width );
        }
        #endregion // Access functions

        #region Access function helpers

        /// <summary>
        /// Builds and sends one complete write. Each latch group is staged into stream by deferSet
        /// and passed to writeList by MoveStream, so list order is transmit order. DataType is used
        /// only as a type argument for MoveStream.
        /// </summary>
        private void vwriteValue<Type, PackType, DataType>( Type value, PackType pkg, DataType typeVar )
            where PackType : struct, IPackInterface
            where DataType : struct
        {
            const int extraLength = 1;
            // This only sets capacity; the lists still grow if the latches produce more entries
            // than m_XmitCount predicts.
            int writeLength = m_XmitCount + extraLength;

            // buffers used to store list for setup, strobe & cleanup latches
            List<PackType> writeList = new List<PackType>();
            writeList.Capacity = writeLength;
            List<DataPacket> stream = new List<DataPacket>();
            stream.Capacity = writeLength;

            //Setup and then cleanup bus selection
            pkg.cmdVal = 0x080E;
            // The device address, cast to ushort, goes in the first entry of every transfer.
            pkg.dataVal = (ushort)m_SerialDevice.DeviceAddress;
            writeList.Add( pkg );

            // issue setup strobe & cleanup latches
            for( int i = 0; i < m_SetupValues.Count; i++ )
            {
                // MoveStream is called after each latch, so each latch's entries reach writeList
                // in latch order.
                m_SetupLatches[i].deferSet( m_SetupValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, writeList );
            }

            // issue access strobe latches
            for( int i = 0; i < m_AccessValues.Count; i++ )
            {
                m_AccessLatches[i].deferSet( m_AccessValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, writeList );
            }

            //Setup request
            pkg.cmdVal = 0x080D;  //Setup write
            pkg.dataVal = Control; //Control bits
            writeList.Add( pkg );

            // The command holds the value's bit size in the high byte and 27 in the low bits. A
            // UInt16 gives 16<<8|27 = 0x101B, and LsbFirst sets 0x0020, giving 0x103B.
            pkg.cmdVal = (UInt16)((Marshal.SizeOf( typeof( Type ) ) * 8) << 8 | 27);
            if( DataOrder.LsbFirst == Order )
            {
                pkg.cmdVal |= 0x0020;
            }
            // The value is widened to UInt64 for the data field whatever the pack type.
            pkg.dataVal = SafeIntegerTypeConverter.ConvertTo<UInt64>( value );
            writeList.Add( pkg );

            // issue pause count
            if( m_PauseCount != 0 )
            {
                // The pause entry follows the data entry, so the strobe latches come after the
                // delay.
                pkg.cmdVal = 0x104f;
                pkg.dataVal = m_PauseCount;
                writeList.Add( pkg );
            }

            // issue strobe latches
            for( int i = 0; i < m_StrobeValues.Count; i++ )
            {
                m_StrobeLatches[i].deferSet( m_StrobeValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, writeList );
            }

            // issue cleanup latches
            for( int i = 0; i < m_CleanupValues.Count; i++ )
            {
                m_CleanupLatches[i].deferSet( m_CleanupValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, writeList );
            }

            // If the last entry carries the pause command, as when no strobe or cleanup entries
            // follow it, that entry is dropped so the transfer does not end on a pause.
            pkg = writeList[writeList.Count - 1];
            if( pkg.cmdVal == 0x104f )
                writeList.RemoveAt( writeList.Count - 1 );

            // The buffer is sized from the final list, and SetupHeader is given that same count.
            using( var spieBuffer = new SpieDataBuffer<PackType>( writeList.Count ) )
            {
                SetupHeader( spieBuffer, writeList.Count );

                for( int i = 0; i < writeList.Count; i++ )
                {
                    spieBuffer.data[i].cmdVal = writeList[i].cmdVal;
                    spieBuffer.data[i].dataVal = writeList[i].dataVal;
                }
                SetupBlockingIo();
                try
                {
                    BufferMgr.WriteWait( spieBuffer, spieBuffer.Size, BufferIoCtrl, -1 );
                }
                catch( Exception inner )
                {
                    // Failures are time-stamped and logged but not rethrown, so the caller sees
                    // the write return normally.
                    SerialAddressBufferMgr.TimeStampRuntimeError( "Sb2CompoundAddress::vwriteValue(), " + inner.Message );
                }
            }
        }

        /// <summary>
        /// Puts count values into one buffer. Setup latches are sent once, then for each value its
        /// access latches, its vecho packets and its strobe latches, then cleanup latches once. The
        /// bus selection entry still leads, but no control, data-command or pause entry is added
        /// directly here.
        /// </summary>
        private void vwriteArray<Type, PackType, DataType>( int count, Type[] valueArray, PackType pkg )
            where Type : struct
            where PackType : struct, IPackInterface
            where DataType : struct
        {
            const int extraLength = 1;
            // Capacity is estimated as count times the per-transfer entry count plus one, e.g. 3
            // values with m_XmitCount 7 gives 22.
            int writeLength = (count * m_XmitCount) + extraLength;

            // buffers used to store list for setup, strobe & cleanup latches
            List<PackType> writeList = new List<PackType>();
            writeList.Capacity = writeLength;
            List<DataPacket> stream = new List<DataPacket>();
            stream.Capacity = writeLength;

            //Setup and then cleanup bus selection
            pkg.cmdVal = 0x080E;
            pkg.dataVal = (ushort)m_SerialDevice.DeviceAddress;
            writeList.Add( pkg );

            // issue setup strobe & cleanup latches
            //    setup latches
            for( int i = 0; i < m_SetupValues.Count; i++ )
            {
                m_SetupLatches[i].deferSet( m_SetupValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, writeList );
            }

            for( int i = 0; i < count; i++ )
            {
                // issue access strobe latches
                for( int k = 0; k < m_AccessValues.Count; k++ )
                {
                    m_AccessLatches[k].deferSet( m_AccessValues[k], m_PauseCount, stream );
                    MoveStream<PackType, DataType>( stream, writeList );
                }

                // The count vecho returns is not used; MoveStream passes on whatever vecho added
                // to stream.
                vecho( valueArray[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, writeList );

                // issue strobe latches
                for( int j = 0; j < m_StrobeValues.Count; j++ )
                {
                    m_StrobeLatches[j].deferSet( m_StrobeValues[j], m_PauseCount, stream );
                    MoveStream<PackType, DataType>( stream, writeList );
                }
            }

            // issue cleanup latches
            for( int i = 0; i < m_CleanupValues.Count; i++ )
            {
                m_CleanupLatches[i].deferSet( m_CleanupValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, writeList );
            }

            pkg = writeList[writeList.Count - 1];
            if( pkg.cmdVal == 0x104f )
                writeList.RemoveAt( writeList.Count - 1 );

            using( var spieBuffer = new SpieDataBuffer<PackType>( writeList.Count ) )
            {
                SetupHeader( spieBuffer, writeList.Count );

                for( int i = 0; i < writeList.Count; i++ )
                {
                    spieBuffer.data[i].cmdVal = writeList[i].cmdVal;
                    spieBuffer.data[i].dataVal = writeList[i].dataVal;
                }
                SetupBlockingIo();
                try
                {
                    BufferMgr.WriteWait( spieBuffer, spieBuffer.Size, BufferIoCtrl, -1 );
                }
                catch( Exception inner )
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError( "Sb2CompoundAddress::vwriteArray(), " + inner.Message );
                }
            }
        }

        /// <summary>
        /// Uses the same command order as vwriteValue but sends with ReadWait, which fills one
        /// DataType word per command entry. The word that answers the data entry is returned.
        /// </summary>
        private void vreadValue<Type, PackType, DataType>( out Type value, PackType pkg )
            where Type : struct
            where PackType : struct, IPackInterface
            where DataType : struct
        {
            value = new Type();

            const int extraLength = 1;
            int readLength = m_XmitCount + extraLength;

            int offset;
            DataType[] dataArray;

            // buffers used to store list for setup, strobe & cleanup latches
            List<PackType> readList = new List<PackType>();
            readList.Capacity = readLength;
            List<DataPacket> stream = new List<DataPacket>();
            stream.Capacity = readLength;

            // Setup bus selection
            pkg.cmdVal = 0x080E;
            pkg.dataVal = (ushort)m_SerialDevice.DeviceAddress;
            readList.Add( pkg );

            // issue setup strobe latches
            for( int i = 0; i < m_SetupValues.Count; i++ )
            {
                m_SetupLatches[i].deferSet( m_SetupValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, readList );
            }

            // issue access strobe latches
            for( int i = 0; i < m_AccessValues.Count; i++ )
            {
                m_AccessLatches[i].deferSet( m_AccessValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, readList );
            }

            //Setup request
            pkg.cmdVal = 0x080D;    //Setup read
            pkg.dataVal = Control;  //Control bits
            readList.Add( pkg );

            // offset is the index the data entry is about to take, so dataArray[offset] is its
            // response. With no setup or access entries it is 2, after bus selection and control.
            offset = readList.Count;

            // issue SetupRd or SetupWrRd command
            pkg.cmdVal = (UInt16)((Marshal.SizeOf( typeof( Type ) ) * 8) << 8 | 27);
            if( DataOrder.LsbFirst == Order )
            {
                pkg.cmdVal |= 0x0020;
            }

            // For ReadWrite and WriteRead the shadow value is sent as outgoing data; other access
            // types send the zero set above.
            if( AccessType.ReadWrite == Access || AccessType.WriteRead == Access )
                Shadow.GetShadow( out value );

            pkg.dataVal = SafeIntegerTypeConverter.ConvertTo<UInt64>( value );
            readList.Add( pkg );


            // issue pause count
            if( m_PauseCount != 0 )
            {
                pkg.cmdVal = 0x104f;
                pkg.dataVal = m_PauseCount;
                readList.Add( pkg );
            }

            // issue strobe latches
            for( int i = 0; i < m_StrobeValues.Count; i++ )
            {
                m_StrobeLatches[i].deferSet( m_StrobeValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, readList );
            }

            // issue cleanup latches
            for( int i = 0; i < m_CleanupValues.Count; i++ )
            {
                m_CleanupLatches[i].deferSet( m_CleanupValues[i], m_PauseCount, stream );
                MoveStream<PackType, DataType>( stream, readList );
            }

            pkg = readList[readList.Count - 1];
            if( pkg.cmdVal == 0x104f )
                readList.RemoveAt( readList.Count - 1 );

            // One response word per command entry, counted after any trailing pause entry is
            // dropped.
            dataArray = new DataType[readList.Count];

            using( var spieBuffer = new SpieDataBuffer<PackType>( readList.Count ) )
            {
                SetupHeader( spieBuffer, readList.Count );

                for( int i = 0; i < readList.Count; i++ )
                {
                    spieBuffer.data[i].cmdVal = readList[i].cmdVal;
                    spieBuffer.data[i].dataVal = readList[i].dataVal;
                }
                SetupBlockingIo();
                try
                {
                    // The response length in bytes is the entry count times the DataType size; for
                    // example, 6 entries of UInt16 give 12.
                    BufferMgr.ReadWait
                    (
                        spieBuffer,
                        spieBuffer.Size,
                        dataArray,
                        (UInt32)(readList.Count * Marshal.SizeOf( typeof( DataType ) )),
                        BufferIoCtrl,
                        -1
                    );
                }
                catch( Exception inner )
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError( "Sb2CompoundAddress::vreadValue, " + inner.Message );
                }
            }

            // If ReadWait threw, dataArray is still zero-filled and the result converts from 0.
            value = SafeIntegerTypeConverter.ConvertTo<Type>( dataArray[offset] );

        }

        /// <summary>
        /// Adds packets to stream without sending them, in single-write order minus the
        /// bus-selection, control and pause entries: setup, access, the value's own vecho packets,
        /// strobe, then cleanup. It returns the sum of the counts that deferSet and vecho report.
        /// </summary>
        private int vechoValue<Type>( Type value, int pause, List<DataPacket> stream ) where Type : struct
        {
            int index = 0;

            for( int i = 0; i < m_SetupValues.Count; i++ )
            {
                index += m_SetupLatches[i].deferSet( m_SetupValues[i], pause, stream );
            }

            for( int i = 0; i < m_AccessValues.Count; i++ )
            {
                index += m_AccessLatches[i].deferSet( m_AccessValues[i], pause, stream );
            }

            index += vecho( value, pause, stream );

            for( int i = 0; i < m_StrobeValues.Count; i++ )
            {
                index += m_StrobeLatches[i].deferSet( m_StrobeValues[i], pause, stream );
            }

            for( int i = 0; i < m_CleanupValues.Count; i++ )
            {
                index += m_CleanupLatches[i].deferSet( m_CleanupValues[i], pause, stream );
            }

            return index;
        }

        /// <summary>
        /// Sums the entry counts of the value and of all four groups. Each call overwrites width,
        /// so the width returned is whatever GetLatchInfo reports for the cleanup group, not the
        /// widest.
        /// </summary>
        private int vinfoValue<Type>( Type value, int pause, out UInt32 width ) where Type : struct
        {
            int index = vinfo( value, pause, out width );

            index += GetLatchInfo( m_SetupLatches.ToArray(), m_SetupValues.ToArray(), pause, out width );
            index += GetLatchInfo( m_AccessLatches.ToArray(), m_AccessValues.ToArray(), pause, out width );
            index += GetLatchInfo( m_StrobeLatches.ToArray(), m_StrobeValues.ToArray(), pause, out width );
            index += GetLatchInfo( m_CleanupLatches.ToArray(), m_CleanupValues.ToArray(), pause, out width );

            return index;
        }
        #endregion // Access function helpers
    }
}
