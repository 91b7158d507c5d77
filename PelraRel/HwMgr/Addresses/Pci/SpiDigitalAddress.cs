/*
 * Reads and writes one register of an SPI-attached device by driving a set of latches instead of
 * PCI memory. Init parses the hex register address, and PostInit looks the latches up by their
 * configured names plus ExtensionString. Each access reruns the bus setup (reset, mode, device
 * select and rate divider). It then pushes frames through the write-data latch, pulsing the start
 * latch and sleeping 10 ms after each frame. SpiDevice picks the frame layout: "ClockBuffer" sends
 * address and data in one frame, while any other value first selects a page from the address's
 * high byte. Every access width is funnelled to the 32-bit paths.
 */
using System;
using System.Diagnostics;
using System.Threading;

using PelraRel.Physics.Logging;
using HwMgr.Devices;
using HwMgr.Latches;

namespace HwMgr.Addresses.Pci
{
	[XmlType("SpiDigitalHMC7043")]  // Must match <type>XXXXXXXXXX</type> in the Address2Model
	[SimulationType(typeof(SpiDigitalAddress))]
	class SpiDigitalAddress : PciAddress
	{
		/// <summary>
		/// Public latch fields. GetLatches fills only those still null, so latches assigned before
		/// PostInit are kept.
		/// </summary>
		public Latch ml_SPI_Interface_Reset;
		public Latch ml_SPI_Interface_Mode;
		public Latch ml_SPI_Mode;
		public Latch ml_SPI_Rate;
		public Latch ml_SPI_Device_Select;
		public Latch ml_SPI_Read_Write_Length ;
		public Latch ml_SPI_Write_Data;
		public Latch ml_SPI_Read_Data;
		public Latch ml_SPI_Start_Control;
		public Latch ml_SPI_Interface_Status;
		/// <summary>
		/// Register address parsed once by Init and used by every read and write.
		/// </summary>
		private UInt32 m_Register;



		#region XMLProperties
		[XmlProperty("register")]
		public String Register { get; set; }

		[XmlProperty("speed")]
		public int Speed { get; set; }

		[XmlProperty("spidevice")]
		public String SpiDevice { get; set; }


		[XmlProperty("spiinterfaceresetlatchname")]
		public string SpiInterfaceResetLatchName { get; set; }
		[XmlProperty("spiinterfacemodelatchname")]
		public string SpiInterfaceModeLatchName { get; set; }
		[XmlProperty("spimodelatchname")]
		public string SpiModeLatchName { get; set; }
		[XmlProperty("spiratelatchname")]
		public string SpiRateLatchName { get; set; }
		[XmlProperty("spideviceselectlatchname")]
		public string SpiDeviceSelectLatchName { get; set; }
		[XmlProperty("spireadwritelengthlatchname")]
		public string SpiReadWriteLengthLatchName { get; set; }
		[XmlProperty("spiwritedatalatchname")]
		public string SpiWriteDataLatchName { get; set; }
		[XmlProperty("spireaddatalatchname")]
		public string SpiReadDataLatchName { get; set; }
		[XmlProperty("spistartcontrollatchname")]
		public string SpiStartControlLatchName { get; set; }
		[XmlProperty("spiinterfacestatuslatchname")]
		public string SpiInterfaceStatusLatchName { get; set; }

		#endregion

		public SpiDigitalAddress(HardwareDevice devIn)
			:
			base(devIn)
		{

		}
		public override AccessType DefaultAccess
		{
			get
			{
				return AccessType.ReadWrite;
			}
		}
		public override void Init()
		{
			base.Init();

			// Register is parsed as hex without a 0x prefix, so "1A" gives 26. A null or malformed
			// string throws here.
			m_Register = UInt32.Parse(this.Register, System.Globalization.NumberStyles.AllowHexSpecifier);
		}

		public override void PostInit()
		{
			base.PostInit();
			// If any latch stays null, the setup, write or read below skips the latch operations
			// that depend on it.
			this.GetLatches();
		}

		protected override void vread(out byte rtrn)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "SpiDigitalAddress::vread(byte) size mismatch");
			UInt32 red;
			this.vread(out  red );
			// The 32-bit register value is truncated to its low 8 bits.
			rtrn = (byte)red;
		}

		protected override void vread(out UInt32 rtrn)
		{
			// rtrn must be assigned before it is passed by ref. If a needed latch is null,
			// SpiRegisterRead leaves it at 0.
			rtrn = 0;

			this.SpiRegisterRead(this.m_Register, ref rtrn);
		}

		protected override void vread(out UInt64 rtrn)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "SpiDigitalAddress::vread(ulong) size mismatch");
			UInt32 red;
			this.vread(out red);
			// The 32-bit result is zero-extended into the 64-bit value.
			rtrn = red;
		}
		protected override void vread(out UInt16 rtrn)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "SpiDigitalAddress::vread(ulong) size mismatch");
			UInt32 red;
			this.vread(out red);
			rtrn = (UInt16)red;
		}

		protected override void vwrite(byte value, UInt32 bitEnable = 0)
		{

			PhysicsTrace.Trace(TraceEventType.Verbose, "SpiDigitalAddress::vwrite(uint8) size mismatch");
			// The value is widened to 32 bits, so every width ends in the same register write.
			vwrite((UInt32)value,0);
		}
		protected override void vwrite(UInt32 value, UInt32 bitEnable = 0)
		{

			PhysicsTrace.Trace(TraceEventType.Verbose, "SpiDigitalAddress::vwrite(uint8) size mismatch");

			// In the paged layout, only the low byte of value is sent; the ClockBuffer layout also
			// keeps just the low byte.
			this.SpiRegisterWrite(m_Register,value );


		}

		protected override void vwrite(UInt16 value, UInt32 bitEnable = 0)
		{

			PhysicsTrace.Trace(TraceEventType.Verbose, "SpiDigitalAddress::vwrite(uint8) size mismatch");
			vwrite((UInt32)value, 0);

		}

		protected override void vwrite(UInt64 value, UInt32 bitEnable = 0)
		{
			PhysicsTrace.Trace(TraceEventType.Verbose, "SpiDigitalAddress::vwrite(uint8) size mismatch");
			// The cast keeps the low 32 bits, and the write path then keeps only the low 8 bits of
			// those.
			vwrite((UInt32)value, 0);
		}
		#region Private Methods
		/// <summary>
		/// Each latch name is the configured property followed by ExtensionString, which lets the
		/// same configuration serve several instances.
		/// </summary>
		private void GetLatches( )
		{
			if (this.ml_SPI_Interface_Reset == null)
			{
				this.ml_SPI_Interface_Reset = HardwareManager.Instance.GetLatch( this.SpiInterfaceResetLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Interface_Mode == null)
			{
				this.ml_SPI_Interface_Mode = HardwareManager.Instance.GetLatch(this.SpiInterfaceModeLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Device_Select == null)
			{
				this.ml_SPI_Device_Select = HardwareManager.Instance.GetLatch(this.SpiDeviceSelectLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Rate == null)
			{
				this.ml_SPI_Rate = HardwareManager.Instance.GetLatch(this.SpiRateLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Mode == null)
			{
				this.ml_SPI_Mode = HardwareManager.Instance.GetLatch(this.SpiModeLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Read_Write_Length == null)
			{
				this.ml_SPI_Read_Write_Length = HardwareManager.Instance.GetLatch(this.SpiReadWriteLengthLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Write_Data == null)
			{
				this.ml_SPI_Write_Data = HardwareManager.Instance.GetLatch(this.SpiWriteDataLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Read_Data == null)
			{
				this.ml_SPI_Read_Data = HardwareManager.Instance.GetLatch(this.SpiReadDataLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Start_Control == null)
			{
				this.ml_SPI_Start_Control = HardwareManager.Instance.GetLatch(this.SpiStartControlLatchName + this.ExtensionString);
			}
			if (this.ml_SPI_Interface_Status == null)
			{
				this.ml_SPI_Interface_Status = HardwareManager.Instance.GetLatch(this.SpiInterfaceStatusLatchName + this.ExtensionString);
			}
		}
		
		private void SpiRegisterSetup( )
		{
			double max_spi_bus_clock_rate_Hz = 1;
			double local_divider_ratio = 1;
			// Setup runs only when all five configuration latches exist. Otherwise it does
			// nothing, and the caller goes on without reconfiguring the bus.
			if ((this.ml_SPI_Interface_Reset != null)
				&&
				(this.ml_SPI_Interface_Mode != null)
				&&
				(this.ml_SPI_Device_Select != null)
				&&
				(this.ml_SPI_Rate != null)
				&&
				(this.ml_SPI_Mode != null)
				)
			{
				// Reset and interface mode are set the same way for both device types, before the
				// device-specific values.
				this.ml_SPI_Interface_Reset.Set(1, false);
				this.ml_SPI_Interface_Mode.Set(0x00000000, false);
				// A null or unrecognised SpiDevice falls to the default branch, the same as
				// "ClockSynthesizer".
				switch (SpiDevice)
				{
					case "ClockBuffer":
						this.ml_SPI_Mode.Set(0x00000000, false);
						this.ml_SPI_Device_Select.Set(0x00000001, false);
						max_spi_bus_clock_rate_Hz = 100000.0;
						local_divider_ratio = 256;
						// The clamp keeps the divider within 0..1023, and 256 passes through
						// unchanged.
						if (local_divider_ratio > 1023)
						{
							local_divider_ratio = 1023;
						}
						if (local_divider_ratio < 0)
						{
							local_divider_ratio = 0;
						}


						this.ml_SPI_Rate.Set((uint)local_divider_ratio, false);
						


					break;
					case "ClockSynthesizer":
					default:
						this.ml_SPI_Mode.Set(0x00000000, false);
						this.ml_SPI_Device_Select.Set(0x00000002, false);
						max_spi_bus_clock_rate_Hz = 1000000.0;
						local_divider_ratio = (62500000.0 / (2.0 * max_spi_bus_clock_rate_Hz)) - 1.0;
						// This assignment replaces the ratio computed just above, so the rate
						// latch receives 256 in this branch as well.
						local_divider_ratio = 256;
						if (local_divider_ratio > 1023)
						{
							local_divider_ratio = 1023;
						}
						if (local_divider_ratio < 0)
						{
							local_divider_ratio = 0;
						}


						this.ml_SPI_Rate.Set((uint) local_divider_ratio , false);
						

						break;
				}
			}
		}
		private bool SpiRegisterWrite( UInt32 address, UInt32 data)
		{
			bool writeSuccess = false;
			UInt32 retry = 0;
			// Setup runs before every transfer, so device select and rate always match SpiDevice
			// when the frames are sent.
			this.SpiRegisterSetup();
			if ((this.ml_SPI_Read_Write_Length != null )
				&&
				(this.ml_SPI_Write_Data != null)
				&&
				(this.ml_SPI_Start_Control != null)
				&&
				(this.ml_SPI_Interface_Status != null)
				)
			{
				switch (this.SpiDevice)
				{
					case "ClockBuffer":
						this.ml_SPI_Read_Write_Length.Set(0x00000018, false);
						// One frame carries address and data. For example, address 0x0123 and data
						// 0x45 give (0x12300 | 0x45) << 8 = 0x1234500.
						address &= 0x1FFF;
						data &= 0xFF;
						UInt32 write_value = 0;
						write_value |= address << 8;
						write_value |= data;
						write_value <<= 8;
						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						// The fixed 10 ms sleep after each start pulse is the only wait between
						// frames.
						Thread.Sleep(10);
	
						// This branch reads no status, so writeSuccess stays false and the method
						// returns false for a ClockBuffer write.
						break;
					case "ClockSynthesizer":
					default:
						this.ml_SPI_Read_Write_Length.Set(0x00000010, false);
						// Four frames, each shifted left by 16. With address 0x0123 and data 0x45,
						// they are 0x00010000, then 0x40010000 carrying the page byte 0x01, then
						// 0x00230000 carrying the low address byte, then 0x40450000 carrying the
						// data.
						UInt32 write_high_order = 0x1;					// HMC7043 requirement
						UInt32 pageHigh = (address & 0xff00) >> 8;
						write_value = write_high_order << 16;

						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);


						write_high_order = 0x1 << 14;
						write_high_order += pageHigh;
						write_value = write_high_order << 16;

						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);

						address &= 0xFF;
						write_value = address << 16;
						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);
						
						data &= 0xFF;
						write_high_order = 0x0 << 15;
						write_high_order |= 0x1 << 14;
						write_value = (write_high_order | data) << 16;
						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);
						
						
						// Only the status read after the last frame decides the result: the write
						// succeeds when bit 0x40 is clear.
						this.ml_SPI_Interface_Status.Get(ref retry);
						if ((retry & 0x40) == 0x00000000)
						{
							writeSuccess = true;
						}
						if (!writeSuccess)
						{
							retry++;
						}

	
						break;
				}
				
				retry++;
			}
			return writeSuccess;
		}
		private bool SpiRegisterRead(UInt32 address, ref UInt32 data)
		{
			bool readSuccess = false;
			UInt32 retry = 0;
			// The read path uses the same setup and the same latch checks as the write path, plus
			// the read-data latch.
			this.SpiRegisterSetup();
			if ((this.ml_SPI_Read_Write_Length != null)
				&&
				(this.ml_SPI_Write_Data != null)
				&&
				(this.ml_SPI_Read_Data != null)
				&&
				(this.ml_SPI_Start_Control != null)
				&&
				(this.ml_SPI_Interface_Status != null)
				)
			{
				switch (this.SpiDevice)
				{
					case "ClockBuffer":
						this.ml_SPI_Read_Write_Length.Set(0x00080010, false);
						address &= 0x1FFF;
						// For address 0x0123, the frame is (0x00800000 | 0x12300) << 8 =
						// 0x81230000.
						UInt32 write_value = 0x00800000;
						write_value |= (address << 8);
						write_value <<= 8;
						
						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);
						this.ml_SPI_Interface_Status.Get(ref retry);
						if ((retry & 0x40) == 0x00000000)
						{
							readSuccess = true;
						}
						if (!readSuccess)
						{
							retry++;
						}
						// The data latch is read whether or not the status reported success, so
						// data is filled even when the method returns false.
						this.ml_SPI_Read_Data.Get(ref data);

						break;
					case "ClockSynthesizer":
					default:
						// The first three frames repeat the write path's page-select and address
						// sequence.
						this.ml_SPI_Read_Write_Length.Set(0x00000010, false);
						UInt32 write_high_order = 0x1;					// HMC7043 requirement
						UInt32 pageHigh = (address & 0xff00) >> 8;
						write_value = write_high_order << 16;

						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);


						write_high_order = 0x1 << 14;
						write_high_order += pageHigh;
						write_value = write_high_order << 16;

						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);

						address &= 0xFF;
						 write_value = address << 16;
						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);

						this.ml_SPI_Interface_Status.Get(ref retry);
						// The length latch is then changed, and a final frame of 0x80000000 is
						// sent; the data is read after that frame completes.
						this.ml_SPI_Read_Write_Length.Set(0x00080008, false);
						write_value = 0x80000000;
						this.ml_SPI_Interface_Status.Get(ref retry);
						this.ml_SPI_Write_Data.Set(write_value, false);
						this.ml_SPI_Start_Control.Set(0x00000001, false);
						Thread.Sleep(10);
						this.ml_SPI_Interface_Status.Get(ref retry);
						// As in the write path, success means bit 0x40 of the status latch is
						// clear after the last frame.
						if ((retry & 0x40) == 0x00000000)
						{
							readSuccess = true;
						}
						if (!readSuccess)
						{
							retry++;
						}
						this.ml_SPI_Read_Data.Get(ref data);

						break;
				}

			}
			return readSuccess;
		}
		#endregion
	}
}
