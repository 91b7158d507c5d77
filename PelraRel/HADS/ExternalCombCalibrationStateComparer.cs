/*
 * Computes a status for one comb-calibration state by OR-ing a mismatch flag into m_Status for
 * each failed check, so several failures are reported together. A state that fails no check keeps
 * the enum's default value. The first constructor checks the state against the measurement config
 * and hardware capabilities. The second checks it against one path element's attenuator settings
 * and image-shift frequency. The manager builds one comparer per check and reads only Status.
 */
using PelraRel.Physics;
using PelraRel.SAPhysics.AlignData.CalFiles;
using PelraRel.SAPhysics.CombCalibration;

namespace HADS
{
    public class ExternalCombCalibrationStateComparer
    {
        private ExternalCombCalibratorCorrectionSetRow m_Set;
        private ExternalCombCalibratorCorrectionStateRow m_State;
        private ExternalCombCalibrationCompensatorConfig m_Config;
        private ExternalCombCalibrationCorrectionStatus m_Status;

        public ExternalCombCalibrationCorrectionStatus Status
        {
            get { return m_Status; }
        }

        public ExternalCombCalibrationStateComparer(ExternalCombCalibratorCorrectionSetRow set, ExternalCombCalibratorCorrectionStateRow state,
            ExternalCombCalibrationCompensatorConfig config, HWCapabilitiesContainer hwCapabilitiesContainer)
        {
            m_Set = set;
            m_State = state;
            m_Config = config;

            // Port is a property of the whole set; every other check reads the state.
            if (set.Port != config.Port)
            {
                m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidPortSelection;
            }

            // The center frequency must lie within the state's frequency range, and also on its
            // step grid when the state has MatchState set.
            if (!VerifyRange(m_State.Frequencies, m_Config.CenterFrequency))
            {
                m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidFrequencyPoint;
            }

            // The state lists every IF type it supports, and the config's single value must be one
            // of them. The same pattern is used for LO mode, preamp mode and image-shift type.
            if (!VerifyArray(m_State.IFType, config.IFType))
            {
                m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidIFType;
            }

            if (!VerifyArray(m_State.LoMode, config.LOMode))
            {
                m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidLOMode;
            }
            
            if (!VerifyArray(m_State.PreAmpMode, config.PreAmp.Mode))
            {
                m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidPreAmpMode;
            }

            // Hardware-dependent checks run only when the container reports the feature. Coupling
            // is compared only with ACInputCoupling, and the bypass below only with
            // LowBandSwitchBypassPresent.
            if (hwCapabilitiesContainer.ACInputCoupling)
            {
                if (m_State.DCCoupled != config.DCCouplingEnabled)
                {
                    m_Status |= ExternalCombCalibrationCorrectionStatus.MissmatchDCCoupling;
                }
            }

            if (hwCapabilitiesContainer.LowBandSwitchBypassPresent)
            {
                if (m_State.LowBandSwitchBypass != config.LowBandSwitchBypassEnabled)
                {
                    m_Status |= ExternalCombCalibrationCorrectionStatus.MissmatchLowBandSwitchBypass;
                }
            }

            if (!VerifyArray(m_State.ImageShiftType, config.ImageShiftType))
            {
                m_Status |= ExternalCombCalibrationCorrectionStatus.MismatchImageShiftType;
            }
        }

        /// <summary>
        /// The set is used here only to decide whether the second-input attenuator is checked.
        /// </summary>
        public ExternalCombCalibrationStateComparer(ExternalCombCalibratorCorrectionSetRow set, ExternalCombCalibratorCorrectionStateRow state,
            ExternalCombCalibrationCompensatorConfig config, ExternalCombCalibratorCorrectionPathElementRow path)
        {
            m_State = state;
            m_Config = config;

            if (!VerifyAttenuatorRange(state.MechanicalAttenuatorRange, path.MechanicalAttenuation, path.MechanicalAttenuatorBypass))
            {
                m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidMechAttenRange;
            }

            if (!VerifyAttenuatorRange(state.ElectricalAttenuatorRange, path.ElectricalAttenuation, path.ElectricalAttenuatorBypass))
            {
                m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidElecAttenRange;
            }

            if (set.Port == SignalInput.SecondInput)
            {
                // Bypass is passed as false, so this check always uses the numeric range test.
                if (!VerifyAttenuatorRange(state.SecondInputAttenuatorRange, path.SecondInputAttenuation, false))
                {
                    m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidSecondInputAttenRange;
                }
            }

            // IF attenuation is checked only for MatchState states. VerifyRange then also requires
            // the value to be on the step grid.
            if (state.MatchState)
            {
                if (!VerifyRange(state.IFAttenuatorRange, path.IFAttenuation))
                {
                    m_Status |= ExternalCombCalibrationCorrectionStatus.InvalidIFAttenRange;
                }
            }

            // The image-shift frequency is compared for exact equality, and only when the
            // configured type is IFFrequency.
            if (config.ImageShiftType == ImageShiftFrequency.IFFrequency)
            {
                if (config.ImageShiftFrequency != state.ImageShiftFrequency)
                {
                    m_Status |= ExternalCombCalibrationCorrectionStatus.MismatchImageShiftFrequency;
                }
            }
        }

        /// <summary>
        /// A linear search using Equals. An empty array returns false, so a state with no entries
        /// fails that check.
        /// </summary>
        private bool VerifyArray<T>(T[] arrayList, T item) where T : struct
        {
            foreach (T t in arrayList)
            {
                if (t.Equals(item))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts when both the range and the path are bypassed; otherwise the value
        /// must lie on the step grid. Example: start 0, step 2, end 10 accepts 6 and rejects 5.
        /// </summary>
        private bool VerifyAttenuatorRange(AttenuatorRange range, double attenValue, bool bypass)
        {
            // Bypass counts only when both the stored range type and the path agree. A bypassed
            // path against a non-bypass range falls through to the numeric test.
            if (range.AttenRangeType == AttenRangeType.Bypass && bypass)
            {
                return true;
            }

            if(attenValue >= range.StartVal && attenValue <= range.EndVal)
            {
                double temp = attenValue - range.StartVal;

                // Requires an exact zero remainder, so the offset from StartVal must be a whole
                // multiple of StepSize.
                if (temp%range.StepSize == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Without MatchState only the bounds are tested; with MatchState the value must also sit
        /// on the step grid. Example: start 1, end 5, step 2 accepts 4 in the first case and
        /// rejects it in the second.
        /// </summary>
        private bool VerifyRange(Range range, double val)
        {
            if (!m_State.MatchState)
            {
                if (val >= range.StartVal && val <= range.EndVal)
                {
                    return true;
                }
            }
            else
            {
                if (val >= range.StartVal && val <= range.EndVal)
                {
                    double temp = val - range.StartVal;

                    if (temp%range.StepSize == 0)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
