/*
 * Reads or writes one ADT7461 register through two latches rather than direct serial packets. The
 * control latch gets a word built from templates fixed in Init: mux select from bit 17, a read
 * flag at bit 16, the register from bit 8, and for writes the data in the low byte. Reads then
 * poll the read latch until it holds a byte value or two seconds pass. Both latches are looked up
 * by name on first use and cleared in Init.
 */
using System;
using System.ComponentModel;
using System.Threading;
using HwMgr.Devices;
using HwMgr.Latches;
using PelraRel.Physics.Timing;
using PelraRel.Physics.Logging;
using System.Diagnostics;
using System.Linq;

namespace HwMgr.Addresses.Serial
{
	[XmlType("MuxADT7461")]
	public class MuxADT7461Address : SerialAddress
	{
		//----------------------
		// Private data members
		//----------------------
		private int m_ReadReg = 0;			// The register we expect to read from the chip
		private int m_MuxSelect;			// Select for mux channel our ADT7461 is attached to
		/// <summary>
		/// Found on first use by name plus the device's ExtensionString; null until then.
		/// </summary>
		private Latch m_CtrlLatch;
		private Latch m_ReadLatch;


		uint m_ReadControlTemplate;
		uint m_WriteControlTemplate;


		/**************************************/
		// Constructor
		/**************************************/
		public MuxADT7461Address (HardwareDevice devIn, EventWaitHandle abortHandle) : base (devIn, abortHandle)
		{
			// Register used for writes when the configuration gives none.
			WriteReg = 0x00;
		}

		/**************************************/
		public override uint Size {
			// Always one byte; assignments are ignored.
			get { return 1; }
			set { ; }
		}

		/**************************************/
		public override AccessType DefaultAccess {
			get { return AccessType.ReadOnly; }
		}

		/**************************************/
		[XmlProperty ("writeregister")]
		public int WriteReg { get; set; }

		/**************************************/
		[XmlProperty ("muxselect")]
		public int MuxSelect { 
			get { return m_MuxSelect; }
			set { m_MuxSelect = value; }
		}

		/**************************************/
		[XmlProperty ("register")]
		public int ReadRegister { 
			get { return m_ReadReg; }
			set { m_ReadReg = value; }
		}

		/**************************************/
		public override void Init() {
			base.Init();

			// Setup for delayed connection
			m_CtrlLatch = null;
			m_ReadLatch = null;

			// If no mux select specified via Xml file then use alt temp sensor
			if (m_MuxSelect == 0) {
				m_MuxSelect = 5;
			}

			// MuxSelect 5 with register 1 gives 0xA0000 + 0x10000 + 0x100 = 0xB0100.
			m_ReadControlTemplate = (uint)((m_MuxSelect << 17) + (1 << 16) + (m_ReadReg << 8)); 
			// The write template has no read bit; WriteControl adds the data byte, so mux 5,
			// register 9 and value 0x20 give 0xA0920.
			m_WriteControlTemplate = (uint)((m_MuxSelect << 17) + (WriteReg << 8));
		}

		/**************************************/
		protected override void vwrite (byte value, uint bitEnable = 0) {
			// DefaultAccess is ReadOnly, so writes reach the latch only when Access is configured
			// otherwise. Each write waits 1 ms after setting the latch.
			if (Access == AccessType.ReadOnly) {
				Debug.Assert (false);
			}
			else 	{
				WriteControl (false, value);
				DoSbusDelay(1.0e-3, true);
			}
		}

		protected override void vwrite (ushort value, uint bitEnable = 0) {
			vwrite ((byte)value, 0);
		}

		protected override void vwrite (uint value, uint bitEnable = 0) {
			vwrite ((byte)value, 0);
		}

		protected override void vwrite (ulong value, uint bitEnable = 0) {
			vwrite ((byte)value, 0);
		}

		/******************************************/		
		// Virtual read value function
		/******************************************/		
		protected override void vread(out byte rtrn) {
			rtrn = 0;

			// Alternate register is read twice
			int reads = 1;
			if (1 == m_ReadReg) 	{
				reads = 2;
			}

			for (int ii = 0; ii < reads; ii++) {
				// Each pass rewrites the control latch and waits 100 ms before polling; only the
				// value from the last pass is kept.
				WriteControl(true, 0);		// Mux for read
				DoSbusDelay(100.0e-3, true);		// Wait for read
				rtrn = ReadReg();			// Read
			}

			// Return mux to the alt temp sensor
			if (1 == m_ReadReg && m_MuxSelect != 5) {
				// Puts mux select 5 back with the read bit and register cleared.
				m_CtrlLatch.Set((uint)(5 << 17), false);
				DoSbusDelay(1.0e-3, true);
			}

		}

		/******************************************/
		// Virtual read value function for HDWMGR
		/******************************************/
		protected override void vread(out UInt16 rtrn) {
			byte bRtrn = 0;
			vread(out bRtrn);
			rtrn = bRtrn;
		}
		
		protected override void vread(out UInt32 rtrn) {
			byte bRtrn = 0;
			vread(out bRtrn);
			rtrn = bRtrn;
		}

		protected override void vread(out UInt64 rtrn) {
			byte bRtrn = 0;
			vread(out bRtrn);
			rtrn = bRtrn;
		}

		/******************************************/
		private void WriteControl(bool read, byte value) {
			uint ctrl;

			if (read) {
				ctrl = m_ReadControlTemplate;
			}
			else {
				// Addition acts as OR here because the write template's low byte is zero.
				ctrl = m_WriteControlTemplate + value;
			}
			
			// First get latch address for secondary device
			if (null == m_CtrlLatch) {
				string lName = "LO_DB TEMP_SENSOR_CTRL" + m_SerialDevice.ExtensionString;
				m_CtrlLatch = HardwareManager.Instance.GetLatch (lName);
				if (null == m_CtrlLatch) 	{
					PhysicsTrace.Trace (System.Diagnostics.TraceEventType.Critical, 
						"MuxADT7461Address - Cannot find secondary latch: " + lName);
				}
			}
			
			// Write control
			m_CtrlLatch.Set(ctrl);
		}

		/******************************************/
		private byte ReadReg() {
			UInt16 ret = 0;					// Return from controller
				
			// First get latch address
			if (null == m_ReadLatch) {
				string lName = "LO_DB TEMP_SENSOR_READ" + m_SerialDevice.ExtensionString;
				m_ReadLatch = HardwareManager.Instance.GetLatch (lName);
				if (null == m_ReadLatch) 	{
					PhysicsTrace.Trace (System.Diagnostics.TraceEventType.Critical, 
						"MuxADT7461Address - Cannot find secondary latch: " + lName);
				}
			}

			// Two-second limit for the polling loop. ReadReg throws once it expires, and vread
			// does not catch, so the exception reaches the caller.
			DelayTimer dt = new DelayTimer();
			dt.SetDelay (2.0);
			bool delayDone = false;

			do {
							
				// The deadline is checked before the read, so one more read follows once it has
				// passed.
				if (dt.DelayDone())
					delayDone = true;

				DoSbusDelay(1.0e-3, true);		// Wait for read 
			
				// Read back value
				m_ReadLatch.Get (ref ret);
				
			} while (ret > 255 && !delayDone);

			// Values above 255 mean no result yet; such a value still present after the deadline
			// is reported as a timeout.
			if (ret > 255)
				throw new Exception ("MuxADT7461Address::ReadReg. ADT7461 Timeout");
			
			return (byte)ret;
		}
	}
}
