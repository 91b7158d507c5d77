/*
 * Drives a YIG filter assembly through hardware latches, and moves its calibration files to and
 * from EEPROM. Init reads two calibration tables and packs them into a drift RAM. FillSettlingRam
 * turns Hz offsets into 15-bit counts for a settling RAM. WriteCalFile and ReadCalFile pick one of
 * three EEPROM images, or the fault-detective handler, by file number. Each image is a nested
 * EepromCalData subclass whose Synchronize copies its fields to or from the m_EepromData byte
 * array at fixed offsets. Writers fill the fields, store a checksum in network order and call
 * Write; readers call Read, compare the checksum, then copy the fields into the file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	public class BasicYigFilterAssy : LogicalMeasHW
	{
		// YBF-specific data for EEPROM
		private const int YTFCOEFFICIENTBYTELEN = 82;
		/// <summary>
		/// Byte offsets in the 82-byte tuning image: temperature at 2 (2 bytes), date/time at 4
		/// (8), slope at 12 (4), offset at 16 (2), then 64 offset bytes from 18 to 81, since 18 +
		/// 64 = 82; Synchronize does not touch bytes 0 and 1.
		/// </summary>
		private const int TUNETEMPINDEX = 2;
		private const int TUNEDATETIMEINDEX = 4;
		private const int TUNESLOPEINDEX = 12;
		private const int TUNEOFFSETINDEX = 16;
		private const int YTFOFFSETINDEX = 18;
		private const int YTFOFFSETLEN = 64;

		/// <summary>
		/// Layout of the 34-byte delay-compensation image: temperature at 2, date/time at 4, then
		/// 22 coefficient bytes from 12 to 33.
		/// </summary>
		private const int YTFDELAYCOMPBYTELEN = 34;
		private const int DELAYCOMPTEMPINDEX = 2;
		private const int DELAYCOMPDATETIMEINDEX = 4;
		private const int DELAYCOMPCOEFFINDEX = 12;
		private const int DELAYCOMPCOEFFLEN = 22;

		/// <summary>
		/// Layout of the 93-byte improved image as Synchronize uses it: date/time at 2, version at
		/// 10, then 8 groups of 10 bytes from 13 to 92; bytes 11 and 12 are not touched.
		/// </summary>
		private const int YTFIMPRDELAYCOMPBYTELEN = 93;
		private const int IMPROVED_DELAY_COMP_DATE_TIME_INDEX = 2;
		private const int IMPROVED_DELAY_COMP_ALIGN_VERSION_INDEX = 10;
		private const int IMPROVED_DELAY_COMP_COEFF_INDEX = 13;
		private const int IMPROVED_DELAY_COMP_NUM_COEFF_GROUPS = 8;

		// YTF Main Optimization IQ data structure
		private class YtfCoefficientAlignData : EepromCalData
		{
			/// <summary>
			/// The writers swap multibyte values to network order before assigning them here, and
			/// Synchronize copies them with BitConverter in host order, so the EEPROM holds the
			/// swapped bytes.
			/// </summary>
			public Int16 TuneTemp;
			public UInt64 TuneDateTime;
			public UInt32 TuneSlope;
			public Int16 TuneOffset;
			public Byte[] YtfOffsets;

			/// <summary>
			/// The base class gets the fixed image length; the offsets array must be allocated here
			/// because Synchronize copies straight into it.
			/// </summary>
			public YtfCoefficientAlignData( EepromLatch eepromLatch )
				: base( eepromLatch, YTFCOEFFICIENTBYTELEN )
			{
				YtfOffsets = new Byte[YTFOFFSETLEN];
			}

			/// <summary>
			/// FromByteArrayToFields unpacks the image; any other direction packs the fields back
			/// into m_EepromData.
			/// </summary>
			public override void Synchronize( EepromCalDataSyncOptions direction )
			{
				if ( EepromCalDataSyncOptions.FromByteArrayToFields == direction )
				{
					TuneTemp = BitConverter.ToInt16( m_EepromData, TUNETEMPINDEX );
					TuneDateTime = BitConverter.ToUInt64( m_EepromData, TUNEDATETIMEINDEX );
					TuneSlope = BitConverter.ToUInt32( m_EepromData, TUNESLOPEINDEX );
					TuneOffset = BitConverter.ToInt16( m_EepromData, TUNEOFFSETINDEX );

					Buffer.BlockCopy( m_EepromData, YTFOFFSETINDEX, YtfOffsets, 0, YTFOFFSETLEN );
				}
				else
				{
					Buffer.BlockCopy( BitConverter.GetBytes( ( TuneTemp ) ), 0, m_EepromData, TUNETEMPINDEX, sizeof( Int16 ) );
					Buffer.BlockCopy( BitConverter.GetBytes( ( TuneDateTime ) ), 0, m_EepromData, TUNEDATETIMEINDEX, sizeof( UInt64 ) );
					Buffer.BlockCopy( BitConverter.GetBytes( ( TuneSlope ) ), 0, m_EepromData, TUNESLOPEINDEX, sizeof( UInt32 ) );
					Buffer.BlockCopy( BitConverter.GetBytes( ( TuneOffset ) ), 0, m_EepromData, TUNEOFFSETINDEX, sizeof( Int16 ) );

					Buffer.BlockCopy( YtfOffsets, 0, m_EepromData, YTFOFFSETINDEX, YTFOFFSETLEN );
				}
			}
		}

		// YTF delay compensation data structure
		private class YtfDelayCompAlignData : EepromCalData
		{
			public Int16 DelayTemp;
			public UInt64 DelayDateTime;
			public Byte[] DelayCoeffs;

			public YtfDelayCompAlignData( EepromLatch eepromLatch )
				: base( eepromLatch, YTFDELAYCOMPBYTELEN )
			{
				DelayCoeffs = new Byte[DELAYCOMPCOEFFLEN];
			}

			/// <summary>
			/// Same scheme as the tuning image: FromByteArrayToFields unpacks, and any other
			/// direction packs the temperature, date/time and 22 coefficient bytes.
			/// </summary>
			public override void Synchronize( EepromCalDataSyncOptions direction )
			{
				if ( EepromCalDataSyncOptions.FromByteArrayToFields == direction )
				{
					DelayTemp = BitConverter.ToInt16( m_EepromData, DELAYCOMPTEMPINDEX );
					DelayDateTime = BitConverter.ToUInt64( m_EepromData, DELAYCOMPDATETIMEINDEX );

					Buffer.BlockCopy( m_EepromData, DELAYCOMPCOEFFINDEX, DelayCoeffs, 0, DELAYCOMPCOEFFLEN );
				}
				else
				{
					Buffer.BlockCopy( BitConverter.GetBytes( ( DelayTemp ) ), 0, m_EepromData, DELAYCOMPTEMPINDEX, sizeof( Int16 ) );
					Buffer.BlockCopy( BitConverter.GetBytes( ( DelayDateTime ) ), 0, m_EepromData, DELAYCOMPDATETIMEINDEX, sizeof( UInt64 ) );

					Buffer.BlockCopy( DelayCoeffs, 0, m_EepromData, DELAYCOMPCOEFFINDEX, DELAYCOMPCOEFFLEN );
				}
			}
		}

		/// <summary>
		/// Holds the entry indices of the calibration files, not byte offsets: tuning file entries
		/// 0 to 3 are scalars and entries 4 to 67 map to YtfOffsets[0..63].
		/// </summary>
		static class EepromCalDataEnum
		{
			// YTF Main Optimization Index Enum
			public const int TuneTemperatureIndex = 0;
			public const int TuneDateTimeIndex = 1;
			public const int TuneSlopeIndex = 2;
			public const int TuneOffsetIndex = 3;
			public const int FirstYtfOffsetIndex = 4;
			public const int LastYtfOffsetIndex = 67;

			// Delay Compensation Data
			public const int DelayCompTemperatureIndex = 0;
			/// <summary>
			/// Delay-comp entries 2 to 23 map to DelayCoeffs[0..21]; the step and reserved entries
			/// listed below are stored as signed bytes, and the rest as unsigned.
			/// </summary>
			public const int DelayCompDateTimeIndex = 1;
			public const int FirstDelayCompIndex = 2;
			public const int LastDelayCompIndex = 23;
			public const int DelayCompLowFreqStep = 7;
			public const int DelayCompStep1 = 10;
			public const int DelayCompStep2 = 13;
			public const int DelayCompStep3 = 16;
			public const int DelayCompReserved1 = 20;
			public const int DelayCompReserved2 = 21;
			public const int DelayCompReserved3 = 22;
			public const int DelayCompReserved4 = 23;

			// File Numbers
			public const int TuningCoefficientFileNum = 211;
			/// <summary>
			/// WriteCalFile and ReadCalFile select the EEPROM handler by these file numbers.
			/// </summary>
			public const int DelayCompCoefficientFileNum = 212;
			public const int FaultDetectiveFileNum = 232;
			public const int ImprovedDelayCompCoeffFileNum = 191;

			// Improved Delay Comp Align Values
			public const int ImprovedDelayCompDataTimeIndex = 0;
			/// <summary>
			/// In the improved file, entry 0 is date/time and entry 1 is the version. Entries 2 and
			/// 3 have no storage. Entries 4 to 51 are 8 bands of 6 coefficients.
			/// </summary>
			public const int ImprovedDelayCompAlignVersionIndex = 1;
			public const int ImprovedDelayCompFirstCoeffIndex = 4;
			public const int ImprovedDelayCompLastCoeffIndex = 51;
			public const int ImprovedDelayCompCoeffsPerBand = 6;
		}

		/// <summary>
		/// Drift RAM latches, which LoadDriftRam writes as an address followed by data.
		/// </summary>
		public Latch ByfaDriftRamAddressLatch;
		public Latch ByfaDriftRamWriteDataLatch;
		public Latch ByfaDriftHistoryFifoLatch;
		public Latch ByfaDehystEachSweepLatch;

		/// <summary>
		/// Settling RAM latches, which FillSettlingRam writes as an address followed by a value.
		/// </summary>
		public Latch ByfaSettlingRamAddrLatch;
		public Latch ByfaSettlingRamWriteLatch;

		/// <summary>
		/// Each EEPROM latch backs one image; the fault-detective latch goes to the shared
		/// fault-detective read and write calls.
		/// </summary>
		public EepromLatch ByfaFaultDetLatch;
		public EepromLatch ByfaTuningCoefficientsLatch;
		public EepromLatch ByfaDelayCompCoefficientsLatch;
		public EepromLatch ByfaImprovedDelayCompCoefficientsLatch;

		/// <summary>
		/// Each get does a fresh latch read into a zero-initialised value.
		/// </summary>
		public UInt32 ByfaDriftHistory
		{
			get
			{
				UInt32 read_data = 0;
				ByfaDriftHistoryFifoLatch.Get( ref read_data );
				return read_data;
			}
		}

		/// <summary>
		/// Binds every latch to the hardware manager; the RAM and EEPROM methods below go through
		/// these latches.
		/// </summary>
		public override void Bind( HardwareManager hwMgr )
		{
			ByfaFaultDetLatch.Bind( hwMgr );
			ByfaTuningCoefficientsLatch.Bind( hwMgr );
			ByfaDelayCompCoefficientsLatch.Bind( hwMgr );
			ByfaImprovedDelayCompCoefficientsLatch.Bind( hwMgr );

			// Bind to HW Abstraction
			ByfaDriftRamAddressLatch.Bind( hwMgr );
			ByfaDriftRamWriteDataLatch.Bind( hwMgr );
			ByfaDriftHistoryFifoLatch.Bind( hwMgr );
			ByfaDehystEachSweepLatch.Bind( hwMgr );
			ByfaSettlingRamAddrLatch.Bind( hwMgr );
			ByfaSettlingRamWriteLatch.Bind( hwMgr );
		}

		public override void Init()
		{
			// Names containing "PredictSettings" skip loading, so the drift RAM is left unwritten.
			if ( Name.IndexOf( "PredictSettings" ) >= 0 ) return;
			// Get Align Data

			BasicCalFile driftFile = AlignDataFactory.Instance.GetCalFile( "YtfFreqDrift" ) as BasicCalFile;

			BasicCalFile tempFile = AlignDataFactory.Instance.GetCalFile( "YtfFreqTempDrift" ) as BasicCalFile;

			LoadDriftRam( driftFile, tempFile );
		}

		/// <summary>
		/// Writes at most 512 entries, setting the address latch before each value.
		/// </summary>
		public void FillSettlingRam( double[] offsetValues_Hz )
		{
			int length = ( offsetValues_Hz.Length < 512 ) ? offsetValues_Hz.Length : 512;

			for ( int i = 0; i < length; i++ )
			{
				ByfaSettlingRamAddrLatch.Set( i );

				double offsetVal = offsetValues_Hz[i];

				// The conversion is 2^19 counts per 54 GHz, using Math.Round's default
				// round-half-to-even. For example, 1e6 Hz gives 9.709, which rounds to 10.
				int offsetCount = (int)Math.Round( offsetVal * 524288 / ( 54E9 ) );

				// Keeps the low 15 bits, so negative counts wrap in two's complement: -10 becomes
				// 0x7FF6.
				UInt32 offset = (UInt32)( offsetCount & 0x7FFF );

				ByfaSettlingRamWriteLatch.Set( offset );
			}
		}

		/// <summary>
		/// Packs each drift and temperature pair into one RAM word. The loop runs only when both
		/// tables contain key 512.
		/// </summary>
		public void LoadDriftRam( BasicCalFile driftFile, BasicCalFile tempFile )
		{

			Dictionary<int, double> drift = driftFile.GetTable();
			Dictionary<int, double> temp = tempFile.GetTable();


			if ( drift.ContainsKey( 512 ) && temp.ContainsKey( 512 ) )
			{
				try
				{
					for ( int i = 1; i <= 512; i++ )
					{
						// Entry i is written only while the drift table holds more than i entries;
						// file key i goes to RAM address i - 1.
						if ( drift.Count > i )
						{
							ByfaDriftRamAddressLatch.Set( i - 1 );

							double driftVal = drift[i];
							double tempVal = temp[i];

							// Bits 0 to 11 hold round(drift*16) and bits 12 to 18 hold
							// round(temp*16). For example, drift 2.5 → 40 = 0x028 and temp -1.0 →
							// -16 & 0x7F = 0x70, so the output is 0x70028.
							int output = ( (int)Math.Round( driftVal * 16 ) ) & 0xFFF;

							output |= ( ( (int)Math.Round( tempVal * 16 ) ) & 0X7F ) << 12;

							ByfaDriftRamWriteDataLatch.Set( output );
						}
					}
				}
				catch ( KeyNotFoundException )
				{
				}
			}

		}

		// BaseHardware Abstract Class //

		public override void WriteCalFile( int fileN, BasicCalFile file )
		{
			// File numbers that match no handler are only traced at Information level; nothing is
			// written.
			if ( EepromCalDataEnum.TuningCoefficientFileNum == fileN )
				WriteYtfCoefficientAlignData( file );
			else if ( EepromCalDataEnum.DelayCompCoefficientFileNum == fileN )
				WriteYtfDelayCompAlignData( file );
			else if ( ( fileN == EepromCalDataEnum.ImprovedDelayCompCoeffFileNum ) )
				WriteYtfImprovedDelayCompAlignData( file );
			else if ( EepromCalDataEnum.FaultDetectiveFileNum == fileN )
				WriteFaultDetectiveData( file, ByfaFaultDetLatch );
			else
				PhysicsTrace.Trace( TraceEventType.Information, string.Format( "BasicYigFilterAssy::WriteCalFile: File number {0} not supported", fileN ) );
		}

		public override void ReadCalFile( int fileN, BasicCalFile file )
		{
			// File numbers that match no handler are only traced, and the file is left unchanged.
			if ( EepromCalDataEnum.TuningCoefficientFileNum == fileN )
				ReadYtfCoefficientAlignData( file );
			else if ( EepromCalDataEnum.DelayCompCoefficientFileNum == fileN )
				ReadYtfDelayCompAlignData( file );
			else if ( EepromCalDataEnum.FaultDetectiveFileNum == fileN )
				ReadFaultDetectiveData( file, ByfaFaultDetLatch );
			else if ( ( fileN == EepromCalDataEnum.ImprovedDelayCompCoeffFileNum ) )
				ReadYtfImprovedDelayCompAlignData( file );
			else
				PhysicsTrace.Trace( TraceEventType.Information, string.Format( "BasicYigFilterAssy::ReadCalFile: File number {0} not supported", fileN ) );
		}

		/// <summary>
		/// The expected count is 67 - 4 + 3 + 1 + 1 = 68, so the file must hold entries 0 to 67.
		/// Write is called only after the loop, so an out-of-range entry throws before anything
		/// reaches the EEPROM.
		/// </summary>
		private void WriteYtfCoefficientAlignData( BasicCalFile file )
		{
			if ( file.Indices == null || file.Indices.Count != ( EepromCalDataEnum.LastYtfOffsetIndex - EepromCalDataEnum.FirstYtfOffsetIndex + EepromCalDataEnum.TuneOffsetIndex + EepromCalDataEnum.TuneDateTimeIndex + 1 ) )
			{
				string errtext = string.Format( "BasicYigFilterAssy::WriteYtfCoefficientAlignData: {0}; BaseCalFile count error", file.FileName );
				throw new Exception( errtext );
			}

			YtfCoefficientAlignData structure = new YtfCoefficientAlignData(
				ByfaTuningCoefficientsLatch );

			foreach ( int index in file.Indices )
			{
				double calValue = file[index];
				switch ( index )
				{
					case EepromCalDataEnum.TuneTemperatureIndex:
						// Stored in hundredths. The +0.5 and truncating cast round half up for
						// positive values: 25.376 gives 2538.1, which truncates to 2538.
						structure.TuneTemp = IPAddress.HostToNetworkOrder( (Int16)( calValue * 100 + .5 ) );
						break;
					case EepromCalDataEnum.TuneDateTimeIndex:
						structure.TuneDateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData( calValue, EepromConverter.EepromDataType.UInt64 );
						break;
					case EepromCalDataEnum.TuneSlopeIndex:
						{
							// HostToNetworkOrder has no unsigned overload, so the value is set
							// through UInt32Field, swapped through Int32Field and read back from
							// UInt32Field.
							var temp = new Int32ToUInt32() { UInt32Field = ( (UInt32)calValue ) };
							temp.Int32Field = IPAddress.HostToNetworkOrder( temp.Int32Field );
							structure.TuneSlope = temp.UInt32Field;
						}
						break;
					case EepromCalDataEnum.TuneOffsetIndex:
						structure.TuneOffset = IPAddress.HostToNetworkOrder( (Int16)calValue );
						break;
					default:
						if ( index >= EepromCalDataEnum.FirstYtfOffsetIndex && index <= EepromCalDataEnum.LastYtfOffsetIndex )
						{
							// Each offset is truncated to a single byte.
							structure.YtfOffsets[index - EepromCalDataEnum.FirstYtfOffsetIndex] = (Byte)calValue;
						}
						else
						{
							string errtext = string.Format( "BasicYigFilterAssy::WriteYtfCoefficientAlignData: {0}; DataTable overflow", file.FileName );
							throw new Exception( errtext );
						}
						break;
				}
			}

			// ReadYtfCoefficientAlignData compares this stored value, swapped back, with a fresh
			// ComputeCheckSum.
			structure.CheckSum = IPAddress.HostToNetworkOrder( structure.ComputeCheckSum() );

			structure.Write();
		}

		/// <summary>
		/// Uses the same 68-entry count check as the writer. A checksum mismatch throws before any
		/// entry of the file is changed.
		/// </summary>
		private void ReadYtfCoefficientAlignData( BasicCalFile file )
		{
			if ( file.Indices == null || file.Indices.Count != ( EepromCalDataEnum.LastYtfOffsetIndex - EepromCalDataEnum.FirstYtfOffsetIndex + EepromCalDataEnum.TuneOffsetIndex + EepromCalDataEnum.TuneDateTimeIndex + 1 ) )
			{
				string errtext = string.Format( "BasicYigFilterAssy::ReadYtfCoefficientAlignData: {0}; DataTable count error", file.FileName );
				throw new Exception( errtext );
			}

			YtfCoefficientAlignData structure = new YtfCoefficientAlignData(
				ByfaTuningCoefficientsLatch );
			structure.Read();
			if ( IPAddress.NetworkToHostOrder( structure.CheckSum ) != structure.ComputeCheckSum() )
			{
				string errtext = string.Format( "BasicYigFilterAssy::ReadYtfCoefficientAlignData: {0} Checksum failure", ByfaTuningCoefficientsLatch.Name );
				throw new Exception( errtext );
			}

			foreach ( int index in file.Indices )
			{
				switch ( index )
				{
					case EepromCalDataEnum.TuneTemperatureIndex:
						// Reverses the writer's encoding: swaps back to host order and divides by
						// 100, so 2538 reads as 25.38.
						file[index] = IPAddress.NetworkToHostOrder( structure.TuneTemp ) / 100.0;
						break;
					case EepromCalDataEnum.TuneDateTimeIndex:
						file[index] = EepromConverter.ConvertEepromDataToCalData( structure.TuneDateTime );
						break;
					case EepromCalDataEnum.TuneSlopeIndex:
						{
							// Undoes the slope swap through the same pair of fields.
							var temp = new Int32ToUInt32() { UInt32Field = structure.TuneSlope };
							temp.Int32Field = IPAddress.NetworkToHostOrder( temp.Int32Field );
							file[index] = temp.UInt32Field;
						}
						break;
					case EepromCalDataEnum.TuneOffsetIndex:
						file[index] = IPAddress.NetworkToHostOrder( structure.TuneOffset );
						break;
					default:
						if ( index >= EepromCalDataEnum.FirstYtfOffsetIndex && index <= EepromCalDataEnum.LastYtfOffsetIndex )
						{
							file[index] = structure.YtfOffsets[index - EepromCalDataEnum.FirstYtfOffsetIndex];
						}
						else
						{
							string errtext = string.Format( "BasicYigFilterAssy::ReadYtfCoefficientAlignData: {0}; DataTable overflow", file.FileName );
							throw new Exception( errtext );
						}
						break;
				}
			}
		}

		/// <summary>
		/// The expected count is 23 - 0 + 1 = 24 entries, numbered 0 to 23.
		/// </summary>
		private void WriteYtfDelayCompAlignData( BasicCalFile file )
		{
			if ( file.Indices == null || file.Indices.Count != ( EepromCalDataEnum.LastDelayCompIndex - EepromCalDataEnum.DelayCompTemperatureIndex + 1 ) )
			{
				string errtext = string.Format( "BasicYigFilterAssy::WriteYtfDelayCompAlignData: {0}; DataTable count error", file.FileName );
				throw new Exception( errtext );
			}

			YtfDelayCompAlignData structure = new YtfDelayCompAlignData(
				ByfaDelayCompCoefficientsLatch );

			foreach ( int index in file.Indices )
			{
				double calValue = file[index];
				switch ( index )
				{
					case EepromCalDataEnum.DelayCompTemperatureIndex:
						structure.DelayTemp = IPAddress.HostToNetworkOrder( (Int16)( calValue * 100 + .5 ) );
						break;
					case EepromCalDataEnum.DelayCompDateTimeIndex:
						structure.DelayDateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData( calValue, EepromConverter.EepromDataType.UInt64 );
						break;
					case EepromCalDataEnum.DelayCompLowFreqStep:
					case EepromCalDataEnum.DelayCompStep1:
					case EepromCalDataEnum.DelayCompStep2:
					case EepromCalDataEnum.DelayCompStep3:
					case EepromCalDataEnum.DelayCompReserved1:
					case EepromCalDataEnum.DelayCompReserved2:
					case EepromCalDataEnum.DelayCompReserved3:
					case EepromCalDataEnum.DelayCompReserved4:
						// Signed entries are cast through SByte, so -3 is stored as 0xFD; the
						// reader casts it back to SByte.
						structure.DelayCoeffs[index - EepromCalDataEnum.FirstDelayCompIndex] = (Byte)(SByte)calValue;
						break;
					default:
						if ( index >= EepromCalDataEnum.FirstDelayCompIndex && index <= EepromCalDataEnum.LastDelayCompIndex )
						{
							// Other coefficient entries are cast straight to Byte.
							structure.DelayCoeffs[index - EepromCalDataEnum.FirstDelayCompIndex] = (Byte)calValue;
						}
						else
						{
							string errtext = string.Format( "BasicYigFilterAssy::WriteYtfDelayCompAlignData: {0}; DataTable overflow", file.FileName );
							throw new Exception( errtext );
						}
						break;
				}
			}

			structure.CheckSum = IPAddress.HostToNetworkOrder( structure.ComputeCheckSum() );

			structure.Write();
		}

		/// <summary>
		/// Uses the same 24-entry count check; a checksum mismatch throws before the file is
		/// changed.
		/// </summary>
		private void ReadYtfDelayCompAlignData( BasicCalFile file )
		{
			if ( file.Indices == null || file.Indices.Count != ( EepromCalDataEnum.LastDelayCompIndex - EepromCalDataEnum.DelayCompTemperatureIndex + 1 ) )
			{
				string errtext = string.Format( "BasicYigFilterAssy::ReadYtfDelayCompAlignData: {0}; DataTable count error", file.FileName );
				throw new Exception( errtext );
			}

			YtfDelayCompAlignData structure = new YtfDelayCompAlignData(
				ByfaDelayCompCoefficientsLatch );
			structure.Read();

			if ( IPAddress.NetworkToHostOrder( structure.CheckSum ) != structure.ComputeCheckSum() )
			{
				string errtext = string.Format( "BasicYigFilterAssy::ReadYtfDelayCompAlignData: {0} Checksum failure", ByfaDelayCompCoefficientsLatch.Name );
				throw new Exception( errtext );
			}

			foreach ( int index in file.Indices )
			{
				switch ( index )
				{
					case EepromCalDataEnum.DelayCompTemperatureIndex:
						file[index] = IPAddress.NetworkToHostOrder( structure.DelayTemp ) / 100.0;
						break;
					case EepromCalDataEnum.DelayCompDateTimeIndex:
						file[index] = EepromConverter.ConvertEepromDataToCalData( structure.DelayDateTime );
						break;
					case EepromCalDataEnum.DelayCompLowFreqStep:
					case EepromCalDataEnum.DelayCompStep1:
					case EepromCalDataEnum.DelayCompStep2:
					case EepromCalDataEnum.DelayCompStep3:
					case EepromCalDataEnum.DelayCompReserved1:
					case EepromCalDataEnum.DelayCompReserved2:
					case EepromCalDataEnum.DelayCompReserved3:
					case EepromCalDataEnum.DelayCompReserved4:
						// The SByte cast restores the sign: 0xFD reads as -3.
						file[index] = (SByte)structure.DelayCoeffs[index - EepromCalDataEnum.FirstDelayCompIndex];
						break;
					default:
						if ( index >= EepromCalDataEnum.FirstDelayCompIndex && index <= EepromCalDataEnum.LastDelayCompIndex )
						{
							file[index] = structure.DelayCoeffs[index - EepromCalDataEnum.FirstDelayCompIndex];
						}
						else
						{
							string errtext = string.Format( "BasicYigFilterAssy::ReadYtfDelayCompAlignData: {0}; DataTable overflow", file.FileName );
							throw new Exception( errtext );
						}
						break;
				}
			}
		}

		/// <summary>
		/// The expected count is 51 - 0 + 1 = 52 entries. Unlike the other readers, a checksum
		/// mismatch returns quietly and leaves the file unchanged.
		/// </summary>
		private void ReadYtfImprovedDelayCompAlignData( BasicCalFile file )
		{
			if ( file.Indices == null || file.Indices.Count != ( EepromCalDataEnum.ImprovedDelayCompLastCoeffIndex - EepromCalDataEnum.ImprovedDelayCompDataTimeIndex + 1 ) )
				throw new Exception( string.Format( "BasicYigFilter.ReadYtfImprovedDelayCompAlignData: {0} - Data table count error", file.FileName ) );

			YtfImprovedDelayCompAlignData data = new YtfImprovedDelayCompAlignData( ByfaImprovedDelayCompCoefficientsLatch );
			data.Read();
			if ( IPAddress.NetworkToHostOrder( data.CheckSum ) != data.ComputeCheckSum() )
				return;

			foreach ( int index in file.Indices )
			{
				switch ( index )
				{
					case EepromCalDataEnum.ImprovedDelayCompDataTimeIndex:
						file[index] = EepromConverter.ConvertEepromDataToCalData( data.DateTime );
						break;
					case EepromCalDataEnum.ImprovedDelayCompAlignVersionIndex:
						file[index] = data.AlignVersion;
						break;
					default:
						// Entries 2 and 3 have no storage, so their values in the file are left as
						// they are.
						if ( index > EepromCalDataEnum.ImprovedDelayCompAlignVersionIndex && index < EepromCalDataEnum.ImprovedDelayCompFirstCoeffIndex )
							continue;
						else if ( index >= EepromCalDataEnum.ImprovedDelayCompFirstCoeffIndex && index <= EepromCalDataEnum.ImprovedDelayCompLastCoeffIndex )
						{
							// Entry 4 + 6g + k maps to field k of group g. For example, entry 23
							// gives offset 19, group 3 and 19 % 6 = 1, which is the Slope of group
							// 3.
							int offset = index - EepromCalDataEnum.ImprovedDelayCompFirstCoeffIndex;
							int group = offset / EepromCalDataEnum.ImprovedDelayCompCoeffsPerBand;

							switch ( ( index - EepromCalDataEnum.ImprovedDelayCompFirstCoeffIndex ) % EepromCalDataEnum.ImprovedDelayCompCoeffsPerBand )
							{
								case 0:
									file[index] = data.Coeffs[group].Step;
									break;
								case 1:
									file[index] = data.Coeffs[group].Slope;
									break;
								case 2:
									file[index] = data.Coeffs[group].Ramp;
									break;
								case 3:
									file[index] = data.Coeffs[group].RampTime;
									break;
								case 4:
									file[index] = data.Coeffs[group].AddRamp;
									break;
								case 5:
									file[index] = data.Coeffs[group].AddRampTime;
									break;
							}
						}
						else
						{
							string errtext = string.Format( "BasicYigFilterAssy.ReadYtfImprovedDelayCompAlignData: {0}; DataTable overflow", file.FileName );
							throw new Exception( errtext );
						}
						break;
				}
			}
		}

		/// <summary>
		/// Mirrors the improved reader's index mapping and 52-entry count check; entries 2 and 3
		/// are skipped.
		/// </summary>
		private void WriteYtfImprovedDelayCompAlignData( BasicCalFile file )
		{
			if ( file.Indices == null || file.Indices.Count != ( EepromCalDataEnum.ImprovedDelayCompLastCoeffIndex - EepromCalDataEnum.ImprovedDelayCompDataTimeIndex + 1 ) )
				throw new Exception( string.Format( "BasicYigFilter.WriteYtfImprovedDelayCompAlignData: {0} - Data table count error", file.FileName ) );

			// Unlike the other two images, these fields are stored without HostToNetworkOrder
			// swaps; only the checksum is swapped.
			YtfImprovedDelayCompAlignData data = new YtfImprovedDelayCompAlignData( ByfaImprovedDelayCompCoefficientsLatch );

			foreach ( int index in file.Indices )
			{
				if ( index == EepromCalDataEnum.ImprovedDelayCompDataTimeIndex )
					data.DateTime = (UInt64)EepromConverter.ConvertCalDataToEepromData( file[index], EepromConverter.EepromDataType.UInt64 );
				else if ( index == EepromCalDataEnum.ImprovedDelayCompAlignVersionIndex )
					data.AlignVersion = (Byte)( file[index] );
				else if ( index > EepromCalDataEnum.ImprovedDelayCompAlignVersionIndex && index < EepromCalDataEnum.ImprovedDelayCompFirstCoeffIndex )
					continue;
				else
				{
					if ( index >= EepromCalDataEnum.ImprovedDelayCompFirstCoeffIndex && index <= EepromCalDataEnum.ImprovedDelayCompLastCoeffIndex )
					{
						int offset = index - EepromCalDataEnum.ImprovedDelayCompFirstCoeffIndex;
						int group = offset / EepromCalDataEnum.ImprovedDelayCompCoeffsPerBand;

						switch ( ( index - EepromCalDataEnum.ImprovedDelayCompFirstCoeffIndex ) % EepromCalDataEnum.ImprovedDelayCompCoeffsPerBand )
						{
							case 0:
								// Each value is truncated to its field's width: Int16, UInt16 or
								// Byte.
								data.Coeffs[group].Step = (Int16)file[index];
								break;
							case 1:
								data.Coeffs[group].Slope = (UInt16)file[index];
								break;
							case 2:
								data.Coeffs[group].Ramp = (Byte)file[index];
								break;
							case 3:
								data.Coeffs[group].RampTime = (UInt16)file[index];
								break;
							case 4:
								data.Coeffs[group].AddRamp = (Byte)file[index];
								break;
							case 5:
								data.Coeffs[group].AddRampTime = (UInt16)file[index];
								break;
						}
					}
					else
					{
						string errtext = string.Format( "BasicYigFilterAssy.WriteYtfImprovedDelayCompAlignData: {0}; DataTable overflow", file.FileName );
						throw new Exception( errtext );
					}
				}
			}
			// ReadYtfImprovedDelayCompAlignData checks this value and returns quietly on a
			// mismatch.
			data.CheckSum = IPAddress.HostToNetworkOrder( data.ComputeCheckSum() );
			data.Write();
		}

		// YTF Data Structure for improved delay compensation
		private class YtfImprovedDelayCompAlignData : EepromCalData
		{
			/// <summary>
			/// One band of coefficients, packed into 10 bytes with no padding: Step at 0-1, Slope
			/// at 2-3, Ramp at 4, RampTime at 5-6, AddRamp at 7 and AddRampTime at 8-9.
			/// </summary>
			public struct CoeffStruct
			{
				public Int16 Step;
				public UInt16 Slope;
				public Byte Ramp;
				public UInt16 RampTime;
				public Byte AddRamp;
				public UInt16 AddRampTime;

				public const int SIZE = 10;

				/// <summary>
				/// Multibyte fields go in BitConverter host order at the offsets listed above.
				/// </summary>
				public Byte[] GetByteArray()
				{
					Byte[] ret = new Byte[10];

					Buffer.BlockCopy( BitConverter.GetBytes ( Step ), 0, ret, 0, 2 );
					Buffer.BlockCopy( BitConverter.GetBytes ( Slope ), 0, ret, 2, 2 );
					ret [4] = Ramp;
					Buffer.BlockCopy( BitConverter.GetBytes ( RampTime ), 0, ret, 5, 2 );
					ret [7] = AddRamp;
					Buffer.BlockCopy( BitConverter.GetBytes ( AddRampTime ), 0, ret, 8, 2 );

					return ret;
				}

				/// <summary>
				/// Expects at least 10 bytes, read at the same offsets GetByteArray writes.
				/// </summary>
				public void ReadByteArray( Byte[] inVals )
				{
					Step = BitConverter.ToInt16( inVals, 0 );
					Slope = BitConverter.ToUInt16( inVals, 2 );
					Ramp = inVals [4];
					RampTime = BitConverter.ToUInt16( inVals, 5 );
					AddRamp = inVals [7];
					AddRampTime = BitConverter.ToUInt16( inVals, 8 );
				}
			}

			public UInt64 DateTime;
			public Byte AlignVersion;
			public CoeffStruct[] Coeffs;

			public YtfImprovedDelayCompAlignData( EepromLatch eepromLatch )
				: base( eepromLatch, YTFIMPRDELAYCOMPBYTELEN )
			{
				// Eight groups fill file entries 4 to 51 and image bytes 13 to 92.
				Coeffs = new CoeffStruct[8];
			}

			public override void Synchronize( EepromCalDataSyncOptions syncDirection )
			{
				if ( syncDirection == EepromCalDataSyncOptions.FromByteArrayToFields )
				{
					// Group i starts at byte 13 + 10i, so group 7 ends at byte 92, the last byte
					// of the 93-byte image.
					DateTime = BitConverter.ToUInt64( m_EepromData, 2 );
					AlignVersion = m_EepromData [10];

					for ( int i = 0; i < Coeffs.Length; i++ )
					{
						Byte[] coeff = new Byte[10];
						Buffer.BlockCopy( m_EepromData, 13 + ( i * 10 ), coeff, 0, coeff.Length );
						Coeffs [i].ReadByteArray( coeff );
					}
				}
				else
				{
					// Packs the fields back at the same offsets the unpacking branch reads.
					Buffer.BlockCopy( BitConverter.GetBytes( DateTime ), 0, m_EepromData, 2, 8 );
					m_EepromData [10] = AlignVersion;

					for ( int i = 0; i < Coeffs.Length; i++ )
					{
						Byte[] coeff = Coeffs[i].GetByteArray();
						Buffer.BlockCopy( coeff, 0, m_EepromData, 13 + ( i * 10 ), coeff.Length );
					}
				}
			}
		}
	}
}
