/*
 * Writes to a write-only register over 16-bit serial transfers, with a six-bit register number in
 * the high byte and the data in the low byte. Every write overload ends in the byte overload:
 * UInt32 and UInt64 values pass through the UInt16 overload first. The byte overload builds three
 * WordPack packets and queues them without waiting. Reads never touch the bus: each read overload
 * logs a verbose trace and returns zero.
 */
using System;
using System.Threading;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Serial
{
	[SimulationType (typeof (RamAddress))]
	[XmlType ("LTC2262")]
	class LTC2262Address : SerialAddress
	{
		private const int READ_PACKETS = 3 ;
		protected int m_RegNum ;

		public LTC2262Address (Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)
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
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2262Address::vread(byte) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt32 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2262Address::vread(uint) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt64 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2262Address::vread(ulong) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vread (out UInt16 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2262Address::vread(ushort) write only register");
			rtrn = 0 ;
			return ;
		}

		protected override void vwrite (UInt16 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2262Address::vwrite(byte) size mismatch");
			vwrite ((byte)value, bitEnable) ;
			return ;
		}

		protected override void vwrite (byte value, UInt32 bitEnable = 0)
		{
			using (SpieDataBuffer<WordPack> pktBuf = new SpieDataBuffer<WordPack> (READ_PACKETS))
			{
				SetupHeader<WordPack> (pktBuf, READ_PACKETS) ;
				SetupAddressAndDirection<WordPack> (pktBuf, 16, true, false) ;

				// For example, register 3 with value 0x80 gives (3 << 8) | 0x80 = 0x380. Register
				// numbers above 0x3F lose their upper bits.
				pktBuf.data[2].dataVal = (UInt64) ((m_RegNum & 0x3F) << 8) ;
				pktBuf.data[2].dataVal |= value ;

				try
				{
					BufferMgr.WriteNoWait<WordPack> (pktBuf, pktBuf.Size) ;
				}
				catch (Exception e)
				{
					// A send failure is only recorded with a timestamp, so the caller is not told.
					SerialAddressBufferMgr.TimeStampRuntimeError ("LTC2262Address.vWrite, " + e.Message) ;
				}
			} ;
			return ;
		}

		protected override void vwrite (UInt32 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2262Address::vwrite(ushort) size mismatch") ;
			// Two narrowing casts apply here, so 0x12345 becomes 0x2345 and then 0x45.
			vwrite ((UInt16) value, bitEnable) ;
			return ;
		}

		protected override void vwrite (UInt64 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "LTC2262Address::vwrite(ulong) size mismatch") ;
			vwrite ((UInt16) value, bitEnable) ;
			return ;
		}
	}
}
