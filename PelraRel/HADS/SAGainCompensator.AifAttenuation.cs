using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Xml.Linq;
using PelraRel.Physics;
using PelraRel.Physics.Logging;
using PelraRel.SAPhysics.AlignData;
using System.Numerics;
using PelraRel.SAPhysics.DSPSignal;

namespace HADS
{
    public partial class SAGainCompensator : GainCompensator
    {
        /// <summary>
        /// The following routine determines the AIF attenuator value for all of the sweep segments. In so doing, it
        /// encapsulates knowledge of the AIF attenuator's characteristics and the system's characteristics as they
        /// relate to frequency, electronic attenuation, etc. equivalent to GENERIC TopGainCalculatorAifAttenStd
        /// </summary>
        public override void ComputeAifAttenForAllSegments(IList<SweepSegmentInfo> segments, bool preselector,
                                            bool eAtten, int eAttenValue, bool lowBandSwitchOff,
                                            AIFSignalRouteConfig.DualIFConfiguration dualConfig, bool lowNoisePreampEnabled)
        {
            // An unconfigured IF leaves every segment's AifAttenValue untouched.
            if (m_IFType == PelraRel.Physics.IFTypes.UnConfigured)
            {
                return;
            }

            int i;
            MixFreqBandRouteSelectEnum previousBand = MixFreqBandRouteSelectEnum.InvalidBand;
            double freqCorrectionGain, headroomGain, systemGain;
            bool lowBandPreamp = false;

            RFPreselectorBand previousRfPreselectorBand = new RFPreselectorBand(RFPresel_BandLockEnum.INVALID);
            bool rfpreselConditionMet = false;
            bool rfpreselPreampMode = false;

            AifAttenuationAlgorithmSelection algorithm = AifAttenuationAlgorithmSelection.StandardSystemGain;
            // Default ADC headroom in dB, used when no signal route is available for the current
            // IF type.
            double adcHeadroom = 2;

            AifSignalRoute route = null;

            double referenceDigitalGain = 0;

            if (m_RFPreselector != null)
            {
                m_rfpCalculatedAifAttenValueInDBPerPath.Clear();
            }

            // Double.MinValue marks "nothing computed yet", so the first segment always goes
            // through the full computation instead of reusing a stale value.
            double computedAifAtten = Double.MinValue;
            SoftwarePreselectionType previousSPType = SoftwarePreselectionType.none;

            double maxAttenVal = 0;
            double minAttenVal = 0;
            double referenceValue = 0;

            double refMechAttenInDB = ReferenceMechAttenValueInDB;

            // Picks the attenuator range, reference setting and signal route for the active IF
            // type; for AuxWB with no attenuator the range and reference stay 0, so every result
            // is clamped to 0.
            switch (m_IFType)
            {
                case IFTypes.AuxWB:
                    if (m_AuxWBAifVarAtten != null)
                    {
                        maxAttenVal = m_AuxWBAifVarAtten.MaxValueInDB;
                        minAttenVal = m_AuxWBAifVarAtten.MinValueInDB;
                        referenceValue = ReferenceAuxWBAifAttenValueInDB;
                    }
                    route = m_AuxWBAifSignalRoute;
                    break;
                case IFTypes.WB:
                    maxAttenVal = WBAifVarAtten.MaxValueInDB;
                    minAttenVal = WBAifVarAtten.MinValueInDB;
                    referenceValue = ReferenceWBAifAttenValueInDB;
                    route = WBAifSignalRoute;
                    break;
                default:
                    maxAttenVal = m_AifVarAttenuator.MaxValueInDB;
                    minAttenVal = m_AifVarAttenuator.MinValueInDB;
                    referenceValue = ReferenceAifAttenValueInDB;
                    route = m_AifSignalRoute;
                    break;
            }

            if (route != null)
            {
                algorithm = route.AifAttenuationAlgorithm;
                adcHeadroom = route.TargetADCHeadroom;
            }


            // Each segment either gets a freshly computed value or reuses computedAifAtten from
            // the previous segment when band and software preselection type are unchanged.
            for (i = 0; i < segments.Count; i++)
            {
                SweepSegmentInfo segment = segments[i];

                MixFreqBandRouteSelectEnum thisBand = segment.MixFreqBandRoute;

                SoftwarePreselectionType spType = segment.SoftwarePreselectionState;
                ImageShiftFrequency imageShiftType = segment.ImageShiftType;

                // Any of these trigger a re-compute
                bool spRequiredRecalc = SweepSegmentInfo.IsHyraxBand(thisBand) || spType != SoftwarePreselectionType.none
                                        || imageShiftType != ImageShiftFrequency.none;

                // The segment's preamp mode overrides the lowNoisePreampEnabled argument, so the
                // caller's value only survives for modes not listed here.
                switch (segment.PreAmpModeSetting.Mode)
                {
                    case PreAmpMode.Off:
                    case PreAmpMode.Low:
                    case PreAmpMode.Full:
                        lowNoisePreampEnabled = false;
                        break;
                    case PreAmpMode.MaxGain:
                    case PreAmpMode.LowNoise:
                    case PreAmpMode.LowNoiseAndFrontEnd:
                        lowNoisePreampEnabled = true;
                        break;
                }

                // The following parameters are used to get the AifAttenValue for the RFPreselector
                if (m_RFPreselector != null)
                {
                    if (m_RFPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Preselected)
                    {
                        if (segment.RFPreselectorSegments.Count > 0)
                        {
                            RFPreselectorSegment rfpSegment = (RFPreselectorSegment)segment.RFPreselectorSegments[0];

                            // The preselector condition is latched only when the preselector band
                            // changes on RFBand0 or DirectConversionBand with the preselector
                            // active; it stays set for later RFBand0 segments and is cleared only
                            // on another band.
                            if (rfpSegment.Band != previousRfPreselectorBand
                                && (thisBand == MixFreqBandRouteSelectEnum.RFBand0 || thisBand == MixFreqBandRouteSelectEnum.DirectConversionBand)
                                && rfpSegment.RFPreselectorActive)
                            {
                                rfpreselPreampMode = rfpSegment.RFPreselPreampMode;

                                rfpreselConditionMet = true;

                                previousRfPreselectorBand = rfpSegment.Band;
                            }
                            else if (thisBand != MixFreqBandRouteSelectEnum.RFBand0)
                            {
                                rfpreselConditionMet = false;
                                rfpreselPreampMode = false;
                            }
                        }
                    }
                }

                // Is the previous segments Attenuation Value different from the current segment?
                // OR
                // Did a significant change occur that requires the current AIF Atten to be changed to the reference
                // Or do we always have to recompute because it is a Hyrax Direct Conversion band and Hyrax requires re-computes for swap semantics

                if (!(computedAifAtten != Double.MinValue && previousBand == thisBand && previousSPType == spType) ||
                    rfpreselConditionMet ||
                    spRequiredRecalc)
                {
                    previousBand = thisBand;

                    // This settings apply only when the External Mixer test is not executing.
                    if (CompensationState &&
                        (segment.MixFreqBandRoute != MixFreqBandRouteSelectEnum.ExMxBandX1) &&
                        (segment.MixFreqBandRoute != MixFreqBandRouteSelectEnum.ExMxBandX2) &&
                        (segment.MixFreqBandRoute != MixFreqBandRouteSelectEnum.ExMxBandX2A) &&
                        (segment.MixFreqBandRoute != MixFreqBandRouteSelectEnum.ExMxBandX2B)
                        )
                    {
                        // Make adjustment to the AIF attenuator in order to account for any flatness difference that
                        // exists due to a change in LO frequency and/or a change in IF frequency.
                        // Self Correct test Flatness and Cable gain is given as negative value but digital offset conpensation expected positive value
                        // So negatived these values to follow the sign convention

                        if (m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                        {
                            freqCorrectionGain = segment.MinFlatnessLoss + segment.FlatnessTempComp;
                        }
                        else if (m_freqRespComp.FlatnessCorrections && !m_freqRespComp.TemperatureCorrections)
                        {
                            freqCorrectionGain = segment.MinFlatnessLoss;
                        }
                        else if (!m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                        {
                            freqCorrectionGain = segment.FlatnessTempComp;
                        }
                        else
                        {
                            freqCorrectionGain = 0;
                        }

                        // In preselector mode the preamp flag follows the preselector segment, not
                        // the segment's own preamp setting.
                        if (rfpreselConditionMet)
                        {
                            // when computing lowband path gain, need to align with mixmode directly
                            if (rfpreselPreampMode)
                            { lowBandPreamp = true; }
                            else
                            { lowBandPreamp = false; }

                            double directPathDif40Gain = 0;

                            //if high IF then add measured if path loss no high band if gain
                            if (algorithm == AifAttenuationAlgorithmSelection.DBFs)
                            {
                                directPathDif40Gain = GetSystemGainInDBPerPath(thisBand, preselector, lowBandPreamp, eAtten, lowBandSwitchOff, m_IFType, dualConfig, spType, imageShiftType, lowNoisePreampEnabled);
                            }

                            // get mixmode gain
                            systemGain = this.GetRFPreselSystemGainInDBPerPath(lowBandPreamp, eAtten, lowNoisePreampEnabled, rfpreselBand: previousRfPreselectorBand, ifType: m_IFType, dualConfig: dualConfig, freqBand: thisBand);
                            referenceDigitalGain = systemGain - directPathDif40Gain;
                        }
                        else
                        {
                            lowBandPreamp = segment.PreAmpModeSetting.LowBandEnabled;

                            systemGain = GetSystemGainInDBPerPath(thisBand, preselector, lowBandPreamp, eAtten,
                                                                  lowBandSwitchOff, m_IFType, dualConfig, spType, imageShiftType, lowNoisePreampEnabled);

                            // The low-band preamp modes raise the reference mechanical attenuation,
                            // and Full on a high band sets it back to the nominal one; refMechAttenInDB
                            // carries over to later segments once changed.
                            switch (segment.PreAmpModeSetting.Mode)
                            {
                                case PreAmpMode.Off:
                                    break;

                                // Since Low Band seems to be related to LBA, just set the Ref Mech ATTEN
                                // to the lowband value
                                case PreAmpMode.Low:
                                    if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                                    {
                                        refMechAttenInDB = GetReferencePreampMechanicalAttenuation(ReferenceMechanicalAttenuationState.LowBand);
                                    }
                                    break;

                                case PreAmpMode.Full:
                                    if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
                                    {
                                        refMechAttenInDB = GetReferencePreampMechanicalAttenuation(
                                            ReferenceMechanicalAttenuationState.LowBand);
                                    }
                                    else
                                    {
                                        refMechAttenInDB = GetReferencePreampMechanicalAttenuation(
                                            ReferenceMechanicalAttenuationState.HighBand);
                                    }
                                    break;
                            }
                        }
                        headroomGain = GetClippingHeadroomPerPathInDB(thisBand);

                        double mixEAttenFactoryDelta = 0.0;
                        // rev0ProMixMode only 
                        if (rfpreselConditionMet && m_rfpMeasuredElecAttenValueInDB != null)
                        {
                            mixEAttenFactoryDelta = eAttenValue - m_rfpMeasuredElecAttenValueInDB[eAttenValue];
                        }
                        else if (thisBand == 0 && m_measuredElecAttenValueInDB != null)
                        {
                            mixEAttenFactoryDelta = eAttenValue - m_measuredElecAttenValueInDB[eAttenValue];
                        }

                        switch (algorithm)
                        {
                            // Worked example: system gain 20 dB, headroom 3 dB, factory delta 0.4
                            // dB and flatness -1 dB give 22.4 dB before calibration offsets and
                            // clamping.
                            case AifAttenuationAlgorithmSelection.StandardSystemGain:

                                computedAifAtten = systemGain + headroomGain + mixEAttenFactoryDelta +
                                                                        freqCorrectionGain;
                                break;
                            case AifAttenuationAlgorithmSelection.Custom:
                                computedAifAtten = route.ComputeCustomAttenuation(segment);
                                break;
                            case AifAttenuationAlgorithmSelection.DBFs:
                                // The reference mechanical attenuation passed here is fixed at 10
                                // dB, not refMechAttenInDB.
                                computedAifAtten = ComputeTargetAttenFromDBFS(adcHeadroom, segment, referenceValue, 10, (freqCorrectionGain - referenceDigitalGain));
                                break;
                            default:
                                break;
                        }

                        // The key is built from band, then "PA1" for preamp and "EA1" for
                        // electronic attenuation, e.g. RFBand0 with both gives "RFBand0PA1EA1";
                        // the order must match how m_SystemGainOffsetHT was filled.
                        if (m_HashIndex.Length > 0)
                        {
                            m_HashIndex.Remove(0, m_HashIndex.Length);
                        }
                        m_HashIndex.Append(thisBand.ToString());
                        if (lowBandPreamp)
                        {
                            m_HashIndex.Append("PA1");
                        }
                        if (eAtten)
                        {
                            m_HashIndex.Append("EA1");
                        }

                        // Add in Calibrated value at this operating point.
                        computedAifAtten += Convert.ToDouble(m_SystemGainOffsetHT[m_HashIndex.ToString()]);

                        // IF gain adjustments are applied after the calibration offset and before
                        // clamping, so the final value always falls within the attenuator range.
                        switch (m_IFType)
                        {
                            case IFTypes.AuxWB:
                                if (m_AuxWBAifSignalRoute != null)
                                {
                                    computedAifAtten -= m_AuxWBAifSignalRoute.IFGainAdjust;
                                }
                                break;
                            case IFTypes.WB:
                                if (WBAifSignalRoute != null)
                                {
                                    computedAifAtten -= WBAifSignalRoute.IFGainAdjust;
                                }
                                break;
                            default:
                                // Must compensate due to the DigitalValue calculation in VarAtten.SetSR3Registers
                                // where FPGAAttenOffsetDB is added to this.DesiredAttenuation before computing digitalValue
                                // this means digitalValue must be smaller than normal in order to compensate

                                // Adjust for relationship between FPGA attenuation register value and actual attenuation 
                                computedAifAtten -= m_AifSignalRoute.IFGainAdjust;

                                // Adjust for additional IF gain offset based on the IF band.  We only subtract AifSignalRoute.Gain since 
                                // GainOffset is effectively the same ammount in as AttenOffset out.  So it can be ignored.  They do both 
                                // go into and out of a computation, so they need to be included in the math, but cancel out in terms of
                                // final AttenValue
                                computedAifAtten += m_AifSignalRoute.IFGainOffset;
                                break;
                        }

                        // Check computed Value and limit to AIF's attenuation range
                        if (computedAifAtten < minAttenVal)
                        {
                            computedAifAtten = minAttenVal;
                        }
                        else if (computedAifAtten > maxAttenVal)
                        {
                            computedAifAtten = maxAttenVal;
                        }

                        // determine whether to update the current attenvalue (rfpreselConditionMet) 
                        if (rfpreselConditionMet)
                        {
                            segment.AifAttenValue = computedAifAtten;
                            m_rfpCalculatedAifAttenValueInDBPerPath[previousRfPreselectorBand] = computedAifAtten;
                        }
                        else
                        {
                            segment.AifAttenValue = computedAifAtten;
                        }
                    }
                    else if (CompensationState)
                    {
                        // Selects the external mixer target table entry by IF type; 0 means the IF
                        // type has no entry and the segment is left unchanged.
                        int extIndAif = 0;
                        switch (m_IFType)
                        {
                            case IFTypes.Narrow:
                            case IFTypes.StandardNarrow:
                            case IFTypes.SweptLNB:
                            case IFTypes.LowNoiseNarrow:
                                extIndAif = 322;
                                break;
                            case IFTypes.WideNarrow:
                                extIndAif = 250;
                                break;
                            case IFTypes.WB:
                            case IFTypes.AuxWB:
                                // Hds2 low if - 160Mhz
                                // Obi if       - 750Kbps
                                if (m_HwCapabilities.MaxIFBWFlat > 160e6)
                                {
                                    if (m_DualIFSetting == AIFSignalRouteConfig.DualIFConfiguration.Dual)
                                    {
                                        extIndAif = 877;    // 1-4 : Comb 4.0 high            @ full BW
                                    }
                                    else
                                    {
                                        extIndAif = 750;    // 1-3 : Comb 3.0 high            @ full BW
                                    }
                                }
                                else
                                {
                                    extIndAif = 300;        // 1-1 : Comb os                  @ full BW
                                }
                                break;
                            default:
                                break;
                        }

                        if (extIndAif != 0)
                        {
                            int aifAttenTargetValue = 0;
                            // With no target for this key the rest of the iteration is skipped,
                            // including the update of previousSPType.
                            if (m_ExtMixAifAttenTargets.ContainsKey(extIndAif))
                                aifAttenTargetValue = m_ExtMixAifAttenTargets[extIndAif];
                            else
                                continue;
                            

                            // Make adjustment to the AIF attenuator in order to account for any flatness difference that
                            // exists due to a change in LO frequency and/or a change in IF frequency.
                            // Self Correct test Flatness and Cable gain is given as negative value but digital offset conpensation expected positive value
                            // So negatived these values to follow the sign convention
                            if (m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                            {
                                freqCorrectionGain = segment.MinFlatnessLoss + segment.FlatnessTempComp;
                            }
                            else if (m_freqRespComp.FlatnessCorrections && !m_freqRespComp.TemperatureCorrections)
                            {
                                freqCorrectionGain = segment.MinFlatnessLoss;
                            }
                            else if (!m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                            {
                                freqCorrectionGain = segment.FlatnessTempComp;
                            }
                            else
                            {
                                freqCorrectionGain = 0;
                            }

                            // Flatness is subtracted from the target and truncated toward zero,
                            // e.g. target 20 with correction -1.6 gives (int)21.6 = 21.
                            int aifAttenValue = (int)(aifAttenTargetValue - freqCorrectionGain);

                            // Table limits apply first and the physical attenuator range last, so
                            // the hardware range always wins.
                            if (m_ExtMixAifMinSettings.ContainsKey(extIndAif))
                                aifAttenValue = Math.Max(aifAttenValue, m_ExtMixAifMinSettings[extIndAif]);
                            if (m_ExtMixAifMaxSettings.ContainsKey(extIndAif))
                                aifAttenValue = Math.Min(aifAttenValue, m_ExtMixAifMaxSettings[extIndAif]);

                            // Verify that the attenuation is within the range of the physical attenuator
                            aifAttenValue = (int)Math.Max(aifAttenValue, minAttenVal);
                            aifAttenValue = (int)Math.Min(aifAttenValue, maxAttenVal);

                            // Set attenuation value in ScopeData
                            segment.AifAttenValue = aifAttenValue;
                        }
                    }
                    else
                    {
                        // With compensation off every recomputed segment falls back to the
                        // reference attenuation for the IF type.
                        if (rfpreselConditionMet)
                        {
                            segment.AifAttenValue = referenceValue;
                            m_rfpCalculatedAifAttenValueInDBPerPath[previousRfPreselectorBand] = referenceValue;
                        }
                        else
                        {
                            segment.AifAttenValue = referenceValue;
                        }
                    }
                }
                else
                {
                    // Reuses the previous segment's value; note this also carries the reference or
                    // external mixer result when those branches ran.
                    segment.AifAttenValue = computedAifAtten;
                }

                // Updated at the end of every iteration except where the external mixer path skips
                // ahead with continue.
                previousSPType = spType;
            } // for i < ( segments.Count )
        } // Compute segment Aif Attenuation

        /// <summary>
        /// When we have DBFS store, we can use this algorithm instead of total system gain calculations
        /// </summary>
        private double ComputeTargetAttenFromDBFS(double adcHeadroom, SweepSegmentInfo segment, double refAtten, double refMechAtten, double flatness)
        {
            double dbFSHeadroom, checkpoint;

            // Fixed 10 dB offset between the reference attenuation and the full-scale checkpoint.
            double refDeltaAttenFromChkPt = -10; // dB above and below the 100% dbFS point

            // The calibration amplitude used as the full-scale checkpoint depends on the band
            // route.
            if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.RFBand0)
            {
                checkpoint = m_CalSignals.Cal50MHzAmplitudeTarget;
            }
            else if (segment.MixFreqBandRoute == MixFreqBandRouteSelectEnum.DirectConversionBand)
            {
                checkpoint = m_CalSignals.MeasuredDivideByNCalPower;
            }
            else
            {
                checkpoint = m_CalSignals.Cal4800MHzAmplitudeTarget;
            }

            dbFSHeadroom = checkpoint - adcHeadroom;

            // Worked example: current DBFS -10, checkpoint -20 and headroom 2 give dbFSHeadroom
            // -22; with reference 10, mech 10 and flatness 0 the result is -10 + 22 + 10 - 10 + 10
            // = 22 dB.
            return m_CurrentDBFS - dbFSHeadroom + refAtten - refMechAtten - refDeltaAttenFromChkPt - flatness;
        }

        /// <summary>
        /// This routine is similar to the above routine. It is intended for use as a viewing method. It can be called
        /// while making a compensation improperly and without risking the alignment.
        /// </summary>
        public override void PreviewAifAttenForAllSegments(IList<SweepSegmentInfo> segments, bool preselector,
                                            bool eAtten, int eAttenValue, bool lowNoisePath, IFTypes ifType,
                                            bool useRfPreselector, AIFSignalRouteConfig.DualIFConfiguration dualConfig, bool lowNoisePreampEnabled)
        {
            // Unlike ComputeAifAttenForAllSegments, the IF type comes from the argument, so any
            // configuration can be previewed.
            if (ifType == PelraRel.Physics.IFTypes.UnConfigured)
            {
                return;
            }

            int i;
            MixFreqBandRouteSelectEnum previousBand = MixFreqBandRouteSelectEnum.InvalidBand;
            double freqCorrectionGain, headroomGain, systemGain;
            bool lowBandPreamp = false;

            RFPreselectorBand previousRfPreselectorBand = new RFPreselectorBand(RFPresel_BandLockEnum.INVALID);
            bool rfpreselConditionMet = false;
            bool rfpreselPreampMode = false;

            AifAttenuationAlgorithmSelection algorithm = AifAttenuationAlgorithmSelection.StandardSystemGain;
            double adcHeadroom = 2;

            AifSignalRoute route = null;

            double computedAifAtten = Double.MinValue;

            double maxAttenVal = 0;
            double minAttenVal = 0;
            double referenceValue = 0;

            switch (ifType)
            {
                case IFTypes.AuxWB:
                    if (m_AuxWBAifVarAtten != null)
                    {
                        maxAttenVal = m_AuxWBAifVarAtten.MaxValueInDB;
                        minAttenVal = m_AuxWBAifVarAtten.MinValueInDB;
                        referenceValue = ReferenceAuxWBAifAttenValueInDB;
                    }
                    route = m_AuxWBAifSignalRoute;
                    break;
                case IFTypes.WB:
                    maxAttenVal = WBAifVarAtten.MaxValueInDB;
                    minAttenVal = WBAifVarAtten.MinValueInDB;
                    referenceValue = ReferenceWBAifAttenValueInDB;
                    route = WBAifSignalRoute;
                    break;
                default:
                    maxAttenVal = m_AifVarAttenuator.MaxValueInDB;
                    minAttenVal = m_AifVarAttenuator.MinValueInDB;
                    referenceValue = ReferenceAifAttenValueInDB;
                    route = m_AifSignalRoute;
                    break;
            }

            if (route != null)
            {
                algorithm = route.AifAttenuationAlgorithm;
                adcHeadroom = route.TargetADCHeadroom;
            }

            for (i = 0; i < segments.Count; i++)
            {
                SweepSegmentInfo segment = segments[i];

                MixFreqBandRouteSelectEnum thisBand = segment.MixFreqBandRoute;

                // The following parameters are used to get the AifAttenValue for the RFPreselector
                if (m_RFPreselector != null)
                {
                    if (segment.RFPreselectorSegments.Count > 0 && useRfPreselector)
                    {
                        RFPreselectorSegment rfpSegment = (RFPreselectorSegment)segment.RFPreselectorSegments[0];

                        if (rfpSegment.Band != previousRfPreselectorBand && (thisBand == MixFreqBandRouteSelectEnum.RFBand0
                            || thisBand == MixFreqBandRouteSelectEnum.DirectConversionBand)
                            && rfpSegment.RFPreselectorActive)
                        {
                            rfpreselPreampMode = rfpSegment.RFPreselPreampMode;

                            rfpreselConditionMet = true;

                            previousRfPreselectorBand = rfpSegment.Band;
                        }
                        else if (thisBand != MixFreqBandRouteSelectEnum.RFBand0)
                        {
                            rfpreselConditionMet = false;
                            rfpreselPreampMode = false;
                        }
                    }
                }

                // When preselector use is requested and no preselector band has been latched for
                // this segment, the preview stops and later segments are not updated.
                if (!rfpreselConditionMet && useRfPreselector)
                {
                    return;
                }

                // Recomputes when the band changes or a preselector band is latched; software
                // preselection changes do not trigger a recompute here.
                if (!(computedAifAtten != Double.MinValue && previousBand == thisBand) || rfpreselConditionMet)
                {
                    previousBand = thisBand;

                    // Make adjustment to the AIF attenuator in order to account for any flatness difference that
                    // exists due to a change in LO frequency and/or a change in IF frequency.
                    // Self Correct test Flatness and Cable gain is given as negative value but digital offset conpensation expected positive value
                    // So negatived these values to follow the sign convention
                    freqCorrectionGain = segment.MinFlatnessLoss + segment.FlatnessTempComp;

                    if (rfpreselConditionMet)
                    {
                        // when computing lowband path gain, need to align with mixmode directly
                        if (rfpreselPreampMode)
                        { lowBandPreamp = true; }
                        else
                        { lowBandPreamp = false; }

                        // This call sets m_CurrentDBFS as a side effect, which
                        // ComputeTargetAttenFromDBFS then uses.
                        systemGain = GetRFPreselSystemGainInDBPerPath(lowBandPreamp, eAtten, lowNoisePreampEnabled, rfpreselBand: previousRfPreselectorBand, ifType: ifType, dualConfig: dualConfig, freqBand: thisBand);
                    }
                    else
                    {
                        lowBandPreamp = segment.PreAmpModeSetting.LowBandEnabled;

                        systemGain = GetSystemGainInDBPerPath(thisBand, preselector, lowBandPreamp, eAtten,
                                                              lowNoisePath, ifType, dualConfig, segment.SoftwarePreselectionState, segment.ImageShiftType, lowNoisePreampEnabled);
                    }

                    headroomGain = GetClippingHeadroomPerPathInDB(thisBand);

                    double mixEAttenFactoryDelta = 0.0;
                    // rev0ProMixMode only 
                    if (rfpreselConditionMet && m_rfpMeasuredElecAttenValueInDB != null)
                    {
                        mixEAttenFactoryDelta = eAttenValue - m_rfpMeasuredElecAttenValueInDB[eAttenValue];
                    }
                    else if (thisBand == 0 && m_measuredElecAttenValueInDB != null)
                    {
                        mixEAttenFactoryDelta = eAttenValue - m_measuredElecAttenValueInDB[eAttenValue];
                    }
                    switch (algorithm)
                    {

                        case AifAttenuationAlgorithmSelection.StandardSystemGain:
                            computedAifAtten = systemGain + headroomGain + mixEAttenFactoryDelta + freqCorrectionGain;
                            break;
                        case AifAttenuationAlgorithmSelection.Custom:
                            computedAifAtten = route.ComputeCustomAttenuation(segment);
                            break;
                        case AifAttenuationAlgorithmSelection.DBFs:
                            // No direct-path gain is removed here, unlike the DBFs case in
                            // ComputeAifAttenForAllSegments.
                            computedAifAtten = ComputeTargetAttenFromDBFS(adcHeadroom, segment, referenceValue, 10, freqCorrectionGain);
                            break;
                        default:
                            break;
                    }

                    if (m_HashIndex.Length > 0)
                    {
                        m_HashIndex.Remove(0, m_HashIndex.Length);
                    }
                    m_HashIndex.Append(thisBand.ToString());
                    if (lowBandPreamp)
                    {
                        m_HashIndex.Append("PA1");
                    }
                    if (eAtten)
                    {
                        m_HashIndex.Append("EA1");
                    }

                    // Add in Calibrated value at this operating point.
                    computedAifAtten += Convert.ToDouble(m_SystemGainOffsetHT[m_HashIndex.ToString()]);

                    // Check computed Value and limit to AIF's attenuation range
                    if (computedAifAtten < minAttenVal)
                    {
                        computedAifAtten = minAttenVal;
                    }
                    else if (computedAifAtten > maxAttenVal)
                    {
                        computedAifAtten = maxAttenVal;
                    }

                    if (rfpreselConditionMet)
                    {
                        segment.AifAttenValue = computedAifAtten;
                    }
                    else
                    {
                        segment.AifAttenValue = computedAifAtten;
                    }
                }
                else
                {
                    segment.AifAttenValue = computedAifAtten;
                }
            }
        }

        /// <summary>
        /// This routine Get RfPreSel Calculated Aif Atten values for all RFPreSel bands
        /// </summary>
        public override Dictionary<RFPreselectorBand, double> GetRFPreselCalculatedAifAttenForAllSegments()
        {
            // Returns the live dictionary, cleared and refilled by each call to
            // ComputeAifAttenForAllSegments, not a copy.
            return m_rfpCalculatedAifAttenValueInDBPerPath;
        }


        public override double GetClippingHeadroomPerPathInDB(MixFreqBandRouteSelectEnum arg)
        {
            // The band enum value is the table index; bands beyond the table or a missing table
            // give 0 dB headroom.
            uint index = (uint)arg;
            double ret = 0.0;
            if (m_clippingHeadroomInDB != null && index < m_clippingHeadroomInDB.Count)
            {
                ret = m_clippingHeadroomInDB[(int)index];
            }
            return ret;
        }

        /// <summary>
        /// This routine returns the temperature at which the system gain of the specified path was measured.
        /// 
        /// System gain is defined as:
        /// 
        ///     Digitized IF Level (dBm) = LO input power (dBm) - Attenuator Value (dB) + SystemGain(dB)
        ///     
        /// So, when an RF signal is supplied to the RF input connector of the HDS2 and a sampled is capture, the amplitude 
        /// of the output peak in the captured sample is:
        ///     
        ///     MaximumAmplitude(dBm) = 10*log(maximumUnitsOfAmplitude^2/scalingFactor)
        ///     
        /// Thus the amplitude of the RF signal (rf_dbm) is:
        ///     
        ///     rf_dbm = LO_dbm - 10log(scaling_factor) - maximumAmplitude - electronicAtten + 10*log((unitsAmpl^2)/maxAmp^2)
        ///     
        /// Solving for electronicAtten value:
        /// 
        /// electronicAtten = LO_dbm - 10log(scaling_factor) - maximumAmplitude + 10*log((unitsAmpl^2)/maxAmp^2) - rf_dbm
        /// 
        /// </summary>
        public override double GetTemperatureOfSystemGain(FlatnessSignalRouteConfig flatnessSignalPathConfig,
                                           MixFreqBandRouteSelectEnum band, bool preamp, bool preselector, bool preselectorAbsent)
        {
            bool eAtten = flatnessSignalPathConfig.EAtten;
            bool lowBandSwitchOff = flatnessSignalPathConfig.LowBandSwitchOff;

            double temperatureValue = 0;

            // RFBand0 picks preamp first, then electronic attenuation, then nominal; preamp takes
            // priority when both are set.
            if (band == MixFreqBandRouteSelectEnum.RFBand0)
            {
                if (preamp)
                {
                    temperatureValue = m_tempLowBandPreampSystGainInC;
                }
                else if (eAtten)
                {
                    temperatureValue = m_tempLowBandEAttenSystGainInC;
                }
                else
                {
                    temperatureValue = m_tempLowBandNominalSystGainInC;
                }
            }
            else
            {
                if (preamp)
                {
                    // The bypass values apply only when the preselector is off but fitted; with no
                    // preselector fitted the normal preselected values are used.
                    if (!preselector && !preselectorAbsent)
                    {
                        temperatureValue = m_tempHighBandPreampPreselBypassSystGainInC;
                    }
                    else
                    {
                        temperatureValue = m_tempHighBandPreampSystGainInC;
                    }
                }
                else
                {
                    if (!preselector && !preselectorAbsent)
                    {
                        if (lowBandSwitchOff)
                        {
                            temperatureValue = m_tempHighBandLowNoisePreselBypassSystGainInC;
                        }
                        else
                        {
                            temperatureValue = m_tempHighBandPreselBypassSystGainInC;
                        }
                    }
                    else
                    {
                        if (lowBandSwitchOff)
                        {
                            temperatureValue = m_tempLowNoiseHighBandNominalGainInC;
                        }
                        else
                        {
                            temperatureValue = m_tempHighBandNominalSystGainInC;
                        }
                    }
                }
            }

            return temperatureValue;
        }

        public override double GetRFPreselTemperatureOfSystemGain(bool eAtten)
        {
            double temperatureValue = 0;
            if (eAtten)
            {
                temperatureValue = m_rfpTempLowBandEAttenSystGainInC;
            }
            else
                temperatureValue = m_rfpTempLowBandNominalSystGainInC;

            return temperatureValue;
        }

        // used to access direct measured value of SystemGain temp slopes by the nomenclature being used in
        // code
        public override double GetSystemGainTemperatureSlope(string hashIndex)
        {
            double temperatureSlopeVal = 0;

            if (m_SystemGainTempSlopeHT != null && hashIndex != null)
            {
                temperatureSlopeVal = Convert.ToDouble(m_SystemGainTempSlopeHT[hashIndex]);
            }

            return temperatureSlopeVal;
        }

        public override double GetSystemGainTemperatureMixingModeSlope(int hashIndex)
        {
            double temperatureSlopeVal = 0;

            if (m_SystemGainTempSlopeMixingModeHT != null)
            {
                // An int key only finds entries stored under int keys; a missing key gives 0.
                temperatureSlopeVal = Convert.ToDouble(m_SystemGainTempSlopeMixingModeHT[hashIndex]);
            }

            return temperatureSlopeVal;
        }

        public override double GetSystemGainTemperatureSlopePAA(string hashIndex)
        {
            double temperatureSlopeVal = 0;

            if (m_SystemGainTempSlopePAAHT != null && hashIndex != null)
            {
                temperatureSlopeVal = Convert.ToDouble(m_SystemGainTempSlopePAAHT[hashIndex]);
            }

            return temperatureSlopeVal;
        }

        public override double GetRFPreselSystemGainTemperatureSlope(string hashIndex, RFPreselectorBand RFPreselBand)
        {
            double temperatureSlopeVal = 0;

            //new for rfpreselBand specific gaintempslope
            if (m_dRFPreselSystemGainTempSlopeHT.ContainsKey((int)RFPreselBand.EnumeratedValue))
            {

                // The band's inner table must contain hashIndex or be able to look it up;
                // hashIndex is not checked for null on this path.
                temperatureSlopeVal =
                    Convert.ToDouble(m_dRFPreselSystemGainTempSlopeHT[(int)RFPreselBand.EnumeratedValue][hashIndex]);
            }
            else
            {
                //old rev0 way
                if (m_RFPreselSystemGainTempSlopeHT != null && hashIndex != null)
                {
                    temperatureSlopeVal = Convert.ToDouble(m_RFPreselSystemGainTempSlopeHT[hashIndex]);
                }
            }

            return temperatureSlopeVal;
        }

        public override double GetRFPreselBypassRf2SystemGainTemperatureSlope(string hashIndex)
        {
            double temperatureSlopeVal = 0;
            if (m_RFPreselBypassRf2SystemGainTempSlopeHT != null && hashIndex != null)
            {
                temperatureSlopeVal = Convert.ToDouble(m_RFPreselBypassRf2SystemGainTempSlopeHT[hashIndex]);
            }
            return temperatureSlopeVal;
        }

        /// <summary>
        /// This function gets the AIF Stepgain state
        /// </summary>
        public override int GetAifStepGainState()
        {
            AifSignalRouteEnums.StepGainSelectEnum stepgain = m_AifSignalRoute.StepGain;
            int stepgainstate;

            if (stepgain == AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled)
                stepgainstate = 1;
            else
                stepgainstate = 0;

            return stepgainstate;
        }



        public override double GetDitherLevelFractionInDB(ADCDitherMode dither)
        {
            double ret = 0.0;
            if (m_AdcDither != null)
            {
                ret = m_AdcDither.PreviewDitherLevelFractionInDB(dither);
            }
            return ret;
        }


        /// <summary>
        /// This routine returns the System Gain of the RFPRESELECTOR with the specified parameters.
        /// 
        /// System gain is defined as:
        /// 
        ///     Digitized IF Level (dBm) = LO input power (dBm) - Attenuator Value (dB) + SystemGain(dB)
        ///     
        /// So, when an RF signal is supplied to the RF input connector of the HDS2 and a sampled is capture, the amplitude 
        /// of the output peak in the captured sample is:
        ///     
        ///     MaximumAmplitude(dBm) = 10*log(maximumUnitsOfAmplitude^2/scalingFactor)
        ///     
        /// Thus the amplitude of the RF signal (rf_dbm) is:
        ///     
        ///     rf_dbm = LO_dbm - 10log(scaling_factor) - maximumAmplitude - electronicAtten + 10*log((unitsAmpl^2)/maxAmp^2)
        ///     
        /// Solving for electronicAtten value:
        /// 
        /// electronicAtten = LO_dbm - 10log(scaling_factor) - maximumAmplitude + 10*log((unitsAmpl^2)/maxAmp^2) - rf_dbm
        /// 
        /// </summary>
        public override double GetRFPreselSystemGainInDBPerPath(bool rfpreselPreamp, bool eAtten, bool lowNoisePreamp, RFPreselectorBand rfpreselBand, IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig = AIFSignalRouteConfig.DualIFConfiguration.Single, MixFreqBandRouteSelectEnum freqBand = MixFreqBandRouteSelectEnum.RFBand0)
        {
            double systemGainVal = 0.0;
            double rfpreselfilterdeltaVal = 0.0;
            double rfpreseldirectfilterdeltaVal = 0.0;
            double directMixModeSysGain;
            // Sets m_CurrentDBFS for later DBFS attenuation calculations, so this must run before
            // ComputeTargetAttenFromDBFS.
            m_CurrentDBFS = LowBandNominalDBFS(ifType, dualConfig);

            // The revision is chosen by a substring match on the preselector revision name.
            if (this.m_RFPreselector.RFPreselRevName.Contains("Rev0"))
            {
                directMixModeSysGain = RFPreselLowBandNominalSystemGainInDB(ifType);

            }

            else //new ProMixMode
            {

                // Mixing mode nominal sweep path, in addition to direct and preamp
                if (freqBand == MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    if (rfpreselPreamp)
                    {
                        directMixModeSysGain = LowBandPreampSystemGainInDB(ifType: ifType, dualConfig: dualConfig);
                    }
                    else
                    {
                        directMixModeSysGain = LowBandNominalSystemGainInDB(ifType: ifType, dualConfig: dualConfig);
                    }
                }
                // other routes
                else
                {
                    directMixModeSysGain = LowBandNominalSystemGainInDB(ifType: ifType, dualConfig: dualConfig);
                }
            }


            // Preamp wins over electronic attenuation when both flags are set.
            if (rfpreselPreamp)
            {
                // TryGetValue sets the delta to 0 when the band has no entry, so missing
                // calibration adds no filter delta.
                m_RFPFilterDeltaP1.TryGetValue(rfpreselBand, out rfpreselfilterdeltaVal);


                //directpath case value is in RFPDirectFilterDeltaP1 field
                if (ifType == IFTypes.HighestIF)
                {
                    m_RFPDirectFilterDeltaP1.TryGetValue(rfpreselBand, out rfpreseldirectfilterdeltaVal);
                    rfpreselfilterdeltaVal = rfpreseldirectfilterdeltaVal;
                }
                systemGainVal = directMixModeSysGain + rfpreselfilterdeltaVal; // value represents lowband prepresel gain
            }
            else if (eAtten)
            {

                m_RFPFilterDeltaEAttenP0.TryGetValue(rfpreselBand, out rfpreselfilterdeltaVal);
                // The electronic attenuation path uses its own base gain, not
                // directMixModeSysGain.
                systemGainVal = RFPreselLowBandElecAttenSystemGainInDB + rfpreselfilterdeltaVal;
            }
            else
            {

                m_RFPFilterDeltaP0.TryGetValue(rfpreselBand, out rfpreselfilterdeltaVal);
                //directpath case gain value is in RFPDirectFilterDeltaP0 field
                if (ifType == IFTypes.HighestIF)
                {
                    m_RFPDirectFilterDeltaP0.TryGetValue(rfpreselBand, out rfpreseldirectfilterdeltaVal);
                    rfpreselfilterdeltaVal = rfpreseldirectfilterdeltaVal;
                }
                systemGainVal = directMixModeSysGain + rfpreselfilterdeltaVal;
            }

            return systemGainVal;
        }

        /// <summary>
        /// This routine Limits the Electrical Attenuator Value
        /// </summary>
        public override int LimitEAtten(int eAtten)
        {
            // Without an attenuator the value is returned unchanged; limits are truncated to int.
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
            }

            return eAtten;
        }

        /// <summary>
        /// This routine Limits the Mechanical Attenuator Value
        /// </summary>
        public override int LimitMAtten(int mAtten)
        {
            if (m_MechAttenuator != null)
            {
                if (mAtten < m_MechAttenuator.MinValueInDB)
                {
                    mAtten = (int)m_MechAttenuator.MinValueInDB;
                }
                else if (mAtten > m_MechAttenuator.MaxValueInDB)
                {
                    mAtten = (int)m_MechAttenuator.MaxValueInDB;
                }
            }

            return mAtten;
        }

        /// <summary>
        /// This routine reset Aif Attenuation Value to reference state
        /// </summary>
        public override void SetAIFReferenceState()
        {
            if (m_AuxWBAifSignalRoute != null)
            {
                m_AuxWBAifSignalRoute.AifVarAttenInDB = ReferenceAuxWBAifAttenValueInDB;
            }

            if (WBAifSignalRoute != null)
            {
                WBAifSignalRoute.AifVarAttenInDB = ReferenceWBAifAttenValueInDB;
            }

            if (m_AifVarAttenuator != null)
            {
                m_AifVarAttenuator.CurrentValueInDB = ReferenceAifAttenValueInDB;
            }
        }

        public override double GetMeasuredDirectIfAttenValueInDB(double attenValue)
        {
            double directIfMeasuredAttenValueInDB = 0;

            if (m_AifScarletDirectPathAttenMeasuredAttenuationCalFile != null)
            {
                // Converts dB to a step index offset by 1, e.g. 0.5 dB steps and 3 dB gives index
                // 7; the value must stay within the table.
                double scarletStepSizeFactor = 1 / m_ScarletDirectVarAtten.StepValueInDB;
                int attenIndexVal = (int)(attenValue * scarletStepSizeFactor) + 1;

                directIfMeasuredAttenValueInDB = m_AifScarletDirectPathAttenMeasuredAttenuationCalFile[attenIndexVal];

            }

            return directIfMeasuredAttenValueInDB;
        }

        public override double GetMeasuredAuxWBAifAttenValueInDB(double attenValue)
        {
            return 0;
        }

        public override double GetMeasuredWBAifAttenValueInDB(int attenValue, AIFSignalRouteConfig.DualIFConfiguration dualIFSetting)
        {
            return 0;
        }

        public override double GetMeasuredDif40AifAttenValueInDB(double attenValue)
        {
            double dif40MeasuredAttenValueInDB = 0;

            // added this vairable to cover Dif40 high if which has different step size than rest of the IF paths
            if (m_measuredDif40AifAttenValueInDB != null)
            {
                // Only exact keys match, so values between measured steps return 0.
                if (m_measuredDif40AifAttenValueInDB.ContainsKey(attenValue))
                {
                    dif40MeasuredAttenValueInDB = m_measuredDif40AifAttenValueInDB[attenValue];
                }
            }

            return dif40MeasuredAttenValueInDB;
        }

        public override double GetCurrentAifRefPathGainDelta()
        {
            // PathGains sheet, AIF sections, are the measured attenuation value of the 
            // vernier.

            // PathGains sheet doesn't seem to have any of the SCAT or NSCAT IF paths.
            if ((m_IFType == IFTypes.SweptLNB) || (m_IFType == IFTypes.LowNoiseNarrow)
                || (m_IFType == IFTypes.StandardNarrow))
            {
                // Only these IF types apply the difference between the current path gain delta and
                // the one captured with the system gain.
                return (m_CurrentAifPathGainDelta - m_CurrentSysGainAifPathGainDelta);
            }

            else if ((m_IFType == IFTypes.UnConfigured) || (m_IFType == IFTypes.AuxWB) || (m_IFType == IFTypes.WB) || (m_IFType == IFTypes.WideNarrow))
            {
                // WB Path has 2 kinds of IF gain error.
                //      .) WB / Comb gain error at the 80 MHz WB VCM IF
                //      .) Different gain between WB path IF and WBNB path IF.
                //      .) SystemGain-PathGains, from SystemGains sheet, only contains the Comb error.
                PhysicsTrace.Trace(TraceEventType.Critical, "WB IF gain error has not been worked out yet.  Please revisit the SAGainCompensator.");
                return 0.0;
            }
            else
            {
                // Some IF Paths don't need the extra gain delta.  This should actually return 0.0.
                return 0.0;
            }
        }

        /// <summary>
        /// This routine Gets tcOffsetBxNorm Value for specified LO Path
        /// </summary>
        public override double GetTcOffsetBxNorm(MixFreqBandRouteSelectEnum band)
        {
            //just direct access
            return m_tcOffsetBxNorm[band];
        }

        /// <summary>
        /// This routine Gets Preamp Gain
        /// </summary>
        protected virtual double GetPreampGain()
        {
            return 0;
        }

        protected void AifPathGainsRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            int index = e.Index;

            // update whenever PathGains delta changes
            if (index == m_AifPathGainDeltaRefIndex)
            {
                m_CurrentAifPathGainDelta = Convert.ToDouble(e.Value);
            }
        }

        protected void LowBandNominalPathSystemGainRowChanged(object sender, PelraRel.SAPhysics.AlignData.CalFiles.CalFileChangedEventArgs e)
        {
            const int STANDARD1120SYSTGAIN_ROW_INDEX = 1;
            const int STANDARD321SYSTGAIN_ROW_INDEX = 2;
            const int WIDE80SYSTGAIN_ROW_INDEX = 3;
            const int WIDE80_PLUS500MHZ_SYSTGAIN_ROW_INDEX = 4;
            const int PRECISION80SYSTGAIN_ROW_INDEX = 5;
            const int NB50SYSTGAIN_ROW_INDEX = 6;

            const int AUXWB_SG_ROW_INDEX = 1003;
            const int WB80_PLUS500MHZ_SG_ROW_INDEX = 1004;
            const int AUXWB_PLUS500MHZ_SG_ROW_INDEX = 1006;

            int index = e.Index;
            double val = e.Value;

            // Row 0 holds the temperature, not a gain.
            if (index == 0) // Skip the Temperature    
                return;

            switch (index)
            {
                case STANDARD1120SYSTGAIN_ROW_INDEX:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.SweptLNB)] = val;
                    // Captures the path gain delta current when this gain row arrived, so it
                    // depends on the PathGains row having been loaded first.
                    m_LowBandNominalSysGainAifPathGainDelta = m_CurrentAifPathGainDelta;
                    break;

                case STANDARD321SYSTGAIN_ROW_INDEX:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.WideNarrow)] = val;
                    break;

                case WIDE80SYSTGAIN_ROW_INDEX:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.WB)] = val;
                    break;

                case WIDE80_PLUS500MHZ_SYSTGAIN_ROW_INDEX:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.WB, dualIFConfig: true)] = val;
                    break;

                case PRECISION80SYSTGAIN_ROW_INDEX:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.AuxWB)] = val;
                    break;

                case NB50SYSTGAIN_ROW_INDEX:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.HighestIF)] = val;
                    break;

                case AUXWB_SG_ROW_INDEX:
                    // Rows above 1000 fill the DBFS gain entries, alongside the ordinary system
                    // gain rows.
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.WB, SystemGainDictionaryKey.GainType.DBFS)] = val;
                    break;

                case WB80_PLUS500MHZ_SG_ROW_INDEX:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.WB, dualIFConfig: true, gainType: SystemGainDictionaryKey.GainType.DBFS)] = val;
                    break;

                case AUXWB_PLUS500MHZ_SG_ROW_INDEX:
                    m_SystemGains[new SystemGainDictionaryKey(SystemGainDictionaryKey.RFPath.LowbandNominal, IFTypes.HighestIF, gainType: SystemGainDictionaryKey.GainType.DBFS)] = val;
                    break;

                default:
                    break;
            }
        }
    }
}
