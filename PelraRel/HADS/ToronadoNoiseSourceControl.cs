using System;
using System.Collections;
using System.Net;
using System.Text;
using PelraRel.SAPhysics;

namespace HADS
{
	#region SNS related code blocks

	/// <summary>
	/// Drives either a diode noise source (DiodeType3200), switched by a single +28V latch, or a
	/// smart noise source (SNS). The SNS needs +28V, then a +15V DAC supply, and keeps calibration
	/// data in an EEPROM made of a 33-byte index block and a data block.
	/// </summary>
	public class ToronadoNoiseSourceControl : LogicalMeasHW, INoiseSource
	{
		#region Constants

		// Eeprom related constants

		private const int SNSEEPROMINDEXLEN = 33; // Eeprom index block has the constant 33 bytes length

		// 9 byte header while the frequency data block in next 16 bytes
		private const int SNSHEADERBLOCKSIZE = 9;
		private const int SNSFREQDATABLOCKSIZE = 16;

		// the  the offset of last block address and size in 30 byte index block
		private const int SNSLASTBLOCKADDR = 26;
		private const int SNSLASTBLOCKSIZE = 30;

		// the offset of catalog data item
		private const int SNSMODELNUMOFFSET = 0;
		private const int SNSMODELNUMLEN = 16;
		private const int SNSSERIALNUMOFFSET = 16;
		private const int SNSSERIALNUMLEN = 10;
		private const int SNSCALDATEOFFSET = 36;
		private const int SNSCALDATELEN = 8;
		private const int SNSPERFREQPOINTSIZE = 44;

		private const int NEWCPLDVERSION = 5;
        
		#endregion

		#region Public variables

		/*
		 * NOTE: The latches will be moved out of the SNS control once the hardware
		 * is stable.
		 */
		public Latch ml_DNSpower;
		public Latch ml_SNSpower;
		public Latch ml_SNSpowerDown;
		public Latch ml_SNSdac;
		public Latch ml_SNStemperature;
		public EepromLatch ml_SNSeepromIndex;
		public EepromLatch ml_SNSeeprom;

		#endregion

		#region Private variables
		private bool m_SNSpowerDown;
		private short m_SNSdac; // Noise Source drive voltage
		private bool m_ValidHardware = false; // true if latches are bound to actual hardware
		private Hashtable m_EepromData;
		private int m_newCPLD = -1; // -1: Don't know CPLD revision yet; 0: Old CPLD; 1: New CPLD
		private bool m_SNSConnected;    // true == a device is connected to SNS port
		private bool m_isSNS;           // true == SNS device is detected, keep +15v on
		private bool m_SNSPowerOn;      // true == powered up
		private bool m_DNSPowerOn;      // true == powered up
		private DateTime m_SNSPowerSwitchTime;	// +28V turn on and off time for SNS
		private DateTime m_SNSDacSwitchTime;	// +15V turn on and off time for SNS
		private DateTime m_DNSPowerSwitchTime;	// +28V turn on and off time for DNS
		private EventHandler m_EventHandler;
		private StatusReporter m_StatusReporter;
		private PelraRel.SAPhysics.NoiseSource.NoiseSourceType m_NStype = default(PelraRel.SAPhysics.NoiseSource.NoiseSourceType);
		private PelraRel.SAPhysics.NoiseSource.EepromFormatType m_EepromFormatType = PelraRel.SAPhysics.NoiseSource.EepromFormatType.UnknownEepromFormat;
		private HADS.SigAcq.AdcSystem m_AdcSystem;
		#endregion

		#region properties
		public PelraRel.SAPhysics.NoiseSource.NoiseSourceType NoiseSourceMode
		{
			get
			{
				return m_NStype;
			}
			set
			{
				m_NStype = value;
			}
		}

		public bool PowerOn
		{
			get
			{
				if (false == m_ValidHardware)
				{
					return false;
				}

				if (PelraRel.SAPhysics.NoiseSource.NoiseSourceType.DiodeType3200 == m_NStype)
				{
					return m_DNSPowerOn;
				}
				else
				{
					// For the SNS, this returns the last value assigned through the setter, so
					// true means the DAC supply is on.
					return m_SNSpowerDown;
				}
			}
			set
			{
				if (false == m_ValidHardware)
				{
					return;
				}
 
				if ( PelraRel.SAPhysics.NoiseSource.NoiseSourceType.DiodeType3200 == m_NStype)
				{
					if ( m_DNSPowerOn == value )
					{
						return;
					}

					setDNSPower(value);
				}
				else	// SNS
				{
					// The setter silently does nothing when no device is on the SNS port.
					if (m_SNSpowerDown == value || false == m_SNSConnected)
					{
						return;
					}

					if (false == m_isSNS )
					{
						throw new Exception("The device connected to the SNS port is not a Smart Noise Source, or it is not fully connected!");
					}

					// +28V must already be on. Only ReadEeprom or a connect event on an old CPLD
					// turns it on.
					if (false == m_SNSPowerOn )
					{
						throw new Exception("Set SNS DAC Power Error: It needs +28V power supply to be turned on first! Please make a read-eeprom request to turn +28V on");
					}

					if ( value )
					{
						// Writing 0 to the power-down latch enables the DAC supply. Writing 1
						// disables it.
						ml_SNSpowerDown.Set(0, false);
						// This timestamp is the reference for SettleAdditionalBasedOnFreq.
						m_SNSDacSwitchTime = DateTime.Now;
						HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)getSNSSettlingTimeuSec(true));
					}
					else
					{
						ml_SNSpowerDown.Set(1, false);
						HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)getSNSSettlingTimeuSec(false));
					}

					m_SNSpowerDown = value;
				}
			}
		}

		public bool ValidHardware
		{
			get
			{
				return m_ValidHardware;
			}
		}

		public double SnsTemperature
		{
			get
			{
				double temperature = 0;

				if (false == (m_ValidHardware && m_SNSConnected)
					|| PelraRel.SAPhysics.NoiseSource.NoiseSourceType.DiodeType3200 == m_NStype)
				{
					return temperature;
				}

				if ( false == m_isSNS )
				{
					throw new Exception("The device connected to the SNS port is not an Agilent, series N400xA SNS, or it is not fully connected!");
				}

				// With the new CPLD the temperature can be read without +28V; the old one requires
				// it.
				if (false == NewDifCPLD() && false == m_SNSPowerOn)
				{
					throw new Exception("SNS Temperature Error: SNS +15V power supply needs to be turned on first!");
				}

				int value = 0;
				ml_SNStemperature.Get(ref value);
				// The sensor word is 9-bit two's complement at 0.25 degrees per count. The
				// all-ones value 511 is reserved to mean the sensor did not initialize. For
				// example, a raw value of 100 gives 25.0.
				if (value == ((1<<9)-1)) 
				{
					throw new Exception("SNS temperature sensor failed initialization");
				}
				if (value > (1<<8)-1) 
				{
					// temp negative
					value = (~value & ((1<<9)-1)) + 1;
					temperature = -0.25 * value;
				} 
				else
				{
					// temp positive
					temperature = 0.25 * value;
				}
				return temperature;
			}
		}

		public bool IsSnsConnected
		{
			get
			{
				return m_SNSConnected;
			}
		}

		#endregion  // property definition

		// Bind the noise source latches to the instrument hardware
		public override void Bind(HardwareManager hwMgr)
		{
			// if the interface to the instrument hardware is not available,
			// do nothing
			HADS.SigAcq.ToronadoDigitalIf dIf =
				hwMgr.GetHardware("ToronadoDigitalIf") as HADS.SigAcq.ToronadoDigitalIf;

			if (null == dIf)
			{
				m_ValidHardware = false;
				return;
			}

			// get reference to board revision, if board lacks this hardware then ignore
			m_AdcSystem = hwMgr.GetHardware("T2AdcSystem") as HADS.SigAcq.AdcSystem;
            
			// Falls back to ToronadoAdcSystem when T2AdcSystem is absent. Without either, the
			// hardware stays invalid and every power call is ignored.
			if ( null == m_AdcSystem )
			{
				// if the logical hardware is unavailable, ignore signal
				m_AdcSystem = hwMgr.GetHardware("ToronadoAdcSystem") as HADS.SigAcq.AdcSystem;
			}
            
			if ( null == m_AdcSystem )
			{
				m_ValidHardware = false;
				return;
			}

			m_ValidHardware = true;

            m_StatusReporter = StatusReporter.Instance;
            // Connection changes on the SNS port arrive through StatusUpdateHandler.
            m_StatusReporter.OnConnectionEvent += m_EventHandler = new System.EventHandler(StatusUpdateHandler);

			// Bind latches and hardware.
			ml_DNSpower.Bind( hwMgr );
			ml_SNSpower.Bind( hwMgr );
			ml_SNSpowerDown.Bind( hwMgr );
			ml_SNSdac.Bind(hwMgr);
			ml_SNStemperature.Bind(hwMgr);

			ml_SNSeepromIndex.Bind(hwMgr);
			ml_SNSeeprom.Bind(hwMgr);
		}


		// Turn off noise source hardware at startup.
		public override void Init()
		{
			if ( false == m_ValidHardware )
			{
				return;
			}

			// Forgets the source type and EEPROM format, so callers must set both again before a
			// calibration read.
			m_NStype = default(PelraRel.SAPhysics.NoiseSource.NoiseSourceType);
			m_EepromFormatType = PelraRel.SAPhysics.NoiseSource.EepromFormatType.UnknownEepromFormat;

			setDNSPower(false);
			m_SNSpowerDown = false;

			m_SNSPowerSwitchTime = DateTime.Now;
			m_DNSPowerSwitchTime = DateTime.Now;
		}

		// Get the Calibration Data from SNS Eeprom
		public Hashtable GetSnsCalData(PelraRel.SAPhysics.NoiseSource.EepromFormatType format)
		{
			m_EepromFormatType = format;

			// With no SNS connected, or in diode mode, this returns an empty table and no read
			// happens.
			if ( false == m_SNSConnected || PelraRel.SAPhysics.NoiseSource.NoiseSourceType.DiodeType3200 == m_NStype)
			{
				return new System.Collections.Hashtable();
			}
            
			if ( false == NewDifCPLD() && false == m_SNSPowerOn)
			{
				throw new Exception("SNS Cal Data Error: SNS +15V power supply needs to be turned on first!");
			}

			ReadEeprom();

			return m_EepromData;
		}        
        
		// Update the Eeprom data to SNS according to the input eeprom index block and eeprom data block
		public void SetSnsCalData(byte[] eepromIndexBlk, byte[] eepromDataBlk)
		{
			// Connection is taken from the status reporter directly, not from the cached
			// m_SNSConnected.
			if (null == m_StatusReporter || false == m_StatusReporter.GetSNSConnected())
			{
				throw new Exception("SNS Cal Data Error: No SNS Device Connected");
			}

			if (false == NewDifCPLD() && false == m_SNSPowerOn)
			{
				throw new Exception("SNS Cal Data Error: SNS +15V power supply needs to be turned on first!");
			}
            
			WriteEeprom(eepromIndexBlk, eepromDataBlk);
		}

        // Turn on SNS power first in order to make enough time for the temperature
        // correction factor in SetupMeasurement. This method can be called especially
        // when the noise figure meas and setup measurement requests are bundled together.
		public void SettleAdditionalBasedOnFreq(double lowFrequency)
		{
			// Extra settling is applied only when the sweep starts below 100 MHz, and only if the
			// active source is already powered.
			if ( lowFrequency < 100e6 )
			{
				DateTime switchTime;
                
				if (m_NStype == PelraRel.SAPhysics.NoiseSource.NoiseSourceType.DiodeType3200)
				{
					if (false == m_DNSPowerOn)
					{
						 return;
					}
					switchTime = m_DNSPowerSwitchTime;
				}
				else 
				{
					if (false == m_SNSpowerDown || false == m_SNSConnected)
					{
						return;
					}
					switchTime = m_SNSDacSwitchTime;
				}

				// The target is 0.12 ms after the last supply switch: 10000 ticks * 0.12 = 1200
				// ticks, or 120 microseconds. Only the part of that window still remaining is
				// queued. It is converted to microseconds below.
				long diffTicks = TimeSpan.TicksPerMillisecond;
				int updateTimeNeeded = (int)Math.Ceiling(diffTicks * 0.12);
				DateTime dateCompleted = switchTime.AddTicks(updateTimeNeeded);

				TimeSpan settlingTime = dateCompleted - DateTime.Now;
				if (settlingTime > new TimeSpan(0))
				{
					// wait for prescribed settling time in Hardware
					HadsHardwareSettling.Instance.QueueSettlingTimeuSec(
						(uint)(settlingTime.TotalMilliseconds * 1000));
				}
			}
		}        

		#region local method

		// This method will be called when the CPLD switch of SNS connection
		private void StatusUpdateHandler(object obj, System.EventArgs ev)
		{
			if (null == m_StatusReporter)
			{
			}
			else if (m_StatusReporter.GetSNSConnected())
			{
				// On connect, only the old CPLD needs +28V turned on immediately.
				if (false == m_SNSConnected)
				{
					// was turned on
					m_SNSConnected = true;
                    
					// turn +28V on in SNS connection.
					if (false == NewDifCPLD()) 
					{
						setSNSPower(true);
					}
				}
			}
			else
			{
				// On disconnect, +28V is turned off regardless of CPLD revision.
				if (m_SNSConnected)
				{
					// was turned off
					// turn off SNS +28V and all other aux voltages
					m_SNSConnected = false;
					setSNSPower(false);
				}
			}
		}        

		#endregion

		#region SNS Eeprom related methods

		// Compare with WriteEeprom(), ReadEeprom() only retrieves a few key words written in the eeprom 
		// to a hashtable without block checksum and block ID number.
		private void ReadEeprom()
		{
			// The table is replaced on every read. An unknown format returns it empty without
			// touching the hardware.
			m_EepromData = new System.Collections.Hashtable();

			if ( PelraRel.SAPhysics.NoiseSource.EepromFormatType.UnknownEepromFormat == m_EepromFormatType)
			{
				return;
			}

			if (ml_SNSeepromIndex.NumberOfBytes != SNSEEPROMINDEXLEN)
			{
				string strLog = string.Format("ToronadoNoiseSourceControl::ReadSNSCalData: {0}; Byte length error", ml_SNSeepromIndex.Name);
				throw new System.Exception(strLog);
			} 
            
			LogicalMeasHW.TwoBytesToShort TwobyteConvert = new LogicalMeasHW.TwoBytesToShort();

			// read startup address of the last index block
			ml_SNSeepromIndex.Get(2, TwobyteConvert.Bytes, SNSHEADERBLOCKSIZE);
			short lastIndexBlkAddress = IPAddress.NetworkToHostOrder(TwobyteConvert.Value);

			// A zero address of index block designate the unresponive device connected in SNS port
			if ( 0 == lastIndexBlkAddress )
			{
				throw new System.Exception("The device on SNS port is unresponsive");
			}
            
			byte[] dataBlock = null;

			string headerBlock;

			try
			{
				dataBlock = new byte[lastIndexBlkAddress];

				// get len/checksum at starting address (= index block total length)
				ml_SNSeeprom.Get(lastIndexBlkAddress, dataBlock, 0);

				// the first 44 bytes hold the header block
				headerBlock = Encoding.ASCII.GetString(dataBlock, 0, 44);

			}
			finally
			{
				dataBlock = null;
			}


			// Retrieve the model name, serial number and calibration date from the first record
			string strModel = headerBlock.Substring(0, 16).Trim();

			// Only a model string starting "N400" counts as an SNS, and detection turns +28V on.
			// Any other model clears m_isSNS and throws, so PowerOn and SnsTemperature reject the
			// device afterwards.
			if (strModel.StartsWith("N400"))
			{
				setSNSPower( true );
				m_isSNS = true;
			}
			else
			{
				m_isSNS = false;
				throw new Exception("The device connected to the SNS port is not an Agilent, series N400xA SNS, or it is not fully connected!");
			}

			if (PelraRel.SAPhysics.NoiseSource.EepromFormatType.OldEepromFormat == m_EepromFormatType)
			{
				m_EepromData.Add( "ModelNumber", strModel);
			
				string strSN = headerBlock.Substring(SNSSERIALNUMOFFSET, SNSSERIALNUMLEN).Trim();
				m_EepromData.Add( "SerialNumber", strSN);
			
				string strCalDate = headerBlock.Substring(SNSCALDATEOFFSET, SNSCALDATELEN).Trim();
				m_EepromData.Add("CalDate", strCalDate);

				// Pick up the number of frequency pointer in the first freq block
				ml_SNSeeprom.Get(2, TwobyteConvert.Bytes, lastIndexBlkAddress);
				short freqPointsNumber = IPAddress.NetworkToHostOrder(TwobyteConvert.Value);


				ml_SNSeepromIndex.Get(2, TwobyteConvert.Bytes, SNSFREQDATABLOCKSIZE);
				short lenCheckSum = IPAddress.NetworkToHostOrder(TwobyteConvert.Value);
				// Each frequency record is 44 bytes, plus a 4-byte count and checksum. For
				// example, 10 points must give 444.
				if ( freqPointsNumber*SNSPERFREQPOINTSIZE+4 != lenCheckSum )
				{
					string strLog = string.Format("ToronadoNoiseSourceControl::ReadSNSCalData: {0}; Freq Data Block Size error", ml_SNSeepromIndex.Name);
					throw new System.Exception(strLog); 
				}

				m_EepromData.Add( "FreqPointsNumber", freqPointsNumber );


				// Retrieve the frequency matching the ENR values
				Hashtable freqAndEnrTable = new Hashtable();

				LogicalMeasHW.FourBytesToInt enrConvert = new LogicalMeasHW.FourBytesToInt();
				LogicalMeasHW.FloatToInt32 floatConvert = new LogicalMeasHW.FloatToInt32();
			
				for(int i=0; i < freqPointsNumber; i++)
				{
					// Within each 44-byte record, the frequency is an int at offset +4 and the ENR
					// is a big-endian float at offset +8. A repeated frequency makes Hashtable.Add
					// throw.
					ml_SNSeeprom.Get(4, enrConvert.Bytes, lastIndexBlkAddress+4+i*SNSPERFREQPOINTSIZE);

					int freqKeyByEnr = IPAddress.NetworkToHostOrder(enrConvert.Value);

					ml_SNSeeprom.Get(4, enrConvert.Bytes, lastIndexBlkAddress+8+i*SNSPERFREQPOINTSIZE);
					floatConvert.Int32Field = IPAddress.NetworkToHostOrder(enrConvert.Value);

					float correspondingEnr = floatConvert.FloatField;
			
					freqAndEnrTable.Add( freqKeyByEnr, correspondingEnr );
				}
		
				m_EepromData.Add( "FreqPointsTable", freqAndEnrTable );
			}
			else if (PelraRel.SAPhysics.NoiseSource.EepromFormatType.NewEepromFormat == m_EepromFormatType)
			{
				byte[] tempEepromIndexBlk = new byte[SNSEEPROMINDEXLEN];
				ml_SNSeepromIndex.Get(SNSEEPROMINDEXLEN, tempEepromIndexBlk, 0);

				m_EepromData.Add( "EepromIndexLength", tempEepromIndexBlk.Length );
				m_EepromData.Add( "EepromIndex", tempEepromIndexBlk );

				// last index block startup address and it's length
				int tempLastDataAddr = tempEepromIndexBlk[SNSLASTBLOCKADDR]*256+tempEepromIndexBlk[27]+
					tempEepromIndexBlk[SNSLASTBLOCKSIZE]*256+tempEepromIndexBlk[31]-SNSEEPROMINDEXLEN;
				m_EepromData.Add( "EepromDataLength", tempLastDataAddr ); // command length

				byte[] tempEepromDataBlk = new byte[tempLastDataAddr];
				ml_SNSeeprom.Get(tempLastDataAddr, tempEepromDataBlk, 0);

				m_EepromData.Add( "EepromData", tempEepromDataBlk );
			}
            
			// Retrieve the head number and write to the latch to power on DAC driving circuit
			// 1) Get SNS +15V on
			// 2) Read the datalen of last block
			ml_SNSeepromIndex.Get(2, TwobyteConvert.Bytes, SNSLASTBLOCKADDR);
			// The index value at offset 26, less the 33-byte index, is used as the EEPROM offset
			// of the DAC drive word. That word is then loaded into the DAC.
			short dataBlkLen = (short)(IPAddress.NetworkToHostOrder(TwobyteConvert.Value) - SNSEEPROMINDEXLEN);

			// 3) Get the data from mod 15v
			ml_SNSeeprom.Get(2, TwobyteConvert.Bytes, dataBlkLen );
			short snsHeadVal = IPAddress.NetworkToHostOrder(TwobyteConvert.Value);
			setSNSDac(snsHeadVal);

		}

		// Write data back to SNS
		private void WriteEeprom(byte[] eepromIndexBlk, byte[] eepromDataBlk)
		{
			if (ml_SNSeepromIndex.NumberOfBytes != SNSEEPROMINDEXLEN)
			{
				string strLog = string.Format("ToronadoNoiseSourceControl::ReadSNSCalData: {0}; Byte length error", ml_SNSeepromIndex.Name);
				throw new System.Exception(strLog);
			} 

			if (SNSEEPROMINDEXLEN != eepromIndexBlk.Length)
			{
				throw new Exception("WriteEeprom(): Index Block length incorrect");
			}

			// Same derivation as ReadEeprom. The data block must be exactly this long or nothing
			// is written.
			int lastDataBlkLen = eepromIndexBlk[SNSLASTBLOCKADDR]*256+eepromIndexBlk[27]+
				eepromIndexBlk[SNSLASTBLOCKSIZE]*256+eepromIndexBlk[31]-SNSEEPROMINDEXLEN;

			if (lastDataBlkLen != eepromDataBlk.Length)
			{
				throw new Exception("WriteEeprom(): Data Block length incorrect");
			}

			byte[] eepromIndexCache = null;
			byte[] eepromDataCache = null;

			try
			{
				// write the eepromIndexCache into index block of eeprom (first 33 bytes)
				eepromIndexCache = new byte[SNSEEPROMINDEXLEN];
				Buffer.BlockCopy(eepromIndexBlk, 0, eepromIndexCache, 0, eepromIndexBlk.Length);

				// write the eepromDataCache into the last data block of eeprom (rest bytes)
				eepromDataCache = new byte[lastDataBlkLen];
				Buffer.BlockCopy(eepromDataBlk, 0, eepromDataCache, 0, eepromDataBlk.Length);

				// write index byte[] to index block
				ml_SNSeepromIndex.Set(SNSEEPROMINDEXLEN, eepromIndexCache, 0); 

				// write data byte[] to last block
				ml_SNSeeprom.Set(lastDataBlkLen, eepromDataCache, 0);		
			}
			finally
			{
				eepromDataCache = null;
				eepromIndexCache = null;
			}

		}
		#endregion

		#region +28V and DAC Power Control related methods

		private void setSNSDac(short arg)
		{
			// Not necessary to change the DAC voltage if no device is connected
			if ( false == m_SNSConnected || PelraRel.SAPhysics.NoiseSource.NoiseSourceType.DiodeType3200 == m_NStype)
			{
				return;
			}

			if (ml_SNSdac.Bound)
			{
				ml_SNSdac.Set(arg, false);
			}

			m_SNSdac = arg;
		}

		// Turns SNS power +28V on and off. Need to cache the states and set the timer if 
		// new state is different from old state
		private void setSNSPower(bool arg)
		{
			if (false == m_ValidHardware)
			{
				return;
			}

			ml_SNSpower.Set(arg ? 1 : 0, false);
			m_SNSPowerOn = arg;
            
			DateTime dateCompleted = DateTime.Now;
			// The settling time depends on how long ago this supply last switched, so the switch
			// time is updated only afterwards.
			double settlingTime = getSettlingTimeuSec(arg, dateCompleted - m_SNSPowerSwitchTime);

			m_SNSPowerSwitchTime = DateTime.Now;
			HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)settlingTime);
		}

		// Turns DNS power +28V on and off. Need to cache the states and set the timer if 
		// new state is different from old state
		private void setDNSPower(bool arg)
		{
			if (false == m_ValidHardware)
			{
				return;
			}

			ml_DNSpower.Set(arg ? 1 : 0, false);
			m_DNSPowerOn = arg;
            
			DateTime dateCompleted = DateTime.Now;
			double settlingTime = getSettlingTimeuSec(arg, dateCompleted - m_DNSPowerSwitchTime);

			m_DNSPowerSwitchTime = DateTime.Now;
			HadsHardwareSettling.Instance.QueueSettlingTimeuSec((uint)settlingTime);
		}
		#endregion

		private bool NewDifCPLD()
		{
			// The CPLD revision is read once and cached. A missing ADC system also marks the
			// hardware invalid.
			if (0 > m_newCPLD)
			{
				if (null == m_AdcSystem)
				{
					m_ValidHardware = false;
					return false;
				}

				// ControlCodeVersion 5 or later counts as the new CPLD.
				if ( NEWCPLDVERSION <= m_AdcSystem.ControlCodeVersion )
				{
					m_newCPLD = 0x01;
				}
				else
				{
					m_newCPLD = 0x00;
				}
			}

			return (m_newCPLD != 0);
		}

		// AttZero revA
		private double getSettlingTimeuSec(bool turnon, TimeSpan interval)
		{
			// Off takes 80 us. On within 5 s of the last switch takes 20 us. A longer-off supply
			// takes 3000 us.
			if (!turnon)
			{
				return 80;
			}
			else if (interval.TotalSeconds <= 5)
			{
				return 20;
			}
			else
			{
				return 3000;
			}
		}

		// New revision of SNS
		private double getSNSSettlingTimeuSec(bool turnon)
		{
			// Once the +15V power is ON, it will take almost no time for the SNS to settle.
			// Then any DAC value will work.

			if (!turnon)
			{
				return 80;
			}
			else
			{
				return 10;
			}
		}

	}
	#endregion

	// Class TrackingGeneratorAmplitude represents all hardware under the AttZeroLatch
	public class TrackingGeneratorAmplitude: LogicalMeasHW
	{
		public Latch ATTControlAllLatch;
		private uint m_AttValue;

		public TrackingGeneratorAmplitude()
		{
			m_AttValue = (uint)TrackingGeneratorEnums.AmplitudeAttLevelEnum.APosition31;
		}

		public virtual uint AttValue
		{
			get
			{
				return m_AttValue;
			}
			set
			{
				byte tempValue = 0;
				byte positionM78 = 0;
				byte positionM97 = 0;
				byte positionM84 = 0;
				byte positionM89 = 0;

				byte positionM5 = 0; // switch of the 16 dB
				byte positionM91 = 0; // switch of the 8 dB

				// Levels above APosition31 are clamped to 31. Level 31 writes no latch; only the
				// cached value changes.
				if (value > (uint)TrackingGeneratorEnums.AmplitudeAttLevelEnum.APosition31)
				{
					value = (uint)TrackingGeneratorEnums.AmplitudeAttLevelEnum.APosition31;
				}

				if (m_AttValue != value)
				{
					// At Position 31, the hi_attenuator and lo_attenuator both opened. 
					// There is no need for the attenuator change
					if ( value < (uint)(TrackingGeneratorEnums.AmplitudeAttLevelEnum.APosition31) )
					{
						// Change the value from attenuation level to dB
						tempValue = (byte)value;

						// Binary weighting of the level into five switches: 16, 8, 4, 2 and 1. For
						// example, 21 sets M5 = 1, M91 = 0, M89 = 1, M84 = 0 and M97 = 1, which
						// gives the byte 128|32|16 = 176.
						positionM5 = (byte)(tempValue/16);
						tempValue = (byte)(tempValue%16);

						positionM91 = (byte)(tempValue/8);
						tempValue = (byte)(tempValue%8);

						positionM89 = (byte)(tempValue/4);
						tempValue = (byte)(tempValue%4);

						positionM84 = (byte)(tempValue/2);
						tempValue = (byte)(tempValue%2);

						positionM97 = (byte)(tempValue/1);

						// The 248 mask keeps only bits 3 to 7, so the five switch bits cannot
						// spill into bits 0 to 2.
						tempValue = (byte)(248 & ((positionM97 << 7) | (positionM84 << 6) | (positionM89 << 5) | 
											(positionM5 << 4) | (positionM91 << 3)));

						// 248 is written first, then the computed pattern. Keep this order.
						ATTControlAllLatch.Set(248, false); // (byte)0xF8 clear six bits
						ATTControlAllLatch.Set(tempValue, false); // Set the bits high
					}

					m_AttValue = value;
				}
			}
		}

		// Bind hardware within attenuator latch module to physical devices.
		public override void Bind(HardwareManager hwMgr)
		{
			ATTControlAllLatch.Bind(hwMgr);
		}

		// Set all hardware within attenuator latch to default states.
		public override void Init()
		{
		}
	}

	#region TrackingGeneratorBridge Class
	/// <summary>
	/// This class represents all hardware under the tracking generator BRIDGE
	/// </summary>
	public class TrackingGeneratorBridge: LogicalMeasHW
	{
		public BasicSwitch m_BridgeSwitchLatch;
		public BasicSwitch m_BridgeASwitchLatch;
		public BasicSwitch m_BridgeRSwitchLatch;

		private TrackingGeneratorEnums.BridgeChannelEnum m_BridgeChannel = TrackingGeneratorEnums.BridgeChannelEnum.OutputToRFBoard;

		public TrackingGeneratorBridge()
		{
			// Starts invalid, so the first real channel always drives the switches.
			m_BridgeChannel = TrackingGeneratorEnums.BridgeChannelEnum.InvalidChannel;
		}

		public TrackingGeneratorEnums.BridgeChannelEnum BridgeChannel
		{
			get
			{
				return m_BridgeChannel;
			}
			set
			{
				if (m_BridgeChannel != value)
				{
					m_BridgeChannel = value;
					// Channels other than the two below update the cached channel but leave the
					// switches as they were.
					switch(m_BridgeChannel)
					{
						case TrackingGeneratorEnums.BridgeChannelEnum.OutputToRFBoard:
							m_BridgeSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
							m_BridgeASwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
							m_BridgeRSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
							break;
						case TrackingGeneratorEnums.BridgeChannelEnum.ReflectedToRFBoard:
							m_BridgeSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
							m_BridgeASwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
							m_BridgeRSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
							break;
					}
				}
			}
		}

		// Bind hardware within frequency latch to physical devices.
		public override void Bind(HardwareManager hwMgr)
		{
			m_BridgeSwitchLatch = hwMgr.GetHardware("BridgeSwitchLatch") as BasicSwitch;
			m_BridgeASwitchLatch = hwMgr.GetHardware("BridgeASwitchLatch") as BasicSwitch;
			m_BridgeRSwitchLatch = hwMgr.GetHardware("BridgeRSwitchLatch") as BasicSwitch;
		}

		// Not Used in TrackingGeneratorBridge:
		// Set all hardware within frequency latch to default states.
		public override void Init()
		{
		}
	}

	#endregion TrackingGeneratorBridge Class

	#region Tracking Generator Check Class
	/// <summary>
	/// This class represents hardware within the tracking generator which relates to the ADC monitoring
	/// </summary>
	public class TrackingGeneratorCheck: LogicalMeasHW
	{
		public Latch NPINeed2LOLevelLatch;
		public Latch NPINeedALCLevelLatch;

		[AnalogDebugTestpoint("TrackingGeneratorSecondLoLevelCheck")]
		public double NPINeed2LOLevelCheck
		{
			get
			{
				double temp;

				temp = ReadDiagADC(1, 1.0);
				return (temp);
			}
		}

		[AnalogDebugTestpoint("TrackingGeneratorALCLevelCheck")]
		public double NPINeedALCLevelCheck
		{
			get
			{
				double temp;

				temp = ReadDiagADC(2, 1.0);
				return (temp);
			}
		}

		// Bind hardware within attenuator latch to physical devices.
		public override void Bind(HardwareManager hwMgr)
		{
			NPINeed2LOLevelLatch.Bind(hwMgr);
			NPINeedALCLevelLatch.Bind(hwMgr);
		}

		// Set all hardware within attenuator latch to default states.
		public override void Init()
		{
		}

		/// <summary>
		/// This code obtains the raw ADC reading from the latch selected by diagMuxSelection
		/// and returns it as a double.
		/// </summary>
		/// <param name="diagMuxSelection"></param>
		/// <param name="scalingValue"></param>
		/// <returns></returns>
		private double ReadDiagADC(uint diagMuxSelection, double scalingValue)
		{
			double temp = 0;
			uint obsReading = 0;

			// An unknown selection reads nothing and returns 0.
			switch (diagMuxSelection)
			{
				case 1: // NPINeed2GLoLevel
					NPINeed2LOLevelLatch.Get(ref obsReading);

					break;

				case 2: // NPINeedALCLevel
					NPINeedALCLevelLatch.Get(ref obsReading);
					break;
			}
						        

			temp = (obsReading*1.00);
			return (temp);
		}
	}
	#endregion Tracking Generator Check Class


	#region TrackingGeneratorFrequency Class
	/// <summary>
	/// This class represents all hardware under the tracking generator FREQUENCY
	/// </summary>
	public class TrackingGeneratorFrequency: LogicalMeasHW
	{
		public Latch PLLDividerZeroLatch;
		public Latch PLLDividerOneLatch;
		public Latch PLLDividerTwoLatch;
		public Latch PLLDividerThreeLatch;
		public BasicMux m_FirstLOBandSwitchLatch;
		public BasicMux m_PreselectSwitchLatch;
		public BasicSwitch m_BandSwitchLatch;
		public BasicSwitch m_SecondLOBandSwitchLatch;

		private TrackingGeneratorEnums.FrequencyBandEnum m_FrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.RFBand0;

		public TrackingGeneratorFrequency()
		{
			// Starts invalid, so the first real band always drives the switches.
			m_FrequencyBand = TrackingGeneratorEnums.FrequencyBandEnum.InvalidBand;
		}

		public TrackingGeneratorEnums.FrequencyBandEnum FrequencyBand 
		{
			get
			{
				return m_FrequencyBand;
			}
			set
			{
				if (m_FrequencyBand != value)
				{
// Since every tg_freq API call calls this, and we don't want to run precious code RE-SETTING the bands
// willy-nilly, only do this work if values really changed ...

					if ( TrackingGeneratorEnums.FrequencyBandEnum.InvalidBand != value )
					{
						if (value == TrackingGeneratorEnums.FrequencyBandEnum.RFBand0)
						{
							// close switches to turn on Band0
							// they disconnect the input to preselect filter and the second LO
							// so that we can't create any spurs by mixing the two bands
							m_SecondLOBandSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened; // M238

							// in Band 0, we shunt the 1st LO signal to ground, rather than to the preselect pass filters
							m_FirstLOBandSwitchLatch.CurrentMuxValue = 2; // M233 = 1, M241 = 0

							m_BandSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed; // M239 connect 1st LO to SA Filt Bank
						}
						else
						{
							m_SecondLOBandSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed; // M238

							// connect to the first LO Mux sub-circuit
							m_FirstLOBandSwitchLatch.CurrentMuxValue = 1; // M233 = 0, M241 = 1

							switch(value)
							{
								case TrackingGeneratorEnums.FrequencyBandEnum.UWBand1:
									m_PreselectSwitchLatch.CurrentMuxValue = 0;	//0x00
									break;
								case TrackingGeneratorEnums.FrequencyBandEnum.UWBand2:
									m_PreselectSwitchLatch.CurrentMuxValue = 1; //0x01
									break;
								case TrackingGeneratorEnums.FrequencyBandEnum.UWBand3:
									m_PreselectSwitchLatch.CurrentMuxValue = 3; //0x03
									break;
								case TrackingGeneratorEnums.FrequencyBandEnum.UWBand4:
									m_PreselectSwitchLatch.CurrentMuxValue = 2; //0x02
									break;
							}

							// open switches to turn off Band0
							m_BandSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened; // M239 Disconnect 1st LO from SA Filter Bank
						}
					}
					else // value == invalid
					{
						// toggle the L.O. Tracking (or Frequency Details tab)
						if (m_SecondLOBandSwitchLatch.SwitchPosition == BasicSwitch.PositionEnum.Opened)
						{
							m_SecondLOBandSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
						}
						else
						{
							m_SecondLOBandSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
						}

						// connect 1st LO MUX to output (band = invalid)
						m_FirstLOBandSwitchLatch.CurrentMuxValue = (252) & ~(m_FirstLOBandSwitchLatch.CurrentMuxValue);

						// disconnect preselector MUX from output (but don't clear the sub-Mux value)
						m_PreselectSwitchLatch.CurrentMuxValue = (252) & ~(m_PreselectSwitchLatch.CurrentMuxValue);

						if (m_BandSwitchLatch.SwitchPosition == BasicSwitch.PositionEnum.Opened)
						{
							m_BandSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Closed;
						}
						else
						{
							m_BandSwitchLatch.SwitchPosition = BasicSwitch.PositionEnum.Opened;
						}
					}

					m_FrequencyBand = value;
				} // end if (m_FrequencyBand != value) ...
			} // set { ... }
		}

		// Bind hardware within frequency latch to physical devices.
		public override void Bind(HardwareManager hwMgr)
		{
			PLLDividerZeroLatch.Bind(hwMgr);
			PLLDividerOneLatch.Bind(hwMgr);
			PLLDividerTwoLatch.Bind(hwMgr);
			PLLDividerThreeLatch.Bind(hwMgr);

			m_BandSwitchLatch = hwMgr.GetHardware("BandSwitchLatch") as BasicSwitch;
			m_PreselectSwitchLatch = hwMgr.GetHardware("PreselectSwitchLatch") as BasicMux;
			m_FirstLOBandSwitchLatch = hwMgr.GetHardware("FirstLOBandSwitchLatch") as BasicMux;
			m_SecondLOBandSwitchLatch = hwMgr.GetHardware("SecondLOBandSwitchLatch") as BasicSwitch;
		}

		// Set all hardware within frequency latch to default states.
		public override void Init()
		{
		}

		/// <summary>
		/// This method initializes and saves the PLL setup for the tracking generator source
		/// Once called, the hardware state can be simply restored by loading a frozen state or
		/// the latch readback states.
		/// </summary>
		/// <param name="frequency">The tracking generator's source PLL frequency</param>
		public virtual void InitPLL(double frequency)
		{
			// Fixed register words, written in the sequence below. The frequency argument does not
			// enter these values.
			int[] register = {0x00000, 0xF1, 0x11, 0x20019, 0x41064, 0x00010};

			PLLDividerZeroLatch.Set(register[0], false);
			PLLDividerThreeLatch.Set(register[1], false);
			PLLDividerTwoLatch.Set(register[2], false);

			PLLDividerZeroLatch.Set(register[3], false);
			PLLDividerOneLatch.Set(register[4], false);
			PLLDividerTwoLatch.Set(register[5], false);
			PLLDividerTwoLatch.Set(register[2], false);

			PLLDividerZeroLatch.Set(register[3], false);
			PLLDividerOneLatch.Set(register[4], false);
			PLLDividerTwoLatch.Set(register[5], false);
		}
	}

	// Calibrate L.O. tracking for Band4 Rev3 TG source.
	public class TrackingGeneratorFrequencyRev3: TrackingGeneratorFrequency
	{
		public Latch PLLDividerFourLatch;

		public override void InitPLL(double frequency)
		{
			double doublealpha = 10e6;
			UInt32 alpha = 1<<25;
			UInt32[] register = {0, 1<<3, 0x1f01<<12, 1, 0x30<<21};

			// freqremainder is the integer part of frequency / 10 MHz, and mfreq is the fractional
			// part scaled by 2^25. For example, 1.2345 GHz gives freqremainder 123 and a fraction
			// of 0.45, so mfreq is about 15099494.
			UInt32 freqremainder = (UInt32)(frequency/doublealpha);
			UInt32 mfreq = (UInt32)(alpha*(frequency/doublealpha - freqremainder));

			// The 25-bit fraction is split. The low 13 bits go into register[3] at bit 12. Bits 13
			// to 24 are shifted down and merged into register[4] below the integer part, which
			// sits at bit 12.
			UInt32 fract_left = mfreq & 8191;	// M field 13 bits
			UInt32 fract_right = mfreq & 0x1FFE000; // M field 12 bits

			// R divider
			register[3] |= (fract_left<<12);

			// M field 12 bits and N divider
			register[4] |= (fract_right >> 13) | (freqremainder << 12);

			// Registers are written from Four down to Zero.
			PLLDividerFourLatch.Set(register[0], false);
			PLLDividerThreeLatch.Set(register[1], false);
			PLLDividerTwoLatch.Set(register[2], false);
			PLLDividerOneLatch.Set(register[3], false);
			PLLDividerZeroLatch.Set(register[4], false);
		}

		public override void Bind(HardwareManager hwMgr)
		{
			PLLDividerFourLatch.Bind(hwMgr);
			// The extra Rev3 divider latch is bound before the base latches and switches.
			base.Bind(hwMgr);
		}
	}
	#endregion TrackingGeneratorFrequency Class
}
