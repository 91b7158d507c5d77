/*
 * Drives a frequency multiplier stage for each sweep segment. It derives the LO frequency range,
 * selects the multiplier filter and the x1 or x2 setting, picks the V or W band output and sets an
 * input attenuator in dB from calibration tables. Bind wires latches and sibling hardware from the
 * HardwareManager and registers three calibration files, whose callback only marks the merged
 * attenuation data dirty; BuildAttenData then rebuilds it lazily on the next AttenData, preview,
 * set or BandBreaks call. SetMultiplierRoute writes hardware and caches the last filter and route
 * so that unchanged settings are skipped unless a hop RAM is bound. The Preview methods compute
 * the same choices without writing latches. The analog properties scale raw ADC counts read from
 * latches.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics;
using PelraRel.SAPhysics.AlignData;
using PelraRel.SAPhysics.AlignData.CalFiles;
using System;
using System.Collections.Generic;
using System.Linq;

namespace HADS
{
    /// <summary>
    /// Represents the V-dubby-a multiplier hardware.
    /// 
    /// This is the 460 - 507 MHz filter, converts 16-32GHz to 8-16GHz.
    /// </summary>
    public class VDubbyaMultiplier : LogicalMeasHW
    {
        /// <summary>
        /// a to d conversion constant for scaling conversion factor for VDDU11, VDDU12, VDDU31, BiasU3Amp, BiasU11Amp, BiasU12Amp
        /// rev3 scale: (corrunit.cpp v 5.2)(1.8/4096 * (806.6)), 1.87/4096 * (806.6 + 201.1), 
        /// rev4 scale: (corrunit.cpp v 5.4)(2.5/4096 * (806.6)), 2.5/4096 * (806.6 + 201.1). 
        /// </summary>
        private const double VoltageScalingFactor = .45210;

        /// <summary>
        /// a to d conversion constant for scaling conversion factor for power in detector in units of volts and converted for dB
        /// scale: corrunit.cpp v5.2 5.4
        /// </summary>
        private const double PowerInDetectorScalingFactor = 11;

        /// <summary>
        /// a to d conversion constant for scaling conversion factor for x1 power detector in units of volts and converted for dB
        /// scale: corrunit.cpp v5.2 5.4
        /// </summary>
        private const double X1PowerDetectorScalingFactor = 6;

        /// <summary>
        /// a to d conversion constant for scaling conversion factor for x2 power detector in units of volts and converted for dB
        /// scale: corrunit.cpp v5.2 5.4
        /// </summary>
        private const double X2PowerDetectorScalingFactor = 2;

        /// <summary>
        /// Attenuation in dB set by SetSafeVWAttenValue, and the fallback in both attenuator
        /// methods for any route other than UWBand7 and UWBand8.
        /// </summary>
        private const double DefaultInputAttenValue = 31;

        /// <summary>
        /// Fallback attenuation in dB for UWBand7 segments when no usable calibrated value is
        /// found.
        /// </summary>
        private const double SafeVBandInputAttenValue = 15;

        /// <summary>
        /// Fallback attenuation in dB for UWBand8 segments when no usable calibrated value is
        /// found.
        /// </summary>
        private const double SafeWBandInputAttenValue = 25;

        /// <summary>
        /// Multiplier1 select states.
        /// </summary>
        public enum Multiplier1Setting
        {
            /// <summary>
            /// Setting 00 idx1, x1, 1dB
            /// </summary>
            x1 = 1,

            /// <summary>
            /// Setting 01 idx2, x2, 2dB
            /// </summary>
            x2 = 2
        }

        /// <summary>
        /// Multiplier path settings.
        /// </summary>
        public enum VDubbyaMultiplierRoute
        {
            /// <summary>
            /// U31, U32 = 0
            /// </summary>
            x1VBandPath = 0,

            /// <summary>
            /// U31 = 0, U32 = 1
            /// </summary>
            x1WBandPath = 1,

            /// <summary>
            /// U31 = 1, U32 = X
            /// </summary>
            x2WBandPath = 2
        }

        /// <summary>
        /// The numeric value of this enum is written to OutputPathControl as a byte and returned as
        /// the route item of PreviewMultiplierRoute, so VBandOutput goes out as 1 and WBandOutput
        /// as 0.
        /// </summary>
        public enum VDubbyaOutputRoute
        {
            /// <summary>
            /// !U15
            /// </summary>
            VBandOutput = 1,

            /// <summary>
            /// U15
            /// </summary>
            WBandOutput = 0
        }

        /// <summary>
        /// Cached V-dubby-a multiplier route.
        /// </summary>
        private VDubbyaOutputRoute m_CurrentRoute;

        /// <summary>
        /// Set in Bind, and null when the lookup fails or returns another type. When it is
        /// non-null, SetMultiplierRoute rewrites the filter and output latches on every call and
        /// can hand Hyrax band segments over to the hop RAM entirely.
        /// </summary>
        private VWCarrierHopRam m_VWHopRam;

        /// <summary>
        /// Maps an LO frequency range plus an x1/x2 flag to a filter selection; SetMultiplierRoute
        /// reads back its CurrentFilter to drive the FilterPath latch.
        /// </summary>
        private MultiplierFilter m_vDubbyaMultFilter;

        /// <summary>
        /// Driven in dB. It is pushed to its maximum before any filter or output path write, then
        /// set to the calibrated or fallback value at the end of SetMultiplierRoute.
        /// </summary>
        private Gain m_VDubbyaInputAttenuator;

        /// <summary>
        /// Is synced with the merged attenuation container after every rebuild, and supplies the
        /// temperature offset added to nonzero table values.
        /// </summary>
        private vwMultiplierInputAttenautionTemperatureCompensation m_TempCompensator;

        /// <summary>
        /// Holds the x1 or x2 choice from the last segment processed; PreviewMultiplierRoute
        /// updates it as well as SetMultiplierRoute, so a preview changes it too.
        /// </summary>
        public Multiplier1Setting CurrentMultiplierSetting { get; set; }

        /// <summary>
        /// The multiplier input attenuation dataset container.
        /// </summary>
        private VWMultiplierInputAttenDataList m_MultiplierAttenValuesContainer;

        /// <summary>
        /// Gets the multiplier input attenuation dataset.
        /// </summary>
        public VWMultiplierInputAttenDataList AttenData
        {
            // Rebuilds first when any calibration file has flagged a change, so the returned list
            // reflects every change flagged since the last build.
            get
            {
                if (m_AttenDataDirty)
                {
                    BuildAttenData();
                }
                return m_MultiplierAttenValuesContainer;
            }
        }

        /// <summary>
        /// Bands containng the VWAttenData for each AlignMedium
        /// </summary>
        private List<VWMultiplierInputAttenFile> m_CalFileData;

        /// <summary>
        /// Mark if the input attenutation data should be rebuilt.
        /// </summary>
        private bool m_AttenDataDirty;

        /// <summary>
        /// Written with the byte value of VDubbyaOutputRoute whenever the route is changed, or on
        /// every call when a hop RAM is bound.
        /// </summary>
        public Latch OutputPathControl;

        /// <summary>
        /// Written with the filter's CurrentFilter after SetFilter has chosen one.
        /// </summary>
        public Latch FilterPath;

        /// <summary>
        /// This latch and the ones through TemperatureDet2, apart from FilterPath, are only read;
        /// the analog properties below scale their raw counts through ReadADC.
        /// </summary>
        public Latch DetectedPowerInputPort;

        public Latch DetectedPowerBand0;

        public Latch DetectedPowerBand2to4;

        public Latch VDDU11;

        public Latch VDDU12;

        public Latch VDDU3Amp;

        public Latch BiasU3Amp;

        public Latch BiasU11Amp;

        public Latch BiasU12Amp;

        /// <summary>
        /// Read by P4VAFPowerSupplyRail with a unit factor, then scaled from a 1024-count full
        /// scale to 2.5.
        /// </summary>
        public Latch P4VPowerSupplyRail;

        public Latch P5VPowerSupplyRail;

        /// <summary>
        /// MAD
        /// </summary>
        public Latch TemperatureDet1;

        /// <summary>
        /// MAD
        /// </summary>
        public Latch TemperatureDet2;

        /// <summary>
        /// The previously filter setting
        /// </summary>
        private int m_CurrentFilterSetting;

        /// <summary>
        /// Latches and hardware references are not set here; Bind must run before any route,
        /// preview, attenuator or ADC member is used.
        /// </summary>
        public VDubbyaMultiplier() : base() { }

        public override void Bind(HardwareManager hardwareManager)
        {
            // An exception from any call in this block ends the block at that point, leaving later
            // latches unbound and m_VWHopRam null, and Bind then continues with the lookups below.
            try
            {
                DetectedPowerInputPort.Bind(hardwareManager);
                DetectedPowerBand0.Bind(hardwareManager);
                DetectedPowerBand2to4.Bind(hardwareManager);
                VDDU11.Bind(hardwareManager);
                VDDU12.Bind(hardwareManager);
                VDDU3Amp.Bind(hardwareManager);
                BiasU3Amp.Bind(hardwareManager);
                BiasU11Amp.Bind(hardwareManager);
                BiasU12Amp.Bind(hardwareManager);
                P4VPowerSupplyRail.Bind(hardwareManager);
                P5VPowerSupplyRail.Bind(hardwareManager);
                TemperatureDet1.Bind(hardwareManager);
                TemperatureDet2.Bind(hardwareManager);
                FilterPath.Bind(hardwareManager);
                OutputPathControl.Bind(hardwareManager);
                // The as cast gives null for a missing or differently typed device. With a null
                // hop RAM, SetMultiplierRoute writes latches only when the cached filter or route
                // changes.
                m_VWHopRam = hardwareManager.GetHardware("VWHopRam") as VWCarrierHopRam;
            }
            catch { }

            // The route, attenuator and rebuild code use these three without null checks, so the
            // hardware manager must supply them under these exact names.
            this.m_vDubbyaMultFilter = hardwareManager.GetHardware("VDubbyaFilter") as MultiplierFilter;
            this.m_VDubbyaInputAttenuator = hardwareManager.GetHardware("VDubbyaInputAttenuator") as Gain;
            this.m_TempCompensator = hardwareManager.GetHardware("VWMultiplierInputAttenuationTemperationCompensator") as vwMultiplierInputAttenautionTemperatureCompensation;

            // Starts dirty so that the first use of AttenData, a preview, a set or BandBreaks
            // merges the files.
            m_AttenDataDirty = true;
            m_CalFileData = new List<VWMultiplierInputAttenFile>();

            // Each file receives AttenDataDirty as its callback. The callback only sets the flag,
            // so the merge waits for the next lazy rebuild. All three files get the same Room
            // temperature setting.
            m_CalFileData.Add(new VWMultiplierInputAttenFile(
                "VWMultiplierInputAttenAdjust",
                new Action(AttenDataDirty),
                VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting.Room));
             m_CalFileData.Add(new VWMultiplierInputAttenFile(
                "VWMultiplierInputAttenAdjustV", 
                new Action(AttenDataDirty),
                VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting.Room));
             m_CalFileData.Add(new VWMultiplierInputAttenFile(
                "VWMultiplierInputAttenAdjustW", 
                new Action(AttenDataDirty),
                VWMultiplierInputAttenuationCalFile.VWMultiplierInputAttenuationRow.TemperatureTypeSetting.Room));

            // Starts at -1 so the first SetMultiplierRoute sees a change and writes FilterPath, as
            // long as the filter itself never reports -1.
            this.m_CurrentFilterSetting = -1;
            // -1 matches no real route, so the first SetMultiplierRoute always programs the
            // output path.
            this.m_CurrentRoute = (VDubbyaOutputRoute)(-1);
        }

        public override void Init()
        {
            // @note: MADtest: temporary fix to enable lo harmonic missions in MAD board
            ulong input = 0;
            TemperatureDet1.Get(ref input);
            TemperatureDet2.Get(ref input);
        }

        #region Multfilter validation

        /// <summary>
        /// Reads the V-dubby-a power supply U11.
        /// </summary>
        [AnalogDebugTestpoint("VDDU11AmpBands2to4")]
        public double VddU11
        {
            // Raw count times VoltageScalingFactor; all six supply and bias readings share this
            // one factor.
            get { return this.ReadADC(VDDU11, VoltageScalingFactor); }
        }

        /// <summary>
        /// Reads the V-dubby-a power supply U12.
        /// </summary>
        [AnalogDebugTestpoint("VDDU12AmpBands2to4")]
        public double VddU12
        {
            get { return this.ReadADC(VDDU12, VoltageScalingFactor); }
        }

        /// <summary>
        /// Reads the V-dubby-a power supply U3.
        /// </summary>
        [AnalogDebugTestpoint("VDDU3AmpBands2to4")]
        public double VddU3
        {
            get { return this.ReadADC(VDDU3Amp, VoltageScalingFactor); }
        }

        /// <summary>
        /// Reads the V-dubby-a bias U3.
        /// </summary>
        [AnalogDebugTestpoint("U3AmpBiasBands2to4")]
        public double BiasU3
        {
            get { return this.ReadADC(BiasU3Amp, VoltageScalingFactor); }
        }

        /// <summary>
        /// Reads the V-dubby-a power bias U11.
        /// </summary>
        [AnalogDebugTestpoint("U11AmpBiasBands2to4")]
        public double BiasU11
        {
            get { return this.ReadADC(BiasU11Amp, VoltageScalingFactor); }
        }

        /// <summary>
        /// Reads the V-dubby-a power bias U12.
        /// </summary>
        [AnalogDebugTestpoint("U12AmpBiasBands2to4")]
        public double BiasU12
        {
            get { return this.ReadADC(BiasU12Amp, VoltageScalingFactor); }
        }

        /// <summary>
        /// Reads the V-dubby-a power supply P4VAF.
        /// </summary>
        [AnalogDebugTestpoint("P4VAFPowerSupplyRail")]
        public double P4VAFPowerSupplyRail
        {
            // With a factor of 1, ReadADC returns the raw count, which is then scaled to 2.5 over
            // 1024 counts, so a raw 512 reads 1.25.
            get { return this.ReadADC(P4VPowerSupplyRail, 1) / 1024.0 * 2.5; }
        }

        /// <summary>
        /// Reads the V-dubby-a power supply P5VAF.
        /// </summary>
        [AnalogDebugTestpoint("P5VAFPowerSupplyRail")]
        public double P5VAFPowerSupplyRail
        {
            get { return this.ReadADC(P5VPowerSupplyRail, 1) / 1024.0 * 2.5; }
        }

        /// <summary>
        /// Reads the power detected on the input port.
        /// </summary>
        [AnalogDebugTestpoint("DetectedPowerOnInputPort")]
        public double InputPortPower
        {
            // The detector readings are linear in the raw count: 11 per count for the input port,
            // 6 for the x1 detector and 2 for the x2 detector, so a raw 20 reads 220, 120 and 40
            // respectively.
            get { return this.ReadADC(DetectedPowerInputPort, PowerInDetectorScalingFactor); }
        }

        /// <summary>
        /// Reads the power detected on the x1 path.
        /// </summary>
        [AnalogDebugTestpoint("DetectedPowerOnX1Path")]
        public double X1PowerBand0
        {
            get { return this.ReadADC(DetectedPowerBand0, X1PowerDetectorScalingFactor); }
        }

        /// <summary>
        /// Reads the power detected on the x2 path.
        /// </summary>
        [AnalogDebugTestpoint("DetectedPowerOnX2Path")]
        public double X2PowerBands2to4
        {
            get { return this.ReadADC(DetectedPowerBand2to4, X2PowerDetectorScalingFactor); }
        }

        /// <summary>
        /// a to d conversion.
        /// </summary>
        /// <param name="latch">latch to be sent to processor</param>
        /// <param name="scalingFactor">Scaling factor for the particular latch</param>
        /// <returns>latch value converted from binary format based on scalling factor</returns>
        private double ReadADC(Latch latch, double scalingFactor)
        {
            // Reads into a uint and multiplies as a double with no offset term, so a raw 0 reads 0
            // whatever the factor.
            uint val = 0;
            latch.Get(ref val);
            return val * scalingFactor;
        }

        #endregion

        /// <summary>
        /// Reads the V-dubby-a output path.
        /// </summary>
        public VDubbyaOutputRoute CurrentRoute
        {
            // Returns the cached route last written by SetMultiplierRoute; before the first write
            // it holds -1, which is outside the named enum values.
            get { return this.m_CurrentRoute; }
        }

        /// <summary>
        /// Works on each band in the merged container. When the band's Wideband_750 rows in Normal
        /// state and in Alternate state each use exactly one LO harmonic, and it is the same
        /// harmonic, H1G rows with other harmonics are copied as Wideband_750 Alternate rows. For
        /// example, if both states use only PlusTwo and H1G rows exist for MinusTwo, each MinusTwo
        /// H1G row gets an Alternate Wideband_750 twin with the same detector value. It reads
        /// m_MultiplierAttenValuesContainer directly, so BuildAttenData must have created it first.
        /// </summary>
        public void EnsureBothSideMixingWideband750()
        {
            // For tuned and track mode flows only
            // Augment the attenuation data to provide all combinations of IF side -> LO side mixing

            HashSet<VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType> dataAUsedSet;
            HashSet<VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType> dataBUsedSet;
            VWMultiplierInputAttenData attenDataItem;
            VWMultiplierInputAttenData newAttenDataItem;

            for (int i = 0; i < m_MultiplierAttenValuesContainer.Count; i++)
            {
                attenDataItem = m_MultiplierAttenValuesContainer[i];
                // New rows are collected in a separate item because adding to AttenStates while
                // enumerating it would throw InvalidOperationException.
                newAttenDataItem = new VWMultiplierInputAttenData();
                // Set A gathers the harmonics of Wideband_750 Normal rows and set B those of
                // Wideband_750 Alternate rows; rows on other IF paths and mixer states are
                // ignored.
                dataAUsedSet = new HashSet<VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType>();
                dataBUsedSet = new HashSet<VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType>();

                // Stub in missing atten data
                foreach (KeyValuePair<VWMultiplierInputAttenData.AttenuationStateData, VWMultiplierInputAttenData.AttenDetectorValue> pair in attenDataItem.AttenStates)
                {
                    if (pair.Key.IFPath == VWMultiplierInputAttenData.AttenuationStateData.IFType.Wideband_750
                        && pair.Key.MixerStateType == VWMultiplierInputAttenData.MixerState.Normal)
                    {
                        dataAUsedSet.Add(pair.Key.LoHarmonicMixer);
                    }
                    else if (pair.Key.IFPath == VWMultiplierInputAttenData.AttenuationStateData.IFType.Wideband_750
                        && pair.Key.MixerStateType == VWMultiplierInputAttenData.MixerState.Alternate)
                    {
                        dataBUsedSet.Add(pair.Key.LoHarmonicMixer);
                    }
                }

                // Needs exactly one harmonic in each set, and the same one in both; an empty set
                // or two harmonics skip the item. Once rows have been added, B holds two
                // harmonics, so a second run on the same container adds nothing.
                if (dataAUsedSet.Count == 1 && dataBUsedSet.Count == 1 && dataAUsedSet.Overlaps(dataBUsedSet))
                {
                    foreach (KeyValuePair<VWMultiplierInputAttenData.AttenuationStateData, VWMultiplierInputAttenData.AttenDetectorValue> pair in attenDataItem.AttenStates)
                    {
                        // Only H1G rows whose harmonic is missing from B are copied; the
                        // multipliers, attenuation type, harmonic and cal file are kept unchanged.
                        if (pair.Key.IFPath == VWMultiplierInputAttenData.AttenuationStateData.IFType.H1G
                            && !dataBUsedSet.Contains(pair.Key.LoHarmonicMixer))
                        {
                            VWMultiplierInputAttenData.AttenuationStateData newDataRow = new VWMultiplierInputAttenData.AttenuationStateData(
                                pair.Key.Multiplier1,
                                pair.Key.Multiplier2,
                                pair.Key.Multiplier3,
                                VWMultiplierInputAttenData.MixerState.Alternate,
                                pair.Key.AttenType,
                                pair.Key.LoHarmonicMixer,
                                pair.Key.CalFile,
                                VWMultiplierInputAttenData.AttenuationStateData.IFType.Wideband_750);

                            // Several H1G rows, for example in Normal and Mix322_5 state, can map
                            // to the same new key because only the mixer state and IF path are
                            // rewritten; the first one enumerated wins.
                            if (!newAttenDataItem.AttenStates.ContainsKey(newDataRow))
                            {
                                newAttenDataItem.AttenStates.Add(newDataRow, pair.Value);
                            }
                        }
                    }

                    foreach (KeyValuePair<VWMultiplierInputAttenData.AttenuationStateData, VWMultiplierInputAttenData.AttenDetectorValue> pair in newAttenDataItem.AttenStates)
                    {
                        // The merge runs only after enumeration has finished; Dictionary.Add
                        // throws if the key is already present.
                        attenDataItem.AttenStates.Add(pair.Key, pair.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Callback given to every calibration file. It only marks the data, so it can fire many
        /// times while the merge still runs once, on next use.
        /// </summary>
        private void AttenDataDirty()
        {
            m_AttenDataDirty = true;
        }

        /// <summary>
        /// Decides whether rows from Undefined band files are dropped before merging. When both a V
        /// band file and a W band file have at least one entry, every file whose band is Undefined
        /// has its data cleared. The Clear acts on the collection held by the file object itself.
        /// </summary>
        private void FilterAttenData()
        {
            bool vBandMAD = false;
            bool wBandMAD = false;
            bool unspecifiedMAD = true;
            foreach (VWMultiplierInputAttenFile attenFile in m_CalFileData)
            {
                switch (attenFile.Band)
                {
                    case VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.VBand:
                        // Null or empty data leaves the flag false, so a band file without rows
                        // does not trigger the clear.
                        if (attenFile.MultiplierAttenData != null && attenFile.MultiplierAttenData.Count > 0) vBandMAD = true;
                        break;
                    case VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.WBand:
                        if (attenFile.MultiplierAttenData != null && attenFile.MultiplierAttenData.Count > 0) wBandMAD = true;
                        break;
                    case VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined:
                        if (attenFile.MultiplierAttenData != null)
                        {
                            foreach (var entry in attenFile.MultiplierAttenData)
                            {
                                foreach (var state in entry.Value.AttenStates)
                                {
                                    if (state.Key.AttenType != VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Peak)
                                    {
                                        unspecifiedMAD = true;
                                        break;
                                    }
                                }
                            }
                        }
                        break;
                }
            }

            if (vBandMAD && wBandMAD && unspecifiedMAD)
            {
                //we want to remove the old stuff.
                foreach (VWMultiplierInputAttenFile attenFile in m_CalFileData)
                {
                    if (attenFile.Band == VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined)
                        attenFile.MultiplierAttenData.Clear();
                }
            }
        }

        /// <summary>
        /// Order matters here. The filter runs before the merge so cleared Undefined rows stay out,
        /// augmentation runs on the new container, and the compensator is synced to that same
        /// container. The flag is cleared last, so if any step throws the data stays dirty and the
        /// next access retries.
        /// </summary>
        private void BuildAttenData()
        {
            FilterAttenData();
            m_MultiplierAttenValuesContainer = new VWMultiplierInputAttenDataList(m_CalFileData);
            EnsureBothSideMixingWideband750();

            m_TempCompensator.SyncAttenuationContainer(m_MultiplierAttenValuesContainer);

            m_AttenDataDirty = false;
        }

        #region Multfilter set functions

        /// <summary>
        /// Sets DefaultInputAttenValue without looking at the segment or its band.
        /// </summary>
        public void SetSafeVWAttenValue(SweepSegmentInfo segment)
        {
            this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(DefaultInputAttenValue);
        }

        /// <summary>
        /// Makes the same filter, route and attenuation choices as SetMultiplierRoute but writes no
        /// latch or attenuator, and returns the filter setting, route value and attenuation in
        /// whole dB. It still updates CurrentMultiplierSetting, may rebuild attenuation data, and
        /// has no hop RAM early return.
        /// </summary>
        public Tuple<uint, uint, uint> PreviewMultiplierRoute(SweepSegmentInfo segment)
        {
            // find the data acq lo segment
            LODataAcqSegment dataAcq = null;
            // The segment must contain a DataAcq LO segment, and the first one found is used;
            // without one, dataAcq stays null and the property reads below throw.
            foreach (LODataAcqSegment suffix in segment.LOSegments)
            {
                if (suffix.SegmentType == SegmentType.DataAcq)
                {
                    dataAcq = suffix;
                    break;
                }
            }

            // assume the looking on the frequency range of the LO
            double firstLOMultiplier = dataAcq.FirstLOMultiplier;
            double vDubbyaMultiplier = dataAcq.VDubbyaMultiplier;
            double minFreq = 0;
            double maxFreq = 0;

            // calculate the min and the max frequency
            if (dataAcq.LOMultiplierHarmonic < 0)
            {
                // A negative harmonic adds the IF offset and a positive one subtracts it; both
                // then divide by the harmonic's magnitude. With start 20000, stop 22000, IF 750
                // and harmonic 2 the range is 9625 to 10625; with harmonic -2 it is 10375 to
                // 11375.
                minFreq = (dataAcq.Start.Freq + dataAcq.IFFreq) / Math.Abs(dataAcq.LOMultiplierHarmonic);
                maxFreq = (dataAcq.Stop.Freq + dataAcq.IFFreq) / Math.Abs(dataAcq.LOMultiplierHarmonic);
            }
            else
            {
                minFreq = (dataAcq.Start.Freq - dataAcq.IFFreq) / Math.Abs(dataAcq.LOMultiplierHarmonic);
                maxFreq = (dataAcq.Stop.Freq - dataAcq.IFFreq) / Math.Abs(dataAcq.LOMultiplierHarmonic);
            }
            #region X1 or x2 selection

            // set for the x2 path
            int filterSetting = 0;
            // A value of exactly 2 selects the x2 path and passes false to the filter; any other
            // value, including 1, selects the x1 path and passes true.
            if (vDubbyaMultiplier == 2)
            {
                filterSetting = this.m_vDubbyaMultFilter.GetFilterSetting(this.m_vDubbyaMultFilter.PreviewFilter(minFreq, maxFreq, false));
                this.CurrentMultiplierSetting = Multiplier1Setting.x2;
            }
            // set for the x1 path
            else
            {
                filterSetting = this.m_vDubbyaMultFilter.GetFilterSetting(this.m_vDubbyaMultFilter.PreviewFilter(minFreq, maxFreq, true));
                this.CurrentMultiplierSetting = Multiplier1Setting.x1;
            }

            VDubbyaOutputRoute route ;

            // Route values below 8 select the V band output and all others the W band;
            // SetMultiplierRoute uses the same threshold.
            if ((int)segment.MixFreqBandRoute < 8)
            {
                route = VDubbyaOutputRoute.VBandOutput;
            }
            else
            {
                route = VDubbyaOutputRoute.WBandOutput;
            }

            // May rebuild attenuation data, and throws for an LO harmonic other than 2 or -2 when
            // the segment's attenuator band is valid.
            int atten = PreviewMultInputAttenuator(segment);

            #endregion




            // The route enum is cast directly, so the second item is 1 for V band and 0 for W
            // band.
            return new Tuple<uint, uint, uint>((uint)filterSetting, (uint)route, (uint)atten);
        }
        /// <summary>
        /// Sets the V-dubby-a multiplier route.
        /// </summary>
        public void SetMultiplierRoute(SweepSegmentInfo segment)
        {
            // A Hyrax band segment that the enabled hop RAM handles is left to the hop RAM
            // entirely: no filter, route or attenuator write happens here.
            if (m_VWHopRam != null && m_VWHopRam.HopRamEnabled && m_VWHopRam.IsHandledByHopRam(segment))
            {
                if (segment.IsHyraxBand())
                    return;
            }

            // find the data acq lo segment
            LODataAcqSegment dataAcq = null;
            // Same DataAcq lookup as the preview; a segment without one fails on the reads below.
            foreach (LODataAcqSegment suffix in segment.LOSegments)
            {
                if (suffix.SegmentType == SegmentType.DataAcq)
                {
                    dataAcq = suffix;
                    break;
                }
            }

            // assume the looking on the frequency range of the LO
            double firstLOMultiplier = dataAcq.FirstLOMultiplier;
            double vDubbyaMultiplier = dataAcq.VDubbyaMultiplier;
            double minFreq = 0;
            double maxFreq = 0;

            // calculate the min and the max frequency
            if (dataAcq.LOMultiplierHarmonic < 0)
            {
                // Same LO range as PreviewMultiplierRoute, so preview and set choose the same
                // filter for the same segment.
                minFreq = (dataAcq.Start.Freq + dataAcq.IFFreq) / Math.Abs(dataAcq.LOMultiplierHarmonic);
                maxFreq = (dataAcq.Stop.Freq + dataAcq.IFFreq) / Math.Abs(dataAcq.LOMultiplierHarmonic);
            }
            else
            {
                minFreq = (dataAcq.Start.Freq - dataAcq.IFFreq) / Math.Abs(dataAcq.LOMultiplierHarmonic);
                maxFreq = (dataAcq.Stop.Freq - dataAcq.IFFreq) / Math.Abs(dataAcq.LOMultiplierHarmonic);
            }

            #region X1 or X2 selection

            // set for the x2 path
            if (vDubbyaMultiplier == 2)
            {
                // SetFilter updates the filter's CurrentFilter, which the comparison below reads.
                this.m_vDubbyaMultFilter.SetFilter(minFreq, maxFreq, false);
                this.CurrentMultiplierSetting = Multiplier1Setting.x2;
            }
            // set for the x1 path
            else
            {
                this.m_vDubbyaMultFilter.SetFilter(minFreq, maxFreq, true);
                this.CurrentMultiplierSetting = Multiplier1Setting.x1;
            }

            // The latch is written only when the chosen filter differs from the cached one, or on
            // every call when a hop RAM is bound. The attenuator goes to maximum before FilterPath
            // changes, so the switch happens at full attenuation, and SetMultInputAttenuator
            // lowers it at the end.
            if (this.m_CurrentFilterSetting != this.m_vDubbyaMultFilter.CurrentFilter
                || m_VWHopRam != null)
            {
                this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(this.m_VDubbyaInputAttenuator.MaxValueInDB);
                this.FilterPath.Set(m_vDubbyaMultFilter.CurrentFilter);
                this.m_CurrentFilterSetting = this.m_vDubbyaMultFilter.CurrentFilter;
            }

            #endregion

            #region Output path selection

            // set for the output set
            if ((int)segment.MixFreqBandRoute < 8)
            {
                // The output latch uses the same change-or-hop-RAM test, again raising the
                // attenuator to maximum first; m_CurrentRoute is updated only after the latch is
                // written.
                if (this.m_CurrentRoute != VDubbyaOutputRoute.VBandOutput
                    || m_VWHopRam != null)
                {
                    this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(this.m_VDubbyaInputAttenuator.MaxValueInDB);
                    this.OutputPathControl.Set((byte)VDubbyaOutputRoute.VBandOutput);
                    this.m_CurrentRoute = VDubbyaOutputRoute.VBandOutput;
                }

            }
            // for the W band output
            else
            {
                if (this.m_CurrentRoute != VDubbyaOutputRoute.WBandOutput
                    || m_VWHopRam != null)
                {
                    this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(this.m_VDubbyaInputAttenuator.MaxValueInDB);
                    this.OutputPathControl.Set((byte)VDubbyaOutputRoute.WBandOutput);
                    this.m_CurrentRoute = VDubbyaOutputRoute.WBandOutput;
                }

            }

            #endregion

            // Must come last: the maximum attenuation set before any path switch stays until this
            // call writes the calibrated or fallback value.
            SetMultInputAttenuator(segment);
        }

        /// <summary>
        /// Previews the V-dubby-a multiplier input attenuator setting for the segment without applying it.
        /// </summary>
        public int PreviewMultInputAttenuator(SweepSegmentInfo segment)
        {
            bool isValid = false;
            int value = (int)m_VDubbyaInputAttenuator.MaxValueInDB;

            // find the data acq lo segment
            LODataAcqSegment dataAcq = null;

            if (m_AttenDataDirty == true)
                BuildAttenData();

            if (m_MultiplierAttenValuesContainer.IsValidBand(segment.VWInputAttenuatorBand) == true)
            {
                FirstLOMultiplier.Multiplier1Setting firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x0;
                FirstLOMultiplier.Multiplier2Setting firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x1;
                VDubbyaMultiplier.Multiplier1Setting VDubbyaMult3State = VDubbyaMultiplier.Multiplier1Setting.x1;
                VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic = VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType.PlusTwo;
                bool invalidMult = false;

                // find the data acq lo segment
                foreach (LODataAcqSegment suffix in segment.LOSegments)
                {
                    if (suffix.SegmentType == SegmentType.DataAcq)
                    {
                        dataAcq = suffix;
                        break;
                    }
                }
                // The product of the two LO factors selects the two first-LO stages: 2 gives x2
                // and x1, 3 gives x3 and x1, 4 gives x2 and x2, and 6 gives x3 and x2. For
                // example, factors 3 and 2 give 6, so x3 and x2. Any other product, such as 1 or
                // 8, marks the multipliers invalid and leads to the fallback value.
                int firstLOMultiplier = dataAcq.FirstLOMultiplier * dataAcq.SecondLOMultiplier;
                switch (firstLOMultiplier)
                {
                    case 2: firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x2;
                        firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x1;
                        break;
                    case 3: firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x3;
                        firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x1;
                        break;
                    case 4: firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x2;
                        firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x2;
                        break;
                    case 6: firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x3;
                        firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x2;
                        break;
                    default: invalidMult = true;
                        break;
                }

                // Only 1 and 2 are accepted here; any other value also forces the fallback.
                switch (dataAcq.VDubbyaMultiplier)
                {
                    case 1: VDubbyaMult3State = VDubbyaMultiplier.Multiplier1Setting.x1;
                        break;
                    case 2: VDubbyaMult3State = VDubbyaMultiplier.Multiplier1Setting.x2;
                        break;
                    default: invalidMult = true;
                        break;
                }

                // Only harmonics 2 and -2 have table keys. Any other value throws here, even when
                // the multipliers have already been marked invalid.
                if (dataAcq.LOMultiplierHarmonic == 2)
                {
                    loHarmonic = VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType.PlusTwo;
                }
                else if (dataAcq.LOMultiplierHarmonic == -2)
                {
                    loHarmonic = VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType.MinusTwo;
                }
                else
                {
                    throw new Exception("unsupported lo multiplier harmonic");
                }

                ImageShiftFrequency shift = segment.ImageShiftType;

                 VWMultiplierInputAttenData.MixerState mixerState = VWMultiplierInputAttenData.MixerState.Normal;
                 
                 // With no software preselection, the image shift picks the mixer state, and an
                 // unlisted shift keeps Normal. Otherwise the preselection type decides, and an
                 // unlisted type also keeps Normal.
                 SoftwarePreselectionType preSelectState = segment.SoftwarePreselectionState;
                if (preSelectState == SoftwarePreselectionType.none)
                {
                    switch (shift)
                    {
                        case ImageShiftFrequency._322_5_MHz:
                            mixerState = VWMultiplierInputAttenData.MixerState.Mix322_5;
                            break;
                        case ImageShiftFrequency.None:
                            mixerState = VWMultiplierInputAttenData.MixerState.Normal;
                            break;
                        case ImageShiftFrequency._485_MHz:
                            mixerState = VWMultiplierInputAttenData.MixerState.Alternate;
                            break;
                        case ImageShiftFrequency._992_25_MHz:
                            mixerState = VWMultiplierInputAttenData.MixerState.Mix9922_5;
                            break;
                    }
                }
                else
                {
                    if (preSelectState == SoftwarePreselectionType.AlternateMixerSegment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Alternate;
                    }
                    else if (preSelectState == SoftwarePreselectionType.AccumulationSegment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Normal;
                    }
                    else if (preSelectState == SoftwarePreselectionType.Alternate3225Segment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Mix322_5;
                    }
                    else if (preSelectState == SoftwarePreselectionType.Alternate99225Segment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Mix9922_5;

                    }
                    else if (preSelectState == SoftwarePreselectionType.AlternateImageShiftSegment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Alternate;
                    }
                }


                // UWBand7 reads V band rows, UWBand8 reads W band rows, and every other route
                // reads the Undefined band rows.
                VWMultiplierInputAttenData.AttenuationStateData.BandCalFile band = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined;
                if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand7)
                {
                    band = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.VBand;
                }
                else if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand8)
                {
                    band = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.WBand;
                }

                if (invalidMult == false)
                {
                    // Item1 is the nominal Peak value, Item2 the Max and Item3 the Min; the whole
                    // tuple is passed on to the temperature compensator.
                    Tuple<double, double, double> atten_maxAtten_minAten = SearchForAttenSetting(segment.VWInputAttenuatorBand, firstLOMult1State, firstLOMult2State, VDubbyaMult3State, mixerState, loHarmonic, band, segment.IFPath);

                    // The PR stated for all bands to be interpolated (except last), but the algorithm currently doesn't to interpolation for the first band, 
                    // it does the interpolation to the band center frequency
                    // so for now I am preserving the logic a similar as the band in the middle
                    // although using the current system, 0 value will be chosen for this band regardless.
                    double currentBandAtten_atten = atten_maxAtten_minAten.Item1;

                    // Note: GetAttenSetting returns NaN on failure to get any atten setting
                    if (currentBandAtten_atten != 0 && !Double.IsNaN(currentBandAtten_atten))
                    {
                        // Uses the band's start frequency and the alignment temperature of the
                        // matching cal file. For example, 12 plus an offset of -1.5 gives 10.5,
                        // and any result below 0 is clamped to 0. A table value of exactly 0 skips
                        // compensation and is kept as a valid 0.
                        double startFrequency = m_MultiplierAttenValuesContainer[segment.VWInputAttenuatorBand].StartFrequency;
                        currentBandAtten_atten += m_TempCompensator.DoTempComp(AlignmentTemp(band), startFrequency, segment.VWInputAttenuatorBand, firstLOMult1State, firstLOMult2State, VDubbyaMult3State, mixerState, loHarmonic, band, segment.IFPath, atten_maxAtten_minAten);
                        if (currentBandAtten_atten < 0)
                        {
                            currentBandAtten_atten = 0;
                        }
                    }

                    // Are we doing an internal interpolation (using the current and next band to find a optimum value for both) or using the current band value only?
                    // the vast majority of flows wont have a defined next band, VWHopRAM and Stepped IF flows are exceptions
                    if (segment.VWInputAttenuatorNextBand != -1)
                    {
                        // The next band is searched with the same keys and compensated the same
                        // way as the current band.
                        Tuple<double, double, double> nextBandAtten_atten_maxAten_minAten = SearchForAttenSetting(segment.VWInputAttenuatorNextBand, firstLOMult1State, firstLOMult2State, VDubbyaMult3State, mixerState, loHarmonic, band, segment.IFPath);

                        // Note: GetAttenSetting returns NaN on failure to get any atten setting
                        double nextBandAtten_atten = nextBandAtten_atten_maxAten_minAten.Item1;
                        if (nextBandAtten_atten != 0 && !Double.IsNaN(nextBandAtten_atten))
                        {
                            double startFrequency = m_MultiplierAttenValuesContainer[segment.VWInputAttenuatorNextBand].StartFrequency;
                            nextBandAtten_atten += m_TempCompensator.DoTempComp(AlignmentTemp(band), startFrequency, segment.VWInputAttenuatorNextBand, firstLOMult1State, firstLOMult2State, VDubbyaMult3State, mixerState, loHarmonic, band, segment.IFPath, nextBandAtten_atten_maxAten_minAten);
                            if (nextBandAtten_atten < 0)
                            {
                                nextBandAtten_atten = 0;
                            }
                            // Interpolation runs only when the next band yields a nonzero, non-NaN
                            // value; otherwise the current band's value stands. A NaN current
                            // value gives NaN back from here, which leads to the fallback.
                            currentBandAtten_atten = InterpolateAttenSetting(currentBandAtten_atten, nextBandAtten_atten, segment);
                        }
                    }

                    if (double.IsNaN(currentBandAtten_atten) == false)
                    {
                        // The int cast truncates, so an uninterpolated 10.5 previews as 10;
                        // interpolated values are already whole numbers.
                        value = (int)currentBandAtten_atten;
                        isValid = true;
                    }
                }
            }

            // if this is an invalid setting, then use the safe attenuation by default
            if (isValid == false)
            {
                // Reached when the band is invalid, the multipliers don't map, or every lookup
                // gave NaN.
                switch (segment.MixFreqBandRoute)
                {
                    //The current uniphasing limitz are at 14000MHz and 25000MHz
                    case MixFreqBandRouteSelectEnum.UWBand7:
                         value = (int)SafeVBandInputAttenValue;
                        break;
                    case MixFreqBandRouteSelectEnum.UWBand8:
                         value = (int)SafeWBandInputAttenValue;
                        break;
                    default:
                        value = (int)DefaultInputAttenValue;
                        break;
                }
            }

            return value;
        }

        /// <summary>
        /// Applies the attenuation computed by the same steps as PreviewMultInputAttenuator,
        /// writing the double value straight to the attenuator, or the per-route fallback when no
        /// usable table value exists. SetMultiplierRoute calls it last, so its write replaces the
        /// maximum set during path switching.
        /// </summary>
        private void SetMultInputAttenuator(SweepSegmentInfo segment)
        {
            bool isValid = false;

            // find the data acq lo segment
            LODataAcqSegment dataAcq = null;

            if (m_AttenDataDirty == true)
                BuildAttenData();

            if (m_MultiplierAttenValuesContainer.IsValidBand(segment.VWInputAttenuatorBand) == true)
            {
                FirstLOMultiplier.Multiplier1Setting firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x0;
                FirstLOMultiplier.Multiplier2Setting firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x1;
                VDubbyaMultiplier.Multiplier1Setting VDubbyaMult3State = VDubbyaMultiplier.Multiplier1Setting.x1;
                VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic = VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType.PlusTwo;
                bool invalidMult = false;

                // find the data acq lo segment
                foreach (LODataAcqSegment suffix in segment.LOSegments)
                {
                    if (suffix.SegmentType == SegmentType.DataAcq)
                    {
                        dataAcq = suffix;
                        break;
                    }
                }
                // Same product mapping as the preview: 2, 3, 4 and 6 are valid, and any other
                // product leads to the fallback.
                int firstLOMultiplier = dataAcq.FirstLOMultiplier * dataAcq.SecondLOMultiplier;
                switch (firstLOMultiplier)
                {
                    case 2: firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x2;
                        firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x1;
                        break;
                    case 3: firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x3;
                        firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x1;
                        break;
                    case 4: firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x2;
                        firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x2;
                        break;
                    case 6: firstLOMult1State = FirstLOMultiplier.Multiplier1Setting.x3;
                        firstLOMult2State = FirstLOMultiplier.Multiplier2Setting.x2;
                        break;
                    default: invalidMult = true;
                        break;
                }
                switch (dataAcq.VDubbyaMultiplier)
                {
                    case 1: VDubbyaMult3State = VDubbyaMultiplier.Multiplier1Setting.x1;
                        break;
                    case 2: VDubbyaMult3State = VDubbyaMultiplier.Multiplier1Setting.x2;
                        break;
                    default: invalidMult = true;
                        break;
                }

                // Throwing here leaves the attenuator at whatever SetMultiplierRoute last set,
                // which may be its maximum.
                if (dataAcq.LOMultiplierHarmonic == 2)
                {
                    loHarmonic = VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType.PlusTwo;
                }
                else if (dataAcq.LOMultiplierHarmonic == -2)
                {
                    loHarmonic = VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType.MinusTwo;
                }
                else
                {
                    throw new Exception("unsupported lo multiplier harmonic");
                }


                VWMultiplierInputAttenData.MixerState mixerState = VWMultiplierInputAttenData.MixerState.Normal;
                ImageShiftFrequency shift = segment.ImageShiftType;

                // Identical to the preview's mixer state mapping; keep the two in step so the
                // preview keeps predicting this value.
                SoftwarePreselectionType preSelectState = segment.SoftwarePreselectionState;
                if (preSelectState == SoftwarePreselectionType.none)
                {
                    switch (shift)
                    {
                        case ImageShiftFrequency._322_5_MHz:
                            mixerState = VWMultiplierInputAttenData.MixerState.Mix322_5;
                            break;
                        case ImageShiftFrequency.None:
                            mixerState = VWMultiplierInputAttenData.MixerState.Normal;
                            break;
                        case ImageShiftFrequency._485_MHz:
                            mixerState = VWMultiplierInputAttenData.MixerState.Alternate;
                            break;
                        case ImageShiftFrequency._992_25_MHz:
                            mixerState = VWMultiplierInputAttenData.MixerState.Mix9922_5;
                            break;
                    }
                }
                else
                {
                if (preSelectState == SoftwarePreselectionType.AlternateMixerSegment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Alternate;
                    }
                    else if (preSelectState == SoftwarePreselectionType.AccumulationSegment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Normal;
                    }
                    else if (preSelectState == SoftwarePreselectionType.Alternate3225Segment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Mix322_5;
                    }
                    else if (preSelectState == SoftwarePreselectionType.Alternate99225Segment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Mix9922_5;
                    }
                    else if (preSelectState == SoftwarePreselectionType.AlternateImageShiftSegment)
                    {
                        mixerState = VWMultiplierInputAttenData.MixerState.Alternate;
                    }
                }

                VWMultiplierInputAttenData.AttenuationStateData.BandCalFile band = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined;

                // UWBand7 selects V band rows, UWBand8 W band rows, and every other route
                // Undefined rows.
                if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand7)
                {
                    band = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.VBand;
                }
                else if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand8)
                {
                    band = VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.WBand;
                }


                if (invalidMult == false)
                {
                    // Item1 is Peak, Item2 Max and Item3 Min, as in the preview.
                    Tuple<double, double, double> atten_maxAtten_minAten = SearchForAttenSetting(segment.VWInputAttenuatorBand, firstLOMult1State, firstLOMult2State, VDubbyaMult3State, mixerState, loHarmonic, band, segment.IFPath);

                    // The PR stated for all bands to be interpolated (except last), but the algorithm currently doesn't to interpolation for the first band, 
                    // it does the interpolation to the band center frequency
                    // so for now I am preserving the logic a similar as the band in the middle
                    // although using the current system, 0 value will be chosen for this band regardless.
                    double currentBandAtten_atten = atten_maxAtten_minAten.Item1;

                    // Note: GetAttenSetting returns NaN on failure to get any atten setting
                    if (currentBandAtten_atten != 0 && !Double.IsNaN(currentBandAtten_atten))
                    {
                        // Compensation and the clamp at 0 match the preview; a table value of
                        // exactly 0 is applied as 0 dB.
                        double startFrequency = m_MultiplierAttenValuesContainer[segment.VWInputAttenuatorBand].StartFrequency;
                        currentBandAtten_atten += m_TempCompensator.DoTempComp(AlignmentTemp(band), startFrequency, segment.VWInputAttenuatorBand, firstLOMult1State, firstLOMult2State, VDubbyaMult3State, mixerState, loHarmonic, band, segment.IFPath, atten_maxAtten_minAten);
                        if (currentBandAtten_atten < 0)
                        {
                            currentBandAtten_atten = 0;
                        }
                    }

                    // Are we doing an internal interpolation (using the current and next band to find a optimum value for both) or using the current band value only?
                    // the vast majority of flows wont have a defined next band, VWHopRAM and Stepped IF flows are exceptions
                    if (segment.VWInputAttenuatorNextBand != -1)
                    {
                        // The next band is searched and compensated exactly as in the preview.
                        Tuple<double, double, double> nextBandAtten_atten_maxAten_minAten = SearchForAttenSetting(segment.VWInputAttenuatorNextBand, firstLOMult1State, firstLOMult2State, VDubbyaMult3State, mixerState, loHarmonic, band, segment.IFPath);

                        // Note: GetAttenSetting returns NaN on failure to get any atten setting
                        double nextBandAtten_atten = nextBandAtten_atten_maxAten_minAten.Item1;
                        if (nextBandAtten_atten != 0 && !Double.IsNaN(nextBandAtten_atten))
                        {
                            double startFrequency = m_MultiplierAttenValuesContainer[segment.VWInputAttenuatorNextBand].StartFrequency;
                            nextBandAtten_atten += m_TempCompensator.DoTempComp(AlignmentTemp(band), startFrequency, segment.VWInputAttenuatorNextBand, firstLOMult1State, firstLOMult2State, VDubbyaMult3State, mixerState, loHarmonic, band, segment.IFPath, nextBandAtten_atten_maxAten_minAten);
                            if (nextBandAtten_atten < 0)
                            {
                                nextBandAtten_atten = 0;
                            }
                            // The interpolated value is already rounded to whole dB by
                            // InterpolateAttenSetting.
                            currentBandAtten_atten = InterpolateAttenSetting(currentBandAtten_atten, nextBandAtten_atten, segment);
                        }
                    }

                    // If this turns out to be a valid setting, then set it.
                    if (double.IsNaN(currentBandAtten_atten) == false)
                    {
                        // Unlike the preview, no truncation happens here, so an uninterpolated
                        // 10.5 is sent as 10.5.
                        this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(currentBandAtten_atten);
                        isValid = true;
                    }
                }
            }

            // if this is an invalid setting, then set it to the safe attenuation by default
            if (isValid == false)
            {
                // Reached under the same conditions as the preview's fallback; it writes the same
                // safe values.
                switch (segment.MixFreqBandRoute)
                {
                    //The current uniphasing limitz are at 14000MHz and 25000MHz
                    case MixFreqBandRouteSelectEnum.UWBand7:
                        this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(SafeVBandInputAttenValue);
                        break;
                    case MixFreqBandRouteSelectEnum.UWBand8:
                        this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(SafeWBandInputAttenValue);
                        break;
                    default:
                        this.m_VDubbyaInputAttenuator.SetCurrentValueInDB(DefaultInputAttenValue);
                        break;
                }
            }
        }

        /// <summary>
        /// Looks up Peak, Max and Min on the requested IF path. If Peak is 0 or missing, all three
        /// are looked up again on the Swept path. If Peak is still 0 or missing, Peak alone is
        /// retried on the Swept path with the Undefined band cal file, while Max and Min keep their
        /// Swept results for the given cal file. For example, an H1G request with no H1G rows
        /// returns the Swept values.
        /// </summary>
        private Tuple<double, double, double> SearchForAttenSetting(int band, FirstLOMultiplier.Multiplier1Setting mult1State, FirstLOMultiplier.Multiplier2Setting mult2State, VDubbyaMultiplier.Multiplier1Setting mult3State, VWMultiplierInputAttenData.MixerState mixerState, VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic, VWMultiplierInputAttenData.AttenuationStateData.BandCalFile calFile, VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath)
        {
            double attenSetting = 0.0;
            double maxAttenSetting = 0.0;
            double minAttenSetting = 0.0;

            // Find nominal attenuator setting
            attenSetting = GetAttenSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, ifPath);

            maxAttenSetting = GetMaxAttenSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, ifPath);

            minAttenSetting = GetMinAttenSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, ifPath);   

            // Find a match
            // If attenSetting is 0.0, or NaN then no match was found, fall back on the swept IF path

            if (attenSetting == 0.0 || Double.IsNaN(attenSetting))
            {
                attenSetting = GetAttenSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, VWMultiplierInputAttenData.AttenuationStateData.IFType.Swept);
                
                maxAttenSetting = GetMaxAttenSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, VWMultiplierInputAttenData.AttenuationStateData.IFType.Swept);

                minAttenSetting = GetMinAttenSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, VWMultiplierInputAttenData.AttenuationStateData.IFType.Swept);

                if (attenSetting == 0.0 || Double.IsNaN(attenSetting))
                {
                    attenSetting = GetAttenSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, VWMultiplierInputAttenData.AttenuationStateData.BandCalFile.Undefined, VWMultiplierInputAttenData.AttenuationStateData.IFType.Swept);
                }
            }
            
            // A missing value appears as NaN in the tuple, which is why callers test IsNaN as well
            // as 0.
            return new Tuple<double, double, double>(attenSetting, maxAttenSetting, minAttenSetting);
        }

        /// <summary>
        /// The nominal value is the Peak attenuation type.
        /// </summary>
        private double GetAttenSetting(int band, FirstLOMultiplier.Multiplier1Setting mult1State, FirstLOMultiplier.Multiplier2Setting mult2State, VDubbyaMultiplier.Multiplier1Setting mult3State, VWMultiplierInputAttenData.MixerState mixerState, VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic, VWMultiplierInputAttenData.AttenuationStateData.BandCalFile calFile, VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath)
        {
            return GetAttenuationSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, ifPath, VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Peak);
        }

        private double GetMaxAttenSetting(int band, FirstLOMultiplier.Multiplier1Setting mult1State, FirstLOMultiplier.Multiplier2Setting mult2State, VDubbyaMultiplier.Multiplier1Setting mult3State, VWMultiplierInputAttenData.MixerState mixerState, VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic, VWMultiplierInputAttenData.AttenuationStateData.BandCalFile calFile, VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath)
        {
            return GetAttenuationSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, ifPath, VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Max);
        }

        private double GetMinAttenSetting(int band, FirstLOMultiplier.Multiplier1Setting mult1State, FirstLOMultiplier.Multiplier2Setting mult2State, VDubbyaMultiplier.Multiplier1Setting mult3State, VWMultiplierInputAttenData.MixerState mixerState, VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic, VWMultiplierInputAttenData.AttenuationStateData.BandCalFile calFile, VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath)
        {
            return GetAttenuationSetting(band, mult1State, mult2State, mult3State, mixerState, loHarmonic, calFile, ifPath, VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Min);
        }

        /// <summary>
        /// Builds a key from every state field plus the attenuation type and looks it up in that
        /// band's dictionary. A missing key gives NaN instead of throwing, but the band index must
        /// exist in the container because the indexer is used unchecked.
        /// </summary>
        private double GetAttenuationSetting(int band, FirstLOMultiplier.Multiplier1Setting mult1State, FirstLOMultiplier.Multiplier2Setting mult2State, VDubbyaMultiplier.Multiplier1Setting mult3State, VWMultiplierInputAttenData.MixerState mixerState, VWMultiplierInputAttenData.AttenuationStateData.LoHarmonicMixerType loHarmonic, VWMultiplierInputAttenData.AttenuationStateData.BandCalFile calFile, VWMultiplierInputAttenData.AttenuationStateData.IFType ifPath, VWMultiplierInputAttenData.AttenuationStateData.AttenuationType attenType)
        {
            VWMultiplierInputAttenData.AttenDetectorValue detVal;
            VWMultiplierInputAttenData.AttenuationStateData attenStateData = new VWMultiplierInputAttenData.AttenuationStateData(mult1State, mult2State, mult3State, mixerState, attenType, loHarmonic, calFile, ifPath);

             if (m_MultiplierAttenValuesContainer[band].AttenStates.TryGetValue(attenStateData, out detVal))
            {
                return detVal.Attenuator;
            }
            else return Double.NaN;
        }

        /// <summary>
        /// Linear interpolation between the current and next band values. Each band's
        /// StartFrequency is its anchor and the segment midpoint is the position. For example,
        /// anchors 10000 and 11000, values 10 and 14, and a segment from 10000 to 10500 give a
        /// midpoint of 10250, so the result is 10 + 250 × 4 / 1000 = 11. Equal anchors return the
        /// current value unchanged.
        /// </summary>
        private double InterpolateAttenSetting(double attenSetting, double nextAttenSetting, SweepSegmentInfo segment)
        {
            // return a safe value
            double calculatedAttenSetting = segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.UWBand7 ? SafeVBandInputAttenValue : SafeWBandInputAttenValue;

            double band_center = m_MultiplierAttenValuesContainer[segment.VWInputAttenuatorBand].StartFrequency;
            double next_band_center = m_MultiplierAttenValuesContainer[segment.VWInputAttenuatorNextBand].StartFrequency;
            double segment_center = (segment.StopFreq + segment.StartFreq) / 2.0;
            if (next_band_center != band_center)
            {
                // With values 10 and 13 at that midpoint the line gives 10.75, and floor(x + 0.4)
                // turns it into 11. A value of 11.6 becomes 12 while 11.5 becomes 11, so only
                // fractions of 0.6 and above round up.
                calculatedAttenSetting = attenSetting + (segment_center - band_center) * (nextAttenSetting - attenSetting) / (next_band_center - band_center);
            }
            else
            {
                calculatedAttenSetting = attenSetting;
            }

            // round, floor( x + 0.4), values are in dB.
            return Math.Floor(calculatedAttenSetting + 0.4);
        }

        /// <summary>
        /// @note: V/W Multiplier attenuation temperature compensation
        /// Determine the temperature at alignment for the provided calfile, or return NaN if there is no temperature data
        /// for a given calfile
        /// </summary>
        /// <param name="calFile"></param>
        /// <returns></returns>
        private double AlignmentTemp(VWMultiplierInputAttenData.AttenuationStateData.BandCalFile calFile)
        {
            // The first file whose Band matches decides, so with two files on one band the earlier
            // one in m_CalFileData wins. NaN is returned, and passed on to DoTempComp, when no
            // file matches.
            foreach (VWMultiplierInputAttenFile attFile in m_CalFileData)
            {
                if (attFile.Band == calFile)
                    return attFile.TemperatureAtAlignment;
            }
            return double.NaN;
        }
        #endregion

        /// <summary>
        /// Lists each band's start frequency, stop frequency and Id in frequency order, rebuilding
        /// first if the data is dirty. Bands whose start equals their stop are left out.
        /// </summary>
        public IList<Tuple<double, double, int>> BandBreaks()
        {
            List<Tuple<double, double, int>> ret = new List<Tuple<double, double, int>>();
            if (m_AttenDataDirty)
                BuildAttenData();
            foreach (var item in m_MultiplierAttenValuesContainer.OrderByFreq())
            {
                if (item.StartFrequency == item.StopFrequency)
                    continue;

                ret.Add(new Tuple<double, double, int>(item.StartFrequency, item.StopFrequency, item.Id));
            }
            return ret;
        }

        /// <summary>
        /// Returns true only if, for every Peak row on the Swept IF path in the first band, the
        /// next band has Min and Max rows with the same other key fields and the peak lies between
        /// them. For example, a peak of 12 with next-band Min 10 and Max 15 passes, while a Max of
        /// 11 fails. A band with no Peak Swept rows returns true. It doesn't check the dirty flag,
        /// so the data must already be built.
        /// </summary>
        public bool CanMergeBandBreaks(int subBand, int nextSubBand)
        {
            VWMultiplierInputAttenData subBandData = m_MultiplierAttenValuesContainer[subBand];
            VWMultiplierInputAttenData nextSubBandData = m_MultiplierAttenValuesContainer[nextSubBand];

            foreach (var state in subBandData.AttenStates)
            {
                if (state.Key.AttenType == VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Peak
                    && state.Key.IFPath == VWMultiplierInputAttenData.AttenuationStateData.IFType.Swept)
                {
                    // Works on a new key object, so changing AttenType leaves the key stored in
                    // the first band's dictionary untouched; the same object is then reused for
                    // the Max lookup.
                    VWMultiplierInputAttenData.AttenuationStateData minInfo = new VWMultiplierInputAttenData.AttenuationStateData(state.Key);
                    minInfo.AttenType = VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Min;
                    if(!nextSubBandData.AttenStates.ContainsKey(minInfo) || nextSubBandData.AttenStates[minInfo].Attenuator > state.Value.Attenuator)
                        return false;

                    minInfo.AttenType = VWMultiplierInputAttenData.AttenuationStateData.AttenuationType.Max;
                    if(!nextSubBandData.AttenStates.ContainsKey(minInfo) || nextSubBandData.AttenStates[minInfo].Attenuator < state.Value.Attenuator)
                        return false;
                }
            }
            return true;
        }
    }
}
