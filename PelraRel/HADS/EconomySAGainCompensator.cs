using System;
using System.Collections.Generic;
using System.Linq;
using PelraRel.Physics;
using PelraRel.SAPhysics;


namespace HADS
{
    /// <summary>
    /// the gain compensator class for low cost spectrum analyzer
    /// Purpose: determines the sytem gain (multiple stage gain on the receiver system) through
    /// measurement defined in the reference node files and adjusts the downstream IF gain to keep the level constant
    /// @since 7.00
    /// </summary>
    public class EconomySAGainCompensator: SAGainCompensatorLite 
    {
        /// <summary>
        /// Constructor of EconomySAGainCompensator
        /// </summary>
        public EconomySAGainCompensator():base()        
        {
            // Eleven mixing bands are handled here; the base class uses this count when sizing its
            // per-band tables.
            NUM_FREQ_BANDS = 11; 
            m_clippingHeadroomInDB = new List<double>();
        }

        /// <summary>
        /// Initializes the compensator
        /// </summary>
        /// <param name="hwMgr">HardwareManager</param>
        public override void Bind(HardwareManager hwMgr)
        {
            base.Bind(hwMgr);
            // Set after base.Bind so the base binding cannot overwrite this reference index for
            // the AIF path gain delta.
            m_AifPathGainDeltaRefIndex = 10;
        }

        /// <summary>
        /// Gets the front end gain
        /// </summary>
        /// <returns>Front end gain</returns>
        public override double GetFEGainInDB()
        {
            // Starts at 0 dB; with no front-end route bound the method returns 0, meaning no
            // front-end gain or loss.
            double gainInDb = 0;
            MixFreqBandRouteSelectEnum bandSelect = MixFreqBandRouteSelectEnum.RFBand0;
            if (m_FESignalRoute == null)
            {
                return gainInDb;
            }
            // External attenuation counts as a loss, so it is subtracted.
            gainInDb -= ExternalAttenInDB;

            //For the E4402B-560, 
            //the real gain of the attenuator is m_FESignalRoute.MechAttenValueInDB + m_FESignalRoute.ElecAttenValueInDB
            //the test result of the E4644A-560, -420,430, 520 are combined to create the compensator list. the list is
            //put to a hash table and it will look up the value when the route changed.   
            //now, the gain compensator need to know that the atten is on, and then determine the real gain on the tabble. 
            if (m_FESignalRoute.ElecAttenRoute == FESignalRoute.ElecAttenRouteSelectEnum.ElecAtten)//mech and electtri atten are both in effect
            {
                // Reading the gain also writes the route: the electronic attenuator is forced to
                // bypass and its value to 0, so only the mechanical attenuator remains in the gain
                // sum.
                m_FESignalRoute.ElecAttenRoute = FESignalRoute.ElecAttenRouteSelectEnum.ElecAttenBypass;
                if (m_FESignalRoute.ElecAttenValueInDB != 0) 
                    m_FESignalRoute.ElecAttenValueInDB = 0;
            }
            else//electric atten is 0, mech is changed
            {
                // A small nonzero value such as -0.25 dB can be left here; it is cleared so it
                // does not linger in the route.
                if (m_FESignalRoute.ElecAttenValueInDB != 0) //sometime set to -0.25db 
                    m_FESignalRoute.ElecAttenValueInDB = 0; 
            }
            
            // The measured loss of the mechanical attenuator is used, not its nominal step. The
            // step is truncated to an integer before lookup.
            gainInDb -= GetMeasuredMechAttenValueInDB((Int32)m_FESignalRoute.MechAttenValueInDB);

            //There is a hardware problem with the mechanical attenutator. In the AC coupling path, this problem is
            //compensated already. Therefore, we need to remove the effect in the compensator.
            //@since 7.00
            if (m_FESignalRoute.CouplingRoute == FESignalRoute.CouplingRouteSelectEnum.AC)
            {
                // On the AC coupling path the mechanical attenuator error is already compensated
                // elsewhere. Adding back (reference minus measured AC value) keeps it from being
                // counted twice. Example: reference 10.0, measured 10.4 gives +(-0.4) dB.
                gainInDb += ReferenceMechAttenValueInDB - MeasuredMechAttenACPathValueInDB;
            }

            //since all mixing bands have a new signal path and there are two preamps now, we need to take into 
            //consideration of changes on the gain compensation parts:
            //For the E4407B-260, we have two control signals: one for UWB and one for RFinput, to make the preamp into three status:
            //Off 
            //On for UWB band
            //On for RF band/ all other bands
            bandSelect = m_FESignalRoute.MixFreqBandRoute;
            // The preamp gain source depends on the band. Band 0 takes the RF preamp gain when the
            // route is Preamp or RFPreampOnly. UW band 1 takes the RF preamp gain only when the
            // route is Preamp. Every other band takes the UW preamp gain only when the route is
            // Preamp.
            if (bandSelect == MixFreqBandRouteSelectEnum.RFBand0)
            {
                if (m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp || m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.RFPreampOnly)
                {
                    // A preamp gain object that is not bound adds nothing instead of throwing.
                    if (m_RFPreampGain != null)
                    gainInDb += m_RFPreampGain.CurrentValueInDB;
                }
            }
            else if (bandSelect == MixFreqBandRouteSelectEnum.UWBand1)
            {
                if (m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp)
                {
                    if (m_RFPreampGain != null)
                    gainInDb += m_RFPreampGain.CurrentValueInDB;
                }
            }
            else//all other bands
            {
                if (m_FESignalRoute.PreampRoute == FESignalRoute.PreampRouteSelectEnum.Preamp)
                {
                    //UWPreampGain
                    if (m_UWPreampGain != null)
                    gainInDb += m_UWPreampGain.CurrentValueInDB;
                }
            }
            return gainInDb;
        }


        /// <summary>
        /// Computes the AIF attenuator values for all sweep segments.
        /// </summary>
        /// <param name="segments">Segments</param>
        /// <param name="preselector">if true full preselection is used</param>
        /// <param name="eAtten">HWi or electronic attenuator ValueCombine</param>
        /// <param name="lowNoisePath">if true applies low noise path</param>
        public override void ComputeAifAttenForAllSegments(IList<SweepSegmentInfo> segments, bool preselector,
                                                  bool eAtten, Int32 eAttenValue, bool lowNoisePath, AIFSignalRouteConfig.DualIFConfiguration dualConfig, bool lowNoisePreampEnabled)
        {
            // For each segment, this sets the AIF attenuator to headroom + system gain - flatness
            // correction, clamped to the attenuator range. A new value is computed only at the
            // first segment and whenever the mixing band changes. Following segments in the same
            // band reuse the last value, so segment order matters.
            bool preampInd;
            double flatnessCorrection, systemGain, clipingHeadroomInDb;
            MixFreqBandRouteSelectEnum currRFBand = MixFreqBandRouteSelectEnum.InvalidBand;


            // With no AIF variable attenuator, segments are left untouched.
            if (m_AifVarAttenuator != null)
            {
                Double oldAttenVal = Double.MinValue;
                Double maxValueInDB = m_AifVarAttenuator.MaxValueInDB;
                Double minValueInDB = m_AifVarAttenuator.MinValueInDB;
                FESignalRoute.CouplingRouteSelectEnum couplingMode = m_FESignalRoute.CouplingRoute;

                for (Int32 i = 0; i < segments.Count; i++)
                {
                    SweepSegmentInfo segment = segments[i];
                    MixFreqBandRouteSelectEnum segmentRFBand = segment.MixFreqBandRoute;
                    // Double.MinValue marks that nothing has been computed yet, so the first
                    // segment always computes.
                    if (oldAttenVal == Double.MinValue || (currRFBand != segmentRFBand))
                    {
                        currRFBand = segmentRFBand;

                        if (CompensationState == true)
                        {
                            // The flatness loss and the temperature term are each included only
                            // when their correction switch is on. With both off the correction is
                            // 0.
                            if (m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessCorrection = segment.MinFlatnessLoss + segment.FlatnessTempComp;
                            }
                            else if (m_freqRespComp.FlatnessCorrections && !m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessCorrection = segment.MinFlatnessLoss;
                            }
                            else if (!m_freqRespComp.FlatnessCorrections && m_freqRespComp.TemperatureCorrections)
                            {
                                flatnessCorrection = segment.FlatnessTempComp;
                            }
                            else
                            {
                                flatnessCorrection = 0.0;
                            }
                            if (segment.PreAmpModeSetting.IsOff)
                            {
                                preampInd = false;
                            }
                            else
                                preampInd = true;
                            systemGain = GetSystemGainInDBPerPath(currRFBand, preselector, preampInd, eAtten, false /*tgOn*/);
                            //get the system gain from the equation

                            clipingHeadroomInDb = GetClippingHeadroomPerPathInDB(currRFBand);
                            // Example: headroom 6 dB, system gain 20 dB, flatness correction 3 dB
                            // gives 23 dB before clamping.
                            oldAttenVal = clipingHeadroomInDb + systemGain - flatnessCorrection;
                            // With DC coupling and the preamp on in band 0, the attenuator goes to
                            // its maximum whatever the formula gives.
                            if ((couplingMode == FESignalRoute.CouplingRouteSelectEnum.DC) && preampInd)
                            {
                                if (segmentRFBand == MixFreqBandRouteSelectEnum.RFBand0)
                                {
                                    oldAttenVal = maxValueInDB;
                                }
                            }
                            // The value is clamped into [min, max] so the attenuator is never
                            // asked for a setting it cannot take.
                            if (oldAttenVal < minValueInDB)
                            {
                                oldAttenVal = minValueInDB;
                            }
                            else if (oldAttenVal > maxValueInDB)
                            {
                                oldAttenVal = maxValueInDB;
                            }
                            segment.AifAttenValue = oldAttenVal;

                        }
                        else
                        {
                            // Ignore settings in segment and compute something that will result in
                            // a known gain path so that user can assume that the level is fairly accurate.
                            // This is used for DANL measurements.
                            segment.AifAttenValue = ReferenceAifAttenValueInDB;
                        }
                    }
                    else
                    {
                        segment.AifAttenValue = oldAttenVal;
                    }
                }
            }
        }

        /// <summary>
        /// preview for atten 
        /// @ since 10.30
        /// </summary>
        public override void PreviewAifAttenForAllSegments(IList<SweepSegmentInfo> segments, bool preselector, 
                                                            bool eAtten, Int32 eAttenValue, bool lowNoisePath, IFTypes ifType, bool useRfPreselector, 
                                                            AIFSignalRouteConfig.DualIFConfiguration dualConfig, bool lowNoisePreampEnabled)
        {
            // Same rule as ComputeAifAttenForAllSegments, except flatness and temperature
            // corrections are always both applied and the compensation state is not checked. The
            // value is written to the segments in the same way.
            double flatnessCorrection, systemGain, clipingHeadroomInDb;
            bool preampInd;
            MixFreqBandRouteSelectEnum currRFBand = MixFreqBandRouteSelectEnum.InvalidBand;
            
            if (m_AifVarAttenuator != null)
            {
                Double oldAttenVal = Double.MinValue;
                Double maxValueInDB = m_AifVarAttenuator.MaxValueInDB;
                Double minValueInDB = m_AifVarAttenuator.MinValueInDB;
                FESignalRoute.CouplingRouteSelectEnum couplingMode = m_FESignalRoute.CouplingRoute;

                for (Int32 i = 0; i < segments.Count; i++)
                {
                    SweepSegmentInfo segment = segments[i];
                    MixFreqBandRouteSelectEnum segmentRFBand = segment.MixFreqBandRoute;
                    if (oldAttenVal == Double.MinValue || (currRFBand != segmentRFBand))
                    {
                        currRFBand = segmentRFBand;
                        flatnessCorrection = segment.MinFlatnessLoss + segment.FlatnessTempComp;
                        if (segment.PreAmpModeSetting.IsOff)
                        {
                            preampInd = false;
                        }
                        else
                            preampInd = true;
                        systemGain = GetSystemGainInDBPerPath(currRFBand, preselector, preampInd, eAtten, false);  //get the system gain from the equation

                        clipingHeadroomInDb = GetClippingHeadroomPerPathInDB(currRFBand);
                        oldAttenVal = clipingHeadroomInDb + systemGain - flatnessCorrection;
                        if ((couplingMode == FESignalRoute.CouplingRouteSelectEnum.DC) && preampInd)
                        {
                            if (segmentRFBand == MixFreqBandRouteSelectEnum.RFBand0)
                            {
                                oldAttenVal = maxValueInDB;
                            }
                        }
                        if (oldAttenVal < minValueInDB)
                        {
                            oldAttenVal = minValueInDB;
                        }
                        else if (oldAttenVal > maxValueInDB)
                        {
                            oldAttenVal = maxValueInDB;
                        }
                        segment.AifAttenValue = oldAttenVal;
                    }
                    else
                    {
                        segment.AifAttenValue = oldAttenVal;
                    }
                }
            }
        }
    }
}
