/*
 * Drives the calibration source's tracking generator (VTG) hardware through named latches and
 * keeps its VTG calibration table in EEPROM in step with the calibration database. File numbers
 * 630 and 2012 go to the base class, and 2019 uses this class's own flash layout of 41 doubles per
 * calibration point. UpdateFlash packs the points, computes an MD5 checksum string and writes
 * length, data and checksum, then reads all three back to verify them. ReadCalFile falls back to
 * flash through UpdateDataFileFromFlash when the database copy fails its checks. Bind must run
 * before Init or any latch access, and Init builds the break tables from static hashtables that
 * the ItemChanged handlers update.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;

namespace HADS
{
	public class CALSourceRev2 : CALSourceRev1
	{
		/// <summary>
		/// EEPROM areas for the packed VTG table, its byte length and its checksum string; the
		/// three properties below read and write through them.
		/// </summary>
		public EepromLatch CSVTGCalDataLatch;
		public EepromLatch CSVTGCalDataLengthLatch;
		public EepromLatch CSVTGCalDataCheckSumLatch;
		/// <summary>
		/// Register and control latches for the sweep configuration loaded by Config and for the
		/// PLL/DAC enable gating.
		/// </summary>
		public Latch ConfigR0Latch;
		public Latch ConfigR1Latch;
		public Latch ConfigR2Latch;
		public Latch ConfigR3Latch;
		public Latch ConfigR4Latch;
		public Latch ConfigDACLatch;
		public Latch ConfigPLLEnableLatch;
		public Latch ConfigDACEnableLatch;
		public Latch ConfigPointLatch;
		public Latch ConfigFlagLatch;
		public Latch ZeroSpanFlagLatch;
		public Latch ConfigDelayClockLatch;

		/// <summary>
		/// Filled by Init from the shared break hashtables; these arrays are not refreshed until
		/// Init runs again.
		/// </summary>
		private int[] m_CALSourceRev2CurrentSettingBreaks;
		private double[] m_CALSourceRev2ICPFrequencyBreaks;
		private double[] m_CALSourceAmplitudeBreaks;

		public string VTGCheckSum
		{
			get
			{
				// The buffer spans the whole checksum latch; CheckData must accept it, otherwise
				// an empty string is returned and the database comparison will not match.
				byte[] checkSumByte = new byte[CSVTGCalDataCheckSumLatch.NumberOfBytes];
				CSVTGCalDataCheckSumLatch.Get(checkSumByte.Length, checkSumByte, 0);

				bool doCheckFlag = CheckData(checkSumByte);

				if (doCheckFlag)
				{
					return System.Text.Encoding.Default.GetString(checkSumByte);
				}
				else
				{
					return "";
				}
			}
			set
			{
				// Encodes with the platform default encoding, the same one the getter decodes
				// with, and writes the full latch width from this buffer.
				byte[] checkSumByte = System.Text.Encoding.Default.GetBytes(value);
				CSVTGCalDataCheckSumLatch.Set(CSVTGCalDataCheckSumLatch.NumberOfBytes, checkSumByte, 0);
			}
		}

		public int VTGCalDataLength
		{
			get
			{
				// The length is stored as the raw bytes of an Int32 from BitConverter, so it uses
				// the machine's byte order; a failed CheckData reads as 0.
				byte[] vtgDataLengthByte = new byte[CSVTGCalDataLengthLatch.NumberOfBytes];
				CSVTGCalDataLengthLatch.Get(vtgDataLengthByte.Length, vtgDataLengthByte, 0);

				bool doCheckFlag = CheckData(vtgDataLengthByte);

				if (doCheckFlag)
				{
					return BitConverter.ToInt32(vtgDataLengthByte, 0);
				}
				else
				{
					return 0;
				}
			}
			set
			{
				// A length larger than the data latch capacity is ignored without an error,
				// leaving the stored length as it was.
				if (value <= CSVTGCalDataLatch.NumberOfBytes)
				{
					byte[] vtgDataLengthByte = BitConverter.GetBytes(value);
					CSVTGCalDataLengthLatch.Set(CSVTGCalDataLengthLatch.NumberOfBytes, vtgDataLengthByte, 0);
				}
			}
		}

		public byte[] VTGCalData
		{
			get
			{
				// Reads only the stored number of bytes when a length is recorded; with a length
				// of 0 it returns the whole latch contents.
				if (VTGCalDataLength != 0)
				{
					byte[] vtgCalByte = new byte[VTGCalDataLength];
					CSVTGCalDataLatch.Get(vtgCalByte.Length, vtgCalByte, 0);

					return vtgCalByte;
				}
				else
				{
					byte[] vtgCalByte = new byte[CSVTGCalDataLatch.NumberOfBytes];
					CSVTGCalDataLatch.Get(vtgCalByte.Length, vtgCalByte, 0);

					return vtgCalByte;
				}
			}
			set
			{
				// Writes as many bytes as VTGCalDataLength currently reports, so the length has to
				// be stored before the data, as UpdateFlash does.
				CSVTGCalDataLatch.Set(VTGCalDataLength, value, 0);
			}
		}

		public double[] CALSourceAmplitudeBreaks
		{
			get
			{
				return m_CALSourceAmplitudeBreaks;
			}
		}

		/// <summary>
		/// Static, so all instances share these tables; the first constructor creates them and the
		/// change handlers fill them.
		/// </summary>
		private static Hashtable m_CALSourceAmplitudeBreaksHt = null;
		/// <summary>
		/// Holds the most recently attached handler delegate for the amplitude break cal file.
		/// </summary>
		private static BasicCalFile.ItemChangedEventHandler sm_CALSourceAmplitudeBreaks = null;

		private static Hashtable m_CALSourceRev2ICPFrequencyBreaksHt = null;
		private static BasicCalFile.ItemChangedEventHandler sm_CALSourceRev2ICPFrequencyBreaks = null;

		public CALSourceRev2() : base()
		{
			if (m_CALSourceAmplitudeBreaksHt == null)
			{
				m_CALSourceAmplitudeBreaksHt = new Hashtable();
			}

			if (m_CALSourceRev2ICPFrequencyBreaksHt == null)
			{
				m_CALSourceRev2ICPFrequencyBreaksHt = new Hashtable();
			}

		}

		/// <summary>
		/// Binds every latch to the hardware manager and subscribes to change events of the two
		/// break cal files when the factory returns them as BasicCalFile.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind(hwMgr);

			CSVTGCalDataLatch.Bind(hwMgr);
			CSVTGCalDataLengthLatch.Bind(hwMgr);
			CSVTGCalDataCheckSumLatch.Bind(hwMgr);
			ConfigR0Latch.Bind(hwMgr);
			ConfigR1Latch.Bind(hwMgr);
			ConfigDACLatch.Bind(hwMgr);
			ConfigPLLEnableLatch.Bind(hwMgr);
			ConfigDACEnableLatch.Bind(hwMgr);
			ConfigPointLatch.Bind(hwMgr);
			ConfigFlagLatch.Bind(hwMgr);
			ConfigR4Latch.Bind(hwMgr);
			ConfigR3Latch.Bind(hwMgr);
			ConfigR2Latch.Bind(hwMgr);
			ZeroSpanFlagLatch.Bind(hwMgr);
			ConfigDelayClockLatch.Bind(hwMgr);

			BasicCalFile calFile = AlignDataFactory.Instance.GetCalFile("CALSourceAmplitudeBreaks") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += sm_CALSourceAmplitudeBreaks = new BasicCalFile.ItemChangedEventHandler(CALSourceAmplitudeBreaksRowChanged);
			}

			calFile = AlignDataFactory.Instance.GetCalFile("CALSourceRev2ICPFrequencyBreaks") as BasicCalFile;
			if (calFile != null)
			{
				calFile.ItemChanged += sm_CALSourceRev2ICPFrequencyBreaks = new BasicCalFile.ItemChangedEventHandler(CALSourceRev2ICPFrequencyBreaksRowChanged);
			}
		}

		public override void Init()
		{
			// CalculatePriority and CalculateCapability both read the ICP frequency table; the
			// current-setting array and the frequency array come from the same entries.
			m_CALSourceAmplitudeBreaks = CalculateCapability(m_CALSourceAmplitudeBreaksHt);
			m_CALSourceRev2CurrentSettingBreaks = CalculatePriority(m_CALSourceRev2ICPFrequencyBreaksHt);
			m_CALSourceRev2ICPFrequencyBreaks = CalculateCapability(m_CALSourceRev2ICPFrequencyBreaksHt);

			base.Init();
			
			// After the base initialisation this sets the config flag, zero-span flag and both
			// enable latches to their starting values, and the delay clock to 3000.
			ConfigFlagLatch.Set(1, false);
			ZeroSpanFlagLatch.Set(1, false);
			ConfigPLLEnableLatch.Set(1, false);
			ConfigDACEnableLatch.Set(1, false);
			ConfigDelayClockLatch.Set(3000, false);
		}

		public override void SetPLLRegisterLatch(PllRegister register)
		{
			// The enable latch is held at 0 while the base class writes the PLL registers and is
			// raised to 1 only afterwards.
			ConfigPLLEnableLatch.Set(0, false);
			base.SetPLLRegisterLatch(register);
			ConfigPLLEnableLatch.Set(1, false);
		}

		public override void SetDACValueLatch(int value)
		{
			// Same gating as for the PLL: the DAC enable is dropped around the base write and set
			// again once the value is in place.
			ConfigDACEnableLatch.Set(0, false);
			base.SetDACValueLatch(value);
			ConfigDACEnableLatch.Set(1, false);
		}

		public override PllRegister GetPllRegisterData(UInt32 Icp, double vcoFrequency)
		{
			// The incoming Icp is replaced by 4 and a register image built from this fixed word is
			// passed to the base overload.
			PllRegister pllReg = new PllRegister(0x04040002);
			Icp = 4;
			return base.GetPllRegisterData(Icp, vcoFrequency, pllReg);
		}

		public override CALSourceEnums.CurrentSettingEnum GetCurrentSetting(double vcoFrequency)
		{
			// Returns the same setting for every VCO frequency.
			return CALSourceEnums.CurrentSettingEnum.ICP_0pt63mA;
		}

		//		case 630:
		//		case 2012:
		//			Attenuator and 2012 are the same as CALSourceRev1
		//Particularly, you need to use the same check as CALSourceRev1 and its flash storage.
		//
		//
		//		case 2019:
		//			VTG is the same as the CALSourceRev2
		//Particularly, you need the inact check
		public override void ReadCalFile(int calFileNumber, BasicCalFile calFile)
		{
			// Any failure, including a file-number mismatch, is rethrown wrapped with this
			// method's name; file numbers other than 630, 2012 and 2019 do nothing.
			try
			{
				if (calFileNumber != calFile.FileNumber)
				{
					throw new Exception("Different file number - "
						+ calFileNumber + ": "
						+ calFile.FileNumber);
				}

				if (calFileNumber == 630 || calFileNumber == 2012)
				{
					base.ReadCalFile(calFileNumber, calFile);
				}
				else if (calFileNumber == 2019)
				{
					//Inact check from data base
					//If check sum match, use cal from data base.
					//If check sum doesn't match, check data from flash
					//If check sum match from flash, recall cal data from flash.
					if (!DoCheckDataBaseForVTG())
					{
						if (DoCheckFlashForVTG())
						{
							// Reached only when the database check fails and the flash data passes
							// its checksum, so the database is rebuilt from flash and the stored
							// checksum is refreshed.
							UpdateDataFileFromFlash("VTGCalibrationData");
							UpdateSNandCheckSumFromFlash("CS_VTGCheckSum", VTGCheckSum);
						}
					}
				}
			}
			catch (Exception error)
			{
				throw new Exception("ReadCalFile() Error: " + error.ToString());
			}
		}

		public override void UpdateDataFileFromFlash(string dataFile)
		{
			// The flag is read before anything else; when it is false the flash is treated as
			// holding no valid data and the method throws.
			bool flashWriteDataFlag = FlashWriteDataFlag;
			BasicCalFile file = AlignDataFactory.Instance.GetCalFile(dataFile) as BasicCalFile;

			try
			{
				if (!flashWriteDataFlag || file == null)
				{
					throw new Exception("No cal data in flash or database - "
						+ dataFile);
				}

				if (dataFile.Equals("PAAAlignmentData")
					|| dataFile.Equals("PAACalibrationData")
					|| dataFile.Equals("CALSourceCalibratorLevel50MHz"))
				{
					base.UpdateDataFileFromFlash(dataFile);
				}
				else if (dataFile.Equals("VTGCalibrationData"))
				{
					CalibrationPoint calPoint;
					AmplitudePoint ampPoint;

					byte[] calDataByteArray = VTGCalData;
					ArrayList calDataList = ByteArrayToVTGCalDataList(calDataByteArray);

					// Each calibration point takes 41 slots: index 0 is the frequency and slots 1
					// to 40 are eight amplitude points of five values. For example i = 47 gives j
					// = 1, k = 6, a = 1, b = 0, the attenuator of the second amplitude point of
					// the second calibration point.
					for (int i = 0; i < calDataList.Count * 41; i++)
					{
						int j = i / 41;
						int k = i % 41;

						if (k == 0)
						{
							calPoint = (CalibrationPoint)calDataList[j];
							file.SetValue(i, calPoint.Frequency, true);
						}
						else
						{
							int a = (k - 1) / 5;
							int b = (k - 1) % 5;

							calPoint = (CalibrationPoint)calDataList[j];

							if (b == 0)
							{
								ampPoint = (AmplitudePoint)calPoint.AmplitudePoints[a];
								file.SetValue(i, ampPoint.AttenuatorValue, true);
							}
							else
							{
								ampPoint = (AmplitudePoint)calPoint.AmplitudePoints[a];

								switch (b)
								{
									case 1:
										file.SetValue(i, ampPoint.UpperAmplitude, true);
										break;
									case 2:
										file.SetValue(i, ampPoint.UpperDACValue, true);
										break;
									case 3:
										file.SetValue(i, ampPoint.LowerAmplitude, true);
										break;
									case 4:
										file.SetValue(i, ampPoint.LowerDACValue, true);
										break;
								}
							}
						}
					}

					// Update runs once, after all values have been set.
					file.Update();
				}
			}
			catch (Exception error)
			{
				throw new Exception("UpdateDataFileFromFlash() Error: " + error.ToString());
			}
		}

		public override ArrayList GetCalDataFromFile(int calFileNumber, BasicCalFile file)
		{
			ArrayList calDataList = null;

			try
			{
				if (calFileNumber == 630 || calFileNumber == 2012)
				{
					calDataList = base.GetCalDataFromFile(calFileNumber, file);
				}
				else if (calFileNumber == 2019)
				{
					AmplitudePoint ampPoint;
					CalibrationPoint calPoint;
					System.Collections.Generic.Dictionary<int, double> table = file.GetTable();

					// A key count that is not a multiple of 41 leaves the list null, which is also
					// returned for unhandled file numbers.
					if ((table.Keys.Count % 41) == 0)
					{
						calDataList = new ArrayList();

						for (int i = 0; i < table.Keys.Count; i++)
						{
							int j = i / 41;
							int k = i % 41;

							if (k == 0)
							{
								calPoint = new CalibrationPoint();
								// Assumes the table keys run 0 to Count-1, since each value is
								// looked up by its index.
								calPoint.Frequency = table[i];

								calDataList.Add(calPoint);
							}
							else
							{
								calPoint = (CalibrationPoint)calDataList[j];
								int a = (k - 1) / 5;
								int b = (k - 1) % 5;

								if (b == 0)
								{
									ampPoint = new AmplitudePoint();
									// The attenuator slot creates the amplitude point, so slots 2
									// to 5 of the same group can find it by index a.
									ampPoint.AttenuatorValue = (Int32)(table[i]);

									calPoint.AmplitudePoints.Add(ampPoint);
								}
								else
								{
									ampPoint = (AmplitudePoint)calPoint.AmplitudePoints[a];

									switch (b)
									{
										case 1:
											ampPoint.UpperAmplitude = (Double)table[i];
											break;
										case 2:
											ampPoint.UpperDACValue = (Int32)table[i];
											break;
										case 3:
											ampPoint.LowerAmplitude = (Double)table[i];
											break;
										case 4:
											ampPoint.LowerDACValue = (Int32)table[i];
											break;
									}
								}
							}
						}
					}
				}
			}
			catch (Exception error)
			{
				throw new Exception("GetCalDataFromFile() Error: " + error.ToString());
			}

			return calDataList;
		}

		public override void UpdateFlash(int calFileNumber, ArrayList calDataList)
		{
			try
			{
				if (calFileNumber == 630 || calFileNumber == 2012)
				{
					base.UpdateFlash(calFileNumber, calDataList);
				}
				else if (calFileNumber == 2019)
				{
					MD5 md5CryptoServiceProvider = new MD5CryptoServiceProvider();
					byte[] calDataByteArray = VTGCalDataListToByteArray(calDataList);
					// The MD5 hash of the packed bytes is turned into the stored string by
					// CalculateCheckSum, and the same string is compared during the read-back.
					byte[] checkSumByte = md5CryptoServiceProvider.ComputeHash(calDataByteArray);
					string checkSum = CalculateCheckSum(checkSumByte);

					// The flag is false while length, data and checksum are written, so an
					// interrupted write leaves it false and both VTG check methods then return
					// false.
					FlashWriteDataFlag = false;
					// The length has to come first because the VTGCalData setter uses it as the
					// byte count.
					VTGCalDataLength = calDataByteArray.Length;
					VTGCalData = calDataByteArray;
					VTGCheckSum = checkSum;
					FlashWriteDataFlag = true;

					// Every value is read back from the hardware rather than taken from the local
					// variables.
					bool flashWriteDataFlag = FlashWriteDataFlag;
					string recheckCheckSum = VTGCheckSum;
					int recheckLength = VTGCalDataLength;
					byte[] recheckCal = VTGCalData;

					// The read-back values are compared here; the exception is raised when any
					// one of these conditions holds.
					if (!flashWriteDataFlag
						|| !recheckCheckSum.Equals(checkSum)
						|| recheckLength != calDataByteArray.Length
						|| !BytesEqual(recheckCal, calDataByteArray))
					{
						throw new Exception("UpdateFlash() recheck failed" + calFileNumber);
					}
				}	
			}
			catch (Exception error)
			{
				throw new Exception("UpdateFlash() Error: " + error.ToString());
			}
		}


		public override void SaveCurrentState()
		{
			int dacValue = 0;
			UInt32 PLL = 0;

			base.SaveCurrentState();

			m_CALSourceInformation.DividerMode = DividerMode;
			m_CALSourceInformation.DoublerMode = DoublerMode;

			// The one PLL variable is reused for each register read, so every assignment must
			// follow its own Get.
			ConfigR0Latch.Get(ref PLL);
			m_CALSourceInformation.PLLRegister.R0 = PLL;
			ConfigR1Latch.Get(ref PLL);
			m_CALSourceInformation.PLLRegister.R1 = PLL;
			ConfigR2Latch.Get(ref PLL);
			m_CALSourceInformation.PLLRegister.R2 = PLL;
			ConfigR3Latch.Get(ref PLL);
			m_CALSourceInformation.PLLRegister.R3 = PLL;
			ConfigR4Latch.Get(ref PLL);
			m_CALSourceInformation.PLLRegister.R4 = PLL;

			ConfigDACLatch.Get(ref dacValue);
			m_CALSourceInformation.VTGDACValue = dacValue;
		}

		public override void RecallCurrentState()
		{
			CALSourceRFOn = false;
			TrackingGeneratorRFOn = false;
			// Both RF outputs and the cal signal are turned off before either saved state is
			// applied.
			m_CalSignal.CalSignalState = false;

			if(m_CALSourceInformation.CSRFOn)
			{
				CALSourceRFOn = m_CALSourceInformation.CSRFOn;
				OutputFrequency = m_CALSourceInformation.OutputFreq;
				DACValue = m_CALSourceInformation.CALSourceDACValue;
			}

			if (m_CALSourceInformation.TGRFOn)
			{
				TrackingGeneratorRFOn = m_CALSourceInformation.TGRFOn;
				DoublerMode = m_CALSourceInformation.DoublerMode;
				// The PLL registers go through the gated SetPLLRegisterLatch override, between
				// restoring doubler and divider modes.
				SetPLLRegisterLatch(m_CALSourceInformation.PLLRegister);
				DividerMode = m_CALSourceInformation.DividerMode;
				// An intermediate DAC of 3000 and the 35 dB attenuator are applied before the
				// saved DAC value and attenuator overwrite them.
				DACValue = 3000;
				AttenuatorValue = CALSourceEnums.AttenuatorEnum.Attenuator35dB;

				DACValue = m_CALSourceInformation.VTGDACValue;
				AttenuatorValue = m_CALSourceInformation.AttenuatorValue;
			}
		}
		
		public bool DoCheckFlashForVTG()
		{
			bool DoCheckFlag = false;

			if (FlashWriteDataFlag)
			{
				// The check sees the data, length and checksum read from the EEPROM latches.
				DoCheckFlag = DoCheckCalData(VTGCalData, VTGCalDataLength, VTGCheckSum);
			}

			return DoCheckFlag;
		}

		public bool DoCheckDataBaseForVTG()
		{
			bool DoCheckFlag = false;
			bool checkSumMatch = false;

			try
			{
				if (FlashWriteDataFlag)
				{
					checkSumMatch = DoCheckCheckSum(VTGCheckSum, CALSourceHeader, "CS_VTGCheckSum");
					// The stored byte length divided by 8 gives the number of doubles the database
					// file should hold, e.g. two points are 82 doubles, 656 bytes.
					DoCheckFlag = CheckDataFile("VTGCalibrationData", VTGCalDataLength / 8);
				}
			}
			catch (Exception error)
			{
				throw new Exception("DoCheckDataBaseForVTG() Error: " + error.ToString());
			}

			// Both the checksum match and the file check must pass; when the flash flag is clear
			// both stay false.
			return (checkSumMatch & DoCheckFlag);
		}
		
		public void Config(ConfigurationPoint[] configPoints, byte zeroSpan)
		{
			// The config flag is held at 0 while the points are written and set to 1 at the end.
			// An empty array throws at the first-element access.
			ConfigFlagLatch.Set(0, false);
			ZeroSpanFlagLatch.Set(zeroSpan, false);
			ConfigPointLatch.Set(configPoints.Length, false);
			// R2 to R4 come from the first point only, while R0, R1, delay clock and DAC are
			// written for each point in turn to the same latches.
			ConfigR2Latch.Set(configPoints[0].VCORegister.R2, false);
			ConfigR3Latch.Set(configPoints[0].VCORegister.R3, false);
			ConfigR4Latch.Set(configPoints[0].VCORegister.R4, false);

			foreach (ConfigurationPoint configPoint in configPoints)
			{
				ConfigR0Latch.Set(configPoint.VCORegister.R0, false);
				ConfigR1Latch.Set(configPoint.VCORegister.R1, false);
				ConfigDelayClockLatch.Set(configPoint.DelayClock, false);
				// The DAC value written is the point's DAC value plus its temperature coefficient.
				ConfigDACLatch.Set(configPoint.DACValue + configPoint.TemperatureCoefficient, false);
			}

			ConfigFlagLatch.Set(1, false);
		}


		//------------------------------------------------------------------
		//private method
		//------------------------------------------------------------------
		private byte[] VTGCalDataListToByteArray(ArrayList calDataList)
		{
			ArrayList data = new ArrayList();
			// Writes the frequency followed by five values per amplitude point in the order
			// attenuator, upper amplitude, upper DAC, lower amplitude, lower DAC, which matches
			// the 41-slot layout read back elsewhere.
			CalibrationPoint[] calPoints = (CalibrationPoint[])calDataList.ToArray(typeof(CalibrationPoint));

			for (int i = 0; i < calPoints.Length; i++)
			{
				data.Add(calPoints[i].Frequency);

				AmplitudePoint[] ampPoints = (AmplitudePoint[])calPoints[i].AmplitudePoints.ToArray(typeof(AmplitudePoint));

				for (int j = 0; j < ampPoints.Length; j++)
				{
					for (int k = 0; k < 5; k++)
					{
						switch (k)
						{
							case 0:
								data.Add((double)ampPoints[j].AttenuatorValue);
								break;
							case 1:
								data.Add(ampPoints[j].UpperAmplitude);
								break;
							case 2:
								data.Add((double)ampPoints[j].UpperDACValue);
								break;
							case 3:
								data.Add(ampPoints[j].LowerAmplitude);
								break;
							case 4:
								data.Add((double)ampPoints[j].LowerDACValue);
								break;
						}
					}
				}
			}

			double[] temp = (double[])data.ToArray(typeof(double));
			// Each double becomes 8 bytes, so one point with eight amplitude points packs to 328
			// bytes.
			return DoubleArrayToByteArray(temp, 8);
		}

		private ArrayList ByteArrayToVTGCalDataList(byte[] calDataByte)
		{
			ArrayList calDataList = new ArrayList();
			AmplitudePoint ampPoint;
			CalibrationPoint calPoint;
			// Trailing bytes that do not make a full 8-byte double depend on
			// ByteArrayToDoubleArray; each full group of 41 doubles gives one calibration point.
			double[] calData = ByteArrayToDoubleArray(calDataByte, 8);

			for (int i = 0; i < calData.Length; i++)
			{
				int j = i / 41;
				int k = i % 41;

				if (k == 0)
				{
					calPoint = new CalibrationPoint();
					calDataList.Add(calPoint);
				}
				else
				{
					calPoint = (CalibrationPoint)calDataList[j];
				}

				// For k = 0 these values are not used, because that slot is handled by the
				// frequency case.
				int a = (k - 1) / 5;
				int b = (k - 1) % 5;

				switch (k)
				{
					case 0:
						calPoint.Frequency = calData[i];
						break;
					default:
						if (b == 0)
						{
							ampPoint = new AmplitudePoint();
							ampPoint.AttenuatorValue = (Int32)calData[i];

							calPoint.AmplitudePoints.Add(ampPoint);
						}
						else
						{
							ampPoint = (AmplitudePoint)calPoint.AmplitudePoints[a];

							switch (b)
							{
								case 1:
									ampPoint.UpperAmplitude = calData[i];
									break;
								case 2:
									ampPoint.UpperDACValue = (Int32)calData[i];
									break;
								case 3:
									ampPoint.LowerAmplitude = calData[i];
									break;
								case 4:
									ampPoint.LowerDACValue = (Int32)calData[i];
									break;
							}
						}

						break;
				}
			}

			return calDataList;
		}

		private static bool BytesEqual(byte[] x, byte[] y)
		{
			if (x == null || y == null || x.Length != y.Length)
			{
				// When either array is null or the lengths differ, this is true only when both are
				// null.
				return x == y;
			}

			for (int i = 0; i < x.Length; i++)
			{
				if (x[i] != y[i])
				{
					return false;
				}
			}

			return true;
		}

		private void CALSourceAmplitudeBreaksRowChanged(object sender, CalFileChangedEventArgs e)
		{
			BreakInfo tmpInfo = new BreakInfo();
			// The event is applied to the shared static table, and the next Init turns it into the
			// amplitude break array.
			BreakInfoRowChanged(e, m_CALSourceAmplitudeBreaksHt, tmpInfo);
		}

		private void CALSourceRev2ICPFrequencyBreaksRowChanged(object sender, CalFileChangedEventArgs e)
		{
			BreakInfo tmpInfo = new BreakInfo();
			BreakInfoRowChanged(e, m_CALSourceRev2ICPFrequencyBreaksHt, tmpInfo);
		}
	}
}
