/*
 * Connects the gain compensator to its hardware objects and calibration tables, and turns path
 * settings into total gain in dB. Bind fetches each hardware object by name with an `as` cast, so
 * missing or mismatched hardware leaves its field null. It then subscribes change handlers on
 * every calibration file the AlignDataFactory returns, and sizes the lists that hold measured
 * attenuation. Init reads hardware fields that Bind assigns, such as m_AifVarAttenuator and
 * m_PAACompensator, and skips any step whose field is null. It subscribes further tables and fills
 * the temperature-slope lookups from the values the tables hold now. SetupSweep picks internal or
 * external mixing setup, and the GetTotalPathGainInDB overloads add front-end gain to IF gain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.Physics;
using HADS.SigAcq;

namespace HADS
{
	/// <summary>
	/// This is the gain path compensator manager for all host computer based
	/// level configuration.
	/// </summary>
	public partial class SAGainCompensator : GainCompensator
	{
		#region Methods

		/// <summary>
		/// Every lookup here uses an `as` cast, so hardware that is absent or of another type ends
		/// up null rather than throwing. Each later step in this class checks that field for null
		/// before using it. Handlers are added with +=, so calling Bind twice on the same tables
		/// adds every handler a second time.
		/// </summary>
		public override void Bind(HardwareManager hwMgr)
		{
			// MechAtten is no longer supported in ModSA2D. If the hardware was
			// not found, make sure it is null in the gain comp so that the
			// interfaces don't report a value for it.
			m_MechAttenuator = hwMgr.GetHardware("MechAttenuator") as Gain;
			// Unlike the mechanical attenuator above, the electronic attenuator field also drives
			// the list sizing further down in this method.
			m_ElecAttenuator = hwMgr.GetHardware("ElecAttenuator") as Gain;

			m_RFPreampGain = hwMgr.GetHardware("RFPreampGain") as Gain;
			m_UWPreampGain = hwMgr.GetHardware("UWPreampGain") as Gain;
			m_AifVarAttenuator = hwMgr.GetHardware("AifVarAttenuator") as Gain;
			m_Dif40AifVarAttenuator = hwMgr.GetHardware("Dif40VarAttenuator") as Gain;
			m_WBAifVarAtten = hwMgr.GetHardware("WideBandAifVarAttenuator") as Gain;
			// This one is cast to ScarletWidebandAttenuator, not Gain, so a Gain-only object
			// registered under this name leaves the field null.
			m_ScarletWBAifVarAtten = hwMgr.GetHardware("ScarletWideBandAttenuator")
										as ScarletWidebandAttenuator;
			m_AuxWBAifVarAtten = hwMgr.GetHardware("AuxWideBandAifVarAttenuator") as Gain;
			m_ScarletDirectVarAtten = hwMgr.GetHardware("ScarletBaseBandAttenuator") as Gain;

			m_FESignalRoute = hwMgr.GetHardware("FESignalRoute") as FESignalRoute;
			m_AifSignalRoute = hwMgr.GetHardware("AifSignalRoute") as SAAifSignalRoute;
			m_WBAifSignalRoute = hwMgr.GetHardware("WideBandAifSignalRoute")
			                          as AifSignalRoute;
			m_AuxWBAifSignalRoute = hwMgr.GetHardware("AuxWideBandAifSignalRoute")
			                          as AifSignalRoute;
			m_ExternalIFOutCompensator = hwMgr.GetHardware("ExternalIFOutCompensator") as
			                             ExternalIFOutCompensator;
			m_Preselector = hwMgr.GetHardware("Preselector") as Preselector;
			m_freqRespComp = hwMgr.GetHardware("FrequencyResponseCompensator") as FreqRespCompensator;
			m_AdcDither = hwMgr.GetHardware("AdcDither") as HADS.SigAcq.AdcDither;
			m_RFPreselector = hwMgr.GetHardware("RFPreselector") as RFPreselector;
			m_RFIOControl = hwMgr.GetHardware("RFIOControl") as RFIOControl;
			m_ExternalMixLo = hwMgr.GetHardware("ExternalMixLo") as ExternalMixLo;
			m_HwCapabilities = hwMgr.GetHardware("HWCapabilitiesContainer") as HWCapabilitiesContainer;
			m_PAACompensator = hwMgr.GetHardware("EconomyPAACompensator") as EconomyPAACompensator;
			m_CalSignals = hwMgr.GetHardware("CalSignals") as CalSignals;

			// Register on changed calibration files.
			BasicCalFile calTable;

			// AIF Path Gains
			calTable = AlignDataFactory.Instance.GetCalFile("AifPathGains")
					as BasicCalFile;

			// The same pattern repeats for every table: a null result means the factory has no
			// such file or it is not a BasicCalFile. In that case no handler is attached and later
			// edits to that table go unnoticed here.
			if (calTable != null)
			{
				calTable.ItemChanged += AifPathGainsRowChanged;
			}

			// MRF-Mixer Path Gains
			calTable = AlignDataFactory.Instance.GetCalFile("LowBandNominalPathSystemGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += LowBandNominalPathSystemGainRowChanged;
			}

			// MRF-Mixer Dual WB Path Gains
			calTable = AlignDataFactory.Instance
					.GetCalFile("LowBandNominalMultWBPathsSystemGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += LowBandNominalMultWBPathsSystemGainRowChanged;
			}

			// MRF-Mixer Dual WB Path Gains
			calTable = AlignDataFactory.Instance
					.GetCalFile("LowBandNominalMultDualWBPathsSystemGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += LowBandNominalMultDualWBPathsSystemGainRowChanged;
			}

			// MRF-Mixer Alt Path/Wide band Gains
			calTable = AlignDataFactory.Instance.GetCalFile("LowBandAltPathsSystemGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += LowBandAltPathsSystemGainRowChanged;
			}

			// MRF-Mixer Dual WB Path/Wide Band Gains
			calTable = AlignDataFactory.Instance
					.GetCalFile("LowBandAltMultWBPathsSystemGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += LowBandAltMultWBPathsSystemGainRowChanged;
			}

			// MRF-Mixer Dual WB Path Gains
			calTable = AlignDataFactory.Instance
					.GetCalFile("LowBandAltMultDualWBPathsSystemGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += LowBandAltMultDualWBPathsSystemGainRowChanged;
			}

			// Direct/Preamp Path Gains
			calTable = AlignDataFactory.Instance
					.GetCalFile("HighBandNominalPathSystemGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += HighBandNominalPathSystemGainRowChanged;
			}


			// Ext Mix
			// MRF-Mixer Path Gains
			calTable = AlignDataFactory.Instance
				.GetCalFile("ECalPathSystemGain")
				as BasicCalFile;
			// The ECal tables are subscribed whether or not external mixing hardware is bound,
			// unlike the ExtMix tables at the end of Bind.
			if (calTable != null)
				calTable.ItemChanged += ECalPathSystemGainRowChanged;

			// MRF-Mixer Dual WB Path Gains
			calTable = AlignDataFactory.Instance
					.GetCalFile("ECalMultWBPathsSystemGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += ECalMultWBPathsSystemGainRowChanged;
			}

			// Clipping Headroom
			calTable = AlignDataFactory.Instance
					.GetCalFile("ClippingHeadroom")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += ClippingHeadroomRowChanged;
			}

			// This table is subscribed the same way as the gain tables and has its own row
			// handler.
			calTable = AlignDataFactory.Instance.GetCalFile("ThirdConvAlignTools")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += ThirdConvAlignToolsRowChanged;
			}

			// Elec Atten Measured Attenuation
			calTable = AlignDataFactory.Instance
				.GetCalFile("ElecAttenMeasuredAttenuation")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += ElecAttenMeasuredAttenuationRowChanged;
			}

			// Mech Atten Measured Attenuation
			calTable = AlignDataFactory.Instance
				.GetCalFile("MechAttenMeasuredAttenuation")
				as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += MechAttenMeasuredAttenuationRowChanged;
			}

			// IF Amp Var Attenuator
			// Register for the AIf Measured Attenuation (second AIF amp)
			calTable = AlignDataFactory.Instance
				.GetCalFile("AifAttenMeasuredAttenuation")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += AifAttenMeasuredAttenuationRowChanged;
			}

			// AIF Step Gain
			calTable = AlignDataFactory.Instance.GetCalFile("AifStepGain")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += AifMeasuredStepGainRowChanged;
			}

			calTable = AlignDataFactory.Instance.GetCalFile("VWBandRefIFAtten")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += VWIFVarAttenRowChanged;
			}

			// System Gain Temperature Alignment
			StringIndexedCalFile stringIdxTable;

			// This table is cast to StringIndexedCalFile rather than BasicCalFile, so it needs its
			// own variable and null check.
			stringIdxTable = AlignDataFactory.Instance.GetCalFile("TempOfSystemGainAlignment")
					as StringIndexedCalFile;

			if (stringIdxTable != null)
			{
				stringIdxTable.ItemChanged +=
					TempOfSystemGainRowChanged;
			}

			calTable = AlignDataFactory.Instance.GetCalFile("SystemGainOffset")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += SystemGainOffsetRowChanged;
			}

			// Rf Pre Selector System Gain Paths.
			if (m_RFPreselector != null)
			{
				// MRF-Mixer Path Gains
				calTable = AlignDataFactory.Instance
					.GetCalFile("RFPreselLowBandNominalPathSystemGain")
					as BasicCalFile;

				// This table and the rest of this group are subscribed only when RFPreselector
				// hardware was bound above. Without that hardware, none of the RFPresel handlers
				// are ever attached.
				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselLowBandNominalPathSystemGainRowChanged;
				}

				// MRF-Mixer Dual WB Path Gains
				calTable = AlignDataFactory.Instance
						.GetCalFile("RFPreselLowBandNominalMultWBPathsSystemGain")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselLowBandNominalMultWBPathsSystemGainRowChanged;
				}

				// MRF-Mixer Alt Path Gains/Wide band Gains
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselLowBandAltPathsSystemGain")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselLowBandAltPathsSystemGainRowChanged;
				}

				// Mechanical Atten Measured Attenuation
				calTable = AlignDataFactory.Instance
					.GetCalFile("RFPreselMechAttenMeasuredAttenuation")
					as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselMechAttenMeasuredAttenuationRowChanged;
				}

				// Elec Atten Measured Attenuation
				calTable = AlignDataFactory.Instance
					.GetCalFile("RFPreselElecAttenMeasuredAttenuation")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselElecAttenMeasuredAttenuationRowChanged;
				}

				// Conducted Delta P0.
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselConductedDeltaP0")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselConductedDeltaP0RowChanged;
				}

				// RF Preselector Direct Path Conducted Delta P0
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselDirectConductedDeltaP0")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselDirectPathConductedDeltaP0RowChanged;
				}

				// RF Preselector Direct Path Conducted Delta P1
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselDirectConductedDeltaP1")
					as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselDirectPathConductedDeltaP1RowChanged;
				}

				// Conducted Delta E-Atten P0.
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselConductedDeltaEAttenP0")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselConductedDeltaEAttenP0RowChanged;
				}

				// Conducted Delta P1.
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselConductedDeltaP1")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselConductedDeltaP1RowChanged;
				}

				// Radiated Delta P0.
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP0")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselRadiatedDeltaP0RowChanged;
				}

				// Radiated Delta E-Atten P0.
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaEAttenP0")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselRadiatedDeltaEAttenP0RowChanged;
				}

				// Radiated Delta P1.
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselRadiatedDeltaP1")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselRadiatedDeltaP1RowChanged;
				}

				// RF Preselector Second RF Gain Offset
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselSecondRfGainOffset")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselSecondRfGainOffsetRowChanged;
				}

				// RF Preselector System Gain Temperature Slopes
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselSystemGainTempSlope")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselSystemGainTempSlopeRowChanged;
				}

				// RF Preselector Bypass Rf2 System Gain Temperature Slopes
				calTable = AlignDataFactory.Instance.GetCalFile("RFPreselBypassRf2SystemGainTempSlope")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += RFPreselBypassRf2SystemGainTempSlopeRowChanged;
				}

			}

			// Bypass Path System Gain Paths.
			calTable = AlignDataFactory.Instance
					.GetCalFile("BypassPathSystemGains")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += BypassPathSystemGainsRowChanged;
			}


			

			// Get min and max values from hardware or override by calTable.
			if (m_ElecAttenuator != null)
			{
				// The step count covers both ends of the range. For example, min 0, max 30 and
				// step 2 give (30 - 0) / 2 + 1 = 16. The int cast truncates, so a range that is
				// not a whole number of steps rounds down before the +1.
				int numAttenSteps = (int)(
						(m_ElecAttenuator.MaxValueInDB - m_ElecAttenuator.MinValueInDB)
						/ m_ElecAttenuator.StepValueInDB) + 1;
				// Only the capacity is set; the list starts with Count 0 and is filled elsewhere.
				m_measuredElecAttenValueInDB = new List<double>(numAttenSteps);
			}

			if (m_MechAttenuator != null)
			{
				// Same inclusive step count as the electronic attenuator, using the mechanical
				// attenuator's own min, max and step.
				int numAttenSteps = (int)(
						(m_MechAttenuator.MaxValueInDB - m_MechAttenuator.MinValueInDB)
						/ m_MechAttenuator.StepValueInDB) + 1;
				m_measuredMechAttenValueInDB = new List<double>(numAttenSteps);
			}

			if (m_Dif40AifVarAttenuator != null)
			{
				// This data will change on every box so it doesn't make sense to
				// preallocate the array.
				m_measuredDif40AifAttenValueInDB = new Dictionary<double, double>();
			}

			// The RF preselector path keeps its own measured mechanical list, sized like the main
			// one. It is created only when both the preselector and the mechanical attenuator are
			// present.
			if (m_RFPreselector != null && m_MechAttenuator != null)
			{
				int numAttenSteps = (int)(
						(m_MechAttenuator.MaxValueInDB - m_MechAttenuator.MinValueInDB)
						/ m_MechAttenuator.StepValueInDB) + 1;
				m_rfpMeasuredMechAttenValueInDB = new List<double>(numAttenSteps);
			}

			// Preselector copy of the electronic attenuation list, with the same sizing rule and
			// the same two-field condition.
			if (m_RFPreselector != null && m_ElecAttenuator != null)
			{
				int numAttenSteps = (int)(
						(m_ElecAttenuator.MaxValueInDB - m_ElecAttenuator.MinValueInDB)
						/ m_ElecAttenuator.StepValueInDB) + 1;
				m_rfpMeasuredElecAttenValueInDB = new List<double>(numAttenSteps);
			}

			if (m_FESignalRoute != null && m_RFPreselector != null)
			{
				// This dictionary holds one AIF attenuation per RFPreselectorBand. It exists only
				// when both the front-end route and the preselector were bound; otherwise the
				// field is not assigned here.
				this.m_rfpCalculatedAifAttenValueInDBPerPath =
						new Dictionary<RFPreselectorBand,double>();
			}

			// The external mixing IF and AIF attenuation tables are subscribed only when
			// ExternalMixLo hardware is present.
			if (m_ExternalMixLo != null)
			{

				// External Mixing 
				calTable = AlignDataFactory.Instance
						.GetCalFile("ExtMixIFParameters")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += ExtMixIFParametersRowChanged;
				}

				calTable = AlignDataFactory.Instance
						.GetCalFile("ExtMix140IFParameters")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += ExtMix140IFParametersRowChanged;
				}

				calTable = AlignDataFactory.Instance
					.GetCalFile("ExtMixAifAtten")
					as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += ExtMixAifAttenRowChanged;
				}
			}
		}

		/// <summary>
		/// Unlike Bind, Init also reads current table contents into the lookups, not just
		/// subscribing to later changes. Because the lists and handlers are created or added on
		/// each call, running Init again starts the AIF lists empty and subscribes the handlers
		/// once more.
		/// </summary>
		public override void Init()
		{
			// Get min and max values from hardware or override by calTable.
			if (m_AifVarAttenuator != null)
			{
				// The capacity comes from the attenuator's NumberOfAttenuatorSteps here, instead
				// of the (max - min) / step + 1 formula used in Bind.
				m_measuredAifAttenValueInDB = new List<double>(m_AifVarAttenuator.NumberOfAttenuatorSteps);
			}

			// This check goes through the WBAifVarAtten property rather than reading
			// m_WBAifVarAtten directly.
			if (this.WBAifVarAtten != null)
			{
				m_measuredWBAifAttenValueInDB = new List<double>(this.WBAifVarAtten.NumberOfAttenuatorSteps);
			}

			BasicCalFile calTable;

			// AlignHighBandPaths chooses which set of high-band tables is used. When true, the
			// five aligned tables get handlers; when false, only HighBandAltPathsSystemGain is
			// used, and it also seeds m_SystemGains.
			if (AlignHighBandPaths)
			{
				// Direct/Preamp Path Aligned Gains
				calTable = AlignDataFactory.Instance
						.GetCalFile("HighBandNominalPathAlignedSystemGain")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += HighBandNominalPathAlignedSystemGainRowChanged;
				}

				// Direct/Preamp Dual WB Path Aligned Gains
				calTable = AlignDataFactory.Instance
						.GetCalFile("HighBandNominalMultWBPathsAlignedSystemGain")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += HighBandNominalMultWBPathsAlignedSystemGainRowChanged;
				}

				// Direct/Preamp Dual WB Path Aligned Gains
				calTable = AlignDataFactory.Instance
						.GetCalFile("HighBandNominalMultDualWBPathsAlignedSystemGain")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += HighBandNominalMultDualWBPathsAlignedSystemGainRowChanged;
				}

				// MRF-Mixer Alt Path Aligned Gains
				calTable = AlignDataFactory.Instance
						.GetCalFile("HighBandAltPathsAlignedSystemGain")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += HighBandAltPathsAlignedSystemGainRowChanged;
				}

				// MRF-Mixer Dual WB Path Gains
				calTable = AlignDataFactory.Instance
						.GetCalFile("HighBandAltMultWBPathsAlignedSystemGain")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += HighBandAltMultWBPathsAlignedSystemGainRowChanged;
				}
			}
			else
			{
				// Direct/Preamp Path Gains
				calTable = AlignDataFactory.Instance
						.GetCalFile("HighBandAltPathsSystemGain")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged += HighBandAltPathsSystemGainRowChanged;
					// Entry 1 of the table becomes the WBIF gain for the high-band preamp path,
					// and entry 2 becomes the WBIF gain for the preselector-bypass path. These are
					// read once here; later edits reach m_SystemGains only through the row
					// handler.
					m_SystemGains[new SystemGainDictionaryKey(
						SystemGainDictionaryKey.RFPath.HighbandPreamp,
						IFTypes.WBIF)] = calTable[1];
					m_SystemGains[new SystemGainDictionaryKey(
						SystemGainDictionaryKey.RFPath.HighbandPreselBypass,
						IFTypes.WBIF)] = calTable[2];
				}
			}

			// System Gain temperature slope
			calTable = AlignDataFactory.Instance.GetCalFile("SystemGainTempSlope")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged += SystemGainTemperatureSlopeRowChanged;
				
				// Every index in the table is copied, so the lookup reflects the file as it stands
				// at Init time.
				List<int> indices = calTable.Indices;
				for (int i = 0; i < indices.Count; i++)
				{
					string bandPathIndex;
					int index = indices[i];
					double temperatureSlope = calTable.GetValue(index);

					int modRem = 0;
					// Index 0 is not a band path; it is stored under the fixed key "DateTime"
					// instead of a band-path key.
					if (index == 0)
					{
						bandPathIndex = "DateTime";
					}
					else
					{
						bandPathIndex = BandPathHashKey.BuildBandPathHashKey(index);
						// Indices 1, 5, 9 and so on (remainder 0 after subtracting 1) also go into
						// a per-band offset array. Index 9 goes to m_tcOffsetBxNorm slot (9 - 1) /
						// 4 = 2.
						modRem = (index-1)%4;
						if( modRem == 0 )
						{
							if( index < 100 )
							{
								//some gains are negative if shorter cable is used
								//Temp gain offset is positive if hotter; positive if negative gain is smaller
								m_tcOffsetBxNorm[(index-1)/4] = temperatureSlope;
							}
							else if( index > 200 && index < 250)
							{
								// In the 201–249 range, slots count from 201. So index 201 goes to
								// slot 0 and index 205 to slot 1. Matching indices from 100 to
								// 200, and from 250 up, are stored only in the hash table below.
								m_tcOffsetBxNormForULNP[(index-201)/4] = temperatureSlope;
							}
						}
					}
					// All indices, including index 0 under "DateTime", land in this table, whether
					// or not they also filled an offset slot.
					m_SystemGainTempSlopeHT[bandPathIndex] = temperatureSlope;
				}
			}

			// System Gain temperature mixing mode slope
			calTable = AlignDataFactory.Instance.GetCalFile("SystemGainTempMixingModeSlope")
					as BasicCalFile;

			if (calTable != null)
			{
				calTable.ItemChanged +=
					SystemGainTemperatureSlopeMixingModeRowChanged;

				List<int> indices = calTable.Indices;
				for (int i = 0; i < indices.Count; i++)
				{
					int index = indices[i];

					// Index 0 is skipped entirely here, so the mixing-mode table has no "DateTime"
					// entry.
					if (index != 0)
					{
						// Keys in this table are ints built by BuildMixingModePathHashKey, not the
						// string band-path keys used for the plain slope table.
						int bandPathIndex =
							BandPathHashKey.BuildMixingModePathHashKey(index);

						// Values are read through the table indexer here, while the other slope
						// loops use GetValue.
						m_SystemGainTempSlopeMixingModeHT[bandPathIndex] = calTable[index];
					}
				}
			}

			// PAA slopes are loaded only when an EconomyPAACompensator was bound in Bind.
			if (m_PAACompensator != null)
			{
				// System Gain temperature slope
				calTable = AlignDataFactory.Instance.GetCalFile("SystemGainTempSlopePAA")
						as BasicCalFile;

				if (calTable != null)
				{
					calTable.ItemChanged +=
						SystemGainTemperatureSlopePAARowChanged;

					List<int> indices = calTable.Indices;
					for (int i = 0; i < indices.Count; i++)
					{
						string bandPathIndex;
						int index = indices[i];
						double temperatureSlope = calTable.GetValue(index);

						if (index == 0)
						{
							bandPathIndex = "DateTime";
						}
						else
						{
							bandPathIndex = BandPathHashKey.BuildBandPathHashKey(index);
							// Same one-in-four pattern as the plain slope table: index 13 gives
							// slot (13 - 1) / 4 = 3. Only indices below 100 qualify, and there is
							// no second range here.
							if( (index-1) % 4 == 0 && index < 100 )
							{
								//some gains are negative if shorter cable is used
								//Temp gain offset is positive if hotter; positive if negative gain is smaller
								m_tcOffsetBxNormPAA[(index-1)/4] = temperatureSlope;
							}
						}

						// As in the plain slope table, every index is stored here, with index 0
						// under "DateTime".
						m_SystemGainTempSlopePAAHT[bandPathIndex] = temperatureSlope;
					}
				}
			}
		}


		public void PreviewFullSweep(SweepSegmentInfo[] segments)
		{

		}

		public override void InitializeFullSweep(SweepSegmentInfo[] segments)
		{
			
		}
		/// <summary>
		/// The segment's MixFreqBandRoute decides the path: external mixing bands go to
		/// SetupSweepExtMix, and all others go to SetupSweepIntMix.
		/// </summary>
		public override void SetupSweep(SweepSegmentInfo segment)
		{
			if (!ExternalMixLo.IsExtMixBand(
					segment.MixFreqBandRoute))
			{
				this.SetupSweepIntMix(segment);
			}
			else
			{
				this.SetupSweepExtMix(segment);
			}
		}

		public virtual void SetupSweep(double startFrequency, double stopFrequency, double sweepTime,
				int nBuckets )
		{
		}
		public virtual void Tune(double centerFrequency)
		{
			Trace.Assert(false, "Not implememented");
		}

		/// <summary>
		/// Both parts are read from the compensator's current state. For example, FE gain 20 dB
		/// plus IF gain -5 dB returns 15 dB.
		/// </summary>
		public override double GetTotalPathGainInDB()
		{
			double gain = this.GetFEGainInDB();
			gain += this.GetIFGainInDB();
			return gain;
		}

		/// <summary>
		/// The result is the IF gain for this segment on its own, starting from 0.0, with no FE
		/// term added.
		/// </summary>
		public override double GetTotalPathGainInDB(SweepSegmentInfo segment)
		{
			double gain = 0.0;

			// FE in config does not include FE gain
			gain += this.GetIFGainInDB(segment);

			return gain;
		}

		/// <summary>
		/// Overload for explicit settings: the same attenuation, preamp and mixing-band arguments
		/// are passed to both the FE and IF parts. autoFEGain is passed only to the FE part.
		/// </summary>
		public override double GetTotalPathGainInDB(bool eAtten, int eAttenValue,
				FESignalRoute.PreampRouteSelectEnum preamp,
				MixFreqBandRouteSelectEnum mixingBand,
				double autoFEGain)
		{
			double gain = this.GetFEGainInDB(eAtten, eAttenValue, preamp, mixingBand,
					autoFEGain);
			gain += this.GetIFGainInDB(eAtten, eAttenValue, preamp, mixingBand);

			return gain;
		}

		#endregion //end of Methods
	}
}
