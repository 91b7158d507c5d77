/*
 * Exposes an ADF4350 register as a four-byte, write-only address behind Spartan6 host access
 * register 9. ConfigureTransport builds a fresh ILBAIFPacketRegisterAddress, runs
 * CommonTransportSetup, and records the low three bits of RegAddress as the target. Every write is
 * then turned into a 32-bit word whose low three bits are replaced by that target before it is
 * sent.
 */
using System;
using System.Diagnostics;
using System.Threading;
using HwMgr.Devices;
using PelraRel.Physics.Logging;
using System.Xml.Serialization;

namespace HwMgr.Addresses.Serial.Aif255
{
	[XmlType("AIFS6ADF4350")]
	public class ADF4350Spartan6RegAIFPacketAddress : PSoCAIFPacketAddress
	{
		/// <summary>
		/// Low three bits of RegAddress, set by ConfigureTransport; it stays 0 until that runs.
		/// </summary>
		UInt32 m_TargetAddress;
		private const byte Spartan6ADF4350Register = 9;
		private const byte Spartan6ADF4350DataSize = 4;
		private const byte ADF4350AddressMask = 0x7;

		public ADF4350Spartan6RegAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle):base(devIn, abortHandle)
		{
		}
		public override UInt32 Size { get { return Spartan6ADF4350DataSize; } set { } }

		public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

		protected override void ConfigureTransport()
		{
			//managing Transport setup in here since Aif Size is determined by Address type and its not known externally
			//--------------------------------------------------------
			m_Transport = new ILBAIFPacketRegisterAddress(m_SerialDevice, m_AbortEvent, 2, 1);

            CommonTransportSetup();

            // Example: RegAddress 0x0A gives target 2.
            m_TargetAddress = (UInt32)(RegAddress & ADF4350AddressMask);
			if (m_Transport != null)
			{
				m_Transport.Control = Spartan6ADF4350Register;
				((ILBAIFPacketRegisterAddress)m_Transport).ConfigureTransport(RegDataSize3, 0, 0, WriteCmd, 0, 0, 1);//16 bit data size since src dest false
			}
		}

		protected override void vread(out byte rtrn)
		{
			// Reads are not supported: a debug build fails the assertion, and otherwise 0 is
			// returned.
			Debug.Assert(false);
			rtrn = 0;
		}

		protected override void vread(out UInt16 rtrn)
		{
			Debug.Assert(false);
			rtrn = 0;
		}

		protected override void vread(out uint rtrn)
		{
			Debug.Assert(false);
			rtrn = 0;
		}

		protected override void vread(out UInt64 rtrn)
		{
			Debug.Assert(false);
			rtrn = 0;
		}

		protected override void vwrite(byte value, uint bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "ADF4350Spartan6RegAIFPacketAddress::vwrite(byte) size mismatch");
			// Zero-extends to 32 bits, so the value's own low three bits are still overwritten by
			// the target.
			vwrite((UInt32)value, 0);
		}

		protected override void vwrite(ushort value, uint bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "ADF4350Spartan6RegAIFPacketAddress::vwrite(UInt16) size mismatch");
			vwrite((UInt32)value, 0);
		}

		protected override void vwrite(uint value, uint bitEnable = 0)
		{
			// Clears bits 0-2 and inserts the target: value 0x00580005 with target 2 is sent as
			// 0x00580002.
			m_Transport.write((value&0xFFFFFFF8) | m_TargetAddress, false);
		}

		protected override void vwrite(UInt64 value, uint bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Information, "ADF4350Spartan6RegAIFPacketAddress::vwrite(UInt64) size mismatch");
			PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
			// Keeps only the low 32 bits of the 64-bit value.
			vwrite((UInt32)value, 0);
		}
	}
}
