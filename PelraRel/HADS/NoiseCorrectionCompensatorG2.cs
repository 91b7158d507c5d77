/*
 * Estimates the instrument's own noise floor for each data bucket and stores it, in dB, as a
 * per-detector noise correction. Bind fetches the gain, frequency-response and alignment-info
 * objects and subscribes to alignment changes. Init must follow Bind, since it reads the hardware
 * manager and, when aligned, loads per-path model parameters from calibration files into a
 * hashtable. CalculateDANL looks up the parameter set for each sweep segment's signal path and
 * combines front-end and back-end noise with gain, attenuation, preamp and temperature scaling.
 * Alignment flags live in static fields, so all instances share them.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using HADS;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace HADS
{
	public class NoiseCorrectionCompensatorG2 : NoiseCorrectionCompensatorBase
	{
		/// <summary>
		/// Last value seen at alignment-info index 0; -1 means none yet, so the first value is only
		/// recorded and does not trigger a reload.
		/// </summary>
		protected static double m_LastAlignTimeStamp = -1.0;
		/// <summary>
		/// Set by Init or the change handler; while false, CalculateDANL writes no corrections.
		/// </summary>
		protected static bool m_Aligned = false;
		/// <summary>
		/// When true, the temperature slope is taken as zero, which removes the temperature term.
		/// </summary>
		protected static bool m_NotApplyTC = false;
		/// <summary>
		/// Copied from the hardware capabilities in Init before loading; it decides whether
		/// LoadNoiseModelParameters applies the slope adjustment table.
		/// </summary>
		protected static bool m_PreselBypassExist = false;
		protected BasicCalFile AlignmentInfo;
		/// <summary>
		/// Maps an int band-path key to its NoiseModelParamsG2; filled by LoadNoiseModelParameters
		/// and read by CalculateDANL.
		/// </summary>
		protected Hashtable m_NoiseModelParameters;
		protected HardwareManager m_HwMgr;
		protected GainCompensator m_GainComp;
		protected FreqRespCompensator m_FreqRespComp;
		protected ExternalUsbPreampCompensator m_ExtUsbComp;
		/// <summary>
		/// Offset in dB for the second RF input; a nonzero value both selects a different path key
		/// and scales the noise by 10^(value/10).
		/// </summary>
		protected double di;

		public NoiseCorrectionCompensatorG2()
		{
			m_NoiseModelParameters = new Hashtable();
			di = 0.0;
		}

		protected double RfPreselSecondInputOffset
		{
			get
			{
				return di;
			}

			set
			{
				di = value;
			}
		}

		/// <summary>
		/// The change handler is attached only when the alignment-info cal file exists; without it,
		/// this instance's Init never loads the model.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			base.Bind(hwMgr);
			m_HwMgr = hwMgr;
			m_GainComp = hwMgr.GetHardware("GainCompensator") as GainCompensator;
			m_FreqRespComp = hwMgr.GetHardware("FrequencyResponseCompensator") as FreqRespCompensator;
			AlignDataFactory factory = AlignDataFactory.Instance;
			AlignmentInfo = (factory.GetCalFile("SystemNoiseModelAlignmentInfo") as BasicCalFile);

			if (AlignmentInfo != null)
			{
				AlignmentInfo.ItemChanged += SystemNoiseModelAlignmentInfoRowChanged;
			}
		}

		/// <summary>
		/// The external USB preamp compensator is fetched here, not in Bind, and stays null until
		/// ReBind runs; while null, the external-mixer step in CalculateDANL is skipped.
		/// </summary>
		public override bool ReBind(HardwareManager hwMgr)
		{
			m_ExtUsbComp = (hwMgr.GetHardware("ExternalUsbPreampCompensator") as ExternalUsbPreampCompensator);
			return base.ReBind(hwMgr);
		}

		public override void Init()
		{
			base.Init();
			HWCapabilitiesContainer capabilities = m_HwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
			if (capabilities.PreselectorBypassPresent)
				m_PreselBypassExist = true;
			else
				m_PreselBypassExist = false;
			// Index 1 of the alignment info is the aligned flag; here only an exact 1.0 loads the
			// parameters, while the change handler treats any value of 1 or more as aligned.
			if (AlignmentInfo != null && AlignmentInfo[1] == 1.0)
			{
				m_Aligned = true;
				LoadNoiseModelParameters();
			}

		}

		/// <summary>
		/// Writes the detector noise corrections for buckets from startIdx onward. It returns
		/// without writing when not aligned (warning only if flagError), when there are no buckets,
		/// or when no parameters were loaded.
		/// </summary>
		public override void CalculateDANL(NoiseCorrectionCompensatorParams parms, List<DataBucket> bucketList, SweepSegmentLookupTable segmentTable, int startIdx, bool flagError)
		{
			double pathCorrection = 0.0;
			double relativeGain = 0.0;
			double backEndScale = 0.0;
			double frontEndNoise = 0.0;
			double backEndNoise = 0.0;
			double end = 0.0;
			double tempDeltaDb = 0.0;
			double tempScale = 0.0;
			double aifAtten = 0.0;
			double attenCorrection = 0.0;
			double attenScale = 0.0;
			double preampScale = 0.0;
			double secondInputScale = 0.0;
			double systemGain = 0.0;
			double start_sw = 0.0;
			double prefilterNoise = 0.0;
			double backEnd_reading = 0.0;
			double stage_finish = 0.0;
			int searchIdx = 0;

			if (!m_Aligned)
			{
				if (flagError)
				{
					HadsErrorBuilder.Instance.insertReport(ReportEnumType.Warn, "Please run the SystemNoiseDensityModelAlignment before turning on the Noise Reduction feature");
				}
				return;
			}
			if (bucketList.Count < 1)
			{
				return;
			}
			if (m_NoiseModelParameters.Count < 1)
			{
				return;
			}
			double[] markerCorrections = CalculateMarkerNoiseCorrection(parms);
			// The attenuation correction depends only on the band, so it is computed once per
			// distinct band over the whole list, including buckets before startIdx.
			Dictionary<MixFreqBandRouteSelectEnum, double> attenCorrections = new Dictionary<MixFreqBandRouteSelectEnum, double>();
			for (int i = 0; i < bucketList.Count; i++)
			{
				DataBucket bucket = bucketList[i];
				if (!attenCorrections.ContainsKey(bucket.MixFreqBand))
				{
					attenCorrections.Add(bucket.MixFreqBand, CalculateAttenuationCorrection(parms, bucket.MixFreqBand));
				}
			}
			// Dither row: Off uses 0 with IF step gain on and 2 without; High uses 1 and 3; any
			// other mode gives -1, which drops the dither term.
			int ditherIdx;
			switch (parms.ADCDither)
			{
				case ADCDitherMode.Off:
					if (parms.IFStepGainState)
					{
						ditherIdx = 0;
					}
					else
					{
						ditherIdx = 2;
					}
					break;
				case ADCDitherMode.High:
					if (parms.IFStepGainState)
					{
						ditherIdx = 1;
					}
					else
					{
						ditherIdx = 3;
					}
					break;
				default:
					ditherIdx = -1;
					break;
			}
			// RBW picks the prefilter row: for example 100000 gives 1, 300000 gives -1 (no
			// prefilter term), and anything above 411920 gives 0.
			int prefilterIdx;
			if (parms.RBW <= 4007.9999999999995)
			{
				prefilterIdx = 3;
			}
			else
			{
				if (parms.RBW <= 28816.0)
				{
					prefilterIdx = 2;
				}
				else
				{
					if (parms.RBW <= 167360.0)
					{
						prefilterIdx = 1;
					}
					else
					{
						prefilterIdx = ((parms.RBW <= 411920.0) ? -1 : 0);
					}
				}
			}
			NoiseModelParamsG2 noiseParams = m_NoiseModelParameters[0] as NoiseModelParamsG2;
			MixFreqBandRouteSelectEnum band = MixFreqBandRouteSelectEnum.InvalidBand;
			SweepSegmentInfo prevSegment = null;
			int ifCorrIdx = 0;
			double[] ifFlatnessCorr = new double[16384];
			double ifCorr = 0.0;
			// In swept mode, IF flatness values are taken one per processed bucket, in order.
			bool applyIfFlatness = parms.SweptMode == AcquisitionType.Swept;
			if (applyIfFlatness)
			{
				ifFlatnessCorr = parms.GetIfFlatnessCorr();
			}
			// Each active sweep type is a full pass over the buckets; a bucket that finds a
			// segment in a later pass gets its corrections overwritten.
			for (int j = 0; j < parms.ActiveSweepTypes.Count; j++)
			{
				UserSweepTypeEnum userSweepTypeEnum_Prev = parms.ActiveSweepTypes[j];
				for (int k = startIdx; k < bucketList.Count; k++)
				{
					DataBucket currentBucket = bucketList[k];
					currentBucket.CurrentMixingMode = userSweepTypeEnum_Prev;
					SweepSegmentInfo segment = parms.GetSegment(currentBucket, segmentTable);
					if (segment != null)
					{
						// Path-dependent values are recomputed only when the segment changes;
						// later buckets in the same segment reuse them.
						if (segment != prevSegment)
						{
							band = currentBucket.MixFreqBand;
							// The AIF attenuation setting is rounded up to an integer before its
							// measured dB value is looked up.
							double aifAttenSetting = Math.Ceiling(segment.AifAttenValue);
							aifAtten = m_GainComp.GetMeasuredAifAttenValueInDB((int)aifAttenSetting);
							attenCorrection = attenCorrections[currentBucket.MixFreqBand];
							attenScale = Math.Pow(10.0, attenCorrection / 10.0);
							bool preampIsIn = parms.GetPreampGain(band) != 0.0;
							bool preSelectorState = parms.PreSelectorState;
							bool eAttenState = parms.EAttenState;
							bool LowBandSwitchOff = parms.LowBandSwitchOff;
							bool lpna_enabled = parms.LowNoisePreampEnabled;
							bool second_input_ok = RfPreselSecondInputOffset != 0.0;
							// The key combines band, switch states, sweep type, low-noise preamp
							// and second-input use, and must match a key of the back-end table
							// loaded earlier.
							int key = BandPathHashKey.BuildBandPathHashKeyInt(band, preSelectorState, preampIsIn, eAttenState, LowBandSwitchOff, userSweepTypeEnum_Prev, lpna_enabled, second_input_ok);
							noiseParams = null;
							if (m_NoiseModelParameters.ContainsKey(key))
							{
								noiseParams = (m_NoiseModelParameters[key] as NoiseModelParamsG2);
							}
							// Without a parameter set or front-end table the bucket is skipped;
							// prevSegment is left unchanged, so the next bucket in this segment
							// retries the lookup.
							if (noiseParams == null || noiseParams.FrontEndNoiseNPRU == null)
							{
								continue;
							}
							// Excess ADC noise counts only with IF step gain off.
							if (!parms.IFStepGainState)
							{
								end = noiseParams.ExcessADCNoiseNPRU;
							}
							else
							{
								end = 0.0;
							}
							backEnd_reading = noiseParams.BackEndNoiseNPRU;
							if (ditherIdx >= 0)
							{
								start_sw = noiseParams.DitherNoiseNPRU[ditherIdx];
							}
							else
							{
								start_sw = 0.0;
							}
							if (prefilterIdx >= 0)
							{
								prefilterNoise = noiseParams.PrefilterNoiseNPRU[prefilterIdx];
							}
							else
							{
								prefilterNoise = 0.0;
							}
							double tempOfAlign = noiseParams.TempOfAlign;
							double currentTemperature = m_FreqRespComp.CurrentTemperature;
							double tempSlope = noiseParams.TempSlope;
							if (m_NotApplyTC)
							{
								tempSlope = 0.0;
							}
							// Example: 35 now, 25 at alignment and a slope of 0.02 give 0.2 dB, a
							// linear factor of about 1.047.
							tempDeltaDb = (currentTemperature - tempOfAlign) * tempSlope;
							tempScale = Math.Pow(10.0, tempDeltaDb / 10.0);
							// Bands below RFBand1 and Hyrax bands get a fresh system gain for each
							// segment; other bands get one only at bucket 0 and otherwise keep the
							// last value.
							if (band < MixFreqBandRouteSelectEnum.RFBand1)
							{
								systemGain = m_GainComp.GetSystemGainInDBPerPath(band, preSelectorState, preampIsIn, eAttenState, LowBandSwitchOff, IFTypes.aif, AIFSignalRouteConfig.DualIFConfiguration.Single, SoftwarePreselectionType.none, ImageShiftFrequency.none, lpna_enabled);
							}
							else
							{
								if (SweepSegmentInfo.IsHyraxBand(band))
								{
									systemGain = m_GainComp.GetSystemGainInDBPerPath(band, preSelectorState, preampIsIn, eAttenState, LowBandSwitchOff, IFTypes.aif, AIFSignalRouteConfig.DualIFConfiguration.Single, SoftwarePreselectionType.none, ImageShiftFrequency.none, lpna_enabled);
								}
								else
								{
									if (k == 0)
									{
										systemGain = m_GainComp.GetSystemGainInDBPerPath(band, preSelectorState, preampIsIn, eAttenState, LowBandSwitchOff, IFTypes.aif, AIFSignalRouteConfig.DualIFConfiguration.Single, SoftwarePreselectionType.none, ImageShiftFrequency.none, lpna_enabled);
									}
								}
							}
							double preampGain = parms.GetPreampGain(band);
							double lowNoisePreampGain = parms.GetLowNoisePreampGain(band);
							preampGain += lowNoisePreampGain;
							// Preamp and low-noise preamp gains are summed in dB; the total noise
							// is later divided by this linear factor.
							preampScale = Math.Pow(10.0, preampGain / 10.0);
							// The front-end search restarts at the start of the table for each new
							// segment.
							searchIdx = 0;
						}
						else
						{
							if (noiseParams == null || noiseParams.FrontEndNoiseNPRU == null)
							{
								continue;
							}
						}
						pathCorrection = 0.0;
						if (m_FreqRespComp.FlatnessCorrections)
						{
							pathCorrection += currentBucket.FlatnessCorrection;
						}
						if (m_FreqRespComp.TemperatureCorrections)
						{
							pathCorrection += currentBucket.TemperatureCorrection;
						}
						// Path corrections scale both stages, while the system gain is removed
						// from the back-end scale only.
						relativeGain = pathCorrection - systemGain;
						if (applyIfFlatness && ifFlatnessCorr != null)
						{
							// Past the end of the IF flatness array the correction is 0.
							if (ifCorrIdx <= ifFlatnessCorr.Length - 1)
							{
								ifCorr = ifFlatnessCorr[ifCorrIdx];
								ifCorrIdx++;
							}
							else
							{
								ifCorr = 0.0;
							}
							backEndScale = Math.Pow(10.0, (relativeGain + aifAtten + ifCorr) / 10.0);
						}
						else
						{
							backEndScale = Math.Pow(10.0, (relativeGain + aifAtten) / 10.0);
						}
						secondInputScale = Math.Pow(10.0, RfPreselSecondInputOffset / 10.0);
						// The search index is advanced in place, so buckets within a segment must
						// come in ascending frequency.
						frontEndNoise = ComputeFrontEndNoiseDensity(currentBucket.Frequency, noiseParams.FrontEndNoiseNPRU, ref searchIdx);
						frontEndNoise *= Math.Pow(10.0, pathCorrection / 10.0);
						// Back-end noise is the sum of the back-end, excess-ADC, dither and
						// prefilter densities, all linear.
						backEndNoise = (backEnd_reading + end + start_sw + prefilterNoise) * backEndScale;
						// All scaling is linear: with front-end 2, scaled back-end 1, no
						// second-input offset, a preamp factor of 10 and unity temperature and
						// attenuation factors, the result is 0.3.
						stage_finish = frontEndNoise + backEndNoise;
						stage_finish *= secondInputScale;
						stage_finish /= preampScale;
						stage_finish *= tempScale;
						stage_finish *= attenScale;
						if (m_ExtUsbComp != null && parms.SignalInput == SignalInput.ExternalUSBMixer)
						{
							// For the external USB mixer, a fixed 0.005 is removed, the rest is
							// divided by that preamp's power gain, and its own noise density is
							// added, all at the bucket frequency.
							stage_finish = (stage_finish - 0.005) / m_ExtUsbComp.GetPreampGainAsPower(currentBucket.Frequency) + m_ExtUsbComp.GetNoiseDensity_NPRU(currentBucket.Frequency);
						}
						// The floor of 0.001 keeps the log finite: 0.001 gives -30 - 150 = -180
						// dB, and 1.0 gives -150 dB.
						stage_finish = Math.Max(stage_finish, 0.001);
						stage_finish = 10.0 * Math.Log10(stage_finish) - 150.0;
						// markerCorrections must hold one entry per detector in use; detector 1 is
						// always written.
						currentBucket.NoiseCorrectionForDetector1 = stage_finish + markerCorrections[0];
						if (parms.NumDetectors >= 2)
						{
							currentBucket.NoiseCorrectionForDetector2 = stage_finish + markerCorrections[1];
						}
						if (parms.NumDetectors >= 3)
						{
							currentBucket.NoiseCorrectionForDetector3 = stage_finish + markerCorrections[2];
						}
						prevSegment = segment;
					}
				}
			}
		}

		/// <summary>
		/// Treats freqAmpl as interleaved pairs: even indices hold ascending frequencies, and the
		/// odd index after each holds its linear density. It interpolates linearly in dB between
		/// the pairs around freq and returns a linear value; pairs (1e9, 2) and (2e9, 8) give 4 at
		/// 1.5e9. At or below the first frequency it returns the first density, and beyond the last
		/// frequency it returns the last density.
		/// </summary>
		protected virtual double ComputeFrontEndNoiseDensity(double freq, double[] freqAmpl, ref int startSearchIdx)
		{
			int idx = startSearchIdx;
			// A starting index already past the end returns the last density without searching.
			if (idx >= freqAmpl.Length)
			{
				startSearchIdx = idx;
				return freqAmpl[idx - 1];
			}
			double density;
			try
			{
				// When freq exceeds every table frequency, the walk runs off the end and the index
				// exception is caught below.
				while (freq > freqAmpl[idx])
				{
					idx += 2;
				}
				if (idx == 0)
				{
					density = freqAmpl[1];
				}
				else
				{
					double upperFreq = freqAmpl[idx];
					double lowerFreq = freqAmpl[idx - 2];
					double upperDb = 10.0 * Math.Log10(freqAmpl[idx + 1]);
					double lowerDb = 10.0 * Math.Log10(freqAmpl[idx - 1]);
					density = lowerDb + (freq - lowerFreq) * (upperDb - lowerDb) / (upperFreq - lowerFreq);
					density = Math.Pow(10.0, density / 10.0);
				}
				// The index is handed back, so the next, higher frequency resumes the search from
				// here.
				startSearchIdx = idx;
			}
			catch
			{
				// Saving the out-of-range index sends later calls in this segment straight to the
				// early return.
				startSearchIdx = idx;
				density = freqAmpl[idx - 1];
			}
			return density;
		}

		/// <summary>
		/// Starts from the measured mechanical attenuation and adds band-specific terms in dB.
		/// RFBand0 adds the AC-path offset when not DC coupled, the electronic attenuator when it
		/// is on, and the full-band setting on the all-mech-atten cal path. UWBand1 to 6 add only
		/// the full-band setting on that input, UWBand7 and 8 replace the total with it, and other
		/// bands keep the mechanical value.
		/// </summary>
		protected virtual double CalculateAttenuationCorrection(NoiseCorrectionCompensatorParams parms, MixFreqBandRouteSelectEnum rfBand)
		{
			double correction = 0.0;
			correction = m_GainComp.GetMeasuredMechAttenValueInDB(parms.MechAttenSetting);
			switch (rfBand)
			{
				case MixFreqBandRouteSelectEnum.RFBand0:
					if (!parms.DCCoupled)
					{
						correction += m_GainComp.MeasuredMechAttenACPathValueInDB - m_GainComp.ReferenceMechAttenValueInDB;
					}
					if (parms.EAttenState)
					{
						correction += m_GainComp.GetMeasuredElecAttenValueInDB(parms.EAttenSetting);
					}
					if (parms.SignalInput == SignalInput.AllMechAttenCalPath)
					{
						correction += parms.FullBandMechAttenSetting;
					}
					break;
				case MixFreqBandRouteSelectEnum.UWBand1:
				case MixFreqBandRouteSelectEnum.UWBand2:
				case MixFreqBandRouteSelectEnum.UWBand3:
				case MixFreqBandRouteSelectEnum.UWBand4:
				case MixFreqBandRouteSelectEnum.UWBand5:
				case MixFreqBandRouteSelectEnum.UWBand6:
					if (parms.SignalInput == SignalInput.AllMechAttenCalPath)
					{
						correction += parms.FullBandMechAttenSetting;
					}
					break;
				case MixFreqBandRouteSelectEnum.UWBand7:
				case MixFreqBandRouteSelectEnum.UWBand8:
					if (parms.SignalInput == SignalInput.AllMechAttenCalPath)
					{
						correction = parms.FullBandMechAttenSetting;
					}
					break;
			}
			return correction;
		}

		/// <summary>
		/// Handles edits to the alignment-info cal file by index: 0 is a timestamp, 1 the aligned
		/// flag and 2 the flag that disables temperature compensation; both flags are true for
		/// values of 1 or more.
		/// </summary>
		protected void SystemNoiseModelAlignmentInfoRowChanged(object sender, CalFileChangedEventArgs e)
		{
			int index = e.Index;
			double value = e.Value;
			switch (index)
			{
				case 0:
					// A timestamp above 1 reloads the model only if an earlier timestamp was
					// already seen.
					if (value > 1.0 && m_LastAlignTimeStamp >= 0.0)
					{
						LoadNoiseModelParameters();
					}
					m_LastAlignTimeStamp = value;
					break;
				case 1:
					bool val;
					if (value < 1.0)
						val = false;
					else
						val = true;
					m_Aligned = val;
					break;
				case 2:
					bool val2;
					if (value < 1.0)
						val2 = false;
					else
						val2 = true;
					m_NotApplyTC = val2;
					break;
			}
		}

		/// <summary>
		/// Builds or refreshes one NoiseModelParamsG2 per key of the back-end table, then fills its
		/// other fields from the remaining tables. Entries are reused, so values missing from a new
		/// table persist from the last load.
		/// </summary>
		private void LoadNoiseModelParameters()
		{
			NoiseModelParamsG2 noiseParams;
			AlignDataFactory factory = AlignDataFactory.Instance;
			BasicCalFile basicCalFile = factory.GetCalFile("SystemNoiseModelBackEndNoiseDensity") as BasicCalFile;
			Dictionary<int, double> backEndTable = basicCalFile.GetTable();
			basicCalFile = (factory.GetCalFile("SystemNoiseModelExcessADCNoiseDensity") as BasicCalFile);
			Dictionary<int, double> excessAdcTable = basicCalFile.GetTable();
			basicCalFile = (factory.GetCalFile("SystemNoiseModelDitherNoiseDensity") as BasicCalFile);
			Dictionary<int, double> ditherTable = basicCalFile.GetTable();
			basicCalFile = (factory.GetCalFile("SystemNoiseModelPrefilterNoiseDensity") as BasicCalFile);
			Dictionary<int, double> prefilterTable = basicCalFile.GetTable();
			basicCalFile = (factory.GetCalFile("TempOfSystemNoiseModelAlignment") as BasicCalFile);
			Dictionary<int, double> alignTempTable = basicCalFile.GetTable();
			basicCalFile = (factory.GetCalFile("SystemNoiseTemperatureSlope") as BasicCalFile);
			Dictionary<int, double> tempSlopeTable = basicCalFile.GetTable();
			basicCalFile = (factory.GetCalFile("SystemNoiseTemperatureSlopeMPBAdjust") as BasicCalFile);
			Dictionary<int, double> tempSlopeAdjustTable = basicCalFile.GetTable();

			foreach (KeyValuePair<int, double> item in backEndTable)
			{
				if (m_NoiseModelParameters.ContainsKey(item.Key))
				{
					noiseParams = (m_NoiseModelParameters[item.Key] as NoiseModelParamsG2);
				}
				else
				{
					noiseParams = new NoiseModelParamsG2();
					m_NoiseModelParameters.Add(item.Key, noiseParams);
				}
				noiseParams.BackEndNoiseNPRU = item.Value;
				StringBuilder stringBuilder = new StringBuilder();
				// Each path's front-end table has its own file, named with the key as two digits,
				// so key 5 gives a name ending in 05; a new entry without that file keeps a null
				// table and is skipped by CalculateDANL.
				stringBuilder.AppendFormat("SystemNoiseModelFrontEndNoiseDensity{0:D2}", item.Key);
				basicCalFile = (factory.GetCalFile(stringBuilder.ToString()) as BasicCalFile);
				if (basicCalFile != null)
				{
					Dictionary<int, double> frontEndTable = basicCalFile.GetTable();
					noiseParams.FrontEndNoiseNPRU = new double[frontEndTable.Count];
					frontEndTable.Values.CopyTo(noiseParams.FrontEndNoiseNPRU, 0);
				}
			}

			// These lookups assume each key also appears in the back-end table, since the
			// Hashtable indexer gives null for a missing key.
			foreach (KeyValuePair<int, double> item2 in excessAdcTable)
			{
				noiseParams = (m_NoiseModelParameters[item2.Key] as NoiseModelParamsG2);
				noiseParams.ExcessADCNoiseNPRU = item2.Value;
			}

			foreach (KeyValuePair<int, double> item3 in ditherTable)
			{
				// Dither and prefilter keys carry the row in the thousands: 2005 means path 5, row
				// 2, and rows must be 0 to 3 to fit the four-slot arrays.
				int pathKey = item3.Key % 1000;
				int ditherIdx = item3.Key / 1000;
				noiseParams = (m_NoiseModelParameters[pathKey] as NoiseModelParamsG2);
				noiseParams.DitherNoiseNPRU[ditherIdx] = item3.Value;
			}

			foreach (KeyValuePair<int, double> item4 in prefilterTable)
			{
				int pathKey = item4.Key % 1000;
				int prefilterIdx = item4.Key / 1000;
				noiseParams = (m_NoiseModelParameters[pathKey] as NoiseModelParamsG2);
				noiseParams.PrefilterNoiseNPRU[prefilterIdx] = item4.Value;
			}

			foreach (KeyValuePair<int, double> item5 in alignTempTable)
			{
				noiseParams = (m_NoiseModelParameters[item5.Key] as NoiseModelParamsG2);
				noiseParams.TempOfAlign = item5.Value;
			}

			foreach (KeyValuePair<int, double> item6 in tempSlopeTable)
			{
				// Slope keys are first mapped through BuildBandPathHashKeyInt; unmatched keys and
				// any exception are ignored.
				int slopeKey = BandPathHashKey.BuildBandPathHashKeyInt(item6.Key);
				try
				{
					noiseParams = (m_NoiseModelParameters[slopeKey] as NoiseModelParamsG2);
					if (noiseParams != null)
					{
						noiseParams.TempSlope = item6.Value;
					}
				}
				catch
				{
				}
			}

			// With a preselector bypass, the adjustment is added on top of the slope just set.
			if (m_PreselBypassExist)
			{
				foreach (KeyValuePair<int, double> item7 in tempSlopeAdjustTable)
				{
					int key = BandPathHashKey.BuildBandPathHashKeyInt(item7.Key);
					try
					{
						noiseParams = (m_NoiseModelParameters[key] as NoiseModelParamsG2);
						if (noiseParams != null)
						{
							noiseParams.TempSlope += item7.Value;
						}
					}
					catch
					{
					}
				}
			}

		}
	}
}
