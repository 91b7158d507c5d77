/*
 * Drives a write-only register over a serial link. Reads of every width only log a trace and
 * return zero. Writes of every width are cast to UInt16 and passed to one method, which builds a
 * three-entry packet buffer around a 24-bit command word and hands it to BufferMgr.WriteNoWait.
 */
using System;
using System.Threading;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Serial
{
	/// <summary>
	/// Write-only 24-bit register driver; all reads return zero after a trace.
	/// </summary>
	[SimulationType (typeof (RamAddress))]
	[XmlType ("LTC2622")]
	class LTC2622Address : SerialAddress
	{
		private const int READ_PACKETS = 3 ;
		/// <summary>
		/// Only the low 4 bits reach the packet, so register 0x12 is sent as register 2.
		/// </summary>
		protected int m_RegNum ;

		public LTC2622Address (Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)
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

		/// <summary>
		/// No request goes to the device, and the caller always gets 0.
		/// </summary>
		protected override void vread (out byte rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2622Address::vread(byte) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt32 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2622Address::vread(uint) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt64 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2622Address::vread(ulong) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt16 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2622Address::vread(ushort) write only register");
			rtrn = 0 ;
			return ;
		}

		/// <summary>
		/// Widening a byte to UInt16 loses nothing, but the trace is still logged.
		/// </summary>
		protected override void vwrite (byte value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2622Address::vwrite(byte) size mismatch") ;
			vwrite ((UInt16) value, bitEnable) ;
			return ;
		}

		protected override void vwrite (UInt16 value, UInt32 bitEnable = 0)
		{
			using (SpieDataBuffer<LongPack> pktBuf = new SpieDataBuffer<LongPack> (READ_PACKETS))
			{
				SetupHeader<LongPack> (pktBuf, READ_PACKETS) ;
				// The 24-bit length matches the command word built below, whose highest fixed bit
				// is bit 21.
				SetupAddressAndDirection<LongPack> (pktBuf, 24, true, false) ;

				// Fixed command bits 0x300000, a 4-bit register number in bits 16..19, and 12 data
				// bits in bits 4..15. Example: register 1, value 0xABC gives 0x31ABC0.
				pktBuf.data[2].dataVal = (UInt64) (0x300000 | ((m_RegNum & 0xF) << 16)) ;
				// Only the low 12 bits of value are sent; anything above is dropped.
				pktBuf.data[2].dataVal |= (UInt64) ((value & 0xFFF) << 4) ;

				// Exceptions are logged with a timestamp and not rethrown, so the caller cannot
				// see that a write failed.
				try
				{
					BufferMgr.WriteNoWait<LongPack> (pktBuf, pktBuf.Size) ;
				}
				catch (Exception e)
				{
					SerialAddressBufferMgr.TimeStampRuntimeError ("LTC2622Address.vWrite, " + e.Message) ;
				}
			} ;
			return ;
		}

		protected override void vwrite (UInt32 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2622Address::vwrite(ushort) size mismatch") ;
			// The cast keeps the low 16 bits, and vwrite(UInt16) then keeps only 12 of them. For
			// example, 0x12345 becomes 0x2345, and 0x345 is sent.
			vwrite ((UInt16) value, bitEnable) ;
			return ;
		}

		protected override void vwrite (UInt64 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2622Address::vwrite(ulong) size mismatch") ;
			// This is narrowed the same way as the UInt32 form, so only the low 12 bits reach the
			// device.
			vwrite ((UInt16) value, bitEnable) ;
			return ;
		}
	}
}
