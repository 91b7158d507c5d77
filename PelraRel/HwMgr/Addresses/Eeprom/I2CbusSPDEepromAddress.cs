#region using

using System;
using HwMgr.Addresses.I2C;
using HwMgr.Addresses.Pci;

using HwMgr.Devices;
using System.Threading;

#endregion using

namespace HwMgr.Addresses.Eeprom
{
	[XmlType("SPDEeprom")]
    [SimulationType(typeof(SPDVirtualEepromAddress))]
	public class I2CbusSPDEepromAddress : EepromAddress
	{
		#region data
		/// <summary>
		/// Only the low 3 bits of SlaveAddress are used. They are combined with the 0xA0
		/// device-type bits of the address byte.
		/// </summary>
		private const int SlaveAddressMask = 7;
		private const int AddressByteMask = 0xA0;
		private const int MaxNumBytes = 256;

		private HardwareDevice m_HardwareDev;
		private PciOffset m_WriteOffset;
		private PciOffset m_ReadOffset;
		private int m_WriteAddress;
		private int m_ReadAddress;
		private int m_SlaveAddress;
		private int m_BusFreq;
		private I2CbusMaster m_I2Cbus;
		#endregion data

		public I2CbusSPDEepromAddress(HardwareDevice devIn, EventWaitHandle abortHandle)
            : base(devIn, abortHandle)
		{
			m_HardwareDev = devIn;
			BusFreq = 70000;
		}

		#region public properties

		[XmlProperty("writeoffset")]
		public PciOffset WriteOffset
		{
			get 
			{
				return m_WriteOffset;
			}
			set 
			{
				m_WriteOffset = value;
			}
		}
		
		[XmlProperty("readoffset")]
		public PciOffset ReadOffset
		{
			get 
			{
				return m_ReadOffset;
			}
			set 
			{
				m_ReadOffset = value;
			}
		}

		[XmlProperty("writeaddress")]
		public int WriteAddress
		{
			get
			{
				return m_WriteAddress;
			}
			set
			{
				m_WriteAddress = value;
			}
		}

		[XmlProperty("readaddress")]
		public int ReadAddress
		{
			get
			{
				return m_ReadAddress;
			}
			set
			{
				m_ReadAddress = value;
			}
		}

		[XmlProperty("slaveaddress")]
		public int SlaveAddress
		{
			get
			{
				return m_SlaveAddress;
			}
			set
			{
				m_SlaveAddress = value;
			}
		}

		[XmlProperty("busfreq")]
		public int BusFreq
		{
			get
			{
				return m_BusFreq;
			}
			set
			{
				m_BusFreq = value;
			}
		}
		#endregion public properties

		#region Eeprom virtual interface

		/// <summary>
		/// Maximum SPD address is 255.
		/// </summary>
		public override int MaxAddress
		{
			get { return ( MaxNumBytes - 1 ); }
		}

		/// <summary>
		/// Serial devices report their bus address here, and all other devices report 0.
		/// </summary>
		public override int SlotValue
		{
			get
			{
				// returms 0 if this is not a serial device.....
				return ( ( m_HardwareDev is  SerialDevice ) ? ( m_HardwareDev as SerialDevice).DeviceAddress: 0 );
			}
		}
		#endregion

		#region IAddress Members
		public override void Init()
		{
			base.Init();
			// Create appropriate I2Cbus object, including bus frequency.
			// This is done here because Address.Iinit() needs to have been called first (because of SetSpeed).
			if ( m_HardwareDev is SerialDevice )
				m_I2Cbus = new I2CbusMasterILB( m_HardwareDev as SerialDevice, (ushort)m_WriteAddress, (ushort)m_ReadAddress, (1.0 / (4.0 * m_BusFreq)), false, m_SetSpeed, DevSpeed, m_AbortEvent );
			else if ( m_HardwareDev is PciDevice )
				m_I2Cbus = new I2CbusMasterPCI( m_HardwareDev as PciDevice, (int)m_WriteOffset.Value, (int)m_ReadOffset.Value, (1.0 / (4.0 * m_BusFreq)), true, (int)this.Size );

		}

		#endregion

        #region Intermediate IO Protocols
        /// <summary>
		/// Interface method only - not implemented
		/// </summary>
        public override void write( int byteCount, byte[] srcPtr, int startOffset )
		{
			// Writes are silently ignored for this address.
			return;
		}

		/// <summary>
		/// Reads an arbitrary amount of data from the hardwares eeprom.
		/// </summary>
		/// <param name="byteCount">Amount of data to read</param>
		/// <param name="trgtPtr">Location in which to store read back data</param>
		/// <param name="startOffset">Address from which to read</param>
        public override void read( int byteCount, byte[] trgtPtr, int startOffset )
		{
			// The bus is set up once per read and is always shut down on both the success path and
			// the error path.
			m_I2Cbus.SetupI2Cbus();		//call only once to speed up access

			// Execute read transaction.
			try
			{
				m_I2Cbus.SendStart();
				// This is a dummy write that sets the word address, followed by a repeated start
				// and a read. startOffset is cut to 8 bits here.
				m_I2Cbus.SendByte((byte)(AddressByteMask | I2CbusMaster.SlaveAddress((SlaveAddress & SlaveAddressMask)) | 0));	//Send slave address then Write bit = 0
				m_I2Cbus.ReceiveAck();
				m_I2Cbus.SendByte((byte)startOffset);		//next byte is addr/offset
				m_I2Cbus.ReceiveAck();
				m_I2Cbus.SendStart();
				m_I2Cbus.SendByte((byte)(AddressByteMask | I2CbusMaster.SlaveAddress((SlaveAddress & SlaveAddressMask )) | 1));	//Send slave address then Read bit = 1
				m_I2Cbus.ReceiveAck();
				
				// Retrieve read-back data.
				int trgtIdx = 0;
				// Every byte but the last is acknowledged. The last byte gets no acknowledge,
				// which tells the EEPROM to stop sending. A byteCount of 0 still reads one byte
				// into trgtPtr[0].
				for (int i = 1; i < byteCount; i++)
				{
					trgtPtr[trgtIdx++] = m_I2Cbus.GetByte();
					m_I2Cbus.SendAck();
				}
				trgtPtr[trgtIdx] = m_I2Cbus.GetByte();
				m_I2Cbus.NullAck();
				m_I2Cbus.SendStop();
			}
			catch (Exception)
			{
				m_I2Cbus.SendStop();
				m_I2Cbus.ShutdownI2Cbus();
				throw ;
			}

			m_I2Cbus.ShutdownI2Cbus();
		}
		#endregion

	} //end I2CbusSPDEepromAddress
}
