/*
 * Reads and writes byte-wide registers over 24-bit serial transfers. In each command word, bits 8
 * to 20 hold a 13-bit register number and the low byte holds the data. Writes of any width are
 * narrowed to a byte and passed to WriteToReg, which queues one three-packet transfer without
 * waiting. Reads of any width go through the byte read. That read sets bit 23 of the command,
 * blocks in ReadWait for the reply, and keeps the low byte of reply word 2. The wider read
 * overloads zero-extend that byte.
 */
using System;
using System.Threading;
using System.Diagnostics;
using PelraRel.Physics.Logging;

namespace HwMgr.Addresses.Serial
{
	[SimulationType (typeof (RamAddress))]
	[XmlType ("HMC7043")]
	class HMC7043Address : SerialAddress
	{
		private const int READ_PACKETS = 3 ;
		protected int m_RegNum ;

		public HMC7043Address (Devices.HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)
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
			get { return (AccessType.ReadWrite) ; }
		}

		public override void Init ()
		{
			base.Init () ;
			return ;
		}

		protected override void vread (out byte rtrn)
		{
			UInt32[] rcvPackets = new UInt32[READ_PACKETS] ;
			using (SpieDataBuffer<LongPack> pktBuf = new SpieDataBuffer<LongPack> (READ_PACKETS))
			{
				SetupHeader<LongPack> (pktBuf, READ_PACKETS) ;
				SetupAddressAndDirection<LongPack> (pktBuf, 24, true, false) ;
				// For example, register 0x0A gives (0x0A << 8) | 0x800000 = 0x800A00. Bit 23 is
				// what separates this read command from a write, which leaves it clear.
				UInt64 cmdVal = (UInt64)(((m_RegNum & 0x1FFF) << 8) | 0x800000) ;
				pktBuf.data[2].dataVal = cmdVal;

				SetupBlockingIo() ;
				try
				{
					BufferMgr.ReadWait (pktBuf, pktBuf.Size, rcvPackets, (uint) (sizeof (UInt32) * rcvPackets.Length), BufferIoCtrl, -1) ;
				}
				catch (Exception e)
				{
					// The failure is only logged, and execution falls through to extract a value
					// from whatever rcvPackets holds.
					SerialAddressBufferMgr.TimeStampRuntimeError ("HMC7043Address.vRead, " + e.Message) ;
				}
				// Reply word 2 carries the register contents. If ReadWait threw before filling
				// rcvPackets, the array keeps its zero fill and the read yields 0.
				rtrn = (byte) (rcvPackets[2] & 0xFF) ;
			} ;
			return ;
		}

		protected override void vread (out UInt32 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC7043Address::vread(uint) size mismatch");
		    byte valueTmp;
		    vread (out valueTmp);
			rtrn = valueTmp ;
			return ;
		}

		protected override void vread (out UInt64 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC7043Address::vread(ulong) size mismatch");
		    byte valueTmp ;
			vread (out valueTmp) ;
			rtrn = valueTmp ;
			return ;
		}

		protected override void vread (out UInt16 rtrn)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC7043Address::vread(ulong) size mismatch");
		    byte valueTmp ;
			vread (out valueTmp) ;
			rtrn = valueTmp ;
			return ;
		}

		protected override void vwrite (byte value, UInt32 bitEnable = 0)
		{
            this.WriteToReg(m_RegNum, value);

			return ;
		}

        /// <summary>
        /// Builds and queues a single write command for any register number passed in, not only
        /// m_RegNum. For example, register 0x0A with value 0x3C gives 0x0A00 | 0x3C = 0x0A3C.
        /// Register numbers above 0x1FFF are cut to 13 bits, so bit 23 stays clear.
        /// </summary>
        protected void WriteToReg(int regAddress, byte value)
        {
            UInt16[] rtrn = new UInt16[READ_PACKETS];
            using (SpieDataBuffer<LongPack> pktBuf = new SpieDataBuffer<LongPack>(READ_PACKETS))
            {
                this.SetupHeader<LongPack>(pktBuf, READ_PACKETS);
                this.SetupAddressAndDirection<LongPack>(pktBuf, 24, true, false);
                UInt64 cmdVal = (UInt64)((regAddress & 0x1FFF) << 8);
                cmdVal |= value;
                pktBuf.data[2].dataVal = cmdVal;

                try
                {
                    BufferMgr.WriteNoWait(pktBuf, pktBuf.Size);
                }
                catch (Exception e)
                {
                    SerialAddressBufferMgr.TimeStampRuntimeError("HMC7043Address.vWrite, " + e.Message);
                }
            }

            return;
        }

        protected override void vwrite (UInt32 value, UInt32 bitEnable = 0)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC7043Address::vwrite(uint8) size mismatch");
		    // The cast keeps only the low 8 bits, so 0x1234 writes 0x34.
		    vwrite ((byte) value, bitEnable) ;
			return ;
		}

		protected override void vwrite (UInt16 value, UInt32 bitEnable = 0)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC7043Address::vwrite(uint8) size mismatch");
		    vwrite((byte)value, bitEnable);
			return ;
		}

		protected override void vwrite (UInt64 value, UInt32 bitEnable = 0)
		{
		    PelraRel.Physics.Logging.PhysicsTrace.Trace (TraceEventType.Verbose, "HMC7043Address::vwrite(uint8) size mismatch");
		    vwrite((byte)value, bitEnable);
			return ;
		}
	}
}
