using System;
using System.ComponentModel;
using System.Threading;
using HwMgr.Devices;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using System.Diagnostics;

namespace HwMgr.Addresses.Serial
{
	/// <summary>
	/// Base for multiplexed converter reads: one frame sends the register select, pauses, then
	/// clocks out a 12-bit result.
	/// </summary>
	[SimulationType (typeof (RamAddress))]
	public abstract class MuxAdcAddress : SerialAddress
	{
		private const int READ_PACKETS = 5;
		
		//------------------------------
		// Protected data members
		//------------------------------
		protected UInt16 m_DataStart;			// bit position of the 0
		protected UInt16 m_DataWidth;				// # of bits in the adc's data 
		
		protected UInt16 m_RegStart;
		protected UInt16 m_RegWidth;
		protected UInt16 m_RegClearMask;
		protected UInt16 m_RegSetMask;

		protected UInt16 m_PacketWidth;			// how many bits in a packet
		protected UInt16 m_Shift;				// the amount of shift to get data & set equal
		protected UInt16 m_PauseCount;			// the number of clocks to pause between xfers
		protected int m_ReturnDataIndex;

		protected UInt16 m_PacketShadow;		// the packet value sent to the SSC
		protected UInt16 m_SetMask;				// a mask for bits we want
		private UInt16 m_ClearMask;				// a mask to clear the bits we don't want
		protected int m_RegNum;

		//-----------------------
		// Constructor
		//-----------------------
		public MuxAdcAddress (HardwareDevice hdwIn, EventWaitHandle abortHandle) : base (hdwIn, abortHandle) {
			// The result comes back in the last of the five packets.
			m_ReturnDataIndex = READ_PACKETS - 1;
		}

		//-----------------------
		public override AccessType DefaultAccess {
			get { return AccessType.ReadOnly; }
		}

		//-----------------------
		[XmlProperty ("register")]
		public int Register { 							
			get { return m_RegNum; } 
			set { m_RegNum = value; } 
		}

		// Initialize variables
		//-----------------------
		public override void Init() {
			base.Init();
			// InitialValue seeds the outgoing packet; SetupMasksForData then adds the register
			// select and conversion bit.
			m_PacketShadow = (UInt16) InitialValue;
			m_DataStart = 0;
			m_DataWidth = 12;
			m_RegStart = 12;
			m_RegWidth = 4;
			// Clear mask keeps the low 12 bits of the outgoing word, so in ReadOnly mode the
			// register field in bits 12 to 15 is dropped.
			m_RegClearMask = ILB_MAX_PAUSE_COUNT;
			m_RegSetMask = 0x0000;
			m_PacketWidth = 16;
			m_Shift = m_DataStart;
			m_PauseCount = 1;
		}

		//-----------------------
		protected void SetupMasksForData() {
			// calculate the masks for setting the data
			int ii = 0;
			m_SetMask = 0;
			// Builds a mask of m_DataWidth ones: a width of 12 gives 0x0FFF.
			for (; ii < m_DataWidth; ii++) {
				m_SetMask = (UInt16) ((m_SetMask << 1) | 1);
			}
			m_ClearMask = (UInt16) (~(m_SetMask << m_Shift));

			// establish register select vals
			ii = 0;
			UInt16 a = 0;
			for (; ii < m_RegWidth; ii++) {
				a = (UInt16)((a << 1) | 1);
			}
			// Register numbers wider than m_RegWidth wrap: with 4 bits, register 18 becomes 2.
			m_RegNum = m_RegNum & a;					// clear any bits we dont want
			m_PacketShadow &= (UInt16) ~(a << m_RegStart);// clear reg bits in shadow
			m_PacketShadow |= (UInt16)((m_RegNum << m_RegStart)); // mask desired reg bits

			// set the conversion bit
			m_PacketShadow |= (0x01 << 10);
		}
		//-----------------------
		protected override void vread(out byte rtrn) {
			PhysicsTrace.Trace (TraceEventType.Information, "MuxAdcAddress::vread(uint8&) size mismatch");
			PhysicsTrace.Trace (TraceEventType.Information, "  WARNING: Potential return magnitude loss");
			
			UInt16 wrd;
			vread(out wrd);
			rtrn = (byte)wrd;
		}

		//-----------------------
		protected override void vread (out UInt32 rtrn) {
			PhysicsTrace.Trace (TraceEventType.Verbose, "MuxAdcAddress::vread(uint) size mismatch");
			UInt16 wrd;
			vread(out wrd);
			rtrn = wrd;
		}
		
		protected override void vread (out UInt64 rtrn) {
			PhysicsTrace.Trace (TraceEventType.Verbose, "MuxAdcAddress::vread(ulong) size mismatch");
			UInt16 wrd;
			vread (out wrd);
			rtrn = wrd;
		}
		
		//-----------------------
		protected override void vread(out UInt16 rtrn) {
			UInt16[] dataRead = new UInt16[READ_PACKETS];

			// Setup ncessary state
			using (SpieDataBuffer<WordPack> DataPacket = new SpieDataBuffer<WordPack> (READ_PACKETS)) {
				
				// Setup header word
				SetupHeader<WordPack> (DataPacket, READ_PACKETS);

				// Setup describing state for address dependency
				SetupAddressAndDirection<WordPack> (DataPacket, m_PacketWidth, true, false);				

				// In read-write modes the last written shadow value is sent; otherwise the stored
				// packet is sent with the clear and set masks applied.
				if ((Access == AccessType.ReadWrite) || (Access == AccessType.WriteRead)) {
					rtrn = this.Shadow.u16;
				}
				else {
					rtrn = m_PacketShadow;
					rtrn &= m_RegClearMask;
					rtrn |= m_RegSetMask;
				}
				DataPacket.data [2].dataVal = rtrn;

				// The send packet
				DataPacket.data [3].cmdVal = (0x1000 + 0x004F);
				// Pause of m_PauseCount clocks between the select packet and the read packet.
				DataPacket.data [3].dataVal = m_PauseCount;

				// The read/write packet
				DataPacket.data [4].cmdVal = (UInt16) ((m_PacketWidth << 8) + 0x001B);
				if (DataOrder.LsbFirst == Order) 	{
					// Flag 0x20 in the read packet's command word is set when the data order is
					// LSB first.
					DataPacket.data [4].cmdVal |= 0x20;
				}

				if ((Access == AccessType.ReadWrite) || (Access == AccessType.WriteRead)) {
					rtrn = this.Shadow.u16;
				}
				else {
					rtrn = m_PacketShadow;
					rtrn &= m_RegClearMask;
					rtrn |= m_RegSetMask;
				}
				DataPacket.data [4].dataVal = rtrn;


				// Setup control of actual port
				SetupBlockingIo ();
				
				// Read device conversion result
				try {
					BufferMgr.ReadWait (DataPacket, DataPacket.Size, dataRead, 
						(2 * (UInt32)dataRead.Length), BufferIoCtrl);

				}
				catch (Exception vr) {
					SerialAddressBufferMgr.TimeStampRuntimeError (
						"MuxAdcAddress.vRead, " + vr.Message);
				}
			}

			// Extract returned data
			rtrn = (dataRead [m_ReturnDataIndex]);
			// Shift the result down to bit 0, then keep m_DataWidth bits; m_SetMask is zero until
			// SetupMasksForData has been called.
			rtrn = (ushort)(rtrn >> m_Shift);
			rtrn &= m_SetMask;

		}

		//-----------------------
		protected override void vwrite(byte value, UInt32 bitEnable = 0) {
			vwrite ((UInt16)value, 0);
		}
		
		protected override void vwrite(UInt32 value, UInt32 bitEnable = 0) {
			vwrite ((UInt16)value, 0);
		}

		protected override void vwrite(UInt64 value, UInt32 bitEnable = 0) {
			vwrite ((UInt16)value, 0);
		}
       
		protected override void vwrite(UInt16 value, UInt32 bitEnable = 0) {
			Debug.Assert (false);
		}
	}
}
