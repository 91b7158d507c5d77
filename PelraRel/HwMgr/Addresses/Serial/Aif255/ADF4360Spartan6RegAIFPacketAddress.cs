/*
 * Exposes an ADF4360 register as a four-byte, write-only address behind Spartan6 host access
 * register 10. ConfigureTransport first runs the base setup and takes the low two bits of
 * RegAddress as the target. When a transport exists, it is replaced with a new
 * ILBAIFPacketRegisterAddress configured for a 24-bit data width. Writes of any size become a
 * 32-bit word whose low two bits are replaced by the target; reads are not supported.
 */
using System;
using System.Diagnostics;
using System.Threading;
using PelraRel.Physics.Logging;
using HwMgr.Devices;
using System.Xml.Serialization;

namespace HwMgr.Addresses.Serial.Aif255
{
	[XmlType("AIFS6ADF4360")]
	public class ADF4360Spartan6RegAIFPacketAddress : PSoCAIFPacketAddress
	{
		private UInt32 m_TargetAddress;
		private const byte Spartan6ADF4360Register = 10;
		private const byte Spartan6ADF4360DataSize = 4;
		private const byte ADF4360AddressMask = 0x3;
		/// <summary>
		/// Passed to the transport as the data bit width, where the ADF4350 class passes 0.
		/// </summary>
		private const byte ADF4360DataBitWidth = 24;

		public ADF4360Spartan6RegAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle) :base(devIn, abortHandle){}

		public override UInt32 Size { get { return Spartan6ADF4360DataSize; } set { } }

		protected override void ConfigureTransport()
		{
			base.ConfigureTransport();//Access AddressingMode from Address
			m_TargetAddress = (UInt32)(RegAddress & ADF4360AddressMask);
			// The replacement transport is only created when the base setup left a transport in
			// place.
			if (m_Transport != null)
			{
				//managing Transport setup in here since Aif Size is determined by Address type and its not known externally
				//--------------------------------------------------------
				m_Transport = new ILBAIFPacketRegisterAddress(m_SerialDevice, m_AbortEvent, 4, 1);
				m_Transport.Control = Spartan6ADF4360Register;
				CommonTransportSetup();
				((ILBAIFPacketRegisterAddress)m_Transport).ConfigureTransport(RegDataSize3, 0, 0, WriteCmd, ADF4360DataBitWidth, 0, 1);//16 bit data size since src dest false
			}
		}

		public override AccessType DefaultAccess { get { return AccessType.WriteOnly; } }

		protected override void vread(out byte rtrn)
		{
			// Returns 0; Debug.Assert(false) flags the call in debug builds only.
			rtrn = 0;
            Debug.Assert(false);
        }

		protected override void vread(out UInt16 rtrn)
		{
			rtrn = 0;
			Debug.Assert(false);
        }

		protected override void vread(out uint rtrn)
		{
			rtrn = 0;
            Debug.Assert(false);
        }

		protected override void vread(out UInt64 rtrn)
		{
			rtrn = 0;
			Debug.Assert(false);
        }

		protected override void vwrite(byte value, uint bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "ADF4360Spartan6RegAIFPacketAddress::vwrite(byte) size mismatch");
			// Zero-extends to 32 bits before the target bits are inserted.
			vwrite((UInt32)value, 0);
		}

		protected override void vwrite(ushort value, uint bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "ADF4360Spartan6RegAIFPacketAddress::vwrite(UInt16) size mismatch");
			vwrite((UInt32)value, 0);
		}

		protected override void vwrite(uint value, uint bitEnable = 0)
		{
			// Clears bits 0-1 and inserts the target: value 0x00123456 with RegAddress 1 is sent
			// as 0x00123455.
			m_Transport.write((value & 0xFFFFFFFC) | m_TargetAddress, false);
		}

		protected override void vwrite(UInt64 value, uint bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Information, "ADF4360Spartan6RegAIFPacketAddress::vwrite(UInt64) size mismatch");
			PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");
			// Only the low 32 bits survive the cast.
			vwrite((UInt32)value, 0);
		}
	}
}
