/*
 * Models a serial register whose packet holds an index field and a data field, and keeps a
 * separate packet image and value shadow for each index. Init sizes both arrays from NumIndexes
 * and fills every packet image with the initial value. It then stamps each image's own index into
 * its index field and builds the data masks. Ctrl function 5 selects the index that later reads,
 * writes and updates act on. Writes merge the masked value into that index's image, queue a
 * three-packet transfer and, if the send succeeds, record the value in the index's shadow. Reads
 * send a request word, block, and extract the data field from reply word 2.
 */
using System;
using System.Threading;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Serial
{
	[XmlType ("IndexedSb2")]
	class IndexedSb2Address : SerialAddress
	{
		int						m_NumIndexes ;
		int						m_IndexStart ;
		int						m_IndexWidth ;
		/// <summary>
		/// Selected slot, set only through Ctrl and never range-checked. It must stay below
		/// NumIndexes, or every array access throws.
		/// </summary>
		int						m_CurrentIndex ;
		int						m_DataStart ;
		int						m_DataWidth ;
		UInt32					m_SetMask ;
		UInt32					m_ClearMask ;
		int						m_Shift ;
		/// <summary>
		/// Full packet image for each index. Its index field is fixed at Init, and its data field
		/// is replaced on each write.
		/// </summary>
		UInt32[]				m_PacketShadows ;
		/// <summary>
		/// Last value seen by writes and updates for each index. For ReadOnly and WriteRead access,
		/// reads send it as the request word.
		/// </summary>
		Shadow[]				m_Shadows ;
		int						m_PacketWidth ;

		public IndexedSb2Address (Devices.HardwareDevice hdwIn, EventWaitHandle abortHandle) : base (hdwIn, abortHandle)
		{
			return ;
		}

		public override AccessType DefaultAccess
		{
			get {return (AccessType.WriteOnly) ;}
		}

		public override void Init ()
		{
			base.Init () ;
			// Width is derived from the field properties, so those must be set before Init. The
			// 32-bit cap matches the UInt32 packet images.
			Debug.Assert (Width >= 1 && Width <= 32) ;
			m_Shift = m_DataStart ;
			m_PacketShadows = new UInt32 [m_NumIndexes] ;
			m_Shadows = new Shadow[m_NumIndexes] ;
			for (int ii = 0; ii < m_NumIndexes; ++ ii)
			{
				m_Shadows[ii] = new Shadow () ;
				m_PacketShadows[ii] = (UInt32) InitialValue ;
				// Shadows receive the initial value only when one was configured, while packet
				// images always start from InitialValue.
				if (m_InitialValueSet)
				{
					m_Shadows[ii].u64 = InitialValue ;
				} ;
			} ;
			m_PacketWidth = Width ;
			int jj = 0 ;
			m_SetMask = 0 ;
			while (jj < m_DataWidth)
			{
				m_SetMask = (m_SetMask << 1) | 1 ;
				++ jj ;
			}
			m_ClearMask = ~(m_SetMask << m_Shift) ;
			jj = 0 ;
			UInt32 mask = 0 ;
			while (jj < m_IndexWidth)
			{
				mask = (mask << 1) | 1 ;
				++ jj ;
			}
			// For example, with IndexWidth 4 and IndexStart 8, index 2 has bits 8 to 11 cleared
			// and then set to 0x2 << 8 = 0x200.
			for (UInt32 ii = 0; ii < m_NumIndexes; ++ ii)
			{
				UInt32 temp2 = ii & mask ;
				m_PacketShadows[ii] &= ~(mask << m_IndexStart) ;
				m_PacketShadows[ii] |= (temp2 << m_IndexStart) ;
			} ;
			return ;
		}

		[XmlProperty ("numindexes")]
		public int NumIndexes
		{
			get {return m_NumIndexes ;}
			set {m_NumIndexes = value ;}
		}

		[XmlProperty ("indexstart")]
		public int IndexStart
		{
			get {return m_IndexStart ;}
			set {m_IndexStart = value ;}
		}

		[XmlProperty ("indexwidth")]
		public int IndexWidth
		{
			get {return m_IndexWidth ;}
			set {m_IndexWidth = value ;}
		}

		[XmlProperty ("datastart")]
		public int DataStart
		{
			get {return m_DataStart ;}
			set {m_DataStart = value ;}
		}

		[XmlProperty ("datawidth")]
		public int DataWidth
		{
			get {return m_DataWidth ;}
			set {m_DataWidth = value ;}
		}

		public int Width
		{
			get
			{
				// For example, an index field at 8 with width 4 ends at bit 12 and a data field at
				// 0 with width 8 ends at bit 8, so Width is 12.
				if (m_IndexStart + m_IndexWidth > m_DataStart + m_DataWidth)
					return (m_IndexStart + m_IndexWidth) ;
				else
					return (m_DataStart + m_DataWidth) ;
			}
		}

		protected override void vread (out byte rtrn)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Information, "RegSb2Address::vread(uint8&) size mismatch") ;
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Information, "  WARNING: Potential return magnitude loss") ;
            UInt32 result;
			vread (out result) ;
			rtrn = (byte) result ;
			return ;
		}

		protected override void vread (out UInt32 rtrn)
		{
			UInt32[] rcvData = new UInt32[3] ;
			using (SpieDataBuffer<LongPack> pktBuf = new SpieDataBuffer<LongPack> (3))
			{
				SetupAddressAndDirection<LongPack> (pktBuf, (byte) (m_PacketWidth), true, false) ;
				// ReadOnly and WriteRead addresses send the last shadowed value as the request
				// word. All others send the packet image with its data field cleared.
				if (Access == AccessType.ReadOnly || Access == AccessType.WriteRead)
					rtrn = m_Shadows[m_CurrentIndex].u32 ;
				else
				{
					rtrn = 0 ;
					m_PacketShadows[m_CurrentIndex] &= m_ClearMask ;
					m_PacketShadows[m_CurrentIndex] |= (rtrn << m_Shift) ;
					rtrn = m_PacketShadows[m_CurrentIndex];
				} ;
				pktBuf.data[2].dataVal = rtrn;
				SetupHeader<LongPack> (pktBuf, 3) ;
				SetupBlockingIo () ;

				try
				{
					BufferMgr.ReadWait (pktBuf, pktBuf.Size, rcvData, (uint) (sizeof (UInt32) * rcvData.Length), BufferIoCtrl, -1) ;
				}
				catch (Exception e)
				{
					SerialAddressBufferMgr.TimeStampRuntimeError ("RegSb2Address.vRead, " + e.Message) ;
				}
			} ;
			// For example, with DataStart 4 and DataWidth 8, reply 0xAB5 yields 0xAB. If the read
			// threw before filling rcvData, the result is 0.
			rtrn = rcvData[2] ;
			rtrn = rtrn >> m_Shift ;
			rtrn = rtrn & m_SetMask ;
			return ;
		}

		protected override void vread (out UInt64 rtrn)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "RegSb2Address::vread(ulong) size mismatch") ;
			UInt32 temp ;
			vread (out temp) ;
			rtrn = temp ;
			return ;
		}

		protected override void vread (out UInt16 rtrn)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Information, "RegSb2Address::vread(ushort) size mismatch") ;
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Information, "  WARNING: Potential return magnitude loss") ;
			uint temp ;
			vread (out temp) ;
			rtrn = (UInt16) temp ;
			return ;
		}

		protected override void vwrite (byte value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "RegSb2Address::vwrite(uint8) size mismatch") ;
			vwrite ((UInt32) value, bitEnable) ;
			// After the send, the caller's byte is also stored in the u8 field of the current
			// index's shadow.
			m_Shadows[m_CurrentIndex].u8 = value ;
			return ;
		}

		protected override void vwrite (UInt32 value, UInt32 bitEnable = 0)
		{
			using (SpieDataBuffer<LongPack> pktBuf = new SpieDataBuffer<LongPack> (3))
			{
				value &= m_SetMask ;
				m_PacketShadows[m_CurrentIndex] &= m_ClearMask ;
				m_PacketShadows[m_CurrentIndex] |= (value << m_Shift) ;
				SetupAddressAndDirection<LongPack> (pktBuf, (byte) m_PacketWidth, true, false) ;
				pktBuf.data[2].dataVal = m_PacketShadows[m_CurrentIndex];
				SetupHeader<LongPack> (pktBuf, 3) ;

				try
				{
					BufferMgr.WriteNoWait<LongPack> (pktBuf, pktBuf.Size) ;
					// The shadow changes only when WriteNoWait returns without throwing, so a
					// failed send leaves the old value in place.
					m_Shadows[m_CurrentIndex].u32 = value ;
				}
				catch (Exception e)
				{
					SerialAddressBufferMgr.TimeStampRuntimeError ("RegSb2Address.vWrite, " + e.Message) ;
				}
			} ;
			return ;
		}

		protected override void vwrite (UInt64 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Information, "RegSb2Address::vwrite(ulong) size mismatch") ;
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Information, "  WARNING: Potential data magnitude loss") ;
			vwrite ((UInt32) value, bitEnable) ;
			// The u64 field of the shadow keeps the full 64-bit value, not the truncated 32 bits
			// that were sent.
			m_Shadows[m_CurrentIndex].u64 = value ;
			return ;
		}

		protected override void vwrite (UInt16 value, UInt32 bitEnable = 0)
		{
			PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "RegSb2Address::vwrite(ushort) size mismatch") ;
			vwrite ((UInt32) value, bitEnable) ;
			m_Shadows[m_CurrentIndex].u16 = value ;
			return ;
		}

		protected override void update (byte value)
		{
			base.update ((byte) (value & m_SetMask)) ;
			m_Shadows[m_CurrentIndex].u8 = (byte) (value & m_SetMask) ;
		}

		protected override void update (UInt16 value)
		{
			base.update ((UInt16) (value & m_SetMask)) ;
			m_Shadows[m_CurrentIndex].u16 = (UInt16) (value & m_SetMask) ;
		}

		protected override void update (UInt32 value)
		{
			base.update (value & m_SetMask) ;
			m_Shadows[m_CurrentIndex].u32 = value & m_SetMask;
		}

		protected override void update (UInt64 value)
		{
			base.update (value & m_SetMask) ;
			m_Shadows[m_CurrentIndex].u64 = (value & m_SetMask) ;
		}

		/// <summary>
		/// Function 5 accepts a boxed int or UInt64 as the new index and returns 0. Any other data
		/// type returns -1 and leaves the index unchanged. All other function codes go to the base
		/// class.
		/// </summary>
		public override int Ctrl (int function,ref object data )
		{
			if (function == 5)
			{
				if (data is int)
				{
					m_CurrentIndex = (int) data ;
					return (0) ;
				}
				else
					if (data is UInt64)
				{
					// A boxed UInt64 must be unboxed as UInt64 before it can be converted to int,
					// which is why two casts are needed.
					m_CurrentIndex = (int) (UInt64) data ;
					return (0) ;
				} ;
				return (-1) ;
			}
			else
				return (base.Ctrl (function, ref data)) ;
		}
	}
}
