/*
 * Writes to a write-only register over a serial link. Every write overload, whatever its width,
 * passes its value to the UInt32 overload. That overload builds a three-packet buffer for a 32-bit
 * transfer and queues it without waiting. The configured register number fills the low four bits
 * of the data word, and the caller's value supplies the upper 28. Reads never touch the bus: each
 * read overload logs a verbose trace and returns zero.
 */
using System;
using System.Threading;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Serial
{
	[SimulationType (typeof (RamAddress))]
	[XmlType ("ADF4355")]
	class ADF4355Address : SerialAddress
	{
		private const int READ_PACKETS = 3 ;
		/// <summary>
		/// Register number from configuration; only its low four bits ever reach the bus.
		/// </summary>
		protected int m_RegNum ;

		public ADF4355Address (Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)
		{
			return ;
		}

		[XmlProperty("register")]
		public int Register
		{
			get { return (m_RegNum) ; }
			set { m_RegNum = value ; }
		}

		public override AccessType DefaultAccess
		{
			get { return (AccessType.WriteOnly) ; }
		}

		public override void Init ()
		{
			base.Init () ;
			return ;
		}

		protected override void vread (out byte rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "ADF4355Address::vread(byte) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt32 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "ADF4355Address::vread(uint) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt64 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "ADF4355Address::vread(ulong) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt16 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "ADF4355Address::vread(ushort) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vwrite (byte value, UInt32 bitEnable = 0)
		{
		   PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "ADF4355Address::vwrite(byte) size mismatch") ;
			vwrite ((UInt32) value, bitEnable) ;
			return ;
		}

		/// <summary>
		/// The header and the addressing set up packets 0 and 1, and packet 2 carries the data
		/// word. For example, register 5 with value 0x12345678 gives 0x5 | 0x12345670 = 0x12345675.
		/// The value's own low nibble is always discarded to make room for the register number.
		/// </summary>
		protected override void vwrite (UInt32 value, UInt32 bitEnable = 0)
		{
			UInt32[] rtrn = new UInt32[READ_PACKETS] ;
            using (SpieDataBuffer<LongPack> pktBuf = new SpieDataBuffer<LongPack> (READ_PACKETS))
            {
                SetupHeader<LongPack>(pktBuf, READ_PACKETS);
                SetupAddressAndDirection<LongPack>(pktBuf, 32, true, false);
                pktBuf.data[2].dataVal = (UInt64)(m_RegNum & 0xF);
                pktBuf.data[2].dataVal |= value & (0xFFFFFFFF - 0xF);

                try
                {
                    BufferMgr.WriteNoWait<LongPack>(pktBuf, pktBuf.Size);
                }
                catch (Exception e)
                {
                    // A send failure is only recorded with a timestamp, so the caller gets neither
                    // an exception nor a status.
                    SerialAddressBufferMgr.TimeStampRuntimeError ("ADF4355Address.vWrite, " + e.Message) ;
                }
            }
			return ;
		}

		protected override void vwrite (UInt16 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "ADF4355Address::vwrite(ushort) size mismatch") ;
			vwrite ((UInt32) value, bitEnable) ;
			return ;
		}

		protected override void vwrite (UInt64 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "ADF4355Address::vwrite(ulong) size mismatch") ;
			// The cast keeps only the low 32 bits of the value, and the UInt32 overload then drops
			// the low nibble of those.
			vwrite ((UInt32) value, bitEnable) ;
			return ;
		}
	}
}
