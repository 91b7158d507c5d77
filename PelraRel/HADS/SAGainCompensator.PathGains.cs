/*
 * Computes signal-path gain in dB as a running sum, subtracting attenuations and adding amplifier
 * gains. Front-end sums start from the external attenuation, the second preselector input offset
 * and the calibrated mechanical and electronic attenuator values, then add preamp gains chosen by
 * the mixing band and preamp route. IF sums depend on the IF type and on CompensationState, and
 * the total-path methods add an IF sum to a front-end sum. Measured attenuator values come from
 * tables indexed by setting divided by the attenuator step. The per-path system gain comes from
 * band- and preamp-specific tables and also sets m_CurrentDBFS. The parameterized overloads still
 * read the shared route fields, but take band, electronic attenuation and preamp route from their
 * arguments.
 */
#region

using PelraRel.Physics;

#endregion

namespace HADS
{
    public partial class SAGainCompensator : GainCompensator
    {
        #region  Public Functions

        /// <summary>
        /// Returns the front-end gain for the route held in m_FESignalRoute, or 0 when that route
        /// is null. Every term goes into one dB total, so the order of statements does not change
        /// the result; only which branches fire matters. Outside the ECal route, the mechanical
        /// attenuator, auto gain, RFIO gain and second-input attenuation are applied, followed by
        /// the band-specific preamp and electronic attenuator terms.
        /// </summary>
        public override double GetFEGainInDB()
        {
            double gain = 0;
            var freqBand = MixFreqBandRouteSelectEnum.RFBand0;
            if (m_FESignalRoute != null)
            {
                gain -= ExternalAttenInDB; // To incorporate Gain control for Harmonics

                // Selecting the preselector's second RF input takes off a fixed offset, and this
                // happens whether or not the ECal route is active.
                if ((m_RFPreselector != null) && (m_RFPreselector.RfSignalInput2Selected))
                {
                    gain -= m_rfpresel2ndInputOffsetInDB; // incorporate 2nd port losses for CalType3
                }

                // In the ECal route the mechanical, auto-gain, RFIO and second-input terms are all
                // skipped. Only external attenuation, the second-input offset and the non-RFBand0
                // preamp terms can still contribute.
                if (m_FESignalRoute.ECalRoute != FESignalRoute.ECalRouteSelectEnum.ECal)
                {
                    // The mechanical attenuator is left out only when the user's second input
                    // feeds a band for which SweepSegmentInfo.IsHyraxBand is true. Every other
                    // input and band combination takes the measured mechanical value.
                    if (!((m_FESignalRoute.InputRoute == FESignalRoute.InputRouteSelectEnum.UserInput2) &&
                          (SweepSegmentInfo.IsHyraxBand(m_FESignalRoute.MixFreqBandRoute))))
                    {
                        // The setting is cast to int before lookup, so a fractional setting such
                        // as 10.5 dB is truncated to 10 before the table index is computed.
                        gain -= GetMeasuredMechAttenValueInDB((int) m_FESignalRoute.MechAttenValueInDB);
                        if (m_FESignalRoute.CouplingRoute == FESignalRoute.CouplingRouteSelectEnum.AC)
                        {
                            // AC coupling adds the difference between the reference attenuation
                            // and the measured AC-path attenuation. With a reference of 10 and an
                            // AC value of 10.4, the total drops by 0.4.
                            gain += ReferenceMechAttenValueInDB - MeasuredMechAttenACPathValueInDB;
                        }
                    }
                    // GetMeasuredAutoGainValueInDB in this class returns 0 for every input, so
                    // this term adds nothing unless a derived class overrides it.
                    gain += GetMeasuredAutoGainValueInDB(m_FESignalRoute.AutoFEGainValueInDB);
                    if (m_RFIOControl != null)
                    {
                        gain += m_RFIOControl.NominalRfioGainIndB;
                    }
                    // The second-input mechanical attenuation is taken off when the user's second
                    // input is routed, or when the Cal route is fed from the second signal input.
                    // The Hyrax exclusion above does not cover this term.
                    if ((m_FESignalRoute.InputRoute == FESignalRoute.InputRouteSelectEnum.UserInput2) ||
                        ((m_FESignalRoute.InputRoute == FESignalRoute.InputRouteSelectEnum.Cal) &&
                         (m_FESignalRoute.SignalInput == SignalInput.SecondInput)))
                    {
                        gain -= m_FESignalRoute.SecondInputMechAttenValueInDB;
                    }
                }
                freqBand = m_FESignalRoute.MixFreqBandRoute;
                // RFBand0 adds electronic attenuation and preamp gains only outside ECal and with
                // auto FE gain off. DirectConversionBand and all other bands add their preamp
                // gains regardless of ECal.
                if (freqBand == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    if (m_FESignalRoute.ECalRoute != FESignalRoute.ECalRouteSelectEnum.ECal)
                    {
                        if (!m_FESignalRoute.AutoFEGainEnabled)
                        {
                            if (m_FESignalRoute.ElecAttenRoute ==
                                FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
                            {
                                // The net effect of the next two statements is minus the measured
                                // table value, because the nominal value cancels. For example,
                                // nominal 10 and a table value of 10.3 give -10 + (10 - 10.3) =
                                // -10.3.
                                gain -= m_FESignalRoute.ElecAttenValueInDB;
                                //Here +(-X)=-X Required eleAtten Value
                                //and -(-Y)= eleAtten measured Value
                                gain += (m_FESignalRoute.ElecAttenValueInDB -
                                         GetMeasuredElecAttenValueInDB((int)m_FESignalRoute.ElecAttenValueInDB));
                            }
                            // With LowNoiseAndFrontEndPreamp, both this RF preamp term and the
                            // GetPreampGain term below are added. CurrentValueInDB is used here,
                            // whereas the parameterized overload uses MaxValueInDB.
                            if ((m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp) ||
                                (m_FESignalRoute.PreampRoute ==
                                 FESignalRoute.PreampRouteSelectEnum.RFPreampOnly) ||
                                (m_FESignalRoute.PreampRoute ==
                                 FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp))
                            {
                                if (m_RFPreampGain != null)
                                {
                                    gain += m_RFPreampGain.CurrentValueInDB;
                                }
                            }
                            if ((m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp) ||
                                (m_FESignalRoute.PreampRoute ==
                                 FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp))
                            {
                                gain += GetPreampGain();
                            }
                        }
                    }
                }
                else if (freqBand == MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    // In this band RFPreampOnly adds the RF preamp's current value, so
                    // m_RFPreampGain must be non-null whenever this band and route are active.
                    if (m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.RFPreampOnly)
                    {
                        gain += m_RFPreampGain.CurrentValueInDB;
                    }
                    else if ((m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp) ||
                             (m_FESignalRoute.PreampRoute ==
                              FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp))
                    {
                        gain += GetPreampGain();
                    }
                }
                else
                {
                    // Every other band adds only GetPreampGain, and only for Preamp,
                    // LowNoisePreamp or LowNoiseAndFrontEndPreamp; RFPreampOnly and PreampBypass
                    // add nothing.
                    if ((m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp) ||
                        (m_FESignalRoute.PreampRoute ==
                         FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp) ||
                        (m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp))
                    {
                        gain += GetPreampGain();
                    }
                }
            }
            return gain;
        }

        /// <summary>
        /// Computes front-end gain for a given setting. Band, electronic attenuation, preamp route
        /// and auto gain come from the arguments, while ECal, mechanical setting, coupling and
        /// AutoFEGainEnabled are still read from m_FESignalRoute. Preamps contribute their
        /// MaxValueInDB, and neither the Hyrax second-input exclusion nor the second-input
        /// mechanical term appears here. Returns 0 when m_FESignalRoute is null.
        /// </summary>
        public double GetFEGainInDB(bool elecAtten, int elecAttenValue, FESignalRoute.PreampRouteSelectEnum preampRoute,
                                     MixFreqBandRouteSelectEnum mixingBand, double autoFEGain)
        {
            double gain = 0;

            if (m_FESignalRoute != null)
            {
                gain -= ExternalAttenInDB; // To incorporate Gain control for Harmonics

                if ((m_RFPreselector != null) && (m_RFPreselector.RfSignalInput2Selected))
                {
                    gain -= m_rfpresel2ndInputOffsetInDB; // incorporate 2nd port losses for CalType3
                }

                if (m_FESignalRoute.ECalRoute != FESignalRoute.ECalRouteSelectEnum.ECal)
                {
                    gain -= GetMeasuredMechAttenValueInDB((int) m_FESignalRoute.MechAttenValueInDB);
                    // autoFEGain comes from the argument, but since GetMeasuredAutoGainValueInDB
                    // returns 0 in this class, the term adds nothing.
                    gain += GetMeasuredAutoGainValueInDB(autoFEGain);
                    if(m_RFIOControl!=null)
                        gain += m_RFIOControl.NominalRfioGainIndB;
                    if (m_FESignalRoute.CouplingRoute == FESignalRoute.CouplingRouteSelectEnum.AC)
                    {
                        gain += ReferenceMechAttenValueInDB - MeasuredMechAttenACPathValueInDB;
                    }
                }
                if (mixingBand == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    if (m_FESignalRoute.ECalRoute != FESignalRoute.ECalRouteSelectEnum.ECal)
                    {
                        if (!m_FESignalRoute.AutoFEGainEnabled)
                        {
                            // elecAttenValue serves both as the nominal dB and as the lookup
                            // setting. For example, 6 with a 2 dB step reads entry 3, and the
                            // total falls by that entry.
                            if (elecAtten)
                            {
                                gain -= elecAttenValue;
                                //Here +(-X)=-X Required eleAtten Value
                                //and -(-Y)= eleAtten measured Value
                                gain += (elecAttenValue - GetMeasuredElecAttenValueInDB(elecAttenValue));
                            }
                            // In RFBand0 only Preamp and RFPreampOnly add gain; the low-noise
                            // routes add nothing in this overload.
                            if ((preampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp) ||
                                (preampRoute == FESignalRoute.PreampRouteSelectEnum.RFPreampOnly))
                            {
                                if (m_RFPreampGain != null)
                                {
                                    gain += m_RFPreampGain.MaxValueInDB;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside RFBand0, including DirectConversionBand, only the Preamp route adds
                    // gain, using the microwave preamp's maximum.
                    if (preampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp)
                    {
                        if (m_UWPreampGain != null)
                        {
                            gain += m_UWPreampGain.MaxValueInDB;
                        }
                    }
                }
            }
            return gain;
        }

        /// <summary>
        /// Computes front-end gain on the RF preselector path. It is built like the parameterless
        /// GetFEGainInDB but uses the RF preselector's own measured mechanical, AC-path and
        /// electronic tables. Auto gain and RFIO gain are not added, and in RFBand0 the electronic
        /// attenuator applies whatever AutoFEGainEnabled says. Preamp gain comes from the segment's
        /// first RF preselector segment rather than from m_RFPreampGain.
        /// </summary>
        public double GetRFPreselFEGainInDB(SweepSegmentInfo segment)
        {
            double gain = 0;
            var freqBand = MixFreqBandRouteSelectEnum.RFBand0;
            if (m_FESignalRoute != null)
            {
                gain -= ExternalAttenInDB; // To incorporate Gain control for Harmonics

                //incorporate 2nd port losses for CalType3
                if (((m_RFPreselector != null)) && (m_RFPreselector.RfSignalInput2Selected))
                {
                    gain -= m_rfpresel2ndInputOffsetInDB;
                }

                // ECal skips the preselector-path mechanical attenuator and its AC correction, but
                // not the second-input offset above.
                if (m_FESignalRoute.ECalRoute != FESignalRoute.ECalRouteSelectEnum.ECal)
                {
                    gain -= GetRFPreselMeasuredMechAttenValueInDB((int) m_FESignalRoute.MechAttenValueInDB);
                    if (m_FESignalRoute.CouplingRoute == FESignalRoute.CouplingRouteSelectEnum.AC)
                    {
                        // The AC correction compares the same reference against the RF preselector
                        // path's measured AC value.
                        gain += ReferenceMechAttenValueInDB - RFPreselMeasuredMechAttenACPathValueInDB;
                    }
                }
                freqBand = m_FESignalRoute.MixFreqBandRoute;
                if (freqBand == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    if (m_FESignalRoute.ECalRoute != FESignalRoute.ECalRouteSelectEnum.ECal)
                    {
                        if (m_FESignalRoute.ElecAttenRoute == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
                        {
                            gain -= m_FESignalRoute.ElecAttenValueInDB;
                            // As in GetFEGainInDB, the nominal terms cancel, and the total falls
                            // by the RF preselector electronic table entry for this setting.
                            gain += (m_FESignalRoute.ElecAttenValueInDB -
                                     GetRFPreselMeasuredElecAttenValueInDB((int) m_FESignalRoute.ElecAttenValueInDB));
                        }
                        if (m_RFPreselector != null)
                        {
                            // Only entry 0 of RFPreselectorSegments is read, and it must be an
                            // RFPreselectorSegment or the cast throws; an empty list adds no
                            // preselector preamp gain. Both this term and the low-noise term
                            // require m_RFPreselector to be non-null.
                            if (segment.RFPreselectorSegments.Count > 0)
                            {
                                var sweepsegRFP = (RFPreselectorSegment) segment.RFPreselectorSegments[0];
                                gain += sweepsegRFP.RFPreselPreampGain;
                            }
                            if ((m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp) ||
                                (m_FESignalRoute.PreampRoute ==
                                 FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp))
                            {
                                gain += GetPreampGain();
                            }
                        }
                    }
                }
                else if (freqBand == MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    
                    // In DirectConversionBand only the low-noise preamp gain is added, and only
                    // when an RF preselector exists. Other bands get no preamp term at all.
                    if ((m_RFPreselector != null))
                        if ((m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp) ||
                            (m_FESignalRoute.PreampRoute ==
                             FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp))
                        {
                            gain += GetPreampGain();
                        }
                }

                
            }
            return gain;
        }

        /// <summary>
        /// Computes RF preselector front-end gain for a given setting. Band and electronic
        /// attenuation come from the arguments, while ECal, mechanical setting, coupling and the
        /// low-noise preamp check still read m_FESignalRoute. Outside RFBand0 only the external,
        /// second-input and mechanical terms remain. currentSegment must be non-null when the band
        /// is RFBand0 and ECal is not routed.
        /// </summary>
        public double GetRFPreselFEGainInDB(bool eAtten, int eAttenValue,
                                            FESignalRoute.PreampRouteSelectEnum preampRoute,
                                            MixFreqBandRouteSelectEnum mixingBand, SweepSegmentInfo currentSegment)
        {
            double gain = 0;

            if (m_FESignalRoute != null)
            {
                gain -= ExternalAttenInDB; // To incorporate Gain control for Harmonics

                if ((m_RFPreselector != null) && (m_RFPreselector.RfSignalInput2Selected))
                {
                    gain -= m_rfpresel2ndInputOffsetInDB; // incorporate 2nd port losses for CalType3
                }

                if (m_FESignalRoute.ECalRoute != FESignalRoute.ECalRouteSelectEnum.ECal)
                {
                    gain -= GetRFPreselMeasuredMechAttenValueInDB((int) m_FESignalRoute.MechAttenValueInDB);
                    if (m_FESignalRoute.CouplingRoute == FESignalRoute.CouplingRouteSelectEnum.AC)
                    {
                        gain += ReferenceMechAttenValueInDB - RFPreselMeasuredMechAttenACPathValueInDB;
                    }
                }
                if (mixingBand == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    if (m_FESignalRoute.ECalRoute != FESignalRoute.ECalRouteSelectEnum.ECal)
                    {
                        if (eAtten)
                        {
                            gain -= eAttenValue;
                            //Here +(-X)=-X Required eleAtten Value
                            //and -(-Y)= eleAtten measured Value
                            gain += (eAttenValue - GetRFPreselMeasuredElecAttenValueInDB(eAttenValue));
                        }
                        // Unlike the segment-only overload, the segment's preamp gain is added
                        // here whether or not m_RFPreselector exists. The first entry must cast to
                        // RFPreselectorSegment.
                        if (currentSegment.RFPreselectorSegments.Count > 0)
                        {
                            var sweepsegRF = (RFPreselectorSegment) currentSegment.RFPreselectorSegments[0];
                            gain += sweepsegRF.RFPreselPreampGain;
                        }
                        if ((m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.LowNoisePreamp) ||
                            (m_FESignalRoute.PreampRoute ==
                             FESignalRoute.PreampRouteSelectEnum.LowNoiseAndFrontEndPreamp))
                        {
                            gain += GetPreampGain();
                        }
                    }
                }
            }
            return gain;
        }

        /// <summary>
        /// Returns the total RF preselector path gain for the current route: front end plus the
        /// parameterless IF gain, so in compensated mode it includes CurrentSystemGainInDB.
        /// </summary>
        public override double GetRFPreselTotalPathGainInDB(SweepSegmentInfo segment)
        {
            double gain = 0;
            gain = GetRFPreselFEGainInDB(segment);
            gain += GetIFGainInDB();
            return gain;
        }

        /// <summary>
        /// Returns the total for a given setting. Both halves receive the same arguments, and the
        /// IF half derives its system gain from GetSystemGainInDBPerPath, which also updates
        /// m_CurrentDBFS.
        /// </summary>
        public override double GetRFPreselTotalPathGainInDB(bool eAtten, int eAttenValue,
                                                            FESignalRoute.PreampRouteSelectEnum preampRoute,
                                                            MixFreqBandRouteSelectEnum mixingBand,
                                                            SweepSegmentInfo currentSegment)
        {
            double gain = 0;

            gain = GetRFPreselFEGainInDB(eAtten, eAttenValue, preampRoute, mixingBand, currentSegment);
            gain += GetIFGainInDB(eAtten, eAttenValue, preampRoute, mixingBand);
            return gain;
        }

        /// <summary>
        /// Returns the IF-section gain for the current IF type. With CompensationState off, each
        /// type subtracts its fixed reference attenuation. With it on, most types add
        /// CurrentSystemGainInDB and subtract the measured value of their own IF attenuator. For
        /// example, in the default path, a system gain of 20 and a measured attenuation of 6 give
        /// 14, plus step gain and dither when present.
        /// </summary>
        public override double GetIFGainInDB()
        {
            double gain = 0;
           
            switch (m_IFType)

            {
                // External IF applies no measured IF attenuator in either state.
                case IFTypes.ExternalIF:
                
                    if (!CompensationState)
                    {
                        gain -= ReferenceDirectIfAttenValueInDB;
                    }
                    else
                    {
                        gain += CurrentSystemGainInDB;
                    }
                    
                    
                    break;
                // Video out contributes 0 when uncompensated. When compensated, it is the external
                // IF-out compensator's dB (if that object exists) minus the reference AIF
                // attenuation, without CurrentSystemGainInDB.
                case IFTypes.VideoOut:
                    //in Video Out ReferenceAifAttenValue is same as Current System Gain
                    if (!CompensationState)
                    {
                        gain -= 0;
                    }
                    else
                    {
                        if (m_ExternalIFOutCompensator != null)
                        {
                            gain += m_ExternalIFOutCompensator.CompensationdB;
                        }
                        gain -= ReferenceAifAttenValueInDB;
                    }
                    break;
                case IFTypes.AuxWBand:
                    if (!CompensationState)
                    {
                        gain -= ReferenceAuxWBAifAttenValueInDB;
                    }
                    else
                    {
                        gain += CurrentSystemGainInDB;
                        if (m_AuxWBAifSignalRoute != null)
                        {
                            // The attenuator setting is truncated to int before the table lookup.
                            gain -= GetMeasuredAuxWBAifAttenValueInDB((int) m_AuxWBAifSignalRoute.AifVarAttenInDB);
                        }
                    }
                    break;
                case IFTypes.WideBand:
                    if (!CompensationState)
                    {
                        gain -= ReferenceWBAifAttenValueInDB;
                    }
                    else
                    {
                        gain += CurrentSystemGainInDB;
                        if (WBAifSignalRoute != null)
                        {
                            // The wideband lookup is keyed by both the attenuator setting and
                            // m_DualIFSetting.
                            gain -= GetMeasuredWBAifAttenValueInDB((int) WBAifSignalRoute.AifVarAttenInDB,
                                                                   m_DualIFSetting);
                        }
                    }
                    break;
                case IFTypes.Dif40:
                    if (!CompensationState)
                    {
                        gain -= ReferenceDif40AifAttenValueInDB;
                    }
                    else
                    {
                        gain += CurrentSystemGainInDB;
                    }
                    break;
                // Every unlisted IF type uses the main AIF route. Step gain is added whenever it
                // is enabled, independent of CompensationState, and the ADC dither fraction is
                // added last if a dither object exists.
                default:
                    if (m_AifSignalRoute != null)
                    {
                        if (m_AifSignalRoute.StepGain == HADS.AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled)
                        {
                            gain += MeasuredAifStepGainValueInDB;
                        }
                    }

                    if (!CompensationState)
                    {
                        gain -= ReferenceAifAttenValueInDB;
                    }
                    else
                    {
                        gain += CurrentSystemGainInDB;
                        if (m_AifSignalRoute != null)
                        {
                            gain -= GetMeasuredAifAttenValueInDB((int) m_AifSignalRoute.AifVarAttenInDB);
                        }
                    }
                    if (m_AdcDither != null)
                    {
                        gain += m_AdcDither.CurrentDitherLevelFractionInDB;
                    }
                    break;
            }
            return gain;
        }

        /// <summary>
        /// Same structure as GetIFGainInDB(), except that CurrentSystemGainInDB is never added.
        /// Compensated ExternalIF and Dif40 therefore return 0, and the other compensated types
        /// return only minus their measured attenuation (plus step gain and dither in the default
        /// case). Video out always returns 0.
        /// </summary>
        public virtual double GetIFGainInDB(SweepSegmentInfo segment)
        {
            double gain = 0;
            switch (m_IFType)
                {
                    case IFTypes.ExternalIF:
                        if (!CompensationState)
                        {
                            gain -= ReferenceDirectIfAttenValueInDB;
                        }
                        break;
                case IFTypes.VideoOut:
                        //in Video Out ReferenceAifAttenValue is same as Current System Gain
					    gain -= 0d;
					    break;
                case IFTypes.AuxWBand:
                    if (!CompensationState)
                    {
                        gain -= ReferenceAuxWBAifAttenValueInDB;
                    }
                    else
                    {
                        if (m_AuxWBAifSignalRoute != null)
                        {
                            gain -= GetMeasuredAuxWBAifAttenValueInDB((int)m_AuxWBAifSignalRoute.AifVarAttenInDB);
                        }
                    }
                    break;
                case IFTypes.WideBand:
                    if (!CompensationState)
                    {
                        gain -= ReferenceWBAifAttenValueInDB;
                    }
                    else
                    {
                        if (WBAifSignalRoute != null)
                        {
                            gain -= GetMeasuredWBAifAttenValueInDB((int)WBAifSignalRoute.AifVarAttenInDB,
                                                                   m_DualIFSetting);
                        }
                    }
                    break;
                case IFTypes.Dif40:
                    if (!CompensationState)
                    {
                        gain -= ReferenceDif40AifAttenValueInDB;
                    }
                    break;
                default:
                    if (m_AifSignalRoute != null)
                    {
                        if (m_AifSignalRoute.StepGain == HADS.AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled)
                        {
                            gain += MeasuredAifStepGainValueInDB;
                        }
                    }

                    if (!CompensationState)
                    {
                        gain -= ReferenceAifAttenValueInDB;
                    }
                    else
                    {
                        if (m_AifSignalRoute != null)
                        {
                            gain -= GetMeasuredAifAttenValueInDB((int)m_AifSignalRoute.AifVarAttenInDB);
                        }
                    }
                    if (m_AdcDither != null)
                    {
                        gain += m_AdcDither.CurrentDitherLevelFractionInDB;
                    }
                    break;
            }
            return gain;
        }

        /// <summary>
        /// Computes IF gain for a given setting. Instead of CurrentSystemGainInDB, it uses a system
        /// gain from GetSystemGainInDBPerPath for the given band, with single IF configuration, no
        /// software preselection and image shift off.
        /// </summary>
        public double GetIFGainInDB(bool eAtten, int eAttenValue, FESignalRoute.PreampRouteSelectEnum preampRoute,
                                    MixFreqBandRouteSelectEnum mixingBand)
        {
            double gain = 0;
            bool preSelect = false;
            // Any route other than PreampBypass counts as preamp on, including the low-noise
            // routes; for example, RFPreampOnly gives preamp = true.
            bool preamp = !(preampRoute == FESignalRoute.PreampRouteSelectEnum.PreampBypass);

            // With no m_Preselector object, the path is treated as bypassing the preselector.
            if (m_Preselector != null)
            {
                preSelect = m_Preselector.PreselectorRoute == Preselector.PreselectorRouteSelectEnum.Presel;
            }
            // This call runs before the switch whatever CompensationState is, so m_CurrentDBFS is
            // updated for RFBand0, DirectConversionBand and bands up to UWBand6 even in the
            // uncompensated case. m_FESignalRoute must be non-null here.
            double compensatedFEGainAtSegment = GetSystemGainInDBPerPath(mixingBand,
                                                                         preSelect, preamp, eAtten,
                                                                         m_FESignalRoute.LowBandSwitchBypassed,
                                                                         m_IFType, AIFSignalRouteConfig.
                                                                         DualIFConfiguration.Single,
                                                                         SoftwarePreselectionType.none,
                                                                         ImageShiftFrequency.ImageShiftOffDefault);
            switch (m_IFType)
            {
                case IFTypes.ExternalIF:
                    if (!CompensationState)
                    {
                        gain -= ReferenceDirectIfAttenValueInDB;
                    }
                    else
                    {
                        gain += compensatedFEGainAtSegment;
                    }
                    break;
                case IFTypes.VideoOut:
                    //in Video Out ReferenceAifAttenValue is same as Current System Gain
                    if (!CompensationState)
                    {
                        gain -= 0;
                    }
                    else
                    {
                        if (m_ExternalIFOutCompensator != null)
                        {
                            gain += m_ExternalIFOutCompensator.CompensationdB;
                        }
                        gain -= ReferenceAifAttenValueInDB;
                    }
                    break;
                case IFTypes.AuxWBand:

                    // AuxWBand subtracts its reference when uncompensated. When compensated, it
                    // adds the looked-up system gain and subtracts the measured auxiliary wideband
                    // attenuation.
                    if (!CompensationState)
                        gain -= ReferenceAuxWBAifAttenValueInDB;
                    else
                    {
                        gain += compensatedFEGainAtSegment;
                        if (m_AuxWBAifSignalRoute != null)
                        {
                            gain -= GetMeasuredAuxWBAifAttenValueInDB((int) m_AuxWBAifSignalRoute.AifVarAttenInDB);
                        }
                    }

                    break;
                case IFTypes.WideBand:

                    if (!CompensationState)
                        gain -= ReferenceWBAifAttenValueInDB;
                    else
                    {
                        gain += compensatedFEGainAtSegment;
                        if (WBAifSignalRoute != null)
                        {
                            gain -= GetMeasuredWBAifAttenValueInDB((int) WBAifSignalRoute.AifVarAttenInDB,
                                                                   m_DualIFSetting);
                        }
                    }
                    break;
                case IFTypes.Dif40:
                    if (!CompensationState)
                    {
                        gain -= ReferenceDif40AifAttenValueInDB;
                    }
                    else
                    {
                        gain += compensatedFEGainAtSegment;
                    }
                    break;
                default:
                    if (m_AifSignalRoute != null)
                    {
                        if (m_AifSignalRoute.StepGain == HADS.AifSignalRouteEnums.StepGainSelectEnum.StepGainEnabled)
                        {
                            gain += MeasuredAifStepGainValueInDB;
                        }
                    }

                    if (!CompensationState)
                        gain -= ReferenceAifAttenValueInDB;
                    else
                    {
                        gain += compensatedFEGainAtSegment;
                        if (m_AifSignalRoute != null)
                        {
                            gain -= GetMeasuredAifAttenValueInDB((int) m_AifSignalRoute.AifVarAttenInDB);
                        }
                    }
                    if (m_AdcDither != null)
                    {
                        // Dither is added in both compensation states.
                        gain += m_AdcDither.CurrentDitherLevelFractionInDB;
                    }
                    break;
            }
            return gain;
        }

        /// <summary>
        /// Looks up the calibrated mechanical attenuation for a setting, with index = setting /
        /// (int)step. For example, 20 dB with a 10 dB step reads entry 2, and 25 dB also reads
        /// entry 2. A null or empty table yields 0.0; otherwise m_MechAttenuator must be set, its
        /// step must truncate to a nonzero int, and the table must have an entry for the index.
        /// </summary>
        public override double GetMeasuredMechAttenValueInDB(int attenValue)
        {
            double measuredValue = 0.0; // Automatic first value return

            if ((m_measuredMechAttenValueInDB != null) && (m_measuredMechAttenValueInDB.Count > 0))
            {
                measuredValue = m_measuredMechAttenValueInDB[attenValue / (int) m_MechAttenuator.StepValueInDB];
            }

            return measuredValue;
        }
        /// <summary>
        /// Returns 0 for every gain value, so the auto FE gain terms in GetFEGainInDB add nothing
        /// in this class.
        /// </summary>
        public override double GetMeasuredAutoGainValueInDB(double gainValue)
        {
            return 0;
        }

        /// <summary>
        /// Uses the same indexing as GetMeasuredMechAttenValueInDB, with the mechanical
        /// attenuator's step but the RF preselector path's table. A null or empty table yields 0.0.
        /// </summary>
        public override double GetRFPreselMeasuredMechAttenValueInDB(int attenValue)
        {
            double measuredValue = 0.0; // Automatic first value return

            if ((m_rfpMeasuredMechAttenValueInDB != null) && (m_rfpMeasuredMechAttenValueInDB.Count > 0))
            {
                measuredValue =
                    m_rfpMeasuredMechAttenValueInDB[attenValue / (int) m_MechAttenuator.StepValueInDB];
            }

            return measuredValue;
        }


        /// <summary>
        /// Looks up the electronic attenuator value with index = setting / (int)step; for example,
        /// 6 dB with a 2 dB step reads entry 3. A null or empty table gives 0.0.
        /// </summary>
        public override double GetMeasuredElecAttenValueInDB(int attenValue)
        {
            double measuredValue = 0.0; // Automatic first value return

            if ((m_measuredElecAttenValueInDB != null) && (m_measuredElecAttenValueInDB.Count > 0))
            {
                measuredValue = m_measuredElecAttenValueInDB[attenValue / (int) m_ElecAttenuator.StepValueInDB];
            }

            return measuredValue;
        }

        /// <summary>
        /// Looks up RF preselector electronic attenuation, indexed with the same electronic
        /// attenuator step; a null or empty table gives 0.0.
        /// </summary>
        public override double GetRFPreselMeasuredElecAttenValueInDB(int attenValue)
        {
            double measuredValue = 0.0; // Automatic first value return

            if ((m_rfpMeasuredElecAttenValueInDB != null) && (m_rfpMeasuredElecAttenValueInDB.Count > 0))
            {
                measuredValue = m_rfpMeasuredElecAttenValueInDB[attenValue / (int) m_ElecAttenuator.StepValueInDB];
            }

            return measuredValue;
        }

        /// <summary>
        /// Returns the measured AIF variable attenuation for a setting, indexed by the AIF
        /// attenuator step. The compensated default IF paths use it, and a null or empty table
        /// gives 0.0.
        /// </summary>
        public override double GetMeasuredAifAttenValueInDB(int attenValue)
        {
            double measuredValue = 0.0; // Automatic first value return
            if ((m_measuredAifAttenValueInDB != null) && (m_measuredAifAttenValueInDB.Count > 0))
            {
                measuredValue = m_measuredAifAttenValueInDB[attenValue / (int) m_AifVarAttenuator.StepValueInDB];
            }

            return measuredValue;
        }

        // For the given segment parameters, the function calculates the total
        // system gain per path (Low band, High band with or without preselector in
        // the path). At the end this function we need to send the final system
        // gain in dB which we later use to compensate.
        public override double GetSystemGainInDBPerPath(MixFreqBandRouteSelectEnum freqBand,
                                                         bool preselector, bool preamp, bool eAtten,
                                                         bool lowBandSwitchOff, IFTypes ifType,
                                                         AIFSignalRouteConfig.DualIFConfiguration dualConfig,
                                                         SoftwarePreselectionType segmentType,
                                                         ImageShiftFrequency imageShiftType)
        {
            // The band picks a family of tables and the flags pick one table within it. The
            // low-band and high-band families also set m_CurrentDBFS, while UWBand7, UWBand8 and
            // any other band leave m_CurrentDBFS as it was.
            double systemGain = 0;

            if (freqBand == MixFreqBandRouteSelectEnum.RFBand0)
            {
                m_CurrentDBFS = LowBandNominalDBFS(ifType, dualConfig);

                // In RFBand0, preamp takes precedence over electronic attenuation: preamp = true
                // with eAtten = true still selects LowBandPreampSystemGainInDB.
                if (preamp)
                {
                    systemGain = LowBandPreampSystemGainInDB(ifType, dualConfig);
                }
                else if (eAtten)
                {
                    systemGain = LowBandElecAttenSystemGainInDB(ifType, dualConfig);
                }
                else
                {
                    systemGain = LowBandNominalSystemGainInDB(ifType, dualConfig);
                }
            }
            else if (freqBand == MixFreqBandRouteSelectEnum.DirectConversionBand)
            {

                // DirectConversionBand reuses the low-band tables and ignores eAtten.
                m_CurrentDBFS = LowBandNominalDBFS(ifType, dualConfig);

                if (preamp)
                {
                    systemGain += LowBandPreampSystemGainInDB(ifType, dualConfig);
                }
                else
                {
                    systemGain += LowBandNominalSystemGainInDB(ifType, dualConfig);
                }
            }
            else if (freqBand <= MixFreqBandRouteSelectEnum.UWBand6)
            {
                // This branch relies on the enum's numeric order. Every band value up to UWBand6
                // that is neither RFBand0 nor DirectConversionBand uses the high-band tables.
                m_CurrentDBFS = HighBandNominalSystemGainInDBFS(ifType, dualConfig);

                if (preamp)
                {
                    if (preselector)
                    {
                        systemGain = HighBandPreampSystemGainInDB(ifType, dualConfig);
                    }
                    else
                    {
                        systemGain = HighBandPreampPreselBypassSystemGainInDB(ifType, dualConfig);
                    }
                }
                else
                {
                    // Without preamp, the preselector flag and lowBandSwitchOff choose among four
                    // tables; for example, preselector true with lowBandSwitchOff true selects
                    // LowNoiseHighBandNominal.
                    if (preselector)
                    {
                        if (lowBandSwitchOff)
                        {
                            systemGain = LowNoiseHighBandNominal(ifType, dualConfig);
                        }
                        else
                        {
                            systemGain = HighBandNominalSystemGainInDB(ifType, dualConfig);
                        }
                    }
                    else
                    {
                        if (lowBandSwitchOff)
                        {
                            systemGain = LowNoisePreselBypassHighBandNominal(ifType, dualConfig);
                        }
                        else
                        {
                            systemGain = HighBandPreselBypassSystemGainInDB(ifType, dualConfig);
                        }
                    }
                }
            }
            else
            {
                // UWBand7 and UWBand8 return stored IF variable attenuation values directly; any
                // other band above UWBand6 returns 0.
                if (freqBand == MixFreqBandRouteSelectEnum.UWBand7)
                {
                    systemGain = m_VBandIF_VarAtten;
                }
                else if (freqBand == MixFreqBandRouteSelectEnum.UWBand8)
                {
                    systemGain = m_WBandIF_VarAtten;
                }
                else
                {
                    systemGain = 0;
                }
            }
            return systemGain;
        }

       
        /// <summary>
        /// Delegates to the nine-argument overload and returns its value unchanged, including that
        /// overload's m_CurrentDBFS update.
        /// </summary>
        public override double GetSystemGainInDBPerPath(MixFreqBandRouteSelectEnum freqBand,
                                                         bool preselector, bool preamp, bool eAtten,
                                                         bool lowBandSwitchOff, IFTypes ifType,
                                                         AIFSignalRouteConfig.DualIFConfiguration dualConfig,
                                                         SoftwarePreselectionType segmentType,
                                                         ImageShiftFrequency imageShiftType, bool lowNoisePreamp)
        {
            double systemGain = 0;

            systemGain = GetSystemGainInDBPerPath(freqBand, preselector, preamp, eAtten, lowBandSwitchOff, ifType, dualConfig, segmentType, imageShiftType);

            return systemGain;
        }

        

        /// <summary>
        /// Returns the nominal gain of the input port selected in m_FESignalRoute, as reported by
        /// m_RFIOControl, or 0.0 when either object is null.
        /// </summary>
        public override double GetNominalInputPortGainInDB()
        {
            double gainInDB1 = 0.0;
            if (m_RFIOControl != null)
            {
                if (m_FESignalRoute != null)
                {
                    gainInDB1 = m_RFIOControl.GetNominalInputPortGainInDB(m_FESignalRoute.SignalInput);
                }
            }
            return gainInDB1;
        }

        /// <summary>
        /// Performs the same lookup for an explicit input and needs only m_RFIOControl; returns 0.0
        /// when it is null.
        /// </summary>
        public override double GetNominalInputPortGainInDB(SignalInput signalInput)
        {
            double gainInDB1 = 0.0;
            if (m_RFIOControl != null)
            {
                gainInDB1 = m_RFIOControl.GetNominalInputPortGainInDB(signalInput);
            }
            return gainInDB1;
        }

        #endregion
    }
}
