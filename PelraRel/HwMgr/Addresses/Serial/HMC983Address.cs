/*
 * Drives a write-only device whose serial packet holds a register field and a data field at
 * configurable bit positions. Init takes the packet width from whichever field ends higher and
 * builds the data mask and its shifted inverse. It also seeds a shadow of the whole packet with
 * the initial value and the trimmed register number. Writes of any width are widened to UInt64,
 * merged into the shadow, and queued as a three-packet transfer. Reads of any width go through the
 * UInt64 read, which sends a four-packet request, blocks, and extracts the data field from reply
 * word 3. The update overrides mask values to the data width before passing them to the base
 * class.
 */
using System;
using System.Diagnostics;
using System.Threading;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Serial
{
	[XmlType("HMC983")]
	[SimulationType(typeof(RamAddress))]
	public class HMC983Address : SerialAddress
	{
		int							m_PacketWidth ;
		UInt64						m_RegNum ;
		/// <summary>
		/// Image of the whole outgoing packet, kept between calls so that bits outside the field
		/// being written carry over.
		/// </summary>
		UInt64						m_PacketShadow ;
		/// <summary>
		/// DataWidth low bits set; for example, width 4 gives 0xF.
		/// </summary>
		UInt64						m_SetMask ;
		/// <summary>
		/// All bits set except the data field; for example, width 4 at DataStart 3 gives ~0x78.
		/// </summary>
		UInt64						m_ClearMask ;
		int							m_Shift ;
		int							m_RegShift ;

		public HMC983Address (Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)
		{
			return ;
		}

		public override AccessType DefaultAccess
		{
			get {return (AccessType.WriteOnly) ;}
		}

		[XmlProperty("register")]
		public UInt64 Register
		{
			get {return (m_RegNum) ;}
			set {m_RegNum = value ;}
		}

		[XmlProperty("registerstart")]
		public int RegStart
		{
			get {return (m_RegShift) ;}
			set {m_RegShift = value ;}
		}

		[XmlProperty("registerwidth")]
		public int RegWidth
		{
			set ;
			get ;
		}

		[XmlProperty("datastart")]
		public int DataStart
		{
			get {return (m_Shift) ;}
			set {m_Shift = value ;}
		}

		[XmlProperty("datawidth")]
		public int DataWidth
		{
			get ;
			set ;
		}

		public override void Init ()
		{
			base.Init () ;
			// Init must run after the XML properties are set, because the width and every mask are
			// derived from them.
			m_PacketWidth = FindWidth () ;
			m_PacketShadow = InitialValue ;

			Debug.Assert (m_PacketWidth >= 1 && m_PacketWidth <= 64) ;

			int ii = 0 ;
			m_SetMask = 0 ;
			while (ii < DataWidth)
			{
				m_SetMask = (m_SetMask << 1) | 1 ;
				++ ii ;
			}
			m_ClearMask = ~(m_SetMask << m_Shift) ;
			ii = 0 ;
			uint mask = 0 ;
			while (ii < RegWidth)
			{
				mask = (mask << 1) | 1 ;
				++ ii ;
			}
			// purge extraneous data from Register value
			m_RegNum &= mask ;
			// Clears the register field in the shadow, then inserts the trimmed number. For
			// example, RegWidth 3 with Register 0x1D keeps 0x5, which is written at RegStart.
			m_PacketShadow &= ~((UInt64) (mask << RegStart)) ;
			UInt64 temp = (m_RegNum << RegStart) ;
			m_PacketShadow |= temp ;
			return ;
		}

		protected override void vwrite (byte value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC983Address::vwrite(byte) size mismatch") ;
			vwrite ((UInt64) value, bitEnable) ;
			return ;
		}

		protected override void vwrite (UInt16 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC983Address::vwrite(UInt16) size mismatch") ;
			vwrite ((UInt64) value, bitEnable) ;
			return ;
		}

		protected override void vwrite (UInt32 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC983Address::vwrite(UInt32) size mismatch") ;
			vwrite ((UInt64) value, bitEnable) ;
			return ;
		}

		protected override void vwrite (UInt64 value, UInt32 bitEnable = 0)
		{
			using (SpieDataBuffer<LongLongPack> pktBuf = new SpieDataBuffer<LongLongPack> (3))
			{
				// Value bits above DataWidth are dropped before the value is shifted into the data
				// field.
				value &= m_SetMask ;
				m_PacketShadow &= m_ClearMask ;
				m_PacketShadow &= 0x7 ;
				m_PacketShadow |= (m_RegNum << m_RegShift) ;
				m_PacketShadow |= (value << m_Shift) ;
				// The transfer width comes from FindWidth, which Init's assert holds between 1 and
				// 64 bits.
				SetupAddressAndDirection<LongLongPack> (pktBuf, (byte) m_PacketWidth, true, false) ;
				pktBuf.data[2].dataVal = m_PacketShadow ;
				SetupHeader<LongLongPack> (pktBuf, 3) ;

				try
				{
					BufferMgr.WriteNoWait<LongLongPack> (pktBuf, pktBuf.Size) ;
				}
				catch (Exception e)
				{
					SerialAddressBufferMgr.TimeStampRuntimeError ("HMC983Address::vwrite(u64), " + e.Message) ;
				}
			} ;
			return ;
		}

		protected override void vread (out byte rtrn)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Warning, "HMC983Address::vread(byte&) size mismatch") ;
			// The cast keeps only the low 8 bits of the data field.
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Warning, "  WARNING: Potential return magnitude loss") ;
		    UInt64 result;
		    vread (out result) ;
			rtrn = (byte) result ;
			return ;
		}

        protected override void vread(out UInt16 rtrn)
        {
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Warning, "HMC983Address::vread(UInt16&) size mismatch");
            PelraRel.Physics.Logging.PhysicsTrace.Trace(TraceEventType.Warning, "  WARNING: Potential return magnitude loss");
            UInt64 result;
            vread(out result);
            rtrn = (UInt16)result;
            return;
        }

		protected override void vread (out UInt32 rtrn)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Warning, "HMC983Address::vread(UInt32&) size mismatch") ;
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Warning, "  WARNING: Potential return magnitude loss") ;
		    UInt64 result;
		    vread (out result) ;
			rtrn = (UInt32) result ;
			return ;
		}

		protected override void vread (out UInt64 rtrn)
		{
			UInt64[] rcvPackets = new UInt64[4] ;
			using (SpieDataBuffer<LongLongPack> pktBuf = new SpieDataBuffer<LongLongPack> (4))
			{
				rtrn = 0 ;
				SetupAddressAndDirection<LongLongPack> (pktBuf, (byte) m_PacketWidth, true, false) ;
				// rtrn starts at zero, so after the mask and the OR it equals m_RegNum. That
				// number is then placed at the data offset of the shadow.
				rtrn = rtrn & m_SetMask ;
				rtrn = rtrn | m_RegNum ;
				m_PacketShadow &= m_ClearMask ;
				m_PacketShadow &= (UInt64) (0 << m_RegShift) ;
				m_PacketShadow |= 0x7 ;
				m_PacketShadow |= (rtrn << m_Shift) ;
				pktBuf.data[2].dataVal = m_PacketShadow;
				// Packet 3 repeats the shadow under its own command word, whose upper byte holds
				// the packet width.
				pktBuf.data[3].cmdVal = (UInt16) ((m_PacketWidth << 8) | 0x1B) ;
				pktBuf.data[3].dataVal = m_PacketShadow;
				SetupHeader<LongLongPack> (pktBuf, 4) ;
				SetupBlockingIo () ;

				try
				{
					BufferMgr.ReadWait (pktBuf, pktBuf.Size, rcvPackets, (uint) (sizeof (UInt64) * rcvPackets.Length), BufferIoCtrl, -1) ;
				}
				catch (Exception e)
				{
					SerialAddressBufferMgr.TimeStampRuntimeError ("HMC983Address::vread, " + e.Message) ;
				}
			} ;
			// Shifts the data field down by DataStart and masks it to DataWidth. If ReadWait threw
			// before filling rcvPackets, the result is 0.
			rtrn = rcvPackets[3] >> m_Shift ;
			rtrn = rtrn & m_SetMask ;
			return ;
		}

		protected override void update (byte value)
		{
			// The value is masked to the data width so the base class records only bits the field
			// can hold; for example, 0x1F with width 4 becomes 0xF.
			base.update ((byte) (value & m_SetMask)) ;
		}

		protected override void update (UInt16 value)
		{
			base.update ((UInt16) (value & m_SetMask)) ;
		}

		protected override void update (UInt32 value)
		{
			base.update ((UInt32) (value & m_SetMask)) ;
		}

		protected override void update (UInt64 value)
		{
			base.update (value & m_SetMask) ;
		}

		/// <summary>
		/// For example, a register field at 0 with width 3 and a data field at 3 with width 8 give
		/// max(3, 11) = 11 bits.
		/// </summary>
		private int FindWidth ()
		{
			return ((RegStart + RegWidth > DataStart + DataWidth) ? RegStart + RegWidth : DataStart + DataWidth) ;
		}
	}
}
