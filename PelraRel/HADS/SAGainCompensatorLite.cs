/*
 * Gain compensator for a 7-band variant in which system gain, its temperature and its AIF path
 * delta always come from the low-band entries, chosen only by whether the preamp is in use. Bind
 * looks up the UW preamp and allocates the measured mechanical attenuator table. SetupSweep loads
 * per-segment state (system gain, flatness loss and clipping headroom) and programs the AIF
 * attenuator from the AifAttenValue that ComputeAifAttenForAllSegments stored, so that method must
 * run over the segments first. GetFEGainInDB and GetIFGainInDB then total the front-end and IF
 * gains from the bound routes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelraRel.Physics;

namespace HADS
{
    public class SAGainCompensatorLite : SAGainCompensator
    {
        public SAGainCompensatorLite()
        {
            NUM_FREQ_BANDS = 7;
            m_clippingHeadroomInDB = new List<double>();
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            m_UWPreampGain = hwMgr.GetHardware("UWPreampGain") as Gain;

            if (m_MechAttenuator != null)
            {
                // One slot per mechanical step, e.g. a 0 to 70 dB range with a 10 dB step gives 8.
                // The list starts empty.
                int capacity = (int)((m_MechAttenuator.MaxValueInDB - m_MechAttenuator.MinValueInDB) / m_MechAttenuator.StepValueInDB) + 1;

                m_measuredMechAttenValueInDB = new List<double>(capacity);
            }
        }

        public override void SetupSweep(SweepSegmentInfo segment)
        {
            // With no front-end route the method returns before touching any current value, so the
            // previous segment's values remain.
            MixFreqBandRouteSelectEnum freqBand = MixFreqBandRouteSelectEnum.RFBand0;
            FESignalRoute.PreampRouteSelectEnum preamp = FESignalRoute.PreampRouteSelectEnum.RFPreampOnly;

            if (m_FESignalRoute != null)
            {
                preamp = m_FESignalRoute.PreampRoute;
                freqBand = m_FESignalRoute.MixFreqBandRoute;
            }
            else
            {
                return;
            }

            m_CurrentSystemGainInDB = 0;
            m_CurrentSystemGainTempInC = 0;
            m_CurrentSysGainAifPathGainDelta = 0;

            // RFPreampOnly counts as preamp here, so both preamp routes use the low-band preamp
            // gain, temperature and AIF path delta whatever band is routed.
            if (preamp == FESignalRoute.PreampRouteSelectEnum.Preamp || preamp == FESignalRoute.PreampRouteSelectEnum.RFPreampOnly)
            {
                m_CurrentSystemGainInDB =
                    m_SystemGains[GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowbandPreamp, IFTypes.SweptIF, false, SystemGainDictionaryKey.GainType.GainInDB)];

                m_CurrentSystemGainTempInC = m_tempLowBandPreampSystGainInC;
                m_CurrentSysGainAifPathGainDelta = m_LowBandPreampSysGainAifPathGainDelta;
            }
            else
            {
                m_CurrentSystemGainInDB =
                    m_SystemGains[GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.SweptIF, false, SystemGainDictionaryKey.GainType.GainInDB)];

                m_CurrentSystemGainTempInC = m_tempLowBandNominalSystGainInC;
                m_CurrentSysGainAifPathGainDelta = m_LowBandNominalSysGainAifPathGainDelta;
            }

            // Flatness loss is rebuilt from zero on each call and stays 0 when no frequency
            // response compensator is bound.
            m_CurrentFlatnessLossInDB = 0;

            if (m_freqRespComp != null)
            {
                if (m_freqRespComp.FlatnessCorrections) m_CurrentFlatnessLossInDB += segment.MinFlatnessLoss;

                if (m_freqRespComp.TemperatureCorrections) m_CurrentFlatnessLossInDB += segment.FlatnessTempComp;
            }

            m_CurrentClippingHeadroomInDB = GetClippingHeadroomPerPathInDB(freqBand);

            // The stored value is rounded up before it is written, e.g. 12.3 dB becomes 13 dB.
            // Without compensation the attenuator keeps its setting.
            if (CompensationState && m_AifVarAttenuator != null)
            {
                m_AifVarAttenuator.CurrentValueInDB = Math.Ceiling(segment.AifAttenValue);
            }
        }

        /// <summary>
        /// Get the total gain between RF input and ADC input in the input path.(LO superheterodyne architecture)
        /// </summary>
        /// <returns></returns>
        public override double GetFEGainInDB()
        {
            double feGain = 0;
            MixFreqBandRouteSelectEnum freqBand = MixFreqBandRouteSelectEnum.RFBand0;

            if (m_FESignalRoute == null)
            {
                return feGain;
            }

            feGain -= ExternalAttenInDB;

            // The losses are looked up through the path-aware helpers, so derived classes can vary
            // them by preamp route.
            if (m_FESignalRoute.ElecAttenRoute == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
            {
                feGain -= GetMeasuredMechAttenValueInDBByPath(m_FESignalRoute.PreampRoute, (int)(m_FESignalRoute.MechAttenValueInDB + m_FESignalRoute.ElecAttenValueInDB));
            }
            else
            {
                // Off the ElecAtten route, the route's electronic setting is forced to 0, so
                // reading the gain also changes the route.
                if (m_FESignalRoute.ElecAttenValueInDB != 0)
                {
                    m_FESignalRoute.ElecAttenValueInDB = 0;
                }
                feGain -= GetMeasuredMechAttenValueInDBByPath(m_FESignalRoute.PreampRoute, (int)m_FESignalRoute.MechAttenValueInDB);
            }
            
            // Added for every coupling route; the base helper returns the reference minus the
            // measured AC-path attenuation.
            feGain += GetMechAttenuatorValueIndBByPath(m_FESignalRoute.PreampRoute);

            freqBand = m_FESignalRoute.MixFreqBandRoute;

            // Low and UW bands both add the RF preamp gain for Preamp or RFPreampOnly; other bands
            // add the UW preamp gain only for Preamp.
            if (freqBand == MixFreqBandRouteSelectEnum.RFBand0 || freqBand == MixFreqBandRouteSelectEnum.UWBand1) // low band route or UW band
            {
                if (m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp ||
                    m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.RFPreampOnly)
                {
                    if (m_RFPreampGain != null)
                    {
                        feGain += m_RFPreampGain.CurrentValueInDB;
                    }
                }
            }
            else// High Band route
            {
                if (m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp)
                {
                    if (m_UWPreampGain != null)
                    {
                        feGain += m_UWPreampGain.CurrentValueInDB;
                    }
                }
            }

            return feGain;
        }


        /// <summary>
        /// get the IF part gain, including Step gain(pre-ADC) and variable attenual(digital domain)
        /// </summary>
        /// <returns></returns>
        public override double GetIFGainInDB()
        {
            // Works like the enhanced version, except that CurrentDitherLevelFractionInDB is added
            // whatever the dither mode.
            double ifGain = 0;

            if (m_AifSignalRoute == null)
            {
                return ifGain;
            }

            if (m_AifSignalRoute.StepGain == AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled)
            {
                ifGain += MeasuredAifStepGainValueInDB;
            }

            if (!CompensationState)
            {
                ifGain -= ReferenceAifAttenValueInDB;
            }
            else
            {
                ifGain += CurrentSystemGainInDB;
                ifGain -= GetMeasuredAifAttenValueInDB((int)m_AifSignalRoute.AifVarAttenInDB);
            }

            ifGain += CurrentDitherLevelFractionInDB;
            
            return ifGain;
        }

        public virtual double GetSystemGainInDBPerPath(MixFreqBandRouteSelectEnum freqBand,
            bool preselector, bool preamp, bool eAtten, bool lowNoisePath)
        {
            // Only preamp affects the result; the band, preselector, eAtten and lowNoisePath
            // arguments are not read. The preamp case uses the routed key, as SetupSweep does,
            // while the nominal case builds its key directly from the path and IF type.
            double systemGain = 0;
            if (preamp)
            {
                SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowbandPreamp, IFTypes.SweptIF, false, SystemGainDictionaryKey.GainType.GainInDB);

                systemGain = m_SystemGains[key];
            }
            else
            {
                systemGain = m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.SweptIF)];
            }

            return systemGain;
        }

        public override void ComputeAifAttenForAllSegments(IList<SweepSegmentInfo> segments, bool preselector, bool eAtten, int eAttenValue, bool lowNoisePath, 
            HADS.AIFSignalRouteConfig.DualIFConfiguration dualConfig, bool lowNoisePreampEnabled)
        {
            // Gives each segment an AifAttenValue. The base value is worked out once per run of
            // segments sharing a MixFreqBandRoute, and then each segment adds its own band-break
            // offset. With compensation off, aifAttenValue stays Double.MinValue and every segment
            // gets ReferenceAifAttenValueInDB.
            bool preamp = false;
            double systemGain = 0;
            double flatnessLoss = 0;
            double clippingHeadroom = 0;

            MixFreqBandRouteSelectEnum freqBand = MixFreqBandRouteSelectEnum.InvalidBand;
            // aif_Offset is set to 8 for BandBreakIndex 0 and to 2.5 for 8 or more; for 1 to 7 it
            // keeps the value an earlier segment set, starting from 0.
            double aif_Offset=0;

            if (m_AifVarAttenuator != null)
            {
                double aifAttenValue = Double.MinValue;

                for (int i = 0; i < segments.Count; i++)
                {
                    SweepSegmentInfo segment = segments[i];
                    MixFreqBandRouteSelectEnum freqBandNext = segment.MixFreqBandRoute;

                    if ((aifAttenValue == Double.MinValue) || (freqBand != freqBandNext))
                    {
                        freqBand = freqBandNext;

                        if (CompensationState)
                        {
                            // Combines MinFlatnessLoss and FlatnessTempComp according to which
                            // corrections are on, with no PAA term.
                            if (m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessLoss = segment.MinFlatnessLoss + segment.FlatnessTempComp;
                            }
                            else if (m_freqRespComp.FlatnessCorrections && !m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessLoss = segment.MinFlatnessLoss;
                            }
                            else if (!m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessLoss = segment.FlatnessTempComp;
                            }
                            else
                            {
                                flatnessLoss = 0;
                            }

                            preamp = (segment.PreAmpModeSetting.Mode == PreAmpMode.Off) ? false : true;

                            systemGain = GetSystemGainInDBPerPath(freqBand, preselector, preamp, eAtten, false);
                            
                            clippingHeadroom = GetClippingHeadroomPerPathInDB(freqBand);

                            double systemGainOffset = 0;
                            // In the low band, the gap between the nominal and measured electronic
                            // attenuation is added, e.g. eAttenValue 6 with a measured 6.4 dB
                            // gives -0.4 dB. eAttenValue must be a valid index into the measured
                            // list.
                            if (freqBand == MixFreqBandRouteSelectEnum.RFBand0 && m_measuredElecAttenValueInDB != null)
                            {
                                systemGainOffset = eAttenValue - m_measuredElecAttenValueInDB[eAttenValue];
                            }

                            // Flatness loss is subtracted here, as in the economy version.
                            aifAttenValue = clippingHeadroom + systemGain + systemGainOffset - flatnessLoss;


                            // The builder is cleared and reused as a lookup key made of the band
                            // name plus PA1 when the preamp is on, e.g. RFBand0PA1.
                            if (m_HashIndex.Length > 0)
                            {
                                m_HashIndex.Remove(0, m_HashIndex.Length);
                            }
                            m_HashIndex.Append(freqBand.ToString());

                            if (preamp)
                            {
                                m_HashIndex.Append("PA1");
                            }

                            aifAttenValue += Convert.ToDouble(m_SystemGainOffsetHT[m_HashIndex.ToString()]);

                            // aifAttenValue keeps the value from before the band-break offset, so
                            // segments that reuse it in the else branch add only their own offset.
                            segment.AifAttenValue = aifAttenValue;

                            // Compensation if prefilter is used and near the prefilter break
                            if (segment.BandBreakIndex == 0)
                                aif_Offset = 8;
                            else if (segment.BandBreakIndex >= 8)
                                aif_Offset = 2.5;

                            segment.AifAttenValue += aif_Offset;
                        }
                        else
                        {
                            segment.AifAttenValue = ReferenceAifAttenValueInDB;
                        }
                    }
                    else
                    {
                        segment.AifAttenValue = aifAttenValue;

                      // Compensation if prefilter is used and near the prefilter break
                        if (CompensationState)
                        {
                            if (segment.BandBreakIndex == 0)
                                aif_Offset = 8;
                            else if (segment.BandBreakIndex >= 8)
                                aif_Offset = 2.5;

                            segment.AifAttenValue += aif_Offset;
                        }
                    }
                }
            }
        }

        public override double GetTemperatureOfSystemGain(PelraRel.SAPhysics.AlignData.FlatnessSignalRouteConfig flatnessSignalPathConfig, MixFreqBandRouteSelectEnum band, bool preamp, bool preselector, bool preselectorAbsent)
        {
            double temperature = 0;
            // Only preamp chooses between the two stored low-band temperatures; the other
            // arguments are not read.
            if (preamp)
            {
                temperature = m_tempLowBandPreampSystGainInC;
            }
            else
            {
                temperature = m_tempLowBandNominalSystGainInC;
            }

            return temperature;
        }

        public override int LimitEAtten(int eAtten)
        {
            // Clamps to the electronic attenuator range, truncating fractional limits to int, e.g.
            // 35 with a 30 dB maximum returns 30. With no electronic attenuator bound it returns
            // 0.
            if (m_ElecAttenuator != null)
            {
                if (eAtten < m_ElecAttenuator.MinValueInDB)
                {
                    eAtten = (int)m_ElecAttenuator.MinValueInDB;
                }
                else if (eAtten > m_ElecAttenuator.MaxValueInDB)
                {
                    eAtten = (int)m_ElecAttenuator.MaxValueInDB;
                }

                return eAtten;
            }
            else
            {
                return 0;
            }
        }

        public virtual double GetMechAttenuatorValueIndBByPath(FESignalRoute.PreampRouteSelectEnum preampPath)
        {
            // The path argument is not read; derived classes can override this to vary the
            // correction by preamp route.
            return ReferenceMechAttenValueInDB - MeasuredMechAttenACPathValueInDB;
        }

        public virtual double GetMeasuredMechAttenValueInDBByPath(FESignalRoute.PreampRouteSelectEnum preampPath, int attenValue)
        {
            // Delegates to the path-independent lookup and does not read preampPath.
            return GetMeasuredMechAttenValueInDB(attenValue);
        }
    }
}
