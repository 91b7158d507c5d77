/*
 * Writes a register of an AD9954 part as one serial packet that holds a register-number field and
 * a data field at configurable bit positions. Init works out the packet width and masks from those
 * positions and seeds m_PacketShadow with the register number. Each write, and each bus read, then
 * rebuilds that shadow and sends it as slot 2 of a three-slot buffer. A write under WriteOnly or
 * WriteRead access sets m_Writing, so the next read returns the cached Shadow with no bus traffic.
 * Narrow writes widen to the 32-bit path, and narrow reads truncate the 32-bit result.
 */
using System;
using System.Threading;

using PelraRel.Physics.Logging;
using PelraRel.Physics.Timing;
using HwMgr.Devices;

namespace HwMgr
{
	namespace Addresses.Serial
	{	
		[XmlType("AD9954")]
		[SimulationType(typeof(RamAddress))]
		public class AD9954Address : SerialAddress
		{
			int				m_PacketWidth;
			ulong			m_RegNum;
			/// <summary>
			/// Holds the last packet built, with the register and data fields combined. Init, the
			/// writes and the bus reads all share it.
			/// </summary>
			ulong			m_PacketShadow;
			/// <summary>
			/// DataWidth one-bits, unshifted. It masks values on write, on read and in update.
			/// </summary>
			ulong			m_SetMask;
			/// <summary>
			/// Complement of m_SetMask shifted to DataStart; ANDing with it clears the data field
			/// of the shadow.
			/// </summary>
			ulong			m_ClearMask;
			int				m_Shift;
			int				m_RegShift;
			/// <summary>
			/// Set by a write under WriteOnly or WriteRead access, and cleared by the next read,
			/// which then returns the cached Shadow instead of reading the bus.
			/// </summary>
			bool			m_Writing;

			public AD9954Address(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }
       	
			public override AccessType DefaultAccess
			{
				get
				{ 
					return AccessType.WriteOnly;
				}
			}
			[XmlProperty("register")]
			public ulong Register
			{
				get
				{ 
					return m_RegNum;
				}

				set
				{
					m_RegNum = value;
				}
			}
			/// <summary>
			/// RegStart and DataStart are stored in m_RegShift and m_Shift, which the
			/// packet-building code uses directly.
			/// </summary>
			[XmlProperty("registerstart")]
			public int RegStart
			{
				get
				{ 
					return m_RegShift;
				}

				set 
				{ 
					m_RegShift = value;
				}
			}
			[XmlProperty("registerwidth")]
			public int RegWidth 
			{ 
				get;
				set;
			}
			[XmlProperty("datastart")]
			public int DataStart
			{
				get
				{ 
					return m_Shift;
				}

				set 
				{ 
					m_Shift = value;
				}
			}
			[XmlProperty("datawidth")]
			public int DataWidth 
			{ 
				get;
				set;
			}

			public override void Init()
			{
				base.Init();
			
				// The width is whichever field ends higher. For example, a register field at 24
				// with width 8 and a data field at 0 with width 24 give 32. The asserts expect a
				// result from 1 to 64.
				m_PacketWidth = FindWidth();
				m_PacketShadow = InitialValue;

				System.Diagnostics.Debug.Assert(m_PacketWidth >= 1);
				System.Diagnostics.Debug.Assert(m_PacketWidth <= 64);

				int		ii = 0;
				m_SetMask = 0;
				// Builds DataWidth one-bits: DataWidth 24 gives 0xFFFFFF, and with DataStart 0,
				// m_ClearMask is then every bit except the low 24.
				for(; ii < DataWidth; ++ii)
					m_SetMask = (m_SetMask << 1) | 0x1;

				m_ClearMask = ~(m_SetMask << m_Shift);

				ii = 0;
				uint RegMask = 0;
				for(; ii < RegWidth; ++ii)
					RegMask = (RegMask << 1) | 0x1;

				// Register-number bits beyond RegWidth are dropped before the number is placed at
				// RegStart in the shadow.
				m_RegNum &= RegMask;

				m_PacketShadow &= ~(ulong)(RegMask << RegStart);
				ulong	RegMaski = m_RegNum << RegStart;
				m_PacketShadow |= RegMaski;
				m_Writing = false;
			}

			protected override void vwrite(byte value, uint bitEnable = 0)
			{
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9954Address::vwrite(byte) size mismatch");
				vwrite((uint)value);
			}
			
			protected override void vwrite(UInt16 value, uint bitEnable = 0)
			{
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9954Address::vwrite(UInt16) size mismatch");
				vwrite((uint)value);
			}
			
            protected override void vwrite(UInt32 value, uint bitEnable = 0)
			{
				using (SpieDataBuffer<LongPack> dataBuffer = new SpieDataBuffer<LongPack>(3))
				{
					// Under ReadWrite access m_Writing is left as it is, so a later read goes to
					// the bus.
					if (Access == AccessType.WriteOnly || Access == AccessType.WriteRead)
						m_Writing = true;

					// The value is cut to DataWidth bits and then placed at DataStart. For
					// example, DataWidth 8, DataStart 4 and the value 0x1FF keep 0xFF and place it
					// as 0xFF0.
					value &= (uint)m_SetMask;
					m_PacketShadow &= m_ClearMask;
					m_PacketShadow &= (m_RegNum & 0x7f) << m_RegShift;  // ignore read bit
					m_PacketShadow |= value << m_Shift;

					SetupAddressAndDirection(dataBuffer, (ushort)m_PacketWidth, true);

					// Only the low 32 bits of the shadow go out here; the UInt64 overload sends
					// all 64.
					dataBuffer.data[2].dataVal = (uint)m_PacketShadow;

					SetupHeader(dataBuffer, 3);
					
					try { BufferMgr.WriteNoWait(dataBuffer, dataBuffer.Size); }

					catch (Exception exc)
					{ SerialAddressBufferMgr.TimeStampRuntimeError("AD9954Address::vwrite(u32), " + exc.Message); }
				}
			}
			
			protected override void vwrite(UInt64 value, uint bitEnable = 0)
			{
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "AD9954Address::vwrite(UInt64) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "  WARNING: Potential data magnitude loss");
                using (SpieDataBuffer<LongLongPack> dataBuffer = new SpieDataBuffer<LongLongPack>(3))
				{
					if (Access == AccessType.WriteOnly || Access == AccessType.WriteRead)
						m_Writing = true;

					value &= m_SetMask;
					m_PacketShadow &= m_ClearMask;
					m_PacketShadow &= (m_RegNum & 0x7f) << m_RegShift;  // ignore read bit
					m_PacketShadow |= value << m_Shift;

					SetupAddressAndDirection(dataBuffer, (ushort)m_PacketWidth, true);

					dataBuffer.data[2].dataVal = m_PacketShadow;

					SetupHeader(dataBuffer, 3);
					
					try { BufferMgr.WriteNoWait(dataBuffer, dataBuffer.Size); }

					catch (Exception exc)
					{ SerialAddressBufferMgr.TimeStampRuntimeError("AD9954Address::vwrite(u64), " + exc.Message); }
				}
			}

			protected override void vread(out byte rtrn)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "AD9954Address::vread(byte&) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "  WARNING: Potential return magnitude loss");
                uint	u = 0;

				vread(out u);
				rtrn = (byte)u;
			}
			
			protected override void vread(out UInt16 rtrn)
			{
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "AD9954Address::vread(UInt16&) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "  WARNING: Potential return magnitude loss");
				uint	u = 0;

				vread(out u);
				rtrn = (UInt16)u;
			}
			
            protected override void vread(out UInt32 rtrn)
			{
				UInt32[]	TmpData = new UInt32[3];
					
				// Only the first read after a qualifying write skips the bus, because this branch
				// clears the flag.
				if (m_Writing)
				{
					m_Writing = false;

					rtrn = (uint)Shadow;
				}
				else
				{
					using (SpieDataBuffer<LongPack> DataBuffer = new SpieDataBuffer<LongPack>(3))
					{
						// The outgoing packet carries a zero data field and the register number
						// with the read bit set. The reply's slot 2 holds the result.
						rtrn = 0;

						SetupAddressAndDirection(DataBuffer, (ushort)m_PacketWidth, true);
						rtrn &= (uint)m_SetMask;
						m_PacketShadow &= m_ClearMask;
						m_PacketShadow |= (m_RegNum | 0x80) << m_RegShift;  // set read bit
						m_PacketShadow |= rtrn << m_Shift;

						rtrn = (UInt32)m_PacketShadow;
						
						DataBuffer.data[2].dataVal = rtrn;

						SetupHeader(DataBuffer, 3);
						
						SetupBlockingIo();
						// The byte count is 4 × 3 = 12 for three 32-bit words; the UInt64 overload
						// uses 8 × 3 = 24.
						try
						{ BufferMgr.ReadWait(DataBuffer, DataBuffer.Size, TmpData, (UInt32)(4 * TmpData.Length), BufferIoCtrl); }

						catch (Exception exc)
						{ SerialAddressBufferMgr.TimeStampRuntimeError("AD9954Address::vread, " + exc.Message); }
					}
					
					// Slot 2 of the reply is shifted down by DataStart. If ReadWait threw, TmpData
					// is still zero and the result is 0.
					rtrn = TmpData[2];
					rtrn >>= m_Shift;
				}
				// The bus packet's data field is shifted down above; the cached Shadow already
				// holds the unshifted value. Both are then masked to DataWidth.
				rtrn &= (uint)m_SetMask;
			}
			
            protected override void vread(out UInt64 rtrn)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD9954Address::vread(UInt64&) size mismatch");
                UInt64[]	TmpData = new UInt64[3];
					
				
				if (m_Writing)
				{
					m_Writing = false;

					rtrn = (UInt64)Shadow;
				}
				else
				{
					using (SpieDataBuffer<LongLongPack> DataBuffer = new SpieDataBuffer<LongLongPack>(3))
					{
						rtrn = 0;

						SetupAddressAndDirection(DataBuffer, (ushort)m_PacketWidth, true);
						rtrn &= m_SetMask;
						m_PacketShadow &= m_ClearMask;
						m_PacketShadow |= (m_RegNum | 0x80) << m_RegShift;  // set read bit
						m_PacketShadow |= rtrn << m_Shift;

						rtrn = m_PacketShadow;
						
						DataBuffer.data[2].dataVal = rtrn;

						SetupHeader(DataBuffer, 3);
						
						SetupBlockingIo();
						try
						{ BufferMgr.ReadWait(DataBuffer, DataBuffer.Size, TmpData, (UInt32)(8 * TmpData.Length), BufferIoCtrl); }
					
						catch (Exception exc)
						{ SerialAddressBufferMgr.TimeStampRuntimeError("AD9954Address::vread, " + exc.Message); }
					}
					
					rtrn = TmpData[2];
					rtrn >>= m_Shift;
				}
				rtrn &= m_SetMask;
			}

			/// <summary>
			/// Each update override masks the value to DataWidth before passing it to base.update,
			/// so no bits outside the data field reach the base.
			/// </summary>
			protected override void update(byte value)
			{
				base.update((byte)(value & (Byte)m_SetMask));
			}
			
			protected override void update(UInt16 value)
			{
				base.update((UInt16)(value & (UInt16)m_SetMask));
			}
			
            protected override void update(UInt32 value)
			{
				base.update(value & (uint)m_SetMask);
			}
			
            protected override void update(UInt64 value)
			{
				base.update((UInt64)((long)value & (long)m_SetMask));
			}
			
			private int FindWidth()
			{
				return RegStart + RegWidth > DataStart + DataWidth ? RegStart + RegWidth : DataStart + DataWidth;
			}
		}
	}
}
