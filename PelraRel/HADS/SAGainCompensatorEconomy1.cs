/*
 * Computes front-end gain and per-segment analog IF attenuator settings for an 11-band receiver
 * variant, extending the economy compensator. Bind must run first, because it looks up the UW
 * preamp and the electronic attenuator and allocates the measured mechanical attenuator table that
 * GetMeasuredMechAttenValueInDB reads. GetFEGainInDB subtracts external and measured mechanical
 * attenuation, adds an AC-coupling correction, and adds whatever preamp gain the current band and
 * preamp route allow. ComputeAifAttenForAllSegments walks the sweep segments, recomputes the
 * attenuator value only when the band changes, and clamps it to the AIF attenuator's range.
 */
using System;
using System.Collections.Generic;

namespace HADS
{
    public class SAGainCompensatorEconomy1 : EconomySAGainCompensator
    {
        /// <summary>
        /// Fixes the band count at 11 and starts with an empty clipping headroom list.
        /// </summary>
        public SAGainCompensatorEconomy1()
        {
            NUM_FREQ_BANDS = 11;
            m_clippingHeadroomInDB = new List<double>();
        }

        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);

            // Either lookup gives null if the hardware is not registered or is of another type;
            // GetFEGainInDB checks the UW preamp for null, but the capacity step below reads the
            // electronic attenuator whenever a mechanical attenuator is bound.
            m_UWPreampGain = hwMgr.GetHardware("UWPreampGain") as Gain;
            m_ElecAttenuator = hwMgr.GetHardware("ElecAttenuator") as Gain;

            if (m_MechAttenuator != null)
            {
                // One slot per step across the mechanical range, using the electronic attenuator's
                // step: for example a 0 to 70 dB range with a 2 dB step gives 70 / 2 + 1 = 36. The
                // list is created empty, so lookups return 0 until entries are added.
                int capacity = (int)((m_MechAttenuator.MaxValueInDB - m_MechAttenuator.MinValueInDB) / m_ElecAttenuator.StepValueInDB) + 1;

                m_measuredMechAttenValueInDB = new List<double>(capacity);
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

            // Every attenuation term is a loss, so each one lowers the running gain.
            feGain -= ExternalAttenInDB;

            if (m_FESignalRoute.ElecAttenRoute == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
            {
                // On the electronic attenuator route both settings are summed and truncated to int
                // before the table lookup, e.g. 10 dB mechanical plus 4 dB electronic looks up the
                // measured loss for 14 dB.
                feGain -= GetMeasuredMechAttenValueInDB((int)(m_FESignalRoute.MechAttenValueInDB + m_FESignalRoute.ElecAttenValueInDB));
            }
            else
            {
                feGain -= GetMeasuredMechAttenValueInDB((int)m_FESignalRoute.MechAttenValueInDB);
            }


            if (m_FESignalRoute.CouplingRoute == FESignalRoute.CouplingRouteSelectEnum.AC)
            {
                // AC coupling adds the difference between the reference and the measured AC-path
                // attenuation.
                feGain += ReferenceMechAttenValueInDB - MeasuredMechAttenACPathValueInDB;
            }

            freqBand = m_FESignalRoute.MixFreqBandRoute;

            // Preamp rules differ by band: the low band adds RF preamp gain for Preamp or
            // RFPreampOnly, the UW band adds it only for Preamp, and every other band adds the UW
            // preamp gain only for Preamp.
            if (freqBand == MixFreqBandRouteSelectEnum.RFBand0) // low band route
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
            else if (freqBand == MixFreqBandRouteSelectEnum.UWBand1) // UW band route
            {
                if (m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp)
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
        /// For LO superheterodyne architecture
        /// </summary>
        /// <param name="attenValue"></param>
        /// <returns></returns>
        public override double GetMeasuredMechAttenValueInDB(int attenValue)
        {
            double attenValueInDB = 0;
            // Returns 0 when the table is missing or empty. Otherwise the dB setting is divided by
            // the electronic attenuator step in integer arithmetic, e.g. with a 2 dB step both 14
            // dB and 15 dB read entry 7. An index past the filled entries makes the List indexer
            // throw.
            if (m_measuredMechAttenValueInDB != null && m_measuredMechAttenValueInDB.Count > 0)
            {
                attenValueInDB = m_measuredMechAttenValueInDB[attenValue / (int)m_ElecAttenuator.StepValueInDB];
            }
            return attenValueInDB;
        }


        /// <summary>
        /// For LO Superheterodyne architecture
        /// </summary>
        /// <param name="segments"></param>
        /// <param name="preselector"></param>
        /// <param name="eAtten"></param>
        /// <param name="eAttenValue"></param>
        /// <param name="lowNoisePath"></param>
        /// <param name="dualConfig"></param>
        /// <param name="lowNoisePreampEnabled"></param>
        public override void ComputeAifAttenForAllSegments(IList<SweepSegmentInfo> segments, bool preselector, bool eAtten, int eAttenValue, bool lowNoisePath, AIFSignalRouteConfig.DualIFConfiguration dualConfig, bool lowNoisePreampEnabled)
        {
            // Gives each segment an AifAttenValue. The value is worked out from the first segment
            // of each run of equal MixFreqBandRoute values and reused for the rest of that run, so
            // later segments inherit the first segment's flatness loss and preamp mode.
            bool preamp = false;
            double systemGain = 0;
            double flatnessLoss = 0;
            double clippingHeadroom = 0;

            MixFreqBandRouteSelectEnum freqBand = MixFreqBandRouteSelectEnum.InvalidBand;

            if (m_AifVarAttenuator != null)
            {
                // Double.MinValue marks that nothing has been computed yet. With compensation off
                // it is never replaced, so every segment takes the first branch and gets
                // ReferenceAifAttenValueInDB.
                double aifAttenValue = Double.MinValue;

                double max = m_AifVarAttenuator.MaxValueInDB;
                double min = m_AifVarAttenuator.MinValueInDB;
                // The front-end route is read without a null check, so it must be bound whenever
                // an AIF attenuator is.
                FESignalRoute.CouplingRouteSelectEnum coupling = m_FESignalRoute.CouplingRoute;
                for (int i = 0; i < segments.Count; i++)
                {
                    SweepSegmentInfo segment = segments[i];
                    MixFreqBandRouteSelectEnum freqBandNext = segment.MixFreqBandRoute;

                    if ((aifAttenValue == Double.MinValue) || (freqBand != freqBandNext))
                    {
                        freqBand = freqBandNext;

                        if (CompensationState)
                        {
                            double paaComp = 0;

                            if (m_freqRespComp.PAACorrections)
                            {
                                paaComp = segment.FlatnessPAAComp;
                            }
                            // The PAA term is included in all four combinations; the flatness and
                            // temperature terms are added only when their corrections are on.
                            if (m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessLoss = segment.MinFlatnessLoss + segment.FlatnessTempComp + paaComp;
                            }
                            else if (m_freqRespComp.FlatnessCorrections && !m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessLoss = segment.MinFlatnessLoss + paaComp;
                            }
                            else if (!m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessLoss = segment.FlatnessTempComp + paaComp;
                            }
                            else
                            {
                                flatnessLoss = 0 + paaComp;
                            }

                            preamp = (segment.PreAmpModeSetting.Mode == PelraRel.Physics.PreAmpMode.Off) ? false : true;

                            systemGain = GetSystemGainInDBPerPath(freqBand, preselector, preamp, eAtten, false);
                            clippingHeadroom = GetClippingHeadroomPerPathInDB(freqBand);

                            // Example: 10 dB headroom, 5 dB system gain and 3 dB flatness loss
                            // give 12 dB before the override and limits below.
                            aifAttenValue = clippingHeadroom + systemGain - flatnessLoss;

                            // With DC coupling and the preamp on in the low band, the computed
                            // value is replaced by the attenuator maximum.
                            if (coupling == FESignalRoute.CouplingRouteSelectEnum.DC && preamp)
                            {
                                if (freqBand == MixFreqBandRouteSelectEnum.RFBand0) // low band route
                                {
                                    aifAttenValue = max;
                                }
                            }

                            // Clamp to the attenuator range, e.g. 35 dB with a 30 dB maximum
                            // becomes 30 dB.
                            if (aifAttenValue < min)
                            {
                                aifAttenValue = min;
                            }
                            else if (aifAttenValue > max)
                            {
                                aifAttenValue = max;
                            }

                            segment.AifAttenValue = aifAttenValue;
                        }
                        else
                        {
                            segment.AifAttenValue = ReferenceAifAttenValueInDB;
                        }
                    }
                    else
                    {
                        segment.AifAttenValue = aifAttenValue;
                    }
                }
            }
        }

    }


}
