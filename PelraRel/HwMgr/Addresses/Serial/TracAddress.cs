using System;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;
using HwMgr.Devices;

using PelraRel.Physics.Logging;	

namespace HwMgr.Addresses.Serial
{
    /// <summary>
    /// A TracAddress writes a 32-bit value to a write-only serial register.
    /// 
    /// The value is sent with the strobe bit cleared, followed by a second write
    /// that sets only the strobe bit.
    /// </summary>
    [XmlType("Trac")]
    [SimulationType(typeof(RamAddress))]
    internal class TracAddress : SerialAddress
    {
        #region enums
        #endregion

        #region constants
        /// <summary>
        /// Three packets: the two set up by the header and the address/direction, plus the data
        /// packet at index 2.
        /// </summary>
        const int READ_PACKETS = 3;
        /// <summary>
        /// Bit 31 is the strobe; the mask clears it in the value write, so an input of 0xFFFFFFFF
        /// is sent as 0x7FFFFFFF.
        /// </summary>
        const UInt32 TRAC_WRITE_MASK = 0x7fffffff;
        const UInt32 TRAC_WRITE_STROBE = 0x80000000;
        #endregion

        #region constructors
        /// <summary>
        /// Constructor that just stores the hardware device this address belongs to and the abort handle for the hardware process.
        /// </summary>
        /// <param name="devIn">HardwareDevice this address belongs to.</param>
        /// <param name="abortHandle">Hardware process abort handle.</param>
        public TracAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)
        {

        }
        #endregion

        #region public methods and properties
        /// <summary>
        /// Indicates the default access is WriteOnly
        /// </summary>
        public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

        /// <summary>
        /// Initializes the address, and calculates shift and mask values. Just calls base to set the mask and shift.
        /// </summary>
        public override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Implements IAddress.vRead
        /// 
        /// This address is write only, therefore any call to read triggers an asssert and sets return to 0
        /// </summary>
        /// <param name="rtrn">Not used</param>
        protected override void vread(out byte rtrn)
        {
            // Reads do not touch the bus; they trace and return 0 in every width.
            PhysicsTrace.Trace(TraceEventType.Verbose, "TracAddress::vread(byte) write only register");
            rtrn = 0;
        }

        /// <summary>
        /// Implements IAddress.vRead
        /// 
        /// This address is write only, therefore any call to read triggers an asssert and sets return to 0
        /// </summary>
        /// <param name="rtrn">Not used</param>
        protected override void vread(out UInt32 rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "TracAddress::vread(uint) write only register");
            rtrn = 0;
        }

        /// <summary>
        /// Implements IAddress.vRead
        /// 
        /// This address is write only, therefore any call to read triggers an asssert and sets return to 0
        /// </summary>
        /// <param name="rtrn">Not used</param>
        protected override void vread(out UInt64 rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "TracAddress::vread(ulong) write only register");
            rtrn = 0;
        }

        /// <summary>
        /// Implements IAddress.vRead
        /// 
        /// This address is write only, therefore any call to read triggers an asssert and sets return to 0
        /// </summary>
        /// <param name="rtrn">Not used</param>
        protected override void vread(out UInt16 rtrn)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "TracAddress::vread(ushort) write only register");
            rtrn = 0;
        }

        /// <summary>
        /// Writes a byte value to the specified pin.
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">Not used.</param>
        protected override void vwrite(byte value, uint bitEnable = 0x00)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "TracAddress::vwrite(byte) size mismatch");
            // Narrower and wider values go through the 32-bit write; a UInt64 loses its upper 32
            // bits in the cast.
            vwrite((UInt32)value);
        }

        /// <summary>
        /// Writes an integer value to the specified pin.
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">Not used.</param>
        protected override void vwrite(UInt32 value, uint bitEnable = 0x00)
        {
            // One buffer is reused for both writes; only the data word changes between them.
            using (SpieDataBuffer<LongPack> buffer = new SpieDataBuffer<LongPack>(READ_PACKETS))
            {
                SetupHeader(buffer, READ_PACKETS);
                SetupAddressAndDirection(buffer, 32, true, false);
                // First write: the value with bit 31 cleared.
                buffer.data[READ_PACKETS - 1].dataVal = value & TRAC_WRITE_MASK;
                try
                {
                    BufferMgr.WriteNoWait(buffer, buffer.Size);
                }
                catch (Exception hwMgrCommunicationsFailure)
                {
                    // A failed first write is logged and the strobe is still sent.
                    SerialAddressBufferMgr.TimeStampRuntimeError("TracAddress.vWrite, " + hwMgrCommunicationsFailure.Message);
                }
                // Second write: only bit 31 set, with all value bits zero.
                buffer.data[READ_PACKETS - 1].dataVal = TRAC_WRITE_STROBE;
                try
                {
                    BufferMgr.WriteNoWait(buffer, buffer.Size);
                }
                catch (Exception hwMgrCommunicationsFailure)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("TracAddress.vWrite, " + hwMgrCommunicationsFailure.Message);
                }
            }
        }

        /// <summary>
        /// Writes a short value to the specified pin.
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">Not used.</param>
        protected override void vwrite(UInt16 value, uint bitEnable = 0x00)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "TracAddress::vwrite(ushort) size mismatch");
            vwrite((UInt32)value);
        }

        /// <summary>
        /// Writes a byte value to the specified pin.
        /// </summary>
        /// <param name="value">value to write</param>
        /// <param name="bitEnable">Not used.</param>
        protected override void vwrite(UInt64 value, uint bitEnable = 0x00)
        {
            PhysicsTrace.Trace(TraceEventType.Verbose, "TracAddress::vwrite(ulong) size mismatch");
            vwrite((UInt32)value);
        }
        #endregion
    }
}
