/*
 * Reads and writes one register of an AD5232 part over the serial bus by filling word packets in a
 * SpieDataBuffer and passing them to BufferMgr. Init must run before any access, because it builds
 * m_AdInfo from Register, and every read and write takes its command words from m_AdInfo. Writes
 * are queued without waiting. Reads block until the bus returns the words, then keep the low byte
 * of the last one. The P1 subclass splits a read into a command write, a busy-wait and a second
 * blocking transfer.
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
		[XmlType("AD5232Reg")]
		[SimulationType(typeof(RamAddress))]
		public class AD5232RegAddress : SerialAddress
		{
			/// <summary>
			/// Holds the write, read and no-op command words and the read delay for Register; it is
			/// null until Init runs.
			/// </summary>
			protected AD5232Info	m_AdInfo;
			const int NumDataWords = 4;
			/// <summary>
			/// The part's words are 16 bits long.
			/// </summary>
			protected const ushort SPI_MODE_LENGTH_16 = 16;
		
			public AD5232RegAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }
		
			public override uint Size
			{
				get
				{ 
					return 1;
				}

				set
				{	// array size doesn't matter
				}
			}

			public override AccessType DefaultAccess
			{
				get
				{ 
					return AccessType.ReadWrite;
				}
			}
			[XmlProperty("register")]
			public int Register
			{
				get; 	
				set;
			}
			public override void Init()
			{
				base.Init();
				
				m_AdInfo = new AD5232Info(Register, false);
			}
			/// <summary>
			/// The byte is ORed into the low bits of the write command in slot 2, and slot 3
			/// carries a trailing no-op. An exception from the non-blocking write is only logged,
			/// so the caller gets no sign of failure.
			/// </summary>
			protected override void vwrite(byte value, uint bitEnable = 0)
			{
				using (SpieDataBuffer<WordPack> dataBuffer = new SpieDataBuffer<WordPack>(NumDataWords))
				{
					SetupHeader(dataBuffer, NumDataWords);
					SetupAddressAndDirection(dataBuffer, SPI_MODE_LENGTH_16, false);

					dataBuffer.data[2].dataVal = (ushort)(m_AdInfo.WriteCmd | value);

					dataBuffer.data[3].cmdVal  = 0x101B;
					dataBuffer.data[3].dataVal = m_AdInfo.NopCmd;

					try { BufferMgr.WriteNoWait(dataBuffer, dataBuffer.Size); }

					catch (Exception exc)
					{ SerialAddressBufferMgr.TimeStampRuntimeError("AD5232RegAddress.vwrite, " + exc.Message); }
				}
			}
			/// <summary>
			/// Only the low 8 bits are sent, so 0x1234 writes 0x34. The UInt32 and UInt64 overloads
			/// truncate the same way.
			/// </summary>
			protected override void vwrite(UInt16 value, uint bitEnable = 0)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "AD5232RegAddress.vwrite(UInt16) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "  WARNING: Potential data magnitude loss");
				vwrite((byte)value);
			}
            protected override void vwrite(UInt32 value, uint bitEnable = 0)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "AD5232RegAddress.vwrite(UInt32) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "  WARNING: Potential data magnitude loss");
                vwrite((byte)value);
			}
            protected override void vwrite(UInt64 value, uint bitEnable = 0)
			{
				PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "AD5232RegAddress.vwrite(UInt64) size mismatch");
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Warning, "  WARNING: Potential data magnitude loss");
				vwrite((byte)value);
			}

			protected override void vread(out byte rtrn)
			{
				// The upper 16 bits give the number of filler words and the lower 16 bits, when
				// non-zero, go out as one extra word. For 0x00020005, cmdCnt is 2 and cmdRde is 5,
				// so NumReadWords is 4 + 2 + 1 = 7: the read command sits in slot 2, the fillers
				// in slots 3 and 4, the 5 in slot 5 and the no-op in slot 6.
				uint	delayCmdVal = SBusDelayCount(m_AdInfo.ReadDelay, DevSpeed);
				ushort	cmdCnt = (ushort)(delayCmdVal >> 16);
				ushort	cmdRde = (ushort)(delayCmdVal & 0xffff);
				int		NumReadWords = NumDataWords + cmdCnt;
				
				// add one for rde register writes
				if (cmdRde != 0)
					NumReadWords++;
				
				// The array holds one ushort per packet word, which is why ReadWait gets twice its
				// length as a byte count. If ReadWait throws, the array stays all zero and the
				// read returns 0.
				ushort[] tmpData = new ushort[NumReadWords];
				
				using (SpieDataBuffer<WordPack> DataBuffer = new SpieDataBuffer<WordPack>(NumReadWords))
				{
					SetupHeader(DataBuffer, (ushort)NumReadWords);
					SetupAddressAndDirection(DataBuffer, SPI_MODE_LENGTH_16, false);
					int		bufIdx = 2;
					DataBuffer.data[bufIdx].dataVal = m_AdInfo.ReadCmd;
                    
					for (int idx = 0; idx < cmdCnt; ++idx)
					{
						++bufIdx;
						
						DataBuffer.data[bufIdx].cmdVal  = 0x104F;
						DataBuffer.data[bufIdx].dataVal = 0xffff;
					}
					if (cmdRde != 0)
					{
						++bufIdx;
						
						DataBuffer.data[bufIdx].cmdVal  = 0x104F;
						DataBuffer.data[bufIdx].dataVal = cmdRde;
					}
					
					++bufIdx;
					
                    
					DataBuffer.data[bufIdx].cmdVal  = 0x101B;
					DataBuffer.data[bufIdx].dataVal = m_AdInfo.NopCmd;

					SetupBlockingIo();
					try
					{ BufferMgr.ReadWait(DataBuffer, DataBuffer.Size, tmpData, (uint)(NumReadWords * 2), BufferIoCtrl); }

					catch (Exception exc)
					{ SerialAddressBufferMgr.TimeStampRuntimeError("AD5232RegAddress.vread, " + exc.Message); }
				}
				
				// The reply to the final no-op carries the register value, and only its low byte
				// is kept.
				rtrn = (byte)(tmpData[NumReadWords - 1]);
			}

			protected override void vread(out UInt16 rtrn)
			{
				byte dum = 0;
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD5232RegAddress.vread(UInt16&) size mismatch");
				vread(out dum);
				rtrn = dum;
			}
			protected override void vread(out UInt32 rtrn)
			{
				byte dum = 0;
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD5232RegAddress.vread(UInt32&) size mismatch");
				vread(out dum);
				rtrn = dum;
			}
            protected override void vread(out UInt64 rtrn)
			{
				byte dum = 0;
                PhysicsTrace.Trace(System.Diagnostics.TraceEventType.Verbose, "AD5232RegAddress.vread(UInt64&) size mismatch");
            	vread(out dum);
                rtrn = dum;
			}
		}

		/// <summary>
		/// Reads with two transfers and a timed pause between them, instead of packing delay words
		/// into a single packet.
		/// </summary>
		public abstract class AD5232RegAddressP1 : AD5232RegAddress
		{
			const int NumReadWords = 3;
			
			public AD5232RegAddressP1(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle) { }
	
			protected override void vread(out byte rtrn)
			{
                DelayTimer	delayTmr = new DelayTimer();

                ushort[] tmpData = new ushort[NumReadWords];
				using (SpieDataBuffer<WordPack> DataBuffer = new SpieDataBuffer<WordPack>(NumReadWords))
				{
					SetupHeader(DataBuffer, NumReadWords);
					SetupAddressAndDirection(DataBuffer, SPI_MODE_LENGTH_16, false);
					
					// The first transfer sends only the read command in slot 2 and does not wait
					// for a reply.
					DataBuffer.data[NumReadWords - 1].dataVal = m_AdInfo.ReadCmd;
					try
					{ BufferMgr.WriteNoWait(DataBuffer, DataBuffer.Size); }

					catch (Exception exc)
					{ SerialAddressBufferMgr.TimeStampRuntimeError("AD5232RegAddressP1::vread, " + exc.Message); }
					
					// The same buffer is reused for the second transfer, with the no-op in place
					// of the read command. The empty loop that follows spins the calling thread
					// until ReadDelay has passed.
					DataBuffer.data[NumReadWords - 1].dataVal = m_AdInfo.NopCmd;
                    delayTmr.SetDelay(m_AdInfo.ReadDelay);
                    while (!delayTmr.DelayDone())
                    {
                    }
                    SetupBlockingIo();
					try
					{ BufferMgr.ReadWait(DataBuffer, DataBuffer.Size, tmpData, NumReadWords * 2, BufferIoCtrl); }

					catch (Exception exc)
					{ SerialAddressBufferMgr.TimeStampRuntimeError("AD5232RegAddressP1::vread, " + exc.Message); }
				}
				
				// Keeps the low byte of the reply to the no-op. The result is zero if ReadWait
				// threw, because tmpData is then never filled.
				rtrn = (byte)(tmpData[NumReadWords - 1]);
			}
		}
	}
}
