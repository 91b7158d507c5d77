/*
 * Exposes AD9510 and AD9518 registers as one-byte, read-write addresses reached through a Spartan6
 * host access register over an AIF packet transport. The shared base class builds an
 * ILBAIFPacketRegisterDeviceAddress in its constructor and stores the host access register number,
 * 7 or 8, in its Control field. Each derived ConfigureTransport runs CommonTransportSetup and then
 * programs that transport with a write address and a read address that differ only in bit 15.
 * Reads and writes of every width go through the byte overloads, so wider values are narrowed to,
 * or widened from, a single byte.
 */
using System;
using HwMgr.Devices;
using PelraRel.Physics.Logging;
using System.Diagnostics;
using System.Threading;
using System.Xml.Serialization;

namespace HwMgr.Addresses.Serial.Aif255
{
	[XmlType("AIFS6AD9510")]
	public class AD9510Spartan6RegAIFPacketAddress : AD951xSpartan6RegAIFPacketAddress
	{
		/// <summary>
		/// Passes 7 as the host access register, the same value as Spartan6AD9510Register.
		/// </summary>
		public AD9510Spartan6RegAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle):base(devIn, abortHandle, 7) { }
		protected override void ConfigureTransport()
		{
			//managing Transport setup in here since Aif Size is determined by Address type and its not known externally
			//--------------------------------------------------------
			//Configure the trasnport used by this( I was always using Control Address)
			ILBAIFPacketRegisterDeviceAddress TransControl = m_Transport as ILBAIFPacketRegisterDeviceAddress;
			CommonTransportSetup();
			// The read address is RegAddress with bit 15 set, e.g. RegAddress 0x0012 gives write
			// address 0x0012 and read address 0x8012.
			if (TransControl != null)
				TransControl.ConfigureTransport(RegDataSize3, RequestCmd, ReplyCmd, WriteCmd, 0, 1, 1, RegAddress, (UInt16)(RegAddress | AD951xReadPreambleMask));
		}
	}

	[XmlType("AIFS6AD9518")]
	public class AD9518Spartan6RegAIFPacketAddress : AD951xSpartan6RegAIFPacketAddress
	{
		/// <summary>
		/// Identical setup to the AD9510 class; only the host access register, 8, differs.
		/// </summary>
		public AD9518Spartan6RegAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle) : base(devIn, abortHandle, 8) { }
		protected override void ConfigureTransport()
		{
			//managing Transport setup in here since Aif Size is determined by Address type and its not known externally
			//--------------------------------------------------------
			//Configure the trasnport used by this( I was always using Control Address)
			ILBAIFPacketRegisterDeviceAddress TransControl = m_Transport as ILBAIFPacketRegisterDeviceAddress;
			CommonTransportSetup();
			if (TransControl != null)
				TransControl.ConfigureTransport(RegDataSize3, RequestCmd, ReplyCmd, WriteCmd, 0, 1, 1, RegAddress, (UInt16)(RegAddress | AD951xReadPreambleMask));
		}
	}

    public class AD951xSpartan6RegAIFPacketAddress : PSoCAIFPacketAddress
    {
		protected const UInt16 Spartan6AD9510Register = 7;
		protected const UInt16 Spartan6AD9518Register = 8;
		protected const UInt16 Spartan6AD951xDataSize = 1;
        /// <summary>
        /// OR-ed into RegAddress to form the read address, so a register address that already has
        /// bit 15 set makes the read and write addresses equal.
        /// </summary>
        protected const UInt16 AD951xReadPreambleMask = 0x8000;

		protected AD951xSpartan6RegAIFPacketAddress(HardwareDevice devIn, EventWaitHandle abortHandle, UInt16 hostAccessRegister):base(devIn, abortHandle)
		{
			// Created at construction, so the transport already exists when a derived
			// ConfigureTransport casts and configures it.
			m_Transport = new ILBAIFPacketRegisterDeviceAddress(devIn, abortHandle, 1, 1);
			m_Transport.Control = hostAccessRegister;
		}
		/// <summary>
		/// Fixed at one byte; assignments are ignored.
		/// </summary>
		public override UInt32 Size
		{
			get
			{
				return 1;
			}
			set
			{
			}
		}
		public override AccessType DefaultAccess
		{
			get
			{
				//Don't assume any special case where this would be Write only
				return AccessType.WriteRead;
			}
		}

		protected override void vread(out byte rtrn)
		{
			m_Transport.read(out rtrn);
		}

		/// <summary>
		/// Reads one byte and zero-extends it, so bits 8 and up of the result are always 0.
		/// </summary>
		protected override void vread(out UInt16 rtrn)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "AD951xSpartan6RegAIFPacketAddress::vread(UInt16&) size mismatch");
			byte Temp;
			vread(out Temp);
			rtrn = Temp;
		}

		protected override void vread(out uint rtrn)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "AD951xSpartan6RegAIFPacketAddress::vread(uint&) size mismatch");
			byte Temp;
			vread(out Temp);
			rtrn = Temp;
		}

		protected override void vread(out UInt64 rtrn)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "AD951xSpartan6RegAIFPacketAddress::vread(UInt64&) size mismatch");
			byte Temp;
			vread(out Temp);
			rtrn = Temp;
		}

		/// <summary>
		/// bitEnable is ignored; the whole byte is written.
		/// </summary>
		protected override void vwrite(byte value, UInt32 bitEnable = 0)
		{
			m_Transport.write(value);
		}

		/// <summary>
		/// Only the low byte is sent: 0x1234 is written as 0x34.
		/// </summary>
		protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Information, "AD951xSpartan6RegAIFPacketAddress::vwrite(UInt16) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");

			m_Transport.write((byte)value);
		}

		protected override void vwrite(uint value, UInt32 bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Information, "AD951xSpartan6RegAIFPacketAddress::vwrite(uint) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");

			m_Transport.write((byte)value);
		}

		protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Information, "AD951xSpartan6RegAIFPacketAddress::vwrite(UInt64) size mismatch");
            PhysicsTrace.Trace(TraceEventType.Information, "  WARNING: Potential data magnitude loss");

			m_Transport.write((byte)value);
		}
    }
}
