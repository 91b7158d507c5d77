/*
 * Chooses and applies the analyzer's calibrated system gain and IF attenuation for each sweep
 * segment. SetupSweepIntMix first calls SetupSystemGain, which reads the current front-end,
 * preselector and RF preselector routes and stores the matching gain, its reference temperature
 * and its AIF path gain delta in the m_CurrentSystem... fields. SetupSweepIntMix then stores the
 * flatness loss and clipping headroom and, when compensation is on, writes a rounded-up
 * attenuation to the attenuator serving the current IF type. SetupSweepExtMix does only the
 * attenuation part, for external-mixer sweeps. Every gain getter reads m_SystemGains through a key
 * from GetRoutedPathSystemGainKey, which adds the active IF route's internal path index, so one RF
 * path can hold separate values per IF path, single or dual IF, and gain type.
 */
using System;
using System.Linq;

using PelraRel.Common;
using PelraRel.Physics;

namespace HADS
{
    /// <summary>
    /// Analyzer specific implementation of a gain compensator.
    /// </summary>
    public partial class SAGainCompensator : GainCompensator
    {
        /// <summary>
        /// Sets the IF variable attenuation for an external-mixer sweep segment, and only when an
        /// external mixer LO object is present and compensation is on. It does not touch the system
        /// gain fields, so they keep whatever the last SetupSystemGain call stored.
        /// </summary>
        protected void SetupSweepExtMix(SweepSegmentInfo segment)
        {
            if (m_ExternalMixLo != null)
            {
                // When compensation is off, every attenuator keeps its current setting and the
                // segment is ignored.
                if(true == CompensationState)
                {
                    //For M1971E1 and newer version of it, always adjust Digital Gain.
                    if ((!string.IsNullOrWhiteSpace(ExternalMixerUSB.Instance.Model)) && (ExternalMixerUSB.Instance.Model.Contains("M1971E")))
                    {
                        // Model-match path: each IF type writes the segment's own AifAttenValue,
                        // without rounding, to the attenuator or wideband route that carries that
                        // IF type. Hi, Lo, IQ and IQHC all share m_AifVarAttenuator, and a null
                        // target is skipped with no error.
                        switch (m_IFType)
                        {
                            case IFTypes.Hi:
                            case IFTypes.Lo:
                            case IFTypes.IQ:
                            case IFTypes.IQHC:
                                if (m_AifVarAttenuator != null)
                                {
                                    m_AifVarAttenuator.CurrentValueInDB = segment.AifAttenValue;
                                }
                                break;
                            case IFTypes.WindowingHi:
                                if (WBAifSignalRoute != null)
                                {
                                    WBAifSignalRoute.AifVarAttenInDB = segment.AifAttenValue;
                                }
                                break;
                            case IFTypes.AuxHi:
                                if (m_AuxWBAifSignalRoute != null)
                                {
                                    m_AuxWBAifSignalRoute.AifVarAttenInDB = segment.AifAttenValue;
                                }
                                break;
                            case IFTypes.None:
                                // Don't do anything                                
                                break;
                        }
                    }
                    else
                    {
                        // For other mixer models the segment value is not used. Each route gets
                        // its stored fixed attenuation instead: m_NBIF_VarAtten for the narrowband
                        // types, m_WBIF_VarAtten for WindowingHi and m_AuxWBIF_VarAtten for AuxHi.
                        // The setting therefore stays the same from segment to segment.
                        switch (m_IFType)
                        {
                            case IFTypes.None:
                                // Don't do anything                                
                                break;
                            case IFTypes.AuxHi:
                                if (m_AuxWBAifSignalRoute != null)
                                {
                                    m_AuxWBAifSignalRoute.AifVarAttenInDB = m_AuxWBIF_VarAtten;
                                }
                                break;
                            case IFTypes.WindowingHi:
                                if (WBAifSignalRoute != null)
                                {
                                    WBAifSignalRoute.AifVarAttenInDB = m_WBIF_VarAtten;
                                }
                                break;
                            case IFTypes.Hi:
                            case IFTypes.Lo:
                            case IFTypes.IQ:
                            case IFTypes.IQHC:
                                if (m_AifVarAttenuator != null)
                                {
                                    m_AifVarAttenuator.CurrentValueInDB = m_NBIF_VarAtten;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Internal-mixer setup for one segment, in a fixed order: SetupSystemGain, then the
        /// flatness loss and clipping headroom, then the attenuator. The attenuation written is
        /// either the segment's value or, under RF preselector control, a per-band value. Overrides
        /// must keep the SetupSystemGain call if they want the gain fields updated.
        /// </summary>
        protected virtual void SetupSweepIntMix(SweepSegmentInfo segment)
        {
            // With no front-end route nothing is updated, including flatness and headroom, so
            // those fields keep the previous segment's values.
            if (m_FESignalRoute==null)
                return;
            
            SetupSystemGain(segment);
            
            //handle the next part, according to current IF Type
            MixFreqBandRouteSelectEnum CurrentMixRoute = m_FESignalRoute.MixFreqBandRoute;
            // RFPreselMaster is set only when four things hold: an RF preselector exists,
            // compensation is on, its route is Select, and the segment lists at least one RF
            // preselector segment. The band otherwise stays None.
            bool RFPreselMaster = false;
            RFPreselectorBand RFPresel_Band = new RFPreselectorBand(RFPresel_BandLockEnum.None);            
            if (m_RFPreselector != null && CompensationState && m_RFPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Select && segment.RFPreselectorSegments.Count > 0)
            {
                RFPreselMaster = true;
                // The list item is cast, so it must be an RFPreselectorSegment; only the first
                // entry is read, even when the segment lists several.
                RFPreselectorSegment rfpseg = (RFPreselectorSegment)segment.RFPreselectorSegments[0];
                RFPresel_Band = rfpseg.Band;
            }
            // Reset before summing so values from earlier segments do not build up. Example: with
            // flatness corrections on and MinFlatnessLoss 1.5 dB, and temperature corrections on
            // and FlatnessTempComp 0.3 dB, the total is 1.8 dB. With no response compensator it
            // stays 0.
            m_CurrentFlatnessLossInDB = 0;
            if (m_freqRespComp != null)
            {
                if (m_freqRespComp.FlatnessCorrections)
                    m_CurrentFlatnessLossInDB += segment.MinFlatnessLoss;
                if (m_freqRespComp.TemperatureCorrections)
                    m_CurrentFlatnessLossInDB += segment.FlatnessTempComp;
            }
            // The headroom depends only on the mix band route read from the front end, not on
            // anything in the segment.
            m_CurrentClippingHeadroomInDB = GetClippingHeadroomPerPathInDB(CurrentMixRoute);

            // Only the attenuation step depends on compensation; the flatness and headroom fields
            // above are written either way.
            if (CompensationState)
            {
                switch (m_IFType)
                {
                    case IFTypes.None:
                        // Don't do anything
                        break;
                    case IFTypes.AuxHi:
                        if (m_AuxWBAifSignalRoute != null)
                        {
                            // Math.Ceiling rounds up to the next whole dB, so 12.3 becomes 13 and
                            // -2.5 becomes -2. The external-mixer path writes its values without
                            // this rounding.
                            m_AuxWBAifSignalRoute.AifVarAttenInDB = Math.Ceiling(segment.AifAttenValue);
                        }
                        break;
                    case IFTypes.WindowingHi:
                        if(WBAifSignalRoute != null)
                        {
                            WBAifSignalRoute.AifVarAttenInDB = Math.Ceiling(segment.AifAttenValue);
                        }                        
                        break;
                    case IFTypes.Hi:
                    case IFTypes.Lo:
                    case IFTypes.IQ:
                    case IFTypes.IQHC:
                        if (m_AifVarAttenuator != null)
                        {
                            // Under RF preselector control the narrowband attenuation comes from
                            // m_rfpCalculatedAifAttenValueInDBPerPath, keyed by the first RF
                            // preselector segment's band. The wideband cases above always use the
                            // segment value.
                            if (RFPreselMaster == true)
                            {
                                double value;
                                m_rfpCalculatedAifAttenValueInDBPerPath.TryGetValue(RFPresel_Band, out value);
                                m_AifVarAttenuator.CurrentValueInDB = Math.Ceiling(value);
                            }
                            else
                            {
                                // Without RF preselector control the segment's own attenuation is
                                // used, rounded up the same way.
                                m_AifVarAttenuator.CurrentValueInDB = Math.Ceiling(segment.AifAttenValue);
                            }                                                                                                                
                        }
                        break;
                }                
            }                       
        }

        /// <summary>
        /// Picks the calibrated gain for the current hardware route and stores it with its
        /// reference temperature and AIF path gain delta. The ECal route comes first, then the
        /// bypass combinations of the low-noise switch and the mechanical attenuator, then the
        /// normal band routes. Every path through the method sets all three fields. The RF
        /// preselector overrides further down replace only the gain and keep the temperature and
        /// delta chosen just before. It returns with nothing changed when there is no front-end
        /// route.
        /// </summary>
        protected virtual void SetupSystemGain(SweepSegmentInfo segment)
        {
            if (m_FESignalRoute==null)
                return;
            //handle this part, only from front-end settings                        
           
            FESignalRoute.PreampRouteSelectEnum PreampGain = m_FESignalRoute.PreampRoute;
            FESignalRoute.ElecAttenRouteSelectEnum ElectAtten = m_FESignalRoute.ElecAttenRoute;
            MixFreqBandRouteSelectEnum CurrentMixRoute = m_FESignalRoute.MixFreqBandRoute;
            FESignalRoute.ECalRouteSelectEnum ECalSelect = m_FESignalRoute.ECalRoute;

            bool lowNoiseSwitchBypassed = m_FESignalRoute.LowBandSwitchBypassed;
            bool mechAttenBypassed = m_FESignalRoute.MechAttenBypassed; 
            RFPreselectorBand RFPresel_Band = new RFPreselectorBand(RFPresel_BandLockEnum.None);
            // With no preselector the route counts as Presel, so the high-band branches then pick
            // the non-bypass gains.
            Preselector.PreselectorRouteSelectEnum PrselSelect = Preselector.PreselectorRouteSelectEnum.Presel;
            if (m_Preselector != null)
                PrselSelect = m_Preselector.PreselectorRoute;
            else
                PrselSelect = Preselector.PreselectorRouteSelectEnum.Presel;
            
            m_CurrentSystemGainInDB = 0;
            // ECal wins over every other route setting, including the bypass switches; its
            // temperature and delta come from the stored ECal fields.
            if (ECalSelect == FESignalRoute.ECalRouteSelectEnum.ECal)
            {
                m_CurrentSystemGainInDB = EcalSystemGainInDB(m_IFType, m_DualIFSetting);
                m_CurrentSystemGainTempInC = m_tempECalSystGainInC;
                m_CurrentSysGainAifPathGainDelta = m_ECalSysGainAifPathGainDelta;
            }
            else if (lowNoiseSwitchBypassed || mechAttenBypassed)
            {
                // The bypass branches use a fixed 25 C reference temperature, except the low-noise
                // preselector-bypass case, which uses its stored temperature. The final else is
                // reached when both switches are bypassed. It is also reached when only the
                // low-noise switch is bypassed and the preselector route is neither Presel nor
                // PreselBypass.
                if (lowNoiseSwitchBypassed && !mechAttenBypassed && PrselSelect == Preselector.PreselectorRouteSelectEnum.Presel)
                {
                    m_CurrentSystemGainInDB = LowNoiseHighBandNominal(m_IFType, m_DualIFSetting);
                    m_CurrentSystemGainTempInC = 25;
                    m_CurrentSysGainAifPathGainDelta = m_lowNoiseHighBandPathDelta;
                }
                else if (lowNoiseSwitchBypassed && !mechAttenBypassed && PrselSelect == Preselector.PreselectorRouteSelectEnum.PreselBypass)
                {
                    m_CurrentSystemGainInDB = LowNoisePreselBypassHighBandNominal(m_IFType, m_DualIFSetting);
                    m_CurrentSystemGainTempInC = m_tempHighBandLowNoisePreselBypassSystGainInC;
                    m_CurrentSysGainAifPathGainDelta = m_lowNoisePreselBypassHighBandPathDelta;
                }
                else if (!lowNoiseSwitchBypassed && mechAttenBypassed)
                {
                    // Only the mechanical attenuator is bypassed, and three choices pick one of
                    // six gains. First, RFBand0 or any other band. Outside RFBand0, Presel or any
                    // other preselector route. Last, PreampBypass or any other preamp route. These
                    // getters take no dual-IF setting and always read the single-IF entry.
                    if (CurrentMixRoute == MixFreqBandRouteSelectEnum.RFBand0)
                    {
                        if (PreampGain == FESignalRoute.PreampRouteSelectEnum.PreampBypass)
                        {
                            m_CurrentSystemGainInDB = MechAttenBypassLowBand(m_IFType);
                            m_CurrentSystemGainTempInC = 25;
                            m_CurrentSysGainAifPathGainDelta = m_lowBandMechAttenBypassPathDelta;
                        }
                        else
                        {
                            m_CurrentSystemGainInDB = LowBandMechAttenBypassPreamp(m_IFType);
                            m_CurrentSystemGainTempInC = 25;
                            m_CurrentSysGainAifPathGainDelta = m_lowBandMechAttenBypassPreampPathDelta;
                        }
                    }
                    else
                    {
                        if (PrselSelect == Preselector.PreselectorRouteSelectEnum.Presel)
                        {
                            if (PreampGain == FESignalRoute.PreampRouteSelectEnum.PreampBypass)
                            {
                                m_CurrentSystemGainInDB = MechAttenBypassHighBand(m_IFType);
                                m_CurrentSystemGainTempInC = 25;
                                m_CurrentSysGainAifPathGainDelta = m_highBandMechAttenBypassPathDelta;
                            }
                            else
                            {
                                m_CurrentSystemGainInDB = HighBandMechAttenBypassPreamp(m_IFType);
                                m_CurrentSystemGainTempInC = 25;
                                m_CurrentSysGainAifPathGainDelta = m_highBandMechAttenBypassPreampPathDelta;
                            }
                        }
                        else
                        {
                            if (PreampGain == FESignalRoute.PreampRouteSelectEnum.PreampBypass)
                            {
                                m_CurrentSystemGainInDB = MechAttenBypassPreselBypass(m_IFType);
                                m_CurrentSystemGainTempInC = 25;
                                m_CurrentSysGainAifPathGainDelta = m_highBandMechAttenBypassPreselBypassPathDelta;
                            }
                            else
                            {
                                m_CurrentSystemGainInDB = MechAttenBypassPreampPreselBypass(m_IFType);
                                m_CurrentSystemGainTempInC = 25;
                                m_CurrentSysGainAifPathGainDelta = m_highBandMechAttenBypassPreampPreselBypassPathDelta;
                            }
                        }
                    }
                }
                else
                {
                    // Both switches bypassed, or the leftover low-noise case described above,
                    // reads the LowNoiseMechAttenBypass entry.
                    m_CurrentSystemGainInDB = MechAttenAndLowBandSwitchBypass(m_IFType);
                    m_CurrentSystemGainTempInC = 25;
                    m_CurrentSysGainAifPathGainDelta = m_lowNoiseMechAttenBypassPathDelta;
                }
            }
            else
            {   
                // Normal route with no bypass. In RFBand0 a preamp route (Preamp or RFPreampOnly)
                // wins over electronic attenuation, which wins over nominal.
                if (CurrentMixRoute == MixFreqBandRouteSelectEnum.RFBand0)
                {
                    if (PreampGain == FESignalRoute.PreampRouteSelectEnum.Preamp || PreampGain == FESignalRoute.PreampRouteSelectEnum.RFPreampOnly)
                    {
                        m_CurrentSystemGainInDB = LowBandPreampSystemGainInDB(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = m_tempLowBandPreampSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_LowBandPreampSysGainAifPathGainDelta;
                    }
                    else if (ElectAtten == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
                    {
                        m_CurrentSystemGainInDB = LowBandElecAttenSystemGainInDB(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = m_tempLowBandEAttenSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_EAttenSysGainAifPathGainDelta;
                    }
                    else
                    {
                        m_CurrentSystemGainInDB = LowBandNominalSystemGainInDB(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = m_tempLowBandNominalSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_LowBandNominalSysGainAifPathGainDelta;
                    }
                    // RF preselector override, with the same four conditions as RFPreselMaster in
                    // SetupSweepIntMix. Electronic attenuation wins over the segment's preamp
                    // mode, so preampCorr is set only when the attenuator is out. Presel bypass is
                    // always passed as false, and only the gain is replaced.
                    if (m_RFPreselector != null && CompensationState && m_RFPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Select && segment.RFPreselectorSegments.Count > 0)
                    {
                        bool preselBypass = false;
                        bool preampCorr = false;
                        bool eAtten = false;
                        RFPreselectorSegment rfpseg = (RFPreselectorSegment)segment.RFPreselectorSegments[0];
                        RFPresel_Band = rfpseg.Band;
                        
                        if (ElectAtten == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
                            eAtten = true;
                        else if (rfpseg.RFPreselPreampMode == true)
                            preampCorr = true;

                        m_CurrentSystemGainInDB = GetRFPreselSystemGainInDBPerPath(preampCorr, eAtten, preselBypass, rfpseg.Band, m_IFType, m_DualIFSetting, CurrentMixRoute);
                    }
                }
                else if (CurrentMixRoute == MixFreqBandRouteSelectEnum.DirectConversionBand)
                {
                    // The direct conversion band starts from the low-band nominal gain whatever
                    // the front-end preamp route is. Only the RF preselector's own preamp state
                    // can switch it to the preamp gain.
                    bool rfPreselPreamp = false;
                    m_CurrentSystemGainInDB = LowBandNominalSystemGainInDB(m_IFType, m_DualIFSetting);
                    m_CurrentSystemGainTempInC = m_tempLowBandNominalSystGainInC;
                    m_CurrentSysGainAifPathGainDelta = m_LowBandNominalSysGainAifPathGainDelta;
                    
                    if (m_RFPreselector != null)
                    {
                        rfPreselPreamp = m_RFPreselector.RFPreselPreampState;
                        if (rfPreselPreamp)
                        {
                            // The preamp case calls the single-IF overload, so m_DualIFSetting is
                            // not applied here; it sets a 25 C reference and a zero path delta.
                            m_CurrentSystemGainInDB = LowBandPreampSystemGainInDB(m_IFType);
                            m_CurrentSystemGainTempInC = 25;
                            m_CurrentSysGainAifPathGainDelta = 0;
                        }
                    }

                    // Same override as in RFBand0. rfPreselPreamp is reset so that the segment's
                    // preamp mode, not the live preselector preamp state, decides the correction.
                    // The temperature and delta set above are kept.
                    if (m_RFPreselector != null && CompensationState && m_RFPreselector.RFPreselectorRoute == RFPreselector.RFPreselectorRouteSelectEnum.Select && segment.RFPreselectorSegments.Count > 0)
                    {
                        bool preselBypass = false;
                        rfPreselPreamp = false;
                        bool eAtten = false;
                        RFPreselectorSegment rfpseg = (RFPreselectorSegment)segment.RFPreselectorSegments[0];
                        RFPresel_Band = rfpseg.Band;

                        if (ElectAtten == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)
                            eAtten = true;
                        else if (rfpseg.RFPreselPreampMode == true)
                            rfPreselPreamp = true;

                        m_CurrentSystemGainInDB = GetRFPreselSystemGainInDBPerPath(rfPreselPreamp, eAtten, preselBypass, rfpseg.Band, m_IFType, m_DualIFSetting, CurrentMixRoute);
                    }
                }
                else
                {
                    // Any other band. Here only Preamp selects the preamp gains; RFPreampOnly is
                    // handled as no preamp and falls to the presel-bypass or nominal choice.
                    // PreselBypass picks the bypass variants. Any other preselector route,
                    // including the default when no preselector exists, picks the standard ones.
                    if (PreampGain == FESignalRoute.PreampRouteSelectEnum.Preamp)
                    {
                        if (PrselSelect == Preselector.PreselectorRouteSelectEnum.PreselBypass)
                        {
                            m_CurrentSystemGainInDB = HighBandPreampPreselBypassSystemGainInDB(m_IFType, m_DualIFSetting);
                            m_CurrentSystemGainTempInC = m_tempHighBandPreampPreselBypassSystGainInC;
                            m_CurrentSysGainAifPathGainDelta = m_HighBandPreampPreselBypassSysGainAifPathGainDelta;
                        }
                        else
                        {
                            m_CurrentSystemGainInDB = HighBandPreampSystemGainInDB(m_IFType, m_DualIFSetting);
                            m_CurrentSystemGainTempInC = m_tempHighBandPreampSystGainInC;
                            m_CurrentSysGainAifPathGainDelta = m_HighBandPreampSysGainAifPathGainDelta;
                        }
                    }
                    else if (PrselSelect == Preselector.PreselectorRouteSelectEnum.PreselBypass)
                    {
                        m_CurrentSystemGainInDB = HighBandPreselBypassSystemGainInDB(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = m_tempHighBandPreselBypassSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_HighBandPreselBypassSysGainAifPathGainDelta;
                    }
                    else
                    {
                        m_CurrentSystemGainInDB = HighBandNominalSystemGainInDB(m_IFType, m_DualIFSetting);
                        m_CurrentSystemGainTempInC = m_tempHighBandNominalSystGainInC;
                        m_CurrentSysGainAifPathGainDelta = m_HighBandNominalSysGainAifPathGainDelta;
                    }
                }
            }
        }

        #region AIF info        
        public enum AifAttenuationAlgorithmSelection { StandardSystemGain, Custom, DBFs };
        #endregion

        #region get system gain methods
        /// <summary>
        /// The gain getters share one pattern. Each builds a key from its RF path, the IF type and
        /// whether dualConfig is Dual, then returns that dictionary entry, or 0 when it is absent.
        /// A stored 0 dB therefore looks the same as a missing calibration, and any configuration
        /// other than Dual maps to the single-IF key.
        /// </summary>
        protected double EcalSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.ECal, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        /// <summary>
        /// Single-IF shorthand; the other one-argument overloads below work the same way.
        /// </summary>
        protected double EcalSystemGainInDB(IFTypes ifType)
        {
            return EcalSystemGainInDB(ifType, AIFSignalRouteConfig.DualIFConfiguration.Single);
        }

        protected double LowBandNominalSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowbandNominal, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        /// <summary>
        /// Same RF path as LowBandNominalSystemGainInDB, but it passes GainType.DBFS, so it reads a
        /// separate entry in m_SystemGains rather than the dB gain.
        /// </summary>
        protected double LowBandNominalDBFS(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowbandNominal, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.DBFS);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }        
     
        protected double LowBandNominalSystemGainInDB(IFTypes ifType)
        {
            return LowBandNominalSystemGainInDB(ifType, AIFSignalRouteConfig.DualIFConfiguration.Single);
        }

        protected double LowBandPreampSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowbandPreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        protected double LowBandPreampSystemGainInDB(IFTypes ifType)
        {
            return LowBandPreampSystemGainInDB(ifType, AIFSignalRouteConfig.DualIFConfiguration.Single);
        }

        /// <summary>
        /// DBFS counterpart of LowBandPreampSystemGainInDB, built the same way as
        /// LowBandNominalDBFS.
        /// </summary>
        protected double LowBandPreampDBFS(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowbandPreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.DBFS);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }
        
        protected double LowBandElecAttenSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowbandEAtten, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }           
            return gain;
        }

        protected double LowBandElecAttenSystemGainInDB(IFTypes ifType)
        {
            return LowBandElecAttenSystemGainInDB(ifType, AIFSignalRouteConfig.DualIFConfiguration.Single);
        }

        protected double HighBandNominalSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighbandNominal, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }
        /// <summary>
        /// DBFS counterpart of HighBandNominalSystemGainInDB; returns 0 when no DBFS entry is
        /// stored for the route.
        /// </summary>
        protected double HighBandNominalSystemGainInDBFS(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighbandNominal, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual, SystemGainDictionaryKey.GainType.DBFS);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }
        
        
        protected double HighBandPreampSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighbandPreamp, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        protected double HighBandPreselBypassSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighbandPreselBypass, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        protected double HighBandPreampPreselBypassSystemGainInDB(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandPreampPreselBypass, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        /// <summary>
        /// The two low-noise high-band getters honour the dual-IF setting. The
        /// mechanical-attenuator bypass getters further down always pass false for dualDif.
        /// </summary>
        protected double LowNoiseHighBandNominal(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowNoiseHighBandNominal, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        protected double LowNoisePreselBypassHighBandNominal(IFTypes ifType, AIFSignalRouteConfig.DualIFConfiguration dualConfig)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowNoisePreselBypassHighBandNominal, ifType, dualConfig == AIFSignalRouteConfig.DualIFConfiguration.Dual);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        /// <summary>
        /// This getter has no zero default. When the requested IF type has no entry, it falls back
        /// to the Hi IF entry for the same path and reads it with the indexer directly, so that
        /// entry must exist. The fallback key is built for Hi, so it carries m_AifSignalRoute's
        /// internal path index, not the requested route's.
        /// </summary>
        protected double RFPreselLowBandNominalSystemGainInDB(IFTypes ifType)
        {
            double gain;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal, ifType, false);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            else
            {
                gain = m_SystemGains[GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.RFPreselLowBandNominal, IFTypes.Hi, false)];
            }
            return gain;
        }

        /// <summary>
        /// The mechanical-attenuator bypass getters take only the IF type and always build a
        /// single-IF, GainInDB key.
        /// </summary>
        protected double MechAttenBypassLowBand(IFTypes ifType)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowBandMechAttenBypass, ifType, false);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }
        
        protected double MechAttenBypassHighBand(IFTypes ifType)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandMechAttenBypass, ifType, false);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }       
 
        /// <summary>
        /// Reads the LowNoiseMechAttenBypass entry, which SetupSystemGain uses when both bypass
        /// switches are set.
        /// </summary>
        protected double MechAttenAndLowBandSwitchBypass(IFTypes ifType)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowNoiseMechAttenBypass, ifType, false);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        protected double LowBandMechAttenBypassPreamp(IFTypes ifType)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.LowBandMechAttenBypassPreamp, ifType, false);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        protected double HighBandMechAttenBypassPreamp(IFTypes ifType)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreamp, ifType, false);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        protected double MechAttenBypassPreselBypass(IFTypes ifType)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreselBypass, ifType, false);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }

        protected double MechAttenBypassPreampPreselBypass(IFTypes ifType)
        {
            double gain = 0;
            SystemGainDictionaryKey key = GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath.HighBandMechAttenBypassPreampPreselBypass, ifType, false);
            if (m_SystemGains.ContainsKey(key))
            {
                gain = m_SystemGains[key];
            }
            return gain;
        }
        #endregion //get system gain methods

        #region AIF system gain and raw FFT data
        /// <summary>
        /// These counts are static and not readonly, so every instance shares them and a change
        /// made through any one is seen by all.
        /// </summary>
        protected static int m_conductedTotalFileNumber = 15;
        protected static int m_radiatedTotalFileNumber = 8; 
        #endregion
        #region RTESession accessors
        /// <summary>
        /// Finds the IF route for ifType the same way GetRoutedPathSystemGainKey does and passes
        /// its InternalPathIndex to GetMultiplePathsListIndex. The index is 0 when the IF type is
        /// None or its route is null. Unlike the key builder, index 0 is passed on unchanged rather
        /// than mapped to -1.
        /// </summary>
        protected int GetRoutedPathSystemGainIndex(IFTypes ifType, bool dualDif)
        {
            int systemGainIndex = 0;
            
            AifSignalRoute aifSignalRoute = null;
            // The narrowband IF types share m_AifSignalRoute; IFTypes.None matches no case and
            // leaves the route null.
            switch (ifType)
            {
                case IFTypes.Hi:
                case IFTypes.Lo:
                case IFTypes.IQ:
                case IFTypes.IQHC:
                    aifSignalRoute = m_AifSignalRoute;
                    break;
                case IFTypes.WindowingHi:
                    aifSignalRoute = WBAifSignalRoute;
                    break;
                case IFTypes.AuxHi:
                    aifSignalRoute = m_AuxWBAifSignalRoute;
                    break;
            }
            int internalPathIndex = 0;
            if (aifSignalRoute != null)
            {
                internalPathIndex = aifSignalRoute.InternalPathIndex;
            }
            systemGainIndex = GetMultiplePathsListIndex(ifType, dualDif, internalPathIndex);
            return systemGainIndex;
        }

        /// <summary>
        /// Builds the dictionary key used by every getter, taking the internal path index from the
        /// route serving ifType. Example: with the wideband route at internal path 2, WindowingHi
        /// gives a key with index 2. With that route at 0, or null, the key gets -1. gainType
        /// defaults to GainInDB, so only the DBFS getters reach DBFS entries.
        /// </summary>
        protected SystemGainDictionaryKey GetRoutedPathSystemGainKey(SystemGainDictionaryKey.RFPath rfPath, IFTypes ifType, bool dualDif, SystemGainDictionaryKey.GainType gainType = SystemGainDictionaryKey.GainType.GainInDB)
        {
            AifSignalRoute aifSignalRoute = null;
            switch (ifType)
            {
                case IFTypes.Hi:
                case IFTypes.Lo:
                case IFTypes.IQ:
                case IFTypes.IQHC:
                    aifSignalRoute = m_AifSignalRoute;
                    break;
                case IFTypes.WindowingHi:
                    aifSignalRoute = WBAifSignalRoute;
                    break;
                case IFTypes.AuxHi:
                    aifSignalRoute = m_AuxWBAifSignalRoute;
                    break;
            }
            int internalPathIndex = 0;
            if (aifSignalRoute != null)
            {
                internalPathIndex = aifSignalRoute.InternalPathIndex;
            }        
            // Index 0, a null route and IFTypes.None all produce the same -1 key, so their entries
            // cannot be told apart.
            if (internalPathIndex != 0)
            {
                return new SystemGainDictionaryKey(rfPath, ifType, dualDif, internalPathIndex, gainType);
            }
            else
            {
                return new SystemGainDictionaryKey(rfPath, ifType, dualDif, -1, gainType);
            }
        }
        #endregion
    }
}
