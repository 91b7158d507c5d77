/*
 * Drives a serial-bus digital potentiometer as if it were a one-byte eeprom. Init builds the chip
 * info from Register. Write and read then each build a word buffer and send it through BufferMgr.
 * The buffer holds a command word, delay words sized from the chip's write or read delay at the
 * current device speed, and a trailing NOP word. Write does not wait, while read blocks and takes
 * its byte from the last word returned.
 */
using System.Threading;
using HwMgr.Addresses.Serial;
using HwMgr.Devices;

namespace HwMgr.Addresses.Eeprom
{
	[XmlType ( "AD5232Eeprom" ), SimulationType ( typeof ( AD5232VirtualEepromAddress ) )]
	public class AD5232PotEepromAddress : EepromAddress
	{
		/// <summary>
		/// Counts the words at indices 0 and 1, the command word and the NOP word; delay words are
		/// added on top of this.
		/// </summary>
		private const byte NumDataWords = 4;

		private AD5232Info m_ADInfo;

		public AD5232PotEepromAddress ( HardwareDevice devIn, EventWaitHandle abortHandle )
			: base ( devIn, abortHandle )
		{ }

		[XmlProperty ( "register" )]
		public int Register { get; set; }

		#region eeprom interface

		public override int MaxAddress
		{
			get { return m_ADInfo.MaxByteAdrs; }
		}

		public override int SlotValue
		{
			get { return m_SerialDevice.DeviceAddress; }
		}

		public override void Init()
		{
			base.Init ( );
			// Init must run before MaxAddress, write or read, because all three use m_ADInfo.
			m_ADInfo = new AD5232Info ( Register, true );
		}

		/// <exception cref="System.ArgumentException"></exception>
		public override void write( int byteCount, byte[] srcPtr, int startOffset )
		{
			if ( ( byteCount != 1 ) || ( startOffset != 0 ) )
				throw ( new System.ArgumentException ( "AD5232PotEepromAddress::write" ) );

			// The high 16 bits give the number of full 0xFFFF delay words and the low 16 bits a
			// final partial one. For example, 0x00020010 gives two full words plus one of 0x10, so
			// numWords = 4 + 2 + 1 = 7.
			uint delayCount = SerialAddress.SBusDelayCount ( m_ADInfo.WriteDelay, DevSpeed );
			ushort dlyLoops = (ushort)( delayCount >> 16 );
			ushort dlyRemains = (ushort)delayCount;

			int numWords = NumDataWords + dlyLoops;  
			if ( dlyRemains != 0)
				numWords++;
			using ( var sendData = new SpieDataBuffer<WordPack> ( numWords ) )
			{
				SetupHeader ( sendData, numWords );
				SetupAddressAndDirection ( sendData, 16, false, false );

				// Words 0 and 1 are filled by the two setup calls above, and the last index
				// reached here always equals numWords - 1.
				int index = 2;

				sendData.data[index].dataVal = (ushort)(m_ADInfo.WriteCmd | srcPtr[0]);
				for ( int i = 0; i < dlyLoops; i++ )
				{
					index++;
					sendData.data[index].cmdVal = 0x104F;
					sendData.data[index].dataVal = 0xFFFF;
				}

				if ( dlyRemains != 0 )
				{
					index++;
					sendData.data[index].cmdVal = 0x104F;
					sendData.data[index].dataVal = dlyRemains;
				}

				index++;
				sendData.data[index].cmdVal = 0x101B;
				sendData.data[index].dataVal = m_ADInfo.NopCmd;

				try
				{
					// A failed send is only logged with a timestamp and is not rethrown to the
					// caller.
					BufferMgr.WriteNoWait ( sendData, sendData.Size );
				}
				catch ( System.Exception ex )
				{
					SerialAddressBufferMgr.TimeStampRuntimeError ( "AD5232PotEepromAddress::write, " + ex.Message );
				}
			}
		}

		/// <exception cref="System.ArgumentException"></exception>
		public override void read( int byteCount, byte[] trgtPtr, int startOffset )
		{
			if ( ( byteCount != 1 ) || ( startOffset != 0 ) )
				throw ( new System.ArgumentException ( "AD5232PotEepromAddress::read" ) );

			uint delayCount = SerialAddress.SBusDelayCount ( m_ADInfo.ReadDelay, DevSpeed );

			var dlyLoops = (ushort)( delayCount >> 16 );
			var dlyRemains = (ushort)delayCount;

			int numWords = NumDataWords + dlyLoops;
			if ( dlyRemains != 0 )
				numWords += 1;

			var recData = new ushort[numWords];

			using ( var sendData = new SpieDataBuffer<WordPack> ( numWords ) )
			{
				SetupHeader ( sendData, numWords );
				SetupAddressAndDirection ( sendData, 16, false, false );

				int index = 2;

				sendData.data[index].dataVal = m_ADInfo.ReadCmd;
				for ( int i = 0; i < dlyLoops; i++ )
				{
					index++;
					sendData.data[index].cmdVal = 0x104F;
					sendData.data[index].dataVal = 0xFFFF;
				}

				if ( dlyRemains != 0 )
				{
					index++;
					sendData.data[index].cmdVal = 0x104F;
					sendData.data[index].dataVal = dlyRemains;
				}

				index++;
				sendData.data[index].cmdVal = 0x101B;
				sendData.data[index].dataVal = m_ADInfo.NopCmd;

				SetupBlockingIo ( );
				try
				{
					BufferMgr.ReadWait ( sendData, sendData.Size, recData, (uint)( numWords * 2 ), BufferIoCtrl, -1 );
				}
				catch ( System.Exception ex )
				{
					SerialAddressBufferMgr.TimeStampRuntimeError ( "AD5232PotEepromAddress::read, " + ex.Message );
				}
			}
			// The chip's reply is the low byte of the final word. A failed ReadWait is only
			// logged, so this line still runs.
			trgtPtr[0] = (byte)recData[numWords - 1];
		}
		#endregion
	}
}
